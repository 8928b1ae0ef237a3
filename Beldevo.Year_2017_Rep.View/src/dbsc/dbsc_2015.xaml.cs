/*
 * Hosts the view model for a region-based data screen. In the constructor it builds the view
 * model, outside the designer, seeded with the logged-in account's region code. On Loaded it wires
 * the view model and child list events, loads data and hands over the MDI container. The area
 * command opens a modal region picker inside that container and pushes the chosen region back into
 * the view model. The list's header checkbox maps onto select-all and unselect-all.
 */
using IxvoLia.Model;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Year_2017_Rep.View.dbsc
{
    public partial class dbsc_2015 : UserControl
    {
        public dbscViewModel_2015 ViewModel;
        public WPF.MDI.MdiContainer Container
        {
            get;
            set;
        }
        public dbsc_2015()
        {
            this.InitializeComponent();

            // In the designer, ViewModel stays null and DataContext is never set.
            // UserControl_Loaded returns early in the same case, so it never touches the null view
            // model.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                return;
            ViewModel = new dbscViewModel_2015();
            if (IxvoLia.Configuration.UserContext.Instance != null
                && IxvoLia.Configuration.UserContext.Instance.Account != null)
            {
                ViewModel.DefaultDQDM = IxvoLia.Configuration.UserContext.Instance.Account.DQDM;
            }

            this.DataContext = ViewModel;
        }

        /// <summary>
        /// 页面加载完成:绑定相关页面静态数据
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            //UI设计师模式
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                return;

            // Loaded can fire more than once, for example when the control is re-parented.
            // Removing each handler before adding it keeps exactly one subscription, so handlers
            // never run twice.
            ViewModel.AreaListCmdHandler -= ShowAreaListCmdHandler;
            ViewModel.AreaListCmdHandler += ShowAreaListCmdHandler;
            ViewModel.DbscInforNoCmdHanlder -= DbscInforNoCmdHanlder;
            ViewModel.DbscInforNoCmdHanlder += DbscInforNoCmdHanlder;
            uc_dbscInforList.CheckBoxCheckHandler -= uc_dbscInforList_CheckBoxCheckHandler;
            uc_dbscInforList.CheckBoxCheckHandler += uc_dbscInforList_CheckBoxCheckHandler;
            ViewModel.InitData();
            ViewModel.Container = Container;
        }

        /// <summary>
        /// True from the list's header checkbox selects every row, and false clears them all.
        /// </summary>
        void uc_dbscInforList_CheckBoxCheckHandler(bool obj)
        {
            if (obj)
            {
                ViewModel.SelectAll();
            }
            else
            {
                ViewModel.UnSelectAll();
            }
        }

        private void ShowAreaListCmdHandler()
        { 
            // This is read up front and used only as the fallback region code when there is no
            // logged-in account.
            string dqdm = ViewModel.DQDM;
            // On double-click, a non-null row is applied to the view model. The hosting MdiChild
            // passed as obj is closed whether or not a row was chosen.
            Action<object, ModelRegionInfo> alsdel = (object obj, ModelRegionInfo model) =>
            {
                if (model != null)
                {
                    ViewModel.SetDataByRegionInfo(obj, model);
                }
                //关闭
                (obj as WPF.MDI.MdiChild).Close();
            };
            Beldevo.Year_2017_Rep.View.dqdm.dqdm_2015 frmAreaList = new Beldevo.Year_2017_Rep.View.dqdm.dqdm_2015();
            frmAreaList.IsModal = true;
            frmAreaList.Width = 1000;
            frmAreaList.Height = 600;
            frmAreaList.BottomCtrlVisible = true;
            frmAreaList.OnMouseDoubleClickHandler += alsdel;
            // OK goes straight to SetDataByRegionInfo, with no null check and no close in this
            // method.
            frmAreaList.OnOKHandler += ViewModel.SetDataByRegionInfo;
            // Without a logged-in account it falls back to the current ViewModel.DQDM.
            frmAreaList.LoadData(IxvoLia.Configuration.UserContext.Instance != null && IxvoLia.Configuration.UserContext.Instance.Account != null
                ? IxvoLia.Configuration.UserContext.Instance.Account.DQDM : dqdm, false);
            // Adding the picker to the container's children is what shows it, so Container must
            // already be set by the host.
            Container.Children.Add(frmAreaList);
        }

        /// <summary>
        /// Called when the view model signals its command, and unticks the list's header checkbox.
        /// </summary>
        private void DbscInforNoCmdHanlder()
        {
            //取消全选
            uc_dbscInforList.curCheckBox.IsChecked = false;
        }
    }
}
