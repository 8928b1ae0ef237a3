/*
 * Shows a window that lists the accounts found in the 2014 database and runs a check on a
 * background thread. On load, the saved compare settings are read and the accountinfo table is
 * queried from the 2014 main database. The account last used with the current account is then
 * preselected. ScsnfxbCommand starts a background thread that shows a loading indicator and
 * validates the info panel and the account choice through synchronous dispatcher calls. It then
 * derives a region code and a summary level from the panel. Controls are touched only through
 * Application.Current.Dispatcher, because this work runs off the UI thread.
 */
using System;
using IxvoLia.BusinessRelatedControl;
using Beldevo.Common;
using Beldevo.Configuration;
using Beldevo.DataAccess;
using Beldevo.Model;
using Beldevo.Model._2015;
using IxvoLia.Unity;
using WPF.MDI;
using log4net;
using System.Windows;
using Beldevo.DataAccess.Account;
using Beldevo.DataAccess.Region;
using Beldevo.JTableLib;
using Beldevo.Module2015.ReportQuery;

namespace Beldevo.Module2015.Analysis
{
    public partial class DataCompareWindow : MdiChild
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(DataCompareWindow));
        
        /// <summary>
        /// Data context of the window; holds the compare settings, the account list and the
        /// selected account that the Loaded handler fills.
        /// </summary>
        private jblr.DataCompareConfigrueViewModel viewModel;
       
        private System.Threading.Thread ThreadLoad;
        
        public DataCompareWindow()
        {
            InitializeComponent();
            viewModel = new jblr.DataCompareConfigrueViewModel();
            this.DataContext = viewModel;
            // Account loading waits for the Loaded event, so the markup and the data context are
            // already in place when it runs.
            this.Loaded += new RoutedEventHandler(DataCompareConfigrue_Loaded);
        }

        public void ScsnfxbCommand()
        {
            
            // The body runs off the UI thread, so each control read or write below is marshalled
            // with Dispatcher.Invoke, which blocks until the UI thread has run it.
            ThreadLoad = new System.Threading.Thread(() =>
            {             
                try
                {
                    Application.Current.Dispatcher.Invoke(
                        (Action)(() => { scsnfxbLoading.Visibility = Visibility.Visible; }));
                    
                    // A failed panel check returns at once; the finally block still hides the
                    // loading indicator.
                    bool lyst = FxbcxInfoPanel.ViewModel.fxbcxInfoCheck();
                    if (lyst == false)
                    {
                        return;
                    }
                    
                    // Written inside the synchronous Invoke, so its value is final when it is read
                    // after that call returns.
                    bool accountSelected = true;
                    Application.Current.Dispatcher.Invoke((Action)(() =>
                    {
                        if (comLastAccount.SelectedValue == null)
                        {
                            MessageBox.Show("请选择一个帐套！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            accountSelected = false;
                        }
                        
                    }));
                    if (!accountSelected)
                    {
                        return;
                    }

                    // Maps the panel flags to a level: ShengjiCheck true gives 0, else ShijiCheck
                    // true gives 1, otherwise 2. ShengjiCheck wins when both are true, and
                    // anything but true falls through.
                    int mHzxslb = 2;
                    string mDqdm = string.Empty;
                    mDqdm = FxbcxInfoPanel.ViewModel.DQDM;
                    
                    if (FxbcxInfoPanel.ViewModel.ShengjiCheck == true)
                    {
                        mHzxslb = 0;
                    }
                    
                    else if (FxbcxInfoPanel.ViewModel.ShijiCheck == true)
                    {
                        mHzxslb = 1;
                    }
                    
                    else
                    {
                        mHzxslb = 2;
                    }
                    
                    // The import of last year's analysis tables (scsnfxbViewModel.CommandInOKHandler(mDqdm,
                    // mHzxslb, viewModel)) stands in no 2015 part: 041's scsnfxbViewModel is the IxvoLia one.

                }
                catch (Exception ex)
                {
                    // Any exception from the checks is logged and not rethrown, so the background
                    // thread ends without surfacing it.
                    log.Error("ScsnfxbCommand方法出错！", ex);
                }
                finally
                {
                    // Runs on every exit from the try block, so both early returns also hide the
                    // loading indicator.
                    Application.Current.Dispatcher.Invoke(
                        (Action)(() => { scsnfxbLoading.Visibility = Visibility.Collapsed; }));
                }
                
                
            });
            // A background thread does not keep the process alive if the application shuts down
            // while it runs.
            ThreadLoad.IsBackground = true;
            ThreadLoad.Start();
            
        }

        private void DataCompareConfigrue_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Settings are read first so the matching entry can drive the preselection in the
                // loop below.
                viewModel.CompareSettings = jblr.DataCompareHelper.ReadSetting();
                // Picks the saved setting whose CurrentAccountID is the logged-in account; it is
                // null when none matches, and then nothing is preselected.
                jblr.ModelCompareSetting setting = viewModel.CompareSettings.Find(itor => itor.CurrentAccountID == UserContext.Instance.Account.AccountID);
                // A new collection is built on each load, so a repeated Loaded event rebuilds the
                // list instead of appending duplicates.
                viewModel.Accounts = new System.Collections.ObjectModel.ObservableCollection<GenericKV<int, string, string>>();
                // Queries the 2014 main database directly through MySqlHelper; a connection
                // failure throws into the catch below and leaves the list empty.
                var dt = MySql.Data.MySqlClient.MySqlHelper.ExecuteDataset(jblr.DataCompareHelper.MainDatabase2014, "select  `AccountID`,  `AccountName`,  `DQDM`  from `accountinfo`").Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        var account = new GenericKV<int, string, string>();
                        account.Key1 = dt.Achieve<int>(i, "AccountID");
                        account.Key2 = dt.Achieve<string>(i, "AccountName");
                        account.Key3 = dt.Achieve<string>(i, "DQDM");
                        viewModel.Accounts.Add(account);
                        // Preselects the row whose AccountID equals the saved LastAccountID, e.g.
                        // LastAccountID 7 selects the row with AccountID 7; with duplicate IDs the
                        // last one wins.
                        if (setting != null && setting.LastAccountID == account.Key1)
                        {
                            viewModel.SelectedAccount = account;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("请查看2014版软件是否安装并已启动数据库服务", ex);
            }
        }      
    } 
}
