/*
 * Builds a per-account, per-year database on a BackgroundWorker thread. Begin stores the
 * parameters and starts the worker, and DoWork does nothing when the database already exists.
 * Otherwise DoWork reads every file entry from one or two password-protected zip packages under
 * DB/<option>/<year> and turns each entry into a script that starts with a use statement for the
 * target database. It puts all the scripts in a shared pool, creates the database, and then lets
 * four parallel tasks run the pool while they report progress. When copyFromCode is set, it then
 * copies the region and school code tables into the new database and writes two app variables.
 */
using Beldevo.DataAccess;
using Beldevo.DataAccess.Controller;
using Beldevo.Model;
using Beldevo.Model.Enums;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Data.Common;
using Beldevo.DataAccess.Code;

using System.IO;
using System.Threading.Tasks;
using System.Threading;
using static Beldevo.DataAccess.SqlHelper;
using Beldevo.DataAccess.Region;
using Beldevo.DataAccess.School;

namespace Beldevo.Module
{/// <summary>
    /// 创建账户数据库
    /// </summary>
    public class CreateAccountDatabase : BackgroundWorker
    {
        /// <summary>
        /// Compared with (int)AccountType.Upper. Upper accounts load only t0.zip and store dwdm as
        /// rootdwdm. Every other value loads t0.zip and t1.zip and stores dqdm.
        /// </summary>
        private int accountType;
        private string databaseName;
        private string dqdm;
        /// <summary>
        /// Begin rejects null or empty values. When this equals dqdm (case ignored), the school
        /// copy is given an empty third argument instead.
        /// </summary>
        private string dwdm;
        private int year;
        private DataBaseOptions option = DataBaseOptions.MySql;
        /// <summary>
        /// When true, three extra progress steps are counted, and the code tables and app variables
        /// are written after the scripts run.
        /// </summary>
        private bool copyFromCode = true;

        /// <summary>
        /// Expected number of progress steps. DoWork sets it only after the packages are read, so
        /// it is meaningful only from the first ProgressChanged onward.
        /// </summary>
        private int _TotalStep;

        public int TotalStep
        {
            get { return _TotalStep; }
            set { _TotalStep = value; }
        }

        /// <summary>
        /// 创建期间代码数据库
        /// </summary>
        public CreateAccountDatabase()
        {
            // Without this flag, every ReportProgress call in DoWork would throw
            // InvalidOperationException.
            this.WorkerReportsProgress = true;
            DoWork += new DoWorkEventHandler(CreateAccountDatabase_DoWork);
        }

        /// <summary>
        /// dwdm is checked before any field is assigned, so a rejected call leaves the earlier
        /// settings unchanged. RunWorkerAsync throws if the worker is still busy from a previous
        /// Begin.
        /// </summary>
        public void Begin(int accountType, string databaseName, string dqdm, string dwdm, int year, DataBaseOptions option, bool copyFromCode = true)
        {
            if (string.IsNullOrEmpty(dwdm))
            {
                throw new ArgumentException("dwdm 不能为空");
            }
            this.accountType = accountType;
            this.databaseName = databaseName;
            this.dqdm = dqdm;
            this.dwdm = dwdm;
            this.year = year;
            this.option = option;
            this.copyFromCode = copyFromCode;
            RunWorkerAsync();
        }

