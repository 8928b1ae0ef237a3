/*
 * Connects the three query panels of this MDI window (ZongBiaoPanel, GuoLuBiaoPanel,
 * FenXiBiaoPanel) to handlers that open more MDI children in the same Container: region pickers, a
 * school picker, an indicator dialog and the result windows. The constructor subscribes to panel
 * events after InitializeComponent has built the panels. MdiChild_Loaded then loads each panel's
 * list, gives GuoLuBiaoPanel this window's Container and picks the starting tab. Picked regions
 * and schools flow back into the panels through SetDataByRegionInfo, SetDataBySchoolinfo or the
 * GuoLuBiaoPanel view model. btnOk_Click dispatches on the selected tab, and for tab 1 the
 * indicator dialog's OK leads on to the present window.
 */
using DevExpress.Xpf.Grid;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using Beldevo.Year_2017_Rep.View.glbcx;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using WPF.MDI;
using IxvoLia.Configuration;

namespace Beldevo.Year_2017_Rep.View.bbcx
{
    /// <summary>
    /// 报表查询
    /// </summary>
    public partial class ReportQueryWindow : MdiChild
    {
        public ReportQueryWindow()
        {
            this.InitializeComponent();

            // The GuoLuBiaoPanel double-click command, region-pick event and table-selection event
            // are hooked up only when its ViewModel exists; otherwise none of the GuoLuBiao
            // handlers below are reached through these events.
            if (GuoLuBiaoPanel.ViewModel != null)
            {
                //添加发布的过录表事件
                GuoLuBiaoPanel.ViewModel.CommandOnMouseDoubleClickGLBTableList = new RelayCommand<MouseButtonEventArgs>(OnMouseDoubleClickGLBTableListExecute);
                // SelectDQDMHandler opens the region picker, whose result is written back by
                // OnOKSelectGuoLuBiaoDQDMHandler.
                GuoLuBiaoPanel.ViewModel.SelectDQDMHandler += ShowGuoLuBiaoAreaListCommandHandler;
                GuoLuBiaoPanel.glbTableNameList.OnGLBInfoSelectedChangedHandler += OnSelectedGLBInfoChanged;
            }

            //添加综合表查询的相关事件
            ZongBiaoPanel.uc_zbcxinfo.AreaListCommdHandler += uc_zbcxinfo_AreaListCommdHandler;
            // This event's string argument is a region code list used to filter the school picker.
            ZongBiaoPanel.uc_zbcxinfo.StringArgCommandHandler += uc_zbcxinfo_StringArgCommandHandler;
            ZongBiaoPanel.uc_zbcxinfo.ZBCXInforOKCommdHandler += ShowZongBiaoCommandHandler;

            //添加分析表查询的相关事件
            FenXiBiaoPanel.uc_fxbcxinfo.AreaListCommdHandler += uc_fxbcxinfo_AreaListCommdHandler;
            FenXiBiaoPanel.uc_fxbcxinfo.FXBCXInforOKCommdHandler += ShowFenXiBiaoCommdHandler;
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "报表查询";


            if (GuoLuBiaoPanel.ViewModel != null)
            {
                GuoLuBiaoPanel.glbTableNameList.LoadGLBTableNameList();
            }

            GuoLuBiaoPanel.Container = this.Container;
            ZongBiaoPanel.uc_zbinfolist.Load();
            FenXiBiaoPanel.uc_fxbtablelist.Load(false);
            

            // The starting tab comes from a static field on ViewModelKuaiSuDaoHang, so its value
            // must follow the tab order that btnOk_Click relies on (0, 1, 2).
            this.tabCtrl.SelectedIndex = View.ksdh.ViewModelKuaiSuDaoHang.intTabNum;
        }

