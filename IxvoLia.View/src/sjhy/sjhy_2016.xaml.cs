/*
 * Restores backed-up databases from a WPF MDI child window, either for the current account or for
 * every backup file found in a chosen folder. btnOk_Click makes sure a folder is set in
 * all-account mode. CurrentAccount then asks for confirmation, registers the folder's files as
 * accounts through AddAccount, reads the connection settings, starts a separate restore executable
 * with them and ends this application. The index field numbers accounts whose file names carry no
 * usable account id.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Region;
using IxvoLia.DataAccess.School;
using IxvoLia.Model;
using IxvoLia.Model.Account;
using IxvoLia.Model.Enums;



namespace IxvoLia.View.sjhy
{
    /// <summary>
    /// sjhy_2015.xaml 的交互逻辑
    /// </summary>
    public partial class sjhy_2015 : WPF.MDI.MdiChild
    {
        /// <summary>
        /// Counter for the AccountIDs that AddAccount assigns; it starts at 0 for each window, so
        /// the first such account gets 1.
        /// </summary>
        private int index = 0;
        public sjhy_2015()
        {
            InitializeComponent();
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "数据还原";
        }

        void CurrentAccount()
        {
           
            if ((bool)allAccount.IsChecked)
            {
                if (System.Windows.MessageBox.Show("您确定要还原该文件夹下所有数据库？", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Asterisk) == MessageBoxResult.Cancel) return;
                // The folder's accounts are registered only once the restore is confirmed.
                if (!string.IsNullOrEmpty(tb_path.Text))
                {
                    AddAccount(tb_path.Text);
                }
            }
            else
            {
                if (System.Windows.MessageBox.Show("您确定要对当前账套进行还原吗？", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Asterisk) == MessageBoxResult.Cancel) return;
            }

            // Uses the same substring matching as the backup page: for each part containing
            // database, data source, port, user or password, the value after '=' is taken, with
            // single quotes trimmed from its ends.
            string[] _dbStr = IxvoLia.DataAccess.SqlHelper.DataBaseHelper.Manager.ConnectionString.Split(';');
            string database = string.Empty;
            string host = string.Empty;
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
                            database = _dbStr[j].Split('=')[1].Trim('\'');
                        }

                        if (_dbStr[j].ToLower().Contains("data source"))
                        {
                            host = _dbStr[j].Split('=')[1].Trim('\'');
                        }

                        if (_dbStr[j].ToLower().Contains("port"))
                        {
                            port = _dbStr[j].Split('=')[1].Trim('\'');
                        }

                        if (_dbStr[j].ToLower().Contains("user"))
                        {
                            userName = _dbStr[j].Split('=')[1].Trim('\'');
                        }

                        if (_dbStr[j].ToLower().Contains("password"))
                        {
                            password = _dbStr[j].Split('=')[1].Trim('\'');
                        }
                    }
                }
            }

            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = "Beldevo.SJKHY.exe";
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardError = true;
            startInfo.RedirectStandardInput = true;
            startInfo.RedirectStandardOutput = true;
            if (IxvoLia.DataAccess.SqlHelper.DataBaseHelper.Manager.DataBaseOption == DataBaseOptions.MySql)
            {
                if (string.IsNullOrEmpty(password))
                {
                    startInfo.Arguments = host + " " + port + " " + database + " " + userName + " " + UserContext.Instance.Account.DQDM;
                }
                else
                {
                    startInfo.Arguments = host + " " + port + " " + database + " " + userName + " " + password + " " + UserContext.Instance.Account.DQDM;
                }
                startInfo.Arguments += " MySql";
            }
            else if (IxvoLia.DataAccess.SqlHelper.DataBaseHelper.Manager.DataBaseOption == DataBaseOptions.SqlServer)
            {
                // Spaces are removed so the connection string travels as one argument, and every
                // occurrence of the current database name in it is replaced by master; the
                // database name, DQDM and SqlServer follow.
                string connectionString = IxvoLia.DataAccess.SqlHelper.DataBaseHelper.Manager.ConnectionString.Replace(" ", "");
                startInfo.Arguments = connectionString.Replace(IxvoLia.DataAccess.SqlHelper.DBDataName, "master") + " " + IxvoLia.DataAccess.SqlHelper.DBDataName + " " + UserContext.Instance.Account.DQDM + " SqlServer";
                IxvoLia.DataAccess.ConnectionManager.Instance.Clear();
            }
            startInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // The restore executable is started without waiting, and this application then exits
            // with code 0, so nothing here sees the restore's outcome.
            Process.Start(startInfo);
            Environment.Exit(0);
        }

        void AddAccount(string path)
        {

            // Each file in the folder whose extension matches the database type (.sql for MySQL,
            // .bak for SQL Server) is registered as an account and an account database, and
            // CreateDatabase is then called for it. The base name is split on '_': index 1 is the
            // account id, 2 the DQDM, 3 the year and 4 the DWDM, and the last part is cut off to
            // give the database name. d_7_r1_9_s2.bak yields database d_7_r1_9, AccountID 7, DQDM
            // r1, Year 9 and DWDM s2.
            DirectoryInfo dirInfo = new DirectoryInfo(path);
            if (dirInfo == null)
            {
                return;
            }
            string filename = string.Empty;
            string[] strs = new string[4];

            foreach (var f in dirInfo.GetFiles())
            {
                filename = f.Extension;
                if (!(IxvoLia.DataAccess.SqlHelper.DataBaseHelper.Manager.DataBaseOption == DataBaseOptions.MySql && filename == ".sql" || IxvoLia.DataAccess.SqlHelper.DataBaseHelper.Manager.DataBaseOption == DataBaseOptions.SqlServer && filename == ".bak"))
                {
                    continue;
                }
                string name = f.Name.Replace(filename, "");
                filename = name;
                strs = filename.Split('_');
                string version = filename.Split('_')[strs.Length - 1];
                filename = name.Replace("_" + version, "");
                // Names without any '_' are skipped, as are names whose database is already
                // registered.
                if (strs == null || strs.Length < 2)
                {
                    continue;
                }
                IAccountDAL accountDAL = DALResolver.Instance.Resolve<IAccountDAL>();
                IAccountdbsDAL dbsDAL = DALResolver.Instance.Resolve<IAccountdbsDAL>();
                if (dbsDAL.SelectAllAccountDBName().Contains(filename))
                {
                    continue;
                }
                IxvoLia.DataAccess.Region.IDALRegion rdal = DALResolver.Instance.Resolve<IxvoLia.DataAccess.Region.IDALRegion>();
                IxvoLia.DataAccess.School.IDALSchool sdal = DALResolver.Instance.Resolve<IxvoLia.DataAccess.School.IDALSchool>();
                String dqdm = string.Empty;
                if (strs.Length >= 3)
                {
                    dqdm = strs[2];
                }
                IxvoLia.Model.ModelRegionInfo regionInfo = rdal.Select(dqdm, false, @"regioninfo","");
                String dwdm = string.Empty;
                if (strs.Length >= 5)
                {
                    dwdm = strs[4];
                }
                IxvoLia.Model.ModelSchoolInfo schoolInfo = sdal.Select(dwdm, false, "",@"schoolinfo");

                //insert accountinfo
                ModelAccountInfo accountinfo = new ModelAccountInfo();
                // When index 1 is not a non-zero number, the window's counter supplies the
                // AccountID instead: 1 for the first such file, then 2, and so on.
                int _index = 0;
                int.TryParse(strs[1], out _index);
                if (_index == 0)
                {
                    index += 1;
                    accountinfo.AccountID = index;
                  
                }
                else
                {
                    accountinfo.AccountID = _index;
                }
                // When the region and school lookups return a record, they supply the codes and
                // names; otherwise the raw parts from the file name are kept.
                if (strs.Length >= 3)
                {
                    accountinfo.DQDM = regionInfo == null ? strs[2] : regionInfo.DQDM;
                    accountinfo.DQMC = regionInfo == null ? strs[2] : regionInfo.DQMC;
                }

                if (strs.Length >= 5)
                {
                    accountinfo.DWDM = schoolInfo == null ? strs[4] : schoolInfo.XXDM;
                    accountinfo.DWMC = schoolInfo == null ? strs[2] : schoolInfo.XXMC;
                }

                accountinfo.Type = 1;
                accountinfo.Name = "还原" + filename;
                accountinfo.Version = regionInfo == null ? "" : regionInfo.Ver + "";
                accountinfo.UpdateTime = regionInfo == null ? DateTime.Now : regionInfo.UpdateTime;

                int accountID = accountDAL.Insert(accountinfo);

                ModelAccountInfodbs infodbs = new ModelAccountInfodbs();
                infodbs.AccountID = accountID;
                infodbs.Selected = 1;
                infodbs.DBName = filename;
                // The year stays 2016 only for names with fewer than four parts; a fourth part
                // that does not parse becomes 0, since int.TryParse sets its output to 0 on
                // failure.
                int year = 2016;
                if (strs.Length >= 4)
                {
                    int.TryParse(strs[3], out year);
                }
                infodbs.Year = year;
                // The database record is linked to the id returned by the account insert and
                // marked as selected.
                dbsDAL.InsertOrUpdate(infodbs);
                IxvoLia.DataAccess.Controller.IDALController idalcontroller = IxvoLia.DataAccess.DALResolver.Instance.Resolve<IxvoLia.DataAccess.Controller.IDALController>();
                idalcontroller.CreateDatabase(filename);


            }


        }

        private void selectPath_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();

            if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                tb_path.Text = fbd.SelectedPath;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // In all-account mode with no folder, Yes opens a folder dialog and No aborts, because
            // the else belongs to the inner if. If that dialog is cancelled, CurrentAccount still
            // runs with an empty path and registers no accounts.
            if ((bool)allAccount.IsChecked)
            {
                if (string.IsNullOrEmpty(tb_path.Text))
                    if (System.Windows.MessageBox.Show("请先选择恢复路径：", "提示", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                    {
                        System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();
                        if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            tb_path.Text = fbd.SelectedPath;
                    }
                    else
                    {
                        return;
                    }
            }
            CurrentAccount();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {

            this.Close();
        }
    }
}
