/*
 * Restores the database by passing the connection details to a separate restore program and then
 * ending this application. After the user confirms, the click handler splits the connection string
 * into host, port, database, user and password. It then starts the restore executable with those
 * values and the account's DQDM as space-separated arguments, and exits at once with code 0. The
 * restore program is not waited on, and the cancel button only closes the window.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;
using System.Management;
using Beldevo.Configuration;
using static Beldevo.DataAccess.SqlHelper;
using System.Diagnostics;

namespace Beldevo.Module2015.sjhy
{
    /// <summary>
    /// sjhy_2015.xaml 的交互逻辑
    /// </summary>
    public partial class sjhy_2015 :  MdiChild
    {
        public sjhy_2015()
        {
            InitializeComponent();
        }


        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "数据还原";
        }

        /// <summary>
        /// A null connection string makes the Trim below throw, and a matching segment without '='
        /// throws the same way; nothing in this handler catches either.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("您确定要对当前帐套进行还原吗？", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Asterisk) == MessageBoxResult.Cancel)
            {
                return;
            }
            string connectionstr = DataBaseHelper.Manager.ConnectionString.Trim('\'');
            // Uses the same substring-based parsing as the backup page: each segment is tested
            // against every key, and the text after the first '=', with single quotes trimmed,
            // becomes that key's value.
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

            ProcessStartInfo RnuExe = new ProcessStartInfo();
            RnuExe.FileName = "Beldevo.SJKHY.exe";

            RnuExe.UseShellExecute = false;
            RnuExe.RedirectStandardError = true;
            RnuExe.RedirectStandardInput = true;
            RnuExe.RedirectStandardOutput = true;
            // When the password is empty it is left out, so the program gets five arguments
            // instead of six, for example db1 3306 acc root 123 instead of db1 3306 acc root pw
            // 123, with the DQDM value last.
            if (string.IsNullOrEmpty(password))
            {
                RnuExe.Arguments = datasource + " " + port + " " + database + " " + username + " " + UserContext.Instance.Account.DQDM;
            }
            else
            {
                RnuExe.Arguments = datasource + " " + port + " " + database + " " + username + " " + password + " " + UserContext.Instance.Account.DQDM;
            }
            RnuExe.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Process.Start(RnuExe);
            // Ends this process as soon as the restore program has been started, without waiting
            // for it to finish.
            Environment.Exit(0);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }


    }
}
