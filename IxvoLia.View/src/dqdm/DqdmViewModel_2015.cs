/*
 * Backs a paged, sortable and searchable grid of region records, and exports the same data to
 * Excel or to a DBF file. A load, a search or a sort first records the criteria; where the total
 * is needed, a background thread then refreshes RegionSourceCount. Next it sets PageIndex, whose
 * setter calls PageIndexChanged; that method fetches one page through GetModelRegionInfo on
 * another thread, raises OnDataLoadedHandler and replaces RegionSource. The search text,
 * first-character filter, default region code, global flag and level number are shared state that
 * the count, page and export queries all read. Export runs on worker threads and reports through
 * message boxes.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Threading;

using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Code;
using IxvoLia.DataAccess.Region;
using IxvoLia.Common;
using IxvoLia.Model;
using IxvoLia.Common.Validation;
using IxvoLia.Unity;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows;
using GalaSoft.MvvmLight.Command;
using IxvoLia.Configuration.Interface;
using Beldevo.Year_2017_Rep.Common;

namespace IxvoLia.View.dqdm
{
    public class DqdmViewModel_2015 : ViewModelBase
    {
        log4net.ILog log = log4net.LogManager.GetLogger(typeof(DqdmViewModel_2015));
        /// <summary>
        /// Rows per page and the page step used for the row offset in PageIndexChanged; 500 unless
        /// PageSize is set.
        /// </summary>
        int m_nPageSize = 500;

        string m_strDefaultDQDM = string.Empty;
        string m_strSearchedDQDMOrDQMC = string.Empty;
        /// <summary>
        /// Search text plus first character from the last search that
        /// CanExecuteSearchDQDMOrDQMCOrFirstChar accepted. It blocks repeats of the same search.
        /// ExportExcel reads it to choose between the full and the filtered data. LoadData resets
        /// it to empty.
        /// </summary>
        string m_strOldSearchedDQDMOrDQMCOrFirstChar = string.Empty;
        ObservableCollection<ModelRegionInfo> m_regionSource;
        ModelRegionInfo m_modelSelectedRegion;
        int m_nRegionSourceCount;
        int m_nPageIndex;
        /// <summary>
        /// Created the first time SearchedDQDMOrDQMC is set, then reused.
        /// </summary>
        SearchRegionCodeOrNameValidation m_dqdmORdqmcValidation;

        /// <summary>
        /// The initial sort is ascending on the DQDM column. PageIndexChanged only sends an order
        /// when both the direction and the column name are set.
        /// </summary>
        ListSortDirection? m_sortDirection = ListSortDirection.Ascending;
        string m_strSortColumnName = "DQDM";

        /// <summary>
        /// Global flag from the last LoadData call; it is passed to every count, page and export
        /// query.
        /// </summary>
        bool m_global;

        bool _BottomCtrlVisible = true;
        bool _IsLoadingVisible;
        /// <summary>
        /// Level filter passed to the count and page queries. It stays -1 until LevelNum is set.
        /// </summary>
        int _LevelNum = -1;

        /// <summary>
        /// Raised with the grid's selected item on a double-click; it is not raised when nothing is
        /// selected.
        /// </summary>
        public event Action<Object> OnMouseDoubleClickHandler;

        /// <summary>
        /// Arguments are the search text, the new page index, the current total count and the
        /// loaded page. It is raised before RegionSource is replaced.
        /// </summary>
        public event Action<string, int, int, ObservableCollection<ModelRegionInfo>> OnDataLoadedHandler;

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
        public string SearchedDQDMOrDQMC
        {
            get
            {
                return m_strSearchedDQDMOrDQMC;
            }
            set
            {
                m_strSearchedDQDMOrDQMC = value;
                if (m_dqdmORdqmcValidation == null)
                {
                    m_dqdmORdqmcValidation = new SearchRegionCodeOrNameValidation();
                }
                // The validator gets the current default region code before each check, so the
                // result also depends on DefaultDQDM. A failure sets a data error on this property
                // instead of rejecting the value.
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
        public ObservableCollection<ModelRegionInfo> RegionSource
        {
            get
            {
                return m_regionSource;
            }
            set
            {
                m_regionSource = value;
                RaisePropertyChanged("RegionSource");
            }
        }
        public ModelRegionInfo SelectedRegion
        {
            get
            {
                return m_modelSelectedRegion;
            }
            set
            {
                m_modelSelectedRegion = value;
                RaisePropertyChanged("SelectedRegion");
            }
        }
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
        public int PageIndex
        {
            get
            {
                return m_nPageIndex;
            }
            set
            {
                // PageIndexChanged runs before the field is updated, and only when the value
                // differs. Setting 0 and then the current page is therefore how callers force a
                // reload; PageIndexChanged ignores 0.
                if (m_nPageIndex != value)
                {
                    PageIndexChanged(value);
                }
                m_nPageIndex = value;
                RaisePropertyChanged("PageIndex");
            }
        }
        public bool BottomCtrlVisible
        {
            get
            {
                return _BottomCtrlVisible;
            }
            set
            {
                _BottomCtrlVisible = value;
                RaisePropertyChanged("BottomCtrlVisible");
            }
        }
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

        /// <summary>
        /// It raises no change notification. A new value only takes effect on the next count or
        /// page query.
        /// </summary>
        public int LevelNum
        {
            get { return _LevelNum; }
            set { _LevelNum = value; }
        }

        string m_strSearchedFirstChar = string.Empty;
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
        public RelayCommand<RoutedEventArgs> CommandInputDQDMOrDQMCSearchKey { get; set; }
        public RelayCommand<RoutedEventArgs> CommandSearchDQDMOrDQMC { get; set; }
        public RelayCommand<EventArgs> CommandSorting { get; set; }
        public RelayCommand<RoutedEventArgs> CommandDataGridSelectionChanged { get; set; }
        public RelayCommand<RoutedEventArgs> CommandMouseDoubleClick { get; set; }
        public RelayCommand<object> CommandStringArg { get; set; }
        /// <summary>
        /// CommandStringArg is not created here; the owner assigns it.
        /// </summary>
        public DqdmViewModel_2015()
        {
            CommandInputDQDMOrDQMCSearchKey = new RelayCommand<RoutedEventArgs>(InputDQDMOrDQMCSearchKey);
            CommandSearchDQDMOrDQMC = new RelayCommand<RoutedEventArgs>(SearchDQDMOrDQMCOrFirstChar);
            CommandSorting = new RelayCommand<EventArgs>(DataGridSortinng);
            CommandDataGridSelectionChanged = new RelayCommand<RoutedEventArgs>(this.DataGridSelectionChanged);
            CommandMouseDoubleClick = new RelayCommand<RoutedEventArgs>(CommandMouseDoubleClickExecute);
        }
        /// <summary>
        /// Only events raised by a DataGrid update the selection. Setting SelectedRegion raises
        /// PropertyChanged, which the dialog turns into its selection event.
        /// </summary>
        void DataGridSelectionChanged(RoutedEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            DataGrid dg = e.Source as DataGrid;
            if (dg == null)
            {
                return;
            }
            SelectedRegion = dg.SelectedItem as ModelRegionInfo;
        }
        /// <summary>
        /// Does nothing unless a DataGrid with a selected item raised the event.
        /// </summary>
        void CommandMouseDoubleClickExecute(RoutedEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            DataGrid dg = e.Source as DataGrid;
            if (dg == null || dg.SelectedItem == null)
            {
                return;
            }
            if (OnMouseDoubleClickHandler != null)
            {
                OnMouseDoubleClickHandler(dg.SelectedItem);
            }
        }
        /// <summary>
        /// Sorting is done by the query, not by the grid: marking the event handled stops the
        /// grid's own sort.
        /// </summary>
        void DataGridSortinng(EventArgs e)
        {
            if (e is DataGridSortingEventArgs)
            {
                DataGridSortingEventArgs arg = e as DataGridSortingEventArgs;
                if (arg != null)
                {
                    arg.Handled = true;
                    // The direction toggles: no direction or descending becomes ascending, and
                    // ascending becomes descending. The new direction and the column's sort path
                    // are stored, then the current page reloads with that order.
                    if (!arg.Column.SortDirection.HasValue || 
                        arg.Column.SortDirection == ListSortDirection.Descending)
                    {
                        arg.Column.SortDirection = System.ComponentModel.ListSortDirection.Ascending;
                    }
                    else
                    {
                        arg.Column.SortDirection = ListSortDirection.Descending;
                    }
                    this.SortMemberDirection = arg.Column.SortDirection;
                    this.SortMemberPath = arg.Column.SortMemberPath;
                    SortDataReload();
                }
            }
        }
        /// <summary>
        /// Resets the search state, clears the selection and stores the default region code. A
        /// background thread then counts the matching rows and reloads page 1.
        /// </summary>
        public void LoadData(string strDefaultDQDM, bool global)
        {
            SearchedFirstChar = string.Empty;
            SearchedDQDMOrDQMC = string.Empty;
            // Clearing the last accepted search means the next search is accepted even if its text
            // is the same as before the reload.
            m_strOldSearchedDQDMOrDQMCOrFirstChar = string.Empty;

            m_global = global;

            try
            {
                if (SelectedRegion != null)
                {
                    SelectedRegion = null;
                }
                // Assigned to the field directly, so no DefaultDQDM change notification is raised
                // here.
                m_strDefaultDQDM = strDefaultDQDM;

                // Counts first so that RegionSourceCount is set before PageIndexChanged reads it.
                // If the data access layer resolves to null, the count is skipped but page 1 is
                // still requested.
                Thread task = new Thread(() =>
                {
                    try
                    {
                    IsLoadingVisible = true;

                    IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
                    if (dalRegion != null)
                    {
                        GetRegionSourceCount();
                    }
                    // Going through 0 makes the setter see a change even when the page was already
                    // 1. 0 itself loads nothing.
                    PageIndex = 0;
                    PageIndex = 1;

                    IsLoadingVisible = false;
                    }
                    catch (Exception ex)
                    {
                        IsLoadingVisible = false;
                        log.Error("加载地区信息列表出错", ex);
                    }
                });
                task.IsBackground = true;
                task.Start();
            }
            catch (Exception ex)
            {
                log.Error("加载地区信息列表出错", ex);
            }
        }
        /// <summary>
        /// Starts a search only for the Return key; any other key, or a non-key event, is ignored.
        /// </summary>
        void InputDQDMOrDQMCSearchKey(RoutedEventArgs evt)
        {
            KeyEventArgs keyEvt = evt as KeyEventArgs;
            if (keyEvt == null || keyEvt.Key != Key.Return)
            {
                return;
            }
            SearchDQDMOrDQMCOrFirstChar(evt);
        }
        /// <summary>
        /// If the criteria pass the check, a background thread recounts the rows and reloads page 1
        /// with them.
        /// </summary>
        void SearchDQDMOrDQMCOrFirstChar(RoutedEventArgs evt)
        {
            if (!CanExecuteSearchDQDMOrDQMCOrFirstChar())
            {
                return;
            }
            try
            {
                // The count runs before the page change, so the loaded page is reported with the
                // new total.
                Thread task = new Thread(() =>
                {
                    try
                    {
                    GetRegionSourceCount();
                    PageIndex = 0;
                    PageIndex = 1;
                    }
                    catch (Exception ex)
                    {
                        log.Error("按地区代码或名称或首字母搜索出错", ex);
                    }
                });
                task.IsBackground = true;
                task.Start();
            }
            catch (Exception ex)
            {
                log.Error("按地区代码或名称或首字母搜索出错", ex);
            }
        }
        /// <summary>
        /// Accepts a search and records it as the last one, or rejects it. Rejection happens when
        /// text plus first character equal the last accepted pair, or when the numeric rule below
        /// applies.
        /// </summary>
        bool CanExecuteSearchDQDMOrDQMCOrFirstChar()
        {
            // Example: searching "11" with no first character twice in a row gives "11" both
            // times, so the second search does nothing.
            if (string.Concat(m_strSearchedDQDMOrDQMC, m_strSearchedFirstChar) == m_strOldSearchedDQDMOrDQMCOrFirstChar)
            {
                return false;
            }
            // A numeric entry is rejected when CheckForNumber99999 is false, CheckForNumber is
            // true and it does not start with a default code other than null or "00". Example:
            // default "32", entry "11" is rejected; entry "3201" passes.
            if (!CheckHelper.CheckForNumber99999(SearchedDQDMOrDQMC) && CheckHelper.CheckForNumber(SearchedDQDMOrDQMC)
                && DefaultDQDM != "00" && DefaultDQDM != null && !SearchedDQDMOrDQMC.StartsWith(DefaultDQDM))
            {
                return false;
            }
            // Recorded only on acceptance, so a rejected search leaves the previous criteria in
            // place.
            m_strOldSearchedDQDMOrDQMCOrFirstChar = string.Concat(m_strSearchedDQDMOrDQMC, m_strSearchedFirstChar);
            return true;
        }
        /// <summary>
        /// Reloads the current page with the current sort. Passing through 0 makes the PageIndex
        /// setter treat the page as changed.
        /// </summary>
        public void SortDataReload()
        {
            try
            {
                // If the page was 0, both assignments are 0 and nothing loads.
                int nPageIndex = PageIndex;
                PageIndex = 0;
                PageIndex = nPageIndex;
            }
            catch (Exception ex)
            {
                log.Error("按列排序后重新加载地区信息列表数据出错", ex);
            }
        }

        /// <summary>
        /// Queries the whole result on a background thread, not just one page, and writes it to an
        /// Excel file. A message box reports completion or failure.
        /// </summary>
        public void ExportExcel()
        {
            try
            {
                Thread task5 = new Thread(() =>
                {
                    try
                    {
                    IsLoadingVisible = true;
                    IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
                    if (dalRegion == null)
                    {
                        return;
                    }
                    // With no accepted search since the last load, all rows under the default
                    // region code are exported. Otherwise the search text and first character
                    // filter the export.
                    System.Data.DataTable dt = string.IsNullOrEmpty(m_strOldSearchedDQDMOrDQMCOrFirstChar)
                                               ? dalRegion.SelectAllDataTable(this.DefaultDQDM, m_global)
                                               : dalRegion.SelectDataTableWithDQDMorDQMCOrFirstChar(this.SearchedDQDMOrDQMC, this.SearchedFirstChar, m_global);
                    if (dt == null)
                    {
                        return;
                    }
                    // The file name joins the current year and the logged-in account's region name
                    // and code.
                    string fileName = string.Format("{0}_{1}_{2}_地区代码", UserContext.Instance.CurrentYear,
                                                                UserContext.Instance.Account.DQMC, UserContext.Instance.Account.DQDM);
                    if (GemBoxExcelHelper.ExportToMergedExcel(dt, string.Empty, fileName, null))
                    {
                        IsLoadingVisible = false;
                        System.Windows.MessageBox.Show("导出完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                    else
                    {
                        IsLoadingVisible = false;
                    }
                    }
                    catch (Exception ex)
                    {
                        IsLoadingVisible = false;
                        System.Windows.MessageBox.Show("导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        log.Error("地区代码导出EXCEL出错", ex);
                    }
                });
                task5.IsBackground = true;
                task5.Start();
            }
            catch (Exception ex)
            {
                IsLoadingVisible = false;
                System.Windows.MessageBox.Show("导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error("地区代码导出EXCEL出错", ex);
            }
        }

        public void ExportDBF()
        {
            ExportDMB();
        }

        private void ExportDMB()
        {
            ExportDMBDBF("地区代码表", "DQDM", this.DefaultDQDM, "地区代码表", 1);
        }

        /// <summary>
        /// Asks for a folder on the calling thread and creates it if needed. A background thread
        /// then writes the code table for DMBTableNo, queried with the account's region code, to a
        /// .dbf named after lstDBFTableNames. total is the number of files in the batch, used in
        /// the summary.
        /// </summary>
        private void ExportDMBDBF(string DMBTableName, string DMBTableNo, string DQDM, string lstDBFTableNames, int total, Action ctsExportCompleted = null)
        {
            string strFolderPath = GetSavePath();
            // A cancelled folder dialog returns null, and no export starts.
            if (strFolderPath == null || strFolderPath == string.Empty)
            {
                return;
            }
            if (!System.IO.Directory.Exists(strFolderPath))
            {
                System.IO.Directory.CreateDirectory(strFolderPath);
            }
            // The thread is a background thread, so closing the application does not wait for the
            // write to finish.
            new Thread(new ThreadStart(() =>
            {
                try
                {
                int nFailedCount = 0;
                int nSuccessfulConut = 0;
                WriteDBFfile wDBF = new WriteDBFfile();
                IDALCode dalICode = DALResolver.Instance.Resolve<IDALCode>();

                // The table is renamed so that the file name and the DBF table name both come from
                // lstDBFTableNames.
                System.Data.DataTable codeTable = dalICode.GetCodeTable(DMBTableNo, UserContext.Instance.Account.DQDM);
                codeTable.TableName = lstDBFTableNames;

                if (!wDBF.SaveDBFfile(System.IO.Path.Combine(strFolderPath, codeTable.TableName + ".dbf"), codeTable, wDBF.GetDataTableColumnNames(codeTable), codeTable.TableName, null))
                {
                    log.Error("地区代码导出DBF出错！");
                    nFailedCount++;
                }
                else
                {
                    nSuccessfulConut++;
                }

                codeTable.Clear();
                codeTable.Dispose();
                GC.Collect();
                GC.Collect(1);

                // When a completion callback is passed, it replaces the summary message.
                if (ctsExportCompleted != null)
                {
                    ctsExportCompleted();
                    return;
                }

                // Files not counted as a success or a failure are reported as not run. Example:
                // total 3 with 1 success and 0 failures reports 2 not run. With ExportDMB's total
                // of 1, the else branch is taken.
                if (total > nSuccessfulConut + nFailedCount)
                {
                    ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个,{3}个取消未运行。",
                                                        total,
                                                        nSuccessfulConut,
                                                        nFailedCount,
                                                        total - nSuccessfulConut - nFailedCount));
                }
                else
                {
                    ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个。", total, nSuccessfulConut, nFailedCount));
                }
                }
                catch (Exception ex)
                {
                    log.Error("地区代码导出DBF出错！", ex);
                }
            })) { IsBackground = true }.Start();
        }

        private void ShowMsgDlg(string msg)
        {
            System.Windows.MessageBox.Show(msg, "提示");
        }

        /// <summary>
        /// Lets the user pick a folder, starting from the path remembered in defaultpath_dcdbf.ini
        /// next to the executable. The choice is written back only when confirmed with OK. Cancel
        /// returns null.
        /// </summary>
        private string GetSavePath()
        {
            string strDefaultPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "defaultpath_dcdbf.ini");
            System.Windows.Forms.FolderBrowserDialog folderDialog = new System.Windows.Forms.FolderBrowserDialog();
            // An empty file content leaves the dialog's own starting folder.
            string defaultPath = FileHelper.GetTxtFileContent(strDefaultPath);
            if (defaultPath.Length > 0)
            {
                folderDialog.SelectedPath = defaultPath;
            }
            if (folderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FileHelper.SetTxtFileContent(strDefaultPath, folderDialog.SelectedPath);
            }
            else
            {
                return null;
            }
            strsavePath = folderDialog.SelectedPath;
            return strsavePath;
        }
        string strsavePath = string.Empty;

        /// <summary>
        /// Loads one page at offset (page-1)*PageSize on a background thread, using the sort
        /// captured when the call is made. Page numbers of 0 or less are ignored.
        /// </summary>
        void PageIndexChanged(int newPageIndex)
        {
            if (newPageIndex <= 0)
            {
                return;
            }
            // Example: page 3 with a PageSize of 500 starts at row 1000.
            int rowIndex = (newPageIndex - 1) * this.PageSize;
            string strSortColumn = string.Empty;
            string strOrder = string.Empty;
            // Without a column name or a direction, empty sort strings are passed and the query
            // runs without an explicit order.
            if (!string.IsNullOrEmpty(m_strSortColumnName)
                && m_sortDirection != null)
            {
                strSortColumn = m_strSortColumnName;
                strOrder = (m_sortDirection == ListSortDirection.Ascending) ? "ASC" : "DESC";
            }
            // Overlapping calls each start their own thread. RegionSource ends up holding
            // whichever page finishes last.
            Thread task = new Thread(() =>
            {
                ObservableCollection<ModelRegionInfo> modelCollection = null;
                try
                {
                    IsLoadingVisible = true;
                    modelCollection = GetModelRegionInfo(rowIndex, strSortColumn, strOrder);
                    // Listeners receive the page before RegionSource is replaced. An exception in
                    // a listener is logged and RegionSource is not updated.
                    if (OnDataLoadedHandler != null)
                    {
                        OnDataLoadedHandler(this.SearchedDQDMOrDQMC, newPageIndex, this.RegionSourceCount, modelCollection);
                    }
                    RegionSource = modelCollection;
                }
                catch (Exception ex)
                {
                    log.Error("地区代码搜索出现问题", ex);
                }
                finally
                {
                    IsLoadingVisible = false;
                }
            });
            task.IsBackground = true;
            task.Start();
        }
        /// <summary>
        /// Overridable page query. It filters by prefix when search text or a first character is
        /// set; otherwise it lists every row under the default region code. Both queries take the
        /// global flag, the "RegionInfo" argument and the level filter.
        /// </summary>
        protected virtual ObservableCollection<ModelRegionInfo> GetModelRegionInfo(int rowIndex, string strSortColumn, string strOrder)
        {
            ObservableCollection<ModelRegionInfo> modelCollection = null;
            IDALRegion dalRegionInfo = DALResolver.Instance.Resolve<IDALRegion>();
            // Either filter on its own is enough to switch to the filtered query.
            if (!string.IsNullOrEmpty(this.SearchedDQDMOrDQMC) || !string.IsNullOrEmpty(this.SearchedFirstChar))
            {
                modelCollection = dalRegionInfo.SelectDQDMOrDQMCOrFirstCharStartWith(m_strDefaultDQDM, this.SearchedDQDMOrDQMC,
                                                                                        this.SearchedFirstChar,
                                                                                        rowIndex,
                                                                                        this.PageSize,
                                                                                        strSortColumn,
                                                                                        strOrder,
                                                                                        m_global, "RegionInfo", _LevelNum);
            }
            else
            {
                modelCollection = dalRegionInfo.SelectAll(m_strDefaultDQDM, rowIndex, this.PageSize, strSortColumn, strOrder, m_global, "RegionInfo", _LevelNum);
            }

            return modelCollection;
        }
        /// <summary>
        /// Overridable count that uses the same default code, search text, first character, global
        /// flag and level as the page query, so the total matches the pages. It is skipped when no
        /// data access layer is resolved.
        /// </summary>
        protected virtual void GetRegionSourceCount()
        {
            IDALRegion dalRegionInfo = DALResolver.Instance.Resolve<IDALRegion>();
            if (dalRegionInfo != null)
            {
                RegionSourceCount = dalRegionInfo.Count(DefaultDQDM, SearchedDQDMOrDQMC, SearchedFirstChar, m_global, "RegionInfo", _LevelNum);
            }
        }
    }
}
