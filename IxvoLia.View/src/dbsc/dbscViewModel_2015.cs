/*
 * A view model for a page that builds summary tables (综表), transcription tables (过录表) and analysis
 * tables (分析表) for a chosen region, with LoadPageIndex 0, 1 and 2 selecting which kind is shown.
 * Setting the region code looks up its level through IZbDataAccess, and that level and the page
 * decide which province, city and county level checkboxes can be used. The three grid commands
 * keep each row's checked flag and keep only one kind of table selected at a time. The OK command
 * gathers the checked table names into ZBDBName and starts a BackgroundWorker that checks the
 * input, clears data and runs a ZBDataBuild or FXBDataBuild. Progress comes back through
 * UpdatePro. The cancel command sets Cancelsign and DataBuild.CanGenerateData so that a running
 * build and its messages are cut short, then resets the page state.
 */
using IxvoLia.Configuration;
using IxvoLia.CustomControl;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Fxbinfor;
using IxvoLia.DataAccess.GlbInfo;
using IxvoLia.DataAccess.Zbinfor;
using IxvoLia.Model;
using Beldevo.Model._2015;
using ModelRegionInfo = IxvoLia.Model.ModelRegionInfo;
using ModelSchoolInfo = IxvoLia.Model.ModelSchoolInfo;
using IxvoLia.View.buildforms;
using GalaSoft.MvvmLight.Command;
using log4net;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;

