/*
 * Drives a paged, sortable and searchable grid of ModelRegionInfo rows and exports the list to
 * Excel or DBF. LoadData or a search first fetches the total through GetRegionSourceCount and then
 * forces page 1 by setting PageIndex to 0 and back. The PageIndex setter calls PageIndexChanged on
 * every change, and that method loads one page on a background thread into RegionSource and raises
 * OnDataLoadedHandler. Sorting and SortDataReload reuse the same reset to reload the current page.
 * The search text, first character, DefaultDQDM, m_global and _LevelNum are shared state read by
 * the count and page queries. Grid selection and double clicks are forwarded through
 * SelectedRegion and OnMouseDoubleClickHandler.
 */
using System;
using GalaSoft.MvvmLight.Command;
using System.Windows.Input;
using System.Windows;
using Beldevo.Year_2017_Rep.DataAccess;
using System.Threading;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Model;
using System.Collections.ObjectModel;
using Beldevo.Year_2017_Rep.DataAccess.Region;
using System.IO;
using Beldevo.Year_2017_Rep.Common.Validation;
using System.ComponentModel;
using Beldevo.Year_2017_Rep.DataAccess.Code;
using IxvoLia.Unity;
using System.Data;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using System.Linq;
using System.Windows;

using System.Windows.Controls;
using System.Windows.Input;
using FileHelper = IxvoLia.Common.FileHelper;

namespace Beldevo.Year_2017_Rep.View.dqdm
{
    public class DqdmViewModel_2015 : ViewModelBase
    {
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(DqdmViewModel_2015));

        #region 属性：SortMemberPath、SortMemberDirection、SearchedDQDMOrDQMC、DefaultDQDM、RegionSource、SelectedRegion

        /// <summary>
        /// Rows per page. PageIndexChanged multiplies this by (page - 1) to get the starting row,
        /// and each page query passes it as the row limit.
        /// </summary>
        private int m_nPageSize = 500;

        /// <summary>
        /// Code that the lists, counts and search validation are scoped by. LoadData writes this
        /// field directly, which bypasses the DefaultDQDM setter and its change notification.
        /// </summary>
        private string m_strDefaultDQDM = string.Empty;

        public event Action<object> OnMouseDoubleClickHandler;

        private string m_strSearchedDQDMOrDQMC = string.Empty;

        /// <summary>
        /// Concatenation of the search text and first character from the last search that
        /// CanExecuteSearchDQDMOrDQMCOrFirstChar accepted. An equal concatenation skips the next
        /// search, and an empty value makes ExportExcel export the unfiltered list.
        /// </summary>
        private string m_strOldSearchedDQDMOrDQMCOrFirstChar = string.Empty;

        /// <summary>
        /// Raised on the loading thread with the search text, page number, total count and the
        /// freshly loaded page, before RegionSource is replaced.
        /// </summary>
        public event Action<string, int, int, ObservableCollection<ModelRegionInfo>> OnDataLoadedHandler;

        public string SortMemberPath
        {
            get { return this.m_strSortColumnName; }
            set
            {
                this.m_strSortColumnName = value;
                this.RaisePropertyChanged("SortMemberPath");
            }
        }

        public System.Nullable<System.ComponentModel.ListSortDirection> SortMemberDirection
        {
            get { return this.m_sortDirection; }
            set
            {
                this.m_sortDirection = value;
                this.RaisePropertyChanged("SortMemberDirection");
            }
        }

