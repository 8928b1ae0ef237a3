using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using AnnualReport.Tests.IxvoLiaDataAccess;
using AnnualReport.Tests.Year2017DA;
using Beldevo.Year_2017_Rep.BusinessRelatedControl;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Code;
using Beldevo.Year_2017_Rep.View;
using Beldevo.Year_2017_Rep.View.dqdm;
using Beldevo.Year_2017_Rep.View.jbdj;
using Beldevo.Year_2017_Rep.View.jblr;
using Beldevo.Year_2017_Rep.View.snfxb;
using Beldevo.Year_2017_Rep.View.zbsc;
using GemBox.Spreadsheet;
using IxvoLia.Configuration;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using Xunit;

namespace AnnualReport.Tests.Year2017Views
{
    /// <summary>
    /// Jobs of the 2017 views on the 2017 data layer, with data made by the test.
    /// </summary>
    [Collection(Year2017DataLayerCollection.Name)]
    public class DataJobsTests
    {
        /// <summary>
        /// The last-year set of 基表校验, 数据下发 and the comparison setting (the list of
        /// ComboBoxSelectLastYearAccountNoDb) for a 2017 set: the prompt, 无上年账套 and the sets
        /// with a 2016 database in the program's account database, each with the database it compares with.
        /// </summary>
        [Fact]
        public void TheLastYearSetOfA2017SetIsNoneOrA2016Set()
        {
            WithLastYearSets(id =>
            {
                var accounts = LastYearAccounts.Select(true);

                Assert.Equal(new[] { "请选择上年账套！", "无上年账套" }, accounts.Take(2).Select(a => a.Key2));
                Assert.Equal(2147483646, accounts[1].Key1);
                Assert.Equal(string.Format("jyjf2_{0}_320100_2016", id), Assert.Single(accounts, a => a.Key1 == id).Key3);
                Assert.DoesNotContain(accounts, a => a.Key1 == id + 1);
            });
        }

        /// <summary>
        /// The last-year set of 基表对比, 数据对比, 报表查询 and 上年分析表 (the list of the 2017
        /// ComboBoxSelectLastYearAccount): the prompt and the 2016 set with its database, no 无上年账套.
        /// </summary>
        [Fact]
        public void TheComparisonsLastYearSetIsA2016Set()
        {
            WithLastYearSets(id =>
            {
                var accounts = LastYearAccounts.Select(false);

                Assert.Equal("请选择上年账套！", accounts[0].Key2);
                Assert.DoesNotContain(accounts, a => a.Key2 == "无上年账套");
                Assert.Equal(string.Format("jyjf2_{0}_320100_2016", id), Assert.Single(accounts, a => a.Key1 == id).Key3);
            });
        }

        /// <summary>
        /// Two sets in the program's account database (made if missing): id with a 2016 database, id + 1 with a 2017 one.
        /// </summary>
        private static void WithLastYearSets(Action<int> test)
        {
            int id = new Random().Next(100000, 900000);
            using (var db = new Year2017Database(DataBaseOptions.MySql))
            {
                bool made = SqlHelper.DataBaseHelper.GetDataTable("SELECT 1 FROM information_schema.SCHEMATA WHERE SCHEMA_NAME='jyjf2account'").Rows.Count == 0;
                db.Run(DataLayer.Script("account.sql").Replace("CREATE TABLE IF NOT EXISTS ", "CREATE TABLE IF NOT EXISTS jyjf2account.").Insert(0, "CREATE DATABASE IF NOT EXISTS jyjf2account DEFAULT CHARACTER SET utf8;") +
                       string.Format("INSERT INTO jyjf2account.accountinfo (AccountID, Name, DQDM) VALUES ({0}, '南京市', '320100'), ({1}, '玄武区', '320102');", id, id + 1) +
                       string.Format("INSERT INTO jyjf2account.accountinfodbs VALUES ({0}, 2016, 'jyjf2_{0}_320100_2016', 0), ({1}, 2017, 'jyjf2_{1}_320102_2017', 1);", id, id + 1));
                try
                {
                    test(id);
                }
                finally
                {
                    db.Run(made ? "DROP DATABASE jyjf2account;" : string.Format("DELETE FROM jyjf2account.accountinfodbs WHERE AccountID IN ({0}, {1}); DELETE FROM jyjf2account.accountinfo WHERE AccountID IN ({0}, {1});", id, id + 1));
                }
            }
        }

