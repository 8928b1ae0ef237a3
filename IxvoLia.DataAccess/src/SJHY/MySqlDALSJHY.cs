/*
 * Looks up which tables in a MySQL schema have an accountid column, and sets that column in one
 * given table. Both statements are built as text: names and values are escaped, not passed as
 * parameters.
 */
using System.Data;

namespace IxvoLia.DataAccess.SJHY
{
    public class MySqlDALSJHY
    {
        public DataTable GetTables(string dataBaseName)
        {
            // A null or empty schema name returns null rather than an empty table.
            if (string.IsNullOrEmpty(dataBaseName))
            {
                return null;
            }
            string sql = string.Format("SELECT DISTINCT table_name FROM information_schema.COLUMNS " +
                " WHERE table_schema='{0}' AND column_name='accountid' ", EscapeSqlValue(dataBaseName));
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
        }
        public void UpdateAccountID(string dataBaseName, string tableName, string accountID)
        {
            // There is no WHERE clause, so every row in the table gets the new accountid.
            // Backticks inside the names are doubled so each identifier stays one quoted name.
            string sql = string.Format("update `{0}`.`{1}` set accountid='{2}' ", (dataBaseName ?? string.Empty).Replace("`", "``"), (tableName ?? string.Empty).Replace("`", "``"), EscapeSqlValue(accountID));
            SqlHelper.DataBaseHelper.ExecuteNonQuery(ConnectionManager.Instance.Pop().InnerConnection, CommandType.Text, sql, null);
        }
        public static int CommandTimeout = 3600;

        private static string EscapeSqlValue(string value)
        {
            // This turns a\b'c into a\\b''c, since MySQL reads a backslash as an escape.
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
        }
    }
}
