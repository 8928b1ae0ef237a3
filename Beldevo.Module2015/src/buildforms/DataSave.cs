/*
 * Base class for saving generated report data. It holds a list of pending insert statements, a
 * table-name dictionary and a flag for summary rows. Its save methods report success and do
 * nothing else unless a derived class overrides them.
 */
using System.Collections.Generic;
using System.Windows;
using System.Data;
using System.Data.SqlClient;
using System.Management;
using log4net;
using Beldevo.DataAccess;
using Beldevo.Model;
using Beldevo.Configuration;

namespace Beldevo.Module2015.buildforms
{
    public class DataSave
    {
        protected static ILog log = LogManager.GetLogger(typeof(DataSave));
        protected bool summaryMode = false;//是否生成合计行
        protected int SqlCount = 1700;
        protected int SqlLength = 77000;
        protected int tablenum = 220;
        /// <summary>
        /// 插入语句
        /// </summary>
        //Queue 是先进先出的所以改为List，所有生成的sql插入语句都会紧接着显示
        protected List<string> lstInsertSql;
        protected Dictionary<string, string> Table;
        public DataSave()
        {
            // SqlCount and tablenum are only initial capacities; both collections can still grow
            // past them.
            lstInsertSql = new List<string>(SqlCount);
            Table = new Dictionary<string, string>(tablenum);
        }

        
        public void SetSummaryMode()
        {
            // Nothing here clears the flag, so summary mode stays on for the rest of the object's
            // lifetime.
            this.summaryMode = true;
        }
        /// <summary>
        /// 因为有批量保存功能所以需要在更新完所有数据后强行保存
        /// </summary>
        public virtual bool finishSave()
        {
            return true;
        }
        public virtual bool DataTableSave(Dictionary<string, DataTable> dtdic, int znum, int znumf = 0)
        {
            return true;
        }
    }
}
