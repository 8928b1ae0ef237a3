/*
 * Imports a code package of region and school data into a database on a BackgroundWorker thread.
 * Begin stores the run settings and starts the worker. The DoWork handler streams the
 * password-protected zip, including any nested zips, through CodeImportHelper into tables. When
 * the database has no rootdwdm app variable, the package is written straight into the live tables.
 * Otherwise it goes into staging tables, is checked against the stored unit, version and package
 * contents, compared with the live data, confirmed by the user, applied to account data in
 * batches, and swapped in by dropping and renaming tables. Progress is reported as ReportProgress
 * user-state strings, and the dedup caches, isCurrentData, time and CodeInfo are instance state
 * shared by DoWork and the import methods during a run.
 */
using System;
using System.Windows;
using System.ComponentModel;
using IxvoLia.Configuration;
using System.IO;
using System.Collections.Generic;
using IxvoLia.Model;
using IxvoLia.JTableLibUnity;
using Beldevo.Year_2018_Rep.DataTransService;
using IxvoLia.Unity;
using Beldevo.Year_2018_Rep.Module.dmdr;
using ICSharpCode.SharpZipLib.Zip;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Code;
using log4net;
using System.Diagnostics;
using System.Linq;
using IxvoLia.DataAccess.Controller;
using IxvoLia.DataAccess.Region;
using IxvoLia.DataAccess.School;
using System.Data;
using static IxvoLia.DataAccess.SqlHelper;
using System.Data.Common;
using IxvoLia.DataAccess.JTable;


namespace Beldevo.Year_2018_Rep.Module.dmdr
{
    /// <summary>
    /// The constructor attaches the DoWork handler. Callers start a run through Begin, which fills
    /// the settings first. They read progress text from ProgressChanged's UserState and success
    /// from RunWorkerCompleted's Result being 1.
    /// </summary>
    public class CodeImportProcesser : BackgroundWorker
    {
        private ILog log = LogManager.GetLogger(typeof(CodeImportProcesser));

        /// <summary>
        /// With value 1, the update path checks the version against the live region row of the
        /// stored unit. Any other value checks the school row instead. Value 0 also requires the
        /// staged package to contain the unit with an unchanged DQDM. The fresh path stores this
        /// value as the accounttype app variable.
        /// </summary>
        private int accountType;
        /// <summary>
        /// The import records the UpdateTime of rows whose DQDM equals this value. The value "00"
        /// becomes an empty filter for account processing. It also skips the top-level CodeInfo
        /// check at the end of the classification import.
        /// </summary>
        internal string dqdm;
        /// <summary>
        /// Begin rejects a null or empty value. An update needs it to match the stored rootdwdm,
        /// ignoring case. It becomes the rootdwdm value after a fresh import or a finished update.
        /// </summary>
        private string dwdm;
        /// <summary>
        /// Used only as the account name in progress messages while account data is processed.
        /// </summary>
        private string dwmc;
        /// <summary>
        /// An update stops only when the stored Ver is greater than this value. For example, stored
        /// 5 with package 5 goes on, while stored 6 with package 5 is refused.
        /// </summary>
        public long packageVersion;
        /// <summary>
        /// The classification import compares its own path argument with this field. That
        /// comparison tells the top-level call apart from recursive calls on extracted nested zips.
        /// </summary>
        private string zipPackagePath;
        private string targetDatabase;

        /// <summary>
        /// Holds the keys already queued in this run, compared ignoring case, so a code repeated
        /// across the package's XML files is queued once. Begin clears these sets because the
        /// worker instance can run again. The classification import also clears the region and
        /// school sets after each flushed batch, so there the dedup covers only rows since the last
        /// flush.
        /// </summary>
        private HashSet<string> RegionDQDMCache = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private HashSet<string> SchoolDQDMCache = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private HashSet<string> RegionClassDQDMCache = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private HashSet<string> SchoolClassDQDMCache = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private HashSet<string> JTableDQDMCache = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Begin overwrites this value. Year 2016 and later with no AccountSchoolInfo uses the
        /// classification import. Year 2017 and later also swaps in the classification tables. Year
        /// 2018 and later requires the package's CodeInfo to match the year and school count.
        /// </summary>
        int year = 2015;
        /// <summary>
        /// Holds the text of the UpdateTime of the last queued region or school row whose DQDM
        /// equals dqdm, formatted as yyyy-MM-dd hh:mm:ss. When it is not empty, the update path
        /// asks the user to confirm before changing anything.
        /// </summary>
        string time = string.Empty;

        /// <summary>
        /// Table names come in sets: a staging table the package is read into (…import), the live
        /// table (…info), and a comparison table (…originalhas) built from both. The staging name
        /// must differ from the live name, because the swap drops the live table and renames the
        /// staging table into its place.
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
        /// <summary>
        /// Holds the changed schools. CodeChangedDialog reads this table, and ManageCode pages
        /// through it.
        /// </summary>
        string compareSchoolDifference = "schooldifferent";
        string schoolInfo = "schoolinfo";

        /// <summary>
        /// CreateSchoolZXX builds these from the live and the staged school tables. ManageCode
        /// reads both, and CompareToChangeData compares a school's ChildXXDM list on each side.
        /// </summary>
        string schoolzxxTableName = "schoolzxx";
        string schoolImportzxxTableName = "schoolimportzxx";
        /// <summary>
        /// Limits the prompt about an unrecognised XML entry to once per run. Begin sets it back to
        /// true. The first such entry sets it to false, whatever the user answers.
        /// </summary>
        bool isCurrentData = true;

        /// <summary>
        /// The threshold is checked only after a whole XML file has been queued. A batch is written
        /// once its list holds more than 3000 rows, and it may be much larger. A file of 5000
        /// schools goes out as one insert of 5000, while a file of 2500 rows waits for the next
        /// file or the final flush.
        /// </summary>
        int UpdateCount = 3000;

        /// <summary>
        /// Progress and cancellation are enabled here. ReportProgress throws
        /// InvalidOperationException when WorkerReportsProgress is false, and CancelAsync throws
        /// when cancellation is not supported.
        /// </summary>
        public CodeImportProcesser()
        {
            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;
            DoWork += new DoWorkEventHandler(CodeImportProcesser_DoWork);
        }

        /// <summary>
        /// dwdm is checked before any field changes, so an empty value leaves the previous settings
        /// untouched. The caches and isCurrentData are reset because they persist on the instance
        /// between runs. RunWorkerAsync then runs DoWork on a thread-pool thread.
        /// </summary>
        public void Begin(string targetDatabase, int accountType, string dqdm, string dwdm, string dwmc, long packageVersion, string zipPackagePath, int year)
        {
            if (string.IsNullOrEmpty(dwdm))
            {
                throw new ArgumentException("dwdm 不能为空");
            }
            RegionDQDMCache.Clear();
            SchoolDQDMCache.Clear();
            SchoolClassDQDMCache.Clear();
            RegionClassDQDMCache.Clear();
            JTableDQDMCache.Clear();
            isCurrentData = true;
            this.targetDatabase = targetDatabase;
            this.accountType = accountType;
            this.dqdm = dqdm;
            this.dwdm = dwdm;
            this.dwmc = dwmc;
            this.packageVersion = packageVersion;
            this.zipPackagePath = zipPackagePath;
            this.year = year;
            this.RunWorkerAsync();
        }



