/*
 * Backs a paged, searchable school list. Search text, filter arrays and sort state live on the
 * view model, and each page is fetched through a resolved IDALSchool. Control runs through the
 * PageIndex setter: Load, the search command and Reload move PageIndex, and a change calls
 * PageIndexChanged. That method queries one page and, only while FirstLoad is set, the total
 * count. Column sorting re-queries the current page through Freshen. Grid selection and
 * double-click are passed on to subscribers as the selected item. The loaded rows can be exported
 * to Excel, or the school code table to a DBF file, on background threads.
 */
using System;
using System.Linq;
using GalaSoft.MvvmLight;
using System.Data;
using IxvoLia.Model;
using IxvoLia.Unity;
using IxvoLia.DataAccess.Code;
using System.Windows.Controls;
using IxvoLia.View.dqdm;
using GalaSoft.MvvmLight.Command;
using System.ComponentModel;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.School;
using IxvoLia.Common;
using IxvoLia.Configuration;
using System.Windows;
using System.Threading;

namespace IxvoLia.View.SchoolCode
{
    /// <summary>
    /// Keeps both the live school search inputs bound to the view and committed copies of them.
    /// Paging and sorting repeat the last executed search rather than whatever is currently typed
    /// in the box.
    /// </summary>
    public class xxdmsingle_2015_ViewModel : ViewModelBase
    {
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

        /// <summary>
        /// Committed school code/name filter passed to SelectSchool and Count. It is copied from
        /// SearchedXXDMOrXXMC only when a search is executed, so editing the box alone does not
        /// change later page loads.
        /// </summary>
        string Searchxxdmormc = string.Empty;

        /// <summary>
        /// Committed first-letter filter, copied from Searchedxxmfirstchar at search time in the
        /// same way as the code/name filter.
        /// </summary>
        string Searchxxmcfirstchar = string.Empty;

        /// <summary>
        /// Used by both export paths to record failures.
        /// </summary>
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(DqdmViewModel_2015));

        #region binding属性

        /// <summary>
        /// 表示当前数据是否是全局数据
        /// </summary>
        private bool _IsGlobal;
        /// <summary>
        /// 表示当前数据是否是全局数据
        /// </summary>
        public bool IsGlobal
        {
            // Plain property without change notification. PageIndexChanged passes it to both
            // SelectSchool and Count, so it only affects page loads made after it is set.
            get { return _IsGlobal; }
            set { _IsGlobal = value; }
        }
        /// <summary>
        /// 地区代码
        /// </summary>
        private string[] dqdms;
        /// <summary>
        /// 是否首次加载
        /// </summary>
        private bool _FirstLoad;
        /// <summary>
        /// 是否首次加载
        /// </summary>
        public bool FirstLoad
        {
            // Set by Init, SearchSchoolinfo and Reload, and cleared by PageIndexChanged once it
            // has fetched the total. While it is false, paging and sorting keep the existing
            // SchoolSourceCount.
            get { return _FirstLoad; }
            set { _FirstLoad = value; }
        }

