/*
 * Hosts an MDI child window that loads an analysis table into a spreadsheet, marks flagged cells,
 * and opens dialogs to record a reason for a value or to run a single-indicator check. The window
 * builds FxbSingleJYViewModel in the constructor and makes it the DataContext, and calls it for
 * data loading, error navigation, tooltips and cell backgrounds. The view model's loading,
 * progress and cancel events are forwarded to the host through public Action fields; these are
 * attached on Loaded and detached on Unloaded. Both dialog paths first turn the active spreadsheet
 * column into an indicator code through getXuHao, and they stop if no code results. A modal region
 * picker writes the chosen region back into the view model's DQDM and DQMC.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Beldevo.Year_2017_Rep.Common;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Fxbjy;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model;
using Beldevo.Year_2017_Rep.View.fxbjy;
using GalaSoft.MvvmLight.Messaging;
using WPF.MDI;
using System.Windows.Controls.Primitives;
using IxvoLia.Configuration;
using IxvoLia.JTableLib;
using Beldevo.Year_2017_Rep.View.fxbjy.Model;
using Beldevo.Year_2017_Rep.View.fxbjy.Utils;
using IxvoLia.JTableLibUnity;
using IxvoLia.BusinessRelatedControl;

using InfoArchList = System.Collections.Generic.List<IxvoLia.Model.ModelFXBInfo>;
using GrapeCity.Windows.SpreadSheet.Data;

namespace Beldevo.Year_2017_Rep.View.fxbjy
{
    /// <summary>
    /// 分析表单表校验
    /// </summary>
    public partial class FxbSingleJY : MdiChild
    {
        #region 集合

        /// <summary>
        /// Created once in the constructor and set as DataContext; the loading, error-navigation,
        /// tooltip and background calls in this window all go through it.
        /// </summary>
        FxbSingleJYViewModel ViewModel { get; set; }

        /// <summary>
        /// Invoked by ViewModel_CloseexcelCmdHandler only when a host has assigned it; otherwise
        /// the notification is dropped.
        /// </summary>
        public Action CloseexcelCommdHandler;

        /// <summary>
        /// Host callback run when the view model raises LoadCancel, while the subscription made in
        /// UserControl_Loaded is in place.
        /// </summary>
        public Action ViewLoadCancel;

        /// <summary>
        /// Receives the view model's LoadingFXB flag unchanged, so the host can show or hide its
        /// own loading indicator.
        /// </summary>
        public Action<bool> ViewLoadingFXB;

        /// <summary>
        /// Receives the view model's progress updates, a numeric value and a text, forwarded
        /// unchanged.
        /// </summary>
        public Action<double, string> ViewSetFXBProBar;

        /// <summary>
        /// Raised with a region code when the view model raises AreaListCmdHandler; after Loaded,
        /// the same view-model event also opens the region picker in
        /// uc_fxbcxinfo_AreaListCommdHandler.
        /// </summary>
        public event Action<string> AreaListCommdHandler;

        /// <summary>
        /// 要打开的指标
        /// </summary>
        public ModelFXBInfo FenXiBiaoInfo { get; set; }

        /// <summary>
        /// Table name to preselect in FxbList; it is read in UserControl_Loaded, so it must be set
        /// before the window loads, and it is matched without regard to case.
        /// </summary>
        public string tableName { get; set; }

        #endregion

        #region 构造方法

        public FxbSingleJY()
        {
            InitializeComponent();
            ViewModel = new FxbSingleJYViewModel();
            this.DataContext = ViewModel;

            // Removing first keeps the forwarding handler from being attached twice; removing a
            // handler that is not attached has no effect.
            ViewModel.AreaListCmdHandler -= new Action<string>(ViewModel_AreaListCmdHandler);
            ViewModel.AreaListCmdHandler += new Action<string>(ViewModel_AreaListCmdHandler);

            // The starting region is the logged-in account's region; the region picker can later
            // replace DQDM and DQMC through SetDataByRegionInfo.
            ViewModel.DQDM = UserContext.Instance.AccountRegionInfo.DQDM;
            ViewModel.DQMC = UserContext.Instance.AccountRegionInfo.DQMC;
            ViewModel.AllFxbCheck = true;
            ViewModel.setFxbZhuBiao();
        }

        /// <summary>
        /// 根据分析表英文名称来确定当前所选分析表表名
        /// </summary>
        /// <param name="fxbname"></param>
        public void setCurrentSelectedFxbInfo(string fxbname)
        {
            // A null or empty name leaves the current selection untouched.
            if (string.IsNullOrEmpty(fxbname))
            {
                return;
            }
            foreach (FXBInfoModel info in FxbList.Items)
            {
                // Both sides are upper-cased, so "f06x" matches "F06X"; the first matching item
                // wins and the loop stops.
                if (info.TableName.ToUpper() == fxbname.ToUpper())
                {
                    ViewModel.SelectedFxbInfoModel = info;
                    return;
                }
            }
           
        }


        /// <summary>
        /// 分析表加载初始化
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="shengj"></param>
        /// <param name="shij"></param>
        /// <param name="xianj"></param>
        /// <param name="dqdm"></param>
        /// <param name="FXBwrite"></param>
        /// <param name="addZhongYangQiTaShouRu"></param>
        /// <returns></returns>
        public bool LoadFXBInit(string biaoti2, string DBName, string schodif, bool shengj, bool shij, bool xianj, string dqdm, bool FXBwrite = false, bool addZhongYangQiTaShouRu = false)
        {
            // Same steps as LoadFXB except for the table match: here DBName is upper-cased before
            // it is compared with TableName, so callers may pass any case.
            try
            {
                ViewModel.Init();
                ViewModel.IsLoadingFXBVisible = true;
                ViewModel.IsJiaoYans = true;

                // If no model matches, SelectedFxbInfoModel is not assigned here and loading
                // continues anyway.
                foreach (var model in ViewModel.FxbInfoModelList)
                {
                    if (model.TableName == DBName.ToUpper())
                    {
                        ViewModel.SelectedFxbInfoModel = model;
                        break;
                    }
                }

                // Resource keys come from the normalized table name: a getTableName result of
                // "f06x" looks up "F06Xssxml" and "F06Xmapping". GetObject returns null when no
                // such resource exists.
                string resourceName = string.Format("{0}ssxml", Utils.CommonUtil.getTableName(DBName).ToUpper());
                byte[] target = (byte[])Beldevo.Year_2017_Rep.View.Properties.Resources.ResourceManager.GetObject(resourceName);

                string mappingName = string.Format("{0}mapping", Utils.CommonUtil.getTableName(DBName).ToUpper());
                byte[] xmlMap = (byte[])Beldevo.Year_2017_Rep.View.Properties.Resources.ResourceManager.GetObject(mappingName);

                // Both resources are required; if either is missing, a message is shown and false
                // is returned before the view model is asked to load.
                if (target == null)
                {
                    MessageBox.Show(Application.Current.MainWindow, "EXCEL配置文件为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    return false;
                }
                if (xmlMap == null)
                {
                    MessageBox.Show(Application.Current.MainWindow, "Mapping配置文件为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    return false;
                }

                ViewModel.IsAddZhongYangQiTaShouRu = addZhongYangQiTaShouRu;
                // The spreadsheet control itself is handed to the view model to fill; true means
                // only that the request was made without an exception.
                ViewModel.LoadFXB(biaoti2, gcSpreadSheet, schodif, shengj, shij, xianj, dqdm, DBName, target, xmlMap, FXBwrite);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from Init, the resource lookup or LoadFXB hides the loading
                // indicator and is shown in a message instead of propagating, so callers see only
                // false.
                ViewModel.IsLoadingFXBVisible = false;
                MessageBox.Show(Application.Current.MainWindow, "分析表加载失败：" + ex.Message, "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }
        }

        /// <summary>
        /// 查询分析表数据
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="shengj"></param>
        /// <param name="shij"></param>
        /// <param name="xianj"></param>
        /// <param name="dqdm"></param>
        /// <param name="FXBwrite"></param>
        /// <param name="addZhongYangQiTaShouRu"></param>
        /// <returns></returns>
        public bool LoadFXB(string biaoti2, string DBName, string schodif, bool shengj, bool shij, bool xianj, string dqdm, bool FXBwrite = false, bool addZhongYangQiTaShouRu = false)
        {
            // TableName must equal DBName exactly here; query upper-cases the name before it calls
            // this method.
            try
            {
                ViewModel.Init();
                ViewModel.IsLoadingFXBVisible = true;
                ViewModel.IsJiaoYans = true;
               
                foreach (var model in ViewModel.FxbInfoModelList)
                {
                    if (model.TableName == DBName)
                    {
                        ViewModel.SelectedFxbInfoModel = model;
                        break;
                    }
                }

                string resourceName = string.Format("{0}ssxml", Utils.CommonUtil.getTableName(DBName).ToUpper());
                byte[] target = (byte[])Beldevo.Year_2017_Rep.View.Properties.Resources.ResourceManager.GetObject(resourceName);

                string mappingName = string.Format("{0}mapping", Utils.CommonUtil.getTableName(DBName).ToUpper());
                byte[] xmlMap = (byte[])Beldevo.Year_2017_Rep.View.Properties.Resources.ResourceManager.GetObject(mappingName);

                if (target == null)
                {
                    MessageBox.Show(Application.Current.MainWindow, "EXCEL配置文件为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    return false;
                }
                if (xmlMap == null)
                {
                    MessageBox.Show(Application.Current.MainWindow, "Mapping配置文件为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    return false;
                }

                ViewModel.IsAddZhongYangQiTaShouRu = addZhongYangQiTaShouRu;
                ViewModel.LoadFXB(biaoti2, gcSpreadSheet, schodif, shengj, shij, xianj, dqdm, DBName, target, xmlMap, FXBwrite);
                return true;
            }
            catch(Exception e)
            {
                ViewModel.IsLoadingFXBVisible = false;
                MessageBox.Show(Application.Current.MainWindow, "分析表加载失败：" + e.Message, "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }
        }



        /// <summary>
        /// Forwards to the host's CloseexcelCommdHandler, if one is assigned.
        /// </summary>
        private void ViewModel_CloseexcelCmdHandler()
        {
            if (CloseexcelCommdHandler != null)
            {
                CloseexcelCommdHandler();
            }
        }

        private void ViewModel_LoadCancel()
        {
            if (ViewLoadCancel != null)
            {
                ViewLoadCancel();
            }
        }

        #endregion

        #region 事件

        #region 页面事件

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Any running view-model work is cancelled before the forwarding handlers attached in
            // UserControl_Loaded are removed.
            this.Cancel();
            ViewModel.LoadingFXB -= new Action<bool>(ViewModel_LoadingFXB);
            ViewModel.CloseexcelCmdHandler -= new Action(ViewModel_CloseexcelCmdHandler);
            ViewModel.LoadCancel -= new Action(ViewModel_LoadCancel);
            ViewModel.SetFXBProBar -= new Action<double, string>(ViewModel_SetFXBProBar);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Each remove-then-add pair keeps repeated Loaded events from stacking duplicate
            // handlers.
            ViewModel.LoadCancel -= new Action(ViewModel_LoadCancel);
            ViewModel.LoadCancel += new Action(ViewModel_LoadCancel);
            ViewModel.LoadingFXB -= new Action<bool>(ViewModel_LoadingFXB);
            ViewModel.LoadingFXB += new Action<bool>(ViewModel_LoadingFXB);
            ViewModel.SetFXBProBar -= new Action<double, string>(ViewModel_SetFXBProBar);
            ViewModel.SetFXBProBar += new Action<double, string>(ViewModel_SetFXBProBar);

            // Once this is added, the view model's AreaListCmdHandler runs both this handler and
            // ViewModel_AreaListCmdHandler from the constructor.
            ViewModel.AreaListCmdHandler += new Action<string>(uc_fxbcxinfo_AreaListCommdHandler);

            Title = "分析表审核";

            // If DataState reports the check as not enabled, the window closes before any table is
            // preselected.
            if (!DataState.Instance.isFxbjyEnabled())
            {
                System.Windows.MessageBox.Show("分析表数据发生变化，请进行分析表校验！");
                Close();
                return;
            }
            setCurrentSelectedFxbInfo(tableName);
        }

        private void ViewModel_LoadingFXB(bool vis)
        {
            if (ViewLoadingFXB != null)
            {
                ViewLoadingFXB(vis);
            }
        }

        private void ViewModel_SetFXBProBar(double arg1, string arg2)
        {
            if (ViewSetFXBProBar != null)
            {
                ViewSetFXBProBar(arg1, arg2);
            }
        }

        /// <summary>
        /// Public so a host can stop a running load; UserControl_Unloaded also calls it.
        /// </summary>
        public void Cancel()
        {
            ViewModel.Cancel();
        }

        #endregion

        #region 分析表查看事件

        /// <summary>
        /// 离开事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gcSpreadSheet_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving the sheet ends any active cell edit; the code assumes the sender is a
            // GcSpreadSheet.
            GrapeCity.Windows.SpreadSheet.UI.GcSpreadSheet ss = sender as GrapeCity.Windows.SpreadSheet.UI.GcSpreadSheet;
            ss.View.StopCellEditing(false);
        }

        /// <summary>
        /// 检查加按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.setNextError();
        }

        private void gcSpreadSheet1_SelectionChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region 单表校验事件


        /// <summary>
        /// 错误提示列表,单击时，设置选中的单元格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GcSpreadSheet_CellClick(object sender, GrapeCity.Windows.SpreadSheet.UI.CellClickEventArgs e)
        {
            // Uses the sheet's active cell rather than the row and column in the click arguments.
            ViewModel.setCurrentErrorModel(this.gcSpreadSheet.ActiveSheet.ActiveCell);
        }

        /// <summary>
        /// 异常双击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GcSpreadSheet_CellDoubleClick(object sender, GrapeCity.Windows.SpreadSheet.UI.CellDoubleClickEventArgs e)
        {
            // Closes the hover tooltip before the reason dialog opens.
            ViewModel.CellToolTip.IsOpen = false;
            string dqdm = ViewModel.getDQDM(e.Row);
            // Rows for which the view model returns no region code are ignored.
            if (string.IsNullOrEmpty(dqdm) || dqdm == "")
            {
                return;
            }
            string lsjbdm = ViewModel.getlsjbdm(e.Row);
            IDALFxbjy provider = DALResolver.Instance.Resolve<IDALFxbjy>();
            // The double-clicked column must map to an indicator code; getXuHao decides which
            // columns qualify.
            string zhangbiaoShuxing = getXuHao();
            if(string.IsNullOrEmpty(zhangbiaoShuxing))
            {
                MessageBox.Show("请选择指标增减列！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            #region 原因分析
            // The reason dialog is hosted in this window's MDI container; saving or deleting a
            // reason updates the matching cell's background through the view model.
            FxbjyReason fxbjyReason = new FxbjyReason();
            fxbjyReason.Height = 250;
            fxbjyReason.Width = 900;
            fxbjyReason.SaveOk += new Action<ModelFXBCheck>(fxbjyReason_SaveOk);
            fxbjyReason.DeleteOk += new Action<ModelFXBCheck>(fxbjyReason_DeleteOk);
            this.Container.Children.Add(fxbjyReason);
            #endregion
            // Values are read from the two columns to the left of the clicked one. Example: on a
            // table outside F4–F10, double-clicking column index 10 gives "f09"; shangjiShu comes
            // from column 8 and benjiShu from column 9.
            double shangjiShu = 0;
            double benjiShu = 0;
            if (this.gcSpreadSheet.ActiveSheet.Cells[e.Row, e.Column - 2].Value == null ||
               this.gcSpreadSheet.ActiveSheet.Cells[e.Row, e.Column - 2].Value.ToString() == null
               )
            {
                // -999999 is passed to the dialog for an empty cell; a non-empty cell whose text
                // is not a number makes double.Parse throw.
                shangjiShu = -999999;

            }
            else
            {
                shangjiShu = double.Parse(this.gcSpreadSheet.ActiveSheet.Cells[e.Row, e.Column - 2].Value.ToString());
            }
            if (this.gcSpreadSheet.ActiveSheet.Cells[e.Row, e.Column - 1].Value == null
                || this.gcSpreadSheet.ActiveSheet.Cells[e.Row, e.Column - 1].Value.ToString() == null)
            {

                benjiShu = -999999;
            }
            else
            {
                benjiShu = double.Parse(this.gcSpreadSheet.ActiveSheet.Cells[e.Row, e.Column - 1].Value.ToString());
            }

            // The clicked cell's value is passed as text, not parsed, with "-999999.00" when the
            // cell is empty.
            string hebingshuzhi = "-999999.00";

            if (this.gcSpreadSheet.ActiveSheet.Cells[e.Row, e.Column].Value != null &&
                this.gcSpreadSheet.ActiveSheet.Cells[e.Row, e.Column].Value.ToString() != null
                )
            {
                hebingshuzhi = this.gcSpreadSheet.ActiveSheet.Cells[e.Row, e.Column].Value.ToString();
            }
            string DQMC = ViewModel.getDQMC(e.Row);
            // The indicator's display name is looked up in JTableSettingHelper by the upper-cased
            // table name and the code; TableName is passed in both the third and the last argument
            // positions.
            fxbjyReason.load(dqdm, zhangbiaoShuxing, ViewModel.SelectedFxbInfoModel.TableName, lsjbdm, hebingshuzhi, 
                jblr.JTableSettingHelper.Instance.getZhibiaoName(ViewModel.SelectedFxbInfoModel.TableName.ToUpper(), zhangbiaoShuxing), DQMC, shangjiShu, benjiShu, ViewModel.SelectedFxbInfoModel.DisplayName,ViewModel.SelectedFxbInfoModel.TableName);
        }

        private void fxbjyReason_SaveOk(ModelFXBCheck obj)
        {
            // Applies the saved reason's marking to the cell through the view model.
            ViewModel.setBackground(obj);
        }

        private void fxbjyReason_DeleteOk(ModelFXBCheck obj)
        {
            // Removes the marking for a deleted reason through the view model.
            ViewModel.clearBackground(obj);
        }

        /// <summary>
        /// 错误查看MouseMove
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GcSpreadSheet_MouseMove(object sender, MouseEventArgs e)
        {
            
            Point p = e.GetPosition(gcSpreadSheet);
            var hit = gcSpreadSheet.HitTest(p.X, p.Y);
            // Only hits inside the cell viewport reach showTip; other hit types leave the tooltip
            // as it is.
            if (hit.HitTestType == GrapeCity.Windows.SpreadSheet.UI.HitTestType.Viewport && hit.ViewportInfo != null)
            {
                int row = hit.ViewportInfo.Row;
                int column = hit.ViewportInfo.Column;
                ViewModel.showTip(row, column);
            }
        }

        #endregion

        #endregion

        #region 代码区域查询, 与DqdmWin相关

        void ViewModel_AreaListCmdHandler(string dqdm)
        {
            if (AreaListCommdHandler != null)
            {
                // Passes the region code on to whichever host subscribed to AreaListCommdHandler.
                AreaListCommdHandler(dqdm);
            }
        }

        private void LoadingWait_Loaded(object sender, RoutedEventArgs e)
        {

        }

        void uc_fxbcxinfo_AreaListCommdHandler(string dqdm)
        {
            string dqdm2 = dqdm;
            // Unless the account's region is "00", a requested code outside the account's prefix
            // is replaced by the account's own code. For example, account "32" asking for "33"
            // opens the picker at "32", while "3201" passes through unchanged.
            if (UserContext.Instance.Account != null && UserContext.Instance.Account.DQDM != "00" && !dqdm.StartsWith(UserContext.Instance.Account.DQDM))
            {
                dqdm2 = UserContext.Instance.Account.DQDM;
            }
            // A double-click applies a non-null choice and then closes the picker; the OK handler
            // attached below only applies the choice.
            Action<object, ModelRegionInfo> actionOk = (obj, model) =>
                {
                    if (model != null)
                    {
                        SetDataByRegionInfo(obj, model);
                    }
                    (obj as MdiChild).Close();
                };
            Beldevo.Year_2017_Rep.View.dqdm.dqdm_2015 dqdmWin = new Beldevo.Year_2017_Rep.View.dqdm.dqdm_2015();
            dqdmWin.IsModal = true;
            dqdmWin.Width = 1000;
            dqdmWin.Height = 600;
            dqdmWin.BottomCtrlVisible = true;
            dqdmWin.OnMouseDoubleClickHandler += actionOk;
            dqdmWin.OnOKHandler += new Action<object, ModelRegionInfo>(SetDataByRegionInfo);
            // Data is loaded before the picker is added to the container.
            dqdmWin.LoadData(dqdm2, false);
            this.Container.Children.Add(dqdmWin);
        }

        public void SetDataByRegionInfo(object ob, ModelRegionInfo regionInfo)
        {
            // A null selection is ignored, so the current region stays.
            if (regionInfo != null)
            {
                ViewModel.DQDM = regionInfo.DQDM;
                ViewModel.DQMC = regionInfo.DQMC;
            }
        }

        #endregion

        //单击查询事件
        private void query(object sender, RoutedEventArgs e)
        {
            
            // The table name comes from the list's selection, while biaoti2 is read from the view
            // model's SelectedFxbInfoModel.
            FXBInfoModel infoModel = this.FxbList.SelectedItem as FXBInfoModel;
            if (infoModel == null)
            {
                System.Windows.MessageBox.Show("请选择分析表！");
                return;
            }
            // At least one of the three level boxes must be ticked.
            if (ViewModel.ShengjiCheck == false && ViewModel.ShijiCheck == false && ViewModel.XianjiCheck == false)
            {
                System.Windows.MessageBox.Show("请选择过录级次！");
                return;
            }
            // Runs a whole-table load: the single-check flag is cleared, schodif is empty and both
            // trailing flags are false.
            ViewModel.IsJiaoYans = true;
            ViewModel.IsSingleJiaoYans = false;
            LoadFXB(ViewModel.SelectedFxbInfoModel.biaoti2, infoModel.TableName.ToUpper(), "", ViewModel.ShengjiCheck, ViewModel.ShijiCheck, ViewModel.XianjiCheck, ViewModel.DQDM, false, false);

        }


         //单表检查按钮
        private void Single_Click(object sender, RoutedEventArgs e)
        {
            // Both SelectedFxbInfoModel itself and its TableName are checked for null.
            if (ViewModel.SelectedFxbInfoModel == null || ViewModel.SelectedFxbInfoModel.TableName == null)
            {
                System.Windows.MessageBox.Show("请选择分析表！");
                return;
            }

            // An active cell is needed because getXuHao derives the indicator from its column.
            if (this.gcSpreadSheet.ActiveSheet.ActiveCell == null)
            {
                System.Windows.MessageBox.Show("请选择指标增减列！");
                return;
            }
            string zhangbiaoShuxing = getXuHao();
            if (string.IsNullOrEmpty(zhangbiaoShuxing))
            {
                MessageBox.Show("请选择指标增减列！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // An empty region code for the active cell means no data column is selected.
            if (ViewModel.getCurrentDQDM() == "")
            {
                MessageBox.Show("请选择对应指标的数据列！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            ViewModel.CellToolTip.IsOpen = false;




            // The check window gets an empty ModelFXBInfo and is added to the container before
            // LoadFXBInit runs.
            FxbSingleJYCheck jyCheck = new FxbSingleJYCheck();
            jyCheck.Height = 600;
            jyCheck.Width = 1100;

            //按钮赋值
            jyCheck.FenXiBiaoInfo = new IxvoLia.Model.ModelFXBInfo();
            this.Container.Children.Add(jyCheck);
            // Arguments in order: display name, table name, indicator code, region code, two false
            // flags, tablenamereal, then the three level checks.
            jyCheck.LoadFXBInit(ViewModel.SelectedFxbInfoModel.DisplayName, ViewModel.SelectedFxbInfoModel.TableName, zhangbiaoShuxing, ViewModel.getCurrentDQDM(), false, false, ViewModel.SelectedFxbInfoModel.tablenamereal, ViewModel.ShengjiCheck, ViewModel.ShijiCheck, ViewModel.XianjiCheck);
        }

        /// <summary>
        /// 分析表列序号转换  生成指标
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public string getColumnName(int num)
        {
            // Maps a column index for tables laid out in five-column groups. After the decrement,
            // A is the group and S is the position within it. Because 4*(A+1)+A equals 5A+4, the
            // test keeps S = 1, 2 or 3 and returns null for S = 0 or 4. S1 = num - 2A = 3A + S
            // numbers the kept columns consecutively.
            num--;
            string Name = string.Empty;
            int A = num / 5;
            int S = num % 5;
            if (num != 4 * (A + 1) + A && S != 0)
            {
                // Examples: index 2 gives num 1 and "f01"; index 4 gives num 3 and "f03"; index 5
                // gives num 4, so null; index 9 gives num 8, A 1, S 3 and "f06".
                int S1 = num - A * 2;
                // PadLeft guarantees at least two digits; values above 99 keep three.
                Name = "f" + S1.ToString().PadLeft(2, '0');

            }
            else
                return null;
            return Name;
        }



        /// <summary>
        /// 拿到指标的序号
        /// </summary>
        /// <returns></returns>
        private string getXuHao()
        {
            // Returns the active column's indicator code only when its number is a positive
            // multiple of three; otherwise it returns an empty string or null, which callers test
            // with IsNullOrEmpty.
            string Name = "";

            // The prefixes are tested on the upper-cased name, so any name starting with F4
            // through F9, or with F10, uses the grouped layout; every other table uses the column
            // index minus one directly.
            if (ViewModel.SelectedFxbInfoModel.TableName.ToUpper().StartsWith("F4") ||
                ViewModel.SelectedFxbInfoModel.TableName.ToUpper().StartsWith("F5") ||
                ViewModel.SelectedFxbInfoModel.TableName.ToUpper().StartsWith("F6") ||
                ViewModel.SelectedFxbInfoModel.TableName.ToUpper().StartsWith("F7") ||
                ViewModel.SelectedFxbInfoModel.TableName.ToUpper().StartsWith("F8") ||
                ViewModel.SelectedFxbInfoModel.TableName.ToUpper().StartsWith("F9") ||
                ViewModel.SelectedFxbInfoModel.TableName.ToUpper().StartsWith("F10"))
            {
                Name = getColumnName(this.gcSpreadSheet.ActiveSheet.ActiveCell.Column.Index);

            }
            else {
                // For example, index 7 gives "f06" and index 5 gives "f04".
                Name = string.Format("f{0:D2}", (this.gcSpreadSheet.ActiveSheet.ActiveCell.Column.Index - 1));
            }
            // A null result from getColumnName is returned as is.
            if (string.IsNullOrEmpty(Name)) {
                return Name;
            }
            // Only multiples of three pass. In the grouped layout that is the third kept column of
            // each group, "f03", "f06" and "f09" at indices 4, 9 and 14. In the plain layout
            // indices 4, 7 and 10 pass; index 1 gives "f00", which the m == 0 test rejects.
            string Name1 = Name.Replace("f", "");
            int m = Convert.ToInt32(Name1);
            if (m % 3 != 0 || m == 0)
            {
                return string.Empty;
            }
            return Name;
        }
    }
}
