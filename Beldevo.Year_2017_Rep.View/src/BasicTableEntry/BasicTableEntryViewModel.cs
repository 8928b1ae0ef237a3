/*
 * Drives a WPF screen that lists data-entry status for regions or for schools under a chosen
 * region code, filtered by one data state, paged and sorted by the data layer, exportable to Excel
 * and editable for empty-data descriptions. Nullable check properties set the mode and the state.
 * Load clears the grids and starts a worker that fetches the total count; it then forces the page
 * index to 1, and the PageIndexR or PageIndexS setter calls PageIndexChanged to fetch that page on
 * another worker. In the "all" state, SetCounts fetches per-state tallies on a third worker.
 * Thread workers share _busyCount so IsBusy drops only when the last one finishes, and each page
 * fetch ends in SetEdit, which decides whether the school grid is editable.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Jblrzt;
using IxvoLia.Model;
using IxvoLia.Unity;
using Beldevo.Year_2017_Rep.View.ValidateHelper;
using GalaSoft.MvvmLight.Command;
using log4net;
using WPF.MDI;
using Beldevo.Year_2017_Rep.View.dqdm;


namespace Beldevo.Year_2017_Rep.View.BasicTableEntry
{
    /// <summary>
    /// 基表录入状态
    /// </summary>
    public class BasicTableEntryViewModel : ViewModelBase
    {
        #region Members

        /// <summary>
        /// Logger for the count, page, update and export failures caught below; every message is
        /// written at debug level together with the exception.
        /// </summary>
        private readonly ILog _loger = LogManager.GetLogger("JblrztViewModel_2015");

        /// <summary>
        /// MDI host that receives the region picker, the batch description dialog and, on
        /// double-click, the data entry window for the chosen code.
        /// </summary>
        private readonly MdiContainer _mdiContainer;

        private string _title;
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

        private string _defaulfDqdm;
        /// <summary>
        /// 默认地区代码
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

        private string _dqdm;
        /// <summary>
        /// 选择的地区代码
        /// </summary>
        public string Dqdm
        {
            get { return _dqdm; }
            set
            {
                _dqdm = value;
                RaisePropertyChanged("Dqdm");
                // Each change of the selected region code also rewrites the tooltip with a fixed
                // prefix, which is why Init clears DqdmToolTip after setting Dqdm to an empty
                // string; otherwise the tooltip would hold the prefix text alone.
                DqdmToolTip = "当前选择的地区代码：" + _dqdm;
            }
        }

        private string _dqdmToolTip;
        /// <summary>
        /// 选择的地区ToolTip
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

        private bool? _isRegionChecked;
        /// <summary>
        /// 地区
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

        private bool? _isSchoolChecked;
        /// <summary>
        /// 学校
        /// </summary>
        public bool? IsSchoolChecked
        {
            get { return _isSchoolChecked; }
            set
            {
                _isSchoolChecked = value;
                RaisePropertyChanged("IsSchoolChecked");
            }
        }

        private bool? _isAllChecked;
        /// <summary>
        /// 全部
        /// </summary>
        public bool? IsAllChecked
        {
            get { return _isAllChecked; }
            set
            {
                _isAllChecked = value;
                // Choosing "all" resets the edit flag and all five tallies before SetCounts fills
                // them again; unchecking "all" leaves the previous tallies as they were.
                if (_isAllChecked ?? false)
                {
                    // `!null` is null and `?? false` turns it into false, so this exit is taken
                    // only when region and school are both explicitly false; in that case the
                    // tallies are kept and no change notification is raised for IsAllChecked,
                    // although the field has already been updated.
                    if (((!IsRegionChecked) ?? false) && ((!IsSchoolChecked) ?? false))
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

        private bool? _isHaveChecked;
        /// <summary>
        /// 数据完整
        /// </summary>
        public bool? IsHaveChecked
        {
            get { return _isHaveChecked; }
            set
            {
                _isHaveChecked = value;
                // Choosing "data complete" hides the tally strip and locks editing; the temporary
                // and locked states below do the same, while "no data" and "no need" only hide the
                // tally and leave CanEdit for SetEdit to decide.
                if (_isHaveChecked ?? false)
                {
                    IsShowCount = false;
                    CanEdit = false;
                }
                RaisePropertyChanged("IsHaveChecked");
            }
        }

        private bool? _isNoChecked;
        /// <summary>
        /// 尚无数据
        /// </summary>
        public bool? IsNoChecked
        {
            get { return _isNoChecked; }
            set
            {
                _isNoChecked = value;
                // Leaves CanEdit alone because SetEdit turns editing on for this state in school
                // mode once the page has loaded.
                if (_isNoChecked ?? false)
                {
                    IsShowCount = false;
                }
                RaisePropertyChanged("IsNoChecked");
            }
        }

        private bool? _isTempChecked;
        /// <summary>
        /// 暂存
        /// </summary>
        public bool? IsTempChecked
        {
            get { return _isTempChecked; }
            set
            {
                _isTempChecked = value;
                if (_isTempChecked ?? false)
                {
                    IsShowCount = false;
                    CanEdit = false;
                }
                RaisePropertyChanged("IsTempChecked");
            }
        }

        private bool? _isCheckChecked;
        /// <summary>
        /// 已锁定
        /// </summary>
        public bool? IsCheckChecked
        {
            get { return _isCheckChecked; }
            set
            {
                _isCheckChecked = value;
                if (_isCheckChecked ?? false)
                {
                    IsShowCount = false;
                    CanEdit = false;
                }
                RaisePropertyChanged("IsCheckChecked");
            }
        }

        private bool? _isNoNeedChecked;
        /// <summary>
        /// 无需填报
        /// </summary>
        public bool? IsNoNeedChecked
        {
            get { return _isNoNeedChecked; }
            set
            {
                _isNoNeedChecked = value;
                if (_isNoNeedChecked ?? false)
                {
                    // Same as "no data": tally hidden, editing decided later by SetEdit.
                    IsShowCount = false;
                }
                RaisePropertyChanged("IsNoNeedChecked");
            }
        }

        private bool _isBusy;
        /// <summary>
        /// 数据请求中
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
        /// Number of thread workers currently running a request. Each worker increments it when it
        /// starts and decrements it when it succeeds, and IsBusy is cleared only when it reaches
        /// zero, so a count fetch, a page fetch and a tally fetch running together keep the busy
        /// indicator up. Exception handlers set it straight to zero.
        /// </summary>
        private int _busyCount;


        private bool _isShowRegion;
        /// <summary>
        /// 是否显示地区录入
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

        private ObservableCollection<ModelJBLUZTinfo> _regionData;
        /// <summary>
        /// 地区录入数据
        /// </summary>
        public ObservableCollection<ModelJBLUZTinfo> RegionData
        {
            get { return _regionData; }
            set
            {
                _regionData = value;
                RaisePropertyChanged("RegionData");
            }
        }

        /// <summary>
        /// Together with SortMemberPathR this replaces the default DQDM ascending order in paging
        /// and export, but only when both are set.
        /// </summary>
        private ListSortDirection? _sortMemberDirectionR;
        /// <summary>
        /// 排序方向
        /// </summary>
        public ListSortDirection? SortMemberDirectionR
        {
            get { return _sortMemberDirectionR; }
            set
            {
                _sortMemberDirectionR = value;
                RaisePropertyChanged("SortMemberDirectionR");
            }
        }

        private string _sortMemberPathR;
        /// <summary>
        /// 排序字段
        /// </summary>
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
        /// Total row count returned by the data layer's GetCount for the current region, mode and
        /// state; LoadData sets it before fetching page 1.
        /// </summary>
        private int _totalCountR;
        /// <summary>
        /// 页码总数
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

        private int _pageSizeR;
        /// <summary>
        /// 页码 大小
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

        private int _pageIndexR;
        /// <summary>
        /// 页码 当前索引
        /// </summary>
        public int PageIndexR
        {
            get { return _pageIndexR; }
            set
            {
                // A fetch runs only when the page really changes, and it starts before the new
                // value is stored. PageIndexChanged ignores values of zero or less, which LoadData
                // and SortDataReload rely on to force a refetch by passing through 0. Mode and
                // state are read again here rather than passed in by the caller.
                if(_pageIndexR != value)
                {
                    PageIndexChanged(GetCompanyType(), GetDataState(), value);
                }
                _pageIndexR = value;
                RaisePropertyChanged("PageIndexR");
            }
        }

        private bool _isShowSchool;
        /// <summary>
        /// 是否显示学校录入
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

        private ObservableCollection<ModelJBLUZTinfo> _schoolData;
        /// <summary>
        /// 学校录入数据
        /// </summary>
        public ObservableCollection<ModelJBLUZTinfo> SchoolData
        {
            get { return _schoolData; }
            set
            {
                _schoolData = value;
                RaisePropertyChanged("SchoolData");
            }
        }

        private ListSortDirection? _sortMemberDirectionS;
        /// <summary>
        /// 排序方向
        /// </summary>
        public ListSortDirection? SortMemberDirectionS
        {
            get { return _sortMemberDirectionS; }
            set
            {
                _sortMemberDirectionS = value;
                RaisePropertyChanged("SortMemberDirectionS");
            }
        }

        private string _sortMemberPathS;
        /// <summary>
        /// 排序字段
        /// </summary>
        public string SortMemberPathS
        {
            get { return _sortMemberPathS; }
            set
            {
                _sortMemberPathS = value;
                RaisePropertyChanged("SortMemberPathS");
            }
        }

        private int _totalCountS;
        /// <summary>
        /// 页码总数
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

        private int _pageSizeS;
        /// <summary>
        /// 页码 大小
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

        private int _pageIndexS;
        /// <summary>
        /// 页码 当前索引
        /// </summary>
        public int PageIndexS
        {
            get { return _pageIndexS; }
            set
            {
                // Same rule as PageIndexR: a different value starts an asynchronous fetch of the
                // school page, and 0 is ignored.
                if (_pageIndexS != value)
                {
                    PageIndexChanged(GetCompanyType(), GetDataState(), value);
                }

                _pageIndexS = value;
                RaisePropertyChanged("PageIndexS");
            }
        }

        private bool _isShowPager;
        /// <summary>
        /// 分页控件是否可见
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

        private bool _isShowCount;
        /// <summary>
        /// 是否显示数量统计
        /// </summary>
        public bool IsShowCount
        {
            get { return _isShowCount; }
            set
            {
                _isShowCount = value;
                RaisePropertyChanged("IsShowCount");
            }
        }

        private long _haveCount;
        /// <summary>
        /// 数据完整数量
        /// </summary>
        public long HaveCount
        {
            get { return _haveCount; }
            set
            {
                _haveCount = value;
                RaisePropertyChanged("HaveCount");
            }
        }

        private long _noCount;
        /// <summary>
        /// 尚无数据数量
        /// </summary>
        public long NoCount
        {
            get { return _noCount; }
            set
            {
                _noCount = value;
                RaisePropertyChanged("NoCount");
            }
        }

        private long _tempCount;
        /// <summary>
        /// 暂存数量
        /// </summary>
        public long TempCount
        {
            get { return _tempCount; }
            set
            {
                _tempCount = value;
                RaisePropertyChanged("TempCount");
            }
        }

        private long _checkCount;
        /// <summary>
        /// 已锁定数量
        /// </summary>
        public long CheckCount
        {
            get { return _checkCount; }
            set
            {
                _checkCount = value;
                RaisePropertyChanged("CheckCount");
            }
        }

        private long _noNeedCount;
        /// <summary>
        /// 无需填报数量
        /// </summary>
        public long NoNeedCount
        {
            get { return _noNeedCount; }
            set
            {
                _noNeedCount = value;
                RaisePropertyChanged("NoNeedCount");
            }
        }

        private bool _canEdit;
        /// <summary>
        /// The setter calls VisibilityHandler with the new value before raising change
        /// notification, so the view can show or hide its edit controls; both happen even when the
        /// value is unchanged.
        /// </summary>
        public bool CanEdit
        {
            get { return _canEdit; }
            set
            {
                _canEdit = value;
                if(VisibilityHandler != null)
                {
                    VisibilityHandler(_canEdit);
                }
                RaisePropertyChanged("CanEdit");
            }
        }

        private bool _selectAll;
        /// <summary>
        /// 标记是否全选
        /// </summary>
        public bool SelectAll
        {
            get { return _selectAll; }
            set
            {
                _selectAll = value;
                RaisePropertyChanged("SelectAll");

                // Pushes the select-all state onto every loaded school row; SetEdit sets it back
                // to false after each school page load, which clears the selection of the new
                // rows.
                if(SchoolData != null)
                {
                    foreach(var modelJbluztInfo in SchoolData)
                    {
                        modelJbluztInfo.IsSelected = _selectAll;
                    }
                }
            }
        }


        /// <summary>
        /// 年度
        /// </summary>
        public string Year
        {
            // Built from the user context on every read, so a current year N reads as "N年"; no
            // change notification is ever raised for it.
            get { return UserContext.Instance.CurrentYear + "年"; }
        }


        /// <summary>
        /// 关闭事件
        /// </summary>
        public event Action CloseHandler;

        /// <summary>
        /// 控件是否编辑的事件
        /// </summary>
        public event Action<bool> VisibilityHandler;
        #endregion

        #region Commands

        /// <summary>
        /// Receives button clicks as a string key; OnStringArgCommandExecute maps each key to an
        /// action.
        /// </summary>
        public RelayCommand<string> StringArgCommand
        {
            get;
            set;
        }

        /// <summary>
        /// 排序执行命令
        /// </summary>
        public RelayCommand<EventArgs> SortingCommand
        {
            get;
            set;
        }

        /// <summary>
        /// 双击执行命令
        /// </summary>
        public RelayCommand<MouseButtonEventArgs> MouseDoubleClickCommand
        {
            get;
            set;
        }
        
        /// <summary>
        /// DataGrid更新执行命令
        /// </summary>
        public RelayCommand<ModelJBLUZTinfo> UpdateCommand
        {
            get;
            set;
        }

        #endregion Commands

        #region Constructors

        /// <summary>
        /// 构造函数
        /// </summary>
        public BasicTableEntryViewModel(MdiContainer pMdiContainer)
        {
            // The container is stored before Init so the commands created there can open windows
            // inside it.
            _mdiContainer = pMdiContainer;

            Init();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            Title = "基表录入状态";

            // The account's region code only seeds the region picker; Dqdm itself stays empty
            // until a region is picked there.
            DefaulfDqdm = UserContext.Instance.Account.DQDM;
            Dqdm = string.Empty;
            DqdmToolTip = string.Empty;
            // Both unit types start explicitly false, so Load returns early and nothing is
            // requested until the user picks region or school mode.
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
            // Fixed page size of 500 rows for both grids; PageIndexChanged multiplies it by (page
            // - 1) to get the first row of a page.
            PageSizeR = 500;
            PageSizeS = 500;

            StringArgCommand = new RelayCommand<string>(OnStringArgCommandExecute);
            SortingCommand = new RelayCommand<EventArgs>(OnDataGridSorting);
            MouseDoubleClickCommand = new RelayCommand<MouseButtonEventArgs>(OnMouseDoubleClick);
            UpdateCommand = new RelayCommand<ModelJBLUZTinfo>(OnDataGridUpdate);
        }

        /// <summary>
        /// 点击按钮执行命令
        /// </summary>
        /// <param name="pType">参数类型</param>
        private void OnStringArgCommandExecute(string pType)
        {
            // Unknown keys fall through and do nothing; "CompanyType" also resets the state to
            // "all", while "DataState" reloads with the flags as they are.
            switch (pType)
            {
                case "Dqdm":

                    // The picker runs modally inside the MDI container, and its OK callback sets
                    // Dqdm and reloads.
                    dqdm_2015 dqdm = new dqdm_2015()
                    {
                        IsModal = true,
                        Width = 1000,
                        Height = 600,
                        BottomCtrlVisible = true
                    };
                    dqdm.OnOKHandler -= OnDqdmDialogOKHandler;
                    dqdm.OnOKHandler += OnDqdmDialogOKHandler;
                    // Opens the picker on the account's default region code.
                    dqdm.LoadData(DefaulfDqdm, false);
                    _mdiContainer.Children.Add(dqdm);
                    break;
                case "CompanyType":
                    SetAndLoad();
                    break;

                case "DataState":
                    Load();
                    break;

                case "ExportToExcel":
                    ExportToExcel();
                    break;

                case "Batch":
                    // GetCodeLstFromSchoolData returns null when no school row is selected, so the
                    // batch dialog opens only after at least one row has been ticked.
                    var schoolCodeLsts = GetCodeLstFromSchoolData();
                    if (schoolCodeLsts == null || (schoolCodeLsts != null && schoolCodeLsts[0].Count == 0))
                    {
                        MessageBox.Show("请选择条目！");
                        break;
                    }

                    // On confirm the dialog passes the entered description to
                    // OnBtachNullsOkHandler, which reads the selection again at that moment.
                    var dialog = new BatchNullsWindowDialog_2015()
                    {
                        IsModal = true,
                        Width = 300,
                        Height = 300
                    };
                    dialog.OkHandler -= OnBtachNullsOkHandler;
                    dialog.OkHandler += OnBtachNullsOkHandler;
                    _mdiContainer.Children.Add(dialog);
                    break;
                case "Close":
                    // Closing happens only if the view subscribed to CloseHandler.
                    if (CloseHandler != null)
                    {
                        CloseHandler();
                    }
                    break;
            }
        }

        /// <summary>
        /// A null result leaves the region code unchanged and skips the reload; otherwise the new
        /// code triggers a full Load for the current mode and state.
        /// </summary>
        private void OnDqdmDialogOKHandler(object pObj, ModelRegionInfo pModelRegionInfo)
        {
            if (pModelRegionInfo == null)
            {
                return;
            }
            Dqdm = pModelRegionInfo.DQDM;
            Load();                  
        }

        /// <summary>
        /// 设置是否显示并且执行Load方法
        /// </summary>
        private void SetAndLoad()
        {
            // Only one grid is visible at a time, chosen by GetCompanyType; the tally strip stays
            // hidden until SetCounts succeeds.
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

            // Falls back to the "all" state, which resets tallies and CanEdit; GetDataState still
            // returns the first state flag that is true, so "all" takes effect only when the other
            // state flags are false.
            IsAllChecked = true;

            Load();
        }

        /// <summary>
        /// 抽取的共同加载方法
        /// </summary>
        private void Load()
        {
            // Worked case: right after Init both flags are false, so nothing loads. A null flag
            // does not count as false here, so loading goes ahead if either flag is null.
            if (((!IsRegionChecked) ?? false) && ((!IsSchoolChecked) ?? false))
            {
                return;
            }
            // Grids are emptied and the pager hidden first, so rows from the previous mode or
            // state are not shown while the worker fetches.
            ClearData();
            LoadData(GetCompanyType(), GetDataState());
        }

        private void ClearData()
        {
            // With both collections null, SelectAll and GetCodeLstFromSchoolData see no school
            // rows until the next page arrives.
            RegionData = null;
            SchoolData = null;

            IsShowPager = false;
        }

        private bool GetCompanyType()
        {
            // A null or false region flag means school mode, so school is the default whenever
            // region is not explicitly true.
            if (IsRegionChecked ?? false)
            {
                //地区录入
                return true;
            }
            //学校录入
            return false;
        }

        private int GetDataState()
        {
            // Flags are tested in fixed priority: complete 1, no data 2, temporary 3, locked 4, no
            // need 5, and the first true one wins; if both "no data" and "locked" were true the
            // result would be 2. With none true the result is 0, meaning all states.
            if (IsHaveChecked ?? false)
            {
                //数据完整
                return 1;
            }

            if (IsNoChecked ?? false)
            {
                //尚无数据
                return 2;
            }

            if (IsTempChecked ?? false)
            {
                //暂存
                return 3;
            }

            if (IsCheckChecked ?? false)
            {
                //已锁定
                return 4;
            }

            if (IsNoNeedChecked ?? false)
            {
                //无需填报
                return 5;
            }

            //全部
            return 0;
        }

        /// <summary>
        /// 更新页面数据
        /// </summary>
        /// <param name="pIsRegion">单位类型 -- true：地区录入 false：学校录入</param>
        /// <param name="pType">数据类型</param>
        private void LoadData(bool pIsRegion, int pType)
        {
            try
            {
                // The count query runs on a background thread so the window stays responsive; the
                // page and tally fetches it triggers run on threads of their own.
                Thread workThread = new Thread(() =>
                    {
                      try
                      {
                        IsBusy = true;
                        _busyCount++;

                        var dalJblrzt = DALResolver.Instance.Resolve<IDALJblrzt>();
                        if (dalJblrzt == null) return;

                        if (pIsRegion)
                        {
                            // The total for the current filter feeds the pager. The index is then
                            // forced through 0 to 1 so the setter always fetches page 1, even if
                            // the grid was already on page 1: 0 is ignored by PageIndexChanged,
                            // and 1 differs from 0.
                            TotalCountR = dalJblrzt.GetCount(Dqdm, true, pType);
                            PageIndexR = 0;
                            if(PageIndexR == 0)
                            {
                                PageIndexR = 1;
                            }
                        }
                        else
                        {
                            TotalCountS = dalJblrzt.GetCount(Dqdm, false, pType);
                            PageIndexS = 0;
                            if (PageIndexS == 0)
                            {
                                PageIndexS = 1;
                            }
                        }
                        // The pager is shown once the total is known; SetCounts starts a tally
                        // worker only in the "all" state.
                        IsShowPager = true;

                        SetCounts(pIsRegion);   //更新计数

                        // The page fetch started by the index setter above may still be running,
                        // so IsBusy is cleared only if this was the last active worker.
                        _busyCount--;
                        if (_busyCount == 0)
                        {
                            IsBusy = false;
                        }
                      }
                      catch (Exception ex)
                      {
                        // Failures are logged with mode and state, and the counter is forced to
                        // zero, which clears the busy indicator even if other workers are still
                        // active.
                        _loger.DebugFormat("获取数量失败：单位类型{0} 数据类型{1}", pIsRegion, pType);
                        _loger.Debug(ex);
                        _busyCount = 0;
                        IsBusy = false;
                      }
                    });
                // A background thread does not keep the process alive when the application exits.
                workThread.IsBackground = true;
                workThread.Start();
            }
            catch (Exception ex)
            {
                // Catches failures while creating or starting the thread, with the same logging
                // and busy reset as inside the worker.
                _loger.DebugFormat("获取数量失败：单位类型{0} 数据类型{1}", pIsRegion, pType);
                _loger.Debug(ex);

                _busyCount = 0;
                IsBusy = false;
            }
        }

        /// <summary>
        /// 获取统计数
        /// </summary>
        /// <param name="pIsRegion">是否是地区</param>
        private void SetCounts(bool pIsRegion)
        {
            // Tallies are fetched only in the "all" state; any other state shows one filtered list
            // and keeps the tally strip hidden.
            if (IsAllChecked ?? false)
            {
                try
                {
                    Thread workThread = new Thread(() =>
                        {
                          try
                          {
                            IsBusy = true;
                            _busyCount++;

                            var dalJblrzt = DALResolver.Instance.Resolve<IDALJblrzt>();
                            if (dalJblrzt == null) return;

                            // The result is keyed by state: -1 complete, 0 no data, 1 temporary, 2
                            // locked, 3 no need. Region mode reads only the first two, so the
                            // other three counts keep the zero that IsAllChecked set when a unit
                            // type was checked.
                            var result = dalJblrzt.GetCountByAll(Dqdm, pIsRegion);
                            if (pIsRegion)
                            {
                                HaveCount = result[-1];
                                NoCount = result[0];
                            }
                            else
                            {
                                HaveCount = result[-1];
                                NoCount = result[0];
                                TempCount = result[1];
                                CheckCount = result[2];
                                NoNeedCount = result[3];
                            }

                            // The tally strip becomes visible only after a successful fetch.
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
                        });

                    workThread.IsBackground = true;
                    workThread.Start();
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
        /// 执行DataGrid排序
        /// </summary>
        /// <param name="e">排序参数</param>
        private void OnDataGridSorting(EventArgs e)
        {
            // Only DataGrid sorting events are acted on; any other event argument is ignored.
            var sortEventArgs = e as DataGridSortingEventArgs;
            if(sortEventArgs != null)
            {
                // Marking the event handled stops the grid's own in-memory sort; the order is
                // applied by the data layer on the next page fetch instead.
                sortEventArgs.Handled = true;
                // Direction cycles: unsorted or descending becomes ascending, and ascending
                // becomes descending, so the first click on a column always sorts ascending.
                if (sortEventArgs.Column.SortDirection == null
                    || sortEventArgs.Column.SortDirection == ListSortDirection.Descending)
                {
                    sortEventArgs.Column.SortDirection = ListSortDirection.Ascending;
                }
                else
                {
                    sortEventArgs.Column.SortDirection = ListSortDirection.Descending;
                }

                // Column and direction are kept per grid, so region and school sorting are held
                // separately and reused by paging and by export.
                var isRegion = GetCompanyType();
                if(isRegion)
                {
                    SortMemberDirectionR = sortEventArgs.Column.SortDirection;
                    SortMemberPathR = sortEventArgs.Column.SortMemberPath;
                }
                else
                {
                    SortMemberDirectionS = sortEventArgs.Column.SortDirection;
                    SortMemberPathS = sortEventArgs.Column.SortMemberPath;
                }

                // Refetches the current page with the new order.
                SortDataReload(isRegion);
            }
        }

        /// <summary>
        /// 双击执行命令，跳转至填报界面
        /// </summary>
        /// <param name="e">鼠标事件参数</param>
        private void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            // In the "no need" state a double-click only shows a notice and never opens the entry
            // window.
            if ((IsNoNeedChecked ?? false))
            {
                MessageBox.Show("该学校已填写空数据说明，无需填写数据", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // Rows that cannot be resolved, such as a click on a header or on empty space, are
            // ignored.
            var row = GetDataGridRow(e);
            if (row == null)
            {
                return;
            }
            var item = row.DataContext;
            var info = item as ModelJBLUZTinfo;
            if(info == null)
            {
                return;
            }
            // Region rows open by area code and school rows by school code; the code is passed
            // with the MDI container to the data entry window.
            var schoolCode = (IsRegionChecked ?? false) ? info.AreaCode : info.SchoolCode;
            jblr.JTableControl.Show(_mdiContainer, schoolCode);
        }

        private DataGridRow GetDataGridRow(MouseButtonEventArgs e)
        {
            // Works only when the event source is the DataGrid itself; any other source gives
            // null.
            var source = e.Source as DataGrid;
            if(source == null)
            {
                return null;
            }

            // Hit-tests at the mouse position relative to the grid, then walks up the visual tree
            // from the element that was hit until it reaches a DataGridRow or runs out of parents.
            var point = e.GetPosition(source);
            var element = source.InputHitTest(point);
            var dependencyObject = element as DependencyObject;

            while (dependencyObject != null)
            {
                if (dependencyObject is DataGridRow)
                {
                    break;
                }
                dependencyObject = VisualTreeHelper.GetParent(dependencyObject);
            }

            if(dependencyObject == null)
            {
                return null;
            }

            return dependencyObject as DataGridRow;
        }

        /// <summary>
        /// 排序时重新获取数据
        /// </summary>
        /// <param name="pIsRegion"></param>
        public void SortDataReload(bool pIsRegion)
        {
            // Setting the index to 0 and back makes the setter see two changes: 0 is ignored by
            // PageIndexChanged and the original value starts a fetch with the new sort, so page 3
            // goes 3 → 0 → 3 and page 3 is refetched. If the index is already 0, neither
            // assignment changes it and nothing reloads.
            if (pIsRegion)
            {
                var indexR = PageIndexR;
                PageIndexR = 0;
                PageIndexR = indexR;
            }
            else
            {
                var indexS = PageIndexS;
                PageIndexS = 0;
                PageIndexS = indexS;
            }
        }

        /// <summary>
        /// 执行DataGrid更新数据
        /// </summary>
        /// <param name="pModelJbluzTinfo">Model</param>
        private void OnDataGridUpdate(ModelJBLUZTinfo pModelJbluzTinfo)
        {
            // The state is derived from the description: null or whitespace gives SJZT 0 and any
            // other text gives 3. The version is stamped from the user context before the worker
            // starts, so both stay on the row even if validation later fails.
            pModelJbluzTinfo.SJZT = string.IsNullOrWhiteSpace(pModelJbluzTinfo.NullsDesc) ? 0 : 3;
            pModelJbluzTinfo.Version = UserContext.Instance.Version;
            try
            {
                Thread workThread = new Thread(() =>
                    {
                      try
                      {
                        string validateMsg;
                        // Validation uses IsNullOrEmpty, so a whitespace-only description skips
                        // the check even though the line above already treated it as blank. A
                        // failed check returns before the busy counter is touched.
                        if (!string.IsNullOrEmpty(pModelJbluzTinfo.NullsDesc)
                            && !CheckInputStringHelper.CheckInputString(pModelJbluzTinfo.NullsDesc, out validateMsg))
                        {
                            MessageBox.Show(validateMsg, "系统提示", MessageBoxButton.OK,MessageBoxImage.Warning);
                            return;
                        }
                        IsBusy = true;
                        _busyCount++;

                        var dalJblrzt = DALResolver.Instance.Resolve<IDALJblrzt>();
                        if (dalJblrzt == null) return;

                        // A false result shows a retry warning and keeps the grid as it is;
                        // success runs Load, which clears and refetches the grid and, in the "all"
                        // state, the tallies.
                        var result = dalJblrzt.UpdateModelJbluztInfo(pModelJbluzTinfo);
                        if(!result)
                        {
                            MessageBox.Show("数据更新失败,请重试！", "系统提示", MessageBoxButton.OK, MessageBoxImage.Warning);
                            _busyCount--;
                            if (_busyCount == 0) IsBusy = false;
                            return;
                        }
                        Load();

                        _busyCount--;
                        if (_busyCount == 0)
                        {
                            IsBusy = false;
                        }
                      }
                      catch (Exception ex)
                      {
                        // Logs the school code together with the state and description that were
                        // about to be written.
                        _loger.DebugFormat("无需填数据更新失败：单位代码{0} 数据状态{1} 空数据说明{2}", pModelJbluzTinfo.SchoolCode, pModelJbluzTinfo.SJZT, pModelJbluzTinfo.NullsDesc);
                        _loger.Debug(ex);
                        _busyCount = 0;
                        IsBusy = false;
                      }
                    });
                workThread.IsBackground = true;
                workThread.Start();
            }
            catch (Exception ex)
            {
                _loger.DebugFormat("无需填数据更新失败：单位代码{0} 数据状态{1} 空数据说明{2}", pModelJbluzTinfo.SchoolCode, pModelJbluzTinfo.SJZT, pModelJbluzTinfo.NullsDesc);
                _loger.Debug(ex);

                _busyCount = 0;
                IsBusy = false;
            }
        }

        /// <summary>
        /// 分页控件更改当前页码事件处理
        /// </summary>
        /// <param name="pIsRegion">单位类型 -- true：地区录入 false：学校录入</param>
        /// <param name="pType">数据类型</param>
        /// <param name="pNewPageIndex">新页码</param>
        private void PageIndexChanged(bool pIsRegion, int pType, int pNewPageIndex)
        {
            // Zero or negative pages are ignored, which is how the 0 step in LoadData and
            // SortDataReload avoids a fetch.
            if(pNewPageIndex <= 0)
            {
                return;
            }
            var workThread = new Thread(() =>
                {
                    try
                    {
                        IsBusy = true;
                        _busyCount++;

                        var dalJblrzt = DALResolver.Instance.Resolve<IDALJblrzt>();
                        if (dalJblrzt == null) return;

                        int rowIndex;
                        // Default order when no column has been sorted: region code ascending.
                        string sortColumn = "DQDM";
                        string sortOrder = "ASC";

                        if (pIsRegion)
                            //更新当前页数据 -- 地区录入
                        {
                            // The offset is the zero-based first row: page 3 with PageSizeR 500
                            // starts at row 1000.
                            rowIndex = (pNewPageIndex - 1) * PageSizeR;
                            // The sort is applied only when both the column and the direction are
                            // set; otherwise the default DQDM ascending order is kept.
                            if (!string.IsNullOrEmpty(SortMemberPathR))
                            {
                                if (SortMemberDirectionR != null)
                                {
                                    sortColumn = SortMemberPathR;
                                    sortOrder = (SortMemberDirectionR == ListSortDirection.Ascending) ? "ASC" : "DESC";
                                }
                            }

                            var tmpData = dalJblrzt.GetModelJbluztInfos(Dqdm, true, pType,
                                rowIndex, PageSizeR, sortColumn, sortOrder);
                            // The whole collection is replaced, which raises a single change
                            // notification for the grid instead of one per row.
                            RegionData = tmpData;
                        }
                        else
                        //更新当前页数据 -- 学校录入
                        {
                            // Same offset rule with PageSizeS: page 2 with 500 rows starts at row
                            // 500.
                            rowIndex = (pNewPageIndex-1) * PageSizeS;
                            if (!string.IsNullOrEmpty(SortMemberPathS))
                            {
                                if (SortMemberDirectionS != null)
                                {
                                    sortColumn = SortMemberPathS;
                                    sortOrder = (SortMemberDirectionS == ListSortDirection.Ascending) ? "ASC" : "DESC";
                                }
                            }
                            var tmpData = dalJblrzt.GetModelJbluztInfos(Dqdm, false, pType,
                                rowIndex, PageSizeS, sortColumn, sortOrder);
                            SchoolData = tmpData;
                        }

                        // Editing rights are worked out again after every page, because the state
                        // flags may have changed since the last fetch.
                        SetEdit();//设置编辑控件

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

                        _busyCount = 0;
                        IsBusy = false;
                    }
                }){IsBackground = true};
            workThread.Start();
        }

        /// <summary>
        /// Export reads the same mode, state, region and sort as the grid, but requests rows from
        /// offset 0 in one call with a fixed row limit instead of PageSizeR, so the file is not
        /// limited to the current page.
        /// </summary>
        public void ExportToExcel()
        {
            // IsBusy is set here without touching _busyCount, and the finally block clears it
            // whatever other workers are still running.
            IsBusy = true;
            Task.Factory.StartNew(() =>
            {
              try
              {
                var dalJblrzt = DALResolver.Instance.Resolve<IDALJblrzt>();
                if (dalJblrzt == null) return;

                string sortColumn = "DQDM";
                string sortOrder = "ASC";

                var isRegion = GetCompanyType();
                var pType = GetDataState();

                if (isRegion)
                    //导出数据 -- 地区录入
                {
                    if (!string.IsNullOrEmpty(SortMemberPathR))
                    {
                        if (SortMemberDirectionR != null)
                        {
                            sortColumn = SortMemberPathR;
                            sortOrder = (SortMemberDirectionR == ListSortDirection.Ascending) ? "ASC" : "DESC";
                        }
                    }

                    var tmpData = dalJblrzt.GetModelJbluztInfos(Dqdm, true, pType,
                        0, 536870911, sortColumn, sortOrder);

                    if (tmpData != null && tmpData.Count > 0)
                    {
                        // The property names choose and order the DataTable columns, and
                        // RegionColumns then supplies a header for each; both lists name the same
                        // properties in the same order.
                        var dataTable = IxvoLia.Unity.CollectionExtension.ToDataTable(tmpData, new[] { "AreaCode", "AreaName", "XingZheng", "JingJi", "BianJing", "ShaoXiao",
                            "GeMing", "LianPian", "Status" });
                        
                        GemBoxExcelHelper.ExportToExcelMultiSheet(dataTable, "基表录入状态", RegionColumns);

                        // The task runs on a pool thread, so the message box is shown through the
                        // application's dispatcher.
                        Application.Current.Dispatcher.Invoke(new Action((() =>
                        {
                           MessageBox.Show("导出完成");
                            
                        })));
                    }
                    else
                    {
                        Application.Current.Dispatcher.Invoke(new Action((() =>
                        {
                           MessageBox.Show("没有可以导出的数据");
                        })));
                    }

                    
                }
                else
                //导出数据 -- 学校录入
                {

                    if (!string.IsNullOrEmpty(SortMemberPathS))
                    {
                        if (SortMemberDirectionS != null)
                        {
                            sortColumn = SortMemberPathS;
                            sortOrder = (SortMemberDirectionS == ListSortDirection.Ascending) ? "ASC" : "DESC";
                        }
                    }
                    var tmpData = dalJblrzt.GetModelJbluztInfos(Dqdm, false, pType,
                        0, 536870911, sortColumn, sortOrder);

                    if (tmpData != null && tmpData.Count > 0)
                    {
                        // The school export adds the school, affiliation, empty-data description
                        // and usage columns, in the same order as SchoolColumns.
                        var dataTable = IxvoLia.Unity.CollectionExtension.ToDataTable(tmpData, new[] { "AreaCode", "AreaName", "SchoolCode", "SchoolName", "SchoolType",
            "LSGXDM", "LSGXMC", "Status", "NullsDesc", "UsingStatus" });

                        GemBoxExcelHelper.ExportToExcelMultiSheet(dataTable, "基表录入状态", SchoolColumns);

                        Application.Current.Dispatcher.Invoke(new Action((() =>
                        {
                            MessageBox.Show("导出完成");

                        })));
                    }
                    else
                    {
                        Application.Current.Dispatcher.Invoke(new Action((() =>
                        {
                            MessageBox.Show("没有可以导出的数据");
                        })));
                    }
                }

                IsBusy = false;
              }
              catch (Exception ex)
              {
                  _loger.Debug(ex);
                  // Any failure in fetching or writing is logged, and the user sees one generic
                  // message.
                  Application.Current.Dispatcher.Invoke(new Action(() => MessageBox.Show("导出失败")));
              }
              finally
              {
                  IsBusy = false;
              }
            });

            

        }

        /// <summary>
        /// 设置编辑控件
        /// </summary>
        private void SetEdit()
        {
            // Editing is turned on only in school mode for the "no data" or "no need" state; the
            // other states rely on their setters or on IsAllChecked having set CanEdit to false.
            if (IsSchoolChecked ?? false)
            {
                if (IsNoChecked ?? false)
                {
                    //尚无填数据
                    CanEdit = true;
                }
                if(IsNoNeedChecked ?? false)
                {
                    //无需填报数据
                    CanEdit = true;
                }
                // Clears every row's IsSelected after each school page load, so a batch never acts
                // on rows ticked on an earlier page.
                SelectAll = false;
            }
        }

        /// <summary>
        /// 批量修改操作 - 确定后执行
        /// </summary>
        /// <param name="pNullDesc"></param>
        private void OnBtachNullsOkHandler(string pNullDesc)
        {
            var pType = GetDataState();

            // In the "no data" state (2) a blank description is dropped without a message; in
            // other states an empty description is allowed, and null is turned into an empty
            // string.
            if (pType == 2 && string.IsNullOrWhiteSpace(pNullDesc))
            {
                return;
            }

            if(pNullDesc == null)
            {
                pNullDesc = string.Empty;
            }

            try
            {
                Thread workThread = new Thread(() =>
                {
                  try
                  {
                    IsBusy = true;
                    _busyCount++;

                    var dalJblrzt = DALResolver.Instance.Resolve<IDALJblrzt>();
                    if (dalJblrzt == null) return;

                    // The selection is read on the worker when the user confirms; if nothing is
                    // selected, null is passed on to the data layer.
                    var lsts = GetCodeLstFromSchoolData();

                    var result = false;
                    if(lsts == null)
                    {
                        result = dalJblrzt.BatchUpdateModelJbluztInfo(Dqdm, pType, pNullDesc, null);
                    }
                    else
                    {
                        result = dalJblrzt.BatchUpdateModelJbluztInfo(Dqdm, pType, pNullDesc, lsts);
                    }
                    

                    if (!result)
                    {
                        MessageBox.Show("数据更新失败,请重试！", "系统提示", MessageBoxButton.OK,
                                        MessageBoxImage.Warning);
                        _busyCount--;
                        if (_busyCount == 0) IsBusy = false;
                        return;
                    }

                    // On success Load refetches the grid, so the updated rows show their new
                    // state.
                    Load();

                    _busyCount--;
                    if (_busyCount == 0)
                    {
                        IsBusy = false;
                    }
                  }
                  catch (Exception ex)
                  {
                    // Logs the region code, state and description of the batch that failed.
                    _loger.DebugFormat("无需填数据更新失败：地区代码{0} 数据状态{1} 空数据说明{2}", Dqdm, pType, pNullDesc);
                    _loger.Debug(ex);
                    _busyCount = 0;
                    IsBusy = false;
                  }
                });
                workThread.IsBackground = true;
                workThread.Start();
            }
            catch (Exception ex)
            {
                _loger.DebugFormat("无需填数据更新失败：地区代码{0} 数据状态{1} 空数据说明{2}", Dqdm, pType, pNullDesc);
                _loger.Debug(ex);

                _busyCount = 0;
                IsBusy = false;
            }
        }

        /// <summary>
        /// Builds two parallel lists from the selected school rows: index 0 holds school codes and
        /// index 1 area codes, in the same order, so two selected rows give two entries in each
        /// list. No school data, or no selected row, gives null rather than empty lists.
        /// </summary>
        private List<string>[] GetCodeLstFromSchoolData()
        {
            var lst = new List<string>();
            var lst1 = new List<string>();
            if (SchoolData != null)
            {
                foreach(var info in SchoolData)
                {
                    if(info.IsSelected)
                    {
                        lst.Add(info.SchoolCode);
                        lst1.Add(info.AreaCode);
                    }
                }
            }

            return lst.Count == 0 ? null : new[] { lst, lst1 };
        }

        /// <summary>
        /// Preselects a mode and a state, then loads: 0 gives all schools, 1 gives schools with no
        /// data, 2 temporary, and 3 switches to regions with no data. Any other value sets no state
        /// flag, so GetDataState uses whatever flags are already set.
        /// </summary>
        public void LoadByDataType(int pType)
        {
            // School mode is set before the state, so the reset in IsAllChecked runs with a unit
            // type already checked.
            IsSchoolChecked = true;
            IsShowSchool = true;
            switch (pType)
            {
                case 0:
                    IsAllChecked = true;
                    break;
                case 1:
                    IsNoChecked = true;
                    break;
                case 2:
                    IsTempChecked = true;
                    break;
                case 3:
                    IsNoChecked = true;
                    IsShowRegion = true;
                    IsShowSchool = false;
                    IsRegionChecked = true;
                    IsSchoolChecked = false;
                    break;
            }
            Load();
        }

        public void Unload()
        {
        }

        #region 表头

        /// <summary>
        /// Pairs of property name and Excel header text for the region export, in column order; the
        /// names match the region array in ExportToExcel.
        /// </summary>
        private static List<string[]> RegionColumns = new List<string[]>()
            {
                new[]{"AreaCode", "地区代码"},
                new[]{"AreaName", "地区名称"},
                new[]{"XingZheng", "行政区划"},
                new[]{"JingJi", "经济属性"},
                new[]{"BianJing", "边境属性"},
                new[]{"ShaoXiao", "少小民族"},
                new[]{"GeMing", "革命老区"},
                new[]{"LianPian", "连片特困"},
                new[]{"Status", "数据状态"}
            };

        /// <summary>
        /// Pairs of property name and Excel header text for the school export, in column order; the
        /// names match the school array in ExportToExcel.
        /// </summary>
        private static List<string[]> SchoolColumns = new List<string[]>()
            {
                new[]{"AreaCode", "地区代码"},
                new[]{"AreaName", "地区名称"},
                new[]{"SchoolCode", "学校代码"},
                new[]{"SchoolName", "学校名称"},
                new[]{"SchoolType", "学校类别"},
                new[]{"LSGXDM", "隶属代码"},
                new[]{"LSGXMC", "隶属名称"},
                new[]{"Status", "数据状态"},
                new[]{"NullsDesc", "空数据说明"},
                new[]{"UsingStatus", "使用情况"}

            };
        #endregion

        #endregion Methods
    }
}
