/*
 * Holds shared state for Excel generation. The static constructor registers the GemBox license
 * once, before the type is first used, and Load reads the splitter configuration for a year into a
 * shared static field.
 */
using System.Data.Odbc;
using System.Windows;
using log4net;
using System.Windows.Controls;
using Beldevo.ExcelSpliter.Model;

namespace Beldevo.Module2015.bbdy.ExportExcel
{
    /// <summary>
    /// 生成Excel基类，封装了数据生成Excel过程
    /// </summary>
    public class ExportExcelBase:ModelBase
    {
        protected static ILog log = LogManager.GetLogger(typeof(ExportExcelBase));
        static ExportExcelBase()
        {
            GemBox.Spreadsheet.SpreadsheetInfo.SetLicense("YOUR-GEMBOX-LICENSE-KEY");
        }
        private static ModelSpliterConfig _SpliterConfig;
        public static ModelSpliterConfig SpliterConfig
        {
            get { return _SpliterConfig; }
            set { _SpliterConfig = value; }
        }

        public static bool IsExport { get; set; }

        /// <summary>
        /// Reads configuration only while none is loaded, so a later call with a different year
        /// keeps the first year's configuration.
        /// </summary>
        public static void Load(int year = 2015)
        {
            if (SpliterConfig == null)
            {
                SpliterConfig = Beldevo.ExcelSpliter.ExcelSpliterConfigReader.ReadReport(year);                
            }
        }
    }
}
