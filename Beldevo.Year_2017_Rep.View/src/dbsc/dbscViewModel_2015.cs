/*
 * Lets the user pick tables from three grids (summary, transcription and analysis, shown at
 * LoadPageIndex 0, 1 and 2), preview one, or generate the checked ones for a region on a
 * background thread. InitData loads the row sources through DALResolver, and the DQDM setter looks
 * up the region level that decides which transcription level boxes are enabled and checked. The OK
 * command collects the lower-cased names of the current tab's checked rows into ZBDBName and
 * starts a BackgroundWorker, whose DoWork validates, clears analysis tables and runs ZBDataBuild
 * or FXBDataBuild, reporting through UpdatePro. Cancelling works only through Cancelsign and the
 * static DataBuild.CanGenerateData flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using IxvoLia.Unity;
using IxvoLia.Model;
using ModelZBInfo = Beldevo.Model._2015.ModelZBInfo;
using Beldevo.Year_2017_Rep.View.buildforms;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Collections.ObjectModel;
using WPF.MDI;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess.Zbinfor;
using Beldevo.Year_2017_Rep.DataAccess.Fxbinfor;
using Beldevo.Year_2017_Rep.DataAccess.GlbInfo;
using IxvoLia.CustomControl;
using System.Windows.Threading;
using log4net;


namespace Beldevo.Year_2017_Rep.View.dbsc
{
    /// <summary>
    /// Derives from MvvmLight's ViewModelBase, and every bindable property calls
    /// RaisePropertyChanged with its name as a string literal, so renaming a property also means
    /// renaming that literal or the view stops updating. The three row collections are null until
    /// InitData runs, and the LoadPageIndex setter and the command handlers loop over them, so
    /// InitData has to be called before the view starts switching tabs or selecting rows.
    /// </summary>
    public class dbscViewModel_2015: ViewModelBase
    {
        /// <summary>
        /// 日志工具
        /// </summary>
        ILog log = LogManager.GetLogger(typeof(dbscViewModel_2015));

        // 综表生成线程
        private ZBDataBuild signzb;

        // 过录表生成线程
        private ZBDataBuild signglb;

        // 分析表生成线程
        private FXBDataBuild signfxb;

        /// <summary>
        /// Set by the cancel command on the UI thread and read by RunningWorker_DoWork on the
        /// worker thread. It is not passed to the builders: a run that has already entered a build
        /// branch keeps going, and the flag then only decides whether the completion or failure
        /// message box is shown. DoWork sets it back to false as its first step.
        /// </summary>
        private bool Cancelsign;

        // 生成后台线程
        private BackgroundWorker RunningWorker;

        /// <summary>
        /// Lower-cased table names for the next build. It is created on first use by a selection
        /// handler or the OK command, rebuilt from the check marks by DbscInforOKCmdHanlderExecute,
        /// read and possibly extended with "z1" by DoWork, and cleared by InitData, a tab switch
        /// and RunWorkerCompleted. Because the OK command clears it first, whatever the selection
        /// handlers put in it does not reach a build.
        /// </summary>
        private List<string> ZBDBName;

        private string _Propresscontent = string.Empty;

        /// <summary>
        /// FXB 选择模式
        /// </summary>
        private DataGridSelectionMode _SelectFXBModel = DataGridSelectionMode.Extended;


        /// <summary>
        /// ZB 选择模式
        /// </summary>
        private DataGridSelectionMode _SelectZBModel = DataGridSelectionMode.Extended;


        /// <summary>
        /// GLB 选择模式
        /// </summary>
        private DataGridSelectionMode _SelectGLBModel = DataGridSelectionMode.Extended;

        /// <summary>
        /// 汇总报表事件
        /// </summary>
        public event Action OnShowGLBPresentHandler;

        /// <summary>
        /// 汇总报表Command 托管
        /// </summary>
        public RelayCommand CommandOnShowGLBPresent { get; set; }

        private ObservableCollection<ModelGLBIndicator> _GLBIndicatorList;
        public ObservableCollection<ModelGLBIndicator> GLBIndicatorList
        {
            get { return this._GLBIndicatorList; }
            set
            {
                _GLBIndicatorList = value;
                RaisePropertyChanged("GLBIndicatorList");
            }
        }

        /// <summary>
        /// The region code comes from the logged-in account only when both UserContext.Instance and
        /// its Account exist; otherwise DQDM, and the level derived from it, keep their earlier
        /// values. Assigning DQDM here already runs the level lookup and the level-box reset
        /// through its setter.
        /// </summary>
        public void InitData()
        {
            Propresscontent = string.Empty;
            Propressbarvalue = 0;
            if (UserContext.Instance != null && UserContext.Instance.Account != null)
            {
                DQDM = UserContext.Instance.Account.DQDM;
            }

            // These explicit settings run after the DQDM setter has already applied the
            // level-based state, so they override it: right after InitData the province, city and
            // county boxes are all enabled, county is checked and the town box is disabled,
            // whatever the region level. The level-based state comes back on the next tab switch
            // or region change, both of which call SetGuoLuJiCiControlEnableVisibe again.
            ShengJGLEnabled = true;         // 省级国录内容控件
            ShiJGLEnabled = true;           // 市级国录内容控件
            XianJGLEnabled = true;          // 县级国录内容控件
            XiangJEnabled = false;          // 乡镇内容控件



            // Checking the county box here, through its setter, also clears the school option and
            // enables it, while the two false assignments have no side effects.
            ShengJGLCheck = false;          // 省级国录内容 选择
            ShiJGLCheck = false;            // 市级国录内容选择
            XianJGLCheck = true;            // 县级国录内容选择

            // Passing -1 makes each position setter skip its cascade, and passing null does the
            // same for the selected-table setters, so these six resets do not trigger one another.
            SelectedZBPos = -1;
            SelectedFXBPos = -1;
            SelectedGLBPos = -1;

            SelectedZBinfor = null;
            SelectedGLBinfor = null;
            SelectedFXBinfor = null;

            // Each call replaces the whole collection with a new one from the data access layer,
            // so any check marks the user set earlier are gone. The grids follow through the
            // change notifications raised by the setters.
            ZBSource = DataAccess.DALResolver.Instance.Resolve<IDALZb>().SelectDBSC();
            FXBSource = DataAccess.DALResolver.Instance.Resolve<IDALFxb>().Select();
            GLBSource = DataAccess.DALResolver.Instance.Resolve<IDALGlbInfo>().SelectGlbHeJiZhuBiao();

            IsLoadingZBVisible = false;
            // Only cleared, not set to null; if no selection or build has happened yet it is still
            // null and there is nothing to clear.
            if (this.ZBDBName != null)
            {
                this.ZBDBName.Clear();
            }
        }

        /// <summary>
        /// The busy text. Every time IsLoadingZBVisible is set to true it is put back to this
        /// default, DoWork changes it to an initialising text and back while clearing data, and the
        /// cancel command switches it to a cancelling text.
        /// </summary>
        private string _LoadingWaitZBContent = "正在处理...";
        public string LoadingWaitZBContent
        {
            get { return _LoadingWaitZBContent; }
            set
            {
                _LoadingWaitZBContent = value;
                RaisePropertyChanged("LoadingWaitZBContent");
            }
        }

        public string Propresscontent
        {
            get { return _Propresscontent; }
            set
            {
                _Propresscontent = value;
                RaisePropertyChanged("Propresscontent");
            }
        }

        /// <summary>
        /// Holds a percentage from 0 to 100 for the progress bar: UpdatePro stores the builder's
        /// fraction multiplied by 100, so 0.25 becomes 25. It is reset to 0 by InitData and when a
        /// run completes.
        /// </summary>
        private double _Propressbarvalue;
        public double Propressbarvalue
        {
            get { return _Propressbarvalue; }
            set
            {
                _Propressbarvalue = value;
                RaisePropertyChanged("Propressbarvalue");
            }
        }
        private int _LoadPageIndex;
        /// <summary>
        /// Switching tabs resets the level controls and all selections, and unchecks the rows of
        /// the tab being entered only. Rows checked on the other tabs stay checked.
        /// </summary>
        public int LoadPageIndex
        {
            get { return _LoadPageIndex; }
            set
            {
                // The field is stored first because SetSchoolCheckBoxEnable and the unchecking
                // loops below read LoadPageIndex, and they must see the tab being entered.
                _LoadPageIndex = value;

                // Reapplies the level-based state using the last looked-up DQLevel. Before any
                // region code is set, DQLevel is -2, so only the common part of that method runs:
                // all three level boxes end up disabled and unchecked, the analysis grid enabled
                // (-2 is below 3) and the town box enabled.
                SetGuoLuJiCiControlEnableVisibe(DQLevel);//显示相应过录控件

                // Must run after the level reset. For levels -1 to 2 that reset checks the county
                // box, which enables the school option; on the analysis tab this call then
                // disables it again. In the opposite order the analysis tab would be left with an
                // enabled school option.
                SetSchoolCheckBoxEnable();

                SelectedZBPos = -1;
                SelectedFXBPos = -1;
                SelectedGLBPos = -1;

                SelectedZBinfor = null;
                SelectedGLBinfor = null;
                SelectedFXBinfor = null;

                // 初始化 选择状态
                if (LoadPageIndex == 0)
                {
                    // Indices other than 0, 1 and 2 leave every check mark as it is; the
                    // collection for the tab being entered must not be null here.
                    for (int i = 0; i < ZBSource.Count; i++)
                    {
                        ZBSource[i].ZBSingleChecked = false;
                    }
                }
                else if (LoadPageIndex == 1)
                {
                    for (int i = 0; i < GLBSource.Count; i++)
                    {
                        GLBSource[i].GLBSingleChecked = false;
                    }
                }
                else if (LoadPageIndex == 2)
                {
                    for (int i = 0; i < FXBSource.Count; i++)
                    {
                        FXBSource[i].FXBSingleChecked = false;
                    }
                }

                // Drops table names gathered for the previous tab. The change notification is
                // raised last, after all dependent state has been reset.
                if (this.ZBDBName != null)
                {
                    this.ZBDBName.Clear();
                }
                RaisePropertyChanged("LoadPageIndex");
            }
        }

        public DataGridSelectionMode SelectFXBModel
        {
            get { return _SelectFXBModel; }
            set
            {
                _SelectFXBModel = value;
                RaisePropertyChanged("SelectFXBModel");
            }
        }

        /// <summary>
        /// Selection mode of the summary grid, Extended by default. It decides both how the
        /// selection handler marks rows and whether PresentExcelCmdExecute previews (Single) or
        /// RunningWorker_DoWork generates (Extended); the other two modes work the same way for
        /// their grids.
        /// </summary>
        public DataGridSelectionMode SelectZBModel
        {
            get { return _SelectZBModel; }
            set
            {
                _SelectZBModel = value;
                RaisePropertyChanged("SelectZBModel");
            }
        }


        public DataGridSelectionMode SelectGLBModel
        {
            get { return _SelectGLBModel; }
            set
            {
                _SelectGLBModel = value;
                RaisePropertyChanged("SelectGLBModel");
            }
        }


        /// <summary>
        /// When this is true at build time on the summary or transcription tab, DoWork turns on
        /// both GenerateLevelNum4 and GenerateLevelNum3 on the builder; the analysis build ignores
        /// it. The level checkbox setters and tab switches clear it.
        /// </summary>
        private bool _XueXiaoZongBiaoShengChengCheck;
        public bool XueXiaoZongBiaoShengChengCheck
        {
            get { return _XueXiaoZongBiaoShengChengCheck; }
            set
            {
                _XueXiaoZongBiaoShengChengCheck = value;
                RaisePropertyChanged("XueXiaoZongBiaoShengChengCheck");
            }
        }

        /// <summary>
        /// Whether the school option can be changed. Checking the province or city box sets it to
        /// false, checking the county box sets it to true, and entering the analysis tab sets it to
        /// false.
        /// </summary>
        private bool _XueXiaoZongBiaoShengChengEnable = true;
        public bool XueXiaoZongBiaoShengChengEnable
        {
            get { return _XueXiaoZongBiaoShengChengEnable; }
            set
            {
                _XueXiaoZongBiaoShengChengEnable = value;
                RaisePropertyChanged("XueXiaoZongBiaoShengChengEnable");
            }
        }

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

        /// <summary>
        /// Setting the region code looks up its level and resets the transcription level checkboxes
        /// to fit it. This overwrites any boxes the user had checked.
        /// </summary>
        private string _DQDM;
        public string DQDM
        {
            get { return _DQDM; }
            set
            {
                _DQDM = value;
                // The level is fetched from the data access layer on every assignment, even when
                // the code is unchanged, and stored in DQLevel so later tab switches can reapply
                // the same level without another lookup. A null or empty code is passed on to
                // GetLevelNum as it is.
                DQLevel = DataAccess.DALResolver.Instance.Resolve<IDALZb>().GetLevelNum(DQDM);
                SetGuoLuJiCiControlEnableVisibe(DQLevel);
                RaisePropertyChanged("DQDM");
            }
        }

        /// <summary>
        /// -2 until a region code is set. The values -1 and 0 are both treated as the top level in
        /// SetGuoLuJiCiControlEnableVisibe.
        /// </summary>
        private int DQLevel = -2;

        /// <summary>
        /// Region name shown next to the code. CheckData refuses both preview and generation while
        /// it is null or blank; in this class it is set only through SetDataByRegionInfo, so
        /// InitData alone leaves it at whatever value it had.
        /// </summary>
        private string _DQMC;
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
        /// Raised when AreaListCmd executes; with no subscriber the command does nothing.
        /// </summary>
        public event Action AreaListCmdHandler;
        private RelayCommand<object> _AreaListCmd;        // 展示地区列表
        public RelayCommand<object> AreaListCmd
        {
            get { return _AreaListCmd; }
            set { _AreaListCmd = value; }
        }

        private bool _ShengJGLEnabled = true;
        public bool ShengJGLEnabled
        {
            get { return _ShengJGLEnabled; }
            set
            {
                _ShengJGLEnabled = value;
                RaisePropertyChanged("ShengJGLEnabled");
            }
        }

        private bool _ShengJGLCheck;
        /// <summary>
        /// Checking the province or city box clears and disables the school option. Checking the
        /// county box clears it but re-enables it.
        /// </summary>
        public bool ShengJGLCheck
        {
            get { return _ShengJGLCheck; }
            set
            {
                if (value == false)
                {
                    _ShengJGLCheck = value;
                }
                else
                {
                    _ShengJGLCheck = value;
                    // Unchecking the box takes the other branch, which does not restore the school
                    // option. So checking province and then unchecking it leaves the school option
                    // cleared and disabled until the county box is checked or the tab changes.
                    SetXiangjiOrXueXiaoEnable(false);
                }
                RaisePropertyChanged("ShengJGLCheck");
            }
        }

        bool _ShiJGLEnabled = true;
        public bool ShiJGLEnabled
        {
            get { return _ShiJGLEnabled; }
            set
            {
                _ShiJGLEnabled = value;
                RaisePropertyChanged("ShiJGLEnabled");
            }
        }

        private bool _ShiJGLCheck;
        public bool ShiJGLCheck
        {
            get { return _ShiJGLCheck; }
            set
            {
                if (value == false)
                {
                    _ShiJGLCheck = value;
                }
                else
                {
                    _ShiJGLCheck = value;
                    SetXiangjiOrXueXiaoEnable(false);
                }
                RaisePropertyChanged("ShiJGLCheck");
            }
        }

        private bool _XianJGLEnabled = true;
        public bool XianJGLEnabled
        {
            get { return _XianJGLEnabled; }
            set
            {
                _XianJGLEnabled = value;
                RaisePropertyChanged("XianJGLEnabled");
            }
        }

        private bool _XianJGLCheck;
        public bool XianJGLCheck
        {
            get { return _XianJGLCheck; }
            set
            {
                if (value == false)
                {
                    _XianJGLCheck = value;
                }
                else
                {
                    _XianJGLCheck = value;
                    XueXiaoZongBiaoShengChengCheck = false;
                    XueXiaoZongBiaoShengChengEnable = true;
                }
                RaisePropertyChanged("XianJGLCheck");
            }
        }

        /// <summary>
        /// Enabled for region levels below 3 and disabled from 3 upward by
        /// SetGuoLuJiCiControlEnableVisibe; for example level 2 gives true and level 3 gives false.
        /// With no region yet (-2) it is true.
        /// </summary>
        bool _FXBgridEnabled = true;
        public bool FXBgridEnabled
        {
            get { return _FXBgridEnabled; }
            set
            {
                _FXBgridEnabled = value;
                RaisePropertyChanged("FXBgridEnabled");
            }
        }

        /// <summary>
        /// 设置乡镇或学校版面生成是否可用
        /// </summary>
        /// <param name="isEnable"></param>
        private void SetXiangjiOrXueXiaoEnable(bool isEnable)
        {
            XueXiaoZongBiaoShengChengCheck = isEnable;

            XueXiaoZongBiaoShengChengEnable = isEnable;
        }

        private bool _XiangJCheck;
        public bool XiangJCheck
        {
            get { return _XiangJCheck; }
            set
            {
                _XiangJCheck = value;
                RaisePropertyChanged("XiangJCheck");
            }
        }

        /// <summary>
        /// Set to false by InitData and to true by every call of SetGuoLuJiCiControlEnableVisibe,
        /// whatever the level.
        /// </summary>
        bool _XiangJEnable;
        public bool XiangJEnabled
        {
            get { return _XiangJEnable; }
            set
            {
                _XiangJEnable = value;
                RaisePropertyChanged("XiangJEnabled");
            }
        }

        private RelayCommand<RoutedEventArgs> _SelectionZBChangedCmd;
        public RelayCommand<RoutedEventArgs> SelectionZBChangedCmd
        {
            get { return _SelectionZBChangedCmd; }
            set { _SelectionZBChangedCmd = value; }
        }

        private RelayCommand<RoutedEventArgs> _SelectionGLBChangedCmd;
        public RelayCommand<RoutedEventArgs> SelectionGLBChangedCmd
        {
            get { return _SelectionGLBChangedCmd; }
            set { _SelectionGLBChangedCmd = value; }
        }

        private RelayCommand<RoutedEventArgs> _SelectionFXBChangedCmd;
        public RelayCommand<RoutedEventArgs> SelectionFXBChangedCmd
        {
            get { return _SelectionFXBChangedCmd; }
            set { _SelectionFXBChangedCmd = value; }
        }

        private RelayCommand<object> _PresentExcelCmd;
        public RelayCommand<object> PresentExcelCmd
        {
            get { return _PresentExcelCmd; }
            set { _PresentExcelCmd = value; }
        }

        /// <summary>
        /// Only its Dispatcher is used, to marshal message boxes onto its thread, including from
        /// the worker thread. It has to be assigned before any preview, build or cancel error can
        /// show a message.
        /// </summary>
        public MdiContainer Container { get; set; }

        private RelayCommand<object> _DbscInforOKCmd;
        public RelayCommand<object> DbscInforOKCmd
        {
            get { return _DbscInforOKCmd; }
            set { _DbscInforOKCmd = value; }
        }

        /// <summary>
        /// Public delegate called at the end of a successful cancel, after all check marks and
        /// selections have been reset.
        /// </summary>
        public Action DbscInforNoCmdHanlder;
        private RelayCommand<object> _DbscInforNoCmd;
        public RelayCommand<object> DbscInforNoCmd
        {
            get { return _DbscInforNoCmd; }
            set { _DbscInforNoCmd = value; }
        }

        /// <summary>
        /// 点击分析表返回rang和zb推送
        /// </summary>
        public Action<string, string, string, string, bool, bool, bool> FXBPresentCmdHanlder;

        /// <summary>
        /// 点击ZB和GLB时返回rang和zb推送
        /// </summary>
        public Action<string, string, string, double> ZBPresentCmdHanlder;

        /// <summary>
        /// Turned off by the OK command before the worker starts and turned back on only in
        /// RunWorkerCompleted, including after an early return or a caught exception in DoWork.
        /// </summary>
        private bool _DbShengChengButtonIsEnable = true;
        public bool DbShengChengButtonIsEnable
        {
            get { return _DbShengChengButtonIsEnable; }
            set
            {
                _DbShengChengButtonIsEnable = value;
                RaisePropertyChanged("DbShengChengButtonIsEnable");
            }
        }

        private int _SelectedZBPos = -1;
        /// <summary>
        /// The three positions are mutually exclusive. Setting one to anything other than -1 resets
        /// the other two, and their setters see -1 and stop, so the calls do not recurse.
        /// </summary>
        public int SelectedZBPos
        {
            get { return _SelectedZBPos; }
            set
            {
                _SelectedZBPos = value;

                // Example: with SelectedGLBPos at 2, setting SelectedZBPos to 5 calls the GLB
                // setter with -1, which stores it, skips its own cascade and raises its
                // notification; SelectedFXBPos is already -1 and is left alone. Setting -1 here
                // never touches the other two.
                if (value != -1)
                {
                    /* 在任意一个单选框进行了选择，就把 按模式批量选择 取消选中 */
                    if (SelectedGLBPos != -1)
                        SelectedGLBPos = -1;
                    if (SelectedFXBPos != -1)
                        SelectedFXBPos = -1;
                }
                RaisePropertyChanged("SelectedZBPos");
            }
        }
        private int _SelectedGLBPos = -1;
        public int SelectedGLBPos
        {
            get { return _SelectedGLBPos; }
            set
            {
                _SelectedGLBPos = value;

                if (value != -1)
                {
                    /* 在任意一个单选框进行了选择，就把 按模式批量选择 取消选中 */
                    if (SelectedZBPos != -1)
                        SelectedZBPos = -1;
                    if (SelectedFXBPos != -1)
                        SelectedFXBPos = -1;
                }

                RaisePropertyChanged("SelectedGLBPos");
            }
        }

        private int _SelectedFXBPos = -1;
        public int SelectedFXBPos
        {
            get { return _SelectedFXBPos; }
            set
            {
                _SelectedFXBPos = value;

                if (value != -1)
                {
                    /* 在任意一个单选框进行了选择，就把 按模式批量选择 取消选中 */
                    if (SelectedZBPos != -1)
                        SelectedZBPos = -1;
                    if (SelectedGLBPos != -1)
                        SelectedGLBPos = -1;
                }
                RaisePropertyChanged("SelectedFXBPos");
            }
        }

        private ModelZBInfo _SelectedZBinfor;
        /// <summary>
        /// At most one of the three selected tables is non-null. Setting one clears the other two.
        /// </summary>
        public ModelZBInfo SelectedZBinfor
        {
            get { return _SelectedZBinfor; }
            set
            {
                _SelectedZBinfor = value;

                // The same exclusivity as the positions, with null instead of -1 as the value that
                // stops the cascade. PresentExcelCmdExecute relies on it: the table it previews is
                // the non-null one that matches the current tab.
                if (value != null)
                {
                    /* 在任意一个单选框进行了选择，就把 按模式批量选择 取消选中 */
                    if (SelectedGLBinfor != null)
                        SelectedGLBinfor = null;
                    if (SelectedFXBinfor != null)
                        SelectedFXBinfor = null;
                }
                RaisePropertyChanged("SelectedZBinfor");
            }
        }

        private ModelGLBInfo _SelectedGLBinfor;
        public ModelGLBInfo SelectedGLBinfor
        {
            get { return _SelectedGLBinfor; }
            set
            {
                _SelectedGLBinfor = value;

                if (value != null)
                {
                    /* 在任意一个单选框进行了选择，就把 按模式批量选择 取消选中 */
                    if (SelectedZBinfor != null)
                        SelectedZBinfor = null;
                    if (SelectedFXBinfor != null)
                        SelectedFXBinfor = null;
                }

                RaisePropertyChanged("SelectedGLBinfor");
            }
        }


        private ModelFXBInfo _SelectedFXBinfor;
        public ModelFXBInfo SelectedFXBinfor
        {
            get { return _SelectedFXBinfor; }
            set
            {
                _SelectedFXBinfor = value;

                if (value != null)
                {
                    /* 在任意一个单选框进行了选择，就把 按模式批量选择 取消选中 */
                    if (SelectedZBinfor != null)
                        SelectedZBinfor = null;
                    if (SelectedGLBinfor != null)
                        SelectedGLBinfor = null;
                }

                RaisePropertyChanged("SelectedFXBinfor");
            }
        }


        private ObservableCollection<ModelGLBInfo> _GLBSource;
        public ObservableCollection<ModelGLBInfo> GLBSource
        {
            get { return _GLBSource; }
            set
            {
                _GLBSource = value;
                RaisePropertyChanged("GLBSource");
            }
        }

        private ObservableCollection<ModelFXBInfo> _FXBSource;
        public ObservableCollection<ModelFXBInfo> FXBSource
        {
            get { return _FXBSource; }
            set
            {
                _FXBSource = value;
                RaisePropertyChanged("FXBSource");
            }
        }

        /// <summary>
        /// Rows of the summary grid. Their ZBSingleChecked marks, not the grid's own selection, are
        /// what the OK command turns into table names, so SelectAll and UnSelectAll change what
        /// gets built without touching the grid selection.
        /// </summary>
        private ObservableCollection<ModelZBInfo> _ZBSource;
        public ObservableCollection<ModelZBInfo> ZBSource
        {
            get { return _ZBSource; }
            set
            {
                _ZBSource = value;
                RaisePropertyChanged("ZBSource");
            }
        }

        private bool _IsLoadingZBVisible;
        public bool IsLoadingZBVisible
        {
            get
            {
                return this._IsLoadingZBVisible;
            }
            set
            {
                this._IsLoadingZBVisible = value;
                RaisePropertyChanged("IsLoadingZBVisible");
                // Setting true resets the busy text after the notification, so a caller that wants
                // a different text has to assign LoadingWaitZBContent afterwards, as DoWork does.
                // This setter is also called from the worker thread during a build.
                if (value == true)
                {
                    this.LoadingWaitZBContent = "正在处理...";
                }
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public dbscViewModel_2015()
        {
            // Wires each command to its handler. Nothing is loaded here; the row sources and
            // region come from InitData and SetDataByRegionInfo.
            CommandOnShowGLBPresent = new RelayCommand(OnShowGLBPresent);
            AreaListCmd = new RelayCommand<object>(this.AreaListCmdExecute);
            DbscInforOKCmd = new RelayCommand<object>(this.DbscInforOKCmdHanlderExecute);
            DbscInforNoCmd = new RelayCommand<object>(this.DbscInforNoCmdHanlderExecute);

            this.PresentExcelCmd = new RelayCommand<object>(this.PresentExcelCmdExecute);

            this.SelectionZBChangedCmd = new RelayCommand<RoutedEventArgs>(this.SelectionZBChangedCmdExecute);

            this.SelectionGLBChangedCmd = new RelayCommand<RoutedEventArgs>(this.SelectionGLBChangedCmdExecute);

            this.SelectionFXBChangedCmd = new RelayCommand<RoutedEventArgs>(this.SelectionFXBChangedCmdExecute);
        }


        /// <summary>
        /// 是否显示过录表中相应的控件
        /// </summary>
        /// <param name="diquLevel"></param>
        private void SetGuoLuJiCiControlEnableVisibe(int diquLevel)
        {
           
                // Every call starts by disabling and unchecking all three level boxes, so nothing
                // the user checked survives a level change or tab switch. Unchecking has no side
                // effects on the school option.
                ShengJGLEnabled = false;         // 省级国录内容控件
                ShiJGLEnabled = false;           // 市级国录内容控件
                XianJGLEnabled = false;          // 县级国录内容控件

                ShengJGLCheck = false;          // 省级国录内容 选择
                ShiJGLCheck = false;            // 市级国录内容选择
                XianJGLCheck = false;            // 县级国录内容选择

                if (diquLevel < 3)
                {
                    FXBgridEnabled = true;
                }
                else
                {
                    FXBgridEnabled = false;
                }
                XiangJEnabled = true;

                // Levels -1 and 0 enable all three boxes, level 1 enables city and county, level 2
                // only county; in each of these cases county ends up checked, which through its
                // setter clears and enables the school option. From level 3 upward no branch
                // matches, so all three boxes stay disabled and unchecked and the school option is
                // not touched.
                if (diquLevel == 0 || diquLevel == -1)
                {
                    ShengJGLEnabled = true;         // 省级国录内容控件
                    ShiJGLEnabled = true;           // 市级国录内容控件
                    XianJGLEnabled = true;          // 县级国录内容控件

                    ShengJGLCheck = false;          // 省级国录内容 选择
                    ShiJGLCheck = false;            // 市级国录内容选择
                    XianJGLCheck = true;            // 县级国录内容选择

                }
                else if (diquLevel == 1)
                {
                    ShengJGLEnabled = false;         // 省级国录内容控件
                    ShiJGLEnabled = true;           // 市级国录内容控件
                    XianJGLEnabled = true;          // 县级国录内容控件

                    ShengJGLCheck = false;          // 省级国录内容 选择
                    ShiJGLCheck = false;            // 市级国录内容选择
                    XianJGLCheck = true;            // 县级国录内容选择
                }
                else if (diquLevel == 2)
                {
                    ShengJGLEnabled = false;         // 省级国录内容控件
                    ShiJGLEnabled = false;           // 市级国录内容控件
                    XianJGLEnabled = true;          // 县级国录内容控件

                    ShengJGLCheck = false;          // 省级国录内容 选择
                    ShiJGLCheck = false;            // 市级国录内容选择
                    XianJGLCheck = true;            // 县级国录内容选择
                }
  
        }

        /// <summary>
        /// 是否显示相应的选项
        /// </summary>
        private void SetSchoolCheckBoxEnable()
        {
            // Both summary and transcription tabs get the option cleared and enabled, the analysis
            // tab gets it cleared and disabled, and any other index leaves it as it is.
            if (LoadPageIndex == 0 || LoadPageIndex == 1)
            {
                
                    XueXiaoZongBiaoShengChengCheck = false;
                    XueXiaoZongBiaoShengChengEnable = true;
            }
            else if (LoadPageIndex == 2)
            {
               
                    XueXiaoZongBiaoShengChengCheck = false;
                    XueXiaoZongBiaoShengChengEnable = false;
            }

        }

        /// <summary>
        /// A null region changes nothing. DQDM is set before DQMC, and its setter at once
        /// recomputes the level and resets the level boxes and school option.
        /// </summary>
        public void SetDataByRegionInfo(object obj, ModelRegionInfo regionInfo)
        {
            if (null == regionInfo)
            {
                return;
            }
            this.DQDM = regionInfo.DQDM;
            this.DQMC = regionInfo.DQMC;
        }

        /// <summary>
        /// 综表改变
        /// </summary>
        /// <param name="args"></param>
        private void SelectionZBChangedCmdExecute(RoutedEventArgs args)
        {
            // Source is the grid that raised the event; when it is not a DataGridExtend the
            // handler returns without changing any check mark.
            DataGridExtend dg = args.Source as DataGridExtend;
            if (dg == null)
            {
                return;
            }

            // In Extended mode each selected row's check mark is toggled, not set. The other two
            // grids are unchecked, but this grid's unselected rows keep their marks.
            if (SelectZBModel == DataGridSelectionMode.Extended)
            {
                if (this.ZBDBName == null)
                {
                    // This handler only resets ZBDBName; unlike the other two grid handlers it
                    // adds nothing to it. The OK command builds the list from the check marks
                    // anyway.
                    this.ZBDBName = new List<string>();
                }
                else
                {
                    this.ZBDBName.Clear();
                }

                for (int i = 0; i < FXBSource.Count; i++)
                {
                    FXBSource[i].FXBSingleChecked = false;
                }

                for (int i = 0; i < GLBSource.Count; i++)
                {
                    GLBSource[i].GLBSingleChecked = false;
                }

                // Example: rows A and B are selected and A is already checked, so afterwards A is
                // unchecked and B is checked. The loop goes over every currently selected row, not
                // only the newly added ones, so a row that stays selected when the command fires
                // again is toggled again.
                for (int i = 0; i < dg.SelectedItems.Count; i++)
                {
                    ModelZBInfo model = dg.SelectedItems[i] as ModelZBInfo;
                    if (model != null)
                    {
                        if (model.ZBSingleChecked == false)
                        {
                            model.ZBSingleChecked = true;
                        }
                        else
                        {
                            model.ZBSingleChecked = false;
                        }
                    }
                }
            }
            else if (SelectZBModel == DataGridSelectionMode.Single)
            {
                // Single mode clears every check mark in all three grids first, so afterwards only
                // the rows now selected in this grid are checked.
                for (int i = 0; i < ZBSource.Count; i++)
                {
                    ZBSource[i].ZBSingleChecked = false;
                }
                for (int i = 0; i < FXBSource.Count; i++)
                {
                    FXBSource[i].FXBSingleChecked = false;
                }

                for (int i = 0; i < GLBSource.Count; i++)
                {
                    GLBSource[i].GLBSingleChecked = false;
                }

                // Single mode casts without a null check. It assumes every selected item is a
                // ModelZBInfo.
                for (int i = 0; i < dg.SelectedItems.Count; i++)
                {
                    var modelZB = dg.SelectedItems[i] as ModelZBInfo;
                    modelZB.ZBSingleChecked = true;
                }
            }
        }

        /// <summary>
        /// 过录表改变
        /// </summary>
        /// <param name="args"></param>
        private void SelectionGLBChangedCmdExecute(RoutedEventArgs args)
        {
            DataGridExtend dg = args.Source as DataGridExtend;
            if (dg == null)
            {
                return;
            }

            if (SelectGLBModel == DataGridSelectionMode.Extended)
            {
                if (this.ZBDBName == null)
                {
                    this.ZBDBName = new List<string>();
                }
                else
                {
                    this.ZBDBName.Clear();
                }

                // Selecting on the transcription grid unchecks the summary and analysis grids but
                // leaves this grid's unselected rows checked.
                for (int i = 0; i < ZBSource.Count; i++)
                {
                    ZBSource[i].ZBSingleChecked = false;
                }

                for (int i = 0; i < FXBSource.Count; i++)
                {
                    FXBSource[i].FXBSingleChecked = false;
                }

                for (int i = 0; i < dg.SelectedItems.Count; i++)
                {
                    ModelGLBInfo model = dg.SelectedItems[i] as ModelGLBInfo;
                    if (model != null)
                    {
                        if (model.GLBSingleChecked == false)
                        {
                            // Only rows that become checked are added here, whereas the analysis
                            // handler adds every selected row, including ones being unchecked. The
                            // generate command rebuilds this list from the check marks in any
                            // case.
                            this.ZBDBName.Add(model.TableName.ToLower());
                            model.GLBSingleChecked = true;
                        }
                        else
                        {
                            model.GLBSingleChecked = false;
                        }
                    }
                }
            }
            else if (SelectGLBModel == DataGridSelectionMode.Single)
            {
                for (int i = 0; i < ZBSource.Count; i++)
                {
                    ZBSource[i].ZBSingleChecked = false;

                }
                for (int i = 0; i < FXBSource.Count; i++)
                {
                    FXBSource[i].FXBSingleChecked = false;
                }
                for (int i = 0; i < GLBSource.Count; i++)
                {
                    GLBSource[i].GLBSingleChecked = false;
                }

                for (int i = 0; i < dg.SelectedItems.Count; i++)
                {
                    var modelGLB = dg.SelectedItems[i] as ModelGLBInfo;
                    modelGLB.GLBSingleChecked = true;
                }
            }
        }

        /// <summary>
        /// 分析表改变
        /// </summary>
        /// <param name="args"></param>
        private void SelectionFXBChangedCmdExecute(RoutedEventArgs args)
        {
            DataGridExtend dg = args.Source as DataGridExtend;
            if (dg == null)
            {
                return;
            }

            if (SelectFXBModel == DataGridSelectionMode.Extended)
            {
                if (this.ZBDBName == null)
                {
                    this.ZBDBName = new List<string>();
                }
                else
                {
                    this.ZBDBName.Clear();
                }

                // As with the other grids in Extended mode, the summary and transcription rows are
                // unchecked, this grid's own unselected rows are kept, and ZBDBName is refilled
                // from scratch.
                for (int i = 0; i < ZBSource.Count; i++)
                {
                    ZBSource[i].ZBSingleChecked = false;
                }

                for (int i = 0; i < GLBSource.Count; i++)
                {
                    GLBSource[i].GLBSingleChecked = false;
                }

                for (int i = 0; i < dg.SelectedItems.Count; i++)
                {
                    ModelFXBInfo model = dg.SelectedItems[i] as ModelFXBInfo;
                    if (model != null)
                    {
                        this.ZBDBName.Add(model.TableName.ToLower());
                        if (model.FXBSingleChecked == false)
                        {
                            model.FXBSingleChecked = true;
                        }
                        else
                        {
                            model.FXBSingleChecked = false;
                        }
                    }
                }
            }
            else if (SelectFXBModel == DataGridSelectionMode.Single)
            {
                // Single mode here clears the analysis rows first and then the other two; the
                // order does not change the result, since all three are cleared before any row is
                // checked.
                for (int i = 0; i < FXBSource.Count; i++)
                {
                    FXBSource[i].FXBSingleChecked = false;
                }

                for (int i = 0; i < ZBSource.Count; i++)
                {
                    ZBSource[i].ZBSingleChecked = false;
                }

                for (int i = 0; i < GLBSource.Count; i++)
                {
                    GLBSource[i].GLBSingleChecked = false;
                }
                for (int i = 0; i < dg.SelectedItems.Count; i++)
                {
                    var modelFXB = dg.SelectedItems[i] as ModelFXBInfo;
                    modelFXB.FXBSingleChecked = true;
                }
            }
        }

        /// <summary>
        /// Raises OnShowGLBPresentHandler through CommandOnShowGLBPresent; with no subscriber
        /// nothing happens.
        /// </summary>
        private void OnShowGLBPresent()
        {
            if (null == OnShowGLBPresentHandler)
            {
                return;
            }
            OnShowGLBPresentHandler();
        }

        /// <summary>
        /// Preview only happens when one of the grids is in Single selection mode. The summary tab
        /// sends the region code, the table, its level code and a fixed 0.001 to
        /// ZBPresentCmdHanlder.
        /// </summary>
        private void PresentExcelCmdExecute(object ob)
        {
            //查看生成的综表
            if (SelectZBModel == DataGridSelectionMode.Single || SelectFXBModel == DataGridSelectionMode.Single
                || SelectGLBModel == DataGridSelectionMode.Single)
            {
                // CheckData shows its own message when the region code or name is blank, so this
                // return needs none.
                if (CheckData() == false)
                {
                    return;
                }

                // The three outputs start empty and stay empty unless the analysis branch rewrites
                // them.
                String pSTableName = string.Empty;
                String pQSBM = string.Empty;
                String pBIAOTI2 = string.Empty;

                // Summary tab: the level code is converted with ToString before being sent, and
                // the handler is optional; the command returns here even when no handler is
                // attached.
                if (this.LoadPageIndex == 0 && this.SelectedZBinfor != null)
                {
                    if (ZBPresentCmdHanlder != null)
                        ZBPresentCmdHanlder(this.DQDM, this.SelectedZBinfor.TableName, this._SelectedZBinfor.LSJBDM.ToString(), 0.001);
                    return;
                }
                else if (this.LoadPageIndex == 1 && SelectedGLBinfor != null )
                {
                    
                    // On the transcription tab, a checked level box returns without any preview.
                    // When no box is checked, the code falls through to the "selection error"
                    // message.
                    if (ShengJGLCheck || ShiJGLCheck || XianJGLCheck)
                    {
                        return;
                    }
                }
                else if (this.LoadPageIndex == 2 && SelectedFXBinfor != null && (ShengJGLCheck || ShiJGLCheck || XianJGLCheck))
                {
                    // This branch is entered only with a selected analysis table and at least one
                    // checked level box; with a table but no box checked, the code skips it and
                    // shows the selection error below.
                    if (FXBPresentCmdHanlder != null)
                    {
                        pSTableName = string.Empty;
                        pQSBM = string.Empty;
                        pBIAOTI2 = string.Empty;

                        // Analysis tables whose second character is '5', '7' or '9' are split into
                        // a short table name and a range code. For example, "X7abcF" gives "F7F"
                        // and "7abc", and "X7abc" gives "F7" and "7abc". Other tables are passed
                        // unchanged. The name must have at least 2 characters.
                        if (SelectedFXBinfor.TableName[1] == '5' || SelectedFXBinfor.TableName[1] == '7' || SelectedFXBinfor.TableName[1] == '9')
                        {
                            pBIAOTI2 = SelectedFXBinfor.BIAOTI2;
                            
                            if (SelectedFXBinfor.TableName[SelectedFXBinfor.TableName.Length - 1] == 'F' || SelectedFXBinfor.TableName[SelectedFXBinfor.TableName.Length - 1] == 'f' )
                            {
                                pSTableName = "F" + SelectedFXBinfor.TableName[1] + "F";
                                pQSBM = SelectedFXBinfor.TableName.Substring(1, SelectedFXBinfor.TableName.Length - 2);
                            }
                            else
                            {
                                pSTableName = "F" + SelectedFXBinfor.TableName[1] ;
                                 pQSBM = SelectedFXBinfor.TableName.Substring(1, SelectedFXBinfor.TableName.Length - 1);
                            }
                        }
                        else
                        {
                            // Other analysis tables go through under their full name, with an
                            // empty range code and second title.
                            pSTableName = SelectedFXBinfor.TableName;
                        }
                        // Arguments in order: region code, rewritten table name, range code,
                        // second title, then the province, city and county flags as they are, so
                        // more than one flag can be true.
                        FXBPresentCmdHanlder(this.DQDM, pSTableName, pQSBM, pBIAOTI2, this.ShengJGLCheck, this.ShiJGLCheck, this.XianJGLCheck);
                    }
                    return;
                }

                // Reached whenever no branch returned: the summary tab with no selected table, the
                // transcription tab unless it has both a selected table and a checked level box,
                // the analysis tab missing either, or any other tab index.
                Container.Dispatcher.Invoke(new Action(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, "表项选择出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }));
            }
        }

        /// <summary>
        /// Runs on the BackgroundWorker thread. Every message box goes through
        /// Container.Dispatcher.Invoke, and each early return still raises RunWorkerCompleted,
        /// which restores the button and clears ZBDBName. Cancelsign is reset to false at the start
        /// of each run, so a cancel sent before the worker starts is lost.
        /// </summary>
        private void RunningWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                this.Cancelsign = false;

                // Generation is refused while the current tab's grid is in Single selection mode;
                // only Extended mode may build. An unknown tab index passes this switch and later
                // matches no build branch.
                switch (this.LoadPageIndex)
                {
                    case 0:
                        if (SelectZBModel == DataGridSelectionMode.Single)
                        {
                            Container.Dispatcher.Invoke(new Action(() =>
                            {
                                MessageBox.Show(Application.Current.MainWindow, "综表不能重复生成！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            }));
                            return;
                        }
                        break;
                    case 1:
                        if (SelectGLBModel == DataGridSelectionMode.Single)
                        {
                            Container.Dispatcher.Invoke(new Action(() =>
                            {
                                MessageBox.Show(Application.Current.MainWindow, "过录表不能重复生成！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            }));
                            return;
                        }
                        break;
                    case 2:
                        if (SelectFXBModel == DataGridSelectionMode.Single)
                        {
                            Container.Dispatcher.Invoke(new Action(() =>
                            {
                                MessageBox.Show(Application.Current.MainWindow, "分析表不能重复生成！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            }));
                            return;
                        }
                        break;
                    default:
                        break;
                }
                // Runs on the worker thread; its messages reach the user through the dispatcher,
                // and a false result ends the run, which still restores the button via
                // RunWorkerCompleted.
                if (CheckData() == false)
                {
                    return;
                }

                // ZBDBName was filled from the checked rows in DbscInforOKCmdHanlderExecute, so a
                // count of zero means nothing on the current tab was checked. This is the check
                // that actually stops an empty run.
                if (this.ZBDBName.Count == 0)
                {
                    Container.Dispatcher.Invoke(new Action(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, "表未选择！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }));
                    return;
                }
                // The busy text is assigned after IsLoadingZBVisible because setting that property
                // to true resets the text to its default.
                IsLoadingZBVisible = true;
                LoadingWaitZBContent = "正在初始化...";

                // Clearing happens before building. For the analysis tab it can truncate the
                // analysis tables, so a build that fails afterwards leaves them empty.
                DeleteData(DQDM, ZBDBName);
                LoadingWaitZBContent = "正在处理...";

                #region 综表版面构造
                if (this.LoadPageIndex == 0)
                {
                    if (!this.Cancelsign)
                    {
                        // Set again although it is already true, which also resets the busy text
                        // to its default before the build starts.
                        IsLoadingZBVisible = true;

                        this.signzb = new ZBDataBuild();
                        // The builder is new for each run and its progress event feeds UpdatePro;
                        // RunWorkerCompleted removes the handler and drops the builder.
                        this.signzb.updatepro += UpdatePro;

                        #region 添加宏观指标

                        // A list that contains "z8_2" or "z10" also gets "z1" added, once. The
                        // names were lower-cased when collected, so the match is case-sensitive
                        // against lower case. For example, {"z10"} becomes {"z10","z1"}.
                        if (this.ZBDBName.Contains("z8_2") || this.ZBDBName.Contains("z10"))
                        {
                            if (!this.ZBDBName.Contains("z1"))
                                this.ZBDBName.Add("z1");
                        }

                        #endregion

                        // The transcription level is passed as a string: "0" when the province box
                        // is checked, "1" for city, and "2" otherwise.
                        int guolucishu = GetGuoLuJiCi();
                        this.signzb.SetGLLevel(guolucishu.ToString());

                        // When the school box is checked, both level-4 and level-3 generation are
                        // switched on. When it is unchecked, the builder keeps its own defaults.
                        if (XueXiaoZongBiaoShengChengCheck == true)
                        {
                            this.signzb.GenerateLevelNum4 = XueXiaoZongBiaoShengChengCheck;
                            this.signzb.GenerateLevelNum3 = true;
                        }

                        // The builder gets the region code and the live ZBDBName list, so the "z1"
                        // addition above is part of what it builds.
                        if (this.signzb.BuildData(DQDM, this.ZBDBName))
                        {
                            // A true return with no successful table names is reported as "base
                            // table has no data". The failure messages are suppressed after a
                            // cancel, or when CanGenerateData has been turned off.
                            if (this.signzb != null && this.signzb.buildSuccessTableNames != null && this.signzb.buildSuccessTableNames.Count > 0)
                            {
                                if (!this.Cancelsign)
                                {
                                    Container.Dispatcher.Invoke(new Action(() =>
                                    {
                                        MessageBox.Show(Application.Current.MainWindow, "生成完成，请在报表查询中查看！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                    }));
                                }
                            }
                            else
                            {
                                // DataBuild.CanGenerateData is a static flag shared with the
                                // builders; after a cancel it stays false until the next OK
                                // command, so a cancelled run ends without a failure message even
                                // though DoWork reset Cancelsign.
                                if (!this.Cancelsign && DataBuild.CanGenerateData)
                                {
                                    Container.Dispatcher.Invoke(new Action(() =>
                                    {
                                        MessageBox.Show(Application.Current.MainWindow, "综表生成失败，基表无数据！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                    }));
                                }

                            }
                        }
                        else
                        {
                            if (!this.Cancelsign && DataBuild.CanGenerateData)
                            {
                                Container.Dispatcher.Invoke(new Action(() =>
                                {
                                    MessageBox.Show(Application.Current.MainWindow, "综表生成失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                }));
                            }
                        }
                    }
                }
                #endregion

                #region 过录表生成
                else if (this.LoadPageIndex == 1)
                {
                    if (!this.Cancelsign)
                    {
                        IsLoadingZBVisible = true;

                        this.signglb = new ZBDataBuild();
                        this.signglb.updatepro += UpdatePro;

                        #region 添加宏观指标

                        // The transcription build applies the same "z1" rule, level string and
                        // school flags as the summary build, through a separate ZBDataBuild held
                        // in signglb.
                        if (this.ZBDBName.Contains("z8_2") || this.ZBDBName.Contains("z10"))
                        {
                            if (!this.ZBDBName.Contains("z1"))
                                this.ZBDBName.Add("z1");
                        }

                        #endregion

                        int guolucishu = GetGuoLuJiCi();
                        signglb.SetGLLevel(guolucishu.ToString());
                        if (XueXiaoZongBiaoShengChengCheck == true)
                        {

                            this.signglb.GenerateLevelNum4 = XueXiaoZongBiaoShengChengCheck;
                            this.signglb.GenerateLevelNum3 = true;
                        }

                        if (this.signglb.BuildData(DQDM, this.ZBDBName))
                        {
                            if (this.signglb != null && this.signglb.buildSuccessTableNames != null && this.signglb.buildSuccessTableNames.Count > 0)
                            {
                                if (!this.Cancelsign)
                                {
                                    Container.Dispatcher.Invoke(new Action(() =>
                                    {
                                        MessageBox.Show(Application.Current.MainWindow, "过录表生成完成，请在报表查询中查看！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                    }));
                                }
                            }
                            else
                            {
                                if (!this.Cancelsign && DataBuild.CanGenerateData)
                                {
                                    Container.Dispatcher.Invoke(new Action(() =>
                                    {
                                        MessageBox.Show(Application.Current.MainWindow, "过录表生成失败，基表无数据！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                    }));
                                }
                            }

                        }
                        else
                        {
                            if (!this.Cancelsign && DataBuild.CanGenerateData)
                            {
                                Container.Dispatcher.Invoke(new Action(() =>
                                {
                                    MessageBox.Show(Application.Current.MainWindow, "过录表生成失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                }));

                            }

                        }
                    }
                }
                #endregion

                #region 分析表生成
                else if (this.LoadPageIndex == 2)
                {
                    if (!this.Cancelsign)
                    {
                        IsLoadingZBVisible = true;

                        // The analysis build uses FXBDataBuild with the same level string but
                        // neither the "z1" rule nor the school flags.
                        this.signfxb = new FXBDataBuild();
                        this.signfxb.updatepro += UpdatePro;

                        int guolucishu = GetGuoLuJiCi();
                        this.signfxb.SetGLLevel(guolucishu.ToString());

                        // The analysis builder receives the list in FXBSource row order without
                        // any "z1" addition.
                        if (this.signfxb.BuildData(DQDM, this.ZBDBName))
                        {
                            if (this.signfxb != null && this.signfxb.buildSuccessTableNames != null && this.signfxb.buildSuccessTableNames.Count > 0)
                            {
                                if (!this.Cancelsign)
                                {
                                    if (!this.Cancelsign)
                                    {
                                        Container.Dispatcher.Invoke(new Action(() =>
                                        {
                                            MessageBox.Show(Application.Current.MainWindow, "分析表生成完成，请在报表查询中查看！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                        }));
                                    }
                                }
                            }
                            else
                            {
                                // Unlike the other two tabs, a true result with no successful
                                // tables shows the general failure message rather than a no-data
                                // message.
                                if (!this.Cancelsign && DataBuild.CanGenerateData)
                                {
                                    Container.Dispatcher.Invoke(new Action(() =>
                                    {
                                        MessageBox.Show(Application.Current.MainWindow, "分析表生成失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                    }));
                                }

                            }


                        }
                        else
                        {
                            if (!this.Cancelsign && DataBuild.CanGenerateData)
                            {
                                Container.Dispatcher.Invoke(new Action(() =>
                                {
                                    MessageBox.Show(Application.Current.MainWindow, "分析表生成失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                }));

                            }

                        }

                    }

                }
                #endregion
            }
            catch (Exception ex)
            {
                // Exceptions from validation, clearing or building are logged and shown here, so
                // the worker's RunWorkerCompleted sees no error and still resets the button, the
                // table list and the progress values.
                log.Error("单表生成出错", ex);
                IsLoadingZBVisible = false;
                Container.Dispatcher.Invoke(new Action(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, "单表生成出错", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }));
            }
        }

        /// <summary>
        /// 获取过录次数
        /// </summary>
        /// <returns></returns>
        private int GetGuoLuJiCi()
        {
            // Starts at 2 (county) and city takes precedence over province: with both the province
            // and city boxes checked the result is 1, with only province 0, and with neither 2
            // whether or not county is checked.
            int guolucishu = 2;
            if (ShiJGLCheck)
            {
                guolucishu = 1;
            }
            else if (ShengJGLCheck)
            {
                guolucishu = 0;
            }

            return guolucishu;
        }

        /// <summary>
        /// With addsi true a name already in the list is not added again; with false it is appended
        /// regardless, so {"a"} plus "a" gives {"a","a"}.
        /// </summary>
        private void DeleteTableNameAdd(List<string> DeleteTableName, string dbname, bool addsi = true)
        {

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
        /// Only acts on the analysis tab (LoadPageIndex 2). It truncates only when JUDGE returns
        /// true, and reports a truncate failure without stopping the build.
        /// </summary>
        private void JYBJZSC()
        {
            if (LoadPageIndex == 2)
            {
                // The data access object is resolved from DALResolver on each call, on the worker
                // thread, since DoWork reaches this through DeleteData.
                IDALZb dalzb = DataAccess.DALResolver.Instance.Resolve<IDALZb>();
                if (dalzb.JUDGE())
                {
                    if (!dalzb.TruncatezfxbTables())
                    {
                        Container.Dispatcher.Invoke(new Action(() =>
                        {
                            MessageBox.Show(Application.Current.MainWindow, "清理数据库出现错误！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }));
                    }
                }

            }

        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="dqdm_in"></param>
        /// <param name="DBName"></param>
        private void DeleteData(string dqdm_in, List<string> DBName)
        {
            this.JYBJZSC();
        }

        /// <summary>
        /// A second press while the worker is busy is ignored. The table list is rebuilt here from
        /// the checked rows of the current tab, so the grid selection handlers' contents of
        /// ZBDBName are discarded. Names are lower-cased so that later Contains checks like "z10"
        /// match.
        /// </summary>
        private void DbscInforOKCmdHanlderExecute(object ob)
        {
            // A run in progress keeps RunningWorker non-null and busy, so a second press returns
            // before touching the button or the table list.
            if (this.RunningWorker != null && this.RunningWorker.IsBusy)
            {
                return;
            }
            // Resets the global flag that a previous cancel set to false. Without this, failure
            // messages would stay silent and the builders may refuse to run.
            DataBuild.CanGenerateData = true;
            DbShengChengButtonIsEnable = false;
            if (this.ZBDBName == null)
            {
                this.ZBDBName = new List<string>();
            }
            else
            {
                this.ZBDBName.Clear();
            }
            // Example: on the transcription tab with rows named "G1" and "Z10" checked, the list
            // becomes {"g1","z10"}; on an unknown tab index it stays empty, and DoWork then stops
            // with its nothing-selected message.
            switch (this.LoadPageIndex)
            {
                case 0:
                    for (int i = 0; i < ZBSource.Count; i++)
                    {
                        if (ZBSource[i].ZBSingleChecked == true)
                        {
                            this.ZBDBName.Add(ZBSource[i].TableName.ToLower());
                        }
                    }
                    break;
                case 1:
                    for (int i = 0; i < GLBSource.Count; i++)
                    {
                        if (GLBSource[i].GLBSingleChecked == true)
                        {
                            this.ZBDBName.Add(GLBSource[i].TableName.ToLower());
                        }
                    }
                    break;
                case 2:
                    for (int i = 0; i < FXBSource.Count; i++)
                    {
                        if (FXBSource[i].FXBSingleChecked == true)
                        {
                            this.ZBDBName.Add(FXBSource[i].TableName.ToLower());
                        }
                    }
                    break;
                default:
                    break;
            }
            //运行线程
            this.RunningWorker = new BackgroundWorker();
            // A new worker is made for each run. WorkerSupportsCancellation is set, but cancelling
            // in this class goes through Cancelsign and DataBuild.CanGenerateData rather than
            // CancelAsync.
            this.RunningWorker.WorkerSupportsCancellation = true;
            this.RunningWorker.DoWork += RunningWorker_DoWork;
            this.RunningWorker.RunWorkerCompleted += RunningWorker_RunWorkerCompleted;
            this.RunningWorker.RunWorkerAsync();

        }

        /// <summary>
        /// 线程完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RunningWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Detaching UpdatePro and nulling the builders lets the next run start with fresh
            // builders and no leftover subscribers.
            if (this.signzb != null)
            {
                this.signzb.updatepro -= UpdatePro;
                this.signzb = null;
            }
            if (this.signglb != null)
            {
                this.signglb.updatepro -= UpdatePro;
                this.signglb = null;
            }
            if (this.signfxb != null)
            {
                this.signfxb.updatepro -= UpdatePro;
                this.signfxb = null;
            }

            this.IsLoadingZBVisible = false;
            DbShengChengButtonIsEnable = true;
            // Clearing here also drops any "z1" that DoWork appended to the list.
            if (this.ZBDBName != null)
            {
                this.ZBDBName.Clear();
            }
            this.Propresscontent = string.Empty;
            this.Propressbarvalue = 0;

            // Unsubscribing, disposing and nulling RunningWorker is what lets the busy guard in
            // the OK command accept the next press.
            this.RunningWorker.RunWorkerCompleted -= RunningWorker_RunWorkerCompleted;
            this.RunningWorker.DoWork -= RunningWorker_DoWork;
            this.RunningWorker.Dispose();
            this.RunningWorker = null;
        }

        /// <summary>
        /// 进度及信息更新
        /// </summary>
        /// <param name="arg1">进度描述</param>
        /// <param name="arg2">进度百分比</param>
        /// <param name="arg3">当前生成表个数</param>
        /// <param name="arg4">总生成表个数</param>
        private void UpdatePro(string arg1, double arg2, double arg3, double arg4)
        {
            // Example: UpdatePro("x", 0.4, 3, 8) sets the bar to 40 and the text to "3/8x"; the
            // counts are doubles formatted with their default string form. The description is
            // stored first and then rewritten with the count prefix, so bindings see two changes.
            this.Propresscontent = arg1;
            this.Propressbarvalue = arg2 * 100;
            this.Propresscontent = arg3 + @"/" + arg4 + this.Propresscontent;
        }

        /// <summary>
        /// 取消操作
        /// </summary>
        /// <param name="ob"></param>
        private void DbscInforNoCmdHanlderExecute(object ob)
        {
            // Cancelling does not stop the worker. It clears the static generation flag, sets
            // Cancelsign, resets every check mark and selection in all three grids, and calls
            // DbscInforNoCmdHanlder; if a run is in progress the button stays disabled until
            // DoWork returns on its own.
            try
            {
                // DataBuild.CanGenerateData stays false until the next OK command sets it back to
                // true, and while it is false DoWork shows no failure messages.
                DataBuild.CanGenerateData = false;
                this.Cancelsign = true;
                LoadingWaitZBContent = "正在取消...";
                // If any row source is still null the loop throws, and the catch below logs it and
                // shows an error instead of calling DbscInforNoCmdHanlder.
                foreach (var item in this.ZBSource)
                {
                    item.ZBSingleChecked = false;
                }
                foreach (var item in this.GLBSource)
                {
                    item.GLBSingleChecked = false;
                }
                foreach (var item in this.FXBSource)
                {
                    item.FXBSingleChecked = false;
                }


                SelectedZBPos = -1;
                SelectedFXBPos = -1;
                SelectedGLBPos = -1;

                SelectedZBinfor = null;
                SelectedGLBinfor = null;
                SelectedFXBinfor = null;

                if (DbscInforNoCmdHanlder != null)
                    DbscInforNoCmdHanlder();
            }
            catch (Exception ex)
            {
                // Logged under a different message from the generation error, so the two cases can
                // be told apart in the log.
                log.Error("单表生成取消出错", ex);

                Container.Dispatcher.Invoke(new Action(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, "单表生成取消出错!", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }));
            }
        }

        private void AreaListCmdExecute(object ob)
        {
            if (null == AreaListCmdHandler)
            {
                return;
            }
            AreaListCmdHandler();
        }


        /// <summary>
        /// 检查生成的数据
        /// </summary>
        /// <returns></returns>
        private bool CheckData()
        {
            // Called from both the UI thread (preview) and the worker thread (generation). A code
            // or name made only of whitespace counts as missing.
            if (this.DQDM == null || this.DQDM.Trim().Length == 0)
            {
                Container.Dispatcher.Invoke(new Action(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, "地区代码为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }));
                return false;
            }
            if (this.DQMC == null || this.DQMC.Trim().Length == 0)
            {
                Container.Dispatcher.Invoke(new Action(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, "地区名称为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }));
                return false;
            }

            if (this.LoadPageIndex == 0)
            {
                if (ZBSource.FindAll(a => a.ZBSingleChecked).Count < 0)
                {
                    Container.Dispatcher.Invoke(new Action(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, "综表未选择！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }));
                    return false;
                }
            }
            else if (this.LoadPageIndex == 1)
            {
                if (GLBSource.FindAll(a => a.GLBSingleChecked).Count < 0)
                {
                    Container.Dispatcher.Invoke(new Action(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, "过录表未选择！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }));
                    return false;
                }
            }
            else if (this.LoadPageIndex == 2)
            {
                if (FXBSource.FindAll(a => a.FXBSingleChecked).Count < 0)
                {
                    Container.Dispatcher.Invoke(new Action(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, "分析表未选择！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }));
                    return false;
                }
            }
            return true;

        }

        /// <summary>
        /// 全选
        /// </summary>
        public void SelectAll()
        {
            // Returns at once when the summary rows are null, even on the other tabs. Otherwise it
            // checks every row of the current tab only; unknown tab indices change nothing.
            if (this.ZBSource == null)
            {
                return;
            }

            if (LoadPageIndex == 0 && this.ZBSource != null)
            {
                ZBSource.ForEach(item => item.ZBSingleChecked = true);
            }
            else if (LoadPageIndex == 1 && this.GLBSource != null)
            {
                GLBSource.ForEach(item => item.GLBSingleChecked = true);
            }
            else if (LoadPageIndex == 2 && this.FXBSource != null)
            {
                FXBSource.ForEach(item => item.FXBSingleChecked = true);
            }
        }

        /// <summary>
        /// 全不选
        /// </summary>
        public void UnSelectAll()
        {
            // Unlike SelectAll, each branch checks only its own collection for null, and only the
            // current tab's rows are unchecked; ZBDBName is not touched, since the OK command
            // rebuilds it.
            if (LoadPageIndex == 0 && this.ZBSource != null)
            {
                ZBSource.ForEach(item => item.ZBSingleChecked = false);
            }
            else if (LoadPageIndex == 1 && this.GLBSource != null)
            {
                GLBSource.ForEach(item => item.GLBSingleChecked = false);
            }
            else if (LoadPageIndex == 2 && this.FXBSource != null)
            {
                FXBSource.ForEach(item => item.FXBSingleChecked = false);
            }
        }
    }
}
