/*
 * Backs the account-set management view. Load fills ZhangTaoSource with the current year's sets
 * from IAccountDAL, and the commands built in the constructor switch to a set, delete it, or
 * change the current set's password. Switching goes through AccountSetPasswordDialog in
 * InputPassword mode when Beldevo.Model.CommentConfig.IsAddPasswordToAccount is on and the set has
 * a stored password; otherwise UserContext.Instance.SwitchAccount is called directly. Deletion
 * confirms on the UI thread, runs the DAL call on a new thread, and applies the outcome back on
 * the UI thread through the dispatcher. The region and school code and name setters keep their
 * tooltip strings in step with the value.
 */
using System;
using System.Collections.ObjectModel;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Threading;
using GalaSoft.MvvmLight.Command;

using IxvoLia.Configuration;
using IxvoLia.Model.Account;
using IxvoLia.Unity;

using System.Windows;
using System.Threading;
using IxvoLia.DataAccess;
using IxvoLia.Model.Enums;

namespace IxvoLia.View.AccountSets
{
    public class AccountSetViewModel : ViewModelBase
    {
        public AccountSetViewModel()
        {
            // All four commands are created here without a CanExecute predicate, so they are
            // always enabled.
            StringArgCommand = new RelayCommand<string>(new Action<string>(StringArgCommandExecute));
            ChangeZTCmd = new RelayCommand(new Action(ChangeZhangTaoExecute));
            DeleteZTCmd = new RelayCommand(new Action(DeleteZhangTaoExecute));
            ModifyZTPasswordCmd = new RelayCommand(new Action(ModifyZTPasswordExecute));
        }

        #region 命令

        public RelayCommand<string> StringArgCommand { get; set; }
        /// <summary>
        /// Forwards the command parameter string unchanged to StringArgCommandHandler; with no
        /// subscribers it does nothing.
        /// </summary>
        void StringArgCommandExecute(string args)
        {
            if (StringArgCommandHandler != null)
                StringArgCommandHandler(args);
        }
        public event Action<string> StringArgCommandHandler;

        #endregion

        public void Unload()
        {
        }

        #region 对管理模块输出的地区代码，地区名称只赋其一级缓存的值
        /// <summary>
        /// 获取地区代码
        /// </summary>
        public string ExistingDQDMS
        {
            // Plain auto-properties without change notification, so a binding sees a later
            // assignment only if it reads the value again on its own.
            get;
            set;
        }
        public string ExistingDQMCS
        {
            get;
            set;
        }
        #endregion

        #region 地区代码，地区名称

        private string _DQDM;
        public string RegionCode
        {
            get { return _DQDM; }
            set
            {
                // Each assignment also rebuilds the tooltip. For example, setting "A,B" makes
                // RegionCodeToolTip the comma hint followed by the label and "A,B"; a null value
                // leaves just the hint and label.
                _DQDM = value;
                RaisePropertyChanged("RegionCode");
                this.RegionCodeToolTip = "多个地区代码以英文字符逗号分开;当前选择的地区代码：" + _DQDM;
            }
        }

        private string _DQMC;
        public string RegionName
        {
            get { return _DQMC; }
            set
            {
                _DQMC = value;
                RaisePropertyChanged("RegionName");
                this.DQMCToolTip = "当前选择的地区名称：" + _DQMC;
            }
        }

        /// <summary>
        /// Starts as the bare hint so the tooltip means something before any code is chosen.
        /// </summary>
        private string _DQDMToolTip = "多个地区代码以英文字符逗号分开;";
        public string RegionCodeToolTip
        {
            get { return _DQDMToolTip; }
            set
            {
                _DQDMToolTip = value;
                RaisePropertyChanged("RegionCodeToolTip");
            }
        }

        private string _DQMCToolTip = string.Empty;
        public string DQMCToolTip
        {
            get { return _DQMCToolTip; }
            set
            {
                _DQMCToolTip = value;
                RaisePropertyChanged("DQMCToolTip");
            }
        }
        #endregion

        #region 对管理模块输出的学校代码，学校名称只赋其一级缓存的值


        /// <summary>
        /// Same hint-then-selection scheme as the region tooltips; SchoolCode and SchoolName
        /// rewrite these through their properties.
        /// </summary>
        private string _XXDMToolTip = "多个学校代码以英文字符逗号分开;";
        private string _XXMCToolTip = string.Empty;
        /// <summary>
        /// 获取学校代码
        /// </summary> 
        public string ExistingXXDM
        {
            get;
            set;
        }
        public string ExistingXXMC
        {
            get;
            set;
        }

