/*
 * Drives a batch generation screen. Property setters keep a web of checkboxes in line with the
 * level that IZbDataAccess.GetLevelNum reports for DQDM, and the OK command runs the table builds
 * off the UI thread. JzscInforOKCmdHanlderExecute first checks for unsaved temporary data, missing
 * last-year FXB data and existing rows. It then starts a thread whose only job is to launch a
 * BackgroundWorker. RunningWorker_DoWork runs ZBDataBuild when ZB or GLB is checked, then
 * FXBDataBuild when FXB is checked, sending progress through UpdatePro and reading Cancelsign
 * between stages. The cancel command sets Cancelsign and detaches the builders, and
 * RunWorkerCompleted resets progress and re-enables the button.
 */
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.View.buildforms;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Threading;
using System.ComponentModel;
using log4net;
using IxvoLia.Model;
using System.Text;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.View.UnverifiedData;
using IxvoLia.JTableLibUnity;

namespace Beldevo.Year_2017_Rep.View.jzsc
{
    public class jzscViewModel_2015 : ViewModelBase
    {
        ILog log = LogManager.GetLogger(typeof(jzscViewModel_2015));
        /// <summary>
        /// Thread started by the OK command only to create and start RunningWorker. The OK command
        /// checks it to refuse a second run, and the cancel command aborts it.
        /// </summary>
        private Thread ThreadJZSCBegin;
        /// <summary>
        /// Builder for the current ZB/GLB stage. It is kept in a field so the cancel command can
        /// detach UpdatePro from it, and it is null outside that stage.
        /// </summary>
        private ZBDataBuild signzb;
        /// <summary>
        /// Builder for the current FXB stage, kept for the same reason as signzb; null outside that
        /// stage.
        /// </summary>
        private FXBDataBuild signfxb;
        /// <summary>
        /// Reset to false at the start of each worker run and set true by the cancel command. The
        /// worker reads it between stages and before each result message, so a cancelled run shows
        /// no result.
        /// </summary>
        private bool Cancelsign;//是否取消
        /// <summary>
        /// Created for each run by JZSCBeginWorking, then disposed and nulled in
        /// RunWorkerCompleted. A non-null, busy worker therefore means a run is in progress.
        /// </summary>
        private BackgroundWorker RunningWorker;

        /// <summary>
        /// The worker uses its Dispatcher to show result messages on the UI thread, so it must be
        /// assigned before a run reaches any result. jbjyztHelper.HasTempData also receives it.
        /// </summary>
        public MdiContainer PageMdiContainer
        {
            get;
            set;
        }

        /// <summary>
        /// Raised through OnShowGLBPresent when CommandOnShowGLBPresent executes; nothing happens
        /// if no handler is attached.
        /// </summary>
        public event Action OnShowGLBPresentHandler;
        public RelayCommand CommandOnShowGLBPresent
        {
            get;
            set;
        }

        #region 生成

        private string _Propresscontent = string.Empty;
        /// <summary>
        /// Progress text bound to the view. UpdatePro writes it as "done/total" followed by the
        /// builder's message, and it is cleared at the start and end of each run.
        /// </summary>
        public String Propresscontent
        {
            get
            {
                return _Propresscontent;
            }
            set
            {
                this._Propresscontent = value;
                base.RaisePropertyChanged("Propresscontent");
            }
        }

        private double _Propressbarvalue = 0;
        /// <summary>
        /// Progress bar value on a 0–100 scale, obtained in UpdatePro by multiplying the builder's
        /// fraction by 100.
        /// </summary>
        public double Propressbarvalue
        {
            get
            {
                return _Propressbarvalue;
            }
            set
            {
                this._Propressbarvalue = value;
                base.RaisePropertyChanged("Propressbarvalue");
            }
        }

        private string _DefaultDQDM;
        public string DefaultDQDM
        {
            get
            {
                return _DefaultDQDM;
            }
            set
            {
                this._DefaultDQDM = value;
                base.RaisePropertyChanged("DefaultDQDM");
            }
        }

