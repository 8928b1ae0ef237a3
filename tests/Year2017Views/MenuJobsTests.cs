using System;
using System.Data;
using System.IO;
using System.Linq;
using AnnualReport.Tests.Year2017DA;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Jblrzt;
using Beldevo.Year_2017_Rep.IDAL;
using Beldevo.Year_2017_Rep.View.jblr;
using IxvoLia.JTableLib.Common;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using Xunit;

namespace AnnualReport.Tests.Year2017Views
{
    /// <summary>
    /// Menu items of the 2017 window on the files shipped beside the program (JTable/2017, ...) and an account set's
    /// database on MariaDB, through the classes the views call. The table context is process-wide: these run in the
    /// non-parallel collection.
    /// </summary>
    [Collection("IxvoLia data layer")]
    public class MenuJobsTests
    {
        private const string School = "3201000001X";

        private static void TablesOfTheMappings(Year2017Database db)
        {
            // The entry tables of every shipped mapping, as the account set's t0 scripts make them.
            foreach (ModelJTableMapping mapping in ReporterConfigratrue.ReadAllMapping(2017))
            {
                db.Run(ReporterConfigratrue.CreateDataTableSql(mapping, true));
            }
        }

        /// <summary>
        /// 基表录入与查询 (jblr): a school's report kind (by its category) lists tables whose mappings and template the
        /// table view loads; what the view saves through DataBaseDataAchieve (state, tables, the totals it updates
        /// after) is read back.
        /// </summary>
        [Fact]
        public void ASchoolsTablesAreSavedAndReadBack()
        {
            JTableContext.Instance.Year = 2017;
            ModelReporter reporter = ReporterConfigratrue.ReadReport(JTableContext.Instance.JTableReprotXMLPath()).Reporters
                .Find(r => r.Sign == IxvoLia.JTableLibUnity.ReporterHelper.SchoolOption("211"));
            JTableContext.Instance.ReporterSetting = reporter;
            Assert.Equal(reporter.Tables.Select(t => t.Sign), JTableContext.Instance.TempFile.Keys);
            Assert.All(JTableContext.Instance.TempFile.Values, t => Assert.NotEmpty(t.Key3));

            using (var db = new Year2017Database(DataBaseOptions.MySql))
            {
                TablesOfTheMappings(db);
                var ds = new DataSet();
                foreach (var table in JTableContext.Instance.TempFile.Values)
                {
                    DataTable data = table.Key2.Clone();
                    data.TableName = table.Key1.DataTableName;
                    ds.Tables.Add(data);
                }
                ds.Tables["j2_1"].Rows.Add(ds.Tables["j2_1"].NewRow().ItemArray);
                DataRow row = ds.Tables["j2_1"].Rows[0];
                row["dwdm"] = School; row["dqdm"] = "320100"; row["zxxcfxxlb"] = 0; row["j_sl_nmxss"] = 120L;
                var state = new ModelJTableDataState { DWDM = School, DQDM = "320100", State = 1, DataValid = 0, NullDescription = string.Empty, UpdateTime = DateTime.Now };

                var achieve = new DataBaseDataAchieve();
                string[] names = ds.Tables.Cast<DataTable>().Select(t => t.TableName).ToArray();
                Assert.True(achieve.Save(state, names, ds));

                Assert.Equal(120L, Convert.ToInt64(achieve.Achieve(new[] { "j2_1" }, School).Tables[0].Rows[0]["j_sl_nmxss"]));
                Assert.Equal(1, achieve.AchieveDataState(School).State);
            }
        }

        /// <summary>
        /// A school's save whose totals (AddCalculate1, run after the commit) fail, as on an account set holding the
        /// school's j2_1 but not the j1_2/j2_2 tables the totals update: the rows stay saved and the save reports false
        /// without throwing.
        /// </summary>
        [Fact]
        public void ASaveWhoseTotalsFailAfterTheCommitKeepsTheRows()
        {
            using (var db = new Year2017Database(DataBaseOptions.MySql))
            {
                db.Run("CREATE TABLE j2_1 (dwdm varchar(11), zxxcfxxlb smallint, j_sl_nmxss bigint);");
                var ds = new DataSet();
                DataTable table = ds.Tables.Add("j2_1");
                table.Columns.Add("dwdm"); table.Columns.Add("zxxcfxxlb", typeof(short)); table.Columns.Add("j_sl_nmxss", typeof(long));
                table.Rows.Add(School, (short)0, 120L);
                var state = new ModelJTableDataState { DWDM = School, DQDM = "320100", State = 1, DataValid = 0, NullDescription = string.Empty, UpdateTime = DateTime.Now };

                var achieve = new DataBaseDataAchieve();
                Assert.False(achieve.Save(state, new[] { "j2_1" }, ds));
                Assert.Equal(120L, Convert.ToInt64(achieve.Achieve(new[] { "j2_1" }, School).Tables[0].Rows[0]["j_sl_nmxss"]));
            }
        }

