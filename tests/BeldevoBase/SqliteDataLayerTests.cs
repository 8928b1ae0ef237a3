using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Beldevo.DataAccess;
using Beldevo.DataAccess.Cxfldm;
using Beldevo.DataAccess.JTable;
using Beldevo.DataAccess.JTableDataState;
using Beldevo.DataAccess.Lsgxdm;
using Beldevo.DataAccess.Region;
using Beldevo.DataAccess.School;
using Beldevo.DataAccess.ValidTip;
using Beldevo.DataAccess.Xxlbdm;
using Beldevo.Model._2015;
using ModelJTableDataState = IxvoLia.Model.ModelJTableDataState;
using Xunit;

namespace AnnualReport.Tests.BeldevoBase
{
    /// <summary>
    /// The SQLite data layer of the 2015 edition as the simplified client and the 2015 views reach
    /// it: DALResolver on data.db3, after the App's start-up.
    /// </summary>
    [Collection(BeldevoDataLayerCollection.Name)]
    public class SqliteDataLayerTests
    {
        /// <summary>
        /// A row each of codes the lists shipped in data.db3 do not hold.
        /// </summary>
        private static void AddCodes()
        {
            SqlHelper.DataBaseHelper.ExecuteNonQuery("insert into lsgxdminfo values (50, '县级教育部门'); insert into xxlbdminfo values (311, '小学'); insert into cxfldminfo values (121, '镇中心区');");
        }

        private static ModelRegionInfo Region(string dqdm, string dqmc, short levelNum)
        {
            return new ModelRegionInfo { DQDM = dqdm, DQMC = dqmc, DQMCSZM = "X", levelNum = levelNum, Ver = 1, Updater = "t", UpdateTime = new DateTime(2015, 9, 1) };
        }

        [Fact]
        public void UnitCodesLoadedAsPackageHelperDoesAreReadBackWithTheirNames()
        {
            using (var app = new SimplifiedAppStart())
            {
                app.CreateDataDb3();
                AddCodes();

                IDALRegion regionDAL = DALResolver.Instance.Resolve<IDALRegion>();
                IDALSchool schoolDAL = DALResolver.Instance.Resolve<IDALSchool>();
                Assert.True(regionDAL.Insert(null, Region("320100", "南京市", 1), "regioninfo", ""));
                var school = new ModelSchoolInfo { XXDM = "3201000001", XXMC = "南京市第一小学", XXMCSZM = "NJSDYXX", DQDM = "320100", LSGXDM = 50, XXLBDM = 311, CXFLDM = 121, JGS = 1, ZXXXXDM = "3201000001", Ver = 7, Updater = "t", UpdateTime = new DateTime(2015, 9, 1, 8, 30, 0) };
                Assert.True(schoolDAL.Insert(null, school, "schoolinfo", ""));

                // The package's version is compared with the stored one.
                ModelSchoolInfo stored = schoolDAL.Select("3201000001", false, "", "schoolinfo");
                Assert.Equal(7, stored.Ver);
                Assert.Equal("南京市第一小学", stored.XXMC);
                Assert.Equal(new DateTime(2015, 9, 1, 8, 30, 0), stored.UpdateTime);

                var schools = schoolDAL.SelectSchool(null, string.Empty, string.Empty, null, null, null, 0, int.MaxValue, string.Empty, string.Empty, false, string.Empty);
                ModelSchoolInfo listed = Assert.Single(schools);
                Assert.Equal(new[] { "南京市", "县级教育部门", "小学", "镇中心区" }, new[] { listed.DQMC, listed.LSGXMC, listed.XXLBMC, listed.CXFLMC });
                Assert.Equal(listed.XXDM, listed.ZXXXXDM);

                // The region, keyword and code filters of the school lists.
                Assert.Equal(1, schoolDAL.Count(new[] { "3201" }, "第一", null, new short[] { 50 }, new short[] { 211, 311 }, null, false));
                Assert.Equal(0, schoolDAL.Count(new[] { "3202" }, null, null, null, null, null, false));
                Assert.Equal(0, schoolDAL.Count(null, "o'clock", null, null, null, null, false));
                // The region code or name searched in the school picker narrows the total as it narrows the page.
                Assert.Equal(1, schoolDAL.Count(null, null, null, null, null, null, false, "南京"));
                Assert.Equal(0, schoolDAL.Count(null, null, null, null, null, null, false, "3202"));

                Assert.Equal("南京市", regionDAL.Select("320100", false, "regioninfo", "").DQMC);
                Assert.Equal(1, regionDAL.GetLevelNum("320100"));
                Assert.Equal("县级教育部门", DALResolver.Instance.Resolve<IDALLsgxdm>().Select(50).LSGXMC);
                Assert.Equal("小学", DALResolver.Instance.Resolve<IDALXxlbdm>().Select(311).XXLBMC);
                Assert.Equal("镇中心区", DALResolver.Instance.Resolve<IDALCxfldm>().Select(121).CXFLMC);

                // A code that is not there: null, as SqliteDataAchieve and PackageHelper expect.
                Assert.Null(schoolDAL.Select("3201000002", false, "", "schoolinfo"));
                Assert.Null(regionDAL.Select("320200", false, "regioninfo", ""));
                Assert.Equal(-2, regionDAL.GetLevelNum("320200"));
                Assert.Null(DALResolver.Instance.Resolve<IDALLsgxdm>().Select(99));
            }
        }

