/*
 * Offers a combo box of prior-year accounts and turns the choice into a comparison setting. The
 * constructor seeds Accounts with one prompt entry whose Key1 is int.MaxValue. On load the control
 * adds accounts from the account data layer after that entry and selects index 0, the prompt. When
 * the selection changes, the handler copies the chosen account's ID into SelectedComparedSetting
 * and builds a database name from it, or clears that name when the prompt or nothing is chosen.
 * The isRefresh flag, set from outside, decides whether a later load reads the accounts again.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using IxvoLia.Unity ;
using IxvoLia.Model;
using static IxvoLia.DataAccess.SqlHelper;
using IxvoLia.DataAccess;

namespace IxvoLia.BusinessRelatedControl
{
    /// <summary>
    /// ComboBoxSelectLastYearAccount.xaml 的交互逻辑
    /// </summary>
    public partial class ComboBoxSelectLastYearAccount : UserControl
    {
        public ObservableCollection<GenericKV<int, string, string>> Accounts
        {
            get { return (ObservableCollection<GenericKV<int, string, string>>)GetValue(AccountsProperty); }
            set { SetValue(AccountsProperty, value); }
        }

        public GenericKV<int, string, string> SelectedAccount
        {
            get { return (GenericKV<int, string, string>)GetValue(SelectedAccountProperty); }
            set { SetValue(SelectedAccountProperty, value); }
        }

        //选择的去年比较设置
        private ModelComparedSetting _SeletedComparedSetting;
        /// <summary>
        /// Created once in the constructor and changed in place by the selection handler; callers
        /// can read it but cannot replace it.
        /// </summary>
        public ModelComparedSetting SelectedComparedSetting
        {
            get { return _SeletedComparedSetting; }
            private set { _SeletedComparedSetting = value; }
        }

        /// <summary>
        /// Set by a screen when it unloads: the next load reads the accounts again.
        /// </summary>
        public bool isRefresh;

        public static readonly DependencyProperty AccountsProperty = DependencyProperty.Register("Accounts", typeof(ObservableCollection<GenericKV<int, string, string>>), typeof(ComboBoxSelectLastYearAccount), new UIPropertyMetadata(null));
        public static readonly DependencyProperty SelectedAccountProperty = DependencyProperty.Register("SelectedAccount", typeof(GenericKV<int, string, string>), typeof(ComboBoxSelectLastYearAccount), new UIPropertyMetadata(null));

        public ComboBoxSelectLastYearAccount()
        {
            this.InitializeComponent();
            this._SeletedComparedSetting = new ModelComparedSetting();

            this.Accounts = new ObservableCollection<GenericKV<int, string, string>>()
            {
                new GenericKV<int,string,string>()
                {
                 // int.MaxValue marks this entry as the prompt; the selection handler checks for
                 // it, so a real account with this ID would be treated as the prompt.
                 Key1 = int.MaxValue,
                 Key2 = "请选择上年账套！",
                 Key3 = string.Empty
                }
            };
        }
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                this.LoadAccounts();
            }
            // Index 0 is the prompt entry, so every load resets the choice to the prompt, even
            // when the account list was kept.
            if (this.Accounts.Count > 0)
            {
                this.cbx.SelectedIndex = 0;
            }
        }

        private void LoadAccounts()
        {
            // More than one entry means accounts were loaded earlier; without a refresh request
            // the list is kept as it is.
            if(this.Accounts.Count > 1 && !this.isRefresh)
            {
                return;
            }
            // Removes everything after index 0, so the prompt stays first and reloading does not
            // duplicate accounts.
            while (this.Accounts.Count > 1)
            {
                this.Accounts.RemoveAt(1);
            }
            // The flag is cleared before the Sqlite check, so one refresh request is used up even
            // when no accounts are read.
            this.isRefresh = false;
            //离线版无需加载
            if (DataBaseHelper.Manager.DataBaseOption == Model.Enums.DataBaseOptions.Sqlite)
            {
                return;
            }
			IAccountDAL iAccountDAL = DALResolver.Instance.Resolve<IAccountDAL>() ;
            
			var data = iAccountDAL.SelectLastYearAccounts();
            if (data != null && data.Rows.Count > 0)
            {
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    GenericKV<int, string, string> account = new GenericKV<int, string, string>();
                    // Each row becomes Key1 from AccountID, Key2 from Name and Key3 from DQDM;
                    // Key1 and Key3 are later used to build the database name.
                    account.Key1 = data.Achieve<int>(i, "AccountID");
                    account.Key2 = data.Achieve<string>(i, "Name");
                    account.Key3 = data.Achieve<string>(i, "DQDM");
                    this.Accounts.Add(account);
                }
            }
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(this.SelectedAccount==null || this.SelectedComparedSetting == null || this.SelectedAccount.Key1 == int.MaxValue)
            {
                this.SelectedComparedSetting.LastDataBase = null;
                return;
            }
            this.SelectedComparedSetting.LastAccountID = this.SelectedAccount.Key1;
            // For example, Key1 12 and Key3 "A1" give "jyjf2_12_A1_2015".
            this.SelectedComparedSetting.LastDataBase = string.Format("jyjf2_{0}_{1}_2015", this.SelectedAccount.Key1, this.SelectedAccount.Key3);
        }
    }
}
