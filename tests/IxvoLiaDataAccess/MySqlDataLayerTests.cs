/*
 * Checks the MySQL data layer against the server on 127.0.0.1. The constructor points the
 * process-wide ConnectionManager, DALResolver and SqlHelper at a fresh, uniquely named database,
 * and Dispose drops it and resets them, so every test starts and ends from the same shared state.
 * The tests cover account sets and their per-year databases, the region and school code tables and
 * the quick query, deleting a region's rows across several tables, server errors surfacing as
 * MySqlException, and how the connection pool handles a connection the server killed or a failed
 * transaction.
 */
using System;
using System.Data;
using System.Linq;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Account;
using IxvoLia.DataAccess.Ksxx;
using IxvoLia.DataAccess.Region;
using IxvoLia.DataAccess.School;
using IxvoLia.Model;
using IxvoLia.Model.Account;
using IxvoLia.Model.Enums;
using MySql.Data.MySqlClient;
using Xunit;

namespace AnnualReport.Tests.IxvoLiaDataAccess
{
    /// <summary>
    /// The MySQL data layer against the server on 127.0.0.1: each test makes its own database
    /// (t_ixvolia_...) and drops it.
    /// </summary>
    [Collection("IxvoLia data layer")]
    public class MySqlDataLayerTests : IDisposable
    {
        /// <summary>
        /// The first 12 hex digits of the Guid make the name unique per test instance and leave
        /// only letters, digits and underscores, so it can be spliced unquoted into CREATE and DROP
        /// statements.
        /// </summary>
        private readonly string database = "t_ixvolia_da_" + Guid.NewGuid().ToString("N").Substring(0, 12);

        public MySqlDataLayerTests()
        {
            // The test database does not exist yet, and opening a missing database fails with
            // "Unknown database", so the first connection goes to information_schema and switches
            // only after CREATE DATABASE.
            DataLayer.Use(DataBaseOptions.MySql, DataLayer.MySqlServer + "Database=information_schema;");
            SqlHelper.DataBaseHelper.ExecuteNonQuery("CREATE DATABASE " + database);
            // As the program opens an account set's database.
            ConnectionManager.Instance.ChangeDataBase(database);
        }

        public void Dispose()
        {
            // IF EXISTS because only the account test creates the _2016 year database; dropping it
            // too means a failed assertion there leaves nothing behind.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Format("DROP DATABASE IF EXISTS {0}; DROP DATABASE IF EXISTS {0}_2016;", database));
            // The account test points DBAccountName at this test's database; setting it back to a
            // fixed name keeps a later test from reaching a dropped database.
            SqlHelper.DBAccountName = "jyjf2account";
            // Emptying the pool and nulling the helper makes the next constructor's DataLayer.Use
            // build both again for its own database.
            ConnectionManager.Instance.Clear();
            SqlHelper.DataBaseHelper = null;
        }

        /// <summary>
        /// Borrows a pooled connection, which may already be open, and commits only if work returns
        /// normally; if work throws, the transaction is disposed uncommitted and the using block
        /// still hands the connection back.
        /// </summary>
        private static void InTransaction(Action<System.Data.Common.DbTransaction> work)
        {
            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                using (var trans = conn.BeginTransaction())
                {
                    work(trans);
                    trans.Commit();
                }
            }
        }

        [Fact]
        public void AccountSetsAreCreatedFoundByYearAndDeletedWithTheirDatabases()
        {
            // Points the account DALs at the test database, where account.sql then creates their
            // tables.
            SqlHelper.DBAccountName = database;
            SqlHelper.DataBaseHelper.ExecuteNonQuery(DataLayer.Script("account.sql"));
            IAccountDAL accounts = DALResolver.Instance.Resolve<IAccountDAL>();
            IAccountdbsDAL years = DALResolver.Instance.Resolve<IAccountdbsDAL>();

            // The quote in the password checks that the value round-trips unchanged through insert
            // and select.
            int id = accounts.Insert(new ModelAccountInfo { Name = "玄武小学", Password = "p'1", Type = 0, DQDM = "320102", DWDM = "32010200001", DWMC = "玄武小学", UpdateTime = new DateTime(2016, 9, 1, 8, 30, 0) });
            ModelAccountInfo saved = accounts.Select().Single();
            Assert.Equal(id, saved.AccountID);
            Assert.Equal("p'1", saved.Password);
            Assert.Equal(new DateTime(2016, 9, 1, 8, 30, 0), saved.UpdateTime);
            Assert.Equal(1, accounts.Count("玄武小学"));

            string yearDatabase = database + "_2016";
            SqlHelper.DataBaseHelper.ExecuteNonQuery("CREATE DATABASE " + yearDatabase);
            // The year row ties the account to 2016 and its database, so Count by name and 2016
            // finds 1, 2017 finds 0, and Select(2016, 0) returns it while Select(2016, 1) returns
            // nothing.
            Assert.True(years.InsertOrUpdate(new ModelAccountInfodbs(id, 2016, yearDatabase, 1)));
            Assert.Equal(1, accounts.Count("玄武小学", 2016));
            Assert.Equal(0, accounts.Count("玄武小学", 2017));
            Assert.Equal(yearDatabase, years.Select(2016, 0).Single().DBName);
            Assert.Empty(years.Select(2016, 1));

            Assert.True(accounts.UpdateZTName("玄武区小学", id));
            // No account has id + 1, so no row changes and the call returns false.
            Assert.False(accounts.UpdateZTName("x", id + 1));
            Assert.True(accounts.DeleteAccountAndDBSAndDataset(id, 0));
            Assert.Equal(0, accounts.Count("玄武区小学"));
            Assert.Empty(years.SelectAllAccountDBName());
            // Deleting the account removes the year database from the server itself, not only its
            // row.
            Assert.Empty(SqlHelper.DataBaseHelper.GetDataTable(string.Format("SHOW DATABASES LIKE '{0}'", yearDatabase)).Rows);
        }

