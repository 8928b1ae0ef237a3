/*
 * A base view model for data-transfer screens that checks data before an upload and tracks the
 * loading overlay and cancellation state that derived screens share. ShangBao_Validate first looks
 * at the configuration and the IsValidate flag. For account type 1 it starts an asynchronous
 * processor, and processer_RunWorkerCompleted later writes the final ValidateOk and clears
 * processerRuning. For other users it validates synchronously. Cancel stops both the processor and
 * the CancellationTokenSource, ResetTask replaces a cancelled source, and
 * LoadingContentMsgAndCheckCancel throws once a cancel has been requested.
 */
using System;
using log4net;
using GalaSoft.MvvmLight;
using System.ComponentModel;
using GalaSoft.MvvmLight.Command;
using System.Threading;
using System.Windows.Input;
using Beldevo.Configuration;
using Beldevo.Model;
using Beldevo.DataTransService;
using Beldevo.Module2015.jbjy.JTableVaildater;
using Beldevo.Formula.ValidTipService;
using Beldevo.DataAccess;

namespace Beldevo.Module2015.DataReport
{
    public abstract class DataTransferViewModeBase : ViewModelBase
    {
        /// <summary>
        /// Shared by Cancel, ResetTask and LoadingContentMsgAndCheckCancel, and may be null until
        /// ResetTask first runs.
        /// </summary>
        protected CancellationTokenSource cts;
        public static string NODataMsg = "请填报完数据并且保存后进行数据传输！";
        protected JTableVaildateProcesser processer;
        /// <summary>
        /// Holds the outcome of the latest validation; on the region path it is only provisional
        /// until processer_RunWorkerCompleted overwrites it.
        /// </summary>
        public bool ValidateOk;
        public String ValidateMsg;

        private string _loadingContent = "正在处理...";
        /// <summary>
        /// _processerRuning：false的时候，点击学校掉报才会弹出需要校验消息;
        /// </summary>
        protected bool processerRuning = true;
        public ILog Loger = LogManager.GetLogger("DataTransferViewModeBase");

        /// <summary>
        /// 是否校验
        /// </summary>
        private bool _IsValidate = true;
        public bool IsValidate
        {
            set
            {
                _IsValidate = value;
                RaisePropertyChanged("IsValidate");
                // Keeps IsNoValidate as the inverse of IsValidate, and for type 1 accounts this
                // passes on to ShowReport.
                IsNoValidate = !_IsValidate;
            }
            get { return _IsValidate; }
        }

        /// <summary>
        /// 是否不校验,与IsValidate作用正好相反，为了简化xmal编写
        /// </summary>
        private bool _IsNoValidate = true;
        public bool IsNoValidate
        {
            set
            {
                _IsNoValidate = value;
                // Only type 1 accounts tie ShowReport to validation: with IsNoValidate false,
                // ShowReport becomes true. For other account types ShowReport keeps its value.
                if (UserContext.Instance.Account.Type == 1)
                {
                    ShowReport = !IsNoValidate;
                }
                RaisePropertyChanged("IsNoValidate");
            }
            get { return _IsNoValidate; }
        }

        /// <summary>
        /// 课题项目经费是否显示上报按钮，即区域上报按钮，本来不想编写次变量，但是前台无法使用convert进行转换，没有办法，就编写这个变量；
        /// 之所以编写这个变量，是因为按钮“4、进行集中校验”需要 与IsNoValidate为true进行绑定；
        /// 按钮“5、进行数据上报”需要反转与IsNoValidate的值进行绑定
        /// </summary>
        private bool _showReport;
        public bool ShowReport
        {
            set
            {
                _showReport = value;
                RaisePropertyChanged("ShowReport");
            }
            get { return _showReport; }
        }

        public bool DisableBtnClick
        {
            set
            {
                disableBtnClick = value;
                RaisePropertyChanged("DisableBtnClick");
            }
            get
            {
                return disableBtnClick;
            }
        }
        private bool disableBtnClick=true;

        private bool _showLoading;
        public bool ShowLoading
        {
            set
            {
                _showLoading = value;
                // Keeps buttons and overlay opposite, so ShowLoading true makes DisableBtnClick
                // false.
                DisableBtnClick = !_showLoading;
                RaisePropertyChanged("ShowLoading");
            }
            get { return _showLoading; }
        }