        #region GLBInfo
        /// <summary>
        /// Runs when glbTableNameList's selection changes: the new item is stored on the view
        /// model, the same value is pushed into glbInfoCtrl, and that control is told to refresh.
        /// </summary>
        private void OnSelectedGLBInfoChanged(ModelGLBInfo glbInfo)
        {
            if (GuoLuBiaoPanel.ViewModel == null) return;

            GuoLuBiaoPanel.ViewModel.SelectedGLBInfo = glbInfo;
            GuoLuBiaoPanel.glbInfoCtrl.LinkedGLBInfo = GuoLuBiaoPanel.ViewModel.SelectedGLBInfo;
            GuoLuBiaoPanel.glbInfoCtrl.OnGLBInfoChanged();
            // Tables z1 and z1f, in any letter case, force the fetch type to HeJi; other tables
            // keep the current one. SelectedGLBInfo is null when the selection is cleared;
            // otherwise its TableName must not be null.
            if (GuoLuBiaoPanel.ViewModel.SelectedGLBInfo != null &&
                (GuoLuBiaoPanel.ViewModel.SelectedGLBInfo.TableName.ToLower() == "z1" || GuoLuBiaoPanel.ViewModel.SelectedGLBInfo.TableName.ToLower() == "z1f"))
            {
                GuoLuBiaoPanel.ViewModel.QuShuLeiXing = QuShuLeiXing.HeJi;
            }
        }
        #endregion



        #region FXBInfo
        /// <summary>
        /// Opens a FenXiBiaoPresentWindow for the table selected in uc_fxbtablelist, with index
        /// interpretation shown, and loads it from the event's values plus three values read from
        /// the filter panel's view model.
        /// </summary>
        private void ShowFenXiBiaoCommdHandler(string biaoti2, string DBname, string schdif, string dqdm, bool shengj, bool shij, bool xianj)
        {
            //控制显示指标含义还是指标汇总表样式
            Beldevo.Year_2017_Rep.Common.FxbHelper.PresentForXZHZ = false;
            FenXiBiaoPresentWindow fxbValue = new FenXiBiaoPresentWindow();
            fxbValue.Height = 600;
            fxbValue.Width = 1000;

            //显示指标解释
            if (fxbValue.DataContext is fxbPresentViewModel_2015)
            {
                ((fxbPresentViewModel_2015)fxbValue.DataContext).IndexInterpretationVisible = true;
            }

            fxbValue.FenXiBiaoInfo = this.FenXiBiaoPanel.uc_fxbtablelist.SelectedFenXiBiaoInfo;

            this.Container.Children.Add(fxbValue);
            // The filter panel's DataContext must be a fxbcxInfoViewModel_2015 with
            // SelectedFXBinfor set, or these reads throw.
            bool bIsInc=(FenXiBiaoPanel.uc_fxbcxinfo.DataContext  as fxbcxInfoViewModel_2015).IsZhongYangQiTaShouRuChecked;
            string sSelData = (FenXiBiaoPanel.uc_fxbcxinfo.DataContext as fxbcxInfoViewModel_2015).FXBSelectData;
            string sFenXiBiaoType = (FenXiBiaoPanel.uc_fxbcxinfo.DataContext as fxbcxInfoViewModel_2015).SelectedFXBinfor.BIAOTI2;
            // LoadFXB's order differs from this handler's: dqdm comes after the three level flags,
            // then a fixed false, the panel's checkbox, its selected data and the BIAOTI2 of the
            // selected item.
            fxbValue.LoadFXB(biaoti2, DBname, schdif, shengj, shij, xianj, dqdm, false, bIsInc, sSelData, sFenXiBiaoType);
        }
        #endregion

        #region ZBInfo
        /// <summary>
        /// Opens a modal zbPresent_2015 for the table selected in uc_zbinfolist; dwdm is null when
        /// the event omits it and is passed through unchanged.
        /// </summary>
        private void ShowZongBiaoCommandHandler(string dqdm,string lsjb,string DBname,double Moneychange,string dwdm = null)
        {
            zbPresent_2015 zbValue = new zbPresent_2015();

            zbValue.IsModal = true;
            zbValue.Width=1200;
            zbValue.Height=600;

            //显示指标解释
            if (zbValue.DataContext is zbPresentViewModel_2015)
            {
                ((zbPresentViewModel_2015)zbValue.DataContext).IndexInterpretationVisible = true;
            }

            zbValue.ZongBiaoInfo = ZongBiaoPanel.uc_zbinfolist.SelectedZongBiaoInfo;

            this.Container.Children.Add(zbValue);

            // The three options are read from the query panel at call time, so its DataContext
            // must be a zbcxInfoViewModel_2015.
            zbValue.Load(dqdm, DBname, lsjb, Moneychange, true, false, (ZongBiaoPanel.uc_zbcxinfo.DataContext as zbcxInfoViewModel_2015).IsZhongYangQiTaShouRuChecked,dwdm,
                           (ZongBiaoPanel.uc_zbcxinfo.DataContext as zbcxInfoViewModel_2015).IsRetainTwoDecimalChecked, (ZongBiaoPanel.uc_zbcxinfo.DataContext as zbcxInfoViewModel_2015).IsShowIndictorExplainChecked);

        }
        #endregion