namespace IxvoLia.View.dbsc
{
    /// <summary>
    /// 动态生成表页
    /// </summary>
    public class dbscViewModel_2015 : ViewModelBase
    {
        /// <summary>
        /// Each builder is held in a field for the length of a run so that
        /// DbscInforNoCmdHanlderExecute can detach UpdatePro from it and drop it while the worker
        /// is still running. The build code and the cancel code both set the field back to null
        /// when they finish.
        /// </summary>
        private ZBDataBuild signzb;   //综表单表生成对象
        private ZBDataBuild signglb;   //过录表生成对象
        private FXBDataBuild signfxb;//分析表生成对象
        private log4net.ILog log = LogManager.GetLogger(typeof(dbscViewModel_2015));
        /// <summary>
        /// Written by the cancel command on the UI thread and read by the worker thread. DoWork
        /// sets it to false when it starts, and the checks around each builder test it so that no
        /// success message is shown after a cancel.
        /// </summary>
        private bool Cancelsign;
        /// <summary>
        /// 进度提示信息
        /// </summary>
        private string _Propresscontent = string.Empty;
        /// <summary>
        /// 后台处理，当点击确定时开启后台线程，处理相应的操作
        /// </summary>        
        private BackgroundWorker RunningWorker;
        /// <summary>
        /// 显示过录表行业
        /// </summary>
        public event Action OnShowGLBPresentHandler;
        /// <summary>
        /// 显示过录表行业
        /// </summary>
        public RelayCommand CommandOnShowGLBPresent { get; set; }
        /// <summary>
        /// 绑定过录表显示行业指标
        /// </summary>
        private ObservableCollection<ModelGLBIndicator> _GLBIndicatorList;
        /// <summary>
        /// 绑定过录表显示行业指标
        /// </summary>
        public ObservableCollection<ModelGLBIndicator> GLBIndicatorList
        {
            get { return _GLBIndicatorList; }
            set { _GLBIndicatorList = value; this.RaisePropertyChanged("GLBIndicatorList"); }
        }
        /// <summary>
        /// 进度提示信息
        /// </summary>
        public string Propresscontent
        {
            get { return _Propresscontent; }
            set { _Propresscontent = value; this.RaisePropertyChanged("Propresscontent"); }
        }
        /// <summary>
        /// 进度条当前值
        /// </summary>
        private double _Propressbarvalue = 0;
        /// <summary>
        /// 进度条当前值
        /// </summary>
        public double Propressbarvalue
        {
            get { return _Propressbarvalue; }
            set { _Propressbarvalue = value; this.RaisePropertyChanged("Propressbarvalue"); }
        }
        /// <summary>
        /// 当前页页码
        /// </summary>
        private int _LoadPageIndex;
        /// <summary>
        /// 当前页页码
        /// </summary>
        public int LoadPageIndex
        {
            get { return _LoadPageIndex; }
            set
            {
                // The field is assigned before SetGuoLuJiCiControlEnableVisibe runs because that
                // method reads LoadPageIndex to decide whether the level checkboxes apply.
                // Changing the page also clears every selection and the collected table names, so
                // nothing picked on one page is carried over into a run on another page.
                _LoadPageIndex = value;
                this.SetGuoLuJiCiControlEnableVisibe(DQLevel);
                SelectedZBPos = -1;
                SelectedFXBPos = -1;
                SelectedGLBPos = -1;
                SelectedZBinfor = null;
                SelectedGLBinfor = null;
                SelectedFXBinfor = null;
                if (ZBDBName != null)
                { ZBDBName.Clear(); }
                this.RaisePropertyChanged("LoadPageIndex");
            }
        }
        /// <summary>
        /// Holds the level of the current region as returned by GetLevelNum. It starts at -2 until
        /// a region code is set. On page 2 a value of -2 matches none of the level branches in
        /// SetGuoLuJiCiControlEnableVisibe, so all three level checkboxes stay disabled.
        /// </summary>
        private int DQLevel = -2;
        /// <summary>
        /// 分析表选择模式，使用过录表选择模式的扩展方案或者是其他
        /// </summary>
        private DataGridSelectionMode _SelectFXBModel = DataGridSelectionMode.Extended;
        /// <summary>
        /// 分析表选择模式，使用过录表选择模式的扩展方案或者是其他
        /// </summary>
        public DataGridSelectionMode SelectFXBModel
        {
            get { return _SelectFXBModel; }
            set { _SelectFXBModel = value; this.RaisePropertyChanged("SelectFXBModel"); }
        }
        /// <summary>
        /// 综表选择模式，使用过录表选择模式的扩展方案或者是其他
        /// </summary>
        private DataGridSelectionMode _SelectZBModel = DataGridSelectionMode.Extended;
        /// <summary>
        /// 综表选择模式，使用过录表选择模式的扩展方案或者是其他
        /// </summary>
        public DataGridSelectionMode SelectZBModel
        {
            get { return _SelectZBModel; }
            set { _SelectZBModel = value; this.RaisePropertyChanged("SelectZBModel"); }
        }
        /// <summary>
        /// 过录选择模式，使用过录表选择模式的扩展方案或者是其他
        /// </summary>
        private DataGridSelectionMode _SelectGLBModel = DataGridSelectionMode.Extended;
        /// <summary>
        /// 过录选择模式，使用过录表选择模式的扩展方案或者是其他
        /// </summary>
        public DataGridSelectionMode SelectGLBModel
        {
            get { return _SelectGLBModel; }
            set { _SelectGLBModel = value; this.RaisePropertyChanged("SelectGLBModel"); }
        }
        /// <summary>
        /// 默认地区代码
        /// </summary>
        private string _DefaultDQDM;
        /// <summary>
        /// 默认地区代码
        /// </summary>
        public string DefaultDQDM
        {
            get { return _DefaultDQDM; }
            set { _DefaultDQDM = value; RaisePropertyChanged("DefaultDQDM"); }
        }
        /// <summary>
        /// 地区代码
        /// </summary>
        private string _DQDM;
        /// <summary>
        /// 地区代码
        /// </summary>
        public string DQDM
        {
            get { return _DQDM; }
            set
            {
                _DQDM = value;
                // DQLevel is looked up again each time the code changes, and the enabled and
                // checked state of the level controls is rebuilt from it at once. Because of this,
                // any checkbox choice the user made for the earlier region is lost.
                DQLevel = DALResolver.Instance.Resolve<IZbDataAccess>().GetLevelNum(DQDM);
                this.SetGuoLuJiCiControlEnableVisibe(DQLevel);

                this.RaisePropertyChanged("DQDM");
            }
        }
        /// <summary>
        /// 地区名称
        /// </summary>
        private string _DQMC;
        /// <summary>
        /// 地区名称
        /// </summary>
        public string DQMC
        {
            get { return _DQMC; }
            set { _DQMC = value; this.RaisePropertyChanged("DQMC"); }
        }
        /// <summary>
        /// 点击地区选择时触发的Action，用于加载选择地区列表页面
        /// </summary>
        public event Action AreaListCmdHandler;
        /// <summary>
        /// 点击通过输入地区名称或代码取得对应的地区名称或代码时触发的Action
        /// </summary>
        public RelayCommand<object> AreaListCmd { get; set; }
        /// <summary>
        /// 省级过录表是否可用
        /// </summary>
        private bool _ShengJGLEnabled = true;
        /// <summary>
        /// 省级过录表是否可用
        /// </summary>
        public bool ShengJGLEnabled
        {
            get { return _ShengJGLEnabled; }
            set { _ShengJGLEnabled = value; this.RaisePropertyChanged("ShengJGLEnabled"); }
        }
        /// <summary>
        /// 省级过录表是否被选中
        /// </summary>
        private bool _ShengJGLCheck = false;
        /// <summary>
        /// 省级过录表是否被选中
        /// </summary>
        public bool ShengJGLCheck
        {
            get { return _ShengJGLCheck; }
            set { _ShengJGLCheck = value; this.RaisePropertyChanged("ShengJGLCheck"); }
        }
        /// <summary>
        /// 市级过录表是否可用
        /// </summary>
        private bool _ShiJGLEnabled = true;
        /// <summary>
        /// 市级过录表是否可用
        /// </summary>
        public bool ShiJGLEnabled
        {
            get { return _ShiJGLEnabled; }
            set { _ShiJGLEnabled = value; this.RaisePropertyChanged("ShiJGLEnabled"); }
        }
        /// <summary>
        /// 市级过录表是否被选中
        /// </summary>
        private bool _ShiJGLCheck = false;
        /// <summary>
        /// 市级过录表是否被选中
        /// </summary>
        public bool ShiJGLCheck
        {
            get { return _ShiJGLCheck; }
            set { _ShiJGLCheck = value; this.RaisePropertyChanged("ShiJGLCheck"); }
        }
        /// <summary>
        /// 县级过录表是否可用
        /// </summary>
        private bool _XianJGLEnabled = true;
        /// <summary>
        /// 县级过录表是否可用
        /// </summary>
        public bool XianJGLEnabled
        {
            get { return _XianJGLEnabled; }
            set { _XianJGLEnabled = value; this.RaisePropertyChanged("XianJGLEnabled"); }
        }
        /// <summary>
        /// 县级过录表是否被选中
        /// </summary>
        private bool _XianJGLCheck = false;
        /// <summary>
        /// 县级过录表是否被选中
        /// </summary>
        public bool XianJGLCheck
        {
            get { return _XianJGLCheck; }
            set { _XianJGLCheck = value; this.RaisePropertyChanged("XianJGLCheck"); }
        }
        /// <summary>
        /// 分析表列表是否允许被点击
        /// </summary>
        private bool _FXBgridEnabled = true;
        /// <summary>
        /// 分析表列表是否允许被点击
        /// </summary>
        public bool FXBgridEnabled
        {
            get { return _FXBgridEnabled; }
            set { _FXBgridEnabled = value; this.RaisePropertyChanged("FXBgridEnabled"); }
        }
        /// <summary>
        /// 乡级过录表是否被选中
        /// </summary>
        private bool _XiangJCheck = false;
        /// <summary>
        /// 乡级过录表是否被选中
        /// </summary>
        public bool XiangJCheck
        {
            get { return _XiangJCheck; }
            set { _XiangJCheck = value; this.RaisePropertyChanged("XiangJCheck"); }
        }
        /// <summary>
        /// 乡级过录表是否可用
        /// </summary>
        private bool _XiangJEnable = true;
        /// <summary>
        /// 乡级过录表是否可用
        /// </summary>
        public bool XiangJEnabled
        {
            get { return _XiangJEnable; }
            set { _XiangJEnable = value; this.RaisePropertyChanged("XiangJEnabled"); }
        }
        /// <summary>
        /// 综表选择改变时触发的命令
        /// </summary>
        private RelayCommand<System.Windows.RoutedEventArgs> _SelectionZBChangedCmd;
        /// <summary>
        /// 综表选择改变时触发的命令
        /// </summary>
        public RelayCommand<System.Windows.RoutedEventArgs> SelectionZBChangedCmd
        {
            get { return _SelectionZBChangedCmd; }
            set { _SelectionZBChangedCmd = value; }
        }
        /// <summary>
        ///  过录表选择改变时触发的命令
        /// </summary>
        private RelayCommand<System.Windows.RoutedEventArgs> _SelectionGLBChangedCmd;
        /// <summary>
        ///  过录表选择改变时触发的命令
        /// </summary>
        public RelayCommand<System.Windows.RoutedEventArgs> SelectionGLBChangedCmd
        {
            get { return _SelectionGLBChangedCmd; }
            set { _SelectionGLBChangedCmd = value; }
        }
        /// <summary>
        /// 分析表选择改变时触发的命令
        /// </summary>
        private RelayCommand<System.Windows.RoutedEventArgs> _SelectionFXBChangedCmd;
        /// <summary>
        /// 分析表选择改变时触发的命令
        /// </summary>
        public RelayCommand<System.Windows.RoutedEventArgs> SelectionFXBChangedCmd
        {
            get { return _SelectionFXBChangedCmd; }
            set { _SelectionFXBChangedCmd = value; }
        }
        /// <summary>
        /// 点击Excel预览时触发的命令
        /// </summary>
        private RelayCommand<object> _PresentExcelCmd;
        /// <summary>
        /// 点击Excel预览时触发的命令
        /// </summary>
        public RelayCommand<object> PresentExcelCmd
        {
            get { return _PresentExcelCmd; }
            set { _PresentExcelCmd = value; }
        }
        /// <summary>
        /// 向导容器
        /// </summary>
        public MdiContainer Container { get; set; }
        /// <summary>
        /// 立即生成确定按钮点击之后触发的命令
        /// </summary>
        private RelayCommand<object> _DbscInforOKCmd;
        /// <summary>
        /// 立即生成确定按钮点击之后触发的命令
        /// </summary>
        public RelayCommand<object> DbscInforOKCmd
        {
            get { return _DbscInforOKCmd; }
            set { _DbscInforOKCmd = value; }
        }
        /// <summary>
        /// 立即生成取消按钮点击之后触发的命令
        /// </summary>
        private RelayCommand<object> _DbscInforNoCmd;
        /// <summary>
        /// 立即生成取消按钮点击之后触发的Action
        /// </summary>
        public Action DbscInforNoCmdHanlder;
        /// <summary>
        /// 立即生成取消按钮点击之后触发的命令
        /// </summary>
        public RelayCommand<object> DbscInforNoCmd
        {
            get { return _DbscInforNoCmd; }
            set { _DbscInforNoCmd = value; }
        }
        /// <summary>
        /// 分析表预览时候触发的事件
        /// </summary>
        public Action<string, string, string, string, bool, bool, bool> FXBPresentCmdHanlder;

