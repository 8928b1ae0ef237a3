/*
 * Backs a paged grid of validation results for a region, which can be filtered by type, by unit or
 * by formula, and includes an editor for tip explanations. Load stores the query filters and
 * starts a page load. Changing FType, ShowSwitch or PageIndex, or sorting the grid, also ends in
 * LoadData, which queries one page and the total count on a background task. ShowSwitch picks a
 * side list of distinct units or formulas; choosing an entry narrows the grid through dwdm or
 * FormulaID and returns to page 1. A version counter lets only the newest load apply its results,
 * while string commands save or clear the selected row's tip and export every matching row to
 * Excel on a separate thread.
 */
using Beldevo.DataAccess.ValidTip;
using Beldevo.Model._2015;
using IxvoLia.Model;
using GalaSoft.MvvmLight.Command;
using System;
using System.Data;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using Beldevo.DataAccess;
using IxvoLia.Unity;
using Beldevo;
using System.Collections.ObjectModel;

namespace Beldevo.Module2015.jbjy
{
    /// <summary>
    /// 基本校验画面VM
    /// </summary>
    public class JBJYListRegionViewModel : ViewModelBaseWithCommand
    {
        /// <summary>
        /// Selects the side list: All shows none, Unit lists distinct units and Formula lists
        /// distinct formulas. Every assignment rebuilds that list through ShowSwitchChanged.
        /// </summary>
        private ShowJYSwitchOption _ShowSwitch;

        #region 地区级性方法
        /// <summary>
        /// Validation type filter passed to the side-list, page, count and export queries.
        /// Assigning it, even to the same value, rebuilds the side list for the current ShowSwitch
        /// and reloads from page 1.
        /// </summary>
        private int? _FType=null;
        public int? FType
        {
            get
            {
                return _FType;
            }
            set
            {
                _FType = value;
                Notify("FType");
                FTypeChanged();
            }
        }

        public ShowJYSwitchOption ShowSwitch
        {
            get
            {
                return _ShowSwitch;
            }
            set
            {
                _ShowSwitch = value;
                Notify("ShowSwitch");
                ShowSwitchChanged();
            }
        }

        #endregion

        /// <summary>
        /// Column header for the side list, set when Unit or Formula mode is chosen; All mode
        /// leaves the previous text in place.
        /// </summary>
        private string _HeadText;
        public string HeadText
        {
            get
            {
                return _HeadText;
            }
            set
            {
                _HeadText = value;
                RaisePropertyChanged("HeadText");
            }
        }

        #region PublicEvents
        /// <summary>
        /// Raised on a grid double click with the grid's selected row, or with null when the
        /// selected item is not a ModelValidtip.
        /// </summary>
        public event Action<ModelValidtip

> OnDoubleClickSelectedHandler;

        #endregion

        /// <summary>
        /// Total number of rows matching the current filters, taken from CountDQ, not the size of
        /// the loaded page.
        /// </summary>
        private int _ItemsSourceCount;
        public int ItemsSourceCount
        {
            get { return _ItemsSourceCount; }
            set { _ItemsSourceCount = value; RaisePropertyChanged("ItemsSourceCount"); }
        }

        /// <summary>
        /// Rows per page; LoadData multiplies it with PageIndex to get the query offset.
        /// </summary>
        private int _PageSize = 500;
        public int PageSize
        {
            get { return _PageSize; }
            set { _PageSize = value; RaisePropertyChanged("PageSize"); }
        }

        /// <summary>
        /// 1-based page number. Every assignment starts a new load, even with an unchanged value,
        /// so the other members set it to 1 to restart the query from the first page.
        /// </summary>
        private int _PageIndex = 1;
        public int PageIndex
        {
            get { return _PageIndex; }
            set
            {
                _PageIndex = value;
                RaisePropertyChanged("PageIndex");

                LoadData();//改变时加载
            }
        }

        private ObservableCollection<ModelValidtip
> _ItemsSource;
        public ObservableCollection<ModelValidtip
> ItemsSource
        {
            get { return _ItemsSource; }
            set { _ItemsSource = value; RaisePropertyChanged("ItemsSource"); }
        }

