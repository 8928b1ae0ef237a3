/*
 * Backs a paged, checkable list of schools: each page is fetched from IDALSchool on a background
 * thread, filtered by region codes, three short-code arrays, a search text and a first-character
 * filter, and sorted by the query. Changing PageIndex to a new value is what starts a load, so
 * Load, Reload, Freshen and the sort command all work by setting or re-passing the page index.
 * Text typed into SearchedXXDMOrXXMC and Searchedxxmfirstchar takes effect only once SearchCommand
 * copies it into the fields the queries read. A version counter lets only the most recently
 * started load publish its page, and the total count is queried only while FirstLoad is set.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using IxvoLia.Unity;
using Beldevo.Model._2015;
using Beldevo.DataAccess.School;
using Beldevo.DataAccess;
namespace Beldevo.Module2015.SchoolCode
{
    /// <summary>
    /// 学校代码--ViewModel
    /// </summary>
    public class xxdmMultiViewMode_2015 : ViewModelBase
    {
        #region 字段
        /// <summary>
        /// 是否是全局的学校信息（教育部）
        /// </summary>
        private bool @global;
        /// <summary>
        /// 地区代码
        /// </summary>
        private string[] dqdms;
        /// <summary>
        /// 是否第一次加载
        /// </summary>
        private bool _FirstLoad;
        /// <summary>
        /// 选择模式
        /// </summary>
        private DataGridSelectionMode _SelectionMode = DataGridSelectionMode.Extended;
        /// <summary>
        /// 学校数据集
        /// </summary>
        private ObservableCollection<ModelSchoolInfo> _SchoolSource;
        /// <summary>
        /// 学校总数
        /// </summary>
        private int _SchoolSourceCount;
        /// <summary>
        /// 每页条数
        /// </summary>
        private int _PageSize = 500;
        /// <summary>
        /// 页索引
        /// </summary>
        private int _PageIndex;
        /// <summary>
        /// 页脚是否可见
        /// </summary>
        private bool _BottomCtrlVisible = true;
        /// <summary>
        /// 是否正在加载
        /// </summary>
        private bool _IsLoadingVisible;
        /// <summary>
        /// 排序字段
        /// </summary>
        private string _SortMemberPath;
        /// <summary>
        /// 排序方式
        /// </summary>
        private ListSortDirection? _SortMemberDirection;
        /// <summary>
        /// 查询名称或代码缓存
        /// </summary>
        private string OldSearchedXXDMOrXXMC = string.Empty;
        /// <summary>
        /// 查询学校名称首字符缓存
        /// </summary>
        private string OldSearchedxxmfirstchar = string.Empty;
        /// <summary>
        /// 查询名称或代码
        /// </summary>
        private string _SearchedXXDMOrXXMC;
        /// <summary>
        /// 查询学校名称首字符
        /// </summary>
        private string _Searchedxxmfirstchar;
        /// <summary>
        /// 查询学校名称或代码
        /// </summary>
        private string Searchxxdmormc = string.Empty;
        /// <summary>
        /// 查询首字符
        /// </summary>
        private string Searchxxmcfirstchar = string.Empty;
        /// <summary>
        /// 查询按钮事件
        /// </summary>
        private RelayCommand _SearchCommand;
        /// <summary>
        /// 双击事件
        /// </summary>
        private RelayCommand<RoutedEventArgs> _SelectChangeCommand;
        /// <summary>
        /// 排序事件
        /// </summary>
        private RelayCommand<EventArgs> _CommandSorting;
        /// <summary>
        /// 隶属关系代码
        /// </summary>
        private short[] lsgxdms;
        /// <summary>
        /// 学校类别代码
        /// </summary>
        private short[] xxlbdms;
        /// <summary>
        /// 城乡分类代码
        /// </summary>
        private short[] cxfldms;
        #endregion

        #region 属性
        public bool IsGlobal
        {
            get { return @global; }
            set { @global = value; }
        }

        /// <summary>
        /// 是否初次加载
        /// </summary>
        public bool FirstLoad
        {
            // While true, a completed background load also queries the total row count for
            // SchoolSourceCount and then clears this flag.
            get { return _FirstLoad; }
            set { _FirstLoad = value; }
        }

        /// <summary>
        /// 多选模式控制
        /// </summary>
        public DataGridSelectionMode SelectionMode
        {
            get { return _SelectionMode; }
            set
            {
                _SelectionMode = value;
                this.RaisePropertyChanged("SelectionMode");
            }
        }

        /// <summary>
        /// 单页学校数据
        /// </summary>
        public ObservableCollection<ModelSchoolInfo> SchoolSource
        {
            get { return _SchoolSource; }
            set
            {
                _SchoolSource = value;
                this.RaisePropertyChanged("SchoolSource");
            }
        }

        /// <summary>
        /// 学校总条目数
        /// </summary>
        public int SchoolSourceCount
        {
            get { return _SchoolSourceCount; }
            set
            {
                _SchoolSourceCount = value;
                this.RaisePropertyChanged("SchoolSourceCount");
            }
        }

        /// <summary>
        /// 页的条目数
        /// </summary>
        public int PageSize
        {
            get { return _PageSize; }
            set
            {
                _PageSize = value;
                this.RaisePropertyChanged("PageSize");
            }
        }

        /// <summary>
        /// 页的索引
        /// </summary>
        public int PageIndex
        {
            // PageIndexChanged is called with the new value before the field is stored, which is
            // why it takes the page as a parameter instead of reading PageIndex. Assigning the
            // same value again does not reload; callers that need a reload either step through
            // another value first, as Reload does, or call Freshen.
            get { return _PageIndex; }
            set
            {
                if (_PageIndex != value)
                {
                    PageIndexChanged(value);
                }
                _PageIndex = value;
                this.RaisePropertyChanged("PageIndex");
            }
        }

        /// <summary>
        /// 是否繁忙
        /// </summary>
        public bool IsLoadingVisible
        {
            get { return _IsLoadingVisible; }
            set
            {
                _IsLoadingVisible = value;
                this.RaisePropertyChanged("IsLoadingVisible");
            }
        }

        /// <summary>
        /// 页脚是否可见
        /// </summary>
        public bool BottomCtrlVisible
        {
            get { return _BottomCtrlVisible; }
            set
            {
                _BottomCtrlVisible = value;
                this.RaisePropertyChanged("BottomCtrlVisible");
            }
        }

        /// <summary>
        /// 当前排序键
        /// </summary>
        public string SortMemberPath
        {
            get { return _SortMemberPath; }
            set
            {
                _SortMemberPath = value;
                this.RaisePropertyChanged("SortMemberPath");
            }
        }

        /// <summary>
        /// 当前排序方式
        /// </summary>
        public ListSortDirection? SortMemberDirection
        {
            get { return _SortMemberDirection; }
            set
            {
                _SortMemberDirection = value;
                this.RaisePropertyChanged("SortMemberDirection");
            }
        }

        /// <summary>
        /// 查询学校代码或名称
        /// </summary>
        public string SearchedXXDMOrXXMC
        {
            get { return _SearchedXXDMOrXXMC; }
            set
            {
                // Non-empty text is trimmed, so "  abc " is stored and later searched as "abc";
                // null and empty strings are kept as given.
                if (value != null && value != string.Empty)
                {
                    _SearchedXXDMOrXXMC = value.Trim();
                }
                else
                {
                    _SearchedXXDMOrXXMC = value;
                }
                this.RaisePropertyChanged("SearchedXXDMOrXXMC");
            }
        }

        /// <summary>
        /// 查询学校首字符
        /// </summary>
        public string Searchedxxmfirstchar
        {
            get { return _Searchedxxmfirstchar; }
            set
            {
                if (value != null && value != string.Empty)
                {
                    _Searchedxxmfirstchar = value.Trim();
                }
                else
                {
                    _Searchedxxmfirstchar = value;
                }
                this.RaisePropertyChanged("Searchedxxmfirstchar");
            }
        }

        /// <summary>
        /// 查询命令
        /// </summary>
        public RelayCommand SearchCommand
        {
            get { return _SearchCommand; }
            set { _SearchCommand = value; }
        }

        /// <summary>
        /// 修改选择状态
        /// </summary>
        public RelayCommand<RoutedEventArgs> SelectChangeCommand
        {
            get { return _SelectChangeCommand; }
            set { _SelectChangeCommand = value; }
        }

        /// <summary>
        /// 传参命令
        /// </summary>
        public RelayCommand<object> CommandStringArg { get; set; }

        /// <summary>
        /// 排序命令
        /// </summary>
        public RelayCommand<EventArgs> CommandSorting
        {
            get { return _CommandSorting; }
            set { _CommandSorting = value; }
        }
        #endregion

        #region 构造
        public xxdmMultiViewMode_2015()
        {
            Init();
            this.SearchCommand = new RelayCommand(SearchCommandExecute);
            SelectChangeCommand = new RelayCommand<RoutedEventArgs>(SelectChangeCommandExecute);
            CommandSorting = new RelayCommand<EventArgs>(CommandSortingExecute);
        }
        #endregion

        #region 方法
        /// <summary>
        /// 获取所有选中的学校信息
        /// </summary>
        /// <returns>学校集合</returns>
        public ObservableCollection<ModelSchoolInfo> GetSelectSchools()
        {
            // Returns null, not an empty collection, when no page has been loaded; otherwise only
            // the checked rows of the current page, since SchoolSource holds a single page.
            if (this.SchoolSource == null)
                return null;

            ObservableCollection<ModelSchoolInfo> rets = new ObservableCollection<ModelSchoolInfo>();
            for (int i = 0; i < this.SchoolSource.Count; i++)
            {
                if (this.SchoolSource[i].Check)
                    rets.Add(this.SchoolSource[i]);
            }

            return rets;
        }

        /// <summary>
        /// Expects the event's OriginalSource to be a DataGridRow whose Item is a ModelSchoolInfo;
        /// each call flips that school's Check, moving it in or out of GetSelectSchools.
        /// </summary>
        private void SelectChangeCommandExecute(RoutedEventArgs evt)
        {
            ModelSchoolInfo obj = ((evt.OriginalSource as DataGridRow).Item as ModelSchoolInfo);
            obj.Check = !obj.Check;
        }

        private void CommandSortingExecute(EventArgs e)
        {
            if (e is DataGridSortingEventArgs)
            {
                DataGridSortingEventArgs eDG = e as DataGridSortingEventArgs;
                if (eDG != null)
                {
                    // Marking the event handled stops the DataGrid from sorting the loaded page in
                    // memory; the order is instead passed to the query, so it applies across all
                    // pages.
                    eDG.Handled = true;
                    // The direction cycles: an Ascending column becomes Descending, and an
                    // unsorted or Descending column becomes Ascending.
                    if (eDG.Column.SortDirection.HasValue && eDG.Column.SortDirection!=ListSortDirection.Descending)
                    {
                        eDG.Column.SortDirection = ListSortDirection.Descending;
                    }
                    else
                    {
                        eDG.Column.SortDirection = ListSortDirection.Ascending;
                    }

                    //变更排序属性
                    SortMemberDirection = eDG.Column.SortDirection;
                    SortMemberPath = eDG.Column.SortMemberPath;

                    // Reloads the current page with the new order without resetting PageIndex or
                    // the total count.
                    Freshen();
                }
            }
        }

        #region 加载

        public void Setglobal()
        {
            @global = true;
        }
        /// <summary>
        /// 加载学校数据
        /// </summary>
        /// <param name="dqdms">地区代码</param>
        /// <param name="lsgxdms">隶属关系代码</param>
        /// <param name="xxlbdms">学校类别代码</param>
        /// <param name="cxfldms">城乡分类代码</param>
        public void Load(string[] dqdms = null, short[] lsgxdms = null, short[] xxlbdms = null, short[] cxfldms = null)
        {
            // Init clears the previous filters and sets PageIndex to 0, so the assignment of 1
            // below is always a change and starts a load with the filters just stored.
            Init();
            this.dqdms = dqdms; 
            this.lsgxdms = lsgxdms;
            this.xxlbdms = xxlbdms;
            this.cxfldms = cxfldms;
            this.PageIndex = 1;
        }
        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            // Setting 0 never loads: the setter either sees no change or passes 0 to
            // PageIndexChanged, which rejects it.
            this.PageIndex = 0;             //页索引
            this.FirstLoad = true;
            this.IsLoadingVisible = false;
            this.OldSearchedxxmfirstchar = string.Empty;
            this.Searchedxxmfirstchar = string.Empty;
            this.OldSearchedXXDMOrXXMC = string.Empty;
            this.SearchedXXDMOrXXMC = string.Empty;
            this.Searchxxdmormc = string.Empty;
            this.Searchxxmcfirstchar = string.Empty;
            this.dqdms = null;
            this.lsgxdms = null;
            this.xxlbdms = null;
            this.cxfldms = null;
        }
        #endregion

        #region 加载数据
        private void SearchCommandExecute()
        {
            SearchSchoolinfo();
        }
        private void SearchSchoolinfo()
        {
            // The queries read Searchxxdmormc and Searchxxmcfirstchar, which change only here and
            // in Init, so paging and sorting keep the last searched filter even if the search
            // boxes have since been edited.
            this.OldSearchedXXDMOrXXMC = this.SearchedXXDMOrXXMC;
            this.OldSearchedxxmfirstchar = this.Searchedxxmfirstchar;
            this.Searchxxdmormc = this.SearchedXXDMOrXXMC;
            this.Searchxxmcfirstchar = this.Searchedxxmfirstchar;
            Reload();
        }
        private bool Reload()
        {
            // Stepping through 0 makes the assignment of 1 a real change even when the list is
            // already on page 1, so every search reloads from the first page.
            this.PageIndex = 0;
            this.PageIndex = 1;
            this.FirstLoad = true;
            return true;
        }
        private void Freshen()
        {
            // Calls PageIndexChanged directly because assigning PageIndex its current value would
            // not trigger a load.
            PageIndexChanged(PageIndex);
        }
        /// <summary>
        /// 将当前页学校信息导出为Excel数据表
        /// </summary>
        public void OutputExcel()
        {
            try
            {
                // The export runs on a background thread. The catch below covers creating and
                // starting the thread; failures in the query or the export are caught within it.
                new Thread(delegate()
                {
                    try
                    {
                    this.IsLoadingVisible = true;
                    IDALSchool dal = DALResolver.Instance.Resolve<IDALSchool>();
                    if (dal == null)
                        return;
                    // Only the current page is exported, with the grid's filters and sort:
                    // PageIndex 3 with PageSize 500 asks for 500 rows starting at row offset 1000.
                    int rowIndex = (this.PageIndex - 1) * this.PageSize;
                    string strOrder = string.Empty;
                    if (this.SortMemberDirection != null)
                    {
                        // A null direction leaves strOrder empty, so the query gets an empty
                        // direction string.
                        strOrder = (this.SortMemberDirection == ListSortDirection.Ascending) ? "ASC" : "DESC";
                    }
                    DataTable dt = dal.SelectSchoolDataTable(dqdms, Searchxxdmormc, Searchxxmcfirstchar, this.lsgxdms, this.xxlbdms, this.cxfldms, rowIndex, PageSize, this.SortMemberPath, strOrder, this.@global);
                    if (dt == null)
                        return;

                    //导出dt
                    if (GemBoxExcelHelper.ExportToMergedExcel(dt, string.Empty, (System.Collections.Generic.List<string[]>)null))
                    {
                        // The busy flag is cleared on both outcomes, but only a successful export
                        // shows a message; a false return ends without one.
                        this.IsLoadingVisible = false;
                        MessageBox.Show("导出完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);

                    }
                    else
                    {
                        this.IsLoadingVisible = false;
                    }
                    }
                    catch (Exception)
                    {
                        this.IsLoadingVisible = false;
                        MessageBox.Show("导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }) { IsBackground = true }.Start();
            }
            catch (Exception ex)
            {
                this.IsLoadingVisible = false;
                MessageBox.Show("导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }
        /// <summary>
        /// 将选中学校信息导出成DBF数据表
        /// </summary>
        public void OutputDBF()
        {
        }

        /// <summary>
        /// Incremented once per accepted PageIndexChanged call; a background load publishes its
        /// page only if the counter still equals the value it took, so a slow earlier request
        /// cannot overwrite the result of a newer one.
        /// </summary>
        private int loadVersion;
        /// <summary>
        /// Makes the version check and the SchoolSource assignment one step, so no newer load can
        /// slip in between them.
        /// </summary>
        private readonly object loadLock = new object();

        /// <summary>
        /// 当页脚数改变时执行
        /// </summary>
        /// <param name="PangeIndexinput"></param>
        /// <returns></returns>
        private bool PageIndexChanged(int PangeIndexinput)
        {
            // Indexes of 0 or below are rejected before the version is bumped, so the reset to
            // page 0 in Init or Reload does not discard a load already in flight.
            if (PangeIndexinput <= 0)
                return false;

            // The version and the row offset are taken here on the calling thread; page 1 starts
            // at row 0, and page 2 with PageSize 500 starts at row 500.
            int version = Interlocked.Increment(ref loadVersion);

            //计算行索引
            int rowIndex = (PangeIndexinput - 1) * this.PageSize;
            string strOrder = string.Empty;
            if (this.SortMemberDirection != null)
            {
                strOrder = (this.SortMemberDirection == ListSortDirection.Ascending) ? "ASC" : "DESC";
            }

            // The query runs off the UI thread; IsBackground lets the process exit without waiting
            // for an unfinished load.
            new Thread(delegate()
            {
                try
                {
                this.IsLoadingVisible = true;
                IDALSchool dalSchool =
                     DALResolver.Instance.Resolve<IDALSchool>();
                // If no data access object resolves, the busy indicator is cleared and nothing
                // is loaded.
                if (dalSchool == null) { this.IsLoadingVisible = false; return; }

                //单页数据
                var source = dalSchool.SelectSchool(dqdms, Searchxxdmormc, Searchxxmcfirstchar, lsgxdms, xxlbdms, cxfldms, rowIndex, PageSize, this.SortMemberPath, strOrder, this.@global, string.Empty);

                lock (loadLock)
                {
                    // A load that is no longer the latest returns here, so it neither replaces the
                    // page nor fetches the count.
                    if (version != Thread.VolatileRead(ref loadVersion)) return;
                    SchoolSource = source;
                }

                //判断是第一次加载
                if (this.FirstLoad)
                {
                    // The total for the pager is queried only on the first load after Init or
                    // Reload, not on every page change.
                    this.SchoolSourceCount = dalSchool.Count(dqdms, Searchxxdmormc, Searchxxmcfirstchar, lsgxdms, xxlbdms, cxfldms, this.@global);
                    this.FirstLoad = false;
                }
                this.IsLoadingVisible = false;
                }
                catch (Exception)
                {
                    // Any failure in the query or the count only clears the busy indicator;
                    // SchoolSource keeps whatever it held when the failure happened.
                    this.IsLoadingVisible = false;
                }
            }) { IsBackground = true }.Start();

            // Returns true as soon as the thread is started, before any data has arrived.
            return true;
        }
        #endregion

        #endregion
    }
}
