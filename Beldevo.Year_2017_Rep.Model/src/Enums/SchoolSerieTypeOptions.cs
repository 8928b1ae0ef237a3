namespace Beldevo.Year_2017_Rep.Model.Enums
{
    /// <summary>
    /// 基表系列：a table code starting with j1 or j2 (the reason statistics' index tree groups its tables so).
    /// </summary>
    public enum SchoolSerieTypeOptions
    {
        /// <summary>
        /// 基1系列
        /// </summary>
        j1 = 1,
        /// <summary>
        /// 基2系列
        /// </summary>
        j2 = 2,
    }
}
