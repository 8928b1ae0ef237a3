/*
 * Backs a WPF screen that lists the rows of one report table at a time in a DevExpress
 * GridControl, filtered by DQDM, LSGXDM and XXLBDM, and lets the user total, freeze, edit, delete,
 * print or export them. The chosen report name is looked up in _TableNamesDictionary to get
 * TableName and in _ColumnsDictionary to get the column numbers offered. SetColumns builds grid
 * columns from the year's ReporterConfigratrue mapping for that table. LoadRowsData or
 * LoadZXXCFRowData query IDALKsxx on a background thread and bind the result on the grid's
 * dispatcher. Editing is handed out through OnModifyHandler, while totals, freezing, printing and
 * export all work on the grid's current ItemsSource DataTable.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Data;
using System.Linq;
using MySql.Data.MySqlClient;
using IxvoLia.Common;
using IxvoLia.Common.Validation;
using IxvoLia.Configuration;
using IxvoLia.CustomControl;
using IxvoLia.Model;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Code;
using IxvoLia.DataAccess.Region;
using IxvoLia.DataAccess.Ksxx;
using IxvoLia.DataAccess.Lsgxdm;
using IxvoLia.DataAccess.Xxlbdm;
using IxvoLia.JTableLib;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Unity;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Collections;

using System.Threading;
using Microsoft.Win32;
using System.Windows.Threading;

using log4net;

using System.Windows.Markup;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using DevExpress.XtraPrinting;
using Beldevo.Year_2017_Rep.Common.Validation;
using XXLBDMValidation = IxvoLia.Common.Validation.XXLBDMValidation;
using Beldevo.Model._2015;
using ModelRegionInfo = IxvoLia.Model.ModelRegionInfo;
using GemSpreadSheetHelper = Beldevo.Year_2017_Rep.Common.GemSpreadSheetHelper;

namespace IxvoLia.View.ksxx
{
    /// <summary>
    /// Holds the filter values, the grid it drives and the commands the view binds to. The
    /// constructor assigns CurrentGridControl, and several commands, such as Modify, Delete and
    /// GetTotal, use it without a null check.
    /// </summary>
    public class KsxxViewModel_2015 : ViewModelBase
    {
        /// <summary>
        /// Maps each report name to its database table name. TableName reads it by ReportName, and
        /// ReportNameSelectionChanged sets ReportName from ComboBoxItem content, so the keys must
        /// match those item texts exactly.
        /// </summary>
        private Dictionary<string, string> _TableNamesDictionary;
        /// <summary>
        /// Maps each report name to the two-digit column numbers offered for it. The constructor
        /// and ReportNameSelectionChanged index it directly, so a report name missing here throws
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<string, List<string>> _ColumnsDictionary;
        private ILog log = LogManager.GetLogger(typeof(KsxxViewModel_2015));

        /// <summary>
        /// Created on the first non-empty DQDM and then reused. Its own DQDM is refreshed from the
        /// logged-in account before every Validate call.
        /// </summary>
        RegionCodeValidation dqdmValidation;

        #region 属性通知

        private int _Year = 2015;

        /// <summary>
        /// 当前年份
        /// </summary>
        public int Year
        {
            get
            {
                return _Year;
            }
            set
            {
                _Year = value;
                RaisePropertyChanged("Year");
            }
        }

        private string _DQDM;

        /// <summary>
        /// 地区代码
        /// </summary>
        public string DQDM
        {
            get
            {
                return _DQDM;
            }
            set
            {
                // DQMC is cleared first, so an empty or rejected code never leaves the previous
                // name on screen. Only a code that passes validation reaches SetDQMC, which can
                // fill DQMC again or still reject the code.
                _DQDM = value;
                DQMC = string.Empty;
                if (!string.IsNullOrEmpty(_DQDM))
                {
                    if (dqdmValidation == null)
                    {
                        dqdmValidation = new RegionCodeValidation();
                    }
                    // Validation is judged against the account's DQDM, and that value is read
                    // again on every assignment rather than cached.
                    dqdmValidation.DQDM = UserContext.Instance.Account.DQDM;
                    if (!dqdmValidation.Validate(_DQDM))
                    {
                        this.SetDataError("DQDM", dqdmValidation.Message);
                    }
                    else
                    {
                        ClearDataError("DQDM");
                        SetDQMC(_DQDM);
                    }
                }
                else
                {
                    // An empty code is reported through the indexer instead of SetDataError.
                    // Either way, RaisePropertyChanged below still runs.
                    this["DQDM"] = "地区代码不能为空";
                }
                RaisePropertyChanged("DQDM");

            }
        }

        private string _DQMC;

        /// <summary>
        /// 地区名称
        /// </summary>
        public string DQMC
        {
            get
            {
                return _DQMC;
            }
            set
            {
                _DQMC = value;
                RaisePropertyChanged("DQMC");
            }
        }

        #region 隶属关系代码
        /// <summary>
        /// 挂起隶属关系代码验证
        /// </summary>
        public bool SuspendLSGXDMValidation { get; set; }

        private LSGXDMValidation lsgxdmValidation;

        private string _LSGXDM;

        /// <summary>
        /// 隶属关系代码
        /// </summary>
        public string LSGXDM
        {
            get
            {
                return _LSGXDM;
            }
            set
            {
                // LSGXMC is cleared before any lookup. With SuspendLSGXDMValidation set, the value
                // is stored, the name stays empty and any error is cleared, so a code can be
                // assigned without a database lookup.
                _LSGXDM = value;
                LSGXMC = string.Empty;
                if (!SuspendLSGXDMValidation)
                {
                    if (lsgxdmValidation == null)
                    {
                        lsgxdmValidation = new LSGXDMValidation();
                    }
                    // SetLSGXMC runs only after Validate passes because it converts the value with
                    // Int16.Parse, which throws on text it cannot read. For example, "21" becomes
                    // 21 for the IDALLsgxdm lookup.
                    if (lsgxdmValidation.Validate(value))
                    {
                        this["LSGXDM"] = null;
                        SetLSGXMC(value);
                    }
                    else
                    {
                        this["LSGXDM"] = lsgxdmValidation.Message;
                    }
                }
                else
                {
                    this["LSGXDM"] = null;
                }
                RaisePropertyChanged("LSGXDM");
            }
        }

        private string _LSGXMC;
        /// <summary>
        /// 隶属关系名称
        /// </summary>
        public string LSGXMC
        {
            get
            {
                return _LSGXMC;
            }
            set
            {
                _LSGXMC = value;
                RaisePropertyChanged("LSGXMC");
            }
        }
        #endregion

        #region 学校类别代码
        /// <summary>
        /// 挂起学校类别代码验证
        /// </summary>
        public bool SuspendXXLBDMValidation { get; set; }
        private XXLBDMValidation xxlbdmValidation;
        private string _XXLBDM;

        /// <summary>
        /// 学校类别代码
        /// </summary>
        public string XXLBDM
        {
            get
            {
                return _XXLBDM;
            }
            set
            {
                // Mirrors LSGXDM: the name is cleared, validation can be suspended, and only a
                // value accepted by XXLBDMValidation is passed to SetXXLBMC for its Int16 lookup.
                _XXLBDM = value;
                XXLBMC = string.Empty;
                if (!SuspendXXLBDMValidation)
                {
                    if (xxlbdmValidation == null)
                    {
                        xxlbdmValidation = new XXLBDMValidation();
                    }
                    if (xxlbdmValidation.Validate(value))
                    {
                        this["XXLBDM"] = null;
                        SetXXLBMC(value);
                    }
                    else
                    {
                        this["XXLBDM"] = xxlbdmValidation.Message;
                    }
                }
                else
                {
                    this["XXLBDM"] = null;
                }
                RaisePropertyChanged("XXLBDM");
            }
        }

        private string _XXLBMC;
        /// <summary>
        /// 学校类别名称
        /// </summary>
        public string XXLBMC
        {
            get
            {
                return _XXLBMC;
            }
            set
            {
                _XXLBMC = value;
                RaisePropertyChanged("XXLBMC");
            }
        }
        #endregion

        /// <summary>
        /// Cached by SetDQMC and fetched again only when its DQDM differs, ignoring case, from the
        /// new code. No change notification is raised for it.
        /// </summary>
        private ModelRegionInfo _SelectedRegionInfo;

        /// <summary>
        /// 地区（地州市、县）信息
        /// </summary>
        public ModelRegionInfo SelectedRegionInfo
        {
            get { return _SelectedRegionInfo; }
            set { _SelectedRegionInfo = value; }
        }

        /// <summary>
        /// Starting report. It must be a key of both dictionaries because the constructor looks up
        /// its column list before any selection happens.
        /// </summary>
        private string _ReportName = "教财基1-1表";
        /// <summary>
        /// 报表名称
        /// </summary>
        public string ReportName
        {
            get
            {
                return _ReportName;
            }
            set
            {
                _ReportName = value;
                RaisePropertyChanged("ReportName");
            }
        }

        private string _OldReportName = "教财基1-1表";
        public string OldReportName
        {
            get
            {
                return _OldReportName;
            }
            set
            {
                _OldReportName = value;
                RaisePropertyChanged("OldReportName");
            }
        }

        /// <summary>
        /// Two-digit text converted with Convert.ToInt16 in GetJTableColumns and SetColumns. For
        /// example, "03" keeps only data cells whose OrgPosition[1] is 3.
        /// </summary>
        private string _ReportColumnNum = "01";
        /// <summary>
        /// 列号
        /// </summary>
        public string ReportColumnNum
        {
            get
            {
                return _ReportColumnNum;
            }
            set
            {
                _ReportColumnNum = value;
                RaisePropertyChanged("ReportColumnNum");
            }
        }

        private string _TableName = string.Empty;
        /// <summary>
        /// 表名
        /// </summary>
        public string TableName
        {
            get
            {
                // Resolved again on every read from ReportName. If ReportName is not a key, the
                // last name resolved is returned, and that starts as empty. For example,
                // "教财基2-3附表" gives "j2_3f" and "教财基补表" gives "jb".
                if (_TableNamesDictionary != null && _TableNamesDictionary.ContainsKey(ReportName))
                {
                    _TableName = _TableNamesDictionary[ReportName];
                }
                return _TableName;
            }
        }

        private List<string> _ColumnItems;
        /// <summary>
        /// 列集合
        /// </summary>
        public List<string> ColumnItems
        {
            get
            {
                return _ColumnItems;
            }
            set
            {
                _ColumnItems = value;
                RaisePropertyChanged("ColumnItems");
            }
        }

        private string _CFButtonContent = "显示完中拆分";
        /// <summary>
        /// 完中拆分按钮content
        /// </summary>
        public string CFButtonContent
        {
            get
            {
                return _CFButtonContent;
            }
            set
            {
                _CFButtonContent = value;
                RaisePropertyChanged("CFButtonContent");
            }
        }

        private string _GJCFButtonContent = "显示非同级拆分";
        /// <summary>
        /// 高级拆分按钮content
        /// </summary>
        public string GJCFButtonContent
        {
            get
            {
                return _GJCFButtonContent;
            }
            set
            {
                _GJCFButtonContent = value;
                RaisePropertyChanged("GJCFButtonContent");
            }
        }

        private bool _IsGJCFButtonEnabled;
        /// <summary>
        /// 高级拆按钮是否可用
        /// </summary>
        public bool IsGJCFButtonEnabled
        {
            get
            {
                return _IsGJCFButtonEnabled;
            }
            set
            {
                _IsGJCFButtonEnabled = value;
                RaisePropertyChanged("IsGJCFButtonEnabled");
            }
        }

        private bool _IsZXXCFButtonEnabled;
        /// <summary>
        /// 完中拆按钮是否可用
        /// </summary>
        public bool IsZXXCFButtonEnabled
        {
            get
            {
                return _IsZXXCFButtonEnabled;
            }
            set
            {
                _IsZXXCFButtonEnabled = value;
                RaisePropertyChanged("IsZXXCFButtonEnabled");
            }
        }

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="gridCtrl">数据表格</param>
        public KsxxViewModel_2015(GridControl gridCtrl)
        {
            // Both dictionaries are built before anything else because ColumnItems, a few lines
            // below, indexes _ColumnsDictionary with _ReportName.
            InitTableNamesDictionary();
            InitColumnsDictionary();
            StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
            CommandReportNameSelectionChanged = new RelayCommand<SelectionChangedEventArgs>(ReportNameSelectionChanged);
            ColumnItems = _ColumnsDictionary[_ReportName];
            CurrentGridControl = gridCtrl;
            CommandCancelFixed = new RelayCommand<bool>(SetColumnFixed);
            CommandColumnFixed = new RelayCommand<string>(FixColumn);
            CommandRefresh = new RelayCommand<string>(LoadRowsData);
            CommandModify = new RelayCommand<string>(Modify);
            CommandDelete = new RelayCommand<string>(Delete);
            CommandExportExcel = new RelayCommand<string>(ExportExcel);
            CommandMouseDoubleClickRow = new RelayCommand<MouseButtonEventArgs>(MouseDoubleClickRow);
            CommandPrint = new RelayCommand<string>(PrintTableView);
            CommandColumnHeaderClick = new RelayCommand<ColumnHeaderClickEventArgs>(GetTotal);
            // FindResource throws if a key is absent, so the grid's resources must define
            // CellDataTemplateTextAlignmentRight, CellDataTemplateTextAlignmentLeft and cellTS.
            // The selector is later cast to MyTemplateSelector by the freezing code.
            DevExpress.Xpf.Core.ThemeManager.SetTheme(gridCtrl, DevExpress.Xpf.Core.Theme.Seven);
            _dataTemplateTextAlignmentRight = CurrentGridControl.FindResource("CellDataTemplateTextAlignmentRight") as DataTemplate;
            _dataTemplateTextAlignmentLeft = CurrentGridControl.FindResource("CellDataTemplateTextAlignmentLeft") as DataTemplate;
            _dataTemplateSelector = CurrentGridControl.FindResource("cellTS") as DataTemplateSelector;
            // DQDM is assigned last, so its setter's validation and SetDQMC lookup run once the
            // grid, commands and templates are in place. With no account, the filter stays null.
            if (UserContext.Instance.Account != null)
            {
                DQDM = UserContext.Instance.Account.DQDM;
            }
        }

        /// <summary>
        /// 初始化字典
        /// </summary>
        private void InitTableNamesDictionary()
        {
            // Each value decides how rows are loaded and deleted. Table names starting with j1 or
            // j2 go through SelectXueXiao and DeleteSchoolData_DataState_VaildTip_Ksxx; every
            // other table goes through SelectFeiXueXiao and
            // DeleteRegionData_DataState_VaildTip_Ksxx.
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
        /// 初始化字典
        /// </summary>
        private void InitColumnsDictionary()
        {
            // The first entry of each list becomes ReportColumnNum when that report is picked. The
            // keys must stay in step with _TableNamesDictionary, since both are indexed by the
            // same report name.
            _ColumnsDictionary = new Dictionary<string, List<string>>();
            _ColumnsDictionary.Add("教财基1-1表", new List<string> { "01" });
            _ColumnsDictionary.Add("教财基1-2表", new List<string> { "01" });
            _ColumnsDictionary.Add("教财基1-2附表1", new List<string> { "01", "02", "03" });
            _ColumnsDictionary.Add("教财基1-2附表2", new List<string> { "01" });
            _ColumnsDictionary.Add("教财基1-3表", new List<string> { "01", "02", "03", "04", "05", "06" });
            _ColumnsDictionary.Add("教财基1-3附表1", new List<string> { "01", "02", "03", "04", "05", "06" });
            _ColumnsDictionary.Add("教财基1-3附表2", new List<string> { "01", "02", "03", "04", "05" });
            _ColumnsDictionary.Add("教财基1-4表", new List<string> { "01", "02" });
            _ColumnsDictionary.Add("教财基2-1表", new List<string> { "01" });
            _ColumnsDictionary.Add("教财基2-2表", new List<string> { "01" });
            _ColumnsDictionary.Add("教财基2-2附表", new List<string> { "01" });
            _ColumnsDictionary.Add("教财基2-3表", new List<string> { "01", "02", "03", "04", "05", "06" });
            _ColumnsDictionary.Add("教财基2-3附表", new List<string> { "01", "02", "03", "04", "05" });
            _ColumnsDictionary.Add("教财基2-4表", new List<string> { "01", "02" });
            _ColumnsDictionary.Add("教财基3表", new List<string> { "01" });
            _ColumnsDictionary.Add("教财基4表", new List<string> { "01" });
            _ColumnsDictionary.Add("教财基5表", new List<string> { "01" });
            _ColumnsDictionary.Add("教财基补表", new List<string> { "01" });
        }

        /// <summary>
        /// 报表名称选择改变事件命令
        /// </summary>
        public RelayCommand<SelectionChangedEventArgs> CommandReportNameSelectionChanged { get; set; }

        /// <summary>
        /// Each null check returns quietly, so a selection without a ComboBox source or
        /// ComboBoxItem content changes nothing.
        /// </summary>
        private void ReportNameSelectionChanged(SelectionChangedEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            ComboBox source = e.OriginalSource as ComboBox;
            if (source == null || source.SelectedItem == null)
            {
                return;
            }

            ComboBoxItem item = source.SelectedItem as ComboBoxItem;
            if (item == null || item.Content == null)
            {
                return;
            }

            // The field is written directly, so no ReportName change notification is raised. The
            // dictionary indexer on the next line throws for content that is not a key.
            _ReportName = item.Content.ToString();
            ColumnItems = _ColumnsDictionary[_ReportName];
            // ReportColumnNum resets to the first column of the new report, "01" for every list
            // defined here, so a column number from the previous report is never carried over.
            if (ColumnItems != null && ColumnItems.Count > 0)
            {
                ReportColumnNum = ColumnItems[0];
            }

            // Raised last, so handlers already see the new ColumnItems and ReportColumnNum, and
            // TableName already resolves to the new table.
            if (ReportNameChanged != null)
            {
                ReportNameChanged();
            }
        }

        /// <summary>
        /// 报表切换事件
        /// </summary>
        public event Action ReportNameChanged;

        public event Action<string> StringArgCommandHandler;

        private RelayCommand<string> _StringArgCommand;

        public RelayCommand<string> StringArgCommand
        {
            get
            {
                return _StringArgCommand;
            }
            set
            {
                _StringArgCommand = value;
            }
        }

        /// <summary>
        /// Passes the command argument unchanged to StringArgCommandHandler. With no subscriber,
        /// the command does nothing.
        /// </summary>
        private void StringArgCommandExecute(string args)
        {
            if (StringArgCommandHandler != null)
            {
                StringArgCommandHandler(args);
            }
        }

        /// <summary>
        /// An empty code clears the error and leaves LSGXMC empty. If no IDALLsgxdm is registered,
        /// the method returns without touching the error state. A found record fills LSGXMC; a
        /// missing one sets an error message instead.
        /// </summary>
        private void SetLSGXMC(string lsgxdm)
        {
            if (string.IsNullOrEmpty(lsgxdm))
            {
                this["LSGXDM"] = null;
                return;
            }

            IDALLsgxdm idalLsgxdm = DALResolver.Instance.Resolve<IDALLsgxdm>();
            if (idalLsgxdm == null)
            {
                return;
            }

            ModelLsgxdmInfo info = idalLsgxdm.Select(Int16.Parse(lsgxdm));
            if (info != null)
            {
                LSGXMC = info.LSGXMC;
                this["LSGXDM"] = null;
            }
            else
            {
                this["LSGXDM"] = "隶属关系代码错误";
            }
        }

        /// <summary>
        /// Same flow as SetLSGXMC, using IDALXxlbdm and XXLBMC: empty clears the error, a missing
        /// DAL changes nothing, and an unknown code sets an error.
        /// </summary>
        private void SetXXLBMC(string xxlbdm)
        {
            if (string.IsNullOrEmpty(xxlbdm))
            {
                this["XXLBDM"] = null;
                return;
            }

            IDALXxlbdm idalXxlbdm = DALResolver.Instance.Resolve<IDALXxlbdm>();
            if (idalXxlbdm == null)
            {
                return;
            }

            ModelXxlbdmInfo info = idalXxlbdm.Select(Int16.Parse(xxlbdm));
            if (info != null)
            {
                XXLBMC = info.XXLBMC;
                this["XXLBDM"] = null;
            }
            else
            {
                this["XXLBDM"] = "学校类别代码错误";
            }
        }

        /// <summary>
        /// Resolves the name for a code already accepted by RegionCodeValidation. The region list
        /// returned for the code as a prefix must contain an entry whose Key1 equals the code,
        /// ignoring case; otherwise the code is marked wrong and DQMC stays empty. A missing
        /// IDALRegion leaves both untouched.
        /// </summary>
        private void SetDQMC(string dqdm)
        {
            IDALRegion idalRegion = DALResolver.Instance.Resolve<IDALRegion>();
            if (idalRegion == null)
            {
                return;
            }
            List<GenericKV<string, string>> regions = idalRegion.SelectRegionNamesStartWith(dqdm, false);
            if (regions != null && regions.Count > 0)
            {
                if (!regions.Exists(item => string.Compare(item.Key1, dqdm, true) == 0))
                {
                    SetDataError("DQDM", "地区代码错误");
                    DQMC = string.Empty;
                    return;
                }

                // The region record is queried again only when the code differs from the cached
                // one, so assigning the same code twice costs one query.
                if (SelectedRegionInfo == null ||
                    string.Compare(SelectedRegionInfo.DQDM, dqdm, true) != 0)
                {
                    SelectedRegionInfo = idalRegion.Select(dqdm, false, "regioninfo", string.Empty);
                }

                // 显示时以最后一级地区显示
                string tempDqdm = string.Empty;
                // The Key2 values are joined with commas and the last piece is shown. For Key2
                // values A, B and C, tempDqdm becomes "A,B,C,", trimming and splitting gives three
                // parts, and DQMC becomes "C". A Key2 that itself contains a comma is split as
                // well.
                regions.ForEach(item => { tempDqdm += item.Key2 + ","; });
                string[] splitRegions = tempDqdm.TrimEnd(',').Split(",".ToCharArray());
                DQMC = splitRegions[splitRegions.Length - 1];
                ClearDataError("DQDM");
                return;
            }
            else
            {
                SetDataError("DQDM", "地区代码错误");
                DQMC = string.Empty;
            }
        }

        /// <summary>
        /// 数据集
        /// </summary>
        public GridControl CurrentGridControl { get; set; }

        #region show total change
        /// <summary>
        /// 选中行
        /// </summary>
        public DataRowView SelectedRow
        {
            // Returns null when there is no grid, no selection, or when the selected item is not a
            // DataRowView.
            get
            {
                if (CurrentGridControl == null || CurrentGridControl.SelectedItem == null)
                {
                    return null;
                }
                return CurrentGridControl.SelectedItem as DataRowView;
            }
        }

        private bool _ContainsWanZhongCF = false;

        /// <summary>
        /// 是否包含完中拆分的99学校
        /// </summary>
        public bool ContainsWanZhongCF
        {
            get { return _ContainsWanZhongCF; }
            set { _ContainsWanZhongCF = value; }
        }

        /// <summary>
        /// Set true at the start of each load or export and false in their finally blocks, so an
        /// error still hides the overlay.
        /// </summary>
        private bool _IsLoadingVisible;

        /// <summary>
        /// 正在加载状态可见性
        /// </summary>
        public bool IsLoadingVisible
        {
            get
            {
                return _IsLoadingVisible;
            }
            set
            {
                _IsLoadingVisible = value;
                RaisePropertyChanged("IsLoadingVisible");
            }
        }

        private string _LoadingTipContent = "正在处理......";
        /// <summary>
        /// 加载提醒文字
        /// </summary>
        public string LoadingTipContent
        {
            get { return _LoadingTipContent; }
            set { _LoadingTipContent = value; RaisePropertyChanged("LoadingTipContent"); }
        }

        private long _Total;

        public long Total
        {
            get { return _Total; }
            set { _Total = value; RaisePropertyChanged("Total"); }
        }

        private void TableViewMouseDown()
        {
            Total = 0;
        }

        /// <summary>
        /// 获取数据总计
        /// </summary>
        /// <param name="e"></param>
        private void GetTotal(ColumnHeaderClickEventArgs e)
        {
            // RefreshData and UpdateLayout run first, and Total is reset before any early return.
            // So clicking a header of an unbound grid, or of a code column, shows 0.
            CurrentGridControl.RefreshData();
            CurrentGridControl.UpdateLayout();
            Total = 0;

            DataTable dataTable = CurrentGridControl.ItemsSource as DataTable;
            if (dataTable == null)
            {
                return;
            }
            // The code columns dqdm, xxdm and lsgxdm are never summed.
            if (e.Column.FieldName == "dqdm" || e.Column.FieldName == "xxdm" || e.Column.FieldName == "lsgxdm")
            {
                return;
            }
            long total = 0;
            // Sums every row of the source DataTable, not only the rows the view shows after
            // filtering. long.TryParse leaves total at 0 for text it cannot read, so "12", "" and
            // "3.5" add up to 12. An exception, such as a field name absent from the table, stops
            // the loop and keeps the sum reached so far.
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                try
                {
                    long.TryParse(dataTable.Rows[i][e.Column.FieldName].ToString(), out total); //long.TryParse有值则转换,没值返回0
                    Total += total;
                }
                catch
                {
                    break;
                }
            }
        }
        #endregion

        /// <summary>
        /// CommandColumnFixed opens the column picker. CommandCancelFixed takes true to freeze the
        /// six key columns and false to unfreeze every column. CommandRefresh reloads rows through
        /// LoadRowsData.
        /// </summary>
        public RelayCommand<string> CommandColumnFixed { get; set; }

        public RelayCommand<bool> CommandCancelFixed { get; set; }

        public RelayCommand<string> CommandRefresh { get; set; }

        public RelayCommand<string> CommandModify { get; set; }

        public RelayCommand<string> CommandDelete { get; set; }

        public RelayCommand<string> CommandExportExcel { get; set; }

        public RelayCommand<MouseButtonEventArgs> CommandMouseDoubleClickRow { get; set; }

        public RelayCommand<string> CommandPrint { get; set; }

        public RelayCommand<ColumnHeaderClickEventArgs> CommandColumnHeaderClick { get; set; }

        public RelayCommand CommandTableViewMouseDown { get; set; }

        #region export

        /// <summary>
        /// 打印表格
        /// </summary>
        private void PrintTableView(string arg)
        {
            // Only a TableView can be exported, so any other view type returns without printing.
            if (CurrentGridControl == null || CurrentGridControl.View == null)
            {
                return;
            }

            TableView view = CurrentGridControl.View as TableView;
            if (view == null)
            {
                return;
            }

            try
            {
                // The license is set before GemBox loads anything. The grid is exported to xlsx in
                // memory and rewound so GemBox reads from the start. It is then reloaded, every
                // column of the active sheet is auto-fitted, and the book is sent to the printer.
                // Failures are only logged.
                GemBox.Spreadsheet.SpreadsheetInfo.SetLicense(GemSpreadSheetHelper.License);
                using (MemoryStream stream = new MemoryStream())
                {
                    view.ExportToXlsx(stream);
                    stream.Seek(0, SeekOrigin.Begin);
                    GemBox.Spreadsheet.ExcelFile book = GemBox.Spreadsheet.ExcelFile.Load(stream, GemBox.Spreadsheet.LoadOptions.XlsxDefault);
                    if (book == null)
                    {
                        return;
                    }
                    book.Worksheets.ActiveWorksheet.Columns.ForEach(t => t.AutoFit());
                    book.Print();
                }
            }
            catch (Exception ex)
            {
                log.Error("打印出错", ex);
            }
        }

        /// <summary>
        /// 导出EXCEL
        /// </summary>
        private void ExportExcel(string args)
        {
            // Returns quietly when there is no TableView or when the source is not a DataTable or
            // has no rows.
            if (CurrentGridControl == null || CurrentGridControl.View == null)
            {
                return;
            }

            TableView view = CurrentGridControl.View as TableView;
            if (view == null)
            {
                return;
            }

            DataTable dataTable = CurrentGridControl.ItemsSource as DataTable;
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return;
            }

            // Below 10000 rows the grid view itself is exported, so the file follows the grid's
            // columns and display. At 10000 rows or more, ExportBigExcel exports from a renamed
            // copy of the DataTable instead.
            if (dataTable.Rows.Count < 10000)
            {
                #region ExportOrdinary

                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Execl files (*.xls)|*.xls|Execl files (*.xlsx)|*.xlsx";
                saveFileDialog.FilterIndex = 0;
                saveFileDialog.RestoreDirectory = true;
                // The suggested name is built from a literal 2016 prefix, DQMC, DQDM and
                // ReportName, joined by underscores.
                saveFileDialog.FileName = string.Format("2016_{0}_{1}_{2}", DQMC, DQDM, ReportName);
                saveFileDialog.AddExtension = true;
                saveFileDialog.Title = "保存为Excel文件";


                saveFileDialog.ShowDialog();
                // The dialog result is not read. A chosen path is recognised by the drive colon
                // every full path carries; the preset name has none, so leaving the dialog without
                // a path returns here before the overlay appears.
                if (saveFileDialog.FileName.IndexOf(":") < 0)
                {
                    return;
                }
                this.IsLoadingVisible = true;
                this.LoadingTipContent = "正在导出......";

                // The thread only builds the export options. The export itself runs inside
                // Dispatcher.Invoke because the TableView belongs to the UI thread.
                new Thread(() =>
                {
                    DevExpress.XtraPrinting.XlsExportOptionsBase options = null;

                    // The format follows the chosen extension, ignoring case; any extension other
                    // than .xls is written as xlsx.
                    bool bIsXls = Path.GetExtension(saveFileDialog.FileName).Equals(".xls", StringComparison.CurrentCultureIgnoreCase);

                    if (bIsXls)
                    {
                        // TextExportMode.Value writes cell values rather than their display text.
                        // For xls, the 256-column and 65536-row limits no longer raise warnings.
                        options = new DevExpress.XtraPrinting.XlsExportOptions(TextExportMode.Value);
                        (options as DevExpress.XtraPrinting.XlsExportOptions).Suppress256ColumnsWarning = true;
                        (options as DevExpress.XtraPrinting.XlsExportOptions).Suppress65536RowsWarning = true;
                    }
                    else
                    {
                        options = new DevExpress.XtraPrinting.XlsxExportOptions(TextExportMode.Value);
                    }

                    options.ShowGridLines = false;
                    options.ExportHyperlinks = false;

                    CurrentGridControl.Dispatcher.Invoke(new Action(() =>
                    {
                        try
                        {
                            // The check tries an exclusive open. An existing file held by another
                            // program stops the export with a message, while a path that does not
                            // exist yet passes.
                            if (IsFileInUse(saveFileDialog.FileName))
                            {
                                MessageBox.Show(Application.Current.MainWindow, string.Format("无法导出至已经被占用或打开的文件{0}中！", saveFileDialog.FileName),
               "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                return;
                            }

                            // GemBox reopens the file DevExpress just wrote, auto-fits every
                            // column of the active sheet and saves it over itself. The load and
                            // save options are switched to xlsx only when xlsx was written.
                            GemBox.Spreadsheet.SaveOptions saveOptions = GemBox.Spreadsheet.SaveOptions.XlsDefault;
                            GemBox.Spreadsheet.LoadOptions loadOptions = GemBox.Spreadsheet.LoadOptions.XlsDefault;

                            if (bIsXls)
                            {
                                view.ExportToXls(saveFileDialog.FileName, options as DevExpress.XtraPrinting.XlsExportOptions);
                            }
                            else
                            {
                                view.ExportToXlsx(saveFileDialog.FileName, options as DevExpress.XtraPrinting.XlsxExportOptions);

                                saveOptions = GemBox.Spreadsheet.SaveOptions.XlsxDefault;
                                loadOptions = GemBox.Spreadsheet.LoadOptions.XlsxDefault;
                            }

                            // Gembox设置license
                            GemBox.Spreadsheet.SpreadsheetInfo.SetLicense(GemSpreadSheetHelper.License);
                            GemBox.Spreadsheet.ExcelFile book = GemBox.Spreadsheet.ExcelFile.Load(saveFileDialog.FileName, loadOptions);
                            book.Worksheets.ActiveWorksheet.Columns.ForEach(t => t.AutoFit());
                            book.Save(saveFileDialog.FileName, saveOptions);

                            MessageBox.Show(Application.Current.MainWindow, "导出成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(Application.Current.MainWindow, "导出失败！", "提示",
                                MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            log.Error("导出Excel失败", ex);
                        }
                        finally
                        {
                            // Runs whether the export succeeded, failed or stopped at the in-use
                            // check. It hides the overlay and puts back the loading text for the
                            // next load.
                            this.IsLoadingVisible = false;
                            this.LoadingTipContent = "正在加载......";
                        }
                    }));
                })
                {
                    IsBackground = true
                }.Start();
                #endregion
            }
            else
            {
                #region ExportBigExcel
                ExportBigExcel();
                #endregion
            }
        }

        /// <summary>
        /// Works on a copy, so renaming and dropping columns leaves the bound table untouched. As
        /// in ExportExcel, the work is posted back to the dispatcher, here with BeginInvoke, so the
        /// new thread finishes at once.
        /// </summary>
        private void ExportBigExcel()
        {
            DataTable dataTable = CurrentGridControl.ItemsSource as DataTable;
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return;
            }

            this.IsLoadingVisible = true;
            this.LoadingTipContent = "正在导出......";

            new Thread(() =>
            {
                List<string[]> columnNames = new List<string[]>();
                CurrentGridControl.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        DataTable dataTable2 = dataTable.Copy();
                        for (int i = 0; i < dataTable2.Columns.Count; i++)
                        {
                            DataColumn column = dataTable2.Columns[i];
                            bool bFlag = false;

                            for (int j = 0; j < CurrentGridControl.Columns.Count; j++)
                            {
                                GridColumn columnBase = CurrentGridControl.Columns[j];

                                // A table column is kept only if some grid column binds it,
                                // compared ignoring case. Its name becomes that grid column's
                                // header, with spaces appended while the name is taken. For
                                // example, header "合计" met twice gives "合计" and then "合计 ".
                                if (columnBase.FieldName.Equals(column.ColumnName, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    // 列名排重后设置
                                    string header = columnBase.Header.ToString();
                                    while (dataTable2.Columns.Contains(header))
                                    {
                                        header += " ";
                                    }
                                    column.Caption = header;
                                    column.ColumnName = column.Caption;
                                    // Each pair records the original field name and the caption it
                                    // received. The pairs go with the table to GemBoxExcelHelper.
                                    columnNames.Add(new string[] { columnBase.FieldName, column.Caption });

                                    bFlag = true;
                                    break;
                                }

                            }

                            // After Remove, the next column slides into index i, and i-- keeps it
                            // from being skipped. With columns a, x and b where x is unbound,
                            // removing x at index 1 moves b to index 1, and the loop checks index
                            // 1 again.
                            if (!bFlag)
                            {
                                dataTable2.Columns.Remove(column);
                                i--;
                            }
                        }

                        // The table, an empty string and 10000 are passed to
                        // ExportToExcelMultiExcelFile. Only a true result shows the success
                        // message; a false one just closes the overlay in finally.
                        if (IxvoLia.Unity.GemBoxExcelHelper.ExportToExcelMultiExcelFile(dataTable2, string.Empty, 10000, columnNames))
                        {
                            MessageBox.Show(Application.Current.MainWindow, "Excel导出成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error("快速信息导出Excel失败！", ex);
                        MessageBox.Show(Application.Current.MainWindow, "Excel导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                    finally
                    {
                        this.IsLoadingVisible = false;
                        this.LoadingTipContent = "正在加载......";
                    }
                }));
            })
            {
                IsBackground = true
            }.Start();
        }

        /// <summary>
        /// 目标文件是否被打开或占用
        /// </summary>
        /// <param name="fileName">文件路径</param>
        /// <returns>true=正在使用；false=没有使用</returns>
        private bool IsFileInUse(string fileName)
        {
            // Starts from "in use", and only a successful exclusive open with FileShare.None
            // clears it. Any failure to open the file, whatever its cause, counts as in use, while
            // a file that does not exist is never in use.
            bool bIsInUse = true;
            if (File.Exists(fileName))
            {
                FileStream fs = null;

                try
                {
                    fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.None);
                    bIsInUse = false;
                }
                catch
                {
                }
                finally
                {
                    if (fs != null)
                    {
                        fs.Close();
                    }
                }

                return bIsInUse;
            }
            else
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// 鼠标双击编辑行数据
        /// </summary>
        private void MouseDoubleClickRow(MouseButtonEventArgs e)
        {
            // Hit-testing the original source means only double-clicks on a row or cell open the
            // selected row for editing; headers and empty space do nothing. A view that is not a
            // TableView throws inside the try, and the error is logged.
            if (e == null || e.Source == null)
            {
                return;
            }
            try
            {
                TableViewHitInfo hitInfo = (CurrentGridControl.View as TableView).CalcHitInfo(e.OriginalSource as DependencyObject);
                if (null != hitInfo)
                {
                    if (hitInfo.InRow || hitInfo.InRowCell)
                    {
                        DataRowView row = CurrentGridControl.SelectedItem as DataRowView;
                        if (row != null && OnModifyHandler != null)
                        {
                            OnModifyHandler(row);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// 修改事件
        /// </summary>
        public event Action<DataRowView> OnModifyHandler;

        /// <summary>
        /// Passes the selected DataRowView to OnModifyHandler. With no selection the user is told;
        /// with no subscriber nothing happens.
        /// </summary>
        private void Modify(string arg)
        {
            DataRowView selectedRow = CurrentGridControl.SelectedItem as DataRowView;
            if (selectedRow == null)
            {
                MessageBox.Show(Application.Current.MainWindow, "当前无选中项！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            if (OnModifyHandler != null)
            {
                OnModifyHandler(selectedRow);
            }
        }

        /// <summary>
        /// Requires two confirmations, and Cancel on either one stops before anything is touched.
        /// </summary>
        private void Delete(string arg)
        {
            DataRowView selectedRow = CurrentGridControl.SelectedItem as DataRowView;
            if (selectedRow == null)
            {
                MessageBox.Show(Application.Current.MainWindow, "当前无选中项！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            if (MessageBoxResult.Cancel == MessageBox.Show(Application.Current.MainWindow, "本操作将会删除当前行相关联的基表数据" +
                ".确定要删除吗？", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Asterisk))
            {
                return;
            }

            if (MessageBoxResult.Cancel == MessageBox.Show(Application.Current.MainWindow,
                "本操作将会删除当前行相关联的基表数据" + ".再次确认要删除吗？", "提示",
                MessageBoxButton.OKCancel, MessageBoxImage.Asterisk))
            {
                return;
            }


            try
            {
                DataTable table = CurrentGridControl.ItemsSource as DataTable;
                if (table == null)
                {
                    return;
                }

                // The row is found by its dwdm text, and only the first match is removed from the
                // bound DataTable.
                bool bFound = false;
                DataRow rowToDelete = null;
                string guid = selectedRow["dwdm"].ToString();
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    rowToDelete = table.Rows[i];
                    if (rowToDelete["dwdm"].ToString() == guid)
                    {
                        table.Rows.Remove(rowToDelete);
                        bFound = true;
                        break;
                    }
                }

                if (!bFound)
                {
                    MessageBox.Show(Application.Current.MainWindow, "没有找到选中项，删除失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else
                {
                    IDALCode dAL = DALResolver.Instance.Resolve<IDALCode>();
                    // The branch is chosen by the lower-cased TableName prefix. Both DAL calls
                    // take the dwdm value and SqlHelper.DBDataName, and any exception is reported
                    // as a failed delete.
                    if (TableName.ToLower().StartsWith("j1") || TableName.ToLower().StartsWith("j2"))
                    {
                        dAL.DeleteSchoolData_DataState_VaildTip_Ksxx(guid, SqlHelper.DBDataName);
                    }
                    else
                    {
                        dAL.DeleteRegionData_DataState_VaildTip_Ksxx(guid, SqlHelper.DBDataName);
                    }
                    selectedRow.Delete();

                    MessageBox.Show(Application.Current.MainWindow, "删除成功！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            catch (Exception ex)
            {
                log.Error("快速信息删除选中项失败", ex);
                MessageBox.Show(Application.Current.MainWindow, "删除失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Changes apply only on an OK result. The checked columns become the set shared with
        /// MyTemplateSelector, then are frozen to the left and moved by SetVisibleIndex. An empty
        /// choice unfreezes every column.
        /// </summary>
        private void FixColumn(string arg)
        {
            SelectColumnDialog dlg = new SelectColumnDialog(CurrentGridControl.Columns);
            dlg.Owner = Application.Current.MainWindow;
            if (dlg.ShowDialog().Value)
            {
                var cols = new HashSet<GridColumn>();
                foreach (ColumnViewModel item in dlg.Columns)
                {
                    if (item.IsSelected)
                    {
                        cols.Add(item.Column);
                    }
                }
                (_dataTemplateSelector as MyTemplateSelector).FixedCols = cols;
                SetColumnFixed(cols);
                SetVisibleIndex(cols);
            }
        }

        /// <summary>
        /// Loaded once from the grid's resources in the constructor. Frozen columns get the
        /// left-aligned template and the others the right-aligned one.
        /// </summary>
        private readonly DataTemplate _dataTemplateTextAlignmentRight;
        private readonly DataTemplate _dataTemplateTextAlignmentLeft;
        private readonly DataTemplateSelector _dataTemplateSelector;

        /// <summary>
        /// Each column is wrapped in BeginInit and EndInit, so its Fixed and template changes apply
        /// together. Templates are cleared first, so an empty set leaves default cells, and the
        /// source is then reassigned to the same table.
        /// </summary>
        public void SetColumnFixed(HashSet<GridColumn> columns)
        {
            object dataSource = CurrentGridControl.ItemsSource;
            bool bFixed = columns.Count != 0;
            try
            {
                foreach (GridColumn gridColumn in CurrentGridControl.Columns)
                {
                    gridColumn.BeginInit();
                    gridColumn.Fixed = columns.Contains(gridColumn) ? FixedStyle.Left : FixedStyle.None;

                    gridColumn.CellTemplate = null;
                    gridColumn.CellTemplateSelector = null;
                    if (bFixed)
                    {

                        if (columns.Contains(gridColumn))
                        {
                            gridColumn.CellTemplate = _dataTemplateTextAlignmentLeft;
                        }
                        else
                        {
                            gridColumn.CellTemplate = _dataTemplateTextAlignmentRight;
                        }
                        gridColumn.CellTemplateSelector = _dataTemplateSelector;
                    }
                    gridColumn.EndInit();
                }
                if (!bFixed)
                {
                    CurrentGridControl.ItemsSource = null;
                    CurrentGridControl.ItemsSource = dataSource;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Application.Current.MainWindow, "设置快速信息数据列冻结属性失败：" + ex.Message, "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }

        }


        /// <summary>
        /// With true, the six key columns dwdm, dwmc, dqdm, dqmc, xxlb and lsgxdm are frozen to the
        /// left with left-aligned cells, and every other column is right-aligned. With false,
        /// nothing is frozen and all templates are cleared. In both cases
        /// MyTemplateSelector.FixedCols is set to null first.
        /// </summary>
        public void SetColumnFixed(bool bFixed)
        {
            if (CurrentGridControl == null)
            {
                return;
            }

            object dataSource = CurrentGridControl.ItemsSource;

            (_dataTemplateSelector as MyTemplateSelector).FixedCols = null;

            try
            {
                foreach (GridColumn gridColumn in CurrentGridControl.Columns)
                {
                    gridColumn.BeginInit();
                    string fieldName = gridColumn.FieldName;
                    if (fieldName == "dqdm" || fieldName == "lsgxdm" || fieldName == "xxlb" || fieldName == "dqmc" || fieldName == "dwdm" || fieldName == "dwmc")
                    {
                        gridColumn.Fixed = bFixed ? FixedStyle.Left : FixedStyle.None;
                    }
                    else
                    {
                        gridColumn.Fixed = FixedStyle.None;

                    }

                    gridColumn.CellTemplate = null;
                    gridColumn.CellTemplateSelector = null;
                    if (bFixed)
                    {
                        if (gridColumn.FieldName == "dwdm" || gridColumn.FieldName == "dwmc" || gridColumn.FieldName == "dqdm" || gridColumn.FieldName == "dqmc" || gridColumn.FieldName == "xxlb" || gridColumn.FieldName == "lsgxdm")
                        {
                            gridColumn.CellTemplate = _dataTemplateTextAlignmentLeft;
                        }
                        else
                        {
                            gridColumn.CellTemplate = _dataTemplateTextAlignmentRight;
                        }
                        gridColumn.CellTemplateSelector = _dataTemplateSelector;
                    }
                    else
                    {
                        // While unfreezing, ItemsSource is detached, and it is restored once after
                        // the loop from the reference saved above.
                        CurrentGridControl.ItemsSource = null;
                    }
                    gridColumn.EndInit();
                }

                if (!bFixed)
                {
                    CurrentGridControl.ItemsSource = dataSource;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Application.Current.MainWindow, "设置快速信息数据列冻结属性失败：" + ex.Message, "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// 设置列位置
        /// </summary>
        public void SetVisibleIndex(HashSet<GridColumn> fixedCols)
        {
            // Uses an insertion sort: each column moves left while ColumnComparer ranks it before
            // its neighbour and stops at a tie, so tied columns keep their order. VisibleIndex
            // then follows array order. For example, three columns where only the third ranks
            // first end as third, first, second with indexes 0, 1 and 2.
            GridColumn[] columns = CurrentGridControl.Columns.ToArray();
            IComparer<GridColumn> c = new ColumnComparer(fixedCols);
            for (int i = 0; i != columns.Length; ++i)
            {
                int j = i;
                var gridColumn = columns[i];
                for (; j != 0 && (c.Compare(gridColumn, columns[j - 1]) < 0); --j)
                    columns[j] = columns[j - 1];
                columns[j] = gridColumn;
            }
            for (int i = 0; i != columns.Length; ++i)
            {
                columns[i].VisibleIndex = i;
            }
        }


        #region 查询

        /// <summary>
        /// 加载数据
        /// </summary>
        public void LoadRowsData()
        {
            // Same as the refresh command, with an empty argument.
            LoadRowsData(string.Empty);
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        public void LoadRowsData(string arg)
        {
            // Filter parsing and the DAL query run on a background thread; only the binding is
            // marshalled to the grid's dispatcher. IsLoadingVisible is cleared in finally, which
            // also runs after the early returns when no IDALKsxx or no mapping exists.
            if (CurrentGridControl == null)
            {
                return;
            }

            this.IsLoadingVisible = true;
            this.LoadingTipContent = "正在加载......";

            DataTable dataTable = null;

            new Thread(() =>
            {
                try
                {

                    #region

                    string[] lsgxdms = null;
                    if (!string.IsNullOrEmpty(LSGXDM))
                    {
                        // Several codes may be given, separated by ';'. For example, " 10;20; "
                        // trims and splits to 10 and 20. An empty filter stays null.
                        lsgxdms = LSGXDM.Trim().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    }

                    string[] xxlbdms = null;
                    if (!string.IsNullOrEmpty(XXLBDM))
                    {
                        xxlbdms = XXLBDM.Trim().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    }

                    IDALKsxx idal = DALResolver.Instance.Resolve<IDALKsxx>();
                    if (idal == null)
                    {
                        return;
                    }


                    string[] columns = GetJTableColumns();
                    if (columns == null)
                    {
                        return;
                    }

                    // Tables starting with j1 or j2 are queried with both code filters and the
                    // columns from GetJTableColumns. Other tables are queried only by TableName
                    // and DQDM, so LSGXDM, XXLBDM and the column list do not affect them.
                    if (TableName.StartsWith("j1") || TableName.StartsWith("j2"))
                    {
                        dataTable = idal.SelectXueXiao(TableName, DQDM, lsgxdms, xxlbdms, columns);
                    }
                    else
                    {
                        dataTable = idal.SelectFeiXueXiao(TableName, DQDM);
                    }

                    CurrentGridControl.Dispatcher.Invoke(
                              (Action)(() =>
                              {
                                  // The previous table is emptied and unbound, followed by a
                                  // layout pass and a one-second pause on the UI thread, before
                                  // the new table is bound.
                                  if (CurrentGridControl.ItemsSource != null)
                                  {
                                      (CurrentGridControl.ItemsSource as DataTable).Clear();
                                      CurrentGridControl.ItemsSource = null;
                                      CurrentGridControl.UpdateLayout();
                                      Thread.Sleep(1000);
                                  }

                                  // UpdateData rescales the fen columns of the new table before it
                                  // is bound, so the grid never binds the unscaled values.
                                  UpdateData(dataTable, TableName);
                                  CurrentGridControl.ItemsSource = dataTable;
                                 
                                  CurrentGridControl.RefreshData();
                                  CurrentGridControl.UpdateLayout();
                                  
                              }));

                    #endregion
                }
                catch (Exception ex)
                {
                    MessageBox.Show("加载快速信息数据失败：" + ex.Message, "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    log.Error("加载快速信息数据失败", ex);
                }
                finally
                {
                    this.IsLoadingVisible = false;
                }
            })
            {
                IsBackground = true
            }.Start();
        }

        /// <summary>
        /// 将以分为单位的列数值除以100
        /// </summary>
        /// <param name="dataTable">原始数据集</param>
        /// <param name="tableName">数据表名</param>
        /// <returns></returns>
        private DataTable UpdateData(DataTable dataTable, string tableName)
        {

            // Changes the table in place and returns the same instance. A column is scaled when
            // FenColumnConfigHelper.IsFenColumn names it for this table, except xxlb; for example,
            // 12345 becomes 123.45. Cells that do not parse as double, such as DBNull, whose text
            // is empty, are left as they are.
            for (int i = 0; i < dataTable.Columns.Count; i++)
            {
                if (FenColumnConfigHelper.IsFenColumn(dataTable.Columns[i].ToString(), tableName) && string.CompareOrdinal(dataTable.Columns[i].ToString(), "xxlb") != 0)
                {
                    for (int j = 0; j < dataTable.Rows.Count; j++)
                    {
                        double value = 0.0;
                        if (double.TryParse(dataTable.Rows[j][dataTable.Columns[i]].ToString(), out value))
                        {
                            dataTable.Rows[j][dataTable.Columns[i]] = value / 100;
                        }
                    }
                }
            }
            return dataTable;
        }

        /// <summary>
        /// Builds the column list for SelectXueXiao from the year's mapping of TableName, and
        /// returns null only when no mapping exists. It skips the same helper fields as SetColumns
        /// plus dwmc, dqmc and xxlb, and keeps lsgxdm only for jb, j3, j4 and j5.
        /// </summary>
        private string[] GetJTableColumns()
        {
            ModelJTableMapping mapping = ReporterConfigratrue.GetMapping(UserContext.Instance.CurrentYear, TableName);
            if (mapping == null)
            {
                return null;
            }

            string columns = string.Empty;
            foreach (ModelJTableMappingItem item in mapping.Items)
            {
                if (item == null || item.DataColumnName == "xxlbdm" || item.DataColumnName == "lsgx" ||
                        item.DataColumnName == "reserved" || item.DataColumnName == "calculate1" || item.DataColumnName == "gjcf" ||
                        item.DataColumnName == "zxxcfxxlb" || item.DataColumnName == "zxxcfmode" || item.DataColumnName == "zxxcfextend" ||
                        item.DataColumnName == "cxfldm" || item.DataColumnName == "dwmc" || item.DataColumnName == "dqmc"
                    || item.DataColumnName == "xxlb"
                    )
                {
                    continue;
                }

                if (!(TableName.ToLower() == "jb" || TableName.ToLower() == "j3" || TableName.ToLower() == "j4" || TableName.ToLower() == "j5") && item.DataColumnName == "lsgxdm")
                {
                    continue;
                }

                // Read-only items and formula data cells are never requested.
                if (item.DataOption == ReadWriteOptions.ReadOnly)
                {
                    continue;
                }

                if (item.IsDataCell && item.DataOption == ReadWriteOptions.Formula)
                {
                    continue;
                }

                // OrgPosition[1] is compared with the selected column number. For example,
                // ReportColumnNum "02" keeps data cells at position 2 and drops those at 1 or 3.
                // Items that are not data cells pass whatever their position.
                if (item.IsDataCell && (item.OrgPosition[1] != Convert.ToInt16(ReportColumnNum)))
                {
                    continue;
                }

                // Names are gathered as "a,b," and split with RemoveEmptyEntries into a and b. If
                // nothing passes, the result is an empty array rather than null, so LoadRowsData
                // still runs its query.
                columns += item.DataColumnName + ",";
            }

            return columns.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        }
        #endregion

        #region 查询
        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="IsChaiFenQian">是否完中拆</param>
        public void LoadZXXCFRowData(bool IsChaiFenQian)
        {
            // Uses the same threading and overlay handling as LoadRowsData. The differences are
            // that rows come from SelectZXXCF for any table, with IsChaiFenQian passed through,
            // and no UpdateData rescaling is applied.
            if (CurrentGridControl == null)
            {
                return;
            }

            this.IsLoadingVisible = true;
            this.LoadingTipContent = "正在加载......";

            DataTable dataTable = null;

            new Thread(() =>
            {
                try
                {

                    #region

                    string[] lsgxdms = null;
                    if (!string.IsNullOrEmpty(LSGXDM))
                    {
                        lsgxdms = LSGXDM.Trim().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    }

                    string[] xxlbdms = null;
                    if (!string.IsNullOrEmpty(XXLBDM))
                    {
                        xxlbdms = XXLBDM.Trim().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    }

                    IDALKsxx idal = DALResolver.Instance.Resolve<IDALKsxx>();
                    if (idal == null)
                    {
                        return;
                    }

                    dataTable = idal.SelectZXXCF(TableName, DQDM, lsgxdms, xxlbdms, IsChaiFenQian);
                    if (dataTable != null)
                    {
                        // A dqmc column is added when missing, and every row's RecordID is set to
                        // "-1". A table without a RecordID column makes the indexer throw, which
                        // is caught and shown as a load failure.
                        if (!dataTable.Columns.Contains("dqmc"))
                        {
                            dataTable.Columns.Add("dqmc");
                        }

                        #region 所有行置RecordID=-1
                        foreach (System.Data.DataRow row in dataTable.Rows)
                        {
                            if (row != null)
                            {
                                row["RecordID"] = "-1";
                            }
                        }
                        #endregion
                    }

                    CurrentGridControl.Dispatcher.Invoke(
                              (Action)(() =>
                              {
                                  // The grid is always unbound, with a half-second pause, before
                                  // the new table, which may be null, is bound.
                                  CurrentGridControl.ItemsSource = null;
                                  CurrentGridControl.UpdateLayout();
                                  Thread.Sleep(500);
                                  CurrentGridControl.ItemsSource = dataTable;
                                  CurrentGridControl.RefreshData();
                                  CurrentGridControl.UpdateLayout();
                              }));

                    #endregion
                }
                catch (Exception ex)
                {
                    MessageBox.Show("加载快速信息数据失败：" + ex.Message, "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    log.Error("加载快速信息数据失败", ex);
                }
                finally
                {
                    this.IsLoadingVisible = false;
                }
            })
            {
                IsBackground = true
            }.Start();
        }
        #endregion
        /// <summary>
        /// 显示列
        /// </summary>
        public void SetColumns()
        {
            // Rebuilds the grid columns from the year's mapping of TableName. Existing columns are
            // cleared first, so a missing mapping leaves the grid with no columns at all.
            if (CurrentGridControl == null)
            {
                return;
            }

            try
            {
                CurrentGridControl.Columns.Clear();

                ModelJTableMapping mapping = ReporterConfigratrue.GetMapping(UserContext.Instance.CurrentYear, TableName);
                if (mapping == null)
                {
                    return;
                }

                GridColumn column = null;
                ObservableCollection<GridColumn> gridcolumns = new ObservableCollection<GridColumn>();
                foreach (ModelJTableMappingItem item in mapping.Items)
                {
                    // Helper fields are skipped. Unlike GetJTableColumns, dwmc, dqmc and xxlb are
                    // kept here, so they get grid columns even though they are left out of that
                    // query list.
                    if (item == null || item.DataColumnName == "xxlbdm" || item.DataColumnName == "lsgx" ||
                        item.DataColumnName == "reserved" || item.DataColumnName == "calculate1" || item.DataColumnName == "gjcf" ||
                        item.DataColumnName == "zxxcfxxlb" || item.DataColumnName == "zxxcfmode" || item.DataColumnName == "zxxcfextend" || item.DataColumnName == "cxfldm")
                    {
                        continue;
                    }

                    if (!(TableName.ToLower() == "jb" || TableName.ToLower() == "j3" || TableName.ToLower() == "j4" || TableName.ToLower() == "j5") && item.DataColumnName == "lsgxdm")
                    {
                        continue;
                    }

                    if (item.DataOption == ReadWriteOptions.ReadOnly)
                    {
                        continue;
                    }

                    if (item.IsDataCell && item.DataOption == ReadWriteOptions.Formula)
                    {
                        continue;
                    }

                    if (item.IsDataCell && (item.OrgPosition[1] != Convert.ToInt16(ReportColumnNum)))
                    {
                        continue;
                    }

                    column = new GridColumn();
                    column.FieldName = item.DataColumnName;
                    // A trailing full-width colon is trimmed from the title, so "单位名称：" becomes
                    // "单位名称".
                    column.Header = item.Title.TrimEnd('：');

                    // For these four tables, headers are renamed in order: the funding-source code
                    // and name headers become plain 地区代码 and 地区名称, and the 资金来源部门 column is
                    // dropped. The two 非同级拆分 headers then take over the freed names. Each check
                    // sees the header as already changed, so reordering them would rename a column
                    // twice or drop the wrong one.
                    if (TableName == "j1_2f2" || TableName == "j1_3f2" || TableName == "j2_2f" || TableName == "j2_3f")
                    {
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
                        // For every other table, the two 非同级拆分 columns are not shown.
                        if (column.Header.ToString() == "非同级拆分来源地区" || column.Header.ToString() == "非同级拆分来源隶属关系")
                        {
                            continue;
                        }
                    }

                    column.MinWidth = 15;
                    // Key columns get fixed widths; every other column keeps the grid's default
                    // width, with MinWidth 15.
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
                        default:
                            break;
                    }

                    // Key, signature and split-detail columns are tagged "false" and every other
                    // column "true".
                    switch (column.FieldName)
                    {
                        case "dwdm":
                        case "lsgxdm":
                        case "dqdm":
                        case "dqmc":
                        case "dwmc":
                        case "xxlb":
                        case "tbrq":
                        case "tbr":
                        case "fzr":
                        case "lxfs":

                        case "sourcedqdm":
                        case "sourcelsgxdm":
                        case "cxfldm":
                        case "gjcf":
                        case "zxxcfxxlb":
                        case "zxxcfmode":
                        case "zxxcfextend":
                        case "reserved":
                            column.Tag = "false";
                            break;
                        default:
                            column.Tag = "true";
                            break;
                    }

                    // Signature and split-detail columns are held back and appended after all
                    // others, keeping them at the right end in mapping order.
                    switch (column.FieldName)
                    {
                        case "tbrq":
                        case "tbr":
                        case "fzr":
                        case "lxfs":

                        case "sourcedqdm":
                        case "sourcelsgxdm":
                        case "cxfldm":
                        case "gjcf":
                        case "zxxcfxxlb":
                        case "zxxcfmode":
                        case "zxxcfextend":
                        case "reserved":
                            gridcolumns.Add(column);
                            continue;
                        default:
                            break;
                    }


                    CurrentGridControl.Columns.Add(column);
                    // dqdm moves to index 0 and dqmc to index 1 as each is added, so dqmc ends
                    // second only when dqdm comes first in the mapping. For example, a mapping
                    // order of dwdm, dqmc, dqdm ends as dqdm, dwdm, dqmc.
                    if (column.FieldName == "dqdm")
                    {
                        CurrentGridControl.Columns.Move(CurrentGridControl.Columns.Count - 1, 0);
                    }
                    else if (column.FieldName == "dqmc")
                    {
                        CurrentGridControl.Columns.Move(CurrentGridControl.Columns.Count - 1, 1);
                    }
                }

                if (gridcolumns != null)
                {
                    foreach (GridColumn item in gridcolumns)
                    {
                        if (item != null)
                        {
                            CurrentGridControl.Columns.Add(item);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are logged and shown, and any columns added before the failure stay in
                // the grid.
                log.Error("设置快速信息数据列失败", ex);
                MessageBox.Show(Application.Current.MainWindow, "设置快速信息数据列失败：" + ex.Message, "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        public string DisplayYear
        {
            get
            {
                // Built from UserContext.Instance.CurrentYear, not from Year, with 年 appended, so
                // 2015 shows as 2015年.
                return UserContext.Instance.CurrentYear + "年";
            }
        }
    }
}
