/*
 * Backs a paged, sortable, multi-select list of schools for a WPF DataGrid. Changing PageIndex to
 * a new positive value starts a background thread. That thread asks the IDALSchool resolved from
 * DALResolver for one page and replaces SchoolSource. The query uses the filter arrays from Load,
 * the committed search strings, the sort column and direction, and the global flag. Each school's
 * Check change is mirrored into SelectedSchools, which survives page changes and is used to
 * re-check matching rows on every newly loaded page. Search and sort reload by touching PageIndex
 * or by calling PageIndexChanged directly, and OutputExcel exports the current page with the same
 * query.
 */
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.School;
using IxvoLia.Model;
using IxvoLia.Unity;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using log4net;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using GemBox.Spreadsheet;

namespace IxvoLia.View.SchoolCode
{
    public class SchoolMultiViewModel : ViewModelBase
    {
        #region 字段

        ILog log = LogManager.GetLogger(typeof(SchoolMultiViewModel));
        /// <summary>
        /// 表示是否为全局单位，比如在表样配置模块使用，在这里用到包含历史数据
        /// </summary>
        private bool global = false;
        /// <summary>
        /// Region codes passed to every DAL query; null unless Load was given some, and Init resets
        /// it together with the three short arrays below.
        /// </summary>
        private string[] dqdms;
        private DataGridSelectionMode _SelectionMode = DataGridSelectionMode.Extended;

        private bool _FirstLoad;
        private ObservableCollection<ModelSchoolInfo> _SchoolSource;
        private int _SchoolSourceCount;
        private int _PageSize = 500;
        private int _PageIndex;
        private bool _IsLoadingVisible;
        private string _SortMemberPath;

        private ListSortDirection? _SortMemberDirection;
        private bool _BottomCtrlVisible = true;

        /// <summary>
        /// 单位代码 & 单位名称 查询
        /// </summary>
        private string _SearchedXXDMOrXXMC;
        /// <summary>
        /// 院校列表 查询
        /// </summary>
        private string _Searchedxxmfirstchar;
        private string OldSearchedXXDMOrXXMC = string.Empty;
        private string OldSearchedxxmfirstchar = string.Empty;
        /// <summary>
        /// Checked schools across every page, kept unique by XXDM. Init and searches do not clear
        /// it. It is matched by XXDM rather than by reference, so a school loaded again as another
        /// object still counts as selected.
        /// </summary>
        public ObservableCollection<ModelSchoolInfo> SelectedSchools = new ObservableCollection<ModelSchoolInfo>();
        private XXDMSelectType _SelectType;
        private RelayCommand _SearchCommand;
        private RelayCommand<System.Windows.RoutedEventArgs> _SelectChangeCommand;
        /// <summary>
        /// Committed query values that every load and export actually sends to the DAL. Only
        /// SearchSchoolinfo copies the bound search properties into them, so typing alone does not
        /// change what paging or sorting loads.
        /// </summary>
        private string Searchxxdmormc = string.Empty;
        private string Searchxxmcfirstchar = string.Empty;
        #endregion
        #region  //后加入参数部分
        private short[] lsgxdms;
        private short[] xxlbdms;
        private short[] cxfldms;
        #endregion
        #region 属性
        public bool IsGlobal
        {
            get { return global; }
            set { global = value; }
        }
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

        public DataGridSelectionMode SelectionMode
        {
            get { return _SelectionMode; }
            set { _SelectionMode = value; RaisePropertyChanged("SelectionMode"); }
        }

        public ObservableCollection<ModelSchoolInfo> SchoolSource
        {
            get
            {
                return _SchoolSource;
            }
            set
            {
                _SchoolSource = value;
                // Subscribes to each school of the new collection so its Check changes reach
                // SelectedSchools; this setter is called from the loading thread.
                _SchoolSource.ForEach(school => school.PropertyChanged += School_PropertyChanged);
                RaisePropertyChanged("SchoolSource");
            }
        }

        /// <summary>
        /// Only Check changes matter. A checked school is added unless one with the same XXDM is
        /// already stored. An unchecked one removes the stored entry with its XXDM, which may be a
        /// different object than sender.
        /// </summary>
        private void School_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Check")
            {
                ModelSchoolInfo school = sender as ModelSchoolInfo;
                if (school.Check)
                {
                    if (SelectedSchools.All(s => s.XXDM != school.XXDM))
                    {
                        SelectedSchools.Add(school);
                    }
                }
                else
                {
                    ModelSchoolInfo sch = SelectedSchools.Find(s => s.XXDM == school.XXDM);
                    if (sch != null) SelectedSchools.Remove(sch);
                }
            }
        }

