/*
 * Drives the data dispatch window. It builds a DispatchViewModel, binds it as DataContext and lets
 * the radio buttons choose between whole dispatch, chosen schools and chosen regions, while the
 * region and school pickers fill the view model's RegionCodes and SchoolCodes. When the view
 * model's export task ends, OnExportTaskFinished fires and the handler here moves to the UI
 * thread, where the task state and the validation result become messages. For network dispatch, a
 * background thread checks the server link and creates the region's folder, with ShowLoading
 * raised while it runs; otherwise the packed output or its error text is reported. Closing is
 * refused while ShowLoading is true.
 */
using IxvoLia.Common;
using IxvoLia.Configuration;
using IxvoLia.Model;
using IxvoLia.DataTransService;
using IxvoLia.FtpService;
using IxvoLia.View.dqdm;
using IxvoLia.View.jbjy.JTableVaildater;
using IxvoLia.View.sjsb;
using IxvoLia.View.Dispatch;
using IxvoLia.View.SchoolCode;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;
using LogHelper = Beldevo.Year_2017_Rep.Common.LogHelper;
namespace IxvoLia.View.Dispatch
{
    /// <summary>
    /// sjxf_2015.xaml 的交互逻辑
    /// </summary>
    public partial class sjxf_2015 : MdiChild
    {
        /// <summary>
        /// Created in InitControl; every handler below reads it, so nothing may touch it before
        /// InitControl runs.
        /// </summary>
        DispatchViewModel viewmodel;
        public sjxf_2015()
        {
            // Resets a static flag that every DataTransferViewModeBase instance also reads and
            // writes through its HasfxbLastyear property, so each new dispatch window starts with
            // it off.
            Beldevo.Model.Commen.CommenTableName.HasfxbLastyear = false;
            InitializeComponent();
            HideMaxMinBox();
            // InitControl creates viewmodel, so it must run before the subscription below, which
            // would otherwise hit a null viewmodel.
            InitControl();
            viewmodel.OnExportTaskFinished += new Action<Task<string>>(vm_OnExportTaskFinished);
            Closing += Dmdr_2015_Closing;
        }

        /// <summary>
        /// Keeps the window open while a task shows its loading state; the user has to cancel
        /// through the view model first.
        /// </summary>
        void Dmdr_2015_Closing(object sender, RoutedEventArgs e)
        {
            ClosingEventArgs args = e as ClosingEventArgs;
            if (viewmodel.ShowLoading)
            {
                MessageBox.Show("请先取消任务");
                args.Cancel = true;
            }
        }

        /// <summary>
        /// Runs when the export task ends: a cancelled or faulted task only gets a message, and a
        /// completed one is judged by ValidateOk first, then either dispatched over the network or
        /// reported from its Result.
        /// </summary>
        void vm_OnExportTaskFinished(Task<string> obj)
        {
            // Work is queued onto the window's dispatcher because the task may complete on a
            // worker thread, and message boxes and bound properties are touched here.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (obj.IsCanceled)
                {
                    MessageBox.Show(Application.Current.MainWindow, "取消数据传输任务成功！", "提示");
                    return;
                }
                if (obj.IsFaulted)
                {
                    MessageBox.Show(Application.Current.MainWindow, "执行数据传输失败，结束任务！", "提示");
                    // Each inner exception of the aggregate is logged on its own; the user sees
                    // only the generic failure message.
                    foreach (Exception exp in obj.Exception.InnerExceptions)
                    {
                        LogHelper.GetLogHelper().WriteException(exp);
                    }

                }
                else
                {
                    if (!viewmodel.ValidateOk)
                    {
                        // NODataMsg is what the base view model leaves in ValidateMsg when the
                        // data-presence check fails, so this comparison separates missing data
                        // from a failed validation run; for a chosen-school transfer the text adds
                        // that schools with an empty-data note cannot be dispatched.
                        if (DataTransferViewModeBase.NODataMsg == viewmodel.ValidateMsg)
                        {
                            string msg;
                            if (viewmodel.TransferType == IxvoLia.Model.Enums.TransferTypeEnum.指定学校)
                            {
                                msg = "请填报完数据并且保存后进行数据传输！填写了空数据说明的学校，不允许下发！";
                            }
                            else
                            {
                                msg = "请填报完数据并且保存后进行数据传输！";
                            }
                            MessageBox.Show(Application.Current.MainWindow, msg);
                        }
                        else
                        {
                            MessageBox.Show(Application.Current.MainWindow, viewmodel.ValidateMsg);
                        }
                        return;
                    }
                    // Network dispatch and the pack result are only reached when ValidateOk is
                    // true; a failed validation returns above after its message.
                    if (viewmodel.IsNetworkIssued)
                    {
                        // The server steps run on a background thread so the dispatcher is not
                        // held while the network is checked; as a background thread it does not
                        // keep the process alive on exit.
                        Thread t1 = new Thread(new ThreadStart(() =>
                        {
                            viewmodel.ShowLoading = true;
                            try
                            {
                            viewmodel.LoadingContent = "数据下发至服务器...";
                            // Checks the connection first, then turns the account's region code
                            // into a path with splitPath and creates or verifies that directory;
                            // each point of failure gets its own message.
                            FtpServiceViewModel fvm = new FtpServiceViewModel();
                            if (fvm.CheckNetWorkConnect())
                            {
                                string DQDM = fvm.splitPath(UserContext.Instance.Account.DQDM);
                                if (fvm.CreateAndCheckDirectory(DQDM))
                                {
                                    MessageBox.Show("下发成功！");
                                }
                                else
                                {
                                    MessageBox.Show("创建文件夹失败！");
                                }

                            }
                            else
                            {
                                MessageBox.Show("连接服务器失败！");
                            }
                            }
                            finally
                            {
                                // Cleared in finally so an exception from the FTP calls still
                                // re-enables the buttons and lets the window close.
                                viewmodel.ShowLoading = false;
                            }
                        }
                        ))
                        { IsBackground = true };
                        t1.Start();
                    }
                    else
                    {
                        {
                            // An empty Result is treated as a finished pack, so the user may open
                            // the storage folder; any other text is shown as it is.
                            if (string.IsNullOrEmpty(obj.Result))
                            {
                                if (MessageBox.Show(Application.Current.MainWindow, "打包结束，是否打开文件所在文件夹？", "提示", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                                {
                                    // Opens CunChuLuJing with the shell; this window sets that
                                    // path from the folder browser.
                                    System.Diagnostics.Process.Start(viewmodel.CunChuLuJing);
                                }
                            }
                            else
                                MessageBox.Show(Application.Current.MainWindow, obj.Result);
                        }
                    }
                }
            }), null);
        }



