/*
 * Three xUnit tests check the state the simplified client's start-up leaves behind, in the shared
 * data-layer collection so they never run alongside other tests that set the same singletons. The
 * first builds a temp program folder through SimplifiedAppStart, then checks that every singleton
 * agrees on Sqlite. It creates data.db3 and resolves the DALs against the empty schema. The second
 * reads and writes setting.ini through ConfigReader directly. The third drives the UserContext
 * singleton through region and school handlers and detaches them afterwards.
 */
using System;
using System.IO;
using Beldevo.Configuration;
using Beldevo.DataAccess;
using Beldevo.DataAccess.DataHelper;
using Beldevo.DataAccess.Region;
using Beldevo.DataAccess.School;
using Beldevo.Model._2015;
using IxvoLia.Unity;
using IxvoLia.Model.Account;
using IxvoLia.Model.Enums;
using Xunit;

namespace AnnualReport.Tests.BeldevoBase
{
    /// <summary>
    /// What Beldevo.JYJF.Simplified.App.OnStartup does before its first window: the setting.ini read
    /// through ConfigReader (and written back as PackageHelper does), the data layer set to Sqlite on
    /// data.db3, and the UserContext ready.
    /// </summary>
    [Collection(BeldevoDataLayerCollection.Name)]
    public class AppStartupTests
    {
        [Fact]
        public void StartUpSetsTheSqliteDataLayerOnDataDb3BesideTheProgram()
        {
            // Disposing the start-up clears the connection manager and the helper, then deletes
            // the temp folder, so the next test in the collection begins with no connection.
            using (var app = new SimplifiedAppStart("[setting]", "packagepath=C:\\a\\3201000001_x_2015_7.zip"))
            {
                Assert.Equal("C:\\a\\3201000001_x_2015_7.zip", app.Config["packagepath"]);
                Assert.Equal(DataBaseOptions.Sqlite, ConnectionManager.Instance.DataBaseOption);
                Assert.Equal(DataBaseOptions.Sqlite, DALResolver.Instance.DataBaseOption);
                Assert.IsType<SqliteHelper>(SqlHelper.DataBaseHelper);
                // The constructor nulled DataBaseHelper, so this first use resolves it after both
                // options are Sqlite; it must share the one ConnectionManager.
                Assert.Same(ConnectionManager.Instance, SqlHelper.DataBaseHelper.Manager);

                // With FailIfMissing=false, SQLite creates data.db3 on the first command, which
                // here runs the schema script.
                app.CreateDataDb3();
                Assert.True(File.Exists(Path.Combine(app.Folder, "data.db3")));

                // MainWindow's first look-ups, for the unit of the account: none loaded yet.
                IDALSchool schoolDAL = DALResolver.Instance.Resolve<IDALSchool>();
                Assert.IsType<SqliteDALSchool>(schoolDAL);
                // On empty tables a missing code gives null rather than an exception.
                Assert.Null(schoolDAL.Select("3201000001", false, "", "schoolinfo"));
                Assert.Null(DALResolver.Instance.Resolve<IDALRegion>().Select("320100", false, "regioninfo", ""));
            }
        }

        [Fact]
        public void SettingIniIsReadAndThePackagePathSavedBackToIt()
        {
            string folder = Path.Combine(Path.GetTempPath(), "t_beldevo_base_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string configPath = Path.Combine(folder, "setting.ini");
                // The comment line and the spaces around '=' check that comments are skipped and
                // that "year = 2015" reads back as "2015".
                File.WriteAllLines(configPath, new[] { "[setting]", "; comment", "packagepath=C:\\a\\b.zip", "year = 2015" });

                var config = new ConfigReader();
                config.Load(configPath);
                Assert.Equal("C:\\a\\b.zip", config["packagepath"]);
                Assert.Equal("2015", config["year"]);
                Assert.Null(config["missing"]);

                // SaveToOriginal writes to the path Load read; a fresh reader then shows the
                // change kept and the untouched key intact.
                config["packagepath"] = Path.Combine(folder, "unit.zip");
                config.SaveToOriginal();
                var again = new ConfigReader();
                again.Load(configPath);
                Assert.Equal(Path.Combine(folder, "unit.zip"), again["packagepath"]);
                Assert.Equal("2015", again["year"]);

                // First start: no setting.ini yet gives an empty setting that saving creates.
                var first = new ConfigReader();
                // Loading a file that does not exist is expected not to throw.
                first.Load(Path.Combine(folder, "new.ini"));
                Assert.Null(first["packagepath"]);
            }
            finally
            {
                // The recursive delete sits in finally so the temp folder goes even when an
                // assertion fails.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void UserContextTakesTheDatabaseChoiceAndTheAccountsRegionAndSchool()
        {
            UserContext context = UserContext.Instance;
            context.SetDataBaseOption(DataBaseOptions.Sqlite);
            Assert.Equal(DataBaseOptions.Sqlite, context.DataBaseOption);

            // With no account, SetCurrentYear has nothing to look up and is expected to throw.
            context.Account = null;
            Assert.Throws<InvalidOperationException>(() => context.SetCurrentYear(2015));

            var region = new ModelRegionInfo();
            var school = new ModelSchoolInfo();
            Func<ModelAccountInfo, ModelRegionInfo> regionHandler = a => region;
            Func<ModelAccountInfo, ModelSchoolInfo> schoolHandler = a => school;
            // SetCurrentYear fills the account's region and school from these handlers; returning
            // fixed objects lets Assert.Same prove they were used.
            context.OnAccountGetRegionInfoHandler += regionHandler;
            context.OnAccountGetSchoolInfoHandler += schoolHandler;
            try
            {
                context.Account = new ModelAccountInfo { Type = 0, DQDM = "320000" };
                context.SetCurrentYear(2015);
                Assert.Equal(2015, context.CurrentYear);
                Assert.Same(region, context.AccountRegionInfo);
                Assert.Same(school, context.AccountSchoolInfo);

                // A region account (type other than 0) gets no school.
                context.Account = new ModelAccountInfo { Type = 1, DQDM = "320000" };
                context.SetCurrentYear(2016);
                Assert.Same(region, context.AccountRegionInfo);
                Assert.Null(context.AccountSchoolInfo);
            }
            finally
            {
                // UserContext is process-wide, so the handlers and account are removed even on
                // failure to keep them out of later tests.
                context.OnAccountGetRegionInfoHandler -= regionHandler;
                context.OnAccountGetSchoolInfoHandler -= schoolHandler;
                context.Account = null;
            }
        }
    }
}
