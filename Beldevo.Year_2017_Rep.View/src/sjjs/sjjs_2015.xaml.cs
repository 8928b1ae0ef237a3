/*
 * Collects the settings for receiving zip data packages and passes them to a sjjsViewModel_2015,
 * which runs the import. The constructor calls InitControl, which creates that view model and lays
 * out the controls from the database option and account type. It then subscribes to the
 * task-finished and Closing events. Radio-button handlers write TransferType, TransferMethod and
 * TransferRange into the view model, and the region and school picker windows write codes and
 * names back through callbacks. When the import task ends, its outcome is marshalled to the UI
 * thread and shown either as a message box or as a WinReceiveMessage child window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Beldevo.Year_2017_Rep.View.xxdm;
using Beldevo.Year_2017_Rep.View.dqdm;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Configuration;
using IxvoLia.Model;
using Beldevo.Model.Commen;
using IxvoLia.Model.Enums;

using IxvoLia.DataTransService;
using ReporterHelper = IxvoLia.Common.ReporterHelper;

namespace Beldevo.Year_2017_Rep.View.sjjs
{
    /// <summary>
    /// Sjjs_2015.xaml 的交互逻辑
    /// </summary>
    public partial class sjjs_2015 : WPF.MDI.MdiChild
    {
        /// <summary>
        /// Backing delegate for OnBrowserShuJuWenJianHander; btnBrowserShuJuWenJian_Click invokes
        /// it with the selected file names.
        /// </summary>
        private Action<List<string>> uu;
        public event Action<List<string>> OnBrowserShuJuWenJianHander
        {
            // Lock-free add: it reads uu, builds the combined delegate and swaps it in with
            // CompareExchange only if uu is still the value read. If another thread changed uu in
            // between, the loop retries, so two concurrent subscriptions cannot overwrite each
            // other.
            add
            {
                Action<List<string>> log;

                Action<List<string>> current;

                do
                {
                    log = uu;

                    Action<List<string>> next = (Action<List<string>>)Delegate.Combine(log, value);

                    current = System.Threading.Interlocked.CompareExchange<Action<List<string>>>(ref uu, next, log);
                }
                while ((object)current != (object)log);
            }

            // Mirrors add with Delegate.Remove. Removing a handler that was never added leaves the
            // delegate list as it was, and removing the last one sets uu to null.
            remove
            {
                Action<List<string>> log;

                Action<List<string>> current;

                do
                {
                    log = uu;

                    Action<List<string>> next = (Action<List<string>>)Delegate.Remove(log, value);

                    current = System.Threading.Interlocked.CompareExchange<Action<List<string>>>(ref uu, next, log);
                }
                while ((object)current != (object)log);
            }
        }

        /// <summary>
        /// Assigned in InitControl and used as the DataContext. Every handler below writes its
        /// settings here, so it must exist before any of them runs.
        /// </summary>
        public sjjsViewModel_2015 viewmodel;

        /// <summary>
        /// Reset to false in InitControl. When true, the file dialog allows one file only, and
        /// together with IsHasAccountInfo it makes the finish handler show a plain message box
        /// instead of the message window.
        /// </summary>
        public bool IsSimplified { get; set; }
        //是否显示过导入成功提示框
        public bool IsHasAccountInfo { get; set; }
        /// <summary>
        /// Set only in the region-account branch of InitControl; in every other case it keeps its
        /// default value, and SetviewmodelData reads it to decide whether radDataj3j4j5 is shown.
        /// </summary>
        private UserTypeDetailEnum CurrentUserType;


        public List<string> FilePath = new List<string>();
        public sjjs_2015()
        {
            // InitControl must run before the subscription below because it creates viewmodel;
            // reversing the order would dereference a null field.
            InitializeComponent();
            // Resets a shared flag each time this window is constructed, so an earlier window's
            // state does not carry over.
            CommenTableName.HasfxbLastyear = false;//置空 初始化
            InitControl();
            viewmodel.OnImportTaskFinished += vm_OnZipTaskFinished;
            this.Closing += Dmdr_2015_Closing;
        }

        /// <summary>
        /// Blocks closing while the view model reports a running task (ShowLoading): it sets Cancel
        /// on the MDI closing arguments and tells the user to cancel the task first.
        /// </summary>
        void Dmdr_2015_Closing(object sender, RoutedEventArgs e)
        {
            WPF.MDI.ClosingEventArgs eClosing = e as WPF.MDI.ClosingEventArgs;
            if (viewmodel.ShowLoading)
            {
                MessageBox.Show("请先取消任务");
                eClosing.Cancel = true;
                return;
            }
        }
        /// <summary>
        /// The task can complete off the UI thread, so all message boxes and child windows are
        /// created inside Dispatcher.BeginInvoke. A cancelled task and a faulted task each get a
        /// fixed message, and a faulted task also logs every inner exception. Otherwise the outcome
        /// is reported per package.
        /// </summary>
        void vm_OnZipTaskFinished(System.Threading.Tasks.Task<string> obj)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (obj.IsCanceled)
                {
                    MessageBox.Show(System.Windows.Application.Current.MainWindow, "取消数据接收任务成功！", "提示");
                }
                else if (obj.IsFaulted)
                {
                    MessageBox.Show(System.Windows.Application.Current.MainWindow, "执行数据接收失败，结束任务！", "提示");
                    foreach (Exception ex in obj.Exception.InnerExceptions)
                    {
                        LogHelper.GetLogHelper().WriteException(ex);
                    }
                }
                else
                {
                    var msgModel = this.viewmodel.MessageModel;
                    // Builds one text for failed packages and one for successful packages, and
                    // sets istrue to false as soon as any package has a non-empty ErrorInfo.
                    // Example: two packages where the second has ErrorInfo "E" gives the failure
                    // box with "数据包" + its ZipPath + "\r" + "E". An empty DataTransferInfoList
                    // leaves istrue true and shows the success box.
                    if (IsSimplified && IsHasAccountInfo)
                    {
                        var istrue = true;
                        StringBuilder sbTrue = new StringBuilder();
                        StringBuilder sbFalse = new StringBuilder();
                        sbTrue.Append("\r");
                        foreach (IxvoLia.DataTransService.DataTransferInfo item in viewmodel.DataTransferInfoList)
                        {
                            if (string.IsNullOrEmpty(item.ErrorInfo))
                            {
                                sbTrue.Append("数据包");
                                sbTrue.Append(item.ZipPath);
                                sbTrue.Append("\r");
                                sbTrue.Append("接收任务成功！");
                                sbTrue.Append("\n\r");
                            }
                            else
                            {
                                istrue = false;
                                sbFalse.Append("数据包");
                                sbFalse.Append(item.ZipPath);
                                sbFalse.Append("\r");
                                sbFalse.Append(item.ErrorInfo);
                                sbFalse.Append("\n\r");
                            }
                        }
                        string nr = sbFalse.ToString() + sbTrue.ToString();
                        if (istrue)
                        {
                            MessageBox.Show(Application.Current.MainWindow, "接收任务成功！");
                        }
                        else
                        {
                            MessageBox.Show(Application.Current.MainWindow, "接收任务失败！原因：" + sbFalse.ToString());
                        }
                    }
                    else
                    {
                        // Outside the simplified path the detailed WinReceiveMessage window is
                        // shown as a modal MDI child. When IsHasAccountInfo is false,
                        // msgModel.IsSimpled is set first; this method does not change
                        // IsHasAccountInfo itself.
                        if (!IsHasAccountInfo)// 数据接收获取账户信息，只提示一次
                        {
                            var win = new WinReceiveMessage(msgModel) { IsModal = true };
                            msgModel.IsSimpled = true;
                            Container.Children.Add(win);
                        }
                        else
                        {
                            var win = new WinReceiveMessage(msgModel) { IsModal = true };
                            Container.Children.Add(win);
                        }
                    }
                }

            }));
        }
        /// <summary>
        /// Sets defaults (receive level, overwrite mode, full range, current year) and then the
        /// permission layout. The ConFigDB2 database option returns early with a unit-level layout,
        /// so the account type switch is not reached in that case. Account type 0 gives the unit
        /// layout, type 1 the region layout, and any other value keeps the XAML layout.
        /// </summary>
        private void InitControl()
        {
            IsSimplified = false; //关闭以后复原
            this.Title = "数据接收";
            this.viewmodel = new sjjsViewModel_2015();
            this.DataContext = viewmodel;
            this.radZhuJi.IsChecked = true;
            this.radFuGai.IsChecked = true;
            this.radDataAll.IsChecked = true;
            this.lblYearValue.Text = UserContext.Instance.CurrentYear.ToString();
            #region 权限分配
            var loginDBO = UserContext.Instance.DataBaseOption;
            // Same unit-level layout as account type 0, but it returns without copying the
            // account's region or school codes into the view model.
            if (loginDBO == DataBaseOptions.ConFigDB2)
            {
                this.lblfxbLastyear.Visibility = Visibility.Hidden;
                this.cbxfxbLastyear.Visibility = Visibility.Hidden;
                this.lblSchoolCode.Visibility = Visibility.Visible;
                this.lblSchoolCodeValue.Visibility = Visibility.Visible;
                this.lblSchoolName.Visibility = Visibility.Visible;
                this.lblSchoolNameValue.Visibility = Visibility.Visible;

                this.lblSchoolCodeValue.IsEnabled = false;
                this.lblSchoolNameValue.IsEnabled = false;
                this.lblReginNameValue.IsEnabled = false;
                this.lblReginCodeValue.IsEnabled = false;
                this.radDataj3j4j5.Visibility = System.Windows.Visibility.Hidden;

                #region
                //2014至2015年度决算报表数据库  服务版  单位级
                //	1、“接收层级”控件不可编辑
                //	2、数据接收时，只接收本单位的报表数据。
                //	目前不允许接收自己上级行政区划的基础信息（指省、市、区县的行政区划类数据库数据）。
                //	3、上年地方业务表导入功能正常使用。
                #endregion
                //不允许接收基础信息
                this.lblGetLevel.Visibility = Visibility.Collapsed;
                this.radZhuJi.Visibility = System.Windows.Visibility.Collapsed;
                this.radRegion.Visibility = System.Windows.Visibility.Collapsed;
                this.radSchool.Visibility = System.Windows.Visibility.Collapsed;
                this.btnOpdenReportPath.Visibility = System.Windows.Visibility.Collapsed;
                this.lblGetLevel.IsEnabled = false;
                this.radZhuJi.IsEnabled = false;
                this.radSchool.IsEnabled = false;
                this.radRegion.IsEnabled = false;
                this.txtTip.Text = "数据接收时，只接收本单位的报表数据。";
                viewmodel.HasfxbLastyear = false;
                return;
            }
            var Quanxian = UserContext.Instance.Account.Type;//根据账户类型做权限 0本单位 1本地区 2管理员
            switch (Quanxian)
            {
                #region 单位
                // Unit accounts cannot choose a receive level: those controls are collapsed and
                // disabled. The import region and school are fixed to the account's own
                // DQDM/DQMC/DWDM/DWMC, which are also shown in the labels.
                case 0:
                    lblfxbLastyear.Visibility = Visibility.Hidden;
                    cbxfxbLastyear.Visibility = Visibility.Hidden;
                    lblSchoolCode.Visibility = Visibility.Visible;
                    lblSchoolCodeValue.Visibility = Visibility.Visible;
                    lblSchoolName.Visibility = Visibility.Visible;
                    lblSchoolNameValue.Visibility = Visibility.Visible;

                    this.lblSchoolCodeValue.IsEnabled = false;
                    this.lblSchoolNameValue.IsEnabled = false;
                    this.lblReginNameValue.IsEnabled = false;
                    this.lblReginCodeValue.IsEnabled = false;
                    this.radDataj3j4j5.Visibility = System.Windows.Visibility.Hidden;

                    #region
                    //›	2014至2015年度决算报表数据库  服务版  单位级
                    //  1、“接收层级”控件不可编辑
                    //	2、数据接收时，只接收本单位的报表数据。
                    //	目前不允许接收自己上级行政区划的基础信息（指省、市、区县的行政区划类数据库数据）。
                    //	3、上年地方业务表导入功能正常使用。
                    #endregion
                    //不允许接收基础信息
                    this.lblGetLevel.Visibility = Visibility.Collapsed;
                    this.radZhuJi.Visibility = System.Windows.Visibility.Collapsed;
                    this.radRegion.Visibility = System.Windows.Visibility.Collapsed;
                    this.radSchool.Visibility = System.Windows.Visibility.Collapsed;
                    this.btnOpdenReportPath.Visibility = System.Windows.Visibility.Collapsed;


                    this.lblGetLevel.IsEnabled = false;
                    this.radZhuJi.IsEnabled = false;
                    this.radSchool.IsEnabled = false;
                    this.radRegion.IsEnabled = false;
                    this.txtTip.Text = "数据接收时，只接收本单位的报表数据。";
                    viewmodel.HasfxbLastyear = false;
                    //简化版本取当前用户信息
                    viewmodel.ImportDQDM = viewmodel.DefaultDQDM = UserContext.Instance.Account.DQDM;
                    viewmodel.ImportDQMC = this.lblReginNameValue.Text = UserContext.Instance.Account.DQMC;
                    viewmodel.ImportXXMC = this.lblSchoolNameValue.Text = UserContext.Instance.Account.DWMC;
                    viewmodel.ImportXXDM = UserContext.Instance.Account.DWDM;
                    break;
                #endregion

                #region 地区
                // Region accounts can choose the receive level. School fields start hidden, and
                // GetUserTypeDetail classifies the account's DQDM as province, city or county
                // level.
                case 1:

                    #region 设置界面
                    //›	2014至2015年度决算报表数据库  服务版  地区级
                    //	1、接收层级”下单位级控件不可选
                    //	2、当“接收层级”选择“地区级”时，“获取范围”下“基础数据”不可选。操作界面上不允许出现上级行政区划信息。
                    //	2.1、“接收层级”选择“地区级”时
                    //	数据接收时，只接收对应地区的报表数据。
                    //	目前不允许接收自己上级行政区划的基础信息（指省、市、区县的行政区划类数据库数据）。
                    //	2.2、“接收层级”选择“单位级”时
                    //	数据接收时，只接收对应单位的报表数据。
                    //	控件范围
                    //	2.3、当“获取层级”选择“基础数据”时，“获取范围”下“全部数据”不可选
                    //	3、合并模式、上年地方业务表导入可正常使用。
                    this.lblSchoolCode.Visibility = Visibility.Hidden;
                    this.lblSchoolCodeValue.Visibility = Visibility.Hidden;
                    this.lblSchoolName.Visibility = Visibility.Hidden;
                    this.lblSchoolNameValue.Visibility = Visibility.Hidden;
                    this.radDataj3j4j5.Visibility = System.Windows.Visibility.Visible;

                    this.lblGetLevel.IsEnabled = true;
                    this.radZhuJi.IsEnabled = true;
                    this.radSchool.IsEnabled = true;
                    this.radRegion.IsEnabled = true;

                    CurrentUserType = ReporterHelper.GetUserTypeDetail("", UserContext.Instance.Account.DQDM); //获取地区类型：省级，市级，区县级
                    // The merge option is made visible only for 省级, 市级 or 县级; for other types it
                    // keeps its XAML visibility.
                    if (CurrentUserType == UserTypeDetailEnum.省级 || CurrentUserType == UserTypeDetailEnum.市级 || CurrentUserType == UserTypeDetailEnum.县级 || CurrentUserType == UserTypeDetailEnum.县级)
                    { this.radHeBing.Visibility = System.Windows.Visibility.Visible; }
                    if (CurrentUserType == UserTypeDetailEnum.省级)
                    { this.radDataj3j4j5.Visibility = System.Windows.Visibility.Hidden; }
                    #endregion

                    //取当前用户对应信息
                    viewmodel.ImportDQDM = viewmodel.DefaultDQDM = UserContext.Instance.Account.DQDM;
                    viewmodel.ImportDQMC = this.lblReginNameValue.Text = UserContext.Instance.Account.DQMC;
                    break;
                #endregion

                default:
                    break;

            }
            #endregion
        }
        /// <summary>
        /// The three receive-level handlers all call SetviewmodelData, which reads the buttons'
        /// checked states rather than sender.
        /// </summary>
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
        /// First resets a baseline: radDataj3j4j5 is hidden for 省级 and shown otherwise, the school
        /// labels and both picker buttons are hidden, and the fields are enabled. It then applies
        /// the checked level. The reset keeps controls from a previously checked level from staying
        /// visible, for example the school fields after switching from school to region.
        /// </summary>
        private void SetviewmodelData()
        {
            if (CurrentUserType == UserTypeDetailEnum.省级)
            { this.radDataj3j4j5.Visibility = System.Windows.Visibility.Hidden; }
            else
            {  this.radDataj3j4j5.Visibility = System.Windows.Visibility.Visible; }
            this.lblSchoolCode.Visibility = Visibility.Hidden;
            this.lblSchoolCodeValue.Visibility = Visibility.Hidden;
            this.lblSchoolName.Visibility = Visibility.Hidden;
            this.lblSchoolNameValue.Visibility = Visibility.Hidden;

            this.btnReginCode.Visibility = Visibility.Hidden;
            this.btnSchoolCodee.Visibility = Visibility.Hidden;

            this.lblSchoolCodeValue.IsEnabled = true;
            this.lblSchoolNameValue.IsEnabled = true;
            this.lblReginNameValue.IsEnabled = true;
            this.lblReginCodeValue.IsEnabled = true;

            if ((bool)radZhuJi.IsChecked)
            {
                #region 默认
                this.lblSchoolCodeValue.IsEnabled = false;
                this.lblSchoolNameValue.IsEnabled = false;
                this.lblReginNameValue.IsEnabled = false;
                this.lblReginCodeValue.IsEnabled = false;
                this.viewmodel.TransferType = TransferTypeEnum.逐级接收;
                this.txtTip.Text = "数据接收时，只接收对应地区的报表数据。";
                // Under the ConFigDB2 option the import codes are left as they are; otherwise
                // checking the default level resets them to the account's own region and school.
                if (UserContext.Instance.DataBaseOption != DataBaseOptions.ConFigDB2)
                {
                    viewmodel.ImportDQDM = UserContext.Instance.Account.DQDM;
                    viewmodel.ImportDQMC = this.lblReginNameValue.Text = UserContext.Instance.Account.DQMC;
                    viewmodel.ImportXXDM = UserContext.Instance.Account.DWDM;
                }
                #endregion
            }
            else if ((bool)radSchool.IsChecked)
            {
                #region 设置时可选
                this.lblSchoolCode.Visibility = Visibility.Visible;
                this.lblSchoolCodeValue.Visibility = Visibility.Visible;
                this.lblSchoolName.Visibility = Visibility.Visible;
                this.lblSchoolNameValue.Visibility = Visibility.Visible;

                this.btnSchoolCodee.Visibility = Visibility.Visible;
                this.btnReginCode.Visibility = Visibility.Visible;
                this.radDataj3j4j5.Visibility = System.Windows.Visibility.Hidden;

                this.viewmodel.TransferType = TransferTypeEnum.指定学校;
                this.txtTip.Text = "数据接收时，只接收指定学校的报表数据。";
                #endregion
            }
            else if ((bool)radRegion.IsChecked)
            {
                this.btnReginCode.Visibility = Visibility.Visible;
                this.viewmodel.TransferType = TransferTypeEnum.指定地区;
                this.txtTip.Text = "数据接收时，只接收指定地区的报表数据。";
            }

        }
        /// <summary>
        /// Reads both method buttons, so it covers overwrite and merge alike. If neither is
        /// checked, TransferMethod is left unchanged.
        /// </summary>
        private void radFuGai_Checked(object sender, RoutedEventArgs e)
        {
            if ((bool)radFuGai.IsChecked)
            {
                this.viewmodel.TransferMethod = TransferMethodEnum.覆盖;
            }
            else if ((bool)radHeBing.IsChecked)
            {
                this.viewmodel.TransferMethod = TransferMethodEnum.合并;
            }
        }
        /// <summary>
        /// Same pattern for the range: radDataAll selects all codes and data, radDataj3j4j5 selects
        /// 仅基3基4基5, and with neither checked TransferRange keeps its value.
        /// </summary>
        private void radDataAll_Checked(object sender, RoutedEventArgs e)
        {
            if ((bool)radDataAll.IsChecked)
            {
                this.viewmodel.TransferRange = TransferRangeEnum.全部代码信息及数据;
            }
            else if ((bool)radDataj3j4j5.IsChecked)
            {
                this.viewmodel.TransferRange = TransferRangeEnum.仅基3基4基5;
            }
        }
        private void btnQuXiao_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Only .zip files can be picked, and multiple selection is off in simplified mode. On OK,
        /// the paths go to viewmodel.FileNames and to any subscribers as a list, and they are shown
        /// joined with ";", for example "C:\a.zip;C:\b.zip". If the dialog is cancelled, nothing
        /// changes.
        /// </summary>
        private void btnBrowserShuJuWenJian_Click(object sender, RoutedEventArgs e)
        {
            var strResult = string.Empty;
            Microsoft.Win32.OpenFileDialog ofd = new Microsoft.Win32.OpenFileDialog();
            ofd.Multiselect = !IsSimplified;
            ofd.Title = "文件浏览";
            ofd.Filter = "（zip 数据包文件）|*.zip";
            if ((bool)ofd.ShowDialog())
            {
                string[] filenames = ofd.FileNames;
                #region 多选
                viewmodel.FileNames = filenames;
                #endregion
                if (uu != null)
                    uu(filenames.ToList());
                this.txtShuJuWenJianValue.Text = string.Join(";", filenames);
            }
        }

        /// <summary>
        /// The callback copies the chosen school's region and school code and name into the view
        /// model and labels, then closes the picker window, which is passed as the first argument.
        /// </summary>
        private void btnSchoolCodee_Click(object sender, RoutedEventArgs e)
        {
            Action<object, ModelSchoolInfo> setSchoolInfoInfo = (obj, model) =>
            {
                this.viewmodel.ImportDQDM = model.DQDM;
                this.viewmodel.ImportDQMC = this.lblReginNameValue.Text = model.DQMC;
                this.viewmodel.ImportXXDM = model.XXDM;
                this.viewmodel.ImportXXMC = lblSchoolNameValue.Text = model.XXMC;
                var win = (obj as WPF.MDI.MdiChild);
                win.Close();
            };
            // The picker is loaded with the current import region code. When that code is blank,
            // the account's DQDM is used and also written back into ImportDQDM.
            string xxdm = this.viewmodel.ImportDQDM.Trim();
            if (string.IsNullOrEmpty(xxdm))
            {
                xxdm = this.viewmodel.ImportDQDM = UserContext.Instance.Account.DQDM;
            }
            var vm = new xxdmsingle_2015();
            vm.LoadData(xxdm, false);
            vm.IsModal = true;
            vm.OnOKHandler += setSchoolInfoInfo;
            this.Container.Children.Add(vm);
        }
        /// <summary>
        /// Callback for the region picker. A null selection changes nothing, and a selection
        /// updates only the region code and name, leaving any earlier school selection in place.
        /// </summary>
        public void SetDataByRegionInfo(object ob, ModelRegionInfo regionInfo)
        {
            if (regionInfo != null)
            {
                this.viewmodel.ImportDQDM = regionInfo.DQDM;
                this.viewmodel.ImportDQMC = this.lblReginNameValue.Text = regionInfo.DQMC;
            }
        }

        /// <summary>
        /// Opens a 1000×600 modal region picker that starts from the current import region, or from
        /// the account's DQDM when that is blank. The callback is attached before the picker is
        /// loaded and added to the container.
        /// </summary>
        private void btnReginCode_Click(object sender, RoutedEventArgs e)
        {
            string XJDM = "00";
            XJDM = this.viewmodel.ImportDQDM.Trim();
            if (string.IsNullOrEmpty(XJDM))
            {
                XJDM = this.viewmodel.ImportDQDM = UserContext.Instance.Account.DQDM;
            }
            var dqdmModule = new dqdm_2015() { IsModal = true, Width = 1000, Height = 600, BottomCtrlVisible = true };
            dqdmModule.OnOKHandler += SetDataByRegionInfo;
            dqdmModule.LoadData(XJDM, false);
            this.Container.Children.Add(dqdmModule);
        }
    }
}
