using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IxvoLia.JTableLibCollection;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Model;
using IxvoLia.Unity;
using Xunit;

namespace AnnualReport.Tests.Tables
{
    /// <summary>
    /// A combined school (九年制学校, category 414) as the IxvoLia JTableView saves it: its forms
    /// stand once for each category (its own, 413 初中 and 61 小学), and the table collection splits
    /// the filed figures into the other categories, by the program (mode 1) or from the figures
    /// filed by hand (mode 2). JTableCollection.Get, which lists those forms, names MessageBox in
    /// its body and so cannot run without the WPF runtime: the forms are laid out here as Get lays
    /// them out. The executors run on static fields, so the tests of this class run one after the
    /// other.
    /// </summary>
    [Collection("JTableSplit")]
    public class JTableCollectionSplitTests
    {
        private static readonly string[] Signs = { "j2_1", "j2_2", "j2_3", "j2_4" };

        private static readonly string[] StudentColumns =
        {
            "j_sl_ncgz", "j_sl_nmgz", "j_sl_nccz", "j_sl_nmcz", "j_sl_ncxx", "j_sl_nmxx",
            "j_sl_ncgzsbjd", "j_sl_nmgzsbjd", "j_sl_ncczsbjd", "j_sl_nmczsbjd", "j_sl_ncxxsbjd", "j_sl_nmxxsbjd", "j_sl_ncxss",
            "j_sl_ncgzjsxs", "j_sl_nmgzjsxs", "j_sl_ncczjsxs", "j_sl_nmczjsxs", "j_sl_ncxxjsxs", "j_sl_nmxxjsxs"
        };

        // Every cell an executor can name ($sign[row,column]$) has a data column sign_row_column.
        private static ModelJTableMapping Mapping(string sign)
        {
            var mapping = new ModelJTableMapping { Sign = sign, Name = sign, DataTableName = sign, Items = new List<ModelJTableMappingItem>() };
            for (int r = 1; r <= 120; r++)
            {
                for (int c = 1; c <= 8; c++)
                {
                    mapping.Items.Add(new ModelJTableMappingItem { DataColumnName = string.Format("{0}_{1}_{2}", sign, r, c), OrgPos = r + "," + c, DataOption = ReadWriteOptions.ReadWrite, DBType = "bigint" });
                }
            }
            if (sign == "j2_1")
            {
                foreach (string column in StudentColumns)
                {
                    mapping.Items.Add(new ModelJTableMappingItem { DataColumnName = column, DataOption = ReadWriteOptions.ReadWrite, DBType = "bigint" });
                }
            }
            return mapping;
        }

        private static JTableSetting School()
        {
            return new JTableSetting
            {
                DWDM = "110101000001", DWMC = "试验学校", DQDM = "110101", DQMC = "东城区",
                LSGXDM = 31, LSGXMC = "县级教育部门", XXLBDM = 414, XXLBMC = "九年制学校"
            };
        }

        private static ModelReporter Reporter()
        {
            var reporter = new ModelReporter { Sign = Reporters.XXLB, NeedZXXCF = "auto", Tables = new List<ModelReporterItem>() };
            foreach (string sign in Signs)
            {
                reporter.Tables.Add(new ModelReporterItem { Sign = sign, Name = sign, Name2 = sign, DataTableName = sign });
            }
            return reporter;
        }

