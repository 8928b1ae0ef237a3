/*
 * Re-imports the failed receive entries that the user has selected, on a background task. For each
 * item it builds an account description, starts the account-database worker, and polls until that
 * worker's completion handler has stored a result. It then imports the package into the database
 * just created. Failures are recorded per item in ErrorInfo and the loop moves on, so one bad
 * package does not stop the rest. The selected items are copied into a separate collection before
 * the task starts, and Cancel stops both the task token and the database worker.
 */
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.DataTransService;
using IxvoLia.Model.Account;
using IxvoLia.Module;
using IxvoLia.View.sjsb;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace IxvoLia.View.sjjs
{
    /// <summary>
    /// 接收窗口各种数据处理方法
    /// </summary>
    public class WinReceiveMessageViewModel : DataTransferViewModeBase
    {
        /// <summary>
        /// 需要接收的数据
        /// </summary>
        ObservableCollection<DataTransferInfo> NeadCreateDataTransferInfo;
        /// <summary>
        /// 创建账户数据库
        /// </summary>
        CreateAccountDatabase2 createAccountDatabase;
        /// <summary>
        /// 创建账户数据库的完成结果
        /// </summary>
        volatile RunWorkerCompletedEventArgs createDatabaseResult;

        /// <summary>
        /// 接收窗口各种数据处理方法初始化
        /// </summary>
        public WinReceiveMessageViewModel()
        {
            // The failed list must exist before SelectAll or GetData enumerate it; the success
            // list is created here but nothing in this class adds to it.
            this.FalseDataTransferInfo = new ObservableCollection<DataTransferInfo>();
            this.SuccessDataTransferInfo = new ObservableCollection<DataTransferInfo>();
            this.CommandButtonCmd = new RelayCommand<String>(ExecuteButtonCommand);

            // One database worker is created here and reused for every item; cancellation support
            // is turned on so that Cancel can ask it to stop.
            createAccountDatabase = new CreateAccountDatabase2();
            createAccountDatabase.WorkerSupportsCancellation = true;
            createAccountDatabase.ProgressChanged += new ProgressChangedEventHandler(createAccountDatabase_ProgressChanged);
            // The completion handler is what releases the polling loop in DoWork, so it must be
            // attached before any item is processed.
            createAccountDatabase.RunWorkerCompleted += new RunWorkerCompletedEventHandler(createAccountDatabase_RunWorkerCompleted);

        }

        /// <summary>
        /// all被选中
        /// </summary>
        private bool _selectAll;

        /// <summary>
        /// all被选中
        /// </summary>
        public Boolean SelectAll
        {
            get
            {
                return this._selectAll;
            }
            set
            {
                // The new value is pushed to every failed item whose IsCanSelected is true, and
                // items that cannot be selected keep their current state; a null list is skipped.
                this._selectAll = value;
                RaisePropertyChanged("SelectAll");
                if (this.FalseDataTransferInfo != null)
                {
                    foreach (DataTransferInfo item in this.FalseDataTransferInfo)
                    {
                        if (item.IsCanSelected)
                        {
                            item.IsSelected = this._selectAll;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 显示按钮
        /// </summary>
        private bool _showButton;
        /// <summary>
        /// 显示按钮
        /// </summary>
        public Boolean ShowButton
        {
            get
            {
                return this._showButton;
            }
            set
            {
                this._showButton = value;
                RaisePropertyChanged("ShowButton");
            }
        }

        /// <summary>
        /// 成功接受的数据
        /// </summary>
        public ObservableCollection<DataTransferInfo> SuccessDataTransferInfo { get; set; }
        /// <summary>
        /// 失败的数据跳转数据
        /// </summary>
        public ObservableCollection<DataTransferInfo> FalseDataTransferInfo { get; set; }

        /// <summary>
        /// 命令按钮命令
        /// </summary>
        public RelayCommand<String> CommandButtonCmd { get; set; }

        /// <summary>
        /// 打包完成通知
        /// </summary>
        public event Action<Task<string>> OnImportTaskFinished;

        /// <summary>
        /// 按钮命令执行方法
        /// </summary>
        private void ExecuteButtonCommand(string arg)
        {
            // Only the "jieshou" argument starts a receive; any other argument is ignored.
            if (arg == "jieshou")
            {
                GetData();
            }
        }

        /// <summary>
        /// 接受数据
        /// </summary>
        private void GetData()
        {
            // Takes a fresh snapshot of the currently selected failed items, and the background
            // loop reads this snapshot rather than FalseDataTransferInfo; with nothing selected
            // the user is prompted and no task starts.
            NeadCreateDataTransferInfo = new ObservableCollection<DataTransferInfo>();
            foreach (DataTransferInfo item in this.FalseDataTransferInfo)
            {
                if (item.IsSelected)
                {
                    NeadCreateDataTransferInfo.Add(item);
                }
            }
            if (NeadCreateDataTransferInfo.Count == 0)
            {
                MessageBox.Show("请选择条目");
                return;
            }
            // ResetTask is called before DoWork reads cts.Token for the new task.
            ResetTask();
            LoadingContentMsgAndCheckCancel("正在准备数据");
            ShowLoading = true;
            GridContentOpacity = 0.1;

            // The continuation runs whether the task finished, faulted or was cancelled; it
            // restores the overlay and opacity and passes the task to OnImportTaskFinished, not
            // necessarily on the UI thread, so subscribers must marshal UI work themselves.
            DoWork().ContinueWith((t) =>
            {
                ShowLoading = false;
                GridContentOpacity = 1;
                if (OnImportTaskFinished != null)
                {
                    OnImportTaskFinished(t);
                }
            });
        }
        /// <summary>
        /// 对接受的数据 线程 处理
        /// </summary>
        private Task<string> DoWork()
        {
            // The token given to StartNew only keeps the body from starting if it is already
            // cancelled; once the body is running, it has to observe cancellation itself.
            return Task.Factory.StartNew(() =>
            {
                string outPath = null;
                Archive archive = new Archive();
                foreach (DataTransferInfo dataTransferInfo in NeadCreateDataTransferInfo)
                {
                    // Clearing ErrorInfo first means an item that completes leaves an empty error,
                    // while every failure path below overwrites it.
                    dataTransferInfo.ErrorInfo = "";
                    try
                    {
                        string zipFilePath = dataTransferInfo.ZipPath;
                        if (string.IsNullOrEmpty(zipFilePath) && File.Exists(zipFilePath) == false)
                        {
                            continue;
                        }
                        var fi = new FileInfo(zipFilePath);
                        string zipFileName = fi.Name;
                        LoadingContentMsgAndCheckCancel(string.Format("正在接收{0}", zipFileName));

                        JTableExport exPort = new JTableExport(true, null);
                        // The export helper's working folder is cleared before anything is
                        // created; if that fails, the item takes the current LoadingContent as its
                        // error and is skipped.
                        if (!exPort.DeleteFolder())
                        {
                            LoadingContentMsgAndCheckCancel("打包前的文件清理时出现异常");
                            dataTransferInfo.ErrorInfo = LoadingContent;
                            continue;
                        }

                        // OnRunning forwards the helper's progress messages to the loading text.
                        exPort.OnRunning = (string msg1) =>
                        {
                            LoadingContentMsgAndCheckCancel(msg1);
                        };

                        string sqlFileName = exPort.GetCodeFileName(zipFilePath);
                        ModelAccountInfo accinfo = new ModelAccountInfo();
                        accinfo.DQDM = dataTransferInfo.DQDM;
                        accinfo.DQMC = dataTransferInfo.DQMC;
                        accinfo.DWDM = dataTransferInfo.DQDM;
                        accinfo.DWMC = dataTransferInfo.DQMC;
                        // School users get type 0 and, below, their school code and name as the
                        // unit; other users get type 1 with the region code and name. Example:
                        // IsSchoolUser true gives Type 0 and DWDM = XXDM.
                        if (dataTransferInfo.IsSchoolUser)
                        {
                            accinfo.Type = 0;
                        }
                        else
                        {
                            accinfo.Type = 1;
                        }
                        accinfo.UpdateTime = DateTime.Now;

                        if (dataTransferInfo.IsSchoolUser)
                        {
                            accinfo.DWDM = dataTransferInfo.XXDM;
                            accinfo.DWMC = dataTransferInfo.XXMC;
                        }
                        // long.Parse and int.Parse throw on a missing or non-numeric Ver or Year;
                        // the catch below records that message on the item and the loop continues
                        // with the next one.
                        long ver = long.Parse(dataTransferInfo.Ver);
                        accinfo.Name = dataTransferInfo.AccountName;

                        // The result is cleared before Begin so the loop below cannot pick up the
                        // previous item's result; the field is volatile so this thread sees the
                        // value written by the completion handler.
                        createDatabaseResult = null;
                        createAccountDatabase.Begin(accinfo, int.Parse(dataTransferInfo.Year), ConnectionManager.Instance.DataBaseOption, sqlFileName, ver);

                        // Polls every 500 ms and leaves only once the worker is no longer busy and
                        // the completion handler has stored a result, so it always waits at least
                        // one sleep; there is no timeout.
                        do
                        {
                            Thread.Sleep(500);
                        } while (createAccountDatabase.IsBusy || createDatabaseResult == null);

                        // A creation error is logged and stored on the item, and no import is
                        // attempted for that item.
                        if (createDatabaseResult.Error != null)
                        {
                            Loger.Debug(createDatabaseResult.Error);
                            dataTransferInfo.ErrorInfo = createDatabaseResult.Error.Message;
                            continue;
                        }

                        LoadingContentMsgAndCheckCancel(string.Format("正在接收{0}", zipFileName));
                        // The working folder is cleared again after database creation and before
                        // import, with the same skip-on-failure rule.
                        if (!exPort.DeleteFolder())
                        {
                            LoadingContentMsgAndCheckCancel("打包前的文件清理时出现异常");
                            dataTransferInfo.ErrorInfo = LoadingContent;
                            continue;
                        }

                        Int32 type = dataTransferInfo.IsSchoolUser ? 0 : 1;
                        // Imports into the database the worker has just created, so this step must
                        // follow a successful completion; the type uses the same 0/1 rule as the
                        // account.
                        exPort.ImportData(zipFilePath, true, type, createAccountDatabase.CreatedModelAccountInfodbs.DBName);
                    }
                    catch (Exception e)
                    {
                        // Any exception from this item, parse failures included, is logged and
                        // stored as the item's error, and then the next item is processed.
                        Loger.Debug(e);
                        dataTransferInfo.ErrorInfo = e.Message;
                    }
                }
                LoadingContentMsgAndCheckCancel("任务结束！");
                ShowLoading = false;
                return outPath;
            }, this.cts.Token);
        }


        void createAccountDatabase_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs when the database worker finishes; storing the arguments is the signal the
            // polling loop in DoWork waits for.
            createDatabaseResult = e;
        }

        void createAccountDatabase_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The worker's UserState replaces the loading text; a null UserState would throw here.
            LoadingContent = e.UserState.ToString();
        }

        /// <summary>
        /// 取消方法
        /// </summary>
        public override void Cancel()
        {
            // base.Cancel handles the task side; the database worker is asked to stop only while
            // it is busy, and the DoWork polling loop ends once the worker completes.
            base.Cancel();
            if (createAccountDatabase.IsBusy)
            {
                createAccountDatabase.CancelAsync();
            }
        }
    }
}
