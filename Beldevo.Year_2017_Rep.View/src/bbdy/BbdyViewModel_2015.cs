/*
 * Backs a report print screen with five checklists of printable tables, where each row is a
 * PrintItem whose IsSelected marks it for output: main tables (ZbSource), GLB tables, analysis
 * tables (FxbSources), the fixed JB list and the fixed DJ list. SelectTabIndex picks the active
 * list. Changing it reapplies that tab's pair of TableType filters through CurrentTableType and
 * SetItemsSelect, and resets the ParamEnables flags for option controls. Dqdm drives SetGuoLuJiCi
 * and the analysis-table title suffix. The constructor builds the fixed lists and the core-table
 * name set. LoadBiao must fill the other three lists before tabs 0–2, SelectedAll or
 * SelectZBCoreTable are used, and GetSelectedItems returns the final choice.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using IxvoLia.Model;
using ModelZBInfo = Beldevo.Model._2015.ModelZBInfo;
using Beldevo.Year_2017_Rep.View.bbdy;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Fxbinfor;
using Beldevo.Year_2017_Rep.DataAccess.GlbInfo;
using Beldevo.Year_2017_Rep.DataAccess.Zbinfor;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using System.Data;
using Beldevo.Year_2017_Rep.Common;
using ReporterHelper = IxvoLia.Common.ReporterHelper;

namespace Beldevo.Year_2017_Rep.View.bbdy
{
    /// <summary>
    /// 报表打印界面实体类
    /// </summary>
    public class BbdyViewModel_2015 : ViewModelBase
    {
        #region 在GEMBOX下载文件

        /// <summary>
        /// Temporary folder of the current user, read once when the view model is created.
        /// </summary>
        public string TempFile = Path.GetTempPath();

        #endregion
        #region 属性
        private string _defaulfDqdm;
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
        /// 地区代码
        /// </summary>
        private string _dqdm;
        /// <summary>
        /// Setting a region code first refreshes its tooltip, then recomputes the region-dependent
        /// enables and GuoLuJiCiOption through SetGuoLuJiCi, then adds or strips the local suffix
        /// on analysis-table titles. The last step does nothing until LoadBiao has filled
        /// FxbSources. Example: assigning "00" removes "(地方)" from every loaded analysis-table row.
        /// </summary>
        public string Dqdm
        {
            get { return _dqdm; }
            set
            {
                _dqdm = value;
                RaisePropertyChanged("Dqdm");
                DqdmToolTip = "当前选择的地区代码：" + _dqdm;
                SetGuoLuJiCi();
                ResetFenXiBiaoBiaoti1();
            }
        }

        /// <summary>
        /// 地区代码"
        /// </summary>
        private string _dqdmToolTip;
        public string DqdmToolTip
        {
            get { return _dqdmToolTip; }
            set
            {
                _dqdmToolTip = value;
                RaisePropertyChanged("DqdmToolTip");
            }
        }

        private string _dqmc;
        /// <summary>
        /// Setting the region name also rebuilds DqmcToolTip, in the same way Dqdm rebuilds
        /// DqdmToolTip.
        /// </summary>
        public string Dqmc
        {
            get { return _dqmc; }
            set
            {
                _dqmc = value;
                RaisePropertyChanged("Dqmc");
                DqmcToolTip = "当前选择的地区名称：" + _dqmc;
            }
        }

        /// <summary>
        /// 隶属关系代码组
        /// </summary>
        private string _LSGXDMS;
        /// <summary>
        /// Comma-separated list of codes that GetLSGXShortList turns into a short array, e.g.
        /// "1,2,3".
        /// </summary>
        public string LSGXDMS
        {
            get { return _LSGXDMS; }
            set
            {
                _LSGXDMS = value;
                RaisePropertyChanged("LSGXDMS");
            }
        }

        /// <summary>
        /// 隶属关系名称组
        /// </summary>
        private string _LSGXMCS;
        public string LSGXMCS
        {
            get { return _LSGXMCS; }
            set
            {
                _LSGXMCS = value;
                RaisePropertyChanged("LSGXMCS");
            }
        }

        /// <summary>
        /// 学校代码组
        /// </summary>
        private string _XXDMS;
        public string XXDMS
        {
            get { return _XXDMS; }
            set
            {
                _XXDMS = value;
                RaisePropertyChanged("XXDMS");
            }
        }

        /// <summary>
        /// 学校名称组
        /// </summary>
        private string _XXMCS;
        public string XXMCS
        {
            get { return _XXMCS; }
            set
            {
                _XXMCS = value;
                RaisePropertyChanged("XXMCS");
            }
        }

        public string TipContent
        {
            // Starts as 正在处理... through the backing field declared in the inner-properties region.
            get { return _TipContent; }
            set
            {
                _TipContent = value;
                RaisePropertyChanged("TipContent");
            }
        }

        private bool _IsHeXinBiaoSelected;
        /// <summary>
        /// True only while the main-table selection equals the core-table set.
        /// HeXinBiaoSelectedHandler and SelectZBCoreTable write it, and it raises no change
        /// notification. The MoneyUnit setter reads it to lock the unit on tab 0.
        /// </summary>
        public bool IsHeXinBiaoSelected
        {
            get { return _IsHeXinBiaoSelected; }
            set
            {
                _IsHeXinBiaoSelected = value;
            }
        }

        /// <summary>
        /// 预览的行为是否正在执行
        /// </summary>
        private bool _IsPrint;

        /// <summary>
        /// 地区名称
        /// </summary>
        private string _dqmcToolTip;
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
        /// 主表是否可选
        /// </summary>
        private bool _ZhuBiaoChildEnable = true;
        /// <summary>
        /// Re-enabled on every tab change and disabled only on tab 2, together with
        /// FuBiaoChildEnable.
        /// </summary>
        public bool ZhuBiaoChildEnable
        {
            get { return _ZhuBiaoChildEnable; }
            set
            {
                _ZhuBiaoChildEnable = value;
                this.Notify("ZhuBiaoChildEnable");
            }
        }

        public bool IsPrint
        {
            get { return _IsPrint; }
            set { _IsPrint = value; }
        }
        /// <summary>
        /// 附表是否可选
        /// </summary>
        private bool _FuBiaoChildEnable = true;
        public bool FuBiaoChildEnable
        {
            get { return _FuBiaoChildEnable; }
            set
            {
                _FuBiaoChildEnable = value;
                this.Notify("FuBiaoChildEnable");
            }
        }

        /// <summary>
        /// 年报单位隶属关系可选
        /// </summary>
        private GuoLuJiCiOption _GuoLuJiCiOption;
        public GuoLuJiCiOption GuoLuJiCiOption
        {
            get { return _GuoLuJiCiOption; }
            set
            {
                _GuoLuJiCiOption = value;
                this.Notify("GuoLuJiCiOption");
            }
        }

        /// <summary>
        ///当前选择的单位量纲
        /// </summary>
        private double _MoneyUnit = 1;
        /// <summary>
        /// Unit factor, 1 by default. On tab 0 with the core set selected, any value other than
        /// 0.001 is replaced. The setter calls itself with 0.001, and that nested call matches, so
        /// it does not recurse again. It then shows the message. So a user choice of 1 there ends
        /// as 0.001, with two change notifications. The test is exact double equality against the
        /// literal.
        /// </summary>
        public double MoneyUnit
        {
            get { return _MoneyUnit; }
            set
            {
                _MoneyUnit = value;
                this.Notify("MoneyUnit");
                if (this.SelectTabIndex == 0 && IsHeXinBiaoSelected)
                {
                    if (_MoneyUnit != 0.001)
                    {
                        MoneyUnit = 0.001;
                        MessageBox.Show("核心表必须使用“千元”单位");
                    }
                }
            }
        }

        /// <summary>
        /// 导出Excel文件的后台进程
        /// </summary>
        private ExportExcelTask _Worker;
        public ExportExcelTask Worker
        {
            get { return _Worker; }
            set { _Worker = value; }
        }

        /// <summary>
        /// 导出Excel时是否可见
        /// </summary>
        private bool _VisibaleExportZY;
        /// <summary>
        /// Reset to false on every tab change. Only tab 2 turns it on, and only when the account
        /// region code is "00".
        /// </summary>
        public bool VisibaleExportZY
        {
            get { return _VisibaleExportZY; }
            set
            {
                _VisibaleExportZY = value;
                RaisePropertyChanged("VisibaleExportZY");
            }
        }

        /// <summary>
        /// 打印 中央高校单位 复选框是否可见
        /// </summary>    
        private bool _PrinterZY = true;
        public bool PrinterZY
        {
            get { return _PrinterZY; }
            set
            {
                _PrinterZY = value;
                RaisePropertyChanged("PrinterZY");
            }
        }

        private bool _IsJBSource;
        public bool IsJBSource
        {
            get { return _IsJBSource; }
            set
            {
                _IsJBSource = value;
            }
        }

        private bool _IsRetainTwoDecimalChecked;
        public bool IsRetainTwoDecimalChecked
        {
            get
            {
                return _IsRetainTwoDecimalChecked;
            }
            set
            {
                _IsRetainTwoDecimalChecked = value;
                this.RaisePropertyChanged("IsRetainTwoDecimalChecked");
            }
        }

        /// <summary>
        /// Display text made of the current year number from the user context followed by 年. It is
        /// read-only and never raises a change notification.
        /// </summary>
        public string Year
        {
            get
            {
                return UserContext.Instance.CurrentYear + "年";
            }
        }

        #endregion

        #region 内部属性
        /// <summary>
        /// 文本提示
        /// </summary>
        private string _TipContent = "正在处理...";

        /// <summary>
        /// 主表可选
        /// </summary>
        private Tuple<TableType, TableType> ZongBiaoTableType { get; set; }

        /// <summary>
        /// 国路表可选
        /// </summary>
        private Tuple<TableType, TableType> GuoLuBiaoTableType { get; set; }

        /// <summary>
        /// 分析表可选
        /// </summary>
        private Tuple<TableType, TableType> FenXiBiaoTableType { get; set; }

        /// <summary>
        /// 校表可选
        /// </summary>
        private Tuple<TableType, TableType> JiBiaoDieJiaTableType { get; set; }

        /// <summary>
        /// 基财表可选
        /// </summary>
        private Tuple<TableType, TableType> JiBiaoTableType { get; set; }
        #endregion
        #region 选项卡属性
        /// <summary>
        /// -1 means no tab yet. For it, CurrentTableType falls back to JiBiaoDieJiaTableType,
        /// SetItemsSelect does nothing and GetSelectedItems returns null.
        /// </summary>
        private int _SelectTabIndex = -1;

        /// <summary>
        /// 选择的时候tabindex
        /// </summary>
        public int SelectTabIndex
        {
            get
            {
                return _SelectTabIndex;
            }
            set
            {
                // The backing field is written first so that CurrentTableType already resolves to
                // the new tab's filter pair in the next two lines.
                this._SelectTabIndex = value;
                // Assigning the stored filters back to themselves runs the CurrentTableType
                // setter, which calls SetItemsSelect. Switching to tabs 0–2 therefore clears that
                // tab's list and reselects from its filters, which discards manual ticks, and this
                // happens twice, once per half. Those collections must already be loaded by
                // LoadBiao.
                this.ZhuBiaoTableType = this.CurrentTableType.Item1;
                this.FuBiaoTableType = this.CurrentTableType.Item2;
                ZhuBiaoChildEnable = true;
                FuBiaoChildEnable = true;
                VisibaleExportZY = false;
                // Sets the enables for option controls 0–4 per tab. SetGuoLuJiCi overwrites index
                // 3 right after, so it ends true only on tab 1. Tab 3 leaves every previous value
                // in place, while tab 4 disables all five plus the empty-table option. Example:
                // going from tab 4 to tab 3 keeps all five disabled.
                switch (_SelectTabIndex)
                {
                    case 0:
                        this.ParamEnables[0] = true;
                        this.ParamEnables[1] = true;
                        this.ParamEnables[2] = false;
                        this.ParamEnables[3] = true;
                        this.ParamEnables[4] = true;
                        PrintEmptyTableEnable = true;
                        break;
                    case 1:
                        this.ParamEnables[0] = true;
                        this.ParamEnables[1] = true;
                        this.ParamEnables[2] = true;
                        this.ParamEnables[3] = true;
                        this.ParamEnables[4] = true;
                        PrintEmptyTableEnable = true;
                        break;
                    case 2:
                        if (UserContext.Instance.AccountRegionInfo != null)
                            if (UserContext.Instance.AccountRegionInfo.DQDM == "00")
                            {
                                VisibaleExportZY = true;
                            }
                        ZhuBiaoChildEnable = false;
                        FuBiaoChildEnable = false;
                        this.ParamEnables[0] = true;
                        this.ParamEnables[1] = true;
                        this.ParamEnables[2] = true;
                        this.ParamEnables[3] = false;
                        this.ParamEnables[4] = false;
                        PrintEmptyTableEnable = true;
                        break;
                    case 3:
                        break;
                    case 4:
                        this.ParamEnables[0] = false;
                        this.ParamEnables[1] = false;
                        this.ParamEnables[2] = false;
                        this.ParamEnables[3] = false;
                        this.ParamEnables[4] = false;
                        PrintEmptyTableEnable = false;
                        break;
                    default:
                        ZhuBiaoChildEnable = true;
                        FuBiaoChildEnable = true;
                        break;
                }
                // Changing array elements in place raises no notification. The property is
                // therefore set to null and back so that bindings re-read the same array.
                var yyy = this.ParamEnables;
                this.ParamEnables = null;
                this.ParamEnables = yyy;
                this.RaisePropertyChanged("SelectTabIndex");
                // Runs after the notification, recomputes indexes 3 and 5–7 for the new tab, and
                // refreshes the array a second time.
                SetGuoLuJiCi();
            }
        }


        private int _SelectedMainTabIndex = -1;
        public int SelectedMainTabIndex
        {
            get
            {
                return _SelectedMainTabIndex;
            }
            set
            {
                this._SelectedMainTabIndex = value;
                this.Notify("SelectedMainTabIndex");
            }
        }

        #endregion

        #region 表格勾选

        #region 分析表
        private RelayCommand<object> _FxbRowCommand;
        public RelayCommand<object> FxbRowCommand
        {
            get
            {
                return _FxbRowCommand;
            }
            set
            {
                _FxbRowCommand = value;
            }
        }

        /// <summary>
        /// Runs first in the constructor. Assigning Dqdm here already runs SetGuoLuJiCi with an
        /// empty code while SelectTabIndex is -1, so ParamEnables[3] becomes false. The title reset
        /// exits at once because FxbSources is still null.
        /// </summary>
        private void Init()
        {
            this.DefaulfDqdm = string.Empty;
            this.Dqdm = string.Empty;
            this.DqdmToolTip = string.Empty;
            this.DqmcToolTip = string.Empty;

        }
        #endregion

        #region 主表
        /// <summary>
        /// 是否打印页码
        /// </summary>
        private bool _PrintYeMa = true;
        public bool PrintYeMa
        {
            get { return _PrintYeMa; }
            set
            {
                _PrintYeMa = value;
                this.Notify("PrintYeMa");
            }
        }

        /// <summary>
        /// 是否打印空白表
        /// </summary>
        private bool _PrintEmptyTable = true;
        public bool PrintEmptyTable
        {
            get { return _PrintEmptyTable; }
            set
            {
                _PrintEmptyTable = value;
                this.Notify("PrintEmptyTable");
            }
        }

        private bool _PrintEmptyTableEnable = true;
        /// <summary>
        /// True on tabs 0–2 and false on tab 4. Tab 3 and any other index keep the previous value.
        /// </summary>
        public bool PrintEmptyTableEnable
        {
            get { return _PrintEmptyTableEnable; }
            set
            {
                _PrintEmptyTableEnable = value;
                this.Notify("PrintEmptyTableEnable");
            }
        }

        /// <summary>
        /// 是否打印时间
        /// </summary>
        private bool _PrintDatetime = true;
        public bool PrintDatetime
        {
            get { return _PrintDatetime; }
            set
            {
                _PrintDatetime = value;
                this.Notify("PrintDatetime");
            }
        }

        #endregion
        #endregion
        #region 统计局快报加载动画
        /// <summary>
        /// 加载中动画是否可见
        /// </summary>
        private bool _LoadingVisible;
        public bool LoadingVisible
        {
            get { return _LoadingVisible; }
            set
            {
                _LoadingVisible = value;
                this.Notify("LoadingVisible");
            }
        }
        #endregion

        /// <summary>
        /// 汇总表名
        /// </summary>
        private HashSet<string> ZBHeXinTableNames;
        public bool ExportHasZY;

        #region 界面对象
        /// <summary>
        /// 分析表对象
        /// </summary>
        private ObservableCollection<PrintItem<ModelFXBInfo>> _FxbSources;
        /// <summary>
        /// LoadBiao rebuilds this list. ResetFenXiBiaoBiaoti1 edits the title fields of its rows in
        /// place whenever the region code changes.
        /// </summary>
        public ObservableCollection<PrintItem<ModelFXBInfo>> FxbSources
        {
            get { return _FxbSources; }
            set
            {
                _FxbSources = value;
                this.Notify("FxbSources");
            }
        }

        private ListCollectionView _FxbCollectionView;
        /// <summary>
        /// Grouped by Sign, the analysis table number, so rows sharing a number fall into one
        /// group.
        /// </summary>
        public ListCollectionView FxbCollectionView
        {
            get { return _FxbCollectionView; }
            set
            {
                _FxbCollectionView = value;
                this.Notify("FxbCollectionView");
            }
        }

        /// <summary>
        /// 主表对象
        /// </summary>
        private ObservableCollection<PrintItem<ModelZBInfo>> _ZbSource;
        /// <summary>
        /// LoadBiao subscribes every item here to HeXinBiaoSelectedHandler, which re-evaluates
        /// IsHeXinBiaoSelected from the current selection.
        /// </summary>
        public ObservableCollection<PrintItem<ModelZBInfo>> ZbSource
        {
            get { return _ZbSource; }
            set
            {
                _ZbSource = value;
                this.Notify("ZbSource");
            }
        }

        private ListCollectionView _ZbCollectionView;
        /// <summary>
        /// Grouped by GroupBH. SelectedAllChanged detaches it for the length of a bulk selection
        /// change and then puts it back.
        /// </summary>
        public ListCollectionView ZbCollectionView
        {
            get { return _ZbCollectionView; }
            set
            {
                _ZbCollectionView = value;
                this.Notify("ZbCollectionView");
            }
        }

        /// <summary>
        /// 年报主体统计表对象
        /// </summary>
        private ObservableCollection<PrintItem<ModelGLBInfo>> _GlbSource;
        /// <summary>
        /// LoadBiao loads this list without building a collection view for it. On tab 1 it is
        /// filtered by GuoLuBiaoTableType.
        /// </summary>
        public ObservableCollection<PrintItem<ModelGLBInfo>> GlbSource
        {
            get { return _GlbSource; }
            set
            {
                _GlbSource = value;
                this.Notify("GlbSource");
            }
        }

        /// <summary>
        /// 定级对象
        /// </summary>
        private ObservableCollection<PrintItem<string>> _DJSource;
        /// <summary>
        /// Fixed two-row list built in the constructor. TResult holds a short code (J1, J2) rather
        /// than a data record.
        /// </summary>
        public ObservableCollection<PrintItem<string>> DJSource
        {
            get { return _DJSource; }
            set
            {
                _DJSource = value;
                this.Notify("DJSource");
            }
        }

        /// <summary>
        /// 基本统计表对象
        /// </summary>
        private ObservableCollection<PrintItem<string>> _JBSource;
        /// <summary>
        /// Fixed fourteen-row list built in the constructor. GetSelectedItems matches TResult codes
        /// such as j1_2f2 to pull in their parent tables.
        /// </summary>
        public ObservableCollection<PrintItem<string>> JBSource
        {
            get { return _JBSource; }
            set
            {
                _JBSource = value;
                this.Notify("JBSource");
            }
        }

        #region 表对象关联


        #region 表格勾选

        #region 行切换报表

        /// <summary>
        /// 单机任意单元格，切换该行报表选择状态
        /// </summary>
        private RelayCommand<DataGridRowEventArgs> _ZbRowCommand;
        /// <summary>
        /// The constructor assigns a lambda here that flips IsSelected on the item of the row that
        /// raised the event.
        /// </summary>
        public RelayCommand<DataGridRowEventArgs> ZbRowCommand
        {
            get { return _ZbRowCommand; }
            set { _ZbRowCommand = value; }
        }

        private RelayCommand<DataGridRowEventArgs> _GlbRowCommand;
        public RelayCommand<DataGridRowEventArgs> GlbRowCommand
        {
            get { return _GlbRowCommand; }
            set { _GlbRowCommand = value; }
        }

        private RelayCommand<DataGridRowEventArgs> _DJRowCommand;
        public RelayCommand<DataGridRowEventArgs> DJRowCommand
        {
            get { return _DJRowCommand; }
            set { _DJRowCommand = value; }
        }

        private RelayCommand<DataGridRowEventArgs> _JBRowCommand;
        public RelayCommand<DataGridRowEventArgs> JBRowCommand
        {
            get { return _JBRowCommand; }
            set { _JBRowCommand = value; }
        }

        #endregion

        #region Selected All
        /// <summary>
        /// One select-all flag per tab index: 0 main, 1 GLB, 2 analysis, 3 JB, 4 DJ. These initial
        /// values are never applied to any list. Only assigning a whole new array runs
        /// SelectedAllChanged, and writing a single element does not.
        /// </summary>
        private bool[] _SelectedAll = new bool[] { false, true, true, false, false };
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

        private bool SelectedAllChangedToRaise = true;
        /// <summary>
        /// Pushes each flag onto its whole list, on all five lists whatever the current tab, so all
        /// five collections must be loaded. Example: {true,false,false,false,false} ticks every
        /// main table and clears the GLB, analysis, JB and DJ lists. When SelectedAllChangedToRaise
        /// is false, nothing is applied.
        /// </summary>
        private void SelectedAllChanged()
        {
            if (!SelectedAllChangedToRaise)
                return;

            for (int i = 0; i < SelectedAll.Length; i++)
            {
                bool selected = SelectedAll[i];
                switch (i)
                {
                    case 0://主表
                        var cView = ZbCollectionView;
                        ZbCollectionView = null;//不设为空会出现界面的迭代操作
                        ZbSource.ForEach(itor =>
                        {
                            itor.IsSelected = selected;
                        });
                        ZbCollectionView = cView;
                        break;
                    case 1://国路表
                        GlbSource.ForEach(itor =>
                        {
                            itor.IsSelected = selected;
                        }); break;
                    case 2://分析表
                        FxbSources.ForEach(itor =>
                        {
                            itor.IsSelected = selected;
                        });
                        break;
                    case 3://基财表
                        JBSource.ForEach(itor =>
                        {
                            itor.IsSelected = selected;
                        }); break;
                    case 4://定级
                        DJSource.ForEach(itor =>
                        {
                            itor.IsSelected = selected;
                        });
                        break;
                }
            }
        }


        #endregion

        #endregion

        /// <summary>
        /// Builds in this order: Init, the fixed DJ and JB lists, the string command, the default
        /// filter pairs, the row-toggle commands, then the core-table name set. The data-backed
        /// lists stay null until LoadBiao runs.
        /// </summary>
        public BbdyViewModel_2015()
        {
            Init();

            //当前可见表对象初始化
            DJSource = new ObservableCollection<PrintItem<string>>();
            DJSource.Add(new PrintItem<string>() { Sign = "教财基1表", Name = "高等学校", TResult = "J1", GroupBH = "高等学校", GroupName = "高等学校" });
            DJSource.Add(new PrintItem<string>() { Sign = "教财基2表", Name = "中小学校（单位）", TResult = "J2", GroupBH = "中小学校（单位）", GroupName = "中小学校（单位）" });

            JBSource = new ObservableCollection<PrintItem<string>>();
            JBSource.Add(new PrintItem<string>() { Sign = "教财基1-1表", Name = "高等学校基本情况表", TResult = "j1_1", GroupBH = "高等学校", GroupName = "高等学校" });
            JBSource.Add(new PrintItem<string>() { Sign = "教财基1-2表", Name = "高等学校教育经费收入情况表", TResult = "j1_2", GroupBH = "高等学校", GroupName = "高等学校" });
            JBSource.Add(new PrintItem<string>() { Sign = "教财基1-2附1表", Name = "高等学校科研经费收支情况表", TResult = "j1_2f1", GroupBH = "高等学校", GroupName = "高等学校" });
            JBSource.Add(new PrintItem<string>() { Sign = "教财基1-2附2表", Name = "高等学校非同级财政补助收入情况表", TResult = "j1_2f2", GroupBH = "高等学校", GroupName = "高等学校" });
            JBSource.Add(new PrintItem<string>() { Sign = "教财基1-3表", Name = "高等学校教育经费支出情况表", TResult = "j1_3", GroupBH = "高等学校", GroupName = "高等学校" });
            JBSource.Add(new PrintItem<string>() { Sign = "教财基1-3附1表", Name = "高等学校支出与成本情况表", TResult = "j1_3f1", GroupBH = "高等学校", GroupName = "高等学校" });
            JBSource.Add(new PrintItem<string>() { Sign = "教财基1-3附2表", Name = "高等学校非同级财政补助支出情况表", TResult = "j1_3f2", GroupBH = "高等学校", GroupName = "高等学校" });
            JBSource.Add(new PrintItem<string>() { Sign = "教财基1-4表", Name = "高等学校年末债务情况表", TResult = "j1_4", GroupBH = "高等学校", GroupName = "高等学校" });
            JBSource.Add(new PrintItem<string>() { Sign = "教财基2-1表", Name = "中小学校（单位）基本情况表", TResult = "j2_1", GroupBH = "中小学校（单位）", GroupName = "中小学校（单位）" });
            JBSource.Add(new PrintItem<string>() { Sign = "教财基2-2表", Name = "中小学校（单位）教育经费收入情况表", TResult = "j2_2", GroupBH = "中小学校（单位）", GroupName = "中小学校（单位）" });
            JBSource.Add(new PrintItem<string>() { Sign = "教财基2-2附表", Name = "中小学校（单位）非同级财政补助收入情况表", TResult = "j2_2f", GroupBH = "中小学校（单位）", GroupName = "中小学校（单位）" });
            JBSource.Add(new PrintItem<string>() { Sign = "教财基2-3表", Name = "中小学校（单位）教育经费支出情况表", TResult = "j2_3", GroupBH = "中小学校（单位）", GroupName = "中小学校（单位）" });
            JBSource.Add(new PrintItem<string>() { Sign = "教财基2-3附表", Name = "中小学校（单位）非同级财政补助支出情况表", TResult = "j2_3f", GroupBH = "中小学校（单位）", GroupName = "中小学校（单位）" });
            JBSource.Add(new PrintItem<string>() { Sign = "教财基2-4表", Name = "中小学校（单位）年末债务情况表", TResult = "j2_4", GroupBH = "中小学校（单位）", GroupName = "中小学校（单位）" });

            StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);

            //不同的报表都有可选
            var zNone = TableType.None;
            // Default filters: the main-table tab, JB and tabs without a pair of their own start
            // at None, while GLB and analysis tables start at All. Entering a tab applies its pair
            // through SetItemsSelect.
            this.ZongBiaoTableType = new Tuple<TableType, TableType>(zNone, zNone);

            var gluAll = TableType.All;
            this.GuoLuBiaoTableType = new Tuple<TableType, TableType>(gluAll, gluAll);

            this.FenXiBiaoTableType = new Tuple<TableType, TableType>(gluAll, gluAll);
            this.JiBiaoDieJiaTableType = new Tuple<TableType, TableType>(zNone, zNone);
            this.JiBiaoTableType = new Tuple<TableType, TableType>(zNone, zNone);

            //选择行
            FxbRowCommand = new RelayCommand<object>(e =>
            {
                // Each row command flips the clicked row's item. This one takes object and casts
                // the argument itself, while the others are typed on the row event.
                var item = (e as DataGridRowEventArgs).Row.Item as PrintItem<ModelFXBInfo>;
                item.IsSelected = !item.IsSelected;
            });

            ZbRowCommand = new RelayCommand<DataGridRowEventArgs>(e =>
            {
                var item = e.Row.Item as PrintItem<ModelZBInfo>;
                item.IsSelected = !item.IsSelected;
            });

            GlbRowCommand = new RelayCommand<DataGridRowEventArgs>(e =>
            {
                var item = e.Row.Item as PrintItem<ModelGLBInfo>;
                item.IsSelected = !item.IsSelected;
            });

            DJRowCommand = new RelayCommand<DataGridRowEventArgs>(e =>
            {
                var item = e.Row.Item as PrintItem<string>;
                item.IsSelected = !item.IsSelected;
            });
            JBRowCommand = new RelayCommand<DataGridRowEventArgs>(e =>
            {
                var item = e.Row.Item as PrintItem<string>;
                item.IsSelected = !item.IsSelected;
            });
            #endregion
            #region 主表核心表

            int currentYear = UserContext.Instance.CurrentYear;
            //初始化汇总表核心表数据
            ZBHeXinTableNames = new HashSet<string>();
            // Reads the first sheet (index 0) of Reports/<year>/zbCoreTables.xlsx under the
            // application folder. Its TableName column lists the main tables that form the core
            // set; for year N the file is <base>/Reports/N/zbCoreTables.xlsx. A repeated name is
            // stored once.
            DataTable dtCoreTable = GemBoxExcelHelper.ExportToDatatable(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("Reports/{0}/zbCoreTables.xlsx", currentYear)), 0);
            for (int i = 0; i < dtCoreTable.Rows.Count; i++)
            {
                var row = dtCoreTable.Rows[i];
                var name = row["TableName"].ToString();
                if (!ZBHeXinTableNames.Contains(name))
                {
                    ZBHeXinTableNames.Add(name);
                }
            }
            #endregion
        }

        /// <summary>
        /// 各种表可选情况
        /// </summary>
        private Tuple<TableType, TableType> CurrentTableType
        {
            // Maps the tab to its filter pair: 0 main, 1 GLB, 2 analysis, 3 JB. Tab 4 and -1 share
            // JiBiaoDieJiaTableType.
            get
            {
                if (SelectTabIndex == 0)
                {
                    return ZongBiaoTableType;
                }
                else if (SelectTabIndex == 1)
                {
                    return GuoLuBiaoTableType;
                }
                else if (SelectTabIndex == 2)
                {
                    return FenXiBiaoTableType;
                }
                else if (SelectTabIndex == 3)
                {
                    return JiBiaoTableType;
                }
                else
                {
                    return JiBiaoDieJiaTableType;
                }
            }
            // Stores the pair only for tabs 0–3. For any other index the value is dropped, yet
            // SetItemsSelect still runs and does nothing for those tabs.
            set
            {
                if (SelectTabIndex == 0)
                {
                    ZongBiaoTableType = value;
                }
                else if (SelectTabIndex == 1)
                {
                    GuoLuBiaoTableType = value;
                }
                else if (SelectTabIndex == 2)
                {
                    FenXiBiaoTableType = value;
                }
                else if (SelectTabIndex == 3)
                {
                    JiBiaoTableType = value;
                }
                SetItemsSelect();
            }
        }

        /// <summary>
        /// Filter for the main half of the current tab. Setting it keeps Item2, stores a new tuple
        /// and reselects; example: on tab 1, (All, All) becomes (HeJi, All) and the GLB list is
        /// rebuilt from that pair.
        /// </summary>
        public TableType ZhuBiaoTableType
        {
            get
            {
                return this.CurrentTableType.Item1;
            }
            set
            {
                this.CurrentTableType = Tuple.Create(value, this.CurrentTableType.Item2);
                this.RaisePropertyChanged("ZhuBiaoTableType");
            }
        }
        /// <summary>
        /// Filter for the attached half; setting it keeps Item1 and reselects the same way.
        /// </summary>
        public TableType FuBiaoTableType
        {
            get
            {
                return this.CurrentTableType.Item2;
            }
            set
            {
                this.CurrentTableType = Tuple.Create(this.CurrentTableType.Item1, value);
                this.RaisePropertyChanged("FuBiaoTableType");
            }
        }


        /// <summary>
        /// 加载报表数据
        /// </summary>
        internal void LoadBiao()
        {
            // Replaces all three data-backed lists from the data layer, which drops any previous
            // selection. A table whose number contains 附 is marked attached (IsZhuBiao 0) and any
            // other table main (1); SetItemsSelect splits each list on this mark.
            IDALFxb dalFxb = DALResolver.Instance.Resolve<IDALFxb>();
            var allFxbInfos = dalFxb.Select();
            this.FxbSources = new ObservableCollection<PrintItem<ModelFXBInfo>>();
            foreach (var item in allFxbInfos)
            {
                item.IsZhuBiao = (short)(item.FXBBH.Contains("附") ? 0 : 1);
                // With region "00", the local suffix is removed from the record's own title before
                // wrapping, so Name, GroupBH and GroupName all start without it. Later region
                // changes are handled by ResetFenXiBiaoBiaoti1.
                if (this.Dqdm == "00")//国家统计局
                {
                    item.BIAOTI1 = item.BIAOTI1.Replace("(地方)", "");
                }
                this.FxbSources.Add(new PrintItem<ModelFXBInfo>()
                {
                    TResult = item,
                    Sign = item.FXBBH,
                    Name = item.BIAOTI1,
                    GroupBH = item.BIAOTI1,
                    GroupName = item.BIAOTI1
                });

            }
            var fxbView = new ListCollectionView(this.FxbSources);
            fxbView.GroupDescriptions.Add(new PropertyGroupDescription("Sign"));
            this.FxbCollectionView = fxbView;

            IDALZb dalZb = DALResolver.Instance.Resolve<IDALZb>();
            ObservableCollection<ModelZBInfo> allZbInfos = dalZb.SelectAll();
            this.ZbSource = new ObservableCollection<PrintItem<ModelZBInfo>>();
            foreach (var item in allZbInfos)
            {
                item.IsZhuBiao = (short)(item.ZBBH.Contains("附") ? 0 : 1);
                var zbItem = new PrintItem<ModelZBInfo>()
                {
                    TResult = item,
                    Sign = item.ZBBH,
                    GroupBH = item.GroupBH,
                    GroupName = item.GroupName,
                    Name = string.Format("{0} {1}", item.biaoti1, item.LSJBMC)
                };
                // Hooks the core-set check to each main-table item, so the flag can follow
                // selection changes.
                zbItem.OnSelectedChangedHandler += new Action<PrintItem<ModelZBInfo>>(HeXinBiaoSelectedHandler);
                this.ZbSource.Add(zbItem);
            }
            this.ZbCollectionView = new ListCollectionView(this.ZbSource);
            this.ZbCollectionView.GroupDescriptions.Add(new PropertyGroupDescription("GroupBH"));

            // For GLB rows, GroupBH is the table number itself and GroupName the title.
            IDALGlbInfo dalGlb = DALResolver.Instance.Resolve<IDALGlbInfo>();
            ObservableCollection<ModelGLBInfo> allGlbInfos = dalGlb.GetGLBNames();
            this.GlbSource = new ObservableCollection<PrintItem<ModelGLBInfo>>();
            foreach (var item in allGlbInfos)
            {
                item.IsZhuBiao = (short)(item.ZBBH.Contains("附") ? 0 : 1);
                this.GlbSource.Add(new PrintItem<ModelGLBInfo>()
                {
                    TResult = item,
                    Sign = item.ZBBH,
                    GroupBH = item.ZBBH,
                    GroupName = item.biaoti1,
                    Name = string.Format("{0} {1}", item.biaoti1, item.LSJBMC)
                });
            }
        }

        /// <summary>
        /// 重设分析表表头文本
        /// </summary>
        private void ResetFenXiBiaoBiaoti1()
        {
            // Keeps analysis-table titles in line with the region. For "00" the suffix is removed
            // from Name, GroupBH and GroupName. For any other code it is appended to tables whose
            // lower-cased TableName does not start with f7 or f8. The EndsWith check on Name adds
            // it only once: "X" becomes "X(地方)" and stays so on repeated calls. TResult.BIAOTI1 is
            // not touched here.
            if (this.FxbSources == null)
                return;
            if (this.Dqdm == "00")//国家统计局
            {
                foreach (var item in this.FxbSources)
                {
                    item.Name = item.Name.Replace("(地方)", "");
                    item.GroupBH = item.GroupBH.Replace("(地方)", "");
                    item.GroupName = item.GroupName.Replace("(地方)", "");
                }
            }
            else
            {
                foreach (var item in this.FxbSources)
                {
                    var tableName = item.TResult.TableName.ToLower();
                    if (!tableName.StartsWith("f7") && !tableName.StartsWith("f8"))
                    {
                        if (!item.Name.EndsWith("(地方)"))
                        {
                            item.Name += "(地方)";
                            item.GroupBH += "(地方)";
                            item.GroupName += "(地方)";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Relays the command's string argument to subscribers of StringArgCommandHandler. With no
        /// subscriber, the command does nothing.
        /// </summary>
        private void StringArgCommandExecute(string args)
        {
            if (StringArgCommandHandler != null)
            {
                StringArgCommandHandler(args);
            }
        }

        public event Action<string> StringArgCommandHandler;

        public RelayCommand<string> StringArgCommand
        {
            get;
            set;
        }

        /// <summary>
        /// 设置年报单位隶属关系可选性
        /// </summary>
        private void SetGuoLuJiCi()
        {
            // Index 3 is enabled only on tab 1, which overrides whatever the SelectTabIndex switch
            // set.
            if (this.SelectTabIndex == 1)
            {
                this.ParamEnables[3] = true;
            }
            else
            {
                this.ParamEnables[3] = false;
            }
            // The region level decides indexes 5–7. JiaoYuBu and Sheng enable all three and set
            // Sheng. Shi enables 6 and 7 and sets Shi. 州盟, 特别行政区 and 直辖下级 enable only 7 and set
            // Xian. Xian and 中央单位 enable none. Levels not listed leave the option and indexes 5–7
            // unchanged.
            var option = ReporterHelper.RegionOption(this.Dqdm);
            switch (option)
            {
                case RegionAdministrationOptions.JiaoYuBu:
                case RegionAdministrationOptions.Sheng:
                    this.GuoLuJiCiOption = GuoLuJiCiOption.Sheng;
                    this.ParamEnables[5] = true;
                    this.ParamEnables[6] = true;
                    this.ParamEnables[7] = true;
                    break;
                case RegionAdministrationOptions.Shi:
                    this.GuoLuJiCiOption = GuoLuJiCiOption.Shi;
                    this.ParamEnables[5] = false;
                    this.ParamEnables[6] = true;
                    this.ParamEnables[7] = true;
                    break;
                case RegionAdministrationOptions.州盟:
                case RegionAdministrationOptions.特别行政区:
                case RegionAdministrationOptions.直辖下级:
                    this.GuoLuJiCiOption = GuoLuJiCiOption.Xian;
                    this.ParamEnables[5] = false;
                    this.ParamEnables[6] = false;
                    this.ParamEnables[7] = true;
                    break;
                case RegionAdministrationOptions.Xian:
                case RegionAdministrationOptions.中央单位:
                    this.ParamEnables[5] = false;
                    this.ParamEnables[6] = false;
                    this.ParamEnables[7] = false;
                    // For Xian and 中央单位, the option depends on the tab: Xian on tab 2, Xiang on
                    // tabs 0 and 1, and unchanged on any other tab.
                    if (this.SelectTabIndex == 2)
                    {
                        this.GuoLuJiCiOption = GuoLuJiCiOption.Xian;
                    }
                    else if (this.SelectTabIndex == 0 || this.SelectTabIndex == 1)
                    {
                        this.GuoLuJiCiOption = GuoLuJiCiOption.Xiang;
                    }
                    break;
            }
            // The same null swap as in SelectTabIndex, so bindings pick up the in-place edits.
            var yyy = this.ParamEnables;
            this.ParamEnables = null;
            this.ParamEnables = yyy;
        }

        /// <summary>
        /// 勾选核心表汇总表数据
        /// </summary>
        public void SelectZBCoreTable()
        {
            // Ticks exactly the main-table items whose TableName is in the core set and clears the
            // rest, so ZbSource must be loaded. The flag is written after the loop, so it ends
            // true whatever the per-item handler computed meanwhile. Because the flag is set
            // before MoneyUnit, any later unit change on tab 0 is forced back to 0.001.
            this.ZbSource.ForEach(itor =>
            {
                if (ZBHeXinTableNames.Contains(itor.TResult.TableName))
                {
                    itor.IsSelected = true;
                }
                else
                {
                    itor.IsSelected = false;
                }
            });
            IsHeXinBiaoSelected = true;
            MoneyUnit = 0.001;
        }

        private void HeXinBiaoSelectedHandler(PrintItem<ModelZBInfo> info)
        {
            // GetSelectedItems returns a list of main-table items only on tab 0. On other tabs the
            // cast yields null and the flag is cleared.
            var lst = GetSelectedItems() as List<PrintItem<ModelZBInfo>>;
            if (lst == null)
            {
                IsHeXinBiaoSelected = false;
                return;
            }
            bool flag = true;
            // The selection counts as the core set when the counts agree and every selected
            // TableName is in the set. Example with core {A, B, C}: selecting A and B gives 2
            // against 3, so false. Selecting A, B and D fails on D, so false. Selecting A, B and C
            // gives true.
            if (ZBHeXinTableNames.Count == lst.Count)
            {
                foreach (var item in lst)
                {
                    if (!ZBHeXinTableNames.Contains(item.TResult.TableName))
                    {
                        flag = false;
                        break;
                    }
                }
            }
            else
            {
                flag = false;
            }
            IsHeXinBiaoSelected = flag;
        }

        /// <summary>
        /// 设置测量类型相关项的选择情况
        /// </summary>
        private void SetItemsSelect()
        {
            // Clears the active list, then reselects each half: Item1 drives main tables
            // (IsZhuBiao 1) and Item2 attached ones (0). On tabs 0 and 1, All selects the whole
            // half. Otherwise HeJi, ZhongYang and DiFang each add the rows with LSJBDM 0, 1 and 2,
            // and they combine; e.g. HeJi with DiFang selects levels 0 and 2.
            switch (this.SelectTabIndex)
            {
                case 0: ZbSource.ForEach(itor => { itor.IsSelected = false; });
                    List<PrintItem<ModelZBInfo>> lstZhuBiao = ZbSource.FindAll(itor => itor.TResult.IsZhuBiao == 1);
                    if (CurrentTableType.Item1.HasFlag(TableType.All))
                    {
                        lstZhuBiao.ForEach(itor => { itor.IsSelected = true; });
                    }
                    else
                    {
                        if (CurrentTableType.Item1.HasFlag(TableType.HeJi))
                        {
                            lstZhuBiao.ForEach(itor => { if (itor.TResult.LSJBDM == 0) { itor.IsSelected = true; } });
                        }
                        if (CurrentTableType.Item1.HasFlag(TableType.ZhongYang))
                        {
                            lstZhuBiao.ForEach(itor => { if (itor.TResult.LSJBDM == 1) { itor.IsSelected = true; } });
                        }
                        if (CurrentTableType.Item1.HasFlag(TableType.DiFang))
                        {
                            lstZhuBiao.ForEach(itor => { if (itor.TResult.LSJBDM == 2) { itor.IsSelected = true; } });
                        }
                    }





                    List<PrintItem<ModelZBInfo>> lstFuBiao = ZbSource.FindAll(itor => itor.TResult.IsZhuBiao == 0);
                    if (CurrentTableType.Item2.HasFlag(TableType.All))
                    {
                        lstFuBiao.ForEach(itor => { itor.IsSelected = true; });
                    }
                    else
                    {
                        if (CurrentTableType.Item2.HasFlag(TableType.HeJi))
                        {
                            lstFuBiao.ForEach(itor => { if (itor.TResult.LSJBDM == 0) { itor.IsSelected = true; } });
                        }
                        if (CurrentTableType.Item2.HasFlag(TableType.ZhongYang))
                        {
                            lstFuBiao.ForEach(itor => { if (itor.TResult.LSJBDM == 1) { itor.IsSelected = true; } });
                        }
                        if (CurrentTableType.Item2.HasFlag(TableType.DiFang))
                        {
                            lstFuBiao.ForEach(itor => { if (itor.TResult.LSJBDM == 2) { itor.IsSelected = true; } });
                        }
                    }
                    break;
                case 1: GlbSource.ForEach(itor => { itor.IsSelected = false; });
                    List<PrintItem<ModelGLBInfo>> lstGluZhuBiao = GlbSource.FindAll(itor => itor.TResult.IsZhuBiao == 1);
                    if (CurrentTableType.Item1.HasFlag(TableType.All))
                    {
                        lstGluZhuBiao.ForEach(itor => { itor.IsSelected = true; });
                    }
                    else
                    {
                        if (CurrentTableType.Item1.HasFlag(TableType.HeJi))
                        {
                            lstGluZhuBiao.ForEach(itor => { if (itor.TResult.LSJBDM == 0) { itor.IsSelected = true; } });
                        }
                        if (CurrentTableType.Item1.HasFlag(TableType.ZhongYang))
                        {
                            lstGluZhuBiao.ForEach(itor => { if (itor.TResult.LSJBDM == 1) { itor.IsSelected = true; } });
                        }
                        if (CurrentTableType.Item1.HasFlag(TableType.DiFang))
                        {
                            lstGluZhuBiao.ForEach(itor => { if (itor.TResult.LSJBDM == 2) { itor.IsSelected = true; } });
                        }
                    }
                    List<PrintItem<ModelGLBInfo>> lstGluFuBiao = GlbSource.FindAll(itor => itor.TResult.IsZhuBiao == 0);
                    if (CurrentTableType.Item2.HasFlag(TableType.All))
                    {
                        lstGluFuBiao.ForEach(itor => { itor.IsSelected = true; });
                    }
                    else
                    {
                        if (CurrentTableType.Item2.HasFlag(TableType.HeJi))
                        {
                            lstGluFuBiao.ForEach(itor => { if (itor.TResult.LSJBDM == 0) { itor.IsSelected = true; } });
                        }
                        if (CurrentTableType.Item2.HasFlag(TableType.ZhongYang))
                        {
                            lstGluFuBiao.ForEach(itor => { if (itor.TResult.LSJBDM == 1) { itor.IsSelected = true; } });
                        }
                        if (CurrentTableType.Item2.HasFlag(TableType.DiFang))
                        {
                            lstGluFuBiao.ForEach(itor => { if (itor.TResult.LSJBDM == 2) { itor.IsSelected = true; } });
                        }
                    }
                    break;
                // Analysis tables have no LSJBDM filter. Any of the four flags selects the whole
                // half.
                case 2: FxbSources.ForEach(itor => { itor.IsSelected = false; });
                    List<PrintItem<ModelFXBInfo>> lstFenXiZhuBiao = FxbSources.FindAll(itor => itor.TResult.IsZhuBiao == 1);
                    if (CurrentTableType.Item1.HasFlag(TableType.All) ||
                        CurrentTableType.Item1.HasFlag(TableType.HeJi) ||
                        CurrentTableType.Item1.HasFlag(TableType.ZhongYang) ||
                        CurrentTableType.Item1.HasFlag(TableType.DiFang))
                    {
                        lstFenXiZhuBiao.ForEach(itor => { itor.IsSelected = true; });
                    }
                    List<PrintItem<ModelFXBInfo>> lstFenXiFuBiao = FxbSources.FindAll(itor => itor.TResult.IsZhuBiao == 0);
                    if (CurrentTableType.Item2.HasFlag(TableType.All) ||
                        CurrentTableType.Item2.HasFlag(TableType.HeJi) ||
                        CurrentTableType.Item2.HasFlag(TableType.ZhongYang) ||
                        CurrentTableType.Item2.HasFlag(TableType.DiFang))
                    {
                        lstFenXiFuBiao.ForEach(itor => { itor.IsSelected = true; });
                    }
                    break;
                // Tabs 3, 4 and -1 keep their selection untouched.
                default: break;
            }
        }

        /// <summary>
        /// 获取用户选择的报表
        /// </summary>
        /// <returns>返回选中的报表--类型(ModelZBInfo、ModelGLBInfo、ModelFXBInfo)</returns>
        internal System.Collections.IList GetSelectedItems(bool isPreview = false)
        {
            // Returns a new list of the selected items for the current tab: ModelZBInfo,
            // ModelGLBInfo or ModelFXBInfo wrappers, or string-coded rows on tabs 3 and 4. It
            // returns null for a tab index outside 0–4.
            switch (SelectTabIndex)
            {
                case 0://主指标表
                    return ZbSource.FindAll(itor => itor.IsSelected);
                case 1://国路表
                    return GlbSource.FindAll(itor => itor.IsSelected);
                case 2://分析表
                    return FxbSources.FindAll(itor => itor.IsSelected);
                case 3://基财表
                    // For print or export, choosing a JB sub-table also ticks its parent: j1_2f2
                    // brings j1_2, j1_3f2 brings j1_3, j2_2f brings j2_2, and j2_3f brings j2_3.
                    // These ticks stay set in JBSource afterwards. Preview returns only the user's
                    // own ticks, and j1_2f1 and j1_3f1 pull in nothing.
                    if (!isPreview)//打印或者是导出
                    {
                        var j12f2 = JBSource.FindAll(itor => itor.TResult == "j1_2f2" && itor.IsSelected);//需要将其他两个表带上
                        if (j12f2 != null && j12f2.Count > 0)
                        {
                            var j12 = JBSource.FindAll(a => a.TResult == "j1_2");
                            j12.ForEach(x => x.IsSelected = true);
                        }
                        var j13f2 = JBSource.FindAll(itor => itor.TResult == "j1_3f2" && itor.IsSelected);//需要将其他两个表带上
                        if (j13f2 != null && j13f2.Count > 0)
                        {
                            var j13 = JBSource.FindAll(a => a.TResult == "j1_3");
                            j13.ForEach(x => x.IsSelected = true);
                        }
                        var j22f = JBSource.FindAll(itor => itor.TResult == "j2_2f" && itor.IsSelected);//需要将其他两个表带上
                        if (j22f != null && j22f.Count > 0)
                        {
                            var j22 = JBSource.FindAll(a => a.TResult == "j2_2");
                            j22.ForEach(x => x.IsSelected = true);
                        }
                        var j23f = JBSource.FindAll(itor => itor.TResult == "j2_3f" && itor.IsSelected);//需要将其他两个表带上
                        if (j23f != null && j23f.Count > 0)
                        {
                            var j23 = JBSource.FindAll(a => a.TResult == "j2_3");
                            j23.ForEach(x => x.IsSelected = true);
                        }
                    }
                    return JBSource.FindAll(itor => itor.IsSelected);
                case 4://定级
                    return DJSource.FindAll(itor => itor.IsSelected);

                default:
                    return null;
            }
        }

        public void Unload()
        {
        }

        /// <summary>
        /// 将用户选择的隶属关系代码转换为编码数组
        /// </summary>
        /// <returns>隶属关系编码数组</returns>
        public short[] GetLSGXShortList()
        {
            // Parses LSGXDMS into shorts and returns null when it is empty. Example: " 1,2, 3 "
            // trims to "1,2, 3", splits into "1", "2" and " 3", and converts to {1, 2, 3}, since
            // Convert.ToInt16 accepts surrounding spaces. An empty piece or a non-number throws
            // FormatException, and a value outside the short range throws OverflowException.
            if (string.IsNullOrEmpty(this.LSGXDMS))
                return null;

            var LSGX = this.LSGXDMS.Trim().Split(',');
            if (LSGX == null || LSGX.Length == 0)
                return null;

            var list = new short[LSGX.Length];
            for (int i = 0; i < LSGX.Length; i++)
            {
                list[i] = Convert.ToInt16(LSGX[i]);
            }
            return list;

        }
        /// <summary>
        /// 参数选择项可见性
        /// </summary>
        private bool[] _ParamEnables = new bool[] { true, true, true, true, true, true, true, true };
        /// <summary>
        /// Eight enable flags for the option controls, all starting true. SelectTabIndex sets
        /// indexes 0–4 per tab, and SetGuoLuJiCi sets 3 and 5–7.
        /// </summary>
        public bool[] ParamEnables
        {
            get { return _ParamEnables; }
            set
            {
                _ParamEnables = value;
                this.Notify("ParamEnables");
            }
        }

        #endregion
    }
}
