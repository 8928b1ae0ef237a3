using System.Data.Common;
using MySql.Data.MySqlClient;

namespace Beldevo.Year_2017_Rep.DataAccess.Code
{
    /// <summary>
    /// The statements that SqliteDALCode holds are MySQL's (multi-table UPDATE, backquoted names,
    /// no database prefix), so the MySql binding runs them as they stand.
    /// </summary>
    public class MySqlDALCode : SqliteDALCode
    {
        protected override DbParameter CreateParameter(string name, object value)
        {
            return new MySqlParameter(name, value);
        }
    }
}
