/*
 * Hands out units to validate one at a time from a pool that is refilled in pages of up to 5000
 * rows, read through the JTable data layer. GetCount must run first: it stores the table type,
 * reads the total number of units to validate and resets the read offset. GetWithJTablData pops a
 * unit and loads a page on the caller's thread when the pool is empty. It also starts a background
 * load of the next page while the pool holds fewer than 10000 items. Each page load fetches the
 * detail rows of all its units in one batch call and gives each unit the rows whose second column
 * equals its unit code. The other Get overloads read single units, their tables and their data
 * state directly.
 */
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Code;
using Beldevo.Year_2017_Rep.DataAccess.JTable;
using Beldevo.Year_2017_Rep.DataAccess.JTableDataState;
using IxvoLia.Model;
using Beldevo.Model.Commen;
using IxvoLia.Unity;
using log4net;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Forms;
using ComboBox = System.Windows.Controls.ComboBox;
using MessageBox = System.Windows.Forms.MessageBox;
using Beldevo.Year_2017_Rep.View.fxbjy.Model;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using Beldevo.Year_2017_Rep.View.jbjy.JTableVaildater;

namespace Beldevo.Year_2017_Rep.View.jbjy.JTableVaildater
{
    public class JTableVaildateDataManager : ObjectSyncPool<JTableProcessData>
    {
        /// <summary>
        /// Supplies the region code and the code and data database names for every query; only the
        /// second constructor sets it, so the loaders need an instance built with a processor.
        /// </summary>
        JTableVaildateProcesser process;

        /// <summary>
        /// Total number of units to validate, read by GetCount; loading stops once CurrentCount
        /// reaches it.
        /// </summary>
        private int _VaildTotalCount;
        /// <summary>
        /// Offset of the next page to read, equal to the number of units already loaded into the
        /// pool; volatile because the background loader advances it while callers read it.
        /// </summary>
        private volatile int CurrentCount;
        IDALJTable jTableDAL;
        IDALJTableDataState dataStateDAL;
        /// <summary>
        /// Table type stored by GetCount and passed to every paged read.
        /// </summary>
        string jtableType;

        public JTableVaildateDataManager()
        {
            jTableDAL = DALResolver.Instance.Resolve<IDALJTable>();
            dataStateDAL = DALResolver.Instance.Resolve<IDALJTableDataState>();
        }

        public JTableVaildateDataManager(JTableVaildateProcesser process)
            : this()
        {
            this.process = process;
        }

        /// <summary>
        /// 有效性验证总个数
        /// </summary>
        public int VaildTotalCount { get { return _VaildTotalCount; } set { _VaildTotalCount = value; } }

        /// <summary>
        /// Must be called before any Get so the paged reads use this table type; setting
        /// CurrentCount back to 0 starts loading again from the first unit.
        /// </summary>
        public void GetCount(string jtableType)
        {
            this.jtableType = jtableType;
            VaildTotalCount = jTableDAL.GetValidTotalCount(process.dqdm, jtableType, process.CodeDBName, process.DataDBName);
            CurrentCount = 0;
        }

        /// <summary>
        /// Upper bound on units per page read.
        /// </summary>
        private int pageSize = 5000;
        public void SyncData()
        {
            jTableDAL.SyncData();
            IDALCode codeDAL = DALResolver.Instance.Resolve<IDALCode>();
            codeDAL.DeleteZXXLB2SchoolData_DataState_VaildTip(process.dqdm, process.CodeDBName, process.DataDBName, "schoolinfo");
        }

