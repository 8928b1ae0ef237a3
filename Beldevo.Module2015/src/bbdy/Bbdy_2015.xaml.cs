/*
 * Hosts the report printing window. It creates a BbdyViewModel_2015 as DataContext and handles the
 * string commands the view model raises through StringArgCommandHandler. On load it sets the
 * default region from the signed-in account, loads the reports and selects the first tabs; on
 * unload it cancels any running worker and detaches the handler. Export and print both run an
 * ExportExcelTask over the selected items and keep it in viewModel.Worker, so "cancel" and
 * unloading can stop it. Export writes Excel files to a folder the user picks, while print writes
 * them to the temp folder and prints each file as its progress report arrives.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using IxvoLia.BusinessRelatedControl;
using Beldevo.Configuration;
using IxvoLia.CustomControl;
using Beldevo.ExcelSpliter;
using Beldevo.Module2015.bbdy.ExportExcel;
using Beldevo.Module2015.Region;
using Beldevo.Module2015.ksdh;
using IxvoLia.JTableLibUnity.Model;
using GemBox.Spreadsheet;
using WPF.MDI;
using Beldevo.Model;
using Beldevo.Model._2015;
using log4net;


namespace Beldevo.Module2015.bbdy
{
    /// <summary>
    /// Interaction logic for Bbdy_2015.xaml
    /// </summary>
    public partial class Bbdy_2015 : MdiChild
    {
        private readonly ILog log = LogManager.GetLogger(typeof(Bbdy_2015));
        /// <summary>
        /// Created once in Init and reused across every Loaded and Unloaded cycle of this window.
        /// </summary>
        private BbdyViewModel_2015 viewModel;

        public Bbdy_2015()
        {
            InitializeComponent();
            Init();
            // Shows the current year followed by "年"; for example, 2015 is shown as "2015年".
            this.txtJzdy.Text = UserContext.Instance.CurrentYear.ToString() + "年";
        }

        /// <summary>
        /// 加载报表
        /// </summary>
        private void Init()
        {
            viewModel = new BbdyViewModel_2015();
            this.DataContext = viewModel;

            this.Loaded += OnMdiChildLoaded;
            this.Unloaded += OnMdiChildUnLoaded;
        }

        private void OnMdiChildLoaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps exactly one subscription when Loaded fires again after
            // Unloaded, for example when the window is shown again in its container.
            viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            viewModel.StringArgCommandHandler += OnStringArgCommandHandler;

            //默认单位代码
            viewModel.DefaulfDqdm = UserContext.Instance.Account.DQDM;
            this.Title = "报表打印";

            //加载报表
            viewModel.LoadBiao();
            viewModel.SelectTabIndex = 0;       // 首先选中主表的page

            //快速导航
            viewModel.SelectedMainTabIndex = ViewModelKuaiSuDaoHang.intTabNum;
            
            viewModel.SelectZBCoreTable();

            // A new empty-report view is built on every Loaded and replaces the previous child of
            // kongBiaoContainer; it gets this window's MDI Container.
            var bddyEmpty = new BddyEmpty_2015(this.Container);
            kongBiaoContainer.Child = bddyEmpty;
        }

        // 处理报表打印与预览
        void OnStringArgCommandHandler(string args)
        {
            try
            {
                // Command strings are matched case-sensitively, and an unlisted string does
                // nothing. Exceptions from any case are logged at the bottom and not shown to the
                // user, except where a case has its own catch.
                switch (args)
                {
                    case "Dqdm":
                        Action<object, ModelRegionInfo> okCallback = (obj, model) =>
                        {
                            if (model != null)
                            {
                                viewModel.Dqdm = model.DQDM;
                                viewModel.Dqmc = model.DQMC;
                            }
                            (obj as MdiChild).Close();
                        };

                        RegionSelectDialog dqdmDialoge_2015 = new RegionSelectDialog();
                        dqdmDialoge_2015.IsModal = true;

                        dqdmDialoge_2015.Width = 1000;
                        dqdmDialoge_2015.Height = 600;
                        dqdmDialoge_2015.BottomCtrlVisible = true;
                        // Double-clicking a region sets Dqdm and Dqmc and closes the dialog. The OK
                        // button goes through OnDqdmDialogOKHandler, which sets the same fields and does
                        // not close the dialog here.
                        dqdmDialoge_2015.OnMouseDoubleClickHandler += okCallback;

                        // The dialog is new, so the removal finds nothing to remove; only the
                        // single subscription that follows takes effect.
                        dqdmDialoge_2015.OnOKHandler -= OnDqdmDialogOKHandler;
                        dqdmDialoge_2015.OnOKHandler += OnDqdmDialogOKHandler;

                        // Opens the selector at DefaulfDqdm, the account region set on load. The
                        // dialog is shown by adding it to this window's MDI container.
                        dqdmDialoge_2015.LoadData(viewModel.DefaulfDqdm, false);
                        this.Container.Children.Add(dqdmDialoge_2015);
                        break;

                    case "Export":
                        System.Windows.Forms.FolderBrowserDialog folderDialog = new System.Windows.Forms.FolderBrowserDialog();
                        IList selectedItems = viewModel.GetSelectedItems();
                        // The selection is checked before the folder browser opens, so an empty
                        // selection never shows the browser.
                        if (selectedItems.Count == 0)
                        {
                            MessageBox.Show("请选择导出文件", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                            break;
                        }
                        if (folderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            string filePath = folderDialog.SelectedPath;

                            try
                            {
                                // IsExport is a static flag shared with the print path, which sets
                                // it to false. Export and print each set it before starting their
                                // own task.
                                ExportExcelBase.IsExport = true;
                                ExportExcelTask exportTask = new ExportExcelTask();
                                viewModel.Worker = exportTask;
                                exportTask.SaveFolder = filePath;
                                exportTask.Begin(viewModel, viewModel.GetSelectedItems());
                                // Progress reports that are not an ExcelSpliterToken are ignored,
                                // and the tip text keeps its last value.
                                exportTask.OnProgressChanged += (s, e) =>
                                {
                                    ExcelSpliterToken item = e as ExcelSpliterToken;
                                    if (item == null)
                                    {
                                        return;
                                    }

                                    viewModel.TipContent = string.Format("正在处理 {0}", item.Item.ChineseName);
                                };
                                // Whether the task was canceled or finished, completion hides the
                                // loading overlay and clears Worker, so a later "cancel" has
                                // nothing to stop.
                                exportTask.OnRunWorkerCompleted += (s, e) =>
                                {
                                    viewModel.LoadingVisible = false;
                                    viewModel.Worker = null;
                                    if (exportTask.Canceled)
                                    {
                                        MessageBox.Show("导出取消", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                        return;
                                    }

                                    MessageBox.Show("导出完成", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                };

                                viewModel.LoadingVisible = true;
                            }
                            catch (Exception ex)
                            {
                                // If starting the export throws, the overlay, Worker and IsExport
                                // are reset so the window can start another export.
                                viewModel.LoadingVisible = false;
                                viewModel.Worker = null;
                                ExportExcelBase.IsExport = false;
                                log.Error("集中打印导出错误", ex);
                                MessageBox.Show("导出失败", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                            }
                        }
                        break;
                    case "Preview":
                        var previewer = new BBDYPreviewer_2015();
                        previewer.Show(viewModel, viewModel.GetSelectedItems());

                        this.Container.Children.Add(previewer);
                        break;

                    case "Print":
                        // With no default printer set, the whole handler returns before any task
                        // is created.
                        if (string.IsNullOrEmpty(PrinterConfig.PrinterName))
                        {
                            MessageBox.Show("请选择一个默认打印机", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                            return;
                        }
                        ExportExcelBase.IsExport = false;
                        ExportExcelTask task = new ExportExcelTask();
                        viewModel.Worker = task;
                        // Workbooks for printing are written to the system temp folder and printed
                        // from there.
                        task.SaveFolder = Path.GetTempPath();
                        task.Begin(viewModel, viewModel.GetSelectedItems());
                        task.OnProgressChanged += (s, e) =>
                        {
                            ExcelSpliterToken item = e as ExcelSpliterToken;
                            // A report without a token shows a message for that report only; the
                            // task keeps running.
                            if (item == null)
                            {
                                MessageBox.Show("打印项为空", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                return;
                            }

                            // Items whose file was not produced are skipped without a message.
                            if (!File.Exists(item.Item.FilePath)) return;

                            PrinterConfig printerConfig = null;
                            // The page layout is picked from the item name: a name starting with
                            // "j" or "J", such as "j5", uses the vertical configuration, and every
                            // other name uses the horizontal one.
                            if (item.Item.Name.StartsWith("j", StringComparison.OrdinalIgnoreCase))
                            {
                                printerConfig = PrintConfigManager.VerticalPrintConfig;
                            }
                            else
                            {
                                printerConfig = PrintConfigManager.HorizontalPrintConfig;
                            }

                            // Each workbook is loaded and printed inside its own progress report,
                            // so printing starts while later items are still being produced.
                            ExcelFile excelFile = ExcelFile.Load(item.Item.FilePath);

                            PrinterHelper.Print(printerConfig, excelFile);
                            excelFile = null;
                        };
                        task.OnRunWorkerCompleted += (s, e) =>
                        {
                            viewModel.LoadingVisible = false;
                            viewModel.Worker = null;
                            if (task.Canceled)
                            {
                                MessageBox.Show("打印取消", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                return;
                            }

                            MessageBox.Show("打印完成", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                        };

                        viewModel.LoadingVisible = true;
                        break;
                    case "Setting":
                        // The settings dialog is modal and owned by the main window, so this
                        // handler waits until it closes.
                        var dialog = new PrintConfigSeiingDialog();
                        dialog.Owner = Application.Current.MainWindow;
                        dialog.ShowDialog();
                        break;
                    case "cancel":
                        // This only asks the running task to stop. Worker is cleared by the export
                        // or print completion handler above, not here.
                        if (viewModel.Worker != null)
                        {
                            viewModel.Worker.CancelAsync();
                        }
                        break;
                    case "selectZBCore":
                        //处理点击主表时出发标准表中的一列数据获取。
                        viewModel.SelectZBCoreTable();
                        break;
                }
            }
            catch (Exception ex)
            {
                log.Error("报表打印错误", ex);
            }
        }

        /// <summary>
        /// 处理地区代码选择窗口的OK按钮
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="model"></param>
        private void OnDqdmDialogOKHandler(object obj, ModelRegionInfo model)
        {
            // A null selection leaves Dqdm and Dqmc unchanged.
            if (model == null) return;
        
            viewModel.Dqdm = model.DQDM;
            viewModel.Dqmc = model.DQMC;
        }

        private void OnMdiChildUnLoaded(object sender, RoutedEventArgs e)
        {
            if (viewModel == null) return;

            // Hides the overlay and asks any running export or print to stop before the handler is
            // detached and the view model is unloaded.
            viewModel.LoadingVisible = false;
            if (viewModel.Worker != null)
            {
                viewModel.Worker.CancelAsync();
            }

            viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            viewModel.Unload();
        }
    }
}
