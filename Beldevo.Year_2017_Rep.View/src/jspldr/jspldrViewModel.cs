/*
 * Runs a batch import of spreadsheet files chosen by the user, one file per school. The "import"
 * command builds four shared JSDR importers from configuration workbooks, then starts DoImport on
 * a background task. For each selected file, the file name is looked up as a school code through
 * the data layer. Files with no matching school are recorded as failures. Matched files are loaded
 * with GemBox and passed to one of the four importers, chosen by the school's category code and
 * JSDRSigleChecked. Results collect in two shared lists that MessageViewModel copies, and
 * completion hides the loading box and raises OnImportTaskFinished.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using IxvoLia.Configuration;
using IxvoLia.JTableLib.jsdr;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.JTable;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Model;
using GalaSoft.MvvmLight.Command;
using GemBox.Spreadsheet;
using IxvoLia.CustomControl;

#endregion Using Directives

namespace Beldevo.Year_2017_Rep.View.jspldr
{
    public class jspldrViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Static, so ImportData builds all four importers once and every instance of this view
        /// model shares them; DoImport picks one for each file.
        /// </summary>
        private static JSDR import = null;
        private static JSDR importgx = null;
        private static JSDR import_wl = null;
        private static JSDR importgx_wl = null;
        private log4net.ILog Loger = log4net.LogManager.GetLogger("jspldrViewModel");
        /// <summary>
        /// Both lists are cleared at the start of every DoImport run and filled as files succeed or
        /// fail; MessageViewModel copies them.
        /// </summary>
        private List<JSDRMessageInfo> successDataTransferInfo = new List<JSDRMessageInfo>();
        private List<JSDRMessageInfo> falseDataTransferInfo = new List<JSDRMessageInfo>();
        private string _loadingContent = "正在处理...";
        /// <summary>
        /// Overwritten for each file in DoImport: true for school category codes 111, 112, 113 and
        /// 12, false for any other code.
        /// </summary>
        private bool _IsGx;
        /// <summary>
        /// Table names passed to BatchImport with the importgx and importgx_wl importers;
        /// j2TableNames goes with import and import_wl.
        /// </summary>
        private static List<string> j1TableNames = new List<string>() { "j1_1", "j1_2", "j1_2f1", "j1_3", "j1_3f1", "j1_4" };
        private static List<string> j2TableNames = new List<string>() { "j2_1", "j2_2", "j2_3", "j2_4" };
        /// <summary>
        /// Created or replaced by ResetTask; DoImport passes its token to StartNew, and
        /// LoadingContentMsgAndCheckCancel checks it for each matched file.
        /// </summary>
        private CancellationTokenSource cts;

        /// <summary>
        /// 学校信息
        /// </summary>
        private ModelSchoolInfo _ShcoolInfo;
        /// <summary>
        /// The setter raises no PropertyChanged, and DoImport replaces the whole object for every
        /// file it reads.
        /// </summary>
        public ModelSchoolInfo ShcoolInfo
        {
            set
            {
                this._ShcoolInfo = value;
            }
            get
            {
                return this._ShcoolInfo;
            }
        }

        /// <summary>
        /// 加载框提示内容
        /// </summary>
        public string LoadingContent
        {
            set
            {
                this._loadingContent = value;
                RaisePropertyChanged("LoadingContent");
            }
            get
            {
                return this._loadingContent;
            }
        }

        /// <summary>
        /// 是否显示加载框
        /// </summary>
        private bool _showLoading;
        public bool ShowLoading
        {
            set
            {
                this._showLoading = value;
                RaisePropertyChanged("ShowLoading");
            }
            get
            {
                return this._showLoading;
            }
        }

        /// <summary>
        /// Defaults to true, so the importgx and import importers are used unless it is cleared
        /// before the import starts.
        /// </summary>
        private bool _JSDRSigleChecked = true;

        /// <summary>
        /// 单机版导入范围1:单机版
        /// </summary>
        public bool JSDRSigleChecked
        {
            set
            {
                this._JSDRSigleChecked = value;
                RaisePropertyChanged("JSDRSigleChecked");
            }
            get
            {
                return this._JSDRSigleChecked;
            }
        }

        private bool _JSDRNetworkChecked;
        public bool JSDRNetworkChecked
        {
            set
            {
                this._JSDRNetworkChecked = value;
                RaisePropertyChanged("JSDRNetworkChecked");
            }
            get
            {
                return this._JSDRNetworkChecked;
            }
        }

        /// <summary>
        /// 选择文件名集合
        /// </summary>
        private string[] _SelectFileName;
        /// <summary>
        /// Each entry's file name without its extension must equal a school code, or the file is
        /// recorded as unmatched.
        /// </summary>
        public string[] SelectFileName
        {
            set
            {
                this._SelectFileName = value;
                RaisePropertyChanged("SelectFileName");
            }
            get
            {
                return this._SelectFileName;
            }
        }

        private WinReceiveMessageViewModel _MessageViewModel;
        public WinReceiveMessageViewModel MessageViewModel
        {
            // Every read builds a new WinReceiveMessageViewModel copy of the current results; for
            // example, 3 successes give SuccessCountMsg "（3条）".
            get
            {
                WinReceiveMessageViewModel vm = new WinReceiveMessageViewModel();
                foreach (JSDRMessageInfo msgInfo in successDataTransferInfo)
                {
                    vm.SuccessJSDRMessageInfo.Add(msgInfo);
                }
                vm.SuccessCountMsg = string.Format("（{0}条）", vm.SuccessJSDRMessageInfo.Count);

                foreach (JSDRMessageInfo msgInfo in falseDataTransferInfo)
                {
                    vm.FalseJSDRMessageInfo.Add(msgInfo);
                }
                vm.FalseCountMsg = string.Format("（{0}条）", vm.FalseJSDRMessageInfo.Count);
                return vm;

            }
        }
        public event Action<Task<string>> OnImportTaskFinished;


        #region Command
        public RelayCommand<string> StringCommand { get; set; }
        /// <summary>
        /// Only the "import" parameter does anything; any other string is ignored.
        /// </summary>
        private void StringCommandExecute(string cmd)
        {
            switch (cmd)
            {
                case "import":
                    ImportData();
                    break;
                default:
                    break;
            }
        }
        #endregion

        public jspldrViewModel()
        {
            StringCommand = new RelayCommand<string>(StringCommandExecute);
        }
        /// <summary>
        /// Throws OperationCanceledException once cancellation is requested, and otherwise logs the
        /// message. The text reaches LoadingContent only when cts exists and is not canceled.
        /// </summary>
        private void LoadingContentMsgAndCheckCancel(string msg)
        {
            if (cts != null)
            {
                cts.Token.ThrowIfCancellationRequested();
            }
            Loger.Debug(msg);
            if (cts != null && cts.IsCancellationRequested == false)
            {
                LoadingContent = msg;
            }
        }
        private void ResetTask()
        {
            // Keeps an existing source unless it was canceled, so a new token is made only for the
            // first run or after a cancel.
            if (cts == null || cts.IsCancellationRequested)
            {
                cts = new CancellationTokenSource();
            }
        }
        /// <summary>
        /// 导入数据
        /// </summary>
        private void ImportData()
        {
            // If any importer is still null, all four are rebuilt. A throw partway through leaves
            // one or more of them null, so the next run tries again.
            if (import == null || importgx == null || import_wl == null || importgx_wl == null)
            {
                // GemBox needs a license set before any workbook is loaded, including the
                // configuration workbooks below.
                SpreadsheetInfo.SetLicense("YOUR-GEMBOX-LICENSE-KEY");
                // Each importer reads its own workbook from the jsdr folder under the current
                // year's configuration path.
                try
                {
                    import = new JSDR(Path.Combine(UserContext.Instance.CurrentYearConfigPath, "jsdr", "setting_jsdr.xlsx"));
                    importgx = new JSDR(Path.Combine(UserContext.Instance.CurrentYearConfigPath, "jsdr", "setting_jsdrgx.xlsx"));
                    import_wl = new JSDR(Path.Combine(UserContext.Instance.CurrentYearConfigPath, "jsdr", "setting_jsdr_wl.xlsx"));
                    importgx_wl = new JSDR(Path.Combine(UserContext.Instance.CurrentYearConfigPath, "jsdr", "setting_jsdrgx_wl.xlsx"));
                }
                catch (ArgumentException ex)
                {
                    MessageBox.Show("解析决算导入配置文件时出错.\n" + ex.Message);
                    return;
                }
                catch (IOException ex)
                {
                    MessageBox.Show("打开决算导入配置文件失败.\n" + ex.Message);
                    return;
                }
            }
            // Must run before DoImport, which reads cts.Token when it creates the task.
            ResetTask();
            ShowLoading = true;
            // The continuation runs whether the task completes, faults or is canceled. It hides
            // the loading box and hands the task to any subscriber.
            DoImport(SelectFileName).ContinueWith(task =>
            {
                ShowLoading = false;
                if (OnImportTaskFinished != null)
                {
                    OnImportTaskFinished(task);
                }

            });

        }

        private Task<string> DoImport(string[] zipfiles)
        {

            // If the token is already canceled when StartNew is called, the delegate never runs
            // and the task ends canceled.
            return Task.Factory.StartNew<string>(() =>
            {
                try
                {
                    // With no selection, the method returns before the lists are cleared, so the
                    // results of the previous run stay in place.
                    if (SelectFileName == null)
                    {
                        return null;
                    }

                    JSDRMessageInfo msgInfo = null;
                    successDataTransferInfo.Clear();
                    falseDataTransferInfo.Clear();
                    // Separate counters number each list from 1: files A matched, B unmatched, C
                    // matched give success numbers 1 and 2 and failure number 1.
                    int successCout = 0;
                    int falseCout = 0;
                    foreach (string filepath in SelectFileName)
                    {
                        try
                        {
                            msgInfo = new JSDRMessageInfo();
                            // For example, "D:\data\12345.xlsx" gives the school code "12345" and
                            // the file name "12345.xlsx".
                            string xxdm = System.IO.Path.GetFileNameWithoutExtension(filepath);
                            msgInfo.FileName = System.IO.Path.GetFileName(filepath);
                            DataTable dt = DALResolver.Instance.Resolve<IDALJTable>().GetSchoolToXXDM(xxdm);
                            ShcoolInfo = new ModelSchoolInfo();
                            // The short casts unbox and need the column values to be boxed as
                            // short; any other type throws InvalidCastException, which the general
                            // handler records as a mismatch.
                            if (dt.Rows.Count > 0 && dt != null)
                            {
                                ShcoolInfo.XXDM = dt.Rows[0]["XXDM"].ToString();
                                ShcoolInfo.DQDM = dt.Rows[0]["DQDM"].ToString();
                                ShcoolInfo.LSGXDM = (short)dt.Rows[0]["LSGXDM"];
                                ShcoolInfo.XXLBDM = (short)dt.Rows[0]["XXLBDM"];
                                ShcoolInfo.CXFLDM = (short)dt.Rows[0]["CXFLDM"];
                                ShcoolInfo.XXMC = dt.Rows[0]["XXMC"].ToString();
                                ShcoolInfo.JGS = (short)dt.Rows[0]["JGS"];
                                successCout++;
                                msgInfo.XXDM = ShcoolInfo.XXDM;
                                msgInfo.XXMC = ShcoolInfo.XXMC;
                                msgInfo.FileName = System.IO.Path.GetFileName(filepath);
                                msgInfo.XuHao = successCout;
                            }
                            else
                            {
                                // An unmatched file is recorded as a failure and skipped without
                                // being loaded.
                                falseCout++;
                                msgInfo.ErrorInfo = string.Format("决算导入学校文件不匹配");
                                msgInfo.XuHao = falseCout;
                                this.falseDataTransferInfo.Add(msgInfo);
                                msgInfo = null;
                                continue;
                            }
                            // The progress text and the cancellation check happen only after the
                            // school has matched.
                            LoadingContentMsgAndCheckCancel(string.Format("正在导入文件:{0}_{1}", msgInfo.XXDM, msgInfo.XXMC));
                            ExcelFile file = null;
                            // The extension is lowercased, so ".XLSX" loads too; any other
                            // extension leaves file null, and that null is still passed to
                            // BatchImport.
                            switch (Path.GetExtension(filepath).ToLower())
                            {
                                case ".xls":
                                    file = ExcelFile.Load(filepath, LoadOptions.XlsDefault);
                                    break;
                                case ".xlsx":
                                    file = ExcelFile.Load(filepath, LoadOptions.XlsxDefault);
                                    break;
                                default:
                                    break;
                            }
                            switch (ShcoolInfo.XXLBDM)
                            {
                                case 111:
                                case 112:
                                case 113:
                                case 12:
                                    _IsGx = true;
                                    break;
                                default:
                                    _IsGx = false;
                                    break;
                            }
                            // Category codes pick the importer family and its table list;
                            // JSDRSigleChecked then chooses between the plain importer and the _wl
                            // importer.
                            if (this._IsGx)
                            {
                                if (this.JSDRSigleChecked)
                                {
                                    importgx.BatchImport(file, j1TableNames, this.ShcoolInfo);
                                }
                                else
                                {
                                    importgx_wl.BatchImport(file, j1TableNames, this.ShcoolInfo);
                                }

                            }
                            else
                            {
                                if (this.JSDRSigleChecked)
                                {
                                    import.BatchImport(file, j2TableNames, this.ShcoolInfo);
                                }
                                else
                                {
                                    import_wl.BatchImport(file, j2TableNames, this.ShcoolInfo);
                                }

                            }
                            // msgInfo is never null here, because the unmatched branch continues.
                            // The entry is added only after BatchImport returns without throwing.
                            if (msgInfo != null)
                            {
                                this.successDataTransferInfo.Add(msgInfo);
                            }
                        }
                        catch (IOException ex)
                        {
                            falseCout++;
                            // Appends the exception text to the failure message, so the reason for
                            // the IO failure shows in the result list.
                            msgInfo.ErrorInfo = string.Format("打开文件失败.\n" + ex.Message);
                            msgInfo.XuHao = falseCout;
                            this.falseDataTransferInfo.Add(msgInfo);
                            msgInfo = null;
                        }
                        catch (ArgumentException)
                        {
                            falseCout++;
                            msgInfo.ErrorInfo = string.Format("决算导入文件不匹配");
                            msgInfo.XuHao = falseCout;
                            this.falseDataTransferInfo.Add(msgInfo);
                            msgInfo = null;
                        }
                        catch (Exception)
                        {
                            falseCout++;
                            msgInfo.ErrorInfo = string.Format("决算导入文件不匹配");
                            msgInfo.XuHao = falseCout;
                            this.falseDataTransferInfo.Add(msgInfo);
                            msgInfo = null;
                        }
                    }
                    // The task's result carries no data; callers read the outcome from the two
                    // lists through MessageViewModel.
                    return null;

                }
                catch (Exception ex)
                {
                    // Errors that escape the per-file handlers are logged and rethrown, so the
                    // task faults and the continuation sees the exception.
                    Loger.Debug(ex);
                    throw;
                }
            }, cts.Token);
        }

        #region PropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
