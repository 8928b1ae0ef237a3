/*
 * Base model for Excel export. It sets up logging and the spreadsheet library licence once per
 * process, and keeps one shared report-splitting configuration that Load reads for a given year.
 */
using GemBox.Spreadsheet;
using log4net;
using IxvoLia.JTableLib;
using IxvoLia.Unity;
using IxvoLia.ExcelSpliter;
using System.Windows;
using IxvoLia.ExcelSpliter.Model;

namespace Beldevo.Year_2017_Rep.View.bbdy.ExportExcelEmpty
{
    /// <summary>
    /// excel导出基类
    /// </summary>
    public class ExportExcelEmptyBase : ModelBase
    {
        /// <summary>
        /// log日志对象
        /// </summary>
        protected static ILog log = null;

        /// <summary>
        /// 静态构造函数
        /// </summary>
        static ExportExcelEmptyBase()
        {
            // The static constructor runs once, before the type is first used, so the logger and
            // licence are ready before any derived exporter runs.
            log = LogManager.GetLogger(typeof(ExportExcelEmptyBase));

            SpreadsheetInfo.SetLicense("YOUR-GEMBOX-LICENSE-KEY");
        }


        private static ModelSpliterConfig _SpliterConfig;
        /// <summary>
        /// excel拆分配置对象
        /// </summary>
        public static ModelSpliterConfig SpliterConfig
        {
            get { return ExportExcelEmptyBase._SpliterConfig; }
            set { ExportExcelEmptyBase._SpliterConfig = value; }
        }


        /// <summary>
        /// 加载拆分配置文件
        /// </summary>
        /// <param name="year"></param>
        public static void Load(int year = 2015)
        {
            // Only the first Load call reads the configuration. Later calls keep that result, even
            // with a different year, until SpliterConfig is set back to null.
            if (SpliterConfig == null)
            {
                SpliterConfig = ExcelSpliterConfigReader.ReadReport(year);
            }
        }
    }
}
