/*
 * Backs up the application's database from a WPF page, either the current account to a single file
 * or every registered account database into a chosen folder. Commands bound to the view pick the
 * target path, start RunBackup on a background thread, and cancel it, including when the page
 * unloads. For MySQL, mysqldump command lines are fed to a hidden cmd.exe that is held in
 * _ProcessBackup so a cancel can kill it; for SQL Server, a BACKUP DATABASE statement runs over a
 * SqlConnection. _IsBackupRunning, guarded by _BackupLock, lets only one backup run at a time, and
 * _IsBackUpCanceled tells RunBackup that a non-zero exit came from a cancel rather than a failure.
 * CheckedCurrentAccount decides throughout whether SavedFilePath is read as a file or as a folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalaSoft.MvvmLight.Command;
using System.Diagnostics;
using System.Threading;
using IxvoLia.Configuration;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Windows;
using IxvoLia.DataAccess;
using log4net;
using IxvoLia.Model.Enums;
using IxvoLia.Model;
using MessageBox = System.Windows.MessageBox;
using Application = System.Windows.Application;

namespace IxvoLia.View.DataBackup
{
    public class DataBackupViewModel : ViewModelBase
    {


        #region logger
        readonly ILog log = LogManager.GetLogger(typeof(DataBackupViewModel));
        #endregion

        /// <summary>
        /// The cmd.exe that runs the MySQL dumps; RunBackup sets it while the dump runs and clears
        /// it when cmd.exe exits, so CancelBackup does nothing while it is null.
        /// </summary>
        private Process _ProcessBackup;
        /// <summary>
        /// Set by CancelBackup before it kills processes; RunBackup reads it after cmd.exe exits to
        /// report a cancel instead of an error, and resets it in its finally block.
        /// </summary>
        private bool _IsBackUpCanceled;
        private readonly object _BackupLock = new object();
        private bool _IsBackupRunning;
        private string _LoadingTipContent = "数据库备份中...";
        private bool _IsLoadingVisible;
        /// <summary>
        /// A full file path when CheckedCurrentAccount is true, otherwise a folder into which one
        /// file per account database is written.
        /// </summary>
        private string _SavedFilePath;
        private bool _CheckedCurrentAccount = true;
        private bool _CheckedAllAccount;

        public bool IsLoadingVisible
        {
            set
            {
                _IsLoadingVisible = value;
                RaisePropertyChanged("IsLoadingVisible");
            }
            get { return _IsLoadingVisible; }
        }

        public string SavedFilePath
        {
            get
            {
                return _SavedFilePath ;
            }
            set
            {
                _SavedFilePath = value;
                RaisePropertyChanged("SavedFilePath");
            }
        }

        public string LoadingTipContent
        {
            get
            {
                return _LoadingTipContent;
            }
            set
            {
                _LoadingTipContent = value;
                RaisePropertyChanged("LoadingTipContent");
            }
        }

        public bool CheckedCurrentAccount
        {
            get { return _CheckedCurrentAccount; }
            set
            {
                _CheckedCurrentAccount = value;
                RaisePropertyChanged("CheckCurrentAccount");
            }
        }

        public bool CheckedAllAccount
        {
            get
            {
                return _CheckedAllAccount;
            }
            set
            {
                _CheckedAllAccount = value;
                RaisePropertyChanged("CheckedAllAccount");
            }
        }

        #region Command
        public RelayCommand CommandSelectSaveFilePath { get; set; }

        public RelayCommand CommandBackupDataset { get; set; }

        public RelayCommand CommandCancelBackupDataset { get; set; }

        public RelayCommand CommandOnUnloaded { get; set; }
        #endregion
        public DataBackupViewModel()
        {
            // The default target is a file in the common application data folder, named BackUp
            // plus an hour stamp and the account's DQMC and DQDM; with DQMC X and DQDM 110000 on
            // MySQL this gives ...\BackUpyyyyMMddHH_X_110000.sql.
            _SavedFilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string fileEx = IxvoLia.DataAccess.SqlHelper.DataBaseHelper.Manager.DataBaseOption == DataBaseOptions.MySql ? ".sql" : ".bak";
            // _CheckedCurrentAccount starts true, so this branch always runs; switching to
            // all-account mode without choosing a folder leaves this file path in place, and
            // RunBackup rejects it with its folder prompt.
            if (CheckedCurrentAccount)
            {
                _SavedFilePath = _SavedFilePath + "\\BackUp" + DateTime.Now.ToString("yyyyMMddHH") + "_" + UserContext.Instance.Account.DQMC + "_" + UserContext.Instance.Account.DQDM + fileEx;
            }
            // The commands are created without a can-execute check, so each is always enabled;
            // CommandOnUnloaded cancels without asking, in line with the warning that leaving the
            // page cancels the backup.
            CommandSelectSaveFilePath = new RelayCommand(SelectSaveFilePath);
            CommandBackupDataset = new RelayCommand(OnBackupDataset);
            CommandCancelBackupDataset = new RelayCommand(OnCancelBackupDataset);
            CommandOnUnloaded = new RelayCommand(CancelBackup);
        }

        private void SelectSaveFilePath()
        {
            // Current-account mode picks a file and all-account mode picks a folder, matching how
            // SavedFilePath is read later.
            if (CheckedCurrentAccount)
            {
                SelectFilePath();
                return;
            }
            SelectFolderPath();
        }

        /// <summary>
        /// 选择文件夹
        /// </summary>
        private void SelectFolderPath()
        {
            FolderBrowserDialog folderbrowserdialog = new FolderBrowserDialog();
            if (folderbrowserdialog.ShowDialog() == DialogResult.OK)
            {
                SavedFilePath = folderbrowserdialog.SelectedPath;
            }
        }

        private void SelectFilePath()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            if (IxvoLia.DataAccess.SqlHelper.DataBaseHelper.Manager.DataBaseOption == DataBaseOptions.MySql)
            {
                dialog.Filter = "MySql File (*.sql)|*.sql";
                dialog.FilterIndex = 0;
                dialog.RestoreDirectory = true;
                dialog.CheckFileExists = false;
                dialog.CheckPathExists = false;
                dialog.Title = "保存为MySql数据库文件";
                dialog.ShowDialog();
                // FileName stays empty when the dialog is cancelled, so the ':' of a drive path
                // shows that a file was chosen. The name is cut at the last '.' and the account's
                // DQMC and DQDM are appended: D:\bk\data.sql with DQMC X and DQDM 110000 becomes
                // D:\bk\data_X_110000.sql.
                if (dialog.FileName.IndexOf(':') >= 0)
                {
                    string filename = dialog.FileName.Substring(0, dialog.FileName.LastIndexOf("."));
                    SavedFilePath = filename + "_" + UserContext.Instance.Account.DQMC + "_" + UserContext.Instance.Account.DQDM + ".sql";

                }
            }
            else if (IxvoLia.DataAccess.SqlHelper.DataBaseHelper.Manager.DataBaseOption == DataBaseOptions.SqlServer)
            {
                dialog.Filter = "SqlServer File (*.bak)|*.bak";
                dialog.FilterIndex = 0;
                dialog.RestoreDirectory = true;
                dialog.CheckFileExists = false;
                dialog.CheckPathExists = false;
                dialog.Title = "保存为SqlServer数据库文件";
                dialog.ShowDialog();
                // Same naming as the MySQL branch, but ending in .bak.
                if (dialog.FileName.IndexOf(':') >= 0)
                {
                    string filename = dialog.FileName.Substring(0, dialog.FileName.LastIndexOf("."));
                    SavedFilePath = filename + "_" + UserContext.Instance.Account.DQMC + "_" + UserContext.Instance.Account.DQDM + ".bak";
                    //SqlServer需要客户端所在目录对服务器拥有的足够的权限
                    DirectoryInfo di = new DirectoryInfo(Path.GetDirectoryName(dialog.FileName));
                    DirectorySecurity ds = di.GetAccessControl();
                    // Grants services modify rights (read, create and write, no permission or owner
                    // change) on the target folder, since the SQL Server service writes the .bak
                    // file itself and needs access to this folder.
                    ds.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.ServiceSid, null), FileSystemRights.Modify, AccessControlType.Allow));
                    di.SetAccessControl(ds);
                }
            }
        }

        private void OnBackupDataset()
        {
            string _ConnectionString = IxvoLia.DataAccess.SqlHelper.DataBaseHelper.Manager.ConnectionString;
            // Each click starts a new background thread, which does not keep the process alive on
            // exit; RunBackup's running flag turns away any thread started while a backup is
            // already running.
            Thread th = new Thread(RunBackup) { IsBackground = true };
            th.Start();
        }

        /// <summary>
        /// 获取多账套的备份命令
        /// </summary>
        /// <returns></returns>
        private List<string> GetMultiBackupCommand()
        {
            // Builds one mysqldump command per registered account database, each writing
            // {dbName}_{dwdm}.sql inside the SavedFilePath folder; database acc1 with DWDM 1001
            // goes to <folder>\acc1_1001.sql. The list is empty when no database names are
            // returned.
            List<string> commandList = new List<string>();
            IAccountdbsDAL dbsDAL = DALResolver.Instance.Resolve<IAccountdbsDAL>();
            IAccountDAL accountDAL = DALResolver.Instance.Resolve<IAccountDAL>();
            List<string> dbNames = dbsDAL.SelectAllAccountDBName();
            foreach (string dbName in dbNames)
            {
                string dwdm = accountDAL.GetDWDM(dbName);
                string savedFile = Path.Combine(SavedFilePath, String.Format("{0}_{1}.sql", dbName, dwdm));
                string command = GetBackupCommand(savedFile, dbName);
                commandList.Add(command);
            }
            return commandList;
        }


        private string GetBackupCommand(string savedFilePath, string defaultDatabase = null)
        {
            // Builds one command line for cmd.exe from the current connection string, ending in a
            // '>' redirect, so cmd.exe, not mysqldump, creates the output file. Returns an empty
            // string when there is no connection string or when any parsing step throws.
            string backupcommand = string.Empty;
            if (string.IsNullOrEmpty(IxvoLia.DataAccess.SqlHelper.DataBaseHelper.Manager.ConnectionString))
            {
                return backupcommand;
            }
            try
            {
                string[] _dbStr = IxvoLia.DataAccess.SqlHelper.DataBaseHelper.Manager.ConnectionString.Split(';');
                string server = string.Empty;
                string dbName = string.Empty;
                string port = string.Empty;
                string userName = string.Empty;
                string password = string.Empty;
                if (_dbStr != null)
                {
                    for (int j = 0; j < _dbStr.Length; j++)
                    {
                        if (!string.IsNullOrEmpty(_dbStr[j]))
                        {

                            if (_dbStr[j].ToLower().Contains("database"))
                            {
                                server = _dbStr[j].Split('=')[1].Trim(new char[] { '\'', '\'' });
                            }

                            if (_dbStr[j].ToLower().Contains("data source"))
                            {
                                dbName = _dbStr[j].Split('=')[1].Trim(new char[] { '\'', '\'' });
                            }

                            if (_dbStr[j].ToLower().Contains("port"))
                            {
                                port = _dbStr[j].Split('=')[1].Trim(new char[] { '\'', '\'' });
                            }

                            if (_dbStr[j].ToLower().Contains("user"))
                            {
                                userName = _dbStr[j].Split('=')[1].Trim(new char[] { '\'', '\'' });
                            }

                            if (_dbStr[j].ToLower().Contains("password"))
                            {
                                password = _dbStr[j].Split('=')[1].Trim(new char[] { '\'', '\'' });
                            }
                        }
                    }
                }
                // The executable name is chosen to match the OS bitness; cmd.exe runs with the
                // application folder as its working directory and looks there first for this name.
                if (Environment.Is64BitOperatingSystem)
                {
                    backupcommand = "mysqldump_64";
                }
                else
                {
                    backupcommand = "mysqldump";
                }
                if (!string.IsNullOrEmpty(dbName))
                {
                    backupcommand = backupcommand + " --host=" + QuoteArgument(dbName);
                }

                if (!string.IsNullOrEmpty(port))
                {
                    backupcommand = backupcommand + " --port=" + QuoteArgument(port);
                }
                if (!string.IsNullOrEmpty(userName))
                {
                    backupcommand = backupcommand + " --user=" + QuoteArgument(userName);
                }
                if (!string.IsNullOrEmpty(password))
                {
                    backupcommand = backupcommand + " --password=" + QuoteArgument(password);
                }
                // The connection's database is dumped only when no defaultDatabase is passed; a
                // non-empty defaultDatabase takes its place, and an empty one adds no database
                // name at all.
                if (!string.IsNullOrEmpty(server) && defaultDatabase == null)
                {
                    backupcommand = backupcommand + " " + QuoteArgument(server);
                }
                else if (!string.IsNullOrEmpty(defaultDatabase))
                {
                    backupcommand = backupcommand + " " + QuoteArgument(defaultDatabase);
                }
                backupcommand += $">{QuoteArgument(savedFilePath)}";
                return backupcommand;
            }
            catch { return string.Empty; }
        }

        private static string QuoteArgument(string value)
        {
            // Strips any double quotes from the value and wraps it in quotes, so a value with
            // spaces stays one argument; my"db becomes "mydb".
            return "\"" + value.Replace("\"", string.Empty) + "\"";
        }

        private void OnCancelBackupDataset()
        {
            // There is nothing to cancel while no dump process exists; otherwise the user must
            // confirm before CancelBackup runs.
            if (_ProcessBackup == null)
            {
                return;
            }
            if (MessageBox.Show("确定要取消当前备份吗？", "提示", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.No)
            {
                return;
            }
            CancelBackup();
        }

        private void CancelBackup()
        {
            // Shared by the cancel button and the page's Unloaded command; the Unloaded path
            // cancels without asking.
            if (_ProcessBackup == null)
            {
                return;
            }
            try
            {
                _IsBackUpCanceled = true;
                if (IxvoLia.DataAccess.SqlHelper.DataBaseHelper.Manager.DataBaseOption == DataBaseOptions.MySql)
                {
                    // cmd.exe is killed first so that it starts no further queued dump.
                    Process backupProcess = _ProcessBackup;
                    if (backupProcess != null)
                    {
                        try
                        {
                            backupProcess.Kill();
                        }
                        catch (Exception killEx)
                        {
                            log.Error(killEx.Message);
                        }
                    }
                    // Kills every process on the machine with the dump tool's name, which stops
                    // the dump that cmd.exe started.
                    Process[] p = Process.GetProcessesByName(Environment.Is64BitOperatingSystem ? "mysqldump_64" : "mysqldump");
                    if (p != null)
                    {
                        for (int i = 0; i < p.Length; i++)
                        {
                            p[i].Kill();
                        }
                    }
                    // Waits a second for the killed dump to release the file before it is deleted
                    // below. The worker thread closes and clears _ProcessBackup once cmd.exe exits.
                    Thread.Sleep(1000);
                }
                else if (IxvoLia.DataAccess.SqlHelper.DataBaseHelper.Manager.DataBaseOption == DataBaseOptions.SqlServer)
                {
                    MessageBox.Show(Application.Current.MainWindow, "SQL Server版不支持取消功能！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }


                // Removes the partial output: the file in current-account mode, otherwise the
                // chosen folder. Directory.Delete without the recursive flag removes only an empty
                // folder; a non-empty one throws, and the catch logs it.
                if (CheckedCurrentAccount)
                {
                    if (File.Exists(SavedFilePath))
                    {
                        File.Delete(SavedFilePath);
                    }
                }
                else if (Directory.Exists(SavedFilePath))
                {
                    Directory.Delete(SavedFilePath);
                }


            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
            finally
            {
                // The loading overlay is hidden whether or not the cleanup succeeded.
                IsLoadingVisible = false;
            }
        }

        private void RunBackup()
        {
            // Runs on the worker thread from OnBackupDataset: it claims the running flag, checks
            // the target, asks for confirmation, runs the MySQL or SQL Server backup and reports
            // the result. Each early return still passes through the finally block, which releases
            // the flag and hides the overlay.
            bool ownsBackup = false;
            try
            {
                // Guards against a second backup while one is running, MySQL or SQL Server; the
                // flag is taken under the lock, so two quick clicks cannot both pass.
                lock (_BackupLock)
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
                    // An existing non-empty file needs the user's consent before it is
                    // overwritten; an empty one is replaced without asking.
                    if (File.Exists(SavedFilePath) && new FileInfo(SavedFilePath).Length > 0)
                    {
                        if (MessageBox.Show("数据库文件已存在，您是否真的想覆盖以前的数据库吗？覆盖后以前的数据库数据将丢失！！！", "警告", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.No)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // In all-account mode the path must be an existing folder; the default file
                    // path set by the constructor fails this check.
                    if (!Directory.Exists(SavedFilePath))
                    {
                        MessageBox.Show("请选择文件夹！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }
                }
                if (MessageBox.Show("您确定要对当前账套进行备份吗？", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Asterisk) == MessageBoxResult.Cancel)
                    return;
                // The old file is removed before the backup so the new output starts empty; for
                // SQL Server, BACKUP without INIT would otherwise append a backup set to an
                // existing file.
                if (CheckedCurrentAccount && File.Exists(SavedFilePath))
                {
                    File.Delete(SavedFilePath);
                }
                MessageBox.Show("数据库备份将耗费较长时间，在此过程中请不要离开该页面，否则将取消备份！", "重要提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                // The overlay appears only after every prompt has been answered, so a declined
                // prompt never leaves it showing.
                IsLoadingVisible = true;
                if (IxvoLia.DataAccess.SqlHelper.DataBaseHelper.Manager.DataBaseOption == DataBaseOptions.MySql)
                {
                    _ProcessBackup = new Process();
                    _ProcessBackup.StartInfo.FileName = "cmd.exe";
                    // Each command is typed into cmd.exe's standard input, and the application
                    // folder as working directory lets the bare mysqldump name resolve there.
                    _ProcessBackup.StartInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
                    _ProcessBackup.StartInfo.UseShellExecute = false;
                    _ProcessBackup.StartInfo.RedirectStandardInput = true;
                    _ProcessBackup.StartInfo.RedirectStandardOutput = true;
                    _ProcessBackup.StartInfo.RedirectStandardError = true;
                    _ProcessBackup.StartInfo.CreateNoWindow = true;
                    _ProcessBackup.Start();
                    StringBuilder backupError = new StringBuilder();
                    // The handler is attached before BeginErrorReadLine, so no error line is lost.
                    // The lock is needed because lines arrive on other threads while this thread
                    // later reads the text. Standard output has no handler and is read only to be
                    // discarded.
                    _ProcessBackup.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (backupError) backupError.AppendLine(e.Data); };
                    _ProcessBackup.BeginOutputReadLine();
                    _ProcessBackup.BeginErrorReadLine();

                    if (CheckedCurrentAccount)
                    {
                        string command = GetBackupCommand(SavedFilePath);
                        // cmd.exe quits after the dump with exit code 1 when it failed, so
                        // WaitForExit returns. In multi-account mode the commands run in turn
                        // and a separate "exit" follows them with 1 if any of them failed.
                        _ProcessBackup.StandardInput.WriteLine(command + "&&exit 0||exit 1");
                    }
                    else
                    {
                        // With three databases where the second dump fails, its '||' branch sets
                        // BACKUP_FAILED to 1, the third dump still runs, and the last line becomes
                        // exit 1. cmd.exe expands %BACKUP_FAILED% when it reads that line, after
                        // the earlier lines have run.
                        List<string> commandList = GetMultiBackupCommand();
                        _ProcessBackup.StandardInput.WriteLine("set BACKUP_FAILED=0");
                        if (commandList != null && commandList.Count > 0)
                        {
                            foreach (string line in commandList)
                            {
                                _ProcessBackup.StandardInput.WriteLine(line + "||set BACKUP_FAILED=1");
                            }
                        }
                        _ProcessBackup.StandardInput.WriteLine("exit %BACKUP_FAILED%");
                    }
                    _ProcessBackup.StandardInput.AutoFlush = true;
                    // Standard output and error are read as they come, so cmd.exe never stalls
                    // on a full pipe buffer.
                    _ProcessBackup.WaitForExit();
                    // The exit code is read before Close releases the process handle, and clearing
                    // _ProcessBackup makes any later CancelBackup call return at once.
                    int exitCode = _ProcessBackup.ExitCode;
                    _ProcessBackup.Close();
                    _ProcessBackup = null;
                    // A cancel kills the dump and leaves a non-zero exit code, which
                    // _IsBackUpCanceled keeps from being reported as a failure. A real failure
                    // throws with the collected standard error text, and the catch below shows it.
                    if (exitCode != 0 && !_IsBackUpCanceled)
                    {
                        string errText;
                        lock (backupError) errText = backupError.ToString();
                        throw new Exception(errText);
                    }
                }
                //备份数据库
                else if (IxvoLia.DataAccess.SqlHelper.DataBaseHelper.Manager.DataBaseOption == DataBaseOptions.SqlServer)
                {
                    SqlConnection sqlconn = new SqlConnection(IxvoLia.DataAccess.SqlHelper.DataBaseHelper.Manager.ConnectionString);
                    SqlCommand com = new SqlCommand();
                    com.CommandType = CommandType.Text;
                    // CommandTimeout is in seconds; this value is large enough that the client
                    // does not cut a long backup short.
                    com.CommandTimeout = 6000000;
                    com.Connection = sqlconn;
                    // BACKUP DATABASE accepts variables for both the database name and the disk
                    // path, so both are passed as parameters. The path is opened by the SQL Server
                    // service, which is why SelectFilePath grants services rights on the folder.
                    string cmdstr = "BACKUP DATABASE @dbName TO DISK = @savedFile";
                    if (CheckedCurrentAccount)
                    {
                        com.CommandText = cmdstr;
                        com.Parameters.AddWithValue("@dbName", IxvoLia.DataAccess.SqlHelper.DBDataName);
                        com.Parameters.AddWithValue("@savedFile", SavedFilePath);
                        sqlconn.Open();
                        com.ExecuteNonQuery();
                    }
                    else
                    {
                        // One open connection serves every database; parameters are cleared on
                        // each pass, and each backup goes to {dbName}_{dwdm}.bak in the chosen
                        // folder. An empty name list backs up nothing but still reports success.
                        IAccountdbsDAL dbsDAL = DALResolver.Instance.Resolve<IAccountdbsDAL>();
                        IAccountDAL accountDAL = DALResolver.Instance.Resolve<IAccountDAL>();
                        List<string> dbNames = dbsDAL.SelectAllAccountDBName();
                        if (dbNames != null && dbNames.Count > 0)
                        {
                            sqlconn.Open();
                            foreach (string dbName in dbNames)
                            {
                                string dwdm = accountDAL.GetDWDM(dbName);
                                string savedfile = Path.Combine(SavedFilePath, String.Format("{0}_{1}.bak", dbName, dwdm));
                                com.CommandText = cmdstr;
                                com.Parameters.Clear();
                                com.Parameters.AddWithValue("@dbName", dbName);
                                com.Parameters.AddWithValue("@savedFile", savedfile);
                                com.ExecuteNonQuery();
                            }

                        }

                    }
                }
                string operateResult;
                // A cancel reaches this point without an exception, so the message tells the user
                // whether the backup finished or was cancelled.
                if (!_IsBackUpCanceled)
                {
                    operateResult = "数据库备份成功！";
                }
                else
                {
                    operateResult = "取消数据库备份成功！";
                }
                MessageBox.Show(operateResult, "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                _IsBackUpCanceled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("数据库备份失败！" + ex.Message, "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error(ex.Message);
            }
            finally
            {
                // The cancel flag and overlay are reset on every exit path. The running flag is
                // released only by the thread that took it, so a second click that was turned away
                // leaves the running backup's claim in place.
                _IsBackUpCanceled = false;
                IsLoadingVisible = false;
                if (ownsBackup)
                {
                    lock (_BackupLock)
                    {
                        _IsBackupRunning = false;
                    }
                }
            }
        }
    }

}
