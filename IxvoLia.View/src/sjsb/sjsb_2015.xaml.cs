/*
 * Window logic for the data-report screen. It creates the view model and sets labels and
 * visibility according to the account type. It handles the view model's button arguments:
 * "shangbao" counts units without data, optionally shows a confirmation window, and then starts
 * UpLoadData. When the packaging task ends, its outcome is handled on the dispatcher, showing
 * cancel or fault messages, validation feedback, and then either an FTP upload on a background
 * thread or an offer to open the output folder. Closing is refused while the loading state is
 * shown.
 */
using Beldevo.Model.Commen;
using Beldevo.Model.Enums;
using IxvoLia.Common;
using IxvoLia.Configuration;
using IxvoLia.FtpService;
using IxvoLia.View.SchoolNoData;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using WPF.MDI;

namespace IxvoLia.View.sjsb
{
    /// <summary>
    /// sjsb_2015.xaml 的交互逻辑
    /// </summary>
    public partial class sjsb_2015 : MdiChild
    {
        public sjsbViewModel_2015 viewmodel;

        public sjsb_2015()
        {
            // Set before InitializeComponent, so the value is already true while the controls are
            // built.
            CommenTableName.HasfxbLastyear = true;
            InitializeComponent();
            this.HideMaxMinBox();
            this.InitControl();
        }

        private void InitControl()
        {
            //data bind 
            viewmodel = new sjsbViewModel_2015();
            // The radio button is checked to match the view model's initial IsValidate value of
            // true.
            viewmodel.IsValidate = true;
            radValidYes.IsChecked = true;
            this.DataContext = viewmodel;
            DefaultPathHelper helper = new DefaultPathHelper(TransferTypeExEnum.数据上报);

            // The output path starts from the saved default for data reporting and is copied to
            // the view model's CunChuLuJing, which is used when the package is built.
            txtCunChuLuJingValue.Text = helper.GetDefaultPath();
            viewmodel.CunChuLuJing = txtCunChuLuJingValue.Text;

            lblYearValue.Text = UserContext.Instance.CurrentYear.ToString();
            // School accounts show the school code and name and hide region-only options;
            // administration accounts hide the school labels and show the extra data option, which
            // is hidden again for data-analysis users. Any other account type matches neither
            // branch and keeps the XAML defaults.
            switch (UserContext.Instance.Account.Type)
            {
                case (sbyte)IxvoLia.Model.Enums.AccountTypeOptions.School:
                    //学校
                    lblSchoolCode.Visibility = System.Windows.Visibility.Visible;
                    lblSchoolCodeValue.Visibility = System.Windows.Visibility.Visible;
                    lblSchoolName.Visibility = System.Windows.Visibility.Visible;
                    lblSchoolNameValue.Visibility = System.Windows.Visibility.Visible;
                    viewmodel.ShowValidatej3j4j5 = false;
                    viewmodel.ShowReport = false;
                    btnKongXueXiao.Visibility = System.Windows.Visibility.Hidden;
                    radDataj3j4j5.Visibility = System.Windows.Visibility.Hidden;
                    lblfxbLastyear.Visibility = System.Windows.Visibility.Hidden;
                    cbxfxbLastyear.Visibility = System.Windows.Visibility.Hidden;
                    lblSchoolCodeValue.Text = UserContext.Instance.Account.DWDM;
                    lblSchoolNameValue.Text = UserContext.Instance.Account.DWMC;
                    lblReginCodeValue.Text = UserContext.Instance.Account.DQDM;
                    lblReginNameValue.Text = UserContext.Instance.Account.DQMC;
                    break;
                case (sbyte)IxvoLia.Model.Enums.AccountTypeOptions.Administration:
                    //地区
                    lblSchoolCode.Visibility = System.Windows.Visibility.Hidden;
                    lblSchoolCodeValue.Visibility = System.Windows.Visibility.Hidden;
                    lblSchoolName.Visibility = System.Windows.Visibility.Hidden;
                    lblSchoolNameValue.Visibility = System.Windows.Visibility.Hidden;
                    viewmodel.ShowValidatej3j4j5 = true;
                    viewmodel.ShowReport = true;
                    radDataj3j4j5.Visibility = System.Windows.Visibility.Visible;
                    lblReginCodeValue.Text = UserContext.Instance.Account.DQDM;
                    lblReginNameValue.Text = UserContext.Instance.Account.DQMC;
                    //地区用户进行区域分析报告时，隐藏部分数据选项
                    if (IxvoLia.Common.ReporterHelper.GetUserTypeDetail("", UserContext.Instance.Account.DQDM) == Model.Enums.UserTypeDetailEnum.DataAnalysis)
                    {
                        radDataj3j4j5.Visibility = System.Windows.Visibility.Hidden;
                    }
                    break;
            }

            // These handlers are attached once here; the string command handler is attached in
            // Loaded instead, so that it can be detached on Unloaded.
            this.Loaded += MdiChild_Loaded;
            this.Unloaded += MdiChild_Unloaded;
            viewmodel.OnZipTaskFinished += vm_OnZipTaskFinished;
            this.Closing += Dmdr_2015_Closing;
        }

