/*
 * View model holding the list of accounts that a dialog binds to.
 */
using System.ComponentModel;
using IxvoLia.Model.Account;
using System.Collections.ObjectModel;

namespace Beldevo.Year_2018_Rep.Module.dmdr2
{
    public class CodeChangedDialogViewModel2:INotifyPropertyChanged
    {
        private ObservableCollection<ModelAccountInfo> _Accounts;

        public ObservableCollection<ModelAccountInfo> Accounts
        {
            get { return _Accounts; }
            // Raises PropertyChanged when the whole collection is replaced; adding or removing
            // items is reported by ObservableCollection itself.
            set { _Accounts = value; RaisePropertyChanged("Accounts"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
