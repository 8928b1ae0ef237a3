/*
 * Receives checked data packages into per-account databases. The receive command collects the
 * checked entries from FalseDataTransferInfo. A background task then handles them one at a time:
 * it creates an account database through a worker with BackgroundWorker-style members, then
 * imports the entry's zip file. The task waits for the worker by polling a volatile field that the
 * worker's completion handler fills in. A failure on one entry is written to that entry's
 * ErrorInfo and the loop moves on. After the loop the connection's account database is set, and
 * OnImportTaskFinished receives the finished task.
 */
using System.IO;
using GalaSoft.MvvmLight.Messaging;
using IxvoLia.Model.Account;
using IxvoLia.Model.Enums;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using IxvoLia.Configuration;
using System.IO.Compression;
using Beldevo.Year_2017_Rep.DataAccess;
using IxvoLia.DataTransService;
using IxvoLia.Module;
using Beldevo.Year_2017_Rep.View.sjsb;
using GalaSoft.MvvmLight.Command;
using MessageBox = System.Windows.MessageBox;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Beldevo.Year_2017_Rep.DataAccess.Account;


namespace Beldevo.Year_2017_Rep.View.sjjs
{
    public class WinReceiveMessageViewModel : DataTransferViewModeBase
    {
        #region 属性

        //需要被创建的数据支持
        private ObservableCollection<DataTransferInfo> NeadCreateDataTransferInfo;

        public bool IsSimpled
        {
            set;
            get;
        }

        private CreateAccountDatabase2 createAccountDatabase = null;//创建账户数据文件夹
        /// <summary>
        /// The completion handler writes this and the DoWork task thread polls it. Volatile keeps
        /// the polling loop reading the current value. Null means the current database creation has
        /// not reported completion yet.
        /// </summary>
        private volatile RunWorkerCompletedEventArgs createDatabaseResult;//创建账户数据库的完成结果


        private string _msg;
        /// <summary>
        /// 详细信息
        /// </summary>
        public string Msg
        {
            get { return _msg; }
            set
            {
                _msg = value;
                RaisePropertyChanged("Msg");
            }
        }

        private bool _showButton;
        /// <summary>
        /// 为了在采分用户查看时不显示底部按钮
        /// </summary>
        public bool ShowButton
        {
            get { return _showButton; }
            set
            {
                _showButton = value;
                RaisePropertyChanged("ShowButton");
            }
        }

        private bool _selectAll;
        /// <summary>
        /// 全选
        /// </summary>
        public bool SelectAll
        {
            get { return _selectAll; }
            // Only entries whose IsCanSelected is true take the new value. Entries that cannot be
            // selected keep their current IsSelected state.
            set
            {
                _selectAll = value;
                RaisePropertyChanged("SelectAll");
                if (FalseDataTransferInfo != null)
                {
                    foreach (DataTransferInfo item in FalseDataTransferInfo)
                    {
                        if(item.IsCanSelected){item.IsSelected = _selectAll;}                        
                    }
                }
            }
        }

        /// <summary>
        /// 上传成功的数据集合
        /// </summary>
        public ObservableCollection<DataTransferInfo> SuccessDataTransferInfo { get; set; }

        /// <summary>
        /// 上传失败的数据集合
        /// </summary>
        public ObservableCollection<DataTransferInfo> FalseDataTransferInfo { get; set; }
       
        /// <summary>
        /// 按钮命令
        /// </summary>
        public RelayCommand<string> CommandButtonCmd { get; set; }
       
        #endregion

        #region 构造函数
        public WinReceiveMessageViewModel() 
        {
            FalseDataTransferInfo = new ObservableCollection<DataTransferInfo>();
            SuccessDataTransferInfo = new ObservableCollection<DataTransferInfo>();
            CommandButtonCmd = new RelayCommand<string>(ExecuteButtonCommand);

            //导入数据相关
            createAccountDatabase = new CreateAccountDatabase2();
            // This one worker instance is started again for each entry in DoWork, so its handlers
            // are attached only once here. Cancellation support lets Cancel stop a running
            // creation.
            createAccountDatabase.WorkerSupportsCancellation = true;
            createAccountDatabase.ProgressChanged += createAccountDatabase_ProgressChanged;
            createAccountDatabase.RunWorkerCompleted += createAccountDatabase_RunWorkerCompleted;
        }

        #endregion

        #region 事件

        /// <summary>
        /// Raised from DoWork's continuation with the task itself, whether it completed, faulted or
        /// was cancelled, because ContinueWith is called without options.
        /// </summary>
        public event Action<System.Threading.Tasks.Task<String>> OnImportTaskFinished;

