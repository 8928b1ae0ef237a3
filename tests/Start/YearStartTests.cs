using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using AnnualReport.Start;
using AnnualReport.Tests.Modules;
using IxvoLia.Model.Account;
using IxvoLia.Model.Enums;
using IxvoLia.Module.nfsjbgl;
using MySql.Data.MySqlClient;
using Xunit;
using Context = IxvoLia.Configuration.UserContext;
using Context2015 = Beldevo.Configuration.UserContext;

namespace AnnualReport.Tests.Start
{
    /// <summary>
    /// AnnualReport.Start's App before its first window and at an account switch (YearStart), on MariaDB.
    /// It sets all three data layers, so it runs with the IxvoLia data layer tests, alone.
    /// </summary>
    [Collection("IxvoLia data layer")]
    public class YearStartTests : IDisposable
    {
        private const string Server = "Data Source='127.0.0.1';password='annual';Port='3306';User Id='annual';charset='utf8';";
        private const int Year = 2093;
        private readonly string id = Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly string accountDb;
        private readonly List<string> databases = new List<string>();
        private readonly string codeName = IxvoLia.DataAccess.SqlHelper.DBCodeName, codeName2015 = Beldevo.DataAccess.SqlHelper.DBCodeName;
        private readonly DataBaseOptions option = Context.Instance.DataBaseOption, option2015 = Context2015.Instance.DataBaseOption;
        private readonly string dataName = IxvoLia.DataAccess.SqlHelper.DBDataName;
        private readonly YearStart start = new YearStart(new NameValueCollection { { "MySqlServer", "127.0.0.1" }, { "MySqlPort", "3306" }, { "MySqlUser", "annual" }, { "MySqlPassword", "annual" } });

        /// <summary>
        /// A first start of its own: every layer's account database named for the test, no helper resolved yet.
        /// </summary>
        public YearStartTests()
        {
            accountDb = "t_start_acc_" + id;
            databases.Add(accountDb);
            Beldevo.DataAccess.SqlHelper.DBAccountName = Beldevo.Year_2017_Rep.DataAccess.SqlHelper.DBAccountName = IxvoLia.DataAccess.SqlHelper.DBAccountName = accountDb;
            Beldevo.DataAccess.SqlHelper.DataBaseHelper = null;
            Beldevo.Year_2017_Rep.DataAccess.SqlHelper.DataBaseHelper = null;
            IxvoLia.DataAccess.SqlHelper.DataBaseHelper = null;
            // No data or main database yet, as at a first start (a test before may have left its dropped one).
            Beldevo.DataAccess.SqlHelper.DBDataName = Beldevo.DataAccess.SqlHelper.DBMainName = string.Empty;
            Beldevo.Year_2017_Rep.DataAccess.SqlHelper.DBDataName = Beldevo.Year_2017_Rep.DataAccess.SqlHelper.DBMainName = string.Empty;
            IxvoLia.DataAccess.SqlHelper.DBDataName = IxvoLia.DataAccess.SqlHelper.DBMainName = string.Empty;
        }

        public void Dispose()
        {
            Context.Instance.SetDataBaseOption(option);
            Context2015.Instance.SetDataBaseOption(option2015);
            Context.Instance.OnAccountGetRegionInfoHandler -= start.RegionInfo;
            Context.Instance.OnAccountGetSchoolInfoHandler -= start.SchoolInfo;
            Context.Instance.OnAccountInfoSwitchHandler -= start.Switch;
            Context2015.Instance.OnAccountGetRegionInfoHandler -= start.RegionInfo2015;
            Context2015.Instance.OnAccountGetSchoolInfoHandler -= start.SchoolInfo2015;
            Context2015.Instance.OnAccountInfoSwitchHandler -= start.Switch2015;
            Context.Instance.OnLogin -= start.LoggedOut;
            Context2015.Instance.OnLogin -= start.LoggedOut;
            Beldevo.DataAccess.SqlHelper.DBAccountName = Beldevo.Year_2017_Rep.DataAccess.SqlHelper.DBAccountName = IxvoLia.DataAccess.SqlHelper.DBAccountName = "jyjf2account";
            IxvoLia.DataAccess.SqlHelper.DBCodeName = codeName;
            Beldevo.DataAccess.SqlHelper.DBCodeName = codeName2015;
            // The data and main databases a switch set, back to those before the test.
            Beldevo.DataAccess.SqlHelper.DBDataName = Beldevo.DataAccess.SqlHelper.DBMainName = dataName;
            Beldevo.Year_2017_Rep.DataAccess.SqlHelper.DBDataName = Beldevo.Year_2017_Rep.DataAccess.SqlHelper.DBMainName = dataName;
            IxvoLia.DataAccess.SqlHelper.DBDataName = IxvoLia.DataAccess.SqlHelper.DBMainName = dataName;
            Beldevo.DataAccess.ConnectionManager.Instance.Clear();
            Beldevo.Year_2017_Rep.DataAccess.ConnectionManager.Instance.Clear();
            IxvoLia.DataAccess.ConnectionManager.Instance.Clear();
            Beldevo.DataAccess.SqlHelper.DataBaseHelper = null;
            Beldevo.Year_2017_Rep.DataAccess.SqlHelper.DataBaseHelper = null;
            IxvoLia.DataAccess.SqlHelper.DataBaseHelper = null;
            Run(string.Join(" ", databases.Select(d => string.Format("DROP DATABASE IF EXISTS `{0}`;", d))));
        }

