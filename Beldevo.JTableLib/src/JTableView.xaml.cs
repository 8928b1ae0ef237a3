/*
 * Hosts a set of fill-in tables for one unit in a WPF control and routes every action on them
 * through one shared context. Load or JBDJShow fills JTableContext.Instance with Year, Setting,
 * ReporterSetting and DataState. InitView then builds one JTable or JTableSpliter per setting
 * item, feeds each its DataTables and builds the navigation tree. Toolbar strings are dispatched
 * by CommandStringArgExecute to save, validate, split, export, print, clear or navigate. Cell
 * edits in the child tables drive the copy, calculate and trigger rules from ReporterSetting. Most
 * commands read ReporterSetting, Setting and DataState from the context, so a Load or JBDJShow has
 * to run before they are used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Win32;
using System.IO;
using System.Collections.ObjectModel;
using GemBox.Spreadsheet;
using Beldevo.JTableLib.Common;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Unity;
using Beldevo.Model.Enums;
using AccountTypeOptions = IxvoLia.Model.Enums.AccountTypeOptions;
using System.Xml.Serialization;
using Beldevo.Model._2015;
using IxvoLia.Model;
using Beldevo.Formula.ValidTipService;
using RulesEngine;
using Expression = RulesEngine.Expression;
using log4net;

namespace Beldevo.JTableLib
{
    /// <summary>
    /// 继承userControl实现JTable的填写界面
    /// </summary>
    public partial class JTableView : UserControl,IDisposable
    {
        /// <summary>
        /// Backing store for JTableDataComparer; null means no comparison is done at all.
        /// </summary>
        private IJTableDataComparable _JTableDataComparer;

        /// <summary>
        /// Optional comparer. When it is set, InitView and ReLoadDataComparer load it with the
        /// unit's table names, and each cell selection puts its CompareCell result into
        /// viewModel.JTableCompareData for display.
        /// </summary>
        public IJTableDataComparable JTableDataComparer
        {
            get { return _JTableDataComparer; }
            set { _JTableDataComparer = value; }
        }

        /// <summary>
        /// 共建拆分分组事件
        /// </summary>
        public event EventHandler<GJCFEventArgs> OnCreatingGJCFHandler;

                /// <summary>
        /// 校验结果显示事件
        /// </summary>
        public event EventHandler<VaildInfoEventArgs> OnVaildInfoShowHandler;

        /// <summary>
        /// 云财务中小学拆分模式切换事件
        /// </summary>
        public event Action<object, JTableSetting> OnZXXCFModeSwitchedHandler;

        /// <summary>
        /// 数据清空事件
        /// </summary>
        public event Action<object, JTableSetting> OnDataClearHandler;

        /// <summary>
        /// 打印事件
        /// </summary>
        public event Action<object, string, List<GenericKV<string, ExcelFile,string>>> OnPrintHandler;


        /// <summary>
        /// Raised by the "printPreview" command with the same DQDM_DWDM_DWMC name and sheet list as
        /// the print event. ExportExcelEach is only run when a handler is attached.
        /// </summary>
        public event Action<object, string, List<GenericKV<string, ExcelFile,string>>> OnPrintPreviewHandler;

        /// <summary>
        /// 数据比对单位设置事件
        /// </summary>
        public event Action<object, JTableSetting> OnDataCompareSettingHandler;

        /// <summary>
        /// Used for failed formula compiles in automatic calculation and for exceptions during
        /// Excel export.
        /// </summary>
        log4net.ILog log = log4net.LogManager.GetLogger(typeof(JTableView));

        /// <summary>
        /// Holds the child table controls, the selection state and the categories flagged for GJCF.
        /// It is also the DataContext for the XAML bindings.
        /// </summary>
        JTableViewViewModel viewModel;
        /// <summary>
        /// Resolves the reporter for a setting, builds the setting items from the reporter config,
        /// and performs the data split used by Split.
        /// </summary>
        IJTableCollection connection;
        
        /// <summary>
        /// The view model is fully wired before it becomes the DataContext, so the first binding
        /// pass already sees its command and handlers.
        /// </summary>
        public JTableView()
        {
            InitializeComponent();
            Loaded += new RoutedEventHandler(JTableView_Loaded);
            KeyDown += new KeyEventHandler(JTableView_KeyDown);

            // The view model is created with jTableOuter; AddChild and JTables later work against
            // the same view model, so this must run before any Load.
            viewModel = new JTableViewViewModel(jTableOuter);
            viewModel.PropertyChanged += new PropertyChangedEventHandler(viewModel_PropertyChanged);
            // One RelayCommand with a string argument serves every toolbar button; the string
            // picks a case in CommandStringArgExecute.
            viewModel.CommandStringArg = new GalaSoft.MvvmLight.Command.RelayCommand<string>(CommandStringArgExecute);
            // The view model raises this when a table becomes current; JTableSpliter children
            // raise the same event and are routed to the same handler in InitView.
            viewModel.OnJTableSettingItemChangedHandler += new EventHandler<JTableSettingItemArgs>(viewModel_OnJTableSettingItemChangedHandler);
            DataContext = viewModel;

            // A concrete collection implementation is created here; each view gets its own
            // instance.
            connection = new Beldevo.JTableLibCollection.JTableCollection();

            // Each constructed view subscribes to the JTableContext.Instance singleton. A
            // reporter-info change or cell selection raised anywhere reaches this view's popup and
            // property bar.
            JTableContext.Instance.OnReporterInfoWillChangeHandler += new EventHandler<ReporterInfoChangeEventArgs>(Instance_OnReporterInfoWillChangeHandler);
            JTableContext.Instance.OnCellSelectedHandler += new EventHandler<CellEventArgs>(Instance_OnCellSelectedHandler);

        }

        /// <summary>
        /// 当选中单元格时候需要做的相关信息处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Instance_OnCellSelectedHandler(object sender, CellEventArgs e)
        {
            #region 数据比较区
            // Runs on every selection before the property-bar checks. It passes the whole event
            // args along with the setting, item and value.
            if (JTableDataComparer != null)
            {
                viewModel.JTableCompareData = JTableDataComparer.CompareCell(e.Setting, e.Item, e.Value, e);
            }
            #endregion

            #region 单元格属性栏显示
            // Only data cells whose option is not No_Monitor_NoFill update the bar. For other
            // cells the previous text and colour stay on screen.
            if(e!=null && e.Item!=null && e.Item.IsDataCell && e.Item.DataOption != ReadWriteOptions.No_Monitor_NoFill)
            {
                // A read-only table wins over the cell's own option: the cell is shown as
                // read-only in red and the option is not looked at.
                if(e.Setting.ReadOnly)
                {
                    viewModel.CellProperty = "只读";
                    viewModel.CellPropertyFontGround = JTableViewViewModel.CellPropertyFontGroundRed;
                    return;
                }

                // Only Monitor_NeedFill counts as writable (black). Any other option that reaches
                // this line is shown as read-only in red.
                viewModel.CellProperty = e.Item.DataOption == ReadWriteOptions.Monitor_NeedFill ? "读写": "只读";
                viewModel.CellPropertyFontGround = e.Item.DataOption == ReadWriteOptions.Monitor_NeedFill ? JTableViewViewModel.CellPropertyFontGroundBlack : JTableViewViewModel.CellPropertyFontGroundRed;
            }
            #endregion
        }
        /// <summary>
        /// Keeps SelectedSettingItem2 and SelectedJTable in step with the table that became
        /// current, then mirrors that choice as the selected node in tree2. A null table clears
        /// both properties and leaves the tree untouched.
        /// </summary>
        void viewModel_OnJTableSettingItemChangedHandler(object arg1, JTableSettingItemArgs arg2)
        {
            if (arg2.jTable == null)
            {
                viewModel.SelectedSettingItem2 = null;
                viewModel.SelectedJTable = null;
                return;
            }
            viewModel.SelectedSettingItem2 = arg2.jTable.Setting;
            viewModel.SelectedJTable = arg2.jTable;
           // The tree source is only walked when it is the ObservableCollection<JTableNode> that
           // RenderJTableTree assigns.
           var  Items = tree2.ItemsSource as ObservableCollection<JTableNode>;
           if (Items != null)
           {
               // ContainerFromItem returns null for items whose containers were not generated yet.
               // Forcing a layout pass first lets the walk below reach the actual TreeViewItems.
               if (tree2.ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated)
               {
                   tree2.InvalidateArrange();
                   tree2.InvalidateMeasure();
                   tree2.InvalidateVisual();
                   tree2.UpdateLayout();
               } 
                 //调用递归查找
                FindTreeViewItem(tree2.ItemContainerGenerator, Items, (view, item) =>
                    {
                        // Containers can still be missing, such as children of a collapsed node,
                        // so a null view or node is skipped.
                        if (view == null || item == null) { return; }
                        // Every visited item is deselected first. Only items whose Tag is the very
                        // same setting object as the new table's setting (reference equality) end
                        // selected.
                        view.IsSelected = false;
                        JTableSettingItem i = item.Tag as JTableSettingItem;
                        if (i == arg2.jTable.Setting)
                        {
                            view.IsSelected = true;
                        }
                    });
                
           }
               
        }

        /// <summary>
        /// Depth-first walk of a tree of JTableNode items and their generated containers.
        /// actionHandler gets each node together with its container, which may be null, so the
        /// handler must check it. Children are visited only when the container exists. The walk
        /// stops at any level whose ItemsSource is not an ObservableCollection&lt;JTableNode&gt;.
        /// </summary>
        private void FindTreeViewItem(ItemContainerGenerator generator, ObservableCollection<JTableNode> items, Action <TreeViewItem,JTableNode> actionHandler)
        {
            //记得先做空控制
            if (generator == null || items == null) { return; }
            //递归集合中每一项
            for (int i = 0; i < items.Count; i++)
            {
                //获取该项TreeViewItem
                JTableNode node = items[i];
                // Gives null when no container has been generated for the node yet.
                TreeViewItem view = generator.ContainerFromItem(node) as TreeViewItem;
                if (actionHandler != null)
                {
                    actionHandler(view, node);
                }
                if (view != null)
                {
                    // Generates the child containers before recursing; otherwise the child
                    // generator returns null for every child.
                    if (view.ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated)
                    {
                        view.UpdateLayout();
                    }
                    //如果这项不为空，则递归子级节点
                    FindTreeViewItem(view.ItemContainerGenerator, view.ItemsSource as ObservableCollection<JTableNode>, actionHandler);
                }
            }
        }
        /// <summary>
        /// 更改JTable工具栏ListView的滚动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to SelectedSettingItem matter here. They scroll the toolbar list so the
            // new table's entry is visible, including changes made by the menu commands, Mark and
            // InitView.
            switch(e.PropertyName)
            {
                case "SelectedSettingItem":
                    if(viewModel.SelectedSettingItem!=null)
                    {
                        menu.ScrollIntoView(viewModel.SelectedSettingItem);
                    }
                    break;
            }
        }

        /// <summary>
        /// 单位信息更改时的处理事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Instance_OnReporterInfoWillChangeHandler(object sender, ReporterInfoChangeEventArgs e)
        {
            // Two-step edit of the reporter fields. Non-null args open a JTableReporterFloating
            // editor prefilled with fzr, tbr, lxfs and tbrq. A later call with null args commits
            // the editor's values and closes it.
            if (e != null)
            {
                JTableReporterFloating floating = new JTableReporterFloating();
                floating.FZR = e.fzr;
                floating.TBR = e.tbr;
                floating.LXFS = e.lxfs;
                floating.TBRQ = e.tbrq;
                // The popup is shared with the GJCF question dialog, so opening the editor
                // replaces whatever the popup was showing.
                popup.Child = floating;
                popup.Visibility = Visibility.Visible;
            }
            else
            {
                // The commit only happens while the popup holds the reporter editor. A null event
                // while a MessageDialog is shown changes nothing.
                if (popup.Child != null && popup.Child is JTableReporterFloating)
                {
                    JTableReporterFloating floating = popup.Child as JTableReporterFloating;
                    if(JTableContext.Instance.DataState!=null)
                    {
                        // Field mapping into the data state: LXFS goes to TEL, and TBRQ becomes
                        // UpdateTime.
                        JTableContext.Instance.DataState.FZR = floating.FZR;
                        JTableContext.Instance.DataState.TBR = floating.TBR;
                        JTableContext.Instance.DataState.TEL = floating.LXFS;
                        JTableContext.Instance.DataState.UpdateTime = floating.TBRQ;
                    }
                    else if (JTableContext.Instance.DataState != null)
                    {
                        JTableContext.Instance.DataState.UpdateTime = DateTime.Now;
                    }
                    
                    // Listeners are told the new values even when there is no DataState to store
                    // them in.
                    JTableContext.Instance.RaiseReporterInfoChanged(this, floating.FZR, floating.TBR, floating.LXFS, floating.TBRQ);
                    // Clearing Child is what the null check above relies on, so a second commit
                    // without a new editor does nothing.
                    popup.Child = null;
                    popup.Visibility = Visibility.Hidden;
                }
            }
        }

        void JTableView_KeyDown(object sender, KeyEventArgs e)
        {
            // Every KeyDown checks whether left Ctrl, left Alt and D are all held. When they are,
            // hiddenCmd flips between Collapsed and Visible; any other combination is ignored.
            if (e.KeyboardDevice.IsKeyDown(Key.LeftCtrl) && e.KeyboardDevice.IsKeyDown(Key.LeftAlt) && e.KeyboardDevice.IsKeyDown(Key.D))
            {
                hiddenCmd.Visibility = hiddenCmd.Visibility == Visibility.Collapsed ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 工具栏命令分发
        /// </summary>
        /// <param name="arg"></param>
        void CommandStringArgExecute(string arg)
        {
            // Unknown strings fall through without effect. Several cases return early after a
            // declined confirmation.
            switch (arg)
            {
                // The handler only gets the selected setting item. Nothing happens without a
                // subscriber or a current selection.
                case "gjcf":
                    if (OnCreatingGJCFHandler != null && viewModel.SelectedSettingItem != null)
                    {
                        GJCFEventArgs args = new GJCFEventArgs();
                        args.Setting = viewModel.SelectedSettingItem;
                        OnCreatingGJCFHandler(this, args);
                    }

                    break;
                // Writes the current grid data as it is: no mark clearing, no validation and no
                // change to State or DataValid.
                case "saveTemp":
                    OnlySave();
                    MessageBox.Show("临时保存完成");
                    break;
                // Full validate-and-save that also splits data when ZXXCFMode is above 0. The next
                // case does the same without the split.
                case "validSave":
                    Save(true);
                    break;
                case "validSaveWithoutSplit":
                    Save(false);
                    break;
                case "zxxcf":

                    break;
                case "split":
                    Split();
                    break;
                case "exportExcel":
                    ExportExcel();
                    break;
                // Old marks are cleared on all tables before the host shows validation info, so
                // stale highlights do not stay next to a newly shown list.
                case "validinfo":

                    // The cast relies on every child being an IJTableBase, which holds because
                    // InitView only adds JTable and JTableSpliter controls.
                    UIElementCollection children = viewModel.JTables();
                    for (int i = 0; i < children.Count; i++)
                    {
                        (children[i] as IJTableBase).ClearMark();
                    }
                    VaildInfoShow();
                      
                    break;
                case "switchsplitmodel":
                    
                    // Switching is only offered between SameLevel and ZhongDeng. In any other mode
                    // the command returns silently.
                    if (JTableContext.Instance.DataState.ZXXCFMode != (int)ZXXCFMode.SameLevel && JTableContext.Instance.DataState.ZXXCFMode != (int)ZXXCFMode.ZhongDeng)
                    {
                        return;
                    }
                    if (MessageBox.Show("将进行中小学拆分模式转换，切换后非同级数据将被删除，是否继续", "提示", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                    {
                        return;
                    }
                    if (MessageBox.Show("切换后非同级数据将被删除，是否继续进行中小学拆分模式转换", "提示", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                    {
                        return;
                    }

          
                    // Toggles between the two modes. ZXXCFExtend is reset in both directions.
                    if (JTableContext.Instance.DataState.ZXXCFMode == (int)ZXXCFMode.SameLevel)
                    {
                        JTableContext.Instance.DataState.ZXXCFMode = (int)ZXXCFMode.ZhongDeng;
                        JTableContext.Instance.DataState.ZXXCFExtend = String.Empty;
                    }
                    else
                    {
                        JTableContext.Instance.DataState.ZXXCFMode = (int)ZXXCFMode.SameLevel;
                        JTableContext.Instance.DataState.ZXXCFExtend = String.Empty;
                    }
                    // Marks the unit unsaved and invalid, so the data has to be validated again
                    // after the switch.
                    JTableContext.Instance.DataState.State = (int)JTableDataStateOptions.NotSaved;
                    JTableContext.Instance.DataState.DataValid = (int)JTableDataValidOptions.INVALID;
                    // The current grid data is saved first. The stored validation tips and the
                    // IsGJCF tables for this DWDM are deleted only afterwards, so split rows
                    // written by this save are removed as well.
                    DataSet ds = viewModel.AchieveDataSet();
                    Save(ds);
                    JTableContext.Instance.DataAchieve.DeleteValidtip(JTableContext.Instance.Setting.DWDM);                  
               
                    // Only tables flagged IsGJCF are deleted. For example, three report tables of
                    // which two have IsGJCF gives a two-name array.
                    string[] tablenames = JTableContext.Instance.ReporterSetting.Tables.FindAll(itor => itor.IsGJCF).Select(itor => itor.DataTableName).ToArray();
                    JTableContext.Instance.DataAchieve.DeleteDatatables(tablenames, JTableContext.Instance.Setting.DWDM);
                    if (OnZXXCFModeSwitchedHandler != null)
                    {
                        // Notifies the host with the current setting after the deletions.
                        OnZXXCFModeSwitchedHandler(this, JTableContext.Instance.Setting);
                    }
                    break;
                case "clear":
                    if (MessageBox.Show("将清除该单位的基表数据，是否清除?", "警告", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                    {
                        return;
                    }
                    if (MessageBox.Show("是否继续清除该单位的基表数据?", "警告", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                    {
                        return;
                    }

                    // Distinct names, because several setting items can share one data table. The
                    // view itself is not rebuilt here; the host gets OnDataClearHandler.
                    string[] tablenames2 = JTableContext.Instance.ReporterSetting.Tables.Select(iterator => iterator.DataTableName).Distinct().ToArray();
                    JTableContext.Instance.DataAchieve.DeleteDataStateVaildTipWithJTable(tablenames2, JTableContext.Instance.Setting.DWDM);
                    if (OnDataClearHandler != null)
                    {
                        OnDataClearHandler(this, JTableContext.Instance.Setting);
                    }
                    break;
                // Needs only one confirmation, unlike the whole-unit clear.
                case "clearsingle":
                    if (MessageBox.Show("将清除该单位的当前基表填写数据，是否清除?", "警告", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                    {
                        return;
                    }

                    // SelectedJTable is only assigned by the setting-item-changed handler, so it
                    // can be null before any table was made current.
                    JTable jtable = viewModel.SelectedJTable;
                    if (jtable != null)
                    {
                        // After the writable cells are emptied, the whole unit's dataset is saved,
                        // not just this table.
                        jtable.ClearWriteableCells();
                        OnlySave();
                        MessageBox.Show("单表已清除");
                        return;
                    }
                    MessageBox.Show("没有找到要清除的单表");
                    break;
                case "menufrist":
                    // Each navigation case returns when there are no items. First and last jump
                    // directly.
                    if (viewModel.Items == null || viewModel.Items.Count <= 0) { return; }
                    viewModel.SelectedSettingItem = viewModel.Items[0];
                    break;
                case "menupre":
                    if (viewModel.Items == null || viewModel.Items.Count <= 0) { return; }
                    // IndexOf gives -1 when the selection is not in Items. Index 0 or -1 both
                    // leave the selection as it is.
                    int index1 = viewModel.Items.IndexOf(viewModel.SelectedSettingItem);
                    if (index1 <= 0)
                    {
                        break;
                    }
                    viewModel.SelectedSettingItem = viewModel.Items[index1 - 1];
                    break;
                case "menunext":
                    if (viewModel.Items == null || viewModel.Items.Count <= 0) { return; }
                    int index2 = viewModel.Items.IndexOf(viewModel.SelectedSettingItem);
                    // At the last index nothing changes. For example, with 5 items and index 4 the
                    // selection stays. An index of -1 moves to item 0.
                    if (index2 >= viewModel.Items.Count - 1)
                    {
                        break;
                    }
                    viewModel.SelectedSettingItem = viewModel.Items[index2 + 1];
                    break;
                case "menulast":
                    if (viewModel.Items == null || viewModel.Items.Count <= 0) { return; }
                    viewModel.SelectedSettingItem = viewModel.Items[viewModel.Items.Count - 1];
                    break;
                case "print":

                    if (OnPrintHandler != null)
                    {
                        // The file name is built as DQDM_DWDM_DWMC. ExportExcelEach supplies one
                        // workbook per worksheet.
                        OnPrintHandler(this, String.Format("{0}_{1}_{2}", JTableContext.Instance.Setting.DQDM, JTableContext.Instance.Setting.DWDM, JTableContext.Instance.Setting.DWMC), ExportExcelEach());
                    }

                    break;
                case "printPreview":
                    if (OnPrintPreviewHandler != null)
                    {
                        OnPrintPreviewHandler(this, String.Format("{0}_{1}_{2}", JTableContext.Instance.Setting.DQDM, JTableContext.Instance.Setting.DWDM, JTableContext.Instance.Setting.DWMC), ExportExcelEach());
                    }
                    break;
                case "comparesetting":
                    if (OnDataCompareSettingHandler != null)
                    {
                        OnDataCompareSettingHandler(this, JTableContext.Instance.Setting);
                    }
                    break;
            }
        }

        /// <summary>
        /// 校验信息显示
        /// </summary>
        void VaildInfoShow()
        {
            // The host receives the current setting and decides how to show the validation result.
            if (OnVaildInfoShowHandler != null)
            {
                OnVaildInfoShowHandler(this, new VaildInfoEventArgs() { Setting = JTableContext.Instance.Setting });
            }
        }
        
        /// <summary>
        /// 数据显示入口
        /// </summary>
        /// <param name="year"></param>
        /// <param name="setting"></param>
        public void Load(int year, JTableSetting setting)
        {
            // DataAchieve has to be set on the context before Load. Without it a message is shown
            // and the context is left unchanged.
            if (JTableContext.Instance.DataAchieve == null)
            {
                MessageBox.Show("数据获取接口没有对象实现");
                return;
            }
            // Year and Setting are written to the shared context before the reporter check, so
            // they stay updated even when the check below returns None.
            JTableContext.Instance.Year = year;
            JTableContext.Instance.Setting = setting;
            Reporters reporter = connection.CheckReporter(JTableContext.Instance.Setting);
            // A unit with no reporter returns silently, keeping whatever tables were shown before.
            if (reporter == Reporters.None)
            {
                return;
            }
            Load(reporter, JTableContext.Instance.Setting);
        }

        private void Load(Reporters reporter , JTableSetting setting)
        {
            //初始化 填报账户类型单位和事业单位
            switch (reporter)
            {
                // Only the two GJKYJF reporters use the public-institution account type and show
                // the GJCF button. Every other reporter uses the education-office type with the
                // button hidden.
                case Reporters.GJKYJF_SY:
                case Reporters.GJKYJF_YS:
                    viewModel.AccountTypeOption = AccountTypeOptions.PublicInstitutionBudgetaryDivideType;
                    viewModel.GJCFBtnVisible = true;
                    break;
                default:
                    viewModel.AccountTypeOption = AccountTypeOptions.EducationOfficeDevideType;
                    viewModel.GJCFBtnVisible = false;
                    break;
            }
            // The reporter config XML is read again on every load. The first reporter whose Sign
            // equals the resolved reporter is used.
            ModelReporterConfig config = ReporterConfigratrue.ReadReport(JTableContext.Instance.JTableReprotXMLPath());
            ModelReporter m_rpt = config.Reporters.Find(item => item.Sign == reporter);

            if (m_rpt == null)
            {
                MessageBox.Show("该单位没有可以填报的基表");
                return;
            }
            JTableContext.Instance.ReporterSetting = m_rpt;

            // Uses the stored data state for this DWDM when there is one. Otherwise a fresh one is
            // created that counts as unsaved and invalid, with an empty NullDescription.
            JTableContext.Instance.DataState = JTableContext.Instance.DataAchieve.AchieveDataState(setting.DWDM);
            if (JTableContext.Instance.DataState == null)
            {
                JTableContext.Instance.DataState = new ModelJTableDataState()
                {
                    DWDM = setting.DWDM,
                    DQDM = setting.DQDM,
                    DWOption = (sbyte)setting.DWOption,
                    DataValid = (int)JTableDataValidOptions.INVALID,
                    State = (int)JTableDataStateOptions.NotSaved,
                    NullDescription = string.Empty,
                    UpdateTime = DateTime.Now
                };
            }
            else
            {
                // For a stored state only DQDM is refreshed from the setting; every other stored
                // field is kept.
                JTableContext.Instance.DataState.DQDM = setting.DQDM;
            }

            // The setting items are built from the reporter config, the setting and the data
            // state. The view model shares the same DataState object as the context.
            ObservableCollection<JTableSettingItem> items = connection.Get(JTableContext.Instance.ReporterSetting, setting, JTableContext.Instance.DataState);
            viewModel.DataState = JTableContext.Instance.DataState;
            InitView(items, setting);
        }

        /// <summary>
        /// 数据显示入口
        /// </summary>
        /// <param name="year"></param>
        /// <param name="reporter"></param>
        /// <param name="modelReporter"></param>
        /// <param name="setting"></param>
        public void JBDJShow(int year,Reporters reporter ,ModelReporter modelReporter, JTableSetting setting)
        {
            // Read-only display path. Unlike Load, the caller supplies the ModelReporter directly,
            // no reporter check or XML read is done, and DataAchieve is used without a null check.
            JTableContext.Instance.Year = year;
            JTableContext.Instance.Setting = setting;
            viewModel.ReadOnly = true;
            viewModel.GJCFBtnVisible = false;
            // Only used for DWOption when no stored state exists. Reporters.None keeps the
            // public-institution default.
            AccountTypeOptions accountTypeOptions = AccountTypeOptions.PublicInstitutionBudgetaryDivideType;
            switch (reporter)
            {
                case Reporters.None:
                    break;
                case Reporters.GJKYJF_YS:
                case Reporters.GJKYJF_SY:
                    accountTypeOptions = AccountTypeOptions.PublicInstitutionBudgetaryDivideType;
                    break;
                default:
                    accountTypeOptions = AccountTypeOptions.EducationOfficeDevideType;
                    break;
            }


            JTableContext.Instance.ReporterSetting = modelReporter;

            JTableContext.Instance.DataState = JTableContext.Instance.DataAchieve.AchieveDataState(setting.DWDM);
            if (JTableContext.Instance.DataState == null)
            {
                // A new state here sets only DWDM, DWOption and UpdateTime. A stored state is used
                // as it is, without the DQDM refresh that Load applies.
                JTableContext.Instance.DataState = new ModelJTableDataState()
                {
                    DWDM = setting.DWDM,
                    DWOption = (sbyte)accountTypeOptions,
                    UpdateTime = DateTime.Now
                };
            }

            ObservableCollection<JTableSettingItem> items = connection.Get(JTableContext.Instance.ReporterSetting, setting, JTableContext.Instance.DataState);
            viewModel.DataState = JTableContext.Instance.DataState;
            InitView(items, setting);
        }

        /// <summary>
        /// 初始化视图
        /// </summary>
        /// <param name="items"></param>
        /// <param name="setting"></param>
        private void InitView(ObservableCollection<JTableSettingItem> items , JTableSetting setting)
        {
            // A null or empty list shows a message and returns, so controls added by an earlier
            // load stay as they were.
            if (items == null || items.Count == 0)
            {
                MessageBox.Show("填报报表列表初始化失败");
                return;
            }
            
            // Each data table is fetched once even when several report items share it. The same
            // name list is handed to the comparer.
            string[] tablenames = JTableContext.Instance.ReporterSetting.Tables.Select(iterator => iterator.DataTableName).Distinct().ToArray();

            DataSet ds = JTableContext.Instance.DataAchieve.Achieve(tablenames, setting.DWDM);
            
           if(JTableDataComparer!=null)
           {
               JTableDataComparer.Load(setting, tablenames);
           }
            // The fetched DataSet is turned into a flat list of tables; AchieveItems later picks
            // from it per control.
            List<DataTable> datatables = viewModel.Spliter(ds);

            JTableSettingItem jtableSettingItem;
            for (int i = 0; i < items.Count; i++)
            {
                jtableSettingItem = items[i];
                IJTableBase jtable = null;
                // GJCF parent items get a JTableSpliter, which also raises selection and delete
                // events. All other items get a plain JTable.
                if (jtableSettingItem.IsGJCFParent)
                {
                    JTableSpliter _jtablespliter = new JTableSpliter();
                    _jtablespliter.OnJTableSettingItemChangedHandler += new EventHandler<JTableSettingItemArgs>(viewModel_OnJTableSettingItemChangedHandler);
                    _jtablespliter.OnGCJFDeleteHandler += new EventHandler<GJCFDeleteEventArgs>(jtableSpliter_OnGCJFDeleteHandler);
                    jtable = _jtablespliter;
                    jtable.Init(jtableSettingItem);
                }
                else
                {
                    jtable = new JTable();
                    jtable.Init(jtableSettingItem);
                }
                // Every child's cell edits go to the rule handler for copy, calculate and trigger
                // processing.
                jtable.JTableCellValueChangedHandler += new EventHandler<JTableCellValueChanged>(ChildrenJTableCellValueChangedHandler);
                // The cast relies on both table types being Controls. Each one is added collapsed.
                Control node = jtable as Control;
                node.Visibility = Visibility.Collapsed;
                viewModel.AddChild(node);
            }
            // Data is fed in a second pass, after every control has been added and initialised.
            // Each control gets the tables matched to its own setting.
            UIElementCollection tableControls = viewModel.JTables();
            for (int i = 0; i < tableControls.Count;i++ )
            {
                IJTableBase jtble = tableControls[i] as IJTableBase;
                DataTable[] ds_jtable = viewModel.AchieveItems(datatables, jtble.Setting);
                jtble.ShowData(ds_jtable);
            }
            
            // The tree is built from the finished control list. Selecting the first item then
            // raises PropertyChanged, which scrolls the toolbar list.
            RenderJTableTree();
            
            viewModel.SelectedSettingItem = items[0];
        }

        /// <summary>
        /// Rebuilds tree2 from the current child controls. With fewer than 4 controls it is a flat
        /// list. Otherwise controls are grouped by zxxcfxxlb, and JTableSpliter controls get
        /// sub-nodes for their split settings.
        /// </summary>
        private  void RenderJTableTree()
        {
            UIElementCollection tableControls = viewModel.JTables();

            ObservableCollection<JTableNode> jTableNodes = new ObservableCollection<JTableNode>();
            // For example, 3 controls give 3 red top-level nodes, each tagged with its setting.
            if (tableControls.Count < 4)
            {
                for (int i = 0; i < tableControls.Count; i++)
                {
                    IJTableBase jtble = tableControls[i] as IJTableBase;
                    JTableNode node = new JTableNode();
                    node.FontSize = 14;
                    node.Foreground = new SolidColorBrush(Colors.Red);
                    node.NodeName = jtble.Setting.Name2;
                    node.Tag = jtble.Setting;
                    jTableNodes.Add(node);
                }
            }
            else
            {
                // Starts at -1 so the first control always opens a group, as long as no zxxcfxxlb
                // equals -1.
                short XXLBDM = -1 ;

                JTableNode tempNode =null;


                for (int i = 0; i < tableControls.Count; i++)
                {
                    IJTableBase jtble = tableControls[i] as IJTableBase;
                    // Grouping only joins neighbours. zxxcfxxlb values [1,1,2,1] give three
                    // groups, with the second 1 in a group of its own.
                    if (XXLBDM != jtble.Setting.zxxcfxxlb)
                    {
                        if (tempNode != null)
                        {
                            jTableNodes.Add(tempNode);
                        }
                        tempNode = new JTableNode();
                        tempNode.NodeName = jtble.Setting.XXLB;
                        tempNode.FontSize = 14;
                        // Only the first group header is red; later headers are blue.
                        tempNode.Foreground = i == 0 ? new SolidColorBrush(Colors.Red) : new SolidColorBrush(Colors.Blue);
                        tempNode.ChildNodes = new ObservableCollection<JTableNode>();
                        // The control that opens a group is added as a plain leaf whatever its
                        // type. Only later members that are JTableSpliter get sub-nodes.
                        tempNode.ChildNodes.Add(new JTableNode() { NodeName = jtble.Setting.Name2, Tag = jtble.Setting });
                        XXLBDM = jtble.Setting.zxxcfxxlb;

                    }
                    else
                    {
                        if (jtble is JTable)
                        {
                            tempNode.ChildNodes.Add(new JTableNode() { NodeName = jtble.Setting.Name2, Tag = jtble.Setting });
                        }
                        else
                        {
                            JTableSpliter jtableSpliter = jtble as JTableSpliter;
                            JTableNode newNode = new JTableNode();

                            newNode.NodeName = jtableSpliter.Setting.Name2;
                            newNode.Tag = jtableSpliter.Setting;
                            newNode.ChildNodes = new ObservableCollection<JTableNode>();
                            // Lists every split setting except the spliter's own. Each child
                            // carries the spliter setting in TagParent, which
                            // Grid_PreviewMouseDown uses to select the parent and then Switch.
                            for (int j = 0; j < jtableSpliter.Settings.Count; j++)
                            {
                                if (jtableSpliter.Settings[j] != jtableSpliter.Setting)
                                {
                                    newNode.ChildNodes.Add(new JTableNode() { NodeName = jtableSpliter.Settings[j].Name2, Tag = jtableSpliter.Settings[j], TagParent = jtableSpliter.Setting });
                                }

                            }
                            tempNode.ChildNodes.Add(newNode);
                        }
                    }

                    // The last control closes the group still open, since no later control
                    // triggers the flush above.
                    if (i == tableControls.Count - 1 && tempNode != null)
                    {
                        jTableNodes.Add(tempNode);
                    }
                }
                if (jTableNodes.Count > 0)
                {
                    //首个分组没有名称时，直接展开其子节点
                    JTableNode child = jTableNodes[0];
                    // When the first group has children but no header text, the tree is replaced
                    // by that group's children alone; the other groups are dropped.
                    if (child.ChildNodes != null && child.ChildNodes.Count != 0 && String.IsNullOrEmpty(child.NodeName))
                    {
                        jTableNodes.Clear();
                        for (int j = 0; j < child.ChildNodes.Count; j++)
                        {
                            jTableNodes.Add(child.ChildNodes[j]);
                        }
                    }

                }
            }

            // Assigning a new source rebuilds every container, so any earlier tree selection is
            // lost.
            tree2.ItemsSource = jTableNodes;
        }

        /// <summary>
        ///非同级拆分删除事件监听
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void jtableSpliter_OnGCJFDeleteHandler(object sender, GJCFDeleteEventArgs e)
        {
            // Forwards the split item's category and source pair; the removal logic for the
            // current mode is in DeleteGJCFGroup.
            DeleteGJCFGroup(e.Item.zxxcfxxlb, e.Item.SourceDQDM, e.Item.SourceLSGXDM);
        }

        /// <summary>
        /// 删除共建拆分。
        /// </summary>
        /// <param name="zxxcfxxlb"></param>
        /// <param name="sourceDQDM"></param>
        /// <param name="sourceLSGXDM"></param>
        private void DeleteGJCFGroup(short zxxcfxxlb, string sourceDQDM, short sourceLSGXDM)
        {
            //1.找到地区编码与隶属关系匹配且不为汇总行的子表，并删除这些子表
            UIElementCollection tableControls = viewModel.JTables();
            // Removes the split group with the given source DQDM and LSGXDM from the spliter
            // tables. Which spliters are affected depends on ZXXCFMode, and the tree is rebuilt
            // afterwards.
            int i = 0;
            // In GJCF and SameLevel modes the pair is removed from every spliter, whatever its
            // category, matching the way GreateGJCFGroup creates it in every spliter.
            if (JTableContext.Instance.DataState.ZXXCFMode == (int)ZXXCFMode.GJCF || JTableContext.Instance.DataState.ZXXCFMode == (int)ZXXCFMode.SameLevel)
            {
                for (i = 0; i < tableControls.Count; i++)
                {
                    if (tableControls[i] is JTableSpliter)
                    {
                        JTableSpliter jtable = tableControls[i] as JTableSpliter;
                        jtable.DelelteGJCF(sourceDQDM, sourceLSGXDM);
                    }
                }
            }
            else
            {
                // Other modes, such as ZhongDeng, first check whether some spliter of another
                // category still holds the pair. The spliter whose own XXLBDM equals its zxxcfxxlb
                // is left out of that check.
                bool isNotBlankGJCF = false;
                for (i = 0; i < tableControls.Count; i++)
                {
                    if (tableControls[i] is JTableSpliter)
                    {
                        JTableSpliter jtable = tableControls[i] as JTableSpliter;
                        if (jtable.Setting.zxxcfxxlb != zxxcfxxlb && jtable.Setting.XXLBDM != jtable.Setting.zxxcfxxlb)
                        {
                            isNotBlankGJCF = jtable.Settings.Exists(itor => { return itor.SourceDQDM == sourceDQDM && itor.SourceLSGXDM == sourceLSGXDM; });
                            if (isNotBlankGJCF == true)
                            {
                                break;
                            }
                        }
                    }
                }

                // The pair is always removed from spliters of the given category. The spliter
                // whose XXLBDM equals its zxxcfxxlb loses it only when no other category still
                // uses it. For example, with the pair in categories 2 and 3, deleting from 2 keeps
                // it there, and a later delete from 3 removes it there too.
                for (int j = 0; j < tableControls.Count; j++)
                {
                    if (tableControls[j] is JTableSpliter)
                    {
                        JTableSpliter jtable = tableControls[j] as JTableSpliter;
                        if (jtable.Setting.zxxcfxxlb == zxxcfxxlb)
                        {
                            jtable.DelelteGJCF(sourceDQDM, sourceLSGXDM);
                        }
                        if (isNotBlankGJCF == false && jtable.Setting.XXLBDM == jtable.Setting.zxxcfxxlb)
                        {
                            jtable.DelelteGJCF(sourceDQDM, sourceLSGXDM);
                        }
                    }
                }
               
            }

            RenderJTableTree();
        }

        /// <summary>
        /// 当联动校验的单元格数据发生变化后，触发的联动校验
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ChildrenJTableCellValueChangedHandler(object sender, JTableCellValueChanged e)
        {

            #region 自动复制
            // Only monitored cells start rules. Split tables (gjcf of 2 or more) show a message
            // and run none.
            if (!e.IsMonitor)
            {
                return;
            }
            if (e.Setting.gjcf >= 2)
            {
                MessageBox.Show("目前不支持拆分表处理");
                return;
            }

            ModelReporter rpt = JTableContext.Instance.ReporterSetting;
            // Rules only read and write tables with the changed table's zxxcfxxlb, so they never
            // cross categories.
            List<IJTableBase> tables = new List<IJTableBase>();

            UIElementCollection children = viewModel.JTables();

            for (int i = 0; i < children.Count; i++)
            {
                IJTableBase jtable = children[i] as IJTableBase;
                if (jtable.Setting.zxxcfxxlb == e.Setting.zxxcfxxlb)
                {
                    tables.Add(jtable);
                }
            }
            // The Tag's characters pick the rule kinds: '1' copy, '2' calculate, '3' trigger. For
            // example, Tag "13" runs the copy and trigger rules but no calculation.
            string tag = e.Tag.ToString();
            if (tag.Contains('1'))
            {
                List<ModelCopy> copies = rpt.Copys;
                for (int i = 0; i < copies.Count; i++)
                {
                    ModelCopy copy = copies[i];
                    // A copy rule matches on FromTable and FromCell, ignoring case.
                    if (string.Compare(copy.FromTable, e.Setting.DataTableName, true) == 0 && string.Compare(copy.FromCell, e.Item.DataColumnName, true) == 0)
                    {
                        for (int j = 0; j < tables.Count; j++)
                        {
                            // Each writable table in the group gets SetValue with the rule's
                            // ToTable and ToCell. The target table name is passed on rather than
                            // used to choose the table here.
                            if (tables[j].Setting.ReadOnly == false)
                            {
                                tables[j].SetValue(copy.ToTable, copy.ToCell, e.NewValue);
                            }

                        }

                    }
                }
            }

            #endregion

            #region 自动计算
            // A calculation runs only when one of its parameters, compared without regard to case,
            // is the changed cell.
            if (tag.Contains('2'))
            {
                List<ModelCalculate> calculates = rpt.Calculates;
                if (calculates != null)
                {
                    ModelCalculate calculate = null;
                    for (int i = 0; i < calculates.Count; i++)
                    {
                        calculate = calculates[i];

                        bool isExit = false;

                        for (int j = 0; j < calculate.Rule.Parameters.Count; j++)
                        {
                            ModelRuleParameter param = calculate.Rule.Parameters[j];
                            if (string.Compare(param.Table, e.Setting.DataTableName, true) == 0 && string.Compare(param.Cell, e.Item.DataColumnName, true) == 0)
                            {
                                isExit = true;
                                break;
                            }
                        }

                        if (isExit)
                        {
                            Dictionary<string, string> values = new Dictionary<string, string>();
                            // The formula gets lsgxdm as a quoted string built from the current
                            // setting's LSGXDM.
                            values.Add("lsgxdm", "\"" + JTableContext.Instance.Setting.LSGXDM.ToString() + "\"");
                            for (int j = 0; j < calculate.Rule.Parameters.Count; j++)
                            {
                                ModelRuleParameter param = calculate.Rule.Parameters[j];
                                // Each parameter is keyed "Table.Cell" with an Int64 value, 0 when
                                // its table is not in the group or the cell is null or DBNull. For
                                // example, cell C2 of T1 holding 15 adds "T1.C2" -> "15". A
                                // non-numeric value makes Convert.ToInt64 throw, and a parameter
                                // listed twice makes Dictionary.Add throw.
                                long val = 0;
                                IJTableBase table = tables.Find(itor => { return string.Compare(param.Table, itor.Setting.DataTableName, true) == 0; });
                                if (table != null)
                                {
                                    object value = table.GetValue(param.Table, param.Cell);
                                    if (value != null && value != DBNull.Value)
                                    {
                                        val = Convert.ToInt64(value);
                                    }
                                }
                                values.Add(String.Format("{0}.{1}", param.Table, param.Cell), val.ToString());
                            }
                            // A new parser is built for every matching rule, so no parameters
                            // carry over between rules.
                            RulesEngine.RuleParser scriptContext = new RulesEngine.RuleParser();
                            scriptContext.SetParameters(values);
                            Expression expr = scriptContext.Compile(calculate.Rule.Formula);
                            if (expr != null)
                            {
                                object v = scriptContext.Execute(expr);
                                long value = 0;
                                if (v != null)
                                {
                                    double d_value = 0;
                                    // The result is rounded up. 12.1 becomes 13 and -2.5 becomes
                                    // -2. A null or unparseable result is written as 0.
                                    if (double.TryParse(v.ToString(), out d_value))
                                    {
                                        value = (long)Math.Ceiling(d_value);
                                    }
                                }

                                // The target table is matched by exact, case-sensitive name,
                                // unlike the parameter lookup. It is only written when it is not
                                // read-only.
                                IJTableBase table = tables.Find(itor => { return itor.Setting.DataTableName == calculate.ValueToTable; });
                                if (table != null && !table.Setting.ReadOnly)
                                {
                                    table.SetValue(calculate.ValueToTable, calculate.ValueToCell, value);
                                }
                            }
                            else
                            {

                                // A formula that fails to compile is logged and its target cell is
                                // left unchanged.
                                log.Error(String.Format("自动计算错误{0}", calculate.Rule.Formula));
                            }
                        }
                    }
                }
            }
            #endregion

            #region 表表联动
            // Triggers use the same parameter values as calculations, but without the lsgxdm
            // entry.
            if (tag.Contains('3'))
            {
                List<ModelTrigger> triggers = rpt.Triggers;
                if (triggers != null)
                {
                    ModelTrigger trigger = null;
                    for (int i = 0; i < triggers.Count; i++)
                    {
                        trigger = triggers[i];
                        bool isExit = false;
                        for (int j = 0; j < trigger.Rule.Parameters.Count; j++)
                        {
                            ModelRuleParameter param = trigger.Rule.Parameters[j];
                            if (string.Compare(param.Table, e.Setting.DataTableName, true) == 0 && string.Compare(param.Cell, e.Item.DataColumnName, true) == 0)
                            {
                                isExit = true;
                                break;
                            }

                        }
                        if (isExit)
                        {

                            Dictionary<string, string> values = new Dictionary<string, string>();

                            for (int j = 0; j < trigger.Rule.Parameters.Count; j++)
                            {
                                ModelRuleParameter param = trigger.Rule.Parameters[j];
                                long val = 0;
                                IJTableBase table = tables.Find(itor => { return string.Compare(param.Table, itor.Setting.DataTableName, true) == 0; });
                                if (table != null)
                                {
                                    object cellValue = table.GetValue(param.Table, param.Cell);
                                    if (cellValue != null && cellValue != DBNull.Value)
                                    {
                                        val = Convert.ToInt64(cellValue);
                                    }
                                }
                                values.Add(String.Format("{0}.{1}", param.Table, param.Cell), val.ToString());
                            }
                            RulesEngine.RuleParser scriptContext = new RulesEngine.RuleParser();
                            scriptContext.SetParameters(values);
                            Expression expr = scriptContext.Compile(trigger.Rule.Formula);
                            object v = scriptContext.Execute(expr);
                            // The result counts as true only when its text parses as a boolean
                            // true. Null or any other text counts as false.
                            bool value = false;
                            if (v != null)
                            {
                                bool.TryParse(v.ToString(), out value);
                            }
                            // The trigger's Action string chooses what OnTriggerRaised does with
                            // the boolean.
                            this.OnTriggerRaised(e, trigger.Action, value);
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 按单元格数据触发规则时处理
        /// </summary>
        /// <param name="e"></param>
        /// <param name="action"></param>
        /// <param name="value"></param>
        private void OnTriggerRaised(JTableCellValueChanged e, string action, bool value)
        {
            // Triggers only affect GJCFXXLBS, the set of zxxcfxxlb categories that both validation
            // passes treat as needing a split.
            switch (action)
            {
                case "gjcf":

                    // "gjcf" adds or removes the changed table's category depending on the result.
                    // The Contains checks keep each category in the set at most once.
                    if (value)
                    {
                        if (!viewModel.GJCFXXLBS.Contains(e.Setting.zxxcfxxlb))
                        {
                            viewModel.GJCFXXLBS.Add(e.Setting.zxxcfxxlb);
                        }
                    }
                    else
                    {
                        if (viewModel.GJCFXXLBS.Contains(e.Setting.zxxcfxxlb))
                        {
                            viewModel.GJCFXXLBS.Remove(e.Setting.zxxcfxxlb);
                        }
                    }
                    break;
                case "askgjcf":

                    // "askgjcf" asks only when the result is true, the category is not flagged yet
                    // and a table is current.
                    if (value && !viewModel.GJCFXXLBS.Contains(e.Setting.zxxcfxxlb)&&viewModel.SelectedSettingItem!=null)
                    {
                        bool isFind = false;
                        UIElementCollection children = viewModel.JTables();
                        
                        for (int i = 0; i < children.Count; i++)
                        {
                            if (children[i] is JTableSpliter)
                            {
                                JTableSpliter js = children[i] as JTableSpliter;
                                // A spliter of this category that already holds more than its own
                                // setting means a split exists, so no question is asked.
                                if (js.Setting.zxxcfxxlb == e.Setting.zxxcfxxlb && js.Settings.Count > 1)
                                {
                                    isFind = true;
                                    
                                }
                            }
                        }
                        if (isFind)
                        {
                            return;
                        }
                      
                        
                        Trace.WriteLine("共建拆分:"+e.Setting.zxxcfxxlb);
                        MessageDialog md = new MessageDialog();
                        md.Message = "如果其中有206类科研经费，则需要拆分，是否拆分？";
                        // OK flags the category and runs the "gjcf" command, which raises
                        // OnCreatingGJCFHandler for the currently selected setting, not for
                        // e.Setting.
                        md.OnOkHandler += (s, b) =>
                        {
                            viewModel.GJCFXXLBS.Add(e.Setting.zxxcfxxlb);
                            CommandStringArgExecute("gjcf");
                            popup.Child = null;
                            popup.Visibility = Visibility.Hidden;
                       
                        };
                        // Cancel leaves the category unflagged, so the next true result asks
                        // again.
                        md.OnCancelHandler += (s, b) =>
                        {
                            popup.Child = null;
                            popup.Visibility = Visibility.Hidden;
                           
                        };
                        // The dialog takes the shared popup and replaces a reporter editor that
                        // might be open.
                        popup.Child = md;
                        popup.Visibility = Visibility.Visible;
                        Trace.WriteLine("共建拆分显示:"+popup.Visibility+" 内容对象："+popup.Child.GetType().ToString());
                    }
                    break;
            }
        }

        /// <summary>
        /// 创建共建拆分组
        /// </summary>
        /// <param name="zxxcfxxlb"></param>
        /// <param name="sourcedqdm"></param>
        /// <param name="sourcedqmc"></param>
        /// <param name="sourcelsgxdm"></param>
        /// <param name="sourcelsgxmc"></param>
        public void GreateGJCFGroup(short zxxcfxxlb, string sourcedqdm, string sourcedqmc, short sourcelsgxdm, string sourcelsgxmc)
        {
            #region 根据中小学拆分模式设置进行分组
            // In GJCF and SameLevel modes the duplicate check uses the first spliter whose
            // zxxcfxxlb is 0 or the unit's XXLBDM. The new group is then created in every spliter.
            if (JTableContext.Instance.DataState.ZXXCFMode == (int)ZXXCFMode.GJCF || JTableContext.Instance.DataState.ZXXCFMode == (int)ZXXCFMode.SameLevel)
            {
                UIElementCollection children = viewModel.JTables();
                bool isExist = false;
                for (int i = 0; i < children.Count; i++)
                {
                    if (children[i] is JTableSpliter)
                    {
                        JTableSpliter js = children[i] as JTableSpliter;
                        if (js.Setting.zxxcfxxlb == 0 || js.Setting.zxxcfxxlb == JTableContext.Instance.Setting.XXLBDM)
                        {
                            // Only that first matching spliter decides; the loop stops there.
                            isExist = js.Settings.Exists(item => { return item.SourceDQDM == sourcedqdm && item.SourceLSGXDM == sourcelsgxdm; });
                            break;
                        }
                    }
                }
                if (isExist)
                {
                    MessageBox.Show(String.Format("已经存在地区【{0}-{1}】，隶属关系【{2}-{3}】的非同级拆分", sourcedqdm, sourcedqmc, sourcelsgxdm, sourcelsgxmc));
                    return;
                }
                // The ID comes from the shared context, and the (short) cast below keeps only its
                // low 16 bits, so IDs above 32767 turn negative. Every spliter gets the same ID
                // for this group.
                long _maxId = JTableContext.Instance.IncreaseMaxGJCFID();
                for (int i = 0; i < children.Count; i++)
                {
                    if (children[i] is JTableSpliter)
                    {
                        (children[i] as JTableSpliter).CreateGJCF(sourcedqdm, sourcedqmc, sourcelsgxdm, sourcelsgxmc, (short)_maxId);
                    }
                }
            }
            else if (JTableContext.Instance.DataState.ZXXCFMode == (int)ZXXCFMode.ZhongDeng)
            {
                // ZhongDeng checks for duplicates only in the spliter of the requested category.
                UIElementCollection children = viewModel.JTables();
                bool isExist = false;
                for (int i = 0; i < children.Count; i++)
                {
                    if (children[i] is JTableSpliter)
                    {
                        JTableSpliter js = children[i] as JTableSpliter;
                        if (js.Setting.zxxcfxxlb == zxxcfxxlb)
                        {
                            isExist = js.Settings.Exists(item => { return item.SourceDQDM == sourcedqdm && item.SourceLSGXDM == sourcelsgxdm; });
                            break;
                        }
                    }
                }
                if (isExist)
                {
                    MessageBox.Show(String.Format("已经存在地区【{0}-{1}】，隶属关系【{2}-{3}】的非同级拆分", sourcedqdm, sourcedqmc, sourcelsgxdm, sourcelsgxmc));
                    return;
                }
                long _maxId = JTableContext.Instance.IncreaseMaxGJCFID();
                // Looks in the spliter whose zxxcfxxlb equals the unit's XXLBDM for the same
                // source pair, which may already be there from another category.
                bool isXXHZExist = false;
                for (int i = 0; i < children.Count; i++)
                {
                    if (children[i] is JTableSpliter)
                    {
                        JTableSpliter js = children[i] as JTableSpliter;
                        if (js.Setting.zxxcfxxlb == JTableContext.Instance.Setting.XXLBDM)
                        {
                            isXXHZExist = js.Settings.Exists(item => { return item.SourceDQDM == sourcedqdm && item.SourceLSGXDM == sourcelsgxdm; });
                            break;
                        }
                    }
                }
                // That spliter gets the group only when it lacks the pair, so it holds each pair
                // once even when several categories share it.
                if (isXXHZExist == false)
                {
                    for (int i = 0; i < children.Count; i++)
                    {
                        if (children[i] is JTableSpliter)
                        {
                            JTableSpliter js = children[i] as JTableSpliter;
                            if (js.Setting.zxxcfxxlb == JTableContext.Instance.Setting.XXLBDM)
                            {
                                (children[i] as JTableSpliter).CreateGJCF(sourcedqdm, sourcedqmc, sourcelsgxdm, sourcelsgxmc, (short)_maxId);
                            }
                        }
                    }
                }

                // The requested category's spliter gets the group with the same ID. Modes other
                // than the three handled create nothing, but the tree is still rebuilt.
                for (int i = 0; i < children.Count; i++)
                {
                    if (children[i] is JTableSpliter)
                    {
                        JTableSpliter js = children[i] as JTableSpliter;
                        if (js.Setting.zxxcfxxlb == zxxcfxxlb)
                        {
                            js.CreateGJCF(sourcedqdm, sourcedqmc, sourcelsgxdm, sourcelsgxmc, (short)_maxId);
                        }
                    }
                }
            }
            #endregion


            RenderJTableTree();
        }

        /// <summary>
        /// 视图加载时加载函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void JTableView_Loaded( object sender, RoutedEventArgs e)
        {
            
        }

        #region 保存和校验
        
        /// <summary>
        /// Validate-and-save sequence: clear marks, check the split structure on the controls,
        /// check the split rows in the dataset, optionally split, then validate and save. Either
        /// structure check failing returns with nothing saved and the state unchanged.
        /// </summary>
        private void Save(bool withSplit)
        {
            UIElementCollection children = viewModel.JTables();
            for (int i = 0; i < children.Count; i++)
            {
                (children[i] as IJTableBase).ClearMark();
            }

            // Works on the controls and GJCFXXLBS, before any dataset is built.
            if(!VaildateJTableLogic())
            {
                return;
            }

            //表结构校验信息
            DataSet ds = viewModel.AchieveDataSet();
            // Runs the matching checks on the rows of the IsGJCF tables in the dataset.
            if(!VaildateJTableDataLogic(ds))
            {
                return;
            }
     

            #region 共建拆分处理
            if (withSplit)
            {
                // Splitting happens only when the caller asked for it and ZXXCFMode is above 0.
                if (JTableContext.Instance.DataState.ZXXCFMode > 0)
                {
                    Split(); 
                }
            }
            #endregion

            // Read again because Split changed the data and re-rendered every table.
            ds = viewModel.AchieveDataSet();
            ModelJTableDataState state = JTableContext.Instance.DataState;
            //校验错误提示信息清空
            state.NullDescription = String.Empty;
            
            // The same state object from the context is updated and then passed to Save(ds).
            bool result = Vaildate(ds);
            if(result)
            {
                state.State = (int)JTableDataStateOptions.Saved;
                state.DataValid = (int)JTableDataValidOptions.VALID;
            }
            else
            {
                // Failed validation still saves the data, but flags it NotSaved and INVALID. The
                // validation info has already been raised by Vaildate.
                state.State = (int)JTableDataStateOptions.NotSaved;
                state.DataValid = (int)JTableDataValidOptions.INVALID;
            }


            Save(ds);

            // The success message only appears when validation passed.
            if (result)
            {
                MessageBox.Show("校验并保存完成");
            }
        }

        /// <summary>
        /// JTable填写界面的共建拆分校验
        /// </summary>
        /// <returns></returns>
        public Boolean VaildateJTableLogic()
        {
            //2.验证基本表是否进行共建拆分
            bool result = true;
            // Set to the first flagged spliter that has no split group; its Name goes into the
            // message.
            JTableSettingItem ZeroLine = null;

            // Only spliters whose category is in GJCFXXLBS are checked. Fewer than two settings
            // means the spliter holds only its own setting and no split group.
            List<UIElement> jtableElements = viewModel.JTableFindAll(itor => itor is JTableSpliter && viewModel.GJCFXXLBS.Contains(itor.Setting.zxxcfxxlb));

            for (int i = 0; i < jtableElements.Count; i++)
            {
                JTableSpliter spliter = jtableElements[i] as JTableSpliter;
                //拆分表中的拆分组中表数量不满足要求
                if (spliter.Settings.Count < 2 )
                {
                    ZeroLine = spliter.Setting;
                    result = false;
                    break;
                }

            }
            if (!result)
            {
                MessageBox.Show(String.Format("{0}中的非同级财政补助收入>0，需要点击“非同级拆分”按钮填报非同级财政补助收入、支出的明细情况。", ZeroLine.Name));
                return false;
            }

            #region 非同级拆分内部校验完整性
            // Each setting with gjcf of 2 or more across all spliters is paired by category and
            // source pair with a setting of a different Sign, and each match removes both. For
            // example, X then Y with the same pair leaves nothing, while X, Y, Z leaves Z. Two
            // settings with the same Sign never cancel each other.
            List<GenericKV<string, short, string, int, string>> gjcfItems = new List<GenericKV<string, short, string, int, string>>();
            List<UIElement> spliters = viewModel.JTableFindAll(itor => itor is JTableSpliter);

            for (int j = 0; j < spliters.Count; j++)
            {
                JTableSpliter spliter = spliters[j] as JTableSpliter;
                foreach (JTableSettingItem item in spliter.Settings)
                {
                    if (item.gjcf >= 2)
                    {
                        GenericKV<string, short, string, int, string> itor = gjcfItems.Find(_ => _.Key4 == item.zxxcfxxlb && _.Key1 == item.SourceDQDM && _.Key2 == item.SourceLSGXDM&&_.Key3!=item.Sign);
                        if (itor == null)
                        {
                            gjcfItems.Add(new GenericKV<string, short, string, int, string>(item.SourceDQDM, item.SourceLSGXDM, item.Sign, item.zxxcfxxlb,item.Name));
                        }
                        else
                        {
                            gjcfItems.Remove(itor);
                        }
                    }
                }
            }
            if (gjcfItems.Count > 0)
            {
                StringBuilder builder = new StringBuilder();
                foreach (GenericKV<string, short, string, int, string> itor in gjcfItems)
                {
                    // Lists the Name of every unmatched setting.
                    builder.AppendFormat("\"{0}\"\n", itor.Key5);
                }

                MessageBox.Show(builder.ToString()+"\n缺少对应的非同级");
                return false;
            }
            #endregion

            #region 拆分组内部完整性校验

            //拆分组内部必须完整
            if (JTableContext.Instance.DataState.ZXXCFMode == (int)ZXXCFMode.SameLevel)
            {
                // SameLevel: collect the source pairs of spliters whose category is in
                // xxlbdmNeedCF. Each spliter outside that set must have its own setting's pair
                // among them. The first missing one is reported and ends the check.
                List<UIElement> children = viewModel.JTableFindAll(item => JTableZXXCFHelper.xxlbdmNeedCF.Contains(item.Setting.zxxcfxxlb) && item is JTableSpliter);
                List<GenericKV<string, short>> lineValues = new List<GenericKV<string, short>>();
                foreach (UIElement element in children)
                {
                    JTableSpliter spliter = element as JTableSpliter;
                    if (lineValues.Exists(itor => { return itor.Key1 == spliter.Setting.SourceDQDM && itor.Key2 == spliter.Setting.SourceLSGXDM; }) == false)
                    {
                        lineValues.Add(new GenericKV<string, short>(spliter.Setting.SourceDQDM, spliter.Setting.SourceLSGXDM));
                    }
                }

                List<UIElement> elelments = viewModel.JTableFindAll(itor => { return !JTableZXXCFHelper.xxlbdmNeedCF.Contains(itor.Setting.zxxcfxxlb) && itor is JTableSpliter; });
                foreach (UIElement element in elelments)
                {
                    JTableSpliter spliter = element as JTableSpliter;
                    if (lineValues.Exists(itor => { return itor.Key1 == spliter.Setting.SourceDQDM && itor.Key2 == spliter.Setting.SourceLSGXDM; }) == false)
                    {
                        MessageBox.Show(String.Format("\"非同级拆分学校类别代码:{0},资金来源地区:{1},资金来源部门:{2}\"缺少对应的非同级拆分\n", spliter.Setting.zxxcfxxlb, spliter.Setting.SourceDQDM, spliter.Setting.SourceLSGXDM));
                        return false;
                    }
                }


            }
            else if (JTableContext.Instance.DataState.ZXXCFMode == (int)ZXXCFMode.ZhongDeng)
            {

                // ZhongDeng works the other way round. Pairs come from spliters outside
                // xxlbdmNeedCF, and each spliter inside it must match one.
                List<GenericKV<string, short>> highEduValues = new List<GenericKV<string, short>>();

                List<UIElement> highEduElements = viewModel.JTableFindAll(itor => { return !JTableZXXCFHelper.xxlbdmNeedCF.Contains(itor.Setting.zxxcfxxlb) && itor is JTableSpliter; });
                foreach (UIElement element in highEduElements)
                {
                    JTableSpliter spliter = element as JTableSpliter;
                    if (highEduValues.Exists(itor => { return itor.Key1 == spliter.Setting.SourceDQDM && itor.Key2 == spliter.Setting.SourceLSGXDM; }) == false)
                    {
                        highEduValues.Add(new GenericKV<string, short>(spliter.Setting.SourceDQDM, spliter.Setting.SourceLSGXDM));
                    }
                }

                List<UIElement> notHighEduElements = viewModel.JTableFindAll(itor => { return JTableZXXCFHelper.xxlbdmNeedCF.Contains(itor.Setting.zxxcfxxlb) && itor is JTableSpliter; });
                foreach (UIElement element in notHighEduElements)
                {
                    JTableSpliter spliter = element as JTableSpliter;
                    if (highEduValues.Exists(itor => { return itor.Key1 == spliter.Setting.SourceDQDM && itor.Key2 == spliter.Setting.SourceLSGXDM; }) == false)
                    {
                        MessageBox.Show(String.Format("\"非同级拆分学校类别代码:{0},资金来源地区:{1},资金来源部门:{2}\"缺少对应的非同级拆分\n", spliter.Setting.zxxcfxxlb, spliter.Setting.SourceDQDM, spliter.Setting.SourceLSGXDM));
                        return false;
                    }
                }
            }
            return true;
            #endregion
        }

        /// <summary>
        /// Validates the dataset against the unit setting, passing ZXXCFMode + 1 as the mode
        /// argument. On failure the host is asked to show the validation info; the boolean result
        /// is returned in both cases.
        /// </summary>
        private bool Vaildate(DataSet ds)
        {
            //校验表指标之间的关系式
            JTableValidate validate = new JTableValidate();
            bool result = validate.ValidateAndSaveModelValidtipList(ds, JTableContext.Instance.Setting, JTableContext.Instance.DataState.ZXXCFMode + 1);
            if(!result)
            {
                VaildInfoShow();
            }
            return result;
        }
        /// <summary>
        /// 仅保存功能，不进行校验
        /// </summary>
        private void OnlySave()
        {
            // Saves without changing DataState, so State and DataValid keep whatever the last
            // validation set.
            DataSet ds = viewModel.AchieveDataSet();
            Save(ds);
        }
        #region 填写界面的数据校验
        /// <summary>
        /// JTable填写界面的数据校验
        /// </summary>
        /// <returns></returns>
        public Boolean VaildateJTableDataLogic(DataSet ds)
        {
            // Same pairing idea as VaildateJTableLogic, run on dataset rows of the IsGJCF tables.
            // The key is zxxcfxxlb, sourcedqdm, sourcelsgxdm and the table Sign.
            List<GenericKV<short, string, short, string>> gjcfItems = new List<GenericKV<short, string, short, string>>();
            List<ModelReporterItem> gjcfModels = JTableContext.Instance.ReporterSetting.Tables.FindAll(itor=>itor.IsGJCF);

            // A working copy of the flagged categories. A category is removed from it once one of
            // its rows finds a partner.
            List<short> XXLBDM = viewModel.GJCFXXLBS.ToList();
            for (int i = 0; i < gjcfModels.Count; i++)
            {
                ModelReporterItem gjcfItem = gjcfModels[i];


                // Tables missing from the dataset are skipped, so they never create leftovers.
                if (ds.Tables.Contains(gjcfItem.DataTableName))
                {
                    for (int j = 0; j < ds.Tables[gjcfItem.DataTableName].Rows.Count; j++)
                    {
                        short zxxcfxxlb = ds.Tables[gjcfItem.DataTableName].Rows[j].Get<short>("zxxcfxxlb");
                        string sourcedqdm = ds.Tables[gjcfItem.DataTableName].Rows[j].Get<string>("sourcedqdm");
                        short sourcelsgxdm = ds.Tables[gjcfItem.DataTableName].Rows[j].Get<short>("sourcelsgxdm");
                        // The first pass only looks at rows of flagged categories.
                        if (viewModel.GJCFXXLBS.Contains(zxxcfxxlb))
                        {
                            GenericKV<short, string, short, string> itor = gjcfItems.Find(_ => _.Key1 == zxxcfxxlb && _.Key2 == sourcedqdm && _.Key3 == sourcelsgxdm && _.Key4 != gjcfItem.Sign);
                            if (itor == null)
                            {
                                gjcfItems.Add(new GenericKV<short, string, short, string>(zxxcfxxlb, sourcedqdm, sourcelsgxdm, gjcfItem.Sign));
                            }
                            else
                            {

                                gjcfItems.Remove(itor);
                                XXLBDM.Remove(zxxcfxxlb);
                            }
                        }
                    }
                }
            }
            // The message lists the categories still in the copy, not the leftover rows. For
            // example, with flags {2,3}, a matched pair in 2 and an unmatched row in 3 lists only
            // 3.
            if (gjcfItems.Count > 0)
            {
                StringBuilder builder = new StringBuilder();
                foreach (short itor in XXLBDM)
                {
                    builder.AppendFormat("\"非同级拆分学校类别代码:{0}\"缺少必须拆分\n", itor);
                }

                MessageBox.Show(builder.ToString());
                return false;
            }
            // The second pass checks every IsGJCF row, flagged or not, and reports the source
            // pairs of unmatched rows.
            gjcfItems.Clear();
            for (int i = 0; i < gjcfModels.Count; i++)
            {
                ModelReporterItem gjcfItem = gjcfModels[i];
                if (ds.Tables.Contains(gjcfItem.DataTableName))
                {
                    for (int j = 0; j < ds.Tables[gjcfItem.DataTableName].Rows.Count; j++)
                    {
                        short zxxcfxxlb = ds.Tables[gjcfItem.DataTableName].Rows[j].Get<short>("zxxcfxxlb");
                        string sourcedqdm = ds.Tables[gjcfItem.DataTableName].Rows[j].Get<string>("sourcedqdm");
                        short sourcelsgxdm = ds.Tables[gjcfItem.DataTableName].Rows[j].Get<short>("sourcelsgxdm");
                        GenericKV<short, string, short, string> itor = gjcfItems.Find(_ => _.Key1 == zxxcfxxlb && _.Key2 == sourcedqdm && _.Key3 == sourcelsgxdm && _.Key4 != gjcfItem.Sign);
                        if (itor == null)
                        {
                            gjcfItems.Add(new GenericKV<short, string, short, string>(zxxcfxxlb, sourcedqdm, sourcelsgxdm, gjcfItem.Sign));
                        }
                        else
                        {
                            gjcfItems.Remove(itor);
                        }
                    }
                }
            }
            if (gjcfItems.Count > 0)
            {
                StringBuilder builder = new StringBuilder();
                foreach (GenericKV<short, string, short, string> itor in gjcfItems)
                {
                    builder.AppendFormat("\"资金来源地区:{0},资金来源部门:{1}\"缺少对应的非同级拆分\n", itor.Key2, itor.Key3);
                }

                MessageBox.Show(builder.ToString());
                return false;
            }

            // SameLevel: pairs from rows in xxlbdmNeedCF categories must cover every row outside
            // it. The first uncovered row is reported.
            if (JTableContext.Instance.DataState.ZXXCFMode == (int)ZXXCFMode.SameLevel)
            {
                List<GenericKV<string, short>> lineValues = new List<GenericKV<string, short>>();
                foreach (ModelReporterItem gjcfItem in gjcfModels)
                {
                    if (ds.Tables.Contains(gjcfItem.DataTableName))
                    {
                        for (int j = 0; j < ds.Tables[gjcfItem.DataTableName].Rows.Count; j++)
                        {
                            short zxxcfxxlb = ds.Tables[gjcfItem.DataTableName].Rows[j].Get<short>("zxxcfxxlb");
                            string sourcedqdm = ds.Tables[gjcfItem.DataTableName].Rows[j].Get<string>("sourcedqdm");
                            short sourcelsgxdm = ds.Tables[gjcfItem.DataTableName].Rows[j].Get<short>("sourcelsgxdm");
                            if (JTableZXXCFHelper.xxlbdmNeedCF.Contains(zxxcfxxlb))
                            {
                                if (lineValues.Exists(itor => { return itor.Key1 == sourcedqdm && itor.Key2 == sourcelsgxdm; }) == false)
                                {
                                    lineValues.Add(new GenericKV<string, short>(sourcedqdm, sourcelsgxdm));
                                }
                            }
                        }
                    }
                }
                foreach (ModelReporterItem gjcfItem in gjcfModels)
                {
                    if (ds.Tables.Contains(gjcfItem.DataTableName))
                    {
                        for (int j = 0; j < ds.Tables[gjcfItem.DataTableName].Rows.Count; j++)
                        {
                            short zxxcfxxlb = ds.Tables[gjcfItem.DataTableName].Rows[j].Get<short>("zxxcfxxlb");
                            string sourcedqdm = ds.Tables[gjcfItem.DataTableName].Rows[j].Get<string>("sourcedqdm");
                            short sourcelsgxdm = ds.Tables[gjcfItem.DataTableName].Rows[j].Get<short>("sourcelsgxdm");
                            if (!JTableZXXCFHelper.xxlbdmNeedCF.Contains(zxxcfxxlb))
                            {
                                if (lineValues.Exists(itor => { return itor.Key1 == sourcedqdm && itor.Key2 == sourcelsgxdm; }) == false)
                                {
                                    MessageBox.Show(String.Format("\"非同级拆分学校类别代码:{0},资金来源地区:{1},资金来源部门:{2}\"缺少对应的非同级拆分\n", zxxcfxxlb, sourcedqdm, sourcelsgxdm));
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            else if (JTableContext.Instance.DataState.ZXXCFMode == (int)ZXXCFMode.ZhongDeng)
            {
                // ZhongDeng is reversed: rows outside xxlbdmNeedCF supply the pairs that rows
                // inside must match.
                List<GenericKV<string, short>> highEduValues = new List<GenericKV<string, short>>();

                foreach (ModelReporterItem gjcfItem in gjcfModels)
                {
                    if (ds.Tables.Contains(gjcfItem.DataTableName))
                    {
                        for (int j = 0; j < ds.Tables[gjcfItem.DataTableName].Rows.Count; j++)
                        {
                            short zxxcfxxlb = ds.Tables[gjcfItem.DataTableName].Rows[j].Get<short>("zxxcfxxlb");
                            string sourcedqdm = ds.Tables[gjcfItem.DataTableName].Rows[j].Get<string>("sourcedqdm");
                            short sourcelsgxdm = ds.Tables[gjcfItem.DataTableName].Rows[j].Get<short>("sourcelsgxdm");
                            if (!JTableZXXCFHelper.xxlbdmNeedCF.Contains(zxxcfxxlb))
                            {
                                if (highEduValues.Exists(itor => { return itor.Key1 == sourcedqdm && itor.Key2 == sourcelsgxdm; }) == false)
                                {
                                    highEduValues.Add(new GenericKV<string, short>(sourcedqdm, sourcelsgxdm));
                                }
                            }
                        }
                    }
                }
                foreach (ModelReporterItem gjcfItem in gjcfModels)
                {
                    if (ds.Tables.Contains(gjcfItem.DataTableName))
                    {
                        for (int j = 0; j < ds.Tables[gjcfItem.DataTableName].Rows.Count; j++)
                        {
                            short zxxcfxxlb = ds.Tables[gjcfItem.DataTableName].Rows[j].Get<short>("zxxcfxxlb");
                            string sourcedqdm = ds.Tables[gjcfItem.DataTableName].Rows[j].Get<string>("sourcedqdm");
                            short sourcelsgxdm = ds.Tables[gjcfItem.DataTableName].Rows[j].Get<short>("sourcelsgxdm");
                            if (JTableZXXCFHelper.xxlbdmNeedCF.Contains(zxxcfxxlb))
                            {
                                if (highEduValues.Exists(itor => { return itor.Key1 == sourcedqdm && itor.Key2 == sourcelsgxdm; }) == false)
                                {
                                    MessageBox.Show(String.Format("\"非同级拆分学校类别代码:{0},资金来源地区:{1},资金来源部门:{2}\"缺少对应的非同级拆分\n", zxxcfxxlb, sourcedqdm, sourcelsgxdm));
                                    return false;
                                }
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="ds"></param>
        private void Save(DataSet ds)
        {
            // Distinct names, since report items can share a data table. The data state is saved
            // together with the tables.
            string[] tables = JTableContext.Instance.ReporterSetting.Tables.Select(iterator => iterator.DataTableName).Distinct().ToArray();
            JTableContext.Instance.DataAchieve.Save(JTableContext.Instance.DataState, tables, ds);
            
        }
        #endregion

        /// <summary>
        /// 从服务器端获取到数据，按非同级和经费来源进行拆分
        /// </summary>
        private void Split()
        {
            // The grid data is gathered, split by connection.Spliter using the mappings from
            // TempFile, and then every child re-renders so the split result is on screen.
            DataTable[] dataTables =viewModel.AchieveData();

            // Each TempFile entry contributes the Key1 of its value.
            List<ModelJTableMapping> mappings = JTableContext.Instance.TempFile.Select(itor => itor.Value.Key1).ToList();

            connection.Spliter(JTableContext.Instance.ReporterSetting, JTableContext.Instance.Setting, JTableContext.Instance.DataState, mappings, dataTables);
            
            UIElementCollection children = viewModel.JTables();
            for (int i = 0; i < children.Count; i++)
            {
                (children[i] as IJTableBase).RerenderDataToView();
            }
            
        }
        #endregion

        #region 基表导出EXCEL
        private void ExportExcel()
        {
            // Defaults the file name to DQDM_DWDM_DWMC with an .xls filter.
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Excel File (.xls)| *.xls";
            dialog.FilterIndex = 0;
            dialog.AddExtension = true;
            dialog.FileName = String.Format("{0}_{1}_{2}", JTableContext.Instance.Setting.DQDM, JTableContext.Instance.Setting.DWDM, JTableContext.Instance.Setting.DWMC);
            bool? result = dialog.ShowDialog();
            // ShowDialog returns a nullable bool; only an explicit true exports.
            if (result.HasValue && result.Value == true)
            {
                try
                {
                    //先获取序列号
                    SpreadsheetInfo.SetLicense("EQU2-1000-0000-000U");
                    ExcelFile excelfile = new ExcelFile();
                    UIElementCollection children = viewModel.JTables();
                    for (int i = 0; i < children.Count; i++)
                    {
                        // Each child gives one XLS stream per sheet source, and only the first
                        // worksheet of each is copied. Leading and trailing '_' are trimmed from
                        // the sheet name, so "T1__" becomes "T1".
                        Stream[] streams = (children[i] as IJTableBase).AchieveExcel();
                        foreach (Stream stream in streams)
                        {
                            ExcelFile file = ExcelFile.Load(stream, LoadOptions.XlsDefault);
                            excelfile.Worksheets.AddCopy(file.Worksheets[0].Name.Trim(new char[] { '_'}), file.Worksheets[0]);
                        }
                    }
                    // Every row of every copied sheet is unhidden before saving.
                    for (int i = 0; i < excelfile.Worksheets.Count; i++)
                    {
                        for (int j = 0; j < excelfile.Worksheets[i].Rows.Count; j++)
                        {
                            excelfile.Worksheets[i].Rows[j].Hidden = false;
                        }
                    }
                    excelfile.Save(dialog.FileName, SaveOptions.XlsDefault);
                    MessageBox.Show("导出完成!");
                }
                catch (Exception ex)
                {
                    // Any failure is only logged; the user gets no message, and a partly built
                    // workbook is not saved.
                    log.Error("基表导出EXCEL出现错误", ex);
                }
            }

        }

        /// <summary>
        /// Builds one workbook per output sheet, as (unique name, workbook, table Sign) entries,
        /// for the print events. Spliter tables contribute each child table they contain.
        /// </summary>
        public List<GenericKV<string,ExcelFile,string>> ExportExcelEach()
        {
            List<GenericKV<string, ExcelFile,string>> lists = new List<GenericKV<string, ExcelFile,string>>();
            //先获取序列号
            SpreadsheetInfo.SetLicense("EQU2-1000-0000-000U");
            UIElementCollection children = viewModel.JTables();
            for (int i = 0; i < children.Count; i++)
            {
                IJTableBase jtableBase = children[i] as IJTableBase;
                if (jtableBase is JTable)
                {
                    JTable jTable = jtableBase as JTable;
                    Stream[] streams = jTable.AchieveExcel();

                    foreach (Stream stream in streams)
                    {
                        ExcelFile file = ExcelFile.Load(stream, LoadOptions.XlsDefault);
                        // A file with several sheets yields one new workbook for each sheet from
                        // index 1 on; sheet 0 is left out. A single-sheet file is used whole after
                        // its active sheet's rows are unhidden.
                        if (file.Worksheets.Count > 1)
                        {
                            for (int j = 1; j < file.Worksheets.Count; j++)
                            {
                                ExcelWorksheet worksheet = file.Worksheets[j];

                                for (int k = 0; k < worksheet.Rows.Count; k++)
                                {
                                    worksheet.Rows[k].Hidden = false;
                                }

                                ExcelFile f = new ExcelFile();
                                f.Worksheets.AddCopy(jtableBase.Setting.Sign, worksheet);
                                string sign = jtableBase.Setting.Sign;
                                String name = sign;

                                // Names are made unique by adding '_' until free. Sign "A" three
                                // times gives "A", "A_" and "A__", while Key3 keeps the plain
                                // Sign.
                                while (lists.Exists(itor => itor.Key1 == name))
                                {
                                    name = name + '_';
                                }
                                lists.Add(new GenericKV<string, ExcelFile,string>(name, f, sign));
                            }
                        }
                        else
                        {
                            for (int j = 0; j < file.Worksheets.ActiveWorksheet.Rows.Count; j++)
                            {
                                file.Worksheets.ActiveWorksheet.Rows[j].Hidden = false;
                            }
                            string sign = jtableBase.Setting.Sign;
                            String name = sign;

                            while (lists.Exists(itor => itor.Key1 == name))
                            {
                                name = name + '_';
                            }
                            lists.Add(new GenericKV<string, ExcelFile,string>(name, file, sign));
                        }
                    }
                }
                else
                {
                    // Spliter children go through the same steps, named after each child's own
                    // Sign.
                    JTableSpliter jTable = jtableBase as JTableSpliter;
                    UIElementCollection tables = jTable.AchieveJTables();
                    foreach (object c in tables)
                    {
                        IJTableBase jTableChild = c as IJTableBase;
                        Stream[] streams = jTableChild.AchieveExcel();
                        foreach (Stream stream in streams)
                        {
                            ExcelFile file = ExcelFile.Load(stream, LoadOptions.XlsDefault);
                            if (file.Worksheets.Count > 1)
                            {
                                for (int j = 1; j < file.Worksheets.Count; j++)
                                {
                                    ExcelWorksheet worksheet = file.Worksheets[j];

                                    for (int k = 0; k < worksheet.Rows.Count; k++)
                                    {
                                        worksheet.Rows[k].Hidden = false;
                                    }

                                    ExcelFile f = new ExcelFile();
                                    f.Worksheets.AddCopy(jTableChild.Setting.Sign, worksheet);
                                    string sign = jTableChild.Setting.Sign;
                                    String name = sign;

                                    while (lists.Exists(itor => itor.Key1 == name))
                                    {
                                        name = name + '_';
                                    }
                                    lists.Add(new GenericKV<string, ExcelFile,string>(name, f, sign));
                                }
                            }
                            else
                            {
                                for (int j = 0; j < file.Worksheets.ActiveWorksheet.Rows.Count; j++)
                                {
                                    file.Worksheets.ActiveWorksheet.Rows[j].Hidden = false;
                                }
                                string sign = jTableChild.Setting.Sign;
                                String name = sign;

                                while (lists.Exists(itor => itor.Key1 == name))
                                {
                                    name = name + '_';
                                }
                                lists.Add(new GenericKV<string, ExcelFile,string>(name, file, sign));
                            }

                        }

                    }

                }
            }

            return lists;

        }
        #endregion
        /// <summary>
        /// Highlights the cells of one validation tip and brings its table forward. A null tip or
        /// one with no cells returns before any marks are cleared.
        /// </summary>
        public void Mark(ModelValidtip vaildtip)
        {
            if (vaildtip == null)
            {
                return;
            }
            UIElementCollection children = viewModel.JTables();
            // Cells are separated by an ASCII or full-width comma, and empty entries are dropped.
            // "T1.C1，T2.C3" gives two cells.
            string[] singleCells = vaildtip.CELLField.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
            if (singleCells == null || singleCells.Length == 0)
            {
                return;
            }
            int i = 0;
            // All marks are cleared first. Each table then receives the whole cell list with the
            // tip's category, GJCF value and Reserved, and decides itself which cells are its own.
            for (i = 0; i < children.Count; i++)
            {
                IJTableBase table = children[i] as IJTableBase;
                table.ClearMark();
            }
            for (i = 0; i < children.Count; i++)
            {
                IJTableBase table = children[i] as IJTableBase;
                table.Mark(vaildtip.ZXXCFXXLB, vaildtip.GJCF, (short)vaildtip.Reserved, singleCells);

            }

            // Only the first cell picks the table to show. It is split on '.' or '。', so "T1.C1"
            // gives table "T1".
            string[] cellArray = singleCells[0].Split(new char[] { '.', '。'}, StringSplitOptions.RemoveEmptyEntries);
            if (cellArray != null && cellArray.Length > 0)
            {
                string tablename = cellArray[0];
                for (i = 0; i < children.Count; i++)
                {
                    if (children[i] is JTable)
                    {
                        JTable table = children[i] as JTable;
                        // A plain table is chosen when its Sign matches, ignoring case, and its
                        // category and Reserved match. The first match wins.
                        if (string.Compare(table.Setting.Sign, tablename, true) == 0 && table.Setting.zxxcfxxlb == vaildtip.ZXXCFXXLB && table.Setting.Reserved == (short)vaildtip.Reserved)
                        {
                            viewModel.SelectedSettingItem = table.Setting;
                            return;
                        }
                    }
                    else if (children[i] is JTableSpliter)
                    {
                        JTableSpliter spliter = children[i] as JTableSpliter;
                        ObservableCollection<JTableSettingItem> settingItems = spliter.Settings;
                        // A spliter qualifies when any of its settings has the Sign; it is then
                        // switched to that inner table. With no match the current selection stays.
                        if (settingItems.Exists(item => string.Compare(item.Sign, tablename, true) == 0) && spliter.Setting.zxxcfxxlb == vaildtip.ZXXCFXXLB && spliter.Setting.Reserved == (short)vaildtip.Reserved)
                        {
                            viewModel.SelectedSettingItem = spliter.Setting;
                            spliter.Switch(tablename, vaildtip.ZXXCFXXLB, vaildtip.GJCF, (short)vaildtip.Reserved);
                            return;
                        }
                    }
                }
            }
        }
        #region IDisposable接口
        public void Dispose()
        {
            
        }
        #endregion
        
        /// <summary>
        /// 切换左侧菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_PreviewMouseDown(object sender, MouseButtonEventArgs e) 
        {
            // The clicked element's Tag must be a JTableNode. Group header nodes have no setting
            // Tag and change nothing.
            FrameworkElement frameUIElement = sender as FrameworkElement;
            if (frameUIElement == null)
            {
                return;
            }
            JTableNode jtableNode = frameUIElement.Tag as JTableNode;
            if (jtableNode == null)
            {
                return;
            }
            // A split sub-node selects its parent spliter's setting, then switches that spliter to
            // the sub-node's own setting.
            if (jtableNode.TagParent != null && jtableNode.TagParent is JTableSettingItem)
            {
                viewModel.SelectedSettingItem = jtableNode.TagParent as JTableSettingItem;
                if (jtableNode.Tag != null && jtableNode.Tag is JTableSettingItem)
                {
                    UIElementCollection children = viewModel.JTables();
                    for (int i = 0; i < children.Count; i++)
                    {

                        if (children[i] is IJTableBase && (children[i] as IJTableBase).Setting == viewModel.SelectedSettingItem)
                        {
                            if (children[i] is JTableSpliter)
                            {
                                (children[i] as JTableSpliter).Switch(jtableNode.Tag as JTableSettingItem);
                                break;
                            }
                        }
                    }
                }
            }
            else if (jtableNode.Tag != null && jtableNode.Tag is JTableSettingItem)
            {
                // A top-level or group leaf is selected directly. When it belongs to a spliter,
                // Switch is called with the spliter's own setting.
                viewModel.SelectedSettingItem = jtableNode.Tag as JTableSettingItem;
                UIElementCollection children = viewModel.JTables();
                for (int i = 0; i < children.Count; i++)
                {
                    if (children[i] is IJTableBase && (children[i] as IJTableBase).Setting == viewModel.SelectedSettingItem)
                    {
                        if (children[i] is JTableSpliter)
                        {
                            (children[i] as JTableSpliter).Switch(jtableNode.Tag as JTableSettingItem);
                            break;
                        }
                    }
                }
            }
        }
        private void gridSplitter_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double click on the splitter shrinks the first column to 7 units.
            jtable2.ColumnDefinitions[0].Width = new GridLength(7);
        }

        /// <summary>
        /// Reloads the comparer with the current setting and table names, so ReporterSetting must
        /// already be set by a Load or JBDJShow.
        /// </summary>
        public void ReLoadDataComparer()
        {
            if (JTableDataComparer != null)
            {
                string[] tablenames = JTableContext.Instance.ReporterSetting.Tables.Select(iterator => iterator.DataTableName).Distinct().ToArray();
                JTableDataComparer.Load(JTableContext.Instance.Setting, tablenames);
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Only hides the comparison panel; the comparer and its loaded data stay as they are.
            viewModel.JTableCompareDataVisiable = Visibility.Collapsed;
        }


    }
}
