/*
 * Imports a zipped code package into the current account's database after checking the package
 * file name against that account. On load the control reads the account type and root unit code
 * from the target database, then fills the view model and the account code fields. The view's
 * command strings drive file selection, import and cancel. OpenZip parses the file name with one
 * of two patterns, asks the user to confirm, starts a CodeImportProcesser and shows its progress
 * and outcome through the processer's events. The processer field is non-null while an import
 * started here is treated as running, and CancelClosing, Running and CancelProcess all read it.
 */
using Beldevo.Model;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Code;
using IxvoLia.DataAccess.Region;
using IxvoLia.DataAccess.School;
using IxvoLia.Model;
using GalaSoft.MvvmLight.Command;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace Beldevo.Year_2018_Rep.Module.dmdr
{
    /// <summary>
    /// CodeImporter.xaml 的交互逻辑
    /// </summary>
    public partial class CodeImporter : UserControl
    {
        private CodeImporterViewModel viewModel;
        /// <summary>
        /// Set when an import starts and cleared when it completes or is cancelled; Running and
        /// CancelClosing test whether it is null.
        /// </summary>
        private CodeImportProcesser processer;
        private string _targetDatabase;
        /// <summary>
        /// Database name passed to the app variable and region lookups on load and to the import
        /// itself, so it has to be set before the Loaded event fires.
        /// </summary>
        public string targetDatabase
        {
            get
            {
                return this._targetDatabase;
            }
            set
            {
                this._targetDatabase = value;
            }
        }
        /// <summary>
        /// 1 means a region account and selects the region pattern; any other value, including the
        /// 0 left by a failed parse, means a school account.
        /// </summary>
        private int accountType;
        private string accountdqdm;
        /// <summary>
        /// Code the package name must match: the region code for a region account, the school code
        /// otherwise.
        /// </summary>
        private string accountdwdm;
        private string accountdwmc;
        /// <summary>
        /// Matches a region package name with the extension removed, such as DQDM_11_Name_V3_2018:
        /// group 1 is a code of 2, 4, 6 or 9 characters (11), group 2 is a name of at least two
        /// characters (Name), and group 3 is the version digits (3). IgnoreCase lets the prefix and
        /// the letters be in any case.
        /// </summary>
        private Regex regionFileNameRegex = new Regex(@"^DQDM_([A-Z0-9]{2}|[A-Z0-9]{4}|[A-Z0-9]{6}|[A-Z0-9]{9})_([\u4e00-\u9fa5A-Za-z0-9]+[\u4e00-\u9fa5A-Za-z0-9()\[\]_（）,，]+)_V(\d+)_2018$", RegexOptions.IgnoreCase);
        /// <summary>
        /// Matches a school package name: group 1 is the region code, group 2 the region name,
        /// group 3 an 11-character school code, group 4 the school name and group 5 the version;
        /// OpenZip reads groups 1, 3, 4 and 5.
        /// </summary>
        private Regex schoolFileNameRegex = new Regex(@"^DWDM_([A-Z0-9]{2}|[A-Z0-9]{4}|[A-Z0-9]{6}|[A-Z0-9]{9})_([\u4e00-\u9fa5A-Za-z0-9]+[\u4e00-\u9fa5A-Za-z0-9()\[\]_（）,，]+)_([A-Z0-9]{11})_([\u4e00-\u9fa5A-Za-z0-9]+[\u4e00-\u9fa5A-Za-z0-9()\[\]_（）,，]+)_V(\d+)_2018$", RegexOptions.IgnoreCase);
        public CodeImporter()
        {
            this.InitializeComponent();
            viewModel = new CodeImporterViewModel();
            // All view actions go through this single command, and its string argument picks the
            // branch in CommandObjectArgExecute.
            viewModel.CommandObjectArg = new RelayCommand<object>(CommandObjectArgExecute);
            this.DataContext = viewModel;
            this.Loaded += new RoutedEventHandler(CodeImporter_Loaded);
            this.Unloaded += new RoutedEventHandler(CodeImporter_Unloaded);
        }
        /// <summary>
        /// Lets the host window veto closing. With no import it returns false; otherwise the user
        /// must confirm cancelling twice, and if either answer is No the close is cancelled and
        /// true is returned.
        /// </summary>
        public bool CancelClosing(CancelEventArgs e)
        {
            if (processer == null)
            {
                return false;
            }

            if (!CancelProcessWarn())
            {
                e.Cancel = true;
                return e.Cancel;
            }

            return false;
        }
        /// <summary>
        /// Returns true when the processer field holds no import and false while it holds one.
        /// </summary>
        public bool Running()
        {
            if (processer == null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private void CodeImporter_Loaded(object sender, RoutedEventArgs e)
        {
            var dalcode = DALResolver.Instance.Resolve<IDALCode>();
            ModelAPPVar var = dalcode.GetAppVar("accounttype", this.targetDatabase);
            var rootdwdm = dalcode.GetAppVar("rootdwdm", this.targetDatabase);
            // Both app variables must exist; if either is missing the account is reported as
            // invalid and the account code fields stay null, so a later import cannot pass the
            // unit code comparison.
            if (var != null && rootdwdm != null)
            {
                // If the value is not a number, TryParse leaves accountType at 0, which sends the
                // account down the school branch.
                int.TryParse(var.Value, out accountType);
                if (accountType == 1)
                {
                    var dalregion = DALResolver.Instance.Resolve<IDALRegion>();
                    ModelRegionInfo region = dalregion.Select(rootdwdm.Value, false, "regioninfo",this.targetDatabase);

                    if (region != null)
                    {
                        viewModel.CodeDQDM = region.DQDM;
                        viewModel.CodeVersion = region.Ver.ToString();
                        accountdqdm = region.DQDM;
                        // For a region account the region code also serves as the unit code that
                        // OpenZip compares with the package.
                        accountdwdm = region.DQDM;
                        accountdwmc = region.DQMC;
                    }
                }
                else
                {
                    var dalschool = DALResolver.Instance.Resolve<IDALSchool>();
                    ModelSchoolInfo school = dalschool.Select(rootdwdm.Value, false, "", "schoolinfo");

                    if (school != null)
                    {
                        viewModel.CodeDQDM = school.XXDM;
                        viewModel.CodeVersion = school.Ver.ToString();
                        accountdqdm = school.DQDM;
                        accountdwdm = school.XXDM;
                        accountdwmc = school.XXMC;
                    }
                }
            }
            else
            {
                MessageBox.Show("账套内代码信息为空，为非法账套！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            
        }
        private void CodeImporter_Unloaded(object sender, RoutedEventArgs e)
        {
            CancelProcess();
        }

        /// <summary>
        /// Dispatches the view's command strings; any other string is ignored.
        /// </summary>
        private void CommandObjectArgExecute(object cmd)
        {
            switch (cmd.ToString())
            {
                case "open":
                    {
                        var dialog = new OpenFileDialog();
                        dialog.DefaultExt = ".zip";
                        if (dialog.ShowDialog() == true)
                        {
                            viewModel.PackageFilePath = dialog.FileName;
                        }
                    }
                    break;
                case "import":
                    {
                        if (string.IsNullOrEmpty(viewModel.PackageFilePath))
                        {
                            MessageBox.Show("请选择一个文件包");
                            return;
                        }
                        OpenZip();
                    }
                    break;
                case "cancel":
                    {
                        CancelProcessWarn();
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Checks the chosen package name against the account, asks for confirmation and starts the
        /// background import; every rejection or No answer returns before anything is started or
        /// written.
        /// </summary>
        private void OpenZip()
        {
            string dirPath = viewModel.PackageFilePath;
            string nameWithoutExt = System.IO.Path.GetFileNameWithoutExtension(dirPath);
            string dqdm = "";
            // Holds the unit code read from the package; the field with the same name, reached
            // through this., holds the account's code.
            string accountdwdm = "";
            string newdwmc = "";
            long lVer = 0;
            Boolean isin = false;
            if (accountType == 0)
            {
                if (!schoolFileNameRegex.IsMatch(nameWithoutExt))
                {
                    MessageBox.Show("当前包不是学校完整代码包");
                    return;
                }
                var matchResult = schoolFileNameRegex.Match(nameWithoutExt);
                dqdm = matchResult.Groups[1].Value;
                accountdwdm = matchResult.Groups[3].Value;
                newdwmc = matchResult.Groups[4].Value;
                // The pattern allows only digits here, so parsing fails only when the number is
                // too large for a long, and then it throws.
                lVer = long.Parse(matchResult.Groups[5].Value);

                // The comparison ignores case, so a package code written in lower case still
                // matches.
                if (string.Compare(accountdwdm, this.accountdwdm, true) != 0)
                {
                    MessageBox.Show("单位代码不匹配");
                    return;
                }

                if (MessageBox.Show("导入代码需要一段时间，确定是否导入代码", "警告", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                {
                    return;
                }
                isin = true;
            }
            else
            {
                if (!regionFileNameRegex.IsMatch(nameWithoutExt))
                {
                    MessageBox.Show("当前包不是地区完整代码包");
                    return;
                }
                var matchResult = regionFileNameRegex.Match(nameWithoutExt);
                dqdm = matchResult.Groups[1].Value;
                newdwmc = matchResult.Groups[2].Value;
                lVer = long.Parse(matchResult.Groups[3].Value);
                // The region code from the package must equal the account's region code, which
                // Loaded stored in the unit code field.
                if (string.Compare(dqdm, this.accountdwdm, true) != 0)
                {
                    MessageBox.Show("单位代码不匹配");
                    return;
                }
                // The region code is also passed to Begin as the unit code.
                accountdwdm = dqdm;
                if (MessageBox.Show("导入代码需要一段时间，确定是否导入代码", "警告", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                {
                    return;
                }
                isin = true;
            }

            // Every path that would leave isin false has already returned, so this block and the
            // app variable update always run together.
            if (isin)
            {
                processer = new CodeImportProcesser();
                // Handlers are attached before Begin, and the completion handler detaches them
                // again.
                processer.ProgressChanged += processer_ProgressChanged;
                processer.RunWorkerCompleted += processer_RunWorkerCompleted;
                processer.Begin(this.targetDatabase,accountType, dqdm, accountdwdm, newdwmc, lVer, dirPath, UserContext.Instance.CurrentYear);
                viewModel.LoadingVisible = true;
            }
            // "1" blocks submission until the analysis tables are built again (004 DataTransferViewModeBase.ValidateFXB),
            // so it is set as the import starts: a failed or cancelled import may already have changed the codes.
            updateAppVar();
        }

        /// <summary>
        /// Takes the worker from sender because CancelProcess may already have cleared the field. A
        /// cancellation is reported first, then an error, then success when Result converts to 1;
        /// any other result shows no message. In every case the loading panel is hidden and the
        /// handlers are detached.
        /// </summary>
        void processer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var processer = sender as CodeImportProcesser;
            if (processer.CancellationPending)
            {
                MessageBox.Show("代码导入取消");
            }
            else if (e.Error != null)
            {
                MessageBox.Show("代码导入失败：" + e.Error.Message);
            }
            else if (e.Result != null && Convert.ToInt32(e.Result) == 1)
            {
                // The displayed code and version are taken from the values the processer holds
                // after the import.
                viewModel.CodeDQDM = processer.dqdm;
                viewModel.CodeVersion = processer.packageVersion.ToString();
                MessageBox.Show("代码导入成功");
            }
            viewModel.LoadingVisible = false;
            processer.ProgressChanged -= processer_ProgressChanged;
            processer.RunWorkerCompleted -= processer_RunWorkerCompleted;
            this.processer = null;
        }

        void processer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The message travels in UserState; a report without one leaves the previous tip on
            // screen.
            if (e.UserState != null)
            {
                viewModel.LoadingTip = e.UserState.ToString();
            }
        }
        /// <summary>
        /// Requests cancellation and drops the reference at once, so Running and CancelClosing
        /// treat the import as over while the worker may still be finishing; when it ends, the
        /// completion handler cleans up through sender.
        /// </summary>
        public void CancelProcess()
        {
            if (processer != null)
            {
                processer.CancelAsync();
                processer = null;
            }
        }
        /// <summary>
        /// Asks the same question twice and cancels only if both answers are Yes, returning whether
        /// it cancelled. With no import running it still asks, and CancelProcess then does nothing.
        /// </summary>
        private bool CancelProcessWarn()
        {
            if (MessageBox.Show("取消可能导致代码不完整，是否确定取消", "警告", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                if (MessageBox.Show("取消可能导致代码不完整，是否确定取消", "警告", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    CancelProcess();
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Stores submit_enable with the value 1 through the code data layer, adding the key or
        /// updating it.
        /// </summary>
        public void updateAppVar()
        {
            ModelAPPVar modelAppVar = new ModelAPPVar();
            modelAppVar.KeyName = "submit_enable";
            modelAppVar.Value = "1";
            DALResolver.Instance.Resolve<IDALCode>().AppVarAddOrUpdate(modelAppVar, null, "");
        }
    }
}
