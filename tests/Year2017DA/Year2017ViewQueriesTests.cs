using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Code;
using Beldevo.Year_2017_Rep.DataAccess.Fxbinfor;
using Beldevo.Year_2017_Rep.DataAccess.Fxbjy;
using Beldevo.Year_2017_Rep.DataAccess.GlbInfo;
using Beldevo.Year_2017_Rep.DataAccess.JTable;
using Beldevo.Year_2017_Rep.DataAccess.Ksxx;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Model.Enums;
using Xunit;

namespace AnnualReport.Tests.Year2017DA
{
    /// <summary>
    /// The queries of the 2017 data layer that the 2017 views (004) run: quick info, the
    /// base-year analysis import, the reason statistics export, the group data entry's totals
    /// and the code table export, on data made by each test.
    /// </summary>
    [Collection(Year2017DataLayerCollection.Name)]
    public class Year2017ViewQueriesTests
    {
        private const string Units =
            "INSERT INTO regioninfo (DQDM, DQMC, levelNum) VALUES ('320000', '江苏省', 0), ('320100', '南京市', 1), ('320102', '玄武区', 2), ('330100', '杭州市', 1);" +
            "INSERT INTO schoolinfo (SchoolID, XXDM, XXMC, DQDM, XXLBDM) VALUES (1, '3201000001', '南京小学', '320100', 211), " +
            "(2, '3201000002', '南京中学', '320100', 311), (3, '320100000A', '南京幼儿园', '320100', 211), (4, '3301000001', '杭州小学', '330100', 211);" +
            "CREATE TABLE j2_1 (dwdm varchar(11), dqdm varchar(9), xxlbdm smallint, zxxcfxxlb smallint, j_01 bigint, j_name varchar(20));" +
            "INSERT INTO j2_1 VALUES ('3201000001', '320100', 211, 0, 10, 'a'), ('3201000002', '320100', 311, 311, 20, 'b'), " +
            "('3201000002', '320100', 311, 321, 30, 'c'), ('320100000A', '320100', 211, 0, 40, 'd'), ('3301000001', '330100', 211, 0, 50, 'e');";

        /// <summary>
        /// Quick info (ksxx): a split school shows once, with the rows of its own category; the
        /// unit-code tail "数字" keeps codes that end in a digit.
        /// </summary>
        [Fact]
        public void QuickInfoListsTheSchoolsRowsOfTheirOwnCategory()
        {
            using (var db = new Year2017Database(DataBaseOptions.MySql))
            {
                db.Run(Units);
                DataTable rows = DALResolver.Instance.Resolve<IDALKsxx>().SelectXueXiao("j2_1", "32", null, null, null, new[] { "数字" }, null, null,
                    null, null, null, null, null, null, null, null, null, null, new[] { "dwdm", "j_01" }, null);
                Assert.Equal(new[] { "3201000001:10:南京小学", "3201000002:20:南京中学" },
                    rows.Rows.Cast<DataRow>().Select(r => r["dwdm"] + ":" + r["j_01"] + ":" + r["dwmc"]).OrderBy(s => s).ToArray());
            }
        }

