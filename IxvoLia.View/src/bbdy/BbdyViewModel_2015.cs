/*
 * Backs a four-tab report-printing screen: tab 0 holds main tables, 1 transcribed tables, 2
 * analysis tables and 3 the two fixed summary forms, each shown as PrintItem rows with an
 * IsSelected flag. The constructor sets up commands, the per-tab selection flags and the
 * core-table name set read from the year's spreadsheet. LoadBiao fills the three table lists
 * through the data-access resolver, and tab switches and SelectedAll walk those lists, so they
 * expect it to have run first. Choosing a tab pushes that tab's stored pair of main and subsidiary
 * TableType flags through ZhuBiaoTableType and FuBiaoTableType, whose setters rebuild the tab's
 * selection in SetItemsSelect, and the tab and region then reset the ParamEnables array. The
 * region code in Dqdm drives the transcription level and the analysis-table titles, while
 * main-table selection decides core mode, which locks MoneyUnit to 0.001 and lets GetSelectedItems
 * hand the chosen rows to callers.
 */
using IxvoLia.Common;
using IxvoLia.CustomControl;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Fxbinfor;
using IxvoLia.DataAccess.Zbinfor;
using IxvoLia.DataAccess.GlbInfo;
using IxvoLia.DataTransService;
using IxvoLia.Formula;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GemBox.Spreadsheet;
using System;
using IxvoLia.Configuration;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Linq;
using Beldevo.Model._2015;
namespace IxvoLia.View.bbdy {
    public class BbdyViewModel_2015 : ViewModelBase {
        /// <summary>
        /// Set once from Path.GetTempPath when the view model is created; nothing in this class
        /// rewrites it.
        /// </summary>
        public string TempFile = Path.GetTempPath();
        /// <summary>
        /// Only sets up state; the three table lists stay null until LoadBiao is called, and the
        /// selection code that walks them expects that call to have happened.
        /// </summary>
        public BbdyViewModel_2015() {
            // Init assigns Dqdm, whose setter also runs SetGuoLuJiCi and ResetFenXiBiaoBiaoti1.
            // This is harmless here because FxbSources is still null and no tab is selected yet.
            Init();
            // The summary forms are two fixed entries rather than loaded rows. GroupBH and
            // GroupName equal Name, so each forms its own group, and TResult carries the short
            // code J1 or J2 that GetSelectedItems hands back on tab 3.
            DJSource = new ObservableCollection<PrintItem<string>>();
            DJSource.Add(new PrintItem<string> { Sign = "教财基1表", Name="高等学校", TResult= "J1" ,GroupBH="高等学校",GroupName="高等学校" });
            DJSource.Add(new PrintItem<string> { Sign = "教财基2表", Name = "中小学校（单位）", TResult = "J2", GroupBH = "中小学校（单位）", GroupName = "中小学校（单位）" });

            // The command only forwards its string argument to StringArgCommandHandler
            // subscribers; with none attached it does nothing.
            StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
            // Main-table and summary-form tabs start with nothing selected. Transcribed and
            // analysis tabs start with all tables selected.
            var nullTableType = TableType.All;
            var nullTableType2 = TableType.None;
            ZongBiaoTableType = new Tuple<TableType, TableType>(nullTableType2, nullTableType2);
            GuoLuBiaoTableType = new Tuple<TableType, TableType>(nullTableType, nullTableType);
            FenXiBiaoTableType = new Tuple<TableType, TableType>(nullTableType, nullTableType);
            // JiBiaoDieJiaTableType is written only here, because the CurrentTableType setter
            // ignores tab 3, so both halves stay None for the life of the object.
            JiBiaoDieJiaTableType = new Tuple<TableType, TableType>(nullTableType2, nullTableType2);

            FxbRowCommand = new RelayCommand<object>(e =>
            {
                // A row click toggles its item's selection. This handler takes object and casts
                // it, unlike the typed handlers below.
                var m = (e as DataGridRowEventArgs).Row.Item as PrintItem<ModelFXBInfo>;
                m.IsSelected = !m.IsSelected;
            });
            // The typed row commands flip the clicked row's item. For main-table rows this flip is
            // also what re-evaluates core mode, through the handler attached in LoadBiao.
            ZbRowCommand = new RelayCommand<System.Windows.Controls.DataGridRowEventArgs>(e =>
            {
                var m = e.Row.Item as PrintItem<ModelZBInfo>;
                m.IsSelected = !m.IsSelected;
            });
            GlbRowCommand = new RelayCommand<System.Windows.Controls.DataGridRowEventArgs>(e =>
            {
                var m = e.Row.Item as PrintItem<ModelGLBInfo>;
                m.IsSelected = !m.IsSelected;
            });
            DJRowCommand = new RelayCommand<System.Windows.Controls.DataGridRowEventArgs>(e =>
            {
                var m = e.Row.Item as PrintItem<string>;
                m.IsSelected = !m.IsSelected;
            });

            // The year is read once, so the core-table set reflects the year current at
            // construction even if the user's year changes afterwards.
            int nyear = UserContext.Instance.CurrentYear;
            ZBHeXinTableNames = new HashSet<string>();
            // Core table names come from the first sheet of Reports/{year}/zbCoreTables.xlsx under
            // the application folder. Only the TableName column is read, and duplicate names are
            // kept once.
            DataTable zbHeXinTables = GemBoxExcelHelper.ExportToDatatable(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("Reports/{0}/zbCoreTables.xlsx", nyear)), 0);
            // A sheet with no rows leaves the set empty. HeXinBiaoSelectedHandler then compares a
            // count of 0 and treats an empty main-table selection as core mode.
            for (int i = 0; i < zbHeXinTables.Rows.Count; i++)
            {
                string key = zbHeXinTables.Rows[i]["TableName"].ToString();
                // Each name is kept once, which matters because HeXinBiaoSelectedHandler compares
                // the set's Count with the number of selected tables.
                if (!ZBHeXinTableNames.Contains(key))
                {
                    ZBHeXinTableNames.Add(key);
                }
            }
        }

