/*
 * Lets the user choose the previous year's data source for comparison and stores that choice on
 * the shared JTableDataCompar2014 instance. When the window loads it checks the database mode. In
 * SQLite mode it shows a file path box and a browse button, prefilled from the last saved setting;
 * in any other mode it shows an account combo box. Submitting builds the setting (from the file
 * path in SQLite mode, from the combo's selection otherwise) and closes the window. Browsing also
 * remembers the picked file under the comparePath key in the executable's configuration file.
 */
using IxvoLia.Configuration;
using IxvoLia.JTableLib.Common;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using log4net;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;
using static IxvoLia.DataAccess.SqlHelper;

namespace IxvoLia.View.jblr
{
    /// <summary>
    /// DataCompareConfigrue.xaml 的交互逻辑
    /// </summary>
    public partial class DataCompareConfigrue : WPF.MDI.MdiChild
    {
        DataCompareConfigrueViewModel viewModel;
        /// <summary>
        /// 上年数据库信息
        /// </summary>
        public ModelComparedSetting LastYearDatabaseInfo
        {
            get
            {
                return cboLastYearAccount.SelectedComparedSetting;
            }
        }

        public DataCompareConfigrue()
        {
            InitializeComponent();
            this.Loaded += DataCompareConfigrue_Loaded;
            this.DataContext = new DataCompareConfigrueViewModel();
        }

        void DataCompareConfigrue_Loaded(object sender, RoutedEventArgs e)
        {
            if (DataBaseHelper.Manager.DataBaseOption == DataBaseOptions.Sqlite)
            {
                // The box is prefilled only when a previous setting exists and its LastDataBase is
                // non-empty; otherwise the box keeps its default text.
                if (JTableDataCompar2014.Instance.comparSetting != null && !string.IsNullOrEmpty(JTableDataCompar2014.Instance.comparSetting.LastDataBase))
                {
                    tb_path.Text = JTableDataCompar2014.Instance.comparSetting.LastDataBase;
                }
                // The two modes are exclusive: SQLite mode hides the combo and shows the path box
                // with its browse button, and the other mode does the reverse, with the label text
                // changed to match.
                cboLastYearAccount.Visibility = Visibility.Collapsed;
                tb_path.Visibility = Visibility.Visible; btn_SelectPath.Visibility = Visibility.Visible;
                labelContent.Content = "上年数据库文件：";
            }
            else
            {
                cboLastYearAccount.Visibility = Visibility.Visible;
                tb_path.Visibility = Visibility.Collapsed; btn_SelectPath.Visibility = Visibility.Collapsed;
                labelContent.Content = "上年账套：";
            }
        }


        static ILog log = LogManager.GetLogger(typeof(JTableDataCompar2014));
        private void submit_Click(object sender, RoutedEventArgs e)
        {
            if (DataBaseHelper.Manager.DataBaseOption == DataBaseOptions.Sqlite)
            {
                string lastYear = tb_path.Text;
                // The chosen path is wrapped as a SQLite connection string; for example, the path
                // D:\a.db3 gives "Data Source=D:\a.db3;Version=3;".
                string conn = string.Format("Data Source={0};Version=3;", lastYear);
                // Replaces the shared setting with a new object that carries only the connection
                // string and the raw path; all its other members keep their defaults.
                JTableDataCompar2014.Instance.comparSetting = new ModelComparedSetting() { LastConnectionString = conn, LastDataBase = lastYear, };
                this.Close();
            }
            else
            {
                // Stores the combo's selection as it is, so whatever the combo holds becomes the
                // shared setting.
                JTableDataCompar2014.Instance.comparSetting = this.LastYearDatabaseInfo;
                this.Close();
            }
        }

        private void btn_SelectPath_Click(object sender, RoutedEventArgs e)
        {
            var dwdm = System.Configuration.ConfigurationManager.AppSettings["comparePath"];
            OpenFileDialog fileDialog = new OpenFileDialog();
            // The starting folder is the saved comparePath value, or the application's base
            // directory when that key is missing or empty.
            fileDialog.InitialDirectory = string.IsNullOrEmpty(dwdm) ? AppDomain.CurrentDomain.BaseDirectory : dwdm;
            // With a unit code set, only that one file is offered; for example, the code 123 gives
            // the filter "sqlite文件|123.db3". With no code set, any .db3 file is offered.
            fileDialog.Filter = string.IsNullOrEmpty(JTableContext.Instance.Setting.DWDM) ? "sqlite文件|*.db3" : string.Format("sqlite文件|{0}.db3", JTableContext.Instance.Setting.DWDM);
            fileDialog.FilterIndex = 1;
            fileDialog.RestoreDirectory = true;
            // If the dialog is cancelled, both the path box and the configuration file stay
            // unchanged.
            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                tb_path.Text = fileDialog.FileName;
                System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                // The key is added the first time and overwritten after that, so the file holds a
                // single comparePath entry.
                if (config.AppSettings.Settings["comparePath"] == null)
                {
                    config.AppSettings.Settings.Add("comparePath", fileDialog.FileName);
                }
                else
                {
                    config.AppSettings.Settings["comparePath"].Value = fileDialog.FileName;
                }
                // Writes the executable's configuration file to disk straight away, so the choice
                // persists across runs.
                config.Save();
            }
        }
    }

    /// <summary>
    /// Accounts and SelectedAccount raise change notifications through the base class's Notify;
    /// CompareSettings is a plain property, so replacing it raises no notification.
    /// </summary>
    public class DataCompareConfigrueViewModel : ViewModelBaseWithCommand
    {
        ObservableCollection<GenericKV<int, string, string>> _Accounts;
        public ObservableCollection<GenericKV<int, string, string>> Accounts
        {
            get
            {
                return _Accounts;
            }
            set
            {
                _Accounts = value;
                Notify("Accounts");
            }
        }
        GenericKV<int, string, string> _SelectedAccount;
        public GenericKV<int, string, string> SelectedAccount
        {
            get
            {
                return _SelectedAccount;
            }
            set
            {
                _SelectedAccount = value;
                Notify("SelectedAccount");
            }
        }

        List<ModelCompareSetting> _CompareSettings;
        public List<ModelCompareSetting> CompareSettings
        {
            get { return _CompareSettings; }
            set { _CompareSettings = value; }
        }
    }
}
