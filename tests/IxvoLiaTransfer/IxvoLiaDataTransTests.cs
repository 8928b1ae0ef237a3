/*
 * Runs the IxvoLia upload, receive and dispatch paths against a throwaway SQLite database in a
 * temp folder. The constructor builds that database from data.sql plus stub entry tables and seed
 * rows, and it hooks UserContext so that logging in resolves the account's region and school from
 * the same database. Each transfer test logs in, builds a DataTransferInfo, and chains exports
 * that share one working folder: the first export clears the folder, later ones add files, and the
 * last one zips. The test then unzips the package or runs the receive-side check on it. Dispose
 * unhooks the handlers and clears the shared temp folders under the base directory, so one test's
 * packages never reach the next.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Beldevo.Model.Commen;
using IxvoLia.Common;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Region;
using IxvoLia.DataAccess.School;
using IxvoLia.DataTransService;
using IxvoLia.JTableLibUnity;
using IxvoLia.Model;
using IxvoLia.Model.Account;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using IxvoLia.View.Dispatch;
using Xunit;

namespace AnnualReport.Tests.IxvoLiaTransfer
{
    /// <summary>
    /// The IxvoLia data report (sjsbViewModel_2015.ZipJTable in 041) on the IxvoLia data layer (028, SQLite): the
    /// package made as the window makes it, checked (CheckZip) and unpacked again. Where it goes another way than
    /// the 2015 transfer (tests/Transfer): the code package carries the non-statistical regions and a school union's
    /// members, a Gov/City unit sends by school code, and a school account takes only its own school's package.
    /// </summary>
    [Collection("IxvoLia data layer")]
    public class IxvoLiaDataTransTests : IDisposable
    {
        /// <summary>
        /// A fresh folder per test instance, holding the database file and the upload output;
        /// Dispose deletes it recursively.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "t_ixvolia_trans_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept in fields so that Dispose can unsubscribe the same delegate instances; a new lambda
        /// would not match.
        /// </summary>
        private readonly Func<ModelAccountInfo, ModelRegionInfo> regionHandler;
        private readonly Func<ModelAccountInfo, ModelSchoolInfo> schoolHandler;

        public IxvoLiaDataTransTests()
        {
            Directory.CreateDirectory(folder);
            ConnectionManager.Instance.SetDataBaseOption(DataBaseOptions.Sqlite);
            DALResolver.Instance.SetDataBaseOption(DataBaseOptions.Sqlite);
            // New=True and FailIfMissing=false let the first connection create data.db3 inside the
            // fresh folder.
            ConnectionManager.Instance.SetConnectionString(string.Format("Data Source={0};New=True;Pooling=true;FailIfMissing=false", Path.Combine(folder, "data.db3")));
            // Cleared so that no helper bound to an earlier test's connection is reused; the next
            // line relies on the getter supplying one for the settings just made.
            SqlHelper.DataBaseHelper = null;
            SqlHelper.DataBaseHelper.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "sql", "data.sql")));
            // Every entry table outside otherTable gets the same four-column stub. The j2_1 and j3
            // inserts below and the later updates rely on exactly these columns.
            foreach (string table in CommenTableName.allTable.Except(CommenTableName.otherTable))
            {
                SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Format("CREATE TABLE {0} (RecordID integer primary key, dwdm varchar(20), dqdm varchar(9), v_num int);", table));
            }
            // Two j2_1 rows in different regions. A 320100 package must carry only 32010000001, so
            // the 320200 row shows that the export filters by region.
            SqlHelper.DataBaseHelper.ExecuteNonQuery("insert into j2_1 (dwdm, dqdm, v_num) values ('32010000001', '320100', 12), ('32020000001', '320200', 99);" +
                "insert into j3 (dwdm, dqdm, v_num) values ('320100', '320100', 5);" +
                "insert into regionclassificationinfo values ('320100', '南京市', 2, '1');" +
                "insert into regionfeitongji (DQDM, DQMC, levelNum, Ver) values ('320199', '南京市直属', 2, 1);" +
                "insert into lsgxdminfo values (10,'省级教育部门',''); insert into cxfldminfo values (121,'镇中心区');");
            // The Ver values written here feed the package names: 320100 at Ver 3 gives
            // "320100_南京市_3_…" and 320102 at Ver 4 gives "320102_玄武区_4_…".
            IDALRegion regions = DALResolver.Instance.Resolve<IDALRegion>();
            regions.Insert(null, new ModelRegionInfo { DQDM = "320100", DQMC = "南京市", levelNum = 2, Ver = 3, UpdateTime = new DateTime(2016, 9, 1) }, "regioninfo");
            regions.Insert(null, new ModelRegionInfo { DQDM = "320102", DQMC = "玄武区", levelNum = 3, Ver = 4, UpdateTime = new DateTime(2016, 9, 1) }, "regioninfo");
            IDALSchool schools = DALResolver.Instance.Resolve<IDALSchool>();
            // A school union: the head school (ZXXLB 1) and a member school in another district that names it.
            schools.Insert(null, new ModelSchoolInfo { XXDM = "32010000001", XXMC = "南京一中", DQDM = "320100", DQDMAll = "320100", LSGXDM = 10, XXLBDM = 211, CXFLDM = 121, ZXXLB = 1, ZXXXXDM = "32010000001", Ver = 7, UpdateTime = DateTime.Now }, "schoolinfo");
            // The member has no ZXXLB but names the head school in ZXXXXDM, and it sits in
            // district 320102 rather than 320100.
            schools.Insert(null, new ModelSchoolInfo { XXDM = "32010200002", XXMC = "一中玄武分校", DQDM = "320102", DQDMAll = "320102", LSGXDM = 10, XXLBDM = 211, CXFLDM = 121, ZXXXXDM = "32010000001", Ver = 2, UpdateTime = DateTime.Now }, "schoolinfo");

            // Looks up the logged-in account's DQDM in regioninfo; AccountRegionInfo is read
            // through this handler.
            regionHandler = a => DALResolver.Instance.Resolve<IDALRegion>().Select(a.DQDM, false, "regioninfo", "");
            // Only gov accounts get school info; for other account types AccountSchoolInfo is
            // null, which is why the region tests pass null.
            schoolHandler = a => a.Type == AccountEnum.gov ? DALResolver.Instance.Resolve<IDALSchool>().SelectDetail(a.DWDM, false) : null;
            UserContext.Instance.OnAccountGetRegionInfoHandler += regionHandler;
            UserContext.Instance.OnAccountGetSchoolInfoHandler += schoolHandler;
        }

        /// <summary>
        /// Sets the account before the year; 2016 appears as the year field in every package name
        /// asserted below.
        /// </summary>
        private static void Login(ModelAccountInfo account)
        {
            UserContext.Instance.Account = account;
            UserContext.Instance.SetCurrentYear(2016);
        }

        public void Dispose()
        {
            UserContext.Instance.OnAccountGetRegionInfoHandler -= regionHandler;
            UserContext.Instance.OnAccountGetSchoolInfoHandler -= schoolHandler;
            UserContext.Instance.Account = null;
            // These folders sit under the base directory, shared by all tests, and not under the
            // per-test folder.
            foreach (string temp in new[] { "ziptemp", "ziptemp1", "FXBG" })
            {
                ArchiveHelpser.ClearFolder(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, temp));
            }
            // Releases the SQLite connection before the folder holding data.db3 is deleted.
            ConnectionManager.Instance.Clear();
            SqlHelper.DataBaseHelper = null;
            Directory.Delete(folder, true);
        }

        private static string CodeFolder(string zip, string codePackage)
        {
            // The export leaves its code packages in ziptemp1/ziptemp under the base directory,
            // next to the data it zipped.
            string sent = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ziptemp1", "ziptemp");
            string codes = Path.Combine(Path.GetDirectoryName(zip), "codes");
            // The code package is opened with its fixed password into a "codes" folder beside the
            // upload package.
            Assert.True(ZipHelper.UnZip(Path.Combine(sent, codePackage), codes, "123456"));
            // The code package's entries are stored under ziptemp1, so the returned path points
            // inside it.
            return Path.Combine(codes, "ziptemp1");
        }

        private static System.Collections.Generic.List<T> Load<T>(string path, string root)
        {
            using (var reader = File.OpenText(path))
            {
                // The root name is passed because the files use "regions" or "schools" as their
                // root element, not the serializer's default list root.
                return (System.Collections.Generic.List<T>)new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<T>), new System.Xml.Serialization.XmlRootAttribute(root)).Deserialize(reader);
            }
        }

        [Fact]
        public void RegionPackageCarriesTheNonStatisticalRegionsAndTheVersion()
        {
            Login(new ModelAccountInfo { Type = 1, DQDM = "320100", DQMC = "南京市" });
            // The upload folder inside the temp folder is where Zip writes the named package.
            DataTransferInfo inf = DataTransferInfo.GetDataTransferInfo("1", "0", null, UserContext.Instance.AccountRegionInfo, Path.Combine(folder, "upload"));
            Assert.Equal(UserTypeDetailEnum.市级, inf.CurrentUserType);

            // Export order matters: RegionInfoExport's DeleteFolder empties the working folder,
            // then each AddFile adds to it, and only the last export zips.
            ExportBase export = new RegionInfoExport(inf);
            Assert.True(export.DeleteFolder());
            export.AddFile();
            export = new JTableExport(false, inf);
            export.AddFile();
            string zip = export.Zip();
            // CheckZip runs on the finished package, and the name asserted next carries "已校验".
            export.CheckZip(zip);

            // Worked name: region 320100, its name, Ver 3, the check state, year 2016, then the
            // MD5 of the zip itself.
            Assert.Equal(Path.Combine(folder, "upload", "320100_南京市_3_已校验_2016_" + MD5Helper.getMD5Hash(zip) + ".zip"), zip);
            string codes = CodeFolder(zip, "DQDM_320100_南京市_V3.zip");
            // Only the regionfeitongji row 320199 appears among the non-statistical regions;
            // regioninfo's own rows do not.
            Assert.Equal("320199", Load<ModelRegionInfo>(Path.Combine(codes, "FeiTongJi", "regioninfo.xml"), "regions").Single().DQDM);
            Assert.Equal("1", XElement.Load(Path.Combine(codes, "regionclassificationinfo.xml")).Element("region").Element("CLASSIFICATION").Value);
            // The version file is read from the shared working folder, not from the package.
            Assert.Equal("2.0.0.0", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ziptemp1", "ziptemp", "defaultpath_version.ini")).Trim());
            // 代码更新 (038's CodeImportProcesser.ImportPackageData, both overloads) opens this code package with the password
            // the method loads first. The importer names MessageBox, so it does not run here: the package is read as it reads it.
            foreach (MethodInfo read in typeof(IxvoLia.Module.dmdr.CodeImportProcesser).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic).Where(m => m.Name == "ImportPackageData"))
            {
                // The code package is opened as each ImportPackageData overload would open it, and
                // the first school read must be the union's head school.
                using (var package = AnnualReport.Tests.Modules.CodePackage.OpenSchoolList(read, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ziptemp1", "ziptemp", "DQDM_320100_南京市_V3.zip")))
                {
                    Assert.Equal("南京一中", CodeXMLReader.ReadSchool(package)[0].XXMC);
                }
            }

            // The data sits under ziptemp/<region code>, one file per table.
            string unpacked = Path.Combine(new Archive().UnZip(zip), "ziptemp");
            var data = new DataSet();
            // ReadXml without a schema infers the columns, so dwdm is read back as a string.
            data.ReadXml(Path.Combine(unpacked, "320100", "j2_1.xml"));
            Assert.Equal("32010000001", Assert.Single(data.Tables[0].Rows.Cast<DataRow>()).Field<string>("dwdm"));
            // j3 travels as a SQL script rather than as XML.
            Assert.True(File.Exists(Path.Combine(unpacked, "320100", "j3.sql")));

            string tampered = Path.Combine(folder, Path.GetFileName(zip));
            // The copy keeps the original name, hash included, while one appended zero byte
            // changes its content; VerifySBZip must refuse it.
            File.WriteAllBytes(tampered, File.ReadAllBytes(zip).Concat(new byte[] { 0 }).ToArray());
            Assert.Equal("您选择数据包被篡改，无法接收，请重新上报数据包！", ZipFileModel.VerifySBZip(new[] { tampered }, "320100")[0].ErrorInfo);
        }

        [Fact]
        public void SchoolUnionPackageCarriesItsMembersAndOnlyItsOwnAccountTakesIt()
        {
            Login(new ModelAccountInfo { Type = AccountEnum.gov, DQDM = "320100", DWDM = "32010000001" });
            // The school user's package takes its school info from the gov handler, so
            // AccountSchoolInfo is not null here.
            DataTransferInfo inf = DataTransferInfo.GetDataTransferInfo("0", "0", UserContext.Instance.AccountSchoolInfo, UserContext.Instance.AccountRegionInfo, Path.Combine(folder, "upload"));
            Assert.True(inf.IsSchoolUser);

            // RegionInfoExport only clears the folder here; SchoolInfoExport adds the code package
            // in its place.
            ExportBase export = new RegionInfoExport(inf);
            Assert.True(export.DeleteFolder());
            export = new SchoolInfoExport(inf);
            export.AddFile();
            export = new JTableExport(false, inf);
            export.AddFile();
            string zip = export.Zip();
            export.CheckZip(zip);

            // The name carries school code 32010000001, Ver 7 and "未校验", unlike the region
            // package's "已校验".
            Assert.Equal(Path.Combine(folder, "upload", "320100_32010000001_南京一中_7_未校验_2016_" + MD5Helper.getMD5Hash(zip) + ".zip"), zip);
            string codes = CodeFolder(zip, "DWDM_320100_32010000001_南京一中_V7.zip");
            // The member school from district 320102 rides in the head school's code package.
            Assert.Equal(new[] { "32010000001", "32010200002" }, Load<ModelSchoolInfo>(Path.Combine(codes, "schoolinfo0.xml"), "schools").Select(s => s.XXDM));
            // Both schools' regions are included, 320100 and the member's 320102.
            Assert.Equal(new[] { "320100", "320102" }, Load<ModelRegionInfo>(Path.Combine(codes, "regioninfo.xml"), "regions").Select(r => r.DQDM));

            // The member school logs in and is refused the head school's package.
            Login(new ModelAccountInfo { Type = AccountEnum.gov, DQDM = "320100", DWDM = "32010200002" });
            Assert.Equal("不是本单位数据包，无法接收数据包！", ZipFileModel.VerifySBZip(new[] { zip }, "320100")[0].ErrorInfo);
        }

        [Fact]
        public void GovUnitSendsTheDataOfItsSchoolCode()
        {
            Login(new ModelAccountInfo { Type = 1, DQDM = "320100", DQMC = "南京市" });
            DataTransferInfo inf = DataTransferInfo.GetDataTransferInfo("1", "0", null, UserContext.Instance.AccountRegionInfo, Path.Combine(folder, "upload"));
            // The region account's info is overwritten to act as a Gov unit; the package name
            // takes the code, name and version set here.
            inf.CurrentUserType = UserTypeDetailEnum.Gov;
            inf.XXDM = "32010000001";
            inf.XXMC = "南京一中";
            inf.XXDMVer = "7";

            ExportBase export = new RegionInfoExport(inf);
            Assert.True(export.DeleteFolder());
            export.AddFile();
            export = new JTableExport(false, inf);
            Assert.True(export.AddFile());
            string zip = export.Zip();

            Assert.Equal(Path.Combine(folder, "upload", "320100_32010000001_南京一中_7_已校验_2016_" + MD5Helper.getMD5Hash(zip) + ".zip"), zip);
            string unpacked = Path.Combine(new Archive().UnZip(zip), "ziptemp");
            var data = new DataSet();
            data.ReadXml(Path.Combine(unpacked, "32010000001", "j2_1.xml"));
            // The only row is the 32010000001 row with v_num 12, read back as the string "12"
            // because no schema is given.
            Assert.Equal("12", Assert.Single(data.Tables[0].Rows.Cast<DataRow>())["v_num"]);
            // No folder is written under the region code, only under the school code.
            Assert.False(Directory.Exists(Path.Combine(unpacked, "320100")));
        }

        [Fact]
        public void ReceivedPackageReplacesTheEntryTables()
        {
            Login(new ModelAccountInfo { Type = 1, DQDM = "320100", DQMC = "南京市" });
            DataTransferInfo inf = DataTransferInfo.GetDataTransferInfo("1", "0", null, UserContext.Instance.AccountRegionInfo, Path.Combine(folder, "upload"));
            // This j3 row leaves v_num NULL so the round trip of an empty number can be checked.
            SqlHelper.DataBaseHelper.ExecuteNonQuery("insert into j3 (dwdm, dqdm) values ('320100001', '320100');");
            ExportBase export = new RegionInfoExport(inf);
            Assert.True(export.DeleteFolder());
            export.AddFile();
            export = new JTableExport(false, inf);
            export.AddFile();
            string zip = export.Zip();
            // Local data is spoiled after zipping, so the values asserted below can only come from
            // the package.
            SqlHelper.DataBaseHelper.ExecuteNonQuery("update j2_1 set v_num = 0; delete from j3;");

            // DataReceiveViewModel.DoUnzip: on SQLite the tables are emptied and the package's statements run on them.
            var receive = new JTableExport(true, null);
            Assert.True(receive.DeleteFolder());
            receive.ImportData(zip, true, UserContext.Instance.Account.Type, SqlHelper.DBDataName);

            DataTable j2 = SqlHelper.DataBaseHelper.GetDataTable("select dwdm, v_num from j2_1");
            Assert.Equal("32010000001", Assert.Single(j2.Rows.Cast<DataRow>())["dwdm"]);
            // 12 returns from the package even though the update above set it to 0.
            Assert.Equal(12L, Convert.ToInt64(j2.Rows[0]["v_num"]));
            Assert.Equal(5L, Convert.ToInt64(SqlHelper.DataBaseHelper.GetDataTable("select v_num from j3").Rows[0][0]));
            // A number sent empty comes back empty (NULL), not as text.
            Assert.Equal(DBNull.Value, SqlHelper.DataBaseHelper.GetDataTable("select v_num from j3 where dwdm = '320100001'").Rows[0][0]);
        }

        /// <summary>
        /// 数据下发 (sjxf_2015's "xiafa", DispatchViewModel) by a region account with the kind its level button sets:
        /// the packages written under XiaFaData in the chosen folder.
        /// </summary>
        private string[] Dispatch(string dqdm, TransferTypeEnum kind, string regionCodes, string schoolCodes)
        {
            // Dispatch runs as a region account (Type 1) of the given region.
            Login(new ModelAccountInfo { Type = 1, DQDM = dqdm });
            // IsValidate is off, so the packages are written without the data check.
            var dispatch = new DispatchViewModel { TransferType = kind, RegionCodes = regionCodes, SchoolCodes = schoolCodes, IsValidate = false, ImportDQDM = dqdm };
            dispatch.CunChuLuJing = Path.Combine(folder, "XiaFaData");
            dispatch.ResetTask();
            // A null result means the dispatch finished without an error key; a failing check
            // returns "ShangBao_Validate" instead.
            Assert.Null(dispatch.AsyncStartZip().Result);
            // Sorted so that the callers can index the packages by name order.
            return Directory.GetFiles(dispatch.CunChuLuJing).OrderBy(z => z).ToArray();
        }

        /// <summary>
        /// The unit a dispatched package is for takes it (the receive window's check, ZipFileModel.VerifySBZip).
        /// </summary>
        private static void TakenBy(ModelAccountInfo unit, string zip)
        {
            Login(unit);
            // A null ErrorInfo means the check accepted the package for this unit.
            Assert.Null(Assert.Single(ZipFileModel.VerifySBZip(new[] { zip }, unit.DQDM)).ErrorInfo);
        }

        [Fact]
        public void DispatchToAllRegionsPacksEachRegionAndSchoolBelow()
        {
            // A street-level region under 320102, so the dispatch covers a lower region as well as
            // the school.
            DALResolver.Instance.Resolve<IDALRegion>().Insert(null, new ModelRegionInfo { DQDM = "320102001", DQMC = "玄武门街道", levelNum = 4, Ver = 1, UpdateTime = new DateTime(2016, 9, 1) }, "regioninfo");
            string[] zips = Dispatch("320102", TransferTypeEnum.Shangbao, null, null);

            // Each name is cut after its last '_', which drops the MD5 hash:
            // "320102_32010200002_一中玄武分校_2_…" for the school and "320102001_玄武门街道_1_…" for the
            // street.
            Assert.Equal(new[] { "320102_32010200002_一中玄武分校_2_已校验_2016_", "320102001_玄武门街道_1_已校验_2016_" }, zips.Select(z => Path.GetFileName(z).Substring(0, Path.GetFileName(z).LastIndexOf('_') + 1)));
            TakenBy(new ModelAccountInfo { Type = AccountEnum.gov, DQDM = "320102", DWDM = "32010200002" }, zips[0]);
            TakenBy(new ModelAccountInfo { Type = 1, DQDM = "320102001" }, zips[1]);
        }

        [Fact]
        public void DispatchToNamedRegionsPacksEachOfThem()
        {
            string zip = Assert.Single(Dispatch("320100", TransferTypeEnum.指定地区, "320102", null));

            // Version 4 is the Ver given to 320102 in the constructor.
            Assert.StartsWith("320102_玄武区_4_已校验_2016_", Path.GetFileName(zip));
            TakenBy(new ModelAccountInfo { Type = 1, DQDM = "320102" }, zip);
        }

        [Fact]
        public void DispatchToNamedSchoolsPacksEachOfThem()
        {
            DALResolver.Instance.Resolve<IDALSchool>().Insert(null, new ModelSchoolInfo { XXDM = "32010200003", XXMC = "玄武小学", DQDM = "320102", DQDMAll = "320102", LSGXDM = 10, XXLBDM = 211, CXFLDM = 121, Ver = 1, UpdateTime = DateTime.Now }, "schoolinfo");
            string[] zips = Dispatch("320100", TransferTypeEnum.指定学校, "320102", "32010200002,32010200003");

            // Both names start "320102_" followed by the school code, so sorting puts 32010200002
            // first and the indexes below match.
            Assert.Equal(2, zips.Length);
            TakenBy(new ModelAccountInfo { Type = AccountEnum.gov, DQDM = "320102", DWDM = "32010200002" }, zips[0]);
            TakenBy(new ModelAccountInfo { Type = AccountEnum.gov, DQDM = "320102", DWDM = "32010200003" }, zips[1]);
        }

        /// <summary>
        /// With the check on, the first school fails it (its data not finished) and the second passes (finished, no rows
        /// to check): the dispatch stops at the first and packs none.
        /// </summary>
        [Fact]
        public void DispatchToNamedSchoolsStopsAtOneThatFailsItsCheck()
        {
            DALResolver.Instance.Resolve<IDALSchool>().Insert(null, new ModelSchoolInfo { XXDM = "32010200003", XXMC = "玄武小学", DQDM = "320102", DQDMAll = "320102", LSGXDM = 10, XXLBDM = 211, CXFLDM = 121, Ver = 1, UpdateTime = DateTime.Now }, "schoolinfo");
            // 32010200002 gets a state row (State 2, DataValid 1); 32010200003 has none.
            SqlHelper.DataBaseHelper.ExecuteNonQuery("INSERT INTO jtable_data_state (DWDM, DWOption, DQDM, State, DataValid, ZXXCFMode) VALUES ('32010200002', 0, '320102', 2, 1, 0)");
            Login(new ModelAccountInfo { Type = 1, DQDM = "320100" });
            // IsValidate is left at its default here, unlike in Dispatch, so the check runs.
            var dispatch = new DispatchViewModel { TransferType = TransferTypeEnum.指定学校, SchoolCodes = "32010200003,32010200002", ImportDQDM = "320100", CunChuLuJing = Path.Combine(folder, "XiaFaData") };
            dispatch.ResetTask();

            Assert.Equal("ShangBao_Validate", dispatch.AsyncStartZip().Result);
            // The dispatch stops before creating the output folder, so no package exists.
            Assert.False(Directory.Exists(dispatch.CunChuLuJing));
        }
    }
}
