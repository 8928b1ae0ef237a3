/*
 * Backs a paged, sortable, searchable list of region records shown in a WPF DataGrid, and exports
 * those records to Excel or DBF. LoadData and a search work the same way: on a background thread
 * they count the matching rows with GetRegionSourceCount, then set PageIndex to 0 and then 1. The
 * PageIndex setter calls PageIndexChanged only when the value changes, and that method loads one
 * page through GetModelRegionInfo on a second thread and publishes it to OnDataLoadedHandler and
 * RegionSource. Sorting uses the same 0-then-back trick to reload the current page. The search
 * keys, default code, global flag, level number and sort state live in fields read by counting,
 * paging and export alike, and subclasses override the two protected virtual query methods to
 * change the data source.
 */
using IxvoLia.BusinessRelatedControl;
using Beldevo.Common;
using Beldevo.Common.Validation;
using IxvoLia.CustomControl;
using Beldevo.DataAccess;
using Beldevo.DataAccess.School;
using Beldevo.DataAccess.Region;
using Beldevo.Model;
using Beldevo.Model._2015;
using IxvoLia.Unity;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using log4net;
using CheckHelper = Beldevo.Year_2017_Rep.Common.CheckHelper;
using FileHelper = IxvoLia.Common.FileHelper;


namespace Beldevo.Module2015.Region
{
    /// <summary>
    /// 代码地区代码查询
    /// </summary>
    public class RegionCodeViewModel
       : ViewModelBase
    {
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(RegionCodeViewModel));

        #region 成员变量
        /// <summary>
        /// Rows per page, used as the query limit and to compute the row offset; page 3 starts at
        /// (3 - 1) * 500 = 1000.
        /// </summary>
        private int m_nPageSize = 500;
        private ObservableCollection<ModelRegionInfo> m_regionSource;
        private ModelRegionInfo m_modelSelectedRegion;
        private int m_nRegionSourceCount;
        /// <summary>
        /// Starts at 0, which PageIndexChanged treats as no page, so the first assignment of 1
        /// always triggers a load.
        /// </summary>
        private int m_nPageIndex ;
        private string m_strDefaultDQDM = string.Empty;
        private string m_strSearchedDQDMOrDQMC = string.Empty;
        /// <summary>
        /// Code/name key concatenated with the first-char key, recorded when a search is accepted;
        /// repeat searches are skipped against it, and ExportExcel exports everything while it is
        /// empty.
        /// </summary>
        private string m_strOldSearchedDQDMOrDQMCOrFirstChar = string.Empty;
        /// <summary>
        /// Created lazily by the SearchedDQDMOrDQMC setter and reused for every later value.
        /// </summary>
        private Beldevo.Common.Validation.SearchRegionCodeOrNameValidation m_dqdmORdqmcValidation = null;
        /// <summary>
        /// Passed through to every count, page and Excel export query.
        /// </summary>
        private bool m_global = false;

        /// <summary>
        /// Default sort is DQDM ascending; PageIndexChanged turns these two fields into the column
        /// and ASC/DESC text of each page query.
        /// </summary>
        private ListSortDirection? m_sortDirection = ListSortDirection.Ascending;
        private string m_strSortColumnName = "DQDM";
        private bool _BottomCtrlVisible = true;
        private bool _IsLoadingVisible = false;
        /// <summary>
        /// Passed unchanged to the data layer as the level filter; -1 is the starting value.
        /// </summary>
        private int _LevelNum = -1;
        private string m_strSearchedFirstChar = string.Empty;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public RegionCodeViewModel()
        {


            // The Enter-key command and the explicit search command end in the same search method,
            // so both obey the same repeat and prefix checks.
            this.CommandInputDQDMOrDQMCSearchKey = new RelayCommand<RoutedEventArgs>(InputDQDMOrDQMCSearchKey);
            this.CommandSearchDQDMOrDQMC = new RelayCommand<RoutedEventArgs>(SearchDQDMOrDQMCOrFirstChar);
            this.CommandSorting = new RelayCommand<EventArgs>(DataGridSortinng);

            this.CommandDataGridSelectionChanged = new RelayCommand<RoutedEventArgs>(DataGridSelectionChanged);
            this.CommandMouseDoubleClick = new RelayCommand<RoutedEventArgs>(CommandMouseDoubleClickExecute);
        }