        #region zbcxInfoViewModel_2015

        /// <summary>
        /// 选择地区代码
        /// </summary>
        /// <param name="dqdm"></param>
        private void uc_fxbcxinfo_AreaListCommdHandler(string dqdm)
        {
            string strDQDM = dqdm;

            //地区范围限制在当前用户所属地区之内
            if (UserContext.Instance.Account != null && UserContext.Instance.Account.DQDM != "00" && !strDQDM.StartsWith(UserContext.Instance.Account.DQDM))
            {
                strDQDM = UserContext.Instance.Account.DQDM;
            }

            // A double-click applies a non-null region and then closes the picker, with obj being
            // the picker itself; OK goes straight to SetDataByRegionInfo, so this lambda's close
            // does not run on OK.
            Action<object, IxvoLia.Model.ModelRegionInfo> ModelRegionInfoHandle = (obj, model) =>
            {
                if (model != null)
                {
                    FenXiBiaoPanel.uc_fxbcxinfo.SetDataByRegionInfo(obj, model);
                }
                (obj as WPF.MDI.MdiChild).Close();
            };

            View.dqdm.dqdm_2015 dqdmList = new View.dqdm.dqdm_2015();
            dqdmList.IsModal = true;
            dqdmList.Width = 1000;
            dqdmList.Height = 600;
            dqdmList.BottomCtrlVisible = true;
            dqdmList.OnMouseDoubleClickHandler += ModelRegionInfoHandle;
            dqdmList.OnOKHandler += FenXiBiaoPanel.uc_fxbcxinfo.SetDataByRegionInfo;
            // The picker is rooted at the possibly narrowed code, not at the raw argument.
            dqdmList.LoadData(strDQDM, false);
            this.Container.Children.Add(dqdmList);
        }

        /// <summary>
        /// 选择学校代码
        /// </summary>
        /// <param name="dqdm"></param>
        private void uc_zbcxinfo_StringArgCommandHandler(string dqdm)
        {
            Action<object, IxvoLia.Model.ModelSchoolInfo> schoolInfoHandle = (obj, model) =>
            {
                if (model != null)
                {
                    ZongBiaoPanel.uc_zbcxinfo.SetDataBySchoolinfo(obj, model);
                }
                (obj as WPF.MDI.MdiChild).Close();

            };

            //多选学校界面
            View.xxdm.xxdmsingle_2015 xxdmSingleList = new View.xxdm.xxdmsingle_2015();
            string[] dqdms = null;
            if (!string.IsNullOrEmpty(dqdm))
            {
                // Splits on both the ASCII and the full-width comma and drops empties:
                // "3201,，3202" gives ["3201", "3202"]. A null or empty argument leaves dqdms null,
                // and LoadData receives that null.
                dqdms = dqdm.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
            }

            xxdmSingleList.LoadData(dqdms, false);
            xxdmSingleList.IsModal = true;
            xxdmSingleList.OnMouseDoubleClickHandler += schoolInfoHandle;
            // Double-click and OK share the same lambda, so OK also closes the school picker.
            xxdmSingleList.OnOKHandler += schoolInfoHandle;
            this.Container.Children.Add(xxdmSingleList);
        }