        #endregion

        #region public方法
        /// <summary>
        /// 按钮命令处理
        /// </summary>
        /// <param name="arg"></param>
        private void ExecuteButtonCommand(string arg)
        {
            // Only the "jieshou" argument starts a receive; any other string does nothing.
            switch (arg)
            {
                case "jieshou":
                    {
                        GetData();
                        break;
                    }
            }
        }

        /// <summary>
        /// 进行数据接收
        /// </summary>
        private void GetData()
        {
            NeadCreateDataTransferInfo = new ObservableCollection<DataTransferInfo>();
            foreach (DataTransferInfo item in FalseDataTransferInfo)
            {
                if (item.IsSelected){ NeadCreateDataTransferInfo.Add(item);}
            }

            // With nothing checked, a prompt is shown and no task is started.
            if (NeadCreateDataTransferInfo.Count == 0)
            {
                MessageBox.Show("请选择条目");
                return;
            }
            ResetTask();
            LoadingContentMsgAndCheckCancel("正在准备数据");
            ShowLoading = true;
            GridContentOpacity = 0.1;
            // The continuation runs after the whole batch and restores the loading flag and the
            // grid opacity before notifying listeners.
            DoWork().ContinueWith(t =>
                {
                    ShowLoading = false;
                    GridContentOpacity = 1.0;
                    OnImportTaskFinished?.Invoke(t);
                });
        }
        #endregion

        #region 支持函数
         

        private Task<String> DoWork()
        {
            return
               System.Threading.Tasks.Task.Factory.StartNew<String>(() =>
               {
                   string errorMsg = null;
                   Archive ar = new Archive();
                   foreach (DataTransferInfo dataTrans in NeadCreateDataTransferInfo)
                   {
                       // Cleared first, so after this run a non-empty ErrorInfo reflects only a
                       // failure from this run.
                       dataTrans.ErrorInfo = "";
                       try
                       {
                           string zipFilePath = dataTrans.ZipPath;
                           if (string.IsNullOrEmpty(zipFilePath) && !File.Exists(zipFilePath))
                           {
                               continue;
                           }
                           string shortfile = new FileInfo(zipFilePath).Name;
                           LoadingContentMsgAndCheckCancel(string.Format("正在接收{0}", shortfile));

                           JTableExport jTableExport = new JTableExport(true, null);
                           //DeleteFolder必须在解压之前删除文件，否则数据文件会被删除掉
                           if (!jTableExport.DeleteFolder())
                           {
                               // On cleanup failure, the current LoadingContent text becomes the
                               // entry's error and the entry is skipped.
                               LoadingContentMsgAndCheckCancel("打包前的文件清理时出现异常");
                               dataTrans.ErrorInfo = LoadingContent;
                               continue;
                           }

                           // Forwards the export's progress text to the loading display.
                           jTableExport.OnRunning = delegate(string msg1)
                           {
                               LoadingContentMsgAndCheckCancel(msg1);
                           };
                           //按需加载代码，并新建数据库
                           string tempCodeFile = jTableExport.GetCodeFileName(zipFilePath);

                           // DWDM and DWMC default to the region code and name. For school users
                           // they are replaced further down with the school code and name. Type is
                           // 0 for school users and 1 otherwise.
                           ModelAccountInfo modelAccountInfo = new ModelAccountInfo();
                           modelAccountInfo.DQDM = dataTrans.DQDM;
                           modelAccountInfo.DQMC = dataTrans.DQMC;
                           modelAccountInfo.DWDM = dataTrans.DQDM;
                           modelAccountInfo.DWMC = dataTrans.DQMC;
                           if (dataTrans.IsSchoolUser)
                           {
                               modelAccountInfo.Type = 0;
                           }
                           else
                           {
                               modelAccountInfo.Type = 1;
                           }
                           modelAccountInfo.UpdateTime = DateTime.Now;
                          

                           if (dataTrans.IsSchoolUser)
                           {
                               modelAccountInfo.DWDM = dataTrans.XXDM;
                               modelAccountInfo.DWMC = dataTrans.XXMC;
                           }

                           //版本号
                           long lastCheckTJVer = long.Parse(dataTrans.Ver);
                           modelAccountInfo.Name = dataTrans.AccountName;

                           // Cleared before Begin, so the wait below cannot accept the previous
                           // entry's completion result.
                           createDatabaseResult = null;
                           createAccountDatabase.Begin(modelAccountInfo, int.Parse(dataTrans.Year), ConnectionManager.Instance.DataBaseOption, tempCodeFile, lastCheckTJVer);

                           // Checks every 500 ms and continues only when the worker is idle and
                           // the completion handler has stored a result for this run.
                           do
                           {
                               System.Threading.Thread.Sleep(500);
                           }
                           while (createAccountDatabase.IsBusy || createDatabaseResult == null);
                           // If creation failed, the error is logged, its message goes to
                           // ErrorInfo and the import for this entry is skipped.
                           if (createDatabaseResult.Error != null)
                           {
                               Loger.Debug(createDatabaseResult.Error);
                               dataTrans.ErrorInfo = createDatabaseResult.Error.Message;
                               continue;
                           }
                           LoadingContentMsgAndCheckCancel(string.Format("正在接收{0}", shortfile));
                           // The working folder is cleared again after database creation and
                           // before the import unpacks the zip.
                           if (!jTableExport.DeleteFolder())
                           {
                               LoadingContentMsgAndCheckCancel("打包前的文件清理时出现异常");
                               dataTrans.ErrorInfo = LoadingContent;
                               continue;
                           }
                            
                           // Uses the same mapping as Type, 0 for school users and 1 otherwise,
                           // but only the non-SqlServer branch uses it.
                           int isGlobal = dataTrans.IsSchoolUser ? 0 : 1;

                           // On SqlServer the import targets DBDataName with the current user's
                           // account type. Otherwise it targets the database just created for this
                           // entry.
                           if (IxvoLia.Configuration.UserContext.Instance.DataBaseOption == IxvoLia.Model.Enums.DataBaseOptions.SqlServer)
                           {
                               jTableExport.ImportData(zipFilePath, true, (int)IxvoLia.Configuration.UserContext.Instance.Account.Type, Beldevo.Year_2017_Rep.DataAccess.SqlHelper.DBDataName);
                           }
                           else
                           {
                               jTableExport.ImportData(zipFilePath, true, isGlobal, createAccountDatabase.CreatedModelAccountInfodbs.DBName);
                           }
                       }
                       catch (Exception ex)
                       {
                           // Any exception affects only this entry: it is logged, recorded in
                           // ErrorInfo, and the loop goes on to the next entry.
                           Loger.Debug(ex);
                           dataTrans.ErrorInfo = ex.Message;
                       }
                   }
                   // Runs once after the loop, whether or not any entries failed.
                   ChangeToSpecificDataBase();
                   LoadingContentMsgAndCheckCancel("任务结束！");
                    
                   ShowLoading = false;
                   
                   // Per-entry failures are reported only through ErrorInfo. errorMsg is not
                   // assigned in the loop, so the task result is null.
                   return errorMsg;
               }, cts.Token);
        }
      
   
        

