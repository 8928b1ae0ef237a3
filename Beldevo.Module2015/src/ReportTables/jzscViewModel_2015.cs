/*
 * Drives a screen that rebuilds summary, overview and analysis report data for one region code.
 * The setters of DQDM, GLBCheck and FXBCheck read the region's level through IDALZb.GetLevelNum
 * and cascade it into FXBEnabled and the province, city and county option flags, while ZBCheck is
 * stored as it is. JzscInforOKCmd checks for temporary and existing data on the calling thread. It
 * then uses a short-lived thread to start a BackgroundWorker whose DoWork deletes old data, runs
 * ZBDataBuild and then FXBDataBuild, and passes their progress through UpdatePro into the bound
 * progress properties. JzscInforNoCmd stops a run by setting Cancelsign and
 * DataBuild.CanGenerateData, detaching the builders and aborting the launch thread. The worker and
 * the command handlers share Cancelsign, signzb, signfxb, RunningWorker and ThreadJZSCBegin.
 */
using DevExpress.Xpf.Core;
using Beldevo.Configuration;
using Beldevo.Common;
using IxvoLia.BusinessRelatedControl;
using Beldevo.Module2015.buildforms;
using GalaSoft.MvvmLight;
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;
using Beldevo.Module2015.jbjyzt;
using Beldevo.DataAccess;
using Beldevo.DataAccess.Zbinfor;
using Beldevo.DataAccess.Fxbinfor;
using Beldevo.Model;
using Beldevo.Model._2015;

namespace Beldevo.Module2015.ReportTables
{
    /// <summary>
    /// Holds both the option state bound by the view and the generation run itself. ViewModelBase
    /// supplies RaisePropertyChanged, which every bound setter calls after storing its value.
    /// </summary>
    public class jzscViewModel_2015 : ViewModelBase
    {
        /// <summary>
        /// Written only when the generation run or the cancel command throws.
        /// </summary>
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(jzscViewModel_2015));

        /// <summary>
        /// Launch thread of the current run. A normal finish does not clear it, so the OK command
        /// tests IsAlive as well as null. It is cleared after an exception and in the cancel path.
        /// </summary>
        private Thread ThreadJZSCBegin = null;
        private Dictionary<string, DataTable> SaveTableHash = null;
        /// <summary>
        /// The builder that is running, if any. It is kept as a field so the cancel command can
        /// detach UpdatePro from it. DoWork sets it back to null after its stage.
        /// </summary>
        private ZBDataBuild signzb = null;
        private FXBDataBuild signfxb = null;
        /// <summary>
        /// DoWork resets this to false at the start of a run, and the cancel command sets it to
        /// true. It is tested before each stage and before every message box.
        /// </summary>
        private bool Cancelsign = false;
        /// <summary>
        /// The owner sets this, and it is passed to jbjyztHelper.HasTempData before a run may
        /// start.
        /// </summary>
        public MdiContainer PageMdiContainer { get; set; }
        /// <summary>
        /// RunningWorker is the worker of the current run and is null when none is running.
        /// CancelledWorker keeps a cancelled worker so a new run is refused while that worker's
        /// DoWork is still busy.
        /// </summary>
        private BackgroundWorker RunningWorker = null;
        private BackgroundWorker CancelledWorker = null;
        /// <summary>
        /// Bound command that only raises OnShowGLBPresentHandler.
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand CommandOnShowGLBPresent { get; set; }
        public event Action OnShowGLBPresentHandler;
        private string _Propresscontent = string.Empty;
        /// <summary>
        /// Progress text. UpdatePro builds it as a count plus a message, and it is cleared at the
        /// start and end of each stage.
        /// </summary>
        public string Propresscontent
        {
            get { return _Propresscontent; }
            set
            {
                _Propresscontent = value;
                this.RaisePropertyChanged("Propresscontent");
            }
        }
        private double _Propressbarvalue = 0;
        /// <summary>
        /// Progress percentage set by UpdatePro from a fraction, and reset to 0 between stages and
        /// on cancel.
        /// </summary>
        public double Propressbarvalue
        {
            get { return _Propressbarvalue; }
            set
            {
                _Propressbarvalue = value;
                this.RaisePropertyChanged("Propressbarvalue");
            }
        }