        /// <summary>
        /// Code maintenance: a code table read through the 2017 data layer and written as a
        /// dBASE table (the xxdm/xxlbdm/dqdm/lsgxdm views' DBF export).
        /// </summary>
        [Fact]
        public void TheRegionsSchoolCodesAreExportedAsADbfTable()
        {
            string path = Path.Combine(Path.GetTempPath(), "t_y2017views_" + Guid.NewGuid().ToString("N") + ".dbf");
            using (var db = new Year2017Database(DataBaseOptions.MySql))
            {
                db.Run("INSERT INTO schoolinfo (SchoolID, XXDM, XXMC, DQDM, XXLBDM) VALUES (1, '3201000001', '南京小学', '320100', 211), " +
                       "(2, '3201000002', '南京中学', '320100', 311), (3, '3301000001', '杭州小学', '330100', 211);");
                try
                {
                    DataTable codes = DALResolver.Instance.Resolve<IDALCode>().GetCodeTable("XXDM", "3201");
                    codes.TableName = "学校代码表";
                    var writer = new WriteDBFfile();
                    Assert.True(writer.SaveDBFfile(path, codes, writer.GetDataTableColumnNames(codes), codes.TableName));

                    byte[] file = File.ReadAllBytes(path);
                    Assert.Equal(2, BitConverter.ToInt32(file, 4));
                    short headerLength = BitConverter.ToInt16(file, 8);
                    short recordLength = BitConverter.ToInt16(file, 10);
                    Assert.Equal(33 + codes.Columns.Count * 32, headerLength);
                    Assert.Equal(headerLength + 2 * recordLength, file.Length);
                    string records = Encoding.GetEncoding("gb2312").GetString(file, headerLength, file.Length - headerLength);
                    Assert.Contains("南京中学", records);
                    Assert.DoesNotContain("杭州", records);
                }
                finally
                {
                    File.Delete(path);
                }
            }
        }

