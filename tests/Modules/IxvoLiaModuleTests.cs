using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using AnnualReport.Tests.IxvoLiaDataAccess;
using Beldevo.Year_2018_Rep.Module;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.JTable;
using IxvoLia.JTableLibUnity;
using IxvoLia.Model.Account;
using IxvoLia.Model.Enums;
using IxvoLia.Module;
using IxvoLia.Module.dmdr;
using IxvoLia.Module.nfsjbgl;
using Xunit;
using CreateAccountDatabase2 = IxvoLia.Module.CreateAccountDatabase2;

namespace AnnualReport.Tests.Modules
{
    /// <summary>
    /// The IxvoLia module (038) with the data layer set as the program sets it (DALResolver and
    /// ConnectionManager): the year list, the account set with its year database, the code
    /// import's writes and the entry tables brought in line after a code change. The code
    /// importers' workers (CodeImportProcesser/CodeImportProcesser2.DoWork, ImportPackageData) and
    /// CheckPackageHelper name MessageBox/Application, so they do not run without the WPF runtime.
    /// </summary>
    [Collection("IxvoLia data layer")]
    public class IxvoLiaModuleTests : IDisposable
    {
        private readonly string id = Guid.NewGuid().ToString("N").Substring(0, 5);
        private readonly string folder = Path.Combine(Path.GetTempPath(), "t_ixvolia_module_" + Guid.NewGuid().ToString("N"));
        private readonly List<string> databases = new List<string>();

        public void Dispose()
        {
            if (databases.Count > 0)
            {
                DataLayer.Use(DataBaseOptions.MySql, DataLayer.MySqlServer + "Database=information_schema;");
                SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Join(" ", databases.Select(d => "DROP DATABASE IF EXISTS `" + d + "`;")));
            }
            SqlHelper.DBAccountName = "jyjf2account";
            SqlHelper.DBMainName = string.Empty;
            SqlHelper.DBDataName = string.Empty;
            ConnectionManager.Instance.Clear();
            SqlHelper.DataBaseHelper = null;
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            string package = Path.Combine(AppContext.BaseDirectory, "DB", "MySql", "2092");
            if (Directory.Exists(package))
                Directory.Delete(package, true);
        }

        private void UseSqlite()
        {
            Directory.CreateDirectory(folder);
            DataLayer.Use(DataBaseOptions.Sqlite, string.Format("Data Source={0};New=True;Pooling=true;FailIfMissing=false", Path.Combine(folder, "data.db3")));
            SqlHelper.DataBaseHelper.ExecuteNonQuery(DataLayer.Script("data.sql"));
        }

        internal static RunWorkerCompletedEventArgs RunToEnd(BackgroundWorker worker, Action begin)
        {
            RunWorkerCompletedEventArgs result = null;
            var done = new ManualResetEventSlim();
            worker.RunWorkerCompleted += (s, e) => { result = e; done.Set(); };
            begin();
            Assert.True(done.Wait(TimeSpan.FromSeconds(60)));
            return result;
        }

