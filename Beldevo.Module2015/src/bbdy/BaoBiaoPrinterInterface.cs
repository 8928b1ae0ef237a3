/*
 * Static entry points that turn report data into Excel files and send them to the printer, plus a
 * helper that opens the print configuration dialog. Each Print method first loads ExportExcelBase
 * for the current user year. It then asks one exporter class to write files into the system temp
 * folder with no progress callback. Each file is reloaded with GemBox and printed with the
 * vertical print configuration, in list order. Any exception is logged through the shared log4net
 * logger and reported with one message box, and no later file is printed.
 */
using Beldevo.ExcelSpliter;
using Beldevo.Model.Enums;
using Beldevo.Model._2015;
using IxvoLia.Model.Enums;
using IxvoLia.Model;
using IxvoLia.Unity;
using GemBox.Spreadsheet;
using log4net;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using JiSuanUnit = Beldevo.Model.Enums.JiSuanUnit;
using QuShuLeiXing = Beldevo.Model.Enums.QuShuLeiXing;

namespace Beldevo.Module2015.bbdy
{
    /// <summary>
    /// 报表打印接口
    /// </summary>
    public class BaoBiaoPrinterInterface
    {
        /// <summary>
        /// Runs through the application dispatcher so it can be called from any thread. Invoke
        /// blocks until the modal dialog, owned by the main window, is closed.
        /// </summary>
        public static void SetPrintConfig()
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                PrintConfigSeiingDialog dialog = new PrintConfigSeiingDialog();
                dialog.Owner = Application.Current.MainWindow;
                dialog.ShowDialog();
            }));
        }

        /// <summary>
        /// Shared by every Print method for error logging.
        /// </summary>
        static ILog log = LogManager.GetLogger(typeof(BaoBiaoPrinterInterface));

        #region 打印教育经费汇总表
        /// <summary>
        /// excelfiles pass unchanged to JTableSpliterFiles, and each file it returns is printed.
        /// </summary>
        public static void PrintJTable(string name, List<GenericKV<string, ExcelFile, string>> excelfiles)
        {
            try
            {
                List<ExcelAfterSplitItem> items = JTableSpliterFiles(Configuration.UserContext.Instance.CurrentYear, name, excelfiles);
                items.ForEach(itor =>
                {
                    // The exporters return file paths, so each file is loaded from disk again
                    // before printing.
                    ExcelFile file = ExcelFile.Load(itor.FilePath);
                    PrinterHelper.Print(PrintConfigManager.VerticalPrintConfig, file);
                    file = null;
                });
            }
            catch (Exception e)
            {
                log.Error("打印出现错误", e);
                MessageBox.Show("打印出现错误,请重试");
            }
        }
        /// <summary>
        /// Produces the split files without printing them. It loads ExportExcelBase for the given
        /// year itself before exporting into the temp folder.
        /// </summary>
        public static List<ExcelAfterSplitItem> JTableSpliterFiles(int year, string name, List<GenericKV<string, ExcelFile, string>> excelfiles)
        {
            ExportExcel.ExportExcelBase.Load(year);
            return ExportExcel.ExportExcelDj.ExportExcel(name, Path.GetTempPath(), excelfiles, null, false);
        }
        #endregion

        #region 打印四套汇总表
        /// <summary>
        /// MoneyUnit goes to the summary-table exporter. The trailing null and false are passed the
        /// same way by every Print method here.
        /// </summary>
        public static void PrintZb(string TableName, string dqdm, string LSJBDM, double MoneyUnit)
        {
            try
            {
                ExportExcel.ExportExcelBase.Load(Configuration.UserContext.Instance.CurrentYear);
                List<ExcelAfterSplitItem> items = ExportExcel.ExportExcelZb.ExportExcel(TableName, dqdm, LSJBDM, MoneyUnit, Path.GetTempPath(), null, false);
                items.ForEach(itor =>
                {
                    ExcelFile file = ExcelFile.Load(itor.FilePath);
                    PrinterHelper.Print(PrintConfigManager.VerticalPrintConfig, file);
                    file = null;
                });
            }
            catch (Exception e)
            {
                log.Error("打印出现错误", e);
                MessageBox.Show("打印出现错误,请重试");
            }
        }
        #endregion

        #region 打印国两表
        /// <summary>
        /// Passes the level, data-kind and unit options and the indicator list to the exporter
        /// unchanged.
        /// </summary>
        public static void PrintGLB(string dqdm, string TableName, string TableNameG, GuoLuJiBie GuoLuJiBie, QuShuLeiXing quShuLeiXing, JiSuanUnit jiSuanUnit, ObservableCollection<ModelGLBIndicator> glbIndicatorList)
        {
            try
            {
                ExportExcel.ExportExcelBase.Load(Configuration.UserContext.Instance.CurrentYear);
                List<ExcelAfterSplitItem> items = ExportExcel.ExportExcelGlb.ExportExcel(dqdm, TableName, TableNameG, GuoLuJiBie, quShuLeiXing, jiSuanUnit, glbIndicatorList, Path.GetTempPath(), null, false);
                items.ForEach(itor =>
                {
                    ExcelFile file = ExcelFile.Load(itor.FilePath);
                    PrinterHelper.Print(PrintConfigManager.VerticalPrintConfig, file);
                    file = null;
                });
            }
            catch (Exception e)
            {
                log.Error("打印出现错误", e);
                MessageBox.Show("打印出现错误,请重试");
            }
        }
        #endregion

        #region 打印分析表
        /// <summary>
        /// For the analysis exporter the trailing false is PrintYeMa, so printed pages carry no
        /// page number. pageNumber and PrintDatetime keep their defaults, so no print time is
        /// added.
        /// </summary>
        public static void PrintFXB(string dqdm, string TableName, string TableNameEX, GuoLuJiCiOption GuoLuJiCiOption)
        {
            try
            {
                ExportExcel.ExportExcelBase.Load(Configuration.UserContext.Instance.CurrentYear);
                List<ExcelAfterSplitItem> items = ExportExcel.ExportExcelFxb.ExportExcel(dqdm, TableName, TableNameEX, GuoLuJiCiOption, Path.GetTempPath(), null, false);
                items.ForEach(itor =>
                {
                    ExcelFile file = ExcelFile.Load(itor.FilePath);
                    PrinterHelper.Print(PrintConfigManager.VerticalPrintConfig, file);
                    file = null;
                });
            }
            catch (Exception e)
            {
                log.Error("打印出现错误", e);
                MessageBox.Show("打印出现错误,请重试");
            }
        }
        #endregion

        
    }
}