        // One single-row table per form and category, as the view hands its sheets' data to Spliter.
        private static DataTable[] Tables(List<ModelJTableMapping> mappings)
        {
            var tables = new List<DataTable>();
            foreach (short xxlb in JTableZXXCFHelper.xxlbdmcf[414])
            {
                foreach (ModelJTableMapping mapping in mappings)
                {
                    DataTable table = ReporterConfigratrue.MappingToDatatable(mapping);
                    table.Columns.Add("zxxcfxxlb", typeof(short));
                    table.Columns.Add("reserved", typeof(short));
                    table.Columns.Add("gjcf", typeof(short));
                    table.Columns.Add("sourcedqdm", typeof(string));
                    table.Columns.Add("sourcelsgxdm", typeof(short));
                    DataRow row = table.NewRow();
                    foreach (DataColumn column in table.Columns)
                    {
                        if (column.DataType == typeof(long)) row[column] = 0L;
                    }
                    row["RecordID"] = 1;
                    row["zxxcfxxlb"] = xxlb;
                    row["reserved"] = (short)0;
                    row["gjcf"] = (short)0;
                    row["sourcedqdm"] = string.Empty;
                    row["sourcelsgxdm"] = (short)0;
                    table.Rows.Add(row);
                    tables.Add(table);
                }
            }
            return tables.ToArray();
        }

        private static DataTable Find(DataTable[] tables, string name, int xxlb)
        {
            return tables.Single(t => t.TableName == name && t.Achieve<int>(0, "zxxcfxxlb") == xxlb);
        }

        [Fact]
        public void AutomaticSplitComputesTheCategoriesFromTheFiledForm()
        {
            var collection = new JTableCollection();
            JTableSetting setting = School();
            ModelReporter reporter = Reporter();
            var state = new ModelJTableDataState { DWDM = setting.DWDM, ZXXCFMode = 1 };

            List<ModelJTableMapping> mappings = Signs.Select(Mapping).ToList();
            DataTable[] tables = Tables(mappings);
            DataTable filed = Find(tables, "j2_1", 414);
            // Junior and primary students at the start and end of the year: (100*8+100*4)/12 = 100 each.
            filed.SetRow(0, "j_sl_nccz", 100L); filed.SetRow(0, "j_sl_nmcz", 100L);
            filed.SetRow(0, "j_sl_ncxx", 100L); filed.SetRow(0, "j_sl_nmxx", 100L);
            filed.SetRow(0, "j2_1_1_1", 7L);      // moved whole to the junior category
            filed.SetRow(0, "j2_1_6_1", 2100L);   // split by headcount, a junior student weighing 11 to a primary one's 10
            filed.SetRow(0, "j2_1_8_1", 70L);     // row 8 (of which: row 10 junior, row 11 primary) takes ...
            filed.SetRow(0, "j2_1_10_1", 30L);    // ... the junior figure of row 10 ...
            filed.SetRow(0, "j2_1_11_1", 40L);    // ... and the primary figure of row 11

            Assert.True(collection.Spliter(reporter, setting, state, mappings, tables));

            DataTable junior = Find(tables, "j2_1", 413);
            DataTable primary = Find(tables, "j2_1", 61);
            Assert.Equal(7L, junior.Achieve<long>(0, "j2_1_1_1"));
            Assert.Equal(0L, primary.Achieve<long>(0, "j2_1_1_1"));
            Assert.Equal(1100L, junior.Achieve<long>(0, "j2_1_6_1"));
            Assert.Equal(1000L, primary.Achieve<long>(0, "j2_1_6_1"));
            Assert.Equal(30L, junior.Achieve<long>(0, "j2_1_8_1"));
            Assert.Equal(40L, primary.Achieve<long>(0, "j2_1_8_1"));
            // The filed form itself is left as filed, and the run's choices are kept on the state.
            Assert.Equal(2100L, filed.Achieve<long>(0, "j2_1_6_1"));
            Assert.Contains("\"zsf\":false", state.ZXXCFExtend);
        }

