using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Threading;
using AnnualReport.Start;
using AnnualReport.Tests.Modules;
using IxvoLia.Model.Account;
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
    public class YearStartTests
    {
        private const string Server = "Data Source='127.0.0.1';password='annual';Port='3306';User Id='annual';charset='utf8';";
        private const int Year = 2093;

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
            string id = Guid.NewGuid().ToString("N").Substring(0, 8);
            string accountDb = "t_start_acc_" + id, codeDb = "t_start_code_" + id, yearDb = null;
            string packageFolder = Path.Combine(AppContext.BaseDirectory, "DB", "MySql", Year.ToString());
            string codeName = IxvoLia.DataAccess.SqlHelper.DBCodeName, dataName = IxvoLia.DataAccess.SqlHelper.DBDataName;
            int year = Context.Instance.CurrentYear, nfqhYear = nfqh.Instance.CurrentYear;
            var option = Context.Instance.DataBaseOption;
            var option2015 = Context2015.Instance.DataBaseOption;
            var start = new YearStart(new NameValueCollection { { "MySqlServer", "127.0.0.1" }, { "MySqlPort", "3306" }, { "MySqlUser", "annual" }, { "MySqlPassword", "annual" } });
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
            Beldevo.DataAccess.SqlHelper.DBAccountName = Beldevo.Year_2017_Rep.DataAccess.SqlHelper.DBAccountName = IxvoLia.DataAccess.SqlHelper.DBAccountName = accountDb;
            IxvoLia.DataAccess.SqlHelper.DBCodeName = codeDb;
            Beldevo.DataAccess.SqlHelper.DataBaseHelper = null;
            Beldevo.Year_2017_Rep.DataAccess.SqlHelper.DataBaseHelper = null;
            IxvoLia.DataAccess.SqlHelper.DataBaseHelper = null;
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
                yearDb = Beldevo.Year_2018_Rep.Module.CreateAccountDatabase.GetUserDatabaseName(account.AccountID, "320100", Year);
                Context.Instance.SwitchAccount(account);
                Assert.True(opened.Wait(TimeSpan.FromSeconds(60)));

                Assert.Null(error);
                Assert.Equal(yearDb, Run(string.Format("SELECT DBName FROM `{0}`.accountinfodbs WHERE AccountID={1} AND Year={2}", accountDb, account.AccountID, Year)));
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
                Context.Instance.SetDataBaseOption(option);
                Context2015.Instance.SetDataBaseOption(option2015);
                Context.Instance.OnAccountGetRegionInfoHandler -= start.RegionInfo;
                Context.Instance.OnAccountGetSchoolInfoHandler -= start.SchoolInfo;
                Context.Instance.OnAccountInfoSwitchHandler -= start.Switch;
                Context2015.Instance.OnAccountGetRegionInfoHandler -= start.RegionInfo2015;
                Context2015.Instance.OnAccountGetSchoolInfoHandler -= start.SchoolInfo2015;
                Context2015.Instance.OnAccountInfoSwitchHandler -= start.Switch2015;
                nfqh.Instance.CurrentYear = nfqhYear;
                Beldevo.DataAccess.SqlHelper.DBAccountName = Beldevo.Year_2017_Rep.DataAccess.SqlHelper.DBAccountName = IxvoLia.DataAccess.SqlHelper.DBAccountName = "jyjf2account";
                IxvoLia.DataAccess.SqlHelper.DBCodeName = codeName;
                Beldevo.DataAccess.SqlHelper.DBDataName = Beldevo.DataAccess.SqlHelper.DBMainName = dataName;
                Beldevo.Year_2017_Rep.DataAccess.SqlHelper.DBDataName = Beldevo.Year_2017_Rep.DataAccess.SqlHelper.DBMainName = dataName;
                IxvoLia.DataAccess.SqlHelper.DBDataName = IxvoLia.DataAccess.SqlHelper.DBMainName = dataName;
                Beldevo.DataAccess.ConnectionManager.Instance.Clear();
                Beldevo.Year_2017_Rep.DataAccess.ConnectionManager.Instance.Clear();
                IxvoLia.DataAccess.ConnectionManager.Instance.Clear();
                Beldevo.DataAccess.SqlHelper.DataBaseHelper = null;
                Beldevo.Year_2017_Rep.DataAccess.SqlHelper.DataBaseHelper = null;
                IxvoLia.DataAccess.SqlHelper.DataBaseHelper = null;
                Run(string.Format("DROP DATABASE IF EXISTS `{0}`; DROP DATABASE IF EXISTS `{1}`;", accountDb, codeDb) + (yearDb == null ? "" : string.Format("DROP DATABASE IF EXISTS `{0}`;", yearDb)));
                Directory.Delete(packageFolder, true);
            }
        }
    }
}
