/*
 * Base view model for data transfer windows: it holds the loading and cancel state that views bind
 * to, the options deciding whether and what to validate, and the validation that must pass before
 * a transfer. ShangBao_Validate picks region or school validation. The region path starts a
 * JTableVaildateProcesser and blocks, polling every 500 ms, until the completion handler clears
 * processerRuning, while the CancellationTokenSource from ResetTask lets Cancel break the wait.
 * Results land in the public ValidateOk and ValidateMsg fields, which a view reads when the export
 * task ends. Several option setters cascade into one another, so setting one can change others.
 */
using IxvoLia.Common;
using IxvoLia.Configuration;
using IxvoLia.DataTransService;
using IxvoLia.Formula.ValidTipService;
using IxvoLia.FtpService;
using IxvoLia.Model;
using Beldevo.Model.Commen;
using IxvoLia.View.jbjy.JTableVaildater;
using GalaSoft.MvvmLight.Command;
using log4net;
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Input;

namespace IxvoLia.View.sjsb
{
    public abstract class DataTransferViewModeBase : ViewModelBase
    {
        //公共
        #region
        #region  取消或增加任务
        public bool DisableBtnClick
        {
            get { return disableBtnClick; }
            set
            {
                disableBtnClick = value;
                RaisePropertyChanged("DisableBtnClick");
            }
        }

        private string _loadingContent = "正在处理...";
        /// <summary>
        /// Created by ResetTask and cancelled by Cancel; the region validation wait reads its token
        /// with no null check, so ResetTask has to run before that loop is reached.
        /// </summary>
        protected CancellationTokenSource cts = null;
        private bool _showLoading;
        /// <summary>
        /// Setting it also sets DisableBtnClick to the opposite value, so buttons bound to that are
        /// enabled only while nothing is loading.
        /// </summary>
        public bool ShowLoading
        {
            get { return _showLoading; }
            set
            {
                _showLoading = value;
                DisableBtnClick = !_showLoading;
                RaisePropertyChanged("ShowLoading");


            }
        }
        public string LoadingContent
        {
            get { return _loadingContent; }
            set
            {
                _loadingContent = value;
                RaisePropertyChanged("LoadingContent");
            }
        }
        protected JTableVaildateProcesser processer;
        /// <summary>
        /// Held true while the region validation waits on the processor; the wait loop spins until
        /// processer_RunWorkerCompleted sets it false.
        /// </summary>
        protected bool processerRuning = true;

        public string CunChuLuJing
        {
            get;
            set;
        }
        public ILog Loger = LogManager.GetLogger("DataTransferViewModeBase");