        void Dmdr_2015_Closing(object sender, RoutedEventArgs e)
        {
            // e is treated as the MDI library's ClosingEventArgs; setting Cancel keeps the window
            // open while a task is running.
            var CLE = e as ClosingEventArgs;
            if (viewmodel.ShowLoading)
            {
                MessageBox.Show("请先取消任务");
                CLE.Cancel = true;
            }
        }

        /// <summary>
        /// 执行结束动作
        /// </summary>
        /// <param name="obj"></param>
        private void vm_OnZipTaskFinished(Task<String> obj)
        {
            var vm = this.viewmodel;
            // OnZipTaskFinished is raised from a task continuation, so all UI work is marshalled
            // to this window's dispatcher.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                // The outcome is checked in this order: cancelled, faulted, validation failed,
                // then success.
                if (obj.IsCanceled)
                {
                    MessageBox.Show(Application.Current.MainWindow, "取消数据上报任务成功！", "提示");
                }
                else
                {
                    if (obj.IsFaulted)
                    {
                        // obj.Exception is an AggregateException, and its InnerException gives the
                        // underlying error, such as the CheckZip failure rethrown in ZipJTable.
                        MessageBox.Show(Application.Current.MainWindow, "执行数据上报失败，结束任务！原因：" + obj.Exception.InnerException.Message, "提示");
                    }
                    else
                    {
                        if (!vm.ValidateOk)
                        {
                            MessageBox.Show(Application.Current.MainWindow, vm.ValidateMsg);
                            // When validation reports no data, the empty-unit window is opened
                            // through its button handler, which does nothing while the button is
                            // hidden, as it is for school accounts.
                            if (vm.ValidateMsg == sjsb.DataTransferViewModeBase.NODataMsg)
                            {
                                btnKongXueXiao_Click(null, null);
                            }
                        }
                        else
                        {
                            #region 网络上传
                            if (vm.IsNetworkReporting)
                            {
                                // The upload runs on its own background thread so the dispatcher
                                // is not blocked; the thread sets ShowLoading itself, and the
                                // finally resets it whether the upload succeeds or throws.
                                Thread thread = new Thread(new ThreadStart(() =>
                                    {
                                        vm.ShowLoading = true;
                                        vm.LoadingContent = "数据上传至服务器...";
                                        try
                                        {
                                        var ftp = new IxvoLia.FtpService.FtpServiceViewModel();
                                        // When the connection check fails, the thread ends without
                                        // showing a message.
                                        if (ftp.CheckNetWorkConnect())
                                        {
                                            // The remote directory is derived from the account's
                                            // region code and must exist or be created before the
                                            // upload; the local package is deleted only after
                                            // FtpUploadBroken returns without throwing.
                                            string des = ftp.splitPath(UserContext.Instance.Account.DQDM);
                                            if (ftp.CreateAndCheckDirectory(des))
                                            {
                                                ftp.FtpUploadBroken(vm.TempFilePath, des, null);
                                                File.Delete(vm.TempFilePath);
                                                MessageBox.Show("上传成功！");
                                            }
                                            else
                                            {
                                                MessageBox.Show("创建文件夹失败");
                                            }
                                        }
                                        }
                                        catch (Exception ex)
                                        {
                                            MessageBox.Show("上传失败！原因：" + ex.Message);
                                        }
                                        finally
                                        {
                                            vm.ShowLoading = false;
                                        }
                                    }));
                                thread.IsBackground = true;
                                thread.Start();
                            }
                            #endregion
                            else
                            {
                                // A null or empty result means packaging succeeded, and
                                // Process.Start on the folder path opens that folder in the shell;
                                // any other result text is shown as it is.
                                if (String.IsNullOrEmpty(obj.Result))
                                {
                                    if (MessageBox.Show(Application.Current.MainWindow, "打包结束，是否打开文件所在文件夹？", "提示", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                                    {
                                        Process.Start(vm.CunChuLuJing);
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(Application.Current.MainWindow, obj.Result, "提示", MessageBoxButton.OK);
                                }
                            }
                        }
                    }
                }
            }));
        }