        private static object Run(string sql)
        {
            using (var connection = new MySqlConnection("Database='information_schema';" + Server))
            {
                connection.Open();
                return new MySqlCommand(sql, connection).ExecuteScalar();
            }
        }

        /// <summary>
        /// The start makes the account database from sql/account.sql; a set made as 041's new-set dialog
        /// makes it (IAccountDAL.Insert, then SwitchAccount) gets its database of the year nfqh opened
        /// from DB/MySql/YEAR/t0.zip, t1.zip (a region set) and the code database; every layer's DBDataName follows it, the
        /// account and the year are set and the region is answered from the set's database.
        /// </summary>
        [Fact]
        public void ASwitchedSetGetsItsYearDatabaseAccountYearAndRegion()
        {
            string codeDb = "t_start_code_" + id;
            databases.Add(codeDb);
            string packageFolder = Path.Combine(AppContext.BaseDirectory, "DB", "MySql", Year.ToString());
            int year = Context.Instance.CurrentYear, nfqhYear = nfqh.Instance.CurrentYear;
            string table = "(DQDM varchar(9) NOT NULL PRIMARY KEY, DQMC varchar(100))";
            string schools = "(XXDM varchar(11) NOT NULL PRIMARY KEY, XXMC varchar(150), DQDM varchar(9), ZXXXXDM varchar(11))";
            Run(string.Format("CREATE DATABASE `{0}` DEFAULT CHARACTER SET utf8; USE `{0}`; CREATE TABLE regioninfo {1}; CREATE TABLE regionfeitongji {1}; CREATE TABLE schoolinfo {2};" +
                "INSERT INTO regioninfo VALUES ('320100', '南京市'), ('330100', '杭州市');", codeDb, table, schools));
            CodePackage.Write(Path.Combine(packageFolder, "t0.zip"), "ZIP_PASSWORD_PLACEHOLDER", new Dictionary<string, string>
            {
                { "obj_regioninfo.sql", "CREATE TABLE regioninfo " + table },
                { "obj_regionfeitongji.sql", "CREATE TABLE regionfeitongji " + table },
                { "obj_schoolinfo.sql", "CREATE TABLE schoolinfo " + schools },
            }, Encoding.Unicode);
            CodePackage.Write(Path.Combine(packageFolder, "t1.zip"), "ZIP_PASSWORD_PLACEHOLDER", new Dictionary<string, string>
            {
                { "obj_appvar.sql", "CREATE TABLE appvar (KeyName varchar(50) NOT NULL PRIMARY KEY, Value varchar(500))" },
            }, Encoding.Unicode);
            IxvoLia.DataAccess.SqlHelper.DBCodeName = Beldevo.DataAccess.SqlHelper.DBCodeName = codeDb;
            nfqh.Instance.CurrentYear = Year;
            Exception error = null;
            var opened = new ManualResetEventSlim();
            start.OnAccountSetOpenedHandler += e => { error = e; opened.Set(); };
            try
            {
                start.Start();
                Assert.Equal(2L, Convert.ToInt64(Run(string.Format("SELECT COUNT(*) FROM TABLES WHERE TABLE_SCHEMA='{0}'", accountDb))));

                var account = new ModelAccountInfo { Name = "南京市", Password = "", Type = 1, DQDM = "320100", DQMC = "南京市", DWDM = "320100", DWMC = "南京市", UpdateTime = DateTime.Now };
                account.AccountID = IxvoLia.DataAccess.DALResolver.Instance.Resolve<IxvoLia.DataAccess.IAccountDAL>().Insert(account);
                string yearDb = Beldevo.Year_2018_Rep.Module.CreateAccountDatabase.GetUserDatabaseName(account.AccountID, "320100", Year);
                databases.Add(yearDb);
                var years = IxvoLia.DataAccess.DALResolver.Instance.Resolve<IxvoLia.DataAccess.IAccountdbsDAL>();
                years.InsertOrUpdate(new ModelAccountInfodbs { AccountID = account.AccountID, DBName = accountDb, Year = Year - 1, Selected = 1 });
                Context.Instance.SwitchAccount(account);
                Assert.True(opened.Wait(TimeSpan.FromSeconds(60)));

                Assert.Null(error);
                Assert.Equal(yearDb, Run(string.Format("SELECT DBName FROM `{0}`.accountinfodbs WHERE AccountID={1} AND Year={2}", accountDb, account.AccountID, Year)));
                Assert.Equal(new[] { Year }, years.Select(account.AccountID).Where(itor => itor.Selected == 1).Select(itor => itor.Year));
                Assert.Equal(new[] { yearDb, yearDb, yearDb }, new[] { Beldevo.DataAccess.SqlHelper.DBDataName, Beldevo.Year_2017_Rep.DataAccess.SqlHelper.DBDataName, IxvoLia.DataAccess.SqlHelper.DBDataName });
                Assert.Same(account, Context.Instance.Account);
                Assert.Equal(Year, Context.Instance.CurrentYear);
                Assert.Equal("南京市", Context.Instance.AccountRegionInfo.DQMC);
            }
            finally
            {
                if (Context.Instance.Account != null)
                    Context.Instance.SetCurrentYear(year);
                Context.Instance.Account = null;
                nfqh.Instance.CurrentYear = nfqhYear;
                Directory.Delete(packageFolder, true);
            }
        }
        /// <summary>
        /// A first start on test code databases, and a region set made as 041's new-set dialog makes it (Insert numbers
        /// it after the highest set: a row numbered from the test's id stands while it is made, so that the year databases
        /// named after it are the test's own).
        /// </summary>
        private ModelAccountInfo StartWithASet()
        {
            databases.Add(Beldevo.DataAccess.SqlHelper.DBCodeName = "t_i29_code15_" + id);
            databases.Add(IxvoLia.DataAccess.SqlHelper.DBCodeName = "t_i29_code16_" + id);
            start.Start();
            int number = Convert.ToInt32(id.Substring(0, 7), 16);
            Run(string.Format("INSERT INTO `{0}`.accountinfo (AccountID) VALUES ({1})", accountDb, number));
            var account = new ModelAccountInfo { Name = "南京市", Password = "", Type = 1, DQDM = "320100", DQMC = "南京市", DWDM = "320100", DWMC = "南京市", UpdateTime = DateTime.Now };
            account.AccountID = IxvoLia.DataAccess.DALResolver.Instance.Resolve<IxvoLia.DataAccess.IAccountDAL>().Insert(account);
            Run(string.Format("DELETE FROM `{0}`.accountinfo WHERE AccountID={1}", accountDb, number));
            return account;
        }

