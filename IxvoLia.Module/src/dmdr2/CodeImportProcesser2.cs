/*
 * Imports a zipped package of region and school codes into the code database on a BackgroundWorker
 * thread. Begin clears the per-run caches, stores the target region code, package version and
 * path, and then starts the worker. The DoWork handler takes one of two paths. When no root region
 * code is stored yet, it loads the package straight into the live tables. Otherwise it stages the
 * package in temporary tables, lets the user confirm deleting accounts whose codes have vanished,
 * and swaps the staged tables in by drop and rename. Both paths read the archive through one of
 * two ImportPackageData overloads, which recurse into nested zips, parse XML entries, skip codes
 * already held in shared hash sets and write rows in batches, while status text reaches the UI
 * through ReportProgress and success is signalled only by e.Result being set to 1.
 */
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Account;
using IxvoLia.DataAccess.Code;
using IxvoLia.DataAccess.Controller;
using Beldevo.Model;
using IxvoLia.Model;
using IxvoLia.Model.Account;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.IO;
using System.Windows;
using IxvoLia.JTableLibUnity;
using ICSharpCode.SharpZipLib.Zip;
using log4net;
using System.ComponentModel;
using IxvoLia.Configuration;
using Beldevo.Year_2018_Rep.Module;

namespace IxvoLia.Module.dmdr2
{
    /// <summary>
    /// 年报数据采集代码导入2.0核心类
    /// </summary>
    public class CodeImportProcesser2 : BackgroundWorker
    {
        /// <summary>
        /// The region code being imported. It is compared with each parsed row to pick the revision
        /// time, saved as the rootdqdm app variable on success, and passed to the statistics and
        /// account calls.
        /// </summary>
        internal string dqdm;
        private string dqmc;
        public long packageVersion;
        private ILog log = LogManager.GetLogger(typeof(CodeImportProcesser2));
        /// <summary>
        /// Set by Begin and opened by DoWork. Nested archives are passed to the recursive call as a
        /// parameter, so this field always names the outer package.
        /// </summary>
        string zipPackagePath;//路径地址
        //代码包的最后修订时间
        private string time = string.Empty;
        //导入数据时需要的全局变量/**开始**/
        string importRegionDatatableName = "regionimport";
        /// <summary>
        /// Live region table. A first import truncates and fills it directly; a later import drops
        /// it and renames the staging table onto its name.
        /// </summary>
        string regionInfo = "regioninfo";
        /// <summary>
        /// Comparison table created from the live region table and filled by
        /// CreateRegionOriginalNotHave. The swap loop drops it together with the live tables.
        /// </summary>
        string compareRegionOriginalHave = "regionoriginalhas";
        /// <summary>
        /// Classification staging tables receive rows only when DoWork picks the overload that
        /// reads classification files.
        /// </summary>
        string importRegionClassDatatableName = "regionclassificationinfoimport";
        string regionClassInfo = "regionclassificationinfo";
        string compareRegionClassOriginalHave = "regionclassificationinfooriginalhas";
        /// <summary>
        /// Classification staging and comparison tables follow the same naming pattern as the
        /// region ones: import, live, and original-has.
        /// </summary>
        string importSchoolClassDatatableName = "schoolclassificationinfoimport";
        string schoolClassInfo = "schoolclassificationinfo";
        string compareSchoolClassOriginalHave = "schoolclassificationinfooriginalhas";
        /// <summary>
        /// School staging, comparison and live tables, used the same way as the three region tables
        /// above.
        /// </summary>
        string importSchoolDatatableName = "schoolimport";
        string compareSchoolOriginalHave = "schooloriginalhas";
        string schoolInfo = "schoolinfo";
        /// <summary>
        /// Read once when the processor is constructed, so a later change to SqlHelper.DBCodeName
        /// does not affect an existing instance.
        /// </summary>
        string targetDatabase = SqlHelper.DBCodeName;
        //是否是当前年代码包
        private bool isCurrentData = true;
        /// <summary>
        /// Year passed to the constructor. Only 2016, together with no account school in the user
        /// context, selects the overload that also imports classification tables.
        /// </summary>
        private int year;
        /**结束**/

        private HashSet<string> RegionDQDMCache = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// These sets hold codes already buffered in this run, compared case-insensitively. Regions
        /// are keyed by DQDM and schools by XXDM. The sets are shared across recursive calls, so a
        /// code repeated in a later entry or a nested archive is kept once, and the first
        /// occurrence wins. Only Begin clears them.
        /// </summary>
        private HashSet<string> SchoolDQDMCache = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Keyed by the classification row's DQDM and filled only by the overload that reads
        /// classification files.
        /// </summary>
        private HashSet<string> RegionClassDQDMCache = new HashSet<string>(StringComparer.OrdinalIgnoreCase);//区域分类
        private HashSet<string> SchoolClassDQDMCache = new HashSet<string>(StringComparer.OrdinalIgnoreCase);//学校分类
        private HashSet<string> JTableDQDMCache = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Batch threshold. A buffer is flushed once it holds more than this many rows, but the
        /// check runs only after a whole XML entry is parsed. For example, one entry with 10,000
        /// new regions is written as a single insert of 10,000 rows.
        /// </summary>
        private int UpdateCount = 3000;
        /// <summary>
        /// Wires DoWork to the handler, so RunWorkerAsync in Begin runs the import on a thread-pool
        /// thread.
        /// </summary>
        public CodeImportProcesser2(int _year)
            : base()
        {
            // ReportProgress throws InvalidOperationException unless this is true, and
            // ShowProcessMsg sends every status line through it.
            this.WorkerReportsProgress = true;
            // Lets a caller's CancelAsync set CancellationPending. The import checks that flag
            // between steps and between archive entries.
            this.WorkerSupportsCancellation = true;
            this.DoWork += new System.ComponentModel.DoWorkEventHandler(this.CodeImportProcesser_DoWork);
            this.year = _year;
        }

