/*
 * Supplies the numeric display formats for spreadsheet cells, choosing between a two-decimal
 * pattern and an integer pattern by calculation unit.
 */
using Beldevo.Model;
using Beldevo.Model.Enums;
using GrapeCity.Windows.SpreadSheet;
using GrapeCity.Windows.SpreadSheet.Data;
using GrapeCity.Windows.SpreadSheet.Style;
using GrapeCity.Windows.SpreadSheet.Formula;
using GrapeCity.Windows.SpreadSheet.Designer;
using System.Windows;
using System.Windows.Controls;
using log4net;
using Beldevo.Model._2015;
using Beldevo.ExcelSpliter;
using IxvoLia.CustomControl;
using Beldevo.Configuration;
using Beldevo.DataAccess;
using IxvoLia.Unity;
using Beldevo.Common;

using System.Windows.Controls.Primitives;
namespace Beldevo.Module2015.GlbTableNameList
{
    /// <summary>
    /// 单元格数值格式
    /// </summary>
    public class CellStyleHelper
    {
        /// <summary>
        /// Excel-style sections: positive values are padded by the width of a closing parenthesis,
        /// and negative values are shown in parentheses, e.g. -5 shows as (5).
        /// </summary>
        public static readonly string IntNumberFormat = @"0_);\(0\)";
        public static readonly string FloatNumberFormat = @"0.00_);\(0.00\)";


        /// <summary>
        /// 获取当前计算单位对应的数值格式
        /// </summary>
        /// <param name="jisuanUnit"></param>
        /// <returns></returns>
        public static string GetNumberFormat(JiSuanUnit jisuanUnit)
        {
            // Only WanYuan gets two decimals, e.g. 12.3 shows as 12.30; every other unit gets the
            // integer format.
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
