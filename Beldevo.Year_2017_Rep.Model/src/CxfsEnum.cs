namespace Beldevo.Year_2017_Rep.Model
{
    /// <summary>
    /// 中小学拆分方式（ModelJTableDataState.ZXXCFMode）for a unit registration state built in memory:
    /// 统计局模式 is mode 2, the default the other editions give such a state (ZXXCFMode.ZhongDeng, 2015年起默认为填报).
    /// </summary>
    public enum CxfsEnum
    {
        统计局模式 = 2,
    }
}
