namespace Beldevo.Module2015.FxbAnalysis
{
    /// <summary>
    /// 分析表的层次（FXBBase.LevelNumber）：-1 省级汇总（各列求和取数），0、1、2 市、县、校（按行取数），
    /// 与其他分析表按 LevelNumber 分派的取值相同。
    /// </summary>
    public enum FxbLevel
    {
        SHENG = -1,
        SHI = 0,
        XIAN = 1,
        XIAO = 2
    }
}
