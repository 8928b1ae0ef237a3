/*
 * Feeds validation work items to the processor's tasks a page at a time. GetCount fixes the table
 * type, loads the total and resets the offset. Get then pops items from the inherited pool and,
 * when the pool is empty, fetches the next page of up to 500 units using the processor's region
 * and database names. The other Get overloads and GetJTableDataState load a single unit by code, a
 * unit's data set and its data state. The paging members read the processor's fields, so they need
 * the constructor that takes it.
 */
using System;
using System.Data;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.JTable;
using IxvoLia.DataAccess.JTableDataState;
using IxvoLia.DataAccess.Code;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;

namespace IxvoLia.View.jbjy.JTableVaildater
{
    public class JTableVaildateDataManager : ObjectSyncPool<JTableProcessData>
    {
        JTableVaildateProcesser process;
        private Object locker;
        private int _VaildTotalCount;
        private int CurrentCount;

        IDALJTable jTableDAL;
        IDALJTableDataState dataStateDAL;

        string jtableType;
        /// <summary>
        /// Number of units fetched from the DAL per refill.
        /// </summary>
        int pageSize = 500;

        public JTableVaildateDataManager():base()
        {
            locker = new Object();
            jTableDAL = DALResolver.Instance.Resolve<IDALJTable>();
            dataStateDAL = DALResolver.Instance.Resolve<IDALJTableDataState>();
        }

        public JTableVaildateDataManager(JTableVaildateProcesser process)
            : this()
        {
            this.process = process;
        }

        public int VaildTotalCount
        {
            get { return _VaildTotalCount; }
            set { _VaildTotalCount = value; }
        }

        /// <summary>
        /// Must be called for each table type before Get, because it resets the offset that paging
        /// reads.
        /// </summary>
        public void GetCount(string jtableType)
        {
            this.jtableType = jtableType;
            VaildTotalCount = jTableDAL.GetValidTotalCount(process.dqdm, jtableType, process.CodeDBName, process.DataDBName);
            CurrentCount = 0;
        }

        public void SyncData()
        {
            jTableDAL.SyncData();
            DALResolver.Instance.Resolve<IDALCode>().DeleteZXXLB2SchoolData_DataState_VaildTip(process.dqdm, process.CodeDBName, process.DataDBName, "schoolinfo");
        }

        /// <summary>
        /// Popping and refilling both happen under the lock, so only one task fetches a page while
        /// the others wait and then pop from the refilled pool.
        /// </summary>
        public JTableProcessData Get()
        {
            lock (locker)
            {
                var data = Pop();
                lock (locker)
                {
                    if (data == null && CurrentCount < VaildTotalCount)
                    {
                        DataTable dt = jTableDAL.GetValidDW(process.dqdm, jtableType, CurrentCount, pageSize, process.CodeDBName, process.DataDBName);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                JTableProcessData item = new JTableProcessData(dt.Rows[i]);
                                // Items are numbered downwards; with a total of 1200 and offset
                                // 500, rows 0 and 1 get 700 and 699. The processor overwrites this
                                // number before reporting.
                                item.CurrentNum = VaildTotalCount - CurrentCount - i;
                                Push(item);
                            }

                            // If a page returns no rows the offset does not move, and the final
                            // Pop alone decides the result.
                            CurrentCount += dt.Rows.Count;
                        }
                        data = Pop();
                    }

                }
                return data;
            }
        }

        /// <summary>
        /// When several rows match, the item built from the last row is returned; with none, the
        /// result is null.
        /// </summary>
        public JTableProcessData Get(string dwdm, string CodeDBName, string DataDBName)
        {
            JTableProcessData data = null;
            DataTable dt = jTableDAL.GetValidDW(dwdm, CodeDBName, DataDBName);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    data = new JTableProcessData(dt.Rows[i]);
                }
            }

            return data;
        }

        /// <summary>
        /// Loads the unit's tables by the item's table names and unit code.
        /// </summary>
        public DataSet Get(JTableProcessData data)
        {
            return jTableDAL.Select(data.DataTableNames, data.Setting.DWDM);
        }

        /// <summary>
        /// Returns the first data state found for the unit, or null when there is none.
        /// </summary>
        public Model.ModelJTableDataState GetJTableDataState(JTableProcessData data)
        {
            var list = dataStateDAL.Select(data.Setting.DWDM);
            if (list.Count > 0)
            {
                return list[0];
            }
            return null;
        }
    }
}
