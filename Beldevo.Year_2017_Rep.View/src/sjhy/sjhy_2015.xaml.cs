/*
 * Restores databases from backups, either for the current account or for every backup file in a
 * chosen folder. btnOk_Click checks that a folder is chosen when the all-accounts option is on,
 * then calls CurrentAccount. CurrentAccount asks for confirmation and, for a folder, has
 * AddAccount register one account per matching file. It then reads the live connection string,
 * starts an external restore program with arguments for MySQL or SQL Server, and ends this
 * process. The index field and tb_path's text are the state these methods share.
 */
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Controller;
using Beldevo.Year_2017_Rep.DataAccess.Region;
using Beldevo.Year_2017_Rep.DataAccess.School;
using static Beldevo.Year_2017_Rep.DataAccess.SqlHelper;
using IxvoLia.Model;
using IxvoLia.Model.Account;
using IxvoLia.Model.Enums;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Beldevo.Year_2017_Rep.DataAccess.Account;
namespace Beldevo.Year_2017_Rep.View.sjhy
{
    public partial class sjhy_2015 :WPF.MDI.MdiChild
    {
        /// <summary>
        /// Counter for accounts whose file name gives no nonzero account number; each such file
        /// gets the next value (1, 2, ...), and the count carries over between AddAccount calls on
        /// the same window.
        /// </summary>
        private int index = 0;
        public sjhy_2015()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 窗口加载完成
        /// 将标题改为 数据还原
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            Title = "数据还原";
        }

