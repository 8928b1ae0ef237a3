/*
 * Finds the tables in a MySQL schema that have an accountid column, and sets that column on every
 * row of a given table. GetTables puts the escaped schema name into a string literal.
 * UpdateAccountID backtick-quotes the schema and table names and passes the value as a parameter.
 */
using System.Data;
using System.Data.Common;
using MySql.Data.MySqlClient;
namespace Beldevo.DataAccess.SJHY
{
    public class MySqlDALSJHY
    {
        public static int CommandTimeout = 3600;

        private static string QuoteIdentifier(string name) {
            // Doubling backticks keeps a name as one identifier: a`b becomes `a``b`. A null name
            // stays null.
            return name == null ? null : "`" + name.Replace("`", "``") + "`";
        }

        public DataTable GetTables(string dataBaseName) {
            DataTable dt = null;
            if(string.IsNullOrEmpty(dataBaseName)) {
                // A null or empty name returns null, not an empty table.
                return null;
            }
            string sql = string.Format("SELECT DISTINCT table_name FROM information_schema.COLUMNS  WHERE table_schema='{0}' AND column_name='accountid' ",MySqlHelper.EscapeString(dataBaseName));
            dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text,sql,null);
            return dt;
        }
        public void UpdateAccountID(string dataBaseName, string tableName, string accountID) {
            // With no WHERE clause, every row of the table gets the same accountid.
            string sql = string.Format("update {0}.{1} set accountid=?accountid ",QuoteIdentifier(dataBaseName),QuoteIdentifier(tableName));
            MySqlParameter[] parameters = { new MySqlParameter("?accountid", accountID) };
            SqlHelper.DataBaseHelper.ExecuteNonQuery(ConnectionManager.Instance.Pop().InnerConnection,CommandType.Text,sql,parameters);
        }
    }
}