        private string _defaulfDqdm;
        /// <summary>
        /// Only Init writes this in the class; unlike Dqdm, its setter only notifies and changes no
        /// other state.
        /// </summary>
        public string DefaulfDqdm {
            get { return _defaulfDqdm; }
            set {
                _defaulfDqdm = value;
                RaisePropertyChanged("DefaulfDqdm");
            }
        }

        private string _dqdm;
        public string Dqdm {
            get { return _dqdm; }
            // The setter has no equality check, so assigning the current value again still reruns
            // SetGuoLuJiCi and the title reset.
            set {
                _dqdm = value;
                RaisePropertyChanged("Dqdm");
                // The tooltip follows every region change. The region also drives the
                // transcription level and the analysis-table labels.
                DqdmToolTip = "当前选择的地区代码：" + _dqdm;
                // SetGuoLuJiCi may change GuoLuJiCiOption and elements 3 and 5 to 7 of
                // ParamEnables to match the new region and the current tab.
                SetGuoLuJiCi();
                ResetFenXiBiaoBiaoti1();
            }
        }
        private string _TipContent = "正在处理...";
        /// <summary>
        /// Text shown with the loading indicator; it keeps the generic processing message until a
        /// caller replaces it.
        /// </summary>
        public string TipContent {
            get { return _TipContent; }
            set {
                _TipContent = value;
                RaisePropertyChanged("TipContent");
            }
        }
        private bool _IsHeXinBiaoSelected;
        /// <summary>
        /// The setter raises no change notification. The MoneyUnit setter reads this value, so when
        /// core mode is entered it must be set before the unit is assigned, as SelectZBCoreTable
        /// does.
        /// </summary>
        public bool IsHeXinBiaoSelected {
            get {
                return _IsHeXinBiaoSelected;
            }
            set {
                _IsHeXinBiaoSelected = value;
            }
        }

        private string _dqdmToolTip;
        public string DqdmToolTip {
            get { return _dqdmToolTip; }
            set {
                _dqdmToolTip = value;
                RaisePropertyChanged("DqdmToolTip");
            }
        }

        private string _dqmc;
        /// <summary>
        /// Unlike Dqdm, the region name only updates its own tooltip and affects no table or
        /// parameter state.
        /// </summary>
        public string Dqmc {
            get { return _dqmc; }
            set {
                _dqmc = value;
                RaisePropertyChanged("Dqmc");
                DqmcToolTip = "当前选择的地区名称：" + _dqmc;
            }
        }

        private bool _ZhuBiaoChildEnable = true;
        /// <summary>
        /// Cleared only when tab 2 is selected; every other tab switch sets it back to true.
        /// </summary>
        public bool ZhuBiaoChildEnable {
            get { return _ZhuBiaoChildEnable; }
            set {
                _ZhuBiaoChildEnable = value;
                Notify("ZhuBiaoChildEnable");
            }
        }

        private bool _IsPrint;
        /// <summary>
        /// A plain flag with no change notification, so bindings do not see writes to it.
        /// </summary>
        public bool IsPrint {
            get { return _IsPrint; }
            set {
                _IsPrint = value;
            }
        }

        private bool _FuBiaoChildEnable = true;
        /// <summary>
        /// Follows the same rule as ZhuBiaoChildEnable: false on tab 2, true after any other tab
        /// switch.
        /// </summary>
        public bool FuBiaoChildEnable {
            get { return _FuBiaoChildEnable; }
            set {
                _FuBiaoChildEnable = value;
                Notify("FuBiaoChildEnable");
            }
        }

        private GuoLuJiCiOption _GuoLuJiCiOption;
        /// <summary>
        /// SetGuoLuJiCi assigns this from the region level and, for independent units, from the
        /// tab; a value set from outside lasts until the next region or tab change.
        /// </summary>
        public GuoLuJiCiOption GuoLuJiCiOption {
            get { return _GuoLuJiCiOption; }
            set {
                _GuoLuJiCiOption = value;
                Notify("GuoLuJiCiOption");
            }
        }

        /// <summary>
        /// Starts at 1. Core mode on tab 0 forces it to 0.001 through the setter below.
        /// </summary>
        private double _MoneyUnit = 1;
        public double MoneyUnit {
            get { return _MoneyUnit; }
            set {
                _MoneyUnit = value;
                Notify("MoneyUnit");
                // Core tables on the main-table tab must use thousand yuan. Any other unit is
                // immediately replaced by 0.001. The recursive set ends after one level because
                // the value then equals 0.001.
                if (SelectTabIndex == 0 && IsHeXinBiaoSelected && _MoneyUnit != 0.001)
                {
                    // Example: in core mode on tab 0, choosing 1 stores 1 and notifies, then this
                    // nested set stores 0.001 and notifies again, and only then does the message
                    // box appear; the binding ends on 0.001.
                    MoneyUnit = 0.001;
                    MessageBox.Show("核心表必须使用“千元”单位");
                }
            }
        }

        private ExportExcelTask _Worker;

        /// <summary>
        /// Holds an export task for callers; assigning it raises no change notification.
        /// </summary>
        public ExportExcelTask Worker {
            get { return _Worker; }
            set { _Worker = value; }
        }

