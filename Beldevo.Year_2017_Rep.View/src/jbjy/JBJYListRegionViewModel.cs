/*
 * Drives a paged, sortable list of validation records and a side panel that narrows that list by
 * unit or by formula. A change to DYOption, FType, CommentType, ShowSwitch or IdScope calls
 * ShowSwitchChanged, which either reloads everything or fills InforDataSource from the data layer
 * and selects its first row. That selection sets dwdm or FormulaID and calls LoadData. LoadData
 * queries on a background task and cancels the previous load through a shared
 * CancellationTokenSource, so only the latest load publishes ItemsSource and ItemsSourceCount.
 * Toolbar strings come in through StringArgCommandHandler to save, clear, delete or export
 * records, and grid sort and mouse events come in through EventCommand.
 */
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.ValidTip;
using IxvoLia.Formula.Service;
using IxvoLia.Model;
using IxvoLia.Unity;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Beldevo.Year_2017_Rep.View.ValidateHelper;

namespace Beldevo.Year_2017_Rep.View.jbjy
{
    /// <summary>
    /// 校验信息列表信息区域逻辑
    /// 2014-7-19
    /// </summary>
    public class JBJYListRegionViewModel : ViewModelBaseWithCommand
    {
        
        #region 属性
        
        /// <summary>
        /// Setting the value it already holds returns early with no reload; any real change reruns
        /// ShowSwitchChanged under the current ShowSwitch.
        /// </summary>
        private int? _IdScope = null;
        /// <summary>
        /// 机构范围
        /// </summary>
        public int? IdScope
        {
            get
            {
                return _IdScope;
            }
            set
            {
                if (_IdScope == value)
                {
                    return;
                }
                _IdScope = value;
                this.RaisePropertyChanged("IdScope");
                this.ShowSwitchChanged();
            }
        }

        /// <summary>
        /// 单元选择方式
        /// 可取值：
        /// null:单元和公式公用checkbox选项时不需要过滤
        /// 0：取消选中所有checkbox
        /// 1：仅选中单元
        /// 2：仅选中公式
        /// </summary>
        private int?  _DYOption = null;
        /// <summary>
        /// Passed to SelectDistinctFormula, SelectDQ and CountDQ, so a change rebuilds the side
        /// panel or reloads the list through ShowSwitchChanged.
        /// </summary>
        public int? DYOption
        {
            get { return _DYOption; }
            set
            {
                if (_DYOption == value) { return; }
                _DYOption = value;
                this.RaisePropertyChanged("DYOption");
                this.ShowSwitchChanged();
            }
        }


        private int? _FType = null;
        /// <summary>
        /// 校验类型（全部,SQL校验,SS自带校验）
        /// </summary>
        public int? FType
        {
            get { return _FType; }
            set
            {
                // The equality check matters in the constructors and Load: assigning a different
                // ftype through this property runs ShowSwitchChanged before their own LoadData
                // call.
                if (_FType == value)
                    return;
                else
                    _FType = value;
                RaisePropertyChanged("FType");

                ShowSwitchChanged();
            }
        }

        private bool? _CommentType = null;
        /// <summary>
        /// 设定公式说明属性
        /// </summary>
        public bool? CommentType
        {
            get { return _CommentType; }
            set
            {
                if (_CommentType == value)
                    return;
                else
                    _CommentType = value;
                RaisePropertyChanged("CommentType");

                ShowSwitchChanged();
            }
        }

        private ShowJYSwitchOption _ShowSwitch;
        /// <summary>
        /// 校验信息的显示方式（显示所有、显示单位、显示公式）
        /// </summary>
        public ShowJYSwitchOption ShowSwitch
        {
            get { return _ShowSwitch; }
            set
            {
                if (_ShowSwitch == value)
                    return;
                else
                    _ShowSwitch = value;
                RaisePropertyChanged("ShowSwitch");

                ShowSwitchChanged();
            }
        }

        private string _HeadText;
        /// <summary>
        /// 表头描述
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
        /// Raised by EventCommandExecute for any mouse event routed there, with the grid's selected
        /// row, or null when that row is not a ModelValidtip.
        /// </summary>
        public event Action<ModelValidtip> OnDoubleClickSelectedHandler;

