/*
 * Runs a WPF screen that backs up either the current account set or all account sets. MySQL is
 * dumped by mysqldump through a hidden cmd.exe, and SQL Server by BACKUP DATABASE statements,
 * chosen from DataBaseHelper.Manager.DataBaseOption. The constructor proposes a default target;
 * the save-path command replaces it with a file (current account) or a folder (all accounts). The
 * backup command does its work on a background thread, guarded by locker and _IsBackupRunning, and
 * stores the cmd process in _ProcessBackup. The cancel and unload commands use that field to kill
 * the dump processes, set _IsBackUpCanceled and delete a partial single-account file.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using static Beldevo.Year_2017_Rep.DataAccess.SqlHelper;
using IxvoLia.Model.Enums;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using log4net;
using SqlCommand = System.Data.SqlClient.SqlCommand;
using MessageBox = System.Windows.MessageBox;
using Application = System.Windows.Application;
using System.Threading;
using Beldevo.Year_2017_Rep.DataAccess.Account;

namespace Beldevo.Year_2017_Rep.View.DatabaseBackup
{
    /// <summary>
    /// Property setters raise change notifications by literal string, so renaming a property means
    /// updating its string as well.
    /// </summary>
    public class DatabaseBackupViewModel : ViewModelBase
    {

        /// <summary>
        /// Per-type log4net logger, used here only for the messages of failed backups and failed
        /// cancellations.
        /// </summary>
        ILog log = log4net.LogManager.GetLogger(typeof(DatabaseBackupViewModel));


        #region Constructor

        public DatabaseBackupViewModel()
        {
            // Starts from the machine-wide common application data folder, so a usable target
            // exists even if the user never opens a picker.
            _SavedFilePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);

            // MySQL dumps get .sql; every other option, SqlServer included, gets .bak.
            string backSuffix = (DataBaseHelper.Manager.DataBaseOption == DataBaseOptions.MySql ? ".sql" : ".bak");

            // CheckedCurrentAccount is initialised to true, so at construction this branch always
            // runs and the default is a file name, not a folder.
            if (CheckedCurrentAccount)
            {
                // The yyyyMMddHH stamp has ten digits and stops at the hour, so two backups
                // started in the same hour get the same default name.
                _SavedFilePath += string.Format("\\BackUp{0}_{1}_{2}{3}", System.DateTime.Now.ToString("yyyyMMddHH"),
                    UserContext.Instance.Account.DQMC, UserContext.Instance.Account.DQDM, backSuffix);
            }

            // SelectSaveFilePath picks a dialog by mode, OnBackupDataset starts the worker thread,
            // and OnCancelBackupDataset asks before cancelling.
            CommandSelectSaveFilePath = new RelayCommand(SelectSaveFilePath);
            CommandBackupDataset = new RelayCommand(OnBackupDataset);
            CommandCancelBackupDataset = new RelayCommand(OnCancelBackupDataset);
            // Unloading the view calls CancelBackup directly with no confirmation; this is what
            // the warning shown before a backup refers to.
            CommandOnUnloaded = new RelayCommand(CancelBackup);
        }

        #endregion

        #region Properties

        private bool _IsLoadingVisible;
        /// <summary>
        /// Set true once the user has confirmed a backup, and set back to false both in the
        /// worker's finally block and by CancelBackup.
        /// </summary>
        public bool IsLoadingVisible
        {
            get { return _IsLoadingVisible; }
            set
            {
                _IsLoadingVisible = value;
                RaisePropertyChanged("IsLoadingVisible");
            }
        }

        /// <summary>
        /// Holds a full file path in current-account mode and a folder in all-accounts mode;
        /// toggling the mode does not change it, so a leftover file path fails the folder check in
        /// OnBackupDataset.
        /// </summary>
        private string _SavedFilePath;
        public string SavedFilePath
        {
            get { return _SavedFilePath; }
            set
            {
                _SavedFilePath = value;
                RaisePropertyChanged("SavedFilePath");
            }
        }

        /// <summary>
        /// Default tip text for the loading overlay; nothing in this class changes it.
        /// </summary>
        private string _LoadingTipContent = "数据库备份中...";
        public string LoadingTipContent
        {
            get { return _LoadingTipContent; }
            set
            {
                _LoadingTipContent = value;
                RaisePropertyChanged("LoadingTipContent");
            }
        }

        /// <summary>
        /// 备份当前账套(是否选中)
        /// </summary>
        private bool _CheckedCurrentAccount = true;
        /// <summary>
        /// Decides the whole flow: which dialog opens, file or folder target, one backup or one per
        /// database, and whether cancelling deletes the target file.
        /// </summary>
        public bool CheckedCurrentAccount
        {
            get { return _CheckedCurrentAccount; }
            set
            {
                _CheckedCurrentAccount = value;
                RaisePropertyChanged("CheckedCurrentAccount");
            }
        }

        /// <summary>
        /// 备份所有账套(是否选中)
        /// </summary>
        private bool _CheckedAllAccount = false;
        public bool CheckedAllAccount
        {
            get { return _CheckedAllAccount; }
            set
            {
                _CheckedAllAccount = value;
                RaisePropertyChanged("CheckedAllAccount");
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// 选择文件保存路径
        /// </summary>
        public RelayCommand CommandSelectSaveFilePath { get; set; }

        /// <summary>
        /// 备份数据库
        /// </summary>
        public RelayCommand CommandBackupDataset { get; set; }

        /// <summary>
        /// 取消备份数据库
        /// </summary>
        public RelayCommand CommandCancelBackupDataset { get; set; }

        /// <summary>
        /// 关闭控件
        /// </summary>
        public RelayCommand CommandOnUnloaded { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// 选择文件保存路径
        /// </summary>
        private void SelectSaveFilePath()
        {
            // Current-account mode needs a single file name; all-accounts mode needs a folder,
            // because file names are built per database.
            if (CheckedCurrentAccount)
            {
                SelectFilePath();
            }
            else
            {
                SelectFolderPath();
            }
            
        }
        /// <summary>
        /// 选择文件夹保存路径
        /// </summary>
        private void SelectFolderPath()
        {
            FolderBrowserDialog fileDlg = new FolderBrowserDialog();
            // Cancelling the folder dialog leaves SavedFilePath unchanged.
            if (fileDlg.ShowDialog() == DialogResult.OK)
            {
                SavedFilePath = fileDlg.SelectedPath;
            }
        }

        /// <summary>
        /// 选择文件保存路径
        /// </summary>
        private void SelectFilePath()
        {
            SaveFileDialog fileDlg = new SaveFileDialog();

            if (DataBaseHelper.Manager.DataBaseOption == DataBaseOptions.MySql)
            {
                fileDlg.Filter = "MySql File (*.sql)|*.sql";
                fileDlg.FilterIndex = 0;
                fileDlg.RestoreDirectory = true;
                fileDlg.CheckFileExists = false;
                fileDlg.CheckPathExists = false;
                fileDlg.Title = "保存为MySql数据库文件";
                // The dialog result is not checked; a cancelled dialog leaves FileName empty,
                // which the colon test below rejects.
                fileDlg.ShowDialog();

                // Only a path with a drive colon is accepted, so cancelling keeps the previous
                // SavedFilePath.
                if (fileDlg.FileName.IndexOf(":") >= 0)
                {
                    string tmpPath = fileDlg.FileName.Substring(0, fileDlg.FileName.LastIndexOf("."));
                    SavedFilePath = string.Format("{0}_{1}_{2}.sql", tmpPath, UserContext.Instance.Account.DQMC, UserContext.Instance.Account.DQDM);
                }
            }
            else if (DataBaseHelper.Manager.DataBaseOption == DataBaseOptions.SqlServer)
            {
                fileDlg.Filter = "SqlServer File (*.bak)|*.bak";
                fileDlg.FilterIndex = 0;
                fileDlg.RestoreDirectory = true;
                fileDlg.CheckFileExists = false;
                fileDlg.CheckPathExists = false;
                fileDlg.Title = "保存为SqlServer数据库文件";
                fileDlg.ShowDialog();

                // Same colon test as the MySQL branch, so a cancelled dialog changes nothing here
                // either.
                if (fileDlg.FileName.IndexOf(":") >= 0)
                {
                    string tmpPath = fileDlg.FileName.Substring(0, fileDlg.FileName.LastIndexOf("."));
                    // Same renaming as the MySQL branch, with a .bak extension.
                    SavedFilePath = string.Format("{0}_{1}_{2}.bak", tmpPath, UserContext.Instance.Account.DQMC, UserContext.Instance.Account.DQDM);
                    //给文件夹设置访问
                    DirectoryInfo dirinfo = new DirectoryInfo(Path.GetDirectoryName(fileDlg.FileName));
                    DirectorySecurity ds = dirinfo.GetAccessControl();
                    // BACKUP DATABASE TO DISK is written by the SQL Server service process, not by
                    // this application, so Modify is granted on the chosen folder to the
                    // well-known Service group SID; changing the ACL needs rights over that
                    // folder.
                    ds.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.ServiceSid, null), FileSystemRights.Modify, AccessControlType.Allow));
                    dirinfo.SetAccessControl(ds);
                }
            }
        }

        /// <summary>
        /// 执行数据库备份
        /// </summary>
        private void OnBackupDataset()
        {
            string strConnection = DataBaseHelper.Manager.ConnectionString;
            // The whole flow, confirmation dialogs included, runs on a separate thread so the long
            // wait for the dump does not block the UI.
            var th = new Thread(new ThreadStart(delegate {

                // Records whether this thread set _IsBackupRunning, so that only the owning thread
                // clears it in finally; a refused second click must not reset the running backup's
                // flag.
                bool ownsBackup = false;
                try
                {
                    // Test-and-set under the lock, so two clicks racing here cannot both start a
                    // backup.
                    lock (locker)
                    {
                        if (!_IsBackupRunning)
                        {
                            _IsBackupRunning = true;
                            ownsBackup = true;
                        }
                    }
                    if (!ownsBackup)
                    {
                        MessageBox.Show("数据库备份中，如果要继续请先取消当前备份！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }

                    if (CheckedCurrentAccount)
                    {
                        if (File.Exists(SavedFilePath))
                        {
                            FileInfo fi = new FileInfo(SavedFilePath);
                            // Only a non-empty existing file asks for overwrite confirmation; an
                            // empty file is replaced without asking.
                            if (fi.Length > 0)
                            {
                                MessageBoxResult result1 = MessageBox.Show("数据库文件已存在，您是否真的想覆盖以前的数据库吗？覆盖后以前的数据库数据将丢失！！！", "警告", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                                if (result1 == MessageBoxResult.No)
                                    return;
                            }
                        }
                    }
                    else if (!Directory.Exists(SavedFilePath))
                    {
                        MessageBox.Show("请选择文件夹！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }

                    MessageBoxResult result = MessageBox.Show(string.Format("您确定要对{0}账套进行备份吗？", CheckedCurrentAccount ? "当前" : "所有"), "提示", MessageBoxButton.OKCancel, MessageBoxImage.Asterisk);
                    if (result == MessageBoxResult.Cancel)
                        return;
                    // Deleted before backing up because BACKUP DATABASE TO DISK appends a new
                    // backup set to an existing media file by default; the MySQL redirection would
                    // truncate it anyway.
                    if (CheckedCurrentAccount && File.Exists(SavedFilePath))
                    {
                        File.Delete(SavedFilePath);
                    }

                    MessageBox.Show("数据库备份将耗费较长时间，在此过程中请不要离开该页面，否则将取消备份！", "重要提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);

                    IsLoadingVisible = true;

                    if (DataBaseHelper.Manager.DataBaseOption == DataBaseOptions.MySql)
                    {
                        // stdin is redirected so commands can be typed into cmd. stdout and stderr
                        // are read asynchronously so full pipes cannot stall the dump, and stderr
                        // is kept for the error message.
                        _ProcessBackup = new Process();
                        _ProcessBackup.StartInfo.FileName = "cmd.exe";
                        // cmd searches its working directory before PATH, so mysqldump or
                        // mysqldump_64 is found next to the application's current directory if it
                        // is present there.
                        _ProcessBackup.StartInfo.WorkingDirectory = Environment.CurrentDirectory;
                        _ProcessBackup.StartInfo.UseShellExecute = false;
                        _ProcessBackup.StartInfo.RedirectStandardInput = true;
                        _ProcessBackup.StartInfo.RedirectStandardOutput = true;
                        _ProcessBackup.StartInfo.RedirectStandardError = true;
                        _ProcessBackup.StartInfo.CreateNoWindow = true;
                        _ProcessBackup.Start();
                        StringBuilder backupError = new StringBuilder();
                        // The handler is attached before BeginErrorReadLine so no line is missed;
                        // it locks because the events arrive on thread-pool threads.
                        _ProcessBackup.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (backupError) backupError.AppendLine(e.Data); };
                        _ProcessBackup.BeginOutputReadLine();
                        _ProcessBackup.BeginErrorReadLine();
                        
                        if (CheckedCurrentAccount) //备份选定的账套
                        {
                            string ce = GetBackupCommand(SavedFilePath);
                            // cmd's exit code mirrors mysqldump: exit 0 if the dump succeeds, exit
                            // 1 if it fails.
                            _ProcessBackup.StandardInput.WriteLine(ce + "&&exit 0||exit 1");
                        }
                        else //备份所有账套
                        {
                            List<string> cmdLst = GetMultiBackupCommand();
                            // Each dump line appends "||set BACKUP_FAILED=1", so a failure is
                            // recorded without stopping the rest; with three databases where the
                            // second fails, the final line runs exit 1.
                            _ProcessBackup.StandardInput.WriteLine("set BACKUP_FAILED=0");
                            if (cmdLst != null && cmdLst.Count>0)
                            {
                                foreach (var cmd in cmdLst)
                                {
                                    _ProcessBackup.StandardInput.WriteLine(cmd + "||set BACKUP_FAILED=1");
                                }
                            }
                            _ProcessBackup.StandardInput.WriteLine("exit %BACKUP_FAILED%");
                        }

                        //向cmd窗口发送输入信息  
                        _ProcessBackup.StandardInput.AutoFlush = true;
                        // Returns once cmd runs its exit line, or when CancelBackup kills it.
                        _ProcessBackup.WaitForExit();

                        int exitCode = 0;
                        lock (locker)
                        {
                            // CancelBackup sets _ProcessBackup to null after killing cmd; in that
                            // case exitCode stays 0 and no error is raised.
                            if (_ProcessBackup != null)
                            {
                                exitCode = _ProcessBackup.ExitCode;
                                _ProcessBackup.Close();
                                _ProcessBackup = null;
                            }
                        }
                        // A non-zero exit after a cancel is expected, so only uncancelled failures
                        // become an exception.
                        if (exitCode != 0 && !_IsBackUpCanceled)
                        {
                            string errText;
                            lock (backupError) errText = backupError.ToString();
                            // The collected stderr text becomes the message shown by the catch
                            // block below.
                            throw new Exception(errText);
                        }
                    }
                    else if (DataBaseHelper.Manager.DataBaseOption == DataBaseOptions.SqlServer)
                    {
                        SqlConnection con = new SqlConnection(DataBaseHelper.Manager.ConnectionString);
                        SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
                        cmd.CommandType = System.Data.CommandType.Text;
                        // CommandTimeout is in seconds: 6,000,000 s is about 69 days, so a long
                        // backup is not cut off.
                        cmd.CommandTimeout = 6000000;
                        cmd.Connection = con;

                        string strCmd = string.Empty;
                        if (CheckedCurrentAccount)
                        {
                            // BACKUP DATABASE accepts variables for both the database name and the
                            // disk path, so both are sent as parameters; the current account uses
                            // DBDataName.
                            strCmd = "BACKUP DATABASE @dbName TO DISK = @diskPath ";
                            cmd.CommandText = strCmd;
                            cmd.Parameters.AddWithValue("@dbName", DBDataName);
                            cmd.Parameters.AddWithValue("@diskPath", SavedFilePath);
                            con.Open();
                            cmd.ExecuteNonQuery();
                        }
                        else
                        {
                            IAccountdbsDAL accountDBDAL = DALResolver.Instance.Resolve<IAccountdbsDAL>();
                            IAccountDAL accountDAL = DALResolver.Instance.Resolve<IAccountDAL>();
                            List<string> accountDBNames = accountDBDAL.SelectAllAccountDBName();
                            // When no account database names come back, nothing is backed up and
                            // the success message still appears.
                            if (accountDBNames != null && accountDBNames.Count > 0)
                            {
                                con.Open();
                                foreach (var dbName in accountDBNames)
                                {
                                    string dwdm = accountDAL.GetDWDM(dbName);
                                    // Each database gets its own file in the chosen folder, named
                                    // <dbName>_<dwdm>.bak.
                                    string savedPath2 = Path.Combine(SavedFilePath, string.Format("{0}_{1}.bak", dbName, dwdm));
                                    strCmd = "BACKUP DATABASE @dbName TO DISK = @diskPath ";
                                    cmd.CommandText = strCmd;
                                    // The same command object is reused in the loop, so the
                                    // parameters from the previous database must be removed first.
                                    cmd.Parameters.Clear();
                                    cmd.Parameters.AddWithValue("@dbName", dbName);
                                    cmd.Parameters.AddWithValue("@diskPath", savedPath2);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                    }

                    // After a cancel, cmd has been killed, so this reports the cancellation
                    // instead of a success.
                    string hintMsg = _IsBackUpCanceled ? "取消数据库备份成功！" : "数据库备份成功！";
                    MessageBox.Show(hintMsg, "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);

                    _IsBackUpCanceled = false;
                }
                catch (Exception ex)
                {
                    // Every failure, whether the collected stderr, a SQL error or an IO error,
                    // ends here and is shown and logged with only its message.
                    MessageBox.Show("数据库备份失败！" + ex.Message, "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    log.Error(ex.Message);
                }
                finally
                {
                    // Resets the cancel flag on every exit path, so the next run starts
                    // uncancelled.
                    _IsBackUpCanceled = false;
                    IsLoadingVisible = false;
                    if (ownsBackup)
                    {
                        lock (locker)
                        {
                            _IsBackupRunning = false;
                        }
                    }
                }
            }));
            // A background thread does not keep the process alive when the application exits.
            th.IsBackground = true ; 
            th.Start();
        }

        /// <summary>
        /// 多账套备份命令
        /// </summary>
        private List<string> GetMultiBackupCommand()
        {
            // Builds one mysqldump line per account database, each writing <db>_<dwdm>.sql into
            // the chosen folder. The database name is passed as defaultDatabase so it replaces the
            // one in the connection string.
            List<string> retLst = new List<string>();
            IAccountdbsDAL accountDBDAL = DALResolver.Instance.Resolve<IAccountdbsDAL>();
            IAccountDAL accountDAL = DALResolver.Instance.Resolve<IAccountDAL>();
            var accountDBNames = accountDBDAL.SelectAllAccountDBName();

            foreach (var accountDBName in accountDBNames)
            {
                string dwdm = accountDAL.GetDWDM(accountDBName);
                string savedFilePath = Path.Combine(SavedFilePath, string.Format("{0}_{1}.sql", accountDBName, dwdm));
                string cmd = GetBackupCommand(savedFilePath, accountDBName);
                retLst.Add(cmd);
            }
            return retLst;
        }


        /// <summary>
        /// Turns the connection string into a mysqldump line, e.g. Data Source=db1;Port=3306;User
        /// Id=root;Password=&lt;pwd&gt;;Database=acc gives mysqldump_64 --host=db1 --port=3306
        /// --user=root --password=&lt;pwd&gt; acc&gt;"&lt;path&gt;" on 64-bit Windows.
        /// </summary>
        private string GetBackupCommand(string savedFilePath, string defaultDatabase = null)
        {
            string strCommand = string.Empty;
            // With no connection string the result is empty, and cmd receives only the exit
            // suffix.
            if (string.IsNullOrEmpty(DataBaseHelper.Manager.ConnectionString))
            {
                return strCommand;
            }
            try
            {
                DataBaseHelper.Manager.ConnectionString.Trim(new Char[] { '\'', '\'' });
                string[] connStrArr = DataBaseHelper.Manager.ConnectionString.Split(';');
                string strDatabase = string.Empty;
                string strHost = string.Empty;
                string strPort = string.Empty;
                string strUser = string.Empty;
                string strPassword = string.Empty;
                if (connStrArr != null)
                {
                    // Segments are split on ';' and keys are matched by case-insensitive
                    // substring. The checks are independent ifs, not else-if, so "User Id" matches
                    // "user", and any segment containing "port" or "password" sets that value too.
                    for (int i = 0; i < connStrArr.Length; i++) 
                    {
                        if (!string.IsNullOrEmpty(connStrArr[i]))
                        {
                            if (connStrArr[i].ToLower().Contains("database"))
                            {
                                // Takes the text between the first and second '='; a segment
                                // without '=' throws, and the catch below turns that into an empty
                                // command.
                                string database = connStrArr[i].Split('=')[1];
                                strDatabase = database.Trim(new Char[] { '\'' });
                            }
                            if (connStrArr[i].ToLower().Contains("data source"))
                            {
                                string host = connStrArr[i].Split('=')[1];
                                strHost = host.Trim(new Char[] { '\'' });
                            }
                            if (connStrArr[i].ToLower().Contains("port"))
                            {
                                string port = connStrArr[i].Split('=')[1];
                                strPort = port.Trim(new Char[] { '\'' });
                            }
                            if (connStrArr[i].ToLower().Contains("user"))
                            {
                                string user = connStrArr[i].Split('=')[1];
                                strUser = user.Trim(new Char[] { '\'' });
                            }
                            if (connStrArr[i].ToLower().Contains("password"))
                            {
                                string pwd = connStrArr[i].Split('=')[1];
                                strPassword = pwd.Trim(new Char[] { '\'' });
                            }
                        }
                        
                    }
                }
                //备份数据库备份（mysql数据库DOS命令为 mysqldump -uroot -p password 要备份的数据库>要备份的文件"）
                if (Environment.Is64BitOperatingSystem)
                {
                    // CancelBackup looks processes up by these same two names, so both places must
                    // change together.
                    strCommand = string.Format("mysqldump_64");
                }
                else
                {
                    strCommand = string.Format("mysqldump");
                }

                if (!string.IsNullOrEmpty(strHost))
                {
                    strCommand = strCommand + " --host=" + strHost;
                }
                if (!string.IsNullOrEmpty(strPort))
                {
                    strCommand = strCommand + " --port=" + strPort;
                } 
                if (!string.IsNullOrEmpty(strUser))
                {
                    strCommand = strCommand + " --user=" + strUser;
                }
                if (!string.IsNullOrEmpty(strPassword))
                {
                    strCommand = strCommand + " --password=" + strPassword;
                }
                // The connection's database is used only when no defaultDatabase is given; an
                // empty, non-null defaultDatabase adds no database at all.
                if (!string.IsNullOrEmpty(strDatabase) && defaultDatabase == null)
                {
                    strCommand = strCommand + " " + strDatabase;
                }
                else if (!string.IsNullOrEmpty(defaultDatabase))
                {
                    strCommand = strCommand + " " + defaultDatabase;
                }
                // The path is quoted so folders with spaces survive cmd parsing; '>' replaces any
                // existing file.
                strCommand += string.Format(">\"{0}\"", savedFilePath);
                return strCommand;
            }
            catch
            {
                // Any parsing exception gives an empty command, not an error.
                return string.Empty;
            }
        }

        /// <summary>
        /// 取消备份数据库
        /// </summary>
        private void OnCancelBackupDataset()
        {
            // _ProcessBackup is set only by the MySQL branch of OnBackupDataset, so with no
            // running dump there is nothing to ask about.
            if (_ProcessBackup == null)
            {
                return;
            }
            MessageBoxResult result = MessageBox.Show("确定要取消当前备份吗？", "提示", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
            if (result == MessageBoxResult.No)
                return;

            CancelBackup();
        }

        /// <summary>
        /// 取消备份
        /// </summary>
        private void CancelBackup()
        {
            // Also reached from the unload command, where no confirmation is asked.
            if (_ProcessBackup == null)
            {
                return;
            }

            try
            {
                // Set first, so when the worker's WaitForExit returns it treats the non-zero exit
                // as a cancellation, not a failure.
                _IsBackUpCanceled = true;
            
                if (DataBaseHelper.Manager.DataBaseOption == DataBaseOptions.MySql)
                {
                    string command = Environment.Is64BitOperatingSystem ? "mysqldump_64" : "mysqldump";
                    // Finds every process on the machine with the dump executable's name, not only
                    // the one started here.
                    Process[] processes = Process.GetProcessesByName(command);
                    if (processes != null)
                    {
                        //关闭命令窗口
                        for (int i = 0; i < processes.Length; i++)  //关闭备份进程
                        {
                            // Asks each process to close, waits two seconds, then kills it.
                            processes[i].CloseMainWindow();
                            Thread.Sleep(2000);
                            processes[i].Kill();
                        }
                    }

                    // Gives cmd time to see the dump end and run its exit line before it is closed
                    // itself.
                    System.Threading.Thread.Sleep(5000);
             
                    if (_ProcessBackup != null)
                    {
                        _ProcessBackup.CloseMainWindow();
                        System.Threading.Thread.Sleep(5000);
                        // cmd is killed only if it did not exit during the five-second wait.
                        if (!_ProcessBackup.HasExited)
                        {
                            _ProcessBackup.Kill();
                        }
                        // Clearing the field makes the worker's locked check skip ExitCode and
                        // Close.
                        _ProcessBackup = null;
                    }
                }
                else if (DataBaseHelper.Manager.DataBaseOption == DataBaseOptions.SqlServer)
                {
                    MessageBox.Show(Application.Current.MainWindow, "SQL Server版不支持取消功能！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }

                // In current-account mode the single target file is partial after a cancel, so it
                // is deleted; per-database files from all-accounts mode are left in the folder.
                if (CheckedCurrentAccount)
                {
                    if (File.Exists(SavedFilePath))
                    {
                        File.Delete(SavedFilePath);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
            finally
            {
                // Hides the overlay right away, even though the worker's finally block also hides
                // it when the thread ends.
                IsLoadingVisible = false;
            }
        }
        #endregion

        #region Member Fields

        /// <summary>
        /// Written by the worker thread and read and cleared by the UI-thread cancel path.
        /// </summary>
        private Process _ProcessBackup;
        /// <summary>
        /// Set by CancelBackup, then read and reset to false by the worker thread.
        /// </summary>
        private bool _IsBackUpCanceled;
        /// <summary>
        /// Per-instance flag, while locker is static, so the lock is shared by all instances.
        /// </summary>
        private bool _IsBackupRunning;
        /// <summary>
        /// 锁定对象
        /// </summary>
        private static object locker = new Object();

        #endregion  
    }
}