        /// <summary>
        /// SqliteDataAchieve.Save: the unit's state upserted, its old rows deleted and the new ones
        /// inserted, on one pooled connection in one transaction; read back as AchieveDataState and
        /// Achieve read them. DeleteDataStateVaildTipWithJTable clears all of it.
        /// </summary>
        [Fact]
        public void AUnitsStateAndTableDataAreSavedInOneTransactionAndReadBack()
        {
            using (var app = new SimplifiedAppStart())
            {
                app.CreateDataDb3();
                // A report table as the report configuration lays it out.
                SqlHelper.DataBaseHelper.ExecuteNonQuery("create table j1_1 (RecordID int, DWDM varchar(11), DQDM varchar(9), j_sl_jgs bigint);");
                IDALJTableDataState stateDAL = DALResolver.Instance.Resolve<IDALJTableDataState>();
                IDALJTable tableDAL = DALResolver.Instance.Resolve<IDALJTable>();
                string[] tables = { "j1_1" };

                Assert.Empty(stateDAL.Select("3201000001"));
                Assert.True(UnitData.Save(UnitData.State("3201000001", 0), tables, UnitData.J1_1("3201000001", 12)));
                Assert.True(UnitData.Save(UnitData.State("3201000001", 1), tables, UnitData.J1_1("3201000001", 15)));

                // One state row per unit: the second save replaced the first.
                ModelJTableDataState state = Assert.Single(stateDAL.Select("3201000001"));
                Assert.Equal(1, state.State);
                Assert.Equal("张三", state.TBR);
                DataSet data = tableDAL.Select(tables, "3201000001");
                DataRow row = Assert.Single(data.Tables["j1_1"].Rows.Cast<DataRow>());
                Assert.Equal(15L, row["j_sl_jgs"]);

                // A save that fails half-way leaves the unit as it was: state and rows roll back.
                DataSet wrong = UnitData.J1_1("3201000001", 20);
                wrong.Tables[0].Columns.Add("j_unknown", typeof(long));
                Assert.ThrowsAny<Exception>(() => UnitData.Save(UnitData.State("3201000001", 0), tables, wrong));
                Assert.Equal(1, stateDAL.Select("3201000001")[0].State);
                Assert.Equal(15L, tableDAL.Select(tables, "3201000001").Tables[0].Rows[0]["j_sl_jgs"]);

                Assert.True(stateDAL.UpdateVaildInfo("3201000001", 2, 1));
                Assert.Equal(2, stateDAL.Select("3201000001")[0].State);
                Assert.False(stateDAL.UpdateVaildInfo("3201000002", 2, 1));

                Assert.True(UnitData.DeleteDataStateVaildTipWithJTable(tables, "3201000001"));
                Assert.Empty(stateDAL.Select("3201000001"));
                Assert.Equal(0, tableDAL.Select(tables, "3201000001").Tables[0].Rows.Count);
            }
        }

