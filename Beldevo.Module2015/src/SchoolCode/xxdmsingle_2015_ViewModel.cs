/*
 * Backs a paged school list that is sorted by the server. Each page change queries IDALSchool on a
 * background thread for one page of rows, and also for the total count while FirstLoad is set.
 * Load resets state, stores the filter arrays and moves to page 1. The search command snapshots
 * the search text and reloads. The sort command records column and direction and requeries the
 * current page. The same filters and sort feed an Excel export of the current page, while the DBF
 * export writes schoolinfo rows for the account's region code to a chosen folder.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using Beldevo.DataAccess.School;
using Beldevo.Model._2015;
using Beldevo.DataAccess;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Beldevo.ExcelSpliter;
using System.Windows;
using DevExpress.Xpf.Grid;
using System.Windows.Controls;
using IxvoLia.CustomControl;
using System.Threading;
using Beldevo.Configuration;
using IxvoLia.Unity;
using log4net;

namespace Beldevo.Module2015.SchoolCode
{
    public class xxdmsingle_2015_ViewModel : ViewModelBase
    {
        #region 字段定义
        /// <summary>
        /// Rows per query. The offset of page n is (n - 1) * PageSize, so with the default 500,
        /// page 3 starts at row 1000.
        /// </summary>
        private int _PageSize = 500;
        /// <summary>
        /// Passed unchanged to every data-layer query and count. Only Setglobal sets it here, and
        /// Init does not reset it.
        /// </summary>
        private bool _IsGlobal;

        /// <summary>
        /// Stays empty until a column header is sorted, and is passed as the sort column to
        /// SelectSchool and SelectSchoolDataTable.
        /// </summary>
        private string _SortMemberPath = string.Empty;

        string OldSearchedXXDMOrXXMC = string.Empty;
        string OldSearchedxxmfirstchar = string.Empty;

        /// <summary>
        /// 首次加载状态
        /// </summary>
        private bool _FirstLoad;

        private bool _BottomCtrlVisible = true;

        /// <summary>
        /// Holds the last folder chosen in GetSavePath; it is written and returned there and read
        /// nowhere else in this class.
        /// </summary>
        private string strsavePath = string.Empty;

        public bool IsGlobal
        {
            get { return _IsGlobal; }
            set
            {
                _IsGlobal = value;
            }
        }


        /// <summary>
        /// 首次加载
        /// </summary>
        public bool FirstLoad
        {
            get { return _FirstLoad; }
            set
            {
                _FirstLoad = value;
            }
        }

        /// <summary>        /// 选择项SelectionMode        /// </summary>
        private System.Windows.Controls.DataGridSelectionMode _SelectionMode;
        public System.Windows.Controls.DataGridSelectionMode SelectionMode
        {
            get { return _SelectionMode; }
            set
            {
                _SelectionMode = value;
                RaisePropertyChanged("SelectionMode");
            }
        }

        /// <summary>        /// 学校信息说列表        /// </summary>
        private ObservableCollection<ModelSchoolInfo> _SchoolSource;
        public ObservableCollection<ModelSchoolInfo> SchoolSource
        {
            get { return _SchoolSource; }
            set
            {
                _SchoolSource = value;
                RaisePropertyChanged("SchoolSource");
            }
        }

        /// <summary>        /// 学校记录条数        /// </summary>
        int _SchoolSourceCount;
        public int SchoolSourceCount
        {
            get { return _SchoolSourceCount; }
            set
            {
                _SchoolSourceCount = value;
                RaisePropertyChanged("SchoolSourceCount");
            }
        }

        /// <summary>
        /// 操作时每页显示行数
        /// </summary>
        public int PageSize
        {
            get { return _PageSize; }
            set
            {
                _PageSize = value;
                RaisePropertyChanged("PageSize");
            }
        }

        /// <summary>        /// 查询页码        /// </summary>
        int _PageIndex;
        public int PageIndex
        {
            get { return _PageIndex; }
            set
            {
                // PageIndexChanged runs before the field is stored, and only when the value
                // differs, so assigning the current page again does not requery. Reload and
                // Freshen depend on this. Values of zero or less still reach PageIndexChanged but
                // start no query.
                if (_PageIndex != value)
                {
                    PageIndexChanged(value);
                }
                _PageIndex = value;
                RaisePropertyChanged("PageIndex");
            }
        }


        /// <summary>
        /// 正在加载状态
        /// </summary>
        bool _IsLoadingVisible;
        public bool IsLoadingVisible
        {
            get { return _IsLoadingVisible; }
            set
            {
                _IsLoadingVisible = value;
                RaisePropertyChanged("IsLoadingVisible");
            }
        }


        /// <summary>
        /// 排序字段名称
        /// </summary>
        public string SortMemberPath
        {
            get { return _SortMemberPath; }
            set
            {
                _SortMemberPath = value;
                RaisePropertyChanged("SortMemberPath");
            }
        }

        /// <summary>        /// 排序方式        /// </summary>
        private System.ComponentModel.ListSortDirection? _SortMemberDirection;
        public System.ComponentModel.ListSortDirection? SortMemberDirection
        {
            get { return _SortMemberDirection; }
            set
            {
                _SortMemberDirection = value;
                RaisePropertyChanged("SortMemberDirection");
            }
        }


        /// <summary>        /// 查询条件：学校代码或学校名称        /// </summary>
        private string _SearchedXXDMOrXXMC;
        public string SearchedXXDMOrXXMC
        {
            get { return _SearchedXXDMOrXXMC; }
            set
            {
                // Non-empty input is trimmed, so " abc " is stored as "abc", while null and empty
                // pass through unchanged. The two filter setters below follow the same rule.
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

        /// <summary> 查询条件：地区代码或地区名称       /// </summary>
        private string _SearchedDQDMOrDQMC;
        public string SearchedDQDMOrDQMC
        {
            get { return _SearchedDQDMOrDQMC; }
            set
            {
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

        /// <summary>        /// 查询条件：学校名称拼音首字母        /// </summary>
        private string _Searchedxxmfirstchar;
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
                RaisePropertyChanged("Searchedxxmfirstchar");
            }
        }

        /// <summary>        /// 当前行位置        /// </summary>
        private int _SelectedPos;
        public int SelectedPos
        {
            get { return _SelectedPos; }
            set
            {
                _SelectedPos = value;
                RaisePropertyChanged("SelectedPos");
            }
        }

        ModelSchoolInfo _SelectedSchool;
        /// <summary>        /// 当前选中行        /// </summary>
        public ModelSchoolInfo SelectedSchool
        {
            get { return _SelectedSchool; }
            set
            {
                _SelectedSchool = value;
                RaisePropertyChanged("SelectedSchool");
            }
        }

        /// <summary>
        /// 是否显示底部的导出按钮，取消、确定按钮
        /// </summary>
        public bool BottomCtrlVisible
        {
            get { return _BottomCtrlVisible; }
            set
            {
                _BottomCtrlVisible = value;
                RaisePropertyChanged("BottomCtrlVisible");
            }
        }

        private RelayCommand _SearchCommand;

        public RelayCommand SearchCommand
        {
            get { return _SearchCommand; }
            set { _SearchCommand = value; }
        }

        private RelayCommand<object> _CommandStringArg;
        public RelayCommand<object> CommandStringArg
        {
            get { return _CommandStringArg; }
            set { _CommandStringArg = value; }
        }
        private RelayCommand<RoutedEventArgs> _SelectChangeCommand;

        public RelayCommand<RoutedEventArgs> SelectChangeCommand
        {
            get { return _SelectChangeCommand; }
            set { _SelectChangeCommand = value; }
        }
        public event Action<object> OnSelectChangeCommandHanlder;  //在控件中声明的事件类型
        private RelayCommand<RoutedEventArgs> _CommandMouseDoubleClick;

        public RelayCommand<RoutedEventArgs> CommandMouseDoubleClick
        {
            get { return _CommandMouseDoubleClick; }
            set { _CommandMouseDoubleClick = value; }
        }
        public event Action<object> OnMouseDoubleClickHandler;  //双击事件

        private RelayCommand<EventArgs> _CommandSorting;

        public RelayCommand<EventArgs> CommandSorting
        {
            get { return _CommandSorting; }
            set { _CommandSorting = value; }
        }
        /// <summary>
        /// The logger is named after the RegionCodeViewModel type, so entries from this class are
        /// logged under that name.
        /// </summary>
        ILog log = LogManager.GetLogger(typeof(Beldevo.Module2015.Region.RegionCodeViewModel));
        #endregion

        #region 构造函数
        public xxdmsingle_2015_ViewModel()
        {
            // Init runs before the commands exist; it sets PageIndex to 0, which starts no query.
            Init();

            SearchCommand = new RelayCommand(SearchCommandExecute);
            SelectChangeCommand = new RelayCommand<RoutedEventArgs>(SelectChangeCommandExecute);
            CommandSorting = new RelayCommand<EventArgs>(CommandSortingExecute);
            CommandMouseDoubleClick = new RelayCommand<RoutedEventArgs>(CommandMouseDoubleClickExecute);
        }
        private void CommandMouseDoubleClickExecute(RoutedEventArgs e)
        {
            // Nothing is raised for null arguments, for a source that is not a DataGrid, or for a
            // grid with no selected row. Otherwise the selected item goes to
            // OnMouseDoubleClickHandler subscribers.
            if (e == null)
            {
                return;
            }
            DataGrid sender = e.Source as DataGrid;
            if (sender == null || sender.SelectedItem == null)
            {
                return;
            }
            if (OnMouseDoubleClickHandler != null)
            {
                OnMouseDoubleClickHandler(sender.SelectedItem);
            }
        }
        private void SelectChangeCommandExecute(RoutedEventArgs ob)
        {
            // Forwards the selected item of the DataGridExtend that raised the event to
            // OnSelectChangeCommandHanlder subscribers, when any are attached.
            DataGridExtend sender = ob.Source as DataGridExtend;
            if (OnSelectChangeCommandHanlder != null)
            {
                OnSelectChangeCommandHanlder(sender.SelectedItem);
            }
        }
        private void CommandSortingExecute(EventArgs e)
        {
            // Only DataGridSortingEventArgs are handled; other argument types are ignored.
            if (e is System.Windows.Controls.DataGridSortingEventArgs)
            {
                System.Windows.Controls.DataGridSortingEventArgs evenArgs = e as System.Windows.Controls.DataGridSortingEventArgs;
                if (evenArgs != null)
                {
                    //自定义排序重写内容
                    evenArgs.Handled = true;
                    // Setting Handled stops the grid's own sorting, so the query reorders the rows
                    // instead. The direction toggles: unsorted or descending becomes ascending,
                    // and ascending becomes descending.
                    if (evenArgs.Column.SortDirection == null || evenArgs.Column.SortDirection == System.ComponentModel.ListSortDirection.Descending)
                    {
                        evenArgs.Column.SortDirection = System.ComponentModel.ListSortDirection.Ascending;
                    }
                    else
                    {
                        evenArgs.Column.SortDirection = System.ComponentModel.ListSortDirection.Descending;
                    }

                    this.SortMemberDirection = evenArgs.Column.SortDirection;
                    this.SortMemberPath = evenArgs.Column.SortMemberPath;

                    // Freshen reruns the current page with the new sort, because assigning
                    // PageIndex its own value would not start a query.
                    this.Freshen();
                }
            }
        }
        #endregion

        #region  自定义方法
        /// <summary>
        /// 设置控件为全局变量控件
        /// </summary>
        public void Setglobal()
        {
            IsGlobal = true;
        }

        /// <summary>
        /// 加载视图数据
        /// </summary>
        public void Load(string[] dqdms = null, short[] lsgxdms = null, short[] xxlbdms = null, short[] cxfldms = null)
        {
            // Init clears the filter arrays and sets PageIndex to 0, so the later assignment of 1
            // always differs and starts a query. The arrays are stored before that assignment
            // because the query thread reads them.
            Init();
            this.dqdms = dqdms;

            this.lsgxdms = lsgxdms;
            this.xxlbdms = xxlbdms;
            this.cxfldms = cxfldms;
            PageIndex = 1;    //点击查询时页码强制到第一页，否则显示结果为空
        }
        string[] dqdms;
        #region 区管理员权限
        short[] lsgxdms;        //隶属关系代码
        short[] xxlbdms;        //学校类别代码
        short[] cxfldms;        //城乡分类代码
        #endregion


        /// <summary>
        /// 初始化数据
        /// </summary>
        private void Init()
        {
            // Resets paging, the count flag and both pairs of search text. SearchedDQDMOrDQMC,
            // SortMemberPath, SortMemberDirection and IsGlobal keep their values.
            this.PageIndex = 0;
            this.FirstLoad = true;
            this.IsLoadingVisible = false;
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
        #region Command 命令


        private void SearchCommandExecute()
        {
            SearchSchoolinfo();
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        private void SearchSchoolinfo()
        {
            // The bound search text is copied into Searchxxdmormc and Searchxxmcfirstchar, which
            // every page query reads, so text typed later has no effect on paging until the next
            // search. The region filter is not copied and is read live at each query.
            OldSearchedXXDMOrXXMC = SearchedXXDMOrXXMC;
            OldSearchedxxmfirstchar = Searchedxxmfirstchar;

            Searchxxdmormc = this.SearchedXXDMOrXXMC;
            Searchxxmcfirstchar = this.Searchedxxmfirstchar;

            this.Reload();
        }

        /// <summary>
        /// 重载
        /// </summary>
        /// <returns></returns>
        private bool Reload()
        {
            // Passing through 0 forces a change to 1 even when page 1 is already shown: the 0
            // starts no query and the 1 does. FirstLoad marks the total count to be queried again.
            PageIndex = 0;
            PageIndex = 1;
            this.FirstLoad = true;

            return true;
        }

        /// <summary>
        /// Code and first-letter filters captured by SearchSchoolinfo and cleared by Init; these,
        /// not the bound Searched properties, go to the data layer.
        /// </summary>
        string Searchxxdmormc = string.Empty;
        string Searchxxmcfirstchar = string.Empty;

        /// <summary>
        /// 刷新
        /// </summary>
        private void Freshen()
        {
            // Calls PageIndexChanged directly with the unchanged page. This reruns the query and
            // leaves FirstLoad as it is, so the stored total is kept once it has been cleared.
            this.PageIndexChanged(this.PageIndex);
        }


        /// <summary>        /// 导出excel        /// </summary>
        public void OutputExcel()
        {
            // The export runs on a background thread. The outer catch covers only creating and
            // starting the thread; errors raised inside it reach the inner catch, which logs them.
            try
            {
                new Thread(() =>
                {
                    try
                    {
                    IsLoadingVisible = true;

                    IDALSchool dalShoolInfo = DALResolver.Instance.Resolve<IDALSchool>();
                    if (dalShoolInfo == null)
                    {
                        return;
                    }

                    // Uses the grid's offset, page size, sort and filters, so only the current
                    // page is exported. For example, page 2 with 500 rows exports from offset 500.
                    int currentindex = (this.PageIndex - 1) * this.PageSize;
                    string strOrder = string.Empty;
                    if (SortMemberDirection.HasValue)
                    {
                        // Any direction other than ListSortDirection.Ascending maps to DESC.
                        strOrder = SortMemberDirection == ListSortDirection.Ascending ? "ASC" : "DESC";
                    }
                    else
                    {
                        strOrder = "ASC";
                    }

                    DataTable dtExport = dalShoolInfo.SelectSchoolDataTable(dqdms, Searchxxdmormc, Searchxxmcfirstchar,
                        lsgxdms, xxlbdms, cxfldms, currentindex, this.PageSize, this.SortMemberPath, strOrder, this.IsGlobal);

                    if (dtExport == null)
                    {
                        return;
                    }
                    // The loading flag is cleared on both outcomes of ExportToMergedExcel, and the
                    // completion message appears only when it returns true.
                    if (GemBoxExcelHelper.ExportToMergedExcel(dtExport, string.Empty, null))
                    {
                        IsLoadingVisible = false;
                        MessageBox.Show("导出完成！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                    }
                    else
                    {
                        IsLoadingVisible = false;
                    }
                    }
                    catch (Exception ex)
                    {
                        IsLoadingVisible = false;
                        MessageBox.Show("导出失败！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        log.Error("学校代码导出失败", ex);
                    }
                }) { IsBackground = true }.Start();
            }
            catch (Exception)
            {
                IsLoadingVisible = false;
                MessageBox.Show("导出失败！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }
        }
        public void ExportDBF()
        {
            ExportDMB();
        }
        /// <summary>
        /// 导出代码表dmb
        /// </summary>
        private void ExportDMB()
        {
            // A single table is exported, so total is 1. The region code comes from
            // UserContext.Instance.Account and limits the rows written.
            string DMTableName = "学校代码表";
            string DMTableNo = "XXDM";
            string lstdbfTableNames = null;
            lstdbfTableNames = DMTableName;
            int total = 1;
            string DQDM = Beldevo.Configuration.UserContext.Instance.Account.DQDM;
            ExportDMBDBF(DMTableName, DMTableNo, DQDM, lstdbfTableNames, total);
        }
        private void ExportDMBDBF(string DMBTableName, string DMBTableNo, string DQDM, string lstDBFTableNames, int total, Action ctsExportCompleted = null)
        {
            // A cancelled folder dialog returns null and ends the export before any query or
            // thread starts. A folder that does not exist is created.
            string strFolderPath = GetSavePath();
            if (strFolderPath == null || strFolderPath == String.Empty)
            {
                return;
            }
            if (!Directory.Exists(strFolderPath))
            {
                Directory.CreateDirectory(strFolderPath);
            }
            // When DQDM equals "00", all schoolinfo rows are selected with no ordering. Otherwise,
            // rows whose dqdm starts with DQDM are selected with single quotes doubled, so DQDM
            // "32" gives where dqdm like '32%' order by DQDM ASC. A null DQDM yields like '%'.
            string SqlQuery = string.Format("select * from schoolinfo {0}", DQDM != "00" ? " where dqdm like '" + (DQDM == null ? null : DQDM.Replace("'", "''")) + "%' order by DQDM ASC" : "");
            new System.Threading.Thread(() =>
            {
                try
                {
                int failed = 0;
                int success = 0;
                Beldevo.Module2015.Region.WriteDBFfile writeDBFfile = new Beldevo.Module2015.Region.WriteDBFfile();
                DataTable dtSource = writeDBFfile.GetDataTableDMB(SqlQuery);
                dtSource.TableName = lstDBFTableNames;
                // The file is named after the table name passed in, with a .dbf extension, inside
                // the chosen folder.
                bool bRet = writeDBFfile.SaveDBFfile(Path.Combine(strFolderPath, dtSource.TableName + ".dbf"), dtSource,
                writeDBFfile.GetDataTableColumnNames(dtSource), dtSource.TableName, null);
                // A failed write is logged and counted, and the summary still follows.
                if (!bRet)
                {
                    log.Error("地区代码导出DBF出错！");
                    failed++; //打印错误日志，继续压缩
                }
                else
                {
                    success++;
                }
                dtSource.Clear();
                dtSource.Dispose();
                GC.Collect();
                GC.Collect(1);
                // A completion callback, when given, replaces the summary message; ExportDMB
                // passes none.
                if (ctsExportCompleted != null)
                {
                    ctsExportCompleted();
                    return;
                }
                // Files not processed are reported as not run. With total 1 and the one file
                // either written or failed, the second message is used, for example 1 succeeded
                // and 0 failed.
                if (total > (success + failed))
                {
                    ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个,{3}个取消未运行。", total, success, failed, total - success - failed));
                }
                else
                {
                    ShowMsgDlg(string.Format("总计导出{0}个文件：成功{1}个，失败{2}个。", total, success, failed));
                }
                }
                catch (Exception ex)
                {
                    // Any exception in the thread, including one from GetDataTableDMB, is logged
                    // and shown as a failure message.
                    log.Error("学校代码导出DBF出错！", ex);
                    ShowMsgDlg("导出失败！");
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 显示消息框
        /// </summary>
        /// <param name="msg"></param>
        private void ShowMsgDlg(string msg)
        {
            System.Windows.MessageBox.Show(msg, "提示");
        }
        /// <summary>
        /// 获取保存路径
        /// </summary>
        /// <returns></returns>
        private string GetSavePath()
        {
            // The last chosen folder is kept in defaultpath_dcdbf.ini in the application base
            // directory. A non-empty value preselects it in the dialog, and an OK result writes
            // the new choice back. Any other dialog result returns null, which callers treat as
            // cancel.
            string DefaultPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "defaultpath_dcdbf.ini");
            System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
            string strReadtxt = IxvoLia.Common.FileHelper.GetTxtFileContent(DefaultPath);
            if (strReadtxt.Length > 0)
            {
                dlg.SelectedPath = strReadtxt;
            }

            System.Windows.Forms.DialogResult result = dlg.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                IxvoLia.Common.FileHelper.SetTxtFileContent(DefaultPath, dlg.SelectedPath);
            }
            else
            {
                return null;
            }

            strsavePath = dlg.SelectedPath;
            return strsavePath;
        }

        /// <summary>
        /// 页码改变
        /// </summary>
        /// <param name="PangeIndexinput"></param>
        private bool PageIndexChanged(int PangeIndexinput)
        {
            // A page number of zero or less starts no query and returns false, which lets Reload
            // and Init pass through 0.
            if (PangeIndexinput <= 0)
            {
                return false;
            }

            // Row offset: page 1 starts at 0, and page 4 with 500 rows starts at 1500.
            int CurrentIndex = (PangeIndexinput - 1) * this.PageSize;
            string strOrder = "ASC";
            if (SortMemberDirection.HasValue)
            {
                strOrder = SortMemberDirection == ListSortDirection.Ascending ? "ASC" : "DESC";
            }
            else
            {
                strOrder = "ASC";
            }
            // The query runs on a background thread, and the method returns true once the thread
            // starts, not when data arrives. SchoolSource and the loading flag are set from that
            // thread.
            new System.Threading.Thread(() =>
            {
                try
                {
                IsLoadingVisible = true;

                // The region filter is trimmed here as well as in its setter. It goes to
                // SelectSchool and to Count, so the total matches the filtered rows.
                if (!string.IsNullOrEmpty(this.SearchedDQDMOrDQMC))
                {
                    this.SearchedDQDMOrDQMC = this.SearchedDQDMOrDQMC.Trim();
                }

                //查询当前页信息                
                IDALSchool dalShoolInfo = DALResolver.Instance.Resolve<IDALSchool>();
                if (dalShoolInfo == null)
                {
                    return;
                }
                this.SchoolSource = dalShoolInfo.SelectSchool(dqdms, Searchxxdmormc, Searchxxmcfirstchar,
                   lsgxdms, xxlbdms, cxfldms, CurrentIndex, this.PageSize, this.SortMemberPath, strOrder, this.IsGlobal, SearchedDQDMOrDQMC);
                // The total is queried only while FirstLoad is set, and FirstLoad is then cleared,
                // so later page changes and Freshen keep the earlier count.
                if (FirstLoad)
                {
                    this.SchoolSourceCount = dalShoolInfo.Count(dqdms, Searchxxdmormc, Searchxxmcfirstchar,
                   lsgxdms, xxlbdms, cxfldms, this.IsGlobal, SearchedDQDMOrDQMC);
                    FirstLoad = false;
                }
                IsLoadingVisible = false;
                }
                catch (Exception ex)
                {
                    IsLoadingVisible = false;
                    log.Error("学校代码加载失败", ex);
                }
            }) { IsBackground = true }.Start();

            return true;
        }
        #endregion
        #endregion
    }
}
