/*
 * Declares two methods that take a database name: GetTables returns null for any input, and
 * UpdateAccountID returns without using its arguments.
 */
using System.Data;
using System.Data.Common;
using IxvoLia.Unity;

namespace Beldevo.DataAccess.SJHY
{
    /// <summary>
    /// 数据归集获取数据sql语句类
    /// </summary>
    public class SqlServerDALSJHY
    {
        public DataTable GetTables(string dataBaseName) {
            return null;
        }

        public void UpdateAccountID(string dataBaseName , string tableName , string accountID) { 
        
        }
    }
}
