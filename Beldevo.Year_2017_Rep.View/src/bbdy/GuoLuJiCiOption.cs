/*
 * Declares a plain four-value enum and a [Flags] enum whose All is 7, the OR of HeJi, ZhongYang
 * and DiFang.
 */
using System;

namespace Beldevo.Year_2017_Rep.View.bbdy
{
    public enum GuoLuJiCiOption
    {
        Sheng, Shi, Xian, Xiang
    }
    [Flags]
    public enum TableType
    {
        None=0,HeJi=1,ZhongYang=2,DiFang=4,All=2+4+1
    }
}