        private Visibility _TipContentVisibility = Visibility.Collapsed;
        public Visibility TipContentVisibility
        {
            get { return _TipContentVisibility; }
            set { _TipContentVisibility = value; RaisePropertyChanged("TipContentVisibility"); }
        }

        private string _TipContent;
        public string TipContent
        {
            get { return _TipContent; }
            set
            {
                _TipContent = value;
                // The getter returns the value just stored, so this trims the incoming text before
                // the length check.
                if (TipContent != null)
                {
                    _TipContent = _TipContent.Trim();
                }
                // Null, empty, or shorter than 4 characters after trimming fails. For example, "
                // ab  " becomes "ab" with length 2, which stores the message under the key
                // TipContent and disables saving, while "abcd" stores null there and enables
                // saving.
                if (string.IsNullOrEmpty(_TipContent) || (!string.IsNullOrEmpty(_TipContent) && _TipContent.Length < 4))
                {
                    this["TipContent"] = "提示说明至少输入4个字符";
                    this.BtnSaveIsEnable = false;
                }
                else
                {
                    this["TipContent"] = null;
                    this.BtnSaveIsEnable = true;
                }
                RaisePropertyChanged("TipContent");
            }
        }

        private bool _BtnSaveIsEnable;
        public bool BtnSaveIsEnable
        {
            get { return _BtnSaveIsEnable; }
            set { _BtnSaveIsEnable = value; RaisePropertyChanged("BtnSaveIsEnable"); }
        }

        private bool _BtnDeleteIsEnable;
        public bool BtnDeleteIsEnable
        {
            get { return _BtnDeleteIsEnable; }
            set { _BtnDeleteIsEnable = value; RaisePropertyChanged("BtnDeleteIsEnable"); }
        }

