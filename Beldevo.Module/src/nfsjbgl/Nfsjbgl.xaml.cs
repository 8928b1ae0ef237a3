/*
 * Lists the current account's year databases and lets the user add or delete one. On load, it
 * fetches the account's rows into the view model and wires up the view model's command and change
 * events. The "Add" command opens a year dialog, and the chosen year drives creation of a
 * database. "Del" removes the selected row after two guards. After a database is created, the
 * record is written and OnNFChangedHandler is raised, and the same event also forwards change
 * events from the view model.
 */
using System.Linq;
using Beldevo.DataAccess;
using Beldevo.DataAccess.Account;
using IxvoLia.Model.Account;
using System;
using System.Windows.Controls;
using IxvoLia.Unity;
using Beldevo.Configuration;
using System.Data;
using System.Collections.Generic;

namespace Beldevo.Module.nfsjbgl
{
    /// <summary>
    /// Nfsjbgl.xaml 的交互逻辑
    /// </summary>
    public partial class Nfsjbgl : UserControl
    {
        event Action<object, ModelAccountInfodbs> _nfChanged;
        private NfsjbglViewModel _viewModel;
        /// <summary>
        /// Wraps the private delegate field so this class can raise it with the control as sender,
        /// both for view model changes and for newly created years.
        /// </summary>
        public event Action<object, ModelAccountInfodbs> OnNFChangedHandler
        {
            add
            {
                 _nfChanged += value;
            }
            remove
            {
                _nfChanged -= value;
            }
        }
        public Nfsjbgl()
            : base()
        {
            InitializeComponent();
            Init();
        }

        #region 事件
        void Init()
        {
            _viewModel = new NfsjbglViewModel();
            this.DataContext = _viewModel;
            this.Loaded += MdiChild_Loaded;
            this.Unloaded += MdiChild_Unloaded;

        }
        void MdiChild_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            //设置显示的内容，读取账户的历史到现在的补发
            _viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            // Each handler is removed before it is added, so Loaded firing again does not
            // subscribe it twice.
            _viewModel.StringArgCommandHandler += OnStringArgCommandHandler;
            _viewModel.OnNFChangedHandler -= _viewModel_OnNFChangedHandler;
            _viewModel.OnNFChangedHandler += _viewModel_OnNFChangedHandler;

            IAccountdbsDAL accountdbsDAL = DataAccess.DALResolver.Instance.Resolve<IAccountdbsDAL>();
            var result = accountdbsDAL.Select(UserContext.Instance.Account.AccountID);
            // Rows are numbered from 1 in the order the data layer returns them, e.g. three rows
            // get 1, 2, 3.
            for (int i = 0; i < result.Count; i++)
            {
                result[i].Index = i + 1;
            }
            _viewModel.AccountDBS = result;
        }
        void _viewModel_OnNFChangedHandler(IxvoLia.Model.Account.ModelAccountInfodbs obj)
        {
            if (_nfChanged != null)
            {
                _nfChanged(this, obj);
            }
        }
        private void OnStringArgCommandHandler(String args)
        {
            // An exception from either command is caught and discarded below, so no message is
            // shown for it; any other command string does nothing.
            try
            {
                switch (args)
                {
                    case "Add":
                        {
                            var jbdjDialog = new NfsjbglTjnfsjbWindowDialog();
                            jbdjDialog.OnYearSelectedHandler += jbdjDialog_OnYearSelectedHandler;
                            jbdjDialog.Owner = System.Windows.Application.Current.MainWindow;
                            jbdjDialog.ShowDialog();
                        }
                        break;
                    case "Del":
                        {
                            // Requiring at least two rows guarantees that one remains for the
                            // reselection below, e.g. with three years, two remain.
                            if (_viewModel.AccountDBS.Count <= 1)
                            {
                                System.Windows.MessageBox.Show("至少保留一个年份数据库");
                                break;
                            }
                            if (_viewModel.SelectedDB.Year == UserContext.Instance.CurrentYear)
                            {
                                System.Windows.MessageBox.Show("不能删除正在使用的年份数据库");
                                break;
                            }
                            // The record is deleted through the data layer before the row leaves
                            // the list, and then the first remaining row becomes the selection.
                            IAccountdbsDAL accountdbsDAL = DataAccess.DALResolver.Instance.Resolve<IAccountdbsDAL>();
                            accountdbsDAL.Delete(_viewModel.SelectedDB);
                            _viewModel.AccountDBS.Remove(_viewModel.SelectedDB);
                            _viewModel.SelectedDB = _viewModel.AccountDBS[0];
                            System.Windows.MessageBox.Show("已删除已选择的年份数据库");
                        }
                        break;
                }
            }
            catch (Exception)
            {

            }

        }
        /// <summary>
        /// 年份改变处理
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="year"></param>
        void jbdjDialog_OnYearSelectedHandler(object arg1, int year)
        {
            // A year already present in the list is refused before any creation work starts.
            if (_viewModel.AccountDBS.Any(itor => { return itor.Year == year; }))
            {
                System.Windows.MessageBox.Show(String.Format("已经存在[{0}]年的年份数据库", year));
                return;
            }

            _viewModel.LoadingVisible = true;
            _viewModel.LoadingTip = "创建默认数据库";

            //根据当前选中的走

            var defaultYear = year;
            var account = UserContext.Instance.Account;
            var accountDBDAL = DataAccess.DALResolver.Instance.Resolve<IAccountdbsDAL>();
            // The database name is computed once and reused both to create the database and in the
            // record written afterwards.
            string datebaseName = CreateAccountDatabase.GetUserDatabaseName(account.AccountID, account.DQDM, defaultYear);
            CreateAccountDatabase creator = new CreateAccountDatabase();
            creator.ProgressChanged += (s, e) =>
            {
                // The tip shows the total step count, then the reported progress value, then the
                // state text, e.g. TotalStep 10 and progress 3 give a tip starting "10/3 ".
                _viewModel.LoadingTip = String.Format("{0}/{1} {2}", creator.TotalStep, e.ProgressPercentage, e.UserState.ToString());
            };
            creator.RunWorkerCompleted += (s, e) =>
            {
                // The indicator is hidden first, so it clears on both the error path and the
                // success path.
                _viewModel.LoadingVisible = false;
                // A year whose database could not be made is not written as a year.
                if (e.Error != null)
                {
                    System.Windows.MessageBox.Show(e.Error.Message);
                    return;
                }
                //插入数据库
                var accountdb = new ModelAccountInfodbs()
                {
                    AccountID = account.AccountID,
                    DBName = datebaseName,
                    Year = defaultYear,
                    Selected = 1
                };
                // The account record is written only when the creator reports completion without an error,
                // after the account's other years lose their mark.
                accountDBDAL.UpdateToUnselect(account.AccountID);
                accountDBDAL.InsertOrUpdate(accountdb);
                // Listeners receive the new record, marked as selected, with this control as
                // sender.
                if (_nfChanged != null)
                {
                    _nfChanged(this, accountdb);
                }
            };

            // Both handlers are attached before Begin is called, so no report from the creator is
            // missed.
            creator.Begin(account.Type, datebaseName, account.DQDM, account.DWDM, defaultYear, DataAccess.DALResolver.Instance.DataBaseOption, true);
        }

        /// <summary>
        /// Only the command handler is detached here; the change handler stays attached, and Loaded
        /// re-adds it without duplication when the control returns.
        /// </summary>
        void MdiChild_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (_viewModel == null)
            {
                return;
            }
            _viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            _viewModel.Unload();
        }
        #endregion
    }



}
