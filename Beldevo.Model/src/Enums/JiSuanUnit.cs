using System;

namespace Beldevo.Model.Enums
{
    /// <summary>
    /// 计算单位
    /// </summary>
    [FlagsAttribute]
    public enum JiSuanUnit : int
    {
        /// <summary>
        /// 元
        /// </summary>
        Yuan = 0,
        /// <summary>
        /// 千元
        /// </summary>
        QianYuan = 1,
        /// <summary>
        /// 万元
        /// </summary>
        WanYuan = 2,
        /// <summary>
        /// 亿元
        /// </summary>
        YiYuan = 3,
        /// <summary>
        /// Marked as flags, but Yuan is zero and the values overlap, so 1|2 equals YiYuan; None
        /// sits after YiYuan.
        /// </summary>
        None = 4
    }
}
