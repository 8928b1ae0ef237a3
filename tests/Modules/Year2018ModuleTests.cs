using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using AnnualReport.Tests.IxvoLiaDataAccess;
using Beldevo.Year_2018_Rep.Module;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Code;
using IxvoLia.DataAccess.Region;
using IxvoLia.Model.Account;
using IxvoLia.Model.Enums;
using Xunit;

namespace AnnualReport.Tests.Modules
{
    /// <summary>
    /// The 2018 edition's module (002) on MariaDB, with the data layer set as the program sets it.
    /// </summary>
    [Collection("IxvoLia data layer")]
    public class Year2018ModuleTests : IDisposable
    {
        private readonly string id = Guid.NewGuid().ToString("N").Substring(0, 6);
        private readonly List<string> databases = new List<string>();
        private readonly string codeName = SqlHelper.DBCodeName;
        private string packageFolder;

        public void Dispose()
        {
            DataLayer.Use(DataBaseOptions.MySql, DataLayer.MySqlServer + "Database=information_schema;");
            SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Join(" ", databases.Select(d => "DROP DATABASE IF EXISTS `" + d + "`;")));
            SqlHelper.DBAccountName = "jyjf2account";
            SqlHelper.DBCodeName = codeName;
            ConnectionManager.Instance.Clear();
            SqlHelper.DataBaseHelper = null;
            // Only the update package: t0/t1 of the year are the ones shipped beside the program.
            if (packageFolder != null)
                File.Delete(Path.Combine(packageFolder, UserContext.Instance.DBVersion + ".zip"));
        }