        /// <summary>
        /// 选择模式
        /// </summary>
        private DataGridSelectionMode _SelectionMode;
        /// <summary>
        /// 选择模式
        /// </summary>
        public DataGridSelectionMode SelectionMode
        {
            get { return _SelectionMode; }
            set { _SelectionMode = value; RaisePropertyChanged("SelectionMode"); }
        }
        /// <summary>
        /// 学校信息
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<ModelSchoolInfo> _SchoolSource;
        /// <summary>
        /// 学校信息
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<ModelSchoolInfo> SchoolSource
        {
            get { return _SchoolSource; }
            set { _SchoolSource = value; RaisePropertyChanged("SchoolSource"); }
        }
        /// <summary>
        /// 学校总数
        /// </summary>
        private int _SchoolSourceCount;
        /// <summary>
        /// 学校总数
        /// </summary>
        public int SchoolSourceCount
        {
            get { return _SchoolSourceCount; }
            set { _SchoolSourceCount = value; RaisePropertyChanged("SchoolSourceCount"); }
        }
        /// <summary>
        /// 分页大小
        /// </summary>
        private int _PageSize = 500;
        /// <summary>
        /// 分页大小
        /// </summary>
        public int PageSize
        {
            // Rows per page. PageIndexChanged turns a page number into a row offset with it, e.g.
            // page 3 at 500 rows starts at row 1000.
            get { return _PageSize; }
            set { _PageSize = value; RaisePropertyChanged("PageSize"); }
        }
        /// <summary>
        /// 页数
        /// </summary>
        private int _PageIndex;
        /// <summary>
        /// 页数
        /// </summary>
        public int PageIndex
        {
            get { return _PageIndex; }
            set
            {
                // PageIndexChanged runs with the new value before the field is stored, so it does
                // not depend on the old _PageIndex. Assigning the current value again does not
                // re-query, which is why Reload steps through 0 first.
                if (_PageIndex != value)
                {
                    PageIndexChanged(value);
                }
                // Stored and announced even when the value is unchanged, or when PageIndexChanged
                // rejected it for being zero or negative.
                _PageIndex = value;
                RaisePropertyChanged("PageIndex");
            }
        }
        /// <summary>
        /// 是否显示下载状态界面
        /// </summary>
        private bool _IsLoadingVisible;
        /// <summary>
        /// 是否显示下载状态界面
        /// </summary>
        public bool IsLoadingVisible
        {
            get { return _IsLoadingVisible; }
            set { _IsLoadingVisible = value; RaisePropertyChanged("IsLoadingVisible"); }
        }

        /// <summary>
        /// 学校代码/学校名称
        /// </summary>
        private string _SortMemberPath = string.Empty;
        /// <summary>
        /// 学校代码/学校名称
        /// </summary>
        public string SortMemberPath
        {
            get { return _SortMemberPath; }
            set { _SortMemberPath = value; RaisePropertyChanged("SortMemberPath"); }
        }
        /// <summary>
        /// 升序/降序
        /// </summary>
        private ListSortDirection? _SortMemberDirection;
        /// <summary>
        /// 升序/降序
        /// </summary>
        public ListSortDirection? SortMemberDirection
        {
            get { return _SortMemberDirection; }
            set { _SortMemberDirection = value; RaisePropertyChanged("SortMemberDirection"); }
        }
        /// <summary>
        /// 查询学校代码或学校名称
        /// </summary>
        private string _SearchedXXDMOrXXMC;
        /// <summary>
        /// 查询学校代码或学校名称
        /// </summary>
        public string SearchedXXDMOrXXMC
        {
            get { return _SearchedXXDMOrXXMC; }
            set
            {
                // Non-empty text is trimmed; null and empty values are stored exactly as given.
                if (value != null && value != string.Empty)
                { _SearchedXXDMOrXXMC = value.Trim(); }
                else
                { _SearchedXXDMOrXXMC = value; }
                RaisePropertyChanged("SearchedXXDMOrXXMC");
            }
        }

        string OldSearchedXXDMOrXXMC = string.Empty;

        /// <summary>
        /// 查询地区代码或地区名称
        /// </summary>
        private string _SearchedDQDMOrDQMC;
        /// <summary>
        /// 查询地区代码或地区名称
        /// </summary>
        public string SearchedDQDMOrDQMC
        {
            // Region code/name filter. Unlike the school filters it has no committed copy, so its
            // current text is used on every page load, including paging and sorting.
            get { return _SearchedDQDMOrDQMC; }
            set
            {
                if (value != null && value != string.Empty)
                { _SearchedDQDMOrDQMC = value.Trim(); }
                else
                { _SearchedDQDMOrDQMC = value; }
                RaisePropertyChanged("SearchedDQDMOrDQMC");
            }
        }

        /// <summary>
        /// 要查询的学校名称的首字母
        /// </summary>
        private string _Searchedxxmfirstchar;
        /// <summary>
        /// 要查询的学校名称的首字母
        /// </summary>
        public string Searchedxxmfirstchar
        {
            get { return _Searchedxxmfirstchar; }
            set
            {
                // Same trimming rule as the code/name filter: only non-empty text is trimmed.
                if (value != null && value != string.Empty)
                { _Searchedxxmfirstchar = value.Trim(); }
                else
                { _Searchedxxmfirstchar = value; }
                RaisePropertyChanged("Searchedxxmfirstchar");
            }
        }