        /// <summary>
        /// The group entry (jbdj) loads the totals of the units that have a data state: data
        /// cells summed, other readable cells their largest value, disabled cells left out; a
        /// split school counts with its own category's rows (on SQLite through the group
        /// registration: Year2017Views GroupRegistrationTests).
        /// </summary>
        [Fact]
        public void GroupEntryTotalsTheUnitsWithADataState()
        {
            using (var db = new Year2017Database(DataBaseOptions.MySql))
            {
                db.Run(Units + "INSERT INTO jtable_data_state (DWDM, DQDM, State) VALUES ('3201000001', '320100', 1), ('3201000002', '320100', 1), ('3301000001', '330100', 1);");
                var mapping = new ModelJTableMapping { DataTableName = "j2_1", Items = new List<ModelJTableMappingItem>
                {
                    new ModelJTableMappingItem { DataColumnName = "j_01", DBType = "bigint", DataOption = ReadWriteOptions.ReadWrite },
                    new ModelJTableMappingItem { DataColumnName = "j_name", DBType = "varchar(20)", DataOption = ReadWriteOptions.ReadOnly },
                    new ModelJTableMappingItem { DataColumnName = "dwdm", DBType = "varchar(11)" },
                } };
                IDALJTable tables = DALResolver.Instance.Resolve<IDALJTable>();

                DataTable all = tables.GetJTableByMapping(new[] { "32" }, null, null, null, false, new[] { mapping }).Tables["j2_1"];
                Assert.Equal(new[] { "j_01", "j_name" }, all.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
                Assert.Equal(30L, Convert.ToInt64(all.Rows[0]["j_01"]));
                Assert.Equal("b", all.Rows[0]["j_name"]);

                DataTable primary = tables.GetJTableByMapping(new[] { "32" }, null, new short[] { 211 }, null, false, new[] { mapping }).Tables["j2_1"];
                Assert.Equal(10L, Convert.ToInt64(primary.Rows[0]["j_01"]));
            }
        }

        /// <summary>
        /// The base-year analysis import (snfxb) writes last year's rows into this year's copy of
        /// the table: a region already there is updated, a new one inserted; a blank value is
        /// stored as missing (-999999).
        /// </summary>
        [Fact]
        public void LastYearsAnalysisRowsAreUpdatedOrInserted()
        {
            using (var db = new Year2017Database(DataBaseOptions.MySql))
            {
                db.Run("CREATE TABLE f1_sn (dqdm varchar(9), levelnum int, c1 double, c2 double, lsjbdm int);" +
                       "INSERT INTO f1_sn VALUES ('320100', 1, 1, 1, 1);");
                var rows = new DataTable();
                foreach (string column in new[] { "dqdm", "levelnum", "c1", "c2", "lsjbdm" })
                {
                    rows.Columns.Add(column, typeof(string));
                }
                rows.Rows.Add("320100", "1", "5", "", "1");
                rows.Rows.Add("320200", "1", "7", "8", "1");

                Assert.True(DALResolver.Instance.Resolve<IDALFxb>().InsertLastyear("f1_sn", rows, new Dictionary<string, string>()));
                DataTable saved = SqlHelper.DataBaseHelper.GetDataTable("SELECT dqdm, c1, c2 FROM f1_sn ORDER BY dqdm");
                Assert.Equal(new[] { "320100:5:-999999", "320200:7:8" }, saved.Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1] + ":" + r[2]).ToArray());
            }
        }

        /// <summary>
        /// The reason statistics export (fxbjy) takes the screen's filters: region, level, table,
        /// the listed change types, the largest change and whether the tip is in force.
        /// </summary>
        [Fact]
        public void ReasonStatisticsExportTakesTheScreensFilters()
        {
            using (var db = new Year2017Database(DataBaseOptions.MySql))
            {
                db.Run(Units + "CREATE TABLE fxbvalidtip (FXBDM varchar(50), FXBZB varchar(50), DQDM varchar(9), DQMC varchar(100), lastNum double, currentNum double, " +
                       "ZENGJIAN double, changType int, changReason varchar(500), changExplain varchar(1000), xuhao varchar(50), lsjbdm int, FXBName varchar(100), isValid int);" +
                       "INSERT INTO fxbvalidtip (FXBDM, FXBZB, DQDM, ZENGJIAN, changType, changReason, FXBName, isValid) VALUES " +
                       "('f1', 'z1', '320100', 5, 1, '扩招', '学校数', 1), ('f1', 'z2', '320100', -5, 2, '撤并', '学校数', 1), ('f1', 'z3', '320100', 0, 3, '', '学校数', 1), " +
                       "('f1', 'z1', '320100', 5, 1, '', '学校数', 0), ('f1', 'z1', '320102', 5, 1, '', '学校数', 1), ('f1', 'z1', '330100', 5, 1, '', '学校数', 1), " +
                       "('f2', 'z1', '320100', 5, 1, '', '学生数', 1);");

                DataTable rows = DALResolver.Instance.Resolve<IDALFxbjy>().GetReasonStatisticsDataTable("32", "学校数", changeType: "1,2", isShi: true, isValidate: 1);
                Assert.Equal(new[] { "z1", "z2" }, rows.Rows.Cast<DataRow>().Select(r => (string)r["FXBZB"]).OrderBy(s => s).ToArray());
                rows = DALResolver.Instance.Resolve<IDALFxbjy>().GetReasonStatisticsDataTable("32", "学校数", changeType: "1,2", isShi: true, maxZengJian: 0, isValidate: 1);
                Assert.Equal("z2", Assert.Single(rows.Rows.Cast<DataRow>())["FXBZB"]);
            }
        }

