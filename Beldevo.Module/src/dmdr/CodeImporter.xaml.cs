/*
 * A WPF control that lets the user pick a zipped code package and import it into targetDatabase
 * with a CodeImportProcesser. On load it reads the account type and root unit code from the
 * database's app variables and loads the matching region or school record; the codes from that
 * record later decide which packages are accepted. The import command checks the package file name
 * against the school or region pattern, compares the unit code in it with the account's, asks the
 * user to confirm, then starts the worker, whose progress text and completion update the view
 * model. The processer field is non-null only while an import is running.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

using Microsoft.Win32;
using System.IO;
using log4net;
using Beldevo.Model;
using CodeResult = System.Tuple<bool, int, string>;
using System.ComponentModel;
using System.Windows.Threading;
using Beldevo.Configuration;
using System.Text.RegularExpressions;


namespace Beldevo.Module.dmdr
{
    /// <summary>
    /// CodeImporter.xaml 的交互逻辑
    /// </summary>
    public partial class CodeImporter : UserControl
    {
        private CodeImporterViewModel viewModel;

        private CodeImportProcesser processer = null;

        
        private string _targetDatabase;
        public string targetDatabase
        {
            get { return _targetDatabase; }
            set { _targetDatabase = value; }
        }
        /// <summary>
        /// 0 selects the school package rules and 1 the region rules. It stays 0 when either app
        /// variable is missing or the value is not a number, because TryParse writes 0 on failure.
        /// </summary>
        private int accountType=0;
        /// <summary>
        /// Region package names look like DQDM_&lt;code of 2, 4, 6 or 9 letters or
        /// digits&gt;_&lt;name starting with a Chinese character&gt;_V&lt;digits&gt;. Group 1 is
        /// the code, group 2 the name and group 3 the version, and matching ignores case.
        /// </summary>
        private Regex regionFileNameRegex = new Regex(@"^DQDM_([A-Z0-9]{2}|[A-Z0-9]{4}|[A-Z0-9]{6}|[A-Z0-9]{9})_([\u4e00-\u9fa5]+[\u4e00-\u9fa5A-Za-z0-9()\[\]_（）,，]+)_V(\d+)$", RegexOptions.IgnoreCase);
        /// <summary>
        /// School package names add an 11-character unit code. For example,
        /// DWDM_AB_ABCDEFGHIJK_学校代码_V12 gives group 1 AB, group 2 ABCDEFGHIJK, group 3 学校代码 and
        /// group 4 12.
        /// </summary>
        private Regex schoolFileNameRegex = new Regex(@"^DWDM_([A-Z0-9]{2}|[A-Z0-9]{4}|[A-Z0-9]{6}|[A-Z0-9]{9})_([A-Z0-9]{11})_([\u4e00-\u9fa5]+[\u4e00-\u9fa5A-Za-z0-9()\[\]_（）,，]+)_V(\d+)$", RegexOptions.IgnoreCase);
        public CodeImporter()
        {
            InitializeComponent();

            viewModel = new CodeImporterViewModel();
            viewModel.CommandObjectArg = new GalaSoft.MvvmLight.Command.RelayCommand<object>(CommandObjectArgExecute);
            this.DataContext = viewModel;
            this.Loaded += CodeImporter_Loaded;
            this.Unloaded += CodeImporter_Unloaded;

            
        }
        /// <summary>
        /// Codes of the account's root unit, filled in on load. accountdwdm is the value that a
        /// package's unit code must equal, ignoring case, before an import can start.
        /// </summary>
        private string accountdqdm;
        private string accountdwdm;
        private string accountdwmc;
        /// <summary>
        /// Called when the host is closing. It returns false, letting the host close, when no
        /// import is running or the user confirms cancelling; otherwise it sets e.Cancel and
        /// returns true.
        /// </summary>
        public bool CancelClosing(System.ComponentModel.CancelEventArgs e)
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
        /// Returns true when processer is null, that is before an import starts or after it has
        /// completed or been cancelled.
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

        void CodeImporter_Loaded(object sender, RoutedEventArgs e)
        {
            var dalCode = Beldevo.DataAccess.DALResolver.Instance.Resolve<Beldevo.DataAccess.Code.IDALCode>();
            var accountTypeModel = dalCode.GetAppVar("accounttype", targetDatabase);
            var rootdwdmModel = dalCode.GetAppVar("rootdwdm", targetDatabase);
            // Both app variables are needed: accounttype picks the branch, and rootdwdm is the key
            // looked up in the region or school table.
            if (accountTypeModel!=null&&rootdwdmModel!=null)
            {
            int.TryParse(accountTypeModel.Value, out accountType);
               if (accountType==1)
               {
                   var areaDAL = Beldevo.DataAccess.DALResolver.Instance.Resolve<Beldevo.DataAccess.Region.IDALRegion>();
                   var regionModel = areaDAL.Select(rootdwdmModel.Value, false, "regioninfo", targetDatabase);
                   if (regionModel!=null)
                   {
                       viewModel.CodeDQDM = regionModel.DQDM;
                       viewModel.CodeVersion = regionModel.Ver.ToString();
                       accountdqdm = regionModel.DQDM;
                       // For a region account the region code also serves as the unit code, so
                       // OpenZip compares the package's region code against it.
                       accountdwdm = regionModel.DQDM;
                       accountdwmc = regionModel.DQMC;
                   }
               }
               else
               {
                   var schoolDAL = Beldevo.DataAccess.DALResolver.Instance.Resolve<Beldevo.DataAccess.School.IDALSchool>();
                   var schoolModel = schoolDAL.Select(rootdwdmModel.Value, false, "", "schoolinfo");
                   if (schoolModel!=null)
                   {
                       viewModel.CodeDQDM = schoolModel.XXDM;
                       viewModel.CodeVersion = schoolModel.Ver.ToString();
                       accountdqdm = schoolModel.DQDM;
                       accountdwdm = schoolModel.XXDM;
                       accountdwmc = schoolModel.XXMC;
                   }
               }
            }
            else
            {
                MessageBox.Show("帐套内代码信息为空，帐套为非法帐套");
            }

           
        }
        /// <summary>
        /// Leaving the visual tree requests cancellation of any running import.
        /// </summary>
        void CodeImporter_Unloaded(object sender, RoutedEventArgs e)
        {
            CancelProcess();
        }
        
        /// <summary>
        /// Handles the view model's command, with the argument's text selecting the action: open
        /// picks a file, import validates it and starts, and cancel asks for confirmation.
        /// </summary>
        private void CommandObjectArgExecute(object cmd)
        {
            switch (cmd.ToString())
            {
                case "open":
                    var ofd = new OpenFileDialog();
                    ofd.DefaultExt = ".zip";
                    if (ofd.ShowDialog() == true)
                    {
                        viewModel.PackageFilePath = ofd.FileName;
                    }
                    break;
                case "import":
                    if (String.IsNullOrEmpty(viewModel.PackageFilePath))
                    {
                        MessageBox.Show("请选择一个文件包");
                        return;
                    }
                    OpenZip();
                    break;
                case "cancel":
                    this.CancelProcessWarn();
                    break;
            }
        }

        /// <summary>
        /// Parses the chosen package's file name and starts an import only when the name matches
        /// the pattern for this account type, its unit code equals accountdwdm and the user agrees.
        /// If the account codes were never loaded, accountdwdm is null and string.Compare reports a
        /// mismatch.
        /// </summary>
        private void OpenZip()
        {
            var filePath = viewModel.PackageFilePath;
            var fileName = System.IO.Path.GetFileNameWithoutExtension(filePath);
            string dqdm = string.Empty;
            string xxdm = string.Empty;
            string packageType = string.Empty;
            long packageVer = 0;
            bool go = false;
            if (accountType == 0)
            {
                if (!schoolFileNameRegex.IsMatch(fileName))
                {
                    MessageBox.Show("当前包不是学校完整代码包");
                    return;
                }
                var schoolFileMatch = schoolFileNameRegex.Match(fileName);
                dqdm = schoolFileMatch.Groups[1].Value;
                xxdm = schoolFileMatch.Groups[2].Value;
                packageType = schoolFileMatch.Groups[3].Value;
                packageVer = long.Parse(schoolFileMatch.Groups[4].Value);

                if (string.Compare(xxdm, accountdwdm, true) != 0)
                {
                    MessageBox.Show("单位代码不匹配");
                    return;
                }
                if (MessageBox.Show("导入代码需要一段时间，确定是否导入代码", "警告", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                {
                    return;
                }
                go = true;
            }
            else
            {
                if (!regionFileNameRegex.IsMatch(fileName))
                {
                    MessageBox.Show("当前包不是地区完整代码包");
                    return;
                }
                var regionFileMatch = regionFileNameRegex.Match(fileName);
                dqdm = regionFileMatch.Groups[1].Value;
                packageType = regionFileMatch.Groups[2].Value;
                packageVer = long.Parse(regionFileMatch.Groups[3].Value);

                if (string.Compare(dqdm, accountdwdm, true) != 0)
                {
                    MessageBox.Show("单位代码不匹配");
                    return;
                }

                // Region packages carry no school code, so the region code is passed as the unit
                // code.
                xxdm = dqdm;
                if (MessageBox.Show("导入代码需要一段时间，确定是否导入代码", "警告", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                {
                    return;
                }
                go = true;
            }
            
            if (go)
            {
                // A new worker is created for each import; the completion handler detaches these
                // handlers and clears the field.
                processer = new CodeImportProcesser();
                processer.ProgressChanged += processer_ProgressChanged;
                processer.RunWorkerCompleted += processer_RunWorkerCompleted;
                
                processer.Begin(targetDatabase, accountType, dqdm, xxdm, packageType, packageVer, filePath);
                viewModel.LoadingVisible = true;
            }
        }

        void processer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var p = sender as CodeImportProcesser;
            // CancellationPending stays true after CancelAsync, so a cancelled run is reported as
            // cancelled whatever its result. The sender is used here because CancelProcess may
            // already have cleared the field.
            if (p.CancellationPending)
            {
                MessageBox.Show("代码导入取消");
            }
            else
            {
                // The worker sets Result to 1 only on full success. An error is reported; a null
                // result (early return) shows no success message.
                if (e.Error != null)
                {
                    MessageBox.Show("代码导入失败：" + e.Error.Message);
                }
                else if (e.Result != null && Convert.ToInt32(e.Result) == 1)
                {
                    viewModel.CodeDQDM = p.dqdm;
                    viewModel.CodeVersion = p.packageVersion.ToString();
                    MessageBox.Show("代码导入成功");
                }
                

            }
            viewModel.LoadingVisible = false;

            p.ProgressChanged -= processer_ProgressChanged;
            p.RunWorkerCompleted -= processer_RunWorkerCompleted;
            processer = null;
        }

        void processer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState != null)
            {
                viewModel.LoadingTip = e.UserState.ToString();
            }
        }

        /// <summary>
        /// Only requests cancellation through CancelAsync. Clearing the field at once lets Running
        /// and CancelClosing treat the import as finished.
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
        /// The user must answer Yes to the same warning twice before the import is cancelled; only
        /// then does the method return true.
        /// </summary>
        private bool CancelProcessWarn()
        {
            if (MessageBox.Show("取消可能导致代码不完整，是否确定取消", "警告", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                if (MessageBox.Show("取消可能导致代码不完整，是否确定取消", "警告", MessageBoxButton.YesNo) ==
                    MessageBoxResult.Yes)
                {
                    this.CancelProcess();
                    return true;
                }
            }
            return false;
        }

        


    }
}