        /// <summary>
        /// 弹出自定义显示窗口
        /// </summary>
        private void ShowZDYSchoolNoData()
        {
            // Opens the custom no-data window only when the view model has counted at least one
            // such unit.
            if (viewmodel.ZDYschoolnodataCount > 0)
            {
                SchoolNoData.ZDYSchoolNoData jblrzt_2015 = new SchoolNoData.ZDYSchoolNoData();
                jblrzt_2015.IsModal = true;
                this.Container.Children.Add(jblrzt_2015);
            }
        }

        /// <summary>
        /// WPF-Mdi包Mdi窗体加载
        /// </summary>
        /// <param name="sender">加载的Window控件对象</param>
        /// <param name="e">对象参数</param>
        void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing the handler before adding it keeps a single subscription even when Loaded
            // fires more than once.
            viewmodel.StringArgCommandHandler -= this.OnStringArgCommandHandler;
            viewmodel.StringArgCommandHandler += this.OnStringArgCommandHandler;
            this.Title = "数据上报";
        }

        /// <summary>
        /// WPF-Mdi包Mdi窗体卸载
        /// </summary>
        /// <param name="sender">卸载的Window控件对象</param>
        /// <param name="e">对象参数</param>
        void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
            if (viewmodel != null)
            {
                // Detaching on Unloaded stops a closed window from handling view-model commands.
                viewmodel.StringArgCommandHandler -= this.OnStringArgCommandHandler;
            }
        }

        /// <summary>
        /// 字符串参数处理
        /// </summary>
        /// <param name="args">传递的参数</param>
        void OnStringArgCommandHandler(String args)
        {
            switch (args)
            {
                // "Cancel" closes the window and "shangbao" starts reporting; any other argument
                // is ignored.
                case "Cancel":
                    this.Close();
                    break;
                case "shangbao":
                    //判断是否为网络上传
                    if (viewmodel.IsNetworkReporting)
                    {
                        // For network reporting, the package is written to a fixed local folder
                        // instead of the chosen path, and it is deleted there after a successful
                        // upload.
                        viewmodel.CunChuLuJing = @"C:\ProgramData\";
                    }
                    // The no-data count must be fetched before the check below; when it is
                    // positive, the upload starts only from the window's OK handler, which closes
                    // that window first.
                    viewmodel.GetNoDataCount(UserContext.Instance.Account.DQDM);
                    //弹出自定义显示窗口
                    if (viewmodel.ZDYschoolnodataCount > 0)
                    {
                        IxvoLia.View.SchoolNoData.ZDYSchoolNoData zdyview = new IxvoLia.View.SchoolNoData.ZDYSchoolNoData();
                        zdyview.OnOKHandler += o =>
                                                   {
                                                       zdyview.Close();//关闭窗口
                                                       viewmodel.UpLoadData();
                                                   };
                        zdyview.IsModal = true;
                        this.Container.Children.Add(zdyview);
                    }
                    else
                    {
                        viewmodel.UpLoadData();
                    }
                    break;
            }
        }

        private void btnBrowserFenXiBaoGao_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "选择分析报告";
            dialog.Multiselect = false;//禁止多选
            // The last filter entry combines all three document types; only one file can be
            // chosen, and its path goes to both the view model and the text box.
            dialog.Filter = "office(2003-2007)|*.doc;*.docx|WPS|*.wps|PDF|*.pdf|ALL|*.doc;*.docx;*.wps;*.pdf";
            if (dialog.ShowDialog() == true)
            {
                viewmodel.FenXiBaoGao = dialog.FileName;
                txtFenXiBaoGaoValue.Text = dialog.FileName;
            }
        }

        private void btnBrowserCunChuLuJing_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();
            DefaultPathHelper helper = new DefaultPathHelper(TransferTypeExEnum.数据上报);
            // A non-empty saved default preselects the folder; a confirmed choice updates the text
            // box, the view model and the saved default.
            if (helper.GetDefaultPath().Length > 0)
            {
                fbd.SelectedPath = helper.GetDefaultPath();
            }
            if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtCunChuLuJingValue.Text = fbd.SelectedPath;
                viewmodel.CunChuLuJing = txtCunChuLuJingValue.Text;
                helper.SetDefaultPath(fbd.SelectedPath);
            }
        }

        private void btnKongXueXiao_Click(object sender, RoutedEventArgs e)
        {
            // Nothing happens while the button is not visible; otherwise the empty-unit window
            // opens with type 1, or 3 when the extra data option is checked.
            if (btnKongXueXiao.Visibility == System.Windows.Visibility.Visible)
            {
                int type = 1;

                if (radDataj3j4j5.IsChecked == true)
                {
                    type = 3;
                }
                Jblrzt_2015 jblrzt_2015 = new Jblrzt_2015(type);
                jblrzt_2015.IsModal = true;
                this.Container.Children.Add(jblrzt_2015);
            }
        }
    }
}