        [Fact]
        public void RegionsSchoolsAndTheQuickQueryReadTheCodeDatabase()
        {
            SqlHelper.DataBaseHelper.ExecuteNonQuery(DataLayer.Script("data.sql"));
            IDALRegion regions = DALResolver.Instance.Resolve<IDALRegion>();
            IDALSchool schools = DALResolver.Instance.Resolve<IDALSchool>();
            InTransaction(trans =>
            {
                // Both inserts share one transaction and name their target table; InTransaction
                // commits them together before the reads below.
                Assert.True(regions.Insert(trans, new ModelRegionInfo { DQDM = "320102", DQMC = "玄武区", levelNum = 3, Ver = 7, UpdateTime = DateTime.Now }, "regioninfo"));
                Assert.True(schools.Insert(trans, new ModelSchoolInfo { XXDM = "32010200001", XXMC = "玄武小学", DQDM = "320102", DQDMAll = "320102", LSGXDM = 10, XXLBDM = 211, CXFLDM = 121, UpdateTime = DateTime.Now }, "schoolinfo"));
            });
            Assert.Equal("玄武区", regions.Select("320102").DQMC);
            Assert.Equal(3, regions.GetLevelNum("320102"));
            Assert.Null(regions.Select("320199"));
            Assert.Equal("玄武小学", schools.Select("32010200001").XXMC);
            Assert.Null(schools.Select("32010200002"));

            // The quick query (快速查询) of a school table, filtered by affiliation.
            SqlHelper.DataBaseHelper.ExecuteNonQuery("create table j1_1 (RecordID int, DWDM varchar(11), DQDM varchar(9), LSGXDM smallint, XXLBDM smallint, zxxcfxxlb smallint, j_hj bigint);" +
                "insert into j1_1 values (1,'32010200001','320102',10,211,0,1200)");
            IDALKsxx ksxx = DALResolver.Instance.Resolve<IDALKsxx>();
            // Filters j1_1 by region prefix "32" and affiliation "10", returning the asked columns
            // plus dwmc, which comes from schoolinfo through the row's DWDM. The bigint total
            // comes back as a long.
            DataTable rows = ksxx.SelectXueXiao("j1_1", "32", new[] { "10" }, null, new[] { "RecordID", "j_hj" });
            Assert.Equal("玄武小学", rows.Rows.Cast<DataRow>().Single()["dwmc"]);
            Assert.Equal(1200L, rows.Rows[0]["j_hj"]);
            // Affiliation 20 and region prefix 33 each exclude the one row, so both results are
            // empty.
            Assert.Empty(ksxx.SelectXueXiao("j1_1", "32", new[] { "20" }, null, new[] { "RecordID" }).Rows);
            Assert.Empty(ksxx.SelectXueXiao("j1_1", "33", null, null, new[] { "RecordID" }).Rows);
        }

