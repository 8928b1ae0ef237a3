/*
 * Code-behind for a user control that creates its view model, seeds it with the logged-in
 * account's Dqdm, and opens a region picker whenever the view model raises AreaListCmdHandler. The
 * host must set Container before the control loads. The view model receives it on load, and the
 * picker window is added to it.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using IxvoLia.View.dqdm;
using IxvoLia.Model;
using WPF.MDI;
using IxvoLia.Configuration;

namespace IxvoLia.View.RegionInfo
{
    /// <summary>
    /// jzsc_2015.xaml 的交互逻辑
    /// </summary>
    public partial class jzsc_2015 : UserControl
    {
        #region 属性构造

        /// <summary>
        /// 页面容器
        /// </summary>
        public MdiContainer Container { get; set; }
        /// <summary>
        /// 视图模型
        /// </summary>
        public jzscViewModel_2015 ViewModel;

        public jzsc_2015()
        {
            InitializeComponent();

            ViewModel = new jzscViewModel_2015();
            // With no logged-in account, DefaultDQDM keeps whatever value the view model gives it.
            if (UserContext.Instance != null && UserContext.Instance.Account != null)
            {
                ViewModel.DefaultDQDM = UserContext.Instance.Account.DQDM;
            }
            DataContext = ViewModel;
        }

        #endregion

        #region 加载事件

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            // Removing before adding keeps exactly one subscription if Loaded fires more than
            // once.
            ViewModel.AreaListCmdHandler -= new Action(ShowAreaListCmdHandler);
            ViewModel.AreaListCmdHandler += new Action(ShowAreaListCmdHandler);

            ViewModel.PageMdiContainer = Container;
        }

        private void ShowAreaListCmdHandler()
        {
            string strDqdm = ViewModel.DQDM;

            // A double click applies a non-null row and then always closes the picker. The OK
            // handler below applies the row without closing anything here.
            Action<object, ModelRegionInfo> actSetDataByRegionInfo = (obj, model)=> 
            {
                if (model != null)
                {
                    ViewModel.SetDataByRegionInfo(obj, model);
                }

                (obj as MdiChild).Close();
            };

            RegionCodeDialog dqdmDialog = new RegionCodeDialog();
            dqdmDialog.IsModal = true;
            dqdmDialog.Width = 1000;
            dqdmDialog.Height = 600;
            dqdmDialog.BottomCtrlVisible = true;
            dqdmDialog.OnMouseDoubleClickHandler += actSetDataByRegionInfo;
            dqdmDialog.OnOKHandler += new Action<object,ModelRegionInfo>(ViewModel.SetDataByRegionInfo);

            // The picker is loaded from the account's Dqdm, not from ViewModel.DQDM.
            dqdmDialog.LoadData(UserContext.Instance.Account.DQDM, false);
            Container.Children.Add(dqdmDialog);
        }

        #endregion

    }
}
