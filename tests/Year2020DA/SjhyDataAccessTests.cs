/*
 * Builds a MySQL database with one table that has an accountid column and one that does not. It
 * checks that the Year_2019 SJHY data access lists only the first table and writes the new account
 * into every row of it. Server, Run and Use come from CodeTableDataAccessTests, and the database
 * is dropped in finally.
 */
using System;
using System.Data;
using IxvoLia.DataAccess;
using IxvoLia.Model.Enums;
using MySql.Data.MySqlClient;
using Xunit;

namespace AnnualReport.Tests.Year2020DA
{
    /// <summary>
    /// Year_2019 SJHY (数据还原): the tables of a restored database that carry an accountid are listed and given the
    /// current account.
    /// </summary>
    [Collection("IxvoLia data layer")]
    public class SjhyDataAccessTests
    {
        [Fact]
        public void Year2019SjhyListsTheAccountTablesAndSetsTheirAccountId()
        {
            string db = "t_y2020da_" + Guid.NewGuid().ToString("N").Substring(0, 12);
            string server = CodeTableDataAccessTests.Server;
            using (var admin = new MySqlConnection(server))
            {
                admin.Open();
                CodeTableDataAccessTests.Run(admin, "CREATE DATABASE " + db);
            }
            try
            {
                using (var conn = new MySqlConnection(server + "Database=" + db + ";"))
                {
                    conn.Open();
                    // jb1 has accountid and two rows marked old; other has no accountid and must
                    // not be listed.
                    CodeTableDataAccessTests.Run(conn, "CREATE TABLE jb1 (accountid VARCHAR(40), v INT); CREATE TABLE other (v INT); INSERT INTO jb1 VALUES ('old',1),('old',2)");
                }
                CodeTableDataAccessTests.Use(DataBaseOptions.MySql, server + "Database=" + db + ";");
                var dal = new Beldevo.Year_2019_Rep.DataAccess.SJHY.MySqlDALSJHY();

                // An empty schema name gives null rather than an empty table.
                Assert.Null(dal.GetTables(""));
                // Given the real schema name, the result holds one row per matching table, with
                // the table name in the first column.
                DataTable tables = dal.GetTables(db);
                Assert.Single(tables.Rows);
                Assert.Equal("jb1", tables.Rows[0][0].ToString());

                // Both jb1 rows must now hold acc-2019. They are counted through a separate
                // connection that is not part of the data layer.
                dal.UpdateAccountID(db, "jb1", "acc-2019");
                using (var conn = new MySqlConnection(server + "Database=" + db + ";"))
                {
                    conn.Open();
                    var cmd = new MySqlCommand("SELECT COUNT(*) FROM jb1 WHERE accountid='acc-2019'", conn);
                    Assert.Equal(2L, Convert.ToInt64(cmd.ExecuteScalar()));
                }
            }
            finally
            {
                ConnectionManager.Instance.Clear();
                using (var admin = new MySqlConnection(server))
                {
                    admin.Open();
                    CodeTableDataAccessTests.Run(admin, "DROP DATABASE IF EXISTS " + db);
                }
            }
        }
    }
}
