using System;

namespace IxvoLia.View.bbdy
{
    /// <summary>
    /// 综表类型
    /// </summary>
    [Flags]
    public enum TableType
    {
        /// <summary>
        /// 无类型限制
        /// </summary>
        None = 0,

        /// <summary>
        /// 合计
        /// </summary>
        HeJi = 1,

        /// <summary>
        /// 中央
        /// </summary>
        ZhongYang = 2,

        /// <summary>
        /// 地方
        /// </summary>
        DiFang = 4,

        /// <summary>
        /// 合计 + 中央 + 地方
        /// </summary>
        All = HeJi + ZhongYang + DiFang
    }
}
