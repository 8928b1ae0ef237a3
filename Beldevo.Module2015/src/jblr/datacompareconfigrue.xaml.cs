/*
 * Lets the user pick which 2014 account the current account is compared against. On load it reads
 * the saved comparison settings and the 2014 accounts, fills the view model's list and preselects
 * the account saved for the current account. On submit it updates or adds that account's setting
 * and saves the whole list. Any failure while loading shows a message and closes the window.
 */
using Beldevo.Configuration;
using Beldevo.Model;
using IxvoLia.Unity;
using log4net;
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;

namespace Beldevo.Module2015.jblr
{
    /// <summary>
    /// 基表录入数据比对
    /// </summary>
    public partial class DataCompareConfigrue : MdiChild
    {
        /// <summary>
        /// The logger is keyed to JTableDataCompar2014's type, so entries from this window are
        /// logged under that name.
        /// </summary>
        private static ILog log = LogManager.GetLogger(typeof(JTableDataCompar2014));

        private DataCompareConfigrueViewModel viewModel = null;
        
        /// <summary>
        /// 构造函数
        /// </summary>
        public DataCompareConfigrue()
        {
            InitializeComponent();

            viewModel = new DataCompareConfigrueViewModel();
            this.DataContext = viewModel;
            this.Loaded += new RoutedEventHandler(DataCompareConfigrue_Loaded);
        }
      
        void DataCompareConfigrue_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                viewModel.CompareSettings = DataCompareHelper.ReadSetting();
                // Null when no setting exists for the current AccountID; then nothing is
                // preselected.
                ModelCompareSetting setting = viewModel.CompareSettings.Find(itor => { return itor.CurrentAccountID == UserContext.Instance.Account.AccountID; });
                //填充帐套
                viewModel.Accounts = new System.Collections.ObjectModel.ObservableCollection<GenericKV<int, string, string>>();
                // 无上年账套, then the accounts of the 2014 database when it answers.
                System.Data.DataTable dtaccounts = DataCompareHelper.ReadAccounts2014();
                // A null or empty table leaves the list empty without an error.
                if (dtaccounts!=null && dtaccounts.Rows.Count>0)
                {
                    for (int i = 0; i < dtaccounts.Rows.Count; i++)
                    {
                        GenericKV<int, string,string> kv = new GenericKV<int, string, string>();
                        kv.Key1 = dtaccounts.Achieve<int>(i, "AccountID");
                        kv.Key2 = dtaccounts.Achieve<string>(i, "AccountName");
                        kv.Key3 = dtaccounts.Achieve<string>(i, "DQDM");
                        viewModel.Accounts.Add(kv);
                        // Preselects the row whose AccountID matches the saved LastAccountID; if
                        // several rows matched, the last one would win.
                        if (null != setting && setting.LastAccountID == kv.Key1)
                        {
                            viewModel.SelectedAccount = kv;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in loading, including a failed read of the 2014 accounts, ends
                // here and the window closes.
                MessageBox.Show("请查看2014版软件是否安装并已启动数据库服务");
                log.Error("请查看2014版软件是否安装并已启动数据库服务", ex);
                this.Close();
            }
        }

        private void submit_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is saved until a 2014 account is chosen.
            if (null == viewModel.SelectedAccount)
            {
                MessageBox.Show("请选择一个帐套");
                return;
            }
            ModelCompareSetting setting = viewModel.CompareSettings.Find(itor=>{ return itor.CurrentAccountID == UserContext.Instance.Account.AccountID;});
            if (null == setting)
            {
                setting = new ModelCompareSetting();
                setting.CurrentAccountID = UserContext.Instance.Account.AccountID;
                setting.LastAccountID = viewModel.SelectedAccount.Key1;
                // The database name is built from the chosen account's ID and region code; for
                // example, ID 5 and DQDM "110000" give "jyjfdata_5_110000_2014".
                setting.LastDataBase = string.Format("jyjfdata_{0}_{1}_2014", setting.LastAccountID, viewModel.SelectedAccount.Key3);
                viewModel.CompareSettings.Add(setting);
            }
            else
            {
                setting.LastAccountID = viewModel.SelectedAccount.Key1;
                setting.LastDataBase = string.Format("jyjfdata_{0}_{1}_2014", setting.LastAccountID, viewModel.SelectedAccount.Key3);
            }
            // The whole list is written back, so the settings of other current accounts are kept.
            DataCompareHelper.SaveSetting(viewModel.CompareSettings);
            this.Close();
        }
    }
}
