using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AnnualReport.Tests.BeldevoBase;
using Beldevo.Configuration;
using Beldevo.DataAccess;
using Beldevo.DataAccess.Faxx;
using Beldevo.DataAccess.JTable;
using Beldevo.DataAccess.Ksxx;
using Beldevo.DataAccess.Region;
using Beldevo.Module;
using Beldevo.Module2015.jbdj;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Model.Account;
using IxvoLia.Model.Enums;
using MySql.Data.MySqlClient;
using Xunit;

namespace AnnualReport.Tests.Modules
{
    /// <summary>
    /// The 2015 year database of an account set made by 022's CreateAccountDatabase from the
    /// DB/MySql/2015 packages shipped beside the program, then read as the 2015 views read it.
    /// </summary>
    [Collection(BeldevoDataLayerCollection.Name)]
    public class ShippedYearDatabase2015Tests : IDisposable
    {
        // 快速信息's queries number their rows with a user variable (@rownum): the program's connection allows them.
        private const string Server = "Data Source='127.0.0.1';password='annual';Port='3306';User Id='annual';charset='utf8';pooling=true;Allow User Variables=True;";
        private readonly string codeDb = "t_modules_sy15c_" + Guid.NewGuid().ToString("N").Substring(0, 10);
        private readonly string yearDb = "t_modules_sy15y_" + Guid.NewGuid().ToString("N").Substring(0, 10);
        private readonly string codeName = SqlHelper.DBCodeName;

        public ShippedYearDatabase2015Tests()
        {
            SqlHelper.DataBaseHelper = null;
            ConnectionManager.Instance.SetDataBaseOption(DataBaseOptions.MySql);
            DALResolver.Instance.SetDataBaseOption(DataBaseOptions.MySql);
            ConnectionManager.Instance.SetConnectionString("Database='mysql';" + Server);
            SqlHelper.DBCodeName = codeDb;
        }

