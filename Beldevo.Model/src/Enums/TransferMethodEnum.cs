namespace Beldevo.Model.Enums
{
    /// <summary>
    /// 迁移方式
    /// </summary>
    public enum TransferMethodEnum
    {
        /// <summary>
        /// No explicit values: 合并 is 0 and 覆盖 is 1, so reordering changes stored numbers.
        /// </summary>
        合并,
        覆盖
    }
}
