/*
 * Reads, writes and checks per-unit table data in SQLite, keyed by the unit code column DWDM.
 * Every method builds SQL text, with caller values escaped by the two helpers at the top, and runs
 * it through SqlHelper.DataBaseHelper. Select, Delete and Add work on a list of tables for one
 * unit, and Delete and Add run inside a transaction the caller passes in. GetValidTotalCount and
 * the paged GetValidDW use the same jtableType filters over jtable_data_state joined with
 * schoolinfo or regioninfo, so together they give a total and its pages. SyncData takes its own
 * pooled connection and transaction to bring the stored tables back in line with schoolinfo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using IxvoLia.JTableLibUnity.Model;
using System.Data.Common;
using System.Text;
using IxvoLia.Model;
using log4net;

namespace IxvoLia.DataAccess.JTable
{
    /// <summary>
    /// 基础数据数据访问类
    /// </summary>
    public partial class SqliteDALJTable : IDALJTable
    {
        /// <summary>
        /// 负责日志的变量
        /// </summary>
        private static ILog log = LogManager.GetLogger(typeof(SqliteDALJTable));

        /// <summary>
        /// Doubles every single quote so the value stays inside a '…' literal, e.g. a'b becomes
        /// a''b. Null is returned as is, and AppendFormat or string.Format then writes it as
        /// nothing.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Doubles every backtick, because table names are placed between backticks; null passes
        /// through unchanged.
        /// </summary>
        private static string EscapeSqlIdentifier(string name)
        {
            return name == null ? name : name.Replace("`", "``");
        }

        /// <summary>
        /// 获取基础表
        /// </summary>
        /// <param name="dataTableNames"></param>
        /// <returns></returns>
        public DataSet Select(string[] dataTableNames, string dwdm)
        {
            // Builds one SELECT per table name into a single batch, so one round trip returns all
            // tables for the unit.
            StringBuilder sb = new StringBuilder();
            foreach (string tableName in dataTableNames)
            {
                // With tables {"j1_1","j2_1"} and unit "A'1", the batch becomes SELECT * FROM
                // `j1_1` where `DWDM`='A''1' ; followed by the same statement for `j2_1`.
                sb.AppendFormat("SELECT * FROM `{0}` where `DWDM`='{1}' ;", EscapeSqlIdentifier(tableName), EscapeSqlValue(dwdm));
            }
            DataSet ds = SqlHelper.DataBaseHelper.GetDataSet(sb.ToString());
            // Result tables arrive in statement order, so table i is renamed to dataTableNames[i];
            // this needs one result table per name.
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
        /// 删除基础表数据
        /// </summary>
        /// <param name="trans">事物处理</param>
        /// <param name="dataTableNames">表名称</param>
        /// <param name="dwdm">单位代码</param>
        /// <returns>是否成功</returns>
        public bool Delete(DbTransaction trans, string[] dataTableNames, string dwdm)
        {
            // Each table gets its own DELETE for the unit, all sent as one batch on the caller's
            // transaction.
            StringBuilder sb = new StringBuilder();
            foreach (string tableName in dataTableNames)
            {
                sb.AppendFormat("delete FROM `{0}` where `DWDM`='{1}' ;", EscapeSqlIdentifier(tableName), EscapeSqlValue(dwdm));
            }
            // The result is true only when the count reported for the batch is positive, so a unit
            // with no rows in any listed table yields false although nothing failed.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sb.ToString()) > 0;
        }

        /// <summary>
        /// Inserts every row of every table in the DataSet under the caller's transaction and
        /// changes the DataSet in place by adding and filling RecordID. It returns false for a
        /// DataSet with no tables and true when no insert reported zero rows, which includes tables
        /// with no rows.
        /// </summary>
        public bool Add(DbTransaction trans, DataSet ds)
        {
            List<bool> results = new List<bool>();
            if (ds.Tables.Count == 0)
            {
                return false;
            }
            for (int i = 0; i < ds.Tables.Count; i++)
            {
                //列名RecordID添加
                if (!ds.Tables[i].Columns.Contains("RecordID"))
                {
                    // RecordID is added as an int column when absent, so the insert SQL built from
                    // the row always carries it.
                    ds.Tables[i].Columns.Add(new DataColumn("RecordID", typeof(int)));
                }
                for (int rowIndex = 0; rowIndex < ds.Tables[i].Rows.Count; rowIndex++)
                {
                    // Each row gets a fresh value from a new GUID's hash code, a 32-bit int that
                    // can be negative.
                    ds.Tables[i].Rows[rowIndex]["RecordID"] = System.Guid.NewGuid().GetHashCode();
                    string strSql = SqlHelper.DataRowToInsertSql(ds.Tables[i].Rows[rowIndex], ds.Tables[i].TableName, null);
                    // Every row is attempted even after an earlier insert reports zero rows; the
                    // outcome of each insert is kept for the final check.
                    results.Add(SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql, (DbParameter[])null) > 0);
                }
            }
            // true when no recorded result is false; e.g. results {true, true, false} gives false.
            return !results.Exists(itor => !itor);
        }

        /// <summary>
        /// Counts the units of one jtableType whose region code starts with dqdm. The database-name
        /// prefixes go into the SQL as given, so each must be empty or end with a dot.
        /// </summary>
        public int GetValidTotalCount(string dqdm, string jtableType, string codeDBName = "", string dataDBName = "")
        {
            string sql = string.Empty;
            dqdm = EscapeSqlValue(dqdm);
            // Any jtableType other than the listed cases builds no query.
            switch (jtableType)
            {
                case "all":
                    // Counts state rows directly, matching DQDM on jtable_data_state itself and
                    // excluding State 3, with no join and no DWOption filter.
                    sql = string.Format("SELECT COUNT(*) FROM {1}`jtable_data_state` WHERE `State`!=3 AND  `DQDM` LIKE '{0}%' ", dqdm, dataDBName);
                    break;
                case "j1":
                    // DWOption 0 rows are joined to schoolinfo on DWDM = XXDM. j1 keeps schools
                    // whose XXLBDM starts with 1 and j2 the rest, so the two cases together cover
                    // every school row.
                    sql = string.Format(@"SELECT COUNT(*) FROM {1}`jtable_data_state` ds JOIN {2}`schoolinfo` s  ON ds.`DWDM`=s.`XXDM`  WHERE  ds.`DWOption`=0 AND ds.`State`<>3 AND s.`DQDM` LIKE '{0}%' AND s.`XXLBDM` LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;
                case "j2":
                    sql = string.Format(@"SELECT COUNT(*) FROM {1}`jtable_data_state` ds JOIN {2}`schoolinfo` s  ON ds.`DWDM`=s.`XXDM`  WHERE  ds.`DWOption`=0 AND ds.`State`<>3 AND s.`DQDM` LIKE '{0}%' AND s.`XXLBDM` NOT LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;
                case "j3":
                    // DWOption 1 rows are joined to regioninfo. j3, j4 and j5 differ only in
                    // levelNum 2, 1 and 0, each limited to codes of at most six characters.
                    sql = string.Format(@"SELECT count(*) FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r  ON ds.`DWDM`=r.`DQDM` WHERE  ds.`DWOption`=1 AND ds.`State`<>3 AND r.`DQDM` LIKE '{0}%' AND r.`levelNum`=2 AND LENGTH(r.`DQDM`)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "j4":
                    sql = string.Format(@"SELECT count(*) FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r  ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3  AND r.`DQDM` LIKE '{0}%' AND r.`levelNum`=1 AND LENGTH(r.`DQDM`)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "j5":
                    sql = string.Format(@"SELECT count(*) FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r  ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3 AND  r.`DQDM` LIKE '{0}%' AND r.`levelNum`=0 AND LENGTH(r.`DQDM`)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "jb":
                    // Takes the region rows the three cases above leave out: levelNum 2 with codes
                    // longer than six characters, or levelNum -1.
                    sql = string.Format(@"SELECT count(*) FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r  ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3  AND r.`DQDM` LIKE '{0}%' AND ((r.`levelNum`=2 AND LENGTH(r.`DQDM`)>6) OR r.`levelNum`=-1)", dqdm, dataDBName, codeDBName);
                    break;
                default:
                    break;
            }
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
        }

        /// <summary>
        /// Returns one page of units for a jtableType with the same filters as GetValidTotalCount,
        /// in the same column layout whichever table supplies the row. index is a row offset, not a
        /// page number.
        /// </summary>
        public DataTable GetValidDW(string dqdm, string jtableType, int index, int pagePize, string codeDBName = "", string dataDBName = "")
        {
            string sql = string.Empty;
            dqdm = EscapeSqlValue(dqdm);
            switch (jtableType)
            {
                case "all":
                    // The school and region branches are wrapped in a subquery so that ORDER BY
                    // and LIMIT apply to the whole union. Region rows fill the school-only code
                    // columns with 0, and school rows leave DQMC empty.
                    sql = string.Format(@" SELECT * FROM (
SELECT ds.`DWDM`,s.`XXMC` AS `DWMC`,s.`DQDM`,'' AS `DQMC`,s.`LSGXDM`,s.`XXLBDM`,s.`CXFLDM`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`schoolinfo` s  ON ds.`DWDM`=s.`XXDM`  WHERE ds.`DWOption`=0 AND ds.`State`<>3 AND s.`DQDM` LIKE '{0}%'
UNION ALL
SELECT ds.`DWDM`,r.`DQMC` AS `DWMC`,r.`DQDM`,r.`DQMC` AS `DQMC`,0 AS `LSGXDM`,0 AS `XXLBDM`,0 AS `CXFLDM` ,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r  ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3 AND r.`DQDM` LIKE '{0}%'
) AS TEMP
", dqdm, dataDBName, codeDBName);
                    break;
                case "j1":
                    sql = string.Format(@"SELECT ds.`DWDM`,s.`XXMC` AS `DWMC`,s.`DQDM`,'' AS `DQMC`,s.`LSGXDM`,s.`XXLBDM`,s.`CXFLDM`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`schoolinfo` s  ON ds.`DWDM`=s.`XXDM`  WHERE ds.`DWOption`=0 AND ds.`State`<>3 AND s.`DQDM` LIKE '{0}%' AND s.`XXLBDM` LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;
                case "j2":
                    sql = string.Format(@"SELECT ds.`DWDM`,s.`XXMC` AS `DWMC`,s.`DQDM`,'' AS `DQMC`,s.`LSGXDM`,s.`XXLBDM`,s.`CXFLDM`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`schoolinfo` s  ON ds.`DWDM`=s.`XXDM`  WHERE ds.`DWOption`=0 AND ds.`State`<>3 AND s.`DQDM` LIKE '{0}%' AND s.`XXLBDM` NOT LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;
                case "j3":
                    sql = string.Format(@"SELECT ds.`DWDM`,r.`DQMC` AS `DWMC`,r.`DQDM`,r.`DQMC` AS `DQMC`,0 AS `LSGXDM`,0 AS `XXLBDM`,0 AS `CXFLDM`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r  ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3 AND  r.`DQDM` LIKE '{0}%' AND r.`levelNum`=2 AND LENGTH(r.`DQDM`)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "j4":
                    sql = string.Format(@"SELECT ds.`DWDM`,r.`DQMC` AS `DWMC`,r.`DQDM`,r.`DQMC` AS `DQMC`,0 AS `LSGXDM`,0 AS `XXLBDM`,0 AS `CXFLDM`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r  ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3 AND  r.`DQDM` LIKE '{0}%' AND r.`levelNum`=1 AND LENGTH(r.`DQDM`)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "j5":
                    sql = string.Format(@"SELECT ds.`DWDM`,r.`DQMC` AS `DWMC`,r.`DQDM`,r.`DQMC` AS `DQMC`,0 AS `LSGXDM`,0 AS `XXLBDM`,0 AS `CXFLDM`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r  ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3 AND  r.`DQDM` LIKE '{0}%' AND r.`levelNum`=0 AND LENGTH(r.`DQDM`)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "jb":
                    sql = string.Format(@"SELECT ds.`DWDM`,r.`DQMC` AS `DWMC`,r.`DQDM`,r.`DQMC` AS `DQMC`,0 AS `LSGXDM`,0 AS `XXLBDM`,0 AS `CXFLDM`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r  ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3 AND  r.`DQDM` LIKE '{0}%' AND ((r.`levelNum`=2 AND LENGTH(r.`DQDM`)>6) OR r.`levelNum`=-1)", dqdm, dataDBName, codeDBName);
                    break;
                default:
                    break;
            }
            // SQLite reads LIMIT a,b as offset a and count b; e.g. index 20 and pagePize 10 give
            // rows 21 to 30 in DWDM order.
            sql += string.Format(@" ORDER BY DWDM LIMIT {0},{1}", index, pagePize);
            return SqlHelper.DataBaseHelper.GetDataTable(sql);
        }

        /// <summary>
        /// Looks up one unit by its code in both branches, school rows for DWOption 0 and region
        /// rows for DWOption 1. It skips State 3 and keeps only regions with levelNum at most 2 and
        /// codes of at most six characters.
        /// </summary>
        public DataTable GetValidDW(string dwdm, string codeDBName = "", string dataDBName = "")
        {
            StringBuilder sql = new StringBuilder();
            dwdm = EscapeSqlValue(dwdm);
            // An attached database name is used with a dot after it, as the data-state class does.
            if (!string.IsNullOrEmpty(codeDBName) && !codeDBName.EndsWith(".")) { codeDBName = codeDBName + "."; }
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith(".")) { dataDBName = dataDBName + "."; }
            // Both SELECTs produce the same columns in the same order, which UNION ALL requires.
            sql.AppendFormat(@"SELECT ds.`DWDM`,s.`XXMC` AS `DWMC`,s.`DQDM`,'' AS `DQMC`,s.`LSGXDM`,s.`XXLBDM`,s.`CXFLDM`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`schoolinfo` s  ON ds.`DWDM`=s.`XXDM`  WHERE ds.`DWOption`=0 AND ds.`State`<>3 AND ds.`DWDM`= '{0}' ", dwdm, dataDBName, codeDBName);
            sql.Append(" UNION ALL ");
            sql.AppendFormat(@"SELECT ds.`DWDM`,r.`DQMC` AS `DWMC`,r.`DQDM`,r.`DQMC` AS `DQMC`,0 AS `LSGXDM`,0 AS `XXLBDM`,0 AS `CXFLDM`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r  ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3 AND  ds.`DWDM` = '{0}' AND r.`levelNum`<=2 AND LENGTH(r.`DQDM`)<=6 ", dwdm, dataDBName, codeDBName);
            return SqlHelper.DataBaseHelper.GetDataTable(sql.ToString());
        }

        public DataTable SelectTableInfo(string strSql)
        {
            return null;
        }

        /// <summary>
        /// The 14 entry tables that SyncData cleans, checks and updates in each of its loops; the
        /// names go into the SQL without escaping.
        /// </summary>
        static string[] j12TableNames = new string[] { "j1_1", "j1_2", "j1_2f1", "j1_2f2", "j1_3", "j1_3f1", "j1_3f2", "j1_4", "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4" };

        /// <summary>
        /// After a code change: the steps of MySqlDALJTable.SyncData in SQLite's words (UPDATE … FROM for
        /// the joined updates), in one transaction. Data of units that are no longer in the codes or
        /// whose state row is gone is deleted, units with repeated rows or a missing secondary
        /// vocational count are marked to check again, and the entry rows take the school's codes and
        /// institution count.
        /// </summary>
        public bool SyncData()
        {
            StringBuilder msg = new StringBuilder();
            bool ret = false;
            int affectRows = 0;
            // The pooled connection is disposed at the end of the using block and opened here only
            // if it is not already open.
            using (var cnn = ConnectionManager.Instance.Pop())
            {
                if (cnn.State != ConnectionState.Open)
                {
                    cnn.Open();
                }
                using (DbTransaction trans = cnn.BeginTransaction())
                {
                    try
                    {
                        // Orphan state rows are removed before the entry tables are checked
                        // against jtable_data_state. Entry rows of a unit whose state row is
                        // deleted here are therefore removed by the later loop too. Rows where
                        // DWDM equals DQDM are kept.
                        string sql = "DELETE FROM `jtable_data_state` WHERE `DWOption`=0 AND `DWDM`<>`DQDM` AND `DWDM` NOT IN (SELECT `XXDM` FROM `schoolinfo`)";
                        affectRows = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null);
                        if (affectRows > 0)
                        {
                            msg.AppendFormat("delete data state has but schoolinfo don't has:{0}条", affectRows);
                        }
                        sql = "DELETE FROM `validtip` WHERE `DWDM`<>`DQDM` AND `DWDM` NOT IN (SELECT `XXDM` FROM `schoolinfo`)";
                        affectRows = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null);
                        if (affectRows > 0)
                        {
                            msg.AppendFormat("delete validtip has but schoolinfo don't has:{0}条", affectRows);
                        }
                        // Removes entry rows whose unit code is no longer a school code in
                        // schoolinfo.
                        foreach (string tableName in j12TableNames)
                        {
                            sql = string.Format("DELETE FROM `{0}` WHERE `DWDM` NOT IN (SELECT `XXDM` FROM `schoolinfo`)", tableName);
                            affectRows = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null);
                            if (affectRows > 0)
                            {
                                msg.AppendFormat("delete {1} has but schoolinfo don't has:{0}条", affectRows, tableName);
                            }
                        }

                        // This step and the loop after it keep only rows of units with a live
                        // DWOption 0 state row: DWDM differs from DQDM and State is not 3.
                        sql = "DELETE FROM `validtip` WHERE `DWDM`<>`DQDM` AND `DWDM` NOT IN (SELECT `DWDM` FROM `jtable_data_state` WHERE `DWOption`=0 AND `DWDM`<>`DQDM` AND `State`<>3)";
                        affectRows = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null);
                        if (affectRows > 0)
                        {
                            msg.AppendFormat("delete validtip has but data state don't has:{0}条", affectRows);
                        }
                        foreach (string tableName in j12TableNames)
                        {
                            sql = string.Format("DELETE FROM `{0}` WHERE `DWDM` NOT IN (SELECT `DWDM` FROM `jtable_data_state` WHERE `DWOption`=0 AND `DWDM`<>`DQDM` AND `State`<>3)", tableName);
                            affectRows = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null);
                            if (affectRows > 0)
                            {
                                msg.AppendFormat("delete {1} has but data state don't has:{0}条", affectRows, tableName);
                            }
                        }

                        //数据中有重复数据，gjcf,zxxcfxxlb,reserved相同的
                        foreach (string tableName in j12TableNames)
                        {
                            // A unit is marked State 1, DataValid 0 when any table holds two or
                            // more of its rows with equal GJCF, ZXXCFXXLB and Reserved. E.g. two
                            // j1_2 rows for unit X with the same three values mark X.
                            sql = string.Format("UPDATE `jtable_data_state` SET `State`=1,`DataValid`=0 WHERE EXISTS (SELECT `DWDM` FROM `{0}` j WHERE j.`DWDM`=`jtable_data_state`.`DWDM` GROUP BY `DWDM`,`GJCF`,`ZXXCFXXLB`,`Reserved` HAVING COUNT(*)>1)", tableName);
                            affectRows = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null);
                            if (affectRows > 0)
                            {
                                msg.AppendFormat("update jtable_data_state where  {1} has repeat record:{0}条", affectRows, tableName);
                            }
                        }

                        //存在中专生但其他按本科生录入的学校数为0，则增加提示
                        sql = "UPDATE `jtable_data_state` AS jd SET `State`=1,`DataValid`=0 WHERE EXISTS (SELECT `DWDM` FROM `j2_1` WHERE `XXLBDM` IN (415,414,412) AND `XXLBDM`=`ZXXCFXXLB` AND `j_sl_ncxss`+`j_sl_nmxss`=0 AND `DWDM`=jd.`DWDM`) AND `ZXXCFMode`=1";
                        // Marks units in ZXXCFMode 1 that have a j2_1 row whose XXLBDM is 415, 414
                        // or 412, equals ZXXCFXXLB, and has j_sl_ncxss + j_sl_nmxss = 0.
                        affectRows = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null);
                        if (affectRows > 0)
                        {
                            msg.AppendFormat("update jtable_data_state where j_sl_ncxss+j_sl_nmxss=0 has:{0}条", affectRows);
                        }

                        //同步j表，schoolinfo表，xxlbdm,cxfl,lsgx
                        foreach (string tableName in j12TableNames)
                        {
                            // The first UPDATE copies the school's codes to rows with ZXXCFXXLB 0.
                            // The second covers rows where ZXXCFXXLB equals XXLBDM and moves
                            // ZXXCFXXLB along, so a row with 411/411 whose school is now 412
                            // becomes 412/412. Rows whose ZXXCFXXLB differs from XXLBDM are left
                            // as they are.
                            sql = string.Format("UPDATE `{0}` AS j SET `CXFLDM`=s.`CXFLDM`,`XXLBDM`=s.`XXLBDM`,`LSGXDM`=s.`LSGXDM` FROM `schoolinfo` s WHERE j.`DWDM`=s.`XXDM` AND j.`ZXXCFXXLB`=0 AND (j.`CXFLDM`<>s.`CXFLDM` OR j.`XXLBDM`<>s.`XXLBDM` OR j.`LSGXDM`<>s.`LSGXDM`);" +
                                "UPDATE `{0}` AS j SET `CXFLDM`=s.`CXFLDM`,`XXLBDM`=s.`XXLBDM`,`LSGXDM`=s.`LSGXDM`,`ZXXCFXXLB`=s.`XXLBDM` FROM `schoolinfo` s WHERE j.`DWDM`=s.`XXDM` AND (j.`ZXXCFXXLB`<>0 AND j.`ZXXCFXXLB`=j.`XXLBDM`) AND (j.`CXFLDM`<>s.`CXFLDM` OR j.`XXLBDM`<>s.`XXLBDM` OR j.`LSGXDM`<>s.`LSGXDM`);", tableName);
                            affectRows = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null);
                            if (affectRows > 0)
                            {
                                msg.AppendFormat("update  {1} with schoolinfo property has record:{0}条", affectRows, tableName);
                            }
                        }
                        //jgs,缺失机构数：J1.1表中应学JGS 单位数，单位补录
                        sql = "UPDATE `j1_1` AS j SET `j_sl_jgs`=s.`JGS` FROM `schoolinfo` s WHERE j.`DWDM`=s.`XXDM` AND (j.`ZXXCFXXLB`=0 OR (j.`ZXXCFXXLB`<>0 AND j.`ZXXCFXXLB`=j.`XXLBDM`)) AND j.`j_sl_jgs`<>s.`JGS`;" +
                            "UPDATE `j2_1` AS j SET `j_sl_jgs`=s.`JGS` FROM `schoolinfo` s WHERE j.`DWDM`=s.`XXDM` AND (j.`ZXXCFXXLB`=0 OR (j.`ZXXCFXXLB`<>0 AND j.`ZXXCFXXLB`=j.`XXLBDM`)) AND j.`j_sl_jgs`<>s.`JGS`;";
                        // This step runs after the code sync because it selects rows by ZXXCFXXLB
                        // = XXLBDM, the equality the previous step keeps. It then copies the
                        // school's JGS into j_sl_jgs in j1_1 and j2_1.
                        affectRows = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null);
                        if (affectRows > 0)
                        {
                            msg.AppendFormat("update with schoolinfo property jgs has record:{0}条", affectRows);
                        }

                        // All the deletes and updates are committed together. Any exception rolls
                        // every step back, logs the error and leaves the result false.
                        trans.Commit();
                        ret = true;
                    }
                    catch (Exception e) { trans.Rollback(); log.Error(e.Message, e); }
                }
            }
            // The counts are logged once at the end, even after a rollback, when they describe
            // changes that were undone.
            if (msg.Length > 0)
            {
                log.Info(msg.ToString());
            }
            return ret;
        }
    }
}
