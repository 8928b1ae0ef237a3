/*
 * Each test gets a new SQLite data file in its own temporary folder. The constructor selects the
 * Sqlite engine and runs data.sql to create the tables. It then seeds one row in each of three
 * code tables. Dispose clears the connections and the helper and deletes the folder. The tests go
 * through the classes DALResolver binds for Sqlite. They cover region and school inserts and
 * lookups with joined names, the paged region search and the region marks, a unit's rows saved
 * with its state in one transaction, and UserContext reading the account's region and school
 * through its handlers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Cxfldm;
using IxvoLia.DataAccess.JTable;
using IxvoLia.DataAccess.JTableDataState;
using IxvoLia.DataAccess.Lsgxdm;
using IxvoLia.DataAccess.Region;
using IxvoLia.DataAccess.School;
using IxvoLia.DataAccess.Xxlbdm;
using IxvoLia.Model;
using IxvoLia.Model.Account;
using IxvoLia.Model.Enums;
using Xunit;

namespace AnnualReport.Tests.IxvoLiaDataAccess
{
    /// <summary>
    /// The SQLite data file as the simplified client uses it: the tables of sql/data.sql, written and
    /// read back through the classes DALResolver binds for Sqlite.
    /// </summary>
    [Collection("IxvoLia data layer")]
    public class SqliteDataLayerTests : IDisposable
    {
        /// <summary>
        /// A Guid in the folder name keeps each test instance's data file apart from the others.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "t_ixvolia_da_" + Guid.NewGuid().ToString("N"));

        public SqliteDataLayerTests()
        {
            Directory.CreateDirectory(folder);
            // New=True and FailIfMissing=false let SQLite create data.db3 when it is first opened.
            DataLayer.Use(DataBaseOptions.Sqlite, string.Format("Data Source={0};New=True;Pooling=true;FailIfMissing=false", Path.Combine(folder, "data.db3")));
            // Use must run first: it resets the helper, so DataBaseHelper here is the one built
            // for Sqlite and this connection string.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(DataLayer.Script("data.sql"));
            // The codes 10, 219 and 121 are the ones AddRegionAndSchool's school refers to, so
            // SelectDetail can join their names.
            SqlHelper.DataBaseHelper.ExecuteNonQuery("insert into lsgxdminfo values (10,'省级教育部门',''); insert into xxlbdminfo values (219,'小学'); insert into cxfldminfo values (121,'镇中心区');");
        }

        public void Dispose()
        {
            // The engine state is dropped before the folder is deleted, so the next test starts
            // without it.
            ConnectionManager.Instance.Clear();
            SqlHelper.DataBaseHelper = null;
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Inserts one region and one school under it, with no transaction and with the table names
        /// given explicitly.
        /// </summary>
        private static void AddRegionAndSchool()
        {
            IDALRegion regions = DALResolver.Instance.Resolve<IDALRegion>();
            Assert.True(regions.Insert(null, new ModelRegionInfo { DQDM = "320102", DQMC = "玄武区", levelNum = 3, Ver = 7, UpdateTime = new DateTime(2016, 9, 1) }, "regioninfo"));
            IDALSchool schools = DALResolver.Instance.Resolve<IDALSchool>();
            Assert.True(schools.Insert(null, new ModelSchoolInfo { XXDM = "32010200001", XXMC = "玄武小学", DQDM = "320102", DQDMAll = "320102", LSGXDM = 10, XXLBDM = 219, CXFLDM = 121, Ver = 3, UpdateTime = DateTime.Now }, "schoolinfo"));
        }

        [Fact]
        public void RegionsAndSchoolsAreSavedAndLookedUp()
        {
            AddRegionAndSchool();
            IDALRegion regions = DALResolver.Instance.Resolve<IDALRegion>();
            ModelRegionInfo region = regions.Select("320102");
            Assert.Equal("玄武区", region.DQMC);
            Assert.Equal(3, region.levelNum);
            Assert.Equal(7, region.Ver);
            Assert.Null(regions.Select("320199"));

            IDALSchool schools = DALResolver.Instance.Resolve<IDALSchool>();
            Assert.Equal("玄武小学", schools.Select("32010200001").XXMC);
            Assert.Null(schools.Select("32010200002"));
            // The detail joins the code tables for the names.
            ModelSchoolInfo detail = schools.SelectDetail("32010200001");
            Assert.Equal("玄武区", detail.DQMC);
            Assert.Equal("省级教育部门", detail.LSGXMC);
            Assert.Equal("小学", detail.XXLBMC);
            Assert.Equal("镇中心区", detail.CXFLMC);
            // The school lies under 320102, so searching by 3201 finds it and searching by 3202
            // finds nothing.
            Assert.Equal(new[] { "32010200001" }, schools.SelectAllDetailByDQDM("3201").Select(s => s.XXDM));
            Assert.Empty(schools.SelectAllDetailByDQDM("3202"));

            Assert.Equal("省级教育部门", DALResolver.Instance.Resolve<IDALLsgxdm>().Select(10).LSGXMC);
            Assert.Contains(DALResolver.Instance.Resolve<IDALCxfldm>().Select(), c => c.CXFLDM == 121);
            Assert.Equal("小学", DALResolver.Instance.Resolve<IDALXxlbdm>().Select(219).XXLBMC);
            Assert.Null(DALResolver.Instance.Resolve<IDALXxlbdm>().Select(311));
        }

        [Fact]
        public void ThePagedRegionSearchKeepsToTheDefaultRegionAndTheRegionMarksAreRead()
        {
            SqlHelper.DataBaseHelper.ExecuteNonQuery("insert into regioninfo (DQDM, DQMC, levelNum, PROV, CITY) values ('32','江苏省',0,'东部',null), ('3201','南京市',1,null,'省会'), ('3202','无锡市',1,null,null), ('320102','玄武区',2,null,null)");
            IDALRegion regions = DALResolver.Instance.Resolve<IDALRegion>();
            // Under the default region 3201 only its rows are listed, as Count counts them.
            var found = regions.SelectDQDMOrDQMCOrFirstCharStartWith("3201", "32", "", 0, 10, null, null, false, "regioninfo");
            // Of the four rows, 32 and 3202 fall outside 3201 and are left out; the result is
            // sorted because its order is not relied on.
            Assert.Equal(new[] { "3201", "320102" }, found.Select(r => r.DQDM).OrderBy(d => d));
            // Each listed region's mark of its level; a region without one is left out.
            DataTable marks = regions.SelectDQBS(new List<string> { "32", "3201", "3202" });
            // 32 has PROV 东部 and 3201 has CITY 省会, while 3202 has neither, so three regions give
            // two marks.
            Assert.Equal(new[] { "东部", "省会" }, marks.Rows.Cast<DataRow>().Select(r => r["dqbs"].ToString()).OrderBy(m => m));
        }

        [Fact]
        public void AUnitsEntryTablesAndTheirStateAreSavedInOneTransaction()
        {
            // The test creates its own j3_1 table to hold the unit's entry rows.
            SqlHelper.DataBaseHelper.ExecuteNonQuery("create table j3_1 (RecordID int, DWDM varchar(11), DQDM varchar(9), j_hj bigint)");
            IDALJTableDataState states = DALResolver.Instance.Resolve<IDALJTableDataState>();
            IDALJTable tables = DALResolver.Instance.Resolve<IDALJTable>();

            // As the simplified client's Save: the state row, then the unit's rows replaced.
            Func<long, bool> save = value =>
            {
                var data = new DataSet();
                DataTable table = data.Tables.Add("j3_1");
                table.Columns.Add("DWDM");
                table.Columns.Add("DQDM");
                table.Columns.Add("j_hj", typeof(long));
                table.Rows.Add("320102", "320102", value);
                using (ConnectionBase conn = ConnectionManager.Instance.Pop())
                {
                    if (conn.State != ConnectionState.Open)
                    {
                        conn.Open();
                    }
                    using (var trans = conn.BeginTransaction())
                    {
                        bool ok = states.AddOrUpdate(trans, new ModelJTableDataState { DWDM = "320102", DQDM = "320102", DWOption = 1, State = 1, UpdateTime = DateTime.Now });
                        tables.Delete(trans, new[] { "j3_1" }, "320102");
                        // &= does not short-circuit, so Add runs even when AddOrUpdate reported
                        // false; the transaction is committed either way.
                        ok &= tables.Add(trans, data);
                        trans.Commit();
                        return ok;
                    }
                }
            };
            Assert.True(save(1200));
            // The second save deletes the first save's row before adding its own, so one row
            // holding 3400 remains.
            Assert.True(save(3400));

            DataTable saved = tables.Select(new[] { "j3_1" }, "320102").Tables["j3_1"];
            Assert.Single(saved.Rows);
            Assert.Equal(3400L, saved.Rows[0]["j_hj"]);
            // Another unit's selection comes back with the j3_1 table but no rows.
            Assert.Empty(tables.Select(new[] { "j3_1" }, "320103").Tables["j3_1"].Rows);
            Assert.Equal(1, states.Select("320102").Single().State);

            // UpdateVaildInfo changes the state of a unit that has a state row and returns false
            // for a unit that has none.
            Assert.True(states.UpdateVaildInfo("320102", 2, 1));
            Assert.Equal(2, states.Select("320102").Single().State);
            Assert.False(states.UpdateVaildInfo("320103", 2, 1));
        }

        [Fact]
        public void TheUserContextTakesTheAccountsRegionAndSchoolFromTheDataLayer()
        {
            // The region and school must exist before the handlers can look them up.
            AddRegionAndSchool();
            UserContext context = UserContext.Instance;
            // setting.ini beside the program: none here, so no settings.
            Assert.Null(context.AppSetting["packagepath"]);

            // As the simplified client's main window joins them.
            Func<ModelAccountInfo, ModelRegionInfo> region = a => DALResolver.Instance.Resolve<IDALRegion>().Select(a.DQDM, false, "regioninfo", "");
            Func<ModelAccountInfo, ModelSchoolInfo> school = a => DALResolver.Instance.Resolve<IDALSchool>().Select(a.DWDM, false, "", "schoolinfo");
            context.OnAccountGetRegionInfoHandler += region;
            context.OnAccountGetSchoolInfoHandler += school;
            try
            {
                context.SetDataBaseOption(DataBaseOptions.Sqlite);
                // Each account is followed by SetCurrentYear before AccountRegionInfo and
                // AccountSchoolInfo are read.
                context.Account = new ModelAccountInfo { Type = EnumUserRoleType.학교, DQDM = "320102", DWDM = "32010200001" };
                context.SetCurrentYear(2016);
                Assert.Equal("玄武区", context.AccountRegionInfo.DQMC);
                Assert.Equal("玄武小学", context.AccountSchoolInfo.XXMC);

                // A region account gets no school; an unknown region is not found.
                context.Account = new ModelAccountInfo { Type = 1, DQDM = "320199", DWDM = "320199" };
                context.SetCurrentYear(2016);
                Assert.Null(context.AccountRegionInfo);
                Assert.Null(context.AccountSchoolInfo);
            }
            finally
            {
                // UserContext.Instance is shared across tests, so the handlers are removed and the
                // account is reset even when an assertion fails.
                context.OnAccountGetRegionInfoHandler -= region;
                context.OnAccountGetSchoolInfoHandler -= school;
                context.Account = null;
            }
        }
    }
}
