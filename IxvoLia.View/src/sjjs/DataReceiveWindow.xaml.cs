/*
 * Collects the options for receiving zip data packages and passes them to a DataReceiveViewModel,
 * then reports how the receive task ended. InitControl creates the view model and uses the account
 * type to choose which controls show and which region and school codes are preset. The radio
 * handlers map the chosen level, method and range onto TransferType, TransferMethod and
 * TransferRange. The browse button stores the picked files, and the region and school pickers open
 * modal MDI children whose OK callbacks write the picked codes back. When the view model raises
 * OnImportTaskFinished, the result is shown on the UI thread, and closing is refused while
 * ShowLoading is true.
 */
using Beldevo.Model.Commen;
using IxvoLia.Common;
using IxvoLia.Configuration;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.View.dqdm;
using IxvoLia.View.DataBackupManage;
using IxvoLia.View.SchoolCode;
using IxvoLia.View.AccountSets;
using Microsoft.Win32;
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;
using LogHelper = Beldevo.Year_2017_Rep.Common.LogHelper;

namespace IxvoLia.View.sjjs
{
    /// <summary>
    /// DataReceiveWindow.xaml 的交互逻辑
    /// </summary>
    public partial class DataReceiveWindow : MdiChild
    {
        /// <summary>
        /// Assigned only in InitControl, so it is null until the constructor has called that
        /// method.
        /// </summary>
        private DataReceiveViewModel viewmodel;
        /// <summary>
        /// Set only for Administration accounts; for other account types it keeps the enum's
        /// default value, which SetviewmodelData still compares against cityEdu.
        /// </summary>
        private UserTypeDetailEnum CurrentUserType;
        /// <summary>
        /// 导入页面是否简易页面
        /// </summary>
        public bool IsSimplified { get; set; }
        public DataReceiveWindow()
        {
            InitializeComponent();
            // Clears a static flag on CommenTableName, so the setting is shared beyond this
            // window; School accounts also clear the view model's own HasfxbLastyear.
            CommenTableName.HasfxbLastyear = false;
            this.HideMaxMinBox();

            InitControl();
            // Must follow InitControl, because that is where viewmodel is created; subscribing
            // earlier would dereference null.
            viewmodel.OnImportTaskFinished += new Action<Task<string>>(vm_OnZipTaskFinished);
            this.Closing += new RoutedEventHandler(Dmdr_2015_Closing);
        }
        /// <summary>
        /// Cancels the close and shows a prompt while the view model's ShowLoading is true.
        /// </summary>
        void Dmdr_2015_Closing(object sender, RoutedEventArgs e)
        {
            // The handler is declared with RoutedEventArgs, so the Cancel flag is reached by
            // casting to ClosingEventArgs.
            ClosingEventArgs ce = e as ClosingEventArgs;
            if (viewmodel.ShowLoading)
            {
                MessageBox.Show("请先取消任务");
                ce.Cancel = true;
            }
        }
        void vm_OnZipTaskFinished(Task<string> obj)
        {
            // Queued on the window's Dispatcher, so the message boxes and child windows are
            // created on the UI thread whichever thread raised the event.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                // A Task is either canceled, faulted or completed, so exactly one branch runs.
                if (obj.IsCanceled)
                {
                    MessageBox.Show(Application.Current.MainWindow, "取消数据接收任务成功！", "提示");
                }
                else if (obj.IsFaulted)
                {
                    MessageBox.Show(Application.Current.MainWindow, "执行数据接收失败，结束任务！", "提示");
                    // Task.Exception is an AggregateException, and each inner exception is logged
                    // separately.
                    foreach (var exp in obj.Exception.InnerExceptions)
                    {
                        LogHelper.GetLogHelper().WriteException(exp);
                    }
                }
                else
                {
                    var msgModel = viewmodel.MessageModel;
                    // Simplified mode sums up each package in a message box; full mode hands
                    // MessageModel to a WinReceiveMessage window.
                    if (IsSimplified)
                    {
                        var b = true;
                        var sbTrue = new StringBuilder(); //成功
                        var sbFalse = new StringBuilder(); //失败
                        sbTrue.Append("\r");
                        // An item with an empty ErrorInfo counts as a success, and any item with
                        // an error sets b to false. For example, if the second of two packages has
                        // ErrorInfo "X", sbFalse becomes "数据包" + its ZipPath + "\r" + "X" +
                        // "\n\r".
                        foreach (var item in viewmodel.DataTransferInfoList)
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
                                b = false;
                                sbFalse.Append("数据包");
                                sbFalse.Append(item.ZipPath);
                                sbFalse.Append("\r");
                                sbFalse.Append(item.ErrorInfo);
                                sbFalse.Append("\n\r");
                            }
                        }
                        if (b)
                        {
                            MessageBox.Show(Application.Current.MainWindow, "接收任务成功！");
                        }
                        else
                        {
                            // Only the failed packages are listed; sbTrue is built but is not
                            // shown.
                            MessageBox.Show(Application.Current.MainWindow, "接收任务失败！原因：" + sbFalse.ToString());
                        }
                    }
                    else
                    {
                        // Opened as a modal child in the same MDI container as this window.
                        var frm = new WinReceiveMessage(msgModel);
                        frm.IsModal = true;
                        this.Container.Children.Add(frm);
                    }
                }
            }));
        }
        private void InitControl()
        {
            // Reset here on every construction, so a caller must set IsSimplified after the
            // constructor returns.
            IsSimplified = false;
            this.Title = "数据接收";
            viewmodel = new DataReceiveViewModel();
            this.DataContext = viewmodel;
            // Default choices for level, method and range. They are set after viewmodel is
            // assigned because this class's Checked handlers write to viewmodel.
            radZhuJi.IsChecked = true;
            radFuGai.IsChecked = true;
            radDataAll.IsChecked = true;
            lblYearValue.Text = UserContext.Instance.CurrentYear + "";
            // Type is compared with sbyte casts of AccountTypeOptions. Any other type reaches
            // default, which leaves the controls as laid out in XAML and the import codes unset.
            switch (UserContext.Instance.Account.Type)
            {
                // A School account can only receive its own unit's data, so the level choice and
                // the range radio are hidden and the code fields are read-only.
                case (sbyte)AccountTypeOptions.School:
                    lblfxbLastyear.Visibility = Visibility.Hidden;
                    cbxfxbLastyear.Visibility = Visibility.Hidden;

                    lblSchoolCode.Visibility = Visibility.Visible;
                    lblSchoolCodeValue.Visibility = Visibility.Visible;
                    lblSchoolName.Visibility = Visibility.Visible;
                    lblSchoolNameValue.Visibility = Visibility.Visible;
                    lblSchoolCodeValue.IsEnabled = false;
                    lblSchoolNameValue.IsEnabled = false;
                    lblReginNameValue.IsEnabled = false;
                    lblReginCodeValue.IsEnabled = false;
                    radDataj3j4j5.Visibility = Visibility.Hidden;
                    lblGetLevel.Visibility = Visibility.Collapsed;
                    radZhuJi.Visibility = Visibility.Collapsed;
                    radRegion.Visibility = Visibility.Collapsed;
                    radSchool.Visibility = Visibility.Collapsed;
                    // Collapses grid row 1 to zero height so the hidden level selectors leave no
                    // empty band.
                    MainGrid.RowDefinitions[1].Height = new GridLength(0);
                    lblGetLevel.IsEnabled = false;
                    radZhuJi.IsEnabled = false;
                    radSchool.IsEnabled = false;
                    radRegion.IsEnabled = false;
                    txtTip.Text = "数据接收时，只接收本单位的报表数据。";
                    viewmodel.HasfxbLastyear = false;

                    // Chained assignments give the view model and the label the same value:
                    // ImportDQDM and DefaultDQDM both get the account's DQDM, and DQMC goes to
                    // both ImportDQMC and the label.
                    viewmodel.ImportDQDM = viewmodel.DefaultDQDM = UserContext.Instance.Account.DQDM;
                    viewmodel.ImportDQMC = this.lblReginNameValue.Text = UserContext.Instance.Account.DQMC;
                    viewmodel.ImportXXMC = this.lblSchoolNameValue.Text = UserContext.Instance.Account.DWMC;
                    viewmodel.ImportXXDM = UserContext.Instance.Account.DWDM;
                    break;
                case (sbyte)AccountTypeOptions.Administration:
                    lblSchoolCode.Visibility = Visibility.Hidden;
                    lblSchoolCodeValue.Visibility = Visibility.Hidden;
                    lblSchoolName.Visibility = Visibility.Hidden;
                    lblSchoolNameValue.Visibility = Visibility.Hidden;
                    radDataj3j4j5.Visibility = Visibility.Visible;
                    lblGetLevel.IsEnabled = true;
                    radZhuJi.IsEnabled = true;
                    radSchool.IsEnabled = true;
                    radRegion.IsEnabled = true;
                    // Classifies the administration account from its DQDM alone; the first
                    // argument is passed as an empty string.
                    CurrentUserType = ReporterHelper.GetUserTypeDetail("", UserContext.Instance.Account.DQDM);
                    // The merge option radHeBing appears only for these four user kinds; for the
                    // rest it keeps its XAML visibility.
                    if(CurrentUserType == UserTypeDetailEnum.cityEdu || CurrentUserType == UserTypeDetailEnum.xiaai
                     || CurrentUserType == UserTypeDetailEnum.vocEdu || CurrentUserType == UserTypeDetailEnum.provForeignEdu)
                    {
                        this.radHeBing.Visibility = Visibility.Visible;
                    }
                    // cityEdu users cannot pick the range radio; SetviewmodelData applies this
                    // rule again whenever the level changes.
                    if(CurrentUserType == UserTypeDetailEnum.cityEdu)
                    {
                        this.radDataj3j4j5.Visibility = Visibility.Hidden;
                    }
                    viewmodel.ImportDQDM = viewmodel.DefaultDQDM = UserContext.Instance.Account.DQDM;
                    viewmodel.ImportDQMC = this.lblReginNameValue.Text = UserContext.Instance.Account.DQMC;
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// All three level radios go through SetviewmodelData, so the whole panel is rebuilt from
        /// whichever one is checked.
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
        /// First resets every level-dependent control to a baseline (pickers and school fields
        /// hidden, fields enabled), then applies the checked radio. For example, checking radSchool
        /// shows the school fields and both pickers, hides the range radio and sets TransferType to
        /// 指定学校. If no radio is checked, only the baseline is applied and TransferType keeps its
        /// old value.
        /// </summary>
        private void SetviewmodelData()
        {
            if (CurrentUserType == UserTypeDetailEnum.cityEdu)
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
            // IsChecked is a bool?, so it is compared with true to treat null as unchecked.
            if (this.radZhuJi.IsChecked == true)
            {
                this.lblSchoolCodeValue.IsEnabled = false;
                this.lblSchoolNameValue.IsEnabled = false;
                this.lblReginNameValue.IsEnabled = false;
                this.lblReginCodeValue.IsEnabled = false;
                viewmodel.TransferType = TransferTypeEnum.逐级接收;
                txtTip.Text = "数据接收时，只接收对应地区的报表数据。";
                // Returning to 逐级接收 resets the import codes to the account's own values, which
                // drops any region or school picked earlier.
                viewmodel.ImportDQDM = UserContext.Instance.Account.DQDM;
                viewmodel.ImportDQMC = this.lblReginNameValue.Text = UserContext.Instance.Account.DQMC;
                viewmodel.ImportXXDM = UserContext.Instance.Account.DWDM;
            }
            else if (this.radSchool.IsChecked == true)
            {
                this.lblSchoolCode.Visibility = Visibility.Visible;
                this.lblSchoolCodeValue.Visibility = Visibility.Visible;
                this.lblSchoolName.Visibility = Visibility.Visible;
                this.lblSchoolNameValue.Visibility = Visibility.Visible;
                this.btnSchoolCodee.Visibility = Visibility.Visible;
                this.btnReginCode.Visibility = Visibility.Visible;
                // Hidden for every user type once a single school is the target, not only for
                // cityEdu.
                this.radDataj3j4j5.Visibility = Visibility.Hidden;
                viewmodel.TransferType = TransferTypeEnum.指定学校;
                txtTip.Text = "数据接收时，只接收指定学校的报表数据。";
            }
            else if (this.radRegion.IsChecked == true)
            {
                // Only the region picker is shown; the school fields stay hidden from the
                // baseline.
                this.btnReginCode.Visibility = Visibility.Visible;
                viewmodel.TransferType = TransferTypeEnum.指定地区;
                txtTip.Text = "数据接收时，只接收指定地区的报表数据。";
            }
        }
        /// <summary>
        /// Both method buttons share this handler, so it reads which one is now checked.
        /// </summary>
        private void radFuGai_Checked(object sender, RoutedEventArgs e)
        {
            if (this.radFuGai.IsChecked == true)
            {
                // If neither button is checked, TransferMethod keeps its previous value.
                viewmodel.TransferMethod = TransferMethodEnum.覆盖;
            }
            else if (this.radHeBing.IsChecked == true)
            {
                viewmodel.TransferMethod = TransferMethodEnum.合并;
            }
        }
        private void radDataAll_Checked(object sender, RoutedEventArgs e)
        {
            // Handled the same way as the method buttons: it reads whichever range radio is now
            // checked and leaves TransferRange unchanged if neither is.
            if (this.radDataAll.IsChecked == true)
            {
                viewmodel.TransferRange = TransferRangeEnum.全部代码信息及数据;
            }
            else if (this.radDataj3j4j5.IsChecked == true)
            {
                viewmodel.TransferRange = TransferRangeEnum.仅基3基4基5;
            }
        }

        private void btnQuXiao_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnBrowserShuJuWenJian_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            //判断是否是简易版，如果是简易版只能选择一个文件
            openFileDialog.Multiselect = !IsSimplified;
            openFileDialog.Title = "文件浏览";
            openFileDialog.Filter = "（zip 数据包文件）|*.zip";
            // ShowDialog returns a bool?, and only true stores files, so cancelling keeps the
            // earlier selection.
            if (openFileDialog.ShowDialog() == true)
            {
                var fileNames = openFileDialog.FileNames;
                viewmodel.FileNames = fileNames;
                // The view model gets the array, and the text box shows the full paths joined by
                // ";". For example, a.zip and b.zip display as "…\a.zip;…\b.zip".
                txtShuJuWenJianValue.Text = string.Join(";", fileNames);
            }
        }
        private void btnJieShou_Click(object sender, RoutedEventArgs e)
        {

        }
        #region 代码
        /// <summary>
        /// 选择学校代码按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSchoolCodee_Click(object sender, RoutedEventArgs e)
        {
            // Runs when the picker confirms: writes the chosen school's region and school codes
            // and names into the view model and labels, then closes the picker it was given as
            // sender.
            Action<object, ModelSchoolInfo> callback = (obj, model) =>
            {
                this.viewmodel.ImportDQDM = model.DQDM;
                this.viewmodel.ImportDQMC = this.lblReginNameValue.Text = model.DQMC;
                this.viewmodel.ImportXXDM = model.XXDM;
                this.viewmodel.ImportXXMC = this.lblSchoolNameValue.Text = model.XXMC;
                (obj as MdiChild).Close();
            };
            // The picker opens at the current ImportDQDM; when that is blank, the account's DQDM
            // is used and also stored back.
            var dm = viewmodel.ImportDQDM.Trim();
            if (string.IsNullOrEmpty(dm))
            {
                dm = viewmodel.ImportDQDM = UserContext.Instance.Account.DQDM;
            }
            xxdmsingle_2015 xxdmsinglefrm = new xxdmsingle_2015();
            xxdmsinglefrm.LoadData(dm, false);
            xxdmsinglefrm.IsModal = true;
            // Subscribed before the picker is added to the container, so a confirmation cannot be
            // missed.
            xxdmsinglefrm.OnOKHandler += callback;

            this.Container.Children.Add(xxdmsinglefrm);
        }


        /// <summary>
        /// 设置地区信息
        /// </summary>
        /// <param name="ob"></param>
        /// <param name="regionInfo"></param>
        public void SetDataByRegionInfo(object ob, ModelRegionInfo regionInfo)
        {
            // A null regionInfo leaves the current import region unchanged.
            if (regionInfo != null)
            {
                this.viewmodel.ImportDQDM = regionInfo.DQDM;
                this.viewmodel.ImportDQMC = this.lblReginNameValue.Text = regionInfo.DQMC;
            }
        }
        private void btnReginCode_Click(object sender, RoutedEventArgs e)
        {
            var dm = viewmodel.ImportDQDM.Trim();
            if (string.IsNullOrEmpty(dm))
            {
                dm = viewmodel.ImportDQDM = UserContext.Instance.Account.DQDM;
            }
            var regionfrm = new RegionCodeDialog();
            regionfrm.IsModal = true;
            // The region dialog gets a fixed size of 1000 by 600.
            regionfrm.Width = 1000;
            regionfrm.Height = 600;
            regionfrm.BottomCtrlVisible = true;
            regionfrm.OnOKHandler += SetDataByRegionInfo;
            // Loaded with the same region code fallback as the school picker.
            regionfrm.LoadData(dm, false);
            this.Container.Children.Add(regionfrm);
        }
        #endregion
    }
}
