/*
 * SQLite access to the report tables: methods build SQL text, pass it to SqlHelper.DataBaseHelper
 * and return its table, set or count. Most string inputs go into quoted literals through
 * EscapeLiteral, and SelectTableInfoWhereDWDM uses parameters instead. The batch readers add one
 * SELECT per table, separated by ';', then rename the returned tables in the same order. The check
 * methods join a table to itself by dwdm on rows with different zxxcfxxlb values. They return a
 * per-column 0/1 flag telling whether row a equals the sum of the others, keeping only units with
 * a mismatch. GetValidTotalCount and the paged GetValidDW take the same jtableType keys.
 */
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using log4net;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using Beldevo.Model.Commen;
using Beldevo.Year_2017_Rep.Common;
using System.Text;
using System.Data.SQLite;
namespace Beldevo.Year_2017_Rep.DataAccess.JTable
{
    public partial class SqliteDALJTable : IDALJTable
    {
        /// <summary>
        /// 查询数据表，二合一数据库
        /// </summary>
        /// <param name="dataTableNames">待查询的数据表集合</param>
        /// <param name="dwdm">单位代码</param>
        /// <returns>指定数据表的所有记录</returns>
        public DataSet Select(string[] dataTableNames, string dwdm)
        {
            // Builds one batch of statements, one per table name, which runs as a single call.
            StringBuilder sbSql = new StringBuilder();

            foreach (string dataTableName in dataTableNames)
            {
                // Only dwdm is escaped; each table name goes between backquotes as given. For
                // example, dwdm a'b becomes 'a''b'.
                sbSql.AppendFormat("SELECT * FROM `{0}` where `DWDM`='{1}' ;", dataTableName, EscapeLiteral(dwdm));
            }
            // The renaming below assumes the result holds one table per SELECT, in the order they
            // were appended.
            DataSet dataSet =SqlHelper.DataBaseHelper.GetDataSet(sbSql.ToString());
            // A null or empty result is returned as it is, and its tables keep their default
            // names.
            if (dataSet != null && dataSet.Tables.Count > 0)
            {
                for (int i = 0; i < dataTableNames.Length; i++)
                {
                    // Table i is named after the i-th requested name so callers can look tables up
                    // by name rather than position.
                    dataSet.Tables[i].TableName = dataTableNames[i];
                }
            }
            
            return dataSet;
        }

        /// <summary>
        /// dwdmlist goes into IN(...) word for word, so the caller passes an already formatted list
        /// such as '1','2'; unlike the other readers it is not escaped.
        /// </summary>
        public DataSet SelectJTableDataByDwdmlist(string dwdmlist)
        {
            // The same key array drives both the SQL and the renaming loop, so the order of Keys
            // fixes which result table gets which name.
            string[] tableNames = CommenTableName.ValidateJTablDataRows.Keys.ToArray();
            StringBuilder sbSql = new StringBuilder();

            foreach (string tableName in tableNames)
            {
                sbSql.AppendFormat("SELECT * FROM {0} where DWDM in({1}) ;", tableName, dwdmlist);
            }
            DataSet dataSet = SqlHelper.DataBaseHelper.GetDataSet(sbSql.ToString());
            if (dataSet != null && dataSet.Tables.Count > 0)
            {
                for (int i = 0; i < tableNames.Length; i++)
                {
                    dataSet.Tables[i].TableName = tableNames[i];
                }
            }

            return dataSet;
        }

        /// <summary>
        /// 删除表 二合一数据库
        /// </summary>
        public bool Delete(DbTransaction trans, string[] dataTableNames, string dwdm)
        {
            // Deletes the unit's rows from every listed table in one batch inside the caller's
            // transaction, so the caller decides on commit or rollback.
            StringBuilder sbSql = new StringBuilder();
           
            foreach (string dataTableName in dataTableNames)
            {
                sbSql.AppendFormat("delete FROM `{0}` where `DWDM`='{1}' ;", dataTableName, EscapeLiteral(dwdm));
            }
            // Gives true only when ExecuteNonQuery reports more than zero rows, so a unit with no
            // rows in any table gives false.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sbSql.ToString()) > 0;
            
        }

