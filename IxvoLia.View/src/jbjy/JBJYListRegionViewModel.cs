/*
 * Drives a WPF list of validation results. Filter fields and a paged, server-sorted query fill
 * ItemsSource, while a left-hand list of units or formulas narrows that query. Changes to FType,
 * CommentType or ShowSwitch go through ShowSwitchChanged, which either clears the unit and formula
 * filters and reloads, or rebuilds the left list and selects its first entry so that
 * SelectedInforDataChange sets dwdm or FormulaID and reloads. Every load runs on a task tagged
 * with a version number, so only the latest request publishes its rows. String commands save or
 * clear a row's tip text and export all matching rows to Excel, and two converters map checkbox
 * states to table codes supplied by a static list of report table types.
 */
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.ValidTip;
using IxvoLia.Model;
using IxvoLia.Unity;
using IxvoLia.View.ValidateHelper;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;


namespace IxvoLia.View.jbjy
{
    public class JBJYListRegionViewModel : ViewModelBaseWithCommand
    {
        #region Properties

        /// <summary>
        /// Backing field for the type filter passed to the select and count queries; null is passed
        /// through unchanged.
        /// </summary>
        int? _FType;
        /// <summary>
        /// Assigning a different value re-runs ShowSwitchChanged, so the left list or the grid
        /// reloads under the new filter; assigning the current value does nothing.
        /// </summary>
        public int? FType
        {
            get { return _FType; }
            set
            {
                if (_FType == value) { return; }
                _FType = value;
                RaisePropertyChanged("FType");

                ShowSwitchChanged();
            }
        }
        bool? _CommentType;
        /// <summary>
        /// 数据类型,全部、自动、手工
        /// </summary>
        public bool? CommentType
        {
            get { return _CommentType; }
            // Like FType, only a real change re-runs ShowSwitchChanged; the value goes unchanged
            // to the DAL queries.
            set
            {
                if (_CommentType == value) { return; }
                _CommentType = value;
                RaisePropertyChanged("CommentType");

                ShowSwitchChanged();
            }
        }
        /// <summary>
        /// 驱动展示的左侧清单的类型，以及右侧数据表格默认要加载的数据筛选条件
        /// </summary>
        ShowJYSwitchOption _ShowSwitch;
        /// <summary>
        /// 驱动展示的左侧清单的类型，以及右侧数据表格默认要加载的数据筛选条件
        /// </summary>
        public ShowJYSwitchOption ShowSwitch
        {
            get { return _ShowSwitch; }
            set
            {
                // Equal values return early, so re-selecting the current mode starts no query.
                if (_ShowSwitch == value) { return; }
                _ShowSwitch = value;
                RaisePropertyChanged("ShowSwitch");

                ShowSwitchChanged();
            }
        }
        string _HeadText;
        /// <summary>
        /// 命名右侧信息列表的表头
        /// </summary>
        public string HeadText
        {
            get { return _HeadText; }
            set
            {
                _HeadText = value;
                RaisePropertyChanged("HeadText");
            }
        }

        public event Action<ModelValidtip> OnDoubleClickSelectedHandler;
        /// <summary>
        /// Total matching rows from CountDQ, not the size of the current page; together with
        /// PageSize it gives the number of pages.
        /// </summary>
        int _ItemsSourceCount;
        public int ItemsSourceCount
        {
            get { return _ItemsSourceCount; }
            set
            {
                _ItemsSourceCount = value;
                RaisePropertyChanged("ItemsSourceCount");
            }
        }
        /// <summary>
        /// Rows per page; changing it does not reload by itself, but the next load uses it.
        /// </summary>
        int _PageSize = 500;
        public int PageSize
        {
            get { return _PageSize; }
            set
            {
                _PageSize = value;
                RaisePropertyChanged("PageSize");
            }

        }
        /// <summary>
        /// 1-based page number. A change reloads at once, but because equal values return early,
        /// code that resets to page 1 must call LoadData itself when it is already on page 1.
        /// </summary>
        int _PageIndex = 1;
        public int PageIndex
        {
            get { return _PageIndex; }
            set
            {
                if (_PageIndex == value) { return; }
                _PageIndex = value;
                RaisePropertyChanged("PageIndex");

                //再次查询数据
                LoadData();
            }
        }