        /// <summary>
        /// nfqh reads the ConfigFiles/AssemblyInfos.xml shipped beside the program: every listed
        /// year names, in an assembly of the build, an entry window (a System.Windows.Window). The
        /// test host has no WPF runtime, so the type is checked by metadata, following its base
        /// types by name.
        /// </summary>
        [Fact]
        public void EveryListedYearNamesAnEntryWindowOfTheBuild()
        {
            nfqh switcher = nfqh.Instance;
            var years = (Dictionary<int, AssemblyInfo>)typeof(nfqh).GetField("YearToInfo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(switcher);
            Assert.Equal(years.Keys.OrderBy(y => y), switcher.YearList.OrderBy(y => y));
            Assert.NotEmpty(years);
            foreach (var info in years.Values)
            {
                string[] parts = info.StartupTypeName.Split(',');
                string typeName = parts[0].Trim(), assemblyName = parts[1].Trim();
                Assert.Contains(assemblyName, info.Assemblies);
                using (var stream = File.OpenRead(Path.Combine(AppContext.BaseDirectory, assemblyName + ".dll")))
                using (var pe = new System.Reflection.PortableExecutable.PEReader(stream))
                {
                    var md = System.Reflection.Metadata.PEReaderExtensions.GetMetadataReader(pe);
                    var types = md.TypeDefinitions.Select(h => md.GetTypeDefinition(h)).Where(t => !t.IsNested)
                        .ToDictionary(t => md.GetString(t.Namespace) + "." + md.GetString(t.Name));
                    string name = typeName;
                    while (types.ContainsKey(name))
                    {
                        var baseType = types[name].BaseType;
                        Assert.False(baseType.IsNil, name);
                        if (baseType.Kind == System.Reflection.Metadata.HandleKind.TypeDefinition)
                        {
                            var d = md.GetTypeDefinition((System.Reflection.Metadata.TypeDefinitionHandle)baseType);
                            name = md.GetString(d.Namespace) + "." + md.GetString(d.Name);
                        }
                        else
                        {
                            var r = md.GetTypeReference((System.Reflection.Metadata.TypeReferenceHandle)baseType);
                            name = md.GetString(r.Namespace) + "." + md.GetString(r.Name);
                            break;
                        }
                    }
                    Assert.Equal("System.Windows.Window", name);
                }
            }
        }

        /// <summary>
        /// CreateAccountDatabase2 on MariaDB, as the receive-package view starts it: the account row,
        /// its year row (selected, the database named after account, region and year) and the year
        /// database from DB/MySql/YEAR/t0.zip (scripts in UTF-16, GO lines dropped). Its last step,
        /// the code import, ends with the worker's error here (no WPF runtime), which the creator
        /// passes on as its own.
        /// </summary>
        [Fact]
        public void AnAccountSetIsMadeWithItsYearDatabase()
        {
            string accountDb = "t_ixvolia_module_acc_" + id;
            databases.Add(accountDb);
            DataLayer.Use(DataBaseOptions.MySql, DataLayer.MySqlServer + "Database=information_schema;");
            SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Format("CREATE DATABASE `{0}`; USE `{0}`; {1}", accountDb, DataLayer.Script("account.sql")));
            SqlHelper.DBAccountName = accountDb;
            // As the program has it: the connection on the account database, which the creator goes back to.
            ConnectionManager.Instance.ChangeDataBase(accountDb);
            CodePackage.Write(Path.Combine(AppContext.BaseDirectory, "DB", "MySql", "2092", "t0.zip"), "ZIP_PASSWORD_PLACEHOLDER", new Dictionary<string, string>
            {
                { "obj_appvar.sql", "\uFEFFCREATE TABLE appvar (KeyName varchar(50) NOT NULL PRIMARY KEY, Value varchar(500))\r\nGO\r\n" },
                { "obj_regioninfo.sql", "CREATE TABLE regioninfo (DQDM varchar(9) NOT NULL PRIMARY KEY, DQMC varchar(100))" },
            }, Encoding.Unicode);
            string dqdm = "tm" + id;
            var creator = new CreateAccountDatabase2();
            var messages = new List<string>();
            creator.ProgressChanged += (s, e) => { lock (messages) messages.Add(e.UserState as string); };

            var result = RunToEnd(creator, () => creator.Begin(new ModelAccountInfo { Name = "玄武区", Password = "p", Type = 0, DQDM = dqdm, DQMC = "玄武区", DWDM = dqdm, DWMC = "玄武区", UpdateTime = DateTime.Now }, 2092, DataBaseOptions.MySql, Path.Combine(folder, "code.zip"), 1));
            string yearDb = creator.CreatedModelAccountInfodbs.DBName;
            databases.Add(yearDb);

            Assert.Contains("PresentationFramework", result.Error.Message);
            ModelAccountInfodbs year = DALResolver.Instance.Resolve<IAccountdbsDAL>().Select(2092, 0).Single();
            Assert.Equal(CreateAccountDatabase.GetUserDatabaseName(year.AccountID, dqdm, 2092), yearDb);
            Assert.Equal(1, year.Selected);
            Assert.Contains("导入代码包代码", messages);
            Assert.Equal(2, SqlHelper.DataBaseHelper.GetDataTable(string.Format("SELECT TABLE_NAME FROM information_schema.TABLES WHERE TABLE_SCHEMA='{0}'", yearDb)).Rows.Count);
        }

