/*
 * Contract for listing a named database's tables and setting an account ID on one of them.
 */
using System.Data;

namespace Beldevo.Year_2017_Rep.DataAccess.SJHY
{ 
    public interface IDALSJHY
    {
        DataTable GetTables(string dataBaseName);

        void UpdateAccountID(string dataBaseName, string tableName, string accountID);
    }
}
