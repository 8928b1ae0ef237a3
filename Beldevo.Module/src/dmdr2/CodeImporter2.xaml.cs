/*
 * Lets the user pick a region code package, checks its file name, and runs the import on a
 * processer while showing progress and the installed region code and version. View commands arrive
 * as strings through CommandObjectArgExecute. A successful import replaces the shown code and
 * version with those parsed from the file name. The processer field is shared state: it is
 * non-null from OpenZip until completion or cancellation, and window closing and unloading both
 * consult or clear it.
 */
using System;
using System.Linq;
using Beldevo.DataAccess.Code;
using Beldevo.DataAccess;
using Beldevo.Model;
using Beldevo.DataAccess.Region;
using Beldevo.Model._2015;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using GalaSoft.MvvmLight.Command;
using Microsoft.Win32;
using System.ComponentModel;
using System.IO;
using System.Data.Common;
using System.Text.RegularExpressions;

namespace Beldevo.Module.dmdr2
{
    /// <summary>
    /// CodeImporter2.xaml 的交互逻辑
    /// </summary>
    public partial class CodeImporter2 : System.Windows.Controls.UserControl
    {
        private CodeImporterViewModel2 viewModel;
        private CodeImportProcesser2 processer;
        /// <summary>
        /// Group 1 is the region code (2, 4, 6 or 9 letters or digits), group 2 is a description
        /// beginning with a CJK character, and group 3 is the version digits after _V. For example,
        /// a name DQDM_1234_&lt;description&gt;_V7 yields code 1234 and version 7.
        /// </summary>
        private Regex regionFileNameRegex = new Regex("^DQDM_([A-Z0-9]{2}|[A-Z0-9]{4}|[A-Z0-9]{6}|[A-Z0-9]{9})_([\u4e00-\u9fa5]+[\u4e00-\u9fa5A-Za-z0-9()\\[\\]_（）,，]+)_V(\\d+)$", RegexOptions.IgnoreCase);
        public CodeImporter2()
        {
            InitializeComponent();
            viewModel = new CodeImporterViewModel2();
            viewModel.CommandObjectArg = new RelayCommand<object>(CommandObjectArgExecute);
            this.DataContext = viewModel;
            this.Loaded += new RoutedEventHandler(CodeImporter_Loaded);
            this.Unloaded += new RoutedEventHandler(CodeImporter_Unloaded);
        }
        /// <summary>
        /// Returns true only when an import is held and the user declines to cancel it, which
        /// blocks the close. After the user confirms, the import is cancelled and the close
        /// proceeds.
        /// </summary>
        public bool CancelClosing(CancelEventArgs e)
        {
            if (processer != null)
            {
                if (CancelProcessWarn() == false)
                {
                    e.Cancel = true;
                    return e.Cancel;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns true when no processer is held and false while one is.
        /// </summary>
        public bool Running()
        {
            if (processer == null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Looks up the app variable rootdqdm, then the region it names in regioninfo, to show the
        /// installed code and version. If either lookup returns null, the fields stay unchanged.
        /// </summary>
        void CodeImporter_Loaded(object sender, RoutedEventArgs e)
        {
            IDALCode codeDAL = DALResolver.Instance.Resolve<IDALCode>();
            ModelAPPVar appVar = codeDAL.GetAppVar("rootdqdm", SqlHelper.DBCodeName);
            if (appVar != null)
            {
                IDALRegion regionDAL = DALResolver.Instance.Resolve<IDALRegion>();
                ModelRegionInfo region = regionDAL.Select(appVar.Value, true, "regioninfo");
                if (region != null)
                {
                    viewModel.CodeDQDM = region.DQDM;
                    viewModel.CodeVersion = region.Ver.ToString();
                }
            }
        }
        /// <summary>
        /// Cancels any held import without asking.
        /// </summary>
        void CodeImporter_Unloaded(object sender, RoutedEventArgs e)
        {
            CancelProcess();
        }
        private void CommandObjectArgExecute(object cmd)
        {
            switch (cmd.ToString())
            {
                case "open":
                    OpenFileDialog openFileDialog = new OpenFileDialog();
                    openFileDialog.DefaultExt = ".zip";
                    if (openFileDialog.ShowDialog() == true)
                    {
                        viewModel.PackageFilePath = openFileDialog.FileName;
                    }
                    break;

                case "import":
                    // Import needs a chosen path; an empty path only shows a message.
                    if (string.IsNullOrEmpty(viewModel.PackageFilePath))
                    {
                        MessageBox.Show("请选择一个文件包");
                        break;
                    }
                    OpenZip();
                    break;

                case "cancel":
                    CancelProcessWarn();
                    break;
            }
        }

        private void OpenZip()
        {
            string filePath = viewModel.PackageFilePath;
            // The regex is applied to the name without its folder or extension.
            string fileName = System.IO.Path.GetFileNameWithoutExtension(filePath);
            if (regionFileNameRegex.IsMatch(fileName) == false)
            {
                MessageBox.Show("当前包不是地区完整代码包");
                return;
            }
            Match match = regionFileNameRegex.Match(fileName);
            string dqdm = match.Groups[1].Value;
            string desc = match.Groups[2].Value;
            long ver = long.Parse(match.Groups[3].Value);
            if (MessageBox.Show("导入代码需要一段时间，确定是否导入代码", "警告", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
            {
                return;
            }
            // Handlers are attached before Begin so no progress or completion is missed; the
            // stored processer marks an import as active.
            processer = new CodeImportProcesser2();
            processer.ProgressChanged += new ProgressChangedEventHandler(processer_ProgressChanged);
            processer.RunWorkerCompleted += new RunWorkerCompletedEventHandler(processer_RunWorkerCompleted);
            processer.Begin(dqdm, desc, ver, filePath);
            viewModel.LoadingVisible = true;
        }

        /// <summary>
        /// Cancellation shows its message. Success needs no error and a result converting to 1, and
        /// any other outcome ends without a message. Handlers are then detached and the field
        /// cleared.
        /// </summary>
        void processer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            CodeImportProcesser2 processer = sender as CodeImportProcesser2;
            if (processer.CancellationPending)
            {
                MessageBox.Show("代码导入取消");
            }
            else if (e.Error == null && e.Result != null && Convert.ToInt32(e.Result) == 1)
            {
                viewModel.CodeDQDM = processer.dqdm;
                viewModel.CodeVersion = processer.packageVersion.ToString();
                MessageBox.Show("代码导入成功");
            }
            viewModel.LoadingVisible = false;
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

        /// <summary>
        /// Requests cancellation and drops the reference at once, so the control counts as idle
        /// before the worker finishes. Handlers stay attached, so completion handling still runs.
        /// </summary>
        public void CancelProcess()
        {
            if (processer != null)
            {
                processer.CancelAsync();
                this.processer = null;
            }
        }
        /// <summary>
        /// Cancels only if the user answers Yes to the same warning twice, and returns true only in
        /// that case.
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