        [Fact]
        public void DeletingARegionOfTheQuickInfoDeletesItsStateTipsAndRows()
        {
            SqlHelper.DataBaseHelper.ExecuteNonQuery(DataLayer.Script("data.sql"));
            // Each table holds a row for 320102 and for 320103 (jb only for 320102), so the checks
            // below can show that only the chosen region's rows go.
            SqlHelper.DataBaseHelper.ExecuteNonQuery("create table j3 (DWDM varchar(11), j_hj bigint); create table j4 like j3; create table j5 like j3; create table jb like j3;" +
                "insert into jtable_data_state (DWDM, DQDM, State) values ('320102','320102',2),('320103','320103',2);" +
                "insert into validtip (DWDM, DQDM) values ('320102','320102'),('320103','320103');" +
                "insert into j3 values ('320102',5),('320103',6); insert into jb values ('320102',7);");

            // The quick info (快速信息) deletes the region row chosen in a region table.
            Assert.True(DALResolver.Instance.Resolve<IxvoLia.DataAccess.Code.IDALCode>().DeleteRegionData_DataState_VaildTip_Ksxx("320102", SqlHelper.DBDataName));

            // j4 and j5 hold no rows, so only the tables that did are checked.
            foreach (string table in new[] { "jtable_data_state", "validtip", "j3", "jb" })
            {
                Assert.Equal(0L, SqlHelper.DataBaseHelper.ExecuteScalar<long>(string.Format("select count(*) from {0} where DWDM='320102'", table)));
            }
            Assert.Equal(1L, SqlHelper.DataBaseHelper.ExecuteScalar<long>("select count(*) from j3 where DWDM='320103'"));
            Assert.Equal(1L, SqlHelper.DataBaseHelper.ExecuteScalar<long>("select count(*) from jtable_data_state where DWDM='320103'"));
        }

        [Fact]
        public void AWrongPasswordOrAMissingDatabaseGivesTheServersError()
        {
            DataLayer.Use(DataBaseOptions.MySql, "Server=127.0.0.1;Port=3306;Uid=annual;Pwd=wrong;SslMode=None;AllowPublicKeyRetrieval=true;Database=information_schema;");
            // The server's refusal reaches the caller as a MySqlException with the server's
            // message, not as a false or empty result.
            var denied = Assert.Throws<MySqlException>(() => SqlHelper.DataBaseHelper.ExecuteScalar("select 1"));
            Assert.Contains("Access denied", denied.Message);

            DataLayer.Use(DataBaseOptions.MySql, DataLayer.MySqlServer + "Database=" + database + "_missing;");
            var missing = Assert.Throws<MySqlException>(() => SqlHelper.DataBaseHelper.GetDataTable("select 1"));
            Assert.Contains("Unknown database", missing.Message);

            // Puts back a working connection string so Dispose can drop the test database.
            DataLayer.Use(DataBaseOptions.MySql, DataLayer.MySqlServer + "Database=information_schema;");
        }

        [Fact]
        public void AConnectionTheServerDropsWhileHeldGoesBackToThePoolOnceAtItsClose()
        {
            ConnectionBase held = ConnectionManager.Instance.Pop();
            held.Open();
            using (var admin = new MySqlConnection(DataLayer.MySqlServer))
            {
                admin.Open();
                // A second, independent connection kills the held one on the server by its thread
                // id, without the pool knowing.
                new MySqlCommand("KILL CONNECTION " + ((MySqlConnection)held.InnerConnection).ServerThread, admin).ExecuteNonQuery();
            }
            Assert.ThrowsAny<Exception>(() => SqlHelper.DataBaseHelper.ExecuteScalar(held.InnerConnection, CommandType.Text, "select 1", null));
            // The failed command leaves the held connection closed, but it is still out on loan.
            Assert.Equal(ConnectionState.Closed, held.State);

            // The holder has not closed it yet, so no one else is lent it.
            using (ConnectionBase other = ConnectionManager.Instance.Pop())
            {
                Assert.NotSame(held, other);
            }
            // Disposing returns it to the pool once; if it were returned twice, the two pops below
            // could get the same object.
            held.Dispose();
            ConnectionBase first = ConnectionManager.Instance.Pop();
            ConnectionBase second = ConnectionManager.Instance.Pop();
            Assert.NotSame(first, second);
            // Whichever connection was lent can still run a query after the killed one came back.
            Assert.Equal(1L, Convert.ToInt64(SqlHelper.DataBaseHelper.ExecuteScalar(first.InnerConnection, CommandType.Text, "select 1", null)));
            first.Dispose();
            second.Dispose();
        }

        [Fact]
        public void AFailedTransactionHandsItsConnectionBackOnce()
        {
            // RunAsTransaction closes the connection when a statement fails, and its using block
            // closes it again.
            Assert.False(DALResolver.Instance.Resolve<IxvoLia.DataAccess.Fxbinfor.IDALFxb>().RunAsTransaction(new System.Collections.Generic.List<string> { "select no_such_column" }));
            // Had the double close returned the connection to the pool twice, these two pops would
            // get the same object.
            ConnectionBase first = ConnectionManager.Instance.Pop();
            ConnectionBase second = ConnectionManager.Instance.Pop();
            Assert.NotSame(first, second);
            first.Dispose();
            second.Dispose();
        }
    }
}
