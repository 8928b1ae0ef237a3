/*
 * Shared static state for the Excel export tasks: the static constructor creates the logger and
 * sets the GemBox license before any spreadsheet type is used. Load reads the splitter
 * configuration only while SpliterConfig is null, and IsExport is one flag shared by every
 * instance.
 */
using IxvoLia.Configuration;

using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.ExcelSpliter.Model;
using IxvoLia.ExcelSpliter;

using GemBox.Spreadsheet;
using log4net;

namespace Beldevo.Year_2017_Rep.View.bbdy.ExportExcel
{
    public class ExportExcelBase:ModelBase
    {

        protected static ILog log;
        private static ModelSpliterConfig _SpliterConfig;
        private static bool _IsExport;
        static ExportExcelBase()
        {
            log = LogManager.GetLogger(typeof(ExportExcelBase));
            SpreadsheetInfo.SetLicense("YOUR-GEMBOX-LICENSE-KEY"); //获得正版授权
        }

        public static ModelSpliterConfig SpliterConfig
        {
            get { return _SpliterConfig; }
            set { _SpliterConfig = value; }
        }


        public static bool IsExport
        {
            get { return _IsExport; }
            set { _IsExport = value; }
        }

        public static void Load(int year = 2015)
        {
            // After Load(2015) has run, Load(2017) keeps the 2015 configuration, because the
            // reader is skipped once SpliterConfig is set.
            if (SpliterConfig == null)
            {
                SpliterConfig = ExcelSpliterConfigReader.ReadReport(year);
            }
        }
    }
}
