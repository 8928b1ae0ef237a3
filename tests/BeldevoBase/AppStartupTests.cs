using System;
using System.IO;
using Beldevo.Configuration;
using Beldevo.Model._2015;
using IxvoLia.Unity;
using IxvoLia.Model.Account;
using IxvoLia.Model.Enums;
using Xunit;

namespace AnnualReport.Tests.BeldevoBase
{
    /// <summary>
    /// What Beldevo.JYJF.Simplified.App.OnStartup does before its first window: the setting.ini read
    /// through ConfigReader (and written back as PackageHelper does), and the UserContext ready.
    /// </summary>
    public class AppStartupTests
    {
        [Fact]
        public void SettingIniIsReadAndThePackagePathSavedBackToIt()
        {
            string folder = Path.Combine(Path.GetTempPath(), "t_beldevo_base_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string configPath = Path.Combine(folder, "setting.ini");
                File.WriteAllLines(configPath, new[] { "[setting]", "; comment", "packagepath=C:\\a\\b.zip", "year = 2015" });

                var config = new ConfigReader();
                config.Load(configPath);
                Assert.Equal("C:\\a\\b.zip", config["packagepath"]);
                Assert.Equal("2015", config["year"]);
                Assert.Null(config["missing"]);

                config["packagepath"] = Path.Combine(folder, "unit.zip");
                config.SaveToOriginal();
                var again = new ConfigReader();
                again.Load(configPath);
                Assert.Equal(Path.Combine(folder, "unit.zip"), again["packagepath"]);
                Assert.Equal("2015", again["year"]);

                // First start: no setting.ini yet gives an empty setting that saving creates.
                var first = new ConfigReader();
                first.Load(Path.Combine(folder, "new.ini"));
                Assert.Null(first["packagepath"]);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void UserContextTakesTheDatabaseChoiceAndTheAccountsRegionAndSchool()
        {
            UserContext context = UserContext.Instance;
            context.SetDataBaseOption(DataBaseOptions.Sqlite);
            Assert.Equal(DataBaseOptions.Sqlite, context.DataBaseOption);

            context.Account = null;
            Assert.Throws<InvalidOperationException>(() => context.SetCurrentYear(2015));

            var region = new ModelRegionInfo();
            var school = new ModelSchoolInfo();
            Func<ModelAccountInfo, ModelRegionInfo> regionHandler = a => region;
            Func<ModelAccountInfo, ModelSchoolInfo> schoolHandler = a => school;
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
                context.OnAccountGetRegionInfoHandler -= regionHandler;
                context.OnAccountGetSchoolInfoHandler -= schoolHandler;
                context.Account = null;
            }
        }
    }
}
