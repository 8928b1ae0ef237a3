/*
 * Static base for the Excel exporters. Its static constructor registers the GemBox license before
 * any static member is first used, and its static state holds the split configuration and an
 * export flag that derived exporters read.
 */
using IxvoLia.ExcelSpliter.Model;
using IxvoLia.ExcelSpliter;
using GemBox.Spreadsheet;

namespace IxvoLia.View.bbdy.ExportExcel
{
    public class ExportExcelBase : ModelBase
    {
        protected static log4net.ILog log = log4net.LogManager.GetLogger(typeof(ExportExcelBase));
        static ExportExcelBase()
        {
            SpreadsheetInfo.SetLicense("YOUR-GEMBOX-LICENSE-KEY");

        }
        /// <summary>
        /// 分拆模板
        /// </summary>
        private static ModelSpliterConfig _SpliterConfig;
        /// <summary>
        /// 分拆模板
        /// </summary>
        public static ModelSpliterConfig SpliterConfig
        {
            get { return _SpliterConfig; }
            set { _SpliterConfig = value; }
        }

        private static bool _IsExport;
        public static bool IsExport
        {
            get { return ExportExcelBase._IsExport; }
            set { ExportExcelBase._IsExport = value; }
        }

        /// <summary>
        /// Reads the configuration only while none is cached, so a later call with a different year
        /// keeps the first year's configuration.
        /// </summary>
        public static void Load(int year = 2015)
        {
            if(SpliterConfig == null)
            {
                SpliterConfig = ExcelSpliterConfigReader.ReadReport(year);
            }
        }
    }
}
