/*
 * Drives a WPF screen that shows data entry status either per region or per school, filtered by a
 * chosen region code and one data state. Property setters for the unit type, the data state and
 * the page index start the work: a command calls SetAndLoad or Load, which clears the grids and
 * starts LoadData on a background thread. LoadData fetches the record count and moves the page
 * index to 0 and then 1. That change makes PageIndexChanged fetch one page on another thread, and
 * SetCounts may fetch per-state totals on a third. All of these threads share _busyCount so that
 * IsBusy stays true until the last one finishes, and edits or batch updates finish by calling Load
 * again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Beldevo.DataAccess;
using Beldevo.DataAccess.Jblrzt;
using Beldevo.Model._2015;
using IxvoLia.Model;
using Beldevo.Module2015.Region;
using Beldevo.Module2015.jblr;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using ModelRegionInfo = Beldevo.Model._2015.ModelRegionInfo;

namespace Beldevo.Module2015.jblrzt
{
    /// <summary>
    /// View model behind the entry status window; the constructor needs the MDI container that
    /// hosts the dialogs and detail windows it opens.
    /// </summary>
    public class JblrztViewModel_2015 : ViewModelBase
    {
        #region Fields
        //日志
        private readonly log4net.ILog _loger = log4net.LogManager.GetLogger("JblrztViewModel_2015");
        //MDI容器
        private readonly WPF.MDI.MdiContainer _mdiContainer;
        //标题
        private string _title;
        //默认地区代码
        private string _defaulfDqdm;
        //地区代码
        private string _dqdm;
        //地区代码提示语
        private string _dqdmToolTip;
        //单位类型 地区  
        //true
        private bool? _isRegionChecked;
        //单位类型 学校  
        //true
        private bool? _isSchoolChecked;
        //数据状态 全部
        private bool? _isAllChecked;
        //数据状态 已录入
        private bool? _isHaveChecked;
        //数据状态 未录入
        private bool? _isNoChecked;
        //数据状态 临时保存
        private bool? _isTempChecked;
        //数据状态 采集审核不合格
        private bool? _isCheckChecked;
        //数据状态 无需填
        private bool? _isNoNeedChecked;
        //颜色控制
        private bool _isBusy;
        /// <summary>
        /// Count of background jobs still running; each job adds one at its start and subtracts one
        /// at its end, and IsBusy is cleared only when the count falls back to zero, so one
        /// finished job cannot hide the busy state of another. Any caught failure resets it to zero
        /// outright.
        /// </summary>
        private int _busyCount;
        //地市信息数据展示区是否显示
        private bool _isShowRegion;
        //地市信息数据
        private ObservableCollection<ModelJBLUZTinfo> _regionData;
        //地市信息排序信息
        private ListSortDirection? _sortMemberDirectionR;
        /// <summary>
        /// Sort column and direction for the region grid; PageIndexChanged uses them only when both
        /// are set, otherwise it sorts by DQDM ascending.
        /// </summary>
        private string _sortMemberPathR;
        //地市信息分页信息
        private int _totalCountR;
        private int _pageSizeR;
        /// <summary>
        /// Zero means no region page is loaded yet; real pages start at 1, and PageIndexChanged
        /// ignores any value of 0 or less.
        /// </summary>
        private int _pageIndexR;
        //学校信息数据展示区是否显示
        private bool _isShowSchool;
        //学校信息数据
        private ObservableCollection<ModelJBLUZTinfo> _schoolData;
        //学校信息排序信息
        private ListSortDirection? _sortMemberDirectionS;
        private string _sortMemberPathS;
        //学校信息分页信息
        private int _totalCountS;
        private int _pageSizeS;
        /// <summary>
        /// Same rules as the region paging fields, applied to the school grid.
        /// </summary>
        private int _pageIndexS;

        //学校信息分页展示区是否显示
        private bool _isShowPager;
        //学校信息数据统计信息是否显示
        private bool _isShowCount;
        //数据状态 已录入数量
        private long _haveCount;
        //数据状态 未录入数量
        private long _noCount;
        //数据状态 临时保存数量
        private long _tempCount;
        //数据状态 采集审核不合格数量
        private long _checkCount;
        //数据状态 无需填数量
        private long _noNeedCount;
        //可以编辑
        private bool _canEdit;
        //全选
        private bool _selectAll;
        #endregion Fields

        #region Properties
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

        /// <summary>
        /// 地区代码
        /// </summary>
        public string Dqdm
        {
            get { return _dqdm; }
            set
            {
                _dqdm = value;
                RaisePropertyChanged("Dqdm");
                // Any new code rewrites the tooltip, so a caller that wants an empty tooltip has
                // to set DqdmToolTip after setting Dqdm, as Init does.
                DqdmToolTip = "当前选择的地区代码：" + _dqdm;
            }
        }

        /// <summary>
        /// 地区代码提示语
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
        /// 单位类型 地区  
        /// true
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
        /// <summary>
        /// 单位类型 学校  
        /// true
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
        /// <summary>
        /// 数据状态 全部
        /// </summary>
        public bool? IsAllChecked
        {
            get { return _isAllChecked; }
            set
            {
                _isAllChecked = value;
                // Only a change to true has side effects here; setting false just stores the value
                // and raises the notification.
                if (_isAllChecked != null && (bool)_isAllChecked)
                {
                    // When both unit types are explicitly false, the setter stores the value and
                    // returns before resetting the counts, and no change notification is raised; a
                    // null unit type does not count as false in this test.
                    if ((IsRegionChecked != null && !(bool)IsRegionChecked) && (IsSchoolChecked != null && !(bool)IsSchoolChecked))
                    {
                        return;
                    }
                    // Choosing "all" turns editing off and zeroes all five per-state counters, so
                    // old totals are not shown while SetCounts fetches new ones.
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
        /// 数据状态 已录入
        /// </summary>
        public bool? IsHaveChecked
        {
            get { return _isHaveChecked; }
            set
            {
                _isHaveChecked = value;
                // The entered, temporarily saved and failed-review states hide the count panel and
                // turn editing off; the not-entered and no-need states below hide the panel but
                // leave CanEdit alone, because SetEdit may enable editing for them.
                if (_isHaveChecked != null && (bool)_isHaveChecked)
                {
                    IsShowCount = false;
                    CanEdit = false;
                }
                RaisePropertyChanged("IsHaveChecked");
            }
        }
        /// <summary>
        /// 数据状态 未录入
        /// </summary>
        public bool? IsNoChecked
        {
            get { return _isNoChecked; }
            set
            {
                _isNoChecked = value;
                if (_isNoChecked != null && (bool)_isNoChecked)
                {
                    IsShowCount = false;
                }
                RaisePropertyChanged("IsNoChecked");
            }
        }
        /// <summary>
        /// 数据状态 临时保存
        /// </summary>
        public bool? IsTempChecked
        {
            get { return _isTempChecked; }
            set
            {
                _isTempChecked = value;
                if (_isTempChecked != null && (bool)_isTempChecked)
                {
                    IsShowCount = false;
                    CanEdit = false;
                }
                RaisePropertyChanged("IsTempChecked");
            }
        }
        /// <summary>
        /// 数据状态 采集审核不合格
        /// </summary>
        public bool? IsCheckChecked
        {
            get { return _isCheckChecked; }
            set
            {
                _isCheckChecked = value;
                if (_isCheckChecked != null && (bool)_isCheckChecked)
                {
                    IsShowCount = false;
                    CanEdit = false;
                }
                RaisePropertyChanged("IsCheckChecked");
            }
        }
        /// <summary>
        /// 数据状态 无需填
        /// </summary>
        public bool? IsNoNeedChecked
        {
            get { return _isNoNeedChecked; }
            set
            {
                _isNoNeedChecked = value;
                if (_isNoNeedChecked != null && (bool)_isNoNeedChecked)
                {
                    IsShowCount = false;
                }
                RaisePropertyChanged("IsNoNeedChecked");
            }
        }
        /// <summary>
        /// 颜色控制
        /// false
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
        /// 地市信息数据展示区是否显示
        /// false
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
        /// <summary>
        /// 地市信息数据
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
        /// 地市信息分页的方式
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
        /// <summary>
        /// 地市信息分页的排序字段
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
        /// 地市总记录数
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
        /// 地市分页每页显示记录数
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
        /// 地市分页 当前页码
        /// </summary>
        public int PageIndexR
        {
            get { return _pageIndexR; }
            set
            {
                // The reload runs only when the page number actually changes, so writing the same
                // value again does nothing; SortDataReload and LoadData depend on this and pass
                // through 0 first to force a fetch.
                if (_pageIndexR != value)
                {
                    // The unit type and data state are read from the checkboxes at the moment of
                    // the change, not from the caller that set the page.
                    PageIndexChanged(GetCompanyType(), GetDataState(), value);
                }
                _pageIndexR = value;
                RaisePropertyChanged("PageIndexR");
            }
        }

        /// <summary>
        /// 学校信息数据展示区是否显示
        /// false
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
        /// <summary>
        /// 学校信息数据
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
        /// <summary>
        /// 学校信息分页的方式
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
        /// <summary>
        /// 学校信息分页的排序字段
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
        /// <summary>
        /// 学校信息总记录数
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
        /// 学校信息分页每页显示记录数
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
        /// 学校信息分页 当前页码
        /// </summary>
        public int PageIndexS
        {
            get { return _pageIndexS; }
            set
            {
                // Same change test as PageIndexR, so writing the current school page again does
                // not refetch it.
                if (_pageIndexS != value)
                {
                    PageIndexChanged(GetCompanyType(), GetDataState(), value);
                }
                _pageIndexS = value;
                RaisePropertyChanged("PageIndexS");
            }
        }
        /// <summary>
        /// 学校信息分页展示区是否显示
        /// false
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
        /// <summary>
        /// 学校信息数据统计信息是否显示
        /// false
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
        /// <summary>
        /// 数据状态 已录入数量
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
        /// <summary>
        /// 数据状态 未录入数量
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
        /// <summary>
        /// 数据状态 临时保存数量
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
        /// <summary>
        /// 数据状态 采集审核不合格数量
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
        /// <summary>
        /// 数据状态 无需填数量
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
        /// <summary>
        /// 可以编辑
        /// </summary>
        public bool CanEdit
        {
            get { return _canEdit; }
            set
            {
                _canEdit = value;
                // Subscribers are told about the new edit state before the property notification,
                // so a batch button can be shown or hidden as soon as the value changes.
                if (VisibilityHandler != null)
                {
                    VisibilityHandler(_canEdit);
                }
                RaisePropertyChanged("CanEdit");
            }
        }
        /// <summary>
        /// 全选
        /// </summary>
        public bool SelectAll
        {
            get { return _selectAll; }
            set
            {
                _selectAll = value;
                RaisePropertyChanged("SelectAll");
                // Only the school rows are marked, because only the school grid offers selection
                // for batch updates; a null collection is skipped, so setting this before any data
                // loads only stores the flag.
                if (SchoolData != null)
                {
                    foreach (ModelJBLUZTinfo mjbluztinfo in SchoolData)
                    {
                        mjbluztinfo.IsSelected = _selectAll;
                    }
                }
            }
        }
        #endregion Properties

        #region Callbacks
        /// <summary>
        /// 关闭事件
        /// </summary>
        public event Action CloseHandler;
        /// <summary>
        /// 批量填无需填按钮显隐事件
        /// </summary>
        public event Action<bool> VisibilityHandler;
        #endregion Callbacks

        #region Commands
        /// <summary>
        /// 按钮事件
        /// </summary>
        public RelayCommand<string> StringArgCommand { get; set; }
        /// <summary>
        /// 排序命令
        /// </summary>
        public RelayCommand<EventArgs> SortingCommand { get; set; }
        /// <summary>
        /// 双击命令
        /// </summary>
        public RelayCommand<MouseButtonEventArgs> MouseDoubleClickCommand { get; set; }
        /// <summary>
        /// 更新操作命令
        /// </summary>
        public RelayCommand<ModelJBLUZTinfo> UpdateCommand { get; set; }
        #endregion Commands

        #region Constructors
        /// <summary>
        /// The container is kept for the whole life of the view model, since every dialog and
        /// detail window this class opens is added to it.
        /// </summary>
        public JblrztViewModel_2015(WPF.MDI.MdiContainer pMdiContainer)
        {
            _mdiContainer = pMdiContainer;
            Init();
        }

        private void Init()
        {
            Title = "基表录入状态";
            // The logged-in account's region code becomes the root of the region picker; Dqdm
            // itself starts empty until the user picks a region.
            DefaulfDqdm = Configuration.UserContext.Instance.Account.DQDM;
            Dqdm = string.Empty;
            // Setting Dqdm above wrote a prefixed tooltip, and this line clears it again so that
            // no tooltip shows before a region is chosen.
            DqdmToolTip = string.Empty;
            IsRegionChecked = false;
            IsSchoolChecked = false;
            IsAllChecked = false;
            IsHaveChecked = false;
            IsNoChecked = false;
            IsTempChecked = false;
            IsCheckChecked = false;
            IsNoNeedChecked = false;
            // No handler can be attached during construction, so the VisibilityHandler call inside
            // this setter has no effect yet.
            CanEdit = false;
            IsShowPager = false;
            // Both grids fetch 500 rows per page; PageIndexChanged turns the page number into a
            // row offset with this value.
            PageSizeR = 500;
            PageSizeS = 500;
            StringArgCommand = new RelayCommand<string>(OnStringArgCommandExecute);
            SortingCommand = new RelayCommand<EventArgs>(OnDataGridSorting);
            MouseDoubleClickCommand = new RelayCommand<MouseButtonEventArgs>(OnMouseDoubleClick);
            UpdateCommand = new RelayCommand<ModelJBLUZTinfo>(OnDataGridUpdate);
        }
        #endregion

        #region Commands functions

        private void OnStringArgCommandExecute(string pType)
        {
            switch (pType)
            {
                // Each command parameter string chooses one action. For "Dqdm", the handler is
                // first removed and then added so that this dialog never has it attached twice,
                // and OK then calls OnDqdmDialogOKHandler, which reloads the data.
                case "Dqdm":
                    //地区选择框
                    RegionSelectDialog dialog = new RegionSelectDialog
                    {
                        IsModal = true,
                        Width = 1000,
                        Height = 600,
                        BottomCtrlVisible = true
                    };
                    //移除事件
                    dialog.OnOKHandler -= OnDqdmDialogOKHandler;
                    //添加事件
                    dialog.OnOKHandler += OnDqdmDialogOKHandler;
                    dialog.LoadData(DefaulfDqdm, false);
                    _mdiContainer.Children.Add(dialog);
                    break;
                // A unit type change also switches which grid is visible and resets the state
                // filter to "all", while a state change only reloads.
                case "CompanyType":
                    SetAndLoad();
                    break;
                case "DataState":
                    Load();
                    break;
                // Batch editing needs at least one ticked school row; GetCodeLstFromSchoolData
                // returns null when nothing is ticked, and in that case the user is asked to
                // choose rows and no dialog opens.
                case "Batch":
                    //获取数据列表
                    List<string>[] lstDataLst = GetCodeLstFromSchoolData();
                    //没有条目信息 提示返回
                    if (lstDataLst == null || (lstDataLst != null && lstDataLst[0].Count == 0))
                    {
                        MessageBox.Show("请选择条目！");
                        return;
                    }
                    //显示填写框
                    BatchNullsWindowDialog_2015 dialog1 = new BatchNullsWindowDialog_2015
                    {
                        IsModal = true,
                        Width = 300,
                        Height = 300
                    };
                    // Remove-then-add leaves exactly one subscription; the selection is read again
                    // when OK is pressed, not kept from this check.
                    dialog1.OkHandler -= OnBtachNullsOkHandler;
                    dialog1.OkHandler += OnBtachNullsOkHandler;
                    _mdiContainer.Children.Add(dialog1);
                    break;
                // Closing only raises CloseHandler; nothing in this class tears down the window
                // itself.
                case "Close":
                    if (CloseHandler != null)
                    {
                        CloseHandler();
                    }
                    break;
            }
        }

        #endregion

        #region Private functions
        /// <summary>
        /// 选择地区确定事件
        /// </summary>
        /// <param name="pObj"></param>
        /// <param name="pModelRegionInfo"></param>
        private void OnDqdmDialogOKHandler(object pObj, ModelRegionInfo pModelRegionInfo)
        {
            // A cancelled or empty pick keeps the current region and data unchanged.
            if (pModelRegionInfo == null) return;

            Dqdm = pModelRegionInfo.DQDM;
            Load();
        }
        /// <summary>
        /// 设置显示界面
        /// </summary>
        private void SetAndLoad()
        {
            // GetCompanyType is true only when the region box is explicitly checked; a null or
            // unchecked region box shows the school grid.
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
            // Switching the unit type always falls back to the "all" state, which zeroes the
            // counters; SetCounts then refills them after the count query.
            IsAllChecked = true;
            Load();
        }
        /// <summary>
        /// 加载
        /// </summary>
        private void Load()
        {
            //没有数据类型 直接返回
            if ((IsRegionChecked != null && !(bool)IsRegionChecked) && (IsSchoolChecked != null && !(bool)IsSchoolChecked))
            {
                return;
            }
            // ClearData runs on the calling thread before the background load starts, so the old
            // rows disappear at once rather than when new ones arrive.
            ClearData();
            LoadData(GetCompanyType(), GetDataState());
        }
        /// <summary>
        /// 清空数据
        /// </summary>
        private void ClearData()
        {
            // Replacing the collections with null, instead of clearing them, drops the rows from
            // both grids together with their selection flags.
            RegionData = null;
            SchoolData = null;
            IsShowPager = false;
        }

        /// <summary>
        /// 获取单位类型
        /// true 地区
        /// </summary>
        /// <returns></returns>
        private bool GetCompanyType()
        {
            // Region mode needs an explicit true, so null behaves like school mode.
            if (IsRegionChecked != null && (bool)IsRegionChecked)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取数据状态
        /// </summary>
        /// <returns></returns>
        private int GetDataState()
        {
            // The first checked state wins in the order entered 1, not entered 2, temporarily
            // saved 3, failed review 4, no need 5; when none is checked the result is 0, which the
            // queries treat as all states.
            if (IsHaveChecked != null && (bool)IsHaveChecked)
            {
                return 1;
            }
            if (IsNoChecked != null && (bool)IsNoChecked)
            {
                return 2;
            }
            if (IsTempChecked != null && (bool)IsTempChecked)
            {
                return 3;
            }
            if (IsCheckChecked != null && (bool)IsCheckChecked)
            {
                return 4;
            }
            if (IsNoNeedChecked != null && (bool)IsNoNeedChecked)
            {
                return 5;
            }
            return 0;
        }
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="pIsRegion">单位类型  true 地区</param>
        /// <param name="pType">数据状态</param>
        private void LoadData(bool pIsRegion, int pType)
        {
            try
            {
                // Counting and paging run on a background thread so that the UI stays responsive;
                // the properties set inside raise their change notifications from this thread.
                Thread _myThread = new Thread(() =>
                {
                    IsBusy = true;
                    _busyCount++;
                    IDALJblrzt idalJblrzt =  DALResolver.Instance.Resolve<IDALJblrzt>();
                    if (idalJblrzt == null)
                    {
                        return;
                    }
                    try
                    {
                    if (pIsRegion)
                    {
                        // The total row count feeds the pager. Setting the page to 0 and then to 1
                        // makes PageIndexR change even when it was already 1, so the page fetch
                        // always runs; the step to 0 itself fetches nothing, since
                        // PageIndexChanged ignores indexes below 1.
                        TotalCountR = idalJblrzt.GetCount(Dqdm, true, pType);
                        PageIndexR = 0;
                        if (PageIndexR == 0)
                        {
                            PageIndexR = 1;
                        }
                    }
                    else
                    {
                        // The school branch does the same, with the total going to TotalCountS and
                        // the reset going through PageIndexS.
                        TotalCountS = idalJblrzt.GetCount(Dqdm, false, pType);
                        PageIndexS = 0;
                        if (PageIndexS == 0)
                        {
                            PageIndexS = 1;
                        }
                    }
                    // The pager becomes visible only after a count succeeds; ClearData hid it at
                    // the start of Load.
                    IsShowPager = true;
                    // The per-state totals start their own thread and run only in the "all" state;
                    // the page fetch started above may still be running, which is why _busyCount,
                    // not a flag, decides when IsBusy goes back to false.
                    SetCounts(pIsRegion);
                    _busyCount--;
                    if (_busyCount == 0)
                    {
                        IsBusy = false;
                    }
                    }
                    catch (Exception ex)
                    {
                        _loger.DebugFormat("获取数量失败：单位类型{0} 数据类型{1}", pIsRegion, pType);
                        _loger.Debug(ex);
                        // After a failure the busy counter is reset to zero rather than
                        // decremented, so the busy state clears even while other jobs are still
                        // running.
                        _busyCount = 0;
                        IsBusy = false;
                    }
                });
                // Background threads do not keep the process alive once the window's application
                // exits.
                _myThread.IsBackground = true;
                _myThread.Start();

            }
            catch (Exception e)
            {
                //记录日志
                _loger.DebugFormat("获取数量失败：单位类型{0} 数据类型{1}", pIsRegion, pType);
                // This outer handler only covers creating and starting the thread; errors from the
                // data layer are caught inside the thread.
                _loger.Debug(e);
                _busyCount = 0;
                IsBusy = false;
            }
        }

        /// <summary>
        /// 单位数据分类数量统计
        /// </summary>
        /// <param name="pIsRegion"></param>
        private void SetCounts(bool pIsRegion)
        {
            // Totals for each state are fetched only in the "all" view, because any single state
            // hides the count panel.
            if (IsAllChecked != null && (bool)IsAllChecked)
            {
                try
                {

                    Thread _myThread = new Thread(() =>
                    {
                        IsBusy = true;
                        _busyCount++;
                        IDALJblrzt idalJblrzt = DALResolver.Instance.Resolve<IDALJblrzt>();
                        if (idalJblrzt == null)
                        {
                            return;
                        }
                        try
                        {
                        // The result is read by integer keys: -1 holds entered, 0 not entered, 1
                        // temporarily saved, 2 failed review and 3 no need.
                        var lstResult = idalJblrzt.GetCountByAll(Dqdm, pIsRegion);
                        if (pIsRegion)
                        {
                            // Region mode fills only the entered and not-entered totals; the other
                            // three stay at the zero set by IsAllChecked.
                            HaveCount = lstResult[-1];
                            NoCount = lstResult[0];
                        }
                        else
                        {
                            HaveCount = lstResult[-1];
                            NoCount = lstResult[0];
                            TempCount = lstResult[1];
                            CheckCount = lstResult[2];
                            NoNeedCount = lstResult[3];
                        }
                        // The count panel is shown only after the totals arrive, so it never shows
                        // a half-filled set.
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
                    _myThread.IsBackground = true;
                    _myThread.Start();
                }
                catch (Exception e)
                {
                    //记录日志
                    _loger.DebugFormat("获取全部数据数量失败：单位类型{0} ", pIsRegion);
                    _loger.Debug(e);
                    _busyCount = 0;
                    IsBusy = false;
                }
            }
        }

        /// <summary>
        /// 表格排序事件
        /// </summary>
        /// <param name="e"></param>
        private void OnDataGridSorting(EventArgs e)
        {
            // Only DataGrid sorting events are handled; any other argument type is ignored.
            DataGridSortingEventArgs args = e as DataGridSortingEventArgs;
            if (args == null)
            {
                return;
            }
            // Marking the event handled stops the DataGrid from sorting just the rows of the
            // current page in memory; the server sorts the whole result instead.
            args.Handled = true;
            // The direction toggles: an unsorted or descending column becomes ascending, and an
            // ascending one becomes descending.
            if (args.Column.SortDirection == null || args.Column.SortDirection == ListSortDirection.Descending)
            {
                args.Column.SortDirection = ListSortDirection.Ascending;
            }
            else
            {
                args.Column.SortDirection = ListSortDirection.Descending;
            }
            // The column's sort settings are stored for the grid of the current unit type only, so
            // each grid keeps its own sort order.
            bool companyType = GetCompanyType();
            if (companyType)
            {
                SortMemberDirectionR = args.Column.SortDirection;
                SortMemberPathR = args.Column.SortMemberPath;
            }
            else
            {
                SortMemberDirectionS = args.Column.SortDirection;
                SortMemberPathS = args.Column.SortMemberPath;
            }
            // The reload keeps the user on the same page number but fetches it again with the new
            // order.
            SortDataReload(companyType);
        }

        /// <summary>
        /// 双击
        /// </summary>
        /// <param name="e"></param>
        private void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            // The row is found by hit testing from the mouse position, so a double click on a
            // header or on empty space has no row and does nothing.
            DataGridRow row = GetDataGridRow(e);
            if (row == null)
            {
                return;
            }
            object item = row.DataContext;
            ModelJBLUZTinfo modelInfo = item as ModelJBLUZTinfo;
            if (modelInfo == null)
            {
                return;
            }
            string selectValue;
            // The detail window opens for the row's area code in region mode and for its school
            // code otherwise.
            if (IsRegionChecked != null && (bool)IsRegionChecked)
            {
                selectValue = modelInfo.AreaCode;
            }
            else {
                selectValue = modelInfo.SchoolCode;
            }
            JTableControl.Show(_mdiContainer, selectValue);
        }

        /// <summary>
        /// 获取datagrid鼠标点击的某行
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private DataGridRow GetDataGridRow(MouseButtonEventArgs e)
        {
            // Only events whose source is the DataGrid itself can be resolved to a row.
            DataGrid dataGrid = e.Source as DataGrid;
            if (dataGrid == null)
            {
                return null;
            }
            // The hit test returns the innermost element under the cursor, such as a cell's text.
            // The loop walks up the visual tree until it reaches the enclosing row, and returns
            // null if the top is reached first.
            Point point = e.GetPosition(dataGrid);
            IInputElement hitTest = dataGrid.InputHitTest(point);
            DependencyObject hitObject = hitTest as DependencyObject;
            while (hitObject != null)
            {
                if (hitObject is DataGridRow)
                {
                    break;
                }
                hitObject = VisualTreeHelper.GetParent(hitObject);
            }
            if (hitObject == null)
            {
                return null;
            }
            return hitObject as DataGridRow;
        }

        /// <summary>
        /// 表格分页排序后查询数据
        /// </summary>
        /// <param name="pIsRegion"></param>
        public void SortDataReload(bool pIsRegion)
        {
            // Reading the current page, writing 0 and then writing the same page back changes
            // PageIndexR twice; only the second write calls PageIndexChanged with a valid index.
            // For example, page 3 goes 3 to 0 (ignored) and 0 to 3, which refetches rows 1000 to
            // 1499 in the new order. When no page is loaded yet (index 0), both writes leave the
            // value at 0 and nothing is fetched.
            if (pIsRegion)
            {
                int regionIndex = PageIndexR;
                PageIndexR = 0;
                PageIndexR = regionIndex;
            }
            else
            {
                // Same trick for the school grid.
                int schoolIndex = PageIndexS;
                PageIndexS = 0;
                PageIndexS = schoolIndex;
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="pModelJbluzTinfo"></param>
        private void OnDataGridUpdate(ModelJBLUZTinfo pModelJbluzTinfo)
        {
            // A blank no-need description sets the row's state code to 0 and any text sets it to
            // 3; the code is changed on the row object before the save, so the grid shows it even
            // if the save then fails.
            pModelJbluzTinfo.SJZT = (string.IsNullOrWhiteSpace(pModelJbluzTinfo.NullsDesc)) ? 0 : 3;

            try
            {
                Thread _myThread = new Thread(() =>
                {
                    IsBusy = true;
                    _busyCount++;
                    IDALJblrzt idalJblrzt = DALResolver.Instance.Resolve<IDALJblrzt>();
                    if (idalJblrzt == null)
                    {
                        return;
                    }
                       
                    // On success the whole view reloads through Load, so the edited row moves to
                    // whatever state group it now belongs to; on failure the message box is raised
                    // from this background thread.
                    bool bUpdate = idalJblrzt.UpdateModelJbluztInfo(pModelJbluzTinfo);
                    if (!bUpdate)
                    {
                        MessageBox.Show("数据更新失败,请重试！", "系统提示", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        _busyCount--;
                        if (_busyCount == 0)
                        {
                            IsBusy = false;
                        }
                        return;
                    }
                    Load();
                    _busyCount--;
                    if (_busyCount == 0)
                    {
                        IsBusy = false;
                    }
                });
                _myThread.IsBackground = true;
                _myThread.Start();
              
            }
            catch (Exception e)
            {
                //记录日志
                _loger.DebugFormat("无需填数据更新失败：单位代码{0} 数据状态{1} 空数据说明{2}", pModelJbluzTinfo.SchoolCode, pModelJbluzTinfo.SJZT,
                    pModelJbluzTinfo.NullsDesc);
                _loger.Debug(e);
                _busyCount = 0;
                IsBusy = false;
            }
        }

        /// <summary>
        /// 分页发生变化
        /// </summary>
        /// <param name="pNewPageIndex"></param>
        private void PageIndexChanged(bool pIsRegion, int pType, int pNewPageIndex)
        {
            // Index 0, which the reload tricks use as a reset, and any negative index fetch
            // nothing.
            if (pNewPageIndex <= 0)
            {
                return;
            }
            // Each page change starts its own thread; two quick changes can fetch at the same
            // time, and whichever finishes last fills the grid.
            var oMyThread = new Thread(() =>
            {
                try
                {
                    IsBusy = true;
                    _busyCount++;
                    IDALJblrzt idalJblrzt = DALResolver.Instance.Resolve<IDALJblrzt>();
                    if (idalJblrzt == null)
                    {
                        return;
                    }

                    int iIndex;
                    // The default order is by DQDM ascending, so the grid has a stable order
                    // before the user sorts any column.
                    string sortColumn = "DQDM";
                    string sortOrder = "ASC";
                    if (pIsRegion)
                    {
                        // The row offset is zero-based: page 1 with 500 rows per page starts at 0,
                        // and page 3 starts at (3 - 1) * 500 = 1000.
                        iIndex = (pNewPageIndex - 1) * PageSizeR;
                        if (!string.IsNullOrEmpty(SortMemberPathR))
                        {
                            // A stored sort is used only when both its column and its direction
                            // are set; a nullable direction that is not ascending becomes DESC.
                            if (SortMemberDirectionR != null)
                            {
                                sortColumn = SortMemberPathR;
                                ListSortDirection? sortDirection = SortMemberDirectionR;
                                sortOrder = (sortDirection != null && sortDirection == ListSortDirection.Ascending) ? "ASC" : "DESC";
                            }
                        }
                        // The fetched collection replaces RegionData as a whole rather than being
                        // added to the old one.
                        var tInfosR = idalJblrzt.GetModelJbluztInfos(Dqdm, true, pType, iIndex, PageSizeR, sortColumn, sortOrder);
                        RegionData = tInfosR;
                    }
                    else
                    {
                        iIndex = (pNewPageIndex - 1) * PageSizeS;
                        if (!string.IsNullOrEmpty(SortMemberPathS))
                        {
                            if (SortMemberDirectionS != null)
                            {
                                sortColumn = SortMemberPathS;
                                ListSortDirection? sortDirection = SortMemberDirectionS;
                                sortOrder = (sortDirection != null && sortDirection == ListSortDirection.Ascending) ? "ASC" : "DESC";
                            }
                        }
                        var tInfosS = idalJblrzt.GetModelJbluztInfos(Dqdm, false, pType, iIndex, PageSizeS, sortColumn, sortOrder);
                        SchoolData = tInfosS;
                    }
                    // Once the rows are in place, editing is enabled where allowed and all row
                    // selections are cleared.
                    SetEdit();
                    _busyCount--;
                    if (_busyCount == 0)
                    {
                        IsBusy = false;
                    }
                }
                catch (Exception e)
                {
                    //记录日志
                    _loger.DebugFormat("获取数据失败：单位类型{0} 数据类型{1} 当前页数{2}", pIsRegion, pType, pNewPageIndex);
                    _loger.Debug(e);
                    _busyCount = 0;
                    IsBusy = false;
                }
            }) { IsBackground = true };
            oMyThread.Start();
        }

        /// <summary>
        /// 设置可编辑状态
        /// </summary>
        private void SetEdit()
        {
            //没有学校类型 直接返回
            if (IsSchoolChecked != null && (bool)IsSchoolChecked)
            {
                // Editing is turned on only in school mode for the not-entered and no-need states.
                // This method never turns it off; the state setters do that when another state is
                // chosen.
                if (IsNoChecked != null && (bool)IsNoChecked)
                {
                    CanEdit = true;
                }
                if (IsNoNeedChecked != null && (bool)IsNoNeedChecked)
                {
                    CanEdit = true;
                }
                // Setting SelectAll to false also clears IsSelected on every freshly loaded school
                // row, so a batch action never uses selections from an earlier page.
                SelectAll = false;
            }
        }

        /// <summary>
        /// 批量填无需填确定按钮
        /// </summary>
        /// <param name="pNullDesc"></param>
        private void OnBtachNullsOkHandler(string pNullDesc)
        {
            //获取数据状态
            int iType = GetDataState();
            //无需填 数据不能为空
            if (iType == 2 && string.IsNullOrWhiteSpace(pNullDesc))
            {
                // State 2, not entered, requires a non-blank description, and a blank one leaves
                // the dialog's OK without effect; other states accept an empty description.
                return;
            }
            // A null description is sent to the data layer as an empty string.
            if (pNullDesc == null)
            {
                pNullDesc = String.Empty;
            }

            try
            {
                // The ticked rows are read again on this thread, when the batch runs;
                // GetCodeLstFromSchoolData returns null when nothing is ticked, and that null is
                // passed on to the data layer.
                Thread _myThread = new Thread(() =>
                {
                    IsBusy = true;
                    _busyCount++;
                    IDALJblrzt idalJblrzt = DALResolver.Instance.Resolve<IDALJblrzt>();
                    if (idalJblrzt == null)
                    {
                        return;
                    }
                    //获取数据列表
                    List<string>[] lstDataLst = GetCodeLstFromSchoolData();
                    bool bResult = (lstDataLst == null) ? idalJblrzt.BatchUpdateModelJbluztInfo(Dqdm, iType, pNullDesc, null) : idalJblrzt.BatchUpdateModelJbluztInfo(Dqdm, iType, pNullDesc, lstDataLst);
                    if (!bResult)
                    {
                        MessageBox.Show("数据更新失败,请重试！", "系统提示", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        _busyCount--;
                        if (_busyCount == 0)
                        {
                            IsBusy = false;
                        }
                        return;
                    }
                    // A successful batch reloads the current view so that the changed rows move
                    // out of their old state group.
                    Load();
                    _busyCount--;
                    if (_busyCount == 0)
                    {
                        IsBusy = false;
                    }
                });
                _myThread.IsBackground = true;
                _myThread.Start();
            }
            catch (Exception e)
            {
                //记录日志
                _loger.DebugFormat("无需填数据更新失败：地区代码{0} 数据状态{1} 空数据说明{2}", Dqdm, iType, pNullDesc);
                _loger.Debug(e);
                _busyCount = 0;
                IsBusy = false;
            }
        }

        /// <summary>
        /// 从学校数据中获取数据列表
        /// </summary>
        /// <returns></returns>
        private List<string>[] GetCodeLstFromSchoolData()
        {
            // The two lists are filled in step, so the school code and area code at the same
            // position belong to the same ticked row.
            List<string> schoolCodes = new List<string>();
            List<string> areaCodes = new List<string>();
            //获取数据列表
            foreach (ModelJBLUZTinfo mjbluztinfo in SchoolData)
            {
                if (!mjbluztinfo.IsSelected)
                {
                    continue;
                }
                schoolCodes.Add(mjbluztinfo.SchoolCode);
                areaCodes.Add(mjbluztinfo.AreaCode);
            }
            // No ticked rows gives null rather than two empty lists; callers test for null.
            // Otherwise the school codes come first and the area codes second.
            return (schoolCodes.Count == 0) ? null : new List<string>[] { schoolCodes, areaCodes };
        }

        /// <summary>
        /// 打开界面 筛选相应数据
        /// </summary>
        /// <param name="pType"></param>
        public void LoadByDataType(int pType)
        {
            // Opening the screen with a preset filter always uses school mode and shows the school
            // grid without going through SetAndLoad.
            IsSchoolChecked = true;
            IsShowSchool = true;
            // This parameter has its own numbering: 0 selects all, 1 selects not entered (which
            // GetDataState reports as 2) and 2 selects temporarily saved (reported as 3). Any
            // other value leaves the state checkboxes as they are.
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
            }
            // Load runs the same count and page fetch as a user filter change, and SetCounts fills
            // the totals only when "all" was chosen.
            Load();
        }

        /// <summary>
        /// 卸地资源
        /// </summary>
        public void Unload()
        {
            
        }
        #endregion

    }
}
