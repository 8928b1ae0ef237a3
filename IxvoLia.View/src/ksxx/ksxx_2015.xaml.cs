/*
 * Drives a report-query window over a DevExpress grid and adds helpers that draw merged and fixed
 * columns. The window acts on string commands raised by its view model. Three commands open modal
 * picker dialogs whose OK callbacks write codes and names back into the view model; the other
 * three rebuild columns and rows through work queued on the dispatcher. Report-name changes
 * recompute which split buttons are enabled and may clear XXLBDM. Mouse handlers select a
 * rectangle of cells by dragging and then sum the selected numeric cells into Total.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;
using DevExpress.Xpf.Grid;
using WPF.MDI;
using IxvoLia.Model;
using IxvoLia.Configuration;
using IxvoLia.View.dqdm;
using IxvoLia.Model.Enums;
using IxvoLia.View.xxlbdm;
using IxvoLia.View.lsgxdm;
using System.Windows.Controls.Primitives;
using IxvoLia.View.jblr;
using Beldevo.Model._2015;
using ModelRegionInfo = IxvoLia.Model.ModelRegionInfo;
namespace IxvoLia.View.ksxx
{
    /// <summary>
    /// ksxx_2015.xaml 的交互逻辑
    /// </summary>
    public partial class ksxx_2015 : MdiChild
    {
        /// <summary>
        /// Created once in the constructor with the grid; it is the DataContext and every handler
        /// reads or writes it.
        /// </summary>
        private KsxxViewModel_2015 _ViewModel;

        public ksxx_2015()
        {
            InitializeComponent();
            _ViewModel = new KsxxViewModel_2015(gridControl);
            // Each handler is removed before it is added, so the window is subscribed once to each
            // view model event.
            _ViewModel.StringArgCommandHandler -= _ViewModel_StringArgCommandHandler;
            _ViewModel.StringArgCommandHandler += _ViewModel_StringArgCommandHandler;
            _ViewModel.ReportNameChanged -= ReportNameChanged;
            _ViewModel.ReportNameChanged += ReportNameChanged;
            this.DataContext = _ViewModel;
        }

        /// <summary>
        /// Dispatches on the command string, and an unknown string does nothing. The picker cases
        /// add a modal child to this window's container and return at once, so the choice arrives
        /// later through the OK callback rather than from this method.
        /// </summary>
        private void _ViewModel_StringArgCommandHandler(string obj)
        {
            switch (obj)
            {
                case "dqdm":
                    RegionCodeDialog win_dqdm = new RegionCodeDialog();
                    win_dqdm.IsModal = true;
                    win_dqdm.BottomCtrlVisible = true;
                    win_dqdm.OnOKHandler += OnOkDqdmHandler;
                    // The region picker is preloaded with the signed-in account's DQDM.
                    win_dqdm.LoadData(UserContext.Instance.Account.DQDM, false);
                    this.Container.Children.Add(win_dqdm);
                    return;
                case "lsgx":
                    MultiSelectLsgxdm_2015 win_lsgx = new MultiSelectLsgxdm_2015();
                    win_lsgx.IsModal = true;
                    win_lsgx.Width = 600;
                    win_lsgx.Height = 500;
                    win_lsgx.BottomCtrlVisible = true;
                    win_lsgx.OnOKHandler += OnOkLsgxdmHandler;
                    win_lsgx.LoadLsgxdmData();
                    this.Container.Children.Add(win_lsgx);
                    return;
                case "xxlb":
                    MultiSelectXxlbdm_2015 win_xxlb = new MultiSelectXxlbdm_2015();
                    win_xxlb.IsModal = true;
                    win_xxlb.BottomCtrlVisible = true;
                    win_xxlb.Width = 600;
                    win_xxlb.Height = 500;
                    // The picker filter comes from the report name: a name containing "基1" gets
                    // one filter and a name containing "基2" the other. Any other name leaves the
                    // filter as the picker sets it.
                    if (_ViewModel.ReportName.Contains("基1"))
                    {
                        win_xxlb.XXLBFilter = SchoolTypeOptions.部属基础数据;
                    }
                    else if (_ViewModel.ReportName.Contains("基2"))
                    {
                        win_xxlb.XXLBFilter = SchoolTypeOptions.非部属基础数据;
                    }
                    win_xxlb.OnOKHandler += OnOkXxlbdmHandler;
                    win_xxlb.LoadXxlbdmData();
                    this.Container.Children.Add(win_xxlb);
                    return;
                case "ok":
                    if (_ViewModel == null)
                    {
                        return;
                    }

                    // A report column number is required; without one the user is told and nothing
                    // is loaded.
                    if (string.IsNullOrEmpty(_ViewModel.ReportColumnNum))
                    {
                        MessageBox.Show(Application.Current.MainWindow, "请选择基表列号！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }
                    // Both split-button captions return to their show text and ContainsWanZhongCF
                    // is cleared, so this load starts from the plain view.
                    _ViewModel.CFButtonContent = "显示完中拆分";
                    _ViewModel.GJCFButtonContent = "显示非同级拆分";
                    _ViewModel.ContainsWanZhongCF = false;
                    // The background thread does no work itself; it only queues the delegate with
                    // BeginInvoke. Column building and row loading therefore run on the UI thread
                    // after this handler has returned.
                    Thread thread = new Thread(new ThreadStart(() =>
                    {
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {

                            _ViewModel.SetColumns();
                            _ViewModel.LoadRowsData();
                            _ViewModel.SetColumnFixed(true);
                            // Removing both handlers and then adding the double-click one means
                            // repeated loads do not stack OnModifyHandler subscriptions.
                            _ViewModel.OnModifyHandler -= this.OnMouseDoubleClickDataRow;
                            _ViewModel.OnModifyHandler -= this.OnModifyGJCF;
                            _ViewModel.OnModifyHandler += this.OnMouseDoubleClickDataRow;
                            gridControl.RefreshData();
                            gridControl.UpdateLayout();
                        }));
                    }));
                    thread.IsBackground = true;
                    thread.Start();
                    return;
                case "showWanZhongCF":
                    if (_ViewModel == null)
                    {
                        return;
                    }
                    // Only the other split caption is reset here; ContainsWanZhongCF is toggled
                    // inside the queued delegate instead of being cleared.
                    _ViewModel.GJCFButtonContent = "显示非同级拆分";
                    Thread thread_wzcf = new Thread(new ThreadStart(() =>
                    {
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            // The state before the toggle picks the loader. If the flag was on, it
                            // is switched off and the plain rows are reloaded. If it was off, it
                            // is switched on and LoadZXXCFRowData receives false, the old value.
                            // The caption then shows the hide text when the flag is now on and the
                            // show text otherwise.
                            bool wzState = _ViewModel.ContainsWanZhongCF;
                            _ViewModel.ContainsWanZhongCF = !_ViewModel.ContainsWanZhongCF;
                            _ViewModel.SetColumns();
                            if (wzState)
                            {
                                _ViewModel.LoadRowsData();
                            }
                            else
                            {
                                _ViewModel.LoadZXXCFRowData(wzState);
                            }
                            _ViewModel.SetColumnFixed(true);
                            _ViewModel.OnModifyHandler -= this.OnMouseDoubleClickDataRow;
                            _ViewModel.OnModifyHandler -= this.OnModifyGJCF;
                            _ViewModel.OnModifyHandler += this.OnMouseDoubleClickDataRow;
                            _ViewModel.CFButtonContent = _ViewModel.ContainsWanZhongCF ? "隐藏完中拆分" : "显示完中拆分";
                        }));
                    }));
                    thread_wzcf.IsBackground = true;
                    thread_wzcf.Start();
                    return;
                case "ShowGongJianCF":
                    if (_ViewModel == null)
                    {
                        return;
                    }
                    // Reverses the other toggle by resetting ContainsWanZhongCF and its caption
                    // before the plain rows are rebuilt; GJCFButtonContent is not touched here.
                    _ViewModel.CFButtonContent = "显示完中拆分";
                    _ViewModel.ContainsWanZhongCF = false;
                    Thread thread_gjcf = new Thread(new ThreadStart(() =>
                    {
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            _ViewModel.SetColumns();
                            _ViewModel.LoadRowsData();
                            _ViewModel.SetColumnFixed(true);
                            _ViewModel.OnModifyHandler -= this.OnMouseDoubleClickDataRow;
                            _ViewModel.OnModifyHandler -= this.OnModifyGJCF;
                            _ViewModel.OnModifyHandler += this.OnMouseDoubleClickDataRow;
                        }));
                    }));
                    thread_gjcf.IsBackground = true;
                    thread_gjcf.Start();
                    return;
            }
        }

        /// <summary>
        /// A null region is ignored; otherwise only DQDM is copied, while the area-change handler
        /// also sets DQMC and SelectedRegionInfo.
        /// </summary>
        private void OnOkDqdmHandler(object obj, ModelRegionInfo regioninfo)
        {
            if (regioninfo == null)
            {
                return;
            }
            _ViewModel.DQDM = regioninfo.DQDM;
        }

        private void OnOkXxlbdmHandler(object obj, List<ModelXxlbdmInfo> xxlbdminfo)
        {
            if (xxlbdminfo == null || _ViewModel == null)
            {
                return;
            }
            // SuspendXXLBDMValidation stays true for the whole of SetXXLBInfo, so both XXLBDM and
            // XXLBMC are assigned while it is set, and it is reset afterwards.
            _ViewModel.SuspendXXLBDMValidation = true;
            SetXXLBInfo(xxlbdminfo);
            _ViewModel.SuspendXXLBDMValidation = false;
        }
        private void OnOkLsgxdmHandler(object arg1, List<ModelLsgxdmInfo> arg2)
        {
            if (arg2 == null || _ViewModel == null)
            {
                return;
            }
            // Same pattern as the XXLB callback, with SuspendLSGXDMValidation held around both
            // LSGX assignments.
            _ViewModel.SuspendLSGXDMValidation = true;
            SetLSGXInfo(arg2);
            _ViewModel.SuspendLSGXDMValidation = false;
        }
        /// <summary>
        /// Runs whenever the view model reports a new report name: both split buttons are
        /// re-evaluated and XXLBDM may be cleared.
        /// </summary>
        private void ReportNameChanged()
        {
            SetGJCFButtonEnabled();
            SetZXXCFButtonEnabled();
            SetXXLBDM();
        }
        private void SetXXLBDM()
        {
            if (_ViewModel == null)
            {
                return;
            }
            // XXLBDM is cleared when the report moves between the 教财基1 and 教财基2 families in either
            // direction, or from a name with neither prefix to one with either. It is kept when
            // the report stays within one family or moves to a name with neither prefix. For
            // example, old 教财基1-2附表2 to new 教财基2-2附表 clears it, while old 教财基1-2附表2 to new
            // 教财基1-3附表2 keeps it.
            if (_ViewModel.OldReportName.StartsWith("教财基1"))
            {
                if (_ViewModel.ReportName.StartsWith("教财基2"))
                {
                    _ViewModel.XXLBDM = string.Empty;
                }
            }
            else if (_ViewModel.OldReportName.StartsWith("教财基2"))
            {
                if (_ViewModel.ReportName.StartsWith("教财基1"))
                {
                    _ViewModel.XXLBDM = string.Empty;
                }
            }
            else
            {
                if (_ViewModel.ReportName.StartsWith("教财基1") || _ViewModel.ReportName.StartsWith("教财基2"))
                {
                    _ViewModel.XXLBDM = string.Empty;
                }
            }
        }
        private void SetGJCFButtonEnabled()
        {
            if (_ViewModel == null)
            {
                return;
            }
            // Matching is exact: only the four listed names enable the GJCF button, and every
            // other name disables it, including longer names that start with one of them.
            switch (_ViewModel.ReportName)
            {
                case "教财基1-2附表2":
                case "教财基1-3附表2":
                case "教财基2-2附表":
                case "教财基2-3附表":
                    _ViewModel.IsGJCFButtonEnabled = true;
                    break;
                default:
                    _ViewModel.IsGJCFButtonEnabled = false;
                    break;
            }
        }
        private void SetZXXCFButtonEnabled()
        {
            if (_ViewModel == null)
            {
                return;
            }
            // The ZXXCF button is enabled only when TableName starts with "j2".
            if (_ViewModel.TableName.StartsWith("j2"))
            {
                _ViewModel.IsZXXCFButtonEnabled = true;
            }
            else
            {
                _ViewModel.IsZXXCFButtonEnabled = false;
            }
        }
        /// <summary>
        /// A null row is ignored. The row's dwdm value is shown through JTableControl inside this
        /// window's container. LoadRowsData is removed and then re-added on the static closeWindows
        /// event, so closing that control reloads the rows once rather than once per double-click.
        /// </summary>
        private void OnMouseDoubleClickDataRow(DataRowView dataRowView)
        {
            if (dataRowView == null)
            {
                return;
            }
            JTableControl.Show(this.Container, dataRowView["dwdm"].ToString());
            JTableControl.closeWindows -= _ViewModel.LoadRowsData;
            JTableControl.closeWindows += _ViewModel.LoadRowsData;
        }
        private void OnModifyGJCF(DataRowView dataRowView)
        {
        }
        private void JBLRWindow_OnClosingHandler(object arg1, System.ComponentModel.CancelEventArgs arg2)
        {
        }
        private void JBLRWindowWhenViewGJCF_OnClosingHandler(object arg1, System.ComponentModel.CancelEventArgs arg2)
        {
        }
        /// <summary>
        /// 设置学校类别信息
        /// </summary>
        private void SetXXLBInfo(List<ModelXxlbdmInfo> listXXLBDM)
        {
            // Codes and names are each followed by a semicolon, and null items are skipped. Items
            // with codes "11" and "21" give XXLBDM "11;21;". An empty list writes empty strings,
            // which clears both values.
            if (listXXLBDM == null || _ViewModel == null)
            {
                return;
            }
            string xxlbdm = string.Empty;
            string xxlbmc = string.Empty;
            foreach (var item in listXXLBDM)
            {
                if (item == null)
                {
                    continue;
                }
                xxlbdm += item.XXLBDM + ";";
                xxlbmc += item.XXLBMC + ";";
            }
            _ViewModel.XXLBDM = xxlbdm;
            _ViewModel.XXLBMC = xxlbmc;
        }
        /// <summary>
        /// 地区切换事件
        /// </summary>
        private void uc_area_SelectedChangedHandler(object arg1, ModelRegionInfo arg2)
        {
            // Unlike the region picker's OK callback, this copies the code, the name and the whole
            // region object.
            if (arg2 == null || _ViewModel == null)
            {
                return;
            }
            _ViewModel.DQDM = arg2.DQDM;
            _ViewModel.DQMC = arg2.DQMC;
            _ViewModel.SelectedRegionInfo = arg2;
        }
        /// <summary>
        /// 设置隶属关系信息
        /// </summary>
        private void SetLSGXInfo(List<ModelLsgxdmInfo> listLSGXDM)
        {
            if (listLSGXDM == null)
            {
                return;
            }
            // Joined the same way as in SetXXLBInfo: items with LSGXDM "10" and "20" give
            // "10;20;", and an empty list clears both values.
            string lsgxdm = string.Empty;
            string lsgxmc = string.Empty;
            foreach (var item in listLSGXDM)
            {
                if (item == null)
                {
                    continue;
                }
                lsgxdm += item.LSGXDM + ";";
                lsgxmc += item.LSGXMC + ";";
            }
            _ViewModel.LSGXDM = lsgxdm;
            _ViewModel.LSGXMC = lsgxmc;
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // Every load maximizes the window and sets its title again.
            this.WindowState = System.Windows.WindowState.Maximized;
            this.Title = "快速信息";
        }

        private void SetSelectedCellsTotal()
        {
            // Sums the displayed text of the selected cells into Total. Cells whose column Tag is
            // null or the string "false" are skipped. Text that Convert.ToInt64 cannot parse is
            // skipped too, and null text adds 0. Selected values "12", "abc" and "30" in tagged
            // columns give 42. With no selection, Total keeps its previous value.
            IList<GridCell> selectedCells = tableView1.GetSelectedCells();
            if (selectedCells == null || selectedCells.Count == 0)
            {
                return;
            }
            long total = 0;
            foreach (GridCell gridCell in selectedCells)
            {
                if (gridCell.Column.Tag == null || gridCell.Column.Tag.ToString() == "false")
                {
                    continue;
                }
                string str_cellVal = gridControl.GetCellDisplayText(gridCell.RowHandle, gridCell.Column) as string;
                try
                {
                    total += Convert.ToInt64(str_cellVal);
                }
                catch { }
            }
            _ViewModel.Total = total;
        }

        #region 横向跨选单元格
        /// <summary>
        /// Drag-selection state: MouseDown arms it, MouseMove fills it and MouseUp clears it, with
        /// -1 meaning that no row is recorded.
        /// </summary>
        private int StartRowHandle = -1; //开始行句柄
        private int CurrentRowHandle = -1; //当前行句柄

        private void gridControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                isMouseDown = true;
            }
        }

        private bool isMouseDown = false; //鼠标是否按下
        private bool isSetStartRow = false; //是否设置开始行值
        private GridColumn StartColumn; //开始列
        private GridColumn EndColumn; //结束列
        private void gridControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMouseDown)
            {
                // The first move over a row after the left button goes down fixes the anchor row
                // and column. Later moves reselect only when the pointer reaches a different row,
                // so moving across columns within one row leaves EndColumn and the selection
                // unchanged.
                TableViewHitInfo ht = tableView1.CalcHitInfo(e.OriginalSource as DependencyObject);
                if (ht.InRow)
                {
                    if (!isSetStartRow)
                    {
                        StartRowHandle = ht.RowHandle;
                        StartColumn = ht.Column;
                        isSetStartRow = true;
                    }
                    else
                    {
                        int currentRowHandle = ht.RowHandle;
                        if (CurrentRowHandle != currentRowHandle)
                        {
                            CurrentRowHandle = currentRowHandle;
                            EndColumn = ht.Column;
                            SelectRows(StartRowHandle, CurrentRowHandle, StartColumn, EndColumn);
                        }
                    }
                }
            }
        }

        private void gridControl_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Any button release resets all drag state before the total is computed, so the next
            // press starts a new anchor.
            StartRowHandle = -1;
            CurrentRowHandle = -1;
            isMouseDown = false;
            isSetStartRow = false;
            StartColumn = null;
            EndColumn = null;
            if (gridControl.SelectedItems == null)
            {
                return;
            }
            SetSelectedCellsTotal();
        }

        private void SelectRows(int startRowHandle, int endRowHandle, GridColumn startColumn, GridColumn endColumn)
        {
            // Both handles must be non-negative, otherwise the current selection is left
            // untouched. The change is batched between BeginSelection and EndSelection, and the
            // old selection is cleared first, so only the rectangle from the anchor cell to the
            // current cell remains selected.
            if (startRowHandle > -1 && endRowHandle > -1)
            {
                gridControl.BeginSelection();
                gridControl.UnselectAll();
                tableView1.SelectCells(startRowHandle, startColumn, endRowHandle, endColumn);
                gridControl.EndSelection();
            }
        }

        #endregion

    }

    // 以接口方式创建选取条件的函数式
    public class MyTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// 合并列集合
        /// </summary>
        HashSet<string> mergeFiledNames = new HashSet<string>()
        {
            "dqdm",
            "dqmc",
            "xxlb",
            "xxlbmc",
            "lsgxdm",
            "lsgxmc"
        };
        /// <summary>
        /// 冻结列集合
        /// </summary>
        public HashSet<GridColumn> FixedCols
        {
            get;
            set;
        }
        /// <summary>
        /// Cells in the six listed fields are merge candidates. When FixedCols is set, a cell must
        /// also belong to it; when FixedCols is null, every listed field qualifies. Candidates get
        /// their margin from TryMerge and all other cells get a zero margin, while the template
        /// itself always comes from the base selector.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            CellEditor cellEditor = container as CellEditor;
            EditGridCellData cellData = item as EditGridCellData;

            bool isMergeCol = mergeFiledNames.Contains(cellData.Column.FieldName);
            if (FixedCols != null)
            {
                isMergeCol = isMergeCol && FixedCols.Contains(cellData.Column as GridColumn);
            }
            if (!isMergeCol)
            {
                // 重置被合并过的margin为默认
                cellEditor.Margin = new Thickness(0, 0, 0, 0);
                return base.SelectTemplate(item, container);
            }
            TableView tv = cellData.View as TableView;
            // The downward scan starts from the row's visible index, not its handle.
            TryMerge(cellEditor, cellData, tv.Grid.GetRowVisibleIndexByHandle(cellData.RowData.RowHandle.Value));
            return base.SelectTemplate(item, container);
        }

        /// <summary>
        /// Counts the directly following visible rows whose value in this column equals this cell's
        /// value and whose row handle is above 0, stopping at the first mismatch. The editor gets a
        /// negative bottom margin of 20 per match when grouped and 21 otherwise, so it extends over
        /// those rows. For values A, A, A, B in an ungrouped grid, the first A counts 2 and gets
        /// -42. A unique value or the last row gets zero margin and returns false.
        /// </summary>
        protected bool TryMerge(CellEditor container, EditGridCellData cellData, int curIndex)
        {
            int mergeCount = 0;
            GridControl gc = (cellData.View as TableView).Grid;
            for (int nextIndex = curIndex + 1; nextIndex < gc.VisibleRowCount; nextIndex++)
            {
                int nextRowHandle = gc.GetRowHandleByVisibleIndex(nextIndex);
                if (object.Equals(gc.GetCellValue(nextRowHandle, cellData.Column as GridColumn), cellData.Value)
                    && nextRowHandle > 0)
                    mergeCount++;
                else
                    break;
            }
            if (mergeCount == 0)
            {
                container.Margin = new Thickness(0, 0, 0, 0);
                return false;
            }
            else
            {
                int height = gc.IsGrouped ? 20 : 21;
                container.Margin = new Thickness(0, 0, 0, -(height * mergeCount));
                return true;
            }
        }
    }
    // 重写StackVisibleIndexPanel控件，将其作为分组DataControl的容器（最外层容器）
    // 解决说明
    // 在进行合并时，由于合并了分组后面的单元格位置，列宽也随之改变
    // 但实际上要求被合并的列不会因为列宽发生改变，因此需要本类来保证合并列宽不发生改变
    public class MyStackVisibleIndexPanel : DevExpress.Xpf.Core.StackVisibleIndexPanel
    {
        /// <summary>
        /// The width measured by the base panel is capped at the available width while the height
        /// passes through unchanged; 800 available and 950 measured gives 800.
        /// </summary>
        protected override Size MeasureSortedChildrenOverride(Size availableSize, IList<UIElement> sortedChildren)
        {
            Size parentSize = availableSize;
            Size childSize = base.MeasureSortedChildrenOverride(availableSize, sortedChildren);
            // 如果parentSize.Width小于ChildSize，则保证childSize.Width为parentSize.Width
            if (parentSize.Width < childSize.Width)
            {
                childSize.Width = parentSize.Width;
            }
            return childSize;
        }
    }

    /// <summary>
    /// 将冻结列的值取相反数，使冻结列在Grouping后没有显示效果，用于制作假的表头。
    /// </summary>
    public class NegativeConverter : IValueConverter
    {
        /// <summary>
        /// The value must be a boxed int and is negated, so 120 becomes -120. ConvertBack returns
        /// null, so nothing is written back through the binding.
        /// </summary>
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            return -(int)value;
        }
        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