        private string Database(string name, string script)
        {
            databases.Add(name);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Format("CREATE DATABASE `{0}`; USE `{0}`; {1}", name, script));
            return name;
        }

        private static object Scalar(string sql)
        {
            return SqlHelper.DataBaseHelper.ExecuteScalar(sql);
        }

        /// <summary>
        /// A region account set made with CreateAccountDatabase2: once its year database is made, the
        /// code database is found and, its dbVer differing from UserContext.DBVersion, the update
        /// package DB/MySql/YEAR/DBVERSION.zip (UpdateUserDataDatabase) runs its scripts in every
        /// region year database of the current year. Nothing waits for it, so the test polls.
        /// </summary>
        [Fact]
        public void ARegionAccountSetsYearDatabaseTakesTheUpdatePackage()
        {
            DataLayer.Use(DataBaseOptions.MySql, DataLayer.MySqlServer + "Database=information_schema;");
            SqlHelper.DBAccountName = Database("t_modules3_acc_" + id, DataLayer.Script("account.sql"));
            SqlHelper.DBCodeName = Database("t_modules3_code_" + id, "CREATE TABLE appvar (KeyName varchar(50) NOT NULL PRIMARY KEY, Value varchar(500));");
            ConnectionManager.Instance.ChangeDataBase(SqlHelper.DBAccountName);
            int year = UserContext.Instance.CurrentYear;
            packageFolder = Path.Combine(AppContext.BaseDirectory, "DB", "MySql", year.ToString());
            CodePackage.Write(Path.Combine(packageFolder, UserContext.Instance.DBVersion + ".zip"), "PACKAGE_ZIP_PASSWORD", new Dictionary<string, string>
            {
                { "obj_appvar_note.sql", "\uFEFFALTER TABLE appvar ADD Note varchar(50)\r\nGO\r\n" },
            }, Encoding.Unicode);
            string dqdm = "tn" + id;
            var creator = new CreateAccountDatabase2();
            var done = new ManualResetEventSlim();
            creator.RunWorkerCompleted += (s, e) => done.Set();

            creator.Begin(new ModelAccountInfo { Name = "南京市", Password = "p", Type = 1, DQDM = dqdm, DQMC = "南京市", DWDM = dqdm, DWMC = "南京市", UpdateTime = DateTime.Now }, year, DataBaseOptions.MySql, Path.Combine(packageFolder, "code.zip"), 1);
            Assert.True(done.Wait(TimeSpan.FromSeconds(60)));
            string yearDb = creator.CreatedModelAccountInfodbs.DBName;
            databases.Add(yearDb);

            string noteColumn = string.Format("SELECT COUNT(*) FROM information_schema.COLUMNS WHERE TABLE_SCHEMA='{0}' AND TABLE_NAME='appvar' AND COLUMN_NAME='Note'", yearDb);
            var clock = Stopwatch.StartNew();
            while (Convert.ToInt32(Scalar(noteColumn)) == 0 && clock.Elapsed < TimeSpan.FromSeconds(30))
                Thread.Sleep(200);
            Assert.Equal(1, Convert.ToInt32(Scalar(noteColumn)));
            Assert.Equal(11L + 18L + 6L, Convert.ToInt64(Scalar(string.Format("SELECT COUNT(*) FROM information_schema.TABLES WHERE TABLE_SCHEMA='{0}'", yearDb))));
        }

        /// <summary>
        /// UpdateUserDataDatabase with no year reads its package from DB/MySql/ itself and runs it in
        /// the region year databases of the current year.
        /// </summary>
        [Fact]
        public void AnUpdateWithoutAYearRunsInTheCurrentYearsRegionDatabases()
        {
            DataLayer.Use(DataBaseOptions.MySql, DataLayer.MySqlServer + "Database=information_schema;");
            string yearDb = Database("t_modules3_year_" + id, "CREATE TABLE appvar (KeyName varchar(50) NOT NULL PRIMARY KEY, Value varchar(500));");
            SqlHelper.DBAccountName = Database("t_modules3_acc_" + id, DataLayer.Script("account.sql") + string.Format(
                "INSERT INTO accountinfo (AccountID, Type) VALUES (1, 1); INSERT INTO accountinfodbs (AccountID, Year, DBName, Selected) VALUES (1, {0}, '{1}', 1);", UserContext.Instance.CurrentYear, yearDb));
            ConnectionManager.Instance.ChangeDataBase(SqlHelper.DBAccountName);
            // The path as the worker writes it, DB\MySql\NAME (on Linux one file name: '\' is no separator).
            string package = Path.Combine(AppContext.BaseDirectory, "DB\\MySql\\t_modules3_" + id + ".zip");
            CodePackage.Write(package, "PACKAGE_ZIP_PASSWORD", new Dictionary<string, string> { { "obj_appvar_note.sql", "\uFEFFALTER TABLE appvar ADD Note varchar(50)\r\nGO\r\n" } }, Encoding.Unicode);
            try
            {
                var updater = new UpdateUserDataDatabase();
                var done = new ManualResetEventSlim();
                updater.RunWorkerCompleted += (s, e) => done.Set();
                updater.Init(null, "t_modules3_" + id + ".zip", DataBaseOptions.MySql);
                updater.Execute();

                Assert.True(done.Wait(TimeSpan.FromSeconds(60)));
                Assert.True(updater.Success);
                Assert.Equal(1, Convert.ToInt32(Scalar(string.Format("SELECT COUNT(*) FROM information_schema.COLUMNS WHERE TABLE_SCHEMA='{0}' AND TABLE_NAME='appvar' AND COLUMN_NAME='Note'", yearDb))));
            }
            finally
            {
                File.Delete(package);
            }
        }

        /// <summary>
        /// CheckPackageHelper.CheckPackage (WPF types in its signature and message, so not called here)
        /// passes the region code of the package name (the part after the first '_') to
        /// IDALRegion.CountImport: a package passes when its region came into regionimport, in the code
        /// database when global, else in the current database.
        /// </summary>
        [Fact]
        public void ThePackageCheckCountsThePackagesRegionInTheImportTable()
        {
            DataLayer.Use(DataBaseOptions.MySql, DataLayer.MySqlServer + "Database=information_schema;");
            string table = "CREATE TABLE regionimport (DQDM varchar(9) NOT NULL, DQMC varchar(100));";
            SqlHelper.DBCodeName = Database("t_modules3_code_" + id, table + "INSERT INTO regionimport VALUES ('320100', '南京市');");
            ConnectionManager.Instance.ChangeDataBase(Database("t_modules3_cur_" + id, table));
            var dal = DALResolver.Instance.Resolve<IDALRegion>();

            Assert.Equal(1, dal.CountImport("320100", true));
            Assert.Equal(0, dal.CountImport("330100", true));
            Assert.Equal(0, dal.CountImport("320100", false));
        }

        /// <summary>
        /// The 2018 code update (CodeImportProcesser) reads the differing schools of the account's
        /// region page by page (CountSchooldifferent, then GetCodeUpdateCompareDifferent with start and
        /// limit), and CodeImportProcesser2 lists the account sets of the import's year that the new
        /// codes make obsolete (GetDeleteAccountsFromCode(dqdm, year)).
        /// </summary>
        [Fact]
        public void TheCodeUpdateReadsDifferencesByPageAndObsoleteAccountsOfItsYear()
        {
            DataLayer.Use(DataBaseOptions.MySql, DataLayer.MySqlServer + "Database=information_schema;");
            string code = Database("t_modules3_code_" + id, @"CREATE TABLE schooldifferent (o_XXDM varchar(11), o_DQDM varchar(9));
INSERT INTO schooldifferent VALUES ('32010200003', '320102'), ('32010200001', '320102'), ('33010000001', '330100'), ('32010200002', '320102');
CREATE TABLE regionoriginalhas (dqdm varchar(9)); INSERT INTO regionoriginalhas VALUES ('320105');
CREATE TABLE schooloriginalhas (xxdm varchar(11)); CREATE TABLE schoolimport (xxdm varchar(11), dqdm varchar(9));");
            SqlHelper.DBCodeName = code;
            SqlHelper.DBAccountName = Database("t_modules3_acc_" + id, DataLayer.Script("account.sql") + @"
INSERT INTO accountinfo (AccountID, Type, DQDM, DWDM) VALUES (1, 1, '320105', '320105'), (2, 1, '330100', '330100'), (3, 1, '320102', '320102');
INSERT INTO accountinfodbs (AccountID, Year, DBName, Selected) VALUES (1, 2018, 'a1', 1), (2, 2017, 'a2', 1), (2, 2018, 'a2b', 0), (3, 2018, 'a3', 1);");
            var dal = DALResolver.Instance.Resolve<IDALCode>();

            Assert.Equal(3, dal.CountSchooldifferent(code, "schooldifferent", "3201"));
            Assert.Equal(4, dal.CountSchooldifferent(code, "schooldifferent", ""));
            var pages = new[] { dal.GetCodeUpdateCompareDifferent(code, "schooldifferent", "3201", 0, 2), dal.GetCodeUpdateCompareDifferent(code, "schooldifferent", "3201", 2, 2) };
            Assert.Equal("32010200001,32010200002|32010200003", string.Join("|", pages.Select(p => string.Join(",", p.Rows.Cast<System.Data.DataRow>().Select(r => r["o_XXDM"])))));

            // Region 320105 is gone from the codes, 330100 lies outside the imported region 32.
            Assert.Equal(new[] { 1, 2 }, dal.GetDeleteAccountsFromCode("32", 2018).Select(a => a.AccountID).OrderBy(a => a));
            Assert.Equal(new[] { 2 }, dal.GetDeleteAccountsFromCode("32", 2017).Select(a => a.AccountID));
            Assert.Equal(new[] { 1 }, dal.GetDeleteAccountsFromCode("00", 2018).Select(a => a.AccountID));
        }
    }
}
