/*
 * Drives a WPF MDI window that sends packaged report data to lower levels, either as local files
 * or over FTP. Mode radio buttons set the view model's transfer type, and picker dialogs fill its
 * region, school and affiliation code lists. When the view model's export task ends,
 * vm_OnExportTaskFinished runs on the UI thread and reports a cancel or a fault, shows a
 * validation message, or hands off. In network mode it starts a background thread that uploads the
 * temp packages and then deletes them. The Closing handler blocks closing while the view model's
 * ShowLoading flag is set, and the upload thread clears that flag in its finally block.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using Beldevo.Year_2017_Rep.View.dqdm;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.View.xxdm;
using IxvoLia.BusinessRelatedControl;
using Beldevo.Model.Commen;
using CommentConfig = Beldevo.Model.CommentConfig;
using Beldevo.Year_2017_Rep.Common;
using Beldevo.Year_2017_Rep.View.jblr;
using System.Threading.Tasks;
using Beldevo.Year_2017_Rep.View.lsgxdm;
using System.IO;
using IxvoLia.FtpService;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.View.sjsb;
using WPF.MDI;
using System.Windows.Threading;

namespace Beldevo.Year_2017_Rep.View.sjxf
{
    /// <summary>
    /// sjxf_2015.xaml 的交互逻辑
    /// </summary>
    public partial class sjxf_2015 
    {
        /// <summary>
        /// Created in InitControl, so any code that touches it must run after InitControl has been
        /// called in the constructor.
        /// </summary>
        private sjxfViewModel_2015 viewmodel;
        /// <summary>
        /// One FTP helper serves both the background upload thread and the UI-thread uploads inside
        /// Dispatcher.Invoke.
        /// </summary>
        FtpServiceViewModel ftpService = new FtpServiceViewModel();
        public sjxf_2015()
        {
            // Resets a static flag before any control is built, so the window never opens with
            // last year's setting from an earlier instance.
            CommenTableName.HasfxbLastyear = false;
            InitializeComponent();
            InitControl();
            // This must follow InitControl, because the view model does not exist before it;
            // subscribing earlier would throw.
            viewmodel.OnExportTaskFinished += new Action<Task<string>>(vm_OnExportTaskFinished);
			this.Closing += Dmdr_2015_Closing;

            // The report row stays at its XAML height unless network reporting is on; then it
            // opens to 34 pixels and the method selector is shown.
            if (CommentConfig.NetworkReport)
            {
                Report.Height = new GridLength(34);
                ReportMethod.Visibility = Visibility.Visible;
            }
        }

        private void Dmdr_2015_Closing(object sender, RoutedEventArgs e)
        {
            ClosingEventArgs argsClosing = (e as ClosingEventArgs);
			// ShowLoading is true while an export or upload is in progress, so closing is refused
			// until the task is cancelled or the upload thread's finally block clears the flag.
			if(viewmodel.ShowLoading)
			{
				MessageBox.Show("请先取消任务");
				argsClosing.Cancel = true;
			}
        }

        private void vm_OnExportTaskFinished(Task<string> obj)
        {
            // The task can finish on a worker thread, so all message boxes and control reads are
            // marshalled onto the UI dispatcher without blocking the caller.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                ThreadStart backWorker = null;
                // The checks run in order: cancelled, then faulted, then a finished task whose
                // validation or delivery is handled below.
                if (obj.IsCanceled)
                {
                    MessageBox.Show(Application.Current.MainWindow, "取消数据传输任务成功！", "提示");
                }
                else if (obj.IsFaulted)
                {
                    MessageBox.Show(Application.Current.MainWindow, "执行数据传输失败，结束任务！", "提示");
                    // Every inner exception of the aggregate is logged on its own, while the user
                    // sees only one generic failure box.
                    foreach (var ex in obj.Exception.InnerExceptions)
                    {
                        LogHelper.GetLogHelper().WriteException(ex);
                    }
                }
                else
                {
                    if (!viewmodel.ValidateOk)
                    {
                        // The no-data case gets its own message, and in school mode that message
                        // also says that schools which filed an empty-data note are not sent.
                        if (DataTransferViewModeBase.NODataMsg == viewmodel.ValidateMsg)
                        {
                            string strMessge;
                            if (viewmodel.TransferType == IxvoLia.Model.Enums.TransferTypeEnum.指定学校)
                                strMessge = "请填报完数据并且保存后进行数据传输！填写了空数据说明的学校，不允许下发！";
                            else
                                strMessge = "请填报完数据并且保存后进行数据传输！";
                            MessageBox.Show(Application.Current.MainWindow,strMessge);
                           
                            return;
                        }
                        // One particular cancel message is skipped on purpose, so the user sees no
                        // dialog for it; every other validation message is shown and the run ends.
                        if (viewmodel.ValidateMsg != "取消下发学校")
                            MessageBox.Show(Application.Current.MainWindow, viewmodel.ValidateMsg);
                        return;
                    }
                    // Network mode uploads the packages the task wrote to TempFilePathList;
                    // otherwise the task's string result decides the message.
                    if (viewmodel.IsNetworkIssued)
                    {
                        if (backWorker == null)
                        {
                            backWorker = new ThreadStart(() =>
                            {
                                // This line runs on the background thread, so the loading overlay
                                // is already on while the connection check blocks.
                                viewmodel.ShowLoading = true;
                                try
                                {
                                viewmodel.LoadingContent = "数据下发至服务器...";
                                if (ftpService.CheckNetWorkConnect())
                                {
                                    // Invoke is synchronous, so the background thread waits for
                                    // every upload and message box here before its finally clears
                                    // ShowLoading.
                                    Dispatcher.Invoke(new Action(() =>
                                    {
                                        bool bResult = false;
                                        if (radSchool.IsChecked == true)
                                        {
                                            if (viewmodel.XXDMS != null)
                                            {
                                                // School mode uploads by region code: the school
                                                // picker fills DQDMS with the distinct region codes
                                                // of the chosen schools.
                                                string[] dqdmArray = viewmodel.DQDMS.Split(',');
                                                bResult = NetworkIssued(dqdmArray);
                                                if (bResult == true)
                                                {
                                                    MessageBox.Show("数据下发成功！");
                                                    viewmodel.TempFilePathList.Clear();
                                                    viewmodel.ShowLoading = false;
                                                    viewmodel.LoadingContent = string.Empty;
                                                }
                                                else
                                                    MessageBox.Show("下发失败！");
                                                // On success, TempFilePathList is cleared. Either
                                                // way ShowLoading drops at the end, so the window
                                                // may close again.
                                                return;
                                            }
                                        }
                                        else if (radRegion.IsChecked == true)
                                        {
                                            if (viewmodel.DQDMS != null)
                                            {
                                                string[] dqdmArray = viewmodel.DQDMS.Split(',');
                                                bResult = NetworkIssued(dqdmArray);
                                                if (bResult == true)
                                                {
                                                    MessageBox.Show("数据下发成功！");
                                                    viewmodel.TempFilePathList.Clear();
                                                    viewmodel.ShowLoading = false;
                                                    viewmodel.LoadingContent = string.Empty;
                                                }
                                                else
                                                    MessageBox.Show("下发失败！");
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            // All-regions mode derives each file's remote folder
                                            // from its own name. For example, a temp path ending
                                            // in 110000_pkg.zip splits on backslash to
                                            // 110000_pkg.zip and then on underscore to 110000.
                                            for (int i = 0; i < viewmodel.TempFilePathList.Count; i++)
                                            {
                                                string[] paths = viewmodel.TempFilePathList[i].Split('\\');
                                                string[] filePath = paths[paths.Length - 1].Split('_');
                                                string _remotePath = ftpService.splitPath(filePath[0]);
                                                bool createDir = ftpService.CreateAndCheckDirectory(_remotePath, false);
                                                if (createDir)
                                                {
                                                    // Each temp file is deleted right after its upload
                                                    // attempt, whether or not the upload succeeded; the
                                                    // first failure stops the loop.
                                                    bResult = ftpService.FtpUploadBroken(viewmodel.TempFilePathList[i], _remotePath, null, false);
                                                    File.Delete(viewmodel.TempFilePathList[i]);
                                                    if (!bResult)
                                                        break;
                                                }
                                                else
                                                {
                                                    MessageBox.Show("创建文件夹失败！");
                                                    // A folder that cannot be created ends the run at
                                                    // once.
                                                    return;
                                                }
                                            }
                                            // bResult starts false, so an empty TempFilePathList
                                            // runs no upload and ends in the failure message.
                                            if (bResult == true)
                                            {
                                                MessageBox.Show("数据下发成功！");
                                                viewmodel.TempFilePathList.Clear();
                                                viewmodel.ShowLoading = false;
                                                viewmodel.LoadingContent = string.Empty;
                                            }
                                            else
                                            {
                                                MessageBox.Show("下发失败！");
                                            }
                                        }

                                    }));
                                }
                                else
                                {
                                    MessageBox.Show("连接服务器失败！");
                                }
                                }
                                finally
                                {
                                    viewmodel.ShowLoading = false;
                                }
                            });

                        }
                        // A new background thread is used so the UI stays responsive, and it will
                        // not keep the process alive if the app exits.
                        Thread t = new Thread(backWorker);
                        t.IsBackground = true;
                        t.Start();
                    }
                    else
                    {
                        // In local mode an empty result means packaging succeeded; any non-empty
                        // result is shown as a message.
                        if (string.IsNullOrEmpty(obj.Result))
                        {
                            var result = MessageBox.Show(Application.Current.MainWindow, "打包结束，是否打开文件所在文件夹？", "提示", MessageBoxButton.OKCancel);
                            if (result == MessageBoxResult.OK)
                            {
                                // This opens the folder chosen in the browse dialog, which stored
                                // its path in CunChuLuJing.
                                System.Diagnostics.Process.Start(viewmodel.CunChuLuJing);
                            }
                        }
                        else
                        {
                            MessageBox.Show(Application.Current.MainWindow, obj.Result);
                        }
                    }
                }
            }), null);
        }

        /// <summary>
        /// This uploads every temp package whose name prefix equals one of the given region codes
        /// into that region's remote folder. The first failed upload stops the run and returns
        /// false, so a later region cannot reset the result. Codes that match no file leave the
        /// result unchanged.
        /// </summary>
        private bool NetworkIssued(string[] dqdmArray)
        {
            bool bResult = true;
            for (int i = 0; i < dqdmArray.Length; i++)
            {
                // Each region code gets its own remote folder, so for the codes 110000,120000 the
                // loop creates two folders, checks them and fills them in turn.
                string _remotePath = ftpService.splitPath(dqdmArray[i]);
                bool createDir = ftpService.CreateAndCheckDirectory(_remotePath, false);
                if (createDir)
                {
                    for (int j = 0; j < viewmodel.TempFilePathList.Count; j++)
                    {
                        string[] paths = viewmodel.TempFilePathList[j].Split('\\');
                        string[] filePath = paths[paths.Length - 1].Split('_');
                        // The match is an exact, case-sensitive comparison of the file-name prefix
                        // before the first underscore; files for other codes are left on disk.
                        if (filePath[0].Equals(dqdmArray[i]))
                        {
                            bResult = ftpService.FtpUploadBroken(viewmodel.TempFilePathList[j], _remotePath, null, false);
                            File.Delete(viewmodel.TempFilePathList[j]);
                            if (!bResult)
                                return false;
                        }
                    }
                }
                else
                {
                    // The folder failure is reported and ends the run as failed, as it does for
                    // the send to all regions.
                    MessageBox.Show("创建文件夹失败！");
                    return false;
                }
            }
            return bResult;
        }
      
        #region 初始化
        private void InitControl()
        {
            // The view model is created and bound here, so bindings and later handlers all see the
            // same instance.
            this.Title = "数据下发";

            viewmodel = new sjxfViewModel_2015();
            this.DataContext = viewmodel;
            viewmodel.StringArgCommandHandler += new Action<string>(viewmodel_StringArgCommandHandler);

            // The window opens in the all-regions mode with the full data range, and the school
            // fields are hidden until school mode is chosen.
            this.radZhuJi.IsChecked = true;
            this.radDataAll.IsChecked = true;
            this.lblYearValue.Text = UserContext.Instance.CurrentYear.ToString();

            this.lblSchoolCode.Visibility = Visibility.Hidden;
            this.tbxxdm.Visibility = Visibility.Hidden;
            this.lblSchoolName.Visibility = Visibility.Hidden;
            this.lblSchoolNameValue.Visibility = Visibility.Hidden;

            this.lblGetLevel.IsEnabled = true;
            this.radZhuJi.IsEnabled = true;
            this.radSchool.IsEnabled = true;
            this.radRegion.IsEnabled = true;

            // Import region defaults to the signed-in account's own region; the school code and
            // name start empty.
            viewmodel.ImportDQDM = UserContext.Instance.Account.DQDM;
            viewmodel.ImportDQMC = UserContext.Instance.Account.DQMC;
            viewmodel.ImportXXDM = "";
            viewmodel.ImportXXMC = "";
        }
        #endregion
        void viewmodel_StringArgCommandHandler(string obj)
        {
            // Whenever the view model raises its string command, the comparison setting picked in
            // the last-year combo is copied into the shared comparison singleton; the string
            // argument is not used.
            JTableDataCompar2014.Instance.comparSetting = cboLastYearAccount.SelectedComparedSetting;
        }
        #region 响应事件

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
        /// Every call first hides all optional fields and clears the school code and name, then
        /// shows only what the checked mode needs, so switching modes leaves no stale controls or
        /// school choice behind.
        /// </summary>
        private void SetviewmodelData()
        {
            viewmodel.HasfxbLastyear = false;
            lblSchoolCode.Visibility = Visibility.Hidden;
            tbxxdm.Visibility = Visibility.Hidden;
            lblSchoolName.Visibility = Visibility.Hidden;
            lblSchoolNameValue.Visibility = Visibility.Hidden;
            btnReginCode.Visibility = Visibility.Hidden;
            btnSchoolCodee.Visibility = Visibility.Hidden;
            cbxfxbLastyear.Visibility = Visibility.Hidden;
            lbllsgxdm.Visibility = Visibility.Hidden;
            tblsgxdm.Visibility = Visibility.Hidden;
            btnlsgxdm.Visibility = Visibility.Hidden;
            lbllsgxmc.Visibility = Visibility.Hidden;
            tbxlsgxmc.Visibility = Visibility.Hidden;
            viewmodel.ImportXXDM = string.Empty;
            viewmodel.ImportXXMC = string.Empty;
            tbxxdm.IsEnabled = true;
            lblSchoolNameValue.IsEnabled = true;
            lblReginNameValue.IsEnabled = true;
            tbdqdm.IsEnabled = true;
            //主级账号
            if (radZhuJi.IsChecked == true)
            {
                // In the all-regions mode the code fields are read-only and the import region is
                // reset to the account's region.
                cbxfxbLastyear.Visibility = Visibility.Visible;
                tbxxdm.IsEnabled = false;
                lblSchoolNameValue.IsEnabled = false;
                lblReginNameValue.IsEnabled = false;
                tbdqdm.IsEnabled = false;
                viewmodel.ImportDQDM = UserContext.Instance.Account.DQDM;
                viewmodel.ImportDQMC = UserContext.Instance.Account.DQMC;
                viewmodel.TransferType = IxvoLia.Model.Enums.TransferTypeEnum.逐级接收;
                txtTip.Text = "数据下发时，下发所有地区的报表数据。";
                return;
            }
            if (radSchool.IsChecked == true)
            {
                lblSchoolCode.Visibility = Visibility.Visible;
                tbxxdm.Visibility = Visibility.Visible;
                lblSchoolName.Visibility = Visibility.Visible;
                lblSchoolNameValue.Visibility = Visibility.Visible;
                btnSchoolCodee.Visibility = Visibility.Visible;
                btnReginCode.Visibility = Visibility.Visible;
                lbllsgxdm.Visibility = Visibility.Visible;
                tblsgxdm.Visibility = Visibility.Visible;
                btnlsgxdm.Visibility = Visibility.Visible;
                lbllsgxmc.Visibility = Visibility.Visible;
                tbxlsgxmc.Visibility = Visibility.Visible;

                // Only school mode shows the school and affiliation fields, and the school code is
                // cleared again so an old pick is never reused.
                viewmodel.TransferType = IxvoLia.Model.Enums.TransferTypeEnum.指定学校;
                //将学校代码置为空
                viewmodel.ImportXXDM = "";
                txtTip.Text = "数据下发时，只下发指定学校的报表数据。";
                return;
            }
            if (radRegion.IsChecked == true)
            {
                // Region mode keeps the school fields hidden but shows the region picker and the
                // last-year checkbox.
                cbxfxbLastyear.Visibility = Visibility.Visible;

                btnReginCode.Visibility = Visibility.Visible;
                viewmodel.TransferType = IxvoLia.Model.Enums.TransferTypeEnum.指定地区;
                txtTip.Text = "数据下发时，只下发指定地区的报表数据。";
                return;
            }

        }


        private void radDataAll_Checked(object sender, RoutedEventArgs e)
        {
            // Only one transfer range exists on this screen, so checking it always selects all
            // code information and data.
            if (radDataAll.IsChecked == true)
                viewmodel.TransferRange = IxvoLia.Model.Enums.TransferRangeEnum.全部代码信息及数据;
        }

        private void btnQuXiao_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
       
        private void btnBrowserShuJuWenJian_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
            IxvoLia.Common.DefaultPathHelper pathHelper = new IxvoLia.Common.DefaultPathHelper(IxvoLia.Common.TransferTypeExEnum.数据导出);
            // The last chosen export folder is reused as the dialog's start folder when one was
            // saved.
            if (pathHelper.GetDefaultPath().Length > 0)
            {
                dialog.SelectedPath = pathHelper.GetDefaultPath();
            }
            System.Windows.Forms.DialogResult result = dialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                // On OK the path goes into the text box, the view model's storage path and the
                // saved default; on cancel nothing changes.
                this.txtShuJuWenJianValue.Text = dialog.SelectedPath;
                viewmodel.CunChuLuJing = txtShuJuWenJianValue.Text;
                pathHelper.SetDefaultPath(dialog.SelectedPath);
            }
        }
        /// <summary>
        /// 学校代码按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSchoolCodee_Click(object sender, RoutedEventArgs e)
        {
            // Region codes already picked narrow the school list. The split accepts both ASCII and
            // full-width commas and drops empty entries, and with no codes a null array is passed.
            string[] checkedDqdms = null;
            if (!string.IsNullOrEmpty(viewmodel.DQDMS))
                checkedDqdms = viewmodel.DQDMS.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
            short[] lsgsdms = viewmodel.GetLSGXShortList();

            xxdmMulti_2015 schoolMulti = new xxdmMulti_2015();
            schoolMulti.LoadData(checkedDqdms, false, lsgsdms, null, null);
            schoolMulti.IsModal = true;
            // An empty or null selection keeps the previous lists. Otherwise the region, school
            // and affiliation code and name lists are each rebuilt as distinct comma-joined
            // values, and the dialog closes either way.
            schoolMulti.OnOKHandler += (obj, items) =>
            {
                if (items != null && items.Count > 0)
                {
                    viewmodel.DQDMS = string.Join(",", items.Select(itor => itor.DQDM).Distinct().ToArray());
                    viewmodel.XXDMS = string.Join(",", items.Select(itor => itor.XXDM).Distinct().ToArray());
                    viewmodel.LSGXDMS = string.Join(",", items.Select(itor => itor.LSGXDM).Distinct().ToArray());
                    viewmodel.LSGXMCS = string.Join(",", items.Select(itor => itor.LSGXMC).Distinct().ToArray());
                }
                (obj as WPF.MDI.MdiChild).Close();
            };
            // The picker is shown as a modal MDI child inside this window's container, not as a
            // separate window.
            this.Container.Children.Add(schoolMulti);
        }
        /// <summary>
        /// 地区代码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReginCode_Click(object sender, RoutedEventArgs e)
        {
            MutiSelectDqdm_2015 dqdm = new MutiSelectDqdm_2015();
            dqdm.IsModal = true;
            dqdm.Width = 1000;
            dqdm.Height = 600;
            string dm = UserContext.Instance.Account.DQDM.ToString();
            // The region picker is loaded for the signed-in account's region code.
            dqdm.LoadData(dm, false);
            dqdm.OnOKHandler += (obj, items) =>
            {
                if (items != null && items.Count > 0)
                {
                    // Picking regions clears XXDMS, so a later school-mode send does not reuse
                    // schools chosen before.
                    viewmodel.DQDMS = string.Join(",", items.Select(itor => itor.DQDM).Distinct().ToArray());
                    viewmodel.XXDMS = string.Empty;
                }
                (obj as WPF.MDI.MdiChild).Close();
            };
            this.Container.Children.Add(dqdm);
        }

        private void btnlsgxdm_Click(object sender, RoutedEventArgs e)
        {
            lsgxdm_2015 area2017 = new lsgxdm_2015();

            area2017.IsModal = true;
            area2017.Width = 600;
            area2017.Height = 400;
            area2017.BottomCtrlVisible = true;

            // The handler is attached before the data loads and pushes the chosen affiliation
            // entries into the tblsgxdm box.
            area2017.OnOKHandler += (obj, arg2) =>
            {
                tblsgxdm.SetInfos(arg2);
            };
            area2017.LoadLsgxdmData();
            this.Container.Children.Add(area2017);
        }


        #endregion
    }
}
