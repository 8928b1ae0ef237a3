using System;
using System.Linq;
using AnnualReport.Tests.IxvoLiaDataAccess;
using Beldevo.Year_2018_Rep.Module;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Faxx;
using IxvoLia.DataAccess.Region;
using IxvoLia.Model.Account;
using IxvoLia.Model.Enums;
using Xunit;
using Y2017 = Beldevo.Year_2017_Rep.DataAccess;

namespace AnnualReport.Tests.Modules
{
    /// <summary>
    /// The 2016 and 2017 year databases of an account set made by the creator 038 builds (002's
    /// CreateAccountDatabase) from the DB/MySql/YEAR packages shipped beside the program, on
    /// MariaDB with the data layer set as the program sets it; then read as the year's views read
    /// them. The code database the creator copies regions and schools from is made of the same
    /// t0 tables. The collection runs alone, so the 2017 data layer may be set here too.
    /// </summary>
    [Collection("IxvoLia data layer")]
    public class ShippedYearDatabaseTests : IDisposable
    {
        private readonly string id = Guid.NewGuid().ToString("N").Substring(0, 10);
        private readonly string accountDb;
        private readonly string codeDb;
        private readonly string yearDb;
        private readonly string codeName = SqlHelper.DBCodeName;

        public ShippedYearDatabaseTests()
        {
            accountDb = "t_modules_sya_" + id;
            codeDb = "t_modules_syc_" + id;
            yearDb = "t_modules_syy_" + id;
            DataLayer.Use(DataBaseOptions.MySql, DataLayer.MySqlServer + "Database=information_schema;");
            SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Format("CREATE DATABASE `{0}`; USE `{0}`; {1}", accountDb, DataLayer.Script("account.sql")));
            SqlHelper.DBAccountName = accountDb;
            SqlHelper.DBCodeName = codeDb;
            ConnectionManager.Instance.ChangeDataBase(accountDb);
        }

        public void Dispose()
        {
            DataLayer.Use(DataBaseOptions.MySql, DataLayer.MySqlServer + "Database=information_schema;");
            SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Format("DROP DATABASE IF EXISTS `{0}`; DROP DATABASE IF EXISTS `{1}`; DROP DATABASE IF EXISTS `{2}`;", accountDb, codeDb, yearDb));
            SqlHelper.DBAccountName = "jyjf2account";
            SqlHelper.DBCodeName = codeName;
            SqlHelper.DBMainName = string.Empty;
            SqlHelper.DBDataName = string.Empty;
            ConnectionManager.Instance.Clear();
            SqlHelper.DataBaseHelper = null;
        }

        private static CreateAccountDatabase RunToEnd(int type, string database, string dqdm, string dwdm, int year, bool copyFromCode)
        {
            var creator = new CreateAccountDatabase();
            Assert.Null(IxvoLiaModuleTests.RunToEnd(creator, () => creator.Begin(type, database, dqdm, dwdm, year, DALResolver.Instance.DataBaseOption, copyFromCode)).Error);
            return creator;
        }

        private void MakeCodeDatabase(int year)
        {
            RunToEnd(0, codeDb, "00", "00", year, false);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Format(
                "INSERT INTO `{0}`.regioninfo (DQDM, DQMC, levelNum) VALUES ('320100', '南京市', 2), ('330100', '杭州市', 2);" +
                "INSERT INTO `{0}`.schoolinfo (XXDM, XXMC, DQDM) VALUES ('32010000001', '南京一中', '320100'), ('32010000002', '南京二中', '320100');", codeDb));
        }

        private long TableCount(string table)
        {
            return Convert.ToInt64(SqlHelper.DataBaseHelper.ExecuteScalar(string.Format("SELECT COUNT(*) FROM information_schema.TABLES WHERE TABLE_SCHEMA='{0}' AND TABLE_NAME='{1}'", yearDb, table)));
        }

        /// <summary>
        /// A year added as 038's year control adds it (the database made with the copies, then
        /// its accountinfodbs row) is listed by the year list (SelectYears); the 2016 views read
        /// its region and its summary plans (t1, a department's set); Del takes the year off the list.
        /// </summary>
        [Fact]
        public void AYearIsAddedListedReadAndDeleted()
        {
            MakeCodeDatabase(2016);
            IAccountdbsDAL years = DALResolver.Instance.Resolve<IAccountdbsDAL>();

            RunToEnd(1, yearDb, "320100", "320100", 2016, true);
            years.InsertOrUpdate(new ModelAccountInfodbs { AccountID = 7, DBName = yearDb, Year = 2016, Selected = 1 });

            Assert.Equal(new[] { 2016 }, years.SelectYears());
            ConnectionManager.Instance.ChangeDataBase(yearDb);
            IDALRegion regions = DALResolver.Instance.Resolve<IDALRegion>();
            Assert.Equal("南京市", regions.Select("320100").DQMC);
            Assert.Null(regions.Select("330100"));
            Assert.Empty(DALResolver.Instance.Resolve<IDALFaxx>().SelectAll());
            Assert.Equal(2L, Convert.ToInt64(SqlHelper.DataBaseHelper.ExecuteScalar("SELECT COUNT(*) FROM schoolinfo")));

            Assert.True(years.Delete(new ModelAccountInfodbs { AccountID = 7, Year = 2016 }));
            Assert.Empty(years.SelectYears());
        }

        /// <summary>
        /// A school's set (type 0) loads t0 only and copies only its own school; the 2017 views read
        /// the database through the 2017 data layer.
        /// </summary>
        [Fact]
        public void ASchoolsSetOf2017LoadsT0AndIsReadByThe2017DataLayer()
        {
            MakeCodeDatabase(2017);

            CreateAccountDatabase creator = RunToEnd(0, yearDb, "320100", "32010000001", 2017, true);

            Assert.Equal(12 + 18 + 3, creator.TotalStep); // 18: the entry tables of JTable/2017
            Assert.Equal(1L, TableCount("jblrdbvalidtip"));
            Assert.Equal(0L, TableCount("faxxinfo"));
            Y2017.SqlHelper.DataBaseHelper = null;
            Y2017.DALResolver.Instance.SetDataBaseOption(DataBaseOptions.MySql);
            Y2017.ConnectionManager.Instance.SetDataBaseOption(DataBaseOptions.MySql);
            Y2017.ConnectionManager.Instance.SetConnectionString(DataLayer.MySqlServer + "Database=information_schema;");
            Y2017.ConnectionManager.Instance.ChangeDataBase(yearDb);
            try
            {
                Assert.Equal("南京市", Y2017.DALResolver.Instance.Resolve<Y2017.Region.IDALRegion>().Select("320100").DQMC);
                var schools = Y2017.DALResolver.Instance.Resolve<Y2017.School.IDALSchool>();
                Assert.Equal("南京一中", schools.Select("32010000001").XXMC);
                Assert.Null(schools.Select("32010000002"));
            }
            finally
            {
                Y2017.ConnectionManager.Instance.Clear();
                Y2017.SqlHelper.DataBaseHelper = null;
                Y2017.SqlHelper.DBMainName = string.Empty;
                Y2017.SqlHelper.DBDataName = string.Empty;
            }
        }
    }
}
