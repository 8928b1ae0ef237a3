/*
 * View-model base that drives a data upload. It holds the loading overlay, the option flags that
 * decide which checks run, and the cancellation plumbing. Before an upload, a derived class calls
 * ShangBao_Validate. For a type-1 account this runs a background table processer and polls until
 * its completion handler fires; other accounts get an inline school check. The outcome is left in
 * ValidateOk and ValidateMsg. Cancel and LoadingContentMsgAndCheckCancel share the cts token, so a
 * confirmed cancel stops either the processer or the caller's next progress step.
 */
using Beldevo.Model;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Code;
using Beldevo.Year_2017_Rep.DataAccess.Fxbjy;
using IxvoLia.Model;
using Beldevo.Model.Commen;
using Beldevo.Year_2017_Rep.View.jbjy.JTableVaildater;
using Beldevo.Year_2017_Rep.View.sjsb;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using log4net;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Input;

namespace Beldevo.Year_2017_Rep.View.sjsb
{
    public abstract class DataTransferViewModeBase : ViewModelBase
    {
        #region 成员

        /// <summary>
        /// Shared cancellation source for the running task. ResetTask replaces it once it has been
        /// cancelled. RegionAndJ3j4j5Validate reads its token without a null check, so it must be
        /// set before a type-1 validation reaches the wait loop.
        /// </summary>
        protected CancellationTokenSource cts;
        string _loadingContent = "正在处理...";
        
        /// <summary>
        /// Kept as the inverse of ShowLoading by that property's setter, so buttons are disabled
        /// while the overlay is shown.
        /// </summary>
        bool disableBtnClick = true;

        /// <summary>
        /// Created anew by each region validation, and reached by Cancel to stop it while busy.
        /// </summary>
        protected JTableVaildateProcesser processer;

        /// <summary>
        /// Wait flag: RegionAndJ3j4j5Validate polls it, and the completion handler clears it to end
        /// the wait.
        /// </summary>
        protected bool processerRuning = true;
        /// <summary>
        /// Result of the last ShangBao_Validate. ValidateMsg is only meaningful when this is false.
        /// </summary>
        public bool ValidateOk;
        public string ValidateMsg;

        /// <summary>
        /// Static and writable, so the message is shared by every instance.
        /// </summary>
        public static string NODataMsg = "请填报完数据并且保存后进行数据传输！";

        public ILog Loger = LogManager.GetLogger("DataTransferViewModeBase");

        #endregion 成员


        #region 属性

        bool _showLoading;

        bool _IsValidate = true;
        bool _IsNoValidate = true;
        bool _IsOfflineReporting = true;
        bool _IsNetworkReporting = false;

        bool _showReport = false;
        bool _showCunChuLuJing = false;

        bool _isValidatej3j4j5 = true;
        bool _showValidatej3j4j5 = false;
        double gridContentOpacity = 1;
        bool _UpLoadAllData = true;

        /// <summary>
        /// Action word appended to the ValidateFXB prompts; derived classes override it to name
        /// their own action.
        /// </summary>
        public virtual string ShowMessage
        {
            get
            {
                return "上报！";
            }
        }
        public bool DisableBtnClick  //禁用按钮点击
        {
            get { return disableBtnClick; }
            set { disableBtnClick = value; RaisePropertyChanged("DisableBtnClick"); }
        }
        /// <summary>
        /// Setting this also flips DisableBtnClick to the opposite value.
        /// </summary>
        public bool ShowLoading
        {
            get { return _showLoading; }
            set
            {
                this._showLoading = value;
                DisableBtnClick = !_showLoading;
                RaisePropertyChanged("ShowLoading");
            }
        }
        public string LoadingContent
        {
            get { return _loadingContent; }
            set
            {
                this._loadingContent = value;
                RaisePropertyChanged("LoadingContent");
            }
        }

        public string CunChuLuJing { get;set;}

  

