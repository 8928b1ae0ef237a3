/*
 * Manages account sets in an MDI window. It creates and binds its view model, then wires load and
 * unload handlers. On load, the view model gets the MDI container and loads its list, the grid
 * numbers its rows, and an "Add" command opens a creation dialog whose event reloads the list.
 * Selection changes drive the delete and switch buttons. In-grid renames are checked for
 * duplicates in the current year, saved, and copied into the user context when the renamed row is
 * the open set.
 */
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using IxvoLia.Model;
using IxvoLia.Model.Account;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;
using Beldevo.Year_2017_Rep.DataAccess.Account;

namespace Beldevo.Year_2017_Rep.View.ztgl
{
    /// <summary>
    /// Ztgl_2015.xaml 的交互逻辑
    /// </summary>
    public partial class Ztgl_2015 : MdiChild
    {
        public ZtglViewModel_2015 _ZtglViewModel;

        /// <summary>
        /// Holds the row's name when editing began; CellEditEnding compares the edited text with it
        /// and puts it back when the new name is a duplicate.
        /// </summary>
        private string ZTName = string.Empty;

        public Ztgl_2015()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            _ZtglViewModel = new ZtglViewModel_2015();
            // Subscribed before DataContext is set, so the buttons follow selection changes from
            // the first one.
            _ZtglViewModel.PropertyChanged += ViewModel_PropertyChanged;
            this.DataContext = _ZtglViewModel;

            this.Loaded += new RoutedEventHandler(MdiChild_Loaded);
            this.Unloaded += new RoutedEventHandler(MdiChild_Unloaded);
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            _ZtglViewModel.Container = Container;
            _ZtglViewModel.Load();
            dgData.LoadingRow += new EventHandler<DataGridRowEventArgs>(dgData_LoadingRow);
            // Removing before adding keeps a single subscription when Loaded runs again after
            // Unload has removed it.
            _ZtglViewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            _ZtglViewModel.StringArgCommandHandler += OnStringArgCommandHandler;
            this.Title = "账套管理";
        }

        private void OnStringArgCommandHandler(string args)
        {
            try
            {
                switch (args)
                {
                    case "Add":
                        // Each Add places a new dialog in the MDI container; its account-created
                        // event reloads the list.
                        ZtglXjztWindowDialog_2015 ctrl = new ZtglXjztWindowDialog_2015();
                        ctrl.OnAccountCreatedHandler += jbdjDialog_OnAccountCreatedHandler;
                        base.Container.Children.Add(ctrl);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged; the user sees no message.
                Beldevo.Year_2017_Rep.Common.LogHelper.GetLogHelper().Writelog(Common.LogType.Error, "新建账套失败！| ex:" + ex.Message);
            }
        }

        private void jbdjDialog_OnAccountCreatedHandler(object arg1, ModelAccountInfo arg2)
        {
            _ZtglViewModel.Load();
        }

        private void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
            if (this._ZtglViewModel == null)
            {
                return;
            }

            _ZtglViewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            _ZtglViewModel.Unload();
        }

        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "SelectedZhangTao":
                    if (this._ZtglViewModel.SelectedZhangTao == null)
                    {
                        System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                        {
                            btnDel.IsEnabled = false;
                            btnSwitch.IsEnabled = false;
                        }));
                    }
                    else
                    {
                        btnDel.IsEnabled = true;
                        // With no account yet (the start) any selected set can be switched to.
                        if (UserContext.Instance.Account == null)
                        {
                            btnSwitch.IsEnabled = true;
                        }
                        else
                        {
                            //判断当前账套是否被用户选中
                            if (UserContext.Instance.Account.Name != this._ZtglViewModel.SelectedZhangTao.Name)
                            {
                                btnSwitch.IsEnabled = true;
                            }
                        }
                    }
                    break;

                default:
                    break;
            }
        }

        private void dgData_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // GetIndex is zero-based, so the first row's header shows 1.
            e.Row.Header = e.Row.GetIndex() + 1;
        }

        private void CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // A cancelled edit leaves the stored name untouched.
            if (e.EditAction == DataGridEditAction.Cancel)
                return;
            // The editing element is taken to be a TextBox, so this handler fits text columns.
            string NewZTMC = ((e.EditingElement as TextBox).Text);

            // An unchanged name skips the database entirely.
            if (ZTName != NewZTMC)
            {
                IAccountDAL AccountDAL = DALResolver.Instance.Resolve<IAccountDAL>();
                // Counts sets with this name in the current year; any match rejects the rename and
                // restores the old text in the editor.
                int reCheck = AccountDAL.Count(NewZTMC, UserContext.Instance.CurrentYear);
                if (reCheck > 0)
                {
                    System.Windows.MessageBox.Show("账套名称重复，请重新命名！", "警告", MessageBoxButton.OK);
                    (e.EditingElement as TextBox).Text = ZTName;
                }
                else
                {
                    // The grid's selected item is taken as the row being edited.
                    int AccountID = (this.dgData.SelectedItem as ModelAccountInfo).AccountID;
                    bool res = AccountDAL.UpdateZTName(NewZTMC, AccountID);
                    if (!res)
                    {
                        System.Windows.MessageBox.Show("更新账套名称失败，请重试！", "提示", MessageBoxButton.OK);
                    }
                    // The open set (none at the start) is renamed in memory too when it is the row renamed.
                    else if (UserContext.Instance.Account != null && UserContext.Instance.Account.AccountID == AccountID)
                    {
                        //账套信息名称替换
                        UserContext.Instance.Account.Name = NewZTMC;
                        UserContext.Instance.RefreshAccountInformation(UserContext.Instance.Account);
                    }
                }
            }    
        }

        private void BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // Captures the name before editing starts, for the comparison and restore in
            // CellEditEnding.
            ZTName = (this.dgData.SelectedItem as ModelAccountInfo).Name;
        }
    }
}
