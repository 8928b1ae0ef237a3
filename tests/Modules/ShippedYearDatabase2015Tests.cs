using System;
using AnnualReport.Tests.BeldevoBase;
using Beldevo.DataAccess;
using Beldevo.DataAccess.Faxx;
using Beldevo.DataAccess.Region;
using Beldevo.Module;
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
        private const string Server = "Data Source='127.0.0.1';password='annual';Port='3306';User Id='annual';charset='utf8';pooling=true;";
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
            var code = new CreateAccountDatabase();
            Assert.Null(BeldevoAccountDatabaseTests.RunToEnd(code, () => code.Begin(0, codeDb, "00", "00", 2015, DataBaseOptions.MySql, false)).Error);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Format(
                "INSERT INTO `{0}`.regioninfo (DQDM, DQMC, levelNum) VALUES ('320100', '南京市', 2), ('330100', '杭州市', 2);" +
                "INSERT INTO `{0}`.schoolinfo (SchoolID, XXDM, XXMC, DQDM) VALUES (1, '32010000001', '南京一中', '320100');", codeDb));

            var creator = new CreateAccountDatabase();
            Assert.Null(BeldevoAccountDatabaseTests.RunToEnd(creator, () => creator.Begin(1, yearDb, "320100", "320100", 2015, DataBaseOptions.MySql, true)).Error);

            Assert.Equal(9 + 18 + 6 + 3, creator.TotalStep); // 18: the entry tables of JTable/2015
            ConnectionManager.Instance.ChangeDataBase(yearDb);
            IDALRegion regions = DALResolver.Instance.Resolve<IDALRegion>();
            Assert.Equal("南京市", regions.Select("320100", false, "regioninfo", "").DQMC);
            Assert.Null(regions.Select("330100", false, "regioninfo", ""));
            Assert.Empty(DALResolver.Instance.Resolve<IDALFaxx>().SelectAll());
            Assert.Equal("32010000001", SqlHelper.DataBaseHelper.ExecuteScalar("SELECT GROUP_CONCAT(XXDM) FROM schoolinfo"));
        }
    }
}
