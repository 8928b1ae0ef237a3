/*
 * Lists the account's year databases and lets the user switch the working year or create a
 * database for a new year. On each Loaded the control re-subscribes to the view model's events and
 * rebuilds Years from IAccountdbsDAL, marking the year nfqh reports as current. A Switch command
 * calls nfqh.Instance.Switch for a non-current year; creating a year runs CreateAccountDatabase
 * and writes the account record when it completes. Year changes from the view model and from
 * creation are both re-raised through OnNFChangedHandler with this control as sender.
 */
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.Model.Account;
using IxvoLia.Unity;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Year_2018_Rep.Module.nfsjbgl
{
    /// <summary>
    /// Nfsjbgl.xaml 的交互逻辑
    /// </summary>
    public partial class Nfsjbgl : UserControl
    {
        /// <summary>
        /// 年度信息改变
        /// </summary>
        public event Action<Object, ModelAccountInfodbs> OnNFChangedHandler;
        /// <summary>
        /// Created once in Init and kept for the control's life; Loaded and Unloaded attach and
        /// detach its handlers.
        /// </summary>
        NfsjbglViewModel _viewModel;
        public Nfsjbgl()
        {
            this.InitializeComponent();
            this.Init();
        }

        private void Init()
        {
            _viewModel = new NfsjbglViewModel();
            DataContext = _viewModel;
            Loaded += MdiChild_Loaded;
            Unloaded += MdiChild_Unloaded;
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps one subscription each even when Loaded fires again
            // after the control is re-added to the tree.
            _viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            _viewModel.StringArgCommandHandler += OnStringArgCommandHandler;
            _viewModel.OnNFChangedHandler -= _viewModel_OnNFChangedHandler;
            _viewModel.OnNFChangedHandler += _viewModel_OnNFChangedHandler;
            IxvoLia.DataAccess.IAccountdbsDAL acontdbsdal = IxvoLia.DataAccess.DALResolver.Instance.Resolve<IAccountdbsDAL>();
            IList<int> years = acontdbsdal.SelectYears();
            ObservableCollection<ModelNF> tempmode = new ObservableCollection<ModelNF>();
            // Index is 1-based, and Selected is 1 only for the current year. Example: two years
            // where the second is current give rows (1, first, 0) and (2, second, 1).
            for (int i = 0; i != years.Count; i++)
            {
                tempmode.Add(new ModelNF
                {
                    Index = i + 1,
                    Year = years[i],
                    Selected = (sbyte)((years[i] == nfqh.Instance.CurrentYear) ? 1 : 0)
                });
            }
            _viewModel.Years = tempmode;
        }

        void _viewModel_OnNFChangedHandler(ModelAccountInfodbs obj)
        {
            if (OnNFChangedHandler != null)
                OnNFChangedHandler(this, obj);
        }

        private void OnStringArgCommandHandler(string args)
        {
            switch (args)
            {
                // Only Switch is handled; any other string is ignored. With no selection, or when
                // the selected year is already current, nothing happens.
                case "Switch":
                    if (_viewModel.SelectedYear != null)
                    {
                        ModelNF year = _viewModel.SelectedYear;
                        if (year.Selected != 1)
                        {
                            try
                            {
                                // ArgumentException and AggregateException are shown in a message
                                // box; any other exception leaves this handler.
                                nfqh.Instance.Switch(year.Year);
                            }
                            catch (ArgumentException c)
                            {
                                System.Windows.MessageBox.Show(c.Message, "无法切换");
                                return;
                            }
                            catch (AggregateException b)
                            {
                                System.Windows.MessageBox.Show(b.Message, "无法切换");
                                return;
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// 选择年度
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="year"></param>
        void jbdjDialog_OnYearSelectedHandler(object arg1, int year)
        {
            // A year already present in AccountDBS is rejected before any database is created.
            if (_viewModel.AccountDBS.Any(itor => itor.Year == year))
            {
                System.Windows.MessageBox.Show(string.Format("已经存在[{0}]年的年份数据库", year));
                return;
            }
            _viewModel.LoadingVisible = true;
            _viewModel.LoadingTip = "创建默认数据库";
            int defaultYear = year;
            ModelAccountInfo accountInfo = UserContext.Instance.Account;
            IAccountdbsDAL accountDBDAL = DALResolver.Instance.Resolve<IxvoLia.DataAccess.IAccountdbsDAL>();
            // The database name is derived from account ID, region code and year.
            string datebaseName = CreateAccountDatabase.GetUserDatabaseName(accountInfo.AccountID, accountInfo.DQDM, defaultYear);
            CreateAccountDatabase creator = new CreateAccountDatabase();
            // The tip reads TotalStep/ProgressPercentage followed by the state text: TotalStep 10,
            // progress 3 and state x give "10/3 x".
            creator.ProgressChanged += delegate(object s, ProgressChangedEventArgs e)
            {
                _viewModel.LoadingTip = string.Format("{0}/{1} {2}", creator.TotalStep, e.ProgressPercentage, e.UserState.ToString());
            };
            // The account record is written only after creation finishes, and it is marked
            // Selected so the new year becomes the working year (the account's other years lose
            // the mark).
            creator.RunWorkerCompleted += (s, e) =>
                {
                    // On failure no account record is written; only the overlay is hidden and the
                    // error shown.
                    if (e.Error != null)
                    {
                        _viewModel.LoadingVisible = false;
                        System.Windows.MessageBox.Show(e.Error.Message);
                        return;
                    }
                    ModelAccountInfodbs accountdb = new ModelAccountInfodbs
                    {
                        AccountID = accountInfo.AccountID,
                        DBName = datebaseName,
                        Year = defaultYear,
                        Selected = 1
                    };
                    accountDBDAL.UpdateToUnselect(accountInfo.AccountID);
                    accountDBDAL.InsertOrUpdate(accountdb);
                    _viewModel.LoadingVisible = false;
                    if (OnNFChangedHandler != null)
                        OnNFChangedHandler(this, accountdb);
                };
            // Both handlers are attached before Begin starts the work.
            creator.Begin(accountInfo.Type, datebaseName, accountInfo.DQDM, accountInfo.DWDM, defaultYear, IxvoLia.DataAccess.DALResolver.Instance.DataBaseOption, true);
        }

        private void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
            // Guards against an Unloaded that arrives without a view model.
            if (_viewModel == null)
                return;
            // Only the command handler is detached here; the year-change handler is removed and
            // re-added on the next Loaded.
            _viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            _viewModel.Unload();
        }

    }
}
