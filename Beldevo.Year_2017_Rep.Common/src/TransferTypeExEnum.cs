namespace Beldevo.Year_2017_Rep.Common
{
    /// <summary>
    /// 定义数据处理模块中传输类型的枚举，前台界面显示为中文，
    /// 后台判断为”自增值”属性所对应的值，即数据传输类型ID
    /// data module transferType
    /// </summary>
    public enum TransferTypeExEnum
    {
        /// <summary>
        /// The numeric values are the transfer type IDs checked in code, so they must not be
        /// renumbered.
        /// </summary>
        数据导入 = 0,
        数据导出 = 1,
        数据上报 = 2,
        数据接收 = 3,
        数据下发 = 4,
        DBF数据导出 = 5
    }
}
