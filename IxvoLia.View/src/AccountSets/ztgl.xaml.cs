/*
 * Shows account records from an AccountSetViewModel in a grid inside an MDI child window, opens a
 * creation dialog and renames rows in place. The view model is built once, bound as DataContext,
 * and reloaded on every Loaded event after it receives the window's container. Its string commands
 * route "Add" to a new dialog, and that dialog's creation event reloads the list. Selection
 * changes drive the delete and switch buttons. A grid rename is checked for duplicate names in the
 * current year before it is saved, and the shared UserContext follows when the open record is
 * renamed.
 */
using IxvoLia.CustomControl;
using IxvoLia.Model.Account;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.Common;
using Beldevo.Year_2017_Rep.Common;
using LogType = Beldevo.Year_2017_Rep.Common.LogType;

namespace IxvoLia.View.AccountSets
{
    /// <summary>
    /// Ztgl.xaml 的交互逻辑
    /// </summary>
    public partial class Ztgl_2015 : MdiChild
    {
        /// <summary>
        /// Created once in Init, so every later Loaded event reuses this instance and its
        /// PropertyChanged subscription.
        /// </summary>
        public AccountSetViewModel _ZtglViewModel;

        public Ztgl_2015()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            _ZtglViewModel = new AccountSetViewModel();
            _ZtglViewModel.PropertyChanged += ViewModel_PropertyChanged;
            this.DataContext = _ZtglViewModel;
            this.Loaded += MdiChild_Loaded;
            this.Unloaded += MdiChild_Unloaded;
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            _ZtglViewModel.Container = this.Container;
            _ZtglViewModel.Load();

            dgData.LoadingRow += dgData_LoadingRow;
            // Removing before adding keeps exactly one subscription even when Loaded fires more
            // than once; removing a delegate that is not subscribed does nothing, and a new Action
            // for the same method and target counts as equal.
            _ZtglViewModel.StringArgCommandHandler -= new Action<string>(OnStringArgCommandHandler);
            _ZtglViewModel.StringArgCommandHandler += new Action<string>(OnStringArgCommandHandler);
            Title = "账套管理";
        }

        private void OnStringArgCommandHandler(string args)
        {
            try
            {
                // Only the "Add" command is acted on; any other string falls through with no
                // effect.
                switch (args)
                {
                    case "Add":
                        {
                            var dlg = new ZtglXjztWindowDialog_2015();
                            // Lets the list reload after the dialog inserts a record.
                            dlg.OnAccountCreatedHandler += jbdjDialog_OnAccountCreatedHandler;
                            Container.Children.Add(dlg);
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // A failure while opening the dialog is logged with its message and not rethrown.
                LogHelper.GetLogHelper().Writelog(LogType.Error, "新建账套失败！| ex:" + ex.Message);
            }
        }

        private void jbdjDialog_OnAccountCreatedHandler(object arg1, ModelAccountInfo arg2)
        {
            _ZtglViewModel.Load();
        }

        private void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
            if (_ZtglViewModel == null)
            {
                return;
            }
            // Detaches the view model from this window on unload; the next Loaded event attaches
            // it again.
            _ZtglViewModel.StringArgCommandHandler -= new Action<string>(OnStringArgCommandHandler);
            _ZtglViewModel.Unload();
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var para = e.PropertyName;
            switch (para)
            {
                case "SelectedZhangTao":
                    // A null selection disables both buttons; Dispatcher.Invoke runs the change on
                    // the application's UI thread and waits for it to finish.
                    if (_ZtglViewModel.SelectedZhangTao == null)
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            btnDel.IsEnabled = false;
                            btnSwitch.IsEnabled = false;

                        }));
                        return;
                    }
                    btnDel.IsEnabled = true;

                    // Switching is enabled with no account yet (the start) or for a data set other
                    // than the current one, matched by name. It is never disabled again here, so it
                    // stays enabled after moving to the current one.
                    if(UserContext.Instance.Account == null || UserContext.Instance.Account.Name != this._ZtglViewModel.SelectedZhangTao.Name)
                    {
                        btnSwitch.IsEnabled = true;
                    }
                    break;
                default:
                    break;
            }
        }
        private void dgData_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // GetIndex is zero-based, so the row at index 4 shows header 5.
            e.Row.Header = e.Row.GetIndex() + 1;
        }

        /// <summary>
        /// Holds the cell's name when editing starts; BeginningEdit sets it and CellEditEnding
        /// compares against it or writes it back.
        /// </summary>
        string ZTName = string.Empty;

        

        private void CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // A cancelled edit skips the data layer.
            if (e.EditAction == DataGridEditAction.Cancel)
                return;
            string ZTTitle = (e.EditingElement as TextBox).Text;
            // An unchanged name skips both the duplicate check and the update, so editing "A" to
            // "A" does nothing.
            if (ZTName != ZTTitle)
            {
                var _DAL = DALResolver.Instance.Resolve<IAccountDAL>();
                // Any record in the current year that already has the new name rejects the edit,
                // and the old text is put back into the editor.
                if(_DAL.Count(ZTTitle, UserContext.Instance.CurrentYear) > 0)
                {
                    MessageBox.Show("账套名称重复，请重新命名！", "警告", MessageBoxButton.OK);
                    (e.EditingElement as TextBox).Text = ZTName;
                    return;
                }
                // The record ID comes from the grid's selected item, taken to be the edited row.
                int ID = (dgData.SelectedItem as ModelAccountInfo).AccountID;
                if (!_DAL.UpdateZTName(ZTTitle, ID))
                {
                    MessageBox.Show("更新账套名称失败，请重试！", "提示", MessageBoxButton.OK);
                }
                // The open set (none at the start) is renamed in memory too when it is the row renamed.
                else if (UserContext.Instance.Account != null && UserContext.Instance.Account.AccountID == ID)
                {
                    UserContext.Instance.Account.Name = ZTTitle;
                    UserContext.Instance.RefreshAccountInformation(UserContext.Instance.Account);
                }
            }
        }

        private void BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // Captures the name before editing so a rejected rename can restore it.
            ZTName = (dgData.SelectedItem as ModelAccountInfo).Name;
        }
    }
}
