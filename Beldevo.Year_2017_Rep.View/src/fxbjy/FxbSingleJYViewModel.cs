/*
 * Loads one analysis table into a GrapeCity spreadsheet for viewing and checking, colours the
 * cells that have check records, steps through those cells with a tooltip, and exports the sheet
 * to Excel. LoadFXB starts a background thread that works in a fixed order: it may run the
 * single-table check first, then loads the template and mapping on the sheet's dispatcher, queries
 * region rows and analysis rows, renames total rows, ranks values through SortDT, and fills the
 * sheet on the UI thread. The fill, the error-list rebuild and the tooltip share Mapping,
 * ReadDatatable, SortReadDataTable, datarow, datacolumn and errorList, so all of them must walk
 * the sheet columns in the same order. Init clears that state, and until it runs a new load reuses
 * the data already read. The list of tables offered for selection comes either from the data layer
 * or from JTableSettingHelper, depending on which category flag is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using GalaSoft.MvvmLight.Command;
using log4net;
using Microsoft.Win32;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Fxbinfor;
using Beldevo.Year_2017_Rep.DataAccess.Fxbjy;
using Beldevo.Year_2017_Rep.DataAccess.Zbinfor;
using IxvoLia.JTableLib;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model;
using IxvoLia.SSXML.Config;
using IxvoLia.Unity;
using Beldevo.Year_2017_Rep.View.fxbjy.Model;
using Beldevo.Year_2017_Rep.View.fxbjy.Utils;
using GrapeCity.Windows.SpreadSheet.Data;
using GrapeCity.Windows.SpreadSheet.UI;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.View.buildforms;
using Beldevo.Year_2017_Rep.View.bbdy;
using System.Windows.Threading;
using Beldevo.Year_2017_Rep.DataAccess.Region;

namespace Beldevo.Year_2017_Rep.View.fxbjy
{
    /// <summary>
    /// Keeps the state of the table that is loaded now, so that later calls can use it: the error
    /// navigation, the tooltips, the row lookups and the export. One instance serves one sheet at a
    /// time. To show a different table or region with fresh data, call Init first, because
    /// LoadFXBDataOrTemporaryData skips the query while ReadDatatable still holds rows.
    /// </summary>
    class FxbSingleJYViewModel : ViewModelBaseWithCommand
    {

        #region 字段
        //分析表加载线程
        Thread ThreadLoad;
        //分析表保存线程
        Thread ThreadSave;
        /// <summary>
        /// Applied by SpreadSheet_ValueChanged to every accepted entry, after the value is rounded.
        /// It uses the standard numeric "n" mode, so the cell shows group separators in addition to
        /// the rounded value that is stored.
        /// </summary>
        GeneralFormatter _InputSnfxbValueFormatter = new GeneralFormatter(FormatMode.StandardNumericMode, "n");
        //日志对象
        ILog log = LogManager.GetLogger(typeof(FxbSingleJYViewModel));
        //判断当前分析表是否重复绑定数据
        private bool _Readsheet = true;
        //校验配置表
        Hashtable jyTable;
        //显示错误model
        private ErrorModel currentErrorModel;
        //错误信息集合
        private List<ErrorModel> errorList = new List<ErrorModel>();
        //变化信息list
        private List<string> jyXuhaoList;
        //声明一个模型对象集合
        public ObservableCollection<FXBInfoModel> _FxbInfoModelList = new ObservableCollection<FXBInfoModel>();
        /// <summary>
        /// A single tooltip is reused for every error cell. Because its placement is Relative,
        /// showTip only needs offsets measured from the top-left corner of the sheet control, and
        /// it sets the PlacementTarget before each use.
        /// </summary>
        public System.Windows.Controls.ToolTip CellToolTip = new System.Windows.Controls.ToolTip()
        {
            Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(254, 238, 189)),
            Placement = System.Windows.Controls.Primitives.PlacementMode.Relative
        };

        /// <summary>
        /// Starts as an empty model rather than null. Its tablenamereal is used to build the
        /// resource keys, its TableName is used in the analysis query, the check lookups and the
        /// load, and its tablenamereal must not be empty for the single check to start.
        /// </summary>
        public FXBInfoModel _SelectedFxbInfoModel = new FXBInfoModel();

        /// <summary>
        /// datarow and datacolumn stay at -1 until a fill finds the dqmc mapping. While datarow is
        /// negative, getDQDM, getCurrentDQDM and getDQMC return an empty string instead of indexing
        /// the data.
        /// </summary>
        private int datarow = -1;//表体开始行
        private int datacolumn = -1;//表体开始列

        private int FXBBeginn;
        /// <summary>
        /// These flags are copied from LoadFXB's arguments and read by both queries in the order
        /// province, city, county. The first flag that is true decides the level, even when more
        /// than one is set.
        /// </summary>
        private bool ShengJ;
        private bool ShiJ;
        private bool XianJ;
        /// <summary>
        /// The region query sets this to 0, 1 or 2 for the chosen level. LoadFXBDataTable compares
        /// it with DQDMlevelnum to decide whether rows are regrouped, the AddRow helpers use it to
        /// choose which child levels to pull, and it is passed to SortDT.
        /// </summary>
        private int FxbSelectNum = -1;
        /// <summary>
        /// This is the level that GetLevelNum returns for the current region, and it is stored by
        /// both queries. LoadFXBDataTable treats -1 as the level above level 0, so its children are
        /// the level-0 rows.
        /// </summary>
        private int DQDMlevelnum = -1;

        #endregion

        #region 绑定

        /// <summary>
        /// setFxbZhuBiao and setJYFxb clear and refill this collection in place, so a bound list
        /// keeps the same collection object. LoadFXB also searches it by TableName to find a
        /// missing title.
        /// </summary>
        public ObservableCollection<FXBInfoModel> FxbInfoModelList
        {
            get
            {
                return _FxbInfoModelList;
            }
            set
            {
                _FxbInfoModelList = value;
                RaisePropertyChanged("FxbInfoModelList");
            }
        }

        public FXBInfoModel SelectedFxbInfoModel
        {
            get
            {
                return _SelectedFxbInfoModel;
            }
            set
            {
                _SelectedFxbInfoModel = value;
                RaisePropertyChanged("SelectedFxbInfoModel");
            }
        }
        /// <summary>
        /// When this is true, each fresh query passes ReadDatatable, the table name and the region
        /// to JyblrHelper.GetZongBiaoLuRu. That happens before the total rows are renamed and
        /// before sorting.
        /// </summary>
        public bool IsAddZhongYangQiTaShouRu { get; set; }

        public bool Readsheet
        {
            get
            {
                return _Readsheet;
            }
            set
            {
                _Readsheet = value;
                RaisePropertyChanged("Readsheet");
            }
        }

        /// <summary>
        /// 加载分析表，导出excel
        /// </summary>
        private string TianBaoDanWei = string.Empty;


        #endregion


        #region  Private 属性

        private string TableNameLastYear = string.Empty;
        /// <summary>
        /// Becomes false once a load produces at least one data row. Only Init sets it back to
        /// true.
        /// </summary>
        public bool IsEmptyGC = true;
        private string SelectValue = string.Empty;
        /// <summary>
        /// Stays true until LoadFXBDataTable finds analysis rows. While it is true, Sort is not
        /// run, and no fNN column is written or checked.
        /// </summary>
        bool ReDataOnlyDQ = true;
        /// <summary>
        /// The real table name in upper case, taken from CommonUtil.getTableName. It goes straight
        /// into the FROM clause, into the sheet name and into the formatting rules. When it is
        /// empty, handleSingle returns without running the check.
        /// </summary>
        string TableDBName = string.Empty;

        #endregion

        #region 命令列表

        /// <summary>
        /// 重新绑定右侧地区树
        /// </summary>
        private RelayCommand _AreaListCmd;
        public RelayCommand AreaListCmd
        {
            get
            {
                return _AreaListCmd;
            }
            set
            {
                _AreaListCmd = value;
            }
        }

        public event Action<string> AreaListCmdHandler;

        /// <summary>
        /// Passes the region of the logged-in account, not the DQDM property, so the tree is
        /// rebuilt for the account even after the user has picked another region.
        /// </summary>
        private void AreaListCmdExecute()
        {
            if (AreaListCmdHandler != null)
            {
                AreaListCmdHandler(UserContext.Instance.Account.DQDM);
            }
        }
        #endregion

        /// <summary>
        /// Every level box starts enabled, with province checked, and both check flags start off.
        /// The constructor builds only the close, export and single-check commands. Calling
        /// setFxbZhuBiao at the end means that creating the view model already queries the data
        /// layer for the table list.
        /// </summary>
        public FxbSingleJYViewModel()
        {
            ShengjiEnable = true;
            ShengjiCheck = true;
            ShijiEnable = true;
            XianjiEnable = true;

            IsJiaoYans = false;
            IsSingleJiaoYans = false;

            AreaListCmd = new RelayCommand(AreaListCmdExecute);//重新绑定右侧地区树
            CloseexcelCmd = new RelayCommand<System.Windows.RoutedEventArgs>(CloseexcelCmdExcute);
            ExportexcelCmd = new RelayCommand<System.Windows.RoutedEventArgs>(ExportexcelCmdHandler);
            SingleJYCmd = new RelayCommand<System.Windows.RoutedEventArgs>(SingleJYCmdHandler);
            setFxbZhuBiao();
        }


        /// <summary>
        /// Aborts a load or save thread that is still alive, which raises ThreadAbortException
        /// inside LoadFXB's worker. That worker then calls LoadCancel and logs the abort, and its
        /// finally block hides the waiting panel. Any exception raised here only shows a message
        /// and is logged.
        /// </summary>
        public void Cancel()
        {
            try
            {

                // The abort only happens when the thread's state equals Background or Running. A
                // thread in any other state is left alone.
                if (ThreadLoad != null && ThreadLoad.IsAlive)
                {
                    if (ThreadLoad.ThreadState == System.Threading.ThreadState.Background || ThreadLoad.ThreadState == System.Threading.ThreadState.Running)
                    {
                        ThreadLoad.Abort();
                        // The reference is cleared so that the busy check in LoadFXB lets the next
                        // request start a new thread.
                        ThreadLoad = null;
                        //调用提示窗口关闭的方法
                        if (LoadingFXB != null)
                        {
                            SpreadSheet.Dispatcher.Invoke(new Action(() => { LoadingFXB(false); }));
                        }
                    }
                }
                if (ThreadSave != null && ThreadSave.IsAlive)
                {
                    if (ThreadSave.ThreadState == System.Threading.ThreadState.Background || ThreadSave.ThreadState == System.Threading.ThreadState.Running)
                    {
                        ThreadSave.Abort();
                        ThreadSave = null;
                        //调用提示窗口关闭的方法
                        if (LoadingFXB != null)
                        {
                            SpreadSheet.Dispatcher.Invoke(new Action(() => { LoadingFXB(false); }));
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // The message box is shown through the application dispatcher, so it also works
                // when Cancel is called from a thread other than the UI thread.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, "分析表取消出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                }));
                log.Error("分析表取消出错！", ex);
            }
        }

        #region  关闭分析表
        /// <summary>
        /// 关闭分析表命令
        /// </summary>
        private RelayCommand<System.Windows.RoutedEventArgs> _CloseexcelCmd;


        public event System.Action CloseexcelCmdHandler;

        public RelayCommand<RoutedEventArgs> CloseexcelCmd
        {
            get
            {
                return _CloseexcelCmd;
            }
            set
            {
                _CloseexcelCmd = value;
                RaisePropertyChanged("CloseexcelCmd");
            }
        }

        /// <summary>
        /// Init runs only when someone has subscribed to the close event. Without a subscriber, the
        /// loaded table, mapping and sheet reference all stay in place.
        /// </summary>
        private void CloseexcelCmdExcute(RoutedEventArgs evt)
        {
            if (CloseexcelCmdHandler != null)
            {
                CloseexcelCmdHandler();
                Init();
            }
        }
        #endregion

        #region 保存数据
        private RelayCommand<System.Windows.RoutedEventArgs> _SaveDataCmd;

        public RelayCommand<RoutedEventArgs> SaveDataCmd
        {
            get
            {
                return _SaveDataCmd;
            }
            set
            {
                _SaveDataCmd = value;
                RaisePropertyChanged("SaveDataCmd");
            }
        }
        #endregion

        #region 设置单个校验
        private RelayCommand<System.Windows.RoutedEventArgs> _SetSingleJYCmd;

        public RelayCommand<RoutedEventArgs> SetSingleJYCmd
        {
            get
            {
                return _SetSingleJYCmd;
            }
            set
            {
                _SetSingleJYCmd = value;
                RaisePropertyChanged("SetSingleJYCmd");
            }
        }
        #endregion

        #region 查询单个校验
        /// <summary>
        /// 查询单个结点的校验
        /// </summary>
        private RelayCommand<System.Windows.RoutedEventArgs> _SingleJYCmd;

        public RelayCommand<RoutedEventArgs> SingleJYCmd
        {
            get
            {
                return _SingleJYCmd;
            }
            set
            {
                _SingleJYCmd = value;
                RaisePropertyChanged("SingleJYCmd");
            }
        }

        #endregion

        #region 进度条
        /// <summary>
        /// When this is true, the fill and initErorList query a check record for every value cell.
        /// They colour the cell and build the error list from those records.
        /// </summary>
        public bool IsJiaoYans { get; set; }
        /// <summary>
        /// When this is true, the load thread calls handleSingle before anything else, so the check
        /// results exist before the data is read.
        /// </summary>
        public bool IsSingleJiaoYans { get; set; }


        /// <summary>
        /// 控制提示窗口的显示与隐藏
        /// </summary>
        private bool _IsLoadingFXBVisible = false;//控制显示加载提示窗口
        private string _LoadingWaitFXBContent = "正在处理...";//提示内容
        /// <summary>
        /// 控制进度提示窗口是否显示
        /// </summary>
        public bool IsLoadingFXBVisible
        {
            get
            {
                return _IsLoadingFXBVisible;
            }
            set
            {
                _IsLoadingFXBVisible = value;
                RaisePropertyChanged("IsLoadingFXBVisible");
                // Each time the panel opens its text goes back to the default, so an old message
                // is not shown again.
                if (value == true)
                {
                    LoadingWaitFXBContent = "正在处理...";
                }
            }
        }

        /// <summary>
        /// 等待窗口的内容
        /// </summary>
        public string LoadingWaitFXBContent
        {
            get
            {
                return _LoadingWaitFXBContent;
            }
            set
            {
                _LoadingWaitFXBContent = value;
                RaisePropertyChanged("LoadingWaitFXBContent");
            }
        }

        /// <summary>
        /// 进度条控制显示或关闭的方法
        /// </summary>
        public Action<bool> LoadingFXB;


        public Action<double, string> SetFXBProBar;

        #endregion

        public string currentName
        {
            get { return _currentName; }
            set
            {
                _currentName = value;
            }
        }
        private string _currentName = string.Empty;
        /// <summary>
        /// The title written into the biaoti cell. It comes from LoadFXB's argument, or, when that
        /// argument is empty, from the first list entry whose TableName matches.
        /// </summary>
        string Biaoti2 = string.Empty;
        //教育项目代码
        string Scholdif = string.Empty;
        /// <summary>
        /// Stays at -2 until DQDM is set. After that it holds the level returned for that code.
        /// </summary>
        private int DQLevel = -2;

        /// <summary>
        /// LoadFXB picks the value from the first level flag that is true. When all three flags are
        /// false, the value from the previous load is kept.
        /// </summary>
        Beldevo.Year_2017_Rep.View.bbdy.GuoLuJiCiOption GuoLuJiCiOption;
        #region 地区 省级 市级 县级 选择

        string strdqdm = string.Empty;
        /// <summary>
        /// Holds DBName from the last LoadFXB call. FillFXBSpreadSheet uses it as the key for the
        /// checked column list for every table except F5.
        /// </summary>
        string TableName = string.Empty;
        string TableNameEX = string.Empty;
        private string _DefaultDQDM;
        public string DefaultDQDM
        {
            get { return _DefaultDQDM; }
            set
            {
                _DefaultDQDM = value;
                RaisePropertyChanged("DefaultDQDM");
            }
        }
        private string _DQDM;
        /// <summary>
        /// Setting the code decides which level boxes are enabled and checked, so it must be set
        /// before a level is read from them. Level 0 or -1 allows all three and checks province.
        /// Level 1, or a code ending in a nonzero digit and seven zeros, checks city. Level 2, or a
        /// code ending in a nonzero digit and four zeros, checks county. Any other level disables
        /// all three.
        /// </summary>
        public string DQDM
        {
            get { return _DQDM; }
            set
            {
                // The code is stored before the level is looked up, because the regex tests below
                // read _DQDM.
                _DQDM = value;

                // Each set queries the data layer again, even when the same code is assigned
                // twice. When LoadFXB sets DQDM on its worker, these flags replace the check flags
                // that LoadFXB has just copied from its arguments. The queries, however, still use
                // ShengJ, ShiJ and XianJ, which come from those arguments.
                DQLevel = DALResolver.Instance.Resolve<IDALZb>().GetLevelNum(DQDM);
                if (DQLevel == 0 || DQLevel == -1)
                {
                    ShengjiEnable = true;
                    ShijiEnable = true;
                    XianjiEnable = true;
                    ShengjiCheck =true;
                    ShijiCheck =false;
                    XianjiCheck = false;
                    
                }
                else if (DQLevel == 1 || Regex.IsMatch(_DQDM, "[1-9]0{7}$"))
                {
                    ShengjiEnable = false;
                    ShijiEnable = true;
                    XianjiEnable = true;
                    ShengjiCheck = false;
                    ShijiCheck = true;
                    XianjiCheck = false;
                }
                else if (DQLevel == 2 || Regex.IsMatch(_DQDM, "[1-9]0{4}$"))
                {
                    ShengjiEnable = false;
                    ShijiEnable = false;
                    XianjiEnable = true;
                    ShengjiCheck = false;
                    ShijiCheck = false;
                    XianjiCheck = true;
                }
                else
                {
                    ShengjiEnable = false;
                    ShijiEnable = false;
                    XianjiEnable = false;
                    ShengjiCheck = false;
                    ShijiCheck = false;
                    XianjiCheck = false;
                }
                // The change notice is raised only after all six flags are updated, so a listener
                // reading DQDM already sees the matching flags.
                RaisePropertyChanged("DQDM");
            }
        }

        public int XzhzLevelNum { get; set; }

        public List<string> DQDMS_xzhz { get; set; }

        private string _DQMC;
        /// <summary>
        /// Set during a load from CommonUtil.getRegionInfo, and only when LoadFXB had to take the
        /// region from its argument.
        /// </summary>
        public string DQMC
        {
            get { return _DQMC; }
            set
            {
                _DQMC = value;
                RaisePropertyChanged("DQMC");
            }
        }

        /// <summary>
        /// The Enable flags decide which level boxes can be used, and the Check flags decide which
        /// one is selected. The DQDM setter writes both kinds, and LoadFXB overwrites the Check
        /// flags from its arguments.
        /// </summary>
        private bool _ShengjiEnable;
        public bool ShengjiEnable
        {
            get { return _ShengjiEnable; }
            set
            {
                _ShengjiEnable = value;
                RaisePropertyChanged("ShengjiEnable");
            }
        }
        private bool _ShijiEnable;
        public bool ShijiEnable
        {
            get { return _ShijiEnable; }
            set
            {
                _ShijiEnable = value;
                RaisePropertyChanged("ShijiEnable");
            }
        }
        private bool _XianjiEnable;
        public bool XianjiEnable
        {
            get { return _XianjiEnable; }
            set
            {
                _XianjiEnable = value;
                RaisePropertyChanged("XianjiEnable");
            }
        }
        private bool _ShengjiCheck;
        public bool ShengjiCheck
        {
            get { return _ShengjiCheck; }
            set
            {
                _ShengjiCheck = value;
                RaisePropertyChanged("ShengjiCheck");
            }
        }
        private bool _ShijiCheck;
        public bool ShijiCheck
        {
            get { return _ShijiCheck; }
            set
            {
                _ShijiCheck = value;
                RaisePropertyChanged("ShijiCheck");
            }
        }
        private bool _XianjiCheck;
        public bool XianjiCheck
        {
            get { return _XianjiCheck; }
            set
            {
                _XianjiCheck = value;
                RaisePropertyChanged("XianjiCheck");
            }
        }

        #endregion

        #region 注释分类

        private bool _AllFxbCheck;
        /// <summary>
        /// Only setting this to true reloads the list, with the tables that SelectByIsZhuBiao(1)
        /// returns. Setting it to false leaves the list as it is.
        /// </summary>
        public bool AllFxbCheck
        {
            get { return _AllFxbCheck; }
            set
            {
                _AllFxbCheck = value;
                if (value == true)
                {
                    setFxbZhuBiao();
                }
                RaisePropertyChanged("AllFxbCheck");
            }
        }

        private bool _JiaoYanCheck;
        /// <summary>
        /// 校验分类
        /// </summary>
        public bool JiaoYanCheck
        {
            get { return _JiaoYanCheck; }
            // Only setting this to true rebuilds the list from JTableSettingHelper, replacing the
            // tables loaded by AllFxbCheck.
            set
            {
                _JiaoYanCheck = value;
                if (value == true)
                {
                    // Each entry needs a matching ModelFXBInfo whose TableNameEX equals the
                    // upper-cased Key1, because its TableName and BIAOTI2 are read from that
                    // match.
                    setJYFxb();
                }
                RaisePropertyChanged("JiaoYanCheck");
            }
        }
        #endregion

        #region 表册模板

        /// <summary>
        /// 模板信息对象
        /// </summary>
        public ExcelMapping Mapping { get; private set; }

        /// <summary>
        /// 数据库映射表 字典
        /// Key: 数据库表名
        /// Value: DBName 对应的 Excel选区
        /// </summary>
        public Dictionary<string, ExcelOrgDBNameMapping> MappingDic { get; private set; }

        /// <summary>
        /// Cell坐标和数据库映射表 对应关系
        /// Key: Cell坐标(如: 0,1)
        /// Value: 对应的数据库映射表
        /// </summary>
        public Dictionary<string, ExcelOrgDBNameMapping> MappingRowColumnDic { get; private set; }

        #endregion

        #region 导入导出
        /// <summary>
        /// 保存sheet
        /// </summary>
        GcSpreadSheet SpreadSheet;
        //用于控制分析表的格式间距的变量定义
        //用来控制分析表格式的表格
        DataTable ReadDatatable;
        //用来存储分析表转置后的表格
        SortDT SortReaddt;

        /// <summary>
        /// Returns the table object that the fill reads, not a copy. It is null after Init, and it
        /// also stays null after a load that found no rows.
        /// </summary>
        public DataTable FenXiBiaoDataTable
        {
            get
            {
                return ReadDatatable;
            }
        }

        /// <summary>
        /// 分析表转置后的表格
        /// </summary>
        DataTable SortReadDataTable;

        #endregion

        /// <summary>
        /// 行政汇总查询标记
        /// </summary>
        public bool ExportHasZY = true;

        /// <summary>
        /// 当前错误位置
        /// </summary>
        /// <param name="cell"></param>
        public void setCurrentErrorModel(Cell cell)
        {
            // A null cell leaves the current error unchanged.
            if (cell == null)
            {
                return;
            }
            // The first entry at that row and column wins. When no entry matches,
            // currentErrorModel keeps its previous value, so setNextError continues from the last
            // error instead of from the clicked cell.
            foreach (ErrorModel model in errorList)
            {
                if (model.Row == cell.Row.Index && model.Column == cell.Column.Index)
                {
                    currentErrorModel = model;
                    return;
                }
            }
        }


        #region 校验

        /// <summary>
        /// 获取下一个错误位置
        /// </summary>
        public void setNextError()
        {

            try
            {

                // Without a current entry it starts at the first error. After the last entry it
                // wraps to the first. If the current entry is no longer in the list, the selection
                // stays where it is.
                if (currentErrorModel == null)
                {
                    if (errorList.Count > 0)
                    {
                        currentErrorModel = errorList[0];
                    }
                }
                else
                {
                    //当前位置最后一个
                    if (errorList.IndexOf(currentErrorModel) == errorList.Count)
                    {
                        currentErrorModel = errorList[0];
                    }
                    else
                    {
                        int index = errorList.IndexOf(currentErrorModel);

                        if (index < 0) { return; }

                        if (index == (errorList.Count - 1))
                        {
                            currentErrorModel = errorList[0];
                        }
                        else
                        {
                            currentErrorModel = errorList[(index + 1)];
                        }
                    }

                }
                if (currentErrorModel != null)
                {
                    // The error cell is made active first, and ShowCell then scrolls it into view
                    // at the bottom right. After that, the tooltip offsets are measured against
                    // the scrolled viewport.
                    SpreadSheet.ActiveSheet.SetActiveCell(currentErrorModel.Row, currentErrorModel.Column);
                    // ShowCell is given row and column viewport 0, so only the first viewport pane
                    // is scrolled.
                    SpreadSheet.ShowCell(0, 0, currentErrorModel.Row, currentErrorModel.Column, VerticalPosition.Bottom, HorizontalPosition.Right);
                    showTip(currentErrorModel.Row, currentErrorModel.Column);
                }
            }
            catch (System.Exception e)
            {
                log.Error(e);
            }
        }
        /// <summary>
        /// 显示错误消息提示
        /// </summary>
        public void showTip(int row, int column)
        {
            // showTip does nothing before a load or after Init has cleared the sheet reference.
            if (SpreadSheet == null)
            {
                return;
            }
            //错误单元格相对spreadsheet的位置
            double Offset_Left = 0.0;
            // The horizontal offset counts visible frozen columns only once scrolled, then the
            // columns from the viewport start up to and including the cell's span. This puts the
            // tooltip past the cell's right edge.
            int ColumnStart = SpreadSheet.View.GetViewportLeftColumn(SpreadSheet.GetActiveColumnViewportIndex());
            if (ColumnStart > 0)
            {
                for (int i = 0; i < SpreadSheet.ActiveSheet.FrozenColumnCount; i++)
                {
                    if (SpreadSheet.ActiveSheet.Columns[i].ActualVisible)
                    {
                        Offset_Left += SpreadSheet.ActiveSheet.Columns[i].ActualWidth;
                    }
                }
            }

            // Example: with the viewport starting at column 0 and the error in column 2, the
            // widths of columns 0 and 1 (80 and 60) plus the width of the one spanned column (100)
            // give a left offset of 240.
            for (int i = ColumnStart; i < column; i++)
            {
                if (SpreadSheet.ActiveSheet.Columns[i].ActualVisible)
                {
                    Offset_Left += SpreadSheet.ActiveSheet.Columns[i].ActualWidth;
                }
            }

            // A merged cell adds the widths of all its spanned columns, so the tooltip starts past
            // the right edge of the whole merged block.
            Cell cell = SpreadSheet.ActiveSheet.Cells[row, column];
            int span = cell.ColumnSpan;
            for (int i = column; i < column + span; i++)
            {
                if (SpreadSheet.ActiveSheet.Columns[i].ActualVisible)
                {
                    Offset_Left += SpreadSheet.ActiveSheet.Columns[i].ActualWidth;
                }
            }


            //错误单元格相对spreadsheet的位置
            double Offset_Top = 0.0;
            int RowStart = SpreadSheet.View.GetViewportTopRow(SpreadSheet.GetActiveRowViewportIndex());
            if (RowStart > 0)
            {
                for (int i = 0; i < SpreadSheet.ActiveSheet.FrozenRowCount; i++)
                {
                    if (SpreadSheet.ActiveSheet.Rows[i].ActualVisible)
                    {
                        Offset_Top += SpreadSheet.ActiveSheet.Rows[i].ActualHeight + 0.5;
                    }
                }
            }

            // The loop runs through the target row inclusive, and each row adds 0.5 for the grid
            // line. Together with the extra 17 this places the tooltip below the cell.
            for (int i = RowStart; i <= row; i++)
            {
                if (SpreadSheet.ActiveSheet.Rows[i].ActualVisible)
                {
                    Offset_Top += SpreadSheet.ActiveSheet.Rows[i].ActualHeight + 0.5;
                }
            }


            // Example for the vertical offset: with the viewport at row 0, the error in row 1 and
            // rows 20 high, the sum is 2 × 20.5 = 41, plus 17 gives 58.
            CellToolTip.PlacementTarget = SpreadSheet;
            CellToolTip.HorizontalOffset = Offset_Left;
            CellToolTip.VerticalOffset = Offset_Top + 17;
            // The message is re-read from storage, and an empty result closes the tooltip.
            string tooltip = getErrorMessge(row, column);
            if (!string.IsNullOrEmpty(tooltip))
            {
                CellToolTip.Content = TooltipStrAddWarp(tooltip);
                CellToolTip.IsOpen = true;
            }
            else
            {
                CellToolTip.IsOpen = false;
            }
        }
        #endregion


        #region 提示框内容换行
        /// <summary>
        /// 经测试，使用XAML的换行字符不能生效（stackpanel 可以生效）
        /// </summary>
        /// <returns></returns>
        private string TooltipStrAddWarp(string str)
        {
            // A null or empty text gives an empty string, so the tooltip content is never null.
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            string newStr = string.Empty;
            char[] chr = str.ToCharArray();

            for (int i = 0; i < chr.Length; i++)
            {
                // Adds a line break after every 20th character index. For example, a 45-character
                // text breaks after index 20 and 40, so the first line holds 21 characters.
                if (i != 0 && i % 20 == 0)
                {
                    newStr += chr[i] + "\r\n";
                }
                else
                {
                    newStr += chr[i];
                }
            }
            return newStr;
        }
        #endregion

        #region 查询单个结点的校验
        /// <summary>
        /// Template and mapping come from resources keyed by the upper-cased real table name plus
        /// "ssxml" or "mapping". IsJiaoYans and IsSingleJiaoYans make the load run the check and
        /// colour cells.
        /// </summary>
        private void SingleJYCmdHandler(RoutedEventArgs evt)
        {
            // Without a selected table that has a real name there is no resource key to build, so
            // nothing is loaded.
            if (SelectedFxbInfoModel == null || string.IsNullOrEmpty(SelectedFxbInfoModel.tablenamereal))
            {
                MessageBox.Show("请选择校验表");
                return;
            }
            // Both flags are set before the thread starts, so the worker's call to handleSingle
            // and the colouring in the fill both see them.
            this.IsJiaoYans = true;
            this.IsSingleJiaoYans = true;

            IsLoadingFXBVisible = true;
            //查询对应xml去控制分析表格式
            string ssxmlKey = string.Format("{0}{1}", SelectedFxbInfoModel.tablenamereal.ToUpper(), "ssxml");
            // ResourceManager.GetObject returns null for a name it does not have. The load then
            // fails inside LoadSSXML, and the worker's error handler shows the load-error message.
            byte[] ssxmlFile = (byte[])Beldevo.Year_2017_Rep.View.Properties.Resources.ResourceManager.GetObject(ssxmlKey);

            string mappingKey = string.Format("{0}{1}", SelectedFxbInfoModel.tablenamereal.ToUpper(), "mapping");
            byte[] mappingFile = (byte[])Beldevo.Year_2017_Rep.View.Properties.Resources.ResourceManager.GetObject(mappingKey);

            // The sheet, title, Scholdif, level flags and region all come from the previous load,
            // so a table must have been loaded since the last Init. The selected table's TableName
            // is passed as DBName.
            LoadFXB(Biaoti2, SpreadSheet, Scholdif, ShengJ, ShiJ, XianJ, DQDM, SelectedFxbInfoModel.TableName, ssxmlFile, mappingFile);

        }

        //单个校验
        private void handleSingle()
        {

            // The check configuration is read only once and then kept for later checks.
            if (jyTable == null)
            {
                jyTable = CommonUtil.getJYTable();
            }

            // handleSingle runs before the worker updates TableDBName, so the name here is the one
            // left by the previous load. When that name is empty, no check runs and the old data
            // is not cleared.
            if (string.IsNullOrEmpty(TableDBName))
            {
                return;
            }
            // Dropping ReadDatatable forces LoadFXBDataOrTemporaryData to query again, so the new
            // check results are read instead of the cached rows.
            if (ReadDatatable != null)
            {
                ReadDatatable.Clear();
                ReadDatatable = null;
            }
            // Hand values are prepared before the single-table check, and the check runs before
            // the load reads the results.
            CommonUtil.jyHandValue(TableDBName);
            CommonUtil.SingleTableCheck(SelectedFxbInfoModel.TableName, DQDM);
        }
        #endregion

        #region 导出excel
        /// <summary>
        /// 导出excel命令
        /// </summary>
        private RelayCommand<System.Windows.RoutedEventArgs> _ExportexcelCmd;

        public RelayCommand<RoutedEventArgs> ExportexcelCmd
        {
            get
            {
                return _ExportexcelCmd;
            }
            set
            {
                _ExportexcelCmd = value;
                RaisePropertyChanged("ExportexcelCmd");
            }
        }

        /// <summary>
        /// Runs the dialog and the save on the calling thread. Every outcome is reported with a
        /// message box: success, a missing or uninitialized sheet, a sheet other than the first, or
        /// an exception.
        /// </summary>
        private void ExportexcelCmdHandler(RoutedEventArgs evt)
        {
            try
            {
                // Export works only when the first sheet is active and initialized. Any other
                // state reports failure.
                if (SpreadSheet != null && SpreadSheet.IsInitialized && SpreadSheet.ActiveSheetIndex == 0)
                {
                    SaveFileDialog dialog = new SaveFileDialog();
                    dialog.Filter = "Excel files (*.xlsx)|*.xlsx|Excel files (*.xls)|*.xls";
                    dialog.FilterIndex = 1;
                    dialog.CreatePrompt = false;
                    dialog.OverwritePrompt = false;
                    // The default name joins "2017_", the reporting unit read from the tbdw cell,
                    // the region code and the sheet name. TianBaoDanWei is empty until a fill with
                    // a region has run.
                    dialog.FileName = "2017_" + TianBaoDanWei + "_" + DQDM + "_" + SpreadSheet.ActiveSheet.Name;
                    if (dialog.ShowDialog() == true)
                    {
                        // Because OverwritePrompt is false, choosing an existing file opens it and
                        // replaces its contents without asking.
                        Stream stream = dialog.OpenFile();
                        // SafeFileName is the name without its path. Only its extension is used,
                        // to pick the format.
                        string filename = dialog.SafeFileName;
                        ExcelFileFormat excelFileFormat = ExcelFileFormat.XLS;
                        // The format follows the chosen file extension. Anything other than .xlsx
                        // is saved as XLS.
                        if (filename.EndsWith(".xlsx"))
                        {
                            excelFileFormat = ExcelFileFormat.XLSX;
                        }
                        else
                        {
                            excelFileFormat = ExcelFileFormat.XLS;
                        }
                        // IncludeHiddenSheet writes hidden sheets too, and SaveAsViewed saves the
                        // cells as they are shown on screen.
                        SpreadSheet.SaveExcel(stream, excelFileFormat, ExcelSaveFlags.IncludeHiddenSheet | ExcelSaveFlags.NoFlagsSet | ExcelSaveFlags.SaveAsViewed);
                        stream.Close();

                        Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                MessageBox.Show(Application.Current.MainWindow, "导出成功!", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                            }));
                    }
                }
                else
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            MessageBox.Show(Application.Current.MainWindow, "导出失败!", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                        }));
                }
            }
            catch (Exception ex)
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new System.Action(() =>
                   {
                       MessageBox.Show(Application.Current.MainWindow, "导出失败!", "提示", MessageBoxButton.OK, MessageBoxImage.Information);

                   }));
                log.Error("导出失败!", ex);
            }
        }
        #endregion

        #region 分析表方法扩展
        /// <summary>
        ///根据行列 来获取错误信息
        /// </summary>
        /// <returns></returns>
        public string getErrorMessge(int row, int column)
        {
            // Re-reads the check record on each lookup so edited reasons show. A missing record
            // gives an empty message.
            foreach (ErrorModel model in errorList)
            {
                if (model.Row == row && model.Column == column)
                {

                    // The data layer is resolved for each match, and the record is looked up with
                    // the key stored on the error entry: region code, column name, table and
                    // lsjbdm.
                    IDALFxbjy dalfxb = DALResolver.Instance.Resolve<IDALFxbjy>();
                    ModelFXBCheck fxbCheck = dalfxb.GetSingleModel(model.fxbCheck.DQDM, model.fxbCheck.XuHao, model.fxbCheck.FXBDM, model.fxbCheck.Lsjbdm);

                    if (fxbCheck == null)
                    {
                        return "";
                    }
                    // The entry's ErrorMessage is overwritten with the fresh text, so later reads
                    // of the entry also see the current reason.
                    model.ErrorMessage = "变化类型：" + fxbCheck.ChangType + "，变化原因：" + fxbCheck.ChangReason;
                    if (!string.IsNullOrEmpty(fxbCheck.ChangExlain))
                    {
                        model.ErrorMessage += "，原因说明：" + fxbCheck.ChangExlain;
                    }

                    return model.ErrorMessage;
                }
            }

            return "";
        }
        /// <summary>
        /// 根据列号判断是否为跳转列
        /// </summary>
        /// <param name="column">列号</param>
        /// <returns></returns>
        public bool isJY(int column)
        {
            // Column index minus 1 gives the field name. For example, column 5 gives "F04",
            // compared upper-case.
            string xuhao = string.Format("f{0:D2}", column - 1);
            return jyXuhaoList.Contains(xuhao.ToUpper());
        }
        /// <summary>
        /// 根据列名判断是否为跳转列
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <returns></returns>
        public bool isJY(string columnName)
        {
            // A list that has not been filled yet, or an empty name, counts as not checked.
            if (jyXuhaoList == null || string.IsNullOrEmpty(columnName))
            {
                return false;
            }
            return jyXuhaoList.Contains(columnName.ToUpper());
        }
        /// <summary>
        /// 根据行列获取dqdm
        /// </summary>
        /// <param name="row">行号</param>
        /// <returns></returns>
        public string getDQDM(int row)
        {
            if (ReadDatatable == null || datarow < 0 || row < datarow || ReadDatatable.Rows.Count <= 0)
            {
                return "";
            }
            // Sheet rows map to data rows by subtracting datarow. For example, datarow 5 and row 7
            // read data row 2. Column 1 holds dqdm.
            return ReadDatatable.Rows[row - datarow][1].ToString();
        }
        /// <summary>
        /// 获取当前选中单元格 dqdm
        /// </summary>
        /// <returns></returns>
        public string getCurrentDQDM()
        {
            // Reads the active cell's row and maps it to a data row in the same way as getDQDM.
            // There must be an active sheet with an active cell.
            int row = this.SpreadSheet.ActiveSheet.ActiveCell.Row.Index;
            if (ReadDatatable == null || datarow < 0 || row < datarow || ReadDatatable.Rows.Count <= 0)
            {
                return "";
            }
            return ReadDatatable.Rows[row - datarow][1].ToString();
        }

        /// <summary>
        /// Uses the same row mapping and guards as getDQDM, but reads the last column. The fill
        /// also reads this column by name for the names it shows.
        /// </summary>
        public string getDQMC(int row)
        {
            if (ReadDatatable == null || datarow < 0 || row < datarow || ReadDatatable.Rows.Count <= 0)
            {
                return "";
            }
            // The last column is dqmc, because the analysis query appends r.dqmc after f.*.
            return ReadDatatable.Rows[row - datarow][ReadDatatable.Columns.Count - 1].ToString();
        }
        /// <summary>
        /// Has no guards, so the caller must pass a sheet row that lies inside the data rows of a
        /// loaded table. The value is read by its column name, lsjbdm.
        /// </summary>
        public string getlsjbdm(int row)
        {
            return ReadDatatable.Rows[row - datarow]["lsjbdm"].ToString();
        }
        /// <summary>
        /// 设置跳转格子变化的颜色
        /// </summary>
        public void setBackground(ModelFXBCheck fxbCheck)
        {
            // Nothing happens when no cell is active. A null record leaves the colour unchanged,
            // but the error list is still rebuilt.
            if (SpreadSheet.ActiveSheet.ActiveCell == null)
            {
                return;
            }
            if (fxbCheck != null)
            {
                //单变化单元格颜色
                if (fxbCheck.IsValid == 0)
                {
                    // IsValid 0 gets this blue brush, and any other IsValid value gets green.
                    SpreadSheet.ActiveSheet.ActiveCell.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(147, 211, 255));
                }
                else
                {
                    SpreadSheet.ActiveSheet.ActiveCell.Background = new System.Windows.Media.SolidColorBrush(Colors.Green);
                }
            }

            // Rebuilding the list afterwards makes the edited record appear in navigation and
            // tooltips. The rebuild needs Mapping, ReadDatatable and the sheet from the current
            // load.
            initErorList();
        }
        /// <summary>
        /// 清除跳转格子变化的颜色
        /// </summary>
        public void clearBackground(ModelFXBCheck fxbCheck)
        {
            if (SpreadSheet.ActiveSheet.ActiveCell == null)
            {
                return;
            }
            if (fxbCheck != null)
            {
                // The cell turns white only when a record is given. The list is rebuilt in either
                // case.
                SpreadSheet.ActiveSheet.ActiveCell.Background = new System.Windows.Media.SolidColorBrush(Colors.White);
            }


            initErorList();
        }

        /// <summary>
        /// 重新生成错误信息集合
        /// </summary>
        public void initErorList()
        {
            // The list is cleared in place. When IsJiaoYans is false, no records are read and the
            // list stays empty after the rebuild.
            if (errorList != null)
            {
                errorList.Clear();
            }
            int bodyStartColumn = 1;
            int surPlusRow = 0;
            string dbName = string.Empty;
            ExcelOrgDBNameMapping model = null;
            CellRange range;
            // DBName is compared in lower case, and a later datacon entry overrides an earlier
            // one.
            for (int i = 0; i < Mapping.Mappings.Count; i++)
            {
                model = Mapping.Mappings[i];
                dbName = model.DBName.ToLower();
                if (dbName == "datacon")
                {
                    range = ExcelRangeToCellRange(model.ExcelRange);
                    bodyStartColumn = range.Column;
                    surPlusRow = range.Row;
                }
            }
            int xuhao = 0;
            int row, column, surplusColumn;
            string prostr = "";
            Cell cell;
            IDALFxbjy jy = DALResolver.Instance.Resolve<IDALFxbjy>();
            Worksheet sheet = SpreadSheet.ActiveSheet;
            // Rebuilds the error list by walking the sheet in the same order FillFXBSpreadSheet
            // writes values, so the positions must match. Data row i sits on sheet row datarow +
            // i. The name column and the index column are skipped first. After every
            // bodyStartColumn value columns, surPlusRow rank columns are skipped, but only when
            // sorted data exists. For example, with bodyStartColumn 3 and surPlusRow 2, f01 to f03
            // land on columns c to c+2 and f04 lands on c+5.
            for (int i = 0; i < ReadDatatable.Rows.Count; i++)
            {
                xuhao++;
                if (xuhao > 0)
                {
                    row = datarow + xuhao - 1;
                    column = datacolumn;
                    //地区名称列、序号列
                    column++;
                    column++;
                    // Without analysis rows there are no value columns to check, so the list stays
                    // empty.
                    if (!ReDataOnlyDQ)
                    {
                        surplusColumn = 1;
                        int surplusColumn1 = 0;
                        while (true)
                        {
                            prostr = string.Format("f{0:D2}", surplusColumn);
                            if (!ReadDatatable.Columns.Contains(prostr))
                            {
                                break;
                            }
                            cell = sheet.Cells[row, column];
                            if (IsJiaoYans)
                            {
                                // Every record found for a cell becomes an entry, whatever its
                                // TJZJ value. The lsjbdm value must convert to an int.
                                ModelFXBCheck fxbCheck = jy.GetSingleModel(ReadDatatable.Rows[i]["dqdm"].ToString(), prostr, SelectedFxbInfoModel.TableName, Convert.ToInt32(ReadDatatable.Rows[i]["lsjbdm"]));
                                if (fxbCheck != null)
                                {
                                    ErrorModel errorModel = new ErrorModel();
                                    errorModel.ErrorMessage = "变化类型：" + fxbCheck.ChangType + "，变化原因：" + fxbCheck.ChangReason;
                                    if (!string.IsNullOrEmpty(fxbCheck.ChangExlain))
                                    {
                                        errorModel.ErrorMessage += "，原因说明：" + fxbCheck.ChangExlain;
                                    }
                                    errorModel.Row = cell.Row.Index;
                                    errorModel.Column = cell.Column.Index;
                                    errorModel.fxbCheck = fxbCheck;
                                    errorList.Add(errorModel);
                                }
                            }
                            column++;
                            surplusColumn++;
                            surplusColumn1++;
                            if (surplusColumn1 == bodyStartColumn)
                            {
                                surplusColumn1 = 0;
                                if (surPlusRow != 0 && SortReadDataTable != null && SortReadDataTable.Rows.Count != 0)
                                {
                                    //跳过排序列
                                    column += surPlusRow;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 设置注释分类分析表
        /// </summary>
        /// <returns></returns>
        public void setFxbZhuBiao()
        {
            // The list is cleared before the query, so a failed or empty result leaves it empty.
            if (FxbInfoModelList != null)
            {
                FxbInfoModelList.Clear();
            }
            // The argument 1 is passed to SelectByIsZhuBiao as given. A null result just leaves
            // the list empty.
            List<ModelFXBInfo> modelArray = DALResolver.Instance.Resolve<IDALFxb>().SelectByIsZhuBiao(1);
            if (modelArray != null)
            {
                foreach (ModelFXBInfo model in modelArray)
                {
                    FXBInfoModel fxbmodel = new FXBInfoModel();
                    // TableNameEX goes into TableName, which is used for the query and the check
                    // lookups. The model's TableName goes into tablenamereal, which builds the
                    // resource keys in SingleJYCmdHandler.
                    fxbmodel.TableName = model.TableNameEX;
                    fxbmodel.DisplayName = model.FXBBH;
                    fxbmodel.tablenamereal = model.TableName;
                    fxbmodel.biaoti2 = model.BIAOTI2;
                    FxbInfoModelList.Add(fxbmodel);
                }
            }
        }

        /// <summary>
        /// 从xml设置校验分析表
        /// </summary>
        /// <returns></returns>
        public void setJYFxb()
        {
            if (FxbInfoModelList != null)
            {
                FxbInfoModelList.Clear();
            }
            IDALFxb dalFxb = DALResolver.Instance.Resolve<IDALFxb>();
            ObservableCollection<ModelFXBInfo> modelList = dalFxb.Select();
            // Entries keep the order of the list from JTableSettingHelper. Key1 becomes TableName
            // and Key2 the display name.
            foreach (var item in jblr.JTableSettingHelper.Instance.getFxbInfoList())
            {
                FXBInfoModel fxbModel = new FXBInfoModel();
                ModelFXBInfo t = modelList.FirstOrDefault(model => model.TableNameEX.Equals(item.Key1.ToUpper()));
                // tablenamereal is lower-cased here but upper-cased again when the resource key is
                // built, so its case does not matter for lookup.
                string tableName = t.TableName.ToLower();

                fxbModel.TableName = item.Key1;
                fxbModel.DisplayName = item.Key2;
                fxbModel.tablenamereal = tableName;
                fxbModel.biaoti2 = t.BIAOTI2;
                FxbInfoModelList.Add(fxbModel);
            }
        }
        #region 加载分析表

        /// <summary>
        /// Resets all per-table state so the next load queries again. The sheet reference is
        /// dropped too, so a new one must be passed to LoadFXB.
        /// </summary>
        public void Init()
        {

            // Resets fields only and touches no sheet cells. LoadingWaitFXBContent is reset
            // through the IsLoadingFXBVisible setter only when the value set is true, which is not
            // the case here.
            IsEmptyGC = true;
            IsLoadingFXBVisible = false;
            TableNameLastYear = string.Empty;
            FXBBeginn = 0;
            ReDataOnlyDQ = true;
            SortReaddt = null;
            SelectValue = string.Empty;
            FxbSelectNum = -1;
            DQDMlevelnum = -1;
            Biaoti2 = string.Empty;
            Scholdif = string.Empty;
            if (SortReadDataTable != null)
            {
                SortReadDataTable.Clear();
                SortReadDataTable = null;
            }
            TableDBName = string.Empty;

            if (ReadDatatable != null)
            {
                ReadDatatable.Clear();
                ReadDatatable = null;
            }
            SpreadSheet = null;
            Mapping = null;
            if (MappingDic != null)
            {
                MappingDic.Clear();
                MappingDic = null;
            }
            if (MappingRowColumnDic != null)
            {
                MappingRowColumnDic.Clear();
                MappingRowColumnDic = null;
            }
            // currentErrorModel is not reset. Until a fill replaces the list, setNextError finds
            // that entry missing and returns without moving.
            if (errorList != null && errorList.Count > 0)
            {
                errorList.Clear();
            }
        }

        /// <summary>
        /// 设置分析表的sheet名称
        /// </summary>
        private void SetFXBBH()
        {
            // The name is set on the sheet's dispatcher because the control belongs to the UI
            // thread, and this method is called from the load thread.
            SpreadSheet.Dispatcher.Invoke(new Action(() =>
            {
                if (SpreadSheet != null)
                {
                    // The sheet name drops the first character of the table name. Without
                    // Scholdif, F becomes 附, X becomes 续 and _ becomes -. For example "F2_1F"
                    // gives "教财分析2-1附表".
                    string sheetName = TableDBName.Substring(1, TableDBName.Length - 1);
                    if (Scholdif != null && Scholdif != string.Empty && Scholdif.Trim().Length != 0)
                    {
                        string schooldifName = Scholdif.Replace("_", "-");
                        // With Scholdif, a name ending in F or f becomes the 附表 form, and any
                        // other name the 表 form.
                        if (sheetName[sheetName.Length - 1] == 'F' || sheetName[sheetName.Length - 1] == 'f')
                        {
                            sheetName = "教财分析" + schooldifName + "附表";
                        }
                        else
                        {
                            sheetName = "教财分析" + schooldifName + "表";
                        }
                    }
                    else
                    {
                        sheetName = sheetName.Replace("F", "附");
                        sheetName = sheetName.Replace("X", "续");
                        sheetName = sheetName.Replace("_", "-");
                        sheetName = "教财分析" + sheetName + "表";
                    }
                    // The name is set after the template has been opened, because OpenXml replaces
                    // the sheets and with them any earlier name.
                    SpreadSheet.ActiveSheet.Name = sheetName;
                }
            }));
        }

        /// <summary>
        /// Called on the sheet's dispatcher when the load thread is aborted, so the view can react
        /// to a cancelled load.
        /// </summary>
        public Action LoadCancel;
        /// <summary>
        /// 加载分析表
        /// </summary>
        /// <param name="biaoti2"></param>
        /// <param name="gssheet"></param>
        /// <param name="scholdif"></param>
        /// <param name="shengj"></param>
        /// <param name="shij"></param>
        /// <param name="xianj"></param>
        /// <param name="dqdm"></param>
        /// <param name="DBName"></param>
        /// <param name="SSXMLBuffer"></param>
        /// <param name="MappingBuffer"></param>
        /// <param name="FXBwrite"></param>
        public void LoadFXB(string biaoti2, GcSpreadSheet gssheet, string scholdif, bool shengj, bool shij, bool xianj, string dqdm, string DBName, byte[] SSXMLBuffer, byte[] MappingBuffer,bool FXBwrite=false)
        {
            // These assignments run on the calling thread before the busy check, so a request that
            // is refused still changes the check flags.
            ShengjiCheck = shengj;
            ShijiCheck = shij;
            XianjiCheck = xianj;
            strdqdm = dqdm;
            TableName = DBName;
            // The option comes from the first level flag that is true. When all are false, the
            // earlier option stays.
            if (shengj)
            {
                GuoLuJiCiOption = Beldevo.Year_2017_Rep.View.bbdy.GuoLuJiCiOption.Sheng;
            }
            else if (shij)
            {
                GuoLuJiCiOption = Beldevo.Year_2017_Rep.View.bbdy.GuoLuJiCiOption.Shi;
            }
            else if (xianj)
            {
                GuoLuJiCiOption = Beldevo.Year_2017_Rep.View.bbdy.GuoLuJiCiOption.Xian;
            }
            // Only one load runs at a time. A second request while the thread is alive is refused
            // with a message.
            if (ThreadLoad != null && ThreadLoad.IsAlive)
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, "正在加载！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                }));
                return;
            }
            // The lambda captures the arguments. Reassigning biaoti2 inside it changes only this
            // run's copy.
            ThreadLoad = new Thread(() =>
            {
                try
                {
                    //编写jy页面代码，打开jy分析表，再切换分类分析表，单独校验
                    if (IsSingleJiaoYans)
                    {
                        // The check runs first, so the data read later in this run already
                        // includes its results.
                        handleSingle();
                    }
                    // FXBwrite true turns Readsheet off.
                    Readsheet = !FXBwrite;//决定是否绑定数据，现在有重复绑定数据 
                    // DQDM is taken from the argument only when no region is set yet. A region
                    // already set keeps priority over dqdm.
                    if (string.IsNullOrEmpty(DQDM))
                    {
                        // Setting DQDM here runs its setter, which queries the level and resets
                        // the level boxes from the code.
                        DQDM = dqdm;
                        DQMC = CommonUtil.getRegionInfo(DQDM).DQMC; 
                    }
                    // Every later query, the sheet name and the formatting rules use this
                    // upper-cased name.
                    TableDBName = CommonUtil.getTableName(DBName).ToUpper();
                    ShengJ = shengj;
                    ShiJ = shij;
                    XianJ = xianj;
                    Scholdif = scholdif;
                    if (string.IsNullOrEmpty(biaoti2))
                    {
                        // The first entry whose TableName equals DBName exactly supplies the
                        // title. When no entry matches, the title stays empty and the biaoti cell
                        // keeps the template text.
                        foreach (FXBInfoModel model in FxbInfoModelList)
                        {
                            if (model.TableName.Equals(DBName))
                            {
                                biaoti2 = model.biaoti2;
                                break;
                            }
                        }
                    }
                    Biaoti2 = biaoti2;

                    // Stored here so that Cancel, the tooltip, export and the fill methods can all
                    // reach the same control.
                    SpreadSheet = gssheet;

                    // The worker thread does queries. Every sheet access is marshalled to the
                    // sheet's dispatcher, since the control belongs to the UI thread.
                    if (LoadingFXB != null)
                    {
                        SpreadSheet.Dispatcher.Invoke(new Action(() => { LoadingFXB(true); }));
                    }
                    // Template, mapping, queries and fill all finish inside this call, and only
                    // then is the sheet renamed and the panel closed.
                    LoadFXBSSXMLAndMappingAsync(SSXMLBuffer, MappingBuffer);
                    // The sheet is renamed last because opening the template inside the previous
                    // call resets the sheet.
                    SetFXBBH();
                    if (LoadingFXB != null)
                    {
                        SpreadSheet.Dispatcher.Invoke(new Action(() => { LoadingFXB(false); }));
                    }
                }
                catch (ThreadAbortException ex)
                {
                    // An abort is treated as a cancel: it is only logged, with no error message.
                    // ThreadAbortException is raised again when this catch block ends, and the
                    // finally block still runs.
                    if (LoadCancel != null)
                    {
                        SpreadSheet.Dispatcher.Invoke(new Action(() => { LoadCancel(); }));
                    }
                    log.Error("分析表加载出错", ex);
                }
                catch (System.Exception e)
                {
                    // Any other failure, including one raised inside a dispatcher Invoke, ends
                    // here with one message and a log entry. The sheet may be left partly filled.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, "分析表加载出错!", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    }));
                    log.Error("分析表加载出错!", e);
                }
                finally
                {
                    // Runs on every exit, so the waiting panel is always hidden.
                    IsLoadingFXBVisible = false;
                }
            });
            // As a background thread it does not keep the process alive when the application
            // closes during a load.
            ThreadLoad.IsBackground = true;
            ThreadLoad.Start();
        }

        /// <summary>
        /// 异步加载分析表
        /// </summary>
        private void LoadFXBSSXMLAndMappingAsync(byte[] SSXMLBuffer, byte[] MappingBuffer)
        {
            // Template and mapping are loaded on the UI thread before the data load, because the
            // data load and the fill read Mapping.
            SpreadSheet.Dispatcher.Invoke(new Action(() =>
            {
                // The template must be opened before the mapping is applied, because OpenXml
                // replaces the workbook that the protection settings below then apply to.
                LoadSSXML(SSXMLBuffer);
                LoadMapping(MappingBuffer);

                //注释分类查询，分析表设置为不可编辑
                
                SpreadSheet.TabStripVisibility = Visibility.Collapsed;
                // The sheet is protected and editing features are turned off. Copying out of the
                // sheet still works, pasting takes values only, and the tab strip is hidden.
                SpreadSheet.Protect = true;
                SpreadSheet.AutoClipboard = true;
                SpreadSheet.ClipBoardOptions = ClipboardPasteOptions.Values;
                SpreadSheet.CanUserDragDrop = false;
                SpreadSheet.CanUserDragFill = false;
                SpreadSheet.CanUserEditFormula = false;
                SpreadSheet.ShowDragDropTip = false;
                SpreadSheet.ShowDragFillTip = false;
                SpreadSheet.TabStripEditable = false;
                SpreadSheet.TabStripInsertTab = false;
                SpreadSheet.TabStripVisibility = Visibility.Collapsed;


                SpreadSheet.ActiveSheet.Protect = true;
                SpreadSheet.ActiveSheet.AutoGenerateColumns = false;

            }));
            
                // Returns to the worker thread once the dispatcher call has finished, so the data
                // queries run off the UI thread.
                LoadFXBDataOrTemporaryData();
        }

        /// <summary>
        /// 查询分析表数据或暂存表数据
        /// </summary>
        private void LoadFXBDataOrTemporaryData()
        {

            // Stays false when the query is skipped because cached data is reused, so refilling an
            // empty cached table shows no empty message.
            bool loadre = false;
            //如果已经查询过，则不再查询
            if (ReadDatatable == null)
            {
                //加载分析表数据 
                loadre = LoadFXBDataTable(false);


                // Called right after the fresh query, even when ReadDatatable is still null
                // because nothing was found.
                if (IsAddZhongYangQiTaShouRu)
                {
                    JyblrHelper.GetZongBiaoLuRu(ReadDatatable, TableDBName, DQDM);
                }
                // Always called with true from here, so the renaming branch applies and no level
                // -1 rows are removed.
                SetQGZY(true);
                if (ReadDatatable != null)
                {
                    if (ReadDatatable.Rows.Count != 0)
                    {
                        if (!ReDataOnlyDQ)
                        {
                            Sort();
                        }
                    }

                }
            }

            // Any non-empty table, whether fresh or cached, is filled through the UI dispatcher.
            if (ReadDatatable != null && ReadDatatable.Rows.Count > 0)
            {
                IsEmptyGC = false;
                //绑定至spreadsheet
                SpreadSheet.Dispatcher.Invoke((ThreadStart)delegate
                {
                    FillFXBSpreadSheet();
                });


            }
            else
            {
                // The empty message appears only when the query itself succeeded (loadre true).
                SpreadSheet.Dispatcher.Invoke((ThreadStart)delegate { FillFXBSpreadSheetEmpty(); if (loadre) { MessageBox.Show(Application.Current.MainWindow, "当前分析表数据为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Information); } });
            }
        }

        private void SetQGZY(bool iszy = true)
        {
            // Renames only when the first row is the whole-country row "00". With at least three
            // level -1 rows that all carry lsjbdm, names follow lsjbdm: 1 gives 中央, 2 gives 地方合计,
            // anything else gives 全国. Otherwise only the first level -1 row is renamed 合计.
            if (ReadDatatable != null && ReadDatatable.Rows.Count > 0 && ReadDatatable.Rows[0]["dqdm"].ToString() == "00")
            {
                if (iszy)
                {
                    // Select returns a separate array of rows, so the assignments below change
                    // those rows in ReadDatatable directly.
                    DataRow[] drs = ReadDatatable.Select("levelnum = -1");
                    if (drs.Length > 2 && ReadDatatable.Columns.Contains("lsjbdm")
                    && !string.IsNullOrWhiteSpace(drs[0]["lsjbdm"].ToString())
                    && !string.IsNullOrWhiteSpace(drs[1]["lsjbdm"].ToString())
                    && !string.IsNullOrWhiteSpace(drs[2]["lsjbdm"].ToString()))
                    {
                        for (int j = 0; j < drs.Length; j++)
                        {
                            if (Convert.ToInt32(drs[j]["lsjbdm"]) == 1)
                            {
                                drs[j]["dqmc"] = "中央";
                            }
                            else if (Convert.ToInt32(drs[j]["lsjbdm"]) == 2)
                            {
                                drs[j]["dqmc"] = "地方合计";
                            }
                            else
                            {
                                drs[j]["dqmc"] = "全国";
                            }
                        }
                    }
                    else
                    {
                        drs[0]["dqmc"] = "合计";
                    }
                }
                else
                {
                    // With iszy false, only the lsjbdm 2 row is kept among level -1 rows. Removing
                    // from the table is allowed here because the loop walks the separate drs
                    // array.
                    DataRow[] drs = ReadDatatable.Select("levelnum = -1");
                    if (drs.Length > 2 && ReadDatatable.Columns.Contains("lsjbdm")
                    && !string.IsNullOrWhiteSpace(drs[0]["lsjbdm"].ToString())
                    && !string.IsNullOrWhiteSpace(drs[1]["lsjbdm"].ToString())
                    && !string.IsNullOrWhiteSpace(drs[2]["lsjbdm"].ToString()))
                    {
                        for (int j = 0; j < drs.Length; j++)
                        {
                            if (Convert.ToInt32(drs[j]["lsjbdm"]) == 2)
                            {
                                drs[j]["dqmc"] = "地方合计";
                            }
                            else
                            {
                                ReadDatatable.Rows.Remove(drs[j]);
                            }
                        }
                    }
                    else
                    {
                        drs[0]["dqmc"] = "合计";
                    }
                }
            }

        }
        /// <summary>
        /// Fills SortReaddt and SortReadDataTable from ReadDatatable. SortReadDataTable decides
        /// whether the fill and initErorList lay out rank columns.
        /// </summary>
        private void Sort()
        {
            string dbame = string.Empty;
            ExcelOrgDBNameMapping model = null;
            CellRange range = null;
            int j = 1;
            int i = 0;
            for (int j1 = 0; j1 < Mapping.Mappings.Count; j1++)
            {
                model = Mapping.Mappings[j1];
                dbame = model.DBName;
                // This compares DBName exactly, so only the spelling DataCon counts here, while
                // the fill and initErorList compare in lower case. A later matching entry
                // overrides an earlier one.
                if (dbame == "DataCon")//表头bt
                {
                    range = ExcelRangeToCellRange(model.ExcelRange);
                    j = range.Column;
                    i = range.Row;
                }
            }
            if (i != 0)
            {
                // The DataCon range supplies both numbers: its row is passed as i and (column -
                // row) as the third argument. Sorting runs only when that row is nonzero.
                // Otherwise SortReadDataTable stays null and no rank columns are laid out.
                SortReaddt = new SortDT(ReadDatatable, i, j - i, FxbSelectNum);
                // Sort must run before GetDT, because the fill reads the rank values from the
                // table that GetDT returns.
                SortReaddt.Sort();
                SortReadDataTable = SortReaddt.GetDT();
            }
        }
        /// <summary>
        /// 选择县级或者不省市县选择时查询县级
        /// </summary>
        /// <param name="DTsign"></param>
        /// <param name="dqdm">如果是地市地区代码，如：10，则查询地市下的县级地区代码，如：1000000</param>
        /// <param name="dt"></param>
        private void AddRowXianJ(DataTable DTsign, string dqdm, DataTable dt)
        {
            // With a code, only level-2 rows whose first two characters equal it are moved into
            // DTsign and removed from dt, and their order is kept.
            if (dqdm != null && dqdm != string.Empty && dqdm.Trim().Length > 0)
            {
                int index = 0;
                // The index advances only when no row was removed, because RemoveAt shifts the
                // next row into the current position.
                while (index < dt.Rows.Count)
                {
                    if (dt.Rows[index]["levelnum"].ToString() == "2" && dt.Rows[index]["dqdm"].ToString().Substring(0, 2) == dqdm)
                    {
                        DTsign.Rows.Add(dt.Rows[index].ItemArray);
                        dt.Rows.RemoveAt(index);
                    }
                    else
                    {
                        index++;
                    }
                }
            }
            else
            {
                // Without a code, every remaining row of any level is copied and none is removed.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DTsign.Rows.Add(dt.Rows[i].ItemArray);
                }
            }
        }
        /// <summary>
        /// 递归其他方法 （ 查询地市 县级）
        /// </summary>
        /// <param name="DTsign"></param>
        /// <param name="dr"></param>
        /// <param name="dt"></param>
        private void AddRowShiJXianJ(DataTable DTsign, DataRow dr, DataTable dt)
        {
            // The city row goes first, so its own counties follow it in DTsign.
            DTsign.Rows.Add(dr.ItemArray);
            if (FxbSelectNum == 2)//选择全国/地市级/县级查询地市
            {
                // With county level chosen, AddRow looks for the single level-2 row whose code is
                // the city code followed by five zeros. For example, city "1234" matches
                // "123400000".
                AddRow(DTsign, dr["dqdm"].ToString(), 1, dt);
            }
            // Unless city level was chosen, every level-2 row whose first four characters equal
            // the city code is moved after the city.
            if (FxbSelectNum != 1)//不选择市级/全国下的地市
            {
                string dqdm = dr["dqdm"].ToString();
                DataTable drcheck = new DataTable();
                drcheck = dt.Clone();
                string dqdmcheck = string.Empty;
                int index = 0;
                while (index < dt.Rows.Count)
                {
                    if (dt.Rows[index]["levelnum"].ToString() == "2")
                    {
                        dqdmcheck = dt.Rows[index]["dqdm"].ToString();
                        if (dqdmcheck.Length >= 4 && dqdmcheck.Substring(0, 4) == dqdm)
                        {
                            DTsign.Rows.Add(dt.Rows[index].ItemArray);
                            dt.Rows.RemoveAt(index);
                        }
                        else
                        {
                            index++;
                        }
                    }
                    else
                    {
                        index++;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a province row, then its cities each followed by their counties, then any leftover
        /// counties with the same two-character prefix. Cities are first moved out of dt so the
        /// county scan does not treat them again.
        /// </summary>
        private void AddRowShengJShiJXianJ(DataTable DTsign, DataRow dr, DataTable dt)
        {
            DTsign.Rows.Add(dr.ItemArray);
            if (FxbSelectNum == 2) //取得所有县级数据  地市级
            {
                // With county level chosen, AddRow moves the level-2 row whose code is the
                // province code followed by seven zeros. For example, "12" matches "120000000".
                AddRow(DTsign, dr["dqdm"].ToString(), 0, dt);
            }
            if (FxbSelectNum != 0) //获取所有地市级数据 与 选择省级 不符合选择地市县级
            {
                string dqdm = dr["dqdm"].ToString();
                DataTable drcheck = new DataTable();
                drcheck = dt.Clone();
                int index = 0;
                while (index < dt.Rows.Count)
                {
                    // Cities are matched by the province's two-character code prefix and then
                    // removed from dt.
                    if (dt.Rows[index]["levelnum"].ToString() == "1" && dt.Rows[index]["dqdm"].ToString().Substring(0, 2) == dqdm)
                    {
                        drcheck.Rows.Add(dt.Rows[index].ItemArray);
                        dt.Rows.RemoveAt(index);
                    }
                    else
                    {
                        index++;
                    }
                }
                for (int i = 0; i < drcheck.Rows.Count; i++)
                {
                    AddRowShiJXianJ(DTsign, drcheck.Rows[i], dt);
                }
                // Counties under this province that were not placed under a city are added at the
                // end.
                AddRowXianJ(DTsign, dqdm, dt);
            }
        }

        /// <summary>
        /// level 0 matches a 9-character code made of the 2-character dqdm followed by seven zeros.
        /// Level 1 matches the 4-character prefix followed by five zeros. The search starts at
        /// index 1, and only the first match is moved into DTsign and removed from dt.
        /// </summary>
        private void AddRow(DataTable DTsign, string dqdm, int level, DataTable dt)//0向下查询，1向上推算
        {
            int num = level == 0 ? 2 : 4;
            string dqdmslip = level == 0 ? "0000000" : "00000";
            string dqdmcheck = string.Empty;
            // The scan starts at 1, so the row at index 0 of dt is never checked.
            for (int i = 1; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["levelnum"].ToString() == "2")
                {
                    dqdmcheck = dt.Rows[i]["dqdm"].ToString();
                    if (dqdmcheck.Length == 9 && dqdmcheck.Length > num && dqdmcheck.Substring(0, num) == dqdm && dqdmcheck.Substring(num, dqdmcheck.Length - num) == dqdmslip)//需要用县级地区 检索 地市级的地区代码
                    {
                        DTsign.Rows.Add(dt.Rows[i].ItemArray);
                        dt.Rows.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// SQL字符串值中的单引号转义
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Each single quote is doubled, so for example "a'b" becomes "a''b" inside the quoted
            // literal. A null value stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        private DataTable LoadFXBDataTableFromRegion()
        {
            // Builds the region query from DQDM and the level flags. For a region "12" at level 0
            // with province chosen, the query is "select * from regioninfo where dqdm like '12%'
            // and ( levelnum=0 ) ORDER BY levelnum,dqdm".
            StringBuilder sbSql = new StringBuilder();
            int level = DALResolver.Instance.Resolve<IDALZb>().GetLevelNum(DQDM);
            DQDMlevelnum = level;
            // The WHERE keyword is written first. The prefix filter, when present, ends in "and",
            // so the level group in parentheses always completes the condition.
            sbSql.AppendFormat("select * from regioninfo where");
            // "00" or an empty code applies no prefix filter, so all regions are queried. Any
            // other code keeps rows whose dqdm starts with it.
            if (DQDM != null && DQDM.Trim().Length != 0)
            {
                if (DQDM != "00")
                {
                    sbSql.AppendFormat(" dqdm like '{0}%' and", EscapeSqlValue(DQDM));
                }
            }
            sbSql.Append(" (");
            if (ShengJ)
            {
                sbSql.AppendFormat(" levelnum={0}", 0);
                FxbSelectNum = 0;
            }
            else if (ShiJ)
            {
                // At city level, "00" takes all level-1 rows. A code that contains seven zeros
                // after its first character takes only that code. Any other code takes the level-1
                // rows plus the code followed by seven zeros, so "12" adds "120000000".
                if (DQDM == "00")
                {
                    sbSql.AppendFormat(" levelnum={0}", 1);
                }
                else if (DQDM.IndexOf("0000000") > 0)
                {
                    sbSql.AppendFormat(" DQDM='{0}'", EscapeSqlValue(DQDM));
                }
                else
                {
                    sbSql.AppendFormat(" levelnum={0}  or DQDM='{1}'", 1, EscapeSqlValue(DQDM + "0000000"));
                }
                FxbSelectNum = 1;
            }
            else if (XianJ)
            {
                sbSql.AppendFormat(" levelnum={0}", 2);
                FxbSelectNum = 2;
            }
            // Adds every level from the region's own level up to the chosen one, so parent rows
            // come back with the children. For example, a level-0 region with county chosen (2)
            // gives "levelnum=2 or levelnum=0 or levelnum=1".
            if (level < FxbSelectNum)
            {
                for (int i = level; i < FxbSelectNum; i++)
                {
                    sbSql.AppendFormat(" or levelnum={0}", i);
                }
            }
            // For a city-level query under a specific region the order is by code alone. Otherwise
            // it is by level, then code, which the head-row check in LoadFXBDataTable relies on.
            if (DQDM != "00" && ShiJ)
            {
                sbSql.Append(" ) ORDER BY dqdm");
            }
            else
            {
                sbSql.Append(" ) ORDER BY levelnum,dqdm");
            }

            DataTable dt = null;
            // Returns the DataTable from SqlHelper as it is. LoadFXBDataTable checks it for null
            // or no rows.
            dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sbSql.ToString());
            return dt;
        }
        private DataTable LoadFXBDataTableFromFXB()
        {
            StringBuilder sbSql = new StringBuilder();

       

            int level = DALResolver.Instance.Resolve<IDALZb>().GetLevelNum(DQDM);
            DQDMlevelnum = level;
            // The region name is joined in as the last column, which getDQMC depends on. Only
            // analysis rows that have a matching regioninfo row come back.
            sbSql.AppendFormat("select f.*,r.dqmc from {0} f join regioninfo r on f.dqdm=r.dqdm  where ", TableDBName.Trim());
            if (DQDM != null && DQDM.Trim().Length != 0)
            {
                if (DQDM != "00")
                {

                    sbSql.AppendFormat("  f.dqdm like '{0}%' and", EscapeSqlValue(DQDM));
                }
            }
            //由于不是子表，无需区分教育项目代码查询
            if (SelectedFxbInfoModel.TableName.ToUpper().StartsWith("F5") || SelectedFxbInfoModel.TableName.ToUpper().StartsWith("F2_3")
                || SelectedFxbInfoModel.TableName.ToUpper().StartsWith("F2_4") || SelectedFxbInfoModel.TableName.ToUpper().StartsWith("F7") || SelectedFxbInfoModel.TableName.ToUpper().StartsWith("F9"))
            {
                // For these table prefixes, Scholdif is replaced with the table name minus its
                // first character, overriding LoadFXB's argument. For example, "F5" gives "5".
                // SetFXBBH and the fill later use this value.
                Scholdif = SelectedFxbInfoModel.TableName.Substring(1, SelectedFxbInfoModel.TableName.Length - 1);
            }
            // The schooldif filter applies only when Scholdif has non-blank text.
            if (Scholdif != string.Empty && Scholdif != null && Scholdif.Trim().Length!=0)
            {
                sbSql.AppendFormat(" schooldif='{0}' and", EscapeSqlValue(Scholdif));
            }
            sbSql.AppendFormat("{0}", " (");
            if (ShengJ)
            {
                sbSql.AppendFormat(" f.levelnum={0}", 0);
                FxbSelectNum = 0;
            }
            else if (ShiJ)
            {
                // Same branching as the region query, so both result sets cover the same regions.
                if (DQDM.IndexOf("0000000") > 0)//选择市级时候
                {
                    sbSql.AppendFormat(" f.dqdm ='{0}'", EscapeSqlValue(DQDM));
                }
                else if (DQDM != "00")//查询地方时
                {
                    sbSql.AppendFormat(" f.levelnum={0} or f.dqdm = '{1}'", 1, EscapeSqlValue(DQDM + "0000000"));
                }
                else if (DQDM == "00")//查询全国时
                {
                    // For the whole country, city level also takes any dqdm ending in seven zeros.
                    sbSql.AppendFormat(" f.levelnum={0} or f.dqdm like '%{1}'", 1, "0000000");
                }
                else
                {
                    sbSql.AppendFormat(" f.levelnum={0}", 1);
                }
                FxbSelectNum = 1;
            }
            else if (XianJ)
            {
                sbSql.AppendFormat(" f.levelnum={0}", 2);
                FxbSelectNum = 2;
            }
            if (level < FxbSelectNum)
            {
                for (int i = level; i < FxbSelectNum; i++)
                {
                    sbSql.AppendFormat(" or f.levelnum={0}", i);
                }
            }
            if (ShiJ && DQDM != "00")
            {
                sbSql.AppendFormat("{0}", ") ORDER BY  f.dqdm");
            }
            else
            {
                // Ordered by code and then lsjbdm, and the output rows keep this order.
                sbSql.AppendFormat("{0}", ") ORDER BY f.dqdm,f.lsjbdm");
            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sbSql.ToString());
        }

        /// <summary>
        /// Scans f01, f02, ... in order. Reaching a missing column means every column up to it was
        /// filled, and the row passes. The first blank or whitespace value shows the load-error
        /// message and rejects the row. For example, f01 = "3" with f02 = "" returns false.
        /// </summary>
        private bool CheckRow(DataRow dr)
        {
            string strf = string.Empty;
            int i = 1;
            while (true)
            {
                strf = string.Format("f{0:D2}", i);
                if (!dr.Table.Columns.Contains(strf))
                {
                    i--;
                    return true;
                }
                i++;
                if (dr[strf].ToString() == null || dr[strf].ToString() == string.Empty || dr[strf].ToString().Trim().Length == 0)
                {
                    break;
                }
            }
            // The message is shown on the UI dispatcher because this check runs on the load
            // thread.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                MessageBox.Show(Application.Current.MainWindow, "分析表加载出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
            }));
            return false;
        }

        /// <summary>
        /// 加载分析表
        /// </summary>
        /// <returns>表格分析表DataTable</returns>
        private bool LoadFXBDataTable(bool forexcel=false)
        {
            // Both queries run before the try blocks, so an exception from either one goes to
            // LoadFXB's error handler.
            DataTable dt = LoadFXBDataTableFromRegion();
            DataTable dtFxb = LoadFXBDataTableFromFXB();
            DataTable dtsign = null;
            try
            {
                // When the region query returns nothing, dtsign stays null and ReadDatatable is
                // left unchanged. The method then returns true, which leads to the empty message.
                if (dt != null && dt.Rows.Count > 0)
                {
                    dtsign = new DataTable();
                    dtsign = dt.Clone();
                    // When the selected level differs from the region's own level, region rows are
                    // regrouped top-down: the region itself first, then each child followed by its
                    // descendants. When the levels match, the query order is used as is.
                    if (DQDMlevelnum != FxbSelectNum)
                    {//用#区分县级地区，因为调用分层方法的时候其他地区代码可能差距太大而不跳出循环，#号对分析表汇总值不受影响
                        DataTable dtdq = null;
                        // The first region row must belong to the region's own level. Otherwise
                        // the query is rejected, and the message is suppressed only for Excel use.
                        if (dt.Rows[0]["levelnum"].ToString() != DQDMlevelnum.ToString())
                        {
                            if (!forexcel)
                            {
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    MessageBox.Show(Application.Current.MainWindow, "分析表查询失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                }));
                            }
                            return false;
                        }

                        #region   加载数据代码 （新方法）

                        // The region's own row is placed first, so the groups below follow their
                        // parent.
                        dtsign.Rows.Add(dt.Rows[0].ItemArray); //按照地区从高到低的规则
                        dt.Rows.RemoveAt(0);
                        // For a province or city region with county level chosen, AddRow uses
                        // DQDMlevelnum as its mode to find the county row coded after the region
                        // itself.
                        if (DQDMlevelnum == 0 || DQDMlevelnum == 1)//省级、地市级
                        {
                            if (FxbSelectNum == 2)
                            {
                                AddRow(dtsign, DQDM, DQDMlevelnum, dt);
                            }
                        }
                        if (DQDMlevelnum == -1)
                        {//查询地市
                            DataTable drTemp = new DataTable();
                            drTemp = dt.Clone();
                            // Each level-0 row, taken in query order, brings its own cities and
                            // counties into dtsign.
                            DataRow[] drs = dt.Select("levelnum = 0");
                            for (int i = 0; i < drs.Length; i++)
                            {
                                AddRowShengJShiJXianJ(dtsign, drs[i], dt);
                            }
                        }
                        else if (DQDMlevelnum == 0)
                        {
                            dtdq = new DataTable();
                            dtdq = dt.Clone();
                            int index = 0;
                            while (index < dt.Rows.Count)
                            {
                                if (dt.Rows[index]["levelnum"].ToString() == "1")
                                {
                                    dtdq.Rows.Add(dt.Rows[index].ItemArray);
                                    dt.Rows.RemoveAt(index);
                                }
                                else
                                {
                                    // Rows are ordered by levelnum, so the level-1 rows come right
                                    // after the removed head row. Collection stops at the first
                                    // row of another level.
                                    break;
                                }
                            }
                            for (int i = 0; i < dtdq.Rows.Count; i++)
                            {
                                AddRowShiJXianJ(dtsign, dtdq.Rows[i], dt);
                            }
                            // With an empty code, every row left in dt is appended after the
                            // cities and their counties.
                            AddRowXianJ(dtsign, string.Empty, dt);
                        }
                        else if (DQDMlevelnum == 1)
                        {
                            // A city region appends all remaining rows in query order.
                            AddRowXianJ(dtsign, string.Empty, dt);
                        }

                        #endregion  
                    }
                    else
                    {
                        dtsign = dt;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The error is only logged. dtsign keeps the rows added so far, and the analysis
                // rows are still read when dtsign is not empty.
                log.Error(ex);
            }
            try
            {
                if (dtsign != null && dtsign.Rows.Count > 0)
                {
                    if (dtFxb != null && dtFxb.Rows.Count > 0)
                    {
                        // ReDataOnlyDQ turns false only when analysis rows exist. While it stays
                        // true, the fill and the error list write region names and index numbers
                        // only.
                        ReDataOnlyDQ = false;
                        // Clone copies only the columns, so ReadDatatable has the analysis table's
                        // columns plus dqmc and starts with no rows.
                        ReadDatatable = new DataTable();
                        ReadDatatable = dtFxb.Clone();
                        string strf = string.Empty;
                        string strprotype = string.Empty;
                        int i = 1;
                        while (true)
                        {
                            strf = string.Format("f{0:D2}", i);
                            if (!dtFxb.Columns.Contains(strf))
                            {
                                i--;
                                break;
                            }
                            i++;
                        };
                        int num = i / 3;
                        strf = string.Empty;
                        i = 1;
                        DataRow[] drs;
                        DataRow dr;
                        // The output rows follow dtFxb order. The dtsign ordering is only used to
                        // decide whether this branch runs.
                        for (int j = 0; j < dtFxb.Rows.Count; j++)
                        {
                            drs = dtFxb.Select("levelnum = -1");

                            dr = ReadDatatable.NewRow();
                            // Only dqdm, dqmc, levelnum, lsjbdm and the fNN columns are copied, so
                            // any other column stays DBNull.
                            dr["dqdm"] = dtFxb.Rows[j]["dqdm"];
                            dr["dqmc"] = dtFxb.Rows[j]["DQMC"];
                            dr["levelnum"] = dtFxb.Rows[j]["levelnum"];
                            dr["lsjbdm"] = dtFxb.Rows[j]["lsjbdm"];
                            i = 1;
                            do
                            {
                                strprotype = string.Format("f{0:D2}", i);
                                if (!dtFxb.Columns.Contains(strprotype))
                                {
                                    break;
                                }
                                dr[strprotype] = dtFxb.Rows[j][strprotype];
                                i++;
                            }
                            while (true);
                            // One row with a blank fNN value empties the whole table and returns
                            // false, so no empty message follows. Because ReadDatatable is left
                            // empty but not null, a later load without Init skips the query and
                            // shows only the empty layout.
                            if (!CheckRow(dr))
                            {
                                ReadDatatable.Clear();
                                return false;
                            }
                            ReadDatatable.Rows.Add(dr);
                        }
                    }
                    else if (dtFxb == null)
                    {
                        if (ReadDatatable != null)
                        {
                            ReadDatatable.Clear();
                        }
                        else
                        {
                            ReadDatatable = new DataTable();
                            ReadDatatable = dtFxb.Clone();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                log.Error(ex);
            }

            // Returns true even after logged errors. LoadFXBDataOrTemporaryData uses this value
            // only to decide whether to show the empty message.
            return true;
        }
        /// <summary>
        /// 将Excle选区内容转换成CellRange对象
        /// 并将坐标都转换成从0开始计数的
        /// </summary>
        /// <param name="ExcelRange"></param>
        /// <returns></returns>
        private CellRange ExcelRangeToCellRange(string[] ExcelRange)
        {
            // The mapping range stores row bounds at indices 4 and 5 and column bounds at 2 and 3.
            // Fewer than six entries gives null.
            if (ExcelRange != null && ExcelRange.Length >= 6)
            {
                //修改成真正的位置坐标
                return new CellRange(int.Parse(ExcelRange[4]), int.Parse(ExcelRange[2]),
                    int.Parse(ExcelRange[5]), int.Parse(ExcelRange[3]));
            }
            return null;
        }

        /// <summary>
        /// 加载SSXML
        /// </summary>
        private void LoadSSXML(byte[] buffer)
        {
            // OpenXml replaces the workbook with the template held in the buffer, and the stream
            // is closed after reading.
            using (MemoryStream fileStream = new MemoryStream(buffer))
            {
                SpreadSheet.OpenXml(fileStream);
            }
        }
        /// <summary>
        /// 加载模板信息
        /// </summary>
        private void LoadMapping(byte[] buffer)
        {

            string mappingXmlStr = string.Empty;
           using (MemoryStream oReader = new MemoryStream(buffer))
           using (StreamReader sReader = new StreamReader(oReader,Encoding.UTF8))
            {
                mappingXmlStr = sReader.ReadToEnd();
            }

            // The mapping XML is read as UTF-8 text and deserialized. A null result leaves both
            // dictionaries as they were.
            Mapping = XmlSerializerHelper.XmlToObject<ExcelMapping>(mappingXmlStr);


            if (Mapping != null && Mapping.Mappings != null)
            {
                MappingDic = new Dictionary<string, ExcelOrgDBNameMapping>(StringComparer.OrdinalIgnoreCase);
                MappingRowColumnDic = new Dictionary<string, ExcelOrgDBNameMapping>(StringComparer.OrdinalIgnoreCase);

                // Keys ignore case. On duplicate names or cells the first entry wins. The cell key
                // is "row,column" taken from ExcelRange[4] and [2].
                Mapping.Mappings.ForEach((item) =>
                {
                    if (!MappingDic.ContainsKey(item.DBName))
                    {
                        MappingDic.Add(item.DBName, item);
                    }
                    // ExcelRange must have at least five entries here, because index 4 is read
                    // without the length check used in ExcelRangeToCellRange.
                    string RowColumn = item.ExcelRange[4] + "," + item.ExcelRange[2];
                    if (!MappingRowColumnDic.ContainsKey(RowColumn))
                    {
                        MappingRowColumnDic.Add(RowColumn, item);
                    }
                });
            }
        }

        /// <summary>
        /// 分析表单元格变化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SpreadSheet_ValueChanged(object sender, CellEventArgs e)
        {
            // Stays true for a null value, so an empty cell is never rolled back.
            bool isValidated = true;
            //是否是小数范围内
            Cell cell = SpreadSheet.ActiveSheet.Cells[e.Row, e.Column];
            try
            {
                // Events are suspended while the cell is rewritten, so the rounding write does not
                // run this handler again.
                SpreadSheet.SuspendEvent();
                if (cell != null && cell.Value != null)
                {
                    double inputd;
                    string strvalue = cell.Value.ToString();
                    if (strvalue.Trim().Length == 0)
                    {
                        isValidated = false;
                        MessageBox.Show(Application.Current.MainWindow, "不能输入空格！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    else if (strvalue.Length > 14)//如果当前数据总长度大于14：不对输入的数据进行校验判断
                    {
                        isValidated = false;
                        MessageBox.Show(Application.Current.MainWindow, "值不能超过14位！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    if (isValidated)
                    {
                        // TryParse uses the current culture. Text longer than 14 characters never
                        // reaches this point.
                        bool nub = Double.TryParse(cell.Value.ToString(), out inputd);
                        if (nub)
                        {
                            //检验负数判断，分析表不能有负数，只能输入大于0的数
                            if (inputd <= 0)
                            {
                                isValidated = false;
                                MessageBox.Show(Application.Current.MainWindow, "数据不能小于等于0！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                            }
                            else
                            {
                                cell.Formatter = _InputSnfxbValueFormatter;
                                // The cell is overwritten with the rounded number, for example
                                // 7.126 becomes 7.13. The standard numeric formatter is applied
                                // first.
                                cell.Value = Math.Round(inputd, 2, MidpointRounding.AwayFromZero);
                            }
                        }
                        else
                        {
                            isValidated = false;
                            MessageBox.Show(Application.Current.MainWindow, "只能输入数字！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                log.Error("输入分析表值出错！", ex);
            }
            finally
            {
                SpreadSheet.ResumeEvent();
                // A rejected input restores the value saved on selection, or clears the cell when
                // none was saved.
                if (!isValidated)
                {
                    if (!string.IsNullOrEmpty(SelectValue))
                    {
                        cell.Value = SelectValue;
                        cell.HorizontalAlignment = CellHorizontalAlignment.Right;

                    }
                    else
                    {
                        cell.Value = null;
                    }
                }
            }
        }
        /// <summary>
        /// 分析表的选中区域值发生改变时，记录选中的单元格的值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SpreadSheet_SelectionChanged(object sender, EventArgs e)
        {
            // Holds the value from before an edit, so ValueChanged can roll back a rejected input.
            if (SpreadSheet.ActiveSheet.ActiveCell.Value != null)
            {
                SelectValue = SpreadSheet.ActiveSheet.ActiveCell.Value.ToString();
            }
            else
            {
                SelectValue = string.Empty;
            }
        }
        /// <summary>
        /// 填充分析表数据
        /// </summary>
        private void FillFXBSpreadSheet()
        {
            // A new list replaces the old one on every fill, so error positions belong to this
            // fill only.
            errorList = new List<ErrorModel>();
           
            #region  JTableSettingHelper JY页面
            // For F5 the checked column list is keyed by the selected table, otherwise by the
            // load's table name.
            if (TableDBName.ToUpper() == "F5")
            {
                jyXuhaoList = (jblr.JTableSettingHelper.Instance).getFxbJYInfoXhList(this.SelectedFxbInfoModel.TableName);
            }
            else
            {
                jyXuhaoList = (jblr.JTableSettingHelper.Instance).getFxbJYInfoXhList(this.TableName);
            } 
            #endregion
            IDALFxbjy jy = DALResolver.Instance.Resolve<IDALFxbjy>();
            Worksheet sheet = SpreadSheet.ActiveSheet;

            // yushuan is set for table names ending in f in any case, and it changes which values
            // count as valid below.
            bool yushuan = false;
            bool yusuanFJB = false;
            if (TableDBName.ToLower().EndsWith("f"))
            {
                yushuan = true;
            }
            int surplusColumn = 1;
            int surPlusRow = 0;
            int bt_row = -1, bt_col = -1; //表头表示标题 上面两行
            //做动作列下一列开始填充
            int bodyStartColumn = 1;
            string dbName = string.Empty;
            ExcelOrgDBNameMapping model;
            CellRange range;
            StringBuilder commenctStr = new StringBuilder();
            #region  表格行数 列数开始的值
            // A later entry with the same lower-cased name overrides an earlier one, and the order
            // of entries does not matter.
            for (int i = 0; i < Mapping.Mappings.Count; i++)
            {
                model = Mapping.Mappings[i];
                dbName = model.DBName.ToLower();

                //需要处理的字段
                //1. biaoti 表题
                //2. datacon 值开始范围
                //3. dqmc 单位名称左上单元格
                //4. tbdw 填报单位
                if (dbName == "biaoti")//表头bt
                {
                    range = ExcelRangeToCellRange(model.ExcelRange);
                    bt_col = range.Column;
                    bt_row = range.Row;
                }
                else if (dbName == "datacon")//表含开始行列
                {
                    range = ExcelRangeToCellRange(model.ExcelRange);
                    // The two numbers of the datacon range are used as counts, not as a position:
                    // its Column is the number of value columns per group, and its Row is the
                    // number of rank columns after each group.
                    bodyStartColumn = range.Column;
                    surPlusRow = range.Row;
                }
                else if (dbName == "dqmc")
                {
                    range = ExcelRangeToCellRange(model.ExcelRange);
                    // These are the fields, so getDQDM and the error list use this position after
                    // the fill.
                    datarow = range.Row;
                    datacolumn = range.Column;

                    // Freezes the name and index columns and every row above the data, so they
                    // stay in view while scrolling.
                    SpreadSheet.ActiveSheet.FrozenColumnCount = datacolumn + 2;
                    SpreadSheet.ActiveSheet.FrozenRowCount = datarow;// 冻结 dqmc 行，地区名称列
                }
                else if (dbName == "tbdw")//表格中右上角填报单位
                {
                    range = ExcelRangeToCellRange(model.ExcelRange);
                    Cell cell = SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];

                    if (!string.IsNullOrEmpty(DQDM) && DQDM.Trim().Length != 0)
                    {
                        IDALRegion regionDAL = DALResolver.Instance.Resolve<IDALRegion>();
                        if (regionDAL != null)
                        {
                            // The tbdw cell receives the region name. Its text also becomes
                            // TianBaoDanWei, which is used in the export file name.
                            cell.Value = regionDAL.SelectDQMC(DQDM);
                            TianBaoDanWei = cell.Value.ToString();
                        }
                        cell.HorizontalAlignment = CellHorizontalAlignment.Left;

                    }
                }
                else if (dbName == "fxbbh")//表头左上角：教育*-1表（教育*-1附表）
                {
                    range = ExcelRangeToCellRange(model.ExcelRange);
                    Cell cell = SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                    // Replaces the table number inside the template's number cell with Scholdif.
                    // For example, table "f2_1" gives "2-1", which is replaced by Scholdif and
                    // then has _ turned into -.
                    string ss = TableDBName.ToLower().Replace("f", string.Empty).Replace("_", "-");
                    cell.Value = cell.Value.ToString().Replace(ss, Scholdif).Replace("_", "-");
                }
            }
            #endregion
            int bt_row_c = -1, bt_column_c = -1;
            string strprotype = string.Empty;
            string prostr = string.Empty; //分析表字段可能不足31列
            int prorow = 0;
            //指定了表头区域与查询出来的值
            if (bt_row != -1 && bt_col != -1 && !string.IsNullOrEmpty(Biaoti2) && Biaoti2.Trim().Length != 0)
            {
                Cell cell = SpreadSheet.ActiveSheet.Cells[bt_row, bt_col];
                cell.Value = Biaoti2;
            }

            // For the whole-country code "00", the text "（地方）" is removed from the cell at the top
            // left. That cell must hold a value.
            if (DQDM == "00")
            {
                Cell cell = SpreadSheet.ActiveSheet.Cells[0, 0];//要求去掉中央单位的括号 地方的不动
                cell.Value = cell.Value.ToString().Replace("（地方）", "");
            }
            System.Windows.Media.FontFamily fm = new System.Windows.Media.FontFamily("宋体");
            //数据填充 
            if (datarow != -1 && datacolumn != -1)
            {
                //动态增加行数
                int row = ReadDatatable.Rows.Count + datarow - 1;
                //注意 - 统一只修改名称排序列  分析表     序号列     项目  单位数 。。。。 100
                //序号无需修改

                //将f3_2 单位数 逻辑去掉，把总排名条目 -1 与  序号 100 及以上 移动到表格path 
                int rowc = TableDBName.ToLower() == "f3_2" ? SpreadSheet.ActiveSheet.RowCount - 1 : SpreadSheet.ActiveSheet.RowCount;
                // For f3_2, rows are inserted before the last template row, which keeps that row
                // below the data. For example, with datarow 5, 30 data rows and 20 template rows,
                // the last data row is 34 and 15 rows are added at row 20.
                int rowend = 0;
                // Rows are only added when the data runs past the template. Otherwise the
                // template's own rows are filled.
                if (row >= rowc)
                {
                    rowend = row;
                    SpreadSheet.ActiveSheet.AddRows(rowc, row - rowc + 1);
                    // New rows copy height and font from the last template row. A font size of -1
                    // becomes 13.
                    double heig = SpreadSheet.ActiveSheet.Rows[rowc - 1].Height;
                    double fot = SpreadSheet.ActiveSheet.Rows[rowc - 1].FontSize;
                    System.Windows.FontStyle fotyle = SpreadSheet.ActiveSheet.Rows[rowc - 1].FontStyle;
                    fm = SpreadSheet.ActiveSheet.Rows[rowc - 1].FontFamily;
                    System.Windows.FontStretch ft = SpreadSheet.ActiveSheet.Rows[rowc - 1].FontStretch;
                    System.Windows.FontWeight fwt = SpreadSheet.ActiveSheet.Rows[rowc - 1].FontWeight;
                    for (int h = rowc; h <= rowend; h++)
                    {
                        SpreadSheet.ActiveSheet.Rows[h].Height = heig;
                        SpreadSheet.ActiveSheet.Rows[h].FontSize = fot == -1 ? 13 : fot;
                        SpreadSheet.ActiveSheet.Rows[h].FontStyle = fotyle;
                        if (fm != null)
                        {
                            SpreadSheet.ActiveSheet.Rows[h].FontFamily = fm;
                        }

                        SpreadSheet.ActiveSheet.Rows[h].FontStretch = ft;
                        SpreadSheet.ActiveSheet.Rows[h].FontWeight = fwt;

                    }
                    // Borders the new block with thin lines, then whitens the outer left and right
                    // edges so only inner lines show.
                    SpreadSheet.ActiveSheet.SetBorder(new CellRange(rowc - 1, 0, rowend - rowc + 2, SpreadSheet.ActiveSheet.ColumnCount), new BorderLine(Colors.Black, BorderLineStyle.Thin), SetBorderOptions.All);
                    for (int h = rowc - 1; h < SpreadSheet.ActiveSheet.RowCount; h++)
                    {
                        SpreadSheet.ActiveSheet.Cells[h, 0].BorderLeft = new BorderLine(Colors.White, BorderLineStyle.Thin);
                        SpreadSheet.ActiveSheet.Cells[h, SpreadSheet.ActiveSheet.ColumnCount - 1].BorderRight = new BorderLine(Colors.White, BorderLineStyle.Thin);
                    }
                }

                string dqmc = string.Empty;
                prorow = datarow;
                prostr = string.Format("null");
                //地区名称
                bt_column_c = datacolumn;
                // The name column is widened to 150 and the index column to 50, whatever the
                // template says.
                SpreadSheet.ActiveSheet.Columns[bt_column_c].Width = 150;//增加地区名称所在列宽度
                bt_column_c++;
                //对地区名称加序号进行了加减处理
                SpreadSheet.ActiveSheet.Columns[bt_column_c].Width = 50;
                bt_column_c++;
                surplusColumn = 1;
                int surplusColumn1 = 0;
                // Sets column widths in the same layout the value loop below uses: 150 for each
                // fNN column, then surPlusRow rank columns of width 55 after every bodyStartColumn
                // values. Changing this stepping here and not in the fill loop and initErorList
                // would put widths, values and error positions on different columns.
                while (true)
                {
                    prostr = string.Format("f{0:D2}", surplusColumn);
                    if (!ReadDatatable.Columns.Contains(prostr))
                    {
                        break;
                    }
                    SpreadSheet.ActiveSheet.Columns[bt_column_c].Width = 150;
                    bt_column_c++;
                    surplusColumn++;
                    surplusColumn1++;
                    if (surplusColumn1 == bodyStartColumn)
                    {
                        surplusColumn1 = 0;

                        if (surPlusRow != 0)
                        {
                            if (SortReadDataTable != null)
                            {
                                if (SortReadDataTable.Rows.Count != 0)
                                {
                                    for (int index = 0; index < surPlusRow; index++)
                                    {
                                        SpreadSheet.ActiveSheet.Columns[bt_column_c].Width = 55;
                                        bt_column_c++;
                                    }
                                }
                            }
                        }
                    }
                }
                int xuhao = 0;
                //1-5为 序号地区名称
                for (int i = 0; i < ReadDatatable.Rows.Count; i++)
                {
                    xuhao++;
                    if (xuhao > 0)
                    {
                        // Data row i always lands on sheet row datarow + i, which is the same
                        // mapping that getDQDM reverses.
                        row = datarow + xuhao - 1;
                        bt_column_c = datacolumn;

                        DataRow dr = ReadDatatable.Rows[i];

                        dqmc = ReadDatatable.Rows[i]["dqmc"].ToString();
                        Cell cell;
                        cell = SpreadSheet.ActiveSheet.Cells[row, bt_column_c];
                        bt_column_c++;
                        // A blank region name leaves the template cell unchanged, but the index
                        // number is still written.
                        if (dqmc != null && dqmc.Trim().Length > 0)
                        {
                            string dqdmstr = ReadDatatable.Rows[i]["dqdm"].ToString();
                            if (dqdmstr != "00")
                            {
                                // Indents names by code length: 6 or more characters get six
                                // spaces, 4 get four, 2 get two, and "00" gets none. This shows
                                // the hierarchy in one column.
                                if (dqdmstr.Trim().Length >= 6)
                                {
                                    dqmc = "      " + dqmc;
                                }
                                else if (dqdmstr.Trim().Length == 4)
                                {
                                    dqmc = "    " + dqmc;
                                }
                                else if (dqdmstr.Trim().Length == 2)
                                {
                                    dqmc = "  " + dqmc;
                                }
                            }
                            cell.Value = dqmc;
                            cell.HorizontalAlignment = CellHorizontalAlignment.Left;
                            cell.FontFamily = fm;
                        }

                        // The index column gets a running number starting at 1 in data order, so
                        // total rows are numbered too.
                        cell = SpreadSheet.ActiveSheet.Cells[row, bt_column_c];
                        bt_column_c++;
                        cell.Value = xuhao;
                        cell.HorizontalAlignment = CellHorizontalAlignment.Center;
                        cell.FontFamily = fm;
                        if (!ReDataOnlyDQ)
                        {
                            //动态 数据填充
                            surplusColumn = 1;
                            int surplusColumn1a = 0;
                            int surplusColumn1b = 0;
                            while (true)
                            {

                                prostr = string.Format("f{0:D2}", surplusColumn);
                                if (!ReadDatatable.Columns.Contains(prostr))
                                {
                                    break;
                                }

                                cell = SpreadSheet.ActiveSheet.Cells[row, bt_column_c];
                                cell.FontFamily = fm;
                                cell.HorizontalAlignment = CellHorizontalAlignment.Right;
                                // Each value cell is reset to white first, so colours from an
                                // earlier check do not remain.
                                cell.Background = new System.Windows.Media.SolidColorBrush(Colors.White);
                                if (IsJiaoYans)
                                {
                                    ModelFXBCheck fxbCheck = jy.GetSingleModel(ReadDatatable.Rows[i]["dqdm"].ToString(), prostr, SelectedFxbInfoModel.TableName, Convert.ToInt32(ReadDatatable.Rows[i]["lsjbdm"]));
                                    if (IsSingleJiaoYans && jyTable != null && fxbCheck != null)
                                    {
                                        int cg = fxbCheck.IsValid;//获取该条数据校验成功的条数
                                    }
                                    // TJZJ 0, 1, 2 and 4 each get their own colour. Any other
                                    // value keeps the white background, but the cell is still
                                    // added to the error list.
                                    if (fxbCheck != null)
                                    {

                                        //无校验注释变红色
                                        if (fxbCheck.TJZJ == 0D)
                                        {
                                            cell.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);
                                        }
                                        //单变化修改变绿色
                                        else if (fxbCheck.TJZJ == 1)
                                        {
                                            cell.Background = new System.Windows.Media.SolidColorBrush(Colors.Green);
                                        }
                                        else if (fxbCheck.TJZJ == 2)//强强需要  强弱需要  变为黄色
                                        {
                                            cell.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(250,201, 29));
                                        }
                                        else if (fxbCheck.TJZJ == 4)
                                        {
                                            cell.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(147, 211, 255));
                                        }

                                        // Entries are added row by row and, within a row, column
                                        // by column, so setNextError visits errors in reading
                                        // order.
                                        ErrorModel errorModel = new ErrorModel();
                                        errorModel.ErrorMessage = "变化类型：" + fxbCheck.ChangType + "，变化原因：" + fxbCheck.ChangReason;
                                        if (!string.IsNullOrEmpty(fxbCheck.ChangExlain))
                                        {
                                            // This message uses a newline before the explanation,
                                            // while getErrorMessge and initErorList use a comma.
                                            errorModel.ErrorMessage += "\n原因说明：" + fxbCheck.ChangExlain;
                                        }
                                        errorModel.Row = cell.Row.Index;
                                        errorModel.Column = cell.Column.Index;
                                        errorModel.fxbCheck = fxbCheck;
                                        errorList.Add(errorModel);
                                        fxbCheck = null;

                                    }
                                }

                                bt_column_c++;
                                // The raw text of the value. CheckRow has already rejected blank
                                // values, so double.Parse below gets text, parsed with the current
                                // culture.
                                strprotype = ReadDatatable.Rows[i][prostr].ToString();


                                //判断当前值是否为 有效值
                                if (yushuan)
                                {
                                    // In tables ending in f, a value is invalid only when it
                                    // equals -1 or -999999.
                                    if (double.Parse(strprotype) != -1 && double.Parse(strprotype) != -999999)
                                    {
                                        yusuanFJB = true;
                                    }
                                    else
                                    {
                                        yusuanFJB = false;
                                    }
                                }
                                else
                                {
                                    // In other tables every third value column is checked against
                                    // -99999 and -999999 only. The rest also exclude -1 and
                                    // DataBuild.DEF_DATA.
                                    if (surplusColumn % 3 == 0)
                                    {
                                        if (double.Parse(strprotype) != -99999 && double.Parse(strprotype) != -999999)
                                        {
                                            yusuanFJB = true;
                                        }
                                        else
                                        {
                                            yusuanFJB = false;
                                        }
                                    }
                                    else
                                    {
                                        if (double.Parse(strprotype) != -99999 && double.Parse(strprotype) != -1 && double.Parse(strprotype) != Beldevo.Year_2017_Rep.View.buildforms.DataBuild.DEF_DATA && double.Parse(strprotype) != -999999)
                                        {
                                            yusuanFJB = true;
                                        }
                                        else
                                        {
                                            yusuanFJB = false;
                                        }
                                        // F1 column f13 counts as valid unless it equals -999999,
                                        // even when it is -1.
                                        if (TableDBName.Equals("f1",StringComparison.CurrentCultureIgnoreCase) && prostr == "f13" && double.Parse(strprotype) != -999999)//预算表F1 的f13（科目级次）需要修改
                                        {
                                            yusuanFJB = true;
                                        }
                                    }
                                }
                                // Valid values are rounded and written. Invalid values only get a
                                // formatter and are never written, so the cell keeps the template
                                // content. The every-third-column rule is tested before the F1 and
                                // f2_1 rules, so column 3 of f2_1 shows two decimals.
                                if (yusuanFJB)
                                {
                                    // Every third column of a table not ending in f shows two
                                    // decimals. F1 columns after the sixth (except 13) and f2_1 or
                                    // f2_1f show whole numbers, so 12.5 shows as 13 with
                                    // away-from-zero rounding.
                                    if (surplusColumn % 3 == 0 && !TableDBName.ToLower().EndsWith("f"))
                                    {
                                        cell.Formatter = new GeneralFormatter("0.00");
                                        cell.Value = Math.Round(double.Parse(strprotype), 2, MidpointRounding.AwayFromZero);
                                    }
                                    else if (TableDBName.ToLower() == "f1" && surplusColumn > 6 && surplusColumn != 13)//预算表F1 花费保留0位小数
                                    {
                                        cell.Formatter = new GeneralFormatter("###,###");
                                        cell.Value = Math.Round(double.Parse(strprotype), 0, MidpointRounding.AwayFromZero);
                                    }
                                    else if (TableDBName.ToLower().ToString() == "f2_1" || TableDBName.ToLower().ToString() == "f2_1f")
                                    {
                                        cell.Formatter = new GeneralFormatter("###,###");
                                        cell.Value = Math.Round(double.Parse(strprotype), 0, MidpointRounding.AwayFromZero);
                                    }
                                    else
                                    {
                                        cell.Formatter = new GeneralFormatter("###,##0.00");
                                        cell.Value = Math.Round(double.Parse(strprotype), 2, MidpointRounding.AwayFromZero);
                                    }

                                }
                                else
                                {
                                    //分析预算表
                                    if (TableDBName.ToLower() == "f1" && (surplusColumn <= 6 || surplusColumn == 13))
                                    {
                                        // For invalid values, only the format is chosen, by table
                                        // name and column. The cell value stays as it was.
                                        cell.Formatter = new GeneralFormatter("0.00");
                                    }
                                    else if (TableDBName.ToLower() == "f1x1" || TableDBName.ToLower() == "f1x2" || TableDBName.ToLower() == "f5" || TableDBName.ToLower() == "f7" || TableDBName.ToLower() == "f9" || TableDBName.ToLower() == "f2_2" || TableDBName.ToLower() == "f4" || TableDBName.ToLower() == "f6_1" || TableDBName.ToLower() == "f6_2" || TableDBName.ToLower() == "f8_1" || TableDBName.ToLower() == "f8_2" || TableDBName.ToLower() == "f10" || TableDBName.ToLower() == "f3_1" || TableDBName.ToLower() == "f3_2")
                                    {
                                        cell.Formatter = new GeneralFormatter("0.00");//样本表
                                    }
                                    else if (TableDBName.ToLower().EndsWith("f"))
                                    {
                                        //点击统计人数样本表个别分析表格的无效值显示为-
                                        cell.Formatter = new GeneralFormatter("0");//台账 样本表

                                        if (TableDBName.ToLower() == "f3_1f" || TableDBName.ToLower() == "f7f" || TableDBName.ToLower() == "f9f" || TableDBName.ToLower() == "f2_2f" || TableDBName.ToLower() == "f4f" || TableDBName.ToLower() == "f6_1f" || TableDBName.ToLower() == "f6_2f" || TableDBName.ToLower() == "f8_1f" || TableDBName.ToLower() == "f8_2f" || TableDBName.ToLower() == "f10f" || TableDBName.ToLower() == "f5f" || TableDBName.ToLower() == "f3_2f")
                                        {
                                            cell.Formatter = new GeneralFormatter("0.00");//台账 样本表
                                        }

                                    }
                                    else if (surplusColumn % 3 == 0)//以3 取余去判断数值是否保留两位小数
                                    {
                                        cell.Formatter = new GeneralFormatter("0.00"); //其他辅助表
                                    }
                                    else
                                    {
                                        cell.Formatter = new GeneralFormatter("0");//其他辅助表
                                    }
                                }

                                surplusColumn++;

                                surplusColumn1a++;
                                // After each group of bodyStartColumn values, the rank columns are
                                // filled, but only when ranking produced rows. This stepping must
                                // match the width loop above and initErorList.
                                if (surplusColumn1a == bodyStartColumn)
                                {
                                    surplusColumn1a = 0;

                                    if (surPlusRow != 0)
                                    {
                                        if (SortReadDataTable != null)
                                        {
                                            if (SortReadDataTable.Rows.Count != 0)
                                            {
                                                for (int index = 0; index < surPlusRow; index++)
                                                {
                                                    cell = SpreadSheet.ActiveSheet.Cells[row, bt_column_c];
                                                    cell.FontFamily = fm;
                                                    bt_column_c++;
                                                    // Rank values come from the columns SortDT adds
                                                    // after the original ReadDatatable columns, taking
                                                    // every second one (offset 1, 3, 5, ...). For
                                                    // example, with 10 original columns the first rank
                                                    // cell reads column 11 and the next reads column 13.
                                                    // Row i of SortReadDataTable is assumed to line up
                                                    // with row i of ReadDatatable.
                                                    strprotype = SortReadDataTable.Rows[i][(ReadDatatable.Columns.Count) + ((surplusColumn1b * 2) + 1)].ToString();
                                                    surplusColumn1b++;
                                                    // A rank of -1, or an empty text, leaves the cell
                                                    // without a value.
                                                    if (strprotype != null && strprotype.Trim().Length != 0 && int.Parse(strprotype) != -1)
                                                    {
                                                        // The rank is parsed as an int for the -1 test and
                                                        // then written as a double, centred.
                                                        cell.Value = double.Parse(strprotype);
                                                        cell.HorizontalAlignment = CellHorizontalAlignment.Center;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (commenctStr.Length > 0)
            {
                MessageBox.Show(commenctStr.ToString());
            }
        }
        /// <summary>
        /// 如果数据加载失败
        /// </summary>
        private void FillFXBSpreadSheetEmpty()
        {
            // Local datarow and datacolumn here hide the fields, so an empty load leaves the field
            // values from the last fill unchanged.
            int datarow = -1, datacolumn = -1;//表体开始行列
            int bt_row = -1, bt_col = -1;//表头
            //做动作列下一列开始填充
            int bodyStartColumn = 1;
            //查询结果无数据的时候
            int surplusColumn2 = 0;
            int surPlusRow = 0;
            string dbName = string.Empty;
            ExcelOrgDBNameMapping model;
            CellRange range;
            // Uses the same mapping walk as the fill, but datarow and datacolumn are the local
            // copies, so no data row position is recorded.
            for (int i = 0; i < Mapping.Mappings.Count; i++)
            {
                model = Mapping.Mappings[i];
                dbName = model.DBName.ToLower();

                //需要处理的字段
                //1. biaoti 表题
                //2. datacon 值开始范围
                //3. dqmc 单位名称左上单元格
                //4. tbdw 填报单位
                if (dbName == "biaoti")
                {
                    range = ExcelRangeToCellRange(model.ExcelRange);
                    bt_col = range.Column;
                    bt_row = range.Row;
                }
                else if (dbName == "datacon")
                {
                    range = ExcelRangeToCellRange(model.ExcelRange);
                    bodyStartColumn = range.Column;
                    surPlusRow = range.Row;
                }
                else if (dbName == "dqmc")
                {
                    range = ExcelRangeToCellRange(model.ExcelRange);
                    datarow = range.Row;
                    datacolumn = range.Column;
                    // The freeze settings follow the local position, so an empty load still
                    // freezes the name and index columns and the header rows.
                    SpreadSheet.ActiveSheet.FrozenColumnCount = datacolumn + 2;
                    SpreadSheet.ActiveSheet.FrozenRowCount = datarow;// 冻结 dqmc 行，地区名称列
                }
                else if (dbName == "tbdw")
                {
                    range = ExcelRangeToCellRange(model.ExcelRange);
                    Cell cell = SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                    if (!string.IsNullOrEmpty(DQDM) && DQDM.Trim().Length != 0)
                    {
                        IDALRegion regionDAL = DALResolver.Instance.Resolve<IDALRegion>();
                        if (regionDAL != null)
                        {
                            cell.Value = regionDAL.SelectDQMC(DQDM);
                            TianBaoDanWei = cell.Value.ToString();
                        }
                        cell.HorizontalAlignment = CellHorizontalAlignment.Left;

                    }
                }
                else if (dbName == "fxbbh")
                {
                    range = ExcelRangeToCellRange(model.ExcelRange);
                    Cell cell = SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                    string ss = TableDBName.ToLower().Replace("f", string.Empty).Replace("_", "-");
                    cell.Value = cell.Value.ToString().Replace(ss, Scholdif).Replace("_", "-");
                }
            }
            int bt_row_c = -1, bt_column_c = -1;
            if (bt_row != -1 && bt_col != -1 && !string.IsNullOrEmpty(Biaoti2) && Biaoti2.Trim().Length != 0)
            {
                Cell cell = SpreadSheet.ActiveSheet.Cells[bt_row, bt_col];
                cell.Value = Biaoti2;
            }
            if (DQDM == "00")
            {
                Cell cell = SpreadSheet.ActiveSheet.Cells[0, 0];
                cell.Value = cell.Value.ToString().Replace("（地方）", "");
            }
            string prostr = "";

            //地区名称
            bt_column_c = datacolumn;
            // Only the column widths are set. No cell values are written, so the template body
            // stays as it was.
            SpreadSheet.ActiveSheet.Columns[bt_column_c].Width = 150;//增加地区名称所在列宽度
            bt_column_c++;
            SpreadSheet.ActiveSheet.Columns[bt_column_c].Width = 50;
            bt_column_c++;
            surplusColumn2 = 1;
            int surplusColumn3 = 0;
            while (true)
            {
                prostr = string.Format("f{0:D2}", surplusColumn2);
                // Without a data table, only the name and index column widths are set.
                if (ReadDatatable == null)
                {
                    break;
                }
                if (!ReadDatatable.Columns.Contains(prostr))
                {
                    break;
                }
                SpreadSheet.ActiveSheet.Columns[bt_column_c].Width = 150;
                bt_column_c++;
                surplusColumn2++;
                surplusColumn3++;
                if (surplusColumn3 == bodyStartColumn)
                {
                    surplusColumn3 = 0;

                    // Unlike in the fill, rank columns get their widths whenever surPlusRow is not
                    // zero, without checking SortReadDataTable.
                    if (surPlusRow != 0)
                    {
                        for (int index = 0; index < surPlusRow; index++)
                        {
                            SpreadSheet.ActiveSheet.Columns[bt_column_c].Width = 55;
                            bt_column_c++;
                        }
                    }
                }
            }

        }
        #endregion

        private static Regex schooldifRegex = new Regex("(\\d+_\\d+)");

    }


}
