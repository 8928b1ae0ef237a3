/*
 * Integration tests run the MySQL data layer against a local MariaDB server. Each test instance
 * gets its own freshly named database holding the account, code, state and report tables. The
 * constructor points the process-wide ConnectionManager, DALResolver and SqlHelper at that
 * database. Dispose clears the pooled connections, restores the SqlHelper names and drops the
 * database and its "_2015" year database. Run uses its own connection to the mysql database, apart
 * from the data layer, to build, drop and inspect server state. Because the singletons are shared,
 * the class belongs to the collection whose tests run one after another.
 */
using System;
using System.Data;
using System.Linq;
using Beldevo.DataAccess;
using Beldevo.DataAccess.Account;
using Beldevo.DataAccess.JTable;
using Beldevo.DataAccess.JTableDataState;
using Beldevo.DataAccess.Lsgxdm;
using IxvoLia.Model.Account;
using IxvoLia.Model.Enums;
using MySql.Data.MySqlClient;
using Xunit;

namespace AnnualReport.Tests.BeldevoBase
{
    /// <summary>
    /// The MySQL data layer of the 2015 edition (DALResolver's default choice: account management
    /// in 022/023 and DataBaseDataAchieve of the entry views) against MariaDB on 127.0.0.1.
    /// </summary>
    [Collection(BeldevoDataLayerCollection.Name)]
    public class MySqlDataLayerTests : IDisposable
    {
        /// <summary>
        /// No database is named here, so each user prefixes one, as Run and the constructor do with
        /// Database='mysql'.
        /// </summary>
        private const string Server = "Data Source='127.0.0.1';password='annual';Port='3306';User Id='annual';charset='utf8';pooling=true;";
        /// <summary>
        /// GUID format "N" gives 32 hex digits. Keeping 12 makes a 25-character name, or 30 with
        /// "_2015", well inside MySQL's 64-character limit, and xUnit's new instance per test gives
        /// each test its own database.
        /// </summary>
        private readonly string db = "t_beldevo_da_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        /// <summary>
        /// Read before the constructor overwrites DBAccountName, so that Dispose can put the
        /// previous value back.
        /// </summary>
        private readonly string accountDbName = SqlHelper.DBAccountName;