        /// <summary>
        /// Holds only the current page; LoadDataTaskDispose sets it to null at the start of each
        /// load, so the grid empties while the query runs.
        /// </summary>
        ObservableCollection<ModelValidtip> _ItemsSource;
        public ObservableCollection<ModelValidtip> ItemsSource
        {
            get { return _ItemsSource; }
            set
            {
                _ItemsSource = value;
                RaisePropertyChanged("ItemsSource");
            }

        }

        /// <summary>
        /// Collapsed by default; only the SelectedItem setter changes it.
        /// </summary>
        Visibility _TipContentVisibility = Visibility.Collapsed;
        public Visibility TipContentVisibility
        {
            get { return _TipContentVisibility; }
            set
            {
                _TipContentVisibility = value;
                RaisePropertyChanged("TipContentVisibility");
            }
        }
        string _TipContent;
        public string TipContent
        {
            get { return _TipContent; }
            set
            {
                _TipContent = value;

                // Every assignment, including those made by SelectedItem and by the save and
                // delete commands, runs CheckInputString. It records the message under the
                // TipContent key through the base indexer and enables Save only when the text
                // passes.
                string contentValidateStr;
                var isValid = CheckInputStringHelper.CheckInputString(_TipContent, out contentValidateStr);
                this["TipContent"] = contentValidateStr;
                if (isValid) { BtnSaveIsEnable = true; } else { BtnSaveIsEnable = false; }
                RaisePropertyChanged("TipContent");
            }
        }
        bool _BtnSaveIsEnable;
        public bool BtnSaveIsEnable
        {
            get { return _BtnSaveIsEnable; }
            set
            {
                _BtnSaveIsEnable = value;
                RaisePropertyChanged("BtnSaveIsEnable");
            }
        }
        bool _BtnDeleteIsEnable;
        public bool BtnDeleteIsEnable
        {
            get { return _BtnDeleteIsEnable; }
            set
            {
                _BtnDeleteIsEnable = value;
                RaisePropertyChanged("BtnDeleteIsEnable");
            }
        }
        ModelValidtip _SelectedItem;
        public ModelValidtip SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                _SelectedItem = value;
                RaisePropertyChanged("SelectedItem");

                #region 加载选中表格的任务情况
                // Only rows whose FType is 2 show the tip editor. Copying their TipContent re-runs
                // validation, and Delete is enabled only when there is existing text to clear.
                if (_SelectedItem != null)
                {
                    if (_SelectedItem.FType == 2)
                    {
                        TipContentVisibility = Visibility.Visible;

                        TipContent = _SelectedItem.TipContent;

                        if (String.IsNullOrEmpty(TipContent)) { BtnDeleteIsEnable = false; } else { BtnDeleteIsEnable = true; }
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
                #endregion
            }
        }
        /// <summary>
        /// Filter state read by every query. dqdm and jbdms scope the data, while dwdm and
        /// FormulaID are set from the chosen left-list entry and cleared when switching away from
        /// it.
        /// </summary>
        public string dqdm;
        public string tableName;
        public string[] jbdms;
        string FormulaID;
        string dwdm;

        public bool PassTipValidIsShow = false;

        /// <summary>
        /// LoadDataTask is the most recent query task and _LoadVersion counts load requests. A task
        /// publishes results only if the version it captured is still the current one.
        /// </summary>
        Task LoadDataTask;
        int _LoadVersion;

        /// <summary>
        /// Sort column and direction are sent to the DAL, so sorting applies across all pages
        /// rather than only to the rows shown; the defaults give DQDM ascending.
        /// </summary>
        string _SortMemberPath = "DQDM"; public string SortMemberPath { get { return _SortMemberPath; } set { _SortMemberPath = value; RaisePropertyChanged("SortMemberPath"); } }
        ListSortDirection? _SortMemberDirection = ListSortDirection.Ascending;//如果SortMemberPath为空，那么设置DataGrid的SortMemberDirection属性会发生异常
        public ListSortDirection? SortMemberDirection { get { return _SortMemberDirection; } set { _SortMemberDirection = value; RaisePropertyChanged("SortMemberDirection"); } }

        /// <summary>
        /// Set true by LoadData and by the Excel export; each clears it when its work ends.
        /// </summary>
        bool _LoadingVisible;
        public bool LoadingVisible
        {
            get { return _LoadingVisible; }
            set
            {
                _LoadingVisible = value;

                RaisePropertyChanged("LoadingVisible");
            }
        }

        Visibility _IsInforVisible = Visibility.Collapsed;
        public Visibility IsInforVisible
        {
            get { return _IsInforVisible; }
            set
            {
                _IsInforVisible = value;
                RaisePropertyChanged("IsInforVisible");
            }
        }