        private string _DefaultDQDM;
        public string DefaultDQDM
        {
            get { return _DefaultDQDM; }
            set { _DefaultDQDM = value; RaisePropertyChanged("DefaultDQDM"); }
        }
        private string _DQDM;
        /// <summary>
        /// Region code that every build and data check uses. Its setter drives the option cascade,
        /// so assigning it can change many other bound properties.
        /// </summary>
        public string DQDM
        {
            get { return _DQDM; }
            set
            {
                // The new value is stored first so that GetLevelNum below reads the new code and
                // not the previous one.
                _DQDM = value;
                #region 分析表级联调整
                // The level is fetched from the data layer on every region change. At levels 3 and
                // above the analysis table is disabled and unchecked. Because of that, the
                // FXBCheck setter runs before the cascade below reads FXBCheck.
                DQLevel = DALResolver.Instance.Resolve<IDALZb>().GetLevelNum(DQDM);
                if (DQLevel < 3)
                {
                    FXBEnabled = true;
                }
                else
                {
                    FXBEnabled = false;
                    FXBCheck = false;
                }
                #endregion
                #region 分析表GLBFXB级联调整
                // This block repeats the aggregation-level mapping from the GLBCheck and FXBCheck
                // setters. Any change to the mapping must be made in all three places.
                if (GLBCheck || FXBCheck)
                {
                    DQLevel = DALResolver.Instance.Resolve<IDALZb>().GetLevelNum(DQDM);
                    // Level 0 or -1 enables province, city and county. Level 1 drops province,
                    // level 2 keeps only county, and any higher level disables all three. County
                    // is the default check wherever it is available.
                    if (DQLevel == 0 || DQLevel == -1)
                    {
                        ShengJGLEnabled = true;
                        ShiJGLEnabled = true;
                        XianJGLEnabled = true;
                        ShengJGLCheck = false;
                        ShiJGLCheck = false;
                        XianJGLCheck = true;
                    }
                    else if (DQLevel == 1)
                    {
                        ShengJGLEnabled = false;
                        ShiJGLEnabled = true;
                        XianJGLEnabled = true;
                        ShengJGLCheck = false;
                        ShiJGLCheck = false;
                        XianJGLCheck = true;
                    }
                    else if (DQLevel == 2)
                    {
                        ShengJGLEnabled = false;
                        ShiJGLEnabled = false;
                        XianJGLEnabled = true;
                        ShengJGLCheck = false;
                        ShiJGLCheck = false;
                        XianJGLCheck = true;
                    }
                    else
                    {
                        ShengJGLEnabled = false;
                        ShiJGLEnabled = false;
                        XianJGLEnabled = false;
                        ShengJGLCheck = false;
                        ShiJGLCheck = false;
                        XianJGLCheck = false;
                    }
                }
                #endregion
                #region 分析表综合表级联
                // Township summaries are involved only when the summary or overview table is
                // selected. For example, a nine-character code such as "123456789" is longer than
                // six characters and does not end in "0000", so it sets the check. A longer code
                // ending in "0000" leaves the check unchanged.
                if (ZBCheck || GLBCheck)
                {
                    // Selecting a region code longer than six characters that does not end in
                    // "0000" turns township summaries on automatically. This happens only while
                    // the summary or overview table is selected. This setter never turns the
                    // option back off.
                    if (!string.IsNullOrEmpty(value) && value.Length > 6 && !value.EndsWith("0000") && !XiangJiZongBiaoShengChengCheck)
                    {
                        XiangJiZongBiaoShengChengCheck = true;
                    }
                }
                #endregion
                // The DQDM change is raised last, after all dependent flags have been updated and
                // raised.
                RaisePropertyChanged("DQDM");
            }
        }
        private string _DQMC;
        public string DQMC { get { return _DQMC; } set { _DQMC = value; RaisePropertyChanged("DQMC"); } }
        /// <summary>
        /// Raised by AreaListCmd. A subscriber usually picks a region and reports back through
        /// SetDataByRegionInfo.
        /// </summary>
        public event Action AreaListCmdHandler;
        private GalaSoft.MvvmLight.Command.RelayCommand<object> _AreaListCmd;
        public GalaSoft.MvvmLight.Command.RelayCommand<object> AreaListCmd{ get { return _AreaListCmd; } set { _AreaListCmd = value; } }

        /// <summary>
        /// Copied into signzb.GenerateLevelNum3 just before the summary build. The DQDM setter and
        /// DoWork turn it on, and checking FXBCheck clears it.
        /// </summary>
        private bool _XiangJiZongBiaoShengChengCheck;
        public bool XiangJiZongBiaoShengChengCheck { get { return _XiangJiZongBiaoShengChengCheck; } set { _XiangJiZongBiaoShengChengCheck = value; RaisePropertyChanged("XiangJiZongBiaoShengChengCheck"); } }
        /// <summary>
        /// The field starts at the enum default, Visible. FXBCheck switches it between Visible and
        /// Collapsed.
        /// </summary>
        private System.Windows.Visibility _XiangJiZongBiaoShengChengVisible;
        public System.Windows.Visibility XiangJiZongBiaoShengChengVisible { get { return _XiangJiZongBiaoShengChengVisible; } set { _XiangJiZongBiaoShengChengVisible = value; RaisePropertyChanged("XiangJiZongBiaoShengChengVisible"); } }
        private bool _ZBCheck = true;
        /// <summary>
        /// Defaults to true. Unlike GLBCheck and FXBCheck, changing it triggers no cascade, and
        /// either value is simply stored and raised.
        /// </summary>
        public bool ZBCheck
        {
            get { return _ZBCheck; }
            set
            {
                if (!value)
                {
                    _ZBCheck = value;
                    RaisePropertyChanged("ZBCheck");
                }
                else
                {
                    _ZBCheck = value;
                    RaisePropertyChanged("ZBCheck");
                }
            }
        }

        private bool _GLBCheck = false;
        /// <summary>
        /// Checking it maps the region level onto the province, city and county options. Unchecking
        /// it clears those options unless FXBCheck is still set.
        /// </summary>
        public bool GLBCheck
        {
            get { return _GLBCheck; }
            set
            {
                if (!value)
                {
                    // The field is stored before CheckGLBandFXB runs, so that check sees false
                    // here and only FXBCheck decides whether the options are cleared.
                    _GLBCheck = value;
                    // Unchecking clears the aggregation-level options only when neither the
                    // overview nor the analysis table is still selected.
                    if (!CheckGLBandFXB())
                    {
                        SetGLJCenabled(false);
                    }
                    RaisePropertyChanged("GLBCheck");
                }
                else
                {
                    // The level is read again here so a region change made since the last lookup
                    // is honoured.
                    DQLevel = DALResolver.Instance.Resolve<IDALZb>().GetLevelNum(DQDM);
                    if (DQLevel == 0 || DQLevel == -1)
                    {
                        ShengJGLEnabled = true;
                        ShiJGLEnabled = true;
                        XianJGLEnabled = true;
                        ShengJGLCheck = false;
                        ShiJGLCheck = false;
                        XianJGLCheck = true;
                    }
                    else if (DQLevel == 1)
                    {
                        ShengJGLEnabled = false;
                        ShiJGLEnabled = true;
                        XianJGLEnabled = true;
                        ShengJGLCheck = false;
                        ShiJGLCheck = false;
                        XianJGLCheck = true;
                    }
                    else if (DQLevel == 2)
                    {
                        ShengJGLEnabled = false;
                        ShiJGLEnabled = false;
                        XianJGLEnabled = true;
                        ShengJGLCheck = false;
                        ShiJGLCheck = false;
                        XianJGLCheck = true;
                    }
                    else
                    {
                        ShengJGLEnabled = false;
                        ShiJGLEnabled = false;
                        XianJGLEnabled = false;
                        ShengJGLCheck = false;
                        ShiJGLCheck = false;
                        XianJGLCheck = false;
                    }
                    // Both branches store the value. CheckGLBandFXB reads the field, so at this
                    // point it reflects the old state. SetGLJCenabled(true) has no effect because
                    // it only acts on false.
                    if (CheckGLBandFXB())
                    {
                        _GLBCheck = value;
                        RaisePropertyChanged("GLBCheck");
                    }
                    else
                    {
                        _GLBCheck = value;
                        SetGLJCenabled(true);
                        RaisePropertyChanged("GLBCheck");
                    }
                }
            }
        }

