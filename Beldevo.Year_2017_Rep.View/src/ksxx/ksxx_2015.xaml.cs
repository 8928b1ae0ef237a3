/*
 * Drives a query window for report data: the window hands user commands to its view model, runs
 * the picker dialogs, shows the chosen codes and reloads the grid. String commands from the view
 * model open modal pickers for region, history-relation, type and school codes, and each picker's
 * OK handler writes the chosen codes back into the view model. The "ok", "showWanZhongCF" and
 * "showDecimal" commands rebuild columns and rows on the UI dispatcher. Dragging with the left
 * mouse button selects a block of cells, and releasing it sums the numeric cells and copies them
 * to the clipboard. MyTemplateSelector merges runs of equal values in some fixed columns by
 * stretching one cell editor downward.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using DevExpress.Xpf.Grid;
using IxvoLia.BusinessRelatedControl;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.School;
using IxvoLia.Model;
using ModelXxlbdmInfo = Beldevo.Model._2015.ModelXxlbdmInfo;
using IxvoLia.Model.Enums;
using Beldevo.Year_2017_Rep.View.cxfldm;
using Beldevo.Year_2017_Rep.View.dqdm;
using Beldevo.Year_2017_Rep.View.jblr;
using Beldevo.Year_2017_Rep.View.lsgxdm;
using Beldevo.Year_2017_Rep.View.xxdm;
using Beldevo.Year_2017_Rep.View.xxlbdm;
using System.Windows.Controls;
using System.Data;
using System.Threading;
using MessageBox = System.Windows.MessageBox;

namespace Beldevo.Year_2017_Rep.View.ksxx
{
    /// <summary>
    /// ksxx_2015.xaml 的交互逻辑
    /// </summary>
    public partial class ksxx_2015:WPF.MDI.MdiChild
    {
        /// <summary>
        /// 开始行下标
        /// </summary>
        private int StartRowHandle = -1;
        /// <summary>
        /// 当前行下标
        /// </summary>
        private int CurrentRowHandle = -1;
        /// <summary>
        /// 数据
        /// </summary>
        private KsxxViewModel_2015 _ViewModel;
        /// <summary>
        /// 鼠标是否按下
        /// </summary>
        private bool isMouseDown = false;
        /// <summary>
        /// 是否开始设置选中行
        /// </summary>
        private bool isSetStartRow = false;
        /// <summary>
        /// 选中开始列
        /// </summary>
        private GridColumn StartColumn;
        /// <summary>
        /// 选中停止列
        /// </summary>
        private GridColumn EndColumn;
        /// <summary>
        /// 构造函数
        /// </summary>
        public ksxx_2015()
        {
            // The view model gets the grid control, so it can build columns and rows itself; it
            // needs the generated XAML fields, which InitializeComponent creates.
            InitializeComponent();
            _ViewModel = new KsxxViewModel_2015(gridControl);
            // Each handler is removed before it is added, so it stays subscribed exactly once.
            _ViewModel.StringArgCommandHandler -= _ViewModel_StringArgCommandHandler;
            _ViewModel.StringArgCommandHandler += _ViewModel_StringArgCommandHandler;

            _ViewModel.ReportNameChanged -= ReportNameChanged;
            _ViewModel.ReportNameChanged += ReportNameChanged;

            // The data context is set after the subscriptions, so bindings only ever see a fully
            // wired view model.
            DataContext = _ViewModel;
        }

        /// <summary>
        /// Dispatches on command names from the view model. Unknown names fall through the switch
        /// and do nothing.
        /// </summary>
        private void _ViewModel_StringArgCommandHandler(string obj)
        {
            switch (obj)
            {
                case "dqdm":
                    dqdm_2015 frmRegion = new dqdm_2015();
                    frmRegion.IsModal = true;
                    frmRegion.ShowMaximizedWindow = true;
                    frmRegion.BottomCtrlVisible = true;
                    frmRegion.OnOKHandler += OnOkDqdmHandler;
                    // The region picker is loaded for the logged-in account's region code and
                    // hosted in this window's MDI container.
                    frmRegion.LoadData(UserContext.Instance.Account.DQDM, false);
                    this.Container.Children.Add(frmRegion);
                    break;
                case "lsgx":
                    MultiSelectLsgxdm_2015 ctrlLSGX = new MultiSelectLsgxdm_2015();
                    ctrlLSGX.IsModal = true;
                    ctrlLSGX.Width = 600;
                    ctrlLSGX.Height = 500;
                    ctrlLSGX.BottomCtrlVisible = true;
                    ctrlLSGX.OnOKHandler += OnOkLsgxdmHandler;
                    ctrlLSGX.LoadLsgxdmData();
                    this.Container.Children.Add(ctrlLSGX);
                    break;
                case "cxfl":
                    MultiSelectCxfldm ctrlCXFLDM = new MultiSelectCxfldm();
                    ctrlCXFLDM.IsModal = true;
                    ctrlCXFLDM.Width = 600;
                    ctrlCXFLDM.Height = 400;
                    ctrlCXFLDM.BottomCtrlVisible = true;
                    ctrlCXFLDM.OnOKHandler += OnOkCxfldmHandler;
                    ctrlCXFLDM.LoadCxfldmData();
                    this.Container.Children.Add(ctrlCXFLDM);
                    break;
                case "xxlb":
                    MultiSelectXxlbdm_2015 ctrlXXLBDM = new MultiSelectXxlbdm_2015();
                    ctrlXXLBDM.IsModal = true;
                    ctrlXXLBDM.BottomCtrlVisible = true;
                    ctrlXXLBDM.Width = 600;
                    ctrlXXLBDM.Height = 500;
                    // The type picker is only filtered when the report name contains "基1" or "基2";
                    // any other report name shows every type.
                    if (_ViewModel.ReportName.Contains("基1"))
                    {
                        ctrlXXLBDM.XXLBFilter = SchoolTypeOptions.GaoXiao;
                    }
                    else if (_ViewModel.ReportName.Contains("基2"))
                    {
                        ctrlXXLBDM.XXLBFilter = SchoolTypeOptions.FeiGaoXiao;
                    }
                    ctrlXXLBDM.OnOKHandler += OnOkXxlbdmHandler;
                    ctrlXXLBDM.LoadXxlbdmData();
                    this.Container.Children.Add(ctrlXXLBDM);
                    break;
                case "xxdm":
                    xxdmMulti_2015 ctrlSchoolInfoMulti = new xxdmMulti_2015();
                    ctrlSchoolInfoMulti.IsModal = true;
                    ctrlSchoolInfoMulti.BottomCtrlVisible = true;
                    ctrlSchoolInfoMulti.Width = 1000;
                    ctrlSchoolInfoMulti.Height = 600;
                    ctrlSchoolInfoMulti.OnOKHandler += SchoolInfoListOnOkHandler;

                    // The region filter and relation short list from the view model narrow the
                    // school list before the school picker loads.
                    var filterDQDMS = _ViewModel.GetFilterDQDMS();
                    var filterXXLBDMS = _ViewModel.GetXXLBDMShortList();
                    // A type-based school filter from the report name is only applied when no type
                    // codes were picked, so an explicit type choice takes precedence.
                    if (filterXXLBDMS==null)
                    {
                        if (_ViewModel.ReportName.Contains("基1"))
                        {
                            (ctrlSchoolInfoMulti.DataContext as xxdmMultiViewMode_2015).SchoolTypeOptions = Beldevo.Year_2017_Rep.Model.Enums.SchoolTypeOptions.XXLBC1;
                        }
                        else if (_ViewModel.ReportName.Contains("基2"))
                        {
                            (ctrlSchoolInfoMulti.DataContext as xxdmMultiViewMode_2015).SchoolTypeOptions = Beldevo.Year_2017_Rep.Model.Enums.SchoolTypeOptions.XXLBNotC1;
                        }
                    }
                   
                    var filterLSGXDMS = _ViewModel.GetLSGXShortList();

                    // The picker is added to the container before LoadData runs.
                    this.Container.Children.Add(ctrlSchoolInfoMulti);
                    ctrlSchoolInfoMulti.LoadData(filterDQDMS.ToArray(), false, filterLSGXDMS, filterXXLBDMS, (short[])null);

                    break;
                case "ok":
                    if (_ViewModel == null)
                    {
                        return;
                    }

                    // A report column number is required. Without one, a prompt is shown and
                    // nothing is queried.
                    if (String.IsNullOrEmpty(_ViewModel.ReportColumnNum))
                    {
                        MessageBox.Show(System.Windows.Application.Current.MainWindow, @"请选择基表列号！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }
                    // Each new query starts in plain row mode, so the split toggle button and its
                    // flag are reset before the rows load.
                    _ViewModel.CFButtonContent = "显示完中拆分";
                    _ViewModel.ContainsWanZhongCF = false;

                    // The worker thread only queues this block on the window's dispatcher and then
                    // ends, so every view-model and grid call below runs on the UI thread.
                    ThreadStart threadOKStart = (() =>
                    {
                        this.Dispatcher.BeginInvoke((Action)(() =>
                        {
                            // The region and school flag selections are read from the combo boxes
                            // at run time and passed in before SetColumns and LoadRowsData use
                            // them.
                            _ViewModel.SelectedXxbsItems = cbXXBS.SelectedItems;
                            _ViewModel.SelectedDqbsItems = cbDQBS.SelectedItems;
                            _ViewModel.SetColumns();
                            _ViewModel.LoadRowsData();
                            _ViewModel.SetColumnFixed(true);
                            // Re-subscribing after removal keeps one double-click handler, even
                            // after many queries.
                            _ViewModel.OnModifyHandler -= OnMouseDoubleClickDataRow;
                            _ViewModel.OnModifyHandler += OnMouseDoubleClickDataRow;
                            gridControl.RefreshData();
                            gridControl.UpdateLayout();
                        }));
                    });
                    Thread threadOk = new Thread(threadOKStart);
                    threadOk.IsBackground = true;

                    threadOk.Start();
                    break;
                case "showWanZhongCF":
                    if (_ViewModel == null)
                    {
                        return;
                    }

                    ThreadStart threadShowCfStart = (() =>
                    {
                        this.Dispatcher.BeginInvoke(
                            (Action)(() =>
                            {
                                // The old flag picks the loader. If it was false, the flag becomes
                                // true and the split rows load; if it was true, the flag becomes
                                // false and the plain rows load again.
                                var containsWanZhongCF = _ViewModel.ContainsWanZhongCF;
                                _ViewModel.ContainsWanZhongCF = !_ViewModel.ContainsWanZhongCF;
                                _ViewModel.SetColumns();
                                if (!containsWanZhongCF)
                                {
                                    _ViewModel.LoadZXXCFRowData();
                                }
                                else
                                {
                                    _ViewModel.LoadRowsData();
                                }
                                _ViewModel.SetColumnFixed(true);
                                _ViewModel.OnModifyHandler -= OnMouseDoubleClickDataRow;
                                _ViewModel.OnModifyHandler += OnMouseDoubleClickDataRow;

                                // The button text follows the new flag, offering to hide the split
                                // while it is shown and to show it while it is hidden.
                                _ViewModel.CFButtonContent = _ViewModel.ContainsWanZhongCF ? @"隐藏完中拆分" : "显示完中拆分";
                            }));
                    });
                    Thread threadShowCf = new Thread(threadShowCfStart);
                    threadShowCf.IsBackground = true;

                    threadShowCf.Start();
                    break;
                case "showDecimal":
                    if (_ViewModel == null)
                    {
                        return;
                    }

                    ThreadStart threadShowDecimalStart = (() =>
                    {
                        this.Dispatcher.BeginInvoke(
                            (Action)(() =>
                            {
                                // Switches decimal formatting on the UI thread, queued the same
                                // way as the other commands.
                                _ViewModel.OpenCloseDecimalFormatShow();
                            }));
                    });
                    Thread threadShowDecimal = new Thread(threadShowDecimalStart);
                    threadShowDecimal.IsBackground = true;
                    threadShowDecimal.Start();
                    break;
            }


        }

        /// <summary>
        /// 地区代码增加，修改地区代码
        /// </summary>
        /// <param name="regioninfo"></param>
        /// <param name="obj"></param>
        private void OnOkDqdmHandler(Object obj, ModelRegionInfo regioninfo)
        {
            // Cancelling or clearing the picker gives null, which leaves the current region code
            // unchanged.
            if (regioninfo == null)
            {
                return;
            }
            _ViewModel.DQDM = regioninfo.DQDM;
        }

        /// <summary>
        /// 学校类别代码增加，修改学校类别代码
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="xxlbdminfo"></param>
        private void OnOkXxlbdmHandler(object obj, List<ModelXxlbdmInfo> xxlbdminfo)
        {
            if (xxlbdminfo == null||_ViewModel == null)
            {
                return;
            }
            // Validation of the type code is suspended while SetXXLBInfo writes the code and name
            // strings, and restored afterwards.
            _ViewModel.SuspendXXLBDMValidation = true;
            SetXXLBInfo(xxlbdminfo);
            _ViewModel.SuspendXXLBDMValidation = false;
        }

        /// <summary>
        /// 历史关系代码增加，修改历史关系代码
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        private void OnOkLsgxdmHandler(object arg1, List<ModelLsgxdmInfo> arg2)
        {
            if (arg2 == null || _ViewModel == null)
            {
                return;
            }
            // Suspends relation-code validation while both relation strings are rewritten, then
            // restores it.
            _ViewModel.SuspendLSGXDMValidation = true;
            SetLSGXInfo(arg2);
            _ViewModel.SuspendLSGXDMValidation = false;
        }
        /// <summary>
        /// 产学方式代码增加，修改产学方式代码
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        private void OnOkCxfldmHandler(object arg1, List<ModelCxfldmInfo> arg2)
        {
            if (arg2 == null || _ViewModel == null)
            {
                return;
            }
            // Suspends validation of this code while both strings are rewritten, then restores it.
            _ViewModel.SuspendCXFLDMValidation = true;
            SetCXFLInfo(arg2);
            _ViewModel.SuspendCXFLDMValidation = false;
        }

        /// <summary>
        /// 学校多选处理
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        private void SchoolInfoListOnOkHandler(object arg1, System.Collections.IList arg2)
        {
            // An empty selection leaves the school text box as it was.
            if (arg2 == null || arg2.Count == 0)
            {
                return;
            }

            // Copies the untyped selection into a typed array, so it can be passed on as a list of
            // school records.
            ModelSchoolInfo[] schoolInfos = new ModelSchoolInfo[arg2.Count];
            arg2.CopyTo(schoolInfos, 0);

            var schoolInfoList = new List<ModelSchoolInfo>(schoolInfos);

            if (schoolInfoList == null)
            {
                return;
            }
            tbxxdm.SetInfos(schoolInfoList);
        }

        /// <summary>
        /// 当报表名称发生变化时，
        /// </summary>
        private void ReportNameChanged()
        {
            // The split button state is set from the table name first, then the type codes are
            // cleared if the report group changed.
            SetZXXCFButtonEnabled();
            SetXXLBDM();
        }

        /// <summary>
        /// 当报表名称由基1转为基2或由基2转为基1时,清空学校类别列表
        /// </summary>
        private void SetXXLBDM()
        {
            if (_ViewModel == null)
            {
                return;
            }
            //如果从基1-》基2 或者 基2-》基1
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
            else if (_ViewModel.ReportName.StartsWith("教财基1") || _ViewModel.ReportName.StartsWith("教财基2"))
            {
                _ViewModel.XXLBDM = string.Empty;
            }
        }

        /// <summary>
        /// 设置中学高职拆分button是否可用
        /// </summary>
        private void SetZXXCFButtonEnabled()
        {
            if (_ViewModel == null)
            {
                return;
            }
            // Only tables whose name starts with "j2" enable the split button.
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
        /// 双击进入录入界面
        /// </summary>
        /// <param name="dataRowView"></param>
        private void OnMouseDoubleClickDataRow(DataRowView dataRowView)
        {
            if (dataRowView == null)
            {
                return;
            }
            // The row's "dwdm" value picks the unit whose entry form opens, and it is kept as the
            // selected unit.
            string dwdm = dataRowView["dwdm"].ToString();
            _ViewModel.SelectedDwdm = dwdm;

            JTableControl.Show(this.Container, dwdm);

            // Both reload handlers are removed before exactly one is added, so repeated
            // double-clicks never stack reloads.
            JTableControl.closeWindows -= _ViewModel.LoadRowsData;
            JTableControl.closeWindows -= _ViewModel.LoadZXXCFRowData;

            // When the entry form closes, the grid reloads in its current mode: split rows if the
            // split is enabled and shown, otherwise plain rows.
            if (_ViewModel.IsZXXCFButtonEnabled && _ViewModel.ContainsWanZhongCF)
            {
                JTableControl.closeWindows += _ViewModel.LoadZXXCFRowData;
            }
            else
            {
                JTableControl.closeWindows += _ViewModel.LoadRowsData;
            }
        }

        /// <summary>
        /// 设置选择的学校类别为多选方式
        /// </summary>
        /// <param name="listXXLBDM"></param>
        private void SetXXLBInfo(List<ModelXxlbdmInfo> listXXLBDM)
        {
            if (listXXLBDM == null || _ViewModel == null)
            {
                return;
            }

            // Builds ';'-terminated code and name strings in the same order. For example, types A
            // and B give "A;B;". Null entries are skipped, and an empty list clears both
            // properties.
            string xxlbds = string.Empty;
            string mcs = string.Empty;
            foreach (var modelXxlbdmInfo in listXXLBDM)
            {
                if (modelXxlbdmInfo != null)
                {
                    xxlbds = xxlbds + modelXxlbdmInfo.XXLBDM + ";";
                    mcs = mcs + modelXxlbdmInfo.XXLBMC + ";";
                }
            }
            _ViewModel.XXLBDM = xxlbds;
            _ViewModel.XXLBMC = mcs;
        }

        /// <summary>
        /// 地区代码绑定对象
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        private void uc_area_SelectedChangedHandler(Object arg1, ModelRegionInfo arg2)
        {
            // Stores the code, the name and the whole region record, so later filters can use any
            // of them.
            if (arg2 == null || _ViewModel == null)
            {
                return;
            }

           
            _ViewModel.DQDM = arg2.DQDM;
            _ViewModel.DQMC = arg2.DQMC;
            _ViewModel.SelectedRegionInfo = arg2;
        }

        /// <summary>
        /// 绑定历史关系dm列表
        /// </summary>
        private void SetLSGXInfo(List<ModelLsgxdmInfo> listLSGXDM)
        {
            if (listLSGXDM == null)
            {
                return;
            }

            // Joins relation codes and names the same way as SetXXLBInfo, each followed by ';'.
            string lsgxds = string.Empty;
            string mcs = string.Empty;
            foreach (var modelLsgxdmInfo in listLSGXDM)
            {
                if (modelLsgxdmInfo != null)
                {
                    lsgxds = lsgxds + modelLsgxdmInfo.LSGXDM + ";";
                    mcs = mcs + modelLsgxdmInfo.LSGXMC + ";";
                }
            }
            _ViewModel.LSGXDM = lsgxds;
            _ViewModel.LSGXMC = mcs;
        }

        /// <summary>
        /// 绑定产学方式dm列表
        /// </summary>
        private void SetCXFLInfo(List<ModelCxfldmInfo> listCXFLDM)
        {
            if (listCXFLDM == null)
            {
                return;
            }

            // Joins these codes and names the same way, each followed by ';'.
            string cxfldms = string.Empty;
            string mcs = string.Empty;
            foreach (var modelCxfldmInfo in listCXFLDM)
            {
                if (modelCxfldmInfo != null)
                {
                    cxfldms = cxfldms + modelCxfldmInfo.CXFLDM + ";";
                    mcs = mcs + modelCxfldmInfo.CXFLMC + ";";
                }
            }
            _ViewModel.CXFLDM = cxfldms;
            _ViewModel.CXFLMC = mcs;
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // Opens maximized and binds each filter combo box to its item collection from the view
            // model.
            this.WindowState = WindowState.Maximized;
            Title = "快速信息";

            cbDWJW.ItemsSource = _ViewModel.DWJWItems;
            cbGXSX.ItemsSource = _ViewModel.GXSXItems;
            cbMZXX.ItemsSource = _ViewModel.MZXXItems;
            cbPHX.ItemsSource = _ViewModel.PHXItems;
            cbXXBS.ItemsSource = _ViewModel.XXBSItems;
            cbDQBS.ItemsSource = _ViewModel.DQBSItems;
            cbXZQH.ItemsSource = _ViewModel.XZQHItems;
            cbSXMZ.ItemsSource = _ViewModel.SXMZItems;
            cbGMLQ.ItemsSource = _ViewModel.GMLQItems;
            cbBJSX.ItemsSource = _ViewModel.BJSXItems;
            cbJJSX.ItemsSource = _ViewModel.JJSXItems;
            cbLPTK.ItemsSource = _ViewModel.LPTKItems;
            cbZHLG.ItemsSource = _ViewModel.ZHLGItems;
        }


        /// <summary>
        /// Sums the selected cells into the view model's Total.
        /// </summary>
        private void SetSelectedCellsTotal()
        {
            var selectedCells = tableView1.GetSelectedCells();

            if (selectedCells == null || selectedCells.Count == 0)
            {
                return;
            }

            double total = 0;

            foreach (var gridCell in selectedCells)
            {
                // Only columns whose Tag is set and not "false" count toward the total.
                if (gridCell.Column.Tag == null || gridCell.Column.Tag.ToString() == "false")
                {
                    continue;
                }
                // The displayed text is parsed, not the raw value. Text that cannot be converted
                // is skipped.
                string number = gridControl.GetCellDisplayText(gridCell.RowHandle, gridCell.Column);

                try
                {
                    total = total + Convert.ToDouble(number);
                }
                catch { continue; }
            }
            // Rounds to two decimals with midpoints away from zero. For example, a total of 0.125
            // gives 0.13, not 0.12.
            _ViewModel.Total = Math.Round(total, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Pressing the left button starts a drag; the selection itself is made in MouseMove.
        /// </summary>
        private void gridControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                isMouseDown = true;
            }
        }

        /// <summary>
        /// The first move over a row records the anchor cell. Each later move selects the block
        /// from the anchor to the cell under the pointer.
        /// </summary>
        private void gridControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMouseDown)
            {
                // Moves outside data rows are ignored, and so is the anchor not yet being set.
                TableViewHitInfo info = tableView1.CalcHitInfo(e.OriginalSource as DependencyObject);
                if (info.InRow)
                {
                    if (!isSetStartRow)
                    {

                        StartRowHandle = info.RowHandle;
                        StartColumn = info.Column;
                        isSetStartRow = true;
                    }
                    else
                    {
                        var currentRowHandle = info.RowHandle;
                        CurrentRowHandle = currentRowHandle;
                        EndColumn = info.Column;
                        SelectRows(StartRowHandle, CurrentRowHandle, StartColumn, EndColumn);
                    }
                }
            }
        }

        private void gridControl_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Releasing the button ends the drag and clears the anchor, so the next press starts a
            // new block.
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

            // Totals the final selection first, then copies it to the clipboard.
            SetSelectedCellsTotal();

            tableView1.CopySelectedCellsToClipboard();
        }

        private void SelectRows(int startRowHandle, int endRowHandle, GridColumn startColumn, GridColumn endColumn)
        {
            // Both handles must be set (-1 means unset). Selection changes are batched between
            // BeginSelection and EndSelection, and UnselectAll drops the previous block first.
            if (startRowHandle > -1 && endRowHandle > -1)
            {
                gridControl.BeginSelection();
                gridControl.UnselectAll();
                tableView1.SelectCells(startRowHandle, startColumn, endRowHandle, endColumn);
                gridControl.EndSelection();
            }
        }

        /// <summary>
        /// Checks typed school codes when the box loses focus; an empty box is not checked.
        /// </summary>
        private void tbxxdm_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(_ViewModel.XXDMS))
            {
                return;
            }

            // Codes are split on commas. For example, "1001,1002" gives two codes, and the lookup
            // must return exactly two schools.
            var xxdms = _ViewModel.XXDMS.Trim().Split(',');
            if (xxdms.Length == 0)
            {
                return;
            }

            IDALSchool daLSchool = DALResolver.Instance.Resolve<IDALSchool>();
            if (daLSchool == null)
            {
                return;
            }

            ObservableCollection<ModelSchoolInfo> schoolInfos = daLSchool.SelectSchools(xxdms);

            // A count mismatch (such as a code outside the account's region) shows a prompt and
            // puts the focus back in the box.
            if (schoolInfos == null || schoolInfos.Count != xxdms.Length)
            {
                MessageBox.Show(System.Windows.Application.Current.MainWindow, @"请检查输入的学校代码是否属于当前账套地区！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                tbxxdm.Focus();
            }
        }

        private void MdiChild_Closed(object sender, RoutedEventArgs e)
        {
            // Removes both reload handlers, so closing this window leaves neither one subscribed.
            JTableControl.closeWindows -= _ViewModel.LoadRowsData;
            JTableControl.closeWindows -= _ViewModel.LoadZXXCFRowData;
        }
    }

    /// <summary>
    /// Chooses the default cell template, and for the merge fields also sets an editor margin that
    /// draws runs of equal values as one taller cell.
    /// </summary>
    public class MyTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Only these field names can be merged.
        /// </summary>
        HashSet<String> mergeFiledNames = new HashSet<string>
                                      {
                                          "dqdm",
                                          "dqmc",
                                          "xxlb",
                                          "xxlbmc",
                                          "lsgxdm",
                                          "lsgxmc"
                                      };
        /// <summary>
        /// When set, merging is further limited to these columns; when null, every merge field
        /// qualifies.
        /// </summary>
        public HashSet<GridColumn> FixedCols { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            CellEditor cellEditor = container as CellEditor;
            EditGridCellData cellData = item as EditGridCellData;
            var fieldName = cellData.Column.FieldName;
            Boolean canMerge = mergeFiledNames.Contains(fieldName);
            if (FixedCols != null)
                canMerge = canMerge && FixedCols.Contains(cellData.Column as GridColumn);
            // Resetting to a zero margin clears any merge margin an earlier call left on this
            // editor.
            if (!canMerge)
            {
                cellEditor.Margin = new Thickness(0, 0, 0, 0);
                return base.SelectTemplate(item, container);
            }
            GridControl gridControl = (cellData.View as TableView).Grid;
            // Passes the row's visible index, because TryMerge scans the rows below it by visible
            // index.
            TryMerge(cellEditor, cellData, gridControl.GetRowVisibleIndexByHandle(cellData.RowData.RowHandle.Value));
            return base.SelectTemplate(item, container);
        }
        
        /// <summary>
        /// 是否合并
        /// </summary>
        /// <param name="container"></param>
        /// <param name="cellData"></param>
        /// <param name="curIndex"></param>
        /// <returns></returns>
        protected bool TryMerge(CellEditor container, EditGridCellData cellData, int curIndex)
        {
            // Counts the rows right after the current one that have the same value in this column.
            // The run ends at the first different value or at a row whose handle is 0 or less.
            int count = 0;
            GridControl gridControl = (cellData.View as TableView).Grid;
            for (int i = curIndex + 1; i < gridControl.VisibleRowCount; i++)
            {
                int rowHandle = gridControl.GetRowHandleByVisibleIndex(i);
                if (Object.Equals(gridControl.GetCellValue(rowHandle, cellData.Column as GridColumn),
                    cellData.Value)
                    && rowHandle > 0)
                {

                    count++;
                }
                else
                    break;
            }
            // With no matching rows below, the editor keeps its own cell size.
            if (count == 0)
            {
                container.Margin = new Thickness(0, 0, 0, 0);
                container.UpdateDisplayText();
                container.UpdateLayout();
                return false;
            }
            // The bottom margin is negative and grows with the run, using 20 per row when grouped
            // and 21 otherwise. For example, two matching rows below give -42 when ungrouped.
            int offsetVar = gridControl.IsGrouped ? 20 : 21;
            container.Margin = new Thickness(0, 0, 0, -(count * offsetVar));
            container.UpdateDisplayText();
            container.UpdateLayout();
            return true;
        }
    }
}