        string OldSearchedxxmfirstchar = string.Empty;


        /// <summary>
        /// 当前选择项
        /// </summary>
        private int _SelectedPos;
        /// <summary>
        /// 当前选择项
        /// </summary>
        public int SelectedPos
        {
            get { return _SelectedPos; }
            set { _SelectedPos = value; RaisePropertyChanged("SelectedPos"); }
        }

        /// <summary>
        /// 当前选择学校对象
        /// </summary>
        private ModelSchoolInfo _SelectedSchool;
        /// <summary>
        /// 当前选择学校对象
        /// </summary>
        public ModelSchoolInfo SelectedSchool
        {
            get { return _SelectedSchool; }
            set { _SelectedSchool = value; RaisePropertyChanged("SelectedSchool"); }
        }

        /// <summary>
        /// 表示控件“上一页”、页码、“下一页”是否可见。当为false时，控件不可见。
        /// </summary>
        private bool _BottomCtrlVisible = true;
        /// <summary>
        /// 表示控件“上一页”、页码、“下一页”是否可见。当为false时，控件不可见。
        /// </summary>
        public bool BottomCtrlVisible
        {
            get { return _BottomCtrlVisible; }
            set { _BottomCtrlVisible = value; RaisePropertyChanged("BottomCtrlVisible"); }
        }
        #region Command
        /// <summary>
        /// 查询执行命令
        /// </summary>
        private RelayCommand _SearchCommand;
        /// <summary>
        /// 查询执行命令
        /// </summary>
        public RelayCommand SearchCommand
        {
            // The command properties are assigned once in the constructor and bound by the view.
            get { return _SearchCommand; }
            set { _SearchCommand = value; }
        }
        /// <summary>
        /// 行选择改变事件
        /// </summary>
        private RelayCommand<System.Windows.RoutedEventArgs> _SelectChangeCommand;
        /// <summary>
        /// 行选择改变事件
        /// </summary>
        public RelayCommand<System.Windows.RoutedEventArgs> SelectChangeCommand
        {
            get { return _SelectChangeCommand; }
            set { _SelectChangeCommand = value; }
        }
        /// <summary>
        /// 行双击事件
        /// </summary>
        private RelayCommand<System.Windows.RoutedEventArgs> _CommandMouseDoubleClick;
        /// <summary>
        /// 行双击事件
        /// </summary>
        public RelayCommand<System.Windows.RoutedEventArgs> CommandMouseDoubleClick
        {
            get { return _CommandMouseDoubleClick; }
            set { _CommandMouseDoubleClick = value; }
        }
        /// <summary>
        /// 按列排序执行命令
        /// </summary>
        private RelayCommand<System.EventArgs> _CommandSorting;
        /// <summary>
        /// 按列排序执行命令
        /// </summary>
        public RelayCommand<System.EventArgs> CommandSorting
        {
            get { return _CommandSorting; }
            set { _CommandSorting = value; }
        }
        /// <summary>
        /// 向外界传递用指令
        /// </summary>
        public RelayCommand<object> CommandStringArg { get; set; }
        #endregion
        #endregion

        #region Event
        /// <summary>
        /// 选择改变事件
        /// </summary>
        public event Action<object> OnSelectChangeCommandHanlder;
        /// <summary>
        /// 双击行选择事件
        /// </summary>
        public event Action<object> OnMouseDoubleClickHandler;
        #endregion

        #region Constructor
        /// <summary>
        /// 构造函数
        /// </summary>
        public xxdmsingle_2015_ViewModel()
        {
            // Init runs first so search fields and filters start empty. It leaves PageIndex at 0,
            // so nothing loads until Load or a search sets it to 1.
            Init();
            // Each command only forwards to a private handler in this class.
            SearchCommand = new RelayCommand(new Action(this.SearchCommandExecute));
            SelectChangeCommand = new RelayCommand<System.Windows.RoutedEventArgs>(new Action<System.Windows.RoutedEventArgs>(this.SelectChangeCommandExecute));
            CommandSorting = new RelayCommand<System.EventArgs>(new Action<System.EventArgs>(this.CommandSortingExecute));
            CommandMouseDoubleClick = new RelayCommand<System.Windows.RoutedEventArgs>(new Action<System.Windows.RoutedEventArgs>(this.CommandMouseDoubleClickExecute));
        }
        #endregion

