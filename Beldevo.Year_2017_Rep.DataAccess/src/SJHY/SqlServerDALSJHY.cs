/*
 * GetTables returns null for any database name, and UpdateAccountID performs no work for any
 * arguments.
 */
using System.Data;

namespace Beldevo.Year_2017_Rep.DataAccess.SJHY
{
    /// <summary>
    /// 数据合元模块
    /// </summary>
    public class SqlServerDALSJHY
    {
        public DataTable GetTables(string dataBaseName)
        {
            return null;
        }

        public void UpdateAccountID(string dataBaseName, string tableName, string accountID)
        {
        }
    }
}