        /// <summary>
        /// 年份数据表管理's 添加 2015 in a 2017 window: 038's Nfsjbgl runs 038's creator with the year and writes the year
        /// row when it made the database. Switched to 2015 (012's SwitchAccount in the 2015 window), the set opens on
        /// that database (made by 022's creator from the 2015 scripts) and the 2015 account sets list it.
        /// </summary>
        [Fact]
        public void TwoThousandFifteenAddedFromA2017WindowOpensIn2015()
        {
            int nfqhYear = nfqh.Instance.CurrentYear;
            ModelAccountInfo account = StartWithASet();
            string yearDb = Beldevo.Year_2018_Rep.Module.CreateAccountDatabase.GetUserDatabaseName(account.AccountID, "320100", 2015);
            databases.Add(yearDb);
            var creator = new Beldevo.Year_2018_Rep.Module.CreateAccountDatabase();
            Assert.Null(IxvoLiaModuleTests.RunToEnd(creator, () => creator.Begin(account.Type, yearDb, account.DQDM, account.DWDM, 2015, IxvoLia.DataAccess.DALResolver.Instance.DataBaseOption, true)).Error);
            IxvoLia.DataAccess.DALResolver.Instance.Resolve<IxvoLia.DataAccess.IAccountdbsDAL>().InsertOrUpdate(new ModelAccountInfodbs { AccountID = account.AccountID, DBName = yearDb, Year = 2015, Selected = 1 });
            Exception error = null;
            start.OnAccountSetOpenedHandler += e => error = e;
            nfqh.Instance.CurrentYear = 2015;
            try
            {
                Context2015.Instance.SwitchAccount(account);

                Assert.Null(error);
                Assert.Equal(yearDb, Beldevo.DataAccess.SqlHelper.DBDataName);
                Assert.Contains(Beldevo.DataAccess.DALResolver.Instance.Resolve<Beldevo.DataAccess.Account.IAccountDAL>().QueryVersion("2015"), set => set.AccountID == account.AccountID);
            }
            finally
            {
                Context2015.Instance.Account = null;
                nfqh.Instance.CurrentYear = nfqhYear;
            }
        }