        /// <summary>
        /// 获取在DB数据库中数据库名称
        /// </summary>
        /// <param name="accountID"></param>
        /// <param name="dqdm"></param>
        /// <param name="year"></param>
        /// <returns></returns>
        public static string GetUserDatabaseName(int accountID, string dqdm, int year)
        {
            // For example, accountID 3, dqdm "12" and year 2030 give "jyjf2_3_12_2030".
            return string.Format("jyjf2_{0}_{1}_{2}", accountID, dqdm, year);
        }
        /// <summary>
        /// 创建账户数据库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CreateAccountDatabase_DoWork(object sender, DoWorkEventArgs e)
        {
            // A year deleted in 年份数据表管理 keeps its database: one that still stands is not made again (its scripts'
            // inserts would fail), so that 添加 writes the year for it.
            if (DALResolver.Instance.Resolve<IDALController>().DatabaseExists(this.databaseName))
            {
                return;
            }
            var packageList = new List<string>();
            // t0.zip is always read, and t1.zip is added after it only for non-Upper accounts.
            // Both paths are resolved relative to the application base directory.
            if (this.accountType == (int)AccountType.Upper)
            {
                //通过年份获取到所在的目录

                packageList.Add(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.Combine("DB", option.ToString(), year.ToString(), "t0.zip")));
            }
            else
            {
                packageList.Add(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.Combine("DB", option.ToString(), year.ToString(), "t0.zip")));
                packageList.Add(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.Combine("DB", option.ToString(), year.ToString(), "t1.zip")));
            }
            // Shared by the four tasks below. A null result from Pop is what ends each task's
            // loop.
            ObjectSyncPool<string[]> pools = new ObjectSyncPool<string[]>();
            foreach (var packagePath in packageList)
            {
                //取得包中所有执行文件的内容
                using (FileStream fs = new FileStream(packagePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (ZipInputStream zis = new ZipInputStream(fs))
                    {
                        // The entries are encrypted, so the password must be set before the first
                        // GetNextEntry.
                        zis.Password = "beldevodb";
                        ZipEntry theEntry;
                        string tmpSqlKey = string.Empty;
                        string tmpSqlValue = string.Empty;
                        // Each GetNextEntry moves the stream to the next entry. The inner Read
                        // loop then returns that entry's bytes until it returns 0.
                        while ((theEntry = zis.GetNextEntry()) != null)
                        {
                            // Directory entries carry no script and are skipped.
                            if (theEntry.IsFile)
                            {
                                // The key is used only in the progress text. For example,
                                // "obj_users.sql" gives "users". Replace removes every occurrence,
                                // not just a prefix or suffix.
                                tmpSqlKey = theEntry.Name.Replace("obj_", "").Replace(".sql", "");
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
                                    // GetBuffer can return an array larger than the data written,
                                    // so decoding is limited to Length bytes.
                                    tmpSqlValue = Encoding.UTF8.GetString(sqlStream.GetBuffer(), 0, (int)sqlStream.Length);
                                    // Each script selects the new database itself, because the
                                    // tasks share no connection state. Backticks in the name are
                                    // doubled, so a`b becomes `a``b`.
                                    tmpSqlValue = string.Format("use `{0}`;{1}", this.databaseName.Replace("`", "``"), tmpSqlValue);
                                    pools.Push(new string[] { tmpSqlKey, tmpSqlValue });

                                }
                            }
                        }
                    }
                }
            }
            if (copyFromCode)
            {
                // Adds the three copy steps. For example, 10 scripts give 13.
                this.TotalStep = pools.Count() + 3;
            }
            else
            {
                this.TotalStep = pools.Count();
            }
            // Step 1 is reserved for creating the database.
            int step = 1;
            string sql = string.Format("CREATE DATABASE IF NOT EXISTS `{0}`  DEFAULT CHARACTER SET utf8;", this.databaseName.Replace("`", "``"));
            this.ReportProgress(step, string.Format("创建库[{0}]", this.databaseName));
            //创建数据库
            DataBaseHelper.ExecuteNonQuery(sql);

            // Four workers run in parallel, all pulling from the same pool.
            Task[] tasks = new Task[4];
            int createSqlIndex = 0;
            for (int i = 0; i < tasks.Length; i++)
            {
                tasks[i] = Task.Factory.StartNew(() =>
                {
                    string[] tmpSql = null;
                    while ((tmpSql = pools.Pop()) != null)
                    {
                        // The atomic increment gives each script a distinct index across the
                        // tasks. With 10 scripts, the script steps run from 3 to 12.
                        Interlocked.Increment(ref createSqlIndex);
                        step = createSqlIndex + 2;
                        this.ReportProgress(step, string.Format("创建数据表[{0}]", tmpSql[0]));
                        DataBaseHelper.ExecuteNonQuery(tmpSql[1]);
                    }
                });
            }
            // If any script throws, WaitAll raises an AggregateException. DoWork then ends, and
            // BackgroundWorker reports the error in RunWorkerCompleted.
            Task.WaitAll(tasks);

            //复制地区编码表
            //复制学校代码表
            if (copyFromCode)
            {
                step++;
                // The step counter continues from the last value a task wrote, covering the three
                // copy steps.
                this.ReportProgress(step, "恢复地区代码");
                IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
                dalRegion.CopyInto(databaseName, dqdm, "regioninfo");

                step++;
                this.ReportProgress(step, "恢复非同级地区代码");
                //地区非同级
                dalRegion.CopyInto(databaseName, dqdm, "regionfeitongji");
                step++;
                this.ReportProgress(step, "恢复学校代码");
                IDALSchool dalSchool = DALResolver.Instance.Resolve<IDALSchool>();

                // The comparison ignores case. When the two codes match, an empty third argument
                // is passed instead of dwdm.
                if (string.Compare(dqdm, dwdm, true) == 0)
                {
                    dalSchool.CopyInto(databaseName, dqdm, "");
                }
                else
                {
                    dalSchool.CopyInto(databaseName, dqdm, dwdm);
                }

                var dalCode = DALResolver.Instance.Resolve<IDALCode>();
                var modelAppVar1 = new ModelAPPVar();
                modelAppVar1.KeyName = "rootdwdm";
                // rootdwdm holds dwdm for Upper accounts and dqdm for all others.
                if (accountType == (int)AccountType.Upper)
                {
                    modelAppVar1.Value = dwdm;
                }
                else
                {
                    modelAppVar1.Value = dqdm;
                }
                dalCode.AppVarAddOrUpdate(modelAppVar1, null, databaseName);
                //添加账户类型
                var modelAppVar2 = new ModelAPPVar() { KeyName = "accounttype", Value = accountType.ToString() };
                dalCode.AppVarAddOrUpdate(modelAppVar2, null, databaseName); 
            }
        }
    }
}
