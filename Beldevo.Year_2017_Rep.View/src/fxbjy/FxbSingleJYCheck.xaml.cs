/*
 * Provides an MDI child window in which the user picks an analysis table and one of its
 * indicators, chooses a region and loads the check results into a GrapeCity spreadsheet through
 * FxbSingleJYViewCheckModel, which is also the window's DataContext. The host usually calls
 * LoadFXBInit or LoadFXB first; that stores tableName and currentZhibiao, and the Loaded handler
 * then attaches the view-model callbacks and selects the matching list entries. View-model
 * callbacks for loading state, progress, cancel and region requests are passed on to the owner
 * through the public delegates and event. Unloaded cancels the view model's work and detaches most
 * of those callbacks. Hovering a cell in the sheet shows its text as a wrapped tooltip placed just
 * past the cell.
 */
using System;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using IxvoLia.JTableLib;
using IxvoLia.JTableLibCollection;
using IxvoLia.Model;
using IxvoLia.Unity;
using Beldevo.Year_2017_Rep.View.bbdy;
using Beldevo.Year_2017_Rep.View.fxbjy.Model;
using GrapeCity.Windows.SpreadSheet.Data;
using GrapeCity.Windows.SpreadSheet.UI;
using WPF.MDI;

namespace Beldevo.Year_2017_Rep.View.fxbjy
{
    /// <summary>
    /// FxbSingleJYCheck.xaml 的交互逻辑
    /// </summary>
    public partial class FxbSingleJYCheck : WPF.MDI.MdiChild
    {

        /// <summary>
        /// Created once in the constructor and bound as DataContext, so every list, flag and region
        /// value in this window lives here and is shared by all handlers.
        /// </summary>
        private FxbSingleJYViewCheckModel ViewModel;

        #region 指定excel关闭的回调
        public Action CloseexcelCommdHandler;
        #endregion

        #region 选择地区列表发生改变的回调

        /// <summary>
        /// Raised with the region code whenever the view model asks for the region list, through
        /// ViewModel_AreaListCmdHandler.
        /// </summary>
        public event Action<String> AreaListCommdHandler;
        #endregion

        #region 取消加载的回调
        public Action ViewLoadCancel;
        #endregion

        #region 发生窗口加载改变的回调
        public Action<Boolean> ViewLoadingFXB;
        #endregion

        #region 进度条的回调
        public Action<Double, string> ViewSetFXBProBar;
        #endregion

        /// <summary>
        /// The handler is removed before it is added, so it ends up attached exactly once, even if
        /// the line runs again.
        /// </summary>
        public FxbSingleJYCheck()
        {
            InitializeComponent();

            ViewModel = new FxbSingleJYViewCheckModel();

            this.DataContext = ViewModel;

            ViewModel.AreaListCmdHandler -= new Action<string>(ViewModel_AreaListCmdHandler);
            ViewModel.AreaListCmdHandler += new Action<string>(ViewModel_AreaListCmdHandler);
        }

        /// <summary>
        /// tableName and currentZhibiao are written by LoadFXB and read again in the Loaded handler
        /// to restore the list selections.
        /// </summary>
        public ModelFXBInfo FenXiBiaoInfo { get; set; }
        public string tableName { get; set; }
        public string currentZhibiao { get; set; }

        /// <summary>
        /// Selects, case-insensitively, the table whose TableName equals fxbname, then the
        /// indicator whose Xuhao ends, after its last underscore, with currentZhibiao; for example
        /// Xuhao "A_12" matches currentZhibiao "12". Only the first match in each list is taken.
        /// </summary>
        public void setCurrentSelectedFxbInfo(string fxbname)
        {
            if (string.IsNullOrEmpty(fxbname))
                return;
            foreach (FXBInfoModel fxbModel in FxbList.Items)
            {
                if (fxbModel.TableName.ToUpper() == fxbname.ToUpper())
                {
                    ViewModel.SelectedFxbInfoModel = fxbModel;
                    break;
                }
            }

            foreach (FXBInfoModel fxbZhibiaoModel in ViewModel.FxbZhibiaoInfoModelList)
            {
                var Xuhaos = fxbZhibiaoModel.Xuhao.Split('_');
                if (Xuhaos[Xuhaos.Length-1].ToUpper() == currentZhibiao.ToUpper())
                {
                    ViewModel.SelectedFxbZhibiaoInfoModel = fxbZhibiaoModel;
                    break;
                }
            }
        }

