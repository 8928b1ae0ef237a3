/*
 * Backs a view for managing years and account databases. It holds the account database list, the
 * year history, the current selections and loading state, raising PropertyChanged whenever one is
 * set. String commands from the view are forwarded unchanged to StringArgCommandHandler.
 * ToggleCommand changes which account database is selected, saves each changed row through
 * IAccountdbsDAL and reports the newly selected one through OnNFChangedHandler.
 */
using GalaSoft.MvvmLight.Command;
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using IxvoLia.DataAccess;
using System.Collections.ObjectModel;
using IxvoLia.Model.Account;
using IxvoLia.Unity;

namespace Beldevo.Year_2018_Rep.Module.nfsjbgl
{
    public class NfsjbglViewModel : INotifyPropertyChanged
    {
        public event Action<ModelAccountInfodbs> OnNFChangedHandler;   //用来触发单击年份的codtroller
        public event Action<string> StringArgCommandHandler;
        public RelayCommand<string> StringArgCommand { get; set; }
        #region LoadingProperty
        private bool _LoadingVisible;
        public bool LoadingVisible
        {
            get { return _LoadingVisible; }
            set
            {
                _LoadingVisible = value; RaisePropertyChanged("LoadingVisible");
            }
        }
        private string _LoadingTip;
        public string LoadingTip
        {
            get { return _LoadingTip; }
            set
            {
                _LoadingTip = value; RaisePropertyChanged("LoadingTip");
            }
        }
        #endregion

        public RelayCommand<ModelAccountInfodbs> ToggleCommand { get; set; }

        private ModelAccountInfodbs _SelectedDB;
        public ModelAccountInfodbs SelectedDB
        {
            get { return _SelectedDB; }
            set
            {
                _SelectedDB = value;
                RaisePropertyChanged("SelectedDB");
            }
        }

        private ObservableCollection<ModelAccountInfodbs> _AccountDBS;//字典定义年份
        public ObservableCollection<ModelAccountInfodbs> AccountDBS
        {
            get { return _AccountDBS; }
            set
            {
                _AccountDBS = value;
                RaisePropertyChanged("AccountDBS");
            }
        }
        #region 窗口
        private ModelNF selectedYear;//定义当前选中年份
        public ModelNF SelectedYear
        {
            get
            {
                return selectedYear;
            }
            set
            {
                selectedYear = value;
                RaisePropertyChanged("SelectedYear");
            }
        }

        private ObservableCollection<ModelNF> years;
        public ObservableCollection<ModelNF> Years //定义该窗口年份历史记录集合
        {
            get
            {
                return years;
            }
            set
            {
                years = value;
                RaisePropertyChanged("Years");
            }
        }
        #endregion

        #region 构造函数
        public NfsjbglViewModel()
        {
            StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
            ToggleCommand = new RelayCommand<ModelAccountInfodbs>(ToggleCommandExecute);
        }
        #endregion

        #region StringArgCommandExecute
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
        #endregion

        #region ToggleCommandExecute
        /// <summary>
        /// A null argument does nothing. Selecting an unselected model clears the entry that was
        /// selected before; toggling off the selected model falls back to the first entry of
        /// AccountDBS. For example, with A first and selected and B unselected, toggling B selects
        /// B, clears A and raises the event with B; toggling B again clears B, reselects A and
        /// raises the event with A.
        /// </summary>
        private void ToggleCommandExecute(ModelAccountInfodbs model)
        {
            if (model != null)
            {
                // Only the first entry with Selected equal to 1 is found, and it is read before
                // the model changes.
                ModelAccountInfodbs selected = AccountDBS.FirstOrDefault(itor => itor.Selected == 1);
                var dbs = DALResolver.Instance.Resolve<IAccountdbsDAL>();
                //判断是否禁用
                if (model.Selected == 0)
                {
                    model.Selected = 1;
                    dbs.InsertOrUpdate(model);
                    if (selected != null)
                    {
                        selected.Selected = 0;
                        dbs.InsertOrUpdate(selected);
                    }
                    if (OnNFChangedHandler != null)
                    {
                        OnNFChangedHandler(model);
                    }

                }
                else
                {
                    // The first entry becomes the fallback selection, so AccountDBS must not be
                    // empty here or the index throws.
                    model.Selected = 0;
                    dbs.InsertOrUpdate(model);
                    //恢复最新数据
                    AccountDBS[0].Selected = 1;
                    dbs.InsertOrUpdate(AccountDBS[0]);
                    // If the model was itself the first entry, it ends up selected again and no
                    // event is raised, since the selection did not change.
                    if (OnNFChangedHandler != null && AccountDBS[0] != model)
                    {
                        OnNFChangedHandler(AccountDBS[0]);
                    }
                }
            }
        }
        #endregion

        #region Unload
        public void Unload()
        {
        }
        #endregion

        #region 绑定命令
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the given name when there are subscribers; each property
        /// setter calls it after storing the value, even if the value is unchanged.
        /// </summary>
        public void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
