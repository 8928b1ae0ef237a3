namespace Beldevo.JTableLibCollection
{
    /// <summary>
    /// The school-category codes (JTableZXXCFHelper: 411 高级中学, 412 完全中学, 413 普通初中,
    /// 414 九年制学校, 415 十二年制学校) that the j2_3f executor switches on; the values are those its
    /// IxvoLia twin (035) writes as numbers in the same places.
    /// </summary>
    public enum XXLBDM : short
    {
        GaoZhong = 412,
        GaoZhongHuanBi = 415,
        CHUZHONG = 414,
        ChuZhongHuanBi = 413,
        XiaoXue = 411,
    }

    /// <summary>
    /// The category codes of the j2_4 executor, as its IxvoLia twin (035) writes them: the split
    /// category (414), the category the unsplit rows go to from it (413), and the one the other
    /// categories carry every cell to (411).
    /// </summary>
    public enum ZXXLBDM
    {
        ZXXCF_WPHZJEBZZXXACBSJF = 414,
        ZXXCF_WPHZJEBZZXXACBSZC = 413,
        ZXXCF_WPHZJEBZZXXACBSCONLY = 411,
    }
}
