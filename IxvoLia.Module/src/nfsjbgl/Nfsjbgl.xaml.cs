using System.Linq;
using IxvoLia.DataAccess;
using IxvoLia.Model.Account;
using IxvoLia.Unity;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Beldevo.Year_2018_Rep.Module;

namespace IxvoLia.Module.nfsjbgl
{
    public partial class Nfsjbgl : UserControl
    {
        private NfsjbglViewModel _viewModel;

        public event Action<object, ModelAccountInfodbs> OnNFChangedHandler;

        public Nfsjbgl()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            _viewModel = new NfsjbglViewModel();
            this.DataContext = _viewModel;

            this.Loaded += new RoutedEventHandler(MdiChild_Loaded);
            this.Unloaded += new RoutedEventHandler(MdiChild_Unloaded);
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // The handlers are removed before being added because Loaded can fire more than once,
            // and adding alone would subscribe twice.
            _viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            _viewModel.StringArgCommandHandler += OnStringArgCommandHandler;
            _viewModel.OnNFChangedHandler -= _viewModel_OnNFChangedHandler;
            _viewModel.OnNFChangedHandler +=_viewModel_OnNFChangedHandler;
            var yearsX = DALResolver.Instance.Resolve<IAccountdbsDAL>().SelectYears();
            ObservableCollection<ModelNF> years = new ObservableCollection<ModelNF>();
            // Index is numbered from 1 for display. Only the year equal to nfqh's CurrentYear is
            // marked as selected.
            for (int i = 0; i != yearsX.Count; i++)
            {
                years.Add(new ModelNF()
                {
                    Index = i + 1,
                    Year = yearsX[i],
                    Selected = (sbyte)((yearsX[i] == nfqh.Instance.CurrentYear) ? 1 : 0)
                });
            }
            _viewModel.Years = years;
            if (years.Count > 0)
            {
                _viewModel.SelectedYear = years[0];
            }
        }

        private void _viewModel_OnNFChangedHandler(ModelAccountInfodbs obj)
        {
            if (OnNFChangedHandler != null) {
                OnNFChangedHandler(this, obj);
            }
        }

        private void OnStringArgCommandHandler(string args)
        {
            if (args == "Switch") {
                if (_viewModel.SelectedYear != null) {
                    var nf = _viewModel.SelectedYear as ModelNF;

                    // Switching to the year that is already running is skipped.
                    if (nf.Selected != 1) {
                        try { 
                            nfqh.Instance.Switch(nf.Year);

                        } catch (ArgumentException ex) {
                            // Switch reports an unknown year or a failed assembly load as
                            // ArgumentException, and a load or constructor failure as
                            // AggregateException. Both are shown to the user instead of crashing.
                            MessageBox.Show(ex.Message, "无法切换");
                        } catch (AggregateException ex) {
                            MessageBox.Show(ex.Message, "无法切换");
                        }
                    }

                }
            }
        }

        /// <summary>
        /// The year chosen in NfsjbglTjnfsjbWindowDialog, which the hosting window's Add opens.
        /// </summary>
        public void jbdjDialog_OnYearSelectedHandler(object arg1, int year)
        {
            // Only one database per year is allowed; a year that already exists is refused before
            // anything is created. The account's year rows are read here, as the hosts' 删除 removes them after load.
            _viewModel.AccountDBS = DALResolver.Instance.Resolve<IAccountdbsDAL>().Select(Configuration.UserContext.Instance.Account.AccountID);
            if (_viewModel.AccountDBS.Any((itor) => { return itor.Year == year; })) {
                MessageBox.Show(string.Format("已经存在[{0}]年的年份数据库", year));
                return;
            }
            // 2015's database takes its regions and schools from the 2015 code database: with no 2015 codes yet (a first
            // start on 2016 or 2017), the 2015 code import comes first, as the start shows it for a 2015 window without codes.
            if (year == 2015 && Beldevo.DataAccess.DALResolver.Instance.Resolve<Beldevo.DataAccess.Code.IDALCode>().GetAppVar("rootdqdm", Beldevo.DataAccess.SqlHelper.DBCodeName) == null)
            {
                new Beldevo.Module.dmdr2.CodeImportWindow2() { Owner = Application.Current.MainWindow }.ShowDialog();
            }

            _viewModel.LoadingVisible = true;
            _viewModel.LoadingTip = "创建默认数据库";

            //
            // create default db
            int defaultYear = year;
            var account = Configuration.UserContext.Instance.Account;
            var accountDBDAL = DALResolver.Instance.Resolve<IAccountdbsDAL>();
            var datebaseName = CreateAccountDatabase.GetUserDatabaseName(account.AccountID, account.DQDM, defaultYear);
            var creator = new CreateAccountDatabase();
            creator.ProgressChanged += (s, e) => {
                // Shows the total number of steps, the current progress value and the current step
                // text.
                _viewModel.LoadingTip = string.Format("{0}/{1} {2}", creator.TotalStep, e.ProgressPercentage, e.UserState.ToString());
            };
            // The account record is saved only after creation finishes, and the new database is
            // stored as the selected one (the account's other years lose the mark); a year whose
            // database could not be made is not written.
            creator.RunWorkerCompleted += (s, e) => {
                _viewModel.LoadingVisible = false;
                if (e.Error != null) {
                    MessageBox.Show(e.Error.Message);
                    return;
                }
                var accountDB = new ModelAccountInfodbs {
                    AccountID = account.AccountID,
                    DBName = datebaseName,
                    Year = defaultYear,
                    Selected = 1
                };
                accountDBDAL.UpdateToUnselect(account.AccountID);
                accountDBDAL.InsertOrUpdate(accountDB);

                if (OnNFChangedHandler != null) {
                    OnNFChangedHandler(this, accountDB);
                }
            };
            creator.Begin(account.Type, datebaseName, account.DQDM, account.DWDM, defaultYear, DALResolver.Instance.DataBaseOption, true);
        }

        private void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
            // OnNFChangedHandler is left attached here and is detached again on the next Loaded.
            if (_viewModel == null)
                return;
            _viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            _viewModel.Unload();
        }
    }
}
