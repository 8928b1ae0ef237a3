namespace Beldevo.Year_2017_Rep.Model
{
    /// <summary>
    /// 过录表对比的取数类型：the lsjbdm codes of the transcript tables (0 合计, 1 中央, 2 地方), as the
    /// transcript window reads them.
    /// </summary>
    public enum GuoLuDuiBiQuShuLeiXing
    {
        总计 = 0,
        中央 = 1,
        地方 = 2,
    }
}
