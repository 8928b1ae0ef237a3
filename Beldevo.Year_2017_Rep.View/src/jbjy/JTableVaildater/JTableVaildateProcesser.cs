/*
 * Runs batch validation of unit report data on a BackgroundWorker thread. Start records the region
 * code and table types, sizes the worker pool and calls RunWorkerAsync. The DoWork handler picked
 * in the constructor then walks each table type in order, asks JTableVaildateDataManager for that
 * group's unit count, and starts parallel tasks that pull units from the manager until it returns
 * null. In the full run each task validates a unit, can re-split its data first, writes the unit's
 * status through IDALJTableDataState and lowers the shared ValidResult on failure. Progress goes
 * out through ReportProgress, and FaultToBreak turns a failure into a cancellation request that
 * each task checks before taking its next unit.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Threading.Tasks;
using log4net;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.JTable;
using Beldevo.Year_2017_Rep.DataAccess.JTableDataState;
using Beldevo.Year_2017_Rep.DataAccess.sjcs;
using IxvoLia.Formula.ValidTipService;
using Beldevo.Year_2017_Rep.FormulaService;
using IxvoLia.JTableLib;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model;
using Beldevo.Model.Commen;
using Beldevo.Year_2017_Rep.View.jblr;
using WindowsInfo = IxvoLia.Common.WindowsInfo;

namespace Beldevo.Year_2017_Rep.View.jbjy.JTableVaildater
{
    /// <summary>
    /// 校验主进程
    /// </summary>
    public class JTableVaildateProcesser : BackgroundWorker
    {
        /// <summary>
        /// Holds the most recently started processor, so that Start can request cancellation of the
        /// previous run before this instance takes its place.
        /// </summary>
        private static JTableVaildateProcesser _self;

        private static ILog log = LogManager.GetLogger(typeof(JTableVaildateProcesser));

        internal string dqdm;

        /// <summary>
        /// Set by Start before the worker runs; the DoWork handlers process these types one group
        /// at a time, in array order.
        /// </summary>
        internal string[] jtableTypes;

        /// <summary>
        /// Built with this processor; it supplies each group's unit count and the shared queue of
        /// units that the tasks drain.
        /// </summary>
        private JTableVaildateDataManager dataManager;

        private IDALJTableDataState dataStateDAL;

        private IDalJTableData JTableData;

        /// <summary>
        /// The spliter and jtableDataAchieve are created only when Start sees ReSplit, and only the
        /// ReSplit branches use them.
        /// </summary>
        private JTableAutoSpliter spliter;

        private IDALsjcs IDALsjcs;

        private DataBaseDataAchieve jtableDataAchieve;

        /// <summary>
        /// Start overwrites this before each run: 1 when ReSplit is set, otherwise four times the
        /// CPU core count with a floor of 6.
        /// </summary>
        private int taskCount = 6;

        #region BackgroundWorker Properties
        /// <summary>
        /// 重分段
        /// </summary>
        private bool _ReSplit;

        /// <summary>
        /// Read by Start to choose the task count and table types, and read again by every task, so
        /// it must be set before Start is called.
        /// </summary>
        public bool ReSplit
        {
            get { return _ReSplit; }
            set { _ReSplit = value; }
        }

        private int _TotalStep;

        /// <summary>
        /// Set by Start from the number of table types passed in.
        /// </summary>
        public int TotalStep
        {
            get { return _TotalStep; }
            set { _TotalStep = value; }
        }

        private int _CurrentStep;

        /// <summary>
        /// 1-based position of the group being processed; for the second of three table types it is
        /// 2.
        /// </summary>
        public int CurrentStep
        {
            get { return _CurrentStep; }
            set { _CurrentStep = value; }
        }

        public string CurrentJtableType { get; set; }

        private string _CodeDBName = string.Empty;

        /// <summary>
        /// When empty, Start falls back to SqlHelper.DBDataName.
        /// </summary>
        public string CodeDBName
        {
            get { return _CodeDBName; }
            set { _CodeDBName = value; }
        }

        private string _DataDBName = string.Empty;

        /// <summary>
        /// Falls back to SqlHelper.DBDataName in Start; every unit status update is written against
        /// this database.
        /// </summary>
        public string DataDBName
        {
            get { return _DataDBName; }
            set { _DataDBName = value; }
        }

        private bool? _ValidResult = null;

        /// <summary>
        /// Start resets it to null. Tasks only ever assign false, so concurrent writes agree, and
        /// after all groups finish any value other than false becomes true.
        /// </summary>
        public bool? ValidResult
        {
            get { return _ValidResult; }
            set { _ValidResult = value; }
        }

        //预审报告的功能，中断选项
        private bool _FaultToBreak;

        /// <summary>
        /// Tasks check CancellationPending only at the top of their loop, so units already in
        /// progress still finish after CancelAsync.
        /// </summary>
        public bool FaultToBreak
        {
            get { return _FaultToBreak; }
            set { _FaultToBreak = value; }
        }

        private ConcurrentBag<JTableSetting> _JTableStateHasnoJB;

        /// <summary>
        /// Collects the settings of units that have a data state but no base-table rows; a
        /// concurrent bag because several tasks add to it at once.
        /// </summary>
        public ConcurrentBag<JTableSetting> JTableStateHasnoJB
        {
            get { return _JTableStateHasnoJB; }
            set { _JTableStateHasnoJB = value; }
        }

        /// <summary>
        /// Count of units taken in the current group. It is reset per group, incremented by every
        /// task, and supplies CurrentNum and the progress throttle.
        /// </summary>
        private int GroupCurrentCount;

        #endregion

        /// <summary>
        /// Resolves the data-access services, enables progress and cancellation, and binds exactly
        /// one DoWork handler; the TempCheck flag fixes which one for the life of this instance.
        /// </summary>
        public JTableVaildateProcesser(bool TempCheck = false)
        {
            dataStateDAL = DALResolver.Instance.Resolve<IDALJTableDataState>();
            JTableData = DALResolver.Instance.Resolve<IDalJTableData>();
            JTableStateHasnoJB = new ConcurrentBag<JTableSetting>();
            IDALsjcs = DALResolver.Instance.Resolve<IDALsjcs>();
            this.WorkerReportsProgress = true;
            this.WorkerSupportsCancellation = true;
            dataManager = new JTableVaildateDataManager(this);
            if (TempCheck)
            {
                this.DoWork += new DoWorkEventHandler(JTableVaildateProcesserTempCheck_DoWork);
            }
            else
            {
                this.DoWork += new DoWorkEventHandler(JTableVaildateProcesser_DoWork);
            }
        }

        private void JTableVaildateProcesserTempCheck_DoWork(object sender, DoWorkEventArgs e)
        {
            Beldevo.Year_2017_Rep.FormulaService.FormulaService.ValidateTempCheckDatas.Instance.ModelModelValidtipList.Clear();//只跑临时表体检，清掉之前的结果
            var bw = sender as BackgroundWorker;
            for (int i = 0; i < jtableTypes.Length; i++)
            {
                CurrentJtableType = jtableTypes[i];
                CurrentStep = i + 1;
                GroupCurrentCount = 0;
                // GetCount leaves the group's unit total in VaildTotalCount, which the skip check,
                // progress reports and throttle all read.
                dataManager.GetCount(jtableTypes[i]);
                if (dataManager.VaildTotalCount == 0) //若表无数据则跳过，否则会视为集中校验无错误
                {
                    continue;
                }
                // A null user state marks the start of a group, unlike per-unit reports that pass
                // a JTableProcessData; the group total travels in the percent argument.
                bw.ReportProgress(dataManager.VaildTotalCount, null);
                // The shared pool has to be filled before any task starts pulling from it.
                dataManager.InitialObjectSyncPoolData();
                // Each task receives the worker as its state object, so it can report progress and
                // poll for cancellation.
                var tasks = new Task[taskCount];
                for (int j = 0; j < tasks.Length; j++)
                {
                    tasks[j] = Task.Factory.StartNew(VaildateTempCheckWithJTablData, sender);
                }
                // Waiting here keeps groups from overlapping, which the GroupCurrentCount reset at
                // the top of the loop depends on.
                Task.WaitAll(tasks);
            }
            log.Debug("结束集中校验");
            // Nothing on the temp-check path assigns false, so this run always ends with
            // ValidResult true.
            if (this.ValidResult != false)
            {
                this.ValidResult = true;
            }
        }

        private void JTableVaildateProcesser_DoWork(object sender, DoWorkEventArgs e)
        {
            var bw = sender as BackgroundWorker;
            log.Debug("开始整理数据");
            // Runs once before any group, and only on the full-validation path.
            dataManager.SyncData();
            log.Debug("开始集中校验");
            for (int i = 0; i < jtableTypes.Length; i++)
            {
                CurrentJtableType = jtableTypes[i];
                CurrentStep = i + 1;
                GroupCurrentCount = 0;
                dataManager.GetCount(jtableTypes[i]);
                if (dataManager.VaildTotalCount == 0) //若表无数据则跳过，否则会视为集中校验无错误
                {
                    continue;
                }
                bw.ReportProgress(dataManager.VaildTotalCount, null);
                dataManager.InitialObjectSyncPoolData();
                var tasks = new Task[taskCount];
                for (int j = 0; j < tasks.Length; j++)
                {
                    // The comparison path is taken only when the settings file exists and a
                    // previous-year database name is set that is neither empty nor the "无上年账套"
                    // marker; otherwise tasks validate the prepared rows. The condition is
                    // evaluated again for each task.
                    if (setting_jbdbyy.Instance.Havesetting_jbdbyyFile
                        && JTableDataCompar2014.Instance.comparSetting != null
                        && !string.IsNullOrEmpty(JTableDataCompar2014.Instance.comparSetting.LastDataBase)
                        && JTableDataCompar2014.Instance.comparSetting.LastDataBase != "无上年账套")
                    {
                        tasks[j] = Task.Factory.StartNew(Vaildate, sender);
                    }
                    else
                    {
                        tasks[j] = Task.Factory.StartNew(VaildateWithJTablData, sender);
                    }
                }
                Task.WaitAll(tasks);
            }
            log.Debug("结束集中校验");
            if (this.ValidResult != false)
            {
                this.ValidResult = true;
            }
        }

        /// <summary>
        /// Temp-check worker loop: it runs ValidateTempCheck on each unit's prepared rows and uses
        /// the outcome only to decide whether to cancel. It writes no unit status.
        /// </summary>
        private void VaildateTempCheckWithJTablData(object sender)
        {
            var bw = sender as BackgroundWorker;

            JTableProcessData jTableProcessData = null;
            JTableValidate jTableValidate = new JTableValidate();
            var enterprice = new List<string>();
            // GetWithJTablData is the same shared queue that VaildateWithJTablData drains; null
            // ends this task.
            while ((jTableProcessData = dataManager.GetWithJTablData()) != null)
            {
                if (bw.CancellationPending)
                    break;

                this.GroupCurrentCount++;
                jTableProcessData.CurrentNum = this.GroupCurrentCount;
                // Throttles reports to every hundredth unit plus the last; with a total of 250,
                // reports go out at 100, 200 and 250.
                if (dataManager.VaildTotalCount == jTableProcessData.CurrentNum || jTableProcessData.CurrentNum % 100 == 0)
                {
                    bw.ReportProgress(dataManager.VaildTotalCount, jTableProcessData);
                }

                bool tempCheckResult = true;
                // A unit without rows is treated as passing on this path.
                if (jTableProcessData.JTableDataRowsHasdate)
                {
                    tempCheckResult = jTableValidate.ValidateTempCheck(jTableProcessData.JTableDataRows, jTableProcessData.Setting,
                                jTableProcessData.ZXXCFMode + 1);
                }
                // A failure here only requests cancellation; ValidResult and the stored status
                // stay as they are.
                if (!tempCheckResult && this.FaultToBreak)
                {
                    CancelAsync();

                }
            }
        }

        /// <summary>
        /// Full-validation worker loop over prepared row sets. It can re-split units first,
        /// validates and saves tips, applies the X-suffix rule, and then writes each unit's status.
        /// </summary>
        private void VaildateWithJTablData(object sender)
        {

            var bw = sender as BackgroundWorker;

            JTableProcessData jTableProcessData = null;
            JTableValidate jTableValidate = new JTableValidate();
            var enterprice = new List<string>();
            while ((jTableProcessData = dataManager.GetWithJTablData()) != null)
            {
                if (bw.CancellationPending)
                    break;

                this.GroupCurrentCount++;
                jTableProcessData.CurrentNum = this.GroupCurrentCount;
                if (dataManager.VaildTotalCount == jTableProcessData.CurrentNum || jTableProcessData.CurrentNum % 100 == 0)
                {
                    bw.ReportProgress(dataManager.VaildTotalCount, jTableProcessData);
                }

                if (jTableProcessData.JTableDataRowsHasdate)
                {
                    // This local shadows the ValidResult property and holds only the split
                    // outcome; this.ValidResult below is the shared run flag.
                    bool ValidResult = true;
                    bool tipResult;
                    if (ReSplit)
                    {
                        // With ReSplit every unit is reported, in addition to the throttled report
                        // above.
                        bw.ReportProgress(dataManager.VaildTotalCount, jTableProcessData);
                        // Only the two one-row-to-many modes are re-split. Any other unit is
                        // skipped by continue: it is not validated, gets no status update and does
                        // not count as a failure.
                        if (jTableProcessData.ZXXCFMode != (int) JtableReSplitWay.OneRowToManyTabelDBGridSource &&
                            jTableProcessData.ZXXCFMode != (int) JtableReSplitWay.OneRowToManyTabelExcelSource)
                        {
                            continue;
                        }
                        // A null data state means no split happens, and validation goes ahead on
                        // the unit's original rows.
                        var jaderSource = dataManager.GetJTableDataState(jTableProcessData);
                        if (jaderSource != null)
                        {
                            try
                            {
                                // The unit's dataset is loaded, split in place, and its six tables
                                // are saved back before the row map is rebuilt from it.
                                var jbdataset = dataManager.Get(jTableProcessData);
                                ValidResult = spliter.Split(jTableProcessData.Setting, jaderSource, jbdataset);
                                jtableDataAchieve.Save(jaderSource,
                                    new string[] {"j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4"}, jbdataset);

                                // Rebuilds the row map from the split dataset: a copy of the
                                // template dictionary, a fresh empty list for every key of
                                // ValidateJTablDataTable, then each table's rows under its name. A
                                // table name that is not a key throws in the indexer and lands in
                                // the catch below.
                                jTableProcessData.JTableDataRows = new Dictionary<string, List<DataRow>>(
                                    CommenTableName.ValidateJTablDataRows);
                                foreach (
                                    string tableName in CommenTableName.ValidateJTablDataTable.Keys)
                                {
                                    jTableProcessData.JTableDataRows[tableName] =
                                        new List<DataRow>();
                                }

                                foreach (DataTable table in jbdataset.Tables)
                                {
                                    foreach (DataRow row in table.Rows)
                                    {
                                        jTableProcessData.JTableDataRows[table.TableName].Add(row);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any failure in loading, splitting, saving or rebuilding marks
                                // the unit failed, but validation below still runs on whatever
                                // JTableDataRows holds at that point.
                                log.Error(ex.Message, ex);
                                ValidResult = false;
                            }
                        }
                    }
                    {
                        //检验出来的消息都写入sql,不需要再次遍历。
                        tipResult = jTableValidate.ValidateAndSaveModelValidtipList(
                            jTableProcessData.JTableDataRows, jTableProcessData.Setting,
                            jTableProcessData.ZXXCFMode + 1);
                        //释放内存
                        jTableProcessData.JTableDataRows.Clear();
                        // Nothing after this reads the rows, so the unit's row data can be
                        // collected while other units are processed.
                        jTableProcessData.JTableDataRows = null;
                        //有数据的单位代码带X的数据，对于集中校验错误单位的状态值改为1
                        tipResult = ValidateEndsWithX(jTableProcessData, tipResult);
                        //单位校验结果记录
                        if (!tipResult || !ValidResult)
                        {
                            // One failing unit is enough to make the whole run end with
                            // ValidResult false.
                            this.ValidResult = false;
                            //且状态置为1
                            dataStateDAL.UpdateVaildInfo(jTableProcessData.Setting.DWDM,
                                (short)DataJTableStateConst.VaildAfterImport_正在数据校验, (short)0, DataDBName);
                            if (this.FaultToBreak)
                            {
                                CancelAsync();
                            }
                        }
                        else if (ValidResult && jTableProcessData.Setting.State == (int)DataJTableStateConst.NomalFatherState_原始父状态)
                        {
                            // Only units whose state equals the original parent state are marked
                            // completed; other passing units keep their stored status.
                            dataStateDAL.UpdateVaildInfo(jTableProcessData.Setting.DWDM,
                                (short)DataJTableStateConst.VaildCompleted_校验完成, (short)1, DataDBName);
                        }
                    }
                }
                else
                {
                    // A unit with no rows counts as a failure and is also recorded in
                    // JTableStateHasnoJB.
                    JTableStateHasnoJB.Add(jTableProcessData.Setting);
                    this.ValidResult = false;
                    //且状态置为1
                    dataStateDAL.UpdateVaildInfo(jTableProcessData.Setting.DWDM,
                        (short)DataJTableStateConst.VaildAfterImport_正在数据校验, (short)0, DataDBName);
                    if (this.FaultToBreak)
                    {
                        CancelAsync();
                    }
                    log.Info("单位代码：" + jTableProcessData.Setting.DWDM + " 地区代码：" +
                               jTableProcessData.Setting.DQDM
                               + " 有数据状态，无基表数据");
                }
            }
        }

        /// <summary>
        /// Comparison worker loop: it loads each unit's dataset itself, drops empty tables, can
        /// re-split, and validates against the previous-year data when GetLastSql finds it. It then
        /// applies the same status rules as VaildateWithJTablData.
        /// </summary>
        private void Vaildate(object sender)
        {
            var bw = sender as BackgroundWorker;

            JTableProcessData jTableProcessData = null;
            JTableValidate jTableValidate = new JTableValidate();
            var enterprice = new List<string>();
            // Get() is a separate queue from GetWithJTablData; the unit's tables are loaded just
            // below through Get(jTableProcessData).
            while ((jTableProcessData = dataManager.Get()) != null)
            {
                if (bw.CancellationPending)
                    break;

                this.GroupCurrentCount++;
                jTableProcessData.CurrentNum = this.GroupCurrentCount;
                // Unlike the other loops, this one reports progress for every unit.
                bw.ReportProgress(dataManager.VaildTotalCount, jTableProcessData);
                //单位级校验
                DataSet jbdataset = dataManager.Get(jTableProcessData);
                // Names are collected first because removing from Tables while enumerating it
                // throws; the list is reused across units.
                enterprice.Clear();
                //判断表是否有数据
                foreach (DataTable dt in jbdataset.Tables)
                {
                    if (dt.Rows.Count == 0)
                    {
                        enterprice.Add(dt.TableName);
                    }
                }
                foreach (string dt in enterprice)
                {
                    jbdataset.Tables.Remove(dt);
                }
                // When every table is empty, the unit falls through to the no-data branch.
                if (jbdataset.Tables.Count > 0)
                {
                    bool ValidResult = true;
                    {
                        if (ReSplit)
                        {
                            if (jTableProcessData.ZXXCFMode != (int) JtableReSplitWay.OneRowToManyTabelDBGridSource &&
                                jTableProcessData.ZXXCFMode !=
                                (int) JtableReSplitWay.OneRowToManyTabelExcelSource)
                            {
                                // As in VaildateWithJTablData, a unit in any other mode is skipped
                                // with no validation and no status change.
                                continue;
                            }
                            var jaderSource = dataManager.GetJTableDataState(jTableProcessData);
                            if (jaderSource != null)
                            {
                                try
                                {
                                    // The split rewrites jbdataset in place, so the validation
                                    // below sees the split data.
                                    ValidResult = spliter.Split(jTableProcessData.Setting, jaderSource, jbdataset);
                                    jtableDataAchieve.Save(jaderSource,
                                        new string[] {"j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4"}, jbdataset);
                                }
                                catch (Exception ex)
                                {
                                    log.Error(ex.Message, ex);
                                    ValidResult = false;
                                }
                            }
                        }
                       
                            {
                                // Holds the validation outcome. It stays separate from the local
                                // ValidResult, which holds only the split outcome.
                                bool v_461 = false;
                                DataSet lastdataset = null;
                                {
                                    //获取对比条件名
                                    lastdataset =
                                        setting_jbdbyy.Instance.GetLastSql(jbdataset.Tables[0].TableName,
                                            jTableProcessData.Setting.DWDM, jTableProcessData.Setting.XXLBDM, JTableDataCompar2014.Instance.comparSetting);
                                }
                                // A null result means no previous-year data is available, and the
                                // unit is validated on its own.
                                if (lastdataset != null)
                                {
                                    {
                                        v_461 = jTableValidate.ValidateAndSaveModelValidtipList(jbdataset, lastdataset, jTableProcessData.Setting, jTableProcessData.ZXXCFMode + 1);
                                    }
                                }
                                else
                                {
                                    v_461 = jTableValidate.ValidateAndSaveModelValidtipList(jbdataset, jTableProcessData.Setting, jTableProcessData.ZXXCFMode + 1);
                                }
                                {
                                    //单位校验结果记录
                                    v_461 = ValidateEndsWithX(jTableProcessData, v_461);
                                    // Same decision as VaildateWithJTablData: either flag false
                                    // fails the unit, resets its status to 0 and can cancel the
                                    // run.
                                    if (!v_461 || !ValidResult)
                                    {
                                        this.ValidResult = false;
                                        //且状态置为1
                                        dataStateDAL.UpdateVaildInfo(jTableProcessData.Setting.DWDM,
                                            (short)DataJTableStateConst.VaildAfterImport_正在数据校验, (short)0, DataDBName);
                                        if (this.FaultToBreak)
                                        {
                                            CancelAsync();
                                        }
                                    }
                                    else if (ValidResult && jTableProcessData.Setting.State == (int)DataJTableStateConst.NomalFatherState_原始父状态)
                                    {
                                        dataStateDAL.UpdateVaildInfo(jTableProcessData.Setting.DWDM,
                                            (short)DataJTableStateConst.VaildCompleted_校验完成, (short)1, DataDBName);
                                    }
                                }
                            }
                    }
                }
                else
                {
                    // Reached when all of the unit's tables were empty; handled the same way as a
                    // unit with no rows.
                    JTableStateHasnoJB.Add(jTableProcessData.Setting);
                    this.ValidResult = false;
                    //且状态置为1
                    dataStateDAL.UpdateVaildInfo(jTableProcessData.Setting.DWDM,
                        (short)DataJTableStateConst.VaildAfterImport_正在数据校验, (short)0, DataDBName);
                    if (this.FaultToBreak)
                    {
                        CancelAsync();
                    }
                    log.Info("单位代码：" + jTableProcessData.Setting.DWDM + " 地区代码：" + jTableProcessData.Setting.DQDM
                               + " 有数据状态，无基表数据");
                }

            }
        }

        /// <summary>
        /// 有数据的单位代码带X的数据，对于集中校验错误单位的状态值改为1
        /// </summary>
        /// <param name="jTableProcessData"></param>
        /// <param name="ValidResult"></param>
        /// <returns></returns>
        private bool ValidateEndsWithX(JTableProcessData jTableProcessData, bool ValidResult)
        {
            // This can only turn a pass into a failure. For a passing unit "12345x", the
            // case-insensitive suffix test matches, and if J1_3f1AndJ1_2f1HaveData returns true
            // the result becomes false. The database check runs only for passing units ending in
            // X.
            if (ValidResult && jTableProcessData.Setting.DWDM.EndsWith("X", StringComparison.CurrentCultureIgnoreCase) &&
                JTableData.J1_3f1AndJ1_2f1HaveData(jTableProcessData.Setting.DWDM))
            {
                ValidResult = false;
            }
            return ValidResult;
        }

        /// <summary>
        /// Configures and launches a run; ReSplit, FaultToBreak and the database names must be set
        /// before calling it.
        /// </summary>
        public void Start(string dqdm, string[] jtableTypes)
        {
            if (_self != null)
            {
                // Only requests cancellation; the earlier worker stops at its tasks' next loop
                // check while this one starts.
                _self.CancelAsync();
            }
            _self = this;

            this.dqdm = dqdm;
            this.jtableTypes = jtableTypes;
            TotalStep = this.jtableTypes.Length;
            // Cleared so that a result from an earlier run is not read as this run's outcome.
            ValidResult = null;

            if (string.IsNullOrEmpty(CodeDBName))
            {
                CodeDBName = SqlHelper.DBDataName;
            }

            if (string.IsNullOrEmpty(DataDBName))
            {
                DataDBName = SqlHelper.DBDataName;
            }
            if (ReSplit)
            {
                //多线程会出拼表错位错表的问题。
                taskCount = 1;
                spliter = new JTableAutoSpliter();
                jtableDataAchieve = new DataBaseDataAchieve();
                // With ReSplit the given types are replaced, so only the "cf" group is processed.
                this.jtableTypes = new string[] { "cf" };
            }
            else
            {
                //校验并发数为CPU核数*4，至少6个。
                taskCount = Math.Max(WindowsInfo.CPUCoreCount * 4, 6);
            }
            // RunWorkerAsync throws InvalidOperationException if this instance is still busy, so
            // Start must not be called again on a running instance.
            RunWorkerAsync();
        }

    }
}
