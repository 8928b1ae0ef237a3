/*
 * Provides the window where a user picks which data to send down and where the package goes, then
 * reports how that run ended. It creates a DataExportViewModel2015 and binds the view to it. The
 * radio buttons, the folder browser and the school and region picker dialogs write the transfer
 * type, codes, names and storage path into that view model. The view model's OnExportTaskFinished
 * event drives the result messages. Closing the window is refused while the view model's
 * ShowLoading flag is set, so a running task has to be cancelled first.
 */
using Beldevo.Common;
using Beldevo.Configuration;
using Beldevo.Model._2015;
using Beldevo.Model.Enums;
using System;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;

using System.Diagnostics;
using LogHelper = Beldevo.Year_2017_Rep.Common.LogHelper;

namespace Beldevo.Module2015.DataExport
{
    /// <summary>
    /// 数据下发
    /// </summary>
    public partial class sjxf_2015 : MdiChild
    {
        private DataExportViewModel2015 viewmodel;
        public sjxf_2015()
        {
            this.InitializeComponent();
            this.HideMaxMinBox();

            // InitControl creates the view model, so it has to run before the event subscription
            // below, which would otherwise dereference a null field.
            this.InitControl();

            viewmodel.OnExportTaskFinished += new Action<System.Threading.Tasks.Task<string>>(vm_OnExportTaskFinished);
            this.Closing += new RoutedEventHandler(Dmdr_2015_Closing);
        }

        void Dmdr_2015_Closing(object sender, RoutedEventArgs e)
        {
            ClosingEventArgs args = e as ClosingEventArgs;
            // While ShowLoading is true the close is cancelled and the user is told to cancel the
            // task first.
            if (viewmodel.ShowLoading)
            {
                MessageBox.Show("请先取消任务");
                args.Cancel = true;
            }
        }

        /// <summary>
        /// The task outcome is checked in a fixed order: cancelled, then faulted, then the view
        /// model's validation result, then the task's string result. A faulted task logs every
        /// inner exception after its message.
        /// </summary>
        void vm_OnExportTaskFinished(System.Threading.Tasks.Task<string> obj)
        {
            if (obj.IsCanceled)
            {
                MessageBox.Show("取消数据传输任务成功！", "提示");
            }
            else
            {
                if (obj.IsFaulted)
                {
                    MessageBox.Show("执行数据传输失败，结束任务！", "提示");
                    foreach (var e in obj.Exception.InnerExceptions)
                    {
                        LogHelper.GetLogHelper().WriteException(e);
                    }
                }
                else
                {
                    if (!viewmodel.ValidateOk)
                    {
                        // The no-data validation message gets its own prompt asking for an
                        // empty-data explanation; any other validation message is shown as it is.
                        if (DataReport.DataTransferViewModeBase.NODataMsg == viewmodel.ValidateMsg)
                        {
                            MessageBox.Show("下发提示：存在无数据单位，请填写空数据说明。");
                            return;
                        }
                        MessageBox.Show(viewmodel.ValidateMsg);
                        return;
                    }

                    // A null or empty result counts as success and offers to open CunChuLuJing;
                    // any other text is shown to the user as the outcome.
                    if (string.IsNullOrEmpty(obj.Result))
                    {
                        if (MessageBoxResult.OK == MessageBox.Show("打包结束，是否打开文件所在文件夹？", "提示", MessageBoxButton.OKCancel))
                        {
                            Process.Start(viewmodel.CunChuLuJing);
                        }
                    }
                    else
                    {
                        MessageBox.Show(obj.Result);
                    }
                }
            }
        }

