/*
 * Reads, rewrites and cross-checks the per-unit report tables on SQL Server, keyed by unit code
 * DWDM and, for split units, by zxxcfxxlb as well. Most methods format their arguments into SQL
 * text, passing free-text values through EscapeSql or QuoteSqlList, and hand that text to
 * DataBaseHelper. Several methods batch one statement per table and then rename the result tables
 * by position, so statement order and name order must match. GetValidTotalCount and the two
 * region-based GetValidDW overloads share one filter per table type, and SyncData runs a fixed
 * order of deletes and updates over the nineteen tables in j12TableNames inside a single
 * transaction. The checking methods self-join a table to its split rows using the column list from
 * SelectColumns, and InsertJSDR creates the split rows those checks later join.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using Beldevo.Model.Commen;
using IxvoLia.DataAccess;
using static IxvoLia.DataAccess.SqlHelper;

namespace Beldevo.Year_2020_Rep.DataAccess.JTable
{
    /// <summary>
    /// Keeps no instance fields; each method builds its SQL from its own arguments and the static
    /// table list below.
    /// </summary>
    public class SqlServerDALJTable : IDALJTable
    {
        /// <summary>
        /// Written to only by SyncData, which logs its rollback error and its summary of changed
        /// row counts here.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(SqlServerDALJTable));

        /// <summary>
        /// The nineteen report tables that SyncData walks in each of its per-table steps. Each one
        /// needs dwdm, gjcf, zxxcfxxlb, reserved, cxfldm, xxlbdm, lsgxdm and dqdm columns, or the
        /// statements that use them fail and the whole sync rolls back.
        /// </summary>
        private static string[] j12TableNames = new string[] { "j1_1", "j1_2", "j1_2f", "j1_3", "j1_3f", "j1_4", "j1_5", "j1_6", "j1_7", "j1_8", "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4", "j2_5", "j2_6", "j2_7" };

        /// <summary>
        /// Doubles every single quote so the value stays inside one '...' literal; for example
        /// O'Neil becomes O''Neil. Null comes back as null, which string.Format renders as an empty
        /// string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma-separated code list into a quoted IN list. Each item is trimmed, one
        /// surrounding pair of quotes is removed and the doubled quotes inside it are undone, then
        /// it is escaped and quoted again, so "a, 'b'" and "a,b" both give 'a','b'. Empty items
        /// stay as '' and a null list throws on Split.
        /// </summary>
        private static string QuoteSqlList(string list)
        {
            var items = new List<string>();
            foreach (string part in list.Split(','))
            {
                string value = part.Trim();
                // The length test keeps a lone quote from counting as a pair: "'" is not stripped,
                // so it comes out as ''''.
                if (value.Length >= 2 && value.StartsWith("'") && value.EndsWith("'"))
                {
                    value = value.Substring(1, value.Length - 2).Replace("''", "'");
                }
                items.Add("'" + EscapeSql(value) + "'");
            }
            return string.Join(",", items);
        }

        /// <summary>
        /// 查询各表统计方案A的数据
        /// </summary>
        /// <param name="dataTableNames"></param>
        /// <param name="dwdm">单位代码</param>
        /// <returns>返回方案A的数据集</returns>
        public DataSet Select(string[] dataTableNames, string dwdm)
        {
            // One SELECT per table is sent as a single batch, so the result holds one table per
            // statement, in the same order as the names.
            StringBuilder strSql = new StringBuilder();

            foreach (string tableName in dataTableNames)
            {
                strSql.AppendFormat("SELECT * FROM {0} where DWDM='{1}' ;",
                    tableName, EscapeSql(dwdm));
            }
            DataSet dsResult = DataBaseHelper.GetDataSet(strSql.ToString());
            if (dsResult != null && dsResult.Tables.Count > 0)
            {
                // Renaming by index gives each result table its source name. This relies on the
                // batch returning exactly one table per name, in statement order.
                for (int i = 0; i < dataTableNames.Length; i++)
                {
                    dsResult.Tables[i].TableName = dataTableNames[i];
                }
            }
            return dsResult;
        }

        /// <summary>
        /// 获取指定的单位的数据集
        /// </summary>
        /// <param name="dwdmlist"></param>
        /// <returns></returns>
        public DataSet SelectJTableDataByDwdmlist(string dwdmlist)
        { 
              // The same key array drives both the statements and the renaming below, so names
              // stay aligned with results whatever order the keys come in.
              string[] dataTableNames = CommenTableName.ValidateJTablDataRows.Keys.ToArray();
              StringBuilder strSql = new StringBuilder();

              foreach (string tableName in dataTableNames)
              {
                  // QuoteSqlList turns input such as "u1,u2" into 'u1','u2'. ORDER BY DWDM keeps
                  // each unit's rows together in every table.
                  strSql.AppendFormat("SELECT * FROM {0} where DWDM in({1}) ORDER BY DWDM;",
                      tableName, QuoteSqlList(dwdmlist));
              }
              DataSet dsResult = DataBaseHelper.GetDataSet(strSql.ToString());
              if (dsResult != null && dsResult.Tables.Count > 0)
              {
                  for (int i = 0; i < dataTableNames.Length; i++)
                  {
                      dsResult.Tables[i].TableName = dataTableNames[i];
                  }
              }
              return dsResult;
        }

        /// <summary>
        /// 删除方案A的数据
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="dataTableNames"></param>
        /// <param name="dwdm">单位代码</param>
        /// <returns>返回是否成功</returns>
        public bool Delete(DbTransaction trans, string[] dataTableNames, string dwdm)
        {
            StringBuilder strSql = new StringBuilder();

            foreach (string tableName in dataTableNames)
            {
                strSql.AppendFormat("delete FROM {0} where DWDM='{1}' ;",
                    tableName, EscapeSql(dwdm));
            }

            // Returns true only when the batch reports more than zero affected rows, so a unit
            // with no rows in any table gives false even though nothing failed. All the deletes
            // run under the caller's transaction.
            return DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql.ToString()) > 0;
        }
        /// <summary>
        /// 插入方案A的数据
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="ds">方案A对应的数据集</param>
        /// <returns>返回插入是否成功</returns>
        public bool Add(DbTransaction trans, DataSet ds)
        {
            // Collects one result per row. The loop does not stop after a failed insert, so every
            // row is attempted under the caller's transaction.
            List<bool> listRes = new List<bool>();
            // An empty DataSet returns false. Tables that hold no rows return true, because the
            // result list stays empty and Exists finds no false.
            if (ds.Tables.Count == 0)
                return false;
            for (int i = 0; i < ds.Tables.Count; i++)
            {
                for (int j = 0; j < ds.Tables[i].Rows.Count; j++)
                {
                    // Each row becomes its own INSERT into the table named by its DataTable's
                    // TableName, so every table must carry its target name, as the readers in this
                    // class set it.
                    string strSql = SqlHelper.DataRowToInsertSql(ds.Tables[i].Rows[j], ds.Tables[i].TableName, new string[] { "recordid" });
                    listRes.Add(DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql) > 0);
                }
            }
            // True only if every insert reported at least one affected row.
            return !listRes.Exists(itor => itor == false);
        }

        /// <summary>
        /// Sets calculate1 in j1_2 and j2_2 to the difference j_bnsr_jyyssr minus j_hj_jyzc, taken
        /// from the j1_3 or j2_3 row with the same dwdm and zxxcfxxlb and never below zero. For
        /// example, 130 minus 100 stores 30, while 100 minus 130 stores 0. Both updates share the
        /// one escaped code and run without a transaction.
        /// </summary>
        public void AddCalculate1(string dwdm)
        {
            string strSql = string.Format(@"UPDATE j1_2 SET calculate1 = case when (j_bnsr_jyyssr - j_hj_jyzc) <0 then 0 else (j_bnsr_jyyssr - j_hj_jyzc) end FROM j1_3 WHERE j1_2.dwdm = j1_3.dwdm AND j1_2.zxxcfxxlb = j1_3.zxxcfxxlb AND j1_2.dwdm='{0}';
UPDATE j2_2 SET calculate1 = case when (j_bnsr_jyyssr - j_hj_jyzc) <0 then 0 else (j_bnsr_jyyssr - j_hj_jyzc) end FROM j2_3 WHERE j2_2.dwdm = j2_3.dwdm AND j2_2.zxxcfxxlb = j2_3.zxxcfxxlb AND j2_2.dwdm='{0}';", EscapeSql(dwdm));
            DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql);
        }

        /// <summary>
        /// 获取有效数据的合计
        /// </summary>
        /// <param name="dqdm">地区代码(如:410000)</param>
        /// <param name="jtableType">j1,j2,j3,j4,j5,jb:代表各基层数据</param>
        public  int GetValidTotalCount(string dqdm, string jtableType, string codeDBName = "", string dataDBName = "")
        {
            // A non-empty database name gets a trailing dot. For example, StatDB builds
            // StatDB.dbo.jtable_data_state, while an empty name leaves dbo.jtable_data_state in
            // the connection's current database.
            if (!string.IsNullOrEmpty(codeDBName) && !codeDBName.EndsWith("."))
            {
                codeDBName += ".";
            }
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith("."))
            {
                dataDBName += ".";
            }
            // 00 becomes an empty prefix, so LIKE '%' matches every region code.
            if (dqdm == "00")
                dqdm = string.Empty;
            dqdm = EscapeSql(dqdm);
            string sql = string.Empty;
            // Each case must keep the same filters as the matching case in both region-based
            // GetValidDW overloads, or the totals and the listed rows will differ. State 3 rows
            // are left out in every case. A type that is not listed leaves sql empty.
            switch (jtableType)
            {
                // Unlike the other cases, all counts state rows by their own DQDM without joining
                // schoolinfo or regioninfo, so it covers school and region units alike.
                case "all":
                    sql = string.Format(@"SELECT COUNT(*) FROM {1}dbo.jtable_data_state WHERE State!=3 AND  DQDM LIKE '{0}%' ", dqdm, dataDBName);
                    break;
                // j1 takes schools whose XXLBDM starts with 1, and j2 takes every other school
                // with a non-null XXLBDM.
                case "j1":
                    sql = string.Format(@"SELECT COUNT(*) FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.schoolinfo s  ON ds.DWDM=s.XXDM  WHERE  ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM LIKE '1%'", dqdm, dataDBName,codeDBName);
                    break;
                case "j2":
                    sql = string.Format(@"SELECT COUNT(*) FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.schoolinfo s  ON ds.DWDM=s.XXDM  WHERE  ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM NOT LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;
                // j3, j4 and j5 pick region units at levelNum 2, 1 and 0, each limited to codes of
                // at most six characters. jb takes the level-2 codes longer than six characters
                // plus every unit at levelNum -1.
                case "j3":
                    sql = string.Format(@"SELECT count(*) FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE  ds.DWOption=1 AND ds.State<>3 AND r.DQDM LIKE '{0}%' AND r.levelNum=2 AND LEN(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "j4":
                    sql = string.Format(@"SELECT count(*) FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3  AND r.DQDM LIKE '{0}%' AND r.levelNum=1 AND LEN(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "j5":
                    sql = string.Format(@"SELECT count(*) FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=0 AND LEN(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "jb":
                    sql = string.Format(@"SELECT count(*) FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3  AND r.DQDM LIKE '{0}%' AND ((r.levelNum=2 AND LEN(r.DQDM)>6) OR r.levelNum=-1)", dqdm, dataDBName, codeDBName);
                    break;
                // cf limits schools to category codes 415, 414 and 412, the same set that SyncData
                // and InsertJSDR treat as split types.
                case "cf":
                    sql = string.Format(@"SELECT COUNT(*) FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.schoolinfo s  ON ds.DWDM=s.XXDM  WHERE  ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND  s.XXLBDM IN (415,414,412)", dqdm, dataDBName, codeDBName);
                    break;
            }
            // The query returns a single count, read as an int.
            return DataBaseHelper.ExecuteScalar<int>(sql);
        }

        /// <summary>
        /// 获取单位有效状态的数据
        /// </summary>
        /// <param name="dqdm">地区代码(如:410000)</param>
        /// <param name="jtableType">j1,j2,j3,j4,j5,jb:代表各基层数据</param>
        public  DataTable GetValidDW(string dqdm, string jtableType, int index, int pagePize, string codeDBName = "", string dataDBName = "")
        {
            // Uses the same trailing-dot rule as GetValidTotalCount. Pass the same names to both
            // so the count and the pages come from the same tables.
            if (!string.IsNullOrEmpty(codeDBName) && !codeDBName.EndsWith("."))
            {
                codeDBName += ".";
            }
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith("."))
            {
                dataDBName += ".";
            }
            string strSql_return = string.Empty;
            if (dqdm == "00")
                dqdm = string.Empty;
            dqdm = EscapeSql(dqdm);
            switch (jtableType)
            {
                case "all":
                    // Rows are numbered by TEMP.DQDM here, and by dqdm then dwdm in the other
                    // cases. The paging wrapper below filters on this num column.
                    strSql_return = string.Format(@" SELECT ROW_NUMBER() OVER(ORDER BY TEMP.DQDM) AS num,* FROM (
SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.JGS,s.LSGXDM,s.XXLBDM,s.CXFLDM, s.PHX,s.MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%'
UNION ALL
SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS LSGXDM,0 AS JGS,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX ,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND r.DQDM LIKE '{0}%'
) AS TEMP
", dqdm, dataDBName, codeDBName);
                    break;
                case "j1":
                    strSql_return = string.Format(@"SELECT ROW_NUMBER() OVER(ORDER BY ds.dqdm,ds.dwdm) AS num,ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.JGS,s.LSGXDM,s.XXLBDM,s.CXFLDM, s.PHX,s.MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;
                case "j2":
                    strSql_return = string.Format(@"SELECT ROW_NUMBER() OVER(ORDER BY ds.dqdm,ds.dwdm) AS num,ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.JGS,s.LSGXDM,s.XXLBDM,s.CXFLDM, s.PHX,s.MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM NOT LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;
                case "j3":
                    strSql_return = string.Format(@"SELECT ROW_NUMBER() OVER(ORDER BY ds.dqdm,ds.dwdm) AS num,ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS JGS,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=2 AND LEN(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "j4":
                    strSql_return = string.Format(@"SELECT ROW_NUMBER() OVER(ORDER BY ds.dqdm,ds.dwdm) AS num,ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS JGS,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=1 AND LEN(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "j5":
                    strSql_return = string.Format(@"SELECT ROW_NUMBER() OVER(ORDER BY ds.dqdm,ds.dwdm) AS num,ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS JGS,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=0 AND LEN(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "jb":
                    strSql_return = string.Format(@"SELECT ROW_NUMBER() OVER(ORDER BY ds.dqdm,ds.dwdm) AS num,ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS JGS,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND ((r.levelNum=2 AND LEN(r.DQDM)>6) OR r.levelNum=-1)", dqdm, dataDBName, codeDBName);
                    break;
                case "cf":
                    strSql_return = string.Format(@"SELECT ROW_NUMBER() OVER(ORDER BY ds.dqdm,ds.dwdm) AS num,ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.JGS,s.LSGXDM,s.XXLBDM,s.CXFLDM, s.PHX,s.MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM IN (415,414,412)", dqdm, dataDBName, codeDBName);
                    break;
            }
            // A positive page size wraps the query in a CTE and keeps rows numbered index+1
            // through index+pagePize; for example, index 20 and size 10 give num 21 to 30. The
            // kept page is then sorted by DWDM. A size of zero or less returns every row with its
            // num and no outer ORDER BY.
            if (pagePize > 0)
            {
                strSql_return = string.Format(@"with dt as ({0}) SELECT * FROM dt WHERE dt.num>={1} AND dt.num<{2}  ORDER BY DWDM", strSql_return, index + 1, index + 1 + pagePize);
            }
            return DataBaseHelper.GetDataTable(strSql_return);
        }

        /// <summary>
        /// 获取单位有效状态的数据
        /// </summary>
        /// <param name="dwdm">单位代码</param>
        public  DataTable GetValidDW(string dwdm, string codeDBName = "", string dataDBName = "")
        {
            // This overload appends .dbo. itself, and its SQL names the tables with no schema, so
            // pass the bare database name: StatDB becomes StatDB.dbo.schoolinfo.
            if (!string.IsNullOrEmpty(codeDBName) && !codeDBName.EndsWith(".dbo."))
            {
                codeDBName += ".dbo.";
            }
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith(".dbo."))
            {
                dataDBName += ".dbo.";
            }
            dwdm = EscapeSql(dwdm);
            StringBuilder sb = new StringBuilder();
            // The school branch needs DWOption 0 and a schoolinfo row. The region branch needs
            // DWOption 1 and a regioninfo row at levelNum 2 or below with a code of at most six
            // characters. UNION ALL returns whichever branch matches.
            sb.AppendFormat(@"SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.JGS,s.LSGXDM,s.XXLBDM,s.CXFLDM, s.PHX,s.MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND ds.DWDM= '{0}' ", dwdm, dataDBName, codeDBName);
            sb.Append(" UNION ALL ");
            sb.AppendFormat(@"SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS JGS,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  ds.DWDM = '{0}' AND r.levelNum<=2 AND LEN(r.DQDM)<=6 ", dwdm, dataDBName, codeDBName);
            return DataBaseHelper.GetDataTable(sb.ToString());
        }

        /// <summary>
        /// 查询各表表头配置名
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public DataTable SelectTableInfo(string strSql)
        {
            // The SQL runs exactly as given, and the new DataTable is replaced by whatever the
            // helper returns.
            DataTable dt = new DataTable();
            dt = DataBaseHelper.GetDataTable(strSql);
            return dt;
        }

        /// <summary>
        /// 同步学校基本信息和数据
        /// </summary>
        public bool SyncData()
        {
            // strRes gathers one message for each step that changed rows and is logged after the
            // using blocks, so after a rollback the log still lists counts for changes that were
            // undone.
            StringBuilder strRes = new StringBuilder();
            bool bReturn = false;
            int rows = 0;
            // Takes a connection from ConnectionManager, opens it if needed and disposes it at the
            // end, so every step below runs on this one connection.
            using (ConnectionBase connection = ConnectionManager.Instance.Pop())
            {
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }

                // All steps share this transaction. Any exception rolls every step back, is
                // logged, and leaves the result false.
                using (DbTransaction transaction = connection.BeginTransaction())
                {
                    try
                    {
                        // Step order matters. Rows whose unit is gone from schoolinfo are removed
                        // first, then rows with no live state row (State other than 3), so state
                        // rows deleted here also clear their data rows in the later steps.
                        string strSql = @"delete FROM jtable_data_state WHERE dwoption=0 AND dwdm NOT IN(SELECT xxdm FROM schoolinfo)";
                        rows = DataBaseHelper.ExecuteNonQuery(transaction, CommandType.Text, strSql);
                        if(rows>0)
                            strRes.AppendFormat("delete data state has but schoolinfo don't has:{0}条", rows);

                        rows = 0;
                        strSql = "DELETE FROM validtip WHERE dwoption=0 AND dwdm NOT IN(SELECT xxdm FROM schoolinfo);";
                        rows = DataBaseHelper.ExecuteNonQuery(transaction, CommandType.Text, strSql);
                        if(rows>0)
                            strRes.AppendFormat("delete validtip has but schoolinfo don't has:{0}条", rows);

                        // Unlike the state and validtip deletes, the per-table delete has no
                        // dwoption filter, so any row whose dwdm is not a schoolinfo code is
                        // removed.
                        foreach (var item in j12TableNames)
                        {
                            rows = 0;
                            strSql = string.Format("DELETE FROM {0} WHERE dwdm NOT IN (SELECT xxdm FROM schoolinfo)", item);
                            rows = DataBaseHelper.ExecuteNonQuery(transaction, CommandType.Text, strSql);
                            if(rows>0)
                                strRes.AppendFormat("delete {1} has but schoolinfo don't has:{0}条", rows, item);
                        }

                        rows = 0;
                        // Second pass: validtip rows for school units with no state row at a State
                        // other than 3 are dropped, including units whose state rows were deleted
                        // just above.
                        strSql = "DELETE FROM validtip WHERE dwoption=0 AND dwdm NOT IN(SELECT dwdm FROM jtable_data_state WHERE dwoption=0 and State<>3);";
                        rows = DataBaseHelper.ExecuteNonQuery(transaction, CommandType.Text, strSql);
                        if (rows > 0)
                            strRes.AppendFormat("delete validtip has but data state don't has:{0}条", rows);

                        foreach (var item in j12TableNames)
                        {
                            rows = 0;
                            // The same rule applies to each report table: a unit whose state row
                            // is at State 3, or which has no state row, loses its rows.
                            strSql = string.Format("DELETE FROM {0} WHERE dwdm NOT IN (SELECT dwdm FROM jtable_data_state WHERE dwoption=0 and State<>3)", item);
                            rows = DataBaseHelper.ExecuteNonQuery(transaction, CommandType.Text, strSql);
                            if (rows > 0)
                                strRes.AppendFormat("delete {1} has but data state don't has:{0}条", rows, item);
                        }

                        //update
                        foreach (var item in j12TableNames)
                        {
                            rows = 0;
                            // A unit with two or more rows sharing dwdm, gjcf, zxxcfxxlb and
                            // reserved in any table is marked State 1 and DataValid 0. For
                            // example, two j1_1 rows for one unit with the same four values flag
                            // that unit.
                            strSql = string.Format(@"UPDATE jtable_data_state SET State=1,DataValid=0 WHERE EXISTS ( SELECT DWDM FROM  {0} j WHERE j.DWDM= jtable_data_state.DWDM GROUP BY dwdm,gjcf,zxxcfxxlb,reserved  HAVING COUNT(*)>1 )", item);
                            rows = DataBaseHelper.ExecuteNonQuery(transaction, CommandType.Text, strSql);
                            if (rows > 0)
                                strRes.AppendFormat("update jtable_data_state where  {1} has repeat record:{0}条", rows, item);
                        }

                        rows = 0;
                        // Also flags split-mode units (ZXXCFMode 1) whose own-category j2_1 row,
                        // for code 415, 414 or 412, has j_sl_ncxss plus j_sl_nmxss equal to 0.
                        strSql = @"UPDATE jd SET State=1,DataValid=0 from  jtable_data_state jd  WHERE EXISTS(SELECT dwdm FROM j2_1 WHERE xxlbdm IN (415,414,412) AND xxlbdm=zxxcfxxlb AND j_sl_ncxss+j_sl_nmxss=0 AND dwdm=jd.dwdm) AND  ZXXCFMode=1 ;";
                        rows = DataBaseHelper.ExecuteNonQuery(transaction, CommandType.Text, strSql);
                        if (rows > 0)
                            strRes.AppendFormat("update jtable_data_state where j_sl_ncxss+j_sl_nmxss=0 has:{0}条", rows);

                        foreach (var item in j12TableNames)
                        {
                            rows = 0;
                            // Three updates per table copy unit attributes from schoolinfo.
                            // Unsplit rows (zxxcfxxlb 0) take all four values. The row whose
                            // zxxcfxxlb equals its own xxlbdm takes all four and moves zxxcfxxlb
                            // to the new xxlbdm, so it remains that row. Other split rows keep
                            // their xxlbdm and take only cxfldm, lsgxdm and dqdm. Each update
                            // touches only rows that differ, so the logged count is the number of
                            // rows actually changed.
                            strSql = string.Format(@"UPDATE j SET j.cxfldm= s.cxfldm,j.xxlbdm=s.xxlbdm,j.lsgxdm=s.lsgxdm,j.dqdm=s.dqdm from {0} j INNER JOIN schoolinfo s ON j.dwdm = s.xxdm  WHERE zxxcfxxlb=0 AND (j.cxfldm<>s.cxfldm OR j.xxlbdm<>s.xxlbdm OR j.lsgxdm<>s.lsgxdm OR j.dqdm<>s.dqdm);UPDATE  j SET j.cxfldm= s.cxfldm,j.xxlbdm=s.xxlbdm,j.lsgxdm=s.lsgxdm,zxxcfxxlb=s.xxlbdm,j.dqdm=s.dqdm from {0} j INNER JOIN schoolinfo s ON j.dwdm = s.xxdm WHERE (zxxcfxxlb<>0 AND zxxcfxxlb=j.xxlbdm) AND (j.cxfldm<>s.cxfldm OR j.xxlbdm<>s.xxlbdm OR j.lsgxdm<>s.lsgxdm OR j.dqdm<>s.dqdm);UPDATE  j SET j.cxfldm= s.cxfldm,j.lsgxdm=s.lsgxdm,j.dqdm=s.dqdm from {0} j INNER JOIN schoolinfo s ON j.dwdm = s.xxdm WHERE (zxxcfxxlb<>0 AND zxxcfxxlb<>j.xxlbdm) AND (j.cxfldm<>s.cxfldm OR j.lsgxdm<>s.lsgxdm OR j.dqdm<>s.dqdm);", item);
                            rows = DataBaseHelper.ExecuteNonQuery(transaction, CommandType.Text, strSql);
                            if (rows > 0)
                                strRes.AppendFormat("update  {1} with schoolinfo property has record:{0}条", rows, item);
                        }

                        rows = 0;
                        // j_sl_jgs is copied from schoolinfo.jgs into j1_1 and j2_1 only, and only
                        // for unsplit rows or the row whose zxxcfxxlb equals its xxlbdm.
                        strSql = @"UPDATE  j  SET j.j_sl_jgs= s.jgs from j1_1 j INNER JOIN schoolinfo s ON j.dwdm = s.xxdm WHERE ( zxxcfxxlb=0 OR (zxxcfxxlb<>0 AND zxxcfxxlb=j.xxlbdm)) AND (j.j_sl_jgs<>s.jgs);UPDATE  j  SET j.j_sl_jgs= s.jgs from j2_1 j INNER JOIN schoolinfo s ON j.dwdm = s.xxdm WHERE ( zxxcfxxlb=0 OR (zxxcfxxlb<>0 AND zxxcfxxlb=j.xxlbdm)) AND (j.j_sl_jgs<>s.jgs);";
                        rows = DataBaseHelper.ExecuteNonQuery(transaction, CommandType.Text, strSql);
                        if(rows>0)
                            strRes.AppendFormat("update with schoolinfo property jgs has record:{0}条", rows);

                        // The commit runs only after every step has succeeded, and only then does
                        // the method return true.
                        transaction.Commit();
                        bReturn = true;
                    }
                    catch (System.Exception ex)
                    {
                        transaction.Rollback();
                        log.Error(ex.Message, ex);
                    }
                }
            }
            if (strRes.Length > 0)
                log.Info(strRes.ToString());
            return bReturn;
        }

        /// <summary>
        /// 根据单位代码查询DataTable
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public DataTable SelectTableInfoWhereDWDM(string database, string tableName, string dwdm)
        {
            StringBuilder strSql = new StringBuilder();
            // db_id returns null for an unknown database, so in that case the batch selects
            // nothing. The database and table names are placed in the text as given, so callers
            // must pass plain identifiers; only the unit code is escaped.
            strSql.AppendFormat("if db_id('{0}') is not null SELECT * FROM {0}.dbo.{1} WHERE DWDM='{2}';", database , tableName, EscapeSql(dwdm));
            DataTable dt = DataBaseHelper.GetDataTable(strSql.ToString());
            // The result is named after the plain table name, not the database-qualified one.
            dt.TableName = tableName;
            return dt;
        }

        /// <summary>
        /// 根据区划代码数组和学校编码数组和学校类别代码数组和隶属关系代码数组和举办者类型代码数组 ID数组，获取学校数据集（根据映射获取）
        /// </summary>
        /// <param name="dqdms">区划代码数组，为空获取全部地区</param>
        /// <param name="xxdms">学校编码数组，为空获取全部学校</param>
        /// <param name="xxlbdms">学校类别代码数组，为空获取全部学校</param>
        /// <param name="lsgxdms">隶属关系代码数组，为空获取全部学校</param>
        /// <returns></returns>
        public DataSet GetJTableByMapping(string[] dqdms, string[] xxdms, short[] xxlbdms, short[] lsgxdms, bool wanzhongleiContains
            , ModelJTableMapping[] mappings)
        {
            // The alias keeps its dot when it prefixes columns (j.col) and has it trimmed for the
            // FROM clause (from t j).
            string jAliasName = "j." ;
            var sumName = "sum";
            StringBuilder strSql = new StringBuilder();
            foreach (var mapping in mappings)
            {
                var items = mapping.Items;
                var sbColumns = new StringBuilder();
                for (int i = 0; i < items.Count; i++)
                {
                    ModelJTableMappingItem item = items[i];
                    // Data cells are summed and other enabled columns take max. With no GROUP BY,
                    // each statement collapses every matching row into one; for example, three
                    // units holding 10, 20 and 5 give one row of 35. Disable and UIReadOnly
                    // columns are left out.
                    if (item.IsDataCell)
                    {
                        sbColumns.AppendFormat("{2}({1}{0}) as {0}," , item.DataColumnName, jAliasName , sumName);
                    }
                    else if (item.DataOption != ReadWriteOptions.Disable && item.DataOption != ReadWriteOptions.UIReadOnly)
                    {
                        sbColumns.AppendFormat("max({1}{0}) as {0}," , item.DataColumnName, jAliasName);
                    }
                }
                // Removes the last comma. A mapping that selects no column makes the length
                // negative, which throws.
                sbColumns.Length -= 1;

                strSql.Append( "select ");
                strSql.Append( sbColumns.ToString());
                // The join to jtable_data_state that follows keeps only units that have a state
                // row; no state value is filtered.
                strSql.AppendFormat( " from {0} {1} " , mapping.DataTableName, jAliasName.Trim(new char[]{'.'}));
                //joins
                strSql.Append(" join jtable_data_state s on j.dwdm=s.dwdm ");

                //判断
                var strs = new List<string>();
                // The region filter is skipped for a null or empty array, or one containing 00.
                // Otherwise each code becomes a prefix match and the matches are ORed; for
                // example, 4101 and 4102 give (j.dqdm like '4101%') or (j.dqdm like '4102%').
                if (dqdms != null && dqdms.Length > 0
                    && dqdms != null && dqdms.Length > 0
                    &&  !dqdms.Contains("00"))
                {
                    var dqs = new List<string>();
                    foreach (var item in dqdms)
                    {
                        dqs.Add(string.Format(" ({1}dqdm like '{0}%') ", EscapeSql(item) , jAliasName));
                    }
                    strs.Add(string.Format(" ({0}) " , string.Join(" or " , dqs)));
                }

                // Unit codes are ORed as exact matches.
                if (xxdms != null && xxdms.Length > 0)
                {
                    var xxs = new List<string>();
                    foreach (var item in xxdms)
                    {
                        xxs.Add(string.Format(" ({1}dwdm = '{0}') ", EscapeSql(item) , jAliasName));
                    }
                    strs.Add(string.Format(" ({0}) " , string.Join(" or " , xxs)));
                }

                if (lsgxdms != null && lsgxdms.Length > 0)
                {

                    // The codes are shorts, so they go into the IN list without quotes.
                    strs.Add(string.Format(" {1}lsgxdm in ({0})" , string.Join(",", lsgxdms) , jAliasName));
                }

                if (xxlbdms != null && xxlbdms.Length > 0)
                {
                    var xxlbdmText = string.Join(",", xxlbdms);
                    var sxs = new List<string>();

                    // The special form applies only when the list, in the order given, joins to
                    // one of these texts. For example, {414,412} joins to 414,412, which is not
                    // listed, so it takes the general branch.
                    if (xxlbdmText == "412" || xxlbdmText == "414" || xxlbdmText == "415" || xxlbdmText == "412,414" || xxlbdmText == "412,415" || xxlbdmText == "414,415" || xxlbdmText == "412,414,415")
                    {
                        foreach (var item in xxlbdms)
                        {
                            // Each code matches only the row whose zxxcfxxlb equals its xxlbdm.
                            sxs.Add(string.Format(" ({1}xxlbdm={0} and {1}zxxcfxxlb={0} )", item, jAliasName));
                        }
                    }
                    else
                    {
                        foreach (var item in xxlbdms)
                        {
                            // With wanzhongleiContains set, 411, 413 and 61 also match rows whose
                            // zxxcfxxlb is that code, whatever their xxlbdm. These codes then fall
                            // through to the general clause as well; because the clauses are ORed,
                            // the broader one here decides.
                            if (item == 411 || item == 413 || item == 61)
                            {
                                if (wanzhongleiContains)
                                {
                                    sxs.Add(string.Format(" ({1}xxlbdm={0} or {1}zxxcfxxlb={0} )", item , jAliasName));
                                }
                                else
                                {
                                    sxs.Add(string.Format(" ({1}xxlbdm={0} )", item , jAliasName));
                                }
                            }
                            if (item == 414 || item == 415 || item == 412)
                            {
                                // In a mixed list, 414, 415 and 412 match only the rows of such
                                // units whose zxxcfxxlb differs from the code.
                                sxs.Add(string.Format(" ({1}xxlbdm={0} and {1}zxxcfxxlb!={0}  )", item , jAliasName));
                            }
                            else
                            {
                                // Any other code matches unsplit rows or the row whose zxxcfxxlb
                                // equals its xxlbdm.
                                sxs.Add(string.Format(" ({1}xxlbdm={0} and (zxxcfxxlb=0 or ( zxxcfxxlb>0 and zxxcfxxlb=xxlbdm)) )" , item , jAliasName));
                            }
                        }
                    }
                    strs.Add(string.Format("({0})", string.Join(" or ", sxs)));
                }
                else
                {
                    // Without a category filter, only unsplit rows and each unit's own-category
                    // row are kept, so the other split rows stay out of the sums.
                    strs.Add(" (zxxcfxxlb=0 or ( zxxcfxxlb>0 and zxxcfxxlb=xxlbdm)) ");
                }

                if (strs.Count > 0)
                {
                    strSql.AppendFormat(" where {0}", string.Join(" and ", strs));
                }
                strSql.Append(";");
            }
            // One aggregated table comes back per mapping. Renaming by index assumes the tables
            // arrive in statement order.
            var ds=  DataBaseHelper.GetDataSet(strSql.ToString());
            //设置名称
            for (int i = 0; i < ds.Tables.Count; i++)
            {
                    ds.Tables[i].TableName = mappings[i].DataTableName;
            }

            return ds;
        }

        /// <summary>
        /// 获取导出DBF表结构
        /// </summary>
        /// <returns></returns>
        public DataTable GetDBFTable(string dqdm, string dbfTableName, ModelJTableMapping mapping)
        {
            // 00 becomes an empty prefix, so every region matches.
            if (dqdm == "00")
                dqdm = string.Empty;
            dqdm = EscapeSql(dqdm);

            // && binds tighter than ||, so an item is kept when its DBFDB ends in none of _a to
            // _k, or when it equals dbfTableName. For example, an item with DBFDB x_b appears only
            // when exporting x_b.
            var columns = mapping.Items.FindAll(itor => !itor.DBFDB.EndsWith("_a") && !itor.DBFDB.EndsWith("_b") && !itor.DBFDB.EndsWith("_c") && !itor.DBFDB.EndsWith("_d") && !itor.DBFDB.EndsWith("_e") && !itor.DBFDB.EndsWith("_f") && !itor.DBFDB.EndsWith("_g") && !itor.DBFDB.EndsWith("_h") && !itor.DBFDB.EndsWith("_i") && !itor.DBFDB.EndsWith("_j") && !itor.DBFDB.EndsWith("_k") || itor.DBFDB == dbfTableName);

            var sbColumns = new List<string>();
            for (int i = 0; i < columns.Count(); i++)
            {
                var item = columns[i];
                // UNVisiable, ReadWrite and ReadOnly export the column, Disable exports 0, and any
                // other option drops the column.
                switch (item.DataOption)
                {
                    case ReadWriteOptions.UNVisiable:
                    case ReadWriteOptions.ReadWrite:
                    case ReadWriteOptions.ReadOnly:
                        // Fen columns are divided by 100.0, so a stored 12345 exports as 123.45.
                        if (FenColumnConfigHelper.IsFenColumn(item.DataColumnName, mapping.DataTableName))
                        {
                            sbColumns.Add(string.Format(" {2}.{0}/100.0 as {1} ", item.DataColumnName, item.DBFColumn , dbfTableName));
                        }
                        else
                        {
                            // tbr, fzr, lxfs and tbrq are left out of the export unless they are
                            // Fen columns.
                            if (item.DBFColumn != "tbr" && item.DBFColumn != "fzr" && item.DBFColumn != "lxfs" && item.DBFColumn != "tbrq")
                            {
                                sbColumns.Add(string.Format(" {2}.{0} as {1} ", item.DataColumnName, item.DBFColumn , dbfTableName));
                            }
                        }
                        break;
                    case ReadWriteOptions.Disable:
                        // A disabled column still appears under its DBF name, filled with 0; the
                        // data column name is not used.
                        sbColumns.Add(string.Format(" 0 as {1} ", item.DataColumnName, item.DBFColumn));
                        break;
                    default:
                        break;
                }
            }
            StringBuilder strSql = new StringBuilder();
            // A Sign starting with j1 or j2 takes row names from schoolinfo and sorts by region,
            // unit and lsgxdm; any other Sign takes them from regioninfo. dbfTableName serves as
            // the table alias.
            if (mapping.Sign.StartsWith("j1") || mapping.Sign.StartsWith("j2"))
            {
                strSql.Append("select s.xxmc as dwmc,");
                strSql.Append(string.Join(",", sbColumns));
                strSql.AppendFormat(" from {0} as {1} join schoolinfo s on {1}.dwdm=s.xxdm where {1}.dqdm like '{2}%' order by s.dqdm asc, s.xxdm asc, s.lsgxdm asc", mapping.DataTableName, dbfTableName, dqdm);
            }
            else
            {
                strSql.Append("select s.dqmc as dwmc,");
                strSql.Append(string.Join(",", sbColumns));
                strSql.AppendFormat(" from {0} as {1} join regioninfo s on {1}.dwdm=s.dqdm where {1}.dqdm like '{2}%' order by s.dqdm asc", mapping.DataTableName, dbfTableName, dqdm);
            }
            string dd = strSql.ToString(); 
            return DataBaseHelper.GetDataTable(dd);
            }

        /// <summary>
        /// 获取导出DBF表结构
        /// </summary>
        /// <returns></returns>
        public DataTable GetDBFTableAndReader(string dqdm, string dbfTableName, ModelJTableMapping mapping, out DbDataReader dr, out int count)
        {
            if (dqdm == "00")
                dqdm = string.Empty;
            dqdm = EscapeSql(dqdm);

            // The column choice repeats GetDBFTable, so change both together to keep the sample,
            // the count and the reader in line with the plain export.
            var columns = mapping.Items.FindAll(itor => !itor.DBFDB.EndsWith("_a") && !itor.DBFDB.EndsWith("_b") && !itor.DBFDB.EndsWith("_c") && !itor.DBFDB.EndsWith("_d") && !itor.DBFDB.EndsWith("_e") && !itor.DBFDB.EndsWith("_f") && !itor.DBFDB.EndsWith("_g") && !itor.DBFDB.EndsWith("_h") && !itor.DBFDB.EndsWith("_i") && !itor.DBFDB.EndsWith("_j") && !itor.DBFDB.EndsWith("_k") || itor.DBFDB == dbfTableName);

            var sbColumns = new List<string>();
            for (int i = 0; i < columns.Count(); i++)
            {
                var item = columns[i];
                switch (item.DataOption)
                {
                    case ReadWriteOptions.UNVisiable:
                    case ReadWriteOptions.ReadWrite:
                    case ReadWriteOptions.ReadOnly:
                        if (FenColumnConfigHelper.IsFenColumn(item.DataColumnName, mapping.DataTableName))
                        {
                            sbColumns.Add(string.Format(" {2}.{0}/100.0 as {1} ", item.DataColumnName, item.DBFColumn, dbfTableName));
                        }
                        else
                        {
                            if (item.DBFColumn != "tbr" && item.DBFColumn != "fzr" && item.DBFColumn != "lxfs" && item.DBFColumn != "tbrq")
                            {
                                sbColumns.Add(string.Format(" {2}.{0} as {1} ", item.DataColumnName, item.DBFColumn, dbfTableName));
                            }
                        }
                        break;
                    case ReadWriteOptions.Disable:
                        sbColumns.Add(string.Format(" 0 as {1} ", item.DataColumnName, item.DBFColumn));
                        break;
                    default:
                        break;
                }
            }
            StringBuilder strSql = new StringBuilder();
            string selectCount;
            if (mapping.Sign.StartsWith("j1") || mapping.Sign.StartsWith("j2"))
            {
                strSql.Append("select s.xxmc as dwmc,");
                strSql.Append(string.Join(",", sbColumns));
                strSql.AppendFormat(" from {0} as {1} join schoolinfo s on {1}.dwdm=s.xxdm where {1}.dqdm like '{2}%' order by s.dqdm asc, s.xxdm asc, s.lsgxdm asc", mapping.DataTableName, dbfTableName, dqdm);
                // The count uses the same FROM and WHERE as the full query, without ORDER BY.
                selectCount = string.Format("SELECT count(*) from {0} as {1} join schoolinfo s on {1}.dwdm=s.xxdm where {1}.dqdm like '{2}%' ", mapping.DataTableName, dbfTableName, dqdm);
            }
            else
            {
                strSql.Append("select s.dqmc as dwmc,");
                strSql.Append(string.Join(",", sbColumns));
                strSql.AppendFormat(" from {0} as {1} join regioninfo s on {1}.dwdm=s.dqdm where {1}.dqdm like '{2}%' order by s.dqdm asc", mapping.DataTableName, dbfTableName, dqdm);
                selectCount = string.Format("SELECT count(*)  from {0} as {1} join regioninfo s on {1}.dwdm=s.dqdm where {1}.dqdm like '{2}%' ", mapping.DataTableName, dbfTableName, dqdm);
            }
            // count holds the total row count before any data is read.
            count = DataBaseHelper.ExecuteScalar<int>(selectCount);

            StringBuilder strSql2 = new StringBuilder();
            if (mapping.Sign.StartsWith("j1") || mapping.Sign.StartsWith("j2"))
            {
                // The returned table holds only the first ten rows of the same ordering, while the
                // reader below covers every row.
                strSql2.Append("select TOP 10 s.xxmc as dwmc,");
                strSql2.Append(string.Join(",", sbColumns));
                strSql2.AppendFormat(" from {0} as {1} join schoolinfo s on {1}.dwdm=s.xxdm where {1}.dqdm like '{2}%' order by s.dqdm asc, s.xxdm asc, s.lsgxdm asc", mapping.DataTableName, dbfTableName, dqdm);
            }
            else
            {
                strSql2.Append("select TOP 10 s.dqmc as dwmc,");
                strSql2.Append(string.Join(",", sbColumns));
                strSql2.AppendFormat(" from {0} as {1} join regioninfo s on {1}.dwdm=s.dqdm where {1}.dqdm like '{2}%' order by s.dqdm asc", mapping.DataTableName, dbfTableName, dqdm);
            }
            string dd = strSql2.ToString();
            string strSql1 = strSql.ToString();
            DataTable dt = DataBaseHelper.GetDataTable(dd);
            // Only the full query goes through a reader, which is handed back open; the caller
            // must read it and close it.
            dr = DataBaseHelper.ExecuteReader(strSql1);
            return dt;
            }

        /// <summary>
        /// GET COLUMN LENGTH 
        /// </summary>
        /// <returns></returns>
        public int GetColumnLength(string mappingtableName, string mappingcolumnName)
        {
            int size = 0;
            string strSql;
            // dwmc and dqmc, compared case-insensitively, are measured on schoolinfo.XXMC and
            // regioninfo.dqmc. Any other name is read from the table and column exactly as given.
            if (mappingcolumnName.ToLower() == "dwmc")
            {
                
                strSql = @"SELECT top 1 LEN(schoolinfo.XXMC)  , schoolinfo.XXMC from schoolinfo ORDER BY  LEN(schoolinfo.XXMC) DESC";
            }
            else if (mappingcolumnName.ToLower() == "dqmc")
            {
                
                strSql = @"SELECT top 1 LEN(regioninfo.dqmc)  , regioninfo.dqmc from regioninfo ORDER BY  LEN(regioninfo.dqmc) DESC";
            }
            else
            {
                
                strSql = string.Format(@"SELECT top 1 LEN({0}.{1})  , {0}.{1} from {0} ORDER BY  LEN({0}.{1}) DESC", mappingtableName, mappingcolumnName);
            }
           
            DataTable dt = DataBaseHelper.GetDataTable(strSql);
            if (dt != null && dt.Rows.Count > 0)
            {
                // The size is the .NET length of the longest value (column 1), not the LEN result
                // in column 0, so trailing spaces that LEN drops are counted. A DBNull value gives
                // an empty string and so 0, as does an empty table.
                if (dt.Rows[0][1] != null)
                {
                    size = dt.Rows[0][1].ToString().Length;
                }
            }
            return size;
        }

        /// <summary>
        /// 获取可自动拆分的数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetAutoSplitTable(string database)
        {
            // A blank database name returns null without running a query.
            if (!string.IsNullOrWhiteSpace(database))
            {
                // Pairs each j2_1 row with the j2_3 row of the same unit and zxxcfxxlb, for units
                // in split mode. Sorting by dwdm keeps each unit's category rows next to each
                // other.
                string sql =
                    string.Format(
                        @"SELECT a.dwdm,a.zxxcfxxlb,a.j_sl_nmltxry,a.j_sl_ncxss,a.j_sl_nmxss,b.j_hj_lxf,b.j_hj_txf
FROM {0}.dbo.j2_1 a,{0}.dbo.j2_3 b,{0}.dbo.jtable_data_state c WHERE a.dwdm=b.dwdm AND b.dwdm=c.DWDM 
AND a.zxxcfxxlb=b.zxxcfxxlb AND c.ZXXCFMode='1' ORDER BY a.dwdm", database);
                return DataBaseHelper.GetDataTable(sql);
            }
            return null;
        }



        #region 校验

        /// <summary>
        /// 查询表数据，获取需要校验的列
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="mapping"></param>
        /// <returns></returns>
        public string SelectColumns(string tableName, ModelJTableMapping mapping, bool IsContainsReadOnly = false)
        {
            // With IsContainsReadOnly false it lists data cells, which the sum checks use; with
            // true it lists ReadOnly, UNVisiable and ReadWrite columns, the set InsertStrs fills.
            // Names are padded with spaces and comma-joined, so Split(',') yields entries such as
            // " col ", which still work inside SQL.
            var items = mapping.Items;
            var strComumns = new StringBuilder();
            var cols = new List<string>();
            for (int i = 0; i < items.Count; i++)
            {
                var item = items[i];
                if (!IsContainsReadOnly)
                {
                    if (item.IsDataCell)
                    {
                        cols.Add(string.Format(" {0} ", item.DataColumnName));
                    }
                }
                else
                {
                    if (item.DataOption == ReadWriteOptions.ReadOnly || item.DataOption == ReadWriteOptions.UNVisiable || item.DataOption == ReadWriteOptions.ReadWrite)
                    {
                        cols.Add(string.Format(" {0} ", item.DataColumnName));
                    }
                }
            }
            return string.Join(",", cols);

        }



        /// <summary>
        /// 获取不符合校验的数据集--可自动拆解的数据校验
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public DataTable GetAllColumnsByTableName(string dwdm, string tableName, ModelJTableMapping mapping, string WanZhong, string GaojiZhongXue, string PuTongChuzhong)
        {
            var strSql = string.Empty;
            var strSql1 = string.Empty;
            var strSql2 = string.Empty;
            // For each data column, a is the total and b and c are the parts. The WHERE gets b.col
            // + c.col != a.col and the select list gets a 0/1 flag; for example, a=50, b=30 and
            // c=20 give 0, while c=15 gives 1.
            string[] columns = SelectColumns(tableName, mapping, false).Split(',');
            for (int i = 0; i < columns.Length; i++)
            {
                strSql1 += string.Format(" b.{0} + c.{0} != a.{0} ", columns[i]);
                strSql2 += string.Format("CASE WHEN a.{0}-b.{0}-c.{0}=0 then 0 ELSE 1 END AS {0}", columns[i]);
                // Separators go after every entry except the last, so the OR list and the comma
                // list both close cleanly.
                if (i != columns.Length - 1)
                {
                    strSql1 += "OR  ";
                    strSql2 += " ,";
                    continue;
                }
            }

            // Three copies of the table are joined on dwdm and told apart by the zxxcfxxlb values
            // passed in, compared as quoted strings. Only units where at least one column
            // disagrees come back, and a blank dwdm checks every unit.
            strSql = string.Format(@"select a.dwdm,{0} from {1} a,{1} b,{1} c WHERE
{2}	a.dwdm = b.dwdm
AND b.dwdm = c.dwdm
AND a.zxxcfxxlb = '{3}'
AND b.zxxcfxxlb = '{4}'
AND c.zxxcfxxlb = '{5}'
AND({6})", strSql2, tableName, string.IsNullOrWhiteSpace(dwdm) ? "" : string.Format(" a.dwdm='{0}' AND ", EscapeSql(dwdm)),
 EscapeSql(WanZhong), EscapeSql(GaojiZhongXue), EscapeSql(PuTongChuzhong), strSql1);
            return DataBaseHelper.GetDataTable(CommandType.Text, strSql);
        }
        /// <summary>
        /// 获取不符合校验的数据集--可自动拆解的数据校验
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public DataTable GetAllColumnsByTableName(string dwdm, string tableName, ModelJTableMapping mapping, string TwelveYearSystem, string GaojiZhongXue, string PuTongChuzhong, string PuTongXiaoXue)
        {
            var strSql = string.Empty;
            var strSql1 = string.Empty;
            var strSql2 = string.Empty;
            string[] columns = SelectColumns(tableName, mapping, false).Split(',');
            for (int i = 0; i < columns.Length; i++)
            {
                // Same check with a fourth part: a.col must equal b.col + c.col + d.col, as in 60
                // = 20 + 25 + 15.
                strSql1 += string.Format("b.{0} + c.{0} + d.{0}!= a.{0}", columns[i]);
                strSql2 += string.Format(@"CASE WHEN a.{0}-b.{0}-c.{0} -d.{0}=0 then 0 ELSE 1 END AS {0}", columns[i]);
                if (i != columns.Length - 1)
                {
                    strSql1 += "OR  ";
                    strSql2 += " ,";
                    continue;

                }
            }
            // The four zxxcfxxlb values come from the arguments, in order, for rows a, b, c and d.
            strSql = string.Format(@"select a.dwdm,{0} from {1} a,{1} b,{1} c,{1} d WHERE
{2}	a.dwdm = b.dwdm
AND b.dwdm = c.dwdm
AND c.dwdm = d.dwdm
AND a.zxxcfxxlb = '{3}'
AND b.zxxcfxxlb = '{4}'
AND c.zxxcfxxlb = '{5}'
AND d.zxxcfxxlb = '{6}'
 AND({7})", strSql2, tableName, string.IsNullOrWhiteSpace(dwdm) ? "" : string.Format(" a.dwdm='{0}' AND ", EscapeSql(dwdm)), EscapeSql(TwelveYearSystem), EscapeSql(GaojiZhongXue), EscapeSql(PuTongChuzhong), EscapeSql(PuTongXiaoXue), strSql1);
            return DataBaseHelper.GetDataTable(CommandType.Text, strSql);
        }

        /// <summary>
        /// 获取不符合校验的数据集--9130
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dwdm"></param>
        /// <param name="mapping"></param>
        /// <returns></returns>
        public DataTable Calculatej2_1WanZhong(string dwdm, string tableName, ModelJTableMapping mapping)
        {
            var strWanZhong = string.Empty;
            var strGaoZhong = string.Empty;
            var strWanZhongChu = string.Empty;
            var strGaoZhongChu = string.Empty;
            // Column position picks the check. Positions 0 to 6 and 31 to 49 get the generic a = b
            // + c check, and any position from 8 to 29 sets the fixed student-count block below.
            // The block is assigned, not appended, so it appears once however many such positions
            // there are. Other positions add nothing.
            string[] columns = SelectColumns(tableName, mapping, false).Split(',');
            for (int i = 0; i < columns.Length; i++)
            {
                if (i < 7)
                {
                    strWanZhong += string.Format(" b.{0} + c.{0} != a.{0} ", columns[i]);
                    strWanZhongChu += string.Format("CASE WHEN a.{0}-b.{0}-c.{0}=0 then 0 ELSE 1 END AS {0}", columns[i]);
                }
                if (i > 7 && i < 30)
                {
                    // For each of six totals, a's total must equal its three parts in a, and two
                    // of those parts must equal the totals in b and c. Here the gz part is matched
                    // to b and the cz part to c.
                    strGaoZhong = @"a.j_sl_ncxss != a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx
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
                    // Cross-row flags carry a 412 suffix, which keeps their names apart from the
                    // total flags such as j_sl_ncxss.
                    strGaoZhongChu = @"CASE WHEN a.j_sl_ncxss = a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx then 0 ELSE 1 END AS j_sl_ncxss,
CASE WHEN a.j_sl_ncgz = b.j_sl_ncxss then 0 ELSE 1 END as j_sl_ncgz412,
CASE WHEN a.j_sl_nccz = c.j_sl_ncxss then 0 ELSE 1 END as j_sl_nccz412,/*年初学生数*/
CASE WHEN a.j_sl_ncsbjd = a.j_sl_ncgzsbjd + a.j_sl_ncczsbjd + a.j_sl_ncxxsbjd then 0 ELSE 1 END AS j_sl_ncsbjd,
CASE WHEN a.j_sl_ncgzsbjd = b.j_sl_ncsbjd then 0 ELSE 1 END as j_sl_ncgzsbjd412,
CASE WHEN a.j_sl_ncczsbjd = c.j_sl_ncsbjd then 0 ELSE 1 END as j_sl_ncczsbjd412,/*年初学生数中随班就读学生人数*/
CASE WHEN a.j_sl_ncjsxs = a.j_sl_ncgzjsxs + a.j_sl_ncczjsxs + a.j_sl_ncxxjsxs then 0 ELSE 1 END as j_sl_ncjsxs,
CASE WHEN a.j_sl_ncgzjsxs = b.j_sl_ncjsxs then 0 ELSE 1 END as j_sl_ncgzjsxs412,
CASE WHEN a.j_sl_ncczjsxs = c.j_sl_ncjsxs then 0 ELSE 1 END as j_sl_ncczjsxs412,/*年初学生数中寄宿学生人数*/
CASE WHEN a.j_sl_nmxss = a.j_sl_nmgz + a.j_sl_nmcz + a.j_sl_nmxx then 0 ELSE 1 END as j_sl_nmxss,
CASE WHEN a.j_sl_nmgz = b.j_sl_nmxss then 0 ELSE 1 END as j_sl_nmgz412,
CASE WHEN a.j_sl_nmcz = c.j_sl_nmxss then 0 ELSE 1 END as j_sl_nmcz412,/*年末学生数*/
CASE WHEN a.j_sl_nmsbjd = a.j_sl_nmgzsbjd + a.j_sl_nmczsbjd + a.j_sl_nmxxsbjd then 0 ELSE 1 END as j_sl_nmsbjd,
CASE WHEN a.j_sl_nmgzsbjd = b.j_sl_nmsbjd then 0 ELSE 1 END as j_sl_nmgzsbjd412,
CASE WHEN a.j_sl_nmczsbjd = c.j_sl_nmsbjd then 0 ELSE 1 END as j_sl_nmczsbjd412,/*年末学生数随班就读学生人数*/
CASE WHEN a.j_sl_nmjsxs = a.j_sl_nmgzjsxs + a.j_sl_nmczjsxs + a.j_sl_nmxxjsxs then 0 ELSE 1 END as j_sl_nmjsxs,
CASE WHEN a.j_sl_nmgzjsxs = b.j_sl_nmjsxs then 0 ELSE 1 END as j_sl_nmgzjsxs412,
CASE WHEN a.j_sl_nmczjsxs = c.j_sl_nmjsxs then 0 ELSE 1 END as j_sl_nmczjsxs412/*年末学生数中寄宿学生人数	*/";
                }
                else if (i > 30 && i < 50)
                {
                    strWanZhong += string.Format(" b.{0} + c.{0} != a.{0} ", columns[i]);
                    strWanZhongChu += string.Format("CASE WHEN a.{0}-b.{0}-c.{0}=0 then 0 ELSE 1 END AS {0}", columns[i]);
                }
                // Separators follow only generic entries and never the last column. The OR and
                // comma left after the last generic entry join it to the fixed block appended
                // below.
                if (i != columns.Length - 1)
                {
                    if (i < 7 || (i > 30 && i < 50))
                    {
                        strWanZhong += "OR  ";
                        strWanZhongChu += " ,";
                    }
                }

            }
            strWanZhong += strGaoZhong;
            strWanZhongChu += strGaoZhongChu;
            // Rows a, b and c are the unit's rows with zxxcfxxlb 412, 411 and 413, the same three
            // rows InsertJSDR creates for category 412.
            var strSql = string.Format(@"select a.dwdm,{0} from {1} a,{1} b,{1} c WHERE
{2} a.dwdm = b.dwdm
AND b.dwdm = c.dwdm
AND a.zxxcfxxlb= '412'
AND b.zxxcfxxlb = '411'
AND c.zxxcfxxlb = '413'
AND({3})", strWanZhongChu, tableName, string.IsNullOrWhiteSpace(dwdm) ? "" : string.Format(" a.dwdm='{0}' AND ", EscapeSql(dwdm)), strWanZhong);
            return DataBaseHelper.GetDataTable(CommandType.Text, strSql);
        }

        /// <summary>
        /// 获取不符合校验的数据集--9120
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dwdm"></param>
        /// <param name="mapping"></param>
        /// <returns></returns>
        public DataTable Calculatej2_1NineYearSystem(string dwdm, string tableName, ModelJTableMapping mapping)
        {
            var strGaoZhong = string.Empty;
            var strGaoZhong1 = string.Empty;
            var strPuTongChu = string.Empty;
            var strPuTongChu1 = string.Empty;
            string[] columns = SelectColumns(tableName, mapping, false).Split(',');
            for (int i = 0; i < columns.Length; i++)
            {
                if (i < 7)
                {
                    strGaoZhong += string.Format(" b.{0} + c.{0} != a.{0} ", columns[i]);
                    strGaoZhong1 += string.Format("CASE WHEN a.{0}-b.{0}-c.{0}=0 then 0 ELSE 1 END AS {0}", columns[i]);
                }
                if (i > 7 && i < 30)
                {
                    // Same layout as Calculatej2_1WanZhong, but this fixed block matches the cz
                    // part to b and the xx part to c, and its flags carry a 414 suffix.
                    strPuTongChu = @"a.j_sl_ncxss != a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx
	OR a.j_sl_nccz != b.j_sl_ncxss
	OR a.j_sl_ncxx != c.j_sl_ncxss /*年初学生数*/
	OR a.j_sl_ncsbjd != a.j_sl_ncgzsbjd + a.j_sl_ncczsbjd + a.j_sl_ncxxsbjd
	OR a.j_sl_ncczsbjd != b.j_sl_ncsbjd
	OR a.j_sl_ncxxsbjd != c.j_sl_ncsbjd /*年初学生数中随班就读学生人数*/
	OR a.j_sl_ncjsxs != a.j_sl_ncgzjsxs + a.j_sl_ncczjsxs + a.j_sl_ncxxjsxs
	OR a.j_sl_ncczjsxs != b.j_sl_ncjsxs
	OR a.j_sl_ncxxjsxs != c.j_sl_ncjsxs /*年初学生数中寄宿学生人数*/
	OR a.j_sl_nmxss != a.j_sl_nmgz + a.j_sl_nmcz + a.j_sl_nmxx
	OR a.j_sl_nmcz != b.j_sl_nmxss
	OR a.j_sl_nmxx != c.j_sl_nmxss /*年末学生数*/
	OR a.j_sl_nmsbjd != a.j_sl_nmgzsbjd + a.j_sl_nmczsbjd + a.j_sl_nmxxsbjd
	OR a.j_sl_nmczsbjd != b.j_sl_nmsbjd
	OR a.j_sl_nmxxsbjd != c.j_sl_nmsbjd /*年末学生数随班就读学生人数	*/
	OR a.j_sl_nmjsxs != a.j_sl_nmgzjsxs + a.j_sl_nmczjsxs + a.j_sl_nmxxjsxs
	OR a.j_sl_nmczjsxs != b.j_sl_nmjsxs
	OR a.j_sl_nmxxjsxs != c.j_sl_nmjsxs /*年末学生数中寄宿学生人数	*/
    ";
                    strPuTongChu1 = @"CASE WHEN a.j_sl_ncxss = a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx then 0 ELSE 1 END AS j_sl_ncxss,
CASE WHEN a.j_sl_nccz = b.j_sl_ncxss then 0 ELSE 1 END as j_sl_nccz414,
CASE WHEN a.j_sl_ncxx = c.j_sl_ncxss then 0 ELSE 1 END as j_sl_ncxx414,/*年初学生数*/
CASE WHEN a.j_sl_ncsbjd = a.j_sl_ncgzsbjd + a.j_sl_ncczsbjd + a.j_sl_ncxxsbjd then 0 ELSE 1 END AS j_sl_ncsbjd,
CASE WHEN a.j_sl_ncczsbjd = b.j_sl_ncsbjd then 0 ELSE 1 END as j_sl_ncczsbjd414,
CASE WHEN a.j_sl_ncxxsbjd = c.j_sl_ncsbjd then 0 ELSE 1 END as j_sl_ncxxsbjd414,/*年初学生数中随班就读学生人数*/
CASE WHEN a.j_sl_ncjsxs = a.j_sl_ncgzjsxs + a.j_sl_ncczjsxs + a.j_sl_ncxxjsxs then 0 ELSE 1 END as j_sl_ncjsxs,
CASE WHEN a.j_sl_ncczjsxs = b.j_sl_ncjsxs then 0 ELSE 1 END as j_sl_ncczjsxs414,
CASE WHEN a.j_sl_ncxxjsxs = c.j_sl_ncjsxs then 0 ELSE 1 END as j_sl_ncxxjsxs414,/*年初学生数中寄宿学生人数*/
CASE WHEN a.j_sl_nmxss = a.j_sl_nmgz + a.j_sl_nmcz + a.j_sl_nmxx then 0 ELSE 1 END as j_sl_nmxss,
CASE WHEN a.j_sl_nmcz = b.j_sl_nmxss then 0 ELSE 1 END as j_sl_nmcz414,
CASE WHEN a.j_sl_nmxx = c.j_sl_nmxss then 0 ELSE 1 END as j_sl_nmxx414,/*年末学生数*/
CASE WHEN a.j_sl_nmsbjd = a.j_sl_nmgzsbjd + a.j_sl_nmczsbjd + a.j_sl_nmxxsbjd then 0 ELSE 1 END as j_sl_nmsbjd,
CASE WHEN a.j_sl_nmczsbjd = b.j_sl_nmsbjd then 0 ELSE 1 END as j_sl_nmczsbjd414,
CASE WHEN a.j_sl_nmxxsbjd = c.j_sl_nmsbjd then 0 ELSE 1 END as j_sl_nmxxsbjd414,/*年末学生数随班就读学生人数*/
CASE WHEN a.j_sl_nmjsxs = a.j_sl_nmgzjsxs + a.j_sl_nmczjsxs + a.j_sl_nmxxjsxs then 0 ELSE 1 END as j_sl_nmjsxs,
CASE WHEN a.j_sl_nmczjsxs = b.j_sl_nmjsxs then 0 ELSE 1 END as j_sl_nmczjsxs414,
CASE WHEN a.j_sl_nmxxjsxs = c.j_sl_nmjsxs then 0 ELSE 1 END as j_sl_nmxxjsxs414/*年末学生数中寄宿学生人数	*/";
                }
                else if (i > 30 && i < 50)
                {
                    strGaoZhong += string.Format(" b.{0} + c.{0} != a.{0} ", columns[i]);
                    strGaoZhong1 += string.Format("CASE WHEN a.{0}-b.{0}-c.{0}=0 then 0 ELSE 1 END AS {0}", columns[i]);
                }
                if (i != columns.Length - 1)
                {
                    if (i < 7 || (i > 30 && i < 50))
                    {
                        strGaoZhong += "OR  ";
                        strGaoZhong1 += " ,";
                    }
                }
            }
            strGaoZhong += strPuTongChu;
            strGaoZhong1 += strPuTongChu1;
            // Rows a, b and c are zxxcfxxlb 414, 413 and 61, the set InsertJSDR creates for
            // category 414.
            var strSql = string.Format(@"select a.dwdm,{0} from {1} a,{1} b,{1} c WHERE
{2} a.dwdm = b.dwdm
AND b.dwdm = c.dwdm
AND a.zxxcfxxlb= '414'
AND b.zxxcfxxlb = '413'
AND c.zxxcfxxlb = '61'
AND({3})", strGaoZhong1, tableName, string.IsNullOrWhiteSpace(dwdm) ? "" : string.Format(" a.dwdm='{0}' AND ", EscapeSql(dwdm)), strGaoZhong);
            return DataBaseHelper.GetDataTable(CommandType.Text, strSql);
        }

        /// <summary>
        /// 获取不符合校验的数据集--9150
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dwdm"></param>
        /// <param name="mapping"></param>
        /// <returns></returns>
        public DataTable Calculatej2_1TwelveYearSystem(string dwdm, string tableName, ModelJTableMapping mapping)
        {
            var strWanZhong = string.Empty;
            var strGaoZhong = string.Empty;
            var strWanZhongChu = string.Empty;
            var strGaoZhongChu = string.Empty;
            string[] columns = SelectColumns(tableName, mapping, false).Split(',');
            for (int i = 0; i < columns.Length; i++)
            {
                if (i < 7)
                {
                    // Generic checks here require a.col = b.col + c.col + d.col.
                    strWanZhong += string.Format(" b.{0} + c.{0} + d.{0}!= a.{0} ", columns[i]);
                    strWanZhongChu += string.Format("CASE WHEN a.{0}-b.{0}-c.{0} -d.{0}=0 then 0 ELSE 1 END AS {0}", columns[i]);
                }
                if (i > 7 && i < 30)
                {
                    // Adds row d to the fixed block: all three parts of each total are matched, gz
                    // to b, cz to c and xx to d, with flags carrying a 415 suffix.
                    strGaoZhong = @"a.j_sl_ncxss != a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx
	OR a.j_sl_ncgz != b.j_sl_ncxss
	OR a.j_sl_nccz != c.j_sl_ncxss
	OR a.j_sl_ncxx != d.j_sl_ncxss /*年初学生数*/

	OR a.j_sl_ncsbjd != a.j_sl_ncgzsbjd + a.j_sl_ncczsbjd + a.j_sl_ncxxsbjd
	OR a.j_sl_ncgzsbjd != b.j_sl_ncsbjd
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
	OR a.j_sl_nmxxjsxs != d.j_sl_nmjsxs /*年末学生数中寄宿学生人数	*/";
                    strGaoZhongChu = @"CASE WHEN a.j_sl_ncxss = a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx THEN 0 ELSE 1 END AS j_sl_ncxss,
CASE WHEN a.j_sl_ncgz = b.j_sl_ncxss THEN 0 ELSE 1 END as j_sl_ncgz415,
CASE WHEN a.j_sl_nccz = c.j_sl_ncxss THEN 0 ELSE 1 END as j_sl_nccz415,
CASE WHEN a.j_sl_ncxx = d.j_sl_ncxss THEN 0 ELSE 1 END as j_sl_ncxx415,/*年初学生数*/

CASE WHEN a.j_sl_ncsbjd = a.j_sl_ncgzsbjd + a.j_sl_ncczsbjd + a.j_sl_ncxxsbjd THEN 0 ELSE 1 END AS j_sl_ncsbjd,
CASE WHEN a.j_sl_ncgzsbjd = b.j_sl_ncsbjd THEN 0 ELSE 1 END as j_sl_ncgzsbjd415,
CASE WHEN a.j_sl_ncczsbjd = c.j_sl_ncsbjd THEN 0 ELSE 1 END as j_sl_ncczsbjd415,
CASE WHEN a.j_sl_ncxxsbjd = d.j_sl_ncsbjd THEN 0 ELSE 1 END as j_sl_ncxxsbjd415,/*年初学生数中随班就读学生人数*/

CASE WHEN a.j_sl_ncjsxs = a.j_sl_ncgzjsxs + a.j_sl_ncczjsxs + a.j_sl_ncxxjsxs THEN 0 ELSE 1 END as j_sl_ncjsxs,
CASE WHEN a.j_sl_ncgzjsxs = b.j_sl_ncjsxs THEN 0 ELSE 1 END as j_sl_ncgzjsxs415,
CASE WHEN a.j_sl_ncczjsxs = c.j_sl_ncjsxs THEN 0 ELSE 1 END as j_sl_ncczjsxs415,
CASE WHEN a.j_sl_ncxxjsxs = d.j_sl_ncjsxs THEN 0 ELSE 1 END as j_sl_ncxxjsxs415,/*年初学生数中寄宿学生人数*/

CASE WHEN a.j_sl_nmxss = a.j_sl_nmgz + a.j_sl_nmcz + a.j_sl_nmxx THEN 0 ELSE 1 END as j_sl_nmxss,
CASE WHEN a.j_sl_nmgz = b.j_sl_nmxss THEN 0 ELSE 1 END as j_sl_nmgz415,
CASE WHEN a.j_sl_nmcz = c.j_sl_nmxss THEN 0 ELSE 1 END as j_sl_nmcz415,
CASE WHEN a.j_sl_nmxx = d.j_sl_nmxss THEN 0 ELSE 1 END as j_sl_nmxx415,/*年末学生数*/

CASE WHEN a.j_sl_nmsbjd = a.j_sl_nmgzsbjd + a.j_sl_nmczsbjd + a.j_sl_nmxxsbjd THEN 0 ELSE 1 END as j_sl_nmsbjd,
CASE WHEN a.j_sl_nmgzsbjd = b.j_sl_nmsbjd THEN 0 ELSE 1 END as j_sl_nmgzsbjd415,
CASE WHEN a.j_sl_nmczsbjd = c.j_sl_nmsbjd THEN 0 ELSE 1 END as j_sl_nmczsbjd415,
CASE WHEN a.j_sl_nmxxsbjd = d.j_sl_nmsbjd THEN 0 ELSE 1 END as j_sl_nmxxsbjd415,/*年末学生数随班就读学生人数*/

CASE WHEN a.j_sl_nmjsxs = a.j_sl_nmgzjsxs + a.j_sl_nmczjsxs + a.j_sl_nmxxjsxs THEN 0 ELSE 1 END as j_sl_nmjsxs,
CASE WHEN a.j_sl_nmgzjsxs = b.j_sl_nmjsxs THEN 0 ELSE 1 END as j_sl_nmgzjsxs415,
CASE WHEN a.j_sl_nmczjsxs = c.j_sl_nmjsxs THEN 0 ELSE 1 END as j_sl_nmczjsxs415,
CASE WHEN a.j_sl_nmxxjsxs = d.j_sl_nmjsxs THEN 0 ELSE 1 END as j_sl_nmxxjsxs415/*年末学生数中寄宿学生人数	*/";

                }
                else if (i > 30 && i < 50)
                {
                    strWanZhong += string.Format(" b.{0} + c.{0} + d.{0}!= a.{0} ", columns[i]);
                    strWanZhongChu += string.Format("CASE WHEN a.{0}-b.{0}-c.{0} -d.{0}=0 then 0 ELSE 1 END AS {0}", columns[i]);
                }
                if (i != columns.Length - 1)
                {
                    if (i < 7 || (i > 30 && i < 50))
                    {
                        strWanZhong += "OR  ";
                        strWanZhongChu += " ,";
                    }
                }
            }
            strWanZhong += strGaoZhong;
            strWanZhongChu += strGaoZhongChu;
            // Rows a to d are zxxcfxxlb 415, 411, 413 and 61, matching the four rows InsertJSDR
            // creates for category 415.
            var strSql = string.Format(@"select a.dwdm,{0} from {1} a,{1} b,{1} c,{1} d WHERE
{2}	a.dwdm = b.dwdm
AND b.dwdm = c.dwdm
AND c.dwdm = d.dwdm
AND a.zxxcfxxlb = '415'
AND b.zxxcfxxlb = '411'
AND c.zxxcfxxlb = '413'
AND d.zxxcfxxlb = '61'
 AND({3})", strWanZhongChu, tableName, string.IsNullOrWhiteSpace(dwdm) ? "" : string.Format(" a.dwdm='{0}' AND ", EscapeSql(dwdm)), strWanZhong);
            return DataBaseHelper.GetDataTable(CommandType.Text, strSql);
        }

        /// <summary>
        /// 校验是否计算了数据
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public bool GetDataState(string dqdm)
        {
            // Counts State 1 rows, limited to a region prefix when one is given; a blank dqdm
            // counts the whole table.
            string strSql = string.Format(@"SELECT COUNT(*) as COUNT FROM jtable_data_state WHERE State=1{0};", string.IsNullOrWhiteSpace(dqdm) ? "" : " AND DQDM LIKE '" + EscapeSql(dqdm) + "%'");
            // Convert.ToBoolean turns any non-zero count into true, so 3 gives true and 0 gives
            // false.
            return Convert.ToBoolean(DataBaseHelper.GetDataTable(CommandType.Text, strSql).Rows[0]["COUNT"]);
        }

        /// <summary>
        /// 将校验错误的数据修改成校验未通过状态
        /// </summary>
        /// <param name="list"></param>
        public int UpdateJtableState(List<string> list)
        {
            // Builds one UPDATE per code and sends them as a single batch. State 1 is the same
            // value SyncData sets on units with duplicate rows, and the return value is the
            // helper's affected-row count.
            StringBuilder strSql = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                strSql.AppendFormat(@"UPDATE jtable_data_state SET State=1 WHERE dwdm='{0}';", EscapeSql(list[i]));
            }
            return DataBaseHelper.ExecuteNonQuery(strSql.ToString());
        }

        /// <summary>
        /// GetSchoolToXXDM
        /// </summary>
        /// <param name="xxdm"></param>
        /// <returns></returns>
        public DataTable GetSchoolToXXDM(string xxdm)
        {
            // The argument is matched against XXMC, the name column, not against XXDM.
            string strSql = string.Format(@"SELECT XXDM,DQDM,LSGXDM,XXLBDM,CXFLDM,XXMC,JGS FROM schoolinfo WHERE XXMC='{0}'", EscapeSql(xxdm));
            return DataBaseHelper.GetDataTable(strSql);
        }

        /// <summary>
        /// 从附属表往基层表里面插数据 
        /// </summary>
        /// <param name="tablenames"></param>
        public void InsertJSDR(List<string> tablenames, List<string> lists)
        {
            // lists is positional: 0 holds the unit code, 1 the region code and 3 the category
            // code, while 2 and 4 are copied into the new rows by InsertStrs. It therefore needs
            // at least five entries.
            StringBuilder strSql = new StringBuilder();
            int type = 0;
            // Codes 412, 414 and 415 set ZXXCFMode to 1 in the new state row; any other code sets
            // 0.
            if (lists[3] == "412" || lists[3] == "414" || lists[3] == "415")
            {
                type = 1;
            }
            else
            {
                type = 0;
            }
            // The state row is replaced with State 1 and DataValid 0 and stamped with the current
            // time. This text only joins the batch run at the end, while the per-table deletes
            // below run at once, so old data rows are removed before the state row is rewritten.
            // None of this runs under a transaction.
            strSql.AppendFormat(@"delete from jtable_data_state WHERE DWDM='{0}';" +
                                "INSERT INTO jtable_data_state  (DWDM,DWOption,DQDM,State,DataValid,NullDescription,ZXXCFMode,ZXXCFExtend,TBR,FZR,TEL,UpdateTime,Version) " +
                                                              "VALUES ('{0}', {1}, '{2}', {3}, {4}, '{5}', {6}, '{7}', '{8}', '{9}','{10}','{11}','{12}'); ",
          EscapeSql(lists[0]), 0, EscapeSql(lists[1]), 1, 0, "", type, "", "", "", "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "");
            foreach (var item in tablenames)
            {
                // The delete runs only when the count shows rows for this unit in this table.
                string countSql = string.Format("SELECT COUNT(*) as count FROM {0} WHERE dwdm='{1}';", item, EscapeSql(lists[0]));
                DataTable dtCount = DataBaseHelper.GetDataTable(countSql);
                if (dtCount != null && dtCount.Rows.Count != 0 && Convert.ToInt32(dtCount.Rows[0]["count"]) > 0)
                {
                    string deleteSql = string.Format("delete FROM {0} WHERE dwdm='{1}';", item, EscapeSql(lists[0]));
                    DataBaseHelper.ExecuteNonQuery(deleteSql);
                }

                // Each category lists the zxxcfxxlb rows to create: 412 gives three rows, 414
                // gives three and 415 gives four, the same sets the Calculatej2_1 checks join. Any
                // other code gives one row with 0.
                string[] cxfldms = { "412", "411", "413" };
                string[] cxfldms2 = { "414", "413", "61" };
                string[] cxfldms3 = { "415", "411", "413", "61" };

                if (lists[3] == "412")
                {
                    foreach (var th in cxfldms)
                    {
                        strSql.Append(InsertStrs(item, th, lists));
                    }
                }
                else if (lists[3] == "414")
                {
                    foreach (var th in cxfldms2)
                    {
                        strSql.Append(InsertStrs(item, th, lists));
                    }
                }
                else if (lists[3] == "415")
                {
                    foreach (var th in cxfldms3)
                    {
                        strSql.Append(InsertStrs(item, th, lists));
                    }
                }
                else
                {
                    strSql.Append(InsertStrs(item, "0", lists));
                }
            }

            // One batch holds the state delete and insert, then every INSERT in table order.
            DataBaseHelper.ExecuteNonQuery(strSql.ToString());
        }

        private string InsertStrs(string item, string zxxcflb, List<string> lists)
        {
            StringBuilder sb = new StringBuilder();
            List<string> list = new List<string>();
            string values = string.Empty;
            // The mapping is read with year 2020 and the lower-cased table name. The values below
            // line up by position with this mapping's ReadOnly, UNVisiable and ReadWrite columns,
            // so its column order must put the fixed fields in the expected slots.
            var mapping = ReporterConfigratrue.GetMapping(2020, item.ToLower());
            // The joined text becomes the INSERT column list; the split copy below is used only to
            // count the columns and is overwritten with values.
            string columns = SelectColumns(item, mapping, true);
            string[] columnss = SelectColumns(item, mapping, true).Split(',');
            // Positions 0 to 13 get fixed values and every later position gets 0. Slot 0 holds the
            // unit code, 1 the region code, 3 the unquoted zxxcflb, 5 to 7 lists[2] to lists[4],
            // and 13 the current time; the rest hold a single space. With 20 columns, positions 14
            // to 19 are 0. Every pass rewrites all of these slots, so the column list needs at
            // least 14 entries.
            for (int i = 0; i < columnss.Length; i++)
            {
                if (i <= 13)
                {
                    columnss[i] = " ' ' ";
                    columnss[0] = string.Format("'{0}'", EscapeSql(lists[0]));
                    columnss[1] = string.Format("'{0}'", EscapeSql(lists[1]));
                    columnss[3] = string.Format("{0}", zxxcflb);
                    columnss[5] = string.Format("'{0}'", EscapeSql(lists[2]));
                    columnss[6] = string.Format("'{0}'", EscapeSql(lists[3]));
                    columnss[7] = string.Format("'{0}'", EscapeSql(lists[4]));
                    columnss[13] = string.Format("'{0}'", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    list.Add(columnss[i]);
                }
                else
                {
                    columnss[i] = "0";
                    list.Add(columnss[i]);
                }
            }
            values = string.Join(",", list);
            return sb.AppendFormat(@"insert into {0}({1}) values({2}); ", item, columns, values).ToString();
        }

        /// <summary>
        /// 根据地区代码查询所有学校信息集合（包括学校编码，隶属关系代码，学校类别代码，学校名称）
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable GetAllDWDMBydqdm(string dqdm, string tableName, string[] lsgxdms, string[] xxlbdms, string[] xxdms)
        {
            // A null array skips its filter. A non-null array is rewritten in place into SQL
            // fragments, so the caller's array holds those fragments afterwards.
            var strSql3 = string.Empty;
            if (xxdms != null)
            {
                for (int i = 0; i < xxdms.Length; i++)
                {
                    xxdms[i] = string.Format(" j.DWDM='{0}' ", EscapeSql(xxdms[i]));
                }
                strSql3 = string.Format(" and ({0}) ", string.Join(" or ", xxdms));
            }
            var strSql4 = string.Empty;
            if (xxlbdms != null)
            {
                for (int i = 0; i < xxlbdms.Length; i++)
                {
                    xxlbdms[i] = string.Format(" s.xxlbdm='{0}' ", EscapeSql(xxlbdms[i]));
                }
                strSql4 = string.Format(" and ({0}) ", string.Join(" or ", xxlbdms));
            }

            var strSql5 = string.Empty;
            if (lsgxdms != null)
            {
                for (int i = 0; i < lsgxdms.Length; i++)
                {
                    lsgxdms[i] = string.Format(" s.lsgxdm='{0}' ", EscapeSql(lsgxdms[i]));
                }
                strSql5 = string.Format(" and ({0}) ", string.Join(" or ", lsgxdms));
            }
            // Joining lsgxdminfo and xxlbdminfo adds their names but also drops units whose codes
            // are absent from those tables. The region prefix is used as given, without the 00
            // mapping other methods apply. Filters are appended as lsgxdm, then unit, then
            // category, all joined with AND.
            var strSql = string.Format(@"SELECT j.DQDM,j.DWDM,s.XXMC,s.LSGXDM,s.XXLBDM,j.zxxcfxxlb,l.LSGXMC,x.XXLBMC FROM {1} j JOIN schoolinfo s  ON j.DWDM=s.XXDM JOIN lsgxdminfo l ON j.lsgxdm=l.LSGXDM JOIN xxlbdminfo x ON j.xxlbdm=x.XXLBDM WHERE j.DQDM like '{0}%'", EscapeSql(dqdm), tableName);
            if (!string.IsNullOrEmpty(strSql5))
            {
                strSql += strSql5;
            }
            if (!string.IsNullOrEmpty(strSql3))
            {
                strSql += strSql3;
            }
            if (!string.IsNullOrEmpty(strSql4))
            {
                strSql += strSql4;
            }
            return DataBaseHelper.GetDataTable(strSql);
        }

        /// <summary>
        /// 根据单位代码字符串查询各个表中数不一样的学校
        /// </summary>
        /// <param name="dwdm">单位代码字符串</param>
        /// <param name="dataTableNames">数据表名</param>
        /// <returns></returns>
        public DataSet GetDifferentSchool(string dwdm, string[] dataTableNames)
        {
            StringBuilder strSql = new StringBuilder();
            foreach (string tableName in dataTableNames)
            {
                // For each table, every unsplit or own-category row of the unit gets a 0/1 flag
                // per attribute compared with schoolinfo. For example, a row with dqdm 410102
                // checked against 410103 gives dqdm 1.
                strSql.AppendFormat(@"SELECT j.dwdm,j.zxxcfxxlb,CASE WHEN j.dqdm=s.DQDM THEN 0 ELSE 1 END AS dqdm,CASE WHEN j.j_sl_jgs=s.JGS THEN 0 ELSE 1 END AS JGS,CASE WHEN j.lsgxdm=s.LSGXDM THEN 0 ELSE 1 END AS LSGXDM,CASE WHEN j.xxlbdm=s.XXLBDM THEN 0 ELSE 1 END AS XXLBDM,CASE WHEN j.cxfldm=s.CXFLDM THEN 0 ELSE 1 END AS CXFLDM FROM {0} j JOIN schoolinfo s ON j.dwdm=s.XXDM AND j.dwdm='{1}' AND (j.zxxcfxxlb = 0 OR (j.zxxcfxxlb <> 0 AND j.xxlbdm = j.zxxcfxxlb));", tableName, EscapeSql(dwdm));
            }
            DataSet dsResult = DataBaseHelper.GetDataSet(strSql.ToString());
            if (dsResult != null && dsResult.Tables.Count > 0)
            {
                // Uses the same positional renaming as Select, so the batch must return one table
                // per name.
                for (int i = 0; i < dataTableNames.Length; i++)
                {
                    dsResult.Tables[i].TableName = dataTableNames[i];
                }
            }
            return dsResult;
        }

        /// <summary>
        /// 根据区划代码数组和学校编码数组和学校类别代码数组和隶属关系代码数组和中专学校学生类型 ID数组，获取学校数据集
        /// </summary>
        /// <param name="dqdms">区划代码数组，为空获取全部地区</param>
        /// <param name="xxdms">学校编码数组，为空获取全部学校</param>
        /// <param name="xxlbdms">学校类别代码数组，为空获取全部学校</param>
        /// <param name="lsgxdms">隶属关系代码数组，为空获取全部学校</param>
        /// <param name="zxxcflb">中专学校学生类型 ID，为空获取全部学校</param>
        /// <returns></returns>
        public DataSet GetJTableMapping(string[] dqdms, string[] xxdms, short[] xxlbdms, short[] lsgxdms, short zxxcflb, bool wanzhongleiContains
            , ModelJTableMapping[] mappings)
        {
            // Builds the same kinds of filters as GetJTableByMapping but selects plain columns
            // without sum or max, so each table lists every matching row.
            var jAliasName = "j.";
            StringBuilder strSql = new StringBuilder();
            foreach (var mapping in mappings)
            {
                var items = mapping.Items;
                var sbColumns = new StringBuilder();
                for (int i = 0; i < items.Count; i++)
                {
                    ModelJTableMappingItem item = items[i];
                    if (item.IsDataCell)
                    {
                        sbColumns.AppendFormat("({1}{0}) as {0}," , item.DataColumnName, jAliasName);
                    }
                    else if (item.DataOption != ReadWriteOptions.Disable && item.DataOption != ReadWriteOptions.UIReadOnly)
                    {
                        sbColumns.AppendFormat("{1}{0} as {0}," , item.DataColumnName, jAliasName);
                    }
                }
                sbColumns.Length -= 1;

                strSql.Append( "select ");
                strSql.Append( sbColumns.ToString());
                strSql.AppendFormat( " from {0} {1} " , mapping.DataTableName, jAliasName.Trim(new char[]{'.'}));
                //joins
                strSql.Append(" join jtable_data_state s on j.dwdm=s.dwdm ");

                //判断
                var strs = new List<string>();
                // Region filter as in GetJTableByMapping: skipped when the array is empty or
                // contains 00.
                if (dqdms != null
                    && dqdms != null && dqdms.Length > 0
                    && !dqdms.Contains("00"))
                {
                    var dqs = new List<string>();
                    foreach (var item in dqdms)
                    {
                        dqs.Add(string.Format(" ({1}dqdm like '{0}%') ", EscapeSql(item), jAliasName));
                    }
                    strs.Add(string.Format(" ({0}) ", string.Join(" or ", dqs)));
                }

                if (xxdms != null && xxdms.Length > 0)
                {
                    var xxs = new List<string>();
                    foreach (var item in xxdms)
                    {
                        xxs.Add(string.Format(" ({1}dwdm = '{0}') ", EscapeSql(item), jAliasName));
                    }
                    strs.Add(string.Format(" ({0}) ", string.Join(" or ", xxs)));
                }

                if (lsgxdms != null && lsgxdms.Length > 0)
                {

                    strs.Add(string.Format(" {1}lsgxdm in ({0})", string.Join(",", lsgxdms), jAliasName));
                }

                if (xxlbdms != null && xxlbdms.Length > 0)
                {
                    var sxs = new List<string>();

                    foreach (var item in xxlbdms)
                    {
                        // Because of continue, each code adds exactly one clause. 411, 413 and 61
                        // behave as in GetJTableByMapping; 412, 414 and 415 match every row of
                        // that category whether split or not; other codes match unsplit or
                        // own-category rows.
                        if (item == 411 || item == 413 || item == 61)
                        {
                            if (wanzhongleiContains)
                            {
                                sxs.Add(string.Format(" ({1}xxlbdm={0} or {1}zxxcfxxlb={0} )", item, jAliasName));
                            }
                            else
                            {
                                sxs.Add(string.Format(" ({1}xxlbdm={0} )", item, jAliasName));
                            }
                            continue;
                        }
                        if (item == 412 || item == 414 || item == 415)
                        {
                            sxs.Add(string.Format(" ({1}xxlbdm={0} )", item, jAliasName));
                            continue;
                        }

                        sxs.Add(string.Format(" ({1}xxlbdm={0} and (zxxcfxxlb=0 or ( zxxcfxxlb>0 and zxxcfxxlb=xxlbdm)) )", item, jAliasName));
                    }
                    strs.Add(string.Format("({0})", string.Join(" or ", sxs)));
                }
                else
                {
                    // Without a category filter, only unsplit rows and each unit's own-category
                    // row are returned.
                    strs.Add(" (zxxcfxxlb=0 or ( zxxcfxxlb>0 and zxxcfxxlb=xxlbdm)) ");
                }

                if (strs.Count > 0)
                {
                    strSql.AppendFormat(" where {0}", string.Join(" and ", strs));
                }
                strSql.Append(";");
            }
            var ds = DataBaseHelper.GetDataSet(strSql.ToString());
            //设置名称
            for (int i = 0; i < ds.Tables.Count; i++)
            {
                ds.Tables[i].TableName = mappings[i].DataTableName;
            }
            return ds;
        }

        /// <summary>
        /// 更新j2_4表的合计列
        /// </summary>
        public void UpdateJ2_4hjColumn()
        {
            // Statement order matters. The jyfy, dwglfy and ywhdfy totals are recomputed first,
            // and j_hj_bnfy sums them with the other totals later in the same batch, so it sees
            // the new values. Each update touches only rows that differ; for example, jyfy parts
            // of 1, 2, 3, 0, 0 and 4 set j_hj_jyfy to 10.
            StringBuilder strSql = new StringBuilder();
            //j2_4同步
            strSql.Append(@"update j2_4 set j_hj_jyfy=(j_gzfl_jyfy+j_dgrhjtbz_jyfy+j_sphfw_jyfy+j_gdzczj_jyfy+j_wxzctx_jyfy+j_jtzyjj_jyfy) where j_hj_jyfy<>(j_gzfl_jyfy+j_dgrhjtbz_jyfy+j_sphfw_jyfy+j_gdzczj_jyfy+j_wxzctx_jyfy+j_jtzyjj_jyfy);");
            strSql.Append(@"update j2_4 set j_hj_dwglfy=(j_gzfl_dwglfy+j_dgrhjtbz_dwglfy+j_sphfw_dwglfy+j_gdzczj_dwglfy+j_wxzctx_dwglfy+j_jtzyjj_dwglfy) where j_hj_dwglfy<>(j_gzfl_dwglfy+j_dgrhjtbz_dwglfy+j_sphfw_dwglfy+j_gdzczj_dwglfy+j_wxzctx_dwglfy+j_jtzyjj_dwglfy);");
            strSql.Append(@"update j2_4 set j_hj_ywhdfy=(j_gzfl_ywhdfy+j_dgrhjtbz_ywhdfy+j_sphfw_ywhdfy+j_gdzczj_ywhdfy+j_wxzctx_ywhdfy+j_jtzyjj_ywhdfy) where j_hj_ywhdfy<>(j_gzfl_ywhdfy+j_dgrhjtbz_ywhdfy+j_sphfw_ywhdfy+j_gdzczj_ywhdfy+j_wxzctx_ywhdfy+j_jtzyjj_ywhdfy);");
            strSql.Append(@"update j2_4 set j_hj_bnfy=(j_hj_ywhdfy+j_hj_dwglfy+j_hj_jyfy+j_hj_zcczfy+j_hj_sjsjfy+j_hj_dfsdwbzfy+j_hj_sdsfy+j_hj_qtfy) where j_hj_bnfy<>(j_hj_ywhdfy+j_hj_dwglfy+j_hj_jyfy+j_hj_zcczfy+j_hj_sjsjfy+j_hj_dfsdwbzfy+j_hj_sdsfy+j_hj_qtfy);");
            DataBaseHelper.ExecuteNonQuery(strSql.ToString());
        }

        /// <summary>
        /// 获取单位有效状态的数据
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="jtableType">j1,j2,j3,j4,j5,jb:代表各基层数据</param>
        public DataTable GetValidDW(string dqdm, string jtableType, string codeDBName = "", string dataDBName = "")
        {
            // Uses the same filters and trailing-dot rule as the paged overload, but without the
            // num column; the whole result is sorted by DWDM.
            if (!string.IsNullOrEmpty(codeDBName) && !codeDBName.EndsWith("."))
            {
                codeDBName += ".";
            }
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith("."))
            {
                dataDBName += ".";
            }
            string strSql_return = string.Empty;
            if (dqdm == "00")
                dqdm = string.Empty;
            dqdm = EscapeSql(dqdm);
            switch (jtableType)
            {
                case "all":
                    strSql_return = string.Format(@" SELECT * FROM (
SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.JGS,s.LSGXDM,s.XXLBDM,s.CXFLDM, s.PHX,s.MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%'
UNION ALL
SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS LSGXDM,0 AS JGS,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX ,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND r.DQDM LIKE '{0}%'
) AS TEMP
", dqdm, dataDBName, codeDBName);
                    break;
                case "j1":
                    strSql_return = string.Format(@"SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.JGS,s.LSGXDM,s.XXLBDM,s.CXFLDM, s.PHX,s.MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;
                case "j2":
                    strSql_return = string.Format(@"SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.JGS,s.LSGXDM,s.XXLBDM,s.CXFLDM, s.PHX,s.MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM NOT LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;
                case "j3":
                    strSql_return = string.Format(@"SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS JGS,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=2 AND LEN(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "j4":
                    strSql_return = string.Format(@"SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS JGS,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=1 AND LEN(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "j5":
                    strSql_return = string.Format(@"SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS JGS,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=0 AND LEN(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "jb":
                    strSql_return = string.Format(@"SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS JGS,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND ((r.levelNum=2 AND LEN(r.DQDM)>6) OR r.levelNum=-1)", dqdm, dataDBName, codeDBName);
                    break;
                case "cf":
                    strSql_return = string.Format(@"SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.JGS,s.LSGXDM,s.XXLBDM,s.CXFLDM, s.PHX,s.MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM IN (415,414,412)", dqdm, dataDBName, codeDBName);
                    break;
            }
            // The CTE only adds ORDER BY DWDM around the chosen case.
            strSql_return = string.Format(@"with dt as ({0}) SELECT * FROM dt ORDER BY DWDM", strSql_return);
            return DataBaseHelper.GetDataTable(strSql_return);
        }


        /// <summary>
        /// 查询各表统计方案A的数据
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="jtableType">表类型前缀</param>
        /// <returns>返回方案A的数据集</returns>
        public DataSet SelectJTableDataByDqdm(string dqdm, string jtableType)
        {
            // Every key gets a statement so the result tables line up with the names. Tables whose
            // name starts with jtableType, ignoring case, read rows under the region prefix, and
            // the rest use where 1=0, which returns an empty table with its columns. For example,
            // j1 reads j1_2 but returns j2_1 empty. dqdm is used as given, without the 00 mapping.
            string[] dataTableNames = CommenTableName.ValidateJTablDataRows.Keys.ToArray();
            StringBuilder strSql = new StringBuilder();

            foreach (string tableName in dataTableNames)
            {
                if(tableName.StartsWith(jtableType,StringComparison.CurrentCultureIgnoreCase)){
                    strSql.AppendFormat("SELECT * FROM {0} where dqdm like '{1}%' ORDER BY DWDM;",
                        tableName, EscapeSql(dqdm));
                }
                else
                {
                    strSql.AppendFormat("SELECT * FROM {0} where 1=0;",tableName);
                }
            }
            DataSet dsResult = DataBaseHelper.GetDataSet(strSql.ToString());
            if (dsResult != null && dsResult.Tables.Count > 0)
            {
                for (int i = 0; i < dataTableNames.Length; i++)
                {
                    dsResult.Tables[i].TableName = dataTableNames[i];
                }
            }
            return dsResult;
        }

        #endregion
    }
}