        private bool _FXBCheck = false;
        /// <summary>
        /// Checking it also forces GLBCheck on, so the analysis table is never selected without the
        /// overview table through this setter.
        /// </summary>
        public bool FXBCheck
        {
            get { return _FXBCheck; }
            set
            {
                if (!value)
                {
                    // Stored first so CheckGLBandFXB sees the new false value and only GLBCheck
                    // decides.
                    _FXBCheck = value;
                    if (!CheckGLBandFXB())
                    {
                        SetGLJCenabled(false);
                    }
                    RaisePropertyChanged("FXBCheck");
                    // Township summaries are offered only while the analysis table is unchecked.
                    // Checking the analysis table hides the option and also clears it.
                    if (!FXBCheck)
                    {
                        XiangJiZongBiaoShengChengVisible = Visibility.Visible;
                    }
                    else
                    {
                        XiangJiZongBiaoShengChengVisible = Visibility.Collapsed;
                        XiangJiZongBiaoShengChengCheck = false;
                    }
                }
                else
                {
                    DQLevel = DALResolver.Instance.Resolve<IDALZb>().GetLevelNum(DQDM);
                    // Checking the analysis table also checks the overview table. That runs the
                    // GLBCheck setter, including its level mapping, before this block applies the
                    // same mapping again.
                    GLBCheck = true;
                    if (DQLevel == 0 || DQLevel == -1)
                    {
                        ShengJGLEnabled = true;
                        ShiJGLEnabled = true;
                        XianJGLEnabled = true;
                        ShengJGLCheck = false;
                        ShiJGLCheck = false;
                        XianJGLCheck = true;
                    }
                    else if (DQLevel == 1)
                    {
                        ShengJGLEnabled = false;
                        ShiJGLEnabled = true;
                        XianJGLEnabled = true;
                        ShengJGLCheck = false;
                        ShiJGLCheck = false;
                        XianJGLCheck = true;
                    }
                    else if (DQLevel == 2)
                    {
                        ShengJGLEnabled = false;
                        ShiJGLEnabled = false;
                        XianJGLEnabled = true;
                        ShengJGLCheck = false;
                        ShiJGLCheck = false;
                        XianJGLCheck = true;
                    }
                    else
                    {
                        ShengJGLEnabled = false;
                        ShiJGLEnabled = false;
                        XianJGLEnabled = false;
                        ShengJGLCheck = false;
                        ShiJGLCheck = false;
                        XianJGLCheck = false;
                    }
                    // GLBCheck was set to true just above, so CheckGLBandFXB returns true at this
                    // point and the first branch is taken.
                    if (CheckGLBandFXB())
                    {
                        _FXBCheck = value;
                        RaisePropertyChanged("FXBCheck");
                    }
                    else
                    {
                        _FXBCheck = value;
                        SetGLJCenabled(true);
                        RaisePropertyChanged("FXBCheck");
                    }
                    // The field now holds true, so this hides the township option and clears it.
                    if (!FXBCheck)
                    {
                        XiangJiZongBiaoShengChengVisible = Visibility.Visible;
                    }
                    else
                    {
                        XiangJiZongBiaoShengChengVisible = Visibility.Collapsed;
                        XiangJiZongBiaoShengChengCheck = false;
                    }
                }
            }
        }
        private bool _FXBEnabled = true;
        /// <summary>
        /// Cleared by the DQDM setter for regions at level 3 or deeper, which also unchecks
        /// FXBCheck.
        /// </summary>
        public bool FXBEnabled { get { return _FXBEnabled; } set { _FXBEnabled = value; RaisePropertyChanged("FXBEnabled"); } }
        private bool _ShengJGLEnabled = false;
        /// <summary>
        /// The six level flags below are written only by the cascades, SetGLJCenabled and InitData.
        /// GetGuoLuJiCi reads only the province and city checks.
        /// </summary>
        public bool ShengJGLEnabled { get { return _ShengJGLEnabled; } set { _ShengJGLEnabled = value; RaisePropertyChanged("ShengJGLEnabled"); } }
        private bool _ShengJGLCheck = false;
        public bool ShengJGLCheck { get { return _ShengJGLCheck; } set { _ShengJGLCheck = value; RaisePropertyChanged("ShengJGLCheck"); } }
        private bool _ShiJGLEnabled = false;
        public bool ShiJGLEnabled { get { return _ShiJGLEnabled; } set { _ShiJGLEnabled = value; RaisePropertyChanged("ShiJGLEnabled"); } }
        private bool _ShiJGLCheck = false;
        public bool ShiJGLCheck { get { return _ShiJGLCheck; } set { _ShiJGLCheck = value; RaisePropertyChanged("ShiJGLCheck"); } }
        private bool _XianJGLEnabled = false;
        public bool XianJGLEnabled { get { return _XianJGLEnabled; } set { _XianJGLEnabled = value; RaisePropertyChanged("XianJGLEnabled"); } }
        private bool _XianJGLCheck = false;
        public bool XianJGLCheck { get { return _XianJGLCheck; } set { _XianJGLCheck = value; RaisePropertyChanged("XianJGLCheck"); } }

