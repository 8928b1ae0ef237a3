/*
 * Static entry points that print report tables and open the print settings dialog. Each print
 * method first loads the export base for a year, then exports one kind of table into the system
 * temp folder, which may split it into several Excel files. It then loads each resulting file with
 * GemBox and prints it. Section tables print with the vertical print config, and special,
 * national-record and analysis tables print with the horizontal one. Any exception is logged and
 * reported to the user in a message box, so callers never see it.
 */
using IxvoLia.Configuration;
using IxvoLia.ExcelSpliter;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.Module;
using IxvoLia.Unity;
using GemBox.Spreadsheet;
using log4net;
using System;
using System.Collections.Generic;
using System.Windows;

namespace IxvoLia.View.bbdy
{
    /// <summary>
    /// 报表打印接口
    /// </summary>
    public class BaoBiaoPrinterInterface
    {
        /// <summary>
        /// Shared by all print methods to record the exceptions they catch.
        /// </summary>
        static ILog log = LogManager.GetLogger(typeof(BaoBiaoPrinterInterface));
        /// <summary>
        /// 设置报表打印
        /// </summary>
        public static void SetPrintConfig()
        {
            // Invoke runs the dialog on the UI thread and waits for it, so a caller on a
            // background thread stays blocked until the dialog closes.
            Application.Current.Dispatcher.Invoke(new System.Action(() =>
            {
                Window win = new PrintConfigSeiingDialog();
                // Setting the main window as owner keeps the modal dialog on top of it.
                win.Owner = Application.Current.MainWindow;
                win.ShowDialog();
            }));
        }

        /// <summary>
        /// 打印截面表
        /// </summary>
        public static void PrintJTable(string name,List<GenericKV<string, ExcelFile, string>> excelfiles)
        {
            try
            {
                // Uses the current user year. The split happens inside JTableSpliterFiles, so this
                // method only prints what that method returns.
                JTableSpliterFiles(UserContext.Instance.CurrentYear, name, excelfiles).ForEach(itor =>
                    {
                        ExcelFile ef = ExcelFile.Load(itor.FilePath);
                        PrinterHelper.Print(PrintConfigManager.VerticalPrintConfig, ef);
                        ef = null;
                    });
            }
            catch (Exception ex)
            {
                // An exception from export, load or print ends the loop. Files already sent to the
                // printer stay printed, and the rest are skipped.
                log.Error("打印出现错误", ex);
                MessageBox.Show("打印出现错误,请重试");
            }
        }

        /// <summary>
        /// 拆分截面表文件
        /// </summary>
        public static List<ExcelAfterSplitItem> JTableSpliterFiles(int year,string name, List<GenericKV<string, ExcelFile, string>> excelfiles)
        {
            // Loads the export base for the given year before exporting, as every print method
            // does.
            ExportExcel.ExportExcelBase.Load(year); 
            // Writes the split files to the temp folder and returns one item per file. Callers
            // read each item's FilePath.
            return ExportExcel.ExportExcelDj.ExportExcel(
                name,
                System.IO.Path.GetTempPath(), 
                excelfiles, null, false);
        }

        /// <summary>
        /// 打印专表
        /// </summary>
        public static void PrintZb(string TableName, string dqdm, string LSJBDM, double MoneyUnit)
        {
            try
            {
                // The table name is upper-cased first, so "abc" and "ABC" produce the same export.
                TableName = TableName.ToUpper();
                ExportExcel.ExportExcelBase.Load(UserContext.Instance.CurrentYear); 
                ExportExcel.ExportExcelZb.ExportExcel(
                    TableName,
                    dqdm,
                    LSJBDM,
                    MoneyUnit,
                    System.IO.Path.GetTempPath(), null, false)
                    .ForEach(itor =>
                        {
                            ExcelFile ef = ExcelFile.Load(itor.FilePath);
                            // Special tables print with the horizontal print config.
                            PrinterHelper.Print(PrintConfigManager.HorizontalPrintConfig, ef);
                            ef = null;
                        });
            }
            catch (Exception ex)
            {
                log.Error("打印出现错误", ex);
                MessageBox.Show("打印出现错误,请重试");
            }
        }

        /// <summary>
        /// 打印国录备表
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="TableName">表名</param>
        /// <param name="TableNameG">国家表名</param>
        /// <param name="GuoLuJiBie">国录表类别</param>
        /// <param name="quShuLeiXing">趋数类型</param>
        /// <param name="jiSuanUnit">计算单位</param>
        /// <param name="glbIndicatorList">指标</param>
        public static void PrintGLB(string dqdm
            , string TableName
            , string TableNameG
            , GuoLuJiBie GuoLuJiBie
            , QuShuLeiXing quShuLeiXing
            , JiSuanUnit jiSuanUnit
            , System.Collections.ObjectModel.ObservableCollection<ModelGLBIndicator> glbIndicatorList)
        {
            try
            {
                ExportExcel.ExportExcelBase.Load(UserContext.Instance.CurrentYear); 
                // The indicator collection is handed to the export as given, together with the
                // record level, fetch type and unit.
                ExportExcel.ExportExcelGlb.ExportExcel(
                    dqdm,
                    TableName,
                    TableNameG,
                    GuoLuJiBie,
                    quShuLeiXing,
                    jiSuanUnit,
                    glbIndicatorList,
                    System.IO.Path.GetTempPath(), null, false)
                    .ForEach(itor =>
                        {
                            ExcelFile ef = ExcelFile.Load(itor.FilePath);
                            PrinterHelper.Print(PrintConfigManager.HorizontalPrintConfig, ef);
                            ef = null;
                        });
            }
            catch (Exception ex)
            {
                log.Error("打印出现错误", ex);
                MessageBox.Show("打印出现错误,请重试");
            }
        }

        /// <summary>
        /// 打印分析表
        /// </summary>
        public static void PrintFXB(string dqdm,
            string TableName,
            string TableNameEX,
            GuoLuJiCiOption GuoLuJiCiOption)
        {
            try
            {
                ExportExcel.ExportExcelBase.Load(UserContext.Instance.CurrentYear); 
                // Analysis tables are exported with the extra table name and the record option,
                // then printed like the other horizontal tables.
                ExportExcel.ExportExcelFxb.ExportExcel(
                        dqdm,
                        TableName,
                        TableNameEX,
                        GuoLuJiCiOption,
                        System.IO.Path.GetTempPath(), null, false)
                        .ForEach(itor =>
                        {
                            ExcelFile ef = ExcelFile.Load(itor.FilePath);
                            PrinterHelper.Print(PrintConfigManager.HorizontalPrintConfig, ef);
                            ef = null;
                        });
            }
            catch (Exception ex)
            {
                // The same log-and-notify handling as the other print methods, so a failure never
                // propagates to the caller.
                log.Error("打印出现错误", ex);
                MessageBox.Show("打印出现错误,请重试");
            }
        }
    }
}