        public string SearchedDQDMOrDQMC
        {
            get { return this.m_strSearchedDQDMOrDQMC; }
            set
            {
                this.m_strSearchedDQDMOrDQMC = value;

                // The validator is created once and re-pointed at the current default code on
                // every set, so validation uses whatever DefaultDQDM is at that moment. A failure
                // records the validator's message as an error for this property, and a success
                // clears it.
                if (null == this.m_dqdmORdqmcValidation)
                {
                    this.m_dqdmORdqmcValidation = new SearchRegionCodeOrNameValidation();
                }
                this.m_dqdmORdqmcValidation.DQDM = this.m_strDefaultDQDM;

                bool validResult = this.m_dqdmORdqmcValidation.Validate(value);

                if (false == validResult)
                {
                    SetDataError("SearchedDQDMOrDQMC", this.m_dqdmORdqmcValidation.Message);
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
            get { return this.m_strDefaultDQDM; }
            set
            {
                this.m_strDefaultDQDM = value;
                this.RaisePropertyChanged("DefaultDQDM");
            }
        }

        private SearchRegionCodeOrNameValidation m_dqdmORdqmcValidation;

        /// <summary>
        /// Set by LoadData and passed unchanged to the count and page queries and to the Excel
        /// export query.
        /// </summary>
        private bool m_global;

        public ObservableCollection<ModelRegionInfo> RegionSource
        {
            get { return this.m_regionSource; }
            set
            {
                this.m_regionSource = value;
                this.RaisePropertyChanged("RegionSource");
            }
        }

        public ModelRegionInfo SelectedRegion
        {
            get { return this.m_modelSelectedRegion; }
            set
            {
                this.m_modelSelectedRegion = value;
                this.RaisePropertyChanged("SelectedRegion");
            }
        }

        #endregion
 
        #region 属性：RegionSourceCount、PageSize、PageIndex、BottomCtrlVisible

        // 总记录数
        public int RegionSourceCount
        {
            get { return this.m_nRegionSourceCount; }
            set
            {
                this.m_nRegionSourceCount = value;
                this.RaisePropertyChanged("RegionSourceCount");
            }
        }

        // 每页记录数
        public int PageSize
        {
            get { return this.m_nPageSize; }
            set
            {
                this.m_nPageSize = value;
                this.RaisePropertyChanged("PageSize");
            }
        }

        // 正在显示的记录页数
        public int PageIndex
        {
            get { return this.m_nPageIndex; }
            set
            {
                // The page is loaded only when the value differs from the stored one, and
                // PageIndexChanged runs before the new value is stored. Callers assign 0 and then
                // the target page to force a reload of the same page.
                if (this.m_nPageIndex != value)
                {
                    PageIndexChanged(value);
                }

                this.m_nPageIndex = value;
                this.RaisePropertyChanged("PageIndex");
            }
        }

        // 是否显示页数按钮
        private bool _BottomCtrlVisible = true;
        public bool BottomCtrlVisible
        {
            get { return _BottomCtrlVisible; }
            set
            {
                _BottomCtrlVisible = value;
                RaisePropertyChanged("BottomCtrlVisible");
            }
        }
        #endregion

        #region 属性：IsLoadingVisible、LevelNum
        public bool IsLoadingVisible
        {
            get { return _IsLoadingVisible; }
            set
            {
                _IsLoadingVisible = value;
                RaisePropertyChanged("IsLoadingVisible");
            }
        }

        private bool _IsLoadingVisible;

        /// <summary>
        /// Defaults to -1 and is passed unchanged to the page and count queries. Its setter raises
        /// no change notification.
        /// </summary>
        private int _LevelNum = -1;

        public int LevelNum
        {
            get { return _LevelNum; }
            set
            {
                _LevelNum = value;
            }
        }
        #endregion

        #region 属性：SearchedFirstChar
        private string m_strSearchedFirstChar = string.Empty;

        public string SearchedFirstChar
        {
            get { return m_strSearchedFirstChar; }
            set
            {
                m_strSearchedFirstChar = value;
                RaisePropertyChanged("SearchedFirstChar");
            }
        }
        #endregion

        #region 命令：CommandInputDQDMOrDQMCSearchKey、CommandSearchDQDMOrDQMC、CommandSorting、CommandDataGridSelectionChanged、CommandMouseDoubleClick、CommandStringArg

        public RelayCommand<RoutedEventArgs> CommandInputDQDMOrDQMCSearchKey { get; set; }

        public RelayCommand<RoutedEventArgs> CommandSearchDQDMOrDQMC { get; set; }

        public RelayCommand<EventArgs> CommandSorting { get; set; }

        public RelayCommand<RoutedEventArgs> CommandDataGridSelectionChanged { get; set; }

        public RelayCommand<RoutedEventArgs> CommandMouseDoubleClick { get; set; }

        public RelayCommand<object> CommandStringArg { get; set; }
        #endregion

        private ObservableCollection<ModelRegionInfo> m_regionSource;
        private ModelRegionInfo m_modelSelectedRegion;
        private int m_nRegionSourceCount = 0;
        private System.Nullable<System.ComponentModel.ListSortDirection> m_sortDirection = ListSortDirection.Ascending;
        private string m_strSortColumnName = "DQDM";
        private int m_nPageIndex = 0;
        private string strsavePath = string.Empty;


        public DqdmViewModel_2015()
        {
            // None of the commands created here has a can-execute predicate, so they stay enabled
            // and each handler does its own guarding against wrong or null arguments.
            this.CommandInputDQDMOrDQMCSearchKey = new RelayCommand<RoutedEventArgs>(this.InputDQDMOrDQMCSearchKey);
            this.CommandSearchDQDMOrDQMC = new RelayCommand<RoutedEventArgs>(this.SearchDQDMOrDQMCOrFirstChar);
            this.CommandSorting = new RelayCommand<EventArgs>(this.DataGridSortinng);
            this.CommandDataGridSelectionChanged = new RelayCommand<RoutedEventArgs>(this.DataGridSelectionChanged);
            this.CommandMouseDoubleClick = new RelayCommand<RoutedEventArgs>(this.CommandMouseDoubleClickExecute);
        }

        private void DataGridSelectionChanged(RoutedEventArgs e)
        {
            if (null == e)
            {
                return;
            }

            // The selection is read from the grid that raised the event. An item that is not a
            // ModelRegionInfo leaves SelectedRegion null.
            System.Windows.Controls.DataGrid dataGrid = e.Source as System.Windows.Controls.DataGrid;

            if (null == dataGrid)
            {
                return;
            }
            SelectedRegion = dataGrid.SelectedItem as ModelRegionInfo;
        }
        private void CommandMouseDoubleClickExecute(RoutedEventArgs e)
        {
            if (null == e)
            {
                return;
            }

            System.Windows.Controls.DataGrid dataGrid = e.Source as System.Windows.Controls.DataGrid;

            // Double clicks on a grid with no selection are ignored. The handler receives the
            // grid's raw selected item, not SelectedRegion.
            if (null == dataGrid || null == dataGrid.SelectedItem)
            {
                return;
            }

            if (OnMouseDoubleClickHandler != null)
            {
                OnMouseDoubleClickHandler(dataGrid.SelectedItem);
            }
        }

        private void DataGridSortinng(EventArgs e)
        {
            if (!(e is System.Windows.Controls.DataGridSortingEventArgs))
            {
                return;
            }

            System.Windows.Controls.DataGridSortingEventArgs sortEventArgs = e as System.Windows.Controls.DataGridSortingEventArgs;

            if (null == sortEventArgs)
            {
                return;
            }

            // Marking the event handled stops the grid from sorting only the rows it already
            // holds, so the ordering is applied by the page query instead.
            sortEventArgs.Handled = true;
            // The direction toggles. Ascending becomes Descending, while Descending or no
            // direction (a first click on the column) becomes Ascending.
            if (sortEventArgs.Column.SortDirection == ListSortDirection.Ascending)
            {
                sortEventArgs.Column.SortDirection = ListSortDirection.Descending;
            }
            else
            {
                sortEventArgs.Column.SortDirection = ListSortDirection.Ascending;
            }

            this.SortMemberDirection = sortEventArgs.Column.SortDirection;
            this.SortMemberPath = sortEventArgs.Column.SortMemberPath;
            this.SortDataReload();
        }

        public void LoadData(string strDefaultDQDM, bool global)
        {

            // Clears the search inputs, scopes the list to the given code and global flag, then
            // fetches the count and page 1 in the background.
            this.SearchedFirstChar = string.Empty;
            this.SearchedDQDMOrDQMC = string.Empty;
            // Clearing the last accepted search lets the next search run with any text, and it
            // makes ExportExcel export the unfiltered list.
            this.m_strOldSearchedDQDMOrDQMCOrFirstChar = string.Empty;
            this.m_global = global;

            try
            {
                if (this.SelectedRegion != null)
                {
                    this.SelectedRegion = null;
                }

                // This is assigned after SearchedDQDMOrDQMC was cleared, so that clear was
                // validated against the previous default code.
                this.m_strDefaultDQDM = strDefaultDQDM;
                // Count and first page are fetched off the UI thread; errors inside the thread
                // are logged there.
                new Thread(new ThreadStart(() =>
                {
                    try
                    {
                    IsLoadingVisible = true;

                    IDALRegion region = DALResolver.Instance.Resolve<IDALRegion>();

                    // The resolved instance only decides whether the count runs, because
                    // GetRegionSourceCount resolves its own. When none is available the count
                    // keeps its previous value while page 1 is still requested.
                    if (region != null)
                    {
                        GetRegionSourceCount();
                    }

                    // Setting 0 and then 1 forces PageIndexChanged for page 1 even when page 1 is
                    // already shown. The 0 itself loads nothing because PageIndexChanged ignores
                    // values of 0 or less.
                    this.PageIndex = 0;
                    this.PageIndex = 1;

                    IsLoadingVisible = false;
                    }
                    catch (Exception ex)
                    {
                        IsLoadingVisible = false;
                        log.Error("加载地区信息列表出错", ex);
                    }
                })) { IsBackground = true }.Start();
            }
            catch (Exception ex)
            {
                log.Error("加载地区信息列表出错", ex);
            }
        }

        private void InputDQDMOrDQMCSearchKey(RoutedEventArgs evt)
        {
            KeyEventArgs keyEvt = evt as KeyEventArgs;
            // Only Enter key presses start a search. Other keys and events that are not key events
            // are ignored.
            if (null == keyEvt || keyEvt.Key != Key.Enter)
            {
                return;
            }

            this.SearchDQDMOrDQMCOrFirstChar(evt);
        }

        private void SearchDQDMOrDQMCOrFirstChar(RoutedEventArgs evt)
        {
            if (!CanExecuteSearchDQDMOrDQMCOrFirstChar())
            {
                return;
            }

            try
            {

                new Thread(new ThreadStart(() =>
                {
                    try
                    {
                        // The count is fetched first on this thread, so RegionSourceCount is
                        // already current when the page thread reports it through
                        // OnDataLoadedHandler.
                        GetRegionSourceCount();
                        this.PageIndex = 0;
                        this.PageIndex = 1;
                    }
                    catch (Exception ex)
                    {
                        log.Error("按地区代码或名称或首字母搜索出错", ex);
                    }
                })) { IsBackground = true }.Start();
            }
            catch (Exception ex)
            {
                log.Error("按地区代码或名称或首字母搜索出错", ex);
            }

        }

        private bool CanExecuteSearchDQDMOrDQMCOrFirstChar()
        {
            // Repeating the same text and first character does nothing. The comparison uses their
            // concatenation; for example, text "110" with an empty first character gives "110".
            if ((this.m_strSearchedDQDMOrDQMC + m_strSearchedFirstChar) == this.m_strOldSearchedDQDMOrDQMCOrFirstChar)
            {
                return false;
            }

            // When CheckForNumber accepts the text, CheckForNumber99999 does not, and a non-null
            // default other than "00" is set, the text must start with DefaultDQDM. For example,
            // with default "11", "1101" passes and "1201" returns false.
            if (CheckHelper.CheckForNumber99999(SearchedDQDMOrDQMC) == false && CheckHelper.CheckForNumber(this.SearchedDQDMOrDQMC) && DefaultDQDM != "00" && DefaultDQDM != null)
            {
                if (false == this.SearchedDQDMOrDQMC.StartsWith(DefaultDQDM))
                {
                    return false;
                }
            }

            // The concatenation is recorded only after the checks pass, so a rejected search can
            // be tried again with the same text.
            this.m_strOldSearchedDQDMOrDQMCOrFirstChar = this.m_strSearchedDQDMOrDQMC + m_strSearchedFirstChar;

            return true;
        }

        public void SortDataReload()
        {
            try
            {
                // Reloads the page already shown with the new sort order. If PageIndex is 0
                // because nothing has loaded yet, both assignments are 0 and nothing is fetched.
                int newPageIndex = this.PageIndex;

                this.PageIndex = 0;
                this.PageIndex = newPageIndex;
            }
            catch (Exception ex)
            {
                log.Error("按列排序后重新加载地区信息列表数据出错", ex);
            }
        }

        #region 导出EXCEL相关方法
        public void ExportExcel()
        {
            try
            {
                new Thread(new ThreadStart(() =>
                {
                    try
                    {
                    //显示正在加载中
                    IsLoadingVisible = true;

                    IDALRegion region = DALResolver.Instance.Resolve<IDALRegion>();
                    if (null == region)
                    {
                        return;
                    }

                    // If no search has been accepted since LoadData, everything under DefaultDQDM
                    // is exported. Otherwise the current search text and first character filter
                    // the table.
                    DataTable regionDataTable = string.IsNullOrEmpty(this.m_strOldSearchedDQDMOrDQMCOrFirstChar)
                        ? region.SelectAllDataTable(DefaultDQDM, this.m_global)
                        : region.SelectDataTableWithDQDMorDQMCOrFirstChar(this.SearchedDQDMOrDQMC, this.SearchedFirstChar, this.m_global);

                    if (null == regionDataTable)
                    {
                        return;
                    }

                    // The file name joins the current year and the logged-in account's DQMC and
                    // DQDM with underscores, then adds a fixed suffix.
                    string save_filename = "" + UserContext.Instance.CurrentYear + "_" + UserContext.Instance.Account.DQMC + "_" + UserContext.Instance.Account.DQDM + "_地区代码";
                    // The completion message appears only when the helper reports success. A false
                    // result just hides the loading indicator.
                    if (GemBoxExcelHelper.ExportToMergedExcel(regionDataTable, string.Empty, save_filename))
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
                        log.Error("地区代码导出EXCEL出错", ex);
                    }
                })) { IsBackground = true }.Start();
            }
            catch (Exception ex)
            {
                IsLoadingVisible = false;
                MessageBox.Show("导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error("地区代码导出EXCEL出错", ex);
            }
        }
        #endregion

        #region 导出DBF相关方法

        /// <summary>
        /// 导出DBF
        /// </summary>
        public void ExportDBF()
        {
            ExportDMB();
        }



        /// <summary>
        /// 代码表导出dbf
        /// </summary>
        private void ExportDMB()
        {
            // One fixed code table is exported, so total is 1 and the summary can only ever report
            // that single file.
            string DMBTableName = "地区代码表";
            string DMBTableNo = "DQDM";
            string lstDBFTableNames = DMBTableName;

            lstDBFTableNames = DMBTableName;
            int total = 1;
            string DQDM = DefaultDQDM;
            ExportDMBDBF(DMBTableName, DMBTableNo, DQDM, lstDBFTableNames, total);
        }

        /// <summary>
        /// 导出代码表
        /// </summary>
        /// <param name="DMBTableName"></param>
        /// <param name="DMBTableNo"></param>
        /// <param name="lstDBFTableNames"></param>
        /// <param name="total"></param>
        private void ExportDMBDBF(string DMBTableName, string DMBTableNo, string DQDM, string lstDBFTableNames, int total, Action ctsExportCompleted = null)
        {

            // The folder is chosen before the worker starts. A cancelled dialog gives null, and
            // then nothing is exported and no message is shown.
            string strFolderPath = GetSavePath();
            if (strFolderPath == null || strFolderPath == string.Empty)
            {
                return;
            }

            if (!Directory.Exists(strFolderPath))
            {
                Directory.CreateDirectory(strFolderPath);
            }

            new Thread(new ThreadStart(() =>
            {
                try
                {
                int failnum = 0;
                int sucnum = 0;
                WriteDBFfile write = new WriteDBFfile();

                IDALCode code = DALResolver.Instance.Resolve<IDALCode>();
                // The code table is fetched with the fixed key "DQDM" and the logged-in account's
                // DQDM. It is then renamed to lstDBFTableNames, which also names the .dbf file in
                // the chosen folder.
                DataTable _dic = code.GetCodeTable("DQDM", UserContext.Instance.Account.DQDM);
                _dic.TableName = lstDBFTableNames;
                Boolean _success = write.SaveDBFfile(Path.Combine(strFolderPath, _dic.TableName + ".dbf"), _dic, write.GetDataTableColumnNames(_dic), _dic.TableName, null);
                if (false == _success)
                {
                    log.Error("地区代码导出DBF出错！");
                    failnum++;
                }
                else
                {
                    sucnum++;
                }
                // The table is emptied and disposed straight after the write, and collections are
                // forced, all before the result is reported.
                _dic.Clear();
                _dic.Dispose();
                GC.Collect();
                GC.Collect(1);

                // A completion callback replaces the summary message. Otherwise, with total 1, a
                // successful write reports counts 1, 1, 0 and a failed one 1, 0, 1. The variant
                // that mentions files not run appears only when total exceeds the files attempted.
                if (ctsExportCompleted != null)
                {
                    ctsExportCompleted();
                }
                else if (total > (sucnum + failnum))
                {
                    ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个,{3}个取消未运行。", total, sucnum, failnum, total - sucnum - failnum));
                }
                else
                {
                    ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个。", total, sucnum, failnum));
                }
                }
                catch (Exception ex)
                {
                    log.Error("地区代码导出DBF出错！", ex);
                }
            })) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 显示对话框
        /// </summary>
        /// <param name="msg">信息内容</param>
        private void ShowMsgDlg(string msg)
        {
            MessageBox.Show(msg, "提示");
        }

        /// <summary>
        /// 获取文件保存路径
        /// </summary>
        /// <returns></returns>
        private string GetSavePath()
        {
            // The last chosen folder is kept in defaultpath_dcdbf.ini under the application's base
            // directory, and a non-empty stored path preselects that folder in the dialog.
            string inipath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "defaultpath_dcdbf.ini");
            System.Windows.Forms.FolderBrowserDialog folderdlg = new System.Windows.Forms.FolderBrowserDialog();
            string path = FileHelper.GetTxtFileContent(inipath);
            if (path.Length > 0)
            {
                folderdlg.SelectedPath = path;
            }

            // Pressing OK writes the choice back to the file and caches it in strsavePath. Any
            // other result returns null, which stops the DBF export.
            System.Windows.Forms.DialogResult dr = folderdlg.ShowDialog();
            if (dr == System.Windows.Forms.DialogResult.OK)
            {
                FileHelper.SetTxtFileContent(inipath, folderdlg.SelectedPath);
            }
            else
            {
                return null;
            }

            strsavePath = folderdlg.SelectedPath;
            return strsavePath;
        }
        #endregion

        private void PageIndexChanged(int newPageIndex)
        {

            // Page 0 or below loads nothing, which keeps the callers' reset to 0 before the target
            // page free of an extra query.
            if (newPageIndex <= 0)
            {
                return;
            }

            // The starting row counts from zero. For example, page 3 with PageSize 500 gives row
            // 1000.
            int rowIndex = (newPageIndex - 1) * PageSize;

            string strSortColumn = string.Empty;
            string strOrder = string.Empty;

            // The sort column and order are captured here, before the thread starts. Unless both a
            // column and a direction are set, empty strings go to the query; for example, "DQDM"
            // with Ascending gives "DQDM" and "ASC".
            if (!string.IsNullOrEmpty(this.m_strSortColumnName) && this.m_sortDirection.HasValue)
            {
                strSortColumn = this.m_strSortColumnName;
                strOrder = ((System.ComponentModel.ListSortDirection.Ascending == this.m_sortDirection)
                    ? "ASC" : "DESC");
            }

            // The finally block hides the loading indicator even when the query throws. In that
            // case RegionSource keeps its previous page and the handler is not raised.
            new Thread(new ThreadStart(() =>
            {
                try
                {
                    IsLoadingVisible = true;
                    ObservableCollection<ModelRegionInfo> regionSource = null;

                    regionSource = GetModelRegionInfo(rowIndex, strSortColumn, strOrder);

                    if (null != OnDataLoadedHandler)
                    {
                        OnDataLoadedHandler(SearchedDQDMOrDQMC, newPageIndex, RegionSourceCount, regionSource);
                    }

                    RegionSource = regionSource;

                }
                catch (Exception ex)
                {
                    log.Error("地区代码搜索出现问题", ex);
                }
                finally
                {
                    IsLoadingVisible = false;
                }
            })) { IsBackground = true }.Start();
        }

        /// <summary>
        /// When either the search text or the first character is non-empty, a filtered query scoped
        /// by DefaultDQDM runs; otherwise SelectAll lists everything under the default code. Both
        /// branches pass the same row offset, page size, sort, m_global flag, "RegionInfo" and
        /// _LevelNum. It is virtual so a subclass can supply the page differently.
        /// </summary>
        protected virtual ObservableCollection<ModelRegionInfo> GetModelRegionInfo(int rowIndex, string strSortColumn, string strOrder)
        {
            ObservableCollection<ModelRegionInfo> regionSource;
            IDALRegion region = DALResolver.Instance.Resolve<IDALRegion>();
            if (!string.IsNullOrEmpty(this.SearchedDQDMOrDQMC) || !string.IsNullOrEmpty(SearchedFirstChar))
            {
                regionSource = region.SelectDQDMOrDQMCOrFirstCharStartWith(this.DefaultDQDM, this.SearchedDQDMOrDQMC, this.SearchedFirstChar, rowIndex, this.PageSize, strSortColumn, strOrder, this.m_global, "RegionInfo", _LevelNum);

            }
            else
            {
                regionSource = region.SelectAll(this.m_strDefaultDQDM, rowIndex, PageSize, strSortColumn, strOrder, this.m_global, "RegionInfo", _LevelNum);
            }
            return regionSource;
        }

        /// <summary>
        /// The count uses the same default code, search text, first character, global flag and
        /// _LevelNum as the page query, so the total matches the filtered pages. Without a resolved
        /// instance the count is left unchanged.
        /// </summary>
        protected virtual void GetRegionSourceCount()
        {
            IDALRegion region = DALResolver.Instance.Resolve<IDALRegion>();
            if (null != region)
            {
                RegionSourceCount = region.Count(DefaultDQDM, this.SearchedDQDMOrDQMC, this.SearchedFirstChar, this.m_global, "RegionInfo", _LevelNum);
            }
        }
    }
}
