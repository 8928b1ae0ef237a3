/*
 * Imports a zip of region and school codes, opened with a fixed password, into the code database
 * on a background thread. DoWork takes one of two paths. With no rootdqdm app variable, the live
 * regioninfo and schoolinfo tables are emptied and filled directly. Otherwise the package goes
 * into staging tables, the user is shown which accounts would be deleted, and on approval those
 * accounts are removed and the staging tables are renamed over the live ones. ImportPackageData
 * walks the zip, recursing into nested zips, and writes the records from each XML entry in batches
 * through CodeImportHelper2; e.Result = 1 marks a completed import.
 */
using Beldevo.DataAccess;
using Beldevo.DataAccess.Account;
using Beldevo.DataAccess.Controller;
using Beldevo.JTableLibUnity;
using Beldevo.Model;
using Beldevo.Model._2015;
using IxvoLia.Model.Account;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows;

namespace Beldevo.Module.dmdr2
{
    public class CodeImportProcesser2 : BackgroundWorker
    {
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(CodeImportProcesser2));
        /// <summary>
        /// The region code passed to Begin. On success it is written as the value of the rootdqdm
        /// app variable.
        /// </summary>
        internal string dqdm;
        private string dqmc;
        public long packageVersion = 0;
        private string zipPackagePath;

        /// <summary>
        /// 防止地区重复，加入一个缓存，地区重复可能是因为台账地区也采集
        /// </summary>
        private HashSet<string> RegionDQDMCache;

        /// <summary>
        /// Staging and comparison table names. The staging tables are built from the live tables
        /// and, on approval, renamed to regioninfo and schoolinfo.
        /// </summary>
        private string importRegionDatatableName = "regionimport";
        private string regionInfo = "regioninfo";
        private string compareRegionOriginalHave = "regionoriginalhas";

        private string importSchoolDatatableName = "schoolimport";
        private string compareSchoolOriginalHave = "schooloriginalhas";

        private string schoolInfo = "schoolinfo";

        /// <summary>
        /// All tables are created, dropped and renamed in this database.
        /// </summary>
        private string targetDatabase = Beldevo.DataAccess.SqlHelper.DBCodeName;

        /// <summary>
        /// 导入时缓存的代码数量
        /// </summary>
        private int UpdateCount = 3000;

        public CodeImportProcesser2()
        {
            // Region codes are compared ignoring case, so AB12 and ab12 count as the same region.
            this.RegionDQDMCache = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            this.WorkerReportsProgress = true;
            this.WorkerSupportsCancellation = true;
            this.DoWork += CodeImportProcesser_DoWork;
        }

        /// <summary>
        /// Clearing the cache first lets the same instance run again without the previous run's
        /// region codes hiding new ones.
        /// </summary>
        public void Begin(string dqdm, string dqmc, long packageVersion, string zipPackagePath)
        {
            this.RegionDQDMCache.Clear();
            this.dqdm = dqdm;
            this.dqmc = dqmc;
            this.packageVersion = packageVersion;
            this.zipPackagePath = zipPackagePath;
            this.RunWorkerAsync();
        }

        /// <summary>
        /// Exceptions are logged and not rethrown, so RunWorkerCompleted sees no Error. Failure,
        /// cancellation and a declined dialog all show up only as Result left null.
        /// </summary>
        private void CodeImportProcesser_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                IDALController controllerDAL = DataAccess.DALResolver.Instance.Resolve<IDALController>();

