/*
 * Builds a throwaway SQLite data store with one region and one school, then packs region and
 * school upload packages and checks them as the receiving side would. The constructor creates
 * every report table with a shared generic column set, fills a few rows, and logs in a region
 * account through UserContext. Each test runs the exports in order (DeleteFolder, AddFile, further
 * AddFile calls, then Zip) and inspects the package name, its verification and its unpacked files.
 * Dispose undoes the login and clears the folders the exports and unpacking fill under the
 * application base directory.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using AnnualReport.Tests.BeldevoBase;
using Beldevo.Configuration;
using Beldevo.DataAccess;
using Beldevo.DataAccess.Region;
using Beldevo.DataAccess.School;
using Beldevo.DataTransService;
using Beldevo.Model.Commen;
using Beldevo.Model._2015;
using Beldevo.JTableLibUnity;
using IxvoLia.Common;
using IxvoLia.Model.Account;
using IxvoLia.Unity;
using Xunit;

namespace AnnualReport.Tests.Transfer
{
    /// <summary>
    /// The 2015 data report (DataReportViewModel.ZipJTable in 023) on the simplified client's SQLite data: the
    /// unit's codes, its report tables and the analysis report packed into the upload package, which the
    /// receiving side checks (ZipFileModel.VerifySBZip) and unpacks (Archive.UnZip) again.
    /// </summary>
    [Collection(BeldevoDataLayerCollection.Name)]
    public class BeldevoDataTransTests : IDisposable
    {
        /// <summary>
        /// Owns the SQLite database file and its folder; upload packages are written under
        /// app.Folder, and app is disposed last in Dispose.
        /// </summary>
        private readonly SimplifiedAppStart app = new SimplifiedAppStart();
        /// <summary>
        /// Kept in a field so that Dispose can detach the same delegate instance it attached.
        /// </summary>
        private readonly Func<ModelAccountInfo, ModelRegionInfo> regionHandler;

        public BeldevoDataTransTests()
        {
            app.CreateDataDb3();
            // otherTable is excluded; the inserts below fill lsgxdminfo and cxfldminfo with their
            // own column layouts.
            foreach (string table in CommenTableName.allTable.Except(CommenTableName.otherTable))
            {
                SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Format("CREATE TABLE {0} (RecordID integer primary key, dwdm varchar(20), dqdm varchar(9), v_num int, v_txt varchar(20));", table));
            }
            // Only j1_1 and j3 get data rows. The j1_1 row under region 320200 lets the test show
            // that another region's rows stay out of the package.
            SqlHelper.DataBaseHelper.ExecuteNonQuery("insert into j1_1 (dwdm, dqdm, v_num, v_txt) values ('3201001011', '320100101', 12, 'it''s'), ('3201000001', '320100', 7, null), ('3202000001', '320200', 99, 'other');" +
                "insert into j3 (dwdm, dqdm, v_num) values ('320100', '320100', 5);" +
                "insert into lsgxdminfo values (50, '县级教育部门'); insert into cxfldminfo values (121, '镇中心区');");
            // Ver 3 reappears in the region package name and in the stored region file.
            DALResolver.Instance.Resolve<IDALRegion>().Insert(null, new ModelRegionInfo { DQDM = "320100", DQMC = "南京市", DQMCSZM = "NJS", levelNum = 1, Ver = 3, Updater = "t", UpdateTime = new DateTime(2015, 9, 1) }, "regioninfo", "");
            // Ver 7 reappears in the school package name.
            DALResolver.Instance.Resolve<IDALSchool>().Insert(null, new ModelSchoolInfo { XXDM = "3201000001", XXMC = "南京市第一小学", XXMCSZM = "NJ", DQDM = "320100", LSGXDM = 50, XXLBDM = 211, CXFLDM = 121, JGS = 1, ZXXXXDM = "3201000001", Ver = 7, Updater = "t", UpdateTime = new DateTime(2015, 9, 1) }, "schoolinfo", "");

            // The region account logged in: UserContext holds its region as the login sets it.
            regionHandler = a => DALResolver.Instance.Resolve<IDALRegion>().Select(a.DQDM, false, "regioninfo", "");
            UserContext.Instance.OnAccountGetRegionInfoHandler += regionHandler;
            // Setting the account makes UserContext call regionHandler for DQDM 320100, and the
            // result becomes AccountRegionInfo.
            UserContext.Instance.Account = new ModelAccountInfo { Type = 1, DQDM = "320100" };
            UserContext.Instance.SetCurrentYear(2015);
        }

        public void Dispose()
        {
            // UserContext is a shared instance, so the handler and account must not outlive this
            // class's tests.
            UserContext.Instance.OnAccountGetRegionInfoHandler -= regionHandler;
            UserContext.Instance.Account = null;
            // The exports stage files in ziptemp and ziptemp1, Archive.UnZip unpacks into ziptemp,
            // and the analysis report lands in FXBG, all under the base directory.
            foreach (string folder in new[] { "ziptemp", "ziptemp1", "FXBG" })
            {
                ArchiveHelpser.ClearFolder(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder));
            }
            app.Dispose();
        }

        [Fact]
        public void RegionPackageCarriesItsDataAndIsCheckedAndUnpackedAgain()
        {
            string zipFolder = Path.Combine(app.Folder, "upload");
            string report = Path.Combine(app.Folder, "分析报告.doc");
            File.WriteAllText(report, "report text");
            // Passing "1" with no school builds a region transfer, unlike the school test's "0"
            // with a school.
            DataTransferInfo cad = DataTransferInfo.GetDataTransferInfo("1", "0", null, UserContext.Instance.AccountRegionInfo, zipFolder);
            // This second j3 row has null v_num and v_txt, which the j3.sql check below depends
            // on.
            SqlHelper.DataBaseHelper.ExecuteNonQuery("insert into j3 (dwdm, dqdm) values ('320100', '320100');");

            // Order matters: the folder is cleared first, then each export adds its files, and the
            // last export's Zip packs everything staged so far.
            ExportBase export = new RegionInfoExport(cad);
            Assert.True(export.DeleteFolder());
            Assert.True(export.AddFile());
            export = new JTableExport(false, cad);
            Assert.True(export.AddFile());
            new FXBGExport(cad).AddFile(report);
            string zip = export.Zip();

            Assert.NotNull(zip);
            // The name is region code, region name, region Ver 3, status word, year and the hash
            // of the returned zip.
            Assert.Equal(Path.Combine(zipFolder, "320100_南京市_3_已校验_2015_" + MD5Helper.getMD5Hash(zip) + ".zip"), zip);
            var received = Assert.Single(ZipFileModel.VerifySBZip(new[] { zip }, "320100"));
            Assert.Null(received.ErrorInfo);
            Assert.Equal("南京市", received.DQMC);
            string tampered = Path.Combine(app.Folder, Path.GetFileName(zip));
            // Appending one zero byte keeps the file name but changes the content, so VerifySBZip
            // must reject it.
            File.WriteAllBytes(tampered, File.ReadAllBytes(zip).Concat(new byte[] { 0 }).ToArray());
            Assert.Equal("您选择数据包被篡改，校验失败，无法接收", ZipFileModel.VerifySBZip(new[] { tampered }, "320100")[0].ErrorInfo);

            string unpacked = Path.Combine(new Archive().UnZip(zip), "ziptemp");
            var data = new DataSet();
            data.ReadXml(Path.Combine(unpacked, "320100", "j1_1.xml"));
            // Both kept rows fall under 320100, at 320100101 and 320100 itself, while the 320200
            // row is dropped.
            Assert.Equal(new[] { "3201001011", "3201000001" }, data.Tables[0].Rows.Cast<DataRow>().Select(r => (string)r["dwdm"]));
            // Apostrophes are doubled inside quotes, and the null v_txt is written as ''.
            Assert.Equal("insert  into  {0}j1_1 ( dwdm,dqdm,v_num,v_txt) values ('3201001011','320100101',12,'it''s'),('3201000001','320100',7,'');",
                File.ReadAllText(Path.Combine(unpacked, "320100", "j1_1.sql")).Trim());
            // A null number goes as NULL, a null text as ''.
            Assert.Equal("insert  into  {0}j3 ( dwdm,dqdm,v_num,v_txt) values ('320100','320100',5,''),('320100','320100',NULL,'');",
                File.ReadAllText(Path.Combine(unpacked, "320100", "j3.sql")).Trim());
            // j2_1 has no rows, so no .sql file is written for it.
            Assert.False(File.Exists(Path.Combine(unpacked, "320100", "j2_1.sql")));
            Assert.Equal(3, XmlSerializerHelper.XmlToObject<ModelRegionInfo>(File.ReadAllText(Path.Combine(unpacked, CommentFileName.RegionInfoFileName))).Ver);
            // The report is copied under FXBG and renamed with the region code and name.
            Assert.Equal("report text", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FXBG", "320100_南京市_分析报告_FXBG.doc")));

            // The data part travels encrypted with the package key, the code part with its own password: the
            // password the 2015 code import (022's CodeImportProcesser2 and CodeImportProcesser, ImportPackageData)
            // opens it with. The importers name MessageBox, so they do not run here: the password is the string
            // their ImportPackageData loads first, and the package is read as they read it.
            string sent = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ziptemp1", "ziptemp");
            // A wrong password must fail, showing that data.zip really is encrypted.
            Assert.False(ZipHelper.UnZip(Path.Combine(sent, "data.zip"), Path.Combine(app.Folder, "x"), "wrong"));
            // The code package name carries the region's Ver 3.
            string codes = Directory.GetFiles(sent, "DQDM_320100_南京市_V3.zip").Single();
            foreach (Type import in new[] { typeof(Beldevo.Module.dmdr2.CodeImportProcesser2), typeof(Beldevo.Module.dmdr.CodeImportProcesser) })
            {
                // The non-public ImportPackageData of each importer is handed to OpenSchoolList,
                // so each importer's own way of opening the package is exercised.
                using (var package = AnnualReport.Tests.Modules.CodePackage.OpenSchoolList(import.GetMethod("ImportPackageData", BindingFlags.Instance | BindingFlags.NonPublic), codes))
                {
                    Assert.Equal("南京市第一小学", CodeXMLReader.ReadSchool(package)[0].XXMC);
                }
            }
        }

        [Fact]
        public void SchoolPackageCarriesTheSchoolAndIsNamedAfterIt()
        {
            string zipFolder = Path.Combine(app.Folder, "upload");
            ModelSchoolInfo school = DALResolver.Instance.Resolve<IDALSchool>().SelectDetail("3201000001", false);
            DataTransferInfo cad = DataTransferInfo.GetDataTransferInfo("0", "0", school, UserContext.Instance.AccountRegionInfo, zipFolder);
            // A school passed with "0" makes the transfer a school user's.
            Assert.True(cad.IsSchoolUser);

            ExportBase export = new SchoolInfoExport(cad);
            Assert.True(export.DeleteFolder());
            Assert.True(export.AddFile());
            export = new JTableExport(false, cad);
            Assert.True(export.AddFile());
            string zip = export.Zip();

            // A school package adds the school code and name, and uses the school's Ver 7 and a
            // different status word.
            Assert.Equal(Path.Combine(zipFolder, "320100_3201000001_南京市第一小学_7_未校验_2015_" + MD5Helper.getMD5Hash(zip) + ".zip"), zip);
            string unpacked = Path.Combine(new Archive().UnZip(zip), "ziptemp");
            var stored = XmlSerializerHelper.XmlToObject<ModelSchoolInfo>(File.ReadAllText(Path.Combine(unpacked, CommentFileName.ModelSchoolInfoFileName)));
            Assert.Equal("南京市第一小学", stored.XXMC);
            // The transfer info itself travels in the package and keeps the school code.
            Assert.Equal("3201000001", XmlSerializerHelper.XmlToObject<DataTransferInfo>(File.ReadAllText(Path.Combine(unpacked, CommentFileName.DataTransferInfo))).XXDM);
        }
    }
}
