/*
 * Implements IDALJTable for SQL Server by building T-SQL text with string formatting and running
 * it through DataBaseHelper. It reads, adds and deletes a unit's rows across several tables, with
 * Add and Delete running inside the caller's transaction. It counts and pages rows of
 * jtable_data_state joined to schoolinfo or regioninfo, choosing filters by jtableType. It also
 * builds summed query batches from ModelJTableMapping objects and DBF-shaped selects. SyncData
 * opens its own connection and transaction and runs a fixed sequence of deletes and updates over
 * the tables in j12TableNames. String values placed inside quoted literals go through EscapeSql,
 * and SelectTableInfoWhereDWDM brackets its identifiers with QuoteName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using static IxvoLia.DataAccess.SqlHelper;
using IxvoLia.JTableLibUnity;
using log4net;
using IxvoLia.JTableLibUnity.Model;
using System.Data.Common;

namespace IxvoLia.DataAccess.JTable
{
    /// <summary>
    /// SQLServer数据库的SQL语法实现类
    /// </summary>
    public class SqlServerDALJTable : IDALJTable
    {
        /// <summary>
        /// 日志记录
        /// </summary>
        private static ILog log = LogManager.GetLogger(typeof(SqlServerDALJTable));

        /// <summary>
        /// 查询数据表的DataSet
        /// </summary>
        /// <param name="dataTableNames">数据表名称数组</param>
        /// <param name="dwdm">单位代码</param>
        /// <returns></returns>
        public DataSet Select(string[] dataTableNames, string dwdm)
        {
            // Builds one batch with one SELECT per table name, separated by semicolons, so
            // GetDataSet returns one result table per name in the same order.
            StringBuilder sb = new StringBuilder();

            foreach (string tableName in dataTableNames)
            {
                // EscapeSql doubles single quotes, so a dwdm of a'b is written as 'a''b'; the
                // table name is inserted as given.
                sb.AppendFormat("SELECT * FROM {0} where DWDM='{1}' ;", tableName, EscapeSql(dwdm));
            }
            DataSet ds= DataBaseHelper.GetDataSet(sb.ToString());
            // Renaming is only attempted when a DataSet with at least one table came back.
            if (ds != null && ds.Tables.Count > 0)
            {
                //表重命名
                for (int i = 0; i < dataTableNames.Length;i++ ) {
                    // Renaming is by position, so it relies on exactly one result table per entry
                    // of dataTableNames, in request order; results otherwise carry the default
                    // Table, Table1 names.
                    ds.Tables[i].TableName = dataTableNames[i];
                }
            }
            // The result tables carry the caller's table names, which Add uses later as insert
            // targets.
            return ds;
        }

        /// <summary>
        /// 将数据集添加到数据库
        /// </summary>
        /// <param name="ds">待添加的数据集，内部实体（数据表）须必选实现《IModelJTable》</param>
        /// <returns>所有行均添加成功返回true；否则返回false。</returns>
        public bool Add(DbTransaction trans, DataSet ds)
        {
            // Collects one success flag per row, so every row is attempted even after an earlier
            // one affects nothing.
            List<bool> rs = new List<bool>();
            // A DataSet with no tables returns false without touching the database; tables that
            // have no rows leave rs empty, and the method then returns true.
            if (ds.Tables.Count == 0) return false;
            for (int i = 0; i < ds.Tables.Count; i++)
            {
                for (int j = 0; j < ds.Tables[i].Rows.Count; j++)
                {
                    //RECORDID是自动增长，不能添加
                    string sql = SqlHelper.DataRowToInsertSql(ds.Tables[i].Rows[j], ds.Tables[i].TableName, new string[] { "recordid" });
                    // The insert text comes from SqlHelper.DataRowToInsertSql with recordid
                    // excluded; a row counts as added only when the statement reports at least one
                    // affected row.
                    rs.Add(DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql) > 0);
                }
            }
            // True only when no flag is false, so a single row with zero affected rows makes the
            // whole call return false, while the transaction is left for the caller to commit or
            // roll back.
            return !rs.Exists(itor => !itor);
        }

        /// <summary>
        /// Removes every row with the given DWDM from each named table in one batch.
        /// </summary>
        public bool Delete(DbTransaction trans, string[] dataTableNames,string dwdm) {
            // Builds the same one-statement-per-table batch shape as Select, using DELETE in place
            // of SELECT.
            StringBuilder sb = new StringBuilder();

            foreach (string tableName in dataTableNames)
            {
                sb.AppendFormat("delete FROM {0} where DWDM='{1}' ;", tableName, EscapeSql(dwdm));
            }
            // Returns true if any table lost at least one row. It runs inside the caller's
            // transaction.
            return DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sb.ToString())>0;
        }

        /// <summary>
        /// 查询有效单位级别共计多少个
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="jtableType">表类型代码：j-1\j-2\j-3\j-4\j-5\j-6\all\dw；dw：单位级别；all:所有表的单位；其他：特定表</param>
        /// <returns></returns>
        public int GetValidTotalCount(string dqdm, string jtableType,string codeDBName="",string dataDBName="")
        {
            // A database prefix gets a trailing dot so that Db becomes Db. and the query reads
            // Db.dbo.jtable_data_state; an empty prefix leaves the names resolved in the
            // connection's current database.
            if (!string.IsNullOrEmpty(codeDBName) && !codeDBName.EndsWith("."))
            {
                codeDBName = codeDBName + ".";
            }
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith("."))
            {
                dataDBName = dataDBName + ".";
            }
            // The code 00 is turned into an empty prefix, so LIKE '%' matches every DQDM.
            if (dqdm == "00") dqdm =string.Empty;
            // Escaping happens after the 00 check, so the comparison sees the raw value.
            dqdm = EscapeSql(dqdm);
            string sql = string.Empty;
            // Each case formats {0} as dqdm, {1} as dataDBName and {2} as codeDBName; a jtableType
            // with no case, null included, leaves sql empty.
            switch (jtableType)
            {
                case "all"://所有数据表
                    // The all case filters on the DQDM column of jtable_data_state itself with no
                    // join, while the other cases filter on the joined table's DQDM.
                    sql = string.Format("SELECT COUNT(*) FROM {1}dbo.jtable_data_state WHERE State!=3 AND  DQDM LIKE '{0}%' ", dqdm, dataDBName);
                    break;
                case "j1":
                    // The j1 and j2 cases split DWOption=0 rows joined to schoolinfo by whether
                    // XXLBDM starts with 1; every case leaves out rows whose State is 3.
                    sql = string.Format("SELECT COUNT(*) FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.schoolinfo s  ON ds.DWDM=s.XXDM  WHERE  ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;
                case "j2":
                    sql = string.Format("SELECT COUNT(*) FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.schoolinfo s  ON ds.DWDM=s.XXDM  WHERE  ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM NOT LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;
                case "j3":
                    // The j3, j4 and j5 cases differ only in levelNum (2, 1 and 0) and all require
                    // a DQDM of at most six characters on DWOption=1 rows joined to regioninfo.
                    sql = string.Format("SELECT count(*) FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE  ds.DWOption=1 AND ds.State<>3 AND r.DQDM LIKE '{0}%' AND r.levelNum=2 AND LEN(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "j4":
                    sql = string.Format("SELECT count(*) FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3  AND r.DQDM LIKE '{0}%' AND r.levelNum=1 AND LEN(r.DQDM)<=6", dqdm, dataDBName,codeDBName);
                    break;
                case "j5":
                    sql = string.Format("SELECT count(*) FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=0 AND LEN(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "jb":
                    // The jb case picks the regioninfo rows the three cases above leave out:
                    // levelNum 2 with a DQDM longer than six characters, or levelNum -1.
                    sql = string.Format("SELECT count(*) FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3  AND r.DQDM LIKE '{0}%' AND ((r.levelNum=2 AND LEN(r.DQDM)>6) OR r.levelNum=-1)", dqdm, dataDBName, codeDBName);
                    break;
                case "cf":  
                    // The cf case keeps the j1 and j2 join but limits XXLBDM to the listed codes.
                    sql = string.Format("SELECT COUNT(*) FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.schoolinfo s  ON ds.DWDM=s.XXDM  WHERE  ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND  s.XXLBDM IN (415,414,412)", dqdm, dataDBName, codeDBName);
                    break;
            }
            // Returns the single COUNT(*) value as an int.
            return DataBaseHelper.ExecuteScalar<int>(sql);
        }

        /// <summary>
        /// 查询有效单位级别,默认按照地区升序,单位升序(数据按照设计原则每个地区只有一个省厅级单位)
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="jtableType">表类型代码：j-1\j-2\j-3\j-4\j-5\j-6\all\dw；dw：单位级别；all:所有表的单位；其他：特定表</param>
        /// <param name="index">0开始的分页控件</param>
        /// <param name="pagePize">为0时，查询所有</param>
        /// <returns></returns>
        public DataTable GetValidDW(string dqdm, string jtableType,int index,int pagePize,string codeDBName="",string dataDBName="")
        {
            // Same prefix handling as GetValidTotalCount: a trailing dot is added when missing.
            if (!string.IsNullOrEmpty(codeDBName) && !codeDBName.EndsWith("."))
            {
                codeDBName = codeDBName + ".";
            }
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith("."))
            {
                dataDBName = dataDBName + ".";
            }
            string sql=string.Empty;
            // As in the count method, 00 widens the DQDM filter to every region.
            if (dqdm == "00") dqdm = string.Empty;
            dqdm = EscapeSql(dqdm);
            switch (jtableType)
            {
                case "all":
                    // The all case stacks school rows and region rows with UNION ALL; the school
                    // branch fills DQMC with an empty string and the region branch fills LSGXDM,
                    // XXLBDM and CXFLDM with 0, so both branches have the same columns, and the
                    // row number is taken over DQDM only.
                    sql = string.Format(
@" SELECT ROW_NUMBER() OVER(ORDER BY TEMP.DQDM) AS num,* FROM (
SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.LSGXDM,s.XXLBDM,s.CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%'
UNION ALL
SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM ,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND r.DQDM LIKE '{0}%'
) AS TEMP
", dqdm, dataDBName, codeDBName);
                    break;
                case "j1":
                    sql = string.Format(
                        @"SELECT ROW_NUMBER() OVER(ORDER BY ds.dqdm,ds.dwdm) AS num,ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.LSGXDM,s.XXLBDM,s.CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;
                case "j2":
                    sql = string.Format(
                       @"SELECT ROW_NUMBER() OVER(ORDER BY ds.dqdm,ds.dwdm) AS num,ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.LSGXDM,s.XXLBDM,s.CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM NOT LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;
                case "j3":
                   sql = string.Format(
                       @"SELECT ROW_NUMBER() OVER(ORDER BY ds.dqdm,ds.dwdm) AS num,ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=2 AND LEN(r.DQDM)<=6", dqdm, dataDBName,codeDBName);
                    break;
                case "j4":
                    sql = string.Format(
                        @"SELECT ROW_NUMBER() OVER(ORDER BY ds.dqdm,ds.dwdm) AS num,ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=1 AND LEN(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "j5":
                     sql = string.Format(
                        @"SELECT ROW_NUMBER() OVER(ORDER BY ds.dqdm,ds.dwdm) AS num,ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=0 AND LEN(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "jb":
                     sql = string.Format(
                        @"SELECT ROW_NUMBER() OVER(ORDER BY ds.dqdm,ds.dwdm) AS num,ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND ((r.levelNum=2 AND LEN(r.DQDM)>6) OR r.levelNum=-1)", dqdm, dataDBName, codeDBName);
                    break;
                case "cf":  
                    sql = string.Format(@"SELECT ROW_NUMBER() OVER(ORDER BY ds.dqdm,ds.dwdm) AS num,ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.LSGXDM,s.XXLBDM,s.CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM IN (415,414,412)", dqdm, dataDBName, codeDBName);
                    break;
            }
            //分页
            if (pagePize > 0)
            {
                // Wraps the query in a CTE and keeps rows with num from index+1 up to, but not
                // including, index+1+pagePize, so index acts as a zero-based row offset: index 0
                // with pagePize 20 returns num 1 to 20, and index 20 returns num 21 to 40.
                sql = string.Format("with dt as ({0}) SELECT * FROM dt WHERE dt.num>={1} AND dt.num<{2}", sql, (index + 1), (index + 1) + pagePize);
            }
            // With pagePize 0 or below, the unwrapped query runs and every matching row is
            // returned with its num.
            return DataBaseHelper.GetDataTable(sql);
           
        }

        /// <summary>
        /// 查询某个地区下的有效单位
        /// </summary>
        /// <param name="dwdm">地区下的单位</param>
        /// <returns></returns>
        public DataTable GetValidDW(string dwdm,string codeDBName="",string dataDBName="") {
            // Unlike the paged overload, this one appends .dbo. because the statements below name
            // the tables without a schema, so Db becomes Db.dbo.; with an empty prefix the names
            // resolve against the connection's defaults.
            if (!string.IsNullOrEmpty(codeDBName) && !codeDBName.EndsWith(".dbo."))
            {
                codeDBName = codeDBName + ".dbo.";
            }
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith(".dbo."))
            {
                dataDBName = dataDBName + ".dbo.";
            }
            // Only dwdm is escaped; the prefixes are inserted as given.
            dwdm = EscapeSql(dwdm);
            StringBuilder sb = new StringBuilder();
            // The school branch matches a DWOption=0 state row joined to schoolinfo by XXDM.
            sb.AppendFormat("SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.LSGXDM,s.XXLBDM,s.CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND ds.DWDM= '{0}' ", dwdm, dataDBName, codeDBName);
            // Both branches share one column list, so a DWDM can yield a school row, a region row,
            // both, or none.
            sb.Append(" UNION ALL ");
            // The region branch matches a DWOption=1 state row whose regioninfo level is at most 2
            // and whose DQDM has at most six characters.
            sb.AppendFormat("SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  ds.DWDM = '{0}' AND r.levelNum<=2 AND LEN(r.DQDM)<=6 ", dwdm, dataDBName, codeDBName);
         return DataBaseHelper.GetDataTable(sb.ToString());
        }

        /// <summary>
        /// 查询某个表的数据
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public DataTable SelectTableInfo(string strSql)
        {
            DataTable table = new DataTable();
            // Runs the caller's SQL text as given and returns whatever DataBaseHelper.GetDataTable
            // produces.
            table = DataBaseHelper.GetDataTable(strSql);
            return table;
        }

        /// <summary>
        /// 数据同步，清理单位表及规范报表的单位，修复状态表的冗余标志
        /// </summary>
        /// <returns></returns>
        public bool SyncData() {
            //记录日志
            StringBuilder sb = new StringBuilder();
            // Stays false unless every step below runs and the commit succeeds.
            bool success = false;
            int i = 0;
            //使用配置管理器释放数据库资源
            using (ConnectionBase cb=ConnectionManager.Instance.Pop()) {
                // The pooled connection may already be open, so Open is only called when it is
                // not.
                if (cb.State != ConnectionState.Open) {
                    cb.Open();
                }
                // All cleanup statements share this one transaction, so a failure in any step
                // rolls back every earlier step as well.
                using (DbTransaction trans = cb.BeginTransaction()) {
                    try
                    {
                        //jtable_data 备案记录超范围删除
                        string sql = "delete FROM jtable_data_state WHERE dwoption=0 and dwdm<>dqdm AND dwdm NOT IN(SELECT xxdm FROM schoolinfo)";
                        // Removes DWOption=0 state rows whose DWDM differs from their DQDM and no
                        // longer exists in schoolinfo; i holds the affected count, and a message
                        // is only added when it is above zero.
                        i = DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql);
                        if (i > 0) { sb.AppendFormat("delete data state has but schoolinfo don't has:{0}条", i); }
                        //validtip
                        i = 0;
                        // Applies the same schoolinfo check to validtip, again skipping rows where
                        // DWDM equals DQDM.
                        sql = "DELETE FROM validtip WHERE dwdm<>dqdm AND dwdm NOT IN(SELECT xxdm FROM schoolinfo);";
                       i = DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql);
                       if (i > 0) { sb.AppendFormat("delete validtip has but schoolinfo don't has:{0}条", i); }
                        //单位表中不存在的单位，从报表中删除
                        foreach (string tableName in j12TableNames)
                        {
                            i = 0;
                            // Each table in j12TableNames loses rows whose DWDM is absent from
                            // schoolinfo; unlike the two statements above, there is no
                            // DWDM-equals-DQDM exception here.
                            sql = string.Format("DELETE FROM {0} WHERE dwdm NOT IN (SELECT xxdm FROM schoolinfo)", tableName);
                            i = DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql);
                            if (i > 0) { sb.AppendFormat("delete {1} has but schoolinfo don't has:{0}条", i, tableName); }
                        }
                        //删除ValidTip 未记录的验证参数，形成TipInfo与ValidTip两边均有的标志
                        i = 0;
                        // This second pass runs after the state table was pruned at the start, so
                        // it checks validtip against the remaining DWOption=0 state rows whose
                        // State is not 3.
                        sql = "DELETE FROM validtip WHERE dwdm<>dqdm AND dwdm NOT IN(SELECT dwdm FROM jtable_data_state WHERE dwoption=0 and dwdm<>dqdm and State<>3);";
                        i = DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql);
                        if (i > 0) { sb.AppendFormat("delete validtip has but data state don't has:{0}条", i); }
                        foreach(string tableName in j12TableNames)
                        {
                            i = 0;
                            // Applies the same state-table check to every table in j12TableNames,
                            // so report rows survive only when their unit has a live DWOption=0
                            // state row.
                            sql = string.Format("DELETE FROM {0} WHERE dwdm NOT IN (SELECT dwdm FROM jtable_data_state WHERE dwoption=0 and dwdm<>dqdm and State<>3)",tableName);
                            i = DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql);
                            if (i > 0) { sb.AppendFormat("delete {1} has but data state don't has:{0}条",i,tableName); }
                        }
                        //标志位重复的记录：他们没有重复标志，故而导致加1,减1漏洞
                        foreach (string tableName in j12TableNames)
                        {
                            i = 0;
                            // When a table holds more than one row for the same dwdm, gjcf,
                            // zxxcfxxlb and reserved, the unit's state row is set to State=1 and
                            // DataValid=0.
                            sql = string.Format(@"UPDATE jtable_data_state SET State=1,DataValid=0 WHERE EXISTS ( SELECT DWDM FROM  {0} j WHERE j.DWDM= jtable_data_state.DWDM GROUP BY dwdm,gjcf,zxxcfxxlb,reserved  HAVING COUNT(*)>1 )", tableName);
                            i = DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql);
                            if (i > 0) { sb.AppendFormat("update jtable_data_state where  {1} has repeat record:{0}条", i,tableName); }
                        }

                        //j2_1.totalincome=0 and xxlbdm in (415,414,412)
                        i = 0;
                        // Flags DWDM values whose j2_1 row has one of the listed xxlbdm codes, has
                        // zxxcfxxlb equal to xxlbdm, and has j_sl_ncxss plus j_sl_nmxss equal to
                        // 0; only state rows with ZXXCFMode=1 are changed.
                        sql = @"UPDATE jd SET State=1,DataValid=0 from  jtable_data_state jd  WHERE EXISTS(SELECT dwdm FROM j2_1 WHERE xxlbdm IN (415,414,412) AND xxlbdm=zxxcfxxlb AND j_sl_ncxss+j_sl_nmxss=0 AND dwdm=jd.dwdm) AND  ZXXCFMode=1 ;";
                        i = DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql);
                        if (i > 0) { sb.AppendFormat("update jtable_data_state where j_sl_ncxss+j_sl_nmxss=0 has:{0}条", i); }
                        //修改单位表的同步
                        //XXLBDM、CXFL、LSGXDM
                        foreach (string tableName in j12TableNames)
                        {
                            i = 0;
                            // The first statement copies cxfldm, xxlbdm and lsgxdm from schoolinfo
                            // onto rows whose zxxcfxxlb is 0; the second does the same for rows
                            // whose zxxcfxxlb is nonzero and equal to xxlbdm, and also sets
                            // zxxcfxxlb to the new xxlbdm so the two stay equal; rows with any
                            // other zxxcfxxlb are left alone.
                            sql = string.Format(@"UPDATE j SET j.cxfldm= s.cxfldm,j.xxlbdm=s.xxlbdm,j.lsgxdm=s.lsgxdm from {0} j INNER JOIN schoolinfo s ON j.dwdm = s.xxdm  WHERE zxxcfxxlb=0 AND (j.cxfldm<>s.cxfldm OR j.xxlbdm<>s.xxlbdm OR j.lsgxdm<>s.lsgxdm);UPDATE  j SET j.cxfldm= s.cxfldm,j.xxlbdm=s.xxlbdm,j.lsgxdm=s.lsgxdm,zxxcfxxlb=s.xxlbdm from {0} j INNER JOIN schoolinfo s ON j.dwdm = s.xxdm WHERE (zxxcfxxlb<>0 AND zxxcfxxlb=j.xxlbdm) AND (j.cxfldm<>s.cxfldm OR j.xxlbdm<>s.xxlbdm OR j.lsgxdm<>s.lsgxdm);", tableName);

                            i = DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql);
                            if (i > 0) { sb.AppendFormat("update  {1} with schoolinfo property has record:{0}条", i, tableName); }
                        }
                        //j1_1,j2_1:J_SL_JGS
                        i = 0;
                        // Refreshes j_sl_jgs from schoolinfo.jgs in j1_1 and j2_1, using the same
                        // zxxcfxxlb row selection as the attribute sync above.
                        sql = @"UPDATE  j  SET j.j_sl_jgs= s.jgs from j1_1 j INNER JOIN schoolinfo s ON j.dwdm = s.xxdm WHERE ( zxxcfxxlb=0 OR (zxxcfxxlb<>0 AND zxxcfxxlb=j.xxlbdm)) AND (j.j_sl_jgs<>s.jgs);UPDATE  j  SET j.j_sl_jgs= s.jgs from j2_1 j INNER JOIN schoolinfo s ON j.dwdm = s.xxdm WHERE ( zxxcfxxlb=0 OR (zxxcfxxlb<>0 AND zxxcfxxlb=j.xxlbdm)) AND (j.j_sl_jgs<>s.jgs);";
                        i = DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql);
                        if (i > 0) { sb.AppendFormat("update with schoolinfo property jgs has record:{0}条", i); }
                        // Commit is reached only after every statement has run without an
                        // exception.
                        trans.Commit();
                        success = true;
                    }
                    catch (Exception e)
                    {
                        // Any exception undoes the whole sync, logs the error, and leaves success
                        // false.
                        trans.Rollback();
                        log.Error(e.Message, e);
                    }
                }
            }
            // The collected messages are logged after the connection is released, and they are
            // written even after a rollback, when they describe changes that were undone.
            if (sb.Length > 0)
            {
              log.Info(sb.ToString());
            }
            return success;
        }


        public DataTable SelectTableInfoWhereDWDM(string database, string tableName, string dwdm)
        {
            StringBuilder sb = new StringBuilder();
            // The database name is used twice: escaped inside the db_id literal and bracketed as
            // an identifier, so a]b becomes [a]]b]; the table is bracketed as well and the schema
            // is fixed to dbo; when db_id finds no such database, the SELECT does not run.
            sb.AppendFormat("if db_id('{0}') is not null SELECT * FROM {1}.dbo.{2} WHERE DWDM='{3}';", EscapeSql(database), QuoteName(database), QuoteName(tableName), EscapeSql(dwdm));
            DataTable tempTable = DataBaseHelper.GetDataTable(sb.ToString());
            // The returned table is named with the raw tableName, not the bracketed one.
            tempTable.TableName = tableName;
            return tempTable;
        }


        /// <summary>
        /// 根据 JTableMpping来查询数据
        /// </summary>
        /// <param name="dqdms"></param>
        /// <param name="xxdms"></param>
        /// <param name="xxlbdms"></param>
        /// <param name="lsgxdms"></param>
        /// <param name="wanzhongleiContains">万种类是否包含其他种类数据</param>
        /// <param name="mappings"></param>
        /// <returns></returns>
        public DataSet GetJTableByMapping(string[] dqdms, string[] xxdms, short[] xxlbdms, short[] lsgxdms,bool wanzhongleiContains,ModelJTableMapping[] mappings)
        {
            // exp is the column prefix j.; the FROM clause trims the dot to get the table alias j.
            string exp = "j.";
            string agg = "sum";
            StringBuilder sb = new StringBuilder();
            // Each mapping adds one SELECT statement to the batch, so the result tables line up
            // with mappings by index.
            foreach (ModelJTableMapping mapping in mappings)
            {
                //select
                List<ModelJTableMappingItem> items = mapping.Items;
                StringBuilder selectSB = new StringBuilder();
                for (int i = 0; i < items.Count; i++)
                {
                    ModelJTableMappingItem item = items[i];
                    // Data cells are summed and other columns take max, while Disable and
                    // UIReadOnly items are left out; a data cell named c becomes sum(j.c) as c,
                    // with a trailing comma.
                    if (item.IsDataCell)//明细数据列加和
                    {
                        selectSB.AppendFormat("{1}({2}{0}) as {0},", item.DataColumnName, agg, exp);
                    }
                    else if (item.DataOption != ReadWriteOptions.Disable && item.DataOption != ReadWriteOptions.UIReadOnly)//非数据列，按照max取值
                    {
                        selectSB.AppendFormat("max({1}{0}) as {0},", item.DataColumnName, exp);
                    }
                }
                // Removes the trailing comma. If no item is a data cell or an allowed non-data
                // column, Length is already 0 and this throws, so every mapping needs at least
                // one selected column (each table mapping has its readonly unit columns).
                selectSB.Length = selectSB.Length - 1;
                // There is no GROUP BY, so each statement collapses all matching rows into one
                // aggregate row.
                sb.Append("select ");
                sb.Append(selectSB.ToString());
                //from
                sb.AppendFormat(" from {0} {1} ", mapping.DataTableName, exp.Trim(new char[]{'.'}));
                //join 
                sb.Append(" join jtable_data_state s on j.dwdm=s.dwdm ");
                //where
                List<string> whereList = new List<string>();
                // A null or empty dqdms, or one that contains 00, adds no region filter; otherwise
                // each code becomes a prefix match, so {11, 12} gives ((j.dqdm like '11%') or
                // (j.dqdm like '12%')).
                if (dqdms != null && dqdms.Length > 0 && dqdms != null && dqdms.Length > 0 && !dqdms.Contains("00"))
                {
                    List<string> innerwhereList = new List<string>();
                    foreach (string dqdm in dqdms)
                    {
                        innerwhereList.Add(string.Format(" (j.dqdm like '{0}%') ", EscapeSql(dqdm)));
                    }
                    whereList.Add(string.Format(" ({0}) ", string.Join(" or ", innerwhereList)));
                }
                // Unit codes are matched exactly and joined with or.
                if (xxdms != null && xxdms.Length > 0)
                {
                    List<string> innerwhereList = new List<string>();
                    foreach (string dwdm in xxdms)
                    {
                        innerwhereList.Add(string.Format(" (j.dwdm = '{0}') ", EscapeSql(dwdm)));
                    }
                    whereList.Add(string.Format(" ({0}) ", string.Join(" or ", innerwhereList)));
                }
                if (lsgxdms != null && lsgxdms.Length > 0)
                {
                    // The short values are written into the IN list as numbers, so they need no
                    // quoting.
                    whereList.Add(string.Format(" j.lsgxdm in ({0})", string.Join(",", lsgxdms)));
                }
                if (xxlbdms != null && xxlbdms.Length > 0)
                {
                    List<string> innerwhereList=new List<string>();
                    foreach (short xxlb in xxlbdms)
                    {
                        //普惠性学前教育，“单服务”所有机构要算进去
                        if (xxlb == 411 || xxlb == 413 || xxlb == 61)
                        {
                            if (wanzhongleiContains)
                            {
                                innerwhereList.Add(string.Format(" (j.xxlbdm={0} or j.zxxcfxxlb={0} )", xxlb));
                            }
                            else
                            {
                                innerwhereList.Add(string.Format(" (j.xxlbdm={0} )", xxlb));
                            }
                        }
                        else
                        {
                            // Every other code also requires zxxcfxxlb to be 0 or equal to xxlbdm.
                            innerwhereList.Add(string.Format(" (j.xxlbdm={0} and (zxxcfxxlb=0 or ( zxxcfxxlb>0 and zxxcfxxlb=xxlbdm)) )", xxlb));
                        }
                    }
                    whereList.Add(string.Format("({0})", string.Join(" or ", innerwhereList)));
                }
                else
                {
                    // With no xxlbdms given, that zxxcfxxlb rule is applied to every row.
                    whereList.Add(" (zxxcfxxlb=0 or ( zxxcfxxlb>0 and zxxcfxxlb=xxlbdm)) ");
                }
                if (whereList.Count > 0)
                {
                    // whereList always holds at least the xxlbdm condition, so a WHERE clause is
                    // always written; the separate groups are combined with and.
                    sb.AppendFormat(" where {0}", string.Join(" and ", whereList));
                }
                sb.Append(";");
            }
            DataSet result = DataBaseHelper.GetDataSet(sb.ToString());
            for (int i = 0; i < result.Tables.Count; i++)
            {
                // Renaming by index relies on one result table per mapping, in order.
                result.Tables[i].TableName = mappings[i].DataTableName;
            }
            return result;
        }




        /// <summary>
        /// 查询dbf表
        /// </summary>
        /// <param name="dqdm">地区代码，如果是其他表该字段无效</param>
        /// <param name="dbfTableName">Dbf单表名称，用于区分单表</param>
        /// <param name="mapping">某个DBF文件对应的mapping</param>
        /// <returns></returns>
        public DataTable GetDBFTable(string dqdm,string dbfTableName, ModelJTableMapping mapping)
        {
            // As elsewhere, 00 becomes an empty prefix so the LIKE filter matches every region.
            if (dqdm == "00") dqdm = string.Empty;
            dqdm = EscapeSql(dqdm);
            //对于DBF的单表，查询的时候有filter
            List<ModelJTableMappingItem> filteredItems = mapping.Items.FindAll(e => !(e.DBFDB.EndsWith("_a") || e.DBFDB.EndsWith("_b") || e.DBFDB.EndsWith("_c") || e.DBFDB.EndsWith("_d") || e.DBFDB.EndsWith("_e") || e.DBFDB.EndsWith("_f")) || e.DBFDB == dbfTableName);
            //每个对应关系
            List<string> coulmnList = new List<string>();
            // filteredItems keeps items whose DBFDB does not end in _a to _f, plus the suffixed
            // items whose DBFDB equals dbfTableName, so each single DBF table gets the shared
            // columns and its own columns only.
            for (int i = 0; i < filteredItems.Count; i++)
            {
                ModelJTableMappingItem item = filteredItems[i];
                switch (item.DataOption)
                {
                    //读、写、读写
                    case ReadWriteOptions.ReadOnly:
                    case ReadWriteOptions.UNVisiable:
                    case ReadWriteOptions.ReadWrite:
                        // For columns that FenColumnConfigHelper.IsFenColumn reports, the value is
                        // divided by 100.0, giving a decimal result: a stored 12345 comes out as
                        // 123.45.
                        if(FenColumnConfigHelper.IsFenColumn(item.DataColumnName,mapping.DataTableName)){
                            coulmnList.Add(string.Format(" {2}.{0}/100.0 as {1} ", item.DataColumnName, item.DBFColumn,dbfTableName));
                        }
                        else{
                            coulmnList.Add(string.Format(" {2}.{0} as {1} ", item.DataColumnName, item.DBFColumn,dbfTableName));
                        }
                        break;
                    case ReadWriteOptions.Disable:
                        // Disable items still produce their DBF column, filled with the constant
                        // 0; options not listed produce no column.
                        coulmnList.Add(string.Format(" 0 as {1} ", item.DataColumnName, item.DBFColumn));
                        break;
                    default:
                        break;
                }
            }
            StringBuilder sql = new StringBuilder();
            // Mappings whose Sign starts with j1 or j2 join schoolinfo and take xxmc as dwmc; all
            // others join regioninfo and take dqmc.
            if (mapping.Sign.StartsWith("j1")||mapping.Sign.StartsWith("j2"))
            {
                sql.Append("select s.xxmc as dwmc,");
                //按照dqdm和dwdm排序
                sql.Append(string.Join(",", coulmnList));
                // The data table is aliased as dbfTableName, which is the same alias the column
                // expressions above refer to, and rows are ordered by region, school code, then
                // lsgxdm.
                sql.AppendFormat(" from {0} as {3} join schoolinfo s on {3}.dwdm=s.xxdm where {3}.dqdm like '{1}%' order by s.dqdm asc, s.xxdm asc, s.lsgxdm asc", mapping.DataTableName, dqdm,mapping.DataTableName,dbfTableName);
            }
            else
            {
                sql.Append("select s.dqmc as dwmc,");
                //按照dqdm和dwdm排序
                sql.Append(string.Join(",", coulmnList));
                // The region branch orders by region code only.
                sql.AppendFormat(" from {0} as {2} join regioninfo s on {2}.dwdm=s.dqdm where {2}.dqdm like '{1}%' order by s.dqdm asc", mapping.DataTableName, dqdm,dbfTableName);
            }
            string sqlstring = sql.ToString();
            return DataBaseHelper.GetDataTable(sqlstring);
        }

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Null passes through as null, and each single quote is doubled, so a'b becomes a''b
            // for use inside a quoted literal.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 将名称作为SQL Server分隔标识符引用
        /// </summary>
        private static string QuoteName(string name)
        {
            // Doubles each closing bracket and wraps the result in brackets, so a]b becomes [a]]b]
            // and null becomes [].
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// j1和j2的主表
        /// </summary>
        static string[] j12TableNames = new string[] { "j1_1", "j1_2", "j1_2f1", "j1_2f2", "j1_3", "j1_3f1", "j1_3f2", "j1_4", "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4" };
    }
}
