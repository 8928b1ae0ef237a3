/*
 * Holds the state of the year-management screen: the year list, the chosen year, the account's
 * year databases and the loading overlay. StringArgCommand does no work of its own and passes its
 * string to StringArgCommandHandler, which the view uses to handle "Switch". ToggleCommand moves
 * the Selected mark between databases and saves each change through IAccountdbsDAL at once. When
 * another database becomes the one in use, OnNFChangedHandler is raised with it. Every setter
 * raises PropertyChanged, even when the value is unchanged.
 */
using System.Linq;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using IxvoLia.DataAccess;
using IxvoLia.Model.Account;
using IxvoLia.Unity;
using GalaSoft.MvvmLight.Command;


namespace IxvoLia.Module.nfsjbgl
{
    public class NfsjbglViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Forwards command strings such as "Switch" to the view, which does the actual work.
        /// </summary>
        public event Action<string> StringArgCommandHandler;

        public NfsjbglViewModel()
        {
            // Both commands are built without a can-execute test, so the bound buttons are always
            // enabled.
            StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
            ToggleCommand = new RelayCommand<ModelAccountInfodbs>(ToggleCommandExecute);
        }

        #region Command
        private RelayCommand<string> _StringArgCommand;
        public RelayCommand<string> StringArgCommand {
            get { return _StringArgCommand; }
            set { _StringArgCommand = value; }
        }
        private void StringArgCommandExecute(string args)
        {
            // If no handler is attached, for example after the view's Unloaded has detached it,
            // the command does nothing.
            if (StringArgCommandHandler != null) {
                StringArgCommandHandler(args);
            }
        }
        #endregion

        #region Data
        private bool _LoadingVisible;
        public bool LoadingVisible {
            get { return _LoadingVisible; }
            set { _LoadingVisible = value; RaisePropertyChanged("LoadingVisible"); }
        }
        private string _LoadingTip;
        public string LoadingTip {
            get { return _LoadingTip; }
            set { _LoadingTip = value; RaisePropertyChanged("LoadingTip"); }
        }
      
        private RelayCommand<ModelAccountInfodbs> _ToggleCommand;
        public RelayCommand<ModelAccountInfodbs> ToggleCommand {
            get { return _ToggleCommand; }
            set { _ToggleCommand = value; }
        }
        private void ToggleCommandExecute(ModelAccountInfodbs model)
        {
            if (model != null) {
              
                // Find is called on the collection as a list. It is assumed to return the row
                // currently marked in use; if nothing is marked, selected is null and the code
                // further down throws.
                var selected = AccountDBS.FirstOrDefault(itor => itor.Selected == 1);
         
                // The data access object is resolved again on each toggle, not kept in a field.
                var da = DALResolver.Instance.Resolve<IAccountdbsDAL>();

                // Turning a database on moves the mark: the clicked one becomes 1 and the old one
                // 0, so only one stays selected. Each change is saved straight away.
                if (model.Selected == 0) {
                    model.Selected = 1;
                    da.InsertOrUpdate(model);
                    if (selected != null) {
                        selected.Selected = 0;
                        da.InsertOrUpdate(selected);
                    }

                    if (OnNFChangedHandler != null) {
                        OnNFChangedHandler(model);
                    }
                }else {
                    // Turning the selected one off falls back to the first database in the list.
                    model.Selected = 0;
                    da.InsertOrUpdate(model);
                    // AccountDBS must hold at least one row here, or indexing throws. If the
                    // clicked row is itself AccountDBS[0], it is set back to 1 and saved again, so
                    // switching off the first database leaves it selected.
                    this.AccountDBS[0].Selected = 1;
                    da.InsertOrUpdate(this.AccountDBS[0]);
                    // The event is skipped when the fallback is the row just clicked, because the
                    // database in use has not changed.
                    if (OnNFChangedHandler != null && this.AccountDBS[0] != model) {
                        OnNFChangedHandler(this.AccountDBS[0]);
                    }
                }
            }
        }

        private ModelAccountInfodbs _SelectedDB;
        public ModelAccountInfodbs SelectedDB {
            get { return _SelectedDB; }
            set { _SelectedDB = value; RaisePropertyChanged("SelectedDB"); }
        }
        private ObservableCollection<ModelAccountInfodbs> _AccountDBS;
        public ObservableCollection<ModelAccountInfodbs> AccountDBS {
            get { return _AccountDBS; }
            set { _AccountDBS = value;  RaisePropertyChanged("AccountDBS"); }
        }

        /// <summary>
        /// Raised with the database that is now in use; the view passes it on through its own event
        /// of the same name.
        /// </summary>
        public event Action<ModelAccountInfodbs> OnNFChangedHandler;

        /// <summary>
        /// The ModelNF row chosen in the year list; the view reads it when it handles "Switch".
        /// </summary>
        private ModelNF selectedYear;

        public ModelNF SelectedYear
        {
            get { return selectedYear; }
            set { selectedYear = value; RaisePropertyChanged("SelectedYear"); }
        }

        private ObservableCollection<ModelNF> years;

        public ObservableCollection<ModelNF> Years
        {
            get { return years; }
            set { years = value;RaisePropertyChanged("Years"); }
        }

        #endregion

        /// <summary>
        /// The view calls this when it unloads.
        /// </summary>
        public void Unload()
        {
        }

        #region INotifyPropertyChanged成员
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