        private void InitControl()
        {
            Title = "数据下发";
            // The view model must exist before the radio buttons are checked, because the Checked
            // handlers write to it.
            viewmodel = new DispatchViewModel();
            DataContext = viewmodel;
            this.radZhuJi.IsChecked = true;
            this.radDataAll.IsChecked = true;
            // School fields start hidden, and the region defaults to the signed-in account's own
            // region with no school.
            this.lblYearValue.Text = UserContext.Instance.CurrentYear.ToString();
            lblSchoolCode.Visibility = Visibility.Collapsed;
            tbxxdm.Visibility = Visibility.Collapsed;
            lblSchoolName.Visibility = Visibility.Collapsed;
            lblSchoolNameValue.Visibility = Visibility.Collapsed;
            lblGetLevel.IsEnabled = true;
            radZhuJi.IsEnabled = true;
            radSchool.IsEnabled = true;
            radRegion.IsEnabled = true;
            viewmodel.ImportDQDM = UserContext.Instance.Account.DQDM;
            viewmodel.ImportDQMC = UserContext.Instance.Account.DQMC;
            viewmodel.ImportXXDM = "";
            viewmodel.ImportXXMC = "";

        }

        private void radRegion_Checked(object sender, RoutedEventArgs e)
        {
            SetviewmodelData();
        }

        private void radSchool_Checked(object sender, RoutedEventArgs e)
        {
            SetviewmodelData();
        }
        private void radZhuJi_Checked(object sender, RoutedEventArgs e)
        {
            SetviewmodelData();
        }
        /// <summary>
        /// Shared by the three mode radio buttons: it first resets every optional field to hidden
        /// and enabled and clears the school, then opens only what the checked mode needs. If none
        /// is checked, the fields stay hidden and TransferType keeps its previous value.
        /// </summary>
        private void SetviewmodelData()
        {
            lblSchoolCode.Visibility = Visibility.Collapsed;
            tbxxdm.Visibility = Visibility.Collapsed;
            lblSchoolName.Visibility = Visibility.Collapsed;
            lblSchoolNameValue.Visibility = Visibility.Collapsed;
            btnReginCode.Visibility = Visibility.Collapsed;
            btnSchoolCodee.Visibility = Visibility.Collapsed;
            viewmodel.ImportXXDM = "";
            viewmodel.ImportXXMC = "";
            tbxxdm.IsEnabled = true;
            lblSchoolNameValue.IsEnabled = true;
            lblReginNameValue.IsEnabled = true;
            tbdqdm.IsEnabled = true;
            // Whole mode locks the inputs and resets the region to the account's own, so a region
            // picked earlier is replaced; TransferType becomes Shangbao.
            if (radZhuJi.IsChecked == true)
            {
                tbxxdm.IsEnabled = false;
                lblSchoolNameValue.IsEnabled = false;
                lblReginNameValue.IsEnabled = false;
                tbdqdm.IsEnabled = false;
                viewmodel.ImportDQDM = UserContext.Instance.Account.DQDM;
                viewmodel.ImportDQMC = UserContext.Instance.Account.DQMC;
                viewmodel.TransferType = IxvoLia.Model.Enums.TransferTypeEnum.Shangbao;
                txtTip.Text = "数据下发时，下发所有地区的报表数据。";
            }
            else if (radSchool.IsChecked == true)
            {
                lblSchoolCode.Visibility = Visibility.Visible;
                tbxxdm.Visibility = Visibility.Visible;
                lblSchoolName.Visibility = Visibility.Visible;
                lblSchoolNameValue.Visibility = Visibility.Visible;
                btnSchoolCodee.Visibility = Visibility.Visible;
                btnReginCode.Visibility = Visibility.Visible;
                viewmodel.TransferType = IxvoLia.Model.Enums.TransferTypeEnum.指定学校;
                viewmodel.ImportXXDM = "";
                txtTip.Text = "数据下发时，只下发指定学校的报表数据。";
            }
            else if (radRegion.IsChecked == true)
            {
                // Chosen-region mode shows only the region picker; the school fields stay hidden
                // and cleared.
                btnReginCode.Visibility = Visibility.Visible;
                viewmodel.TransferType = IxvoLia.Model.Enums.TransferTypeEnum.指定地区;
                txtTip.Text = "数据下发时，只下发指定地区的报表数据。";
            }

        }

