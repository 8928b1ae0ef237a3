/*
 * Backs a WPF screen for choosing which report tables to print. LoadBiao pulls three sets of table
 * definitions through resolved data-access interfaces, wraps each row in a PrintItem that carries
 * a selection flag, and exposes two of the sets through grouped ListCollectionViews; two fixed 教财基
 * entries are added in the constructor. Each of four tabs keeps its own pair of main-table and
 * attached-table TableType flags, and changing the tab or either flag rewrites that tab's
 * selection from the pair. SelectedAll, the row commands and SelectZBCoreTable change selection
 * directly, and GetSelectedItems returns what is chosen on the active tab. LoadBiao has to run
 * before tabs 0 to 2 are selected, because the selection code walks those collections.
 */
using DevExpress.XtraPrinting;
using Beldevo.Model._2015;
using IxvoLia.Model;
using IxvoLia.Unity;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Windows.Data;
namespace Beldevo.Module2015.bbdy
{
    public class BbdyViewModel_2015 : ViewModelBase
    {
        #region Fileds

        string _defaulfDqdm;
        string _dqdm;
        string _dqdmToolTip;
        string _dqmc;
        string _dqmcToolTip;

        GuoLuJiCiOption _GuoLuJiCiOption;
        public string DefaulfDqdm
        {
            get { return _defaulfDqdm; }
            set
            {
                _defaulfDqdm = value;
                RaisePropertyChanged("DefaulfDqdm");
            }
        }
        /// <summary>
        /// Setting the code also rewrites DqdmToolTip as a fixed prefix plus the code. A tooltip
        /// wanted without the prefix has to be assigned after this setter, as Init does.
        /// </summary>
        public string Dqdm
        {
            get { return _dqdm; }
            set
            {

                _dqdm = value;
                RaisePropertyChanged("Dqdm");
                DqdmToolTip = "当前选择的地区代码：" + _dqdm;
            }
        }
        public string DqdmToolTip
        {
            get { return _dqdmToolTip; }
            set
            {

                _dqdmToolTip = value;
                RaisePropertyChanged("DqdmToolTip");
            }
        }
        /// <summary>
        /// Like Dqdm, this also rebuilds DqmcToolTip from a fixed prefix and the name.
        /// </summary>
        public string Dqmc
        {
            get { return _dqmc; }
            set
            {

                _dqmc = value;
                RaisePropertyChanged("Dqmc");
                DqmcToolTip = "当前选择的地区名称："+_dqmc;
            }
        }
        string _TipContent = "正在处理...";
        public string TipContent
        {
            get { return _TipContent; }
            set { _TipContent = value;
            RaisePropertyChanged("TipContent");
            }
        }
        public string DqmcToolTip
        {
            get { return _dqmcToolTip; }
            set
            {

                _dqmcToolTip = value;
                RaisePropertyChanged("DqmcToolTip");
            }
        }

        /// <summary>
        /// The SelectTabIndex setter resets this to true on every tab change and turns it off only
        /// for tab 2, together with FuBiaoChildEnable.
        /// </summary>
        bool _ZhuBiaoChildEnable = true;
        public bool ZhuBiaoChildEnable
        {
            get { return _ZhuBiaoChildEnable; }
            set
            {
                _ZhuBiaoChildEnable = value;
                Notify("ZhuBiaoChildEnable");
            }
        }
        bool _FuBiaoChildEnable = true;
        public bool FuBiaoChildEnable
        {
            get { return _FuBiaoChildEnable; }
            set
            {
                _FuBiaoChildEnable = value;
                Notify("FuBiaoChildEnable");
            }
        }

        public GuoLuJiCiOption GuoLuJiCiOption
        {
            get { return _GuoLuJiCiOption; }
            set { _GuoLuJiCiOption = value;
            Notify("GuoLuJiCiOption");
            }
        }


        private double _MoneyUnit = 1;
        public double MoneyUnit
        {
            get { return _MoneyUnit; }
            set
            {

                _MoneyUnit = value;
                Notify("MoneyUnit");
            }
        }

        /// <summary>
        /// The setter raises no change notification, so bindings keep showing the previous task
        /// after it is replaced.
        /// </summary>
        private ExportExcelTask _Worker;
        public ExportExcelTask Worker
        {
            get { return _Worker; }
            set { _Worker = value; }
        }