        /// <summary>
        /// 指标预览时候触发的事件，（地区代码，指标代码，历史级别代码，倍数）
        /// </summary>
        public Action<string, string, string, double> ZBPresentCmdHanlder;

        /// <summary>
        /// 选择的综表数据
        /// </summary>
        private ModelZBInfo _SelectedZBinfor;
        /// <summary>
        /// 选择的综表数据
        /// </summary>
        public ModelZBInfo SelectedZBinfor
        {
            get { return _SelectedZBinfor; }
            set
            {
                _SelectedZBinfor = value;
                // The three selected-item properties exclude each other. Setting one to a non-null
                // value clears the other two. The cleared setters receive null, so they do not
                // cascade further and the recursion ends after one level. Setting a property to
                // null leaves the other two unchanged.
                if (value != null)
                {
                    if (SelectedGLBinfor != null)
                        SelectedGLBinfor = null;
                    if (SelectedFXBinfor != null)
                        SelectedFXBinfor = null;
                }
                this.RaisePropertyChanged("SelectedZBinfor");
            }
        }
        /// <summary>
        /// 选择的过录表数据
        /// </summary>
        private ModelGLBInfo _SelectedGLBinfor;
        /// <summary>
        /// 选择的过录表数据
        /// </summary>
        public ModelGLBInfo SelectedGLBinfor
        {
            get { return _SelectedGLBinfor; }
            set
            {
                _SelectedGLBinfor = value;
                if (value != null)
                {
                    if (SelectedZBinfor != null)
                        SelectedZBinfor = null;
                    if (SelectedFXBinfor != null)
                        SelectedFXBinfor = null;
                }
                this.RaisePropertyChanged("SelectedGLBinfor");
            }
        }
        /// <summary>
        /// 选择的分析表数据
        /// </summary>
        private ModelFXBInfo _SelectedFXBinfor;
        /// <summary>
        /// 选择的分析表数据
        /// </summary>
        public ModelFXBInfo SelectedFXBinfor
        {
            get { return _SelectedFXBinfor; }
            set
            {
                _SelectedFXBinfor = value;
                if (value != null)
                {
                    if (SelectedZBinfor != null)
                        SelectedZBinfor = null;
                    if (SelectedGLBinfor != null)
                        SelectedGLBinfor = null;
                }
                this.RaisePropertyChanged("SelectedFXBinfor");
            }
        }
        private int _SelectedZBPos = -1;
        /// <summary>
        /// 选择的综表数据
        /// </summary>
        public int SelectedZBPos
        {
            get { return _SelectedZBPos; }
            set
            {
                _SelectedZBPos = value;
                // Works the same way as the selected-item properties, with -1 as the empty value.
                // Setting one position to anything other than -1 resets the other two to -1, and
                // those nested calls pass -1, so they stop there.
                if (value != -1)
                {
                    if (SelectedGLBPos != -1)
                        SelectedGLBPos = -1;
                    if (SelectedFXBPos != -1)
                        SelectedFXBPos = -1;
                }
                this.RaisePropertyChanged("SelectedZBPos");
            }
        }
        private int _SelectedGLBPos = -1;
        /// <summary>
        /// 选择的过录表数据
        /// </summary>
        public int SelectedGLBPos
        {
            get { return _SelectedGLBPos; }
            set
            {
                _SelectedGLBPos = value;
                if (value != -1)
                {
                    if (SelectedZBPos != -1)
                        SelectedZBPos = -1;
                    if (SelectedFXBPos != -1)
                        SelectedFXBPos = -1;
                }
                this.RaisePropertyChanged("SelectedGLBPos");
            }
        }
        private int _SelectedFXBPos = -1;
        /// <summary>
        /// 选择的分析表数据
        /// </summary>
        public int SelectedFXBPos
        {
            get { return _SelectedFXBPos; }
            set
            {
                _SelectedFXBPos = value;
                if (value != -1)
                {
                    if (SelectedZBPos != -1)
                        SelectedZBPos = -1;
                    if (SelectedGLBPos != -1)
                        SelectedGLBPos = -1;
                }
                this.RaisePropertyChanged("SelectedFXBPos");
            }
        }
        /// <summary>
        /// 过录表数据源
        /// </summary>
        private ObservableCollection<ModelGLBInfo> _GLBSource;
        /// <summary>
        /// 过录表数据源
        /// </summary>
        public ObservableCollection<ModelGLBInfo> GLBSource
        {
            get { return _GLBSource; }
            set { _GLBSource = value; this.RaisePropertyChanged("GLBSource"); }
        }
        /// <summary>
        ///  分析表数据源
        /// </summary>
        private ObservableCollection<ModelFXBInfo> _FXBSource;
        /// <summary>
        ///  分析表数据源
        /// </summary>
        public ObservableCollection<ModelFXBInfo> FXBSource
        {
            get { return _FXBSource; }
            set { _FXBSource = value; this.RaisePropertyChanged("FXBSource"); }
        }
        /// <summary>
        /// 综表数据源
        /// </summary>
        private ObservableCollection<ModelZBInfo> _ZBSource;
        /// <summary>
        /// 综表数据源
        /// </summary>
        public ObservableCollection<ModelZBInfo> ZBSource
        {
            get { return _ZBSource; }
            set { _ZBSource = value; this.RaisePropertyChanged("ZBSource"); }
        }
        /// <summary>
        /// 正在加载综表读取提示信息
        /// </summary>
        private bool _IsLoadingZBVisible;
        /// <summary>
        /// 正在加载综表读取提示信息
        /// </summary>
        public bool IsLoadingZBVisible
        {
            get { return _IsLoadingZBVisible; }
            set
            {
                _IsLoadingZBVisible = value;
                // When the overlay is shown, the wait text goes back to "正在处理...". Any code that
                // wants different text has to set LoadingWaitZBContent after it sets this property
                // to true, or the text it set is overwritten.
                this.RaisePropertyChanged("IsLoadingZBVisible"); if (value)
                { LoadingWaitZBContent = "正在处理..."; }
            }
        }
        private string _LoadingWaitZBContent = "正在处理...";
        /// <summary>
        /// 正在加载综表读取提示信息
        /// </summary>
        public string LoadingWaitZBContent
        {
            get { return _LoadingWaitZBContent; }
            set
            {
                _LoadingWaitZBContent = value; this.RaisePropertyChanged("LoadingWaitZBContent");
            }
        }
        /// <summary>
        /// 选择的综表名集合
        /// </summary>
        private List<string> ZBDBName;