        void createAccountDatabase_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            createDatabaseResult = e;
        }



        void createAccountDatabase_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Shows the database worker's progress text as the loading message.
            LoadingContent = e.UserState.ToString();
        }

        /// <summary>
        /// Cancels the base task first, then asks the database worker to stop if it is still
        /// running.
        /// </summary>
        public override void Cancel()
        {
            base.Cancel();
            if (createAccountDatabase.IsBusy)
            {
                createAccountDatabase.CancelAsync();
            }

        }


        /// <summary>
        /// Returns true only when every entry from the last receive has ErrorInfo equal to
        /// string.Empty. Any other value, null included, makes it false.
        /// </summary>
        public bool FalseData()
        {

            var haveFalse = NeadCreateDataTransferInfo.FirstOrDefault(a => a.ErrorInfo != string.Empty);
            if (haveFalse != null)
            {
                return false;
            }
            return true;

        }

        public void ChangeToSpecificDataBase()
        {
            using (ConnectionBase cb = ConnectionManager.Instance.Pop())
            {
                if (cb.State != ConnectionState.Open)
                {
                    cb.Open();
                }

                string curDatabase = string.Empty;

                // A connection on a database whose name ends in "2016" is switched to DBDataName.
                // For example "Data2016" switches and "Data2017" stays as it is. The resulting
                // name is passed on.
                if (cb.Database.EndsWith("2016"))
                {
                    curDatabase = DataAccess.SqlHelper.DBDataName;
                    cb.ChangeDatabase(curDatabase);
                }
                else
                {
                    curDatabase = cb.Database;
                }

                // The account DAL change runs inside this transaction. If an exception occurs
                // before Commit, disposal leaves the change uncommitted.
                using (var dbTran = cb.BeginTransaction())
                {
                    var accountDal = Beldevo.Year_2017_Rep.DataAccess.DALResolver.Instance.Resolve<IAccountDAL>();
                    accountDal.ChangeToSpecificDataBase(dbTran, curDatabase);

                    dbTran.Commit();
                }
            }
        }
        #endregion
    }

    
}
