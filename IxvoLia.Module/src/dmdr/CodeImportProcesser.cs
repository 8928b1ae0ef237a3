/*
 * Imports a password-protected zip of region and school codes, and for 2016 with no school account
 * also classification codes, into one year database on a worker thread. Begin stores the run's
 * parameters, clears the de-duplication caches and starts DoWork. DoWork reads the stored
 * "rootdwdm" app variable to choose a path. A first import truncates the main tables and fills
 * them directly. A later import checks the unit code and version, stages the package into import
 * tables, builds comparison tables, asks the user, turns the differences into report-data
 * deletions and updates, and finally swaps the staging tables in by drop and rename.
 * ImportPackageData walks the zip entries, recurses into nested zips, and shares the instance
 * caches, the time field and the isCurrentData flag across those recursive calls.
 */
using ICSharpCode.SharpZipLib.Zip;
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Windows;
using Beldevo.Model;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Code;
using IxvoLia.DataAccess.JTable;
using IxvoLia.DataAccess.Region;
using static IxvoLia.DataAccess.SqlHelper;
using IxvoLia.Model;
using IxvoLia.DataAccess.School;
using IxvoLia.DataAccess.Controller;
using IxvoLia.JTableLibUnity;
using IxvoLia.Unity;
using Beldevo.Year_2018_Rep.Module;
namespace IxvoLia.Module.dmdr
{
    /// <summary>
    /// A BackgroundWorker that imports a zipped, password-protected code package. It reports text
    /// progress and supports cancellation between steps.
    /// </summary>
    public class CodeImportProcesser : BackgroundWorker
    {
        /// <summary>
        /// One logger for the class. DoWork's outer catch and both ImportPackageData catches write
        /// here, so a failed run leaves its only technical trace in this log.
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(CodeImportProcesser));

        /// <summary>
        /// 类型 0：学校 1：地区
        /// </summary>
        private int accountType = 0;

        /// <summary>
        /// 地区代码
        /// </summary>
        internal string dqdm;
        /// <summary>
        /// 单位代码
        /// </summary>
        private string dwdm;

        /// <summary>
        /// 单位名称
        /// </summary>
        private string dwmc;

        /// <summary>
        /// 代码包的版本
        /// </summary>
        public long packageVersion = 0;

        /// <summary>
        /// 代码包路径
        /// </summary>
        private string zipPackagePath;
        /// <summary>
        /// 年份
        /// </summary>
        private int year = 2015;
        /// <summary>
        /// 代码最后修订时间
        /// </summary>
        string time = string.Empty;

        /// <summary>
        /// 目标数据库
        /// </summary>
        string targetDatabase;