        /// <summary>
        /// Ignores events not raised by a DataGrid; a selected item that is not a ModelRegionInfo
        /// leaves SelectedRegion null because of the as cast.
        /// </summary>
        void DataGridSelectionChanged(RoutedEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            DataGrid dataGrid = e.Source as DataGrid;
            if (dataGrid == null)
            {
                return;
            }
            this.SelectedRegion = dataGrid.SelectedItem as ModelRegionInfo;
        }

        /// <summary>
        /// Forwards the grid's selected item to subscribers only when there is a selection, so
        /// handlers never receive null.
        /// </summary>
        void CommandMouseDoubleClickExecute(RoutedEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            DataGrid dataGrid = e.Source as DataGrid;
            if (dataGrid == null || dataGrid.SelectedItem == null)
            {
                return;
            }
            if (this.OnMouseDoubleClickHandler != null)
            {
                this.OnMouseDoubleClickHandler(dataGrid.SelectedItem);
            }
        }
        public event Action<object> OnMouseDoubleClickHandler;
        /// <summary>
        /// Receives the search text, page number, total count and page rows; it is raised on the
        /// page-loading background thread, before RegionSource is replaced.
        /// </summary>
        public event Action<string, int, int, ObservableCollection<ModelRegionInfo>> OnDataLoadedHandler;

