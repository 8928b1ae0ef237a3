/*
 * Reads, writes and checks the J-table report data in MySQL by composing SQL text with string
 * formatting and passing it to SqlHelper.DataBaseHelper. Many reads put one SELECT per table into
 * a single semicolon-separated batch and then rename the returned DataSet tables by position, so
 * the name array and the statement order must stay in step. String values go through
 * EscapeSqlValue before being placed inside quotes, while table names, column names, database
 * prefixes and numeric codes are inserted as they arrive. Units are listed through
 * jtable_data_state, joined to schoolinfo when DWOption is 0 and to regioninfo when DWOption is 1.
 * Delete and Add run on a transaction supplied by the caller, SyncData opens its own connection
 * and transaction, and every other method runs its statements through the helper without a
 * transaction argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Beldevo.Year_2020_Rep.DataAccess.JTableDataState;
using System.Data;
using System.Data.Common;
using Beldevo.Model.Commen;
using System.Data.OleDb;
using IxvoLia.JTableLibUnity;
using JTableLibUnity = IxvoLia.JTableLibUnity;
using IxvoLia.DataAccess;

namespace Beldevo.Year_2020_Rep.DataAccess.JTable
{
    /// <summary>
    /// Keeps no per-instance state: the only fields are the static logger and the static table-name
    /// list used by SyncData, so each call rebuilds its SQL from its arguments alone.
    /// </summary>
    public class MySqlDALJTable : IDALJTable
    {
        /// <summary>
        /// Used only by SyncData, to log a caught exception and the summary of changed row counts
        /// it gathered.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(MySqlDALJTable));

        /// <summary>
        /// Returns every row of each named table for one unit, one DataTable per name. Example:
        /// names { "j1_1", "j1_2" } and dwdm "X" send "SELECT * FROM j1_1 where DWDM='X' ;SELECT *
        /// FROM j1_2 where DWDM='X' ;" as one batch, and the two results are then named j1_1 and
        /// j1_2.
        /// </summary>
        public DataSet Select(string[] dataTableNames, string dwdm)
        {
            StringBuilder SbSql = new StringBuilder();
            foreach (var item in dataTableNames)
            {
                SbSql.AppendFormat("SELECT * FROM {0} where DWDM='{1}' ;", item, EscapeSqlValue(dwdm));
            }

            var ds = SqlHelper.DataBaseHelper.GetDataSet(SbSql.ToString());
            // The renaming pairs result i with name i, so it assumes the batch returned one table
            // for every name, in the same order; a result with fewer tables than names makes
            // Tables[i] throw.
            if (ds != null && ds.Tables.Count > 0)
            {
                for (int i = 0; i < dataTableNames.Length; i++)
                {
                    ds.Tables[i].TableName = dataTableNames[i];
                }
            }
            return ds;
        }

        public DataSet SelectJTableDataByDwdmlist(string dwdmlist)
        {
            // The table list is the key set of CommenTableName.ValidateJTablDataRows; the same
            // array drives both the SQL and the renaming below, so the two stay aligned whatever
            // order the keys come in.
            var dataTableNames = CommenTableName.ValidateJTablDataRows.Keys.ToArray();
            StringBuilder SbSql = new StringBuilder();
            foreach (var item in dataTableNames)
            {
                // BuildSqlInList turns the comma-separated code list into quoted, escaped
                // literals, e.g. "A01, 'B02'" becomes 'A01','B02'; ORDER BY DWDM keeps each unit's
                // rows together in every table.
                SbSql.AppendFormat("SELECT * FROM {0} where DWDM in({1}) ORDER BY DWDM;", item, BuildSqlInList(dwdmlist));
            }

            var ds = SqlHelper.DataBaseHelper.GetDataSet(SbSql.ToString());
            if (ds != null && ds.Tables.Count > 0)
            {
                for (int i = 0; i < dataTableNames.Length; i++)
                {
                    ds.Tables[i].TableName = dataTableNames[i];
                }
            }
            return ds;
        }

        /// <summary>
        /// Removes one unit's rows from each named table in a single batch on the caller's
        /// transaction; nothing is committed or rolled back here.
        /// </summary>
        public bool Delete(DbTransaction trans, string[] dataTableNames, string dwdm)
        {
            StringBuilder SbSql = new StringBuilder();
            foreach (var item in dataTableNames)
            {
                SbSql.AppendFormat("delete FROM {0} where DWDM='{1}' ;", item, EscapeSqlValue(dwdm));
            }

            var res = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, SbSql.ToString());
            // True only when the helper reports a positive count for the batch, so a unit that had
            // no rows in any of the tables yields false even though no statement failed.
            return res > 0;
        }

        /// <summary>
        /// Inserts every row of every table in the DataSet, one INSERT per row, on the caller's
        /// transaction. Each statement comes from SqlHelper.DataRowToInsertSql given the row, the
        /// DataTable's TableName as the target table and an array holding "recordid", so each
        /// DataTable must carry its database table's name before this is called.
        /// </summary>
        public bool Add(DbTransaction trans, System.Data.DataSet ds)
        {
            List<bool> li = new List<bool>();
            // A DataSet with no tables returns false, but one whose tables are all empty returns
            // true, because no insert is tried and the result list stays empty.
            if (ds.Tables.Count == 0)
            {
                return false;
            }
            for (int i = 0; i < ds.Tables.Count; i++)
            {
                for (int j = 0; j < ds.Tables[i].Rows.Count; j++)
                {
                    string insertSql = SqlHelper.DataRowToInsertSql(ds.Tables[i].Rows[j], ds.Tables[i].TableName, new[] { "recordid" });
                    // An insert that affects no rows is recorded as false and the loop carries on,
                    // so later rows are still inserted; undoing them is left to the caller's
                    // transaction.
                    li.Add(SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, insertSql) > 0);
                }
            }
            // True only if no recorded insert returned a non-positive count.
            return !li.Exists(itor => { return itor == false; });
        }

        public void AddCalculate1(string dwdm)
        {
            // Two UPDATE ... JOIN statements, for the j1_2/j1_3 pair and the j2_2/j2_3 pair, set
            // calculate1 on the unit's rows to j_bnsr_jyyssr minus j_hj_jyzc, floored at zero,
            // matching rows of the two tables on dwdm and zxxcfxxlb. Example: 800 and 650 give
            // 150; 500 and 650 give -150, which the IF turns into 0. Rows with no partner row in
            // the other table keep their value.
            string SbSql = string.Format("UPDATE j1_2 j JOIN (SELECT a.dwdm,a.zxxcfxxlb,IF((j_bnsr_jyyssr-j_hj_jyzc)<0,0,(j_bnsr_jyyssr-j_hj_jyzc)) as result from j1_2 a,j1_3 b WHERE a.dwdm=b.dwdm and a.zxxcfxxlb=b.zxxcfxxlb) as d ON j.dwdm=d.dwdm and j.zxxcfxxlb=d.zxxcfxxlb and j.dwdm='{0}' SET j.calculate1=d.result;\r\n" +
                "UPDATE j2_2 j JOIN (SELECT a.dwdm,a.zxxcfxxlb,IF((j_bnsr_jyyssr-j_hj_jyzc)<0,0,(j_bnsr_jyyssr-j_hj_jyzc)) as result from j2_2 a,j2_3 b WHERE a.dwdm=b.dwdm and a.zxxcfxxlb=b.zxxcfxxlb) as d ON j.dwdm=d.dwdm and j.zxxcfxxlb=d.zxxcfxxlb and j.dwdm='{0}' SET j.calculate1=d.result;", EscapeSqlValue(dwdm));
            // Both statements go out in one call without a transaction.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(SbSql);
        }
        /// <summary>
        /// 查询校验人员必须校验的数据总数
        /// </summary>
        /// <param name="dqdm">当前用户DQDM</param>
        /// <param name="jtableType">取得的表哦类型</param>
        /// <returns></returns>
        public int GetValidTotalCount(string dqdm, string jtableType, string codeDBName = "", string dataDBName = "")
        {
            // The optional database names become prefixes: "codedb" turns into "codedb." so
            // {2}schoolinfo reads codedb.schoolinfo, a name already ending in a dot is kept, and
            // an empty name leaves the tables unqualified.
            if (!string.IsNullOrEmpty(codeDBName) && !codeDBName.EndsWith("."))
            {
                codeDBName += ".";
            }
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith("."))
            {
                dataDBName += ".";
            }
            // A dqdm of "00" becomes an empty string, so the LIKE '{0}%' filters below turn into
            // LIKE '%' and match every DQDM.
            if (dqdm == "00")
            {
                dqdm = string.Empty;
            }
            dqdm = EscapeSqlValue(dqdm);
            string sql = string.Empty;
            // Each type counts a subset of jtable_data_state rows whose State is not 3; any other
            // jtableType leaves sql empty, and that empty text is what reaches ExecuteScalar.
            switch (jtableType)
            {
                case "all":
                    // The "all" count filters jtable_data_state on its own DQDM without a join, so
                    // it counts schools and regions alike, including state rows that have no
                    // matching schoolinfo or regioninfo row.
                    sql = string.Format("SELECT COUNT(*) FROM {1}jtable_data_state WHERE State!=3 AND  DQDM LIKE '{0}%' ", dqdm, dataDBName);
                    break;
                // j1 and j2 split school rows (DWOption 0) on the first character of
                // schoolinfo.XXLBDM: codes starting with 1 count under j1 and the rest under j2.
                // The region filter here is on schoolinfo's DQDM, not the state row's.
                case "j1":
                    //小学J1 J1_1..J1_8
                    sql = string.Format("SELECT COUNT(*) FROM {1}jtable_data_state ds JOIN {2}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE  ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;

                case "j2":
                    //J2 除J1的学校 J2_1..J2_7
                    sql = string.Format("SELECT COUNT(*) FROM {1}jtable_data_state ds JOIN {2}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE  ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM NOT LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;
                // j3, j4 and j5 count region rows (DWOption 1) at regioninfo levelNum 2, 1 and 0
                // respectively, each limited to DQDM codes of at most six characters.
                case "j3":
                    sql = string.Format("SELECT count(*) FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE  ds.DWOption=1 AND ds.State<>3 AND r.DQDM LIKE '{0}%' AND r.levelNum=2 AND LENGTH(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "j4":
                    sql = string.Format("SELECT count(*) FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3  AND r.DQDM LIKE '{0}%' AND r.levelNum=1 AND LENGTH(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "j5":
                    sql = string.Format("SELECT count(*) FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=0 AND LENGTH(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;
                // jb takes the region rows the three types above leave out: level 2 with a DQDM
                // longer than six characters, or level -1.
                case "jb":
                    sql = string.Format("SELECT count(*) FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3  AND r.DQDM LIKE '{0}%' AND ((r.levelNum=2 AND LENGTH(r.DQDM)>6) OR r.levelNum=-1)", dqdm, dataDBName, codeDBName);
                    break;
                // cf counts schools whose XXLBDM is 415, 414 or 412; none of these starts with 1,
                // so the same schools are also counted under j2.
                case "cf":
                    sql = string.Format("SELECT COUNT(*) FROM {1}jtable_data_state ds JOIN {2}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE  ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM IN (415,414,412)", dqdm, dataDBName, codeDBName);
                    break;
            }

            // ExecuteScalar<int> converts the single COUNT(*) value to the returned total.
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
        }
        /// <summary>
        /// 按索引位置取得当前当前页显示的单位
        /// </summary>
        /// <param name="dqdm">当前行政区划</param>
        /// <param name="jtableType">取得的表哦类型</param>
        /// <param name="index">当前页开始索引</param>
        /// <param name="pagePize">分页大小</param>
        /// <returns></returns>
        public DataTable GetValidDW(string dqdm, string jtableType, int index, int pagePize, string codeDBName = "", string dataDBName = "")
        {
            // Returns one page of the units that GetValidTotalCount counts for the same dqdm and
            // jtableType, using the same per-type filters, so the total and the pages agree. The
            // "all" case is the exception: the count reads jtable_data_state alone, whereas this
            // list keeps only state rows that join to schoolinfo or regioninfo according to
            // DWOption.
            if (!string.IsNullOrEmpty(codeDBName) && !codeDBName.EndsWith("."))
            {
                codeDBName += ".";
            }
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith("."))
            {
                dataDBName += ".";
            }
            string temp = string.Empty;
            if (dqdm == "00")
            {
                dqdm = string.Empty;
            }
            dqdm = EscapeSqlValue(dqdm);
            // Every branch returns the same fourteen columns in the same order; region rows fill
            // the school-only columns JGS, LSGXDM, XXLBDM and CXFLDM with 0 and PHX and MZXX with
            // '' and repeat DQMC as DWMC, while school rows leave DQMC empty.
            switch (jtableType)
            {
                case "all":
                    // The UNION ALL is wrapped in the derived table TEMP so the ORDER BY and LIMIT
                    // appended below sort and cut the combined rows rather than only the second
                    // SELECT.
                    temp = string.Format(@" SELECT * FROM (
SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.JGS,s.LSGXDM,s.XXLBDM,s.CXFLDM, s.PHX,s.MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%'
UNION ALL
SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS JGS,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX ,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND r.DQDM LIKE '{0}%'
) AS TEMP
", dqdm, dataDBName, codeDBName);
                    break;
                case "j1":
                    temp = string.Format("SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.JGS,s.LSGXDM,s.XXLBDM,s.CXFLDM, s.PHX,s.MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;

                case "j2":
                    temp = string.Format("SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.JGS,s.LSGXDM,s.XXLBDM,s.CXFLDM, s.PHX,s.MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM NOT LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;
                case "j3":
                    temp = string.Format("SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS JGS,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=2 AND LENGTH(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "j4":
                    temp = string.Format("SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS JGS,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=1 AND LENGTH(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "j5":
                    temp = string.Format("SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS JGS,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=0 AND LENGTH(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "jb":
                    temp = string.Format("SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS JGS,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND ((r.levelNum=2 AND LENGTH(r.DQDM)>6) OR r.levelNum=-1)", dqdm, dataDBName, codeDBName);
                    break;
                case "cf":
                    temp = string.Format("SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.JGS,s.LSGXDM,s.XXLBDM,s.CXFLDM, s.PHX,s.MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM IN (415,414,412)", dqdm, dataDBName, codeDBName);
                    break;
            }

            // index is a zero-based row offset, not a page number: index 20 with pagePize 10
            // yields rows 21 to 30 in DWDM order. An unrecognised jtableType leaves only this
            // ORDER BY clause as the query text.
            temp += string.Format(@" ORDER BY DWDM LIMIT {0},{1}", index, pagePize);
            return SqlHelper.DataBaseHelper.GetDataTable(temp);
        }
        /// <summary>
        /// JtableCopyController_Finished/JtableValidateController_Finished  指定单位
        /// </summary>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public DataTable GetValidDW(string dwdm, string codeDBName = "", string dataDBName = "")
        {
            if (!string.IsNullOrEmpty(codeDBName) && !codeDBName.EndsWith("."))
            {
                codeDBName += ".";
            }
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith("."))
            {
                dataDBName += ".";
            }
            // Looks up one unit by code in both shapes; a state row can only satisfy the branch
            // for its own DWOption, and the union returns the same fourteen columns as the paged
            // query.
            StringBuilder sql = new StringBuilder();
            //学校
            sql.AppendFormat("SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.JGS,s.LSGXDM,s.XXLBDM,s.CXFLDM, s.PHX,s.MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND ds.DWDM= '{0}' ", EscapeSqlValue(dwdm), dataDBName, codeDBName);
            // The region branch keeps levelNum up to 2 and DQDM codes of at most six characters,
            // so a region whose DQDM is longer is not returned by this lookup.
            sql.Append(" UNION ALL ");
            //地区
            sql.AppendFormat("SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS JGS,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  ds.DWDM = '{0}' AND r.levelNum<=2 AND LENGTH(r.DQDM)<=6 ", EscapeSqlValue(dwdm), dataDBName, codeDBName);
            return SqlHelper.DataBaseHelper.GetDataTable(sql.ToString());
        }

        /// <summary>
        /// Runs the caller's SQL text exactly as given; the DataTable created first is discarded
        /// when the helper's result is assigned.
        /// </summary>
        public DataTable SelectTableInfo(string strSql)
        {
            DataTable dt = new DataTable();
            dt = SqlHelper.DataBaseHelper.GetDataTable(strSql);
            return dt;
        }

        /// <summary>
        ///同步数据
        /// </summary>
        /// <returns></returns>
        public bool SyncData()
        {
            // Collects a message for every step that changed rows; it is logged once after the
            // transaction ends, including after a rollback, when its counts describe changes that
            // were undone.
            StringBuilder sbInfo = new StringBuilder();
            bool result = false;
            int num = 0;
            // The connection comes from ConnectionManager.Instance.Pop and is disposed by the
            // using block; it is opened here only if it is not already open.
            using (var conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                using (var trans = conn.BeginTransaction())
                {
                    // Every cleanup and update below runs in one transaction: an exception in any
                    // step rolls back all of them and the method returns false.
                    try
                    {
                        //删除jtable_data_state 中dwoption=0且在schoolinfo中不存在的数据
                        var strSql = "delete FROM `jtable_data_state` WHERE dwoption=0 AND dwdm NOT IN(SELECT xxdm FROM schoolinfo)";
                        // Order matters: the first deletes remove school rows whose code is gone
                        // from schoolinfo, and the later deletes compare against
                        // jtable_data_state, so data rows whose state row was just removed are
                        // also deleted in the same pass.
                        num = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql);
                        if (num > 0)
                        {
                            sbInfo.AppendFormat("delete data state has but schoolinfo don't has:{0}条", num);
                        }

                        //删除validtip 中dwoption=0且在schoolinfo中不存在的数据
                        num = 0;
                        strSql = "DELETE FROM `validtip` WHERE dwoption=0 AND dwdm NOT IN(SELECT xxdm FROM schoolinfo);";
                        num = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql);
                        if (num > 0)
                        {
                            sbInfo.AppendFormat("delete validtip has but schoolinfo don't has:{0}条", num);
                        }

                        //删除数据表里dwdm不在schoolinfo中的数据
                        foreach (var item in j12TableNames)
                        {
                            num = 0;
                            // Data tables get no DWOption filter here, so every row whose dwdm is
                            // not a schoolinfo XXDM is deleted from each of the 19 tables in
                            // j12TableNames.
                            strSql = string.Format("DELETE FROM `{0}` WHERE dwdm NOT IN (SELECT xxdm FROM schoolinfo)", item);
                            num = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql);
                            if (num > 0)
                            {
                                sbInfo.AppendFormat("delete {1} has but schoolinfo don't has:{0}条", num, item);
                            }
                        }

                        //删除validtip中dwoption=0且在data_state中不存在的数据
                        num = 0;
                        // A validtip row with DWOption 0 is kept only while its unit still has a
                        // DWOption 0 state row whose State is not 3, so units with State 3 lose
                        // their tips as well.
                        strSql = "DELETE FROM `validtip` WHERE dwoption=0 AND dwdm NOT IN(SELECT dwdm FROM `jtable_data_state` WHERE dwoption=0 and State<>3);";
                        num = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql);
                        if (num > 0)
                        {
                            sbInfo.AppendFormat("delete validtip has but data state don't has:{0}条", num);
                        }

                        //删除数据表里dwdm不在data_state中且dwoption=0的数据
                        foreach (var item in j12TableNames)
                        {
                            num = 0;
                            // The same rule for the data tables: rows survive only for units with
                            // a DWOption 0 state row whose State is not 3.
                            strSql = string.Format("DELETE FROM `{0}` WHERE dwdm NOT IN (SELECT dwdm FROM `jtable_data_state` WHERE dwoption=0 and State<>3)", item);
                            num = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql);
                            if (num > 0)
                            {
                                sbInfo.AppendFormat("delete {1} has but data state don't has:{0}条", num, item);
                            }
                        }

                        //check repeat record and update the data_state
                        foreach (var item in j12TableNames)
                        {
                            num = 0;
                            // A unit is reset to State 1 and DataValid 0 when any table holds two
                            // or more of its rows with equal dwdm, gjcf, zxxcfxxlb and reserved.
                            // Example: two j1_1 rows for unit X with identical values in those
                            // four columns mark X's state rows, whatever the other columns hold.
                            strSql = string.Format(@"UPDATE jtable_data_state SET State=1,DataValid=0 WHERE EXISTS ( SELECT DWDM FROM  {0} j WHERE j.DWDM= jtable_data_state.DWDM GROUP BY dwdm,gjcf,zxxcfxxlb,reserved  HAVING COUNT(*)>1 )", item);
                            num = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql);
                            if (num > 0)
                            {
                                sbInfo.AppendFormat("update jtable_data_state where  {1} has repeat record:{0}条", num, item);
                            }
                        }

                        //将数据状态jtable_data_state 中不独立设置高级、高中的J2_1退回
                        num = 0;
                        // Resets units in ZXXCFMode 1 that have a j2_1 row whose xxlbdm is 415,
                        // 414 or 412, equals its zxxcfxxlb, and whose j_sl_ncxss plus j_sl_nmxss
                        // is 0. Example: 0 and 0 trigger the reset; 0 and 5 do not.
                        strSql = "UPDATE  `jtable_data_state` jd SET State=1,DataValid=0 WHERE EXISTS(SELECT dwdm FROM j2_1 WHERE xxlbdm IN (415,414,412) AND xxlbdm=zxxcfxxlb AND j_sl_ncxss+j_sl_nmxss=0 AND dwdm=jd.dwdm) AND  `ZXXCFMode`=1 ;";
                        num = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql);
                        if (num > 0)
                        {
                            sbInfo.AppendFormat("update jtable_data_state where j_sl_ncxss+j_sl_nmxss=0 has:{0}条", num);
                        }

                        foreach (var item in j12TableNames)
                        {
                            num = 0;
                            // Copies code columns from schoolinfo in three cases. Rows with
                            // zxxcfxxlb 0 take cxfldm, xxlbdm, lsgxdm and dqdm. Rows whose
                            // zxxcfxxlb equals xxlbdm also move zxxcfxxlb to the new code, so both
                            // A with schoolinfo B become both B. Rows with any other zxxcfxxlb
                            // keep xxlbdm and zxxcfxxlb and take only cxfldm, lsgxdm and dqdm.
                            // Rows changed by the second statement still have zxxcfxxlb equal to
                            // xxlbdm, so the third skips them.
                            strSql = string.Format(
                                    @"UPDATE {0} j INNER JOIN schoolinfo s ON j.dwdm = s.xxdm SET j.cxfldm= s.cxfldm,j.xxlbdm=s.xxlbdm,j.lsgxdm=s.lsgxdm,j.dqdm=s.dqdm WHERE zxxcfxxlb=0 AND (j.cxfldm<>s.cxfldm OR j.xxlbdm<>s.xxlbdm OR j.lsgxdm<>s.lsgxdm OR j.dqdm<>s.dqdm);" +
                                    "UPDATE {0} j INNER JOIN schoolinfo s ON j.dwdm = s.xxdm SET j.cxfldm= s.cxfldm,j.xxlbdm=s.xxlbdm,j.lsgxdm=s.lsgxdm,zxxcfxxlb=s.xxlbdm,j.dqdm=s.dqdm WHERE (zxxcfxxlb<>0 AND zxxcfxxlb=j.xxlbdm) AND (j.cxfldm<>s.cxfldm OR j.xxlbdm<>s.xxlbdm OR j.lsgxdm<>s.lsgxdm OR j.dqdm<>s.dqdm);" +
                                    "UPDATE {0} j INNER JOIN schoolinfo s ON j.dwdm = s.xxdm SET j.cxfldm= s.cxfldm,j.lsgxdm=s.lsgxdm,j.dqdm=s.dqdm WHERE (zxxcfxxlb<>0 AND zxxcfxxlb<>j.xxlbdm) AND (j.cxfldm<>s.cxfldm OR j.lsgxdm<>s.lsgxdm OR j.dqdm<>s.dqdm);", item);
                            num = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql);
                            if (num > 0)
                            {
                                sbInfo.AppendFormat("update  {1} with schoolinfo property has record:{0}条", num, item);
                            }
                        }
                        //jgs相同
                        num = 0;
                        // Only j1_1 and j2_1 have j_sl_jgs synced from schoolinfo.jgs, and only on
                        // rows with zxxcfxxlb 0 or equal to xxlbdm; rows with any other zxxcfxxlb
                        // keep their value.
                        strSql = "UPDATE j1_1 j INNER JOIN schoolinfo s ON j.dwdm = s.xxdm SET j.j_sl_jgs= s.jgs WHERE ( zxxcfxxlb=0 OR (zxxcfxxlb<>0 AND zxxcfxxlb=j.xxlbdm)) AND (j.j_sl_jgs<>s.jgs);" +
                            "UPDATE j2_1 j INNER JOIN schoolinfo s ON j.dwdm = s.xxdm SET j.j_sl_jgs= s.jgs WHERE ( zxxcfxxlb=0 OR (zxxcfxxlb<>0 AND zxxcfxxlb=j.xxlbdm)) AND (j.j_sl_jgs<>s.jgs);";
                        num = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql);
                        if (num > 0)
                        {
                            sbInfo.AppendFormat("update with schoolinfo property jgs has record:{0}条", num);
                        }

                        // Commit is reached only after every step ran without an exception, and
                        // only then does result become true.
                        trans.Commit();
                        result = true;
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged and not rethrown, so callers see a failure only
                        // through the false result.
                        trans.Rollback();
                        log.Error(ex.Message, ex);
                    }
                }
            }
            if (sbInfo.Length > 0)
            {
                log.Info(sbInfo.ToString());
            }
            return result;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="database">数据库名称</param>
        /// <param name="tableName">表名称</param>
        /// <param name="dwdm">学校代码</param>
        /// <returns></returns>
        public System.Data.DataTable SelectTableInfoWhereDWDM(string database, string tableName, string dwdm)
        {
            StringBuilder SbSql = new StringBuilder();
            // database and tableName form a schema-qualified name, while the schema check below
            // compares the escaped database value with SCHEMA_NAME.
            SbSql.AppendFormat("SELECT * FROM {0}.{1} WHERE DWDM='{2}' ;", database, tableName, EscapeSqlValue(dwdm));
            //检验数据库是否存在
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(string.Format("SELECT * FROM information_schema.SCHEMATA WHERE SCHEMA_NAME='{0}'", EscapeSqlValue(database)));
            if (dt.Rows.Count > 0)
            {
                DataTable dttable = SqlHelper.DataBaseHelper.GetDataTable(SbSql.ToString());
                dttable.TableName = tableName;
                return dttable;
            }
            return null;
        }

        /// <summary>
        /// Builds one aggregate SELECT per mapping over all units that match the filters, so each
        /// returned DataTable holds a single summary row: data cells are summed and other enabled
        /// cells take their maximum. The statements run as one batch and result i is renamed after
        /// mappings[i].DataTableName.
        /// </summary>
        public DataSet GetJTableByMapping(string[] dqdms, string[] xxdms, short[] xxlbdms, short[] lsgxdms, bool wanzhongleiContains, JTableLibUnity.Model.ModelJTableMapping[] mappings)
        {
            string sum = string.Empty;
            // The aggregate for data cells is fixed to sum; changing this string changes every
            // data-cell expression.
            sum = "sum";
            // Column prefix for the data table; trimmed to "j" it is also the FROM alias, which
            // the WHERE conditions below use directly.
            string topTableName = "j.";
            StringBuilder SbSql = new StringBuilder();
            foreach (var mapping in mappings)
            {
                //j1_1   
                var items = mapping.Items;
                StringBuilder selectSql = new StringBuilder();
                for (int i = 0; i < items.Count; i++)
                {
                    JTableLibUnity.Model.ModelJTableMappingItem item = items[i];
                    if (item.IsDataCell)
                    {
                        // Example: a data cell j_sl_ncxss gives "sum(j.j_sl_ncxss) as j_sl_ncxss,"
                        // so the summed column keeps its own name.
                        selectSql.AppendFormat("{1}({2}{0}) as {0},", item.DataColumnName, sum, topTableName);
                    }
                    else
                    {
                        // Columns marked Disable or UIReadOnly are left out; every other non-data
                        // column is reduced with max, which the query needs because it aggregates
                        // without GROUP BY.
                        if (item.DataOption != JTableLibUnity.Model.ReadWriteOptions.Disable && item.DataOption != JTableLibUnity.Model.ReadWriteOptions.UIReadOnly)
                        {
                            selectSql.AppendFormat("max({1}{0}) as {0},", item.DataColumnName, topTableName);
                        }
                    }
                }
                ///将后面逗号去除
                selectSql.Length--;
                // Each mapping must contribute at least one column: dropping the trailing comma
                // shortens the builder by one character, which throws on an empty builder.
                SbSql.Append("select ");
                SbSql.Append(selectSql.ToString());

                #region 取值SQL
                //取值SQL
                SbSql.AppendFormat(" from {0} {1} ", mapping.DataTableName, topTableName.Trim('.'));
                // The join to jtable_data_state selects none of its columns; it only drops data
                // rows whose unit has no state row.
                SbSql.Append(" join jtable_data_state s on j.dwdm=s.dwdm ");
                List<string> where = new List<string>();
                // Region filtering is skipped for a null or empty array and for any array
                // containing "00"; otherwise each code becomes a prefix match and the matches are
                // OR-ed, e.g. { "11", "12" } gives ( (j.dqdm like '11%') or (j.dqdm like '12%') ).
                if (dqdms != null && dqdms.Length > 0 && dqdms != null && dqdms.Length > 0 && !dqdms.Contains("00"))
                {
                    List<string> dqdmWhere = new List<string>();
                    foreach (var dqdm in dqdms)
                    {
                        dqdmWhere.Add(string.Format(" (j.dqdm like '{0}%') ", EscapeSqlValue(dqdm)));
                    }
                    where.Add(string.Format(" ({0}) ", string.Join(" or ", dqdmWhere)));
                }
                if (xxdms != null && xxdms.Length > 0)
                {
                    List<string> xxdmWhere = new List<string>();
                    foreach (var xxdm in xxdms)
                    {
                        // Unit codes become OR-ed exact matches on dwdm.
                        xxdmWhere.Add(string.Format(" (j.dwdm = '{0}') ", EscapeSqlValue(xxdm)));
                    }
                    where.Add(string.Format(" ({0}) ", string.Join(" or ", xxdmWhere)));
                }
                // lsgxdm codes are shorts written unquoted into an IN list, e.g. { 1, 3 } gives
                // j.lsgxdm in (1,3).
                if (lsgxdms != null && lsgxdms.Length > 0)
                {
                    where.Add(string.Format(" j.lsgxdm in ({0})", string.Join(",", lsgxdms)));
                }

                if (xxlbdms != null && xxlbdms.Length > 0)
                {
                    // The codes are joined in their given order, so the special case below matches
                    // only when 412, 414 and 415 appear alone and ascending: { 414, 412 } gives
                    // "414,412", which is not listed, and falls to the general branch.
                    string xxlb = string.Join(",", xxlbdms);
                    List<string> xxlbWhere = new List<string>();

                    #region J1...J6进行学校类型返回的整理
                    if (xxlb == "412" || xxlb == "414" || xxlb == "415" || xxlb == "412,414" || xxlb == "412,415" || xxlb == "414,415" || xxlb == "412,414,415")
                    {
                        foreach (var xxlbItem in xxlbdms)
                        {
                            // In the special case every chosen code must be both the row's xxlbdm
                            // and its zxxcfxxlb.
                            xxlbWhere.Add(string.Format(" (j.xxlbdm={0} and j.zxxcfxxlb={0} )", xxlbItem));
                        }
                    }
                    else
                    {
                        foreach (var xxlbItem in xxlbdms)
                        {
                            // For 411, 413 and 61, wanzhongleiContains decides whether a row may
                            // also match through zxxcfxxlb alone, besides matching through xxlbdm.
                            if (xxlbItem == 411 || xxlbItem == 413 || xxlbItem == 61)
                            {
                                if (wanzhongleiContains)
                                {
                                    xxlbWhere.Add(string.Format(" (j.xxlbdm={0} or j.zxxcfxxlb={0} )", xxlbItem));
                                }
                                else
                                {
                                    xxlbWhere.Add(string.Format(" (j.xxlbdm={0} )", xxlbItem));
                                }
                            }

                            // This test runs for every code, apart from the one above, so 411, 413
                            // and 61 add a second condition as well. For 412, 414 and 415 it keeps
                            // rows of that xxlbdm whose zxxcfxxlb differs from it; for all others
                            // it keeps rows whose zxxcfxxlb is 0 or equals xxlbdm. Example: { 411
                            // } without wanzhongleiContains gives (j.xxlbdm=411) or (j.xxlbdm=411
                            // and ...), which matches the same rows as xxlbdm=411 alone.
                            if (xxlbItem == 414 || xxlbItem == 415 || xxlbItem == 412)
                            {
                                //允许分校新旧
                                xxlbWhere.Add(string.Format(" (j.xxlbdm={0} and j.zxxcfxxlb!={0}  )", xxlbItem));
                            }
                            else
                            {
                                //允许分校新旧
                                xxlbWhere.Add(string.Format(" (j.xxlbdm={0} and (zxxcfxxlb=0 or ( zxxcfxxlb>0 and zxxcfxxlb=xxlbdm)) )", xxlbItem));
                            }
                        }
                    }
                    #endregion

                    where.Add(string.Format("({0})", string.Join(" or ", xxlbWhere)));
                }
                else
                {
                    where.Add(" (zxxcfxxlb=0 or ( zxxcfxxlb>0 and zxxcfxxlb=xxlbdm)) ");
                }

                // Both branches of the type filter add a condition, so where is never empty here
                // and a WHERE clause is always written.
                if (where.Count > 0)
                {
                    SbSql.AppendFormat(" where {0}", string.Join(" and ", where));
                }

                SbSql.Append(";");
                #endregion
            }
            var ds = SqlHelper.DataBaseHelper.GetDataSet(SbSql.ToString());
            // Renaming by position assumes one result table per mapping, in mapping order.
            for (int i = 0; i < ds.Tables.Count; i++)
            {
                ds.Tables[i].TableName = mappings[i].DataTableName;
            }
            return ds;
        }

        /// <summary>
        /// Builds the export query for one mapping: a unit name column dwmc followed by one column
        /// per selected mapping item, aliased to its DBFColumn, for every unit whose data-table
        /// dqdm starts with dqdm ("00" means all). dbfTableName serves as the SQL alias of the data
        /// table.
        /// </summary>
        public DataTable GetDBFTable(string dqdm, string dbfTableName, JTableLibUnity.Model.ModelJTableMapping mapping)
        {
            if (dqdm == "00")
            {
                dqdm = string.Empty;
            }
            dqdm = EscapeSqlValue(dqdm);
            // Keeps the items whose DBFDB does not end in _a through _k, plus the items whose
            // DBFDB equals dbfTableName. Example: an item with DBFDB "t_b" is kept only when
            // dbfTableName is "t_b", while an item with DBFDB "t" is kept for every dbfTableName.
            var mapitems = mapping.Items.FindAll(o => (!((o.DBFDB.EndsWith("_a")) || (o.DBFDB.EndsWith("_b")) || (o.DBFDB.EndsWith("_c")) ||
(o.DBFDB.EndsWith("_d")) || (o.DBFDB.EndsWith("_e")) || (o.DBFDB.EndsWith("_f")) || (o.DBFDB.EndsWith("_g")) ||
(o.DBFDB.EndsWith("_h")) || (o.DBFDB.EndsWith("_i")) || (o.DBFDB.EndsWith("_j")) || (o.DBFDB.EndsWith("_k"))) || o.DBFDB == dbfTableName));
            List<string> columns = new List<string>();
            for (int i = 0; i < mapitems.Count; i++)
            {
                JTableLibUnity.Model.ModelJTableMappingItem mapitem = mapitems[i];
                switch (mapitem.DataOption)
                {
                    case JTableLibUnity.Model.ReadWriteOptions.UNVisiable:
                    case JTableLibUnity.Model.ReadWriteOptions.ReadOnly:
                    case JTableLibUnity.Model.ReadWriteOptions.ReadWrite:
                        // Readable or hidden items are selected under their DBFColumn alias; a
                        // column that FenColumnConfigHelper lists for this data table is divided
                        // by 100.0, so a stored 1250 is exported as 12.5.
                        if (FenColumnConfigHelper.IsFenColumn(mapitem.DataColumnName, mapping.DataTableName))
                        {
                            //格式化成百分比要的结果
                            columns.Add(string.Format(" {2}.{0}/100.0 as {1} ", mapitem.DataColumnName, mapitem.DBFColumn, dbfTableName));
                        }
                        else
                        {
                            columns.Add(string.Format(" {2}.{0} as {1} ", mapitem.DataColumnName, mapitem.DBFColumn, dbfTableName));
                        }
                        break;
                    // Disable items still occupy their DBFColumn as a constant 0, while UIReadOnly
                    // and any other option produce no column.
                    case JTableLibUnity.Model.ReadWriteOptions.Disable:
                        columns.Add(string.Format(" 0 as {1} ", mapitem.DataColumnName, mapitem.DBFColumn));
                        break;
                    default:
                        break;
                }
            }
            StringBuilder SbSql = new StringBuilder();
            // A Sign starting with j1 or j2 joins schoolinfo and takes the school's XXMC as dwmc,
            // ordered by DQDM, XXDM then LSGXDM; any other Sign joins regioninfo and takes DQMC,
            // ordered by DQDM.
            if (mapping.Sign.StartsWith("j1") || mapping.Sign.StartsWith("j2"))
            {
                SbSql.Append("select s.xxmc as dwmc,");
                SbSql.Append(string.Join(",", columns));
                SbSql.AppendFormat(" from {0} as {1} join schoolinfo s on {1}.dwdm=s.xxdm where {1}.dqdm like '{2}%' order by s.dqdm asc, s.xxdm asc, s.lsgxdm asc", mapping.DataTableName, dbfTableName, dqdm);
            }
            else
            {
                SbSql.Append("select s.dqmc as dwmc,");
                SbSql.Append(string.Join(",", columns));
                SbSql.AppendFormat(" from {0} as {1} join regioninfo s on {1}.dwdm=s.dqdm where {1}.dqdm like '{2}%' order by s.dqdm asc", mapping.DataTableName, dbfTableName, dqdm);
            }

            var sql = SbSql.ToString();
            return SqlHelper.DataBaseHelper.GetDataTable(sql);
        }

        /// <summary>
        /// Same column selection and joins as GetDBFTable, but it also hands back the matching row
        /// count through count and an open reader over the full result through dr, and its return
        /// value is only a ten-row sample. The reader stays open; reading and closing it is up to
        /// the caller.
        /// </summary>
        public DataTable GetDBFTableAndReader(string dqdm, string dbfTableName, JTableLibUnity.Model.ModelJTableMapping mapping, out DbDataReader dr, out int count)
        {
            if (dqdm == "00")
            {
                dqdm = string.Empty;
            }
            dqdm = EscapeSqlValue(dqdm);
            var mapitems = mapping.Items.FindAll(o => (!((o.DBFDB.EndsWith("_a")) || (o.DBFDB.EndsWith("_b")) || (o.DBFDB.EndsWith("_c")) ||
(o.DBFDB.EndsWith("_d")) || (o.DBFDB.EndsWith("_e")) || (o.DBFDB.EndsWith("_f")) || (o.DBFDB.EndsWith("_g")) ||
(o.DBFDB.EndsWith("_h")) || (o.DBFDB.EndsWith("_i")) || (o.DBFDB.EndsWith("_j")) || (o.DBFDB.EndsWith("_k"))) || o.DBFDB == dbfTableName));
            List<string> columns = new List<string>();
            for (int i = 0; i < mapitems.Count; i++)
            {
                JTableLibUnity.Model.ModelJTableMappingItem mapitem = mapitems[i];
                switch (mapitem.DataOption)
                {
                    case JTableLibUnity.Model.ReadWriteOptions.UNVisiable:
                    case JTableLibUnity.Model.ReadWriteOptions.ReadOnly:
                    case JTableLibUnity.Model.ReadWriteOptions.ReadWrite:
                        if (FenColumnConfigHelper.IsFenColumn(mapitem.DataColumnName, mapping.DataTableName))
                        {
                            //格式化成百分比要的结果
                            columns.Add(string.Format(" {2}.{0}/100.0 as {1} ", mapitem.DataColumnName, mapitem.DBFColumn, dbfTableName));
                        }
                        else
                        {
                            columns.Add(string.Format(" {2}.{0} as {1} ", mapitem.DataColumnName, mapitem.DBFColumn, dbfTableName));
                        }

                        break;
                    case JTableLibUnity.Model.ReadWriteOptions.Disable:
                        columns.Add(string.Format(" 0 as {1} ", mapitem.DataColumnName, mapitem.DBFColumn));
                        break;
                    default:
                        break;
                }
            }
            StringBuilder SbSql = new StringBuilder();
            string countSql;
            if (mapping.Sign.StartsWith("j1") || mapping.Sign.StartsWith("j2"))
            {
                SbSql.Append("select s.xxmc as dwmc,");
                SbSql.Append(string.Join(",", columns));
                SbSql.AppendFormat(" from {0} as {1} join schoolinfo s on {1}.dwdm=s.xxdm where {1}.dqdm like '{2}%' order by s.dqdm asc, s.xxdm asc, s.lsgxdm asc", mapping.DataTableName, dbfTableName, dqdm);
                // The count uses the same join and filter as the select without ORDER BY, so it
                // matches the reader's rows as long as the data does not change between the two
                // executions.
                countSql = string.Format("SELECT count(*) from {0} as {1} join schoolinfo s on {1}.dwdm=s.xxdm where {1}.dqdm like '{2}%' ", mapping.DataTableName, dbfTableName, dqdm);
            }
            else
            {
                SbSql.Append("select s.dqmc as dwmc,");
                SbSql.Append(string.Join(",", columns));
                SbSql.AppendFormat(" from {0} as {1} join regioninfo s on {1}.dwdm=s.dqdm where {1}.dqdm like '{2}%' order by s.dqdm asc", mapping.DataTableName, dbfTableName, dqdm);
                countSql = string.Format("SELECT count(*)  from {0} as {1} join regioninfo s on {1}.dwdm=s.dqdm where {1}.dqdm like '{2}%' ", mapping.DataTableName, dbfTableName, dqdm);
            }
            count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(countSql);
            // Two SET statements raise this session's net_write_timeout and net_read_timeout to
            // 99999 seconds ahead of the SELECT, in the same command text.
            string sql = "set net_write_timeout=99999; set net_read_timeout=99999;" + SbSql.ToString();
            // The reader and the sample table come from two separate executions of the query.
            dr = SqlHelper.DataBaseHelper.ExecuteReader(sql);
            // LIMIT 10 is appended after the reader has been started, so only the sample query is
            // cut to ten rows; it repeats the SET statements in front.
            sql += " limit 10";
            return SqlHelper.DataBaseHelper.GetDataTable(sql);
        }

        /// <summary>
        /// 获得单位数据库兼容字符串长度
        /// </summary>
        /// <returns></returns>
        public int GetColumnLength(string mappingtableName, string mappingcolumnName)
        {
            int colLength = 0;
            string strSql;
            // dwmc and dqmc, in any letter case, are measured on schoolinfo.XXMC and
            // regioninfo.dqmc; any other name is read from mappingtableName.mappingcolumnName as
            // given.
            if (mappingcolumnName.ToLower() == "dwmc")
            {
                strSql = "SELECT  length(schoolinfo.XXMC)  , schoolinfo.XXMC from schoolinfo ORDER BY  length(schoolinfo.XXMC) DESC limit 1";
            }
            else if (mappingcolumnName.ToLower() == "dqmc")
            {
                strSql = "SELECT  length(regioninfo.dqmc)  , regioninfo.dqmc from regioninfo ORDER BY  length(regioninfo.dqmc) DESC limit 1";
            }
            else
            {
                strSql = string.Format("SELECT  length({0}.{1})  , {0}.{1} from {0} ORDER BY  length({0}.{1}) DESC limit 1", mappingtableName, mappingcolumnName);
            }
            // MySQL LENGTH counts bytes and picks the value with the most bytes, while the number
            // returned is that value's .NET character count. Example: a ten-character name stored
            // as 30 bytes is chosen by its byte length but reported as 10.
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(strSql);
            // An empty table gives 0; a NULL value arrives as DBNull, whose text is empty, and
            // also gives 0.
            if (dt != null && dt.Rows.Count > 0 && dt.Rows[0][1] != null)
            {
                colLength = dt.Rows[0][1].ToString().Length;
            }
            return colLength;
        }
        /// <summary>
        /// 估计财务支出
        /// </summary>
        /// <param name="database"></param>
        public DataTable GetAutoSplitTable(string database)
        {
            // A blank database name returns null. Otherwise j2_1, j2_3 and jtable_data_state in
            // that schema are joined on dwdm, with j2_1 and j2_3 also matched on zxxcfxxlb, for
            // units whose ZXXCFMode is '1', returning j2_1's counts and j2_3's j_hj_lxf and
            // j_hj_txf in dwdm order.
            if (!string.IsNullOrWhiteSpace(database))
            {
                string strSql = string.Format(@"SELECT a.`dwdm`,a.`zxxcfxxlb`,a.`j_sl_nmltxry`,a.`j_sl_ncxss`,a.`j_sl_nmxss`,b.`j_hj_lxf`,b.`j_hj_txf` 
FROM {0}.`j2_1` a,{0}.`j2_3` b,{0}.`jtable_data_state` c 
WHERE a.`dwdm`=b.`dwdm` AND b.`dwdm`=c.`DWDM` AND a.`zxxcfxxlb`=b.`zxxcfxxlb` AND c.`ZXXCFMode`='1' ORDER BY a.`dwdm`", database);
                return SqlHelper.DataBaseHelper.GetDataTable(strSql);
            }
            return null;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="IsContainsReadOnly">获取的字段是否包含只读的字段</param>
        /// <returns></returns>
        public string SelectColumns(string tableName, JTableLibUnity.Model.ModelJTableMapping mapping, bool IsContainsReadOnly = false)
        {
            // Without IsContainsReadOnly the list holds only data cells; with it, every item whose
            // option is ReadWrite, ReadOnly or UNVisiable, whether a data cell or not. Names keep
            // a space on each side and are comma-joined, e.g. " a , b "; callers that split on
            // commas get the padded names, and an empty mapping gives one empty name.
            var mappingitems = mapping.Items;
            var res = new List<string>();
            for (int i = 0; i < mappingitems.Count; i++)
            {
                JTableLibUnity.Model.ModelJTableMappingItem item = mappingitems[i];
                if (!IsContainsReadOnly)
                {
                    if (item.IsDataCell)
                    {
                        res.Add(string.Format(" {0} ", item.DataColumnName));
                    }
                }
                else
                {
                    if (item.DataOption == JTableLibUnity.Model.ReadWriteOptions.ReadWrite || item.DataOption == JTableLibUnity.Model.ReadWriteOptions.ReadOnly || item.DataOption == JTableLibUnity.Model.ReadWriteOptions.UNVisiable)
                    {
                        res.Add(string.Format(" {0} ", item.DataColumnName));
                    }
                }

            }
            return string.Join(",", res);
        }

        /// <summary>
        /// Finds units whose split rows do not add up: for each data cell, the row with zxxcfxxlb
        /// WanZhong (a) must equal the GaojiZhongXue row (b) plus the PuTongChuzhong row (c) of the
        /// same unit. Only units with at least one mismatch come back, with a 0/1 flag per column.
        /// Example: a.x 100, b.x 60, c.x 40 gives 0; with c.x 30 it gives 1.
        /// </summary>
        public DataTable GetAllColumnsByTableName(string dwdm, string tableName, JTableLibUnity.Model.ModelJTableMapping mapping, string WanZhong, string GaojiZhongXue, string PuTongChuzhong)
        {
            string reSql = string.Empty;
            string twhere = string.Empty;
            string tselect = string.Empty;
            string[] columnNames = this.SelectColumns(tableName, mapping).Split(',');
            for (int i = 0; i < columnNames.Length; i++)
            {
                // The conditions are OR-ed, so one mismatching column is enough to return the
                // unit; the flag expression subtracts instead of adding, which gives the same 0 or
                // 1 for non-null values.
                twhere += string.Format(" b.{0} + c.{0} != a.{0} ", columnNames[i]);
                tselect += string.Format("IF(a.{0}-b.{0}-c.{0}=0,0,1) AS {0}", columnNames[i]);

                if (i != (columnNames.Length - 1))
                {
                    twhere += "OR  ";
                    tselect += " ,";
                }
            }
            // The optional {2} fragment ends in AND and sits before the join conditions; a blank
            // dwdm drops it and checks every unit. The three zxxcfxxlb values are compared as
            // quoted literals.
            reSql = string.Format(@"select a.dwdm,{0} from {1} a,{1} b,{1} c WHERE
{2}	a.`dwdm` = b.`dwdm`
AND b.`dwdm` = c.`dwdm`
AND a.`zxxcfxxlb` = '{3}'
AND b.`zxxcfxxlb` = '{4}'
AND c.`zxxcfxxlb` = '{5}'
AND({6})",
              tselect,
              tableName,
              string.IsNullOrWhiteSpace(dwdm) ? "" : string.Format(" a.dwdm='{0}' AND ", EscapeSqlValue(dwdm)),
              EscapeSqlValue(WanZhong),
              EscapeSqlValue(GaojiZhongXue),
              EscapeSqlValue(PuTongChuzhong),
              twhere);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, reSql);
        }

        /// <summary>
        /// Four-row form of the check above: the TwelveYearSystem row (a) must equal the sum of the
        /// GaojiZhongXue, PuTongChuzhong and PuTongXiaoXue rows (b, c, d) for each data cell.
        /// </summary>
        public DataTable GetAllColumnsByTableName(string dwdm, string tableName, JTableLibUnity.Model.ModelJTableMapping mapping, string TwelveYearSystem, string GaojiZhongXue, string PuTongChuzhong, string PuTongXiaoXue)
        {
            string reSql = string.Empty;
            string twhere = string.Empty;
            string tselect = string.Empty;
            string[] columnNames = this.SelectColumns(tableName, mapping).Split(',');
            for (int i = 0; i < columnNames.Length; i++)
            {
                twhere += string.Format("b.{0} + c.{0} + d.{0}!= a.{0}", columnNames[i]);
                tselect += string.Format("IF(a.{0}-b.{0}-c.{0} -d.{0}=0,0,1) AS {0}", columnNames[i]);
                if (i != (columnNames.Length - 1))
                {
                    twhere += "OR  ";
                    tselect += " ,";
                }
            }
            reSql = string.Format(@"select a.dwdm,{0} from {1} a,{1} b,{1} c,{1} d WHERE
{2}	a.`dwdm` = b.`dwdm`
AND b.`dwdm` = c.`dwdm`
AND c.`dwdm` = d.`dwdm`
AND a.`zxxcfxxlb` = '{3}'
AND b.`zxxcfxxlb` = '{4}'
AND c.`zxxcfxxlb` = '{5}'
AND d.`zxxcfxxlb` = '{6}'
 AND({7})",
              tselect,
              tableName,
              string.IsNullOrWhiteSpace(dwdm) ? "" : string.Format(" a.dwdm='{0}' AND ", EscapeSqlValue(dwdm)),
              EscapeSqlValue(TwelveYearSystem),
              EscapeSqlValue(GaojiZhongXue),
              EscapeSqlValue(PuTongChuzhong),
              EscapeSqlValue(PuTongXiaoXue),
              twhere);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, reSql);
        }

        /// <summary>
        /// Checks each unit's 412 row (a) against its 411 (b) and 413 (c) rows. The data-cell list
        /// is used by position: indexes 0 to 6 and 31 to 49 get the plain check a = b + c, indexes
        /// 8 to 29 only switch on the fixed block of j_sl_ checks below, and index 7, index 30 and
        /// anything from 50 on are not checked, so reordering the mapping's columns changes which
        /// columns are checked.
        /// </summary>
        public DataTable Calculatej2_1WanZhong(string dwdm, string tableName, JTableLibUnity.Model.ModelJTableMapping mapping)
        {
            string reSql = string.Empty;
            string twhere = string.Empty;
            string tselect = string.Empty;
            string tselect2 = string.Empty;
            string tselect3 = string.Empty;
            string[] columnNames = this.SelectColumns(tableName, mapping).Split(',');
            for (int i = 0; i < columnNames.Length; i++)
            {
                if (i < 7)
                {
                    twhere += string.Format(" b.{0} + c.{0} != a.{0} ", columnNames[i]);
                    tselect3 += string.Format("IF(a.{0}-b.{0}-c.{0}=0,0,1) AS {0}", columnNames[i]);
                }
                if (i > 7 && i < 30)
                {
                    // The fixed block is the same text on every pass, so it is included once. For
                    // six measures it requires a's total to equal its gz, cz and xx parts, and a's
                    // gz and cz parts to equal the totals of b and c. Example: a.j_sl_ncxss 300
                    // with parts 120, 100 and 80 passes; b.j_sl_ncxss 120 matches a.j_sl_ncgz;
                    // c.j_sl_ncxss 90 against a.j_sl_nccz 100 fails.
                    tselect2 = @"a.j_sl_ncxss != a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx
	OR a.j_sl_ncgz != b.j_sl_ncxss
	OR a.j_sl_nccz != c.j_sl_ncxss /*年初学生数*/
	OR a.j_sl_ncsbjd != a.j_sl_ncgzsbjd + a.j_sl_ncczsbjd + a.j_sl_ncxxsbjd
	OR a.j_sl_ncgzsbjd != b.j_sl_ncsbjd
	OR a.j_sl_ncczsbjd != c.j_sl_ncsbjd /*年初学生数中随班就读学生人数*/
	OR a.j_sl_ncjsxs != a.j_sl_ncgzjsxs + a.j_sl_ncczjsxs + a.j_sl_ncxxjsxs
	OR a.j_sl_ncgzjsxs != b.j_sl_ncjsxs
	OR a.j_sl_ncczjsxs != c.j_sl_ncjsxs /*年初学生数中寄宿学生人数*/
	OR a.j_sl_nmxss != a.j_sl_nmgz + a.j_sl_nmcz + a.j_sl_nmxx
	OR a.j_sl_nmgz != b.j_sl_nmxss
	OR a.j_sl_nmcz != c.j_sl_nmxss /*年末学生数*/
	OR a.j_sl_nmsbjd != a.j_sl_nmgzsbjd + a.j_sl_nmczsbjd + a.j_sl_nmxxsbjd
	OR a.j_sl_nmgzsbjd != b.j_sl_nmsbjd
	OR a.j_sl_nmczsbjd != c.j_sl_nmsbjd /*年末学生数随班就读学生人数*/
	OR a.j_sl_nmjsxs != a.j_sl_nmgzjsxs + a.j_sl_nmczjsxs + a.j_sl_nmxxjsxs
	OR a.j_sl_nmgzjsxs != b.j_sl_nmjsxs
	OR a.j_sl_nmczjsxs != c.j_sl_nmjsxs /*年末学生数中寄宿学生人数	*/
    ";
                    // The matching flags, 1 where the equality fails; the checks against b and c
                    // get names ending in 412 so they do not clash with the flags named after the
                    // totals.
                    tselect = @"IF(a.j_sl_ncxss = a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx,0,1) AS j_sl_ncxss,