        /// <summary>
        /// Construction only wires the DoWork handler and creates the caches, and nothing runs
        /// until Begin. The handler is attached once, so reusing an instance for a later Begin runs
        /// the same DoWork with the newly stored fields.
        /// </summary>
        public CodeImportProcesser()
        {
            // Progress carries status text, and cancellation is checked between the major steps.
            this.WorkerReportsProgress = true;
            this.WorkerSupportsCancellation = true;
            this.DoWork += new DoWorkEventHandler(CodeImportProcesser_DoWork);

            // The caches compare codes case-insensitively, so codes differing only in case count
            // as duplicates.
            this.RegionDQDMCache = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            this.SchoolDQDMCache = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            this.RegionClassDQDMCache = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            this.SchoolClassDQDMCache = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            this.JTableDQDMCache = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 根据参数，开始执行代码导入任务
        /// </summary>
        /// <param name="targetDatabase">目标数据库</param>
        /// <param name="accountType">操作的单位类型</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="dwdm">单位代码</param>
        /// <param name="dwmc">单位名称</param>
        /// <param name="packageVersion">代码包的版本号</param>
        /// <param name="zipPackagePath">代码包路径</param>
        /// <param name="year">年份</param>
        public void Begin(string targetDatabase, int accountType, string dqdm, string dwdm, string dwmc, long packageVersion, string zipPackagePath, int year)
        {
            // dwdm is required because it becomes or is checked against the stored rootdwdm.
            if (String.IsNullOrEmpty(dwdm))
            {
                // The check runs on the caller's thread before RunWorkerAsync, so an empty dwdm is
                // thrown directly to the caller and never reaches RunWorkerCompleted. No field has
                // been changed at that point.
                throw new ArgumentException("dwdm 不能为空");
            }
            // The de-duplication caches are cleared for each run. Without this, codes from a
            // previous package would be skipped.
            this.RegionDQDMCache.Clear();
            this.SchoolDQDMCache.Clear();
            this.SchoolClassDQDMCache.Clear();
            this.RegionClassDQDMCache.Clear();
            this.JTableDQDMCache.Clear();
            // Re-enables the invalid-package prompt for this run.
            isCurrentData = true;
            // Every parameter is copied into a field before the worker starts, because DoWork runs
            // on another thread and reads only these fields, not Begin's arguments.
            this.targetDatabase = targetDatabase;
            this.accountType = accountType;
            this.dqdm = dqdm;
            this.dwdm = dwdm;
            this.dwmc = dwmc;
            this.packageVersion = packageVersion;
            this.zipPackagePath = zipPackagePath;
            // year does three jobs. It picks the ImportPackageData overload (only 2016 with no
            // school account uses the classification variant), it decides whether the class tables
            // are dropped and renamed, and it is passed to CodeImportHelper.
            this.year = year;
            this.RunWorkerAsync();
        }

        /// <summary>
        /// Errors are logged only. e.Result stays unset unless an import finished, and that is the
        /// caller's only sign of success.
        /// </summary>
        private void CodeImportProcesser_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // controller is used for the structural steps (truncate, drop, rename). codeDAL
                // builds the comparison tables, produces the report-data SQL and reads and writes
                // app variables.
                IDALController controller = DALResolver.Instance.Resolve<IDALController>();
                IDALCode codeDAL = DALResolver.Instance.Resolve<IDALCode>();

                // The "rootdwdm" app variable holds the unit code saved by the last successful
                // import. Its absence is the only test that separates a first import from an
                // update.
                ModelAPPVar oldAppVarModel = codeDAL.GetAppVar("rootdwdm", this.targetDatabase);
                // With no stored root unit, this is a first import. It truncates the main tables,
                // imports straight into them and records rootdwdm and accounttype.
                if (oldAppVarModel == null)
                {
                    // Called without arguments, so ShowProcessMsg sends the text through
                    // unformatted with a progress value of 0.
                    this.ShowProcessMsg("系统里没代码，直接导入");
                    //没有，添加代码包单位代码和单位类型
                    ModelAPPVar varRoot = new ModelAPPVar()
                    {
                        KeyName = "rootdwdm",
                        Value = dwdm
                    };

                    // The account type is saved as its decimal text, so accountType 1 is stored as
                    // "1". Like rootdwdm, it is written only after the package data is in place.
                    ModelAPPVar varAccount = new ModelAPPVar()
                    {
                        KeyName = "accounttype",
                        Value = this.accountType.ToString()
                    };

                    // Truncation happens before the import, so a failed or cancelled first import
                    // leaves the main tables empty or partly filled.
                    controller.TruncateDatatable(this.targetDatabase, this.schoolInfo);
                    controller.TruncateDatatable(this.targetDatabase, this.regionInfo);
                    // Stays false if ImportPackageData returns false. The method catches its own
                    // exceptions, so a read or write error arrives here as false and not as an
                    // exception.
                    bool importCodePackageSuccess = false;
                    if (year == 2016 && UserContext.Instance.AccountSchoolInfo == null)
                    {
                        // On a first import the package goes straight into the main tables,
                        // regioninfo and schoolinfo, and in the 2016 case also the two
                        // classification main tables. There is no staging or comparison step on
                        // this path.
                        importCodePackageSuccess = this.ImportPackageData(this.zipPackagePath, this.regionInfo, this.schoolInfo, this.regionClassInfo, this.schoolClassInfo, this.targetDatabase);
                    }
                    else
                    {
                        importCodePackageSuccess = this.ImportPackageData(this.zipPackagePath, this.regionInfo, this.schoolInfo, this.targetDatabase);
                    }
                    // Returning here skips the app-variable writes, so rootdwdm stays missing and
                    // the next Begin again takes the first-import path and truncates the main
                    // tables again.
                    if (this.CancellationPending || !importCodePackageSuccess)
                    {
                        return;
                    }

                    // These are the same two DAL steps the update path applies to the staging
                    // tables. Here they run on the main tables, because those already hold the
                    // imported rows.
                    codeDAL.CreateRegionFeiTongJi(dqdm, this.targetDatabase, this.regionInfo);

                    codeDAL.DeleteRegionHasAny(this.targetDatabase, this.schoolInfo, this.regionInfo);

                    // The root unit code is saved only after the data steps above have run, so a
                    // stored rootdwdm implies that a first import got past its package read.
                    codeDAL.AppVarAddOrUpdate(varRoot, null, this.targetDatabase);

                    codeDAL.AppVarAddOrUpdate(varAccount, null, this.targetDatabase);

                    // On the first import, Result is 1 only when the package backup also succeeds.
                    if (CopyCodePackage(this.zipPackagePath))
                    {
                        // Result stays unset when the backup copy fails, even though the codes and
                        // both app variables are already saved. A later Begin then takes the
                        // update path.
                        e.Result = 1;
                    }
                    // This return ends the first-import path. None of the staging, comparison or
                    // report-data steps below run for it.
                    return;
                }
                else
                {
                    //判断单位代码有没有变化
                    if (string.Compare(oldAppVarModel.Value, this.dwdm, true) != 0)
                    {
                        // The unit code comparison ignores case, so "ab01" and "AB01" count as the
                        // same unit. On a mismatch the message is shown through the UI dispatcher.
                        // The worker waits until it is dismissed and then falls out of DoWork with
                        // no Result.
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            // The message shows the stored code first and the package's code
                            // second. The return inside the lambda leaves only the lambda, and the
                            // else branch is what keeps the import from going on.
                            MessageBox.Show(string.Format("系统内代码为:{0},与导入包代码:{1} 不匹配，无法导入!", oldAppVarModel.Value, this.dwdm));
                            return;
                        }));
                    }
                    else
                    {
                        //判断当前导入代码版本有没有小于系统中导入代码版本,如果是，则取消！
                        string oldDWDM = oldAppVarModel.Value;

                        // Both branches below either return or set this to true, so the staging
                        // block is reached only after a version check has passed.
                        bool newerVersion = false;
                        // accountType 1 is compared against the stored region row. Every other
                        // value, including 0, goes to the school branch.
                        if (accountType == 1)
                        {
                            // The region lookup takes the table name before the database name,
                            // while the school lookup below takes the database before the table.
                            // Keep these argument orders when editing either call.
                            ModelRegionInfo regionModel = DALResolver.Instance.Resolve<IDALRegion>().Select(oldDWDM, false, this.regionInfo, this.targetDatabase);
                            if (regionModel == null)
                            {
                                // A missing root row stops the run before any table is dropped or
                                // created, so nothing in the database changes.
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                    {
                                        MessageBox.Show("系统内地区代码丢失，无法比较版本");
                                        return;
                                    }));
                                // This return is what ends the run. The one inside the dispatched
                                // lambda only closes that lambda.
                                return;
                            }
                            // A package whose version equals the stored version is accepted. Only
                            // strictly older packages are refused.
                            if (regionModel.Ver > this.packageVersion)
                            {
                                // With a stored Ver of 20, a package version of 19 is refused
                                // here, while 20 or 21 goes on to staging.
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    MessageBox.Show("导入的代码版本小于系统内代码版本,导入取消");
                                    return;
                                }));
                                return;
                            }
                            // The region account has passed its version check, so staging may
                            // begin.
                            newerVersion = true;
                        }
                        else
                        {
                            // The stored version is read from the unit's own row in the current
                            // main table, a school row or a region row depending on the account
                            // type.
                            ModelSchoolInfo schoolModel = DALResolver.Instance.Resolve<IDALSchool>().Select(oldDWDM, false, this.targetDatabase, this.schoolInfo);

                            if (schoolModel == null)
                            {
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                    {
                                        MessageBox.Show("系统内学校代码丢失，无法比较版本");
                                        return;
                                    }));
                                // A school account whose own row is missing from the main school
                                // table stops here, before any staging table is touched.
                                return;
                            }
                            if (schoolModel.Ver > this.packageVersion)
                            {
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    MessageBox.Show("导入的代码版本小于系统内代码版本,导入取消");
                                    return;
                                }));
                                // An older school package ends the run at this point, with only
                                // the message shown.
                                return;
                            }
                            // The school account has passed its version check, which is the same
                            // test used for region accounts.
                            newerVersion = true;
                        }

                        if (newerVersion)
                        {
                            bool error = false; //代码导入过程中，是否出现错误

                            if (!error)
                            {
                                // Staging and comparison tables left over from an earlier run are
                                // dropped before they are recreated from the structure of the main
                                // tables.
                                string[] DropTableNames = new string[] { importRegionDatatableName, compareRegionOriginalHave, 
                                        importRegionClassDatatableName,compareRegionClassOriginalHave,
                                        importSchoolClassDatatableName,compareSchoolClassOriginalHave,
                                        importSchoolDatatableName,compareSchoolOriginalHave,compareSchoolDifference,
                                        schoolzxxTableName,schoolImportzxxTableName};
                                // Every staging, comparison and central-school name is dropped,
                                // whether or not it exists, so leftovers from a declined or failed
                                // run cannot mix with this one.
                                foreach (string temp in DropTableNames)
                                {
                                    // Dropping happens in the target database only. The main
                                    // tables regioninfo and schoolinfo are not in this list and
                                    // stay untouched until the swap at the end.
                                    controller.DropDatatable(this.targetDatabase, temp);
                                }
                                this.ShowProcessMsg("创建地区临时表");

                                // CreateFrom gives the staging table and the comparison table the
                                // same structure as the main region table. This is what lets the
                                // staging table later be renamed into the main name.
                                codeDAL.CreateFrom(importRegionDatatableName, this.targetDatabase, this.regionInfo, this.targetDatabase);
                                codeDAL.CreateFrom(compareRegionOriginalHave, this.targetDatabase, this.regionInfo, this.targetDatabase);
                                if (this.CancellationPending)
                                {
                                    return;
                                }

                                // Progress text only. Percent stays 0, as for every message from
                                // this class.
                                this.ShowProcessMsg("创建学校临时表");

                                // The school staging and comparison tables copy the main school
                                // table's structure. The staging table is filled by the package
                                // read, and the comparison table by CreateSchoolOriginalNotHave
                                // later on.
                                codeDAL.CreateFrom(importSchoolDatatableName, this.targetDatabase, this.schoolInfo, this.targetDatabase);
                                codeDAL.CreateFrom(compareSchoolOriginalHave, this.targetDatabase, this.schoolInfo, this.targetDatabase);
                                if (this.CancellationPending)
                                {
                                    return;
                                }

                                // Classification tables are staged only when no school account is
                                // set. This matches the condition under which they are imported
                                // and renamed below.
                                if (UserContext.Instance.AccountSchoolInfo == null)
                                {
                                    // Region and school classification staging tables are built
                                    // here even in years other than 2016. In those years they stay
                                    // empty and are dropped at the start of the next update run.
                                    codeDAL.CreateFrom(importRegionClassDatatableName, this.targetDatabase, this.regionClassInfo, this.targetDatabase);
                                    codeDAL.CreateFrom(compareRegionClassOriginalHave, this.targetDatabase, this.regionClassInfo, this.targetDatabase);
                                    if (this.CancellationPending)
                                    {
                                        return;
                                    }

                                    codeDAL.CreateFrom(importSchoolClassDatatableName, this.targetDatabase, this.schoolClassInfo, this.targetDatabase);
                                    codeDAL.CreateFrom(compareSchoolClassOriginalHave, this.targetDatabase, this.schoolClassInfo, this.targetDatabase);
                                    if (this.CancellationPending)
                                    {
                                        return;
                                    }
                                }

                                // From here the package goes into the staging tables, never into
                                // the main tables, so the current codes stay readable until the
                                // final rename.
                                this.ShowProcessMsg("导入代码包到临时表");

                                // False unless the chosen overload reads the whole package and
                                // writes every buffered row.
                                bool importCodePackageSuccess = false;
                                // Class tables are filled only for year 2016 with no school
                                // account. Any other case uses the two-table overload, which
                                // leaves the class staging tables empty.
                                if (year == 2016 && UserContext.Instance.AccountSchoolInfo == null)
                                {
                                    // The 2016 overload also fills both classification staging
                                    // tables and adds the companion statistics regions for codes
                                    // ending in "000".
                                    importCodePackageSuccess = this.ImportPackageData(
                                    this.zipPackagePath,
                                    importRegionDatatableName, importSchoolDatatableName,
                                    importRegionClassDatatableName, importSchoolClassDatatableName,
                                    this.targetDatabase
                                    );
                                }
                                else
                                {
                                    // This overload has no classification handling. Classification
                                    // XML entries in the package reach its invalid-package prompt
                                    // instead.
                                    importCodePackageSuccess = this.ImportPackageData(
                                   this.zipPackagePath,
                                   importRegionDatatableName, importSchoolDatatableName,
                                   this.targetDatabase
                                   );
                                }
                                
                                // A cancelled read can still return true with partial rows, so
                                // CancellationPending is checked alongside the result before
                                // anything is compared.
                                if (this.CancellationPending || !importCodePackageSuccess)
                                {
                                    return;
                                }

                                // Confirming the package's last revision time happens after
                                // staging, so declining leaves only the staging tables behind.
                                if (!string.IsNullOrEmpty(time))
                                {
                                    // time is non-empty only when some imported region or school
                                    // had a code equal to the account's dqdm. It is formatted
                                    // "yyyy-MM-dd hh:mm:ss" while the package is read.
                                    if (MessageBox.Show(
                                        string.Format("导入代码版本的最后修订时间为：\n{0}！是否继续", time),
                                        "提示",
                                        MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                                    {
                                        return;
                                    }
                                }

                                // Only school accounts (type 0) get the two checks below. Region
                                // accounts go straight to the backup copy and the comparison
                                // steps.
                                if (this.accountType == 0)
                                {
                                    //获取正在操作的单位
                                    IDALSchool schoolDAL = DALResolver.Instance.Resolve<IDALSchool>();
                                    // The operating school is looked up in the staging table, so
                                    // the check applies to the incoming codes.
                                    ModelSchoolInfo operSchool = schoolDAL.Select(oldDWDM, false, this.targetDatabase, this.importSchoolDatatableName);
                                    // A school account whose own code is missing from the package
                                    // stops here. The staging tables are left behind and are
                                    // dropped on the next run.
                                    if (operSchool == null)
                                    {
                                        Application.Current.Dispatcher.Invoke(new Action(() =>
                                        {
                                            MessageBox.Show(string.Format("导入的代码中没有单位【{0}】的信息", oldDWDM));
                                            return;
                                        }));
                                        return;
                                    }

                                    // For a school account, the school must keep the same region
                                    // code in the imported data. Otherwise the import stops before
                                    // any report data is touched.
                                    if (schoolDAL.Select(oldDWDM, false, this.targetDatabase, "schoolinfo").DQDM != operSchool.DQDM)
                                    {
                                        // The first lookup reads the main table "schoolinfo" and
                                        // the second the staging table. A region move of the
                                        // account's own school stops the whole update.
                                        Application.Current.Dispatcher.Invoke(new Action(() =>
                                        {
                                            MessageBox.Show(string.Format("导入的代码单位【{0}】的地区代码与账套单位的地区代码不同，无法更新", oldDWDM));
                                            return;
                                        }));
                                        return;
                                    }
                                }

                                // The package copy is taken before the region and school data are
                                // processed. Its result is not checked on this path.
                                this.CopyCodePackage(this.zipPackagePath);

                                //为非统计数据地区创建对应的非同级地区
                                codeDAL.CreateRegionFeiTongJi(dqdm, this.targetDatabase, this.importRegionDatatableName);
                                //处理不能被导入地区关联的学校数据
                                codeDAL.DeleteRegionHasAny(this.targetDatabase, this.importSchoolDatatableName, this.importRegionDatatableName);

                                // The comparison tables are filled only after the staging tables
                                // are complete and the account checks have passed.
                                this.ShowProcessMsg("创建地区临时表数据");
                                // The comparison tables must be built before the dialog and the
                                // deletion steps below, because both read from them.
                                codeDAL.CreateRegionOriginalNotHave(this.compareRegionOriginalHave, this.regionInfo, this.importRegionDatatableName, this.targetDatabase);
                                if (this.CancellationPending)
                                {
                                    return;
                                }

                                this.ShowProcessMsg("创建学校临时表数据");

                                // The school comparison table is filled from the main and staging
                                // school tables. The dialog and the deletion step both read it.
                                codeDAL.CreateSchoolOriginalNotHave(this.compareSchoolOriginalHave, this.schoolInfo, this.importSchoolDatatableName, this.targetDatabase);
                                if (this.CancellationPending)
                                {
                                    return;
                                }

                                // The difference table feeds both the dialog and
                                // GetCodeUpdateCompareDifferent, which returns its rows with the
                                // o_ and i_ column prefixes.
                                codeDAL.CreateSchoolDifferent(this.compareSchoolDifference, this.schoolInfo, this.importSchoolDatatableName, this.targetDatabase);
                                if (this.CancellationPending)
                                {
                                    return;
                                }

                                this.ShowProcessMsg("创建中心校数据");

                                // Two central-school tables are built, one from the current main
                                // table and one from the staging table. CompareToChangeData can
                                // then compare a school's member list before and after the
                                // package.
                                codeDAL.CreateSchoolZXX(this.targetDatabase, this.schoolInfo, this.schoolzxxTableName);
                                if (this.CancellationPending)
                                {
                                    return;
                                }

                                codeDAL.CreateSchoolZXX(this.targetDatabase, this.importSchoolDatatableName, this.schoolImportzxxTableName);
                                if (this.CancellationPending)
                                {
                                    return;
                                }
                            }

                            // Starts false, so the import goes on only when the dialog explicitly
                            // sets ContinueWork.
                            bool continueImportCode = false;
                            // The dialog is shown on the UI thread. Its answer is copied into a
                            // local so that the worker thread can decide whether to continue.
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                // The dialog is created inside the dispatched action because WPF
                                // windows must be created on the UI thread. Owner keeps it modal
                                // over the main window.
                                CodeChangedDialog codeChangedDialog = new CodeChangedDialog();
                                codeChangedDialog.Owner = Application.Current.MainWindow;
                                // The dialog reads the two comparison tables by name from the
                                // target database, so they must exist and be filled before this
                                // call.
                                codeChangedDialog.Load(this.targetDatabase, this.compareSchoolOriginalHave, this.compareSchoolDifference);
                                codeChangedDialog.ShowDialog();
                                // Copied inside the action, because the dialog object belongs to
                                // the UI thread while the decision below is made on the worker.
                                continueImportCode = codeChangedDialog.ContinueWork;
                            }));
                            if (error)
                            {
                                return;
                            }
                            // Declining leaves the main tables and report data unchanged. The
                            // staging and comparison tables remain until the next update run drops
                            // them.
                            if (!continueImportCode)
                            {
                                return;
                            }

                            
                            this.ShowProcessMsg("处理账套数据");

                            // The account's unit name is used only in progress messages.
                            string operDWMC = this.dwmc;
                            string operDQDM = dqdm;
                            // An account region code of "00" is replaced with an empty filter. The
                            // DAL calls below then receive no region restriction.
                            if (operDQDM == "00")
                            {
                                operDQDM = string.Empty;
                            }
                            // operdb and targetDatabase hold the same name. Both are passed
                            // because the DAL methods take a source and a target database
                            // separately.
                            string operdb = this.targetDatabase;

                            /* 学校代码处理开始 */
                            this.ShowProcessMsg("处理账套【{0}】开始", operDWMC);

                            // The deletions here act on report data, not on code tables, so they
                            // are written before the new code tables replace the old ones.
                            this.ShowProcessMsg("处理账套【{0}】删除的地区代码", operDWMC);
                            // Regions are handled first, then deleted schools, then changed
                            // schools, then merged schools. Each step reads comparison tables that
                            // are dropped only after the last step.
                            codeDAL.DeleteRegionData_DataState_VaildTip(
                                operDQDM,
                                operdb, this.targetDatabase,
                                this.compareRegionOriginalHave
                                );
                            // A cancel after this point leaves report data of deleted regions
                            // already removed while the code tables are still the old ones.
                            if (this.CancellationPending)
                            {
                                return;
                            }

                            // Removes report data of schools that appear in the main school table
                            // but not in the package, as recorded in the comparison table.
                            this.ShowProcessMsg("处理账套【{0}】删除的学校代码", operDWMC);

                            //处理已删除
                            codeDAL.DeleteSchoolData_DataState_VaildTip(
                                operDQDM,
                                operdb,
                                this.targetDatabase,
                                this.compareSchoolOriginalHave
                                );
                            if (this.CancellationPending)
                            {
                                return;
                            }

                            //////////////////////版本不一致的学校  
                            this.ShowProcessMsg("处理账套【{0}】版本不一致学校准备", operDWMC);
                            // The difference rows carry each school's old values under the prefix
                            // "o_" and its imported values under the prefix "i_".
                            DataTable codeUpdateDifferent = codeDAL.GetCodeUpdateCompareDifferent(this.targetDatabase, this.compareSchoolDifference, operDQDM);
                            // Every step of this stage is followed by a cancellation check, so a
                            // cancel takes effect at the next boundary and never in the middle of
                            // a DAL call.
                            if (this.CancellationPending)
                            {
                                return;
                            }
                            // Both central-school reads use the same region filter as the
                            // difference table, so the rows that CompareToChangeData looks up by
                            // XXDM come from the same scope.
                            DataTable schoolzxxTable = codeDAL.GetCodeUpdateSchoolZXX(this.targetDatabase, this.schoolzxxTableName, operDQDM);
                            if (this.CancellationPending)
                            {
                                return;
                            }
                            DataTable schoolimportzxxTable = codeDAL.GetCodeUpdateSchoolZXX(this.targetDatabase, this.schoolImportzxxTableName, operDQDM);
                            if (this.CancellationPending)
                            {
                                return;
                            }

                            // With no differing schools, no SQL is built at all and processing
                            // moves straight to the merged-school step.
                            if (codeUpdateDifferent.Rows.Count > 0)
                            {
                                #region 更新学校需要数据
                                // The list lives outside the row loop, so statements from several
                                // schools share one transaction until a flush.
                                List<string> sqlStatements = new List<string>();
                                for (int i = 0; i < codeUpdateDifferent.Rows.Count; i++)
                                {
                                    DataRow dr = codeUpdateDifferent.Rows[i];
                                    // The old record carries every column, but only XXDM, XXMC
                                    // (for the message), XXLBDM, ZXXLB, ZXXXXDM, CXFLDM, LSGXDM,
                                    // DQDM, DQDMAll, JGS and Ver are read from here on.
                                    ModelSchoolInfo oldSchoolInfo = new ModelSchoolInfo()
                                    {
                                        CXFLDM = dr.Get<short>("o_CXFLDM"),
                                        DQDM = dr.Get<string>("o_DQDM"),
                                        DQDMAll = dr.Get<string>("o_DQDMAll"),
                                        GXSXDM = dr.Get<sbyte>("o_GXSXDM"),
                                        JGS = dr.Get<short>("o_JGS"),
                                        JGSSYTJ = dr.Get<short>("o_JGSSYTJ"),
                                        LSGXDM = dr.Get<short>("o_LSGXDM"),
                                        SFZDY = dr.Get<sbyte>("o_SFZDY"),
                                        SYQK = dr.Get<sbyte>("o_SYQK"),
                                        Tel = dr.Get<string>("o_Tel"),
                                        Updater = dr.Get<string>("o_Updater"),
                                        UpdateTime = dr.Get<DateTime>("o_UpdateTime"),
                                        Ver = dr.Get<long>("o_Ver"),
                                        XXDM = dr.Get<string>("o_XXDM"),
                                        XXLBDM = dr.Get<short>("o_XXLBDM"),
                                        XXLBDMSFKXG = dr.Get<sbyte>("o_XXLBDMSFKXG"),
                                        XXMC = dr.Get<string>("o_XXMC"),
                                        XXMCSZM = dr.Get<string>("o_XXMCSZM"),
                                        ZXXLB = dr.Get<short>("o_ZXXLB"),
                                        ZXXXXDM = dr.Get<string>("o_ZXXXXDM")
                                    };
                                    // The imported record's XXDM, DQDMAll, LSGXDM, XXLBDM and
                                    // CXFLDM become the arguments of the update statements when
                                    // CompareToChangeData decides on an update.
                                    ModelSchoolInfo importSchoolInfo = new ModelSchoolInfo()
                                    {
                                        CXFLDM = dr.Get<short>("i_CXFLDM"),
                                        DQDM = dr.Get<string>("i_DQDM"),
                                        DQDMAll = dr.Get<string>("i_DQDMAll"),
                                        GXSXDM = dr.Get<sbyte>("i_GXSXDM"),
                                        JGS = dr.Get<short>("i_JGS"),
                                        JGSSYTJ = dr.Get<short>("i_JGSSYTJ"),
                                        LSGXDM = dr.Get<short>("i_LSGXDM"),
                                        SFZDY = dr.Get<sbyte>("i_SFZDY"),
                                        SYQK = dr.Get<sbyte>("i_SYQK"),
                                        Tel = dr.Get<string>("i_Tel"),
                                        Updater = dr.Get<string>("i_Updater"),
                                        UpdateTime = dr.Get<DateTime>("i_UpdateTime"),
                                        Ver = dr.Get<long>("i_Ver"),
                                        XXDM = dr.Get<string>("i_XXDM"),
                                        XXLBDM = dr.Get<short>("i_XXLBDM"),
                                        XXLBDMSFKXG = dr.Get<sbyte>("i_XXLBDMSFKXG"),
                                        XXMC = dr.Get<string>("i_XXMC"),
                                        XXMCSZM = dr.Get<string>("i_XXMCSZM"),
                                        ZXXLB = dr.Get<short>("i_ZXXLB"),
                                        ZXXXXDM = dr.Get<string>("i_ZXXXXDM")
                                    };
                                    // The progress message shows the old code and name, so a
                                    // renamed school is reported under its previous name.
                                    this.ShowProcessMsg("处理账套【{0}】学校【{1}】【{2}】", operDWMC, oldSchoolInfo.XXDM, oldSchoolInfo.XXMC);
                                    // Cancelling here discards the statements still pending in the
                                    // list, while batches flushed earlier stay committed.
                                    if (this.CancellationPending)
                                    {
                                        return;
                                    }

                                    // Each school adds either delete statements, update statements
                                    // or nothing. A deletion means no update statements for that
                                    // school.
                                    sqlStatements.AddRange(this.CompareToChangeData(codeDAL, oldSchoolInfo, importSchoolInfo,
                                        schoolzxxTable, schoolimportzxxTable,
                                        operdb));

                                    // Worked example: three differing schools that yield 300, 150
                                    // and 100 statements give 300, then 450 with no flush, then
                                    // 550, and that batch is flushed on the last row. If the last
                                    // row leaves the list empty, nothing runs.
                                    if (sqlStatements.Count > 0)
                                    {
                                        // Statements are executed in transactions of at least 500,
                                        // and whatever remains is flushed after the last row. A
                                        // failed batch stops processing, but batches that were
                                        // already executed stay committed.
                                        if (sqlStatements.Count >= 500 || i == (codeUpdateDifferent.Rows.Count - 1))
                                        {
                                            // The whole batch runs as one transaction. The second
                                            // argument is passed as null.
                                            if (!DataBaseHelper.ExecuteTransaction(sqlStatements, null))
                                            {
                                                MessageBox.Show("批量更新学校时出现错误");
                                                // Returning here skips the merged-school step, the
                                                // table swap and the Result, so the old code tables
                                                // stay in place.
                                                return;
                                            }
                                            // The list is cleared only after a successful batch,
                                            // so the next batch starts empty.
                                            sqlStatements.Clear();
                                        }
                                    }
                                }
                                #endregion
                            }
                            else {
                                // Progress text only. Processing continues with merged schools.
                                this.ShowProcessMsg("账套【{0}】中无版本不一致学校", operDWMC);
                            }

                            //处理合并
                            this.ShowProcessMsg("处理账套【{0}】被合并学校数据", operDWMC);
                            // This step reads the staging school table, which still exists under
                            // its staging name because the swap happens after it.
                            codeDAL.DeleteZXXLB2SchoolData_DataState_VaildTip(
                                                    operDQDM,
                                                    operdb, this.targetDatabase,
                                                    this.importSchoolDatatableName
                                                    );
                            if (this.CancellationPending)
                            {
                                return;
                            }

                            //删除临时表,删除主表，新表更名为主表，以便下次作比较
                            string[] alterNames = new string[] {  
                                    this.regionInfo,
                                   this.compareRegionOriginalHave,
                                   this.regionClassInfo ,
                                   this.compareRegionClassOriginalHave ,
                                   this.schoolClassInfo ,
                                   this.compareSchoolClassOriginalHave ,

                                    this.schoolInfo ,
                                    this.compareSchoolOriginalHave,
                                    

                                    this.compareSchoolDifference,
                                    this.schoolzxxTableName,this.schoolImportzxxTableName
                            };
                            // The main region and school tables are in this list because the
                            // staging tables take their names just below. Drop must come before
                            // rename, since the name has to be free.
                            foreach (string tempTable in alterNames)
                            {
                                // The class tables are dropped only where staged ones replace them below.
                                if ((tempTable == this.regionClassInfo || tempTable == this.schoolClassInfo)
                                    && !(year == 2016 && UserContext.Instance.AccountSchoolInfo == null))
                                {
                                    // When the class staging tables were not filled, the current
                                    // classification tables are kept. Their unused staging tables
                                    // are dropped at the start of the next update run.
                                    continue;
                                }
                                controller.DropDatatable(this.targetDatabase, tempTable);
                            }

                            // After these renames the staging names no longer exist, so the next
                            // update run recreates them from the new main tables.
                            controller.RenameDatatable(this.targetDatabase, this.importRegionDatatableName, this.regionInfo);

                            controller.RenameDatatable(this.targetDatabase, this.importSchoolDatatableName, this.schoolInfo);

                           

                            // The class tables are swapped only under the same condition that
                            // filled them.
                            if (year == 2016 && UserContext.Instance.AccountSchoolInfo == null)
                            {
                                // The class staging tables replace the main ones only here, under
                                // the same 2016 and no-school-account test that dropped the main
                                // ones above.
                                controller.RenameDatatable(this.targetDatabase, this.importRegionClassDatatableName, this.regionClassInfo);

                                controller.RenameDatatable(this.targetDatabase, this.importSchoolClassDatatableName, this.schoolClassInfo);

                            }
                            // The result is set before the app variable is saved and the J tables
                            // are synced, so a failure in SyncData still counts as a successful
                            // import.
                            e.Result = 1;

                            // The stored value already equals dwdm when compared ignoring case, so
                            // this write can change only its letter case.
                            oldAppVarModel.Value = this.dwdm;
                            // Only rootdwdm is rewritten here. The accounttype variable saved at
                            // the first import is left as it was.
                            codeDAL.AppVarAddOrUpdate(oldAppVarModel, null, this.targetDatabase);

                            // A failure while syncing the J tables is logged only and does not
                            // undo the code swap.
                            try
                            {
                                //主要是代码变更时，需要更新子表信息
                                DALResolver.Instance.Resolve<IDALJTable>().SyncData();
                            }
                            catch (Exception tmpE)
                            {
                                // The sync error is logged with its message. The new code tables
                                // and Result stay in place.
                                log.Error(tmpE.Message, tmpE);
                            }
                            // Sent after the sync attempt, whether or not the sync succeeded.
                            this.ShowProcessMsg("代码更新完毕");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from any step before the swap leave the staging and comparison tables in
                // the database. The next update run drops them at its start.
                log.Error("代码更新出现错误", ex);
            }
        }

        /// <summary>
        /// 从指定zip包读出相应信息插入到对应临时表
        /// </summary>
        /// <param name="zipPackagePath">zip包所在路径</param>
        /// <param name="importRegionDatatableName">地区临时标名称</param>
        /// <param name="importSchoolDatatableName">学校临时标名称</param>
        /// <param name="databaseName">临时标所在数据</param>
        /// <returns>是否插入成功</returns>
        private bool ImportPackageData(string zipPackagePath, string importRegionDatatableName, string importSchoolDatatableName, string databaseName, int schoolCount = 0, int regionCount = 0)
        {
            // Every entry in the package is read with this password.
            string password = IxvoLia.DataTransService.Archive.CodePackagePassword;

            // The buffers are local to each call. A nested package has its own lists and flushes
            // them before returning, while the outer call's pending rows wait for its own flush.
            List<ModelRegionInfo> regionList = new List<ModelRegionInfo>();
            List<ModelSchoolInfo> schoolList = new List<ModelSchoolInfo>();
            // Holds the name of the last file entry reached, so the error message names the entry
            // being read when something failed. It starts empty, so an error opening the zip shows
            // no entry name.
            string fileName = string.Empty;
            try
            {
                // Nested packages are extracted under the user's temp folder, and IsInsideFolder
                // checks each path against this root.
                string tempPath = Path.GetTempPath();
                // One helper per call and per package file. A nested package opens its own helper
                // on the same database and year, and each helper is disposed when its call ends.
                using (CodeImportHelper codeImport = new CodeImportHelper(databaseName, this.year))
                {
                    // The package must already exist. A missing file throws into the catch below,
                    // which shows a message and returns false.
                    using (FileStream fs = new FileStream(zipPackagePath, FileMode.Open))
                    {
                        using (ZipInputStream inputs = new ZipInputStream(fs))// 解压
                        {
                            // The password is set before the first GetNextEntry, so it applies to
                            // every entry of this stream.
                            inputs.Password = password;
                            ZipEntry ze;
                            // Cancellation stops reading further entries. Rows already buffered
                            // are still flushed below.
                            while ((ze = inputs.GetNextEntry()) != null && !this.CancellationPending)
                            {
                                // Directory entries are passed over. Only file entries are read.
                                if (ze.IsFile)//是文件
                                {
                                    fileName = ze.Name;
                                    // The extension test ignores case, so "SUB.ZIP" is also
                                    // treated as a nested package.
                                    if (ze.Name.EndsWith(".zip", StringComparison.OrdinalIgnoreCase)) //.zip
                                    {
                                        // For an entry "sub/a.zip" the nested file goes to the
                                        // temp folder's "sub" subfolder. A root-level entry gives
                                        // an empty directory name, and Combine returns the temp
                                        // folder itself.
                                        string dirpath = Path.Combine(tempPath, Path.GetDirectoryName(ze.Name));
                                        string filepath = Path.GetFileName(ze.Name);
                                        string path = Path.Combine(dirpath, filepath);
                                        // An entry whose combined path resolves outside the temp
                                        // folder, such as "..\x.zip", is skipped and not
                                        // extracted.
                                        if (!IsInsideFolder(tempPath, path))
                                        {
                                            continue;
                                        }
                                        if (dirpath.Length > 0 && !Directory.Exists(dirpath))
                                        {
                                            Directory.CreateDirectory(dirpath);
                                        }
                                        // An entry name ending in a separator has an empty file
                                        // name and is not written.
                                        if (filepath != string.Empty)//文件名不为空,创建
                                        {
                                            // FileMode.Create overwrites a file of the same name,
                                            // such as one left by an earlier import, so the nested
                                            // import reads this package's copy.
                                            using (FileStream fsOut = new FileStream(path, FileMode.Create, FileAccess.ReadWrite))
                                            {
                                                // Reads 2048-byte chunks until Read returns 0, which
                                                // marks the end of the current entry's data.
                                                int size = 2048;
                                                byte[] data = new byte[2048];
                                                while (true)
                                                {
                                                    size = inputs.Read(data, 0, data.Length);
                                                    if (size > 0)
                                                    {
                                                        fsOut.Write(data, 0, size);
                                                    }
                                                    else
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                            // A nested package is extracted to the temp folder and
                                            // imported into the same tables by recursion. The
                                            // counters are passed by value, so the totals reported
                                            // here cover only rows written at this level. A
                                            // failure of the nested package fails this one too.
                                            if (!ImportPackageData(path, importRegionDatatableName, importSchoolDatatableName, databaseName, schoolCount, regionCount))
                                                return false;
                                        }
                                    }
                                    else if (ze.Name.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))////xml
                                    {
                                        // The whole XML entry is held in memory before parsing,
                                        // because the reader needs a stream it can start from
                                        // position 0.
                                        using (MemoryStream tempStream = new MemoryStream())
                                        {
                                            int size = 2048;
                                            byte[] data = new byte[size];
                                            while (true)
                                            {
                                                size = inputs.Read(data, 0, data.Length);
                                                if (size > 0)
                                                {
                                                    tempStream.Write(data, 0, size);
                                                }
                                                else
                                                {
                                                    break;
                                                }
                                            }
                                            // The stream is rewound so the XML reader starts at
                                            // the beginning of the entry.
                                            tempStream.Position = 0;
                                            // Region files are matched by suffix and school files
                                            // by substring. Here a classification file such as
                                            // "regionclassificationinfo.xml" matches neither, so
                                            // it falls to the invalid-package branch.
                                            if (ze.Name.EndsWith("regioninfo.xml", StringComparison.OrdinalIgnoreCase))
                                            {
                                                // Every region read from the file passes through the
                                                // cache check. Rows dropped as duplicates are never
                                                // counted.
                                                var temp = CodeXMLReader.ReadRegion(tempStream);
                                                foreach (ModelRegionInfo tempRegionInfo in temp)
                                                {
                                                    // The first occurrence of a region code wins, and
                                                    // later duplicates are dropped silently. The cache
                                                    // lives on the instance, so it spans the recursive
                                                    // calls for nested packages and is reset only in
                                                    // Begin.
                                                    if (!this.RegionDQDMCache.Contains(tempRegionInfo.DQDM))
                                                    {
                                                        // time takes the update time of the entry whose code
                                                        // equals the account's dqdm. If several match, the
                                                        // last one read wins. A non-empty value later makes
                                                        // DoWork ask the user to confirm before continuing.
                                                        this.time = tempRegionInfo.DQDM == this.dqdm ? tempRegionInfo.UpdateTime.ToString("yyyy-MM-dd hh:mm:ss") : this.time;

                                                        // Only rows not yet in the cache are buffered, so a
                                                        // later duplicate never replaces the first copy.
                                                        regionList.Add(tempRegionInfo);

                                                        this.RegionDQDMCache.Add(tempRegionInfo.DQDM);
                                                    }
                                                }
                                                // Rows are buffered and written in batches. A batch
                                                // is written once more than UpdateCount (3000) rows
                                                // are pending after a whole file has been read, so
                                                // one batch can hold far more than 3000 rows.
                                                if (regionList.Count > this.UpdateCount)
                                                {
                                                    // On a failed insert the list is not cleared, and
                                                    // false ends the whole import. The caller then
                                                    // returns without comparing anything.
                                                    if (codeImport.InsertRegionToDatabase(regionList, importRegionDatatableName))
                                                    {
                                                        // regionCount is a parameter, so the running total
                                                        // covers only this call and the values passed in
                                                        // from its caller.
                                                        regionCount += regionList.Count; ;
                                                        this.ShowProcessMsg(string.Format("已导入{0}个地区代码", regionCount));
                                                        regionList.Clear();
                                                    }
                                                    else
                                                    {
                                                        MessageBox.Show("写入数据库出现错误");
                                                        return false;
                                                    }
                                                }
                                            }
                                            else if (ze.Name.IndexOf("schoolinfo", StringComparison.OrdinalIgnoreCase) >= 0)
                                            {
                                                // Schools are buffered the same way as regions,
                                                // checked against their own cache keyed by school
                                                // code.
                                                var temp = CodeXMLReader.ReadSchool(tempStream);
                                                foreach (ModelSchoolInfo tempSchoolinfo in temp)
                                                {
                                                    // Schools are de-duplicated by XXDM. The first
                                                    // school read with a given code is the one imported.
                                                    if (!this.SchoolDQDMCache.Contains(tempSchoolinfo.XXDM))
                                                    {
                                                        // time is shared with the region branch. A school
                                                        // whose region code equals the account's dqdm
                                                        // overwrites a time taken from a region entry read
                                                        // earlier.
                                                        this.time = tempSchoolinfo.DQDM == this.dqdm ? tempSchoolinfo.UpdateTime.ToString("yyyy-MM-dd hh:mm:ss") : this.time;

                                                        schoolList.Add(tempSchoolinfo);

                                                        this.SchoolDQDMCache.Add(tempSchoolinfo.XXDM);
                                                    }
                                                }
                                                // The school batch test is the same as for regions:
                                                // more than 3000 pending rows after a whole file.
                                                if (schoolList.Count > this.UpdateCount)
                                                {
                                                    if (codeImport.InsertSchoolToDatabase(schoolList, importSchoolDatatableName))
                                                    {
                                                        schoolCount += schoolList.Count; ;
                                                        this.ShowProcessMsg(string.Format("已导入{0}个学校代码", schoolCount));
                                                        schoolList.Clear();
                                                    }
                                                    else
                                                    {
                                                        MessageBox.Show("写入数据库出现错误");
                                                        return false;
                                                    }
                                                }
                                            }
                                            else if (isCurrentData && UserContext.Instance.AccountSchoolInfo == null)
                                            {
                                                // The flag is cleared before asking, so the prompt
                                                // appears at most once per run, even across nested
                                                // packages. Answering Yes skips the entry and goes
                                                // on.
                                                isCurrentData = false;
                                                if (MessageBox.Show(
                                                          "当前代码包不是2016年合法代码包，是否继续导入？" ,
                                                          "提示",
                                                          MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                                                {
                                                    return false;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            #region 残渣
                            // Rows still buffered after the last entry are written here. Without
                            // this step, any remainder below the batch threshold would never reach
                            // the table.
                            if (regionList.Count > 0)
                            {
                                // The final flush also runs after a cancel, so rows read before
                                // the cancel reach the staging table.
                                if (codeImport.InsertRegionToDatabase(regionList, importRegionDatatableName))
                                {
                                    regionCount += regionList.Count; ;
                                    this.ShowProcessMsg(string.Format("共导入{0}个地区代码", regionCount));
                                    regionList.Clear();
                                }
                                else
                                {
                                    MessageBox.Show("写入数据库出现错误");
                                    return false;
                                }
                            }
                            if (schoolList.Count > 0)
                            {
                                if (codeImport.InsertSchoolToDatabase(schoolList, importSchoolDatatableName))
                                {
                                    schoolCount += schoolList.Count; ;
                                    this.ShowProcessMsg(string.Format("共导入{0}个学校代码", schoolCount));
                                    schoolList.Clear();
                                }
                                else
                                {
                                    MessageBox.Show("写入数据库出现错误");
                                    return false;
                                }
                            }
                            #endregion
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A nested package's failure is handled by its own catch, which shows one message
                // and returns false. The parent then returns false without a second message.
                log.Error(string.Format("包文件:{0}出现错误:{1}", fileName, e.Message), e);
                // A database error whose message contains "duplicate" is reported as a probable
                // duplicate school code. Every other error gets a generic message. Both cases
                // return false, so the caller stops.
                if (e.Message.IndexOf("duplicate", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    MessageBox.Show(
                        string.Format("读取到包文件:{0} \n\r但可能出现重复学校代码 \n\r错误：{1} ", fileName, e.Message)
                        );
                }
                else
                    MessageBox.Show(
                        string.Format("读取到包文件:{0} \n\r出现错误:{1}", fileName, e.Message)
                        );

                // Every failure path of this method returns false, and the caller returns without
                // setting Result.
                return false;
            }

            // Also reached when reading stopped on cancellation. That is why the callers test
            // CancellationPending alongside this result.
            return true;
        }

        /// <summary>
        /// 从指定zip包读出相应信息插入到对应临时表（2016）
        /// </summary>
        /// <param name="zipPackagePath">zip包所在路径</param>
        /// <param name="importRegionDatatableName">地区临时标名称</param>
        /// <param name="importSchoolDatatableName">学校临时标名称</param>
        /// <param name="regionClassDataTableName">地区类别临时表</param>
        /// <param name="schoolClassDataTableName">学校类型别临时表</param>
        /// <param name="databaseName">临时标所在数据</param>
        /// <returns>是否插入成功</returns>
        private bool ImportPackageData(string zipPackagePath, 
            string importRegionDatatableName, 
            string importSchoolDatatableName, 
            string regionClassDataTableName,
            string schoolClassDataTableName,
            string databaseName, 
            int schoolCount = 0,
            int regionCount = 0)
        {
            // Same password as the other overload, so every nested package in a 2016 import must
            // use it too.
            string password = IxvoLia.DataTransService.Archive.CodePackagePassword;

            List<ModelRegionInfo> regionList = new List<ModelRegionInfo>();
            List<ModelSchoolInfo> schoolList = new List<ModelSchoolInfo>();
            // Classification rows are buffered separately for regions and schools and go to their
            // own staging tables, named by the caller.
            List<ClassificationInfo> regionClassList = new List<ClassificationInfo>();
            List<ClassificationInfo> schoolClassList = new List<ClassificationInfo>();
            string fileName = string.Empty;
            try
            {
                string tempPath = Path.GetTempPath();
                using (CodeImportHelper codeImport = new CodeImportHelper(databaseName,this.year))
                {
                    using (FileStream fs = new FileStream(zipPackagePath, FileMode.Open))
                    {
                        using (ZipInputStream inputs = new ZipInputStream(fs))// 解压
                        {
                            inputs.Password = password;
                            ZipEntry ze;
                            while ((ze = inputs.GetNextEntry()) != null && !this.CancellationPending)
                            {
                                if (ze.IsFile)//是文件
                                {
                                    fileName = ze.Name;
                                    if (ze.Name.EndsWith(".zip", StringComparison.OrdinalIgnoreCase)) //.zip
                                    {
                                        string dirpath = Path.Combine(tempPath, Path.GetDirectoryName(ze.Name));
                                        string filepath = Path.GetFileName(ze.Name);
                                        string path = Path.Combine(dirpath, filepath);
                                        if (!IsInsideFolder(tempPath, path))
                                        {
                                            continue;
                                        }
                                        if (dirpath.Length > 0 && !Directory.Exists(dirpath))
                                        {
                                            Directory.CreateDirectory(dirpath);
                                        }
                                        if (filepath != string.Empty)//文件名不为空,创建
                                        {
                                            using (FileStream fsOut = new FileStream(path, FileMode.Create, FileAccess.ReadWrite))
                                            {
                                                int size = 2048;
                                                byte[] data = new byte[2048];
                                                while (true)
                                                {
                                                    size = inputs.Read(data, 0, data.Length);
                                                    if (size > 0)
                                                    {
                                                        fsOut.Write(data, 0, size);
                                                    }
                                                    else
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                            // The recursion keeps the 2016 overload, so nested
                                            // packages also get classification handling and the
                                            // companion statistics regions.
                                            if (!ImportPackageData(path, importRegionDatatableName, importSchoolDatatableName, regionClassDataTableName, schoolClassDataTableName, databaseName, schoolCount, regionCount))
                                                return false;
                                        }
                                    }
                                    else if (ze.Name.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))////xml
                                    {
                                        using (MemoryStream tempStream = new MemoryStream())
                                        {
                                            int size = 2048;
                                            byte[] data = new byte[size];
                                            while (true)
                                            {
                                                size = inputs.Read(data, 0, data.Length);
                                                if (size > 0)
                                                {
                                                    tempStream.Write(data, 0, size);
                                                }
                                                else
                                                {
                                                    break;
                                                }
                                            }
                                            tempStream.Position = 0;
                                            // Region files are read as in the other overload, plus
                                            // the companion regions added below.
                                            if (ze.Name.EndsWith("regioninfo.xml", StringComparison.OrdinalIgnoreCase))
                                            {
                                                var temp = CodeXMLReader.ReadRegion(tempStream);
                                                foreach (ModelRegionInfo tempRegionInfo in temp)
                                                {
                                                    if (!this.RegionDQDMCache.Contains(tempRegionInfo.DQDM))
                                                    {
                                                        this.time = tempRegionInfo.DQDM == this.dqdm ? tempRegionInfo.UpdateTime.ToString("yyyy-MM-dd hh:mm:ss") : this.time;

                                                        regionList.Add(tempRegionInfo);

                                                        this.RegionDQDMCache.Add(tempRegionInfo.DQDM);

                                                        // A nine-character region code ending in "000" gets
                                                        // companion statistics regions that share its first
                                                        // six characters. For example, "110101000" adds
                                                        // "11010199A" for basic statistics data and
                                                        // "11010199B" for non-peer statistics data, both at
                                                        // level 3 and with the parent's update time. The
                                                        // cache check keeps a code that is already present,
                                                        // possibly from an earlier file or nested package,
                                                        // from being added twice.
                                                        if (tempRegionInfo.DQDM.Length == 9 && "000" == tempRegionInfo.DQDM.Substring(tempRegionInfo.DQDM.Length - 3, 3))
                                                        {
                                                            /// 2016基础统计数据
                                                            string tempDQDM = tempRegionInfo.DQDM.Substring(0, 6) + "99A";
                                                            /// 2016非同级统计数据
                                                            string tempDQDM2 = tempRegionInfo.DQDM.Substring(0, 6) + "99B";
                                                            if (!this.RegionDQDMCache.Contains(tempDQDM))
                                                            {
                                                                // Companion rows carry only a code, a name, level 3
                                                                // and the update time. A parent named "X" yields
                                                                // "X基补统计数据" for "…99A" and "X非同级统计数据" for "…99B".
                                                                regionList.Add(new ModelRegionInfo()
                                                                {
                                                                    DQDM = tempDQDM,
                                                                    DQMC = tempRegionInfo.DQMC + "基补统计数据",
                                                                    levelNum = 3,
                                                                    UpdateTime = tempRegionInfo.UpdateTime
                                                                });
                                                                this.RegionDQDMCache.Add(tempDQDM);
                                                            }

                                                            if (!this.RegionDQDMCache.Contains(tempDQDM2))
                                                            {
                                                                regionList.Add(new ModelRegionInfo()
                                                                {
                                                                    DQDM = tempDQDM2,
                                                                    DQMC = tempRegionInfo.DQMC + "非同级统计数据",
                                                                    levelNum = 3,
                                                                    UpdateTime = tempRegionInfo.UpdateTime
                                                                });
                                                                this.RegionDQDMCache.Add(tempDQDM2);
                                                            }
                                                            /// 2016J5统计数据
                                                            string tempDQDM3 = tempRegionInfo.DQDM.Substring(0, 6) + "99C";
                                                            // The J5 region "…99C" is added only when the code
                                                            // also ends in seven zeros. For example, "110000000"
                                                            // yields "11000099C", while "110101000" yields none.
                                                            if (tempRegionInfo.DQDM.EndsWith("0000000") && !this.RegionDQDMCache.Contains(tempDQDM3))
                                                            {
                                                                regionList.Add(new ModelRegionInfo()
                                                                {
                                                                    DQDM = tempDQDM3,
                                                                    DQMC = tempRegionInfo.DQMC + "J5统计数据",
                                                                    levelNum = 3,
                                                                    UpdateTime = tempRegionInfo.UpdateTime
                                                                });
                                                                this.RegionDQDMCache.Add(tempDQDM3);
                                                            }
                                                        }
                                                    }
                                                }
                                                if (regionList.Count > this.UpdateCount)
                                                {
                                                    if (codeImport.InsertRegionToDatabase(regionList, importRegionDatatableName))
                                                    {
                                                        regionCount += regionList.Count; ;
                                                        this.ShowProcessMsg(string.Format("已导入{0}个地区代码", regionCount));
                                                        regionList.Clear();
                                                    }
                                                    else
                                                    {
                                                        MessageBox.Show("写入数据库出现错误");
                                                        return false;
                                                    }
                                                }
                                            }
                                            else if (ze.Name.IndexOf("schoolinfo", StringComparison.OrdinalIgnoreCase) >= 0)
                                            {
                                                var temp = CodeXMLReader.ReadSchool(tempStream);
                                                foreach (ModelSchoolInfo tempSchoolinfo in temp)
                                                {
                                                    if (!this.SchoolDQDMCache.Contains(tempSchoolinfo.XXDM))
                                                    {
                                                        this.time = tempSchoolinfo.DQDM == this.dqdm ? tempSchoolinfo.UpdateTime.ToString("yyyy-MM-dd hh:mm:ss") : this.time;

                                                        schoolList.Add(tempSchoolinfo);

                                                        this.SchoolDQDMCache.Add(tempSchoolinfo.XXDM);
                                                    }
                                                }
                                                if (schoolList.Count > this.UpdateCount)
                                                {
                                                    if (codeImport.InsertSchoolToDatabase(schoolList, importSchoolDatatableName))
                                                    {
                                                        schoolCount += schoolList.Count; ;
                                                        this.ShowProcessMsg(string.Format("已导入{0}个学校代码", schoolCount));
                                                        schoolList.Clear();
                                                    }
                                                    else
                                                    {
                                                        MessageBox.Show("写入数据库出现错误");
                                                        return false;
                                                    }
                                                }
                                            }
                                            else if (ze.Name.IndexOf("regionclassificationinfo", StringComparison.OrdinalIgnoreCase) >= 0)
                                            {
                                                // Region classifications are read with
                                                // ReadDataType.region and school ones with
                                                // ReadDataType.school. Each goes into its own list
                                                // and cache.
                                                var temp = CodeXMLReader.ReadClassInfo(tempStream, ReadDataType.region);
                                                foreach (ClassificationInfo tempRegionClassInfo in temp)
                                                {
                                                    // Region classifications are de-duplicated by DQDM
                                                    // across all files and nested packages.
                                                    if (!this.RegionClassDQDMCache.Contains(tempRegionClassInfo.DQDM))
                                                    {
                                                        regionClassList.Add(tempRegionClassInfo);
                                                        this.RegionClassDQDMCache.Add(tempRegionClassInfo.DQDM);
                                                    }
                                                }
                                                if (regionList.Count > this.UpdateCount)
                                                {
                                                    if (codeImport.InsertClassInfoToDataBase(regionClassList, regionClassDataTableName))
                                                    {
                                                        regionClassList.Clear();
                                                    }
                                                }
                                            }
                                            else if (ze.Name.IndexOf("schoolclassificationinfo", StringComparison.OrdinalIgnoreCase) >= 0)
                                            {
                                                var temp = CodeXMLReader.ReadClassInfo(tempStream, ReadDataType.school);
                                                foreach (ClassificationInfo tempSchoolClassInfo in temp)
                                                {
                                                    if (!this.SchoolClassDQDMCache.Contains(tempSchoolClassInfo.DQDM))
                                                    {
                                                        schoolClassList.Add(tempSchoolClassInfo);

                                                        this.SchoolClassDQDMCache.Add(tempSchoolClassInfo.DQDM);
                                                    }
                                                }
                                                if (regionList.Count > this.UpdateCount)
                                                {
                                                    if (codeImport.InsertClassInfoToDataBase(schoolClassList, schoolClassDataTableName))
                                                    {
                                                        schoolClassList.Clear();
                                                    }
                                                }
                                            }
                                         
                                            else if (isCurrentData && UserContext.Instance.AccountSchoolInfo == null)
                                            {
                                                // Reached only by an XML entry that matches none of
                                                // the four name tests above. The prompt is shown
                                                // once per run, as in the other overload.
                                                isCurrentData = false;
                                                if (MessageBox.Show(
                                                          "当前代码包不是2016年合法代码包，是否继续导入？" ,
                                                          "提示",
                                                          MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                                                {
                                                    return false;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            #region 残渣
                            // Region and school remainders are flushed before the classification
                            // lists, so codes reach the staging tables first.
                            if (regionList.Count > 0)
                            {
                                if (codeImport.InsertRegionToDatabase(regionList, importRegionDatatableName))
                                {
                                    regionCount += regionList.Count; ;
                                    this.ShowProcessMsg(string.Format("共导入{0}个地区代码", regionCount));
                                    regionList.Clear();
                                }
                                else
                                {
                                    MessageBox.Show("写入数据库出现错误");
                                    return false;
                                }
                            }
                            if (schoolList.Count > 0)
                            {
                                if (codeImport.InsertSchoolToDatabase(schoolList, importSchoolDatatableName))
                                {
                                    schoolCount += schoolList.Count; ;
                                    this.ShowProcessMsg(string.Format("共导入{0}个学校代码", schoolCount));
                                    schoolList.Clear();
                                }
                                else
                                {
                                    MessageBox.Show("写入数据库出现错误");
                                    return false;
                                }
                            }
                            // The classification lists are written only when non-empty. A failed
                            // write fails the import.
                            if (schoolClassList.Count > 0)
                            {
                                // Unlike the mid-stream classification writes, a failure here
                                // shows a message and fails the import.
                                if (!codeImport.InsertClassInfoToDataBase(schoolClassList, schoolClassDataTableName))
                                {
                                    MessageBox.Show("写入数据库出现错误");
                                    return false;
                                }
                                schoolClassList.Clear();
                            }
                            // The region classification list is flushed last. An empty list skips
                            // the write.
                            if (regionClassList.Count > 0)
                            {
                                if (!codeImport.InsertClassInfoToDataBase(regionClassList, regionClassDataTableName))
                                {
                                    MessageBox.Show("写入数据库出现错误");
                                    return false;
                                }
                                regionClassList.Clear();
                            }
                            #endregion
                        }
                    }
                }
            }
            catch (Exception e)
            {
                log.Error(string.Format("包文件:{0}出现错误:{1}", fileName, e.Message), e);
                if (e.Message.IndexOf("duplicate", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    MessageBox.Show(
                        string.Format("读取到包文件:{0} \n\r但可能出现重复学校代码 \n\r错误：{1} ", fileName, e.Message)
                        );
                }
                else
                    MessageBox.Show(
                        string.Format("读取到包文件:{0} \n\r出现错误:{1}", fileName, e.Message)
                        );

                return false;
            }
            return true;
        }

        /// <summary>
        /// 比较两个学校实体相同之处
        /// </summary>
        /// <param name="codeDAL"></param>
        /// <param name="orginalSchool">原来的学校,用于删除对应表</param>
        /// <param name="importSchool">导入的学校,用于更新对应表</param>
        private List<string> CompareToChangeData(IDALCode codeDAL, ModelSchoolInfo orginalSchool, ModelSchoolInfo importSchool,
            DataTable schoolzxxTable, DataTable schoolimportzxxTable,
            string targetDatabaseName)
        {
            // This method returns SQL statements without executing them. The caller batches and
            // runs them. A deletion returns immediately, so a school never receives both a delete
            // and an update.
            List<string> sqlStatements = new List<string>();

            // Only a change of XXLBDM can lead to a deletion in this step. An unchanged category
            // goes straight to the later checks.
            if (orginalSchool.XXLBDM != importSchool.XXLBDM)
            {
                //删除类型为幼儿园，中等技术学校，中等职业学校的，否则删除
                short[] delXXLBDM = new short[] { 412, 414, 415 };

                // Category codes are grouped by their leading digit: codes starting with "1" form
                // one group, and everything else forms the other. For example, 211 to 311 stays in
                // the same group, while 111 to 211 crosses groups. Crossing groups, or moving to
                // or from 412, 414 or 415, deletes the school's data instead of updating it.
                int sourceXXLBDMType = orginalSchool.XXLBDM.ToString().StartsWith("1") ? 1 : 2;
                // The groups come from the decimal text, so 111 is group 1 while 211, 311 and 412
                // are group 2.
                int temp = importSchool.XXLBDM.ToString().StartsWith("1") ? 1 : 2;
                if (sourceXXLBDMType != temp || delXXLBDM.Contains(orginalSchool.XXLBDM) || delXXLBDM.Contains(importSchool.XXLBDM))
                {
                    // This overload returns SQL for one school code, which the caller batches. The
                    // four-argument overload that DoWork calls runs its work directly.
                    sqlStatements.AddRange(codeDAL.DeleteSchoolData_DataState_VaildTip(orginalSchool.XXDM, targetDatabaseName));
                    return sqlStatements;
                }
            }

            // A school that changes from ZXXLB 0 or 1 to 2 has its data deleted.
            if ((orginalSchool.ZXXLB == 0 || orginalSchool.ZXXLB == 1)
                && importSchool.ZXXLB == 2)
            {
                // Worked example: ZXXLB 1 changing to 2 deletes the school's data, while 2 staying
                // 2, or 0 changing to 1, goes on to the update checks.
                sqlStatements.AddRange(codeDAL.DeleteSchoolData_DataState_VaildTip(orginalSchool.XXDM, targetDatabaseName));
                return sqlStatements;
            }

            //判断原来的单位是否是合并进去的，如果不是，就更新，如果是就删除合并
            if (!string.IsNullOrEmpty(orginalSchool.ZXXXXDM) && orginalSchool.ZXXXXDM != importSchool.ZXXXXDM)
            {
                // A school with central-school code "A" in the database and "B" or empty in the
                // package is deleted. A school with no central-school code never takes this
                // branch.
                sqlStatements.AddRange(codeDAL.DeleteSchoolData_DataState_VaildTip(orginalSchool.XXDM, targetDatabaseName));
                return sqlStatements;
            }

            // Stays true for schools without a central-school code, so for them only the field
            // comparisons below decide.
            bool schoolzxxEqual = true;//schoolzxxTable所包含的ZXXXXDM是否都属于同一个，schoolimportzxxTable所含的ZXXXXDM不涉及没有。
            if (!string.IsNullOrEmpty(orginalSchool.ZXXXXDM) && orginalSchool.ZXXXXDM == importSchool.ZXXXXDM)
            {
                // Single quotes are doubled so that the code can be used safely inside a
                // DataTable.Select filter expression. A null XXDM becomes an empty filter value.
                string xxdmFilter = string.Format("XXDM='{0}'", (orginalSchool.XXDM ?? string.Empty).Replace("'", "''"));
                // The filter uses the school's own code. Each central-school table is expected to
                // hold a ChildXXDM member list per XXDM.
                DataRow[] row1 = schoolzxxTable.Select(xxdmFilter);
                DataRow[] row2 = schoolimportzxxTable.Select(xxdmFilter);
                // Missing rows on either side, or a different number of rows, count as a change in
                // the central school's members.
                if (row1 == null || row2 == null || row1.Length == 0 || row2.Length == 0 || row1.Length != row2.Length)
                {
                    // For example, a school with a row in the old central-school table but none in
                    // the imported one counts as changed and gets an update.
                    schoolzxxEqual = false;
                }
                else
                {
                    // Member lists are split on both ASCII and full-width commas and compared as
                    // sets, ignoring order and case. For example, "A,B" matches "b，a".
                    string[] childschools = row1[0].Get<string>("ChildXXDM").Split(new char[] { ',', '，' });
                    // Only the first matching row on each side is compared. Both lists must have
                    // the same number of entries before membership is checked.
                    string[] schoolimportzxxs = row2[0].Get<string>("ChildXXDM").Split(new char[] { ',', '，' });
                    if (childschools.Length == schoolimportzxxs.Length)
                    {
                        schoolzxxEqual = Array.TrueForAll(childschools, (itor) =>
                        {
                            // Each old member must appear among the imported members, compared
                            // without regard to case.
                            return schoolimportzxxs.Contains(itor, StringComparer.OrdinalIgnoreCase);
                        });
                    }
                    else
                    {
                        schoolzxxEqual = false;
                    }
                }
            }

            // The school is updated only when one of these fields differs. Changes to the name,
            // phone or other fields do not trigger an update.
            if (orginalSchool.CXFLDM != importSchool.CXFLDM
                || orginalSchool.LSGXDM != importSchool.LSGXDM
                || orginalSchool.DQDM != importSchool.DQDM
                || orginalSchool.DQDMAll != importSchool.DQDMAll
                || orginalSchool.JGS != importSchool.JGS
                || orginalSchool.XXLBDM != importSchool.XXLBDM
                || !schoolzxxEqual
                || orginalSchool.Ver != importSchool.Ver
                )
            {
                //学校更新需要删除的情况
                //1、学校类型改变
                sqlStatements.AddRange(codeDAL.UpdateSchoolData_DataState_VaildTip(
                    importSchool.XXDM,
                    importSchool.DQDMAll, importSchool.LSGXDM, importSchool.XXLBDM, importSchool.CXFLDM, targetDatabaseName
                    ));
            }
            // An empty list means the school needs neither a deletion nor an update.
            return sqlStatements;
        }


        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="msgformat"></param>
        /// <param name="args"></param>
        private void ShowProcessMsg(string msgformat, params object[] args)
        {
            // Formatting happens only when arguments are given, so a message containing braces
            // without arguments is passed through unchanged.
            if (args != null && args.Length > 0)
            {
                // Formatting applies only with arguments, so callers that pass a preformatted
                // string with no arguments are not formatted twice.
                msgformat = string.Format(msgformat, args);
            }

            // Percent is always 0, and the text travels in UserState for the ProgressChanged
            // handler.
            this.ReportProgress(0, msgformat);
        }


        /// <summary>
        /// 拷贝代码包到指定目录
        /// </summary>
        /// <param name="codePackagePath"></param>
        /// <returns></returns>
        private bool CopyCodePackage(string codePackagePath)
        {
            try
            {
                // The backup folder comes from the user context and must exist, since GetFiles
                // throws otherwise. That error is caught below and returns false.
                string targetCodePackageFolder = UserContext.Instance.CodePackageFolder;
                // Every other file in the backup folder is deleted first, so only the latest
                // package remains there.
                string[] files = Directory.GetFiles(targetCodePackageFolder);
                if (files != null && files.Length != 0)
                {
                    foreach (string file in files)
                    {
                        // Full paths are compared ignoring case, so when the package is imported
                        // from the backup folder itself it is not deleted before being copied.
                        if (string.Equals(Path.GetFullPath(file), Path.GetFullPath(codePackagePath), StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        // Deletion goes file by file. A file that cannot be deleted throws and
                        // ends the method with false before any copy.
                        File.Delete(file);
                    }
                }
                string fileName = Path.GetFileName(codePackagePath);
                // If the copy fails after the deletions, the folder is left empty and the method
                // returns false. A package already in the folder is kept and not copied onto
                // itself.
                if (!string.Equals(Path.GetFullPath(codePackagePath), Path.GetFullPath(Path.Combine(targetCodePackageFolder, fileName)), StringComparison.OrdinalIgnoreCase))
                {
                    // Overwrite is allowed, so a stale file of the same name in the backup folder
                    // is replaced.
                    File.Copy(codePackagePath, Path.Combine(targetCodePackageFolder, fileName), true);
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("拷贝代码包到备份点出现错误", ex);
                // Failure is logged and reported as false. The first-import path uses it to
                // withhold Result, and the update path ignores it.
                return false;
            }
        }

        /// <summary>
        /// 判断路径是否位于指定目录之内
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            // A separator is appended so that a sibling folder sharing the prefix, such as "Temp2"
            // next to "Temp", is not treated as inside.
            string root = Path.GetFullPath(baseFolder);
            // GetTempPath already ends with a separator, so for the temp folder nothing is
            // appended.
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            // Both paths are fully resolved first, so ".." segments are taken into account. The
            // comparison ignores case.
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 批量写入数据库的条数
        /// </summary>
        int UpdateCount = 3000;

        /// <summary>
        /// 地区代码记录
        /// </summary>
        /// <remarks>用于防止重复导入</remarks>
        private HashSet<string> RegionDQDMCache;

        /// <summary>
        /// 学校代码记录
        /// </summary>
        /// <remarks>用于防止重复导入</remarks>
        private HashSet<string> SchoolDQDMCache;


        /// <summary>
        /// 地区类型代码记录
        /// </summary>
        /// <remarks>用于防止重复导入</remarks>
        private HashSet<string> RegionClassDQDMCache;

        /// <summary>
        /// 学校类型代码记录
        /// </summary>
        /// <remarks>用于防止重复导入</remarks>
        private HashSet<string> SchoolClassDQDMCache;

        /// <summary>
        /// J表类型记录
        /// </summary>
        /// <remarks>用于防止重复导入</remarks>
        private HashSet<string> JTableDQDMCache;

        /// <summary>
        /// Table names come in sets: a main table (regioninfo, schoolinfo and the classification
        /// ones), its "import" staging table and its "originalhas" comparison table. The staging
        /// tables are renamed to the main names at the end of an update.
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

        /// <summary>
        /// Comparison table for schools. It is filled after staging and read by the dialog and by
        /// the deleted-school step.
        /// </summary>
        string compareSchoolOriginalHave = "schooloriginalhas";

        /// <summary>
        /// Holds schools whose rows differ between the main and staging tables. Its rows drive the
        /// per-school delete or update decisions.
        /// </summary>
        string compareSchoolDifference = "schooldifferent";

        string schoolInfo = "schoolinfo";

        /// <summary>
        /// The two central-school tables, built from the main and the staging school tables. They
        /// are compared by XXDM and dropped at the end of a finished update.
        /// </summary>
        string schoolzxxTableName = "schoolzxx";
        string schoolImportzxxTableName = "schoolimportzxx";

        /// <summary>
        /// True until the invalid-package prompt has been shown once in the current run.
        /// </summary>
        private bool isCurrentData = true;
    }
}