        /// <summary>
        /// Left-hand list of units or formulas, rebuilt by ShowSwitchChanged in Unit and Formula
        /// modes.
        /// </summary>
        ObservableCollection<ModelInforData> _InforDataSource;
        public ObservableCollection<ModelInforData> InforDataSource
        {
            get { return _InforDataSource; }
            set
            {
                _InforDataSource = value;
                RaisePropertyChanged("InforDataSource");
            }
        }

        ModelInforData _SelectedInforData;
        public ModelInforData SelectedInforData
        {
            get { return _SelectedInforData; }
            set
            {
                // Setting null, as All mode does, skips the reload. A non-null selection sets the
                // matching filter and reloads before the change is announced.
                if (_SelectedInforData == value) { return; }
                _SelectedInforData = value;

                if (value != null) { SelectedInforDataChange(); }

                RaisePropertyChanged("SelectedInforData");
            }
        }

        #endregion

        #region Public Method

        /// <summary>
        /// Wires the string command and the grid event command, then issues a first load while
        /// dqdm, jbdms and the other filters are still unset.
        /// </summary>
        public JBJYListRegionViewModel()
        {

            StringArgCommandHandler += UC_JBJYListViewModel_StringArgCommandHandler;
            this.EventCommand = new GalaSoft.MvvmLight.Command.RelayCommand<EventArgs>(EventCommandExecute);

            //初始加载
            LoadData();
        }

        /// <summary>
        /// 供外部初始化方法
        /// </summary>
        public void Load(string dqdm, string[] jbdms = null, string FormulaID = null, string dwdm = null, int? ftype = null, bool PassTipValidIsShow = false)
        {
            // Parameters are copied in a set order. dqdm and jbdms come before FType, so a
            // ShowSwitchChanged triggered by a changed FType already queries with them. FormulaID
            // and dwdm come after, so the caller's values replace whatever that switch chose, and
            // the final LoadData uses the complete set.
            IsInforVisible = System.Windows.Visibility.Collapsed;
            //赋值
            this.dqdm = dqdm;
            this.jbdms = jbdms;
            this.FType = ftype;
            this.FormulaID = FormulaID;
            this.dwdm = dwdm;
            this.PassTipValidIsShow = PassTipValidIsShow;
            //加载数据
            LoadData();
        }

        public DataTable ExportDatatable()
        {
            return null;
        }
        #endregion

        #region Other Method

        /// <summary>
        /// All clears the unit and formula filters, returns to page 1 and loads. If PageIndex was
        /// 3, its setter already starts a load and the explicit LoadData starts another; the
        /// version check discards the first. Unit and Formula rebuild the left list from the DAL
        /// and select its first entry, which is what reloads the grid.
        /// </summary>
        private void ShowSwitchChanged()
        {
            #region 驱动展示数据到右侧列表，以及驱动左侧清单显示内容的改变

            switch (ShowSwitch)
            {
                case ShowJYSwitchOption.All:
                    IsInforVisible = Visibility.Collapsed;
                    SelectedInforData = null;
                    dwdm = string.Empty;

                    FormulaID = null;

                    PageIndex = 1;

                    LoadData();
                    break;
                case ShowJYSwitchOption.Unit:
                    HeadText = "单位名称";
                    IsInforVisible = Visibility.Visible;

                    #region 构造左侧校验关系清单
                    ObservableCollection<ModelInforData> data = new ObservableCollection<ModelInforData>();
                    // Columns 0 and 1 of each distinct row fill an entry. Here the first
                    // constructor argument is the 1-based position ("1", "2", …), whereas the
                    // Formula branch passes column 0 twice. A null table leaves the list empty.
                    DataTable dt = DALResolver.Instance.Resolve<IDALValidTip>().SelectDistinctDW(dqdm, jbdms, FType, CommentType);
                    if (dt != null)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            data.Add(new ModelInforData((i + 1).ToString(), dt.Rows[i][0].ToString(), dt.Rows[i][1].ToString()));
                        }
                    }
                    InforDataSource = data;
                    #endregion

                    // Selecting the first entry goes through the SelectedInforData setter, which
                    // reloads the grid; an empty list selects nothing, so no reload happens here.
                    if (InforDataSource != null && InforDataSource.Count > 0) { SelectedInforData = InforDataSource[0]; }
                    break;
                case ShowJYSwitchOption.Formula:
                    HeadText = "错误信息";
                    IsInforVisible = Visibility.Visible;

