/*
 * Runs the SQL Server queries for app variables, code tables and the clearing of school data
 * through SqlHelper.DataBaseHelper. Prefix qualifies tables as databaseName.dbo. when a name is
 * given, and as plain dbo. otherwise, which targets the connection's current database. One shared
 * list of school-data tables drives both delete methods: one only builds statements for a single
 * school, and the other runs region-wide deletes in one transaction on a pooled connection. School
 * and region code tables can be filtered by a region-code prefix, while the other code tables are
 * read from DBMainName.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using Beldevo.Model;
using static Beldevo.Year_2017_Rep.DataAccess.SqlHelper;

namespace Beldevo.Year_2017_Rep.DataAccess.Code
{
    /// <summary>
    /// SQL Server form of SqliteDALCode.Codes (as IxvoLia.DataAccess's SqlServerDALCode (028) writes them); a database
    /// name, when given, prefixes the tables as databaseName.dbo.
    /// </summary>
    public partial class SqlServerDALCode
    {
        /// <summary>
        /// Sixteen tables keyed by dwdm; both delete methods visit them in this order.
        /// </summary>
        private static readonly string[] schoolDataTables = { "jtable_data_state", "validtip", "j1_1", "j1_2", "j1_2f1",
            "j1_2f2", "j1_3", "j1_3f1", "j1_3f2", "j1_4", "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4" };

        private static string Prefix(string databaseName)
        {
            // For example, "" or null gives "dbo.", and "abc" gives "abc.dbo.".
            return string.IsNullOrEmpty(databaseName) ? "dbo." : databaseName + ".dbo.";
        }

        /// <summary>
        /// The appvar row of the key, or null when there is none.
        /// </summary>
        public ModelAPPVar GetAppVar(string codeName, string databaseName = "")
        {
            ModelAPPVar obj = null;
            string sql = string.Format("SELECT * FROM {0}appvar where KeyName=@KeyName", Prefix(databaseName));
            using (DbDataReader sdr = DataBaseHelper.ExecuteReader(CommandType.Text, sql, new SqlParameter("@KeyName", codeName)))
            {
                // Only the first row is read; further rows for the same key are ignored.
                if (sdr.Read()) { obj = new ModelAPPVar(sdr); }
            }
            return obj;
        }

        public List<string> DeleteSchoolData_DataState_VaildTip(string dwdm, string schoolDataDatabaseName)
        {
            // Builds the statements without running them. Each one embeds dwdm as a literal with
            // single quotes doubled, so O'K becomes 'O''K'; a null dwdm gives an empty literal.
            return schoolDataTables.Select(table => string.Format("DELETE FROM {0}{1} WHERE dwdm='{2}';", Prefix(schoolDataDatabaseName), table, (dwdm ?? string.Empty).Replace("'", "''"))).ToList();
        }

        /// <summary>
        /// Deletes, in one transaction, the data, state and tips of the merged schools (ZXXLB=2) under the region.
        /// </summary>
        public bool DeleteZXXLB2SchoolData_DataState_VaildTip(string dqdm, string schoolDataDatabaseName, string schoolinfoDatabaseName, string schoolinfoDatatableName)
        {
            bool result = false;
            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open) conn.Open();
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (string table in schoolDataTables)
                        {
                            // A row goes when its dwdm is a school in the caller's schoolinfo
                            // table whose dqdm starts with the given code and whose ZXXLB is 2.
                            string sql = string.Format("DELETE FROM {0}{1} WHERE dwdm IN (SELECT xxdm FROM {2}{3} where dqdm like @dqdm + '%' and ZXXLB=2 )", Prefix(schoolDataDatabaseName), table, Prefix(schoolinfoDatabaseName), schoolinfoDatatableName);
                            DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, new SqlParameter("@dqdm", dqdm));
                        }
                        trans.Commit();
                        result = true;
                    }
                    catch (Exception)
                    {
                        // A failure on any table also undoes the deletes already made in earlier
                        // tables. The exception is swallowed, and the method returns false.
                        trans.Rollback();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// A code table (XXDM, DQDM, LSGXDM, XXLBDM or DMPPGXB); schools and regions under DQDM ("00": all).
        /// </summary>
        public DataTable GetCodeTable(string TableCode, string DQDM)
        {
            // "00" drops the filter so every row is returned; the @dqdm parameter is still passed
            // but unused.
            string where = DQDM == "00" ? "" : " where dqdm like @dqdm + '%'";
            switch (TableCode)
            {
                case "XXDM":
                    // schoolinfo and regioninfo carry no prefix, so they are read from the
                    // connection's current database. Schools are sorted by DQDM only when
                    // filtered.
                    return DataBaseHelper.GetDataTable(CommandType.Text, "select * from schoolinfo" + where + (where == "" ? "" : " order by DQDM ASC"), new SqlParameter("@dqdm", DQDM));
                case "DQDM":
                    return DataBaseHelper.GetDataTable(CommandType.Text, "select * from regioninfo" + where, new SqlParameter("@dqdm", DQDM));
                case "LSGXDM":
                    return DataBaseHelper.GetDataTable(CommandType.Text, "select * from " + Prefix(DBMainName) + "lsgxdminfo");
                case "XXLBDM":
                    // Sorted by the first character of XXLBDM taken as text.
                    return DataBaseHelper.GetDataTable(CommandType.Text, "select * from " + Prefix(DBMainName) + "xxlbdminfo order by substring(CONVERT(NVARCHAR,XXLBDM),1,1)");
                case "DMPPGXB":
                    return DataBaseHelper.GetDataTable(CommandType.Text, "select * from " + Prefix(DBMainName) + "codematching");
                default:
                    // Any other code throws, with the code as the message.
                    throw new InvalidOperationException(TableCode);
            }
        }
    }
}
