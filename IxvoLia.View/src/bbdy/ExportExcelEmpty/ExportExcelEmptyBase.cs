/*
 * Shared base for the empty-sheet exporters. Its static constructor creates the logger and sets
 * the GemBox license the first time the class's static members are used. Load caches one splitter
 * configuration, which the derived ExportExcel methods read through SpliterConfig.
 */
using IxvoLia.Configuration;
using IxvoLia.ExcelSpliter;
using IxvoLia.ExcelSpliter.Model;
using IxvoLia.Model;
using GemBox.Spreadsheet;
using log4net;

namespace IxvoLia.View.bbdy.ExportExcelEmpty
{
    public class ExportExcelEmptyBase : ModelBase
    {
        protected static ILog log;
        static ExportExcelEmptyBase()
        {
            log = LogManager.GetLogger(typeof(ExportExcelEmptyBase));
            SpreadsheetInfo.SetLicense("YOUR-GEMBOX-LICENSE-KEY");
        }

        static ModelSpliterConfig _SpliterConfig;
        public static ModelSpliterConfig SpliterConfig
        {
            get { return _SpliterConfig; }
            set { _SpliterConfig = value; }
        }
        /// <summary>
        /// Reads only while nothing is cached, so a later call with another year keeps the first
        /// year's configuration until SpliterConfig is set back to null.
        /// </summary>
        public static void Load(int year = 2015)
        {
            if (SpliterConfig == null)
            {
                SpliterConfig = ExcelSpliterConfigReader.ReadReport(year);
            }
        }
    }
}
