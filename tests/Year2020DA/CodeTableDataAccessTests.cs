/*
 * Creates a throwaway MySQL database or SQLite file from the code-tables schema and points the
 * shared data layer at it through Use. It then checks that the Year_2018 code-table readers return
 * every row, single codes, null for codes not inserted, and display-named columns, and that a
 * failed login reaches the caller as the driver's exception. Run, Use and Server are also called
 * by the other test classes in this folder. Each test makes its own store with a random name and
 * removes it in finally, clearing the connection manager first.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using IxvoLia.DataAccess;
using IxvoLia.Model.Enums;
using MySql.Data.MySqlClient;
using Xunit;

namespace AnnualReport.Tests.Year2020DA
{
    /// <summary>
    /// The Year_2018/2019 data-access classes as the program joins them: ConnectionManager and DALResolver set to
    /// one database, SqlHelper.DataBaseHelper resolved for it, the code tables made from the shipped schema.
    /// </summary>
    [Collection("IxvoLia data layer")]
    public class CodeTableDataAccessTests
    {
        /// <summary>
        /// Holds no Database key and ends in a semicolon, so callers append "Database=name;" to
        /// reach one database, or use it bare for CREATE and DROP DATABASE.
        /// </summary>
        internal const string Server = "Server=127.0.0.1;Port=3306;Uid=annual;Pwd=annual;";

        /// <summary>
        /// Sets ConnectionManager and DALResolver to the same database kind, then nulls
        /// SqlHelper.DataBaseHelper. The tests read SqlHelper.DataBaseHelper right after Use and
        /// get a working helper, so it is rebuilt for the option just set rather than kept from an
        /// earlier test.
        /// </summary>
        internal static void Use(DataBaseOptions option, string connectionString)
        {
            ConnectionManager.Instance.SetDataBaseOption(option);
            ConnectionManager.Instance.SetConnectionString(connectionString);
            DALResolver.Instance.SetDataBaseOption(option);
            SqlHelper.DataBaseHelper = null;
        }

        internal static void Run(DbConnection conn, string sql)
        {
            // Splits on every semicolon with no regard to quotes, so scripts passed here must not
            // hold a semicolon inside a literal. Blank pieces, such as the one after a trailing
            // semicolon, are skipped.
            foreach (string statement in sql.Split(';'))
            {
                if (statement.Trim().Length == 0) continue;
                using (DbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = statement;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        static string Schema()
        {
            // Read from the test output directory, so code-tables.sql must be copied there under a
            // Year2020DA folder.
            return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Year2020DA", "code-tables.sql"));
        }

        [Fact]
        public void Year2018CxfldmReadsCodesOnMySqlAndAnswersAMissingCodeWithNull()
        {
            // The first 12 hex digits of a new GUID give each run its own database name, for
            // example t_y2020da_ followed by 12 characters.
            string db = "t_y2020da_" + Guid.NewGuid().ToString("N").Substring(0, 12);
            using (var admin = new MySqlConnection(Server))
            {
                admin.Open();
                Run(admin, "CREATE DATABASE " + db);
            }
            try
            {
                using (var conn = new MySqlConnection(Server + "Database=" + db + ";"))
                {
                    conn.Open();
                    Run(conn, Schema());
                    Run(conn, "INSERT INTO cxfldminfo VALUES (111,'主城区'),(210,'镇中心区')");
                }
                // Use is called only after the setup connection is closed, and the DAL is built
                // afterwards, so it reads this database.
                Use(DataBaseOptions.MySql, Server + "Database=" + db + ";");
                var dal = new Beldevo.Year_2018_Rep.DataAccess.Cxfldm.MySqlDALCxfldm();

                // Two rows were inserted, so Select() with no key returns both. Code 999 was never
                // inserted and comes back as null, not as an exception.
                Assert.Equal(2, dal.Select().Count);
                Assert.Equal("镇中心区", dal.Select((short)210).CXFLMC);
                Assert.Null(dal.Select((short)999));
                DataTable table = dal.SelectAll();
                // SelectAll returns a DataTable whose columns carry display names; here the first
                // one is the code column.
                Assert.Equal("城乡分类代码", table.Columns[0].ColumnName);
                Assert.Equal(2, table.Rows.Count);
            }
            finally
            {
                // Runs even when an assertion fails, and before the database is dropped.
                ConnectionManager.Instance.Clear();
                using (var admin = new MySqlConnection(Server))
                {
                    admin.Open();
                    Run(admin, "DROP DATABASE IF EXISTS " + db);
                }
            }
        }

        [Fact]
        public void Year2018LsgxdmReadsOneCodeOnSqliteByParameter()
        {
            // A new file under the temp folder that SQLite creates on the first Open.
            string file = Path.Combine(Path.GetTempPath(), "t_y2020da_" + Guid.NewGuid().ToString("N") + ".db");
            string connectionString = "Data Source=" + file;
            try
            {
                using (var conn = new SQLiteConnection(connectionString))
                {
                    conn.Open();
                    Run(conn, Schema());
                    Run(conn, "INSERT INTO lsgxdminfo VALUES (10,'中央','部门'),(50,'县级','地方')");
                }
                Use(DataBaseOptions.Sqlite, connectionString);
                var dal = new Beldevo.Year_2018_Rep.DataAccess.Lsgxdm.SqliteDALLsgxdm();

                Assert.Equal("县级", dal.Select((short)50).LSGXMC);
                Assert.Null(dal.Select((short)99));
                Assert.Equal(2, dal.Select().Count);
                Assert.Equal("隶属关系名称", dal.SelectAll().Columns[1].ColumnName);
            }
            finally
            {
                ConnectionManager.Instance.Clear();
                // Pooled SQLite connections can keep the file open, so the pools are cleared
                // before File.Delete.
                SQLiteConnection.ClearAllPools();
                File.Delete(file);
            }
        }

        [Fact]
        public void ABadConnectionComesBackToTheCallerAsTheDriverError()
        {
            // Wrong password against the mysql database. Only Use is called and nothing is
            // created, so there is nothing to drop.
            Use(DataBaseOptions.MySql, "Server=127.0.0.1;Port=3306;Uid=annual;Pwd=wrong;Database=mysql;");
            try
            {
                // Assert.Throws needs exactly MySqlException, so the driver error must reach the
                // caller unwrapped.
                Assert.Throws<MySqlException>(() => new Beldevo.Year_2018_Rep.DataAccess.Cxfldm.MySqlDALCxfldm().Select());
            }
            finally
            {
                ConnectionManager.Instance.Clear();
            }
        }
    }
}
