/*
 * Code-behind for a WPF user control that shows a single-table report through dbscViewModel_2015.
 * Outside design mode it creates the view model, seeds its default region code from the logged-in
 * account and binds to it. On load it wires the area-list command to a handler that opens a modal
 * region picker inside the MDI container, and the chosen region is handed back to the view model.
 */
using Beldevo.Configuration;
using Beldevo.Model._2015;
using Beldevo.Module2015.Region;
using System;
using System.Windows;
using System.Windows.Controls;
using Beldevo.Module2015.buildforms;
using System.ComponentModel;
using IxvoLia.CustomControl;
using WPF.MDI;

namespace Beldevo.Module2015.SingleTableReport
{
    /// <summary>
    /// dbsc.xaml 的交互逻辑
    /// </summary>
    public partial class dbsc_2015 : UserControl
    {
        public MdiContainer Container { get; set; }
        dbscViewModel_2015 ViewModel;
        public dbsc_2015()
        {
            InitializeComponent();
            // In the designer there is no view model, which is why UserControl_Loaded returns
            // early in design mode.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                this.ViewModel = new dbscViewModel_2015();
                if (UserContext.Instance != null && UserContext.Instance.Account != null)
                {
                    this.ViewModel.DefaultDQDM = UserContext.Instance.Account.DQDM;
                }
                this.DataContext = ViewModel;
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            //窗体加载时只需要绑定一次的事件
            this.ViewModel.AreaListCmdHandler -= ShowAreaListCmdHandler;
            this.ViewModel.AreaListCmdHandler += ShowAreaListCmdHandler;

            this.ViewModel.InitData();
            // Container must be set on the control before it loads; ShowAreaListCmdHandler below
            // also adds the dialog to it directly.
            this.ViewModel.Container = Container;
        }

        private void ShowAreaListCmdHandler()
        {
            string origdqdm = this.ViewModel.DQDM;
            // Any account whose code is not "00" is kept inside its own region: if the current
            // code does not start with the account code, the picker opens at the account code. For
            // example, account "11" with current "1201" opens at "11".
            if (UserContext.Instance.Account != null && UserContext.Instance.Account.DQDM != "00")
            {
                if (!origdqdm.StartsWith(UserContext.Instance.Account.DQDM))
                {
                    origdqdm = UserContext.Instance.Account.DQDM;
                }
            }
            // The double-click handler applies a non-null selection, then always closes the
            // dialog, even when nothing was chosen.
            Action<object, ModelRegionInfo> OnMouseDoubleClickHandler = (object obj, ModelRegionInfo model) =>
            {
                if (model != null)
                {
                    this.ViewModel.SetDataByRegionInfo(obj, model);
                }
                ((WPF.MDI.MdiChild)obj).Close();
            };
            RegionSelectDialog view = new RegionSelectDialog { IsModal = true, Width = 1000, Height = 600, BottomCtrlVisible = true };
            view.OnMouseDoubleClickHandler += OnMouseDoubleClickHandler;//绑定的是双击确定后的方法
            view.OnOKHandler += this.ViewModel.SetDataByRegionInfo;//绑定的是确定按钮的方法
            view.LoadData(origdqdm, false);
            Container.Children.Add(view);
        }

    }
}
