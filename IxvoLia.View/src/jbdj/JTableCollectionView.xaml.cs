/*
 * Shows a set of report tables, either plain JTable or splitter JTableSpliter controls, grouped by
 * reporter, builds a navigation tree for them and exports their content to Excel workbooks through
 * GemBox. JBDJShow stores the reporter list, creates each reporter's tables and adds them
 * collapsed to the view model. It then fills them with one-row DataTables cut from the reporter's
 * DataSet and renders the tree. Commands arrive as strings through the view model's RelayCommand
 * and go to sum exports of the first reporter, to per-school exports that run on a
 * BackgroundWorker, or to the print and preview events fed by ExportExcelEach. Tree clicks and
 * view-model table changes keep the tree selection, the selected setting and the splitter
 * sub-tables in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using IxvoLia.JTableLibUnity;
using IxvoLia.Model;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.JTableLib.Common;
using IxvoLia.JTableLib;
using GemBox.Spreadsheet;
using System.IO;
using IxvoLia.Unity;
using WPF.MDI;
using System.Data;
using GrapeCity.Windows.SpreadSheet.UI;
using IxvoLia.JTableLibCollection;
using System.Collections.ObjectModel;
using System.ComponentModel;
using GrapeCity.Windows.SpreadSheet;
using System.Windows.Input;
using dwLib = IxvoLia.Unity;

namespace IxvoLia.View.jbdj
{
    /// <summary>
    /// JTableCollectionView.xaml 的交互逻辑
    /// </summary>

    public partial class JTableCollectionView : System.Windows.Controls.UserControl, IDisposable
    {
        /// <summary>
        /// ViewModel
        /// </summary>
        public JTableCollectionViewModel viewModel;        

        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(JTableView));

        /// <summary>
        /// 报表模板集合
        /// </summary>
        public List<ReporterSetting> reporterSettings = new List<ReporterSetting>();

        /// <summary>
        /// MDI host that receives the JTableControl windows opened by a cell double-click; it is
        /// set once in the constructor.
        /// </summary>
        private MdiContainer container = null;

        /// <summary>
        /// Produces the table parameters for a reporter config; both CreateJTables and
        /// CreateReporterJTables build their tables from the results of its Get.
        /// </summary>
        private IJTableCollection collection;

        /// <summary>
        /// Holds the worker of the export started last, so the "cancel" command can reach it; the
        /// completion handler clears it only if it still points at the worker that finished.
        /// </summary>
        private BackgroundWorker exportWorker;

        public JTableCollectionView(MdiContainer container)
        {
            this.container = container;
            InitializeComponent();
            this.Loaded += JTableCollectionView_Loaded;
            this.Unloaded += JTableCollectionView_Unloaded;
            // The view model is built from jTableOuter, a XAML element that exists only after
            // InitializeComponent, so this order is required.
            viewModel = new JTableCollectionViewModel(jTableOuter);
            viewModel.PropertyChanged += viewModel_PropertyChanged;
            // Every string command bound in the view arrives here and is routed by
            // CommandStringArgExecute.
            viewModel.CommandStringArg = new GalaSoft.MvvmLight.Command.RelayCommand<string>(this.CommandStringArgExecute);
            viewModel.OnJTableSettingItemChangedHandler += viewModel_OnJTableSettingItemChangedHandler;
            this.DataContext = viewModel;
            collection = new JTableCollection();
        }

        /// <summary>
        /// Raised by the "print" and "printPreview" commands with the list from ExportExcelEach;
        /// each entry holds a unique name, a workbook and the table's original Sign.
        /// </summary>
        public event Action<object, string, List<GenericKV<string, ExcelFile, string>>> OnPrintHandler;
        public event Action<object, string, List<GenericKV<string, ExcelFile, string>>> OnPrintPreviewHandler;

        /// <summary>
        /// 资源释放
        /// </summary>
        public void Dispose()
        {
           
        }

        /// <summary>
        /// 导出Excel每Sheet每文件
        /// </summary>
        /// <returns></returns>
        public List<dwLib.GenericKV<string, ExcelFile, string>> ExportExcelEach()
        {
            // Collects one entry per exported worksheet; Key1 is a name made unique within this
            // list, and Key3 keeps the table's Sign.
            List<GenericKV<string, ExcelFile, string>> list = new List<GenericKV<string, ExcelFile, string>>();
            // GemBox needs the license set before workbooks are loaded or created.
            SpreadsheetInfo.SetLicense("EQU2-1000-0000-000U");
            
            // Each item of the view model's table list is handled as a plain JTable or a
            // JTableSpliter; the splitter branch unpacks the child JTables and exports them the
            // same way.
            var itemsCount=viewModel.JTables().Count;
            for (int i = 0; i < itemsCount; i++)
            {
                IJTableBase jtable =viewModel.JTables()[i] as IJTableBase;
                if (jtable is JTable)
                {
                    var jt = jtable as JTable;
                    // AchieveExcel can yield several streams, and each one is loaded as an XLS
                    // workbook.
                    var streamList = jt.AchieveExcel();
                    foreach (var stream in streamList)
                    {
                        var excelFile = ExcelFile.Load(stream, LoadOptions.XlsDefault);
                        //防止名称冲突
                        if (excelFile.Worksheets.Count > 1)
                        {
                            // When a workbook has two or more sheets, the sheets from index 1 on
                            // each go into a new workbook of their own, and sheet 0 is not
                            // exported. A single-sheet workbook is exported as it is.
                            for (int j = 1; j < excelFile.Worksheets.Count; j++)
                            {
                                var sheet = excelFile.Worksheets[j];
                                //还原隐藏
                                for (int rowidex = 0; rowidex < sheet.Rows.Count; rowidex++)
                                {
                                    // Rows hidden in the grid are shown again, so the printed or
                                    // previewed sheet contains every row.
                                    sheet.Rows[rowidex].Hidden = false;
                                }
                                var file = new ExcelFile();
                                // The copied sheet takes the table's Sign as its name, so every
                                // sheet of one table starts from the same name and relies on the
                                // suffixing below.
                                file.Worksheets.AddCopy(jtable.Setting.Sign, sheet);
                                var name = jtable.Setting.Sign;
                                //名称前加前缀/后加后缀机制
                                while (list.Exists((itor) =>
                                {
                                    // Appends "_" until no earlier entry has the same Key1; for
                                    // Sign "T1" seen three times the names become "T1", "T1_" and
                                    // "T1__".
                                    return (itor.Key1 == name);
                                }))
                                {
                                    name += "_";
                                }
                                list.Add(new GenericKV<string, ExcelFile, string>(name, file, jtable.Setting.Sign));
                            }
                        }
                        else
                        {
                            // In the single-sheet case only the active worksheet's rows are
                            // unhidden.
                            for (int rowidex = 0; rowidex < excelFile.Worksheets.ActiveWorksheet.Rows.Count; rowidex++)
                            {
                                excelFile.Worksheets.ActiveWorksheet.Rows[rowidex].Hidden = false;
                            }
                            var name = jtable.Setting.Sign;
                            //名称前加前缀/后加后缀机制
                            while (list.Exists((itor) =>
                            {
                                return (itor.Key1 == name);
                            }))
                            {
                                name += "_";
                            }
                            list.Add(new GenericKV<string, ExcelFile, string>(name, excelFile, jtable.Setting.Sign));
                        }                        
                    }
                }else
                {
                    // Any item that is not a JTable is treated as a JTableSpliter, and each of its
                    // JTables is exported under its own Sign.
                    var spliter=jtable as JTableSpliter;
                    var jts = spliter.AchieveJTables();
                    foreach (JTable _jtable in jts)
                    {
                        IJTableBase _jtableBase = _jtable as IJTableBase;
                        var streamList = _jtable.AchieveExcel();
                        foreach (var stream in streamList)
                        {
                            var excelFile = ExcelFile.Load(stream, LoadOptions.XlsDefault);
                            //防止名称冲突
                            if (excelFile.Worksheets.Count > 1)
                            {
                                for (int j = 1; j < excelFile.Worksheets.Count; j++)
                                {
                                    var sheet = excelFile.Worksheets[j];
                                    //还原隐藏
                                    for (int rowidex = 0; rowidex < sheet.Rows.Count; rowidex++)
                                    {
                                        sheet.Rows[rowidex].Hidden = false;
                                    }
                                    var file = new ExcelFile();
                                    file.Worksheets.AddCopy(_jtableBase.Setting.Sign, sheet);
                                    var name = _jtableBase.Setting.Sign;
                                    //名称前加前缀/后加后缀机制
                                    while (list.Exists((itor) =>
                                    {
                                        return (itor.Key1 == name);
                                    }))
                                    {
                                        name += "_";
                                    }
                                    list.Add(new GenericKV<string, ExcelFile, string>(name, file, _jtableBase.Setting.Sign));
                                }
                            }
                            else
                            {
                                for (int rowidex = 0; rowidex < excelFile.Worksheets.ActiveWorksheet.Rows.Count; rowidex++)
                                {
                                    excelFile.Worksheets.ActiveWorksheet.Rows[rowidex].Hidden = false;
                                }
                                var name = _jtableBase.Setting.Sign;
                                //名称前加前缀/后加后缀机制
                                while (list.Exists((itor) =>
                                {
                                    return (itor.Key1 == name);
                                }))
                                {
                                    name += "_";
                                }
                                list.Add(new GenericKV<string, ExcelFile, string>(name, excelFile, _jtableBase.Setting.Sign));
                            }
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 展示基本单位的数据
        /// </summary>
        public void JBDJShow(List<ReporterSetting> reporterSettingList)
        {
            // The stored list is the source for RenderJTables, the tree, the sum exports and
            // GetSchoolSettings, so it is assigned before the tables are built.
            reporterSettings = reporterSettingList;
            //创建JTable
            InitView(reporterSettings);
            //装载数据
            LoadData(reporterSettings);
        }

        /// <summary>
        /// 装载数据
        /// </summary>
        /// <param name="reporter"></param>
        public void LoadData(List<ReporterSetting> reporterSettingList)
        {
            //加载数据
            foreach (var reporter in reporterSettingList)
            {
                // The shared context is switched to each reporter's config before that reporter's
                // tables are filled; after the loop it holds the last reporter's config.
                JTableContext.Instance.ReporterSetting = reporter.ReportConfig;
                List<DataTable> dts = this.Spliter(reporter.Data);
               
                for (int i = 0; i < reporter.JTableList.Count; i++)
                {
                    var jTable = reporter.JTableList[i];
                    // Every table receives the same pool of one-row tables, and AchieveItems picks
                    // the items that belong to that table's setting.
                    var items = viewModel.AchieveItems(dts, jTable.Setting);
                    jTable.ShowData(items);
                }
            }

            //菜单目录
            viewModel.SelectedSettingItem = viewModel.Items[0];
            // The first setting item is selected before the tree is built; RenderJTableTree then
            // rebuilds tree2 from reporterSettings.
            RenderJTableTree();
        }

        /// <summary>
        /// 装载报表数据
        /// </summary>
        /// <param name="reporter"></param>
        private void LoadReporterData(ReporterSetting reporter)
        {
            // Used per school during an export: the data is fetched fresh for the reporter's DWDM
            // instead of coming from a stored DataSet.
            IxvoLia.View.jblr.DataBaseDataAchieve dataAchieve = new IxvoLia.View.jblr.DataBaseDataAchieve();
            // Several configured tables may share one DataTableName, so the names are
            // de-duplicated before the query.
            string[] items = reporter.ReportConfig.Tables.Select(iterator => iterator.DataTableName).Distinct().ToArray();
            reporter.Data = dataAchieve.Achieve(items, reporter.Setting.DWDM);
            JTableContext.Instance.ReporterSetting = reporter.ReportConfig;
            // The split is done after the context is set, and the same one-row tables feed every
            // JTable of this reporter.
            List<DataTable> dts = this.Spliter(reporter.Data);

            for (int i = 0; i < reporter.JTableList.Count; i++)
            {
                var jTable = reporter.JTableList[i];
                var _items = viewModel.AchieveItems(dts, jTable.Setting);
                jTable.ShowData(_items);
            }

            //释放ReportData
            for (int i = 0; i < dts.Count; i++)
            {
                // The one-row tables are disposed only after every JTable of this reporter has
                // received its items.
                dts[i].Dispose();
            }
        }

        /// <summary>
        /// 拆分每个表
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public List<DataTable> Spliter(DataSet ds)
        {
            // A null DataSet gives null, not an empty list.
            if (ds == null)
                return null;

            List<DataTable> dataTables = new List<DataTable>();
            for (int i = 0; i < ds.Tables.Count; i++)
            {
                DataTable sourceTable = ds.Tables[i];
                // Each row becomes its own table with the source schema and name. A DataSet whose
                // table A has 3 rows and table B has 2 rows yields five tables, three named A and
                // two named B; a table with no rows adds nothing.
                for (int j = 0; j < sourceTable.Rows.Count; j++)      //逐行拷贝记录
                {
                    DataTable nsTable = sourceTable.Clone();
                    nsTable.TableName = sourceTable.TableName;
                    // With acceptChanges set to false, the copied row stays in the Added state.
                    nsTable.LoadDataRow(sourceTable.Rows[j].ItemArray, false);
                    dataTables.Add(nsTable);
                }
            }
            return dataTables;
        }

        /// <summary>
        /// 根据参数执行相关动作
        /// </summary>
        /// <param name="args"></param>
        private void CommandStringArgExecute(string args)
        {
            // Strings come from the view's command bindings; unknown strings are ignored.
            switch (args)
            {
                case "cancel":
                    // Cancellation is cooperative: the export loop sees CancellationPending only
                    // before the next school, while the loading indicator is hidden at once.
                    this.exportWorker.CancelAsync();
                    viewModel.LoadingVisible = false;
                    break;
                case "schoolExport":
                    // Both school exports work on the list from GetSchoolSettings; when it is
                    // empty the worker writes no files and only shows the completion message.
                    var settingList = this.GetSchoolSettings();
                    this.ExportSchoolExcel(settingList);
                    break;
                case "schoolSingleExport":
                    var _settingList = this.GetSchoolSettings();
                    this.ExportSchoolSingleExcel(_settingList);
                    break;
                case "sumExport":
                    // Sum exports read reporterSettings[0], so they do nothing until JBDJShow has
                    // supplied reporters.
                    if (reporterSettings.Count == 0)
                        return;
                    this.ExportSumExcel();
                    break;
                case "sumSingleExport":
                    if (reporterSettings.Count == 0)
                        return;
                    // Only the table whose Sign matches the currently selected table is exported.
                    this.ExportSumSingleExcel(viewModel.SelectedJTable.Setting.Sign);
                    break;
                case "print":
                    // Both print paths build the full per-sheet list synchronously on the UI
                    // thread and pass null as the string argument.
                    if (this.OnPrintHandler != null)
                        this.OnPrintHandler(this, null, this.ExportExcelEach());
                    break;
                case "printPreview":
                    if (this.OnPrintPreviewHandler != null)
                        this.OnPrintPreviewHandler(this, null, this.ExportExcelEach());
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 导出合计报表
        /// </summary>
        public void ExportSumExcel()
        {
            // The first reporter is exported, and its DWMC is the suggested file name.
            var reporter = reporterSettings[0];
            //选项
            Microsoft.Win32.SaveFileDialog saveDialog = new Microsoft.Win32.SaveFileDialog();
            saveDialog.Filter = "Excel File (.xls)| *.xls";
            saveDialog.FilterIndex = 0;
            saveDialog.AddExtension = true;
            saveDialog.FileName = reporter.Setting.DWMC;

            // Nothing happens when the dialog is cancelled.
            if (saveDialog.ShowDialog() == true)
            {
                try
                {
                    // ExportReporterExcel logs and rethrows, so any failure ends here with the
                    // failure message instead of the completion message.
                    ExportReporterExcel(reporter, saveDialog.FileName);
                }
                catch (Exception)
                {
                    MessageBox.Show(Window.GetWindow(this), "导出失败!");
                    return;
                }
                MessageBox.Show(Window.GetWindow(this),"导出完成!");
            }
        }

        /// <summary>
        /// 导出单项合計報表
        /// </summary>
        /// <param name="tableName"></param>
        public void ExportSumSingleExcel(string tableName)
        {
            var reporter = reporterSettings[0];
            //选项
            Microsoft.Win32.SaveFileDialog saveDialog = new Microsoft.Win32.SaveFileDialog();
            saveDialog.Filter = "Excel File (.xls)| *.xls";
            saveDialog.FilterIndex = 0;
            saveDialog.AddExtension = true;
            // The suggested name joins DWMC and the table Sign with an underscore, so DWMC "A" and
            // Sign "T1" give "A_T1".
            saveDialog.FileName = string.Format("{0}_{1}",reporter.Setting.DWMC,tableName);

            if (saveDialog.ShowDialog() == true)
            {
                try
                {
                    // Failures are logged inside ExportReporterSingleExcel and only reported to
                    // the user here.
                    ExportReporterSingleExcel(reporter, tableName, saveDialog.FileName);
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
        /// 导出学校报表
        /// </summary>
        public void ExportSchoolExcel(List<JTableSetting> settingList)
        {
            //选项
            System.Windows.Forms.FolderBrowserDialog folderDialog = new System.Windows.Forms.FolderBrowserDialog();
            // Nothing starts unless a folder is chosen; every school's file is written into that
            // folder.
            if (folderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) // Test result.
            {
                // A new worker replaces the field each time, so "cancel" targets the latest
                // export.
                exportWorker = new BackgroundWorker();
                exportWorker.WorkerSupportsCancellation = true;
                // Shown before the worker starts, and hidden at the end of DoWork, by "cancel" or
                // by the error path of the completion handler.
                viewModel.LoadingVisible = true;
                exportWorker.DoWork += (object sender, DoWorkEventArgs arg) =>
                {
                    // UI-bound view-model properties are updated through the dispatcher because
                    // DoWork runs on a thread-pool thread.
                    Application.Current.Dispatcher.Invoke(new System.Windows.Forms.MethodInvoker(delegate()
                    {
                        viewModel.TipContent = string.Format("正在获取学校...");
                    }));
                    // Data for all schools is fetched here on the worker thread before the loop,
                    // so every school's DataSet is held until its turn comes.
                    List<ReporterSetting> reporterList = this.CreateReporterList(settingList);
                    JTableContext.Instance.DataAchieve = new IxvoLia.View.jblr.DataBaseDataAchieve();
                    // The loop stops at the next school once "cancel" has set CancellationPending.
                    for (int i = 0; i < reporterList.Count; i++)
                    {
                        if (((BackgroundWorker)sender).CancellationPending)
                        {
                            // Setting Cancel marks the run as cancelled, and returning skips the
                            // completion message at the end of DoWork.
                            arg.Cancel = true;
                            return;
                        }
                        var reporter = reporterList[i];
                        // The name pattern is "{year}年_{DQDM}_{DWDM}_{DWMC}.xls"; with DQDM "01",
                        // DWDM "1001", DWMC "A" and year Y it becomes "Y年_01_1001_A.xls".
                        string fileName = string.Format("{3}年_{0}_{1}_{2}.xls", reporter.Setting.DQDM, reporter.Setting.DWDM, reporter.Setting.DWMC,IxvoLia.Configuration.UserContext.Instance.CurrentYear);
                        var filePath = Path.Combine(folderDialog.SelectedPath, fileName); ;
                        Application.Current.Dispatcher.Invoke(new System.Windows.Forms.MethodInvoker(delegate()
                        {
                            viewModel.TipContent = string.Format("正在导出学校{0} {1}/{2}", reporter.Setting.DWMC, i + 1, reporterList.Count);
                        }));

                        // Table creation, loading and export run on the UI thread because the
                        // JTables are WPF controls, and Invoke blocks the worker until that school
                        // is finished.
                        Application.Current.Dispatcher.Invoke(new System.Windows.Forms.MethodInvoker(delegate()
                        {
                            //创建报表实例
                            this.CreateReporterJTables(reporter);
                            //加载数数据
                            this.LoadReporterData(reporter);
                            //导出报表
                            ExportReporterExcel(reporter, filePath);
                            //释放资源
                            reporter.Dispose();
                        }));
                        // Dropping the reference and forcing a collection after each school frees
                        // that school's tables and data before the next one is built.
                        reporter = null;
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                    }
                    reporterList.Clear();

                    // The success message is shown from DoWork through the dispatcher, so
                    // RunWorkerCompleted only has to report errors.
                    Application.Current.Dispatcher.Invoke(new System.Windows.Forms.MethodInvoker(delegate()
                    {
                        viewModel.LoadingVisible = false;
                        MessageBox.Show(Window.GetWindow(this), "导出完成!");
                    }));
                };
                exportWorker.RunWorkerCompleted += ExportWorker_RunWorkerCompleted;
                exportWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// RunWorkerCompleted runs after DoWork ends, including when DoWork throws. A failure is
        /// reported, and only this worker is released from the field.
        /// </summary>
        private void ExportWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs args)
        {
            // An exception thrown in DoWork arrives here as args.Error; a cancelled run has no
            // error and shows nothing here.
            if (args.Error != null)
            {
                log.Error("基表导出EXCEL出现错误", args.Error);
                viewModel.LoadingVisible = false;
                MessageBox.Show(Window.GetWindow(this), "导出失败!");
            }
            var worker = sender as BackgroundWorker;
            if (worker != null)
            {
                worker.Dispose();
                if (exportWorker == worker)
                {
                    exportWorker = null;
                }
            }
        }

        /// <summary>
        /// 导出学校单项报表
        /// </summary>
        /// <param name="settingList"></param>
        public void ExportSchoolSingleExcel(List<JTableSetting> settingList)
        {  
            //选项
            System.Windows.Forms.FolderBrowserDialog folderDialog = new System.Windows.Forms.FolderBrowserDialog();
            if (folderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) // Test result.
            {
                // Follows the same flow as ExportSchoolExcel, but each school's file holds only
                // the tables whose Sign matches the selected table.
                exportWorker = new BackgroundWorker();
                exportWorker.WorkerSupportsCancellation = true;
                viewModel.LoadingVisible = true;
                exportWorker.DoWork += (object sender, DoWorkEventArgs arg) => {
                    Application.Current.Dispatcher.Invoke(new System.Windows.Forms.MethodInvoker(delegate()
                    {
                        viewModel.TipContent = string.Format("正在获取学校...");
                    }));
                    List<ReporterSetting> reporterList = this.CreateReporterList(settingList);
                    JTableContext.Instance.DataAchieve = new IxvoLia.View.jblr.DataBaseDataAchieve();
                    // The Sign is read once before the loop, so changing the selection during the
                    // export does not change which table is written.
                    var tableName = viewModel.SelectedJTable.Setting.Sign;
                    for (int i = 0; i < reporterList.Count; i++)
                    {
                        if (((BackgroundWorker)sender).CancellationPending)
                        {
                            arg.Cancel = true;
                            return;
                        }
                        var reporter = reporterList[i];
                        
                        string fileName = string.Format("{3}年_{0}_{1}_{2}.xls", reporter.Setting.DQDM, reporter.Setting.DWDM, reporter.Setting.DWMC, IxvoLia.Configuration.UserContext.Instance.CurrentYear);
                        var filePath = Path.Combine(folderDialog.SelectedPath, fileName);
                        // Here the progress text and the whole per-school work share one
                        // dispatcher call.
                        Application.Current.Dispatcher.Invoke(new System.Windows.Forms.MethodInvoker(delegate()
                        {
                            viewModel.TipContent = string.Format("正在导出学校{0} {1}/{2}", reporter.Setting.DWMC, i + 1, reporterList.Count);
                            //创建报表实例
                            this.CreateReporterJTables(reporter);
                            //加载数数据
                            this.LoadReporterData(reporter);
                            //导出报表
                            ExportReporterSingleExcel(reporter, tableName, filePath);
                            //释放资源
                            reporter.Dispose();
                        }));
                        reporter = null;
                        GC.Collect();
                        GC.WaitForPendingFinalizers();

                    }
                    reporterList.Clear();

                    Application.Current.Dispatcher.Invoke(new System.Windows.Forms.MethodInvoker(delegate()
                    {
                        viewModel.LoadingVisible = false;
                    }));
                    // This message is shown from the worker thread without an owner window, after
                    // the loading indicator has been hidden.
                    MessageBox.Show("导出完成!");
                };
                exportWorker.RunWorkerCompleted += ExportWorker_RunWorkerCompleted;
                exportWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// 导出报表
        /// </summary>
        public void ExportReporterExcel(ReporterSetting reporter,string filePath)
        {
            try
            {
                SpreadsheetInfo.SetLicense("EQU2-1000-0000-000U");

                // All tables of the reporter are gathered into this one workbook, one sheet per
                // stream.
                ExcelFile excelFile = new ExcelFile();

                var jTableList = reporter.JTableList;
                for (int i = 0; i < jTableList.Count; i++)
                {
                    var jTable=jTableList[i];
                    var streamList = jTable.AchieveExcel();
                    foreach (var stream in streamList)
                    {
                        var excelFile1 = ExcelFile.Load(stream, LoadOptions.XlsDefault);
                        // Only the first sheet of each stream's workbook is copied, under its own
                        // name with leading and trailing underscores removed, so "_T1_" becomes
                        // "T1".
                        excelFile.Worksheets.AddCopy(excelFile1.Worksheets[0].Name.Trim('_'), excelFile1.Worksheets[0]);
                        excelFile1 = null;
                        // Each stream is disposed as soon as its sheet has been copied.
                        stream.Dispose();
                    }
                }

                // Every row of every collected sheet is unhidden before saving.
                for (int j = 0; j < excelFile.Worksheets.Count; j++)
                {
                    for (int rowidex = 0; rowidex < excelFile.Worksheets[j].Rows.Count; rowidex++)
                    {
                        excelFile.Worksheets[j].Rows[rowidex].Hidden = false;
                    }
                }

                excelFile.Save(filePath, SaveOptions.XlsDefault);
                excelFile = null;
            }
            catch (Exception ex)
            {
                // The error is logged and rethrown so the caller decides how to report it; in a
                // school export this ends the worker with args.Error set.
                log.Error("基表导出EXCEL出现错误", ex);
                throw;
            }
        }

        /// <summary>
        /// 导出报表
        /// </summary>
        public void ExportReporterSingleExcel(ReporterSetting reporter,string tableName, string filePath)
        {
            try
            {
                SpreadsheetInfo.SetLicense("EQU2-1000-0000-000U");

                ExcelFile excelFile = new ExcelFile();
                // The list is copied, so the flattening below leaves reporter.JTableList
                // unchanged.
                var jTableList = reporter.JTableList.ToList();                

                //优化查找
                for (int k = 0; k < jTableList.Count; k++)
                {
                    // Each splitter is removed and its JTables are appended to the end, and k--
                    // checks slot k again. For [A, S(B,C), D], at k=1 S is removed, the list
                    // becomes [A, D, B, C], and k=1 is checked again as D.
                    var item = jTableList[k] as JTableSpliter;
                    if (item == null) continue;

                    jTableList.Remove(item);
                    jTableList.AddRange(item.AchieveJTables().Cast<JTable>());
                    k--;
                }

                for (int i = 0; i < jTableList.Count; i++)
                {
                    // Only tables whose Sign equals tableName are written; after flattening, a
                    // splitter's child tables are matched by their own Sign.
                    if (jTableList[i].Setting.Sign != tableName)
                        continue;

                    var streamList = jTableList[i].AchieveExcel();
                    foreach (var stream in streamList)
                    {
                        var excelFile1 = ExcelFile.Load(stream, LoadOptions.XlsDefault);
                        excelFile.Worksheets.AddCopy(excelFile1.Worksheets[0].Name.Trim('_'), excelFile1.Worksheets[0]);
                        excelFile1 = null;
                        stream.Dispose();
                    }
                }

                for (int j = 0; j < excelFile.Worksheets.Count; j++)
                {
                    for (int rowidex = 0; rowidex < excelFile.Worksheets[j].Rows.Count; rowidex++)
                    {
                        excelFile.Worksheets[j].Rows[rowidex].Hidden = false;
                    }
                }

                excelFile.Save(filePath, SaveOptions.XlsDefault);
                jTableList.Clear();
                jTableList = null;
                excelFile = null;
            }
            catch (Exception ex)
            {
                log.Error("基表导出EXCEL出现错误", ex);
                throw;
            }
        }

        /// <summary>
        /// 获取学校设置信息
        /// </summary>
        /// <returns></returns>
        private List<JTableSetting> GetSchoolSettings()
        {
            List<JTableSetting> settingList = new List<JTableSetting>();
            // Without reporters the result is empty.
            if (reporterSettings.Count == 0)
            {
                return settingList;
            }
            var reporter = reporterSettings[0];
            // With several reporters, the settings of every reporter after the first are returned
            // and no school lookup is done.
            if (reporterSettings.Count > 1)
            {
                foreach (var reporter2 in reporterSettings.Skip(1))
                {
                    settingList.Add(reporter2.Setting);
                }
            }
            //选择街道
            else if (!String.IsNullOrEmpty(reporter.Setting.DQDM))
            {
                // With one reporter that has a DQDM, schools are looked up by the reporter's
                // DQDMS, LSGXDMS and XXLBDMS, and one setting is built per school; with an empty
                // DQDM the list stays empty.
                List<ModelSchoolInfo> rows = new List<ModelSchoolInfo>();
                var rows3 = DataAccess.DALResolver.Instance.Resolve<IxvoLia.DataAccess.School.IDALSchool>().SelectAllDetailSchools(reporter.Setting.DQDMS,
                        reporter.Setting.LSGXDMS, reporter.Setting.XXLBDMS);
                rows.AddRange(rows3);
                foreach (var school in rows)
                {
                    JTableSetting setting = new JTableSetting();
                    setting.DWDM = school.XXDM;
                    setting.DWMC = school.XXMC;
                    setting.DQDM = school.DQDM;
                    // DQMC comes from the reporter, not from the school row.
                    setting.DQMC = reporter.Setting.DQMC;
                    setting.LSGXDM = school.LSGXDM;
                    setting.LSGXMC = school.LSGXMC;
                    setting.XXLBDM = school.XXLBDM;
                    setting.XXLBMC = school.XXLBMC;
                    setting.CXFLDM = school.CXFLDM;
                    setting.CXFLMC = school.CXFLMC;
                    setting.JGS = (int)school.JGS;
                    settingList.Add(setting);
                }
            }
            return settingList;
        }

        /// <summary>
        /// 单位生成JTableSetting类表
        /// 需注意考虑到哪些参数已经丢失
        /// </summary>
        /// <returns></returns>
        private List<ReporterSetting> CreateReporterList(List<JTableSetting> settings)
        {
            List<ReporterSetting> reporterList = new List<ReporterSetting>();
            foreach (JTableSetting setting in settings)
            {
                // The initial value is replaced in both branches below.
                Reporters reporterType = (Reporters)(-1);
                // The report type follows the first character of XXLBDM's text: 111 gives
                // Original_School and 211 gives Original_Kindergarten.
                if (setting.XXLBDM.ToString().StartsWith("1"))
                {
                    reporterType = Reporters.Original_School;
                }
                else
                {
                    reporterType = Reporters.Original_Kindergarten;
                }
                ModelReporter reporterConfig = ReporterConfigratrue.ReadReport(IxvoLia.Configuration.UserContext.Instance.CurrentYear, reporterType);

                IxvoLia.View.jblr.DataBaseDataAchieve dataAchieve = new IxvoLia.View.jblr.DataBaseDataAchieve();
                string[] items = reporterConfig.Tables.Select(iterator => iterator.DataTableName).Distinct().ToArray();
                // Each school's DataSet is loaded here, one query per school, and kept in its
                // ReporterSetting.
                System.Data.DataSet data = dataAchieve.Achieve(items, setting.DWDM);
                reporterList.Add(new ReporterSetting(setting, reporterConfig, data));
            }
            return reporterList;
        }

        /// <summary>
        /// 创建报表实例(根据基表配置文件)
        /// </summary>
        private void CreateReporterJTables(ReporterSetting reporter)
        {
            // Uses the same type rule as CreateReporterList.
            Reporters repoterType = (Reporters)(-1);
            if (reporter.Setting.XXLBDM.ToString().StartsWith("1"))
            {
                repoterType = Reporters.Original_School;
            }
            else
            {
                repoterType = Reporters.Original_Kindergarten;
            }
            // The config is read again and replaces the stored one, and it is placed in the shared
            // context because collection.Get receives that context value.
            reporter.ReportConfig = ReporterConfigratrue.ReadReport(IxvoLia.Configuration.UserContext.Instance.CurrentYear, repoterType);
            JTableContext.Instance.ReporterSetting = reporter.ReportConfig;

            // Tables are appended to reporter.JTableList; the list is not cleared first.
            foreach (var param in this.collection.Get(JTableContext.Instance.ReporterSetting, reporter.Setting, JTableContext.Instance.DataState))
            {
                IJTableBase jtable = null;
                //是否显示拆分表,一个拆分表对应多个基表配置对象
                if (param.IsGJCFParent)
                {
                    //拆分表
                    jtable = new JTableSpliter();
                    (jtable as JTableSpliter).OnJTableSettingItemChangedHandler += viewModel_OnJTableSettingItemChangedHandler;
                    jtable.Init(param);
                    // Each child JTable of a splitter gets the double-click handler, so a
                    // double-click on any of them opens the detail window.
                    var jts = (jtable as JTableSpliter).AchieveJTables();
                    foreach (JTable _jtable in jts)
                    {
                        _jtable.CellDoubleClick += JTableCollectionView_CellDoubleClick;
                    }
                }
                else
                {
                    //一般表
                    jtable = new JTable();
                    jtable.Init(param);
                    (jtable as JTable).CellDoubleClick += JTableCollectionView_CellDoubleClick;
                }

                reporter.JTableList.Add(jtable);
            }
        }

        /// <summary>
        /// 根据报表实例(根据选中的报表配置文件)
        /// </summary>
        /// <param name="reporterList"></param>
        private void CreateJTables(List<ReporterSetting> reporterList)
        {
            // Unlike CreateReporterJTables, this uses each reporter's existing ReportConfig as it
            // is.
            foreach (ReporterSetting reporter in reporterList)
            {
                JTableContext.Instance.ReporterSetting = reporter.ReportConfig;

                //允许重复的类表名，和相同配置文件生成多个实体
                foreach (var param in this.collection.Get(JTableContext.Instance.ReporterSetting, reporter.Setting, JTableContext.Instance.DataState))
                {
                    IJTableBase jtable = null;
                    //是否显示拆分表,一个拆分表对应多个基表配置对象
                    if (param.IsGJCFParent)
                    {
                        //拆分表
                        jtable = new JTableSpliter();
                        (jtable as JTableSpliter).OnJTableSettingItemChangedHandler += viewModel_OnJTableSettingItemChangedHandler;
                        jtable.Init(param);
                        var jts = (jtable as JTableSpliter).AchieveJTables();
                        foreach (JTable _jtable in jts)
                        {
                            _jtable.CellDoubleClick += JTableCollectionView_CellDoubleClick;
                        }
                    }
                    else
                    {
                        //一般表
                        jtable = new JTable();
                        jtable.Init(param);
                        (jtable as JTable).CellDoubleClick += JTableCollectionView_CellDoubleClick;
                    }

                    reporter.JTableList.Add(jtable);
                }
            }
        }

        /// <summary>
        /// 简单报表填充到JTable容器
        /// </summary>
        /// <param name="reorterList"></param>
        private void RenderJTables(List<ReporterSetting> reorterList)
        {
            // Iterates the reporterSettings field; JBDJShow assigns that field from the same list
            // it passes here, so on that path both hold the same reporters.
            foreach (var reporter in reporterSettings)
            {
                foreach (var jtable in reporter.JTableList)
                {
                    var view = (jtable as Control);
                    // Tables start collapsed, and the view model decides which one is shown.
                    view.Visibility = Visibility.Collapsed;
                    viewModel.AddChild((Control)jtable);
                }
            }

        }

        #region 事件处理

        /// <summary>
        /// JTable双击事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void JTableCollectionView_CellDoubleClick(object sender, CellDoubleClickEventArgs e)
        {
            var jtableControl = new IxvoLia.View.jblr.JTableControl();
            var curJtable = viewModel.SelectedJTable;

            // A table whose DWMC equals this fixed value opens no detail window.
            if (((JTableSetting)curJtable.Setting).DWMC == "叠加合计")
                return;

            // Opens the selected table's setting in a new JTableControl, then selects the item
            // with the same DataTableName inside it.
            jtableControl.Show((JTableSetting)curJtable.Setting, null);
            jtableControl.IsModal = true;

            var jview = jtableControl.JView;

            JTableSettingItem settingItem = jview.viewModel.Items.Find(c => c.DataTableName == curJtable.Setting.DataTableName);
            jview.viewModel.SelectedSettingItem = settingItem;
            // The clicked row and column become the active cell and are scrolled to the center.
            jview.viewModel.SelectedJTable.ActiveSheet.SetActiveCell(e.Row, e.Column);
            jview.viewModel.SelectedJTable.ShowActiveCell(VerticalPosition.Center, HorizontalPosition.Center);
            jtableControl.OwnerContainer = container;
            // The control is added as an MDI child of the container.
            container.Children.Add(jtableControl);
        }

        /// <summary>
        /// 根据TreeViewItem发现并执行操作
        /// </summary>
        /// <param name="generator"></param>
        /// <param name="items"></param>
        /// <param name="actionHandler"></param>
        private void FindTreeViewItem(ItemContainerGenerator generator, ObservableCollection<JTableNode> items, Action<TreeViewItem, JTableNode> actionHandler)
        {
            // Recursion stops at a null generator or a null item collection.
            if ((generator == null) || (items == null))
                return;

            for (var i = 0; i < items.Count; i++)
            {
                var item = items[i];
                // ContainerFromItem gives null for an item whose container is not generated;
                // actionHandler is still called with that null, so it must accept it.
                var container = generator.ContainerFromItem(item) as TreeViewItem;                

                if (actionHandler != null)
                    actionHandler(container, item);

                if (container != null)
                {
                    // UpdateLayout forces the child containers to be generated so the recursion
                    // can reach nested items.
                    if (container.ItemContainerGenerator.Status != System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                    {
                        container.UpdateLayout();
                    }                    
                    // Children are read from ItemsSource as a JTableNode collection; any other
                    // collection type ends the recursion for that branch.
                    this.FindTreeViewItem(container.ItemContainerGenerator, container.ItemsSource as ObservableCollection<JTableNode>, actionHandler);
                }
            }
        }   

        /// <summary>
        /// 树状图节点单击事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {         
            var gird = sender as FrameworkElement;
            // Tag carries the JTableNode bound to the clicked tree row.
            if ((gird != null)&&(gird.Tag!=null))
            {
                var jTableNode = gird.Tag as JTableNode;
                if (jTableNode != null)
                {
                    //子节点
                    if (jTableNode.TagParent != null && jTableNode.TagParent is JTableSettingItem)
                    {
                        // A child node selects its parent splitter's setting, then switches the
                        // splitter whose Setting is that parent to the clicked sub-setting.
                        viewModel.SelectedSettingItem = jTableNode.TagParent as JTableSettingItem;
                        if (jTableNode.Tag != null && jTableNode.Tag is JTableSettingItem)
                        {
                            var jtables = viewModel.JTables();
                            for (var i = 0; i < jtables.Count; i++)
                            {
                                // Only the first matching splitter is switched, and plain JTables
                                // are skipped.
                                if (jtables[i] is IJTableBase && (jtables[i] as IJTableBase).Setting == viewModel.SelectedSettingItem && jtables[i] is JTableSpliter)
                                {
                                    (jtables[i] as JTableSpliter).Switch(jTableNode.Tag as JTableSettingItem);
                                    break;
                                }
                            }
                        }
                    }
                    //父节点
                    else if (jTableNode.Tag != null && jTableNode.Tag is JTableSettingItem)
                    {
                        // A top-level node selects its own setting; if that setting belongs to a
                        // splitter, the splitter switches back to its main setting.
                        viewModel.SelectedSettingItem = jTableNode.Tag as JTableSettingItem;
                        var jtables = viewModel.JTables();
                        for (var i = 0; i < jtables.Count; i++)
                        {
                            if (jtables[i] is IJTableBase && (jtables[i] as IJTableBase).Setting == viewModel.SelectedSettingItem && jtables[i] is JTableSpliter)
                            {
                                (jtables[i] as JTableSpliter).Switch(jTableNode.Tag as JTableSettingItem);
                                break;
                            }
                        }
                    }
                }
            }                     
        }

        /// <summary>
        /// 菜单spilter双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void gridSplitter_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-clicking the splitter narrows the menu column to 7 pixels.
            this.jtable2.ColumnDefinitions[0].Width = new GridLength(7);
        }
        #endregion

        /// <summary>
        ///初始化报表视图
        /// </summary>
        private void InitView(List<ReporterSetting> reporterSettingList)
        {
            //构造报表设置文件
            this.CreateJTables(reporterSettingList);
            //附加到视图
            this.RenderJTables(reporterSettingList);
        }

        #region 视图事件处理

        void JTableCollectionView_Loaded(object sender, RoutedEventArgs e)
        {
            
        }        

        /// <summary>
        /// 卸载事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void JTableCollectionView_Unloaded(object sender, RoutedEventArgs e)
        {
            // Detaches the handlers attached in the constructor; nothing attaches them again on a
            // later Loaded.
            viewModel.OnJTableSettingItemChangedHandler -= this.viewModel_OnJTableSettingItemChangedHandler;
            viewModel.PropertyChanged -= this.viewModel_PropertyChanged;
            this.Loaded -= JTableCollectionView_Loaded;
            this.Unloaded -= JTableCollectionView_Unloaded;
        }
        #endregion       

        #region ViewModel事件处理
        /// <summary>
        /// ITable切换事件
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        void viewModel_OnJTableSettingItemChangedHandler(object arg1, JTableSettingItemArgs arg2)
        {
            // Dispatcher.Invoke runs the update on the UI thread and blocks the caller until it is
            // done.
            this.Dispatcher.Invoke(new Action(delegate()
            {
                // A null table clears both the setting selection and the selected table.
                if (arg2.jTable == null)
                {
                    viewModel.SelectedSettingItem2 = null;
                    //当ComboBox选中时刷新List
                    viewModel.SelectedJTable = null;
                    return;
                }

                //当ComboBox选中时刷新List
                viewModel.SelectedSettingItem2 = arg2.jTable.Setting;
                viewModel.SelectedJTable = arg2.jTable;

                var items = this.tree2.ItemsSource as ObservableCollection<JTableNode>;
                if (items != null)
                {
                    // When the tree's containers are not generated yet, layout is forced so
                    // FindTreeViewItem can find them.
                    if (this.tree2.ItemContainerGenerator.Status != System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                    {
                        this.tree2.InvalidateArrange();
                        this.tree2.InvalidateMeasure();
                        this.tree2.InvalidateVisual();
                        this.tree2.UpdateLayout();
                    }
                    // Every tree item is deselected, and only items whose Tag is the new table's
                    // setting by == are selected, so the highlight follows table changes.
                    this.FindTreeViewItem(this.tree2.ItemContainerGenerator, items, new Action<TreeViewItem, JTableNode>((TreeViewItem view, JTableNode item) =>
                    {
                        if ((view == null) || (item == null))
                            return;

                        view.IsSelected = false;
                        if (item.Tag as JTableSettingItem == arg2.jTable.Setting)
                        {
                            view.IsSelected = true;
                        }
                    }));
                }
            }));
        }

        /// <summary>
        /// 属性变更事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Keeps the selected setting item scrolled into view in the menu list.
                case "SelectedSettingItem":
                    if (viewModel.SelectedSettingItem != null)
                        this.menu.ScrollIntoView(viewModel.SelectedSettingItem);
                    break;
                default:
                    break;
            }
        }
        #endregion

        //render the tree view
        private void RenderJTableTree()
        {
            //渲染Tree菜单;
            ObservableCollection<JTableNode> items2 = new ObservableCollection<JTableNode>();
            
            // Runs one pass per reporter, and every node goes into the one collection bound to
            // tree2.
            foreach (var item in reporterSettings)
            {
                var jtableList = item.JTableList;

                // A reporter with fewer than 4 tables gets one red top-level node per table,
                // without grouping.
                if (jtableList.Count < 4)
                {
                    for (int i = 0; i < jtableList.Count; i++)
                    {
                        var jtableView = jtableList[i];
                        JTableNode node = new JTableNode();
                        node.FontSize = 14;
                        node.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Red);
                        node.NodeName = jtableView.Setting.Name2;
                        node.Tag = jtableView.Setting;
                        items2.Add(node);
                    }
                    continue;
                }

                // The start value -1 makes the first table open a group whenever its zxxcfxxlb
                // differs from -1.
                short xxcfxxlb = -1;
                JTableNode exNode = null;
                for (int i = 0; i < jtableList.Count; i++)
                {
                    var jtableView = jtableList[i];

                    // Consecutive tables with the same zxxcfxxlb share one group node, and the
                    // finished group is added when the value changes; values 0,0,2,2,2 give two
                    // groups with 2 and 3 children.
                    if (xxcfxxlb != jtableView.Setting.zxxcfxxlb)
                    {
                        if (exNode != null)
                            items2.Add(exNode);

                        exNode = new JTableNode();

                        string xxlbmc = null;

                        // Value 0 takes the category name from the setting's XXLBMC; other values
                        // are looked up in JTableZXXCFHelper.xxlbdmmc.
                        if (jtableView.Setting.zxxcfxxlb == 0)
                        {
                            xxlbmc = ((IxvoLia.JTableLibUnity.Model.JTableSetting)jtableView.Setting).XXLBMC;
                        }
                        else
                        {
                            xxlbmc=IxvoLia.JTableLibUnity.JTableZXXCFHelper.xxlbdmmc[jtableView.Setting.zxxcfxxlb];
                        }
                        exNode.NodeName = string.Format("{0} - {1}", ((IxvoLia.JTableLibUnity.Model.JTableSetting)jtableView.Setting).DWMC, xxlbmc);
                        exNode.FontSize = 14;

                        // The first group is red and later groups are blue.
                        exNode.Foreground = i == 0 ? new SolidColorBrush(System.Windows.Media.Colors.Red) : new SolidColorBrush(System.Windows.Media.Colors.Blue);
                        exNode.ChildNodes = new System.Collections.ObjectModel.ObservableCollection<JTableNode>();
                        // The table that opens a group is added as a plain child, even when it is
                        // a splitter.
                        exNode.ChildNodes.Add(new JTableNode() { NodeName = jtableView.Setting.Name2, Tag = jtableView.Setting });
                        xxcfxxlb = jtableView.Setting.zxxcfxxlb;
                    }
                    else
                    {
                        // Later plain tables in the same group are added as flat children.
                        if (jtableView is JTable)
                            exNode.ChildNodes.Add(new JTableNode() { NodeName = jtableView.Setting.Name2, Tag = jtableView.Setting });
                        else
                        {
                            // A later splitter becomes a nested node with one child per setting
                            // other than its own, and each child's TagParent points at the
                            // splitter's setting for Grid_PreviewMouseDown.
                            JTableSpliter spliter = jtableView as JTableSpliter;
                            JTableNode exNode2 = new JTableNode() { NodeName = spliter.Setting.Name2, Tag = spliter.Setting, ChildNodes = new System.Collections.ObjectModel.ObservableCollection<JTableNode>() };
                            for (int j = 0; j < spliter.Settings.Count; j++)
                            {
                                if (spliter.Settings[j] == spliter.Setting)
                                    continue;
                                exNode2.ChildNodes.Add(new JTableNode() { NodeName = spliter.Settings[j].Name2, Tag = spliter.Settings[j], TagParent = spliter.Setting });
                            }
                            exNode.ChildNodes.Add(exNode2);
                        }
                    }

                    // The last group is added here because no later value change will add it.
                    if (i == jtableList.Count - 1)
                        if (exNode != null)
                            items2.Add(exNode);
                }


                // If the first node is a group with an empty name, all nodes collected so far are
                // replaced by that group's children.
                if (items2.Count > 0 && items2[0].ChildNodes != null && items2[0].ChildNodes.Count > 0)
                {
                    var jTableNode = items2[0];
                    if (String.IsNullOrEmpty(jTableNode.NodeName))
                    {
                        items2.Clear();
                        for (int i = 0; i < jTableNode.ChildNodes.Count; i++)
                        {
                            items2.Add(jTableNode.ChildNodes[i]);
                        }
                    }
                }
            }
            // Assigning a new collection replaces the whole tree.
            tree2.ItemsSource = items2;
        }
    }
}
