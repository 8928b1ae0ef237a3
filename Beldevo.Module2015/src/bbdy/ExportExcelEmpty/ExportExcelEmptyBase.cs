/*
 * Shares a logger and one splitter configuration among the empty-sheet exporters through static
 * members; the static constructor registers the GemBox license before any subclass works with
 * spreadsheets.
 */
using Beldevo.ExcelSpliter;
using Beldevo.ExcelSpliter.Model;
using GemBox.Spreadsheet;
using log4net;

namespace Beldevo.Module2015.bbdy.ExportExcelEmpty
{
    public class ExportExcelEmptyBase : ModelBase
    {
        protected static ILog log;
        static private ModelSpliterConfig _SpliterConfig;

        static ExportExcelEmptyBase()
        {
            log = LogManager.GetLogger(typeof(ExportExcelEmptyBase));
            SpreadsheetInfo.SetLicense("YOUR-GEMBOX-LICENSE-KEY");
        }

        public static ModelSpliterConfig SpliterConfig
        {
            get
            {
                return ExportExcelEmptyBase._SpliterConfig;
            }
            set
            {
                ExportExcelEmptyBase._SpliterConfig = value;
            }
        }

        public static void Load(int year=2015)
        {
            // Load reads only once: a later call with another year keeps the first configuration
            // unless SpliterConfig is first set back to null.
            if (SpliterConfig == null)
            {
                SpliterConfig = ExcelSpliterConfigReader.ReadReport(year);
            }
        }
    }
}
