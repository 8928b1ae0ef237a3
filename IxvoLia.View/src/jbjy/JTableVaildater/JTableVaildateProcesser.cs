/*
 * A BackgroundWorker that validates every unit of a region for each requested table type. Start
 * records the region and types, fills in the database names and picks a task count. It also
 * cancels the previously started processor and then runs the work. DoWork first syncs the data,
 * then for each type loads the count, reports it and runs the tasks until the shared data manager
 * is empty. Each task loads a unit's tables, drops empty ones, optionally re-splits, and validates
 * and saves tips. Failures set ValidResult to false, update the unit's data state and, if
 * FaultToBreak is set, cancel the run.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Threading.Tasks;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.JTableDataState;
using IxvoLia.JTableLib;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Model;
using IxvoLia.Unity;
using IxvoLia.View.jblr;
using log4net;
using IxvoLia.Common;
using IxvoLia.Formula.ValidTipService;

namespace IxvoLia.View.jbjy.JTableVaildater
{
    public class JTableVaildateProcesser : BackgroundWorker
    {
        private static ILog log = LogManager.GetLogger(typeof(JTableVaildateProcesser));
        /// <summary>
        /// The most recently started processor; Start cancels it before taking its place.
        /// </summary>
        private static JTableVaildateProcesser _self;

        internal string dqdm;
        internal string[] jtableTypes;
        /// <summary>
        /// Replaced in Start before any task is created.
        /// </summary>
        int taskCount = 6;
        JTableVaildateDataManager dataManager;

        JTableAutoSpliter spliter;
        DataBaseDataAchieve jtableDataAchieve;

        public bool ReSplit { get; set; }

        public int TotalStep { get { return _TotalStep; } set { _TotalStep = value; } }
        public int CurrentStep { get { return _CurrentStep; } set { _CurrentStep = value; } }
        public string CodeDBName
        {
            get { return _CodeDBName; }
            set { _CodeDBName = value; }
        }

        public string DataDBName
        {
            get { return _DataDBName; }
            set { _DataDBName = value; }
        }

        /// <summary>
        /// Null while running, false once any unit fails, and true at the end when none failed.
        /// </summary>
        public bool? ValidResult
        {
            get { return _ValidResult; }
            set { _ValidResult = value; }
        }

        /// <summary>
        /// When set, the first failing unit requests cancellation of the whole run.
        /// </summary>
        public bool FaultToBreak
        {
            get { return _FaultToBreak; }
            set { _FaultToBreak = value; }
        }

        /// <summary>
        /// Units that have a data state but no table rows; a concurrent bag because several tasks
        /// add at once.
        /// </summary>
        public ConcurrentBag<JTableSetting> JTableStateHasnoJB
        {
            get { return _JTableStateHasnoJB; }
            set { _JTableStateHasnoJB = value; }
        }

        IDALJTableDataState dataStateDAL;    

        public JTableVaildateProcesser()
            : base()
        {
            dataStateDAL = DALResolver.Instance.Resolve<IDALJTableDataState>();
            JTableStateHasnoJB = new ConcurrentBag<JTableSetting>();
            dataManager = new JTableVaildateDataManager(this);
            // ReportProgress and CancelAsync throw InvalidOperationException unless these two
            // flags are enabled.
            this.WorkerReportsProgress = true;
            this.WorkerSupportsCancellation = true;
            this.DoWork += new System.ComponentModel.DoWorkEventHandler(JTableVaildateProcesser_DoWork);
        }

        void JTableVaildateProcesser_DoWork(object sender, DoWorkEventArgs e)
        {
            var processer = sender as BackgroundWorker;
            log.Debug("开始整理数据");
            dataManager.SyncData();

            log.Debug("开始集中校验");

            for (int i = 0; i < jtableTypes.Length; i++)
            {
                CurrentStep = i + 1;
                // Items are numbered from one within each table type for progress display.
                GroupCurrentCount = 0;
                dataManager.GetCount(jtableTypes[i]);

                // 表格无数据校验
                if (dataManager.VaildTotalCount == 0)
                {
                    continue;
                }

                // Null user state tells the window that a new type has started and carries the
                // type's total.
                processer.ReportProgress(dataManager.VaildTotalCount, null);

                Task[] tasks = new Task[taskCount];
                for (int j = 0; j < tasks.Length; j++)
                {
                    // Each task receives the worker so it can report progress and see
                    // cancellation.
                    tasks[j] = Task.Factory.StartNew(Vaildate, sender);
                }

                // Waiting is required before the next type, because GetCount resets the type and
                // offset shared by all tasks.
                Task.WaitAll(tasks);
            }

            log.Debug("结束集中校验");
            // A run with no failure ends as true, while an earlier false is kept.
            if (ValidResult != false)
            {
                ValidResult = true;
            }
        }

        void Vaildate(object sender)
        {
            var process = sender as BackgroundWorker;
            JTableProcessData data = null;
            // Each task uses its own JTableValidate instance.
            JTableValidate validate = new JTableValidate();

            List<string> removeKey = new List<string>();

            while ((data = dataManager.Get()) != null
                && !process.CancellationPending)
            {
                GroupCurrentCount++;

                data.CurrentNum = GroupCurrentCount;
                process.ReportProgress(dataManager.VaildTotalCount, data);

                DataSet dataSet = dataManager.Get(data);
                removeKey.Clear();
                foreach (DataTable table in dataSet.Tables)
                {
                    if (table.Rows.Count == 0)
                    {
                        removeKey.Add(table.TableName);
                    }
                }

                foreach (string key in removeKey)
                {
                    dataSet.Tables.Remove(key);
                }

                // Units whose tables are all empty go to the else branch and are recorded as
                // failures.
                if (dataSet.Tables.Count > 0)
                {
                    bool spervalue = true;
                    if (ReSplit)
                    {
                        #region 区划分员

                        // In re-split mode only split modes 1 and 2 are handled; other units are
                        // skipped without validation.
                        if (data.ZXXCFMode != 1 && data.ZXXCFMode != 2)
                        {
                            continue;
                        }

                        Model.ModelJTableDataState state = dataManager.GetJTableDataState(data);

                        if (state != null)
                        {
                            try
                            {
                                // A split or save exception is logged and counted as a failed
                                // split, and validation still runs afterwards.
                                spervalue = spliter.Split(data.Setting, state, dataSet);
                                jtableDataAchieve.Save(state, new string[] { "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4" }, dataSet);
                            }
                            catch (Exception err)
                            {
                                log.Error(err.Message, err);
                                spervalue = false;
                            }
                        }
                        #endregion
                    }                    

                    // The validation call is evaluated first, so tips are always saved, and either
                    // a failed validation or a failed split marks the unit.
                    if (!validate.ValidateAndSaveModelValidtipList(dataSet, data.Setting, data.ZXXCFMode + 1) || !spervalue)
                    {
                        ValidResult = false;
                        dataStateDAL.UpdateVaildInfo(data.Setting.DWDM, 1, 0, DataDBName);
                        if (FaultToBreak)
                        {
                            // This sets CancellationPending, which every task checks before taking
                            // its next item.
                            this.CancelAsync();
                        }
                    }
                }
                else
                {
                    JTableStateHasnoJB.Add(data.Setting);

                    ValidResult = false;
                    dataStateDAL.UpdateVaildInfo(data.Setting.DWDM, 1, 0, DataDBName);
                    if (FaultToBreak)
                    {
                        this.CancelAsync();
                    }
                    log.Info("单位代码：" + data.Setting.DWDM + " 地区代码：" + data.Setting.DQDM + " 有数据状态，无基表数据");
                }
            }
        }

        /// <summary>
        /// Must be called once per instance, as RunWorkerAsync throws if the worker is already
        /// busy.
        /// </summary>
        public void Start(string dqdm, string[] jtableTypes)
        {
            if (_self != null)
            {
                _self.CancelAsync();
            }
            _self = this;

            this.dqdm = dqdm;
            this.jtableTypes = jtableTypes;
            TotalStep = this.jtableTypes.Length;
            ValidResult = null;

            // Both database names fall back to SqlHelper.DBDataName when not set.
            if (string.IsNullOrEmpty(CodeDBName))
            {
                CodeDBName = SqlHelper.DBDataName;
            }

            if (string.IsNullOrEmpty(DataDBName))
            {
                DataDBName = SqlHelper.DBDataName;
            }

            // Re-split mode uses a single task and validates only the "cf" type, creating the
            // splitter and saver used by Vaildate.
            if (ReSplit)
            {
                taskCount = 1;
                #region 创建根据F7分表的基础数据
                spliter = new JTableAutoSpliter();
                jtableDataAchieve = new DataBaseDataAchieve();
                this.jtableTypes = new string[] { "cf" };
                #endregion
            }
            else
            {
                // Four tasks per core, with at least six; 4 cores give 16 tasks and 1 core gives
                // 6.
                taskCount = Math.Max(WindowsInfo.CPUCoreCount * 4, 6);
            }
            RunWorkerAsync();
        }

        /// <summary>
        /// Shared by all tasks of the current type and reset to zero in DoWork before each type.
        /// </summary>
        private int GroupCurrentCount;

        #region Private Fields

        private string _CodeDBName = string.Empty;
        private string _DataDBName = string.Empty;
        private bool? _ValidResult;
        private bool _FaultToBreak;
        private int _TotalStep;
        private int _CurrentStep;
        private ConcurrentBag<JTableSetting> _JTableStateHasnoJB;

        #endregion
    }
}