        /// <summary>
        /// Chooses the filtering level before loading. Province wins over city, and city over
        /// county. If none is set, GuoLuJiCiOption keeps its previous value.
        /// </summary>
        public void LoadFXBInit(string biaoti2, string DBName, string zhibiao, string dqdm, bool FXBwrite = false, bool addZhongYangQiTaShouRu = false, string tablenamereal = "",
            bool shengji = false, bool shiji = false, bool xianji = false)
        {
            ViewModel.ShengjiCheck = shengji;
            ViewModel.ShijiCheck = shiji;
            ViewModel.XianjiCheck = xianji;

            if (ViewModel.ShengjiCheck)
                ViewModel.GuoLuJiCiOption = GuoLuJiCiOption.Sheng;
            else if (ViewModel.ShijiCheck)
                ViewModel.GuoLuJiCiOption = GuoLuJiCiOption.Shi;
            else if (ViewModel.XianjiCheck)
                ViewModel.GuoLuJiCiOption = GuoLuJiCiOption.Xian;

            // Only the names, indicator, region code and tablenamereal are forwarded; the
            // read-only and extra-income flags are passed as false here.
            this.LoadFXB(biaoti2, DBName, zhibiao, dqdm, false, false, tablenamereal);

        }

        #region 加载分析表
        /// <summary>
        /// 加载分析表
        /// </summary>
        /// <param name="biaoti2">报表名称</param>
        /// <param name="DBName">分析表名称</param>
        /// <param name="zhibiao">指标</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="FXBwrite">true表示只可读</param>
        /// <returns>返回一个Boolean值 当传入的分析表内容存在</returns>
        public bool LoadFXB(string biaoti2, string DBName, string zhibiao, string dqdm, bool FXBwrite = false, bool addZhongYangQiTaShouRu = false, string tablenamereal = "")
        {
            // Any exception while loading hides the loading overlay, is shown to the user and
            // gives false.
            try
            {
                // Stored before loading so that a later Loaded event can reselect this table and
                // indicator in the lists.
                this.tableName = DBName;
                this.currentZhibiao = zhibiao;
                ViewModel.Init(DBName, zhibiao);

                // The loading overlay is switched on before the resources are read; the catch
                // block switches it off again when an exception occurs.
                ViewModel.IsLoadingFXBVisible = true;

                // The spreadsheet template is always the same embedded resource, whatever table is
                // loaded.
                var ssFxbXmlString = string.Format("FXBJYssxml");
                byte[] excelFileStream = (byte[])Beldevo.Year_2017_Rep.View.Properties.Resources.ResourceManager.GetObject(ssFxbXmlString);

                // The mapping resource name is the upper-cased real table name followed by
                // "mapping"; for example "abc" gives "ABCmapping".
                var MappingXmlString = string.Format("{0}mapping", tablenamereal.ToUpper());
                byte[] xmlFileStream = (byte[])Beldevo.Year_2017_Rep.View.Properties.Resources.ResourceManager.GetObject(MappingXmlString);

                if (excelFileStream == null)
                {
                    MessageBox.Show(Application.Current.MainWindow, "EXCEL配置文件为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return false;
                }
                if (xmlFileStream == null)
                {
                    MessageBox.Show(Application.Current.MainWindow, "Mapping配置文件为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return false;
                }

                ViewModel.IsAddZhongYangQiTaShouRu = addZhongYangQiTaShouRu;

                // Hands the spreadsheet control and both resource byte arrays to the view model,
                // which does the actual loading; DBName is passed in two argument positions.
                ViewModel.LoadFXB(biaoti2, this.gcSpreadSheet, zhibiao, dqdm, DBName, excelFileStream, xmlFileStream, FXBwrite, DBName);

                //数据加载出来
                return true;
            }
            catch (Exception ex)
            {
                ViewModel.IsLoadingFXBVisible = false;
                MessageBox.Show(Application.Current.MainWindow, "分析表加载失败：" + ex.Message, "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
        }
        #endregion

        #region 内部事件处理

        /// <summary>
        /// Passes the view model's close request on to the owner, if the owner has set a handler.
        /// </summary>
        private void ViewModel_CloseexcelCmdHandler()
        {
            if (this.CloseexcelCommdHandler != null)
            {
                this.CloseexcelCommdHandler();
            }
        }



        private void ViewModel_LoadCancel()
        {
            if (this.ViewLoadCancel != null)
            {
                ViewLoadCancel();
            }
        }


        /// <summary>
        /// Cancel runs first so the view model's work stops before its callbacks are detached.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            Cancel();

            ViewModel.LoadingFXB -= new Action<bool>(ViewModel_LoadingFXB);
            ViewModel.CloseexcelCmdHandler -= new Action(ViewModel_CloseexcelCmdHandler);
            ViewModel.LoadCancel -= new Action(ViewModel_LoadCancel);
            ViewModel.SetFXBProBar -= new Action<double, string>(ViewModel_SetFXBProBar);
            
        }

        /// <summary>
        /// Each handler is removed before it is added, so repeated Loaded events never attach it
        /// twice.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ViewModel.LoadCancel -= new Action(ViewModel_LoadCancel);
            ViewModel.LoadCancel += new Action(ViewModel_LoadCancel);
            ViewModel.LoadingFXB -= new Action<bool>(ViewModel_LoadingFXB);
            ViewModel.LoadingFXB += new Action<bool>(ViewModel_LoadingFXB);

            ViewModel.SetFXBProBar -= new Action<double, string>(ViewModel_SetFXBProBar);
            ViewModel.SetFXBProBar += new Action<double, string>(ViewModel_SetFXBProBar);

            // This subscription is first removed, and Unloaded does not remove it.
            ViewModel.AreaListCmdHandler -= new Action<string>(uc_fxbcxinfo_AreaListCommdHandler);
            ViewModel.AreaListCmdHandler += new Action<string>(uc_fxbcxinfo_AreaListCommdHandler);

            this.Title = "分析表校验指标查看";
            // Restores the list selection from the values that LoadFXB stored.
            setCurrentSelectedFxbInfo(tableName);
        }

        /// <summary>
        /// Passes the loading-state change on to the owner.
        /// </summary>
        private void ViewModel_LoadingFXB(bool vis)
        {
            if (ViewLoadingFXB != null)
                ViewLoadingFXB(vis);
        }

        /// <summary>
        /// Passes the progress value and message on to the owner.
        /// </summary>
        private void ViewModel_SetFXBProBar(double arg1, string arg2)
        {
            if (ViewSetFXBProBar != null)
                ViewSetFXBProBar(arg1, arg2);
        }
        #endregion
        #region 对外接口

        public void Cancel()
        {
            ViewModel.Cancel();
        }
        #endregion

        /// <summary>
        /// Ends any cell edit when the mouse pointer leaves the spreadsheet.
        /// </summary>
        private void gcSpreadSheet_MouseLeave(object sender, MouseEventArgs e)
        {
            ((SheetView)(sender as GcSpreadSheet).View).StopCellEditing(false);
        }

        /// <summary>
        /// Asks the view model to move to the next error.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.setNextError();
        }

        private void gcSpreadSheet1_SelectionChanged(object sender, EventArgs e)
        {

        }

        private void GcSpreadSheet_CellClick(object sender, CellClickEventArgs e)
        {

        }

        private void GcSpreadSheet_CellDoubleClick(object sender, CellDoubleClickEventArgs e)
        {
        }

        /// <summary>
        /// Placement is Relative, so the offsets worked out in GcSpreadSheet_MouseMove are measured
        /// from the spreadsheet's top-left corner.
        /// </summary>
        private ToolTip CellToolTip = new ToolTip { Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(254, 238, 189)), Placement = System.Windows.Controls.Primitives.PlacementMode.Relative };
        /// <summary>
        /// Closes any open tooltip, then finds the cell under the pointer and reopens the tooltip
        /// just right of and below it if the cell has text.
        /// </summary>
        private void GcSpreadSheet_MouseMove(object sender, MouseEventArgs e)
        {
            if (CellToolTip != null)
                CellToolTip.IsOpen = false;
            Point position = e.GetPosition(gcSpreadSheet);
            HitTestInformation hit = gcSpreadSheet.HitTest(position.X, position.Y);

            if (hit.HitTestType == HitTestType.Viewport && hit.ViewportInfo != null)
            {
                int x = hit.ViewportInfo.Row * 1;
                int y = hit.ViewportInfo.Column * 1;

                // Columns before 6 never show a tooltip.
                if (y < 6)
                    return;

                // uiX adds the widths of the visible frozen columns (only when the viewport is
                // scrolled), the columns from the first scrolled column up to the hovered one, and
                // the columns the hovered cell spans. For example, with 60-pixel columns, lx 6, y
                // 8 and span 1 this gives 120 + 60 = 180 plus the frozen columns, which is the
                // right edge of the cell.
                double uiX = 0;
                int lx = ((SheetView)gcSpreadSheet.View).GetViewportLeftColumn(gcSpreadSheet.GetActiveColumnViewportIndex());
                if (lx > 0)
                {
                    for (int i = 0; i < gcSpreadSheet.ActiveSheet.FrozenColumnCount; i++)
                    {
                        if (gcSpreadSheet.ActiveSheet.Columns[i].ActualVisible)
                        {
                            uiX += gcSpreadSheet.ActiveSheet.Columns[i].ActualWidth;
                        }
                    }
                }
                for (int i = lx; i < y; i++)
                {
                    if (gcSpreadSheet.ActiveSheet.Columns[i].ActualVisible)
                    {
                        uiX += gcSpreadSheet.ActiveSheet.Columns[i].ActualWidth;
                    }
                }
                Cell c = gcSpreadSheet.ActiveSheet.Cells[x, y];
                int count = c.ColumnSpan;
                for (int i = y; i < y + count; i++)
                {
                    if (gcSpreadSheet.ActiveSheet.Columns[i].ActualVisible)
                    {
                        uiX += gcSpreadSheet.ActiveSheet.Columns[i].ActualWidth;
                    }
                }

                // uiY adds 0.5 per visible row and includes the hovered row itself. For example,
                // ly 0, x 7 and 20-pixel rows give 8 × 20.5 = 164, just below the cell.
                double uiY = 0;
                int ly = ((SheetView)gcSpreadSheet.View).GetViewportTopRow(gcSpreadSheet.GetActiveRowViewportIndex());
                if (ly > 0)
                {
                    for (int i = 0; i < gcSpreadSheet.ActiveSheet.FrozenRowCount; i++)
                    {
                        if (gcSpreadSheet.ActiveSheet.Rows[i].ActualVisible)
                        {
                            uiY += gcSpreadSheet.ActiveSheet.Rows[i].ActualHeight + 0.5;
                        }
                    }
                }
                for (int i = ly; i <= x; i++)
                {
                    if (gcSpreadSheet.ActiveSheet.Rows[i].ActualVisible)
                    {
                        uiY += gcSpreadSheet.ActiveSheet.Rows[i].ActualHeight + 0.5;
                    }


                }
                // Rows before 6 also give no tooltip; it was already closed at the start, so it
                // stays hidden.
                if (x < 6 || y < 3)
                {
                    return;
                }
          
                Cell cc = gcSpreadSheet.Workbook.ActiveSheet.Cells[x, y];
                if (cc == null)
                    return;


                CellToolTip.PlacementTarget = gcSpreadSheet;
                CellToolTip.HorizontalOffset = uiX;
                CellToolTip.VerticalOffset = uiY;


                // A cell with no value closes the tooltip instead of showing an empty one.
                string str = Convert.ToString(cc.Value);
                if (!string.IsNullOrEmpty(str))
                {
                    CellToolTip.Content = TooltipStrAddWarp(str);
                    CellToolTip.IsOpen = true;
                }
                else
                {
                    CellToolTip.IsOpen = false;
                }
            }
        }