        #region Command Execute
        /// <summary>
        /// 行双击执行
        /// </summary>
        /// <param name="e"></param>
        void CommandMouseDoubleClickExecute(System.Windows.RoutedEventArgs e)
        {
            // Nothing is raised when the args are null, the source is not a DataGrid, or no row is
            // selected. Otherwise subscribers receive the selected row object.
            if (e == null) { return; }
            DataGrid grid = e.Source as DataGrid;
            if (grid == null || grid.SelectedItem == null)
            {
                return;
            }
            if (OnMouseDoubleClickHandler != null)
            {
                OnMouseDoubleClickHandler(grid.SelectedItem);
            }
        }

        /// <summary>
        /// 行选择改变
        /// </summary>
        /// <param name="ob"></param>
        void SelectChangeCommandExecute(System.Windows.RoutedEventArgs ob)
        {
            // The source is cast to the project's DataGridExtend, and its SelectedItem is handed
            // to subscribers as is. That item can be null when the selection is cleared.
            var la = ob.Source as IxvoLia.CustomControl.DataGridExtend;
            if (OnSelectChangeCommandHanlder != null)
            {
                OnSelectChangeCommandHanlder(la.SelectedItem);
            }
        }

        /// <summary>
        /// 按列排序
        /// </summary>
        /// <param name="e"></param>
        private void CommandSortingExecute(System.EventArgs e)
        {
            // Only DataGrid sorting events are acted on; any other event args are ignored.
            if (e is DataGridSortingEventArgs)
            {
                DataGridSortingEventArgs sortingEventArgs = e as DataGridSortingEventArgs;
                if (sortingEventArgs != null)
                {
                    // Marking the event handled stops the DataGrid from sorting only the rows it
                    // holds, which are just one page. The order is applied by the query instead.
                    sortingEventArgs.Handled = true;
                    // Direction cycles: unsorted or descending becomes ascending, and ascending
                    // becomes descending. The first click on a column gives ASC, the second DESC,
                    // the third ASC again.
                    if (sortingEventArgs.Column.SortDirection == null || sortingEventArgs.Column.SortDirection == ListSortDirection.Descending)
                    {
                        sortingEventArgs.Column.SortDirection = ListSortDirection.Ascending;
                    }
                    else
                    {
                        sortingEventArgs.Column.SortDirection = ListSortDirection.Descending;
                    }
                    // Direction and member path are copied into the view model because
                    // PageIndexChanged builds its sort arguments from these properties, not from
                    // the grid.
                    SortMemberDirection = sortingEventArgs.Column.SortDirection;
                    SortMemberPath = sortingEventArgs.Column.SortMemberPath;
                    // Re-queries the current page. After a completed load FirstLoad is false, so
                    // the total is not fetched again; sorting does not change it.
                    Freshen();
                }
            }
        }


        #endregion

        #region function
        /// <summary>
        /// 设置为全局变量
        /// </summary>
        public void Setglobal()
        {
            // The flag is only read by PageIndexChanged, so it takes effect from the next page
            // load.
            IsGlobal = true;
        }
        /// <summary>
        /// 加载数据数据
        /// </summary>
        public void Load(string[] dqdms = null, short[] lsgxdms = null, short[] xxlbdms = null, short[] cxfldms = null)
        {
            // Init clears earlier search text and filters and drops PageIndex to 0. The arrays
            // given here then replace the cleared ones, and null arrays are passed to the data
            // layer as they are.
            Init();
            this.dqdms = dqdms;
            this.lsgxdms = lsgxdms;
            this.xxlbdms = xxlbdms;
            this.cxfldms = cxfldms;
            // Because Init left PageIndex at 0, this always counts as a change and runs the first
            // query, with FirstLoad set so the total is counted too.
            PageIndex = 1;
        }

