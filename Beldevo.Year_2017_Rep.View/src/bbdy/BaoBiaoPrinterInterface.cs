/*
 * Turns report data into Excel files in the system temp folder, prints each one, and can also open
 * the print settings dialog. Every print method runs the same steps in order: ExportExcelBase.Load
 * for a year, then a report-specific exporter that returns ExcelAfterSplitItem entries, then
 * ExcelFile.Load and PrinterHelper.Print on each entry's FilePath. Table prints use the vertical
 * print configuration, and the other three report kinds use the horizontal one. A failure in any
 * step is logged and shown to the user in one message box, not rethrown.
 */
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Configuration;
using IxvoLia.ExcelSpliter;
using IxvoLia.FtpService;
using IxvoLia.Module;
using IxvoLia.Unity;
using Beldevo.Year_2017_Rep.View.bbdy.ExportExcel;
using GemBox.Spreadsheet;
using System;
using System.Collections.Generic;
using System.IO;

namespace Beldevo.Year_2017_Rep.View.bbdy
{
    public class BaoBiaoPrinterInterface
    {

        /// <summary>
        /// Shared logger that receives the exception from every failed print.
        /// </summary>
        static log4net.ILog log = log4net.LogManager.GetLogger(typeof(BaoBiaoPrinterInterface));

        static private System.Action rc = null;

        static private System.Action<ExcelAfterSplitItem> rd = null;

        static private System.Action<ExcelAfterSplitItem> rf = null;

        static private System.Action<ExcelAfterSplitItem> rg = null;

        static private System.Action<ExcelAfterSplitItem> rh = null;

        /// <summary>
        /// 设置打印配置
        /// </summary>
        public static void SetPrintConfig()
        {
            // Dispatcher.Invoke runs the dialog on the UI thread and waits for it. A caller on a
            // background thread is therefore blocked until the dialog is closed, and Owner ties
            // the modal dialog to the main window.
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(
            () =>
            {
                var pcsd = new PrintConfigSeiingDialog() { Owner = System.Windows.Application.Current.MainWindow };
                pcsd.ShowDialog();
            }));
        }


        /// <summary>
        /// 打印表格
        /// </summary>
        /// <param name="name"></param>
        /// <param name="excelfiles"></param>
        public static void PrintJTable(string name, List<GenericKV<string, GemBox.Spreadsheet.ExcelFile,string>> excelfiles)
        {

            try
            {
                // Here the year comes from UserContext. JTableSpliterFiles takes the year as a
                // parameter, so as a public method it can also produce files for another year
                // without printing them.
                var files = JTableSpliterFiles(UserContext.Instance.CurrentYear, name, excelfiles);
                // Files print one after another in the order the exporter returned them. An
                // exception on any file ends the loop, so earlier files stay printed and later
                // ones are skipped.
                files.ForEach(itor =>
                {

                    var excel = ExcelFile.Load(itor.FilePath);
                    PrinterHelper.Print(PrintConfigManager.VerticalPrintConfig, excel);
                    excel = null;
                });


            }
            catch (Exception ex)
            {
                // The exception is swallowed here, so callers cannot tell whether printing
                // succeeded.
                log.Error("打印出现错误", ex);
                System.Windows.MessageBox.Show("打印出现错误,请重试");
            }


        }
        /// <summary>
        /// 表格导出到文件
        /// </summary>
        /// <param name="year"></param>
        /// <param name="name"></param>
        /// <param name="excelfiles"></param>
        public static List<ExcelAfterSplitItem> JTableSpliterFiles(int year, string name, List<GenericKV<string, GemBox.Spreadsheet.ExcelFile, string>> excelfiles)
        {

            // The year load comes before the exporter call, the same order every print method in
            // this class keeps.
            ExportExcelBase.Load(year);
            // Output goes to the user's temp folder. The trailing arguments are the same as in the
            // other exporter calls here, and the split entries are returned exactly as the
            // exporter gives them.
            var files = ExportExcelDj.ExportExcel(name, System.IO.Path.GetTempPath(), excelfiles, null, false, 1, false);


            return files;
        }

       