        public void Dispose()
        {
            UserContext.Instance.Account = null;
            ConnectionManager.Instance.Clear();
            SqlHelper.DataBaseHelper = null;
            SqlHelper.DBCodeName = codeName;
            SqlHelper.DBMainName = string.Empty;
            SqlHelper.DBDataName = string.Empty;
            using (var connection = new MySqlConnection("Database='mysql';" + Server))
            {
                connection.Open();
                new MySqlCommand(string.Format("DROP DATABASE IF EXISTS `{0}`; DROP DATABASE IF EXISTS `{1}`;", codeDb, yearDb), connection).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// A department's set (type 1) loads t0 and t1; its regions and schools are copied from the
        /// code database (here one made of the same t0 tables). The region the entry tree reads and
        /// the summary plans (t1) come back through 013's data layer.
        /// </summary>
        [Fact]
        public void ADepartmentsYearDatabaseIsMadeFromTheShippedPackages()
        {
            var creator = MakeYearDatabase();

            Assert.Equal(9 + 18 + 6 + 3, creator.TotalStep); // 18: the entry tables of JTable/2015
            IDALRegion regions = DALResolver.Instance.Resolve<IDALRegion>();
            Assert.Equal("南京市", regions.Select("320100", false, "regioninfo", "").DQMC);
            Assert.Null(regions.Select("330100", false, "regioninfo", ""));
            Assert.Empty(DALResolver.Instance.Resolve<IDALFaxx>().SelectAll());
            Assert.Equal("32010000001", SqlHelper.DataBaseHelper.ExecuteScalar("SELECT GROUP_CONCAT(XXDM) FROM schoolinfo"));
        }

        /// <summary>
        /// The entry tables of t0 (one per JTable/2015 mapping) carry the unit columns the 2015 views read from them:
        /// 快速信息's school rows (IDALKsxx), the base-table overlay that 报表打印 prints (JBDJJTableDataAchieve) and
        /// DBF数据导出's statements of a base table (CreateDBFSelectSql of the mapping, run as the export runs them).
        /// </summary>
        [Fact]
        public void TheEntryTablesCarryTheUnitColumnsTheViewsRead()
        {
            MakeYearDatabase();
            Func<ModelAccountInfo, Beldevo.Model._2015.ModelRegionInfo> region = a => DALResolver.Instance.Resolve<IDALRegion>().Select(a.DQDM, false, "regioninfo", "");
            UserContext.Instance.OnAccountGetRegionInfoHandler += region;
            UserContext.Instance.Account = new ModelAccountInfo { Type = 1, DQDM = "320100", DWDM = "320100" };
            UserContext.Instance.SetCurrentYear(2015);
            UserContext.Instance.OnAccountGetRegionInfoHandler -= region;
            foreach (var mapping in ReporterConfigratrue.ReadAllMapping(2015))
            {
                SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, "SELECT lsgxdm, xxlbdm, cxfldm, zxxcfxxlb, gjcf, reserved, sourcedqdm, sourcelsgxdm, zxxcfmode, zxxcfextend FROM " + mapping.DataTableName, null);
            }
            SqlHelper.DataBaseHelper.ExecuteNonQuery("INSERT INTO j2_1 (DWDM, DQDM, lsgxdm, xxlbdm, cxfldm, zxxcfxxlb, gjcf, reserved, j_sl_jgs) VALUES ('32010000001', '320100', 50, 211, 121, 0, 0, 0, 12);" +
                "INSERT INTO jtable_data_state (DWDM, DWOption, DQDM, State, DataValid, ZXXCFMode) VALUES ('32010000001', 0, '320100', 1, 1, 0);");

            DataRow quick = Assert.Single(DALResolver.Instance.Resolve<IDALKsxx>().SelectXueXiao("j2_1", "3201", null, new[] { "211" }).Rows.Cast<DataRow>());
            Assert.Equal("南京一中", quick["dwmc"]);
            var reporter = new ModelReporter { Tables = new List<ModelReporterItem> { new ModelReporterItem { Sign = "j2_1", DataTableName = "j2_1" } } };
            var overlay = new JBDJJTableDataAchieve(Beldevo.Model.Enums.UserTypeDetailEnum.其它, reporter, new[] { "3201" }, new[] { "南京市" }, null, null, new short[] { 50 }, null, new short[] { 211 }, null, false);
            Assert.Equal(12L, Convert.ToInt64(Assert.Single(overlay.Achieve(new[] { "j2_1" }, "3201").Tables["j2_1"].Rows.Cast<DataRow>())["j_sl_jgs"]));
            var dbf = Assert.Single(ReporterConfigratrue.CreateDBFSelectSql(ReporterConfigratrue.GetMapping(2015, "j2_1")));
            DataRow record = Assert.Single(DALResolver.Instance.Resolve<IDALJTable>().SelectTableInfo(dbf.Key2).Rows.Cast<DataRow>());
            Assert.Equal(new object[] { 211, 12 }, new object[] { Convert.ToInt32(record["XXLBDM"]), Convert.ToInt32(record["JGS"]) });
        }

        /// <summary>
        /// The year database of a department's set (type 1) of 320100, its regions and schools copied from a code
        /// database made of the same t0 tables.
        /// </summary>
        private CreateAccountDatabase MakeYearDatabase()
        {
            var code = new CreateAccountDatabase();
            Assert.Null(BeldevoAccountDatabaseTests.RunToEnd(code, () => code.Begin(0, codeDb, "00", "00", 2015, DataBaseOptions.MySql, false)).Error);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Format(
                "INSERT INTO `{0}`.regioninfo (DQDM, DQMC, levelNum) VALUES ('320100', '南京市', 2), ('330100', '杭州市', 2);" +
                "INSERT INTO `{0}`.schoolinfo (SchoolID, XXDM, XXMC, DQDM, LSGXDM, XXLBDM) VALUES (1, '32010000001', '南京一中', '320100', 50, 211);", codeDb));

            var creator = new CreateAccountDatabase();
            Assert.Null(BeldevoAccountDatabaseTests.RunToEnd(creator, () => creator.Begin(1, yearDb, "320100", "320100", 2015, DataBaseOptions.MySql, true)).Error);
            ConnectionManager.Instance.ChangeDataBase(yearDb);
            return creator;
        }
    }
}
