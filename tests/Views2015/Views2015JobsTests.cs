using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using AnnualReport.Tests.BeldevoBase;
using Beldevo.Configuration;
using Beldevo.DataAccess;
using Beldevo.DataAccess.JTableDataState;
using Beldevo.DataAccess.Region;
using Beldevo.DataAccess.School;
using Beldevo.DataTransService;
using Beldevo.JYJF.Simplified;
using Beldevo.Model.Commen;
using Beldevo.Model.Enums;
using Beldevo.Model._2015;
using Beldevo.Module2015.DataReport;
using Beldevo.Module2015.FxbAnalysis;
using Beldevo.Module2015.Indicators;
using Beldevo.Module2015.jbdj;
using Beldevo.Module2015.jbjy.JTableVaildater;
using Beldevo.Module2015.sjjs;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Model.Account;
using IxvoLia.Unity;
using Xunit;

namespace AnnualReport.Tests.Views2015
{
    /// <summary>
    /// The logic under the 2015 views (Beldevo.Module2015, 023) as the simplified client joins it: its
    /// data.db3 (SQLite through Beldevo.DataAccess, the shipped schema) with a city (320100), a county
    /// (320102) and a school of the county, each with a data state.
    /// </summary>
    [Collection(BeldevoDataLayerCollection.Name)]
    public class Views2015JobsTests : IDisposable
    {
        private readonly SimplifiedAppStart app = new SimplifiedAppStart();
        private readonly Func<ModelAccountInfo, ModelRegionInfo> regionHandler = a => DALResolver.Instance.Resolve<IDALRegion>().Select(a.DQDM, false, "regioninfo", "");
        private readonly Func<ModelAccountInfo, ModelSchoolInfo> schoolHandler = a => DALResolver.Instance.Resolve<IDALSchool>().Select(a.DWDM, false, "", "schoolinfo");
        // The mapping files written, each with the content it had before (the shipped JTable/2015 files), or null.
        private readonly List<KeyValuePair<string, string>> written = new List<KeyValuePair<string, string>>();

        public Views2015JobsTests()
        {
            app.CreateDataDb3();
            var regions = DALResolver.Instance.Resolve<IDALRegion>();
            regions.Insert(null, new ModelRegionInfo { DQDM = "320100", DQMC = "南京市", DQMCSZM = "NJS", levelNum = 1, Ver = 3, Updater = "t", UpdateTime = new DateTime(2015, 9, 1) }, "regioninfo", "");
            regions.Insert(null, new ModelRegionInfo { DQDM = "320102", DQMC = "玄武区", DQMCSZM = "XWQ", levelNum = 2, Ver = 3, Updater = "t", UpdateTime = new DateTime(2015, 9, 1) }, "regioninfo", "");
            DALResolver.Instance.Resolve<IDALSchool>().Insert(null, new ModelSchoolInfo { XXDM = "3201020001", XXMC = "玄武小学", XXMCSZM = "XW", DQDM = "320102", LSGXDM = 50, XXLBDM = 211, CXFLDM = 121, JGS = 1, ZXXXXDM = "3201020001", Ver = 7, Updater = "t", UpdateTime = new DateTime(2015, 9, 1) }, "schoolinfo", "");
            SqlHelper.DataBaseHelper.ExecuteNonQuery("insert into jtable_data_state (DWDM, DWOption, DQDM, State, DataValid, ZXXCFMode) values " +
                "('320100', 1, '320100', 1, 1, 0), ('320102', 1, '320102', 1, 1, 0);" +
                "insert into lsgxdminfo values (50, '县级教育部门'); insert into cxfldminfo values (121, '镇中心区');");
            UserContext.Instance.OnAccountGetRegionInfoHandler += regionHandler;
            UserContext.Instance.OnAccountGetSchoolInfoHandler += schoolHandler;
            // The school logged in: UserContext holds its school and region as the login sets them.
            UserContext.Instance.Account = new ModelAccountInfo { Type = 0, DQDM = "320102", DWDM = "3201020001" };
            UserContext.Instance.SetCurrentYear(2015);
        }