        /// <summary>
        /// Marks the event handled so the grid does not sort its in-memory page, then toggles the
        /// column: null or Descending becomes Ascending, Ascending becomes Descending. The new
        /// column and direction are stored and the current page is reloaded from the data layer in
        /// that order.
        /// </summary>
        void DataGridSortinng(EventArgs e)
        {
            if (e is DataGridSortingEventArgs)
            {
                DataGridSortingEventArgs sortingEventArgs = e as DataGridSortingEventArgs;
                if (sortingEventArgs != null)
                {
                    sortingEventArgs.Handled = true;

                    // 列SortDirection属性的初始状态为Null，先通过SortDirection控制排序方向
                    if (sortingEventArgs.Column.SortDirection == ListSortDirection.Descending || !sortingEventArgs.Column.SortDirection.HasValue)
                    {
                        sortingEventArgs.Column.SortDirection = ListSortDirection.Ascending;
                    }
                    else
                    {
                        sortingEventArgs.Column.SortDirection = ListSortDirection.Descending;
                    }

                    // 记录当前的排序方向
                    this.SortMemberDirection = sortingEventArgs.Column.SortDirection;

                    // 设置为当前的排序列名
                    this.SortMemberPath = sortingEventArgs.Column.SortMemberPath;

                    this.SortDataReload();
                }
            }
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// Resets both search keys and the remembered last search, so a later search with both keys
        /// empty is treated as a repeat and skipped. SelectedRegion is also cleared before the new
        /// default code is stored.
        /// </summary>
        public void LoadData(string strDefaultDQDM, bool global)
        {
            SearchedFirstChar = string.Empty;
            SearchedDQDMOrDQMC = string.Empty;
            m_strOldSearchedDQDMOrDQMCOrFirstChar = string.Empty;
            m_global = global;
            try
            {
                if (this.SelectedRegion != null)
                {
                    this.SelectedRegion = null;
                }
                this.m_strDefaultDQDM = strDefaultDQDM;

                // Counting runs first so RegionSourceCount is current when the page loads. Setting
                // 0 and then 1 makes the setter see a change even if the page was already 1; the
                // page itself loads on another thread that raises and clears its own loading flag.
                new Thread(() =>
                {
                    try
                    {
                    IsLoadingVisible = true;
                    // The resolved instance only gates the count; GetRegionSourceCount resolves
                    // its own.
                    IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
                    if (dalRegion != null)
                    {
                        GetRegionSourceCount();
                    }
                    PageIndex = 0;
                    PageIndex = 1;
                    IsLoadingVisible = false;
                    }
                    catch (Exception ex)
                    {
                        IsLoadingVisible = false;
                        log.Error("加载地区信息列表出错", ex);
                    }
                }) { IsBackground = true }.Start();
            }
            catch (Exception ex)
            {

            }
        }

        #endregion

        #region 属性
        /// <summary>
        /// Column name used in the ORDER BY of the next page load; setting it does not reload by
        /// itself.
        /// </summary>
        public string SortMemberPath
        {
            get
            {
                return this.m_strSortColumnName;
            }
            set
            {
                this.m_strSortColumnName = value;
                this.RaisePropertyChanged("SortMemberPath");
            }
        }

        /// <summary>
        /// 获取或设置DataGrid的排序方向成员
        /// </summary>
        public ListSortDirection? SortMemberDirection
        {
            get
            {
                return this.m_sortDirection;
            }
            set
            {
                this.m_sortDirection = value;
                this.RaisePropertyChanged("SortMemberDirection");
            }
        }
        /// <summary>
        /// 获取或设置查询的代码或名称
        /// </summary>
        public string SearchedDQDMOrDQMC
        {
            get
            {
                return m_strSearchedDQDMOrDQMC;
            }
            // The value is stored before validation, so text that fails validation is still what
            // later searches and queries use. Validation runs against the current default code,
            // and the error is recorded or cleared under this property's name; no search is
            // started here.
            set
            {
                m_strSearchedDQDMOrDQMC = value;
                if (m_dqdmORdqmcValidation == null)
                {
                    m_dqdmORdqmcValidation = new SearchRegionCodeOrNameValidation();
                }
                m_dqdmORdqmcValidation.DQDM = m_strDefaultDQDM;
                bool validateFlag = m_dqdmORdqmcValidation.Validate(value);
                if (!validateFlag)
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
        /// 单位代码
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
        /// 列表数据源
        /// </summary>
        public ObservableCollection<ModelRegionInfo> RegionSource
        {
            get
            {
                return m_regionSource;
            }
            set
            {
                m_regionSource = value;
                this.RaisePropertyChanged("RegionSource");
            }
        }
        /// <summary>
        /// 选中对象
        /// </summary>
        public ModelRegionInfo SelectedRegion
        {
            get
            {
                return m_modelSelectedRegion;
            }
            set
            {
                m_modelSelectedRegion = value;
                this.RaisePropertyChanged("SelectedRegion");
            }
        }

        /// <summary>
        /// 查询区代码数据总数
        /// </summary>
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
        /// <summary>
        /// 获取或设置每页显示的数据大小
        /// </summary>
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
        /// 页面索引
        /// </summary>
        public int PageIndex
        {
            get
            {
                return this.m_nPageIndex;
            }
            set
            {
                // PageIndexChanged runs with the new value before the field is updated, and only
                // on a real change; assigning the same value just raises the notification.
                if (m_nPageIndex != value)
                {
                    PageIndexChanged(value);
                }
                this.m_nPageIndex = value;
                this.RaisePropertyChanged("PageIndex");
            }
        }

        public bool BottomCtrlVisible
        {
            get { return _BottomCtrlVisible; }
            set
            {
                _BottomCtrlVisible = value;
                this.RaisePropertyChanged("BottomCtrlVisible");
            }
        }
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
        /// Raises no change notification; it is read at query time by counting and paging.
        /// </summary>
        public int LevelNum
        {
            get { return _LevelNum; }
            set { _LevelNum = value; }
        }
        /// <summary>
        /// Second search key, combined with the code/name key both in the repeat check and in the
        /// queries.
        /// </summary>
        public string SearchedFirstChar
        {
            get
            {
                return this.m_strSearchedFirstChar;
            }
            set
            {
                this.m_strSearchedFirstChar = value;
                this.RaisePropertyChanged("SearchedFirstChar");
            }
        }
        /// <summary>
        /// 查询代码或名称
        /// </summary>
        public RelayCommand<RoutedEventArgs> CommandInputDQDMOrDQMCSearchKey
        {
            get;
            set;
        }
        /// <summary>
        /// 查询代码或名称查询事件
        /// </summary>
        public RelayCommand<RoutedEventArgs> CommandSearchDQDMOrDQMC
        {
            get;
            set;
        }
        /// <summary>
        /// 列表DataGrid排序时间
        /// </summary>
        public RelayCommand<EventArgs> CommandSorting
        {
            get;
            set;
        }
        /// <summary>
        /// DataGrid选中项改变事件
        /// </summary>
        public RelayCommand<RoutedEventArgs> CommandDataGridSelectionChanged
        {
            get;
            set;
        }

        /// <summary>
        /// DataGrid双击事件
        /// </summary>
        public RelayCommand<RoutedEventArgs> CommandMouseDoubleClick
        {
            get;
            set;
        }

        public RelayCommand<object> CommandStringArg
        {
            get;
            set;
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// Only the Return key starts a search; other key events, and events that are not key
        /// events, are ignored.
        /// </summary>
        private void InputDQDMOrDQMCSearchKey(RoutedEventArgs evt)
        {

            KeyEventArgs keyEvt = evt as KeyEventArgs;
            if (keyEvt == null || keyEvt.Key != Key.Return)
            {
                return;
            }
            SearchDQDMOrDQMCOrFirstChar(evt);
        }
        // 查询区代码或名称
        private void SearchDQDMOrDQMCOrFirstChar(RoutedEventArgs evt)
        {
            if (!CanExecuteSearchDQDMOrDQMCOrFirstChar())
            {
                return;
            }            
            try
            {
                new Thread(() =>
                {                                       
                    try
                    {
                    GetRegionSourceCount();
                    this.PageIndex = 0;
                    this.PageIndex = 1;
                    }
                    catch (Exception ex)
                    {
                        log.Error("按地区代码或名称或首字母搜索出错", ex);
                    }
                }) { IsBackground = true }.Start();
            }
            catch (Exception ex)
            {

            }
        }


        /// <summary>
        /// First check: the concatenated keys equal the last accepted ones, e.g. "11" then "11"
        /// again, so nothing runs. Second check: with a default code that is neither "00" nor null,
        /// text that CheckHelper accepts as a number, and that CheckForNumber99999 does not accept,
        /// must start with the default code; default "11" with search "12" is rejected. The new key
        /// is recorded only once both checks pass, so a rejected search can be retried.
        /// </summary>
        private bool CanExecuteSearchDQDMOrDQMCOrFirstChar()
        {
            if (m_strSearchedDQDMOrDQMC + m_strSearchedFirstChar == m_strOldSearchedDQDMOrDQMCOrFirstChar)
                return false;
            if (!CheckHelper.CheckForNumber99999(this.SearchedDQDMOrDQMC) && CheckHelper.CheckForNumber(this.SearchedDQDMOrDQMC) && (DefaultDQDM != "00") && (DefaultDQDM != null) && !SearchedDQDMOrDQMC.StartsWith(DefaultDQDM))
            {
                return false;
            }
            m_strOldSearchedDQDMOrDQMCOrFirstChar = m_strSearchedDQDMOrDQMC+m_strSearchedFirstChar;
            return true;
        }
        /// <summary>
        /// 排序属性修改,数据刷新
        /// </summary>
        public void SortDataReload()
        {
            try
            {
                int curPageIndex = this.PageIndex;
                this.PageIndex = 0;
                this.PageIndex = curPageIndex;
            }
            catch (Exception ex)
            {

            }
        }
        #endregion

        #region 公检查分新增/修改需求

        /// <summary>
        /// Runs on a background thread. With no accepted search since LoadData it exports every row
        /// under DefaultDQDM; otherwise it exports rows matching the current search keys. The
        /// global flag applies in both cases.
        /// </summary>
        public void ExportExcel()
        {
            try
            {
                new Thread(() =>
                {
                    try
                    {
                    IsLoadingVisible = true;

                    IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
                    if (dalRegion == null)
                    {
                        return;
                    }
                    DataTable dtSource = string.IsNullOrEmpty(m_strOldSearchedDQDMOrDQMCOrFirstChar) ? dalRegion.SelectAllDataTable(this.DefaultDQDM, m_global) : dalRegion.SelectDataTableWithDQDMorDQMCOrFirstChar(this.SearchedDQDMOrDQMC, this.SearchedFirstChar, m_global);
                    if (dtSource == null)
                    {
                        return;
                    }
                    bool bFlag = GemBoxExcelHelper.ExportToMergedExcel(dtSource, string.Empty, null);
                    if (bFlag)
                    {
                        // The loading flag is cleared on both result paths inside the thread. An
                        // exception in the thread is caught by the thread's own try below, not by
                        // the outer one, which only covers starting the thread.
                        IsLoadingVisible = false;
                        MessageBox.Show("导出完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }
                    IsLoadingVisible = false;
                    }
                    catch (Exception ex)
                    {
                        IsLoadingVisible = false;
                        MessageBox.Show("导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                        log.Error("地区代码导出EXCEL出错", ex);
                    }
                }) { IsBackground = true }.Start();
            }
            catch (Exception ex)
            {
                IsLoadingVisible = false;
                MessageBox.Show("导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Public entry for DBF export; it shares the region-table routine below.
        /// </summary>
        public void ExportDBF()
        {
            ExportDMB();
        }

        /// <summary>
        /// 地区代码导出DBF功能--这个名字不要改  地区代码导出DBF也是执行这个
        /// </summary>
        private void ExportDMB()
        {
            string dmbtableName = "地区代码表";
            string dmbtableNo = "DQDM";
            
            string dqdmdefaut = this.DefaultDQDM;
            string tempTablename = dmbtableName;
            ExportDMBDBF(dmbtableName, dmbtableNo, dqdmdefaut, tempTablename, 1);
        }
        /// <summary>
        /// Folder last chosen in GetSavePath.
        /// </summary>
        private string strsavePath = string.Empty;
        /// <summary>
        /// The folder dialog runs on the calling thread before the worker starts, and cancelling it
        /// ends the export. When DQDM is not "00" the query filters by prefix with single quotes
        /// doubled, e.g. "11" gives where dqdm like '11%' ordered by DQDM; "00" selects every row
        /// with no ordering. The file is then written on a background thread.
        /// </summary>
        private void ExportDMBDBF(string DMBTableName, string DMBTableNo, string DQDM, string lstDBFTableNames, int total,Action ctsExportCompleted=null)
        {
            string strFolderPath = GetSavePath();
            if (strFolderPath == null || strFolderPath == string.Empty)
                return;
            if (!Directory.Exists(strFolderPath))
            {
                Directory.CreateDirectory(strFolderPath);
            }
            string SqlQuery = string.Format("select * from regioninfo {0}", DQDM != "00" ? " where dqdm like '" + (DQDM ?? string.Empty).Replace("'", "''") + "%'order by DQDM ASC " : "");
            new Thread(() =>
            {
                try
                {
                // Success and failure counters. Any difference between total and their sum is
                // reported as cancelled; with one file per call, the sum always equals total.
                int sErrCount = 0;
                int sOkCount = 0;
                WriteDBFfile dbfwriter = new WriteDBFfile();
                DataTable dataTable = dbfwriter.GetDataTableDMB(SqlQuery);
                dataTable.TableName = lstDBFTableNames;
                bool IsOk = dbfwriter.SaveDBFfile(Path.Combine(strFolderPath,
                    dataTable.TableName + ".dbf"), dataTable, dbfwriter.GetDataTableColumnNames(dataTable), dataTable.TableName);
                if (!IsOk)
                {
                    log.Error("地区代码导出DBF出错！");
                    sErrCount++;
                }
                else
                {
                    sOkCount++;
                }
                // Releases the table and forces a collection once the file is written.
                dataTable.Clear();
                dataTable.Dispose();
                GC.Collect();
                GC.Collect(1);
                // A supplied completion callback replaces the summary message box.
                if (ctsExportCompleted != null)
                {
                    ctsExportCompleted();
                }
                else
                {
                    if (total > (sOkCount + sErrCount))
                    {
                        ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个,{3}个取消未运行。", total, sOkCount, sErrCount, (total - (sOkCount + sErrCount))));
                    }
                    else
                    {
                        ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个。", total, sOkCount, sErrCount));
                    }
                }
                }
                catch (Exception ex)
                {
                    log.Error("地区代码导出DBF出错！", ex);
                }


            }) { IsBackground = true }.Start();
        }

        private void ShowMsgDlg(string msg)
        {
            MessageBox.Show(msg, "提示");
        }

        /// <summary>
        /// Starts the folder dialog at the path saved in an ini file in the application base
        /// directory, and writes the chosen folder back on OK; any other result returns null.
        /// </summary>
        private String GetSavePath()
        {
            string iniPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "defaultpath_dcdbf.ini");

            System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
            string iniStr = FileHelper.GetTxtFileContent(iniPath);
            if (iniStr.Length > 0)
            {
                dlg.SelectedPath = iniStr;
            }
            System.Windows.Forms.DialogResult result = dlg.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                FileHelper.SetTxtFileContent(iniPath, dlg.SelectedPath);
            }
            else
                return null;

            strsavePath = dlg.SelectedPath;
            return strsavePath;
        }

        /// <summary>
        /// 页面索引发生改变
        /// </summary>
        /// <param name="newPageIndex"></param>
        private void PageIndexChanged(int newPageIndex)
        {
            if (newPageIndex <= 0)
            {
                return;
            }
            int rowIndex = (newPageIndex - 1) * this.PageSize;
            string strSortColumn = string.Empty;
            string strOrder = string.Empty;
            if (!string.IsNullOrEmpty(m_strSortColumnName) && m_sortDirection != null && m_sortDirection.HasValue)
            {
                strSortColumn = m_strSortColumnName;
                bool bFlag = m_sortDirection == ListSortDirection.Ascending;
                strOrder = bFlag ? "ASC" : "DESC";
            }
            new Thread(() =>
            {
                try
                {
                    IsLoadingVisible = true;
                    ObservableCollection<ModelRegionInfo> lstModelRegionInfo = null;
                    lstModelRegionInfo = GetModelRegionInfo(rowIndex, strSortColumn, strOrder);
                    if (this.OnDataLoadedHandler != null)
                    {
                        // Subscribers see the new page before RegionSource is replaced.
                        this.OnDataLoadedHandler(this.SearchedDQDMOrDQMC, newPageIndex, this.RegionSourceCount, lstModelRegionInfo);
                    }
                    this.RegionSource = lstModelRegionInfo;

                }
                catch (Exception ex)
                {
                    log.Error("地区代码搜索出现问题", ex);
                }
                finally
                {
                    // Clears the loading flag whether the query succeeded or threw.
                    IsLoadingVisible = false;
                }
            }) { IsBackground = true }.Start();
        }
        /// <summary>
        /// 查
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="strSortColumn"></param>
        /// <param name="strOrder"></param>
        /// <returns></returns>
        protected virtual ObservableCollection<ModelRegionInfo> GetModelRegionInfo(int rowIndex, string strSortColumn, string strOrder)
        {

            ObservableCollection<ModelRegionInfo> lstModelRegionInfo=null;
            IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
            if (!string.IsNullOrEmpty(SearchedDQDMOrDQMC) || !string.IsNullOrEmpty(this.SearchedFirstChar))
            {
                lstModelRegionInfo = dalRegion.SelectDQDMOrDQMCOrFirstCharStartWith(DefaultDQDM, SearchedDQDMOrDQMC, this.SearchedFirstChar, rowIndex, PageSize, strSortColumn, strOrder,m_global,"RegionInfo",_LevelNum);

            }
            else
            {
                lstModelRegionInfo = dalRegion.SelectAll(m_strDefaultDQDM, rowIndex, PageSize, strSortColumn, strOrder,m_global,"RegionInfo",_LevelNum);
            }
            return lstModelRegionInfo;
        }

        /// <summary>
        /// 查询地区总数的数量
        /// 如果出现问题，重写这个方法
        /// </summary>
        protected virtual void GetRegionSourceCount()
        {
            IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
            if (dalRegion != null)
            {
                this.RegionSourceCount = dalRegion.Count(this.DefaultDQDM, this.SearchedDQDMOrDQMC,this.SearchedFirstChar,m_global,"RegionInfo",_LevelNum);
            }
        }
        #endregion

       
    }
}
