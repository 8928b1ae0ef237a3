/*
 * Drives a WPF MDI screen that lists entry-status records, either per region or per school,
 * filtered by one selected data state and fetched page by page from an IDALJblrzt resolved through
 * DALResolver. The view sends string keys through StringArgCommand, and the region dialog callback
 * sets Dqdm. Load clears both grids, and LoadData then fetches the total count on a background
 * thread and moves the page index from 0 to 1. Moving the page index makes the
 * PageIndexR/PageIndexS setter call PageIndexChanged, which fetches the rows. When the "all" state
 * is selected, SetCounts fills the per-state totals. Row edits and batch edits write through the
 * DAL and then call Load again, and every worker thread shares _busyCount to decide when IsBusy
 * goes false.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using IxvoLia.Common;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Jblrzt;
using IxvoLia.Model;
using IxvoLia.Unity;
using IxvoLia.View.dqdm;
using IxvoLia.View.jblr;
using IxvoLia.View.ValidateHelper;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using log4net;
using WPF.MDI;

namespace IxvoLia.View.SchoolNoData
{
    /// <summary>
    /// Keeps two parallel sets of paging and sorting state: names ending in R serve the region grid
    /// and names ending in S serve the school grid. GetCompanyType reads the region/school choice
    /// and decides which grid a load, sort, export or double-click works on.
    /// </summary>
    public class JblrztViewModel_2015 : ViewModelBase
    {
        #region constructor
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pMdiContainer"></param>
        public JblrztViewModel_2015(MdiContainer pMdiContainer)
        {
            // Dialogs and the table control are opened by adding them as children of this
            // container, so it must be set before any command runs.
            _mdiContainer = pMdiContainer;
            // Runs inside the constructor, before any view can subscribe to VisibilityHandler, so
            // setting CanEdit in Init raises no visibility event.
            Init();
        }
        #endregion

        #region event
        /// <summary>
        /// 关闭事件
        /// </summary>
        public event Action CloseHandler;

        /// <summary>
        /// 设置修改无需填数据按钮可见性事件
        /// </summary>
        public event Action<bool> VisibilityHandler;

        #endregion

        #region Command
        /// <summary>
        /// 字符串参数命令集
        /// </summary>
        public RelayCommand<string> StringArgCommand { get; set; }
        /// <summary>
        /// 排序命令
        /// </summary>
        public RelayCommand<EventArgs> SortingCommand { get; set; }
        /// <summary>
        /// 鼠标双击命令
        /// </summary>
        public RelayCommand<MouseButtonEventArgs> MouseDoubleClickCommand { get; set; }
        /// <summary>
        /// DataGrid数据更新命令
        /// </summary>
        public RelayCommand<ModelJBLUZTinfo> UpdateCommand { get; set; }
        #endregion

        #region field
        /// <summary>
        /// 日志
        /// </summary>
        private readonly ILog _loger = LogManager.GetLogger("JblrztViewModel_2015");
        /// <summary>
        /// Host that the region dialog, the batch dialog and the table control are added to.
        /// </summary>
        private readonly MdiContainer _mdiContainer;
        /// <summary>
        /// 标题
        /// </summary>
        private string _title;
        /// <summary>
        /// 默认地区代码
        /// </summary>
        private string _defaulfDqdm;
        /// <summary>
        /// 地区代码
        /// </summary>
        private string _dqdm;
        private string _dqdmToolTip;
        /// <summary>
        /// The nullable flags back the region/school and state selections. Every reader tests
        /// HasValue &amp;&amp; Value, so null counts as unchecked. Load and the IsAllChecked setter
        /// look for an explicit false on both region and school.
        /// </summary>
        private bool? _isRegionChecked;
        private bool? _isSchoolChecked;
        private bool? _isAllChecked;
        private bool? _isHaveChecked;
        private bool? _isNoChecked;
        private bool? _isTempChecked;
        private bool? _isCheckChecked;
        private bool? _isNoNeedChecked;
        /// <summary>
        /// Mirrors whether any background work is running. It is set true at the start of each
        /// worker and set false only when _busyCount drops back to zero.
        /// </summary>
        private bool _isBusy;
        /// <summary>
        /// Counts workers in flight across threads. Each success path decrements it, and each catch
        /// block resets it to zero outright, which clears IsBusy even if other workers are still
        /// counting.
        /// </summary>
        private int _busyCount;
        private bool _isShowRegion;
        /// <summary>
        /// Replaced as a whole on each page load rather than edited in place. ClearData sets it to
        /// null.
        /// </summary>
        private ObservableCollection<ModelJBLUZTinfo> _regionData;
        private ListSortDirection? _sortMemberDirectionR;
        private string _sortMemberPathR;
        /// <summary>
        /// Total row count for the current filter, as returned by GetCount for the pager.
        /// </summary>
        private int _totalCountR;
        private int _pageSizeR;
        private int _pageIndexR;
        private bool _isShowSchool;
        /// <summary>
        /// Rows of the school grid. SelectAll and GetCodeLstFromSchoolData both walk this
        /// collection.
        /// </summary>
        private ObservableCollection<ModelJBLUZTinfo> _schoolData;
        private ListSortDirection? _sortMemberDirectionS;
        private string _sortMemberPathS;
        private int _totalCountS;
        private int _pageSizeS;
        private int _pageIndexS;
        private bool _isShowPager;
        private bool _isShowCount;
        /// <summary>
        /// Per-state totals shown when the "all" state is selected. SetCounts fills them, and
        /// IsAllChecked resets them to 0.
        /// </summary>
        private long _haveCount;
        private long _noCount;
        private long _tempCount;
        private long _checkCount;
        private long _noNeedCount;
        private bool _canEdit;
        private bool _selectAll;
        /// <summary>
        /// Each entry pairs a row property name with an export header. The static constructor fills
        /// these lists once for the type, and ExportToExcel hands them to the Excel helper.
        /// </summary>
        private static List<string[]> RegionColumns;
        private static List<string[]> SchoolColumns;
        #endregion

        #region 属性
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                RaisePropertyChanged("Title");
            }
        }

        /// <summary>
        /// <param name="DefaulfDqdm">默认地区代码</param>
        /// </summary>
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
        /// <param name="Dqdm">地区代码</param>
        /// </summary>
        public string Dqdm
        {
            get { return _dqdm; }
            set
            {
                _dqdm = value;
                RaisePropertyChanged("Dqdm");

                // Setting Dqdm always rebuilds the tooltip from the fixed prefix and the new code,
                // so the tooltip follows every change of code.
                DqdmToolTip = "当前选择的地区代码：" + _dqdm;
            }
        }

        /// <summary>
        /// <param name="DqdmToolTip">地区代码提示信息</param>
        /// </summary>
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
        /// Read by GetCompanyType: only an explicit true selects the region grid, and false or null
        /// selects the school grid.
        /// </summary>
        public bool? IsRegionChecked
        {
            get { return _isRegionChecked; }
            set
            {
                _isRegionChecked = value;

                RaisePropertyChanged("IsRegionChecked");
            }
        }

        public bool? IsSchoolChecked
        {
            get { return _isSchoolChecked; }
            set
            {
                _isSchoolChecked = value;

                RaisePropertyChanged("IsSchoolChecked");
            }
        }

        /// <summary>
        /// When "all" is turned on, editing is disabled and every per-state count is zeroed, so old
        /// totals do not show before SetCounts refills them.
        /// </summary>
        public bool? IsAllChecked
        {
            get { return _isAllChecked; }
            set
            {
                _isAllChecked = value;
                if (_isAllChecked.HasValue && _isAllChecked.Value)
                {
                    // If both region and school are explicitly false, the setter returns after
                    // storing the value but before raising PropertyChanged, and it leaves CanEdit
                    // and the counts untouched.
                    if (IsRegionChecked.HasValue && !IsRegionChecked.Value &&
                        IsSchoolChecked.HasValue && !IsSchoolChecked.Value)
                    {
                        return;
                    }
                    CanEdit = false;
                    HaveCount = 0;
                    NoCount = 0;
                    TempCount = 0;
                    CheckCount = 0;
                    NoNeedCount = 0;

                }

                RaisePropertyChanged("IsAllChecked");
            }
        }

        /// <summary>
        /// Selecting the filled state hides the count panel and turns editing off. This state never
        /// becomes editable in SetEdit.
        /// </summary>
        public bool? IsHaveChecked
        {
            get { return _isHaveChecked; }
            set
            {
                _isHaveChecked = value;
                if (_isHaveChecked.HasValue && _isHaveChecked.Value)
                {
                    IsShowCount = false;
                    CanEdit = false;
                }
                RaisePropertyChanged("IsHaveChecked");
            }
        }

        /// <summary>
        /// Selecting the not-filled state hides the counts but leaves CanEdit alone. SetEdit turns
        /// editing on for this state after a school page loads.
        /// </summary>
        public bool? IsNoChecked
        {
            get { return _isNoChecked; }
            set
            {
                _isNoChecked = value;
                if (_isNoChecked.HasValue && _isNoChecked.Value)
                {
                    IsShowCount = false;
                }
                RaisePropertyChanged("IsNoChecked");
            }
        }

        /// <summary>
        /// The temporary-save state behaves like the filled state: counts are hidden and editing is
        /// off.
        /// </summary>
        public bool? IsTempChecked
        {
            get { return _isTempChecked; }
            set
            {
                _isTempChecked = value;
                if (_isTempChecked.HasValue && _isTempChecked.Value)
                {
                    IsShowCount = false;
                    CanEdit = false;
                }
                RaisePropertyChanged("IsTempChecked");
            }
        }

        /// <summary>
        /// The reviewed state also hides counts and turns editing off.
        /// </summary>
        public bool? IsCheckChecked
        {
            get { return _isCheckChecked; }
            set
            {
                _isCheckChecked = value;
                if (_isCheckChecked.HasValue && _isCheckChecked.Value)
                {
                    IsShowCount = false;
                    CanEdit = false;
                }
                RaisePropertyChanged("IsCheckChecked");
            }
        }

        /// <summary>
        /// Like the not-filled state, only the counts are hidden. SetEdit then allows editing on
        /// the school grid.
        /// </summary>
        public bool? IsNoNeedChecked
        {
            get { return _isNoNeedChecked; }
            set
            {
                _isNoNeedChecked = value;
                if (_isNoNeedChecked.HasValue && _isNoNeedChecked.Value)
                {
                    IsShowCount = false;
                }
                RaisePropertyChanged("IsNoNeedChecked");
            }
        }

        /// <summary>
        /// 忙
        /// </summary>
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                RaisePropertyChanged("IsBusy");
            }
        }

        /// <summary>
        /// 是否显示地区代码
        /// </summary>
        public bool IsShowRegion
        {
            get { return _isShowRegion; }
            set
            {
                _isShowRegion = value;
                RaisePropertyChanged("IsShowRegion");
            }
        }

        public ObservableCollection<ModelJBLUZTinfo> RegionData
        {
            get { return _regionData; }
            set
            {
                _regionData = value;
                RaisePropertyChanged("RegionData");
            }
        }

        public ListSortDirection? SortMemberDirectionR
        {
            get { return _sortMemberDirectionR; }
            set
            {
                _sortMemberDirectionR = value;
                RaisePropertyChanged("SortMemberDirectionR");
            }
        }

        public string SortMemberPathR
        {
            get { return _sortMemberPathR; }
            set
            {
                _sortMemberPathR = value;
                RaisePropertyChanged("SortMemberPathR");
            }
        }

        /// <summary>
        /// 总记录数
        /// </summary>
        public int TotalCountR
        {
            get { return _totalCountR; }
            set
            {
                _totalCountR = value;
                RaisePropertyChanged("TotalCountR");
            }
        }

        /// <summary>
        /// 每页显示记录数
        /// </summary>
        public int PageSizeR
        {
            get { return _pageSizeR; }
            set
            {
                _pageSizeR = value;
                RaisePropertyChanged("PageSizeR");
            }
        }

        /// <summary>
        /// 当前页码
        /// </summary>
        public int PageIndexR
        {
            get { return _pageIndexR; }
            set
            {
                // Loads only when the value actually changes. PageIndexChanged ignores values of 0
                // or less, so setting 0 acts as a silent reset. LoadData and SortDataReload rely
                // on this: they set 0 and then the real page, which forces a fetch even when the
                // page number is the same. The grid that gets loaded is chosen by GetCompanyType,
                // not by which index property changed.
                if (_pageIndexR != value)
                {
                    PageIndexChanged(GetCompanyType(), GetDataState(), value);
                }
                // The field is stored after PageIndexChanged has started its thread. That thread
                // reads Dqdm, PageSizeR and the sort settings, not this field.
                _pageIndexR = value;
                RaisePropertyChanged("PageIndexR");
            }
        }

        /// <summary>
        /// 学校代码展示
        /// </summary>
        public bool IsShowSchool
        {
            get { return _isShowSchool; }
            set
            {
                _isShowSchool = value;
                RaisePropertyChanged("IsShowSchool");
            }
        }

        public ObservableCollection<ModelJBLUZTinfo> SchoolData
        {
            get { return _schoolData; }
            set
            {
                _schoolData = value;
                RaisePropertyChanged("SchoolData");
            }
        }

        public ListSortDirection? SortMemberDirectionS
        {
            get { return _sortMemberDirectionS; }
            set
            {
                _sortMemberDirectionS = value;
                RaisePropertyChanged("SortMemberDirectionS");
            }
        }

        public string SortMemberPathS
        {
            get { return _sortMemberPathS; }
            set
            {
                _sortMemberPathS = value;
                RaisePropertyChanged("SortMemberPathS");
            }
        }

        /// <summary>
        /// 总记录数
        /// </summary>
        public int TotalCountS
        {
            get { return _totalCountS; }
            set
            {
                _totalCountS = value;
                RaisePropertyChanged("TotalCountS");
            }
        }

        /// <summary>
        /// 每页显示记录数
        /// </summary>
        public int PageSizeS
        {
            get { return _pageSizeS; }
            set
            {
                _pageSizeS = value;
                RaisePropertyChanged("PageSizeS");
            }
        }

        /// <summary>
        /// 当前页码
        /// </summary>
        public int PageIndexS
        {
            get { return _pageIndexS; }
            set
            {
                // Same change-triggered load as PageIndexR. For example, moving from page 2 to
                // page 3 fetches from row (3 - 1) * PageSizeS.
                if (_pageIndexS != value)
                {
                    PageIndexChanged(GetCompanyType(), GetDataState(), value);
                }
                _pageIndexS = value;
                RaisePropertyChanged("PageIndexS");
            }
        }

        /// <summary>
        /// 是否显示pager
        /// </summary>
        public bool IsShowPager
        {
            get { return _isShowPager; }
            set
            {
                _isShowPager = value;
                RaisePropertyChanged("IsShowPager");
            }
        }

        public bool IsShowCount
        {
            get { return _isShowCount; }
            set
            {
                _isShowCount = value;
                RaisePropertyChanged("IsShowCount");
            }
        }

        public long HaveCount
        {
            get { return _haveCount; }
            set
            {
                _haveCount = value;
                RaisePropertyChanged("HaveCount");
            }
        }

        public long NoCount
        {
            get { return _noCount; }
            set
            {
                _noCount = value;
                RaisePropertyChanged("NoCount");
            }
        }

        public long TempCount
        {
            get { return _tempCount; }
            set
            {
                _tempCount = value;
                RaisePropertyChanged("TempCount");
            }
        }

        public long CheckCount
        {
            get { return _checkCount; }
            set
            {
                _checkCount = value;
                RaisePropertyChanged("CheckCount");
            }
        }

        public long NoNeedCount
        {
            get { return _noNeedCount; }
            set
            {
                _noNeedCount = value;
                RaisePropertyChanged("NoNeedCount");
            }
        }

        /// <summary>
        /// 是否有编辑权限
        /// </summary>
        public bool CanEdit
        {
            get { return _canEdit; }
            set
            {
                _canEdit = value;
                // Raised on every assignment, even when the value is unchanged, so the view gets
                // the visibility state again each time.
                if (VisibilityHandler != null)
                {
                    VisibilityHandler(_canEdit);
                }
                RaisePropertyChanged("CanEdit");
            }
        }

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool SelectAll
        {
            get { return _selectAll; }
            set
            {
                // Pushes the flag into every row of SchoolData. RegionData rows are not touched,
                // and a null SchoolData is skipped.
                _selectAll = value;
                RaisePropertyChanged("SelectAll");

                if (SchoolData != null)
                {
                    foreach (var m in SchoolData)
                    {
                        m.IsSelected = _selectAll;
                    }
                }
            }
        }

        /// <summary>
        /// 年份
        /// </summary>
        public string Year
        {
            // Built on each read from UserContext's current year plus a suffix character, so it
            // has no backing field and raises no change notification.
            get { return UserContext.Instance.CurrentYear.ToString() + "年"; }
        }
        #endregion

        #region Private Method
        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            // Runs once from the constructor. It clears every selection and sets page sizes before
            // the commands exist, so none of these setters can start a load: page indexes stay 0,
            // and Load is never called here.
            Title = "基表录入状态";
            DefaulfDqdm = UserContext.Instance.Account.DQDM;
            // Empty code until the user picks a region. Dqdm is passed unchanged to every DAL
            // call.
            Dqdm = string.Empty;
            // Cleared after Dqdm so that the prefix-only tooltip from the Dqdm setter is not
            // shown.
            DqdmToolTip = string.Empty;
            IsRegionChecked = false;
            IsSchoolChecked = false;
            IsAllChecked = false;
            IsHaveChecked = false;
            IsNoChecked = false;
            IsTempChecked = false;
            IsCheckChecked = false;
            IsNoNeedChecked = false;
            CanEdit = false;
            IsShowPager = false;
            // 500 rows per page. For example, page 3 starts at row (3 - 1) * 500 = 1000 in
            // PageIndexChanged.
            PageSizeR = 500;
            PageSizeS = 500;

            // Every button routes through this single command with a string key.
            // OnStringArgCommandExecute dispatches on the key.
            StringArgCommand = new RelayCommand<string>(OnStringArgCommandExecute);
            SortingCommand = new RelayCommand<EventArgs>(OnDataGridSorting);
            MouseDoubleClickCommand = new RelayCommand<MouseButtonEventArgs>(OnMouseDoubleClick);
            UpdateCommand = new RelayCommand<ModelJBLUZTinfo>(OnDataGridUpdate);
        }

        /// <summary>
        /// 执行StringArgCommand
        /// </summary>
        /// <param name="pType"></param>
        private void OnStringArgCommandExecute(string pType)
        {
            // Keys that match no case are ignored.
            switch (pType)
            {
                case "Dqdm":
                    // A new modal region dialog is built on each request and shown by adding it to
                    // the MDI container.
                    var dlg1 = new dqdm.RegionCodeDialog
                    {
                        IsModal = true,
                        Width = 1000,
                        Height = 600,
                        BottomCtrlVisible = true
                    };
                    // Removing the handler before adding it means OnDqdmDialogOKHandler is
                    // attached to this dialog exactly once.
                    dlg1.OnOKHandler -= OnDqdmDialogOKHandler;
                    dlg1.OnOKHandler += OnDqdmDialogOKHandler;
                    // The dialog starts from the account's default region code, not from the
                    // currently selected Dqdm.
                    dlg1.LoadData(DefaulfDqdm, false);
                    _mdiContainer.Children.Add(dlg1);
                    break;
                case "CompanyType":
                    // Changing between region and school swaps the visible grid and reloads with
                    // the "all" state.
                    SetAndLoad();
                    break;
                case "DataState":
                    // Changing the state keeps the current grid and reloads only the data.
                    Load();
                    break;
                case "ExportToExcel":
                    ExportToExcel();
                    break;
                case "Batch":
                    {
                        // Returns null when no school row is selected, so the message below
                        // appears and the dialog is not opened.
                        var codeLst = GetCodeLstFromSchoolData();
                        if (codeLst == null || (codeLst != null && codeLst[0].Count == 0))
                        {
                            MessageBox.Show("请选择条目！");
                            break;
                        }
                        // When the user confirms, the batch dialog reports the entered description
                        // to OnBtachNullsOkHandler.
                        var bn = new BatchNullsWindowDialog_2015 { IsModal = true, Width = 300, Height = 300 };
                        bn.OkHandler -= OnBtachNullsOkHandler;
                        bn.OkHandler += OnBtachNullsOkHandler;
                        _mdiContainer.Children.Add(bn);
                    }
                    break;
                case "Close":
                    // Closing is left to the view, and nothing happens if no handler is
                    // subscribed.
                    if (CloseHandler != null)
                    {
                        CloseHandler();
                    }
                    break;
            }
        }

        /// <summary>
        /// 地区代码选择事件
        /// </summary>
        /// <param name="pObj"></param>
        /// <param name="pModelRegionInfo"></param>
        private void OnDqdmDialogOKHandler(object pObj, ModelRegionInfo pModelRegionInfo)
        {
            // A null selection from the dialog keeps the current code and starts no reload.
            if (pModelRegionInfo == null)
            {
                return;
            }
            // Setting Dqdm also updates the tooltip before the reload reads the new code.
            Dqdm = pModelRegionInfo.DQDM;
            Load();
        }

        /// <summary>
        /// 选择单位类型
        /// </summary>
        private void SetAndLoad()
        {
            // Shows exactly one of the two grids according to the region choice. The count panel
            // stays hidden until SetCounts succeeds.
            if (GetCompanyType())
            {
                IsShowRegion = true;
                IsShowSchool = false;
                IsShowCount = false;
            }
            else
            {
                IsShowRegion = false;
                IsShowSchool = true;
                IsShowCount = false;
            }
            // Turning "all" on zeroes the counts and disables editing. GetDataState then returns
            // 0, provided no other state flag is still true.
            IsAllChecked = true;
            Load();
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        private void Load()
        {
            // Does nothing until region or school has been chosen. Only an explicit false on both
            // stops it, so null flags pass through.
            if ((IsRegionChecked.HasValue && !IsRegionChecked.Value) && (IsSchoolChecked.HasValue && !IsSchoolChecked.Value))
            {
                return;
            }
            // Both grids are set to null and the pager is hidden before the background fetch
            // starts, so no old rows stay visible while it runs.
            ClearData();
            LoadData(GetCompanyType(), GetDataState());
        }

        /// <summary>
        /// 清除当前数据
        /// </summary>
        private void ClearData()
        {
            RegionData = null;
            SchoolData = null;
            IsShowPager = false;
        }

        /// <summary>
        /// 获取当前单位类型
        /// </summary>
        /// <returns>true：地市、区县，false：学校</returns>
        private bool GetCompanyType()
        {
            // true means the region grid, and false (including null) means the school grid.
            return IsRegionChecked.HasValue && IsRegionChecked.Value;
        }

        /// <summary>
        /// 获取当前数据状态
        /// </summary>
        /// <returns>1：已填写，2：未填写，3：暂存 4:已审核 5：无需填写</returns>
        private int GetDataState()
        {
            // Flags are tested in a fixed order and the first true one wins. For example, if
            // IsHaveChecked and IsNoChecked are both true, the result is 1.
            if (IsHaveChecked.HasValue && IsHaveChecked.Value)
            {
                return 1;
            }
            if (IsNoChecked.HasValue && IsNoChecked.Value)
            {
                return 2;
            }
            if (IsTempChecked.HasValue && IsTempChecked.Value)
            {
                return 3;
            }
            if (IsCheckChecked.HasValue && IsCheckChecked.Value)
            {
                return 4;
            }
            if (IsNoNeedChecked.HasValue && IsNoNeedChecked.Value)
            {
                return 5;
            }
            // 0 is passed to the DAL as "all states".
            return 0;
        }

        /// <summary>
        /// 加载学校、地区数据
        /// </summary>
        /// <param name="pIsRegion"></param>
        /// <param name="pType">>0：全部，1:已填写，2：未填写，3：暂存</param>
        private void LoadData(bool pIsRegion, int pType)
        {
            try
            {
                // Runs on a background thread so the count query does not block the view. All
                // property sets below happen on that thread.
                var thread = new Thread(() =>
                {
                    IsBusy = true;
                    _busyCount++;
                    // The DAL is resolved freshly for each call. If it resolves to null, the
                    // thread returns without touching the counter or the busy flag.
                    var dal = DALResolver.Instance.Resolve<IDALJblrzt>();
                    if (dal == null)
                    {
                        return;
                    }
                    try
                    {
                    if (pIsRegion)
                    {
                        // Stores the total for the current code and state so the pager can compute
                        // its pages.
                        TotalCountR = dal.GetCount(Dqdm, true, pType);
                        // Setting 0 triggers no fetch, because PageIndexChanged ignores values of
                        // 0 or less. Changing from 0 to 1 then always fires the setter's load,
                        // even when the grid was already on page 1.
                        PageIndexR = 0;
                        if (PageIndexR == 0)
                        {
                            PageIndexR = 1;
                        }

                    }
                    else
                    {
                        TotalCountS = dal.GetCount(Dqdm, false, pType);
                        PageIndexS = 0;

                        if (PageIndexS == 0)
                        {
                            PageIndexS = 1;
                        }
                    }
                    // The pager is shown once the count is known. The rows arrive later, from the
                    // thread PageIndexChanged started.
                    IsShowPager = true;
                    // Starts a further worker only when the "all" state is selected. Otherwise it
                    // does nothing.
                    SetCounts(pIsRegion);
                    _busyCount--;
                    if (_busyCount == 0)
                    {
                        IsBusy = false;
                    }
                    }
                    catch (Exception ex)
                    {
                        // Any DAL failure is logged with the grid type and state. The counter is
                        // then forced to zero, so IsBusy clears.
                        _loger.DebugFormat("获取数量失败：单位类型{0} 数据类型{1}", pIsRegion, pType);
                        _loger.Debug(ex);
                        _busyCount = 0;
                        IsBusy = false;
                    }
                }) { IsBackground = true };
                thread.Start();
            }
            catch (Exception ex)
            {
                // This outer catch covers only creating and starting the thread. Exceptions inside
                // the thread are caught by the inner handler.
                _loger.DebugFormat("获取数量失败：单位类型{0} 数据类型{1}", pIsRegion, pType);
                _loger.Debug(ex);
                _busyCount = 0;
                IsBusy = false;
            }
        }

        /// <summary>
        /// 获取全部数据统计信息
        /// </summary>
        /// <param name="pIsRegion"></param>
        private void SetCounts(bool pIsRegion)
        {
            // Totals per state are fetched only for the "all" view. Other states keep the count
            // panel hidden through their setters.
            if (IsAllChecked.HasValue && IsAllChecked.Value)
            {
                try
                {
                    var thread = new Thread(() =>
                    {
                        IsBusy = true;
                        _busyCount++;
                        var dal = DALResolver.Instance.Resolve<IDALJblrzt>();
                        if (dal == null)
                        {
                            return;
                        }
                        try
                        {
                        // Returns totals keyed by state code. Key -1 holds the filled total, and
                        // the keys 0 to 3 are listed in the comment that follows.
                        var dic = dal.GetCountByAll(Dqdm, pIsRegion);
                        //0：未填写，1:暂存 2：已审核 3：无需填写
                        if (pIsRegion)
                        {
                            // The region grid uses only the filled and not-filled totals. The
                            // other three stay at the 0 that IsAllChecked set.
                            HaveCount = dic[-1];
                            NoCount = dic[0];
                        }
                        else
                        {
                            // Reading a key that is missing from the dictionary throws
                            // KeyNotFoundException, which lands in the catch below and skips
                            // IsShowCount.
                            HaveCount = dic[-1];
                            NoCount = dic[0];
                            TempCount = dic[1];
                            CheckCount = dic[2];
                            NoNeedCount = dic[3];
                        }
                        // The count panel appears only after every needed total has been assigned.
                        IsShowCount = true;
                        _busyCount--;
                        if (_busyCount == 0)
                        {
                            IsBusy = false;
                        }
                        }
                        catch (Exception ex)
                        {
                            _loger.DebugFormat("获取全部数据数量失败：单位类型{0} ", pIsRegion);
                            _loger.Debug(ex);
                            _busyCount = 0;
                            IsBusy = false;
                        }
                    }) { IsBackground = true };
                    thread.Start();
                }
                catch (Exception ex)
                {
                    _loger.DebugFormat("获取全部数据数量失败：单位类型{0} ", pIsRegion);
                    _loger.Debug(ex);
                    _busyCount = 0;
                    IsBusy = false;
                }
            }
        }

        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="e"></param>
        private void OnDataGridSorting(EventArgs e)
        {
            // The command receives plain EventArgs, so any other event type is ignored.
            var arg = e as DataGridSortingEventArgs;
            if (arg == null)
            {
                return;
            }
            // Marking the event handled stops the DataGrid's own in-memory sort. Sorting is done
            // by the DAL when the page is fetched again.
            arg.Handled = true;
            // The direction cycles: no sort or descending becomes ascending, and ascending becomes
            // descending.
            arg.Column.SortDirection = arg.Column.SortDirection == null || arg.Column.SortDirection == ListSortDirection.Descending
                                       ? ListSortDirection.Ascending
                                       : ListSortDirection.Descending;
            // The column and direction are stored for the grid currently shown, so
            // PageIndexChanged and ExportToExcel can read them later.
            var isRegion = GetCompanyType();
            if (isRegion)
            {
                SortMemberDirectionR = arg.Column.SortDirection;
                SortMemberPathR = arg.Column.SortMemberPath;
            }
            else
            {
                SortMemberDirectionS = arg.Column.SortDirection;
                SortMemberPathS = arg.Column.SortMemberPath;
            }
            // Fetches the current page again so the new order takes effect without changing the
            // page number.
            SortDataReload(isRegion);
        }

        /// <summary>
        /// 双击事件
        /// </summary>
        /// <param name="e"></param>
        private void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            // While the no-need state is selected, a double-click only shows a message and opens
            // nothing.
            if (IsNoNeedChecked.HasValue && IsNoNeedChecked.Value)
            {
                MessageBox.Show("该学校已填写空数据说明，无需填写数据", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            // Finds the row under the mouse. Clicks on headers or empty space give null and are
            // ignored.
            var dgr = GetDataGridRow(e);

            if (dgr == null)
            {
                return;
            }
            var mrilb = dgr.DataContext as ModelJBLUZTinfo;
            if (mrilb == null)
            {
                return;
            }

            // The region grid opens the table by area code, and the school grid opens it by school
            // code.
            var code = IsRegionChecked.HasValue && IsRegionChecked.Value ? mrilb.AreaCode : mrilb.SchoolCode;
            // Opens the table control for that code inside the same MDI container.
            JTableControl.Show(_mdiContainer, code);
        }

        /// <summary>
        /// 获取DataGrid DataGridRow
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private DataGridRow GetDataGridRow(MouseButtonEventArgs e)
        {
            // Works only when the event source is the DataGrid itself.
            var dg = e.Source as DataGrid;
            if (dg == null)
            {
                return null;
            }
            var loc = e.GetPosition(dg);
            // Hit-tests at the mouse position inside the grid to get the innermost visual element
            // under the cursor.
            var dep = dg.InputHitTest(loc) as DependencyObject;

            // Walks up the visual tree from that element until it reaches a DataGridRow or the
            // root.
            while (dep != null)
            {
                if (dep is DataGridRow)
                {
                    break;
                }
                dep = VisualTreeHelper.GetParent(dep);
            }
            if (dep == null)
            {
                return null;
            }
            return dep as DataGridRow;
        }

        /// <summary>
        /// 重新加载数据，修改分页控件PageIndex
        /// </summary>
        /// <param name="pIsRegion"></param>
        public void SortDataReload(bool pIsRegion)
        {
            // Public so other code can also ask for the current page to be fetched again.
            if (pIsRegion)
            {
                // Setting 0 and then the saved page forces the setter to reload with the new sort.
                // If the saved page is 0 (nothing loaded yet), neither assignment loads anything.
                var tmp = PageIndexR;
                PageIndexR = 0;
                PageIndexR = tmp;
            }
            else
            {
                var tmp = PageIndexS;
                PageIndexS = 0;
                PageIndexS = tmp;
            }
        }

        /// <summary>
        /// 无需填数据更新
        /// </summary>
        /// <param name="pModelJbluzTinfo"></param>
        private void OnDataGridUpdate(ModelJBLUZTinfo pModelJbluzTinfo)
        {
            // The row's state is set from its description before anything else: a blank or
            // whitespace-only description means NotFill, and any other text means NotNeed. This
            // happens on the calling thread, before validation.
            pModelJbluzTinfo.SJZT = (long)(string.IsNullOrWhiteSpace(pModelJbluzTinfo.NullsDesc) ? DataStatusAll.NotFill : DataStatusAll.NotNeed);
            try
            {
                var thread = new Thread(() =>
                {
                    string msg;
                    // Only non-empty text is checked, so whitespace-only text is still validated
                    // even though it was classed as NotFill above. On a failed check, the
                    // checker's message is shown and nothing is saved.
                    if (!string.IsNullOrEmpty(pModelJbluzTinfo.NullsDesc) && !CheckInputStringHelper.CheckInputString(pModelJbluzTinfo.NullsDesc, out msg))
                    {
                        MessageBox.Show(msg, "系统提示", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                    // The busy flag and counter are raised only after validation passes.
                    IsBusy = true;
                    _busyCount++;
                    var dal = DALResolver.Instance.Resolve<IDALJblrzt>();
                    if (dal == null)
                    {
                        return;
                    }
                    // Saves this single row. On failure it shows a retry message, releases its
                    // share of the counter and returns without reloading.
                    if (!dal.UpdateModelJbluztInfo(pModelJbluzTinfo))
                    {
                        MessageBox.Show("数据更新失败,请重试！", "系统提示", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        _busyCount--;
                        if (_busyCount == 0)
                        {
                            IsBusy = false;
                        }
                        return;
                    }
                    // After a successful save, Load starts a full recount and page fetch, so the
                    // row moves to whatever state list it now belongs to.
                    Load();
                    _busyCount--;
                    if (_busyCount == 0)
                    {
                        IsBusy = false;
                    }
                }) { IsBackground = true };
                thread.Start();
            }
            catch (Exception ex)
            {
                // This catch covers only starting the thread. The values logged are the ones the
                // row held after its state was set above.
                _loger.DebugFormat("无需填数据更新失败：单位代码{0} 数据状态{1} 空数据说明{2}", pModelJbluzTinfo.SchoolCode, pModelJbluzTinfo.SJZT, pModelJbluzTinfo.NullsDesc);
                _loger.Debug(ex);
                _busyCount = 0;
                IsBusy = false;
            }
        }

        /// <summary>
        /// 更新DataGrid数据
        /// </summary>
        /// <param name="pIsRegion"></param>
        /// <param name="pType">>0：全部，1:已填写，2：未填写，3：暂存，4：已审核，5：无需填写</param>
        /// <param name="pNewPageIndex"></param>
        private void PageIndexChanged(bool pIsRegion, int pType, int pNewPageIndex)
        {
            // Page numbers start at 1. A value of 0 or less is the reset value used by the page
            // setters and starts no thread.
            if (pNewPageIndex <= 0)
            {
                return;
            }
            new Thread(() =>
            {
                try
                {
                    IsBusy = true;
                    _busyCount++;
                    var dal = DALResolver.Instance.Resolve<IDALJblrzt>();
                    if (dal == null)
                    {
                        return;
                    }
                    // Rows are ordered by DQDM ascending unless the user has chosen a sort column.
                    var sortColumn = "DQDM";
                    var sortOrder = "ASC";
                    if (pIsRegion)
                    {
                        // Converts the 1-based page number into a 0-based starting row. For
                        // example, page 2 with 500 rows per page starts at row 500.
                        var rowIndex = (pNewPageIndex - 1) * PageSizeR;
                        // A custom order is used only when both the column path and the direction
                        // are set. The direction is turned into ASC or DESC text for the DAL.
                        if (!String.IsNullOrEmpty(SortMemberPathR) && SortMemberDirectionR != null)
                        {
                            sortColumn = SortMemberPathR;
                            sortOrder = SortMemberDirectionR == ListSortDirection.Ascending ? "ASC" : "DESC";
                        }
                        var lst = dal.GetModelJbluztInfos(Dqdm, true, pType, rowIndex, PageSizeR, sortColumn, sortOrder);
                        // The collection is replaced as a whole, so the grid binds to the new page
                        // and earlier row selections are dropped.
                        RegionData = lst;
                    }
                    else
                    {

                        var rowIndex = (pNewPageIndex - 1) * PageSizeS;
                        if (!String.IsNullOrEmpty(SortMemberPathS) && SortMemberDirectionS != null)
                        {
                            sortColumn = SortMemberPathS;
                            sortOrder = SortMemberDirectionS == ListSortDirection.Ascending ? "ASC" : "DESC";
                        }
                        var lst = dal.GetModelJbluztInfos(Dqdm, false, pType, rowIndex, PageSizeS, sortColumn, sortOrder);
                        SchoolData = lst;
                    }
                    // After a school page loads, SetEdit may turn editing on and clears the
                    // select-all state.
                    SetEdit();
                    _busyCount--;
                    if (_busyCount == 0)
                    {
                        IsBusy = false;
                    }
                }
                catch (Exception ex)
                {
                    _loger.DebugFormat("获取数据失败：单位类型{0} 数据类型{1} 当前页数{2}", pIsRegion, pType, pNewPageIndex);
                    _loger.Debug(ex);
                    // Any failure in the fetch logs the page and filter, then forces the busy
                    // counter to zero.
                    _busyCount = 0;
                    IsBusy = false;
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 导出到Excel
        /// </summary>
        public void ExportToExcel()
        {
            // Export sets IsBusy directly and does not use _busyCount, so a worker that brings the
            // count to zero can clear IsBusy while the export is still running.
            IsBusy = true;
            // Runs as a task. The grid type, state and sort settings are read when the task runs,
            // not when the command fires.
            Task.Factory.StartNew(() =>
            {
                try
                {
                var dal = DALResolver.Instance.Resolve<IDALJblrzt>();
                if (dal == null)
                {
                    return;
                }
                var sortColumn = "DQDM";
                var sortOrder = "ASC";
                var isRegion = GetCompanyType();
                var type = GetDataState();
                if (isRegion)
                {
                    if (!String.IsNullOrEmpty(SortMemberPathR) && SortMemberDirectionR != null)
                    {
                        sortColumn = SortMemberPathR;
                        sortOrder = SortMemberDirectionR == ListSortDirection.Ascending ? "ASC" : "DESC";
                    }
                    // Asks for one page starting at row 0 with a page size of int.MaxValue >> 2
                    // (536870911 rows), so all matching rows come back in a single call.
                    var data = dal.GetModelJbluztInfos(Dqdm, true, type, 0, int.MaxValue >> 2, sortColumn, sortOrder);
                    if (data != null && data.Count > 0)
                    {
                        // The listed property names pick the DataTable columns, and RegionColumns
                        // pairs each of these names with its sheet header.
                        GemBoxExcelHelper.ExportToExcelMultiSheet(DataTableIListConverter.ToDataTable(data, new[] { "AreaCode", "AreaName", "XingZheng", "JingJi", "BianJing", "ShaoXiao", "GeMing", "LianPian", "Status" }), "基表录入状态", RegionColumns);
                        // Message boxes are marshalled to the UI dispatcher because this code runs
                        // on a task thread.
                        Application.Current.Dispatcher.Invoke(new Action(() => MessageBox.Show("导出完成")));
                    }
                    else
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() => MessageBox.Show("没有可以导出的数据")));
                    }
                }
                else
                {
                    if (!String.IsNullOrEmpty(SortMemberPathS) && SortMemberDirectionS != null)
                    {
                        sortColumn = SortMemberPathS;
                        sortOrder = SortMemberDirectionS == ListSortDirection.Ascending ? "ASC" : "DESC";
                    }
                    var data = dal.GetModelJbluztInfos(Dqdm, false, type, 0, int.MaxValue >> 2, sortColumn, sortOrder);
                    if (data != null && data.Count > 0)
                    {
                        // School export includes more columns, such as the description and usage
                        // fields, and their headers come from SchoolColumns.
                        GemBoxExcelHelper.ExportToExcelMultiSheet(DataTableIListConverter.ToDataTable(data, new[] { "AreaCode", "AreaName", "SchoolCode", "SchoolName", "SchoolType", "LSGXDM", "LSGXMC", "Status", "NullsDesc", "UsingStatus" }), "基表录入状态", SchoolColumns);
                        Application.Current.Dispatcher.Invoke(new Action(() => MessageBox.Show("导出完成")));
                    }
                    else
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() => MessageBox.Show("没有可以导出的数据")));
                    }
                }
                // Reached after either export message has been shown. An early return on a null
                // DAL skips it.
                IsBusy = false;
                }
                catch (Exception ex)
                {
                    _loger.Debug(ex);
                    // Any failure while querying or writing is logged and reported through the
                    // dispatcher, and then the busy flag is cleared.
                    Application.Current.Dispatcher.Invoke(new Action(() => MessageBox.Show("导出失败")));
                    IsBusy = false;
                }
            });
        }

        /// <summary>
        /// 打开数据编辑开关
        /// </summary>
        private void SetEdit()
        {
            // Editing is only ever turned on, and only for the school grid with the not-filled or
            // no-need state. Turning it off is left to the state setters and IsAllChecked.
            if (IsSchoolChecked.HasValue && IsSchoolChecked.Value)
            {
                //未填写
                if (IsNoChecked.HasValue && IsNoChecked.Value)
                {
                    CanEdit = true;
                }
                //无需填写
                if (IsNoNeedChecked.HasValue && IsNoNeedChecked.Value)
                {
                    CanEdit = true;
                }
                // Resetting SelectAll also marks every row of the newly loaded SchoolData as not
                // selected.
                SelectAll = false;
            }
        }

        /// <summary>
        /// 批量设置空数据说明
        /// </summary>
        /// <param name="pNullDesc"></param>
        private void OnBtachNullsOkHandler(string pNullDesc)
        {
            // The batch update is applied under the currently selected state code.
            var type = GetDataState();
            //无需填写必须有空数据说明
            if (type == 2 && string.IsNullOrWhiteSpace(pNullDesc))
            {
                return;
            }
            // A null description is sent to the DAL as an empty string.
            pNullDesc = pNullDesc ?? string.Empty;
            try
            {
                var thread = new Thread(() =>
                {
                    IsBusy = true;
                    _busyCount++;
                    var dal = DALResolver.Instance.Resolve<IDALJblrzt>();
                    if (dal == null)
                    {
                        return;
                    }
                    // The selected codes are read again on the worker thread. If no row is
                    // selected at that point, null is passed to the DAL instead of a code list.
                    var codeLst = GetCodeLstFromSchoolData();
                    // A false result from the DAL shows a retry message and releases the counter
                    // without reloading.
                    if (!(codeLst == null ? dal.BatchUpdateModelJbluztInfo(Dqdm, type, pNullDesc, null) : dal.BatchUpdateModelJbluztInfo(Dqdm, type, pNullDesc, codeLst)))
                    {
                        MessageBox.Show("数据更新失败,请重试！", "系统提示", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        _busyCount--;
                        if (_busyCount == 0)
                        {
                            IsBusy = false;
                        }
                        return;
                    }
                    // After a successful batch, Load fetches the counts and the current state's
                    // rows again.
                    Load();
                    _busyCount--;
                    if (_busyCount == 0)
                    {
                        IsBusy = false;
                    }
                }) { IsBackground = true };
                thread.Start();
            }
            catch (Exception ex)
            {
                // This catch covers only starting the thread, and it logs the region code, state
                // and description that were used.
                _loger.DebugFormat("无需填数据更新失败：地区代码{0} 数据状态{1} 空数据说明{2}", Dqdm, type, pNullDesc);
                _loger.Debug(ex);
                _busyCount = 0;
                IsBusy = false;
            }
        }

        /// <summary>
        /// 获取数据显示列表中的学校代码和地区代码
        /// </summary>
        /// <returns></returns>
        private List<string>[] GetCodeLstFromSchoolData()
        {
            // Builds two parallel lists in the same row order, where index i in both comes from
            // the same selected row. For example, if rows A and C are selected and B is not, the
            // result is [[A.SchoolCode, C.SchoolCode], [A.AreaCode, C.AreaCode]].
            var rlst = new List<string>();
            var rlst2 = new List<string>();
            foreach (var d in SchoolData)
            {
                if (!d.IsSelected) continue;
                rlst.Add(d.SchoolCode);
                rlst2.Add(d.AreaCode);
            }
            // Returns null rather than two empty lists when nothing is selected. Callers test for
            // null to decide whether any rows were chosen.
            if (rlst.Count == 0)
            {
                return null;
            }
            return new[] { rlst, rlst2 };
        }

        /// <summary>
        /// 切换数据状态
        /// </summary>
        /// <param name="pType">0：全部 1：未填写 2：已暂存 3：地区未填写</param>
        public void LoadByDataType(int pType)
        {
            // This public entry point first switches to the school grid and then selects a state.
            // Values outside 0 to 3 leave every state flag as it was.
            IsSchoolChecked = true;
            IsShowSchool = true;
            switch (pType)
            {
                case 0:
                    // Turning "all" on zeroes the counts, and Load then fetches them again through
                    // SetCounts.
                    IsAllChecked = true;
                    break;
                case 1:
                    IsNoChecked = true;
                    break;
                case 2:
                    IsTempChecked = true;
                    break;
                case 3:
                    // Value 3 overrides the school choice made above: it shows the region grid
                    // with the not-filled state.
                    IsNoChecked = true;
                    IsShowRegion = true;
                    IsShowSchool = false;
                    IsRegionChecked = true;
                    IsSchoolChecked = false;
                    break;
            }
            // These setters do not clear flags set earlier, so the state that GetDataState picks
            // still follows its fixed order of checks.
            Load();
        }

        /// <summary>
        /// Has no body, so calling it releases nothing and stops no running thread.
        /// </summary>
        public void Unload()
        {
        }

        #endregion

        #region static Construct
        /// <summary>
        /// Runs once for the type, before first use. Each entry pairs a property name that
        /// ExportToExcel passes to ToDataTable with the header text written to the sheet, and the
        /// order matches those name lists.
        /// </summary>
        static JblrztViewModel_2015()
        {
            //地区代码，地区名称，行政区划，经济属性，边境属性，少小民族，革命老区，连片特困，数据状态
            RegionColumns = new List<string[]>
            {
                new[] {"AreaCode","地区代码"},
                new[] {"AreaName","地区名称"},
                new[] {"XingZheng","行政区划"},
                new[] {"JingJi","经济属性"},
                new[] {"BianJing","边境属性"},
                new[] {"ShaoXiao","少小民族"},
                new[] {"GeMing","革命老区"},
                new[] {"LianPian","连片特困"},
                new[] {"Status","数据状态"}
            };
            //地区代码，地区名称，学校代码，学校名称，学校类别，隶属代码，隶属名称，数据状态,空数据说明,使用情况
            SchoolColumns = new List<string[]>
            {
                new[] {"AreaCode","地区代码"},
                new[] {"AreaName","地区名称"},
                new[] {"SchoolCode","学校代码"},
                new[] {"SchoolName","学校名称"},
                new[] {"SchoolType","学校类别"},
                new[] {"LSGXDM","隶属代码"},
                new[] {"LSGXMC","隶属名称"},
                new[] {"Status","数据状态"},
                new[] {"NullsDesc","空数据说明"},
                new[] {"UsingStatus","使用情况"}
            };
        }
        #endregion
    }
}
