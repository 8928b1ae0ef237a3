using System;
using System.Data;
using System.IO;
using System.Linq;
using AnnualReport.Tests.IxvoLiaDataAccess;
using Beldevo.Year_2017_Rep.Model._2015;
using Beldevo.Year_2017_Rep.View.sjxf;
using Beldevo.Year_2018_Rep.Module;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Faxx;
using IxvoLia.DataAccess.Region;
using IxvoLia.DataAccess.School;
using IxvoLia.DataTransService;
using IxvoLia.Model;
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
        private readonly string folder = Path.Combine(Path.GetTempPath(), "t_modules_syx_" + Guid.NewGuid().ToString("N"));
        private readonly Func<ModelAccountInfo, ModelRegionInfo> regionHandler = a => DALResolver.Instance.Resolve<IDALRegion>().Select(a.DQDM, false, "regioninfo", "");
        private readonly Func<ModelAccountInfo, ModelSchoolInfo> schoolHandler = a => a.Type == AccountEnum.gov ? DALResolver.Instance.Resolve<IDALSchool>().SelectDetail(a.DWDM, false) : null;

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
            UserContext.Instance.OnAccountGetRegionInfoHandler -= regionHandler;
            UserContext.Instance.OnAccountGetSchoolInfoHandler -= schoolHandler;
            UserContext.Instance.Account = null;
            foreach (string temp in new[] { "ziptemp", "ziptemp1", "FXBG" })
            {
                ArchiveHelpser.ClearFolder(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, temp));
            }
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            Y2017.ConnectionManager.Instance.Clear();
            Y2017.SqlHelper.DataBaseHelper = null;
            Y2017.SqlHelper.DBMainName = string.Empty;
            Y2017.SqlHelper.DBDataName = string.Empty;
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

        private static void Login(ModelAccountInfo account)
        {
            UserContext.Instance.Account = account;
            UserContext.Instance.SetCurrentYear(2017);
        }

        /// <summary>
        /// 数据下发 of a county's 2017 set (type 1, t0 and t1) with two schools' rows in j2_1: both data layers on
        /// the year database, the county logged in, the package of a region or of one school (xxdm) made as
        /// sjxfViewModel_2015.AsyncStartZip makes it for the region or school chosen (RunExport). Returns it.
        /// </summary>
        private string Dispatch(string xxdm, Action before)
        {
            MakeCodeDatabase(2017);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Format("UPDATE `{0}`.schoolinfo SET LSGXDM=21, XXLBDM=211, CXFLDM=111, Ver=1;", codeDb));
            RunToEnd(1, yearDb, "320100", "320100", 2017, true);
            ConnectionManager.Instance.ChangeDataBase(yearDb);
            SqlHelper.DataBaseHelper.ExecuteNonQuery("INSERT INTO j2_1 (DWDM, DQDM, j_sl_jgs) VALUES ('32010000001', '320100', 1), ('32010000002', '320100', 2);");
            // The regions are read as RegionInfo too, one table on the servers the program runs on (names without case).
            SqlHelper.DataBaseHelper.ExecuteNonQuery("CREATE VIEW RegionInfo AS SELECT * FROM regioninfo;");
            Y2017.SqlHelper.DataBaseHelper = null;
            Y2017.DALResolver.Instance.SetDataBaseOption(DataBaseOptions.MySql);
            Y2017.ConnectionManager.Instance.SetDataBaseOption(DataBaseOptions.MySql);
            Y2017.ConnectionManager.Instance.SetConnectionString(DataLayer.MySqlServer + "Database=information_schema;");
            Y2017.ConnectionManager.Instance.ChangeDataBase(yearDb);
            UserContext.Instance.OnAccountGetRegionInfoHandler += regionHandler;
            UserContext.Instance.OnAccountGetSchoolInfoHandler += schoolHandler;
            Login(new ModelAccountInfo { Type = 1, DQDM = "320100", DQMC = "南京市" });
            if (before != null) before();

            ModelSchoolInfo school = xxdm == null ? null : ArchiveHelpser.GetModelSchoolInfo(xxdm);
            DataTransferInfo cad = DataTransferInfo.GetDataTransferInfo("1", "0", school, ArchiveHelpser.GetModelRegionInfo("320100"), folder);
            Assert.Null(new sjxfViewModel_2015().RunExport(cad));
            return Assert.Single(Directory.GetFiles(folder, "*.zip"));
        }

        /// <summary>The dwdm of the rows of a table the package unpacked on receiving holds, in all its folders.</summary>
        private static string[] Units(string unpacked, string table)
        {
            return Directory.GetFiles(unpacked, table + ".xml", SearchOption.AllDirectories).SelectMany(file =>
            {
                var data = new DataSet();
                data.ReadXml(file);
                return data.Tables[0].Rows.Cast<DataRow>().Select(r => r.Field<string>("DWDM"));
            }).OrderBy(d => d).ToArray();
        }

        /// <summary>
        /// 数据下发 to a region: the package carries the region's tables and its analysis report (the report
        /// table of t1); received, the report goes to the FXBG folder.
        /// </summary>
        [Fact]
        public void A2017RegionPackageCarriesItsTablesAndReport()
        {
            string zip = Dispatch(null, () =>
                Assert.True(Y2017.DALResolver.Instance.Resolve<Y2017.Fxbg.IDalFxbg>().Add(new ModelfxbgInfo { DQDM = "320100", FileName = "报告.doc", FileFormat = "doc", FileContent = new byte[] { 1, 2 }, FileSize = 2, InputTime = DateTime.Now })));

            Assert.Null(ZipFileModel.VerifySBZip(new[] { zip }, "320100")[0].ErrorInfo);
            string unpacked = Path.Combine(new Archive().UnZip(zip), "ziptemp");
            Assert.Equal(new[] { "32010000001", "32010000002" }, Units(unpacked, "j2_1"));
            Assert.Equal(new byte[] { 1, 2 }, File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FXBG", "320100_南京市_报告_FXBG.doc")));
        }

        /// <summary>
        /// 数据下发 to one school: the package holds that school's rows alone, of the j1 tables (a 高校's) as
        /// of the j2 ones, and the school takes it.
        /// </summary>
        [Fact]
        public void A2017SchoolPackageHoldsThatSchoolsDataAlone()
        {
            string zip = Dispatch("32010000001", () =>
                SqlHelper.DataBaseHelper.ExecuteNonQuery("INSERT INTO j1_1 (DWDM, DQDM) VALUES ('32010000001', '320100'), ('32010000002', '320100');"));

            Login(new ModelAccountInfo { Type = AccountEnum.gov, DQDM = "320100", DWDM = "32010000001" });
            Assert.Null(ZipFileModel.VerifySBZip(new[] { zip }, "320100")[0].ErrorInfo);
            string unpacked = Path.Combine(new Archive().UnZip(zip), "ziptemp");
            Assert.Equal(new[] { "32010000001" }, Units(unpacked, "j2_1"));
            Assert.Equal(new[] { "32010000001" }, Units(unpacked, "j1_1"));
        }
    }
}
