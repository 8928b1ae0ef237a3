/*
 * Returns a spreadsheet number format by unit: two decimals for WanYuan and whole numbers for any
 * other unit. In both formats negative values are shown in parentheses, and positive values are
 * padded to line up with them.
 */
using IxvoLia.Model.Enums;
using GrapeCity.Windows.SpreadSheet.Data;
namespace Beldevo.Year_2017_Rep.View.glbcx
{
    public class CellStyleHelper
    {
        public readonly static string IntNumberFormat = "0_);\\(0\\)";
        public readonly static string FloatNumberFormat = "0.00_);\\(0.00\\)";
        public static string GetNumberFormat(JiSuanUnit jisuanUnit)
        {
            if (jisuanUnit == JiSuanUnit.WanYuan)
            {
                return FloatNumberFormat;
            }
            else
            {
                return IntNumberFormat;
            }
        }
    }
}
