/*
 * Defines combinable table-type flags and a four-value option enum.
 */
using System;

namespace Beldevo.Module2015.bbdy
{
    [Flags]
    public enum TableType
    {
        None = 0,
        Total = 1,
        ZhongYang = 2,
        DiFang = 4,
        /// <summary>
        /// 7 is 1|2|4, so it selects every single kind.
        /// </summary>
        All = 7,
    }

    public enum GuoLuJiCiOption
    {
        Sheng,
        City,
        Xian,
        Xiang,
    }
}
