using System;
using System.Linq;
using AnnualReport.Tests.BeldevoBase;
using Beldevo.DataAccess;
using Beldevo.DataAccess.Account;
using Beldevo.Module.nfsjbgl;
using IxvoLia.Model.Account;
using IxvoLia.Model.Enums;
using MySql.Data.MySqlClient;
using Xunit;

namespace AnnualReport.Tests.Modules
{
    /// <summary>
    /// The 2015 edition's year data management (年份数据管理, Beldevo.Module.nfsjbgl) on MariaDB: the
    /// view reads the account's year list into NfsjbglViewModel, adds a year row after its
    /// database is made, switches the year in use with ToggleCommand and deletes a year row.
    /// </summary>
    [Collection(BeldevoDataLayerCollection.Name)]
    public class BeldevoYearDataTests : IDisposable
    {
        private const string Server = "Data Source='127.0.0.1';password='annual';Port='3306';User Id='annual';charset='utf8';pooling=true;";
        private readonly string db = "t_modules_nf_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        private readonly string accountDbName = SqlHelper.DBAccountName;

        public BeldevoYearDataTests()
        {
            Run(string.Format("CREATE DATABASE `{0}` DEFAULT CHARACTER SET utf8; USE `{0}`; CREATE TABLE accountinfodbs (AccountID int NOT NULL, Year int NOT NULL, DBName varchar(64), Selected smallint, PRIMARY KEY (AccountID, Year));", db));
            SqlHelper.DataBaseHelper = null;
            ConnectionManager.Instance.SetDataBaseOption(DataBaseOptions.MySql);
            DALResolver.Instance.SetDataBaseOption(DataBaseOptions.MySql);
            ConnectionManager.Instance.SetConnectionString("Database='mysql';" + Server);
            SqlHelper.DBAccountName = db;
        }

        public void Dispose()
        {
            ConnectionManager.Instance.Clear();
            SqlHelper.DataBaseHelper = null;
            SqlHelper.DBAccountName = accountDbName;
            Run(string.Format("DROP DATABASE IF EXISTS `{0}`;", db));
        }

        private static void Run(string sql)
        {
            using (var connection = new MySqlConnection("Database='mysql';" + Server))
            {
                connection.Open();
                new MySqlCommand(sql, connection).ExecuteNonQuery();
            }
        }

        private string Selection(IAccountdbsDAL dal)
        {
            return string.Join(",", dal.Select(7).OrderBy(y => y.Year).Select(y => y.Year + "=" + y.Selected));
        }

        [Fact]
        public void YearsAreListedAddedSwitchedAndRemoved()
        {
            var dal = DALResolver.Instance.Resolve<IAccountdbsDAL>();
            // The first year of account 7, and a year added as the Add dialog adds it.
            dal.InsertOrUpdate(new ModelAccountInfodbs { AccountID = 7, Year = 2015, DBName = "jyjf2_7_320100_2015", Selected = 1 });
            dal.InsertOrUpdate(new ModelAccountInfodbs { AccountID = 7, Year = 2016, DBName = "jyjf2_7_320100_2016", Selected = 0 });
            var viewModel = new NfsjbglViewModel { AccountDBS = dal.Select(7) };
            ModelAccountInfodbs changed = null;
            viewModel.OnNFChangedHandler += m => changed = m;
            var year2016 = viewModel.AccountDBS.Single(y => y.Year == 2016);

            // Turning 2016 on turns 2015 off and tells the main window.
            viewModel.ToggleCommand.Execute(year2016);
            Assert.Equal("2015=0,2016=1", Selection(dal));
            Assert.Same(year2016, changed);

            // Turning the year in use off falls back to the first year of the list and tells the main window.
            changed = null;
            viewModel.ToggleCommand.Execute(year2016);
            Assert.Equal("2015=1,2016=0", Selection(dal));
            Assert.Same(viewModel.AccountDBS.Single(y => y.Year == 2015), changed);

            // Del removes the selected year's row.
            Assert.True(dal.Delete(year2016));
            Assert.Equal("2015=1", Selection(dal));
        }
    }
}
