/*
 * Backs a paged, multi-select list of regions, each a ModelRegionInfo identified by its DQDM code.
 * Setting PageIndex to a different positive value starts a background thread that asks the
 * IDALRegion service for that page. The request uses the current search text, first character,
 * sort, global flag and level filter. The page is published through OnDataLoadedHandler and
 * RegionSource. Loading, searching and sorting all reload by writing PageIndex, often 0 and then
 * the target page, so the page is fetched even if the number is unchanged. Checked rows collect in
 * SelectedRegionInfos across page loads, and preselected codes are re-checked whenever a page
 * arrives.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Beldevo.Year_2017_Rep.Common;
using Beldevo.Year_2017_Rep.Common.Validation;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Region;
using IxvoLia.Model;
using IxvoLia.Unity; 
using log4net;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;

namespace Beldevo.Year_2017_Rep.View.dqdm
{
    public class MutiSelectDqdmViewModel_2015 : ViewModelBase
    {
        #region Fields

        private log4net.ILog log = LogManager.GetLogger(typeof(MutiSelectDqdmViewModel_2015));

        #region 分页

        /// <summary>
        /// Rows fetched per page; with 500, page 3 starts at row offset 1000.
        /// </summary>
        private int m_nPageSize = 500;
        #endregion

        private string m_strDefaultDQDM = string.Empty;
        private string m_strSearchedDQDMOrDQMC = string.Empty;
        /// <summary>
        /// Search text plus first character of the last accepted search; repeating it is rejected,
        /// and while it is empty, export takes the unfiltered table.
        /// </summary>
        private string m_strOldSearchedDQDMOrDQMCOrFirstChar = string.Empty;

        private ObservableCollection<ModelRegionInfo> m_regionSource;

        private int m_nRegionSourceCount;

        private int m_nPageIndex = 0;

        /// <summary>
        /// Together with the column name below, the first load is ordered by DQDM ascending until
        /// the grid's sort command changes them.
        /// </summary>
        private ListSortDirection? m_sortDirection = ListSortDirection.Ascending;
        private string m_strSortColumnName = "DQDM";

        private SearchRegionCodeOrNameValidation m_dqdmORdqmcValidation = null;
        #endregion fields

        #region 全局对象
        /// <summary>
        /// Passed unchanged to every IDALRegion count, select and export call; it is set only by
        /// Loaded.
        /// </summary>
        private bool m_global = false;

        private bool _BottomCtrlVisible = true;

        /// <summary>
        /// Passed to the count and select calls as the level filter; -1 is the value used until
        /// LevelNum is set.
        /// </summary>
        private int _LevelNum = -1;
        #endregion

        #region ............................ 获取或设置 接口属性
        /// <summary>
        /// Invoked by the double-click command only when the event came from a DataGrid with a
        /// selected row.
        /// </summary>
        public Action MouseDoubleClickHandler;
        #endregion

        //数据加载完成事件
        public event Action<string, int, int, ObservableCollection<ModelRegionInfo>> OnDataLoadedHandler;

        #region ............. 获取或设置 UI属性
        public string SortMemberPath
        {
            get { return m_strSortColumnName; }
            set
            {
                m_strSortColumnName = value;

                RaisePropertyChanged("SortMemberPath");
            }
        }

        public ListSortDirection? SortMemberDirection
        {
            get { return m_sortDirection; }
            set
            {
                m_sortDirection = value;

                RaisePropertyChanged("SortMemberDirection");
            }
        }

        public string SearchedDQDMOrDQMC
        {
            get { return m_strSearchedDQDMOrDQMC; }
            set
            {
                m_strSearchedDQDMOrDQMC = value;

                // The validator is created on first assignment, and its DQDM is refreshed each
                // time so the check uses the current default code.
                if (m_dqdmORdqmcValidation == null) { m_dqdmORdqmcValidation = new SearchRegionCodeOrNameValidation(); }
                m_dqdmORdqmcValidation.DQDM = m_strDefaultDQDM;
                if (!m_dqdmORdqmcValidation.Validate(value))
                {
                    SetDataError("SearchedDQDMOrDQMC", m_dqdmORdqmcValidation.Message);
                }
                else
                {
                    ClearDataError("SearchedDQDMOrDQMC");
                }

                RaisePropertyChanged("SearchedDQDMOrDQMC");
            }
        }

        public string DefaultDQDM
        {
            get { return m_strDefaultDQDM; }
            set
            {
                m_strDefaultDQDM = value;

                RaisePropertyChanged("DefaultDQDM");
            }
        }

        //地区数据集合
        public ObservableCollection<ModelRegionInfo> RegionSource
        {
            get { return m_regionSource; }
            set
            {
                // Preselected codes are matched against each newly loaded page, so they are
                // re-checked on every page and added to SelectedRegionInfos at most once.
                m_regionSource = value;
                //处理预选项目
                if (ToBeSelectedRegionInfo != null)
                {
                    foreach (string tbs in ToBeSelectedRegionInfo)
                    {
                        var selectedItem = m_regionSource.Find((item) => { return item.DQDM == tbs; });
                        if (selectedItem != null)
                        {
                            selectedItem.IsChecked = true;
                            if (!SelectedRegionInfos.Contains(selectedItem))
                            {
                                SelectedRegionInfos.Add(selectedItem);
                            }
                        }
                    }
                }
                RaisePropertyChanged("RegionSource");
            }
        }

        //预选的地区代码列表
        public string[] ToBeSelectedRegionInfo { get; set; }

        /// <summary>
        /// Created once in the constructor and never replaced; it keeps checked rows from earlier
        /// pages because page loads do not clear it.
        /// </summary>
        private ObservableCollection<ModelRegionInfo> _selectedRegionInfos;
        //选中的地区项目列表(多选)
        public ObservableCollection<ModelRegionInfo> SelectedRegionInfos
        {
            get { return _selectedRegionInfos; }
        }

        //修改的地区项目
        public ModelRegionInfo ModifiedRegion { get; set; }

        public int RegionSourceCount
        {
            get { return m_nRegionSourceCount; }
            set
            {
                m_nRegionSourceCount = value;

                RaisePropertyChanged("RegionSourceCount");
            }
        }

        private bool _IsAllChecked;
        public bool IsAllChecked
        {
            get { return _IsAllChecked; }
            set
            {
                _IsAllChecked = value;
                RaisePropertyChanged("IsAllChecked");
            }
        }

        public int PageSize
        {
            get { return m_nPageSize; }
            set
            {
                m_nPageSize = value;

                RaisePropertyChanged("PageSize");
            }
        }

        public int PageIndex
        {
            get { return m_nPageIndex; }
            set
            {
                // The load is triggered only on a real change, which is why callers write 0 first
                // to force a reload of the same page; values of 0 or below change the index
                // without loading.
                if (m_nPageIndex != value)//change event
                {
                    PageIndexChanged(value);
                }
                m_nPageIndex = value;
                RaisePropertyChanged("PageIndex");
            }
        }

        private bool _IsLoadingVisible;
        public bool IsLoadingVisible
        {
            get { return _IsLoadingVisible; }
            set
            {
                _IsLoadingVisible = value;
                RaisePropertyChanged("IsLoadingVisible");
            }
        }

        //是否显示区划代码部分
        public bool BottomCtrlVisible
        {
            get { return _BottomCtrlVisible; }
            set
            {
                _BottomCtrlVisible = value;
                RaisePropertyChanged("BottomCtrlVisible");
            }
        }

        //过滤层级显示
        public int LevelNum
        {
            get { return _LevelNum; }
            set
            {
                // Unlike the other properties, this raises no change notification and starts no
                // reload; it affects only the next count or page request.
                _LevelNum = value;
            }
        }

        //查找首字符
        public string SearchedFirstChar
        {
            get { return m_strSearchedFirstChar; }
            set
            {
                m_strSearchedFirstChar = value;
                RaisePropertyChanged("SearchedFirstChar");
            }
        }
        private string m_strSearchedFirstChar = string.Empty;

        #endregion ............. 获取或设置 UI

        #region 获取或设置 事件

        public RelayCommand<RoutedEventArgs> CommandInputDQDMOrDQMCSearchKey { get; set; }
        public RelayCommand<RoutedEventArgs> CommandSearchDQDMOrDQMC { get; set; }

        public RelayCommand<EventArgs> CommandSorting { get; set; }

        public RelayCommand<RoutedEventArgs> CommandDataGridSelectionChanged { get; set; }
        public RelayCommand<RoutedEventArgs> CommandMouseDoubleClick { get; set; }
        public RelayCommand<object> CommandStringArg { get; set; }
        #endregion 获取或设置 事件

        #region .......................... 初始化 ViewModel

        public MutiSelectDqdmViewModel_2015()
        {
            CommandInputDQDMOrDQMCSearchKey = new RelayCommand<RoutedEventArgs>(InputDQDMOrDQMCSearchKey);

            CommandSearchDQDMOrDQMC = new RelayCommand<RoutedEventArgs>(SearchDQDMOrDQMCOrFirstChar);

            CommandSorting = new RelayCommand<EventArgs>(DataGridSortinng);

            CommandDataGridSelectionChanged = new RelayCommand<RoutedEventArgs>(DataGridSelectionChanged);
            CommandMouseDoubleClick = new RelayCommand<RoutedEventArgs>(CommandMouseDoubleClickExecute);
            _selectedRegionInfos = new ObservableCollection<ModelRegionInfo>();
        }
        #endregion .......................... 初始化 ViewModel

        /// <summary>
        /// Clicking rows toggles them rather than replacing a selection: each selected row's
        /// IsChecked flips, and SelectedRegionInfos gains or loses it to match.
        /// </summary>
        private void DataGridSelectionChanged(RoutedEventArgs e)
        {
            if (e == null) { return; }
            e.Handled = true;
            DataGrid dg = e.Source as DataGrid;
            if (dg == null || dg.SelectedItems == null) { return; }
            foreach (var item in dg.SelectedItems)
            {
                ModelRegionInfo regionInfo = (item as ModelRegionInfo);
                regionInfo.IsChecked = !regionInfo.IsChecked;
                if (regionInfo.IsChecked)
                {
                    _selectedRegionInfos.Add(regionInfo);
                }
                else
                {
                    if (_selectedRegionInfos.Contains(regionInfo))
                    {
                        _selectedRegionInfos.Remove(regionInfo);
                    }
                }
            }
            // Clearing the grid's own selection means a later click on the same row is again a
            // selection change, so it toggles back.
            dg.SelectedItem = null;


            // Despite the name, this is true when at least one row is unchecked; IsAllChecked is
            // then set only if it disagrees. An empty page counts as all checked.
            bool isAllChecked = RegionSource.Any(item => !item.IsChecked);
            if (isAllChecked && IsAllChecked)
            {
                IsAllChecked = false;
            }
            else if (!isAllChecked && !IsAllChecked)
            {
                IsAllChecked = true;
            }
            // Redraws the rows so the toggled IsChecked values are shown.
            dg.Items.Refresh();
        }

        private void CommandMouseDoubleClickExecute(RoutedEventArgs e)
        {
            if (e == null) { return; }
            DataGrid dg = e.Source as DataGrid;
            if (dg == null || dg.SelectedItem == null) { return; }

            if (MouseDoubleClickHandler != null)
            {
                MouseDoubleClickHandler();
            }
        }

        /// <summary>
        /// Replaces the grid's own sort with a server-side one: the column cycles from none or
        /// descending to ascending, and from ascending to descending. The choice is stored, and the
        /// current page is re-fetched.
        /// </summary>
        private void DataGridSortinng(EventArgs e)
        {
            if (e is System.Windows.Controls.DataGridSortingEventArgs)
            {
                System.Windows.Controls.DataGridSortingEventArgs s = e as System.Windows.Controls.DataGridSortingEventArgs;
                if (s != null)
                {
                    // Marking the event handled stops the DataGrid from sorting its local rows
                    // itself.
                    s.Handled = true;
                    if (s.Column.SortDirection == null ||
                        s.Column.SortDirection == System.ComponentModel.ListSortDirection.Descending)
                    {
                        s.Column.SortDirection = System.ComponentModel.ListSortDirection.Ascending;
                    }
                    else
                    {
                        s.Column.SortDirection = System.ComponentModel.ListSortDirection.Descending;
                    }

                    SortMemberDirection = s.Column.SortDirection;
                    SortMemberPath = s.Column.SortMemberPath;

                    SortDataReload();
                }
            }
        }

        #region ............ 方法

        /// <summary>
        /// 加载界面数据
        /// </summary>
        public void Loaded(string strDefaultDQDM, bool global)
        {
            SearchedFirstChar = string.Empty;
            SearchedDQDMOrDQMC = string.Empty;
            // Clearing the last accepted search key means the next search is not rejected as a
            // repeat of one made before this load.
            m_strOldSearchedDQDMOrDQMCOrFirstChar = string.Empty;

            m_global = global;
            try
            {
                m_strDefaultDQDM = strDefaultDQDM;
                // Counting and the first page load run off the UI thread; the total here ignores
                // any search text, since both search fields were just cleared.
                new Thread(new ThreadStart(() =>
                {
                    try
                    {
                    IsLoadingVisible = true;

                    IDALRegion regionService = DALResolver.Instance.Resolve<IDALRegion>();
                    if (regionService != null)
                    {
                        RegionSourceCount = regionService.Count(m_strDefaultDQDM, m_global, _LevelNum);
                    }
                    // Moving from 0 to 1 makes the PageIndex setter load page 1 even if page 1 was
                    // already shown.
                    PageIndex = 0;
                    if (PageIndex == 0)
                    {
                        PageIndex = 1;
                    }
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }

                    IsLoadingVisible = false;
                }))
                { IsBackground = true }.Start();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void InputDQDMOrDQMCSearchKey(RoutedEventArgs evt)
        {
            KeyEventArgs kea = evt as KeyEventArgs;
            // Only the Enter key starts a search from the text box.
            if (kea == null || kea.Key != Key.Return) { return; }

            SearchDQDMOrDQMCOrFirstChar(evt);
        }

        private void SearchDQDMOrDQMCOrFirstChar(RoutedEventArgs evt)
        {
            // Nothing runs when the search key is unchanged or fails the code-prefix rule;
            // otherwise the key has already been recorded as accepted.
            if (!CanExecuteSearchDQDMOrDQMC()) { return; }

            try
            {
                new Thread(new ThreadStart(() =>
                {
                    try
                    {
                    //加载地区列表数据并显示
                    IDALRegion regionOrgService = DALResolver.Instance.Resolve<IDALRegion>();
                    if (regionOrgService != null)
                    {
                        // The total used for paging becomes the number of matches, not the full
                        // region count.
                        RegionSourceCount = regionOrgService.Count(DefaultDQDM, SearchedDQDMOrDQMC, SearchedFirstChar, m_global, "RegionInfo", _LevelNum);
                        // Setting 0 then 1 forces a fresh load of the first page under the new
                        // search, whatever page was shown before.
                        PageIndex = 0;
                        PageIndex = 1;
                    }
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                }))
                { IsBackground = true }.Start();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private bool CanExecuteSearchDQDMOrDQMC()
        {
            // Text and first character are compared joined: with text "12" and an empty first
            // character, the key is "12", and a second search for "12" returns false.
            if ((m_strSearchedDQDMOrDQMC + m_strSearchedFirstChar) == m_strOldSearchedDQDMOrDQMCOrFirstChar)
            {
                return false;
            }
            // When CheckHelper.CheckForNumber accepts the text as a number and the default code is
            // set and is not "00", the text must start with it. With default "11", "1101" passes
            // and "12" is rejected without being remembered.
            if (CheckHelper.CheckForNumber(SearchedDQDMOrDQMC) && DefaultDQDM != "00" && DefaultDQDM != null && !SearchedDQDMOrDQMC.StartsWith(DefaultDQDM))
            {
                return false;
            }
            m_strOldSearchedDQDMOrDQMCOrFirstChar = m_strSearchedDQDMOrDQMC + m_strSearchedFirstChar;
            return true;
        }

        /// <summary>
        /// 排序后重新加载数据
        /// </summary>
        public void SortDataReload()
        {
            try
            {
                // Re-applies the new sort to the current page by writing 0 and then the old index;
                // if no page has been loaded yet (index 0), nothing is fetched.
                int iPre = PageIndex;
                PageIndex = 0;
                PageIndex = iPre;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// 导出excel
        /// </summary>
        public void ExportExcel()
        {
            try
            {
                new Thread(new ThreadStart(() =>
                {
                    try
                    {
                    IsLoadingVisible = true;
                    IDALRegion regionOrgService = DALResolver.Instance.Resolve<IDALRegion>();
                    if (regionOrgService == null) { return; }
                    // An empty accepted search key exports every region under the default code;
                    // otherwise the table is filtered by search text and first character only,
                    // without the default code or level filter.
                    DataTable dt = string.IsNullOrEmpty(m_strOldSearchedDQDMOrDQMCOrFirstChar) ?
                        regionOrgService.SelectAllDataTable(DefaultDQDM, m_global)
                        : regionOrgService.SelectDataTableWithDQDMorDQMCOrFirstChar(SearchedDQDMOrDQMC, SearchedFirstChar, m_global);

                    if (dt == null) { return; }

                    // Writes the table through GemBoxExcelHelper; only a true result shows the
                    // completion message, while a false result just hides the loading indicator.
                    if (GemBoxExcelHelper.ExportToMergedExcel(dt, string.Empty, null))
                    {
                        IsLoadingVisible = false;
                        MessageBox.Show("导出完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                    else
                    {
                        IsLoadingVisible = false;
                    }
                    }
                    catch (Exception ex)
                    {
                        IsLoadingVisible = false;
                        MessageBox.Show("导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        log.Error(ex);
                    }
                }))
                { IsBackground = true }.Start();
            }
            catch (Exception ex)
            {
                IsLoadingVisible = false;
                MessageBox.Show("导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error(ex);
            }
        }
        #endregion ............ 方法

        /// <summary>
        /// 页码改变后加载该页数据
        /// </summary>
        /// <param name="newPageIndex"></param>
        private void PageIndexChanged(int newPageIndex)
        {
            // Index 0 is used only as a reset step by callers, so it never triggers a query.
            if (newPageIndex <= 0)
            {
                return;
            }
            // Converts the 1-based page number to a 0-based row offset, so page 1 starts at row 0.
            int rowIndex = (newPageIndex - 1) * PageSize;
            string strSortColumn = string.Empty;
            string strOrder = string.Empty;

            // Sort arguments are sent only when both a column and a direction are set; otherwise
            // both strings stay empty.
            if (!string.IsNullOrEmpty(m_strSortColumnName) && m_sortDirection != null)
            {
                strSortColumn = m_strSortColumnName;
                strOrder = (m_sortDirection == ListSortDirection.Ascending) ? "ASC" : "DESC";
            }

            new Thread(new ThreadStart(() =>
            {
                try
                {
                    IsLoadingVisible = true;
                    ObservableCollection<ModelRegionInfo> rlist = null;
                    //查询地区列表信息
                    IDALRegion regionOrgService = DALResolver.Instance.Resolve<IDALRegion>();
                    if (regionOrgService == null) { return; }

                    // A search-filtered query is used when either search field has text; with both
                    // empty, all regions under the default code are paged instead.
                    if (!string.IsNullOrEmpty(SearchedDQDMOrDQMC) || !string.IsNullOrEmpty(SearchedFirstChar))
                    {
                        rlist = regionOrgService.SelectDQDMOrDQMCOrFirstCharStartWith(DefaultDQDM, SearchedDQDMOrDQMC, SearchedFirstChar, rowIndex, PageSize, strSortColumn, strOrder, m_global, "RegionInfo", _LevelNum);
                    }
                    else
                    {
                        rlist = regionOrgService.SelectAll(m_strDefaultDQDM, rowIndex, PageSize, strSortColumn, strOrder, m_global, "RegionInfo", _LevelNum);
                    }

                    // 返回搜索地区列表
                    if (OnDataLoadedHandler != null)
                    {
                        // Listeners receive the search text, page number, current total and page
                        // rows on the worker thread, before RegionSource is replaced.
                        OnDataLoadedHandler(SearchedDQDMOrDQMC, newPageIndex, RegionSourceCount, rlist);
                    }

                    //设置绑语源
                    RegionSource = rlist;

                    // A freshly loaded page starts with the all-checked flag off, even though
                    // preselected rows may already be checked.
                    IsAllChecked = false;
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
                finally
                {
                    IsLoadingVisible = false;
                }
            }))
            { IsBackground = true }.Start();
        }

        /// <summary>
        /// Affects only rows on the current page; checked rows from other pages stay in
        /// SelectedRegionInfos.
        /// </summary>
        public void UnSelectAll()
        {
            if (RegionSource == null || RegionSource.Count == 0)
            {
                return;
            }
            RegionSource.ForEach((item) =>
            {
                item.IsChecked = false;
                if (_selectedRegionInfos.Contains(item))
                {
                    _selectedRegionInfos.Remove(item);
                }
            });
        }

        public void SelectAll()
        {
            if (RegionSource == null || RegionSource.Count == 0)
            {
                return;
            }
            // Rows already in SelectedRegionInfos are not added again, so repeated calls create no
            // duplicates.
            RegionSource.ForEach((item) =>
            {
                item.IsChecked = true;
                if (!_selectedRegionInfos.Contains(item))
                {
                    _selectedRegionInfos.Add(item);
                }
            });
        }
    }
}