        /// <summary>
        ///  打印报表
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="dqdm"></param>
        /// <param name="LSJBDM"></param>
        /// <param name="MoneyUnit"></param>
        /// <param name="isRetainTwoDecimal">是否保留两位小数</param>
        public static void PrintZb(string TableName, string dqdm, string LSJBDM, double MoneyUnit, bool isRetainTwoDecimal = false)
        {
            try
            {
                // ToUpper follows the current culture, so "zb01" becomes "ZB01". A null TableName
                // throws here and is handled by the catch below.
                TableName = TableName.ToUpper();//小写转大写
                ExportExcelBase.Load(UserContext.Instance.CurrentYear);

                var files = ExportExcelZb.ExportExcel(TableName, dqdm, LSJBDM, MoneyUnit, System.IO.Path.GetTempPath(), null, false, 1, false, isRetainTwoDecimal);

                files.ForEach(itor =>
                {
                    var excel = ExcelFile.Load(itor.FilePath);
                    // Uses the horizontal layout, unlike the vertical one PrintJTable uses for
                    // tables.
                    PrinterHelper.Print(PrintConfigManager.HorizontalPrintConfig, excel);
                    excel = null;
                });
            }
            catch (Exception ex)
            {
                log.Error("打印出现错误", ex);
                System.Windows.MessageBox.Show("打印出现错误,请重试");
            }

        }


        /// <summary>
        ///  打印国家级别报表
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="TableName"></param>
        /// <param name="TableNameG"></param>
        /// <param name="GuoLuJiBie"></param>
        /// <param name="quShuLeiXing"></param>
        /// <param name="jiSuanUnit"></param>
        /// <param name="glbIndicatorList"></param>
        public static void PrintGLB(string dqdm, string TableName,string TableNameG, IxvoLia.Model.Enums.GuoLuJiBie GuoLuJiBie, IxvoLia.Model.Enums.QuShuLeiXing quShuLeiXing, IxvoLia.Model.Enums.JiSuanUnit jiSuanUnit, System.Collections.ObjectModel.ObservableCollection<IxvoLia.Model.ModelGLBIndicator> glbIndicatorList)
        {
            try
            {
                ExportExcelBase.Load(UserContext.Instance.CurrentYear);
                // Every report option is passed straight to the exporter. This method only adds
                // the temp folder, and the year load happens first.
                var files = ExportExcelGlb.ExportExcel(dqdm, TableName, TableNameG, GuoLuJiBie, quShuLeiXing, jiSuanUnit, glbIndicatorList, System.IO.Path.GetTempPath(), null, false, 1, false);
                files.ForEach(itor =>
                {
                    var excel = ExcelFile.Load(itor.FilePath);
                    PrinterHelper.Print(PrintConfigManager.HorizontalPrintConfig, excel);
                    excel = null;
                });
            }
            catch (Exception ex)
            {
                log.Error("打印出现错误", ex);
                System.Windows.MessageBox.Show("打印出现错误,请重试");
            }

        }



        /// <summary>
        ///  打印份消表
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="TableName"></param>
        /// <param name="TableNameEX"></param>
        /// <param name="GuoLuJiCiOption"></param>
        public static void PrintFXB(string dqdm, string TableName, string TableNameEX, GuoLuJiCiOption GuoLuJiCiOption)
        {
            try
            {
                ExportExcelBase.Load(UserContext.Instance.CurrentYear);
                // Follows the same pattern as PrintGLB, passing the GuoLuJiCiOption value to the
                // exporter unchanged.
                var files = ExportExcelFxb.ExportExcel(dqdm, TableName,TableNameEX, GuoLuJiCiOption, System.IO.Path.GetTempPath(), null, false, 1, false);
                files.ForEach(itor =>
                {
                    var excel = ExcelFile.Load(itor.FilePath);
                    PrinterHelper.Print(PrintConfigManager.HorizontalPrintConfig, excel);
                    excel = null;
                });
            }
            catch (Exception ex)
            {
                log.Error("打印出现错误", ex);
                System.Windows.MessageBox.Show("打印出现错误,请重试");
            }
        }
    }
}
