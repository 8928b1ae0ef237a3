using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using AnnualReport.Tests.IxvoLiaDataAccess;
using GemBox.Spreadsheet;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.JTable;
using IxvoLia.DataAccess.Jblrzt;
using IxvoLia.DataAccess.ValidTip;
using IxvoLia.DataAccess.Zbinfor;
using IxvoLia.Formula.View;
using IxvoLia.JTableLib.Common;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.View.jbdj;
using IxvoLia.View.jblr;
using Xunit;

namespace AnnualReport.Tests.IxvoLiaView
{
    /// <summary>
    /// The jobs of the 2016 views (041) on MariaDB as the start sets the data layer (028 on MySQL, the account
    /// set's database open), with the report kinds and table mappings shipped in JTable/2016: a database of
    /// its own (t_ixvolia_view_…) from 028's data.sql and the entry tables the mappings make, dropped after.
    /// </summary>
    [Collection("IxvoLia data layer")]
    public class ViewDataTests : IDisposable
    {
        private readonly string database = "t_ixvolia_view_" + Guid.NewGuid().ToString("N").Substring(0, 12);

        public ViewDataTests()
        {
            DataLayer.Use(DataBaseOptions.MySql, DataLayer.MySqlServer + "Database=information_schema;");
            SqlHelper.DataBaseHelper.ExecuteNonQuery("CREATE DATABASE " + database);
            ConnectionManager.Instance.ChangeDataBase(database);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(DataLayer.Script("data.sql"));
            foreach (ModelJTableMapping mapping in ReporterConfigratrue.ReadAllMapping(2016))
            {
                SqlHelper.DataBaseHelper.ExecuteNonQuery(ReporterConfigratrue.CreateDataTableSql(mapping, false));
            }
            SqlHelper.DataBaseHelper.ExecuteNonQuery(
                "INSERT INTO regioninfo (DQDM, DQMC, levelNum) VALUES ('320100', '南京市', 1), ('320102', '玄武区', 2), ('320104', '秦淮区', 2);" +
                "INSERT INTO schoolinfo (XXDM, XXMC, DQDM, LSGXDM, XXLBDM, CXFLDM, JGS, ZXXLB) VALUES ('32010200001', '玄武小学', '320102', 50, 211, 121, 1, 0), ('32010400001', '秦淮小学', '320104', 50, 211, 121, 1, 0);");
        }

        public void Dispose()
        {
            SqlHelper.DataBaseHelper.ExecuteNonQuery("DROP DATABASE IF EXISTS " + database);
            ConnectionManager.Instance.Clear();
            SqlHelper.DataBaseHelper = null;
        }

        /// <summary>
        /// A school's base tables as the entry table control (JTableView) saves them through the view's data
        /// source (DataBaseDataAchieve): the tables of the school's report kind from JTable/2016, a row of each
        /// as the mapping lays it out, saved with the unit's state and read back.
        /// </summary>
        private static DataSet SaveSchool(string dwdm, string dqdm, long jgs, long nmxss)
        {
            ModelReporter reporter = ReporterConfigratrue.ReadReport(2016, ReporterHelper.SchoolOption("211"));
            var data = new DataSet();
            foreach (ModelReporterItem item in reporter.Tables)
            {
                DataTable table = ReporterConfigratrue.MappingToDatatable(ReporterConfigratrue.GetMapping(2016, item.Sign));
                DataRow row = table.NewRow();
                row["dwdm"] = dwdm;
                row["dqdm"] = dqdm;
                row["lsgxdm"] = (short)50;
                row["xxlbdm"] = (short)211;
                row["zxxcfxxlb"] = (short)0;
                row["gjcf"] = (short)0;
                row["reserved"] = (short)0;
                row["j_sl_jgs"] = jgs;
                row["j_sl_nmxss"] = nmxss;
                table.Rows.Add(row);
                data.Tables.Add(table);
            }
            var state = new ModelJTableDataState { DWDM = dwdm, DQDM = dqdm, DWOption = 0, State = 2, DataValid = 1, NullDescription = string.Empty, UpdateTime = DateTime.Now };
            Assert.True(new DataBaseDataAchieve().Save(state, reporter.Tables.Select(t => t.DataTableName).ToArray(), data));
            return data;
        }