        /// <summary>
        /// Defaults to the account's own region with no school and hides the school fields,
        /// matching the initial stepwise selection.
        /// </summary>
        private void InitControl()
        {
            this.Title = "数据下发";
            viewmodel = new DataExportViewModel2015();
            this.DataContext = viewmodel;

            radZhuJi.IsChecked = true;
            radDataAll.IsChecked = true;
            lblYearValue.Text = UserContext.Instance.CurrentYear.ToString();

            lblSchoolCode.Visibility = System.Windows.Visibility.Collapsed;
            lblSchoolCodeValue.Visibility = System.Windows.Visibility.Collapsed;
            lblSchoolName.Visibility = System.Windows.Visibility.Collapsed;
            lblSchoolNameValue.Visibility = System.Windows.Visibility.Collapsed;

            lblGetLevel.IsEnabled = true;
            radZhuJi.IsEnabled = true;
            radSchool.IsEnabled = true;
            radRegion.IsEnabled = true;

            viewmodel.ImportDQDM = UserContext.Instance.Account.DQDM;
            viewmodel.ImportDQMC = lblReginNameValue.Text = UserContext.Instance.Account.DQMC;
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
        /// Shared by all three transfer-type radio buttons. It first hides every school and picker
        /// control, clears the school code and name and enables the code fields, then shows or
        /// disables only what the checked mode needs.
        /// </summary>
        private void SetviewmodelData()
        {
            lblSchoolCode.Visibility = System.Windows.Visibility.Collapsed;
            lblSchoolCodeValue.Visibility = System.Windows.Visibility.Collapsed;
            lblSchoolName.Visibility = System.Windows.Visibility.Collapsed;
            lblSchoolNameValue.Visibility = System.Windows.Visibility.Collapsed;
            btnReginCode.Visibility = System.Windows.Visibility.Collapsed;
            btnSchoolCodee.Visibility = System.Windows.Visibility.Collapsed;

            viewmodel.ImportXXDM = "";
            viewmodel.ImportXXMC = lblSchoolNameValue.Text = "";
            lblSchoolCodeValue.IsEnabled = true;
            lblSchoolNameValue.IsEnabled = true;
            lblReginNameValue.IsEnabled = true;
            lblReginCodeValue.IsEnabled = true;

            // Stepwise mode locks the code fields and resets the region to the account's region,
            // undoing any region picked earlier.
            if (radZhuJi.IsChecked == true)
            {
                lblSchoolCodeValue.IsEnabled = false;
                lblSchoolNameValue.IsEnabled = false;
                lblReginNameValue.IsEnabled = false;
                lblReginCodeValue.IsEnabled = false;
                viewmodel.ImportDQDM = UserContext.Instance.Account.DQDM;
                viewmodel.ImportDQMC = UserContext.Instance.Account.DQMC;
                viewmodel.TransferType = TransferTypeEnum.逐级接收;
                txtTip.Text = "数据下发时，下发所有地区的报表数据。";
            }
            else if (radSchool.IsChecked == true)
            {
                lblSchoolCode.Visibility = System.Windows.Visibility.Visible;
                lblSchoolCodeValue.Visibility = System.Windows.Visibility.Visible;
                lblSchoolName.Visibility = System.Windows.Visibility.Visible;
                lblSchoolNameValue.Visibility = System.Windows.Visibility.Visible;
                btnSchoolCodee.Visibility = System.Windows.Visibility.Visible;
                btnReginCode.Visibility = System.Windows.Visibility.Visible;
                viewmodel.TransferType = TransferTypeEnum.指定学校;
                viewmodel.ImportXXDM = "";
                txtTip.Text = "数据下发时，只下发指定学校的报表数据。";

            }
            else if (radRegion.IsChecked == true)
            {
                btnReginCode.Visibility = System.Windows.Visibility.Visible;
                viewmodel.TransferType = TransferTypeEnum.指定地区;
                txtTip.Text = "数据下发时，只下发指定地区的报表数据。";
            }
        }

        private void radDataAll_Checked(object sender, RoutedEventArgs e)
        {
            // Only this one range value is set here; unchecking leaves TransferRange as it was.
            if (radDataAll.IsChecked == true)
            {
                viewmodel.TransferRange = TransferRangeEnum.全部代码信息及数据;
            }
        }

        private void btnQuXiao_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnBrowserShuJuWenJian_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog folderDialog = new System.Windows.Forms.FolderBrowserDialog();

            // The dialog opens at the remembered path for this transfer type when one exists. The
            // chosen folder becomes both the view model's storage path and the new default.
            // Cancelling changes nothing.
            DefaultPathHelper defaultHelper = new DefaultPathHelper(TransferTypeExEnum.数据下发);
            if (defaultHelper.GetDefaultPath().Length > 0)
                folderDialog.SelectedPath = defaultHelper.GetDefaultPath();
            System.Windows.Forms.DialogResult result = folderDialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                txtShuJuWenJianValue.Text = folderDialog.SelectedPath;
                viewmodel.CunChuLuJing = txtShuJuWenJianValue.Text;
                defaultHelper.SetDefaultPath(folderDialog.SelectedPath);
            }
        }

        private void btnSchoolCodee_Click(object sender, RoutedEventArgs e)
        {
            // Receives the dialog as its first argument and closes it after copying the picked
            // school's region and school into the view model and labels.
            Action<object, ModelSchoolInfo> callBack = (obj, model) =>
            {
                viewmodel.ImportDQDM = model.DQDM;
                viewmodel.ImportDQMC = lblReginNameValue.Text = model.DQMC;
                viewmodel.ImportXXDM = model.XXDM;
                viewmodel.ImportXXMC = lblSchoolNameValue.Text = model.XXMC;
                (obj as MdiChild).Close();
            };

            string Importdqdm_ = viewmodel.ImportDQDM.Trim();
            // A blank region code falls back to the account's region and is written back to the
            // view model, so the dialog and the later export use the same region.
            if (string.IsNullOrEmpty(Importdqdm_))
            {
                Importdqdm_ = viewmodel.ImportDQDM = UserContext.Instance.Account.DQDM;
            }
            SchoolCode.SchoolCodeSingleDialog frm = new SchoolCode.SchoolCodeSingleDialog();
            frm.LoadData(Importdqdm_, false);
            frm.IsModal = true;
            frm.OnOKHandler += callBack;
            // The dialog opens as a modal MDI child of this window's container rather than as a
            // separate window.
            Container.Children.Add(frm);
        }

        /// <summary>
        /// Public so it can be attached to the region dialog's OK event. A null selection leaves
        /// the current region untouched. The school code is not cleared here.
        /// </summary>
        public void SetDataByRegionInfo(object ob, ModelRegionInfo regionInfo)
        {
            if (regionInfo != null)
            {
                viewmodel.ImportDQDM = regionInfo.DQDM;
                viewmodel.ImportDQMC = lblReginNameValue.Text = regionInfo.DQMC;
            }
        }

        private void btnReginCode_Click(object sender, RoutedEventArgs e)
        {
            string Importdqdm_ = "00";

            // Same fallback as the school picker: a blank region code is replaced by the account's
            // region before the dialog is loaded.
            Importdqdm_ = viewmodel.ImportDQDM.Trim();
            if (string.IsNullOrEmpty(Importdqdm_))
            {
                Importdqdm_ = viewmodel.ImportDQDM = UserContext.Instance.Account.DQDM;
            }

            Region.RegionSelectDialog win2 = new Region.RegionSelectDialog();
            win2.IsModal = true;
            win2.Width = 1000;
            win2.Height = 600;
            win2.BottomCtrlVisible = true;
            win2.OnOKHandler += this.SetDataByRegionInfo;
            win2.LoadData(Importdqdm_,false);
            this.Container.Children.Add(win2);
        }
    }
}