        private void radDataAll_Checked(object sender, RoutedEventArgs e)
        {
            // Only the checked state sets the range; unchecking leaves TransferRange as it was.
            if (radDataAll.IsChecked == true)
            {
                viewmodel.TransferRange = IxvoLia.Model.Enums.TransferRangeEnum.全部代码信息及数据;
            }
        }

        private void btnQuXiao_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void btnBrowserShuJuWenJian_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            var defaultPathHelper = new DefaultPathHelper(TransferTypeExEnum.数据导出);
            // Starts the browser at the last saved export path when one exists; a picked folder
            // becomes both the view model's storage path and the new default.
            if (defaultPathHelper.GetDefaultPath().Length > 0)
                folderBrowser.SelectedPath = defaultPathHelper.GetDefaultPath();
            if (folderBrowser.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtShuJuWenJianValue.Text = folderBrowser.SelectedPath;
                viewmodel.CunChuLuJing = txtShuJuWenJianValue.Text;
                defaultPathHelper.SetDefaultPath(folderBrowser.SelectedPath);
            }
        }

        private void btnSchoolCodee_Click(object sender, RoutedEventArgs e)
        {
            // Stays null when no region has been picked; otherwise RegionCodes is split on both
            // the ASCII and the full-width comma with empty entries dropped, so "1101，,1102"
            // yields two codes.
            string[] dqdm = null;
            if (!string.IsNullOrEmpty(viewmodel.RegionCodes))
            {
                dqdm = viewmodel.RegionCodes.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
            }
            var xxdm = new xxdmMulti_2015();
            xxdm.LoadData(dqdm, false, null, null, null);
            xxdm.IsModal = true;
            // On confirm, the distinct region and school codes of the picked rows are joined with
            // commas, e.g. rows with regions 1101, 1101, 1102 give "1101,1102"; an empty pick
            // keeps the earlier codes, and the picker closes either way.
            xxdm.OnOKHandler += (object obj, ObservableCollection<ModelSchoolInfo> items) =>
            {
                if (items != null && items.Count > 0)
                {
                    viewmodel.RegionCodes = string.Join(",", items.Select((itor) => itor.DQDM).Distinct().ToArray());
                    viewmodel.SchoolCodes = string.Join(",", items.Select((itor) => itor.XXDM).Distinct().ToArray());
                }
                (obj as MdiChild).Close();
            };
            // Shows the picker as a modal child inside this window's MDI container.
            Container.Children.Add(xxdm);
        }



        private void btnReginCode_Click(object sender, RoutedEventArgs e)
        {
            var w = new MutiSelectDqdm_2015();
            w.IsModal = true;
            w.Width = 1000;
            w.Height = 600;
            string dqdm = UserContext.Instance.Account.DQDM;
            w.LoadData(dqdm, false);
            // A new region pick clears SchoolCodes so that no schools from an earlier pick remain;
            // an empty pick changes nothing.
            w.OnOKHandler += (object obj, ObservableCollection<ModelRegionInfo> items) =>
            {
                if (items != null && items.Count > 0)
                {
                    viewmodel.RegionCodes = string.Join(",", items.Select((itor) => itor.DQDM).Distinct().ToArray());
                    viewmodel.SchoolCodes = string.Empty;
                }
                (obj as MdiChild).Close();
            };
            Container.Children.Add(w);
        }




    }
}