        /// <summary>
        /// 删除 a year in 年份数据表管理 (041's and 004's hosts delete its accountinfodbs row) leaves its database: the next
        /// switch of the set to that year opens it again. A switch to a year whose database cannot be made (no package)
        /// leaves no set open: every layer back on the account database, no account.
        /// </summary>
        [Fact]
        public void AYearDeletedAndSwitchedToAgainOpensItsDatabase()
        {
            int year = Context.Instance.CurrentYear, nfqhYear = nfqh.Instance.CurrentYear;
            ModelAccountInfo account = StartWithASet();
            Run(string.Format("INSERT INTO `{0}`.regioninfo (DQDM, DQMC, levelNum) VALUES ('320100', '南京市', 2)", IxvoLia.DataAccess.SqlHelper.DBCodeName));
            string yearDb = Beldevo.Year_2018_Rep.Module.CreateAccountDatabase.GetUserDatabaseName(account.AccountID, "320100", 2017);
            databases.Add(yearDb);
            Exception error = null;
            var opened = new AutoResetEvent(false);
            start.OnAccountSetOpenedHandler += e => { error = e; opened.Set(); };
            var years = IxvoLia.DataAccess.DALResolver.Instance.Resolve<IxvoLia.DataAccess.IAccountdbsDAL>();
            nfqh.Instance.CurrentYear = 2017;
            try
            {
                Context.Instance.SwitchAccount(account);
                Assert.True(opened.WaitOne(TimeSpan.FromSeconds(60)));
                Assert.Null(error);
                years.Delete(new ModelAccountInfodbs { AccountID = account.AccountID, Year = 2017 });

                Context.Instance.SwitchAccount(account);
                Assert.True(opened.WaitOne(TimeSpan.FromSeconds(60)));
                Assert.Null(error);
                Assert.Equal(yearDb, IxvoLia.DataAccess.SqlHelper.DBDataName);
                Assert.Equal(new[] { 2017 }, years.Select(account.AccountID).Select(itor => itor.Year));

                nfqh.Instance.CurrentYear = Year;
                Context.Instance.SwitchAccount(account);
                Assert.True(opened.WaitOne(TimeSpan.FromSeconds(60)));
                Assert.NotNull(error);
                Assert.Equal(new[] { accountDb, accountDb, accountDb }, new[] { Beldevo.DataAccess.SqlHelper.DBDataName, Beldevo.Year_2017_Rep.DataAccess.SqlHelper.DBDataName, IxvoLia.DataAccess.SqlHelper.DBDataName });
                Assert.Null(Context.Instance.Account);
            }
            finally
            {
                // The year set back with no account (SetCurrentYear stores it, then asks for the account).
                Context.Instance.Account = null;
                Assert.Throws<InvalidOperationException>(() => Context.Instance.SetCurrentYear(year));
                nfqh.Instance.CurrentYear = nfqhYear;
            }
        }

