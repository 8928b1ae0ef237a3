namespace Beldevo.Year_2020_Rep.Model.Enums
{
    /// <summary>
    /// 重整校验结果时取哪些公式的结果（validtip.DYOption：0、2 单位公式，1 地区公式）。
    /// The MySql and SqlServer classes name the same three choices differently, so the names that mean
    /// the same choice share one value.
    /// </summary>
    public enum ValidTypeOptions
    {
        /// <summary>
        /// 单位＋地区：先取单位公式（DYOption 0、2），再按表取地区公式
        /// </summary>
        IncludeDwAndDq = 0,
        全部 = IncludeDwAndDq,
        /// <summary>
        /// 地区（用户配置）：先取地区公式（DYOption 1），再按表取单位公式
        /// </summary>
        IncludeDq = 1,
        用户配置 = IncludeDq,
        /// <summary>
        /// 单位（校验公式、文件管理）：不分DYOption，按表取
        /// </summary>
        IncludeDw = 2,
        校验公式 = IncludeDw,
    }
}
