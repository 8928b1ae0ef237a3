/*
 * Hosts one reporting unit's data-entry tables (JTable and JTableSpliter) in a WPF control,
 * keeping shared state in the JTableContext singleton. Load stores the year and setting there,
 * reads the reporter configuration and data state, then InitView builds the tables and InitData
 * fetches rows for LoadData to show. Toolbar commands arrive as strings in CommandStringArgExecute
 * and either act here or raise events that the host answers. Cell edits come back through
 * ChildrenJTableCellValueChangedHandler, which applies configured copies, calculations and
 * triggers within one category. Save(bool) runs logic checks, data checks, an optional split and
 * validation before persisting; RenderJTableTree rebuilds the navigation tree after the tables
 * change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows.Input;
using System.Windows.Media;
using System.Text;

using log4net;
using GrapeCity.Windows.SpreadSheet.UI;

using IxvoLia.Unity;
using IxvoLia.JTableLib.Common;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.JTableLibCollection;
using GemBox.Spreadsheet;
using IxvoLia.Configuration;
using IxvoLia.Formula.ValidTipService;
using GrapeCity.Windows.SpreadSheet;
using System.Runtime.InteropServices;
using System.Linq;
using GrapeCity.Windows.SpreadSheet.Data;
using IxvoLia.Formula;
using IxvoLia.JTableLib.jsdr;
using IxvoLia.General;
using System.Windows.Threading;
using RulesEngine;
using CellEventArgs = IxvoLia.JTableLib.Common.CellEventArgs;

namespace IxvoLia.JTableLib {
    /// <summary>
    /// 基表控件
    /// </summary>
    public partial class JTableView : System.Windows.Controls.UserControl, IDisposable, INotifyPropertyChanged {
        /// <summary>
        /// Owns the table controls, the selection and the bound data state. It is the DataContext,
        /// and the methods below read tables through its JTables() and Items lists.
        /// </summary>
        public JTableViewViewModel viewModel;
        /// <summary>
        /// Callback run by the yzsns command. It is invoked directly, so the host must assign it
        /// before that command arrives.
        /// </summary>
        public InitLastYearData initLastData;
        /// <summary>
        /// Set to true in CreateJTables when the first table's DataTableName starts with j1, and
        /// not reset afterwards. jsdr uses it to choose importgx over import.
        /// </summary>
        private bool _IsGx = false;
        /// <summary>
        /// Starts true, which keeps cell formulas in place. The IsFinalAccounts setter changes it
        /// and calls FinalAccount to strip or restore formulas.
        /// </summary>
        private bool _IsFinalAccounts = true;
        private bool _IsOpenContrast = true;
        private bool _TooltipChecked = true;

        /// <summary>
        /// Static importers shared by every JTableView instance. jsdr builds both together from the
        /// current year's settings files whenever either one is null, and keeps them for later
        /// imports.
        /// </summary>
        private static IxvoLia.JTableLib.jsdr.JSDR import = null;
        private static JSDR importgx = null;

        private ILog log = LogManager.GetLogger(typeof(JTableView));
        private bool _IsJsdrEnable = true;
        /// <summary>
        /// One tooltip is reused for every cell. ShowCellToolTip closes, refills and repositions it
        /// relative to the selected JTable.
        /// </summary>
        private ToolTip CellToolTip = new ToolTip() { Background = new SolidColorBrush(Colors.AliceBlue), Placement = System.Windows.Controls.Primitives.PlacementMode.Relative };

        /// <summary>
        /// Optional comparer. When it is null, InitView and ReLoadDataComparer skip loading
        /// comparison data, and entering a cell shows no comparison.
        /// </summary>
        private IJTableDataComparable _JTableDataComparer;

        /// <summary>
        /// Saved cell formulas. JTableView_Loaded stores formulas keyed by OrgPos, while
        /// FinalAccount stores and restores them keyed by table Sign plus ExcelPos, so restoring
        /// only finds entries that FinalAccount wrote.
        /// </summary>
        private Dictionary<string, string> backFormula = new Dictionary<string, string>();
        /// <summary>
        /// Builds the setting items for a reporter, decides the reporter type of a unit and
        /// performs the split. It is created once, in the constructor.
        /// </summary>
        private IJTableCollection connection;
        /// <summary>
        /// Contact-information dialog; a new instance replaces it each time it is shown.
        /// </summary>
        private JTableInitInformation jtinfo;

        /// <summary>
        /// When true, Load forces the data state into split mode 1 before the tables are built.
        /// </summary>
        public bool BackGroundMode;

        #region property
        /// <summary>
        /// 决算为零的勾选框
        /// </summary>
        public bool IsFinalAccounts {
            get {
                return _IsFinalAccounts;
            }
            // Applies at once: every assignment, even of an unchanged value, runs FinalAccount
            // over all tables.
            set {
                _IsFinalAccounts = value;
                FinalAccount();
            }
        }

        /// <summary>
        /// IsJsdrEnable
        /// </summary>
        public bool IsJsdrEnable {
            get {
                return _IsJsdrEnable;
            }
            // Raises PropertyChanged so bound elements update. Load sets it to false in split mode
            // 2 and to true otherwise.
            set {
                _IsJsdrEnable = value;
                if (this.PropertyChanged != null) {
                    this.PropertyChanged.Invoke(this, new PropertyChangedEventArgs("IsJsdrEnable"));
                }
            }
        }

        /// <summary>
        /// 是否开启对比
        /// </summary>
        public bool IsOpenContrast {
            get {
                return _IsOpenContrast;
            }
            // The comparison panel shows only when contrast is switched on and comparison data
            // already exists. Switching contrast off collapses the panel without clearing the
            // data.
            set {
                _IsOpenContrast = value;
                if (value && viewModel.JTableCompareData != null) {
                    viewModel.JTableCompareDataVisiable = System.Windows.Visibility.Visible;
                } else {
                    viewModel.JTableCompareDataVisiable = System.Windows.Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// 鼠标悬浮提示启用
        /// </summary>
        public bool TooltipChecked {
            get {
                return _TooltipChecked;
            }
            // Read by ShowCellToolTip. Setting it to false stops new tooltips but does not close
            // one that is already open.
            set {
                _TooltipChecked = value;
            }
        }

        /// <summary>
        /// Assigning a comparer loads nothing by itself; InitView or ReLoadDataComparer must run
        /// afterwards before comparison data is available.
        /// </summary>
        public IJTableDataComparable JTableDataComparer {
            get {
                return _JTableDataComparer;
            }
            set {
                _JTableDataComparer = value;
            }
        }
        #endregion

        #region event
        /// <summary>
        /// Host-facing events. Every raise site checks for a subscriber first, so a command whose
        /// event has no handler does nothing.
        /// </summary>
        public event EventHandler<GJCFEventArgs> OnCreatingGJCFHandler;

        public event EventHandler<GJCFEventArgs> OnEditingGJCFHandler;

        public event Action<object, JTableSetting> OnDataDbReasonHandler;

        /// <summary>
        /// Receives a title of the form &lt;year&gt;年_&lt;DQDM&gt;_&lt;DWDM&gt;_&lt;DWMC&gt; and
        /// the per-sheet workbooks from ExportExcelEach. OnPrintPreviewHandler gets the same two
        /// arguments.
        /// </summary>
        public event Action<object, string, List<GenericKV<string, ExcelFile, string>>> OnPrintHandler;

        public event Action<object, string, List<GenericKV<string, ExcelFile, string>>> OnPrintPreviewHandler;

        public event EventHandler<VaildInfoEventArgs> OnVaildInfoShowHandler;

        public event Action<object, JTableSetting> OnDataClearHandler;

        public event Action<object, JTableSetting> OnDataCompareSettingHandler;

        public event Action<object, JTableSetting> OnZXXCFModeSwitchedHandler;
        #endregion event

        /// <summary>
        /// 构造方法
        /// </summary>
        public JTableView() {
            // InitializeComponent must run first, because the view model is constructed from
            // jTableOuter, an element the markup creates.
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(JTableView_Loaded);
            this.Unloaded += new RoutedEventHandler(JTableView_Unloaded);
            this.KeyDown += new KeyEventHandler(JTableView_KeyDown);

            viewModel = new JTableViewViewModel(jTableOuter);

            viewModel.PropertyChanged += new PropertyChangedEventHandler(viewModel_PropertyChanged);
            // Every toolbar and menu button goes through this one string command into
            // CommandStringArgExecute.
            viewModel.CommandStringArg = new GalaSoft.MvvmLight.Command.RelayCommand<string>(CommandStringArgExecute);
            viewModel.OnJTableSettingItemChangedHandler += new EventHandler<JTableSettingItemArgs>(viewModel_OnJTableSettingItemChangedHandler);
            this.DataContext = viewModel;

            // Subscribes to the shared singleton. Dispose and Unloaded both remove this
            // subscription; otherwise the singleton's event would keep this control referenced.
            connection = new JTableCollection();
            JTableContext.Instance.OnReporterInfoWillChangeHandler += new EventHandler<ReporterInfoChangeEventArgs>(Instance_OnReporterInfoWillChangeHandler);
        }

        /// <summary>
        /// 弹出详细提示
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="column">列</param>
        public void ShowCellToolTip(int row, int column) {
            // Places the tooltip at the bottom-right corner of cell (row, column) in the selected
            // table, using the cell's column name to fetch the text. It returns early when
            // tooltips are off, no table is selected or no text exists.
            if (!TooltipChecked) {
                return;
            }
            JTable jtable = viewModel.SelectedJTable;
            if (jtable == null) {
                return;
            }
            CellToolTip.IsOpen = false;

            // The tooltip text is looked up by the table's Sign and the cell's column name. A
            // blank result leaves the tooltip closed.
            string columnName = jtable.GetCellColumnName(row, column);
            string tooltip = JTableSettingHelper.Instance.GetTooltip(jtable.Setting.Sign, columnName);
            if (string.IsNullOrWhiteSpace(tooltip)) {
                //没有详细提示
                return ;
            }
            CellToolTip.Content = TooltipStrAddWarp(tooltip);


            // Horizontal offset: the widths of visible frozen columns, then the visible columns
            // from the viewport's left edge up to the cell, then the cell's own span. Example: one
            // frozen column 50 wide, the viewport starting at column 5, target column 7 with span
            // 1, all other columns 60 wide: 50 + 60 + 60 + 60 = 230.
            double ColumnToolTip = 0;
            int viewportLeftColumn = jtable.View.GetViewportLeftColumn(jtable.GetActiveColumnViewportIndex());
            if (viewportLeftColumn > 0) {
                for (int i = 0; i < jtable.ActiveSheet.FrozenColumnCount; i++) {
                    if (jtable.ActiveSheet.Columns[i].ActualVisible) {
                        ColumnToolTip = ColumnToolTip + jtable.ActiveSheet.Columns[i].ActualWidth;
                    }
                }
                for (int j = viewportLeftColumn; j < column; j++) {
                    if (jtable.ActiveSheet.Columns[j].ActualVisible) {
                        ColumnToolTip = ColumnToolTip + jtable.ActiveSheet.Columns[j].ActualWidth;
                    }
                }
            } else {
                // When the sheet is not scrolled, counting starts at column 0, which already
                // includes any frozen columns.
                for (int j = 0; j < column; j++) {
                    if (jtable.ActiveSheet.Columns[j].ActualVisible) {
                        ColumnToolTip = ColumnToolTip + jtable.ActiveSheet.Columns[j].ActualWidth;
                    }
                }
            }

            // Adding the widths of the span puts the tooltip's left edge at the cell's right edge.
            // A merged cell spanning three columns adds all three visible widths.
            int actColumnSpan = jtable.ActiveSheet.Cells[row, column].ColumnSpan;
            for (int k = column; k < column + actColumnSpan; k++) {
                if (jtable.ActiveSheet.Columns[k].ActualVisible) {
                    ColumnToolTip = ColumnToolTip + jtable.ActiveSheet.Columns[k].ActualWidth;
                }
            }


            // Vertical offset counts rows up to and including the target row. Each visible row
            // adds its height plus 0.5, so the tooltip opens just below the cell. Example: no
            // scrolling, row 2, every row 20 high: 3 × 20.5 = 61.5.
            double RowtoolTip = 0;
            int viewportTopRow = jtable.View.GetViewportTopRow(jtable.GetActiveRowViewportIndex());
            if (viewportTopRow > 0) {
                for (int i = 0; i < jtable.ActiveSheet.FrozenRowCount; i++) {
                    if (jtable.ActiveSheet.Rows[i].ActualVisible) {
                        RowtoolTip = RowtoolTip + jtable.ActiveSheet.Rows[i].ActualHeight + 0.5;
                    }
                }
                for (int j = viewportTopRow; j <= row; j++) {
                    if (jtable.ActiveSheet.Rows[j].ActualVisible) {
                        RowtoolTip = RowtoolTip + jtable.ActiveSheet.Rows[j].ActualHeight + 0.5;
                    }
                }
            } else {
                for (int i = 0; i <= row; i++) {
                    if (jtable.ActiveSheet.Rows[i].ActualVisible) {
                        RowtoolTip = RowtoolTip + jtable.ActiveSheet.Rows[i].ActualHeight + 0.5;
                    }
                }
            }



            // The offsets are measured from the JTable because the tooltip uses Relative
            // placement.
            CellToolTip.PlacementTarget = jtable;
            CellToolTip.HorizontalOffset = ColumnToolTip;
            CellToolTip.VerticalOffset = RowtoolTip;
            CellToolTip.IsOpen = true;
        }

        //给详细提示信息加入换行
        private string TooltipStrAddWarp(string str) {
            if (string.IsNullOrEmpty(str)) {
                return string.Empty;
            }
            string newStr = string.Empty;
            char[] ss = str.ToCharArray();
            
            for (int i = 0; i < ss.Length; i++) {
                if (i != 0 && i % 20 == 0) {
                    newStr += ss[i] + "\r\n";
                } else {
                    newStr = newStr + ss[i];
                }
            }
            return newStr;
        }

        /// <summary>
        /// 隐藏提示
        /// </summary>
        public void HideCellToolTip() {
            CellToolTip.IsOpen = false;
        }

        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose() {
            // Detaches the same handlers as JTableView_Unloaded. Removing a delegate that is not
            // attached does nothing, so running both only repeats no-op removals. Event removal
            // matches by target and method, so these new delegate instances find the originals.
            JTableContext.Instance.OnReporterInfoWillChangeHandler -= new EventHandler<ReporterInfoChangeEventArgs>(Instance_OnReporterInfoWillChangeHandler);
            JTableContext.Instance.OnCellSelectedHandler -= new EventHandler<CellEventArgs>(Instance_OnCellSelectedHandler);
            viewModel.OnJTableSettingItemChangedHandler -= new EventHandler<JTableSettingItemArgs>(viewModel_OnJTableSettingItemChangedHandler);
            viewModel.PropertyChanged -= new PropertyChangedEventHandler(viewModel_PropertyChanged);
            this.KeyDown -= new KeyEventHandler(JTableView_KeyDown);
            this.Loaded -= new RoutedEventHandler(JTableView_Loaded);
            this.Unloaded -= new RoutedEventHandler(JTableView_Unloaded);
        }

        /// <summary>
        /// 导出数据为EXCEL
        /// </summary>
        /// <returns>EXCEL文件(单表)列表</returns>
        public List<GenericKV<string, ExcelFile, string>> ExportExcelEach() {
            // Builds one workbook per exported sheet for printing. Each entry pairs a unique name
            // (Key1), the workbook and the table Sign (Key3), and a spliter group contributes one
            // entry per child table.
            var returnValue = new List<GenericKV<string, ExcelFile, string>>();
            // The spreadsheet library license is set before any ExcelFile is loaded or created.
            SpreadsheetInfo.SetLicense("YOUR-GEMBOX-LICENSE-KEY");
            var jtables = viewModel.JTables();
            for (int j = 0; j < jtables.Count; j++) {
                var ijtable = jtables[j] as IJTableBase;
                if (ijtable is JTable) {
                    var exceles = (ijtable as JTable).AchieveExcel();
                    foreach (var item in exceles) {
                        // Each stream returned by AchieveExcel is parsed as XLS.
                        var excelfile = ExcelFile.Load(item, LoadOptions.XlsDefault);
                        // When there are several worksheets, sheet 0 is skipped and each later
                        // sheet is copied into its own workbook named after the table Sign. A
                        // single worksheet uses the loaded file as it is. Both branches unhide
                        // every row so the printout shows all of them.
                        if (excelfile.Worksheets.Count > 1) {
                            for (int i = 1; i < excelfile.Worksheets.Count; i++) {
                                var aw = excelfile.Worksheets[i];
                                for (int x = 0; x < aw.Rows.Count; x++) {
                                    aw.Rows[x].Hidden = false;
                                }
                                var n = new ExcelFile();
                                n.Worksheets.AddCopy(ijtable.Setting.Sign, aw);
                                var s = ijtable.Setting.Sign;
                                var name = s;
                                // Names are made unique by appending underscores: three sheets for
                                // Sign j2_1 become j2_1, j2_1_ and j2_1__, while Key3 keeps j2_1
                                // for each.
                                while (returnValue.Exists(itor => itor.Key1 == name)) {
                                    name += "_";
                                }
                                returnValue.Add(new GenericKV<string, ExcelFile, string>(name, n, s));
                            }
                        } else {
                            for (int i = 0; i < excelfile.Worksheets.ActiveWorksheet.Rows.Count; i++) {
                                excelfile.Worksheets.ActiveWorksheet.Rows[i].Hidden = false;
                            }
                            var s = ijtable.Setting.Sign;
                            var name = s;
                            while (returnValue.Exists(itor => itor.Key1 == name)) {
                                name += "_";
                            }
                            returnValue.Add(new GenericKV<string, ExcelFile, string>(name, excelfile, s));
                        }
                    }

                } else {
                    // A spliter group is exported child by child. Each child is named by its own
                    // Sign and gets the same sheet handling as a plain table.
                    var jtableList = (ijtable as JTableSpliter).AchieveJTables();
                    foreach (var item in jtableList) {
                        var jtable = item as IJTableBase;
                        var exceles = jtable.AchieveExcel();
                        foreach (var itemx in exceles) {
                            var excelfile = ExcelFile.Load(itemx, LoadOptions.XlsDefault);
                            if (excelfile.Worksheets.Count > 1) {
                                for (int i = 1; i < excelfile.Worksheets.Count; i++) {
                                    var aw = excelfile.Worksheets[i];
                                    for (int x = 0; x < aw.Rows.Count; x++) {
                                        aw.Rows[x].Hidden = false;
                                    }
                                    var n = new ExcelFile();
                                    n.Worksheets.AddCopy(jtable.Setting.Sign, aw);
                                    var s = jtable.Setting.Sign;
                                    var name = s;
                                    while (returnValue.Exists(itor => itor.Key1 == name)) {
                                        name += "_";
                                    }
                                    returnValue.Add(new GenericKV<string, ExcelFile, string>(name, n, s));
                                }
                            } else {
                                for (int i = 0; i < excelfile.Worksheets.ActiveWorksheet.Rows.Count; i++) {
                                    excelfile.Worksheets.ActiveWorksheet.Rows[i].Hidden = false;
                                }
                                var s = jtable.Setting.Sign;
                                var name = s;
                                while (returnValue.Exists(itor => itor.Key1 == name)) {
                                    name += "_";
                                }
                                returnValue.Add(new GenericKV<string, ExcelFile, string>(name, excelfile, s));
                            }
                        }
                    }
                }

            }
            return returnValue;
        }

        /// <summary>
        /// 创建非同级拆分分组
        /// </summary>
        /// <param name="zxxcfxxlb"></param>
        /// <param name="sourcedqdm"></param>
        /// <param name="sourcedqmc"></param>
        /// <param name="sourcelsgxdm"></param>
        /// <param name="sourcelsgxmc"></param>
        public void GreateGJCFGroup(short zxxcfxxlb, string sourcedqdm, string sourcedqmc, short sourcelsgxdm, string sourcelsgxmc, string bzsm = null) {
            //自动选择
            if (JTableContext.Instance.DataState.ZXXCFMode == 0 || JTableContext.Instance.DataState.ZXXCFMode == 1) {
                // Modes 0 and 1: the duplicate check looks only at the first spliter whose
                // category is 0 or the unit's XXLBDM. If that spliter has no entry for the source
                // pair, every spliter of every category gets a new split carrying one shared id.
                var items = viewModel.JTables();
                bool exists = false;
                for (int i = 0; i < items.Count; i++) {
                    if (items[i] is JTableSpliter) {
                        var spliter = items[i] as JTableSpliter;
                        if (spliter.Setting.zxxcfxxlb == 0 || spliter.Setting.zxxcfxxlb == JTableContext.Instance.Setting.XXLBDM) {
                            exists = spliter.Settings.Exists(item => item.SourceDQDM == sourcedqdm && item.SourceLSGXDM == sourcelsgxdm);
                            break;
                        }
                    }
                }
                if (exists) {
                    MessageBox.Show(string.Format("已经存在地区【{0}-{1}】，隶属关系【{2}-{3}】的非同级拆分", sourcedqdm, sourcedqmc, sourcelsgxdm, sourcelsgxmc));
                    return;
                }
                // The new id is taken only after the duplicate check passes, so a rejected request
                // never calls IncreaseMaxGJCFID.
                var zxxcfxxlbx = JTableContext.Instance.IncreaseMaxGJCFID();
                for (int i = 0; i < items.Count; i++) {
                    if (items[i] is JTableSpliter) {
                        var spliter = items[i] as JTableSpliter;
                        spliter.CreateGJCF(sourcedqdm, sourcedqmc, sourcelsgxdm, sourcelsgxmc, (short)zxxcfxxlbx, bzsm);
                    }
                }

            } else if (JTableContext.Instance.DataState.ZXXCFMode == 2) {
                #region 209类别
                // Mode 2: the duplicate check uses the first spliter of the requested category
                // instead.
                var items = viewModel.JTables();
                bool exists = false;
                for (int i = 0; i < items.Count; i++) {
                    if (items[i] is JTableSpliter) {
                        var spliter = items[i] as JTableSpliter;
                        if (spliter.Setting.zxxcfxxlb == zxxcfxxlb) {
                            exists = spliter.Settings.Exists(item => item.SourceDQDM == sourcedqdm && item.SourceLSGXDM == sourcelsgxdm);
                            break;
                        }
                    }
                }
                if (exists) {
                    MessageBox.Show(string.Format("已经存在地区【{0}-{1}】，隶属关系【{2}-{3}】的非同级拆分", sourcedqdm, sourcedqmc, sourcelsgxdm, sourcelsgxmc));
                    return;
                }

                var zxxcfxxlbx = JTableContext.Instance.IncreaseMaxGJCFID();

                // The unit's own XXLBDM category also receives the split, with the same id, unless
                // its spliter already holds this source pair.
                bool exists2 = false;
                for (int i = 0; i < items.Count; i++) {
                    if (items[i] is JTableSpliter) {
                        var spliter = items[i] as JTableSpliter;
                        if (spliter.Setting.zxxcfxxlb == JTableContext.Instance.Setting.XXLBDM) {
                            exists2 = spliter.Settings.Exists(item => item.SourceDQDM == sourcedqdm && item.SourceLSGXDM == sourcelsgxdm);
                            break;
                        }
                    }
                }
                if (!exists2) {
                    for (int i = 0; i < items.Count; i++) {
                        if (items[i] is JTableSpliter) {
                            if ((items[i] as JTableSpliter).Setting.zxxcfxxlb == JTableContext.Instance.Setting.XXLBDM) {
                                (items[i] as JTableSpliter).CreateGJCF(sourcedqdm, sourcedqmc, sourcelsgxdm, sourcelsgxmc, (short)zxxcfxxlbx, bzsm);
                            }
                        }
                    }
                }

                // Finally the spliters of the requested category get the split. In mode 2,
                // spliters of any other category are left untouched.
                for (int i = 0; i < items.Count; i++) {
                    if (items[i] is JTableSpliter) {
                        var spliter = items[i] as JTableSpliter;
                        if (spliter.Setting.zxxcfxxlb == zxxcfxxlb) {
                            spliter.CreateGJCF(sourcedqdm, sourcedqmc, sourcelsgxdm, sourcelsgxmc, (short)zxxcfxxlbx, bzsm);
                        }
                    }
                }
                #endregion
            }
            // The tree is rebuilt so the new split tables appear in it.
            RenderJTableTree();
        }

        /// <summary>
        /// 修改非同级拆分分组：当前选中拆分表的资金来源地区、隶属关系及备注说明，改在同一分组的各个拆分表上
        /// </summary>
        public void EditGJCFGroup(short zxxcfxxlb, string sourcedqdm, string sourcedqmc, short sourcelsgxdm, string sourcelsgxmc, string bzsm) {
            // The table shown (a split table of the group), as the editing event gave it.
            var selected = viewModel.SelectedSettingItem2;
            // Edits act on SelectedSettingItem2, the split child last reported through
            // viewModel_OnJTableSettingItemChangedHandler. Nothing happens when there is none.
            if (selected == null) {
                return;
            }
            // The old source pair is captured first because EditGJCF locates entries in every
            // spliter by that pair.
            string oldsourcedqdm = selected.SourceDQDM;
            short oldsourcelsgxdm = selected.SourceLSGXDM;
            var items = viewModel.JTables();
            // A new source pair must not be one another group of the category already has.
            if (string.Compare(oldsourcedqdm, sourcedqdm, true) != 0 || oldsourcelsgxdm != sourcelsgxdm) {
                // Reached only when the pair changes (the region is compared case-insensitively).
                // If any spliter of the same category already holds the new pair, the edit is
                // aborted with a message.
                for (int i = 0; i < items.Count; i++) {
                    var spliter = items[i] as JTableSpliter;
                    if (spliter != null && spliter.Setting.zxxcfxxlb == zxxcfxxlb && spliter.Settings.Exists(item => item.SourceDQDM == sourcedqdm && item.SourceLSGXDM == sourcelsgxdm)) {
                        MessageBox.Show(string.Format("已经存在地区【{0}-{1}】，隶属关系【{2}-{3}】的非同级拆分", sourcedqdm, sourcedqmc, sourcelsgxdm, sourcelsgxmc));
                        return;
                    }
                }
            }
            // Every spliter, of every category, receives the old and new values, so a group keeps
            // one source pair across categories.
            for (int i = 0; i < items.Count; i++) {
                var spliter = items[i] as JTableSpliter;
                if (spliter != null) {
                    spliter.EditGJCF(oldsourcedqdm, oldsourcelsgxdm, sourcedqdm, sourcedqmc, sourcelsgxdm, sourcelsgxmc, bzsm);
                }
            }
            RenderJTableTree();
        }

        /// <summary>
        /// 以只读方式显示基表数据
        /// </summary>
        /// <param name="setting">坐标设置</param>
        /// <param name="dataset">数据</param>
        public void JBDJShow(JTableSetting setting, DataSet dataset) {
            // Read-only display: hides the JSDR, YZSNS, contrast, tooltip, final-accounts and GJCF
            // buttons, builds tables from the context's current ReporterSetting and DataState, and
            // shows the given dataset. Those context values must be filled in before this call.
            viewModel.ReadOnly = true;
            viewModel.JSDRVisible = false;
            viewModel.YZSNSVisible = false;
            viewModel.OpenContrastVisible = false;
            viewModel.OpenToolTipVisible = false;
            viewModel.FinalAccountsVisible = false;
            viewModel.GJCFBtnVisible = false;
            viewModel.DataState = JTableContext.Instance.DataState;
            // The table list comes from the context's reporter and data state, not from the
            // dataset.
            var items = connection.Get(JTableContext.Instance.ReporterSetting, setting, JTableContext.Instance.DataState);
            InitView(items, setting);
            LoadData(dataset, false);
        }

        /// <summary>
        /// 把数据显示到各个基表
        /// </summary>
        /// <param name="dataset">数据</param>
        /// <param name="IsDBData">是否为数据库数据</param>
        public void LoadData(DataSet dataset, bool IsDBData = false) {
            // Spliter partitions the dataset by table. AchieveItems then picks the rows matching
            // each table's setting, and ShowData displays them.
            var tables = viewModel.Spliter(dataset);
            var jtables = viewModel.JTables();
            for (int i = 0; i < jtables.Count; i++) {
                var jtable = jtables[i] as IJTableBase;
                var data = viewModel.AchieveItems(tables, jtable.Setting);
                jtable.ShowData(data);
            }
            // The table last asked for (e.g. from the entry tree) is shown first when this unit has it.
            viewModel.SelectedSettingItem = viewModel.Items.FirstOrDefault(item => string.Compare(item.Sign, JTableContext.Instance.LastSelectedTableName, true) == 0) ?? viewModel.Items[0];
            // Runs after display, so when duplicate keys are found the saved data is what the
            // tables now show.
            CheckRepeat(dataset);
            RenderJTableTree();
        }

        /// <summary>
        /// 标记校验提示对应的单元格
        /// </summary>
        /// <param name="vaildtip">校验提示</param>
        public void Mark(ModelValidtip vaildtip) {
            // Highlights the cells named by one validation tip and brings their table into view.
            // Marks are cleared on every table first, so only this tip's cells stay marked.
            if (vaildtip == null) {
                return;
            }
            var jtables = viewModel.JTables();
            // Cell references are separated by ASCII or full-width commas. An empty list returns
            // before any marks are cleared.
            string[] cells = vaildtip.CELLField.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
            if (cells == null || cells.Length == 0) {
                return;
            }
            for (int i = 0; i < jtables.Count; i++) {
                (jtables[i] as IJTableBase).ClearMark();
            }
            for (int i = 0; i < jtables.Count; i++) {
                (jtables[i] as IJTableBase).Mark(vaildtip.ZXXCFXXLB, vaildtip.GJCF, (short)vaildtip.Reserved, cells);
            }
            // Only the first reference chooses the table to show; the part before '.' or '。' is
            // the table Sign. Example: 'j2_1.x,j2_2.y' selects j2_1.
            string[] parts = cells[0].Split(new char[] { '.', '。' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts != null && parts.Length != 0) {
                string tablename = parts[0];
                for (int i = 0; i < jtables.Count; i++) {
                    // A plain table must match on Sign (case-insensitively), category and
                    // Reserved. A spliter matches when any of its settings has that Sign, and it
                    // is then switched to that child.
                    if (jtables[i] is JTable) {
                        var jtable = jtables[i] as JTable;
                        if (string.Compare(jtable.Setting.Sign, tablename, true) == 0 && jtable.Setting.zxxcfxxlb == vaildtip.ZXXCFXXLB && jtable.Setting.Reserved == (short)vaildtip.Reserved) {
                            viewModel.SelectedSettingItem = jtable.Setting;
                            return;
                        }
                    } else if (jtables[i] is JTableSpliter) {
                        var spliter = jtables[i] as JTableSpliter;
                        if (spliter.Settings.Exists(item => string.Compare(item.Sign, tablename, true) == 0) && spliter.Setting.zxxcfxxlb == vaildtip.ZXXCFXXLB && spliter.Setting.Reserved == (short)vaildtip.Reserved) {
                            viewModel.SelectedSettingItem = spliter.Setting;
                            spliter.Switch(tablename, vaildtip.ZXXCFXXLB, vaildtip.GJCF, (short)vaildtip.Reserved);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 重新加载对比数据
        /// </summary>
        public void ReLoadDataComparer() {
            // Reloads comparison data for the distinct data table names of the current reporter.
            // Without a comparer nothing happens.
            if (JTableDataComparer != null) {
                var tables = JTableContext.Instance.ReporterSetting.Tables.Select(iterator => iterator.DataTableName).Distinct().ToArray();
                JTableDataComparer.Load(JTableContext.Instance.Setting, tables);
            }
        }

        /// <summary>
        /// 切换到下一个错误标记
        /// </summary>
        public void ShowNextMark() {
            // Search order: the rest of the current table, then later children of the current
            // spliter, then later top-level entries, then a wrap from the start through the
            // current entry. Each table searched anew has ResetActiveCell called first, so its
            // search begins at the top.
            bool found = viewModel.SelectedJTable.ShowNextMarkCell();
            if (found) {
                return;
            }
            if (viewModel.SelectedJTableBase is JTableSpliter) {
                var children = (viewModel.SelectedJTableBase as JTableSpliter).AchieveJTables();
                // IndexOf returns -1 when the selected table is not a child here, so the search
                // then starts at the first child.
                for (int j = children.IndexOf(viewModel.SelectedJTable) + 1; j < children.Count; j++) {
                    var child = children[j] as JTable;
                    child.ResetActiveCell();
                    found = child.ShowNextMarkCell();
                    if (found) {
                        (viewModel.SelectedJTableBase as JTableSpliter).Switch(child.Setting);
                        break;
                    }
                }
                if (found) {
                    return;
                }
            }
            var current = viewModel.SelectedJTableBase.Setting;
            // Items and JTables() are read with the same index, so the two lists must stay in the
            // same order.
            int index = viewModel.Items.IndexOf(current);
            var jtables = viewModel.JTables();
            for (int i = index + 1; !found && i < viewModel.Items.Count; i++) {
                var element = jtables[i];
                if (element is JTable) {
                    (element as JTable).ResetActiveCell();
                    found = (element as JTable).ShowNextMarkCell();
                    if (found) {
                        viewModel.SelectedSettingItem = (element as JTable).Setting;
                        break;
                    }
                } else if (element is JTableSpliter) {
                    var spliter = element as JTableSpliter;
                    var children = spliter.AchieveJTables();
                    for (int j = 0; j < children.Count; j++) {
                        var child = children[j] as JTable;
                        child.ResetActiveCell();
                        found = child.ShowNextMarkCell();
                        if (found) {
                            viewModel.SelectedSettingItem = spliter.Setting;
                            spliter.Switch(child.Setting);
                            break;
                        }
                    }
                }
            }
            // The wrap includes the current entry, so marks above its active cell are found after
            // everything else has been searched.
            for (int i = 0; !found && i <= index; i++) {
                var element = jtables[i];
                if (element is JTable) {
                    (element as JTable).ResetActiveCell();
                    found = (element as JTable).ShowNextMarkCell();
                    if (found) {
                        viewModel.SelectedSettingItem = (element as JTable).Setting;
                        return;
                    }
                } else if (element is JTableSpliter) {
                    var spliter = element as JTableSpliter;
                    var children = spliter.AchieveJTables();
                    for (int j = 0; j < children.Count; j++) {
                        var child = children[j] as JTable;
                        child.ResetActiveCell();
                        found = child.ShowNextMarkCell();
                        if (found) {
                            viewModel.SelectedSettingItem = spliter.Setting;
                            spliter.Switch(child.Setting);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 接收外部传入的下列命令
        /// gjcf 非同级
        /// saveTemp 保存
        /// validSaveWithoutSplit
        /// validSave 校验并保存
        /// split 拆分
        /// exportExcel 导出
        /// validinfo 校验信息
        /// switchError 错误切换
        /// switchsplitmodel 切换拆分方案
        /// clear 清空数据
        /// clearsingle 清除单表
        /// menufrist 菜单 第一个表
        /// menupre 菜单 上一个表
        /// menunext 菜单 下一个表
        /// menulast 菜单 最后一个表
        /// </summary>
        /// <param name="arg"></param>
        private void CommandStringArgExecute(string arg) {
            // Dispatches toolbar commands; unknown strings reach default and do nothing. Some
            // cases return instead of break after a declined confirmation, which has the same
            // effect because nothing follows the switch.
            switch (arg) {
                case "gjcf":
                    // Creating a split group is left to the host, which receives the selected
                    // setting in the event.
                    if (this.OnCreatingGJCFHandler != null && viewModel.SelectedSettingItem != null) {
                        var gjcfArgs = new GJCFEventArgs();
                        gjcfArgs.Setting = viewModel.SelectedSettingItem;
                        this.OnCreatingGJCFHandler(this, gjcfArgs);
                    }
                    break;
                case "saveTemp":
                    // A temporary save is refused when ValidateAllZero reports every basic table
                    // as zero. Otherwise OnlySave stores the data with State 1 and DataValid 0.
                    if (ValidateAllZero()) {
                        MessageBox.Show("教育经费填报不能为0。若无教育经费，请填写空数据说明;\r\n如需要删除该校已录过的数据，应使用【清空数据】操作。");
                    } else {
                        OnlySave();
                        MessageBox.Show("临时保存完成");
                    }
                    break;
                case "validSave":
                    // A validated save needs FZR, TEL and TBR in the data state. If any is empty,
                    // the contact dialog opens modally and the save is abandoned, so the user must
                    // run the command again.
                    if (!ValidateAllZero()) {
                        if (string.IsNullOrEmpty(JTableContext.Instance.DataState.FZR) || string.IsNullOrEmpty(JTableContext.Instance.DataState.TEL) || string.IsNullOrEmpty(JTableContext.Instance.DataState.TBR)) {
                            MessageBox.Show("联系人不能为空，请填写联系人信息");
                            jtinfo = new JTableInitInformation(null);
                            jtinfo.ShowDialog();
                            break;
                        }
                        Save(true);
                    } else {
                        MessageBox.Show("教育经费填报不能为0。若无教育经费，请填写空数据说明;\r\n如需要删除该校已录过的数据，应使用【清空数据】操作。");
                    }
                    break;
                // Works like validSave but skips both the split step and the contact check.
                case "validSaveWithoutSplit":
                    if (!ValidateAllZero()) {
                        Save(false);
                    } else {
                        MessageBox.Show("教育经费填报不能为0。若无教育经费，请填写空数据说明");
                    }
                    break;
                case "split":
                    Split();
                    break;
                case "exportExcel":
                    ExportExcel();
                    break;
                case "validinfo":
                    // Every mark is cleared before the event is raised, so old highlights do not
                    // mix with the tip list the host shows.
                    if (!ValidateAllZero()) {
                        //清除所有标记
                        var itables = viewModel.JTables();
                        for (int i = 0; i < itables.Count; i++) {
                            (itables[i] as IJTableBase).ClearMark();
                        }
                        VaildInfoShow();
                    } else {
                        MessageBox.Show("教育经费填报不能为0。若无教育经费，请填写空数据说明");
                    }
                    break;
                case "switchError":
                    ShowNextMark();
                    break;
                case "switchsplitmodel":
                    // Switches between split modes 1 and 2; in mode 0 this command does nothing.
                    if (JTableContext.Instance.DataState.ZXXCFMode == 1 || JTableContext.Instance.DataState.ZXXCFMode == 2) {
                        foreach (var item in viewModel.JTableFindAll(j => j.Setting.Sign == "j2_2")) {
                            // A j2_2 table with a nonzero j_bnsr_ftjczbk asks twice. Declining
                            // either prompt returns; accepting the second breaks only out of this
                            // foreach, so the switch continues without checking further tables.
                            if (Convert.ToDouble((item as IJTableBase).GetValue("j2_2", "j_bnsr_ftjczbk")) != 0) {
                                if (MessageBox.Show("将进行中小学拆分模式转换，切换后非同级数据将被删除，是否继续", "提示", MessageBoxButton.YesNo) != MessageBoxResult.Yes) {
                                    return;
                                }
                                if (MessageBox.Show("切换后非同级数据将被删除，是否继续进行中小学拆分模式转换", "提示", MessageBoxButton.YesNo) != MessageBoxResult.Yes) {
                                    return;
                                } else {
                                    break;
                                }
                            }
                        }
                        // The dataset is taken before the mode changes, so it holds the values now
                        // on screen.
                        var ds = viewModel.AchieveDataSet();
                        if (JTableContext.Instance.DataState.ZXXCFMode == 1) {
                            JTableContext.Instance.DataState.ZXXCFMode = 2;
                            JTableContext.Instance.DataState.ZXXCFExtend = string.Empty;

                            #region 清空挂靠
                            // When moving from mode 1 to mode 2, the j2_1 row whose zxxcfxxlb
                            // equals its own xxlbdm is found, and the values of its mapped cells
                            // at OrgPosition (8,1) and (16,1) are added. A sum of zero or less
                            // sets flag.
                            var dt = ds.Tables["j2_1"];
                            if (dt != null) {
                                bool flag = false;
                                var mapping = JTableContext.Instance.GetAllMapping();

                                var mp = mapping.Find(itor => itor.Sign == "j2_1");
                                if (mp != null) {
                                    DataRow zb = null;
                                    for (int i = 0; i < dt.Rows.Count; i++) {
                                        if (dt.Rows[i].Get<int>("zxxcfxxlb") == dt.Rows[i].Get<int>("xxlbdm")) {
                                            zb = dt.Rows[i];
                                            break;
                                        }
                                    }
                                    if (zb != null) {
                                        var sl1 = mp.Items.Find(itor => itor.OrgPosition != null && itor.OrgPosition[0] == 8 && itor.OrgPosition[1] == 1);
                                        var sl2 = mp.Items.Find(itor => itor.OrgPosition != null && itor.OrgPosition[0] == 16 && itor.OrgPosition[1] == 1);
                                        if (sl1 != null && sl2 != null) {
                                            var v1 = zb.Get<double>(sl1.DataColumnName);
                                            var v2 = zb.Get<double>(sl2.DataColumnName);
                                            if (v1 + v2 <= 0) {
                                                flag = true;
                                            }
                                        }
                                    }
                                }
                                if (flag) {
                                    //按中小学合计拆分
                                    var xxlb = JTableContext.Instance.Setting.XXLBDM;
                                    var zlb = JTableZXXCFHelper.xxlbdmcf[JTableContext.Instance.Setting.XXLBDM][1];
                                    // With flag set, in every mapped table the row of category
                                    // XXLBDM gives its data-cell values to the row of category
                                    // xxlbdmcf[XXLBDM][1], and every other row's data cells are
                                    // set to 0. Example: values 100, 40 and 60 become 100, 100 and
                                    // 0. A table that lacks either row, or has no other rows, is
                                    // left alone.
                                    for (int j = 0; j < ds.Tables.Count; j++) {
                                        var tableName = ds.Tables[j].TableName;
                                        var mpx = mapping.Find(itor => itor.Sign == tableName);
                                        if (mpx != null) {
                                            DataRow zbx = null;
                                            DataRow zlbx = null;
                                            List<DataRow> other = new List<DataRow>();
                                            for (int i = 0; i < ds.Tables[j].Rows.Count; i++) {
                                                if (ds.Tables[j].Rows[i].Get<int>("zxxcfxxlb") == xxlb) {
                                                    zbx = ds.Tables[j].Rows[i];
                                                } else if (ds.Tables[j].Rows[i].Get<int>("zxxcfxxlb") == zlb) {
                                                    zlbx = ds.Tables[j].Rows[i];
                                                } else {
                                                    other.Add(ds.Tables[j].Rows[i]);
                                                }
                                            }
                                            if ((zbx != null) && (zlbx != null) && other.Count() > 0) {
                                                for (int i = 0; i < mpx.Items.Count; i++) {
                                                    if (mpx.Items[i].IsDataCell) {
                                                        zlbx.Set<double>(mpx.Items[i].DataColumnName, zbx.Get<double>(mpx.Items[i].DataColumnName));
                                                        for (int jj = 0; jj < other.Count; jj++) {
                                                            other[jj].Set<long>(mpx.Items[i].DataColumnName, 0);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion
                        } else {
                            JTableContext.Instance.DataState.ZXXCFMode = 1;
                            JTableContext.Instance.DataState.ZXXCFExtend = string.Empty;
                        }
                        // The new mode invalidates earlier validation, so the state returns to
                        // temporary (State 1, DataValid 0) before saving. Stored tips and every
                        // IsGJCF table's data for the unit are then deleted, and the host is told
                        // that the mode changed.
                        JTableContext.Instance.DataState.State = 1;
                        JTableContext.Instance.DataState.DataValid = 0;
                        Save(ds);
                        JTableContext.Instance.DataAchieve.DeleteValidtip(JTableContext.Instance.Setting.DWDM);
                        var jt = JTableContext.Instance.ReporterSetting.Tables.FindAll(itor => itor.IsGJCF).Select(itor => itor.DataTableName).ToArray();
                        JTableContext.Instance.DataAchieve.DeleteDatatables(jt, JTableContext.Instance.Setting.DWDM);
                        if (this.OnZXXCFModeSwitchedHandler != null) {
                            this.OnZXXCFModeSwitchedHandler(this, JTableContext.Instance.Setting);
                        }
                    }
                    break;
                case "clear":
                    // Two confirmations guard a full deletion of the data state, tips and all
                    // report tables for the unit. This case does not touch the tables on screen.
                    if (MessageBox.Show("将清除该单位的基表数据，是否清除?", "警告", MessageBoxButton.YesNo) != MessageBoxResult.Yes) {
                        return;
                    }
                    if (MessageBox.Show("是否继续清除该单位的基表数据?", "警告", MessageBoxButton.YesNo) != MessageBoxResult.Yes) {
                        return;
                    }
                    var tables = JTableContext.Instance.ReporterSetting.Tables.Select(iterator => iterator.DataTableName).Distinct().ToArray();
                    JTableContext.Instance.DataAchieve.DeleteDataStateVaildTipWithJTable(tables, JTableContext.Instance.Setting.DWDM);
                    if (this.OnDataClearHandler != null) {
                        this.OnDataClearHandler(this, JTableContext.Instance.Setting);
                    }
                    break;
                case "clearsingle":
                    // Clears only the writable cells of the selected table, then saves the whole
                    // dataset as temporary data.
                    if (MessageBox.Show("将清除该单位的当前基表填写数据，是否清除?", "警告", MessageBoxButton.YesNo) != MessageBoxResult.Yes) {
                        return;
                    }
                    var sele = viewModel.SelectedJTable;
                    if (sele != null) {
                        sele.ClearWriteableCells();
                        OnlySave();
                        MessageBox.Show("单表已清除");
                    } else {
                        MessageBox.Show("没有找到要清除的单表");
                    }
                    break;
                case "menufrist":
                    if (viewModel.Items != null && viewModel.Items.Count > 0) {
                        viewModel.SelectedSettingItem = viewModel.Items[0];
                    }
                    break;
                case "menupre":
                    if (viewModel.Items != null && viewModel.Items.Count > 0) {
                        // Navigation stays within bounds: menupre at index 0 does nothing.
                        int selectedIndex = viewModel.Items.IndexOf(viewModel.SelectedSettingItem);
                        if (selectedIndex > 0) {
                            viewModel.SelectedSettingItem = viewModel.Items[selectedIndex - 1];
                        }
                    }
                    break;
                case "menunext":
                    if (viewModel.Items != null && viewModel.Items.Count > 0) {
                        // With no selection, IndexOf gives -1, which is less than Count - 1, so
                        // menunext selects Items[0].
                        int selectedIndex = viewModel.Items.IndexOf(viewModel.SelectedSettingItem);
                        if (selectedIndex < viewModel.Items.Count - 1) {
                            viewModel.SelectedSettingItem = viewModel.Items[selectedIndex + 1];
                        }
                    }
                    break;
                case "menulast":
                    if (viewModel.Items != null && viewModel.Items.Count > 0) {
                        viewModel.SelectedSettingItem = viewModel.Items[viewModel.Items.Count - 1];
                    }
                    break;
                case "print":
                    if (this.OnPrintHandler != null) {
                        this.OnPrintHandler(this, string.Format("{3}年_{0}_{1}_{2}", JTableContext.Instance.Setting.DQDM, JTableContext.Instance.Setting.DWDM, JTableContext.Instance.Setting.DWMC, UserContext.Instance.CurrentYear), ExportExcelEach());
                    }
                    break;
                case "printPreview":
                    if (this.OnPrintPreviewHandler != null) {
                        this.OnPrintPreviewHandler(this, string.Format("{3}年_{0}_{1}_{2}", JTableContext.Instance.Setting.DQDM, JTableContext.Instance.Setting.DWDM, JTableContext.Instance.Setting.DWMC, UserContext.Instance.CurrentYear), ExportExcelEach());
                    }
                    break;
                case "comparesetting":
                    if (this.OnDataCompareSettingHandler != null) {
                        this.OnDataCompareSettingHandler(this, JTableContext.Instance.Setting);
                    }
                    break;
                case "editgjcf":
                    // Only a non-same-level split table (one with a source region) can be edited.
                    if (this.OnEditingGJCFHandler != null && viewModel.SelectedSettingItem2 != null && !string.IsNullOrEmpty(viewModel.SelectedSettingItem2.SourceDQDM)) {
                        var gjcfArgs = new GJCFEventArgs();
                        gjcfArgs.Setting = viewModel.SelectedSettingItem2;
                        this.OnEditingGJCFHandler(this, gjcfArgs);
                    }
                    break;
                case "dbreason":
                    if (this.OnDataDbReasonHandler != null) {
                        this.OnDataDbReasonHandler(this, JTableContext.Instance.Setting);
                    }
                    break;
                case "jsdr":
                    this.jsdr();
                    break;
                case "yzsns":
                    initLastData.Invoke();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Creates one control per setting item: a JTableSpliter for an IsGJCFParent item,
        /// otherwise a JTable. Each is initialized with its item and added, hidden, to the view
        /// model in item order.
        /// </summary>
        private void CreateJTables(ObservableCollection<JTableSettingItem> items) {
            // The j1 prefix of the first item sets _IsGx, which chooses the importer in jsdr.
            if (items.Count > 0 && items[0].DataTableName.StartsWith("j1")) {
                this._IsGx = true;
            }
            for (int i = 0; i < items.Count; i++) {
                var item = items[i];
                IJTableBase db = null;
                if (item.IsGJCFParent) {
                    var root = new JTableSpliter();
                    // Spliters report child switches and group deletions back to this view.
                    root.OnJTableSettingItemChangedHandler += new EventHandler<JTableSettingItemArgs>(viewModel_OnJTableSettingItemChangedHandler);
                    root.OnGCJFDeleteHandler += new EventHandler<GJCFDeleteEventArgs>(jtableSpliter_OnGCJFDeleteHandler);
                    db = root;
                    db.Init(item);
                } else {
                    db = new JTable();
                    db.Init(item);
                }
                // Every table forwards its cell value changes to
                // ChildrenJTableCellValueChangedHandler.
                db.JTableCellValueChangedHandler += new EventHandler<JTableCellValueChanged>(ChildrenJTableCellValueChangedHandler);
                Control fw = db as Control;
                fw.Visibility = Visibility.Hidden;
                viewModel.AddChild(fw);
            }
            // Cell-enter hooks are attached only after all tables are added, to every table
            // GetAllTables returns.
            var xxx = viewModel.GetAllTables();
            foreach (var sx in xxx) {
                sx.CellEnterEvent += new Action<object, CellEventArgs>(Instance_OnCellSelectedHandler);
            }
        }

        /// <summary>
        /// Removes one source pair's split tables. Modes 0 and 1 remove the pair from every
        /// spliter.
        /// </summary>
        private void DeleteGJCFGroup(short zxxcfxxlb, string sourceDQDM, short sourceLSGXDM) {
            var items = viewModel.JTables();
            if (JTableContext.Instance.DataState.ZXXCFMode == 0 || JTableContext.Instance.DataState.ZXXCFMode == 1) {
                for (int i = 0; i < items.Count; i++) {
                    if (items[i] is JTableSpliter) {
                        (items[i] as JTableSpliter).DelelteGJCF(sourceDQDM, sourceLSGXDM);
                    }
                }
            } else {
                // Other modes: haszb records whether a spliter of another category, outside the
                // unit's own category (one whose XXLBDM differs from its zxxcfxxlb), still has the
                // pair.
                bool haszb = false;
                for (int i = 0; i < items.Count; i++) {
                    if (items[i] is JTableSpliter) {
                        var spliter = items[i] as JTableSpliter;
                        if (spliter.Setting.zxxcfxxlb != zxxcfxxlb) {
                            if (spliter.Setting.XXLBDM != spliter.Setting.zxxcfxxlb) {
                                haszb = spliter.Settings.Exists(itor => itor.SourceDQDM == sourceDQDM && itor.SourceLSGXDM == sourceLSGXDM);
                                if (haszb) {
                                    break;
                                }
                            }
                        }
                    }
                }
                // The requested category always loses the pair. Own-category spliters lose it only
                // when no other category still uses it. Example: deleting from category A while
                // category B still has the pair keeps the pair in the own category.
                for (int i = 0; i < items.Count; i++) {
                    if (items[i] is JTableSpliter) {
                        var spliter = items[i] as JTableSpliter;
                        if (spliter.Setting.zxxcfxxlb == zxxcfxxlb) {
                            spliter.DelelteGJCF(sourceDQDM, sourceLSGXDM);
                        }
                        if (!haszb) {
                            if (spliter.Setting.XXLBDM == spliter.Setting.zxxcfxxlb) {
                                spliter.DelelteGJCF(sourceDQDM, sourceLSGXDM);
                            }
                        }
                    }
                }
            }
            RenderJTableTree();
        }
        
        #region export excel

        /// <summary>
        /// 导出EXCEL文件
        /// </summary>
        public void ExportExcel() {
            // Exports every table into one workbook chosen through a save dialog. The file name
            // defaults to <year>年_<DQDM>_<DWDM>_<DWMC>.
            Microsoft.Win32.SaveFileDialog sa = new Microsoft.Win32.SaveFileDialog();
            sa.Filter = "Excel File (.xls)| *.xls";
            sa.FilterIndex = 0;
            sa.AddExtension = true;
            sa.FileName = string.Format("{3}年_{0}_{1}_{2}", JTableContext.Instance.Setting.DQDM, JTableContext.Instance.Setting.DWDM, JTableContext.Instance.Setting.DWMC, UserContext.Instance.CurrentYear);
            if (sa.ShowDialog() == true) {
                try {
                    GemBox.Spreadsheet.SpreadsheetInfo.SetLicense("YOUR-GEMBOX-LICENSE-KEY");

                    var target = new ExcelFile();
                    var jtables = viewModel.JTables();
                    for (int j = 0; j < jtables.Count; j++) {
                        var exceles = (jtables[j] as IJTableBase).AchieveExcel();
                        foreach (var item in exceles) {
                            var excelfile = ExcelFile.Load(item, LoadOptions.XlsDefault);
                            // Only the first worksheet of each stream is copied, named after that
                            // sheet with leading and trailing underscores trimmed.
                            target.Worksheets.AddCopy(excelfile.Worksheets[0].Name.Trim(new char[] { '_' }), excelfile.Worksheets[0]);
                        }
                    }
                    // Hidden rows are unhidden across the finished workbook before it is saved.
                    for (int i = 0; i < target.Worksheets.Count; i++) {
                        for (int x = 0; x < target.Worksheets[i].Rows.Count; x++) {
                            target.Worksheets[i].Rows[x].Hidden = false;
                        }
                    }
                    target.Save(sa.FileName, GemBox.Spreadsheet.SaveOptions.XlsDefault);
                    MessageBox.Show("导出完成!");
                }
                catch (Exception ex) {
                    // Failures are only logged; the user sees no message.
                    log.Error("基表导出EXCEL出现错误", ex);
                }
            }
        }

        #endregion
        #region tree control method
        /// <summary>
        /// Walks the tree's generated containers depth-first and calls actionHandler for each node,
        /// passing a null container when none exists yet. Only nodes that have a container are
        /// descended into, and UpdateLayout forces their child containers to be generated first.
        /// </summary>
        private void FindTreeViewItem(ItemContainerGenerator generator, ObservableCollection<JTableNode> items, Action<TreeViewItem, JTableNode> actionHandler) {
            if (generator == null || items == null) {
                return;
            }
            for (int i = 0; i < items.Count; i++) {
                var jtbaleNode = items[i];
                var tvi = generator.ContainerFromItem(jtbaleNode) as TreeViewItem;
                if (actionHandler != null) {
                    actionHandler(tvi, jtbaleNode);
                }
                if (tvi != null) {
                    if (tvi.ItemContainerGenerator.Status != System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated) {
                        tvi.UpdateLayout();
                    }
                    FindTreeViewItem(tvi.ItemContainerGenerator, tvi.ItemsSource as ObservableCollection<JTableNode>, actionHandler);
                }
            }
        }

        /// <summary>
        /// Handles a click on a tree node. A node with TagParent is a split child: its parent
        /// setting becomes the selection and the spliter switches to the child. A top-level node
        /// selects its own setting, and if that table is a spliter it switches to that setting.
        /// </summary>
        private void Grid_PreviewMouseDown(object sender, MouseButtonEventArgs e) {
            var fw = sender as FrameworkElement;
            if (fw != null && fw.Tag != null) {
                var node = fw.Tag as JTableNode;
                if (node != null) {
                    if (node.TagParent != null && node.TagParent is JTableSettingItem) {
                        this.viewModel.SelectedSettingItem = node.TagParent as JTableSettingItem;
                        if (node.Tag != null && node.Tag is JTableSettingItem) {
                            var jtables = viewModel.JTables();
                            for (int i = 0; i < jtables.Count; i++) {
                                if (jtables[i] is IJTableBase) {
                                    if ((jtables[i] as IJTableBase).Setting == viewModel.SelectedSettingItem) {
                                        if (jtables[i] is JTableSpliter) {
                                            (jtables[i] as JTableSpliter).Switch(node.Tag as JTableSettingItem);
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    } else {
                        if (node.Tag != null && node.Tag is JTableSettingItem) {
                            viewModel.SelectedSettingItem = node.Tag as JTableSettingItem;
                            var jtables = viewModel.JTables();
                            for (int i = 0; i < jtables.Count; i++) {
                                if (jtables[i] is IJTableBase) {
                                    if ((jtables[i] as IJTableBase).Setting == viewModel.SelectedSettingItem) {
                                        if (jtables[i] is JTableSpliter) {
                                            (jtables[i] as JTableSpliter).Switch(node.Tag as JTableSettingItem);
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void gridSplitter_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
            // Double-clicking the splitter shrinks the first column to 7 pixels.
            this.jtable2.ColumnDefinitions[0].Width = new GridLength(7);
        }

        #endregion
        /// <summary>
        /// Static, so shared across instances: the DWDM of the last table FinalAccount visited,
        /// used to drop saved formulas when a different unit is shown.
        /// </summary>
        private static string backSign = string.Empty;

        private void btnClose_Click(object sender, RoutedEventArgs e) {
            viewModel.JTableCompareDataVisiable = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// 检查数据是否有重复行，有则临时保存
        /// </summary>
        /// <param name="dataset">数据</param>
        private void CheckRepeat(DataSet dataset) {
            // Builds a key of dwdm, gjcf, zxxcfxxlb and reserved for each row of each table,
            // compared case-insensitively. The first repeated key ends that table's scan. Any
            // repeat triggers one temporary save of the current view data and a message.
            bool repeated = false;
            foreach (DataTable table in dataset.Tables) {
                var keys = new List<string[]>();
                for (int i = 0; i < table.Rows.Count; i++) {
                    string dwdm = table.Rows[i].Get<string>("dwdm");
                    string gjcf = table.Rows[i].Get<string>("gjcf");
                    string zxxcfxxlb = table.Rows[i].Get<string>("zxxcfxxlb");
                    string reserved = table.Rows[i].Get<string>("reserved");
                    // A linear search runs for each row, so the cost grows with the square of the
                    // table's row count.
                    if (keys.Exists(itor => string.Compare(itor[0], dwdm, true) == 0 && string.Compare(itor[1], gjcf, true) == 0 && string.Compare(itor[2], zxxcfxxlb, true) == 0 && string.Compare(itor[3], reserved, true) == 0)) {
                        repeated = true;
                        break;
                    }
                    keys.Add(new string[] { dwdm, gjcf, zxxcfxxlb, reserved });
                }
            }
            if (repeated) {
                OnlySave();
                MessageBox.Show("数据有重复,已自动选择数值较大数据并临时保存,请重新校验保存");
            }
        }

        /// <summary>
        /// 单元格值改变时进行复制、自动计算和触发器处理
        /// </summary>
        private void ChildrenJTableCellValueChangedHandler(object sender, JTableCellValueChanged e) {
            // Only monitored changes are processed. A change in a split child table (gjcf 2 or
            // more) shows a message and stops.
            if (!e.IsMonitor) {
                return;
            }
            if (e.Setting.gjcf >= 2) {
                MessageBox.Show("目前不支持拆分表处理");
                return;
            }
            var reporter = JTableContext.Instance.ReporterSetting;
            // Copies, calculations and triggers read and write only tables in the edited table's
            // category.
            var sameGroup = new List<IJTableBase>();
            var jtables = viewModel.JTables();
            for (int i = 0; i < jtables.Count; i++) {
                var jtable = jtables[i] as IJTableBase;
                if (jtable.Setting.zxxcfxxlb == e.Setting.zxxcfxxlb) {
                    sameGroup.Add(jtable);
                }
            }
            // The change's Tag turns on each step by digit: '1' copy, '2' calculate, '3' trigger.
            // Example: Tag 13 copies and triggers but does not calculate.
            string tag = e.Tag.ToString();
            //数据复制
            if (tag.Contains('1')) {
                // Each copy rule whose FromTable and FromCell match the edited cell writes the new
                // value to ToTable.ToCell through every writable table of the group. IsDataCopy is
                // set only for the duration of that write.
                var copys = reporter.Copys;
                for (int i = 0; i < copys.Count; i++) {
                    var copy = copys[i];
                    if (string.Compare(copy.FromTable, e.Setting.DataTableName, true) == 0 && string.Compare(copy.FromCell, e.Item.DataColumnName, true) == 0) {
                        for (int j = 0; j < sameGroup.Count; j++) {
                            if (!sameGroup[j].Setting.ReadOnly) {
                                sameGroup[j].Setting.IsDataCopy = true;
                                sameGroup[j].SetValue(copy.ToTable, copy.ToCell, e.NewValue);
                                sameGroup[j].Setting.IsDataCopy = false;
                            }
                        }
                    }
                }
            }
            //自动计算
            if (tag.Contains('2')) {
                // A calculation runs when any one of its parameters is the edited cell.
                var calculates = reporter.Calculates;
                if (calculates != null) {
                    for (int i = 0; i < calculates.Count; i++) {
                        var calculate = calculates[i];
                        bool related = false;
                        for (int j = 0; j < calculate.Rule.Parameters.Count; j++) {
                            var parameter = calculate.Rule.Parameters[j];
                            if (string.Compare(parameter.Table, e.Setting.DataTableName, true) == 0 && string.Compare(parameter.Cell, e.Item.DataColumnName, true) == 0) {
                                related = true;
                                break;
                            }
                        }
                        if (related) {
                            var parameters = new Dictionary<string, string>();
                            // The parameters are lsgxdm as a quoted string, then each Table.Cell
                            // as a number. An empty cell, or a table missing from the group,
                            // counts as 0.
                            parameters.Add("lsgxdm", string.Format("\"{0}\"", JTableContext.Instance.Setting.LSGXDM.ToString()));
                            for (int j = 0; j < calculate.Rule.Parameters.Count; j++) {
                                var param = calculate.Rule.Parameters[j];
                                double value = 0;
                                // Parameter tables are matched to the group case-insensitively.
                                var source = sameGroup.Find(itor => string.Compare(param.Table, itor.Setting.DataTableName, true) == 0);
                                if (source != null) {
                                    object cellValue = source.GetValue(param.Table, param.Cell);
                                    if (cellValue != null && cellValue != DBNull.Value) {
                                        value = Convert.ToDouble(cellValue);
                                    }
                                }
                                parameters.Add(string.Format("{0}.{1}", param.Table, param.Cell), value.ToString());
                            }
                            // A new parser compiles the formula on every change. The result is
                            // parsed as a number and rounded to 2 decimals, so 3.14159 is written
                            // as 3.14; a non-numeric result is written as 0.
                            var parser = new RuleParser();
                            parser.SetParameters(parameters);
                            var expression = parser.Compile(calculate.Rule.Formula);
                            if (expression != null) {
                                object result = parser.Execute(expression);
                                double resultValue = 0;
                                if (result != null) {
                                    double parsed = 0;
                                    if (double.TryParse(result.ToString(), out parsed)) {
                                        resultValue = Math.Round(parsed, 2);
                                    }
                                }
                                // The target is found by an exact DataTableName match and skipped
                                // when read-only. A formula that fails to compile is only logged.
                                var target = sameGroup.Find(itor => itor.Setting.DataTableName == calculate.ValueToTable);
                                if (target != null && !target.Setting.ReadOnly) {
                                    target.Setting.IsDataCopy = true;
                                    target.SetValue(calculate.ValueToTable, calculate.ValueToCell, resultValue);
                                    target.Setting.IsDataCopy = false;
                                }
                            } else {
                                log.Error(string.Format("自动计算错误{0}", calculate.Rule.Formula));
                            }
                        }
                    }
                }
            }
            //触发器
            if (tag.Contains('3')) {
                // Triggers take the same parameters as calculations, without lsgxdm, converted to
                // long. Convert.ToInt64 rounds to the nearest integer with ties to even, so 2.5
                // becomes 2 and 3.5 becomes 4.
                var triggers = reporter.Triggers;
                if (triggers != null) {
                    for (int i = 0; i < triggers.Count; i++) {
                        var trigger = triggers[i];
                        bool related = false;
                        for (int j = 0; j < trigger.Rule.Parameters.Count; j++) {
                            var parameter = trigger.Rule.Parameters[j];
                            if (string.Compare(parameter.Table, e.Setting.DataTableName, true) == 0 && string.Compare(parameter.Cell, e.Item.DataColumnName, true) == 0) {
                                related = true;
                                break;
                            }
                        }
                        if (related) {
                            var parameters = new Dictionary<string, string>();
                            for (int j = 0; j < trigger.Rule.Parameters.Count; j++) {
                                var param = trigger.Rule.Parameters[j];
                                long value = 0;
                                var source = sameGroup.Find(itor => string.Compare(param.Table, itor.Setting.DataTableName, true) == 0);
                                if (source != null) {
                                    object cellValue = source.GetValue(param.Table, param.Cell);
                                    if (cellValue != null && cellValue != DBNull.Value) {
                                        value = Convert.ToInt64(cellValue);
                                    }
                                }
                                parameters.Add(string.Format("{0}.{1}", param.Table, param.Cell), value.ToString());
                            }
                            var parser = new RuleParser();
                            parser.SetParameters(parameters);
                            var expression = parser.Compile(trigger.Rule.Formula);
                            // The trigger counts as raised only if the result text parses as
                            // boolean true. OnTriggerRaised runs when it is false too, so a
                            // trigger can also clear state.
                            object result = parser.Execute(expression);
                            bool raised = false;
                            if (result != null) {
                                bool.TryParse(result.ToString(), out raised);
                            }
                            OnTriggerRaised(e, trigger.Action, raised);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 导入工作簿的文件数据
        /// </summary>
        /// <param name="items">基表设置</param>
        /// <param name="setting">坐标设置</param>
        private void InitData(ObservableCollection<JTableSettingItem> items, JTableSetting setting) {
            // Needs at least one setting item. It fetches every distinct report table for the unit
            // and loads them as database data.
            if (items == null || items.Count == 0) {
                MessageBox.Show("填报数据初始化失败");
                return;
            }
            var tables = JTableContext.Instance.ReporterSetting.Tables.Select(iterator => iterator.DataTableName).Distinct().ToArray();
            var dbae = JTableContext.Instance.DataAchieve.Achieve(tables, setting.DWDM);
            LoadData(dbae, true);
        }

        /// <summary>
        /// 初始化填报表列表
        /// </summary>
        /// <param name="items">填报表列表</param>
        /// <param name="setting">坐标设置</param>
        private void InitView(ObservableCollection<JTableSettingItem> items, JTableSetting setting) {
            // Needs at least one setting item. Comparison data is loaded before the tables are
            // created.
            if (items == null || items.Count == 0) {
                MessageBox.Show("填报报表列表初始化失败");
                return;
            }
            var tables = JTableContext.Instance.ReporterSetting.Tables.Select(iterator => iterator.DataTableName).Distinct().ToArray();
            if(JTableDataComparer != null) {
                JTableDataComparer.Load(setting, tables);
            }
            CreateJTables(items);
        }

        /// <summary>
        /// Updates the status line for the entered cell: comparison data when contrast is on, then
        /// the read/write label and colour, then the tooltip. Non-data and OnlyRead cells change
        /// nothing, and a null argument sets the 不可读写 label.
        /// </summary>
        void Instance_OnCellSelectedHandler(object sender, CellEventArgs e) {
            if (e != null && e.Item != null && e.Item.IsDataCell && e.Item.DataOption != ReadWriteOptions.Option_OnlyRead) {
                if(JTableDataComparer != null && IsOpenContrast) {
                    viewModel.JTableCompareData =  JTableDataComparer.CompareCell(e.Setting, e.Item, e.Value, e);
                }
                if (e.Item.DataOption == ReadWriteOptions.Option_WriteAble) {
                    viewModel.CellProperty = "只读";
                    viewModel.CellPropertyFontGround = JTableViewViewModel.CellPropertyFontGroundRed;
                } else {
                    // For any other data option the label comes from IsCellReadOnly.
                    bool isreadonly = IsCellReadOnly(e.Setting, e.Item.DataColumnName);
                    viewModel.CellProperty = (isreadonly ? "只读" : "读写");
                    viewModel.CellPropertyFontGround = (isreadonly ? JTableViewViewModel.CellPropertyFontGroundRed : JTableViewViewModel.CellPropertyFontGroundBlack);
                }
                ShowCellToolTip(e.Row, e.Column);
            }
            if (e == null) {
                viewModel.CellProperty = "不可读写";
                viewModel.CellPropertyFontGround = JTableViewViewModel.CellPropertyFontGroundRed;
            }
        }

        /// <summary>
        /// Read-only rules by table Sign and category. For j2_1, category 412 uses one column list,
        /// 414 another, 415 none, and every other category the combined list. For j2_2, two columns
        /// are read-only unless XXLBDM is 8 and LSGXDM is 11, 12, 21 or 22. Any other table returns
        /// false.
        /// </summary>
        public bool IsCellReadOnly(JTableSettingItem Setting, string columnName) {

            if (Setting.Sign == "j2_1") {
                if (Setting.zxxcfxxlb == 412) {
                    var lsitmp = new List<string> { "j_sl_ncxx", "j_sl_ncxxsbjd", "j_sl_ncxxjsxs", "j_sl_nmxx", "j_sl_nmxxsbjd", "j_sl_nmxxjsxs" };
                    return lsitmp.Contains(columnName);
                } else if (Setting.zxxcfxxlb == 414) {
                    var lsitmp = new List<string> { "j_sl_ncgz", "j_sl_ncgzsbjd", "j_sl_ncgzjsxs", "j_sl_nmgz", "j_sl_nmgzsbjd", "j_sl_nmgzjsxs" };
                    return lsitmp.Contains(columnName);
                } else {
                    if (Setting.zxxcfxxlb != 412 && Setting.zxxcfxxlb != 414 && Setting.zxxcfxxlb != 415) {
                        var lsitmp = new List<string> { "j_sl_ncgz", "j_sl_nccz", "j_sl_ncxx", "j_sl_ncgzsbjd", "j_sl_ncczsbjd", "j_sl_ncxxsbjd", "j_sl_ncgzjsxs", "j_sl_ncczjsxs", "j_sl_ncxxjsxs", "j_sl_nmgz", "j_sl_nmcz", "j_sl_nmxx", "j_sl_nmgzsbjd", "j_sl_nmczsbjd", "j_sl_nmxxsbjd", "j_sl_nmgzjsxs", "j_sl_nmczjsxs", "j_sl_nmxxjsxs" };
                        return lsitmp.Contains(columnName);
                    }
                }
            } else if (Setting.Sign == "j2_2") {
                var lsgxdmList = new List<int> { 11, 12, 21, 22 };
                if (Setting.XXLBDM == 8 && lsgxdmList.Contains(Setting.LSGXDM)) {
                } else {
                    var lo = new List<string> { "j_bnsr_gbyeybyf", "j_bnsr_gbyeyzsf" };
                    return lo.Contains(columnName);
                }
            }
            return false;
        }

        /// <summary>
        /// Opens the contact dialog modally over the main window, filled in from the event. A null
        /// argument does nothing.
        /// </summary>
        void Instance_OnReporterInfoWillChangeHandler(object sender, ReporterInfoChangeEventArgs e) {
            if (e != null) {

                this.jtinfo = new JTableInitInformation(e);
                this.jtinfo.FZR = e.fzr;
                this.jtinfo.TBR = e.tbr;
                this.jtinfo.LXFS = e.lxfs;
                this.jtinfo.TBRQ = e.tbrq;

                this.jtinfo.Owner = Application.Current.MainWindow;
                this.jtinfo.ShowDialog();
            }
        }

        /// <summary>
        /// After the user confirms and picks a file, the year's importer settings are loaded if
        /// needed, every table and spliter child is collected, and the workbook is imported into
        /// them.
        /// </summary>
        void jsdr() {
            var ynd = new YesNoDialog("请确认是否勾选“自动合计”！\n若勾选“自动合计”，系统将根据导入的决算分项数自动计算合计。", "决算导入", "继续导入", "取消");
            Window wd = ynd;
            wd.Owner = Application.Current.MainWindow;
            if (ynd.ShowDialog().Value) {
                Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
                dlg.CheckFileExists = true;
                dlg.Multiselect = false;
                dlg.Title = "选择Excel文件以导入数据";
                dlg.Filter = "Excel文件|*.xls;*.xlsx";

                if (dlg.ShowDialog().Value) {
                    if (import == null || importgx == null) {
                        // The settings files are under the application folder in
                        // jsdr\setting\<year>. A parse or IO failure shows a message and aborts,
                        // leaving at least one importer null, so the next attempt loads both
                        // again.
                        string setting = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("jsdr\\setting\\{0}\\setting_jsdr.xlsx", UserContext.Instance.CurrentYear));
                        string settingGx = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("jsdr\\setting\\{0}\\setting_jsdrgx.xlsx", UserContext.Instance.CurrentYear));
                        try {
                            import = new JSDR(setting);
                            importgx = new JSDR(settingGx);
                        } catch (ArgumentException exp) {
                            MessageBox.Show("解析决算导入配置文件时出错.\n" + exp.Message);
                            return;
                        } catch (IOException exp) {
                            MessageBox.Show("打开决算导入配置文件失败.\n" + exp.Message);
                            return;
                        }
                    }
                    // Plain tables and spliter children are flattened in display order; the
                    // importer receives this list.
                    IList<JTable> tables = new List<JTable>();
                    foreach (var item in viewModel.JTables()) {
                        if (item is JTable) {
                            tables.Add(item as JTable);
                        } else if (item is JTableSpliter) {
                            foreach (var child in (item as JTableSpliter).AchieveJTables()) {
                                tables.Add(child as JTable);
                            }
                        }
                    }
                    try {
                        using (Stream s = dlg.OpenFile()) {
                            // The extension is lower-cased, so .XLSX also matches. The dialog
                            // filter offers only .xls and .xlsx.
                            var filepath = System.IO.Path.GetExtension(dlg.SafeFileName).ToLower();
                            ExcelFile excelfile = null;
                            switch (filepath) {
                                case ".xls":
                                    excelfile = GemBox.Spreadsheet.ExcelFile.Load(s, GemBox.Spreadsheet.LoadOptions.XlsDefault);
                                    break;
                                case ".xlsx":
                                    excelfile = GemBox.Spreadsheet.ExcelFile.Load(s, GemBox.Spreadsheet.LoadOptions.XlsxDefault);
                                    break;
                            }
                            //设置导入结果数据集到JTable
                            if (this._IsGx) {
                                importgx.Import(excelfile, tables);
                            } else {
                                import.Import(excelfile, tables);
                            }
                        }
                        // The completion message appears only when no IO or argument error
                        // occurred.
                        MessageBox.Show("数据导入完成。但有部分数据尚无法从决算中获得，需从会计账等其他渠道收集。故在导入后必须仔细检查各项数据，不要遗漏，并保证填报的完整和准确。");

                    } catch (IOException exception) {
                        MessageBox.Show("打开文件失败.\n" + exception.Message);
                    } catch (ArgumentException exception) {
                        MessageBox.Show("决算导入计算错误.\n" + exception.Message);
                    }
                }
            }
        }

        void jtableSpliter_OnGCJFDeleteHandler(object sender, GJCFDeleteEventArgs e) {
            DeleteGJCFGroup(e.Item.zxxcfxxlb, e.Item.SourceDQDM, e.Item.SourceLSGXDM);
        }

        void JTableView_KeyDown(object sender, KeyEventArgs e) {
            // Left Ctrl + Left Alt + D toggles the hidden command panel.
            if (e.KeyboardDevice.IsKeyDown(Key.LeftCtrl) && e.KeyboardDevice.IsKeyDown(Key.LeftAlt) && e.KeyboardDevice.IsKeyDown(Key.D)) {
                this.hiddenCmd.Visibility = this.hiddenCmd.Visibility == System.Windows.Visibility.Collapsed ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            }
        }

        void JTableView_Loaded(object sender, RoutedEventArgs e) {
            // The formula snapshot is rebuilt on every load.
            backFormula.Clear();
            // For the listed DQDM prefixes, the import button shows only when DQDM starts with
            // 6553. Other prefixes leave its visibility as it was.
            if (viewModel != null && viewModel.SelectedSettingItem != null && viewModel.SelectedSettingItem.DQDM.Length >= 2) {
                if ((viewModel.SelectedSettingItem.DQDM.Substring(0, 2) == "61") || (viewModel.SelectedSettingItem.DQDM.Substring(0, 2) == "64") || (viewModel.SelectedSettingItem.DQDM.Substring(0, 2) == "65") || (viewModel.SelectedSettingItem.DQDM.Substring(0, 2) == "42") || (viewModel.SelectedSettingItem.DQDM.Substring(0, 2) == "51") || (viewModel.SelectedSettingItem.DQDM.Substring(0, 2) == "22") || (viewModel.SelectedSettingItem.DQDM.Substring(0, 2) == "52") || (viewModel.SelectedSettingItem.DQDM.Substring(0, 2) == "33")) {
                    if (viewModel.SelectedSettingItem.DQDM.Length >= 4 && viewModel.SelectedSettingItem.DQDM.Substring(0, 4) == "6553") {
                        viewModel.JSDRVisible = true;
                    } else {
                        viewModel.JSDRVisible = false;
                    }
                }
            }
            // Stores formulas of the selected table's mapped cells whose second OrgPosition value
            // is 1, keyed by OrgPos. A repeated OrgPos would make Dictionary.Add throw.
            if (viewModel.SelectedJTable != null && viewModel.SelectedJTable.Mapping != null) {
                foreach (var item in viewModel.SelectedJTable.Mapping.Items) {
                    if (item.OrgPosition != null && item.OrgPosition[1] == 1) {
                        backFormula.Add(item.OrgPos, viewModel.SelectedJTable.ActiveSheet.Cells[item.ExcelPosition[0], item.ExcelPosition[1]].Formula);
                    }
                }
            }
            // Dirty flags are cleared so that only edits made after loading prompt a save.
            ClearDirty();
        }
        /// <summary>
        /// Resets IsDirty on every table, spliter children included.
        /// </summary>
        public void ClearDirty() {
            foreach (var item in viewModel.JTables()) {
                if (item is JTable) {
                    (item as JTable).IsDirty = false;
                } else if (item is JTableSpliter) {
                    foreach (var jtable in (item as JTableSpliter).AchieveJTables()) {
                        (jtable as JTable).IsDirty = false;
                    }
                }
            }
        }
        void JTableView_Unloaded(object sender, RoutedEventArgs e) {
            // The unsaved-data prompt runs before the handlers are detached, while the tables
            // still exist. After this, the instance no longer reacts to Loaded, KeyDown or
            // Unloaded.
            CheckDirty();
            JTableContext.Instance.OnReporterInfoWillChangeHandler -= new EventHandler<ReporterInfoChangeEventArgs>(Instance_OnReporterInfoWillChangeHandler);
            JTableContext.Instance.OnCellSelectedHandler -= new EventHandler<CellEventArgs>(Instance_OnCellSelectedHandler);
            viewModel.OnJTableSettingItemChangedHandler -= new EventHandler<JTableSettingItemArgs>(viewModel_OnJTableSettingItemChangedHandler);
            viewModel.PropertyChanged -= new PropertyChangedEventHandler(viewModel_PropertyChanged);
            this.KeyDown -= new KeyEventHandler(JTableView_KeyDown);
            this.Loaded -= new RoutedEventHandler(JTableView_Loaded);
            this.Unloaded -= new RoutedEventHandler(JTableView_Unloaded);
        }
        /// <summary>
        /// Prompts at most once: the first dirty table decides, and a yes runs the saveTemp
        /// command, including its all-zero check.
        /// </summary>
        public void CheckDirty() {
            foreach (var item in viewModel.JTables()) {
                if (item is JTable) {
                    if ((item as JTable).IsDirty) {
                        if (MessageBox.Show("数据有更改，是否临时保存？", "临时保存", MessageBoxButton.YesNo) == MessageBoxResult.Yes) {
                            CommandStringArgExecute("saveTemp");
                        }
                        return;
                    }
                } else if (item is JTableSpliter) {
                    foreach (var jtable in (item as JTableSpliter).AchieveJTables()) {
                        if ((jtable as JTable).IsDirty) {
                            if (MessageBox.Show("数据有更改，是否临时保存？", "临时保存", MessageBoxButton.YesNo) == MessageBoxResult.Yes) {
                                CommandStringArgExecute("saveTemp");
                            }
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Year and Setting go into the shared context before CheckReporter. A None (error) result
        /// returns without a message.
        /// </summary>
        public void Load(int year, JTableSetting setting) {
            // Without a data service nothing can be read or saved, so loading stops with a
            // message.
            if (JTableContext.Instance.DataAchieve == null) {
                MessageBox.Show("数据获取接口没有对象实现");
                return;
            }
            JTableContext.Instance.Year = year;
            JTableContext.Instance.Setting = setting;
            //进行单位类型判断
            var reporter = connection.CheckReporter(JTableContext.Instance.Setting);
            if (reporter == Reporters.None) {
                return;
            }
            Load(reporter, JTableContext.Instance.Setting);
        }
        private void Load(Reporters reporter, JTableSetting setting) {
            // Reporter types DW_Institutions2 and DW_Institutions3 use the Zx account option and
            // show the split button; all others use All and hide it.
            if (reporter == Reporters.DW_Institutions2 || reporter == Reporters.DW_Institutions3) {
                this.viewModel.AccountTypeOption = AccountTypeOptions.Zx;
                this.viewModel.GJCFBtnVisible = true;
            } else {
                this.viewModel.AccountTypeOption = AccountTypeOptions.All;
                this.viewModel.GJCFBtnVisible = false;
            }
            // The reporter definition is read from the XML path the context gives and matched by
            // Sign. With no match, loading stops with a message.
            var modelWrap = ReporterConfigratrue.ReadReport(JTableContext.Instance.JTableReprotXMLPath());
            var modelReporter = modelWrap.Reporters.Find(item => item.Sign == reporter);
            if (modelReporter == null) {
                MessageBox.Show("该单位没有可以填报的基表");
                return;
            }
            JTableContext.Instance.ReporterSetting = modelReporter;
            //获取数据状态
            JTableContext.Instance.DataState = JTableContext.Instance.DataAchieve.AchieveDataState(setting.DWDM);
            // A unit with no stored state starts with a new temporary state (State 1, DataValid 0,
            // empty null description). An existing state gets its DQDM refreshed from the setting.
            if (JTableContext.Instance.DataState == null) {
                JTableContext.Instance.DataState = new ModelJTableDataState() {
                    DWDM = setting.DWDM,
                    DQDM = setting.DQDM,
                    DWOption = (sbyte)setting.DWOption,
                    DataValid = 0,
                    State = 1,
                    NullDescription = string.Empty,
                    UpdateTime = DateTime.Now
                };
            } else {
                JTableContext.Instance.DataState.DQDM = setting.DQDM;
            }
            if (BackGroundMode) {
                JTableContext.Instance.DataState.ZXXCFMode = 1;
            }
            // The setting items are built only after the data state is final, because Get receives
            // it.
            var items = connection.Get(JTableContext.Instance.ReporterSetting, setting, JTableContext.Instance.DataState);
            viewModel.DataState = JTableContext.Instance.DataState;
            // Import is disabled in split mode 2 and enabled otherwise.
            if (viewModel.DataState.ZXXCFMode == 2) {
                this.IsJsdrEnable = false;
            } else {
                this.IsJsdrEnable = true;
            }

            // The tables must exist before InitData loads rows into them.
            InitView(items, setting);
            InitData(items, setting);
        }

        /// <summary>
        /// 仅仅保存数据，与权限无关
        /// </summary>
        private void OnlySave() {
            // Saves the current view as temporary data (State 1, DataValid 0) with no validation.
            // Errors are only logged.
            try {
                viewModel.DataState.State = 1;
                viewModel.DataState.DataValid = 0;
                DataSet ds = viewModel.AchieveDataSet();
                Save(ds);
            } catch (Exception exp) {
                log.Error("OnlySave Error", exp);
            }
        }

        private void OnTriggerRaised(JTableCellValueChanged e, string action, bool value) {
            // Action gjcf adds the edited table's category to GJCFXXLBS when the trigger is raised
            // and removes it otherwise. GJCFXXLBS then drives the split checks in both validators.
            if (action == "gjcf") {
                if (value) {
                    if (!viewModel.GJCFXXLBS.Contains(e.Setting.zxxcfxxlb)) {
                        viewModel.GJCFXXLBS.Add(e.Setting.zxxcfxxlb);
                    }
                } else {
                    if (viewModel.GJCFXXLBS.Contains(e.Setting.zxxcfxxlb)) {
                        viewModel.GJCFXXLBS.Remove(e.Setting.zxxcfxxlb);
                    }
                }
            }
            // Action askgjcf, when raised for a category not yet flagged, checks whether any
            // spliter of that category already has more than one setting.
            if (action == "askgjcf") {
                if (value && !viewModel.GJCFXXLBS.Contains(e.Setting.zxxcfxxlb) && this.viewModel.SelectedSettingItem != null) {
                    var has = false;
                    var jtables = viewModel.JTables();
                    for (int i = 0; i < jtables.Count; i++) {
                        if (jtables[i] is JTableSpliter) {
                            var spliter = jtables[i] as JTableSpliter;
                            if (spliter.Setting.zxxcfxxlb == e.Setting.zxxcfxxlb) {
                                if (spliter.Settings.Count > 1) {
                                    has = true;
                                }
                            }
                        }
                    }
                    if (!has) {
                        Trace.WriteLine("共建拆分:" + e.Setting.zxxcfxxlb);
                        var dg = new MessageDialog() { Message = "如果其中有206类科研经费，则需要拆分，是否拆分？" };
                        dg.OnOkHandler += ((s, b) => {
                            viewModel.GJCFXXLBS.Add(e.Setting.zxxcfxxlb);
                            CommandStringArgExecute("gjcf");
                        });
                        dg.OnCancelHandler += ((s, b) => {
                            return;
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the navigation tree from JTables() and binds it to tree2.
        /// </summary>
        private void RenderJTableTree() {
            //重新渲染
            var jtables = viewModel.JTables();
            var nodeTree = new ObservableCollection<JTableNode>();
            // With fewer than four tables, each table gets one flat red node.
            if (jtables.Count < 4) {
                //逐个显示
                for (int i = 0; i < jtables.Count; i++) {
                    IJTableBase db = jtables[i] as IJTableBase;
                    var node = new JTableNode();
                    node.FontSize = 14;
                    node.Foreground = new SolidColorBrush(Colors.Red);
                    node.NodeName = db.Setting.Name2;
                    node.Tag = db.Setting;
                    nodeTree.Add(node);
                }

            } else {
                #region

                // Otherwise, consecutive tables with equal zxxcfxxlb form one group node named by
                // XXLB, so a category that reappears later starts another group. The first group
                // is red and the rest blue. The first table of a group is added as a plain node;
                // later spliters also list their children, with TagParent pointing at the
                // spliter's setting.
                short prevzxxcfxxlb = -1;
                JTableNode childNode = null;
                for (int i = 0; i < jtables.Count; i++) {
                    IJTableBase db = jtables[i] as IJTableBase;
                    if (prevzxxcfxxlb != db.Setting.zxxcfxxlb) {
                        if (childNode != null) {
                            nodeTree.Add(childNode);
                        }
                        childNode = new JTableNode();
                        childNode.NodeName = db.Setting.XXLB;
                        childNode.FontSize = 14;
                        childNode.Foreground = i == 0 ? new SolidColorBrush(Colors.Red) : new SolidColorBrush(Colors.Blue);
                        childNode.ChildNodes = new ObservableCollection<JTableNode>();
                        childNode.ChildNodes.Add(new JTableNode() { NodeName = db.Setting.Name2, Tag = db.Setting });
                        prevzxxcfxxlb = db.Setting.zxxcfxxlb;
                    } else {
                        if (db is JTable) {
                            childNode.ChildNodes.Add(new JTableNode() { NodeName = db.Setting.Name2, Tag = db.Setting });
                        } else if (db is JTableSpliter) {
                            var dbsplit = db as JTableSpliter;
                            var nn = new JTableNode() { NodeName = dbsplit.Setting.Name2, Tag = dbsplit.Setting, ChildNodes = new ObservableCollection<JTableNode>() };
                            for (int some = 0; some < dbsplit.Settings.Count; some++) {
                                if (dbsplit.Settings[some] != dbsplit.Setting) {
                                    nn.ChildNodes.Add(new JTableNode() { NodeName = dbsplit.Settings[some].Name2, Tag = dbsplit.Settings[some], TagParent = dbsplit.Setting });
                                }
                            }
                            childNode.ChildNodes.Add(nn);
                        }
                    }
                    // The last group is added when the final table is reached.
                    if (i == jtables.Count - 1) {
                        if (childNode != null) {
                            nodeTree.Add(childNode);
                        }
                    }
                }
                // If the first group has children and an empty name, the tree is replaced by that
                // group's children alone.
                if (nodeTree.Count > 0) {
                    if (nodeTree[0].ChildNodes == null || nodeTree[0].ChildNodes.Count == 0) {
                    } else {
                        var root = nodeTree[0];
                        if (string.IsNullOrEmpty(root.NodeName)) {
                            nodeTree.Clear();
                            for (int i = 0; i < root.ChildNodes.Count; i++) {
                                nodeTree.Add(root.ChildNodes[i]);
                            }
                        }
                    }
                }

                #endregion
            }
            this.tree2.ItemsSource = nodeTree;
        }
        /// <summary>
        /// 保存数据(包含拆分数据 当数据模式为非同级拆分时)
        /// </summary>
        /// <param name="withSplit"></param>
        private void Save(bool withSplit) {
            // Validated save: clear marks, check split logic on the controls, check split data in
            // the dataset, optionally split, validate, then save. State 2 and DataValid 1 are set
            // only when both validation and split succeed.
            var jtables = viewModel.JTables();
            for (int i = 0; i < jtables.Count; i++) {
                ((IJTableBase)jtables[i]).ClearMark();
            }
            // A failed check shows its own message, and nothing is saved.
            if (!VaildateJTableLogic()) {
                return;
            }
            DataSet ds = viewModel.AchieveDataSet();
            if (!VaildateJTableDataLogic(ds)) {
                return;
            }
            bool flagSplit = true;
            // The split runs only when requested and the mode is above 0. Mode 1 first looks at
            // the j2_1 row whose zxxcfxxlb equals its xxlbdm. If that row's cells at OrgPosition
            // (8,1) and (16,1) sum to 0 or less, the data is saved as temporary and validation is
            // skipped.
            if (withSplit && JTableContext.Instance.DataState.ZXXCFMode > 0) {
                if (JTableContext.Instance.DataState.ZXXCFMode == 1) {
                    bool svecial = false;
                    var dt = ds.Tables["j2_1"];
                    if (dt != null) {
                        var mapping = JTableContext.Instance.GetAllMapping();
                        var mp = mapping.Find(itor => itor.Sign == "j2_1");
                        if (mp != null) {
                            DataRow zb = null;
                            for (int i = 0; i < dt.Rows.Count; i++) {
                                if (dt.Rows[i].Get<int>("zxxcfxxlb") == dt.Rows[i].Get<int>("xxlbdm")) {
                                    zb = dt.Rows[i];
                                    break;
                                }
                            }
                            if (zb != null) {
                                var sl1 = mp.Items.Find(itor => itor.OrgPosition != null && itor.OrgPosition[0] == 8 && itor.OrgPosition[1] == 1);
                                var sl2 = mp.Items.Find(itor => itor.OrgPosition != null && itor.OrgPosition[0] == 16 && itor.OrgPosition[1] == 1);
                                if (sl1 != null && sl2 != null) {
                                    var v1 = zb.Get<double>(sl1.DataColumnName);
                                    var v2 = zb.Get<double>(sl2.DataColumnName);
                                    if (v1 + v2 <= 0) {
                                        svecial = true;
                                    }
                                }
                            }
                        }
                    }
                    if (svecial) {
                        ds = viewModel.AchieveDataSet();
                        JTableContext.Instance.DataState.NullDescription = string.Empty;
                        JTableContext.Instance.DataState.State = 1;
                        JTableContext.Instance.DataState.DataValid = 0;
                        Save(ds);
                        MessageBox.Show("年初年末学生数为零，需要转成手动拆分");
                        return;
                    }
                    flagSplit = Split();
                } else {
                    // Other modes require ValidaateJYSRAndJYZC to pass before splitting.
                    if (!ValidaateJYSRAndJYZC()) {
                        MessageBox.Show("拆分学校经营收入应都大于等于经营支出，或都小于经营支出！");
                        return;
                    }
                    flagSplit = Split();
                }
            }
            // The dataset is read again because Split re-renders the split results into the
            // tables.
            ds = viewModel.AchieveDataSet();
            ModelJTableDataState state = JTableContext.Instance.DataState;
            state.NullDescription = string.Empty;
            // On failure, Vaildate stores the tips and raises OnVaildInfoShowHandler, so this
            // method shows no message for that case.
            var validatePassed = Vaildate(ds);
            if (validatePassed && flagSplit) {
                state.State = 2;
                state.DataValid = 1;
            } else {
                state.State = 1;
                state.DataValid = 0;
            }
            Save(ds);
            if (validatePassed && flagSplit) {
                MessageBox.Show("校验并保存完成");
            } else {
                // The two split-failure messages differ only in the advice added in split modes.
                if (validatePassed == true && flagSplit == false) {
                    if (JTableContext.Instance.DataState.ZXXCFMode > 0) {
                        MessageBox.Show("通过校验,但数据无法通过拆分校验,数据为临时,年初,年末学生数为零需要转为手动拆分");
                    } else {
                        MessageBox.Show("通过校验,但数据无法通过拆分校验,数据为临时");
                    }
                }
            }
        }

        /// <summary>
        /// Checks adjacent rows i-1 and i: j_bnsr_jysr minus j_hj_jyzc (j2_2 against j2_3 at the
        /// same index) must fall on the same side of zero, so all rows end up on one side. Example:
        /// 50-30 and 10-40 differ in sign and return false. Zero or one row returns true. Both
        /// tables must exist, and j2_3 must have at least as many rows as j2_2.
        /// </summary>
        private bool ValidaateJYSRAndJYZC() {
            DataSet ds = viewModel.AchieveDataSet();
            DataTable dt1 = ds.Tables["j2_2"];
            DataTable dt2 = ds.Tables["j2_3"];
            for (int i = 1; i < dt1.Rows.Count; i++) {
                var v1 = dt1.Achieve<double>(i - 1, "j_bnsr_jysr");
                var v2 = dt2.Achieve<double>(i - 1, "j_hj_jyzc");
                var v3 = dt1.Achieve<double>(i, "j_bnsr_jysr");
                var v4 = dt2.Achieve<double>(i, "j_hj_jyzc");
                if (((v1 - v2 >= 0) ^ (v3 - v4 >= 0))) {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="ds"></param>
        private void Save(DataSet ds) {
            // Saves all distinct report tables with the view model's data state. A failure shows a
            // message, and the dirty flags are cleared either way.
            var tables = JTableContext.Instance.ReporterSetting.Tables.Select(iterator => iterator.DataTableName).Distinct().ToArray();
            if (!JTableContext.Instance.DataAchieve.Save(viewModel.DataState, tables, ds)) {
                MessageBox.Show("保存数据出现错误，请查看日志");
            }
            this.ClearDirty();
        }

        /// <summary>
        /// Passes the table data, the first value of each TempFile entry and the current context to
        /// connection.Spliter. It then re-renders every table so the split results show, and
        /// returns Spliter's result.
        /// </summary>
        private bool Split() {
            System.Data.DataTable[] items = viewModel.AchieveData();
            var mapping = JTableContext.Instance.TempFile.Select(itor => itor.Value.Key1).ToList();
            var flag = connection.Spliter(JTableContext.Instance.ReporterSetting, JTableContext.Instance.Setting, JTableContext.Instance.DataState, mapping, items);
            var jtables = viewModel.JTables();
            for (int i = 0; i < jtables.Count; i++) {
                ((IJTableBase)jtables[i]).RerenderDataToView();
            }
            return flag;
        }

        private bool Vaildate(DataSet ds) {
            JTableValidate jtablevalidate = new JTableValidate();
            // Validation receives ZXXCFMode + 1, so mode 0 validates as 1.
            var aa = jtablevalidate.ValidateAndSaveModelValidtipList(ds, JTableContext.Instance.Setting, JTableContext.Instance.DataState.ZXXCFMode + 1); //进行有效校验，以及把提示加入到数据库中
            if (!aa) {
                VaildInfoShow();
            }
            return aa;
        }

        private void VaildInfoShow() {
            if (this.OnVaildInfoShowHandler != null) {
                this.OnVaildInfoShowHandler(this, new VaildInfoEventArgs() { Setting = JTableContext.Instance.Setting, DataState = JTableContext.Instance.DataState });
            }
        }

        /// <summary>
        /// 校验基本的基表填写，教育经费、基建经费、基建台账除外
        /// </summary>
        /// <returns>基本的基表填写是否为零</returns>
        private bool ValidateAllZero() {
            // Returns true only when every table is a j1 or j2 table and all of them, spliter
            // children included, report IsAllZero. Any other table name returns false at once, so
            // units with such tables are never blocked by this check.
            bool flag = true;
            var jtables = viewModel.JTables();
            for (int i = 0; i < jtables.Count; i++) {
                IJTableBase db = jtables[i] as IJTableBase;
                if (db.Setting.DataTableName.StartsWith("j1") || db.Setting.DataTableName.StartsWith("j2")) {
                    if (db is JTable) {
                        flag = flag && ((JTable)db).IsAllZero;
                    } else if (db is JTableSpliter) {
                        var node = ((JTableSpliter)db).AchieveJTables();
                        for (int some = 0; some < node.Count; some++) {
                            if (node[some] is JTable) {
                                flag = flag && ((JTable)node[some]).IsAllZero;
                            }
                        }
                    }
                } else {
                    return false;
                }
            }
            return flag;
        }

        /// <summary>
        /// Runs its work on the UI thread through Dispatcher.Invoke, which blocks the caller until
        /// done. A null jTable clears both selections; otherwise the matching tree node is selected
        /// and all others are deselected.
        /// </summary>
        void viewModel_OnJTableSettingItemChangedHandler(object arg1, JTableSettingItemArgs arg2) {
            this.Dispatcher.Invoke((Action)(() => {
                if (arg2.jTable == null) {
                    viewModel.SelectedSettingItem2 = null;
                    viewModel.SelectedJTable = null;
                    return;
                }
                viewModel.SelectedSettingItem2 = arg2.jTable.Setting;
                viewModel.SelectedJTable = arg2.jTable;

                //更改treeview
                var itemsSource = this.tree2.ItemsSource as ObservableCollection<JTableNode>;
                if (itemsSource != null) {
                    // Layout is forced when containers are not yet generated, so FindTreeViewItem
                    // can reach them.
                    if (this.tree2.ItemContainerGenerator.Status != System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated) {
                        this.tree2.InvalidateArrange();
                        this.tree2.InvalidateMeasure();
                        this.tree2.InvalidateVisual();
                        this.tree2.UpdateLayout();
                    }
                    FindTreeViewItem(this.tree2.ItemContainerGenerator, itemsSource, (view, item) => {
                        if (view == null || item == null) {
                            return;
                        }
                        view.IsSelected = false;
                        if (item.Tag as JTableSettingItem == arg2.jTable.Setting) {
                            view.IsSelected = true;
                        }
                    });
                }
            }));
        }

        /// <summary>
        /// Keeps the newly selected entry visible in the menu list.
        /// </summary>
        private void viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            switch (e.PropertyName) {
                case "SelectedSettingItem":
                    if (viewModel.SelectedSettingItem != null) {
                        this.menu.ScrollIntoView(viewModel.SelectedSettingItem);
                    }
                    break;
            }
        }

        /// <summary>
        /// 决算为零时去除/恢复单元格公式
        /// </summary>
        private void FinalAccount() {
            // Strips or restores formulas for the final-accounts option. Saved formulas are
            // dropped when the shown unit's DWDM differs from the one last processed.
            if (!string.IsNullOrEmpty(backSign) && backSign != viewModel.SelectedJTable.Setting.DWDM) {
                backFormula = new Dictionary<string, string>();
            }
            for (int i = 0; i < viewModel.JTables().Count; i++) {
                var jtable = viewModel.JTables()[i] as JTable;
                if (jtable == null) {
                    // A spliter contributes only its first child table.
                    jtable = (viewModel.JTables()[i] as JTableSpliter).AchieveJTables()[0] as JTable;
                }
                backSign = jtable.Setting.DWDM;
                // Only mapped cells that have an ExcelPosition are considered.
                foreach (var item in jtable.Mapping.Items.Where(j => j.ExcelPosition != null)) {
                    var key = jtable.Setting.Sign + item.ExcelPos;
                    // Restoring writes back the formula saved under Sign + ExcelPos, if there is
                    // one.
                    if (IsFinalAccounts) {
                        if (backFormula.ContainsKey(key)) {
                            jtable.ActiveSheet.Cells[item.ExcelPosition[0], item.ExcelPosition[1]].Formula = backFormula[key];
                        }
                    } else {
                        // Stripping saves the formula once, then replaces it with the cell's
                        // current text, so the shown value stays but no longer recalculates.
                        // Example: a cell whose sum formula shows 120 keeps 120 as text, and the
                        // formula is stored for restoring.
                        string formula = jtable.ActiveSheet.Cells[item.ExcelPosition[0], item.ExcelPosition[1]].Formula;
                        if (!string.IsNullOrEmpty(formula)) {
                            if (!backFormula.ContainsKey(key)) {
                                backFormula.Add(key, formula);
                            }
                            string text = jtable.ActiveSheet.Cells[item.ExcelPosition[0], item.ExcelPosition[1]].Text;
                            jtable.ActiveSheet.Cells[item.ExcelPosition[0], item.ExcelPosition[1]].Formula = string.Empty;
                            jtable.ActiveSheet.Cells[item.ExcelPosition[0], item.ExcelPosition[1]].Text = text;
                        }
                    }
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #region  基本数据校验
        /// <summary>
        /// Checks split rows in the dataset in three passes and stops at the first failure with a
        /// message.
        /// </summary>
        public bool VaildateJTableDataLogic(DataSet ds) {
            var listError = new List<GenericKV<short, string, short, string>>();
            var gjcfItems = JTableContext.Instance.ReporterSetting.Tables.FindAll(itor => itor.IsGJCF);
            // Pass one, for categories in GJCFXXLBS: each (zxxcfxxlb, sourcedqdm, sourcelsgxdm)
            // key must appear in rows of two different tables, because a second occurrence in
            // another table cancels the first. Example: a key in tables P and Q cancels, while a
            // key only in P remains and fails. Categories that saw a cancellation are removed from
            // the list the message prints.
            var xxlbdm_gjcf = viewModel.GJCFXXLBS.ToList();
            foreach (var gjcfItem in gjcfItems) {
                if (ds.Tables.Contains(gjcfItem.DataTableName)) {
                    for (int i = 0; i < ds.Tables[gjcfItem.DataTableName].Rows.Count; i++) {
                        short zxxcfxxlb = ds.Tables[gjcfItem.DataTableName].Rows[i].Get<short>("zxxcfxxlb");
                        string sourcedqdm = ds.Tables[gjcfItem.DataTableName].Rows[i].Get<string>("sourcedqdm");
                        short sourcelsgxdm = ds.Tables[gjcfItem.DataTableName].Rows[i].Get<short>("sourcelsgxdm");
                        if (viewModel.GJCFXXLBS.Contains(zxxcfxxlb)) {
                            var lekv = listError.Find(itor => itor.Key1 == zxxcfxxlb && itor.Key2 == sourcedqdm && itor.Key3 == sourcelsgxdm && itor.Key4 != gjcfItem.Sign);
                            if (lekv == null) {
                                listError.Add(new GenericKV<short, string, short, string>(zxxcfxxlb, sourcedqdm, sourcelsgxdm, gjcfItem.Sign));
                            } else {
                                listError.Remove(lekv);
                                xxlbdm_gjcf.Remove(zxxcfxxlb);
                            }

                        }
                    }
                }
            }
            if (listError.Count > 0) {
                var sb = new StringBuilder();
                foreach (var item in xxlbdm_gjcf) {
                    sb.AppendFormat("\"非同级拆分学校类别代码:{0}\"缺少必须拆分\n", item);
                }
                MessageBox.Show(sb.ToString());
                return false;
            }
            listError.Clear();

            // Pass two applies the same pairing to every category and lists each leftover source
            // pair.
            foreach (var gjcfItem in gjcfItems) {
                if (ds.Tables.Contains(gjcfItem.DataTableName)) {
                    for (int i = 0; i < ds.Tables[gjcfItem.DataTableName].Rows.Count; i++) {
                        short zxxcfxxlb = ds.Tables[gjcfItem.DataTableName].Rows[i].Get<short>("zxxcfxxlb");
                        string sourcedqdm = ds.Tables[gjcfItem.DataTableName].Rows[i].Get<string>("sourcedqdm");
                        short sourcelsgxdm = ds.Tables[gjcfItem.DataTableName].Rows[i].Get<short>("sourcelsgxdm");

                        var lekv = listError.Find(itor => itor.Key1 == zxxcfxxlb && itor.Key2 == sourcedqdm && itor.Key3 == sourcelsgxdm && itor.Key4 != gjcfItem.Sign);
                        if (lekv == null) {
                            listError.Add(new GenericKV<short, string, short, string>(zxxcfxxlb, sourcedqdm, sourcelsgxdm, gjcfItem.Sign));
                        } else {
                            listError.Remove(lekv);
                        }
                    }
                }
            }
            if (listError.Count > 0) {
                var sb = new StringBuilder();
                foreach (var item in listError) {
                    sb.AppendFormat("\"资金来源地区:{0},资金来源部门:{1}\"缺少对应的非同级拆分\n", item.Key2, item.Key3);
                }
                MessageBox.Show(sb.ToString());
                return false;
            }
            listError.Clear();

            // Pass three in mode 1: the source pairs of categories in xxlbdmNeedCF are collected,
            // and any row of another category whose pair is not among them fails.
            if (JTableContext.Instance.DataState.ZXXCFMode == 1) {
                var listError2 = new List<GenericKV<string, short>>();
                foreach (var gjcfItem in gjcfItems) {
                    if (ds.Tables.Contains(gjcfItem.DataTableName)) {
                        for (int i = 0; i < ds.Tables[gjcfItem.DataTableName].Rows.Count; i++) {
                            short zxxcfxxlb = ds.Tables[gjcfItem.DataTableName].Rows[i].Get<short>("zxxcfxxlb");
                            string sourcedqdm = ds.Tables[gjcfItem.DataTableName].Rows[i].Get<string>("sourcedqdm");
                            short sourcelsgxdm = ds.Tables[gjcfItem.DataTableName].Rows[i].Get<short>("sourcelsgxdm");
                            if (JTableZXXCFHelper.xxlbdmNeedCF.Contains(zxxcfxxlb)) {
                                if (!listError2.Exists(itor => itor.Key1 == sourcedqdm && itor.Key2 == sourcelsgxdm)) {
                                    listError2.Add(new GenericKV<string, short>(sourcedqdm, sourcelsgxdm));
                                }
                            }
                        }
                    }
                }
                foreach (var gjcfItem in gjcfItems) {
                    if (ds.Tables.Contains(gjcfItem.DataTableName)) {
                        for (int i = 0; i < ds.Tables[gjcfItem.DataTableName].Rows.Count; i++) {
                            short zxxcfxxlb = ds.Tables[gjcfItem.DataTableName].Rows[i].Get<short>("zxxcfxxlb");
                            string sourcedqdm = ds.Tables[gjcfItem.DataTableName].Rows[i].Get<string>("sourcedqdm");
                            short sourcelsgxdm = ds.Tables[gjcfItem.DataTableName].Rows[i].Get<short>("sourcelsgxdm");
                            if (!JTableZXXCFHelper.xxlbdmNeedCF.Contains(zxxcfxxlb)) {
                                if (!listError2.Exists(itor => itor.Key1 == sourcedqdm && itor.Key2 == sourcelsgxdm)) {
                                    MessageBox.Show(string.Format("\"非同级拆分学校类别代码:{0},资金来源地区:{1},资金来源部门:{2}\"缺少对应的非同级拆分\n", zxxcfxxlb, sourcedqdm, sourcelsgxdm));
                                    return false;
                                }
                            }
                        }
                    }
                }
            } else if (JTableContext.Instance.DataState.ZXXCFMode == 2) {
                // Mode 2 reverses the roles: the pairs come from categories outside xxlbdmNeedCF,
                // and rows of listed categories must match them.
                var listError2 = new List<GenericKV<string, short>>();
                foreach (var gjcfItem in gjcfItems) {
                    if (ds.Tables.Contains(gjcfItem.DataTableName)) {
                        for (int i = 0; i < ds.Tables[gjcfItem.DataTableName].Rows.Count; i++) {
                            short zxxcfxxlb = ds.Tables[gjcfItem.DataTableName].Rows[i].Get<short>("zxxcfxxlb");
                            string sourcedqdm = ds.Tables[gjcfItem.DataTableName].Rows[i].Get<string>("sourcedqdm");
                            short sourcelsgxdm = ds.Tables[gjcfItem.DataTableName].Rows[i].Get<short>("sourcelsgxdm");
                            if (!JTableZXXCFHelper.xxlbdmNeedCF.Contains(zxxcfxxlb)) {
                                if (!listError2.Exists(itor => itor.Key1 == sourcedqdm && itor.Key2 == sourcelsgxdm)) {
                                    listError2.Add(new GenericKV<string, short>(sourcedqdm, sourcelsgxdm));
                                }
                            }
                        }
                    }
                }
                foreach (var gjcfItem in gjcfItems) {
                    if (ds.Tables.Contains(gjcfItem.DataTableName)) {
                        for (int i = 0; i < ds.Tables[gjcfItem.DataTableName].Rows.Count; i++) {
                            short zxxcfxxlb = ds.Tables[gjcfItem.DataTableName].Rows[i].Get<short>("zxxcfxxlb");
                            string sourcedqdm = ds.Tables[gjcfItem.DataTableName].Rows[i].Get<string>("sourcedqdm");
                            short sourcelsgxdm = ds.Tables[gjcfItem.DataTableName].Rows[i].Get<short>("sourcelsgxdm");
                            if (JTableZXXCFHelper.xxlbdmNeedCF.Contains(zxxcfxxlb)) {
                                if (!listError2.Exists(itor => itor.Key1 == sourcedqdm && itor.Key2 == sourcelsgxdm)) {
                                    MessageBox.Show(string.Format("\"非同级拆分学校类别代码:{0},资金来源地区:{1},资金来源部门:{2}\"缺少对应的非同级拆分\n", zxxcfxxlb, sourcedqdm, sourcelsgxdm));
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }
        #endregion

        #region 基本逻辑校验

        /// <summary>
        /// Checks the split controls before any data is read, in three steps, stopping at the first
        /// failure with a message.
        /// </summary>
        public bool VaildateJTableLogic() {
            var flag = true;
            JTableSettingItem error = null;
            // Step one: every spliter whose category is in GJCFXXLBS must have at least two
            // settings.
            var jtables = viewModel.JTableFindAll(itor => (itor is JTableSpliter) && viewModel.GJCFXXLBS.Contains(itor.Setting.zxxcfxxlb));
            for (int i = 0; i < jtables.Count; i++) {
                var spliter = jtables[i] as JTableSpliter;
                if (spliter.Settings.Count < 2) {
                    error = spliter.Setting;
                    flag = false;
                    break;
                }
            }
            if (!flag) {
                MessageBox.Show(string.Format("{0}中的非同级财政补助收入>0，需要点击“非同级拆分”按钮填报非同级财政补助收入、支出的明细情况。", error.Name));
                return false;
            }

            // Step two: split settings (gjcf 2 or more) pair up across different Signs that share
            // a category and source pair. Unmatched settings are listed by Name.
            var Error_ds = new List<GenericKV<string, short, string, int, string>>();

            jtables = viewModel.JTableFindAll(itor => (itor is JTableSpliter));
            for (int i = 0; i < jtables.Count; i++) {
                var spliter = jtables[i] as JTableSpliter;
                foreach (var item in spliter.Settings) {
                    if (item.gjcf >= 2) {
                        var gKV = Error_ds.Find(itor => itor.Key4 == item.zxxcfxxlb && itor.Key1 == item.SourceDQDM && itor.Key2 == item.SourceLSGXDM && itor.Key3 != item.Sign);
                        if (gKV == null) {
                            Error_ds.Add(new GenericKV<string, short, string, int, string>(item.SourceDQDM, item.SourceLSGXDM, item.Sign, item.zxxcfxxlb, item.Name));
                        } else {
                            Error_ds.Remove(gKV);
                        }
                    }
                }
            }
            if (Error_ds.Count > 0) {
                var sb = new StringBuilder();
                foreach (var item in Error_ds) {
                    sb.AppendFormat("\"{0}\"\n", item.Key5);
                }
                MessageBox.Show(sb.ToString()+"\n缺少对应的非同级");
                return false;
            }
            // Step three compares the parent spliters' source pairs between categories inside and
            // outside xxlbdmNeedCF, in the same direction as the data check uses for each mode.
            if (JTableContext.Instance.DataState.ZXXCFMode == 1) {
                var Error_ds2 = new List<GenericKV<string, short>>();
                var list = viewModel.JTableFindAll(itor => JTableZXXCFHelper.xxlbdmNeedCF.Contains(itor.Setting.zxxcfxxlb) && (itor is JTableSpliter));
                foreach (var item in list) {
                    var spliter = item as JTableSpliter;
                    if (!Error_ds2.Exists(itor => itor.Key1 == spliter.Setting.SourceDQDM && itor.Key2 == spliter.Setting.SourceLSGXDM)) {
                        Error_ds2.Add(new GenericKV<string, short>(spliter.Setting.SourceDQDM, spliter.Setting.SourceLSGXDM));
                    }
                }
                var list2 = viewModel.JTableFindAll(itor => !JTableZXXCFHelper.xxlbdmNeedCF.Contains(itor.Setting.zxxcfxxlb) && (itor is JTableSpliter));
                foreach (var item in list2) {
                    var spliter = item as JTableSpliter;
                    if (!Error_ds2.Exists(itor => itor.Key1 == spliter.Setting.SourceDQDM && itor.Key2 == spliter.Setting.SourceLSGXDM)) {
                        MessageBox.Show(string.Format("\"非同级拆分学校类别代码:{0},资金来源地区:{1},资金来源部门:{2}\"缺少对应的非同级拆分\n", spliter.Setting.zxxcfxxlb, spliter.Setting.SourceDQDM, spliter.Setting.SourceLSGXDM));
                        return false;
                    }
                }
            } else if (JTableContext.Instance.DataState.ZXXCFMode == 2) {
                var Error_ds2 = new List<GenericKV<string, short>>();

                var list2 = viewModel.JTableFindAll(itor => !JTableZXXCFHelper.xxlbdmNeedCF.Contains(itor.Setting.zxxcfxxlb) && (itor is JTableSpliter));
                foreach (var item in list2) {
                    var spliter = item as JTableSpliter;
                    if (!Error_ds2.Exists(itor => itor.Key1 == spliter.Setting.SourceDQDM && itor.Key2 == spliter.Setting.SourceLSGXDM)) {
                        Error_ds2.Add(new GenericKV<string, short>(spliter.Setting.SourceDQDM, spliter.Setting.SourceLSGXDM));
                    }
                }
                var list = viewModel.JTableFindAll(itor => JTableZXXCFHelper.xxlbdmNeedCF.Contains(itor.Setting.zxxcfxxlb) && (itor is JTableSpliter));
                foreach (var item in list) {
                    var spliter = item as JTableSpliter;
                    if (!Error_ds2.Exists(itor => itor.Key1 == spliter.Setting.SourceDQDM && itor.Key2 == spliter.Setting.SourceLSGXDM)) {
                        MessageBox.Show(string.Format("\"非同级拆分学校类别代码:{0},资金来源地区:{1},资金来源部门:{2}\"缺少对应的非同级拆分\n", spliter.Setting.zxxcfxxlb, spliter.Setting.SourceDQDM, spliter.Setting.SourceLSGXDM));
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion
    }
}