        private string _DQDM;
        /// <summary>
        /// Setting DQDM rebuilds the checkbox layout. It queries the level, decides whether FXB and
        /// each JGL option may be used, and resets the Xiangji/XueXiao options. SetDataByRegionInfo
        /// calls it when the region changes.
        /// </summary>
        public string DQDM
        {
            get
            {
                return _DQDM;
            }
            set
            {
                this._DQDM = value;
                // DQLevel is cached here. The GLBCheck and FXBCheck setters query it again
                // themselves before using it.
                DQLevel = DALResolver.Instance.Resolve<DataAccess.Zbinfor.IZbDataAccess>().GetLevelNum(_DQDM);

                // FXB is allowed only below level 3. Disabling it also clears FXBCheck, which runs
                // that setter's clearing branch and makes the Xiangji option visible again.
                if (DQLevel < 3)
                {
                    FXBEnabled = true;
                }
                else
                {
                    FXBEnabled = false;
                    FXBCheck = false;
                }

                // Each lower level disables one more option: 0 or -1 leaves all three enabled, 1
                // disables Sheng, and 2 disables Sheng and Shi. Sheng and Shi are always cleared
                // and Xian is checked, so GetGuoLuJiCi returns 2 right after a region change at
                // these levels.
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
                    // Any other level, including 3 and above or the initial -2, disables and
                    // clears all three JGL options.
                    ShengJGLEnabled = false;
                    ShiJGLEnabled = false;
                    XianJGLEnabled = false;
                    ShengJGLCheck = false;
                    ShiJGLCheck = false;
                    XianJGLCheck = false;
                }

                //县级以下才允许选相机或学校
                if (ZBCheck || GLBCheck)
                {
                    // The XianJGLCheck setter above has already unchecked and enabled these. This
                    // repeats the reset only when ZB or GLB is selected.
                    XiangJiZongBiaoShengChengCheck = false;
                    XiangJiZongBiaoShengChengEnable = true;
                    XueXiaoZongBiaoShengChengCheck = false;
                    XueXiaoZongBiaoShengChengEnable = true;
                }
                base.RaisePropertyChanged("DQDM");
            }
        }
        /// <summary>
        /// Cached result of GetLevelNum; it is -2 until DQDM is first set.
        /// </summary>
        int DQLevel = -2;
        private string _DQMC;
        public String DQMC
        {
            get
            {
                return _DQMC;
            }
            set
            {
                this._DQMC = value;
                base.RaisePropertyChanged("DQMC");
            }
        }
        //地区列表
        public event Action AreaListCmdHandler;
        private RelayCommand<Object> _AreaListCmd;
        /// <summary>
        /// Executes AreaListCmdExecute, which only raises AreaListCmdHandler.
        /// </summary>
        public RelayCommand<Object> AreaListCmd
        {
            get { return _AreaListCmd; }
            set
            {
                _AreaListCmd = value;
            }
        }
        //相机汇总表生成
        private bool _XiangJiZongBiaoShengChengCheck;
        /// <summary>
        /// Paired with XueXiaoZongBiaoShengChengCheck so that XueXiao is never checked while this
        /// is not. Clearing this clears XueXiao, and checking XueXiao checks this. The two setters
        /// cannot recurse: this one writes XueXiao only with false, and the other writes this one
        /// only with true.
        /// </summary>
        public bool XiangJiZongBiaoShengChengCheck
        {
            get
            {
                return _XiangJiZongBiaoShengChengCheck;
            }
            set
            {
                _XiangJiZongBiaoShengChengCheck = value;
                if (!value)//取消
                {
                    XueXiaoZongBiaoShengChengCheck = value;
                }
                base.RaisePropertyChanged("XiangJiZongBiaoShengChengCheck");
            }
        }
        private Visibility _XiangJiZongBiaoShengChengVisible;
        /// <summary>
        /// Collapsed while FXBCheck is set and visible otherwise; only the FXBCheck setter changes
        /// it.
        /// </summary>
        public Visibility XiangJiZongBiaoShengChengVisible
        {
            get { return _XiangJiZongBiaoShengChengVisible; }
            set
            {
                this._XiangJiZongBiaoShengChengVisible = value;
                base.RaisePropertyChanged("XiangJiZongBiaoShengChengVisible");
            }
        }
        private bool _XiangJiZongBiaoShengChengEnable = true;
        /// <summary>
        /// Cleared by SetXiangjiOrXueXiaoEnable when Sheng or Shi JGL is checked. It is set again
        /// when Xian JGL is checked, or when the region changes with ZB or GLB selected.
        /// </summary>
        public bool XiangJiZongBiaoShengChengEnable
        {
            get
            {
                return _XiangJiZongBiaoShengChengEnable;
            }
            set
            {
                _XiangJiZongBiaoShengChengEnable = value;
                base.RaisePropertyChanged("XiangJiZongBiaoShengChengEnable");
            }
        }
        private bool _ShengChengButtonIsEnable = true;
        /// <summary>
        /// 生成按钮是否可点击
        /// </summary>
        public bool ShengChengButtonIsEnable
        {
            get
            {
                return _ShengChengButtonIsEnable;
            }
            set
            {
                _ShengChengButtonIsEnable = value;
                base.RaisePropertyChanged("ShengChengButtonIsEnable");
            }
        }


