/*
 * Runs a code import in the background: it loads region and school code rows from a
 * password-protected zip package, which may hold nested zips, into database tables and reports
 * progress text through ReportProgress. Begin stores the parameters and starts the worker. The
 * DoWork handler then takes one of three paths, chosen by the stored rootdwdm app variable. With
 * no stored code it empties the live tables and loads the package straight into them. With a
 * different code it refuses the import. With the same code it loads the package into import
 * tables, builds comparison tables, asks the user to confirm on the UI thread, and writes
 * per-school SQL in batches. It then swaps the import tables in as the live tables.
 * RegionDQDMCache is shared by every recursive package read in one run.
 */
using Beldevo.DataAccess;
using Beldevo.DataAccess.Code;
using Beldevo.DataAccess.Controller;
using static Beldevo.DataAccess.SqlHelper;
using Beldevo.Model;
using Beldevo.Model._2015;
using log4net;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using SY = System;
using SYCG = System.Collections.Generic;
using SYTH = System.Threading;
using Beldevo.DataAccess.Region;
using Beldevo.DataAccess.School;
using IxvoLia.Unity;
using SYIS = System.IO;
using Beldevo.JTableLibUnity;
using Beldevo.Configuration;

namespace Beldevo.Module.dmdr
{
    /// <summary>
    /// A BackgroundWorker whose DoWork handler does the whole import. Callers start it through
    /// Begin. They read progress as a string in UserState, and they treat e.Result == 1 as the
    /// success signal.
    /// </summary>
    public class CodeImportProcesser : BackgroundWorker
    {
        /// <summary>
        /// 日志记录器
        /// </summary>
        ILog log = log4net.LogManager.GetLogger(typeof(CodeImportProcesser));
        const int year = 2015;
        /// <summary>
        /// Names of the live tables and of the work tables built in targetDatabase during an
        /// update. The work tables are dropped at the start of each update run and again after the
        /// swap.
        /// </summary>
        string importRegionDatatableName = "regionimport";
        string regionInfo = "regioninfo";
        string compareRegionOriginalHave = "regionoriginalhas";
        string importSchoolDatatableName = "schoolimport";
        string compareSchoolOriginalHave = "schooloriginalhas";
        string compareSchoolDifference = "schooldifferent";
        string schoolInfo = "schoolinfo";
        string schoolzxxTableName = "schoolzxx";
        string schoolImportzxxTableName = "schoolimportzxx";
        /// <summary>
        /// Selects the version check in DoWork. A value of 1 checks the version against the region
        /// row for the root code. Any other value checks it against the school row, and 0 also
        /// requires the unit to be present in the imported school data.
        /// </summary>
        int accountType = 0;
        /// <summary>
        /// A region code used as a LIKE prefix to filter the account's rows. The value "00" is
        /// turned into an empty prefix, which matches every row.
        /// </summary>
        internal string dqdm;
        /// <summary>
        /// The unit code of the package. It is compared with the stored rootdwdm ignoring case, and
        /// Begin rejects a null or empty value.
        /// </summary>
        string dwdm;
        string dwmc;
        /// <summary>
        /// Compared with the stored Ver. The import is cancelled only when the stored version is
        /// greater, so an equal version is still imported.
        /// </summary>
        public long packageVersion;
        string zipPackagePath;

        string targetDatabase;
        /// <summary>
        /// 缓存的已插入到数据库中的地区代码
        /// </summary>
        HashSet<string> RegionDQDMCache;
        /// <summary>
        /// 批量更新的数量
        /// </summary>
        private int UpdateCount = 3000;

        #region 代码导入处理类
        public CodeImportProcesser()
        {
            // The ignore-case comparer makes "320100" and a lower-case variant of the same code
            // count as one region.
            RegionDQDMCache = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            this.DoWork += CodeImportProcesser_DoWork;
            // Must be true, or the ReportProgress call in ShowProcessMsg throws
            // InvalidOperationException.
            this.WorkerReportsProgress = true;
            // Lets callers call CancelAsync. DoWork and ImportPackageData poll CancellationPending
            // between steps and stop early.
            this.WorkerSupportsCancellation = true;
        }

        public void Begin(string targetDatabase, int accountType,
            string dqdm, string dwdm, string dwmc, long packageVersion, string zipPackagePath)
        {
            // Checked before any field is overwritten or the cache is cleared, so a rejected call
            // leaves the previous run's state as it was.
            if (string.IsNullOrEmpty(dwdm))
            {
                throw new ArgumentException("dwdm 不能为空");
            }
            RegionDQDMCache.Clear();

            this.targetDatabase = targetDatabase;
            this.accountType = accountType;
            this.dqdm = dqdm;
            this.dwdm = dwdm;
            this.dwmc = dwmc;
            this.packageVersion = packageVersion;
            this.zipPackagePath = zipPackagePath;
            // Runs CodeImportProcesser_DoWork on a thread-pool thread. It throws
            // InvalidOperationException if a run is still in progress.
            this.RunWorkerAsync();
        }