        /// <summary>
        /// LoadBiao replaces this collection, which drops any selection made on the old items.
        /// FxbCollectionView must then be rebuilt over the new collection, as LoadBiao does.
        /// </summary>
        ObservableCollection<PrintItem<ModelFXBInfo>> _FxbSources;
        public ObservableCollection<PrintItem<ModelFXBInfo>> FxbSources
        {
            get { return _FxbSources; }
            set
            {
                _FxbSources = value;
                Notify("FxbSources");
            }
        }
        ListCollectionView _FxbCollectionView;
        public ListCollectionView FxbCollectionView
        {
            get { return _FxbCollectionView; }
            set
            {
                _FxbCollectionView = value;
                Notify("FxbCollectionView");
            }
        }

        ObservableCollection<PrintItem<ModelZBInfo>> _ZbSource;

        public ObservableCollection<PrintItem<ModelZBInfo>> ZbSource
        {
            get { return _ZbSource; }
            set
            {
                _ZbSource = value;
                Notify("ZbSource");
            }
        }


        /// <summary>
        /// LoadBiao groups this view by GroupBH. SelectedAllChanged detaches it briefly while it
        /// changes every ZbSource item.
        /// </summary>
        ListCollectionView _ZbCollectionView;

        public ListCollectionView ZbCollectionView
        {
            get { return _ZbCollectionView; }
            set { _ZbCollectionView = value;
            Notify("ZbCollectionView");
            }
        }
        ObservableCollection<PrintItem<ModelGLBInfo>> _GlbSource;
        public ObservableCollection<PrintItem<ModelGLBInfo>> GlbSource
        {
            get { return _GlbSource; }
            set
            {
                _GlbSource = value; Notify("GlbSource");
            }
        }
        ObservableCollection<PrintItem<string>> _DJSource;

        public ObservableCollection<PrintItem<string>> DJSource
        {
            get { return _DJSource; }
            set { _DJSource = value; Notify("DJSource"); }
        }



        #endregion

        #region Commands

        /// <summary>
        /// StringArgCommand passes its string argument to this event. When there are no subscribers
        /// the command does nothing.
        /// </summary>
        public event Action<string> StringArgCommandHandler;

        RelayCommand<string> _stringArgCommand;
        public RelayCommand<string> StringArgCommand
        {
            get
            {
                return _stringArgCommand;
            }
            set
            {
                _stringArgCommand = value;
            }
        }
        #endregion

        /// <summary>
        /// One pair per tab. Item1 holds the main-table flags and Item2 the attached-table flags.
        /// Tab 3 and any other index read JiBiaoDieJiaTableType, which the CurrentTableType setter
        /// never writes.
        /// </summary>
        private Tuple<TableType, TableType> ZongBiaoTableType;
        private Tuple<TableType, TableType> GuoLuBiaoTableType;
        private Tuple<TableType, TableType> FenXiBiaoTableType;
        private Tuple<TableType, TableType> JiBiaoDieJiaTableType;

