namespace Beldevo.Year_2017_Rep.DataAccess.Code
{
    /// <summary>
    /// The statements that SqliteDALCode holds are MySQL's (multi-table UPDATE, backquoted names,
    /// no database prefix), so the MySql binding runs them as they stand.
    /// </summary>
    public class MySqlDALCode : SqliteDALCode
    {
    }
}
