/*
 * Three transfer types, valued 0 to 2 in order; 逐级接收 is the default.
 */
namespace Beldevo.Model.Enums
{
    /// <summary>
    /// 迁移类型
    /// </summary>
    public enum TransferTypeEnum
    {
        逐级接收,
        指定地区,
        指定学校
    }
}