        /// <summary>
        /// 基表录入与查询 (jblr): a primary school (category 211) fills the j2 series; its saved tables and state
        /// come back for the unit.
        /// </summary>
        [Fact]
        public void AUnitsBaseTablesAreSavedAndReadBack()
        {
            Assert.Equal(Reporters.FeiGaoxiao, ReporterHelper.SchoolOption("211"));
            DataSet saved = SaveSchool("32010200001", "320102", 1, 420);
            Assert.Equal(new[] { "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4" }, saved.Tables.Cast<DataTable>().Select(t => t.TableName));
            foreach (DataTable table in saved.Tables)
            {
                string template = Path.Combine(ReporterConfigratrue.GetReprotXMLFolder(2016), ReporterConfigratrue.GetMapping(2016, table.TableName).TemplatePath);
                Assert.True(File.Exists(template), template);
            }

            var source = new DataBaseDataAchieve();
            DataSet read = source.Achieve(new[] { "j2_1", "j2_4" }, "32010200001");
            Assert.Equal(420L, Convert.ToInt64(read.Tables["j2_1"].Rows.Cast<DataRow>().Single()["j_sl_nmxss"]));
            Assert.Single(read.Tables["j2_4"].Rows);
            Assert.Equal(2, source.AchieveDataState("32010200001").State);
            Assert.Null(source.AchieveDataState("32010400001"));
        }

        /// <summary>
        /// 基表叠加 (jbdj) and the base-table series that 报表打印 prints: the j2 series (TEST2) summed over the
        /// chosen region's units that have a state, labelled with the region, the unit fields cleared.
        /// </summary>
        [Fact]
        public void TheOverlayAddsUpTheRegionsSchools()
        {
            SaveSchool("32010200001", "320102", 1, 420);
            SaveSchool("32010400001", "320104", 2, 300);
            ModelReporter reporter = ReporterConfigratrue.ReadReport(2016, Reporters.TEST2);
            var setting = new JTableSetting { DQDM = "3201", DQMC = "南京市", DWMC = "叠加合计" };

            DataSet sum = jbdjExporter.GetDataSet(Reporters.TEST2, UserTypeDetailEnum.D1, reporter, setting,
                new[] { "3201" }, new[] { "南京市" }, null, null, null, null, null, null, false);

            DataRow row = sum.Tables["j2_1"].Rows.Cast<DataRow>().Single();
            Assert.Equal(3L, Convert.ToInt64(row["j_sl_jgs"]));
            Assert.Equal(720L, Convert.ToInt64(row["j_sl_nmxss"]));
            Assert.Equal("3201", row["dqdm"]);
            Assert.Equal(string.Empty, row["dwdm"]);
        }

        /// <summary>
        /// 基表录入状态 (ReportEntryView, data type 3: regions that have filled nothing): a region counts as
        /// filled once a state row stands under its own code.
        /// </summary>
        [Fact]
        public void TheEntryStateListsTheRegionsWithNoData()
        {
            SqlHelper.DataBaseHelper.ExecuteNonQuery("INSERT INTO jtable_data_state (DWDM, DWOption, DQDM, State, DataValid, ZXXCFMode) VALUES ('320104', 1, '320104', 2, 1, 0)");
            IDALJblrzt entryState = DALResolver.Instance.Resolve<IDALJblrzt>();

            Assert.Equal(2, entryState.GetCount("3201", true, 2));
            Assert.Equal(new[] { "320100", "320102" }, entryState.GetModelJbluztInfos("3201", true, 2, 0, 500, "DQDM", "asc").Select(r => r.AreaCode));
            Assert.Equal(1, entryState.GetCount("3201", true, 1));
        }

