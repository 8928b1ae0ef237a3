using log4net;
using System;
using System.Printing;

namespace Beldevo.ExcelSpliter
{
    /// <summary>
    /// 打印配置
    /// </summary>
    public class PrinterConfig
    {
        private static ILog log=null;
        /// <summary>
        /// A failure to read the default printer is logged and PrinterName is left empty, so the
        /// type still initialises without a print spooler.
        /// </summary>
        static PrinterConfig()
        {
            log = LogManager.GetLogger(typeof(PrinterConfig));
            _printerName = string.Empty;
            try
            {
                PrinterName = new Func<string>(() => LocalPrintServer.GetDefaultPrintQueue().FullName)();
            }
            catch (Exception ex)
            {
                PrinterName = string.Empty;
                log.Error("获取默认打印机失败", ex);
            } 
        }

        private static string _printerName;
        /// <summary>
        /// 打印机名称
        /// </summary>
        public static string PrinterName
        {
            get { return _printerName; }
            set { _printerName = value; }
        }

        /// <summary>
        /// 纸张类型
        /// </summary>
        public GemBox.Spreadsheet.PaperType PaperType { get; set; }

        /// <summary>
        /// 打印比例
        /// </summary>
        public int? PrintScale { get; set; }

        /// <summary>
        /// 适应高度
        /// </summary>
        public bool FitWorksheetHeightToPages { get; set; }

        /// <summary>
        /// 适应宽度
        /// </summary>
        public bool FitWorksheetWidthToPages { get; set; }

        /// <summary>
        /// 是否横向打印
        /// </summary>
        public bool Landscape { get; set; }

        /// <summary>
        /// 左边距
        /// </summary>
        public double LeftMargin { get; set; }

        /// <summary>
        /// 顶边距
        /// </summary>
        public double TopMargin { get; set; }

        /// <summary>
        /// 右边距
        /// </summary>
        public double RightMargin { get; set; }

        /// <summary>
        /// 底边距
        /// </summary>
        public double BottomMargin { get; set; }

        /// <summary>
        /// 是否打印日期
        /// </summary>
        public bool PrintDate { get; set; }

        /// <summary>
        /// 是否打印页码
        /// </summary>
        public bool PrintPageNumber { get; set; }

        /// <summary>
        /// 是否空表打印
        /// </summary>
        public bool IsKongBiaoPrint { get; set; }
    }
}