        /// <summary>
        /// Every exception is caught and logged here, so a failed run only shows up as e.Result not
        /// being 1. Message boxes are shown through Application.Current.Dispatcher.Invoke, which
        /// blocks this worker until the user closes them.
        /// </summary>
        private void CodeImportProcesser_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var db = DALResolver.Instance.Resolve<IDALController>();
                var codeDAL = DALResolver.Instance.Resolve<IDALCode>();
                // Tells the paths apart: null means no code has been imported into this database
                // yet.
                var rootdwdm = codeDAL.GetAppVar("rootdwdm", this.targetDatabase);
                if (rootdwdm == null)
                {
                    ShowProcessMsg("系统里没代码，直接导入");

                    // These markers are built now but only written after the data load succeeds,
                    // so a failed first import leaves no rootdwdm and the next run takes this
                    // branch again.
                    rootdwdm = new ModelAPPVar() { KeyName = "rootdwdm", Value = this.dwdm };
                    var accounttype = new ModelAPPVar() { KeyName = "accounttype", Value = this.accountType.ToString() };

                    // The live school and region tables are emptied first, because on this path
                    // the package is loaded straight into them.
                    db.TruncateDatatable(this.targetDatabase, schoolInfo);
                    db.TruncateDatatable(this.targetDatabase, regionInfo);
                    // DeleteRegionHasAny runs right after this load, before success or
                    // cancellation is checked, so it also runs on a partial load.
                    var success = this.ImportPackageData(this.zipPackagePath, regionInfo, schoolInfo, this.targetDatabase);
                    //删除多余的代码
                    codeDAL.DeleteRegionHasAny(this.targetDatabase, schoolInfo, regionInfo);

                    // Returning here skips the app-variable writes, so the database still counts
                    // as having no code.
                    if (this.CancellationPending || success == false)
                    {
                        return;
                    }

                    codeDAL.CreateRegionFeiTongJi(this.dqdm, this.targetDatabase, regionInfo);
                    //更新代码标志
                    codeDAL.AppVarAddOrUpdate(rootdwdm, null, this.targetDatabase);
                    // The account type is recorded together with rootdwdm so both markers describe
                    // the same import.
                    codeDAL.AppVarAddOrUpdate(accounttype, null, this.targetDatabase);
                    //导入的代码包拷贝到工作路径不要删除，升级打包时使用
                    var copySuccess = this.CopyCodePackage(this.zipPackagePath);
                    if (copySuccess)
                    {
                        e.Result = 1;
                    }
                    return;
                }
                else if (string.Compare(rootdwdm.Value, this.dwdm, true) != 0)
                {
                    // Reached when the stored code differs from the package code even ignoring
                    // case. Nothing in the database is touched.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            MessageBox.Show(string.Format("系统内代码为:{0},与导入包代码:{1} 不匹配，无法导入!", rootdwdm.Value, this.dwdm));
                        }));
                    return;
                }
                else if (string.Compare(rootdwdm.Value, this.dwdm, true) == 0)
                {
                    //代码更换，进入导入的是新代码更新流程中
                    var oldDWDM = rootdwdm.Value;
                    // Set true only after the version check below passes. Each failing case
                    // returns early.
                    var canContinue = false;
                    //比较数据包中的版本和数据库中的版本
                    if (this.accountType == 1)
                    {
                        //检查大版本
                        var regionDAL = DALResolver.Instance.Resolve<IDALRegion>();
                        // For accountType 1 the root unit code is looked up as a region code in
                        // the live region table to read its stored Ver.
                        var regionmodel = regionDAL.Select(oldDWDM, false, regionInfo, this.targetDatabase);
                        if (regionmodel == null)
                        {
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                MessageBox.Show("系统内地区代码丢失，无法比较版本");
                            }));
                            return;
                        }
                        // For example, a stored Ver of 6 with a package version of 5 cancels. A
                        // stored 5 with a package 5 or 6 continues.
                        if (regionmodel.Ver > this.packageVersion)
                        {
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                MessageBox.Show("导入的代码版本小于系统内代码版本,导入取消");
                            }));
                            return;
                        }
                        canContinue = true;
                    }
                    else
                    {
                        //检查大版本
                        var schoolDAL = DALResolver.Instance.Resolve<IDALSchool>();
                        // For the other account types the root unit is looked up as a school in
                        // the live school table.
                        var schoolmodel = schoolDAL.Select(oldDWDM, false, this.targetDatabase, this.schoolInfo);
                        if (schoolmodel == null)
                        {
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                MessageBox.Show("系统内学校代码丢失，无法比较版本");
                            }));
                            return;
                        }
                        if (schoolmodel.Ver > this.packageVersion)
                        {
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                MessageBox.Show("导入的代码版本小于系统内代码版本,导入取消");
                            }));
                            return;
                        }
                        canContinue = true;
                    }
                    if (canContinue == false)
                    {
                        return;
                    }

                    bool skipImportProcess = false;
                    if (!skipImportProcess)
                    {
                        //删除所有的临时表
                        var dropTabels = new[] {  importRegionDatatableName,compareRegionOriginalHave,
                            importSchoolDatatableName,compareSchoolOriginalHave,compareSchoolDifference , schoolzxxTableName, schoolImportzxxTableName};

                        // Drops any work tables left behind by an earlier run that stopped early,
                        // for example after the user declined the dialog, so each one below is
                        // created from scratch.
                        foreach (var dropTableName in dropTabels)
                        {
                            db.DropDatatable(this.targetDatabase, dropTableName);
                        }


                        #region 创建临时表用于对比

                        // Both region work tables are made with CreateFrom from the live region
                        // table. The import table then receives the package rows.
                        ShowProcessMsg("创建地区临时表");
                        //1.复制数据库中的地区表、中小学表
                        codeDAL.CreateFrom(importRegionDatatableName, this.targetDatabase, this.regionInfo, this.targetDatabase);
                        codeDAL.CreateFrom(compareRegionOriginalHave, this.targetDatabase, this.regionInfo, this.targetDatabase);
                        if (CancellationPending)
                        {
                            return;
                        }

                        ShowProcessMsg("创建学校临时表");
                        // The same pair is made for schools, from the live school table.
                        codeDAL.CreateFrom(importSchoolDatatableName, this.targetDatabase, this.schoolInfo, this.targetDatabase);
                        codeDAL.CreateFrom(compareSchoolOriginalHave, this.targetDatabase, this.schoolInfo, this.targetDatabase);

                        if (CancellationPending)
                        {
                            return;
                        }
                        #endregion

                        ShowProcessMsg("导入代码包到临时表");
                        //2.导入数据包中的地区和中小学数据到临时表
                        var success = this.ImportPackageData(this.zipPackagePath, this.importRegionDatatableName, this.importSchoolDatatableName, this.targetDatabase);

                        //删除不相关的地区代码
                        codeDAL.DeleteRegionHasAny(this.targetDatabase, this.importSchoolDatatableName, this.importRegionDatatableName);

                        //获取要更新的节点信息
                        if (this.accountType == 0)
                        {
                            // For school accounts the unit must exist in the imported school data,
                            // and its DQDM must equal the DQDM of the live row. Otherwise the
                            // update stops with the work tables left in place.
                            var schoolDAL = DALResolver.Instance.Resolve<IDALSchool>();

                            var schoolmodel = schoolDAL.Select(oldDWDM, false, this.targetDatabase, this.importSchoolDatatableName);
                            if (schoolmodel == null)
                            {
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    MessageBox.Show(string.Format("导入的代码中没有单位【{0}】的信息", oldDWDM));
                                }));
                                return;
                            }
                            var schoolmodelInAccount = schoolDAL.Select(oldDWDM, false, this.targetDatabase, this.schoolInfo);
                            if (schoolmodelInAccount.DQDM != schoolmodel.DQDM)
                            {
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    MessageBox.Show(string.Format("导入的代码单位【{0}】的地区代码与帐套单位的地区代码不同，无法更新", oldDWDM));
                                }));
                                return;
                            }
                        }
                        // Cancellation and load failure are checked only after the unit checks
                        // above, so those checks also run against a partial load.
                        if (CancellationPending || !success)
                        {
                            return;
                        }
                        //导入的代码包拷贝到工作路径不要删除，升级打包时使用
                        this.CopyCodePackage(this.zipPackagePath);

                        //创建飞统计区域和本级地区
                        codeDAL.CreateRegionFeiTongJi(this.dqdm, this.targetDatabase, this.importRegionDatatableName);

                        #region 比较原有的和导入的代码
                        //在数据库中创建一个新表，这个表用来存放数据库中有的地区在导入的数据中没有
                        ShowProcessMsg("创建地区临时表数据");
                        // Fills compareRegionOriginalHave from the live and import region tables.
                        // The dialog and DeleteRegionData_DataState_VaildTip read the result
                        // later.
                        codeDAL.CreateRegionOriginalNotHave(this.compareRegionOriginalHave, this.regionInfo, this.importRegionDatatableName, this.targetDatabase);

                        if (CancellationPending)
                        {
                            return;
                        }
                        //在数据库中创建中小学代码

                        ShowProcessMsg("创建学校临时表数据");
                        // The school counterpart. The dialog lists its rows, and it drives
                        // DeleteSchoolData_DataState_VaildTip below.
                        codeDAL.CreateSchoolOriginalNotHave(this.compareSchoolOriginalHave, this.schoolInfo, this.importSchoolDatatableName, this.targetDatabase);
                        if (CancellationPending)
                        {
                            return;
                        }

                        // Builds compareSchoolDifference. Each row holds a school's live values
                        // under o_-prefixed columns and its imported values under i_-prefixed
                        // columns, and the loop below reads both.
                        codeDAL.CreateSchoolDifferent(this.compareSchoolDifference, this.schoolInfo, this.importSchoolDatatableName, this.targetDatabase);
                        if (CancellationPending)
                        {
                            return;
                        }

                        // Builds schoolzxx from the live schools and schoolimportzxx from the
                        // imported ones. Each row has XXDM, dqdm and a comma-separated ChildXXDM
                        // list, which CompareToChangeData compares.
                        ShowProcessMsg("创建中心校数据");
                        //创建学校中心校
                        codeDAL.CreateSchoolZXX(this.targetDatabase, this.schoolInfo, this.schoolzxxTableName);
                        if (CancellationPending)
                        {
                            return;
                        }
                        codeDAL.CreateSchoolZXX(this.targetDatabase, this.importSchoolDatatableName, this.schoolImportzxxTableName);
                        if (CancellationPending)
                        {
                            return;
                        }
                        #endregion
                    }

                    bool continueImportCode = false;
                    // Dispatcher.Invoke is synchronous, so continueImportCode holds the dialog's
                    // answer before the next line reads it.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {

                        var dialog = new CodeChangedDialog();
                        dialog.Owner = Application.Current.MainWindow;
                        dialog.Load(this.targetDatabase, this.compareSchoolOriginalHave, this.compareSchoolDifference);
                        dialog.ShowDialog();
                        continueImportCode = dialog.ContinueWork;
                    }));
                    if (skipImportProcess)
                    {
                        return;
                    }
                    // If the user declines, the live tables are unchanged and the work tables
                    // remain until the next run drops them.
                    if (continueImportCode == false)
                    {
                        return;
                    }

                    ShowProcessMsg("处理各帐套数据");

                    #region 处理各帐套数据
                    var dwmcOfAccount = this.dwmc;
                    var dqdmOfAccount = this.dqdm;
                    // An empty prefix turns every LIKE filter below into '%', so the whole account
                    // is processed. A code such as "3201" limits the filter to codes starting with
                    // "3201".
                    if (dqdmOfAccount == "00")
                    {
                        dqdmOfAccount = string.Empty;
                    }
                    //帐套数据
                    var accountDatabaseName = this.targetDatabase;
                    // The account database and the database holding the comparison tables are the
                    // same here, which is why targetDatabase is passed twice below.
                    ShowProcessMsg("处理帐套【{0}】开始", dwmcOfAccount);

                    #region 原有统计对象删除后不能被统计的学校

                    ShowProcessMsg("处理帐套【{0}】删除的地区代码", dwmcOfAccount);
                    // Applies the removed-region handling for this region prefix, based on
                    // compareRegionOriginalHave.
                    codeDAL.DeleteRegionData_DataState_VaildTip(dqdmOfAccount, accountDatabaseName, this.targetDatabase, this.compareRegionOriginalHave);


                    if (CancellationPending)
                    {
                        return;
                    }

                    ShowProcessMsg("处理帐套【{0}】删除的学校代码", dwmcOfAccount);
                    // Does the same for removed schools, based on compareSchoolOriginalHave.
                    codeDAL.DeleteSchoolData_DataState_VaildTip(dqdmOfAccount, accountDatabaseName, this.targetDatabase, this.compareSchoolOriginalHave);
                    if (CancellationPending)
                    {
                        return;
                    }

                    #endregion

                    #region 对比帐套中的原有学校和需要更新的学校
                    ShowProcessMsg("处理帐套【{0}】版本不一致学校准备", dwmcOfAccount);

                    // Single quotes are doubled so the prefix stays inside the SQL string literal.
                    // For example, a'b becomes a''b.
                    var dqdmFilter = (dqdmOfAccount ?? string.Empty).Replace("'", "''");
                    // Only the changed schools under this region prefix are loaded. The two zxx
                    // tables are filtered the same way so the lookups in CompareToChangeData see
                    // the same schools.
                    var compareTable = DataBaseHelper.GetDataTable(SY.String.Format("select * from {0}.{1} where o_dqdm like '{2}%'", accountDatabaseName, this.compareSchoolDifference, dqdmFilter));
                    if (CancellationPending)
                    {
                        return;
                    }
                    var accountZxxTable = DataBaseHelper.GetDataTable(SY.String.Format("select * from {0}.{1} where dqdm like '{2}%'", accountDatabaseName, this.schoolzxxTableName, dqdmFilter));
                    if (CancellationPending)
                    {
                        return;
                    }
                    var changedTable = DataBaseHelper.GetDataTable(SY.String.Format("select * from {0}.{1} where dqdm like '{2}%'", accountDatabaseName, this.schoolImportzxxTableName, dqdmFilter));
                    if (CancellationPending)
                    {
                        return;
                    }

                    if (compareTable.Rows.Count > 0)
                    {
                        ShowProcessMsg("处理帐套【{0}】版本不一致学校处理", dwmcOfAccount);

                        var sqlCollection = new List<string>();
                        for (int i = 0; i < compareTable.Rows.Count; i++)
                        {
                            var row = compareTable.Rows[i];
                            // model is built from the o_ columns (live values) and model2 from the
                            // i_ columns (imported values). CompareToChangeData takes them in that
                            // order.
                            var model = new ModelSchoolInfo
                            {

                                CXFLDM = row.Get<short>("o_CXFLDM"),
                                DQDM = row.Get<string>("o_DQDM"),
                                DQDMAll = row.Get<string>("o_DQDMAll"),
                                GXSXDM = row.Get<sbyte>("o_GXSXDM"),
                                JGS = row.Get<short>("o_JGS"),
                                JGSSYTJ = row.Get<short>("o_JGSSYTJ"),
                                LSGXDM = row.Get<short>("o_LSGXDM"),
                                SFZDY = row.Get<sbyte>("o_SFZDY"),
                                SYQK = row.Get<sbyte>("o_SYQK"),
                                Tel = row.Get<string>("o_Tel"),
                                Updater = row.Get<string>("o_Updater"),
                                UpdateTime = row.Get<DateTime>("o_UpdateTime"),
                                Ver = row.Get<long>("o_Ver"),
                                XXDM = row.Get<string>("o_XXDM"),
                                XXLBDM = row.Get<short>("o_XXLBDM"),
                                XXLBDMSFKXG = row.Get<sbyte>("o_XXLBDMSFKXG"),
                                XXMC = row.Get<string>("o_XXMC"),
                                XXMCSZM = row.Get<string>("o_XXMCSZM"),
                                ZXXLB = row.Get<short>("o_ZXXLB"),
                                ZXXXXDM = row.Get<string>("o_ZXXXXDM"),
                            };
                            var model2 = new ModelSchoolInfo
                            {
                                CXFLDM = row.Get<short>("i_CXFLDM"),
                                DQDM = row.Get<string>("i_DQDM"),
                                DQDMAll = row.Get<string>("i_DQDMAll"),
                                GXSXDM = row.Get<sbyte>("i_GXSXDM"),
                                JGS = row.Get<short>("i_JGS"),
                                JGSSYTJ = row.Get<short>("i_JGSSYTJ"),
                                LSGXDM = row.Get<short>("i_LSGXDM"),
                                SFZDY = row.Get<sbyte>("i_SFZDY"),
                                SYQK = row.Get<sbyte>("i_SYQK"),
                                Tel = row.Get<string>("i_Tel"),
                                Updater = row.Get<string>("i_Updater"),
                                UpdateTime = row.Get<DateTime>("i_UpdateTime"),
                                Ver = row.Get<long>("i_Ver"),
                                XXDM = row.Get<string>("i_XXDM"),
                                XXLBDM = row.Get<short>("i_XXLBDM"),
                                XXLBDMSFKXG = row.Get<sbyte>("i_XXLBDMSFKXG"),
                                XXMC = row.Get<string>("i_XXMC"),
                                XXMCSZM = row.Get<string>("i_XXMCSZM"),
                                ZXXLB = row.Get<short>("i_ZXXLB"),
                                ZXXXXDM = row.Get<string>("i_ZXXXXDM"),
                            };
                            // Progress is reported per school before the cancellation check, so a
                            // cancel shows the last school that was reached.
                            ShowProcessMsg("处理帐套【{0}】学校【{1}】【{2}】", dwmcOfAccount, model.XXDM, model.XXMC);

                            if (CancellationPending)
                            {
                                return;
                            }

                            //比较两个学校是否匹配，并生成相应的数据状态和提示数据
                            sqlCollection.AddRange(this.CompareToChangeData(codeDAL, model, model2, accountZxxTable, changedTable, accountDatabaseName));

                            // Statements are flushed when at least 500 are pending or on the last
                            // row. One school can add several statements, so a batch may pass 500.
                            // Batches that ran earlier stay committed if a later one fails.
                            if (sqlCollection.Count > 0)
                            {
                                if (sqlCollection.Count >= 500 || i == compareTable.Rows.Count - 1)
                                {
                                    // Each batch runs as one transaction. On failure the remaining
                                    // schools are not processed, and the tables are not swapped.
                                    if (DataBaseHelper.ExecuteTransaction(sqlCollection, null) == false)
                                    {
                                        MessageBox.Show("批量更新学校时出现错误");
                                        return;
                                    }
                                    else
                                    {
                                        sqlCollection.Clear();
                                    }
                                }
                            }
                        }

                    }
                    else
                    {
                        ShowProcessMsg("帐套【{0}】中无版本不一致学校", dwmcOfAccount);
                    }
                    #endregion

                    #region 删除临时表

                    // The live region and school tables are dropped along with the comparison
                    // tables. The renames below then make the import tables the new live tables,
                    // so the two import tables must survive this drop.
                    var deleteTempTables = new string[] { this.regionInfo,this.compareRegionOriginalHave,
                        this.schoolInfo,this.compareSchoolOriginalHave,this.compareSchoolDifference
                        ,this.schoolzxxTableName,this.schoolImportzxxTableName};
                    foreach (var tableName in deleteTempTables)
                    {
                        db.DropDatatable(this.targetDatabase, tableName);
                    }
                    
                    // Between the drops and these renames, targetDatabase has no regioninfo or
                    // schoolinfo table.
                    db.RenameDatatable(this.targetDatabase, this.importRegionDatatableName, this.regionInfo);
                    db.RenameDatatable(this.targetDatabase, this.importSchoolDatatableName, this.schoolInfo); 
                    #endregion
                    e.Result = 1;

                    #endregion

                    //更新到新代码标志
                    rootdwdm.Value = this.dwdm;
                    // Stores the package's dwdm, which matches the old value ignoring case but may
                    // differ in letter case.
                    codeDAL.AppVarAddOrUpdate(rootdwdm, null, this.targetDatabase);

                    ShowProcessMsg("代码导入完毕");

                }
            }
            catch (Exception ex)
            {
                // No message is shown for errors that reach here. Only the log records them.
                log.Error("代码导入出现错误", ex);
            }


        }
        /// <summary>
        /// 导入代码包到表
        /// </summary>
        /// <param name="zipPackagePath"></param>
        /// <param name="importRegionDatatableName"></param>
        /// <param name="databaseName"></param>
        private bool ImportPackageData(string zipPackagePath, string importRegionDatatableName, string importSchoolDatatableName,
            string databaseName, int schoolCount = 0, int regionCount = 0)
        {
            // The password is assigned to ZipInputStream and also used for nested packages, since
            // the recursive call reaches this same line.
            var password = "<code-package-password>";
            // These buffers are local, so a nested package keeps its own buffers and flushes them
            // before returning. The counts are passed by value, and their totals are per call.
            List<ModelRegionInfo> cachedRegionCollection = new List<ModelRegionInfo>();
            List<ModelSchoolInfo> cachedSchoolCollection = new List<ModelSchoolInfo>();

            string zipEntryName = string.Empty;
            try
            {
                var tempPath = Path.GetTempPath();
                // A missing or locked package file throws here. The catch below turns that into a
                // message box and a false result.
                using (FileStream fs = new FileStream(zipPackagePath, FileMode.Open))
                {
                    using (var zipInput = new ZipInputStream(fs))
                    {
                        zipInput.Password = password;
                        ZipEntry theEntry;
                        // When cancellation is requested the loop stops, but the flush after it
                        // still runs and the method returns true. Callers therefore check
                        // CancellationPending themselves.
                        while ((theEntry = zipInput.GetNextEntry()) != null && CancellationPending == false)
                        {

                            // Directory entries are skipped. Only file entries are extracted or
                            // parsed.
                            if (theEntry.IsFile)
                            {
                                zipEntryName = theEntry.Name;
                                if (theEntry.Name.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
                                {
                                    // Nested zips are written under the system temp folder,
                                    // keeping the entry's relative directory, and then read
                                    // recursively.
                                    string directoryName = Path.Combine(tempPath, Path.GetDirectoryName(theEntry.Name));
                                    string fileName = Path.GetFileName(theEntry.Name);
                                    string targetFile = Path.Combine(directoryName, fileName);
                                    // An entry name whose full path would land outside the temp
                                    // folder, such as one starting with "../", is logged and
                                    // skipped instead of written.
                                    if (!IsInsideFolder(tempPath, targetFile))
                                    {
                                        log.Warn(SY.String.Format("包文件条目路径不在临时目录内，已跳过:{0}", theEntry.Name));
                                        continue;
                                    }
                                    if (directoryName.Length > 0 && !Directory.Exists(directoryName))
                                        Directory.CreateDirectory(directoryName);
                                    // An entry whose name ends in a separator has no file name,
                                    // and nothing is extracted for it.
                                    if (fileName != String.Empty)
                                    {
                                        using (FileStream zipStream = new System.IO.FileStream(targetFile, FileMode.Create, FileAccess.ReadWrite))
                                        {
                                            int size = 2048;
                                            byte[] data = new byte[2048];
                                            while (true)
                                            {
                                                // Read returns 0 at the end of the current entry,
                                                // which ends the copy loop.
                                                size = zipInput.Read(data, 0, data.Length);
                                                if (size > 0)
                                                {
                                                    zipStream.Write(data, 0, size);
                                                }
                                                else
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                        // A failure in a nested package ends the outer read too.
                                        // Rows already inserted stay in the tables.
                                        if (!this.ImportPackageData(targetFile, importRegionDatatableName, importSchoolDatatableName, databaseName, schoolCount, regionCount))
                                            return false;
                                    }
                                }
                                else if (theEntry.Name.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                                {
                                    // The whole XML entry is buffered in memory before parsing.
                                    using (var memory = new SYIS::MemoryStream())
                                    {
                                        int size = 2048;
                                        byte[] data = new byte[2048];
                                        while (true)
                                        {
                                            size = zipInput.Read(data, 0, data.Length);
                                            if (size > 0)
                                            {
                                                memory.Write(data, 0, size);
                                            }
                                            else
                                            {
                                                break;
                                            }
                                        }
                                        // The position is rewound after writing so the reader
                                        // starts at the first byte.
                                        memory.Position = 0;

                                        // Names ending in regioninfo.xml are tested first. Any
                                        // other XML name that contains "schoolinfo" is read as
                                        // school data, and all remaining XML names only raise a
                                        // message box.
                                        if (theEntry.Name.EndsWith("regioninfo.xml", StringComparison.OrdinalIgnoreCase))
                                        {
                                            SYCG.IEnumerable<ModelRegionInfo> ienumerable = CodeXMLReader.ReadRegion(memory);
                                            foreach (var region in ienumerable)
                                            {
                                                // Regions are de-duplicated by DQDM across the whole
                                                // run. Schools are not de-duplicated, so a repeated
                                                // school code reaches the database and the
                                                // "duplicate" branch of the catch below.
                                                if (this.RegionDQDMCache.Contains(region.DQDM) == false)
                                                {
                                                    cachedRegionCollection.Add(region);
                                                    this.RegionDQDMCache.Add(region.DQDM);
                                                }
                                            }
                                            //当一次读取超过多少个数据时，我们把它存到数据库中
                                            if (cachedRegionCollection.Count > this.UpdateCount)
                                            {
                                                // Writes to whichever table name was passed in: the
                                                // live table on a first import, the import table on
                                                // an update.
                                                bool importSuccess = CodeImportHelper.InsertRegionToDatabase(cachedRegionCollection, importRegionDatatableName, databaseName);
                                                //更新完成后清空模型集合
                                                if (importSuccess)
                                                {
                                                    regionCount += cachedRegionCollection.Count;
                                                    this.ShowProcessMsg("已导入{0}个地区代码",regionCount);
                                                    cachedRegionCollection.Clear();
                                                    // The buffer has just been emptied, and the loop
                                                    // moves straight on to the next entry.
                                                    continue;
                                                }
                                                else
                                                {
                                                    // A failed batch ends the read with false. Batches
                                                    // written earlier are not removed.
                                                    MessageBox.Show("写入数据库出现错误");
                                                    return false;
                                                }
                                            }

                                        }
                                        else if (theEntry.Name.IndexOf("schoolinfo", StringComparison.OrdinalIgnoreCase) >= 0)
                                        {
                                            // School rows are always appended and flushed under
                                            // the same threshold rule as regions.
                                            cachedSchoolCollection.AddRange(CodeXMLReader.ReadSchool(memory));
                                            if (cachedSchoolCollection.Count > this.UpdateCount)
                                            {
                                                bool importSuccess = CodeImportHelper.InsertSchoolToDatabase(cachedSchoolCollection, importSchoolDatatableName, databaseName);
                                                if (importSuccess)
                                                {
                                                    schoolCount += cachedSchoolCollection.Count;
                                                    this.ShowProcessMsg("已导入{0}个学校代码", schoolCount);
                                                    cachedSchoolCollection.Clear();
                                                    continue;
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
                                            // An unexpected XML entry does not stop the import. It
                                            // is reported and the loop moves on.
                                            MessageBox.Show(SY.String.Format("其他非正常XML文件:{0}", zipEntryName));
                                        }

                                    }
                                }
                            }
                        }

                        // Writes the rows still buffered below the threshold. For example, 1,200
                        // regions in one small package are written here in one batch.
                        if (cachedRegionCollection.Count > 0)
                        {
                            bool importSuccess = CodeImportHelper.InsertRegionToDatabase(cachedRegionCollection, importRegionDatatableName, databaseName);
                            if (importSuccess)
                            {
                                regionCount += cachedRegionCollection.Count;
                                this.ShowProcessMsg("共导入{0}个地区代码", regionCount);
                                cachedRegionCollection.Clear();
                            }
                            else
                            {
                                MessageBox.Show("写入数据库出现错误");
                                return false;
                            }
                        }

                        if (cachedSchoolCollection.Count > 0)
                        {
                            bool importSuccess = CodeImportHelper.InsertSchoolToDatabase(cachedSchoolCollection, importSchoolDatatableName, databaseName);
                            if (importSuccess)
                            {
                                schoolCount += cachedSchoolCollection.Count;
                                this.ShowProcessMsg("共导入{0}个学校代码", schoolCount);
                                cachedSchoolCollection.Clear();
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
            catch (Exception ex)
            {
                // zipEntryName holds the last file entry that was started, so the log names the
                // entry being read when the error occurred.
                log.Error(SY.String.Format("包文件:{0}出现错误:{1}", zipEntryName, ex.Message), ex);
                // Errors whose message contains "duplicate" get a message box that mentions
                // possible repeated school codes. Every error still returns false.
                if (ex.Message.IndexOf("duplicate", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    MessageBox.Show(SY.String.Format("读取到包文件:{0} \n\r但可能出现重复学校代码 \n\r错误：{1} ", zipEntryName, ex.Message));
                }
                else
                {
                    MessageBox.Show(SY.String.Format("读取到包文件:{0} \n\r出现错误:{1}", zipEntryName, ex.Message));
                }
                return false;
            }

            return true;
        }
        /// <summary>
        /// 比较学校记录是否不同，并生成对应数据状态与提示信息
        /// </summary>
        /// <param name="orginalSchool"></param>
        /// <param name="importSchool"></param>
        /// <returns></returns>
        private List<string> CompareToChangeData(Beldevo.DataAccess.Code.IDALCode codeDAL,
            ModelSchoolInfo orginalSchool, ModelSchoolInfo importSchool,
            DataTable schoolzxxTable, DataTable schoolimportzxxTable, string targetDatabaseName)
        {
            // Returns the SQL statements for one changed school. It is empty when none of the
            // compared fields changed, so differences in other fields, such as Tel or XXMC,
            // produce no statements.
            var result = new List<string>();
            //不允许学段改变
            if (orginalSchool.XXLBDM != importSchool.XXLBDM)
            {
                
                //都是高中而级数不同时不允许改变级数，跨类型也不允许改变的学校类型
                var notAllowFenJi = new short[] {
                    (short)EnumSchoolType.Gaozhong,
                    (short)EnumSchoolType.XinXing,
                    (short)EnumSchoolType.Zhongdeng };

                // A school code's group is taken from the first digit of its decimal text. For
                // example, 111 is group 1, and 211 and 311 are group 2.
                var orginalSchoolType = orginalSchool.XXLBDM.ToString().StartsWith("1") ? 1 : 2;
                var schoolSchoolType = importSchool.XXLBDM.ToString().StartsWith("1") ? 1 : 2;

                // A change between groups, or a change involving any of the three types in
                // notAllowFenJi, gets the delete handling instead of an update. For example, 111
                // to 211 is deleted, while 211 to 311 continues if neither type is listed.
                if (orginalSchoolType != schoolSchoolType || notAllowFenJi.Contains(orginalSchool.XXLBDM) || notAllowFenJi.Contains(importSchool.XXLBDM))
                {
                    //如： 完中 —完小
                    result.AddRange(codeDAL.DeleteSchoolData_DataState_VaildTip(orginalSchool.XXDM, targetDatabaseName));
                    return result;
                }

            }

            //原来是集团校成员，现在集团不同时 也是修改了学校类型
            if (!string.IsNullOrEmpty(orginalSchool.ZXXXXDM) && orginalSchool.ZXXXXDM != importSchool.ZXXXXDM)
            {
                // The school was a member under one center-school code and the import names a
                // different one, or none, so it is handled as deleted. A school that gains a
                // center-school code skips this branch.
                result.AddRange(codeDAL.DeleteSchoolData_DataState_VaildTip(orginalSchool.XXDM, targetDatabaseName));
                return result;
            }

            //采集组中的成员变成非集团成员，这种情况采集组成分会发生变化
            var canModifyChildXXDM = true;
            //最初是采集组成员，现在仍然是集团成员时，
            if (!string.IsNullOrEmpty(orginalSchool.ZXXXXDM) && orginalSchool.ZXXXXDM == importSchool.ZXXXXDM)
            {
                // Quotes are doubled for the DataTable.Select filter expression, the same way they
                // were for SQL.
                var xxdmFilter = (orginalSchool.XXDM ?? string.Empty).Replace("'", "''");
                var orginalRows = schoolzxxTable.Select(string.Format("XXDM='{0}'", xxdmFilter));
                var schoolRows = schoolimportzxxTable.Select(string.Format("XXDM='{0}'", xxdmFilter));

                // The child lists are compared only when both zxx tables have rows for this school
                // and the row counts match. Any other case marks the membership as changed.
                if (orginalRows != null && schoolRows != null && orginalRows.Length > 0 && schoolRows.Length > 0 && orginalRows.Length == schoolRows.Length)
                {
                    // Splits on both the ASCII comma and the full-width comma, and only the first
                    // matching row of each table is compared.
                    var orginalzxxs = orginalRows[0].Get<string>("ChildXXDM").Split(',', '，');
                    var schoolimportzxxs = schoolRows[0].Get<string>("ChildXXDM").Split(',', '，');

                    if (orginalzxxs.Length == schoolimportzxxs.Length)
                    {
                        // Array.Exists is true when at least one live child code appears in the
                        // imported list. For example, "A,B" against "B,C" passes, while "A"
                        // against "A,B" fails on length first.
                        canModifyChildXXDM = Array.Exists(orginalzxxs, itor => schoolimportzxxs.Contains(itor, StringComparer.OrdinalIgnoreCase));
                    }
                    else
                    {
                        canModifyChildXXDM = false;
                    }

                }
                else
                {
                    canModifyChildXXDM = false;
                }
            }
            // A change in any of these fields, a failed child-list check, or a version change
            // produces the update statements.
            if (orginalSchool.CXFLDM != importSchool.CXFLDM || orginalSchool.LSGXDM != importSchool.LSGXDM ||
                orginalSchool.DQDM != importSchool.DQDM || orginalSchool.DQDMAll != importSchool.DQDMAll ||
                orginalSchool.JGS != importSchool.JGS || orginalSchool.XXLBDM != importSchool.XXLBDM ||
                canModifyChildXXDM == false || orginalSchool.Ver != importSchool.Ver)
            {
                // Every value passed to the update comes from the imported school.
                result.AddRange (codeDAL.UpdateSchoolData_DataState_VaildTip(importSchool.XXDM, importSchool.DQDMAll, importSchool.LSGXDM, importSchool.XXLBDM, importSchool.CXFLDM, targetDatabaseName));
            }
            return result;
        }



        private static bool IsInsideFolder(string baseFolder, string targetPath)
        {
            // Both paths are made absolute, so relative segments such as ".." are resolved before
            // the comparison.
            var basePath = Path.GetFullPath(baseFolder);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                // The trailing separator stops a sibling such as C:\Temp2 from passing as inside
                // C:\Temp.
                basePath += Path.DirectorySeparatorChar;
            }
            var fullTarget = Path.GetFullPath(targetPath);
            return fullTarget.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        private void ShowProcessMsg(string msgformat, params  object[] args)
        {
            // Formatting happens only when arguments are given, so a plain message that contains
            // braces is passed on unchanged.
            if (args != null && args.Length > 0)
            {
                msgformat = SY.String.Format(msgformat, args);
            }
            // The percentage is always 0, so only the message text in UserState carries
            // information.
            this.ReportProgress(0, msgformat);
        }
        #endregion

        /// <summary>
        /// Every other file in the package folder is deleted first, so only the most recent package
        /// stays there. A failure partway is logged and returns false, which can leave the folder
        /// empty.
        /// </summary>
        private bool CopyCodePackage(string codePackagePath)
        {
            try
            {
                // A missing folder makes GetFiles throw. The catch below logs that and returns
                // false.
                var path = UserContext.Instance.CodePackageFolder;
                var files = SY.IO.Directory.GetFiles(path);
                if (files != null && files.Length > 0)
                {
                    foreach (var file in files)
                    {
                        // The package itself is kept when it already sits in this folder, compared
                        // by full path ignoring case, so the following copy has a source to read.
                        if (string.Equals(SY.IO.Path.GetFullPath(file), SY.IO.Path.GetFullPath(codePackagePath), SY.StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        SY.IO.File.Delete(file);
                    }
                }

                var fileName = SY.IO.Path.GetFileName(codePackagePath);
                // The copy is skipped when the source already is the target file. Otherwise an
                // existing file with that name is overwritten.
                if (!string.Equals(SY.IO.Path.GetFullPath(codePackagePath), SY.IO.Path.GetFullPath(SY.IO.Path.Combine(path, fileName)), SY.StringComparison.OrdinalIgnoreCase))
                {
                    SY.IO.File.Copy(codePackagePath, SY.IO.Path.Combine(path, fileName), true);
                }
                return true;
            }
            catch (SY.Exception ex)
            {
                log.Error("拷贝代码包到备份点出现错误", ex);
                return false;
            }
        }
    }
}
