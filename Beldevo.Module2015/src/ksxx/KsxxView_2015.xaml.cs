/*
 * Code-behind for an MDI child window whose data grid is bound to KsxxViewModel_2015, plus helper
 * classes used by its XAML. The view model raises string commands, and the window answers by
 * opening region, affiliation or school-category pickers in its MDI container, or by reloading the
 * grid. Picker results are copied back into view-model properties, and report-name changes toggle
 * two split buttons and may clear the chosen category codes. Mouse handlers turn a drag into a
 * rectangular cell selection and sum its numeric cells. The template selector merges runs of equal
 * cells in six fixed columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using WPF.MDI;
using DevExpress.Xpf.Grid;
using System.Windows.Threading;
using System.ComponentModel;
using DevExpress.Xpf.Core;
using Beldevo.Model._2015;
using Beldevo.Module2015.Region;
using Beldevo.Module2015.jblr;
using Beldevo.Module2015.AffiliationCode;
using Beldevo.Module2015.SchoolCategoryCode;
using Beldevo.Model;
using IxvoLia.Unity;
using Beldevo.Model.Enums;
using IxvoLia.Model;
using Beldevo.DataAccess;
using ModelRegionInfo = Beldevo.Model._2015.ModelRegionInfo;

namespace Beldevo.Module2015.ksxx
{
    /// <summary>
    /// 2015年快速信息上报
    /// </summary>
    public partial class ksxx_2015 : MdiChild
    {
        /// <summary>
        /// The view model receives the grid so it can build columns and rows itself. DataContext is
        /// set last, after both view-model events are wired.
        /// </summary>
        public ksxx_2015()
        {
            InitializeComponent();

            _ViewModel = new KsxxViewModel_2015(gridControl);
            _ViewModel.StringArgCommandHandler -= _ViewModel_StringArgCommandHandler;
            _ViewModel.StringArgCommandHandler += _ViewModel_StringArgCommandHandler;
            _ViewModel.ReportNameChanged -= ReportNameChanged;
            _ViewModel.ReportNameChanged += ReportNameChanged;
            this.DataContext = _ViewModel;
        }

        /// <summary>
        /// 代表快速信息上报视图的ViewModel
        /// </summary>
        private KsxxViewModel_2015 _ViewModel;
        /// <summary>
        /// Drag-selection state. The anchor row and column come from the first row the pointer
        /// passes over after a left press, and the current row and end column come from the latest
        /// row entered. -1 and null mean unset, and MouseUp restores them.
        /// </summary>
        private int StartRowHandle = -1;
        private int CurrentRowHandle = -1;
        private bool isMouseDown = false;
        private bool isSetStartRow = false;
        private GridColumn StartColumn;
        private GridColumn EndColumn;

        /// <summary>
        /// Dispatches on the exact, case-sensitive command string, and unknown strings do nothing.
        /// The three picker commands add a modal dialog to the MDI container and handle its result
        /// in an OK callback; the other three rebuild the grid.
        /// </summary>
        private void _ViewModel_StringArgCommandHandler(string obj)
        {
            switch (obj)
            {
                case "dqdm":
                    var dqdmchange = new RegionSelectDialog();
                    dqdmchange.IsModal = true;
                    dqdmchange.BottomCtrlVisible = true;
                    dqdmchange.OnOKHandler += OnOkDqdmHandler;
                    // The region picker is loaded from the logged-in account's region code.
                    dqdmchange.LoadData(Configuration.UserContext.Instance.Account.DQDM, false);
                    Container.Children.Add(dqdmchange);
                    break;
                case "lsgx":
                    MultiSelectLsgxdm_2015 multiSelectLsgxdm = new MultiSelectLsgxdm_2015();
                    multiSelectLsgxdm.IsModal = true;
                    multiSelectLsgxdm.Width = 600;
                    multiSelectLsgxdm.Height = 500;
                    multiSelectLsgxdm.BottomCtrlVisible = true;
                    multiSelectLsgxdm.OnOKHandler += OnOkLsgxdmHandler;
                    multiSelectLsgxdm.LoadLsgxdmData();
                    Container.Children.Add(multiSelectLsgxdm);
                    break;
                case "xxlb":
                    MultiSelectXxlbdm_2015 msXxlbdm = new MultiSelectXxlbdm_2015();
                    msXxlbdm.IsModal = true;
                    msXxlbdm.BottomCtrlVisible = true;
                    msXxlbdm.Width = 600;
                    msXxlbdm.Height = 500;
                    // The category picker is narrowed by report family: a name containing 基1 gets
                    // one filter, a name containing 基2 gets the other, and any other name leaves
                    // the picker's default.
                    if (_ViewModel.ReportName.Contains("基1"))
                    {
                        msXxlbdm.XXLBFilter = SchoolTypeOptions.GaoXiao;
                    }
                    else if (_ViewModel.ReportName.Contains("基2"))
                    {
                        msXxlbdm.XXLBFilter = SchoolTypeOptions.FeiGaoXiao;
                    }                    
                    msXxlbdm.OnOKHandler += OnOkXxlbdmHandler;                                                                       
                    msXxlbdm.LoadXxlbdmData();
                    Container.Children.Add(msXxlbdm);
                    break;
                case "ok":
                    if (_ViewModel == null)
                        return;
                    // Loading needs a chosen report column number. Without one, the user gets a
                    // prompt and nothing reloads.
                    if (string.IsNullOrEmpty(_ViewModel.ReportColumnNum))
                    {
                        MessageBox.Show("请选择基表列号！","提示",MessageBoxButton.OK,MessageBoxImage.Asterisk);
                        return;
                    }
                    // A plain reload resets both split button captions and turns
                    // ContainsWanZhongCF off, so the grid starts without those split rows.
                    _ViewModel.CFButtonContent = "显示完中拆分";
                    _ViewModel.GJCFButtonContent = "显示非同级拆分";
                    _ViewModel.ContainsWanZhongCF = false;

                    // The thread only posts the reload to the dispatcher. SetColumns,
                    // SetColumnFixed and LoadRowsData therefore still run on the UI thread, but
                    // only after this handler has returned.
                    ThreadStart start = () =>
                    {
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            _ViewModel.SetColumns();
                            _ViewModel.SetColumnFixed(true);
                            _ViewModel.LoadRowsData();

                            // Both modify handlers are removed before the double-click handler is
                            // added. Repeated reloads therefore leave OnMouseDoubleClickDataRow
                            // attached once and OnModifyGJCF detached.
                            _ViewModel.OnModifyHandler -= OnMouseDoubleClickDataRow;
                            _ViewModel.OnModifyHandler -= OnModifyGJCF;
                            _ViewModel.OnModifyHandler += OnMouseDoubleClickDataRow;
                        }));
                    };
                    new Thread(start) { IsBackground = true }.Start();
                    break;
                case "showWanZhongCF":
                    if (_ViewModel == null)
                        return;
                    _ViewModel.GJCFButtonContent = "显示非同级拆分";

                    ThreadStart start2 = () =>
                    {
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            // The flag is flipped inside the dispatched work, and its old value
                            // tells LoadZXXCFRowData which state the grid is leaving. The button
                            // caption is then set from the new value, so two clicks return to the
                            // original rows and caption.
                            bool oldWanZhongCF = _ViewModel.ContainsWanZhongCF;
                            _ViewModel.ContainsWanZhongCF = !_ViewModel.ContainsWanZhongCF;
                            _ViewModel.SetColumns();
                            _ViewModel.SetColumnFixed(true);
                            _ViewModel.LoadZXXCFRowData(oldWanZhongCF);

                            _ViewModel.OnModifyHandler -= OnMouseDoubleClickDataRow;
                            _ViewModel.OnModifyHandler -= OnModifyGJCF;
                            _ViewModel.OnModifyHandler += OnMouseDoubleClickDataRow;

                            _ViewModel.CFButtonContent = _ViewModel.ContainsWanZhongCF ? "隐藏完中拆分" : "显示完中拆分";

                        }));
                    };
                    new Thread(start2) { IsBackground = true }.Start();
                    break;
                case "ShowGongJianCF":
                    if (_ViewModel == null)
                        return;
                    // Apart from this reset of the split caption and flag, the command performs
                    // the same reload as a plain reload.
                    _ViewModel.CFButtonContent = "显示完中拆分";
                    _ViewModel.ContainsWanZhongCF = false;
                    ThreadStart start3 = () =>
                    {
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            _ViewModel.SetColumns();
                            _ViewModel.SetColumnFixed(true);
                            _ViewModel.LoadRowsData();

                            _ViewModel.OnModifyHandler -= OnMouseDoubleClickDataRow;
                            _ViewModel.OnModifyHandler -= OnModifyGJCF;
                            _ViewModel.OnModifyHandler += OnMouseDoubleClickDataRow;
                        }));
                    };
                    new Thread(start3) { IsBackground = true }.Start();
                    break;
            }

        }

        /// <summary>
        /// 处理地区代码返回
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="regioninfo"></param>
        private void OnOkDqdmHandler(object obj, ModelRegionInfo regioninfo)
        {
            // A null region from the picker leaves the current code unchanged.
            if (regioninfo == null)
                return;
            _ViewModel.DQDM = regioninfo.DQDM;
        }

        private void OnOkXxlbdmHandler(object obj, List<ModelXxlbdmInfo> xxlbdminfo)
        {
            if (xxlbdminfo == null || _ViewModel == null)
                return;
            // Validation of the category code is held off only while SetXXLBInfo writes the code
            // and name strings, then switched back on.
            _ViewModel.SuspendXXLBDMValidation = true;
            SetXXLBInfo(xxlbdminfo);
            _ViewModel.SuspendXXLBDMValidation = false;
        }

        private void OnOkLsgxdmHandler(object arg1, List<ModelLsgxdmInfo> arg2)
        {
            if (arg2 == null || _ViewModel == null)
                return;
            // Affiliation validation is suspended the same way, around SetLSGXInfo only.
            _ViewModel.SuspendLSGXDMValidation = true;
            SetLSGXInfo(arg2);
            _ViewModel.SuspendLSGXDMValidation = false;
        }

        /// <summary>
        /// Runs whenever the view model reports a new report name. The two button states and the
        /// category clearing each read the current names.
        /// </summary>
        private void ReportNameChanged()
        {
            SetGJCFButtonEnabled();
            SetZXXCFButtonEnabled();
            SetXXLBDM();
        }

        /// <summary>
        /// 报表发生改变后，清空调查表学校类别代码
        /// </summary>
        private void SetXXLBDM()
        {
            if (_ViewModel == null)
                return;
            // Codes are cleared only when moving between the 教财基1 and 教财基2 families, or from
            // another report into one of them. Example: moving from 教财基1-2 to 教财基2-3 clears them,
            // while moving from 教财基1-2 to 教财基1-3, or to a report outside both families, keeps
            // them.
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

        /// <summary>
        /// 给过渡产品使用的
        /// </summary>
        private void SetGJCFButtonEnabled()
        {
            if (_ViewModel == null)
                return;
            // This is an exact match: only these four report names enable the button, and any
            // other name, including a near variant, disables it.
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

        /// <summary>
        /// 调查表上下互拆按钮的使能
        /// </summary>
        private void SetZXXCFButtonEnabled()
        {
            if (_ViewModel == null)
                return;
            // Any table name starting with j2 enables the button, and every other name disables
            // it.
            if (_ViewModel.TableName.StartsWith("j2"))
            {
                _ViewModel.IsZXXCFButtonEnabled = true;
            }
            else
            {
                _ViewModel.IsZXXCFButtonEnabled = false;
            }
        }
        private void OnMouseDoubleClickDataRow(DataRowView dataRowView)
        {
            if (dataRowView == null)
                return;
            // The row's dwdm value is passed to JTableControl together with this window's MDI
            // container.
            JTableControl.Show(this.Container, dataRowView["dwdm"].ToString());
        }

        private void OnModifyGJCF(DataRowView dataRowView)
        {
        }

        private void JBLRWindow_OnClosingHandler(object arg1, CancelEventArgs arg2)
        {
        }

        private void JBLRWindowWhenViewGJCF_OnClosingHandler(object arg1, CancelEventArgs arg2)
        {
        }

        /// <summary>
        /// Joins the codes and names into two parallel strings, with a semicolon after each entry.
        /// Null entries are skipped in both, so the positions stay aligned. Example: codes A and B
        /// give A;B;. An empty list writes two empty strings.
        /// </summary>
        private void SetXXLBInfo(List<ModelXxlbdmInfo> listXXLBDM)
        {
            if (listXXLBDM == null || _ViewModel == null)
                return;

            string xxlbdmStr = string.Empty;
            string xxlbmcStr = string.Empty;
            foreach (ModelXxlbdmInfo itor in listXXLBDM)
            {
                if (itor == null)
                    continue;
                xxlbdmStr += itor.XXLBDM + ";";
                xxlbmcStr += itor.XXLBMC + ";";
            }
            _ViewModel.XXLBDM = xxlbdmStr;
            _ViewModel.XXLBMC = xxlbmcStr;
        }

        /// <summary>
        /// Copies the code, the name and the whole region object from the picker. A null region or
        /// a null view model changes nothing.
        /// </summary>
        private void uc_area_SelectedChangedHandler(object arg1, ModelRegionInfo arg2)
        {
            if (arg2 == null || _ViewModel == null)
                return;

            _ViewModel.DQDM = arg2.DQDM;
            _ViewModel.DQMC = arg2.DQMC;
            _ViewModel.SelectedRegionInfo = arg2;
        }
      
        /// <summary>
        /// Uses the same joining as SetXXLBInfo, this time for affiliation codes and names.
        /// </summary>
        private void SetLSGXInfo(List<ModelLsgxdmInfo> listLSGXDM)
        {
            if (listLSGXDM == null)
                return;
            string lsgxdmStr = string.Empty;
            string lsgxmcStr = string.Empty;
            foreach (ModelLsgxdmInfo itor in listLSGXDM)
            {
                if (itor == null)
                    continue;
                lsgxdmStr += itor.LSGXDM + ";";
                lsgxmcStr += itor.LSGXMC + ";";
            }
            _ViewModel.LSGXDM = lsgxdmStr;
            _ViewModel.LSGXMC = lsgxmcStr;
        }
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.WindowState = System.Windows.WindowState.Maximized;
            this.Title = "快速信息";
        }

        /// <summary>
        /// Sums only cells whose column Tag is set and is not the string false, reading the text
        /// the grid displays. Text that fails to convert, such as a blank cell, is skipped by the
        /// empty catch. Example: displayed values 12, blank and 30 give 42. Total is written only
        /// when at least one cell is selected.
        /// </summary>
        private void SetSelectedCellsTotal()
        {
            var selectedCells = tableView1.GetSelectedCells();
            if (selectedCells == null || selectedCells.Count == 0)
                return;
            Int64 total = 0;
            foreach (var cell in selectedCells)
            {
                if (cell.Column.Tag != null && cell.Column.Tag.ToString() != "false")
                {
                    string textValue = gridControl.GetCellDisplayText(cell.RowHandle, cell.Column);
                    try
                    {
                        total += Convert.ToInt64(textValue);
                    }
                    catch { }
                }
            }
            _ViewModel.Total = total;
        }

        private void gridControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // Only a left press starts a drag, and MouseMove does nothing until then.
                isMouseDown = true;
            }
        }

        private void gridControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMouseDown)
            {
                // The hit test uses the element under the pointer, so moves over headers or over
                // space outside the rows are ignored.
                var hitInfo = tableView1.CalcHitInfo(e.OriginalSource as DependencyObject);
                if (hitInfo.InRow)
                {
                    // The first row hit after the press becomes the fixed anchor. Later moves
                    // reselect only when the pointer enters a different row, so moving sideways
                    // within one row leaves the end column unchanged.
                    if (!isSetStartRow)
                    {
                        this.StartRowHandle = hitInfo.RowHandle;
                        this.StartColumn = hitInfo.Column;
                        isSetStartRow = true;
                    }
                    else
                    {
                        int curRowHandle = hitInfo.RowHandle;
                        if (this.CurrentRowHandle != curRowHandle)
                        {
                            this.CurrentRowHandle = curRowHandle;
                            this.EndColumn = hitInfo.Column;
                            this.SelectRows(this.StartRowHandle, this.CurrentRowHandle, this.StartColumn, this.EndColumn);
                        }
                    }
                }
            }
        }

        private void gridControl_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Drag state is cleared on every release, even one without a prior press, so the next
            // drag starts with a new anchor.
            this.StartRowHandle = -1;
            this.CurrentRowHandle = -1;
            isMouseDown = false;
            isSetStartRow = false;
            this.StartColumn = null;
            this.EndColumn = null;
            if (this.gridControl.SelectedItems == null)
                return;
            SetSelectedCellsTotal();
        }

        /// <summary>
        /// Nothing is selected while either handle is negative, such as the -1 unset value. Between
        /// BeginSelection and EndSelection, the old selection is cleared and the rectangle from the
        /// start row and column to the end row and column is selected in one update.
        /// </summary>
        void SelectRows(int startRowHandle, int endRowHandle, GridColumn startColumn, GridColumn endColumn)
        {
            if (startRowHandle > -1 && endRowHandle > -1)
            {
                this.gridControl.BeginSelection();
                this.gridControl.UnselectAll();
                this.tableView1.SelectCells(startRowHandle, startColumn, endRowHandle, endColumn);
                this.gridControl.EndSelection();
            }
        }
    }

    /// <summary>
    /// 选择模板，自动合并行
    /// </summary>
    public class MyTemplateSelector : System.Windows.Controls.DataTemplateSelector
    {
        /// <summary>
        /// Cells outside the six region, category and affiliation columns get a zero margin, which
        /// clears any merge margin the editor carries. Cells in those six columns are passed to
        /// TryMerge along with the row's visible index. The default template is returned in every
        /// case.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            CellEditor ce = container as CellEditor;
            EditGridCellData ecd = item as EditGridCellData;
            string fieldName = ecd.Column.FieldName;
            if (fieldName != "dqdm" && fieldName != "dqmc" && fieldName != "xxlb" && fieldName != "xxlbmc" && fieldName != "lsgx" && fieldName != "lsgxmc")
            {
                ce.Margin = new System.Windows.Thickness(0, 0, 0, 0);
                return base.SelectTemplate(item, container);
            }
            TableView tv = ecd.View as TableView;
            this.TryMerge(ce, ecd, tv.Grid.GetRowVisibleIndexByHandle(ecd.RowData.RowHandle.Value));
            return base.SelectTemplate(item, container);
        }
        /// <summary>
        /// Counts the following visible rows whose value in this column equals this cell's value,
        /// stopping at the first different value or at a row handle of zero or less. The editor's
        /// bottom margin is then pulled up by one row height per matched row, so the cell covers
        /// them. Returns whether any row was covered.
        /// </summary>
        protected bool TryMerge(CellEditor container, EditGridCellData cellData, int curIndex)
        {
            int count = 0;
            GridControl grid = (cellData.View as TableView).Grid;
            for (int i = curIndex + 1; i < grid.VisibleRowCount; i++)
            {
                int nextRowHandle = grid.GetRowHandleByVisibleIndex(i);
                if (!object.Equals(grid.GetCellValue(nextRowHandle, cellData.Column), cellData.Value) || nextRowHandle <= 0)
                    break;
                count++;
            }
            if (count == 0)
            {
                container.Margin = new System.Windows.Thickness(0, 0, 0, 0);
                return false;
            }
            // Row height is fixed in code at 20 when the grid is grouped and 21 otherwise.
            // Example: two matching rows below, in an ungrouped grid, give a bottom margin of -42.
            int height = grid.IsGrouped ? 20 : 21;
            container.Margin = new System.Windows.Thickness(0, 0, 0, -height * count);
            return true;
        }
    }
    public class MyStackVisibleIndexPanel : StackVisibleIndexPanel
    {
        /// <summary>
        /// Caps the desired width at the available width, so the panel never asks for more width
        /// than it is given. The measured height is left as it is.
        /// </summary>
        protected override Size MeasureSortedChildrenOverride(Size availableSize, IList<UIElement> sortedChildren)
        {
            var availablesize = availableSize;
            var desiredsize = base.MeasureSortedChildrenOverride(availablesize, sortedChildren);
            if (availablesize.Width < desiredsize.Width)
            {
                desiredsize.Width = availablesize.Width;
            }
            return desiredsize;
        }
    }

    /// <summary>
    /// 负数转正数
    /// </summary>
    public class NegativeConverter : System.Windows.Data.IValueConverter
    {

        /// <summary>
        /// Negates an int, so the bound value must be a boxed int or the cast throws. Example: 5
        /// becomes -5, and -5 becomes 5.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return -(int)value;
        }

        /// <summary>
        /// Returning null makes this conversion one-way.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