        /// <summary>
        /// 删除 of the open set on the account set screen (041's and 004's: the set's rows and databases dropped, then
        /// Login, on which App shows the account sets): no set is open, every layer on the account database, the sets
        /// of the year listed, and 切换账套 opens another set.
        /// </summary>
        [Fact]
        public void TheOpenSetDeletedAnotherSetOpens()
        {
            int year = Context.Instance.CurrentYear, nfqhYear = nfqh.Instance.CurrentYear;
            ModelAccountInfo account = StartWithASet();
            Run(string.Format("INSERT INTO `{0}`.regioninfo (DQDM, DQMC, levelNum) VALUES ('320100', '南京市', 2)", IxvoLia.DataAccess.SqlHelper.DBCodeName));
            var accounts = IxvoLia.DataAccess.DALResolver.Instance.Resolve<IxvoLia.DataAccess.IAccountDAL>();
            var other = new ModelAccountInfo { Name = "南京市2", Password = "", Type = 1, DQDM = "320100", DQMC = "南京市", DWDM = "320100", DWMC = "南京市", UpdateTime = DateTime.Now };
            other.AccountID = accounts.Insert(other);
            databases.Add(Beldevo.Year_2018_Rep.Module.CreateAccountDatabase.GetUserDatabaseName(account.AccountID, "320100", 2017));
            string otherDb = Beldevo.Year_2018_Rep.Module.CreateAccountDatabase.GetUserDatabaseName(other.AccountID, "320100", 2017);
            databases.Add(otherDb);
            Exception error = null;
            var opened = new AutoResetEvent(false);
            start.OnAccountSetOpenedHandler += e => { error = e; opened.Set(); };
            nfqh.Instance.CurrentYear = 2017;
            try
            {
                foreach (ModelAccountInfo set in new[] { other, account })
                {
                    Context.Instance.SwitchAccount(set);
                    Assert.True(opened.WaitOne(TimeSpan.FromSeconds(60)));
                    Assert.Null(error);
                }

                Assert.True(accounts.DeleteAccountAndDBSAndDataset(account.AccountID, Context.Instance.Account.AccountID));
                Context.Instance.Login();

                Assert.Equal(new[] { accountDb, accountDb, accountDb }, new[] { Beldevo.DataAccess.SqlHelper.DBDataName, Beldevo.Year_2017_Rep.DataAccess.SqlHelper.DBDataName, IxvoLia.DataAccess.SqlHelper.DBDataName });
                Assert.Equal(new[] { other.AccountID }, accounts.QueryVersion("2017").Select(set => set.AccountID));
                Assert.Null(Context.Instance.Account);
                Context.Instance.SwitchAccount(other);
                Assert.True(opened.WaitOne(TimeSpan.FromSeconds(60)));
                Assert.Null(error);
                Assert.Equal(otherDb, IxvoLia.DataAccess.SqlHelper.DBDataName);
                Assert.Same(other, Context.Instance.Account);
            }
            finally
            {
                Context.Instance.Account = null;
                Assert.Throws<InvalidOperationException>(() => Context.Instance.SetCurrentYear(year));
                nfqh.Instance.CurrentYear = nfqhYear;
            }
        }

        /// <summary>
        /// 删除 a year in 年份数据表管理, then 添加 it again: 038's Nfsjbgl runs 038's creator with the year on the database that
        /// still stands and writes the year row when the creator ends without an error, so the year is listed again, for 切换.
        /// </summary>
        [Fact]
        public void AYearDeletedAndAddedAgainIsWrittenAgain()
        {
            ModelAccountInfo account = StartWithASet();
            string yearDb = Beldevo.Year_2018_Rep.Module.CreateAccountDatabase.GetUserDatabaseName(account.AccountID, "320100", 2017);
            databases.Add(yearDb);
            var years = IxvoLia.DataAccess.DALResolver.Instance.Resolve<IxvoLia.DataAccess.IAccountdbsDAL>();
            Action add = () =>
            {
                var creator = new Beldevo.Year_2018_Rep.Module.CreateAccountDatabase();
                Assert.Null(IxvoLiaModuleTests.RunToEnd(creator, () => creator.Begin(account.Type, yearDb, account.DQDM, account.DWDM, 2017, IxvoLia.DataAccess.DALResolver.Instance.DataBaseOption, true)).Error);
                years.InsertOrUpdate(new ModelAccountInfodbs { AccountID = account.AccountID, DBName = yearDb, Year = 2017, Selected = 1 });
            };
            add();
            years.Delete(new ModelAccountInfodbs { AccountID = account.AccountID, Year = 2017 });

            add();
            Assert.Equal(new[] { 2017 }, years.SelectYears());
        }