        public int SchoolSourceCount
        {
            get
            {
                return _SchoolSourceCount;
            }

            set
            {
                _SchoolSourceCount = value; RaisePropertyChanged("SchoolSourceCount");
            }
        }

        public int PageSize
        {
            get
            {
                return _PageSize;
            }

            set
            {
                _PageSize = value; RaisePropertyChanged("PageSize");
            }
        }

        public int PageIndex
        {
            get { return _PageIndex; }
            set
            {
                // Only the load call depends on the value changing; the field is stored and the
                // change raised either way. PageIndexChanged receives the new value before
                // _PageIndex is updated, so it must use its argument, not PageIndex.
                if (_PageIndex != value)
                    PageIndexChanged(value); _PageIndex = value; RaisePropertyChanged("PageIndex");
            }
        }

        public bool IsLoadingVisible
        {
            get
            {
                return _IsLoadingVisible;
            }
            set { _IsLoadingVisible = value; RaisePropertyChanged("IsLoadingVisible"); }
        }

        public bool BottomCtrlVisible
        {
            get { return _BottomCtrlVisible; }
            set { _BottomCtrlVisible = value; RaisePropertyChanged("BottomCtrlVisible"); }
        }

        public string SortMemberPath
        {
            get
            {
                return _SortMemberPath;
            }

            set { _SortMemberPath = value; RaisePropertyChanged("SortMemberPath"); }
        }
        public ListSortDirection? SortMemberDirection
        {
            get
            {
                return _SortMemberDirection;
            }

            set { _SortMemberDirection = value; RaisePropertyChanged("SortMemberDirection"); }
        }
        /// <summary>
        /// Non-empty input is trimmed while null and empty are stored unchanged, so "  " becomes an
        /// empty string.
        /// </summary>
        public string SearchedXXDMOrXXMC { get { return _SearchedXXDMOrXXMC; } set { if (value != null && value != string.Empty) _SearchedXXDMOrXXMC = value.Trim(); else _SearchedXXDMOrXXMC = value; RaisePropertyChanged("SearchedXXDMOrXXMC"); } }
        public string Searchedxxmfirstchar { get { return _Searchedxxmfirstchar; } set { if (value != null && value != string.Empty) _Searchedxxmfirstchar = value.Trim(); else _Searchedxxmfirstchar = value; RaisePropertyChanged("Searchedxxmfirstchar"); } }
        public XXDMSelectType SelectType { get { return _SelectType; } set { _SelectType = value; } }
        public RelayCommand SearchCommand
        {
            get { return _SearchCommand; }
            set { _SearchCommand = value; }
        }