        /// <summary>
        /// 校验提示信息说明 (Jytsxxsm_2015, the check's tip list): the tips under a region for the chosen table
        /// series, a school's named from the school codes, a region's from the region codes.
        /// </summary>
        [Fact]
        public void TheCheckTipsAreListedByRegionAndSeries()
        {
            SqlHelper.DataBaseHelper.ExecuteNonQuery(
                "INSERT INTO validtip (DWDM, DWOption, DQDM, JBDM, FormulaID, FType, ErrorInfo, Reserved) VALUES " +
                "('32010200001', 0, '320102', 'j2', '21', 1, '年末学生数不能为0', 0), ('320104', 1, '320104', 'jb', '91', 2, '机构数为空', 22)");
            IDALValidTip tips = DALResolver.Instance.Resolve<IDALValidTip>();

            ModelValidtip school = tips.SelectDQ("3201", "DQDM", true, 0, 500, new[] { "j2" }).Single();
            Assert.Equal("玄武小学", school.DWMC);
            Assert.Equal("年末学生数不能为0", school.ERRORINFO);
            Assert.Equal(2, tips.CountDQ("3201", new[] { "j1", "j2", "j3", "j4", "j5", "jb" }));
            Assert.Equal("秦淮区", tips.SelectDQ("320104", "DQDM", true, 0, 500).Single().DWMC);
        }

        /// <summary>
        /// 自定义校验公式 (zdyjygs): the formula editor's cell picker offers the year's base tables from their
        /// mappings.
        /// </summary>
        [Fact]
        public void TheFormulaEditorOffersTheYearsTables()
        {
            JTableContext.Instance.Year = 2016;
            var picker = new SelectCellViewModel();
            Assert.Equal(18, picker.Mappings.Count);
            Assert.Contains(picker.Mappings, m => m.Sign == "jb" && m.Items.Any(i => i.DataColumnName == "j_sl_jgs" && i.IsDataCell));
        }

        /// <summary>
        /// ValueEntryWindow (教育部录入数据): the value saved once and saved again over it, as the indicator
        /// table reads it back.
        /// </summary>
        [Fact]
        public void TheMinistrysValueIsSavedOverTheLastOne()
        {
            SqlHelper.DataBaseHelper.ExecuteNonQuery("CREATE TABLE appvar (KeyName varchar(50) NOT NULL PRIMARY KEY, Value varchar(500))");
            IDALZb zb = DALResolver.Instance.Resolve<IDALZb>();

            zb.SaveJiaoYuBuLuRuShuJu(2.5 * 10000);
            zb.SaveJiaoYuBuLuRuShuJu(125);

            Assert.Equal(125, zb.GetZ1JiaoYuBuLuRuShuJu());
            Assert.Equal(1L, Convert.ToInt64(SqlHelper.DataBaseHelper.ExecuteScalar("select count(*) from appvar")));
        }

        /// <summary>
        /// The program's jtable/2016/setting.xlsx as the comparison reads it: table j9's j_01, a score column, at
        /// position 3,1 of the comparison sheet. Returns the file's path.
        /// </summary>
        internal static string WriteComparisonSetting()
        {
            string settingFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jtable", "2016", "setting.xlsx");
            Directory.CreateDirectory(Path.GetDirectoryName(settingFile));
            var ef = new ExcelFile();
            var sheet = ef.Worksheets.Add("setting");
            string[][] rows = { new[] { "table2014", "table2015", "table2016", "name", "column2014", "column2015", "column2016", "tooltip", "position", "notfen" },
                                new[] { null, "j9", "j9", "经费", null, "j_01", "j_01", null, "3,1", null } };
            for (int r = 0; r < rows.Length; r++)
                for (int c = 0; c < rows[r].Length; c++)
                    if (rows[r][c] != null) sheet.Cells[r, c].Value = rows[r][c];
            ef.Save(settingFile);
            return settingFile;
        }

