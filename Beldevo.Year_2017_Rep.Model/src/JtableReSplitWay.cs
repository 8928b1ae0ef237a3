namespace Beldevo.Year_2017_Rep.Model
{
    /// <summary>
    /// 重新拆分方式：the ZXXCFMode values a re-split handles (one row split into many tables), 1 and 2, as the
    /// other editions' check processors test them (data.ZXXCFMode != 1 &amp;&amp; data.ZXXCFMode != 2).
    /// </summary>
    public enum JtableReSplitWay
    {
        OneRowToManyTabelDBGridSource = 1,
        OneRowToManyTabelExcelSource = 2,
    }
}