        /// <summary>
        /// Shown as the current year followed by "年".
        /// </summary>
        public string Year {
            get { return UserContext.Instance.CurrentYear + "年"; }
        }

        #region 数据资源
        private ObservableCollection<PrintItem<ModelFXBInfo>> _FxbSources;
        /// <summary>
        /// Null until LoadBiao runs. ResetFenXiBiaoBiaoti1 checks for that, but SetItemsSelect and
        /// SelectedAllChanged enumerate it directly.
        /// </summary>
        public ObservableCollection<PrintItem<ModelFXBInfo>> FxbSources {
            get { return _FxbSources; }
            set {
                _FxbSources = value;
                Notify("FxbSources");
            }
        }

        private ListCollectionView _FxbCollectionView;
        /// <summary>
        /// Built in LoadBiao over FxbSources and grouped by each item's Sign, which is the
        /// analysis-table code.
        /// </summary>
        public ListCollectionView FxbCollectionView {
            get { return _FxbCollectionView; }
            set {
                _FxbCollectionView = value;
                Notify("FxbCollectionView");
            }
        }
        private ObservableCollection<PrintItem<ModelZBInfo>> _ZbSource;
        /// <summary>
        /// Filled by LoadBiao, and every item carries the core-mode handler, so changing any row's
        /// IsSelected here can change IsHeXinBiaoSelected.
        /// </summary>
        public ObservableCollection<PrintItem<ModelZBInfo>> ZbSource {
            get { return _ZbSource; }
            set {
                _ZbSource = value;
                Notify("ZbSource");
            }
        }

        private ListCollectionView _ZbCollectionView;
        /// <summary>
        /// Grouped by GroupBH; SelectedAllChanged sets it to null and back around bulk selection
        /// changes.
        /// </summary>
        public ListCollectionView ZbCollectionView {
            get { return _ZbCollectionView; }
            set {
                _ZbCollectionView = value;
                Notify("ZbCollectionView");
            }
        }

        private ObservableCollection<PrintItem<ModelGLBInfo>> _GlbSource;
        /// <summary>
        /// Unlike the other two loaded lists, no collection view is built over this one here.
        /// </summary>
        public ObservableCollection<PrintItem<ModelGLBInfo>> GlbSource {
            get { return _GlbSource; }
            set {
                _GlbSource = value;
                Notify("GlbSource");
            }
        }

        private ObservableCollection<PrintItem<string>> _DJSource;
        /// <summary>
        /// Holds the two fixed summary forms added in the constructor; LoadBiao does not touch it.
        /// </summary>
        public ObservableCollection<PrintItem<string>> DJSource {
            get { return _DJSource; }
            set {
                _DJSource = value;
                Notify("DJSource");
            }
        }

        #endregion
        #region Command

        /// <summary>
        /// Raised by StringArgCommandExecute with the command's argument.
        /// </summary>
        public event Action<string> StringArgCommandHandler;
        private RelayCommand<string> _stringArgCommand;

        public RelayCommand<string> StringArgCommand {
            get { return _stringArgCommand; }
            set { _stringArgCommand = value; }
        }
        #endregion

        /// <summary>
        /// For each tab, Item1 holds the TableType flags for main tables and Item2 those for
        /// subsidiary tables; SetItemsSelect reads them through CurrentTableType.
        /// </summary>
        private Tuple<TableType, TableType> ZongBiaoTableType { get; set; }
        private Tuple<TableType, TableType> GuoLuBiaoTableType { get; set; }
        private Tuple<TableType, TableType> FenXiBiaoTableType { get; set; }
        private Tuple<TableType, TableType> JiBiaoDieJiaTableType { get; set; }
        /// <summary>
        /// Maps the tab index to its stored tuple and reads SelectTabIndex on every access, so the
        /// index must be stored before this is used.
        /// </summary>
        private Tuple<TableType, TableType> CurrentTableType {
            get {
                if (SelectTabIndex == 0) { return ZongBiaoTableType; }
                if (SelectTabIndex == 1) { return GuoLuBiaoTableType; }
                if (SelectTabIndex == 2) { return FenXiBiaoTableType; }
                // Tab 3 and any unset index, including the initial -1, read the two-summary-forms
                // tuple.
                return JiBiaoDieJiaTableType;
            }
            // Only tabs 0 to 2 store a new tuple. For tab 3 or any other index the value is
            // dropped, but the selection is still reapplied.
            set {
                switch (SelectTabIndex)
                {
                    case 0:
                        ZongBiaoTableType = value;
                        break;
                    case 1:
                        GuoLuBiaoTableType = value;
                        break;
                    case 2:
                        FenXiBiaoTableType = value;
                        break;
                }
                SetItemsSelect();
            }
        }

        public TableType ZhuBiaoTableType {
            // Reads the active tab's tuple; at index -1 or 3 this is the summary-form tuple, which
            // stays None.
            get {
                return CurrentTableType.Item1;
            }
            set {
                // Tuples are immutable, so the other half is copied into a new one.
                CurrentTableType = Tuple.Create(value, CurrentTableType.Item2);
                RaisePropertyChanged("ZhuBiaoTableType");
            }
        }

        public TableType FuBiaoTableType {
            // Reads Item2 of the active tab's tuple; setting it keeps the current Item1.
            get {
                return CurrentTableType.Item2;
            }
            set {
                // Assigning a new tuple triggers SetItemsSelect through the CurrentTableType
                // setter.
                var x = SelectTabIndex;
                CurrentTableType = Tuple.Create(CurrentTableType.Item1, value);
                RaisePropertyChanged("FuBiaoTableType");
            }
        }

