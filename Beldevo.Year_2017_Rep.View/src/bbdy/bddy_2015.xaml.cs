/*
 * An MDI child window for report printing, which builds one BbdyViewModel_2015 as its data context
 * and reacts to command strings the view model raises through StringArgCommandHandler. Each
 * command opens a picker dialog (region, lsgx or xxdm), starts an export or print task, opens a
 * preview, shows the print settings dialog, or cancels the running task. Export and print both
 * create an ExportExcelTask, store it in viewModel.Worker, hook its progress and completion events
 * and then start it; completion clears Worker and hides the loading indicator. On unload, a
 * running task is asked to cancel and the command handler is detached. Tab changes switch which
 * control groups are shown.
 */
using IxvoLia.CustomControl;
using IxvoLia.ExcelSpliter;
using IxvoLia.JTableLibCollection;
using IxvoLia.Model;
using IxvoLia.Unity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using log4net;
using IxvoLia.Configuration;
using System.IO.Compression;
using GemBox.Spreadsheet;
using Beldevo.Year_2017_Rep.View.bbdy.ExportExcel;

namespace Beldevo.Year_2017_Rep.View.bbdy
{
    /// <summary>
    /// bbdy.xaml 的交互逻辑
    /// </summary>
    public partial class Bbdy_2015 : WPF.MDI.MdiChild
    {
        /// <summary>
        /// Shared by the command dispatcher's catch block and both export catch blocks.
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(Bbdy_2015));
        /// <summary>
        /// InitializeComponent must run before the txtJzdy line below, because that named control
        /// only exists once the XAML has been loaded.
        /// </summary>
        public Bbdy_2015()
        {
            InitializeComponent();
            // Init creates viewModel; until then it is null, which is why OnMdiChildUnLoaded
            // checks for null.
            Init();

            // Shows the current year from UserContext followed by the 年 suffix.
            this.txtJzdy.Text = UserContext.Instance.CurrentYear.ToString() + "年";
        }

        /// <summary>
        /// One view model for the window's whole lifetime; every handler and dialog callback reads
        /// and writes through it.
        /// </summary>
        private BbdyViewModel_2015 viewModel;
        private void Init()
        {
            viewModel = new BbdyViewModel_2015();
            this.DataContext = viewModel;

            // WPF can raise Loaded again when an element re-enters the visual tree, so the Loaded
            // handler has to tolerate running more than once.
            this.Loaded += OnMdiChildLoaded;
            this.Unloaded += OnMdiChildUnLoaded;
        }

        //控件变更
        private void ControlVisible(Boolean isJBsource)
        {
            // Two opposite layouts. When true, the lsgx and xxdm pickers (labels, text boxes and
            // buttons) are shown and the ZhuBiao, FuBiao, Danwei and groupGuoLuJiCi group boxes
            // are hidden. When false, the reverse applies. Hidden keeps the layout space reserved,
            // unlike Collapsed.
            if (isJBsource)
            {
                labellsgxdm.Visibility = Visibility.Visible;
                labellsgxmc.Visibility = Visibility.Visible;
                labelxxdm.Visibility = Visibility.Visible;
                labelxxmc.Visibility = Visibility.Visible;
                TextBoxlsgxdm.Visibility = Visibility.Visible;
                TextBoxlsgxmc.Visibility = Visibility.Visible;
                TextBoxxxdm.Visibility = Visibility.Visible;
                TextBoxxxmc.Visibility = Visibility.Visible;
                Buttonlsgxdm.Visibility = Visibility.Visible;
                Buttonxxdm.Visibility = Visibility.Visible;
                GroupBoxZhuBiao.Visibility = Visibility.Hidden;
                GroupBoxFuBiao.Visibility = Visibility.Hidden;
                GroupBoxDanwei.Visibility = Visibility.Hidden;
                groupGuoLuJiCi.Visibility = Visibility.Hidden;
            }
            else
            {
                // Reverse of the branch above. Each control named there is switched back.
                labellsgxdm.Visibility = Visibility.Hidden;
                labellsgxmc.Visibility = Visibility.Hidden;
                labelxxdm.Visibility = Visibility.Hidden;
                labelxxmc.Visibility = Visibility.Hidden;
                TextBoxlsgxdm.Visibility = Visibility.Hidden;
                TextBoxlsgxmc.Visibility = Visibility.Hidden;
                TextBoxxxdm.Visibility = Visibility.Hidden;
                TextBoxxxmc.Visibility = Visibility.Hidden;
                Buttonxxdm.Visibility = Visibility.Hidden;
                Buttonlsgxdm.Visibility = Visibility.Hidden;
                GroupBoxZhuBiao.Visibility = Visibility.Visible;
                GroupBoxFuBiao.Visibility = Visibility.Visible;
                GroupBoxDanwei.Visibility = Visibility.Visible;
                groupGuoLuJiCi.Visibility = Visibility.Visible;
            }
        }