        //学校总表生成
        private bool _XueXiaoZongBiaoShengChengCheck;
        public bool XueXiaoZongBiaoShengChengCheck
        {
            get
            {
                return _XueXiaoZongBiaoShengChengCheck;
            }
            set
            {
                _XueXiaoZongBiaoShengChengCheck = value;
                if (value)//选中 相机和学校至少选一个
                {
                    // Checking XueXiao forces Xiangji on. With a value of true, the Xiangji setter
                    // does not write XueXiao back, so the chain stops here.
                    XiangJiZongBiaoShengChengCheck = value;
                }
                base.RaisePropertyChanged("XueXiaoZongBiaoShengChengCheck");
            }
        }
        private bool _XueXiaoZongBiaoShengChengEnable = true;
        public bool XueXiaoZongBiaoShengChengEnable
        {
            get
            {
                return _XueXiaoZongBiaoShengChengEnable;
            }
            set
            {
                _XueXiaoZongBiaoShengChengEnable = value;
                base.RaisePropertyChanged("XueXiaoZongBiaoShengChengEnable");
            }
        }
        //基本信息表生成
        private bool _ZBCheck = true;
        /// <summary>
        /// Unchecking ZB cascades to GLB and FXB, clearing both. Checking ZB re-selects Xian JGL
        /// only if that option is currently enabled.
        /// </summary>
        public bool ZBCheck
        {
            get
            {
                return _ZBCheck;
            }
            set
            {
                if (!value)//取消ZB
                {
                    _ZBCheck = value;
                    // Clearing FXB runs its setter's clearing branch, which makes the Xiangji
                    // option visible again.
                    GLBCheck = false;
                    FXBCheck = false;
                    base.RaisePropertyChanged("ZBCheck");
                }
                else
                {
                    _ZBCheck = value;
                    // The XianJGLCheck setter also unchecks Xiangji and XueXiao and enables them.
                    if (XianJGLEnabled)
                    {
                        XianJGLCheck = true;
                    }
                    base.RaisePropertyChanged("ZBCheck");
                }
            }
        }
        private bool _GLBCheck = false;
        /// <summary>
        /// Checking GLB reads the level from DQDM again and resets the JGL choices before storing
        /// the flag. Unchecking it changes nothing else.
        /// </summary>
        public bool GLBCheck
        {
            get
            {
                return _GLBCheck;
            }
            set
            {
                if (!value)//取消GLB
                {
                    _GLBCheck = value;
                    base.RaisePropertyChanged("GLBCheck");
                }
                else
                {
                    DQLevel = DALResolver.Instance.Resolve<DataAccess.Zbinfor.IZbDataAccess>().GetLevelNum(DQDM);
                    // At levels up to 2, Xian is checked if it is enabled. Above 2, all three JGL
                    // options are cleared, so GetGuoLuJiCi falls back to 2.
                    if (DQLevel <= 2)
                    {
                        ShengJGLCheck = false;
                        ShiJGLCheck = false;
                        if (XianJGLEnabled)
                        {
                            XianJGLCheck = true;
                        }
                    }
                    else
                    {
                        ShengJGLCheck = false;
                        ShiJGLCheck = false;
                        XianJGLCheck = false;
                    }

                    _GLBCheck = value;
                    base.RaisePropertyChanged("GLBCheck");                   
                }
            }
        }
        private bool _FXBCheck = false;
        /// <summary>
        /// Checking FXB also checks GLB, then repeats the DQDM setter's level table, including the
        /// enabled flags. The JGL state after checking FXB therefore matches the state after a
        /// region change at that level.
        /// </summary>
        public bool FXBCheck
        {
            get
            {
                return _FXBCheck;
            }
            set
            {
                if (!value)//取消FXB
                {
                    // Unchecking FXB makes the Xiangji option visible again through the branch
                    // below.
                    _FXBCheck = value;
                    base.RaisePropertyChanged("FXBCheck");
                    if (FXBCheck)
                    {
                        XiangJiZongBiaoShengChengVisible = Visibility.Collapsed;
                        XiangJiZongBiaoShengChengCheck = false;
                        XueXiaoZongBiaoShengChengCheck = false;
                    }
                    else
                    {
                        XiangJiZongBiaoShengChengVisible = Visibility.Visible;
                    }
                }
                else
                {
                    DQLevel = DALResolver.Instance.Resolve<DataAccess.Zbinfor.IZbDataAccess>().GetLevelNum(DQDM);
                    // GLB is set first, so its own level-based reset runs. The fuller table below
                    // then overwrites it and also updates the enabled flags.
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

                    // The field is stored only after the JGL reset, and its change is raised
                    // before the Xiangji options are hidden.
                    _FXBCheck = value;
                    base.RaisePropertyChanged("FXBCheck");
                    // While FXB is selected, Xiangji is collapsed and both Xiangji and XueXiao are
                    // unchecked. Both are therefore false when the worker reads them, unless the
                    // worker's DQDM rule turns Xiangji back on.
                    if (FXBCheck)
                    {
                        XiangJiZongBiaoShengChengVisible = Visibility.Collapsed;
                        XiangJiZongBiaoShengChengCheck = false;
                        XueXiaoZongBiaoShengChengCheck = false;
                    }
                    else
                    {
                        XiangJiZongBiaoShengChengVisible = Visibility.Visible;
                    }
                }
                
            }
        }
        private bool _FXBEnabled=true;
        /// <summary>
        /// Set by the DQDM setter: true below level 3, false otherwise.
        /// </summary>
        public bool FXBEnabled
        {
            get
            {
                return _FXBEnabled;
            }
            set
            {
                _FXBEnabled = value;
                base.RaisePropertyChanged("FXBEnabled");
            }
        }

        private bool _ShengJGLEnabled=true;
        public bool ShengJGLEnabled
        {
            get
            {
                return _ShengJGLEnabled;
            }
            set
            {
                _ShengJGLEnabled = value;
                base.RaisePropertyChanged("ShengJGLEnabled");
            }
        }
        private bool _ShengJGLCheck=true;
        /// <summary>
        /// Checking Sheng (and Shi below) unchecks and disables Xiangji and XueXiao; unchecking
        /// leaves them as they are. In GetGuoLuJiCi, Sheng takes precedence over Shi.
        /// </summary>
        public bool ShengJGLCheck
        {
            get { return _ShengJGLCheck; }
            set
            {
                if (!value)
                {
                    _ShengJGLCheck = value;
                }
                else
                {
                    _ShengJGLCheck = value;
                    SetXiangjiOrXueXiaoEnable(false);
                }
                base.RaisePropertyChanged("ShengJGLCheck");
            }
        }
        
        private bool _ShiJGLEnabled=true;
        public bool ShiJGLEnabled
        {
            get
            {
                return _ShiJGLEnabled;
            }
            set
            {
                _ShiJGLEnabled = value;
                base.RaisePropertyChanged("ShiJGLEnabled");
            }
        }
        private bool _ShiJGLCheck=true;
        /// <summary>
        /// Follows the same rule as ShengJGLCheck.
        /// </summary>
        public bool ShiJGLCheck
        {
            get { return _ShiJGLCheck; }
            set
            {
                if (!value)
                {
                    _ShiJGLCheck = value;
                }
                else
                {
                    _ShiJGLCheck = value;
                    SetXiangjiOrXueXiaoEnable(false);
                }
                base.RaisePropertyChanged("ShiJGLCheck");
            }
        }
        
        private bool _XianJGLEnabled=true;
        public bool XianJGLEnabled
        {
            get
            {
                return _XianJGLEnabled;
            }
            set
            {
                _XianJGLEnabled = value;
                base.RaisePropertyChanged("XianJGLEnabled");
            }
        }
        private bool _XianJGLCheck=true;
        /// <summary>
        /// Checking Xian unchecks Xiangji and XueXiao but, unlike Sheng and Shi, leaves them
        /// enabled so they can still be chosen.
        /// </summary>
        public bool XianJGLCheck
        {
            get { return _XianJGLCheck; }
            set
            {
                if (!value)
                {
                    _XianJGLCheck = value;
                }
                else
                {
                    _XianJGLCheck = value;
                    XiangJiZongBiaoShengChengCheck = false;
                    XueXiaoZongBiaoShengChengCheck = false;
                    XiangJiZongBiaoShengChengEnable = true;
                    XueXiaoZongBiaoShengChengEnable = true;
                }
                base.RaisePropertyChanged("XianJGLCheck");
            }
        }