        private string _XXDM;
        public string SchoolCode
        {
            get { return _XXDM; }
            set
            {
                _XXDM = value;
                RaisePropertyChanged("SchoolCode");
                this.XXDMToolTip = "多个学校代码以英文字符逗号分开;当前选择的学校代码：" + _XXDM;
            }
        }

        public string XXDMToolTip
        {
            get { return _XXDMToolTip; }
            set
            {
                _XXDMToolTip = value;
                RaisePropertyChanged("XXDMToolTip");
            }
        }

        private string _XXMC;
        public string SchoolName
        {
            get { return _XXMC; }
            set
            {
                _XXMC = value;
                RaisePropertyChanged("SchoolName");
                this.XXMCToolTip = "当前选择的学校名称：" + _XXMC;
            }
        }

        public string XXMCToolTip
        {
            get { return _XXMCToolTip; }
            set
            {
                _XXMCToolTip = value;
                RaisePropertyChanged("XXMCToolTip");
            }
        }

        #endregion

        #region 账套
        /// <summary>
        /// 账套名称
        /// </summary>
        private string _Name;
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
                RaisePropertyChanged("Name");
            }
        }

        private string _DefaultDQDM;
        /// <summary>
        /// 地区代码
        /// </summary>
        public string DefaultRegionCode
        {
            get
            {
                return _DefaultDQDM;
            }
            set
            {
                _DefaultDQDM = value;
                Notify("DefaultRegionCode");
            }
        }

        #region 属性
        /// <summary>
        /// Replaced wholesale by Load and edited in place by the delete path, which removes the
        /// deleted entry on the UI thread.
        /// </summary>
        ObservableCollection<ModelAccountInfo> _ZhangTaoSource;
        public ObservableCollection<ModelAccountInfo> ZhangTaoSource
        {
            get { return _ZhangTaoSource; }
            set
            {
                _ZhangTaoSource = value;
                RaisePropertyChanged("ZhangTaoSource");
            }
        }

        ObservableCollection<ModelAccountInfo> _Version;
        public ObservableCollection<ModelAccountInfo> Version
        {
            get { return _Version; }
            set
            {
                _Version = value;
                RaisePropertyChanged("Version");
            }
        }

        /// <summary>
        /// The set that ChangeZTCmd and DeleteZTCmd act on; both clear it to null after a
        /// successful switch or delete.
        /// </summary>
        private ModelAccountInfo _SelectedZhangTao;
        public ModelAccountInfo SelectedZhangTao
        {
            get { return _SelectedZhangTao; }
            set
            {
                _SelectedZhangTao = value;
                RaisePropertyChanged("SelectedZhangTao");
            }
        }

        /// <summary>
        /// Must be assigned by the owner before ModifyZTPasswordCmd runs; while it is null the
        /// command does nothing.
        /// </summary>
        public WPF.MDI.MdiContainer Container { get; set; }


        private Visibility _ModifyCurrentZhangTaoPasswordVisible;
        public Visibility ModifyCurrentZhangTaoPasswordVisible
        {
            get
            {
                return _ModifyCurrentZhangTaoPasswordVisible;
            }
            set
            {
                // The config flag overrides the assigned value: with the feature off, assigning
                // Visible still stores Collapsed.
                if (Beldevo.Model.CommentConfig.IsAddPasswordToAccount)
                {
                    _ModifyCurrentZhangTaoPasswordVisible = value;
                }
                else
                {
                    _ModifyCurrentZhangTaoPasswordVisible = Visibility.Collapsed;
                }
                RaisePropertyChanged("ModifyCurrentZhangTaoPasswordVisible");
            }
        }
        #endregion

        #region 加载
        public void Load()
        {
            // With no IAccountDAL registered, ZhangTaoSource keeps its previous value.
            IAccountDAL dal = DALResolver.Instance.Resolve<IAccountDAL>();
            if (dal != null)
            {
                // The year is passed in its string form, so the list holds the sets the DAL
                // returns for UserContext.Instance.CurrentYear.
                ZhangTaoSource = dal.QueryVersion(UserContext.Instance.CurrentYear.ToString());
            }

            // Goes through the setter, which re-checks the same flag.
            this.ModifyCurrentZhangTaoPasswordVisible = Beldevo.Model.CommentConfig.IsAddPasswordToAccount ? Visibility.Visible : Visibility.Collapsed;
        }

        #endregion

        #region 密码

        RelayCommand _ModifyZTPasswordCmd;
        public RelayCommand ModifyZTPasswordCmd
        {
            get
            {
                return _ModifyZTPasswordCmd;
            }
            set
            {
                _ModifyZTPasswordCmd = value;
            }
        }

        private void ModifyZTPasswordExecute()
        {
            // Returns without any message when there is no current account, no container, or the
            // password feature is off.
            if (UserContext.Instance == null || UserContext.Instance.Account == null || this.Container == null || !Beldevo.Model.CommentConfig.IsAddPasswordToAccount)
                return;
            // The child edits the current account's password, not SelectedZhangTao's, and appears
            // as an MDI child of Container.
            ModifyAccountSetPasswordDialog dlg = new ModifyAccountSetPasswordDialog();
            this.Container.Children.Add(dlg);
        }
        #endregion
        #endregion

        #region 更换账套
        /// <summary>
        /// Busy flag for deletion: set true before the worker starts and set back to false on each
        /// path through the worker.
        /// </summary>
        private bool _IsLoadingVisible;
        public bool IsLoadingVisible
        {
            get
            {
                return _IsLoadingVisible;
            }
            set
            {
                _IsLoadingVisible = value;
                this.RaisePropertyChanged("IsLoadingVisible");
            }
        }
        #endregion

        #region 删除账套

        RelayCommand _DeleteZTCmd;

        public RelayCommand DeleteZTCmd
        {
            get
            {
                return _DeleteZTCmd;
            }
            set
            {
                _DeleteZTCmd = value;
            }
        }

        void DeleteZhangTaoExecute()
        {
            // With nothing selected the user is prompted and IsLoadingVisible is left untouched.
            if (SelectedZhangTao == null)
            {
                MessageBox.Show("账套未选中！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // Name must be non-null; a name that is blank after trimming ends the delete with no
            // message.
            if (SelectedZhangTao.Name.Trim().Length > 0)
            {
                // The current set is recognised here by Name, but later by AccountID when deciding
                // whether to call Login.
                if (UserContext.Instance.Account != null && UserContext.Instance.Account.Name == SelectedZhangTao.Name)
                {
                    if (MessageBox.Show("此账套为当前账套，确定要删除吗？", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Asterisk) != MessageBoxResult.OK)
                        return;
                }
                else
                {
                    if (MessageBox.Show("确定要删除吗？", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
                        return;
                }

                this.IsLoadingVisible = true;
                // Snapshot of the selection, so the worker deletes the set the user confirmed even
                // if SelectedZhangTao changes meanwhile.
                ModelAccountInfo deletingZhangTao = SelectedZhangTao;
                Thread t = new Thread(() =>
                   {
                       // Runs on the worker thread, so this message box is shown off the UI
                       // thread, and IsLoadingVisible is reset on this path.
                       if (deletingZhangTao.DQDM == null || deletingZhangTao.DQDM.Trim().Length == 0)
                       {
                           MessageBox.Show("账套删除出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                           this.IsLoadingVisible = false;
                           return;
                       }
                       this.IsLoadingVisible = true;
                       IAccountDAL dal = DALResolver.Instance.Resolve<IAccountDAL>();
                       IAccountdbsDAL dbsdal = DALResolver.Instance.Resolve<IAccountdbsDAL>();
                       bool success = false;
                       if (dal != null)
                       {
                           // The current account ID (0 before any switch) is passed along with the one being deleted.
                           success = dal.DeleteAccountAndDBSAndDataset(deletingZhangTao.AccountID, UserContext.Instance.Account == null ? 0 : UserContext.Instance.Account.AccountID);
                       }
                       if (success)
                       {
                           // The list and message box belong to the UI, so the outcome is applied
                           // through the dispatcher; Invoke blocks the worker until that finishes.
                           Application.Current.Dispatcher.Invoke(new Action(() =>
                              {
                                bool oprlogIn = false;
                                  // Taken from the deleted set before the list changes, because the
                                  // value is needed after it.
                                  if (UserContext.Instance.Account != null && deletingZhangTao.AccountID == UserContext.Instance.Account.AccountID)
                                  {
                                      oprlogIn = true;
                                  }

                                  // Removes the first entry with the same Name and stops; entries
                                  // are matched by name, not AccountID.
                                  for (int i = 0; i < ZhangTaoSource.Count; i++)
                                  {
                                      
                                      if (ZhangTaoSource[i].Name == deletingZhangTao.Name)
                                      {
                                          ZhangTaoSource.RemoveAt(i);
                                          break;
                                      }
                                  }
                                  MessageBox.Show("删除成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);

                                  this.IsLoadingVisible = false;


                                  //删除成功后退出登陆
                                  if (oprlogIn)
                                  {
                                      UserContext.Instance.Login();
                                  }
                                  
                                  // Cleared after the list update so no command acts on the
                                  // removed set.
                                  SelectedZhangTao = null;
                                  this.IsLoadingVisible = false;
                              }));
                       }
                       else
                           Application.Current.Dispatcher.Invoke(new Action(() =>
                           {
                               MessageBox.Show("删除失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                               this.IsLoadingVisible = false;
                           }));

                   });

                t.Start();
            }

        }

        #endregion

        RelayCommand _ChangeZTCmd;

        public RelayCommand ChangeZTCmd
        {
            get
            {
                return _ChangeZTCmd;
            }
            set
            {
                _ChangeZTCmd = value;
            }
        }

        /// <summary>
        /// Switches to a caller-supplied set rather than the selection; accountinfo must be
        /// non-null, since its Password is read first. With a stored password the switch happens
        /// only if the dialog accepts it; otherwise it is immediate.
        /// </summary>
        public void AssignZhangTaoExecute(ModelAccountInfo accountinfo)
        {
            if (Beldevo.Model.CommentConfig.IsAddPasswordToAccount && !string.IsNullOrEmpty(accountinfo.Password))
            {
                AccountSetPasswordDialog passwordWin = new AccountSetPasswordDialog();
                passwordWin.PasswordType = PasswordTypeOptions.InputPassword;
                passwordWin.TargetAccount = accountinfo;
                // The lambda captures accountinfo, so the switch targets this set whatever the
                // selection is; cancelling leaves the current account unchanged.
                passwordWin.OnSwitchAccountHandler += new Action(() =>
                {
                    UserContext.Instance.SwitchAccount(accountinfo);
                    MessageBox.Show("切换账套成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    SelectedZhangTao = null;
                });
                // ShowDialog blocks until the dialog closes, so this method returns only after a
                // switch or a cancel.
                passwordWin.ShowDialog();
            }
            else
            {
                UserContext.Instance.SwitchAccount(accountinfo);
            }
        }
        void ChangeZhangTaoExecute()
        {
            if (SelectedZhangTao == null)
            {
                MessageBox.Show("请选择一个账套");
            }
            else
            {
                // Same password gate as AssignZhangTaoExecute, applied to the selected set.
                if (Beldevo.Model.CommentConfig.IsAddPasswordToAccount && !string.IsNullOrEmpty(SelectedZhangTao.Password))
                {
                    AccountSetPasswordDialog passwordWin = new AccountSetPasswordDialog();
                    passwordWin.PasswordType = PasswordTypeOptions.InputPassword;
                    passwordWin.TargetAccount = SelectedZhangTao;
                    // Removing first is a no-op on a freshly created dialog; the pair leaves
                    // exactly one OnSwitchAccount subscription.
                    passwordWin.OnSwitchAccountHandler -= new Action(OnSwitchAccount);
                    passwordWin.OnSwitchAccountHandler += new Action(OnSwitchAccount);
                    passwordWin.ShowDialog();
                }
                else
                {
                    UserContext.Instance.SwitchAccount(SelectedZhangTao);
                    SelectedZhangTao = null;
                }
            }
        }

        /// <summary>
        /// Reads SelectedZhangTao at the moment the dialog raises the event, unlike the lambda in
        /// AssignZhangTaoExecute, which uses a captured account.
        /// </summary>
        private void OnSwitchAccount()
        {
            UserContext.Instance.SwitchAccount(SelectedZhangTao);
            MessageBox.Show("切换账套成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            SelectedZhangTao = null;
        }

        /// <summary>
        /// 全局账套信息
        /// </summary>
        private ModelAccountInfo _account = new ModelAccountInfo();
        /// <summary>
        /// Starts as an empty ModelAccountInfo, so it is non-null unless someone assigns null.
        /// </summary>
        public ModelAccountInfo Account
        {
            get { return _account; }
            set
            {
                _account = value;
                RaisePropertyChanged("Account");
            }
        }


        private bool _IsDWUser = true;//当前用户是否为单位用户，是为true，否为false
        public bool IsDWUser
        {
            get
            {
                return _IsDWUser;
            }
            set
            {
                _IsDWUser = value;
                RaisePropertyChanged("IsDWUser");
            }
        }






        private bool _LoadingVisible;
        public bool LoadingVisible
        {
            get { return _LoadingVisible; }
            set { _LoadingVisible = value;
                  RaisePropertyChanged("LoadingVisible");
            }
        }

        private string _LoadingTip;
        public string LoadingTip
        {
            get { return _LoadingTip; }
            set { _LoadingTip = value;
                  RaisePropertyChanged("LoadingTip");
            }
        }

    }
}