        /// <summary>
        /// The per-indicator check (fxbjy) of a region below the county, where no level box is
        /// set, lists the region's rows, of a school table those of its schooldif.
        /// </summary>
        [Fact]
        public void IndicatorCheckWithNoLevelListsTheRegionsRows()
        {
            using (var db = new Year2017Database(DataBaseOptions.MySql))
            {
                db.Run(Units + "CREATE TABLE fxbinfo (TableName varchar(50), TableNameEX varchar(50));" +
                       "INSERT INTO fxbinfo VALUES ('f1', 'F1'), ('f2', 'F211');" +
                       "CREATE TABLE f1 (dqdm varchar(9), levelnum int, lsjbdm int, f01 double, f02 double, f03 double);" +
                       "INSERT INTO f1 VALUES ('320102', 2, 1, 1, 2, 3), ('330100', 1, 1, 4, 5, 6);" +
                       "CREATE TABLE f2 (dqdm varchar(9), levelnum int, lsjbdm int, schooldif varchar(9), f01 double, f02 double, f03 double);" +
                       "INSERT INTO f2 VALUES ('320102', 2, 1, '211', 1, 2, 3), ('320102', 2, 1, '311', 4, 5, 6);" +
                       "CREATE TABLE fxbvalidtip (DQDM varchar(9), lsjbdm int, xuhao varchar(50), fxbdm varchar(50), changType int, changReason varchar(500), changExplain varchar(1000));");
                SqlHelper.DBMainName = db.Name;
                IDALFxbjy checks = DALResolver.Instance.Resolve<IDALFxbjy>();
                DataTable rows = checks.SelectDataByZhiBiao("f.f01", "f.f02", "f03", "f1", false, false, false, "320102", 3, 0, null, null, null);
                Assert.Equal(3d, Convert.ToDouble(Assert.Single(rows.Rows.Cast<DataRow>())["f03"]));
                rows = checks.SelectDataByZhiBiao("f.f01", "f.f02", "f03", "f211", false, false, false, "320102", 3, 0, null, null, null);
                Assert.Equal(3d, Convert.ToDouble(Assert.Single(rows.Rows.Cast<DataRow>())["f03"]));
            }
        }

        /// <summary>
        /// The summary's supplementary data (xzhz, table z2) keeps to the chosen schools, or the
        /// chosen school categories, as the summary's tables do, with the rows of the regions.
        /// </summary>
        [Fact]
        public void SupplementaryDataKeepsToTheChosenSchools()
        {
            using (var db = new Year2017Database(DataBaseOptions.MySql))
            {
                db.Run(Units + "CREATE TABLE z2_1 (dqdm varchar(9), dwdm varchar(11), xuhao int, lsjbdm int, levelnum int, z01 bigint, z02 bigint, z03 bigint, " +
                       "z04 bigint, z05 bigint, z06 bigint, z07 bigint, z08 bigint, z09 bigint);" +
                       "INSERT INTO z2_1 VALUES ('320100', '', 0, 0, 1, 3, 0, 0, 0, 0, 0, 0, 0, 0), ('320100', '3201000001', 0, 0, 4, 1, 0, 0, 0, 0, 0, 0, 0, 0), " +
                       "('320100', '3201000002', 0, 0, 4, 2, 0, 0, 0, 0, 0, 0, 0, 0);");
                IDALGlbInfo glb = DALResolver.Instance.Resolve<IDALGlbInfo>();

                DataTable rows = glb.GetXZHZBuChongZiLiao("z2_1", new[] { "3201" }, 0, "3201000001", null, 4, null, null, null, null, null, null);
                Assert.Equal(new long[] { 3, 1 }, rows.Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r["z01"])).ToArray());
                rows = glb.GetXZHZBuChongZiLiao("z2_1", new[] { "3201" }, 0, null, "311", 4, null, null, null, null, null, null);
                Assert.Equal(new long[] { 3, 2 }, rows.Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r["z01"])).ToArray());
            }
        }

        /// <summary>
        /// The code views' export reads a code table whole for a user of region "00" (the region
        /// filter: Year2017Views CodeExportTests); a code it does not know is refused.
        /// </summary>
        [Fact]
        public void CodeTablesAreReadWholeForAllRegionsAndAnUnknownCodeIsRefused()
        {
            using (var db = new Year2017Database(DataBaseOptions.MySql))
            {
                db.Run(Units);
                IDALCode codes = DALResolver.Instance.Resolve<IDALCode>();
                Assert.Equal(4, codes.GetCodeTable("XXDM", "00").Rows.Count);
                Assert.Throws<InvalidOperationException>(() => codes.GetCodeTable("ZBDM", "3201"));
            }
        }
    }
}
