/*
 * Backs a WPF screen that lists the current year's account sets and lets the user switch to one or
 * delete one. Load fills ZhangTaoSource from the resolved IAccountDAL, the view binds
 * SelectedZhangTao, and the commands built in the constructor act on that selection. Deleting asks
 * the user to confirm and runs the DAL call on a new thread. It then goes back through the
 * dispatcher to remove the matching entry and call Login if the deleted set was the active one.
 * Region and school setters rebuild their tooltip text, and two converters map a type code to a
 * label and a grid row to its 1-based number.
 */
using System;
using System.Collections.ObjectModel;
using Beldevo.Configuration;
using Beldevo.DataAccess;
using Beldevo.DataAccess.Account;
using IxvoLia.Model.Account;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace Beldevo.Module2015.ztgl
{
    /// <summary>
    /// Every bindable setter raises change with the property name as a literal string, so renaming
    /// a property means changing that string as well.
    /// </summary>
    public class ZtglViewModel_2015 : ViewModelBase
    {

        #region StringArgCommand，关闭窗口的

        /// <summary>
        /// 事件
        /// </summary>
        public event Action<string> StringArgCommandHandler;
        //字符串参数命令
        private RelayCommand<string> _StringArgCommand;
        //字符串参数命令 关闭
        public RelayCommand<string> StringArgCommand
        {
            get { return _StringArgCommand; }
            set { _StringArgCommand = value; }
        }

        /// <summary>
        /// Passes the command argument to whatever subscribed to StringArgCommandHandler; with no
        /// subscriber the command does nothing.
        /// </summary>
        private void StringArgCommandExecute(string args)
        {
            //执行事件
            if (StringArgCommandHandler != null)
            {
                StringArgCommandHandler(args);
            }
        }

        #endregion

        /// <summary>
        /// The command properties raise no change notification, so they are assigned here, before
        /// the view binds to them.
        /// </summary>
        public ZtglViewModel_2015()
        {
            {
                //字符串参数命令
                //绑定字符串参数命令执行的函数 关闭
                StringArgCommand = new RelayCommand<string>
                    (StringArgCommandExecute);

                ChangeZTCmd = new RelayCommand(() => ChangeZhangTaoExecute());
                DeleteZTCmd = new RelayCommand(() => DeleteZhangTaoExecute());
            }
        }

        public void Unload()
        {
        }

        /// <summary>
        /// 已存在的地区代码字符串
        /// </summary>
        public string ExistingDQDMS { get; set; }
        /// <summary>
        /// 已存在的地区名称字符串
        /// </summary>
        public string ExistingDQMCS { get; set; }
        /// <summary>
        /// 地区代码
        /// </summary>
        private string _DQDM;
        public string DQDM
        {
            get { return _DQDM; }
            set
            {
                _DQDM = value;
                RaisePropertyChanged("DQDM");

                // After the value is stored and notified, the tooltip becomes the fixed hint
                // followed by the new value; for example, setting "01,02" appends 01,02 to the
                // hint. A null value appends nothing, since string concatenation treats null as
                // empty.
                DQDMToolTip = "多个地区代码以英文字符逗号分开;当前选择的地区代码："+_DQDM;
            }
        }
        /// <summary>
        /// 地区名称
        /// </summary>
        private string _DQMC;
        public string DQMC
        {
            get { return _DQMC; }
            set
            {
                _DQMC = value;
                RaisePropertyChanged("DQMC");

                DQMCToolTip = "当前选择的地区名称：" + _DQMC;
            }
        }

        /// <summary>
        /// Holds only the hint until DQDM is first set.
        /// </summary>
        private string _DQDMToolTip = "多个地区代码以英文字符逗号分开;";
        public string DQDMToolTip
        {
            get { return _DQDMToolTip; }
            set
            {
                _DQDMToolTip = value;
                RaisePropertyChanged("DQDMToolTip");  
            }
        }
        /// <summary>
        /// Empty until DQMC is first assigned.
        /// </summary>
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

        /// <summary>
        /// 已存在的学校代码字符串
        /// </summary>
        public string ExistingXXDM { get; set; }
        /// <summary>
        /// 已存在的学校名称字符串
        /// </summary>
        public string ExistingXXMC { get; set; }
        /// <summary>
        /// 学校代码
        /// </summary>
        private string _XXDM;
        public string XXDM
        {
            get { return _XXDM; }
            set
            {
                _XXDM = value;
                RaisePropertyChanged("XXDM");

                // Same pattern as DQDM: the tooltip is rebuilt from the hint and the new code
                // every time the setter runs.
                XXDMToolTip = "多个地区代码以英文字符逗号分开;当前选择的学校代码：" + _XXDM; 
            }
        }

        private string _XXDMToolTip = "多个学校代码以英文字符逗号分开;";
        public string XXDMToolTip
        {
            get { return _XXDMToolTip; }
            set
            {
                _XXDMToolTip = value;
                RaisePropertyChanged("XXDMToolTip");
            }
        }
        /// <summary>
        /// 学校名称
        /// </summary>
        private string _XXMC;
        public string XXMC
        {
            get { return _XXMC; }
            set
            {
                _XXMC = value;
                RaisePropertyChanged("XXMC");

                XXMCToolTip = "当前选择的学校名称：" + _XXMC;
            }
        }
        private string _XXMCToolTip = string.Empty;
        public string XXMCToolTip
        {
            get { return _XXMCToolTip; }
            set
            {
                _XXMCToolTip = value;
                RaisePropertyChanged("XXMCToolTip");
            }
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                RaisePropertyChanged("Name");
            }
        }
        private string _DefaultDQDM;
        /// <summary>
        /// The public name and the notified name use this same spelling, and notification goes
        /// through Notify, not RaisePropertyChanged; bindings must use this spelling.
        /// </summary>
        public string DefaulfDQDM
        {
            get { return _DefaultDQDM; }
            set
            {
                _DefaultDQDM = value;
                Notify("DefaulfDQDM");
            }
        }
        private ObservableCollection<ModelAccountInfo> _ZhangTaoSource;
        public ObservableCollection<ModelAccountInfo> ZhangTaoSource
        {
            get
            {
                return _ZhangTaoSource;
            }
            set
            {
                _ZhangTaoSource = value;
                RaisePropertyChanged("ZhangTaoSource");
            }
        }

        private ObservableCollection<ModelAccountInfo> _Version;
        public ObservableCollection<ModelAccountInfo> Version
        {
            get
            {
                return _Version;
            }
            set
            {
                _Version = value;
                RaisePropertyChanged("Version");
            }
        }

        private ModelAccountInfo _SelectedZhangTao;
        public ModelAccountInfo SelectedZhangTao
        {
            get
            {
                return _SelectedZhangTao;
            }
            set
            {
                _SelectedZhangTao = value;
                RaisePropertyChanged("SelectedZhangTao");
            }
        }

        /// <summary>
        /// Set true before the delete worker starts; the worker's blank-code, success and failure
        /// outcomes each set it back to false.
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
                RaisePropertyChanged("IsLoadingVisible");
            }
        }

        public void Load()
        {
            // Resolved on each call; if no DAL is registered, ZhangTaoSource keeps its previous
            // value, which is null before the first successful load.
            IAccountDAL dal = DALResolver.Instance.Resolve<IAccountDAL>();
            if (dal != null)
            {
                // The current year is passed as a string, and the returned collection replaces the
                // list as a whole, so the grid rebinds to it.
                ZhangTaoSource = dal.QueryVersion(UserContext.Instance.CurrentYear.ToString());
            }
        }

        private RelayCommand _DeleteZTCmd;
        public RelayCommand DeleteZTCmd
        {
            get { return _DeleteZTCmd; }
            set { _DeleteZTCmd = value; }
        }
        /// <summary>
        /// Needs a selection and skips quietly when the set's name is blank. It confirms with a
        /// stronger prompt if the name matches the logged-in account, then deletes on a background
        /// thread.
        /// </summary>
        private void DeleteZhangTaoExecute()
        {
            if (SelectedZhangTao == null)
            {
                System.Windows.MessageBox.Show("账套未选中！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                return;
            }
            // A name that is empty or only whitespace ends the command with no message and no
            // deletion.
            if (SelectedZhangTao.Name.Trim().Length != 0)
            {
                // This check compares names; the check after the delete compares AccountID
                // instead.
                if (UserContext.Instance.Account != null && UserContext.Instance.Account.Name == SelectedZhangTao.Name)
                {
                    if (System.Windows.MessageBox.Show("此账套为当前账套，确定要删除吗？", "提示", System.Windows.MessageBoxButton.OKCancel, System.Windows.MessageBoxImage.Asterisk) != System.Windows.MessageBoxResult.OK)
                    {
                        return;
                    }
                }
                else
                {
                    if (System.Windows.MessageBox.Show("确定要删除吗？", "提示", System.Windows.MessageBoxButton.OKCancel, System.Windows.MessageBoxImage.Question) != System.Windows.MessageBoxResult.OK)
                    {
                        return;
                    }
                }
                IsLoadingVisible = true;
                // The selection is copied before the thread starts, so the worker keeps acting on
                // this set even if SelectedZhangTao changes or is cleared in the meantime.
                ModelAccountInfo deletingZhangTao = SelectedZhangTao;
                System.Threading.Thread thread = new System.Threading.Thread(() =>
                {
                    // Empty or missing region code: the DAL is never called and nothing is
                    // deleted. This path resets IsLoadingVisible before returning.
                    if (deletingZhangTao.DQDM == null || deletingZhangTao.DQDM.Trim().Length == 0)
                    {
                        System.Windows.MessageBox.Show("账套删除出错！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        IsLoadingVisible = false;
                        return;
                    }
                    IsLoadingVisible = true;
                    // If no IAccountDAL is registered, result stays false and the failure branch
                    // reports it.
                    IAccountDAL dal = DALResolver.Instance.Resolve<IAccountDAL>();
                    IAccountdbsDAL adbsDal = DALResolver.Instance.Resolve<IAccountdbsDAL>();
                    bool result = false;
                    if (dal != null)
                    {
                        // A single call keyed by AccountID; its bool return chooses between the
                        // success and failure branches.
                        result = dal.DeleteAccountAndDBSAndDataset(deletingZhangTao.AccountID);
                    }
                    if (result)
                    {
                        // List and selection changes go through the dispatcher because
                        // ZhangTaoSource is bound to the view; Invoke blocks the worker until this
                        // block finishes.
                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            // The current-set check reads the deleted set's AccountID, taken
                            // when the delete started.
                            bool isCurrent = false;
                            if (UserContext.Instance.Account != null && deletingZhangTao.AccountID == UserContext.Instance.Account.AccountID)
                            {
                                isCurrent = true;
                            }
                            // Removes only the first entry whose Name matches. If two sets share a
                            // name, the later one stays, and if none matches, the list is left
                            // unchanged.
                            for (int i = 0; i < ZhangTaoSource.Count; i++)
                            {
                                if (ZhangTaoSource[i].Name == deletingZhangTao.Name)
                                {
                                    ZhangTaoSource.RemoveAt(i);
                                    break;
                                }
                            }
                            System.Windows.MessageBox.Show("删除成功！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);

                            IsLoadingVisible = false;

                            // Runs only after the success message is dismissed, because
                            // MessageBox.Show blocks until then.
                            if (isCurrent)
                            {
                                Beldevo.Configuration.UserContext.Instance.Login();
                            }
                            // Cleared last, once every step above is done.
                            SelectedZhangTao = null;
                            IsLoadingVisible = false;
                        }));
                    }
                    else
                    {
                        // Reached when the DAL is missing or returns false; only a message is
                        // shown and the flag is cleared, so the list and the selection stay as
                        // they were.
                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            System.Windows.MessageBox.Show("删除失败！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                            IsLoadingVisible = false;
                        }));
                    }
                });
                // The thread is not joined, so the command returns at once while the delete goes
                // on.
                thread.Start();
            }
        }


        private RelayCommand _ChangeZTCmd;
        public RelayCommand ChangeZTCmd
        {
            get { return _ChangeZTCmd; }
            set { _ChangeZTCmd = value; }
        }
        /// <summary>
        /// Needs only a selection: no confirmation is asked, and there is no check for whether the
        /// set is already current. The selection is cleared after the success message.
        /// </summary>
        private void ChangeZhangTaoExecute()
        {
            if (SelectedZhangTao == null)
            {
                System.Windows.MessageBox.Show("请选择一个帐套");
                return;
            }
            Beldevo.Configuration.UserContext.Instance.SwitchAccount(SelectedZhangTao);
            System.Windows.MessageBox.Show("切换账套成功！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            SelectedZhangTao = null;
        }



        /// <summary>
        /// 账套所属用户
        /// </summary>
        private ModelAccountInfo _Account = new ModelAccountInfo();

        public ModelAccountInfo Account
        {
            get
            {
                return _Account;
            }
            set
            {
                _Account = value;
                RaisePropertyChanged("Account");
            }
        }
        /// <summary>
        /// Starts true, and no code in this class changes it.
        /// </summary>
        private bool _IsDWUser = true;
        public bool IsDWUser
        {
            get { return _IsDWUser; }
            set
            {
                _IsDWUser = value;
                RaisePropertyChanged("IsDWUser");
            }
        }

        /// <summary>
        /// Separate from IsLoadingVisible; the delete flow sets only IsLoadingVisible.
        /// </summary>
        private bool _LoadingVisible;
        public bool LoadingVisible
        {
            get { return _LoadingVisible; }
            set
            {
                _LoadingVisible = value;
                this.RaisePropertyChanged("LoadingVisible");
            }
        }
        private string _LoadingTip;
        public string LoadingTip
        {
            get { return _LoadingTip; }
            set
            {
                _LoadingTip = value;
                this.RaisePropertyChanged("LoadingTip");
            }
        }
    }

    #region converters
    /// <summary>
    /// Maps a stored type code to its label: "0" gives single school (unit), "1" gives education
    /// administration department, and any other value gives an empty string.
    /// </summary>
    public class DataConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The switch compares text, so an int 1 and a string "1" give the same label.
            string result = value.ToString();
            string resultForJBZT = string.Empty;
            switch (result)
            {
                case "0":
                    resultForJBZT = "单个学校（单位）";
                    break;
                case "1":
                    resultForJBZT = "教育行政部门";
                    break;
                default:
                    break;
            }
            return resultForJBZT;
        }

        /// <summary>
        /// Maps a label back to an int. Unrecognised text keeps the initial 0 and is read back as
        /// the single-school code.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string result = value.ToString();
            int resultForJBZT = 0;
            switch (result)
            {
                case "单个学校（单位）":
                    resultForJBZT = 0;
                    break;
                case "教育行政部门":
                    resultForJBZT = 1;
                    break;
                default:
                    break;
            }

            return resultForJBZT;
        }
    }

    public class RowToIndexConv : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            System.Windows.Controls.DataGridRow row = value as System.Windows.Controls.DataGridRow;
            // GetIndex is the row's 0-based position, so adding one makes the first row show as 1.
            return row.GetIndex() + 1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only: ConvertBack throws, so bindings that use this converter must not write
            // back.
            throw new System.NotImplementedException();
        }
    }
    #endregion converters
}
