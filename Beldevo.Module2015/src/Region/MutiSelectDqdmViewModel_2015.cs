/*
 * Pages region records fetched through an IDALRegion resolved from DALResolver, lets the user tick
 * several of them, and exposes the ticked ones. Loaded stores the default code and the global
 * flag, then on a background thread counts the matching rows and moves PageIndex from 0 to 1. Any
 * change of PageIndex calls PageIndexChanged, which queries one page on another background thread
 * and replaces RegionSource. Searches, sorting and reloads all go through the same PageIndex
 * setter, so the search text, first character, sort, level and page size current at that moment
 * shape the query. A tick is stored on each record's IsChecked, so the ticked list only covers the
 * records of the page now in RegionSource.
 */
#region Using Derective

using System;
using System.Linq;
using System.Data;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.ComponentModel;
using System.Collections.ObjectModel;

using Beldevo.Common;
using Beldevo.Common.Validation;
using Beldevo.Model._2015;
using GalaSoft.MvvmLight.Command;

using Beldevo.DataAccess;
using Beldevo.DataAccess.Region;

using IxvoLia.Unity;
using CheckHelper = Beldevo.Year_2017_Rep.Common.CheckHelper;
#endregion

namespace Beldevo.Module2015.Region
{
    /// <summary>
    /// 多选区省代码ViewModel
    /// </summary>
    public class MutiSelectDqdmViewModel_2015 : ViewModelBase
    {
        #region constructor

        /// <summary>
        /// Wires the grid's key, search, sorting, selection and double-click events to their
        /// handlers.
        /// </summary>
        public MutiSelectDqdmViewModel_2015()
        {

            this.CommandInputDQDMOrDQMCSearchKey = new RelayCommand<RoutedEventArgs>(InputDQDMOrDQMCSearchKey);
            this.CommandSearchDQDMOrDQMC = new RelayCommand<RoutedEventArgs>(SearchDQDMOrDQMCOrFirstChar);
            this.CommandSorting = new RelayCommand<EventArgs>(DataGridSortinng);
            this.CommandDataGridSelectionChanged = new RelayCommand<RoutedEventArgs>(DataGridSelectionChanged);
            this.CommandMouseDoubleClick = new RelayCommand<RoutedEventArgs>(CommandMouseDoubleClickExecute);
        }
        #endregion

        #region filed
        /// <summary>
        /// Number of rows fetched per page; page n starts at row (n - 1) * 500.
        /// </summary>
        private int m_nPageSize = 500;
        private string m_strDefaultDQDM = string.Empty;
        private string m_strSearchedDQDMOrDQMC = string.Empty;
        /// <summary>
        /// The search text and first character of the last accepted search, joined. It suppresses
        /// repeats of the same search, and ExportExcel reads it to tell whether a search is in
        /// effect.
        /// </summary>
        private string m_strOldSearchedDQDMOrDQMCOrFirstChar = string.Empty;
        private ObservableCollection<ModelRegionInfo> m_regionSource;
        private SearchRegionCodeOrNameValidation m_dqdmORdqmcValidation;
        /// <summary>
        /// Together with the column name below, the first page loads ordered by DQDM ascending
        /// until the user sorts another column.
        /// </summary>
        private ListSortDirection? m_sortDirection = ListSortDirection.Ascending;
        private string m_strSortColumnName = "DQDM";
        private ModelRegionInfo m_modelSelectedRegion = null;
        private bool m_global;
        private bool _BottomCtrlVisible = true;
        /// <summary>
        /// Passed unchanged to every count and page query. LevelNum has no change notification, so
        /// it must be set before Loaded or a search to affect them.
        /// </summary>
        private int _LevelNum = -1;
        private int m_nRegionSourceCount;
        private int m_nPageIndex;
        private string m_strSearchedFirstChar = string.Empty;
        /// <summary>
        /// Invoked by a double-click, but only when the grid has a selected row.
        /// </summary>
        public Action MouseDoubleClickHandler;
        #endregion

        #region event

        /// <summary>
        /// Raised after each page fetch with the search text, the page number, the total count and
        /// the page. It runs on the worker thread, before RegionSource is replaced.
        /// </summary>
        Action<string, int, int, ObservableCollection<ModelRegionInfo>> OnDataLoaded;
        public event Action<string, int, int, ObservableCollection<ModelRegionInfo>> OnDataLoadedHandler
        {
            add
            {
                OnDataLoaded += value;
            }
            remove
            {
                OnDataLoaded -= value;
            }
        }
        #endregion

