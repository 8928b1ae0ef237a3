/*
 * Builds SQL text for SQLite and runs it through SqlHelper.DataBaseHelper. It reads, deletes and
 * inserts per-unit rows across a caller-given list of tables, and it counts and pages the
 * reporting units recorded in jtable_data_state. Each unit or region code these methods take goes
 * into the SQL as a quoted literal after EscapeSqlValue doubles its single quotes. Most report
 * queries pick a fixed statement by type string, join jtable_data_state to schoolinfo for DWOption
 * 0 or to regioninfo for DWOption 1, and drop rows whose State is 3.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Collections.Generic;

namespace Beldevo.DataAccess.JTable
{
    /// <summary>
    /// Holds no state: each call builds its own SQL and hands it, with any transaction given, to
    /// the shared SqlHelper.DataBaseHelper.
    /// </summary>
    public class SqliteDALJTable : IDALJTable
    {      

        /// <summary>
        /// Doubles each single quote so a value can sit inside a '...' literal: it's becomes it''s.
        /// Null stays null, and both concatenation and string.Format turn a null into an empty
        /// literal ''.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public DataSet Select(string[] dataTableNames, string dwdm)
        {
            // Builds one SELECT per requested table into a single semicolon-separated batch, all
            // filtered by the same unit code; table names go between backticks exactly as given.
            StringBuilder sb = new StringBuilder();
            foreach (string item in dataTableNames)
            {
                sb.Append(@"SELECT * FROM `" + item + "` where `DWDM`='" + EscapeSqlValue(dwdm) + "' ;");
            }

            DataSet ds = SqlHelper.DataBaseHelper.GetDataSet(sb.ToString());

            // Result sets come back in batch order, so the i-th table is renamed after the i-th
            // requested name, which lets callers index ds.Tables by table name.
            if (ds != null && ds.Tables.Count > 0)
            {
                for (int i = 0; i < dataTableNames.Length; i++)
                {
                    ds.Tables[i].TableName = dataTableNames[i];
                }
            }

            return ds;
        }
        public bool Delete(DbTransaction trans, string[] dataTableNames, string dwdm)
        {
            // Builds the same kind of batch as Select but with DELETE statements, and it runs
            // inside the caller's transaction.
            StringBuilder sb = new StringBuilder();
            foreach (string item in dataTableNames)
            {
                sb.Append(@"delete FROM `" + item + "` where `DWDM`='" + EscapeSqlValue(dwdm) + "' ;");
            }

            // True when the helper reports more than zero affected rows for the whole batch, so
            // false means no table held a row with this unit code.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sb.ToString()) > 0;

        }
        public bool Add(DbTransaction trans, DataSet ds)
        {
            // Collects one result per row; an insert that affects no rows does not stop the loop,
            // so every row is still attempted.
            List<bool> result_list = new List<bool>();

            for (int i = 0; i < ds.Tables.Count; i++)
            {
                // Adds an int RecordID column when it is missing, which changes the caller's
                // DataSet in place.
                if (!ds.Tables[i].Columns.Contains("RecordID"))
                {
                    ds.Tables[i].Columns.Add(new DataColumn("RecordID",typeof(int)));
                }
                for (int j = 0; j < ds.Tables[i].Rows.Count; j++)
                {
                    // Overwrites any existing RecordID with the hash code of a fresh Guid, a
                    // random 32-bit int that may be negative.
                    ds.Tables[i].Rows[j]["RecordID"] = Guid.NewGuid().GetHashCode();
                    
                    // Insert text comes from the row's values and the table's TableName and runs
                    // in the same transaction as the other rows.
                    string insertSql = SqlHelper.DataRowToInsertSql(ds.Tables[i].Rows[j], ds.Tables[i].TableName);
                    result_list.Add((SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, insertSql, null) > 0));
                }
            }
            // Returns true only when no insert reported zero rows; a DataSet with no tables or no
            // rows leaves the list empty and also returns true.
            return !result_list.Exists(itor => !itor);
        }

        #region JTable 上报操作

        /// <summary>
        /// 获取数据校验有效的上报单位总数
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="jtableType"></param>
        /// <returns></returns>
        public int GetValidTotalCount(string dqdm, string jtableType, string codeDBName = "", string dataDBName = "")
        {
            // A jtableType matching no case leaves sqlText empty, and that empty text is what
            // reaches ExecuteScalar.
            string sqlText = string.Empty;
            // Escapes once before the switch, so each case formats the already-escaped code.
            dqdm = EscapeSqlValue(dqdm);
            switch (jtableType)
            {
                case "all":   
                    // {1} is pasted straight before the table name, so a prefix needs its own
                    // trailing dot: "data." gives data.`jtable_data_state`, and the default ""
                    // leaves the bare name. Unlike the other cases, this one filters on
                    // jtable_data_state's own DQDM without a join. LIKE '{0}%' is a prefix match:
                    // dqdm 3301 matches 330102.
                    sqlText = string.Format(@"SELECT COUNT(*) FROM {1}`jtable_data_state` WHERE `State`!=3 AND  `DQDM` LIKE '{0}%' ",
                        dqdm,dataDBName);
                    break;
                case "j1":
                    // j1 and j2 split the DWOption 0 units joined to schoolinfo by whether XXLBDM
                    // starts with '1' or not.
                    sqlText = string.Format(@"SELECT COUNT(*) FROM {1}`jtable_data_state` ds JOIN {2}`schoolinfo` s  ON ds.`DWDM`=s.`XXDM`  WHERE  ds.`DWOption`=0 AND ds.`State`<>3 AND s.`DQDM` LIKE '{0}%' AND s.`XXLBDM` LIKE '1%'",
                        dqdm, dataDBName, codeDBName);
                    break;
                case "j2":
                    sqlText = string.Format(@"SELECT COUNT(*) FROM {1}`jtable_data_state` ds JOIN {2}`schoolinfo` s  ON ds.`DWDM`=s.`XXDM`  WHERE  ds.`DWOption`=0 AND ds.`State`<>3 AND s.`DQDM` LIKE '{0}%' AND s.`XXLBDM` NOT LIKE '1%'",
                        dqdm, dataDBName, codeDBName);
                    break;
                case "j3"://市级
                    // j3, j4 and j5 differ only in levelNum (2, 1 and 0), and each keeps region
                    // codes of at most six characters.
                    sqlText = string.Format(@"SELECT count(*) FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r  ON ds.`DWDM`=r.`DQDM` WHERE  ds.`DWOption`=1 AND ds.`State`<>3 AND r.`DQDM` LIKE '{0}%' AND r.`levelNum`=2 AND LENGTH(r.`DQDM`)<=6",
                        dqdm, dataDBName, codeDBName);
                    break;
                case "j4"://区县
                    sqlText = string.Format(@"SELECT count(*) FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r  ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3  AND r.`DQDM` LIKE '{0}%' AND r.`levelNum`=1 AND LENGTH(r.`DQDM`)<=6",
                        dqdm, dataDBName, codeDBName); 
                    break;
                case "j5"://乡镇
                    sqlText = string.Format(@"SELECT count(*) FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r  ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3 AND  r.`DQDM` LIKE '{0}%' AND r.`levelNum`=0 AND LENGTH(r.`DQDM`)<=6",
                        dqdm, dataDBName, codeDBName);
                    break;
                case "jb"://直属学校且市级录入
                    // jb takes level-2 regions with codes longer than six characters, which j3
                    // leaves out, plus any region at levelNum -1.
                    sqlText = string.Format(@"SELECT count(*) FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r  ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3  AND r.`DQDM` LIKE '{0}%' AND ((r.`levelNum`=2 AND LENGTH(r.`DQDM`)>6) OR r.`levelNum`=-1)",
                        dqdm, dataDBName, codeDBName);
                    break;
                default:
                    break;
            }

            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(sqlText);
        }

        /// <summary>
        /// 获取数据校验有效的上报单位
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="jtableType"></param>
        /// <returns></returns>
        public DataTable GetValidDW(string dqdm, string jtableType, int index, int pagePize, string codeDBName = "", string dataDBName = "")
        {
            string sqlText = string.Empty;
            dqdm = EscapeSqlValue(dqdm);
            switch (jtableType)
            {
                case "all":
                    // Joins school rows (DWOption 0) and region rows (DWOption 1) with UNION ALL.
                    // The union is wrapped in the TEMP subquery so the ORDER BY and LIMIT appended
                    // below apply to the combined rows. Both branches list the same eleven columns
                    // in the same order: region rows fill the school-only codes with 0, and school
                    // rows give DQMC as ''.
                    sqlText = string.Format(@" SELECT * FROM (
SELECT ds.`DWDM`,s.`XXMC` AS `DWMC`,s.`DQDM`,'' AS `DQMC`,s.`LSGXDM`,s.`XXLBDM`,s.`CXFLDM`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`schoolinfo` s  ON ds.`DWDM`=s.`XXDM`  WHERE ds.`DWOption`=0 AND ds.`State`<>3 AND s.`DQDM` LIKE '{0}%'
UNION ALL
SELECT ds.`DWDM`,r.`DQMC` AS `DWMC`,r.`DQDM`,r.`DQMC` AS `DQMC`,0 AS `LSGXDM`,0 AS `XXLBDM`,0 AS `CXFLDM` ,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r  ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3 AND r.`DQDM` LIKE '{0}%'
) AS TEMP
", dqdm, dataDBName, codeDBName);
                    break;
                case "j1":
                    // Each case uses the same filters as the matching case in GetValidTotalCount
                    // and returns the same eleven-column layout, so callers can read every page
                    // the same way.
                    sqlText = string.Format(@"SELECT ds.`DWDM`,s.`XXMC` AS `DWMC`,s.`DQDM`,'' AS `DQMC`,s.`LSGXDM`,s.`XXLBDM`,s.`CXFLDM`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`schoolinfo` s  ON ds.`DWDM`=s.`XXDM`  WHERE ds.`DWOption`=0 AND ds.`State`<>3 AND s.`DQDM` LIKE '{0}%' AND s.`XXLBDM` LIKE '1%'",
                        dqdm, dataDBName, codeDBName);
                    break;
                case "j2":
                    sqlText = string.Format(@"SELECT ds.`DWDM`,s.`XXMC` AS `DWMC`,s.`DQDM`,'' AS `DQMC`,s.`LSGXDM`,s.`XXLBDM`,s.`CXFLDM`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`schoolinfo` s  ON ds.`DWDM`=s.`XXDM`  WHERE ds.`DWOption`=0 AND ds.`State`<>3 AND s.`DQDM` LIKE '{0}%' AND s.`XXLBDM` NOT LIKE '1%'",
                        dqdm, dataDBName, codeDBName);
                    break;
                case "j3"://市级
                    sqlText = string.Format(@"SELECT ds.`DWDM`,r.`DQMC` AS `DWMC`,r.`DQDM`,r.`DQMC` AS `DQMC`,0 AS `LSGXDM`,0 AS `XXLBDM`,0 AS `CXFLDM`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r  ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3 AND  r.`DQDM` LIKE '{0}%' AND r.`levelNum`=2 AND LENGTH(r.`DQDM`)<=6",
                        dqdm, dataDBName, codeDBName);
                    break;
                case "j4"://区县
                    sqlText = string.Format(@"SELECT ds.`DWDM`,r.`DQMC` AS `DWMC`,r.`DQDM`,r.`DQMC` AS `DQMC`,0 AS `LSGXDM`,0 AS `XXLBDM`,0 AS `CXFLDM`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r  ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3 AND  r.`DQDM` LIKE '{0}%' AND r.`levelNum`=1 AND LENGTH(r.`DQDM`)<=6",
                        dqdm, dataDBName, codeDBName);
                    break;
                case "j5"://乡镇
                    sqlText = string.Format(@"SELECT ds.`DWDM`,r.`DQMC` AS `DWMC`,r.`DQDM`,r.`DQMC` AS `DQMC`,0 AS `LSGXDM`,0 AS `XXLBDM`,0 AS `CXFLDM`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r  ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3 AND  r.`DQDM` LIKE '{0}%' AND r.`levelNum`=0 AND LENGTH(r.`DQDM`)<=6",
                        dqdm, dataDBName, codeDBName);
                    break;
                case "jb"://直属学校且市级录入
                    sqlText = string.Format(@"SELECT ds.`DWDM`,r.`DQMC` AS `DWMC`,r.`DQDM`,r.`DQMC` AS `DQMC`,0 AS `LSGXDM`,0 AS `XXLBDM`,0 AS `CXFLDM`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r  ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3 AND  r.`DQDM` LIKE '{0}%' AND ((r.`levelNum`=2 AND LENGTH(r.`DQDM`)>6) OR r.`levelNum`=-1)",
                        dqdm, dataDBName, codeDBName);
                    break;
                default:
                    break;
            }

            // SQLite LIMIT offset,count: index is the zero-based row offset, not a page number.
            // Index 20 with size 10 returns rows 21 to 30, ordered by unit code.
            sqlText += string.Format(" ORDER BY DWDM LIMIT {0},{1}", index, pagePize);
            return SqlHelper.DataBaseHelper.GetDataTable(sqlText);
        }

        /// <summary>
        /// 获取数据校验有效的上报单位单元
        /// </summary>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public DataTable GetValidDW(string dwdm, string codeDBName = "", string dataDBName = "")
        {
            // Finds one unit by exact code rather than by prefix, in both the school branch and
            // the region branch. The row comes from whichever branch its DWOption selects.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(@"SELECT ds.`DWDM`,s.`XXMC` AS `DWMC`,s.`DQDM`,'' AS `DQMC`,s.`LSGXDM`,s.`XXLBDM`,s.`CXFLDM`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`schoolinfo` s  ON ds.`DWDM`=s.`XXDM`  WHERE ds.`DWOption`=0 AND ds.`State`<>3 AND ds.`DWDM`= '{0}' ",
                        EscapeSqlValue(dwdm), "", "");

            sb.Append(" UNION ALL ");

            // Admits regions with levelNum up to 2 and codes of at most six characters, so a
            // level-2 region whose code is longer than six characters finds no row here.
            sb.AppendFormat(@"SELECT ds.`DWDM`,r.`DQMC` AS `DWMC`,r.`DQDM`,r.`DQMC` AS `DQMC`,0 AS `LSGXDM`,0 AS `XXLBDM`,0 AS `CXFLDM`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r  ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3 AND  ds.`DWDM` = '{0}' AND r.`levelNum`<=2 AND LENGTH(r.`DQDM`)<=6 ",
                        EscapeSqlValue(dwdm), "", "");

            return SqlHelper.DataBaseHelper.GetDataTable(sb.ToString());
        }

        #endregion

        public DataTable SelectTableInfo(string strSql)
        {
            return null;
        }

    }
}
