/*
 * Tests the year-database creators against a MariaDB server on 127.0.0.1. The constructor builds a
 * throwaway code database of regions and schools under a random id and points the static data
 * layer (ConnectionManager, DALResolver, SqlHelper.DBCodeName) at MySql and that database. Dispose
 * restores the previous code name and drops both databases and the package folder. Each test
 * writes a zip of table scripts with CodePackage, starts a BackgroundWorker creator, blocks in
 * RunToEnd until RunWorkerCompleted, then checks the result by querying the server directly
 * through Run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Threading;
using AnnualReport.Tests.BeldevoBase;
using Beldevo.DataAccess;
using Beldevo.Module;
using IxvoLia.Model.Enums;
using MySql.Data.MySqlClient;
using Xunit;

namespace AnnualReport.Tests.Modules
{
    /// <summary>
    /// The 2015 edition's year databases (Beldevo.Module) on MariaDB, with the data layer set as
    /// the program sets it on the server: CreateAccountDatabase builds a year database from the
    /// DB/MySql/YEAR/t0.zip table scripts and fills it from the code database; CreateDatabase runs
    /// one package's scripts into a new database.
    /// </summary>
    [Collection(BeldevoDataLayerCollection.Name)]
    public class BeldevoAccountDatabaseTests : IDisposable
    {
        private const string Server = "Data Source='127.0.0.1';password='annual';Port='3306';User Id='annual';charset='utf8';pooling=true;";
        /// <summary>
        /// The year selects the package folder DB/MySql/2091 under the base directory, which
        /// Dispose deletes whole.
        /// </summary>
        private const int Year = 2091;
        /// <summary>
        /// Ten hex characters of a new GUID keep the code and year database names apart between
        /// test instances.
        /// </summary>
        private readonly string id = Guid.NewGuid().ToString("N").Substring(0, 10);
        private readonly string codeDb;
        private readonly string yearDb;
        /// <summary>
        /// Read before the constructor replaces SqlHelper.DBCodeName, so Dispose can put the old
        /// value back.
        /// </summary>
        private readonly string codeName = SqlHelper.DBCodeName;
        private readonly string packageFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DB", "MySql", Year.ToString());

        /// <summary>
        /// The code database tables and the package scripts share these definitions, so rows copied
        /// from one into the other fit the columns.
        /// </summary>
        private const string RegionTable = "(DQDM varchar(9) NOT NULL PRIMARY KEY, DQMC varchar(100), levelNum smallint)";
        private const string SchoolTable = "(XXDM varchar(11) NOT NULL PRIMARY KEY, XXMC varchar(150), DQDM varchar(9), ZXXXXDM varchar(11))";

        public BeldevoAccountDatabaseTests()
        {
            codeDb = "t_modules_code_" + id;
            yearDb = "t_modules_year_" + id;
            // Region 330100 and school 33010000001 lie outside "32"; the assertions use them to
            // show that only the unit's area is copied.
            Run(string.Format(@"CREATE DATABASE `{0}` DEFAULT CHARACTER SET utf8; USE `{0}`;
CREATE TABLE regioninfo {1}; CREATE TABLE regionfeitongji {1}; CREATE TABLE schoolinfo {2};
INSERT INTO regioninfo VALUES ('320100', '南京市', 2), ('320102', '玄武区', 3), ('330100', '杭州市', 2);
INSERT INTO regionfeitongji VALUES ('320199', '南京市直属', 3);
INSERT INTO schoolinfo VALUES ('32010000001', '南京一中', '320100', ''), ('32010200001', '玄武小学', '320102', ''), ('33010000001', '杭州一中', '330100', '');", codeDb, RegionTable, SchoolTable));
            // The connection string names the system 'mysql' database rather than either test
            // database.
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
            Run(string.Format("DROP DATABASE IF EXISTS `{0}`; DROP DATABASE IF EXISTS `{1}`;", codeDb, yearDb));
            // Tests that write no package leave no folder, so the delete is guarded.
            if (Directory.Exists(packageFolder))
                Directory.Delete(packageFolder, true);
        }

        private static object Run(string sql)
        {
            // Each call opens its own connection, so every statement names its target database in
            // backticks; ExecuteScalar gives the first column of the first row, or null for the
            // setup script.
            using (var connection = new MySqlConnection("Database='mysql';" + Server))
            {
                connection.Open();
                return new MySqlCommand(sql, connection).ExecuteScalar();
            }
        }

        /// <summary>
        /// The handler is attached before begin() runs, so a worker that finishes at once is not
        /// missed; a wait longer than 60 seconds fails the test.
        /// </summary>
        internal static RunWorkerCompletedEventArgs RunToEnd(BackgroundWorker worker, Action begin)
        {
            RunWorkerCompletedEventArgs result = null;
            var done = new ManualResetEventSlim();
            worker.RunWorkerCompleted += (s, e) => { result = e; done.Set(); };
            begin();
            Assert.True(done.Wait(TimeSpan.FromSeconds(60)));
            return result;
        }

        /// <summary>
        /// An Upper account (type 0) of unit 320100: the t0 scripts make the tables, the regions under
        /// "32" and the non-peer regions are copied from the code database, the schools of region
        /// 320100 too (the unit is its own region), and rootdwdm/accounttype are written.
        /// </summary>
        [Fact]
        public void AYearDatabaseIsMadeFromThePackageAndTheCodes()
        {
            // The t0.zip scripts only create empty tables; every row in the year database has to
            // come from the code database.
            CodePackage.Write(Path.Combine(packageFolder, "t0.zip"), "beldevodb", new Dictionary<string, string>
            {
                { "obj_regioninfo.sql", "CREATE TABLE regioninfo " + RegionTable + ";" },
                { "obj_regionfeitongji.sql", "CREATE TABLE regionfeitongji " + RegionTable + ";" },
                { "obj_schoolinfo.sql", "CREATE TABLE schoolinfo " + SchoolTable + ";" },
                { "obj_appvar.sql", "CREATE TABLE appvar (KeyName varchar(50) NOT NULL PRIMARY KEY, Value varchar(500));" },
            }, Encoding.UTF8);
            var creator = new CreateAccountDatabase();
            var messages = new List<string>();
            creator.ProgressChanged += (s, e) => { lock (messages) messages.Add((string)e.UserState); };

            var result = RunToEnd(creator, () => creator.Begin(0, yearDb, "320100", "320100", Year, DataBaseOptions.MySql, true));

            Assert.Null(result.Error);
            // Seven progress steps are expected for this package of four scripts and an Upper
            // account.
            Assert.Equal(7, creator.TotalStep);
            Assert.Contains("恢复学校代码", messages);
            // 330100 is absent because only regions under "32" are copied.
            Assert.Equal("320100,320102", Run(string.Format("SELECT GROUP_CONCAT(DQDM ORDER BY DQDM) FROM `{0}`.regioninfo", yearDb)));
            Assert.Equal("320199", Run(string.Format("SELECT GROUP_CONCAT(DQDM) FROM `{0}`.regionfeitongji", yearDb)));
            // School 32010200001 is left out even though its region 320102 was copied; only region
            // 320100's schools come across.
            Assert.Equal("32010000001", Run(string.Format("SELECT GROUP_CONCAT(XXDM) FROM `{0}`.schoolinfo", yearDb)));
            // GROUP_CONCAT ordered by KeyName puts accounttype before rootdwdm.
            Assert.Equal("accounttype=0,rootdwdm=320100", Run(string.Format("SELECT GROUP_CONCAT(CONCAT(KeyName,'=',Value) ORDER BY KeyName) FROM `{0}`.appvar", yearDb)));
        }

        /// <summary>
        /// An empty unit code is refused before the worker starts; a missing package fails the
        /// worker and creates nothing.
        /// </summary>
        [Fact]
        public void AYearDatabaseNeedsAUnitAndAPackage()
        {
            // The empty unit is checked synchronously inside Begin, so no worker has to be
            // awaited.
            Assert.Throws<ArgumentException>(() => new CreateAccountDatabase().Begin(0, yearDb, "320100", "", Year, DataBaseOptions.MySql));

            var creator = new CreateAccountDatabase();
            // No t0.zip is written in this test, so the worker ends with an IOException in
            // result.Error.
            var result = RunToEnd(creator, () => creator.Begin(1, yearDb, "320100", "32010000001", Year, DataBaseOptions.MySql));
            Assert.IsAssignableFrom<IOException>(result.Error);
            // A count of zero in SCHEMATA shows the failed run left no database behind.
            Assert.Equal(0L, Convert.ToInt64(Run(string.Format("SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME='{0}'", yearDb))));
        }

        /// <summary>
        /// CreateDatabase: the database is made and the package's scripts run in it.
        /// </summary>
        [Fact]
        public void CreateDatabaseRunsAPackageIntoANewDatabase()
        {
            // The script with a .txt name also runs, as the setting table in the final listing
            // shows.
            CodePackage.Write(Path.Combine(packageFolder, "userdata.zip"), "beldevodb", new Dictionary<string, string>
            {
                { "obj_userinfo.sql", "CREATE TABLE userinfo (UserID int NOT NULL PRIMARY KEY, Name varchar(50));" },
                { "obj_setting.txt", "CREATE TABLE setting (KeyName varchar(50) NOT NULL PRIMARY KEY);" },
            }, Encoding.UTF8);
            var creator = new CreateDatabase();
            creator.Init(Year, yearDb, "userdata.zip", DataBaseOptions.MySql);
            // The database name is new to this instance, so it cannot exist before Execute.
            Assert.False(creator.Exist());

            var result = RunToEnd(creator, creator.Execute);

            Assert.Null(result.Error);
            Assert.True(creator.Exist());
            // Two steps, one for each script in userdata.zip.
            Assert.Equal(2, creator.TotalStep);
            Assert.Equal("setting,userinfo", Run(string.Format("SELECT GROUP_CONCAT(TABLE_NAME ORDER BY TABLE_NAME) FROM information_schema.TABLES WHERE TABLE_SCHEMA='{0}'", yearDb)));
        }
    }
}
