/*
 * Builds a new account database on a background worker. DoWork reads the SQL scripts packed in one
 * or two template zips for the chosen engine and year. It then creates the database and runs the
 * scripts on four parallel tasks against it. When asked, it also copies region and school codes
 * and two app settings into the new database. Begin fills the fields that DoWork reads and must
 * set them all before it starts the worker. Progress goes out through ReportProgress. A thrown
 * error ends the work and reaches RunWorkerCompleted.
 */
using Beldevo.Model;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Code;
using IxvoLia.DataAccess.Controller;
using IxvoLia.DataAccess.Region;
using IxvoLia.DataAccess.School;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip;
using log4net;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Beldevo.Year_2018_Rep.Module
{
    /// <summary>
    /// 创建数据库操作
    /// 完成功能：
    /// 1.使用模版创建数据库
    /// 2.将地区信息恢复到创建的数据库中
    /// 3.将学校信息恢复到创建的数据中 
    /// </summary>
    public class CreateAccountDatabase : System.ComponentModel.BackgroundWorker
    {
        /// <summary>
        /// 0 selects only the t0 template and stores dwdm as rootdwdm. Any other value adds the t1
        /// template and stores dqdm instead.
        /// </summary>
        private int accountType;
        private string databaseName;
        /// <summary>
        /// Region code passed to every CopyInto call. It is also compared with dwdm, ignoring case,
        /// to decide which schools are copied.
        /// </summary>
        private string dqdm;
        /// <summary>
        /// 所属单位
        /// 本级时就是自己
        /// 不是本级时为上级
        /// </summary>
        private string dwdm;
        private int year;
        private ILog log = LogManager.GetLogger(typeof(CreateAccountDatabase));
        /// <summary>
        /// Picks the template folder name and the script encoding: UTF-8 for Access, UTF-16 for
        /// every other option.
        /// </summary>
        private DataBaseOptions option = DataBaseOptions.Access;
        /// <summary>
        /// 是否需要在创建好的数据库中还原地区代码和学校代码信息
        /// 地区代码
        /// 学校代码
        /// 地区分类代码
        /// 非同级地区代码
        /// </summary>
        bool copyFromCode = true;

        /// <summary>
        /// For example, accountID 3, dqdm "42" and year 2018 give "jyjf2_3_42_2018".
        /// </summary>
        public static string GetUserDatabaseName(int accountID, string dqdm, int year)
        {
            return string.Format("jyjf2_{0}_{1}_{2}", accountID, dqdm, year);
        }

        private int _TotalStep;
        /// <summary>
        /// 总步数
        /// 创建数据库成功后可以访问
        /// 否则数值为0.
        /// </summary>
        public int TotalStep
        {
            get { return _TotalStep; }
            set { _TotalStep = value; }
        }



        /// <summary>
        /// WorkerReportsProgress must be true, because ReportProgress throws
        /// InvalidOperationException otherwise.
        /// </summary>
        public CreateAccountDatabase()
        {
            this.WorkerReportsProgress = true;
            DoWork += new System.ComponentModel.DoWorkEventHandler(CreateAccountDatabase_DoWork);
        }

        /// <summary>
        /// dwdm is checked before any field changes, so a rejected call leaves the worker
        /// untouched. RunWorkerAsync throws if the worker is already busy.
        /// </summary>
        public void Begin(int accountType, string databaseName, string dqdm, string dwdm, int year, DataBaseOptions option, bool copyFromCode = true)
        {
            if (string.IsNullOrEmpty(dwdm)) throw new ArgumentException("dwdm 不能为空");
            this.accountType = accountType;
            this.databaseName = databaseName;
            this.dqdm = dqdm;
            this.dwdm = dwdm;
            this.year = year;
            this.option = option;
            this.copyFromCode = copyFromCode;
            this.RunWorkerAsync();
        }

        private void CreateAccountDatabase_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // A year deleted in 年份数据表管理 keeps its database: one that still stands is not made again (its scripts'
            // inserts would fail), so that 添加 writes the year for it.
            if (DALResolver.Instance.Resolve<IDALController>().DatabaseExists(databaseName))
                return;
            // 2015 (added from a 2016 or 2017 window) is made as the 2015 edition makes its own: by 022's creator, from
            // its UTF-8 scripts and the 2015 code database; its error is this worker's.
            if (year == 2015)
            {
                // The nested worker does the whole job for 2015.
                var creator2015 = new Beldevo.Module.CreateAccountDatabase();
                Exception error = null;
                AutoResetEvent done = new AutoResetEvent(false);
                // The handler is attached before Begin so the completion cannot be missed. It
                // records the error and releases the wait.
                creator2015.RunWorkerCompleted += (s, ev) => { error = ev.Error; done.Set(); };
                creator2015.Begin(accountType, databaseName, dqdm, dwdm, year, option, copyFromCode);
                // Blocks this background thread until the nested worker completes.
                done.WaitOne();
                // Rethrowing makes this worker's RunWorkerCompleted report the nested failure as
                // its own error.
                if (error != null) throw error;
                return;
            }
            List<string> dbFilePath = new List<string>();
            // Templates live under the application folder at DB\<option name>\<year>. For example,
            // Access and 2018 give DB\Access\2018\t0.zip.
            if (accountType == 0)   //	VarType	代码录入方式 0省市级汇总录入 1地市级分级录入
            {
                dbFilePath.Add(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DB", option.ToString(), year.ToString(), "t0.zip"));
            }
            else
            {
                dbFilePath.Add(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DB", option.ToString(), year.ToString(), "t0.zip"));
                dbFilePath.Add(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DB", option.ToString(), year.ToString(), "t1.zip"));
            }

            // Holds one [name, sql] pair per script from all the zips. The four tasks below pop
            // from it until it returns null.
            ObjectSyncPool<string[]> pools = new ObjectSyncPool<string[]>();
            #region 创建sql
            //创建sql语句
            string zipPassword = "ZIP_PASSWORD_PLACEHOLDER";
            #region ZIP创建语句
            foreach (var fileItem in dbFilePath)
            {
                using (FileStream fs = new FileStream(fileItem, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (ZipInputStream zipInputStream = new ZipInputStream(fs))
                    {
                        //ADD TO KEY FOR ZIP
                        zipInputStream.Password = zipPassword;
                        #region 修改后的读取ZIP中sql
                        string item = string.Empty;
                        string createSql = string.Empty;

                        ZipEntry theEntry;
                        // GetNextEntry returns null after the last entry. The IsFile check skips
                        // directory entries.
                        while ((theEntry = zipInputStream.GetNextEntry()) != null)
                        {
                            if (theEntry.IsFile)
                            {
                                // The entry name becomes the table label for progress and logs, so
                                // "obj_school.sql" becomes "school".
                                item = theEntry.Name.Replace("obj_", "").Replace(".sql", "");
                                createSql = string.Empty;
                                using (MemoryStream ms = new MemoryStream())
                                {
                                    int size = 2048;
                                    byte[] data = new byte[2048];
                                    // Read returns 0 at the end of the current entry, which ends
                                    // the copy for that script.
                                    while (true)
                                    {
                                        size = zipInputStream.Read(data, 0, data.Length);
                                        if (size > 0)
                                        {
                                            ms.Write(data, 0, size);
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }

                                    if (option == DataBaseOptions.Access)
                                    {
                                        // GetBuffer returns the whole backing array, which can be
                                        // longer than the data. Decoding stops at ms.Length.
                                        createSql = Encoding.UTF8.GetString(ms.GetBuffer(), 0, (int)ms.Length);
                                    }
                                    else
                                    {
                                        createSql = Encoding.Unicode.GetString(ms.GetBuffer(), 0, (int)ms.Length);
                                        // GO is a batch separator for SQL tools, not a T-SQL
                                        // statement, so those lines are dropped. The U+FEFF byte
                                        // order mark is removed before the text is executed.
                                        createSql = createSql.Replace("\r\nGO\r\n", "\r\n").Replace("\uFEFF", "");
                                    }

                                    pools.Push(new string[] { item, createSql });
                                }

                            }
                        }
                        #endregion

                    }

                }
            }
            #endregion
            #endregion
            if (copyFromCode)
            {
                // The count is taken before any task pops. For example, 10 scripts give 13 when
                // codes are copied and 10 otherwise.
                TotalStep = pools.Count() + 3;
            }
            else
            {
                TotalStep = pools.Count();
            }
            int step = 1;
            IDALController dalCtl;
            //创建项目库
            {
                dalCtl = DALResolver.Instance.Resolve<IDALController>();
                ReportProgress(step, string.Format("创建库[{0}]", databaseName));
                // Step 1 is creating the empty database.
                dalCtl.CreateDatabase(databaseName);

                //=============CreateTable===========
                string oldMainDbName = SqlHelper.DBMainName;
                // Points the shared helper connection at the new database, so the table scripts
                // run there and not in the main database.
                ConnectionManager.Instance.ChangeDataBase(databaseName);

                        //创建数据表
                        Task[] changeTasks = new Task[4];
                        // Four tasks drain the shared pool in parallel; each script is taken by
                        // exactly one task. A failing script is logged, and the worker fails with it
                        // once the connection is back on the main database.
                        int createSqlIndex = 0;
                        Exception failed = null;
                        for (int i = 0; i < changeTasks.Length; i++)
                        {
                            // Every task shares pools, createSqlIndex, step and failed with the
                            // loop.
                            changeTasks[i] = Task.Factory.StartNew(() =>
                            {
                                string[] createSql = null;
                                while ((createSql = pools.Pop()) != null)
                                {
                                    // The counter is raised atomically, so the n-th script taken,
                                    // counted over all tasks, reports step n+2.
                                    Interlocked.Increment(ref createSqlIndex);
                                    step = createSqlIndex + 2;
                                    ReportProgress(step, string.Format("创建数据表[{0}]", createSql[0]));
                                    try
                                    {
                                        SqlHelper.DataBaseHelper.ExecuteNonQuery(createSql[1]);
                                    }
                                    catch (Exception ex)
                                    {
                                        // The failing script's label, the exception and the full
                                        // SQL are logged. The remaining scripts still run.
                                        log.Error(string.Format("创建数据表[{0}]失败:{1}  sql:{2}", createSql[0], ex, createSql[1]));
                                        // When several scripts fail, the exception that is thrown
                                        // later is whichever was stored last.
                                        failed = ex;
                                    }
                                }
                            });
                        }
                        // The connection may be switched back only after every script has run.
                        Task.WaitAll(changeTasks);    //等等所有的任务执行完毕

                        #region 创建数据表完毕
                        // If no main database name was recorded, the connection stays on the new
                        // database.
                        if (!string.IsNullOrEmpty(oldMainDbName))
                            ConnectionManager.Instance.ChangeDataBase(oldMainDbName); //改回主数据库连接，以便数据库操作之用。
                        // The error is thrown only after the connection is restored, so a failed
                        // run leaves the main connection usable.
                        if (failed != null)
                            throw failed;
                        #endregion

                        //创建地区代码
                        if (copyFromCode)
                        {
                            step++;
                            ReportProgress(step, "恢复地区代码");
                            log.Debug("恢复地区代码");
                            IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
                            dalRegion.CopyInto(databaseName, dqdm, "regioninfo");
                            step++;
                            ReportProgress(step, "恢复非同级地区代码");
                            log.Debug("恢复非同级地区代码");
                            dalRegion.CopyInto(databaseName, dqdm, "regionfeitongji");

                            step++;
                            ReportProgress(step, "恢复地区分类代码");
                            log.Debug("恢复地区分类代码");
                            dalRegion.CopyInto(databaseName, dqdm, "regionclassificationinfo", 1);

                            step++;
                            ReportProgress(step, "恢复学校代码");
                            log.Debug("恢复学校代码");
                            //创建学校代码
                            IDALSchool dalSchool = DALResolver.Instance.Resolve<IDALSchool>();
                            dalSchool.CopyInto(databaseName, dqdm, "schoolclassificationinfo", 1);
                            // When dqdm equals dwdm, ignoring case, "" is passed as the school
                            // filter. Otherwise only the schools for dwdm are copied.
                            if (string.Compare(dqdm, this.dwdm, true) == 0)
                            {
                                dalSchool.CopyInto(databaseName, dqdm, "");
                            }
                            else
                            {
                                dalSchool.CopyInto(databaseName, dqdm, dwdm);
                            }
                            IDALCode dalCode = DALResolver.Instance.Resolve<IDALCode>();
                            ModelAPPVar appVarRoot = new ModelAPPVar();
                            appVarRoot.KeyName = "rootdwdm";
                            // rootdwdm holds dwdm for accountType 0 and dqdm for any other type.
                            if (accountType == 0)
                            {
                                appVarRoot.Value = this.dwdm;
                            }
                            else
                            {
                                appVarRoot.Value = dqdm;
                            }
                            // Both app variables are written into the new database named by
                            // databaseName.
                            dalCode.AppVarAddOrUpdate(appVarRoot, null, databaseName);
                            ModelAPPVar appVarAccountType = new ModelAPPVar()
                            {
                                KeyName = "accounttype",
                                Value = accountType.ToString()
                            };
                            dalCode.AppVarAddOrUpdate(appVarAccountType, null, databaseName);
                            // Reports the completion with the same step number as the school copy.
                            ReportProgress(step, "恢复学校代码完成！");
                            log.Debug("恢复学校代码完成");
                        }
            }

        }
    }
}