IF(a.`j_sl_ncgz` = b.j_sl_ncxss,0,1) as j_sl_ncgz412,
IF(a.`j_sl_nccz` = c.j_sl_ncxss,0,1) as j_sl_nccz412,/*年初学生数*/
IF(a.j_sl_ncsbjd = a.j_sl_ncgzsbjd + a.j_sl_ncczsbjd + a.j_sl_ncxxsbjd,0,1) AS j_sl_ncsbjd,
IF(a.`j_sl_ncgzsbjd` = b.j_sl_ncsbjd,0,1) as j_sl_ncgzsbjd412,
IF(a.`j_sl_ncczsbjd` = c.j_sl_ncsbjd,0,1) as j_sl_ncczsbjd412,/*年初学生数中随班就读学生人数*/
IF(a.j_sl_ncjsxs = a.j_sl_ncgzjsxs + a.j_sl_ncczjsxs + a.j_sl_ncxxjsxs,0,1) as j_sl_ncjsxs,
IF(a.`j_sl_ncgzjsxs` = b.j_sl_ncjsxs,0,1) as j_sl_ncgzjsxs412,
IF(a.`j_sl_ncczjsxs` = c.j_sl_ncjsxs,0,1) as j_sl_ncczjsxs412,/*年初学生数中寄宿学生人数*/
IF(a.j_sl_nmxss = a.j_sl_nmgz + a.j_sl_nmcz + a.j_sl_nmxx,0,1) as j_sl_nmxss,
IF(a.`j_sl_nmgz` = b.j_sl_nmxss,0,1) as j_sl_nmgz412,
IF(a.`j_sl_nmcz` = c.j_sl_nmxss,0,1) as j_sl_nmcz412,/*年末学生数*/
IF(a.j_sl_nmsbjd = a.j_sl_nmgzsbjd + a.j_sl_nmczsbjd + a.j_sl_nmxxsbjd,0,1) as j_sl_nmsbjd,
IF(a.`j_sl_nmgzsbjd` = b.j_sl_nmsbjd,0,1) as j_sl_nmgzsbjd412,
IF(a.`j_sl_nmczsbjd` = c.j_sl_nmsbjd,0,1) as j_sl_nmczsbjd412,/*年末学生数随班就读学生人数*/
IF(a.j_sl_nmjsxs = a.j_sl_nmgzjsxs + a.j_sl_nmczjsxs + a.j_sl_nmxxjsxs,0,1) as j_sl_nmjsxs,
IF(a.`j_sl_nmgzjsxs` = b.j_sl_nmjsxs,0,1) as j_sl_nmgzjsxs412,
IF(a.`j_sl_nmczjsxs` = c.j_sl_nmjsxs,0,1) as j_sl_nmczjsxs412/*年末学生数中寄宿学生人数	*/";
                }
                if (i > 30 && i < 50)
                {
                    twhere += string.Format(" b.{0} + c.{0} != a.{0} ", columnNames[i]);
                    tselect3 += string.Format("IF(a.{0}-b.{0}-c.{0}=0,0,1) AS {0}", columnNames[i]);
                }
                // Separators are written after plain checks only; the fixed block appended below
                // follows the last separator in both the WHERE text and the select list.
                if (i != (columnNames.Length - 1))
                {
                    if (i < 7 || (i > 30 && i < 50))
                    {
                        twhere += "OR  ";
                        tselect3 += " ,";
                    }
                }
            }
            twhere += tselect2;
            tselect3 += tselect;
            // zxxcfxxlb values 412, 411 and 413 pick rows a, b and c of the same unit, and the
            // optional unit filter precedes the join conditions.
            reSql = string.Format(@"select a.dwdm,{0} from {1} a,{1} b,{1} c WHERE
{2} a.dwdm = b.dwdm
AND b.dwdm = c.dwdm
AND a.zxxcfxxlb= '412'
AND b.zxxcfxxlb = '411'
AND c.zxxcfxxlb = '413'
AND({3})",
            tselect3,
            tableName,
            string.IsNullOrWhiteSpace(dwdm) ? "" : string.Format(" a.dwdm='{0}' AND ", EscapeSqlValue(dwdm)),
            twhere);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, reSql);
        }

        /// <summary>
        /// Same structure as Calculatej2_1WanZhong for the unit's 414 (a), 413 (b) and 61 (c) rows;
        /// here a's cz and xx parts must equal the totals of b and c, and those flags end in 414.
        /// </summary>
        public DataTable Calculatej2_1NineYearSystem(string dwdm, string tableName, JTableLibUnity.Model.ModelJTableMapping mapping)
        {
            string reSql = string.Empty;
            string twhere = string.Empty;
            string tselect = string.Empty;
            string tselect2 = string.Empty;
            string tselect3 = string.Empty;
            string[] columnNames = this.SelectColumns(tableName, mapping).Split(',');
            for (int i = 0; i < columnNames.Length; i++)
            {
                if (i < 7)
                {
                    twhere += string.Format(" b.{0} + c.{0} != a.{0} ", columnNames[i]);
                    tselect3 += string.Format("IF(a.{0}-b.{0}-c.{0}=0,0,1) AS {0}", columnNames[i]);
                }
                if (i > 7 && i < 30)
                {
                    tselect2 = @"a.j_sl_ncxss != a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx
	OR a.j_sl_nccz != b.j_sl_ncxss
	OR a.j_sl_ncxx != c.j_sl_ncxss /*年初学生数*/
	OR a.j_sl_ncsbjd != a.j_sl_ncgzsbjd + a.j_sl_ncczsbjd + a.j_sl_ncxxsbjd
	OR a.`j_sl_ncczsbjd` != b.j_sl_ncsbjd
	OR a.j_sl_ncxxsbjd != c.j_sl_ncsbjd /*年初学生数中随班就读学生人数*/
	OR a.j_sl_ncjsxs != a.j_sl_ncgzjsxs + a.j_sl_ncczjsxs + a.j_sl_ncxxjsxs
	OR a.`j_sl_ncczjsxs` != b.j_sl_ncjsxs
	OR a.j_sl_ncxxjsxs != c.j_sl_ncjsxs /*年初学生数中寄宿学生人数*/
	OR a.j_sl_nmxss != a.j_sl_nmgz + a.j_sl_nmcz + a.j_sl_nmxx
	OR a.`j_sl_nmcz` != b.j_sl_nmxss
	OR a.j_sl_nmxx != c.j_sl_nmxss /*年末学生数*/
	OR a.j_sl_nmsbjd != a.j_sl_nmgzsbjd + a.j_sl_nmczsbjd + a.j_sl_nmxxsbjd
	OR a.`j_sl_nmczsbjd` != b.j_sl_nmsbjd
	OR a.j_sl_nmxxsbjd != c.j_sl_nmsbjd /*年末学生数随班就读学生人数	*/
	OR a.j_sl_nmjsxs != a.j_sl_nmgzjsxs + a.j_sl_nmczjsxs + a.j_sl_nmxxjsxs
	OR a.`j_sl_nmczjsxs` != b.j_sl_nmjsxs
	OR a.j_sl_nmxxjsxs != c.j_sl_nmjsxs /*年末学生数中寄宿学生人数*/
    ";
                    tselect = @"IF(a.j_sl_ncxss = a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx,0,1) AS j_sl_ncxss,
IF(a.j_sl_nccz = b.j_sl_ncxss,0,1) as j_sl_nccz414,
IF(a.`j_sl_ncxx` = c.j_sl_ncxss,0,1) as j_sl_ncxx414,/*年初学生数*/
IF(a.j_sl_ncsbjd = a.j_sl_ncgzsbjd + a.j_sl_ncczsbjd + a.j_sl_ncxxsbjd,0,1) AS j_sl_ncsbjd,
IF(a.`j_sl_ncczsbjd` = b.j_sl_ncsbjd,0,1) as j_sl_ncczsbjd414,
IF(a.`j_sl_ncxxsbjd` = c.j_sl_ncsbjd,0,1) as j_sl_ncxxsbjd414,/*年初学生数中随班就读学生人数*/
IF(a.j_sl_ncjsxs = a.j_sl_ncgzjsxs + a.j_sl_ncczjsxs + a.j_sl_ncxxjsxs,0,1) as j_sl_ncjsxs,
IF(a.`j_sl_ncczjsxs` = b.j_sl_ncjsxs,0,1) as j_sl_ncczjsxs414,
IF(a.`j_sl_ncxxjsxs` = c.j_sl_ncjsxs,0,1) as j_sl_ncxxjsxs414,/*年初学生数中寄宿学生人数*/
IF(a.j_sl_nmxss = a.j_sl_nmgz + a.j_sl_nmcz + a.j_sl_nmxx,0,1) as j_sl_nmxss,
IF(a.`j_sl_nmcz` = b.j_sl_nmxss,0,1) as j_sl_nmcz414,
IF(a.`j_sl_nmxx` = c.j_sl_nmxss,0,1) as j_sl_nmxx414,/*年末学生数*/
IF(a.j_sl_nmsbjd = a.j_sl_nmgzsbjd + a.j_sl_nmczsbjd + a.j_sl_nmxxsbjd,0,1) as j_sl_nmsbjd,
IF(a.`j_sl_nmczsbjd` = b.j_sl_nmsbjd,0,1) as j_sl_nmczsbjd414,
IF(a.`j_sl_nmxxsbjd` = c.j_sl_nmsbjd,0,1) as j_sl_nmxxsbjd414,/*年末学生数随班就读学生人数*/
IF(a.j_sl_nmjsxs = a.j_sl_nmgzjsxs + a.j_sl_nmczjsxs + a.j_sl_nmxxjsxs,0,1) as j_sl_nmjsxs,
IF(a.`j_sl_nmczjsxs` = b.j_sl_nmjsxs,0,1) as j_sl_nmczjsxs414,
IF(a.`j_sl_nmxxjsxs` = c.j_sl_nmjsxs,0,1) as j_sl_nmxxjsxs414/*年末学生数中寄宿学生人数*/";
                }
                if (i > 30 && i < 50)
                {
                    twhere += string.Format(" b.{0} + c.{0} != a.{0} ", columnNames[i]);
                    tselect3 += string.Format("IF(a.{0}-b.{0}-c.{0}=0,0,1) AS {0}", columnNames[i]);
                }
                if (i != (columnNames.Length - 1))
                {
                    if (i < 7 || (i > 30 && i < 50))
                    {
                        twhere += "OR  ";
                        tselect3 += " ,";
                    }
                }
            }
            twhere += tselect2;
            tselect3 += tselect;
            reSql = string.Format(@"select a.dwdm,{0} from {1} a,{1} b,{1} c WHERE
{2} a.dwdm = b.dwdm
AND b.dwdm = c.dwdm
AND a.zxxcfxxlb= '414'
AND b.zxxcfxxlb = '413'
AND c.zxxcfxxlb = '61'
AND({3})",
             tselect3,
             tableName,
             string.IsNullOrWhiteSpace(dwdm) ? "" : string.Format(" a.dwdm='{0}' AND ", EscapeSqlValue(dwdm)),
             twhere);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, reSql);

        }

        /// <summary>
        /// Four-row version for the unit's 415 (a), 411 (b), 413 (c) and 61 (d) rows: plain checks
        /// need a = b + c + d, and the fixed block ties a's gz, cz and xx parts to the totals of b,
        /// c and d, with flags ending in 415.
        /// </summary>
        public DataTable Calculatej2_1TwelveYearSystem(string dwdm, string tableName, JTableLibUnity.Model.ModelJTableMapping mapping)
        {
            string reSql = string.Empty;
            string twhere = string.Empty;
            string tselect = string.Empty;
            string tselect2 = string.Empty;
            string tselect3 = string.Empty;
            string[] columnNames = this.SelectColumns(tableName, mapping).Split(',');
            for (int i = 0; i < columnNames.Length; i++)
            {
                if (i < 7)
                {
                    twhere += string.Format(" b.{0} + c.{0} + d.{0}!= a.{0} ", columnNames[i]);
                    tselect3 += string.Format("IF(a.{0}-b.{0}-c.{0} -d.{0}=0,0,1) AS {0}", columnNames[i]);
                }
                if (i > 7 && i < 30)
                {
                    tselect2 = @"a.j_sl_ncxss != a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx
	OR a.`j_sl_ncgz` != b.j_sl_ncxss
	OR a.j_sl_nccz != c.j_sl_ncxss
	OR a.j_sl_ncxx != d.j_sl_ncxss /*年初学生数*/

	OR a.j_sl_ncsbjd != a.j_sl_ncgzsbjd + a.j_sl_ncczsbjd + a.j_sl_ncxxsbjd
	OR a.`j_sl_ncgzsbjd` != b.j_sl_ncsbjd
	OR a.j_sl_ncczsbjd != c.j_sl_ncsbjd
	OR a.j_sl_ncxxsbjd != d.j_sl_ncsbjd /*年初学生数中随班就读学生人数*/

	OR a.j_sl_ncjsxs != a.j_sl_ncgzjsxs + a.j_sl_ncczjsxs + a.j_sl_ncxxjsxs
	OR a.j_sl_ncgzjsxs != b.j_sl_ncjsxs
	OR a.j_sl_ncczjsxs != c.j_sl_ncjsxs
	OR a.j_sl_ncxxjsxs != d.j_sl_ncjsxs /*年初学生数中寄宿学生人数*/

	OR a.j_sl_nmxss != a.j_sl_nmgz + a.j_sl_nmcz + a.j_sl_nmxx
	OR a.j_sl_nmgz != b.j_sl_nmxss
	OR a.j_sl_nmcz != c.j_sl_nmxss
	OR a.j_sl_nmxx != d.j_sl_nmxss /*年末学生数*/

	OR a.j_sl_nmsbjd != a.j_sl_nmgzsbjd + a.j_sl_nmczsbjd + a.j_sl_nmxxsbjd
	OR a.j_sl_nmgzsbjd != b.j_sl_nmsbjd
	OR a.j_sl_nmczsbjd != c.j_sl_nmsbjd
	OR a.j_sl_nmxxsbjd != d.j_sl_nmsbjd /*年末学生数随班就读学生人数	*/

	OR a.j_sl_nmjsxs != a.j_sl_nmgzjsxs + a.j_sl_nmczjsxs + a.j_sl_nmxxjsxs
	OR a.j_sl_nmgzjsxs != b.j_sl_nmjsxs
	OR a.j_sl_nmczjsxs != c.j_sl_nmjsxs
	OR a.j_sl_nmxxjsxs != d.j_sl_nmjsxs /*年末学生数中寄宿学生人数	*/ ";
                    tselect = @"IF(a.j_sl_ncxss = a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx,0,1) AS j_sl_ncxss,
IF(a.j_sl_ncgz = b.j_sl_ncxss,0,1) as j_sl_ncgz415,
IF(a.j_sl_nccz = c.j_sl_ncxss,0,1) as j_sl_nccz415,
IF(a.`j_sl_ncxx` = d.j_sl_ncxss,0,1) as j_sl_ncxx415,/*年初学生数*/

IF(a.j_sl_ncsbjd = a.j_sl_ncgzsbjd + a.j_sl_ncczsbjd + a.j_sl_ncxxsbjd,0,1) AS j_sl_ncsbjd,
IF(a.`j_sl_ncgzsbjd` = b.j_sl_ncsbjd,0,1) as j_sl_ncgzsbjd415,
IF(a.`j_sl_ncczsbjd` = c.j_sl_ncsbjd,0,1) as j_sl_ncczsbjd415,
IF(a.`j_sl_ncxxsbjd` = d.j_sl_ncsbjd,0,1) as j_sl_ncxxsbjd415,/*年初学生数中随班就读学生人数*/

IF(a.j_sl_ncjsxs = a.j_sl_ncgzjsxs + a.j_sl_ncczjsxs + a.j_sl_ncxxjsxs,0,1) as j_sl_ncjsxs,
IF(a.`j_sl_ncgzjsxs` = b.j_sl_ncjsxs,0,1) as j_sl_ncgzjsxs415,
IF(a.`j_sl_ncczjsxs` = c.j_sl_ncjsxs,0,1) as j_sl_ncczjsxs415,
IF(a.`j_sl_ncxxjsxs` = d.j_sl_ncjsxs,0,1) as j_sl_ncxxjsxs415,/*年初学生数中寄宿学生人数*/

IF(a.j_sl_nmxss = a.j_sl_nmgz + a.j_sl_nmcz + a.j_sl_nmxx,0,1) as j_sl_nmxss,
IF(a.`j_sl_nmgz` = b.j_sl_nmxss,0,1) as j_sl_nmgz415,
IF(a.`j_sl_nmcz` = c.j_sl_nmxss,0,1) as j_sl_nmcz415,
IF(a.`j_sl_nmxx` = d.j_sl_nmxss,0,1) as j_sl_nmxx415,/*年末学生数*/

IF(a.j_sl_nmsbjd = a.j_sl_nmgzsbjd + a.j_sl_nmczsbjd + a.j_sl_nmxxsbjd,0,1) as j_sl_nmsbjd,
IF(a.`j_sl_nmgzsbjd` = b.j_sl_nmsbjd,0,1) as j_sl_nmgzsbjd415,
IF(a.`j_sl_nmczsbjd` = c.j_sl_nmsbjd,0,1) as j_sl_nmczsbjd415,
IF(a.`j_sl_nmxxsbjd` = d.j_sl_nmsbjd,0,1) as j_sl_nmxxsbjd415,/*年末学生数随班就读学生人数*/

IF(a.j_sl_nmjsxs = a.j_sl_nmgzjsxs + a.j_sl_nmczjsxs + a.j_sl_nmxxjsxs,0,1) as j_sl_nmjsxs,
IF(a.`j_sl_nmgzjsxs` = b.j_sl_nmjsxs,0,1) as j_sl_nmgzjsxs415,
IF(a.`j_sl_nmczjsxs` = c.j_sl_nmjsxs,0,1) as j_sl_nmczjsxs415,
IF(a.`j_sl_nmxxjsxs` = d.j_sl_nmjsxs,0,1) as j_sl_nmxxjsxs415/*年末学生数中寄宿学生人数*/";
                }
                if (i > 30 && i < 50)
                {
                    twhere += string.Format(" b.{0} + c.{0} + d.{0}!= a.{0} ", columnNames[i]);
                    tselect3 += string.Format("IF(a.{0}-b.{0}-c.{0} -d.{0}=0,0,1) AS {0}", columnNames[i]);
                }
                if (i != (columnNames.Length - 1))
                {
                    if (i < 7 || (i > 30 && i < 50))
                    {
                        twhere += "OR  ";
                        tselect3 += " ,";
                    }
                }
            }
            twhere += tselect2;
            tselect3 += tselect;
            reSql = string.Format(@"select a.dwdm,{0} from {1} a,{1} b,{1} c,{1} d WHERE
{2}	a.`dwdm` = b.`dwdm`
AND b.`dwdm` = c.`dwdm`
AND c.`dwdm` = d.`dwdm`
AND a.`zxxcfxxlb` = '415'
AND b.`zxxcfxxlb` = '411'
AND c.`zxxcfxxlb` = '413'
AND d.`zxxcfxxlb` = '61'
 AND({3})",
             tselect3,
             tableName,
             string.IsNullOrWhiteSpace(dwdm) ? "" : string.Format(" a.dwdm='{0}' AND ", EscapeSqlValue(dwdm)),
             twhere);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, reSql);
        }

        /// <summary>
        /// True when at least one state row has State 1, within the dqdm prefix when one is given;
        /// Convert.ToBoolean turns a count of 0 into false and any other count, e.g. 3, into true.
        /// </summary>
        public bool GetDataState(string dqdm)
        {
            string sql = string.Format("SELECT COUNT(*) FROM jtable_data_state WHERE State=1{0};", string.IsNullOrWhiteSpace(dqdm) ? "" : " AND DQDM LIKE '" + EscapeSqlValue(dqdm) + "%'");
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            // The column is read by the label MySQL gives an unaliased COUNT(*).
            return Convert.ToBoolean(dt.Rows[0]["COUNT(*)"]);
        }

        /// <summary>
        /// One UPDATE per unit code goes into a single batch that sets State to 1 on that unit's
        /// state rows; the return value is whatever count the helper reports for the batch.
        /// </summary>
        public int UpdateJtableState(List<string> list)
        {
            StringBuilder SbSql = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                SbSql.AppendFormat("UPDATE jtable_data_state SET State=1 WHERE dwdm='{0}';", EscapeSqlValue(list[i]));
            }

            return SqlHelper.DataBaseHelper.ExecuteNonQuery(SbSql.ToString());
        }

        public DataTable GetSchoolToXXDM(string xxdm)
        {
            // The argument is compared with XXMC, not XXDM, and every schoolinfo row with that
            // XXMC is returned.
            string sql = string.Format("SELECT XXDM,DQDM,LSGXDM,XXLBDM,CXFLDM,XXMC,JGS FROM schoolinfo WHERE XXMC='{0}'", EscapeSqlValue(xxdm));
            return SqlHelper.DataBaseHelper.GetDataTable(sql);
        }

        /// <summary>
        /// Creates blank report rows for one school and resets its state row. lists is positional:
        /// [0] is the unit code (DWDM), [1] the DQDM, [3] the type code, and [2] and [4] are
        /// written to columns 5 and 7 by InsertStrs. Each named table is cleared for the unit and
        /// refilled with one row per zxxcfxxlb value the type code calls for.
        /// </summary>
        public void InsertJSDR(List<string> tablenames, List<string> lists)
        {
            StringBuilder SbSql = new StringBuilder();
            int xxflag = 0;
            // ZXXCFMode is written as 1 for type codes 412, 414 and 415 and as 0 for all others.
            if (lists[3] == "412" || lists[3] == "414" || lists[3] == "415")
            {
                xxflag = 1;
            }
            else
            {
                xxflag = 0;
            }
            //取优先值
            var server = DALResolver.Instance.Resolve<IDALJTableDataState>();
            // The unit's existing state rows decide what is written: none gives a fresh row with
            // empty TBR, FZR and TEL; exactly one gives a fresh row that keeps that row's TBR, FZR
            // and TEL; two or more add no state statement, so those rows stay as they are. A fresh
            // row starts with State 1 and DataValid 0.
            var list = server.Select(lists[0]);
            if (list.Count == 0)
            {
                SbSql.AppendFormat("delete from jtable_data_state WHERE DWDM='{0}';" +
                    "INSERT INTO jtable_data_state  (DWDM,DWOption,DQDM,State,DataValid,NullDescription,ZXXCFMode,ZXXCFExtend,TBR,FZR,TEL,UpdateTime,Version) " +
                    "VALUES ('{0}', {1}, '{2}', {3}, {4}, '{5}', {6}, '{7}', '{8}', '{9}','{10}','{11}','{12}'); ", EscapeSqlValue(lists[0]), 0, EscapeSqlValue(lists[1]),
                   1, 0, "", xxflag, "", "", "", "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "");
            }
            else
                if (list.Count == 1)
                {
                    SbSql.AppendFormat("delete from jtable_data_state WHERE DWDM='{0}';" +
                   "INSERT INTO jtable_data_state  (DWDM,DWOption,DQDM,State,DataValid,NullDescription,ZXXCFMode,ZXXCFExtend,TBR,FZR,TEL,UpdateTime,Version) " +
                   "VALUES ('{0}', {1}, '{2}', {3}, {4}, '{5}', {6}, '{7}', '{8}', '{9}','{10}','{11}','{12}'); ", EscapeSqlValue(lists[0]), 0, EscapeSqlValue(lists[1]),
                   1, 0, "", xxflag, "", EscapeSqlValue(list[0].TBR), EscapeSqlValue(list[0].FZR), EscapeSqlValue(list[0].TEL), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "");
                }
            foreach (var item in tablenames)
            {
                // Existing rows for the unit are counted and deleted at once, ahead of and apart
                // from the batch built in SbSql, which runs only at the end.
                string sqlcount = string.Format("SELECT COUNT(*) as count FROM {0} WHERE dwdm='{1}';", item, EscapeSqlValue(lists[0]));
                DataTable tables = SqlHelper.DataBaseHelper.GetDataTable(sqlcount);
                if (tables != null && tables.Rows.Count != 0 && Convert.ToInt32(tables.Rows[0]["count"]) > 0)
                {
                    string sqldele = string.Format("delete FROM {0} WHERE dwdm='{1}';", item, EscapeSqlValue(lists[0]));
                    SqlHelper.DataBaseHelper.ExecuteNonQuery(sqldele);
                }
                string[] zongheLB = new string[] { "412", "411", "413" };
                string[] gaoMirge = new string[] { "414", "413", "61" };
                string[] xiaomirge = new string[] { "415", "411", "413", "61" };
                // The type code sets which zxxcfxxlb rows are inserted: 412 gives 412, 411 and
                // 413; 414 gives 414, 413 and 61; 415 gives 415, 411, 413 and 61; any other gives
                // a single row with 0. These are the row sets the Calculatej2_1 checks compare.
                if (lists[3] == "412")
                {
                    for (int i = 0; i < zongheLB.Length; i++)
                    {
                        string itemName = zongheLB[i];//他的值 
                        SbSql.Append(InsertStrs(item, itemName, lists));
                    }
                }
                else
                    if (lists[3] == "414")
                    {
                        for (int i = 0; i < gaoMirge.Length; i++)
                        {
                            string itemName = gaoMirge[i];//他的值 
                            SbSql.Append(InsertStrs(item, itemName, lists));
                        }
                    }
                    else
                        if (lists[3] == "415")
                        {
                            for (int i = 0; i < xiaomirge.Length; i++)
                            {
                                string itemName = xiaomirge[i];//他的值 
                                SbSql.Append(InsertStrs(item, itemName, lists));
                            }
                        }
                        else
                        {
                            SbSql.Append(InsertStrs(item, "0", lists));
                        }
            }
            // The state statements and all inserts run together in this one call, without a
            // transaction.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(SbSql.ToString());
        }

        /// <summary>
        /// 插入的语句的方法
        /// </summary>
        /// <param name="item"></param>返回表名
        /// <param name="zxxcflb"></param>咱列值
        /// <param name="lists"></param>插入值
        /// <returns></returns>
        private string InsertStrs(string item, string zxxcflb, List<string> lists)
        {
            StringBuilder SbSql = new StringBuilder();
            List<string> liststr = new List<string>();
            // Mapping that GetMapping returns for its fixed first argument and the lower-cased
            // table name; its column list, including ReadOnly and UNVisiable items, is both the
            // INSERT column list and the template for the values.
            var map = JTableLibUnity.ReporterConfigratrue.GetMapping(2020, item.ToLower());
            var condition = SelectColumns(item, map, true);
            string[] columns = SelectColumns(item, map, true).Split(',');
            for (int j = 0; j < columns.Length; j++)
            {
                // Values follow column position, so the mapping's leading columns must be in the
                // expected order: position 0 gets lists[0], 1 gets lists[1], 3 the zxxcflb value
                // unquoted, 5, 6 and 7 get lists[2], lists[3] and lists[4], 13 the current time,
                // and the other positions up to 13 an empty string written as "".
                if (j <= 13)
                {
                    switch (j)
                    {
                        case 0:
                            columns[j] = string.Format("'{0}'", EscapeSqlValue(lists[0]));//单位id
                            break;
                        case 1:
                            columns[j] = string.Format("'{0}'", EscapeSqlValue(lists[1]));//行政区划
                            break;
                        case 3:
                            columns[j] = string.Format("{0}", zxxcflb);//咱校教育列表
                            break;
                        case 5:
                            columns[j] = string.Format("'{0}'", EscapeSqlValue(lists[2]));
                            break;
                        case 6:
                            columns[j] = string.Format("'{0}'", EscapeSqlValue(lists[3]));//学校类型
                            break;
                        case 7:
                            columns[j] = string.Format("'{0}'", EscapeSqlValue(lists[4]));//层面类型
                            break;
                        case 13:
                            columns[j] = string.Format("'{0}'", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));//UpdateTime
                            break;
                        default:
                            columns[j] = " \"\" ";
                            break;
                    }
                    liststr.Add(columns[j]);
                }
                else
                {
                    // Every position from 14 on gets 0; a table with 20 columns gets 0 in
                    // positions 14 to 19.
                    columns[j] = "0";
                    liststr.Add(columns[j]);
                }
            }
            //将这个数组1表里面的数据取出
            string valus = string.Join(",", liststr);
            //插入数据字符串表
            return SbSql.AppendFormat("insert into {0}({1}) values({2}); ", item, condition, valus).ToString();
        }

        /// <summary>
        /// Lists a data table's rows under a region prefix with their school, lsgx and type names,
        /// optionally narrowed by lsgx codes, unit codes and type codes. Each non-null array is
        /// rewritten in place with SQL condition text, so the caller's arrays no longer hold plain
        /// codes after the call.
        /// </summary>
        public DataTable GetAllDWDMBydqdm(string dqdm, string tableName, string[] lsgxdms, string[] xxlbdms, string[] xxdms)
        {
            string xxdmsCondintion = string.Empty;
            if (xxdms != null)
            {
                for (int i = 0; i < xxdms.Length; i++)
                {
                    // Example: { "A", "B" } becomes " j.DWDM='A' " and " j.DWDM='B' ", joined into
                    // " and ( j.DWDM='A'  or  j.DWDM='B' ) ".
                    xxdms[i] = string.Format(" j.DWDM='{0}' ", EscapeSqlValue(xxdms[i]));
                }
                xxdmsCondintion = string.Format(" and ({0}) ", string.Join(" or ", xxdms));
            }

            string xxlbdmsCondition = string.Empty;
            if (xxlbdms != null)
            {
                for (int i = 0; i < xxlbdms.Length; i++)
                {
                    // Type and lsgx codes are compared with schoolinfo's columns rather than the
                    // data table's, and as quoted strings.
                    xxlbdms[i] = string.Format(" s.xxlbdm='{0}' ", EscapeSqlValue(xxlbdms[i]));
                }
                xxlbdmsCondition = string.Format(" and ({0}) ", string.Join(" or ", xxlbdms));
            }

            string lsgxdmsCondition = string.Empty;
            if (lsgxdms != null)
            {
                for (int i = 0; i < lsgxdms.Length; i++)
                {
                    lsgxdms[i] = string.Format(" s.lsgxdm='{0}' ", EscapeSqlValue(lsgxdms[i]));
                }
                lsgxdmsCondition = string.Format(" and ({0}) ", string.Join(" or ", lsgxdms));
            }

            // The inner joins to lsgxdminfo and xxlbdminfo use the data table's codes, so a row
            // whose lsgxdm or xxlbdm has no entry there is left out.
            string sql = string.Format("SELECT j.DQDM,j.DWDM,s.XXMC,s.LSGXDM,s.XXLBDM,j.zxxcfxxlb,l.LSGXMC,x.XXLBMC FROM {1} j JOIN schoolinfo s  ON j.DWDM=s.XXDM JOIN lsgxdminfo l ON j.lsgxdm=l.LSGXDM JOIN xxlbdminfo x ON j.xxlbdm=x.XXLBDM WHERE j.DQDM like '{0}%'", EscapeSqlValue(dqdm), tableName);
            if (!string.IsNullOrEmpty(lsgxdmsCondition))
            {
                sql += lsgxdmsCondition;
            }
            if (!string.IsNullOrEmpty(xxdmsCondintion))
            {
                sql += xxdmsCondintion;
            }
            if (!string.IsNullOrEmpty(xxlbdmsCondition))
            {
                sql += xxlbdmsCondition;
            }
            return SqlHelper.DataBaseHelper.GetDataTable(sql);
        }

        /// <summary>
        /// For each named table, compares one unit's code columns with schoolinfo and returns 1
        /// where they differ and 0 where they match, over rows with zxxcfxxlb 0 or equal to xxlbdm;
        /// every table must have dqdm, j_sl_jgs, lsgxdm, xxlbdm and cxfldm columns. Results are
        /// renamed by position as in Select.
        /// </summary>
        public DataSet GetDifferentSchool(string dwdm, string[] dataTableNames)
        {
            StringBuilder SbSql = new StringBuilder();
            foreach (var item in dataTableNames)
            {
                SbSql.AppendFormat("SELECT IF(j.dqdm=s.DQDM,0,1) AS DQDM,IF(j.j_sl_jgs=s.JGS,0,1) AS JGS,IF(j.lsgxdm=s.LSGXDM,0,1) AS LSGXDM,IF(j.xxlbdm=s.XXLBDM,0,1) AS XXLBDM,IF(j.cxfldm=s.CXFLDM,0,1) AS CXFLDM FROM {0} j,schoolinfo s WHERE j.dwdm=s.XXDM AND j.dwdm='{1}' AND (j.zxxcfxxlb = 0 OR (j.zxxcfxxlb <> 0 AND j.xxlbdm = j.zxxcfxxlb));", item, EscapeSqlValue(dwdm));
            }

            var ds = SqlHelper.DataBaseHelper.GetDataSet(SbSql.ToString());
            if (ds != null && ds.Tables.Count > 0)
            {
                for (int i = 0; i < dataTableNames.Length; i++)
                {
                    ds.Tables[i].TableName = dataTableNames[i];
                }
            }
            return ds;
        }

        /// <summary>
        /// Row-level counterpart of GetJTableByMapping: the same per-mapping SELECT with the same
        /// region, unit and lsgx filters, but without aggregation, so each matching data row comes
        /// back; the type-code rules differ as noted below.
        /// </summary>
        public DataSet GetJTableMapping(string[] dqdms, string[] xxdms, short[] xxlbdms, short[] lsgxdms, short zxxcflb, bool wanzhongleiContains, JTableLibUnity.Model.ModelJTableMapping[] mappings)
        {
            string topTableName = "j.";

            StringBuilder SbSql = new StringBuilder();
            foreach (var mapping in mappings)
            {
                //j1_1   
                var items = mapping.Items;
                StringBuilder selectSql = new StringBuilder();
                for (int i = 0; i < items.Count; i++)
                {
                    JTableLibUnity.Model.ModelJTableMappingItem item = items[i];
                    if (item.IsDataCell)
                    {
                        // Data cells are only wrapped in parentheses, e.g. (j.j_sl_ncxss) as
                        // j_sl_ncxss.
                        selectSql.AppendFormat("({1}{0}) as {0},", item.DataColumnName, topTableName);
                    }
                    else
                    {
                        if (item.DataOption != JTableLibUnity.Model.ReadWriteOptions.Disable && item.DataOption != JTableLibUnity.Model.ReadWriteOptions.UIReadOnly)
                        {
                            selectSql.AppendFormat("{1}{0} as {0},", item.DataColumnName, topTableName);
                        }
                    }
                }
                ///将后面逗号去除
                selectSql.Length--;
                SbSql.Append("select ");
                SbSql.Append(selectSql.ToString());
                #region 取值SQL
                //取值SQL
                SbSql.AppendFormat(" from {0} {1} ", mapping.DataTableName, topTableName.Trim('.'));
                SbSql.Append(" join jtable_data_state s on j.dwdm=s.dwdm ");
                List<string> where = new List<string>();
                if (dqdms != null && dqdms.Length > 0 && dqdms != null && dqdms.Length > 0 && !dqdms.Contains("00"))
                {
                    List<string> dqdmWhere = new List<string>();
                    foreach (var dqdm in dqdms)
                    {
                        dqdmWhere.Add(string.Format(" (j.dqdm like '{0}%') ", EscapeSqlValue(dqdm)));
                    }
                    where.Add(string.Format(" ({0}) ", string.Join(" or ", dqdmWhere)));
                }
                if (xxdms != null && xxdms.Length > 0)
                {
                    List<string> xxdmWhere = new List<string>();
                    foreach (var xxdm in xxdms)
                    {
                        xxdmWhere.Add(string.Format(" (j.dwdm = '{0}') ", EscapeSqlValue(xxdm)));
                    }
                    where.Add(string.Format(" ({0}) ", string.Join(" or ", xxdmWhere)));
                }
                if (lsgxdms != null && lsgxdms.Length > 0)
                {
                    where.Add(string.Format(" j.lsgxdm in ({0})", string.Join(",", lsgxdms)));
                }

                if (xxlbdms != null && xxlbdms.Length > 0)
                {
                    List<string> xxlbWhere = new List<string>();
                    foreach (var xxlbitem in xxlbdms)
                    {
                        #region J1...J6进行学校类型返回的整理

                        #region 校验整理
                        //增加万中类
                        if (xxlbitem == 411 || xxlbitem == 413 || xxlbitem == 61)
                        {
                            // For 411, 413 and 61 only this one condition is added, whereas
                            // GetJTableByMapping also adds a zxxcfxxlb test for them.
                            if (wanzhongleiContains)
                            {
                                xxlbWhere.Add(string.Format(" (j.xxlbdm={0} or j.zxxcfxxlb={0} )", xxlbitem));
                            }
                            else
                            {
                                xxlbWhere.Add(string.Format(" (j.xxlbdm={0} )", xxlbitem));
                            }
                        }
                        else
                        {
                            // 412, 414 and 415 match on xxlbdm alone, so every row of such a
                            // school comes back whatever its zxxcfxxlb; there is no special case
                            // for lists made only of these codes.
                            if (xxlbitem == 412 || xxlbitem == 414 || xxlbitem == 415)
                            {
                                //允许分校新旧
                                xxlbWhere.Add(string.Format(" (j.xxlbdm={0} )", xxlbitem));
                            }
                            else
                            {
                                // Any other code keeps only rows whose zxxcfxxlb is 0 or equals
                                // xxlbdm.
                                xxlbWhere.Add(string.Format(" (j.xxlbdm={0} and (zxxcfxxlb=0 or ( zxxcfxxlb>0 and zxxcfxxlb=xxlbdm)) )", xxlbitem));
                            }
                        }
                        #endregion
                        #endregion
                    }
                    where.Add(string.Format("({0})", string.Join(" or ", xxlbWhere)));
                }
                else
                {
                    where.Add(" (zxxcfxxlb=0 or ( zxxcfxxlb>0 and zxxcfxxlb=xxlbdm)) ");
                }

                if (where.Count > 0)
                {
                    SbSql.AppendFormat(" where {0}", string.Join(" and ", where));
                }
                SbSql.Append(";");
                #endregion
            }

            var ds = SqlHelper.DataBaseHelper.GetDataSet(SbSql.ToString());
            for (int i = 0; i < ds.Tables.Count; i++)
            {
                ds.Tables[i].TableName = mappings[i].DataTableName;
            }
            return ds;
        }


        /// <summary>
        /// Recomputes j2_4 totals for every unit in four statements sent as one batch. The first
        /// three rebuild j_hj_jyfy, j_hj_dwglfy and j_hj_ywhdfy from their six component columns;
        /// the fourth sums those three with five other j_hj_ columns into j_hj_bnfy, so it must
        /// stay after them. Each statement touches only rows whose stored total differs.
        /// </summary>
        public void UpdateJ2_4hjColumn()
        {
            StringBuilder sb = new StringBuilder();

            // Example: components 10, 20, 0, 5, 0 and 0 set j_hj_jyfy to 35 when it holds any
            // other value.
            sb.Append("update j2_4 set j_hj_jyfy=(j_gzfl_jyfy+j_dgrhjtbz_jyfy+j_sphfw_jyfy+j_gdzczj_jyfy+j_wxzctx_jyfy+j_jtzyjj_jyfy) where j_hj_jyfy<>(j_gzfl_jyfy+j_dgrhjtbz_jyfy+j_sphfw_jyfy+j_gdzczj_jyfy+j_wxzctx_jyfy+j_jtzyjj_jyfy);");
            sb.Append("update j2_4 set j_hj_dwglfy=(j_gzfl_dwglfy+j_dgrhjtbz_dwglfy+j_sphfw_dwglfy+j_gdzczj_dwglfy+j_wxzctx_dwglfy+j_jtzyjj_dwglfy) where j_hj_dwglfy<>(j_gzfl_dwglfy+j_dgrhjtbz_dwglfy+j_sphfw_dwglfy+j_gdzczj_dwglfy+j_wxzctx_dwglfy+j_jtzyjj_dwglfy);");
            sb.Append("update j2_4 set j_hj_ywhdfy=(j_gzfl_ywhdfy+j_dgrhjtbz_ywhdfy+j_sphfw_ywhdfy+j_gdzczj_ywhdfy+j_wxzctx_ywhdfy+j_jtzyjj_ywhdfy) where j_hj_ywhdfy<>(j_gzfl_ywhdfy+j_dgrhjtbz_ywhdfy+j_sphfw_ywhdfy+j_gdzczj_ywhdfy+j_wxzctx_ywhdfy+j_jtzyjj_ywhdfy);");
            sb.Append("update j2_4 set j_hj_bnfy=(j_hj_ywhdfy+j_hj_dwglfy+j_hj_jyfy+j_hj_zcczfy+j_hj_sjsjfy+j_hj_dfsdwbzfy+j_hj_sdsfy+j_hj_qtfy) where j_hj_bnfy<>(j_hj_ywhdfy+j_hj_dwglfy+j_hj_jyfy+j_hj_zcczfy+j_hj_sjsjfy+j_hj_dfsdwbzfy+j_hj_sdsfy+j_hj_qtfy);");

            SqlHelper.DataBaseHelper.ExecuteNonQuery(sb.ToString());
        }
        /// <summary>
        /// JtableCopyController_Finished/JtableValidateController_Finished 列下级单位   返回数据
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="jtableType"></param>
        /// <param name="codeDBName"></param>
        /// <param name="dataDBName"></param>
        /// <returns></returns>
        public DataTable GetValidDW(string dqdm, string jtableType, string codeDBName = "", string dataDBName = "")
        {
            if (!string.IsNullOrEmpty(codeDBName) && !codeDBName.EndsWith("."))
            {
                codeDBName += ".";
            }
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith("."))
            {
                dataDBName += ".";
            }
            // Non-paged list of the units for jtableType. Unlike the paged GetValidDW and
            // GetValidTotalCount, j4 and j5 here do not limit DQDM to six characters, so for those
            // types this list can hold more region rows than the count reports.
            string temp = string.Empty;
            if (dqdm == "00")
            {
                dqdm = string.Empty;
            }
            dqdm = EscapeSqlValue(dqdm);
            switch (jtableType)
            {
                case "all":
                    temp = string.Format(@" SELECT * FROM (
SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.JGS,s.LSGXDM,s.XXLBDM,s.CXFLDM, s.PHX,s.MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%'
UNION ALL
SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS JGS,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX ,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND r.DQDM LIKE '{0}%'
) AS TEMP
", dqdm, dataDBName, codeDBName);
                    break;
                case "j1":
                    temp = string.Format("SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.JGS,s.LSGXDM,s.XXLBDM,s.CXFLDM, s.PHX,s.MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;

                case "j2":
                    temp = string.Format("SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.JGS,s.LSGXDM,s.XXLBDM,s.CXFLDM, s.PHX,s.MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM NOT LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;
                case "j3":
                    temp = string.Format("SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS JGS,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=2 AND LENGTH(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "j4":
                    temp = string.Format("SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS JGS,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=1", dqdm, dataDBName, codeDBName);
                    break;
                case "j5":
                    temp = string.Format("SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS JGS,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=0", dqdm, dataDBName, codeDBName);
                    break;
                case "jb":
                    temp = string.Format("SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS JGS,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND ((r.levelNum=2 AND LENGTH(r.DQDM)>6) OR r.levelNum=-1)", dqdm, dataDBName, codeDBName);
                    break;
                case "cf":
                    temp = string.Format("SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.JGS,s.LSGXDM,s.XXLBDM,s.CXFLDM, s.PHX,s.MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM IN (415,414,412)", dqdm, dataDBName, codeDBName);

                    break;
            }

            // No LIMIT: every matching unit comes back in DWDM order.
            temp += " ORDER BY DWDM;";
            return SqlHelper.DataBaseHelper.GetDataTable(temp);
        }

        /// <summary>
        /// SelectJTableDataByDqdm
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="jtableType"></param>
        /// <returns></returns>
        public DataSet SelectJTableDataByDqdm(string dqdm, string jtableType)
        {
            // One statement per table keeps the batch aligned with dataTableNames: tables whose
            // name starts with jtableType, ignoring case, return the region's rows, and all others
            // run WHERE 1=0, which yields an empty table with the right columns. Example:
            // jtableType "J1" fills a table named j1_1 and leaves one named j2_1 empty.
            var dataTableNames = CommenTableName.ValidateJTablDataRows.Keys.ToArray();
            StringBuilder SbSql = new StringBuilder();
            foreach (var tableName in dataTableNames)
            {
                if (tableName.StartsWith(jtableType, StringComparison.CurrentCultureIgnoreCase))
                {
                    // The filter is a prefix match on the data table's own dqdm column.
                    SbSql.AppendFormat("SELECT * FROM {0} where dqdm like '{1}%' ORDER BY DWDM;", tableName, EscapeSqlValue(dqdm));
                }
                else
                {
                    SbSql.AppendFormat("SELECT * FROM {0} where 1=0;", tableName);
                }
            }

            var ds = SqlHelper.DataBaseHelper.GetDataSet(SbSql.ToString());
            if (ds != null && ds.Tables.Count > 0)
            {
                for (int i = 0; i < dataTableNames.Length; i++)
                {
                    ds.Tables[i].TableName = dataTableNames[i];
                }
            }
            return ds;
        }

        /// <summary>
        /// 转义写入SQL字符串中的值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlValue(string value)
        {
            // A null value stays null, and string.Format writes it as nothing, so a null code
            // becomes '' in the SQL. MySqlHelper.EscapeString escapes quote and backslash
            // characters for use inside a quoted literal; % and _ are left as they are and still
            // act as wildcards in the LIKE prefixes built from escaped values.
            return value == null ? null : global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// 将逗号分隔的代码列表转为带引号并转义的IN列表
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private static string BuildSqlInList(string list)
        {
            // A null, empty or blank list gives an empty string.
            if (string.IsNullOrWhiteSpace(list))
            {
                return string.Empty;
            }
            var items = new List<string>();
            // Each comma-separated part is trimmed, loses one pair of matching outer quotes, and
            // is escaped and re-quoted. Example: " 'A01' , "B02",C03" gives 'A01','B02','C03'; an
            // empty part, as in the middle of "A,,B", becomes ''.
            foreach (var part in list.Split(','))
            {
                var value = part.Trim();
                // Quotes are stripped only when the part has at least two characters and starts
                // and ends with the same quote character, so a part such as 'A01" keeps both
                // quotes and is escaped as text.
                if (value.Length >= 2 && (value[0] == '\'' || value[0] == '"') && value[value.Length - 1] == value[0])
                {
                    value = value.Substring(1, value.Length - 2);
                }
                items.Add("'" + EscapeSqlValue(value) + "'");
            }
            return string.Join(",", items);
        }

        //通过表记录，修改数据校验结果等。
        private static string[] j12TableNames = new string[] { "j1_1", "j1_2", "j1_2f", "j1_3", "j1_3f", "j1_4", "j1_5", "j1_6", "j1_7", "j1_8", "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4", "j2_5", "j2_6", "j2_7" };
    }
}