        bool disableBtnClick = true;
        #endregion
        //数据集中校验返回结果，公共
        public bool ValidateOk = false;
        public string ValidateMsg = String.Empty;
        /// <summary>
        /// ValidateOk is set true first, so when validation is switched off in configuration or by
        /// IsValidate the method returns true with no checks. A usertype of 1 takes the region path
        /// with DQDM, and any other value takes the school path with DWDM.
        /// </summary>
        protected bool ShangBao_Validate(int usertype, string DQDM, string DWDM)
        {
            ValidateOk = true;
            processerRuning = false;
            if (!Beldevo.Model.CommentConfig.Validate)   //如果该方法配置不进行表存储过程计算的时候，跳过校验
            {
                return ValidateOk;
            }
            if (IsValidate == false)
            {
                return ValidateOk;
            }
            LoadingContent = "正在准备校验！";
            if (usertype == 1)
            {
                RegionAndJ3j4j5Validate(DQDM);
            }
            else
            {
                ValidateSchool(DWDM);
            }
            return ValidateOk;
        }
        private void RegionAndJ3j4j5Validate(string DQDM)
        {
            string[] jstrs = null;
            // A full upload checks that the region has all its data and validates j1 and j2,
            // adding j3, j4, j5 and jb when the j3j4j5 option is on; a partial upload checks and
            // validates only j3, j4, j5 and jb.
            if (_UpLoadAllData)
            {
                //区域报送
                ValidateOk = ArchiveHelpser.RegionHasAllData(DQDM);
                if (_isValidatej3j4j5)
                {
                    jstrs = new string[] { "j1", "j2", "j3", "j4", "j5", "jb" };
                }
                else
                {
                    jstrs = new string[] { "j1", "j2" };
                }

            }
            else
            {
                //区域报送
                ValidateOk = ArchiveHelpser.J3j4j5HasAllData(DQDM);
                jstrs = new string[] { "j3", "j4", "j5", "jb" };
            }
            // Set before the check so that, when data is missing, the message stays NODataMsg,
            // which the view compares against to pick its missing-data text; a completed run
            // overwrites it.
            ValidateMsg = NODataMsg;
            if (ValidateOk)
            {
                processer = new JTableVaildateProcesser();
                processer.FaultToBreak = true;
                // Both handlers are attached before Start so that neither progress nor completion
                // can be missed.
                processer.ProgressChanged += new ProgressChangedEventHandler(processer_ProgressChanged);
                processer.RunWorkerCompleted += new RunWorkerCompletedEventHandler(processer_RunWorkerCompleted);
                Loger.Debug("集中校验" + DQDM);
                processer.Start(DQDM, jstrs);
                processerRuning = true;
                // Blocks the calling thread and checks every 500 ms; a cancelled cts throws
                // OperationCanceledException out through ShangBao_Validate, leaving ValidateOk as
                // the data check set it.
                while (processerRuning)
                {
                    cts.Token.ThrowIfCancellationRequested();
                    Thread.Sleep(500);
                }
            }

        }
        public void GetNoDataCount(string DQDM)
        {
            ZDYschoolnodataCount = ArchiveHelpser.GetModelJbluztInfosByZDYschoolnodataCount(DQDM);
        }
        private void ValidateSchool(string DWDM)
        {
            //学校报送
            ValidateOk = ArchiveHelpser.SchoolHasAllData(DWDM);
            // Missing school data leaves NODataMsg as the message, as on the region path.
            ValidateMsg = NODataMsg;
            if (ValidateOk)
            {
                try
                {
                    // Runs synchronously, unlike the region path, so there is no wait loop here;
                    // the same database name is passed twice.
                    ValidateOk = JTableVaildateHelper.Vaildate(new JTableValidate(), DWDM, IxvoLia.DataAccess.SqlHelper.DBDataName, IxvoLia.DataAccess.SqlHelper.DBDataName);
                }
                catch (Exception ee)
                {
                    ValidateOk = false;
                    Loger.Debug("调用 JTableVaildateHelper.Vaildate失败");
                    Loger.Debug(ee.Message);
                    // ValidateOk is set false and the error logged before the exception goes on to
                    // the caller.
                    throw ee;
                }
                // Written whether or not validation passed; the view shows ValidateMsg only when
                // ValidateOk is false, so it matters only on failure.
                ValidateMsg = "集中校验数据失败！";
            }
            processerRuning = false;
        }
        void processer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Defaults to failure and passes only when the processor reports ValidResult true; a
            // null processor is logged and counts as failure.
            ValidateOk = false;
            ValidateMsg = "集中校验数据不通过，不能执行！";
            if (processer == null)
            {
                Loger.Debug("processer == null");
            }
            if (processer != null && processer.ValidResult == true)
            {
                ValidateOk = true;
            }
            // Cleared only once the result is written, since it releases the wait loop.
            processerRuning = false;

            Loger.Debug("集中校验完成");
        }