        /// <summary>
        /// 表格数据的导入
        /// </summary>
        /// <param name="trans">事务</param>
        /// <param name="ds">表格对象</param>
        public bool Add(DbTransaction trans, DataSet ds)
        {
            // Holds one flag per inserted row; the method's result is worked out from these after
            // every row has been tried.
            List<bool> resultList = new List<bool>();
            // A DataSet with no tables gives false before anything is inserted.
            if (ds.Tables.Count == 0)
            {
                return false;
            }
            for(int i = 0; i< ds.Tables.Count;i++)
            {
                // The RecordID column is added when it is missing so that each row below can be
                // given a value.
                if (!ds.Tables[i].Columns.Contains("RecordID"))
                {
                    ds.Tables[i].Columns.Add(new DataColumn("RecordID", typeof(int)));
                }
                for (int j =0;j< ds.Tables[i].Rows.Count;j++)
                {
                    // Each row gets a random int taken from the hash code of a new Guid, written
                    // into the caller's DataTable.
                    ds.Tables[i].Rows[j]["RecordID"] = Guid.NewGuid().GetHashCode();
                    // The INSERT targets the table's TableName, so every table in ds must carry
                    // the name of its database table.
                    string sqlString = SqlHelper.DataRowToInsertSql(ds.Tables[i].Rows[j], ds.Tables[i].TableName, new string[] { "recordid" });
                    int result = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sqlString, null);
                    // A row that reports zero rows is recorded as false, and the loop goes on with
                    // the remaining rows.
                    resultList.Add(result > 0);
                }
            }
            // True only when no row reported a failure. Tables that have no rows leave the list
            // empty, so the result is then true.
            return !resultList.Exists(itor => !itor);
        }
        /// <summary>
        /// 获得数据符合要求的单位总数
        /// </summary>
        /// <param name="jtableType">查询的学校类型，all全部学校，j1小学，j2中学，j3地市，j4省，j5全国，jb不含省直的地市，从1~5,不含b</param>
        /// <param name="codeDBName">代码数据库名称</param>
        /// <param name="dataDBName">数据是数据库名称</param>
        public int GetValidTotalCount(string dqdm, string jtableType, string codeDBName = "", string dataDBName = "")
        {
            var strSql = string.Empty;
            // dqdm is escaped once and then used as a LIKE prefix. For example, dqdm 37 matches
            // codes 37, 3701 and so on. A % or _ inside dqdm still acts as a wildcard.
            dqdm = EscapeLiteral(dqdm);

            // An unknown jtableType leaves strSql empty, and that empty text is what is handed to
            // ExecuteScalar.
            switch (jtableType)
            {
                case "all"://全部学校
                    // dataDBName and codeDBName go straight in front of the backquoted table name,
                    // so a non-empty value must end with its own dot, such as data. before
                    // `jtable_data_state`. The default empty value gives the plain table. This
                    // case filters on jtable_data_state's own DQDM with no DWOption condition, so
                    // school rows and region rows are both counted.
                    strSql = string.Format("SELECT COUNT(*) FROM {1}`jtable_data_state` WHERE `State`!=3 AND  `DQDM` LIKE '{0}%' ", dqdm, dataDBName);
                    break;
                case "j1"://小学
                    // School rows (DWOption 0) whose XXLBDM starts with 1; the j2 case below takes
                    // every other XXLBDM.
                    strSql = string.Format("SELECT COUNT(*) FROM {1}`jtable_data_state` ds JOIN {2}`schoolinfo` s  ON ds.`DWDM`=s.`XXDM`  WHERE  ds.`DWOption`=0 AND ds.`State`<>3 AND s.`DQDM` LIKE '{0}%' AND s.`XXLBDM` LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;
                case "j2"://中学
                    strSql = string.Format("SELECT COUNT(*) FROM {1}`jtable_data_state` ds JOIN {2}`schoolinfo` s  ON ds.`DWDM`=s.`XXDM`  WHERE  ds.`DWOption`=0 AND ds.`State`<>3 AND s.`DQDM` LIKE '{0}%' AND s.`XXLBDM` NOT LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;
                case "j3"://地市
                    // Region rows (DWOption 1) at levelNum 2 whose DQDM is at most 6 characters;
                    // j4 uses levelNum 1 and j5 levelNum 0 with the same length limit.
                    strSql = string.Format("SELECT count(*) FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r  ON ds.`DWDM`=r.`DQDM` WHERE  ds.`DWOption`=1 AND ds.`State`<>3 AND r.`DQDM` LIKE '{0}%' AND r.`levelNum`=2 AND LENGTH(r.`DQDM`)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "j4"://省
                    strSql = string.Format("SELECT count(*) FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r  ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3  AND r.`DQDM` LIKE '{0}%' AND r.`levelNum`=1 AND LENGTH(r.`DQDM`)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "j5"://全国
                    strSql = string.Format("SELECT count(*) FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r  ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3 AND  r.`DQDM` LIKE '{0}%' AND r.`levelNum`=0 AND LENGTH(r.`DQDM`)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "jb"://不含省直的地市
                    // Takes levelNum 2 codes longer than 6 characters, or any levelNum -1 row,
                    // which is the complement of the length limit used by j3.
                    strSql = string.Format("SELECT count(*) FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r  ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3  AND r.`DQDM` LIKE '{0}%' AND ((r.`levelNum`=2 AND LENGTH(r.`DQDM`)>6) OR r.`levelNum`=-1)", dqdm, dataDBName, codeDBName);
                    break;
            }

            // Every case selects a single COUNT, which is read back as an int.
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
        }
        /// <summary>
        /// 获得所有数据符合要求的单位报表数据（受理的、未通过的和通过的）
        /// </summary>
        /// <param name="jtableType">查询的学校类型，all全部学校，j1小学，j2中学，j3地市，j4省，j5全国，jb不含省直的地市，从1~5,不含b</param>
        public DataTable GetValidDW(string dqdm, string jtableType, int index, int pagePize, string codeDBName = "", string dataDBName = "")
        {
            var strSql =string.Empty;
            // Escaped as in GetValidTotalCount, and used as a prefix on the joined schoolinfo or
            // regioninfo DQDM.
            dqdm = EscapeLiteral(dqdm);

            switch (jtableType)
            {
                case "all"://全部学校
                    // Schools and regions are combined with UNION ALL. Region rows fill the
                    // school-only columns with 0 or '' so that both halves have the same 13
                    // columns in the same order. The union is wrapped as TEMP so that the ORDER BY
                    // and LIMIT added below apply to the whole list.
                    strSql =string.Format(" SELECT * FROM (\r\nSELECT ds.`DWDM`,s.`XXMC` AS `DWMC`,s.`DQDM`,'' AS `DQMC`,s.`LSGXDM`,s.`XXLBDM`,s.`CXFLDM`, s.`PHX`,s.`MZXX`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`schoolinfo` s  ON ds.`DWDM`=s.`XXDM`  WHERE ds.`DWOption`=0 AND ds.`State`<>3 AND s.`DQDM` LIKE '{0}%'\r\nUNION ALL\r\nSELECT ds.`DWDM`,r.`DQMC` AS `DWMC`,r.`DQDM`,r.`DQMC` AS `DQMC`,0 AS `LSGXDM`,0 AS `XXLBDM`,0 AS `CXFLDM`, '' AS `PHX`, '' AS `MZXX` ,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r  ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3 AND r.`DQDM` LIKE '{0}%'\r\n) AS TEMP\r\n", dqdm, dataDBName, codeDBName);
                    break;
                case "j1"://小学
                    // Every branch returns the same column list as the all case, so callers can
                    // read any jtableType the same way.
                    strSql = string.Format("SELECT ds.`DWDM`,s.`XXMC` AS `DWMC`,s.`DQDM`,'' AS `DQMC`,s.`LSGXDM`,s.`XXLBDM`,s.`CXFLDM`, s.`PHX`,s.`MZXX`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`schoolinfo` s  ON ds.`DWDM`=s.`XXDM`  WHERE ds.`DWOption`=0 AND ds.`State`<>3 AND s.`DQDM` LIKE '{0}%' AND s.`XXLBDM` LIKE '1%'",dqdm, dataDBName, codeDBName);
                    break;
                case "j2"://中学
                    strSql =string.Format("SELECT ds.`DWDM`,s.`XXMC` AS `DWMC`,s.`DQDM`,'' AS `DQMC`,s.`LSGXDM`,s.`XXLBDM`,s.`CXFLDM`, s.`PHX`,s.`MZXX`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`schoolinfo` s  ON ds.`DWDM`=s.`XXDM`  WHERE ds.`DWOption`=0 AND ds.`State`<>3 AND s.`DQDM` LIKE '{0}%' AND s.`XXLBDM` NOT LIKE '1%'",dqdm, dataDBName, codeDBName);
                    break;
                case "j3"://地市
                    // DWMC and DQMC both come from the region name, since a region row has no
                    // school name.
                    strSql =string.Format("SELECT ds.`DWDM`,r.`DQMC` AS `DWMC`,r.`DQDM`,r.`DQMC` AS `DQMC`,0 AS `LSGXDM`,0 AS `XXLBDM`,0 AS `CXFLDM`, '' AS `PHX`, '' AS `MZXX`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r  ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3 AND  r.`DQDM` LIKE '{0}%' AND r.`levelNum`=2 AND LENGTH(r.`DQDM`)<=6" ,dqdm, dataDBName, codeDBName);
                    break;
                case "j4"://省
                    strSql =string.Format("SELECT ds.`DWDM`,r.`DQMC` AS `DWMC`,r.`DQDM`,r.`DQMC` AS `DQMC`,0 AS `LSGXDM`,0 AS `XXLBDM`,0 AS `CXFLDM`, '' AS `PHX`, '' AS `MZXX`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r  ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3 AND  r.`DQDM` LIKE '{0}%' AND r.`levelNum`=1 AND LENGTH(r.`DQDM`)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "j5"://全国
                    strSql =string.Format("SELECT ds.`DWDM`,r.`DQMC` AS `DWMC`,r.`DQDM`,r.`DQMC` AS `DQMC`,0 AS `LSGXDM`,0 AS `XXLBDM`,0 AS `CXFLDM`, '' AS `PHX`, '' AS `MZXX`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r  ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3 AND  r.`DQDM` LIKE '{0}%' AND r.`levelNum`=0 AND LENGTH(r.`DQDM`)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "jb"://不含省直的地市
                    strSql =string.Format("SELECT ds.`DWDM`,r.`DQMC` AS `DWMC`,r.`DQDM`,r.`DQMC` AS `DQMC`,0 AS `LSGXDM`,0 AS `XXLBDM`,0 AS `CXFLDM`, '' AS `PHX`, '' AS `MZXX`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r  ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3 AND  r.`DQDM` LIKE '{0}%' AND ((r.`levelNum`=2 AND LENGTH(r.`DQDM`)>6) OR r.`levelNum`=-1)" ,dqdm, dataDBName, codeDBName);
                    break;
            }           
            // In SQLite, LIMIT a,b means an offset of a rows followed by b rows, so index is a row
            // offset, not a page number. For example, index 20 with pagePize 10 gives rows 21 to
            // 30. For an unknown jtableType, this clause is the whole query.
            strSql +=string.Format(" ORDER BY DWDM LIMIT {0},{1}", index, pagePize);
            return SqlHelper.DataBaseHelper.GetDataTable(strSql);
        }
        /// <summary>
        /// 获得单位的报表数据（受理的、未通过的和通过的）
        /// </summary>
        public DataTable GetValidDW(string dwdm, string codeDBName = "", string dataDBName = "")
        {
            // Reads the state of one unit, which may match as a school (first half) or as a region
            // (second half).
            var strSql = new StringBuilder();

            // Unlike the paged query, JGS is also selected here, and the region half supplies 0
            // for it so that the two halves line up.
            strSql.AppendFormat("SELECT ds.`DWDM`,s.`XXMC` AS `DWMC`,s.`JGS`,s.`DQDM`,'' AS `DQMC`,s.`LSGXDM`,s.`XXLBDM`,s.`CXFLDM`, s.`PHX`,s.`MZXX`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`schoolinfo` s  ON ds.`DWDM`=s.`XXDM`  WHERE ds.`DWOption`=0 AND ds.`State`<>3 AND ds.`DWDM`= '{0}' ", EscapeLiteral(dwdm), "", "");

            strSql.Append(" UNION ALL ");

            // Region rows are kept only for levelNum up to 2 and codes of at most 6 characters, so
            // the region codes that jb counts are not found here.
            strSql.AppendFormat("SELECT ds.`DWDM`,r.`DQMC` AS `DWMC`,0 AS `JGS`,r.`DQDM`,r.`DQMC` AS `DQMC`,0 AS `LSGXDM`,0 AS `XXLBDM`,0 AS `CXFLDM`, '' AS `PHX`, '' AS `MZXX`,ds.`State`,ds.`DataValid`, ds.`ZXXCFMode`,ds.`DWOption` FROM {1}`jtable_data_state` ds JOIN {2}`regioninfo` r  ON ds.`DWDM`=r.`DQDM` WHERE ds.`DWOption`=1 AND ds.`State`<>3 AND  ds.`DWDM` = '{0}' AND r.`levelNum`<=2 AND LENGTH(r.`DQDM`)<=6 ", EscapeLiteral(dwdm), "", "");        

            return SqlHelper.DataBaseHelper.GetDataTable(strSql.ToString());
        }
        public DataTable SelectTableInfo(string strSql)
        {
            
            return null;
          
        }

        /// <summary>
        /// Blank or whitespace database gives null without running a query.
        /// </summary>
        public DataTable GetAutoSplitTable(string database)
        {
            if(!string.IsNullOrWhiteSpace(database))
            {
                // Pairs each j2_1 row with the j2_3 row of the same unit and zxxcfxxlb, for units
                // whose state row has ZXXCFMode '1', ordered by dwdm.
                string sqlStr = string.Format(@"SELECT a.dwdm,a.zxxcfxxlb,a.j_sl_nmltxry,a.j_sl_ncxss,a.j_sl_nmxss,b.j_hj_lxf,b.j_hj_txf
FROM j2_1 a,j2_3 b,jtable_data_state c WHERE a.dwdm=b.dwdm AND b.dwdm=c.DWDM 
AND a.zxxcfxxlb=b.zxxcfxxlb AND c.ZXXCFMode='1' ORDER BY a.dwdm", database);
                return SqlHelper.DataBaseHelper.GetDataTable(sqlStr);
            }
            return null;
        }

        /// <summary>
        /// Joins, with commas, the DataColumnName of every mapping item marked IsDataCell, each
        /// padded with spaces, in mapping.Items order. The Calculate methods split this list and
        /// pick columns by position, so that order matters. A mapping with no data cells gives an
        /// empty string.
        /// </summary>
        public string SelectColumns(string tableName, ModelJTableMapping mapping)
        {
            List<ModelJTableMappingItem> list = mapping.Items;
            StringBuilder sb = new StringBuilder();
            List<string> columnsListString = new List<string>();
            for (int i = 0; i < list.Count; i++)
            {
                ModelJTableMappingItem item = list[i];
                if (item.IsDataCell)
                {
                    columnsListString.Add(string.Format(" {0} ", item.DataColumnName));
                }
            }
            return string.Join(",", columnsListString);
        }

        /// <summary>
        /// For each data column x, it flags a unit where x in row a differs from the sum of rows b
        /// and c. Rows a, b and c are the rows whose zxxcfxxlb equals WanZhong, GaojiZhongXue and
        /// PuTongChuzhong. For example, a=10, b=6, c=4 gives 0, while b=5 gives 1 and keeps the
        /// unit. A blank dwdm checks every unit.
        /// </summary>
        public DataTable GetAllColumnsByTableName(string dwdm, string tableName, ModelJTableMapping mapping, string WanZhong, string GaojiZhongXue, string PuTongChuzhong)
        {
            string sqlStr = string.Empty;
            string sqlWhere = string.Empty;
            string sqlState = string.Empty;
            string[] arrStr = SelectColumns(tableName, mapping).Split(',');
            for (int i = 0; i < arrStr.Length; i++)
            {
                // sqlWhere keeps the unit when any column is off, and sqlState returns the 0/1
                // flag for every column under that column's own name.
                sqlWhere += string.Format(" b.{0} + c.{0} != a.{0} ", arrStr[i]);
                sqlState += string.Format("CASE WHEN a.{0}-b.{0}-c.{0}=0 then 0 ELSE 1 END AS {0}", arrStr[i]);
                // No separator follows the last column, so both lists end cleanly before they go
                // into the template.
                if (i != arrStr.Length - 1)
                {
                    sqlWhere += "OR  ";
                    sqlState += " ,";
                }
            }
            // Slot {2} is either empty or " a.dwdm='…' AND ", and it sits in front of the join
            // conditions so the WHERE stays well formed either way.
            sqlStr = string.Format(@"select a.dwdm,{0} from {1} a,{1} b,{1} c WHERE
{2}	a.dwdm = b.dwdm
AND b.dwdm = c.dwdm
AND a.zxxcfxxlb = '{3}'
AND b.zxxcfxxlb = '{4}'
AND c.zxxcfxxlb = '{5}'
AND({6})", sqlState, tableName, (string.IsNullOrWhiteSpace(dwdm)) ? "" : string.Format(@" a.dwdm='{0}' AND ", EscapeLiteral(dwdm)), EscapeLiteral(WanZhong), EscapeLiteral(GaojiZhongXue), EscapeLiteral(PuTongChuzhong), sqlWhere);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlStr, null);
        }

        /// <summary>
        /// Same as the three-row form, but row a is compared with the sum of three rows: b, c and
        /// d, chosen by GaojiZhongXue, PuTongChuzhong and PuTongXiaoXue, with a chosen by
        /// TwelveYearSystem.
        /// </summary>
        public DataTable GetAllColumnsByTableName(string dwdm, string tableName, ModelJTableMapping mapping, string TwelveYearSystem, string GaojiZhongXue, string PuTongChuzhong, string PuTongXiaoXue)
        {
            string sqlStr = string.Empty;
            string sqlWhere = string.Empty;
            string sqlState = string.Empty;
            string[] arrStr = SelectColumns(tableName, mapping).Split(',');
            for (int i = 0; i < arrStr.Length; i++)
            {
                sqlWhere += string.Format("b.{0} + c.{0} + d.{0}!= a.{0}", arrStr[i]);
                sqlState += string.Format("CASE WHEN a.{0}-b.{0}-c.{0}-d.{0}=0 then 0 ELSE 1 END AS {0}", arrStr[i]);
                if (i != arrStr.Length - 1)
                {
                    sqlWhere += "OR  ";
                    sqlState += " ,";
                }
            }
            sqlStr = string.Format(@"select a.dwdm,{0} from {1} a,{1} b,{1} c,{1} d WHERE
{2}	a.dwdm = b.dwdm
AND b.dwdm = c.dwdm
AND c.dwdm = d.dwdm
AND a.zxxcfxxlb = '{3}'
AND b.zxxcfxxlb = '{4}'
AND c.zxxcfxxlb = '{5}'
AND d.zxxcfxxlb = '{6}'
 AND({7})", sqlState, tableName, (string.IsNullOrWhiteSpace(dwdm)) ? "" : string.Format(@" a.dwdm='{0}' AND ", EscapeLiteral(dwdm)), EscapeLiteral(TwelveYearSystem), EscapeLiteral(GaojiZhongXue), EscapeLiteral(PuTongChuzhong), EscapeLiteral(PuTongXiaoXue), sqlWhere);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlStr, null);
        }

        /// <summary>
        /// Rows are fixed: a has zxxcfxxlb '412', b has '411' and c has '413'. Columns are taken by
        /// their position in SelectColumns. Indices 0 to 6 and 31 to 49 get the usual "a equals b
        /// plus c" check. Indices 7 and 30 are skipped. Indices 50 and above are ignored. Indices 8
        /// to 29 are replaced by a fixed block of student-count checks.
        /// </summary>
        public DataTable Calculatej2_1WanZhong(string dwdm, string tableName, ModelJTableMapping mapping)
        {
            string sqlStr = string.Empty;
            string sqlWhere = string.Empty;
            string sqlWhereS = string.Empty;
            string sqlWhere412 = string.Empty;
            string sqlState = string.Empty;
            string[] arrStr = SelectColumns(tableName, mapping).Split(',');
            for (int i = 0; i < arrStr.Length; i++)
            {
                if (i < 7)
                {
                    sqlWhere += string.Format(" b.{0} + c.{0} != a.{0} ", arrStr[i]);
                    sqlState += string.Format("CASE WHEN a.{0}-b.{0}-c.{0}=0 then 0 ELSE 1 END AS {0}", arrStr[i]);
                }
                // The fixed block is assigned, not appended, so it is the same text whether 1 or
                // 22 columns fall in 8 to 29. With fewer than nine data columns it stays empty.
                if (i > 7 && i < 30)
                {
                    // Checks that a's totals equal the sum of its own parts, and that a's parts
                    // equal the totals in b and c. For example, ncxss 100 with ncgz 40, nccz 50
                    // and ncxx 10 passes, and ncgz 40 must also equal b.j_sl_ncxss.
                    sqlWhereS = @"a.j_sl_ncxss != a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx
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
                    // Each part check gets its own output column ending in 412, so it does not
                    // clash with the total columns it sits next to.
                    sqlWhere412 = @"CASE WHEN a.j_sl_ncxss = a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx then 0 ELSE 1 END AS j_sl_ncxss,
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
                    sqlWhere += string.Format(" b.{0} + c.{0} != a.{0} ", arrStr[i]);
                    sqlState += string.Format("CASE WHEN a.{0}-b.{0}-c.{0}=0 then 0 ELSE 1 END AS {0}", arrStr[i]);
                }
                if (i != arrStr.Length - 1)
                {
                    // Separators follow only the columns in the general ranges, because only those
                    // add text inside the loop.
                    if (i < 7 || (i > 30 && i < 50))
                    {
                        sqlWhere += "OR  ";

                        sqlState += " ,";
                    }
                }

            }
            // The fixed blocks go last, after whatever separator the general columns left behind.
            sqlWhere += sqlWhereS;
            sqlState += sqlWhere412;
            // zxxcfxxlb values are compared as quoted text, so the column's stored values must
            // match '412', '411' and '413'.
            sqlStr = string.Format(@"select a.dwdm,{0} from {1} a,{1} b,{1} c WHERE
{2} a.dwdm = b.dwdm
AND b.dwdm = c.dwdm
AND a.zxxcfxxlb= '412'
AND b.zxxcfxxlb = '411'
AND c.zxxcfxxlb = '413'
AND({3})", sqlState, tableName, (string.IsNullOrWhiteSpace(dwdm)) ? "" : string.Format(@" a.dwdm='{0}' AND ", EscapeLiteral(dwdm)), sqlWhere);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlStr, null);
        }

        /// <summary>
        /// Same layout as Calculatej2_1WanZhong, but row a is '414', b is '413' and c is '61'. Its
        /// fixed block compares a's nccz and ncxx parts, not gz and cz, with the totals in b and c.
        /// </summary>
        public DataTable Calculatej2_1NineYearSystem(string dwdm, string tableName, ModelJTableMapping mapping)
        {
            string sqlStr = string.Empty;
            string sqlWhere = string.Empty;
            string sqlWhereS = string.Empty;
            string sqlWhere414 = string.Empty;
            string sqlState = string.Empty;
            string[] arrStr = SelectColumns(tableName, mapping).Split(',');
            for (int i = 0; i < arrStr.Length; i++)
            {
                if (i < 7)
                {
                    sqlWhere += string.Format(" b.{0} + c.{0} != a.{0} ", arrStr[i]);
                    sqlState += string.Format("CASE WHEN a.{0}-b.{0}-c.{0}=0 then 0 ELSE 1 END AS {0}", arrStr[i]);
                }
                if (i > 7 && i < 30)
                {
                    sqlWhereS = @"a.j_sl_ncxss != a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx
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
                    // The part-check output columns end in 414 here.
                    sqlWhere414 = @"CASE WHEN a.j_sl_ncxss = a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx then 0 ELSE 1 END AS j_sl_ncxss,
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
                    sqlWhere += string.Format(" b.{0} + c.{0} != a.{0} ", arrStr[i]);
                    sqlState += string.Format("CASE WHEN a.{0}-b.{0}-c.{0}=0 then 0 ELSE 1 END AS {0}", arrStr[i]);
                }
                if (i != arrStr.Length - 1)
                {
                    if (i < 7 || (i > 30 && i < 50))
                    {
                        sqlWhere += "OR  ";
                        sqlState += " ,";
                    }
                }
            }
            sqlWhere += sqlWhereS;
            sqlState += sqlWhere414;
            sqlStr = string.Format(@"select a.dwdm,{0} from {1} a,{1} b,{1} c WHERE
{2} a.dwdm = b.dwdm
AND b.dwdm = c.dwdm
AND a.zxxcfxxlb= '414'
AND b.zxxcfxxlb = '413'
AND c.zxxcfxxlb = '61'
AND({3})", sqlState, tableName, (string.IsNullOrWhiteSpace(dwdm)) ? "" : string.Format(@" a.dwdm='{0}' AND ", EscapeLiteral(dwdm)), sqlWhere);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlStr, null);
        }

        /// <summary>
        /// Four-row form of the same layout: a is '415', b is '411', c is '413' and d is '61'. The
        /// general columns check that a equals b plus c plus d, and the fixed block matches each of
        /// a's three parts to the total in one of b, c or d.
        /// </summary>
        public DataTable Calculatej2_1TwelveYearSystem(string dwdm, string tableName, ModelJTableMapping mapping)
        {
            string sqlStr = string.Empty;
            string sqlWhere = string.Empty;
            string sqlWhereS = string.Empty;
            string sqlWhere413 = string.Empty;
            string sqlState = string.Empty;
            string[] arrStr = SelectColumns(tableName, mapping).Split(',');
            for (int i = 0; i < arrStr.Length; i++)
            {
                if (i < 7)
                {
                    sqlWhere += string.Format(" b.{0} + c.{0} + d.{0}!= a.{0} ", arrStr[i]);
                    sqlState += string.Format("CASE WHEN a.{0}-b.{0}-c.{0} -d.{0}=0 then 0 ELSE 1 END AS {0}", arrStr[i]);
                }
                if (i > 7 && i < 30)
                {
                    sqlWhereS = @"a.j_sl_ncxss != a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx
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
                    // The output names in this block end in 415, even though the variable is named
                    // sqlWhere413.
                    sqlWhere413 = @"CASE WHEN a.j_sl_ncxss = a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx THEN 0 ELSE 1 END AS j_sl_ncxss,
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
                    sqlWhere += string.Format(" b.{0} + c.{0} + d.{0}!= a.{0} ", arrStr[i]);
                    sqlState += string.Format("CASE WHEN a.{0}-b.{0}-c.{0} -d.{0}=0 then 0 ELSE 1 END AS {0}", arrStr[i]);
                }
                if (i != arrStr.Length - 1)
                {
                    if (i < 7 || (i > 30 && i < 50))
                    {
                        sqlWhere += "OR  ";

                        sqlState += " ,";
                    }
                }
            }
            sqlWhere += sqlWhereS;
            sqlState += sqlWhere413;
            sqlStr = string.Format(@"select a.dwdm,{0} from {1} a,{1} b,{1} c,{1} d WHERE
{2}	a.dwdm = b.dwdm
AND b.dwdm = c.dwdm
AND c.dwdm = d.dwdm
AND a.zxxcfxxlb = '415'
AND b.zxxcfxxlb = '411'
AND c.zxxcfxxlb = '413'
AND d.zxxcfxxlb = '61'
 AND({3})", sqlState, tableName, (string.IsNullOrWhiteSpace(dwdm)) ? "" : string.Format(@" a.dwdm='{0}' AND ", EscapeLiteral(dwdm)), sqlWhere);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlStr, null);
        }

        public bool GetDataState(string dqdm)
        {
            // Counts state rows with State=1, limited to the dqdm prefix when one is given.
            string sqlStr = string.Format("SELECT COUNT(*) FROM jtable_data_state WHERE State=1{0};", string.IsNullOrWhiteSpace(dqdm) ? "" : " AND DQDM LIKE '" + EscapeLiteral(dqdm) + "%'");
            // The column is read by the name "COUNT(*)" because the query gives it no alias.
            // Convert.ToBoolean turns a count of 0 into false and any other count into true.
            return Convert.ToBoolean(SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlStr, null).Rows[0]["COUNT(*)"]);
        }

        /// <summary>
        /// Sends one UPDATE per code as a single batch and returns the count that ExecuteNonQuery
        /// reports.
        /// </summary>
        public int UpdateJtableState(List<string> list)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                sb.AppendFormat("UPDATE jtable_data_state SET State=1 WHERE dwdm='{0}';", EscapeLiteral(list[i]));
            }
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(sb.ToString());
        }

        public DataTable GetSchoolToXXDM(string xxdm)
        {
            // The xxdm argument is matched against the XXMC column.
            string strSql = string.Format(@"SELECT XXDM,DQDM,LSGXDM,XXLBDM,CXFLDM,XXMC,JGS FROM schoolinfo WHERE XXMC='{0}'", EscapeLiteral(xxdm));
            return SqlHelper.DataBaseHelper.GetDataTable(strSql);
        }

        public void InsertJSDR(List<string> tablenames, List<string> lists)
        {
        }

        /// <summary>
        /// Lists the units in tableName whose DQDM starts with dqdm, joined to schoolinfo, with
        /// optional OR groups on lsgxdm, unit code and xxlbdm. A null array adds no filter.
        /// </summary>
        public DataTable GetAllDWDMBydqdm(string dqdm, string tableName, string[] lsgxdms, string[] xxlbdms, string[] xxdms)
        {
            string xxdmswhere = string.Empty;
            if (xxdms != null)
            {
                for (int i = 0; i < xxdms.Length; i++)
                {
                    // Elements of the caller's array are overwritten in place with SQL fragments,
                    // so the array no longer holds codes after the call.
                    xxdms[i] = string.Format(@" j.DWDM='{0}' ", EscapeLiteral(xxdms[i]));
                }
                // For example, two codes A and B give " and ( j.DWDM='A'  or  j.DWDM='B' ) ".
                xxdmswhere = string.Format(@" and ({0}) ", string.Join(@" or ", xxdms));
            }
            string xxlbdmswhere = string.Empty;
            if (xxlbdms != null)
            {
                for (int i = 0; i < xxlbdms.Length; i++)
                {
                    xxlbdms[i] = string.Format(@" s.xxlbdm='{0}' ", EscapeLiteral(xxlbdms[i]));
                }
                xxlbdmswhere = string.Format(@" and ({0}) ", string.Join(@" or ", xxlbdms));
            }
            string lsgxdmswhere = string.Empty;
            if (lsgxdms != null)
            {
                for (int i = 0; i < lsgxdms.Length; i++)
                {
                    lsgxdms[i] = string.Format(@" s.lsgxdm='{0}' ", EscapeLiteral(lsgxdms[i]));
                }
                lsgxdmswhere = string.Format(@" and ({0}) ", string.Join(@" or ", lsgxdms));
            }
            // tableName is inserted unquoted and unescaped, while dqdm is escaped.
            string sqlStr = string.Format("SELECT j.DWDM,s.XXMC,s.LSGXDM,s.XXLBDM FROM {1} j JOIN schoolinfo s  ON j.DWDM=s.XXDM WHERE j.DQDM like '{0}%'", EscapeLiteral(dqdm), tableName);
            // Groups are appended in the order lsgxdm, unit code, xxlbdm; since each begins with
            // "and", the order does not change the result.
            if (!string.IsNullOrEmpty(lsgxdmswhere))
            {
                sqlStr += lsgxdmswhere;
            }
            if (!string.IsNullOrEmpty(xxdmswhere))
            {
                sqlStr += xxdmswhere;
            }
            if (!string.IsNullOrEmpty(xxlbdmswhere))
            {
                sqlStr += xxlbdmswhere;
            }
            return SqlHelper.DataBaseHelper.GetDataTable(sqlStr);

        }

        /// <summary>
        /// For each table, flags with 1 the columns (dqdm, j_sl_jgs, lsgxdm, xxlbdm, cxfldm) where
        /// the unit's row differs from schoolinfo.
        /// </summary>
        public DataSet GetDifferentSchool(string dwdm, string[] dataTableNames)
        {
            StringBuilder sbSql = new StringBuilder();

            foreach (string dataTableName in dataTableNames)
            {
                // Only rows with zxxcfxxlb 0, or with zxxcfxxlb equal to xxlbdm, are compared,
                // which is the same row choice SyncData uses when it copies schoolinfo values into
                // these tables.
                sbSql.AppendFormat("SELECT j.dwdm,j.zxxcfxxlb,CASE WHEN j.dqdm=s.DQDM THEN 0 ELSE 1 END AS dqdm,CASE WHEN j.j_sl_jgs=s.JGS THEN 0 ELSE 1 END AS JGS,CASE WHEN j.lsgxdm=s.LSGXDM THEN 0 ELSE 1 END AS LSGXDM,CASE WHEN j.xxlbdm=s.XXLBDM THEN 0 ELSE 1 END AS XXLBDM,CASE WHEN j.cxfldm=s.CXFLDM THEN 0 ELSE 1 END AS CXFLDM FROM {0} j JOIN schoolinfo s ON j.dwdm=s.XXDM AND j.dwdm='{1}' AND (j.zxxcfxxlb = 0 OR (j.zxxcfxxlb <> 0 AND j.xxlbdm = j.zxxcfxxlb));", dataTableName, EscapeLiteral(dwdm));
            }
            DataSet dataSet =SqlHelper.DataBaseHelper.GetDataSet(sbSql.ToString());
            if (dataSet != null && dataSet.Tables.Count > 0)
            {
                for (int i = 0; i < dataTableNames.Length; i++)
                {
                    dataSet.Tables[i].TableName = dataTableNames[i];
                }
            }
            
            return dataSet;
        }
        /// <summary>
        /// Shared by both parts of the class; SyncData logs its summary and its failures through
        /// it.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(SqliteDALJTable));

        /// <summary>
        /// Doubles each single quote so the value can sit inside '…'. For example, a'b becomes
        /// a''b. Null comes back as null, which string.Format writes as nothing, so a null code
        /// ends up as ''.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// The unit's rows of a table in another database, as MySqlDALJTable reads them; on SQLite the database is an
        /// attached one (pragma database_list); null when it is not attached.
        /// </summary>
        public DataTable SelectTableInfoWhereDWDM(string database, string tableName, string dwdm)
        {
            // The name is passed as a parameter and looked up among the connection's databases
            // (main, temp and any attached ones); when it is not there, the method returns null
            // before touching any table.
            DataTable databases = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, "SELECT name FROM pragma_database_list WHERE name=@name", new SQLiteParameter("@name", database));
            if (databases.Rows.Count == 0)
            {
                return null;
            }
            // Identifiers cannot be parameters, so the database and table names are double-quoted
            // with embedded double quotes doubled, while dwdm goes in as a parameter.
            DataTable table = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, string.Format("SELECT * FROM \"{0}\".\"{1}\" WHERE DWDM=@dwdm", database.Replace("\"", "\"\""), tableName.Replace("\"", "\"\"")), new SQLiteParameter("@dwdm", dwdm));
            // The result is named after the table so callers can find it by name, as with the
            // batch readers.
            table.TableName = tableName;
            return table;
        }




        public DataSet GetJTableMapping(string[] dqdms, string[] xxdms, short[] xxlbdms, short[] lsgxdms, short zxxcflb, bool wanzhongleiContains, ModelJTableMapping[] mappings)
        {
            return null;
        }
    }
}
