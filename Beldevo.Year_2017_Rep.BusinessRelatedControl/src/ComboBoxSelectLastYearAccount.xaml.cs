using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using IxvoLia.Model;
using IxvoLia.Unity;

namespace Beldevo.Year_2017_Rep.BusinessRelatedControl
{
    /// <summary>
    /// The last-year account set of the 2017 edition's comparisons and queries (基表对比, 数据对比, 报表查询, 上年分析表):
    /// the prompt and the sets with a 2016 database, no 无上年账套 (the list: LastYearAccounts). Laid out as 025's
    /// ComboBoxSelectLastYearAccount, with its members.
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

        /// <summary>
        /// One object, changed in place by the choice: LastDataBase null for the prompt.
        /// </summary>
        public ModelComparedSetting SelectedComparedSetting { get; private set; }

        /// <summary>
        /// Set by a screen when it unloads: the next load reads the accounts again.
        /// </summary>
        public bool isRefresh;

        /// <summary>
        /// Whether the list holds 无上年账套 (ComboBoxSelectLastYearAccountNoDb).
        /// </summary>
        protected virtual bool NoAccount
        {
            get { return false; }
        }

        public static readonly DependencyProperty AccountsProperty = DependencyProperty.Register("Accounts", typeof(ObservableCollection<GenericKV<int, string, string>>), typeof(ComboBoxSelectLastYearAccount), new UIPropertyMetadata(null));
        public static readonly DependencyProperty SelectedAccountProperty = DependencyProperty.Register("SelectedAccount", typeof(GenericKV<int, string, string>), typeof(ComboBoxSelectLastYearAccount), new UIPropertyMetadata(null));

        public ComboBoxSelectLastYearAccount()
        {
            this.InitializeComponent();
            this.SelectedComparedSetting = new ModelComparedSetting();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Read once (Loaded fires again when the control is re-added) or again after isRefresh, none in the designer.
            if ((this.Accounts == null || this.isRefresh) && !DesignerProperties.GetIsInDesignMode(this))
            {
                this.isRefresh = false;
                this.Accounts = LastYearAccounts.Select(this.NoAccount);
                this.cbx.SelectedIndex = 0;
            }
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.SelectedAccount == null)
            {
                this.SelectedComparedSetting.LastDataBase = null;
                return;
            }
            this.SelectedComparedSetting.LastAccountID = this.SelectedAccount.Key1;
            this.SelectedComparedSetting.LastDataBase = this.SelectedAccount.Key3;
        }
    }
}
