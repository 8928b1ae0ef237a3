/*
 * Creates a database from one password-protected zip package on a BackgroundWorker thread. Init
 * records the settings, Exist asks the controller whether the database is present, and Execute
 * starts DoWork. Each file entry becomes a script prefixed with a use statement, decoded as UTF-8
 * for MySql and otherwise as UTF-16 with GO lines and BOM characters removed. The scripts are
 * pooled, the database is created through the controller, and then four tasks run the pool while
 * reporting progress. Init must run before Execute, and DoWork never calls Exist on its own.
 */
using Beldevo.DataAccess;
using Beldevo.DataAccess.Controller;
using Beldevo.Model;
using Beldevo.Model.Enums;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Data.Common;
using Beldevo.DataAccess.Code;
using System.IO;
using System.Threading.Tasks;
using System.Threading;
using static Beldevo.DataAccess.SqlHelper;

namespace Beldevo.Module
{
    public class CreateDatabase : BackgroundWorker
    {
        private string databaseName;
        private string packageName;
        /// <summary>
        /// With no value, the package is looked up directly under DB/&lt;option&gt;. With a value,
        /// it is looked up under DB/&lt;option&gt;/&lt;year&gt;.
        /// </summary>
        private int? year;
        private DataBaseOptions option = DataBaseOptions.MySql;

        private int _TotalStep;

        public int TotalStep
        {
            get { return _TotalStep; }
            set { _TotalStep = value; }
        }

        public CreateDatabase()
        {
            this.WorkerReportsProgress = true;
            DoWork += new DoWorkEventHandler(CreateAccountDatabase_DoWork);
        }

        /// <summary>
        /// Only stores the settings; nothing runs until Execute is called.
        /// </summary>
        public void Init(int? year,string databaseName, string packageName, DataBaseOptions option)
        {
            this.databaseName = databaseName;
            this.packageName = packageName;
            this.year = year;
            this.option = option;
        }

        /// <summary>
        /// 判断数据库是否存在
        /// </summary>
        /// <returns></returns>
        public bool Exist()
        {
            IDALController dalCrtl = DALResolver.Instance.Resolve<IDALController>();
            return dalCrtl.DatabaseExists(this.databaseName);
        }

        /// <summary>
        /// Call this after Init. RunWorkerAsync throws if a previous run is still busy.
        /// </summary>
        public void Execute()
        {
            RunWorkerAsync();
        }

        /// <summary>
        /// 创建账户数据库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CreateAccountDatabase_DoWork(object sender, DoWorkEventArgs e)
        {
            IDALController dalCrtl = DALResolver.Instance.Resolve<IDALController>();
            string packagePath = string.Empty;
            if (!year.HasValue)
            {
                //当为单机请求的时候
                packagePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.Combine("DB", option.ToString(), packageName));
            }
            else
            {
                //当为WEB请求的时候，需要通过year来获取对应的数据

                packagePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.Combine("DB", option.ToString(), year.ToString(), packageName));
            }

            // Shared by the four tasks. Pop returns null once the pool is empty, which ends each
            // task.
            ObjectSyncPool<string[]> pools = new ObjectSyncPool<string[]>();
            //取得包中所有执行文件的内容
            using (FileStream fs = new FileStream(packagePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (ZipInputStream zis = new ZipInputStream(fs))
                {
                    // The entries are encrypted, so the password must be set before reading.
                    zis.Password = "beldevodb";
                    ZipEntry theEntry;
                    string tmpSqlKey = string.Empty;
                    string tmpSqlValue = string.Empty;
                    while ((theEntry = zis.GetNextEntry()) != null)
                    {
                        if (theEntry.IsFile)
                        {
                            // This also strips ".txt", so "obj_proc.txt" becomes "proc". The key
                            // appears only in progress text.
                            tmpSqlKey = theEntry.Name.Replace("obj_", "").Replace(".sql", "").Replace(".txt", "");
                            tmpSqlValue = string.Empty;
                            using (var sqlStream = new MemoryStream())
                            {
                                int size = 2048;
                                byte[] data = new byte[2048];
                                while (true)
                                {
                                    size = zis.Read(data, 0, data.Length);
                                    if (size > 0)
                                    {
                                        sqlStream.Write(data, 0, size);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                // MySql scripts are read as UTF-8 and given a "use name;" line
                                // first. The name is inserted without quoting.
                                if (option == DataBaseOptions.MySql)
                                {
                                    tmpSqlValue = Encoding.UTF8.GetString(sqlStream.GetBuffer(), 0, (int)sqlStream.Length);
                                    tmpSqlValue = string.Format("use {0};\n{1}", this.databaseName, tmpSqlValue);
                                }
                                else
                                {
                                    // Encoding.Unicode is UTF-16 little-endian. A GO line is a
                                    // client-tool batch separator rather than a statement, so
                                    // "a\r\nGO\r\nb" becomes "a\r\nb". U+FEFF characters are
                                    // removed so a byte order mark is not sent.
                                    tmpSqlValue = Encoding.Unicode.GetString(sqlStream.GetBuffer(), 0, (int)sqlStream.Length);
                                    tmpSqlValue = string.Format("use {0} \r\n{1}", this.databaseName, tmpSqlValue);
                                    tmpSqlValue = tmpSqlValue.Replace("\r\nGO\r\n", "\r\n").Replace("\uFEFF", "");
                                }
                                pools.Push(new string[] { tmpSqlKey, tmpSqlValue });
                            }
                        }
                    }
                }
            }
            // Counts only the scripts, even though creating the database is reported as step 1.
            this.TotalStep = pools.Count();
            this.ReportProgress(1, string.Format("创建库[{0}]", this.databaseName));
            //创建数据库
            dalCrtl.CreateDatabase(this.databaseName);
            Task[] tasks = new Task[4];
            int createSqlIndex = 0;
            for (int i = 0; i < tasks.Length; i++)
            {
                tasks[i] = Task.Factory.StartNew(() =>
                {
                    string[] tmpSql = null;
                    while ((tmpSql = pools.Pop()) != null)
                    {
                        Interlocked.Increment(ref createSqlIndex);
                        // Steps are offset by one after the creation step. With 4 scripts, the
                        // reported values are 1, 2, 3, 4 and 5.
                        this.ReportProgress(createSqlIndex + 1, string.Format("创建数据表[{0}]", tmpSql[0]));
                        DataBaseHelper.ExecuteNonQuery(tmpSql[1]);
                    }
                });
            }
            // Any script failure surfaces here as an AggregateException, which BackgroundWorker
            // passes to RunWorkerCompleted.
            Task.WaitAll(tasks);
        }
    }
}