        int _SelectTabIndex = -1;
        /// <summary>
        /// Builds the two fixed 教财基 entries, whose payloads are the strings "J1" and "J2". It wires
        /// the commands and seeds the flag pairs: tabs 0 and 3 start with None for both halves, and
        /// tabs 1 and 2 start with All.
        /// </summary>
        public BbdyViewModel_2015()
        {
            Init();
            DJSource = new ObservableCollection<PrintItem<string>>();
            DJSource.Add(new PrintItem<string>()
            {
                Sign = "教财基1表",
                Name = "高等学校",
                TResult = "J1"
            });
            DJSource.Add(new PrintItem<string>()
            {
                Sign = "教财基2表",
                Name = "中小学校（单位）",
                TResult = "J2"
            });
            StringArgCommand = new RelayCommand<string>(this.StringArgCommandExecute);
            var dict = TableType.All;
            var dexit = TableType.None;

            ZongBiaoTableType = Tuple.Create(dexit, dexit);
            GuoLuBiaoTableType = Tuple.Create(dict, dict);
            FenXiBiaoTableType = Tuple.Create(dict, dict);
            JiBiaoDieJiaTableType = Tuple.Create(dexit, dexit);
            // Each row command flips the clicked item's IsSelected, so two invocations on the same
            // row restore its state. This one takes object and casts it, so it expects a
            // DataGridRowEventArgs whose row item is a PrintItem<ModelFXBInfo>.
            FxbRowCommand = new RelayCommand<object>(e =>
            {
                var item = (e as System.Windows.Controls.DataGridRowEventArgs).Row.Item as PrintItem<ModelFXBInfo>;
                item.IsSelected = !item.IsSelected;
            });
            ZbRowCommand = new RelayCommand<System.Windows.Controls.DataGridRowEventArgs>(e => { var item = e.Row.Item as PrintItem<ModelZBInfo>; item.IsSelected = !item.IsSelected; });
            GlbRowCommand = new RelayCommand<System.Windows.Controls.DataGridRowEventArgs>(e => { var item = e.Row.Item as PrintItem<ModelGLBInfo>; item.IsSelected = !item.IsSelected; });
            DJRowCommand = new RelayCommand<System.Windows.Controls.DataGridRowEventArgs>(e => { var item = e.Row.Item as PrintItem<string>; item.IsSelected = !item.IsSelected; });
        }
        /// <summary>
        /// Picks the pair for the active tab. 0 gives 总表, 1 gives 国拨, 2 gives 分析表, and every other
        /// value gives JiBiaoDieJiaTableType, including the initial -1.
        /// </summary>
        private Tuple<TableType, TableType> CurrentTableType
        {
            get
            {
                if (SelectTabIndex == 0)
                {
                    return ZongBiaoTableType;

                }
                if (SelectTabIndex == 1)
                {
                    return GuoLuBiaoTableType;
                }
                else if (SelectTabIndex == 2)
                {
                    return FenXiBiaoTableType;

                }
                else
                {
                    return JiBiaoDieJiaTableType;
                }
            }
            // Stores the pair only for tabs 0 to 2. For any other index the value is discarded.
            set
            {
                if (SelectTabIndex == 0)
                {
                    ZongBiaoTableType = value;

                }
                if (SelectTabIndex == 1)
                {
                    GuoLuBiaoTableType = value;
                }
                else if (SelectTabIndex == 2)
                {
                    FenXiBiaoTableType = value;
                }

                // Runs even when nothing was stored, so the active tab's item selection is always
                // rebuilt from the current pair.
                this.SetItemsSelect();
           }
        }
        /// <summary>
        /// 主表类型
        /// </summary>

       public TableType ZhuBiaoTableType
        {
            get { return CurrentTableType.Item1; }
            set
            {
                // Tuples are immutable, so a new pair is built that keeps the other half
                // unchanged. The setter then also triggers SetItemsSelect.
                CurrentTableType = Tuple.Create(value, CurrentTableType.Item2);
                RaisePropertyChanged("ZhuBiaoTableType");
            }
        }
        /// <summary>
        /// 附表类型
        /// </summary>
       public TableType FuBiaoTableType
        {
            get { return CurrentTableType.Item2; }
            set
            {
                // Mirrors ZhuBiaoTableType: Item1 is kept and only the attached-table half is
                // replaced.
                CurrentTableType = Tuple.Create(CurrentTableType.Item1, value);
                RaisePropertyChanged("FuBiaoTableType");
            }
        }

        /// <summary>
        /// Switching tabs re-applies that tab's stored flags, so selection changes made by hand on
        /// the tab are overwritten. It also recomputes which of the five parameter switches are
        /// enabled.
        /// </summary>
        public int SelectTabIndex
        {
            get
            {
                return _SelectTabIndex;
            }
            set
            {
                _SelectTabIndex = value;
                // Reading the new tab's pair and writing it back raises change notifications, so
                // the UI shows that tab's flags. Each write also goes through SetItemsSelect,
                // which therefore runs twice here.
                ZhuBiaoTableType = CurrentTableType.Item1;
                FuBiaoTableType = CurrentTableType.Item2;
                ZhuBiaoChildEnable = true;
                FuBiaoChildEnable = true;

                // A new bool array starts all false, so the default branch, used for -1 or any
                // index above 3, leaves every ParamEnables entry disabled. For example, index 5
                // gives five false values.
                var r = new bool[5];
                switch (_SelectTabIndex)
                {
                    // 总表
                    case 0: r[0] = true; r[1] = true; r[2] = false; r[3] = true; r[4] = true; break;
                    // 国拨
                    case 1: r[0] = true; r[1] = true; r[2] = true; r[3] = true; r[4] = true; break;
                    // 分析表
                    case 2: ZhuBiaoChildEnable = false;
                        FuBiaoChildEnable = false;
                        r[0] = true; r[1] = true; r[2] = true; r[3] = false; r[4] = true; break;

                    case 3: r[0] = false; r[1] = false; r[2] = false; r[3] = false; r[4] = false; break;
                    default: ZhuBiaoChildEnable = true; FuBiaoChildEnable = true; break;
                }
                // A new array is assigned instead of editing the old one, so the setter raises
                // ParamEnables once.
                ParamEnables = r;
                RaisePropertyChanged("SelectTabIndex");
            }
        }

