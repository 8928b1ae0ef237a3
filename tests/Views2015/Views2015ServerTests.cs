using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using AnnualReport.Tests.BeldevoBase;
using Beldevo.Configuration;
using Beldevo.DataAccess;
using Beldevo.DataAccess.Region;
using Beldevo.DataAccess.School;
using Beldevo.DataAccess.ValidTip;
using Beldevo.DataAccess.Zbinfor;
using Beldevo.DataTransService;
using Beldevo.Model.Commen;
using Beldevo.Model.Enums;
using Beldevo.Model._2015;
using Beldevo.Module2015.DataExport;
using Beldevo.Module2015.DataReport;
using Beldevo.Module2015.jblr;
using Beldevo.Module2015.sjjs;
using IxvoLia.Model;
using IxvoLia.Model.Account;
using IxvoLia.Model.Enums;
using MySql.Data.MySqlClient;
using Xunit;

namespace AnnualReport.Tests.Views2015
{
    /// <summary>
    /// The 2015 views' jobs as AnnualReport.Start runs them: Beldevo.DataAccess on MySQL (MariaDB on
    /// 127.0.0.1), the chosen account set's database (here one of its own, with the unit tables of the
    /// 2015 schema, data.db3.sql) and year 2015; a city (320100), its county (320102) and a school.
    /// </summary>
    [Collection(BeldevoDataLayerCollection.Name)]
    public class Views2015ServerTests : IDisposable
    {
        // 快速信息's queries number their rows with a user variable (@rownum): the program's connection allows them.
        private const string Server = "Data Source='127.0.0.1';password='annual';Port='3306';User Id='annual';charset='utf8';pooling=true;Allow User Variables=True;";
        private readonly string db = "t_views2015_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        private readonly string codeDbName = SqlHelper.DBCodeName;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "t_views2015_" + Guid.NewGuid().ToString("N"));
        private readonly Func<ModelAccountInfo, Beldevo.Model._2015.ModelRegionInfo> regionHandler = a => DALResolver.Instance.Resolve<IDALRegion>().Select(a.DQDM, false, "regioninfo", "");
        private readonly Func<ModelAccountInfo, Beldevo.Model._2015.ModelSchoolInfo> schoolHandler = a => DALResolver.Instance.Resolve<IDALSchool>().Select(a.DWDM, false, "", "schoolinfo");

