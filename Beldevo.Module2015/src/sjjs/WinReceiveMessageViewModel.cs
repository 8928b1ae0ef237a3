/*
 * Receives uploaded data packages. The user ticks entries in FalseDataTransferInfo, and SelectAll
 * sets every one. The "jieshou" command copies the ticked entries into NeadCreateDataTransferInfo
 * and starts DoWork on a background task. For each entry, DoWork creates a new account database
 * through createAccountDatabase, waits for its RunWorkerCompleted result by polling
 * createDatabaseResult, then imports the entry's zip file into that database. A failure in one
 * entry is stored in its ErrorInfo and the loop moves on; when the task ends, OnImportTaskFinished
 * receives it, and Cancel also stops a database creation still running.
 */
using Beldevo.DataAccess;
using Beldevo.DataTransService;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using Beldevo.JTableLib;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight;
using Beldevo.Configuration;
using System.Threading;
using System.Windows;
using IxvoLia.Model.Account;
using System.Threading.Tasks;
using Beldevo.Module2015.DataReport;
using Beldevo.Module;

namespace Beldevo.Module2015.sjjs
{
    public class WinReceiveMessageViewModel : DataTransferViewModeBase
    {
        public WinReceiveMessageViewModel()
            : base()
        {
            //绑定数据
            FalseDataTransferInfo = new ObservableCollection<DataTransferInfo>();
            SuccessDataTransferInfo = new ObservableCollection<DataTransferInfo>();

            //设置命令行执行方法
            CommandButtonCmd = new RelayCommand<string>(ExecuteButtonCommand);

            createAccountDatabase = new CreateAccountDatabase2();
            // Enables CancelAsync, which Cancel calls while a creation is running.
            createAccountDatabase.WorkerSupportsCancellation = true;
            createAccountDatabase.ProgressChanged += new ProgressChangedEventHandler(createAccountDatabase_ProgressChanged);
            // This handler passes the creation result to the polling loop in DoWork.
            createAccountDatabase.RunWorkerCompleted += new RunWorkerCompletedEventHandler(createAccountDatabase_RunWorkerCompleted);

        }

        #region 绑定属性

        /// <summary>
        /// 选择全部
        /// </summary>
        public bool SelectAll
        {
            get
            {
                return _selectAll;
            }
            set
            {
                // Setting the flag copies it onto every entry in FalseDataTransferInfo. Entries in
                // SuccessDataTransferInfo are not touched, and ticking a single entry does not
                // update this flag.
                _selectAll = value;

                this.RaisePropertyChanged("SelectAll");
                if (FalseDataTransferInfo !=null)
                {
                    foreach (DataTransferInfo item in FalseDataTransferInfo)
                    {
                        item.IsSelected = _selectAll;
                    }
                }

            }
        }
        /// <summary>
        /// 控制按钮可见性
        /// </summary>
        public bool ShowButton
        {
            get
            {
                return _showButton;
            }
            set
            {
                _showButton = value;

                this.RaisePropertyChanged("ShowButton");

            }
        }
        /// <summary>
        /// 成功上报的单位
        /// </summary>
        public ObservableCollection<DataTransferInfo> SuccessDataTransferInfo { get; set; }

        /// <summary>
        /// 无上报信息的单位
        /// </summary>
        public ObservableCollection<DataTransferInfo> FalseDataTransferInfo { get; set; }

        /// <summary>
        /// 操作按钮的命令
        /// </summary>
        public RelayCommand<string> CommandButtonCmd { get; set; }

        #endregion

        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="arg"></param>
        private void ExecuteButtonCommand(string arg)
        {
            // Only "jieshou" is handled; other arguments do nothing.
            switch (arg)
            {
                case "jieshou":
                    {
                        GetData();
                        break;
                    }
            }
        }

        private void GetData()
        {
            // A new collection each run, so only the entries ticked now are processed; DoWork
            // reads this field from its background thread.
            NeadCreateDataTransferInfo = new ObservableCollection<DataTransferInfo>();
            foreach (var item in FalseDataTransferInfo)
            {
                if (item.IsSelected)
                {
                    NeadCreateDataTransferInfo.Add(item);
                }
            }
            // With nothing ticked, the task is not started and the loading state is not changed.
            if (NeadCreateDataTransferInfo.Count == 0)
            {
                MessageBox.Show("请选择条目");
                return;
            }
            ResetTask();
            LoadingContentMsgAndCheckCancel("正在准备数据");
            ShowLoading = true;

            Task<string> t = DoWork();
            // Runs after DoWork however it ends, clears the loading state and passes the task to
            // OnImportTaskFinished.
            t.ContinueWith(x =>
            {
                ShowLoading = false;
                if (OnImportTaskFinished != null)
                {
                    OnImportTaskFinished(x);
                }
            });
           
        }