        int _SelectedMainTabIndex = -1;
        public int SelectedMainTabIndex
        {
            get { return _SelectedMainTabIndex; }
            set
            {
                _SelectedMainTabIndex = value; Notify("SelectedMainTabIndex");
            }

        }
        #region 用来解决双击时两次执行的问题
        public RelayCommand<object> FxbRowCommand { get; set; }
        public RelayCommand<System.Windows.Controls.DataGridRowEventArgs> ZbRowCommand { get; set; }
        public RelayCommand<System.Windows.Controls.DataGridRowEventArgs> GlbRowCommand { get; set; }
        public RelayCommand<System.Windows.Controls.DataGridRowEventArgs> DJRowCommand { get; set; }
        /// <summary>
        /// Evaluated once per instance when it is constructed, giving the current user's temporary
        /// folder path.
        /// </summary>
        public string TempFile = Path.GetTempPath();
        #endregion

        bool _PrintYeMa = true;
        public bool PrintYeMa
        {
            get { return _PrintYeMa; }
            set { _PrintYeMa = value; Notify("PrintYeMa"); }
        }
        bool _PrintEmptyTable = false;
        public bool PrintEmptyTable
        {
            get { return _PrintEmptyTable; }
            set { _PrintEmptyTable = value; Notify("PrintEmptyTable"); }

        }
        bool _PrintDatetime = true;
        public bool PrintDatetime
        {
            get { return _PrintDatetime; }
            set { _PrintDatetime = value; Notify("PrintDatetime"); }

        }
        bool _LoadingVisible = false;
        public bool LoadingVisible
        {
            get
            {
                return _LoadingVisible;
            }
            set
            {
                _LoadingVisible = value;
                this.Notify("LoadingVisible");
            }
        }
        /// <summary>
        /// The four flags map in order to ZbSource, GlbSource, FxbSources and DJSource. Only
        /// assigning a whole new array runs SelectedAllChanged, because changing one element in
        /// place bypasses the setter.
        /// </summary>
        bool[] _SelectedAll = new bool[] { false, true, true, false };
        public bool[] SelectedAll
        {
            get { return _SelectedAll; }
            set
            {
                _SelectedAll = value;
                this.Notify("SelectedAll");
                SelectedAllChanged();
            }
        }
        bool SelectedAllChangedToRaise = true;
        /// <summary>
        /// Applies each SelectedAll flag to every item of its collection. When
        /// SelectedAllChangedToRaise is false it returns without touching any collection.
        /// </summary>
        void SelectedAllChanged()
        {
            if (SelectedAllChangedToRaise == false)
            {
                return;
            }
            for (int i = 0; i < SelectedAll.Length; i++)
            {
                var selected = this.SelectedAll[i];
                switch (i)
                {
                    case 0:
                        // The grouped view is unbound and then rebound around the bulk change,
                        // which raises ZbCollectionView notifications before and after the loop.
                        var cv2 = ZbCollectionView;
                        ZbCollectionView = null;
                        this.ZbSource.ForEach(itor => itor.IsSelected = (selected));
                        ZbCollectionView = cv2;
                        break;
                    case 1:
                        this.GlbSource.ForEach(itor => itor.IsSelected = (selected));
                        break;
                    case 2:
                        this.FxbSources.ForEach(itor => itor.IsSelected = (selected));
                        break;
                    case 3:
                        this.DJSource.ForEach(itor => itor.IsSelected = selected);
                        break;

                }
            }
        }

