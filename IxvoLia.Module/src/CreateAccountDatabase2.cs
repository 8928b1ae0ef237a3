/*
 * Creates a new account and its first year database on a background thread, in four reported
 * steps. It inserts the account row, then the year record that names the database, builds that
 * database with a nested CreateAccountDatabase worker, and imports a code package into it with a
 * nested CodeImportProcesser. Begin stores the inputs in fields and starts the worker. Each nested
 * worker is awaited on one AutoResetEvent, and its progress text is forwarded under the current
 * Step; a failure in either is rethrown and ends the run.
 */
using System.ComponentModel;
using IxvoLia.DataAccess;
using IxvoLia.Model;
using IxvoLia.Model.Account;
using IxvoLia.Model.Enums;
using IxvoLia.Configuration;
using IxvoLia.DataAccess.Controller;
using IxvoLia.DataAccess.Code;
using System.Data.SqlClient;
using System.Security.Cryptography;
using Beldevo.Model;
using ICSharpCode.SharpZipLib.Zip;
using IxvoLia.Module.dmdr;
using Beldevo.Year_2018_Rep.Module;

namespace IxvoLia.Module
{
    public class CreateAccountDatabase2 : BackgroundWorker
    {
        public int TotalStep
        {
            get { return _TotalStep; }
            set { _TotalStep = value; }
        }
        public int Step
        {
            get { return _Step; }
            set { _Step = value; }
        }

        public ModelAccountInfodbs CreatedModelAccountInfodbs
        {
            get;
            set;
        }

        private DataBaseOptions option = DataBaseOptions.SqlServer;
        public CreateAccountDatabase2()
        {
            // ReportProgress throws InvalidOperationException unless this is true, and DoWork
            // calls it for every step.
            this.WorkerReportsProgress = true;
            this.DoWork += CreateAccountDatabase_DoWork;
        }

        private ModelAccountInfo account;

        private string codePackagePath;

        private int year;

		private long packageVersion;

		private int _TotalStep;

		private int _Step;

        public void Begin(ModelAccountInfo account, int year, DataBaseOptions option, string codePackagePath, long packageVersion)
        {
			// Step restarts at 1 on each call, so the four steps report 1, 2, 3 and 4 as the
			// progress value.
			this.Step = 1;
            this.account = account;
            this.year = year;
            this.option = option;
            this.codePackagePath = codePackagePath;
			this.packageVersion = packageVersion;
            RunWorkerAsync();
        }

        private void CreateAccountDatabase_DoWork(object sender, DoWorkEventArgs e)
        {
            ReportProgress(Step, "创建账套");
			// The ID returned by the insert is needed before the database name can be built, so
			// this step must come first.
			int newID = DALResolver.Instance.Resolve<IAccountDAL>().Insert(account);

			account.AccountID = newID;
            Step += 1;

            ReportProgress(Step, "创建年份");
			IAccountdbsDAL accountDbsDAL = DALResolver.Instance.Resolve<IAccountdbsDAL>();
            ModelAccountInfodbs model = new ModelAccountInfodbs();
			model.AccountID = account.AccountID;
            model.Selected = 1;
            model.Year = year;
			model.DBName = CreateAccountDatabase.GetUserDatabaseName(model.AccountID, account.DQDM, year);
			accountDbsDAL.InsertOrUpdate(model);
			// Exposed so the caller can read the year record, including DBName, once the worker
			// has finished.
			CreatedModelAccountInfodbs = model;
			Step += 1;

            ReportProgress(Step, "创建账套年份库");

            System.Threading.AutoResetEvent autoResetEvent = new System.Threading.AutoResetEvent(false);
            System.Exception childError = null;
            CreateAccountDatabase accountCreator = new CreateAccountDatabase();
            // Nested progress is reported with the unchanged Step value; only the message text
            // comes from the child.
            accountCreator.ProgressChanged += (s, ev) => { ReportProgress(Step, ev.UserState); };
            accountCreator.RunWorkerCompleted += (s, ev) =>
            {
                childError = ev.Error;
                autoResetEvent.Set();
            };
            accountCreator.Begin(account.Type, model.DBName, account.DQDM, account.DWDM, model.Year, option, false);
            // Blocks this worker's thread until the child's completion handler signals; the child
            // is started from this pool thread, so its completion is not queued to the UI thread
            // and can release the wait.
            autoResetEvent.WaitOne();
            if (childError != null)
            {
                // Rethrowing inside DoWork makes the exception this worker's RunWorkerCompleted
                // Error, and the code import is never started.
                throw childError;
            }

            Step += 1;

            ReportProgress(Step, "导入代码包代码");
            autoResetEvent.Reset();
            CodeImportProcesser importProcess = new CodeImportProcesser();
            importProcess.ProgressChanged += (s, ev) => { ReportProgress(Step, ev.UserState); };
            importProcess.RunWorkerCompleted += (s, ev) =>
            {
                childError = ev.Error;
                autoResetEvent.Set();
            };
            importProcess.Begin(model.DBName, account.Type, account.DQDM, account.DWDM, account.DWMC, packageVersion, codePackagePath, year);
            // An error of the import is passed on as this worker's error.
            autoResetEvent.WaitOne();
            if (childError != null)
            {
                throw childError;
            }

        }
    }
}