        /// <summary>
        /// 显示在进遮罩层的进度信息
        /// </summary>
        public string LoadingContent
        {
            set
            {
                _loadingContent = value;
                RaisePropertyChanged("LoadingContent");
            }
            get { return _loadingContent; }
        }

        public string CunChuLuJing { get; set; }

        public ICommand OnCancelAsyncTaskCmd { get; set; }
        public DataTransferViewModeBase()
        {
            // Binds the cancel command to the confirmation prompt, so a cancel happens only after
            // the user answers OK.
            OnCancelAsyncTaskCmd = new RelayCommand(RaiseCancelAsyncTask);
        }

        /// <summary>
        /// 取消弹出框事件,询问用户是否需要取消
        /// </summary>
        public void RaiseCancelAsyncTask()
        {
            System.Windows.MessageBoxResult result = System.Windows.MessageBox.Show("确定取消？", "提示", System.Windows.MessageBoxButton.OKCancel);
            if (result == System.Windows.MessageBoxResult.OK)
            {
                // Cancel runs before the text is set, so later LoadingContentMsgAndCheckCancel
                // calls see a cancelled token and no longer overwrite this message.
                Cancel();
                LoadingContent = "正在取消任务，请稍等！";
            }
        }

        /// <summary>
        /// 取消校验和数据上传
        /// </summary>
        public virtual void Cancel()
        {
            // The processor is asked to cancel only while it is busy, and the token source is
            // cancelled at most once.
            if (processer != null && processer.IsBusy)
            {
                processer.CancelAsync();
            }
            //取消数据上传
            if (cts != null && !cts.IsCancellationRequested)
            {
                cts.Cancel();
            }
        }

        /// <summary>
        /// 重置cts
        /// </summary>
        public  void ResetTask()
        {
            // An uncancelled source is kept as is. After Cancel this must run before the next
            // upload, otherwise the first LoadingContentMsgAndCheckCancel call throws at once.
            if ((cts == null) || (cts.IsCancellationRequested))
            {
                cts = new CancellationTokenSource();
            }
        }

        /// <summary>
        /// 显示文字并检查cancel
        /// </summary>
        public void LoadingContentMsgAndCheckCancel(string msg)
        {
            if (cts != null)
            {
                // Throws OperationCanceledException after a cancel. When cts is null the message
                // is still logged, but LoadingContent is left unchanged.
                cts.Token.ThrowIfCancellationRequested();
            }
            Loger.Debug(msg);
            if ((cts != null) && (!cts.IsCancellationRequested))
            {
                LoadingContent = msg;
            }
        }

        /// <summary>
        /// 上传时  查询条件，区分是不是区域上报
        /// </summary>
        private bool _UpLoadAllData = true;
        /// <summary>
        /// Used by RegionAndJ3j4j5Validate: true checks RegionHasAllData over six tables (j1 to j5
        /// plus jb), false checks J3j4j5HasAllData over four tables (j3, j4, j5, jb).
        /// </summary>
        public bool UpLoadAllData
        {
            get { return _UpLoadAllData; }
            set
            {
                _UpLoadAllData = value;
                RaisePropertyChanged("UpLoadAllData");
            }
        }

        /// <summary>
        /// 规则校验-
        /// 虽然本类定义为DataTransfer，但在校验时和数据转换无关；
        /// </summary>
        /// <param name="DQDM"></param>
        /// <param name="DWDM"></param>
        /// <returns></returns>
        protected bool ShangBao_Validate(int usertype, string DQDM, string DWDM)
        {

            // Defaults to success with nothing running, so both early returns below report a pass.
            ValidateOk = true;
            processerRuning = false;

            //1、当Model.CommentConfig.Validate为false时，表明配置文件不需要校验
            if (!CommentConfig.Validate)
            {
                return ValidateOk;
            }

            //2、当IsValidate = false时点击任何都不需要校验；
            if (!IsValidate)
            {
                return ValidateOk;
            }

            #region 当IsValidate = true时，则要进入校验阶段；

            LoadingContent = "正在准备校验！";
            if (usertype == 1)
            {
                // This path is asynchronous, so the value returned below only reflects the
                // data-presence check. Callers must wait until processerRuning is false before
                // reading the final ValidateOk.
                RegionAndJ3j4j5Validate(DQDM);
            }
            else
            {
                ValidateSchool(DWDM);
            }

            #endregion "当IsValidate = true时，则要进入校验阶段；"

            return ValidateOk;
        }

