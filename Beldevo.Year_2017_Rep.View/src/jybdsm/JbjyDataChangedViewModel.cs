/*
 * Backs a WPF screen that pages through rows of year-to-year value changes, lets the user attach a
 * change reason and explanation to a row, saves that row, and exports the filtered rows to Excel.
 * The constructor reads a reason workbook into returnList, picks the first base table and runs a
 * first load. LoadData checks that the chosen unit exists, then queries one page and a total count
 * on a background task and rescales the values through UpdateData. Selecting a row rebuilds its
 * reason options from returnList, and Save scales the row back with ZoomData before writing it.
 * ShowSwitch chooses a flat view or a grouped one whose side list sets a single filter (unit,
 * indicator or reason) and reloads; these filters live in fields the methods share, and the unit
 * code is in a static field shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.School;
using Beldevo.Year_2017_Rep.IDAL;
using IxvoLia.JTableLibUnity;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Beldevo.Year_2017_Rep.View.ValidateHelper;
using log4net;

namespace Beldevo.Year_2017_Rep.View.jybdsm
{
    /// <summary>
    /// Bindable state is kept in properties that raise change notifications, while the filters for
    /// the current query are plain fields (jbdm, zbdm, changereason) plus the static CurrentDWDM.
    /// </summary>
    public class JbjyDataChangedViewModel : ViewModelBase
    {
        //编辑需要的       
        private static string CurrentDWDM=null;        
        /// <summary>
        /// Pairs each exported column name with its header text; ExportExcel passes it to the Excel
        /// writer together with the same 13 column names in the same order.
        /// </summary>
        public static List<string[]> ValidtipColumnNames = new List<string[]> 
        {                              
         new string[]{"JBDM","基表"},
		 new string[]{"ZBMC","指标名称"},
		 new string[]{"DQDM","地区代码"},
		 new string[]{"DWDM","单位代码"},
		 new string[]{"DWMC","单位名称"},
		 new string[]{"LastValue","上年数"},
		 new string[]{"CurrentValue","本年数"},
		 new string[]{"ZengJian","增减"},
		 new string[]{"ChangeType","变化类型：1 增加；2 减少"},
		 new string[]{"ChangeReason","变化原因"},
		 new string[]{"ChangeExplain","原因说明"},
		 new string[]{"LSGXDM","隶属关系代码"},  
         new string[]{"XXLBDM","学校类别代码"}
         
        };
        #region 成员属性

        /// <summary>
        /// LoadData overwrites this on every call with the page query it starts; no code in this
        /// class waits on it.
        /// </summary>
        private Task LoadDataTask;
        /// <summary>
        /// Rows of the reason workbook, filled by getJBJYInfoList in the constructor and filtered
        /// by GetChangeReasonDataSource on every row selection, so it has to be filled before the
        /// first load selects a row.
        /// </summary>
        List<IxvoLia.Unity.GenericKV<string, string, string, string, string>> returnList;
        /// <summary>
        /// Base-table filter: Load sets it to empty for all tables or to one table code; it is
        /// still null during the constructor's first load.
        /// </summary>
        private string jbdm;
        /// <summary>
        /// Indicator filter, set from the side entry in the indicator-name view and cleared in
        /// every other view.
        /// </summary>
        private string zbdm;
        /// <summary>
        /// Reason filter, set from the side entry's Data in the change-reason view and cleared in
        /// every other view.
        /// </summary>
        private string changereason;

        private ILog log = log4net.LogManager.GetLogger(typeof(JbjyDataChangedViewModel));

        private string _dqdm;
        private string _DefaulfDqdm;
        /// <summary>
        /// Region code passed unchanged to the page, count, export and side-list queries; setting
        /// it does not reload anything by itself.
        /// </summary>
        public string Dqdm 
        {
            get { return _dqdm; }          
            set 
            {
                _dqdm = value;
                RaisePropertyChanged("Dqdm");
            }
        }

        /// <summary>
        /// Stored without a change notification, and no method in this class reads it.
        /// </summary>
        public string DefaulfDqdm 
        {
            get { return _DefaulfDqdm; }
            set 
            {
                _DefaulfDqdm = value;
            }
        }

        /// <summary>
        /// Starts as the current year from the user context, formatted as text; no query in this
        /// class uses it.
        /// </summary>
        private string _Year = string.Format("{0}", UserContext.Instance.CurrentYear);

        public string Year
        {
            get { return _Year; }
            set
            {
                _Year = value;
                RaisePropertyChanged("Year");
            }
        }

        private Model.jblrdbvalidtip _SelectedItem;
        /// <summary>
        /// 检验信息 选中项
        /// </summary>
        public Model.jblrdbvalidtip SelectedItem
        {
            get{ return _SelectedItem; }
            set 
            {
                _SelectedItem = value;                
                RaisePropertyChanged("SelectedItem");
                // For a real row, the reason options are rebuilt for that row before its reason
                // and explanation are copied into the edit fields, and delete is enabled only when
                // an explanation exists.
                if (SelectedItem != null)
                {                    
                    GetChangeReasonDataSource();
                    ChangeExplain = _SelectedItem.ChangeExplain;
                    ChangeReason = _SelectedItem.ChangeReason;
                    BtnDeleteIsEnable = !string.IsNullOrEmpty(ChangeExplain);
                }
                else
                {
                    // Setting null while rows are listed falls back to the first row; that inner
                    // assignment already runs the non-null branch, and the same steps then run a
                    // second time here.
                    if (ItemsSource!=null&&ItemsSource.Count>0)
                    {
                        SelectedItem = ItemsSource[0];
                        GetChangeReasonDataSource();
                        ChangeExplain = SelectedItem.ChangeExplain;
                        ChangeReason = SelectedItem.ChangeReason;
                        BtnDeleteIsEnable = !string.IsNullOrEmpty(ChangeExplain);
                    }
                }
            }
        }

        private List<string> _ChangeTypeDataSource = new List<string>();
        public List<string> ChangeTypeDataSource 
        {
            get{ return _ChangeTypeDataSource; }
            set
            {
                _ChangeTypeDataSource = value;
                RaisePropertyChanged("ChangeTypeDataSource");
            }
        }

        /// <summary>
        /// Reason options for the selected row, with the reason text as both key and value;
        /// GetChangeReasonDataSource replaces the whole dictionary so the binding is notified.
        /// </summary>
        private Dictionary<string, object> _ChangeReasonDataSource = new Dictionary<string, object>();
        public Dictionary<string, object> ChangeReasonDataSource 
        {
            get{ return _ChangeReasonDataSource; }
            set
            {
                _ChangeReasonDataSource = value;
                RaisePropertyChanged("ChangeReasonDataSource");
            }
        }

        private string _ChangeExplain;
              
        public string ChangeExplain
        {
            get{ return _ChangeExplain; }
            set
            {
                _ChangeExplain = value;
                // When the chosen reason contains "其他", the explanation is checked, the check's
                // message is stored under "ChangeExplain" and save is enabled only if the check
                // passes; for any other reason save stays enabled and no check runs.
                if (!string.IsNullOrEmpty(ChangeReason)&&ChangeReason.Contains("其他"))
                {
                    string str;
                    bool check = Beldevo.Year_2017_Rep.View.ValidateHelper.CheckInputStringHelper.CheckInputString(_ChangeExplain, out str);
                    this["ChangeExplain"] = str;
                    BtnSaveIsEnable = check;
                    ReasonExpainReadOnly = true;
                }
                else
                {
                    BtnSaveIsEnable = true;
                    ReasonExpainReadOnly = false; 
                }
               
                RaisePropertyChanged("ChangeExplain");
           }
        }

        private string _ChangeReason;
        
        public string ChangeReason
        {
            get { return _ChangeReason; }
            set
            {
                _ChangeReason = value; 
                // Same rule as the ChangeExplain setter, run again here because a new reason can
                // change whether the current explanation must pass the check.
                if (!string.IsNullOrEmpty(ChangeReason) && ChangeReason.Contains("其他"))
                {
                    string str;
                    bool check = Beldevo.Year_2017_Rep.View.ValidateHelper.CheckInputStringHelper.CheckInputString(_ChangeExplain, out str);
                    this["ChangeExplain"] = str;
                    BtnSaveIsEnable = check;
                    ReasonExpainReadOnly = true;
                }
                else
                {
                    BtnSaveIsEnable = true;
                    ReasonExpainReadOnly = false;
                }
                RaisePropertyChanged("ChangeReason");
           }
        }

        /// <summary>
        /// Starts as the shared JBJYTable source; the constructor assigns the same source again
        /// through the property so the binding is notified.
        /// </summary>
        private ObservableCollection<JBJYTable> _JBDataSource = JBJYTable.JBJYTableSource;
        public ObservableCollection<JBJYTable> JBDataSource
        {
            get{ return _JBDataSource; }
            set
            {
                _JBDataSource = value;
                RaisePropertyChanged("JBDataSource");
            }
        }

        private JBJYTable _SelectedJBJYTable;
        /// <summary>
        /// Read by Load to choose the base-table filter; the constructor selects the first table
        /// only when the list is not empty.
        /// </summary>
        public JBJYTable SelectedJBJYTable
        {
            get { return _SelectedJBJYTable; }
            set
            {
                _SelectedJBJYTable = value;
                RaisePropertyChanged("SelectedJBJYTable");
            }
        }

        /// <summary>
        /// Total number of matching rows over all pages, from the count query, not the size of the
        /// current page.
        /// </summary>
        private int _ItemsSourceCount;
        public int ItemsSourceCount
        {
            set 
            { 
                _ItemsSourceCount = value;
                RaisePropertyChanged("ItemsSourceCount");
            }

            get { return _ItemsSourceCount; }
        }
                
        /// <summary>
        /// 分页大小
        /// </summary>
        private int _PageSize = 500;
        /// <summary>
        /// Rows per page; together with PageIndex it gives the query offset, e.g. page 3 with 500
        /// rows per page starts at row 1000.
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
        
        /// <summary>
        /// 分页索引
        /// </summary>
        private int _PageIndex = 1;
        public  int PageIndex
        {
            get{ return _PageIndex; }
            set
            {
                // Assigning the page already shown does nothing, so callers that reset to page 1
                // cannot rely on this setter to reload and call LoadData themselves.
                if (_PageIndex==value)
                {
                    return;
                }
                _PageIndex = value;               
                RaisePropertyChanged("PageIndex");                
                // Any real page change reloads at once with the current filters and sort.
                LoadData();
            }
        }             
        
        private bool _BtnSaveIsEnable;
        public bool BtnSaveIsEnable
        {
            get { return _BtnSaveIsEnable; }
            set
            {
                _BtnSaveIsEnable = value;
                RaisePropertyChanged("BtnSaveIsEnable");
            }
        }

        private bool _BtnDeleteIsEnable;
        public bool BtnDeleteIsEnable
        {
            get { return _BtnDeleteIsEnable; }
            set
            {
                _BtnDeleteIsEnable = value;
                RaisePropertyChanged("BtnDeleteIsEnable");
            }
        }

        /// <summary>
        /// Set true when the reason contains "其他" and false otherwise, by both edit setters.
        /// </summary>
        private bool _ReasonExpainReadOnly;
        public bool ReasonExpainReadOnly
        {
            get { return _ReasonExpainReadOnly; }
            set
            {
                _ReasonExpainReadOnly = value;
                RaisePropertyChanged("ReasonExpainReadOnly");
            }
        }

        private ObservableCollection<Model.jblrdbvalidtip> _ItemsSource;

        /// <summary>
        /// 数据表绑定数据
        /// </summary>
        public ObservableCollection<jblrdbvalidtip> ItemsSource
        {
            get { return _ItemsSource; }
            set
            {
                _ItemsSource = value;
                RaisePropertyChanged("ItemsSource");
            }
        }

        /// <summary>
        /// 当前排序列
        /// </summary>
        private string _SortMemberPath = "DQDM";
        /// <summary>
        /// Column name sent to the page query as the sort key; it starts at DQDM and
        /// EventCommandExecute replaces it with the grid column's sort path.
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

        /// <summary>
        /// 排序方式：升序、降序
        /// </summary>
        private ListSortDirection? _SortMemberDirection = ListSortDirection.Ascending;
        /// <summary>
        /// Nullable, but every query only tests whether it equals Ascending, so null sorts the same
        /// as Descending.
        /// </summary>
        public ListSortDirection? SortMemberDirection
        {
            get { return _SortMemberDirection; }
            set
            {
                _SortMemberDirection = value;
                RaisePropertyChanged("SortMemberDirection");
            }
        }

        /// <summary>
        /// 正在加载
        /// </summary>
        private bool _LoadingVisible;
        /// <summary>
        /// Set true at the start of LoadData and cleared at the end of its background task,
        /// including when the query is skipped.
        /// </summary>
        public bool LoadingVisible
        {
            get { return _LoadingVisible; }
            set
            {
                _LoadingVisible = value;
                RaisePropertyChanged("LoadingVisible");
            }
        }      
        

        #region 转换开关显示项

        /// <summary>
        /// 转编开关显示项 是/否
        /// </summary>
        private System.Windows.Visibility _IsInforVisible = System.Windows.Visibility.Collapsed;

        /// <summary>
        /// Collapsed in the All view and Visible in the three grouped views, where the side list
        /// narrows the table.
        /// </summary>
        public System.Windows.Visibility IsInforVisible
        {
            get { return _IsInforVisible; }
            set 
            {
                _IsInforVisible = value;
                RaisePropertyChanged("IsInforVisible");
            }
        }

        private string _HeadText;
        /// <summary>
        /// Used both as the side-list header and as an argument to the distinct lookup, so each
        /// grouped view sets it before querying.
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

        /// <summary>
        /// Side list for the grouped views; each entry carries a running number and the first two
        /// columns of the distinct query.
        /// </summary>
        private ObservableCollection<ModelInforData> _InforDataSource;
        /// <summary>
        /// 转编开关数据源
        /// </summary>
        public ObservableCollection<ModelInforData> InforDataSource
        {
            get
            {
                return _InforDataSource;
            }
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
                // Assigning the same entry does nothing, and null clears the selection without
                // touching the filters or reloading.
                if (this._SelectedInforData == value)
                {
                    return;
                }
                _SelectedInforData = value;
                if (value != null)
                {
                    SelectedInforDataChange();
                }
                RaisePropertyChanged("SelectedInforData");
            }
        }

        private ShowSwitch _ShowSwitch;
        public ShowSwitch ShowSwitch
        {
            get { return _ShowSwitch; }
            set
            {
                // Choosing the current view again does nothing; a new view resets to page 1 and
                // rebuilds the side list, which in turn sets the filters and reloads.
                if (_ShowSwitch == value)
                {
                    return;
                }

                _ShowSwitch = value;
                RaisePropertyChanged("ShowSwitch"); 
                PageIndex = 1;
                GetShowSwitchDataSource();
            }
        }

        private bool? _CommentType = null;
        public bool? CommentType
        {
            get { return _CommentType; }
            set
            {
                // A three-state filter passed as is to every query; a change rebuilds the side
                // list for the current view, and that rebuild sets the filters and reloads page 1.
                if (this._CommentType == value)
                {
                    return;
                }
                _CommentType = value;
                RaisePropertyChanged("CommentType");
                GetShowSwitchDataSource();
            }
        }
        #endregion
        #endregion
        #region 构造函数
        public JbjyDataChangedViewModel()
        {
            // The reason table is read first because LoadData selects the first row, and selecting
            // a row filters returnList.
            getJBJYInfoList();
            StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
            EventCommand = new RelayCommand<EventArgs>(EventCommandExecute);

            JBDataSource = JBJYTable.JBJYTableSource;
            if (JBDataSource.Count>0)
            {
                SelectedJBJYTable = JBDataSource[0];
            }            
            // This first load runs with jbdm still null and with whatever unit code the static
            // field already holds.
            LoadData();
        }
        #endregion
        #region 方法
        /// <summary>
        /// 获得转换开关数据源
        /// </summary>
        private void GetShowSwitchDataSource()
        {
            switch (ShowSwitch)
            {
                case ShowSwitch.All:
                    //无表头信息数据源
                    IsInforVisible = Visibility.Collapsed;
                    SelectedInforData = null;

                    // The All view keeps a unit code already in force, such as one passed to Load,
                    // and only turns null into empty; the indicator and reason filters are
                    // cleared.
                    if (string.IsNullOrEmpty(CurrentDWDM))
                    {
                        CurrentDWDM = string.Empty;
                    }
                    zbdm= string.Empty;
                    changereason= string.Empty;

                    // Resetting the page reloads only when another page was shown, so LoadData is
                    // called here as well to cover page 1.
                    PageIndex = 1;
                    LoadData();
                    break;
                case ShowSwitch.DWMC:
                    //单位名称数据源
                    HeadText = "单位名称";
                    IsInforVisible = System.Windows.Visibility.Visible;
                    ObservableCollection<ModelInforData> dwmcList = new ObservableCollection<ModelInforData>();
                    Ijblrdbvalidtip jbjydchanged = DALResolver.Instance.Resolve<Ijblrdbvalidtip>();
                    // Distinct unit rows for the region, base table and comment filter, with an
                    // empty sort column; the head text goes in the first of the three trailing
                    // arguments and the other two stay null.
                    System.Data.DataTable dwmcDT = jbjydchanged.SelectDistinctByShowSwitch(Dqdm, string.Empty, SortMemberDirection == ListSortDirection.Ascending, jbdm, CommentType, HeadText, null,null);
                    if (dwmcDT != null)
                    {
                        // Each row becomes a side entry numbered from 1 and built from columns 0
                        // and 1.
                        for (int index = 0; index < dwmcDT.Rows.Count; index++)
                        {
                            dwmcList.Add(new ModelInforData((index + 1).ToString(), dwmcDT.Rows[index][0].ToString(), dwmcDT.Rows[index][1].ToString()));
                        }
                    }
                    InforDataSource = dwmcList;
                    if (InforDataSource != null && InforDataSource.Count > 0)
                    {
                        // Selecting the first entry runs SelectedInforDataChange, which takes the
                        // unit filter from it and reloads page 1.
                        SelectedInforData = InforDataSource[0];
                    }
                    else
                    {
                        // An empty side list means no first item to select, so the table is
                        // cleared here instead, when a load has set it.
                        if (ItemsSource != null)
                            ItemsSource.Clear();
                    }
                    break;
                case ShowSwitch.zhibiaoName:
                    //指标名称数据源
                    HeadText = "指标名称";
                    IsInforVisible = System.Windows.Visibility.Visible;
                    ObservableCollection<ModelInforData> zhibiaoList = new ObservableCollection<ModelInforData>();
                    Ijblrdbvalidtip jbjychanged1 = DALResolver.Instance.Resolve<Ijblrdbvalidtip>();
                    // Same lookup as the unit view, but sorted on ZBMC and with the head text in
                    // the second trailing argument.
                    System.Data.DataTable dt2 = jbjychanged1.SelectDistinctByShowSwitch(Dqdm, "ZBMC", SortMemberDirection == ListSortDirection.Ascending, jbdm, CommentType, null, HeadText, null);
                    if (dt2 != null)
                    {
                        for (int index = 0; index < dt2.Rows.Count; index++)
                        {
                            zhibiaoList.Add(new ModelInforData((index + 1).ToString(), dt2.Rows[index][0].ToString(), dt2.Rows[index][1].ToString()));
                        }
                    }
                    InforDataSource = zhibiaoList;
                    if (InforDataSource != null && InforDataSource.Count > 0)
                    {
                        SelectedInforData = InforDataSource[0];
                    }
                    else
                    {
                        if (ItemsSource != null)
                            ItemsSource.Clear();
                    }
                    break;
                case ShowSwitch.changedReason:
                    //变化原因数据源
                    HeadText = "变化原因";
                    IsInforVisible = Visibility.Visible;
                    ObservableCollection<ModelInforData> changeList = new ObservableCollection<ModelInforData>();
                    Ijblrdbvalidtip jbjychanged2 = DALResolver.Instance.Resolve<Ijblrdbvalidtip>();
                    // Sorted on the current grid sort column, with the head text in the third
                    // trailing argument.
                    System.Data.DataTable holdDt = jbjychanged2.SelectDistinctByShowSwitch(Dqdm, SortMemberPath, SortMemberDirection == ListSortDirection.Ascending, jbdm, CommentType, null, null, HeadText);
                    if (holdDt != null)
                    {
                        for (int index = 0; index < holdDt.Rows.Count; index++)
                        {
                            // Rows with an empty column 1 are skipped, but numbering still follows
                            // the row index, so if the second row is empty the entries read 1, 3,
                            // 4 and so on.
                            if (!string.IsNullOrEmpty(holdDt.Rows[index][1].ToString()))
                            {
                                changeList.Add(new ModelInforData((index + 1).ToString(), holdDt.Rows[index][0].ToString(), holdDt.Rows[index][1].ToString()));
                            }
                        }
                    }
                    InforDataSource = changeList;
                    if (InforDataSource != null && InforDataSource.Count > 0)
                    {
                        // Its Data becomes the reason filter in SelectedInforDataChange.
                        SelectedInforData = InforDataSource[0];
                    }
                    else
                    {
                        if (ItemsSource != null)
                            ItemsSource.Clear();
                    }
                    break;
            }
        }
        /// <summary>
        /// 加载数据
        /// </summary>
        private void LoadData()
        {
            LoadingVisible = true;
            // check records whether the chosen unit exists in school info, looked up either in the
            // last-year file or with the compare setting's last database, and decides below
            // whether the page query runs.
            var check = true;            
            var isExist = DALResolver.Instance.Resolve<IDALSchool>();
            if (ConnectionManager.Instance.DataBaseOption == DataBaseOptions.LastYear)
            {
                // In last-year mode with no last-year connection string configured, the unit is
                // treated as absent.
                if (string.IsNullOrEmpty(IxvoLia.Configuration.UserContext.Instance.ComparSetting.LastConnectionString))
                {
                    check = false;
                }
                else
                {
                    // 为了防止当前账套没有单位对应的指标则跳转到另一个数据库找数据，添加此代码
                    // 若是查上一年数据库，则将数据源设置为去年指定账套的连接字符串
                    string strCurrentConnectionstring = ConnectionManager.Instance.ConnectionString;
                    // 使用上次账套相对路径
                    string strLastDataBasePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "datalastyear.db3");                    
                    // FailIfMissing=false means a missing datalastyear.db3 does not make the open
                    // fail.
                    ConnectionManager.Instance.SetConnectionString(string.Format("Data Source={0};New=True;Pooling=true;FailIfMissing=false", strLastDataBasePath));
                    // 判断是否存在相应单位信息
                    check = isExist.ExistInSchoolInfo(CurrentDWDM, string.Empty);
                    // 还原数据源
                    ConnectionManager.Instance.SetConnectionString(strCurrentConnectionstring);
                }
            }
            else
            {
                // Outside last-year mode the lookup gets the compare setting's last database name,
                // or null when there is no compare setting.
                check = isExist.ExistInSchoolInfo(CurrentDWDM, UserContext.Instance.ComparSetting == null ? null : UserContext.Instance.ComparSetting.LastDataBase);
            }
            
            // The page and count queries run on a worker thread, and ItemsSource and
            // ItemsSourceCount are assigned there when they finish.
            LoadDataTask = Task.Factory.StartNew(() =>
                {

                    // The offset is zero-based: page 1 starts at row 0 and page 2 at PageSize.
                    var offset = (PageIndex - 1) * PageSize;
                    var DALTable = DALResolver.Instance.Resolve<Ijblrdbvalidtip>();
                    // && binds tighter than ||, so the query runs when check is true, or when no
                    // unit is chosen and a compare setting names a last-year database other than
                    // "无上年账套".
                    if (string.IsNullOrEmpty(CurrentDWDM) && UserContext.Instance.ComparSetting != null && UserContext.Instance.ComparSetting.LastDataBase != "无上年账套" || check)
                    {
                        // Rows come back at stored size and pass through UpdateData before
                        // binding; the count uses the same filters without paging.
                        ItemsSource = UpdateData(DALTable.Selectjblrdbvalidtip(Dqdm, SortMemberPath, SortMemberDirection == ListSortDirection.Ascending, offset, PageSize, jbdm, CurrentDWDM, zbdm, changereason, CommentType, "jblrdbvalidtip"));                        
                        ItemsSourceCount = DALTable.Countjblrdbvalidtip(Dqdm, jbdm, CurrentDWDM, zbdm, changereason, CommentType, "jblrdbvalidtip");
                    }
                    LoadingVisible = false;
                });
            // Runs on the calling thread right after the task starts: for a chosen unit that
            // failed the check, the rows still listed are removed and the count is set to 0.
            if (!string.IsNullOrEmpty(CurrentDWDM) && !check && ItemsSource != null && ItemsSource.Count > 0)
            {
                ItemsSource.Clear();
                ItemsSourceCount = 0;
            }
            // Selects the first row of the list ItemsSource holds when this line runs.
            if (ItemsSource != null && ItemsSource.Count > 0)
            {
                SelectedItem = ItemsSource[0];
            }             
        }

        /// <summary>
        /// 针对百分比转换，部分数据需要/100
        /// </summary>
        /// <param name="dataList"></param>
        /// <returns></returns>
        private ObservableCollection<jblrdbvalidtip> UpdateData(ObservableCollection<jblrdbvalidtip> dataList)
        {
            // Works in place on the given list and returns that same list.
            foreach (var item in dataList)
            {
                // Percentage indicators are stored 100 times larger, so both values are divided by
                // 100, e.g. 3550 becomes 35.5; null stays null.
                if (FenColumnConfigHelper.IsFenColumn(item.ZBDM, item.JBDM))
                {
                    item.CurrentValue = item.CurrentValue == null ? new double?() : item.CurrentValue / 100;
                    item.LastValue = item.LastValue == null ? new double?() : item.LastValue / 100;
                }

                // A last-year value of exactly 0 gives no change figure, while every other case,
                // including a null last-year value, divides ZengJian by 100 for every indicator
                // and rounds it to 2 places away from zero, e.g. 12345.6 becomes 123.46.
                if (item.LastValue == default(double) && item.LastValue.HasValue)
                {
                    item.ZengJian = default(double?);
                }
                else
                {
                    item.ZengJian = Math.Round(Convert.ToDouble(item.ZengJian == null ? new double?() : item.ZengJian / 100), 2, MidpointRounding.AwayFromZero);
                }
            }
            return dataList;
        }

        /// <summary>
        /// 获得变化原因数据源
        /// </summary>
        private void GetChangeReasonDataSource()
        {
            // Change type 1 looks for reason rows typed "增加" and 2 for "减少"; any other value
            // leaves changetype null, which matches only rows with no type. Callers call this only
            // while SelectedItem is set.
            string changetype=null;
            if (SelectedItem.ChangeType == 1)
            {
                changetype = "增加";
            }
            else if (SelectedItem.ChangeType == 2)
            {
                changetype = "减少";
            }
            // Matches the base-table code, indicator code and change type text against the reason
            // table.
            List<IxvoLia.Unity.GenericKV<string, string, string, string, string>> linqFind = returnList.FindAll(a => a.Key1 == SelectedItem.JBDM && a.Key3 == SelectedItem.ZBDM 
                                                                          && a.Key4 == changetype);
            Dictionary<string, object> dic = new Dictionary<string, object>();
            foreach (var item in linqFind)
            {
              // The reason text is both key and value, so a reason listed twice for the same
              // table, indicator and type makes Add throw.
              dic.Add(item.Key5, item.Key5.ToString());  
            }
            ChangeReasonDataSource = dic;
            if (!string.IsNullOrEmpty(SelectedItem.ChangeReason))
            {
                // Stored reasons use ';' between parts and the edit field uses ',', e.g. "A;B"
                // shows as "A,B"; an empty stored reason leaves ChangeReason as it was.
                ChangeReason = string.Join(",", SelectedItem.ChangeReason.Split(';'));
            }
        }


        /// <summary>
        /// 种类改变时
        /// </summary>
        private void SelectedInforDataChange()
        {
            // Each grouped view takes exactly one filter from the entry and clears the other two;
            // the unit filter is the static field that all instances share.
            switch (ShowSwitch)
            {
                case ShowSwitch.DWMC:
                    CurrentDWDM = SelectedInforData.DM;
                    zbdm = string.Empty;
                    changereason = string.Empty;
                    // PageIndex = 1 reloads only when another page was shown; the LoadData call
                    // after the switch covers the case where the page was already 1.
                    PageIndex = 1;
                    break;
                case ShowSwitch.zhibiaoName:
                    CurrentDWDM = string.Empty;                    
                    changereason = string.Empty;
                    zbdm = SelectedInforData.DM;
                    PageIndex = 1;
                    break;
                case ShowSwitch.changedReason:                    
                    CurrentDWDM = string.Empty;       
                    zbdm = string.Empty;
                    changereason = SelectedInforData.Data;
                    PageIndex = 1;
                    break;
            }
            LoadData();
        }
        /// <summary>
        /// 读取本年变化原因
        /// </summary>
        /// <returns></returns>
        public List<IxvoLia.Unity.GenericKV<string, string, string, string, string>> getJBJYInfoList()
        {
            // Each call starts a fresh list, so calling it again does not duplicate rows.
            returnList = new List<IxvoLia.Unity.GenericKV<string, string, string, string, string>>();
            var addFilePath = Path.Combine(IxvoLia.Configuration.UserContext.Instance.CurrentYearConfigPath, "Formula");
            var addFileName = "setting_jbdbreason.xlsx";
            string filePath = Path.Combine(addFilePath, addFileName);
            // The reason workbook sits in the Formula folder of the current year's config path,
            // and its columns are then read by header name.
            System.Data.DataTable dt = GemBoxExcelHelper.ExportToDatatable(filePath, 0);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = dt.Rows[i];
                IxvoLia.Unity.GenericKV<string, string, string, string, string> ss = new IxvoLia.Unity.GenericKV<string, string, string, string, string>();
                ss.Key1 = row.Get<string>("table2017");//基表代码 0
                ss.Key2 = row.Get<string>("name");//基表名称 1
                ss.Key3 = row.Get<string>("column2017");//指标代码 2
                ss.Key4 = row.Get<string>("reason_type");//变化类型 3
                ss.Key5 = row.Get<string>("reason");//变化原因 4
                returnList.Add(ss);
            }                
            return returnList;
        }
        #region ActionDelegate
        public event Action<string> StringArgCommandHandler;

        private RelayCommand<string> _stringArgCommand;

        private RelayCommand<EventArgs> _EventCommand;

        /// <summary>
        /// Forwards the command's string argument to StringArgCommandHandler when it has
        /// subscribers; with none the command does nothing.
        /// </summary>
        private void StringArgCommandExecute(string args)
        {
            if (this.StringArgCommandHandler != null)
            {
                this.StringArgCommandHandler(args);
            }
        }

        public RelayCommand<string> StringArgCommand
        { 
            get{ return _stringArgCommand; }
            set
            {
                _stringArgCommand = value;
            }
        }

        /// <summary>
        /// Raised on a mouse event with the grid's selected row, or with null when that item is not
        /// a jblrdbvalidtip.
        /// </summary>
        public event Action<jblrdbvalidtip> OnDoubleClickSelectedHandler;

        private void EventCommandExecute(EventArgs e)
        {

            if (e is DataGridSortingEventArgs)
            {
                var x = e as DataGridSortingEventArgs;
                if (x != null)
                {
                    // Handled stops the DataGrid's own in-memory sort, so the order comes from the
                    // query instead.
                    x.Handled = true;
                    // Toggles the direction: a column now Ascending turns Descending, and one with
                    // no direction or Descending turns Ascending, so the first click sorts
                    // ascending.
                    if (x.Column.SortDirection.HasValue && x.Column.SortDirection != ListSortDirection.Descending)
                    {
                        x.Column.SortDirection = ListSortDirection.Descending;
                    }
                    else
                    {
                        x.Column.SortDirection = ListSortDirection.Ascending;
                    }
                    SortMemberDirection = x.Column.SortDirection;
                    SortMemberPath = x.Column.SortMemberPath;                    
                    // Reloads the same page in the new order; the page index is not reset.
                    LoadData();
                }
            }
            else if (e is MouseButtonEventArgs)
            {
                var x = e as MouseButtonEventArgs;
                var dataGrid = x.Source as DataGrid;                
                if (this.OnDoubleClickSelectedHandler != null)
                {
                    this.OnDoubleClickSelectedHandler(dataGrid.SelectedItem as jblrdbvalidtip);
                }
            }
        }


        public RelayCommand<EventArgs> EventCommand
        {
            get { return _EventCommand; }
            set
            {
                _EventCommand = value;
                RaisePropertyChanged("EventCommand");
            }
        }
        #endregion


        public void Load(string dwdm=null)
        {
            // When the selected table is named "全部", jbdm is emptied and no base-table filter
            // applies; otherwise the first code in its JBDM is used, so a table must be selected
            // before Load is called.
            if (_SelectedJBJYTable.Name == "全部")
            {
                jbdm = string.Empty;
            }
            else
            {
                jbdm = SelectedJBJYTable.JBDM[0];

            }
            // The unit code argument, null by default, replaces the static unit filter for every
            // instance.
            CurrentDWDM = dwdm;
            LoadData();
        }
        /// <summary>
        /// 修改后 点击保存按钮的命令
        /// </summary>
        public void Save()
        {
            if (SelectedItem != null)
            {
                var DALValid = DALResolver.Instance.Resolve<Ijblrdbvalidtip>();
                // An empty reason or one that contains "其他" keeps the explanation; any other
                // reason clears it, which also re-enables save through the ChangeExplain setter.
                if (!string.IsNullOrEmpty(ChangeReason)&&!ChangeReason.Contains("其他"))
                {//不是其他，则清空原因说明
                    ChangeExplain = string.Empty;
                }
                SelectedItem.ChangeExplain = ChangeExplain;
                // Joining a one-item array gives the reason itself, or an empty string when the
                // reason is null.
                SelectedItem.ChangeReason =string.Join(",",new string[]{ChangeReason});
                // The row is scaled back to stored size just before Update. On success the fields
                // are set again from the screen values, and the shown numbers are put back on the
                // selected row, so a later save scales them from the shown size again.
                SelectedItem.State = 0;
                var shownValues = new double?[] { SelectedItem.CurrentValue, SelectedItem.LastValue, SelectedItem.ZengJian };
                this.ZoomData(SelectedItem);
                // When Update fails, the row keeps the reason and explanation copied above, and
                // delete is not updated.
                if (DALValid.Update(SelectedItem))
                {
                    SelectedItem.ChangeExplain = ChangeExplain;
                    SelectedItem.ChangeReason = ChangeReason;
                    BtnDeleteIsEnable = !string.IsNullOrEmpty(SelectedItem.ChangeExplain);
                }
                SelectedItem.CurrentValue = shownValues[0];
                SelectedItem.LastValue = shownValues[1];
                SelectedItem.ZengJian = shownValues[2];
            }           
            else
            {
                MessageBox.Show("没有选中校验信息！", "提示");
            }                
        }
        /// <summary>
        /// 修改后 点击删除按钮的命令
        /// </summary>
        public void Delete()
        {
            if (SelectedItem != null)
            {
                if (SelectedItem != null)
                {
                    // Only clears the explanation in the edit field, running the ChangeExplain
                    // setter's rules; nothing is written until Save is called.
                    ChangeExplain = string.Empty;
                }
                else
                {
                    MessageBox.Show("没有选中校验信息！", "提示");
                }
            }          
                       
        }
        /// <summary>
        /// 导出当前至excel
        /// </summary>
        public void ExportExcel()
        {
            // The export runs on its own thread and fetches every matching row in one query
            // (offset 0, size int.MaxValue) with the current filters and sort, ignoring paging.
            Thread thread = new Thread(new ThreadStart(() =>
            {
                var DALValid = DALResolver.Instance.Resolve<Ijblrdbvalidtip>();
                var dataList = UpdateData(DALValid.Selectjblrdbvalidtip(Dqdm, SortMemberPath, SortMemberDirection == ListSortDirection.Ascending, 0, int.MaxValue, jbdm, CurrentDWDM, zbdm, changereason, CommentType, "jblrdbvalidtip"));
                // Only these 13 properties become columns, in the same order as
                // ValidtipColumnNames.
                var dt = IxvoLia.Common.DataTableIListConverter.ToDataTable(dataList, new string[] { "JBDM", "ZBMC", "DQDM", "DWDM", "DWMC", "LastValue", "CurrentValue", "ZengJian", "ChangeType", "ChangeReason", "ChangeExplain", "LSGXDM", "XXLBDM" });
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow item in dt.Rows)
                    {
                        // A null LastValue (DBNull in the table) is also shown as "-". The table's
                        // columns hold objects, so "-" and the formatted text can replace a number.
                        if (item.IsNull("LastValue") || Convert.ToDecimal(item["LastValue"]) == 0)
                        {
                            item["ZengJian"] = "-";
                        }
                        else
                        {
                            // Every other row gets ZengJian as text with two decimals, e.g. 12.5
                            // becomes "12.50".
                            item["ZengJian"] = Convert.ToDecimal(item["ZengJian"]).ToString("f2");
                        }
                    }
                }
                bool check = GemBoxExcelHelper.ExportToExcel(dt, "校验结果", ValidtipColumnNames, new string[] { "JBDM", "ZBMC", "DQDM", "DWDM", "DWMC", "LastValue", "CurrentValue", "ZengJian", "ChangeType", "ChangeReason", "ChangeExplain", "LSGXDM", "XXLBDM" });
                // No message is shown when the writer reports failure.
                if (check)
                {
                    // The message box is sent to the UI thread through the dispatcher, since this
                    // code runs on the export thread.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, "导出完成！", "提示", MessageBoxButton.OK,MessageBoxImage.Asterisk);
                    }));
                }
                LoadingVisible = false; 
            }));
            thread.Start(); 
        }

        /// <summary>
        /// 回算修改值并保存
        /// </summary>
        /// <param name="model"></param>
        public void ZoomData(jblrdbvalidtip model)
        {
            //百分比回算
            var DALValid = DALResolver.Instance.Resolve<Ijblrdbvalidtip>();
            // Looks up the stored row by unit, region, base table and indicator to compare against
            // the values on screen.
            var dbModel = DALValid.GetModel(model.DWDM, model.DQDM, model.JBDM, model.ZBDM);
            if (FenColumnConfigHelper.IsFenColumn(model.ZBDM, model.JBDM))
            {
                if (dbModel != null)
                {
                    var oldCurrent = dbModel.CurrentValue;
                    var newCurrent = model.CurrentValue == null ? new double?() : (double)(model.CurrentValue) * 100;
                    // For a percentage indicator with a stored row, the shown current, last and
                    // change values are each compared with the stored ones after multiplying by
                    // 100; at the first mismatch the method returns and leaves the row unscaled,
                    // ZengJian included.
                    if (oldCurrent != newCurrent)
                    {
                        return;
                    }

                    var oldLast = dbModel.LastValue;
                    var newLast = model.LastValue == null ? new double?() : (double)(model.LastValue) * 100;
                    if (oldLast != newLast)
                    {
                        return;
                    }


                    var oldZengJian = dbModel.ZengJian;
                    var newZengJian = model.ZengJian == null ? new double?() : (double)(model.ZengJian) * 100;
                    if (oldZengJian != newZengJian)
                    {
                        return;
                    }
                }

                // Reached when all three match or when no stored row exists; the values go back to
                // stored size, e.g. 35.5 becomes 3550.
                model.CurrentValue = model.CurrentValue == null ? new double?() : (double)(model.CurrentValue) * 100;
                model.LastValue = model.LastValue == null ? new double?() : (double)(model.LastValue) * 100;
            }
            // ZengJian is multiplied by 100 for every indicator, the reverse of the division in
            // UpdateData, e.g. 12.5 becomes 1250.
            model.ZengJian = model.ZengJian == null ? new double?() : (double)(model.ZengJian) * 100;
        }
        #endregion
    }
}
