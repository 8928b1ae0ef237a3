/*
 * Holds the state of a compare-configuration screen: the accounts to choose from, the chosen
 * account and the list of compare settings. Accounts and SelectedAccount raise change
 * notifications through Notify; CompareSettings does not.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using IxvoLia.Unity;
using Beldevo.Configuration;
using Beldevo.DataAccess;
using Beldevo.Model.Enums;
using Beldevo.DataAccess.JTable;
using Beldevo.Model._2015;
using IxvoLia.JTableLibUnity;
using System.Windows;
using Beldevo.ExcelSpliter;
using Beldevo.Common;
using Beldevo.Common.Validation;
using GalaSoft.MvvmLight.Command;
using IxvoLia.BusinessRelatedControl;
using System.Data.Common;
namespace Beldevo.Module2015.jblr
{
    public class DataCompareConfigrueViewModel : ViewModelBaseWithCommand
    {
        /// <summary>
        /// Each account entry is a GenericKV with an int and two string parts, as supplied by
        /// whoever fills this list.
        /// </summary>
        private ObservableCollection<GenericKV<int, string, string>> _Accounts;
        private GenericKV<int, string, string> _SelectedAccount;
        private List<ModelCompareSetting> _CompareSettings;
        public ObservableCollection<GenericKV<int, string, string>> Accounts
        {
            get { return _Accounts; }
            set { _Accounts = value; Notify("Accounts"); }
        }
        public GenericKV<int, string, string> SelectedAccount
        {
            get { return _SelectedAccount; }
            set { _SelectedAccount = value; Notify("SelectedAccount"); }
        }
        public List<ModelCompareSetting> CompareSettings
        {
            get { return _CompareSettings; }
            // Replacing this list raises no notification, unlike the two properties above, so
            // bindings are not told when it changes.
            set { _CompareSettings = value; }
        }
    }
}
