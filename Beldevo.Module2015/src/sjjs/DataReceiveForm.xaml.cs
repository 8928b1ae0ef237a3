/*
 * Lets the user pick zip data packages and receive them through a BaseViewModel2015, which this
 * window creates, binds as DataContext and fills with import settings. The constructor builds the
 * view model first, then subscribes to its import-finished event. The radio buttons and picker
 * dialogs write the receive scope, method, range and region or school codes into the view model.
 * After the import task ends, the result is reported either as one message box (simplified mode)
 * or in a modal result window. Closing is refused while the view model reports a task in progress.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using IxvoLia.BusinessRelatedControl;
using Beldevo.Common;
using Beldevo.Configuration;
using IxvoLia.CustomControl;
using Beldevo.DataTransService;
using Beldevo.Model;
using Beldevo.Model._2015;
using GalaSoft.MvvmLight.Command;
using Microsoft.Win32;
using WPF.MDI;
using Beldevo.Model.Enums;
using LogHelper = Beldevo.Year_2017_Rep.Common.LogHelper;
namespace Beldevo.Module2015.sjjs
{
    /// <summary>
    /// DataReceiveForm.xaml 的交互逻辑
    /// </summary>
    public partial class DataReceiveForm : MdiChild
    {
        /// <summary>
        /// Created in InitControl and shared by every handler below; it is null until InitControl
        /// has run.
        /// </summary>
        private BaseViewModel2015 viewmodel;
        /// <summary>
        /// When true, file selection allows one package only and results are summarised in a
        /// message box instead of the result window.
        /// </summary>
        public bool IsSimplified { get; set; }
        /// <summary>
        /// Set only for Department accounts; otherwise it keeps the enum's default value, which
        /// SetviewmodelData compares against JiaoYuBu.
        /// </summary>
        private UserTypeDetailEnum CurrentUserType;
        public DataReceiveForm()
        {
            InitializeComponent();
            HideMaxMinBox();
            InitControl();
            // Must follow InitControl, because viewmodel is null before that call and subscribing
            // earlier would throw.
            viewmodel.OnImportTaskFinished += new Action<Task<string>>(vm_OnZipTaskFinished);
            this.Closing += new RoutedEventHandler(Dmdr_2015_Closing);
        }

        /// <summary>
        /// Cancels the MDI close while viewmodel.ShowLoading is true, so the window cannot be
        /// closed under a running receive task.
        /// </summary>
        void Dmdr_2015_Closing(object sender, RoutedEventArgs e)
        {
            //判断是否可关闭当前窗口
            var arg = e as ClosingEventArgs;

            if (viewmodel.ShowLoading)
            {
                MessageBox.Show("请先取消任务");
                arg.Cancel = true;
            }
        }

        /// <summary>
        /// Reports the finished import task in a fixed order: cancellation first, then fault, then
        /// success. A faulted task logs every inner exception individually rather than only the
        /// aggregate.
        /// </summary>
        void vm_OnZipTaskFinished(Task<string> obj)
        {
            if (obj.IsCanceled)
            {
                MessageBox.Show("取消数据接收任务成功！", "提示");
                return;
            }
            if (obj.IsFaulted)
            {
                MessageBox.Show("执行数据接收失败，结束任务！", "提示");
                foreach (var e in obj.Exception.InnerExceptions)
                {
                    LogHelper.GetLogHelper().WriteException(e);
                }
            }
            else
            {
                // Captured before the branch so the result window gets the message model as it was
                // when the task completed.
                var model = viewmodel.MessageModel;

                // Simplified mode scans every package result; any entry with non-empty ErrorInfo
                // marks the whole receive as failed. For example, with two packages where only the
                // second has ErrorInfo "E", the message lists just that package's path followed by
                // "E".
                if (IsSimplified == true)
                {
                    var isAllSucceeded = true;
                    var errorMessage = new StringBuilder();
                    foreach (DataTransferInfo info in viewmodel.DataTransferInfoList)
                    {
                        if (!string.IsNullOrEmpty(info.ErrorInfo))
                        {
                            isAllSucceeded = false;
                            errorMessage.Append("数据包");
                            errorMessage.Append(info.ZipPath);
                            errorMessage.Append("\r");
                            errorMessage.Append(info.ErrorInfo);
                            errorMessage.Append("\n\r");
                        }
                    }
                    if (isAllSucceeded)
                    {
                        MessageBox.Show("接收任务成功！");
                    }
                    else
                    {
                        MessageBox.Show("接收任务失败！原因：" + errorMessage.ToString());
                    }
                    // Returning here means the result window is never opened in simplified mode.
                    return;
                }

                // 回到UI线程中
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    // The result window is created and added to the MDI container inside
                    // Dispatcher.BeginInvoke, so the container is modified on the UI thread
                    // whatever thread raised the event.
                    WinReceiveMessage win = new WinReceiveMessage(model);
                    win.IsModal = true;
                    this.Container.Children.Add(win);

                }));
            }
        }
        /// <summary>
        /// Sets defaults and adjusts visibility by account type. The view model is created and
        /// bound before the radio defaults are set, so anything reacting to those defaults finds it
        /// ready.
        /// </summary>
        void InitControl()
        {
            IsSimplified = false;
            this.Title = "数据接收";
            viewmodel = new BaseViewModel2015();
            this.DataContext = viewmodel;
            radZhuJi.IsChecked = true;//接收行为：默认主集
            radFuGai.IsChecked = true;//接收方式：默认覆盖
            radDataAll.IsChecked = true;//数据范围：默认所有年份
            this.lblYearValue.Text = UserContext.Instance.CurrentYear.ToString();
            // Only DataCollector and Department have cases; any other account type keeps the XAML
            // defaults and no import codes are set here.
            switch ((UserTypeEnum)UserContext.Instance.Account.Type)
            {
                // A collector receives only its own unit's data: the school fields show the
                // account's values read-only, and the scope choice is collapsed along with grid
                // row 1.
                case UserTypeEnum.DataCollector:
                    this.lblSchoolCode.Visibility = Visibility.Visible;
                    this.lblSchoolCodeValue.Visibility = Visibility.Visible;
                    this.lblSchoolName.Visibility = Visibility.Visible;
                    this.lblSchoolNameValue.Visibility = Visibility.Visible;

                    this.lblSchoolCodeValue.IsEnabled = false;
                    this.lblSchoolNameValue.IsEnabled = false;

                    this.lblReginNameValue.IsEnabled = false;
                    this.lblReginCodeValue.IsEnabled = false;

                    this.radDataj3j4j5.Visibility = Visibility.Hidden;

                    this.lblGetLevel.Visibility = Visibility.Collapsed;
                    this.radZhuJi.Visibility = Visibility.Collapsed;
                    this.radRegion.Visibility = Visibility.Collapsed;
                    this.radSchool.Visibility = Visibility.Collapsed;
                    this.MainGrid.RowDefinitions[1].Height = new GridLength(0);

                    this.lblGetLevel.IsEnabled = false;
                    this.radZhuJi.IsEnabled = false;
                    this.radSchool.IsEnabled = false;
                    this.radRegion.IsEnabled = false;

                    this.txtTip.Text = "数据接收时，只接收本单位的报表数据。";
                    // Chained assignment sets both ImportDQDM and DefaultDQDM to the account's
                    // DQDM.
                    this.viewmodel.ImportDQDM = this.viewmodel.DefaultDQDM = UserContext.Instance.Account.DQDM;
                    this.viewmodel.ImportDQMC = this.lblReginNameValue.Text = UserContext.Instance.Account.DQMC;
                    this.viewmodel.ImportXXMC = this.lblSchoolNameValue.Text = UserContext.Instance.Account.DWMC;
                    this.viewmodel.ImportXXDM = UserContext.Instance.Account.DWDM;
                    break;
                // Departments can choose a scope, so the scope radios are enabled and the school
                // fields stay hidden until school scope is selected.
                case UserTypeEnum.Department:
                    this.radDataj3j4j5.Visibility = Visibility.Visible;
                    this.lblSchoolCode.Visibility = Visibility.Hidden;
                    this.lblSchoolCodeValue.Visibility = Visibility.Hidden;
                    this.lblSchoolName.Visibility = Visibility.Hidden;
                    this.lblSchoolNameValue.Visibility = Visibility.Hidden;
                    this.lblGetLevel.IsEnabled =true;
                        this.radZhuJi.IsEnabled = true;
                        this.radSchool.IsEnabled = true;
                        this.radRegion.IsEnabled = true;
                    // The detail level comes from the account's DQDM alone, with an empty first
                    // argument.
                    CurrentUserType = ReporterHelper.GetUserTypeDetail("", UserContext.Instance.Account.DQDM);
                    if (CurrentUserType == UserTypeDetailEnum.省级 || CurrentUserType == UserTypeDetailEnum.JiaoYuBu
                         || CurrentUserType == UserTypeDetailEnum.省级 || CurrentUserType == UserTypeDetailEnum.市级)
                    {
                        // The merge option is shown only for the detail types listed above; for
                        // other departments it keeps its XAML visibility.
                        this.radHeBing.Visibility = Visibility.Visible;
                    }
                    if (CurrentUserType == UserTypeDetailEnum.JiaoYuBu)
                    {
                        // JiaoYuBu accounts never get the j3j4j5 range option, and
                        // SetviewmodelData repeats this rule each time it runs.
                        this.radDataj3j4j5.Visibility = Visibility.Hidden;
                    }
                    this.viewmodel.ImportDQDM = this.viewmodel.DefaultDQDM = UserContext.Instance.Account.DQDM;
                    this.viewmodel.ImportDQMC = this.lblReginNameValue.Text = UserContext.Instance.Account.DQMC;
                    break;
            }
        }
        /// <summary>
        /// 地区-单选按钮“选择”时，输入框出现地区选择按钮用于输入地区信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radRegion_Checked(object sender, RoutedEventArgs e)
        {
            // All three scope handlers share SetviewmodelData, which rebuilds the whole state from
            // whichever radio is checked.
            SetviewmodelData();
        }

        /// <summary>
        /// 学校-单选按钮“选择”时，输入框出现地区、学校选择按钮用于输入地区、学校信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radSchool_Checked(object sender, RoutedEventArgs e)
        {
            SetviewmodelData();
        }

        /// <summary>
        /// 主集-单选按钮“选择”时，输入框隐藏所有按钮，恢复为灰色、不能输入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radZhuJi_Checked(object sender, RoutedEventArgs e)
        {
            SetviewmodelData();

        }
        /// <summary>
        /// 根据选择方式设置viewmodel数据
        /// </summary>
        private void SetviewmodelData()
        {
            // First resets to a baseline (school fields and picker buttons hidden, code fields
            // enabled), then applies only the checked scope's changes. If no scope radio is
            // checked, only the baseline remains.
            if (CurrentUserType == UserTypeDetailEnum.JiaoYuBu)
            {
                this.radDataj3j4j5.Visibility = Visibility.Hidden;
            }
            else
            {
                this.radDataj3j4j5.Visibility = Visibility.Visible;
            }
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

            if (radZhuJi.IsChecked == true)
            {
                this.lblSchoolCodeValue.IsEnabled = false;
                this.lblSchoolNameValue.IsEnabled = false;

                this.lblReginNameValue.IsEnabled = false;
                this.lblReginCodeValue.IsEnabled = false;
                this.viewmodel.TransferType = TransferTypeEnum.逐级接收;
                this.txtTip.Text = "数据接收时，只接收对应地区的报表数据。";
                // Choosing 逐级接收 discards any region or school chosen earlier and restores the
                // account's own codes.
                this.viewmodel.ImportDQDM = UserContext.Instance.Account.DQDM;
                this.viewmodel.ImportDQMC = this.lblReginNameValue.Text = UserContext.Instance.Account.DQMC;
                this.viewmodel.ImportXXDM = UserContext.Instance.Account.DWDM;
            }
            else if (radSchool.IsChecked == true)
            {
                this.lblSchoolCode.Visibility = Visibility.Visible;
                this.lblSchoolCodeValue.Visibility = Visibility.Visible;
                this.lblSchoolName.Visibility = Visibility.Visible;
                this.lblSchoolNameValue.Visibility = Visibility.Visible;
                this.btnSchoolCodee.Visibility = Visibility.Visible;
                this.btnReginCode.Visibility = Visibility.Visible;
                // School scope hides the j3j4j5 range option for every user type, overriding the
                // baseline above.
                this.radDataj3j4j5.Visibility = Visibility.Hidden;
                this.viewmodel.TransferType = TransferTypeEnum.指定学校;
                this.txtTip.Text = "数据接收时，只接收指定学校的报表数据。";
            }
            else if (radRegion.IsChecked == true)
            {
                // Region scope shows only the region picker; school codes already in the view
                // model are left as they are.
                this.btnReginCode.Visibility = Visibility.Visible;
                this.viewmodel.TransferType = TransferTypeEnum.指定地区;
                this.txtTip.Text = "数据接收时，只接收指定地区的报表数据。";
            }
        }
        /// <summary>
        /// 接收方式-选择“覆盖”时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radFuGai_Checked(object sender, RoutedEventArgs e)
        {
            // Reads whichever radio of the pair is checked, so one handler can serve both; if
            // neither is checked, TransferMethod keeps its previous value.
            if (this.radFuGai.IsChecked == true)
            {
                this.viewmodel.TransferMethod = TransferMethodEnum.覆盖;
            }
            else if (this.radHeBing.IsChecked == true)
            {
                this.viewmodel.TransferMethod = TransferMethodEnum.合并;
            }
        }

        private void radDataAll_Checked(object sender, RoutedEventArgs e)
        {
            // Same pattern for the data range: the checked radio decides TransferRange, and
            // neither checked leaves it unchanged.
            if (this.radDataAll.IsChecked == true)
            {
                this.viewmodel.TransferRange = TransferRangeEnum.全部代码信息及数据;
            }
            else if (this.radDataj3j4j5.IsChecked == true)
            {
                this.viewmodel.TransferRange = TransferRangeEnum.仅基3基4基5;
            }
        }
        
        /// <summary>
        ///  取消按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuXiao_Click(object sender, RoutedEventArgs e)
        {
           // The close goes through Dmdr_2015_Closing, so it is refused while a task is running.
           this.Close();
        }
        /// <summary>
        /// 数据文件浏览按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBrowserShuJuWenJian_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            // Multi-selection is allowed only outside simplified mode.
            dialog.Multiselect = !IsSimplified;
            dialog.Title = "文件浏览";
            dialog.Filter = "（zip 数据包文件）|*.zip";
            // Cancelling the dialog leaves the earlier selection and text unchanged.
            if (dialog.ShowDialog() == true)
            {
                var fileNames = dialog.FileNames;
                viewmodel.FileNames = fileNames;
                // Paths are shown joined with ";"; for example, a.zip and b.zip display as
                // "a.zip;b.zip".
                txtShuJuWenJianValue.Text = string.Join(";", fileNames);
            }
        }
        /// <summary>
        /// 数据开始接收.   确认按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnJieShou_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btnSchoolCodee_Click(object sender, RoutedEventArgs e)
        {
            // On confirmation, copies the chosen school's region and school codes and names into
            // the view model and the labels, then closes the dialog that raised the event.
            Action<object, ModelSchoolInfo> okHandler = (obj, model) =>
            {
                viewmodel.ImportDQDM = model.DQDM;
                viewmodel.ImportDQMC = this.lblReginNameValue.Text = model.DQMC;
                viewmodel.ImportXXDM = model.XXDM;
                viewmodel.ImportXXMC = this.lblSchoolNameValue.Text = model.XXMC;
                (obj as MdiChild).Close();
            };

            // An empty or whitespace-only region code falls back to the account's DQDM, which is
            // also written back into the view model so later pickers start from it.
            var dqdmCode = viewmodel.ImportDQDM.Trim();

            if (string.IsNullOrEmpty(dqdmCode))
            {
                dqdmCode = viewmodel.ImportDQDM = UserContext.Instance.Account.DQDM;
            }
            var cmbWindow = new Beldevo.Module2015.SchoolCode.SchoolCodeSingleDialog();
            // The school list is loaded for the resolved region code before the dialog is shown as
            // a modal child of this window's container.
            cmbWindow.LoadData(dqdmCode, false);
            cmbWindow.IsModal = true;
            cmbWindow.OnOKHandler += okHandler;
            this.Container.Children.Add(cmbWindow);
        }

        /// <summary>
        /// 设置地区Viewmodel数据
        /// </summary>
        /// <param name="ob"></param>
        /// <param name="regionInfo"></param>
        public void SetDataByRegionInfo(object ob, ModelRegionInfo regionInfo)
        {
            if (regionInfo != null)
            {
                viewmodel.ImportDQDM=regionInfo.DQDM;
                viewmodel.ImportDQMC = this.lblReginNameValue.Text = regionInfo.DQMC;
            }
        }

        private void btnReginCode_Click(object sender, RoutedEventArgs e)
        {

            var dqdmCode = "00";
            // Same fallback as the school picker: a blank ImportDQDM is replaced by the account's
            // DQDM and stored back.
            dqdmCode=viewmodel.ImportDQDM.Trim();
            if (string.IsNullOrEmpty(dqdmCode))
            {
                dqdmCode = viewmodel.ImportDQDM = UserContext.Instance.Account.DQDM;
            }

            var dqWindow = new Beldevo.Module2015.Region.RegionSelectDialog();
            dqWindow.IsModal = true;
            dqWindow.Width = 1000D;
            dqWindow.Height = 600D;
            dqWindow.BottomCtrlVisible = true;
            // The handler is attached before LoadData, and the dialog is added to this window's
            // MDI container as a 1000×600 modal child with its bottom controls visible.
            dqWindow.OnOKHandler += SetDataByRegionInfo;
            dqWindow.LoadData(dqdmCode, false);
            this.Container.Children.Add(dqWindow);


        }
    }

}