        /// <summary>
        /// Both callers pass false. Writing Xiangji as false already clears XueXiao through its
        /// setter, before XueXiao is written directly.
        /// </summary>
        private void SetXiangjiOrXueXiaoEnable(bool isEnable)
        {
            XiangJiZongBiaoShengChengCheck = isEnable;
            XueXiaoZongBiaoShengChengCheck = isEnable;
            XiangJiZongBiaoShengChengEnable = isEnable;
            XueXiaoZongBiaoShengChengEnable = isEnable;
        }

        private RelayCommand<Object> _JzscInforOKCmd;
        /// <summary>
        /// 生成执行方法
        /// </summary>
        public RelayCommand<Object> JzscInforOKCmd
        {
            // Assigned in the constructor to run JzscInforOKCmdHanlderExecute.
            get { return _JzscInforOKCmd; }
            set
            {
                _JzscInforOKCmd = value;
            }
        }
        /// <summary>
        /// 取消执行方法
        /// </summary>
        public Action JzscInforNoCmdHanlder;
        private RelayCommand<Object> _JzscInforNoCmd;
        /// <summary>
        /// Assigned in the constructor to run JzscInforNoCmdHanlderExecute, which also invokes
        /// JzscInforNoCmdHanlder when it is set.
        /// </summary>
        public RelayCommand<Object> JzscInforNoCmd
        {
            get { return _JzscInforNoCmd; }
            set
            {
                _JzscInforNoCmd = value;
            }
        }

        private bool _IsLoadingZBVisible = false;
        public bool IsLoadingZBVisible
        {
            get
            {
                return _IsLoadingZBVisible;
            }
            set
            {
                _IsLoadingZBVisible = value;
                this.RaisePropertyChanged("IsLoadingZBVisible");
                // Showing the loading panel resets its text to the processing message, so a
                // "deleting" or "cancelling" text from earlier does not carry over.
                if (value)
                {
                    LoadingWaitZBContent = "正在处理...";
                }
            }
        }
        private string _LoadingWaitZBContent = "正在处理...";
        public string LoadingWaitZBContent
        {
            get
            {
                return _LoadingWaitZBContent;
            }
            set
            {
                _LoadingWaitZBContent = value;
                this.RaisePropertyChanged("LoadingWaitZBContent");
            }
        }

        #endregion

        #region
        /// <summary>
        /// Only wires the commands. Until DQDM is set, state comes from the field initialisers:
        /// ZBCheck and all JGL checks start true, GLB and FXB start false.
        /// </summary>
        public jzscViewModel_2015()
        {
            #region 生成
            CommandOnShowGLBPresent = new RelayCommand(this.OnShowGLBPresent);
            //地区列表
            AreaListCmd = new RelayCommand<Object>(AreaListCmdExecute);
            //开始生成
            JzscInforOKCmd = new RelayCommand<Object>(JzscInforOKCmdHanlderExecute);
            //取消生成
            JzscInforNoCmd = new RelayCommand<Object>(JzscInforNoCmdHanlderExecute);

            #endregion
        }

        private void OnShowGLBPresent()
        {
            if (null == this.OnShowGLBPresentHandler)
            {
                return;
            }
            this.OnShowGLBPresentHandler();
        }

        /// <summary>
        /// A null regionInfo leaves the current region unchanged. DQDM is assigned before DQMC, so
        /// the checkbox reset happens before the name changes.
        /// </summary>
        public void SetDataByRegionInfo(object obj, ModelRegionInfo regionInfo)
        {
            if (null == regionInfo)
            {
                return;
            }

            DQDM = regionInfo.DQDM;
            DQMC = regionInfo.DQMC;
        }


        //获取过录级次
        private int GetGuoLuJiCi()
        {
            // The highest checked level wins: Sheng gives 0, otherwise Shi gives 1, otherwise 2,
            // even when Xian is unchecked too. For example, Sheng and Shi both checked gives 0.
            int level = 2;
            if (ShengJGLCheck)
            {
                level = 0;
            }
            else if (ShiJGLCheck)
            {
                level = 1;
            }
            return level;
        }
        /// <summary>
        /// 删除已有数据
        /// </summary>
        private void DeleteData()
        {
            // Collects truncate statements into one batch and sends it in a single ExecuteNonQuery
            // at the end; with nothing selected the batch is empty.
            LoadingWaitZBContent = "正在删除旧数据...";

            DataAccess.Zbinfor.IZbDataAccess idal = DALResolver.Instance.Resolve<DataAccess.Zbinfor.IZbDataAccess>();
            StringBuilder strDel = new StringBuilder();
            // Table names come from the TableName column of SelectDelete; a null or empty result
            // adds nothing.
            if (ZBCheck || GLBCheck)
            {
                //删除基本信息表数据
                System.Data.DataTable dtDelete = idal.SelectDelete();
                if (dtDelete != null && dtDelete.Rows.Count > 0)
                {
                    for (int i = 0; i < dtDelete.Rows.Count; i++)
                    {
                        strDel.AppendFormat("truncate table {0};", dtDelete.Rows[i]["TableName"]);
                    }
                }
            }

            if (FXBCheck)
            {
                //删除分析表数据
                System.Data.DataTable DTFxbIngo = DALResolver.Instance.Resolve<DataAccess.Fxbinfor.IDALFxb>().SelectFenXiBiaoTable();
                if (DTFxbIngo != null && DTFxbIngo.Rows.Count > 0)
                {
                    for (int i = 0; i < DTFxbIngo.Rows.Count; i++)
                    {
                        string strTemp = DTFxbIngo.Rows[i]["TableName"].ToString();
                        // Tables whose second character is 4, 6 or 8 are skipped here and
                        // truncated instead through the fixed list below. A name shorter than two
                        // characters would throw here.
                        if (strTemp[1] != '4' && strTemp[1] != '6' && strTemp[1] != '8')
                        {
                            strDel.AppendFormat("truncate table {0};", DTFxbIngo.Rows[i]["TableName"]);
                        }
                    }
                    // Appended only when the FXB table query returned rows.
                    strDel.AppendFormat("truncate table f4;truncate table f4f;truncate table f6;truncate table f6f;truncate table f8;truncate table f8f;");
                }
                // Runs immediately through the data access layer, before the collected batch is
                // executed.
                idal.TruncatezfxbTables();
            }
            SqlHelper.DataBaseHelper.ExecuteNonQuery(strDel.ToString());
        }

