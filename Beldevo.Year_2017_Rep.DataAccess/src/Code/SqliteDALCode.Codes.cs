using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Beldevo.Model;
using MySql.Data.MySqlClient;
using static Beldevo.Year_2017_Rep.DataAccess.SqlHelper;

namespace Beldevo.Year_2017_Rep.DataAccess.Code
{
    /// <summary>
    /// The app variables, code tables and the clearing of schools' data that the 2017 views call, in MySQL's words
    /// as IxvoLia.DataAccess's MySqlDALCode (028) writes them; MySqlDALCode runs them (IDALCode has no SQLite
    /// binding). A database name, when given, prefixes the tables.
    /// </summary>
    public partial class SqliteDALCode
    {
        private static readonly string[] schoolDataTables = { "jtable_data_state", "validtip", "j1_1", "j1_2", "j1_2f1",
            "j1_2f2", "j1_3", "j1_3f1", "j1_3f2", "j1_4", "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4" };

        private static string Prefix(string databaseName)
        {
            return string.IsNullOrEmpty(databaseName) ? string.Empty : databaseName + ".";
        }

        /// <summary>
        /// The appvar row of the key, or null when there is none.
        /// </summary>
        public ModelAPPVar GetAppVar(string codeName, string databaseName = "")
        {
            ModelAPPVar res = null;
            string sql = string.Format("SELECT * FROM {0}`appvar` where KeyName=@KeyName", Prefix(databaseName));
            using (DbDataReader reader = DataBaseHelper.ExecuteReader(CommandType.Text, sql, new MySqlParameter("@KeyName", codeName)))
            {
                if (reader.Read())
                {
                    res = new ModelAPPVar(reader);
                }
            }
            return res;
        }

        /// <summary>
        /// Only builds the delete statements of one school's data, state and tips, and does not run them.
        /// </summary>
        public List<string> DeleteSchoolData_DataState_VaildTip(string dwdm, string schoolDataDatabaseName)
        {
            return schoolDataTables.Select(table => string.Format("DELETE FROM {0}`{1}` WHERE dwdm='{2}';", Prefix(schoolDataDatabaseName), table, MySqlHelper.EscapeString(dwdm))).ToList();
        }

        /// <summary>
        /// Deletes, in one transaction, the data, state and tips of the merged schools (ZXXLB=2) under the region.
        /// </summary>
        public bool DeleteZXXLB2SchoolData_DataState_VaildTip(string dqdm, string schoolDataDatabaseName, string schoolinfoDatabaseName, string schoolinfoDatatableName)
        {
            bool res = false;
            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (string table in schoolDataTables)
                        {
                            string sql = string.Format("DELETE FROM {0}`{1}` WHERE dwdm IN (SELECT xxdm FROM {2}`{3}` where dqdm like CONCAT(@dqdm,'%') and ZXXLB=2 )", Prefix(schoolDataDatabaseName), table, Prefix(schoolinfoDatabaseName), schoolinfoDatatableName);
                            DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, new MySqlParameter("@dqdm", dqdm));
                        }
                        trans.Commit();
                        res = true;
                    }
                    catch (Exception)
                    {
                        trans.Rollback();
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// A code table (XXDM, DQDM, LSGXDM, XXLBDM or DMPPGXB); schools and regions under DQDM ("00": all).
        /// </summary>
        public DataTable GetCodeTable(string TableCode, string DQDM)
        {
            string where = DQDM == "00" ? "" : " where dqdm like CONCAT(@dqdm,'%')";
            switch (TableCode)
            {
                case "XXDM":
                    return DataBaseHelper.GetDataTable(CommandType.Text, "select * from schoolinfo" + where + (where == "" ? "" : " order by DQDM ASC"), new MySqlParameter("@dqdm", DQDM));
                case "DQDM":
                    return DataBaseHelper.GetDataTable(CommandType.Text, "select * from regioninfo" + where, new MySqlParameter("@dqdm", DQDM));
                case "LSGXDM":
                    return DataBaseHelper.GetDataTable(CommandType.Text, "select * from " + Prefix(DBMainName) + "lsgxdminfo");
                case "XXLBDM":
                    return DataBaseHelper.GetDataTable(CommandType.Text, "select * from " + Prefix(DBMainName) + "xxlbdminfo order by substring(xxlbdm,1)");
                case "DMPPGXB":
                    return DataBaseHelper.GetDataTable(CommandType.Text, "select * from " + Prefix(DBMainName) + "codematching");
                default:
                    throw new InvalidOperationException(TableCode);
            }
        }
    }
}
