/*
 * Acts as a report query window with three tabbed query panels and opens every result or picker
 * window inside the shared Container. The constructor wires the panels' events to the handlers
 * here. MdiChild_Loaded fills the table lists and picks the starting tab, and btnOk_Click runs a
 * query based on the selected tab. Region pickers are RegionSelectDialog instances: a double-click
 * forwards the chosen region to a panel and closes the dialog, while OK only forwards it. Record
 * tables take two steps: choosing a table opens an indicator dialog, and that dialog's OK opens
 * the presentation window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Beldevo.Module2015.GlbTableNameList;
using Beldevo.Model;
using Beldevo.Model._2015;
using Beldevo.Common;
using Beldevo.Configuration;
using Beldevo.Module;
using IxvoLia.JTableLibUnity;
using Beldevo.DataTransService;
using GalaSoft.MvvmLight.Command;
using Beldevo.Model.Enums;
using IxvoLia.Model;
using Beldevo.Module2015.Region;
using Beldevo.Module2015.ksdh;
using ModelRegionInfo = Beldevo.Model._2015.ModelRegionInfo;

namespace Beldevo.Module2015.ReportQuery
{
    /// <summary>
    /// bbcx_2015.xaml 的交互逻辑
    /// </summary>
    public partial class bbcx_2015 : WPF.MDI.MdiChild
    {
        public bbcx_2015()
        {
            InitializeComponent();

            // The record-table panel is wired only when its ViewModel exists; some handlers below
            // check for this again before using it.
            if (this.ucGlbcx.ViewModel != null)
            {
                this.ucGlbcx.ViewModel.CommandOnMouseDoubleClickGLBTableList = new RelayCommand<MouseButtonEventArgs>(OnMouseDoubleClickGLBTableListExecute);
                // Removing before adding leaves exactly one subscription of each handler, however
                // many times this runs.
                this.ucGlbcx.ViewModel.SelectDQDMHandler -= ShowGuoLuBiaoAreaListCommandHandler;
                this.ucGlbcx.ViewModel.SelectDQDMHandler += ShowGuoLuBiaoAreaListCommandHandler;

                this.ucGlbcx.glbTableNameList.OnGLBInfoSelectedChangedHandler -= OnSelectedGLBInfoChanged;
                this.ucGlbcx.glbTableNameList.OnGLBInfoSelectedChangedHandler += OnSelectedGLBInfoChanged;
            }

            this.ucZbcx.uc_zbcxinfo.AreaListCommdHandler += uc_zbcxinfo_AreaListCommdHandler;
            this.ucZbcx.uc_zbcxinfo.ZBCXInforOKCommdHandler += ShowZongBiaoCommandHandler;

            this.ucFxbcx.FxbInfoControl.AreaListCommdHandler += uc_fxbcxinfo_AreaListCommdHandler;
            this.ucFxbcx.FxbInfoControl.FXBCXInforOKCommdHandler -= ShowFenXiBiaoCommdHandler;
            this.ucFxbcx.FxbInfoControl.FXBCXInforOKCommdHandler += ShowFenXiBiaoCommdHandler;
        }

        #region 事件

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "报表查询";

            if (this.ucGlbcx.ViewModel != null)
            {
                // The table-name list is loaded under the same ViewModel guard as the
                // constructor's wiring.
                this.ucGlbcx.glbTableNameList.LoadGLBTableNameList();
            }

            // The record-table panel is given this window's Container, so both share the same MDI
            // host.
            this.ucGlbcx.Container = this.Container;

            this.ucZbcx.uc_zbinfolist.Load();
            this.ucFxbcx.uc_fxbtablelist.Load(false);
            // The starting tab comes from the static ViewModelKuaiSuDaoHang.intTabNum; indexes 0
            // to 2 match the cases in btnOk_Click.
            this.tabCtrl.SelectedIndex = ViewModelKuaiSuDaoHang.intTabNum;
        }

        /// <summary>
        /// 过录表选择的过录表变化事件处理函数
        /// </summary>
        /// <param name="glbInfo">选择的过录表信息</param>
        private void OnSelectedGLBInfoChanged(ModelGLBInfo glbInfo)
        {
            if (this.ucGlbcx.ViewModel == null)
            {
                return;
            }

            // The selection is stored on the ViewModel first because both the info control below
            // and btnOk_Click read SelectedGLBInfo from there.
            this.ucGlbcx.ViewModel.SelectedGLBInfo = glbInfo;

            // 更新过录表的以拓扑表名为标题的信息
            this.ucGlbcx.glbInfoCtrl.LinkedGLBInfo = this.ucGlbcx.ViewModel.SelectedGLBInfo;
            this.ucGlbcx.glbInfoCtrl.OnGLBInfoChanged();

            // 表名为 z1 或 z1f 时，切换取数类型
            string tableName = this.ucGlbcx.ViewModel.SelectedGLBInfo.TableName.ToLower();
            // ToLower makes the check case-insensitive: a TableName of "Z1F" becomes "z1f" and
            // forces QuShuLeiXing.HeJi, while any other table keeps the current data type.
            if (tableName == "z1" || tableName == "z1f")
            {
                this.ucGlbcx.ViewModel.QuShuLeiXing = QuShuLeiXing.HeJi;
            }
        }

        /// <summary>
        /// 查询带附：分析表展现命令处理函数
        /// </summary>
        private void ShowFenXiBiaoCommdHandler(string biaoti2, string DBname, string schdif,
            string dqdm, bool shengj,
        bool shij, bool xianj)
        {
            // The static FxbHelper.PresentForXZHZ flag is reset before each analysis-table window
            // is created, so every window opened here starts with it false.
            Beldevo.Year_2017_Rep.Common.FxbHelper.PresentForXZHZ = false;

            #region 弹出分析表前台界面
            fxbPresent_2015 FXBPresent = new fxbPresent_2015();
            FXBPresent.Height = 600;
            FXBPresent.Width = 1000;
            // The table description is taken from the list's current selection, not from the event
            // arguments, so that selection must still be the intended table when the panel fires
            // OK.
            FXBPresent.FenXiBiaoInfo = this.ucFxbcx.uc_fxbtablelist.SelectedFenXiBiaoInfo;
            this.Container.Children.Add(FXBPresent);
            // The window is added to the Container before LoadFXB runs, so it is already hosted
            // while loading.
            FXBPresent.LoadFXB(biaoti2, DBname, schdif, shengj, shij, xianj, dqdm, false);
            #endregion
        }

        /// <summary>
        /// 查询带附：总表展现命令处理函数
        /// </summary>
        private void ShowZongBiaoCommandHandler(string dqdm, string lsjb, string DBname, double Moneychange)
        {
            zbPresent_2015 zongBiaoPresent = new zbPresent_2015();
            zongBiaoPresent.Width = 1200;
            zongBiaoPresent.Height = 600;
            // As with analysis tables, the table description comes from the list's current
            // selection.
            zongBiaoPresent.ZongBiaoInfo = this.ucZbcx.uc_zbinfolist.SelectedZongBiaoInfo;
            this.Container.Children.Add(zongBiaoPresent);
            zongBiaoPresent.Load(dqdm, DBname, lsjb, Moneychange, true, false);
        }

        /// <summary>
        /// 查询带附：分析表地区选择命令处理函数
        /// </summary>
        /// <param name="dqdm">要查询的地区代码</param>
        private void uc_fxbcxinfo_AreaListCommdHandler(string dqdm)
        {
            string dqdm2 = dqdm;
            // Restricts the starting region to the user's own area. For an account code of "32", a
            // requested "3201" is kept, but "11" is replaced by "32". An account code of "00", or
            // no account at all, leaves the requested code unchanged.
            if (UserContext.Instance.Account != null
                && UserContext.Instance.Account.DQDM != "00"
                && !dqdm2.StartsWith(UserContext.Instance.Account.DQDM))
            {
                dqdm2 = UserContext.Instance.Account.DQDM;
            }

            // Double-click callback: a non-null region is passed to the panel, and the dialog (the
            // sender cast to MdiChild) is closed in every case.
            Action<Object, ModelRegionInfo> action = (obj, model) =>
                {
                    if (model != null)
                    {
                        this.ucFxbcx.FxbInfoControl.SetDataByRegionInfo(obj, model);
                    }
                    var child = obj as WPF.MDI.MdiChild;
                    child.Close();
                };

            RegionSelectDialog areaListFXB = new RegionSelectDialog();
            areaListFXB.IsModal = true;
            areaListFXB.Width = 1000;
            areaListFXB.Height = 600;
            areaListFXB.BottomCtrlVisible = true;
            areaListFXB.OnMouseDoubleClickHandler += action;
            // The OK callback passes the region straight to the panel and does not close the
            // dialog here.
            areaListFXB.OnOKHandler += this.ucFxbcx.FxbInfoControl.SetDataByRegionInfo;
            // Data is loaded before the dialog is added to the Container.
            areaListFXB.LoadData(dqdm2, false);

            this.Container.Children.Add(areaListFXB);
        }

        /// <summary>
        /// 查询带附：总表地区选择命令处理函数
        /// </summary>
        /// <param name="dqdm">要查询的地区代码</param>
        private void uc_zbcxinfo_AreaListCommdHandler(string dqdm)
        {
            string dqdm2 = dqdm;
            // Same region restriction as the analysis-table picker, applied to the total-table
            // panel.
            if (UserContext.Instance.Account != null
                && UserContext.Instance.Account.DQDM != "00"
                && !dqdm2.StartsWith(UserContext.Instance.Account.DQDM))
            {
                dqdm2 = UserContext.Instance.Account.DQDM;
            }

            Action<Object, ModelRegionInfo> action = (obj, model) =>
            {
                if (model != null)
                {
                    this.ucZbcx.uc_zbcxinfo.SetDataByRegionInfo(obj, model);
                }
                var child = obj as WPF.MDI.MdiChild;
                child.Close();
            };
            RegionSelectDialog areaListZB = new RegionSelectDialog();
            areaListZB.IsModal = true;
            areaListZB.Width = 1000;
            areaListZB.Height = 600;
            areaListZB.BottomCtrlVisible = true;
            areaListZB.OnMouseDoubleClickHandler += action;
            areaListZB.OnOKHandler += this.ucZbcx.uc_zbcxinfo.SetDataByRegionInfo;
            areaListZB.LoadData(dqdm2, false);
            this.Container.Children.Add(areaListZB);
        }

        /// <summary>
        /// 过录表地区选择命令处理函数
        /// </summary>
        private void ShowGuoLuBiaoAreaListCommandHandler()
        {
            // A double-click goes through OnOKSelectGuoLuBiaoDQDMHandler, the same handler as the
            // OK button, and then closes the dialog.
            Action<Object, ModelRegionInfo> action = (obj, model) =>
                {
                    if (model != null)
                    {
                        OnOKSelectGuoLuBiaoDQDMHandler(obj, model);
                    }
                    var child = obj as WPF.MDI.MdiChild;
                    child.Close();
                };
            RegionSelectDialog areaListComGLB = new RegionSelectDialog();
                        areaListComGLB.IsModal = true;
            areaListComGLB.Width = 1000;
            areaListComGLB.Height = 600;
            areaListComGLB.BottomCtrlVisible = true;
            areaListComGLB.OnMouseDoubleClickHandler += action;
            areaListComGLB.OnOKHandler -= OnOKSelectGuoLuBiaoDQDMHandler;
            areaListComGLB.OnOKHandler += OnOKSelectGuoLuBiaoDQDMHandler;
            // This picker always starts from the logged-in account's region code rather than from
            // a code passed in.
            areaListComGLB.LoadData(UserContext.Instance.Account.DQDM, false);

            this.Container.Children.Add(areaListComGLB);
        }

        /// <summary>
        /// 过录表地区选择命令处理函数
        /// </summary>
        private void OnOKSelectGuoLuBiaoDQDMHandler(object obj, ModelRegionInfo arg2)
        {
            // A null region or a missing ViewModel leaves the current region selection as it is.
            if (arg2 == null || this.ucGlbcx.ViewModel == null)
            {
                return;
            }

            // The code, the name and the whole region object are updated together, so DQDM and
            // DQMC stay consistent with SelectedRegionInfo.
            this.ucGlbcx.ViewModel.DQDM = arg2.DQDM;
            this.ucGlbcx.ViewModel.DQMC = arg2.DQMC;
            this.ucGlbcx.ViewModel.SelectedRegionInfo = arg2;
        }

        /// <summary>
        /// 打开带附表时双击选择们的处理函数
        /// </summary>
        /// <param name="e">鼠标事件参数</param>
        private void OnMouseDoubleClickGLBTableListExecute(MouseButtonEventArgs e)
        {
            // Double-clicks that land outside a data row yield null and are ignored.
            DataGridRow row = this.GetDataGridRow(e);
            if (row == null)
            {
                return;
            }

            // 先检查选择的地区代码
            if (string.IsNullOrEmpty(this.ucGlbcx.ViewModel.DQDM))
            {
                MessageBox.Show(Application.Current.MainWindow, "地区代码不能为空，请设置！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            glbSelectIndicatorsWindowDialog_2015 glbIndicatorWindow = new glbSelectIndicatorsWindowDialog_2015();
            // The clicked row's data item becomes the dialog's GLBInfo, and its DQDM is
            // overwritten with the panel's region code so the indicator dialog uses the region
            // chosen on the panel.
            glbIndicatorWindow.GLBInfo = row.DataContext as ModelGLBInfo;
            glbIndicatorWindow.GLBInfo.DQDM = this.ucGlbcx.ViewModel.DQDM;
            glbIndicatorWindow.IsModal = true;
            // Unsubscribing first keeps a single OK handler on the new dialog.
            glbIndicatorWindow.OnOkHandler -= glbIndicatorWindow_OnOkHandler;
            glbIndicatorWindow.OnOkHandler += glbIndicatorWindow_OnOkHandler;
            this.Container.Children.Add(glbIndicatorWindow);
        }

        /// <summary>
        /// 过录表查询指标选择窗口确定按钮返回处理函数
        /// </summary>
        /// <param name="indList">选择的指标列表</param>
        /// <param name="glbInfo">过录表信息</param>
        private void glbIndicatorWindow_OnOkHandler(System.Collections.ObjectModel.ObservableCollection<ModelGLBIndicator> indList, ModelGLBInfo glbInfo)
        {
            // Exceptions thrown while building or loading the presentation window are caught and
            // dropped. Because Add runs only after ShowGLBPresent, a failure leaves no window on
            // screen.
            try
            {
                glbPresentWindowDialog_2015 glbPresentWindow = new glbPresentWindowDialog_2015();
                glbPresentWindow.IsModal = true;
                glbPresentWindow.GLBInfo = glbInfo;
                glbPresentWindow.GLBIndicators = indList;
                glbPresentWindow.Width = 1000;
                glbPresentWindow.Height = 600;
                // Both panel enums are passed as integers; this is where the HeJi data type forced
                // for z1/z1f tables reaches the presentation.
                glbPresentWindow.ShowGLBPresent((int)this.ucGlbcx.ViewModel.GuoLuJiBie, (int)this.ucGlbcx.ViewModel.QuShuLeiXing);
                this.Container.Children.Add(glbPresentWindow);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 获得双击的DataGridRow
        /// </summary>
        /// <param name="e">双击时的事件参数</param>
        /// <returns>双击鼠标的行，为空时，则没有获得</returns>
        private DataGridRow GetDataGridRow(MouseButtonEventArgs e)
        {
            // Only events whose Source is the DataGrid itself are handled; any other source
            // returns null.
            DataGrid dataGrid = e.Source as DataGrid;
            if (dataGrid == null)
            {
                // 空，转置不处理
                return null;
            }

            Point point = e.GetPosition(dataGrid);
            // Hit-testing at the mouse position returns the innermost element under the cursor,
            // usually something inside a cell.
            IInputElement inputElement = dataGrid.InputHitTest(point);

            DependencyObject nextObject = inputElement as DependencyObject;
            // Walks up the visual tree until it reaches a DataGridRow. For example, a TextBlock in
            // a cell climbs through its DataGridCell to the row, while a column header reaches the
            // root without one and ends as null.
            while (nextObject != null)
            {
                if (nextObject is DataGridRow)
                {
                    break;
                }

                nextObject = System.Windows.Media.VisualTreeHelper.GetParent(nextObject);
            }

            if (nextObject == null)
            {
                return null;
            }
            else
            {
                return nextObject as DataGridRow;
            }
        }

        /// <summary>
        /// 索引表格查询面板取消按钮的点击事件处理函数，关闭查询界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 索引表格查询面板的确定按钮的点击事件处理函数，执行查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Each tab index starts its own kind of query; any index outside 0 to 2 does nothing.
            int curTabIndex = this.tabCtrl.SelectedIndex;
            switch (curTabIndex)
            {
                case 0:
                    // 执行查询总表命令的代码
                    this.ucZbcx.uc_zbcxinfo.ViewModel.OnOKCmd();
                    break;

                case 1:
                    // 过录表查询
                    // 先检查选择的地区代码
                    if (string.IsNullOrEmpty(this.ucGlbcx.ViewModel.DQDM))
                    {
                        MessageBox.Show(Application.Current.MainWindow, "地区代码不能为空，请设置！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }

                    // 检查选择的拓扑表
                    if (this.ucGlbcx.ViewModel.SelectedGLBInfo == null)
                    {
                        MessageBox.Show(Application.Current.MainWindow, "请选择查看的过录表项！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }

                    glbSelectIndicatorsWindowDialog_2015 glbIndicatorWindow = new glbSelectIndicatorsWindowDialog_2015();
                    glbIndicatorWindow.GLBInfo = this.ucGlbcx.ViewModel.SelectedGLBInfo;
                    // As on double-click, the chosen table's DQDM is overwritten with the panel's
                    // region code before the dialog opens.
                    glbIndicatorWindow.GLBInfo.DQDM = this.ucGlbcx.ViewModel.DQDM;
                    glbIndicatorWindow.IsModal = true;
                    glbIndicatorWindow.OnOkHandler -= glbIndicatorWindow_OnOkHandler;
                    glbIndicatorWindow.OnOkHandler += glbIndicatorWindow_OnOkHandler;
                    this.Container.Children.Add(glbIndicatorWindow);
                    break;

                case 2:
                    // 执行查询分析表的命令
                    this.ucFxbcx.FxbInfoControl.ViewModel.OnOkFXB();
                    break;

                default:
                    break;
            }
        }
        #endregion
    }
}