        private int _SelectTabIndex = -1;
        /// <summary>
        /// The initial -1 means no tab: GetSelectedItems returns null and SetItemsSelect does
        /// nothing until a tab is chosen.
        /// </summary>
        public int SelectTabIndex {
            get { return _SelectTabIndex; }
            set {
                // The index must be stored first because CurrentTableType reads it. The two
                // reassignments below then push the new tab's stored tuple through the setters,
                // which reruns SetItemsSelect and raises the notifications.
                _SelectTabIndex = value;
                // Switching back to a tab rebuilds its selection from its stored flags, so rows
                // toggled by hand before leaving it are lost. SetItemsSelect runs once for this
                // line and once for the next.
                ZhuBiaoTableType = CurrentTableType.Item1;
                FuBiaoTableType = CurrentTableType.Item2;
                // Both child enables are reset before the switch, so only tab 2 ends with them
                // off.
                ZhuBiaoChildEnable = true;
                FuBiaoChildEnable = true;
                switch (_SelectTabIndex)
                {
                    // Tab 0 enables elements 0, 1, 3 and 4 and disables 2, while tab 1 enables all
                    // five.
                    case 0:
                        ParamEnables[0] = true;
                        ParamEnables[1] = true;
                        ParamEnables[2] = false;
                        ParamEnables[3] = true;
                        ParamEnables[4] = true;
                        PrintEmptyTableEnable = true;
                        break;
                    case 1:
                        ParamEnables[0] = true;
                        ParamEnables[1] = true;
                        ParamEnables[2] = true;
                        ParamEnables[3] = true;
                        ParamEnables[4] = true;
                        PrintEmptyTableEnable = true;
                        break;
                    // Tab 2 disables the child options and elements 3 and 4 but keeps 0 to 2
                    // enabled.
                    case 2:
                        ZhuBiaoChildEnable = false;
                        FuBiaoChildEnable = false;
                        ParamEnables[0] = true;
                        ParamEnables[1] = true;
                        ParamEnables[2] = true;
                        ParamEnables[3] = false;
                        ParamEnables[4] = false;
                        PrintEmptyTableEnable = true;
                        break;
                    // Tab 3 disables elements 0 to 4 and the empty-table option; elements 5 to 7
                    // still follow the region because SetGuoLuJiCi runs afterwards.
                    case 3:
                        ParamEnables[0] = false;
                        ParamEnables[1] = false;
                        ParamEnables[2] = false;
                        ParamEnables[3] = false;
                        ParamEnables[4] = false;
                        PrintEmptyTableEnable = false;
                        break;
                    // Any other index touches neither ParamEnables nor PrintEmptyTableEnable,
                    // which keep their previous values.
                    default:
                        ZhuBiaoChildEnable = true;
                        FuBiaoChildEnable = true;
                        break;
                }
                // Reassigning the same array through null forces a change notification. Writes to
                // individual elements raise nothing, so bindings on ParamEnables would not refresh
                // otherwise.
                var a = ParamEnables;
                ParamEnables = null;
                ParamEnables = a;
                RaisePropertyChanged("SelectTabIndex");
                // SetGuoLuJiCi runs last and rewrites ParamEnables[3]. After a tab switch, only
                // tab 1 leaves element 3 enabled, whatever the switch above set.
                SetGuoLuJiCi();
            }
        }

        private int _SelectedMainTabIndex = -1;
        /// <summary>
        /// A separate index that only notifies; CurrentTableType and SetItemsSelect do not read it.
        /// </summary>
        public int SelectedMainTabIndex {
            get { return _SelectedMainTabIndex; }
            set {
                _SelectedMainTabIndex = value;
                Notify("SelectedMainTabIndex");
            }
        }

        #region 表列表项选择命令

        public RelayCommand<Object> FxbRowCommand { get; set; }
        public RelayCommand<System.Windows.Controls.DataGridRowEventArgs> ZbRowCommand { get; set; }
        public RelayCommand<System.Windows.Controls.DataGridRowEventArgs> GlbRowCommand { get; set; }
        public RelayCommand<DataGridRowEventArgs> DJRowCommand { get; set; }

        #endregion
        #region 预览PPT参数

        private bool _PrintYeMa = true;
        /// <summary>
        /// The print options below only store a value and notify; all start as true.
        /// </summary>
        public bool PrintYeMa {
            get { return _PrintYeMa; }
            set {
                _PrintYeMa = value;
                Notify("PrintYeMa");
            }
        }

        private bool _PrintEmptyTable = true;
        /// <summary>
        /// Tab 3 changes only its enable flag, not this value, so the chosen value is kept across
        /// tabs.
        /// </summary>
        public bool PrintEmptyTable {
            get { return _PrintEmptyTable; }
            set {
                _PrintEmptyTable = value;
                Notify("PrintEmptyTable");
            }
        }

        private bool _PrintEmptyTableEnable = true;
        /// <summary>
        /// Set only by SelectTabIndex: false on tab 3, true on tabs 0 to 2, unchanged on any other
        /// index.
        /// </summary>
        public bool PrintEmptyTableEnable {
            get { return _PrintEmptyTableEnable; }
            set {
                _PrintEmptyTableEnable = value;
                Notify("PrintEmptyTableEnable");
            }
        }

        private bool _PrintDatetime = true;
        public bool PrintDatetime {
            get { return _PrintDatetime; }
            set {
                _PrintDatetime = value;
                Notify("PrintDatetime");
            }
        }
        private bool _LoadingVisible;
        public bool LoadingVisible {
            get { return _LoadingVisible; }
            set {
                _LoadingVisible = value;
                Notify("LoadingVisible");
            }
        }

