/*
 * Backs up the current database to a .sql file by running a mysqldump executable through a hidden
 * cmd.exe, driven by commands bound to the screen. The constructor proposes a file name on the
 * desktop, SelectSaveFilePath lets the user replace it, and OnBackupDataset runs the confirmations
 * and the dump on a background thread, building the command line in GetBackupCommand from the
 * connection string. _BackupLock guards the running flag and the shared _ProcessBackup handle,
 * which both the worker thread and CancelBackup may close and clear. Cancelling kills processes by
 * the mysqldump name, deletes the partial file and sets _IsBackUpCanceled, so the worker reports a
 * cancel instead of a failure.
 */
using System;
using GalaSoft.MvvmLight.Command;
using Beldevo.Year_2017_Rep.DataAccess;
using System.Threading;
using IxvoLia.Configuration;
using System.IO;
using System.Windows;
using IxvoLia.BusinessRelatedControl;
using IxvoLia.Model;
using System.Diagnostics;
using Microsoft.Win32;
using static Beldevo.Year_2017_Rep.DataAccess.SqlHelper;

// Written for 004 from the 023 twin (Beldevo.Module2015.sjbf.sjbfViewModel_2015): the data backup screen's view model.
namespace Beldevo.Year_2017_Rep.View.sjbf
{
    public class sjbfViewModel_2015 : ViewModelBase
    {
        /// <summary>
        /// The cmd.exe process of the running backup. The worker sets it before Start. Whichever of
        /// the worker or CancelBackup closes it first clears it under _BackupLock, so the other one
        /// skips Close.
        /// </summary>
        private Process _ProcessBackup;
        /// <summary>
        /// CancelBackup sets this, and it is reset when a new run is claimed. After the process
        /// exits, the worker reads it to choose between the cancel message and the failure message.
        /// </summary>
        private bool _IsBackUpCanceled;
        private readonly object _BackupLock = new object();
        /// <summary>
        /// True from the moment a worker thread claims the run until that thread's finally block. A
        /// second click while it is true only shows a message.
        /// </summary>
        private bool _IsBackupRunning;

        #region Property

        #region IsLoadingVisible

        private bool _IsLoadingVisible;
        public bool IsLoadingVisible
        {
            get { return _IsLoadingVisible; }
            set { _IsLoadingVisible = value; RaisePropertyChanged("IsLoadingVisible"); }
        }

        #endregion

        #region SavedFilePath

        private string _SavedFilePath;
        public string SavedFilePath
        {
            get { return _SavedFilePath; }
            set { _SavedFilePath = value; RaisePropertyChanged("SavedFilePath"); }
        }

        #endregion

        private string _LoadingTipContent = "数据库备份中...";
        public string LoadingTipContent
        {
            get { return _LoadingTipContent; }
            set { _LoadingTipContent = value; RaisePropertyChanged("LoadingTipContent"); }
        }

        #region Command

        #region CommandSelectSaveFilePath

        public RelayCommand CommandSelectSaveFilePath
        {
            get;
            set;
        }

        #endregion

        #region CommandBackupDataset

        public RelayCommand CommandBackupDataset
        {
            get;
            set;
        }

        #endregion

        #region CommandCancelBackupDataset

        public RelayCommand CommandCancelBackupDataset
        {
            get;
            set;
        }

        #endregion

        #region CommandOnUnloaded

        public RelayCommand CommandOnUnloaded
        {
            get;
            set;
        }

        #endregion
        #endregion


        #endregion

        public sjbfViewModel_2015()
        {
            _SavedFilePath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            // The default name is BackUp, followed by the year, month, day and hour as ten digits,
            // then _DQMC_DQDM.sql, taken from the current account.
            _SavedFilePath = _SavedFilePath + "\\BackUp" + DateTime.Now.ToString("yyyyMMddHH") + "_" + UserContext.Instance.Account.DQMC + "_" + UserContext.Instance.Account.DQDM + ".sql";
            CommandSelectSaveFilePath = new RelayCommand(SelectSaveFilePath);
            CommandBackupDataset = new RelayCommand(OnBackupDataset);
            CommandCancelBackupDataset = new RelayCommand(OnCancelBackupDataset);
            // Leaving the screen runs CancelBackup directly, with no confirmation, so a running
            // dump is killed and its file deleted.
            CommandOnUnloaded = new RelayCommand(CancelBackup);
        }

        #region Private Function

