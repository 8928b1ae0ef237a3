/*
 * Hosts the 2015 blank-form selection view as an MDI child and carries out the toolbar commands
 * that its view model raises as strings. Export asks for a folder and starts an
 * ExportExcelEmptyTask there, showing progress through the view model. Print runs the same task
 * into the system temp folder and prints each file as it arrives. Preview opens a previewer in the
 * MDI container, Setting opens the print settings dialog, and cancel stops the running task. The
 * command subscription is added on Loaded and removed on Unloaded, where any running task is also
 * cancelled.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using GalaSoft.MvvmLight;
using IxvoLia.Model;
using WPF.MDI;
using IxvoLia.Module;
using IxvoLia.ExcelSpliter;
using IxvoLia.DataTransService;
using IxvoLia.Common;
using GemBox.Spreadsheet;
using IxvoLia.CustomControl;
using IxvoLia.Configuration;
using log4net;

namespace IxvoLia.View.bbdy
{
    /// <summary>
    /// BddyEmpty_2015.xaml 的交互逻辑
    /// </summary>
    public partial class BddyEmpty_2015 : UserControl
    {
        #region 字段

        /// <summary>
        /// Failed exports are written to the error log through this logger.
        /// </summary>
        readonly ILog log = LogManager.GetLogger(typeof(Bbdy_2015));
        /// <summary>
        /// Created in Init and set as the DataContext; every command reads selections from it and
        /// pushes progress text, the loading flag and the current worker back through it.
        /// </summary>
        private BddyEmptyViewModel_2015 viewModel;
        /// <summary>
        /// MDI host given by the caller; the Preview command adds its previewer window to this
        /// container's children.
        /// </summary>
        private MdiContainer Container;

        #endregion 字段

        #region 构造方法

        /// <summary>
        /// 注入父窗口
        /// </summary>
        /// <param name="container"></param>
        public BddyEmpty_2015(MdiContainer container)
        {
            Container = container;
            InitializeComponent();
            Init();
            // Set after InitializeComponent because txtKbdy exists only once the XAML is loaded; a
            // current year of 2015 shows as 2015年.
            txtKbdy.Text = UserContext.Instance.CurrentYear.ToString() + "年";
        }
        #endregion

        #region 初始化数据

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            viewModel = new BddyEmptyViewModel_2015();
            this.DataContext = viewModel;
            // Command wiring waits for Loaded and is undone on Unloaded, so a closed child no
            // longer reacts to view model commands.
            this.Loaded += OnMdiChildLoaded;
            this.Unloaded += OnMdiChildUnLoaded;
        }

        #endregion

        #region 窗体加载事件

        /// <summary>
        /// 绑定表数据
        /// </summary>
        private void OnMdiChildLoaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding leaves exactly one subscription even if Loaded fires more
            // than once, for example when the child is re-hosted, so a command does not run twice.
            viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            viewModel.StringArgCommandHandler += OnStringArgCommandHandler;
            // The tables are reloaded and the first tab is selected on every load, not only the
            // first.
            viewModel.LoadBiao();
            viewModel.SelectTabIndex = 0;
        }
        #endregion

        #region 方法
        /// <summary>
        /// 实现单一打印
        /// </summary>
        public void Print()
        {
        }
        #endregion

        #region 命令事件处理

        /// <summary>
        /// 设置导出路径，导出所有被选中的项目为Excel文件
        /// </summary>
        /// <param name="args"></param>
        private void OnStringArgCommandHandler(string args)
        {
            // Any exception that escapes a case reaches the outer catch, which discards it with no
            // message; only the export case reports its own failures to the user.
            try
            {
                switch (args)
                {
                    #region 导出

                    // Export needs at least one selected item before it asks for a folder, and
                    // cancelling the folder dialog ends the command with nothing changed.
                    case "Export":
                        var dialog = new System.Windows.Forms.FolderBrowserDialog();
                        if (viewModel.GetSelectedItems().Count == 0)
                        {
                            MessageBox.Show("请选择导出文件", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                            return;
                        }
                        if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        {
                            return;
                        }

                        string saveFolder = dialog.SelectedPath;
                        try
                        {
                            var task = new ExportExcelEmptyTask();
                            // The task is kept on the view model so the cancel command and the
                            // Unloaded handler can reach it.
                            viewModel.Worker = task;
                            task.SaveFolder = saveFolder;
                            task.Begin(viewModel.GetSelectedItems());
                            // Progress arguments that are not an ExcelSpliterToken are ignored;
                            // for a token, the tip shows the item's Chinese name.
                            task.OnProgressChanged += (s, e) =>
                            {
                                var obj = e as ExcelSpliterToken;
                                if (obj == null)
                                {
                                    return;
                                }
                                viewModel.TipContent = string.Format("正在处理 {0}", obj.Item.ChineseName);
                            };
                            // Completion hides the loading overlay, clears the stored worker and
                            // tells the user the export is done.
                            task.OnRunWorkerCompleted += (s, e) =>
                            {
                                viewModel.LoadingVisible = false;
                                viewModel.Worker = null;
                                MessageBox.Show("导出完成", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                            };
                            viewModel.LoadingVisible = true;
                        }
                        catch (Exception ex)
                        {
                            // If starting the task throws, the overlay and worker are reset and
                            // the static ExportExcelBase.IsExport flag is set back to false before
                            // the error is logged and shown.
                            viewModel.LoadingVisible = false;
                            viewModel.Worker = null;
                            ExportExcel.ExportExcelBase.IsExport = false;
                            log.Error("集中打印导出错误", ex);
                            MessageBox.Show("导出失败", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                        break;

                    #endregion 导出

                    #region 预览

                    case "Preview":
                        var previewer = new BBDYEmptyPreviewer_2015();
                        previewer.Show(viewModel.GetSelectedItems());
                        Container.Children.Add(previewer);
                        break;

                    #endregion 预览

                    #region 直接打印

                    // Print uses the export task with the system temp folder as its target and
                    // prints each generated file from the progress handler; without a global
                    // default printer name nothing is exported and the user is asked to pick a
                    // printer.
                    case "Print":
                        //调用导出
                        if (!string.IsNullOrEmpty(PrinterConfig.GlobalDefaultPrintName))
                        {
                            var task = new ExportExcelEmptyTask();
                            viewModel.Worker = task;
                            task.SaveFolder = System.IO.Path.GetTempPath();
                            task.Begin(viewModel.GetSelectedItems());
                            task.OnProgressChanged += (s, e) =>
                            {
                                var obj = e as ExcelSpliterToken;
                                if (obj == null)
                                {
                                    // A progress argument that is not a token shows a message but
                                    // does not stop the run.
                                    MessageBox.Show("打印项为空", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                    return;
                                }
                                // Only files that exist on disk are printed; any other item is
                                // skipped without notice.
                                if (System.IO.File.Exists(obj.Item.FilePath))
                                {
                                    PrinterConfig config = null;
                                    // Orientation comes from the item name: a name starting with j
                                    // or J, such as J01, uses the vertical config, and any other
                                    // name uses the horizontal one.
                                    if (obj.Item.Name.StartsWith("j", StringComparison.OrdinalIgnoreCase))
                                    {
                                        config = PrintConfigManager.VerticalPrintConfig;
                                    }
                                    else
                                    {
                                        config = PrintConfigManager.HorizontalPrintConfig;
                                    }

                                    // The file is loaded with GemBox and handed to PrinterHelper
                                    // together with the chosen config.
                                    ExcelFile excel = ExcelFile.Load(obj.Item.FilePath);
                                    PrinterHelper.Print(config, excel);
                                    excel = null;
                                }
                            };
                            task.OnRunWorkerCompleted += (s, e) =>
                            {
                                viewModel.LoadingVisible = false;
                                viewModel.Worker = null;
                                MessageBox.Show("打印完成", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                            };
                            viewModel.LoadingVisible = true;
                        }
                        else
                        {
                            MessageBox.Show("请选择一个默认打印机", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                        break;

                    #endregion 直接打印

                    #region 打印设置

                    // Opens the print settings dialog modally, owned by the main window.
                    case "Setting":
                        var wnd = new PrintConfigSeiingDialog();
                        wnd.Owner = Application.Current.MainWindow;
                        wnd.ShowDialog();
                        break;

                    #endregion 打印设置

                    #region 取消

                    // The lower-case cancel command asks the running task to cancel; with no task
                    // stored, it does nothing.
                    case "cancel":
                        if (viewModel.Worker != null)
                        {
                            viewModel.Worker.CancelAsync();
                        }
                        break;

#endregion 取消

#region 地区代码

                    // Dqdm and unknown commands are accepted and ignored.
                    case "Dqdm":
                        break;

                    default:
                        break;

#endregion 地区代码
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 用户选择地区事件
        /// </summary>
        /// <param name="pObj"></param>
        private void OnDqdmDialogOKHandler(object pObj, ModelRegionInfo pModelRegionInfo)
        {
        }


        #endregion

        #region 关闭事件

        /// <summary>
        /// 关闭事件
        /// </summary>
        private void OnMdiChildUnLoaded(object sender, RoutedEventArgs e)
        {
            if (viewModel == null)
            {
                return;
            }
            // On closing, the overlay is hidden, any running task is cancelled and the command
            // handler is detached before the view model unloads, so no export or print keeps
            // reporting to a closed view.
            viewModel.LoadingVisible = false;
            if (viewModel.Worker != null)
            {
                viewModel.Worker.CancelAsync();
            }
            viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            viewModel.Unload();
        }

        #endregion
    }
}