        public MySqlDataLayerTests()
        {
            // The USE only affects Run's own short-lived connection. The data layer reaches these
            // tables through ChangeDataBase below.
            Run(string.Format(@"CREATE DATABASE `{0}` DEFAULT CHARACTER SET utf8; USE `{0}`;
CREATE TABLE accountinfo (AccountID int NOT NULL AUTO_INCREMENT PRIMARY KEY, Name varchar(50), Password varchar(50), Type smallint, DQDM varchar(9), DQMC varchar(100), DWDM varchar(11), DWMC varchar(150), UpdateTime datetime);
CREATE TABLE accountinfodbs (AccountID int NOT NULL, Year int NOT NULL, DBName varchar(64), Selected smallint, PRIMARY KEY (AccountID, Year));
CREATE TABLE lsgxdminfo (LSGXDM smallint NOT NULL PRIMARY KEY, LSGXMC varchar(100));
CREATE TABLE regioninfo (DQDM varchar(9) NOT NULL PRIMARY KEY, DQMC varchar(100), levelNum smallint);
CREATE TABLE schoolinfo (XXDM varchar(11) NOT NULL PRIMARY KEY, XXMC varchar(150), DQDM varchar(9), LSGXDM smallint, XXLBDM smallint, CXFLDM smallint);
CREATE TABLE jtable_data_state (DWDM varchar(11) NOT NULL PRIMARY KEY, DWOption smallint, DQDM varchar(9), State smallint, DataValid smallint, NullDescription varchar(500), ZXXCFMode smallint, ZXXCFExtend varchar(500), TBR varchar(50), FZR varchar(50), TEL varchar(50), UpdateTime datetime);
CREATE TABLE validtip (DWDM varchar(11), FormulaID varchar(50));
CREATE TABLE j1_1 (RecordID int, DWDM varchar(11), DQDM varchar(9), j_sl_jgs bigint);", db));

            // As the program starts on the server: the one database of the account and its year.
            SqlHelper.DataBaseHelper = null;
            // The connection manager and the resolver are set separately; both must say MySql, or
            // connections and DAL bindings would disagree.
            ConnectionManager.Instance.SetDataBaseOption(DataBaseOptions.MySql);
            DALResolver.Instance.SetDataBaseOption(DataBaseOptions.MySql);
            // The pool first opens on the always-present mysql database, then switches to the test
            // database.
            ConnectionManager.Instance.SetConnectionString("Database='mysql';" + Server);
            ConnectionManager.Instance.ChangeDataBase(db);
            // Points the account DALs at the test database's accountinfo tables.
            SqlHelper.DBAccountName = db;
        }

        public void Dispose()
        {
            ConnectionManager.Instance.Clear();
            SqlHelper.DataBaseHelper = null;
            SqlHelper.DBAccountName = accountDbName;
            SqlHelper.DBMainName = string.Empty;
            SqlHelper.DBDataName = string.Empty;
            // IF EXISTS keeps teardown quiet for tests that never create the year database.
            Run(string.Format("DROP DATABASE IF EXISTS `{0}`; DROP DATABASE IF EXISTS `{0}_2015`;", db));
        }

        /// <summary>
        /// ExecuteScalar returns the first column of the first row, which is how the COUNT check
        /// reads its number.
        /// </summary>
        private static object Run(string sql)
        {
            using (var connection = new MySqlConnection("Database='mysql';" + Server))
            {
                connection.Open();
                return new MySqlCommand(sql, connection).ExecuteScalar();
            }
        }

        /// <summary>
        /// CreateAccountDatabase2 makes an account and its year rows; the account list deletes the
        /// account with its year rows and drops the year databases.
        /// </summary>
        [Fact]
        public void AnAccountWithItsYearDatabasesIsCreatedAndDeleted()
        {
            IAccountDAL accountDAL = DALResolver.Instance.Resolve<IAccountDAL>();
            IAccountdbsDAL accountdbsDAL = DALResolver.Instance.Resolve<IAccountdbsDAL>();
            var account = new ModelAccountInfo { Name = "南京市", Password = "p", Type = 1, DQDM = "320100", DQMC = "南京市", DWDM = "", DWMC = "", UpdateTime = new DateTime(2015, 9, 1, 8, 30, 0) };
            int id = accountDAL.Insert(account);
            Assert.True(id > 0);
            // The datetime column keeps whole seconds, so 08:30:00 round-trips exactly.
            Assert.Equal(new DateTime(2015, 9, 1, 8, 30, 0), accountDAL.Select().Single().UpdateTime);

            // The 2015 row first names the "_2014" database; the second InsertOrUpdate for the
            // same key must overwrite it.
            Assert.True(accountdbsDAL.InsertOrUpdate(new ModelAccountInfodbs { AccountID = id, Year = 2015, DBName = db + "_2014", Selected = 1 }));
            Assert.True(accountdbsDAL.InsertOrUpdate(new ModelAccountInfodbs { AccountID = id, Year = 2016, DBName = db + "_2016", Selected = 1 }));
            // Both rows drop to Selected 0. The re-insert of 2015 then sets it back to 1, giving {
            // 1, 0 } ordered by year.
            Assert.True(accountdbsDAL.UpdateToUnselect(id));
            // The same account and year: the row is updated, not added.
            Assert.True(accountdbsDAL.InsertOrUpdate(new ModelAccountInfodbs { AccountID = id, Year = 2015, DBName = db + "_2015", Selected = 1 }));
            var years = accountdbsDAL.Select(id).OrderBy(y => y.Year).ToList();
            Assert.Equal(new[] { 2015, 2016 }, years.Select(y => y.Year));
            Assert.Equal(db + "_2015", years[0].DBName);
            Assert.Equal(new sbyte[] { 1, 0 }, years.Select(y => y.Selected));
            // An account with no year rows yields an empty list, not null.
            Assert.Empty(accountdbsDAL.Select(id + 1));

            // The year database really exists here, so the drop inside
            // DeleteAccountAndDBSAndDataset can be seen in information_schema.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Format("CREATE DATABASE IF NOT EXISTS `{0}_2015` DEFAULT CHARACTER SET utf8;", db));
            Assert.True(accountDAL.DeleteAccountAndDBSAndDataset(id));
            Assert.Empty(accountdbsDAL.Select(id));
            Assert.Empty(accountDAL.Select());
            Assert.Equal(0L, Convert.ToInt64(Run(string.Format("SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME='{0}_2015'", db))));
        }

        /// <summary>
        /// DataBaseDataAchieve on MySQL: a unit's state and table data saved and read back, the
        /// reported units counted and listed by kind, and the affiliation names looked up.
        /// </summary>
        [Fact]
        public void AUnitsReportIsSavedCountedAndListed()
        {
            // One region, affiliation code and school, so the unit lists have names to join.
            SqlHelper.DataBaseHelper.ExecuteNonQuery("insert into lsgxdminfo values (50, '县级教育部门'); insert into regioninfo values ('320100', '南京市', 1); insert into schoolinfo values ('3201000001', '南京大学', '320100', 50, 111, 121);");
            string[] tables = { "j1_1" };
            Assert.True(UnitData.Save(UnitData.State("3201000001", 0), tables, UnitData.J1_1("3201000001", 12)));
            // The second save replaces both the state (0 becomes 1) and the row (12 becomes 15).
            Assert.True(UnitData.Save(UnitData.State("3201000001", 1), tables, UnitData.J1_1("3201000001", 15)));

            IDALJTable tableDAL = DALResolver.Instance.Resolve<IDALJTable>();
            Assert.Equal(1, Assert.Single(DALResolver.Instance.Resolve<IDALJTableDataState>().Select("3201000001")).State);
            DataRow row = Assert.Single(tableDAL.Select(tables, "3201000001").Tables["j1_1"].Rows.Cast<DataRow>());
            // The bigint column comes back as long, hence 15L rather than 15.
            Assert.Equal(15L, row["j_sl_jgs"]);
            DataSet wrong = UnitData.J1_1("3201000001", 20);
            // The extra column has no match in j1_1, so the save fails. The next assert shows the
            // earlier 15 survived.
            wrong.Tables[0].Columns.Add("j_unknown", typeof(long));
            Assert.ThrowsAny<Exception>(() => UnitData.Save(UnitData.State("3201000001", 0), tables, wrong));
            Assert.Equal(15L, tableDAL.Select(tables, "3201000001").Tables[0].Rows[0]["j_sl_jgs"]);

            // "32" is a prefix of the school's region 320100. The "j2" kind and the "3202" region
            // match nothing, while "00" with "all" still counts the unit.
            Assert.Equal(1, tableDAL.GetValidTotalCount("32", "j1"));
            Assert.Equal(0, tableDAL.GetValidTotalCount("32", "j2"));
            Assert.Equal(1, tableDAL.GetValidTotalCount("00", "all"));
            Assert.Equal(0, tableDAL.GetValidTotalCount("3202", "all"));
            // DWMC comes from the school's name in schoolinfo; starting at 1 with 20 per page
            // finds nothing beyond the one unit.
            Assert.Equal("南京大学", Assert.Single(tableDAL.GetValidDW("32", "j1", 0, 20).Rows.Cast<DataRow>())["DWMC"]);
            Assert.Empty(tableDAL.GetValidDW("32", "j1", 1, 20).Rows.Cast<DataRow>());
            Assert.Single(tableDAL.GetValidDW("3201000001").Rows.Cast<DataRow>());

            IDALLsgxdm lsgxDAL = DALResolver.Instance.Resolve<IDALLsgxdm>();
            Assert.Equal("县级教育部门", lsgxDAL.Select(50).LSGXMC);
            Assert.Null(lsgxDAL.Select(99));
            // The list carries a display caption for its name column rather than the field name
            // LSGXMC.
            Assert.Equal("隶属关系名称", lsgxDAL.SelectAll().Columns[1].ColumnName);

            Assert.True(UnitData.DeleteDataStateVaildTipWithJTable(tables, "3201000001"));
            Assert.Empty(DALResolver.Instance.Resolve<IDALJTableDataState>().Select("3201000001"));
            // The table stays; only the unit's rows go, so it reads back with zero rows.
            Assert.Equal(0, tableDAL.Select(tables, "3201000001").Tables[0].Rows.Count);
        }

        /// <summary>
        /// A connection still open while the account set's database is switched (ChangeDataBase,
        /// as YearStart does) is not handed out again on the old database once it is closed.
        /// </summary>
        [Fact]
        public void AfterTheDatabaseIsSwitchedTheQueriesReadTheNewOne()
        {
            string other = "t_beldevo_da_" + Guid.NewGuid().ToString("N").Substring(0, 12);
            Run(string.Format("CREATE DATABASE `{0}`", other));
            try
            {
                // Held open across the switch to test that the pool forgets its old database when
                // it is closed.
                ConnectionBase held = ConnectionManager.Instance.Pop();
                held.Open();
                ConnectionManager.Instance.ChangeDataBase(other);
                held.Close();
                // Proves the pooled connection now runs on the new database and not on the one it
                // was opened with.
                Assert.Equal(other, SqlHelper.DataBaseHelper.ExecuteScalar("select database()"));
            }
            finally
            {
                // Dropped in finally so a failed assert does not leave the extra database behind.
                Run(string.Format("DROP DATABASE IF EXISTS `{0}`", other));
            }
        }

        /// <summary>
        /// A held connection that the server drops goes back to the pool once, at its holder's
        /// Close, so two callers are not handed the same connection.
        /// </summary>
        [Fact]
        public void AConnectionTheServerDropsWhileHeldIsPooledOnce()
        {
            ConnectionBase held = ConnectionManager.Instance.Pop();
            held.Open();
            // ServerThread is the server's id for this session. Killing it breaks the connection
            // while the holder still has it.
            Run("KILL CONNECTION " + ((MySqlConnection)held.InnerConnection).ServerThread);
            Assert.ThrowsAny<Exception>(() => SqlHelper.DataBaseHelper.ExecuteScalar(held.InnerConnection, CommandType.Text, "select 1", null));
            // Close after the failure is the one point where the dead connection goes back to the
            // pool.
            held.Close();

            ConnectionBase first = ConnectionManager.Instance.Pop();
            ConnectionBase second = ConnectionManager.Instance.Pop();
            // Two Pops in a row must give distinct objects; a connection pooled twice would be
            // handed to both.
            Assert.NotSame(first, second);
            first.Close();
            second.Close();
        }
    }
}
