/*
 * Hosts a report form and wires it to jzscViewModel_2015. The constructor creates the view model,
 * seeds DefaultDQDM from the logged-in account and makes the view model the DataContext. On Loaded
 * it subscribes to AreaListCmdHandler and passes the MDI container to the view model. When the
 * handler fires, a modal RegionSelectDialog opens in that container, and a double-click or OK
 * there writes the chosen region back through SetDataByRegionInfo.
 */
using System;
using System.ComponentModel;
using Beldevo.Module2015.Region;
using WPF.MDI;
using Model = Beldevo.Model._2015;
using Beldevo.Configuration;
using IxvoLia.Unity;
using System.Windows.Threading;
using Beldevo.Common;
using System.Windows.Media.Effects;
using System.Windows.Controls;
using System.Windows;
using Beldevo.Formula;
using IxvoLia.CustomControl;


namespace Beldevo.Module2015.ReportTables
{
    /// <summary>
    /// 建筑业-综合监管  基层数据
    /// </summary>
    public partial class jzsc_2015 : UserControl
    {
        #region 属性

        /// <summary>
        /// 视图子窗体容器
        /// </summary>
        public WPF.MDI.MdiContainer Container { get; set; }

        /// <summary>
        /// 表单VM
        /// </summary>
        private jzscViewModel_2015 ViewModel;

        #endregion

        #region 构造函数

        public jzsc_2015()
        {
            InitializeComponent();
            ViewModel = new jzscViewModel_2015();
            // Without a logged-in account, DefaultDQDM keeps the view model's own value.
            if (UserContext.Instance != null && UserContext.Instance.Account != null)
            {
                ViewModel.DefaultDQDM = UserContext.Instance.Account.DQDM;
            }
            this.DataContext = ViewModel;
        }
        #endregion

        #region 初始化数据

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(this)) { return; }
            // Removing before adding keeps a single subscription if Loaded fires more than once,
            // for example when the control is re-attached to the visual tree.
            ViewModel.AreaListCmdHandler -= ShowAreaListCmdHandler;
            ViewModel.AreaListCmdHandler += ShowAreaListCmdHandler;

            // Container is copied here at Loaded time, so setting it later does not update
            // PageMdiContainer.
            ViewModel.PageMdiContainer = Container;
        }



        /// <summary>
        /// 弹出区域选择列表窗体事件
        /// </summary>
        private void ShowAreaListCmdHandler()
        {
            string dqdm = ViewModel.DQDM;
            // Accounts other than 00 are limited to their own region prefix. For example, account
            // 32 asking for 33 opens at 32, while a request for 3201 stays 3201.
            if (UserContext.Instance.Account != null && UserContext.Instance.Account.DQDM != "00" && !dqdm.StartsWith(UserContext.Instance.Account.DQDM))           //非00只能看自己的
            {
                dqdm = UserContext.Instance.Account.DQDM;
            }
            Action<object, Model._2015.ModelRegionInfo> MouseDoubleClickHandler = ((obj, model) =>
            {
                if (model != null)
                {
                    ViewModel.SetDataByRegionInfo(obj, model);
                }
                (obj as MdiChild).Close();
            });

            RegionSelectDialog uc_dqdm = new RegionSelectDialog();
            uc_dqdm.IsModal = true;

            uc_dqdm.Width = 1000;
            uc_dqdm.Height = 600;
            uc_dqdm.BottomCtrlVisible = true;
            uc_dqdm.OnMouseDoubleClickHandler += MouseDoubleClickHandler;
            // OK calls SetDataByRegionInfo directly with the dialog's arguments.
            uc_dqdm.OnOKHandler += ViewModel.SetDataByRegionInfo;
            uc_dqdm.LoadData(dqdm, false);
            Container.Children.Add(uc_dqdm);
        }
        #endregion

    }
}