        private void SelectSaveFilePath()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "MySql File (*.sql)|*.sql";
            saveFileDialog.FilterIndex = 0;
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.CheckFileExists = false;
            saveFileDialog.CheckPathExists = false;
            saveFileDialog.Title = "保存为MySql数据库文件";
            // The dialog result is not checked. A cancelled dialog leaves FileName empty, and an
            // empty name has no colon, so the previous path is kept.
            saveFileDialog.ShowDialog();
            if (saveFileDialog.FileName.IndexOf(":") >= 0)
            {
                // Drops the extension at the last dot and appends the account suffix, so
                // C:\x\data.sql becomes C:\x\data_<DQMC>_<DQDM>.sql.
                string dirPath = saveFileDialog.FileName.Substring(0, saveFileDialog.FileName.LastIndexOf("."));
                SavedFilePath = dirPath + "_" + UserContext.Instance.Account.DQMC + "_" + UserContext.Instance.Account.DQDM + ".sql";
            }
        }
        private void OnBackupDataset()
        {
            string connectStr = DataBaseHelper.Manager.ConnectionString;

            // The whole flow, message boxes included, runs on a background thread, so ReadToEnd
            // and WaitForExit do not block the UI.
            var thread = new Thread(() =>
            {
                bool ownsBackup = false;
                try
                {
                    // Because the run is claimed under the lock, only one of two near-simultaneous
                    // clicks gets ownsBackup. The other returns before it touches the file or
                    // _ProcessBackup.
                    lock (_BackupLock)
                    {
                        if (!_IsBackupRunning)
                        {
                            _IsBackupRunning = true;
                            _IsBackUpCanceled = false;
                            ownsBackup = true;
                        }
                    }
                    if (!ownsBackup)
                    {
                        MessageBox.Show("数据库备份中，如果要继续请先取消当前备份！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }

                    // An existing file that is not empty needs its own overwrite confirmation. An
                    // empty file is replaced after the general confirmation alone.
                    if (File.Exists(SavedFilePath))
                    {
                        FileInfo fInfo = new FileInfo(SavedFilePath);
                        if (fInfo.Length > 0)
                        {
                            var messageResult1 = MessageBox.Show("数据库文件已存在，您是否真的想覆盖以前的数据库吗？覆盖后以前的数据库数据将丢失！！！", "警告", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                            if (messageResult1 == MessageBoxResult.No)
                            {
                                return;
                            }
                        }
                    }
                    if (MessageBox.Show("您确定要对当前帐套进行备份吗？", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Asterisk) == MessageBoxResult.Cancel)
                    {
                        return;
                    }
                    // The file is deleted only after both confirmations, so declining either one
                    // leaves the previous backup untouched.
                    if (File.Exists(SavedFilePath))
                    {
                        File.Delete(SavedFilePath);
                    }
                    MessageBox.Show("数据库备份将耗费较长时间，在此过程中请不要离开该页面，否则将取消备份！", "重要提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    IsLoadingVisible = true;

                    string backupCommand = GetBackupCommand();

                    Process process = new Process();
                    // The handle is published before Start, so a cancel during the dump finds it
                    // non-null and goes ahead.
                    _ProcessBackup = process;
                    process.StartInfo.FileName = "cmd.exe";  //定义程序
                    // cmd searches its working directory for commands, so the mysqldump executable
                    // is looked up in the application folder.
                    process.StartInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
                    process.StartInfo.UseShellExecute = false; // 是否使用操作系统shell启动
                    process.StartInfo.RedirectStandardInput = true;//接受来自调用程序的输入信息
                    process.StartInfo.RedirectStandardOutput = true;// 由调用程序获取输出信息
                    process.StartInfo.RedirectStandardError = true;// 重定向标准错误输出
                    process.StartInfo.CreateNoWindow = true;  //不显示程序窗口

                    process.Start();//启动程序

                    // "&&exit 0||exit 1" makes cmd quit after mysqldump finishes with a code that
                    // reflects the dump result, so WaitForExit returns when the dump ends or is killed.
                    process.StandardInput.WriteLine(backupCommand + "&&exit 0||exit 1");
                    process.StandardInput.AutoFlush = true;
                    // Stdout is redirected but never read; dump output goes to the file through
                    // the '>' redirect. Stderr is read for the failure message.
                    string errorText = process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    int exitCode = -1;
                    lock (_BackupLock)
                    {
                        // Only a side that still finds its own process here reads ExitCode and
                        // closes it. If CancelBackup got here first, exitCode stays -1.
                        if (_ProcessBackup == process)
                        {
                            exitCode = process.ExitCode;
                            process.Close();
                            _ProcessBackup = null;
                        }
                    }

                    // A failure is reported only when the run was not cancelled. A cancelled run
                    // shows the cancel message even though its exitCode is -1 or 1.
                    if (!_IsBackUpCanceled && exitCode != 0)
                    {
                        MessageBox.Show("数据库备份失败！" + Environment.NewLine + errorText, "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }

                    string msg = _IsBackUpCanceled ? "取消数据库备份成功！" : "数据库备份成功！";
                    MessageBox.Show(msg, "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    _IsBackUpCanceled = false;
                }
                catch (Exception)
                {
                    // Any exception lands here with a generic failure message and no detail, for
                    // example from File.Delete, Process.Start or reading stderr.
                    MessageBox.Show("数据库备份失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                finally
                {
                    // This also runs for the early returns after the confirmations, so the loading
                    // overlay is always cleared. Only the owning thread releases _IsBackupRunning,
                    // so a rejected second click cannot end the first run's claim.
                    IsLoadingVisible = false;
                    if (ownsBackup)
                    {
                        lock (_BackupLock)
                        {
                            _IsBackupRunning = false;
                        }
                    }
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }
        /// <summary>
        /// Returns an empty string for an empty connection string or any parse failure, in which
        /// case cmd receives only "&amp;&amp;exit 0||exit 1".
        /// </summary>
        private string GetBackupCommand()
        {
            string backupCommand = string.Empty;
            if (string.IsNullOrEmpty(DataBaseHelper.Manager.ConnectionString))
            {
                return backupCommand;
            }
            try
            {
                string connectionstr = DataBaseHelper.Manager.ConnectionString.Trim('\'');
                // Parts are matched by lower-cased substring and take the text after the first
                // '='. For example, "User Id=root" sets username to root, and "Database=db1" sets
                // database to db1.
                string[] connectionbuf = DataBaseHelper.Manager.ConnectionString.Split(';');
                string database = string.Empty;
                string datasource = string.Empty;
                string port = string.Empty;
                string username = string.Empty;
                string password = string.Empty;
                if (connectionbuf != null)
                {
                    for (int i = 0; i < connectionbuf.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(connectionbuf[i]))
                        {
                            if (connectionbuf[i].ToLower().Contains("database"))
                            {
                                string[] databasebuf = connectionbuf[i].Split('=');
                                database = databasebuf[1].Trim('\'');
                            }

                            if (connectionbuf[i].ToLower().Contains("data source"))
                            {
                                string[] datasourcebuf = connectionbuf[i].Split('=');
                                datasource = datasourcebuf[1].Trim('\'');
                            }

                            if (connectionbuf[i].ToLower().Contains("port"))
                            {
                                string[] portbuf = connectionbuf[i].Split('=');
                                port = portbuf[1].Trim('\'');
                            }

                            if (connectionbuf[i].ToLower().Contains("user"))
                            {
                                string[] userbuf = connectionbuf[i].Split('=');
                                username = userbuf[1].Trim('\'');
                            }

                            if (connectionbuf[i].ToLower().Contains("password"))
                            {
                                string[] passwordbuf = connectionbuf[i].Split('=');
                                password = passwordbuf[1].Trim('\'');
                            }
                        }
                    }
                }

                // This executable name must match the one CancelBackup looks up, because a cancel
                // finds the dump by process name.
                if (Environment.Is64BitOperatingSystem)
                {
                    backupCommand = "mysqldump_64";
                }
                else
                {
                    backupCommand = "mysqldump";
                }
                // Each option is added only when its value was found, so mysqldump's own defaults
                // apply to a missing host, port or user.
                if (!string.IsNullOrEmpty(datasource))
                {
                    backupCommand = backupCommand + " --host=" + QuoteArgument(datasource);
                }
                if (!string.IsNullOrEmpty(port))
                {
                    backupCommand = backupCommand + " --port=" + QuoteArgument(port);
                }
                if (!string.IsNullOrEmpty(username))
                {
                    backupCommand = backupCommand + " --user=" + QuoteArgument(username);
                }
                if (!string.IsNullOrEmpty(password))
                {
                    backupCommand = backupCommand + " --password=" + QuoteArgument(password);
                }
                if (!string.IsNullOrEmpty(database))
                {
                    backupCommand = backupCommand + " " + QuoteArgument(database);
                }
                // cmd interprets the '>' and writes mysqldump's stdout into the file. The result
                // looks like mysqldump --host="h" --user="u" "db1" > "<SavedFilePath>".
                backupCommand = backupCommand + " > " + QuoteArgument(SavedFilePath);

                return backupCommand;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Wraps the value in double quotes and puts a backslash before each embedded quote, so
        /// ab"c becomes "ab\"c". A null value gives a pair of empty quotes.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            if (value == null)
            {
                return "\"\"";
            }
            return "\"" + value.Replace("\"", "\\\"") + "\"";
        }

        private void OnCancelBackupDataset()
        {
            // When no dump process is published, there is nothing to cancel and no confirmation is
            // shown.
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
            if (_ProcessBackup == null)
            {
                return;
            }
            try
            {
                // This is set before the kill, so when WaitForExit returns the worker reports a
                // cancel rather than a failure.
                _IsBackUpCanceled = true;

                string backupProcessName = Environment.Is64BitOperatingSystem ? "mysqldump_64" : "mysqldump";
                // The dump is found by process name rather than through the cmd.exe handle, and
                // every running process with that name is killed.
                Process[] pc = Process.GetProcessesByName(backupProcessName);
                if (pc != null)
                {
                    for (int i = 0; i < pc.Length; i++)
                    {
                        pc[i].Kill();
                    }
                }
                // The one-second pause gives the killed dump time to exit before its output file
                // is deleted.
                System.Threading.Thread.Sleep(1000);
                if (File.Exists(SavedFilePath))
                {
                    File.Delete(SavedFilePath);
                }
                lock (_BackupLock)
                {
                    // Once the handle is closed and cleared here, the worker's own check fails, so
                    // it leaves exitCode at -1 and skips Close.
                    if (_ProcessBackup != null)
                    {
                        _ProcessBackup.Close();
                        _ProcessBackup = null;
                    }
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                IsLoadingVisible = false;
            }
        }

        #endregion
    }
}