        bool _PrintAllSumRow = true;
        public bool PrintAllSumRow
        {
            get { return _PrintAllSumRow; }
            set
            {
                _PrintAllSumRow = value;
                Notify("PrintAllSumRow");
            }

        }
        bool[] _ParamEnables = new[] { true, true, true, true, true };
        public bool[] ParamEnables { get { return _ParamEnables; } set { _ParamEnables = value; Notify("ParamEnables"); } }
        #region 
        private void Init()
        {
            DefaulfDqdm = string.Empty;
            Dqdm = string.Empty;
            DqdmToolTip = string.Empty;
            DqmcToolTip = string.Empty;

        }
        #region StringArgCommand
        private void StringArgCommandExecute(string args)
        {
            if (StringArgCommandHandler != null)
            {
                StringArgCommandHandler(args);
            }
        }

        #endregion

        /// <summary>
        /// Resolves the three data-access interfaces, reads every row, and wraps each row in a
        /// PrintItem with a display Sign and Name. Calling it again discards earlier selections
        /// because all three collections are new.
        /// </summary>
        internal void LoadBiao()
        {
            Beldevo.DataAccess.Fxbinfor.IDALFxb fxbDAl = Beldevo.DataAccess.DALResolver.Instance.Resolve<Beldevo.DataAccess.Fxbinfor.IDALFxb>();
            ObservableCollection<ModelFXBInfo> fxbSource = fxbDAl.SelectAll();
            this.FxbSources = new ObservableCollection<PrintItem<ModelFXBInfo>>();
            foreach (var itor in fxbSource)
            {

                FxbSources.Add(new PrintItem<ModelFXBInfo>() { TResult = itor, Sign = itor.FXBBH, Name = itor.BIAOTI1 });
            }
            // Grouping on Sign, the table number, puts rows that share the same FXBBH under one
            // header.
            var lcv = new ListCollectionView(FxbSources);
            lcv.GroupDescriptions.Add(new PropertyGroupDescription("Sign"));
            FxbCollectionView = lcv;
            Beldevo.DataAccess.Zbinfor.IDALZb zbDAl = Beldevo.DataAccess.DALResolver.Instance.Resolve<Beldevo.DataAccess.Zbinfor.IDALZb>();
            var zbSource = zbDAl.SelectAll();
            ZbSource = new ObservableCollection<PrintItem<ModelZBInfo>>();
            foreach (var itor in zbSource)
            {

                // Name joins the title and LSJBMC with a single space. For example, a title "A"
                // and LSJBMC "B" give "A B".
                ZbSource.Add(new PrintItem<ModelZBInfo>() { TResult = itor, Sign = itor.ZBBH, GroupBH = itor.GroupBH, GroupName = itor.GroupName,Name = string.Format("{0} {1}", itor.biaoti1, itor.LSJBMC) });
            }

            ZbCollectionView = new ListCollectionView(ZbSource);
            ZbCollectionView.GroupDescriptions.Add(new PropertyGroupDescription("GroupBH"));
            

            Beldevo.DataAccess.GlbInfo.IDALGlbInfo glbDAl = Beldevo.DataAccess.DALResolver.Instance.Resolve<Beldevo.DataAccess.GlbInfo.IDALGlbInfo>();
            // 国拨表 data comes from GetGLBNames rather than SelectAll and gets no collection view.
            var glbSource = glbDAl.GetGLBNames();
            this.GlbSource = new ObservableCollection<PrintItem<ModelGLBInfo>>();
            foreach (var itor in glbSource)
            {
                GlbSource.Add(new PrintItem<ModelGLBInfo>() { TResult = itor, Sign = itor.ZBBH, Name = string.Format("{0} {1}", itor.biaoti1, itor.LSJBMC) });
            }

        }
        #endregion
        /// <summary>
        /// 默认读取核心表
        /// </summary>
        public void SelectZBCoreTable()
        {
            // The workbook path depends on the current year. Year 2015, for example, resolves to
            // Reports/2015/zbCoreTables.xlsx under the application folder.
            int currentYear = Beldevo.Configuration.UserContext.Instance.CurrentYear;
            System.Collections.Generic.HashSet<string> tableNames = new System.Collections.Generic.HashSet<string>();
            DataTable dt = GemBoxExcelHelper.ExportToDatatable(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("Reports/{0}/zbCoreTables.xlsx", currentYear)), 0);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var row = dt.Rows[i];
                var tableName = row["TableName"].ToString();
                // Each distinct TableName is kept once, so repeated rows in the sheet add nothing.
                if (tableNames.Contains(tableName) == false)
                {
                    tableNames.Add(tableName);
                }

            }
            // Selects exactly the ZbSource items whose TableName appears in the sheet and
            // deselects all others. Matching uses the set's default comparer, so it is
            // case-sensitive.
            ZbSource.ForEach(itor =>
            {
                if (tableNames.Contains(itor.TResult.TableName))
                {
                    itor.IsSelected = true;
                }
                else
                {
                    itor.IsSelected = false;
                }
            });
  
        }
        /// <summary>
        /// Rebuilds selection for the active tab only. It clears that tab's items, then selects
        /// main tables (IsZhuBiao 1) from Item1 and attached tables (IsZhuBiao 0) from Item2. Items
        /// with any other IsZhuBiao value stay cleared. Tab 3 and other indexes have no case, so
        /// their selection is left untouched.
        /// </summary>
        private void SetItemsSelect()
        {
            switch (_SelectTabIndex)
            {
                //总表
                case 0:
                    ZbSource.ForEach(itor =>
                    {
                        itor.IsSelected = false;
                    });
                    // With All set, every main table is chosen. Otherwise each set flag adds the
                    // tables whose LSJBDM matches it, and the flags combine. For example, Total
                    // plus DiFang selects the main tables whose LSJBDM is HeJi or DiFang.
                    var ZongBiaoZBs = ZbSource.FindAll(itor => itor.TResult.IsZhuBiao == 1);
                    
                    if (CurrentTableType.Item1.HasFlag(TableType.All))
                    {
                        ZongBiaoZBs.ForEach(itor => { itor.IsSelected = true; });
                    }
                    else
                    {
                        if (CurrentTableType.Item1.HasFlag(TableType.Total))
                        {
                            ZongBiaoZBs.ForEach(itor => { if (itor.TResult.LSJBDM == (int)Beldevo.Model.Enums.QuShuLeiXing.HeJi) itor.IsSelected = true; });
                        }
                        if (CurrentTableType.Item1.HasFlag(TableType.ZhongYang))
                        {
                            ZongBiaoZBs.ForEach(itor => { if (itor.TResult.LSJBDM == (int)Beldevo.Model.Enums.QuShuLeiXing.ZhongYang) itor.IsSelected = true; });
                        }
                        if (CurrentTableType.Item1.HasFlag(TableType.DiFang))
                        {
                            ZongBiaoZBs.ForEach(itor => { if (itor.TResult.LSJBDM == (int)Beldevo.Model.Enums.QuShuLeiXing.DiFang) itor.IsSelected = true; });
                        }
                    }

                    var ZongBiaoFZBs = ZbSource.FindAll(itor => itor.TResult.IsZhuBiao == 0);
                    if (CurrentTableType.Item2.HasFlag(TableType.All))
                    {
                        ZongBiaoFZBs.ForEach(itor => { itor.IsSelected = true; });
                        // The break ends the case early once every attached table is selected,
                        // which has the same effect as skipping the other checks.
                        break;
                    }
                    if (CurrentTableType.Item2.HasFlag(TableType.Total))
                    {
                        ZongBiaoFZBs.ForEach(itor => { if (itor.TResult.LSJBDM == (int)Beldevo.Model.Enums.QuShuLeiXing.HeJi) itor.IsSelected = true; });
                    }
                    if (CurrentTableType.Item2.HasFlag(TableType.ZhongYang))
                    {
                        ZongBiaoFZBs.ForEach(itor => { if (itor.TResult.LSJBDM == (int)Beldevo.Model.Enums.QuShuLeiXing.ZhongYang) itor.IsSelected = true; });
                    }
                    if (CurrentTableType.Item2.HasFlag(TableType.DiFang))
                    {
                        ZongBiaoFZBs.ForEach(itor => { if (itor.TResult.LSJBDM == (int)Beldevo.Model.Enums.QuShuLeiXing.DiFang) itor.IsSelected = true; });
                    }
                    break;

                //国拨表
                case 1:
                    GlbSource.ForEach(itor =>
                    {
                        itor.IsSelected = false;
                    });
                    // 国拨表 follows the same rule as 总表, applied to GlbSource.
                    var GuoBo1 = GlbSource.FindAll(itor => itor.TResult.IsZhuBiao == 1);
                    if (CurrentTableType.Item1.HasFlag(TableType.All))
                    {
                        GuoBo1.ForEach(itor => { itor.IsSelected = true; });
                    }
                    else
                    {
                        if (CurrentTableType.Item1.HasFlag(TableType.Total))
                        {
                            GuoBo1.ForEach(itor => { if (itor.TResult.LSJBDM == (int)Beldevo.Model.Enums.QuShuLeiXing.HeJi) itor.IsSelected = true; });
                        }
                        if (CurrentTableType.Item1.HasFlag(TableType.ZhongYang))
                        {
                            GuoBo1.ForEach(itor => { if (itor.TResult.LSJBDM == (int)Beldevo.Model.Enums.QuShuLeiXing.ZhongYang) itor.IsSelected = true; });
                        }
                        if (CurrentTableType.Item1.HasFlag(TableType.DiFang))
                        {
                            GuoBo1.ForEach(itor => { if (itor.TResult.LSJBDM == (int)Beldevo.Model.Enums.QuShuLeiXing.DiFang) itor.IsSelected = true; });
                        }
                    }

                    var GuoBo2 = GlbSource.FindAll(itor => itor.TResult.IsZhuBiao == 0);
                    if (CurrentTableType.Item2.HasFlag(TableType.All))
                    {
                        GuoBo2.ForEach(itor => { itor.IsSelected = true; });
                        break;
                    }
                    if (CurrentTableType.Item2.HasFlag(TableType.Total))
                    {
                        GuoBo2.ForEach(itor => { if (itor.TResult.LSJBDM == (int)Beldevo.Model.Enums.QuShuLeiXing.HeJi) itor.IsSelected = true; });
                    }
                    if (CurrentTableType.Item2.HasFlag(TableType.ZhongYang))
                    {
                        GuoBo2.ForEach(itor => { if (itor.TResult.LSJBDM == (int)Beldevo.Model.Enums.QuShuLeiXing.ZhongYang) itor.IsSelected = true; });
                    }
                    if (CurrentTableType.Item2.HasFlag(TableType.DiFang))
                    {
                        GuoBo2.ForEach(itor => { if (itor.TResult.LSJBDM == (int)Beldevo.Model.Enums.QuShuLeiXing.DiFang) itor.IsSelected = true; });
                    }
                    break;
                //分析表
                case 2:
                    FxbSources.ForEach(itor =>
                    {
                        itor.IsSelected = false;
                    });
                    // In 分析表 the LSJBDM filter is not used. Any one of the four flags selects
                    // every table of that kind, so Total alone selects all main tables here.
                    var FXB1 = FxbSources.FindAll(itor => itor.TResult.IsZhuBiao == 1);
                    if (CurrentTableType.Item1.HasFlag(TableType.All) ||
                        CurrentTableType.Item1.HasFlag(TableType.Total) ||
                        CurrentTableType.Item1.HasFlag(TableType.ZhongYang) ||
                        CurrentTableType.Item1.HasFlag(TableType.DiFang))
                    {
                        FXB1.ForEach(itor => { itor.IsSelected = true; });
                    }
                    var FXB2 = FxbSources.FindAll(itor => itor.TResult.IsZhuBiao == 0);
                    if (CurrentTableType.Item2.HasFlag(TableType.All) ||
                        CurrentTableType.Item2.HasFlag(TableType.Total) ||
                        CurrentTableType.Item2.HasFlag(TableType.ZhongYang) ||
                        CurrentTableType.Item2.HasFlag(TableType.DiFang))
                    {
                        FXB2.ForEach(itor => { itor.IsSelected = true; });
                    }
                    break;
            }
        }
        /// <summary>
        /// 获取选择的报表
        /// </summary>
        /// <returns></returns>
        internal IList GetSelectedItems()
        {
            // Returns the selected items of the active tab's collection. The element type is
            // PrintItem of a different payload type for each tab, so callers must cast according
            // to SelectTabIndex.
            switch (SelectTabIndex)
            {
                case 0:
                    return this.ZbSource.FindAll(itor => itor.IsSelected);
                case 1:
                    return this.GlbSource.FindAll(itor => itor.IsSelected);
                case 2:
                    return this.FxbSources.FindAll(itor => itor.IsSelected);
                case 3:
                    return this.DJSource.FindAll(itor => itor.IsSelected);
            }
            // Reached for -1 or any index above 3, so callers get null instead of an empty list.
            return null;
        }

        /// <summary>
        /// Contains no statements, so calling it releases nothing and leaves the loaded collections
        /// in place.
        /// </summary>
        public void Unload()
        {

        }
    }
}
