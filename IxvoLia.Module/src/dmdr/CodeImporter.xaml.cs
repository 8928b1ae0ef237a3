/*
 * Lets the user pick a code package zip and import it into targetDatabase with a
 * CodeImportProcesser running in the background. On load the control reads the account type and
 * root code from the database, then fills the displayed code and version and the account's own
 * codes. Importing checks the file name against the school or region pattern, requires its code to
 * match the account, asks for confirmation, then starts the worker. The processer field is
 * non-null only while an import started here is held. Progress text and the busy flag flow to
 * CodeImporterViewModel, which the view binds to.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Controller;
using IxvoLia.DataAccess.Code;
using IxvoLia.Model.Enums;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Threading;
using System.ComponentModel;
using ICSharpCode.SharpZipLib.Zip;
using System.Collections.ObjectModel;
using System.Windows.Markup;
using IxvoLia.Model;
using Beldevo.Model;
using IxvoLia.DataAccess.Region;
using IxvoLia.DataAccess.School;

namespace IxvoLia.Module.dmdr
{
    /// <summary>
    /// CodeImporter.xaml 的交互逻辑
    /// </summary>
    public partial class CodeImporter : UserControl
    {
        CodeImporterViewModel viewModel;
        CodeImportProcesser processer;
        /// <summary>
        /// A region file name is DQDM_, a code of 2, 4, 6 or 9 letters or digits, an underscore, a
        /// name of CJK characters, letters and digits that may also hold brackets, full-width
        /// brackets, commas and underscores, then _V and a version; DQDM_1234_Ab_V5 gives code
        /// 1234, name Ab and version 5.
        /// </summary>
        Regex regionFileNameRegex = new Regex(@"^DQDM_([A-Z0-9]{2}|[A-Z0-9]{4}|[A-Z0-9]{6}|[A-Z0-9]{9})_([\u4e00-\u9fa5A-Za-z0-9]+[\u4e00-\u9fa5A-Za-z0-9()\[\]_（）,，]+)_V(\d+)$", RegexOptions.IgnoreCase); //地区完整包
        /// <summary>
        /// A school file name adds an 11-character unit code after the region code;
        /// DWDM_12_ABCDEFGHIJK_Ab_V3 gives groups 12, ABCDEFGHIJK, Ab and 3. Both patterns ignore
        /// case.
        /// </summary>
        Regex schoolFileNameRegex = new Regex(@"^DWDM_([A-Z0-9]{2}|[A-Z0-9]{4}|[A-Z0-9]{6}|[A-Z0-9]{9})_([A-Z0-9]{11})_([\u4e00-\u9fa5A-Za-z0-9]+[\u4e00-\u9fa5A-Za-z0-9()\[\]_（）,，]+)_V(\d+)$", RegexOptions.IgnoreCase); //学校完整包
        /// <summary>
        /// Must be set before Loaded fires, since the load step reads the account variables from
        /// it.
        /// </summary>
        public string targetDatabase { get; set; }

        public CodeImporter()
        {
            InitializeComponent();
            viewModel = new CodeImporterViewModel();
            viewModel.CommandObjectArg = new RelayCommand<object>(CommandObjectArgExecute);
            this.DataContext = viewModel;
            
            this.Loaded += new RoutedEventHandler(CodeImporter_Loaded);
            this.Unloaded += new RoutedEventHandler(CodeImporter_Unloaded);
        }

        #region 组件通用方法

        /// <summary>
        /// Returns true, after setting e.Cancel, only when an import is held and the user declines
        /// the double cancel prompt; with no import, or once the user agrees and the import is
        /// cancelled, closing proceeds.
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
        public bool Running()
        {
            // Returns true only while no import object is held.
            if (processer == null)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 事件
        /// <summary>
        /// Filled by CodeImporter_Loaded and compared against the package file name in OpenZip;
        /// they stay null if no code info was found.
        /// </summary>
        private int accountType;
        private string accountdqdm;
        private string accountdwdm;
        private string accountdwmc;
        #region 界面初始化
        void CodeImporter_Loaded(object sender, RoutedEventArgs e)
        {
            IDALCode idalCode = DALResolver.Instance.Resolve<IDALCode>();
            ModelAPPVar appAccountType = idalCode.GetAppVar("accounttype", targetDatabase);
            ModelAPPVar appRootDwdm = idalCode.GetAppVar("rootdwdm", targetDatabase);
            if (appAccountType != null && appRootDwdm != null)
            {
                // A missing or non-numeric value leaves accountType 0, which takes the school
                // branch below.
                int.TryParse(appAccountType.Value, out accountType);
                if (accountType == 1)
                {
                    ModelRegionInfo regioninfo = DALResolver.Instance.Resolve<IDALRegion>().Select(appRootDwdm.Value, false, "regioninfo", targetDatabase);
                    if (regioninfo != null)
                    {
                        viewModel.CodeDQDM = regioninfo.DQDM;
                        viewModel.CodeVersion = regioninfo.Ver.ToString();
                        accountdqdm = regioninfo.DQDM;
                        // For a region account the unit code is the region code itself, which
                        // OpenZip compares against the package's region code.
                        accountdwdm = regioninfo.DQDM;
                        accountdwmc = regioninfo.DQMC;
                    }
                }
                else
                {
                    //学校账套
                    ModelSchoolInfo schoolinfo = DALResolver.Instance.Resolve<IDALSchool>().Select(appRootDwdm.Value, false, string.Empty, "schoolinfo");
                    // For a school account the displayed code is the school code, while the
                    // account's region code is kept for the import.
                    if (schoolinfo != null)
                    {
                        viewModel.CodeDQDM = schoolinfo.XXDM;
                        viewModel.CodeVersion = schoolinfo.Ver.ToString();
                        accountdqdm = schoolinfo.DQDM;
                        accountdwdm = schoolinfo.XXDM;
                        accountdwmc = schoolinfo.XXMC;
                    }
                }
            }
            else
            {
                MessageBox.Show("账套内代码信息为空，为非法账套！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }
        #endregion
        /// <summary>
        /// Leaving the visual tree requests cancellation of any running import.
        /// </summary>
        void CodeImporter_Unloaded(object sender, RoutedEventArgs e)
        {
            CancelProcess();
        }
		//单纯VIEWMODEL操作
        private void CommandObjectArgExecute(object cmd)
        {
            // The parameter's text selects the action: open, import or cancel; any other text does
            // nothing.
            switch (cmd.ToString())
            {
                case "open":
                    {
                        Microsoft.Win32.OpenFileDialog fd = new Microsoft.Win32.OpenFileDialog();
                        fd.DefaultExt = ".zip";
                        if (fd.ShowDialog() == true)
                        {
                            viewModel.PackageFilePath = fd.FileName;
                        }
                    }
                    break;
                case "import":
                    {
                        if (string.IsNullOrEmpty(viewModel.PackageFilePath))
                        {
                            MessageBox.Show("请选择一个文件包");
                        }
                        else
                        {
                            OpenZip();
                        }
                    }
                    break;
                case "cancel":
                    {
                        this.CancelProcessWarn();
                    }
                    break;
            }
        }

        private void OpenZip()
        {
            string filePath = viewModel.PackageFilePath;

            // Only the name without folder and extension is matched, so a file named
            // DWDM_12_ABCDEFGHIJK_Ab_V3.zip passes the school pattern.
            string fileName = System.IO.Path.GetFileNameWithoutExtension(filePath);

            string packageDQDM = string.Empty;//地区代码 &学校报表单位代码
            string packageDWDM = string.Empty;//学校 单位代码（学校代码+类型代码）
            string packageDWMC = string.Empty;//地区单位名称
            long packageVersion = 0;//数据包版本号
			bool validateOK = false;
            // Account type 0 accepts only school packages; any other type is treated as a region
            // account.
            if (accountType == 0)
            {
                if (!schoolFileNameRegex.IsMatch(fileName))
                {
                    MessageBox.Show("当前包不是学校完整代码包");
                    return;
                }
                else
                {
                    Match match = schoolFileNameRegex.Match(fileName);
                    packageDQDM = match.Groups[1].Value;
                    packageDWDM = match.Groups[2].Value;
                    packageDWMC = match.Groups[3].Value;
                    // The version group is all digits, so Parse fails only when it exceeds the
                    // long range, throwing OverflowException.
                    packageVersion = long.Parse(match.Groups[4].Value);

                    // Case-insensitive; if no school info was found on load, accountdwdm is null
                    // and the comparison reports a mismatch.
                    if (string.Compare(packageDWDM, accountdwdm, true) != 0)
                    {
                        MessageBox.Show("单位代码不匹配");
                        return;
                    }
					if (MessageBox.Show("导入代码需要一段时间，确定是否导入代码", "警告", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                    {
                        return;
                    }
					validateOK = true;
                }
            }
            else
            {
                if (!regionFileNameRegex.IsMatch(fileName))
                {
                    MessageBox.Show("当前包不是地区完整代码包");
                    return;
                }
                else
                {
                    Match match = regionFileNameRegex.Match(fileName);
                    packageDQDM = match.Groups[1].Value;
                    packageDWMC = match.Groups[2].Value;
                    packageVersion = long.Parse(match.Groups[3].Value);
                    if (string.Compare(packageDQDM, accountdwdm, true) != 0)
                    {
                        MessageBox.Show("单位代码不匹配");
                        return;
                    }
                    // A region package has no separate unit code, so its region code is passed as
                    // both codes.
                    packageDWDM = packageDQDM;

					if (MessageBox.Show("导入代码需要一段时间，确定是否导入代码", "警告", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                    {
                        return;
                    }
					validateOK = true;
                }
            }
			if (validateOK == true)
			{
                // Holding the worker in the field marks an import as running for CancelClosing,
                // Running and CancelProcess.
                processer = new CodeImportProcesser();
				processer.ProgressChanged += new ProgressChangedEventHandler(processer_ProgressChanged);
				processer.RunWorkerCompleted += new RunWorkerCompletedEventHandler(processer_RunWorkerCompleted);
				processer.Begin(targetDatabase, accountType, packageDQDM, packageDWDM, packageDWMC, packageVersion, filePath, UserContext.Instance.CurrentYear);
				viewModel.LoadingVisible = true;
			}
        }

        void processer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            CodeImportProcesser processer = sender as CodeImportProcesser;
            // sender is used because CancelProcess may already have cleared the field;
            // CancellationPending stays true after a cancel request, so a cancelled run shows only
            // the cancel message.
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
                viewModel.CodeDQDM = processer.dqdm;
                viewModel.CodeVersion = processer.packageVersion.ToString();
                MessageBox.Show("代码导入成功");
            }
            viewModel.LoadingVisible = false;
            // Detaching the handlers and clearing the field end this import; the next one creates
            // a new worker.
            processer.ProgressChanged -= new ProgressChangedEventHandler(processer_ProgressChanged);
            processer.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(processer_RunWorkerCompleted);
            this.processer = null;
        }

        void processer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState != null)
            {
                viewModel.LoadingTip = e.UserState.ToString();
            }
        }
        #endregion
        #region 通用方法
        public void CancelProcess()
        {
            if (processer != null)
            {
                // CancelAsync only requests cancellation by setting CancellationPending; the field
                // is cleared at once, without waiting for the worker to finish.
                processer.CancelAsync();
                processer = null;
            }
        }

        private bool CancelProcessWarn()
        {
            // The same Yes/No prompt is shown twice, and cancellation happens only when both
            // answers are Yes.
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

        #endregion
    }

    public class CodeImporterViewModel : INotifyPropertyChanged
    {
        private string _PackageFilePath;
        private bool _LoadingVisible;
        private string _LoadingTip;
        /// <summary>
        /// These placeholder texts stay visible until CodeImporter_Loaded finds code info or an
        /// import succeeds.
        /// </summary>
        private string _CodeDQDM = "无内置";
        private string _CodeVersion = "无版本号";
        private ObservableCollection<string> _MsgSources;

        public CodeImporterViewModel()
        {
            MsgSources = new ObservableCollection<string>();
        }

        public string PackageFilePath
        {
            get
            {
                return _PackageFilePath;
            }
            set
            {
                _PackageFilePath = value;
                RaisePropertyChanged("PackageFilePath");
            }
        }

        public bool LoadingVisible
        {
            get
            {
                return _LoadingVisible;
            }
            set
            {
                _LoadingVisible = value;
                RaisePropertyChanged("LoadingVisible");
            }
        }
        public string LoadingTip
        {
            get
            {
                return _LoadingTip;
            }
            set
            {
                _LoadingTip = value;
                RaisePropertyChanged("LoadingTip");
            }
        }
        public string CodeDQDM
        {
            get
            {
                return _CodeDQDM;
            }
            set
            {
                _CodeDQDM = value;
                RaisePropertyChanged("CodeDQDM");
            }
        }
        public string CodeVersion
        {
            get
            {
                return _CodeVersion;
            }
            set
            {
                _CodeVersion = value;
                RaisePropertyChanged("CodeVersion");
            }
        }
        
        #region 消息通知事件
        public ObservableCollection<string> MsgSources
        {
            get
            {
                return _MsgSources;
            }
            set
            {
                _MsgSources = value;
                RaisePropertyChanged("MsgSources");
            }
        }

        #endregion
        public RelayCommand<object> CommandObjectArg
        {
            get;
            set;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every setter calls this, so PropertyChanged is raised even when the new value equals the
        /// old.
        /// </summary>
        public void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