        /// <summary>
        /// Filled once in the constructor from the core-table spreadsheet; SelectZBCoreTable and
        /// HeXinBiaoSelectedHandler compare main-table names against it.
        /// </summary>
        HashSet<string> ZBHeXinTableNames;

        #endregion

        #region 报表类型选择

        /// <summary>
        /// Writing a single element raises nothing. SelectedAllChanged runs only when a whole new
        /// array is assigned through the setter.
        /// </summary>
        private bool[] _SelectedAll = new[] { false, true, true, false };

        public bool[] SelectedAll {
            get { return _SelectedAll; }
            set {
                _SelectedAll = value;
                Notify("SelectedAll");
                SelectedAllChanged();
            }
        }

        bool SelectedAllChangedToRaise = true;
        /// <summary>
        /// Walks all four sources, so it expects LoadBiao to have filled them. Each index applies
        /// its flag to every item of its list.
        /// </summary>
        private void SelectedAllChanged() {
            // Lets callers change SelectedAll without rewriting every item's selection.
            if (!SelectedAllChangedToRaise)
            {
                return;
            }
            // Index order is 0 main tables, 1 transcribed tables, 2 analysis tables, 3 summary
            // forms. This matches the initial pattern {false, true, true, false}.
            for (int i = 0; i < SelectedAll.Length; i++)
            {
                var selected = SelectedAll[i];
                if (i == 0)
                {
                    // The view is detached while every item's IsSelected changes, so grouping is
                    // not re-evaluated per item. It is then reattached with the same instance.
                    var temp = ZbCollectionView;
                    ZbCollectionView = null;
                    // On the main-table list each write may also rerun the core-mode handler.
                    ZbSource.ForEach(itor =>
                    {
                        itor.IsSelected = selected;
                    });
                    ZbCollectionView = temp;

                    continue;
                }
                if (i == 1)
                {
                    GlbSource.ForEach(itor =>
                    {
                        itor.IsSelected = selected;
                    });
                    continue;
                }
                if (i == 2)
                {
                    // FxbCollectionView stays attached here, unlike ZbCollectionView above.
                    FxbSources.ForEach(itor =>
                    {
                        itor.IsSelected = selected;
                    });
                    continue;
                }
                if (i == 3)
                {
                    DJSource.ForEach(itor =>
                    {
                        itor.IsSelected = selected;
                    });
                    continue;
                }
            }

        }

        #endregion

        /// <summary>
        /// Eight elements, indexes 0 to 7, all enabled at first. SelectTabIndex writes 0 to 4 and
        /// SetGuoLuJiCi writes 3 and 5 to 7.
        /// </summary>
        private bool[] _ParamEnables = {true, true, true, true, true, true, true, true};

        public bool[] ParamEnables {
            get { return _ParamEnables; }
            set {
                _ParamEnables = value;
                Notify("ParamEnables");
            }
        }

        /// <summary>
        /// Assigning Dqdm runs its setter, so SetGuoLuJiCi runs here with an empty region code and
        /// sets ParamEnables[3] false because no tab is selected yet.
        /// </summary>
        private void Init() {
            DefaulfDqdm = string.Empty;
            Dqdm = string.Empty;
            DqdmToolTip = string.Empty;
            DqmcToolTip = string.Empty;
        }

        private string _dqmcToolTip;
        public string DqmcToolTip {
            get { return _dqmcToolTip; }
            set {
                _dqmcToolTip = value;
                RaisePropertyChanged("DqmcToolTip");
            }
        }

        #region Command Executed

        private void StringArgCommandExecute(string args) {
            // With no subscribers the argument is dropped.
            if (StringArgCommandHandler != null)
            {
                StringArgCommandHandler(args);
            }
        }
        #endregion