        /// <summary>
        /// 构造函数
        /// </summary>
        public dbscViewModel_2015()
        {
            // Every bindable command is tied to a private execute method here. The view raises the
            // plain Action handlers (AreaListCmdHandler, ZBPresentCmdHanlder,
            // FXBPresentCmdHanlder, DbscInforNoCmdHanlder and OnShowGLBPresentHandler) only after
            // it has subscribed to them. Each execute method checks its handler for null first.
            this.CommandOnShowGLBPresent = new RelayCommand(OnShowGLBPresent);
            this.AreaListCmd = new RelayCommand<object>(this.AreaListCmdExecute);
            this.DbscInforOKCmd = new RelayCommand<object>(this.DbscInforOKCmdHanlderExecute);
            this.DbscInforNoCmd = new RelayCommand<object>(this.DbscInforNoCmdHanlderExecute);
            this.PresentExcelCmd = new RelayCommand<object>(this.PresentExcelCmdExecute);
            this.SelectionZBChangedCmd = new RelayCommand<System.Windows.RoutedEventArgs>(this.SelectionZBChangedCmdExecute);
            this.SelectionGLBChangedCmd = new RelayCommand<System.Windows.RoutedEventArgs>(this.SelectionGLBChangedCmdExecute);
            this.SelectionFXBChangedCmd = new RelayCommand<System.Windows.RoutedEventArgs>(this.SelectionFXBChangedCmdExecute);
        }
        /// <summary>
        /// 单表初始化数据
        /// </summary>
        public void InitData()
        {
            // Resets the page to its starting state. The region comes from the logged-in account
            // when there is one. Setting DQDM looks up its level and turns on level checkboxes,
            // but the lines that follow turn all of them off again. XiangJCheck is not changed
            // here.
            Propresscontent = string.Empty;
            Propressbarvalue = 0;
            if (UserContext.Instance != null && UserContext.Instance.Account != null)
            {
                this.DQDM = UserContext.Instance.Account.DQDM;
            }
            // These lines run after the DQDM setter, so every level checkbox stays disabled until
            // the region or the page index changes and SetGuoLuJiCiControlEnableVisibe runs again.
            this.ShengJGLEnabled = false;
            this.ShiJGLEnabled = false;
            this.XianJGLEnabled = false;
            this.XiangJEnabled = false;
            this.ShengJGLCheck = false;
            this.ShiJGLCheck = false;
            this.XianJGLCheck = false;
            SelectedZBPos = -1;
            SelectedFXBPos = -1;
            SelectedGLBPos = -1;
            SelectedZBinfor = null;
            SelectedGLBinfor = null;
            SelectedFXBinfor = null;
            // The three grid sources are loaded again on each call. The selection handlers and the
            // OK command index straight into these collections, so InitData has to run before
            // those commands are used.
            ZBSource = DALResolver.Instance.Resolve<IZbDataAccess>().SelectDBSC();
            FXBSource = DALResolver.Instance.Resolve<IFxbDataAccess>().Select();
            GLBSource = DALResolver.Instance.Resolve<IDALGlbInfo>().SelectGlbHeJiZhuBiao();
            this.IsLoadingZBVisible = false;
            if (ZBDBName != null)
            { ZBDBName.Clear(); }
        }
        /// <summary>
        /// 设置过录级次的相关控件
        /// </summary>
        /// <param name="diquLevel"></param>
        private void SetGuoLuJiCiControlEnableVisibe(int diquLevel)
        {
            // Every level control starts out disabled and unchecked, and then only the
            // combinations allowed for this level are turned back on. A level that matches no
            // branch leaves everything off.
            this.ShengJGLEnabled = false;
            this.ShiJGLEnabled = false;
            this.XianJGLEnabled = false;
            this.ShengJGLCheck = false;
            this.ShiJGLCheck = false;
            this.XianJGLCheck = false;
            // The analysis grid can be clicked only for levels below 3. With the starting value -2
            // it is enabled, and for level 3 or higher it is disabled.
            if (diquLevel < 3)
            {
                FXBgridEnabled = true;
            }
            else
            {
                FXBgridEnabled = false;
            }
            // The level checkboxes only apply to the analysis page. On that page the county box is
            // checked by default, and higher levels are unlocked step by step. Level 0 or -1
            // enables province, city and county, level 1 enables city and county, and level 2
            // enables county only.
            if (LoadPageIndex == 2)
            {
                this.XiangJEnabled = true;
                if (diquLevel == 0 || diquLevel == -1)
                {
                    this.ShengJGLEnabled = true;
                    this.ShiJGLEnabled = true;
                    this.XianJGLEnabled = true;
                    this.ShengJGLCheck = false;
                    this.ShiJGLCheck = false;
                    this.XianJGLCheck = true;
                    return;
                }
                else if (diquLevel == 1)
                {
                    this.ShengJGLEnabled = false;
                    this.ShiJGLEnabled = true;
                    this.XianJGLEnabled = true;
                    this.ShengJGLCheck = false;
                    this.ShiJGLCheck = false;
                    this.XianJGLCheck = true;
                    return;
                }
                else if (diquLevel == 2)
                {
                    this.ShengJGLEnabled = false;
                    this.ShiJGLEnabled = false;
                    this.XianJGLEnabled = true;
                    this.ShengJGLCheck = false;
                    this.ShiJGLCheck = false;
                    this.XianJGLCheck = true;
                    return;
                }
            }
            else
            {
                // On every page other than 2 the 乡级 checkbox is disabled. The other level
                // checkboxes were already turned off at the top of this method.
                this.XiangJEnabled = false;
            }
        }

