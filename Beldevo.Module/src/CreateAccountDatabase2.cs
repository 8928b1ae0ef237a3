/*
 * Creates a complete account on a background thread: it inserts the account row, inserts a year
 * record for it with Selected set to 1, then runs CreateAccountDatabase and CodeImportProcesser
 * one after the other, blocking on an AutoResetEvent until each finishes. Step is the shared
 * progress counter. It starts at 1 in Begin and rises after each stage, and child progress
 * messages are re-reported under the current Step. An error from either child is rethrown, so it
 * ends DoWork and reaches this worker's RunWorkerCompleted as Error, and the later stages do not
 * run.
 */
using Beldevo.DataAccess;
using Beldevo.DataAccess.Account;
using Beldevo.JTableLibUnity;
using Beldevo.Model;
using IxvoLia.Model.Account;
using Beldevo.Model.Enums;
using IxvoLia.Model.Enums;
using System;
using System.ComponentModel;
using System.Threading;

namespace Beldevo.Module
{
    /// <summary>
    /// 完整创建一个帐套，用于系统初始化
    /// </summary>
    public class CreateAccountDatabase2:BackgroundWorker
    {
        /// <summary>
        /// Only progress reporting is enabled; WorkerSupportsCancellation stays false, so calling
        /// CancelAsync on this worker throws.
        /// </summary>
        public CreateAccountDatabase2()
        {
            this.WorkerReportsProgress = true;
            this.DoWork += CreateAccountDatabase_DoWork;
        }
        IxvoLia.Model.Account.ModelAccountInfo account;
        string codePackagePath;
        int year;
        private IxvoLia.Model.Enums.DataBaseOptions option = IxvoLia.Model.Enums.DataBaseOptions.SqlServer;

        long packageVersion;
        /// <summary>
        /// Stores the arguments in the fields that DoWork reads, then starts the worker. Calling it
        /// again while the worker is still busy makes RunWorkerAsync throw.
        /// </summary>
        public void Begin(IxvoLia.Model.Account.ModelAccountInfo account,int year, IxvoLia.Model.Enums.DataBaseOptions option, string codePackagePath,long packageVersion)
        {
            this.Step = 1;
            this.account = account;
            this.year = year;
            this.option = option;
            this.codePackagePath = codePackagePath;
            this.packageVersion = packageVersion;
            this.RunWorkerAsync();
        }

        private int _TotalStep;

        /// <summary>
        /// 总步骤
        /// </summary>
        public int TotalStep
        {
            get { return _TotalStep; }
            set { _TotalStep = value; }
        }

        private int _Step;

        /// <summary>
        /// 当前步骤
        /// </summary>
        public int Step
        {
            get { return _Step; }
            set { _Step = value; }
        }

        public ModelAccountInfodbs CreatedModelAccountInfodbs { get; set; }
        


        void CreateAccountDatabase_DoWork(object sender, DoWorkEventArgs e)
        {
            //1.1.创建帐套
            ReportProgress(Step, "创建帐套");
            IAccountDAL accountDAL = DataAccess.DALResolver.Instance.Resolve<IAccountDAL>();
            // The new id is written back into account so that the year record and both child
            // workers use it.
            int id = accountDAL.Insert(account);
            account.AccountID = id;
            Step += 1;

            //1.2.创建年份
            ReportProgress(Step, "创建年份");
            var accountdbsDAL = DataAccess.DALResolver.Instance.Resolve<IAccountdbsDAL>();
            ModelAccountInfodbs modelAccountdbs = new ModelAccountInfodbs();
            modelAccountdbs.AccountID = account.AccountID;
            modelAccountdbs.Selected = 1;
            modelAccountdbs.Year = year;
            modelAccountdbs.DBName = CreateAccountDatabase.GetUserDatabaseName(modelAccountdbs.AccountID,account.DQDM, year);
            accountdbsDAL.InsertOrUpdate(modelAccountdbs);
            CreatedModelAccountInfodbs = modelAccountdbs;
            Step += 1;

            //1.3.更新或添加租户数据库、加载年信息
            ReportProgress(Step, "创建帐套年份库");
            // The worker thread waits on this event until the child's RunWorkerCompleted handler
            // sets it; childError carries the child's exception back to this thread.
            AutoResetEvent resetEvent = new AutoResetEvent(false);
            Exception childError = null;

            var createAccountDbProcesser = new CreateAccountDatabase();
            createAccountDbProcesser.ProgressChanged += (s, ev) => { ReportProgress(Step, ev.UserState); };
            createAccountDbProcesser.RunWorkerCompleted += (s, ev) => { childError = ev.Error; resetEvent.Set(); };
            createAccountDbProcesser.Begin(account.Type, modelAccountdbs.DBName, account.DQDM, account.DWDM, modelAccountdbs.Year, option, false);
            resetEvent.WaitOne();
            // Rethrowing here stops DoWork before Step moves on and before the code import starts.
            if (childError != null)
            {
                throw childError;
            }
            Step += 1;

            //1.4.导入代码包代码
            ReportProgress(Step, "导入代码包代码");
            // Reset clears any leftover signal before the same event is used again to wait for the
            // code import.
            resetEvent.Reset();
            var codeProcesser = new Beldevo.Module.dmdr.CodeImportProcesser();
            codeProcesser.ProgressChanged += (s, ev) => { ReportProgress(Step, ev.UserState); };
            codeProcesser.RunWorkerCompleted += (s, ev) => { childError = ev.Error; resetEvent.Set(); };

            codeProcesser.Begin(modelAccountdbs.DBName, account.Type, account.DQDM, account.DWDM, account.DWMC, packageVersion, codePackagePath);
            resetEvent.WaitOne();
            if (childError != null)
            {
                throw childError;
            }
        }




    }
}