        #region property

        public string SortMemberPath
        {
            get { return m_strSortColumnName; }
            set
            {
                m_strSortColumnName = value;
                this.RaisePropertyChanged("SortMemberPath");
            }
        }

        public ListSortDirection? SortMemberDirection
        {
            get { return this.m_sortDirection; }
            set
            {
                this.m_sortDirection = value;
                this.RaisePropertyChanged("SortMemberDirection");
            }
        }

        /// <summary>
        /// The value is stored and notified even when validation fails; the failure is only
        /// recorded as a data error for the binding.
        /// </summary>
        public string SearchedDQDMOrDQMC
        {
            get
            {
                return this.m_strSearchedDQDMOrDQMC;
            }
            set
            {
                this.m_strSearchedDQDMOrDQMC = value;
                if (m_dqdmORdqmcValidation == null)
                {
                    m_dqdmORdqmcValidation = new SearchRegionCodeOrNameValidation();
                }
                // The validator takes the current default code on every set, because DefaultDQDM
                // can change between searches.
                m_dqdmORdqmcValidation.DQDM = this.m_strDefaultDQDM;
                if (!m_dqdmORdqmcValidation.Validate(value))
                {
                    SetDataError("SearchedDQDMOrDQMC", m_dqdmORdqmcValidation.Message);
                }
                else
                {
                    ClearDataError("SearchedDQDMOrDQMC");
                }
                this.RaisePropertyChanged("SearchedDQDMOrDQMC");
            }
        }

        public string DefaultDQDM
        {
            get
            {
                return this.m_strDefaultDQDM;
            }
            set
            {
                this.m_strDefaultDQDM = value;
                this.RaisePropertyChanged("DefaultDQDM");
            }
        }

        public ObservableCollection<ModelRegionInfo> RegionSource
        {
            get
            {
                return this.m_regionSource;
            }
            set
            {
                this.m_regionSource = value;
                this.RaisePropertyChanged("RegionSource");
            }
        }
        /// <summary>
        /// Rebuilt on each read by GetSelectedRegions, so it is null while RegionSource is null or
        /// empty.
        /// </summary>
        public ObservableCollection<ModelRegionInfo> SelectedRegionInfos
        {
            get
            {
                return GetSelectedRegions();
            }
        }
        public ModelRegionInfo ModifiedRegion { get; set; }

        public int RegionSourceCount
        {
            get
            {
                return this.m_nRegionSourceCount;
            }
            set
            {
                this.m_nRegionSourceCount = value;
                this.RaisePropertyChanged("RegionSourceCount");
            }
        }

        public int PageSize
        {
            get
            {
                return this.m_nPageSize;
            }
            set
            {
                this.m_nPageSize = value;
                this.RaisePropertyChanged("PageSize");
            }
        }

        /// <summary>
        /// Setting the current value again fetches nothing and only notifies. For that reason
        /// reloads first set 0, which PageIndexChanged ignores, and then the wanted page.
        /// </summary>
        public int PageIndex
        {
            get
            {
                return this.m_nPageIndex;
            }
            set
            {
                if (this.m_nPageIndex != value)
                {
                    // Called before the field is updated, with the new page passed explicitly. It
                    // only starts a worker thread, so RegionSource changes later.
                    PageIndexChanged(value);
                }
                this.m_nPageIndex = value;
                this.RaisePropertyChanged("PageIndex");
            }
        }

        private bool _IsLoadingVisible;

        public bool IsLoadingVisible
        {
            get { return _IsLoadingVisible; }
            set { _IsLoadingVisible = value; this.RaisePropertyChanged("IsLoadingVisible"); }
        }

        public bool BottomCtrlVisible
        {
            get { return _BottomCtrlVisible; }
            set { _BottomCtrlVisible = value; RaisePropertyChanged("BottomCtrlVisible"); }
        }

        public int LevelNum
        {
            get { return _LevelNum; }
            set { _LevelNum = value; }
        }