        private int _ItemsSourceCount;
        /// <summary>
        /// 当前绑定的数据源总数
        /// </summary>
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
        /// Rows per page; LoadData skips (PageIndex - 1) * PageSize rows, so page 3 at 500 starts
        /// at row 1000. Changing it does not reload by itself.
        /// </summary>
        private int _PageSize = 500;
        /// <summary>
        /// 每一页的大小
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
        /// One-based. Only a changed value starts LoadData, so setting 1 when it is already 1 loads
        /// nothing. Callers that set it and then call LoadData start two loads when the index
        /// changes, and the second cancels the first.
        /// </summary>
        private int _PageIndex = 1;
        /// <summary>
        /// 当前页下标
        /// </summary>
        public int PageIndex
        {
            get { return _PageIndex; }
            set
            {
                if (_PageIndex == value)
                {
                    return;
                }
                _PageIndex = value;
                RaisePropertyChanged("PageIndex");
                this.LoadData();
            }
        }

        private ObservableCollection<ModelValidtip> _ItemsSource;
        /// <summary>
        /// 数据源
        /// </summary>
        public ObservableCollection<ModelValidtip> ItemsSource
        {
            get { return _ItemsSource; }
            set
            {
                _ItemsSource = value;
                RaisePropertyChanged("ItemsSource");
            }
        }

        private Visibility _TipContentVisibility = Visibility.Collapsed;
        /// <summary>
        /// 校验信息是否显示
        /// </summary>
        public Visibility TipContentVisibility
        {
            get { return _TipContentVisibility; }
            set
            {
                _TipContentVisibility = value;
                RaisePropertyChanged("TipContentVisibility");
            }
        }

        private string _TipContent;
        /// <summary>
        /// 校验信息
        /// </summary>
        public string TipContent
        {
            get { return _TipContent; }
            set
            {
                _TipContent = value;
                string msg;
                // Every assignment revalidates: the helper's message is stored through
                // this["TipContent"] and its result enables or disables Save. That covers text set
                // from SelectedItem and from the save and delete commands.
                bool checkresult = CheckInputStringHelper.CheckInputString(_TipContent, out msg);
                this["TipContent"] = msg;
                this.BtnSaveIsEnable = checkresult;
                RaisePropertyChanged("TipContent");
            }
        }