        //子窗口加载
        private void OnMdiChildLoaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps exactly one subscription across repeated Loaded events.
            // Without it, each command would run twice, opening two dialogs or starting two tasks.
            viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            viewModel.StringArgCommandHandler += OnStringArgCommandHandler;

            // The account's region code, used later to seed the region dialog's list.
            viewModel.DefaulfDqdm = UserContext.Instance.Account.DQDM;

            this.Title = "报表打印";
            // Runs on every Loaded event, after which the first sub-tab and the main tab linked to
            // the quick navigation control are selected.
            viewModel.LoadBiao();

            viewModel.SelectTabIndex = 0;

            //判断联动快速导航的控件
            viewModel.SelectedMainTabIndex = ksdh.ViewModelKuaiSuDaoHang.intTabNum;

            // The same call the "selectZBCore" command makes.
            viewModel.SelectZBCoreTable();

            // A new empty-report view is built with this window's MDI Container and replaces the
            // previous child of kongBiaoContainer each time the window loads.
            BddyEmpty_2015 bdd = new BddyEmpty_2015(Container);
            this.kongBiaoContainer.Child = bdd;
        }

        /// <summary>
        /// Unknown command strings fall to default and do nothing. Exceptions thrown while a case
        /// runs are logged and swallowed. Callbacks that run later, such as dialog OK handlers and
        /// task events, are outside this try block.
        /// </summary>
        private void OnStringArgCommandHandler(string args)
        {
            try
            {
                switch (args)
                {
                    // Opens a modal 1000x600 region picker. Both the double-click and the OK paths
                    // write Dqdm and Dqmc.
                    case "Dqdm":
                        {   
                            View.dqdm.dqdm_2015 win = new View.dqdm.dqdm_2015()
                            {
                                IsModal = true,
                                Width = 1000,
                                Height = 600,
                                BottomCtrlVisible = true
                            };

                            // A double-click in the region list picks one region, sets its code
                            // and name and closes the dialog; OK goes through
                            // OnDqdmDialogOKHandler, which sets the same fields.
                            Action<object, ModelRegionInfo> onRegionDoubleClick = delegate(object obj, ModelRegionInfo model)
                            {
                                // A null model still closes the dialog but leaves the current
                                // region unchanged.
                                if (model != null)
                                {
                                    viewModel.Dqdm = model.DQDM;
                                    viewModel.Dqmc = model.DQMC;
                                }
                                (obj as WPF.MDI.MdiChild).Close();
                            };

                            // The double-click lambda is new for each dialog. The OK handler is a
                            // method, so it is detached before being attached to keep a single
                            // registration.
                            win.OnMouseDoubleClickHandler += onRegionDoubleClick;
                            win.OnOKHandler -= OnDqdmDialogOKHandler;
                            win.OnOKHandler += OnDqdmDialogOKHandler;
                            // Seeds the list with the account's default region, not with the
                            // region currently chosen in Dqdm.
                            win.LoadData(viewModel.DefaulfDqdm, false);

                            // Adding the dialog to the MDI Container is what displays it.
                            this.Container.Children.Add(win);
                        }
                        break;
                    // Opens a modal 600x400 picker for lsgx codes.
                    case "lsgx":
                        {
                            View.lsgxdm.lsgxdm_2015 win = new View.lsgxdm.lsgxdm_2015()
                            {
                                IsModal = true,
                                Width = 600,
                                Height = 400,
                                BottomCtrlVisible = true
                            };

                            win.OnOKHandler += delegate(object obj, List<ModelLsgxdmInfo> arg2)
                            {
                                // The dialog's selected list goes straight into TextBoxlsgxdm. The
                                // view model is not updated here.
                                TextBoxlsgxdm.SetInfos(arg2);
                            };
                            win.LoadLsgxdmData();

                            this.Container.Children.Add(win);
                        }
                        break;
                    case "xxdm":
                        {
                            // Dqdm may hold several codes separated by ASCII or full-width commas.
                            // For example, "A,B，C" splits into three codes, and empty entries such
                            // as those from ",," are dropped. An empty Dqdm leaves strDqdms null.
                            String[] strDqdms = null;
                            if (!string.IsNullOrEmpty(viewModel.Dqdm))
                            {
                                strDqdms = viewModel.Dqdm.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                            }

                            // The lsgx selection is passed as shorts, alongside the region codes,
                            // to the school picker's LoadData.
                            short[] shortLsgxs = viewModel.GetLSGXShortList();

                            View.xxdm.xxdmMulti_2015 win = new View.xxdm.xxdmMulti_2015();
                            win.LoadData(strDqdms, false, shortLsgxs);
                            win.IsModal = true;
                            win.OnOKHandler += delegate(object obj, ObservableCollection<ModelSchoolInfo> items)
                            {
                                // A null or empty selection keeps Dqdm and XXDMS as they were, but
                                // the dialog is still closed.
                                if (items != null && items.Count > 0)
                                {
                                    // Rebuilds Dqdm from the chosen schools' regions,
                                    // deduplicated, which overwrites any region picked earlier.
                                    // For example, schools in regions A, A and B give "A,B".
                                    viewModel.Dqdm = string.Join(",", items.Select(itor => itor.DQDM).Distinct().ToArray());
                                    viewModel.XXDMS = string.Join(",", items.Select(itor => itor.XXDM).Distinct().ToArray());
                                }
                                (obj as WPF.MDI.MdiChild).Close();
                            };
                            this.Container.Children.Add(win);

                        }
                        break;
                    // Identical to "Export" except that ExportHasZY is set to true and IsExport is
                    // set before IsJBSource.
                    case ("Export_ZY"):
                        {
                            viewModel.ExportHasZY = true;

                            System.Windows.Forms.FolderBrowserDialog folderDialog = new System.Windows.Forms.FolderBrowserDialog();
                            // Used only for the empty check. Begin reads the selection again with
                            // a second GetSelectedItems(false) call.
                            var items = viewModel.GetSelectedItems(false);

                            if (items.Count == 0)
                            {
                                // No folder dialog is shown when nothing is selected.
                                MessageBox.Show("请选择导出文件", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                return;
                            }


                            //导出文件
                            if (folderDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                            {
                                // Cancelling the folder dialog starts nothing, but ExportHasZY
                                // keeps the value already set above.
                                return;
                            }

                            string savePath = folderDialog.SelectedPath;
                            try
                            {
                                // A static flag on ExportExcelBase. Export sets it to true and
                                // print sets it to false, so whichever task starts last determines
                                // the value. It is reset here only if setup or Begin throws.
                                ExportExcelBase.IsExport = true;
                                // IsJBSource is true when any item in JBSource is selected and
                                // false otherwise.
                                var SelectItem = viewModel.JBSource.FirstOrDefault(a => a.IsSelected);
                                if (SelectItem != null)
                                {
                                    viewModel.IsJBSource = true;
                                }
                                else
                                {
                                    viewModel.IsJBSource = false;
                                }

                                ExportExcelTask task = new ExportExcelTask();
                                // Kept on the view model so the "cancel" command and
                                // OnMdiChildUnLoaded can call CancelAsync.
                                viewModel.Worker = task;
                                task.SaveFolder = savePath;
                                // Only ExcelSpliterToken arguments update the tip text, which
                                // shows the Chinese name of the item being processed. Other
                                // arguments are ignored.
                                task.OnProgressChanged += (s, e) =>
                                {
                                    ExcelSpliterToken token = e as ExcelSpliterToken;
                                    if (token == null)
                                    {
                                        return;
                                    }
                                    viewModel.TipContent = string.Format("正在处理 {0}", token.Item.ChineseName);
                                };
                                // The completion handler hides the loading indicator and clears
                                // Worker, then reports the first matching outcome: cancelled, then
                                // success, then the task's error message. A cancelled task
                                // therefore never shows its error.
                                task.OnRunWorkerCompleted += (s, e) =>
                                {
                                    viewModel.LoadingVisible = false;
                                    viewModel.Worker = null;
                                    if (task.Canceled)
                                    {
                                        MessageBox.Show("导出取消", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                        return;
                                    }
                                    if (task.InnerException == null)
                                    {
                                        MessageBox.Show("导出完成", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                        return;
                                    }
                                    MessageBox.Show(task.InnerException.Message, "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                };
                                // LoadingVisible is set after Begin returns. If Begin throws, the
                                // catch block leaves it false.
                                task.Begin(viewModel, viewModel.GetSelectedItems(false));
                                viewModel.LoadingVisible = true;
                            }
                            catch (Exception ex)
                            {
                                // Covers only setup and Begin. Failures inside the running task
                                // arrive through task.InnerException in the completion handler
                                // instead.
                                viewModel.LoadingVisible = false;
                                viewModel.Worker = null;
                                ExportExcelBase.IsExport = false;
                                log.Error("集中打印导出错误", ex);
                                MessageBox.Show("导出失败", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                            }
                        }
                        break;
                    // The same flow as Export_ZY with ExportHasZY set to false.
                    case ("Export"):
                        {
                            viewModel.ExportHasZY = false;

                            System.Windows.Forms.FolderBrowserDialog folderDialog = new System.Windows.Forms.FolderBrowserDialog();
                            var items = viewModel.GetSelectedItems(false);

                            if (items.Count == 0)
                            {
                                MessageBox.Show("请选择导出文件", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                return;
                            }


                            //导出文件
                            if (folderDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                            {
                                return;
                            }

                            string savePath = folderDialog.SelectedPath;
                            try
                            {
                                var SelectItem = viewModel.JBSource.FirstOrDefault(a => a.IsSelected);
                                if (SelectItem != null)
                                {
                                    viewModel.IsJBSource = true;
                                }
                                else
                                {
                                    viewModel.IsJBSource = false;
                                }

                                ExportExcelBase.IsExport = true;
                                ExportExcelTask task = new ExportExcelTask();
                                viewModel.Worker = task;
                                task.SaveFolder = savePath;
                                task.OnProgressChanged += (s, e) =>
                                {
                                    ExcelSpliterToken token = e as ExcelSpliterToken;
                                    if (token == null)
                                    {
                                        return;
                                    }
                                    viewModel.TipContent = string.Format("正在处理 {0}", token.Item.ChineseName);
                                };
                                task.OnRunWorkerCompleted += (s, e) =>
                                {
                                    viewModel.LoadingVisible = false;
                                    viewModel.Worker = null;
                                    if (task.Canceled)
                                    {
                                        MessageBox.Show("导出取消", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                        return;
                                    }
                                    if (task.InnerException == null)
                                    {
                                        MessageBox.Show("导出完成", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                        return;
                                    }
                                    MessageBox.Show(task.InnerException.Message, "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                };
                                task.Begin(viewModel, viewModel.GetSelectedItems(false));
                                viewModel.LoadingVisible = true;
                            }
                            catch (Exception ex)
                            {
                                viewModel.LoadingVisible = false;
                                viewModel.Worker = null;
                                ExportExcelBase.IsExport = false;
                                log.Error("集中打印导出错误", ex);
                                MessageBox.Show("导出失败", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                            }
                        }
                        break;
                    case ("Preview"):
                        {
                            // IsPrint is set to false so the view model can tell preview from
                            // printing. Preview has no empty-selection check and passes true to
                            // GetSelectedItems, whereas export passes false.
                            viewModel.IsPrint = false;
                            BBDYPreviewer_2015 previewer = new BBDYPreviewer_2015();
                            var SelectItem = viewModel.JBSource.FirstOrDefault(a => a.IsSelected);
                            if (SelectItem != null)
                            {
                                viewModel.IsJBSource = true;
                            }
                            else
                            {
                                viewModel.IsJBSource = false;
                            }

                            // The previewer receives the view model and the selection, and is then
                            // displayed by adding it to the MDI Container.
                            previewer.Show(viewModel, viewModel.GetSelectedItems(true));

                            this.Container.Children.Add(previewer);
                        }
                        break;
                    case ("Print"):
                        {
                            // A default printer name is required before anything else is touched.
                            // Without one, nothing is set and no task is created.
                            if (string.IsNullOrEmpty(PrinterConfig.GlobalDefaultPrintName))
                            {
                                MessageBox.Show("请选择一个默认打印机", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                return;
                            }

                            ExportExcelBase.IsExport = false;
                            viewModel.IsPrint = true;
                            ExportExcelTask task = new ExportExcelTask();
                            viewModel.Worker = task;
                            // Printing writes each generated workbook to the system temp folder,
                            // then prints it from the progress handler as each item is reported.
                            task.SaveFolder = Path.GetTempPath();
                            task.OnProgressChanged += (s, e) =>
                            {
                                ExcelSpliterToken token = e as ExcelSpliterToken;
                                if (token == null)
                                {
                                    // Unlike export, a progress event without a token shows a
                                    // message box each time one arrives.
                                    MessageBox.Show("打印项为空", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                    return;
                                }
                                // If the reported file does not exist, the item is skipped without
                                // any message.
                                if (File.Exists(token.Item.FilePath))
                                {
                                    PrinterConfig printerConfig = null;
                                    //竖版 - 表和报表
                                    if (token.Item.Name.StartsWith("j", StringComparison.OrdinalIgnoreCase))
                                    {
                                        printerConfig = PrintConfigManager.VerticalPrintConfig;
                                    }
                                    else //横版 - 核对表
                                    {
                                        printerConfig = PrintConfigManager.HorizontalPrintConfig;
                                    }

                                    // The file is loaded with GemBox.Spreadsheet and sent to
                                    // PrinterHelper with the chosen config.
                                    ExcelFile f = GemBox.Spreadsheet.ExcelFile.Load(token.Item.FilePath);

                                    PrinterHelper.Print(printerConfig, f);
                                    f = null;
                                }

                            };
                            task.OnRunWorkerCompleted += (s, e) =>
                            {
                                viewModel.LoadingVisible = false;
                                viewModel.Worker = null;
                                // Checks run in the order cancelled, then error, then success.
                                // Unlike export, the error is tested before success, but
                                // cancellation still takes priority.
                                if (task.Canceled)
                                {
                                    MessageBox.Show("打印取消", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                    return;
                                }
                                if (task.InnerException != null)
                                {
                                    MessageBox.Show(task.InnerException.Message, "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                    return;
                                }
                                MessageBox.Show("打印完成", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                            };
                            // Set after the handlers are hooked but before Begin, so the task
                            // starts with the current JBSource selection.
                            var SelectItem = viewModel.JBSource.FirstOrDefault(a => a.IsSelected);
                            if (SelectItem != null)
                            {
                                viewModel.IsJBSource = true;
                            }
                            else
                            {
                                viewModel.IsJBSource = false;
                            }
                            // There is no empty-selection check for printing. An empty list still
                            // starts the task and later reports completion.
                            task.Begin(viewModel, viewModel.GetSelectedItems(true));
                            viewModel.LoadingVisible = true;
                        }
                        break;
                    case "Setting":
                        {
                            // A modal window owned by the main window, which blocks this handler
                            // until it closes.
                            PrintConfigSeiingDialog d = new PrintConfigSeiingDialog();
                            d.Owner = Application.Current.MainWindow;
                            d.ShowDialog();
                        }
                        break;
                    case ("cancel"):
                        {
                            // Only requests cancellation. The completion handler then reports it
                            // if task.Canceled is set. When no task is running, this does nothing.
                            if (viewModel.Worker != null)
                            {
                                viewModel.Worker.CancelAsync();
                            }
                        }
                        break;
                    // Also called on every Loaded event.
                    case "selectZBCore":
                        viewModel.SelectZBCoreTable();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                log.Error("报表打印错误", ex);
            }
           
        }



        /// <summary>
        /// 地区控件返回Ok事件
        /// </summary>
        /// <param name="pObj">调用控件对象</param>
        /// <param name="pModelRegionInfo">返回地区对象</param>
        private void OnDqdmDialogOKHandler(object pObj, ModelRegionInfo pModelRegionInfo)
        {
            // A null result from the region dialog leaves Dqdm and Dqmc unchanged.
            if (pModelRegionInfo == null)
            {
                return;
            }
            // Performs the same assignments as the double-click path in the "Dqdm" case.
            viewModel.Dqdm = pModelRegionInfo.DQDM;
            viewModel.Dqmc = pModelRegionInfo.DQMC;
        }



        //子窗口卸载
        private void OnMdiChildUnLoaded(object sender, RoutedEventArgs e)
        {
            // Guards against Unloaded arriving before Init has created the view model.
            if (viewModel == null)
            {
                return;
            }
            // The loading indicator is hidden at once, and a task still running is asked to
            // cancel.
            viewModel.LoadingVisible = false;
            if (viewModel.Worker != null)
            {
                viewModel.Worker.CancelAsync();
            }
            // Detaching here lets the next Loaded event attach the handler again through the
            // remove-then-add pair.
            viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            // Called on every Unloaded event. A later Loaded event reloads the tables with
            // LoadBiao.
            viewModel.Unload();
        }

        //标签选择切换
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The two-decimal option is enabled only on sub-tabs 0 and 1.
            if (viewModel.SelectTabIndex == 0 || viewModel.SelectTabIndex == 1)// 保留两位小数
            {
                GroupBoxRetainTwoDecimal.IsEnabled = true;
            }
            else
            {
                GroupBoxRetainTwoDecimal.IsEnabled = false;
            }

            // Sub-tab 3 uses the lsgx/xxdm picker layout, and every other sub-tab uses the
            // group-box layout.
            if (viewModel.SelectTabIndex == 3)
            {
                ControlVisible(true);
            }
            else
            {
                ControlVisible(false);
            }
        }
    }
}