        public Views2015ServerTests()
        {
            Run(string.Format("CREATE DATABASE `{0}` DEFAULT CHARACTER SET utf8", db));
            SqlHelper.DataBaseHelper = null;
            ConnectionManager.Instance.SetDataBaseOption(DataBaseOptions.MySql);
            DALResolver.Instance.SetDataBaseOption(DataBaseOptions.MySql);
            ConnectionManager.Instance.SetConnectionString("Database='mysql';" + Server);
            ConnectionManager.Instance.ChangeDataBase(db);
            SqlHelper.DBDataName = db;
            // The set's code tables (regions, schools, lsgxdminfo ...) in the same database.
            SqlHelper.DBCodeName = db;
            SqlHelper.DataBaseHelper.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.db3.sql")));
            // The regions are read as RegionInfo too, one table on the servers the program runs on (names without case).
            SqlHelper.DataBaseHelper.ExecuteNonQuery("CREATE VIEW RegionInfo AS SELECT * FROM regioninfo;");
            foreach (string table in CommenTableName.allTable.Except(CommenTableName.otherTable))
            {
                SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Format("CREATE TABLE {0} (RecordID int, dwdm varchar(20), dqdm varchar(9), zxxcfxxlb smallint DEFAULT 0, xxlbdm smallint DEFAULT 0, v_num int);", table));
            }
            SqlHelper.DataBaseHelper.ExecuteNonQuery("insert into regioninfo (DQDM, DQMC, DQMCSZM, levelNum, Ver, Updater, UpdateTime) values ('320100', '南京市', 'NJS', 1, 3, 't', '2015-09-01'), ('320102', '玄武区', 'XWQ', 2, 3, 't', '2015-09-01');" +
                "insert into schoolinfo (SchoolID, XXDM, XXMC, XXMCSZM, DQDM, LSGXDM, XXLBDM, CXFLDM, JGS, ZXXXXDM, Ver, Updater, UpdateTime) values (1, '3201020001', '玄武小学', 'XW', '320102', 50, 211, 121, 1, '3201020001', 7, 't', '2015-09-01');" +
                "insert into jtable_data_state (DWDM, DWOption, DQDM, State, DataValid, ZXXCFMode, UpdateTime) values ('320100', 1, '320100', 1, 1, 0, '2015-09-01'), ('320102', 1, '320102', 1, 1, 0, '2015-09-01');" +
                "insert into lsgxdminfo values (50, '县级教育部门'); insert into cxfldminfo values (121, '镇中心区');" +
                "insert into j3 (dwdm, dqdm, v_num) values ('320102', '320102', 5);");
            // The school's j2_1 as 校验并保存 of its form (JTableView, which cannot be built here) leaves it after
            // a passing form check: the state Load gives the unit shown, saved with the rows as the 2015 views save.
            var setting = new IxvoLia.JTableLibUnity.Model.JTableSetting { DWDM = "3201020001", DQDM = "320102" };
            var rows = new DataSet();
            rows.Tables.Add("j2_1").Columns.AddRange(new[] { new DataColumn("dwdm"), new DataColumn("dqdm"), new DataColumn("v_num", typeof(int)) });
            rows.Tables[0].Rows.Add(setting.DWDM, setting.DQDM, 12);
            Assert.True(UnitData.Save(new ModelJTableDataState { DWDM = setting.DWDM, DQDM = setting.DQDM, DWOption = (sbyte)setting.DWOption, State = 2, DataValid = 1, NullDescription = string.Empty, UpdateTime = DateTime.Now }, new[] { "j2_1" }, rows));
            UserContext.Instance.OnAccountGetRegionInfoHandler += regionHandler;
            UserContext.Instance.OnAccountGetSchoolInfoHandler += schoolHandler;
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            UserContext.Instance.OnAccountGetRegionInfoHandler -= regionHandler;
            UserContext.Instance.OnAccountGetSchoolInfoHandler -= schoolHandler;
            UserContext.Instance.Account = null;
            ConnectionManager.Instance.Clear();
            SqlHelper.DataBaseHelper = null;
            SqlHelper.DBMainName = string.Empty;
            SqlHelper.DBDataName = string.Empty;
            SqlHelper.DBCodeName = codeDbName;
            foreach (string temp in new[] { "ziptemp", "ziptemp1" })
            {
                ArchiveHelpser.ClearFolder(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, temp));
            }
            Directory.Delete(folder, true);
            Run(string.Format("DROP DATABASE IF EXISTS `{0}`", db));
        }

        private static object Run(string sql)
        {
            using (var connection = new MySqlConnection("Database='mysql';" + Server))
            {
                connection.Open();
                return new MySqlCommand(sql, connection).ExecuteScalar();
            }
        }

        private static void LogIn(int type, string dqdm, string dwdm)
        {
            UserContext.Instance.Account = new ModelAccountInfo { AccountID = 7, Type = (sbyte)type, DQDM = dqdm, DQMC = "南京市", DWDM = dwdm };
            UserContext.Instance.SetCurrentYear(2015);
        }

        /// <summary>
        /// 数据上报 then 数据接收 on the server (DataReportViewModel's "shangbao" package of the school, with
        /// the check; BaseViewModel2015's "jieshou", checked as GetData checks it, unpacked through
        /// MySqlDALsjcs): the school's rows come back over the ones changed since.
        /// </summary>
        [Fact]
        public void ASchoolsReportIsUploadedAndReceivedOnTheServer()
        {
            LogIn(0, "320102", "3201020001");
            var report = new DataReportViewModel();
            report.CunChuLuJing = folder;
            report.ResetTask();
            Assert.Null(report.AsyncStartZip().Result);
            string zip = Directory.GetFiles(folder, "*.zip").Single();
            Assert.Contains("_已校验_2015_", zip);
            SqlHelper.DataBaseHelper.ExecuteNonQuery("update j2_1 set v_num = 1;");

            // The county receives it, through a temporary database on the server (importdatatemp; here one of its own).
            LogIn(1, "320102", string.Empty);
            var receive = new BaseViewModel2015();
            receive.FileNames = new[] { zip };
            receive.ResetTask();
            Assert.Equal(string.Empty, Views2015JobsTests.CheckData(receive));
            string tempDb = CommenTableName.TempDb;
            CommenTableName.TempDb = db + "_import";
            CommenTableName.TempDbWithPoint = CommenTableName.TempDb + ".";
            try
            {
                Assert.Null(receive.DoUnzip(receive.FileNames).Result);
            }
            finally
            {
                CommenTableName.TempDb = tempDb;
                CommenTableName.TempDbWithPoint = tempDb + ".";
                Run(string.Format("DROP DATABASE IF EXISTS `{0}_import`", db));
            }

            Assert.Null(receive.DataTransferInfoList[0].ErrorInfo);
            Assert.Equal(12, Convert.ToInt32(SqlHelper.DataBaseHelper.GetDataTable("select v_num from j2_1 where dwdm = '3201020001'").Rows[0][0]));
        }

        /// <summary>
        /// 学校代码's single choice searched by region code or name: the total that paging shows counts
        /// the schools that the page query lists.
        /// </summary>
        [Fact]
        public void TheSchoolCountHonoursTheRegionSearch()
        {
            IDALSchool schools = DALResolver.Instance.Resolve<IDALSchool>();
            Assert.Equal(1, schools.Count(null, null, null, null, null, null, false, "玄武"));
            Assert.Equal(1, schools.Count(null, null, null, null, null, null, false, "320102"));
            Assert.Equal(0, schools.Count(null, null, null, null, null, null, false, "南京"));
            Assert.Equal(0, schools.Count(null, null, null, null, null, null, false, "3202"));
        }

        /// <summary>
        /// 数据下发 (sjxf_2015's "xiafa", DataExportViewModel2015) of one county by the city: the
        /// county's package is written under XiaFaData in the chosen folder.
        /// </summary>
        [Fact]
        public void TheCityDispatchesACountysPackage()
        {
            LogIn(1, "320100", string.Empty);
            var dispatch = new DataExportViewModel2015();
            dispatch.IsValidate = false;
            dispatch.TransferType = Beldevo.Model.Enums.TransferTypeEnum.指定地区;
            dispatch.ImportDQDM = "320102";
            dispatch.CunChuLuJing = Path.Combine(folder, "XiaFaData");
            dispatch.ResetTask();

            Assert.Null(dispatch.AsyncStartZip().Result);

            string zip = Assert.Single(Directory.GetFiles(dispatch.CunChuLuJing, "*.zip"));
            Assert.StartsWith("320102_", Path.GetFileName(zip));
        }

        /// <summary>
        /// 数据下发 of one school (指定学校) by the city: the school's package holds its own rows, not its county's.
        /// </summary>
        [Fact]
        public void TheCityDispatchesASchoolsOwnRows()
        {
            SqlHelper.DataBaseHelper.ExecuteNonQuery("insert into j2_1 (dwdm, dqdm, v_num) values ('3201020002', '320102', 99);");
            LogIn(1, "320100", string.Empty);
            var dispatch = new DataExportViewModel2015();
            dispatch.IsValidate = false;
            dispatch.TransferType = Beldevo.Model.Enums.TransferTypeEnum.指定学校;
            dispatch.ImportDQDM = "320102";
            dispatch.ImportXXDM = "3201020001";
            dispatch.CunChuLuJing = Path.Combine(folder, "XiaFaData");
            dispatch.ResetTask();

            Assert.Null(dispatch.AsyncStartZip().Result);

            string zip = Assert.Single(Directory.GetFiles(dispatch.CunChuLuJing, "*.zip"));
            var data = new DataSet();
            data.ReadXml(Path.Combine(new Archive().UnZip(zip), "ziptemp", "3201020001", "j2_1.xml"));
            Assert.Equal(new[] { "3201020001" }, data.Tables[0].Rows.Cast<DataRow>().Select(r => (string)r["dwdm"]));
        }

        /// <summary>
        /// 数据下发's prior-year account list and 基表录入's comparison read the prior year's databases
        /// through the program's own connection (DataCompareHelper.Conn2014Format), not a fixed server.
        /// </summary>
        [Fact]
        public void ThePriorYearIsReadThroughTheProgramsConnection()
        {
            SqlHelper.DataBaseHelper.ExecuteNonQuery("CREATE TABLE accountinfo (AccountID int, AccountName varchar(50), DQDM varchar(9)); insert into accountinfo values (3, '南京市', '320100');");

            DataTable accounts = MySqlHelper.ExecuteDataset(string.Format(DataCompareHelper.Conn2014Format, db), "select `AccountID`, `AccountName`, `DQDM` from `accountinfo`").Tables[0];

            Assert.Equal("南京市", Assert.Single(accounts.Rows.Cast<DataRow>())["AccountName"]);
        }

        /// <summary>
        /// 比对设置's list of prior-year sets (DataCompareConfigrue): 无上年账套, which 数据下发 takes, also
        /// when the 2014 edition's database (jyjfmain) is not there.
        /// </summary>
        [Fact]
        public void ThePriorYearListOffersNoSetWithoutThe2014Database()
        {
            DataRow row = Assert.Single(DataCompareHelper.ReadAccounts2014().Rows.Cast<DataRow>());

            Assert.Equal(2147483646, row["AccountID"]);
            Assert.Equal("无上年账套", row["AccountName"]);
        }

        /// <summary>
        /// 教育部录入数据 (EducationEntryWindow's save, IDALZb): the figure is kept in appvar, replaced
        /// when saved again.
        /// </summary>
        [Fact]
        public void TheMinistrysFigureIsSavedAndReplaced()
        {
            SqlHelper.DataBaseHelper.ExecuteNonQuery("CREATE TABLE appvar (KeyName varchar(50) NOT NULL PRIMARY KEY, Value varchar(500));");
            IDALZb dal = DALResolver.Instance.Resolve<IDALZb>();

            dal.SaveJiaoYuBuLuRuShuJu(25000);
            dal.SaveJiaoYuBuLuRuShuJu(100000000);

            Assert.Equal(100000000, dal.GetZ1JiaoYuBuLuRuShuJu());
            Assert.Equal(1L, Convert.ToInt64(SqlHelper.DataBaseHelper.ExecuteScalar("select count(*) from appvar")));
        }

        /// <summary>
        /// 基表校验 and 校验提示信息说明 (JBJYListRegion as the check leaves it): the failures saved for a
        /// unit are listed and counted under its region, with the school's name.
        /// </summary>
        [Fact]
        public void TheChecksFailuresAreListedUnderTheRegion()
        {
            IDALValidTip dal = DALResolver.Instance.Resolve<IDALValidTip>();
            var failure = new ModelValidtip { DWDM = "3201020001", DQDM = "320102", DWOption = 0, FormulaID = "12", Formula = "j2_01_01>=j2_01_02", FType = 1, JBDM = "j2_1", Fresult = "False", Check = false };

            // false: the unit did not pass; its failure is kept.
            Assert.False(dal.UpdateModelValidtipList(new List<ModelValidtip> { failure }));

            ModelValidtip listed = Assert.Single(dal.SelectDQ("3201", "FormulaID", true, 0, 500, new[] { "j2" }, null, null, null, "validtip"));
            Assert.Equal("玄武小学", listed.DWMC);
            Assert.Equal(1, dal.CountDQ("3201", new[] { "j2" }, null, null, null, "validtip"));
            Assert.Empty(dal.SelectDQ("3202", "FormulaID", true, 0, 500, null, null, null, null, "validtip"));
        }

        /// <summary>
        /// 快速信息 (KsxxViewModel_2015's rows, IDALKsxx): a school table's rows of the region with the
        /// school's and region's names, a region table's by region.
        /// </summary>
        [Fact]
        public void TheQuickInformationListsTheRegionsRows()
        {
            var dal = DALResolver.Instance.Resolve<Beldevo.DataAccess.Ksxx.IDALKsxx>();

            DataRow school = Assert.Single(dal.SelectXueXiao("j2_1", "320102", new[] { "50" }, null).Rows.Cast<DataRow>());
            Assert.Equal("玄武小学", school["dwmc"]);
            Assert.Equal("玄武区", school["dqmc"]);
            Assert.Empty(dal.SelectXueXiao("j2_1", "320102", null, new[] { "311" }).Rows);
            Assert.Equal(5, Convert.ToInt32(Assert.Single(dal.SelectFeiXueXiao("j3", "3201").Rows.Cast<DataRow>())["v_num"]));
        }
        /// <summary>
        /// 选择汇总's 保存方案 (xzhz_2015's "SaveFangAn", IDALFaxx): a new plan is added under its name, a
        /// chosen one is saved over by its ID.
        /// </summary>
        [Fact]
        public void ASummaryPlanIsSavedAndSavedOver()
        {
            SqlHelper.DataBaseHelper.ExecuteNonQuery("CREATE TABLE faxxinfo (ID smallint NOT NULL AUTO_INCREMENT PRIMARY KEY, FAMC varchar(50), DQDM varchar(500), XXDM varchar(500), XXLBDM varchar(500), LSGXDM varchar(500), XZQH varchar(500), SXMZ varchar(500), GMLQ varchar(500), BJSX varchar(500), JJSX varchar(500), LPTK varchar(500), UpdateTime datetime);");
            var dal = DALResolver.Instance.Resolve<Beldevo.DataAccess.Faxx.IDALFaxx>();

            dal.Insert(new ModelFaxxInfo { FAMC = "城区小学", DQDM = "320102", XXLBDM = "211", XZQH = "sxq" });
            ModelFaxxInfo plan = Assert.Single(dal.SelectAll());
            Assert.True(dal.Exist("城区小学"));
            plan.DQDM = "320102,320104";
            dal.Update(plan);

            plan = Assert.Single(dal.SelectAll());
            Assert.Equal("320102,320104", plan.DQDM);
            Assert.Equal("sxq", plan.XZQH);
        }

        /// <summary>
        /// 代码查询's 输出DBF of the regions (RegionCodeViewModel, WriteDBFfile): the account's regions are
        /// written as a dBASE file, one record each.
        /// </summary>
        [Fact]
        public void TheRegionCodesAreWrittenAsADbfFile()
        {
            var writer = new Beldevo.Module2015.Region.WriteDBFfile();
            DataTable regions = writer.GetDataTableDMB("select * from regioninfo  where dqdm like '3201%'order by DQDM ASC ");
            regions.TableName = "地区代码表";
            string file = Path.Combine(folder, "地区代码表.dbf");

            Assert.True(writer.SaveDBFfile(file, regions, writer.GetDataTableColumnNames(regions), regions.TableName));

            byte[] dbf = File.ReadAllBytes(file);
            Assert.Equal(2, BitConverter.ToInt32(dbf, 4));
        }

        /// <summary>
        /// 分析表生成's save (DataSaveFXB): a generated table with no rows adds no insert, so the rows of the
        /// other tables are still stored.
        /// </summary>
        [Fact]
        public void AnAnalysisTableWithNoRowsDoesNotStopTheSave()
        {
            SqlHelper.DataBaseHelper.ExecuteNonQuery("CREATE TABLE f1 (dqdm varchar(9), levelnum int, f01 int); CREATE TABLE f2 (dqdm varchar(9), levelnum int, f01 int);");
            Func<DataTable> table = () => new DataTable { Columns = { "dqdm", "levelnum", "f01" } };
            DataTable rows = table();
            rows.Rows.Add("320102", 2, 5);
            var saver = new Beldevo.Module2015.buildforms.DataSaveFXB();

            Assert.True(saver.DataTableSave(new Dictionary<string, DataTable> { { "f1$empty", table() }, { "f2$empty", rows } }, 1));
            Assert.True(saver.finishSave());
            Assert.Equal(5, Convert.ToInt32(SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, "select f01 from f2", null).Rows[0][0]));
        }
    }
}
