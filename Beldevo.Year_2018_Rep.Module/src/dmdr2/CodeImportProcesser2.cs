/*
 * Imports a password-protected zip code package of region and school records, and in one path also
 * region and school classification records, into the code database on a background thread. Begin
 * resets the per-run caches and starts the worker. CodeImportProcesser_DoWork takes one of two
 * paths: when no rootdqdm app variable exists it loads the package straight into the live tables;
 * otherwise it loads into import tables, checks the package, asks about accounts to delete, and
 * then drops the live tables and renames the import tables in their place. The two
 * ImportPackageData overloads walk the archive and recurse into nested zip entries extracted to
 * the temp folder. They parse each XML entry, drop rows whose keys are already in the shared
 * HashSet caches, and write rows in batches through CodeImportHelper. The caches, the time text
 * and CodeInfo are instance state shared by DoWork and every nested call, and progress text leaves
 * through ShowProcessMsg as ReportProgress user state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Beldevo.Year_2018_Rep.DataTransService;
using IxvoLia.DataAccess.Code;
using IxvoLia.DataAccess;
using Beldevo.Model;
using IxvoLia.Model.Account;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using IxvoLia.Model;
using IxvoLia.Unity;
using System.Windows;


using System.Windows;
using System.Data.SqlClient;
using System.Windows.Controls;
using IxvoLia.CustomControl;
using IxvoLia.JTableLibUnity;
using IxvoLia.Configuration;
using GalaSoft.MvvmLight.Threading;
using IxvoLia.DataAccess.Controller;

namespace Beldevo.Year_2018_Rep.Module.dmdr2
{
    /// <summary>
    /// BackgroundWorker whose DoWork handler is attached in the constructor. One instance can run
    /// several imports one after another, but Begin must only be called while the worker is idle,
    /// because RunWorkerAsync throws InvalidOperationException on a busy worker.
    /// </summary>
    public class CodeImportProcesser2 : BackgroundWorker
    {
        /// <summary>
        /// Both DoWork and ImportPackageData catch exceptions, log them here and do not rethrow
        /// them, so a RunWorkerCompleted handler sees no Error for a failed run.
        /// </summary>
        log4net.ILog log = log4net.LogManager.GetLogger(typeof(CodeImportProcesser2));
        /// <summary>
        /// Root region code of the package being imported. On success it becomes the Value of the
        /// rootdqdm app variable. Rows whose DQDM equals it set the time text. In the
        /// classification overload, the value 00 skips that method's final completeness check.
        /// </summary>
        internal string dqdm;
        string dqmc;
        public long packageVersion = 0;
        /// <summary>
        /// Path of the top-level package. ImportPackageData compares its own argument with this
        /// path to tell the top-level call from nested ones, so the completeness checks run only
        /// once per import.
        /// </summary>
        string zipPackagePath;
        /// <summary>
        /// Year given to the constructor. It is compared as text with CodeInfo.Year and passed to
        /// CodeImportHelper and GetDeleteAccountsFromCode. It also decides which ImportPackageData
        /// overload DoWork uses.
        /// </summary>
        int year;
        /// <summary>
        /// Revision text of the root region, formatted as yyyy-MM-dd HH:mm:ss. It is set whenever a
        /// newly kept region or school has DQDM equal to dqdm, and the last such row read wins.
        /// Begin does not reset it, so a value from an earlier run stays unless this package
        /// overwrites it. When it is non-empty, DoWork asks the user to confirm before going on.
        /// </summary>
        string time = string.Empty;
        /// <summary>
        /// Each entity uses three tables: an import table that receives the package, a live table
        /// with the plain name, and a comparison table whose name ends in originalhas. In the
        /// update path, the import and comparison tables are dropped and recreated first. On
        /// success the live and comparison tables are dropped and the import table is renamed to
        /// the live name.
        /// </summary>
        string importRegionDatatableName = "regionimport";
        string regionInfo = "regioninfo";
        string compareRegionOriginalHave = "regionoriginalhas";

        string importRegionClassDatatableName = "regionclassificationinfoimport";
        string regionClassInfo = "regionclassificationinfo";
        string compareRegionClassOriginalHave = "regionclassificationinfooriginalhas";

        string importSchoolClassDatatableName = "schoolclassificationinfoimport";
        string schoolClassInfo = "schoolclassificationinfo";
        string compareSchoolClassOriginalHave = "schoolclassificationinfooriginalhas";

        string importSchoolDatatableName = "schoolimport";
        string compareSchoolOriginalHave = "schooloriginalhas";
        string schoolInfo = "schoolinfo";
        /// <summary>
        /// Database that every table operation in this class targets. It is read from
        /// SqlHelper.DBCodeName once, when the instance is created.
        /// </summary>
        string targetDatabase = SqlHelper.DBCodeName;

        //设置代码是否为当前年度代码
        bool isCurrentData = true;


        /// <summary>
        /// Keys already kept in the current run, for regions, schools and the two classification
        /// kinds. They are cleared only by Begin and are shared by every nested package call, so a
        /// key seen in any nested package is skipped everywhere else in the run.
        /// </summary>
        HashSet<string> RegionDQDMCache;
        HashSet<string> SchoolDQDMCache;
        HashSet<string> RegionClassDQDMCache;
        HashSet<string> SchoolClassDQDMCache;
        HashSet<string> JTableDQDMCache;

        /// <summary>
        /// Batch threshold. A pending list is written once it holds more than this many rows, but
        /// the test runs only after a whole XML entry is parsed, so a batch can be larger. Example:
        /// school entries of 2000 and then 1500 rows leave 2000 pending after the first entry (no
        /// write); after the second, 3500 &gt; 3000, so all 3500 are written at once.
        /// </summary>
        int UpdateCount = 3000;
        /// <summary>
        /// The caches use OrdinalIgnoreCase, so codes that differ only in letter case count as one
        /// key. Progress and cancellation are switched on because ShowProcessMsg and the
        /// CancellationPending checks rely on them.
        /// </summary>
        public CodeImportProcesser2(int _year)
        {
           
            this.RegionDQDMCache = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            this.SchoolDQDMCache = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            this.RegionClassDQDMCache = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            this.SchoolClassDQDMCache = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            this.JTableDQDMCache = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            // ReportProgress throws InvalidOperationException unless this is true, so every
            // ShowProcessMsg call depends on it.
            this.WorkerReportsProgress = true;
            this.WorkerSupportsCancellation = true;
            this.year = _year;
            this.DoWork += new DoWorkEventHandler(CodeImportProcesser_DoWork);
        }

        /// <summary>
        /// Starts one import run. The caches and isCurrentData are reset so that keys and the
        /// one-time prompt from an earlier run do not carry over; time and CodeInfo are not reset
        /// here. RunWorkerAsync then runs DoWork on a thread-pool thread, so Begin returns at once.
        /// </summary>
        public void Begin(string dqdm, string dqmc, long packageVersion, string zipPackagePath)
        {
            this.RegionDQDMCache.Clear();
            this.SchoolDQDMCache.Clear();
            this.SchoolClassDQDMCache.Clear();
            this.RegionClassDQDMCache.Clear();
            this.JTableDQDMCache.Clear();
            this.isCurrentData = true;
            this.dqdm = dqdm;
            this.dqmc = dqmc;
            this.packageVersion = packageVersion;
            this.zipPackagePath = zipPackagePath;
            this.RunWorkerAsync();
        }

        #region 导入代码包，直接覆盖
        /// <summary>
        /// Runs on the worker thread. Early returns leave e.Result unset and never set e.Cancel, so
        /// a completed handler sees a null Result and Cancelled false for a cancelled, declined or
        /// failed run. Only a run that reaches the end of either branch sets Result to OK.
        /// </summary>
        void CodeImportProcesser_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                IDALController dal = DALResolver.Instance.Resolve<IDALController>();
                IDALCode dalCode = DALResolver.Instance.Resolve<IDALCode>();
                // The branch depends on whether this variable exists, not on its value. In both
                // branches its Value is set to dqdm at the end.
                ModelAPPVar var = dalCode.GetAppVar("rootdqdm", targetDatabase);
                //检查系统里是否有代码
                if (var == null)
                {
                    #region 系统里没有代码，直接覆盖
                    ShowProcessMsg("系统里没代码，直接导入");
                    var = new ModelAPPVar { KeyName = "rootdqdm", Value = dqdm };
                    // This branch imports straight into the live school and region tables, so they
                    // are emptied first. There is no staging copy here, so if the run stops after
                    // this point they hold only what was written before it stopped.
                    dal.TruncateDatatable(targetDatabase, schoolInfo);
                    dal.TruncateDatatable(targetDatabase, regionInfo);
                    bool result = false;
                    int count = 0;
                    // When year is at or above the threshold in this condition and
                    // UserContext.Instance.AccountSchoolInfo is null, the overload that also loads
                    // classification tables is used, and it returns the number of schools written
                    // through count. Afterwards CodeInfo must exist, its Year must equal year, and
                    // its SchoolCount must equal count; otherwise the run stops with a message,
                    // whatever result was returned.
                    if (year >= 2016 && UserContext.Instance.AccountSchoolInfo == null)
                    {
                        result = ImportPackageData(zipPackagePath, regionInfo, schoolInfo, regionClassInfo, schoolClassInfo, targetDatabase, ref count);
                        if (CodeInfo == null || CodeInfo.Year != year.ToString() || CodeInfo.SchoolCount != count)
                        {
                            MessageBox.Show("不是完整代码包，请接收完整代码包！");
                            return;
                        }
                    }
                    else
                    {
                        // The region-and-school overload runs its own top-level check against the
                        // caches and shows its own message when that check fails.
                        result = ImportPackageData(zipPackagePath, regionInfo, schoolInfo, targetDatabase);
                    }

                    // Cancellation is checked before result, so a cancelled run ends quietly even
                    // though rows already read were written to the live tables.
                    if (CancellationPending)
                        return;
                    if (result == false)
                        return;
                    //检查代码修订时间
                    if (!string.IsNullOrEmpty(time))
                    {
                        // The prompt has to run on the UI thread, so it goes through the
                        // dispatcher. Invoke blocks the worker until the user answers, and any
                        // answer other than Yes ends the run. LinkedUserControl supplies the owner
                        // window.
                        MessageBoxResult messageBoxResult = MessageBoxResult.Yes;
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                          {
                              Window window = FindParent.FindVisualParent<Window>(LinkedUserControl);
                              messageBoxResult = MessageBox.Show(window, string.Format("导入代码版本的最后修订时间为：\n{0}！是否继续", time), "提示", MessageBoxButton.YesNo);
                          }));
                        if (messageBoxResult != MessageBoxResult.Yes)
                            return;
                    }
                    //创建地区飞统计数据
                    dalCode.CreateRegionFeiTongJi(dqdm, targetDatabase, regionInfo);
                    //删除代码包中省级地区下的学校（这种数据可能有）
                    dalCode.DeleteRegionHasAny(targetDatabase, schoolInfo, regionInfo);
                    //将导入的代码地区设置为系统最高地区
                    dalCode.AppVarAddOrUpdate(var, null,targetDatabase);
                    // Set only after the post-processing calls and the rootdqdm update, so OK
                    // means both the live tables and the root code were written.
                    e.Result = (Int32)KeyValues.eResult.OK;
                    #endregion
                }
                else //系统里已经有代码
                {
                    // Always false at this point, so the staging block below always runs. The same
                    // flag later holds the user's answer from the account dialog.
                    bool continueImportCode = false;

                    #region 创建对比临时表
                    //首先移除之前创建的对比临时表

                    if (!continueImportCode)
                    {
                        // Import and comparison tables left by an earlier run that did not finish
                        // are dropped, so the CreateFrom calls below start from fresh names.
                        string[] tempTables = new string[] { importRegionDatatableName, compareRegionOriginalHave, importRegionClassDatatableName, compareRegionClassOriginalHave,importSchoolClassDatatableName, compareSchoolClassOriginalHave,
                                                         importSchoolDatatableName,compareSchoolOriginalHave};

                        foreach (var t in tempTables)
                            dal.DropDatatable(targetDatabase, t);

                        // Each entity gets an import table and a comparison table, both made with
                        // CreateFrom from that entity's live table. The live tables themselves are
                        // not changed in this block. Cancellation is checked between entities, and
                        // an early return leaves the new tables in place until the next run drops
                        // them.
                        ShowProcessMsg("创建地区临时表");
                        //导入临时表
                        dalCode.CreateFrom(importRegionDatatableName, targetDatabase, regionInfo, targetDatabase);
                        //保留原始代码和现在代码相同的数据
                        dalCode.CreateFrom(compareRegionOriginalHave, targetDatabase, regionInfo, targetDatabase);

                        if (CancellationPending)
                            return;

                        //学校
                        ShowProcessMsg("创建学校临时表");
                        dalCode.CreateFrom(importSchoolDatatableName, targetDatabase, schoolInfo, targetDatabase);
                        //保留原始代码和现在代码相同的数据
                        dalCode.CreateFrom(compareSchoolOriginalHave, targetDatabase, schoolInfo, targetDatabase);

                        if (CancellationPending)
                            return;

                        //地区分类信息表
                        dalCode.CreateFrom(importRegionClassDatatableName, targetDatabase, regionClassInfo, targetDatabase);
                        dalCode.CreateFrom(compareRegionClassOriginalHave, targetDatabase, regionClassInfo, targetDatabase);

                        if (CancellationPending)
                            return;

                        //学校分类信息表
                        dalCode.CreateFrom(importSchoolClassDatatableName, targetDatabase, schoolClassInfo, targetDatabase);
                        dalCode.CreateFrom(compareSchoolClassOriginalHave, targetDatabase, schoolClassInfo, targetDatabase);

                        if (CancellationPending)
                            return;

                        //导入临时表
                        ShowProcessMsg("导入代码包到临时表");
                        // Uses the same overload choice and completeness rule as the first branch,
                        // but rows go into the import tables, so the live tables stay intact until
                        // the swap.
                        bool result = false;
                        int count = 0;

                        if (year >= 2016 && UserContext.Instance.AccountSchoolInfo == null)
                        {
                            result = ImportPackageData(zipPackagePath, importRegionDatatableName, importSchoolDatatableName, importRegionClassDatatableName, importSchoolClassDatatableName, targetDatabase, ref count);
                            if (CodeInfo == null || CodeInfo.Year != year.ToString() || CodeInfo.SchoolCount != count)
                            {
                                MessageBox.Show("不是完整代码包，请接收完整代码包！");
                                return;
                            }
                        }
                        else
                        {
                            result = ImportPackageData(zipPackagePath, importRegionDatatableName, importSchoolDatatableName, targetDatabase);
                        }

                        if (CancellationPending)
                            return;
                        if (result == false)
                            return;
                        //检查代码修订时间
                        if (!string.IsNullOrEmpty(time))
                        {
                            MessageBoxResult messageBoxResult = MessageBoxResult.Yes;
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                Window window = FindParent.FindVisualParent<Window>(LinkedUserControl);
                                messageBoxResult = MessageBox.Show(window, string.Format("导入代码版本的最后修订时间为：\n{0}！是否继续", time), "提示", MessageBoxButton.YesNo);
                            }));
                            if (messageBoxResult != MessageBoxResult.Yes)
                                return;
                        }
                        //开始校验代码包的数据正确性
                        bool packageComplete = CheckPackageHelper.CheckPackage(zipPackagePath, LinkedUserControl, true);
                        if (!packageComplete)
                            return;
                        //创建地区飞统计数据
                        dalCode.CreateRegionFeiTongJi(dqdm, targetDatabase, importRegionDatatableName);
                        //删除代码包中省级地区下的学校（这种数据可能有）
                        dalCode.DeleteRegionHasAny(targetDatabase, importSchoolDatatableName, importRegionDatatableName);

                        // By this point the same post-processing as in the first branch has been
                        // applied to the import tables. Next the region and school comparison
                        // tables are filled from the live tables and the import tables; the
                        // classification comparison tables are only created, not filled, in this
                        // block.
                        ShowProcessMsg("创建地区临时表数据");
                        dalCode.CreateRegionOriginalNotHave(compareRegionOriginalHave, regionInfo, importRegionDatatableName,targetDatabase);

                        if (CancellationPending)
                            return;

                        ShowProcessMsg("创建学校临时表数据");
                        dalCode.CreateSchoolOriginalNotHave(compareSchoolOriginalHave, schoolInfo, importSchoolDatatableName, targetDatabase);
                        if (CancellationPending)
                            return;
                    }
                    #endregion

                    #region 获取待删除的账套
                    //删除账套看来有点危险，所以一定要有用户确认
                    var accounts = dalCode.GetDeleteAccountsFromCode(dqdm, year);
                    // Accounts returned for this root code and year are deleted only after the
                    // user confirms in CodeChangedDialog2. The dialog is shown modally on the UI
                    // thread with the main window as owner. Declining returns before anything live
                    // is touched, and the import and comparison tables stay until the next run
                    // drops them.
                    if (accounts != null && accounts.Count > 0)
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            CodeChangedDialog2 dialog = new CodeChangedDialog2(accounts);
                            dialog.Owner = Application.Current.MainWindow;
                            dialog.ShowDialog();
                            continueImportCode = dialog.ContinueWork;
                        }));

                        if (!continueImportCode)
                            return;

                        ShowProcessMsg("删除账套及数据");
                        var daAccount = DALResolver.Instance.Resolve<IAccountDAL>();
                        foreach (var account in accounts)
                        {
                            // Each account is deleted through IAccountDAL together with its
                            // databases and datasets. If one deletion throws, the outer catch ends
                            // the run: accounts handled before it are already gone and the table
                            // swap does not happen.
                            daAccount.DeleteAccountAndDBSAndDataset(account.AccountID, 0);
                        }
                    }
                    #endregion

                    #region 执行导入代码
                    // The swap drops the live tables and all comparison tables, then renames each
                    // import table to its live name. It runs only after every check and
                    // confirmation above, so any earlier return leaves the live tables as they
                    // were.
                    ShowProcessMsg("整理数据库及导入数据");
                    string[] tables = new string[] { regionInfo, compareRegionOriginalHave, regionClassInfo, compareRegionClassOriginalHave, schoolClassInfo, compareSchoolClassOriginalHave,
                                                     schoolInfo,compareSchoolOriginalHave};
                    foreach (var t in tables)
                        dal.DropDatatable(targetDatabase, t);

                    dal.RenameDatatable(targetDatabase, importRegionDatatableName, regionInfo);
                    dal.RenameDatatable(targetDatabase, importSchoolDatatableName, schoolInfo);
                    dal.RenameDatatable(targetDatabase, importRegionClassDatatableName, regionClassInfo);
                    dal.RenameDatatable(targetDatabase, importSchoolClassDatatableName, schoolClassInfo);
                    // Reuses the app variable read at the start, so the update keeps its key and
                    // changes only Value.
                    var.Value = dqdm;
                    dalCode.AppVarAddOrUpdate(var, null,targetDatabase);
                    e.Result = (Int32)KeyValues.eResult.OK;
                    ShowProcessMsg("代码导入完毕");
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Any exception in either branch is logged and not rethrown. e.Result stays unset,
                // which is how a completed handler can tell the run did not finish.
                log.Error("代码导入出现错误", ex);
            }
        }
        #endregion
        /// <summary>
        /// Control used to find the owning Window for the revision-time prompt, and passed to
        /// CheckPackageHelper.CheckPackage. It needs to be set before Begin.
        /// </summary>
        public UserControl LinkedUserControl { get; set; }
        /// <summary>
        /// Package description read from a codeinfo entry. It is replaced every time such an entry
        /// is read, including inside nested packages. Begin does not clear it, so it can still hold
        /// the value from an earlier run.
        /// </summary>
        CodeInfo CodeInfo { get; set; }
        #region 导入单个代码包，并自动区分子包
        /// <summary>
        /// Imports regions and schools from the package at zipPackagePath into the given tables,
        /// recursing into nested zip entries. It returns false when the user declines the prompt,
        /// when a write fails, when an exception occurs, or when the top-level completeness check
        /// fails; every case but the declined prompt shows a message box. schoolCount and
        /// regionCount are passed by value, so they only number the progress messages of this call
        /// and nothing flows back to the caller.
        /// </summary>
        private bool ImportPackageData(string zipPackagePath, string importRegionDatatableName, string importSchoolDatatableName, string databaseName, int schoolCount = 0, int regionCount = 0)
        {
            // Archive password, applied to this archive and to each nested archive through the
            // recursive call.
            string password = "123456";
            //地区，学校列表
            List<ModelRegionInfo> regionlList = new List<ModelRegionInfo>();
            List<ModelSchoolInfo> schoolList = new List<ModelSchoolInfo>();

            // Name of the entry being processed, kept for the log and the message shown by the
            // catch block.
            string currentName = string.Empty;
            try
            {
                // Nested packages are extracted under the user's temp folder, keeping the entry's
                // relative directory.
                string tempPath = Path.GetTempPath();
                // One CodeImportHelper per call, disposed when the call ends; each nested call
                // creates its own.
                using (CodeImportHelper helper = new CodeImportHelper(databaseName, year))
                {
                    #region 读取zip包
                    // A missing or locked package file throws here, and the catch block reports it
                    // with an empty entry name because no entry has been read yet.
                    using (FileStream fileStreamIn = new FileStream(zipPackagePath, FileMode.Open))
                    {
                        using (ZipInputStream zipInStream = new ZipInputStream(fileStreamIn))
                        {
                            zipInStream.Password = password;
                            // The loop stops taking entries once cancellation is requested, but
                            // rows already pending are still flushed after it and the method can
                            // still return true.
                            ZipEntry entry;
                            //遍历压缩包里的文件

                            while ((entry = zipInStream.GetNextEntry()) != null && !CancellationPending)
                            {
                                // Directory entries are skipped, and so are file entries whose
                                // names end in neither .zip nor .xml.
                                if (entry.IsFile)
                                {
                                    currentName = entry.Name;
                                    //是zip文件，释放到本地地址
                                    if (entry.Name.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
                                    {
                                        // Example: an entry named sub/a.zip is written to the temp
                                        // folder plus sub/a.zip. An entry with no directory part
                                        // gives an empty GetDirectoryName, so directoryName is the
                                        // temp folder itself.
                                        string directoryName = Path.Combine(tempPath, Path.GetDirectoryName(entry.Name));
                                        string fileName = Path.GetFileName(entry.Name);
                                        string filePath = Path.Combine(directoryName, fileName);

                                        // Entries whose name resolves outside the temp folder, for
                                        // example through .. segments, are skipped without being
                                        // written or imported.
                                        if (!IsInsideFolder(tempPath, filePath))
                                        {
                                            continue;
                                        }
                                        if (directoryName.Length > 0 && !Directory.Exists(directoryName))
                                        {
                                            Directory.CreateDirectory(directoryName);
                                        }
                                        if (fileName != String.Empty)
                                        {
                                            // The entry is copied in 2048-byte chunks until Read
                                            // returns 0, which marks the end of the current entry.
                                            // FileMode.Create overwrites any file of the same name
                                            // left by an earlier entry or run.
                                            using (FileStream fileStreamOut = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite))
                                            {
                                                int size = 2048;
                                                byte[] data = new byte[2048];
                                                while (true)
                                                {
                                                    size = zipInStream.Read(data, 0, data.Length);
                                                    if (size > 0)
                                                    {
                                                        fileStreamOut.Write(data, 0, size);
                                                    }
                                                    else
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                            // The nested package is read with a new call and a new
                                            // CodeImportHelper, but it shares this instance's
                                            // caches, time and CodeInfo. A failure of the nested
                                            // package fails this package too.
                                            if (!ImportPackageData(filePath, importRegionDatatableName, importSchoolDatatableName, databaseName, schoolCount, regionCount))
                                                return false;
                                        }
                                    }
                                    //是xml文件，实时处理
                                    else if (entry.Name.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                                    {
                                        // Each XML entry is buffered whole in memory so the
                                        // readers get a seekable stream.
                                        using (MemoryStream unzipFile = new MemoryStream())
                                        {
                                            #region 释放文件到内存
                                            int size = 2048;
                                            byte[] data = new byte[size];
                                            while (true)
                                            {
                                                size = zipInStream.Read(data, 0, data.Length);
                                                if (size > 0)
                                                    unzipFile.Write(data, 0, size);
                                                else
                                                    break;

                                            }
                                            //一定要设置，要不会出错。这句4个小时……
                                            unzipFile.Position = 0;
                                            #endregion

                                            #region 解析地区/学校代码包
                                            // CodeXMLReader.path is set to the entry name before
                                            // any reader call for that entry.
                                            CodeXMLReader.path = entry.Name;

                                            // Entries are routed by name, and the order of the
                                            // tests matters: a name ending in regioninfo.xml is
                                            // regions, then any name containing schoolinfo, then
                                            // codeinfo, and every other XML entry falls to the
                                            // last branch. A name such as
                                            // regionclassificationinfo.xml matches none of the
                                            // first three, so in this overload it reaches the last
                                            // branch.
                                            if (entry.Name.EndsWith("regioninfo.xml", StringComparison.OrdinalIgnoreCase))
                                            {
                                                //本行有点耗时，这导致进度条刷新不过来，考虑使用多线程
                                                List<ModelRegionInfo> list = CodeXMLReader.ReadRegion(unzipFile);

                                                //如果缓存中没有目标数据，则插入。
                                                foreach (var item in list)
                                                {
                                                    // Only the first occurrence of a region code in the
                                                    // whole run is kept. Later copies, in this entry,
                                                    // another entry or a nested package, are dropped
                                                    // without notice.
                                                    if (!RegionDQDMCache.Contains(item.DQDM))
                                                    {
                                                        time = item.DQDM == dqdm ? item.UpdateTime.ToString("yyyy-MM-dd HH:mm:ss") : time;
                                                        regionlList.Add(item);
                                                        RegionDQDMCache.Add(item.DQDM);
                                                    }
                                                   
                                                }
                                                // A failed write shows a message and ends the import
                                                // with false. Rows written by earlier batches stay
                                                // in the table.
                                                if (regionlList.Count > UpdateCount)
                                                {
                                                    if (helper.InsertRegionToDatabase(regionlList, importRegionDatatableName))
                                                    {
                                                        regionCount += regionlList.Count;
                                                        ShowProcessMsg("已导入{0}个地区代码", regionCount);
                                                        regionlList.Clear();
                                                    }
                                                    else
                                                    {
                                                        System.Windows.MessageBox.Show("写入数据库出现错误");
                                                        return false;
                                                    }
                                                }
                                            }
                                            else if (entry.Name.IndexOf("schoolinfo", StringComparison.OrdinalIgnoreCase) >= 0)
                                            {
                                                // Schools are de-duplicated by XXDM, not by DQDM. A
                                                // kept school whose DQDM equals dqdm also updates
                                                // time, so the last such region or school read sets
                                                // the revision text.
                                                List<ModelSchoolInfo> list = CodeXMLReader.ReadSchool(unzipFile);
                                                foreach (var item in list)
                                                {
                                                    //前提学校dqdm不为空
                                                    if (!SchoolDQDMCache.Contains(item.XXDM))
                                                    {
                                                        time = item.DQDM == dqdm ? item.UpdateTime.ToString("yyyy-MM-dd HH:mm:ss") : time;

                                                        if (string.IsNullOrEmpty(item.XXJGXZLBM))
                                                        {
                                                            // An empty or null XXJGXZLBM is stored as 00 before
                                                            // the row is queued.
                                                            item.XXJGXZLBM = "00";
                                                        }
                                                        schoolList.Add(item);
                                                        SchoolDQDMCache.Add(item.XXDM);
                                                    }
                                                }
                                                if (schoolList.Count > UpdateCount)
                                                {
                                                    if (helper.InsertSchoolToDatabase(schoolList, importSchoolDatatableName))
                                                    {
                                                        schoolCount += schoolList.Count;
                                                        ShowProcessMsg("已导入{0}个学校代码", schoolCount);
                                                        schoolList.Clear();
                                                    }
                                                    else
                                                    {
                                                        System.Windows.MessageBox.Show("写入数据库出现错误");
                                                        return false;
                                                    }
                                                }
                                            }
                                            else if (entry.Name.IndexOf("codeinfo", StringComparison.OrdinalIgnoreCase) >= 0)
                                            {
                                                //描述了代码包的具体信息
                                                CodeInfo = XmlSerializerHelper.XmlToObject<CodeInfo>(unzipFile);
                                            }
                                            else
                                            {
                                                // Any other XML entry triggers a yes/no prompt, but
                                                // only when UserContext.Instance.AccountSchoolInfo
                                                // is null, and at most once per run because
                                                // isCurrentData is cleared first. Answering no ends
                                                // the import with false and no further message;
                                                // answering yes lets later unrecognised entries pass
                                                // without asking.
                                                if (isCurrentData && UserContext.Instance.AccountSchoolInfo == null )
                                                {
                                                    isCurrentData = false;
                                                    if (MessageBox.Show("当前代码包不是2018年合法代码包，是否继续导入？", "提示", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                                                    {
                                                        return false;
                                                    }
                                                }
                                            }
                                            #endregion
                                        }
                                    }
                                }
                            }
                            //如果实时处理后，列表里还有代码行没插入，那么需要补充提交
                            if (regionlList.Count > 0)
                            {
                                // The final flush writes whatever stayed below the batch
                                // threshold, so every kept row is written even when UpdateCount
                                // was never exceeded.
                                if (helper.InsertRegionToDatabase(regionlList, importRegionDatatableName))
                                {
                                    regionCount += regionlList.Count;
                                    ShowProcessMsg("共导入{0}个地区代码", regionCount);

                                    regionlList.Clear();
                                }
                                else
                                {
                                    System.Windows.MessageBox.Show("写入数据库出现错误");
                                    return false;
                                }
                            }
                            if (schoolList.Count > 0)
                            {
                                if (helper.InsertSchoolToDatabase(schoolList, importSchoolDatatableName))
                                {
                                    schoolCount += schoolList.Count;
                                    ShowProcessMsg("共导入{0}个学校代码", schoolCount);

                                    schoolList.Clear();
                                }
                                else
                                {
                                    System.Windows.MessageBox.Show("写入数据库出现错误");
                                    return false;
                                }
                            }
                        }
                    }
                    #endregion

                    // This is the completeness check, made for the top-level package only. The
                    // year must match, and the region and school counts in the package must match
                    // the totals queued in this run, nested packages included. The
                    // completeness message is shown from here, and false is returned, even when
                    // the caller goes on to check again.
                    if (zipPackagePath == this.zipPackagePath && (CodeInfo == null || CodeInfo.Year != year.ToString() || CodeInfo.RegionCount != RegionDQDMCache.Count || CodeInfo.SchoolCount != SchoolDQDMCache.Count))
                    {
                        System.Windows.MessageBox.Show("不是完整代码包，请接收完整代码包！");
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from opening, reading, parsing or writing are logged and shown with the
                // current entry name. A message containing duplicate gets separate wording that
                // points at repeated school codes. Both cases return false.
                log.Error(string.Format("包文件:{0}出现错误:{1}", currentName, ex.Message), ex);
                if (ex.Message.IndexOf("duplicate", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    MessageBox.Show(string.Format("读取到包文件:{0} \n\r但可能出现重复学校代码 \n\r错误：{1} ",
                                                  currentName, ex.Message));
                }
                else
                {
                    MessageBox.Show(
                        string.Format("读取到包文件:{0} \n\r出现错误:{1}",
                                      currentName, ex.Message));
                }

                return false;
            }
            // Reached when every entry was handled, every flush succeeded and, for the top-level
            // call, the completeness check passed; it is also reached when cancellation ended the
            // loop early.
            return true;
        }

        /// <summary>
        /// Import used by DoWork for the newer years. It walks the archive and batches rows like
        /// the other overload, and it also adds generated region rows and fills the region and
        /// school classification tables. schoolCount is passed by ref, so nested packages add the
        /// schools they write to the caller's total, which DoWork compares with
        /// CodeInfo.SchoolCount. regionCount is by value and only numbers progress messages.
        /// </summary>
        private bool ImportPackageData(string zipPackagePath, string importRegionDatatableName, string importSchoolDatatableName, string regionClassDataTableName, string schoolClassDataTableName, string databaseName, ref int schoolCount, int regionCount = 0)
        {
            string password = "123456";
            //地区，学校集合
            List<ModelRegionInfo> regionlList = new List<ModelRegionInfo>();
            List<ModelSchoolInfo> schoolList = new List<ModelSchoolInfo>();

            //地区分类信息，学校分类信息
            List<ClassificationInfo> regionClassifyList = new List<ClassificationInfo>();
            List<ClassificationInfo> schoolClassifyList = new List<ClassificationInfo>();

            string currentName = string.Empty;
            try
            {
                string tempPath = Path.GetTempPath();
                using (CodeImportHelper helper = new CodeImportHelper(databaseName, year))
                {
                    #region 读取zip包
                    using (FileStream fileStreamIn = new FileStream(zipPackagePath, FileMode.Open))
                    {
                        using (ZipInputStream zipInStream = new ZipInputStream(fileStreamIn))
                        {
                            zipInStream.Password = password;
                            ZipEntry entry;
                            //遍历压缩包里的文件

                            while ((entry = zipInStream.GetNextEntry()) != null && !CancellationPending)
                            {
                                if (entry.IsFile)
                                {
                                    currentName = entry.Name;
                                    //是zip文件，释放到本地地址
                                    if (entry.Name.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
                                    {
                                        string directoryName = Path.Combine(tempPath, Path.GetDirectoryName(entry.Name));
                                        string fileName = Path.GetFileName(entry.Name);
                                        string filePath = Path.Combine(directoryName, fileName);

                                        if (!IsInsideFolder(tempPath, filePath))
                                        {
                                            continue;
                                        }
                                        if (directoryName.Length > 0 && !Directory.Exists(directoryName))
                                        {
                                            Directory.CreateDirectory(directoryName);
                                        }
                                        if (fileName != String.Empty)
                                        {
                                            using (FileStream fileStreamOut = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite))
                                            {
                                                int size = 2048;
                                                byte[] data = new byte[2048];
                                                while (true)
                                                {
                                                    size = zipInStream.Read(data, 0, data.Length);
                                                    if (size > 0)
                                                    {
                                                        fileStreamOut.Write(data, 0, size);
                                                    }
                                                    else
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                            // Passing schoolCount by ref lets the nested package
                                            // add its schools to this call's total before this
                                            // call flushes its own remainder.
                                            if (!ImportPackageData(filePath, importRegionDatatableName, importSchoolDatatableName, regionClassDataTableName, schoolClassDataTableName, databaseName, ref schoolCount, regionCount))
                                                return false;
                                        }
                                    }
                                    //是xml文件，实时处理
                                    else if (entry.Name.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                                    {
                                        using (MemoryStream unzipFile = new MemoryStream())
                                        {
                                            #region 释放文件到内存
                                            int size = 2048;
                                            byte[] data = new byte[size];
                                            while (true)
                                            {
                                                size = zipInStream.Read(data, 0, data.Length);
                                                if (size > 0)
                                                    unzipFile.Write(data, 0, size);
                                                else
                                                    break;

                                            }
                                            //一定要设置，要不会出错。这句4个小时……
                                            unzipFile.Position = 0;
                                            #endregion

                                            #region 解析地区/学校代码包
                                            CodeXMLReader.path = entry.Name;

                                            // Entries are routed by name in the same order as in
                                            // the other overload. Two extra branches for
                                            // regionclassificationinfo and
                                            // schoolclassificationinfo come before the catch-all,
                                            // so these entries do not trigger its prompt here.
                                            if (entry.Name.EndsWith("regioninfo.xml", StringComparison.OrdinalIgnoreCase))
                                            {
                                                //本行有点耗时，这导致进度条刷新不过来，考虑使用多线程
                                                List<ModelRegionInfo> list = CodeXMLReader.ReadRegion(unzipFile);

                                                //如果缓存中没有目标数据，则插入。
                                                foreach (var item in list)
                                                {
                                                    if (!RegionDQDMCache.Contains(item.DQDM))
                                                    {
                                                        time = item.DQDM == dqdm ? item.UpdateTime.ToString("yyyy-MM-dd HH:mm:ss") : time;
                                                        regionlList.Add(item);
                                                        // A kept region whose code has 9 characters and ends
                                                        // in 000 also gets generated level-3 rows built from
                                                        // its first 6 characters and queued right after it.
                                                        // Example: 110105000 yields 11010599A and 11010599B;
                                                        // 110000000, which also ends in 0000000, yields
                                                        // 11000099C as well. Each generated code is checked
                                                        // against RegionDQDMCache and added to it, so it is
                                                        // queued only once per run, and a package row with
                                                        // the same code read later is dropped.
                                                        RegionDQDMCache.Add(item.DQDM);

                                                        //判断是否为机构类型
                                                        if (item.DQDM.Length == 9 && "000" == item.DQDM.Substring(item.DQDM.Length - 3, 3))
                                                        {
                                                            //要插入一条机构下面的基补代码
                                                            string _czXCode = item.DQDM.Substring(0, 6) + "99A";
                                                            string _czFXCode = item.DQDM.Substring(0, 6) + "99B";
                                                            if (!RegionDQDMCache.Contains(_czXCode))
                                                            {
                                                                regionlList.Add(new ModelRegionInfo() { DQDM = _czXCode, DQMC = item.DQMC + "基补统计数据", levelNum = 3, UpdateTime = item.UpdateTime });
                                                                RegionDQDMCache.Add(_czXCode);
                                                            }
                                                            if (!RegionDQDMCache.Contains(_czFXCode))
                                                            {
                                                                regionlList.Add(new ModelRegionInfo() { DQDM = _czFXCode, DQMC = item.DQMC + "非同级统计数据", levelNum = 3, UpdateTime = item.UpdateTime });
                                                                RegionDQDMCache.Add(_czFXCode);


                                                            }
                                                            //只给以0000000结尾的地区添加99C地区
                                                            string czJ5Code = item.DQDM.Substring(0, 6) + "99C";
                                                            // The 99C row depends only on the seven-zero ending.
                                                            // For a 9-character code, that means only the first
                                                            // two characters can be non-zero.
                                                            if (item.DQDM.EndsWith("0000000") && !RegionDQDMCache.Contains(czJ5Code))
                                                            {
                                                                regionlList.Add(new ModelRegionInfo() { DQDM = czJ5Code, DQMC = item.DQMC + "J5统计数据", levelNum = 3, UpdateTime = item.UpdateTime });
                                                                RegionDQDMCache.Add(czJ5Code);

                                                            }
                                                            
                                                        }
                                                    }

                                                }
                                                if (regionlList.Count > UpdateCount)
                                                {
                                                    if (helper.InsertRegionToDatabase(regionlList, importRegionDatatableName))
                                                    {
                                                        regionCount += regionlList.Count;
                                                        ShowProcessMsg("已导入{0}个地区代码", regionCount);
                                                        regionlList.Clear();
                                                    }
                                                    else
                                                    {
                                                        System.Windows.MessageBox.Show("写入数据库出现错误");
                                                        return false;
                                                    }
                                                }
                                            }
                                            else if (entry.Name.IndexOf("schoolinfo", StringComparison.OrdinalIgnoreCase) >= 0)
                                            {
                                                List<ModelSchoolInfo> list = CodeXMLReader.ReadSchool(unzipFile);
                                                foreach (var item in list)
                                                {
                                                    //前提学校dqdm不为空
                                                    if (!SchoolDQDMCache.Contains(item.XXDM))
                                                    {
                                                        time = item.DQDM == dqdm ? item.UpdateTime.ToString("yyyy-MM-dd HH:mm:ss") : time;
                                                        if (string.IsNullOrEmpty(item.XXJGXZLBM))
                                                        {
                                                            item.XXJGXZLBM = "00";
                                                        }
                                                        schoolList.Add(item);
                                                        SchoolDQDMCache.Add(item.XXDM);
                                                    }
                                                }
                                                if (schoolList.Count > UpdateCount)
                                                {
                                                    if (helper.InsertSchoolToDatabase(schoolList, importSchoolDatatableName))
                                                    {
                                                        schoolCount += schoolList.Count;
                                                        ShowProcessMsg("已导入{0}个学校代码", schoolCount);
                                                        schoolList.Clear();
                                                    }
                                                    else
                                                    {
                                                        System.Windows.MessageBox.Show("写入数据库出现错误");
                                                        return false;
                                                    }
                                                }
                                            }
                                            else if (entry.Name.IndexOf("codeinfo", StringComparison.OrdinalIgnoreCase) >= 0)
                                            {
                                                //描述了代码包的具体信息
                                                System.IO.StreamReader sr = new StreamReader(unzipFile);
                                                // Here the entry is read into a string before it is
                                                // deserialised, while the other overload passes the
                                                // stream itself.
                                                CodeInfo = XmlSerializerHelper.XmlToObject<CodeInfo>(sr.ReadToEnd());
                                            }
                                            else if (entry.Name.IndexOf("regionclassificationinfo", StringComparison.OrdinalIgnoreCase) >= 0)
                                            {
                                                // Classification rows are de-duplicated by DQDM in a
                                                // separate cache for each kind, so one DQDM can
                                                // appear once among region classifications and once
                                                // among school classifications.
                                                var list = CodeXMLReader.ReadClassInfo(unzipFile, ReadDataType.region);
                                                foreach (var item in list)
                                                {
                                                    if (!RegionClassDQDMCache.Contains(item.DQDM))
                                                    {
                                                        regionClassifyList.Add(item);
                                                        RegionClassDQDMCache.Add(item.DQDM);
                                                    }
                                                }
                                                // 达到预定缓存条数后开始写入数据表
                                                if (regionlList.Count > UpdateCount)
                                                {
                                                    // The mid-package write here depends on the size of
                                                    // regionlList. When the insert returns false, the
                                                    // rows stay pending and the final flush writes them.
                                                    if (helper.InsertClassInfoToDataBase(regionClassifyList, regionClassDataTableName))
                                                    {
                                                        regionClassifyList.Clear();
                                                    }
                                                }
                                            }

                                            else if (entry.Name.IndexOf("schoolclassificationinfo", StringComparison.OrdinalIgnoreCase) >= 0)
                                            {
                                                var list = CodeXMLReader.ReadClassInfo(unzipFile, ReadDataType.school);
                                                foreach (var item in list)
                                                {
                                                    if (!SchoolClassDQDMCache.Contains(item.DQDM))
                                                    {
                                                        schoolClassifyList.Add(item);
                                                        SchoolClassDQDMCache.Add(item.DQDM);
                                                    }
                                                }
                                                // 达到预定缓存条数后开始写入数据表
                                                if (regionlList.Count > UpdateCount)
                                                {
                                                    if (helper.InsertClassInfoToDataBase(schoolClassifyList, schoolClassDataTableName))
                                                    {
                                                        schoolClassifyList.Clear();
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Same one-time prompt as in the other overload.
                                                // Here it is reached only by XML names that match
                                                // none of the region, school, codeinfo or
                                                // classification tests.
                                                if (isCurrentData && UserContext.Instance.AccountSchoolInfo == null)
                                                {
                                                    isCurrentData = false;
                                                    if (MessageBox.Show("当前代码包不是2018年合法代码包，是否继续导入？", "提示", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                                                    {
                                                        return false;
                                                    }
                                                }
                                            }
                                            #endregion
                                        }
                                    }
                                }
                            }
                            //如果实时处理后，列表里还有代码行没插入，那么需要补充提交
                            if (regionlList.Count > 0)
                            {
                                // Pending regions and schools are flushed before the
                                // classification rows; a failed region or school insert returns
                                // false before any classification rows are written.
                                if (helper.InsertRegionToDatabase(regionlList, importRegionDatatableName))
                                {
                                    regionCount += regionlList.Count;
                                    ShowProcessMsg("共导入{0}个地区代码", regionCount);

                                    regionlList.Clear();
                                }
                                else
                                {
                                    System.Windows.MessageBox.Show("写入数据库出现错误");
                                    return false;
                                }
                            }
                            if (schoolList.Count > 0)
                            {
                                if (helper.InsertSchoolToDatabase(schoolList, importSchoolDatatableName))
                                {
                                    schoolCount += schoolList.Count;
                                    ShowProcessMsg("共导入{0}个学校代码", schoolCount);
                                    schoolList.Clear();
                                }
                                else
                                {
                                    System.Windows.MessageBox.Show("写入数据库出现错误");
                                    return false;
                                }
                            }
                            // Classification rows are flushed last. If one of these inserts fails,
                            // the import fails.
                            if (schoolClassifyList.Count > 0)
                            {
                                if (helper.InsertClassInfoToDataBase(schoolClassifyList, schoolClassDataTableName))
                                {
                                    schoolClassifyList.Clear();
                                }
                                else
                                {
                                    System.Windows.MessageBox.Show("写入数据库出现错误");
                                    return false;
                                }
                            }
                            if (regionClassifyList.Count > 0)
                            {
                                if (helper.InsertClassInfoToDataBase(regionClassifyList, regionClassDataTableName))
                                {
                                    regionClassifyList.Clear();
                                }
                                else
                                {
                                    System.Windows.MessageBox.Show("写入数据库出现错误");
                                    return false;
                                }
                            }
                        }
                    }
                    // When dqdm is 00 this check is skipped. For other codes, the top-level call
                    // compares CodeInfo.Year with year and CodeInfo.SchoolCount with schoolCount,
                    // which by now includes nested packages, and returns false without a message.
                    // In both cases DoWork runs its own check on the same values after this call
                    // and shows the completeness message itself. Region counts are not checked in
                    // this overload.
                    if(dqdm == "00")
                    {//省级地区 已经移除了 代码包信息
                    }
                    else
                    {
                        if (zipPackagePath == this.zipPackagePath && (CodeInfo == null || CodeInfo.Year != year.ToString() || CodeInfo.SchoolCount != schoolCount))
                        {
                            return false;
                        }
                    } 
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Handled as in the other overload: the error is logged, a message naming the
                // current entry is shown, and false is returned, so DoWork then ends the run.
                log.Error(string.Format("包文件:{0}出现错误:{1}", currentName, ex.Message), ex);
                if (ex.Message.IndexOf("duplicate", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    MessageBox.Show(string.Format("读取到包文件:{0} \n\r但可能出现重复学校代码 \n\r错误：{1} ",
                                                  currentName, ex.Message));
                }
                else
                {
                    MessageBox.Show(
                        string.Format("读取到包文件:{0} \n\r出现错误:{1}",
                                      currentName, ex.Message));
                }

                return false;
            }
            return true;
        }


        #endregion

        #region 工具方法
        /// <summary>
        /// Resolves both paths to full form and tests the prefix, ignoring case. A separator is
        /// appended to the root so that a sibling folder sharing the prefix does not pass: with
        /// base C:\Temp, the path C:\Temp2\a.zip fails while C:\Temp\a.zip passes.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            string root = Path.GetFullPath(baseFolder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Sends text to the ProgressChanged handler as UserState, always with percentage 0.
        /// string.Format runs only when arguments are given, so a message without arguments is
        /// passed through unchanged even if it contains braces.
        /// </summary>
        void ShowProcessMsg(String msgformat, params object[] args)
        {
            if (args != null && args.Length > 0)
            {
                msgformat = string.Format(msgformat, args);
            }
            this.ReportProgress(0, msgformat);
        }
        #endregion
    }
}
