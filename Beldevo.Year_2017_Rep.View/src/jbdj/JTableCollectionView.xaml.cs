/*
 * Holds report tables (JTable and JTableSpliter controls) for one or more ReporterSetting entries,
 * fills them with data, builds a navigation tree in tree2 and exports the tables to Excel through
 * GemBox. JBDJShow drives the display: CreateJTables builds the controls from the settings
 * returned by collection, RenderJTables adds them hidden to the view model, and LoadData splits
 * each DataSet into one-row tables, gives each table its items and then builds the tree. Button
 * commands reach CommandStringArgExecute, which leads to print or preview events, to save-dialog
 * exports of the first reporter, or to background exports. A background export builds a
 * ReporterSetting per school, then creates, fills and saves that school's tables on the
 * dispatcher, one .xls file per school. Several steps set JTableContext.Instance.ReporterSetting
 * or DataAchieve first, so table code that reads that shared singleton sees the reporter currently
 * being worked on.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using IxvoLia.Configuration;
using IxvoLia.JTableLib;
using IxvoLia.JTableLib.Common;
using IxvoLia.JTableLibCollection;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Model;
using IxvoLia.Unity;
using Beldevo.Year_2017_Rep.View.jblr;
using GalaSoft.MvvmLight.Command;
using GemBox.Spreadsheet;
using GrapeCity.Windows.SpreadSheet.UI;
using log4net;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.School;
using System.IO;
using WPF.MDI;

namespace Beldevo.Year_2017_Rep.View.jbdj
{
    /// <summary>
    /// JTableCollectionView.xaml 的交互逻辑
    /// </summary>
    public partial class JTableCollectionView : UserControl, IDisposable
    {
        /// <summary>
        /// Logger used by the export methods and the worker completion handler to record failures
        /// before they are rethrown or shown to the user.
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(JTableView));
        /// <summary>
        /// 多个填报报单的设置信息
        /// </summary>
        public List<ReporterSetting> reporterSettings = new List<ReporterSetting>();
        /// <summary>
        /// Data context of the control; it holds the table controls, the tree and menu selection
        /// and the loading overlay state, and it is set to null in the Unloaded handler, so any
        /// later call that reaches it finds null.
        /// </summary>
        public JTableCollectionViewModel viewModel;
        /// <summary>
        /// Also used on a cell double-click as the owner and the parent of the detail window that
        /// is opened.
        /// </summary>
        private MdiContainer container; //主页面中的本窗口所属的容器
        /// <summary>
        /// Source of the JTableSetting list for a reporter; CreateJTables and CreateReporterJTables
        /// ask it for the settings of the tables to build.
        /// </summary>
        private IJTableCollection collection;
        /// <summary>
        /// Worker of the latest school export; the cancel command calls CancelAsync on it, and the
        /// completion handler sets it to null only while it still refers to the worker that
        /// finished.
        /// </summary>
        private BackgroundWorker exportWorker;

        public JTableCollectionView(MdiContainer container)
        {
            this.container = container;
            // InitializeComponent has to run before the view model is created, because the view
            // model receives the jTableOuter element that the XAML creates.
            InitializeComponent();
            // The Unloaded handler does the release work, since Dispose below is empty.
            this.Unloaded += JTableCollectionView_Unloaded;
            this.viewModel = new JTableCollectionViewModel(this.jTableOuter);
            this.viewModel.PropertyChanged += viewModel_PropertyChanged;
            // Buttons pass a string argument, which CommandStringArgExecute maps to print,
            // preview, one of the exports or cancel.
            this.viewModel.CommandStringArg = new RelayCommand<string>(this.CommandStringArgExecute);

            // The handler keeps SelectedJTable and the tree selection in step with the table that
            // the view model reports as current.
            this.viewModel.OnJTableSettingItemChangedHandler += viewModel_OnJTableSettingItemChangedHandler;
            this.DataContext = this.viewModel;
            // The collection is only used later, when tables are built, so creating it last is
            // enough.
            collection = new JTableCollection();
        }

        /// <summary>
        /// Raised by the print command with this control, a null string and the workbooks from
        /// ExportExcelEach; subscribers do the actual printing.
        /// </summary>
        public event Action<object, string, List<GenericKV<string, ExcelFile, string>>> OnPrintHandler;
        /// <summary>
        /// Raised by the preview command with the same arguments as OnPrintHandler.
        /// </summary>
        public event Action<object, string, List<GenericKV<string, ExcelFile, string>>> OnPrintPreviewHandler;

        /// <summary>
        /// Does nothing; table disposal and event unhooking happen in
        /// JTableCollectionView_Unloaded.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Turns every table control in the view model into in-memory workbooks for printing or
        /// preview. For a JTable each item from AchieveExcel is loaded as XLS; a loaded workbook
        /// with several sheets gives one new workbook per sheet from index 1 on, while a
        /// single-sheet workbook is used as loaded. For a JTableSpliter the same is done for each
        /// child table. Rows are unhidden first so they appear in the output.
        /// </summary>
        public List<GenericKV<string, ExcelFile, string>> ExportExcelEach()
        {
            // Key1 is the unique name, Key2 the workbook and Key3 the table's Sign as it is,
            // without any added underscores.
            var fileList = new List<GenericKV<string, ExcelFile, string>>();
            // The GemBox license has to be set before any ExcelFile is loaded or created.
            SpreadsheetInfo.SetLicense("YOUR-GEMBOX-LICENSE-KEY");//GemBox组件授权
            // These are the controls that RenderJTables added to the view model, in the order they
            // were added.
            UIElementCollection jTables = viewModel.JTables();
            for (int i = 0; i < jTables.Count; i++)
            {
                var j = jTables[i] as IJTableBase;
                // Any element that is not a JTable is handled as a JTableSpliter in the else
                // branch.
                if (j is JTable)
                {
                    var jtable = (j as JTable);
                    // Each returned item is passed to ExcelFile.Load with XLS load options.
                    var files = jtable.AchieveExcel();
                    foreach (var s in files)
                    {
                        var e = ExcelFile.Load(s, LoadOptions.XlsDefault);
                        // With more than one sheet, sheets are taken from index 1 on and each is
                        // copied into a workbook of its own; sheet 0 is not exported. Example: a
                        // file with three sheets adds two entries.
                        if (e.Worksheets.Count > 1)
                        {
                            for (var sheetIndex = 1; sheetIndex < e.Worksheets.Count; sheetIndex++)
                            {
                                var name = string.Empty;
                                var sheet = e.Worksheets[sheetIndex];
                                for (var rowIndex = 0; rowIndex < sheet.Rows.Count; rowIndex++)
                                {
                                    // Hidden rows are shown again so the printed or previewed copy
                                    // contains them.
                                    sheet.Rows[rowIndex].Hidden = false;
                                }
                                var workBook = new ExcelFile();
                                // The copied sheet is named after the table's Sign.
                                workBook.Worksheets.AddCopy(j.Setting.Sign, sheet);
                                var tt = j.Setting.Sign;
                                name = tt;
                                // Names must be unique within the list: with Sign "T" while "T"
                                // and "T_" already exist, the loop appends underscores until the
                                // name becomes "T__".
                                while (fileList.Exists(itor => itor.Key1 == name))
                                {
                                    name = name + '_';
                                }
                                // The unchanged Sign goes in as the third value so subscribers can
                                // still group entries by table.
                                fileList.Add(new GenericKV<string, ExcelFile, string>(name, workBook, tt));
                            }
                        }
                        else
                        {
                            // A single-sheet workbook is not copied; its active sheet is unhidden
                            // and the loaded workbook itself is added.
                            for (var rowIndex = 0; rowIndex < e.Worksheets.ActiveWorksheet.Rows.Count; rowIndex++)
                            {
                                e.Worksheets.ActiveWorksheet.Rows[rowIndex].Hidden = false;
                            }
                            var name = string.Empty;
                            var tt = j.Setting.Sign;
                            name = tt;
                            while (fileList.Exists(itor => itor.Key1 == name))
                            {
                                name = name + '_';
                            }
                            fileList.Add(new GenericKV<string, ExcelFile, string>(name, e, tt));
                        }
                    }
                }
                else
                {
                    // A spliter holds several child tables; each child is exported exactly like a
                    // plain JTable, but named by the child's own Sign.
                    var jspliter = (j as JTableSpliter);
                    var children = jspliter.AchieveJTables();
                    foreach (var jtalbeObj in children)
                    {
                        var jtableChild = jtalbeObj as IJTableBase;
                        var files = jtableChild.AchieveExcel();
                        foreach (var s in files)
                        {
                            var e = ExcelFile.Load(s, LoadOptions.XlsDefault);

                            // Same sheet rule as for a plain JTable: several sheets give one
                            // workbook per sheet from index 1, a single sheet keeps the loaded
                            // workbook.
                            if (e.Worksheets.Count > 1)
                            {
                                for (var sheetIndex = 1; sheetIndex < e.Worksheets.Count; sheetIndex++)
                                {
                                    var name = string.Empty;
                                    var sheet = e.Worksheets[sheetIndex];
                                    for (var rowIndex = 0; rowIndex < sheet.Rows.Count; rowIndex++)
                                    {
                                        sheet.Rows[rowIndex].Hidden = false;
                                    }
                                    var workBook = new ExcelFile();
                                    workBook.Worksheets.AddCopy(jtableChild.Setting.Sign, sheet);
                                    var tt = jtableChild.Setting.Sign;
                                    name = tt;
                                    while (fileList.Exists(itor => itor.Key1 == name))
                                    {
                                        name = name + '_';
                                    }
                                    fileList.Add(new GenericKV<string, ExcelFile, string>(name, workBook, tt));
                                }
                            }
                            else
                            {
                                for (var rowIndex = 0; rowIndex < e.Worksheets.ActiveWorksheet.Rows.Count; rowIndex++)
                                {
                                    e.Worksheets.ActiveWorksheet.Rows[rowIndex].Hidden = false;
                                }
                                string name = string.Empty;
                                var tt = jtableChild.Setting.Sign;
                                name = tt;
                                while (fileList.Exists(itor => itor.Key1 == name))
                                {
                                    name = name + '_';
                                }
                                fileList.Add(new GenericKV<string, ExcelFile, string>(name, e, tt));
                            }
                        }
                    }
                }
            }
            // Order follows the controls, then the files of each table, then the sheets; with no
            // controls the list is empty.
            return fileList;
        }

        /// <summary>
        /// 基础信息表单视图显示
        /// </summary>
        /// <param name="reporterSettingList"></param>
        public void JBDJShow(List<ReporterSetting> reporterSettingList)
        {
            // The list is stored, not copied, so the Unloaded handler's Clear later empties the
            // caller's list as well.
            this.reporterSettings = reporterSettingList;
            // InitView has to run before LoadData, because it fills each reporter's JTableList
            // that LoadData walks.
            InitView(this.reporterSettings);
            LoadData(this.reporterSettings);
        }

        /// <summary>
        /// 加载决断数据
        /// </summary>
        /// <param name="reporterSettingList"></param>
        public void LoadData(List<ReporterSetting> reporterSettingList)
        {
            // Uses the Data each reporter already holds; unlike LoadReporterData, no data is
            // fetched here.
            foreach (var reporter in reporterSettingList)
            {
                // Table code reads the current report configuration from the shared JTableContext,
                // so it is switched to this reporter before its tables receive data.
                JTableContext.Instance.ReporterSetting = reporter.ReportConfig;
                // Spliter returns one single-row table per source row, or null when the reporter
                // has no Data.
                var rows = Spliter(reporter.Data);
                var jtableList = reporter.JTableList;
                for (var j = 0; j < jtableList.Count; j++)
                {
                    var jTable = jtableList[j];
                    // AchieveItems picks out of the rows what belongs to this table's setting, and
                    // ShowData puts it into the control.
                    var items = this.viewModel.AchieveItems(rows, jTable.Setting);
                    jTable.ShowData(items);
                }
            }
            //显示第一张表
            this.viewModel.SelectedSettingItem = this.viewModel.Items[0];

            // The tree is built after every table has its data and the first item is selected; the
            // selection line needs viewModel.Items to hold at least one entry, otherwise the index
            // throws.
            RenderJTableTree();
        }

        /// <summary>
        /// 加载决断数据
        /// </summary>
        /// <param name="reporter"></param>
        private void LoadReporterData(ReporterSetting reporter)
        {
            // Fetches fresh data first: the distinct DataTableName values of the report config are
            // queried for the reporter's DWDM and stored in reporter.Data, then split and shown
            // like in LoadData.
            var achiever = new DataBaseDataAchieve();
            // Distinct keeps each table name once; for example three configured tables over two
            // data tables lead to a query for two names.
            var tableNames = reporter.ReportConfig.Tables.Select(iterator => iterator.DataTableName).Distinct().ToArray();
            reporter.Data = achiever.Achieve(tableNames, reporter.Setting.DWDM);

            // Set before ShowData so table code sees this reporter's configuration.
            JTableContext.Instance.ReporterSetting = reporter.ReportConfig;
            var rows = Spliter(reporter.Data);
            var jtableList = reporter.JTableList;
            for (var i = 0; i < jtableList.Count; i++)
            {
                var jTable = jtableList[i];
                var items = viewModel.AchieveItems(rows, jTable.Setting);
                jTable.ShowData(items);
            }
            // The one-row tables are disposed only after every table of the reporter has received
            // its items.
            for (int i = 0; i < rows.Count; i++)
            {
                var row = rows[i];
                row.Dispose();
                row = null;
            }
        }

        /// <summary>
        /// Breaks a DataSet into single-row DataTables with the schema and name of their source, in
        /// table order then row order. Example: tables A with 2 rows and B with 1 row give three
        /// tables named A, A and B. A null set returns null, and a set whose tables have no rows
        /// returns an empty list.
        /// </summary>
        public List<DataTable> Spliter(DataSet ds)
        {
            if (ds == null)
            {
                return null;
            }
            var rst = new List<DataTable>();
            for (int j = 0; j < ds.Tables.Count; j++)
            {
                DataTable jt = ds.Tables[j];

                for (int i = 0; i < jt.Rows.Count; i++)
                {
                    // Clone copies the schema without any rows, so each copy starts empty.
                    var it = jt.Clone();
                    it.TableName = jt.TableName;
                    // With false as the second argument the added row keeps the RowState Added
                    // instead of being accepted.
                    it.LoadDataRow(jt.Rows[i].ItemArray, false);
                    rst.Add(it);
                }
            }
            return rst;
        }

        /// <summary>
        /// 给按钮绑定的事件
        /// </summary>
        /// <param name="arg"></param>
        private void CommandStringArgExecute(string arg)
        {
            // Arguments that match no case do nothing.
            switch (arg)
            {
                // Workbooks are built only when something is subscribed to the event.
                case "print":
                    if (this.OnPrintHandler != null)
                    {
                        this.OnPrintHandler(this, null, this.ExportExcelEach());
                    }
                    break;
                case "printPreview":
                    if (this.OnPrintPreviewHandler != null)
                    {
                        this.OnPrintPreviewHandler(this, null, this.ExportExcelEach());
                    }
                    break;
                case "sumSingleExport":
                    // Without any reporter there is nothing to export, so the command returns;
                    // otherwise the Sign of the currently selected table decides which sheets are
                    // written.
                    if (this.reporterSettings.Count == 0)
                    {
                        return;
                    }
                    ExportSumSingleExcel(this.viewModel.SelectedJTable.Setting.Sign);
                    break;
                // GetSchoolSettings decides which schools are covered; the export itself runs in a
                // background worker.
                case "schoolSingleExport":
                    var settingsTwo = this.GetSchoolSettings();
                    ExportSchoolSingleExcel(settingsTwo);
                    break;
                // Same early return as the single export when no reporter is loaded.
                case "sumExport":
                    if (this.reporterSettings.Count == 0)
                    {
                        return;
                    }
                    this.ExportSumExcel();
                    break;
                case "schoolExport":
                    var settings = this.GetSchoolSettings();
                    ExportSchoolExcel(settings);
                    break;
                // Requests cancellation and hides the overlay at once; the worker checks the flag
                // only before each school, so a school already being written still finishes.
                case "cancel":
                    exportWorker.CancelAsync();
                    this.viewModel.LoadingVisible = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 多单汇总导出到EXCEL
        /// </summary>
        public void ExportSumExcel()
        {
            // Only the first reporter is exported, and its DWMC is offered as the file name.
            var reporter = this.reporterSettings[0];
            var saveFileDialog = new Microsoft.Win32.SaveFileDialog();
            saveFileDialog.Filter = "Excel File (.xls)| *.xls";
            saveFileDialog.FilterIndex = 0;
            saveFileDialog.AddExtension = true;
            saveFileDialog.FileName = reporter.Setting.DWMC;
            var result = saveFileDialog.ShowDialog();
            // ShowDialog returns a nullable bool; null or false means the dialog was closed
            // without a file, and nothing is written.
            if (result ?? false)
            {
                try
                {
                    // ExportReporterExcel logs and rethrows, so the failure is caught here, a
                    // failure message is shown and the completion message is skipped.
                    ExportReporterExcel(reporter, saveFileDialog.FileName);
                }
                catch (Exception)
                {
                    MessageBox.Show(Window.GetWindow(this), "导出失败!");
                    return;
                }
                MessageBox.Show(Window.GetWindow(this), "导出完成!");
            }
        }

        /// <summary>
        /// Same flow as ExportSumExcel, but only tables whose Sign equals tableName are written;
        /// the suggested name joins DWMC and tableName, so DWMC "M" and table "T" give "M_T".
        /// </summary>
        public void ExportSumSingleExcel(string tableName)
        {
            var reporter = this.reporterSettings[0];
            var saveFileDialog = new Microsoft.Win32.SaveFileDialog();
            saveFileDialog.Filter = "Excel File (.xls)| *.xls";
            saveFileDialog.FilterIndex = 0;
            saveFileDialog.AddExtension = true;
            saveFileDialog.FileName = String.Format("{0}_{1}", reporter.Setting.DWMC, tableName);
            var result = saveFileDialog.ShowDialog();
            if (result ?? false)
            {
                try
                {
                    ExportReporterSingleExcel(reporter, tableName, saveFileDialog.FileName);
                }
                catch (Exception)
                {
                    MessageBox.Show(Window.GetWindow(this), "导出失败!");
                    return;
                }
                MessageBox.Show(Window.GetWindow(this), "导出完成!");
            }
        }

        /// <summary>
        /// Asks for a folder and writes one full workbook per school setting in a background
        /// worker. The worker thread only loops, reports progress and checks for cancellation;
        /// creating the table controls, loading data and saving run on the UI thread through
        /// Dispatcher.Invoke, because the tables are WPF controls. Dispatcher.Invoke is
        /// synchronous, so schools are processed strictly one after another.
        /// </summary>
        public void ExportSchoolExcel(List<JTableSetting> settingList)
        {
            var folderDialog = new System.Windows.Forms.FolderBrowserDialog();
            if (folderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // A new worker replaces the field on each export; the completion handler compares
                // references, so the handler of an older worker leaves the new one in place.
                exportWorker = new System.ComponentModel.BackgroundWorker();
                this.exportWorker.WorkerSupportsCancellation = true;
                viewModel.LoadingVisible = true;

                this.exportWorker.DoWork += (sender, arg) =>
                {
                    Application.Current.Dispatcher.Invoke(
                    new System.Windows.Forms.MethodInvoker(() =>
                    {
                        this.viewModel.TipContent = string.Format("正在获取学校...");
                    }));
                    // Runs on the worker thread and fetches the data of every school before any
                    // file is written.
                    List<ReporterSetting> reporterList = this.CreateReporterList(settingList);
                    // Table code reads its data source from the shared JTableContext, so it is set
                    // once for the whole run.
                    JTableContext.Instance.DataAchieve = new DataBaseDataAchieve();

                    for (int i = 0; i < reporterList.Count; i++)
                    {
                        // Checked once before each school; when set, the run ends with Cancel
                        // marked and no completion message.
                        if (((BackgroundWorker)sender).CancellationPending)
                        {
                            arg.Cancel = true;
                            return;
                        }
                        var reporter = reporterList[i];
                        Application.Current.Dispatcher.Invoke(
                        new System.Windows.Forms.MethodInvoker(() =>
                        {
                            // The closure reads i while Invoke runs synchronously, so the count
                            // shown is correct, for example 3/10 while the third of ten schools is
                            // being written.
                            this.viewModel.TipContent = string.Format("正在导出学校{0} {1}/{2}", reporter.Setting.DWMC, i + 1, reporterList.Count);
                        }));
                        Application.Current.Dispatcher.Invoke(
                        new System.Windows.Forms.MethodInvoker(() =>
                        {
                            // The tables have to exist before LoadReporterData can give them data,
                            // and both have to finish before the export reads the tables.
                            this.CreateReporterJTables(reporter);
                            this.LoadReporterData(reporter);
                            // Argument 3 comes first in the pattern: CurrentYear Y, DQDM D, DWDM W
                            // and DWMC M give the name "Y年_D_W_M.xls".
                            var fileName = string.Format("{3}年_{0}_{1}_{2}.xls", reporter.Setting.DQDM, reporter.Setting.DWDM, reporter.Setting.DWMC,UserContext.Instance.CurrentYear);
                            var filePath = Path.Combine(folderDialog.SelectedPath, fileName);
                            this.ExportReporterExcel(reporter, filePath);
                            // The reporter is disposed right after its file is saved, so only one
                            // school's tables are alive at a time.
                            reporter.Dispose();
                        }));
                        reporter = null;
                        // A full collection after each school reclaims the released tables and
                        // data before the next school is built.
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                    }
                    reporterList.Clear();
                    Application.Current.Dispatcher.Invoke(
                    new System.Windows.Forms.MethodInvoker(() =>
                    {
                        // Overlay and message are handled on the UI thread after the last school.
                        this.viewModel.LoadingVisible = false;
                        MessageBox.Show(Window.GetWindow(this), "导出完成!");
                    }));
                };
                // The completion handler logs and shows a failure and releases the worker whether
                // the run ended normally, was cancelled or failed.
                this.exportWorker.RunWorkerCompleted += ExportWorker_RunWorkerCompleted;
                this.exportWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs when an export worker's DoWork ends: a failure is logged and shown, and only this
        /// worker is released from the field, so an older worker cannot clear a newer one.
        /// </summary>
        private void ExportWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs args)
        {
            // An exception thrown inside DoWork, including one rethrown from the dispatcher call
            // that runs the export, arrives here as args.Error; a cancelled run has no error and
            // shows nothing.
            if (args.Error != null)
            {
                log.Error("基表导出EXCEL出现错误", args.Error);
                this.viewModel.LoadingVisible = false;
                MessageBox.Show(Window.GetWindow(this), "导出失败!");
            }
            var worker = sender as BackgroundWorker;
            if (worker != null)
            {
                // The finished worker is disposed in every case, whether or not it is still the
                // one in the field.
                worker.Dispose();
                if (this.exportWorker == worker)
                {
                    this.exportWorker = null;
                }
            }
        }

        /// <summary>
        /// Same flow as ExportSchoolExcel, but each school's file holds only the tables whose Sign
        /// equals that of the table selected when the worker starts.
        /// </summary>
        public void ExportSchoolSingleExcel(List<JTableSetting> settingList)
        {
            var folderDialog = new System.Windows.Forms.FolderBrowserDialog();
            if (folderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                exportWorker = new System.ComponentModel.BackgroundWorker();
                this.exportWorker.WorkerSupportsCancellation = true;
                viewModel.LoadingVisible = true;

                this.exportWorker.DoWork += (sender, arg) =>
                {
                    Application.Current.Dispatcher.Invoke(
                    new System.Windows.Forms.MethodInvoker(() =>
                    {
                        this.viewModel.TipContent = string.Format("正在获取学校...");
                    }));
                    List<ReporterSetting> reporterList = this.CreateReporterList(settingList);
                    JTableContext.Instance.DataAchieve = new DataBaseDataAchieve();
                    // Read once at the start of the run, so changing the selection during the
                    // export does not change which table is written.
                    var tableName = this.viewModel.SelectedJTable.Setting.Sign;

                    for (int i = 0; i < reporterList.Count; i++)
                    {
                        if (((BackgroundWorker)sender).CancellationPending)
                        {
                            arg.Cancel = true;
                            return;
                        }
                        var reporter = reporterList[i];
                        Application.Current.Dispatcher.Invoke(
                        new System.Windows.Forms.MethodInvoker(() =>
                        {
                            this.viewModel.TipContent = string.Format("正在导出学校{0} {1}/{2}", reporter.Setting.DWMC, i + 1, reporterList.Count);
                        }));
                        Application.Current.Dispatcher.Invoke(
                        new System.Windows.Forms.MethodInvoker(() =>
                        {
                            // Tables are created and filled before the single-table export reads
                            // them, just as in the full export.
                            this.CreateReporterJTables(reporter);
                            this.LoadReporterData(reporter);
                            var fileName = string.Format("{3}年_{0}_{1}_{2}.xls", reporter.Setting.DQDM, reporter.Setting.DWDM, reporter.Setting.DWMC, UserContext.Instance.CurrentYear);
                            var filePath = Path.Combine(folderDialog.SelectedPath, fileName);
                            this.ExportReporterSingleExcel(reporter, tableName, filePath);
                            reporter.Dispose();
                        }));
                        reporter = null;
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                    }
                    reporterList.Clear();
                    Application.Current.Dispatcher.Invoke(
                    new System.Windows.Forms.MethodInvoker(() =>
                    {
                        this.viewModel.LoadingVisible = false;
                    }));
                    MessageBox.Show("导出完成!");
                };
                this.exportWorker.RunWorkerCompleted += ExportWorker_RunWorkerCompleted;
                this.exportWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Builds one workbook from all tables of the reporter: for each item returned by
        /// AchieveExcel the first sheet is copied in, every row is unhidden and the result is saved
        /// as XLS. Errors are logged and rethrown so each caller decides how to report them.
        /// </summary>
        public void ExportReporterExcel(ReporterSetting reporter, string filePath)
        {
            try
            {
                SpreadsheetInfo.SetLicense("YOUR-GEMBOX-LICENSE-KEY");//GemBox组件授权
                var workbook = new ExcelFile();
                var jTableList = reporter.JTableList;
                for (int i = 0; i < jTableList.Count; i++)
                {
                    var fileList = jTableList[i].AchieveExcel();
                    foreach (var file in fileList)
                    {
                        ExcelFile e = ExcelFile.Load(file, LoadOptions.XlsDefault);
                        // Only Worksheets[0] of each file is used, and underscores are trimmed
                        // from both ends of its name, so "_T_" becomes "T".
                        workbook.Worksheets.AddCopy(e.Worksheets[0].Name.Trim('_'), e.Worksheets[0]);
                        e = null;
                        // Each returned item is disposed right after its sheet has been copied, so
                        // the copy has to come first.
                        file.Dispose();
                    }
                }
                //取消工作簿隐藏
                for (int sheetIndex = 0; sheetIndex < workbook.Worksheets.Count; sheetIndex++)
                {
                    for (int rowIndex = 0; rowIndex < workbook.Worksheets[sheetIndex].Rows.Count; rowIndex++)
                    {
                        workbook.Worksheets[sheetIndex].Rows[rowIndex].Hidden = false;
                    }
                }
                // Saved with XLS options whatever extension the path has.
                workbook.Save(filePath, SaveOptions.XlsDefault);
                workbook = null;
            }
            catch (Exception ex)
            {
                log.Error("基表导出EXCEL出现错误", ex);
                throw;
            }

        }
        /// <summary>
        /// Writes only the tables whose Sign equals tableName. Spliters are first replaced by their
        /// child tables so a child can match by its own Sign; if nothing matches, the save step is
        /// still reached with a workbook that has no sheets.
        /// </summary>
        public void ExportReporterSingleExcel(ReporterSetting reporter, string tableName, string filePath)
        {
            try
            {
                SpreadsheetInfo.SetLicense("YOUR-GEMBOX-LICENSE-KEY");//GemBox组件授权
                var workbook = new ExcelFile();
                // ToList makes a separate list, so removing and appending below leave
                // reporter.JTableList unchanged.
                var jTableList = reporter.JTableList.ToList();
                for (int i = 0; i < jTableList.Count; i++)
                {
                    IJTableBase jTable = jTableList[i];
                    // A spliter at index i is removed, its children are appended at the end and i
                    // is decremented so the element that moved into slot i is checked next.
                    // Example: A, S, B where S has children C1 and C2 becomes A, B, C1, C2; the
                    // appended children are JTable and are not expanded again.
                    if (jTable is JTableSpliter)
                    {
                        jTableList.Remove(jTable);
                        var spliter = jTable as JTableSpliter;
                        jTableList.AddRange(spliter.AchieveJTables().Cast<JTable>());
                        i--;
                    }
                }
                for (int i = 0; i < jTableList.Count; i++)
                {
                    // Tables with a different Sign are skipped entirely, so their AchieveExcel is
                    // never called.
                    if (jTableList[i].Setting.Sign != tableName)
                    {
                        continue;
                    }
                    var fileList = jTableList[i].AchieveExcel();
                    foreach (var file in fileList)
                    {
                        ExcelFile e = ExcelFile.Load(file, LoadOptions.XlsDefault);
                        // Same first-sheet copy and underscore trimming as in ExportReporterExcel.
                        workbook.Worksheets.AddCopy(e.Worksheets[0].Name.Trim('_'), e.Worksheets[0]);
                        e = null;
                        file.Dispose();
                    }
                }
                //取消工作簿隐藏
                for (int sheetIndex = 0; sheetIndex < workbook.Worksheets.Count; sheetIndex++)
                {
                    for (int rowIndex = 0; rowIndex < workbook.Worksheets[sheetIndex].Rows.Count; rowIndex++)
                    {
                        workbook.Worksheets[sheetIndex].Rows[rowIndex].Hidden = false;
                    }
                }
                workbook.Save(filePath, SaveOptions.XlsDefault);
                // Only the local copy is cleared; the reporter's own list keeps its tables.
                jTableList.Clear();
                jTableList = null;
                workbook = null;
            }
            catch (Exception ex)
            {
                log.Error("基表导出EXCEL出现错误", ex);
                throw;
            }

        }

        /// <summary>
        /// Chooses the schools a school export covers. With no reporter the list is empty. With
        /// several reporters the settings of all but the first are used. With a single reporter
        /// whose DQDM is set, the IDALSchool resolved from DALResolver lists schools for its DQDMS,
        /// LSGXDMS and XXLBDMS, and one JTableSetting is filled per school; an empty DQDM leaves
        /// the list empty.
        /// </summary>
        private List<JTableSetting> GetSchoolSettings()
        {
            var settings = new List<JTableSetting>();
            if (this.reporterSettings.Count == 0)
            {
                return settings;
            }
            var reporterSetting = this.reporterSettings[0];
            if (this.reporterSettings.Count > 1)
            {
                // Skip(1) leaves out the first reporter, so three reporters give two settings.
                var settingss = this.reporterSettings.Skip(1);
                foreach (var setting in settingss)
                {
                    settings.Add(setting.Setting);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(reporterSetting.Setting.DQDM))
                {
                    var schools = new List<ModelSchoolInfo>();
                    var dalSchool = DALResolver.Instance.Resolve<IDALSchool>();

                    // Filtered by the plural code lists of the first reporter's setting, while the
                    // branch above is entered on the single DQDM.
                    var sc = dalSchool.SelectAllDetailSchools(reporterSetting.Setting.DQDMS, reporterSetting.Setting.LSGXDMS, reporterSetting.Setting.XXLBDMS);
                    schools.AddRange(sc);
                    foreach (var school in schools)
                    {
                        var setting = new JTableSetting();
                        // DWDM and DWMC come from the school's XXDM and XXMC.
                        setting.DWDM = school.XXDM;
                        setting.DWMC = school.XXMC;
                        setting.DQDM = school.DQDM;
                        // DQMC is copied from the reporter's setting, not from the school record.
                        setting.DQMC = reporterSetting.Setting.DQMC;
                        setting.LSGXDM = school.LSGXDM;
                        setting.LSGXMC = school.LSGXMC;
                        setting.XXLBDM = school.XXLBDM;
                        setting.XXLBMC = school.XXLBMC;
                        setting.CXFLDM = school.CXFLDM;
                        setting.CXFLMC = school.CXFLMC;
                        // JGS is converted to int with an explicit cast.
                        setting.JGS = (int)school.JGS;
                        settings.Add(setting);
                    }
                }
            }
            return settings;
        }
        /// <summary>
        /// 从区域中选择多个学校的设置信息
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        private List<ReporterSetting> CreateReporterList(List<JTableSetting> settings)
        {
            // For each setting it picks the report type from XXLBDM, reads the configuration of
            // the current year for that type, queries data for the configuration's distinct table
            // names and the setting's DWDM, and wraps all three in a new ReporterSetting. No table
            // controls are created here; that happens later in CreateReporterJTables.
            var reporters = new List<ReporterSetting>();
            foreach (var setting in settings)
            {
                var type = Reporters.None;
                // XXLBDM as text starting with "1" selects Reporters.gz and anything else
                // Reporters.xx, so 12 gives gz and 21 gives xx; the None start value is always
                // replaced.
                if (setting.XXLBDM.ToString().StartsWith("1"))
                {
                    type = Reporters.gz;
                }
                else
                {
                    type = Reporters.xx;
                }
                var reportConfig = ReporterConfigratrue.ReadReport(UserContext.Instance.CurrentYear, type);
                var achiever = new DataBaseDataAchieve();
                var tableNames = reportConfig.Tables.Select(iterator => iterator.DataTableName).Distinct().ToArray();
                // One query per setting, run on the calling thread, which is the worker thread
                // during a school export.
                var data = achiever.Achieve(tableNames, setting.DWDM);
                reporters.Add(new ReporterSetting(setting, reportConfig, data));
            }
            return reporters;
        }
        /// <summary>
        /// Builds the table controls of one reporter during a school export: it reads the
        /// configuration again with the same XXLBDM rule, publishes it on JTableContext, asks
        /// collection for the table settings, creates a JTableSpliter when IsGJCFParent is set and
        /// a JTable otherwise, and appends each to reporter.JTableList. It is called through the
        /// dispatcher because it creates controls.
        /// </summary>
        private void CreateReporterJTables(ReporterSetting reporter)
        {
            var type = Reporters.None;
            if (reporter.Setting.XXLBDM.ToString().StartsWith("1"))
            {
                type = Reporters.gz;
            }
            else
            {
                type = Reporters.xx;
            }
            reporter.ReportConfig = ReporterConfigratrue.ReadReport(UserContext.Instance.CurrentYear, type);
            JTableContext.Instance.ReporterSetting = reporter.ReportConfig;
            // Get receives the configuration that was just placed on JTableContext, together with
            // the reporter's setting and the shared DataState.
            var jTableSettingList = this.collection.Get(JTableContext.Instance.ReporterSetting, reporter.Setting, JTableContext.Instance.DataState);
            foreach (var jTableSetting in jTableSettingList)
            {
                IJTableBase jTable = null;
                if (jTableSetting.IsGJCFParent)
                {
                    var spliter = new JTableSpliter();
                    // The spliter's own change event goes to the same handler as the view model's,
                    // so a switch inside a spliter also updates the selection and the tree.
                    spliter.OnJTableSettingItemChangedHandler += viewModel_OnJTableSettingItemChangedHandler;
                    jTable = spliter;
                    // The children are read only after Init has received the setting.
                    jTable.Init(jTableSetting);
                    var children = spliter.AchieveJTables();
                    foreach (var t in children)
                    {
                        var c = t as JTable;
                        // A double-click on any child table opens the detail window.
                        c.CellDoubleClick += JTableCollectionView_CellDoubleClick;
                    }
                }
                else
                {
                    jTable = new JTable();
                    jTable.Init(jTableSetting);
                    var c = jTable as JTable;
                    c.CellDoubleClick += JTableCollectionView_CellDoubleClick;
                }
                reporter.JTableList.Add(jTable);
            }
        }
        /// <summary>
        /// Same construction as CreateReporterJTables, but for every reporter passed in and with
        /// each reporter's existing ReportConfig, without reading the configuration again.
        /// </summary>
        private void CreateJTables(List<ReporterSetting> reporterList)
        {
            foreach (var reporter in reporterList)
            {
                JTableContext.Instance.ReporterSetting = reporter.ReportConfig;
                var jTableSettingList = this.collection.Get(JTableContext.Instance.ReporterSetting, reporter.Setting, JTableContext.Instance.DataState);
                foreach (var jTableSetting in jTableSettingList)
                {
                    IJTableBase jTable = null;
                    if (jTableSetting.IsGJCFParent)
                    {
                        var spliter = new JTableSpliter();
                        spliter.OnJTableSettingItemChangedHandler += viewModel_OnJTableSettingItemChangedHandler;
                        jTable = spliter;
                        jTable.Init(jTableSetting);
                        var children = spliter.AchieveJTables();
                        foreach (var t in children)
                        {
                            var c = t as JTable;
                            c.CellDoubleClick += JTableCollectionView_CellDoubleClick;
                        }
                    }
                    else
                    {
                        jTable = new JTable();
                        jTable.Init(jTableSetting);
                        var c = jTable as JTable;
                        c.CellDoubleClick += JTableCollectionView_CellDoubleClick;
                    }
                    reporter.JTableList.Add(jTable);
                }
            }

        }

        /// <summary>
        /// Adds every table control to the view model with Visibility set to Hidden. It walks the
        /// reporterSettings field; when called from JBDJShow that field is the same list as the
        /// argument.
        /// </summary>
        private void RenderJTables(List<ReporterSetting> reporterList)
        {
            foreach (var reporter in reporterSettings)
            {
                foreach (var jTable in reporter.JTableList)
                {
                    var control = jTable as Control;
                    control.Visibility = Visibility.Hidden;
                    this.viewModel.AddChild(control);
                }
            }
        }

        /// <summary>
        /// Opens a JTableControl for the currently selected table as a modal child of the
        /// container, selects the item with the same DataTableName and centers the double-clicked
        /// cell in it. Tables whose DWMC equals the fixed label in the check are skipped.
        /// </summary>
        private void JTableCollectionView_CellDoubleClick(object sender, CellDoubleClickEventArgs e)
        {
            var tableControl = new JTableControl();
            var curJtable = this.viewModel.SelectedJTable;
            // The cast requires the selected table's Setting to be a JTableSetting.
            if (((JTableSetting)curJtable.Setting).DWMC == "叠加合计")
            {
                return;
            }
            tableControl.Show((JTableSetting)curJtable.Setting, null);
            tableControl.IsModal = true;
            var jTableView = tableControl.JView;
            // Find returns null when no item has the same DataTableName, and that null becomes the
            // selection.
            var curItem = jTableView.viewModel.Items.Find(c => c.DataTableName == curJtable.Setting.DataTableName);
            jTableView.viewModel.SelectedSettingItem = curItem;
            // Row and Column of the clicked cell are used directly, so the new window shows the
            // same position.
            jTableView.viewModel.SelectedJTable.ActiveSheet.SetActiveCell(e.Row, e.Column);
            jTableView.viewModel.SelectedJTable.ShowActiveCell(VerticalPosition.Center, HorizontalPosition.Center);
            tableControl.OwnerContainer = this.container;
            container.Children.Add(tableControl);
        }

        /// <summary>
        /// Walks the tree depth-first and calls actionHandler with each item and its TreeViewItem,
        /// which is null when WPF has not generated a container for it. Only generated containers
        /// are descended into, and only when their ItemsSource is an ObservableCollection of
        /// JTableNode; null generator or items end the walk.
        /// </summary>
        private void FindTreeViewItem(ItemContainerGenerator generator,
            ObservableCollection<JTableNode> items, Action<TreeViewItem, JTableNode> actionHandler)
        {
            if (generator == null || items == null) return;
            for (var index = 0; index < items.Count; index++)
            {
                var item = items[index];
                var curView = generator.ContainerFromItem(item) as TreeViewItem;
                if (actionHandler != null)
                    actionHandler(curView, item);
                if (curView != null)
                {
                    if (curView.ItemContainerGenerator.Status !=
                        GeneratorStatus.ContainersGenerated)
                    {
                        // UpdateLayout makes the child containers get generated, so
                        // ContainerFromItem can return them one level down.
                        curView.UpdateLayout();
                    }
                    FindTreeViewItem(curView.ItemContainerGenerator,
                        curView.ItemsSource as ObservableCollection<JTableNode>, actionHandler);
                }
            }
        }

        /// <summary>
        /// Handles a click on a tree node whose element carries the JTableNode in Tag. A node with
        /// a TagParent setting selects that parent item and switches the matching spliter to the
        /// clicked child. A node whose Tag is a setting selects it, and if a spliter owns that
        /// setting the spliter is switched to it. Other nodes do nothing.
        /// </summary>
        private void Grid_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            var sp = sender as FrameworkElement;
            if (sp != null && sp.Tag != null)
            {
                var node = sp.Tag as JTableNode;
                if (node != null)
                {
                    //选择树
                    if (node.TagParent != null && node.TagParent is JTableSettingItem)
                    {
                        viewModel.SelectedSettingItem = node.TagParent as JTableSettingItem;
                        if (node.Tag != null && node.Tag is JTableSettingItem)
                        {
                            var jTablesSpliter = this.viewModel.JTables();
                            for (int i = 0; i < jTablesSpliter.Count; i++)
                            {
                                if (jTablesSpliter[i] is IJTableBase)
                                {
                                    var curJTablesSpliter = (jTablesSpliter[i] as IJTableBase);
                                    // Comparison is by reference: the control whose Setting is the
                                    // very object now selected.
                                    if (curJTablesSpliter.Setting == this.viewModel.SelectedSettingItem)
                                    {
                                        if (curJTablesSpliter is JTableSpliter)
                                        {
                                            (curJTablesSpliter as JTableSpliter).Switch(node.Tag as JTableSettingItem);
                                        }
                                        // Only the first matching control is handled.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else if (node.Tag != null && node.Tag is JTableSettingItem)
                    {
                        // A top-level or group leaf selects its own setting directly.
                        this.viewModel.SelectedSettingItem = node.Tag as JTableSettingItem;

                        var jTablesSpliter = this.viewModel.JTables();
                        for (int i = 0; i < jTablesSpliter.Count; i++)
                        {
                            if (jTablesSpliter[i] is IJTableBase)
                            {
                                var curJTablesSpliter = (jTablesSpliter[i] as IJTableBase);
                                if (curJTablesSpliter.Setting == this.viewModel.SelectedSettingItem)
                                {
                                    if (curJTablesSpliter is JTableSpliter)
                                    {
                                        (curJTablesSpliter as JTableSpliter).Switch(node.Tag as JTableSettingItem);
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        private void gridSplitter_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A width of 7 almost collapses the first column of jtable2 on a double-click of the
            // splitter.
            this.jtable2.ColumnDefinitions[0].Width = new GridLength(7);
        }

        private void InitView(List<ReporterSetting> reporterSettingList)
        {
            // The controls have to exist in each reporter's list before RenderJTables adds them to
            // the view model.
            CreateJTables(reporterSettingList);
            RenderJTables(reporterSettingList);
        }

        /// <summary>
        /// 卸载时解绑事件并释放所有jTable
        /// </summary>
        private void JTableCollectionView_Unloaded(object sender, RoutedEventArgs e)
        {
            // Releases everything in order: unhooks view model events, disposes the selected table
            // and its base, clears the selections and items, disposes every table of every
            // reporter, then empties the lists and the tree and drops viewModel and collection.
            viewModel.OnJTableSettingItemChangedHandler -= viewModel_OnJTableSettingItemChangedHandler;
            this.viewModel.PropertyChanged -= viewModel_PropertyChanged;

            viewModel.OnJTableSettingItemChangedHandler -= viewModel_OnJTableSettingItemChangedHandler;
            // SelectedJTable and SelectedJTableBase must not be null here, or these Dispose calls
            // throw.
            this.viewModel.SelectedJTable.Dispose();
            this.viewModel.SelectedJTable = null;
            this.viewModel.SelectedJTableBase.Dispose();
            this.viewModel.SelectedJTableBase = null;
            this.viewModel.SelectedSettingItem = null;
            this.viewModel.SelectedSettingItem2 = null;
            viewModel.Items.Clear();
            foreach (var reporter in reporterSettings)
            {
                // Null reporters and reporters without a table list are skipped.
                if (reporter != null && reporter.JTableList != null)
                {
                    foreach (var jTable in reporter.JTableList)
                    {
                        if (jTable != null)
                        {
                            jTable.Dispose();
                        }
                    }
                }
            }
            // This is the list that JBDJShow received, so the caller's list is emptied too.
            reporterSettings.Clear();
            this.viewModel.JTables().Clear();
            // Detaching the tree drops its references to the nodes and their settings.
            this.tree2.ItemsSource = null;
            viewModel = null;
            collection = null;
        }

        /// <summary>
        /// Builds the nodes of tree2. A reporter with fewer than 4 tables gets one flat red node
        /// per table. Otherwise tables are grouped by consecutive runs of zxxcfxxlb: each change
        /// opens a group named "DWMC - label", red when it starts at index 0 and blue otherwise,
        /// holding plain tables as leaves and spliters as nodes whose children carry TagParent.
        /// Nodes of all reporters go into one collection.
        /// </summary>
        private void RenderJTableTree()
        {
            var nodes = new ObservableCollection<JTableNode>();
            foreach (var reporter in reporterSettings)
            {
                var jTables = reporter.JTableList;
                // Example: 3 tables are listed flat, 4 or more are grouped.
                if (jTables.Count < 4)
                {
                    for (var i = 0; i < jTables.Count; i++)
                    {
                        var jTable = jTables[i];
                        var node = new JTableNode();
                        node.FontSize = 14;
                        node.Foreground = new SolidColorBrush(Colors.Red);
                        node.NodeName = jTable.Setting.Name2;
                        node.Tag = jTable.Setting;
                        nodes.Add(node);
                    }
                }
                else
                {
                    //绑定数据
                    short zxxcfxxlb = -1;
                    JTableNode curNode = null;
                    // The start value of -1 makes the first table open a group.
                    for (var i = 0; i < jTables.Count; i++)
                    {
                        var jTable = jTables[i];
                        // Grouping follows consecutive runs only, so values 1, 1, 2, 1 give three
                        // groups, and the last 1 opens a new group.
                        if (zxxcfxxlb != jTable.Setting.zxxcfxxlb)
                        {
                            if (curNode != null) nodes.Add(curNode);
                            curNode = new JTableNode();
                            string xxlbmc = null;
                            // A value of 0 takes the label from the setting's XXLBMC; other values
                            // are looked up in JTableZXXCFHelper.xxlbdmmc.
                            if (jTable.Setting.zxxcfxxlb == 0)
                            {
                                xxlbmc = ((JTableSetting)jTable.Setting).XXLBMC;
                            }
                            else
                            {
                                xxlbmc = JTableZXXCFHelper.xxlbdmmc[jTable.Setting.zxxcfxxlb];
                            }
                            curNode.NodeName = string.Format("{0} - {1}", ((JTableSetting)jTable.Setting).DWMC, xxlbmc);
                            curNode.FontSize = 14;
                            curNode.Foreground = i == 0 ? new SolidColorBrush(Colors.Red) : new SolidColorBrush(Colors.Blue);
                            curNode.ChildNodes = new ObservableCollection<JTableNode>();
                            // The table that opens a group is added as a single leaf node.
                            curNode.ChildNodes.Add(new JTableNode { NodeName = jTable.Setting.Name2, Tag = jTable.Setting });
                            zxxcfxxlb = jTable.Setting.zxxcfxxlb;
                        }
                        else
                        {
                            if (jTable is JTable)
                            {
                                curNode.ChildNodes.Add(new JTableNode { NodeName = jTable.Setting.Name2, Tag = jTable.Setting });
                            }
                            else
                            {
                                var spliter = jTable as JTableSpliter;
                                var nd = new JTableNode
                                {
                                    NodeName = spliter.Setting.Name2,
                                    Tag = spliter.Setting,
                                    ChildNodes = new ObservableCollection<JTableNode>()
                                };
                                for (var j = 0; j < spliter.Settings.Count; j++)
                                {
                                    // The spliter's own setting is left out of its children by
                                    // reference comparison, since the spliter node already stands
                                    // for it.
                                    if (spliter.Settings[j] != spliter.Setting)
                                    {
                                        nd.ChildNodes.Add(new JTableNode
                                        {
                                            NodeName = spliter.Settings[j].Name2,
                                            Tag = spliter.Settings[j],
                                            TagParent = spliter.Setting
                                        });
                                    }
                                }
                                // The spliter node with its children goes under the current group.
                                curNode.ChildNodes.Add(nd);
                            }
                        }
                        // The last group is added after the final table, because no later change
                        // of zxxcfxxlb would add it.
                        if (i == jTables.Count - 1 && curNode != null)
                            nodes.Add(curNode);
                    }
                    // When the first node has children and an empty NodeName, its children replace
                    // the whole collection, lifting them one level up.
                    if (nodes.Count <= 0
                        || (nodes[0].ChildNodes != null && nodes[0].ChildNodes.Count != 0))
                    {
                        var rootNode = nodes[0];
                        if (string.IsNullOrEmpty(rootNode.NodeName))
                        {
                            nodes.Clear();
                            for (var j = 0; j < rootNode.ChildNodes.Count; j++)
                            {
                                nodes.Add(rootNode.ChildNodes[j]);
                            }
                        }
                    }

                }
            }

            // Assigned once after all reporters, so the tree is bound to the complete collection.
            this.tree2.ItemsSource = nodes;
        }

        /// <summary>
        /// Runs its work through this.Dispatcher.Invoke, which runs it synchronously on the UI
        /// thread whatever thread raised the event. A null jTable clears both selections; otherwise
        /// the table becomes selected and in the tree only the node whose Tag is the same setting
        /// object is marked.
        /// </summary>
        private void viewModel_OnJTableSettingItemChangedHandler(object arg1, JTableSettingItemArgs arg2)
        {
            this.Dispatcher.Invoke(new Action(
            delegate
            {
                if (arg2.jTable == null)
                {
                    this.viewModel.SelectedSettingItem2 = null;
                    this.viewModel.SelectedJTable = null;
                    return;
                }
                this.viewModel.SelectedSettingItem2 = arg2.jTable.Setting;
                this.viewModel.SelectedJTable = arg2.jTable;
                var nodes = this.tree2.ItemsSource as ObservableCollection<JTableNode>;
                if (nodes != null)
                {
                    // The layout is forced so the top-level containers exist before the walk;
                    // without them ContainerFromItem returns null and no node gets marked.
                    if (this.tree2.ItemContainerGenerator.Status !=
                        GeneratorStatus.ContainersGenerated)
                    {
                        this.tree2.InvalidateArrange();
                        this.tree2.InvalidateMeasure();
                        this.tree2.InvalidateVisual();
                        this.tree2.UpdateLayout();
                    }
                    FindTreeViewItem(this.tree2.ItemContainerGenerator, nodes, (view, item) =>
                    {
                        if (view == null || item == null) return;
                        // Every visited container is unselected first, so at most the matching
                        // nodes stay selected.
                        view.IsSelected = false;
                        var curSetting = item.Tag as JTableSettingItem;
                        if (curSetting == arg2.jTable.Setting)
                        {
                            view.IsSelected = true;
                        }
                    });
                }

            }));
        }

        /// <summary>
        /// Keeps the menu scrolled to the selected item whenever SelectedSettingItem changes to a
        /// non-null value; other properties are ignored.
        /// </summary>
        private void viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "SelectedSettingItem":
                    if (this.viewModel.SelectedSettingItem != null)
                    {
                        this.menu.ScrollIntoView(this.viewModel.SelectedSettingItem);
                    }
                    break;
            }
        }
    }
}