        /// <summary>
        /// Writing this also sets IsNoValidate to the opposite value, which cascades into the
        /// report and j3j4j5 visibility flags.
        /// </summary>
        public bool IsValidate
        {
            get { return _IsValidate; }
            set
            {
                this._IsValidate = value;
                RaisePropertyChanged("IsValidate");
                this.IsNoValidate = !this._IsValidate;
            }
        }
        /// <summary>
        /// For a type-1 account, ShowReport and ShowValidatej3j4j5 follow the inverse of this
        /// value. ShowValidatej3j4j5 is then forced false when only part of the data is uploaded.
        /// </summary>
        public bool IsNoValidate
        {
            get { return _IsNoValidate; }
            set
            {
                this._IsNoValidate = value;
                if (UserContext.Instance.Account.Type == 1)
                {
                   
                    ShowReport = !IsNoValidate;
                    ShowValidatej3j4j5 = !IsNoValidate;

                    if (!UpLoadAllData)
                    {
                        ShowValidatej3j4j5 = false;
                    }
                }
                RaisePropertyChanged("IsNoValidate");
            }
        }
        public bool IsOfflineReporting
        {
            get { return _IsOfflineReporting; }
            set
            {
                this._IsOfflineReporting = value;
                RaisePropertyChanged("IsOfflineReporting"); 
            }
        }
        /// <summary>
        /// Reading this property sets ShowCunChuLuJing to its inverse. The storage-path visibility
        /// therefore updates when the value is read, not when it is set.
        /// </summary>
        public bool IsNetworkReporting
        {
            get
            {
                if (_IsNetworkReporting)
                {
                    ShowCunChuLuJing = false;
                }
                else
                {
                    ShowCunChuLuJing = true;
                }
                return _IsNetworkReporting; 
            }
            set
            {
                this._IsNetworkReporting = value;
                RaisePropertyChanged("IsNetworkReporting"); 
            }
        }
        public bool ShowReport
        {
            get { return _showReport; }
            set
            {
                this._showReport = value;
                RaisePropertyChanged("ShowReport");
            }
        }
        public bool ShowCunChuLuJing
        {
            get { return _showCunChuLuJing; }
            set
            {
                this._showCunChuLuJing = value;
                RaisePropertyChanged("ShowCunChuLuJing");
            }
        }
        /// <summary>
        /// Whatever is assigned, the setter's rule below can override it to false.
        /// </summary>
        public bool ShowValidatej3j4j5
        {
            get { return _showValidatej3j4j5; }
            set
            {
                this._showValidatej3j4j5 = value;

                // && binds tighter than ||. The test passes for a type-1 account whose region
                // levelNum is 3, or for any type-0 account. Such users get the option hidden and
                // j3j4j5 checking forced on.
                if (UserContext.Instance != null && UserContext.Instance.Account != null &&
                       UserContext.Instance.AccountRegionInfo != null &&
                       UserContext.Instance.Account.Type == 1 &&
                       UserContext.Instance.AccountRegionInfo.levelNum == 3 || UserContext.Instance.Account.Type == 0)
                {
                    _showValidatej3j4j5 = false;
                    IsValidatej3j4j5 = true;
                }

                RaisePropertyChanged("ShowValidatej3j4j5");
            }
        }

        public bool IsValidatej3j4j5
        {
            get { return _isValidatej3j4j5; }
            set
            {
                this._isValidatej3j4j5 = value;
                RaisePropertyChanged("IsValidatej3j4j5");
            }
        }

        /// <summary>
        /// Backed by a static on CommenTableName, so every instance and any other reader see the
        /// same value.
        /// </summary>
        public bool HasfxbLastyear
        {
            get { return CommenTableName.HasfxbLastyear; }
            set
            {
                CommenTableName.HasfxbLastyear = value;
                RaisePropertyChanged("HasfxbLastyear");
            }
        }
        /// <summary>
        /// Always reports true.
        /// </summary>
        public bool FxbLastyearHasData
        {
            get { return true; }
        }

        public double GridContentOpacity 
        {
            get { return gridContentOpacity; }
            set
            {
                gridContentOpacity = value;
                RaisePropertyChanged("GridContentOpacity");
            }
        }

        public Int32 ZDYschoolnodataCount { get; set; }


        //取消异步任务
        public ICommand OnCancelAsyncTaskCmd { get; set; }

        /// <summary>
        /// While validation is on, changing this turns j3j4j5 checking back on. It also shows the
        /// j3j4j5 option only for a full upload, subject to the ShowValidatej3j4j5 setter rule.
        /// </summary>
        public bool UpLoadAllData
        {
            get { return _UpLoadAllData; }
            set
            {
                _UpLoadAllData = value;
              
                RaisePropertyChanged("UpLoadAllData");

                if (IsValidate)
                {
                    this.IsValidatej3j4j5 = true;
                    ShowValidatej3j4j5 = UpLoadAllData;
                }
                
            }
        }

        #endregion 属性

        /// <summary>
        /// Binds the cancel command. cts stays null until ResetTask runs.
        /// </summary>
        public DataTransferViewModeBase()
        {
            OnCancelAsyncTaskCmd = new RelayCommand(RaiseCancelAsyncTask);
        }

