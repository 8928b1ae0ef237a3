/*
 * Feeds records awaiting validation to callers from a synchronized pool, fetching them page by
 * page through the JTable data access layer. GetCount must run first: it stores the table type,
 * asks the data layer for the total count using the processor's dqdm and database names, and
 * resets the fetch offset. When the pool yields null while records remain, each parameterless Get
 * loads the next page of up to 500 rows into the pool and pops again. The other Get overloads
 * query a single unit's record, or the tables of a given record, directly without the pool.
 */
using System.Linq;
using Beldevo.DataAccess.JTable;
using IxvoLia.Unity;
using Beldevo.Common;
using System.Data;
using Beldevo.JTableLib;
using Beldevo.Model;
namespace Beldevo.Module2015.jbjy.JTableVaildater
{
    /// <summary>
    /// 对象池的实现类
    /// </summary>
    public class JTableVaildateDataManager : ObjectSyncPool<JTableProcessData>
    {
        /// <summary>
        /// Supplies dqdm and database names to the count and paging queries; only the constructor
        /// taking a processor sets it.
        /// </summary>
        JTableVaildateProcesser process;
        
        /// <summary>
        /// 初始化方法
        /// </summary>
        public JTableVaildateDataManager()
        {
            locker = new object();
            jTableDAL = DataAccess.DALResolver.Instance.Resolve<IDALJTable>();
        }
     
        /// <summary>
        /// 较为方便的初始方法，每次初始化池子的时候，传入审核处理器
        /// </summary>
        /// <param name="process"></param>
        public JTableVaildateDataManager(JTableVaildateProcesser process)
            :this()
        {
            this.process = process;
        }

        object locker;
        int _VaildTotalCount;

        /// <summary>
        /// 审核档案数据量
        /// </summary>
        public int VaildTotalCount
        {
            get { return _VaildTotalCount; }
            set { _VaildTotalCount = value; }
        }

        /// <summary>
        /// Offset of the next page, which is the number of rows fetched since the last GetCount.
        /// </summary>
        int CurrentCount = 0;

        IDALJTable jTableDAL;
        string jtableType;

        /// <summary>
        /// JTable类型
        /// </summary>
        /// <param name="jtableType"></param>
        public void GetCount(string jtableType)
        {
            this.jtableType = jtableType;
            VaildTotalCount = jTableDAL.GetValidTotalCount(process.dqdm, jtableType, process.CodeDBName, process.DataDBName);
            CurrentCount = 0;
        }

        int pageSize = 500;

        /// <summary>
        /// 获取下一份档案
        /// </summary>
        /// <returns></returns>
        public JTableProcessData Get()
        {
            lock (locker)
            {
                JTableProcessData res = Pop();

                lock (locker)
                {
                    if (res == null && CurrentCount < VaildTotalCount)
                    {
                        //CurrentCount为当前已获取档案数目
                        DataTable dataTable = jTableDAL.GetValidDW(process.dqdm, jtableType, CurrentCount, pageSize, process.CodeDBName, process.DataDBName);

                        // If the page comes back empty, CurrentCount does not advance and the
                        // second Pop result is returned, which may be null.
                        if (dataTable != null && dataTable.Rows.Count > 0)
                        {
                            for (int i = 0; i < dataTable.Rows.Count; i++)
                            {
                                // CurrentNum counts down from the total: with 1200 records and
                                // CurrentCount 500, row 0 gets 700 and row 2 gets 698.
                                JTableProcessData data = new JTableProcessData(dataTable.Rows[i]);

                                //总数 - 当前数 - 行号
                                data.CurrentNum = VaildTotalCount - CurrentCount - i;
                                Push(data);
                            }

                            CurrentCount += dataTable.Rows.Count;
                        }
                        res = Pop();
                    }
                }
                return res;
           
            }
        }

        /// <summary>
        /// 获取一份案卷
        /// </summary>
        /// <returns></returns>
        public JTableProcessData Get(string dwdm, string CodeDBName, string DataDBName)
        {
            JTableProcessData res = null;

            DataTable dataTable = jTableDAL.GetValidDW(dwdm, CodeDBName, DataDBName);

            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    // Each row overwrites res, so the last row of the result is returned, or null
                    // when there are no rows.
                    res = new JTableProcessData(dataTable.Rows[i]);
                }
            }
            return res;

        }

        /// <summary>
        /// 通过processData获取相应的jTable
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public DataSet Get(JTableProcessData data)
        {
            return jTableDAL.Select(data.DataTableNames, data.Setting.DWDM);
        }
    }
}