        /// <summary>
        /// 选择地区代码
        /// </summary>
        /// <param name="dqdm"></param>
        private void uc_zbcxinfo_AreaListCommdHandler(string dqdm)
        {
            Action<object, IxvoLia.Model.ModelRegionInfo> ModelRegionInfoHandle = (obj, model) =>
            {
                if (model != null)
                {
                    ZongBiaoPanel.uc_zbcxinfo.SetDataByRegionInfo(obj, model);
                }
                (obj as WPF.MDI.MdiChild).Close();

            };

            View.dqdm.dqdm_2015 dqdmList = new View.dqdm.dqdm_2015();
            dqdmList.IsModal = true;
            dqdmList.Width = 1000;
            dqdmList.Height = 600;
            dqdmList.BottomCtrlVisible = true;
            dqdmList.OnMouseDoubleClickHandler += ModelRegionInfoHandle;
            dqdmList.OnOKHandler += ZongBiaoPanel.uc_zbcxinfo.SetDataByRegionInfo;

            // Unlike the FenXiBiao picker, this list is always rooted at the account's own DQDM,
            // and Account is read without a null check, so a logged-in account is a precondition.
            dqdmList.LoadData(UserContext.Instance.Account.DQDM, false);
            this.Container.Children.Add(dqdmList);

        }
        #endregion

        #region Deal with guoLuBiaoList
        /// <summary>
        /// 显示地区列表的命令处理
        /// </summary>
        private void ShowGuoLuBiaoAreaListCommandHandler()
        {
            // Both paths end in OnOKSelectGuoLuBiaoDQDMHandler; only the double-click path closes
            // the picker here.
            Action<object, IxvoLia.Model.ModelRegionInfo> ModelRegionInfoHandle = (obj, model) =>
            {
                if (model != null)
                {
                    OnOKSelectGuoLuBiaoDQDMHandler(obj, model);
                }
                (obj as WPF.MDI.MdiChild).Close();

            };

            View.dqdm.dqdm_2015 dqdmList = new View.dqdm.dqdm_2015();
            dqdmList.IsModal = true;
            dqdmList.Width = 1000;
            dqdmList.Height = 600;
            dqdmList.BottomCtrlVisible = true;
            dqdmList.OnMouseDoubleClickHandler += ModelRegionInfoHandle;
            dqdmList.OnOKHandler += OnOKSelectGuoLuBiaoDQDMHandler;
            dqdmList.LoadData(UserContext.Instance.Account.DQDM, false);
            this.Container.Children.Add(dqdmList);
        }


        /// <summary>
        /// Copies the picked region's code and name into the GuoLuBiaoPanel view model; a null
        /// region or missing view model leaves it unchanged. The DQDM set here is what the
        /// double-click and OK checks require.
        /// </summary>
        private void OnOKSelectGuoLuBiaoDQDMHandler(object obj, IxvoLia.Model.ModelRegionInfo arg2)
        {
            if (arg2 == null || GuoLuBiaoPanel.ViewModel==null) return;
            GuoLuBiaoPanel.ViewModel.DQDM = arg2.DQDM;
            GuoLuBiaoPanel.ViewModel.DQMC = arg2.DQMC;

            //同步选中的地区信息
            GuoLuBiaoPanel.ViewModel.SelectedRegionInfo = arg2;

        }

        #endregion

        #region GLBInfo.GLBTableList