        void processer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e != null && e.UserState != null)
            {
                JTableProcessData pro = e.UserState as JTableProcessData;
                // The loading text shows the DWMC of the unit currently being validated.
                LoadingContent = pro.Setting.DWMC;
            }
            else
            {
                Loger.Debug("e == null && e.UserState == null");
            }
        }

        bool _IsValidate = true;
        public bool IsValidate
        {
            get { return _IsValidate; }
            set
            {
                _IsValidate = value;
                RaisePropertyChanged("IsValidate");
                // Keeps IsNoValidate as the inverse; its setter in turn updates ShowReport and
                // ShowValidatej3j4j5 for administration accounts.
                IsNoValidate = !_IsValidate;

            }
        }

        bool _IsNoValidate = true;
        public bool IsNoValidate
        {
            get { return _IsNoValidate; }
            set
            {
                _IsNoValidate = value;
                // For administration accounts the report and j3j4j5 options are shown only while
                // validation is on, and the j3j4j5 option stays hidden for a partial upload.
                if (UserContext.Instance.Account.Type == (sbyte)IxvoLia.Model.Enums.AccountTypeOptions.Administration)
                {
                    ShowReport = !IsNoValidate;
                    ShowValidatej3j4j5 = !IsNoValidate;
                    if (!_UpLoadAllData)
                    {
                        ShowValidatej3j4j5 = false;
                    }
                }

                RaisePropertyChanged("IsNoValidate");
            }
        }

        bool _IsOfflineReporting = true;
        public bool IsOfflineReporting
        {
            get { return _IsOfflineReporting; }
            set
            {
                _IsOfflineReporting = value;
                RaisePropertyChanged("IsOfflineReporting");
            }
        }
        bool _IsNetworkReporting = false;
        public bool IsNetworkReporting
        {
            get { return _IsNetworkReporting; }
            set
            {
                _IsNetworkReporting = value;
                RaisePropertyChanged("IsNetworkReporting");
            }
        }
        bool _showReport = false;
        public bool ShowReport
        {
            get { return _showReport; }
            set
            {
                _showReport = value;
                RaisePropertyChanged("ShowReport");
            }
        }

        bool _showValidatej3j4j5 = false;
        public bool ShowValidatej3j4j5
        {
            get { return _showValidatej3j4j5; }
            set
            {
                _showValidatej3j4j5 = value;
                // && binds tighter than ||, so this reads as (an administration account at region
                // level 3, after the null checks) or any school account; for those the option is
                // hidden and j3j4j5 validation is forced on.
                if (UserContext.Instance != null && UserContext.Instance.Account != null && UserContext.Instance.AccountRegionInfo != null && UserContext.Instance.Account.Type == (sbyte)IxvoLia.Model.Enums.AccountTypeOptions.Administration && UserContext.Instance.AccountRegionInfo.levelNum == 3 || UserContext.Instance.Account.Type == (sbyte)IxvoLia.Model.Enums.AccountTypeOptions.School)
                {
                    _showValidatej3j4j5 = false;
                    IsValidatej3j4j5 = true;
                }
                RaisePropertyChanged("ShowValidatej3j4j5");
            }
        }

        bool _isValidatej3j4j5 = true;
        public bool IsValidatej3j4j5
        {
            get { return _isValidatej3j4j5; }
            set
            {
                _isValidatej3j4j5 = value;
                RaisePropertyChanged("IsValidatej3j4j5");
            }
        }
        public bool HasfxbLastyear
        {
            // Backed by a static flag, so every instance and the dispatch window's constructor
            // share one value.
            get { return CommenTableName.HasfxbLastyear; }
            set
            {
                CommenTableName.HasfxbLastyear = value;
                RaisePropertyChanged("HasfxbLastyear");
            }
        }

        public bool FxbLastyearHasData
        {
            get
            {
                return true;
            }
        }

        double gridContentOpacity = 1;
        public double GridContentOpacity
        {
            get { return gridContentOpacity; }
            set
            {
                gridContentOpacity = value;
                RaisePropertyChanged("GridContentOpacity");
            }

        }
        public int ZDYschoolnodataCount { get; set; }

        public ICommand OnCancelAsyncTaskCmd { get; set; }

        public DataTransferViewModeBase()
        {
            OnCancelAsyncTaskCmd = new RelayCommand(RaiseCancelAsyncTask);
        }

        public void RaiseCancelAsyncTask()
        {
            if (System.Windows.MessageBox.Show("确定取消？", "提示", System.Windows.MessageBoxButton.OKCancel) == System.Windows.MessageBoxResult.OK)
            {
                Cancel();
                LoadingContent = "正在取消任务，请稍等！";
            }
        }

        public virtual void Cancel()
        {
            // Stops the processor only while it is busy and cancels cts at most once; the region
            // wait loop then throws on its next 500 ms check.
            if (processer != null && processer.IsBusy)
            {
                processer.CancelAsync();
            }
            if (cts != null && !cts.IsCancellationRequested)
            {
                cts.Cancel();
            }
        }
        public void ResetTask()
        {
            // A source that is not cancelled is reused; a new one is made only when none exists or
            // the last was cancelled, so a task started after a cancel gets a fresh token.
            if (cts == null || cts.IsCancellationRequested)
            {
                cts = new CancellationTokenSource();
            }
        }
        #endregion

        public void LoadingContentMsgAndCheckCancel(string msg)
        {
            // Throws OperationCanceledException once cancellation is requested, so the caller
            // stops at this step; otherwise the message is logged and shown as loading text.
            if (cts != null)
                cts.Token.ThrowIfCancellationRequested();
            Loger.Debug(msg);
            if (cts != null && !cts.IsCancellationRequested)
            {
                LoadingContent = msg;
            }
        }

        bool _UpLoadAllData = true;
        public bool UpLoadAllData
        {
            get { return _UpLoadAllData; }
            set
            {
                _UpLoadAllData = value;
                RaisePropertyChanged("UpLoadAllData");
                // With validation on, changing the upload scope turns j3j4j5 validation back on
                // and shows its option only for full uploads, subject to the level-3 and school
                // override in ShowValidatej3j4j5.
                if (IsValidate)
                {
                    IsValidatej3j4j5 = true;
                    ShowValidatej3j4j5 = UpLoadAllData;
                }
            }
        }
        /// <summary>
        /// The view compares ValidateMsg against this to detect the missing-data case, so both
        /// sides read the same text.
        /// </summary>
        public static string NODataMsg = "请填报完数据并且保存后进行数据传输！";
    }
}