        /// <summary>
        /// 搜索框中的数据需要重置
        /// </summary>
        private void Init()
        {
            // Setting 0 calls PageIndexChanged(0), which returns at once. So Init never queries;
            // it only makes the next move to page 1 count as a change.
            PageIndex = default(int);
            FirstLoad = true;
            IsLoadingVisible = false;
            OldSearchedxxmfirstchar = string.Empty;
            Searchedxxmfirstchar = string.Empty;
            OldSearchedXXDMOrXXMC = string.Empty;
            SearchedXXDMOrXXMC = string.Empty;
            Searchxxdmormc = string.Empty;
            Searchxxmcfirstchar = string.Empty;
            dqdms = null;
            lsgxdms = null;
            xxlbdms = null;
            cxfldms = null;
        }

        /// <summary>
        /// 查询学校
        /// </summary>
        private void SearchCommandExecute()
        {
            SearchSchoolinfo();
        }

        /// <summary>
        /// 查询学校代码信息
        /// </summary>
        private void SearchSchoolinfo()
        {
            // Snapshots the live search box values; the Searchxx fields below are what every later
            // page load reads.
            OldSearchedXXDMOrXXMC = this.SearchedXXDMOrXXMC;
            OldSearchedxxmfirstchar = this.Searchedxxmfirstchar;

            Searchxxdmormc = SearchedXXDMOrXXMC;
            Searchxxmcfirstchar = Searchedxxmfirstchar;

            // Makes the next query also refresh SchoolSourceCount for the new filters.
            FirstLoad = true;
            Reload();
        }
        /// <summary>
        /// 重新加载分页信息
        /// </summary>
        private bool Reload()
        {
            // Stepping through 0 makes setting 1 register as a change even when the list is
            // already on page 1. The step to 0 queries nothing. The method always returns true.
            PageIndex = default(int);
            PageIndex = 1;
            // Runs after the query has already cleared FirstLoad. This leaves it true, so the next
            // page or sort change fetches the count once more.
            FirstLoad = true;
            return true;
        }
        /// <summary>
        /// 重新加载当前页
        /// </summary>
        private void Freshen()
        {
            PageIndexChanged(PageIndex);
        }
        /// <summary>
        /// 导出Excel数据
        /// </summary>
        public void OutputExcel()
        {
            // The export runs on a background thread. This outer catch only covers creating and
            // starting the thread; errors inside the thread go to the inner handler.
            try
            {
                Thread thrd = new Thread(() =>
                {
                    try
                    {
                    IsLoadingVisible = true;
                    // Converts the rows currently in SchoolSource, which holds only the loaded
                    // page, not the whole result set.
                    DataTable DtDistrict = SchoolSource.ToDataTable();
                    if (DtDistrict == null) { return; }

                    // Known column names, matched case-insensitively, are renamed to Chinese
                    // headers. Any other column is removed from the table.
                    for (int i = 0; i < DtDistrict.Columns.Count; i++)
                    {
                        DataColumn dc = DtDistrict.Columns[i];
                        switch (dc.ColumnName.ToLower())
                        {
                            case "dqdm":
                                dc.ColumnName = "地区代码";
                                break;
                            case "dqmc":
                                dc.ColumnName = "地区名称";
                                break;
                            case "xxdm":
                                dc.ColumnName = "学校代码";
                                break;
                            case "xxmc":
                                dc.ColumnName = "学校名称";
                                break;
                            case "ver":
                                dc.ColumnName = "版本号";
                                break;
                            case "usingstatus":
                                dc.ColumnName = "在用情况";
                                break;
                            case "xxlbdm":
                                dc.ColumnName = "学校类别代码";
                                break;
                            case "xxlbmc":
                                dc.ColumnName = "学校类别名称";
                                break;
                            case "lsgxdm":
                                dc.ColumnName = "隶属关系代码";
                                break;
                            case "lsgxmc":
                                dc.ColumnName = "隶属关系名称";
                                break;
                            case "cxfldm":
                                dc.ColumnName = "城乡分类代码";
                                break;
                            case "cxflmc":
                                dc.ColumnName = "城乡分类名称";
                                break;
                            default:
                                DtDistrict.Columns.RemoveAt(i);
                                // After RemoveAt the next column moves into index i, so i is
                                // stepped back. With columns xxdm, id, xxmc, removing id at 1 puts
                                // xxmc at 1, and the loop visits it next.
                                i--;
                                break;
                        }
                    }

                    // The name is the current year, the account's region name and region code, and
                    // a fixed suffix, joined with underscores.
                    string filename = string.Format("{0}_{1}_{2}_学校代码", UserContext.Instance.CurrentYear, UserContext.Instance.Account.DQMC, UserContext.Instance.Account.DQDM);

                    // The success dialog appears only when the helper reports success; otherwise
                    // the loading indicator is just hidden.
                    if (GemBoxExcelHelper.ExportToMergedExcel(DtDistrict, string.Empty, filename))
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
                        log.Error("学校代码导出失败", ex);
                    }
                });
                // As a background thread, a running export does not keep the process alive when
                // the application exits.
                thrd.IsBackground = true;
                thrd.Start();
            }
            catch (Exception e)
            {
                IsLoadingVisible = false;
                MessageBox.Show("导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error("学校代码导出失败", e);
            }
            
        }
        /// <summary>
        /// 导出DBF数据
        /// </summary>
        public void ExportDBF()
        {
            // DBF export writes the school code table for the signed-in account's region, not the
            // rows shown in the grid.
            ExportDMB();
        }
        #endregion
        #region DBF

        private void ExportDMB()
        {
            string strFileName = "学校代码表";
            string strDMBTableNo = "XXDM";
            string TableName = null;
            TableName = strFileName;

            // Passed on as total, the number of files expected. One table is written, so it is 1.
            int State = 1;
            string DQDM = UserContext.Instance.Account.DQDM;

            //导出DMB
            ExportDMBDBF(strFileName, strDMBTableNo, DQDM, TableName, State, null);

        }
        /// <summary>
        /// Asks for a folder on the calling thread and returns without exporting if that is
        /// cancelled. It creates the folder if missing, then fetches and writes the table on a
        /// background thread. A non-null ctsExportCompleted replaces the summary dialog.
        /// </summary>
        private void ExportDMBDBF(string DMBTableName, string DMBTableNo, string DQDM, string lstDBFTableNames, int total, Action ctsExportCompleted = null)
        {
            //DMBTableName : 代码表名称
            //DMBTableNo ： 代码表标识
            //ctsExportCompleted : Action

            string strFolderPath = this.GetSavePath();
            if (strFolderPath == null || strFolderPath == string.Empty)
            { return; }
            if (!System.IO.Directory.Exists(strFolderPath))
            {
                System.IO.Directory.CreateDirectory(strFolderPath);
            }

            Thread thrd = new Thread(() =>
            {
                try
                {
                int iErrorSheet = 0;
                int iSuccessSheet = 0;
                WriteDBFfile DBF = new WriteDBFfile();

                //代码数据
                IDALCode idalCode = DALResolver.Instance.Resolve<IDALCode>();
                // Fetches the code table identified by XXDM, filtered by the account's region
                // code.
                System.Data.DataTable dt = idalCode.GetCodeTable("XXDM", UserContext.Instance.Account.DQDM);
                //导出
                dt.TableName = lstDBFTableNames;
                // The table is renamed first, so the file becomes <name>.dbf in the chosen folder,
                // e.g. 学校代码表.dbf. Its column names are read from the table itself.
                if (DBF.SaveDBFfile(System.IO.Path.Combine(strFolderPath, dt.TableName + ".dbf"), dt, DBF.GetDataTableColumnNames(dt), dt.TableName, null))
                {
                    iSuccessSheet++;
                }
                else
                {
                    log.Error(@"地区代码导出DBF出错！");
                    iErrorSheet++;
                }
                // Once the file is written, the table is cleared and disposed and a collection is
                // forced before results are reported.
                dt.Clear();
                dt.Dispose();
                GC.Collect();
                GC.Collect(1);
                if (ctsExportCompleted != null)
                {
                    ctsExportCompleted();
                }
                else
                {
                    // Files counted as neither success nor error are reported as not run. With
                    // total 1 and one write attempt the counts add up to 1, so the plain summary
                    // is shown.
                    if (total > (iSuccessSheet + iErrorSheet))
                    {
                        ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个,{3}个取消未运行。", total, iSuccessSheet, iErrorSheet, total - iSuccessSheet - iErrorSheet));
                    }
                    else
                    {
                        ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个。", total, iSuccessSheet, iErrorSheet));
                    }
                }
                }
                catch (Exception ex)
                {
                    log.Error("学校代码导出DBF出错！", ex);
                    // Errors from fetching or writing end here. The generic message replaces the
                    // summary, and ctsExportCompleted is not called.
                    ShowMsgDlg("导出失败！");
                }
            });
            thrd.IsBackground = true;
            thrd.Start();
        }

        /// <summary>
        /// Shows an OK dialog with a fixed caption; the DBF export uses it for results and
        /// failures.
        /// </summary>
        private void ShowMsgDlg(string msg)
        {
            MessageBox.Show(msg, "提示");
        }
        /// <summary>
        /// 导出保存路径
        /// </summary>
        private string GetSavePath()
        {
            //询问保存的文件夹
            string tmpPath = (System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, @"defaultpath_dcdbf.ini")); //默认保存位置
            System.Windows.Forms.FolderBrowserDialog savedia = new System.Windows.Forms.FolderBrowserDialog();
            // The last chosen folder is kept in defaultpath_dcdbf.ini under the application base
            // directory. When that file has text, the dialog opens at that folder.
            string strPath = FileHelper.GetTxtFileContent(tmpPath);
            if (strPath.Length > 0)
            {
                savedia.SelectedPath = strPath;
            }
            // On OK the choice is written back to the ini file for the next export. On cancel null
            // is returned, which ExportDMBDBF treats as an abort.
            if (savedia.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FileHelper.SetTxtFileContent(tmpPath, savedia.SelectedPath);
            }
            else
            {
                return null;
            }

            // The chosen path is also kept in strsavePath before it is returned.
            strsavePath = savedia.SelectedPath;



            return strsavePath;

        }
        private string strsavePath = string.Empty;

