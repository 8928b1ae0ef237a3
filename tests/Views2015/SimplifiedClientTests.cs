using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using AnnualReport.Tests.BeldevoBase;
using AnnualReport.Tests.IxvoLiaDataAccess;
using Beldevo.DataAccess;
using Beldevo.DataAccess.School;
using Beldevo.DataAccess.sjcs;
using Beldevo.JYJF.Simplified;
using Beldevo.Model.Commen;
using ICSharpCode.SharpZipLib.Zip;
using IxvoLia.DataTransService;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Model.Enums;
using Xunit;
using I = IxvoLia.DataAccess;

namespace AnnualReport.Tests.Views2015
{
    /// <summary>
    /// The simplified entry client (020) as a new user meets it: data.db3 made on its first start
    /// (PackageHelper.CreateDataDb3 from App.OnStartup) with the entry tables of the shipped JTable/2015
    /// mappings, and the unit-code package it opens, written by the 2016 transfer (029). These tests switch
    /// both editions' data layers, so they run with the IxvoLia ones, after the parallel tests.
    /// </summary>
    [Collection("IxvoLia data layer")]
    public class SimplifiedClientTests
    {
        /// <summary>
        /// The entry tables of data.db3: the form of j2_1 saved and read back through SqliteDataAchieve as the
        /// form's data table stands (the shipped mapping), read by the upload (GetDataByDQDM) and emptied by
        /// the receipt (CreateTempDatabaseOrClearData), which fail on a data.db3 without them.
        /// </summary>
        [Fact]
        public void DataDb3IsMadeWithTheEntryTablesTheFormAndTheTransferUse()
        {
            using (var app = new SimplifiedAppStart())
            {
                PackageHelper.CreateDataDb3(Path.Combine(app.Folder, "data.db3"));

                DataTable form = ReporterConfigratrue.MappingToDatatable(ReporterConfigratrue.GetMapping(2015, "j2_1"));
                form.Rows.Add(0, "32010000001", "320100", 0, 0, 0, 12L, "张三", "李四", "123", "2015-10-10");
                var data = new DataSet();
                data.Tables.Add(form);
                var achieve = new SqliteDataAchieve();
                Assert.True(achieve.Save(UnitData.State("32010000001", 1), new[] { "j2_1" }, data));
                Assert.Equal(12L, achieve.Achieve(new[] { "j2_1" }, "32010000001").Tables[0].Rows[0]["j_sl_jgs"]);

                IDALsjcs transfer = DALResolver.Instance.Resolve<IDALsjcs>();
                List<DataTable> sent = transfer.GetDataByDQDM("dqdm LIKE '3201%'", false);
                Assert.Equal(CommenTableName.allTable, sent.Select(t => t.TableName));
                Assert.Single(sent.Single(t => t.TableName == "j2_1").Rows.Cast<DataRow>());
                transfer.CreateTempDatabaseOrClearData(1);
                Assert.Empty(achieve.Achieve(new[] { "j2_1" }, "32010000001").Tables[0].Rows.Cast<DataRow>());
            }
        }

