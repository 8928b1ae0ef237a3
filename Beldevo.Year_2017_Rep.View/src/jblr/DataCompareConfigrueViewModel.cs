/*
 * Holds the bindable state of the data-comparison setup: the account list, the chosen
 * opening-balance account, the comparison settings and a loading flag. Each setter stores its
 * value and calls Notify with the property name, except CompareSettings, which raises no
 * notification.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using IxvoLia.Unity;
using IxvoLia.Configuration;
using GalaSoft.MvvmLight.Command;

namespace Beldevo.Year_2017_Rep.View.jblr
{
    public class DataCompareConfigrueViewModel : ViewModelBaseWithCommand
    {
        private ObservableCollection<GenericKV<int, string, string>> _Accounts;
        // 选择的期初数
        private GenericKV<int, string, string> _SelectedAccount;

        private List<ModelCompareSetting> _CompareSettings;

        private bool _showLoading;

        public ObservableCollection<GenericKV<int, string, string>> Accounts
        {
            get { return _Accounts; }
            set
            {
                _Accounts = value;
                Notify("Accounts");
            }
        }

        /// <summary>
        /// 选择的期初数
        /// </summary>
        public GenericKV<int, string, string> SelectedAccount
        {
            get { return _SelectedAccount; }
            set
            {
                _SelectedAccount = value;
                Notify("SelectedAccount");
            }
        }

        /// <summary>
        /// Because no notification is raised, a view bound to this does not see a replaced list
        /// until it reads the property again.
        /// </summary>
        public List<ModelCompareSetting> CompareSettings
        {
            get { return _CompareSettings; }
            set { _CompareSettings = value; }
        }

        public bool ShowLoading
        {
            get { return _showLoading; }
            set 
            {
                _showLoading = value;
                Notify("ShowLoading");
            }
        }        
    }
}
