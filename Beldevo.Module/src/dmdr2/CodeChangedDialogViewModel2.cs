/*
 * Exposes an observable account list with change notification, for data binding.
 */
using System.ComponentModel;
using System.Collections.ObjectModel;
using IxvoLia.Model.Account;
using Beldevo.DataAccess.Account;
using Beldevo.DataAccess;
using IxvoLia.Unity;

namespace Beldevo.Module.dmdr2
{
    public class CodeChangedDialogViewModel2 : INotifyPropertyChanged
    {
        private ObservableCollection<ModelAccountInfo> _Accounts;
        public ObservableCollection<ModelAccountInfo> Accounts
        {
            get { return _Accounts; }
            // Replacing the collection raises a notice for Accounts; adds and removes inside the
            // current collection are reported by the collection itself.
            set { _Accounts = value; RaisePropertyChanged("Accounts"); }
        }


        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        public void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