        public string SearchedFirstChar
        {
            get { return m_strSearchedFirstChar; }
            set { m_strSearchedFirstChar = value; RaisePropertyChanged("SearchedFirstChar"); }
        }
        #endregion

        #region command

        public RelayCommand<RoutedEventArgs> CommandInputDQDMOrDQMCSearchKey { get; set; }
        public RelayCommand<RoutedEventArgs> CommandSearchDQDMOrDQMC { get; set; }
        public RelayCommand<EventArgs> CommandSorting { get; set; }
        public RelayCommand<RoutedEventArgs> CommandDataGridSelectionChanged { get; set; }
        public RelayCommand<RoutedEventArgs> CommandMouseDoubleClick { get; set; }

        public RelayCommand<object> CommandStringArg { get; set; }
        #endregion

        #region private methos
        /// <summary>
        /// Turns a grid click into a toggle: each selected row's IsChecked is flipped, then the
        /// selection is cleared so clicking the same row again counts as a new selection change.
        /// </summary>
        private void DataGridSelectionChanged(RoutedEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            // Marking the routed event handled stops it from going further up the element tree.
            e.Handled = true;
            DataGrid grid = e.Source as DataGrid;
            if (grid == null || grid.SelectedItems == null)
            {
                return;
            }

            foreach (ModelRegionInfo region in grid.SelectedItems)
            {
                region.IsChecked = !region.IsChecked;
            }
            grid.SelectedItem = null;
        }

        private void CommandMouseDoubleClickExecute(RoutedEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            DataGrid grid = e.Source as DataGrid;
            if (grid == null || grid.SelectedItem == null)
            {
                return;
            }

            if (MouseDoubleClickHandler != null)
                MouseDoubleClickHandler();
        }

        /// <summary>
        /// Cycles the clicked column between Ascending and Descending: an unsorted or descending
        /// column becomes ascending. The event is marked handled, so the grid does not reorder the
        /// rows itself; the new order comes from reloading the current page through the query.
        /// </summary>
        private void DataGridSortinng(EventArgs e)
        {
            if (e is DataGridSortingEventArgs)
            {
                var eArg = e as DataGridSortingEventArgs;
                if (eArg == null)
                {
                    return;
                }
                eArg.Handled = true;
                if (eArg.Column.SortDirection == null || eArg.Column.SortDirection == ListSortDirection.Descending)
                {
                    eArg.Column.SortDirection = ListSortDirection.Ascending;
                }
                else
                {
                    eArg.Column.SortDirection = ListSortDirection.Descending;
                }

                // Stored before the reload, because PageIndexChanged reads the sort column and
                // direction from these fields.
                this.SortMemberDirection = eArg.Column.SortDirection;
                this.SortMemberPath = eArg.Column.SortMemberPath;

                this.SortDataReload();
            }
        }

