/*
 * SQL Server implementation of the IDALJTable contract: every method builds SQL text by splicing
 * escaped values into format strings and runs it through SqlHelper.DataBaseHelper. Select and
 * Delete send one batch with a statement per table, filtered by unit code, and Add inserts row by
 * row inside the caller's transaction. The count and list methods choose a query by report type,
 * match units by region code prefix, leave out state 3, and can qualify tables with database
 * names. The class holds no state; EscapeSql is its only helper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Beldevo.DataAccess.JTable
{
    /// <summary>
    /// SqlServer数据库访问类：三金工程业务数据管理
    /// </summary>
    public class SqlServerDALJTable : IDALJTable
    {
        /// <summary>
        /// Doubles backslashes and single quotes, so O'Brien becomes O''Brien; null stays null. It
        /// is applied only to values placed inside quoted literals, never to table names.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// 查询学校或地区三金工程业务数据
        /// </summary>
        /// <param name="dataTableNames">数据表名集合</param>
        /// <param name="dwdm">查询学校限定学校代码，查询地区限定地区代码</param>
        public DataSet Select(string[] dataTableNames, string dwdm)
        {
            // Table names are spliced in unescaped, so they must come from a fixed list of known
            // tables; all statements go to the server as one batch.
            StringBuilder sql = new StringBuilder();
            foreach (string dtn in dataTableNames)
            {
                sql.AppendFormat("SELECT * FROM {0} where DWDM='{1}' ;", dtn, EscapeSql(dwdm));
            }

            DataSet ds = SqlHelper.DataBaseHelper.GetDataSet(sql.ToString());
            // Result tables come back in statement order, so position i is renamed to
            // dataTableNames[i]; this relies on one result table per name.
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
        /// 删除三金工程业务数据
        /// </summary>
        /// <param name="dataTableNames">数据表名集合</param>
        /// <param name="dwdm">删除学校限定学校代码，删除地区限定地区代码</param>
        public bool Delete(DbTransaction trans, string[] dataTableNames, string dwdm)
        {
            // Same batching as Select: one delete per table for the same unit code, run inside the
            // caller's transaction.
            StringBuilder sql = new StringBuilder();
            foreach (string dtn in dataTableNames)
            {
                sql.AppendFormat("delete FROM {0} where DWDM='{1}' ;", dtn, EscapeSql(dwdm));
            }

            int result = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql.ToString(), null);
            // The affected count covers the whole batch, so true means at least one row was
            // deleted somewhere; a unit with no rows gives false even though nothing failed.
            return result > 0;
        }

        /// <summary>
        /// 添加三金工程业务数据
        /// </summary>
        /// <param name="ds">添加数据集</param>
        public bool Add(DbTransaction trans, DataSet ds)
        {
            // Each row becomes its own INSERT, and the DataTable's TableName is used as the target
            // table, so it must match a real table.
            List<bool> result = new List<bool>();

            for (int i = 0; i < ds.Tables.Count; i++)
            {
                for (int j = 0; j < ds.Tables[i].Rows.Count; j++)
                {
                    string sql = SqlHelper.DataRowToInsertSql(ds.Tables[i].Rows[j], ds.Tables[i].TableName);

                    result.Add(SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null) > 0);
                }
            }
            // True only when every insert affected a row; an empty DataSet gives true.
            return !result.Exists(itor => !itor);
        }
        #region -统计状况-
        /// <summary>
        /// 获取参与数据采集的学校个数
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="jtableType">表类型( j1,j2,j3,j4,j5,jb,all )</param>
        /// <param name="codeDBName">代码库名</param>
        /// <param name="dataDBName">数据库名</param>
        /// <returns></returns>
        public int GetValidTotalCount(string dqdm, string jtableType, string codeDBName = "", string dataDBName = "")
        {
            // A non-empty name gets a trailing dot, so "data" yields "data.dbo.jtable_data_state";
            // an empty name leaves just "dbo.jtable_data_state".
            if (!string.IsNullOrEmpty(codeDBName) && !codeDBName.EndsWith("."))
            {
                codeDBName += ".";
            }
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith("."))
            {
                dataDBName += ".";
            }
            // "00" is the whole scope: an empty prefix turns the filter into LIKE '%', which
            // matches every region code.
            if (dqdm == "00")
            {
                dqdm = string.Empty;
            }
            // Escaping runs after the "00" check. A null code stays null and string.Format renders
            // it as empty, so it also matches everything.
            dqdm = EscapeSql(dqdm);
            string sql = string.Empty;
            // An unknown jtableType matches no case, and the empty SQL text is passed to
            // ExecuteScalar.
            switch (jtableType)
            {
                case "all":
                    // Unlike the other cases, "all" reads only the state table, filters on its own
                    // DQDM and ignores DWOption, so codeDBName is unused here.
                    sql = string.Format("SELECT COUNT(*) FROM {1}dbo.jtable_data_state WHERE State!=3 AND  DQDM LIKE '{0}%' ", dqdm, dataDBName);
                    break;
                case "j1":
                    // j1 and j2 count school units (DWOption 0) and split on whether the school
                    // type code starts with '1'.
                    sql = string.Format("SELECT COUNT(*) FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.schoolinfo s  ON ds.DWDM=s.XXDM  WHERE  ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;
                case "j2":
                    sql = string.Format("SELECT COUNT(*) FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.schoolinfo s  ON ds.DWDM=s.XXDM  WHERE  ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM NOT LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;
                case "j3":
                    // j3, j4 and j5 count region units (DWOption 1) with levelNum 2, 1 and 0
                    // respectively, limited to codes of at most six characters.
                    sql = string.Format("SELECT count(*) FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE  ds.DWOption=1 AND ds.State<>3 AND r.DQDM LIKE '{0}%' AND r.levelNum=2 AND LEN(r.DQDM)<=6", dqdm, dataDBName, codeDBName); ;
                    break;
                case "j4":
                    sql = string.Format("SELECT count(*) FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3  AND r.DQDM LIKE '{0}%' AND r.levelNum=1 AND LEN(r.DQDM)<=6", dqdm, dataDBName, codeDBName); ;
                    break;
                case "j5":
                    sql = string.Format("SELECT count(*) FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=0 AND LEN(r.DQDM)<=6", dqdm, dataDBName, codeDBName); ;
                    break;
                case "jb":
                    // jb takes what j3 to j5 leave out: level-2 codes longer than six characters,
                    // or levelNum -1.
                    sql = string.Format("SELECT count(*) FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3  AND r.DQDM LIKE '{0}%' AND ((r.levelNum=2 AND LEN(r.DQDM)>6) OR r.levelNum=-1)", dqdm, dataDBName, codeDBName); ;
                    break;
            }
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
        }

        /// <summary>
        /// 分页 获取参与数据采集的学校信息
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="jtableType">表类型( j1,j2,j3,j4,j5,jb,all )</param>
        /// <param name="index">索引</param>
        /// <param name="pagePize">分页大小</param>
        /// <param name="codeDBName">代码库数据名</param>
        /// <param name="dataDBName">数据库名</param>
        /// <returns></returns>
        public DataTable GetValidDW(string dqdm, string jtableType, int index, int pagePize, string codeDBName = "", string dataDBName = "")
        {
            if (!string.IsNullOrEmpty(codeDBName) && !codeDBName.EndsWith("."))
            {
                codeDBName += ".";
            }
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith("."))
            {
                dataDBName += ".";
            }
            string sql = string.Empty;
            // Same "00" and escaping handling as in GetValidTotalCount, so "00" or null lists
            // units in every region.
            if (dqdm == "00")
            {
                dqdm = string.Empty;
            }
            dqdm = EscapeSql(dqdm);

            switch (jtableType)
            {
                case "all":

                    // Schools and regions are merged with UNION ALL under shared column names;
                    // region rows fill the school-only columns with 0 and DQMC with the region
                    // name, while school rows get '' for DQMC. Unlike the count, "all" here joins
                    // both code tables and filters on DWOption.
                    sql = string.Format(@" SELECT * FROM (
SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.LSGXDM,s.XXLBDM,s.CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%'
UNION ALL
SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM ,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND r.DQDM LIKE '{0}%'
) AS TEMP
", dqdm, dataDBName, codeDBName);
                    break;
                case "j1":
                    sql = string.Format(@"SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.LSGXDM,s.XXLBDM,s.CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;
                case "j2":
                    sql = string.Format("SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.LSGXDM,s.XXLBDM,s.CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM NOT LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;
                case "j3":
                    sql = string.Format("SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=2 AND LEN(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "j4":
                    sql = string.Format("SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=1 AND LEN(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "j5":
                    sql = string.Format("SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=0 AND LEN(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "jb":
                    sql = string.Format("SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND ((r.levelNum=2 AND LEN(r.DQDM)>6) OR r.levelNum=-1)", dqdm, dataDBName, codeDBName);
                    break;
            }
            // The paging text is appended after the switch, so an unknown type produces text
            // holding only this clause. index is a zero-based row offset and pagePize a row count:
            // index 20 with size 10 asks for rows 21 to 30.
            sql += string.Format(" LIMIT {0},{1}", index, pagePize);
            return SqlHelper.DataBaseHelper.GetDataTable(sql);
        }

        /// <summary>
        /// 单位 获取参与数据采集的学校(或地区)信息 
        /// </summary>
        /// <param name="dwdm">学校代码或地区代码</param>
        ///  <param name="codeDBName">代码库数据名</param>
        /// <param name="dataDBName">数据库名</param>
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
            // In this overload the name prefixes are pasted straight before the table names with
            // no dbo part, so "data" yields "data.jtable_data_state".
            dwdm = EscapeSql(dwdm);
            StringBuilder sql = new StringBuilder();
            // The school half matches the unit code exactly rather than as a prefix.
            sql.AppendFormat("SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.LSGXDM,s.XXLBDM,s.CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND ds.DWDM= '{0}' ", dwdm, dataDBName, codeDBName);
            sql.Append(" UNION ALL ");
            // The region half accepts levelNum 2 or lower with codes of at most six characters, so
            // a unit that is both a school and a region can return two rows.
            sql.AppendFormat("SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  ds.DWDM = '{0}' AND r.levelNum<=2 AND LEN(r.DQDM)<=6 ", dwdm, dataDBName, codeDBName);

            return SqlHelper.DataBaseHelper.GetDataTable(sql.ToString());
        }
        #endregion
        /// <summary>
        /// 执行传入的 SQL 语句并返回结果表
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public DataTable SelectTableInfo(string strSql)
        {
            // strSql is sent exactly as given, with no escaping, so quoting any values is up to
            // the caller; the empty DataTable is replaced by the query result.
            DataTable dt = new DataTable();
            dt = SqlHelper.DataBaseHelper.GetDataTable(strSql);
            return dt;
        }
    }
}