        /// <summary>
        /// 区域下或j3j4j5层次进行规则校验-不能使用校验所有数据的方法，U8版从jgzkBhJ3j4j5Validater.Vaildate方法里拷出来
        /// </summary>
        /// <param name="DQDM"></param>
        private void RegionAndJ3j4j5Validate(string DQDM)
        {
            //1、判断是否有数据，权限也不一样
            string[] jLs;
            if (_UpLoadAllData)
            {
                ValidateOk = ArchiveHelpser.RegionHasAllData(DQDM);
                jLs = new string[] { "j1", "j2", "j3", "j4", "j5", "jb" };
            }
            else
            {
                ValidateOk = ArchiveHelpser.J3j4j5HasAllData(DQDM);
                jLs = new string[] { "j3", "j4", "j5", "jb" };
            }
            // Set whether or not data exists; it only matters when ValidateOk is false.
            ValidateMsg = "请填报完数据并且保存后进行数据传输！";

            //2、在有数据的情况下，Call集中校验；
            if (ValidateOk)
            {
                processer = new JTableVaildateProcesser();
                // Handlers are attached before Start so that no progress or completion event is
                // missed.
                processer.FaultToBreak = true;
                processer.ProgressChanged += new ProgressChangedEventHandler(processer_ProgressChanged);
                processer.RunWorkerCompleted += new RunWorkerCompletedEventHandler(processer_RunWorkerCompleted);
                Loger.Debug("集中校验" + DQDM);
                processer.Start(DQDM, jLs);
                // Set after Start; the completion handler sets it back to false.
                processerRuning = true;
            }
        }

        /// <summary>
        /// 校验学校数据
        /// </summary>
        /// <param name="DWDM"></param>
        private void  ValidateSchool(string DWDM)
        {
            //1、当没有数据时直接调出，下同
            ValidateOk = ArchiveHelpser.SchoolHasAllData(DWDM);
            // Read only if the data check fails.
            ValidateMsg = DataTransferViewModeBase.NODataMsg;

            //2、当数据存在时，自动调用集中校验
            if (ValidateOk)
            {
                try
                {
                    // Runs synchronously on the calling thread and passes SqlHelper.DBDataName for
                    // both database arguments.
                    ValidateOk = JTableVaildateHelper.Vaildate(new JTableValidate(), DWDM,SqlHelper.DBDataName, SqlHelper.DBDataName);
                }
                catch (Exception ex)
                {
                    ValidateOk = false;
                    Loger.Debug("调用 JTableVaildateHelper.Vaildate失败");
                    Loger.Debug(ex.Message);
                    // ValidateOk stays false and the exception reaches the caller of
                    // ShangBao_Validate after logging.
                    throw ex;
                }
                // Written regardless of the result; it only matters when ValidateOk is false.
                ValidateMsg = "集中校验数据失败！";
            }

            //2、完成后要把_processerRuning设置为false
            processerRuning = false;
        }

        /// <summary>
        /// 异步校验完成事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void processer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Assumes failure first. Only a non-null processer whose ValidResult is true turns
            // this into a pass, so a null processer counts as failure.
            ValidateOk = false;
            ValidateMsg = "集中校验数据不通过，不能执行！";
            if (processer == null)
            {
                Loger.Debug("processer == null");
            }
            if ((processer != null) && (processer.ValidResult == true))
            {
                ValidateOk = true;
            }
            // Cleared only once the result is written, since callers poll it before reading
            // ValidateOk.
            processerRuning = false; //校验完毕改值为false
            Loger.Debug("集中校验完成");
        }

        void processer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e != null && e.UserState != null)
            {
                JTableProcessData jtpd = e.UserState as JTableProcessData;
                // UserState is read as JTableProcessData, and its Setting.DWMC is shown as the
                // progress text on the overlay.
                LoadingContent = jtpd.Setting.DWMC;
            }
            else
            {
                // Progress reports without UserState are only logged and leave LoadingContent
                // unchanged.
                Loger.Debug("e == null && e.UserState == null");
            }
        }
    }
}