        public void SetDataByRegionInfo(object obj, ModelRegionInfo regionInfo)
        {
            // A null region is ignored and the current code and name stay as they are. Setting
            // DQDM also recomputes DQLevel and the level checkboxes, the same as typing a new code
            // would.
            if (regionInfo == null)
                return;
            this.DQDM = regionInfo.DQDM;
            this.DQMC = regionInfo.DQMC;
        }

        /// <summary>
        /// 综表选择改变时触发的命令执行
        /// </summary>
        /// <param name="obj"></param>
        private void SelectionZBChangedCmdExecute(System.Windows.RoutedEventArgs args)
        {
            // Only selection events raised by a DataGridExtend are handled. Events from other
            // sources leave all checked flags as they are.
            DataGridExtend grid = args.Source as DataGridExtend;
            if (grid == null)
                return;
            if (SelectZBModel == DataGridSelectionMode.Extended)
            {
                // Extended mode clears the checked flags of the other two grids. This is how a
                // check on one kind of table removes checks on the others, because the OK command
                // takes names from the first grid that has any checked rows.
                if (ZBDBName == null)
                    ZBDBName = new List<string>();
                else
                    ZBDBName.Clear();

                for (int i = 0; i < FXBSource.Count; i++)
                    FXBSource[i].FXBSingleChecked = false;

                for (int i = 0; i < GLBSource.Count; i++)
                    GLBSource[i].GLBSingleChecked = false;

                //选中改变快捷方式
                for (int i = 0; i < grid.SelectedItems.Count; i++)
                {
                    // Each selection change flips the checked flag of every row selected at that
                    // moment. The checked set therefore builds up over several clicks instead of
                    // copying the grid's selection. For example, a row selected twice in a row
                    // ends up unchecked again.
                    ModelZBInfo zb = grid.SelectedItems[i] as ModelZBInfo;
                    if (zb == null)
                        continue;
                    if (!zb.ZBSingleChecked)
                    {
                        zb.ZBSingleChecked = true;
                    }
                    else
                        zb.ZBSingleChecked = false;
                }
            }
            else if (SelectZBModel == DataGridSelectionMode.Single)
            {
                // In single mode the checked flags of all three grids are cleared, and then
                // exactly the rows currently selected are checked, so the checked set copies the
                // selection.
                for (int i = 0; i < ZBSource.Count; i++)
                    ZBSource[i].ZBSingleChecked = false;
                for (int i = 0; i < FXBSource.Count; i++)
                    FXBSource[i].FXBSingleChecked = false;
                for (int i = 0; i < GLBSource.Count; i++)
                    GLBSource[i].GLBSingleChecked = false;
                //选中改变快捷方式
                for (int i = 0; i < grid.SelectedItems.Count; i++)
                {
                    (grid.SelectedItems[i] as ModelZBInfo).ZBSingleChecked = true;
                }
            }

        }
        /// <summary>
        /// 过录表选择改变时触发的命令执行
        /// </summary>
        /// <param name="obj"></param>
        private void SelectionGLBChangedCmdExecute(System.Windows.RoutedEventArgs args)
        {
            DataGridExtend grid = args.Source as DataGridExtend;
            if (grid == null)
                return;
            if (SelectGLBModel == DataGridSelectionMode.Extended)
            {
                if (ZBDBName == null)
                    ZBDBName = new List<string>();
                else
                    ZBDBName.Clear();

                for (int i = 0; i < ZBSource.Count; i++)
                    ZBSource[i].ZBSingleChecked = false;

                for (int i = 0; i < FXBSource.Count; i++)
                    FXBSource[i].FXBSingleChecked = false;

                //选中改变快捷方式
                for (int i = 0; i < grid.SelectedItems.Count; i++)
                {
                    ModelGLBInfo glb = grid.SelectedItems[i] as ModelGLBInfo;
                    if (glb == null)
                        continue;
                    if (!glb.GLBSingleChecked)
                    {
                        // The table name is recorded in lower case so it matches the names the OK
                        // command collects. The OK command clears ZBDBName and rebuilds it from
                        // the checked flags, so this list only lasts until the next run starts.
                        ZBDBName.Add(glb.TableName.ToLower());
                        glb.GLBSingleChecked = true;
                    }
                    else
                        glb.GLBSingleChecked = false;
                }
            }
            else if (SelectGLBModel == DataGridSelectionMode.Single)
            {
                //选中改变快捷方式
                for (int i = 0; i < ZBSource.Count; i++)
                    ZBSource[i].ZBSingleChecked = false;
                for (int i = 0; i < FXBSource.Count; i++)
                    FXBSource[i].FXBSingleChecked = false;
                for (int i = 0; i < GLBSource.Count; i++)
                    GLBSource[i].GLBSingleChecked = false;

                for (int i = 0; i < grid.SelectedItems.Count; i++)
                {
                    (grid.SelectedItems[i] as ModelGLBInfo).GLBSingleChecked = true;
                }

            }
        }
        /// <summary>
        /// 分析表选择改变时触发的命令
        /// </summary>
        /// <param name="args"></param>
        private void SelectionFXBChangedCmdExecute(System.Windows.RoutedEventArgs args)
        {
            DataGridExtend grid = args.Source as DataGridExtend;
            if (grid == null)
                return;
            if (SelectFXBModel == DataGridSelectionMode.Extended)
            {
                if (ZBDBName == null)
                    ZBDBName = new List<string>();
                else
                    ZBDBName.Clear();

                for (int i = 0; i < ZBSource.Count; i++)
                    ZBSource[i].ZBSingleChecked = false;

                for (int i = 0; i < GLBSource.Count; i++)
                    GLBSource[i].GLBSingleChecked = false;
                //选中改变快捷方式
                for (int i = 0; i < grid.SelectedItems.Count; i++)
                {
                    ModelFXBInfo fxb = grid.SelectedItems[i] as ModelFXBInfo;
                    if (fxb == null)
                        continue;
                    // The lower-cased name of each selected row is added before its checked flag
                    // is flipped. ZBDBName is emptied and filled again from the checked flags when
                    // OK is clicked.
                    ZBDBName.Add(fxb.TableName.ToLower());
                    if (!fxb.FXBSingleChecked)
                    {
                        fxb.FXBSingleChecked = true;
                    }
                    else
                        fxb.FXBSingleChecked = false;


                }
            }
            else if (SelectFXBModel == DataGridSelectionMode.Single)
            {
                //选中改变快捷方式
                for (int i = 0; i < FXBSource.Count; i++)
                    FXBSource[i].FXBSingleChecked = false;
                for (int i = 0; i < ZBSource.Count; i++)
                    ZBSource[i].ZBSingleChecked = false;
                for (int i = 0; i < GLBSource.Count; i++)
                    GLBSource[i].GLBSingleChecked = false;


                for (int i = 0; i < grid.SelectedItems.Count; i++)
                {
                    (grid.SelectedItems[i] as ModelFXBInfo).FXBSingleChecked = true;
                }
            }
        }
        /// <summary>
        /// 调用执行过录表加载
        /// </summary>
        private void OnShowGLBPresent()
        {
            if (OnShowGLBPresentHandler != null)
                OnShowGLBPresentHandler();
        }
        /// <summary>
        /// Excel预览命令执行
        /// </summary>
        /// <param name="obj"></param>
        private void PresentExcelCmdExecute(object ob)
        {

            // Preview only runs when at least one grid is in single selection mode. In extended
            // mode nothing happens and no message is shown. CheckData has to pass first, which
            // guarantees a region code, a region name and a selected item for the current page.
            if (SelectZBModel == DataGridSelectionMode.Single || SelectFXBModel == DataGridSelectionMode.Single || SelectGLBModel == DataGridSelectionMode.Single)
            {
                bool result = CheckData();
                if (!result)
                    return;
                switch (LoadPageIndex)
                {
                    case 0:
                        //如果是综表预览
                        if (SelectedZBinfor != null)
                        {
                            if (ZBPresentCmdHanlder != null)
                            {
                                // The arguments are the region code, the table name, the history
                                // level code as text and the fixed multiplier 0.001, in the order
                                // given by the handler's own comment.
                                ZBPresentCmdHanlder(this.DQDM, SelectedZBinfor.TableName, _SelectedZBinfor.LSJBDM.ToString(), 0.001);
                            }
                            return;
                        }
                        break;
                    //过录表预览功能暂时屏蔽
                    case 1:
                        // On the transcription page the command returns without showing a preview
                        // when a table and a level are both chosen. Otherwise control falls
                        // through to the selection error message.
                        if (SelectedGLBinfor != null && (ShengJGLCheck || ShiJGLCheck || XianJGLCheck))
                        {
                            return;
                        }
                        break;
                    case 2:
                        //Excel引擎注册码更新后，分析表预览功能开启
                        if (SelectedFXBinfor != null && (ShengJGLCheck || ShiJGLCheck || XianJGLCheck))
                        {
                            if (this.FXBPresentCmdHanlder != null)
                            {
                                // Table names whose second character is '4', '6' or '8' are split
                                // into a short name and the rest. For example "X412F" gives
                                // tablename "F4F" and fxbtable "412", and "X41" gives "F4" and
                                // "41". Any other name is passed whole, with empty fxbtable and
                                // title. The name needs at least two characters.
                                string tablename = string.Empty;
                                string fxbtable = string.Empty;
                                string title = string.Empty;
                                //原始表取原始表的表名，国过表和乡级表取xls_gl_***的前5个字符
                                if (SelectedFXBinfor.TableName[1] == '4'
                                    //二次处理
                                    || SelectedFXBinfor.TableName[1] == '6'
                                    //地区级汇率比较表
                                    || SelectedFXBinfor.TableName[1] == '8')
                                {
                                    title = SelectedFXBinfor.BIAOTI2;
                                    // A trailing 'F' or 'f' adds an "F" suffix to the short name,
                                    // and that last character is left out of fxbtable because
                                    // Substring(1, Length - 2) also drops it.
                                    if (SelectedFXBinfor.TableName[SelectedFXBinfor.TableName.Length - 1] == 'F' || SelectedFXBinfor.TableName[SelectedFXBinfor.TableName.Length - 1] == 'f')
                                    {
                                        tablename = "F" + SelectedFXBinfor.TableName[1] + "F";
                                        fxbtable = SelectedFXBinfor.TableName.Substring(1, SelectedFXBinfor.TableName.Length - 2);

                                    }
                                    else
                                    {
                                        tablename = "F" + SelectedFXBinfor.TableName[1];
                                        fxbtable = SelectedFXBinfor.TableName.Substring(1, SelectedFXBinfor.TableName.Length - 1);
                                    }
                                }
                                else
                                    tablename = SelectedFXBinfor.TableName;
                                this.FXBPresentCmdHanlder(this.DQDM, tablename, fxbtable, title, ShengJGLCheck, ShiJGLCheck, XianJGLCheck);
                            }
                            return;
                        }
                        break;
                    default:
                        break;
                }
                // Reached whenever no case above returned. Examples are the analysis page with no
                // level checked, the transcription page without a level, or a page index outside 0
                // to 2.
                System.Windows.MessageBox.Show("表项选择出错！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }

        }
        /// <summary>
        /// 多线程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RunningWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The flag is cleared at the start of every run so that a cancel from an earlier
                // run does not hold back this run's builder or messages.
                Cancelsign = false;
                //验证综表是否单个选择
                switch (LoadPageIndex)
                {
                    case 0:
                        // A page whose grid is in single selection mode is for preview only.
                        // Asking to generate there stops with a "cannot generate again" message
                        // before any data is touched.
                        if (SelectZBModel == DataGridSelectionMode.Single)
                        {
                            System.Windows.MessageBox.Show("综表不能重复生成！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                            return;
                        }
                        break;
                    case 1:
                        if (SelectGLBModel == DataGridSelectionMode.Single)
                        {
                            System.Windows.MessageBox.Show("过录表不能重复生成！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                            return;
                        }
                        break;
                    case 2:
                        if (SelectFXBModel == DataGridSelectionMode.Single)
                        {
                            System.Windows.MessageBox.Show("分析表不能重复生成！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                            return;
                        }
                        break;
                }
                // Besides the region code and name, generation needs a selected item on the
                // current page. The checked flags alone are not enough. The name list also has to
                // be non-empty, or the run stops with "表未选择".
                bool result = CheckData();
                if (!result)
                    return;
                if (ZBDBName.Count == 0)
                {
                    System.Windows.MessageBox.Show("表未选择！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
                // The overlay is shown before the wait text is changed, because the
                // IsLoadingZBVisible setter resets the text. Clearing data runs first, under the
                // "正在初始化..." text.
                this.IsLoadingZBVisible = true;
                LoadingWaitZBContent = "正在初始化...";
                DeleteData(DQDM, ZBDBName);
                LoadingWaitZBContent = "正在处理...";



                if (LoadPageIndex == 0)
                {

                    if (!Cancelsign)
                    {
                        IsLoadingZBVisible = true;
                        signzb = new IxvoLia.View.buildforms.ZBDataBuild();
                        signzb.updatepro += UpdatePro;
                        // When z8_2 or z10 is requested and z1 is not in the list, z1 is added to
                        // the list, so that z1 is built in the same run.
                        if ((ZBDBName.Contains("z8_2") || ZBDBName.Contains("z10")) && !ZBDBName.Contains("z1"))
                            ZBDBName.Add("z1");
                        // BuildData returning true with no successfully built tables is reported
                        // as "base table has no data". Returning false is reported as a general
                        // failure. Both failure messages are held back when Cancelsign is set or
                        // DataBuild.CanGenerateData has been cleared by a cancel.
                        if (signzb.BuildData(DQDM, ZBDBName))
                        {
                            if (signzb != null && signzb.buildSuccessTableNames != null && signzb.buildSuccessTableNames.Count > 0)
                            {
                                if (!Cancelsign)
                                {
                                    System.Windows.MessageBox.Show("综表生成完成，请在报表查询中查看！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                                }
                            }
                            else
                            {
                                if (!Cancelsign && DataBuild.CanGenerateData)
                                {
                                    System.Windows.MessageBox.Show("综表生成失败，基表无数据！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                                }
                            }
                        }
                        else
                        {
                            if (!Cancelsign && DataBuild.CanGenerateData)
                            {
                                System.Windows.MessageBox.Show("综表生成失败！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                            }
                        }
                        // After each build, whatever its result, the progress text, the progress
                        // bar and the overlay are reset and the builder is detached from
                        // UpdatePro. This keeps a later run from receiving progress events from
                        // this one.
                        Propresscontent = string.Empty;
                        Propressbarvalue = 0;
                        this.IsLoadingZBVisible = false;
                        if (signzb != null)
                        {
                            signzb.updatepro -= UpdatePro;
                            signzb = null;
                        }
                    }



                }
                else if (LoadPageIndex == 1)
                {
                    if (!Cancelsign)
                    {
                        IsLoadingZBVisible = true;
                        signglb = new IxvoLia.View.buildforms.ZBDataBuild();
                        signglb.updatepro += UpdatePro;
                        if (signglb.BuildData(DQDM, ZBDBName))
                        {
                            if (signglb != null && signglb.buildSuccessTableNames != null && signglb.buildSuccessTableNames.Count > 0)
                            {
                                if (!Cancelsign)
                                {
                                    System.Windows.MessageBox.Show("过录表生成完成，请在报表查询中查看！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                                }
                            }
                            else
                            {
                                if (!Cancelsign && DataBuild.CanGenerateData)
                                {
                                    System.Windows.MessageBox.Show("过录表生成失败，基表无数据！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                                }
                            }
                        }
                        else
                        {
                            if (!Cancelsign && DataBuild.CanGenerateData)
                            {
                                System.Windows.MessageBox.Show("过录表生成失败！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                            }
                        }
                        Propresscontent = string.Empty;
                        Propressbarvalue = 0;
                        this.IsLoadingZBVisible = false;
                        if (signglb != null)
                        {
                            signglb.updatepro -= UpdatePro;
                            signglb = null;
                        }
                    }
                }
                else if (LoadPageIndex == 2)
                {
                    if (!Cancelsign)
                    {
                        IsLoadingZBVisible = true;
                        signfxb = new IxvoLia.View.buildforms.FXBDataBuild();
                        signfxb.updatepro += UpdatePro;
                        //根据过录级次判断，过录级次需要保留2级。
                        int level = GetGuoLuJiCi();
                        // The level is set before BuildData and is passed as text: 0 for province,
                        // 1 for city and 2 for county, as worked out by GetGuoLuJiCi.
                        signfxb.SetGLLevel(level.ToString());

                        //生成
                        if (signfxb.BuildData(DQDM, ZBDBName))
                        {
                            if (signfxb != null && signfxb.buildSuccessTableNames != null && signfxb.buildSuccessTableNames.Count > 0)
                            {
                                if (!Cancelsign && !Cancelsign)
                                {
                                    System.Windows.MessageBox.Show("分析表生成完成，请在报表查询中查看！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                                }
                            }
                            else
                            {
                                if (!Cancelsign && DataBuild.CanGenerateData)
                                {
                                    System.Windows.MessageBox.Show("分析表生成失败！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                                }
                            }
                        }
                        else
                        {
                            if (!Cancelsign && DataBuild.CanGenerateData)
                            {
                                System.Windows.MessageBox.Show("分析表生成失败！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                            }
                        }
                        Propresscontent = string.Empty;
                        Propressbarvalue = 0;
                        IsLoadingZBVisible = false;
                        if (signfxb != null)
                        {
                            signfxb.updatepro -= UpdatePro;
                            signfxb = null;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any exception from the checks, the clearing step or a builder is logged and
                // shown as one generic error, and the overlay is hidden. The builder fields and
                // the progress values are not reset on this path.
                log.Error("单表生成出错", ex);
                System.Windows.MessageBox.Show("单表生成出错", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                this.IsLoadingZBVisible = false;
            }
        }

        private int GetGuoLuJiCi()
        {
            // Starts from county level 2. The city checkbox takes priority over the province
            // checkbox. With both checked the result is 1, with only province checked it is 0, and
            // with neither checked it is 2.
            int liucijie = 2;
            if (ShiJGLCheck)
                liucijie = 1;
            else if (ShengJGLCheck)
                liucijie = 0;
            return liucijie;
        }



        private void DeleteTableNameAdd(List<string> DeleteTableName, string dbname, bool addsi = true)
        {
            // With addsi true a name is added only if it is not already in the list. With addsi
            // false it is added every time, so the same name can appear more than once.
            if (addsi)
            {
                if (!DeleteTableName.Contains(dbname))
                {
                    DeleteTableName.Add(dbname);
                }
            }
            else
            {
                DeleteTableName.Add(dbname);
            }
        }
        /// <summary>
        /// 清空历史统计源表中的数据
        /// </summary>
        private void JYBJZSC()
        {
            // Tables are truncated only on the analysis page and only when JUDGE returns true. A
            // failed truncate shows a message but does not stop the generation that follows.
            if (LoadPageIndex == 2)
            {
                if (DALResolver.Instance.Resolve<IZbDataAccess>().JUDGE())
                {
                    if (!DALResolver.Instance.Resolve<IZbDataAccess>().TruncatezfxbTables())
                    {
                        System.Windows.MessageBox.Show("清理数据库出现错误");
                    }
                }
            }
        }
        /// <summary>
        /// 清空表数据
        /// </summary>
        /// <param name="analysis_type"></param>
        private void DeleteData(string dqdm_in, List<string> DBName)
        {
            // Clearing here consists only of the JYBJZSC call, so data is removed only on the
            // analysis page and only when JUDGE returns true.
            JYBJZSC();


        }
        /// <summary>
        /// 立即生成确定按钮点击之后执行的命令
        /// </summary>
        /// <param name="obj"></param>
        private void DbscInforOKCmdHanlderExecute(object ob)
        {
            // A click while a run is in progress is ignored. The worker field stays set until
            // RunWorkerCompleted releases it, so the completion handler is what lets a later click
            // start a new run.
            if (RunningWorker != null && RunningWorker.IsBusy)
                return;
            // Turns generation back on, because a cancel clears this static flag and it would
            // otherwise stay off for every later run.
            DataBuild.CanGenerateData = true;
            if (ZBDBName == null)
                ZBDBName = new List<string>();
            else
                ZBDBName.Clear();

            // Names are collected from one grid only, in the order summary, analysis,
            // transcription. A later grid is read only when the earlier ones have no checked rows,
            // so the list holds just one kind of table.
            for (int i = 0; i < ZBSource.Count; i++)
            {
                if (ZBSource[i].ZBSingleChecked)
                    ZBDBName.Add(ZBSource[i].TableName.ToLower());
            }
            if (ZBDBName.Count == 0)
            {
                for (int i = 0; i < FXBSource.Count; i++)
                {
                    if (FXBSource[i].FXBSingleChecked)
                        ZBDBName.Add(FXBSource[i].TableName.ToLower());
                }
            }
            if (ZBDBName.Count == 0)
            {
                for (int i = 0; i < GLBSource.Count; i++)
                {
                    if (GLBSource[i].GLBSingleChecked)
                        ZBDBName.Add(GLBSource[i].TableName.ToLower());
                }
            }
            // A new worker is created for every run. DoWork runs off the UI thread, and both
            // handlers are removed again when it completes or is released by a cancel.
            RunningWorker = new BackgroundWorker();
            RunningWorker.WorkerSupportsCancellation = true;
            RunningWorker.DoWork += new DoWorkEventHandler(RunningWorker_DoWork);
            RunningWorker.RunWorkerCompleted += RunningWorker_RunWorkerCompleted;
            RunningWorker.RunWorkerAsync();
        }
        /// <summary>
        /// UI控制线程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RunningWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs once the worker finishes. It detaches both handlers, disposes the worker and
            // clears the field, which is what allows the OK command to start another run.
            this.RunningWorker.RunWorkerCompleted -= RunningWorker_RunWorkerCompleted;
            this.RunningWorker.DoWork -= RunningWorker_DoWork;
            this.RunningWorker.Dispose();
            this.RunningWorker = null;
        }
        /// <summary>
        /// 更新进度条
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="progressbar"></param>
        /// <param name="msg"></param>
        private void UpdatePro(string arg1, double arg2, double arg3, double arg4)
        {
            Propresscontent = arg1;
            // arg2 is a fraction that becomes a percentage, and arg3 and arg4 are put in front of
            // the message. For example ("z1", 0.5, 3, 10) sets the bar to 50 and the text to
            // "3/10z1".
            Propressbarvalue = arg2 * 100;
            Propresscontent = arg3 + "/" + arg4 + Propresscontent;
        }
        /// <summary>
        /// 立即生成取消按钮点击之后执行的命令
        /// </summary>
        /// <param name="obj"></param>
        private void DbscInforNoCmdHanlderExecute(object ob)
        {
            try
            {
                // These two flags are set before anything else, so a running build and the
                // worker's message checks see the cancel even if the cleanup below throws.
                DataBuild.CanGenerateData = false;
                Cancelsign = true;
                // The reset below happens only when a worker exists. After a finished run the
                // completion handler has already cleared the field, so a cancel then only sets the
                // two flags and does not call DbscInforNoCmdHanlder.
                if (RunningWorker != null)
                {
                    // CancelAsync only requests cancellation. A busy worker is kept so the OK
                    // command ignores clicks until its completion handler releases it. The builder
                    // already running is stopped only through DataBuild.CanGenerateData.
                    RunningWorker.CancelAsync();
                    if (!RunningWorker.IsBusy)
                    {
                        this.RunningWorker.RunWorkerCompleted -= RunningWorker_RunWorkerCompleted;
                        this.RunningWorker.DoWork -= RunningWorker_DoWork;
                        RunningWorker.Dispose();
                        RunningWorker = null;
                    }
                    // The builders are detached so no more progress reaches the page. The worker's
                    // own cleanup finds these fields null and skips the detach.
                    if (signzb != null)
                    {
                        signzb.updatepro -= UpdatePro;
                        signzb = null;
                    }
                    if (signglb != null)
                    {
                        signglb.updatepro -= UpdatePro;
                        signglb = null;
                    }
                    if (signfxb != null)
                    {
                        signfxb.updatepro -= UpdatePro;
                        signfxb = null;
                    }
                    IsLoadingZBVisible = false;
                    if (ZBDBName != null)
                    { ZBDBName.Clear(); }
                    // Each selected row's checked flag is cleared before the selection is dropped,
                    // so the next OK does not pick up the cancelled tables.
                    if (SelectedZBinfor != null)
                    {
                        SelectedZBinfor.ZBSingleChecked = false;
                        SelectedZBinfor = null;

                    }
                    if (SelectedGLBinfor != null)
                    {
                        SelectedGLBinfor.GLBSingleChecked = false;
                        SelectedGLBinfor = null;
                    }
                    if (SelectedFXBinfor != null)
                    {
                        SelectedFXBinfor.FXBSingleChecked = false;
                        SelectedFXBinfor = null;

                    }
                    SelectedZBPos = -1;
                    SelectedFXBPos = -1;
                    SelectedGLBPos = -1;
                    Propresscontent = string.Empty;
                    Propressbarvalue = 0;

                    // The view's cancel action runs last, after the page has been reset.
                    if (this.DbscInforNoCmdHanlder != null)
                    {
                        DbscInforNoCmdHanlder();
                    }
                }
            }
            catch (System.Exception ex)
            {
                log.Error("单表生成取消出错", ex);
                System.Windows.MessageBox.Show("单表生成取消出错");
            }
        }
        /// <summary>
        /// 点击地区选择时执行的命令
        /// </summary>
        /// <param name="obj"></param>
        private void AreaListCmdExecute(object ob)
        {
            if (this.AreaListCmdHandler != null)
            {
                this.AreaListCmdHandler();
            }
        }

        /// <summary>
        /// 校验是否选择和输入数据
        /// </summary>
        /// <returns></returns>
        private bool CheckData()
        {
            // Each check shows its own message and stops at the first failure. A code or name made
            // only of spaces counts as empty.
            if (DQDM == null || DQDM.Trim().Length == 0)
            {
                System.Windows.MessageBox.Show("地区代码为空！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk); return false;
            }
            if (DQMC == null || DQMC.Trim().Length == 0)
            {
                System.Windows.MessageBox.Show("地区名称为空！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk); return false;
            }
            // The current page must have its own kind of item selected. A page index outside 0 to
            // 2 passes this check.
            switch (LoadPageIndex)
            {
                case 0:
                    if (SelectedZBinfor == null)
                    {
                        System.Windows.MessageBox.Show("综表未选择！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        return false;
                    }
                    break;
                case 1: if (SelectedGLBinfor == null)
                    {
                        System.Windows.MessageBox.Show("过录表未选择！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        return false;
                    }

                    break;
                case 2: if (SelectedFXBinfor == null)
                    {
                        System.Windows.MessageBox.Show("分析表未选择！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        return false;
                    }
                    break;
                default:
                    break;
            }
            return true;
        }
    }
}
