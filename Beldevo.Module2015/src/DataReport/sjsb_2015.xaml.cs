/*
 * Runs an MDI child window that prepares and reports on a data packaging task driven by
 * DataReportViewModel. The constructor calls InitControl, which creates the view model, binds it
 * as DataContext, fills the storage path from DefaultPathHelper, and shows or hides controls by
 * account type. InitControl also wires Loaded, Unloaded, Closing and the view model's
 * OnZipTaskFinished. Loaded and Unloaded attach and detach the string command handler, whose
 * "Cancel" closes the window. Closing is refused while ShowLoading is true. The browse buttons
 * write each chosen path to both a text box and the view model.
 */
using IxvoLia.BusinessRelatedControl;
using Beldevo.Common;
using Beldevo.Configuration;
using Beldevo.Model.Enums;
using Beldevo.Module.nfsjbgl;
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Media.Animation;
using WPF.MDI;
using System.Diagnostics;
using System.Windows.Controls;
using Beldevo.Module;
using System.Windows.Threading;
using System.Threading.Tasks;

namespace Beldevo.Module2015.DataReport
{
    public partial class sjsb_2015 : MdiChild
    {
        /// <summary>
        /// Created once in InitControl and never replaced; Unloaded still checks it for null before
        /// detaching.
        /// </summary>
        public DataReportViewModel viewmodel;
        public sjsb_2015()
        {
            InitializeComponent();
            this.HideMaxMinBox();
            // Must follow InitializeComponent, since InitControl reads and sets the named XAML
            // controls.
            InitControl();
        }

        private void InitControl()
        {
            viewmodel = new DataReportViewModel();
            // Validation starts on, and the matching radio button is checked so the view and view
            // model agree.
            viewmodel.IsValidate = true;
            radValidYes.IsChecked = true;
            this.DataContext = viewmodel;
            //用公共接口取得存储路径
            DefaultPathHelper defaultPath = new DefaultPathHelper(TransferTypeExEnum.数据上报);
            txtCunChuLuJingValue.Text = defaultPath.GetDefaultPath();
            // The storage path lives in both the text box and the view model; every place that
            // changes it sets both.
            viewmodel.CunChuLuJing = txtCunChuLuJingValue.Text;
            lblYearValue.Text = UserContext.Instance.CurrentYear.ToString();
            // The account's stored type is cast to UserTypeEnum; any value other than
            // DataCollector or Department hits default and leaves the controls as the XAML
            // declares them.
            UserTypeEnum usertype = (UserTypeEnum)UserContext.Instance.Account.Type;
            switch (usertype)
            {
                case UserTypeEnum.DataCollector:
                    lblSchoolCode.Visibility = Visibility.Visible;
                    lblSchoolCodeValue.Visibility = Visibility.Visible;
                    lblSchoolName.Visibility = Visibility.Visible;
                    lblSchoolNameValue.Visibility = Visibility.Visible;
                    viewmodel.ShowReport = false;
                    // Hiding btnKongXueXiao also turns btnKongXueXiao_Click into a no-op for this
                    // user type, because that handler acts only when the button is Visible.
                    btnKongXueXiao.Visibility = Visibility.Hidden;
                    radDataj3j4j5.Visibility = Visibility.Hidden;
                    lblSchoolCodeValue.Text = UserContext.Instance.Account.DWDM;
                    lblSchoolNameValue.Text = UserContext.Instance.Account.DWMC;
                    lblReginCodeValue.Text = UserContext.Instance.Account.DQDM;
                    lblReginNameValue.Text = UserContext.Instance.Account.DQMC;
                    break;
                case UserTypeEnum.Department:
                    lblSchoolCode.Visibility = Visibility.Hidden;
                    lblSchoolCodeValue.Visibility = Visibility.Hidden;
                    lblSchoolName.Visibility = Visibility.Hidden;
                    lblSchoolNameValue.Visibility = Visibility.Hidden;
                    viewmodel.ShowReport = true;
                    radDataj3j4j5.Visibility = Visibility.Visible;
                    lblReginCodeValue.Text = UserContext.Instance.Account.DQDM;
                    lblReginNameValue.Text = UserContext.Instance.Account.DQMC;
                    // Passes an empty first argument with the region code; when the result is
                    // JiaoYuBu, the radio just made visible is hidden again.
                    UserTypeDetailEnum typeDetail = ReporterHelper.GetUserTypeDetail("", UserContext.Instance.Account.DQDM);
                    if (typeDetail == UserTypeDetailEnum.JiaoYuBu)
                    {
                        radDataj3j4j5.Visibility = Visibility.Hidden;
                    }
                    break;
                default:
                    break;
            }
            this.Loaded += new RoutedEventHandler(MdiChild_Loaded);
            this.Unloaded += new RoutedEventHandler(MdiChild_Unloaded);
            viewmodel.OnZipTaskFinished += new System.Action<Task<string>>(vm_OnZipTaskFinished);
            this.Closing += Dmdr_2015_Closing;
        }

