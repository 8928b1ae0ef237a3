/*
 * Code-behind for a WPF user control that creates its view model and seeds the default region code
 * from the logged-in account. When the control loads, it connects the view model's area-list
 * request to a region picker, which opens as a modal MDI child in Container. Container must be set
 * before Loaded, because it is handed to the view model there and the picker is added to it.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using IxvoLia.CustomControl;
using IxvoLia.Configuration;
using IxvoLia.Common;
using WPF.MDI;
using IxvoLia.Model;
using IxvoLia.JTableLib;
using IxvoLia.View.dqdm;
using IxvoLia.View.bbcx;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Fxbinfor;

namespace IxvoLia.View.dbsc
{
    public partial class dbsc_2015 : UserControl
    {
        public dbscViewModel_2015 ViewModel;

        /// <summary>
        /// MDI对像
        /// </summary>
        public WPF.MDI.MdiContainer Container { get; set; }

        public dbsc_2015()
        {
            InitializeComponent();

            // In the designer no view model is created and ViewModel stays null, which is why
            // Loaded checks design mode again.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                return; 

            ViewModel = new dbscViewModel_2015();
            if (UserContext.Instance != null && UserContext.Instance.Account != null)
            {
                ViewModel.DefaultDQDM = UserContext.Instance.Account.DQDM;
            }
            this.DataContext = ViewModel;  
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(this))
                return;  

            // Removing the handler before adding it keeps a single subscription when Loaded fires
            // more than once.
            ViewModel.AreaListCmdHandler -= ShowAreaListCmdHandler;
            ViewModel.AreaListCmdHandler += ShowAreaListCmdHandler;
            ViewModel.InitData();
            ViewModel.Container = Container;
        }

        /// <summary>
        /// 打开地区代码选择模块
        /// </summary>
        private void ShowAreaListCmdHandler()
        {
            string dqdm = ViewModel.DQDM;

            // A double-click applies a non-null selection and then closes the picker, which
            // arrives as obj.
            Action<object, ModelRegionInfo> handler = delegate(object obj, ModelRegionInfo model)
            {
                if (model != null)
                {
                    ViewModel.SetDataByRegionInfo(obj, model);
                }
                (obj as MdiChild).Close();
            };

            RegionCodeDialog ucArea = new RegionCodeDialog();
            ucArea.IsModal = true;
            ucArea.Width = 1000;
            ucArea.Height = 600;
            ucArea.BottomCtrlVisible = true;
            ucArea.OnMouseDoubleClickHandler += handler;
            // The OK path goes straight to the view model; this method does not close the picker
            // for it.
            ucArea.OnOKHandler += ViewModel.SetDataByRegionInfo;
            // The picker is rooted at the account's own region, not the current ViewModel.DQDM.
            // Without a logged-in account it falls back to the current ViewModel.DQDM.
            ucArea.LoadData(UserContext.Instance != null && UserContext.Instance.Account != null
                ? UserContext.Instance.Account.DQDM : dqdm, false);
            Container.Children.Add(ucArea);       
        }

    }
}
