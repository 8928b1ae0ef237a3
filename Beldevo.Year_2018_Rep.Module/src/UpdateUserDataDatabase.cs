/*
 * Applies a zipped update package to every user database of a year on a background thread. DoWork
 * locates the package and reads each file entry into a named script. It asks IAccountdbsDAL for
 * the databases of the given or current year. Four tasks then take scripts from a shared pool and
 * run each one against every returned database in turn. Success starts false in Init and becomes
 * true only when DoWork reaches its end, so Init must run before Execute.
 */
using System;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.IO;
using System.Data;
using System.Threading;

using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;

using IxvoLia.Model;
using IxvoLia.Model.Account;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using IxvoLia.Configuration;
using Beldevo.Year_2018_Rep.Module.dmdr;

using IxvoLia.DataAccess;
using static IxvoLia.DataAccess.SqlHelper;

using IxvoLia.DataAccess.Code;
using IxvoLia.DataAccess.Controller;
using System.Threading.Tasks;

namespace Beldevo.Year_2018_Rep.Module
{
    //更新用户数据库
    public class UpdateUserDataDatabase:BackgroundWorker
    {
        public UpdateUserDataDatabase()
        {
            this.WorkerReportsProgress = true;
            this.DoWork += CreateAccountDatabase_DoWork;
        }

        private int _TotalStep;

        /// <summary>
        /// Number of scripts in the package, set after unpacking. Progress counts scripts, not
        /// script and database pairs.
        /// </summary>
        public int TotalStep
        {
            get { return _TotalStep; }
            set { _TotalStep = value; }
        }

        private string packageName;
        private int? year;

        private bool _Success;

        /// <summary>
        /// Tells callers whether DoWork ran to its end. A missing package leaves it false, while an
        /// empty database list still sets it true.
        /// </summary>
        public bool Success
        {
            get { return _Success; }
            private set { _Success = value; }
        }

        /// <summary>
        /// Sets the package, year and option and resets Success, so a reused instance does not keep
        /// an earlier result.
        /// </summary>
        public void Init(int? year, string packageName, IxvoLia.Model.Enums.DataBaseOptions option)
        {
            this.packageName = packageName;
            this.year = year;
            this.option = option;
            Success = false;
        }

        private IxvoLia.Model.Enums.DataBaseOptions option = IxvoLia.Model.Enums.DataBaseOptions.SqlServer;

        public void Execute()
        {
            this.RunWorkerAsync();
        }

        private void CreateAccountDatabase_DoWork(object sender, DoWorkEventArgs e)
        {
            string packagePath = string.Empty;

            //预编译数据区分年份
            if (!year.HasValue)
            {
                packagePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("DB\\{0}\\{1}", option.ToString(), packageName));
            }
            else
            {
                packagePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DB", option.ToString(), year.ToString(), packageName);
            }

            // A missing package is reported as progress instead of as an error: the message is
            // sent, the thread pauses two seconds, and DoWork returns with Success still false.
            if (!System.IO.File.Exists(packagePath))
            {
                ReportProgress(1, string.Format("更新包丢失 {0}", packagePath));
                System.Threading.Thread.Sleep(2000);
                return;
            }
            
            var pools = new ObjectSyncPool<string[]>();
            using (System.IO.FileStream fileStream = new FileStream(packagePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (ZipInputStream s = new ZipInputStream(fileStream))
                {
                    s.Password = "PACKAGE_ZIP_PASSWORD";
                    ZipEntry theEntry;
                    string name = string.Empty;
                    string text = string.Empty;
                    while ((theEntry = s.GetNextEntry()) != null)
                    {
                        if (theEntry.IsFile)
                        {
                            // Same naming as for table creation: obj_ and the .sql and .txt
                            // suffixes are removed to form the progress label.
                            name = theEntry.Name.Replace("obj_", "").Replace(".sql", "").Replace(".txt", "");
                            text = string.Empty;
                            // load the file into a stream
                         
                            using (System.IO.MemoryStream stmContent = new MemoryStream())
                            {
                                int size = 2048;
                                byte[] data = new byte[2048];
                                while (true)
                                {
                                    size = s.Read(data, 0, data.Length);
                                    if (size > 0)
                                    {
                                        stmContent.Write(data, 0, size);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                // Scripts get only a leading line break here; the use statement is
                                // added later per database, since one script runs against several
                                // databases. Decoding is UTF-8 for SQL Server and UTF-16
                                // otherwise, and the UTF-16 case also removes GO lines and byte
                                // order marks.
                                if (option == IxvoLia.Model.Enums.DataBaseOptions.SqlServer)
                                {
                                    text = System.Text.Encoding.UTF8.GetString(stmContent.GetBuffer(), 0, (int)stmContent.Length);
                                    text = string.Format("\r\n{0}", text);
                                }
                                else
                                {
                                    text = System.Text.Encoding.Unicode.GetString(stmContent.GetBuffer(), 0, (int)stmContent.Length);
                                    text = string.Format("\r\n{0}", text);
                                    text = text.Replace("\r\nGO\r\n", "\r\n").Replace("\uFEFF", "");
                                }

                            }
                            pools.Push(new string[] { name, text });
                        }
                    }
                }
            }
            TotalStep = pools.Count();
            var accountDBs = DALResolver.Instance.Resolve<IAccountdbsDAL>();
            // Without a year, the region databases of the current year are updated.
            var dbs = accountDBs.Select(year ?? UserContext.Instance.CurrentYear, 1);
            // With no databases nothing is executed, but Success is still set below.
            if (dbs != null && dbs.Count > 0)
            {
                ReportProgress(1, "更新用户数据库");
                // Four tasks share the pool. Within one task a script runs against all databases
                // in order, while different scripts may run at the same time.
                var tasks = new Task[4];
                int createSqlIndex = 0;
                for (int i = 0; i < tasks.Length; i++)
                {
                    tasks[i] = Task.Factory.StartNew(() =>
                    {
                        string[] data = null;
                        while ((data = pools.Pop()) != null)
                        {
                            Interlocked.Increment(ref createSqlIndex);
                            ReportProgress(createSqlIndex + 1, string.Format("执行脚本[{0}]", data[0]));
                            string context = string.Empty;
                            foreach (var item in dbs)
                            {
                                // Example: a database named D1 receives use D1; followed by the
                                // script text.
                                context = string.Format("use {0};\r\n{1}", item.DBName, data[1]);
                                DataBaseHelper.ExecuteNonQuery(context);
                            }
                        }
                    });
                }
                // WaitAll rethrows any script failure as an AggregateException, which skips
                // setting Success and becomes the worker's Error.
                Task.WaitAll(tasks);
            }
            Success = true;
        }
    }
}