        /// <summary>
        /// The code import writes a package's regions and schools in batches through
        /// CodeImportHelper, with the column set of the package's year; the counts add up over the
        /// batches. On SQLite the rows go into the data file.
        /// </summary>
        [Fact]
        public void ImportedCodesAreWrittenWithTheColumnsOfTheirYear()
        {
            UseSqlite();
            var regions = CodeXMLReader.ReadRegion(new MemoryStream(Encoding.UTF8.GetBytes("<regions><region><DQDM>320102</DQDM><DQMC>玄武区</DQMC><levelNum>3</levelNum><EDUC>1</EDUC></region></regions>")));
            var schools = CodeXMLReader.ReadSchool(new MemoryStream(Encoding.UTF8.GetBytes("<schools><school><XXDM>32010200001</XXDM><XXMC>玄武小学</XXMC><DQDM>320102</DQDM><XXLBDM>211</XXLBDM><MZXX>1</MZXX></school><school><XXDM>32010200002</XXDM><XXMC>玄武中学</XXMC><DQDM>320102</DQDM><XXLBDM>311</XXLBDM></school></schools>")));
            using (var helper = new CodeImportHelper("", 2016))
            {
                Assert.True(helper.InsertRegionToDatabase(regions, "regioninfo"));
                Assert.True(helper.InsertSchoolToDatabase(schools.Take(1).ToList(), "schoolinfo"));
                Assert.True(helper.InsertSchoolToDatabase(schools.Skip(1).ToList(), "schoolinfo"));
                Assert.Equal(1, helper.InsertRegionCount);
                Assert.Equal(2, helper.InsertSchoolCount);
            }
            DataTable region = SqlHelper.DataBaseHelper.GetDataTable("SELECT DQMC, levelNum, EDUC FROM regioninfo");
            Assert.Equal("玄武区", region.Rows[0]["DQMC"]);
            Assert.Equal("1", region.Rows[0]["EDUC"].ToString());
            DataTable school = SqlHelper.DataBaseHelper.GetDataTable("SELECT XXDM, XXLBDM, MZXX FROM schoolinfo ORDER BY XXDM");
            Assert.Equal(2, school.Rows.Count);
            Assert.Equal("1", school.Rows[0]["MZXX"].ToString());
            Assert.Equal("311", school.Rows[1]["XXLBDM"].ToString());

            // The import refuses to start without the unit the package is for.
            Assert.Throws<ArgumentException>(() => new CodeImportProcesser().Begin("", 0, "320102", "", "", 1, "x.zip", 2016));
        }

        /// <summary>
        /// After a code change the entry tables follow the codes (IDALJTable.SyncData on SQLite):
        /// the data of a school gone from the codes is deleted, the entry rows take the school's
        /// category codes and institution count, and a unit with repeated rows is marked to check.
        /// </summary>
        [Fact]
        public void EntryTablesFollowTheCodesAfterAnImport()
        {
            UseSqlite();
            string[] tables = { "j1_1", "j1_2", "j1_2f1", "j1_2f2", "j1_3", "j1_3f1", "j1_3f2", "j1_4", "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4" };
            SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Join(" ", tables.Select(t => "CREATE TABLE " + t + " (DWDM varchar(11), GJCF smallint, ZXXCFXXLB smallint, Reserved int, XXLBDM smallint, CXFLDM smallint, LSGXDM smallint, j_sl_jgs int, j_sl_ncxss int, j_sl_nmxss int);")));
            SqlHelper.DataBaseHelper.ExecuteNonQuery(@"
INSERT INTO schoolinfo (XXDM, XXMC, DQDM, LSGXDM, XXLBDM, CXFLDM, JGS) VALUES ('32010200001', '玄武小学', '320102', 10, 211, 121, 2), ('32010200002', '玄武中学', '320102', 10, 311, 121, 1);
INSERT INTO jtable_data_state (DWDM, DWOption, DQDM, State, DataValid, ZXXCFMode) VALUES ('32010200001', 0, '320102', 2, 1, 0), ('32010200002', 0, '320102', 2, 1, 0), ('32010200009', 0, '320102', 2, 1, 0);
INSERT INTO j1_1 VALUES ('32010200001', 0, 0, 0, 212, 121, 10, 1, 0, 0), ('32010200009', 0, 0, 0, 211, 121, 10, 1, 0, 0);
INSERT INTO j2_1 VALUES ('32010200002', 0, 0, 0, 311, 121, 10, 1, 0, 0), ('32010200002', 0, 0, 0, 311, 121, 10, 1, 0, 0);");

            Assert.True(DALResolver.Instance.Resolve<IDALJTable>().SyncData());

            Assert.Equal("32010200001", SqlHelper.DataBaseHelper.ExecuteScalar("SELECT group_concat(DWDM) FROM j1_1"));
            Assert.Equal("211,2", SqlHelper.DataBaseHelper.ExecuteScalar("SELECT XXLBDM || ',' || j_sl_jgs FROM j1_1"));
            Assert.Equal("32010200001=2,32010200002=1", SqlHelper.DataBaseHelper.ExecuteScalar("SELECT group_concat(DWDM || '=' || State) FROM (SELECT * FROM jtable_data_state ORDER BY DWDM)"));
        }
    }
}
