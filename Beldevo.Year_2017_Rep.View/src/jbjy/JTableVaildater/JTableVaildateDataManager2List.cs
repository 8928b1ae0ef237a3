/*
 * Pages units awaiting validation out of the data layer and hands them out in small batches
 * through the inherited Push/Pop pool. GetCount must run first: it stores the table type, fetches
 * the total and resets the read offset. GetWithJTablData pops a batch. When the pool is empty and
 * units remain, it loads the next page, pushes it in batches, fetches all their table rows in one
 * query and attaches each unit's rows before popping. The other members fetch a single unit, its
 * data or its first state.
 */
using System;
using System.Collections.Generic;

using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Code;
using Beldevo.Year_2017_Rep.DataAccess.JTable;
using Beldevo.Year_2017_Rep.DataAccess.JTableDataState;
using IxvoLia.Model;
using Beldevo.Model.Commen;
using IxvoLia.Unity;
using System.Text;
using System.Data;
using System.Collections.ObjectModel;

namespace Beldevo.Year_2017_Rep.View.jbjy.JTableVaildater
{
    public class JTableVaildateDataManager2List : ObjectSyncPool<List<JTableProcessData>>
    {
        /// <summary>
        /// Supplies the area code and database names used by GetCount, SyncData and
        /// GetWithJTablData. The parameterless constructor leaves it null.
        /// </summary>
        JTableVaildateProcesser process;
        /// <summary>
        /// Serialises Pop and page loading inside GetWithJTablData. It is static and is assigned a
        /// new object by each constructor.
        /// </summary>
        private static object locker;
        public JTableVaildateDataManager2List()
        {
            locker = new object();
            this.jTableDAL = DALResolver.Instance.Resolve<IDALJTable>();
            dataStateDAL = DALResolver.Instance.Resolve<IDALJTableDataState>();
        }

        public JTableVaildateDataManager2List(JTableVaildateProcesser process)
            : this()
        {
            this.process = process;
        }

        /// <summary>
        /// Maximum number of units requested per GetValidDW call.
        /// </summary>
        private int pageSize = 2000;
        /// <summary>
        /// Batch-size threshold. Because j is tested before it is incremented, the first batch
        /// pushed holds 11 units and later batches hold 10.
        /// </summary>
        private int JTableProcessDataListTempCount = 10;

        private int _VaildTotalCount;
        public int VaildTotalCount
        {
            get { return _VaildTotalCount; }
            set { _VaildTotalCount = value; }
        }

        /// <summary>
        /// Units fetched so far. It serves as the offset of the next page and is reset to 0 by
        /// GetCount.
        /// </summary>
        private int CurrentCount;

        IDALJTable jTableDAL;
        IDALJTableDataState dataStateDAL;
        private string jtableType;

        public void GetCount(string jtableType)
        {
            this.jtableType = jtableType;

            this.VaildTotalCount = jTableDAL.GetValidTotalCount(process.dqdm, jtableType, process.CodeDBName, process.DataDBName);

            CurrentCount = 0;
        }

        public void SyncData()
        {
            jTableDAL.SyncData();
            IDALCode dALCode = DALResolver.Instance.Resolve<IDALCode>();
            dALCode.DeleteZXXLB2SchoolData_DataState_VaildTip(process.dqdm, process.CodeDBName, process.DataDBName, "schoolinfo");
        }

