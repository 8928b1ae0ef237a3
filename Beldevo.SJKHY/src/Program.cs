using System;
using System.IO;
using System.Linq;
using System.Text;
using MySql.Data.MySqlClient;

namespace Beldevo.SJKHY
{
    /// <summary>
    /// Started by the 数据还原 views with HOST PORT DATABASE USER [PASSWORD] DQDM [MySql] (the password left
    /// out when empty; 2016 and 2017 add the engine). It restores the newest backup of that database: the
    /// mysqldump file the 数据备份 views write, named ..._DQMC_DQDM.sql, by default on the desktop (2015) or
    /// in the common application data folder (2016, 2017), whose header names the database (a region's
    /// other sets and years are backed up under the same DQDM; a file mysqldump did not write names none).
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string[] parts = args.Length > 0 && args[args.Length - 1] == "MySql" ? args.Take(args.Length - 1).ToArray() : args;
            string dqdm = parts[parts.Length - 1];
            string backup = new[] { Environment.SpecialFolder.DesktopDirectory, Environment.SpecialFolder.CommonApplicationData }
                .Select(Environment.GetFolderPath)
                .Where(Directory.Exists)
                .SelectMany(folder => Directory.GetFiles(folder, "*_" + dqdm + ".sql"))
                .Where(file => File.ReadLines(file, Encoding.UTF8).Take(10).Any(line => line.StartsWith("-- Host:") && line.EndsWith("Database: " + parts[2])))
                .OrderByDescending(File.GetLastWriteTime)
                .FirstOrDefault();
            if (backup == null)
            {
                Console.WriteLine("未找到地区{0}的备份文件", dqdm);
                return 1;
            }
            var connection = new MySqlConnectionStringBuilder
            {
                Server = parts[0],
                Port = uint.Parse(parts[1]),
                Database = parts[2],
                UserID = parts[3],
                Password = parts.Length == 6 ? parts[4] : string.Empty,
                // mysqldump's SET statements name user variables (@OLD_...).
                AllowUserVariables = true
            };
            using (var conn = new MySqlConnection(connection.ConnectionString))
            {
                conn.Open();
                new MySqlScript(conn, File.ReadAllText(backup, Encoding.UTF8)).Execute();
            }
            Console.WriteLine("数据还原完成：{0}", backup);
            return 0;
        }
    }
}