        public void Dispose()
        {
            UserContext.Instance.OnAccountGetRegionInfoHandler -= regionHandler;
            UserContext.Instance.OnAccountGetSchoolInfoHandler -= schoolHandler;
            UserContext.Instance.Account = null;
            foreach (var file in written)
            {
                if (file.Value == null)
                {
                    File.Delete(file.Key);
                }
                else
                {
                    File.WriteAllText(file.Key, file.Value);
                }
            }
            foreach (string folder in new[] { "ziptemp", "ziptemp1" })
            {
                ArchiveHelpser.ClearFolder(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder));
            }
            app.Dispose();
        }

        /// <summary>
        /// The report tables, and the school's j2_1 as 校验并保存 of its form (JTableView, which cannot be built
        /// here) leaves it after a passing form check: the state Load gives the unit shown (基表录入's setting, as
        /// PackageHelper.Selected makes it), saved with the rows through the form's data source.
        /// </summary>
        private void CreateReportTables()
        {
            foreach (string table in CommenTableName.allTable.Except(CommenTableName.otherTable))
            {
                SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Format("CREATE TABLE {0} (RecordID integer primary key, dwdm varchar(20), dqdm varchar(9), v_num int);", table));
            }
            var setting = new JTableSetting { DWDM = "3201020001", DQDM = "320102" };
            var state = new IxvoLia.Model.ModelJTableDataState { DWDM = setting.DWDM, DQDM = setting.DQDM, DWOption = (sbyte)setting.DWOption, State = 2, DataValid = 1, NullDescription = string.Empty, UpdateTime = DateTime.Now };
            var rows = new DataSet();
            rows.Tables.Add("j2_1").Columns.AddRange(new[] { new DataColumn("dwdm"), new DataColumn("dqdm"), new DataColumn("v_num", typeof(int)) });
            rows.Tables[0].Rows.Add(setting.DWDM, setting.DQDM, 12);
            Assert.True(new SqliteDataAchieve().Save(state, new[] { "j2_1" }, rows));
        }

        /// <summary>
        /// 基表校验 (jbjy, and sjsb before it packs): the unit the check takes (JTableVaildateDataManager, as
        /// JTableVaildateHelper.Vaildate calls it) and the tables it checks by the unit's kind: a county its j3
        /// and jb, a city its j4, a school of category 211 the j2 series; then the county's own rows.
        /// </summary>
        [Fact]
        public void TheCheckTakesTheTablesOfTheUnitsLevel()
        {
            CreateReportTables();
            SqlHelper.DataBaseHelper.ExecuteNonQuery("insert into j3 (dwdm, dqdm, v_num) values ('320102', '320102', 5), ('320100', '320100', 9);");
            var manager = new JTableVaildateDataManager();

            JTableProcessData county = manager.Get("320102", "", "");
            Assert.Equal(new[] { "j3", "jb" }, county.DataTableNames);
            Assert.Equal(new[] { "j4" }, manager.Get("320100", "", "").DataTableNames);
            Assert.Equal("j2_1", manager.Get("3201020001", "", "").DataTableNames[0]);
            Assert.Null(manager.Get("320103", "", ""));

            DataSet data = manager.Get(county);
            Assert.Equal(5, Convert.ToInt32(Assert.Single(data.Tables["j3"].Rows.Cast<DataRow>())["v_num"]));
            Assert.Empty(data.Tables["jb"].Rows);
            // A unit with no data state has nothing to check.
            Assert.True(JTableVaildateHelper.Vaildate(new Beldevo.Formula.ValidTipService.JTableValidate(), "320103", "", ""));
        }

        /// <summary>
        /// 数据上报 (sjsb_2015's "shangbao", DataReportViewModel) for the school account, with the check the
        /// page starts with (JTableVaildateHelper.Vaildate finds the school by its saved state): the package is
        /// written to the chosen folder under the school's name and the receiving side accepts it.
        /// </summary>
        [Fact]
        public void TheSchoolsReportIsPackedForUpload()
        {
            string zip = Upload();

            Assert.StartsWith("320102_3201020001_玄武小学_7_已校验_2015_", Path.GetFileName(zip));
            DataTransferInfo received = Assert.Single(ZipFileModel.VerifySBZip(new[] { zip }, "320102"));
            Assert.Null(received.ErrorInfo);
            Assert.Equal("3201020001", received.XXDM);
        }

        /// <summary>
        /// 数据接收 (DataReceiveForm's "jieshou", BaseViewModel2015): a school's package, checked as GetData
        /// checks it (CheckData: ZipFileModel.VerifySBZip, then the package's unit, kind and year), is unpacked
        /// into the database over the unit's old rows; the school is then opened and uploaded again.
        /// </summary>
        [Fact]
        public void AReceivedPackageReplacesTheUnitsRows()
        {
            string zip = Upload();
            SqlHelper.DataBaseHelper.ExecuteNonQuery("update j2_1 set v_num = 1;");

            var receive = new BaseViewModel2015();
            receive.FileNames = new[] { zip };
            receive.ResetTask();
            Assert.Equal(string.Empty, CheckData(receive));
            Assert.Null(receive.DoUnzip(receive.FileNames).Result);

            Assert.Null(receive.DataTransferInfoList[0].ErrorInfo);
            Assert.Equal(12, Convert.ToInt32(SqlHelper.DataBaseHelper.GetDataTable("select v_num from j2_1 where dwdm = '3201020001'").Rows[0][0]));
            Assert.Single(receive.MessageModel.SuccessDataTransferInfo);

            // The school's state as the package wrote it, read by 基表录入 (JTableSettingHelper.CheckSetting) and the next upload.
            Assert.Equal(2, Assert.Single(DALResolver.Instance.Resolve<IDALJTableDataState>().Select("3201020001")).State);
            File.Delete(zip);
            Upload(false);
        }

        private string Upload(bool createTables = true)
        {
            if (createTables)
            {
                CreateReportTables();
            }
            var report = new DataReportViewModel();
            report.CunChuLuJing = Path.Combine(app.Folder, "upload");
            report.ResetTask();
            Assert.Null(report.AsyncStartZip().Result);
            return Directory.GetFiles(report.CunChuLuJing, "*.zip").Single();
        }

        /// <summary>
        /// BaseViewModel2015.CheckData, which GetData runs after its MessageBox (a WPF type) and before DoUnzip:
        /// it passes, and gives the packages' failures.
        /// </summary>
        internal static string CheckData(BaseViewModel2015 receive)
        {
            var args = new object[] { null };
            Assert.True((bool)typeof(BaseViewModel2015).GetMethod("CheckData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(receive, args));
            return (string)args[0];
        }

        private static ModelJTableMappingItem Item(string column, ReadWriteOptions option, string dbType, string orgPos = null)
        {
            return new ModelJTableMappingItem { DataColumnName = column, OrgPos = orgPos, DBType = dbType, DataOption = option };
        }

        private string WriteMapping(string folder, ModelJTableMapping mapping)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder, "2015", mapping.Sign + ".xml");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            written.Add(new KeyValuePair<string, string>(path, File.Exists(path) ? File.ReadAllText(path) : null));
            File.WriteAllText(path, mapping.ObjectToXml());
            return path;
        }

        private static ModelJTableMapping J1_1Mapping()
        {
            var mapping = new ModelJTableMapping { Sign = "j1_1", DataTableName = "j1_1", Items = new List<ModelJTableMappingItem>() };
            foreach (string column in new[] { "lsgxdm", "xxlbdm", "cxfldm", "zxxcfxxlb", "gjcf", "reserved", "zxxcfmode", "sourcelsgxdm" })
            {
                mapping.Items.Add(Item(column, ReadWriteOptions.UNVisiable, "smallint"));
            }
            foreach (string column in new[] { "zxxcfextend", "sourcedqdm", "tbr", "fzr", "lxfs", "tbrq" })
            {
                mapping.Items.Add(Item(column, ReadWriteOptions.UNVisiable, "varchar(50)"));
            }
            mapping.Items.Add(Item("j_sl_jgs", ReadWriteOptions.ReadWrite, "bigint", "007,003"));
            mapping.Items.Add(Item("j_sl_zrs", ReadWriteOptions.UNVisiable, "bigint"));
            mapping.Items.Add(Item("j_bz", ReadWriteOptions.UIReadOnly, "varchar(50)", "008,003"));
            return mapping;
        }

        /// <summary>
        /// 基表叠加 (jbdj, printed by bbdy's ExportExcelDj): the report tables of the chosen region summed over
        /// its units that have a data state, in a table created from the year's mapping as buildforms creates
        /// them, and labelled with the chosen codes.
        /// </summary>
        [Fact]
        public void TheOverlayAddsUpTheRegionsUnits()
        {
            ModelJTableMapping mapping = J1_1Mapping();
            WriteMapping("JTable", mapping);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(ReporterConfigratrue.CreateDataTableSql(mapping, false));
            SqlHelper.DataBaseHelper.ExecuteNonQuery("insert into jtable_data_state (DWDM, DWOption, DQDM, State, DataValid, ZXXCFMode) values ('3201020001', 0, '320102', 1, 1, 0), ('3201020002', 0, '320102', 1, 1, 0), ('3202000001', 0, '320200', 1, 1, 0);" +
                "insert into j1_1 (DWDM, DQDM, lsgxdm, xxlbdm, zxxcfxxlb, j_sl_jgs, j_sl_zrs, tbr) values ('3201020001', '320102', 50, 211, 0, 3, 100, '张三'), ('3201020002', '320102', 50, 211, 0, 4, 50, '李四'), " +
                "('3201020003', '320102', 50, 211, 0, 30, 1, null), ('3202000001', '320200', 50, 211, 0, 40, 1, null);");
            var reporter = new ModelReporter();
            reporter.Tables = new List<ModelReporterItem> { new ModelReporterItem { Sign = "j1_1", DataTableName = "j1_1" } };

            var overlay = new JBDJJTableDataAchieve(UserTypeDetailEnum.其它, reporter, new[] { "3201" }, new[] { "南京市" }, null, null, null, null, null, null, false);
            DataRow sum = Assert.Single(overlay.Achieve(new[] { "j1_1" }, "3201").Tables["j1_1"].Rows.Cast<DataRow>());

            Assert.Equal(7, Convert.ToInt64(sum["j_sl_jgs"]));
            Assert.Equal(150, Convert.ToInt64(sum["j_sl_zrs"]));
            Assert.Equal("3201", sum["dqdm"]);
            Assert.Equal(string.Empty, sum["dwdm"]);
            Assert.Equal(string.Empty, sum["tbr"]);
            Assert.False(sum.Table.Columns.Contains("j_bz"));
        }

        /// <summary>
        /// 综表生成 (buildforms' ZBDataBuild, on the indicator tables): the names the indicator formulas read
        /// the report data by, from the year's mappings: a data cell by its table and position, a hidden column
        /// by its name; a UI-only item has none.
        /// </summary>
        [Fact]
        public void TheIndicatorVariablesNameTheReportColumns()
        {
            WriteMapping("jtable", J1_1Mapping());

            Assert.True(DJBDataColumnMapping.GetDJBDataColumnName());

            Assert.Equal("j_sl_jgs", DJBDataColumnMapping.VariableToDataColumnNameDic["var_j1_1_7_3_var"]);
            Assert.Equal("j_sl_zrs", DJBDataColumnMapping.VariableToDataColumnNameDic["var_j1_1_j_sl_zrs_var"]);
            Assert.DoesNotContain("j_bz", DJBDataColumnMapping.VariableToDataColumnNameDic.Values);
        }
    

        /// <summary>
        /// 分析表7-1 and 7-2 with the lines of the two queries in different orders: each line takes its own
        /// teachers and, in 7-2, divides by its own z19 - z20/3.
        /// </summary>
        [Fact]
        public void TheAnalysisTables7PairTheLinesByTheirNumber()
        {
            DataTable students = Lines("z19", "z20", new object[] { "3", 40, 30 }, new object[] { "4", 50, 0 });
            DataRow row = Analyse(new Table72Calculator("320102", "玄武区", 2, 47, 0, "", "f7_2", "", false),
                Lines("z12", "z13", new object[] { "4", 45, 0 }, new object[] { "3", 30, 30 }), students);
            Assert.Equal(2.0, (double)row["f02"]);
            Assert.Equal(0.9, (double)row["f05"]);

            row = Analyse(new f7_1("320102", "玄武区", 2, 47, 0, "", "f7_1", "", false),
                Lines("z13", "z14", new object[] { "4", 45, 0 }, new object[] { "3", 30, 30 }), students);
            Assert.Equal(1.5, (double)row["f02"]);
            Assert.Equal(0.9, (double)row["f05"]);
        }

        /// <summary>综表's sum of several base rows takes each summed column by its name, past a column it does not sum.</summary>
        [Fact]
        public void TheSumOfBaseRowsReadsEachColumnByName()
        {
            var option = DALResolver.Instance.DataBaseOption;
            try
            {
                DALResolver.Instance.SetDataBaseOption(IxvoLia.Model.Enums.DataBaseOptions.MySql);
                var rows = new DataTable();
                rows.Columns.Add("j_1");
                rows.Columns.Add("dwdm");
                rows.Columns.Add("j_2");
                rows.Rows.Add("1", "a", "2");
                rows.Rows.Add("3", "b", "4");

                DataRow sum = new RowSummer().Sum(rows.Select());

                Assert.Equal(4.0, (double)sum["j_1"]);
                Assert.Equal(6.0, (double)sum["j_2"]);
            }
            finally
            {
                DALResolver.Instance.SetDataBaseOption(option);
            }
        }

        /// <summary>
        /// 综3简表 (z3j, 30 columns) at level 1: the "other" row of z3j_1_2 with an other-category unit in the
        /// j2_3 registrations is built, its column 5 being column 30 less column 68.
        /// </summary>
        [Fact]
        public void TheSimpleTable3OtherRowIsBuiltAtLevel1()
        {
            var option = DALResolver.Instance.DataBaseOption;
            var mapping = DJBDataColumnMapping.VariableToDataColumnNameDic;
            try
            {
                DALResolver.Instance.SetDataBaseOption(IxvoLia.Model.Enums.DataBaseOptions.MySql);
                DJBDataColumnMapping.VariableToDataColumnNameDic = new Dictionary<string, string>();
                var j2_3 = new DataTable();
                j2_3.Columns.Add("lsgxdm");
                j2_3.Columns.Add("xxlbdm");
                foreach (FieldInfo field in typeof(ZBBase).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.Name.StartsWith("var_j2_3_")))
                {
                    DJBDataColumnMapping.VariableToDataColumnNameDic[(string)field.GetValue(null)] = field.Name;
                    j2_3.Columns.Add(field.Name, typeof(double)).DefaultValue = 0.0;
                }
                DataRow unit = j2_3.Rows.Add();
                unit["lsgxdm"] = "12";
                unit["xxlbdm"] = "931";
                unit["var_j2_3_30_1_var"] = 100.0;
                unit["var_j2_3_68_1_var"] = 10.0;
                var report = new ComprehensiveTable3Report("320100", "南京市", 1, 30, 30, "z3j", "z3jf");
                typeof(ZBBase).GetField("DJDataTable", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(report,
                    new Dictionary<string, DataTable> { { "j2_3_dj", j2_3 }, { "j2_3f_dj", null } });

                var data = (double[])typeof(ComprehensiveTable3Report).GetMethod("CreateDataQita", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(report, new object[] { "z3j_1_2", ZBBase.lsgxdm12, ZBBase.xxlbdm931, "1", 30 });

                Assert.Equal(90.0, data[5]);
            }
            finally
            {
                DJBDataColumnMapping.VariableToDataColumnNameDic = mapping;
                DALResolver.Instance.SetDataBaseOption(option);
            }
        }

        private static DataTable Lines(string first, string second, params object[][] lines)
        {
            var table = new DataTable();
            table.Columns.Add("xuhao");
            table.Columns.Add(first);
            table.Columns.Add(second);
            foreach (object[] line in lines)
                table.Rows.Add(line);
            return table;
        }

        /// <summary>The row the analysis table's GetData fills from the teachers' and the students' lines.</summary>
        private static DataRow Analyse(FXBBase table, DataTable teachers, DataTable students)
        {
            var result = new DataTable();
            for (int i = 1; i <= 47; i++)
                result.Columns.Add(string.Format("f{0:00}", i), typeof(double));
            DataRow row = result.NewRow();
            var getData = table.GetType().GetMethod("GetData", BindingFlags.Instance | BindingFlags.NonPublic);
            Assert.True((bool)getData.Invoke(table, new object[] { teachers, students, row }));
            return row;
        }

        private sealed class RowSummer : ZBBase
        {
            public RowSummer()
                : base("320102", "玄武区", 2, 0, 0, string.Empty, string.Empty)
            {
            }

            public DataRow Sum(DataRow[] rows)
            {
                return SumDataRow(rows);
            }
        }
    }
}
