namespace Beldevo.Model.Enums
{
    /// <summary>
    /// 迁移地区
    /// </summary>
    public enum TransferRegionEnum
    {
        /// <summary>
        /// Implicit values, 分省 is 0 and 分市 is 1; order fixes them.
        /// </summary>
        分省,
        分市
    }
}