        private GalaSoft.MvvmLight.Command.RelayCommand<object> _JzscInforOKCmd;
        /// <summary>
        /// Starts a run through JzscInforOKCmdHanlderExecute.
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand<object> JzscInforOKCmd { get { return _JzscInforOKCmd; } set { _JzscInforOKCmd = value; } }
        /// <summary>
        /// Public callback that the cancel command invokes after it has reset its own state.
        /// </summary>
        public Action JzscInforNoCmdHanlder;
        private GalaSoft.MvvmLight.Command.RelayCommand<object> _JzscInforNoCmd;
        public GalaSoft.MvvmLight.Command.RelayCommand<object> JzscInforNoCmd { get { return _JzscInforNoCmd; } set { _JzscInforNoCmd = value; } }

        /// <summary>
        /// -2 means the level has not been read yet. -1 and 0 are both treated as the top level.
        /// </summary>
        private int DQLevel = -2;
        private bool _IsLoadingZBVisible = false;

        /// <summary>
        /// Shows or hides the loading overlay. Each stage of DoWork sets it to true before it
        /// starts and to false when it ends.
        /// </summary>
        public bool IsLoadingZBVisible
        {
            get { return _IsLoadingZBVisible; }

            set
            {
                _IsLoadingZBVisible = value;
                this.RaisePropertyChanged("IsLoadingZBVisible");
                // Only showing the overlay resets the text, so a new run does not show the last
                // message of the previous run.
                if (value)
                {
                    LoadingWaitZBContent = "正在处理...";
                }
            }
        }
        /// <summary>
        /// Overlay text that DoWork and DeleteData change as each stage begins.
        /// </summary>
        private string _LoadingWaitZBContent = "正在处理...";

        public string LoadingWaitZBContent
        {
            get { return _LoadingWaitZBContent; }
            set { _LoadingWaitZBContent = value; this.RaisePropertyChanged("LoadingWaitZBContent"); }
        }
        
        /// <summary>
        /// Only wires the four commands. InitData must be called separately to load the region and
        /// the default choices.
        /// </summary>
        public jzscViewModel_2015()
        {
            SaveTableHash = new Dictionary<string, DataTable>();

            this.CommandOnShowGLBPresent = new GalaSoft.MvvmLight.Command.RelayCommand(OnShowGLBPresent);
            this.AreaListCmd = new GalaSoft.MvvmLight.Command.RelayCommand<object>(AreaListCmdExecute);
            this.JzscInforOKCmd = new GalaSoft.MvvmLight.Command.RelayCommand<object>(JzscInforOKCmdHanlderExecute);
            this.JzscInforNoCmd = new GalaSoft.MvvmLight.Command.RelayCommand<object>(JzscInforNoCmdHanlderExecute);
        }

        private void OnShowGLBPresent()
        {
            // The command does nothing when no handler is attached.
            if (OnShowGLBPresentHandler == null) return;
            OnShowGLBPresentHandler();
        }

        /// <summary>
        /// DQDM is set before the check boxes. Its setter cascades on the current check states, and
        /// the assignments that follow then reset them.
        /// </summary>
        public void InitData()
        {
            Propresscontent = string.Empty;
            Propressbarvalue = 0;

            // DQDM changes only when a logged-in account exists. Otherwise the previous region and
            // its cascade stay in place.
            if (UserContext.Instance != null && UserContext.Instance.Account != null)
            {
                DQDM = UserContext.Instance.Account.DQDM;

            }
            // Unchecking GLBCheck and then FXBCheck runs their false branches, which clear the
            // level options and make the township option visible again. The explicit resets below
            // then set the same six flags to false once more.
            ZBCheck = true;
            GLBCheck = false;
            FXBCheck = false;
            ShengJGLEnabled = false;
            ShiJGLEnabled = false;
            XianJGLEnabled = false;
            ShengJGLCheck = false;
            ShiJGLCheck = false;
            XianJGLCheck = false;
            // Hiding the overlay leaves LoadingWaitZBContent unchanged.
            IsLoadingZBVisible = false;
        }


