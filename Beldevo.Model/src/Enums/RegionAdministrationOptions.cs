namespace Beldevo.Model.Enums
{
    /// <summary>
    /// 行政级别
    /// </summary>
    public enum RegionAdministrationOptions : int
    {
        /// <summary>
        /// 国家-教育部
        /// </summary>
        JiaoYuBu = 0,
        /// <summary>
        /// 省级
        /// </summary>
        Sheng = 1,
        /// <summary>
        /// 市级
        /// </summary>
        Shi = 2,
        /// <summary>
        /// 县级
        /// </summary>
        Xian = 3,
        /// <summary>
        /// 乡级
        /// </summary>
        Xiang = 4,
        /// <summary>
        /// 省本级
        /// </summary>
        ShengBenJi = 11,
        /// <summary>
        /// 市本级
        /// </summary>
        ShiBenJi = 21,
        /// <summary>
        /// 县本级
        /// </summary>
        XianBenJi = 31,

        /// <summary>
        /// 无
        /// </summary>
        None= -1
    }
}