        /// <summary>
        /// Runs on the BackgroundWorker thread. Stages run in a fixed order, ZB/GLB first and then
        /// FXB, each with its own builder. Only the last stage that runs shows the success message,
        /// and every result message is skipped once Cancelsign is set.
        /// </summary>
        private void RunningWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // With nothing selected, the run ends at once; RunWorkerCompleted still resets the
                // button.
                if (!ZBCheck && !GLBCheck && !FXBCheck)
                {
                    //错误验证，同时没有勾选基本信息表和单位过录表和分析表,错误提示并返回;
                    MessageBox.Show("请选择要生成的表项！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                //程序开始计时
                Stopwatch sw_allstart_deleteothermet = new Stopwatch();
                // One stopwatch spans both stages, so the time logged for a combined run includes
                // the ZB stage.
                sw_allstart_deleteothermet.Start();

                // Reset here so that a cancel from a previous run does not suppress this one.
                Cancelsign = false;
                IsLoadingZBVisible = true;
                Propresscontent = string.Empty;
                Propressbarvalue = 0;

                if (!Cancelsign)//未取消，生成基本表、过录表和相机汇总表
                {
                    if (ZBCheck || GLBCheck)
                    {
                        IsLoadingZBVisible = true;
                        signzb = new ZBDataBuild();
                        int level_zb = GetGuoLuJiCi();
                        // The level is passed as text: "0", "1" or "2".
                        signzb.SetGLLevel(level_zb.ToString());

                        // A non-empty, nine-character DQDM that does not end in "0000" forces the
                        // Xiangji flag on, whatever the user chose, before it is copied to the
                        // builder. For example, a code ending in "0100" qualifies and one ending
                        // in "0000" does not.
                        if ((!string.IsNullOrEmpty(DQDM)) && DQDM.Length == 9 && (!DQDM.EndsWith("0000")))
                        {
                            XiangJiZongBiaoShengChengCheck = true;
                        }
                        // XueXiao is read after that change; setting Xiangji to true leaves
                        // XueXiao as it was.
                        signzb.GenerateLevelNum3 = XiangJiZongBiaoShengChengCheck;
                        signzb.GenerateLevelNum4 = XueXiaoZongBiaoShengChengCheck;

                        // Progress flows through UpdatePro; the cancel command removes this same
                        // handler.
                        signzb.updatepro += new Action<string, double, double, double>(UpdatePro);
                        if (signzb.BuildData(DQDM, null))
                        {
                            // A true result from BuildData is not enough: buildSuccessTableNames
                            // must list at least one table, otherwise the "no base data" message
                            // is shown. signzb may already have been nulled by the cancel command,
                            // hence the null check.
                            if (null != signzb && null != signzb.buildSuccessTableNames && signzb.buildSuccessTableNames.Count > 0)
                            {
                                if (!Cancelsign)
                                {
                                    // When FXB is also selected, the completion message and timing
                                    // log are left to the FXB stage.
                                    if (!FXBCheck)//未取消，生成分析表
                                    {
                                        if (!Cancelsign)
                                        {
                                            //程序结束计时
                                            sw_allstart_deleteothermet.Stop();
                                            // Integer division truncates, so 150000 ms is logged
                                            // as 2 minutes (150 s).
                                            log.Info("集中生成综表耗时：" + sw_allstart_deleteothermet.ElapsedMilliseconds / 60000 + " 分钟 (" + sw_allstart_deleteothermet.ElapsedMilliseconds / 1000 + "秒)");

                                            // The message goes through the UI dispatcher because
                                            // this code runs on the worker thread.
                                            PageMdiContainer.Dispatcher.Invoke(new Action(() =>
                                            {
                                                MessageBox.Show(Application.Current.MainWindow, "生成完成，请在报表查询中查看！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                            }));
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (!Cancelsign)
                                {
                                    PageMdiContainer.Dispatcher.Invoke(new Action(() =>
                                    {
                                        MessageBox.Show(Application.Current.MainWindow, "生成失败，基表无数据！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                    }));
                                }
                            }
                        }
                        else
                        {
                            if (!Cancelsign)
                            {
                                PageMdiContainer.Dispatcher.Invoke(new Action(() =>
                                {
                                    MessageBox.Show(Application.Current.MainWindow, "生成失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                }));
                            }
                        }
                        // Detaches the handler and drops the builder, unless the cancel command
                        // already did so.
                        if (signzb != null)
                        {
                            signzb.updatepro -= new Action<string, double, double, double>(UpdatePro);
                            signzb = null;
                        }
                    }
                }

                // FXB still runs after a failed ZB stage, as long as the run was not cancelled.
                if (!Cancelsign && FXBCheck)//未取消，生成分析表
                {
                    IsLoadingZBVisible = true;
                    // Clears the z-side FXB tables before building, using the same call that
                    // DeleteData makes.
                    DALResolver.Instance.Resolve<DataAccess.Zbinfor.IZbDataAccess>().TruncatezfxbTables();
                    signfxb = new FXBDataBuild();

                    signfxb.updatepro += new Action<string, double, double, double>(UpdatePro);
                    int level_fxb = GetGuoLuJiCi();
                    signfxb.SetGLLevel(level_fxb.ToString());

                    // Uses the same success rule as the ZB stage: BuildData returns true and at
                    // least one built table name is listed.
                    if (signfxb.BuildData(DQDM, null))
                    {
                        if (null != signfxb && null != signfxb.buildSuccessTableNames && signfxb.buildSuccessTableNames.Count > 0)
                        {
                            if (!Cancelsign)//未取消
                            {
                                // An FXB-only run logs and reports as the FXB stage; a combined
                                // run reports overall completion.
                                if (FXBCheck && !ZBCheck && !GLBCheck)
                                {
                                    if (!Cancelsign)
                                    {
                                        //程序结束计时
                                        sw_allstart_deleteothermet.Stop();
                                        log.Info("集中生成分析表耗时：" + sw_allstart_deleteothermet.ElapsedMilliseconds / 60000 + " 分钟 (" + sw_allstart_deleteothermet.ElapsedMilliseconds / 1000 + "秒)");
                                        // The FXB display is refreshed only when the generated
                                        // DQDM is the logged-in account's own. In this branch the
                                        // refresh runs on the worker thread; in the combined
                                        // branch below it runs inside the dispatcher call.
                                        if (UserContext.Instance.Account.DQDM.Equals(DQDM))//如果是当前单位刷新分析表界面
                                        {
                                            DataState.Instance.fxbProduce();
                                        }
                                        PageMdiContainer.Dispatcher.Invoke(new Action(() =>
                                        {
                                            MessageBox.Show(Application.Current.MainWindow, "分析表生成完成，请在报表查询中查看！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                        }));
                                    }
                                }
                                else
                                {
                                    if (!Cancelsign)
                                    {
                                        //程序结束计时
                                        sw_allstart_deleteothermet.Stop();
                                        log.Info("集中生成耗时：" + sw_allstart_deleteothermet.ElapsedMilliseconds / 60000 + " 分钟 (" + sw_allstart_deleteothermet.ElapsedMilliseconds / 1000 + "秒)");
                                        PageMdiContainer.Dispatcher.Invoke(new Action(() =>
                                        {
                                            if (UserContext.Instance.Account.DQDM.Equals(DQDM))//如果是当前单位刷新分析表界面
                                            {
                                                DataState.Instance.fxbProduce();
                                            }
                                            MessageBox.Show(Application.Current.MainWindow, "集中生成完成，请在报表查询中查看！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                        }));
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (!Cancelsign)
                            {
                                PageMdiContainer.Dispatcher.Invoke(new Action(() =>
                                {
                                    MessageBox.Show(Application.Current.MainWindow, "分析表生成失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                }));
                            }
                        }
                    }
                    else
                    {
                        if (!Cancelsign)
                        {
                            PageMdiContainer.Dispatcher.Invoke(new Action(() =>
                            {
                                MessageBox.Show(Application.Current.MainWindow, "分析表生成失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                            }));
                        }
                    }
                    // Same cleanup as the ZB stage. The stopwatch is stopped here whether or not
                    // it was already stopped on success.
                    if (signfxb != null)
                    {
                        signfxb.updatepro -= new Action<string, double, double, double>(UpdatePro);
                        signfxb = null;
                    }
                    sw_allstart_deleteothermet.Stop();
                    sw_allstart_deleteothermet = null;
                }
            }
            catch (ThreadAbortException ex)
            {
                // Only logged; the runtime rethrows ThreadAbortException when this block ends.
                log.Error("集中生成失败", ex);
            }
            catch (Exception ex)
            {
                // Any other failure hides the loading panel and reports through the application
                // dispatcher. RunWorkerCompleted still runs afterwards and re-enables the button.
                log.Error("集中生成失败", ex);
                ThreadJZSCBegin = null;
                IsLoadingZBVisible = false;

                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, "集中生成出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                }));
            }
        }


        /// <summary>
        /// The checks run in order, and any of them can end the command: unsaved temporary data,
        /// missing last-year FXB data the user declines to continue without, existing rows the user
        /// declines to overwrite, or a run already in progress. Only after all of them pass is
        /// generation allowed and the button disabled.
        /// </summary>
        private void JzscInforOKCmdHanlderExecute(object ob)
        {
            #region 判断是否有临时数据未保存

            if (Beldevo.Year_2017_Rep.View.UnverifiedData.jbjyztHelper.HasTempData(this.PageMdiContainer, DQDM))
            {
                return;
            }
            #endregion

            #region 判断是否是补充上级地区批量生成分析表 若本年没有有分析表数据  上年分析表又没数据  提示 是否继续

            if (FXBCheck)
            {
                string Name = string.Empty;
                // HasLastYearFxbData fills Name for the prompt; any answer other than Yes ends the
                // command.
                bool sign =  JzscHelper.HasLastYearFxbData(DQDM,ref Name);
                if (!sign)
                {
                    if (MessageBox.Show(Application.Current.MainWindow, string.Format("{0}无上年分析表数据，请录入、导入或生成上年分析表！是否继续？",Name), "提示", MessageBoxButton.YesNo, MessageBoxImage.Information) != MessageBoxResult.Yes)
                    {
                        return;
                    }
                }
            }
            #endregion

            // Asks once for all selected table groups; cancelling also clears the progress state.
            if (CheckDatainDB())//判断库中是否存在数据
            {
                if (MessageBox.Show(Application.Current.MainWindow, "数据已经存在，是否继续生成！", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Information) != MessageBoxResult.OK)
                {
                    IsLoadingZBVisible = false;
                    Propresscontent = string.Empty;
                    Propressbarvalue = 0;
                    return;
                }
            }
            // A live starter thread or a busy worker means a run is in progress, so the command
            // does nothing. These checks come after the prompts, so the user may still be asked
            // first.
            if (ThreadJZSCBegin != null && ThreadJZSCBegin.IsAlive)
            {
                return;
            }
            if (RunningWorker != null && RunningWorker.IsBusy)
            {
                return;
            }

            // Set before the thread starts; the cancel command clears it again.
            DataBuild.CanGenerateData = true;//设置允许生成标志
            ShengChengButtonIsEnable = false;//生成按钮不可点击

            ThreadJZSCBegin = new Thread(new ThreadStart(JZSCBeginWorking));
            // The starter thread only launches the worker and then exits. As a background thread,
            // it does not keep the process alive.
            ThreadJZSCBegin.IsBackground = true;
            ThreadJZSCBegin.Start();
        }

        /// <summary>
        /// Creates a fresh worker for each run; RunWorkerCompleted unhooks both handlers and
        /// disposes it.
        /// </summary>
        private void JZSCBeginWorking()
        {
            RunningWorker = new BackgroundWorker();
            RunningWorker.WorkerSupportsCancellation = true;
            RunningWorker.DoWork += RunningWorker_DoWork;
            RunningWorker.RunWorkerCompleted += RunningWorker_RunWorkerCompleted;
            RunningWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Maps the builders' progress callback onto the bound properties. For example, ("table X",
        /// 0.25, 3, 10) gives a bar value of 25 and the text "3/10table X". The first write to
        /// Propresscontent is overwritten by the third but still raises a change notification.
        /// </summary>
        private void UpdatePro(string arg1, double arg2, double arg3, double arg4)
        {
            Propresscontent = arg1;
            Propressbarvalue = arg2 * 100;
            Propresscontent = arg3 + "/" + arg4 + Propresscontent;
        }

        /// <summary>
        /// Runs after every worker run, including early returns and caught errors. It is the only
        /// place the Generate button is re-enabled.
        /// </summary>
        private void RunningWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            RunningWorker.RunWorkerCompleted -= RunningWorker_RunWorkerCompleted;
            RunningWorker.DoWork -= RunningWorker_DoWork;
            RunningWorker.Dispose();
            RunningWorker = null;

            IsLoadingZBVisible = false;
            ShengChengButtonIsEnable = true;//生成按钮可点击

            Propresscontent = string.Empty;
            Propressbarvalue = 0;
        }

        private void JzscInforNoCmdHanlderExecute(object ob)
        {
            try
            {
                // Cancelsign stops the worker from showing further messages or starting the FXB
                // stage; DataBuild.CanGenerateData is reset to the opposite of what the OK command
                // set.
                Cancelsign = true;
                LoadingWaitZBContent = "正在取消...";
                DataBuild.CanGenerateData = false;
                // Detaching UpdatePro stops further progress from reaching the view. The worker
                // also nulls these fields, so whichever side runs second finds null.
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

                if (null != this.JzscInforNoCmdHanlder)
                {
                    this.JzscInforNoCmdHanlder();
                }

                if (ThreadJZSCBegin != null)
                {
                    // The thread is aborted and its reference cleared only in the listed states.
                    // In any other state the reference is kept, but the OK command checks IsAlive
                    // rather than the reference itself.
                    if ((ThreadJZSCBegin.IsAlive && (ThreadJZSCBegin.ThreadState == System.Threading.ThreadState.Background || ThreadJZSCBegin.ThreadState == System.Threading.ThreadState.Running)) || ThreadJZSCBegin.ThreadState == System.Threading.ThreadState.Stopped)//切换地区或强制执行Abort不报异常
                    {
                        ThreadJZSCBegin.Abort();
                        ThreadJZSCBegin = null;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure here also drops the thread reference and shows a message.
                log.Error("集中生成取消出错", ex);
                ThreadJZSCBegin = null;
                MessageBox.Show("集中生成取消出错", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        #region 
        //地区列表
        private void AreaListCmdExecute(object ob)
        {
            if (null != AreaListCmdHandler)
            {
                AreaListCmdHandler();
            }
        }

        #endregion

        #region
        /// <summary>
        /// Requires a non-blank DQDM and DQMC and at least one of ZB, GLB and FXB. It shows a
        /// message and returns false at the first check that fails.
        /// </summary>
        private bool CheckData()
        {
            if (DQDM == null || DQDM.Trim().Length == 0)
            {
                MessageBox.Show("地区代码为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }
            if (DQMC == null || DQMC.Trim().Length == 0)
            {
                MessageBox.Show("地区名称为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }
            if (!ZBCheck && !GLBCheck && !FXBCheck)
            {
                MessageBox.Show("选择生成为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 判断数据是否存在
        /// </summary>
        /// <returns>true:数据已经存在,false:数据没有存在</returns>
        private bool CheckDatainDB()
        {
            // Returns true at the first table that already holds data for DQDM. ZB tables are
            // checked when ZB or GLB is selected, and FXB tables when FXB is selected.
            if (ZBCheck || GLBCheck)//生成基本信息表和单位过录表
            {
                List<string> zblist = new List<string>();//验证基本表是否存在数据
                zblist.Add("Z1");
                zblist.Add("Z2");
                zblist.Add("Z3");
                zblist.Add("Z3J");
                zblist.Add("Z4");
                zblist.Add("Z4A");
                zblist.Add("Z4B");
                zblist.Add("Z4C");
                zblist.Add("Z4D");
                zblist.Add("Z4J");
                zblist.Add("Z4JA");
                zblist.Add("Z4JB");
                zblist.Add("Z4JC");
                zblist.Add("Z4JD");
                zblist.Add("Z5");
                zblist.Add("Z6");
                zblist.Add("Z7");
                zblist.Add("Z8_1");
                zblist.Add("Z8_2");
                zblist.Add("Z9");
                zblist.Add("Z10");
                zblist.Add("Z11");
                zblist.Add("Z12");
                zblist.Add("Z13");
                zblist.Add("Z14");
                zblist.Add("Z15");
                zblist.Add("ZB1");
                for (int i = 0; i < zblist.Count; i++)
                {
                    System.Data.DataTable dt = null;
                    // The data access object is resolved for each table. If it resolves to null,
                    // dt stays null and that table is treated as empty.
                    DataAccess.Zbinfor.IZbDataAccess idal = DALResolver.Instance.Resolve<DataAccess.Zbinfor.IZbDataAccess>();
                    if (null != idal)
                    {
                        // The Z7 entry is looked up as "z7_1"; every other name is passed
                        // unchanged.
                        if (zblist[i] == "Z7")
                        {
                            dt = idal.SelectOne("z7_1", DQDM);//判断表中是否存在
                        }
                        else
                        {
                            dt = idal.SelectOne(zblist[i], DQDM);//判断表中是否存在
                        }
                    }
                    if (null != dt && dt.Rows.Count > 0)
                    {
                        // A ZB table counts as filled when its first row has a non-null xuhao.
                        if (!dt.Rows[0].IsNull("xuhao"))
                        {

                            return true;
                        }
                    }
                }
            }
            if (FXBCheck)//生成分析表
            {
                List<string> fxblist = new List<string>();
                fxblist.Add("F1");
                fxblist.Add("F1x1");
                fxblist.Add("F1x2");
                fxblist.Add("F2_1");
                fxblist.Add("F2_1F");
                fxblist.Add("F2_2");
                fxblist.Add("F2_2F");
                fxblist.Add("F3_1");
                fxblist.Add("F3_1F");
                fxblist.Add("F3_2");
                fxblist.Add("F3_2F");
                fxblist.Add("F4");
                fxblist.Add("F4F");
                fxblist.Add("F5_1");
                fxblist.Add("F5_1F");
                fxblist.Add("F5_2");
                fxblist.Add("F5_2F");
                fxblist.Add("F5_3");
                fxblist.Add("F5_3F");
                fxblist.Add("F5_4");
                fxblist.Add("F5_4F");
                fxblist.Add("F5_6");
                fxblist.Add("F5_6F");
                fxblist.Add("F5_5");
                fxblist.Add("F5_5F");
                fxblist.Add("F5_7");
                fxblist.Add("F5_7F");
                fxblist.Add("F5_8");
                fxblist.Add("F5_8F");
                fxblist.Add("F5_9");
                fxblist.Add("F5_9F");
                fxblist.Add("F5_10");
                fxblist.Add("F5_10F");
                fxblist.Add("F5_11");
                fxblist.Add("F5_11F");
                fxblist.Add("F5_12");
                fxblist.Add("F5_12F");
                fxblist.Add("F5_13");
                fxblist.Add("F5_13F");
                fxblist.Add("F5_14");
                fxblist.Add("F5_14F");
                fxblist.Add("F6_1");
                fxblist.Add("F6_1F");
                fxblist.Add("F6_2");
                fxblist.Add("F6_2F");
                fxblist.Add("F7_1");
                fxblist.Add("F7_1F");
                fxblist.Add("F7_2");
                fxblist.Add("F7_2F");
                fxblist.Add("F7_3");
                fxblist.Add("F7_3F");
                fxblist.Add("F7_4");
                fxblist.Add("F7_4F");
                fxblist.Add("F7_6");
                fxblist.Add("F7_6F");
                fxblist.Add("F7_5");
                fxblist.Add("F7_5F");
                fxblist.Add("F7_7");
                fxblist.Add("F7_7F");
                fxblist.Add("F7_8");
                fxblist.Add("F7_8F");
                fxblist.Add("F7_9");
                fxblist.Add("F7_9F");
                fxblist.Add("F7_10");
                fxblist.Add("F7_10F");
                fxblist.Add("F7_11");
                fxblist.Add("F7_11F");
                fxblist.Add("F7_12");
                fxblist.Add("F7_12F");
                fxblist.Add("F7_13");
                fxblist.Add("F7_13F");
                fxblist.Add("F7_14");
                fxblist.Add("F7_14F");
                fxblist.Add("F8_1");
                fxblist.Add("F8_1F");
                fxblist.Add("F8_2");
                fxblist.Add("F8_2F");
                fxblist.Add("F9_1");
                fxblist.Add("F9_1F");
                fxblist.Add("F9_2");
                fxblist.Add("F9_2F");
                fxblist.Add("F9_3");
                fxblist.Add("F9_3F");
                fxblist.Add("F10");
                fxblist.Add("F10F");
                for (int i = 0; i < fxblist.Count; i++)
                {
                    System.Data.DataTable dt = null;
                    // Names whose second character is 5, 7 or 9 are split into a head and a table
                    // part. For example, "F5_3F" gives table "5_3" and head "F5f", while "F7_10"
                    // gives table "7_10" and head "F7". Other names, such as "F4F" or "F10", are
                    // passed whole with a null table part.
                    if (fxblist[i][1] == '5' || fxblist[i][1] == '7' || fxblist[i][1] == '9')
                    {
                        string strTablename = fxblist[i].Substring(1);
                        string strhead = fxblist[i].Substring(0, 2);
                        if (strTablename[strTablename.Length - 1] == 'F')
                        {
                            strTablename = strTablename.Substring(0, strTablename.Length - 1);
                            strhead += "f";
                        }
                        DataAccess.Fxbinfor.IDALFxb idal = DALResolver.Instance.Resolve<DataAccess.Fxbinfor.IDALFxb>();
                        if (null != idal)
                        {
                            dt = idal.SelectOne(strhead, DQDM, strTablename);//判断表中是否存在
                        }
                        if (null != dt && dt.Rows.Count > 0)
                        {
                            // An FXB table counts as filled when the query's count column is above
                            // zero.
                            if (Convert.ToInt32(dt.Rows[0]["count"]) > 0)
                            {
                                return true;//数据存在 
                            }
                        }
                    }
                    else
                    {
                        DataAccess.Fxbinfor.IDALFxb idal = DALResolver.Instance.Resolve<DataAccess.Fxbinfor.IDALFxb>();
                        if (null != idal)
                        {
                            dt = idal.SelectOne(fxblist[i], DQDM, null);//判断表中是否存在
                        }
                        if (null != dt && dt.Rows.Count > 0)
                        {
                            if (Convert.ToInt32(dt.Rows[0]["count"]) > 0)
                            {
                                return true;//数据存在 
                            }
                        }
                    }
                }
            }
            // Reached when no group is selected or every checked table is empty.
            return false;
        }
        #endregion
        #endregion
    }
}
