/*
 * Drives a paged, sortable, searchable multi-select list of region records for a DataGrid. Loaded
 * and each search count the matching rows through IDALRegion on a background thread and then set
 * PageIndex. The PageIndex setter calls PageIndexChanged, which fetches one page on another
 * background thread using the current filters, sort column, global flag and LevelNum. The fetched
 * page goes to RegionSource, whose setter ticks any codes listed in ToBeSelectedRegionInfo. Grid
 * selection changes toggle rows in and out of SelectedRegionInfos, sorting reloads the current
 * page, and ExportExcel writes either the whole scope or the searched set to Excel.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.ComponentModel;
using System.Threading;
using IxvoLia.Common.Validation;
using IxvoLia.Common;
using IxvoLia.DataAccess.Region;
using IxvoLia.Model;
using System.Collections.ObjectModel;
using IxvoLia.DataAccess;
using IxvoLia.Unity;
using GrapeCity.Windows.SpreadSheet.Data;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using IxvoLia.View.dqdm;
using System.Windows;
using Beldevo.Year_2017_Rep.Common;

namespace IxvoLia.View.dqdm
{
    public class MutiSelectDqdmViewModel_2015 : ViewModelBase
    {
        /// <summary>
        /// Logger for exceptions caught on the background threads and in the command handlers;
        /// errors are logged here and not rethrown.
        /// </summary>
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(MutiSelectDqdmViewModel_2015));
        #region Properties
        //页大小
        private int m_nPageSize = 500;
        //当前记录总数
        private ObservableCollection<ModelRegionInfo> m_regionSource;

        /// <summary>
        /// Total row count from the last IDALRegion Count call; it is passed to OnDataLoadedHandler
        /// with each page but does not bound PageIndex.
        /// </summary>
        private int m_nRegionSourceCount;
        //当前页码
        private int m_nPageIndex;

        /// <summary>
        /// Region code that scopes counts, page queries and search validation; both Loaded and the
        /// DefaultDQDM setter write it.
        /// </summary>
        private string m_strDefaultDQDM = string.Empty;

        private string m_strSearchedDQDMOrDQMC = string.Empty;
        /// <summary>
        /// Search text plus first-character filter of the last accepted search.
        /// CanExecuteSearchDQDMOrDQMC uses it to skip repeats, and ExportExcel uses it to tell
        /// whether any search has run since Loaded.
        /// </summary>
        private string m_strOldSearchedDQDMOrDQMCOrFirstChar = string.Empty;

        private SearchRegionCodeOrNameValidation m_dqdmORdqmcValidation;

        //排序
        private ListSortDirection? m_sortDirection = ListSortDirection.Ascending;
        /// <summary>
        /// The initial sort is ascending by DQDM, so the first page comes back ordered before any
        /// header is clicked.
        /// </summary>
        private string m_strSortColumnName = "DQDM";
        //公共地区
        private bool m_global = false;
        /// <summary>
        /// 地区代码管理绑定的排序字段
        /// </summary>
        public string SortMemberPath
        {
            get
            {
                return m_strSortColumnName;
            }
            set
            {
                m_strSortColumnName = value;

                RaisePropertyChanged("SortMemberPath");
            }
        }

        /// <summary>
        /// 地区代码管理绑定的排序字段
        /// </summary>
        public ListSortDirection? SortMemberDirection
        {
            get
            {
                return m_sortDirection;
            }
            set
            {
                m_sortDirection = value;

                RaisePropertyChanged("SortMemberDirection");
            }
        }

        /// <summary>
        /// 搜索的地区代码或者名称
        /// </summary>
        public string SearchedDQDMOrDQMC
        {
            get
            {
                return m_strSearchedDQDMOrDQMC;
            }
            set
            {
                // Validation runs on every assignment, including the empty string written by
                // Loaded and SetDefaultInfo. The validator is created on first use and given the
                // current default code before each check.
                m_strSearchedDQDMOrDQMC = value;
                if (m_dqdmORdqmcValidation == null)
                {
                    m_dqdmORdqmcValidation = new SearchRegionCodeOrNameValidation();
                }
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

        /// <summary>
        /// 默认地区代码
        /// </summary>
        public string DefaultDQDM
        {
            get
            {
                return m_strDefaultDQDM;
            }
            set
            {
                m_strDefaultDQDM = value;

                RaisePropertyChanged("DefaultDQDM");
            }
        }

        /// <summary>
        /// DataGrid数据源
        /// </summary>
        public ObservableCollection<ModelRegionInfo> RegionSource
        {
            get
            {
                return m_regionSource;
            }
            set
            {
                // Assigning a page reapplies the pre-selection: each code in
                // ToBeSelectedRegionInfo that appears on this page is ticked and added to
                // SelectedRegionInfos once. Codes on other pages are ticked when their own page is
                // loaded.
                m_regionSource = value;
                if (ToBeSelectedRegionInfo != null)
                {
                    foreach (var dqdm in ToBeSelectedRegionInfo)
                    {
                        var modelRegionInfo = m_regionSource.Find(item => item.DQDM == dqdm);
                        if (modelRegionInfo != null)
                        {
                            modelRegionInfo.IsChecked = true;

                            if (!SelectedRegionInfos.Contains(modelRegionInfo))
                            {
                                SelectedRegionInfos.Add(modelRegionInfo);
                            }
                        }
                    }
                }
                RaisePropertyChanged("RegionSource");
            }
        }

        /// <summary>
        /// 待选中的地区代码
        /// </summary>
        public string[] ToBeSelectedRegionInfo { get; set; }

        /// <summary>
        /// Holds ticked rows across page loads. DataGridSelectionChanged, the RegionSource setter
        /// and UnSelectAll change it, and the view passes it to OnOKHandler.
        /// </summary>
        private ObservableCollection<ModelRegionInfo> _selectedRegionInfos = new ObservableCollection<ModelRegionInfo>();
        /// <summary>
        /// 选中的地区前台类型
        /// </summary>
        public ObservableCollection<ModelRegionInfo> SelectedRegionInfos
        {
            get { return _selectedRegionInfos; }
        }
        public ModelRegionInfo ModifiedRegion { get; set; }

        /// <summary>
        /// 当前记录总数
        /// </summary>
        public int RegionSourceCount
        {
            get
            {
                return m_nRegionSourceCount;
            }
            set
            {
                m_nRegionSourceCount = value;

                RaisePropertyChanged("RegionSourceCount");
            }
        }

        /// <summary>
        /// 页大小
        /// </summary>
        public int PageSize
        {
            get
            {
                return m_nPageSize;
            }
            set
            {
                m_nPageSize = value;

                RaisePropertyChanged("PageSize");
            }
        }

        /// <summary>
        /// 页索引，改变就会redata
        /// </summary>
        public int PageIndex
        {
            get
            {
                return m_nPageIndex;
            }
            set
            {
                // PageIndexChanged runs before the field is updated, and only when the value
                // differs, so setting the same page again loads nothing. Callers step through 0 to
                // force a reload: PageIndexChanged ignores 0, and then a step from 0 back to 3,
                // for example, fetches page 3 again.
                if (m_nPageIndex != value)
                {
                    PageIndexChanged(value);
                }
                m_nPageIndex = value;

                RaisePropertyChanged("PageIndex");
            }
        }

        private bool _IsLoadingVisible = false;
        /// <summary>
        /// 加载中···
        /// </summary>
        public bool IsLoadingVisible
        {
            get { return _IsLoadingVisible; }
            set
            {
                _IsLoadingVisible = value; RaisePropertyChanged("IsLoadingVisible");
            }
        }

        private bool _BottomCtrlVisible = true;
        /// <summary>
        /// 底部控制条显示与否
        /// </summary>
        public bool BottomCtrlVisible
        {
            get { return _BottomCtrlVisible; }
            set
            {
                _BottomCtrlVisible = value; RaisePropertyChanged("BottomCtrlVisible");
            }
        }

        /// <summary>
        /// Passed unchanged to every count and page query; it stays -1 until the view calls
        /// SetLevelNum.
        /// </summary>
        private int _LevelNum = -1;
        public int LevelNum
        {
            get { return _LevelNum; }
            set { _LevelNum = value; }
        }



        private string m_strSearchedFirstChar = string.Empty;
        public string SearchedFirstChar
        {
            get
            {
                return m_strSearchedFirstChar;
            }
            set
            {
                m_strSearchedFirstChar = value;
                RaisePropertyChanged("SearchedFirstChar");
            }
        }
        #endregion

        #region Commands
        public RelayCommand<RoutedEventArgs> CommandInputDQDMOrDQMCSearchKey { get; set; }
        public RelayCommand<RoutedEventArgs> CommandSearchDQDMOrDQMC { get; set; }
        public RelayCommand<EventArgs> CommandSorting { get; set; }

        public RelayCommand<RoutedEventArgs> CommandDataGridSelectionChanged { get; set; }

        public RelayCommand<RoutedEventArgs> CommandMouseDoubleClick { get; set; }
        /// <summary>
        /// Not assigned in the constructor; the hosting view sets it to handle its "ok" and
        /// "cancel" arguments.
        /// </summary>
        public RelayCommand<object> CommandStringArg { get; set; }
        #endregion

        #region Constructor

        public MutiSelectDqdmViewModel_2015()
        {
            CommandInputDQDMOrDQMCSearchKey = new RelayCommand<RoutedEventArgs>(InputDQDMOrDQMCSearchKey);
            CommandSearchDQDMOrDQMC = new RelayCommand<RoutedEventArgs>(SearchDQDMOrDQMCOrFirstChar);
            CommandSorting = new RelayCommand<EventArgs>(DataGridSortinng);

            CommandDataGridSelectionChanged = new RelayCommand<RoutedEventArgs>(DataGridSelectionChanged);

            CommandMouseDoubleClick = new RelayCommand<RoutedEventArgs>(CommandMouseDoubleClickExecute);
        }
        /// <summary>
        /// 当data grid选中行发生变化时，要求绑定选中行实体对象的属性
        /// </summary>
        /// <param name="e"></param>
        private void DataGridSelectionChanged(RoutedEventArgs e)
        {
            if (e == null) return;
            // Marks the routed event as handled so it is not processed further up the tree.
            e.Handled = true;

            var dg = e.Source as DataGrid;
            if (dg == null || dg.SelectedItems == null) return;
            // Each selected row is toggled: a ticked row is unticked and removed, and an unticked
            // row is ticked and added.
            foreach (ModelRegionInfo modelRegionInfo in dg.SelectedItems)
            {
                modelRegionInfo.IsChecked = !modelRegionInfo.IsChecked;
                if (modelRegionInfo.IsChecked)
                {
                    _selectedRegionInfos.Add(modelRegionInfo);
                }
                else
                {
                    if (_selectedRegionInfos.Contains(modelRegionInfo))
                    {
                        _selectedRegionInfos.Remove(modelRegionInfo);
                    }
                }
            }
            // Clearing the grid selection lets a second click on the same row raise
            // SelectionChanged again and toggle the row back.
            dg.SelectedItem = null;
        }

        public Action MouseDoubleClickHandler;

        private void CommandMouseDoubleClickExecute(RoutedEventArgs e)
        {
            if (e == null) return;

            var dg = e.Source as DataGrid;
            // The handler runs only when the grid has a selected row at the moment of the double
            // click.
            if (dg == null || dg.SelectedItem == null) return;
            if (MouseDoubleClickHandler != null)
            {
                MouseDoubleClickHandler();
            }
        }

        private void DataGridSortinng(EventArgs e)
        {
            if (e is DataGridSortingEventArgs)
            {
                DataGridSortingEventArgs args = e as DataGridSortingEventArgs;
                if (args != null)
                {
                    // Handled keeps the DataGrid from sorting only the loaded page in memory; the
                    // sort is redone by the database query instead.
                    args.Handled = true;
                    // The direction cycles: unsorted or descending becomes ascending, and
                    // ascending becomes descending.
                    if (args.Column.SortDirection == null || args.Column.SortDirection == ListSortDirection.Descending)
                    {
                        args.Column.SortDirection = ListSortDirection.Ascending;
                    }
                    else
                    {
                        args.Column.SortDirection = ListSortDirection.Descending;
                    }
                    // The column's SortMemberPath and the new direction become the ORDER BY column
                    // and direction read by PageIndexChanged, and the current page number is kept.
                    SortMemberDirection = args.Column.SortDirection;
                    SortMemberPath = args.Column.SortMemberPath;
                    SortDataReload();
                }
            }

        }
        #endregion
        #region public method

        /// <summary>
        /// Raised on the loader thread with the search text, the page number, the total count and
        /// the page rows, before RegionSource is replaced.
        /// </summary>
        public event Action<string, int, int, System.Collections.ObjectModel.ObservableCollection<IxvoLia.Model.ModelRegionInfo>> OnDataLoadedHandler;

        public void Loaded(string strDefaultDQDM, bool global)
        {
            // Clearing both filters and the remembered search key makes page queries use
            // SelectAll, and lets the first search after loading always run.
            SearchedFirstChar = string.Empty;
            SearchedDQDMOrDQMC = string.Empty;
            m_strOldSearchedDQDMOrDQMCOrFirstChar = string.Empty;
            m_global = global;
            try
            {
                m_strDefaultDQDM = strDefaultDQDM;//地区代码选择页面中的默认地区代码
                // Counting runs on a background thread. Setting PageIndex there starts a separate
                // fetch thread in PageIndexChanged, which sets and clears IsLoadingVisible on its
                // own.
                new System.Threading.Thread(() =>
                {
                    try
                    {
                    IsLoadingVisible = true;
                    IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
                    if (dalRegion != null)
                    {
                        RegionSourceCount = dalRegion.Count(m_strDefaultDQDM, m_global, _LevelNum);
                    }
                    // Going through 0 forces PageIndexChanged for page 1 even when the previous
                    // load left PageIndex at 1.
                    PageIndex = 0;
                    if (PageIndex == 0)
                        PageIndex = 1;
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                    IsLoadingVisible = false;
                })
                { IsBackground = true }.Start();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        #endregion
        #region private method
        private void InputDQDMOrDQMCSearchKey(RoutedEventArgs evt)
        {
            var args = evt as System.Windows.Input.KeyEventArgs;

            // Only the Return key triggers a search; other keys and events that are not key events
            // are ignored.
            if (args == null || args.Key != Key.Return)
                return;

            SearchDQDMOrDQMCOrFirstChar(evt);
        }

        private void SearchDQDMOrDQMCOrFirstChar(RoutedEventArgs evt)
        {
            // Repeated searches and numeric codes outside the default scope stop here, leaving the
            // count and the page unchanged.
            if (!CanExecuteSearchDQDMOrDQMC()) return;

            try
            {
                new System.Threading.Thread(() =>
                {
                    try
                    {
                    IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
                    if (dalRegion == null) return;

                    // The count uses the same filters as the page query, so RegionSourceCount
                    // matches the search results.
                    RegionSourceCount = dalRegion.Count(DefaultDQDM, SearchedDQDMOrDQMC, SearchedFirstChar, m_global, "RegionInfo", _LevelNum);

                    // As in Loaded, the step from 0 to 1 jumps back to the first page of the new
                    // results.
                    PageIndex = 0;
                    PageIndex = 1;
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }

                })
                { IsBackground = true }.Start();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private bool CanExecuteSearchDQDMOrDQMC()
        {
            // A search identical to the last accepted one is skipped; the key is the search text
            // followed by the first-character filter.
            if (m_strSearchedDQDMOrDQMC + m_strSearchedFirstChar == m_strOldSearchedDQDMOrDQMCOrFirstChar)
            {
                return false;
            }

            // Numeric input is treated as a code and must begin with the default code unless that
            // code is "00" or null. For example, with a default of "11", "1101" passes and "1201"
            // is rejected.
            if (CheckHelper.CheckForNumber(SearchedDQDMOrDQMC))
            {
                if (DefaultDQDM != "00" && DefaultDQDM != null && !SearchedDQDMOrDQMC.StartsWith(DefaultDQDM))
                {
                    return false;
                }
            }
            // The key is remembered only after the checks pass, so rejected input does not replace
            // it.
            m_strOldSearchedDQDMOrDQMCOrFirstChar = m_strSearchedDQDMOrDQMC + m_strSearchedFirstChar;
            return true;
        }

        /// <summary>
        /// 执行搜索
        /// </summary>
        public void SortDataReload()
        {
            try
            {
                // Stepping through 0 makes the PageIndex setter reload the page even though the
                // page number ends up unchanged.
                var oldPageIndex = PageIndex;
                PageIndex = 0;
                PageIndex = oldPageIndex;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// 导出库到Excel
        /// </summary>
        public void ExportExcel()
        {
            try
            {
                new System.Threading.Thread(() =>
                {
                    try
                    {
                    IsLoadingVisible = true;
                    IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
                    if (dalRegion == null) return;
                    // The choice between the whole scope and the filtered set depends on the
                    // remembered search key, not on the current text. An empty key means no search
                    // has been accepted since Loaded.
                    var dt = string.IsNullOrEmpty(m_strOldSearchedDQDMOrDQMCOrFirstChar) ?
                dalRegion.SelectAllDataTable(DefaultDQDM, m_global) :
                dalRegion.SelectDataTableWithDQDMorDQMCOrFirstChar(SearchedDQDMOrDQMC, SearchedFirstChar, m_global);
                    if (dt == null) return;
                    // IsLoadingVisible is cleared on both outcomes, but only a successful export
                    // shows a message.
                    if (GemBoxExcelHelper.ExportToMergedExcel(dt, string.Empty, null))
                    {
                        IsLoadingVisible = false;
                        System.Windows.MessageBox.Show("导出完成！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                    }
                    else
                    {
                        IsLoadingVisible = false;
                    }
                    }
                    catch (Exception ex)
                    {
                        IsLoadingVisible = false;
                        System.Windows.MessageBox.Show("导出失败！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        log.Error(ex);
                    }
                })
                { IsBackground = true }.Start();
            }
            catch (Exception ex)
            {
                IsLoadingVisible = false;
                System.Windows.MessageBox.Show("导出失败！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                log.Error(ex);
            }
        }

        /// <summary>
        /// 页码改变时更新数据源
        /// </summary>
        /// <param name="newPageIndex"></param>
        private void PageIndexChanged(int newPageIndex)
        {
            // A page of 0 or less loads nothing, which is how callers force a reload of the same
            // page.
            if (newPageIndex <= 0) return;
            //获取当前佛页码的数据列表
            int rowIndex = (newPageIndex - 1) * PageSize;

            string strSortColumn = string.Empty;
            string strOrder = string.Empty;
            // Sort values are read before the thread starts. With no column or no direction, both
            // stay empty and are passed that way.
            if (!string.IsNullOrEmpty(m_strSortColumnName) && m_sortDirection.HasValue)
            {
                strSortColumn = m_strSortColumnName;
                strOrder = m_sortDirection == ListSortDirection.Ascending ? "ASC" : "DESC";
            }

            new System.Threading.Thread(() =>
            {
                try
                {
                    IsLoadingVisible = true;
                    ObservableCollection<ModelRegionInfo> regionSource = null;
                    IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
                    if (dalRegion == null) return;
                    // If either filter is non-empty, the filtered query is used; otherwise all
                    // rows under the default code are paged.
                    if (!string.IsNullOrEmpty(SearchedDQDMOrDQMC) || !string.IsNullOrEmpty(SearchedFirstChar))
                    {
                        regionSource = dalRegion.SelectDQDMOrDQMCOrFirstCharStartWith(DefaultDQDM, SearchedDQDMOrDQMC, SearchedFirstChar, rowIndex, PageSize, strSortColumn, strOrder, m_global, "RegionInfo", _LevelNum);
                    }
                    else
                    {
                        regionSource = dalRegion.SelectAll(m_strDefaultDQDM, rowIndex, PageSize, strSortColumn, strOrder, m_global, "RegionInfo", _LevelNum);
                    }
                    if (OnDataLoadedHandler != null)
                    {
                        OnDataLoadedHandler(SearchedDQDMOrDQMC, newPageIndex, RegionSourceCount, regionSource);
                    }

                    // The setter re-ticks the pre-selected codes found on this page and notifies
                    // the grid.
                    RegionSource = regionSource;

                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
                finally
                {
                    // Hides the loading indicator after success, after failure and after the early
                    // return when no IDALRegion is resolved.
                    IsLoadingVisible = false;
                }

            })
            { IsBackground = true }.Start();
        }
        public void UnSelectAll()
        {
            // An empty or unloaded page has nothing to untick, and SelectedRegionInfos is then
            // left as it is.
            if (RegionSource == null || RegionSource.Count == 0)
            {
                return;
            }
            // Clears the tick marks on rows of the current page and empties SelectedRegionInfos.
            foreach (var regionInfo in RegionSource)
            {
                regionInfo.IsChecked = false;
            }
            _selectedRegionInfos.Clear();
        }
        #endregion
    }
}