        /// <summary>
        /// 加载表
        /// </summary>
        internal void LoadBiao() {
            // Each call replaces all three loaded sources and both collection views with new
            // instances, so earlier selections are not carried over.
            var fxbSource = DALResolver.Instance.Resolve<IDALFxb>().SelectAll();
            FxbSources = new ObservableCollection<PrintItem<ModelFXBInfo>>();
            foreach (var item in fxbSource)
            {
                // A code containing "附" marks a subsidiary table (IsZhuBiao 0). Every other table
                // is a main table (1). SetItemsSelect splits on this value.
                item.IsZhuBiao = (short)(item.FXBBH.Contains("附") ? 0 : 1);
                // National region "00" drops the "(地方)" suffix from analysis-table titles. The
                // same rule is reapplied in ResetFenXiBiaoBiaoti1 when the region changes later.
                if (Dqdm == "00")
                {
                    item.BIAOTI1 = item.BIAOTI1.Replace("(地方)", "");
                }
                // Name, GroupBH and GroupName start as the same title, which ResetFenXiBiaoBiaoti1
                // later edits in step, while Sign keeps the table code. For regions other than 00
                // the title stays as loaded, and the suffix is added only when Dqdm changes after
                // loading.
                FxbSources.Add(new PrintItem<ModelFXBInfo> { TResult = item, Sign = item.FXBBH, Name = item.BIAOTI1, GroupBH = item.BIAOTI1, GroupName = item.BIAOTI1 });
            }
            var sltemp = new ListCollectionView(FxbSources);
            // Analysis tables are grouped by their own code, and main tables by GroupBH.
            sltemp.GroupDescriptions.Add(new PropertyGroupDescription("Sign"));
            FxbCollectionView = sltemp;

            var zbSource = DALResolver.Instance.Resolve<IDALZb>().SelectAll();
            ZbSource = new ObservableCollection<PrintItem<ModelZBInfo>>();
            foreach (var zb in zbSource)
            {
                // Same "附" rule as for analysis tables; Item2 of the tab's flags then governs the
                // subsidiary rows.
                zb.IsZhuBiao = (short)(zb.ZBBH.Contains("附") ? 0 : 1);

                // Name joins the title and the level name with one space, so title X and level Y
                // give "X Y".
                var tempItem = new PrintItem<ModelZBInfo>
                {
                    TResult = zb,
                    Sign = zb.ZBBH,
                    GroupBH = zb.GroupBH,
                    GroupName = zb.GroupName,
                    Name = string.Format("{0} {1}", zb.biaoti1, zb.LSJBMC)
                };
                // Each main-table item reports its selection changes, so core mode is recomputed
                // after every toggle.
                tempItem.OnSelectedChangedHandler += new Action<PrintItem<ModelZBInfo>>(HeXinBiaoSelectedHandler);
                ZbSource.Add(tempItem);
            }
            // Main tables are grouped by the GroupBH read from the data, not by table code.
            ZbCollectionView = new ListCollectionView(ZbSource);
            ZbCollectionView.GroupDescriptions.Add(new PropertyGroupDescription("GroupBH"));

            // Transcribed tables come from GetGLBNames rather than SelectAll.
            var glbColls = DALResolver.Instance.Resolve<IDALGlbInfo>().GetGLBNames();
            GlbSource = new ObservableCollection<PrintItem<ModelGLBInfo>>();
            foreach (var glb in glbColls)
            {
                // Transcribed tables use the same "附" rule as main tables.
                glb.IsZhuBiao = (short)(glb.ZBBH.Contains("附") ? 0 : 1);
                // GroupBH is the table code itself, so each transcribed table forms its own group
                // headed by its title. No selection handler is attached, so toggling these rows
                // never changes core mode.
                GlbSource.Add(new PrintItem<ModelGLBInfo>
                {
                    TResult = glb,
                    Sign = glb.ZBBH,
                    GroupBH = glb.ZBBH,
                    GroupName = glb.biaoti1,
                    Name = string.Format("{0} {1}", glb.biaoti1, glb.LSJBMC)
                });
            }
        }

