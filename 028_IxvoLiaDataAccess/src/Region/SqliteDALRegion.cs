namespace IxvoLia.DataAccess.Region
{
    /// <summary>
    /// SQLite variant: the MySQL statements run as they are on the one SQLite file (as SqliteDALsjcs does).
    /// </summary>
    public class SqliteDALRegion : MySqlDALRegion
    {
    }
}