        private bool _BtnSaveIsEnable;
        /// <summary>
        /// Save按钮是否可用
        /// </summary>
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
        /// <summary>
        /// Delete按钮是否可用
        /// </summary>
        public bool BtnDeleteIsEnable
        {
            get { return _BtnDeleteIsEnable; }
            set
            {
                _BtnDeleteIsEnable = value;
                RaisePropertyChanged("BtnDeleteIsEnable");
            }
        }

        
        private ModelValidtip _SelectedItem;
        /// <summary>
        /// 当前选中的校验信息
        /// </summary>
        public ModelValidtip SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                _SelectedItem = value;
                RaisePropertyChanged("SelectedItem");
                if (_SelectedItem != null)
                {
                    // Only FType 2 rows load the tip text and the Delete state. For other rows the
                    // panel is hidden, and TipContent and BtnDeleteIsEnable keep the last shown
                    // row's values.
                    if (_SelectedItem.FType == 2)  //校验类型：2为SS系统自带公式或引发单元落底(此时才有校验信息,否则没有)
                    {
                        TipContentVisibility = Visibility.Visible;
                        this.TipContent = _SelectedItem.TipContent;
                        BtnDeleteIsEnable= !string.IsNullOrEmpty(this.TipContent);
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

        private string _SortMemberPath = "DQDM";
        /// <summary>
        /// 排序的字段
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
        /// SelectDQ receives true only when this equals Ascending, so a null direction is queried
        /// as descending.
        /// </summary>
        private ListSortDirection? _SortMemberDirection = ListSortDirection.Ascending;
        /// <summary>
        /// 排序的方向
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

        private bool _LoadingVisible;
        /// <summary>
        /// 加载指示的显示 或 隐藏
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

        private Visibility _IsInforVisible = Visibility.Collapsed;
        /// <summary>
        /// 校验单位与校验公式的Grid ---显示 / —隐藏
        /// </summary>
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
        /// <summary>
        /// 左边显示DataSource（单位名称/公式名称）
        /// </summary>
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
        /// <summary>
        /// 左边选中的单位名称 或 选中的名称
        /// </summary>
        public ModelInforData SelectedInforData
        {
            get { return _SelectedInforData; }
            set
            {
                // An equal value returns early, so picking the same row again does not reload.
                // Null is stored and notified but loads nothing.
                if (_SelectedInforData == value) { return; }
                _SelectedInforData = value;
                if (value != null)
                {
                    // The reload starts before the change notification below, so the view learns
                    // of the new selection after loading has begun.
                    SelectedInforDataChange();
                }
                this.RaisePropertyChanged("SelectedInforData");
            }
        }
        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public JBJYListRegionViewModel()
        {
            // Leaves dqdm, jbdms and the other filters null, so the first query uses only the
            // default sort and page. FormulaIDSList is empty, so LoadData fills it from
            // JTableFormulaQueue.
            this.StringArgCommandHandler += UC_JBJYListViewModel_StringArgCommandHandler;  //绑定Toolbar从外部发送的点击命令
            // Must be assigned here because the base class leaves EventCommand null.
            EventCommand = new RelayCommand<EventArgs>(EventCommandExecute);    //发送事件命令
            LoadData();  //加载 加载 加载 加载 加载
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="formulaIDSList">公式集合(在校验时生成)</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="jbdms">公式集合(在知识库中勾选)</param>
        /// <param name="FormulaID">公式代码</param>
        /// <param name="dwdm">单位代码</param>
        public JBJYListRegionViewModel(string formulaIDSList, string dqdm, string[] jbdms=null, string FormulaID=null, string dwdm=null, int? ftype = null,bool PassTipValidIsShow=false)
        {
            // The fields are set before LoadData so the first query uses them.
            IsInforVisible = Visibility.Collapsed;

            this.dqdm = dqdm;
            this.jbdms = jbdms;
            this.FormulaIDSList = formulaIDSList;
            this.FType = ftype;
            this.FormulaID = FormulaID;
            this.dwdm = dwdm;
            this.PassTipValidIsShow = PassTipValidIsShow;
            this.StringArgCommandHandler += UC_JBJYListViewModel_StringArgCommandHandler;  //绑定Toolbar从外部发送的点击命令
            EventCommand = new RelayCommand<EventArgs>(EventCommandExecute);    //发送事件命令
            LoadData();  //加载 加载 加载 加载 加载
        }
        #endregion

        #region 事件

        /// <summary>
        /// 改变：机构范围、单元选择方式、校验类型、按公式加载时用到:设定公式说明属性
        /// </summary>
        private void ShowSwitchChanged()
        {
            // Values outside the three cases fall to the default branch and leave the list
            // untouched.
            switch (this.ShowSwitch)
            {
                //显示统一  显示单元 显示公式
                case ShowJYSwitchOption.All:
                    // Clearing SelectedInforData loads nothing, because the null path skips
                    // SelectedInforDataChange. Resetting dwdm and FormulaID removes any narrowing
                    // before the reload.
                    IsInforVisible = Visibility.Collapsed;
                    SelectedInforData = null;
                    this.dwdm = string.Empty;
                    this.FormulaID = null;
                    this.PageIndex = 1;
                    this.LoadData();
                    break;
                case ShowJYSwitchOption.DanWei:
                    this.HeadText = "单位名称";
                    IsInforVisible = Visibility.Visible;

                    ObservableCollection<ModelInforData> DWmodelInforDatas = new ObservableCollection<ModelInforData>();
                    //返回DataTable:
                    //列1：DWDM单位代码
                    //列2：单位名称
                    IDALValidTip DWdBbll = DALResolver.Instance.Resolve<IDALValidTip>();

                    // Each returned row becomes an entry numbered from 1: row 0 gets Number "1",
                    // DM from column 0 and Data from column 1.
                    var DWdata = DWdBbll.SelectDistinctDW(dqdm,jbdms,FType,CommentType);

                    if (DWdata != null)
                    {
                        for (int i = 0; i < DWdata.Rows.Count; i++)
                        {
                            DWmodelInforDatas.Add(new ModelInforData((i + 1).ToString(), DWdata.Rows[i][0].ToString(), DWdata.Rows[i][1].ToString()));
                        }
                    }
                    this.InforDataSource = DWmodelInforDatas;
                    // Entries are new objects with reference equality, so selecting the first one
                    // always differs from the old selection and always loads its records. With no
                    // entries, the existing list is cleared instead.
                    if (InforDataSource != null && InforDataSource.Count > 0)
                    {
                        SelectedInforData = InforDataSource[0];
                    }
                    else
                    {
                        if (ItemsSource != null)
                            this.ItemsSource.Clear();
                    }
                    break;
                case ShowJYSwitchOption.Formula:
                    this.HeadText = "错误信息";
                    IsInforVisible = Visibility.Visible;


                    //数据来自于ss_fomular表
                    ObservableCollection<ModelInforData> FormularODelInforData = new ObservableCollection<ModelInforData>();
                    IDALValidTip bll = DALResolver.Instance.Resolve<IDALValidTip>();

                    var data = bll.SelectDistinctFormula(DYOption, dqdm, jbdms, FType, CommentType);

                    if (data != null)
                    {
                        for (int i = 0; i < data.Rows.Count; i++)
                        {
                            // Formula rows use column 0 as both Number and DM, so the panel's
                            // number column shows the formula code rather than a counter.
                            FormularODelInforData.Add(new ModelInforData(data.Rows[i][0].ToString(), data.Rows[i][0].ToString(), data.Rows[i][1].ToString()));

                        }
                    }
                    this.InforDataSource = FormularODelInforData;
                    if (InforDataSource != null && InforDataSource.Count > 0)
                    {
                        SelectedInforData = InforDataSource[0];
                    }
                    else
                    {
                        if (ItemsSource != null)
                            this.ItemsSource.Clear();
                    }
                    break;


                default:
                    break;
            }
        }

        /// <summary>
        /// 切换图标改变命令
        /// </summary>
        private void SelectedInforDataChange()
        {
            // FormulaID and dwdm exclude each other here: picking one clears the other, so the
            // query filters by one key. Resetting PageIndex may already start a load, and the
            // LoadData at the end starts another that cancels it.
            switch (ShowSwitch)
            {
                case ShowJYSwitchOption.Formula:
                    this.FormulaID = SelectedInforData.DM;
                    this.dwdm = string.Empty;
                    this.PageIndex = 1;
                    break;
                case ShowJYSwitchOption.DanWei:
                    this.FormulaID = null;
                    this.dwdm = SelectedInforData.DM;
                    this.PageIndex = 1;
                    break;
                default:
                    break;
            }
            this.LoadData();
        }

        /// <summary>
        /// 界面按钮点击命令
        /// </summary>
        void UC_JBJYListViewModel_StringArgCommandHandler(string obj)
        {
            switch (obj)
            {
                case "save":
                    if (SelectedItem != null)
                    {

                        // Before writing, the text loses backslashes, line breaks, the word exec
                        // and backticks. Quotes, semicolons and colons become full-width forms.
                        // Assigning it back through TipContent revalidates it and can disable
                        // Save.
                        IDALValidTip bll = DALResolver.Instance.Resolve<IDALValidTip>();
                        //去除特殊字符
                        TipContent = TipContent.Replace("\\", "").Replace("'", "’").Replace("\n", "").Replace("\r", "").Replace("exec", "").Replace("\"", "“").Replace(";", "；").Replace(":", "：").Replace("`","");

                        // The in-memory row changes only when the data layer reports success, so a
                        // failed write leaves the grid showing the old tip.
                        if (bll.UpdateTipContent(SelectedItem,this.TipContent))
                        {
                            SelectedItem.TipContent = this.TipContent;
                        }
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("没有选中校验信息！", "提示");
                    }

                    break;
                case "delete":
                    


                    if (SelectedItem != null)
                    {
                        IDALValidTip bll = DALResolver.Instance.Resolve<IDALValidTip>();

                        // Clearing goes through the TipContent setter, so the Save state is
                        // recomputed for an empty string before the write.
                        this.TipContent = string.Empty;

                        if (bll.UpdateTipContent(SelectedItem,this.TipContent))
                        {
                            SelectedItem.TipContent = this.TipContent;
                        }
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("没有选中校验信息！", "提示");
                    }
                    break;
                case "deleteRow":
                    if (SelectedItem != null)
                    {
                        IDALValidTip bll = DALResolver.Instance.Resolve<IDALValidTip>();

                        // FormulaID is wrapped in single quotes before the call. The row leaves
                        // ItemsSource only when DeleteByDWDM returns true, and ItemsSourceCount is
                        // not changed.
                        if (bll.DeleteByDWDM(SelectedItem.DWDM,"'"+SelectedItem.FormulaID+"'"))
                        {
                            this.ItemsSource.Remove(SelectedItem);
                        }
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("没有选中校验信息！", "提示");
                    }

                    break;
                case "exportexcel":
                    // The export runs on a new thread that queries from offset 0 with int.MaxValue
                    // rows under the current filters and sort, so it covers every match, not just
                    // the loaded page.
                    LoadingVisible = true;

                    ThreadStart ExportToExcel = new ThreadStart(() =>
                    {
                        try
                        {
                        IDALValidTip DAL = DALResolver.Instance.Resolve<IDALValidTip>();
                        //导出全部 
                        var data = DAL.SelectDQ(
                            this.DYOption,
                            this.FormulaIDSList,
                            this.dqdm,
                            this.SortMemberPath,
                            this.SortMemberDirection == ListSortDirection.Ascending,
                            0,
                            int.MaxValue,jbdms,
                            FormulaID,
                            dwdm,
                            FType,
                            CommentType);

                        //转成Table
                        DataTable ExportTable = IxvoLia.Unity.CollectionExtension.ToDataTable(data);

                        // The query result is turned into a DataTable and written with the column
                        // names shared with JBJYListSchoolViewModel.
                        GemBoxExcelHelper.ExportToExcel(ExportTable, "校验结果", JBJYListSchoolViewModel.ValidtipColumnNames);
                        }
                        catch (Exception ex)
                        {
                            System.Windows.MessageBox.Show(ex.Message, "提示");
                        }
                        finally
                        {
                            // Set from the worker thread, whether or not the export succeeds.
                            LoadingVisible = false;
                        }
                    });

                    Thread t = new Thread(ExportToExcel);

                    t.Start();
                    break;
                default:
                    break;

            }

        }

        private void EventCommandExecute(EventArgs e)
        {
            //事件是DataGrid排序事件
            if (e is DataGridSortingEventArgs)
            {
                DataGridSortingEventArgs arg = e as DataGridSortingEventArgs;
                if (arg != null)
                {
                    arg.Handled = true;//取消程序对当前列表的排序
                    // The direction cycles: an unsorted or descending column becomes Ascending,
                    // and an ascending one becomes Descending. The first click therefore gives
                    // Ascending and the second Descending.
                    if (arg.Column.SortDirection == null || arg.Column.SortDirection == ListSortDirection.Descending)
                    {
                        arg.Column.SortDirection = ListSortDirection.Ascending;
                    }
                    else
                    {
                        arg.Column.SortDirection = ListSortDirection.Descending;
                    }
                    this.SortMemberDirection = arg.Column.SortDirection;
                    this.SortMemberPath = arg.Column.SortMemberPath;
                    // PageIndex is kept, so a sort reloads the current page in the new order from
                    // the data layer instead of sorting rows in memory.
                    this.LoadData();
                }
            }
            //事件是DataGrid鼠标左键单击事件
            else if (e is MouseButtonEventArgs)
            {
                MouseButtonEventArgs arg = e as MouseButtonEventArgs;
                DataGrid dataGrid = arg.Source as DataGrid;
                // Any mouse event routed here raises the handler, not only double clicks.
                if (OnDoubleClickSelectedHandler != null)
                {
                    OnDoubleClickSelectedHandler(dataGrid.SelectedItem as ModelValidtip);
                }
            }
        }
        #endregion

        #region 加载数据
        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="jbdms">选中的公式代码</param>
        /// <param name="FormulaID">公式代码</param>
        /// <param name="dwdm">单位代码</param>
        public void Load(string dqdm, string[] jbdms=null, string FormulaID=null, string dwdm=null, int? ftype = null, bool PassTipValidIsShow = false)
        {
            // Reuses this view model for new filters. FormulaIDSList, ShowSwitch and the paging
            // and sort settings keep their earlier values.
            IsInforVisible = Visibility.Collapsed;
            this.dqdm = dqdm;
            this.jbdms = jbdms;
            this.FType = ftype;
            this.FormulaID = FormulaID;
            this.dwdm = dwdm;
            this.PassTipValidIsShow = PassTipValidIsShow;
            LoadData();
        }

        /// <summary>
        /// 导出当前数据源中的数据
        /// </summary>
        /// <returns></returns>
        public DataTable ExportDatatable()
        {
            return null;
        }
        #endregion

        #region 变量



        /// <summary>
        /// 地区代码
        /// <remarks>地区代码长度=当前操作单位代码长度（比如：当前单位代码是210003，则记录保存的地区代码也长度是6，210000）</remarks>
        /// </summary>
        public string dqdm;
        /// <summary>
        /// 校验依据类型
        /// </summary>
        public string tableName;
        /// <summary>
        /// 公式集合(在知识库中勾选)
        /// </summary>
        public string[] jbdms;


        /// <summary>
        /// 公式代码(公式说明界面传过来的)
        /// </summary>
        private string FormulaID;
        /// <summary>
        /// 公式集合(校验时生成)
        /// </summary>
        private string FormulaIDSList;
        /// <summary>
        /// 单位代码(公式说明界面传过来的)
        /// </summary>
        private string dwdm;
        /// <summary>
        /// 是否显示已通过说明的校验信息
        /// </summary>
        public bool PassTipValidIsShow;
        /// <summary>
        /// 加载任务
        /// </summary>
        private Task LoadDataTask;
        /// <summary>
        /// 加载任务取消标记
        /// </summary>
        private CancellationTokenSource LoadDataCancel;
        #endregion

        #region 加载
        /// <summary>
        /// 加载方法
        /// </summary>
        private void LoadData()
        {
            // The indicator is raised, and the previous load is cancelled and ItemsSource cleared,
            // before a fresh token is made. Each load therefore owns its own token.
            LoadingVisible = true;
            this.LoadDataTaskDispose();
            CancellationTokenSource cancel = new CancellationTokenSource();
            LoadDataCancel = cancel;
            CancellationToken token = cancel.Token;
            // The task reads PageIndex, PageSize, the filters and the sort when it runs, not when
            // LoadData was called.
            LoadDataTask = Task.Factory.StartNew(() =>
            {
                try
                {
                // Converts the one-based page to a row offset: PageIndex 2 with PageSize 500 gives
                // 500.
                int index = (PageIndex - 1) * PageSize;
                IDALValidTip bll = DALResolver.Instance.Resolve<IDALValidTip>();

                // An empty FormulaIDSList is filled once here, then kept for later loads and for
                // the export.
                if (String.IsNullOrEmpty(FormulaIDSList))
                {
                    FormulaIDSList = JTableFormulaQueue.Instance.GetRunIdS();
                }
                var items = bll.SelectDQ(
                    this.DYOption,
                    this.FormulaIDSList,
                    this.dqdm,
                    this.SortMemberPath,
                    this.SortMemberDirection == ListSortDirection.Ascending,
                    index,
                    this.PageSize,
                    jbdms,
                    FormulaID,
                    dwdm,
                    FType,
                    CommentType);

                // The total uses the same filters without paging or sort, so ItemsSourceCount
                // holds the full match count while ItemsSource holds at most PageSize rows.
                var count = bll.CountDQ(
                    this.DYOption,
                    this.FormulaIDSList,
                    this.dqdm,
                    jbdms,
                    FormulaID,
                    dwdm, FType, CommentType);

                // A newer load has started; its results take precedence.
                if (token.IsCancellationRequested)
                {
                    return;
                }
                this.ItemsSource = items;
                this.ItemsSourceCount = count;
                }
                catch (Exception ex)
                {
                    // Only the current load shows an error or hides the indicator, so a superseded
                    // task cannot hide the indicator a newer load has raised.
                    if (!token.IsCancellationRequested)
                    {
                        System.Windows.MessageBox.Show(ex.Message, "提示");
                    }
                }
                finally
                {
                    if (!token.IsCancellationRequested)
                    {
                        LoadingVisible = false;
                    }
                }
            });
        }

        /// <summary>
        /// 带分页的分析结果的查询方法
        /// </summary>
        /// <param name="index">记录的起始位置</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="jyType"></param>
        /// <returns>返回对应的记录几何</returns>
        private ObservableCollection<ModelValidtip> Data(int index, int pageSize, bool? jyType)
        {
            return null;
        }

        /// <summary>
        /// 加载任务释放
        /// </summary>
        private void LoadDataTaskDispose()
        {
            // ItemsSource is emptied at once, so the grid is blank while the next load runs.
            // Cancel only marks the token, which the task checks after its queries finish.
            this.ItemsSource = null;
            if (LoadDataCancel != null)
            {
                LoadDataCancel.Cancel();
                LoadDataCancel = null;
            }
            if (LoadDataTask != null)
            {
                // A running task is not stopped; it is signalled so it leaves its results
                // unapplied after a later load.
                if ((LoadDataTask.IsCompleted || LoadDataTask.IsCanceled || LoadDataTask.IsFaulted))
                {
                    LoadDataTask.Dispose();
                }
                LoadDataTask = null;
            }
        }

        /// <summary>
        /// 卸载用户控件时调用
        /// </summary>
        public void Unload()
        {
            // Cancels the outstanding load and empties the list, so a load that finishes after
            // this call publishes nothing.
            this.LoadDataTaskDispose();
        }
        #endregion
    }
}
