/*
 * Finds which tables in a MySQL schema have an accountid column, and sets accountid to one value
 * on every row of a named table. GetTables reads information_schema and returns names that fit the
 * tableName argument of UpdateAccountID. The update runs as a single statement with no row filter.
 */
using System;
using System.Data;
using System.Data.Common;
using IxvoLia.DataAccess;
using log4net;
using MySql.Data.MySqlClient;

namespace Beldevo.Year_2019_Rep.DataAccess.SJHY
{
    public class MySqlDALSJHY
    {

        /// <summary>
        /// 设置执行超时时间
        /// </summary>
        public static int CommandTimeout = 3600;
        /// <summary>
        /// 查询数据库中的表
        /// </summary>
        /// <returns></returns>
        public DataTable GetTables( string dataBaseName)
        {
            DataTable dt = null;
            // A null or empty name returns null, not an empty table, so callers must check for
            // null.
            if (string.IsNullOrEmpty(dataBaseName))
            {
                return null;
            }
            // The schema is bound as a parameter, and DISTINCT lists each matching table once.
            string sql = "SELECT DISTINCT table_name FROM information_schema.COLUMNS  WHERE table_schema=@schema AND column_name='accountid' ";
            DbParameter[] parameters = new DbParameter[] { new MySqlParameter("@schema", dataBaseName) };
            dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, parameters);
            return dt;
        }
        /// <summary>
        /// 进行保存操作
        /// </summary>
        public void UpdateAccountID(string dataBaseName, string tableName, string accountID)
        {
            // Identifiers cannot be parameters, so names are backtick-quoted with inner backticks
            // doubled, e.g. a`b becomes `a``b`; null names become empty.
            string sql = string.Format("update `{0}`.`{1}` set accountid=@accountid ", (dataBaseName ?? string.Empty).Replace("`", "``"), (tableName ?? string.Empty).Replace("`", "``"));
            DbParameter[] parameters = new DbParameter[] { new MySqlParameter("@accountid", accountID) };
            SqlHelper.DataBaseHelper.ExecuteNonQuery(ConnectionManager.Instance.Pop().InnerConnection, CommandType.Text, sql, parameters);
        }
    }
}
