/*
 * Code-behind for the empty-form report screen hosted in an MDI container. It creates the view
 * model, and each time the control loads it subscribes to the view model's command words, loads
 * the three data-driven table lists and selects the first tab. OnStringArgCommandHandler
 * dispatches the words: Export and Print both run an ExportExcelEmptyTask over the selected items,
 * Export into a folder the user picks and Print into the temp folder, printing each produced file
 * as progress arrives. Preview opens a previewer in the container, Setting opens the print
 * settings dialog, and cancel stops the running task; unloading cancels it too and detaches.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using WPF.MDI;
using Beldevo.ExcelSpliter;
using System.Collections;
using Beldevo.Model._2015;
using Beldevo.Module2015.bbdy.ExportExcel;
using GemBox.Spreadsheet;
using System.Windows.Forms;
using IxvoLia.Unity;
using System.ComponentModel;
using Beldevo.Configuration;
using MessageBox = System.Windows.MessageBox;

namespace Beldevo.Module2015.bbdy
{
    /// <summary>
    /// 教财统计报表
    /// BddyEmpty_2015.xaml 的交互逻辑
    /// </summary>
    public partial class BddyEmpty_2015 : System.Windows.Controls.UserControl
    {
        
        /// <summary>
        /// Created in Init and used as the DataContext, so bindings and this code share one
        /// instance.
        /// </summary>
        private BddyEmptyViewModel_2015 viewModel;


        /// <summary>
        /// container
        /// </summary>
        private MdiContainer Container;

        /// <summary>
        /// Records export failures.
        /// </summary>
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(Bbdy_2015));
        
        /// <summary>
        /// The container is kept so Preview can add its window to it.
        /// </summary>
        public BddyEmpty_2015(MdiContainer container)
        {
            this.Container = container;
            this.InitializeComponent();
            this.Init();
            // Shows the current working year from UserContext followed by 年.
            this.txtKbdy.Text = UserContext.Instance.CurrentYear.ToString() + "年";
        }

        private void Init()
        {
            this.viewModel = new BddyEmptyViewModel_2015();
            this.DataContext = this.viewModel;
            this.Loaded += new RoutedEventHandler(this.OnMdiChildLoaded);
            this.Unloaded += new RoutedEventHandler(this.OnMdiChildUnLoaded);
        }

        private void OnMdiChildLoaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps a single subscription when Loaded fires again, so each
            // command word runs its handler once.
            this.viewModel.StringArgCommandHandler -= new System.Action<string>(OnStringArgCommandHandler);
            this.viewModel.StringArgCommandHandler += new System.Action<String>(this.OnStringArgCommandHandler);
            // Tables are reloaded on every load, which replaces the lists and clears any selection
            // made earlier.
            this.viewModel.LoadBiao();
            this.viewModel.SelectTabIndex = 0;
        }

        public void Print()
        {
        }

        /// <summary>
        /// 抛出的事件
        /// </summary>
        /// <param name="args"></param>
        private void OnStringArgCommandHandler(String args)
        {
            try
            {

                switch (args)
                {
                    //地区代码
                    case "Dqdm":
                        break;
                    //导出
                    case "Export":
                        {
                            FolderBrowserDialog fbd = new FolderBrowserDialog();
                            IList list = viewModel.GetSelectedItems();

                            // The empty check comes before the folder dialog, so no folder is
                            // asked for when nothing is checked.
                            if (list.Count == 0)
                            {
                                //提示
                                MessageBox.Show("请选择导出文件", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                return;
                            }

                            if (fbd.ShowDialog() == DialogResult.OK)
                            {
                                String dir = fbd.SelectedPath;
                                try
                                {                       
                                    // The task is stored on the view model so the cancel command
                                    // and unload can reach it.
                                    var exportWorker = new ExportExcelEmptyTask();
                                    viewModel.Worker = exportWorker;
                                    exportWorker.SaveFolder = dir;
                                    exportWorker.Begin(viewModel.GetSelectedItems());
                                    exportWorker.OnProgressChanged += (s, e) =>
                                    {
                                        // Progress arguments that are not an ExcelSpliterToken are
                                        // ignored; the others put the item's Chinese name into the
                                        // status text.
                                        ExcelSpliterToken item = e as ExcelSpliterToken;
                                        if (item == null)
                                            return;
                                        viewModel.TipContent = String.Format("正在处理 {0}", item.Item.ChineseName);
                                    };
                                    exportWorker.OnRunWorkerCompleted += (s, e) =>
                                    {
                                        // Hides the busy indicator and clears the stored task, so
                                        // a later cancel finds nothing to stop.
                                        viewModel.LoadingVisible = false;
                                        viewModel.Worker = null;
                                        MessageBox.Show("导出完成", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                    };
                                    viewModel.LoadingVisible = true;
                                }
                                catch (Exception ep)
                                {
                                    // Resets the same state the completion handler would, and also
                                    // clears the static ExportExcelBase.IsExport flag.
                                    viewModel.LoadingVisible = false;
                                    viewModel.Worker = null;
                                    ExportExcelBase.IsExport = false;
                                    this.log.Error("集中打印导出错误",ep);
                                    MessageBox.Show("导出失败", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                }
                                
                            }
                        }
                        break;
                    //预览
                    case "Preview":
                        {
                            // The previewer gets the same selected items an export would, and is
                            // shown inside the MDI container.
                            BBDYEmptyPreviewer_2015 win = new BBDYEmptyPreviewer_2015();
                            win.Show(this.viewModel.GetSelectedItems());
                            this.Container.Children.Add(win);
                            break;
                        }
                    //打印
                    case "Print":
                        {
                            // Printing needs a configured printer name; without one only a prompt
                            // is shown.
                            if (!String.IsNullOrEmpty(PrinterConfig.PrinterName))
                            {
                                //导出到temp
                                var exportWorker = new ExportExcelEmptyTask();
                                viewModel.Worker = exportWorker;
                                // Files go to the temp folder, and each one is printed from its
                                // progress event once its file exists on disk.
                                exportWorker.SaveFolder = System.IO.Path.GetTempPath();
                                exportWorker.Begin(viewModel.GetSelectedItems());
                                exportWorker.OnProgressChanged += (s, e) =>
                                {
                                    ExcelSpliterToken item = e as ExcelSpliterToken;
                                    if (item == null)
                                    {
                                        MessageBox.Show("打印项为空", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                        return;
                                    }
                                    
                                    if (System.IO.File.Exists(item.Item.FilePath))
                                    {
                                        PrinterConfig pc = null;
                                        // Orientation follows the item's name: names starting with
                                        // j in any case use the vertical config and all others the
                                        // horizontal one, so "J2" prints vertical and "coverj"
                                        // horizontal.
                                        if (item.Item.Name.StartsWith("j", StringComparison.OrdinalIgnoreCase))
                                        {
                                            pc = PrintConfigManager.VerticalPrintConfig;
                                        }
                                        else
                                        {
                                            pc = PrintConfigManager.HorizontalPrintConfig;
                                        }
                                        
                                        // The workbook is loaded from disk and passed with the
                                        // chosen config to PrinterHelper.
                                        ExcelFile workbook = ExcelFile.Load(item.Item.FilePath);
                                        PrinterHelper.Print(pc,workbook);
                                        workbook = null;
                                    }
                                };
                                exportWorker.OnRunWorkerCompleted += (s, e) =>
                                {
                                    viewModel.LoadingVisible = false;
                                    viewModel.Worker = null;
                                    MessageBox.Show("打印完成", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                };
                                viewModel.LoadingVisible = true;
                            }
                            else
                            {
                                MessageBox.Show("请选择一个默认打印机", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            }
                    
                        }
                        break;

                    //打印设置
                    case "Setting":
                        {
                            // Shown modally over the main window, so the screen waits until the
                            // settings dialog closes.
                            System.Windows.Window win = new PrintConfigSeiingDialog() { Owner = System.Windows.Application.Current.MainWindow };
                            win.ShowDialog();
                        }
                        break;
                    case "cancel":
                        //取消导出
                        if (this.viewModel.Worker != null)
                        {
                            // Requests cancellation of the stored task; with no task stored, the
                            // word does nothing.
                            this.viewModel.Worker.CancelAsync();
                        }
                        break;
                }
            }
            catch (Exception ep)
            {
            }
        }


        private void OnDqdmDialogOKHandler(object pObj, ModelRegionInfo pModelRegionInfo)
        {

        }

        /// <summary>
        /// unload
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMdiChildUnLoaded(object sender, RoutedEventArgs e)
        {
            // Returns early when no view model was created.
            if (this.viewModel == null)
            {
                return;
            }
            this.viewModel.LoadingVisible = false;
            // Stops any task still running so it does not keep working after the screen closes.
            if (this.viewModel.Worker != null)
            {
                this.viewModel.Worker.CancelAsync();
            }
            // Pairs with the subscription in OnMdiChildLoaded, so a later load starts with exactly
            // one handler.
            this.viewModel.StringArgCommandHandler -= new System.Action<string>(OnStringArgCommandHandler);
            this.viewModel.Unload();

        }
    }
}
