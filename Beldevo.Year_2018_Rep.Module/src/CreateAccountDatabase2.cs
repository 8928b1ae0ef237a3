/*
 * Runs account creation and its first year database as one background job. It inserts the account
 * and records the year database entry, then starts a CreateAccountDatabase worker and a
 * CodeImportProcesser worker in turn, blocking on an AutoResetEvent until each one finishes. Child
 * progress messages are passed on under the parent's current Step. A child's error is rethrown so
 * that it reaches this worker's RunWorkerCompleted. When the account worker completes, the code
 * database is also created or updated. Begin must be the entry point, because it fills the fields
 * that DoWork reads.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;

using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;

using IxvoLia.Model;
using IxvoLia.Model.Account;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using static IxvoLia.DataAccess.SqlHelper;
using Beldevo.Year_2018_Rep.Module.dmdr;
using IxvoLia.DataAccess.Code;

namespace Beldevo.Year_2018_Rep.Module
{
    /// <summary>
    /// 创建账套，创建账套年份
    /// </summary>
    public class CreateAccountDatabase2:BackgroundWorker
    {
        /// <summary>
        /// Progress reporting must be on because DoWork calls ReportProgress; BackgroundWorker
        /// throws InvalidOperationException otherwise.
        /// </summary>
        public CreateAccountDatabase2()
        {
            this.WorkerReportsProgress = true;
            this.DoWork += CreateAccountDatabase_DoWork;
        }

        private int _TotalStep;

        public int TotalStep
        {
            get { return _TotalStep; }
            set { _TotalStep = value; }
        }

        /// <summary>
        /// Current stage number. Begin resets it to 1 and DoWork raises it to 2, 3 and 4 as it
        /// moves through account, year, database and code import. It is passed as the percent
        /// argument of ReportProgress, so listeners receive a stage number rather than a
        /// percentage.
        /// </summary>
        private int _Step;

        public int Step
        {
            get { return _Step; }
            set { _Step = value; }
        }

        

        private IxvoLia.Model.Account.ModelAccountInfo account;
        private string codePackagePath;
        private int year;
        private long packageVersion;

        private IxvoLia.Model.Enums.DataBaseOptions option = IxvoLia.Model.Enums.DataBaseOptions.SqlServer;

        /// <summary>
        /// Filled in DoWork once the year entry is stored, so it only holds a value after the
        /// second stage; read it after the worker completes.
        /// </summary>
        public IxvoLia.Model.Account.ModelAccountInfodbs CreatedModelAccountInfodbs { get; set; }
        /// <summary>
        /// Stores the inputs in fields and starts the worker; calling it while the worker is still
        /// busy makes RunWorkerAsync throw InvalidOperationException.
        /// </summary>
        public void Begin(ModelAccountInfo account, int year, IxvoLia.Model.Enums.DataBaseOptions option, string codePackagePath,long packageVersion)
        {
            Step = 1;
            this.account = account;
            this.year = year;
            this.option = option;
            this.codePackagePath = codePackagePath;
            this.packageVersion = packageVersion;
            this.RunWorkerAsync();
        }


        private void CreateAccountDatabase_DoWork(object sender, DoWorkEventArgs e)
        {
            // The check uses the global UserContext option, not the option passed to Begin; under
            // Oracle the job ends at once with nothing created and no error.
            if (UserContext.Instance.DataBaseOption == IxvoLia.Model.Enums.DataBaseOptions.Oracle)
            {
                return;
            }
            //添加账套
            ReportProgress(Step, "创建账套");
            var accountDAL = IxvoLia.DataAccess.DALResolver.Instance.Resolve<IAccountDAL>();
            // The ID returned by the insert is copied back onto the account so that the year entry
            // and the database name below use it.
            int accountID = accountDAL.Insert(account);
            account.AccountID = accountID;
            Step += 1;
            //添加账套年份
            ReportProgress(Step, "创建年份");
            var accountDbAccount = IxvoLia.DataAccess.DALResolver.Instance.Resolve<IAccountdbsDAL>();
            var accountdb = new ModelAccountInfodbs();
            accountdb.AccountID = account.AccountID;
            accountdb.Selected = 1;
            accountdb.Year = year;
            // The database name is built from the new account ID, the account's DQDM and the year.
            accountdb.DBName = CreateAccountDatabase.GetUserDatabaseName(accountdb.AccountID, account.DQDM, year);
            accountDbAccount.InsertOrUpdate(accountdb);
            CreatedModelAccountInfodbs = accountdb;
            //添加数据表
            Step += 1;
            ReportProgress(Step, "创建账套年份库");

            // One event serves both child workers: each child's completion handler stores its
            // Error and sets the event while this thread waits on it, so the stages run strictly
            // one after another.
            AutoResetEvent wait = new AutoResetEvent(false);
            Exception childError = null;
            CreateAccountDatabase accountCreator = new CreateAccountDatabase();
            accountCreator.ProgressChanged += (s, ev) =>
            {
                ReportProgress(Step, ev.UserState);
            };
            accountCreator.RunWorkerCompleted += (s, ev) =>
            {
                childError = ev.Error;
                wait.Set();
            };
            // Handlers run in the order they were added, so the lambda above releases the wait
            // before this handler starts CreateCodeDatabase.
            accountCreator.RunWorkerCompleted += accountCreator_RunWorkerCompleted;
            accountCreator.Begin(account.Type, accountdb.DBName, account.DQDM, account.DWDM, accountdb.Year, option, false);
            wait.WaitOne();
            if (childError != null)
            {
                // Rethrowing inside DoWork stops the job before code import and hands the
                // exception to this worker's RunWorkerCompleted as e.Error.
                throw childError;
            }

            Step += 1;
            ReportProgress(Step, "导入代码包代码");
            wait.Reset();
            CodeImportProcesser codeImporter = new CodeImportProcesser();
            codeImporter.ProgressChanged += (s, ev) =>
            {
                ReportProgress(Step, ev.UserState);
            };
            codeImporter.RunWorkerCompleted += (s, ev) =>
            {
                childError = ev.Error;
                wait.Set();
            };
            codeImporter.Begin(accountdb.DBName, account.Type, account.DQDM, account.DWDM, account.DWMC, packageVersion, codePackagePath, year);
            wait.WaitOne();
            if (childError != null)
            {
                throw childError;
            }
        }
        /// <summary>
        /// Unsubscribes itself first so that the code database step runs once for this worker. It
        /// does not look at e.Error, so it also runs when database creation failed.
        /// </summary>
        private void accountCreator_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            CreateAccountDatabase worker = sender as CreateAccountDatabase;
            worker.RunWorkerCompleted -= accountCreator_RunWorkerCompleted;

            //创建导入代码数据库
            CreateCodeDatabase();
        }

        /// <summary>
        /// If the database named SqlHelper.DBCodeName is missing, it is built from the code.zip
        /// package for this job's year; otherwise it is updated. Execute only starts that worker,
        /// so this method returns before the build ends.
        /// </summary>
        private void CreateCodeDatabase()
        {
            var dalController=IxvoLia.DataAccess.DALResolver.Instance.Resolve<IxvoLia.DataAccess.Controller.IDALController>();
            if (!dalController.DatabaseExists(SqlHelper.DBCodeName))
            {
                CreateDatabase databaseCreator = new CreateDatabase();
                databaseCreator.Init(year, SqlHelper.DBCodeName,"code.zip",DALResolver.Instance.DataBaseOption);
                databaseCreator.Execute();
            }
            else
            {
                //更新
                UpdateUserDatabase();
            }
        }
        /// <summary>
        /// Reads the stored dbVer value from the code database and compares it, ignoring case, with
        /// UserContext.Instance.DBVersion. Only on a mismatch does it run the package named after
        /// the version, so a DBVersion of V selects V.zip for the current year.
        /// </summary>
        private void UpdateUserDatabase()
        {
            var codeDAL = IxvoLia.DataAccess.DALResolver.Instance.Resolve<IxvoLia.DataAccess.Code.IDALCode>();
            var dbVer = codeDAL.GetAppVar("dbVer", SqlHelper.DBCodeName);
            if (dbVer == null)
            {
                // If the Value is null, string.Compare ranks it below any non-null DBVersion, so
                // the update runs.
                dbVer = new Beldevo.Model.ModelAPPVar();
            }
            if (string.Compare(dbVer.Value, UserContext.Instance.DBVersion, true) != 0)
            {
                UpdateUserDataDatabase databaseCreator = new UpdateUserDataDatabase();
                databaseCreator.Init(UserContext.Instance.CurrentYear, UserContext.Instance.DBVersion + ".zip", DALResolver.Instance.DataBaseOption);
                databaseCreator.Execute();
            }
        }
    }
}
