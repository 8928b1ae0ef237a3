using System;
using System.Diagnostics;
using System.IO;
using MySql.Data.MySqlClient;
using Xunit;

namespace AnnualReport.Tests.Restore
{
    /// <summary>
    /// 数据备份 then 数据还原 on MariaDB: the backup made with the backup views' mysqldump command into the
    /// file they name (on the desktop: BackUp&lt;yyyyMMddHH&gt;_DQMC_DQDM.sql), the restore program
    /// (Beldevo.SJKHY) started in its own process with the arguments the sjhy views pass.
    /// </summary>
    public class RestoreProgramTests : IDisposable
    {
        private const string Server = "Data Source='127.0.0.1';password='annual';Port='3306';User Id='annual';charset='utf8';pooling=true;";
        private readonly string id = Guid.NewGuid().ToString("N").Substring(0, 10);
        private readonly string db;
        private readonly string home;

        public RestoreProgramTests()
        {
            db = "t_restore_" + id;
            home = Path.Combine(Path.GetTempPath(), "t_restore_" + id);
            Directory.CreateDirectory(Path.Combine(home, "Desktop"));
        }

        public void Dispose()
        {
            Run(string.Format("DROP DATABASE IF EXISTS `{0}`;", db));
            Directory.Delete(home, true);
        }

        private static object Run(string sql)
        {
            using (var connection = new MySqlConnection("Database='mysql';" + Server))
            {
                connection.Open();
                return new MySqlCommand(sql, connection).ExecuteScalar();
            }
        }

        private int Start(string fileName, string arguments)
        {
            var start = new ProcessStartInfo(fileName, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            // The desktop the backup view writes to and the restore program looks in.
            start.Environment["HOME"] = home;
            start.Environment.Remove("XDG_CONFIG_HOME");
            using (var process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                Assert.True(process.WaitForExit(60000), output);
                return process.ExitCode;
            }
        }

        [Fact]
        public void ABackupOfTheRegionIsRestoredIntoTheDatabase()
        {
            string dqdm = "t" + id;
            Run(string.Format("CREATE DATABASE `{0}` DEFAULT CHARACTER SET utf8; USE `{0}`; CREATE TABLE regioninfo (DQDM varchar(12) NOT NULL PRIMARY KEY, DQMC varchar(100)); INSERT INTO regioninfo VALUES ('320100', '南京市');", db));
            string file = Path.Combine(home, "Desktop", "BackUp" + DateTime.Now.ToString("yyyyMMddHH") + "_南京市_" + dqdm + ".sql");
            Assert.Equal(0, Start("/bin/sh", string.Format("-c \"mysqldump --host='127.0.0.1' --port='3306' --user='annual' --password='annual' '{0}' > '{1}'\"", db, file)));
            Run(string.Format("USE `{0}`; DELETE FROM regioninfo; INSERT INTO regioninfo VALUES ('330100', '杭州市');", db));

            int exit = Start("dotnet", string.Join(" ", Path.Combine(AppContext.BaseDirectory, "Beldevo.SJKHY.dll"), "127.0.0.1", "3306", db, "annual", "annual", dqdm, "MySql"));

            Assert.Equal(0, exit);
            Assert.Equal("320100=南京市", Run(string.Format("SELECT GROUP_CONCAT(CONCAT(DQDM, '=', DQMC)) FROM `{0}`.regioninfo", db)));
        }
    }
}