        public RelayCommand<System.Windows.RoutedEventArgs> SelectChangeCommand
        {
            get { return _SelectChangeCommand; }
            set { _SelectChangeCommand = value; }
        }
        #region 列排序
        public RelayCommand<object> CommandStringArg { get; set; }
        private RelayCommand<System.EventArgs> _CommandSorting;
        public RelayCommand<System.EventArgs> CommandSorting
        {
            get
            {
                return _CommandSorting;
            }
            set
            {
                _CommandSorting = value;
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// Init runs before the commands exist; with _PageIndex already 0, its PageIndex = 0 starts
        /// no load.
        /// </summary>
        public SchoolMultiViewModel()
        {
            Init();
            SearchCommand = new RelayCommand(SearchCommandExecute);
            SelectChangeCommand = new RelayCommand<RoutedEventArgs>(SelectChangeCommandExecute);
            CommandSorting = new RelayCommand<EventArgs>(CommandSortingExecute);
        }
        private void SelectChangeCommandExecute(RoutedEventArgs evt)
        {
            // Flips the row item's Check, and the resulting PropertyChanged updates
            // SelectedSchools through School_PropertyChanged. Expects the event to come from a
            // DataGridRow whose item is a ModelSchoolInfo.
            ModelSchoolInfo schoolinfo = (evt.OriginalSource as DataGridRow).Item as ModelSchoolInfo;
            schoolinfo.Check = !schoolinfo.Check;
        }
        private void CommandSortingExecute(EventArgs e)
        {
            if (e is DataGridSortingEventArgs)
            {
                DataGridSortingEventArgs obj = e as DataGridSortingEventArgs;
                if (!(obj != null))
                    return;
                // Handled stops the DataGrid from sorting the loaded page itself, because the
                // order is applied by the DAL query instead.
                obj.Handled = true;
                // Cycles the column: unsorted or Descending becomes Ascending, and Ascending
                // becomes Descending; nothing returns it to unsorted.
                if (!obj.Column.SortDirection.HasValue || obj.Column.SortDirection == System.ComponentModel.ListSortDirection.Descending)
                    obj.Column.SortDirection = new System.ComponentModel.ListSortDirection?(System.ComponentModel.ListSortDirection.Ascending);
                else
                    obj.Column.SortDirection = new System.ComponentModel.ListSortDirection?(System.ComponentModel.ListSortDirection.Descending);
                this.SortMemberDirection = obj.Column.SortDirection;
                this.SortMemberPath = obj.Column.SortMemberPath;
                // Reloads the current page in the new order without resetting PageIndex or the
                // count.
                this.Freshen();
            }
        }
        #region 使方法

        /// <summary>
        /// 表示是否为全局单位，比如在表样配置模块使用，在这里包含历史数据
        /// </summary>
        public void Setglobal()
        {
            // Init does not reset this flag, so once set it applies to every later Load, search
            // and export.
            global = true;
        }
        /// <summary>
        /// 初始化函数
        /// </summary>
        /// <param name="dqdms">地区请传表头，否则所有地区都被选中</param> 
        public void Load(string[] dqdms = null, short[] lsgxdms = null, short[] xxlbdms = null, short[] cxfldms = null)
        {
            // Init clears the filters and search text and sets PageIndex to 0. The PageIndex = 1
            // below is therefore always a change, and it starts the first load with the filters
            // set here and with the count requested.
            Init();
            this.dqdms = dqdms;
            this.lsgxdms = lsgxdms;
            this.xxlbdms = xxlbdms;
            this.cxfldms = cxfldms;
            PageIndex = 1;
        }
        /// <summary>
        /// 初始化函数
        /// </summary>
        private void Init()
        {
            // On a later page this calls PageIndexChanged(0), which returns at once, so it only
            // resets the position; FirstLoad makes the next load query the total again.
            PageIndex = 0;
            FirstLoad = true;
            IsLoadingVisible = false;

            OldSearchedxxmfirstchar = Searchedxxmfirstchar = string.Empty;
            OldSearchedXXDMOrXXMC = SearchedXXDMOrXXMC = Searchxxdmormc = Searchxxmcfirstchar = string.Empty;    //查询条件都置为空

            dqdms = null;
            lsgxdms = null;
            xxlbdms = null;
            cxfldms = null;
        }

        /// <summary>
        /// 搜索
        /// </summary>
        private void SearchCommandExecute()
        {
            SearchSchoolinfo();
        }

        private void SearchSchoolinfo()
        {

            OldSearchedXXDMOrXXMC = SearchedXXDMOrXXMC;
            OldSearchedxxmfirstchar = Searchedxxmfirstchar;

            // Copies the edited search text into the committed fields that every load reads.
            Searchxxdmormc = SearchedXXDMOrXXMC;
            Searchxxmcfirstchar = Searchedxxmfirstchar;

            Reload();
        }
        /// <summary>
        /// 数据查询
        /// </summary>
        /// <returns></returns>
        private bool Reload()
        {
            PageIndex = 0;    //解决：如果选到第3页，返回后查询院校，就会错误
            PageIndex = 1;//必须要变化一下，否则没效果
            // Marks SchoolSourceCount to be queried again for the new criteria.
            FirstLoad = true;

            return true;
        }

        //刷新页面
        private void Freshen()
        {
            // Calls the loader directly, because assigning PageIndex its current value would not
            // trigger a load.
            PageIndexChanged(PageIndex);
        }

        /// <summary>
        /// 导出为xls
        /// </summary>
        public void OutputExcel()
        {
            try
            {
                new Thread(() =>
                {
                    try
                    {
                    IsLoadingVisible = true;
                    IDALSchool dal = DALResolver.Instance.Resolve<IDALSchool>();
                    if (dal == null) return;
                    // Exports only the current page. For example, page 2 with PageSize 500 gives
                    // rowIndex 500 and up to 500 rows, with the same filters, search values and
                    // sort as the grid.
                    int rowIndex = (PageIndex - 1) * PageSize;
                    string strOrder = String.Empty;
                    if (SortMemberDirection != null)
                    {
                        var IsAsc = SortMemberDirection == ListSortDirection.Ascending;
                        strOrder = IsAsc ? "ASC" : "DESC"; //决定是升序还是降序 
                    }
                    DataTable dt = dal.SelectSchoolDataTable(dqdms, Searchxxdmormc, Searchxxmcfirstchar, lsgxdms, xxlbdms, cxfldms, rowIndex, PageSize, SortMemberPath, strOrder, global);
                    if (dt == null) return;
                    // A false result hides the loading indicator without any message.
                    if (GemBoxExcelHelper.ExportToMergedExcel(dt, string.Empty))
                    {
                        IsLoadingVisible = false;
                        // MessageBox has to run on the UI thread, so it goes through the
                        // dispatcher.
                        Application.Current.Dispatcher.Invoke(new Action(() => MessageBox.Show(Application.Current.MainWindow, "导出完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk)), null);
                    }
                    else
                    {
                        IsLoadingVisible = false;
                    }
                    }
                    catch (Exception exp)
                    {
                        IsLoadingVisible = false;
                        log.Error(exp);
                        Application.Current.Dispatcher.Invoke(new Action(() => MessageBox.Show(Application.Current.MainWindow, "导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk)), null);
                    }

                }) { IsBackground = true }.Start();
            }
            catch (Exception exp)
            {
                // This outer handler only covers creating and starting the thread; errors inside
                // the thread go to the inner catch.
                IsLoadingVisible = false;
                log.Error(exp);
                Application.Current.Dispatcher.Invoke(new Action(() => MessageBox.Show(Application.Current.MainWindow, "导出失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk)), null);
            }
        }

        public void OutputDBF()
        {

        }

        private void PageIndexChanged(int PangeIndexinput)
        {
            // Page numbers start at 1; page 0, used by Init and Reload to reset the position,
            // loads nothing.
            if (PangeIndexinput <= 0)
                return;
            // Example: page 3 with PageSize 500 skips 1000 rows.
            int rowIndex = (PangeIndexinput - 1) * PageSize;
            string strOrder = String.Empty;
            // The order string is built here on the calling thread. With no direction it stays
            // empty, and SortMemberPath is passed as it is.
            if (SortMemberDirection != null)
            {
                var IsAsc = SortMemberDirection == ListSortDirection.Ascending;
                strOrder = IsAsc ? "ASC" : "DESC"; //决定是升序还是降序 
            }
            new Thread(() =>
            {
                try
                {
                IsLoadingVisible = true;
                IDALSchool dal = DALResolver.Instance.Resolve<IDALSchool>();
                if (dal == null) return;

                // Replacing SchoolSource attaches the Check handler to each new school and
                // notifies the grid.
                SchoolSource = dal.SelectSchool(dqdms, Searchxxdmormc, Searchxxmcfirstchar, lsgxdms, xxlbdms, cxfldms, rowIndex, PageSize, SortMemberPath, strOrder, global, null);
                // The total is queried only on the first load after Init, Load or Reload, not on
                // page or sort changes.
                if (FirstLoad)
                {
                    SchoolSourceCount = dal.Count(dqdms, Searchxxdmormc, Searchxxmcfirstchar,  lsgxdms, xxlbdms, cxfldms, global);
                    FirstLoad = false;
                }
                // Re-checks previously selected schools on the UI thread. Setting Check on a
                // school already in SelectedSchools passes through School_PropertyChanged but adds
                // nothing, because of the XXDM check.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                if (SelectedSchools.Count > 0)
                {
                    SchoolSource.ForEach(e =>
                    {
                        if (SelectedSchools.Any(s => s.XXDM == e.XXDM))
                        {
                            e.Check = true;
                        }
                    });
                }
                }), null);
                }
                catch (Exception exp)
                {
                    log.Error(exp);
                }
                finally
                {
                // Runs even when dal is null or the query throws, so the indicator is cleared on
                // every exit from the thread.
                IsLoadingVisible = false;
                }
            }) { IsBackground = true }.Start();
        }

        #endregion

    }
}
