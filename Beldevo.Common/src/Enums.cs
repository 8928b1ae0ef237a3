/*
 * Declares the log types and the data transfer types as plain enums.
 */
namespace Beldevo.Common
{
    #region 枚举

    /// <summary>
    /// 日志类型
    /// </summary>
    public enum LogType
    {
        Info,
        debugformat,
        Error,
        Fatal,
        Warn
    }

    public enum TransferTypeExEnum
    {
        数据导入,
        数据导出,
        数据上报,
        数据接收,
        数据下发,
        DBF数据导出
    }

    #endregion
}