        /// <summary>
        /// The first start makes both code databases (013's and 028's DBCodeName) from the shipped scripts,
        /// with no codes in them yet. A code package's region and school lists, imported as each edition's code
        /// import window does on an empty code database (CodeImportProcesser2: 022's CodeImportHelper2 for 2015,
        /// CodeImportHelper with a 2017 window's columns, then the non-statistical regions, the regions no
        /// school uses dropped, rootdqdm set), fill them: the start then sees codes, and the code lookups answer
        /// (2015: the import window's; 2016/2017: the new-set dialog's region and school boxes, IsGlobal).
        /// </summary>
        [Fact]
        public void TheFirstStartMakesTheCodeDatabasesACodePackageFills()
        {
            string code2015 = "t_start_code15_" + id, code = "t_start_code16_" + id;
            databases.Add(code2015);
            databases.Add(code);
            // regioninfo.xml and schoolinfo0.xml as 014's and 029's Archive write them into a DQDM_320102_玄武区_V1.zip.
            string regions = "<regions><region><DQDM>320102</DQDM><DQMC>玄武区</DQMC><levelNum>3</levelNum><Ver>1</Ver></region></regions>";
            string schools = "<schools><school><XXDM>32010200001</XXDM><XXMC>玄武小学</XXMC><DQDM>320102</DQDM><LSGXDM>10</LSGXDM><XXLBDM>211</XXLBDM></school></schools>";
            Func<string, Stream> xml = text => new MemoryStream(Encoding.UTF8.GetBytes(text));
            Beldevo.DataAccess.SqlHelper.DBCodeName = code2015;
            IxvoLia.DataAccess.SqlHelper.DBCodeName = code;

            start.Start();
            Assert.False(start.HasCodes(true));
            Assert.False(start.HasCodes(false));

            Assert.True(Beldevo.Module.dmdr2.CodeImportHelper2.InsertRegionToDatabase(Beldevo.JTableLibUnity.CodeXMLReader.ReadRegion(xml(regions)), "regioninfo", code2015));
            Assert.True(Beldevo.Module.dmdr2.CodeImportHelper2.InsertSchoolToDatabase(Beldevo.JTableLibUnity.CodeXMLReader.ReadSchool(xml(schools)), "schoolinfo", code2015));
            var codes2015 = Beldevo.DataAccess.DALResolver.Instance.Resolve<Beldevo.DataAccess.Code.IDALCode>();
            codes2015.DeleteRegionHasAny(code2015, "schoolinfo", "regioninfo");
            codes2015.CreateRegionFeiTongJi("320102", code2015, "regioninfo");
            codes2015.AppVarAddOrUpdate(new Beldevo.Model.ModelAPPVar { KeyName = "rootdqdm", Value = "320102" }, null, code2015);
            using (var helper = new Beldevo.Year_2018_Rep.Module.CodeImportHelper(code, 2017))
            {
                helper.InsertRegionToDatabase(IxvoLia.JTableLibUnity.CodeXMLReader.ReadRegion(xml(regions)), "regioninfo");
                helper.InsertSchoolToDatabase(IxvoLia.JTableLibUnity.CodeXMLReader.ReadSchool(xml(schools)), "schoolinfo");
            }
            var codes = IxvoLia.DataAccess.DALResolver.Instance.Resolve<IxvoLia.DataAccess.Code.IDALCode>();
            codes.CreateRegionFeiTongJi("320102", code, "regioninfo");
            codes.DeleteRegionHasAny(code, "schoolinfo", "regioninfo");
            codes.AppVarAddOrUpdate(new Beldevo.Model.ModelAPPVar { KeyName = "rootdqdm", Value = "320102" }, databaseName: code);

            Assert.True(start.HasCodes(true));
            Assert.True(start.HasCodes(false));
            Assert.Equal("玄武区", Beldevo.DataAccess.DALResolver.Instance.Resolve<Beldevo.DataAccess.Region.IDALRegion>().Select("320102", true, "regioninfo").DQMC);
            Assert.Equal("玄武区", IxvoLia.DataAccess.DALResolver.Instance.Resolve<IxvoLia.DataAccess.Region.IDALRegion>().Select("320102", true, "regioninfo", "").DQMC);
            Assert.Equal("玄武小学", IxvoLia.DataAccess.DALResolver.Instance.Resolve<IxvoLia.DataAccess.School.IDALSchool>().Select("32010200001", true).XXMC);
        }
    }
}
