/*
 * Hosts a report-export screen as an MDI child and turns the view model's string commands into
 * actions. On load it subscribes to the view model's command event and loads the table list.
 * Export asks for a folder and runs an ExportExcelEmptyTask over the selected items. Print runs
 * the same task into the temp folder and prints each workbook as its progress is reported. Preview
 * opens a previewer inside the MDI container. The running task is kept in viewModel.Worker so that
 * "cancel" and unloading can stop it, and the completion handlers clear it again.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Beldevo.Year_2017_Rep.Common;
using Microsoft.Win32;
using WPF.MDI;
using IxvoLia.Model;
using IxvoLia.ExcelSpliter;
using Beldevo.Year_2017_Rep.View.bbdy.ExportExcel;
using IxvoLia.Configuration;
using log4net;

namespace Beldevo.Year_2017_Rep.View.bbdy
{
    /// <summary>
    /// Bbdy.xaml 的交互逻辑
    /// </summary>
    public partial class BddyEmpty_2015 : UserControl
    {
        ILog log = LogManager.GetLogger(typeof(Bbdy_2015));
        /// <summary>
        /// 视图控制器
        /// </summary>
        private BddyEmptyViewModel_2015 viewModel;

        private MdiContainer Container;

        #region 构造

        /// <summary>
        /// 构造函数
        /// </summary>
        public BddyEmpty_2015(MdiContainer container)
        {
            // Kept for the Preview command, which adds the previewer window to this container's
            // Children.
            Container = container;

            // Must run before txtKbdy is touched, because it creates the named elements from the
            // XAML.
            InitializeComponent(); //读取界面资源
            Init();
            // Shows the current year followed by the year character, e.g. a CurrentYear of 2017
            // displays "2017年".
            txtKbdy.Text = UserContext.Instance.CurrentYear.ToString()+"年";
        }

        #region 初始化

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            // One view model per control instance; it is the binding source for the whole view.
            viewModel = new BddyEmptyViewModel_2015();
            this.DataContext = viewModel;

            // Loaded can fire again if the control is re-attached, which is why OnMdiChildLoaded
            // detaches before it attaches.
            this.Loaded += new RoutedEventHandler(OnMdiChildLoaded);

            this.Unloaded += new RoutedEventHandler(OnMdiChildUnLoaded);
        }

        #endregion

        #region 加载完成

        /// <summary>
        /// 加载完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMdiChildLoaded(object sender, RoutedEventArgs e)
        {
            // Removing first keeps the handler attached once, so a repeated Loaded does not run
            // every command twice.
            viewModel.StringArgCommandHandler -= new Action<string>(OnStringArgCommandHandler);
            viewModel.StringArgCommandHandler += new Action<string>(OnStringArgCommandHandler);
            viewModel.LoadBiao();
            // Resets the view to the first tab after the table list is loaded.
            viewModel.SelectTabIndex = 0;
        }

        #endregion

        public void Print()
        {
        }

        #endregion

        #region 命令分发处理

        /// <summary>
        /// 命令分发处理
        /// </summary>
        /// <param name="args"></param>
        private void OnStringArgCommandHandler(string args)
        {
            try
            {
                // Command names are matched exactly and case-sensitively, so "cancel" is lowercase
                // while the others are capitalised; unknown names do nothing.
                switch (args)
                {
                    case "Export":
                        {
                            System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
                            var whereToSave = viewModel.GetSelectedItems();
                            // The selection is checked before the folder dialog, so the user is
                            // never asked for a folder when nothing is selected.
                            if (whereToSave.Count == 0)
                            {
                                MessageBox.Show("请选择导出文件", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                return;
                            }
                            // If the dialog is cancelled, no task is created and Worker is left
                            // unchanged.
                            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                string saveFolder = dlg.SelectedPath;
                                try
                                {
                                    ExportExcelEmptyTask task = new ExportExcelEmptyTask();
                                    // Storing the task lets the "cancel" command and unloading
                                    // call CancelAsync on it.
                                    viewModel.Worker = task;
                                    task.SaveFolder = saveFolder;
                                    task.Begin(viewModel.GetSelectedItems());
                                    task.OnProgressChanged += (s, e) =>
                                    {
                                        // Progress arguments that are not ExcelSpliterToken are
                                        // ignored; otherwise the status text names the item being
                                        // processed.
                                        ExcelSpliterToken item = e as ExcelSpliterToken;
                                        if (item == null)
                                        {
                                            return;
                                        }
                                        viewModel.TipContent = string.Format("正在处理 {0}", item.Item.ChineseName);
                                    };
                                    // On completion the loading overlay is hidden and Worker is
                                    // cleared so a new run can start; the message box is raised
                                    // through the Dispatcher and owned by the main window.
                                    task.OnRunWorkerCompleted += (s, e) =>
                                    {
                                        viewModel.LoadingVisible = false;

                                        viewModel.Worker = null;

                                        if (task.Canceled)
                                        {
                                            this.Dispatcher.Invoke((Action)(() =>
                                            {
                                                MessageBox.Show(Application.Current.MainWindow, "导出取消", "提示", MessageBoxButton.OK,
                                                    MessageBoxImage.Information);
                                            }));
                                        }
                                        else
                                        {

                                            viewModel.LoadingVisible = false;

                                            viewModel.Worker = null;

                                            this.Dispatcher.Invoke((Action)(() =>
                                            {
                                                MessageBox.Show(Application.Current.MainWindow, "导出完成", "提示", MessageBoxButton.OK,
                                                     MessageBoxImage.Information);
                                            }));
                                        }
                                    };
                                    // The loading overlay is turned on only after the task has
                                    // started and its handlers are attached.
                                    viewModel.LoadingVisible = true;
                                }
                                catch (Exception ex)
                                {
                                    // If setting up the export throws, the UI state and the shared
                                    // IsExport flag are reset before the error is logged and
                                    // reported.
                                    viewModel.LoadingVisible = false;

                                    viewModel.Worker = null;

                                    ExportExcel.ExportExcelBase.IsExport = false;
                                    log.Error("集中打印导出错误", ex);
                                    MessageBox.Show("导出失败", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                }
                            }
                        }
                        break;
                    case "Preview":
                        {
                            // The previewer receives the current selection and is then opened as
                            // another MDI child.
                            var previewer = new BBDYEmptyPreviewer_2015();
                            previewer.Show(viewModel.GetSelectedItems());
                            Container.Children.Add(previewer);
                        }
                        break;
                    case "Print":
                        // Printing needs a default printer name; with a null or empty name, no
                        // task is created.
                        if (string.IsNullOrEmpty(PrinterConfig.GlobalDefaultPrintName))
                        {
                            MessageBox.Show("请选择一个默认打印机", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                            return;
                        }
                        var whereToPrint = viewModel.GetSelectedItems();

                        ExportExcelEmptyTask printtask = new ExportExcelEmptyTask();
                        viewModel.Worker = printtask;
                        // Workbooks are generated into the system temp folder and printed from
                        // there as they are reported.
                        printtask.SaveFolder = Path.GetTempPath();
                        printtask.Begin(viewModel.GetSelectedItems());
                        printtask.OnProgressChanged += (s, e) =>
                        {
                            ExcelSpliterToken item = e as ExcelSpliterToken;
                            // A token that is not an ExcelSpliterToken only shows a message.
                            if (item == null)
                            {
                                MessageBox.Show("打印项为空", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                return;
                            }
                            // Items whose generated file does not exist are skipped silently.
                            if (File.Exists(item.Item.FilePath))
                            {
                                PrinterConfig con = null;

                                //立式为参数横式
                                if (item.Item.Name.StartsWith("j", StringComparison.OrdinalIgnoreCase))
                                {
                                    // A name starting with "j" or "J" picks the vertical
                                    // configuration, so "J01" is printed vertically and "F01"
                                    // horizontally.
                                    con = PrintConfigManager.VerticalPrintConfig;
                                }
                                else
                                {
                                    con = PrintConfigManager.HorizontalPrintConfig;
                                }

                                // Each workbook is loaded from its generated path and sent to the
                                // printer with the chosen configuration.
                                GemBox.Spreadsheet.ExcelFile book = GemBox.Spreadsheet.ExcelFile.Load(item.Item.FilePath);
                                PrinterHelper.Print(con, book);
                                book = null;
                            }
                        };

                        // Completion hides the overlay, clears Worker and shows the finished
                        // message.
                        printtask.OnRunWorkerCompleted += (s, e) =>
                        {
                            viewModel.LoadingVisible = false;

                            viewModel.Worker = null;
                            MessageBox.Show("打印完成", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                        };
                        viewModel.LoadingVisible = true;

                        break;
                    case "Setting":
                        // The settings dialog is modal and owned by the main window.
                        PrintConfigSeiingDialog dialog = new PrintConfigSeiingDialog();
                        dialog.Owner = Application.Current.MainWindow;
                        dialog.ShowDialog();
                        break;
                    case "cancel":
                        // Worker is null when no export or print is running, so cancel then has no
                        // effect.
                        if (viewModel.Worker != null)
                        {
                            viewModel.Worker.CancelAsync();
                        }
                        break;
                    case "Dqdm":  //点击当前地区
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// 选择当前地区对话窗口单击确定命令响应
        /// </summary>
        private void OnDqdmDialogOKHandler(object pObj, ModelRegionInfo pModelRegionInfo)
        {
        }

        #endregion
        #region 窗口卸载
        /// <summary>
        /// Stops any running task and detaches the command handler, so that a later Loaded attaches
        /// it once again; viewModel.Unload is called last.
        /// </summary>
        private void OnMdiChildUnLoaded(object sender, RoutedEventArgs e)
        {
            if (viewModel == null)
            {
                return;
            }
            viewModel.LoadingVisible = false;
            if (viewModel.Worker != null)
            {
                viewModel.Worker.CancelAsync();
            }
            viewModel.StringArgCommandHandler -= new Action<string>(OnStringArgCommandHandler);
            viewModel.Unload();
        }
        #endregion
    }
}
