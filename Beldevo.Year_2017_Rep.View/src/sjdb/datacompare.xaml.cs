/*
 * Hosts two comparison panels, gaoxiaoDB and fgaoxiaoDB, in tabs of one MDI window, and routes
 * their requests to popup windows. The constructor subscribes to each panel's condition-control
 * commands and to both panels' showJBLRHandler. An area-list request opens a modal region picker
 * whose choice is written back into the condition control of the panel that asked. A row
 * double-click in either panel opens a JblrTree view sized to the container for the chosen area
 * and unit codes. EventData carries those two codes between the panels and this window.
 */
using System;
using Beldevo.Year_2017_Rep.DataAccess;
using IxvoLia.Model;
using IxvoLia.Unity;
using Beldevo.Year_2017_Rep.View.dqdm;
using GrapeCity.Windows.SpreadSheet.Data;
using log4net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.Common;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using Beldevo.Year_2017_Rep.View.ksdh;
using Beldevo.Year_2017_Rep.View.jblr;
using Beldevo.Year_2017_Rep.View.Properties;
using GrapeCity.Windows.SpreadSheet.UI;

namespace Beldevo.Year_2017_Rep.View.sjdb
{
    /// <summary>
    /// Event payload holding an area code (DQDM) and a unit code (DWDM); FGaoxiaoDB fills them from
    /// a double-clicked row.
    /// </summary>
    public class EventData : EventArgs
    {
        public string DQDM;
        public string DWDM;
    }


    /// <summary>
    /// DataCompare.xaml 的交互逻辑
    /// </summary>
    public partial class DataCompare : WPF.MDI.MdiChild
    {//数据对比查询

        public DataCompare()
        {
            InitializeComponent();

            // gaoxiaoDB's condition control gets both an area-list and a string-argument handler,
            // while fgaoxiaoDB's gets only its own area-list handler.
            gaoxiaoDB.uc_zbcxinfo.AreaListCommdHandler += new Action<string>(uc_zbcxinfo_AreaListCommdHandler);
            gaoxiaoDB.uc_zbcxinfo.StringArgCommandHandler += new Action<string>(uc_zbcxinfo_StringArgCommandHandler);

            fgaoxiaoDB.uc_zbcxinfo.AreaListCommdHandler += new Action<string>(uc_zbcxinfo_AreaListCommdHandler2);

            // Both panels share one handler, so either panel opens the same kind of entry view.
            gaoxiaoDB.showJBLRHandler += showJBLR;
            fgaoxiaoDB.showJBLRHandler += showJBLR;
        }


        #region MDI事件


        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            Title = "年初年末数据对比";
            // The initial tab comes from a static index on the quick-navigation view model, set
            // elsewhere before this window loads.
            tabCtrl.SelectedIndex = ViewModelKuaiSuDaoHang.intTabNum;
        }

        #endregion

        #region
        private void OnSelectedGLBInfoChanged(ModelGLBInfo glbInfo)
        {
        }

        private void ShowFenXiBiaoCommdHandler(string biaoti2, string DBname, string schdif, string dqdm, bool shengj, bool shij, bool xianj)
        {
        }

        private void ShowZongBiaoCommandHandler(string dqdm, string lsjb, string DBname, double Moneychange, string dwdm = null)
        {
        }


        #endregion
        #region

        private void uc_fxbcxinfo_AreaListCommdHandler(string dqdm)
        {
        }

        #endregion

        #region

        private void uc_zbcxinfo_StringArgCommandHandler(string dqdm)
        {
            Action<object, ModelSchoolInfo> onMouseComboBoxDoubleClickHandler = (obj, model) =>
            {
                if (model != null)
                {
                    gaoxiaoDB.uc_zbcxinfo.SetDataBySchoolinfo(obj, model);
                }
                (obj as WPF.MDI.MdiChild).Close();
            };
        }