                #region 简化创建临时表
                //为了快,把所有代码一次性导入临时表
                var getDAlCode = DataAccess.DALResolver.Instance.Resolve<Beldevo.DataAccess.Code.IDALCode>();
                var appvar = getDAlCode.GetAppVar("rootdqdm", targetDatabase);
                // A missing rootdqdm value sends the package straight into the live tables, with
                // no staging and no account check.
                if (appvar == null)
                {
                    ShowProcessMsg("系统里没代码，直接导入");
                    appvar = new Beldevo.Model.ModelAPPVar()
                    {
                        KeyName = "rootdqdm",
                        Value = dqdm
                    };
                    // Both live tables are emptied so they end up holding only the package's
                    // records.
                    controllerDAL.TruncateDatatable(targetDatabase, schoolInfo);
                    controllerDAL.TruncateDatatable(targetDatabase, regionInfo);
                    var importResult = ImportPackageData(this.zipPackagePath, regionInfo, schoolInfo, targetDatabase);
                    // This runs before the cancellation and result check, so it also runs on the
                    // rows left by a partial import.
                    getDAlCode.DeleteRegionHasAny(targetDatabase, schoolInfo, regionInfo);
                    if (CancellationPending || !importResult)
                    {
                        return;
                    }
                    getDAlCode.CreateRegionFeiTongJi(dqdm, targetDatabase, regionInfo);
                    // The app variable is written only after a complete import, so a cancelled or
                    // failed first import leaves it missing and the next run takes this path
                    // again.
                    getDAlCode.AppVarAddOrUpdate(appvar, null, targetDatabase);
                    e.Result = 1;
                }
                else
                {
                    bool ignore = false;
                    if (!ignore)
                    {
                        // Drops staging and comparison tables left by an earlier run that stopped
                        // before the rename, so CreateFrom starts from fresh tables.
                        string[] removeNames = new string[] { this.importRegionDatatableName, compareRegionOriginalHave, importSchoolDatatableName, compareSchoolOriginalHave };
                        foreach (var name in removeNames)
                        {
                            controllerDAL.DropDatatable(targetDatabase, name);
                        }

                        ShowProcessMsg("创建地区临时表");
                        // Each CreateFrom builds a table from regioninfo or schoolinfo in the same
                        // database. The import table receives the package, and the comparison
                        // table is later passed to CreateRegionOriginalNotHave or
                        // CreateSchoolOriginalNotHave.
                        getDAlCode.CreateFrom(this.importRegionDatatableName, targetDatabase, regionInfo, targetDatabase);
                        getDAlCode.CreateFrom(this.compareRegionOriginalHave, targetDatabase, regionInfo, targetDatabase);

                        // Cancellation is checked between stages. Returning leaves Result null and
                        // keeps whatever tables exist so far.
                        if (CancellationPending)
                        {
                            return;
                        }

                        ShowProcessMsg("创建学校临时表");
                        getDAlCode.CreateFrom(this.importSchoolDatatableName, targetDatabase, schoolInfo, targetDatabase);
                        getDAlCode.CreateFrom(this.compareSchoolOriginalHave, targetDatabase, schoolInfo, targetDatabase);

                        if (CancellationPending)
                        {
                            return;
                        }

                        ShowProcessMsg("导入代码包到临时表");
                        // The package goes into the staging tables only; the live tables stay
                        // untouched until the rename.
                        var importResult = ImportPackageData(this.zipPackagePath, this.importRegionDatatableName, this.importSchoolDatatableName, targetDatabase);
                        getDAlCode.DeleteRegionHasAny(targetDatabase, this.importSchoolDatatableName, this.importRegionDatatableName);

                        if (CancellationPending || !importResult)
                        {
                            return;
                        }

                        // CreateRegionFeiTongJi runs on the staging region table before the
                        // comparison step, just as it runs on the live table in the first path.
                        getDAlCode.CreateRegionFeiTongJi(dqdm, targetDatabase, this.importRegionDatatableName);
                        ShowProcessMsg("创建地区临时表数据");
                        getDAlCode.CreateRegionOriginalNotHave(this.compareRegionOriginalHave, regionInfo, this.importRegionDatatableName, targetDatabase);

                        if (CancellationPending)
                        {
                            return;
                        }

                        ShowProcessMsg("创建学校临时表数据");
                        getDAlCode.CreateSchoolOriginalNotHave(this.compareSchoolOriginalHave, schoolInfo, this.importSchoolDatatableName, targetDatabase);
                        if (CancellationPending)
                        {
                            return;
                        }
                    }

                    //1.检查代码表中是否有原始代码表中没有代码单位


                    var deleteAccounts = getDAlCode.GetDeleteAccountsFromCode();


                    bool continueImportCode = false;
                    // The dialog needs the UI thread. Dispatcher.Invoke blocks this worker until
                    // the dialog closes and carries the user's choice back in continueImportCode.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        var cc = new CodeChangedDialog2(deleteAccounts);
                        cc.Owner = Application.Current.MainWindow;
                        cc.ShowDialog();
                        continueImportCode = cc.ContinueWork;
                    }));





                    if (ignore)
                    {
                        return;
                    }

                    // Declining leaves the live tables and accounts unchanged; the staging tables
                    // remain until the next staged run drops them.
                    if (!continueImportCode)
                    {
                        return;
                    }
                    var accountDAL = DataAccess.DALResolver.Instance.Resolve<IAccountDAL>();

                    // Each listed account is removed through DeleteAccountAndDBSAndDataset before
                    // the live tables are replaced.
                    foreach (var account in deleteAccounts)
                    {
                        accountDAL.DeleteAccountAndDBSAndDataset(account.AccountID);
                    }

                    string[] oldTableNames = new string[] {
                regionInfo,compareRegionOriginalHave,schoolInfo,compareSchoolOriginalHave
                };
                    //2.移除原有代码表
                    foreach (var name in oldTableNames)
                    {
                        // Dropping the live and comparison tables frees the names regioninfo and
                        // schoolinfo for the rename below. Between this drop and the rename, the
                        // database has no live code tables.
                        controllerDAL.DropDatatable(targetDatabase, name);
                    }

                    //3.将导入的表改名为原来的名字
                    controllerDAL.RenameDatatable(targetDatabase, this.importRegionDatatableName, regionInfo);
                    controllerDAL.RenameDatatable(targetDatabase, this.importSchoolDatatableName, schoolInfo);

                    #endregion

                    // Here appvar was read from the database, so only its value changes, to the
                    // imported region code.
                    appvar.Value = dqdm;
                    getDAlCode.AppVarAddOrUpdate(appvar, null, targetDatabase);
                    e.Result = 1;
                    ShowProcessMsg("代码导入完毕");
                }
            }
            catch (Exception exec)
            {
                log.Error("代码导入出现错误", exec);
            }
        }

        /// <summary>
        /// Reads one zip file and returns false on any failure, after showing a message box.
        /// schoolCount and regionCount only seed the running totals used in progress messages.
        /// Records are buffered per call, flushed when a batch exceeds UpdateCount, and flushed
        /// again once the entries run out. The loop also stops when CancellationPending is set, and
        /// the records read so far are still written.
        /// </summary>
        private bool ImportPackageData(string zipPackagePath, string importRegionDatatableName, string importSchoolDatatableName, string databaseName, int schoolCount = 0, int regionCount = 0)
        {
            //zipPath 压缩包位置
            //destPath 解压到文件夹的位置
            string password = "<code-package-password>";
            List<ModelRegionInfo> regionItems = new List<ModelRegionInfo>();
            List<ModelSchoolInfo> schoolItems = new List<ModelSchoolInfo>();
            string fileName = string.Empty;
            try
            {
                // Nested zips are extracted into the system temp folder before being read
                // recursively.
                string destPath = Path.GetTempPath();
                using (var fsInput = new FileStream(zipPackagePath, FileMode.Open))
                {
                    //读取一个压缩文件， 
                    using (var zipStream = new ZipInputStream(fsInput))
                    {
                        //密码
                        zipStream.Password = password;
                        ZipEntry ent;
                        //循环读取文件
                        while ((ent = zipStream.GetNextEntry()) != null && !CancellationPending)
                        {
                            // Directory entries are skipped. Only .zip and .xml entries are
                            // handled, and any other file is ignored without a message.
                            if (ent.IsFile)
                            {
                                fileName = ent.Name;
                                if (ent.Name.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
                                {
                                    //将文件写到本地
                                    var localDir = Path.Combine(destPath, Path.GetDirectoryName(ent.Name));
                                    var localFileName = Path.GetFileName(ent.Name);
                                    var localFilePath = Path.Combine(localDir, localFileName);
                                    // Entry names can contain relative parts. IsInsideFolder
                                    // rejects any entry whose resolved path leaves the temp
                                    // folder, such as ..\x.zip, and the exception fails the whole
                                    // package through the catch below.
                                    if (!IsInsideFolder(destPath, localFilePath))
                                    {
                                        throw new InvalidDataException(string.Format("压缩包内文件路径无效:{0}", ent.Name));
                                    }
                                    if (localDir.Length > 0 && !Directory.Exists(localDir))
                                    {
                                        Directory.CreateDirectory(localDir);
                                    }
                                    if (localFileName != String.Empty)
                                    {
                                        using (FileStream sWriter = new FileStream(localFilePath, FileMode.Create, FileAccess.ReadWrite))
                                        {
                                            int length = 2048;
                                            byte[] data = new byte[length];
                                            //读出数据和写数据
                                            while (true)
                                            {
                                                // Read returns 0 at the end of the current entry,
                                                // which ends the copy of just this entry.
                                                length = zipStream.Read(data, 0, data.Length);
                                                if (length <= 0)
                                                    break;
                                                sWriter.Write(data, 0, length);
                                            }

                                        }
                                        // The nested call gets copies of the counters, so its
                                        // totals are not added to this level's messages. A
                                        // failure of the nested package fails this one too.
                                        if (!ImportPackageData(localFilePath, importRegionDatatableName, importSchoolDatatableName, databaseName, schoolCount, regionCount))
                                            return false;
                                    }
                                }
                                else if (ent.Name.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                                {
                                    using (MemoryStream ms = new MemoryStream())
                                    {
                                        int length = 2048;
                                        byte[] data = new byte[length];
                                        //读出数据和写数据
                                        while (true)
                                        {
                                            length = zipStream.Read(data, 0, data.Length);
                                            if (length <= 0)
                                                break;
                                            ms.Write(data, 0, length);
                                        }
                                        // Rewinds the buffered entry so the XML reader starts at
                                        // its first byte.
                                        ms.Position = 0;
                                        // Entries are sorted by name: a name ending in
                                        // regioninfo.xml means regions, a name containing
                                        // schoolinfo means schools, and anything else only
                                        // triggers a warning and is skipped.
                                        if (ent.Name.EndsWith("regioninfo.xml", StringComparison.OrdinalIgnoreCase))
                                        {
                                            var readRegions = CodeXMLReader.ReadRegion(ms);
                                            foreach (var region in readRegions)
                                            {
                                                // RegionDQDMCache belongs to the instance, so a
                                                // region code already seen in this package or in any
                                                // earlier nested package is dropped. School records
                                                // get no such check.
                                                if (!this.RegionDQDMCache.Contains(region.DQDM))
                                                {
                                                    regionItems.Add(region);
                                                    this.RegionDQDMCache.Add(region.DQDM);
                                                }
                                            }


                                            if (regionItems.Count > UpdateCount)
                                            {
                                                if (CodeImportHelper2.InsertRegionToDatabase(regionItems, importRegionDatatableName, databaseName))
                                                {
                                                    regionCount += regionItems.Count;
                                                    ShowProcessMsg("已导入{0}个地区代码", regionCount);
                                                    regionItems.Clear();
                                                }
                                                else
                                                {
                                                    // Returning here discards the buffered batch, while
                                                    // batches committed earlier stay in the staging or
                                                    // live table.
                                                    MessageBox.Show("写入数据库出现错误");
                                                    return false;
                                                }
                                            }

                                        }
                                        else if (ent.Name.IndexOf("schoolinfo", StringComparison.OrdinalIgnoreCase) >= 0)
                                        {
                                            schoolItems.AddRange(CodeXMLReader.ReadSchool(ms));
                                            if (schoolItems.Count > UpdateCount)
                                            {
                                                if (CodeImportHelper2.InsertSchoolToDatabase(schoolItems, importSchoolDatatableName, databaseName))
                                                {
                                                    schoolCount += schoolItems.Count;
                                                    ShowProcessMsg("已导入{0}个学校代码", schoolCount);
                                                    schoolItems.Clear();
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
                                            MessageBox.Show(string.Format("其他非正常XML文件:{0}", fileName));
                                        }

                                    }
                                }
                            }

                        }
                        //剩下的应该导入的
                        if (regionItems.Count > 0)
                        {
                            // Final flush of the records still below the batch threshold; its
                            // message reports the total for this call.
                            if (CodeImportHelper2.InsertRegionToDatabase(regionItems, importRegionDatatableName, databaseName))
                            {
                                regionCount += regionItems.Count;
                                ShowProcessMsg("共导入{0}个地区代码", regionCount);
                                regionItems.Clear();
                            }
                            else
                            {
                                MessageBox.Show("写入数据库出现错误");
                                return false;
                            }
                        }

                        if (schoolItems.Count > 0)
                        {
                            if (CodeImportHelper2.InsertSchoolToDatabase(schoolItems, importSchoolDatatableName, databaseName))
                            {
                                schoolCount += schoolItems.Count;
                                ShowProcessMsg("共导入{0}个学校代码", schoolCount);
                                schoolItems.Clear();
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
            catch (Exception exec)
            {
                // Exceptions from reading the zip, from the path check or from the database writes
                // land here. fileName names the last entry reached, and an error whose text
                // contains duplicate gets a message about possibly repeated school codes.
                log.Error(string.Format("包文件:{0}出现错误:{1}", fileName, exec.Message), exec);
                if (exec.Message.IndexOf("duplicate", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    MessageBox.Show(string.Format("读取到包文件:{0} \n\r但可能出现重复学校代码 \n\r错误：{1} ", fileName, exec.Message));
                }
                else
                {
                    MessageBox.Show(string.Format("读取到包文件:{0} \n\r出现错误:{1}", fileName, exec.Message));
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Appending a separator to the base keeps sibling folders out. With base C:\Temp,
        /// C:\TempOther\a.zip fails the prefix test while C:\Temp\a.zip passes, and the comparison
        /// ignores case.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            var fullBase = Path.GetFullPath(baseFolder);
            if (!fullBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                fullBase += Path.DirectorySeparatorChar;
            }
            var fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Format is applied only when arguments are given, so a message with braces but no
        /// arguments is sent unchanged. The text travels as UserState with a percentage of 0.
        /// </summary>
        private void ShowProcessMsg(string msgformat, params object[] args)
        {
            if (args != null && args.Length > 0)
            {
                msgformat = string.Format(msgformat, args);
            }
            this.ReportProgress(0, msgformat);
        }
    }
}