        /// <summary>
        /// Code maintenance DBF export of a table with a date column: the D field is 8 bytes wide
        /// and holds the date as yyyyMMdd.
        /// </summary>
        [Fact]
        public void ADateColumnIsExportedAsAnEightByteDField()
        {
            string path = Path.Combine(Path.GetTempPath(), "dbf_" + Guid.NewGuid().ToString("N") + ".dbf");
            var codes = new DataTable("地区代码表");
            codes.Columns.Add("dqdm", typeof(string));
            codes.Columns.Add("gxsj", typeof(DateTime));
            codes.Rows.Add("320100", new DateTime(2017, 9, 1, 14, 30, 0));
            try
            {
                var writer = new WriteDBFfile();
                Assert.True(writer.SaveDBFfile(path, codes, writer.GetDataTableColumnNames(codes), codes.TableName));

                byte[] file = File.ReadAllBytes(path);
                Assert.Equal((byte)'D', file[32 + 32 + 11]);
                Assert.Equal(8, file[32 + 32 + 16]);
                short headerLength = BitConverter.ToInt16(file, 8);
                short recordLength = BitConverter.ToInt16(file, 10);
                Assert.Equal(1 + 13 + 8, recordLength);
                Assert.Equal("20170901", Encoding.ASCII.GetString(file, headerLength + 1 + 13, 8));
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// Code maintenance DBF export of a text longer than 127 characters: the field length byte
        /// (255 at most) matches the record length, so the record ends where the header says.
        /// </summary>
        [Fact]
        public void ALongTextKeepsTheFieldLengthEqualToTheRecord()
        {
            string path = Path.Combine(Path.GetTempPath(), "dbf_" + Guid.NewGuid().ToString("N") + ".dbf");
            var codes = new DataTable("地区代码表");
            codes.Columns.Add("dqmc", typeof(string));
            codes.Rows.Add(new string('a', 200));
            try
            {
                var writer = new WriteDBFfile();
                Assert.True(writer.SaveDBFfile(path, codes, writer.GetDataTableColumnNames(codes), codes.TableName));

                byte[] file = File.ReadAllBytes(path);
                Assert.Equal(1 + file[32 + 16], BitConverter.ToInt16(file, 10));
                Assert.Equal(BitConverter.ToInt16(file, 8) + BitConverter.ToInt16(file, 10), file.Length);
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// 综表8_1 z08 of a county: the category-24 combined-class second-grade row counts with its
        /// own students column (J2_2f_3_1), as the other combined-class rows do.
        /// </summary>
        [Fact]
        public void Table8_1CountsTheCategory24CombinedClassSecondGradeStudents()
        {
            var mapping = DJBDataColumnMapping.VariableToDataColumnNameDic;
            try
            {
                DALResolver.Instance.SetDataBaseOption(DataBaseOptions.MySql);
                var table = new DataTable();
                for (int i = 1; i <= 22; i++)
                    table.Columns.Add(string.Format("z{0:00}", i), typeof(double));
                DataRow row = table.NewRow();

                Assert.True(new Table8_1().CreateDataZ1("z8_1", "3", 22, row));

                Assert.Equal(0.07, (double)row["z08"], 6);
            }
            finally
            {
                DJBDataColumnMapping.VariableToDataColumnNameDic = mapping;
            }
        }

        /// <summary>Z8_1 of a county with only the j2_2f category-24 row: 7 combined-class, 100 plain-class students.</summary>
        private sealed class Table8_1 : Z8_1
        {
            public Table8_1()
                : base("320102", "玄武区", 2, 22, 0, "z8_1", string.Empty)
            {
                DJBDataColumnMapping.VariableToDataColumnNameDic = new Dictionary<string, string>
                {
                    { var_j2_2_3_1_var, "j2_2_3_1" }, { var_j2_2f_3_1_var, "j2_2f_3_1" }, { var_j2_2f_4_1_var, "j2_2f_4_1" },
                    { var_j2_2f_5_1_var, "j2_2f_5_1" }, { var_j2_2f_6_1_var, "j2_2f_6_1" }, { var_j2_2f_7_1_var, "j2_2f_7_1" },
                    { var_j2_2f_8_1_var, "j2_2f_8_1" },
                };
                var j2_2f = new DataTable();
                foreach (string column in DJBDataColumnMapping.VariableToDataColumnNameDic.Values)
                    j2_2f.Columns.Add(column, typeof(double));
                DataRow row = j2_2f.NewRow();
                foreach (DataColumn column in j2_2f.Columns)
                    row[column] = 0;
                row["j2_2_3_1"] = 100;
                row["j2_2f_3_1"] = 7;
                DJDataTable[j1_2f2_all_z1_z2djname] = null;
                DJDataRow[j2_2f_24] = row;
            }
        }
    }

    /// <summary>
    /// The group registration reads its mappings and settings from the program's JTable folder,
    /// which other tests write and remove: it runs after the parallel tests.
    /// </summary>
    [Collection("IxvoLia data layer")]
    public class GroupRegistrationTests
    {
        /// <summary>
        /// The group's unit registration (jbdj, JBDJJTableDataAchieve) loads the group's totals of
        /// each table of the reporter as one group-level row (codes of the selection, zero
        /// category codes) and adds the values setting_jbdj.xlsx derives from a related table.
        /// </summary>
        [Fact]
        public void TheGroupRegistrationLoadsTotalsAndAddsRelatedValues()
        {
            int year = UserContext.Instance.CurrentYear;
            string mappings = ReporterConfigratrue.GetReprotXMLFolder(year);
            string settings = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jtable", year.ToString());
            string[] stamped = { "dwdm", "dqdm", "gjcf", "zxxcfxxlb", "reserved", "zxxcfmode", "zxxcfextend", "lsgxdm", "xxlbdm", "cxfldm",
                                 "sourcedqdm", "sourcelsgxdm", "tbr", "fzr", "lxfs", "tbrq" };
            Directory.CreateDirectory(mappings);
            Directory.CreateDirectory(settings);
            foreach (string table in new[] { "j9_1", "j9_2" })
            {
                File.WriteAllText(Path.Combine(mappings, table + ".xml"), "<root datatablename=\"" + table + "\"><items>" +
                    string.Concat(stamped.Select(c => "<item><dbname>" + c + "</dbname><rw>readwrite</rw><dbtype>varchar(20)</dbtype></item>")) +
                    string.Concat(new[] { "j_01", "j_02" }.Select(c => "<item><dbname>" + c + "</dbname><rw>readwrite</rw><dbtype>bigint</dbtype></item>")) + "</items></root>");
            }
            var ef = new ExcelFile();
            var sheet = ef.Worksheets.Add("setting");
            string[][] rows = { new[] { "J1table", "J2table", "name", "j1column", "j2column" }, new[] { "j9_1", "j9_2", "合计", "j_01", "j_01+j_02*2" } };
            for (int r = 0; r < rows.Length; r++)
                for (int c = 0; c < rows[r].Length; c++)
                    sheet.Cells[r, c].Value = rows[r][c];
            ef.Save(Path.Combine(settings, "setting_jbdj.xlsx"));

            using (var db = new Year2017Database(DataBaseOptions.Sqlite))
            {
                try
                {
                    foreach (string table in new[] { "j9_1", "j9_2" })
                    {
                        db.Run("CREATE TABLE " + table + " (" + string.Join(", ", stamped.Select(c => c + " varchar(20)")) + ", j_01 bigint, j_02 bigint);" +
                               "INSERT INTO " + table + " (dwdm, dqdm, zxxcfxxlb, xxlbdm, j_01, j_02) VALUES ('3201000001', '320100', 0, 211, 10, 1), " +
                               "('3201000002', '320100', 0, 211, 20, 2), ('3301000001', '330100', 0, 211, 40, 4);");
                    }
                    db.Run("INSERT INTO jtable_data_state (DWDM, DQDM, State) VALUES ('3201000001', '320100', 1), ('3201000002', '320100', 1), ('3301000001', '330100', 1);");
                    var reporter = new ModelReporter { Sign = Reporters.JBDJ, Tables = new List<ModelReporterItem> { new ModelReporterItem { Sign = "j9_1" } } };
                    var achieve = new JBDJJTableDataAchieve(UserTypeDetailEnum.xxghy, reporter, new[] { "3201" }, new[] { "南京市" }, null, null, null, null, null, null, false);

                    DataTable total = achieve.Achieve(null, null).Tables["j9_1"];
                    DataRow row = total.Rows.Cast<DataRow>().Single();
                    // j9_1: 10 + 20; j9_2's j_01 + j_02 * 2: 30 + 3 * 2.
                    Assert.Equal(66.0, Convert.ToDouble(row["j_01"]));
                    Assert.Equal("3201", row["dqdm"]);
                    Assert.Equal("", row["dwdm"]);
                    Assert.Equal("0", row["xxlbdm"].ToString());
                }
                finally
                {
                    File.Delete(Path.Combine(mappings, "j9_1.xml"));
                    File.Delete(Path.Combine(mappings, "j9_2.xml"));
                    File.Delete(Path.Combine(settings, "setting_jbdj.xlsx"));
                }
            }
        }

        /// <summary>
        /// A related value's formula names a column that starts another column's name (j_1 and
        /// j_10): each name takes its own value.
        /// </summary>
        [Fact]
        public void AFormulaColumnThatStartsAnotherColumnsNameTakesItsOwnValue()
        {
            int year = UserContext.Instance.CurrentYear;
            string mappings = ReporterConfigratrue.GetReprotXMLFolder(year);
            string settings = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jtable", year.ToString());
            string[] stamped = { "dwdm", "dqdm", "gjcf", "zxxcfxxlb", "reserved", "zxxcfmode", "zxxcfextend", "lsgxdm", "xxlbdm", "cxfldm",
                                 "sourcedqdm", "sourcelsgxdm", "tbr", "fzr", "lxfs", "tbrq" };
            string[] tables = { "jbdj_j1", "jbdj_j2" };
            Directory.CreateDirectory(mappings);
            Directory.CreateDirectory(settings);
            foreach (string table in tables)
            {
                File.WriteAllText(Path.Combine(mappings, table + ".xml"), "<root datatablename=\"" + table + "\"><items>" +
                    string.Concat(stamped.Select(c => "<item><dbname>" + c + "</dbname><rw>readwrite</rw><dbtype>varchar(20)</dbtype></item>")) +
                    string.Concat(new[] { "j_1", "j_10" }.Select(c => "<item><dbname>" + c + "</dbname><rw>readwrite</rw><dbtype>bigint</dbtype></item>")) + "</items></root>");
            }
            var ef = new ExcelFile();
            var sheet = ef.Worksheets.Add("setting");
            string[][] rows = { new[] { "J1table", "J2table", "name", "j1column", "j2column" }, new[] { "jbdj_j1", "jbdj_j2", "合计", "j_1", "j_1+j_10" } };
            for (int r = 0; r < rows.Length; r++)
                for (int c = 0; c < rows[r].Length; c++)
                    sheet.Cells[r, c].Value = rows[r][c];
            ef.Save(Path.Combine(settings, "setting_jbdj.xlsx"));

            using (var db = new Year2017Database(DataBaseOptions.Sqlite))
            {
                try
                {
                    foreach (string table in tables)
                    {
                        db.Run("CREATE TABLE " + table + " (" + string.Join(", ", stamped.Select(c => c + " varchar(20)")) + ", j_1 bigint, j_10 bigint);" +
                               "INSERT INTO " + table + " (dwdm, dqdm, zxxcfxxlb, xxlbdm, j_1, j_10) VALUES ('3201000001', '320100', 0, 211, 3, 5);");
                    }
                    db.Run("INSERT INTO jtable_data_state (DWDM, DQDM, State) VALUES ('3201000001', '320100', 1);");
                    var reporter = new ModelReporter { Sign = Reporters.JBDJ, Tables = new List<ModelReporterItem> { new ModelReporterItem { Sign = "jbdj_j1" } } };
                    var achieve = new JBDJJTableDataAchieve(UserTypeDetailEnum.xxghy, reporter, new[] { "3201" }, new[] { "南京市" }, null, null, null, null, null, null, false);

                    DataRow row = achieve.Achieve(null, null).Tables["jbdj_j1"].Rows.Cast<DataRow>().Single();
                    // jbdj_j1's j_1 is 3; jbdj_j2's j_1 + j_10 is 3 + 5.
                    Assert.Equal(11.0, Convert.ToDouble(row["j_1"]));
                }
                finally
                {
                    foreach (string table in tables)
                        File.Delete(Path.Combine(mappings, table + ".xml"));
                    File.Delete(Path.Combine(settings, "setting_jbdj.xlsx"));
                }
            }
        }
    }

    /// <summary>
    /// 基表对比 (jbcx) reads its settings from the program's jtable/2016/setting.xlsx, which other tests write and
    /// remove: it runs after the parallel tests.
    /// </summary>
    [Collection("IxvoLia data layer")]
    public class ComparisonTests
    {
        /// <summary>
        /// The comparison table (JBDBTemplate and its sheet) of a unit's score column (j_…, kept in hundredths)
        /// beside the same column of the last-year account set: both years in yuan, the change in percent.
        /// </summary>
        [Fact]
        public void TheComparisonShowsBothYearsOfAScoreColumnInYuan()
        {
            string settingFile = AnnualReport.Tests.IxvoLiaView.ViewDataTests.WriteComparisonSetting();
            using (var db = new Year2017Database(DataBaseOptions.MySql))
            {
                string lastYear = db.Name + "_sn";
                try
                {
                    db.Run("CREATE DATABASE " + lastYear);
                    foreach (var year in new[] { Tuple.Create(db.Name, 12000), Tuple.Create(lastYear, 10000) })
                    {
                        db.Run(string.Format("CREATE TABLE {0}.j9 (dwdm varchar(11), lsgxdm smallint, zxxcfxxlb smallint, j_01 bigint);" +
                            "INSERT INTO {0}.j9 VALUES ('32010200001', 50, 0, {1});", year.Item1, year.Item2));
                    }
                    var compare = new JTableDataCompar2014 { comparSetting = new IxvoLia.Model.ModelComparedSetting { LastDataBase = lastYear },
                        XXDM = "32010200001", dbColumnName = "db_j9", LSGXDM = "50", ZXXCFXXLB = "0" };
                    compare.LoadData("j9");

                    // 100.00 last year, 120.00 now: 20 % more.
                    Assert.Equal(new[] { "100", "120", "20.00" }, compare.ComparTable().Select(m => m.value));
                }
                finally
                {
                    db.Run("DROP DATABASE IF EXISTS " + lastYear);
                    File.Delete(settingFile);
                }
            }
        }
    }

    /// <summary>
    /// Rules under the 2017 views' screens, on settings made by the test.
    /// </summary>
    public class ViewRulesTests
    {
        /// <summary>
        /// The indicator tables' cell explanations (bbcx, setting_zbjs.xlsx of the year): an
        /// entry names a cell ("row,column") or a range (with its row and column counts); the
        /// first entry that covers the cell gives the tooltip; another table or cell has none.
        /// </summary>
        [Fact]
        public void IndicatorCellsAreExplainedByCellOrRange()
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FileData", UserContext.Instance.CurrentYear.ToString(), "IndexInterpretation");
            Directory.CreateDirectory(folder);
            var ef = new ExcelFile();
            var sheet = ef.Worksheets.Add("setting");
            object[][] rows =
            {
                new object[] { "table", "position", "row_num", "column_num", "tooltip" },
                new object[] { "z1", "5,5", "", "", "单元格" },
                new object[] { "z1", "3,2", "2", "3", "区域" },
            };
            for (int r = 0; r < rows.Length; r++)
                for (int c = 0; c < rows[r].Length; c++)
                    sheet.Cells[r, c].Value = rows[r][c];
            ef.Save(Path.Combine(folder, "setting_zbjs.xlsx"));
            try
            {
                var tooltips = new ZbjsSettingHelper();
                Assert.Equal("单元格", tooltips.GetTooltip("z1", 5, 5));
                Assert.Equal("区域", tooltips.GetTooltip("z1", 4, 4));
                Assert.Null(tooltips.GetTooltip("z1", 5, 2));
                Assert.Null(tooltips.GetTooltip("z2", 3, 2));
            }
            finally
            {
                // Only the workbook written here: the program folder's FileData holds the shipped years' files.
                File.Delete(Path.Combine(folder, "setting_zbjs.xlsx"));
            }
        }

        /// <summary>
        /// The fund-source departments a split of a school's funds may name (jblr, the rows of
        /// feitongjilsgx.xlsx): a region inside the school's county counts as the county and takes
        /// the "same county" row; another region the other row; no settings allow any.
        /// </summary>
        [Fact]
        public void SplitFundSourcesFollowTheSchoolsCounty()
        {
            var settings = new List<GenericKV<string, int, string>>
            {
                new GenericKV<string, int, string> { Key1 = "411", Key2 = 1, Key3 = "411" },
                new GenericKV<string, int, string> { Key1 = "411 ", Key2 = 0, Key3 = "211,311" },
            };
            string inside = "320102001";
            Assert.Equal("411", GJCFContainFilter.Filter(settings, "320102", 411, ref inside));
            Assert.Equal("320102", inside);
            string other = "320200";
            Assert.Equal("211,311", GJCFContainFilter.Filter(settings, "320102", 411, ref other));
            Assert.Equal("320200", other);
            Assert.Equal(string.Empty, GJCFContainFilter.Filter(null, "320102", 411, ref other));
        }

        /// <summary>
        /// The split window (GJCFSelectWindow) on load: the year's fund-source list, read from the
        /// program folder at the path the window names, with the columns it reads.
        /// </summary>
        [Fact]
        public void TheSplitWindowReadsTheYearsFundSourceList()
        {
            DataTable configdt = GemBoxExcelHelper.ExportToDatatable(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("jtable/{0}/feitongjilsgx.xlsx", 2017)), 0);
            Assert.Equal(new[] { "schoollsgxdm", "same", "lsgxdm" }, configdt.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
        }

        /// <summary>
        /// An import marks the base data changed: the analysis-table checks stay closed until
        /// the analysis tables are built again.
        /// </summary>
        [Fact]
        public void AnImportClosesTheAnalysisChecksUntilTheTablesAreBuilt()
        {
            DataState.Instance.jbEdit();
            Assert.False(DataState.Instance.isFxbjyEnabled());
            DataState.Instance.fxbProduce();
            Assert.True(DataState.Instance.isFxbjyEnabled());
        }

        /// <summary>
        /// The base-year analysis import (snfxb) gives each row its level code from the region
        /// column: 全国 0, 中央 1, 地方合计/合计 2, any region 3.
        /// </summary>
        [Fact]
        public void AnalysisRowsTakeTheirLevelFromTheRegionName()
        {
            Assert.Equal(new[] { "0", "1", "2", "2", "3" },
                Array.ConvertAll(new[] { "全国", " 中央", "地方合计", "合计", "江苏省" }, drsnfxbCurrentYear.DqmcToLsjbdm));
        }

        /// <summary>
        /// The analysis table's ranks (SortDT, bbcx and fxbjy): equal values share a rank and a
        /// smaller value comes after the whole tie, whatever the row order.
        /// </summary>
        [Fact]
        public void ASmallerValueRanksAfterTheWholeTie()
        {
            foreach (var values in new[] { new[] { 5.0, 5.0, 3.0 }, new[] { 3.0, 5.0, 5.0 } })
            {
                var dt = new DataTable();
                dt.Columns.Add("dqdm", typeof(string));
                dt.Columns.Add("levelnum", typeof(int));
                dt.Columns.Add("f01", typeof(double));
                for (int i = 0; i < values.Length; i++)
                    dt.Rows.Add("32010" + (i + 1), 3, values[i]);
                var sort = new SortDT(dt, 1, 0, 3);
                sort.Sort();
                var ranks = sort.GetDT().Rows.Cast<DataRow>().ToDictionary(r => (string)r["dqdm"], r => (int)r["f01sortpos"]);
                for (int i = 0; i < values.Length; i++)
                    Assert.Equal(values[i] == 5.0 ? 1 : 3, ranks["32010" + (i + 1)]);
            }
        }
    }
}