        public List<JTableProcessData> GetWithJTablData()
        {
            // Once every page has been read, only the pool is drained; callers keep calling until
            // Pop yields nothing.
            if (CurrentCount >= VaildTotalCount)
            {
                lock (locker)
                {
                    return Pop();
                }
            }
            lock (locker)
            {
                var db = Pop();
                if (db == null && CurrentCount < VaildTotalCount)
                {
                    DataTable ds = jTableDAL.GetValidDW(process.dqdm, jtableType, CurrentCount, pageSize, process.CodeDBName, process.DataDBName);
                    // The offset advances by the rows actually returned, so the next page starts
                    // after them.
                    CurrentCount += ds.Rows.Count;
                    if (ds != null && ds.Rows.Count > 0)
                    {
                        List<JTableProcessData> dataList = new List<JTableProcessData>();
                        List<JTableProcessData> processDataList = new List<JTableProcessData>();

                        //按照dwdm查询数据的，因为ds第一张表是基层学校，该标可能被多次调用, 如果第一张表包含相同的数据会报错
                        StringBuilder dwdmList = new StringBuilder();
                        int i = 0;
                        int j = 0;
                        while (i < ds.Rows.Count)
                        {
                            JTableProcessData data = new JTableProcessData(ds.Rows[i]);
                            // Counts down across the run. Example: total 5000, after the first
                            // page CurrentCount is 2000, so row 0 gets 3000 and row 1 gets 2999.
                            data.CurrentNum = VaildTotalCount - CurrentCount - i;
                            // Builds a quoted, comma-separated list such as 'a','b', for the
                            // single bulk query below; the trailing comma is removed afterwards.
                            dwdmList.AppendFormat("'{0}',", data.Setting.DWDM);

                            processDataList.Add(data);
                            dataList.Add(data);
                            if (j == JTableProcessDataListTempCount)
                            {
                                j = 0;
                                Push(processDataList);
                                processDataList = new List<JTableProcessData>();
                            }

                            ++i;
                            ++j;
                        }
                        if (processDataList.Count > 0)
                        {
                            Push(processDataList);
                        }
                        dwdmList.Length--;

                        DataSet jtableData = jTableDAL.SelectJTableDataByDwdmlist(dwdmList.ToString());
                        // Starts from a copy of the template dictionary so every expected table
                        // has an entry even when the query returns none. Returned tables replace
                        // entries by name.
                        Dictionary<string, DataTable> tables = new Dictionary<string, DataTable>(CommenTableName.ValidateJTablDataTable);
                        foreach (DataTable table in jtableData.Tables)
                        {
                            tables[table.TableName] = table;
                        }
                        // One read cursor per table, starting from the template's values and
                        // shared across all units of the page.
                        Dictionary<string, int> rowIndexes = new Dictionary<string, int>(CommenTableName.ValidateJTablDataTableIndex);
                        foreach (JTableProcessData processData in dataList)
                        {
                            processData.JTableDataRows = new Dictionary<string, List<DataRow>>(CommenTableName.ValidateJTablDataRows);
                            processData.JTableDataRowsHasdate = false;
                            foreach (string tableName in CommenTableName.ValidateJTablDataTable.Keys)
                            {
                                processData.JTableDataRows[tableName] = new List<DataRow>();
                                // A merge walk: each table's rows must be ordered by column 1 (the
                                // unit code) in the same order as the page's units. A row that
                                // belongs to a later unit stops the walk for the current one.
                                while (rowIndexes[tableName] < tables[tableName].Rows.Count
                                    && tables[tableName].Rows[rowIndexes[tableName]][1].ToString() == processData.Setting.DWDM)
                                {
                                    processData.JTableDataRows[tableName].Add(tables[tableName].Rows[rowIndexes[tableName]]);
                                    processData.JTableDataRowsHasdate = true;
                                    rowIndexes[tableName] = rowIndexes[tableName] + 1;
                                }
                            }
                        }
                    }
                    // Pops again now that this page's batches have been pushed; if the page
                    // returned no rows, this can still find nothing.
                    db = Pop();
                }
                return db;
            }
        }

        public JTableProcessData Get(string dwdm, string CodeDBName, string DataDBName)
        {
            JTableProcessData data = null;
            DataTable ds = jTableDAL.GetValidDW(dwdm, CodeDBName, DataDBName);
            if (ds != null && ds.Rows.Count > 0)
            {
                // When several rows come back, the last one wins; with no rows the result is null.
                for (int i = 0; i < ds.Rows.Count; i++)
                {
                    data = new JTableProcessData(ds.Rows[i]);
                }
            }
            return data;
        }

        public DataSet Get(JTableProcessData data)
        {
            // Loads the tables listed in DataTableNames for this unit's code.
            return jTableDAL.Select(data.DataTableNames, data.Setting.DWDM);
        }

        public ModelJTableDataState GetJTableDataState(JTableProcessData data)
        {
            ObservableCollection<ModelJTableDataState> allDataStates = dataStateDAL.Select(data.Setting.DWDM);
            // Only the first state is returned, and the result is null when the unit has none.
            if (allDataStates.Count > 0) {
                return allDataStates[0];
            }
            return null;
        }
    }
}