        /// <summary>
        /// 基表对比 (jbcx, JBDBTemplate and its sheet): a unit's score column (j_…, kept in hundredths) beside the
        /// same column of the last-year account set, both years in yuan and the change in percent.
        /// </summary>
        [Fact]
        public void TheComparisonShowsBothYearsOfAScoreColumnInYuan()
        {
            string settingFile = WriteComparisonSetting();
            string lastYear = database + "_sn";
            try
            {
                SqlHelper.DataBaseHelper.ExecuteNonQuery("CREATE DATABASE " + lastYear);
                foreach (var year in new[] { Tuple.Create(database, 12000), Tuple.Create(lastYear, 10000) })
                {
                    SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Format("CREATE TABLE {0}.j9 (dwdm varchar(11), lsgxdm smallint, zxxcfxxlb smallint, j_01 bigint);" +
                        "INSERT INTO {0}.j9 VALUES ('32010200001', 50, 0, {1});", year.Item1, year.Item2));
                }
                var compare = new JTableDataCompar2014 { comparSetting = new ModelComparedSetting { LastDataBase = lastYear },
                    SchoolCode = "32010200001", dbColumnName = "db_j9", LinkCode = "50", ItemCategoryCode = "0" };
                compare.LoadData("j9");

                // 100.00 last year, 120.00 now: 20 % more.
                Assert.Equal(new[] { "100", "120", "20.00" }, compare.ComparTable().Select(m => m.value));
            }
            finally
            {
                SqlHelper.DataBaseHelper.ExecuteNonQuery("DROP DATABASE IF EXISTS " + lastYear);
                File.Delete(settingFile);
            }
        }

        /// <summary>
        /// 基表对比 with a last-year account set whose database is not on the server: the unit's current value
        /// is shown beside 0 for last year, as for a unit that last year's set does not hold.
        /// </summary>
        [Fact]
        public void TheComparisonShowsZeroForLastYearWhenItsDatabaseIsMissing()
        {
            string settingFile = WriteComparisonSetting();
            try
            {
                SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Format("CREATE TABLE {0}.j9 (dwdm varchar(11), lsgxdm smallint, zxxcfxxlb smallint, j_01 bigint);" +
                    "INSERT INTO {0}.j9 VALUES ('32010200001', 50, 0, 12000);", database));
                var compare = new JTableDataCompar2014 { comparSetting = new ModelComparedSetting { LastDataBase = database + "_missing" },
                    SchoolCode = "32010200001", dbColumnName = "db_j9", LinkCode = "50", ItemCategoryCode = "0" };
                compare.LoadData("j9");

                Assert.Equal(new[] { "0", "120", "0.00%" }, compare.ComparTable().Select(m => m.value));
            }
            finally
            {
                File.Delete(settingFile);
            }
        }

        /// <summary>
        /// 分析表 f2_2 of the national total (JyblrHelper.GetZongBiaoLuRu): with no xuhao 1 row in z1_fxb yet,
        /// the shares have no base and the f columns keep their values.
        /// </summary>
        [Fact]
        public void TheNationalSharesWaitForTheirBaseRow()
        {
            SqlHelper.DataBaseHelper.ExecuteNonQuery("CREATE TABLE appvar (KeyName varchar(50) NOT NULL PRIMARY KEY, Value varchar(500));" +
                "CREATE TABLE z1_fxb (dqdm varchar(9), levelnum int, xuhao int, z01 double, z02 double);" +
                "INSERT INTO z1_fxb VALUES ('00', 0, 2, 30, 40), ('00', 0, 3, 20, 10);");
            var table = new DataTable("f2_2");
            table.Columns.Add("levelnum", typeof(int));
            table.Columns.Add("lsjbdm", typeof(int));
            foreach (string column in new[] { "f02", "f05", "f08" }) table.Columns.Add(column, typeof(double));
            table.Rows.Add(-1, 0, 1.5, 2.5, 3.5);

            IxvoLia.View.JyblrHelper.GetZongBiaoLuRu(table, "f2_2", "00");

            Assert.Equal(new object[] { 1.5, 2.5, 3.5 }, new[] { table.Rows[0]["f02"], table.Rows[0]["f05"], table.Rows[0]["f08"] });
        }
    }
}