        /// <summary>
        /// Cancellation happens only after the user confirms the dialog. The message then tells the
        /// user that the running task is stopping.
        /// </summary>
        public void RaiseCancelAsyncTask()
        {
            MessageBoxResult restlt = System.Windows.MessageBox.Show("确定取消？", "提示", MessageBoxButton.OKCancel);
            if (restlt == MessageBoxResult.OK)
            {
                this.Cancel();
                this.LoadingContent = "正在取消任务，请稍等！";
            }

        }
        /// <summary>
        /// Stops the processer only while it is busy. It cancels cts only if it is not already
        /// cancelled, so repeated calls are harmless.
        /// </summary>
        public virtual void Cancel()
        {
            if (processer != null && processer.IsBusy)
            {
                processer.CancelAsync();
            }
            if (cts != null && !cts.IsCancellationRequested)
            {
                this.cts.Cancel();
            }
            
        }
        /// <summary>
        /// Throws OperationCanceledException before logging once cancellation is requested. The
        /// second check skips the text update if a cancel arrived in between.
        /// </summary>
        public void LoadingContentMsgAndCheckCancel(String msg)
        {
            if (this.cts != null)
            {
                this.cts.Token.ThrowIfCancellationRequested();
            }
            Loger.Debug(msg);
            if (this.cts != null && !this.cts.IsCancellationRequested)
            {
                LoadingContent = msg;
            }
        }

        /// <summary>
        /// Keeps an uncancelled source, so a new task after a cancel gets a fresh token, while an
        /// ongoing one keeps its own.
        /// </summary>
        public void ResetTask()
        {
            if (this.cts == null || this.cts.IsCancellationRequested)
            {
                this.cts = new CancellationTokenSource();
            }
        }



        /// <summary>
        /// ValidateOk starts true, so disabled or skipped checks count as a pass. The return value
        /// always mirrors ValidateOk.
        /// </summary>
        protected bool ShangBao_Validate(int usertype, string DQDM, string DWDM)
        {

            ValidateOk = true;
            processerRuning = false;
            // Validation can be switched off globally by configuration, or per run through
            // IsValidate.
            if (!CommentConfig.Validate)
            {
                return this.ValidateOk;
            }
            if (!IsValidate)
            {
                return this.ValidateOk;
            }
            LoadingContent = "正在准备校验！";
            // usertype 1 validates the region against DQDM; every other value validates the single
            // unit DWDM.
            if (usertype == 1)
            {
                RegionAndJ3j4j5Validate(DQDM);
            }
            else
            {
                this.ValidateSchool(DWDM);
            }
            return this.ValidateOk;
        }

