/*
 * Drives a DevExpress grid that lists the saved records of one selected report, filtered by the
 * DQDM, LSGXDM and XXLBDM values typed by the user. The constructor builds two lookup tables keyed
 * by the report's display name, wires the RelayCommands, takes cell templates from the grid's
 * resources and seeds DQDM from the logged-in account. TableName is derived from ReportName on
 * every read, so a report change must happen before SetColumns builds the columns from the report
 * mapping and before one of the loaders runs. Each loader fetches a DataTable on a background
 * thread and binds it to the grid through the Dispatcher. Total, freeze, delete, export and print
 * all work on that bound table or on the grid's TableView.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Beldevo.Common.Validation;
using IxvoLia.Common.Validation;
using Beldevo.Configuration;
using Beldevo.DataAccess;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using Beldevo.Model;
using Beldevo.Model._2015;
using Beldevo.DataAccess.Code;
using log4net;
using GemBox.Spreadsheet;
using DevExpress.XtraPrinting;
using IxvoLia.Model;
using ModelRegionInfo = Beldevo.Model._2015.ModelRegionInfo;
using ModelSchoolInfo = Beldevo.Model._2015.ModelSchoolInfo;

namespace Beldevo.Module2015.ksxx
{
    /// <summary>
    /// 2015快速信息表ViewModel
    /// </summary>
    public class KsxxViewModel_2015 : ViewModelBase
    {
        /// <summary>
        /// One logger shared by every instance; print, export, delete, load and column-building
        /// failures are written here.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(KsxxViewModel_2015));

        #region 属性定义
        /// <summary>
        /// 填报年度
        /// </summary>
        private int _Year = 2015;
        /// <summary>
        /// Plain notifying property with a default of 2015; SetColumns reads the year from
        /// UserContext.Instance.CurrentYear instead of this value.
        /// </summary>
        public int Year
        {
            get { return _Year; }
            set
            {
                _Year = value;
                RaisePropertyChanged("Year");
            }
        }
        /// <summary>
        /// 表名列表
        /// </summary>
        private Dictionary<string, string> _TableNamesDictionary;

        /// <summary>
        /// 快速信息表对应的数据源的数据列名称集合
        /// </summary>
        private Dictionary<string, List<string>> _ColumnsDictionary;

        /// <summary>
        /// 地区代码验证
        /// </summary>
        private RegionCodeValidation dqdmValidation;

        /// <summary>
        /// 地区代码
        /// </summary>
        private string _DQDM;
        /// <summary>
        /// DQMC is cleared before any check, so a rejected or empty value never keeps the name of
        /// an earlier valid one.
        /// </summary>
        public string DQDM
        {
            get { return _DQDM; }
            set
            {
                _DQDM = value;
                DQMC = string.Empty;
                if (!string.IsNullOrEmpty(_DQDM))
                {
                    if (dqdmValidation == null)
                    {
                        dqdmValidation = new RegionCodeValidation();
                    }
                    // The account's own DQDM is handed to the validator before every check, so the
                    // entered value is always judged against the current account rather than one
                    // cached earlier.
                    dqdmValidation.DQDM = UserContext.Instance.Account.DQDM;
                    if (!dqdmValidation.Validate(_DQDM))
                    {
                        SetDataError("DQDM", dqdmValidation.Message);
                    }
                    else
                    {
                        // A passing validation clears the error first, but SetDQMC may set it
                        // again when the database has no exact match for the value.
                        ClearDataError("DQDM");
                        //load 地区名称
                        SetDQMC(_DQDM);
                    }
                }
                else
                {
                    // Empty or null input skips both the validator and the name lookup, so DQMC
                    // stays empty and only this message is recorded.
                    this["DQDM"] = "地区代码不能为空";
                }
                RaisePropertyChanged("DQDM");
            }
        }

        /// <summary>
        /// 地区名称
        /// </summary>
        private string _DQMC;
        public string DQMC
        {
            get { return _DQMC; }
            set
            {
                _DQMC = value;
                RaisePropertyChanged("DQMC");
            }
        }

        /// <summary>
        /// 暂时取消隶属关系代码的验证
        /// </summary>
        public bool SuspendLSGXDMValidation { get; set; }

        /// <summary>
        /// 隶属关系代码验证
        /// </summary>
        private LSGXDMValidation lsgxdmValidation;

        /// <summary>
        /// 隶属关系代码
        /// </summary>
        private string _LSGXDM;
        /// <summary>
        /// While SuspendLSGXDMValidation is true any text is accepted, the error is cleared and no
        /// name lookup happens, so LSGXMC stays empty; the loaders later split this same string on
        /// ';' to build their filter.
        /// </summary>
        public string LSGXDM
        {
            get { return _LSGXDM; }
            set
            {
                _LSGXDM = value;
                LSGXMC = string.Empty;
                if (!SuspendLSGXDMValidation)
                {
                    if (lsgxdmValidation == null)
                    {
                        lsgxdmValidation = new LSGXDMValidation();
                    }
                    //不允许隶属关系代码为空
                    if (lsgxdmValidation.Validate(value))
                    {
                        //隶属关系代码验证通过
                        this["LSGXDM"] = null;//恢复正常
                        // SetLSGXMC can overwrite the just-cleared error with its own message when
                        // the database has no record for the code.
                        SetLSGXMC(value);
                    }
                    else
                    {
                        //隶属关系代码不正确(验证有错误)
                        this["LSGXDM"] = lsgxdmValidation.Message;
                    }
                }
                else
                {
                    //隶属关系代码验证通过(不作验证)
                    this["LSGXDM"] = null;//恢复正常
                }
                RaisePropertyChanged("LSGXDM");
            }
        }

        /// <summary>
        /// 隶属关系名称
        /// </summary>
        private string _LSGXMC;
        public string LSGXMC
        {
            get { return _LSGXMC; }
            set
            {
                _LSGXMC = value;
                RaisePropertyChanged("LSGXMC");
            }
        }

        /// <summary>
        /// 暂时取消学校类别代码的验证
        /// </summary>
        public bool SuspendXXLBDMValidation { get; set; }

        /// <summary>
        /// 学校类别代码验证
        /// </summary>
        private XXLBDMValidation xxlbdmValidation;

        /// <summary>
        /// 学校类别代码
        /// </summary>
        private string _XXLBDM;
        /// <summary>
        /// Works the same way as LSGXDM: the name is cleared first, and SuspendXXLBDMValidation
        /// bypasses both the validator and the XXLBMC lookup.
        /// </summary>
        public string XXLBDM
        {
            get { return _XXLBDM; }
            set
            {
                _XXLBDM = value;
                XXLBMC = string.Empty;
                if (!SuspendXXLBDMValidation)
                {
                    if (xxlbdmValidation == null)
                    {
                        xxlbdmValidation = new XXLBDMValidation();
                    }
                    //不允许学校类别代码为空
                    if (xxlbdmValidation.Validate(value))
                    {
                        //学校类别代码验证通过
                        this["XXLBDM"] = null;//恢复正常
                        SetXXLBMC(value);
                    }
                    else
                    {
                        //学校类别代码不正确(验证有错误)
                        this["XXLBDM"] = xxlbdmValidation.Message;
                    }
                }
                else
                {
                    //学校类别代码验证通过(不作验证)
                    this["XXLBDM"] = null;//恢复正常
                }
                RaisePropertyChanged("XXLBDM");
            }
        }

        /// <summary>
        /// 学校类别名称
        /// </summary>
        private string _XXLBMC;
        public string XXLBMC
        {
            get { return _XXLBMC; }
            set
            {
                _XXLBMC = value;
                RaisePropertyChanged("XXLBMC");
            }
        }

        /// <summary>
        /// 当前选中的ModelRegionInfo数据表中的对象
        /// </summary>
        private ModelRegionInfo _SelectedRegionInfo;
        /// <summary>
        /// Raises no change notification; SetDQMC uses it as a cache and only reloads it from the
        /// database when its DQDM differs from the code being set.
        /// </summary>
        public ModelRegionInfo SelectedRegionInfo
        {
            get { return _SelectedRegionInfo; }
            set { _SelectedRegionInfo = value; }
        }

        /// <summary>
        /// 报表名称
        /// </summary>
        private string _ReportName = "教财基1-1表";
        /// <summary>
        /// The combo-box handler writes the backing field directly, so choosing a report there
        /// changes TableName without raising ReportName's PropertyChanged; only a direct assignment
        /// to this property notifies.
        /// </summary>
        public string ReportName
        {
            get { return _ReportName; }
            set
            {
                _ReportName = value;
                RaisePropertyChanged("ReportName");
            }
        }

        /// <summary>
        /// 原报表名称
        /// </summary>
        private string _OldReportName = "教财基1-1表";
        public string OldReportName
        {
            get { return _OldReportName; }
            set
            {
                _OldReportName = value;
                RaisePropertyChanged("OldReportName");
            }
        }

        /// <summary>
        /// 报表列编号
        /// </summary>
        private string _ReportColumnNum = "01";
        /// <summary>
        /// Two-digit column number such as "03"; SetColumns converts it with Convert.ToInt16 to 3
        /// and keeps only data cells whose OrgPosition[1] equals that number.
        /// </summary>
        public string ReportColumnNum
        {
            get { return _ReportColumnNum; }
            set
            {
                _ReportColumnNum = value;
                RaisePropertyChanged("ReportColumnNum");
            }
        }

        /// <summary>
        /// 表名
        /// </summary>
        private string _TableName = string.Empty;
        /// <summary>
        /// Recomputed from ReportName on every read: "教财基2-3附表" maps to "j2_3f". If ReportName is
        /// not a key, the last value found is returned again, which starts as an empty string.
        /// </summary>
        public string TableName
        {
            get
            {
                if (_TableNamesDictionary != null)
                {
                    if (_TableNamesDictionary.ContainsKey(ReportName))
                    {
                        _TableName = _TableNamesDictionary[ReportName];
                    }
                }
                return _TableName;
            }
        }

        /// <summary>
        /// 列项集合
        /// </summary>
        private List<string> _ColumnItems;
        /// <summary>
        /// Holds the very List instance stored in the columns dictionary, because assigning a List
        /// copies only the reference, so changing this list also changes the dictionary's entry for
        /// the report.
        /// </summary>
        public List<string> ColumnItems
        {
            get { return _ColumnItems; }
            set
            {
                _ColumnItems = value;
                RaisePropertyChanged("ColumnItems");
            }
        }

        /// <summary>
        /// 完中拆分按钮内容文本
        /// </summary>
        private string _CFButtonContent = "显示完中拆分";
        /// <summary>
        /// This caption and the other button captions and enabled flags below are only stored and
        /// announced here; no method in this class changes them.
        /// </summary>
        public string CFButtonContent
        {
            get { return _CFButtonContent; }
            set
            {
                _CFButtonContent = value;
                RaisePropertyChanged("CFButtonContent");
            }
        }

        /// <summary>
        /// 非同级拆分按钮内容文本
        /// </summary>
        private string _GJCFButtonContent = "显示非同级拆分";
        public string GJCFButtonContent
        {
            get { return _GJCFButtonContent; }
            set
            {
                _GJCFButtonContent = value;
                RaisePropertyChanged("GJCFButtonContent");
            }
        }

        /// <summary>
        /// 非同级拆分按钮是否可用
        /// </summary>
        private bool _IsGJCFButtonEnabled;
        public bool IsGJCFButtonEnabled
        {
            get { return _IsGJCFButtonEnabled; }
            set
            {
                _IsGJCFButtonEnabled = value;
                RaisePropertyChanged("IsGJCFButtonEnabled");
            }
        }

        /// <summary>
        /// 完中拆分按钮是否可用
        /// </summary>
        private bool _IsZXXCFButtonEnabled;
        public bool IsZXXCFButtonEnabled
        {
            get { return _IsZXXCFButtonEnabled; }
            set
            {
                _IsZXXCFButtonEnabled = value;
                RaisePropertyChanged("IsZXXCFButtonEnabled");
            }
        }
        #endregion

        #region 内部委托的相关操作

        /// <summary>
        /// String参数委托事件，当有报表内容加载设定时引发此事件
        /// </summary>
        public event Action<string> StringArgCommandHandler;
        /// <summary>
        /// Forwards its string argument unchanged to StringArgCommandHandler subscribers; with no
        /// subscriber the command does nothing.
        /// </summary>
        public RelayCommand<string> StringArgCommand
        {
            get;
            set;
        }

        /// <summary>
        /// 用于报表名称下拉列表改变时引发相关事件
        /// </summary>
        public RelayCommand<SelectionChangedEventArgs> CommandReportNameSelectionChanged
        {
            get;
            set;
        }

        /// <summary>
        /// 报表名称改变完毕时引发
        /// </summary>
        public event Action ReportNameChanged;
        #endregion

        /// <summary>
        /// 表格数据控件
        /// </summary>
        public GridControl CurrentGridControl
        {
            get;
            set;
        }

        /// <summary>
        /// 当前选择的行
        /// </summary>
        public DataRowView SelectedRow
        {
            // Null when there is no grid, no selection, or when the selected item is not a
            // DataRowView, because the as-cast yields null in that last case.
            get
            {
                if (CurrentGridControl != null && CurrentGridControl.SelectedItem != null)
                {
                    return CurrentGridControl.SelectedItem as DataRowView;
                }
                return null;
            }
        }

        /// <summary>
        /// 固定列内容文本
        /// </summary>
        private string _FixedContent = "取消冻结";
        /// <summary>
        /// FixColumn compares this text with "取消冻结" to decide the next state, so the caption also
        /// serves as the freeze flag and must keep exactly these two values.
        /// </summary>
        public string FixedContent
        {
            get { return _FixedContent; }
            set
            {
                _FixedContent = value;
                RaisePropertyChanged("FixedContent");
            }
        }

        /// <summary>
        /// 是否包含万中拆分单位
        /// </summary>
        private bool _ContainsWanZhongCF;
        public bool ContainsWanZhongCF
        {
            get { return _ContainsWanZhongCF; }
            set
            {
                _ContainsWanZhongCF = value;
            }
        }

        /// <summary>
        /// 控制是否显示加载提示
        /// </summary>
        private bool _IsLoadingVisible;
        /// <summary>
        /// Each loader and the Excel export set this to true on the calling thread and set it back
        /// to false in a finally block once their work ends.
        /// </summary>
        public bool IsLoadingVisible
        {
            get { return _IsLoadingVisible; }
            set { _IsLoadingVisible = value; RaisePropertyChanged("IsLoadingVisible"); }
        }

        /// <summary>
        /// 加载提示内容文本
        /// </summary>
        private string _LoadingTipContent = "正在处理......";
        public string LoadingTipContent
        {
            get { return _LoadingTipContent; }
            set { _LoadingTipContent = value; RaisePropertyChanged("LoadingTipContent"); }
        }

        /// <summary>
        /// 合计值
        /// </summary>
        private long _Total = 0;
        /// <summary>
        /// Filled by GetTotal with the sum of the clicked column; it is reset to 0 before every
        /// sum.
        /// </summary>
        public long Total
        {
            get { return _Total; }
            set
            {
                _Total = value; RaisePropertyChanged("Total");
            }
        }

        /// <summary>
        /// 当修改表格内行对应的数据时发生事件(行数据将通过事件传递)
        /// </summary>
        public event Action<DataRowView> OnModifyHandler;

        #region [ 命令 ]

        /// <summary>
        /// 列固定命令
        /// </summary>
        public RelayCommand<string> CommandColumnFixed
        {
            get;
            set;
        }

        /// <summary>
        /// 刷新命令
        /// </summary>
        public RelayCommand<string> CommandRefresh
        {
            get;
            set;
        }

        /// <summary>
        /// 修改命令
        /// </summary>
        public RelayCommand<string> CommandModify
        {
            get;
            set;
        }

        /// <summary>
        /// 删除命令
        /// </summary>
        public RelayCommand<string> CommandDelete
        {
            get;
            set;
        }

        /// <summary>
        /// Excel导出命令
        /// </summary>
        public RelayCommand<string> CommandExportExcel
        {
            get;
            set;
        }

        /// <summary>
        /// 鼠标双击事件命令
        /// </summary>
        public RelayCommand<MouseButtonEventArgs> CommandMouseDoubleClickRow
        {
            get;
            set;
        }

        /// <summary>
        /// 打印命令
        /// </summary>
        public RelayCommand<string> CommandPrint
        {
            get;
            set;
        }

        /// <summary>
        /// 列头点击事件命令
        /// </summary>
        public RelayCommand<ColumnHeaderClickEventArgs> CommandColumnHeaderClick
        {
            get;
            set;
        }

        /// <summary>
        /// 表格鼠标左键按下事件
        /// </summary>
        public RelayCommand CommandTableViewMouseDown
        {
            get;
            set;
        }
        #endregion

        #region [ 构造函数 ]
        /// <summary>
        /// 初始化主页面DataContext，负责主页面数据访问调度（构造函数）
        /// </summary>
        public KsxxViewModel_2015(GridControl gridCtrl)
        {
            // Both dictionaries have to exist before ColumnItems is looked up below, otherwise
            // that lookup would fail on a null dictionary.
            InitTableNamesDictionary();
            InitColumnsDictionary();
            StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
            CommandReportNameSelectionChanged = new RelayCommand<SelectionChangedEventArgs>(ReportNameSelectionChanged);
            // With the default report "教财基1-1表" this gives the list { "01" }, which matches the
            // default ReportColumnNum.
            ColumnItems = _ColumnsDictionary[_ReportName];
            CurrentGridControl = gridCtrl;

            CommandColumnFixed = new RelayCommand<string>(FixColumn);
            CommandRefresh = new RelayCommand<string>(LoadRowsData);
            CommandModify = new RelayCommand<string>(Modify);
            CommandDelete = new RelayCommand<string>(Delete);
            CommandExportExcel = new RelayCommand<string>(ExportExcel);
            CommandMouseDoubleClickRow = new RelayCommand<MouseButtonEventArgs>(MouseDoubleClickRow);
            CommandPrint = new RelayCommand<string>(PrintTableView);
            // A click on a column header starts a sum over that column rather than only sorting
            // it.
            CommandColumnHeaderClick = new RelayCommand<ColumnHeaderClickEventArgs>(GetTotal);

            DevExpress.Xpf.Core.ThemeManager.SetTheme(gridCtrl, DevExpress.Xpf.Core.Theme.DXStyle);

            //加载单元模板样式
            _dataTemplateTextAlignmentRight = CurrentGridControl.FindResource("CellDataTemplateTextAlignmentRight") as DataTemplate;
            // FindResource throws when a key is missing from the grid's resources; the as-casts
            // give null when a resource exists but has another type. SetColumnFixed(true) later
            // assigns these templates to columns.
            _dataTemplateTextAlignmentLeft = CurrentGridControl.FindResource("CellDataTemplateTextAlignmentLeft") as DataTemplate;
            _dataTemplateSelector = CurrentGridControl.FindResource("cellTS") as DataTemplateSelector;

            if (UserContext.Instance.Account != null)
            {
                // Goes through the DQDM setter, so validation and the DQMC lookup run during
                // construction, after the commands and templates are ready.
                DQDM = UserContext.Instance.Account.DQDM;
            }
        }
        #endregion

        #region [ UI命令 ]

        /// <summary>
        /// 初始化表名字典
        /// </summary>
        private void InitTableNamesDictionary()
        {
            // Keys must equal the ComboBoxItem text exactly. Values that start with "j1" or "j2"
            // pick the school queries in LoadRowsData and the school delete in Delete; any other
            // value goes down the non-school path. Add throws on a duplicate key.
            _TableNamesDictionary = new Dictionary<string, string>();
            _TableNamesDictionary.Add("教财基1-1表", "j1_1");
            _TableNamesDictionary.Add("教财基1-2表", "j1_2");
            _TableNamesDictionary.Add("教财基1-2附表1", "j1_2f1");
            _TableNamesDictionary.Add("教财基1-2附表2", "j1_2f2");
            _TableNamesDictionary.Add("教财基1-3表", "j1_3");
            _TableNamesDictionary.Add("教财基1-3附表1", "j1_3f1");
            _TableNamesDictionary.Add("教财基1-3附表2", "j1_3f2");
            _TableNamesDictionary.Add("教财基1-4表", "j1_4");
            _TableNamesDictionary.Add("教财基2-1表", "j2_1");
            _TableNamesDictionary.Add("教财基2-2表", "j2_2");
            _TableNamesDictionary.Add("教财基2-2附表", "j2_2f");
            _TableNamesDictionary.Add("教财基2-3表", "j2_3");
            _TableNamesDictionary.Add("教财基2-3附表", "j2_3f");
            _TableNamesDictionary.Add("教财基2-4表", "j2_4");
            _TableNamesDictionary.Add("教财基3表", "j3");
            _TableNamesDictionary.Add("教财基4表", "j4");
            _TableNamesDictionary.Add("教财基5表", "j5");
            _TableNamesDictionary.Add("教财基补表", "jb");
        }

        /// <summary>
        /// 初始化数据列字典
        /// </summary>
        private void InitColumnsDictionary()
        {
            // Uses the same 18 keys as the table-name dictionary. ReportNameSelectionChanged
            // indexes this with [], so a report name added there but not here would throw
            // KeyNotFoundException.
            _ColumnsDictionary = new Dictionary<string, List<string>>();
            _ColumnsDictionary.Add("教财基1-1表", new List<string>() { "01" });
            _ColumnsDictionary.Add("教财基1-2表", new List<string>() { "01" });
            _ColumnsDictionary.Add("教财基1-2附表1", new List<string>() { "01", "02", "03" });
            _ColumnsDictionary.Add("教财基1-2附表2", new List<string>() { "01" });
            _ColumnsDictionary.Add("教财基1-3表", new List<string>() { "01", "02", "03", "04", "05" });
            _ColumnsDictionary.Add("教财基1-3附表1", new List<string>() { "01", "02", "03", "04", "05", "06" });
            _ColumnsDictionary.Add("教财基1-3附表2", new List<string>() { "01", "02", "03", "04" });
            _ColumnsDictionary.Add("教财基1-4表", new List<string>() { "01", "02" });
            _ColumnsDictionary.Add("教财基2-1表", new List<string>() { "01" });
            _ColumnsDictionary.Add("教财基2-2表", new List<string>() { "01" });
            _ColumnsDictionary.Add("教财基2-2附表", new List<string>() { "01" });
            _ColumnsDictionary.Add("教财基2-3表", new List<string>() { "01", "02", "03", "04", "05" });
            _ColumnsDictionary.Add("教财基2-3附表", new List<string>() { "01", "02", "03", "04" });
            _ColumnsDictionary.Add("教财基2-4表", new List<string>() { "01", "02" });
            _ColumnsDictionary.Add("教财基3表", new List<string>() { "01" });
            _ColumnsDictionary.Add("教财基4表", new List<string>() { "01" });
            _ColumnsDictionary.Add("教财基5表", new List<string>() { "01" });
            _ColumnsDictionary.Add("教财基补表", new List<string>() { "01" });
        }
        #endregion

        #region [ 事件方法 ]

        /// <summary>
        /// 报表名称下拉列表改变时触发
        /// </summary>
        /// <param name="e">事件参数</param>
        private void ReportNameSelectionChanged(SelectionChangedEventArgs e)
        {
            // Every guard returns silently and leaves the current report unchanged; the selected
            // item must be a ComboBoxItem whose Content supplies the report name.
            if (e == null)
            {
                return;
            }
            var combo = e.OriginalSource as ComboBox;
            if (combo == null || combo.SelectedItem == null)
            {
                return;
            }
            var item = combo.SelectedItem as ComboBoxItem;
            if (item == null || item.Content == null)
            {
                return;
            }
            //设置ReportName
            _ReportName = item.Content.ToString();
            // Picking "教财基1-3表" sets ColumnItems to 01 through 05, and the lines below then reset
            // ReportColumnNum to "01".
            ColumnItems = _ColumnsDictionary[_ReportName];
            //默认选中集合的第一项
            if (ColumnItems != null && ColumnItems.Count > 0)
            {
                ReportColumnNum = ColumnItems[0];
            }
            // Raised last, so handlers already see the new TableName, ColumnItems and
            // ReportColumnNum when they rebuild columns or reload rows.
            if (ReportNameChanged != null)
            {
                ReportNameChanged();
            }
        }

        /// <summary>
        /// String参数命令处理函数
        /// </summary>
        /// <param name="args"></param>
        private void StringArgCommandExecute(string args)
        {
            if (StringArgCommandHandler != null)
            {
                StringArgCommandHandler(args);
            }
        }

        /// <summary>
        /// 设置隶属关系名称
        /// </summary>
        /// <param name="lsgxdm"></param>
        private void SetLSGXMC(string lsgxdm)
        {
            if (string.IsNullOrEmpty(lsgxdm))
            {
                this["LSGXDM"] = null;//恢复正常
                return;
            }
            // The DAL is resolved on every call; if it cannot be resolved, the error state set by
            // the caller is left as it is. Int16.Parse throws for text that is not a whole number
            // between -32768 and 32767, and the exception leaves the LSGXDM setter.
            var dalLsgxdm = DALResolver.Instance.Resolve<Beldevo.DataAccess.Lsgxdm.IDALLsgxdm>();
            if (dalLsgxdm != null)
            {
                ModelLsgxdmInfo info = dalLsgxdm.Select(Int16.Parse(lsgxdm));
                if (info != null)
                {
                    LSGXMC = info.LSGXMC;
                    this["LSGXDM"] = null;//恢复正常
                }
                else
                {
                    this["LSGXDM"] = "隶属关系代码错误";
                }
            }
        }

        /// <summary>
        /// 设置学校类别名称
        /// </summary>
        /// <param name="xxlbdm"></param>
        private void SetXXLBMC(string xxlbdm)
        {
            if (string.IsNullOrEmpty(xxlbdm))
            {
                this["XXLBDM"] = null;//恢复正常
                return;
            }
            var dalXxlbdm = DALResolver.Instance.Resolve<Beldevo.DataAccess.Xxlbdm.IDALXxlbdm>();
            if (dalXxlbdm != null)
            {
                // Same lookup as SetLSGXMC: the parsed short code selects one record, its name
                // fills XXLBMC, and no record means the error text is set.
                ModelXxlbdmInfo info = dalXxlbdm.Select(Int16.Parse(xxlbdm));
                if (info != null)
                {
                    XXLBMC = info.XXLBMC;
                    this["XXLBDM"] = null;//恢复正常
                }
                else
                {
                    this["XXLBDM"] = "学校类别代码错误";
                }
            }
        }

        /// <summary>
        /// 设置地区名称
        /// </summary>
        /// <param name="dqdm"></param>
        private void SetDQMC(string dqdm)
        {
            // An unresolved DAL leaves DQMC empty, since the DQDM setter cleared it first.
            var dal = DALResolver.Instance.Resolve<Beldevo.DataAccess.Region.IDALRegion>();
            if (dal == null)
            {
                return;
            }
            //获取DQDM所有符合要求的地区代码
            var dqdmNames = dal.SelectRegionNamesStartWith(dqdm, false);
            if (dqdmNames != null && dqdmNames.Count > 0)
            {
                // The prefix query can return codes that only start with dqdm, so an exact
                // case-insensitive match on Key1 is required before the value is accepted.
                if (!dqdmNames.Exists(item => string.Compare(item.Key1, dqdm, true) == 0))
                {
                    SetDataError("DQDM", "地区代码错误");
                    DQMC = string.Empty;
                    return;
                }
                if (SelectedRegionInfo == null ||
                    string.Compare(SelectedRegionInfo.DQDM, dqdm, true) != 0)
                {
                    //初始化SelectedRegionInfo
                    SelectedRegionInfo = dal.Select(dqdm, false, "regioninfo", "");
                }
                string tempDqdm = string.Empty;
                // The name is the last entry of the comma-joined Key2 list: Key2 values "A", "B",
                // "C" give "A,B,C,", which is trimmed to "A,B,C" and split, so DQMC becomes "C". A
                // Key2 that itself holds a comma contributes only its last part.
                dqdmNames.ForEach(item => tempDqdm = tempDqdm + item.Key2 + ",");
                string[] names = tempDqdm.TrimEnd(new char[] { ',' }).Split(",".ToCharArray());
                DQMC = names[names.Length - 1];
                ClearDataError("DQDM");
            }
            else
            {
                SetDataError("DQDM", "地区代码错误");
                DQMC = string.Empty;
            }
        }

        /// <summary>
        /// 表格视图鼠标左键按下时
        /// </summary>
        private void TableViewMouseDown()
        {
            this.Total = 0;
        }


        /// <summary>
        /// 列头点击事件
        /// </summary>
        /// <param name="e"></param>
        private void GetTotal(ColumnHeaderClickEventArgs e)
        {
            // Total is reset first, so clicking a code column, or a grid without a DataTable
            // source, leaves it at 0.
            this.Total = 0;
            var dtTemp = CurrentGridControl.ItemsSource as DataTable;
            if (dtTemp == null)
            {
                return;
            }
            switch (e.Column.FieldName)
            {
                case "dqdm":
                case "xxdm":
                case "lsgxdm":
                    return;
            }
            // TryParse sets iTotal to 0 when parsing fails, so empty, DBNull or non-numeric cells
            // add nothing: "12", "", "x", "30" sum to 42. Every row of the source table is
            // counted, whether or not the grid shows it.
            long iTotal = 0;
            //当要合计值时，不能隐藏行
            for (int i = 0; i < dtTemp.Rows.Count; ++i)
            {
                try
                {
                    long.TryParse(dtTemp.Rows[i][e.Column.FieldName].ToString(), out iTotal);
                    Total += iTotal;
                }
                catch
                {
                    // Any exception, such as a field name missing from the table, stops the loop
                    // and keeps whatever was summed up to that point.
                    break;
                }
            }
        }

        /// <summary>
        /// 打印表格
        /// </summary>
        /// <param name="arg"></param>
        private void PrintTableView(string arg)
        {
            if (CurrentGridControl == null || CurrentGridControl.View == null)
            {
                return;
            }
            // Printing needs a TableView; any other view type, or no view at all, makes this
            // return without a message.
            TableView view = CurrentGridControl.View as TableView;
            if (view == null)
            {
                return;
            }
            try
            {
                //加载文件之前请先调用SpreadsheetInfo.SetLicense方法
                SpreadsheetInfo.SetLicense("YOUR-GEMBOX-LICENSE-KEY");

                // The view is exported into memory and re-read with GemBox so columns can be
                // auto-fitted before printing; the Seek is needed because the export leaves the
                // stream position at its end, and Load would otherwise read nothing.
                MemoryStream ms = new MemoryStream();
                view.ExportToXls(ms);
                //定位到文件流的开始
                ms.Seek(0, SeekOrigin.Begin);
                //打开并加载xls格式的Excel文档
                ExcelFile ef = ExcelFile.Load(ms, LoadOptions.XlsDefault);
                if (ef == null)
                {
                    return;
                }
                ExcelWorksheet ws = ef.Worksheets.ActiveWorksheet;
                //调整要导出的Excel列宽度（尽量与表格中相应列的宽度一致）
                ws.Columns.ForEach(t => t.AutoFit());
                //打印表格
                ef.Print();
            }
            catch (Exception ex)
            {
                // Print failures are only logged; the user sees no message.
                log.Error("打印出错", ex);
            }
        }

        /// <summary>
        /// Excel导出
        /// </summary>
        /// <param name="arg"></param>
        private void ExportExcel(string arg)
        {
            if (CurrentGridControl == null || CurrentGridControl.View == null)
            {
                return;
            }
            TableView tableView = CurrentGridControl.View as TableView;
            if (tableView == null)
            {
                return;
            }

            // The dialog's return value is not checked. A cancelled dialog leaves FileName empty,
            // so IndexOf(":") returns -1 and the method returns; a full Windows path such as one
            // starting with a drive letter passes the check.
            Microsoft.Win32.SaveFileDialog saveFile = new Microsoft.Win32.SaveFileDialog();
            saveFile.Filter = "Execl files (*.xls)|*.xls";
            saveFile.FilterIndex = 0;
            saveFile.RestoreDirectory = true;
            // CreatePrompt makes the dialog ask before a file that does not yet exist is created.
            saveFile.CreatePrompt = true;
            saveFile.Title = "保存为Excel文件";
            saveFile.ShowDialog();
            if (saveFile.FileName.IndexOf(":") < 0)
            {
                return;
            }

            IsLoadingVisible = true;
            LoadingTipContent = "正在导出......";

            // The worker thread only builds the export options; the export itself is marshalled
            // back with Dispatcher.Invoke because the TableView belongs to the UI thread.
            Thread iThread = new Thread(new ThreadStart(() =>
            {
                //导出选项  
                XlsExportOptions exportOptions = new XlsExportOptions(TextExportMode.Value);
                //是否有网格线  
                exportOptions.ShowGridLines = false;
                // TextExportMode.Value writes raw cell values rather than their display text; the
                // suppress flags stop warnings when the sheet passes the XLS limits of 256 columns
                // or 65536 rows.
                exportOptions.ExportHyperlinks = false;
                exportOptions.Suppress256ColumnsWarning = true;
                exportOptions.Suppress65536RowsWarning = true;

                CurrentGridControl.Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        // The in-use check runs just before writing, and its early return still
                        // reaches the finally block, so the loading tip is hidden.
                        if (IsFileInUse(saveFile.FileName))
                        {
                            MessageBox.Show(string.Format("无法导出至已经被占用或打开的文件{0}中！", saveFile.FileName), "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            return;
                        }
                        // Two passes: the grid writes the file, then GemBox reopens it, auto-fits
                        // every column of the active sheet and saves it over the same path in XLS
                        // format.
                        tableView.ExportToXls(saveFile.FileName, exportOptions);

                        SpreadsheetInfo.SetLicense("YOUR-GEMBOX-LICENSE-KEY");
                        ExcelFile ef = ExcelFile.Load(saveFile.FileName);
                        ExcelWorksheet ws = ef.Worksheets.ActiveWorksheet;
                        ws.Columns.ForEach(t => t.AutoFit());
                        ef.Save(saveFile.FileName, SaveOptions.XlsDefault);
                        MessageBox.Show("导出成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        log.Error("导出Excel失败", ex);
                    }
                    finally
                    {
                        // Runs on every path through the export, including the in-use return and
                        // any failure.
                        IsLoadingVisible = false;
                    }
                }));

            }));
            iThread.IsBackground = true;
            iThread.Start();
        }

        /// <summary>
        /// 判断要写入的文件是否被占用或已经打开
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private bool IsFileInUse(string fileName)
        {
            // A missing file counts as free. An existing file counts as in use unless it can be
            // opened for reading with FileShare.None, so any open failure, a permissions error
            // included, returns true.
            bool result = true;
            if (File.Exists(fileName))
            {
                FileStream fs = null;
                try
                {
                    fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.None);
                    result = false;
                }
                catch { }
                finally
                {
                    if (fs != null)
                    {
                        fs.Close();
                    }
                }
            }
            else
            {
                return false;
            }
            return result;
        }

        /// <summary>
        /// 鼠标双击事件
        /// </summary>
        /// <param name="e"></param>
        private void MouseDoubleClickRow(MouseButtonEventArgs e)
        {
            // A null argument or source is ignored without any message.
            if (e == null || e.Source == null)
            {
                return;
            }
            try
            {
                TableView view = CurrentGridControl.View as TableView;
                // The hit test limits the action to rows and cells, so double-clicking a column
                // header never opens the edit handler. Any exception in this block, including one
                // from a view that is not a TableView, is swallowed.
                var info = view.CalcHitInfo(e.OriginalSource as DependencyObject);
                //注意：一定要限制表头双击事件
                if (info != null)
                {
                    if (info.InRow || info.InRowCell)
                    {
                        var selectedRow = CurrentGridControl.SelectedItem as DataRowView;
                        if (selectedRow != null)
                        {
                            if (OnModifyHandler != null)
                            {
                                OnModifyHandler(selectedRow);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="arg"></param>
        private void Modify(string arg)
        {
            // No grid or no selection returns silently; a selection that is not a DataRowView gets
            // a message instead.
            if (CurrentGridControl == null || CurrentGridControl.SelectedItem == null)
            {
                return;
            }
            DataRowView rowView = CurrentGridControl.SelectedItem as DataRowView;
            if (rowView == null)
            {
                MessageBox.Show("当前无选中项！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            if (OnModifyHandler != null)
            {
                OnModifyHandler(rowView);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="arg"></param>
        private void Delete(string arg)
        {
            //删除当前选中项
            if (CurrentGridControl == null || CurrentGridControl.SelectedItem == null)
            {
                return;
            }
            DataRowView rowView = CurrentGridControl.SelectedItem as DataRowView;
            if (rowView == null)
            {
                MessageBox.Show("当前无选中项！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            // Two separate OK/Cancel confirmations; Cancel at either step ends the method before
            // anything is removed.
            if (MessageBox.Show("本操作将会删除当前行相关联的基表数据.确定要删除吗？", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Asterisk) == MessageBoxResult.Cancel)
            {
                return;
            }
            if (MessageBox.Show("本操作将会删除当前行相关联的基表数据.再次确认要删除吗？", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Asterisk) == MessageBoxResult.Cancel)
            {
                return;
            }
            try
            {
                var dataTable = CurrentGridControl.ItemsSource as DataTable;
                if (dataTable == null)
                {
                    return;
                }
                //注意，需要获取当前行实际所在的数据集合序号
                bool bDeleted = false;
                DataRow rowTemp = null;
                // The table is searched by dwdm text rather than by position, because the grid's
                // row order can differ from the DataTable's order after sorting. Only the first
                // row with that dwdm is removed.
                string dwdm = rowView["dwdm"].ToString();
                for (int i = 0; i < dataTable.Rows.Count; ++i)
                {
                    rowTemp = dataTable.Rows[i];
                    if (rowTemp["dwdm"].ToString() == dwdm)
                    {
                        dataTable.Rows.Remove(rowTemp);
                        bDeleted = true;
                        break;
                    }
                }
                if (!bDeleted)
                {
                    MessageBox.Show("没有找到选中项，删除失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }

                var code = DALResolver.Instance.Resolve<Beldevo.DataAccess.Code.IDALCode>();
                // Tables whose names start with "j1" or "j2" use the school delete; the others use
                // the region delete. Both key on dwdm and take the database name from
                // SqlHelper.DBDataName.
                if (TableName.ToLower().StartsWith("j1") || TableName.ToLower().StartsWith("j2"))
                {
                    code.DeleteSchoolData_DataState_VaildTip_Ksxx(dwdm, DataAccess.SqlHelper.DBDataName);
                }
                else
                {
                    code.DeleteRegionData_DataState_VaildTip_Ksxx(dwdm, DataAccess.SqlHelper.DBDataName);
                }
                rowView.Delete();
                MessageBox.Show("删除成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            catch (Exception ex)
            {
                log.Error("快速信息删除选中项失败", ex);
                MessageBox.Show("删除失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// 固定列
        /// </summary>
        /// <param name="arg"></param>
        private void FixColumn(string arg)
        {
            // The caption names the next action: "取消冻结" unfreezes and switches the caption to
            // "冻结", and the reverse freezes. Column positions are reassigned after every switch.
            bool bFixed = false;
            if (FixedContent == "取消冻结")
            {
                bFixed = false;
                FixedContent = "冻结";
            }
            else
            {
                bFixed = true;
                FixedContent = "取消冻结";
            }
            SetColumnFixed(bFixed);
            SetVisibleIndex();
        }
        #endregion

        #region [ 加载数据 ]

        /// <summary>
        /// Filled once in the constructor from the grid's resources and reused by SetColumnFixed.
        /// </summary>
        private DataTemplate _dataTemplateTextAlignmentRight;
        private DataTemplate _dataTemplateTextAlignmentLeft;
        private DataTemplateSelector _dataTemplateSelector;
        /// <summary>
        /// 设置各列是否冻结
        /// </summary>
        public void SetColumnFixed(bool bFixed)
        {
            // Six key fields are pinned to the left when freezing and every other column is
            // unpinned. Freezing also gives key columns the left-aligned template and all other
            // columns the right-aligned one, together with the selector.
            if (CurrentGridControl == null) { return; }
            try
            {
                foreach (var gridCol in CurrentGridControl.Columns)
                {
                    switch (gridCol.FieldName)
                    {
                        case "dqdm":
                        case "lsgxdm":
                        case "xxlb":
                        case "dqmc":
                        case "dwdm":
                        case "dwmc":
                            gridCol.Fixed = bFixed ? FixedStyle.Left : FixedStyle.None;
                            break;
                        default:
                            gridCol.Fixed = FixedStyle.None;
                            break;
                    }
                    //改变数据列对齐方式
                    if (bFixed)
                    {
                        if (gridCol.FieldName == "dwdm" || gridCol.FieldName == "dwmc" || gridCol.FieldName == "dqdm" || gridCol.FieldName == "dqmc" || gridCol.FieldName == "xxlb" || gridCol.FieldName == "lsgxdm")
                        {
                            gridCol.CellTemplate = _dataTemplateTextAlignmentLeft;
                        }
                        else
                        {
                            gridCol.CellTemplate = _dataTemplateTextAlignmentRight;
                        }
                        gridCol.CellTemplateSelector = _dataTemplateSelector;
                    }
                    else
                    {
                        // Unfreezing detaches the data and removes the templates; the reload after
                        // the loop binds the data again on a background thread.
                        CurrentGridControl.ItemsSource = null;
                        gridCol.CellTemplate = null;
                        gridCol.CellTemplateSelector = null;
                    }
                }
                //冻结时，会自动改变列的顺序，而冻结结束列的顺序不变，因此需要重新加载
                if (!bFixed)
                {
                    // Per the note above, freezing reorders the columns but unfreezing does not
                    // restore them, so the rows are reloaded after unfreezing.
                    LoadRowsData();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("设置快速信息数据列冻结属性失败：" + ex.Message, "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// 设置列显示位置
        /// </summary>
        public void SetVisibleIndex()
        {
            if (CurrentGridControl == null) { return; }
            // Named fields get fixed positions 0 to 5 and every other column is numbered from 6
            // upward in collection order: columns dwdm, a, dqdm, b get 2, 6, 0, 7.
            int i = 6;
            foreach (var gridCol in CurrentGridControl.Columns)
            {
                switch (gridCol.FieldName)
                {
                    case "dwdm":
                        gridCol.VisibleIndex = 2;
                        break;
                    case "dwmc":
                        gridCol.VisibleIndex = 3;
                        break;
                    case "dqdm":
                        gridCol.VisibleIndex = 0;
                        break;
                    case "dqmc":
                        gridCol.VisibleIndex = 1;
                        break;
                    case "lsgx":
                        gridCol.VisibleIndex = 4;
                        break;
                    case "xxlb":
                        gridCol.VisibleIndex = 5;
                        break;
                    default:
                        gridCol.VisibleIndex = i;
                        i++;
                        break;
                }
            }
        }

        /// <summary>
        /// 刷新（加载）数据
        /// </summary>
        public void LoadRowsData()
        {
            // The parameterless form used after unfreezing; it passes an empty argument, which the
            // loader ignores.
            LoadRowsData(string.Empty);
        }

        /// <summary>
        /// 刷新（加载）数据
        /// </summary>
        /// <param name="arg"></param>
        public void LoadRowsData(string arg)
        {
            if (CurrentGridControl == null)
            {
                return;
            }
            IsLoadingVisible = true;
            LoadingTipContent = "正在加载......";

            DataTable dataTable = null;
            // The filters are read on the worker thread when it starts, so edits made after the
            // call may or may not be used.
            Thread iThread = new Thread(new ThreadStart(delegate
            {
                try
                {
                    string[] lsgxdm = null;  //快速浏览表的新需求，增则全部字段
                    if (!string.IsNullOrEmpty(LSGXDM))
                    {
                        // An empty value leaves the filter null, which the comments treat as no
                        // filter. Only the ends are trimmed: "10; 20;" splits into "10" and " 20",
                        // and the inner space is kept.
                        lsgxdm = LSGXDM.Trim().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    }
                    string[] xxlbdm = null;  //快速浏览表的新需求，增则全部字段
                    if (!string.IsNullOrEmpty(XXLBDM))
                    {
                        xxlbdm = XXLBDM.Trim().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries); ;
                    }
                    var dalKsxx = DALResolver.Instance.Resolve<Beldevo.DataAccess.Ksxx.IDALKsxx>();
                    if (dalKsxx == null)
                    {
                        // Returning here still runs the finally block, so the loading tip is
                        // hidden even when no DAL is resolved.
                        return;
                    }
                    // School tables (j1, j2) get both filters; the other tables are queried by
                    // DQDM only, so LSGXDM and XXLBDM have no effect on them.
                    if (TableName.StartsWith("j1") || TableName.StartsWith("j2"))
                    {
                        dataTable = dalKsxx.SelectXueXiao(TableName, DQDM, lsgxdm, xxlbdm);
                    }
                    else
                    {
                        //教财基3，教财基4，教财基5，教财基补表
                        dataTable = dalKsxx.SelectFeiXueXiao(TableName, DQDM);
                    }
                    // Setting null first makes the grid see a change even when the new source is
                    // the same DataTable instance it already shows.
                    CurrentGridControl.Dispatcher.Invoke(new Action(() =>
                    {
                        CurrentGridControl.ItemsSource = null;
                        CurrentGridControl.ItemsSource = dataTable;
                    }));
                }
                catch (Exception ex)
                {
                    // Shown and logged directly from the worker thread; the grid keeps whatever
                    // source it had before.
                    MessageBox.Show("加载快速信息数据失败：" + ex.Message, "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    log.Error("加载快速信息数据失败", ex);
                }
                finally
                {
                    IsLoadingVisible = false;
                }
            }));
            iThread.IsBackground = true;
            iThread.Start();
        }

        /// <summary>
        /// 非同级数据加载
        /// </summary>
        public void LoadGJCFRowData(bool IsChaiFenQian)
        {
            if (CurrentGridControl == null)
            {
                return;
            }
            IsLoadingVisible = true;
            LoadingTipContent = "正在加载......";
            DataTable dataTable = null;
            // Same filter parsing and threading as LoadRowsData, but every table type goes to
            // SelectGJCF, and IsChaiFenQian is passed through without change.
            Thread iThread = new Thread(new ThreadStart(delegate
            {
                try
                {
                    string[] lsgxdm = null;  //快速浏览表的新需求，增则全部字段
                    if (!string.IsNullOrEmpty(LSGXDM))
                    {
                        lsgxdm = LSGXDM.Trim().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    }
                    string[] xxlbdm = null;  //快速浏览表的新需求，增则全部字段
                    if (!string.IsNullOrEmpty(XXLBDM))
                    {
                        xxlbdm = XXLBDM.Trim().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries); ;
                    }
                    var dalKsxx = DALResolver.Instance.Resolve<Beldevo.DataAccess.Ksxx.IDALKsxx>();
                    if (dalKsxx == null)
                    {
                        return;
                    }
                    dataTable = dalKsxx.SelectGJCF(TableName, DQDM, lsgxdm, xxlbdm, IsChaiFenQian);
                    if (dataTable != null)
                    {
                        // An empty dqmc column is added when the query lacks one, so the grid's
                        // dqmc column built by SetColumns has a field to bind to.
                        if (!dataTable.Columns.Contains("dqmc"))
                        {
                            dataTable.Columns.Add("dqmc");
                        }
                        foreach (DataRow drTemp in dataTable.Rows)
                        {
                            if (drTemp != null)
                            {
                                // Every row gets RecordID "-1"; a result without a RecordID column
                                // makes this throw, and the catch below reports the failure.
                                drTemp["RecordID"] = "-1";
                            }
                        }
                    }
                    CurrentGridControl.Dispatcher.Invoke(new Action(() =>
                    {
                        CurrentGridControl.ItemsSource = null;
                        CurrentGridControl.ItemsSource = dataTable;
                    }));
                }
                catch (Exception ex)
                {
                    MessageBox.Show("加载快速信息数据失败：" + ex.Message, "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    log.Error("加载快速信息数据失败", ex);
                }
                finally
                {
                    IsLoadingVisible = false;
                }
            }));
            iThread.IsBackground = true;
            iThread.Start();
        }

        /// <summary>
        /// 完中拆分数据加载
        /// </summary>
        public void LoadZXXCFRowData(bool IsChaiFenQian)
        {
            if (CurrentGridControl == null)
            {
                return;
            }
            IsLoadingVisible = true;
            LoadingTipContent = "正在加载......";
            DataTable dataTable = null;
            // Same steps as LoadGJCFRowData except that rows come from SelectZXXCF; the empty dqmc
            // column and the "-1" RecordID are applied the same way.
            Thread iThread = new Thread(new ThreadStart(delegate
            {
                try
                {
                    string[] lsgxdm = null;  //快速浏览表的新需求，增则全部字段
                    if (!string.IsNullOrEmpty(LSGXDM))
                    {
                        lsgxdm = LSGXDM.Trim().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    }
                    string[] xxlbdm = null;  //快速浏览表的新需求，增则全部字段
                    if (!string.IsNullOrEmpty(XXLBDM))
                    {
                        xxlbdm = XXLBDM.Trim().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries); ;
                    }
                    var dalKsxx = DALResolver.Instance.Resolve<Beldevo.DataAccess.Ksxx.IDALKsxx>();
                    if (dalKsxx == null)
                    {
                        return;
                    }
                    dataTable = dalKsxx.SelectZXXCF(TableName, DQDM, lsgxdm, xxlbdm, IsChaiFenQian);
                    if (dataTable != null)
                    {
                        if (!dataTable.Columns.Contains("dqmc"))
                        {
                            dataTable.Columns.Add("dqmc");
                        }
                        foreach (DataRow drTemp in dataTable.Rows)
                        {
                            if (drTemp != null)
                            {
                                drTemp["RecordID"] = "-1";
                            }
                        }
                    }
                    CurrentGridControl.Dispatcher.Invoke(new Action(() =>
                    {
                        CurrentGridControl.ItemsSource = null;
                        CurrentGridControl.ItemsSource = dataTable;
                    }));
                }
                catch (Exception ex)
                {
                    MessageBox.Show("加载快速信息数据失败：" + ex.Message, "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    log.Error("加载快速信息数据失败", ex);
                }
                finally
                {
                    IsLoadingVisible = false;
                }
            }));
            iThread.IsBackground = true;
            iThread.Start();
        }

        /// <summary>
        /// 把G_J_CF、Z_X_XCF字段为1的数据加载到原数据中
        /// </summary>
        /// <param name="orgDataTable"></param>
        private void AddGJCFandZXXCF(DataTable orgDataTable)
        {
            if (orgDataTable == null)
            {
                return;
            }
            try
            {
                var dalKsxx = DALResolver.Instance.Resolve<Beldevo.DataAccess.Ksxx.IDALKsxx>();
                DataTable dt = dalKsxx.SelectGJCFandZXXCF(TableName, DQDM);
                if (dt == null)
                {
                    return;
                }
                for (int i = 0; i < dt.Rows.Count; ++i)
                {
                    var drTemp = dt.Rows[i];
                    if (drTemp != null)
                    {
                        for (int j = 0; j < orgDataTable.Rows.Count; ++j)
                        {
                            var drOrg = orgDataTable.Rows[j];
                            if (drOrg != null)
                            {
                                if (drOrg["xxdm"].ToString() == drTemp["xxdm"].ToString() && drOrg["xxlbdm"].ToString() != drTemp["xxlbdm"].ToString())
                                {
                                    orgDataTable.ImportRow(drTemp);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("加载快速信息拆分后的数据失败：" + ex.Message, "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// 设置数据列
        /// </summary>
        public void SetColumns()
        {
            if (CurrentGridControl == null)
            {
                return;
            }
            try
            {
                // Columns are cleared before the mapping is read, so a missing mapping leaves the
                // grid with no columns at all.
                CurrentGridControl.Columns.Clear();

                // The mapping is chosen by UserContext.Instance.CurrentYear and the current
                // TableName, so ReportName must already point at the wanted report.
                var mapping = ReporterConfigratrue.GetMapping(UserContext.Instance.CurrentYear, TableName);
                if (mapping == null)
                {
                    return;
                }
                GridColumn column = null;
                ObservableCollection<GridColumn> listHiddenColumns = new ObservableCollection<GridColumn>();
                foreach (var mappingItem in mapping.Items)
                {
                    //注意：不添加"XXLBDM"，“LSGX"，“RESERVED"这三列
                    if (mappingItem != null && mappingItem.DataColumnName != "xxlbdm" && mappingItem.DataColumnName != "lsgx" &&
                        mappingItem.DataColumnName != "reserved" && mappingItem.DataColumnName != "calculate1" && mappingItem.DataColumnName != "gjcf"
                        && mappingItem.DataColumnName != "zxxcfxxlb" && mappingItem.DataColumnName != "zxxcfmode" && mappingItem.DataColumnName != "zxxcfextend" && mappingItem.DataColumnName != "cxfldm")
                    {
                        // For the non-school tables jb, j3, j4 and j5 the lsgxdm column is left
                        // out.
                        if ((TableName.ToLower() == "jb" || TableName.ToLower() == "j3" || TableName.ToLower() == "j4"
                            || TableName.ToLower() == "j5") && mappingItem.DataColumnName == "lsgxdm")
                        {
                            continue;
                        }
                        if (mappingItem.DataOption == ReadWriteOptions.ReadOnly)
                        {
                            continue;
                        }
                        if (mappingItem.IsDataCell && mappingItem.DataOption == ReadWriteOptions.UNVisiable)
                        {
                            continue;
                        }

                        // Only data cells are filtered by column number; non-data items such as
                        // code and name fields are kept whatever ReportColumnNum is.
                        if (mappingItem.IsDataCell && mappingItem.OrgPosition[1] != Convert.ToInt16(ReportColumnNum))
                        {
                            continue;
                        }
                        //创建列对象
                        column = new GridColumn();
                        column.FieldName = mappingItem.DataColumnName;
                        // A trailing full-width colon is removed from the title, so "地区名称："
                        // becomes the header "地区名称".
                        column.Header = mappingItem.Title.TrimEnd(new char[] { '：' }); ;
                        //注意：下面特殊处理，修改一些列名
                        if (TableName == "j1_2f2" || TableName == "j1_3f2" || TableName == "j2_2f" || TableName == "j2_3f")
                        {
                            // Order matters in these four tables: the original "资金来源部门" is dropped
                            // before "非同级拆分来源隶属关系" is renamed to that same text, so only the
                            // renamed column survives; "资金来源地区代码" becomes "地区代码" before
                            // "非同级拆分来源地区" takes over the old name, so no header is renamed twice.
                            if (column.Header.ToString() == "资金来源地区代码")
                            {
                                column.Header = "地区代码";
                            }
                            if (column.Header.ToString() == "资金来源部门")
                            {
                                continue;
                            }
                            if (column.Header.ToString() == "资金来源地区名称")
                            {
                                column.Header = "地区名称";
                            }
                            if (column.Header.ToString() == "非同级拆分来源地区")
                            {
                                column.Header = "资金来源地区代码";
                            }
                            if (column.Header.ToString() == "非同级拆分来源隶属关系")
                            {
                                column.Header = "资金来源部门";
                            }
                        }
                        else
                        {
                            // Every other table drops both 非同级拆分 columns, since the renames above
                            // apply only to the four tables.
                            if (column.Header.ToString() == "非同级拆分来源地区" || column.Header.ToString() == "非同级拆分来源隶属关系")
                            {
                                continue;
                            }
                        }
                        //给非冻结列添加初始宽度
                        column.MinWidth = 15;
                        // Key columns get fixed starting widths; every other column keeps the
                        // default width, bounded only by the minimum of 15.
                        switch (column.FieldName)
                        {
                            case "dwdm":
                                column.Width = 90;
                                break;
                            case "dwmc":
                                column.Width = 90;
                                break;
                            case "dqdm":
                                column.Width = 70;
                                break;
                            case "dqmc":
                                column.Width = 70;
                                break;
                            case "xxlb":
                                column.Width = 40;
                                break;
                            case "lsgxdm":
                                column.Width = 40;
                                break;
                        }
                        // Tag is set to the strings "false" for code, name and filler fields and
                        // "true" for all others; nothing in this class reads it back.
                        switch (column.FieldName)
                        {
                            case "cxfldm":
                            case "sourcedqdm":
                            case "sourcelsgxdm":
                            case "tbr":
                            case "fzr":
                            case "lxfs":
                            case "tbrq":
                            case "gjcf":
                            case "zxxcfxxlb":
                            case "reserved":
                            case "zxxcfmode":
                            case "zxxcfextend":
                            case "lsgxdm":
                            case "xxlb":
                            case "dqmc":
                            case "dqdm":
                            case "dwmc":
                            case "dwdm":
                                column.Tag = "false";
                                break;
                            default:
                                column.Tag = "true";
                                break;
                        }
                        // Fields in this group are not added in mapping order; they are collected
                        // and appended after all other columns.
                        switch (column.FieldName)
                        {
                            case "cxfldm":
                            case "sourcedqdm":
                            case "sourcelsgxdm":
                            case "tbr":
                            case "fzr":
                            case "lxfs":
                            case "tbrq":
                            case "gjcf":
                            case "zxxcfxxlb":
                            case "reserved":
                            case "zxxcfmode":
                            case "zxxcfextend":
                                listHiddenColumns.Add(column);
                                //zxxcfxxlb数据库中有这个字段，但是并不展示在界面中
                                //注意：tbr，fzr,lxfs,tbrq
                                continue;
                        }
                        //添加列到集合中
                        CurrentGridControl.Columns.Add(column);
                        //注意：把“地区代码”移动到第1列
                        if (column.FieldName == "dqdm")
                        {
                            // A new dqdm column is moved from the end to index 0. With mapping
                            // order dwdm, dwmc, dqdm, dqmc the grid becomes dqdm, dwdm, dwmc, and
                            // then dqdm, dqmc, dwdm, dwmc once dqmc moves to index 1.
                            CurrentGridControl.Columns.Move(CurrentGridControl.Columns.Count - 1, 0);
                        }
                        //注意：把“地区名称”移动到第2列
                        if (column.FieldName == "dqmc")
                        {
                            CurrentGridControl.Columns.Move(CurrentGridControl.Columns.Count - 1, 1);
                        }
                    }
                }
                // The collected columns are appended in the order they were met, after every other
                // column.
                if (listHiddenColumns != null)
                {
                    foreach (var grid in listHiddenColumns)
                    {
                        if (grid != null)
                        {
                            CurrentGridControl.Columns.Add(grid);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure part-way through leaves the columns that were added before it and is
                // both logged and shown to the user.
                log.Error("设置快速信息数据列失败", ex);
                MessageBox.Show("设置快速信息数据列失败：" + ex.Message, "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }
        #endregion
    }
}
