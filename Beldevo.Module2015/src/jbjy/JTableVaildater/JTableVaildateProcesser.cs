/*
 * A BackgroundWorker that validates every unit of each requested table type in turn. Start stores
 * the area code and types and launches the worker. For each type, DoWork asks the data manager for
 * a unit count, reports it, then runs six tasks that each pull unit items from the shared manager
 * until it returns null or cancellation is requested. Each item's dataset loses its empty tables
 * and is then validated and saved. A failure sets ValidResult to false, marks the unit's state,
 * and cancels the run when FaultToBreak is set. The tasks share GroupCurrentCount, ValidResult and
 * the manager.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Beldevo.DataAccess.JTableDataState;
using Beldevo.DataAccess;
using System.Data;
using Beldevo.Formula.ValidTipService;
using log4net;
using IxvoLia.JTableLibUnity.Model;
using System.Threading.Tasks;
using IxvoLia.Unity;
using System.Data.SqlTypes;
using Beldevo.Model;
using Beldevo.Common;

namespace Beldevo.Module2015.jbjy.JTableVaildater
{
    /// <summary>
    /// 批量表格校验进度类
    /// </summary>
    public class JTableVaildateProcesser : BackgroundWorker
    {
        #region 变量

        //并行线程数量
        int taskCount = 6;

        /// <summary>
        /// Set by Start before the worker runs; DoWork reads jtableTypes, so the worker must be
        /// launched through Start.
        /// </summary>
        internal string dqdm;
        internal string[] jtableTypes;
        private JTableVaildateDataManager dataManager;

        private int _TotalStep;
        /// <summary>
        /// 总步骤数
        /// </summary>
        public int TotalStep
        {
            get { return _TotalStep; }
            set { _TotalStep = value; }
        }

        private int _CurrentStep;
        /// <summary>
        /// 当前步骤
        /// </summary>
        public int CurrentStep
        {
            get { return _CurrentStep; }
            set { _CurrentStep = value; }
        }

        private string _CodeDBName = string.Empty;
        /// <summary>
        /// 规则库名
        /// </summary>
        public string CodeDBName
        {
            get { return _CodeDBName; }
            set { _CodeDBName = value; }
        }

        private string _DataDBName = string.Empty;
        /// <summary>
        /// 数据库名
        /// </summary>
        public string DataDBName
        {
            get { return _DataDBName; }
            set { _DataDBName = value; }
        }

        private bool? _ValidResult = null;
        /// <summary>
        /// 公式检验结果
        /// </summary>
        public bool? ValidResult
        {
            get { return _ValidResult; }
            set { _ValidResult = value; }
        }

        private bool _FaultToBreak;
        /// <summary>
        /// 出错中断检验
        /// </summary>
        public bool FaultToBreak
        {
            get { return _FaultToBreak; }
            set { _FaultToBreak = value; }
        }
        /// <summary>
        /// Resolved once in the constructor and used by every task to record a failed unit.
        /// </summary>
        private IDALJTableDataState dataStateDAL;

        /// <summary>
        /// 分组当前计数
        /// </summary>
        int GroupCurrentCount;
        #endregion

        /// <summary>
        /// The data manager receives this instance. Progress and cancellation are enabled so
        /// Vaildate can report each unit and stop on CancelAsync.
        /// </summary>
        public JTableVaildateProcesser()
        {
            this.dataStateDAL = DALResolver.Instance.Resolve<IDALJTableDataState>();
            this.dataManager = new JTableVaildateDataManager(this);
            this.WorkerReportsProgress = true;
            this.WorkerSupportsCancellation = true;
            this.DoWork += new DoWorkEventHandler(JTableVaildateProcesser_DoWork);
        }

        private void JTableVaildateProcesser_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker backgroundWorker = sender as BackgroundWorker;
            for (int i = 0; i < this.jtableTypes.Length; i++)
            {
                // Steps are 1-based: with three types, CurrentStep runs 1, 2, 3 against a
                // TotalStep of 3.
                this.CurrentStep = i + 1;
                // Reset for each type, so the CurrentNum shown per unit restarts at 1 for every
                // table type.
                this.GroupCurrentCount = 0;
                this.dataManager.GetCount(this.jtableTypes[i]);
                // The count is loaded per type; a type with no units reports nothing and starts no
                // tasks.
                if (this.dataManager.VaildTotalCount == 0)
                {
                    continue;
                }

                // The unit count travels in the ProgressPercentage slot, so handlers read it as a
                // total, not a percentage.
                backgroundWorker.ReportProgress(this.dataManager.VaildTotalCount);

                Task[] taskArray = new Task[this.taskCount];
                for (int k = 0; k < taskArray.Length; k++)
                {
                    // The worker is passed as state so each task can check CancellationPending and
                    // report progress.
                    taskArray[k] = Task.Factory.StartNew(Vaildate, sender);
                }

                // The next type starts only after every unit of this type is done. A task
                // exception surfaces here as an AggregateException and ends DoWork.
                Task.WaitAll(taskArray);
            }

            // No failure leaves ValidResult null, which becomes true; false stays false. A user
            // cancel without failures also ends as true.
            if (ValidResult == true || null == ValidResult)
            {
                ValidResult = true;
            }
        }


        /// <summary>
        /// 校验
        /// </summary>
        /// <param name="sender"></param>
        private void Vaildate(object sender)
        {
            BackgroundWorker backgroundWorker = sender as BackgroundWorker;
            JTableProcessData item = null;
            // Each task has its own validator instance.
            JTableValidate validater = new JTableValidate();

            // Reused for every item and cleared each time.
            List<string> emptyTables = new List<string>();
            while ((item = this.dataManager.Get()) != null && !backgroundWorker.CancellationPending)
            {
                this.GroupCurrentCount++;
                item.CurrentNum = this.GroupCurrentCount;
                backgroundWorker.ReportProgress(this.dataManager.VaildTotalCount, item);

                var dataSet = this.dataManager.Get(item);

                //删除数据为空的表格
                emptyTables.Clear();
                // Names are collected first and removed afterwards, because removing from Tables
                // while enumerating it throws.
                foreach (DataTable dataTable in dataSet.Tables)
                {
                    if (dataTable.Rows.Count == 0)
                    {
                        emptyTables.Add(dataTable.TableName);
                    }
                }
                foreach (var dataTableName in emptyTables)
                {
                    dataSet.Tables.Remove(dataTableName);
                }

                // A unit whose tables are all empty is neither validated nor marked as failed.
                if (dataSet.Tables.Count > 0)
                {
                    var isTrue = validater.ValidateAndSaveModelValidtipList(dataSet, item.Setting, item.ZXXCFMode + 1);
                    if (!isTrue)
                    {
                        this.ValidResult = false; //如果有一个校验失败，则整个批量表格异常，停止播报进度

                        //设置当前单位为“校验失败”
                        this.dataStateDAL.UpdateVaildInfo(item.Setting.DWDM, (short)1, (short)0, this.DataDBName);
                        // CancelAsync only sets CancellationPending; the other tasks stop at their
                        // next loop check, after finishing their current item.
                        if (this.FaultToBreak)
                        {
                            this.CancelAsync();
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 开始批量校验
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="jtableTypes"></param>
        public void Start(string dqdm, string[] jtableTypes)
        {
            // RunWorkerAsync throws InvalidOperationException if the worker is still busy.
            this.dqdm = dqdm;
            this.jtableTypes = jtableTypes;
            this.TotalStep = this.jtableTypes.Length;
            // Cleared so that a false from an earlier run does not carry over.
            this.ValidResult = null;
            this.RunWorkerAsync();
        }
    }
}
