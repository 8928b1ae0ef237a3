/*
 * Backs a paged, sortable list of schools with search filters and two export paths, one to Excel
 * and one to DBF. Setting PageIndex to a new value calls PageIndexChanged. That method queries the
 * school data service on a background thread for one page of rows, and also for the total count
 * while FirstLoad is true. Load, the search command and column sorting all end in that query path.
 * Filters set by Load, and search text copied by the search command, are kept in fields that every
 * query reads, so they stay fixed across page changes. The Excel export runs in the background and
 * toggles IsLoadingVisible, while the DBF export asks for a folder first and then writes on a
 * background thread.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Controls;
using System.Windows.Forms;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Configuration;
using IxvoLia.CustomControl;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Code;
using Beldevo.Year_2017_Rep.DataAccess.School;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.Module;
using IxvoLia.Unity;
using Beldevo.Year_2017_Rep.View.dqdm;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using log4net;
using Binding = System.Windows.Data.Binding;
using DataGrid = System.Windows.Controls.DataGrid;
using DataGridColumn = System.Windows.Controls.DataGridColumn;
using MenuItem = System.Windows.Controls.MenuItem;
using MessageBox = System.Windows.MessageBox;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.ComponentModel;
using FileHelper = IxvoLia.Common.FileHelper;

namespace Beldevo.Year_2017_Rep.View.xxdm
{
    /// <summary>
    /// Holds the current page of schools and the filter state; the view binds to its properties and
    /// commands, and owners can subscribe to the selection and double-click events to receive the
    /// selected row.
    /// </summary>
    public class xxdmsingle_2015_ViewModel : ViewModelBase
    {

        /// <summary>
        /// Filter arrays set by Load and passed to every page query and count query; Load documents
        /// null, as left by Init, as meaning no filter for that field.
        /// </summary>
        private short[] lsgxdms;
        private short[] xxlbdms;
        private short[] cxfldms;
        /// <summary>
        /// Passed to both the page query and the count query; Init does not clear it, so once
        /// Setglobal has been called it stays on across later Load calls.
        /// </summary>
        private bool _IsGlobal = false;
        string[] dqdms;

        private ILog log = LogManager.GetLogger(typeof(DqdmViewModel_2015));

        #region 属性
        /// <summary>
        /// 是否统计处获取（决定是否有统计处专用的列,另外，统计处才能只读显示其他数据报。）
        /// </summary>
        public bool IsGlobal
        {
            get
            {
                return _IsGlobal;
            }
            set
            {
                _IsGlobal = value;
            }
        }

        /// <summary>
        /// 是否是第一次加载，因为选择“行末”加载的时候，要多次加载datagrid,所以用数据源是否为null(是否为第一次加载)来判断
        /// </summary>
        private bool _FirstLoad;
        /// <summary>
        /// Read by the query thread: while it is true the thread also asks for the total count and
        /// then sets it to false, so later page changes keep the earlier SchoolSourceCount.
        /// </summary>
        public bool FirstLoad
        {
            get
            {
                return _FirstLoad;
            }
            set
            {
                _FirstLoad = value;
            }
        }

        private DataGridSelectionMode _SelectionMode;
        /// <summary>
        /// 选择模式
        /// </summary>
        public DataGridSelectionMode SelectionMode
        {
            get { return _SelectionMode; }
            set { _SelectionMode = value; RaisePropertyChanged("SelectionMode"); }
        }
        private ObservableCollection<ModelSchoolInfo> _SchoolSource;
        public ObservableCollection<ModelSchoolInfo> SchoolSource
        {
            get { return _SchoolSource; }
            set { _SchoolSource = value; RaisePropertyChanged("SchoolSource"); }
        }

        private int _SchoolSourceCount;
        /// <summary>
        /// 数据源数量
        /// </summary>
        public int SchoolSourceCount
        {
            get { return _SchoolSourceCount; }
            set { _SchoolSourceCount = value; RaisePropertyChanged("SchoolSourceCount"); }
        }

        /// <summary>
        /// Rows per page; with the default of 500, page 3 starts at row offset (3 - 1) * 500 =
        /// 1000.
        /// </summary>
        private int _PageSize = 500;
        public int PageSize
        {
            get { return _PageSize; }
            set { _PageSize = value; RaisePropertyChanged("PageSize"); }
        }
        private int _PageIndex;
        /// <summary>
        /// 当前页是第几页
        /// </summary>
        public int PageIndex
        {
            get { return _PageIndex; }
            set
            {

                // The query starts before the field is updated, and only when the value differs,
                // so assigning the current page again does nothing; Reload assigns 0 and then 1 to
                // get past this, and PageIndexChanged rejects 0 without querying.
                if (_PageIndex != value)
                {
                    PageIndexChanged(value);
                }

                _PageIndex = value; RaisePropertyChanged("PageIndex");
            }
        }
        private bool _IsLoadingVisible;
        /// <summary>
        /// datagrid是否显示加载控制
        /// </summary>
        public bool IsLoadingVisible
        {
            get { return _IsLoadingVisible; }
            set { _IsLoadingVisible = value; RaisePropertyChanged("IsLoadingVisible"); }
        }

        private string _SortMemberPath = string.Empty;
        public string SortMemberPath
        {
            get { return _SortMemberPath; }
            set { _SortMemberPath = value; RaisePropertyChanged("SortMemberPath"); }
        }
        private ListSortDirection? _SortMemberDirection;
        public ListSortDirection? SortMemberDirection
        {
            get { return _SortMemberDirection; }
            set { _SortMemberDirection = value; RaisePropertyChanged("SortMemberDirection"); }
        }

        private string _SearchedXXDMOrXXMC;
        /// <summary>
        /// 用于查询学校代码或者学校名称
        /// </summary>
        public string SearchedXXDMOrXXMC
        {
            get { return _SearchedXXDMOrXXMC; }
            set
            {
                // Non-empty input is trimmed; null and empty values are stored unchanged. The
                // typed text only reaches a query after the search command copies it into
                // Searchxxdmormc.
                if (value != null && value != string.Empty)
                {
                    _SearchedXXDMOrXXMC = value.Trim();
                }
                else
                {
                    _SearchedXXDMOrXXMC = value;
                }
                RaisePropertyChanged("SearchedXXDMOrXXMC");
            }
        }

        private string _SearchedDQDMOrDQMC;
        /// <summary>
        /// 用于查询地区代码或者地区名称
        /// </summary>
        public string SearchedDQDMOrDQMC
        {
            get { return _SearchedDQDMOrDQMC; }
            set
            {
                // Trimmed like the school search text, but this value is read directly by each
                // query, so a change applies at the next page load without running the search
                // command.
                if (value != null && value != string.Empty)
                {
                    _SearchedDQDMOrDQMC = value.Trim();
                }
                else
                {
                    _SearchedDQDMOrDQMC = value;
                }
                RaisePropertyChanged("SearchedDQDMOrDQMC");
            }
        }

        private string _Searchedxxmfirstchar;
        /// <summary>
        /// 用于查询学校名称.首字母
        /// </summary>
        public string Searchedxxmfirstchar
        {
            get { return _Searchedxxmfirstchar; }
            set
            {
                // Same trimming rule; the search command copies it into Searchxxmcfirstchar before
                // any query uses it.
                if (value != null && value != string.Empty)
                {
                    _Searchedxxmfirstchar = value.Trim();
                }
                else
                {
                    _Searchedxxmfirstchar = value;
                }
                RaisePropertyChanged("Searchedxxmfirstchar");
            }
        }

        private int _SelectedPos;
        /// <summary>
        /// 选择的项的索引
        /// </summary>
        public int SelectedPos
        {
            get { return _SelectedPos; }
            set { _SelectedPos = value; RaisePropertyChanged("SelectedPos"); }
        }

        private ModelSchoolInfo _SelectedSchool;
        /// <summary>
        /// 选择的项
        /// </summary>
        public ModelSchoolInfo SelectedSchool
        {
            get { return _SelectedSchool; }
            set { _SelectedSchool = value; RaisePropertyChanged("SelectedSchool"); }
        }

        private bool _BottomCtrlVisible = true;
        /// <summary>
        /// BottomCtrlVisible
        /// </summary>
        public bool BottomCtrlVisible
        {
            get { return _BottomCtrlVisible; }
            set { _BottomCtrlVisible = value; RaisePropertyChanged("BottomCtrlVisible"); }
        }

        #endregion

        #region 命令

        private RelayCommand _SearchCommand;
        public RelayCommand SearchCommand
        {
            get { return _SearchCommand; }
            set { _SearchCommand = value; }
        }

        private RelayCommand<RoutedEventArgs> _SelectChangeCommand;
        public RelayCommand<RoutedEventArgs> SelectChangeCommand
        {
            get { return _SelectChangeCommand; }
            set { _SelectChangeCommand = value; }
        }

        public event Action<object> OnSelectChangeCommandHanlder;

        private RelayCommand<RoutedEventArgs> _CommandMouseDoubleClick;
        public RelayCommand<RoutedEventArgs> CommandMouseDoubleClick
        {
            get { return _CommandMouseDoubleClick; }
            set { _CommandMouseDoubleClick = value; }
        }

        public event Action<object> OnMouseDoubleClickHandler;

        public RelayCommand<object> CommandStringArg { get; set; }

        private RelayCommand<EventArgs> _CommandSorting;
        public RelayCommand<EventArgs> CommandSorting
        {
            get { return _CommandSorting; }
            set { _CommandSorting = value; }
        }
        #endregion

        public xxdmsingle_2015_ViewModel()
        {
            Init();

            SearchCommand = new RelayCommand(SearchCommandExecute);

            SelectChangeCommand = new RelayCommand<RoutedEventArgs>(SelectChangeCommandExecute);

            CommandSorting = new RelayCommand<EventArgs>(CommandSortingExecute);

            CommandMouseDoubleClick = new RelayCommand<RoutedEventArgs>(CommandMouseDoubleClickExecute);
        }
        /// <summary>
        /// Forwards the selected row to OnMouseDoubleClickHandler; it returns quietly when there
        /// are no event args, when the source is not a DataGrid, or when nothing is selected.
        /// </summary>
        private void CommandMouseDoubleClickExecute(RoutedEventArgs e)
        {
            if(e==null)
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
        /// 选择项改变
        /// </summary>
        /// <param name="ob"></param>
        private void SelectChangeCommandExecute(RoutedEventArgs ob)
        {
            // The source is expected to be a DataGridExtend; its selected item, which can be null,
            // is passed to the subscribers.
            var dg = ob.Source as DataGridExtend;
            if (OnSelectChangeCommandHanlder != null)
            {
                OnSelectChangeCommandHanlder(dg.SelectedItem);
            }
        }

        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="e"></param>
        private void CommandSortingExecute(EventArgs e)
        {
            if (e is DataGridSortingEventArgs)
            {
                DataGridSortingEventArgs dgv = e as DataGridSortingEventArgs;
                if (dgv != null)
                {
                    // Marking the event as handled stops the grid's own in-memory sort, because
                    // the ordering is applied by the data query instead.
                    dgv.Handled = true;
                    // The direction toggles: a column already sorted descending becomes ascending,
                    // and an unsorted or ascending column becomes descending, so the first click
                    // on a column sorts it descending.
                    if (dgv.Column.SortDirection.HasValue && dgv.Column.SortDirection == ListSortDirection.Descending)
                    {
                        dgv.Column.SortDirection = ListSortDirection.Ascending;
                    }
                    else
                    {
                        dgv.Column.SortDirection = ListSortDirection.Descending;
                    }

                    this.SortMemberDirection = dgv.Column.SortDirection;
                    this.SortMemberPath = dgv.Column.SortMemberPath;

                    // Reloads the current page in the new order without resetting PageIndex; the
                    // total is counted again only if FirstLoad is still true.
                    Freshen();
                }
            }
        }

        /// <summary>
        /// 统计处调用
        /// </summary>
        public void Setglobal()
        {
            IsGlobal = true;
        }

        /// <summary>
        /// 加载数据（可经参数设定加载筛选,传参为null表示不设定查询。）
        /// </summary>
        public void Load(string[] dqdms = null, short[] lsgxdms = null, short[] xxlbdms = null, short[] cxfldms = null)
        {
            // Resets paging, search text and filters first; the filters are then replaced by the
            // arguments, where null means no filter.
            Init();
            this.dqdms = dqdms;
            this.lsgxdms = lsgxdms;
            this.xxlbdms = xxlbdms;
            this.cxfldms = cxfldms;
            // Init left PageIndex at 0, so setting 1 always counts as a change and starts the
            // query thread with FirstLoad true, which refreshes the count as well.
            PageIndex = 1;//重启查询
        }

        private void Init()
        {
            // Assigning 0 can call PageIndexChanged(0), which returns at once, so Init itself
            // never queries.
            PageIndex = 0;
            FirstLoad = true;
            IsLoadingVisible = false;
            OldSearchedxxmfirstchar = string.Empty;
            this.Searchedxxmfirstchar = string.Empty;
            OldSearchedXXDMOrXXMC = string.Empty; ;
            this.SearchedXXDMOrXXMC = string.Empty; ;
            Searchxxdmormc = string.Empty;
            this.Searchxxmcfirstchar = string.Empty;
            this.dqdms = null;
            this.lsgxdms = null;
            this.xxlbdms = null;
            this.cxfldms = null;
        }

        /// <summary>
        /// Snapshots of the search text taken by SearchSchoolinfo; the query thread reads these
        /// rather than the bound properties, so editing the search box alone does not change the
        /// paged results.
        /// </summary>
        private string Searchxxdmormc = string.Empty;
        private string Searchxxmcfirstchar=string.Empty;
        private string OldSearchedXXDMOrXXMC = string.Empty;
        private string OldSearchedxxmfirstchar = string.Empty;
        private void SearchCommandExecute()
        {
            SearchSchoolinfo();
        }

        private void SearchSchoolinfo()
        {
            OldSearchedXXDMOrXXMC = SearchedXXDMOrXXMC;
            OldSearchedxxmfirstchar = Searchedxxmfirstchar;

            Searchxxdmormc = SearchedXXDMOrXXMC;
            Searchxxmcfirstchar = Searchedxxmfirstchar;

             // FirstLoad is set before Reload so that the new search also reads the total count
             // again.
             FirstLoad = true;
             Reload();
        }

        /// <summary>
        /// 加载指定数据
        ///并返回是否加载成功
        /// </summary>
        /// <returns></returns>
        private bool Reload()
        {
            // Setting 0 and then 1 makes the second assignment differ even when the grid is
            // already on page 1, so the first page is always queried again.
            PageIndex = 0;
            PageIndex = 1;
            FirstLoad = true;
            return true;
        }

        /// <summary>
        /// 刷新数据源
        /// </summary>
        private void Freshen()
        {
            // Queries the page number currently held again, going around the PageIndex setter,
            // which would ignore an unchanged value.
            PageIndexChanged(PageIndex);
        }

        /// <summary>
        /// 输出当前数据集到Excel文件
        /// </summary>
        public void OutputExcel()
        {
            try
            {
                // The export runs on a background thread. The catch below covers creating and
                // starting the thread; failures inside it are caught within the thread.
                System.Threading.Thread th = new System.Threading.Thread((System.Threading.ThreadStart)delegate()
                {
                    try
                    {
                    // Only the rows of the current page held in SchoolSource are exported, not the
                    // whole filtered result.
                    IsLoadingVisible = true;
                    DataTable dt = SchoolSource.ToDataTable();
                    if (dt == null)
                        return;

                    // Known column names, matched without regard to case, are renamed to Chinese
                    // headers, and every other column is removed from the exported table.
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        var dc = dt.Columns[i];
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
                                // RemoveAt shifts the later columns down by one, so i-- makes the
                                // loop examine the column that has moved into position i.
                                dt.Columns.RemoveAt(i);
                                i--;
                                break;
                        }
                    }

                    // The file name joins the current year, the account's region name, the
                    // account's region code and a fixed label with underscores.
                    string filename = string.Format("{0}_{1}_{2}_{3}", UserContext.Instance.CurrentYear, UserContext.Instance.Account.DQMC, UserContext.Instance.Account.DQDM, "学校代码");
                    // Only a true result shows the completion message; a false result just hides
                    // the loading overlay.
                    if (GemBoxExcelHelper.ExportToMergedExcel(dt, string.Empty, filename))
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
                        log.Error("学校代码导出失败", ex);
                    }

                });
                // A background thread does not keep the process alive at exit if the export has
                // not finished.
                th.IsBackground = true;
                th.Start();
            }
            catch (Exception e)
            {

                IsLoadingVisible = false;
                System.Windows.MessageBox.Show("导出失败！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                log.Error("学校代码导出失败", e);
            }

        }
        /// <summary>
        /// 导出为DBF文件
        /// </summary>
        public void ExportDBF()
        {
            ExportDMB();
        }
        #region 私有方法


        /// <summary>
        /// 导出为DBF文件
        /// </summary>
        private void ExportDMB()
        {
            // The display name becomes both the DBF table name and the file name, and XXDM selects
            // which code table the data service returns; one file is expected, so total is 1.
            string DMBTableName = "学校代码表";
            string DMBTableNo = "XXDM";
            string dbfTableName = null;
            dbfTableName = DMBTableName;

            int total = 1;//DBF文件导出数量
            string DQDM = UserContext.Instance.Account.DQDM;

            ExportDMBDBF(DMBTableName, DMBTableNo, DQDM, dbfTableName, total);
        }
        string strsavePath = string.Empty;
        /// <summary>
        /// The folder is chosen on the calling thread because that step shows a dialog; only
        /// fetching and writing the data move to the background thread.
        /// </summary>
        private void ExportDMBDBF(string DMBTableName, string DMBTableNo, string DQDM,
            string lstDBFTableNames,
            int total, Action ctsExportCompleted = null)
        {
            string strFolderPath = GetSavePath();
            // A cancelled dialog gives null, which ends the export before any folder or file is
            // created.
            if (strFolderPath == null || strFolderPath == string.Empty)
                return;
            if (!Directory.Exists(strFolderPath))
            {
                Directory.CreateDirectory(strFolderPath);
            }
            System.Threading.Thread th = new System.Threading.Thread((System.Threading.ThreadStart)delegate()
            {

                int count = 0;
                int countOK = 0;
                #region 该界面的代码

                try
                {
                WriteDBFfile obj = new WriteDBFfile();
                IDALCode codeSevice = DALResolver.Instance.Resolve<IDALCode>();
                DataTable dtOfDBF = codeSevice.GetCodeTable(DMBTableNo, UserContext.Instance.Account.DQDM);
                dtOfDBF.TableName = lstDBFTableNames;
                // Writes <folder>\<table name>.dbf, here 学校代码表.dbf, using the table's own column
                // names.
                bool result = obj.SaveDBFfile(Path.Combine(strFolderPath, dtOfDBF.TableName+".dbf"), dtOfDBF, obj.GetDataTableColumnNames(dtOfDBF), dtOfDBF.TableName);

                if (!result)
                {
                    log.Error("地区代码导出DBF出错！");
                    count++;
                }
                else
                {
                    countOK++;
                }
                dtOfDBF.Clear();
                dtOfDBF.Dispose();
                System.GC.Collect();
                System.GC.Collect(1);

                // When a completion callback is supplied, the caller is notified instead and no
                // summary dialog is shown.
                if (ctsExportCompleted != null)
                {
                    ctsExportCompleted();
                    return;
                }
                // With total 1 and exactly one attempt, countOK + count is 1, so the second
                // message is shown, for example 1 file with 1 success and 0 failures; the first
                // form appears only when fewer files were attempted than total.
                if (total > countOK + count)
                {
                    ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个,{3}个取消未运行。", total, countOK, count, total - countOK - count));
                }
                else
                {
                    ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个。", total, countOK, count));
                }
                }
                catch (Exception ex)
                {
                    // Any error while fetching or writing is logged and reported with a generic
                    // failure message.
                    log.Error("学校代码导出DBF出错！", ex);
                    ShowMsgDlg("导出失败！");
                }

                #endregion
            });

            th.IsBackground = true;
            th.Start();
        }

        private void ShowMsgDlg(string msg)
        {
            MessageBox.Show(msg, "提示");
        }


        /// <summary>
        /// 获得DBF文件保存路径
        /// </summary>
        /// <returns>返回文件保存路径,文件名等信息</returns>
        private string GetSavePath()
        {
            // The last chosen folder is remembered in an ini file next to the application and is
            // preselected in the dialog.
            string defaultpath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "defaultpath_dcdbf.ini");
            FolderBrowserDialog FBD = new FolderBrowserDialog();
            string txtccontent = FileHelper.GetTxtFileContent(defaultpath);
            if (txtccontent.Length > 0)
            {
                FBD.SelectedPath = txtccontent;
            }
            DialogResult result = FBD.ShowDialog();
            // Only an OK result saves the new folder back to the ini file; any other result
            // returns null, which ExportDMBDBF treats as a cancel.
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                FileHelper.SetTxtFileContent(defaultpath, FBD.SelectedPath);
            }
            else
            {
                return null;
            }
            strsavePath = FBD.SelectedPath;
            return strsavePath;
        }

        #endregion

        /// <summary>
        /// Returns false without querying for page numbers below 1; otherwise it starts the load
        /// thread and returns true at once, before any data has arrived.
        /// </summary>
        private bool PageIndexChanged(int PangeIndexinput)
        {
            if (PangeIndexinput <= 0)
            {
                return false;
            }
            // Zero-based offset of the page's first row: page 1 gives 0, and page 2 with 500 rows
            // per page gives 500.
            int RowIndex = (PangeIndexinput - 1) * PageSize;

            // The order defaults to ascending when no column has been sorted; the offset and the
            // order are worked out before the thread starts.
            string strOrder = "ASC";
            if (this.SortMemberDirection.HasValue)
            {
                strOrder = this.SortMemberDirection == ListSortDirection.Ascending ? "ASC" : "DESC";
            }

            //异步线程
            System.Threading.Thread th = new System.Threading.Thread((System.Threading.ThreadStart)delegate()
            {
                try
                {
                //1.使用loading效果蒙蔽界面加载
                IsLoadingVisible = true;
                if (!string.IsNullOrEmpty(this.SearchedDQDMOrDQMC))
                {
                    this.SearchedDQDMOrDQMC = this.SearchedDQDMOrDQMC.Trim();
                }
                //2.依据查询请求查询出结果数量
                IDALSchool schoolser = DALResolver.Instance.Resolve<IDALSchool>();
                // When no school data service can be resolved, the thread stops before querying.
                if (schoolser == null)
                {
                    return;
                }
                // Fetches one page using the filters, the snapshotted search text, the offset, the
                // page size, the sort column and order, the IsGlobal flag and the region search
                // text; the result replaces SchoolSource as a whole.
                SchoolSource = schoolser.SelectSchool(dqdms, Searchxxdmormc, Searchxxmcfirstchar, lsgxdms, xxlbdms, cxfldms, RowIndex, PageSize, this.SortMemberPath, strOrder, this.IsGlobal, this.SearchedDQDMOrDQMC, Beldevo.Year_2017_Rep.Model.Enums.SchoolTypeOptions.None);
                // The total is counted only on the first load after Load or a search, using the
                // same filters but no paging or ordering.
                if (FirstLoad)
                {
                    int total = schoolser.Count(dqdms, Searchxxdmormc, Searchxxmcfirstchar, lsgxdms, xxlbdms, cxfldms,this.IsGlobal,this.SearchedDQDMOrDQMC, Beldevo.Year_2017_Rep.Model.Enums.SchoolTypeOptions.None);
                    SchoolSourceCount = total;
                    FirstLoad = false;
                }

                //5.取消loading效果
                IsLoadingVisible = false;
                }
                catch (Exception ex)
                {
                    // Any query error hides the overlay and is logged; if the page query itself
                    // fails, SchoolSource keeps its previous value.
                    IsLoadingVisible = false;
                    log.Error("学校代码加载失败", ex);
                }

            });
            // A background thread, so a pending query does not keep the process alive at exit.
            th.IsBackground = true;
            th.Start();
            return true;
        }

    }
}