        /// <summary>
        /// Makes the analysis-table labels match the region. Region "00" strips every "(地方)"
        /// suffix. Any other region appends it, except to tables whose name starts with f7 or f8.
        /// Returns quietly before LoadBiao has filled FxbSources.
        /// </summary>
        private void ResetFenXiBiaoBiaoti1() {
            // Called from the Dqdm setter, which Init runs during construction before any list
            // exists.
            if (FxbSources == null)
            {
                return;
            }
            // Region 00 strips the suffix from every item, f7 and f8 tables included.
            if (Dqdm == "00")
            {
                foreach (var fxb in FxbSources)
                {
                    fxb.Name = fxb.Name.Replace("(地方)", "");
                    fxb.GroupBH = fxb.GroupBH.Replace("(地方)", "");
                    fxb.GroupName = fxb.GroupName.Replace("(地方)", "");
                }
            }
            else
            {
                foreach (var fxb in FxbSources)
                {
                    // Lower-casing makes the f7 and f8 test case-insensitive, so a table named F7
                    // is skipped too.
                    var biaomin = fxb.TResult.TableName.ToLower();
                    // Tables starting with f7 or f8 keep their names exactly as they are for
                    // regions other than 00.
                    if (!biaomin.StartsWith("f7") && !biaomin.StartsWith("f8"))
                    {
                        // The EndsWith check makes repeated region changes idempotent, so the
                        // suffix is never appended twice.
                        if (!fxb.Name.EndsWith("(地方)"))
                        {
                            fxb.Name = fxb.Name + "(地方)";
                            fxb.GroupBH = fxb.GroupBH + "(地方)";
                            fxb.GroupName = fxb.GroupName + "(地方)";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 设置过录级次
        /// </summary>
        private void SetGuoLuJiCi() {
            // Parameter 3 is available only on the transcribed-table tab.
            if (SelectTabIndex == 1)
            {
                ParamEnables[3] = true;
            }
            else
            {
                ParamEnables[3] = false;
            }

            // The region level decides the default transcription level and which of parameters 5
            // to 7 may be chosen. Province enables all three, city 6 and 7, county level only 7,
            // and independent units none.
            var dqdmOption = ReporterHelper.RegionOption(Dqdm);
            // Any option not listed below leaves GuoLuJiCiOption and elements 5 to 7 as they were.
            switch (dqdmOption)
            {
                case RegionAdministrationOptions.Sheng:
                case RegionAdministrationOptions.Special_Provence:
                    GuoLuJiCiOption = GuoLuJiCiOption.Sheng;
                    ParamEnables[5] = true;
                    ParamEnables[6] = true;
                    ParamEnables[7] = true;
                    break;
                case RegionAdministrationOptions.Shi:
                    GuoLuJiCiOption = GuoLuJiCiOption.Shi;
                    ParamEnables[5] = false;
                    ParamEnables[6] = true;
                    ParamEnables[7] = true;
                    break;
                case RegionAdministrationOptions.Xian:
                case RegionAdministrationOptions.Special:
                case RegionAdministrationOptions.Office:
                    GuoLuJiCiOption = GuoLuJiCiOption.Xian;
                    ParamEnables[5] = false;
                    ParamEnables[6] = false;
                    ParamEnables[7] = true;
                    break;
                case RegionAdministrationOptions.Office_Independent:
                case RegionAdministrationOptions.Special_Independent:
                    ParamEnables[5] = false;
                    ParamEnables[6] = false;
                    ParamEnables[7] = false;
                    // For independent units the level depends on the tab: county on the analysis
                    // tab, township on tabs 0 and 1. On other tabs the previous option is kept.
                    if (SelectTabIndex == 2)
                    {
                        GuoLuJiCiOption = GuoLuJiCiOption.Xian;
                    }
                    else if (SelectTabIndex == 0 || SelectTabIndex == 1)
                    {
                        GuoLuJiCiOption = GuoLuJiCiOption.Xiang;
                    }
                    break;
            }
            // Same null-and-back reassignment as in SelectTabIndex, so bindings see the element
            // changes made above.
            var temp = ParamEnables;
            ParamEnables = null;
            ParamEnables = temp;
        }

        /// <summary>
        /// 预览核心表事件
        /// </summary>
        public void SelectZBCoreTable() {
            // Selects exactly the core tables and clears all others.
            ZbSource.ForEach(itor =>
            {
                // Names are matched exactly against the set with the default case-sensitive
                // comparer, and any main table not listed is cleared.
                if (ZBHeXinTableNames.Contains(itor.TResult.TableName))
                {
                    itor.IsSelected = true;
                }
                else
                {
                    itor.IsSelected = false;
                }

            });
            // The flag is set before the unit, so the MoneyUnit setter sees core mode and keeps
            // 0.001.
            IsHeXinBiaoSelected = true;
            // Because 0.001 is the value being set, the setter's correction branch and its message
            // never fire from here, whichever tab is active.
            MoneyUnit = 0.001;
        }

        /// <summary>
        /// Core mode holds only when the selected main tables are exactly the core set, with equal
        /// count and every name in the set. On tabs other than 0 the selection is not a List of
        /// ModelZBInfo items, so the cast yields null and core mode is cleared.
        /// </summary>
        private void HeXinBiaoSelectedHandler(PrintItem<ModelZBInfo> info) {
            // Example: with core names A and B, selecting A and B gives a count of 2 and both are
            // found, so core mode turns on; selecting A, B and C gives 3 and turns it off.
            var items = GetSelectedItems() as List<PrintItem<ModelZBInfo>>;
            if (items == null)
            {
                IsHeXinBiaoSelected = false;
                return;
            }
            bool isHexinBiao = true;
            // A count match plus membership only proves set equality if the selected table names
            // are distinct.
            if (ZBHeXinTableNames.Count == items.Count)
            {
                foreach (var item in items)
                {
                    if (!ZBHeXinTableNames.Contains(item.TResult.TableName))
                    {
                        isHexinBiao = false;
                        break;
                    }
                }
            }
            else
            {
                isHexinBiao = false;
            }

            // Written without notification; it only affects how the next MoneyUnit assignment is
            // handled.
            IsHeXinBiaoSelected = isHexinBiao;

        }

        #region 选择相应的表

        /// <summary>
        /// 根据子项列表选择框设置相应的所有表
        /// </summary>
        private void SetItemsSelect() {
            // Selection is rebuilt from scratch: everything on the tab is cleared, then main
            // tables (Item1) and subsidiary tables (Item2) are selected by flag. The summary-form
            // tab is not handled here.
            switch (SelectTabIndex)
            {
                #region 总表

                case 0:
                    // On this tab each IsSelected write may also rerun HeXinBiaoSelectedHandler,
                    // so core mode is recomputed while the selection is rebuilt.
                    ZbSource.ForEach(itor =>
                    {
                        itor.IsSelected = false;
                    });
                    // Main and subsidiary rows are split by the IsZhuBiao value set in LoadBiao.
                    var zhubiaoColls = ZbSource.FindAll(itor => itor.TResult.IsZhuBiao == 1);
                    // All overrides the level flags. Otherwise the flags combine: HeJi selects
                    // LSJBDM 0, ZhongYang 1 and DiFang 2. For example, HeJi|DiFang selects levels
                    // 0 and 2.
                    if (CurrentTableType.Item1.HasFlag(TableType.All))
                    {
                        zhubiaoColls.ForEach(itor =>
                        {
                            itor.IsSelected = true;
                        });
                    }
                    else
                    {
                        // The three level checks are separate ifs, so every flag present adds its
                        // level, and none removes rows another flag selected.
                        if (CurrentTableType.Item1.HasFlag(TableType.HeJi))
                        {
                            zhubiaoColls.ForEach(itor =>
                            {
                                if (itor.TResult.LSJBDM == 0)
                                {
                                    itor.IsSelected = true;
                                }
                            });
                        }
                        if (CurrentTableType.Item1.HasFlag(TableType.ZhongYang))
                        {
                            zhubiaoColls.ForEach(itor =>
                            {
                                if (itor.TResult.LSJBDM == 1)
                                {
                                    itor.IsSelected = true;
                                }
                            });
                        }
                        if (CurrentTableType.Item1.HasFlag(TableType.DiFang))
                        {
                            zhubiaoColls.ForEach(itor =>
                            {
                                if (itor.TResult.LSJBDM == 2)
                                {
                                    itor.IsSelected = true;
                                }
                            });
                        }
                    }
                    // Subsidiary tables repeat the main-table rules using Item2 instead of Item1.
                    var fuColls = ZbSource.FindAll(itor => itor.TResult.IsZhuBiao == 0);
                    if (CurrentTableType.Item2.HasFlag(TableType.All))
                    {
                        fuColls.ForEach(itor =>
                        {
                            itor.IsSelected = true;
                        });
                    }
                    else
                    {
                        if (CurrentTableType.Item2.HasFlag(TableType.HeJi))
                        {
                            fuColls.ForEach(itor =>
                            {
                                if (itor.TResult.LSJBDM == 0)
                                {
                                    itor.IsSelected = true;
                                }
                            });
                        }
                        if (CurrentTableType.Item2.HasFlag(TableType.ZhongYang))
                        {
                            fuColls.ForEach(itor =>
                            {
                                if (itor.TResult.LSJBDM == 1)
                                {
                                    itor.IsSelected = true;
                                }
                            });
                        }
                        if (CurrentTableType.Item2.HasFlag(TableType.DiFang))
                        {
                            fuColls.ForEach(itor =>
                            {
                                if (itor.TResult.LSJBDM == 2)
                                {
                                    itor.IsSelected = true;
                                }
                            });
                        }
                    }
                    break;

                #endregion

                #region 过录表

                // Transcribed tables follow the tab-0 rules on GlbSource, with the same LSJBDM
                // levels 0, 1 and 2.
                case 1:
                    GlbSource.ForEach(itor =>
                    {
                        itor.IsSelected = false;
                    });
                    var glbzhubiaoColls = GlbSource.FindAll(itor => itor.TResult.IsZhuBiao == 1);
                    if (CurrentTableType.Item1.HasFlag(TableType.All))
                    {
                        glbzhubiaoColls.ForEach(itor =>
                        {
                            itor.IsSelected = true;
                        });
                    }
                    else
                    {
                        if (CurrentTableType.Item1.HasFlag(TableType.HeJi))
                        {
                            glbzhubiaoColls.ForEach(itor =>
                            {
                                if (itor.TResult.LSJBDM == 0)
                                {
                                    itor.IsSelected = true;
                                }
                            });
                        }
                        if (CurrentTableType.Item1.HasFlag(TableType.ZhongYang))
                        {
                            glbzhubiaoColls.ForEach(itor =>
                            {
                                if (itor.TResult.LSJBDM == 1)
                                {
                                    itor.IsSelected = true;
                                }
                            });
                        }
                        if (CurrentTableType.Item1.HasFlag(TableType.DiFang))
                        {
                            glbzhubiaoColls.ForEach(itor =>
                            {
                                if (itor.TResult.LSJBDM == 2)
                                {
                                    itor.IsSelected = true;
                                }
                            });
                        }
                    }
                    var gluzbfuColls = GlbSource.FindAll(itor => itor.TResult.IsZhuBiao == 0);
                    if (CurrentTableType.Item2.HasFlag(TableType.All))
                    {
                        gluzbfuColls.ForEach(itor =>
                        {
                            itor.IsSelected = true;
                        });
                    }
                    else
                    {
                        if (CurrentTableType.Item2.HasFlag(TableType.HeJi))
                        {
                            gluzbfuColls.ForEach(itor =>
                            {
                                if (itor.TResult.LSJBDM == 0)
                                {
                                    itor.IsSelected = true;
                                }
                            });
                        }
                        if (CurrentTableType.Item2.HasFlag(TableType.ZhongYang))
                        {
                            gluzbfuColls.ForEach(itor =>
                            {
                                if (itor.TResult.LSJBDM == 1)
                                {
                                    itor.IsSelected = true;
                                }
                            });
                        }
                        if (CurrentTableType.Item2.HasFlag(TableType.DiFang))
                        {
                            gluzbfuColls.ForEach(itor =>
                            {
                                if (itor.TResult.LSJBDM == 2)
                                {
                                    itor.IsSelected = true;
                                }
                            });
                        }
                    }
                    break;

                #endregion

                #region 分析表

                case 2:
                    // With the initial All flags for this tab, every analysis table ends up
                    // selected.
                    FxbSources.ForEach(itor =>
                    {
                        itor.IsSelected = false;
                    });
                    var fenxiAllColls = FxbSources.FindAll(itor => itor.TResult.IsZhuBiao == 1);
                    // Analysis tables have no level split, so any level flag selects every main
                    // analysis table.
                    if (CurrentTableType.Item1.HasFlag(TableType.All) || CurrentTableType.Item1.HasFlag(TableType.HeJi) || CurrentTableType.Item1.HasFlag(TableType.ZhongYang) || CurrentTableType.Item1.HasFlag(TableType.DiFang))
                    {
                        fenxiAllColls.ForEach(itor =>
                        {
                            itor.IsSelected = true;
                        });
                    }
                    var fenxifuAllColls = FxbSources.FindAll(itor => itor.TResult.IsZhuBiao == 0);
                    // Same rule for subsidiary analysis tables: any flag selects them all.
                    if (CurrentTableType.Item2.HasFlag(TableType.All) || CurrentTableType.Item2.HasFlag(TableType.HeJi) || CurrentTableType.Item2.HasFlag(TableType.ZhongYang) || CurrentTableType.Item2.HasFlag(TableType.DiFang))
                    {
                        fenxifuAllColls.ForEach(itor =>
                        {
                            itor.IsSelected = true;
                        });
                    }
                    break;

                #endregion
            }
        }
        /// <summary>
        /// 获取已选取项
        /// </summary>
        internal IList GetSelectedItems() {
            // Returns null when no tab is selected, which callers must handle.
            switch (SelectTabIndex)
            {
                // Tab 0 results hold PrintItem of ModelZBInfo items, which
                // HeXinBiaoSelectedHandler relies on when it casts the result.
                case 0:
                    return ZbSource.FindAll(itor => itor.IsSelected);

                case 1:
                    return GlbSource.FindAll(itor => itor.IsSelected);

                case 2:
                    return FxbSources.FindAll(itor => itor.IsSelected);

                case 3:
                    // Tab 3 returns the fixed summary-form items, whose TResult holds J1 or J2.
                    return DJSource.FindAll(itor => itor.IsSelected);

                default:
                    return null;
            }
        }

        #endregion

        public void Unload() {

        }
    }
}