        /// <summary>
        /// Blocks closing while the view model reports a running task, so the window cannot go away
        /// under it.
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
        /// Checks run in a fixed order: cancelled, faulted, failed validation, then success. A null
        /// or empty Result means the package was written; any other text is shown as a message.
        /// </summary>
        void vm_OnZipTaskFinished(Task<string> obj)
        {
            if (obj.IsCanceled)
            {
                MessageBox.Show("取消数据上报任务成功！", "提示");
                return;
            }
            else if (obj.IsFaulted)
            {
                MessageBox.Show("执行数据上报失败，结束任务！", "提示");
                return;
            }
            else 
            {
                if (!viewmodel.ValidateOk)
                {
                    // The validation message goes through the Dispatcher. If it equals NODataMsg,
                    // the same call opens the btnKongXueXiao window, but only for users who can
                    // see that button.
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        MessageBox.Show(viewmodel.ValidateMsg);
                        if (viewmodel.ValidateMsg == DataTransferViewModeBase.NODataMsg)
                        {
                            this.btnKongXueXiao_Click(null, null);
                        }
                    }));
                    return;
                }

                if (String.IsNullOrEmpty(obj.Result))
                {
                    var dialogRlst=MessageBox.Show("打包结束，是否打开文件所在文件夹？", "提示", MessageBoxButton.OKCancel);
                    if (dialogRlst == MessageBoxResult.OK)
                    {
                        // Passing a folder path to Process.Start opens that folder in the system
                        // shell.
                        System.Diagnostics.Process.Start(viewmodel.CunChuLuJing);
                    }
                }
                else
                {
                    MessageBox.Show(obj.Result, "提示", MessageBoxButton.OK);
                }
                
            }
            
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps the handler attached once even if Loaded fires again.
            // Removal matches by target and method, so the new delegate removes the earlier one,
            // and removing one that is not attached does nothing.
            viewmodel.StringArgCommandHandler -= new System.Action<string>(OnStringArgCommandHandler);
            viewmodel.StringArgCommandHandler += new System.Action<string>(OnStringArgCommandHandler);
            this.Title = "数据上报";
        }

        private void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
            if (viewmodel == null)
                return;
            viewmodel.StringArgCommandHandler -= new System.Action<string>(OnStringArgCommandHandler);
        }

        /// <summary>
        /// Only "Cancel" has an effect; other command strings are ignored.
        /// </summary>
        private void OnStringArgCommandHandler(string args)
        {
            string tt = args;
            switch (tt)
            {
                case "Cancel":
                    this.Close();
                    break;
            }
        }
        //浏览分析报告
        private void btnBrowserFenXiBaoGao_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog ofsDlg = new OpenFileDialog();
            ofsDlg.Title = "选择分析报告";
            ofsDlg.Multiselect = false;
            // The last filter entry combines all the earlier extensions into one choice.
            ofsDlg.Filter = "office(2003-2007)|*.doc;*.docx|WPS|*.wps|PDF|*.pdf|ALL|*.doc;*.docx;*.wps;*.pdf";
            if (ofsDlg.ShowDialog() == true)
            {
                viewmodel.AnalysisReport = ofsDlg.FileName;
                txtFenXiBaoGaoValue.Text = ofsDlg.FileName;
            }
        }
        //浏览存储路径
        private void btnBrowserCunChuLuJing_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();

            DefaultPathHelper defaultPath = new DefaultPathHelper(Beldevo.Common.TransferTypeExEnum.数据上报);
            // The dialog opens at the saved path only when one exists; otherwise it keeps its own
            // default.
            if (defaultPath.GetDefaultPath().Length > 0)
            {
                dialog.SelectedPath = defaultPath.GetDefaultPath();
            }
            var sss = dialog.ShowDialog();
            if (sss == System.Windows.Forms.DialogResult.OK)
            {                
                txtCunChuLuJingValue.Text = dialog.SelectedPath;
                viewmodel.CunChuLuJing = txtCunChuLuJingValue.Text;
                // Saving the choice makes the next InitControl start with this folder.
                defaultPath.SetDefaultPath(dialog.SelectedPath);
            }
        }
        //空学校
        private void btnKongXueXiao_Click(object sender, RoutedEventArgs e)
        {
            if (this.btnKongXueXiao.Visibility == Visibility.Visible)
            {
                // Opens the child as a modal window in the same MDI container; it is a Jblrzt_2015
                // built with argument 1.
                jblrzt.Jblrzt_2015 child = new jblrzt.Jblrzt_2015(1);
                child.IsModal = true;
                this.Container.Children.Add(child);
            }
        }
    }
}
