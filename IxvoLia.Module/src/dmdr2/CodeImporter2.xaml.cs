/*
 * A user control that imports a full region code package from a zip file chosen by the user. On
 * load it shows the region code and version of the stored package. Import first checks that the
 * file name matches the package pattern and extracts the region code, region name and version.
 * After confirmation, it starts a CodeImportProcesser2 for the current year. The processer field
 * is the shared state: it is non-null while an import runs. Progress events update the loading
 * text, and completion reports the outcome, hides the loading panel and releases the processer.
 * The cancel paths request cancellation and clear the field.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Xml.Serialization;
using System.IO;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.ComponentModel;
using System.Windows.Threading;
using IxvoLia.Model.Account;
using System.Linq.Expressions;
using Beldevo.Model;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Code;
using IxvoLia.Model;
using IxvoLia.DataAccess.Region;
using IxvoLia.CustomControl;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using System.IO.Compression;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;
using IxvoLia.Unity;

namespace IxvoLia.Module.dmdr2
{
    /// <summary>
    /// CodeImporter.xaml 的交互逻辑
    /// </summary>
    public partial class CodeImporter2 : System.Windows.Controls.UserControl
    {
        private CodeImporterViewModel2 viewModel;
        private CodeImportProcesser2 processer;

        /// <summary>
        /// This value is handed to the processer when an import starts, so it must be set first.
        /// Otherwise the import runs with 0.
        /// </summary>
        private int year;
        /// <summary>
        /// 地区年份，即将导入代码的地区年份
        /// </summary>
        public int Year
        {
            get { return year; }
            set { year = value; }
        }

        /// <summary>
        /// 匹配地区代码文件名
        /// </summary>
        private Regex regionFileNameRegex = new Regex(@"^DQDM_([A-Z0-9]{2}|[A-Z0-9]{4}|[A-Z0-9]{6}|[A-Z0-9]{9})_([\u4e00-\u9fa5A-Za-z0-9]+[\u4e00-\u9fa5A-Za-z0-9()\[\]_（）,，]+)_V(\d+)$", RegexOptions.IgnoreCase);

        /// <summary>
        /// Every button routes through one command, and the command parameter string picks the
        /// action.
        /// </summary>
        public CodeImporter2()
        {
            InitializeComponent();

            viewModel = new CodeImporterViewModel2();
            viewModel.CommandObjectArg = new RelayCommand<object>(CommandObjectArgExecute);

            #region 数据绑定
            this.DataContext = viewModel;
            #endregion

            this.Loaded += new RoutedEventHandler(CodeImporter_Loaded);
            this.Unloaded += new RoutedEventHandler(CodeImporter_Unloaded);
        }

        /// <summary>
        /// With no import running this returns false and leaves e untouched. Otherwise the user
        /// must confirm cancelling twice. Declining sets e.Cancel and returns true. Accepting
        /// cancels the import and lets closing go ahead.
        /// </summary>
        public bool CancelClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (this.processer == null)
                return false;
            if (!this.CancelProcessWarn())
            {
                e.Cancel = true;
                return e.Cancel;
            }
            return false;
        }

        /// <summary>
        /// Returns true only when no processer is held.
        /// </summary>
        public bool Running()
        {
            if (this.processer == null)
                return true;
            return false;
        }

        #region 发布、操作事件
        private void CodeImporter_Loaded(object sender, RoutedEventArgs e)
        {
            //查询包版本号
            ModelAPPVar var = DALResolver.Instance.Resolve<IDALCode>().GetAppVar("rootdqdm", SqlHelper.DBCodeName);
            // When the "rootdqdm" value or its region info is missing, the labels keep their
            // defaults "无内置" and "无版本号".
            if (var != null)
            {
                ModelRegionInfo regionInfo = DALResolver.Instance.Resolve<IDALRegion>().Select(var.Value, true, "regioninfo", "");
                if (regionInfo != null)
                {
                    viewModel.CodeDQDM = regionInfo.DQDM;
                    viewModel.CodeVersion = regionInfo.Ver.ToString();
                }
            }
        }

        private void CodeImporter_Unloaded(object sender, RoutedEventArgs e)
        {
            // Unloading cancels any running import without asking.
            this.CancelProcess();
        }

        private void CommandObjectArgExecute(object cmd)
        {
            // Command names other than open, import and cancel do nothing.
            string cmdName = cmd.ToString();
            switch (cmdName)
            {
                //选择文件
                case "open":
                    OpenFileDialog fileDialog = new OpenFileDialog();
                    // DefaultExt only adds ".zip" when the typed name has no extension; it does
                    // not restrict which files can be chosen.
                    fileDialog.DefaultExt = ".zip"; //文件类型
                    if (fileDialog.ShowDialog() == true)
                    {
                        this.viewModel.PackageFilePath = fileDialog.FileName;
                    }
                    break;
                //导入
                case "import":
                    if (string.IsNullOrEmpty(this.viewModel.PackageFilePath))
                    {
                        MessageBox.Show("请选择一个文件包");
                        break;
                    }
                    this.OpenZip();                    
                    break;
                //取消
                case "cancel":
                    this.CancelProcessWarn();
                    break;
            }
        }

        private void OpenZip()
        {            
            string zipFilePath = this.viewModel.PackageFilePath;
            // The extension is removed before matching. For example, "DQDM_1101_Abc_V12.zip"
            // becomes "DQDM_1101_Abc_V12".
            string zipFileName = System.IO.Path.GetFileNameWithoutExtension(zipFilePath);
            //过滤
            if (!this.regionFileNameRegex.IsMatch(zipFileName))
            {
                MessageBox.Show("当前包不是地区完整代码包");                
                return;
            }
            //匹配包名
            Match m = this.regionFileNameRegex.Match(zipFileName);
            // The groups are the region code (2, 4, 6 or 9 letters or digits), the name, and the
            // version digits after "_V". For "DQDM_1101_Abc_V12" this gives "1101", "Abc" and 12.
            // Matching ignores case, and the name may contain underscores, so "DQDM_11_A_B_V3"
            // yields the name "A_B".
            string dqdm = m.Groups[1].Value;
            string dqmc = m.Groups[2].Value;
            // The regex only guarantees digits, so a digit run too long for a long makes Parse
            // throw an OverflowException.
            long packageVersion = long.Parse(m.Groups[3].Value);
            
            if (MessageBox.Show("导入代码需要一段时间，确定是否导入代码",
                "警告", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
            {
                // Declining here returns before any processer is created, so nothing is left
                // running.
                return;
            }

            //处理
            this.processer = new CodeImportProcesser2(this.year);
            // The handlers are attached before Begin so that no early progress or completion is
            // missed.
            this.processer.ProgressChanged += new ProgressChangedEventHandler(processer_ProgressChanged);
            this.processer.RunWorkerCompleted += new RunWorkerCompletedEventHandler(processer_RunWorkerCompleted);
            this.processer.Begin(dqdm, dqmc, packageVersion, zipFilePath);

            this.viewModel.LoadingVisible = true;
        }

        void processer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            CodeImportProcesser2 obj = sender as CodeImportProcesser2;
            // The sender is checked instead of the field, because CancelProcess clears the field
            // right after CancelAsync.
            if (obj.CancellationPending)
            {
                MessageBox.Show("代码导入取消");
            }
            else if (e.Error == null && e.Result != null
                    && Convert.ToInt32(e.Result) == 1)
            {
                this.viewModel.CodeDQDM = obj.dqdm;
                this.viewModel.CodeVersion = obj.packageVersion.ToString();
                MessageBox.Show("代码导入成功");
            }
            // The panel is hidden only when no newer import owns it. After a cancel the field is
            // already null, so the panel still hides.
            if (this.processer == null || this.processer == obj)
                this.viewModel.LoadingVisible = false;
            // Handlers are detached and the field cleared, unless a newer import already holds it,
            // so a later import starts from a fresh processer.
            obj.ProgressChanged -= new ProgressChangedEventHandler(processer_ProgressChanged);
            obj.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(processer_RunWorkerCompleted);
            if (this.processer == obj)
                this.processer = null;
        }

        void processer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Progress reported without a state object leaves the current tip unchanged.
            if (e.UserState != null)
            {                
                this.viewModel.LoadingTip = e.UserState.ToString();
            }
        }
        #endregion

        /// <summary>
        /// Cancellation is only requested here. Clearing the field at once lets a new import start,
        /// while the old worker still raises its completion event.
        /// </summary>
        public void CancelProcess()
        {
            if (this.processer != null)
            {
                this.processer.CancelAsync();
                this.processer = null;
            }
        }

        /// <summary>
        /// Both prompts must be answered Yes before anything is cancelled. The result is true only
        /// in that case.
        /// </summary>
        private bool CancelProcessWarn()
        {
            if (MessageBox.Show("取消可能导致代码不完整，是否确定取消",
                        "警告", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {//双重确定
                if (MessageBox.Show("取消可能导致代码不完整，是否确定取消",
                        "警告", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    this.CancelProcess();
                    return true;
                }
            }
            return false;
        }
    }
}