        private Task<string> DoWork()
        {
            return Task.Factory.StartNew<string>(() =>
            {
              
                    string zipPath = null;
                    Archive archive = new Archive();
                    foreach (DataTransferInfo item in NeadCreateDataTransferInfo)
                    {
                        // Cleared first so an error from an earlier run does not stay on an entry
                        // that now succeeds.
                        item.ErrorInfo = "";
                        try
                        {
                            zipPath = item.ZipPath;//压缩文件
                            // Skips only a null or empty path, since File.Exists returns false for
                            // those; a non-empty path goes on to the steps below even when no file
                            // exists.
                            if (string.IsNullOrEmpty(zipPath) && !File.Exists(zipPath))
                            {
                                continue;
                            }
                            
                            //获取文件名
                            FileInfo fileInfo = new FileInfo(zipPath);
                            string fileName = fileInfo.Name;
                            LoadingContentMsgAndCheckCancel(string.Format("正在接收{0}", fileName));

                            //初始化上报数据
                            JTableExport export = new JTableExport(true, null);

                            if (!export.DeleteFolder())
                            {
                                LoadingContentMsgAndCheckCancel("打包前的文件清理时出现异常");
                                // Records the current loading text as the entry's error and moves
                                // on to the next entry.
                                item.ErrorInfo = LoadingContent;
                                continue;
                            }

                            export.OnRunning = delegate(string msg1)
                            {
                                LoadingContentMsgAndCheckCancel(msg1);
                            };

                            string Codedatabasefilemane = export.GetCodeFileName(zipPath);
                            ModelAccountInfo ai = new ModelAccountInfo();
                            ai.DQDM = item.DQDM;
                            ai.DQMC = item.DQMC;
                            // The unit fields start with the region code and name; for school
                            // entries they are replaced by the school code and name below.
                            ai.DWDM = item.DQDM;
                            ai.DWMC = item.DQMC;
                            // Type 0 marks a school account and 1 a region account, the same
                            // mapping used for acctype before the import.
                            if (item.IsSchoolUser)
                            {
                                ai.Type = 0;
                            }
                            else
                            {
                                ai.Type = 1;
                            }
                            ai.UpdateTime = DateTime.Now;
                            if (item.IsSchoolUser)
                            {
                                ai.DWDM = item.XXDM;
                                ai.DWMC = item.XXMC;
                            }

                            // A Ver that is not a whole number throws FormatException here, and
                            // the catch turns it into that entry's ErrorInfo.
                            long ver = long.Parse(item.Ver);


                            // The account name is the unit name plus a timestamp. hh is the
                            // 12-hour clock, so 14:05:09 adds 020509 as the last six digits.
                            ai.Name = string.Format("{0}{1}", ai.DWMC, DateTime.Now.ToString("yyMMddhhmmss"));
                            // Reset before Begin so the loop below waits for this entry's
                            // completion and does not see the previous entry's result.
                            createDatabaseResult = null;
                            createAccountDatabase.Begin(ai, UserContext.Instance.CurrentYear, ConnectionManager.Instance.DataBaseOption, Codedatabasefilemane, ver);
                            // Waits in 500 ms steps until the worker is no longer busy and
                            // RunWorkerCompleted has stored its result; volatile on the field
                            // makes that write visible to this thread.
                            do
                            {
                                Thread.Sleep(500);
                            } while (createAccountDatabase.IsBusy || createDatabaseResult == null);
                            // An error from creation skips the import for this entry.
                            if (createDatabaseResult.Error != null)
                            {
                                Loger.Debug(createDatabaseResult.Error);
                                item.ErrorInfo = createDatabaseResult.Error.Message;
                                continue;
                            }


                            LoadingContentMsgAndCheckCancel(string.Format("正在接收{0}", fileName));
                            // The export folder is cleared again before the zip is imported into
                            // the new database.
                            if (!export.DeleteFolder())
                            {
                                LoadingContentMsgAndCheckCancel("打包前的文件清理时出现异常");
                                item.ErrorInfo = LoadingContent;
                                continue;
                            }
                            int acctype = 0;
                            if (item.IsSchoolUser)
                            {
                                acctype = 0;
                            }
                            else
                            {
                                acctype = 1;
                            }
                            // Imports into the database just created, whose name comes from
                            // CreatedModelAccountInfodbs.
                            export.ImportData(zipPath, true, acctype, createAccountDatabase.CreatedModelAccountInfodbs.DBName);
                        }
                        catch (Exception ex)
                        {
                            Loger.Debug(ex);
                            item.ErrorInfo = ex.Message;
                        }

                    }

                    LoadingContentMsgAndCheckCancel("任务结束！");
                    // The continuation in GetData also clears ShowLoading.
                    ShowLoading = false;
               
                return null;
            }, cts.Token);
        }

        void createAccountDatabase_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs when database creation ends; storing the arguments releases the wait loop in
            // DoWork.
            createDatabaseResult = e;
        }

        void createAccountDatabase_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Shows the worker's progress text as the loading message.
            LoadingContent = e.UserState.ToString();
        }


        /// <summary>
        /// WinReceiveMessage的数据源
        /// </summary>
        private ObservableCollection<DataTransferInfo> NeadCreateDataTransferInfo;

        /// <summary>
        /// 创建账套
        /// </summary>
        Beldevo.Module.CreateAccountDatabase2 createAccountDatabase;
        /// <summary>
        /// 创建账套的完成结果
        /// </summary>
        volatile RunWorkerCompletedEventArgs createDatabaseResult;

        public override void Cancel()
        {
            base.Cancel();
            // CancelAsync is called only while the worker is busy, after base.Cancel has run.
            if (createAccountDatabase.IsBusy)
            {
                createAccountDatabase.CancelAsync();
            }
        }

        /// <summary>
        /// 控制按钮可见性
        /// </summary>
        private bool _showButton;

        /// <summary>
        /// 全选
        /// </summary>
        private bool _selectAll;

        /// <summary>
        /// 接收线程执行完毕
        /// </summary>
        public event Action<Task<string>> OnImportTaskFinished;
    }
}
