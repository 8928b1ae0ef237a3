/*
 * Backs a view that lists account datasets and lets the user switch which one is active.
 * ToggleCommand sets or clears the toggled dataset's Selected flag and moves the flag from or to
 * another entry. It saves each changed entry with IAccountdbsDAL.InsertOrUpdate and raises
 * OnNFChangedHandler with the dataset that becomes active. StringArgCommand only forwards its
 * string to StringArgCommandHandler for the owner to handle. LoadingVisible and LoadingTip carry
 * busy state for binding.
 */
using System.Linq;
using IxvoLia.Model.Account;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Beldevo.DataAccess;
using Beldevo.DataAccess.Account;
using IxvoLia.Unity;

namespace Beldevo.Module.nfsjbgl
{
    public class NfsjbglViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised with the dataset that became active after a toggle.
        /// </summary>
        public event Action<ModelAccountInfodbs> OnNFChangedHandler;
        public event Action<string> StringArgCommandHandler;
        public RelayCommand<string> StringArgCommand { get; set; }

        private bool _LoadingVisible;
        public bool LoadingVisible
        {
            get { return _LoadingVisible; }
            set { _LoadingVisible = value; RaisePropertyChanged("LoadingVisible"); }
        }

        private string _LoadingTip;
        public string LoadingTip
        {
            get { return _LoadingTip; }
            set { _LoadingTip = value; RaisePropertyChanged("LoadingTip"); }
        }

        public RelayCommand<ModelAccountInfodbs> ToggleCommand { get; set; }

        private ModelAccountInfodbs _SelectedDB;
        public ModelAccountInfodbs SelectedDB
        {
            get { return _SelectedDB; }
            set { _SelectedDB = value; RaisePropertyChanged("SelectedDB"); }
        }

        private ObservableCollection<ModelAccountInfodbs> _AccountDBS;

        public ObservableCollection<ModelAccountInfodbs> AccountDBS
        {
            get { return _AccountDBS; }
            set { _AccountDBS = value; RaisePropertyChanged("AccountDBS"); }
        }

        public NfsjbglViewModel()
        {
            this.StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
            this.ToggleCommand = new RelayCommand<ModelAccountInfodbs>(ToggleCommandExecute);
        }
        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        private void StringArgCommandExecute(string args)
        {
            if (StringArgCommandHandler != null)
            {
                StringArgCommandHandler(args);
            }
        }
        /// <summary>
        /// A null model is ignored. AccountDBS must be set, and must be non-empty for the
        /// deactivating branch, which indexes its first entry.
        /// </summary>
        private void ToggleCommandExecute(ModelAccountInfodbs model)
        {
            if (model != null)
            {
                // Finds the currently active dataset before the toggle; when none has Selected ==
                // 1, the result is null and there is nothing to clear below.
                ModelAccountInfodbs selectedAccount = AccountDBS.FirstOrDefault(itor => itor.Selected == 1);
                IAccountdbsDAL accountDbDal = DALResolver.Instance.Resolve<IAccountdbsDAL>();
                // Activating: the chosen entry is saved as 1 before the previous one is saved as
                // 0, and listeners then receive the chosen entry.
                if (model.Selected == 0)
                {
                    model.Selected = 1;
                    accountDbDal.InsertOrUpdate(model);
                    if (selectedAccount != null)
                    {
                        selectedAccount.Selected = 0;
                        accountDbDal.InsertOrUpdate(selectedAccount);
                    }
                    if (OnNFChangedHandler != null)
                    {
                        OnNFChangedHandler(model);
                    }
                }
                else
                {
                    // Deactivating falls back to the first entry. When the model is that entry, it
                    // is saved as 0 and then as 1 again, and no event is raised.
                    model.Selected = 0;
                    accountDbDal.InsertOrUpdate(model);
                    AccountDBS[0].Selected = 1;
                    accountDbDal.InsertOrUpdate(AccountDBS[0]);
                    // Listeners are told of the dataset that becomes active in its place.
                    if (OnNFChangedHandler != null && AccountDBS[0] != model)
                    {
                        OnNFChangedHandler(AccountDBS[0]);
                    }
                }
            }
        }
        public void Unload()
        {

        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Notifies bound views of a changed property; without a handler, nothing is called.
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
