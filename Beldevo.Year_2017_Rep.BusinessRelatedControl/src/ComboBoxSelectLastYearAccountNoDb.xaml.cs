using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using IxvoLia.Model;
using IxvoLia.Unity;

namespace Beldevo.Year_2017_Rep.BusinessRelatedControl
{
    /// <summary>
    /// The last-year account set of the 2017 edition, with 无上年账套 among the choices (the list:
    /// LastYearAccounts). Laid out as 025's ComboBoxSelectLastYearAccount.
    /// </summary>
    public partial class ComboBoxSelectLastYearAccountNoDb : UserControl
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

        public static readonly DependencyProperty AccountsProperty = DependencyProperty.Register("Accounts", typeof(ObservableCollection<GenericKV<int, string, string>>), typeof(ComboBoxSelectLastYearAccountNoDb), new UIPropertyMetadata(null));
        public static readonly DependencyProperty SelectedAccountProperty = DependencyProperty.Register("SelectedAccount", typeof(GenericKV<int, string, string>), typeof(ComboBoxSelectLastYearAccountNoDb), new UIPropertyMetadata(null));

        public ComboBoxSelectLastYearAccountNoDb()
        {
            this.InitializeComponent();
            this.SelectedComparedSetting = new ModelComparedSetting();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Read once (Loaded fires again when the control is re-added), none in the designer.
            if (this.Accounts == null && !DesignerProperties.GetIsInDesignMode(this))
            {
                this.Accounts = LastYearAccounts.Select();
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
