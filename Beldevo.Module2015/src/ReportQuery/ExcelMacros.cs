/*
 * Keeps the macro names of the total-table Excel mapping as constants whose values are the exact
 * strings, mixed case included, so every comparison uses one spelling.
 */
namespace Beldevo.Module2015.ReportQuery
{
    /// <summary>
    /// 总表Excel映射中的宏名（DBName 为这些名称时不取数据库列），与 ZbForExcel 比较的字符串相同。
    /// </summary>
    public static class ExcelMacros
    {
        public const string hide = "hide";
        public const string z01 = "z01";
        public const string ylb = "ylb";
        public const string dqmc = "dqmc";
        public const string InPFM = "InPFM";
        public const string InREN = "InREN";
        public const string InGE = "InGE";
        public const string InCE = "InCE";
        public const string InMoney = "InMoney";
        public const string Money = "Money";
    }
}