        /// <summary>
        /// 当前账套
        /// </summary>
        private void CurrentAccount()
        {
            if (this.allAccount.IsChecked == true&&allAccount.IsChecked!=null)
            {
                if (System.Windows.MessageBox.Show("您确定要还原该文件夹下所有数据库？", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Asterisk) == MessageBoxResult.Cancel)
                {
                    return;
                }
                // The folder's accounts are registered only once the restore is confirmed.
                this.AddAccount(tb_path.Text);
            }
            else if (System.Windows.MessageBox.Show("您确定要对当前账套进行还原吗？还原时有可能更改正在使用的账套，是否继续", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Asterisk) == MessageBoxResult.Cancel)
            {
                return ;
            }
            string Config =Beldevo.Year_2017_Rep.DataAccess.SqlHelper.DataBaseHelper.Manager.ConnectionString.Trim('\'');
            // Splits the connection string into key=value pieces, for example "Data
            // Source=h;Port=p;Database=d;User Id=u;Password=w" gives five pieces.
            string[] confs = DataBaseHelper.Manager.ConnectionString.Split(';');
            string db = string.Empty;
            string datasource = string.Empty;
            string port = string.Empty;
            string uid = string.Empty;
            string pwd = string.Empty;
            if (confs != null)
            {
                for (int i = 0; i < confs.Length; i++)
                {
                    if (!string.IsNullOrEmpty(confs[i]))
                    {
                        // Each test looks for the substring anywhere in the whole lowercased
                        // piece, key and value together. dbarr[1] keeps only the text between the
                        // first and second '=', with single quotes trimmed.
                        if (confs[i].ToLower().Contains("database"))
                        {
                            string[] dbarr = confs[i].Split('=');///=>split
                            db = dbarr[1].Trim('\'');
                        }
                        if (confs[i].ToLower().Contains("data source"))
                        {
                            string[] dbarr = confs[i].Split('=');///=>split
                            datasource = dbarr[1].Trim('\'');
                        }
                        if (confs[i].ToLower().Contains("port"))
                        {
                            string[] dbarr = confs[i].Split('=');///=>split
                            port = dbarr[1].Trim('\'');
                        }
                        // Matches keys such as "User Id" or "UserID", since only the word "user"
                        // is required.
                        if (confs[i].ToLower().Contains("user"))
                        {
                            string[] dbarr = confs[i].Split('=');///=>split
                            uid = dbarr[1].Trim('\'');
                        }
                        if (confs[i].ToLower().Contains("password"))
                        {
                            string[] dbarr = confs[i].Split('=');///=>split
                            pwd = dbarr[1].Trim('\'');
                        }
                    }
                }
            }
            // Tries the tool named for the current year first, then falls back to the restore
            // program shipped beside the program (Beldevo.SJKHY).
            string sjkhyExePath = Path.Combine(Environment.CurrentDirectory, $"Beldevo.Year_{UserContext.Instance.CurrentYear}_Rep.SJKHY.exe");
            // The year-specific tool is used only when it exists in the current directory.
            if (!File.Exists(sjkhyExePath))
            {
                sjkhyExePath = Path.Combine(Environment.CurrentDirectory, "Beldevo.SJKHY.exe");
            }
            ProcessStartInfo p = new ProcessStartInfo();
            p.FileName = sjkhyExePath;
            // Stream redirection requires UseShellExecute to be false.
            p.UseShellExecute = false;
            p.RedirectStandardError = true;
            p.RedirectStandardInput = true;
            p.RedirectStandardOutput = true;
            // MySQL arguments are positional: host, port, database, user, password when set,
            // region code, then the word "MySql". With no password the tool gets five values
            // before "MySql" instead of six.
            if (DataBaseHelper.Manager.DataBaseOption ==  DataBaseOptions.MySql)
            {
                if (string.IsNullOrEmpty(pwd))
                {
                    p.Arguments = $@"{datasource} {port} {db} {uid} {UserContext.Instance.Account.DQDM}";
                }
                else
                {
                    p.Arguments = $@"{datasource} {port} {db} {uid} {pwd} {UserContext.Instance.Account.DQDM}";
                }
                p.Arguments += " MySql";
            }
            else if (DataBaseHelper.Manager.DataBaseOption == DataBaseOptions.SqlServer)
            {
                // Removing every space keeps the whole connection string as one command-line
                // argument. Every occurrence of DBDataName is then replaced with "master", so
                // "Database=X" becomes "Database=master". The original name, region code and
                // "SqlServer" follow it.
                var oleConn = DataBaseHelper.Manager.ConnectionString.Replace(" ", "");
                p.Arguments = oleConn.Replace(Beldevo.Year_2017_Rep.DataAccess.SqlHelper.DBDataName, "master") + " " + Beldevo.Year_2017_Rep.DataAccess.SqlHelper.DBDataName + " " + UserContext.Instance.Account.DQDM + " SqlServer";
                // Only the SQL Server path clears ConnectionManager before the tool starts.
                ConnectionManager.Instance.Clear();
            }

            // The tool is started without waiting for it or reading its redirected streams.
            // Environment.Exit then ends this application, so the restore runs in the tool alone.
            Process.Start(p);
            Environment.Exit(0);
        }
        /// <summary>
        /// 根据Path添加账套列表
        /// </summary>
        /// <param name="path"></param>
        private void AddAccount(string path)
        {
            // File names are read as underscore-separated fields, e.g. "a_12_R_2017_S.sql":
            // account number 12, region code R, year 2017, school code S. The database name is the
            // name without the extension and the last field, here "a_12_R_2017".
            DirectoryInfo dir = new DirectoryInfo(path);
            if (dir != null)
            {
                foreach (FileInfo item in dir.GetFiles())
                {
                    string extension = item.Extension;
                    // Only .sql files count for MySQL and only .bak files for SQL Server. The
                    // comparison is case-sensitive, so ".BAK" is skipped.
                    if ((DataBaseHelper.Manager.DataBaseOption == DataBaseOptions.MySql && extension == ".sql") || (DataBaseHelper.Manager.DataBaseOption == DataBaseOptions.SqlServer && extension == ".bak"))
                    {
                        string dbName = item.Name.Replace(extension, "");
                        string[] strSplist = dbName.Split(new char[] { '_' });
                        // The last field is removed together with its leading underscore. With a
                        // single field there is no underscore, so dwdq is "_a" and the name is
                        // left unchanged.
                        string dwdq = "_" + strSplist[strSplist.Length - 1];
                        dbName = dbName.Replace(dwdq, "");
                        IAccountDAL accountDal = DALResolver.Instance.Resolve<IAccountDAL>();
                        IAccountdbsDAL accountdbsDal = DALResolver.Instance.Resolve<IAccountdbsDAL>();
                        IDALRegion regionDal = DALResolver.Instance.Resolve<IDALRegion>();
                        IDALSchool schoolDal = DALResolver.Instance.Resolve<IDALSchool>();
                        string regioncode = string.Empty;
                        if (strSplist.Length >= 3)
                        {
                            regioncode = strSplist[2];
                        }
                        // With fewer than three fields the lookup uses an empty code. A null
                        // result falls back to the raw field values below.
                        ModelRegionInfo reginfo = regionDal.Select(regioncode, false, "regioninfo", "");
                        string schoolcode = string.Empty;
                        if (strSplist.Length >= 5)
                        {
                            schoolcode = strSplist[4];
                        }

                        ModelSchoolInfo schoolinfo = schoolDal.Select(schoolcode, false, "", "schoolinfo");
                        ModelAccountInfo accountinfo = new ModelAccountInfo();
                        int accountID = 0;
                        if (strSplist.Length >= 2)
                        {
                            Int32.TryParse(strSplist[1], out accountID);
                        }
                        // A missing, non-numeric or zero second field leaves accountID at 0, so
                        // the shared counter supplies the ID instead.
                        if (accountID == 0)
                        {
                            index++;
                            accountinfo.AccountID = index;
                        }
                        else {
                            accountinfo.AccountID = accountID;
                        }
                        
                        if (strSplist.Length >= 3)
                        {
                            // Region code and name come from the region record when one is found,
                            // otherwise both are the raw third field.
                            accountinfo.DQDM = reginfo == null ? strSplist[2] : reginfo.DQDM;
                            accountinfo.DQMC = reginfo == null ? strSplist[2] : reginfo.DQMC;
                        }
                        if (strSplist.Length >= 5)
                        {
                            accountinfo.DWDM = schoolinfo == null ? strSplist[4] : schoolinfo.XXDM;
                            accountinfo.DWMC = schoolinfo == null ? strSplist[2] : schoolinfo.XXMC;
                        }
                        accountinfo.Type = (sbyte)1;
                        accountinfo.Name = "还原" + dbName;
                        // Version and update time come from the region record; without one,
                        // Version is empty and the time is now.
                        accountinfo.Version = reginfo == null ? "" : "" + reginfo.Ver;
                        accountinfo.UpdateTime = reginfo == null ? DateTime.Now : reginfo.UpdateTime;
                        // A database name already listed in the account-database table only gets
                        // its account status updated. Nothing is inserted and no database is
                        // created.
                        if (accountdbsDal.SelectAllAccountDBName().Contains(dbName))///账套存在，可能已经被还原，把账套状态改为有效
                        {
                            accountDal.UpdateZT(accountinfo);
                        }
                        else
                        {
                            // The ID returned by Insert, not accountinfo.AccountID, links the new
                            // account-database row.
                            int accountid = accountDal.Insert(accountinfo);
                            ModelAccountInfodbs accountdbsinfo = new ModelAccountInfodbs();
                            accountdbsinfo.AccountID = accountid;
                            accountdbsinfo.Selected = (sbyte)1;
                            accountdbsinfo.DBName = dbName;
                            int year = UserContext.Instance.CurrentYear;
                            // The year comes from the fourth field when present; otherwise the
                            // current working year is kept.
                            if (strSplist.Length >= 4)
                            {
                                Int32.TryParse(strSplist[3], out year);
                            }
                            accountdbsinfo.Year = year;
                            accountdbsDal.InsertOrUpdate(accountdbsinfo);
                            IDALController dalcontroller = DALResolver.Instance.Resolve<IDALController>();
                            // A database under dbName is created only for newly registered
                            // accounts, before the external tool runs.
                            dalcontroller.CreateDatabase(dbName);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 选择恢复文件路径
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selectPath_Click(object sender, RoutedEventArgs e)
        {
            // Cancelling the dialog leaves the earlier path in tb_path unchanged.
            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                tb_path.Text = dialog.SelectedPath;
            }
        }
        /// <summary>
        /// 确定  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // With "all accounts", a folder must be chosen first; CurrentAccount registers its
            // accounts after the confirmation, before the restore starts.
            if (this.allAccount.IsChecked == true && allAccount.IsChecked != null)
            {
                // Answering Yes but then cancelling the folder dialog leaves the path empty. The
                // check below then skips the restore without another message.
                if (string.IsNullOrEmpty(tb_path.Text))
                {
                    var result = System.Windows.MessageBox.Show("请先选择恢复路径：", "提示", MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                    if (result == MessageBoxResult.Yes)
                    {
                        System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
                        if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            tb_path.Text = dialog.SelectedPath;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                // Cancelling CurrentAccount's confirmation adds no account.
                if (!string.IsNullOrEmpty(tb_path.Text))
                {
                    this.CurrentAccount();
                }
            }
            else
            {
                // Restoring only the current account needs no folder, so no path check is made
                // here.
                this.CurrentAccount();
            }
        }
        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closing the window only dismisses it; no restore is started.
            this.Close();
        }
    }
}