        /// <summary>
        /// 基表录入's package (PackageHelper.CheckFileName, which shows MessageBox and fills a WPF view model, so
        /// its steps are taken here): a school's DWDM_ package as 029's Archive.ZipAll writes it into the 2016
        /// upload package, named as PackageHelper accepts it and opened with its password; its school and region
        /// lists read into the unit's database, a copy of data.db3, where MainWindow finds the unit and the form's
        /// check (JTableSettingHelper.CheckSetting, MessageBox) the school with its code names, through data.db3's code lists.
        /// </summary>
        [Fact]
        public void TheUnitCodePackageOfThe2016TransferIsReadIntoTheUnitsDatabase()
        {
            string folder = Path.Combine(Path.GetTempPath(), "t_simplified_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string package = WriteSchoolPackage(folder);

                var helper = new PackageHelper();
                Match name = Field<Regex>(helper, "schoolFileNameRegex").Match(Path.GetFileNameWithoutExtension(package));
                Assert.True(name.Success);
                Assert.Equal("32010000001", name.Groups[2].Value);
                Assert.Equal("7", name.Groups[4].Value);

                var entries = new List<KeyValuePair<string, MemoryStream>>();
                using (var zip = new ZipInputStream(File.OpenRead(package)))
                {
                    zip.Password = Field<string>(helper, "password");
                    ZipEntry entry;
                    while ((entry = zip.GetNextEntry()) != null)
                    {
                        var content = new MemoryStream();
                        zip.CopyTo(content);
                        content.Position = 0;
                        entries.Add(new KeyValuePair<string, MemoryStream>(Path.GetFileName(entry.Name).ToLower(), content));
                    }
                }

                using (var app = new SimplifiedAppStart())
                {
                    PackageHelper.CreateDataDb3(Path.Combine(app.Folder, "data.db3"));
                    string unit = Path.Combine(app.Folder, "32010000001.db3");
                    File.Copy(Path.Combine(app.Folder, "data.db3"), unit);
                    ConnectionManager.Instance.SetConnectionString(string.Format("Data Source={0};New=True;Pooling=true;FailIfMissing=false", unit));

                    var regions = DALResolver.Instance.Resolve<Beldevo.DataAccess.Region.IDALRegion>();
                    foreach (var region in entries.Where(e => e.Key == "regioninfo.xml").SelectMany(e => Beldevo.JTableLibUnity.CodeXMLReader.ReadRegion(e.Value)))
                    {
                        regions.Insert(null, region, "regioninfo", "");
                    }
                    IDALSchool schools = DALResolver.Instance.Resolve<IDALSchool>();
                    foreach (var school in entries.Where(e => e.Key == "schoolinfo0.xml").SelectMany(e => Beldevo.JTableLibUnity.CodeXMLReader.ReadSchool(e.Value)))
                    {
                        schools.Insert(null, school, "schoolinfo", "");
                    }

                    var read = schools.Select("32010000001", false, "", "schoolinfo");
                    Assert.Equal("南京一中", read.XXMC);
                    Assert.Equal(7, read.Ver);
                    Assert.Equal(211, read.XXLBDM);
                    // The package's region (its name's region code), which CheckFileName shows as the unit's 地区.
                    Assert.Equal("南京市", regions.Select(name.Groups[1].Value, false, "regioninfo", "").DQMC);
                    Assert.Equal(0L, SqlHelper.DataBaseHelper.ExecuteScalar("select count(*) from j2_1"));
                    var detail = schools.SelectDetail("32010000001");
                    Assert.Equal(new[] { "地方", "非高校", "主城区" }, new[] { detail.LSGXMC, detail.XXLBMC, detail.CXFLMC });
                }
            }
            finally
            {
                foreach (string temp in new[] { "ziptemp", "ziptemp1", "FXBG" })
                {
                    ArchiveHelpser.ClearFolder(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, temp));
                }
                I.ConnectionManager.Instance.Clear();
                I.SqlHelper.DataBaseHelper = null;
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// "gsbj" 公式编辑 (023's CustomFormulaWindow: year 2015, then 016's UcFormulaEdit, whose 新建, 保存 and 生成DLL
        /// run its view model with the cell picker's mappings): a formula on the school's form made, saved to
        /// Formula.xml beside the program and compiled to the DLL; the school's 上报 (DataReportViewModel, its check
        /// FormulaCommenAction) then fails on the school's saved form, which the formula does not pass.
        /// </summary>
        [Fact]
        public void AFormulaMadeAndCompiledInTheEditorFailsTheSchoolsUpload()
        {
            using (var app = new SimplifiedAppStart())
            {
                PackageHelper.CreateDataDb3(Path.Combine(app.Folder, "data.db3"));
                DALResolver.Instance.Resolve<IDALSchool>().Insert(null, new Beldevo.Model._2015.ModelSchoolInfo { XXDM = "32010000001", XXMC = "南京一中", DQDM = "320100", LSGXDM = 21, XXLBDM = 211, CXFLDM = 111, JGS = 1, ZXXXXDM = "32010000001", Ver = 7, Updater = "t", UpdateTime = new DateTime(2015, 9, 1) }, "schoolinfo", "");
                DataTable form = ReporterConfigratrue.MappingToDatatable(ReporterConfigratrue.GetMapping(2015, "j2_1"));
                form.Rows.Add(0, "32010000001", "320100", 0, 0, 0, 2L, "张三", "李四", "123", "2015-10-10");
                var data = new DataSet();
                data.Tables.Add(form);
                var state = new IxvoLia.Model.ModelJTableDataState { DWDM = "32010000001", DQDM = "320100", State = 2, DataValid = 1, NullDescription = string.Empty, UpdateTime = DateTime.Now };
                Assert.True(new SqliteDataAchieve().Save(state, new[] { "j2_1" }, data));
                Beldevo.Configuration.UserContext.Instance.Account = new IxvoLia.Model.Account.ModelAccountInfo { Type = 0, DQDM = "320100", DWDM = "32010000001" };
                try
                {
                    Beldevo.JTableLib.Common.JTableContext.Instance.Year = 2015;
                    var edit = new Beldevo.Formula.View.FormulaEditViewModel { Mappings = new Beldevo.Formula.View.SelectCellViewModel().Mappings };
                    // The process-wide queue as the shipped Formula.xml starts it: no formulas.
                    edit.JTableFormulaManager.ClearDate();
                    Invoke(edit, "FormulaNew");
                    edit.FormulaItem.Formula = "j2_1_01_01>=5";
                    edit.FormulaItem.ErrorInfo = "机构数不足5";
                    var args = new object[] { null };
                    Assert.True((bool)Invoke(edit, "FormulaSave", args), (string)args[0]);
                    string msg;
                    Assert.True(edit.CompileAllFormulaToDll(out msg), msg);
                    Assert.Contains("j2_1_01_01&gt;=5", File.ReadAllText(Beldevo.Formula.Service.JTableFormulaQueue.Instance.FormulaFileName));

                    var report = new Beldevo.Module2015.DataReport.DataReportViewModel();
                    report.CunChuLuJing = Path.Combine(app.Folder, "upload");
                    report.ResetTask();
                    Assert.Equal("ShangBao_Validate", report.AsyncStartZip().Result);
                    var tip = Assert.Single(DALResolver.Instance.Resolve<Beldevo.DataAccess.ValidTip.IDALValidTip>().Select("32010000001", "FormulaID", true, 0, 10));
                    Assert.Equal(edit.FormulaItem.FormulaID, tip.FormulaID);
                    // The compiled method ran and returned False (a formula that cannot run leaves no cell).
                    Assert.Equal("j2_1.j_sl_jgs", tip.CELLField);
                }
                finally
                {
                    Beldevo.Configuration.UserContext.Instance.Account = null;
                    new Beldevo.Formula.Service.JTableFormulaManager().ClearDate();
                    Beldevo.Formula.Service.FormulaCSRunManager.Instance.UnLoad();
                    File.Delete(Beldevo.Formula.Service.JTableFormulaQueue.Instance.FormulaFileName);
                    File.Delete(Beldevo.Formula.Service.JTableFormulaQueue.Instance.CsFilename);
                    File.Delete(Beldevo.Formula.Service.JTableFormulaQueue.Instance.DllFilename);
                }
            }
        }

        private static object Invoke(Beldevo.Formula.View.FormulaEditViewModel edit, string name, object[] args = null)
        {
            return typeof(Beldevo.Formula.View.FormulaEditViewModel).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(edit, args);
        }

        /// <summary>
        /// A school's 2016 data (028 on SQLite) packed by Archive.ZipAll; the DWDM_ package taken out of the
        /// upload package's ziptemp folder, as a user takes it.
        /// </summary>
        private static string WriteSchoolPackage(string folder)
        {
            DataLayer.Use(DataBaseOptions.Sqlite, string.Format("Data Source={0};New=True;Pooling=true;FailIfMissing=false", Path.Combine(folder, "data2016.db3")));
            I.SqlHelper.DataBaseHelper.ExecuteNonQuery(DataLayer.Script("data.sql"));
            I.DALResolver.Instance.Resolve<I.Region.IDALRegion>().Insert(null, new IxvoLia.Model.ModelRegionInfo { DQDM = "320100", DQMC = "南京市", levelNum = 2, Ver = 3, UpdateTime = new DateTime(2016, 9, 1) }, "regioninfo");
            I.DALResolver.Instance.Resolve<I.School.IDALSchool>().Insert(null, new IxvoLia.Model.ModelSchoolInfo { XXDM = "32010000001", XXMC = "南京一中", DQDM = "320100", DQDMAll = "320100", LSGXDM = 21, XXLBDM = 211, CXFLDM = 111, JGS = 1, ZXXXXDM = "32010000001", Ver = 7, UpdateTime = new DateTime(2016, 9, 1) }, "schoolinfo");

            var school = new DataTransferInfo { CurrentUserType = UserTypeDetailEnum.School, DQDM = "320100", DQMC = "南京市", XXDM = "32010000001", XXMC = "南京一中", XXDMVer = "7" };
            string upload = new Archive().ZipAll(Path.Combine(folder, "upload.zip"), school);
            Assert.True(IxvoLia.Common.ZipHelper.UnZip(upload, Path.Combine(folder, "upload")));
            return Assert.Single(Directory.GetFiles(Path.Combine(folder, "upload", "ziptemp"), "DWDM_*.zip"));
        }

        private static T Field<T>(PackageHelper helper, string name)
        {
            return (T)typeof(PackageHelper).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(helper);
        }
    }
}
