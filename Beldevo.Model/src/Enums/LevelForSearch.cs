namespace Beldevo.Model.Enums
{
    /// <summary>
    /// The level that IDALRegion.GetLevelNum answers where no regioninfo row is read: the stored
    /// levelNum values (0 and up) come from the table itself.
    /// </summary>
    public enum LevelForSearch
    {
        /// <summary>
        /// A blank code, or one that matches no single row.
        /// </summary>
        地区代码不合法 = -2,
        /// <summary>
        /// "00": the whole province, every region under management.
        /// </summary>
        省级 = -1
    }
}
