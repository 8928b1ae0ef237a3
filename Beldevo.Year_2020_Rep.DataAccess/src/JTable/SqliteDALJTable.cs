/*
 * Builds SQL text for tables keyed by DWDM and for the jtable_data_state, schoolinfo and
 * regioninfo tables, runs it through SqlHelper.DataBaseHelper, and returns DataSet, DataTable,
 * count or bool results. Text values go into the SQL as literals after EscapeSql doubles their
 * single quotes, while table, column and database-prefix arguments are inserted as given. Batches
 * with one statement per table come back as a DataSet whose result tables are renamed by position
 * to the requested names. The cross-check queries join one table with itself on dwdm, taking each
 * alias from a different zxxcfxxlb value, and return one 0/1 flag per column, where 1 marks a
 * mismatch.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Beldevo.Model.Commen;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.DataAccess;
namespace Beldevo.Year_2020_Rep.DataAccess.JTable
{
    // The members the SQLite class does not write itself (SyncData, GetJTableByMapping, ...) are the MySQL class's, as SqliteDALsjcs does.
    public class SqliteDALJTable : MySqlDALJTable, IDALJTable
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(SqliteDALJTable));

        /// <summary>
        /// 查询JTable数据
        /// </summary>
        /// <param name="dataTableNames"></param>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public DataSet Select(string[] dataTableNames, string dwdm)
        {
            // The value is escaped once before the loop, so every per-table statement gets the
            // same literal. Table names are only wrapped in backticks, so each entry must already
            // be a valid table name.
            dwdm = EscapeSql(dwdm);
            StringBuilder sb = new StringBuilder();
            foreach (string dataTableName in dataTableNames)
            {
                // For names {"a","b"} and dwdm "x'y" this builds "SELECT * FROM `a` where
                // `DWDM`='x''y' ;SELECT * FROM `b` where `DWDM`='x''y' ;", with one statement and
                // one result table per name.
                sb.AppendFormat("SELECT * FROM `{0}` where `DWDM`='{1}' ;", dataTableName, dwdm);
            }
            DataSet ds = SqlHelper.DataBaseHelper.GetDataSet(sb.ToString());
            if (ds != null && ds.Tables.Count > 0)
            {
                // Results arrive in statement order, so Tables[i] answers dataTableNames[i]. The
                // rename lets callers find each result by its table name instead of by position.
                for (int i = 0; i < dataTableNames.Length; i++)
                {
                    ds.Tables[i].TableName = dataTableNames[i];
                }
            }
            return ds;
        }

        /// <summary>
        /// 根据选中的单位查询JTable数据
        /// </summary>
        /// <param name="dwdmlist"></param>
        /// <returns></returns>
        public DataSet SelectJTableDataByDwdmlist(string dwdmlist)
        {
            // The table list is the key set of CommenTableName.ValidateJTablDataRows. The same
            // array drives both the batch and the rename loop, so the i-th result is matched to
            // the i-th key.
            var dataTableNames = CommenTableName.ValidateJTablDataRows.Keys.ToArray();
            StringBuilder sb = new StringBuilder();
            foreach (string dataTableName in dataTableNames)
            {
                // Unlike Select, table and column names are not backtick-quoted here. QuoteSqlList
                // turns the comma-separated dwdmlist into quoted literals, e.g. "001, '002'"
                // becomes "'001','002'". It is recomputed for every table, with the same result
                // each time.
                sb.AppendFormat("SELECT * FROM {0} where DWDM in({1}) ;", dataTableName, QuoteSqlList(dwdmlist));
            }
            DataSet ds = SqlHelper.DataBaseHelper.GetDataSet(sb.ToString());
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
        /// 删除JTable数据
        /// </summary>
        /// <param name="dataTableNames"></param>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public bool Delete(DbTransaction trans, string[] dataTableNames, string dwdm)
        {
            dwdm = EscapeSql(dwdm);
            StringBuilder sb = new StringBuilder();
            foreach (string dataTableName in dataTableNames)
            {
                /// 因对界面进行了修改，不是直接清空表，需要增加Dwdm条件 20200527
                sb.AppendFormat("delete FROM `{0}` where `DWDM`='{1}' ;", dataTableName, dwdm);
            }
            // All statements run in one call under the caller's transaction, so commit or rollback
            // stays with the caller. The result is true when the count the helper returns is above
            // zero, so a unit with no rows in any listed table gives false even though nothing
            // failed.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans,
                System.Data.CommandType.Text, sb.ToString(), new DbParameter[0]) > 0;
        }

        /// <summary>
        /// Inserts every row of every table in ds under the caller's transaction, one INSERT
        /// statement per row, and reports whether each insert affected a row.
        /// </summary>
        public bool Add(DbTransaction trans, DataSet ds)
        {
            List<bool> result = new List<bool>();
            // An empty DataSet returns false. A DataSet whose tables hold no rows returns true,
            // because the result list then stays empty.
            if (ds.Tables.Count == 0)
            {
                return false;
            }
            for (int index = 0; index < ds.Tables.Count; index++)
            {
                //为每一行增加记录标识
                if (!ds.Tables[index].Columns.Contains("RecordID"))
                {
                    // The RecordID column is added to the caller's DataTable when it is missing,
                    // so the passed DataSet is changed as a side effect.
                    ds.Tables[index].Columns.Add(new DataColumn("RecordID", typeof(int)));
                }

                for (int i = 0; i < ds.Tables[index].Rows.Count; i++)
                {
                    // Each row gets the hash code of a fresh Guid as its int RecordID before its
                    // INSERT text is built from that row.
                    ds.Tables[index].Rows[i]["RecordID"] = Guid.NewGuid().GetHashCode();
                        string sql = SqlHelper.DataRowToInsertSql(ds.Tables[index].Rows[i],
                            ds.Tables[index].TableName, new string[] { "recordid" });
                    // Statements run one by one inside trans with no parameters. The loop carries
                    // on after a row that affects nothing, so later rows are still inserted.
                    int i1 = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null);
                    result.Add(i1 > 0);
                }
            }
            // True only when no entry in result is false, that is, when every executed insert
            // reported at least one affected row.
            return !result.Exists(itor => itor == false);
        }

        /// <summary>
        /// 得到填报率数据【暂时不用】jtable_data_state
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="jtableType"></param>
        /// <returns></returns>
        public int GetValidTotalCount(string dqdm, string jtableType, string codeDBName = "", string dataDBName = "")
        {
            dqdm = EscapeSql(dqdm);
            string sql = string.Empty;
            // dataDBName and codeDBName are pasted directly in front of the table names, so each
            // must be empty or end with its separator; "data." gives data.`jtable_data_state`. A
            // jtableType outside the cases leaves sql empty, and that empty text is what reaches
            // ExecuteScalar.
            switch (jtableType)
            {
                case "all":
                    // "all" counts every jtable_data_state row whose State is not 3 and whose own
                    // DQDM starts with dqdm. It uses no join and no DWOption filter.
                    sql =
                        string.Format("SELECT COUNT(*) FROM {1}`jtable_data_state` WHERE `State`!=3 AND  `DQDM` LIKE '{0}%' ", dqdm,dataDBName);
                    break;
                case "j1":
                    // j1 and j2 count DWOption 0 rows joined to schoolinfo on DWDM = XXDM,
                    // filtered by the school's DQDM prefix. j1 keeps XXLBDM values starting with
                    // '1' and j2 keeps the rest, so together they split the same joined set.
                    sql =
                        string.Format("SELECT COUNT(*) FROM {1}`jtable_data_state` ds JOIN {2}`schoolinfo` s "
                        + " ON ds.`DWDM`=s.`XXDM`  WHERE  ds.`DWOption`=0 AND ds.`State`<>3 AND s.`DQDM` LIKE '{0}%' AND s.`XXLBDM` LIKE '1%'",dqdm,dataDBName,codeDBName);
                    break;
                case "j2":
                    sql =
                        string.Format("SELECT COUNT(*) FROM {1}`jtable_data_state` ds JOIN {2}`schoolinfo` s "
                        + " ON ds.`DWDM`=s.`XXDM`  WHERE  ds.`DWOption`=0 AND ds.`State`<>3 AND s.`DQDM` LIKE '{0}%' AND s.`XXLBDM` NOT LIKE '1%'",dqdm, dataDBName, codeDBName);
                    break;
                case "j3":
                    // j3, j4 and j5 count DWOption 1 rows joined to regioninfo on DQDM. They
                    // differ only in levelNum (2, 1 and 0), and each is limited to a DQDM of at
                    // most six characters.
                    sql = string.Format("SELECT count(*) FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r "
                        + " ON ds.`DWDM`=r.`DQDM` WHERE  ds.`DWOption`=1 AND ds.`State`<>3 AND r.`DQDM` LIKE '{0}%' AND r.`levelNum`=2 AND LENGTH(r.`DQDM`)<=6",dqdm, dataDBName, codeDBName);
                    break;
                case "j4":
                    sql = string.Format("SELECT count(*) FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r "
                    + " ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3  AND r.`DQDM` LIKE '{0}%' AND r.`levelNum`=1 AND LENGTH(r.`DQDM`)<=6",dqdm, dataDBName, codeDBName);
                    break;
                case "j5":
                    sql = string.Format("SELECT count(*) FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r "
                    + " ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3 AND  r.`DQDM` LIKE '{0}%' AND r.`levelNum`=0 AND LENGTH(r.`DQDM`)<=6",dqdm, dataDBName, codeDBName);
                    break;
                case "jb":
                    // jb takes regioninfo rows that j3, j4 and j5 leave out: levelNum 2 with a
                    // DQDM longer than six characters, or levelNum -1.
                    sql = string.Format("SELECT count(*) FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r "
                    + " ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3  AND r.`DQDM` LIKE '{0}%' AND ((r.`levelNum`=2 AND LENGTH(r.`DQDM`)>6) OR r.`levelNum`=-1)", dqdm, dataDBName, codeDBName);
                    break;
            }
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
        }

        /// <summary>
        /// 在分页之前得到本地区的基数库学校和地区信息【暂时不用】schoolinfo
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable GetValidDW(string dqdm, string jtableType,int index,int pagePize, string codeDBName = "", string dataDBName = "")
        {
            dqdm = EscapeSql(dqdm);
            string sql = string.Empty;

            // Every case selects the same thirteen columns in the same order, so the two halves of
            // the "all" UNION line up and callers get one shape whatever jtableType is. Region
            // rows fill the school-only columns with 0 or '' and reuse DQMC as DWMC.
            switch (jtableType)
            {
                case "all":
                    // Unlike the "all" count in GetValidTotalCount, this query inner-joins both
                    // halves, so state rows without a matching schoolinfo or regioninfo row drop
                    // out. Its region half has no levelNum or length filter, so it can hold units
                    // that none of j3, j4, j5 or jb select.
                    sql = string.Format(@" SELECT * FROM (
SELECT ds.`DWDM`,s.`XXMC` AS `DWMC`,s.`DQDM`,'' AS `DQMC`,s.`LSGXDM`,s.`XXLBDM`,s.`CXFLDM`, s.`PHX`,s.`MZXX`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`schoolinfo` s  ON ds.`DWDM`=s.`XXDM`  WHERE ds.`DWOption`=0 AND ds.`State`<>3 AND s.`DQDM` LIKE '{0}%'
UNION ALL
SELECT ds.`DWDM`,r.`DQMC` AS `DWMC`,r.`DQDM`,r.`DQMC` AS `DQMC`,0 AS `LSGXDM`,0 AS `XXLBDM`,0 AS `CXFLDM`, '' AS `PHX`, '' AS `MZXX` ,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r  ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3 AND r.`DQDM` LIKE '{0}%'
) AS TEMP
", dqdm, dataDBName, codeDBName);
                    break;
                case "j1":
                    sql =
                        string.Format(
                            "SELECT ds.`DWDM`,s.`XXMC` AS `DWMC`,s.`DQDM`,'' AS `DQMC`,s.`LSGXDM`,s.`XXLBDM`,s.`CXFLDM`, s.`PHX`,s.`MZXX`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`schoolinfo` s " 
                            + " ON ds.`DWDM`=s.`XXDM`  WHERE ds.`DWOption`=0 AND ds.`State`<>3 AND s.`DQDM` LIKE '{0}%' AND s.`XXLBDM` LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;
                case "j2":
                    sql =
                        string.Format(@"SELECT ds.`DWDM`,s.`XXMC` AS `DWMC`,s.`DQDM`,'' AS `DQMC`,s.`LSGXDM`,s.`XXLBDM`,s.`CXFLDM`, s.`PHX`,s.`MZXX`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`schoolinfo` s "
                            + " ON ds.`DWDM`=s.`XXDM`  WHERE ds.`DWOption`=0 AND ds.`State`<>3 AND s.`DQDM` LIKE '{0}%' AND s.`XXLBDM` NOT LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;
                case "j3":
                    sql = string.Format("SELECT ds.`DWDM`,r.`DQMC` AS `DWMC`,r.`DQDM`,r.`DQMC` AS `DQMC`,0 AS `LSGXDM`,0 AS `XXLBDM`,0 AS `CXFLDM`, '' AS `PHX`, '' AS `MZXX`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r "
                                        + " ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3 AND  r.`DQDM` LIKE '{0}%' AND r.`levelNum`=2 AND LENGTH(r.`DQDM`)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "j4":
                    sql = string.Format("SELECT ds.`DWDM`,r.`DQMC` AS `DWMC`,r.`DQDM`,r.`DQMC` AS `DQMC`,0 AS `LSGXDM`,0 AS `XXLBDM`,0 AS `CXFLDM`, '' AS `PHX`, '' AS `MZXX`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r "
                                          + " ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3 AND  r.`DQDM` LIKE '{0}%' AND r.`levelNum`=1 AND LENGTH(r.`DQDM`)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "j5":
                    sql = string.Format("SELECT ds.`DWDM`,r.`DQMC` AS `DWMC`,r.`DQDM`,r.`DQMC` AS `DQMC`,0 AS `LSGXDM`,0 AS `XXLBDM`,0 AS `CXFLDM`, '' AS `PHX`, '' AS `MZXX`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r "
                                          + " ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3 AND  r.`DQDM` LIKE '{0}%' AND r.`levelNum`=0 AND LENGTH(r.`DQDM`)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "jb":
                    sql = string.Format("SELECT ds.`DWDM`,r.`DQMC` AS `DWMC`,r.`DQDM`,r.`DQMC` AS `DQMC`,0 AS `LSGXDM`,0 AS `XXLBDM`,0 AS `CXFLDM`, '' AS `PHX`, '' AS `MZXX`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r "
                                          + " ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3 AND  r.`DQDM` LIKE '{0}%' AND ((r.`levelNum`=2 AND LENGTH(r.`DQDM`)>6) OR r.`levelNum`=-1)", dqdm, dataDBName, codeDBName);
                    break;
            }
            // LIMIT takes an offset and a count, so index is the number of rows to skip, not a
            // page number. For example, index 20 with pagePize 10 returns rows 21 to 30. For "all"
            // the UNION is wrapped as TEMP so the limit pages the combined result. A jtableType
            // outside the cases leaves sql empty, so only the ORDER BY and LIMIT clauses are sent.
            sql += string.Format(" ORDER BY DWDM LIMIT {0},{1}", index, pagePize);
            return SqlHelper.DataBaseHelper.GetDataTable(sql);
        }

        /// <summary>
        /// 根据dwdm得到本地区的基数库学校和地区信息【暂时不用】jtable_data_state
        /// </summary>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public DataTable GetValidDW(string dwdm, string codeDBName = "", string dataDBName = "")
        {
            // Looks up one DWDM value. The first half returns it as a school when it has DWOption
            // 0 and a schoolinfo row with the same XXDM. The second half returns it as a region
            // when it has DWOption 1 and a regioninfo row with levelNum at most 2 and a DQDM of at
            // most six characters.
            dwdm = EscapeSql(dwdm);
            StringBuilder sb = new StringBuilder();
            // Both format calls pass empty strings for {1} and {2}, so the table names here carry
            // no database prefix.
            sb.AppendFormat("SELECT ds.`DWDM`,s.`XXMC` AS `DWMC`,s.`JGS`,s.`DQDM`,'' AS `DQMC`,s.`LSGXDM`,s.`XXLBDM`,s.`CXFLDM`, s.`PHX`,s.`MZXX`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`schoolinfo` s "
                                          + " ON ds.`DWDM`=s.`XXDM`  WHERE ds.`DWOption`=0 AND ds.`State`<>3 AND ds.`DWDM`= '{0}' ", dwdm, "", "");
            sb.Append(" UNION ALL ");
            // The region half adds 0 AS JGS so that both halves have the same fourteen columns in
            // the same order, which UNION ALL requires.
            sb.AppendFormat("SELECT ds.`DWDM`,r.`DQMC` AS `DWMC`,0 AS `JGS`,r.`DQDM`,r.`DQMC` AS `DQMC`,0 AS `LSGXDM`,0 AS `XXLBDM`,0 AS `CXFLDM`, '' AS `PHX`, '' AS `MZXX`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r "
                                          + " ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3 AND  ds.`DWDM` = '{0}' AND r.`levelNum`<=2 AND LENGTH(r.`DQDM`)<=6 ", dwdm, "", "");
            
            return SqlHelper.DataBaseHelper.GetDataTable(sb.ToString());
        }

        public DataTable SelectTableInfo(string strSql)
        {
            return null;
        }

        public DataTable GetAutoSplitTable(string database)
        {
            // A null, empty or whitespace-only database argument returns null without querying.
            if (!string.IsNullOrWhiteSpace(database))
            {
                // Pairs j2_1 and j2_3 rows that share dwdm and zxxcfxxlb, keeps only units whose
                // jtable_data_state row has ZXXCFMode '1', and orders them by dwdm. The comma
                // joins are inner joins, so a unit missing from any of the three tables is absent.
                string sql =
                    string.Format(@"SELECT a.dwdm,a.zxxcfxxlb,a.j_sl_nmltxry,a.j_sl_ncxss,a.j_sl_nmxss,b.j_hj_lxf,b.j_hj_txf
FROM j2_1 a,j2_3 b,jtable_data_state c WHERE a.dwdm=b.dwdm AND b.dwdm=c.DWDM 
AND a.zxxcfxxlb=b.zxxcfxxlb AND c.ZXXCFMode='1' ORDER BY a.dwdm", database);
                return SqlHelper.DataBaseHelper.GetDataTable(sql);
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Produces the comma-separated list of data column names that the cross-check methods
        /// split back into an array. The order follows mapping.Items, and the Calculatej2_1 methods
        /// choose each column's check by its position in this list.
        /// </summary>
        public string SelectColumns(string tableName, ModelJTableMapping mapping)
        {
            var items = mapping.Items;

            List<string> datacol = new List<string>();
            for (int i = 0; i < items.Count; i++)
            {
                var item = items[i];
                // Only items with IsDataCell set become columns. Each name is padded with a space
                // on each side, so names x and y give " x , y ", which is harmless once placed in
                // SQL.
                if (item.IsDataCell)
                {
                   datacol .Add(string.Format(" {0} ", item.DataColumnName));
                }                
            }          
            
            return string.Join(",",datacol);
        }

        public DataTable GetAllColumnsByTableName(string dwdm, string tableName, ModelJTableMapping mapping, string WanZhong, string GaojiZhongXue, string PuTongChuzhong)
        {
            dwdm = EscapeSql(dwdm);
            WanZhong = EscapeSql(WanZhong);
            GaojiZhongXue = EscapeSql(GaojiZhongXue);
            PuTongChuzhong = EscapeSql(PuTongChuzhong);
            string strsql = string.Empty;
            string calCulStr = string.Empty;
            string wherepiece = string.Empty;
           
            
            // The split array keeps the padded names in mapping order. Each name is used three
            // times below: in a sum test, in a flag, and as that flag's alias.
            string[] columns = SelectColumns(tableName, mapping).Split(',');
            for (int i = 0; i < columns.Length; i++)
            {
                
                // Each column adds a test that is true when b + c differs from a. The tests are
                // ORed, so a unit appears when any one column is off. A NULL in any of the three
                // values makes that test unknown rather than true.
                wherepiece += string.Format(" b.{0} + c.{0} != a.{0} ", columns[i]);               
                // The flag is 0 when a - b - c is 0 and 1 otherwise: for a = 10, b = 6 and c = 4
                // it is 0, and with c = 3 it is 1. A NULL makes the comparison unknown, so the
                // CASE falls through to 1.
                calCulStr += string.Format(@"CASE WHEN a.{0}-b.{0}-c.{0}=0 then 0 ELSE 1 END AS {0}", columns[i]);
                // The separator goes after every column but the last, so neither the OR list nor
                // the select list ends with a dangling OR or comma.
                if (i != columns.Length - 1)
                {
                    wherepiece += "OR  ";
                    calCulStr += " ,";
                }
            }
            // Aliases a, b and c are three rows of the same table for one dwdm, picked by
            // zxxcfxxlb. {2} adds " a.dwdm='...' AND " only for a non-blank dwdm; otherwise every
            // unit in the table is checked. The result holds dwdm plus one flag column per data
            // column, and only for units with at least one mismatch.
            strsql =
                string.Format(
@"select a.dwdm,{0} from {1} a,{1} b,{1} c WHERE
{2}	a.dwdm = b.dwdm
AND b.dwdm = c.dwdm
AND a.zxxcfxxlb = '{3}'
AND b.zxxcfxxlb = '{4}'
AND c.zxxcfxxlb = '{5}'
AND({6})", calCulStr, tableName, string.IsNullOrWhiteSpace(dwdm)?"" : string.Format(" a.dwdm='{0}' AND ",dwdm), WanZhong, GaojiZhongXue, PuTongChuzhong, wherepiece);
            DataTable result = SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text,
                strsql, null);
            return result;
        }

        /// <summary>
        /// Same check as the three-row overload with a fourth row d, so a must equal b + c + d.
        /// TwelveYearSystem picks row a and PuTongXiaoXue picks row d.
        /// </summary>
        public DataTable GetAllColumnsByTableName(string dwdm, string tableName, ModelJTableMapping mapping, string TwelveYearSystem, string GaojiZhongXue, string PuTongChuzhong, string PuTongXiaoXue)
        {
            dwdm = EscapeSql(dwdm);
            TwelveYearSystem = EscapeSql(TwelveYearSystem);
            GaojiZhongXue = EscapeSql(GaojiZhongXue);
            PuTongChuzhong = EscapeSql(PuTongChuzhong);
            PuTongXiaoXue = EscapeSql(PuTongXiaoXue);
            string strsql = string.Empty;
            string calCulStr = string.Empty;
            string wherepiece = string.Empty;
            string[] columns = SelectColumns(tableName, mapping).Split(',');
            for (int i = 0; i < columns.Length; i++)
            {
                
                // For a = 20, b = 5, c = 7 and d = 8 the test is false and the flag below is 0.
                // Any other value of d makes it true.
                wherepiece += string.Format("b.{0} + c.{0} + d.{0}!= a.{0}", columns[i]);
                calCulStr += string.Format(@"CASE WHEN a.{0}-b.{0}-c.{0}-d.{0}=0 then 0 ELSE 1 END AS {0}", columns[i]);
                if (i != columns.Length - 1)
                {
                    wherepiece += "OR  ";
                    calCulStr += " ,";
                }
            }
            // The four aliases are chained on dwdm (a to b, b to c, c to d), so a unit is only
            // checked when it has rows for all four zxxcfxxlb values.
            strsql =
                string.Format(
@"select a.dwdm,{0} from {1} a,{1} b,{1} c,{1} d WHERE
{2}	a.dwdm = b.dwdm
AND b.dwdm = c.dwdm
AND c.dwdm = d.dwdm
AND a.zxxcfxxlb = '{3}'
AND b.zxxcfxxlb = '{4}'
AND c.zxxcfxxlb = '{5}'
AND d.zxxcfxxlb = '{6}'
 AND({7})", calCulStr, tableName, string.IsNullOrWhiteSpace(dwdm)?"" : string.Format(" a.dwdm='{0}' AND ",dwdm), TwelveYearSystem, GaojiZhongXue, PuTongChuzhong, PuTongXiaoXue, wherepiece);
            DataTable result = SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text,
                strsql, null);
            return result;
        }

        /// <summary>
        /// Cross-checks rows '412' (a), '411' (b) and '413' (c) of tableName. Most data columns use
        /// the generic test a = b + c, while the columns at positions 8 to 29 are covered instead
        /// by a fixed block of tests on named columns.
        /// </summary>
        public DataTable Calculatej2_1WanZhong(string dwdm, string tableName, ModelJTableMapping mapping)
        {/*J2_1	412	WanZhong*/
            /*年初学生数412行会丢失，需要调整值*/
            dwdm = EscapeSql(dwdm);

            string strsql = string.Empty;
            string wherepiece = string.Empty;
            string wherepiece1 = string.Empty;
            string calCulStr = string.Empty;
            string calCulStr1 = string.Empty;
            string[] columns = SelectColumns(tableName, mapping).Split(',');
            for (int i = 0; i < columns.Length; i++)
            {
                // Positions 0 to 6 and 31 to 49 get the generic a = b + c test. Positions 7 and
                // 30, and 50 onward, get no generic test.
                if (i < 7)
                {
                    wherepiece += string.Format(" b.{0} + c.{0} != a.{0} ", columns[i]);
                    calCulStr += string.Format(@"CASE WHEN a.{0}-b.{0}-c.{0}=0 then 0 ELSE 1 END AS {0}", columns[i]);
                }
                if (i > 7 && i < 30)
                {
                    // The fixed block is the same text on every pass, so assigning it inside the
                    // loop simply sets it whenever the list has more than eight columns. It checks
                    // that each of a's totals equals the sum of its own gz, cz and xx parts, and
                    // that a's gz and cz parts equal the matching totals in rows b and c.
                    wherepiece1 = @"a.j_sl_ncxss != a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx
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
                    // Each fixed CASE yields 0 when its equality holds and 1 otherwise. Flags
                    // comparing a with b or c carry a 412 suffix, while the three-part sum flags
                    // keep the total column's own name.
                    calCulStr1 = @"CASE WHEN a.j_sl_ncxss = a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx then 0 ELSE 1 END AS j_sl_ncxss,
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
                else if(i > 30 && i < 50)
                {
                    wherepiece += string.Format(" b.{0} + c.{0} != a.{0} ", columns[i]);
                    calCulStr += string.Format(@"CASE WHEN a.{0}-b.{0}-c.{0}=0 then 0 ELSE 1 END AS {0}", columns[i]);
                }
                
                // A generic test gets a trailing separator unless it is the last column. With more
                // than 50 columns the last generic test is therefore followed by OR and a comma,
                // which join it to the fixed block appended after the loop.
                if (i != columns.Length - 1)
                {
                    if (i < 7 || (i > 30 && i < 50))
                    {
                        wherepiece += "OR  ";
                        calCulStr += " ,";
                    }
                }
            }
            // The fixed tests go last in both the WHERE list and the select list, after the
            // generic ones.
            wherepiece += wherepiece1;
            calCulStr += calCulStr1;
            // The zxxcfxxlb values are fixed here, so unlike GetAllColumnsByTableName the caller
            // supplies only dwdm, the table and the mapping.
            strsql =
                string.Format(
@"select a.dwdm,{0} from {1} a,{1} b,{1} c WHERE
{2} a.dwdm = b.dwdm
AND b.dwdm = c.dwdm
AND a.zxxcfxxlb= '412'
AND b.zxxcfxxlb = '411'
AND c.zxxcfxxlb = '413'
AND({3})", calCulStr, tableName, string.IsNullOrWhiteSpace(dwdm)?"" : string.Format(" a.dwdm='{0}' AND ",dwdm),wherepiece);
            DataTable result = SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text,
                strsql, null);
            return result;
        }

        /// <summary>
        /// Same structure as Calculatej2_1WanZhong, using rows '414' (a), '413' (b) and '61' (c).
        /// Its fixed block checks a's cz and xx parts against the totals in b and c, and its pair
        /// flags carry a 414 suffix.
        /// </summary>
        public DataTable Calculatej2_1NineYearSystem(string dwdm, string tableName, ModelJTableMapping mapping)
        {/*J2_1	414	NineYearSystem*/
            /*年初学生数414行会丢失，需要调整值*/
            dwdm = EscapeSql(dwdm);
            string strsql = string.Empty;
            string wherepiece = string.Empty;
            string wherepiece1 = string.Empty;
            string calCulStr = string.Empty;
            string calCulStr1 = string.Empty;
            string[] columns = SelectColumns(tableName, mapping).Split(',');
            for (int i = 0; i < columns.Length; i++)
            {
                // Apart from the row codes and the fixed block, the pieces are built exactly as in
                // Calculatej2_1WanZhong, including the untested positions 7, 30 and 50 onward.
                if (i < 7)
                {
                    wherepiece += string.Format(" b.{0} + c.{0} != a.{0} ", columns[i]);
                    calCulStr += string.Format(@"CASE WHEN a.{0}-b.{0}-c.{0}=0 then 0 ELSE 1 END AS {0}", columns[i]);
                }
                if (i > 7 && i < 30)
                {
                    wherepiece1 = @"a.j_sl_ncxss != a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx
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
                    calCulStr1 = @"CASE WHEN a.j_sl_ncxss = a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx then 0 ELSE 1 END AS j_sl_ncxss,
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
                    wherepiece += string.Format(" b.{0} + c.{0} != a.{0} ", columns[i]);
                    calCulStr += string.Format(@"CASE WHEN a.{0}-b.{0}-c.{0}=0 then 0 ELSE 1 END AS {0}", columns[i]);
                }
                if (i != columns.Length - 1)
                {
                    if (i < 7 || (i > 30 && i < 50))
                    {
                        wherepiece += "OR  ";
                        calCulStr += " ,";
                    }
                }
            }
            wherepiece += wherepiece1;
            calCulStr += calCulStr1;

            // The three rows must share dwdm and exist for all three codes; otherwise the unit is
            // not returned.
            strsql =
                string.Format(
@"select a.dwdm,{0} from {1} a,{1} b,{1} c WHERE
{2} a.dwdm = b.dwdm
AND b.dwdm = c.dwdm
AND a.zxxcfxxlb= '414'
AND b.zxxcfxxlb = '413'
AND c.zxxcfxxlb = '61'
AND({3})", calCulStr, tableName, string.IsNullOrWhiteSpace(dwdm) ? "" : string.Format(" a.dwdm='{0}' AND ", dwdm), wherepiece);
            DataTable result = SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text,
                strsql, null);
            return result;
        }

        /// <summary>
        /// Four-row version that compares row '415' (a) with '411' (b), '413' (c) and '61' (d).
        /// Generic columns test a = b + c + d, and the fixed block checks a's gz, cz and xx parts
        /// against the totals in b, c and d, with 415-suffixed pair flags.
        /// </summary>
        public DataTable Calculatej2_1TwelveYearSystem(string dwdm, string tableName, ModelJTableMapping mapping)
        {/*J2_1	415	TwelveYearSystem*/
            /*年初学生数415行会丢失，需要调整值*/
            dwdm = EscapeSql(dwdm);
            string strsql = string.Empty;
            string wherepiece = string.Empty;
            string wherepiece1 = string.Empty;
            string calCulStr = string.Empty;
            string calCulStr1 = string.Empty;
            string[] columns = SelectColumns(tableName, mapping).Split(',');
            for (int i = 0; i < columns.Length; i++)
            {
                if (i < 7)
                {
                    wherepiece += string.Format(" b.{0} + c.{0} + d.{0}!= a.{0} ", columns[i]);
                    // For positions 0 to 6 and 31 to 49, a = 30 with b = 10, c = 12 and d = 8
                    // gives flag 0, and this column does not select the unit.
                    calCulStr += string.Format(@"CASE WHEN a.{0}-b.{0}-c.{0} -d.{0}=0 then 0 ELSE 1 END AS {0}", columns[i]);
                }
                if (i > 7 && i < 30)
                {
                    wherepiece1 = @"a.j_sl_ncxss != a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx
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
                    calCulStr1 = @"CASE WHEN a.j_sl_ncxss = a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx THEN 0 ELSE 1 END AS j_sl_ncxss,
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
                    wherepiece += string.Format(" b.{0} + c.{0} + d.{0}!= a.{0} ", columns[i]);
                    calCulStr += string.Format(@"CASE WHEN a.{0}-b.{0}-c.{0} -d.{0}=0 then 0 ELSE 1 END AS {0}", columns[i]);
                }
                if (i != columns.Length - 1)
                {
                    if (i < 7 || (i > 30 && i < 50))
                    {
                        wherepiece += "OR  ";
                        calCulStr += " ,";
                    }
                }
            }
            wherepiece += wherepiece1;
            calCulStr += calCulStr1;
            // The d alias adds a third chained join condition and a fourth zxxcfxxlb filter, so
            // units without a '61' row are not checked.
            strsql =
                string.Format(
@"select a.dwdm,{0} from {1} a,{1} b,{1} c,{1} d WHERE
{2}	a.dwdm = b.dwdm
AND b.dwdm = c.dwdm
AND c.dwdm = d.dwdm
AND a.zxxcfxxlb = '415'
AND b.zxxcfxxlb = '411'
AND c.zxxcfxxlb = '413'
AND d.zxxcfxxlb = '61'
 AND({3})", calCulStr, tableName, string.IsNullOrWhiteSpace(dwdm) ? "" : string.Format(" a.dwdm='{0}' AND ", dwdm), wherepiece);
            DataTable result = SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text,
                strsql, null);
            return result;
        }

        /// <summary>
        /// Returns true when at least one jtable_data_state row has State 1 under the given prefix,
        /// and false when none does.
        /// </summary>
        public bool GetDataState(string dqdm)
        {
            dqdm = EscapeSql(dqdm);
            // A non-blank dqdm is a region code prefix, so units of its sub-regions count too. A
            // blank dqdm counts all units.
            string strsql = string.Format("SELECT COUNT(*) FROM jtable_data_state WHERE State=1{0};", string.IsNullOrWhiteSpace(dqdm) ? "" : " AND DQDM LIKE '" + dqdm + "%'");
            // The count comes back under the column name COUNT(*) because the query gives it no
            // alias. Convert.ToBoolean turns any nonzero count into true, so 3 becomes true and 0
            // becomes false.
            var result = Convert.ToBoolean(SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text,
                strsql, null).Rows[0]["COUNT(*)"]);
            return result;
        }

        /// <summary>
        /// Sets State to 1 for each DWDM value in list, with one UPDATE per entry, all sent as a
        /// single batch. Duplicates just repeat an UPDATE, and the return value is the helper's
        /// count for the whole batch.
        /// </summary>
        public int UpdateJtableState(List<string> list)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                sb.AppendFormat("UPDATE jtable_data_state SET State=1 WHERE dwdm='{0}';", EscapeSql(list[i]));
            }
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(sb.ToString());
        }

        /// <summary>
        /// Despite the parameter name, the argument is matched against XXMC, not XXDM, and every
        /// schoolinfo row with that exact XXMC is returned.
        /// </summary>
        public DataTable GetSchoolToXXDM(string xxdm)
        {
            string strsql = string.Format("SELECT XXDM,DQDM,LSGXDM,XXLBDM,CXFLDM,XXMC,JGS FROM schoolinfo WHERE XXMC='{0}'", EscapeSql(xxdm));
            return SqlHelper.DataBaseHelper.GetDataTable(strsql);
        }

        public void InsertJSDR(List<string> tablenames, List<string> lists)
        {
           
        }

        /// <summary>
        /// Lists units from tableName joined to schoolinfo whose j.DQDM starts with dqdm, with
        /// optional filters on lsgxdm, DWDM and xxlbdm. Each non-null array becomes one
        /// parenthesized OR group, and the groups are ANDed; a null array adds no filter.
        /// </summary>
        public DataTable GetAllDWDMBydqdm(string dqdm, string tableName, string[] lsgxdms, string[] xxlbdms, string[] xxdms)
        {
            string xxdmstr = string.Empty;
            if (xxdms != null)
            {
                for (int i = 0; i < xxdms.Length; i++)
                {
                    // The array elements are overwritten in place with SQL fragments, so after the
                    // call the caller's xxdms, xxlbdms and lsgxdms arrays no longer hold the plain
                    // codes.
                    xxdms[i] = string.Format(" j.DWDM='{0}' ", EscapeSql(xxdms[i]));
                }
                xxdmstr = string.Format(" and ({0}) ", string.Join(" or ", xxdms));
            }


            string xxlbdmstr = string.Empty;
            if (xxlbdms != null)
            {
                for (int i = 0; i < xxlbdms.Length; i++)
                {
                    xxlbdms[i] = string.Format(" s.xxlbdm='{0}' ", EscapeSql(xxlbdms[i]));
                }
                // For example, xxlbdms {"311","312"} becomes " and ( s.xxlbdm='311'  or
                // s.xxlbdm='312' ) ".
                xxlbdmstr = string.Format(" and ({0}) ", string.Join(" or ", xxlbdms));
            }

            string lsgxdmstr = string.Empty;
            if (lsgxdms != null)
            {
                for (int i = 0; i < lsgxdms.Length; i++)
                {
                    lsgxdms[i] = string.Format(" s.lsgxdm='{0}' ", EscapeSql(lsgxdms[i]));
                }
                lsgxdmstr = string.Format(" and ({0}) ", string.Join(" or ", lsgxdms));
            }


            // tableName is pasted in unquoted and unescaped, while dqdm is escaped before the
            // prefix match.
            string strsql = string.Format("SELECT j.DWDM,s.XXMC,s.LSGXDM,s.XXLBDM FROM {1} j JOIN schoolinfo s "
                                            + " ON j.DWDM=s.XXDM WHERE j.DQDM like '{0}%'", EscapeSql(dqdm), tableName);
            // The groups are appended in the order lsgxdm, DWDM, xxlbdm. Because they are joined
            // with AND, that order does not change the result.
            if (!string.IsNullOrEmpty(lsgxdmstr))
            {
                strsql += lsgxdmstr;
            }
            if (!string.IsNullOrEmpty(xxdmstr))
            {
                strsql += xxdmstr;
            }
            if (!string.IsNullOrEmpty(xxlbdmstr))
            {
                strsql += xxlbdmstr;
            }

            return SqlHelper.DataBaseHelper.GetDataTable(strsql);
        }

        /// <summary>
        /// For one DWDM value, compares each listed table's copy of dqdm, j_sl_jgs, lsgxdm, xxlbdm
        /// and cxfldm with schoolinfo, giving 0 when the values are equal and 1 when they differ.
        /// </summary>
        public DataSet GetDifferentSchool(string dwdm,string[] dataTableNames)
        {
            dwdm = EscapeSql(dwdm);
            StringBuilder sb = new StringBuilder();
            foreach (string dataTableName in dataTableNames)
            {
                // Only rows with zxxcfxxlb 0, or whose zxxcfxxlb equals their own xxlbdm, are
                // compared, so the unit's other zxxcfxxlb rows are left out. The dwdm condition
                // sits in the ON clause, which for this inner join filters the same way a WHERE
                // clause would.
                sb.AppendFormat("SELECT j.dwdm,j.zxxcfxxlb,CASE WHEN j.dqdm=s.DQDM THEN 0 ELSE 1 END AS dqdm,CASE WHEN j.j_sl_jgs=s.JGS THEN 0 ELSE 1 END AS JGS,CASE WHEN j.lsgxdm=s.LSGXDM THEN 0 ELSE 1 END AS LSGXDM,CASE WHEN j.xxlbdm=s.XXLBDM THEN 0 ELSE 1 END AS XXLBDM,CASE WHEN j.cxfldm=s.CXFLDM THEN 0 ELSE 1 END AS CXFLDM FROM {0} j JOIN schoolinfo s ON j.dwdm=s.XXDM AND j.dwdm='{1}' AND (j.zxxcfxxlb = 0 OR (j.zxxcfxxlb <> 0 AND j.xxlbdm = j.zxxcfxxlb));", dataTableName, dwdm);
            }
            DataSet ds = SqlHelper.DataBaseHelper.GetDataSet(sb.ToString());
            if (ds != null && ds.Tables.Count > 0)
            {
                for (int i = 0; i < dataTableNames.Length; i++)
                {
                    // As in Select, the i-th result table is renamed to the i-th requested table
                    // name.
                    ds.Tables[i].TableName = dataTableNames[i];
                }
            }
            return ds;
        }

        public DataSet GetJTableMapping(string[] dqdms, string[] xxdms, short[] xxlbdms, short[] lsgxdms, short zxxcflb, bool wanzhongleiContains, ModelJTableMapping[] mappings)
        {
            return null;
        }

        public void UpdateJ2_4hjColumn()
        {
        }

        public DataTable GetValidDW(string dqdm, string jtableType, string codeDBName = "", string dataDBName = "")
        {
            return null;
        }

        public DataSet SelectJTableDataByDqdm(string dqdm, string jtableType)
        {
            return null;
        }

        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' literal; for example,
            // x'y becomes x''y. Null stays null, and no other character is changed.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma-separated list into quoted, escaped SQL literals for an IN (...) clause. A
        /// null, empty or whitespace-only list is returned unchanged.
        /// </summary>
        private static string QuoteSqlList(string list)
        {
            if (string.IsNullOrWhiteSpace(list))
            {
                return list;
            }
            // Each item is trimmed, and one surrounding pair of single quotes is removed along
            // with its inner doubled quotes, so input that is already quoted is not quoted twice:
            // " 01 , '0''2' " gives the items 01 and 0'2.
            var items = list.Split(',')
                .Select(item => item.Trim())
                .Select(item => item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'")
                    ? item.Substring(1, item.Length - 2).Replace("''", "'")
                    : item);
            // Every item is then escaped and wrapped in quotes again, so the example above yields
            // '01','0''2'.
            return string.Join(",", items.Select(item => "'" + EscapeSql(item) + "'"));
        }
    }
}