        /// <summary>
        /// Loads one page for a 1-based page number. A number of 0 or below returns false without
        /// querying, which Init and Reload rely on when they set PageIndex to 0.
        /// </summary>
        private bool PageIndexChanged(int PangeIndexinput)
        {
            if (PangeIndexinput <= 0)
                return false;
            // Turns the page into a zero-based row offset, e.g. page 2 with PageSize 500 gives
            // 500.
            int Index = (PangeIndexinput - 1) * PageSize;
            string strSortDirection = "ASC";
            // No chosen direction counts as ascending, so the query always receives either ASC or
            // DESC.
            if (SortMemberDirection == null || SortMemberDirection == ListSortDirection.Ascending)
            {
                strSortDirection = "ASC";
            }
            else
            {
                strSortDirection = "DESC";
            }
            // Shows the loading indicator while the data calls run; it is cleared after the page
            // and any count are stored.
            IsLoadingVisible = true;
            //1. Trim the input text
            if (!string.IsNullOrEmpty(SearchedDQDMOrDQMC))
            {
                // Assigned through the setter, which trims as well and raises the change
                // notification.
                SearchedDQDMOrDQMC = SearchedDQDMOrDQMC.Trim();
            }

            //2. Find active dal solution
            IDALSchool dmol = DALResolver.Instance.Resolve<IDALSchool>();
            // Returns false without loading when the resolver yields null.
            if (dmol == null)
                return false;
            //3. Retrieve data
            SchoolSource = dmol.SelectSchool(dqdms, Searchxxdmormc, Searchxxmcfirstchar, lsgxdms, xxlbdms, cxfldms, Index, PageSize, SortMemberPath, strSortDirection, IsGlobal, SearchedDQDMOrDQMC);

            // The count uses the same filters without offset, size or sort. It runs only on the
            // first load after Load, a search or Reload; paging and sorting reuse the stored
            // total.
            if (FirstLoad)
            {
                SchoolSourceCount = dmol.Count(dqdms, Searchxxdmormc, Searchxxmcfirstchar, lsgxdms, xxlbdms, cxfldms, IsGlobal, SearchedDQDMOrDQMC);
                FirstLoad = false;
            }
            IsLoadingVisible = false;
            return true;
        }


    }
    #endregion
}
