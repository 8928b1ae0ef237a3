/*
 * Lists a database's tables and sets an account ID on one table.
 */
using System.Data;

namespace Beldevo.Year_2020_Rep.DataAccess.SJHY
{
    public interface ISjhyDataAccess
    {
        DataTable GetTables(string dataBaseName);

        void UpdateAccountID(string dataBaseName, string tableName, string accountID);
    }
}