        /// <summary>
        /// Every exception is caught and logged at the bottom, so RunWorkerCompleted gets no Error
        /// from this handler. e.Result becomes 1 only when the fresh import copies the package or
        /// the update reaches the table swap. Early returns for cancellation, failed checks or a
        /// user declining leave it unset.
        /// </summary>
        private void CodeImportProcesser_DoWork(object sender, DoWorkEventArgs e)
        {

            try
            {
                var controllerDAL = DALResolver.Instance.Resolve<IDALController>();
                var codeDAL = DALResolver.Instance.Resolve<IDALCode>();

                //第一步 确定系统里有没有代码
                var rootdwdm = codeDAL.GetAppVar("rootdwdm", targetDatabase);
                // The rootdwdm app variable chooses the path. A missing value means the database
                // holds no codes yet, so the package goes straight into the live tables. A present
                // value means an update through staging tables.
                if (rootdwdm == null)
                {
                    ShowProcessMsg("系统里没代码，直接导入");
                    //直接导入代码
                    rootdwdm = new Beldevo.Model.ModelAPPVar() { KeyName = "rootdwdm", Value = dwdm };
                    // Both app variables are built here but written only after the import
                    // succeeds. A failed or cancelled first import therefore leaves rootdwdm
                    // unset, and the next run takes this path again.
                    var accountTypeModel = new Beldevo.Model.ModelAPPVar() { KeyName = "accounttype", Value = accountType.ToString() };

                    // The live school and region tables are emptied first, because this path
                    // inserts directly into them.
                    controllerDAL.TruncateDatatable(targetDatabase, this.schoolInfo);
                    controllerDAL.TruncateDatatable(targetDatabase, this.regionInfo);

                    bool result = false;
                    int schoolCount = 0;

                    // Year 2016 or later with no AccountSchoolInfo uses the overload that also
                    // reads classification and codeinfo entries and adds generated region rows.
                    // Otherwise only region and school entries are loaded.
                    if (year >= 2016 && IxvoLia.Configuration.UserContext.Instance.AccountSchoolInfo == null)
                    {
                        result = ImportPackageData(this.zipPackagePath, this.regionInfo, this.schoolInfo, this.regionClassInfo, this.schoolClassInfo, targetDatabase, ref schoolCount);
                        // For 2018 and later the package needs a codeinfo entry whose Year equals
                        // year as text and whose SchoolCount equals the number of schools
                        // inserted. Year 2018 needs Year "2018", and 4200 inserted schools against
                        // a SchoolCount of 4201 is refused. The tables already loaded stay filled,
                        // and rootdwdm is not written.
                        if (year >= 2018 && ( CodeInfo == null || CodeInfo.Year != year.ToString() || CodeInfo.SchoolCount != schoolCount))
                        {
                            MessageBox.Show("不是完整代码包，请接收完整代码包！");
                            return;
                        }
                    }
                    else
                    {
                        result = ImportPackageData(this.zipPackagePath, this.regionInfo, this.schoolInfo, targetDatabase);
                    }

                    // Cancellation or a failed import stops here, before any app variable is
                    // written.
                    if (CancellationPending || !result)
                    {
                        return;
                    }

                    // Region post-processing runs on the freshly loaded live tables with dqdm. The
                    // update path makes the same two calls on its staging tables.
                    codeDAL.CreateRegionFeiTongJi(dqdm,targetDatabase,this.regionInfo);
                    codeDAL.DeleteRegionHasAny(targetDatabase, schoolInfo, this.regionInfo);

                    //数据库里添加dwdm
                    codeDAL.AppVarAddOrUpdate(rootdwdm, null, targetDatabase);
                    codeDAL.AppVarAddOrUpdate(accountTypeModel, null, targetDatabase);

                    // The package is copied to the backup folder last. If that copy fails,
                    // e.Result stays unset even though the codes and app variables were already
                    // written.
                    if (CopyCodePackage(this.zipPackagePath))
                    {
                        e.Result = 1;
                    }
                }
                else
                {


                    //比较单位

                    if (string.Compare(rootdwdm.Value, dwdm, true) != 0)
                    {
                        //提示用户
                        Application.Current.Dispatcher.Invoke((Action)(() =>
                        {
                            // The stored root unit and the package unit are compared ignoring
                            // case, so the same code in other letter case still matches. Any other
                            // difference ends the run with this message.
                            MessageBox.Show(string.Format("系统内代码为:{0},与导入包代码:{1} 不匹配，无法导入!", rootdwdm.Value, dwdm));
                        }));
                        return;
                    }

                    //获取当前更新单位在导入之前的版本
                    string oldDWDM = rootdwdm.Value;

                    #region 判断是否可以进行
                    // Before anything is staged, the live row of the stored unit must exist and
                    // must not have a newer version than the package.
                    bool isCanUpdate = false;
                    if (accountType == 1)
                    {//按地区
                        var regionDAL = DALResolver.Instance.Resolve<IDALRegion>();
                        var region = regionDAL.Select(oldDWDM, false, this.regionInfo, targetDatabase); 
                        if (region == null)
                        {
                            // MessageBox calls are sent through the application dispatcher, so the
                            // dialog runs on the UI thread while this worker thread waits.
                            Application.Current.Dispatcher.Invoke((Action)(() =>
                            {
                                MessageBox.Show("系统内地区代码丢失，无法比较版本");
                            }));
                            return;
                        }
                        if (region.Ver > this.packageVersion)
                        {
                            Application.Current.Dispatcher.Invoke((Action)(() =>
                            {
                                MessageBox.Show("导入的代码版本小于系统内代码版本,导入取消");
                            }));
                            return;
                        }
                        isCanUpdate = true;
                    
                    }
                    else
                    {
                        var schoolDAL = DALResolver.Instance.Resolve<IDALSchool>();
                        // Any accountType other than 1 reads the live school row named by the
                        // stored unit code. The table name is given here as a literal that equals
                        // the schoolInfo field.
                        var school = schoolDAL.Select(oldDWDM, false, targetDatabase, "schoolinfo");
                        if (school == null)
                        {
                            Application.Current.Dispatcher.Invoke((Action)(() =>
                            {
                                MessageBox.Show("系统内学校代码丢失，无法比较版本");
                            }));
                            return;
                        }
                        if (school.Ver > this.packageVersion)
                        {
                            Application.Current.Dispatcher.Invoke((Action)(() =>
                            {
                                MessageBox.Show("导入的代码版本小于系统内代码版本,导入取消");
                            }));
                            return;
                        }
                        isCanUpdate = true;
                    }
                    #endregion

                    if (isCanUpdate)
                    {
                        bool isTest = false;

                        if (!isTest)
                        {
                            //控制不得了，强迫处理，先删除相关表
                            string[] dropDatatableName = { importRegionDatatableName, compareRegionOriginalHave, importRegionClassDatatableName, compareRegionClassOriginalHave, importSchoolClassDatatableName, compareSchoolClassOriginalHave, importSchoolDatatableName, compareSchoolOriginalHave, compareSchoolDifference, schoolzxxTableName, schoolImportzxxTableName };
                            // Staging, comparison and zxx tables from an earlier run are dropped
                            // first, so every run starts from newly created tables.
                            foreach (string name in dropDatatableName)
                            {
                                controllerDAL.DropDatatable(targetDatabase, name);
                            }
                            //创建地区differ,school,importschool 数据表
                            ShowProcessMsg("创建地区临时表");
                            // Each staging and comparison table is created from its live table in
                            // the same database. Cancellation is checked between pairs. A
                            // cancelled run can leave some tables created, and the next run drops
                            // them again.
                            codeDAL.CreateFrom(importRegionDatatableName, targetDatabase, regionInfo, targetDatabase);
                            codeDAL.CreateFrom(compareRegionOriginalHave, targetDatabase, regionInfo, targetDatabase);
                            if (CancellationPending)
                            {
                                return;
                            }

                            ShowProcessMsg("创建学校临时表");
                            codeDAL.CreateFrom(importSchoolDatatableName, targetDatabase, schoolInfo, targetDatabase);
                            codeDAL.CreateFrom(compareSchoolOriginalHave, targetDatabase, schoolInfo, targetDatabase);
                            if (CancellationPending)
                            {
                                return;
                            }

                            // Classification staging tables are created only when
                            // AccountSchoolInfo is null. The classification import requires the
                            // same condition.
                            if (IxvoLia.Configuration.UserContext.Instance.AccountSchoolInfo == null)
                            {
                                codeDAL.CreateFrom(importRegionClassDatatableName, targetDatabase, regionClassInfo, targetDatabase);
                                codeDAL.CreateFrom(compareRegionClassOriginalHave, targetDatabase, regionClassInfo, targetDatabase);
                                if (CancellationPending)
                                {
                                    return;
                                }
                                codeDAL.CreateFrom(importSchoolClassDatatableName, targetDatabase, schoolClassInfo, targetDatabase);
                                codeDAL.CreateFrom(compareSchoolClassOriginalHave, targetDatabase, schoolClassInfo, targetDatabase);
                                if (CancellationPending)
                                {
                                    return;
                                }
                            }


                            ShowProcessMsg("导入代码包到临时表");
                            bool result = false;
                            int schoolCount = 0;
                            if (year >= 2016 && IxvoLia.Configuration.UserContext.Instance.AccountSchoolInfo == null)
                            {
                                // Unlike the fresh path, this CodeInfo check has no 2018 limit.
                                // Any year from 2016 with no AccountSchoolInfo needs a codeinfo
                                // entry that matches the year and the inserted school count.
                                result = ImportPackageData(this.zipPackagePath, this.importRegionDatatableName, this.importSchoolDatatableName, this.importRegionClassDatatableName, this.importSchoolClassDatatableName, targetDatabase, ref schoolCount);
                                if (CodeInfo == null || CodeInfo.Year != year.ToString() || CodeInfo.SchoolCount != schoolCount)
                                {
                                    MessageBox.Show("不是完整代码包，请接收完整代码包！");
                                    return;
                                }
                            }
                            else
                            {
                                result = ImportPackageData(this.zipPackagePath, this.importRegionDatatableName, this.importSchoolDatatableName, targetDatabase);
                            }

                            if (CancellationPending || !result)
                            {
                                return;
                            }

                            // When a revision time was read for dqdm, the user must answer Yes to
                            // go on. Any other answer ends the run with the staging tables left in
                            // place and the live tables unchanged.
                            if (!string.IsNullOrEmpty(time) && MessageBox.Show(string.Format("导入代码版本的最后修订时间为：\n{0}！是否继续", time), "提示", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                            {
                                return;
                            }

                            //检查代码包
                            if (!CheckPackageHelper.CheckPackage(zipPackagePath))
                            {
                                // CheckPackageHelper checks the package only after its rows are
                                // staged. A false result ends the run before any live table is
                                // touched.
                                return;
                            }

                            // For a school account, the unit must appear in the staged schools
                            // with the same DQDM as its live row. A package that lists the unit
                            // under a different DQDM cannot be applied to this account.
                            if (accountType == 0)
                            {
                                var schoolDAL = DALResolver.Instance.Resolve<IDALSchool>();
                                var importSchool = schoolDAL.Select(oldDWDM, false, targetDatabase, this.importSchoolDatatableName);
                                if (importSchool == null)
                                {
                                    Application.Current.Dispatcher.Invoke((Action)(() =>
                                    {
                                        MessageBox.Show(string.Format("导入的代码中没有单位【{0}】的信息", oldDWDM));
                                    }));
                                    return;
                                }
                                // The live row is read again here. The version check above already
                                // returned if it was null, because accountType 0 took the school
                                // branch there.
                                var currentSchool = schoolDAL.Select(oldDWDM, false, targetDatabase, this.schoolInfo);
                                //比较地区是否相同
                                if (currentSchool.DQDM != importSchool.DQDM)
                                {
                                    Application.Current.Dispatcher.Invoke((Action)(() =>
                                    {
                                        MessageBox.Show(string.Format("导入的代码单位【{0}】的地区代码与账套单位的地区代码不同，无法更新", oldDWDM));
                                    }));
                                    return;
                                }

                            }

                            //目前数据没出错
                            //替换备份点里的代码包
                            CopyCodePackage(this.zipPackagePath);

                            //创建地区飞统计数据
                            codeDAL.CreateRegionFeiTongJi(dqdm, targetDatabase, this.importRegionDatatableName);
                            // The staged region table gets the same post-processing the fresh path
                            // applies to the live one, before the comparison steps read it.
                            codeDAL.DeleteRegionHasAny(targetDatabase, this.importSchoolDatatableName, this.importRegionDatatableName);
                            //创建地区数据表

                            ShowProcessMsg("创建地区临时表数据");
                            // The comparison tables are filled from the live and staged tables in
                            // order: the region and school originalhas tables, the school
                            // difference table, then the zxx tables for both sides. Each step
                            // polls cancellation. CodeChangedDialog and ManageCode read what these
                            // steps produce.
                            codeDAL.CreateRegionOriginalNotHave(compareRegionOriginalHave, regionInfo, importRegionDatatableName, targetDatabase);
                            if (CancellationPending)
                            {
                                return;
                            }

                            //创建学校数据表
                            ShowProcessMsg("创建学校临时表数据");
                            codeDAL.CreateSchoolOriginalNotHave(compareSchoolOriginalHave, schoolInfo, importSchoolDatatableName, targetDatabase);
                            if (CancellationPending)
                            {
                                return;
                            }
                            //创建学校差异数据表
                            codeDAL.CreateSchoolDifferent(compareSchoolDifference, schoolInfo, importSchoolDatatableName, targetDatabase);
                            if (CancellationPending)
                            {
                                return;
                            }

                            //创建中心校与村小代码表
                            ShowProcessMsg("创建中心校数据");
                            // CreateSchoolZXX runs on the live school table and then on the staged
                            // one. This gives ManageCode a ChildXXDM list from each side for the
                            // same school.
                            codeDAL.CreateSchoolZXX(targetDatabase, schoolInfo, schoolzxxTableName);
                            if (CancellationPending)
                            {
                                return;
                            }
                            codeDAL.CreateSchoolZXX(targetDatabase,importSchoolDatatableName, schoolImportzxxTableName);
                            if (CancellationPending)
                            {
                                return;
                            }
                        }


                        //显示代码修改信息
                        bool ret = false;
                        // The dialog is shown modally on the UI thread, and this worker waits
                        // until it closes. ContinueWork decides whether account data is changed.
                        // The dialog's three table fields are set to null afterwards, so it no
                        // longer refers to the loaded data.
                        Application.Current.Dispatcher.Invoke((Action)(() =>
                        {
                            //显示发生更改的代码信息

                            var change = new CodeChangedDialog();
                            change.Owner = Application.Current.MainWindow;
                            change.Load(targetDatabase, this.compareSchoolOriginalHave, this.compareSchoolDifference);
                            change.ShowDialog();
                            ret = change.ContinueWork;
                            change.deleteTable = null;
                            change.compareDifferentTable = null;
                            change.newDifferentTable = null;
                        }));

                        if (isTest)
                        {
                            return;
                        }

                        // If the user does not continue, the staging and comparison tables remain
                        // and the live tables are unchanged. The next run drops and recreates
                        // them.
                        if (!ret)
                        {
                            return;
                        }

                        ShowProcessMsg("处理账套数据");


                        string targetAccountName = dwmc;

                        string targetDQDM = dqdm;
                        // An account dqdm of "00" is passed as an empty string to every deletion,
                        // count and difference call that takes targetDQDM.
                        if (targetDQDM == "00")
                        {
                            targetDQDM = "";
                        }

                        string targetDatabaseName = targetDatabase;
                        ShowProcessMsg("处理账套【{0}】开始", targetAccountName);

                        ShowProcessMsg("处理账套【{0}】删除的地区代码", targetAccountName);
                        // Deleted regions and deleted schools are handled first, from the
                        // originalhas tables, before changed schools. Each call receives the
                        // filter plus the database name twice.
                        codeDAL.DeleteRegionData_DataState_VaildTip(targetDQDM, targetDatabaseName, targetDatabase, this.compareRegionOriginalHave);
                        if (CancellationPending)
                        {
                            return;
                        }

                        ShowProcessMsg("处理账套【{0}】删除的学校代码", targetAccountName);
                        codeDAL.DeleteSchoolData_DataState_VaildTip(targetDQDM, targetDatabaseName, targetDatabase, this.compareSchoolOriginalHave);
                        if (CancellationPending)
                        {
                            return;
                        }

                        ShowProcessMsg("处理账套【{0}】版本不一致学校准备", targetAccountName);

                        #region 版本不一致的地区目前是后台处理
                        // On SQL Server 2000 the changed schools are handled by a stored
                        // procedure. It is created in the target database and executed with the
                        // filter. Single quotes in targetDQDM are doubled so the value stays one
                        // string literal: a'b is sent as 'a''b'.
                        if (DataBaseHelper.Manager.DataBaseOption == IxvoLia.Model.Enums.DataBaseOptions.Sql2000)
                        {
                            ShowProcessMsg("处理账套【{0}】版本不一致学校,请耐心等待...", targetAccountName);
                            codeDAL.Createschooldifferent_proc(targetDatabase);
                            DataBaseHelper.ExecuteNonQuery(string.Format("EXEC {0}.dbo.schooldifferent_proc '{1}'", targetDatabaseName, (targetDQDM ?? string.Empty).Replace("'", "''")));
                        }
                        else
                        {
                            // On other databases ManageCode processes the difference table in
                            // pages of at most 10000 rows, starting at offset start.
                            Stopwatch timer = new Stopwatch();
                            timer.Start();
                            Trace.WriteLine(string.Format("开始处理版本不一致学校......"));
                            int limit=10000;
                            int k=0;
                            int total = codeDAL.CountSchooldifferent(targetDatabase, compareSchoolDifference, targetDQDM);
                            // With 4000 differences, one call reads offset 0 with limit 4000. With
                            // 25000, the loop reads offsets 0 and 10000 with limit 10000, then the
                            // remainder call reads offset 20000 with limit 5000. With exactly
                            // 20000, no remainder call is made.
                            if (total < limit)
                            {
                                ManageCode(targetAccountName, targetDatabaseName, targetDatabase, targetDQDM, k, total % limit);
                            }
                            else
                            {
                                while (k < total / limit)
                                {
                                    ManageCode(targetAccountName, targetDatabaseName, targetDatabase, targetDQDM, k * limit, limit);
                                    k++;
                                }
                                if (total % limit != 0)
                                {
                                    ManageCode(targetAccountName, targetDatabaseName, targetDatabase, targetDQDM, k * limit, total % limit);
                            }

                            }
                            timer.Stop();
                            // Elapsed time is logged in whole minutes and whole seconds by integer
                            // division. For example, 125000 ms logs 2 minutes (125 seconds).
                            log.Info("处理版本不一致学校耗时：" + timer.ElapsedMilliseconds / 60000 + " 分钟 (" + timer.ElapsedMilliseconds / 1000 + "秒)");

                        }
                        #endregion

                        #region 学校并入学校的另外的信息
                        ShowProcessMsg("处理账套【{0}】被合并学校数据", targetAccountName);
                        // Schools merged into others are processed against the staged school table
                        // before the swap, while it still has its staging name.
                        codeDAL.DeleteZXXLB2SchoolData_DataState_VaildTip(targetDQDM, targetDatabaseName, targetDatabase, importSchoolDatatableName);

                        if (CancellationPending)
                        {
                            return;
                        }
                        #endregion

                        #region 交换数据

                        // The old live and compare tables are dropped first so their names are
                        // free for the renames. From here on the live tables are the new
                        // package's. The class tables are dropped only where staged ones replace
                        // them below.
                        var dropList = new string[] { regionInfo, compareRegionOriginalHave, regionClassInfo, compareRegionClassOriginalHave, schoolClassInfo, compareSchoolClassOriginalHave, schoolInfo, compareSchoolOriginalHave,
                        compareSchoolDifference,schoolzxxTableName,schoolImportzxxTableName };
                        foreach (string name in dropList)
                        {
                            // With year 2016, for example, the live regionclassificationinfo and
                            // schoolclassificationinfo tables are kept. With year 2017 or later
                            // and no AccountSchoolInfo, they are dropped and replaced. The compare
                            // and zxx tables are dropped in every case.
                            if ((name == regionClassInfo || name == schoolClassInfo) && !(year >= 2017 && IxvoLia.Configuration.UserContext.Instance.AccountSchoolInfo == null))
                            {
                                continue;
                            }
                            controllerDAL.DropDatatable(targetDatabase, name);
                        }
                        // After the renames the staging names no longer exist, which is why each
                        // update recreates them with CreateFrom. Staged class tables that are not
                        // renamed stay until the next run drops them.
                        controllerDAL.RenameDatatable(targetDatabase, importRegionDatatableName, regionInfo);
                        controllerDAL.RenameDatatable(targetDatabase, importSchoolDatatableName, schoolInfo);
                        if (year >= 2017 && IxvoLia.Configuration.UserContext.Instance.AccountSchoolInfo == null)
                        {
                            controllerDAL.RenameDatatable(targetDatabase, importRegionClassDatatableName, regionClassInfo);
                            controllerDAL.RenameDatatable(targetDatabase, importSchoolClassDatatableName, schoolClassInfo);
                        }

                        // Result is set before the app variable is written and data sync runs. An
                        // exception after this point is logged by the outer catch, but Result
                        // already reads 1.
                        e.Result = 1;
                        //防止外部还使用
                        rootdwdm.Value = dwdm;
                        codeDAL.AppVarAddOrUpdate(rootdwdm, null, targetDatabase);

                        try
                        {
                            // A failing SyncData is only logged. It does not undo the swap or
                            // clear the Result.
                            var jtableDAL = DALResolver.Instance.Resolve<IDALJTable>();
                            jtableDAL.SyncData();
                        }
                        catch (Exception ex)
                        {
                            log.Error(ex.Message, ex);
                        }
                        ShowProcessMsg("代码更新完毕");
                        #endregion

                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("代码更新出现错误", ex);
            }
        }



        /// <summary>
        /// Set only when the classification import reads an entry whose name contains codeinfo, by
        /// deserialising the entry's text with XmlSerializerHelper. It is compared by both DoWork
        /// paths and by the end of that import on Year and SchoolCount.
        /// </summary>
        private CodeInfo CodeInfo
        {
            get;
            set;
        }
        #region 导入数据
        /// <summary>
        /// 导入区划代码与学校信息
        /// </summary>
        private bool ImportPackageData(string zipPackagePath, string importRegionDatatableName, string importSchoolDatatableName,string databaseName, int schoolCount=0 ,int regionCount = 0)
        {
            // Region-and-school import. Entries are read in archive order, queued in lists and
            // written in batches. schoolCount and regionCount are value parameters used only as
            // running totals for progress text, so a nested call starts from the totals passed to
            // it.
            string zipPassword = "123456";
            // Queued rows are written by CodeImportHelper when a list passes UpdateCount. Whatever
            // is left is written after the last entry.
            List<ModelRegionInfo> regionData = new List<ModelRegionInfo>();
            List<ModelSchoolInfo> schoolData = new List<ModelSchoolInfo>();
            // Holds the name of the entry being read, for the error log and message.
            string currentImport = string.Empty;
            try
            {
                //为什么不用ICSharpCode.SharpZipLib.Zip.FastZip
                //因为FastZip不能读取流中的文件,所以只有先读取zip中的文件,再选择性地进行读取
                string tmpPath = System.IO.Path.GetTempPath();
                // Each call opens its own CodeImportHelper and disposes it on exit. A nested zip
                // opens another helper in the recursive call while this one stays open.
                using (CodeImportHelper helper = new CodeImportHelper(databaseName,year))
                {
                    // A missing or locked package file throws here. The catch below handles it,
                    // shows a message and returns false.
                    using (FileStream fileStream = new FileStream(zipPackagePath, FileMode.Open))
                    {
                        using (ZipInputStream zipInputStream = new ZipInputStream(fileStream))
                        {
                            // Entries are decrypted with the package password. A nested zip gets
                            // the same password because the recursive call sets it again.
                            zipInputStream.Password = zipPassword;
                            ZipEntry zipEntry;
                            // The loop ends at the last entry or on cancellation. After a cancel,
                            // the rows already queued are still flushed below and true is
                            // returned, so callers must test CancellationPending themselves.
                            while ((zipEntry = zipInputStream.GetNextEntry()) != null && !CancellationPending)
                            {
                                // Directory entries are skipped, and only file entries are
                                // dispatched by name.
                                if (zipEntry.IsFile)
                                {
                                    currentImport = zipEntry.Name;
                                    //有时zip中还有一级文件夹,这里判断是否有文件(文件或文件夹)
                                    if (zipEntry.Name.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
                                    {//压缩文件递归读取
                                        // A nested zip is written under the temp folder, keeping
                                        // the entry's folder. Entry data/a.zip becomes
                                        // <temp>/data/a.zip, and an entry a.zip lands directly in
                                        // the temp folder.
                                        string path = System.IO.Path.Combine(tmpPath, System.IO.Path.GetDirectoryName(zipEntry.Name));
                                        string fileName = System.IO.Path.GetFileName(zipEntry.Name);

                                        string tmpFilePath = System.IO.Path.Combine(path, fileName);
                                        // An entry whose resolved path leaves the temp folder,
                                        // such as ../x.zip, is logged and skipped, and the rest of
                                        // the package goes on loading.
                                        if (!IsInsideFolder(tmpPath, tmpFilePath))
                                        {
                                            log.Warn(string.Format("包文件:{0}的路径不在临时目录内，已跳过", zipEntry.Name));
                                            continue;
                                        }
                                        // Directory.CreateDirectory also creates any missing
                                        // parent folders of the extraction path.
                                        if (path.Length > 0 && !System.IO.Directory.Exists(path))
                                        {//判断是否有文件夹（文件夹与文件同时存在的时候，文件夹在前）
                                            System.IO.Directory.CreateDirectory(path);
                                        }
                                        if (fileName != string.Empty)
                                        {//如果存在文件，拷贝到临时文件路径
                                            // FileMode.Create overwrites a file of the same name
                                            // left by an earlier run.
                                            using (FileStream fsWrite = new FileStream(tmpFilePath, FileMode.Create, FileAccess.ReadWrite))
                                            {
                                                int size = 2048;
                                                byte[] data = new byte[2048];
                                                while (true)
                                                {
                                                    // ZipInputStream.Read returns 0 at the end of the
                                                    // current entry, so only this entry's bytes are
                                                    // copied. The recursive call then reads the copy,
                                                    // and a false from it ends this call with false.
                                                    size = zipInputStream.Read(data, 0, data.Length);
                                                    if (size > 0)
                                                    {
                                                        fsWrite.Write(data, 0, size);
                                                    }
                                                    else
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                            //递归读取
                                            if (!ImportPackageData(tmpFilePath, importRegionDatatableName, importSchoolDatatableName,databaseName,schoolCount,regionCount))
                                                return false;
                                        }
                                    }
                                    else if (zipEntry.Name.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                                    {//XML文件读取
                                        // The whole XML entry is copied into memory and rewound to
                                        // position 0, so the parser starts at the first byte.
                                        using (MemoryStream fileData = new MemoryStream())
                                        {
                                            int size = 2048;
                                            byte[] data = new byte[size];
                                            while (true)
                                            {
                                                size = zipInputStream.Read(data, 0, data.Length);
                                                if (size > 0)
                                                { fileData.Write(data, 0, size); }
                                                else
                                                {
                                                    break;
                                                }
                                            }
                                            fileData.Position = 0;
                                            CodeXMLReader.path = zipEntry.Name;
                                            //判断xml文件是地区或学校
                                            if (zipEntry.Name.EndsWith("regioninfo.xml", StringComparison.OrdinalIgnoreCase))
                                            {//地区数据
                                                // Regions are deduped by DQDM across the whole run,
                                                // because this overload never clears the cache
                                                // before Begin runs again.
                                                List<ModelRegionInfo> regions = CodeXMLReader.ReadRegion(fileData);
                                                foreach (var item in regions)
                                                {
                                                    if (!RegionDQDMCache.Contains(item.DQDM))
                                                    {
                                                        // Each newly queued row whose DQDM equals dqdm
                                                        // overwrites time, so when several files contain
                                                        // that code the last one read wins.
                                                        this.time = item.DQDM == this.dqdm ? item.UpdateTime.ToString("yyyy-MM-dd hh:mm:ss") : this.time;
                                                        regionData.Add(item);
                                                        RegionDQDMCache.Add(item.DQDM);
                                                    }
                                                }
                                                if (regionData.Count > UpdateCount)
                                                {
                                                    // On success the running total grows and the list is
                                                    // emptied. A failed insert shows a message and
                                                    // returns false, and earlier batches stay in the
                                                    // table.
                                                    if (helper.InsertRegionToDatabase(regionData, importRegionDatatableName))
                                                    {
                                                        regionCount += regionData.Count;
                                                        ShowProcessMsg("已导入{0}个地区代码", regionCount);
                                                        regionData.Clear();
                                                    }
                                                    else
                                                    {
                                                        MessageBox.Show("写入数据库出现错误");
                                                        return false;
                                                    }
                                                }
                                            }
                                            else if (zipEntry.Name.IndexOf("schoolinfo", StringComparison.OrdinalIgnoreCase) >= 0)
                                            {//学校数据
                                                // Schools are deduped by XXDM rather than DQDM. An
                                                // empty XXJGXZLBM is set to "00" before the row is
                                                // queued.
                                                List<ModelSchoolInfo> schools = CodeXMLReader.ReadSchool(fileData);
                                                foreach (var item in schools)
                                                {
                                                    if (!SchoolDQDMCache.Contains(item.XXDM))
                                                    {
                                                        this.time = item.DQDM == this.dqdm ? item.UpdateTime.ToString("yyyy-MM-dd hh:mm:ss") : this.time;
                                                        if (string.IsNullOrEmpty(item.XXJGXZLBM)) { item.XXJGXZLBM = "00"; }
                                                        schoolData.Add(item);
                                                        SchoolDQDMCache.Add(item.XXDM);
                                                    }
                                                }
                                                if (schoolData.Count > UpdateCount)
                                                {
                                                    if (helper.InsertSchoolToDatabase(schoolData, importSchoolDatatableName))
                                                    {
                                                        schoolCount += schoolData.Count;
                                                        ShowProcessMsg("已导入{0}个学校代码", schoolCount);
                                                        schoolData.Clear();
                                                    }
                                                    else
                                                    {
                                                        MessageBox.Show("写入数据库出现错误");
                                                        return false;
                                                    }
                                                }
                                            }
                                            else if (isCurrentData && IxvoLia.Configuration.UserContext.Instance.AccountSchoolInfo == null)
                                            {
                                                // In this overload, every XML entry that matches
                                                // neither region nor school triggers the one-time
                                                // Yes/No prompt when AccountSchoolInfo is null,
                                                // including codeinfo and classification entries. No
                                                // returns false, and Yes lets the remaining entries
                                                // load without asking again.
                                                isCurrentData = false;
                                                if (MessageBox.Show("当前代码包不是2018年合法代码包，是否继续导入？", "提示", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                                                { return false; }
                                            }
                                        }
                                    }
                                }

                            } //while
                            // Rows below the batch threshold are written here. A package of 2000
                            // schools never reaches the in-loop write and is inserted once at this
                            // point.
                            if (regionData.Count > 0)
                            {
                                if (helper.InsertRegionToDatabase(regionData, importRegionDatatableName))
                                {
                                    regionCount += regionData.Count;
                                    ShowProcessMsg("共导入{0}个地区代码", regionCount);
                                    regionData.Clear();
                                }
                                else
                                {
                                    MessageBox.Show("写入数据库出现错误");
                                    return false;
                                }
                            }
                            if (schoolData.Count > 0)
                            {
                                if (helper.InsertSchoolToDatabase(schoolData, importSchoolDatatableName))
                                {
                                    schoolCount += schoolData.Count;
                                    ShowProcessMsg("共导入{0}个学校代码", schoolCount);
                                    schoolData.Clear();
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
                // Any exception is logged with the entry name. A message that contains "duplicate"
                // is shown as a possible repeated school code, and any other message is shown as
                // is. The method returns false either way.
                log.Error(string.Format("包文件:{0}出现错误:{1}", currentImport, ex.Message), ex);
                if (ex.Message.IndexOf("duplicate", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    MessageBox.Show(string.Format("读取到包文件:{0} \n\r但可能出现重复学校代码 \n\r错误：{1} ", currentImport, ex.Message));
                }
                else
                {
                    MessageBox.Show(string.Format("读取到包文件:{0} \n\r出现错误:{1}", currentImport, ex.Message));
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 导入区划代码与学校信息
        /// </summary>
        private bool ImportPackageData(string zipPackagePath, string importRegionDatatableName, string importSchoolDatatableName,  string regionClassDataTableName, string schoolClassDataTableName, string databaseName, ref int schoolCount, int regionCount = 0)
        {
            // Full import: the same streaming as the other overload, plus codeinfo and
            // classification entries and generated region rows. schoolCount is passed by
            // reference, so schools inserted by nested zips add to the caller's total used in the
            // CodeInfo checks. regionCount is passed by value and feeds only progress text.
            string zipPassword = "123456";
            List<ModelRegionInfo> regionData = new List<ModelRegionInfo>();
            List<ModelSchoolInfo> schoolData = new List<ModelSchoolInfo>();
            // Classification rows are queued here and mostly written after the loop, into the
            // table names the caller passes.
            var regionClassification = new List<ClassificationInfo>();
            var schoolClassification = new List<ClassificationInfo>();
  
            string currentImport = string.Empty;
            try
            {
                //为什么不用ICSharpCode.SharpZipLib.Zip.FastZip
                //因为FastZip不能读取流中的文件,所以只有先读取zip中的文件,再选择性地进行读取
                string tmpPath = System.IO.Path.GetTempPath();
                using (CodeImportHelper helper = new CodeImportHelper(databaseName,year))
                {
                    using (FileStream fileStream = new FileStream(zipPackagePath, FileMode.Open))
                    {
                        using (ZipInputStream zipInputStream = new ZipInputStream(fileStream))
                        {
                            zipInputStream.Password = zipPassword;
                            ZipEntry zipEntry;
                            while ((zipEntry = zipInputStream.GetNextEntry()) != null && !CancellationPending)
                            {
                                if (zipEntry.IsFile)
                                {
                                    currentImport = zipEntry.Name;
                                    //有时zip中还有一级文件夹,这里判断是否有文件(文件或文件夹)
                                    if (zipEntry.Name.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
                                    {//压缩文件递归读取
                                        string path = System.IO.Path.Combine(tmpPath, System.IO.Path.GetDirectoryName(zipEntry.Name));
                                        string fileName = System.IO.Path.GetFileName(zipEntry.Name);

                                        string tmpFilePath = System.IO.Path.Combine(path, fileName);
                                        if (!IsInsideFolder(tmpPath, tmpFilePath))
                                        {
                                            log.Warn(string.Format("包文件:{0}的路径不在临时目录内，已跳过", zipEntry.Name));
                                            continue;
                                        }
                                        if (path.Length > 0 && !System.IO.Directory.Exists(path))
                                        {//判断是否有文件夹（文件夹与文件同时存在的时候，文件夹在前）
                                            System.IO.Directory.CreateDirectory(path);
                                        }
                                        if (fileName != string.Empty)
                                        {//如果存在文件，拷贝到临时文件路径
                                            using (FileStream fsWrite = new FileStream(tmpFilePath, FileMode.Create, FileAccess.ReadWrite))
                                            {
                                                int size = 2048;
                                                byte[] data = new byte[2048];
                                                while (true)
                                                {
                                                    size = zipInputStream.Read(data, 0, data.Length);
                                                    if (size > 0)
                                                    {
                                                        fsWrite.Write(data, 0, size);
                                                    }
                                                    else
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                            //递归读取
                                            if (!ImportPackageData(tmpFilePath, importRegionDatatableName, importSchoolDatatableName, regionClassDataTableName, schoolClassDataTableName,databaseName,ref schoolCount,  regionCount))
                                                return false;
                                        }
                                    }
                                    else if (zipEntry.Name.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                                    {//XML文件读取
                                        using (MemoryStream fileData = new MemoryStream())
                                        {
                                            int size = 2048;
                                            byte[] data = new byte[size];
                                            while (true)
                                            {
                                                size = zipInputStream.Read(data, 0, data.Length);
                                                if (size > 0)
                                                { fileData.Write(data, 0, size); }
                                                else
                                                {
                                                    break;
                                                }
                                            }
                                            fileData.Position = 0;
                                            CodeXMLReader.path = zipEntry.Name;
                                            //判断xml文件是地区或学校
                                            if (zipEntry.Name.EndsWith("regioninfo.xml", StringComparison.OrdinalIgnoreCase))
                                            {//地区数据
                                                List<ModelRegionInfo> regions = CodeXMLReader.ReadRegion(fileData);
                                                foreach (var item in regions)
                                                {
                                                    // A region is queued once per cache lifetime. The
                                                    // extra generated rows below are added only when
                                                    // their codes are not already in the cache.
                                                    if (!RegionDQDMCache.Contains(item.DQDM))
                                                    {
                                                        this.time = item.DQDM == this.dqdm ? item.UpdateTime.ToString("yyyy-MM-dd hh:mm:ss") : this.time;
                                                        regionData.Add(item);
                                                        RegionDQDMCache.Add(item.DQDM);

                                                        // A nine-character DQDM ending in 000 gets two
                                                        // generated level-3 rows built from its first six
                                                        // characters. For example, 110101000 adds 11010199A
                                                        // and 11010199B, with the region name plus a suffix
                                                        // as their names and the source row's UpdateTime.
                                                        if (item.DQDM.Length == 9 && "000" == item.DQDM.Substring(item.DQDM.Length - 3,3))
                                                        {
                                                            string t1 = item.DQDM.Substring(0, 6) + "99A";
                                                            string t2 = item.DQDM.Substring(0, 6) + "99B";
                                                            if (!RegionDQDMCache.Contains(t1))
                                                            {
                                                                regionData.Add(new IxvoLia.Model.ModelRegionInfo() { DQDM = t1, DQMC = item.DQMC + "基补统计数据", levelNum = 3, UpdateTime = item.UpdateTime });
                                                                RegionDQDMCache.Add(t1);
                                                            }
                                                            if (!RegionDQDMCache.Contains(t2))
                                                            {
                                                                regionData.Add(new IxvoLia.Model.ModelRegionInfo() { DQDM = t2, DQMC = item.DQMC + "非同级统计数据", levelNum = 3, UpdateTime = item.UpdateTime });
                                                                RegionDQDMCache.Add(t2);
                                                            }
                                                            var t3 = item.DQDM.Substring(0, 6) + "99C";
                                                            // The third generated row needs a DQDM ending in
                                                            // seven zeros. For example, 110000000 also adds
                                                            // 11000099C, while 110101000 does not.
                                                            if (item.DQDM.EndsWith("0000000") && !RegionDQDMCache.Contains(t3))
                                                            {
                                                                regionData.Add(new IxvoLia.Model.ModelRegionInfo() { DQDM = t3, DQMC = item.DQMC + "J5统计数据", levelNum = 3, UpdateTime = item.UpdateTime });
                                                                RegionDQDMCache.Add(t3);
                                                            }
                                                        }
                                                    }
                                                }
                                                if (regionData.Count > UpdateCount)
                                                {
                                                    if (helper.InsertRegionToDatabase(regionData, importRegionDatatableName))
                                                    {
                                                        // After a region batch is inserted,
                                                        // DeleteDuplicateRegion runs on the staging table
                                                        // and the region cache is cleared. A code from an
                                                        // earlier batch that appears again is then queued
                                                        // again.
                                                        helper.DeleteDuplicateRegion(importRegionDatatableName);
                                                        regionCount += regionData.Count;
                                                        ShowProcessMsg("已导入{0}个地区代码", regionCount);
                                                        regionData.Clear();
                                                        RegionDQDMCache.Clear();
                                                    }
                                                    else
                                                    {
                                                        MessageBox.Show("写入数据库出现错误");
                                                        return false;
                                                    }
                                                }
                                            }
                                            else if (zipEntry.Name.IndexOf("schoolinfo", StringComparison.OrdinalIgnoreCase) >= 0)
                                            {//学校数据
                                                List<ModelSchoolInfo> schools = CodeXMLReader.ReadSchool(fileData);
                                                foreach (var item in schools)
                                                {
                                                    if (!SchoolDQDMCache.Contains(item.XXDM))
                                                    {
                                                        this.time = item.DQDM == this.dqdm ? item.UpdateTime.ToString("yyyy-MM-dd hh:mm:ss") : this.time;
                                                        if (string.IsNullOrEmpty(item.XXJGXZLBM)) { item.XXJGXZLBM = "00"; }
                                                        schoolData.Add(item);
                                                        SchoolDQDMCache.Add(item.XXDM);
                                                    }
                                                }
                                                // The school cache is also cleared after each flush,
                                                // so later batches can queue an XXDM that was
                                                // already inserted. The catch below reports such
                                                // inserts when their exception message mentions
                                                // "duplicate".
                                                if (schoolData.Count > UpdateCount)
                                                {
                                                    if (helper.InsertSchoolToDatabase(schoolData, importSchoolDatatableName))
                                                    {
                                                        schoolCount = schoolCount + schoolData.Count;
                                                        ShowProcessMsg("已导入{0}个学校代码", schoolCount);
                                                        schoolData.Clear();
                                                        SchoolDQDMCache.Clear();
                                                    }
                                                    else
                                                    {
                                                        MessageBox.Show("写入数据库出现错误");
                                                        return false;
                                                    }
                                                }
                                            }
                                            else if (zipEntry.Name.IndexOf("codeinfo", StringComparison.OrdinalIgnoreCase) >= 0)
                                            {
                                                // The entry text is deserialised into CodeInfo. A
                                                // later codeinfo entry, for example one inside a
                                                // nested zip, replaces the earlier one.
                                                using (StreamReader reader = new StreamReader(fileData))
                                                    {
                                                        CodeInfo = XmlSerializerHelper.XmlToObject<CodeInfo>(reader.ReadToEnd());
                                                    }
                                            }
                                            else if (zipEntry.Name.IndexOf("regionclassificationinfo", StringComparison.OrdinalIgnoreCase) >= 0)
                                            {
                                                // Region classification rows are deduped by DQDM.
                                                // The in-loop write is tied to regionData passing
                                                // UpdateCount, so these rows usually wait for the
                                                // writes after the loop.
                                                List<ClassificationInfo> classInfo = CodeXMLReader.ReadClassInfo(fileData, ReadDataType.region);
                                                foreach (var item in classInfo)
                                                {
                                                    if (!RegionClassDQDMCache.Contains(item.DQDM))
                                                    {
                                                        regionClassification.Add(item);
                                                        RegionClassDQDMCache.Add(item.DQDM);
                                                    }
                                                }
                                                if (regionData.Count > UpdateCount)
                                                {
                                                    if (helper.InsertClassInfoToDataBase(regionClassification, regionClassDataTableName))
                                                    {
                                                        regionClassification.Clear();
                                                        RegionClassDQDMCache.Clear();
                                                    }
                                                }
                                            }
                                            else if (zipEntry.Name.IndexOf("schoolclassificationinfo", StringComparison.OrdinalIgnoreCase) >= 0)
                                            {
                                                // School classification rows are also keyed by DQDM
                                                // in their own cache, and they follow the same write
                                                // condition as region classification rows.
                                                List<ClassificationInfo> classInfo = CodeXMLReader.ReadClassInfo(fileData, ReadDataType.school);
                                                foreach (var item in classInfo)
                                                {
                                                    if (!SchoolClassDQDMCache.Contains(item.DQDM))
                                                    {
                                                        schoolClassification.Add(item);
                                                        SchoolClassDQDMCache.Add(item.DQDM);
                                                    }
                                                }
                                                if (regionData.Count > UpdateCount)
                                                {
                                                    if (helper.InsertClassInfoToDataBase(schoolClassification, schoolClassDataTableName))
                                                    {
                                                        schoolClassification.Clear();
                                                        SchoolClassDQDMCache.Clear();
                                                    }
                                                }
                                            }
                                            else if (isCurrentData && IxvoLia.Configuration.UserContext.Instance.AccountSchoolInfo == null)
                                            {
                                                // Here the prompt fires only for XML entries whose
                                                // names match none of the five recognised kinds.
                                                // isCurrentData keeps it to one prompt per run.
                                                isCurrentData = false;
                                                if (MessageBox.Show("当前代码包不是2018年合法代码包，是否继续导入？", "提示", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                                                { return false; }
                                            }
                                        }
                                    }
                                }

                            } //while
                            // The remaining region and school rows are written first, then the
                            // classification rows. Each write clears its list and cache after
                            // success.
                            if (regionData.Count > 0)
                            {
                                if (helper.InsertRegionToDatabase(regionData, importRegionDatatableName))
                                {
                                    regionCount += regionData.Count;
                                    ShowProcessMsg("共导入{0}个地区代码", regionCount);
                                    regionData.Clear();
                                    RegionDQDMCache.Clear();
                                }
                                else
                                {
                                    MessageBox.Show("写入数据库出现错误");
                                    return false;
                                }
                            }
                            if (schoolData.Count > 0)
                            {
                                if (helper.InsertSchoolToDatabase(schoolData, importSchoolDatatableName))
                                {
                                    schoolCount = schoolCount + schoolData.Count;
                                    ShowProcessMsg("共导入{0}个学校代码", schoolCount);
                                    schoolData.Clear();
                                    SchoolDQDMCache.Clear();
                                }
                                else
                                {
                                    MessageBox.Show("写入数据库出现错误");
                                    return false;
                                }
                            }

                            // Classification rows left at the end are written here. A failed
                            // insert fails the import.
                            if (schoolClassification.Count > 0)
                            {
                                if (helper.InsertClassInfoToDataBase(schoolClassification, schoolClassDataTableName))
                                {
                                    schoolClassification.Clear();
                                    SchoolClassDQDMCache.Clear();
                                }
                                else
                                {
                                    MessageBox.Show("写入数据库出现错误");
                                    return false;
                                }
                            }

                            if (regionClassification.Count > 0)
                            {
                                if (helper.InsertClassInfoToDataBase(regionClassification, regionClassDataTableName))
                                {
                                    regionClassification.Clear();
                                    RegionClassDQDMCache.Clear();
                                }
                                else
                                {
                                    MessageBox.Show("写入数据库出现错误");
                                    return false;
                                }
                            }
                        }
                    }

                    // Checked for the top-level package only, against the schoolCount running
                    // total, which nested packages add to by reference.
                    if (year >= 2018 && dqdm != "00")
                    {
                        // A false from here, like any false from this import, still reaches
                        // DoWork's own CodeInfo check. That check shows the message about an
                        // incomplete package before the result is tested.
                        if (zipPackagePath == this.zipPackagePath && (CodeInfo == null || CodeInfo.Year != year.ToString() || CodeInfo.SchoolCount != schoolCount))
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // This catch behaves like the one in the other overload: the exception is logged
                // with the entry name, a message is shown, and the method returns false.
                log.Error(string.Format("包文件:{0}出现错误:{1}", currentImport, ex.Message), ex);
                if (ex.Message.IndexOf("duplicate", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    MessageBox.Show(string.Format("读取到包文件:{0} \n\r但可能出现重复学校代码 \n\r错误：{1} ", currentImport, ex.Message));
                }
                else
                {
                    MessageBox.Show(string.Format("读取到包文件:{0} \n\r出现错误:{1}", currentImport, ex.Message));
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 判断文件路径是否位于指定文件夹内
        /// </summary>
        private static bool IsInsideFolder(string folder, string filePath)
        {
            // Both paths are resolved with GetFullPath, so ".." segments are removed before the
            // prefix test. A separator is appended to the folder, so C:\Temp becomes C:\Temp\ and
            // C:\Temp2\a.zip is not taken as inside it. Case is ignored.
            string baseFull = System.IO.Path.GetFullPath(folder);
            if (!baseFull.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                baseFull += System.IO.Path.DirectorySeparatorChar;
            }
            string fullPath = System.IO.Path.GetFullPath(filePath);
            return fullPath.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }
        #endregion 导入数据

        /// <summary>
        /// Builds the SQL for one changed school by testing rules in order. The first rule that
        /// calls for deletion returns only the delete statements. Otherwise, update statements are
        /// added when any compared field differs. An empty list means none of the compared fields
        /// changed.
        /// </summary>
        private List<string> CompareToChangeData(IDALCode codeDAL, ModelSchoolInfo orginalSchool, ModelSchoolInfo importSchool, DataTable schoolzxxTable, DataTable schoolimportzxxTable
                                                , string targetDatabaseName)
        {
            List<string> sql = new List<string>();

            #region 比较学校类型
            if (orginalSchool.XXLBDM != importSchool.XXLBDM)
            {
                // Any change of XXLBDM into or out of 412, 414 or 415 deletes the school's data,
                // even when the first digit stays the same.
                short[] sch = new short[] { 412, 414, 415 };
                // The first digit only separates types starting with 1 from all others. For
                // example, 111 becomes 211 gives 1 against 2 and deletes, while 312 becomes 211
                // gives 2 against 2 and goes on to the later checks.
                int firstOrgToSec = orginalSchool.XXLBDM.ToString().StartsWith("1") ? 1 : 2;
                int firstImpToSec = importSchool.XXLBDM.ToString().StartsWith("1") ? 1 : 2;
                if (firstOrgToSec != firstImpToSec || sch.Contains(orginalSchool.XXLBDM) || sch.Contains(importSchool.XXLBDM))
                {
                    sql.AddRange(codeDAL.DeleteSchoolData_DataState_VaildTip(orginalSchool.XXDM, targetDatabaseName));
                    return sql;
                }
            }
            #endregion

            #region 中心校比较
            // A school whose ZXXLB goes from 0 or 1 to 2 has its data deleted. Changes in the
            // other direction are left to the update check below.
            if (orginalSchool.ZXXLB == 0 || orginalSchool.ZXXLB == 1)
            {
                if (importSchool.ZXXLB == 2)
                {
                    sql.AddRange(codeDAL.DeleteSchoolData_DataState_VaildTip(orginalSchool.XXDM, targetDatabaseName));
                    return sql;
                }

            }
            #endregion

            #region 比较所属中心校
            // A non-empty ZXXXXDM that differs from the imported one deletes the data. An empty
            // original skips this rule, so "" becoming X is handled only by the later checks.
            if (!string.IsNullOrEmpty(orginalSchool.ZXXXXDM) && orginalSchool.ZXXXXDM != importSchool.ZXXXXDM)
            {
                sql.AddRange(codeDAL.DeleteSchoolData_DataState_VaildTip(orginalSchool.XXDM, targetDatabaseName));
                return sql;
            }
            #endregion

            #region 比较村小

            bool iszxxLBisSame = true;
            // Child lists are compared only when both sides have the same non-empty ZXXXXDM. Each
            // side's first matching zxx row is split on both the ASCII comma and the full-width
            // comma. The lists must have equal length, and every code on one side must appear on
            // the other ignoring case, so "a,b" equals "B，A". A missing row or unequal row counts
            // count as different.
            if (!string.IsNullOrEmpty(orginalSchool.ZXXXXDM) && orginalSchool.ZXXXXDM == importSchool.ZXXXXDM)
            {
                DataRow[] rows = schoolzxxTable.Select(string.Format("XXDM='{0}'", orginalSchool.XXDM));
                DataRow[] schoolzxxs = schoolimportzxxTable.Select(string.Format("XXDM='{0}'", orginalSchool.XXDM));
                if (rows != null && schoolzxxs != null && rows.Length > 0 && schoolzxxs.Length > 0 && rows.Length == schoolzxxs.Length)
                {
                    var newChildxxdms = rows[0].Get<string>("ChildXXDM").Split(',', '，');
                    var oldChildxxdms = schoolzxxs[0].Get<string>("ChildXXDM").Split(',', '，');
                    if (newChildxxdms.Length == oldChildxxdms.Length)
                    {
                        iszxxLBisSame = Array.TrueForAll(newChildxxdms, itor => oldChildxxdms.Contains(itor, StringComparer.OrdinalIgnoreCase));
                    }
                    else
                    {
                        iszxxLBisSame = false;
                    }
                }
                else
                {
                    iszxxLBisSame = false;
                } 
            }
            #endregion

            #region 其它不同信息
            // An update is produced when any listed field differs, including Ver alone. XXMC and
            // the other fields built by ManageCode are not compared, so a change only in them
            // produces no SQL.
            if (orginalSchool.CXFLDM != importSchool.CXFLDM
                || orginalSchool.LSGXDM != importSchool.LSGXDM
                || orginalSchool.DQDM != importSchool.DQDM
                || orginalSchool.DQDMAll != importSchool.DQDMAll
                || orginalSchool.JGS != importSchool.JGS
                || orginalSchool.XXLBDM != importSchool.XXLBDM
                || !iszxxLBisSame
                || orginalSchool.Ver != importSchool.Ver
               )
            {
                sql.AddRange(codeDAL.UpdateSchoolData_DataState_VaildTip(importSchool.XXDM, importSchool.DQDMAll, importSchool.LSGXDM, importSchool.XXLBDM, importSchool.CXFLDM, targetDatabaseName));
            }
            #endregion

            return sql;
        }

        #region 消息通知
        /// <summary>
        /// 消息通知
        /// </summary>
        private void ShowProcessMsg(string msgformat, params object[] args)
        {
            // Formatting happens only when arguments are given, so a message with braces and no
            // arguments is reported as written.
            if (args != null && args.Length > 0)
            {
                msgformat = string.Format(msgformat, args);
            }
            // The percentage is always 0. The message travels as the UserState of ProgressChanged.
            this.ReportProgress(0, msgformat);
        }
        #endregion 消息通知

        /// <summary>
        /// 拷贝代码包替换原有的代码包
        /// </summary>
        private bool CopyCodePackage(string codePackagePath)
        {
            try
            {
                // Every other file in the backup folder is deleted first, so after success it holds
                // only the new package. A failure is logged and reported as false.
                var backupPath = IxvoLia.Configuration.UserContext.Instance.CodePackageFolder;
                //备份点原有的代码包
                var fileAry = System.IO.Directory.GetFiles(backupPath);
                // GetFiles lists only the top-level files of the backup folder, so subfolders and
                // their contents are left in place.
                if (fileAry != null && fileAry.Length > 0)
                {
                    foreach (var item in fileAry)
                    {
                        // Paths are compared as full paths ignoring case, so a package already
                        // inside the backup folder is not deleted by this cleanup.
                        if (string.Equals(System.IO.Path.GetFullPath(item), System.IO.Path.GetFullPath(codePackagePath), StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        System.IO.File.Delete(item);
                    }
                }
                var zipName = System.IO.Path.GetFileName(codePackagePath);
                // overwrite is true because the package may have the same name as a file just
                // deleted or still locked. A package already in the folder is not copied onto
                // itself.
                if (!string.Equals(System.IO.Path.GetFullPath(codePackagePath), System.IO.Path.GetFullPath(System.IO.Path.Combine(backupPath, zipName)), StringComparison.OrdinalIgnoreCase))
                {
                    System.IO.File.Copy(codePackagePath, System.IO.Path.Combine(backupPath, zipName), true);
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("拷贝代码包到备份点出现错误", ex);
                return false;
            }
        }

        /// <summary>
        /// Handles one page of changed schools. It reads the page and both zxx tables, rebuilds the
        /// original and imported school for each row, collects SQL from CompareToChangeData, and
        /// runs it in transactions. It is called once per page by DoWork.
        /// </summary>
        private void ManageCode(string targetAccountName, string targetDatabaseName, string targetDatabase, string targetDQDM, int start, int limit)
        {
            var codeDAL = DALResolver.Instance.Resolve<IDALCode>();
            // The page is defined by start and limit. The zxx tables below are read in full for
            // targetDQDM on every call, not per page.
            DataTable differenceCode = codeDAL.GetCodeUpdateCompareDifferent(targetDatabase, compareSchoolDifference, targetDQDM, start, limit);
            if (CancellationPending)
            {
                return;
            }

            DataTable schoolzxx = codeDAL.GetCodeUpdateSchoolZXX(targetDatabase, schoolzxxTableName, targetDQDM);
            if (CancellationPending)
            {
                return;
            }

            DataTable schoolzximportxx = codeDAL.GetCodeUpdateSchoolZXX(targetDatabase, schoolImportzxxTableName, targetDQDM);
            if (CancellationPending)
            {
                return;
            }
            if (differenceCode.Rows.Count > 0)
            {
                List<string> Sql = new List<string>();
                for (int i = 0; i < differenceCode.Rows.Count; i++)
                {
                    DataRow row = differenceCode.Rows[i];
                    #region 
                    #region 老的学校信息
                    // o_ columns fill the model passed as the original school, and i_ columns fill
                    // the model passed as the imported school. Both come from the same difference
                    // row.
                    ModelSchoolInfo OrigSchoolInfo = new ModelSchoolInfo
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
                        ZXXXXDM = row.Get<string>("o_ZXXXXDM")
                    };
                    #endregion
                    #region 新的学校信息
                    ModelSchoolInfo NewSchoolInfo = new ModelSchoolInfo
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
                        ZXXXXDM = row.Get<string>("i_ZXXXXDM")
                    };
                    #endregion
                    // Progress is reported for each school with its original XXDM and XXMC.
                    // Cancellation is checked before the school's SQL is built.
                    ShowProcessMsg("处理账套【{0}】学校【{1}】【{2}】", targetAccountName, OrigSchoolInfo.XXDM, OrigSchoolInfo.XXMC);
                    if (CancellationPending)
                    {
                        return;
                    }
                    // Statements accumulate until there are 500 or more, or until the page's last
                    // row, and then run as one transaction. For example, 1200 rows that each add
                    // one statement run as transactions of 500, 500 and 200. A cancel returns
                    // before the pending statements are run.
                    Sql.AddRange(CompareToChangeData(codeDAL, OrigSchoolInfo, NewSchoolInfo, schoolzxx, schoolzximportxx, targetDatabaseName));
                    if (Sql.Count > 0 && (Sql.Count >= 500 || i == differenceCode.Rows.Count - 1))
                    {
                        //执行操作
                        if (DataBaseHelper.ExecuteTransaction(Sql, null) == false)
                        {
                            // A failed transaction shows a message and ends this page.
                            // Transactions already run for the page are not undone here.
                            MessageBox.Show("批量更新学校时出现错误");
                            return;
                        }
                        Sql.Clear();
                    }
                    #endregion
                }
            }
            else
            {
                // An empty page only reports that the account has no schools with a differing
                // version.
                ShowProcessMsg("账套【{0}】中无版本不一致学校", targetAccountName);
            }

            differenceCode = null; schoolzxx = null; schoolzximportxx = null;
        }
    }
}