                    #region 构造左侧校验关系清单
                    IDALValidTip dalValidTip = DALResolver.Instance.Resolve<IDALValidTip>();
                    ObservableCollection<ModelInforData> mycolData = new ObservableCollection<ModelInforData>();
                    DataTable mydt = dalValidTip.SelectDistinctFormula(dqdm, jbdms, FType, CommentType);
                    if (mydt != null)
                    {
                        for (int i = 0; i < mydt.Rows.Count; i++)
                        {
                            mycolData.Add(new ModelInforData(mydt.Rows[i][0].ToString(), mydt.Rows[i][0].ToString(), mydt.Rows[i][1].ToString()));
                        }
                    }
                    InforDataSource = mycolData;
                    #endregion

                    if (InforDataSource != null && InforDataSource.Count > 0) { SelectedInforData = InforDataSource[0]; }
                    break;
            }
            #endregion
        }

        /// <summary>
        /// Puts the selected entry's Code into the filter that matches the mode and clears the
        /// other one. PageIndex = 1 reloads only if the page changed, and the LoadData at the end
        /// always runs. Moving from page 2 therefore starts two loads, of which only the later one
        /// publishes.
        /// </summary>
        private void SelectedInforDataChange()
        {
            #region 根据右侧选中的信息，刷新右侧的数据
            switch (ShowSwitch)
            {
                case ShowJYSwitchOption.Formula:
                    FormulaID = SelectedInforData.Code;
                    dwdm = string.Empty;

                    PageIndex = 1;

                    break;
                case ShowJYSwitchOption.Unit:
                    FormulaID = null;
                    dwdm = SelectedInforData.Code;

                    PageIndex = 1;

                    break;
            }
            #endregion

            LoadData();
        }
        /// <summary>
        /// Save and delete both write through UpdateTipContent for SelectedItem, and they update
        /// the in-memory row only when that call reports success.
        /// </summary>
        private void UC_JBJYListViewModel_StringArgCommandHandler(string obj)
        {
            switch (obj)
            {
                case "save":
                    var idalValidTipSave = DALResolver.Instance.Resolve<IDALValidTip>();
                    // Strips backslashes, line breaks, backticks and the lowercase substring exec,
                    // and swaps ASCII quotes and punctuation for full-width ones, so a.b;c becomes
                    // a。b；c. Assigning the result re-runs validation on the cleaned text.
                    TipContent = TipContent.Replace(@"\", "").Replace("'", "’").Replace("\n", "").Replace("\r", "").Replace("exec", "").Replace("\"", "“")
                        .Replace(";", "；").Replace(":", "：").Replace("`", "").Replace(".", "。");
                    if (idalValidTipSave.UpdateTipContent(SelectedItem, TipContent))
                    {
                        SelectedItem.TipContent = TipContent;
                    }
                    break;
                case "delete":
                    var idalValidTipdelete = DALResolver.Instance.Resolve<IDALValidTip>();
                    // Deleting writes an empty tip rather than removing the row, and the
                    // TipContent setter re-evaluates Save for the empty text.
                    TipContent = string.Empty;
                    if (idalValidTipdelete.UpdateTipContent(SelectedItem, TipContent))
                    {
                        SelectedItem.TipContent = TipContent;
                    }
                    break;
                case "exportexcel":
                    {
                        // Set before the thread starts, so the indicator stays up for the whole
                        // export.
                        LoadingVisible = true;

                        // The export runs on its own thread so the UI stays responsive;
                        // LoadingVisible is reset from that thread when it finishes, and an
                        // exception there is shown.
                        Thread t = new Thread(() =>
                        {
                            #region 驱动获取目标数据，导出Excel
                            try
                            {
                            IDALValidTip idalValidTip = DALResolver.Instance.Resolve<IDALValidTip>();

                            // Offset 0 with int.MaxValue rows exports every matching record in the
                            // current sort and with the all/auto/manual choice.
                            GemBoxExcelHelper.ExportToExcel(idalValidTip.SelectDQ(dqdm, SortMemberPath, SortMemberDirection == ListSortDirection.Ascending, 0, int.MaxValue, jbdms, FormulaID, dwdm, FType, CommentType, "validtip").ToDataTable<ModelValidtip>(),
                                    "校验结果", JBJYListSchoolViewModel.ValidtipColumnNames, null);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "提示");
                            }
                            finally
                            {
                                //导出到Excel后隐藏状态指示
                                LoadingVisible = false;
                            }
                            #endregion
                        });
                        t.Start();
                    }
                    break;

            }


        }

        /// <summary>
        /// Grid sorting and row double-clicks arrive here as EventArgs and are told apart by their
        /// type.
        /// </summary>
        void EventCommandExecute(EventArgs e)
        {
            if (e is DataGridSortingEventArgs)
            {
                DataGridSortingEventArgs es = e as DataGridSortingEventArgs;
                if (es != null)
                {
                    // Marking the event handled stops the DataGrid's own in-memory sort, which
                    // would only reorder the loaded page. The column arrow is toggled by hand
                    // instead: null or Descending becomes Ascending, and Ascending becomes
                    // Descending.
                    es.Handled = true;

                    //以下为刷新时间排序
                    if (es.Column.SortDirection == null || es.Column.SortDirection == ListSortDirection.Descending)
                        es.Column.SortDirection = ListSortDirection.Ascending;
                    else
                        es.Column.SortDirection = ListSortDirection.Descending;
                    // Copied into the properties the queries read; the path comes from the
                    // column's SortMemberPath.
                    SortMemberDirection = es.Column.SortDirection;
                    SortMemberPath = es.Column.SortMemberPath;

                    // Sorting restarts at page 1; if already on page 1 the setter does not reload,
                    // so the query is run directly.
                    if (PageIndex == 1) { LoadData(); } else { PageIndex = 1; }
                }

            }
            else if (e is MouseButtonEventArgs)//DataGrid点击行事件
            {
                // Subscribers receive the grid's current selection, or null when that selection is
                // not a ModelValidtip.
                DataGrid dataGrid = ((MouseButtonEventArgs)e).Source as DataGrid;

                //回调
                if (OnDoubleClickSelectedHandler != null) { OnDoubleClickSelectedHandler.Invoke(dataGrid.SelectedItem as ModelValidtip); }
            }
        }

        #region tempData

        /// <summary>
        /// Every call bumps _LoadVersion before starting. Calls made in quick succession each run
        /// their queries, but only the last one publishes rows, reports errors or hides the loading
        /// indicator.
        /// </summary>
        void LoadData()
        {
            LoadingVisible = true;
            int version = Interlocked.Increment(ref _LoadVersion);
            LoadDataTaskDispose();
            LoadDataTask = Task.Factory.StartNew(() =>
            {
                try
                {
                // Filters are read when the task runs, not when LoadData is called. With PageIndex
                // 3 and PageSize 500 the offset is 1000, so rows 1001 to 1500 are requested.
                int startindex = (PageIndex - 1) * PageSize;

                IDALValidTip idalValidTip = DALResolver.Instance.Resolve<IDALValidTip>();

                // A null SortMemberDirection is not equal to Ascending, so it is sent as
                // descending.
                var items = idalValidTip.SelectDQ(dqdm, SortMemberPath, SortMemberDirection == ListSortDirection.Ascending, startindex, PageSize, jbdms, FormulaID, dwdm, FType, CommentType, "validtip");

                // Counted separately with the same filters but without paging or sort, so
                // ItemsSourceCount holds the full total.
                int count = idalValidTip.CountDQ(dqdm, jbdms, FormulaID, dwdm, FType, CommentType, "validtip");

                // A newer load has started; its results take precedence.
                if (version != Thread.VolatileRead(ref _LoadVersion))
                {
                    return;
                }
                ItemsSource = items;
                ItemsSourceCount = count;
                }
                catch (Exception ex)
                {
                    if (version == Thread.VolatileRead(ref _LoadVersion))
                    {
                        MessageBox.Show(ex.Message, "提示");
                    }
                }
                finally
                {
                    if (version == Thread.VolatileRead(ref _LoadVersion))
                    {
                        LoadingVisible = false;
                    }
                }
            });
        }
        ObservableCollection<ModelValidtip> Data(int index, int pageSize, bool? jyType)
        {
            return null;
        }

        /// <summary>
        /// Called at the start of each load and from Unload.
        /// </summary>
        void LoadDataTaskDispose()
        {
            ItemsSource = null;

            if (LoadDataTask != null)
            {
                // A task may only be disposed once it has finished; a running task is abandoned
                // instead, and leaves its result unapplied after a later load.
                if (LoadDataTask.IsCompleted
                    || LoadDataTask.IsCanceled
                    || LoadDataTask.IsFaulted)
                {
                    LoadDataTask.Dispose();
                }
                LoadDataTask = null;
            }
        }

        #endregion

        #endregion

        #region Unload

        /// <summary>
        /// Clears the grid and drops the reference to the last load task.
        /// </summary>
        public void Unload()
        {
            LoadDataTaskDispose();
        }

        #endregion
    }

    /// <summary>
    /// 用来绑定单选按钮组表格类型多选项勾选情况的Converter类
    /// </summary>
    public class JBJYRangeConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Convert keeps the bound list here so that ConvertBack edits and returns that same
        /// instance; one converter instance shares this list across every binding that uses it.
        /// </summary>
        public List<string> jtableTypes;
        /// <summary>
        /// 如果jtableType包含入参字符串，即value.Contains(parame)
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null source shows the box unchecked and leaves the cached list as it was.
            if (value == null) { return false; }
            jtableTypes = value as List<string>;
            return jtableTypes.Contains(parameter.ToString());
        }
        /// <summary>
        /// 根据单选框状态把该值加入或移出类型列表
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) { return null; }
            // Adds or removes the parameter text without creating duplicates. With ["j1"] and
            // parameter j2, checking gives ["j1","j2"] and unchecking again gives ["j1"]. A null
            // cached list starts as a new empty one.
            bool isSelected = System.Convert.ToBoolean(value);

            if (jtableTypes == null) { jtableTypes = new List<string>(); }
            if (isSelected == true && !jtableTypes.Contains(parameter.ToString())) { jtableTypes.Add(parameter.ToString()); }
            if (isSelected == false && jtableTypes.Contains(parameter.ToString())) { jtableTypes.Remove(parameter.ToString()); }

            return jtableTypes;
        }
    }

    /// <summary>
    /// Maps each checkbox to one slot of a bool array, using the converter parameter as the index.
    /// Like JBJYRangeConverter, it caches the bound array so ConvertBack writes into it in place
    /// and returns it; for example, parameter 2 with the box checked sets element 2 to true.
    /// </summary>
    public class JBJYRangeEnableConverter : System.Windows.Data.IValueConverter
    {
        bool[] selectedEach;
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) { return false; }
            selectedEach = value as bool[];
            return selectedEach[System.Convert.ToInt32(parameter)];
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null check state leaves the array untouched and returns the same array.
            if (value == null) { return selectedEach; }
            selectedEach[System.Convert.ToInt32(parameter)] = System.Convert.ToBoolean(value);


            return selectedEach;
        }
    }

    /// <summary>
    /// Named groups of table codes offered for selection, each Name paired with the JBDM codes it
    /// covers.
    /// </summary>
    public class JBJYReportTableType : ModelBase
    {
        string _Name;
        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                Notify("Name");
            }
        }

        string[] _JBDM;
        public string[] JBDM
        {
            get { return _JBDM; }
            set
            {
                _JBDM = value;
                Notify("JBDM");
            }
        }

        /// <summary>
        /// Shared by all instances; its setter raises no change notification, so bindings do not
        /// see a replaced collection.
        /// </summary>
        private static ObservableCollection<JBJYReportTableType> _ReportTableTypeSource;
        public static ObservableCollection<JBJYReportTableType> ReportTableTypeSource
        {
            get { return _ReportTableTypeSource; }
            set
            {
                _ReportTableTypeSource = value;
            }
        }


        /// <summary>
        /// Built once when the type is first used. The first entry lists all six codes, j1 to j5
        /// and jb, and each remaining entry holds exactly one of them.
        /// </summary>
        static JBJYReportTableType()
        {
            ReportTableTypeSource = new ObservableCollection<JBJYReportTableType>();
            ReportTableTypeSource.Add(new JBJYReportTableType() { Name = "全部", JBDM = new string[] { "j1", "j2", "j3", "j4", "j5", "jb" } });

            ReportTableTypeSource.Add(new JBJYReportTableType() { Name = "教财基1表", JBDM = new string[] { "j1" } });
            ReportTableTypeSource.Add(new JBJYReportTableType() { Name = "教财基2表", JBDM = new string[] { "j2" } });
            ReportTableTypeSource.Add(new JBJYReportTableType() { Name = "教财基3表", JBDM = new string[] { "j3" } });
            ReportTableTypeSource.Add(new JBJYReportTableType() { Name = "教财基4表", JBDM = new string[] { "j4" } });
            ReportTableTypeSource.Add(new JBJYReportTableType() { Name = "教财基5表", JBDM = new string[] { "j5" } });
            ReportTableTypeSource.Add(new JBJYReportTableType() { Name = "教财基补表", JBDM = new string[] { "jb" } });
        }
    }
}
