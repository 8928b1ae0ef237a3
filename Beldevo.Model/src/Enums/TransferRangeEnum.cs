namespace Beldevo.Model.Enums
{
    /// <summary>
    /// 迁移范围
    /// </summary>
    public enum TransferRangeEnum
    {
        /// <summary>
        /// Implicit values, 全部代码信息及数据 is 0; reordering changes stored numbers.
        /// </summary>
        全部代码信息及数据,
        仅基3基4基5
    }
}
