/*
 * Hosts `jzscViewModel_2015` as its data context and lets the user pick a region for it. The
 * constructor builds the view model and seeds `DefaultDQDM` from the logged-in account when there
 * is one. On load, the control subscribes to the view model's `AreaListCmdHandler` and hands over
 * the MDI `Container`. When the view model raises that event, a modal `dqdm_2015` picker opens in
 * the container, and the chosen `ModelRegionInfo` is passed back through `SetDataByRegionInfo`.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using Beldevo.Year_2017_Rep.View.dqdm;
using WPF.MDI;
using IxvoLia.Model;
using IxvoLia.Configuration;

namespace Beldevo.Year_2017_Rep.View.jzsc
{
    /// <summary>
    /// jzsc_2015.xaml 的交互逻辑
    /// </summary>
    public partial class jzsc_2015 : UserControl
    {
        public MdiContainer Container { get; set; }
        public jzscViewModel_2015 ViewModel;
        public jzsc_2015()
        {
            this.InitializeComponent();
            ViewModel = new jzscViewModel_2015();
            // The account may be absent here, for example before login, so `DefaultDQDM` is left
            // at its default in that case.
            if (UserContext.Instance != null && UserContext.Instance.Account != null)
            {
                ViewModel.DefaultDQDM = UserContext.Instance.Account.DQDM;
            }
            this.DataContext = ViewModel;
        }
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            // Loaded can fire more than once for the same control, so the handler is removed
            // before it is added to avoid opening the picker twice per command.
            ViewModel.AreaListCmdHandler -= new Action(this.ShowAreaListCmdHandler);
            ViewModel.AreaListCmdHandler += new Action(this.ShowAreaListCmdHandler);
            // `Container` must be set by the host before Loaded, because `ShowAreaListCmdHandler`
            // adds the picker to `Container.Children`.
            ViewModel.PageMdiContainer = Container;
        }

        private void ShowAreaListCmdHandler()
        {
            var dqdm = ViewModel.DQDM;
            // On a double-click, a null model means no row was chosen; the picker sender is closed
            // either way.
            Action<object, ModelRegionInfo> OnChoosedHandler = (obj, model) =>
            {
                if (model != null)
                {
                    ViewModel.SetDataByRegionInfo(obj, model);                   
                }
                (obj as MdiChild).Close();
            };
            dqdm_2015 frm = new dqdm_2015 { IsModal = true, Width = 1000, Height = 600 };
            frm.BottomCtrlVisible = true;
            frm.OnMouseDoubleClickHandler += OnChoosedHandler;
            frm.OnOKHandler += ViewModel.SetDataByRegionInfo;
            // Unlike the constructor, this reads `UserContext.Instance.Account` without a null
            // check, so an account must be logged in when the command fires.
            frm.LoadData(UserContext.Instance.Account.DQDM, false);
            Container.Children.Add(frm);
        }        
    }
}