        /// <summary>
        /// 开始代码包导入工作
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="dqmc"></param>
        /// <param name="packageVersion"></param>
        /// <param name="zipPackagePath"></param>
        public void Begin(string dqdm, string dqmc, long packageVersion, string zipPackagePath)
        {
            // Starting each run with empty sets matters: otherwise codes from a previous import
            // would be skipped as duplicates and never written.
            RegionDQDMCache.Clear();
            SchoolDQDMCache.Clear();
            SchoolClassDQDMCache.Clear();
            RegionClassDQDMCache.Clear();
            JTableDQDMCache.Clear();
            // Re-arms the one-time prompt about a package that is not a valid 2016 package.
            isCurrentData = true;
            this.dqdm = dqdm;
            this.dqmc = dqmc;
            this.packageVersion = packageVersion;
            this.zipPackagePath = zipPackagePath;
            // RunWorkerAsync throws InvalidOperationException if the worker is still busy from an
            // earlier Begin.
            RunWorkerAsync();
        }
        /// <summary>
        /// Runs on the worker thread. Any exception is logged and swallowed, leaving e.Result null,
        /// and the completion handler sees that same null for a failure, a cancellation or a user
        /// refusal.
        /// </summary>
        private void CodeImportProcesser_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Data access objects are resolved per run from the shared resolver rather than
                // held as fields.
                IDALController ctrl = DALResolver.Instance.Resolve<IDALController>();
                IDALCode daCode = DALResolver.Instance.Resolve<IDALCode>();
                //检查系统里是否已有代码
                ModelAPPVar modelRoot = daCode.GetAppVar("rootdqdm", targetDatabase);
                if (modelRoot == null)          //没有任何现存的代码包,直接导入
                {
                    ShowProcessMsg("系统里没代码，直接导入");
                    // Built here but saved only at the end, after the package loaded and the user
                    // confirmed. An aborted first import therefore leaves no rootdqdm, and the
                    // next run takes this branch and truncates again.
                    modelRoot = new ModelAPPVar() { KeyName = "rootdqdm", Value = dqdm };
                    //清空地区/学校表
                    ctrl.TruncateDatatable(targetDatabase, schoolInfo);
                    ctrl.TruncateDatatable(targetDatabase, regionInfo);
                    bool isOk = false;
                    // Selects the overload that also reads classification files. The same test is
                    // repeated at the staging import, the drop loop and the rename step, and all
                    // four must stay in step.
                    if (year == 2016 && UserContext.Instance.AccountSchoolInfo == null)
                    {
                        isOk = this.ImportPackageData(zipPackagePath, regionInfo, schoolInfo, regionClassInfo, schoolClassInfo, targetDatabase);
                    }
                    else
                    {
                        isOk = this.ImportPackageData(zipPackagePath, regionInfo, schoolInfo, targetDatabase);
                    }

                    // A false result means the overload already showed its own error or the user
                    // declined. Rows written before that point remain in the live tables.
                    if (CancellationPending || !isOk)
                    {
                        return;
                    }
                    // time holds the revision time of the last parsed row whose region code equals
                    // dqdm. If no such row was seen it stays empty and the confirmation is
                    // skipped.
                    if (!string.IsNullOrEmpty(time))
                    {
                        // Any answer other than Yes ends the run without the statistics rows and
                        // without saving rootdqdm.
                        if (MessageBox.Show(string.Format("导入代码版本的最后修订时间为：\n{0}！是否继续", time), "提示", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                        {
                            return;
                        }
                    }
                    //添加地区飞同级统计
                    daCode.CreateRegionFeiTongJi(dqdm, targetDatabase, regionInfo);
                    // Runs on the freshly filled live tables. Both calls take table names, so the
                    // other branch repeats them against the staging tables.
                    daCode.DeleteRegionHasAny(targetDatabase, schoolInfo, regionInfo);
                    daCode.AppVarAddOrUpdate(modelRoot, databaseName: targetDatabase);//更新rootdqdm的值
                    // Set only after rootdqdm is saved, so 1 means the codes and the root value
                    // are both in place.
                    e.Result = 1;
                }
                else                            //发现有现存的代码包，导入到专门的临时表
                {
                    // Fixed at false, so the staging block below runs and the return after the
                    // account dialog does not apply.
                    bool isSmallLevel = false;

                    if (!isSmallLevel)
                    {
                        // Staging and comparison tables left by an earlier run are dropped first,
                        // so CreateFrom can create them again under the same names.
                        string[] tableNameArr = new string[] { importRegionDatatableName, compareRegionOriginalHave,  importRegionClassDatatableName, compareRegionClassOriginalHave, importSchoolClassDatatableName, compareSchoolClassOriginalHave, importSchoolDatatableName, compareSchoolOriginalHave };
                        foreach(var v in tableNameArr)
                        {
                            ctrl.DropDatatable(targetDatabase, v);
                        }

                        ShowProcessMsg("创建地区临时表");
                        // Each CreateFrom call pairs a new table name with the live table it is
                        // based on. Region tables come first, then school, with a cancellation
                        // check after each pair.
                        daCode.CreateFrom(importRegionDatatableName,targetDatabase, regionInfo, targetDatabase);
                        daCode.CreateFrom(compareRegionOriginalHave, targetDatabase, regionInfo, targetDatabase);
                        if (CancellationPending) { return; }
                        ShowProcessMsg("创建学校临时表");
                        daCode.CreateFrom(importSchoolDatatableName, targetDatabase, schoolInfo, targetDatabase);
                        daCode.CreateFrom(compareSchoolOriginalHave,targetDatabase, schoolInfo, targetDatabase);
                        if (CancellationPending) { return; }

                        // Classification staging tables are created on every run, even when the
                        // non-2016 overload will leave them empty.
                        daCode.CreateFrom(importRegionClassDatatableName, targetDatabase, regionClassInfo, targetDatabase);
                        daCode.CreateFrom(compareRegionClassOriginalHave, targetDatabase, regionClassInfo, targetDatabase);
                        if (CancellationPending) { return; }
                        daCode.CreateFrom(importSchoolClassDatatableName, targetDatabase, schoolClassInfo, targetDatabase);
                        daCode.CreateFrom(compareSchoolClassOriginalHave, targetDatabase, schoolClassInfo, targetDatabase);
                        if (CancellationPending) { return; }

                        //加载最新代码包到临时表
                        ShowProcessMsg("导入代码包到临时表");
                        bool importIsOk = false;
                        // Same year and account test as in the first-import branch. The staging
                        // tables take the place of the live ones as targets.
                        if (year == 2016 && UserContext.Instance.AccountSchoolInfo == null)
                        {
                            importIsOk = this.ImportPackageData(zipPackagePath, importRegionDatatableName, importSchoolDatatableName, importRegionClassDatatableName, importSchoolClassDatatableName, targetDatabase);
                        }
                        else
                        {
                            importIsOk = this.ImportPackageData(zipPackagePath, importRegionDatatableName, importSchoolDatatableName, targetDatabase);
                        }

                        // Returning here leaves the staging tables in the database. The drop loop
                        // at the start of the next run removes them.
                        if (CancellationPending || !importIsOk)
                        {
                            return;
                        }
                        if (!string.IsNullOrEmpty(time))
                        {
                            if (MessageBox.Show(string.Format("导入代码版本的最后修订时间为：\n{0}！是否继续", time), "提示", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                            {
                                return;
                            }
                        }
                        //添加地区飞同级统计
                        daCode.CreateRegionFeiTongJi(dqdm, targetDatabase, importRegionDatatableName);
                        // Run on the staging tables, so the live tables stay untouched until the
                        // user has seen the account check.
                        daCode.DeleteRegionHasAny(targetDatabase, importSchoolDatatableName, importRegionDatatableName);

                        ShowProcessMsg("创建地区临时表数据");
                        // The comparison tables are filled from the live and staging tables, so
                        // these calls must follow the complete staging import.
                        daCode.CreateRegionOriginalNotHave(compareRegionOriginalHave, regionInfo, importRegionDatatableName, targetDatabase);
                        if (CancellationPending) { return; }
                        ShowProcessMsg("创建学校临时表数据");
                        daCode.CreateSchoolOriginalNotHave(compareSchoolOriginalHave, schoolInfo, importSchoolDatatableName,targetDatabase);
                        if (CancellationPending) { return; }
                    }
                    //获取新代码包中已不存在的代码对应的账套
                    ObservableCollection<ModelAccountInfo> deleteAccounts = daCode.GetDeleteAccountsFromCode(dqdm);
                    // Null or empty means no account is tied to a vanished code. The import then
                    // goes straight to the table swap without asking.
                    if (deleteAccounts != null && deleteAccounts.Count > 0)
                    {
                        bool continueImportCode = false;
                        // Invoke blocks until the modal dialog closes on the UI thread, so
                        // continueImportCode holds the user's choice before the checks below read
                        // it. The window has to be created on the UI thread, not on this worker.
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            CodeChangedDialog2 dialog = new CodeChangedDialog2(deleteAccounts);
                            dialog.Owner = Application.Current.MainWindow;
                            dialog.ShowDialog();

                            continueImportCode = dialog.ContinueWork;
                        }));

                        if (isSmallLevel)
                        {
                            return;
                        }
                        // Declining leaves the live tables and accounts untouched; only the
                        // staging and comparison tables remain.
                        if (!continueImportCode)
                        {
                            return;
                        }
                        ShowProcessMsg("删除账套及数据");
                        IAccountDAL dal = DALResolver.Instance.Resolve<IAccountDAL>();
                        // Every listed account is deleted before any live table is dropped.
                        foreach (ModelAccountInfo item in deleteAccounts)
                        {
                            dal.DeleteAccountAndDBSAndDataset(item.AccountID,0);
                        }
                    }

                    ShowProcessMsg("整理数据库及导入数据");
                    //代码导入
                    //删除当前表及差集表，将临时表导入为当前表

                    string[] tableNameArray = new string[] { regionInfo, compareRegionOriginalHave, regionClassInfo, compareRegionClassOriginalHave, schoolClassInfo, compareSchoolClassOriginalHave, schoolInfo, compareSchoolOriginalHave };
                    // The live tables must be dropped before the renames, since a rename onto an
                    // existing name cannot take its place. The comparison tables are dropped as
                    // well, because they are only needed for the account check. The class tables
                    // are dropped only where staged ones replace them below.
                    foreach (var v in tableNameArray)
                    {
                        // The live classification tables are kept unless the 2016 overload filled
                        // staged copies. For example, with year 2018, regionclassificationinfo
                        // survives while regionoriginalhas is dropped.
                        if ((v == regionClassInfo || v == schoolClassInfo) && !(year == 2016 && UserContext.Instance.AccountSchoolInfo == null))
                        {
                            continue;
                        }
                        ctrl.DropDatatable(targetDatabase, v);
                    }
                    // Region and school staging tables are always renamed onto the live names.
                    // Classification ones are renamed only under the 2016 test, matching the drop
                    // loop above.
                    ctrl.RenameDatatable(targetDatabase, importRegionDatatableName, regionInfo);
                    ctrl.RenameDatatable(targetDatabase, importSchoolDatatableName, schoolInfo);
                    if (year == 2016 && UserContext.Instance.AccountSchoolInfo == null)
                    {
                        ctrl.RenameDatatable(targetDatabase, importRegionClassDatatableName, regionClassInfo);
                        ctrl.RenameDatatable(targetDatabase, importSchoolClassDatatableName, schoolClassInfo);
                    }

                    //更新rootdqdm的值
                    modelRoot.Value = dqdm;
                    // Writing the root code last means the next run takes the staging path and
                    // compares against this package.
                    daCode.AppVarAddOrUpdate(modelRoot, databaseName: targetDatabase);

                    e.Result = 1;
                    ShowProcessMsg("代码导入完毕");
                }
            }
            catch (Exception ex)
            {
                // Only logged: the user sees no message from this handler, and e.Result stays
                // unset.
                log.Error("代码导入出现错误", ex);
            }
        }