        /// <summary>
        /// A unit's failed checks saved in data.db3, then listed a page at a time (the LIMIT that
        /// SqlStringHelper adds on SQLite as on MySQL).
        /// </summary>
        [Fact]
        public void AUnitsTipsAreSavedAndListedByPage()
        {
            using (var app = new SimplifiedAppStart())
            {
                app.CreateDataDb3();
                IDALValidTip tipDAL = DALResolver.Instance.Resolve<IDALValidTip>();
                Assert.False(tipDAL.UpdateModelValidtipList(new List<IxvoLia.Model.ModelValidtip>
                {
                    new IxvoLia.Model.ModelValidtip { DWDM = "3201000001", FormulaID = "1", Formula = "j_sl_jgs>0", TipContent = "", Check = false },
                    new IxvoLia.Model.ModelValidtip { DWDM = "3201000001", FormulaID = "2", Formula = "j_sl_bjs>0", TipContent = "", Check = false },
                }));

                Assert.Equal("2", Assert.Single(tipDAL.Select("3201000001", "FormulaID", false, 0, 1)).FormulaID);
                Assert.Equal(2, tipDAL.Select("3201000001", "FormulaID", true, 0, 10).Count);
            }
        }

        /// <summary>
        /// ArchiveHelpser.GetModelRegionInfoList and JTableExport read a region's children through
        /// SelectAllList between two levels; for the whole country (its own row at level -1) both
        /// bounds hold too.
        /// </summary>
        [Fact]
        public void TheCountrysRegionListStopsAtTheLevelAsked()
        {
            using (var app = new SimplifiedAppStart())
            {
                app.CreateDataDb3();
                IDALRegion regionDAL = DALResolver.Instance.Resolve<IDALRegion>();
                Assert.True(regionDAL.Insert(null, Region("00", "全国", -1), "regioninfo", ""));
                Assert.True(regionDAL.Insert(null, Region("32", "江苏省", 0), "regioninfo", ""));
                Assert.True(regionDAL.Insert(null, Region("3201", "南京市", 1), "regioninfo", ""));
                Assert.True(regionDAL.Insert(null, Region("320115", "江宁区", 2), "regioninfo", ""));

                DataTable provinces = regionDAL.SelectAllList("00", 0, 0);
                Assert.Equal(new[] { "32" }, provinces.Rows.Cast<DataRow>().Select(r => r["DQDM"].ToString()).ToArray());
                Assert.Equal(2, regionDAL.SelectAllList("00", 0, 1).Rows.Count);
                Assert.Equal("3201", regionDAL.SelectAllList("00", 1, 1).Rows.Cast<DataRow>().Single()["DQDM"]);
            }
        }

        /// <summary>
        /// The region picker's first-letter box narrows the page and its count alike, also with
        /// no code or name typed.
        /// </summary>
        [Fact]
        public void TheFirstLettersNarrowTheRegionListAndItsCount()
        {
            using (var app = new SimplifiedAppStart())
            {
                app.CreateDataDb3();
                IDALRegion regionDAL = DALResolver.Instance.Resolve<IDALRegion>();
                ModelRegionInfo nanjing = Region("3201", "南京市", 1);
                nanjing.DQMCSZM = "NJS";
                ModelRegionInfo suzhou = Region("3205", "苏州市", 1);
                suzhou.DQMCSZM = "SZS";
                Assert.True(regionDAL.Insert(null, nanjing, "regioninfo", ""));
                Assert.True(regionDAL.Insert(null, suzhou, "regioninfo", ""));

                var page = regionDAL.SelectDQDMOrDQMCOrFirstCharStartWith("32", string.Empty, "NJ", 0, 10, "DQDM", "asc", false, "RegionInfo");
                Assert.Equal("3201", Assert.Single(page).DQDM);
                Assert.Equal(1, regionDAL.Count("32", string.Empty, "NJ", false, "RegionInfo"));
                Assert.Equal(1, regionDAL.Count("32", "苏州", "SZ", false, "RegionInfo"));
            }
        }
    }
}