        //验证分析表是否已经填写完毕
        protected bool ValidateFXB()
        {
            // The analysis-table gate applies only to type-1 accounts with validation on. It
            // returns false after showing the first blocking message.
            if (UserContext.Instance.Account.Type == 1 && this.IsValidate)
            {
                // Either a 9-character region code ending in a nonzero digit and five zeros, such
                // as "123400000", or any code of 6 characters or fewer.
                if ((UserContext.Instance.Account.DQDM.Length == 9 && System.Text.RegularExpressions.Regex.IsMatch(UserContext.Instance.Account.DQDM, @"[1-9]0{5}$")) || UserContext.Instance.Account.DQDM.Length <= 6)
                {
                    ModelAPPVar value = DALResolver.Instance.Resolve<IDALCode>().GetAppVar("submit_enable", "");
                    // A missing or "1" submit_enable value means the base tables changed after the
                    // analysis table was generated.
                    if (value == null || value.Value == "1")
                    {
                        System.Windows.MessageBox.Show("基表数据已经修改，首先生成分析表，然后再" + ShowMessage);
                        return false;
                    }
                    if(System.Configuration.ConfigurationManager.AppSettings["NeedFxbJY"]!=null){
                        bool blValue;
                        // A value that does not parse leaves blValue false, so the extra analysis
                        // checks are skipped.
                        bool.TryParse(System.Configuration.ConfigurationManager.AppSettings["NeedFxbJY"], out blValue);
                        if(blValue){
                            // "2" means the analysis data was generated but not yet validated.
                            if (value.Value == "2")
                            {
                                System.Windows.MessageBox.Show("分析数据已经生成，请进行校验后" + ShowMessage);
                                return false;
                            }

                            // Three separate checks on the analysis results must all pass; each
                            // failure shows the same unexplained-entries message.
                            if (!DALResolver.Instance.Resolve<IDALFxbjy>().isShangBao())
                            {
                                System.Windows.MessageBox.Show("分析表校验结果中还有未填写原因的情况，请全部填写完再" + ShowMessage);
                                return false;
                            }
                            int v = DALResolver.Instance.Resolve<IDALFxbjy>().GetNotExplainCount();
                            if (v > 0)
                            {
                                System.Windows.MessageBox.Show("分析表校验结果中还有未填写原因的情况，请全部填写完再" + ShowMessage);
                                return false;
                            }

                            v = DALResolver.Instance.Resolve<IDALFxbjy>().GetTJZJis2Count();
                            if (v > 0)
                            {
                                System.Windows.MessageBox.Show("分析表校验结果中还有未填写原因的情况，请全部填写完再" + ShowMessage);
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// The table set depends on the upload scope. A full upload checks for complete regional
        /// data and validates j1/j2, plus j3–j5 and jb when j3j4j5 checking is on. A partial upload
        /// checks only j3–j5 and jb.
        /// </summary>
        private void RegionAndJ3j4j5Validate(string DQDM)
        {
            string[] vaildateTable;
            if (this._UpLoadAllData)
            {
                ValidateOk = IxvoLia.DataTransService.ArchiveHelpser.RegionHasAllData(DQDM);
                if (_isValidatej3j4j5)
                {
                    vaildateTable = new string[] { "j1", "j2", "j3", "j4", "j5", "jb" };
                }
                else
                {
                    vaildateTable = new string[] { "j1", "j2" };
                }
            }
            else
            {
                ValidateOk = IxvoLia.DataTransService.ArchiveHelpser.J3j4j5HasAllData(DQDM);
                vaildateTable = new string[] { "j3", "j4", "j5", "jb" };
            }
            // This message stands if the completeness check fails. If the processer runs, its
            // completion handler replaces it.
            ValidateMsg = "请填报完数据并且保存后进行数据传输！";
            if (ValidateOk)
            {
                // FaultToBreak is set on the processer, and both handlers are attached before
                // Start so that progress and completion are observed.
                processer = new JTableVaildateProcesser(false);
                processer.FaultToBreak = true;
                processer.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(processer_ProgressChanged);
                processer.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(processer_RunWorkerCompleted);
                Loger.Debug("集中校验" + DQDM);
                // Every queued formula is enabled before validation starts.
                IxvoLia.Formula.Service.JTableFormulaQueue.Instance.SetAllCanRun();
                processer.Start(DQDM, vaildateTable);
                // Blocks the calling thread, polling every 500 ms, until the completion handler
                // clears the flag. A cancelled token ends the wait with
                // OperationCanceledException.
                processerRuning = true;
                while (processerRuning)
                {
                    this.cts.Token.ThrowIfCancellationRequested();
                    Thread.Sleep(500);
                }
            }
        }

        /// <summary>
        /// Stores the count for derived classes to read after the call.
        /// </summary>
        public void GetNoDataCount(string DQDM)
        {
            ZDYschoolnodataCount = IxvoLia.DataTransService.ArchiveHelpser.GetModelJbluztInfosByZDYschoolnodataCount(DQDM);
        }

        /// <summary>
        /// Runs synchronously, so processerRuning is cleared directly rather than by a completion
        /// handler.
        /// </summary>
        private void ValidateSchool(string DWDM)
        {
            ValidateOk = IxvoLia.DataTransService.ArchiveHelpser.SchoolHasAllData(DWDM);
            ValidateMsg = NODataMsg;
            if (ValidateOk)
            {
                try
                {
                    IxvoLia.Formula.Service.JTableFormulaQueue.Instance.SetAllCanRun();
                    // The same database name is passed for both database arguments.
                    ValidateOk = Beldevo.Year_2017_Rep.View.jbjy.JTableVaildater.JTableVaildateHelper.Vaildate(new IxvoLia.Formula.ValidTipService.JTableValidate(), DWDM, SqlHelper.DBDataName, SqlHelper.DBDataName);
                }
                catch (Exception e)
                {
                    ValidateOk = false;
                    Loger.Debug("调用 JTableVaildateHelper.Vaildate失败");
                    Loger.Debug(e.Message);
                    // The failure is logged and rethrown to the caller of ShangBao_Validate.
                    throw e;
                }
                // Set whatever the result, so it only matters when ValidateOk is false.
                ValidateMsg = "集中校验数据失败！";
            }
            processerRuning = false;
        }

        void processer_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // ValidateOk starts false here, so a cancelled or failed run, or a missing processer,
            // reports failure. Clearing processerRuning releases the wait loop in
            // RegionAndJ3j4j5Validate, so it is cleared only once the result is written.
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
            processerRuning = false;
            Loger.Debug("集中校验完成");
        }

        /// <summary>
        /// Shows the name of the unit being processed as the loading text. Updates without user
        /// state are only logged.
        /// </summary>
        void processer_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            if (e != null && e.UserState != null)
            {
                JTableProcessData tableData = e.UserState as JTableProcessData;
                LoadingContent = tableData.Setting.DWMC;
            }
            else
            {
                Loger.Debug("e == null && e.UserState == null");
            }
        }
    }
}
