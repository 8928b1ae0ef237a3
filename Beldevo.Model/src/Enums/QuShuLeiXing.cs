/*
 * Short-valued enum of fetch kinds, numbered apart from declaration order.
 */
namespace Beldevo.Model.Enums
{
    /// <summary>
    /// 取数类型
    /// </summary>
    public enum QuShuLeiXing : short
    {
        /// <summary>
        /// None is listed first but equals 3, so a zeroed value reads as HeJi.
        /// </summary>
        None = 3,
        HeJi = 0,
        ZhongYang = 1,
        DiFang = 2,
    }
}