        private ModelValidtip
 _SelectedItem;
        public ModelValidtip
 SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                _SelectedItem = value;
                RaisePropertyChanged("SelectedItem");
                // Only rows with FType 2 get the tip editor. Their stored tip goes through the
                // TipContent setter, so the validation message and the save button follow it, and
                // delete is enabled only when a non-empty tip exists. Other rows and null only
                // hide the editor, leaving both button states as they were.
                if (_SelectedItem != null)
                {
                    if (_SelectedItem.FType == 2)
                    {
                        TipContentVisibility = Visibility.Visible;
                        TipContent = _SelectedItem.TipContent;
                        BtnDeleteIsEnable = !string.IsNullOrEmpty(TipContent);
                    }
                    else
                    {
                        TipContentVisibility = Visibility.Collapsed;
                    }
                }
                else
                {
                    TipContentVisibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Sort column and direction sent to SelectDQ. They start as DQDM ascending and are
        /// replaced by grid header clicks in EventCommandExecute.
        /// </summary>
        private string _SortMemberPath = "DQDM";
        public string SortMemberPath
        {
            get { return _SortMemberPath; }
            set { _SortMemberPath = value; RaisePropertyChanged("SortMemberPath"); }
        }

        private ListSortDirection? _SortMemberDirection = ListSortDirection.Ascending;
        public ListSortDirection? SortMemberDirection
        {
            get { return _SortMemberDirection; }
            set { _SortMemberDirection = value; RaisePropertyChanged("SortMemberDirection"); }
        }

        #region 视图展示数据------------

        /// <summary>
        /// Shown while a page load or an export runs; it is hidden by the newest load or by the
        /// export thread when that finishes.
        /// </summary>
        private bool _LoadingVisible;
        public bool LoadingVisible
        {
            get { return _LoadingVisible; }
            set
            {
                _LoadingVisible = value;
                RaisePropertyChanged("LoadingVisible");
            }
        }

        private Visibility _IsInforVisible = Visibility.Collapsed;
        public Visibility IsInforVisible
        {
            get { return _IsInforVisible; }
            set
            {
                _IsInforVisible = value;
                RaisePropertyChanged("IsInforVisible");
            }
        }

        private ObservableCollection<ModelInforData> _InforDataSource;
        public ObservableCollection<ModelInforData> InforDataSource
        {
            get { return _InforDataSource; }
            set
            {
                _InforDataSource = value;
                RaisePropertyChanged("InforDataSource");
            }
        }

        private ModelInforData _SelectedInforData;
        public ModelInforData SelectedInforData
        {
            get { return _SelectedInforData; }
            set
            {
                _SelectedInforData = value;
                // Null assignments, as made in All mode, only store and notify. Non-null ones
                // narrow the grid through SelectedInforDataChange before the change is raised.
                if (value != null)
                {
                    SelectedInforDataChange();
                }
                RaisePropertyChanged("SelectedInforData");
            }
        }

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public JBJYListRegionViewModel()
        {
            // Command strings from the view arrive in the handler, while EventCommand receives
            // grid sorting and mouse events.
            StringArgCommandHandler += UC_JBJYListViewModel_StringArgCommandHandler;
            EventCommand = new RelayCommand<EventArgs>(EventCommandExecute);
        }

        //当窗体状态改变时，进行处理
        private void FTypeChanged()
        {
            // Order matters: the side list is rebuilt first, which in Unit or Formula mode may
            // already start a load through its first entry. Setting PageIndex then starts another
            // load, and that later load supersedes the first.
            ShowSwitchChanged();
            PageIndex = 1;

        }

        private void ShowSwitchChanged()
        {
            switch (ShowSwitch)
            {
                // Clearing dwdm and FormulaID removes the unit and formula filters before page 1
                // is reloaded.
                case ShowJYSwitchOption.All:
                    IsInforVisible = Visibility.Collapsed;
                    SelectedInforData = null;
                    dwdm = string.Empty; FormulaID = null; PageIndex = 1;
                    break;
                case ShowJYSwitchOption.Unit:
                    this.HeadText = "单位名称";
                    IsInforVisible = Visibility.Visible;

                    //获取单位数据并绑定.....
                    ObservableCollection<ModelInforData> DWdatas = new ObservableCollection<ModelInforData>();

                    IDALValidTip DWValidtipDal = DALResolver.Instance.Resolve<IDALValidTip>();
                    // Each row supplies column 0 as the code and column 1 as the name, and Number
                    // is the 1-based row position.
                    DataTable DWdt = DWValidtipDal.SelectDistinctDW(dqdm, jbdms, FType);
                    if (DWdt != null)
                    {
                        for (int i = 0; i < DWdt.Rows.Count; i++)
                        {
                            DWdatas.Add(new ModelInforData
                            (
                            i + 1,
                            DWdt.Rows[i][0].ToString(),
                            DWdt.Rows[i][1].ToString()
                            ));
                        }
                    }
                    InforDataSource = DWdatas;
                    if (InforDataSource != null && InforDataSource.Count > 0)
                    {
                        // Selecting the first unit sets dwdm and reloads page 1. An empty result
                        // leaves the previous selection and filters as they were.
                        SelectedInforData = InforDataSource[0];
                    }
                    break;
                case ShowJYSwitchOption.Formula:
                    this.HeadText = "错误信息";
                    IsInforVisible = Visibility.Visible;

                    //获取公式数据并绑定.....
                    IDALValidTip validtipDal = DALResolver.Instance.Resolve<IDALValidTip>();

                    ObservableCollection<ModelInforData> datas = new ObservableCollection<ModelInforData>();
                    DataTable dt = validtipDal.SelectDistinctFormula(dqdm, jbdms, FType);
                    if (dt != null)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // Column 0 is both the number and the code, so it must parse as an
                            // int; otherwise int.Parse throws a FormatException.
                            datas.Add(new ModelInforData
                            (
                            int.Parse(dt.Rows[i][0].ToString()),
                            dt.Rows[i][0].ToString(),
                            dt.Rows[i][1].ToString()
                            ));
                        }
                    }
                    InforDataSource = datas;
                    if (InforDataSource != null && InforDataSource.Count > 0)
                    {
                        // As with units, selecting the first formula sets FormulaID, clears dwdm
                        // and reloads page 1.
                        SelectedInforData = InforDataSource[0];
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Called only from the SelectedInforData setter with a non-null value. Selecting a unit
        /// sets dwdm and clears FormulaID, and selecting a formula does the reverse, so a side-list
        /// choice filters by one of the two.
        /// </summary>
        private void SelectedInforDataChange()
        {
            switch (ShowSwitch)
            {
                case ShowJYSwitchOption.All:

                    break;
                case ShowJYSwitchOption.Unit:
                    if (SelectedInforData!=null)
                    {
                        FormulaID = null;dwdm = SelectedInforData.DM;PageIndex = 1;
                    }
                   
                    break;
                case ShowJYSwitchOption.Formula:
                    FormulaID = SelectedInforData.DM;dwdm = string.Empty; PageIndex = 1;
                    break;
                default:
                    break;
            }

            
        }

        /// <summary>
        /// 命令处理
        /// </summary>
        /// <param name="obj"></param>
        private void UC_JBJYListViewModel_StringArgCommandHandler(string obj)
        {
            switch (obj)
            {
                case "save":
                    // UpdateTipContent's boolean result decides whether the in-memory row and the
                    // message follow; on false, the row keeps its old tip.
                    IDALValidTip X = DALResolver.Instance.Resolve<IDALValidTip>();
                    //没有问题,则进行修改操作
                    if (X.UpdateTipContent(SelectedItem, this.TipContent))
                    {
                        SelectedItem.TipContent = this.TipContent;
                        MessageBox.Show("已经保存");
                    }
                    break;
                case "delete":
                    IDALValidTip DX = DALResolver.Instance.Resolve<IDALValidTip>();
                    // Clearing TipContent goes through its setter, so the validation message is
                    // set and saving is disabled before the empty tip is written.
                    this.TipContent = string.Empty;
                    if (DX.UpdateTipContent(SelectedItem, this.TipContent))
                    {
                        SelectedItem.TipContent = this.TipContent;
                        MessageBox.Show("已经删除");
                    }
                    break;
                case "exportexcel":
                    // The export runs on its own thread, and LoadingVisible is reset in finally
                    // whether the export succeeds or throws.
                    this.LoadingVisible = true;
                    System.Threading.ThreadStart threadStart = delegate()
                    {
                        try
                        {
                        IDALValidTip d = DALResolver.Instance.Resolve<IDALValidTip>();
                        
                        // Offset 0 with int.MaxValue as the size fetches every row matching the
                        // current filters and sort, not only the loaded page.
                        ObservableCollection<ModelValidtip
                        > LS = d.SelectDQ(dqdm, SortMemberPath, (SortMemberDirection == ListSortDirection.Ascending), 0, int.MaxValue, jbdms, FormulaID, dwdm, FType, "validtip");
                        DataTable validtipDt = CollectionExtension.ToDataTable(LS);
                        // Column headers come from the ValidtipColumnNames member of
                        // JBJYListSchoolViewModel.
                        GemBoxExcelHelper.ExportToExcel(validtipDt, "校验结果", JBJYListSchoolViewModel.ValidtipColumnNames);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                        finally
                        {
                            this.LoadingVisible = false;
                        }
                    };
                    System.Threading.Thread export = new System.Threading.Thread(threadStart);
                    export.Start();

                    break;
                default:
                    break;
            }
        }

        void EventCommandExecute(EventArgs e)
        {
            if (e is DataGridSortingEventArgs)
            {
                DataGridSortingEventArgs sortingEventArgs = e as DataGridSortingEventArgs;
                if (sortingEventArgs != null)
                {
                    // Marking the event handled stops the DataGrid from sorting its loaded page
                    // itself, so the order comes from the query instead.
                    sortingEventArgs.Handled = true;
                    // Toggles the direction: unsorted or descending becomes ascending, and
                    // ascending becomes descending.
                    if (sortingEventArgs.Column.SortDirection == null || sortingEventArgs.Column.SortDirection == ListSortDirection.Descending)
                    {
                        sortingEventArgs.Column.SortDirection = ListSortDirection.Ascending;
                    }
                    else
                    {
                        sortingEventArgs.Column.SortDirection = ListSortDirection.Descending;
                    }
                    // Direction and path are stored before PageIndex because setting PageIndex
                    // starts LoadData, which reads them.
                    this.SortMemberDirection = sortingEventArgs.Column.SortDirection;
                    this.SortMemberPath = sortingEventArgs.Column.SortMemberPath;
                    this.PageIndex = 1;
                }
            }
            else if (e is MouseButtonEventArgs)
            {
                // For a mouse event, the event source is taken as the DataGrid whose selected row
                // is forwarded to subscribers; other event types are ignored.
                MouseButtonEventArgs mouseButtonEventArgs = e as MouseButtonEventArgs;
                DataGrid dataGrid = (mouseButtonEventArgs.Source as DataGrid);
                if (OnDoubleClickSelectedHandler != null)
                {
                    OnDoubleClickSelectedHandler(dataGrid.SelectedItem as ModelValidtip

);
                }
            }
        }

        /// <summary>
        /// 设置查询条件
        /// </summary>
        public void Load(string dqdm, string[] jbdms = null, string FormulaID = null, string dwdm = null, int? ftype = null, bool PassTipValidIsShow = false)
        {
            // Hides the side list and stores the filters. Assigning FType already starts a load
            // with the previous FormulaID and dwdm, so the final LoadData starts another load with
            // all the new values, and the version check discards the earlier load's results.
            IsInforVisible = Visibility.Collapsed;
            this.dqdm = dqdm;
            this.jbdms = jbdms;
            this.FType = ftype;
            this.FormulaID = FormulaID;
            this.dwdm = dwdm;
            this.PassTipValidIsShow = PassTipValidIsShow;
            LoadData();
        }

        public DataTable ExportDatatable()
        {
            string fileName = string.Empty;
            return null;
        }

        /// <summary>
        /// Query filters that LoadData and the export read when they run. Load sets all of them,
        /// and the side-list selection also changes dwdm and FormulaID.
        /// </summary>
        public string dqdm;
        public string tableName;
        public string[] jbdms;
        string FormulaID;
        string dwdm;
        public bool PassTipValidIsShow = false;

        #region 加载数据

        private Task LoadDataTask;
        /// <summary>
        /// Incremented once per LoadData call. A task applies results, reports errors and hides the
        /// loading indicator only while its number is still the latest.
        /// </summary>
        private int _LoadVersion;

        private void LoadData()
        {
            this.LoadingVisible = true;
            int version = System.Threading.Interlocked.Increment(ref _LoadVersion);
            // Empties the grid before the new query starts.
            LoadDataTaskDispose();
            LoadDataTask = Task.Factory.StartNew(new Action(() =>
            {
                try
                {
                // Zero-based row offset of the page; for example, page 3 with 500 rows per page
                // gives (3 - 1) * 500 = 1000. PageIndex and the filters are read when the task
                // runs, not when LoadData was called.
                int index = (PageIndex - 1) * PageSize;
                IDALValidTip d = DALResolver.Instance.Resolve<IDALValidTip>();
                var items = d.SelectDQ(dqdm, SortMemberPath, (SortMemberDirection == ListSortDirection.Ascending), index, PageSize, jbdms, FormulaID, dwdm, FType, "validtip");
                // The count uses the same filters without paging, so ItemsSourceCount is the total
                // over all pages.
                int count = d.CountDQ(dqdm, jbdms, FormulaID, dwdm, FType, "validtip");
                // A newer load has started; its results take precedence.
                if (version != System.Threading.Thread.VolatileRead(ref _LoadVersion))
                {
                    return;
                }
                ItemsSource = items;
                ItemsSourceCount = count;
                }
                catch (Exception ex)
                {
                    if (version == System.Threading.Thread.VolatileRead(ref _LoadVersion))
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
                finally
                {
                    // The same task runs both the page query and the total count before hiding
                    // the loading indicator, also when the query throws.
                    if (version == System.Threading.Thread.VolatileRead(ref _LoadVersion))
                    {
                        this.LoadingVisible = false;
                    }
                }
            }));
        }

        private ObservableCollection<ModelValidtip
> Data(int index, int pageSize, bool? jyType)
        {
            return null;

        }

        private void LoadDataTaskDispose()
        {
            this.ItemsSource = null;
            if (LoadDataTask != null)
            {
                // Only finished tasks are disposed; a running task is just dropped and leaves
                // its results unapplied after a later load.
                if (LoadDataTask.IsCompleted || LoadDataTask.IsCanceled || LoadDataTask.IsFaulted)
                {
                    LoadDataTask.Dispose();
                }
                LoadDataTask = null;
            }
        }

        #endregion

        public void Unload()
        {
            LoadDataTaskDispose();
        }
    }
}