        [Fact]
        public void ManualSplitAddsTheFiguresFiledForEachCategory()
        {
            var collection = new JTableCollection();
            JTableSetting setting = School();
            ModelReporter reporter = Reporter();
            var state = new ModelJTableDataState { DWDM = setting.DWDM, ZXXCFMode = 2 };

            List<ModelJTableMapping> mappings = Signs.Select(Mapping).ToList();
            DataTable[] tables = Tables(mappings);
            Find(tables, "j2_3", 413).SetRow(0, "j2_3_5_2", 120L);
            Find(tables, "j2_3", 61).SetRow(0, "j2_3_5_2", 80L);
            Find(tables, "j2_1", 413).SetRow(0, "j_sl_ncxss", 300L);
            Find(tables, "j2_1", 61).SetRow(0, "j_sl_ncxss", 500L);

            Assert.True(collection.Spliter(reporter, setting, state, mappings, tables));

            DataTable school = Find(tables, "j2_3", 414);
            Assert.Equal(200L, school.Achieve<long>(0, "j2_3_5_2"));
            DataTable j21 = Find(tables, "j2_1", 414);
            Assert.Equal(300L, j21.Achieve<long>(0, "j_sl_nccz"));
            Assert.Equal(500L, j21.Achieve<long>(0, "j_sl_ncxx"));
            Assert.Equal(800L, j21.Achieve<long>(0, "j_sl_ncxss"));
        }

        [Fact]
        public void ManualSplitWithOnlyTheSchoolsOwnFormsWritesZeroForTheStructureCount()
        {
            // No form of the other categories is filed yet: the sums and the structure count are 0.
            ModelJTableMapping mapping = Mapping("j2_1");
            mapping.Items.Add(new ModelJTableMappingItem { DataColumnName = "j_sl_jgs", DataOption = ReadWriteOptions.ReadWrite, DBType = "bigint" });
            DataTable school = Find(Tables(new List<ModelJTableMapping> { mapping }), "j2_1", 414);
            school.SetRow(0, "j_sl_jgs", 3L);
            var state = new ModelJTableDataState { DWDM = School().DWDM, ZXXCFMode = 2 };

            Assert.True(new JTableCollection().Spliter(Reporter(), School(), state, new List<ModelJTableMapping> { mapping }, new[] { school }));
            Assert.Equal(0L, school.Achieve<long>(0, "j_sl_jgs"));
        }

        [Fact]
        public void BeldevoSplitMovesUnsplitRowsToTheNextCategoryWithStudents()
        {
            // The 2015 client's form (018 JTableView) splits j2_4 through the Beldevo copy of the
            // executors; its Spliter names MessageBox, so the j2_4 executor is run as Spliter sets it up.
            ModelJTableMapping mapping = Mapping("j2_4");
            DataTable[] tables = Tables(new List<ModelJTableMapping> { mapping });
            var executor = new Beldevo.JTableLibCollection.JTableZXXCFAutoExecutorJ2_4();
            executor.SetMapping(mapping);
            executor.SourceTable = Find(tables, "j2_4", 414);
            executor.ChildTables = new Dictionary<int, DataTable> { { 413, Find(tables, "j2_4", 413) }, { 61, Find(tables, "j2_4", 61) } };
            Beldevo.JTableLibCollection.JTableZXXCFAutoExecutor.Setting = School();
            // No junior students this year, 100 primary ones: rows 13 to 15 go whole to the junior
            // category, or to the next one with students.
            Beldevo.JTableLibCollection.JTableZXXCFAutoExecutor.NPJXSS = new Dictionary<int, double> { { 411, 0 }, { 413, 0 }, { 61, 100 } };
            executor.SourceTable.SetRow(0, "j2_4_13_1", 50L);

            executor.Split();

            Assert.Equal(0L, Find(tables, "j2_4", 413).Achieve<long>(0, "j2_4_13_1"));
            Assert.Equal(50L, Find(tables, "j2_4", 61).Achieve<long>(0, "j2_4_13_1"));
        }

