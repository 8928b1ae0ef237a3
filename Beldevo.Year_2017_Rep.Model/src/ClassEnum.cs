namespace Beldevo.Year_2017_Rep.Model
{
    /// <summary>
    /// 分析表的地区级别（fxb 表的 levelnum）：-1 全国，0 省级，1 地级，2 县级，as the other analysis tables
    /// (f4, f6_2, f9) switch on them.
    /// </summary>
    public enum ClassEnum
    {
        全国 = -1,
        省级 = 0,
        地级 = 1,
        县级 = 2,
    }
}