        /// <summary>
        /// On a double-click, the picker fills gaoxiaoDB's condition control only when a region
        /// model was supplied, but it closes the picker in either case.
        /// </summary>
        private void uc_zbcxinfo_AreaListCommdHandler(string dqdm)
        {
            Action<object, ModelRegionInfo> onMouseComboBoxDoubleClickHandler = (obj, model) =>
            {
                if (model != null)
                {
                    gaoxiaoDB.uc_zbcxinfo.SetDataByRegionInfo(obj, model);
                }
                (obj as WPF.MDI.MdiChild).Close();
            };

            dqdm_2015 fgPanel = new dqdm_2015();
            fgPanel.IsModal = true;
            fgPanel.Width = 1000;
            fgPanel.Height = 600;
            fgPanel.BottomCtrlVisible = true;
            fgPanel.OnMouseDoubleClickHandler += onMouseComboBoxDoubleClickHandler;
            // The OK button bypasses the double-click lambda and writes straight into the same
            // condition control.
            fgPanel.OnOKHandler += gaoxiaoDB.uc_zbcxinfo.SetDataByRegionInfo;
            // The picker is loaded from the logged-in account's area code.
            fgPanel.LoadData(UserContext.Instance.Account.DQDM, false);
            // Adding the picker to this window's MDI container is what displays it.
            Container.Children.Add(fgPanel);
        }

        /// <summary>
        /// Same flow as the gaoxiaoDB handler, but the chosen region is written into fgaoxiaoDB's
        /// condition control.
        /// </summary>
        private void uc_zbcxinfo_AreaListCommdHandler2(string dqdm)
        {
            Action<object, ModelRegionInfo> onMouseComboBoxDoubleClickHandler = (obj, model) =>
            {
                if (model != null)
                {
                    fgaoxiaoDB.uc_zbcxinfo.SetDataByRegionInfo(obj, model);
                }
                (obj as WPF.MDI.MdiChild).Close();
            };

            dqdm_2015 fgPanel = new dqdm_2015();
            fgPanel.IsModal = true;
            fgPanel.Width = 1000;
            fgPanel.Height = 600;
            fgPanel.BottomCtrlVisible = true;
            fgPanel.OnMouseDoubleClickHandler += onMouseComboBoxDoubleClickHandler;
            fgPanel.OnOKHandler += fgaoxiaoDB.uc_zbcxinfo.SetDataByRegionInfo;
            fgPanel.LoadData(UserContext.Instance.Account.DQDM, false);
            Container.Children.Add(fgPanel);
        }

        #endregion

        /// <summary>
        /// Opens the entry tree for the codes carried in the event, whichever panel raised it.
        /// </summary>
        private void showJBLR(object sender,EventData data)
        {
            JblrTree uc = new JblrTree();
            uc.isShow = true;
            // The view is added to the container first, and then sized to the container's child
            // area so it fills the available space.
            base.Container.Children.Add(uc);
            uc.Width = base.Container.ChildContainerWidth;
            uc.Height = base.Container.ChildContainerHeight;
            uc.OwnerContainer = Container;
            // Passes the area code, then the unit code, and an empty string as the third argument.
            uc.Show(data.DQDM,data.DWDM,"");
        }

        #region 获取过录表

        private void ShowGuoLuBiaoAreaListCommandHandler()
        {//获取地区代码控件
            Action<object, ModelRegionInfo> onMouseComboBoxDoubleClickHandler = (obj, model) =>
            {
                if (model != null)
                {
                    OnOKSelectGuoLuBiaoDQDMHandler(obj, model);
                }
                (obj as WPF.MDI.MdiChild).Close();
            };
        }

        private void OnOKSelectGuoLuBiaoDQDMHandler(object obj, ModelRegionInfo arg2)
        {
        }

        private void OnMouseDoubleClickGLBTableListExecute(System.Windows.Input.MouseButtonEventArgs e)
        {
            DataGridRow row = GetDataGridRow(e);
        }

        private void glbIndicatorWindow_OnOkHandler(ObservableCollection<ModelGLBIndicator> arg1, ModelGLBInfo arg2)
        {
        }

        #endregion

        #region 采用表格框选中进行查阅


        /// <summary>
        /// 获取DataGrid行控件
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private DataGridRow GetDataGridRow(MouseButtonEventArgs e)
        {
            var grid = e.Source as System.Windows.Controls.DataGrid;
            if (grid == null) return null;
            //获取当前坐标
            System.Windows.Point point = e.GetPosition(grid);
            //根据坐标返回单元格对象
            IInputElement element = grid.InputHitTest(point);
            DependencyObject obj = element as DependencyObject;
            // Walks parent by parent. If no ancestor is a row, obj ends as null and the cast below
            // yields null.
            while (obj != null)
            {
                if (obj is System.Windows.Controls.DataGridRow)
                {
                    break;
                }
                else
                {
                    obj = VisualTreeHelper.GetParent(obj);
                }
            }
            return obj as System.Windows.Controls.DataGridRow;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes this MDI window.
            base.Close();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            int index = tabCtrl.SelectedIndex;
            switch (index)
            {
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    break;
            }
        }

        #endregion

    }
}