        /// <summary>
        /// Adds a CRLF after each character whose index is a nonzero multiple of 20, so the first
        /// line holds 21 characters and the later ones 20. For example, 45 characters give lines of
        /// 21, 20 and 4.
        /// </summary>
        private string TooltipStrAddWarp(string str)
        {
            if (string.IsNullOrEmpty(str))
                return string.Empty;

            string result = string.Empty;
            char[] ch = str.ToCharArray();
            for (int i = 0; i < ch.Length; i++)
            {
                if (i != 0 && i % 20 == 0)
                {
                    result += ch[i].ToString() + "\r\n";
                }
                else
                {
                    result += ch[i].ToString();
                }
            }
            return result;
        }
        /// <summary>
        /// Rebuilds the indicator list from the settings entries whose Key1 matches the selected
        /// table, ignoring case, and then selects the first indicator.
        /// </summary>
        private void FxbList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                FXBInfoModel fxbModel = FxbList.SelectedItem as FXBInfoModel;
                ViewModel.FxbZhibiaoInfoModelList.Clear();
                List<FXBInfoModel> fxbZhibiaoList = new List<FXBInfoModel>();

                foreach (GenericKV<string, string, string, string, string, string, string, string, string> fxbzhibiao in jblr.JTableSettingHelper.Instance.SettingFXBZHIBIAODBList)
                {
                    if (fxbModel.TableName.ToUpper() == fxbzhibiao.Key1.ToUpper())
                    {
                        FXBInfoModel model = new FXBInfoModel();
                        model.TableName = fxbzhibiao.Key1;
                        model.DisplayName = fxbzhibiao.Key2;
                        model.ZhibiaoName = fxbzhibiao.Key3;
                        // Keeps the text after the last underscore of Key5, for example "X_Y_12"
                        // gives "12". With no underscore, LastIndexOf returns -1 and the whole
                        // string is kept.
                        var arrXuhao = fxbzhibiao.Key5.Substring(fxbzhibiao.Key5.LastIndexOf("_") + 1, fxbzhibiao.Key5.Length - fxbzhibiao.Key5.LastIndexOf("_") - 1);
                        model.Xuhao = arrXuhao;
                        fxbZhibiaoList.Add(model);
                    }
                }
                // The new list replaces the old one, which was cleared above.
                this.ViewModel.FxbZhibiaoInfoModelList = fxbZhibiaoList;
                if (fxbZhibiaoList != null && fxbZhibiaoList.Count > 0)
                {
                    this.ViewModel.SelectedFxbZhibiaoInfoModel = fxbZhibiaoList[0];
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Passes the region request on to the owner's AreaListCommdHandler event.
        /// </summary>
        private void ViewModel_AreaListCmdHandler(string dqdm)
        {
            if (AreaListCommdHandler != null)
            {
                AreaListCommdHandler(dqdm);
            }
        }

        private void LoadingWait_Loaded(object sender, RoutedEventArgs e)
        {

        }

        #region 加载地区代码
        /// <summary>
        /// 加载地区代码
        /// </summary>
        void uc_fxbcxinfo_AreaListCommdHandler(string dqdm)
        {
            // Users whose region code is not "00" can only browse within their own region. For
            // example, account "31" asking for "3201" is reset to "31", while "3105" is kept.
            string dqdmNow = dqdm;
            if (UserContext.Instance.Account != null && UserContext.Instance.Account.DQDM != "00" && !dqdmNow.StartsWith(UserContext.Instance.Account.DQDM))
            {
                dqdmNow = UserContext.Instance.Account.DQDM;
            }

            // On double-click, a non-null region is applied and the picker window is always
            // closed.
            Action<object, ModelRegionInfo> uc_fxbcxinfo_AreaListCommdHandler1 = (obj, model) =>
            {
                if (model != null)
                {
                    this.SetDataByRegionInfo(obj, model);
                }
                (obj as MdiChild).Close();
            };
            // Opens a modal region picker inside this window's MDI container. OK applies the
            // chosen region but does not close the picker here.
            var dqdm_2015 = new Beldevo.Year_2017_Rep.View.dqdm.dqdm_2015() { IsModal = true ,Width = 1000,Height = 600, };
            
            dqdm_2015.BottomCtrlVisible = true;
            dqdm_2015.OnMouseDoubleClickHandler += uc_fxbcxinfo_AreaListCommdHandler1;
            dqdm_2015.OnOKHandler += this.SetDataByRegionInfo;
            dqdm_2015.LoadData(dqdmNow, false);
            this.Container.Children.Add(dqdm_2015);
        }

        /// <summary>
        /// A null region does nothing.
        /// </summary>
        public void SetDataByRegionInfo(object ob, ModelRegionInfo regionInfo)
        {
            if (regionInfo != null)
            {
                //非县市级地区
                if (regionInfo.levelNum > 2 || System.Text.RegularExpressions.Regex.IsMatch(regionInfo.DQDM, "[1-9]0{4}$"))

                {
                    return;
                }

                ViewModel.DQDM = regionInfo.DQDM;
                ViewModel.DQMC = regionInfo.DQMC;
            }
        }
        #endregion

        /// <summary>
        /// 查询校验结果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void query(object sender, RoutedEventArgs e)
        {
            FXBInfoModel fxbModel = FxbList.SelectedItem as FXBInfoModel;
            FXBInfoModel fxbZhibiaoModel = FxbZhiBiaoList.SelectedItem as FXBInfoModel;

            if (fxbZhibiaoModel == null)
            {
                MessageBox.Show("请选择一个指标！");
                return;
            }
            ViewModel.IsJiaoYans = false;

            LoadFXB("", fxbModel.TableName.ToUpper(), fxbZhibiaoModel.Xuhao, ViewModel.DQDM, false, false, fxbModel.tablenamereal);
        }

        /// <summary>
        /// 导出结果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void export(object sender, RoutedEventArgs e)
        {
            ViewModel.ExportexcelCmdHandler();
        }

        /// <summary>
        /// Only digits from the top row or number pad, Backspace, Left and Right get through, and
        /// only with no modifier key held. Anything else, including Shift+digit, Delete and Tab, is
        /// marked as handled and never reaches the text box.
        /// </summary>
        void Txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Key >= Key.D0 && e.Key <= Key.D9)
                || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9)
                || e.Key == Key.Back || e.Key == Key.Left || e.Key == Key.Right)
            {
                if (e.KeyboardDevice.Modifiers != ModifierKeys.None)
                    e.Handled = true;
            }
            else
            {
                e.Handled = true;
            }
        }

    }
}
