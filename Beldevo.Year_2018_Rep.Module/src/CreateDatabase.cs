/*
 * Builds a database from a zipped script package on a background thread. DoWork finds the package
 * under the program's DB folder by database option and year. It reads every file entry into memory
 * as a name plus a script prefixed with a use statement for the target database. It then creates
 * the database and lets four tasks pull scripts from a shared pool and run them. Init must be
 * called before Exist or Execute, since both read the fields it sets.
 */
using System;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows;

using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;

using IxvoLia.Model;
using IxvoLia.Model.Account;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using static IxvoLia.DataAccess.SqlHelper;
using Beldevo.Year_2018_Rep.Module.dmdr;
using IxvoLia.DataAccess.Controller;
using System.Threading.Tasks;

namespace Beldevo.Year_2018_Rep.Module
{
    public class CreateDatabase : BackgroundWorker
    {
        public CreateDatabase()
        {
            this.WorkerReportsProgress = true;
            this.DoWork += CreateAccountDatabase_DoWork;
        }

        private int _TotalStep;

        /// <summary>
        /// Set to the number of script entries once DoWork has unpacked the package. Progress
        /// values run from 1 up to about this count plus one.
        /// </summary>
        public int TotalStep
        {
            get { return _TotalStep; }
            set { _TotalStep = value; }
        }

        private string databaseName;
        private string packageName;
        private int? year;

        private IxvoLia.Model.Enums.DataBaseOptions option = IxvoLia.Model.Enums.DataBaseOptions.SqlServer;

        /// <summary>
        /// Only stores values and checks nothing. A null year is allowed and changes the package
        /// path that DoWork builds.
        /// </summary>
        public void Init(int? year,string databaseName, string packageName, IxvoLia.Model.Enums.DataBaseOptions option)
        {
            this.databaseName = databaseName;
            this.packageName = packageName;
            this.year = year;
            this.option = option;
        }

        public bool Exist()
        {
            var dalController = DALResolver.Instance.Resolve<IDALController>();
            return dalController.DatabaseExists(databaseName);
        }

        /// <summary>
        /// Starts DoWork on a pool thread and returns at once; completion and errors arrive through
        /// RunWorkerCompleted.
        /// </summary>
        public void Execute()
        {
            this.RunWorkerAsync();
        }

        private void CreateAccountDatabase_DoWork(object sender, DoWorkEventArgs e)
        {
            var dalController = DALResolver.Instance.Resolve<IDALController>();
            string packagePath = string.Empty;
            

            // Packages for 2015 sit directly under the option folder, while every other year, null
            // included, has its own year folder. Example: year 2018, SqlServer and code.zip give
            // BaseDirectory\DB\SqlServer\2018\code.zip; a null year formats as an empty folder
            // name.
            if (year == 2015)
            {
                packagePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("DB\\{0}\\{1}", option.ToString(), packageName));
            }
            else if (year == 2016)
            {
                packagePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("DB\\{0}\\{1}\\{2}", option.ToString(), year, packageName));
            }
            else
            {
                packagePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("DB\\{0}\\{1}\\{2}", option.ToString(), year, packageName));
            }
            var pools = new ObjectSyncPool<string[]>();
            // A missing package throws FileNotFoundException here, before the database is created,
            // and the worker completes with that error.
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
                            // Entry names lose the obj_ prefix and the .sql and .txt suffixes to
                            // form the label shown in progress, so obj_Users.sql becomes Users.
                            name = theEntry.Name.Replace("obj_", "").Replace(".sql", "").Replace(".txt", "");
                            text = string.Empty;
                            // load the file into a stream
                         
                            using (System.IO.MemoryStream stmContent = new MemoryStream())
                            {
                                int size = 2048;
                                byte[] data = new byte[2048];
                                // Read copies at most 2048 bytes per call and returns 0 at the end
                                // of the current entry, which ends the loop.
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
                                // SQL Server scripts are read as UTF-8 and begin with use
                                // <database>. Scripts for other options are read as UTF-16, and
                                // their GO separator lines and byte order marks are removed.
                                if (option == IxvoLia.Model.Enums.DataBaseOptions.SqlServer)
                                {
                                    // GetBuffer returns the whole internal array, which can be
                                    // longer than the data, so decoding is limited to Length.
                                    text = System.Text.Encoding.UTF8.GetString(stmContent.GetBuffer(), 0, (int)stmContent.Length);
                                    text = string.Format("use {0};\n{1}", databaseName, text);

                                }
                                else
                                {
                                    text = System.Text.Encoding.Unicode.GetString(stmContent.GetBuffer(), 0, (int)stmContent.Length);
                                    text = string.Format("use {0} \r\n{1}", databaseName, text);
                                    text = text.Replace("\r\nGO\r\n", "\r\n").Replace("\uFEFF","");
                                }
                                
                            }
                            pools.Push(new string[] { name, text });
                        }
                    }
                }
            }
            TotalStep = pools.Count();
            ReportProgress(1, string.Format("创建库[{0}]", databaseName));
            // The database must exist before the scripts run, because each script begins by
            // switching to it.
            dalController.CreateDatabase(databaseName);
            // Four tasks drain the same pool, each taking scripts until Pop returns null, so
            // scripts run in no fixed order and up to four at once.
            var tasks = new Task[4];
            int createSqlIndex = 0;
            for (int i = 0; i < tasks.Length; i++)
            {
                tasks[i] = Task.Factory.StartNew(() =>
                {
                    string[] data = null;
                    while ((data = pools.Pop()) != null)
                    {
                        // The shared counter is raised atomically; the progress value adds one
                        // because value 1 was already used for creating the database.
                        Interlocked.Increment(ref createSqlIndex);
                        ReportProgress(createSqlIndex + 1, string.Format("创建数据表[{0}]", data[0]));
                        DataBaseHelper.ExecuteNonQuery(data[1]);
                    }
                });
            }
            // DoWork waits for every task; if a script fails, WaitAll throws an AggregateException
            // that becomes the worker's Error.
            Task.WaitAll(tasks);
        }

        
    }

}