        /// <summary>
        /// 对本次验证过程产生的数据对象池进行处理
        /// </summary>
        /// <returns></returns>
        public JTableProcessData GetWithJTablData()
        {
            // Holds locker for the whole call, so only one consumer at a time pops or starts a
            // load; the loader then takes locker1, always after locker, which is the same order
            // Get() uses.
            lock (locker)
            {
                JTableProcessData cpd = Pop();
                while (cpd == null && CurrentCount < VaildTotalCount)
                {
                    // When no loader is running, the next page is read here so that an error
                    // reaches the caller instead of leaving it waiting.
                    if (!InitialObjectSyncPoolDataRunning)
                    {
                        // The flag is set before the call because InitialObjectSyncPoolData1 does
                        // nothing unless it is true.
                        InitialObjectSyncPoolDataRunning = true;
                        try { InitialObjectSyncPoolData1(); }
                        finally { InitialObjectSyncPoolDataRunning = false; }
                    }
                    else
                        Thread.Sleep(50);
                    cpd = Pop();
                }
                // Prefetch runs only when no load is in progress, units remain unread and the pool
                // holds fewer than 10000 items, so the caller returns at once while the next page
                // loads.
                if (!InitialObjectSyncPoolDataRunning && CurrentCount < VaildTotalCount && mObjects.Count < 10000)
                {
                    InitialObjectSyncPoolDataRunning = true;
                    //池赋值计算
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            InitialObjectSyncPoolData1();
                        }
                        catch (Exception)
                        {
                            // The page is read again by the next call to GetWithJTablData.
                        }
                        finally
                        {
                            InitialObjectSyncPoolDataRunning = false;
                        }
                    });
                }
                // Null here means every unit has already been read and the pool is empty.
                return cpd;
            }
        }

        /// <summary>
        /// Marks that a page load is in progress; it is set before each load and cleared both by
        /// the loader and by the callers' finally blocks.
        /// </summary>
        private volatile bool InitialObjectSyncPoolDataRunning = false;

        /// <summary>
        /// 初始化池
        /// </summary>
        public void InitialObjectSyncPoolData()
        {

            //初始化对象池
            lock (locker1)
            if (CurrentCount < VaildTotalCount)
            {
                // Reads up to pageSize units starting at offset CurrentCount; unlike
                // InitialObjectSyncPoolData1 this version does not check the running flag and
                // pushes each unit as soon as its rows are attached.
                using (DataTable InfoTable = jTableDAL.GetValidDW(process.dqdm, jtableType, CurrentCount, pageSize, process.CodeDBName, process.DataDBName))
                {
                    if (InfoTable != null && InfoTable.Rows.Count > 0)
                    {
                        //生成数据源
                        List<JTableProcessData> cpds = new List<JTableProcessData>();
                        StringBuilder sb = new StringBuilder();
                        for (int i = 0; i < InfoTable.Rows.Count; i++)
                        {
                            JTableProcessData cpd1 = new JTableProcessData(InfoTable.Rows[i]);
                            // Counts down the units still to go, this one included: with a total
                            // of 12000 and CurrentCount 5000, row 0 gets 7000 and row 4999 gets
                            // 2001.
                            cpd1.CurrentNum = VaildTotalCount - CurrentCount - i;
                            // Builds a quoted, comma-separated list of unit codes with single
                            // quotes doubled, e.g. codes A'1 and B give 'A''1','B', before
                            // trimming.
                            sb.AppendFormat("'{0}',", (cpd1.Setting.DWDM ?? string.Empty).Replace("'", "''"));
                            cpds.Add(cpd1);
                        }
                        // Drops the trailing comma; the row-count check above guarantees at least
                        // one entry.
                        sb.Length -= 1;
                        // Advancing the offset here makes the next page read start after these
                        // units.
                        CurrentCount += InfoTable.Rows.Count;
                        //批量取数据
                        using (DataSet jTableDataSet = jTableDAL.SelectJTableDataByDwdmlist(sb.ToString()))
                        {
                            // Starts from a copy of the expected table set, then replaces entries
                            // with the tables the batch returned, matched by table name.
                            Dictionary<string, DataTable> tableDic = new Dictionary<string, DataTable>(CommenTableName.ValidateJTablDataTable);
                            foreach (DataTable item in jTableDataSet.Tables)
                            {
                                tableDic[item.TableName] = item;
                            }
                            // Per-table cursor into the batch rows, starting from the values
                            // copied from ValidateJTablDataTableIndex; it only moves forward
                            // across all units of the page.
                            Dictionary<string, int> tableDicIndex = new Dictionary<string, int>(CommenTableName.ValidateJTablDataTableIndex);
                            foreach (JTableProcessData cpd1 in cpds)
                            {
                                cpd1.JTableDataRows = new Dictionary<string, List<DataRow>>(CommenTableName.ValidateJTablDataRows);
                                cpd1.JTableDataRowsHasdate = false;
                                foreach (string tableName in CommenTableName.ValidateJTablDataTable.Keys)
                                {
                                    cpd1.JTableDataRows[tableName] = new List<DataRow>();
                                    // Claims consecutive rows whose second column equals this
                                    // unit's code and stops at the first row that does not match,
                                    // so a unit gets its rows only when each table's rows come
                                    // grouped in the same unit order as the page.
                                    while (tableDicIndex[tableName] < tableDic[tableName].Rows.Count && tableDic[tableName].Rows[tableDicIndex[tableName]][1].ToString() == cpd1.Setting.DWDM)
                                    {
                                        cpd1.JTableDataRows[tableName].Add(tableDic[tableName].Rows[tableDicIndex[tableName]]);
                                        // Set when at least one detail row was found in any table
                                        // for this unit.
                                        cpd1.JTableDataRowsHasdate = true;
                                        tableDicIndex[tableName]++;
                                    }

                                }
                                Push(cpd1);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 初始化池
        /// </summary>
        private void InitialObjectSyncPoolData1()
        {
            // Runs only while the flag is set, which GetWithJTablData does before each call.
            if (InitialObjectSyncPoolDataRunning)
            {
                //初始化对象池
                lock (locker1)
                if (CurrentCount < VaildTotalCount)
                {
                    using (DataTable InfoTable = jTableDAL.GetValidDW(process.dqdm, jtableType, CurrentCount, pageSize, process.CodeDBName, process.DataDBName))
                    {
                        if (InfoTable != null && InfoTable.Rows.Count > 0)
                        {
                            //生成数据源
                            List<JTableProcessData> cpds = new List<JTableProcessData>();
                            StringBuilder sb = new StringBuilder();
                            for (int i = 0; i < InfoTable.Rows.Count; i++)
                            {
                                JTableProcessData cpd1 = new JTableProcessData(InfoTable.Rows[i]);
                                cpd1.CurrentNum = VaildTotalCount - CurrentCount - i;
                                sb.AppendFormat("'{0}',", (cpd1.Setting.DWDM ?? string.Empty).Replace("'", "''"));
                                cpds.Add(cpd1);
                            }
                            sb.Length -= 1;
                            CurrentCount += InfoTable.Rows.Count;
                            //批量取数据
                            using (DataSet jTableDataSet = jTableDAL.SelectJTableDataByDwdmlist(sb.ToString()))
                            {
                                Dictionary<string, DataTable> tableDic = new Dictionary<string, DataTable>(CommenTableName.ValidateJTablDataTable);
                                foreach (DataTable item in jTableDataSet.Tables)
                                {
                                    tableDic[item.TableName] = item;
                                }
                                Dictionary<string, int> tableDicIndex = new Dictionary<string, int>(CommenTableName.ValidateJTablDataTableIndex);
                                foreach (JTableProcessData cpd1 in cpds)
                                {
                                    cpd1.JTableDataRows = new Dictionary<string, List<DataRow>>(CommenTableName.ValidateJTablDataRows);
                                    cpd1.JTableDataRowsHasdate = false;
                                    foreach (string tableName in CommenTableName.ValidateJTablDataTable.Keys)
                                    {
                                        cpd1.JTableDataRows[tableName] = new List<DataRow>();
                                        while (tableDicIndex[tableName] < tableDic[tableName].Rows.Count && tableDic[tableName].Rows[tableDicIndex[tableName]][1].ToString() == cpd1.Setting.DWDM)
                                        {
                                            cpd1.JTableDataRows[tableName].Add(tableDic[tableName].Rows[tableDicIndex[tableName]]);
                                            cpd1.JTableDataRowsHasdate = true;
                                            tableDicIndex[tableName]++;
                                        }

                                    }
                                }
                                // Pushing after the whole page has been matched makes the page
                                // appear in the pool all at once rather than unit by unit.
                                foreach (JTableProcessData cpd1 in cpds)
                                {
                                    Push(cpd1);
                                }
                            }
                        }
                    }
                    // Cleared here while locker1 is still held, in addition to the callers'
                    // finally blocks.
                    InitialObjectSyncPoolDataRunning = false;
                }
            }
        }

        #region 依赖单位代码
        /// <summary>
        /// Both locks are static, so every instance of this manager shares them.
        /// </summary>
        private static object locker = new object();
        private static object locker1 = new object();

        /// <summary>
        /// Get
        /// 获得计算类，单位，
        /// 如果可以获得数据，直接返回，如果已经获得的数据已经用完，获取新数据之后再返回
        /// 如果获取过数据，然后已经没有数据可以获取
        /// </summary>
        /// <returns></returns>
        public JTableProcessData Get()
        {
            // Units loaded by this path get only their setting row, without the detail rows the
            // page loaders attach.
            lock (locker)
            {
                JTableProcessData cpd = Pop();
                // The inner lock on locker1 keeps this page load from running at the same time
                // as the other page loaders.
                lock (locker1)
                {
                    if (cpd == null && CurrentCount < VaildTotalCount)
                    {
                        DataTable InfoTable = jTableDAL.GetValidDW(process.dqdm, jtableType, CurrentCount, pageSize, process.CodeDBName, process.DataDBName);
                        if (InfoTable != null && InfoTable.Rows.Count > 0)
                        {
                            //生成数据源
                            for (int i = 0; i < InfoTable.Rows.Count; i++)
                            {
                                JTableProcessData cpd1 = new JTableProcessData(InfoTable.Rows[i]);
                                cpd1.CurrentNum = VaildTotalCount - CurrentCount - i;
                                Push(cpd1);
                            }
                            CurrentCount += InfoTable.Rows.Count;
                        }
                        cpd = Pop();
                    }
                }
                // Null when the pool is empty and every unit has been read, or when a page read
                // returned no rows.
                return cpd;
            }
        }
        /// <summary>
        /// 数据回递：数据验证规则表和错误原因表
        /// 传入单位代码、校验总数据库类别、校验数据数据库类型参数，返回整单位数据（含信息）
        /// </summary>
        /// <param name="dwdm"></param>
        /// <param name="CodeDBName"></param>
        /// <param name="DataDBName"></param>
        /// <returns></returns>
        public JTableProcessData Get(string dwdm, string CodeDBName, string DataDBName)
        {
            // Builds a unit from each returned row but keeps only the last one; null when no row
            // comes back.
            JTableProcessData cpd = null;
            DataTable InfoTable = jTableDAL.GetValidDW(dwdm, CodeDBName, DataDBName);
            if (InfoTable != null && InfoTable.Rows.Count > 0)
            {
                //生成数据源
                for (int i = 0; i < InfoTable.Rows.Count; i++)
                {
                    cpd = new JTableProcessData(InfoTable.Rows[i]);
                }
            }
            return cpd;
        }
        /// <summary>
        /// 数据回递：可修改表和不可修改表
        /// </summary>
        /// <param name="data"></param>
        /// <returns>DataSet：表名为修改表标识，值类型为DataTable</returns>
        public DataSet Get(JTableProcessData data)
        {
            // Reads only the tables named in DataTableNames, filtered by this unit's code.
            return jTableDAL.Select(data.DataTableNames, data.Setting.DWDM);
        }
        /// <summary>
        /// 数据回递：返回指定个体的数据状态（状态表）
        /// </summary>
        /// <param name="data">指定个体</param>
        /// <returns></returns>
        public ModelJTableDataState GetJTableDataState(JTableProcessData data)
        {
            ObservableCollection<ModelJTableDataState> dataStateList = dataStateDAL.Select(data.Setting.DWDM);
            // Only the first state record is used; null when the unit has none.
            if (dataStateList.Count > 0)
                return dataStateList[0];
            else
                return null;
        }
        #endregion
    }
}
