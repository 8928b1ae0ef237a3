/*
 * Applies the print settings in a PrinterConfig to every worksheet of a GemBox ExcelFile and then
 * prints the workbook. Print runs SetPrintConfig first, so each sheet has its paper type, margins,
 * orientation and scaling set before printing. SetPrintConfig can also be called alone to prepare
 * a file without printing it.
 */
using GemBox.Spreadsheet;
using System.Windows.Forms;
using Beldevo.ExcelSpliter;
using Beldevo.Model;
namespace Beldevo.Module2015.bbdy
{
    public class PrinterHelper
    {
        static PrinterHelper()
        {
           
        }
        public static void Print(PrinterConfig printConfig, ExcelFile excelFile)
        {
            SetPrintConfig(printConfig, excelFile);
            // The printer is picked by the static PrinterName on the PrinterConfig type, not by a
            // member of the printConfig argument.
            excelFile.Print(PrinterConfig.PrinterName);
        }
        #region 私有方法

        
        /// <summary>
        /// 垂直缩放因子 FitToPage = true, FitWorksheetHeightToPages不为 0, AutomaticPageBreakScalingFactor 必须为 0 。只有FitToPage = true。FitWorksheetHeightToPages不为 0时，设置水平缩放因子才无效。
        /// 水平缩放因子 FitToPage = true, FitWorksheetWidthToPages 不为 0, AutomaticPageBreakScalingFactor 必须为 0 。
        /// 自动缩放因子 FitToPage = false, FitWorksheetHeightToPages = 0, FitWorksheetWidthToPages = 0, AutomaticPageBreakScalingFactor 不为 0 。
        /// </summary>
        /// <param name="printerConfig"></param>
        /// <param name="excelFile"></param>
        public static void SetPrintConfig(PrinterConfig printerConfig, ExcelFile excelFile)
        {
            foreach (ExcelWorksheet worksheet in excelFile.Worksheets)
            {
                // Grid lines are hidden on screen here and left out of the printout below.
                worksheet.ViewOptions.ShowGridLines = false;
                ExcelPrintOptions printOptions = worksheet.PrintOptions;

                printOptions.PaperType = printerConfig.PaperType;

                //将网格线打印属性设置为 False  
                printOptions.PrintGridlines = false;

                // Set the gap between the page header/footer and the page content.
                printOptions.HeaderMargin = 0.2;
                printOptions.FooterMargin = 0.2;
                
                // Set the top, left, right and bottom margins.
                printOptions.TopMargin = printerConfig.TopMargin + printOptions.HeaderMargin;
                printOptions.LeftMargin = printerConfig.LeftMargin;
                printOptions.RightMargin = printerConfig.RightMargin;
                printOptions.BottomMargin = printerConfig.BottomMargin + printOptions.FooterMargin;

                printOptions.Portrait = !printerConfig.Landscape;

                printOptions.HorizontalCentered = true;


           
                // When PrintScale is set, it overrides fitting: fit-to-page is cleared and both
                // fit counts are zeroed, as the summary requires for the automatic scaling factor
                // to take effect.
                if (printerConfig.PrintScale != null)
                {
                    printOptions.FitToPage = false;
                    printOptions.FitWorksheetHeightToPages = 0;
                    printOptions.FitWorksheetWidthToPages = 0;
                    printOptions.AutomaticPageBreakScalingFactor = printerConfig.PrintScale.Value; 
                }
                else
                {
                    // Each flag maps to one page in that direction, or to 0, which leaves that
                    // direction unconstrained.
                    printOptions.FitWorksheetHeightToPages = printerConfig.FitWorksheetHeightToPages ? 1 : 0;
                    printOptions.FitWorksheetWidthToPages = printerConfig.FitWorksheetWidthToPages ? 1 : 0;
                    printOptions.FitToPage = true;
                }
                //空表头打印
                if (printerConfig.IsKongBiaoPrint)
                {
                    // This runs last, so it overrides the earlier top margin and drops the 0.2
                    // header gap. A TopMargin of 1.0 stays 1.0.
                    printOptions.TopMargin = printerConfig.TopMargin; 
                }
            }
        }
        #endregion
    }
}