        /// <summary>
        /// Finds the clicked DataGridRow, requires a region code already set through the picker,
        /// then opens the indicator dialog for that row's ModelGLBInfo. Clicks that hit no row do
        /// nothing.
        /// </summary>
        private void OnMouseDoubleClickGLBTableListExecute(MouseButtonEventArgs e)
        {
            System.Windows.Controls.DataGridRow row = GetDataGridRow(e);
            if (row == null) return;
            if (string.IsNullOrEmpty(GuoLuBiaoPanel.ViewModel.DQDM))
            {
                MessageBox.Show(Application.Current.MainWindow, "地区代码不能为空，请设置！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            View.glbcx.glbSelectIndicatorsWindowDialog_2015 selectIndicatorWindow = new View.glbcx.glbSelectIndicatorsWindowDialog_2015();
            selectIndicatorWindow.GLBInfo = row.DataContext as ModelGLBInfo;
            // The region code is stamped onto the GLBInfo handed to the dialog, so the indicator
            // and present windows receive the selected region with the table.
            selectIndicatorWindow.GLBInfo.DQDM = GuoLuBiaoPanel.ViewModel.DQDM;
            selectIndicatorWindow.IsModal = true;
            selectIndicatorWindow.OnOkHandler += glbIndicatorWindow_OnOkHandler;
            this.Container.Children.Add(selectIndicatorWindow);
        }

        /// <summary>
        /// Receives the chosen indicators and table from the dialog and opens the present window,
        /// passing level and fetch type as their int enum values.
        /// </summary>
        private void glbIndicatorWindow_OnOkHandler(ObservableCollection<ModelGLBIndicator> arg1, ModelGLBInfo arg2)
        {
            View.glbcx.glbPresentWindowDialog_2015 presentGLBWindow = new View.glbcx.glbPresentWindowDialog_2015();
            presentGLBWindow.IsModal = true;
            presentGLBWindow.GLBInfo = arg2;
            presentGLBWindow.GLBIndicators = arg1;
            presentGLBWindow.Width = 1000;
            presentGLBWindow.Height = 600;
            presentGLBWindow.ShowGLBPresent(
                (int)GuoLuBiaoPanel.ViewModel.GuoLuJiBie,
                (int)GuoLuBiaoPanel.ViewModel.QuShuLeiXing,
                GuoLuBiaoPanel.glbInfoCtrl.checkBoxContainsZhongYangQiTaShouRu.IsChecked.Value);

            this.Container.Children.Add(presentGLBWindow);
        }

        /// <summary>
        /// Hit-tests the mouse position inside the DataGrid that raised the event and walks up the
        /// visual tree to the nearest DataGridRow. It returns null when the source is not a
        /// System.Windows.Controls.DataGrid, when nothing is hit, or when no row is an ancestor, as
        /// with a click on a column header.
        /// </summary>
        private DataGridRow GetDataGridRow(MouseButtonEventArgs e)
        {
            DataGrid master = e.Source as DataGrid;
            if (master == null) return null;
            Point mousePosition = e.GetPosition(master);
            IInputElement inputElement = master.InputHitTest(mousePosition);
            DependencyObject parent = inputElement as DependencyObject;
            while (parent != null)
            {
                if (parent is DataGridRow) break;
                parent = VisualTreeHelper.GetParent(parent);
            }
            if (parent == null) return null;
            return parent as DataGridRow;
        }
        #endregion

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Index 0 is handled by ZongBiaoPanel, 1 by GuoLuBiaoPanel and 2 by FenXiBiaoPanel;
            // any other index does nothing.
            int selectIndex = this.tabCtrl.SelectedIndex;
            switch (selectIndex)
            {
                case 0://综合表
                    ZongBiaoPanel.uc_zbcxinfo.ViewModel.OnOKCmd();
                    break;
                case 1://过录表
                    // Tab 1 follows the double-click path but takes the table from SelectedGLBInfo
                    // rather than a grid row, so it also requires a selection.
                    if (string.IsNullOrEmpty(GuoLuBiaoPanel.ViewModel.DQDM))
                    {
                        MessageBox.Show(Application.Current.MainWindow, "地区代码不能为空，请设置！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }
                    if (GuoLuBiaoPanel.ViewModel.SelectedGLBInfo == null)
                    {
                        MessageBox.Show(Application.Current.MainWindow, "请选择查看的过录表项！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }
                    View.glbcx.glbSelectIndicatorsWindowDialog_2015 selectIndicatorWindow = new View.glbcx.glbSelectIndicatorsWindowDialog_2015();
                    selectIndicatorWindow.GLBInfo = GuoLuBiaoPanel.ViewModel.SelectedGLBInfo;
                    selectIndicatorWindow.GLBInfo.DQDM = GuoLuBiaoPanel.ViewModel.DQDM;
                    selectIndicatorWindow.IsModal = true;
                    selectIndicatorWindow.OnOkHandler += glbIndicatorWindow_OnOkHandler;
                    this.Container.Children.Add(selectIndicatorWindow);
                    break;
                case 2://分析表
                    FenXiBiaoPanel.uc_fxbcxinfo.ViewModel.OnOkFXB();
                    break;
            }
        }


    }
}