        /// <summary>
        /// BasicInfoWindow (基表录入状态), as it opens (regions, no data, no region chosen yet): the count and the page of
        /// regions whose own data state is missing; a region that has saved its tables is not listed.
        /// </summary>
        [Fact]
        public void TheEntryStateListsTheRegionsWithoutData()
        {
            using (var db = new Year2017Database(DataBaseOptions.MySql))
            {
                db.Run("INSERT INTO regioninfo (DQDM, DQMC, levelNum) VALUES ('320000', '江苏省', 1), ('320100', '南京市', 2), ('320200', '无锡市', 2);" +
                       "INSERT INTO jtable_data_state (DWDM, DQDM, State) VALUES ('320200', '320200', 1);");
                IDALJblrzt dal = DALResolver.Instance.Resolve<IDALJblrzt>();

                int count = dal.GetCount(string.Empty, true, 2);
                var page = dal.GetModelJbluztInfos(string.Empty, true, 2, 0, 500, "DQDM", "ASC");

                Assert.Equal(page.Count, count);
                Assert.Contains(page, r => r.AreaCode == "320100");
                Assert.DoesNotContain(page, r => r.AreaCode == "320200");
            }
        }

        /// <summary>
        /// The mode switch's mappings (GetAllMapping) are those of the report kind set last: a school's
        /// after a higher-education school's.
        /// </summary>
        [Fact]
        public void TheMappingsFollowTheReportKindSetLast()
        {
            JTableContext.Instance.Year = 2017;
            var reporters = ReporterConfigratrue.ReadReport(JTableContext.Instance.JTableReprotXMLPath()).Reporters;
            JTableContext.Instance.ReporterSetting = reporters.Find(r => r.Sign == IxvoLia.JTableLibUnity.ReporterHelper.SchoolOption("111"));
            JTableContext.Instance.GetAllMapping();
            ModelReporter school = reporters.Find(r => r.Sign == IxvoLia.JTableLibUnity.ReporterHelper.SchoolOption("211"));

            JTableContext.Instance.ReporterSetting = school;

            Assert.Equal(school.Tables.Select(t => t.Sign), JTableContext.Instance.GetAllMapping().Select(m => m.Sign));
        }

        /// <summary>
        /// 校验提示信息说明 (Jytsxxsm, the data-change list): a unit's change entries are listed by region, and the
        /// shipped reasons workbook (JTable/2017/Formula) offers reasons for the entry's table, indicator and change.
        /// </summary>
        [Fact]
        public void DataChangesAreListedWithTheReasonsOfTheirIndicator()
        {
            using (var db = new Year2017Database(DataBaseOptions.MySql))
            {
                db.Run("INSERT INTO schoolinfo (SchoolID, XXDM, XXMC, DQDM, XXLBDM) VALUES (1, '" + School + "', '南京小学', '320100', 211);" +
                       "INSERT INTO jblrdbvalidtip (DWDM, DQDM, JBDM, ZBDM, ZBMC, LastValue, CurrentValue, ZengJian, ChangeType) " +
                       "VALUES ('" + School + "', '320100', 'j2_1', 'j_sl_nmxss', '年末学生数', 100, 120, 2000, 1);");
                var dal = DALResolver.Instance.Resolve<Ijblrdbvalidtip>();

                var rows = dal.Selectjblrdbvalidtip("3201", "DQDM", true, 0, 500, string.Empty, null, null, null, null, "jblrdbvalidtip");
                var entry = Assert.Single(rows);

                DataTable reasons = GemBoxExcelHelper.ExportToDatatable(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JTable", "2017", "Formula", "setting_jbdbreason.xlsx"), 0);
                var offered = reasons.Rows.Cast<DataRow>()
                    .Where(r => r.Get<string>("table2017") == entry.JBDM && r.Get<string>("column2017") == entry.ZBDM && r.Get<string>("reason_type") == "增加")
                    .Select(r => r.Get<string>("reason"));
                Assert.Equal(new[] { "招生规模扩大", "其他" }, offered);
            }
        }
    }
}
