/*
 * Hosts the year data table control in an MDI child and handles its Add and Del commands. Init
 * sets the window's own view model as DataContext and hooks Loaded and Unloaded. Loaded subscribes
 * one handler to the command events of both this view model and the control's view model, and
 * Unloaded detaches both and calls Unload. Add opens a modal year dialog, and Del deletes the
 * selected year's database record for the current account.
 */
using System;
using System.Windows;
using WPF.MDI;
using IxvoLia.Model.Account;
using IxvoLia.Module.nfsjbgl;

namespace Beldevo.Year_2017_Rep.View.nfsjbgl
{
    /// <summary>
    /// 年份数据表管理: the year-table control of the module (038) in an MDI child, as the 2015 view (023) has it,
    /// on the 2017 view model.
    /// </summary>
    public partial class Nfsjbgl_2015 : MdiChild
    {
        private NfsjbglViewModel_2015 _viewModel;
        public Nfsjbgl_2015()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            _viewModel = new NfsjbglViewModel_2015();
            this.DataContext = _viewModel;

            this.Loaded += new RoutedEventHandler(MdiChild_Loaded);
            this.Unloaded += new RoutedEventHandler(MdiChild_Unloaded);
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps a single subscription if Loaded fires again; a new
            // delegate for the same method and target still matches for removal.
            _viewModel.StringArgCommandHandler -= new System.Action<string>(OnStringArgCommandHandler);
            _viewModel.StringArgCommandHandler += new System.Action<string>(OnStringArgCommandHandler);
            // The year control's Add and Del buttons come here (its own code handles Switch).
            ((NfsjbglViewModel)nfsjbgl1.DataContext).StringArgCommandHandler -= OnStringArgCommandHandler;
            ((NfsjbglViewModel)nfsjbgl1.DataContext).StringArgCommandHandler += OnStringArgCommandHandler;
            this.Title = "年份数据表管理";
        }

        private void OnStringArgCommandHandler(string args)
        {
            // Any exception, including one from a null SelectedYear in Del, is swallowed, so the
            // command then shows nothing.
            try
            {
                switch (args)
                {
                    case "Add":
                        // As 022's twin: the year chosen gets its database through the control's creator.
                        var dialog = new NfsjbglTjnfsjbWindowDialog();
                        dialog.OnYearSelectedHandler += nfsjbgl1.jbdjDialog_OnYearSelectedHandler;
                        dialog.Owner = Application.Current.MainWindow;
                        dialog.ShowDialog();
                        break;
                    case "Del":
                        var year = ((NfsjbglViewModel)nfsjbgl1.DataContext).SelectedYear;
                        // A year whose Selected equals 1 is the one in use, so it is refused with
                        // a message and nothing is deleted.
                        if (year.Selected == 1)
                        {
                            MessageBox.Show("不能删除正在使用的年份数据库");
                            break;
                        }
                        // The record is deleted before the year leaves the Years list, so if
                        // Delete throws, the list stays unchanged and no success message appears.
                        IxvoLia.DataAccess.DALResolver.Instance.Resolve<IxvoLia.DataAccess.IAccountdbsDAL>().Delete(new ModelAccountInfodbs { AccountID = IxvoLia.Configuration.UserContext.Instance.Account.AccountID, Year = year.Year });
                        ((NfsjbglViewModel)nfsjbgl1.DataContext).Years.Remove(year);
                        MessageBox.Show("已删除已选择的年份数据库");
                        break;
                    default:
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        private void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
            if (_viewModel == null)
                return;
            _viewModel.StringArgCommandHandler -= new System.Action<string>(OnStringArgCommandHandler);
            ((NfsjbglViewModel)nfsjbgl1.DataContext).StringArgCommandHandler -= OnStringArgCommandHandler;
            // Runs only after both handlers are detached.
            _viewModel.Unload();
        }
    }
}
