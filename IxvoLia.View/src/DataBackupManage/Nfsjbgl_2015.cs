/*
 * Runs the per-year database management window. The constructor sets a DataBackupManageViewModel
 * as the data context and hooks Loaded and Unloaded. On load, OnStringArgCommandHandler is
 * subscribed to string commands from both that view model and the embedded nfsjbgl1 control's
 * NfsjbglViewModel. "Add" opens a year-picking dialog, and "Del" removes the selected year's
 * record for the current account and takes it out of the control's Years list. On unload, both
 * subscriptions are removed and the view model is unloaded, so a later Loaded event has to
 * subscribe them again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.Model.Account;
using IxvoLia.Module.nfsjbgl;

namespace IxvoLia.View.DataBackupManage
{
    /// <summary>
    /// nfsjbgl.xaml 的交互逻辑
    /// </summary>
    public partial class Nfsjbgl_2015 : WPF.MDI.MdiChild
    {
        #region Member
        DataBackupManageViewModel _viewModel = null;
        #endregion

        #region Constructor

        public Nfsjbgl_2015()
        {
            InitializeComponent();
            this.Init();
        }
        #endregion

        #region  Methods

        private void Init()
        {
            this._viewModel = new DataBackupManageViewModel();
            this.DataContext = this._viewModel;

            this.Loaded += new RoutedEventHandler(MdiChild_Loaded);
            this.Unloaded += new RoutedEventHandler(MdiChild_Unloaded);

        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {

            // Loaded can fire more than once for the same window, so each handler is removed
            // before it is added; otherwise every command would run once per extra subscription.
            _viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            _viewModel.StringArgCommandHandler += OnStringArgCommandHandler;
            // The year control's Add and Del buttons come here (its own code handles Switch).
            ((NfsjbglViewModel)nfsjbgl1.DataContext).StringArgCommandHandler -= OnStringArgCommandHandler;
            ((NfsjbglViewModel)nfsjbgl1.DataContext).StringArgCommandHandler += OnStringArgCommandHandler;


            this.Title = "年份数据表管理";
        }
        private void OnStringArgCommandHandler(string args)
        {
            // Any exception from the dialog, the data layer or the collection update is swallowed
            // here, so a failed add or delete shows no message at all.
            try
            {
                switch (args)
                {
                    case "Add":
                        // As 022's twin: the year chosen gets its database through the control's creator.
                        var dialog = new NfsjbglTjnfsjbWindowDialog();
                        dialog.OnYearSelectedHandler += nfsjbgl1.jbdjDialog_OnYearSelectedHandler;
                        // The main window becomes the owner so the modal dialog stays in front of
                        // it while ShowDialog blocks.
                        dialog.Owner = Application.Current.MainWindow;
                        dialog.ShowDialog();
                        break;
                    case "Del":
                        var year = ((NfsjbglViewModel)nfsjbgl1.DataContext).SelectedYear;
                        // A year whose Selected flag is 1 is refused with a message, and nothing
                        // is deleted. If no year is selected, year is null and the resulting
                        // exception ends up in the empty catch.
                        if (year.Selected == 1)
                        {
                            MessageBox.Show("不能删除正在使用的年份数据库");
                            break;
                        }
                        // The stored record is deleted before the list entry is removed, so the
                        // list only changes when Delete does not throw.
                        DALResolver.Instance.Resolve<IAccountdbsDAL>().Delete(new ModelAccountInfodbs { AccountID = UserContext.Instance.Account.AccountID, Year = year.Year });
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
            // This guard makes unload a no-op when Init never created the view model.
            if (this._viewModel == null)
                return;
            _viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            ((NfsjbglViewModel)nfsjbgl1.DataContext).StringArgCommandHandler -= OnStringArgCommandHandler;

            this._viewModel.Unload();

        }

        #endregion


    }
}
