/*
 * Shows the account management MDI child and binds it to a ZtglViewModel_2015 that loads on Loaded
 * and unloads on Unloaded. The string command "Add" opens a new-account dialog, and the list
 * reloads once that dialog reports a created account. Changes to SelectedZhangTao turn the delete
 * and switch buttons on or off. Renaming in the grid works in two steps: BeginningEdit saves the
 * row's current name in ZTName, and CellEditEnding checks the new name for duplicates before
 * writing it through IAccountDAL.
 */
using IxvoLia.CustomControl;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Beldevo.Configuration;
using Beldevo.Common;
using Beldevo.Model;
using IxvoLia.Model.Account;
using Beldevo.DataAccess;
using Beldevo.DataAccess.Account;
using LogHelper = Beldevo.Year_2017_Rep.Common.LogHelper;
using LogType = Beldevo.Year_2017_Rep.Common.LogType;

namespace Beldevo.Module2015.ztgl
{
    public partial class Ztgl_2015 : WPF.MDI.MdiChild
    {
        public ZtglViewModel_2015 _ZtglViewModel;

        /// <summary>
        /// Set in BeginningEdit and read in CellEditEnding, both for comparison and to restore the
        /// text after a rejected name.
        /// </summary>
        private string ZTName = string.Empty;//账套名有修改时备份账套名称
        public Ztgl_2015()
        {
            this.InitializeComponent();
            this.Init();
        }

        private void Init()
        {
            this._ZtglViewModel = new ZtglViewModel_2015();
            this._ZtglViewModel.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.ViewModel_PropertyChanged);
            this.DataContext = _ZtglViewModel;
            this.Loaded += MdiChild_Loaded;
            this.Unloaded += MdiChild_Unloaded;
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this._ZtglViewModel.Load();
            this.dgData.LoadingRow += new EventHandler<DataGridRowEventArgs>(dgData_LoadingRow);
            // Removing the handler before adding it keeps it attached only once if Loaded fires
            // again for the same window.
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
                    // Only "Add" is handled, and any other string does nothing.
                    case "Add"://新建账套
                        {
                            var ztDialog = new ZtglXjztWindowDialog_2015();
                            // The handler ignores its arguments and just reloads the whole list.
                            ztDialog.OnAccountCreatedHandler += new System.Action<object, IxvoLia.Model.Account.ModelAccountInfo>(this.jbdjDialog_OnAccountCreatedHandler);
                            this.Container.Children.Add(ztDialog);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // Failures here are logged with the message text only and are not rethrown, so the
                // window stays open.
                LogHelper.GetLogHelper().Writelog(LogType.Error, "新建账套失败！| ex:" + ex.Message);
            }
        }

        void jbdjDialog_OnAccountCreatedHandler(object arg1, ModelAccountInfo arg2)
        {
            _ZtglViewModel.Load();
        }
        private void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
            if (_ZtglViewModel == null)
                return;
            // Pairs with the subscription made in MdiChild_Loaded, so an unloaded window stops
            // receiving commands.
            this._ZtglViewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            _ZtglViewModel.Unload();
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "SelectedZhangTao":
                    if (_ZtglViewModel.SelectedZhangTao == null)
                    {
                        // Invoke is synchronous on the application dispatcher, so both buttons are
                        // disabled before this handler returns, even if the property was raised
                        // off the UI thread.
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            this.btnDel.IsEnabled = false;
                            this.btnSwitch.IsEnabled = false;
                        }));
                    }
                    else
                    {
                        this.btnDel.IsEnabled = true;
                        // Switch is enabled when no account is set yet (the start) or the selection
                        // is a different account; this branch never disables it, so it stays as a
                        // previous selection left it.
                        if (UserContext.Instance.Account == null
                            || UserContext.Instance.Account.Name != _ZtglViewModel.SelectedZhangTao.Name)
                        {
                            this.btnSwitch.IsEnabled = true;
                        }
                    }
                    break;
            }
        }


        //datagrid添加头部序号
        void dgData_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // GetIndex is zero-based, so the first row (index 0) shows header 1. The header is set
            // again each time a row is loaded.
            e.Row.Header = e.Row.GetIndex() + 1;
        }

        //DataGdrid 账套名更新
        private void CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // A cancelled edit leaves the stored name untouched.
            if (e.EditAction == DataGridEditAction.Cancel)
                return;
            string value = (e.EditingElement as TextBox).Text;
            // An unchanged name skips the database entirely.
            if (ZTName != value)
            {
                var IAccountDAL = DataAccess.DALResolver.Instance.Resolve<IAccountDAL>();
                // A count above zero means another account already uses the name. For example,
                // renaming to an existing name gives a count of 1, which shows the warning and
                // puts the old name back into the editor.
                int count = IAccountDAL.Count(value);
                if (count > 0)
                {
                    MessageBox.Show("账套名称重复，请重新命名！", "警告", MessageBoxButton.OK);
                    (e.EditingElement as TextBox).Text = ZTName;
                    return;
                }
                // Takes the grid's selected item as the row being edited, and its AccountID as the
                // key for the update.
                ModelAccountInfo account = dgData.SelectedItem as ModelAccountInfo;
                int AccountId = account.AccountID;
                // A failed update only shows a message, and the edited text stays in the cell.
                if (!IAccountDAL.UpdateZTName(value, AccountId))
                {
                    MessageBox.Show("更新账套名称失败，请重试！", "提示", MessageBoxButton.OK);
                }
            }
        }

        private void BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            ModelAccountInfo account = dgData.SelectedItem as ModelAccountInfo;
            // Runs before editing starts, so ZTName holds the name as it was before this edit.
            ZTName = account.Name;
        }
    }
}