        [Fact]
        public void SplitAgainstAFloorKeepsTheTotalWhenOtherCategoriesCoverOnlyPartOfTheShortfall()
        {
            // j2_3 splits row 10 of column 4 against its column 5 already split per category (the
            // floor). 210 is split by headcount; the primary category falls 100 short of its floor
            // of 200 and the junior one can give up only 60 of its 110 above its floor of 50.
            DataTable[] tables = Tables(new List<ModelJTableMapping> { Mapping("j2_3") });
            var executor = new JTableZXXCFAutoExecutorJ2_3();
            executor.SourceTable = Find(tables, "j2_3", 414);
            executor.ChildTables = new Dictionary<int, DataTable> { { 413, Find(tables, "j2_3", 413) }, { 61, Find(tables, "j2_3", 61) } };
            JTableZXXCFAutoExecutor.Setting = School();
            JTableZXXCFAutoExecutor.NPJXSS = new Dictionary<int, double> { { 411, 0 }, { 413, 100 }, { 61, 100 } };
            executor.SourceTable.SetRow(0, "j2_3_10_4", 210L);
            Find(tables, "j2_3", 413).SetRow(0, "j2_3_10_5", 50L);
            Find(tables, "j2_3", 61).SetRow(0, "j2_3_10_5", 200L);

            executor.SplitCellWithQiZhongAndChildren("j2_3_10_4", new[] { "j2_3_11_4" }, "j2_3_10_5", new[] { "j2_3_11_5" });

            long junior = Find(tables, "j2_3", 413).Achieve<long>(0, "j2_3_10_4");
            long primary = Find(tables, "j2_3", 61).Achieve<long>(0, "j2_3_10_4");
            Assert.Equal(50L, junior);
            Assert.Equal(210L, junior + primary);
        }

        [Fact]
        public void SplitKeepsRow100UnderRow99InEachCategory()
        {
            // j2_3 column 1 of rows 79, 80 and 99 is split 11 to 10 by headcount; row 100 takes
            // j2_3f row 97 (95, all primary) as its part and is held under row 99 per category.
            DataTable[] tables = Tables(new List<ModelJTableMapping> { Mapping("j2_3"), Mapping("j2_3f") });
            var executor = new JTableZXXCFAutoExecutorJ2_3();
            executor.SetMapping(Mapping("j2_3"));
            executor.SourceTable = Find(tables, "j2_3", 414);
            executor.ChildTables = new Dictionary<int, DataTable> { { 413, Find(tables, "j2_3", 413) }, { 61, Find(tables, "j2_3", 61) } };
            var f = new JTableZXXCFAutoExecutorJ2_3f();
            f.SetMapping(Mapping("j2_3f"));
            f.SourceTable = Find(tables, "j2_3f", 414);
            f.ChildTables = new Dictionary<int, DataTable> { { 413, Find(tables, "j2_3f", 413) }, { 61, Find(tables, "j2_3f", 61) } };
            JTableZXXCFAutoExecutor.Setting = School();
            JTableZXXCFAutoExecutor.NPJXSS = new Dictionary<int, double> { { 411, 0 }, { 413, 100 }, { 61, 100 } };
            JTableZXXCFAutoExecutor.WPJZGS = new Dictionary<int, double> { { 411, 0 }, { 413, 100 }, { 61, 100 } };
            JTableZXXCFAutoExecutor.ExtendshiYeFree = false;
            executor.SourceTable.SetRow(0, "j2_3_79_1", 210L);
            executor.SourceTable.SetRow(0, "j2_3_80_1", 105L);
            executor.SourceTable.SetRow(0, "j2_3_99_1", 210L);
            executor.SourceTable.SetRow(0, "j2_3_100_1", 200L);
            f.SourceTable.SetRow(0, "j2_3f_97_1", 95L);
            f.ChildTables[61].SetRow(0, "j2_3f_97_1", 95L);

            executor.Split(f);

            // Primary: 95 + 50 is over row 99's 100, so 45 goes to the junior category.
            Assert.Equal(100L, Find(tables, "j2_3", 413).Achieve<long>(0, "j2_3_100_1"));
            Assert.Equal(100L, Find(tables, "j2_3", 61).Achieve<long>(0, "j2_3_100_1"));
        }
    }
}
