/*
 * Finds the tables in a MySQL schema that have an accountid column and overwrites that column in a
 * named table. GetTables supplies the table names that UpdateAccountID is then called with.
 */
namespace Beldevo.Year_2017_Rep.DataAccess.SJHY
{
    using System.Data;
    using System.Data.Common;
    using MySql.Data.MySqlClient;

    public class MySqlDALSJHY
    {
        public static int CommandTimeout = 3600;

        public DataTable GetTables(string dataBaseName)
        {
            DataTable tables = null;
            // A null or empty schema name returns null without running any query.
            if (string.IsNullOrEmpty(dataBaseName))
            {
                return null;
            }
            string sqlcmd = string.Format(@"SELECT DISTINCT table_name FROM information_schema.COLUMNS  WHERE table_schema='{0}' AND column_name='accountid' ", MySqlHelper.EscapeString(dataBaseName));
            tables = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlcmd);
            return tables;
        }

        public void UpdateAccountID(string dataBaseName, string tableName, string accountID)
        {
            // There is no WHERE clause, so every row of the table receives the new accountid.
            string sqlCmd = string.Format("update {0}.{1} set accountid=@accountid ", QuoteIdentifier(dataBaseName), QuoteIdentifier(tableName));
            DbParameter[] parameters = { new MySqlParameter("@accountid", accountID) };
            SqlHelper.DataBaseHelper.ExecuteNonQuery(ConnectionManager.Instance.Pop().InnerConnection, System.Data.CommandType.Text, sqlCmd, parameters);
        }

        private static string QuoteIdentifier(string name)
        {
            // Embedded backticks are doubled, e.g. a`b becomes `a``b`.
            return "`" + (name ?? string.Empty).Replace("`", "``") + "`";
        }
    }
}
