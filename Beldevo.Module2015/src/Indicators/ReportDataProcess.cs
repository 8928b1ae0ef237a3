namespace Beldevo.Module2015.Indicators
{
    /// <summary>
    /// 综表数据处理的地区层次（ZBBase.LevelNumber）：-1 省级汇总，Branch 主城区（市本级），Link 其余下级地区，
    /// 取值同分析表的层次（FxbLevel）。
    /// </summary>
    public static class ReportDataProcess
    {
        public enum FDLevel
        {
            Branch = 0,
            Link = 1
        }
    }
}
