/*
 * Describes one print setup and applies it to GemBox spreadsheets. The default printer name is
 * read once, in the static constructor, and becomes each new PrinterConfig's PrinterName.
 * PrinterHelper copies a config's paper, margins, orientation and scaling into each worksheet's
 * PrintOptions, and prints to the configured printer or to that default. The extension method
 * lists the print server's local and connected queues.
 */
using System;
using System.Printing;
using log4net;
using GemBox.Spreadsheet;

namespace IxvoLia.ExcelSpliter
{
    public class PrinterConfig
    {
        private static ILog log;
        /// <summary>
        /// When the default print queue cannot be read, the error is logged and the name is left
        /// empty, so class initialisation still succeeds without a printer.
        /// </summary>
        static PrinterConfig()
        {
            log = LogManager.GetLogger(typeof(PrinterConfig));
            try
            {
                GlobalDefaultPrintName = new Func<string>(() => LocalPrintServer.GetDefaultPrintQueue().FullName)();
            }
            catch (Exception ex)
            {
                GlobalDefaultPrintName = string.Empty;
                log.Error("获取默认打印机失败", ex);
            }
        }
        private static string _GlobalDefaultPrintName;
        /// <summary>
        /// 全局变量打印机名称
        /// </summary>
        public static string GlobalDefaultPrintName
        {
            set { _GlobalDefaultPrintName = value; }
            get { return _GlobalDefaultPrintName; }
        }

        private string _printerName = string.Empty;
        /// <summary>
        /// 打印机名称
        /// </summary>
        public string PrinterName
        {
            set { _printerName = value; }
            get { return _printerName; }
        }

        /// <summary>
        /// Every instance starts on the default printer and A4; all other fields start at their
        /// type defaults, with PrintScale null.
        /// </summary>
        public PrinterConfig()
        {
            this.PrinterName = GlobalDefaultPrintName;
            this.PaperType = PaperType.A4;
        }
        /// <summary>
        /// 打印纸张
        /// </summary>
        public PaperType PaperType { get; set; }
        /// <summary>
        /// 打印比例
        /// </summary>
        public int? PrintScale { get; set; }
        /// <summary>
        /// 适应性打印-页高
        /// </summary>
        public bool FitWorksheetHeightToPages { get; set; }
        /// <summary>
        /// 适应性打印-页宽
        /// </summary>
        public bool FitWorksheetWidthToPages { get; set; }
        /// <summary>
        /// 页面方向
        /// false:纵向;true横向
        /// </summary>
        public bool Landscape { get; set; }
        /// <summary>
        /// 左边边距
        /// </summary>
        public double LeftMargin { get; set; }
        /// <summary>
        /// 上边边距
        /// </summary>
        public double TopMargin { get; set; }
        /// <summary>
        /// 右边边距
        /// </summary>
        public double RightMargin { get; set; }
        /// <summary>
        /// 下边边距
        /// </summary>
        public double BottomMargin { get; set; }
        /// <summary>
        /// 打印日期
        /// </summary>
        public bool PrintDate { get; set; }
        /// <summary>
        /// 打印页码
        /// </summary>
        public bool PrintPageNumber { get; set; }
        /// <summary>
        /// 是否按照标准空表打印
        /// </summary>
        public bool IsKongBiaoPrint { get; set; }
    }

    public static class PrinterConfigExtensionMethod
    {
        /// <summary>
        /// Asks the server for both connected and local queues.
        /// </summary>
        public static PrintQueueCollection GetAllPrintQueues(this LocalPrintServer server)
        {
            EnumeratedPrintQueueTypes[] enumerationFlags = {
                            EnumeratedPrintQueueTypes.Connections, 
                            EnumeratedPrintQueueTypes.Local 
            };
            server.GetPrintQueues(enumerationFlags);
            return server.GetPrintQueues(enumerationFlags);
        }
    }

    public class PrinterHelper
    {
        /// <summary>
        /// An empty PrinterName falls back to the global default name.
        /// </summary>
        public static void Print(PrinterConfig printConfig, ExcelFile excelFile)
        {
            excelFile.Print(string.IsNullOrEmpty(printConfig.PrinterName)
                                ? PrinterConfig.GlobalDefaultPrintName
                                : printConfig.PrinterName);
        }

        /// <summary>
        /// Applies the same settings to every worksheet in the file.
        /// </summary>
        public static void SetPrintConfig(PrinterConfig printerConfig, ExcelFile excelFile)
        {
            foreach (var workbook in excelFile.Worksheets)
            {
                SetPrintConfig(printerConfig, workbook);
            }
        }

        /// <summary>
        /// Turns off gridlines in both view and print, fixes the header and footer margins at 0.2
        /// and centres horizontally. The bottom margin includes the footer margin, so a
        /// BottomMargin of 0.2 becomes 0.4.
        /// </summary>
        public static void SetPrintConfig(PrinterConfig printerConfig, ExcelWorksheet activeWorkSheet)
        {
            activeWorkSheet.ViewOptions.ShowGridLines = false;
            var options = activeWorkSheet.PrintOptions;
            options.PaperType = printerConfig.PaperType;
            options.PrintGridlines = false;

            options.HeaderMargin = 0.2;
            options.FooterMargin = 0.2;
            options.TopMargin = printerConfig.TopMargin;
            options.LeftMargin = printerConfig.LeftMargin;
            options.RightMargin = printerConfig.RightMargin;
            options.BottomMargin = printerConfig.BottomMargin + options.FooterMargin;

            options.Portrait = !printerConfig.Landscape;

            options.HorizontalCentered = true;

            // A fixed scale turns fit-to-page off and zeroes both fit counts, so PrintScale 80
            // prints at that factor. Without a scale, each fit flag becomes a page count of 1 or
            // 0: width true and height false give width 1 and height 0.
            if (printerConfig.PrintScale.HasValue)
            {
                options.FitToPage = false;
                options.FitWorksheetHeightToPages = 0;
                options.FitWorksheetWidthToPages = 0;
                options.AutomaticPageBreakScalingFactor = printerConfig.PrintScale.Value;
            }
            else
            {
                options.FitWorksheetHeightToPages = printerConfig.FitWorksheetHeightToPages ? 1 : 0;
                options.FitWorksheetWidthToPages = printerConfig.FitWorksheetWidthToPages ? 1 : 0;
                options.FitToPage = true;
            }
        }

    }

}
