/*
 * Declares SQL Server table-listing and account-ID update calls; as written, GetTables returns
 * null and UpdateAccountID has no effect.
 */
using System.Data;

namespace IxvoLia.DataAccess.SJHY
{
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