        /// <summary>
        /// A null region is ignored. DQDM is assigned before DQMC, so the level cascade runs
        /// against the new code.
        /// </summary>
        public void SetDataByRegionInfo(object obj,Beldevo.Model._2015.ModelRegionInfo regionInfo)
        {
            if (regionInfo == null)
            {
                return;
            }
    
            DQDM = regionInfo.DQDM;
            DQMC = regionInfo.DQMC;
        }
        /// <summary>
        /// Maps the chosen aggregation level to the code passed to SetGLLevel: 0 for province, 1
        /// for city, and 2 otherwise. County, or no choice at all, therefore both give 2.
        /// </summary>
        private int GetGuoLuJiCi()
        {
            int i = 2;
            // The province check is tested first, so when province and city are both checked the
            // result is 0. With only the city check set, the result is 1.
            if (ShengJGLCheck)
            {
                i = 0;
            }
            else if (ShiJGLCheck)
            {
                i = 1;
            }
            return i;
        }
        /// <summary>
        /// Reads the properties, which return the backing fields directly. The result therefore
        /// depends on whether the caller stored its own field before calling.
        /// </summary>
        private bool CheckGLBandFXB()//确定是否使用国民经济过录级次
        {
            if ((GLBCheck || FXBCheck))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Only false is acted on: it disables and unchecks all three levels. Passing true does
        /// nothing.
        /// </summary>
        private void SetGLJCenabled(bool bo)
        {
            if (!bo)
            {
                ShengJGLEnabled = bo;
                ShiJGLEnabled = bo;
                XianJGLEnabled = bo;
                ShengJGLCheck = bo;
                ShiJGLCheck = bo;
                XianJGLCheck = bo;
            }
        }
        /// <summary>
        /// 删除原有数据
        /// </summary>
        private void DeleteData()
        {
            // Runs on the worker thread as the first step of DoWork, before any build.
            LoadingWaitZBContent = "正在删除旧数据...";
            // The pre-check may truncate analysis tables before the per-table deletes below.
            JYBJZSC();
            if (ZBCheck || GLBCheck)
            {
                // Each row of SelectDelete names one table in its "TableName" column, and that
                // table is deleted through IDALZb. The resolver is resolved again on every row.
                DataTable ds = DALResolver.Instance.Resolve<IDALZb>().SelectDelete();
                if (ds != null && ds.Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Rows.Count; i++)
                    {
                        DALResolver.Instance.Resolve<IDALZb>().DeleteData(ds.Rows[i]["TableName"].ToString());
                    }
                }
            }
            if (FXBCheck)
            {
                // Lists the analysis tables that are to be cleared. This runs only when FXBCheck
                // is set, so selecting only the summary or overview table leaves analysis data in
                // place.
                DataTable dsDT = DALResolver.Instance.Resolve<IDALFxb>().SelectFenXiBiaoTable();
                if (dsDT != null && dsDT.Rows.Count > 0)
                {
                    IDALFxb ids = DALResolver.Instance.Resolve<IDALFxb>();
                    for (int i = 0; i < dsDT.Rows.Count; i++)
                    {
                        // Tables whose name has '4', '6' or '8' as its second character are
                        // skipped one by one. They are cleared in bulk through f4/f4f, f6/f6f and
                        // f8/f8f just below. The index [1] needs every TableName to be at least
                        // two characters long, or it throws.
                        if (dsDT.Rows[i]["TableName"].ToString()[1] != '4' && dsDT.Rows[i]["TableName"].ToString()[1] != '6' && dsDT.Rows[i]["TableName"].ToString()[1] != '8')
                        {
                            ids.DeleteData(dsDT.Rows[i]["TableName"].ToString());
                        }
                    }
                    // These six bulk deletes run only when SelectFenXiBiaoTable returned at least
                    // one row. With no rows, the shared tables are left untouched.
                    ids.DeleteData("f4");
                    ids.DeleteData("f4f");
                    ids.DeleteData("f6");
                    ids.DeleteData("f6f");
                    ids.DeleteData("f8");
                    ids.DeleteData("f8f");
                }
            }
        }
        /// <summary>
        /// Runs on a thread-pool thread. The stages run in a fixed order: check the selection,
        /// reset progress, delete old data, build the summary tables, then build the analysis
        /// tables. Message boxes are shown directly from this thread.
        /// </summary>
        private void RunningWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (!ZBCheck && !GLBCheck && !FXBCheck)
                {
                    // This early return happens before the overlay is shown, so there is nothing
                    // to hide.
                    System.Windows.MessageBox.Show("请选择要生成的表项！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                    return;
                }
                // The flag is reset before deletion, so a cancel during deletion still stops both
                // build stages.
                Cancelsign = false;
                IsLoadingZBVisible = true;
                LoadingWaitZBContent = "正在初始化...";
                Propresscontent = string.Empty;
                Propressbarvalue = 0;
                //删除过程修改，放入同一个线程中进行
                DeleteData();
                LoadingWaitZBContent = "初始化完成...";
                // Cancelsign is checked between stages. Cancelling during the summary build skips
                // the analysis build, and every message is suppressed once it is set.
                if (!Cancelsign)
                {
                    if (ZBCheck || GLBCheck)
                    {
                        IsLoadingZBVisible = true;
                        // A new builder is created for every run, and the field lets the cancel
                        // command reach it while BuildData is running.
                        signzb = new ZBDataBuild();
                        // A nine-character region code always forces township summaries on,
                        // whatever the user chose. The value is copied into the builder before
                        // BuildData runs.
                        if (!string.IsNullOrEmpty(DQDM) && DQDM.Length == 9)
                        {
                            this.XiangJiZongBiaoShengChengCheck = true;
                        }
                        signzb.GenerateLevelNum3 = this.XiangJiZongBiaoShengChengCheck;
                        // Progress from BuildData reaches the bound properties through UpdatePro
                        // until the handler is removed below or by the cancel command.
                        signzb.updatepro += new Action<string, double, double, double>(UpdatePro);
                        // A true result with no built table names means the base tables had no
                        // data. That is reported separately from an outright failure.
                        if (signzb.BuildData(this.DQDM, null))
                        {
                            if (signzb != null && signzb.buildSuccessTableNames != null && signzb.buildSuccessTableNames.Count > 0)
                            {
                                if (!Cancelsign)
                                {
                                    // When the analysis table also follows, the completion message
                                    // is left to the analysis step so only one message is shown.
                                    if (!FXBCheck)
                                    {
                                        System.Windows.MessageBox.Show("生成完成，请在报表查询中查看！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                                    }
                                }
                            }
                            else
                            {
                                if (!Cancelsign)
                                {
                                    System.Windows.MessageBox.Show("生成失败，基表无数据！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                                }
                            }
                        }
                        else
                        {
                            if (!Cancelsign)
                            {
                                System.Windows.MessageBox.Show("生成失败！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                            }
                        }
                        // Progress is reset after the summary stage so the analysis stage starts
                        // from zero.
                        Propresscontent = string.Empty;
                        Propressbarvalue = 0;
                        IsLoadingZBVisible = false;
                        // The handler is removed and the reference cleared so a later cancel does
                        // not detach from a finished builder.
                        if (signzb != null)
                        {
                            signzb.updatepro -= new Action<string, double, double, double>(UpdatePro);
                            signzb = null;
                        }
                    }
                }
                #region 生成数据库
                if (!Cancelsign)
                {
                    if (FXBCheck)
                    {
                        IsLoadingZBVisible = true;
                        signfxb = new FXBDataBuild();
                        signfxb.updatepro += new Action<string, double, double, double>(UpdatePro);
                        // The chosen level is passed as text. For example, with only the city
                        // check set, GetGuoLuJiCi returns 1 and SetGLLevel receives "1".
                        int i = GetGuoLuJiCi();
                        signfxb.SetGLLevel(i.ToString());
                        if (signfxb.BuildData(this.DQDM, null))
                        {
                            if (signfxb != null && signfxb.buildSuccessTableNames != null && signfxb.buildSuccessTableNames.Count > 0)
                            {
                                if (!Cancelsign)
                                {
                                    // An analysis-only run gets its own completion message.
                                    // Otherwise one combined message stands for both stages,
                                    // because the summary stage stayed silent when FXBCheck was
                                    // set.
                                    if (FXBCheck && !ZBCheck && !GLBCheck)
                                    {
                                        if (!Cancelsign)
                                        {
                                            System.Windows.MessageBox.Show("分析表生成完成，请在报表查询中查看！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                                        }
                                    }
                                    else
                                    {
                                        if (!Cancelsign)
                                        {
                                            System.Windows.MessageBox.Show("集中生成完成，请在报表查询中查看！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (!Cancelsign)
                                {
                                    System.Windows.MessageBox.Show("分析表生成失败！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                                }
                            }
                        }
                        else
                        {
                            if (!Cancelsign)
                            {
                                System.Windows.MessageBox.Show("分析表生成失败！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                            }
                        }
                        IsLoadingZBVisible = false;
                        Propresscontent = string.Empty;
                        Propressbarvalue = 0;
                        if (signfxb != null)
                        {
                            signfxb.updatepro -= new Action<string, double, double, double>(UpdatePro);
                            signfxb = null;
                        }
                    }
                }
                #endregion
            }
            catch (ThreadAbortException tre)
            {
                // Only logs. The thread and overlay reset done in the general catch below is not
                // repeated here.
                log.Error("集中生成失败", tre);
            }
            catch (Exception ex)
            {
                log.Error("集中生成失败", ex);
                // Resets the thread and the loading overlay so the next click can start a new run.
                ThreadJZSCBegin = null;
                IsLoadingZBVisible = false;
                System.Windows.MessageBox.Show("集中生成出错");
            }
        }

        /// <summary>
        /// 集中生成前进行检测
        /// </summary>
        private void JYBJZSC()
        {
            // Runs only when the analysis table is selected. JUDGE decides whether
            // TruncatezfxbTables is called before the regular deletes.
            if (FXBCheck)
            {
                if (DALResolver.Instance.Resolve<IDALZb>().JUDGE())//对当前登录的地区是否为企业地区进行判断
                {
                    DALResolver.Instance.Resolve<IDALZb>().TruncatezfxbTables();
                }
            }
        }
        /// <summary>
        /// 开始进行集中生成
        /// </summary>
        /// <param name="ob"></param>
        private void JzscInforOKCmdHanlderExecute(object ob)
        {
            // Stops silently when HasTempData reports temporary data. No message is shown from
            // here.
            if (jbjyztHelper.HasTempData(PageMdiContainer))
            {
                return;
            }

            // The existing-data check and its prompt run on the calling thread before the re-entry
            // guards below. A click during a run can therefore still show the prompt before it
            // returns.
            if (CheckDatainDB())
            {
                if (System.Windows.MessageBox.Show("数据已经存在，是否继续生成！", "提示", System.Windows.MessageBoxButton.OKCancel, System.Windows.MessageBoxImage.Asterisk) != System.Windows.MessageBoxResult.OK)
                {
                    // Declining the prompt resets the overlay and progress and starts nothing.
                    IsLoadingZBVisible = false;
                    Propresscontent = string.Empty;
                    Propressbarvalue = 0;
                    return;
                }
            }
            if (ThreadJZSCBegin != null && ThreadJZSCBegin.IsAlive)
            {
                return;
            }
            //增加多次点击限制              
            if (this.RunningWorker != null && this.RunningWorker.IsBusy)
                return;
            // Refuses to start while a cancelled worker is still inside DoWork, so two runs never
            // overlap.
            if (this.CancelledWorker != null && this.CancelledWorker.IsBusy)
                return;
            // This shared flag is reset to true on every start. The cancel command sets it to
            // false to stop generation in progress.
            DataBuild.CanGenerateData = true;
            // A background thread only creates and starts the worker and then ends. It therefore
            // does not keep the process alive.
            ThreadJZSCBegin = new Thread(JZSCBeginWorking);
            ThreadJZSCBegin.IsBackground = true;
            ThreadJZSCBegin.Start();
        }
        /// <summary>
        /// Runs on the launch thread. RunWorkerAsync queues DoWork to the thread pool and returns,
        /// so this thread ends right away. Because the worker is created off the UI thread,
        /// BackgroundWorker raises RunWorkerCompleted on a pool thread as well.
        /// </summary>
        private void JZSCBeginWorking()
        {
            RunningWorker = new BackgroundWorker();
            RunningWorker.WorkerSupportsCancellation = true;
            RunningWorker.DoWork += new DoWorkEventHandler(RunningWorker_DoWork);
            RunningWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RunningWorker_RunWorkerCompleted);
            RunningWorker.RunWorkerAsync();
        }
        /// <summary>
        /// arg2 is a fraction scaled to a percentage, so 0.25 becomes 25. The text becomes
        /// "done/total" followed by the message, for example "3/10" plus arg1.
        /// </summary>
        private void UpdatePro(string arg1, double arg2, double arg3, double arg4)
        {
            // The text is assigned twice, first the bare message and then the message with the
            // count in front, so bindings can briefly see the first value.
            this.Propresscontent = arg1;
            this.Propressbarvalue = arg2 * 100;
            this.Propresscontent = arg3.ToString() + "/" + arg4.ToString() + this.Propresscontent;
        }

        /// <summary>
        /// 生成完毕之后进行...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RunningWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs only for a run that was not cancelled, because the cancel command removes this
            // handler first. It detaches both handlers and releases the worker so the next click
            // creates a new one.
            RunningWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(RunningWorker_RunWorkerCompleted);
            RunningWorker.DoWork -= new DoWorkEventHandler(RunningWorker_DoWork);
            RunningWorker.Dispose();
            RunningWorker = null;
        }
        /// <summary>
        /// 集中生成取消
        /// </summary>
        /// <param name="ob"></param>
        private void JzscInforNoCmdHanlderExecute(object ob)
        {
            try
            {
                // CancelAsync only sets a request flag. The build itself stops through Cancelsign
                // and DataBuild.CanGenerateData, which is why both are set here.
                if (RunningWorker != null)
                {
                    // Set before CancelAsync so DoWork's next Cancelsign check already sees it.
                    this.Cancelsign = true;
                    // Kept so that JzscInforOKCmdHanlderExecute refuses a new run until this
                    // worker's DoWork has finished.
                    CancelledWorker = RunningWorker;
                    RunningWorker.CancelAsync();
                    // Once the handlers are detached, finishing the cancelled run no longer
                    // disposes or clears RunningWorker.
                    RunningWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(RunningWorker_RunWorkerCompleted);
                    RunningWorker.DoWork -= new DoWorkEventHandler(RunningWorker_DoWork);
                    RunningWorker.Dispose();
                    RunningWorker = null;
                }
                // Set even when no worker exists, so a build that is still running through
                // DataBuild stops generating.
                DataBuild.CanGenerateData = false;
                IsLoadingZBVisible = false;
                // Detaching here stops a builder that is still running from updating the progress
                // properties after the overlay is hidden.
                if (signzb != null)
                {
                    signzb.updatepro -= new Action<string, double, double, double>(UpdatePro);
                    signzb = null;
                }
                if (signfxb != null)
                {
                    signfxb.updatepro -= new Action<string, double, double, double>(UpdatePro);
                    signfxb = null;
                }
                Propresscontent = string.Empty;
                Propressbarvalue = 0;
                //「数据发布」取消时调用检查状态的方法，重置状态
                if (JzscInforNoCmdHanlder != null)
                {
                    JzscInforNoCmdHanlder();
                }
                // Running is zero in ThreadState, so a live background thread reports exactly
                // Background. That is why Background and Running are both tested.
                if (ThreadJZSCBegin != null)
                {
                    // Aborts the launch thread when it is running, background or already stopped.
                    // Afterwards the thread is cleared so a new run can start.
                    if ((ThreadJZSCBegin.IsAlive && (ThreadJZSCBegin.ThreadState == System.Threading.ThreadState.Background || ThreadJZSCBegin.ThreadState == System.Threading.ThreadState.Running)) ||
                        (ThreadJZSCBegin.ThreadState == System.Threading.ThreadState.Stopped))
                    {
                        ThreadJZSCBegin.Abort();
                        ThreadJZSCBegin = null;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("集中生成取消出错", ex);
                // Clears the thread even when cancelling fails, so the re-entry guard does not
                // block the next run.
                ThreadJZSCBegin = null;
                System.Windows.MessageBox.Show("集中生成取消出错", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }
        }
        /// <summary>
        /// Forwards the command to AreaListCmdHandler and does nothing when no handler is attached.
        /// </summary>
        private void AreaListCmdExecute(object ob)
        {
            if (AreaListCmdHandler != null)
            {
                AreaListCmdHandler();
            }
        }
       

        /// <summary>
        /// 合法性验证
        /// </summary>
        /// <returns></returns>
        private bool CheckData()
        {
            if (DQDM == null || DQDM.Trim().Length == 0)
            {
                System.Windows.MessageBox.Show("地区代码为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            if (DQMC == null || DQMC.Trim().Length == 0)
            {
                System.Windows.MessageBox.Show("地区名称为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            if (!ZBCheck && !GLBCheck && !FXBCheck)
            {
                System.Windows.MessageBox.Show("选择生成为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 判断基础库数据表是否存在数据(基础库数据表存在空表的情况，所以不能只判断是否存在表，要判断是否有数据)
        /// </summary>
        /// <returns></returns>
        private bool CheckDatainDB()
        {
            #region 基本表
            // Returns true at the first summary table that has data for DQDM, so later tables are
            // not queried. The list is checked in its written order.
            if (ZBCheck || GLBCheck)
            {
                List<string> tableNameList = new List<string>();
                tableNameList.Add("Z1");
                tableNameList.Add("Z2");
                tableNameList.Add("Z3");
                tableNameList.Add("Z3J");
                tableNameList.Add("Z4");
                tableNameList.Add("Z4A");
                tableNameList.Add("Z4B");
                tableNameList.Add("Z4C");
                tableNameList.Add("Z4J");
                tableNameList.Add("Z4JA");
                tableNameList.Add("Z4JB");
                tableNameList.Add("Z4JC");
                tableNameList.Add("Z5");
                tableNameList.Add("Z6");
                tableNameList.Add("Z7");
                tableNameList.Add("Z8_1");
                tableNameList.Add("Z8_2");
                tableNameList.Add("Z9");
                tableNameList.Add("Z10");
                tableNameList.Add("Z11");
                tableNameList.Add("Z12");
                tableNameList.Add("Z13");
                tableNameList.Add("Z14");
                tableNameList.Add("Z15");
                tableNameList.Add("ZB1");
                for (int i = 0; i < tableNameList.Count; i++)
                {
                    DataTable dt = null;
                    // When the resolver returns null, dt stays null and the table counts as empty.
                    IDALZb ihf = DALResolver.Instance.Resolve<IDALZb>();
                    if (ihf != null)
                    {
                        // Z7 is checked through the table "z7_1" and not under its own name.
                        if (tableNameList[i] == "Z7")
                        {
                            dt = ihf.SelectOne("z7_1", DQDM);
                        }
                        else
                        {
                            dt = ihf.SelectOne(tableNameList[i], DQDM);
                        }
                    }
                    // A table can exist but be empty, or return a row whose "xuhao" is null. Only
                    // a non-null "xuhao" in the first row counts as existing data.
                    if (dt != null && dt.Rows.Count > 0 && !dt.Rows[0].IsNull("xuhao"))
                    {
                        return true;
                    }
                }
            }
            #endregion
            #region 分析表
            // Reached only when no summary table had data, or when neither the summary nor the
            // overview table is selected.
            if (FXBCheck)
            {
                List<string> tableNameList = new List<string>();
                tableNameList.Add("F1");
                tableNameList.Add("F1x1");
                tableNameList.Add("F1x2");
                tableNameList.Add("F2_1");
                tableNameList.Add("F2_1F");
                tableNameList.Add("F2_2");
                tableNameList.Add("F2_2F");
                tableNameList.Add("F3");
                tableNameList.Add("F3F");
                tableNameList.Add("F4_1");
                tableNameList.Add("F4_1F");
                tableNameList.Add("F4_2");
                tableNameList.Add("F4_2F");
                tableNameList.Add("F4_3");
                tableNameList.Add("F4_3F");
                tableNameList.Add("F4_4");
                tableNameList.Add("F4_4F");
                tableNameList.Add("F4_6");
                tableNameList.Add("F4_6F");
                tableNameList.Add("F4_5");
                tableNameList.Add("F4_5F");
                tableNameList.Add("F4_7");
                tableNameList.Add("F4_7F");
                tableNameList.Add("F4_8");
                tableNameList.Add("F4_8F");
                tableNameList.Add("F4_9");
                tableNameList.Add("F4_9F");
                tableNameList.Add("F4_10");
                tableNameList.Add("F4_10F");
                tableNameList.Add("F4_11");
                tableNameList.Add("F4_11F");
                tableNameList.Add("F4_12");
                tableNameList.Add("F4_12F");
                tableNameList.Add("F4_13");
                tableNameList.Add("F4_13F");
                tableNameList.Add("F4_14");
                tableNameList.Add("F4_14F");
                tableNameList.Add("F5_1");
                tableNameList.Add("F5_1F");
                tableNameList.Add("F5_2");
                tableNameList.Add("F5_2F");
                tableNameList.Add("F6_1");
                tableNameList.Add("F6_1F");
                tableNameList.Add("F6_2");
                tableNameList.Add("F6_2F");
                tableNameList.Add("F6_3");
                tableNameList.Add("F6_3F");
                tableNameList.Add("F6_4");
                tableNameList.Add("F6_4F");
                tableNameList.Add("F6_6");
                tableNameList.Add("F6_6F");
                tableNameList.Add("F6_5");
                tableNameList.Add("F6_5F");
                tableNameList.Add("F6_7");
                tableNameList.Add("F6_7F");
                tableNameList.Add("F6_8");
                tableNameList.Add("F6_8F");
                tableNameList.Add("F6_9");
                tableNameList.Add("F6_9F");
                tableNameList.Add("F6_10");
                tableNameList.Add("F6_10F");
                tableNameList.Add("F6_11");
                tableNameList.Add("F6_11F");
                tableNameList.Add("F6_12");
                tableNameList.Add("F6_12F");
                tableNameList.Add("F6_13");
                tableNameList.Add("F6_13F");
                tableNameList.Add("F6_14");
                tableNameList.Add("F6_14F");
                tableNameList.Add("F7_1");
                tableNameList.Add("F7_1F");
                tableNameList.Add("F7_2");
                tableNameList.Add("F7_2F");
                tableNameList.Add("F8_1");
                tableNameList.Add("F8_1F");
                tableNameList.Add("F8_2");
                tableNameList.Add("F8_2F");
                tableNameList.Add("F8_3");
                tableNameList.Add("F8_3F");
                tableNameList.Add("F9");
                tableNameList.Add("F9F");
                for (int i = 0; i < tableNameList.Count; i++)
                {
                    // Each name takes one of two paths. For example, "F6_2" has no trailing F, so
                    // str stays "6_2", flag stays "F6", and the call is SelectOne("F6", DQDM,
                    // "6_2"). "F9F" has '9' as its second character, so it goes to
                    // SelectOne("F9F", DQDM, null).
                    DataTable dt = null;
                    // Tables whose second character is 4, 6 or 8 sit in the shared tables f4/f4f,
                    // f6/f6f and f8/f8f and are looked up by suffix. This matches the delete logic
                    // in DeleteData. The index [1] assumes every name here has at least two
                    // characters.
                    if (tableNameList[i][1] == '4' || tableNameList[i][1] == '6' || tableNameList[i][1] == '8')
                    {
                        // Splits the name into the shared table flag and the sub-table suffix.
                        // "F4_1F" gives str "4_1F", then "4_1" once the trailing F is cut. The
                        // flag goes from "F4" to "F4f", so the call becomes SelectOne("F4f", DQDM,
                        // "4_1").
                        string str = tableNameList[i].Substring(1);
                        string flag = tableNameList[i].Substring(0, 2);
                        if (str[str.Length - 1] == 'F')
                        {
                            str = str.Substring(0, str.Length - 1);
                            flag = flag + "f";
                        }
                        IDALFxb ihf = DALResolver.Instance.Resolve<IDALFxb>();
                        if (ihf != null)
                        {
                            dt = ihf.SelectOne(flag, DQDM, str);
                        }
                        if (dt != null && dt.Rows.Count > 0 && !dt.Rows[0].IsNull("xuhao"))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        IDALFxb ihf = DALResolver.Instance.Resolve<IDALFxb>();
                        if (ihf != null)
                        {
                            dt = ihf.SelectOne(tableNameList[i], DQDM, null);
                        }
                        // Unlike the other branches, any returned row counts as existing data
                        // here, without checking "xuhao" for null.
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            return true;
                        }
                    }
                }
            }
            #endregion
            // Returns false when nothing is selected or when none of the listed tables has data
            // for DQDM.
            return false;
        }
    }
}
