using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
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

        /// <summary>
        /// Two sets of one region (or one set's two years) are backed up under the same DQDM: the database asked for
        /// gets its own newest backup, not the other set's newer one, nor a file that holds no dump (a backup whose
        /// mysqldump was not found).
        /// </summary>
        [Fact]
        public void TheBackupOfTheDatabaseAskedForIsRestored()
        {
            string dqdm = "t" + id, other = "t_i29_" + id;
            string table = "CREATE DATABASE `{0}` DEFAULT CHARACTER SET utf8; USE `{0}`; CREATE TABLE regioninfo (DQDM varchar(12) NOT NULL PRIMARY KEY, DQMC varchar(100)); INSERT INTO regioninfo VALUES ({1});";
            Run(string.Format(table, db, "'320100', '南京市'") + string.Format(table, other, "'320102', '玄武区'"));
            try
            {
                string[] files = new[] { "BackUp2017010108_南京市_", "BackUp2017010109_南京市_", "BackUp2017010110_玄武区_" }.Select(name => Path.Combine(home, "Desktop", name + dqdm + ".sql")).ToArray();
                Assert.Equal(0, Start("/bin/sh", string.Format("-c \"mysqldump --host='127.0.0.1' --port='3306' --user='annual' --password='annual' '{0}' > '{1}'\"", db, files[0])));
                File.WriteAllText(files[1], "");
                Assert.Equal(0, Start("/bin/sh", string.Format("-c \"mysqldump --host='127.0.0.1' --port='3306' --user='annual' --password='annual' '{0}' > '{1}'\"", other, files[2])));
                for (int i = 0; i < files.Length; i++)
                    File.SetLastWriteTime(files[i], DateTime.Now.AddHours(i - 3));
                Run(string.Format("USE `{0}`; DELETE FROM regioninfo;", db));

                Assert.Equal(0, Start("dotnet", string.Join(" ", Path.Combine(AppContext.BaseDirectory, "Beldevo.SJKHY.dll"), "127.0.0.1", "3306", db, "annual", "annual", dqdm, "MySql")));

                Assert.Equal("320100=南京市", Run(string.Format("SELECT GROUP_CONCAT(CONCAT(DQDM, '=', DQMC)) FROM `{0}`.regioninfo", db)));
            }
            finally
            {
                Run(string.Format("DROP DATABASE IF EXISTS `{0}`;", other));
            }
        }
    }
}