        /// <summary>
        /// Walks one archive, and through recursion any nested zip entries, filling the region and
        /// school tables named by the caller. It returns false when a write fails, the user stops
        /// at the package prompt, or an exception occurs, and it shows a message in each case
        /// before returning. schoolCount and regionCount are passed by value, so a nested call
        /// starts its progress totals from the parent's current values and its additions do not
        /// flow back.
        /// </summary>
        private bool ImportPackageData(string zipPackagePath, string importRegionDatatableName, string importSchoolDatatableName,string databaseName,int schoolCount=0,int regionCount=0)
        {
            // The same password is set on the outer stream and, through the recursive call, on
            // every nested archive.
            string password = "123456";
            // Buffers belong to one call. A parent flushes its own rows after its loop, and each
            // nested archive flushes its own rows.
            List<ModelRegionInfo> regions = new List<ModelRegionInfo>();
            List<ModelSchoolInfo> schools = new List<ModelSchoolInfo>();
            // Updated for every file entry, so the catch block can name the entry being processed.
            string fileName = string.Empty;
            try
            {
                string tempPath = Path.GetTempPath();
                // One helper per archive level, created for the target database and year and
                // disposed after this level's final flush.
                using (CodeImportHelper helper = new CodeImportHelper(databaseName,year))
                {
                    using (FileStream fs = new FileStream(zipPackagePath, FileMode.Open))
                    {
                        using (ZipInputStream zipInputStream = new ZipInputStream(fs))
                        {
                            zipInputStream.Password = password;
                            ZipEntry ent;
                            // Cancellation is checked only between entries. A cancelled loop still
                            // runs the final flush and returns true, so DoWork tests
                            // CancellationPending itself.
                            while ((ent = zipInputStream.GetNextEntry()) != null && !CancellationPending)
                            {
                                // Directory entries are skipped. File entries that are neither
                                // .zip nor .xml are passed over without being read.
                                if (ent.IsFile)
                                {
                                    fileName = ent.Name;
                                    if (ent.Name.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))//压缩包的嵌套     //解压下来，处理
                                    {
                                        ///先解压下来,处理
                                        string saveByPath = Path.Combine(tempPath, Path.GetDirectoryName(ent.Name));
                                        // The entry's folder path is recreated under the temp
                                        // folder; for example, "sub/a.zip" is written to
                                        // <temp>\sub\a.zip.
                                        string saveByFile = Path.GetFileName(ent.Name);
                                        string savePathName = Path.Combine(saveByPath, saveByFile);
                                        // An entry whose path resolves outside the temp folder,
                                        // such as "../x.zip", is neither written nor imported.
                                        bool insideTempPath = IsInsideFolder(tempPath, savePathName);
                                        if (insideTempPath && saveByPath.Length > 0 && !Directory.Exists(saveByPath))
                                        {
                                            Directory.CreateDirectory(saveByPath);
                                        }
                                        // Extraction and the nested import happen only when the
                                        // target is inside the temp folder and has a file name. A
                                        // failed nested import returns false at once, skipping
                                        // this level's final flush.
                                        if (insideTempPath && saveByFile != string.Empty)
                                        {
                                            // FileMode.Create overwrites a file left by an earlier
                                            // run under the same name.
                                            using (FileStream fsWrite = new FileStream(savePathName, FileMode.Create, FileAccess.ReadWrite))
                                            {
                                                int size = 2048;
                                                byte[] buffer = new byte[2048];
                                                while (true)
                                                {
                                                    // Read returns 0 at the end of the current entry,
                                                    // not of the whole archive, so this loop copies
                                                    // exactly one entry.
                                                    size = zipInputStream.Read(buffer, 0, buffer.Length);
                                                    if (size > 0)
                                                    {
                                                        fsWrite.Write(buffer, 0, size);
                                                    }
                                                    else
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                            //再处理
                                            if (!ImportPackageData(savePathName, importRegionDatatableName, importSchoolDatatableName, databaseName,schoolCount,regionCount))
                                                return false;
                                        }
                                    }
                                    else if (ent.Name.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))//xml文件
                                    {
                                        // XML entries are buffered whole in memory and rewound, so
                                        // CodeXMLReader parses from the start.
                                        using (MemoryStream ms = new MemoryStream())
                                        {
                                            //直接读到内存里处理
                                            int size = 2048;
                                            byte[] buffer = new byte[2048];
                                            while (true)//获取压缩包里的文件
                                            {
                                                size = zipInputStream.Read(buffer, 0, buffer.Length);
                                                if (size > 0)
                                                {
                                                    ms.Write(buffer, 0, size);
                                                }
                                                else
                                                {
                                                    break;
                                                }
                                            }
                                            ms.Position = 0;
                                            // Names are tested in order: regions by the exact
                                            // suffix, schools by substring. Any other XML name,
                                            // including classification files in this overload,
                                            // reaches the package check.
                                            if (ent.Name.EndsWith("regioninfo.xml", StringComparison.OrdinalIgnoreCase))//整理data为regioninfo.xml
                                            {
                                                foreach (var v in CodeXMLReader.ReadRegion(ms))
                                                {
                                                    // A code already in the run-wide set is dropped, so
                                                    // the first occurrence across all entries and nested
                                                    // archives is the one written.
                                                    if (!RegionDQDMCache.Contains(v.DQDM))
                                                    {
                                                        // With several rows matching dqdm, the last one
                                                        // parsed sets time.
                                                        this.time = v.DQDM == dqdm ? v.UpdateTime.ToString("yyyy-MM-dd hh:mm:ss") : this.time;
                                                        regions.Add(v);
                                                        RegionDQDMCache.Add(v.DQDM);
                                                    }
                                                }
                                                // Runs once per entry, after all of that entry's
                                                // rows are buffered.
                                                if (regions.Count > UpdateCount)//导入地区数据到数据库
                                                {
                                                    // On failure the method returns false. Batches
                                                    // inserted earlier stay in the table.
                                                    if (helper.InsertRegionToDatabase(regions, importRegionDatatableName))
                                                    {
                                                        regionCount += regions.Count;
                                                        // The count is cumulative for this call; for
                                                        // example, a first batch of 3,001 rows reports 3001.
                                                        ShowProcessMsg("已导入{0}个地区代码", regionCount);
                                                        regions.Clear();
                                                    }
                                                    else
                                                    {
                                                        MessageBox.Show("写入数据库出现错误");
                                                        return false;
                                                    }
                                                }
                                            }
                                            else if (ent.Name.IndexOf("schoolinfo", StringComparison.OrdinalIgnoreCase) >= 0)//学校
                                            {
                                                // Schools are deduplicated by the school code XXDM,
                                                // while time is matched on the school's region code
                                                // DQDM.
                                                foreach (var v in CodeXMLReader.ReadSchool(ms))
                                                {
                                                    if (!SchoolDQDMCache.Contains(v.XXDM))
                                                    {
                                                        this.time = v.DQDM == dqdm ? v.UpdateTime.ToString("yyyy-MM-dd hh:mm:ss") : this.time;
                                                        schools.Add(v);
                                                        SchoolDQDMCache.Add(v.XXDM);
                                                    }
                                                }
                                                if (schools.Count > UpdateCount)//导入学校数据到数据库
                                                {
                                                    if (helper.InsertSchoolToDatabase(schools, importSchoolDatatableName))
                                                    {
                                                        schoolCount += schools.Count;
                                                        ShowProcessMsg("已导入{0}个学校代码", schoolCount);
                                                        schools.Clear();
                                                    }
                                                    else
                                                    {
                                                        MessageBox.Show("写入数据库出现错误");
                                                        return false;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                //判断代码包是否是属于2016年的代码包
                                                if (isCurrentData && UserContext.Instance.AccountSchoolInfo == null)
                                                {
                                                    // The flag is cleared before the prompt, so the
                                                    // question is asked at most once per Begin, and
                                                    // after a Yes later unrecognised entries pass
                                                    // silently. It is asked only when the user context
                                                    // has no account school.
                                                    isCurrentData = false;
                                                    // A No answer returns false from this level, and the
                                                    // false propagates up through every enclosing
                                                    // recursive call.
                                                    if (MessageBox.Show("当前代码包不是2016年合法代码包，是否继续导入？", "提示", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                                                    {
                                                        return false;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Final flush of rows left below the threshold, which covers every row
                            // when no entry pushed a buffer past 3000.
                            if (regions.Count > 0)
                            {
                                if (helper.InsertRegionToDatabase(regions, importRegionDatatableName))
                                {
                                    regionCount += regions.Count;
                                    ShowProcessMsg("共导入{0}个地区代码", regionCount);
                                    regions.Clear();
                                }
                                else
                                {
                                    MessageBox.Show("写入数据库出现错误");
                                    return false;
                                }
                            }
                            // Schools are flushed after regions. A region failure returns before
                            // any remaining schools are written.
                            if (schools.Count > 0)
                            {
                                if (helper.InsertSchoolToDatabase(schools, importSchoolDatatableName))
                                {
                                    schoolCount += schools.Count;
                                    ShowProcessMsg("共导入{0}个学校代码", schoolCount);
                                    schools.Clear();
                                }
                                else
                                {
                                    MessageBox.Show("写入数据库出现错误");
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // fileName holds the last file entry reached, or stays empty if the exception came
                // before the first entry.
                log.Error(string.Format("包文件:{0}出现错误:{1}", fileName, ex.Message), ex);

                // A message containing "duplicate", in any case, gets the wording about repeated
                // school codes; anything else shows the raw message.
                if (ex.Message.IndexOf("duplicate", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    MessageBox.Show(string.Format("读取到包文件:{0} \n\r但可能出现重复学校代码 \n\r错误：{1} ", fileName, ex.Message));
                }
                else
                {
                    MessageBox.Show(string.Format("读取到包文件:{0} \n\r出现错误:{1}", fileName, ex.Message));
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same archive walk as the overload above, plus region and school classification files
        /// written to two extra tables. It also generates companion region rows for codes ending in
        /// 000. DoWork uses it only under the 2016 test.
        /// </summary>
        private bool ImportPackageData(string zipPackagePath, string importRegionDatatableName, string importSchoolDatatableName, string regionClassDataTableName, string schoolClassDataTableName, string databaseName, int schoolCount = 0, int regionCount = 0)
        {
            string password = "123456";
            List<ModelRegionInfo> regions = new List<ModelRegionInfo>();
            List<ModelSchoolInfo> schools = new List<ModelSchoolInfo>();
            // Classification buffers follow the same per-call lifetime as the region and school
            // buffers.
            List<ClassificationInfo> listRegionClass = new List<ClassificationInfo>();
            List<ClassificationInfo> listSchoolClass = new List<ClassificationInfo>();
            string fileName = string.Empty;
            try
            {
                string tempPath = Path.GetTempPath();
                using (CodeImportHelper helper = new CodeImportHelper(databaseName, year))
                {
                    using (FileStream fs = new FileStream(zipPackagePath, FileMode.Open))
                    {
                        using (ZipInputStream zipInputStream = new ZipInputStream(fs))
                        {
                            zipInputStream.Password = password;
                            ZipEntry ent;
                            // As in the other overload, a cancelled loop still falls through to
                            // the final flushes below.
                            while ((ent = zipInputStream.GetNextEntry()) != null && !CancellationPending)
                            {
                                if (ent.IsFile)
                                {
                                    fileName = ent.Name;
                                    if (ent.Name.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))//压缩包的嵌套     //解压下来，处理
                                    {
                                        ///先解压下来,处理
                                        string saveByPath = Path.Combine(tempPath, Path.GetDirectoryName(ent.Name));
                                        string saveByFile = Path.GetFileName(ent.Name);
                                        string savePathName = Path.Combine(saveByPath, saveByFile);
                                        bool insideTempPath = IsInsideFolder(tempPath, savePathName);
                                        if (insideTempPath && saveByPath.Length > 0 && !Directory.Exists(saveByPath))
                                        {
                                            Directory.CreateDirectory(saveByPath);
                                        }
                                        if (insideTempPath && saveByFile != string.Empty)
                                        {
                                            using (FileStream fsWrite = new FileStream(savePathName, FileMode.Create, FileAccess.ReadWrite))
                                            {
                                                int size = 2048;
                                                byte[] buffer = new byte[2048];
                                                while (true)
                                                {
                                                    size = zipInputStream.Read(buffer, 0, buffer.Length);
                                                    if (size > 0)
                                                    {
                                                        fsWrite.Write(buffer, 0, size);
                                                    }
                                                    else
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                            //再处理
                                            if (!ImportPackageData(savePathName, importRegionDatatableName, importSchoolDatatableName, regionClassDataTableName, schoolClassDataTableName, databaseName, schoolCount, regionCount))
                                                return false;
                                        }
                                    }
                                    else if (ent.Name.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))//xml文件
                                    {
                                        using (MemoryStream ms = new MemoryStream())
                                        {
                                            //直接读到内存里处理
                                            int size = 2048;
                                            byte[] buffer = new byte[2048];
                                            while (true)//获取压缩包里的文件
                                            {
                                                size = zipInputStream.Read(buffer, 0, buffer.Length);
                                                if (size > 0)
                                                {
                                                    ms.Write(buffer, 0, size);
                                                }
                                                else
                                                {
                                                    break;
                                                }
                                            }
                                            // Rewinding is needed because the copy loop leaves the
                                            // position at the end of the stream.
                                            ms.Position = 0;
                                            // Classification names are tested after the region and
                                            // school names, so only entries matching neither of
                                            // those reach them.
                                            if (ent.Name.EndsWith("regioninfo.xml", StringComparison.OrdinalIgnoreCase))//整理data为regioninfo.xml
                                            {
                                                foreach (var v in CodeXMLReader.ReadRegion(ms))
                                                {
                                                    if (!RegionDQDMCache.Contains(v.DQDM))
                                                    {
                                                        this.time = v.DQDM == dqdm ? v.UpdateTime.ToString("yyyy-MM-dd hh:mm:ss") : this.time;
                                                        regions.Add(v);
                                                        RegionDQDMCache.Add(v.DQDM);
                                                        // A 9-character code ending in "000" gets two
                                                        // companion codes built from its first six
                                                        // characters. For example, "110100000" yields
                                                        // "11010099A" and "11010099B".
                                                        if (v.DQDM.Length == 9 &&
                                                           "000" == v.DQDM.Substring(v.DQDM.Length - 3, 3))
                                                        {
                                                            // Both companions copy the parent's update time and
                                                            // are marked as level 3.
                                                            string newDqdm = v.DQDM.Substring(0, 6) + "99A";
                                                            string newDqdm1 = v.DQDM.Substring(0, 6) + "99B";
                                                            // A companion is added only if its code has not been
                                                            // seen yet, and it is then cached. A real row with
                                                            // the same code that appears later is skipped in
                                                            // favour of the generated one.
                                                            if (!RegionDQDMCache.Contains(newDqdm))
                                                            {
                                                                //基补统计数据不存在时，手动插入一条，时间跟本地区相同
                                                                regions.Add(new ModelRegionInfo()
                                                                {
                                                                    DQDM = newDqdm,
                                                                    DQMC = v.DQMC + "基补统计数据",
                                                                    levelNum = 3,
                                                                    UpdateTime = v.UpdateTime
                                                                });
                                                                RegionDQDMCache.Add(newDqdm);
                                                            }
                                                            if (!RegionDQDMCache.Contains(newDqdm1))
                                                            {
                                                                //非同级统计数据不存在时，手动插入一条，时间跟本地区相同
                                                                regions.Add(new ModelRegionInfo()
                                                                {
                                                                    DQDM = newDqdm1,
                                                                    DQMC = v.DQMC + "非同级统计数据",
                                                                    levelNum = 3,
                                                                    UpdateTime = v.UpdateTime
                                                                });
                                                                RegionDQDMCache.Add(newDqdm1);
                                                            }
                                                            string newDqdm2 = v.DQDM.Substring(0, 6) + "99C";
                                                            // The third companion ends in "99C" and is added
                                                            // only when the code ends in seven zeros. For
                                                            // example, "110000000" gives "11000099C", while
                                                            // "110100000" gets none.
                                                            if (v.DQDM.EndsWith("0000000") && !RegionDQDMCache.Contains(newDqdm2))
                                                            {
                                                                regions.Add(new ModelRegionInfo()
                                                                {
                                                                    DQDM = newDqdm2,
                                                                    DQMC = v.DQMC + "J5统计数据",
                                                                    levelNum = 3,
                                                                    UpdateTime = v.UpdateTime
                                                                });
                                                                RegionDQDMCache.Add(newDqdm2);
                                                            }
                                                        }
                                                    }
                                                }
                                                // Generated companions count toward the threshold,
                                                // so a batch can be larger than the number of rows
                                                // parsed.
                                                if (regions.Count > UpdateCount)//导入地区数据到数据库
                                                {
                                                    if (helper.InsertRegionToDatabase(regions, importRegionDatatableName))
                                                    {
                                                        regionCount += regions.Count;
                                                        ShowProcessMsg("已导入{0}个地区代码", regionCount);
                                                        regions.Clear();
                                                    }
                                                    else
                                                    {
                                                        MessageBox.Show("写入数据库出现错误");
                                                        return false;
                                                    }
                                                }
                                            }
                                            else if (ent.Name.IndexOf("schoolinfo", StringComparison.OrdinalIgnoreCase) >= 0)//学校
                                            {
                                                // Schools are keyed by XXDM exactly as in the other
                                                // overload.
                                                foreach (var v in CodeXMLReader.ReadSchool(ms))
                                                {
                                                    if (!SchoolDQDMCache.Contains(v.XXDM))
                                                    {
                                                        this.time = v.DQDM == dqdm ? v.UpdateTime.ToString("yyyy-MM-dd hh:mm:ss") : this.time;
                                                        schools.Add(v);
                                                        SchoolDQDMCache.Add(v.XXDM);
                                                    }
                                                }

                                                if (schools.Count > UpdateCount)//导入学校数据到数据库
                                                {
                                                    if (helper.InsertSchoolToDatabase(schools, importSchoolDatatableName))
                                                    {
                                                        schoolCount += schools.Count;
                                                        ShowProcessMsg("已导入{0}个学校代码", schoolCount);
                                                        schools.Clear();
                                                    }
                                                    else
                                                    {
                                                        MessageBox.Show("写入数据库出现错误");
                                                        return false;
                                                    }
                                                }
                                            }
                                            else if (ent.Name.IndexOf("regionclassificationinfo", StringComparison.OrdinalIgnoreCase) >= 0)//地区分类信息
                                            {
                                                foreach (var v in CodeXMLReader.ReadClassInfo(ms, ReadDataType.region))
                                                {
                                                    // Region classification rows are deduplicated in
                                                    // their own set, so a code can appear once as a
                                                    // region and once in each classification table.
                                                    if (!RegionClassDQDMCache.Contains(v.DQDM))
                                                    {
                                                        listRegionClass.Add(v);
                                                        RegionClassDQDMCache.Add(v.DQDM);
                                                    }
                                                }
                                                if (regions.Count > UpdateCount)
                                                {
                                                    if (helper.InsertClassInfoToDataBase(listRegionClass, regionClassDataTableName))
                                                    {
                                                        listRegionClass.Clear();
                                                    }
                                                }
                                            }
                                            else if (ent.Name.IndexOf("schoolclassificationinfo", StringComparison.OrdinalIgnoreCase) >= 0)//学校分类信息
                                            {
                                                foreach (var v in CodeXMLReader.ReadClassInfo(ms, ReadDataType.school))
                                                {
                                                    // School classification rows use a separate set
                                                    // again, keyed by the row's DQDM.
                                                    if (!SchoolClassDQDMCache.Contains(v.DQDM))
                                                    {
                                                        listSchoolClass.Add(v);
                                                        SchoolClassDQDMCache.Add(v.DQDM);
                                                    }
                                                }
                                                if (regions.Count > UpdateCount)
                                                {
                                                    if (helper.InsertClassInfoToDataBase(listSchoolClass, schoolClassDataTableName))
                                                    {
                                                        listSchoolClass.Clear();
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                //判断代码包是否是属于2016年的代码包
                                                if (isCurrentData && UserContext.Instance.AccountSchoolInfo == null)
                                                {
                                                    isCurrentData = false;
                                                    if (MessageBox.Show("当前代码包不是2016年合法代码包，是否继续导入？", "提示", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                                                    {
                                                        return false;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            //将所有的数据导入数据库
                            if (regions.Count > 0)
                            {
                                if (helper.InsertRegionToDatabase(regions, importRegionDatatableName))
                                {
                                    regionCount += regions.Count;
                                    ShowProcessMsg("共导入{0}个地区代码", regionCount);
                                    regions.Clear();
                                }
                                else
                                {
                                    MessageBox.Show("写入数据库出现错误");
                                    return false;
                                }
                            }
                            // As above, a failed region flush returns before schools or
                            // classifications are written.
                            if (schools.Count > 0)
                            {
                                if (helper.InsertSchoolToDatabase(schools, importSchoolDatatableName))
                                {
                                    schoolCount += schools.Count;
                                    ShowProcessMsg("共导入{0}个学校代码", schoolCount);
                                    schools.Clear();
                                }
                                else
                                {
                                    MessageBox.Show("写入数据库出现错误");
                                    return false;
                                }
                            }

                            // Classification rows still buffered are written at the end, and a
                            // failed classification insert makes the method return false.
                            if (listSchoolClass.Count > 0)
                            {
                                if (helper.InsertClassInfoToDataBase(listSchoolClass, schoolClassDataTableName))
                                {
                                    listSchoolClass.Clear();
                                }
                                else
                                {
                                    MessageBox.Show("写入数据库出现错误");
                                    return false;
                                }
                            }

                            // Region classification rows are written after school classification
                            // rows. A failure in either returns false after the message.
                            if (listRegionClass.Count > 0)
                            {
                                if (helper.InsertClassInfoToDataBase(listRegionClass, regionClassDataTableName))
                                {
                                    listRegionClass.Clear();
                                }
                                else
                                {
                                    MessageBox.Show("写入数据库出现错误");
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Same error handling as the other overload: log with the entry name, choose the
                // message wording, return false.
                log.Error(string.Format("包文件:{0}出现错误:{1}", fileName, ex.Message), ex);
                if (ex.Message.IndexOf("duplicate", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    MessageBox.Show(string.Format("读取到包文件:{0} \n\r但可能出现重复学校代码 \n\r错误：{1} ", fileName, ex.Message));
                }
                else
                {
                    MessageBox.Show(string.Format("读取到包文件:{0} \n\r出现错误:{1}", fileName, ex.Message));
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Formats only when arguments are given, so a message passed without arguments may contain
        /// literal braces. Every message goes out as UserState with percentage 0, for the
        /// ProgressChanged handler to display.
        /// </summary>
        private void ShowProcessMsg(string msgformat, params object[] args)
        {
            if (args != null && args.Length > 0)
            {
                msgformat = string.Format(msgformat, args);
            }
            ReportProgress(0, msgformat);
        }

        /// <summary>
        /// Both paths are made absolute with GetFullPath, which resolves "." and ".." segments,
        /// before a case-insensitive prefix test.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            string root = Path.GetFullPath(baseFolder);
            // The trailing separator stops a sibling folder from matching: without it,
            // C:\Temp2\a.zip would count as inside C:\Temp.
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

    }
}
