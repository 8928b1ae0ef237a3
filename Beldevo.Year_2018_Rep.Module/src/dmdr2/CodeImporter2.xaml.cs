/*
 * Imports a zipped region code package for a given year. On load it reads the root region code
 * from the code database and shows that region's code and version. The view's command strings
 * drive file selection, import and cancel. OpenZip parses the package name, asks the user to
 * confirm and starts a CodeImportProcesser2 built with Year, whose progress and completion events
 * update the view. The processer field is non-null from the start of an import until it completes
 * or is cancelled.
 */
using Beldevo.Model;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Code;
using IxvoLia.DataAccess.Region;
using IxvoLia.DataAccess.School;
using IxvoLia.Model;
using IxvoLia.Model.Account;
using GalaSoft.MvvmLight.Command;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace Beldevo.Year_2018_Rep.Module.dmdr2
{
    /// <summary>
    /// CodeImporter.xaml 的交互逻辑
    /// </summary>
    public partial class CodeImporter2 : UserControl
    {
        private CodeImporterViewModel2 viewModel;
        private CodeImportProcesser2 processer;
        /// <summary>
        /// Year handed to CodeImportProcesser2 when an import starts; the owning window sets it
        /// right after construction, and it stays 0 if nothing sets it.
        /// </summary>
        private int year;
        public int Year
        {
            get
            {
                return year;
            }
            set
            {
                this.year = value;
            }
        }
        /// <summary>
        /// Region package pattern: group 1 is the region code of 2, 4, 6 or 9 characters, group 2
        /// the region name and group 3 the version, so DQDM_1101_Name_V5_2018 gives 1101, Name and
        /// 5.
        /// </summary>
        private Regex regionFileNameRegex = new Regex(@"^DQDM_([A-Z0-9]{2}|[A-Z0-9]{4}|[A-Z0-9]{6}|[A-Z0-9]{9})_([\u4e00-\u9fa5A-Za-z0-9]+[\u4e00-\u9fa5A-Za-z0-9()\[\]_（）,，]+)_V(\d+)_2018$", RegexOptions.IgnoreCase);

        public CodeImporter2()
        {
            this.InitializeComponent();
            viewModel = new CodeImporterViewModel2();
            viewModel.CommandObjectArg = new RelayCommand<object>(CommandObjectArgExecute);
            this.DataContext = viewModel;
            this.Loaded += new RoutedEventHandler(CodeImporter_Loaded);
            this.Unloaded += new RoutedEventHandler(CodeImporter_Unloaded);
        }

        /// <summary>
        /// With an import running, closing goes ahead only if the user confirms cancelling twice;
        /// otherwise e.Cancel is set and true is returned.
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
        /// True when no import is held, false while one is.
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
            // The root region code is read from the code database named by SqlHelper.DBCodeName;
            // when it or its region is missing, the view stays empty and no message is shown.
            ModelAPPVar var = dalcode.GetAppVar("rootdqdm", SqlHelper.DBCodeName);
            if (var != null)
            {
                var dalregion = DALResolver.Instance.Resolve<IDALRegion>();
                ModelRegionInfo region = dalregion.Select(var.Value, true, "regioninfo", "");

                if (region != null)
                {
                    viewModel.CodeDQDM = region.DQDM;
                    viewModel.CodeVersion = region.Ver.ToString();
                }
            }
        }

        private void CodeImporter_Unloaded(object sender, RoutedEventArgs e)
        {
            CancelProcess();
        }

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
        /// Accepts any package whose name matches the region pattern and, after one confirmation,
        /// starts the worker with the parsed code, name, version and path.
        /// </summary>
        private void OpenZip()
        {
            string dirPath = viewModel.PackageFilePath;
            string nameWithoutExt = System.IO.Path.GetFileNameWithoutExtension(dirPath);
            if (!regionFileNameRegex.IsMatch(nameWithoutExt))
            {
                MessageBox.Show("当前包不是地区完整代码包");
                return;
            }

            var matchResult = regionFileNameRegex.Match(nameWithoutExt);
            string dqdm = matchResult.Groups[1].Value;
            string dqmc = matchResult.Groups[2].Value;
            // The pattern allows only digits, so only a value too large for a long makes Parse
            // throw.
            long lVer = long.Parse(matchResult.Groups[3].Value);

            if (MessageBox.Show("导入代码需要一段时间，确定是否导入代码", "警告", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
            {
                return;
            }
            processer = new CodeImportProcesser2(year);
            processer.LinkedUserControl = this;
            processer.ProgressChanged += processer_ProgressChanged;
            processer.RunWorkerCompleted += processer_RunWorkerCompleted;
            processer.Begin(dqdm, dqmc, lVer, dirPath);
            viewModel.LoadingVisible = true;
        }

        /// <summary>
        /// Takes the worker from sender since CancelProcess may already have cleared the field.
        /// Success needs no error and a Result equal to KeyValues.eResult.OK; an error or any other
        /// result ends without a message. The loading panel is hidden and the handlers are detached
        /// in every case.
        /// </summary>
        void processer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var processer = sender as CodeImportProcesser2;
            if (processer.CancellationPending)
            {
                MessageBox.Show("代码导入取消","提示");
            }
            else if (e.Error == null && e.Result != null && Convert.ToInt32(e.Result) == (int)KeyValues.eResult.OK)
            {
                viewModel.CodeDQDM = processer.dqdm;
                viewModel.CodeVersion = processer.packageVersion.ToString();
                MessageBox.Show("代码导入成功","提示");
            }
            viewModel.LoadingVisible = false;
            processer.ProgressChanged -= processer_ProgressChanged;
            processer.RunWorkerCompleted -= processer_RunWorkerCompleted;
            this.processer = null;
        }

        void processer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState != null)
            {
                viewModel.LoadingTip = e.UserState.ToString();
            }
        }
        /// <summary>
        /// Requests cancellation and clears the field at once; the completion handler finishes the
        /// cleanup through sender when the worker ends.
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
        /// Cancels only after two Yes answers, and returns true only in that case.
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
    }
}