        /// <summary>
        /// Resets the search state and the default code, then counts the rows on a background
        /// thread and loads page 1 there. Exceptions on that thread are swallowed.
        /// </summary>
        public void Loaded(string strDefaultDQDM, bool global)
        {
            SearchedFirstChar = string.Empty;
            // Going through the property runs validation on the empty text and clears any earlier
            // search error.
            SearchedDQDMOrDQMC = string.Empty;
            // With the remembered search cleared, the next search runs even if it repeats the one
            // made before this call.
            this.m_strOldSearchedDQDMOrDQMCOrFirstChar = string.Empty;
            this.m_global = global;
            try
            {
                this.m_strDefaultDQDM = strDefaultDQDM;
                new System.Threading.Thread(new System.Threading.ThreadStart(() =>
                {
                    try
                    {
                    IsLoadingVisible = true;
                    // The data access object is resolved on every call. If none resolves, the
                    // count keeps its previous value but page 1 is still requested.
                    var dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
                    if (dalRegion != null)
                    {
                        //通过查询统一的定制地区表获取地区
                        this.RegionSourceCount = dalRegion.Count(m_strDefaultDQDM, m_global, this._LevelNum);
                    }
                    // Setting 0 first makes the following 1 a real change even when page 1 was
                    // already shown. PageIndexChanged ignores 0, so only one fetch starts.
                    PageIndex = 0;
                    if (PageIndex == 0)
                    {
                        PageIndex = 1;
                    }
                    }
                    catch (Exception)
                    {
                    }
                    IsLoadingVisible = false;
                })) { IsBackground = true }.Start();
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// 模糊查询
        /// </summary>
        private void InputDQDMOrDQMCSearchKey(RoutedEventArgs evt)
        {
            // Only the Return key starts a search; other keys and non-key events are ignored.
            KeyEventArgs e = evt as KeyEventArgs;
            if (e == null || e.Key != Key.Return)
            {
                return;
            }
            SearchDQDMOrDQMCOrFirstChar(evt);
        }


        /// <summary>
        /// Runs only when CanExecuteSearchDQDMOrDQMC accepts the current text. On a background
        /// thread it recounts the rows with the search filters, then reloads page 1.
        /// </summary>
        private void SearchDQDMOrDQMCOrFirstChar(RoutedEventArgs evt)
        {
            if (!CanExecuteSearchDQDMOrDQMC())
            {
                return;
            }
            try
            {
                new System.Threading.Thread(new System.Threading.ThreadStart(() =>
                {
                    try
                    {
                    var dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
                    if (dalRegion == null)
                    {
                        return;
                    }
                    // The count uses the same filters as the page query, so the total shown with
                    // the pages matches the filtered set.
                    RegionSourceCount = dalRegion.Count(DefaultDQDM, SearchedDQDMOrDQMC, SearchedFirstChar, m_global, "RegionInfo", this._LevelNum); 

                    // Going through 0 forces a fetch of page 1 even when page 1 is already
                    // current.
                    PageIndex = 0;
                    PageIndex = 1;
                    }
                    catch (Exception)
                    {
                    }
                })) { IsBackground = true }.Start();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Rejects a search whose text plus first character equals the last accepted one; for
        /// example, searching "3201" twice in a row runs only once. A numeric search that does not
        /// start with the default code is also rejected, unless the default is "00" or null. For
        /// example, with default "32", "11" is rejected and "3201" is accepted.
        /// </summary>
        private bool CanExecuteSearchDQDMOrDQMC()
        {
            if ((this.m_strSearchedDQDMOrDQMC + m_strSearchedFirstChar) == this.m_strOldSearchedDQDMOrDQMCOrFirstChar)
            {
                return false;
            }

            if (CheckHelper.CheckForNumber(this.SearchedDQDMOrDQMC) && this.DefaultDQDM != "00" && this.DefaultDQDM != null && !this.SearchedDQDMOrDQMC.StartsWith(this.DefaultDQDM))
            {
                return false;
            }

            // Only an accepted search is remembered, so a rejected one does not replace the last
            // accepted key.
            this.m_strOldSearchedDQDMOrDQMCOrFirstChar = this.m_strSearchedDQDMOrDQMC + m_strSearchedFirstChar;
            return true;
        }

        /// <summary>
        /// Fetches the current page again, for example after a sort change, by setting 0 and then
        /// the old page. If the page is still 0, because nothing has loaded yet, nothing is
        /// fetched.
        /// </summary>
        public void SortDataReload()
        {

            try
            {
                int nPageIndex = this.PageIndex;
                this.PageIndex = 0;
                this.PageIndex = nPageIndex;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Exports to Excel on a background thread. It exports the whole set for the default code
        /// when no search has been accepted since Loaded, and otherwise the rows matching the
        /// current search text and first character. A message is shown on success and on
        /// exceptions.
        /// </summary>
        public void ExportExcel()
        {
            try
            {
                new System.Threading.Thread(new System.Threading.ThreadStart(() =>
                {
                    try
                    {
                    IsLoadingVisible = true;
                    var dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
                    if (dalRegion == null)
                    {
                        return;
                    }
                    // The choice depends on the remembered key, not the current text. So text that
                    // was typed but never searched still reaches the filtered query once any
                    // search has been accepted.
                    DataTable regionsDataTable = string.IsNullOrEmpty(this.m_strOldSearchedDQDMOrDQMCOrFirstChar)
                        ? dalRegion.SelectAllDataTable(DefaultDQDM, m_global)
                        : dalRegion.SelectDataTableWithDQDMorDQMCOrFirstChar(this.SearchedDQDMOrDQMC, this.SearchedFirstChar, m_global);
                    if (regionsDataTable == null)
                    {
                        return;
                    }
                    if (GemBoxExcelHelper.ExportToMergedExcel(regionsDataTable, string.Empty, null))
                    {
                        IsLoadingVisible = false;
                        MessageBox.Show("导出完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                    else
                    {
                        IsLoadingVisible = false;
                    }
                    }
                    catch (Exception)
                    {
                        IsLoadingVisible = false;
                        MessageBox.Show("导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                })) { IsBackground = true }.Start();
            }
            catch (Exception)
            {
                IsLoadingVisible = false;
                MessageBox.Show("导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Loads one page on a background thread. The first row comes from the page number, for
        /// example page 3 at size 500 starts at row 1000. Pages 0 and below are ignored.
        /// </summary>
        private void PageIndexChanged(int newPageIndex)
        {
            if (newPageIndex <= 0)
            {
                return;
            }
            int rowIndex = (newPageIndex - 1) * this.PageSize;
            string strSortColumn = string.Empty;
            string strOrder = string.Empty;
            // With no sort column or no direction, empty column and order strings are passed and
            // the query gets no explicit order.
            if (!string.IsNullOrEmpty(this.m_strSortColumnName) && this.m_sortDirection != null)
            {
                strSortColumn = this.m_strSortColumnName;
                strOrder = (this.m_sortDirection == System.ComponentModel.ListSortDirection.Ascending) ? "ASC" : "DESC";
            }

            // The sort strings and row index are fixed before the thread starts. The search text,
            // first character and page size are read inside it, so later changes to them can reach
            // a fetch that is still pending.
            new System.Threading.Thread(new System.Threading.ThreadStart(() =>
                {
                    try
                    {
                        IsLoadingVisible = true;
                        ObservableCollection<ModelRegionInfo> regionSourcePage = null;
                        var dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
                        if (dalRegion == null)
                        {
                            return;
                        }

                        // The filtered query is used when either the search text or the first
                        // character is set; otherwise all rows for the default code are paged.
                        if (!string.IsNullOrEmpty(this.SearchedDQDMOrDQMC) || !string.IsNullOrEmpty(this.SearchedFirstChar))
                        {
                            regionSourcePage = dalRegion.SelectDQDMOrDQMCOrFirstCharStartWith(DefaultDQDM, this.SearchedDQDMOrDQMC, this.SearchedFirstChar, rowIndex, this.PageSize, strSortColumn, strOrder, m_global, "RegionInfo", this._LevelNum);
                        }
                        else
                        {
                            //通过查询统一的定制地区表获取地区
                            regionSourcePage = dalRegion.SelectAll(this.m_strDefaultDQDM, rowIndex, this.PageSize, strSortColumn, strOrder, m_global, "RegionInfo", this._LevelNum);
                        }
                        if (OnDataLoaded != null)
                        {
                            OnDataLoaded(SearchedDQDMOrDQMC, newPageIndex, RegionSourceCount, regionSourcePage);
                        }

                        // The page replaces RegionSource as a new collection, so ticks made on
                        // earlier pages are no longer visible through GetSelectedRegions.
                        this.RegionSource = regionSourcePage;
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        // The loading flag is cleared here on every path, including an early
                        // return and a swallowed exception.
                        IsLoadingVisible = false;
                    }
                }))
            { IsBackground = true }.Start();
        }

        /// <summary>
        /// Returns null for a missing or empty page; otherwise it returns a new collection of the
        /// ticked records on the current page, which may be empty.
        /// </summary>
        public ObservableCollection<ModelRegionInfo> GetSelectedRegions()
        {
            if (RegionSource == null || RegionSource.Count == 0)
            {
                return null;
            }
            ObservableCollection<ModelRegionInfo> selectedRegions = new ObservableCollection<ModelRegionInfo>();
            foreach (ModelRegionInfo region in RegionSource)
            {
                if (region.IsChecked)
                {
                    selectedRegions.Add(region);
                }
            }
            return selectedRegions;
        }
        
        /// <summary>
        /// Clears ticks only on the records of the current page.
        /// </summary>
        public void UnSelectAll()
        {
            if (RegionSource == null || RegionSource.Count == 0)
            {
                return;
            }
            foreach (ModelRegionInfo region in RegionSource)
            {
                region.IsChecked = false;
            }
        }
        #endregion
    }
}
