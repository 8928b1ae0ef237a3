/*
 * Reads, writes, validates and cleans the report tables and the jtable_data_state table of a MySQL
 * database, always by building SQL text and running it through SqlHelper.DataBaseHelper. Values
 * supplied by callers go through EscapeValue or QuoteValueList before they are placed inside
 * quotes. Many methods append one statement per table or mapping into a single batch and then
 * rename the returned DataSet tables by position, so the order of statements and the order of
 * names must match. Listing and counting methods join jtable_data_state with schoolinfo or
 * regioninfo. SyncData runs its cleanup steps in one transaction. The balance-check methods
 * self-join rows of one unit that have different zxxcfxxlb values and return 0/1 flags.
 */
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using Beldevo.Model.Commen;
using log4net;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Beldevo.Year_2017_Rep.DataAccess.JTable
{
    /// <summary>
    /// Implements IDALJTable with no instance state. The only shared state is the static logger and
    /// the static j12TableNames list, which SyncData reads. Each public method builds its SQL from
    /// its arguments and returns what the helper gives back, so calls can come in any order. The
    /// exceptions are the DBF reader, whose reader must be consumed by the caller, and InsertJSDR,
    /// which changes data before its batch runs.
    /// </summary>
    public class MySqlDALJTable : IDALJTable
    {
        #region JSDR  学校DB数据注入

        /// <summary>
        /// Builds one SELECT per table name, each ended by a semicolon, and runs them as a single
        /// batch. It then renames the result tables by position. Example: names {"j1_1","j1_2"}
        /// give two statements, so Tables[0] becomes j1_1 and Tables[1] becomes j1_2. A null
        /// DataSet, or one with no tables, is returned unchanged. The loop expects at least as many
        /// result tables as names.
        /// </summary>
        public DataSet Select(string[] dataTableNames, string dwdm)
        {
            StringBuilder strSql = new StringBuilder();
            foreach (var tableName in dataTableNames)
            {
                // The unit code is escaped and placed inside single quotes. The table name is
                // placed into the statement as given.
                strSql.AppendFormat("SELECT * FROM {0} where DWDM='{1}' ;", tableName, EscapeValue(dwdm));
            }
            var ds = SqlHelper.DataBaseHelper.GetDataSet(strSql.ToString());
            if (ds != null && ds.Tables.Count > 0)
            {
                // Index i of the names matches the i-th result set because the statements were
                // appended in the same order.
                for (int i = 0; i < dataTableNames.Length; i++)
                {
                    ds.Tables[i].TableName = dataTableNames[i];
                }

            }
            return ds;
        }

        /// <summary>
        /// Reads every table whose name is a key of CommenTableName.ValidateJTablDataRows, for a
        /// comma-separated list of unit codes. The keys array is taken once, so the same order
        /// drives both the statements and the renaming that follows. Rows in each table come back
        /// sorted by DWDM.
        /// </summary>
        public DataSet SelectJTableDataByDwdmlist(string dwdmlist)
        {
            var tableNames = CommenTableName.ValidateJTablDataRows.Keys.ToArray();
            StringBuilder strSql = new StringBuilder();
            foreach (var tableName in tableNames)
            {
                // QuoteValueList turns the raw list into quoted SQL literals. Example: "001,
                // '002'" becomes "'001','002'", giving DWDM in('001','002').
                strSql.AppendFormat("SELECT * FROM {0} where DWDM in({1}) ORDER BY DWDM;", tableName, QuoteValueList(dwdmlist));
            }
            var ds = SqlHelper.DataBaseHelper.GetDataSet(strSql.ToString());
            if (ds != null && ds.Tables.Count > 0)
            {
                for (int i = 0; i < tableNames.Length; i++)
                {
                    ds.Tables[i].TableName = tableNames[i];
                }

            }
            return ds;
        }

        /// <summary>
        /// Appends one DELETE per table and runs the whole batch on the caller's transaction, so
        /// the caller decides whether to commit or roll back. The method returns true only when the
        /// affected-row count reported by ExecuteNonQuery is above zero. A unit that has no rows in
        /// any of the tables therefore gives false, even though no statement failed.
        /// </summary>
        public bool Delete(DbTransaction trans, string[] dataTableNames, string dwdm)
        {
            StringBuilder strSql = new StringBuilder();
            foreach (var tableName in dataTableNames)
            {
                strSql.AppendFormat("delete FROM {0} where DWDM='{1}' ;", tableName, EscapeValue(dwdm));
            }
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql.ToString(), null) > 0;
        }

        /// <summary>
        /// Inserts every row of every table in the DataSet, one statement at a time, inside the
        /// caller's transaction. Each DataTable.TableName is used as the target table, so the names
        /// must already be set, for example by Select. A DataSet with no tables returns false at
        /// once.
        /// </summary>
        public bool Add(DbTransaction trans, DataSet ds)
        {
            List<bool> list = new List<bool>();

            if (ds.Tables.Count == 0)
            {
                return false;
            }
            for (int i = 0; i < ds.Tables.Count; i++)
            {
                for (int j = 0; j < ds.Tables[i].Rows.Count; j++)
                {
                    // SqlHelper.DataRowToInsertSql builds the INSERT from the row and leaves out
                    // the recordid column, so the database supplies that value.
                    string insertSql = SqlHelper.DataRowToInsertSql(ds.Tables[i].Rows[j], ds.Tables[i].TableName, new string[] { "recordid" });
                    list.Add(SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, insertSql, null) > 0);
                }
            }
            // Returns true only if no insert reported zero rows. When every table is empty, the
            // list stays empty and the method returns true.
            return !list.Exists(itor => itor == false);
        }

        /// <summary>
        /// 计算合计列
        /// </summary>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public void AddCalculate1(string dwdm)
        {
            // Two UPDATEs, one for j1_2 against j1_3 and one for j2_2 against j2_3. Rows are
            // paired on dwdm and zxxcfxxlb, and calculate1 is set to j_bnsr_jysr minus j_hj_jyzc,
            // with negative results clamped to 0. Example: 800 − 500 stores 300, while 500 − 800
            // stores 0. The join is limited to the given dwdm, so other units are untouched.
            string insertSql = string.Format(@"UPDATE j1_2 j JOIN (SELECT a.dwdm,a.zxxcfxxlb,IF((j_bnsr_jysr-j_hj_jyzc)<0,0,(j_bnsr_jysr-j_hj_jyzc)) as result from j1_2 a,j1_3 b WHERE a.dwdm=b.dwdm and a.zxxcfxxlb=b.zxxcfxxlb) as d ON j.dwdm=d.dwdm and j.zxxcfxxlb=d.zxxcfxxlb and j.dwdm='{0}' SET j.calculate1=d.result;
UPDATE j2_2 j JOIN (SELECT a.dwdm,a.zxxcfxxlb,IF((j_bnsr_jysr-j_hj_jyzc)<0,0,(j_bnsr_jysr-j_hj_jyzc)) as result from j2_2 a,j2_3 b WHERE a.dwdm=b.dwdm and a.zxxcfxxlb=b.zxxcfxxlb) as d ON j.dwdm=d.dwdm and j.zxxcfxxlb=d.zxxcfxxlb and j.dwdm='{0}' SET j.calculate1=d.result;", EscapeValue(dwdm));

            SqlHelper.DataBaseHelper.ExecuteNonQuery(insertSql);
        }

        #endregion JSDR  学校DB数据注入

        #region JTable总表

        /// <summary>
        /// Counts the units that a page of GetValidDW would page through for the same dqdm and
        /// jtableType. Each case uses the same join and filter as the matching GetValidDW case,
        /// except "all". An unrecognised jtableType leaves the SQL text empty.
        /// </summary>
        public int GetValidTotalCount(string dqdm, string jtableType, string codeDBName = "", string dataDBName = "")
        {
            // A non-empty database name gets a trailing dot so it can prefix table names. Example:
            // "codedb" becomes "codedb.", so the text reads codedb.schoolinfo. An empty name stays
            // empty, and the table then resolves in the connection's current database.
            if (!string.IsNullOrEmpty(codeDBName) && !codeDBName.EndsWith("."))
            {
                codeDBName += ".";
            }
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith("."))
            {
                dataDBName += ".";
            }

            // "00" is treated as the whole area. The empty prefix makes LIKE '%' match every
            // region code.
            if (dqdm == "00")
            {
                dqdm = string.Empty;
            }
            dqdm = EscapeValue(dqdm);
            string strSql = string.Empty;
            switch (jtableType)
            {
                case "all":
                    // "all" counts state rows directly, school and region kinds together,
                    // filtering on the state table's own DQDM. No join to schoolinfo or regioninfo
                    // is made here. Rows with State 3 are left out in every case.
                    strSql = string.Format("SELECT COUNT(*) FROM {1}jtable_data_state WHERE State!=3 AND  DQDM LIKE '{0}%' ", dqdm, dataDBName);
                    break;

                case "j1":
                    // j1 and j2 split the school rows (DWOption 0) by whether XXLBDM starts with
                    // '1'. Every joined school row falls into exactly one of the two.
                    strSql = string.Format("SELECT COUNT(*) FROM {1}jtable_data_state ds JOIN {2}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE  ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;

                case "j2":
                    strSql = string.Format("SELECT COUNT(*) FROM {1}jtable_data_state ds JOIN {2}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE  ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM NOT LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;

                case "j3":
                    // j3, j4 and j5 count region rows (DWOption 1) whose code is at most 6
                    // characters, at levelNum 2, 1 and 0 respectively.
                    strSql = string.Format("SELECT count(*) FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE  ds.DWOption=1 AND ds.State<>3 AND r.DQDM LIKE '{0}%' AND r.levelNum=2 AND LENGTH(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;

                case "j4":
                    strSql = string.Format("SELECT count(*) FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3  AND r.DQDM LIKE '{0}%' AND r.levelNum=1 AND LENGTH(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;

                case "j5":
                    strSql = string.Format("SELECT count(*) FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=0 AND LENGTH(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;

                case "jb":
                    // jb takes the region rows that j3 to j5 leave out: levelNum 2 with a code
                    // longer than 6 characters, or levelNum -1.
                    strSql = string.Format("SELECT count(*) FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3  AND r.DQDM LIKE '{0}%' AND ((r.levelNum=2 AND LENGTH(r.DQDM)>6) OR r.levelNum=-1)", dqdm, dataDBName, codeDBName);
                    break;
                case "cf":
                    // cf counts school rows whose category is 415, 414 or 412. These are the same
                    // three codes for which InsertJSDR sets ZXXCFMode to 1.
                    strSql = string.Format("SELECT COUNT(*) FROM {1}jtable_data_state ds JOIN {2}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE  ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM IN (415,414,412)", dqdm, dataDBName, codeDBName);
                    break;
            }

            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
        }

        /// <summary>
        /// Returns one page of units for the type filters also used by GetValidTotalCount. School
        /// rows and region rows are projected onto the same fourteen columns, with 0 or '' in the
        /// school-only fields of region rows, so callers can read both kinds alike. index is used
        /// as the LIMIT offset in rows. Example: index 20 with pagePize 10 returns the 21st to 30th
        /// units by DWDM.
        /// </summary>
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
            string strSql = string.Empty;
            if (dqdm == "00")
            {
                dqdm = string.Empty;
            }
            dqdm = EscapeValue(dqdm);
            switch (jtableType)
            {
                case "all":
                    // Unlike the "all" count, both halves of this union need a matching schoolinfo
                    // or regioninfo row. The region half has no level or length filter. The union
                    // is wrapped in the derived table TEMP so that the ORDER BY and LIMIT appended
                    // below apply to the combined rows.
                    strSql = string.Format(@" SELECT * FROM (
SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.JGS,s.LSGXDM,s.XXLBDM,s.CXFLDM, s.PHX,s.MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%'
UNION ALL
SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS JGS,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX ,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND r.DQDM LIKE '{0}%'
) AS TEMP
", dqdm, dataDBName, codeDBName);
                    break;

                case "j1":
                    strSql = string.Format("SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.JGS,s.LSGXDM,s.XXLBDM,s.CXFLDM, s.PHX,s.MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;

                case "j2":
                    strSql = string.Format("SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.JGS,s.LSGXDM,s.XXLBDM,s.CXFLDM, s.PHX,s.MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM NOT LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;

                case "j3":
                    strSql = string.Format("SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS JGS,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=2 AND LENGTH(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;

                case "j4":
                    strSql = string.Format("SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS JGS,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=1 AND LENGTH(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;

                case "j5":
                    strSql = string.Format("SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS JGS,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=0 AND LENGTH(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;

                case "jb":
                    strSql = string.Format("SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS JGS,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND ((r.levelNum=2 AND LENGTH(r.DQDM)>6) OR r.levelNum=-1)", dqdm, dataDBName, codeDBName);
                    break;
                case "cf":
                    strSql = string.Format("SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.JGS,s.LSGXDM,s.XXLBDM,s.CXFLDM, s.PHX,s.MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM IN (415,414,412)", dqdm, dataDBName, codeDBName);
                    break;
            }
            // Ordering by DWDM gives the LIMIT pages a stable sequence, so successive index values
            // do not overlap or skip rows.
            strSql += string.Format(" ORDER BY DWDM LIMIT {0},{1}", index, pagePize);
            return SqlHelper.DataBaseHelper.GetDataTable(strSql);
        }

        /// <summary>
        /// Looks up a single unit by code, with the same column layout as the paged GetValidDW. The
        /// school half matches DWOption 0 through schoolinfo. The region half matches DWOption 1
        /// through regioninfo, limited to levelNum at most 2 and a code of at most 6 characters.
        /// Region rows with longer codes are therefore not returned here. A missing or State 3 unit
        /// gives an empty table.
        /// </summary>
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
            dwdm = EscapeValue(dwdm);

            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.JGS,s.LSGXDM,s.XXLBDM,s.CXFLDM, s.PHX,s.MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND ds.DWDM= '{0}' ", dwdm, dataDBName, codeDBName);
            strSql.Append(" UNION ALL ");
            strSql.AppendFormat("SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS JGS,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  ds.DWDM = '{0}' AND r.levelNum<=2 AND LENGTH(r.DQDM)<=6 ", dwdm, dataDBName, codeDBName);

            return SqlHelper.DataBaseHelper.GetDataTable(strSql.ToString());
        }

        #endregion JTable总表

        #region MyRegion

        /// <summary>
        /// Runs the caller's SQL text exactly as given and returns the helper's table. The
        /// DataTable created first is replaced by the result.
        /// </summary>
        public DataTable SelectTableInfo(string strSql)
        {
            DataTable dt = new DataTable();
            dt = SqlHelper.DataBaseHelper.GetDataTable(strSql);
            return dt;
        }


        #endregion

        /// <summary>
        /// Shared logger. SyncData writes its change summary and any exception here.
        /// </summary>
        private static ILog log = LogManager.GetLogger(typeof(MySqlDALJTable));
        //所有j12相关表
        protected static string[] j12TableNames = new string[]{ "j1_1", "j1_2", "j1_2f1", "j1_2f2", "j1_3",
                    "j1_3f1", "j1_3f2", "j1_4", "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4"};

        /// <summary>
        /// Null passes through as null. string.Format prints a null argument as empty text, so a
        /// null code ends up as ''. Other values go through MySqlHelper.EscapeString, which
        /// backslash-escapes quotes and backslashes so the value can sit inside single quotes.
        /// </summary>
        private static string EscapeValue(string value)
        {
            return value == null ? null : global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// Splits on commas, trims whitespace and any surrounding ', " or ` characters, escapes
        /// each item and wraps it in single quotes. Example: " 'a' ,b" becomes "'a','b'". An empty
        /// item between two commas becomes ''. A null or whitespace-only input is returned
        /// unchanged.
        /// </summary>
        private static string QuoteValueList(string valueList)
        {
            if (string.IsNullOrWhiteSpace(valueList))
            {
                return valueList;
            }
            var items = valueList.Split(',')
                .Select(v => "'" + EscapeValue(v.Trim().Trim('\'', '"', '`')) + "'")
                .ToArray();
            return string.Join(",", items);
        }

        /// <summary>
        /// Runs a fixed sequence of cleanup and flagging statements on one pooled connection inside
        /// one transaction. The order matters. Units missing from schoolinfo are deleted first.
        /// Data with no live state row is deleted next, so the deletes before it widen what it
        /// removes. Duplicate and zero-count units are then flagged, and finally unit attributes
        /// are copied from schoolinfo into the data tables. Each step's affected-row count is added
        /// to one summary message.
        /// </summary>
        public bool SyncData()
        {
            StringBuilder maxMessage = new StringBuilder();            
            bool flag = false;
            // The connection comes from ConnectionManager and is opened only if it is not already
            // open. The using block disposes it when SyncData returns.
            using (var con = ConnectionManager.Instance.Pop())
            {
                if (con.State != ConnectionState.Open)
                {
                    con.Open();
                }
                using (var dbTransaction = con.BeginTransaction())
                {
                    int changeCount = 0;
                    try
                    {
                        //jtable_data_state 存在但是 schoolinfo 不存在                       
                        string strSql = "delete FROM `jtable_data_state` WHERE dwoption=0 AND dwdm<>dqdm AND dwdm NOT IN(SELECT xxdm FROM schoolinfo)";
                        changeCount = SqlHelper.DataBaseHelper.ExecuteNonQuery(dbTransaction, CommandType.Text, strSql, null);
                        if (changeCount > 0)
                        {
                            maxMessage.AppendFormat("delete data state has but schoolinfo don't has:{0}条", changeCount);
                        }
                        changeCount = 0;
                        // The same orphan rule for validtip. Here no dwoption filter applies; only
                        // the dwdm<>dqdm guard does.
                        strSql = "DELETE FROM `validtip` WHERE dwdm<>dqdm AND dwdm NOT IN(SELECT xxdm FROM schoolinfo);";
                        changeCount = SqlHelper.DataBaseHelper.ExecuteNonQuery(dbTransaction, CommandType.Text, strSql, null);
                        if (changeCount > 0)
                        {
                            maxMessage.AppendFormat("delete validtip has but schoolinfo don't has:{0}条", changeCount);
                        }
                        // Loops over the j12TableNames list, the fourteen j1_* and j2_* tables.
                        // Every row whose dwdm is not a schoolinfo code is deleted, with no
                        // dwdm<>dqdm exception.
                        foreach (var item in j12TableNames)
                        {
                            changeCount = 0;
                            strSql = string.Format("DELETE FROM `{0}` WHERE dwdm NOT IN (SELECT xxdm FROM schoolinfo)",item);
                            changeCount = SqlHelper.DataBaseHelper.ExecuteNonQuery(dbTransaction, CommandType.Text, strSql, null);
                            if (changeCount > 0)
                            {
                                maxMessage.AppendFormat("delete {1} has but schoolinfo don't has:{0}条",changeCount,item);
                            }
                        }

                        //validtip 存在 但是 jtable_data_state 不存在                       
                        changeCount = 0;
                        // Keeps validtip rows only for units that still have a school-kind state
                        // row not in State 3. This step runs after the state-row deletes above, so
                        // units removed there lose their validtip rows here too.
                        strSql = "DELETE FROM `validtip` WHERE dwdm<>dqdm AND dwdm NOT IN(SELECT dwdm FROM `jtable_data_state` WHERE dwoption=0 and dwdm<>dqdm and State<>3);";
                        changeCount = SqlHelper.DataBaseHelper.ExecuteNonQuery(dbTransaction, CommandType.Text, strSql, null);
                        if (changeCount > 0)
                        {
                            maxMessage.AppendFormat("delete validtip has but data state don't has:{0}条", changeCount);
                        }

                        foreach (var item in j12TableNames)
                        {
                            changeCount = 0;
                            // The same rule for the fourteen data tables. Units whose state row is
                            // in State 3 count as absent, so their data rows are deleted.
                            strSql = string.Format("DELETE FROM `{0}` WHERE dwdm NOT IN (SELECT dwdm FROM `jtable_data_state` WHERE dwoption=0 and dwdm<>dqdm and State<>3)",item);
                            changeCount = SqlHelper.DataBaseHelper.ExecuteNonQuery(dbTransaction, CommandType.Text, strSql, null);
                            if (changeCount > 0)
                            {
                                maxMessage.AppendFormat("delete {1} has but data state don't has:{0}条", changeCount,item);
                            }
                        }

                        //再判断 j12中同key多条记录(重复数据) 的数据，都重置update jtable_data_state state=1,datavalid=0
                        foreach (var item in j12TableNames)
                        {
                            changeCount = 0;
                            // Any unit whose rows in this table repeat the key (dwdm, gjcf,
                            // zxxcfxxlb, reserved) gets State 1 and DataValid 0. Example: two j1_2
                            // rows for one unit, both with zxxcfxxlb 0 and the same gjcf and
                            // reserved, reset that unit's state row. Counts are logged per table,
                            // so one unit can appear in several counts.
                            strSql = string.Format("UPDATE jtable_data_state SET State=1,DataValid=0 WHERE EXISTS ( SELECT DWDM FROM  {0} j WHERE j.DWDM= jtable_data_state.DWDM GROUP BY dwdm,gjcf,zxxcfxxlb,reserved  HAVING COUNT(*)>1 )",item);
                            changeCount = SqlHelper.DataBaseHelper.ExecuteNonQuery(dbTransaction, CommandType.Text, strSql, null);
                            if (changeCount > 0)
                            {
                                maxMessage.AppendFormat("update jtable_data_state where  {1} has repeat record:{0}条", changeCount, item);
                            }
                        }

                        //2.1表（wanzhongsd、jichuzhongsd、wanzhong-jichu 、shifanjichu、jiuyisuiban、shifanfushu）数据里，年初年末总人数等于0，数据状态和state设置为1
                        changeCount = 0;
                        // Applies only to units with ZXXCFMode 1. If the unit's own-category j2_1
                        // row (xxlbdm equals zxxcfxxlb, in 415, 414 or 412) has j_sl_ncxss plus
                        // j_sl_nmxss equal to 0, its state row gets State 1 and DataValid 0.
                        // Example: 0 + 0 flags the unit, while 0 + 5 does not.
                        strSql = @"UPDATE  `jtable_data_state` jd SET State=1,DataValid=0 WHERE EXISTS(SELECT dwdm FROM j2_1 WHERE xxlbdm IN (415,414,412) AND xxlbdm=zxxcfxxlb AND j_sl_ncxss+j_sl_nmxss=0 AND dwdm=jd.dwdm) AND  `ZXXCFMode`=1 ;";
                        changeCount = SqlHelper.DataBaseHelper.ExecuteNonQuery(dbTransaction, CommandType.Text, strSql, null);
                        if (changeCount > 0)
                        {
                            maxMessage.AppendFormat("update jtable_data_state where j_sl_ncxss+j_sl_nmxss=0 has:{0}条", changeCount);
                        }

                        //修改schoolinfo 学校基本信息,影响到j12表数据
                        //修改cxfldm,xxlbdm,lsgxdm
                        foreach (var item in j12TableNames)
                        {
                            changeCount = 0;
                            // The first UPDATE copies cxfldm, xxlbdm and lsgxdm from schoolinfo
                            // into rows with zxxcfxxlb 0. The second does the same for rows whose
                            // zxxcfxxlb equals their own xxlbdm, and also sets zxxcfxxlb to the
                            // new xxlbdm so the pairing holds. Example: a row with 412/412 becomes
                            // 414/414 when the school moves to 414, while its sibling row with
                            // zxxcfxxlb 411 is left unchanged. Rows already equal are skipped, so
                            // only real changes are counted.
                            strSql = string.Format(@"UPDATE {0} j INNER JOIN schoolinfo s ON j.dwdm = s.xxdm SET j.cxfldm= s.cxfldm,j.xxlbdm=s.xxlbdm,j.lsgxdm=s.lsgxdm WHERE zxxcfxxlb=0 AND (j.cxfldm<>s.cxfldm OR j.xxlbdm<>s.xxlbdm OR j.lsgxdm<>s.lsgxdm);UPDATE {0} j INNER JOIN schoolinfo s ON j.dwdm = s.xxdm SET j.cxfldm= s.cxfldm,j.xxlbdm=s.xxlbdm,j.lsgxdm=s.lsgxdm,zxxcfxxlb=s.xxlbdm WHERE (zxxcfxxlb<>0 AND zxxcfxxlb=j.xxlbdm) AND (j.cxfldm<>s.cxfldm OR j.xxlbdm<>s.xxlbdm OR j.lsgxdm<>s.lsgxdm);", item);
                            changeCount = SqlHelper.DataBaseHelper.ExecuteNonQuery(dbTransaction, CommandType.Text, strSql, null);
                            if (changeCount > 0)
                            {
                                maxMessage.AppendFormat("update  {1} with schoolinfo property has record:{0}条", changeCount,item);
                            }
                        }
                        //修改jgs
                        changeCount = 0;
                        // Copies schoolinfo.jgs into j_sl_jgs of j1_1 and j2_1. It uses the same
                        // row selection as above: zxxcfxxlb 0 or equal to the row's own xxlbdm.
                        strSql = @"UPDATE j1_1 j INNER JOIN schoolinfo s ON j.dwdm = s.xxdm SET j.j_sl_jgs= s.jgs WHERE ( zxxcfxxlb=0 OR (zxxcfxxlb<>0 AND zxxcfxxlb=j.xxlbdm)) AND (j.j_sl_jgs<>s.jgs);UPDATE j2_1 j INNER JOIN schoolinfo s ON j.dwdm = s.xxdm SET j.j_sl_jgs= s.jgs WHERE ( zxxcfxxlb=0 OR (zxxcfxxlb<>0 AND zxxcfxxlb=j.xxlbdm)) AND (j.j_sl_jgs<>s.jgs);";                         
                        changeCount = SqlHelper.DataBaseHelper.ExecuteNonQuery(dbTransaction, CommandType.Text, strSql, null);
                        if (changeCount > 0)
                        {
                            maxMessage.AppendFormat("update with schoolinfo property jgs has record:{0}条", changeCount);
                        }
                        // Commit happens only after every step has succeeded. The method returns
                        // true only when the commit itself did not throw.
                        dbTransaction.Commit();
                        flag = true;
                    }
                    catch (Exception ex)
                    {
                        // Any failure undoes every step, including the counted deletes. The
                        // summary built so far is still logged below, so after a rollback those
                        // counts describe changes that were not kept.
                        dbTransaction.Rollback();
                        log.Error(ex.Message, ex);
                    }
                }
            }
            if (maxMessage.Length > 0)
            {
                log.Info(maxMessage.ToString());
            }
            return flag;
        }

        /// <summary>
        /// Reads one unit's rows from a table in a named database. It first asks
        /// information_schema.SCHEMATA whether that database exists. If it does not, the method
        /// returns null without running the data query. Otherwise the result table is named after
        /// tableName for callers that look it up by name.
        /// </summary>
        public DataTable SelectTableInfoWhereDWDM(string database, string tableName, string dwdm)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("SELECT * FROM {0}.{1} WHERE DWDM='{2}' ;", database, tableName, EscapeValue(dwdm));
            //判断是否存在当前自动拆分财务的数据库
            DataTable dt1 = SqlHelper.DataBaseHelper.GetDataTable(string.Format("SELECT * FROM information_schema.SCHEMATA WHERE SCHEMA_NAME='{0}'", EscapeValue(database)));
            if (dt1.Rows.Count > 0)
            {
                var dt = SqlHelper.DataBaseHelper.GetDataTable(strSql.ToString());
                dt.TableName = tableName;
                return dt;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Builds one aggregate SELECT per mapping into a single batch. Data cells are summed and
        /// other readable columns take max(). There is no GROUP BY, so each mapping yields a single
        /// total row over all matching units. Every filter is AND-ed, and each filter's values are
        /// OR-ed inside it. Result tables are renamed to the mapping's DataTableName by position.
        /// </summary>
        public DataSet GetJTableByMapping(string[] dqdms, string[] xxdms, short[] xxlbdms, short[] lsgxdms, bool wanzhongleiContains, ModelJTableMapping[] mappings)
        {
            //MySQL中的表名和列名是大小敏感的，ModelJTableMapping里已经都改成全小写了
            string tbPrefix = "j.";
            string aggregate = "sum";
            StringBuilder strSql = new StringBuilder();
            foreach (var item in mappings)
            {
                var items = item.Items;
                StringBuilder columns = new StringBuilder();
                for (int i = 0; i < items.Count; i++)
                {
                    ModelJTableMappingItem mappingItem = items[i];
                    if (mappingItem.IsDataCell)
                    {
                        // Example: a data cell named j_sl_jgs becomes "sum(j.j_sl_jgs) as
                        // j_sl_jgs,". Other columns are skipped when they are Disable or
                        // UIReadOnly.
                        columns.AppendFormat("{2}({1}{0}) as {0},", mappingItem.DataColumnName, tbPrefix, aggregate);
                    }
                    else
                    {
                        if (mappingItem.DataOption != ReadWriteOptions.Disable && mappingItem.DataOption != ReadWriteOptions.UIReadOnly)
                        {
                            columns.AppendFormat("max({1}{0}) as {0},", mappingItem.DataColumnName, tbPrefix);
                        }
                    }
                }
                // Drops the trailing comma. If a mapping produced no columns, the builder is empty
                // and shortening it throws ArgumentOutOfRangeException.
                columns.Length -= 1;
                strSql.Append("select ");
                strSql.Append(columns.ToString());
                strSql.AppendFormat(" from {0} {1} ", item.DataTableName, tbPrefix.Trim('.'));
                // The inner join to jtable_data_state (aliased s here) keeps only units that have
                // a state row.
                strSql.Append(" join jtable_data_state s on j.dwdm=s.dwdm ");
                List<string> condition = new List<string>();
                // Each region code becomes a prefix match. Example: {"11","12"} gives ((j.dqdm
                // like '11%') or (j.dqdm like '12%')). Any "00" in the array drops the region
                // filter entirely.
                if (dqdms != null && dqdms.Length > 0 && dqdms != null && dqdms.Length > 0 && !dqdms.Contains("00"))
                {
                    List<string> tempDqdm = new List<string>();
                    foreach (var dqdm in dqdms)
                    {
                        tempDqdm.Add(string.Format(" ({1}dqdm like '{0}%') ", EscapeValue(dqdm), tbPrefix));
                    }
                    condition.Add(string.Format(" ({0}) ", string.Join(" or ", tempDqdm)));
                }
                if (xxdms != null && xxdms.Length > 0)
                {
                    List<string> tempxxdm = new List<string>();
                    foreach (var xxdm in xxdms)
                    {
                        tempxxdm.Add(string.Format(" ({1}dwdm = '{0}') ", EscapeValue(xxdm), tbPrefix));
                    }
                    condition.Add(string.Format(" ({0}) ", string.Join(" or ", tempxxdm)));
                }
                if (lsgxdms != null && lsgxdms.Length > 0)
                {
                    // The codes are numbers, so they are joined without quotes. Example: {1,2}
                    // gives j.lsgxdm in (1,2).
                    condition.Add(string.Format(" {1}lsgxdm in ({0})", string.Join(",", lsgxdms), tbPrefix));
                }
                if (xxlbdms != null && xxlbdms.Length > 0)
                {
                    List<string> tempList = new List<string>();
                    foreach (var xxlbdm in xxlbdms)
                    {
                        // Codes 411, 413 and 61 can also match sub-rows whose zxxcfxxlb carries
                        // that code when wanzhongleiContains is true. Example: (j.xxlbdm=411 or
                        // j.zxxcfxxlb=411 ). Every other code, including 412, 414 and 415 here,
                        // matches only base rows or own-category rows.
                        switch (xxlbdm)
                        {
                            case 411:
                            case 413:
                            case 61:
                                if (wanzhongleiContains)
                                {
                                    tempList.Add(string.Format(" ({0}xxlbdm={1} or {0}zxxcfxxlb={1} )", tbPrefix, xxlbdm));
                                }
                                else
                                {
                                    tempList.Add(string.Format(" ({0}xxlbdm={1} )", tbPrefix, xxlbdm));
                                }
                                break;
                            default:
                                //中职RB中只有WZZCZ 和 WZWCZ 是有本部和非本部的
                                //初级中学_非本部(DB) 是 初级中学（RB）
                                //高级中学_非本部(DB) 是 高级中学（RB） 
                                //RB的zxxcfxxlb=0 表示本部，非0表示普通中学
                                tempList.Add(string.Format(" ({0}xxlbdm={1} and (zxxcfxxlb=0 or ( zxxcfxxlb>0 and zxxcfxxlb=xxlbdm)) )", tbPrefix, xxlbdm));
                                break;
                        }
                    }
                    condition.Add(string.Format("({0})", string.Join(" or ", tempList)));
                }
                else
                {
                    // With no category filter, rows whose zxxcfxxlb is non-zero and differs from
                    // their xxlbdm are excluded, so a split unit is not counted once per sub-row.
                    condition.Add(" (zxxcfxxlb=0 or ( zxxcfxxlb>0 and zxxcfxxlb=xxlbdm)) ");
                }
                if (condition.Count > 0)
                {
                    strSql.AppendFormat(" where {0}", string.Join(" and ", condition));
                }
                strSql.Append(";");
            }
            var ds = SqlHelper.DataBaseHelper.GetDataSet(strSql.ToString());
            // Result tables line up with mappings because each mapping appended exactly one
            // statement in array order.
            for (int i = 0; i < ds.Tables.Count; i++)
            {
                ds.Tables[i].TableName = mappings[i].DataTableName;
            }
            return ds;
        }

        /// <summary>
        /// Builds an export query for one DBF file from a mapping. Columns are aliased to their DBF
        /// names, and the data table is aliased as dbfTableName. j1 and j2 mappings join schoolinfo
        /// and sort by region, unit and affiliation. All other mappings join regioninfo and sort by
        /// region code. "00" widens the prefix to every region.
        /// </summary>
        public DataTable GetDBFTable(string dqdm, string dbfTableName, ModelJTableMapping mapping)
        {
            if (dqdm == "00")
            {
                dqdm = string.Empty;
            }
            dqdm = EscapeValue(dqdm);
            // Keeps items whose DBFDB does not end in _a to _f, which all DBF files share, plus
            // the items assigned to exactly this dbfTableName. Example: an item with DBFDB "x_b"
            // is included only when dbfTableName is "x_b".
            List<ModelJTableMappingItem> items = mapping.Items.FindAll(e =>
                 (
                 !e.DBFDB.EndsWith("_a") && !e.DBFDB.EndsWith("_b") && !e.DBFDB.EndsWith("_c")
                && !e.DBFDB.EndsWith("_d") && !e.DBFDB.EndsWith("_e") && !e.DBFDB.EndsWith("_f"))
                || e.DBFDB == dbfTableName);
            List<string> columns = new List<string>();
            for (int i = 0; i < items.Count; i++)
            {
                ModelJTableMappingItem item = items[i];
                switch (item.DataOption)
                {
                    case ReadWriteOptions.ReadWrite:
                    case ReadWriteOptions.UNVisiable:
                    case ReadWriteOptions.ReadOnly:
                        if (FenColumnConfigHelper.IsFenColumn(item.DataColumnName, mapping.DataTableName))
                        {
                            // Columns that FenColumnConfigHelper.IsFenColumn reports for this
                            // table are divided by 100.0. Example: a stored 12345 is exported as
                            // 123.45.
                            columns.Add(string.Format(" {2}.{0}/100.0 as {1} ", item.DataColumnName, item.DBFColumn, dbfTableName));
                        }
                        else
                        {
                            columns.Add(string.Format(" {2}.{0} as {1} ", item.DataColumnName, item.DBFColumn, dbfTableName));
                        }
                        break;
                    case ReadWriteOptions.Disable:
                        // Disable items still occupy their DBF column, filled with the constant 0.
                        // Other options, such as UIReadOnly, are left out of the export.
                        columns.Add(string.Format(" 0 as {1} ", item.DataColumnName, item.DBFColumn));
                        break;

                    default:
                        break;
                }
            }
            StringBuilder sqltextBuilder = new StringBuilder();
            if (mapping.Sign.StartsWith("j1") || mapping.Sign.StartsWith("j2"))
            {
                sqltextBuilder.Append("select s.xxmc as dwmc,");
                sqltextBuilder.Append(string.Join(",", columns));
                sqltextBuilder.AppendFormat(" from {0} as {1} join schoolinfo s on {1}.dwdm=s.xxdm where {1}.dqdm like '{2}%' order by s.dqdm asc, s.xxdm asc, s.lsgxdm asc", mapping.DataTableName, dbfTableName, dqdm);
            }
            else
            {
                sqltextBuilder.Append("select s.dqmc as dwmc,");
                sqltextBuilder.Append(string.Join(",", columns));
                sqltextBuilder.AppendFormat(" from {0} as {1} join regioninfo s on {1}.dwdm=s.dqdm where {1}.dqdm like '{2}%' order by s.dqdm asc", mapping.DataTableName, dbfTableName, dqdm);
            }
            string sqltext = sqltextBuilder.ToString();
            return SqlHelper.DataBaseHelper.GetDataTable(sqltext);
        }

        /// <summary>
        /// 导出DBF优化方案之查询时设置net_write_timeout与net_read_timeout
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="dbfTableName"></param>
        /// <param name="mapping"></param>
        /// <param name="dr"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public DataTable GetDBFTableAndReader(string dqdm, string dbfTableName, ModelJTableMapping mapping, out DbDataReader dr, out int count)
        {
            // Builds the same column list and ordering as GetDBFTable, then does three things in
            // order. It sets count from a COUNT(*) query with the same join and filter but no
            // ORDER BY. It opens dr on the full query. It returns a DataTable holding the first 10
            // rows of the same query as a sample.
            if (dqdm == "00")
            {
                dqdm = string.Empty;
            }
            dqdm = EscapeValue(dqdm);
            List<ModelJTableMappingItem> items = mapping.Items.FindAll(e =>
                 (
                 !e.DBFDB.EndsWith("_a") && !e.DBFDB.EndsWith("_b") && !e.DBFDB.EndsWith("_c")
                && !e.DBFDB.EndsWith("_d") && !e.DBFDB.EndsWith("_e") && !e.DBFDB.EndsWith("_f"))
                || e.DBFDB == dbfTableName);
            List<string> columns = new List<string>();
            for (int i = 0; i < items.Count; i++)
            {
                ModelJTableMappingItem item = items[i];
                switch (item.DataOption)
                {
                    case ReadWriteOptions.ReadWrite:
                    case ReadWriteOptions.UNVisiable:
                    case ReadWriteOptions.ReadOnly:
                        if (FenColumnConfigHelper.IsFenColumn(item.DataColumnName, mapping.DataTableName))
                        {
                            columns.Add(string.Format(" {2}.{0}/100.0 as {1} ", item.DataColumnName, item.DBFColumn, dbfTableName));
                        }
                        else
                        {
                            columns.Add(string.Format(" {2}.{0} as {1} ", item.DataColumnName, item.DBFColumn, dbfTableName));
                        }
                        break;
                    case ReadWriteOptions.Disable:
                        columns.Add(string.Format(" 0 as {1} ", item.DataColumnName, item.DBFColumn));
                        break;

                    default:
                        break;
                }
            }
            StringBuilder sqltextBuilder = new StringBuilder();
            string countSqltext;
            if (mapping.Sign.StartsWith("j1") || mapping.Sign.StartsWith("j2"))
            {
                sqltextBuilder.Append("select s.xxmc as dwmc,");
                sqltextBuilder.Append(string.Join(",", columns));
                sqltextBuilder.AppendFormat(" from {0} as {1} join schoolinfo s on {1}.dwdm=s.xxdm where {1}.dqdm like '{2}%' order by s.dqdm asc, s.xxdm asc, s.lsgxdm asc", mapping.DataTableName, dbfTableName, dqdm);

                countSqltext = string.Format("SELECT count(*) from {0} as {1} join schoolinfo s on {1}.dwdm=s.xxdm where {1}.dqdm like '{2}%' ", mapping.DataTableName, dbfTableName, dqdm);
            }
            else
            {
                sqltextBuilder.Append("select s.dqmc as dwmc,");
                sqltextBuilder.Append(string.Join(",", columns));
                sqltextBuilder.AppendFormat(" from {0} as {1} join regioninfo s on {1}.dwdm=s.dqdm where {1}.dqdm like '{2}%' order by s.dqdm asc", mapping.DataTableName, dbfTableName, dqdm);

                countSqltext = string.Format("SELECT count(*)  from {0} as {1} join regioninfo s on {1}.dwdm=s.dqdm where {1}.dqdm like '{2}%' ", mapping.DataTableName, dbfTableName, dqdm);
            }
            count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(countSqltext);
            // Both session timeouts are raised before the select, within the same command text, so
            // a slow read of a large export does not hit the network timeouts.
            string sqlText = "set net_write_timeout=99999; set net_read_timeout=99999;" + sqltextBuilder.ToString();
            // The reader is handed to the caller still open, and reading and closing it is left to
            // the caller. The sample below reuses the same text, SET statements included.
            dr = SqlHelper.DataBaseHelper.ExecuteReader(sqlText);           
            // LIMIT is appended after the ORDER BY, so the sample holds the first ten rows in
            // export order.
            sqlText += " limit 10";
            return SqlHelper.DataBaseHelper.GetDataTable(sqlText);
        }

        /// <summary>
        /// Finds the longest stored value of a column and returns its length in .NET characters.
        /// For dwmc it reads schoolinfo.XXMC, for dqmc it reads regioninfo.dqmc, and otherwise it
        /// reads the given table and column. The row is chosen by MySQL length(), which counts
        /// bytes, while the result counts characters, so multibyte text gives a smaller number than
        /// length() reported.
        /// </summary>
        public int GetColumnLength(string mappingtableName, string mappingcolumnName)
        {
            int length = 0;
            string strSql;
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

            var dt = SqlHelper.DataBaseHelper.GetDataTable(strSql);
            // An empty table gives 0. A SQL NULL arrives as DBNull.Value, which prints as an empty
            // string, so it also gives 0.
            if (dt != null && dt.Rows.Count > 0 && dt.Rows[0][1] != null)
            {
                length = dt.Rows[0][1].ToString().Length;
            }
            return length;
        }

        /// <summary>
        /// 取得财务自动拆分数据
        /// </summary>
        /// <param name="database"></param>
        /// <returns></returns>
        public DataTable GetAutoSplitTable(string database)
        {
            // Returns, for each unit with ZXXCFMode 1 in the named database, every pair of j2_1
            // and j2_3 rows that share dwdm and zxxcfxxlb, sorted by dwdm. A blank database name
            // returns null without querying.
            if (!string.IsNullOrWhiteSpace(database))
            {
                string strSql = string.Format(@"SELECT a.`dwdm`,a.`zxxcfxxlb`,a.`j_sl_nmltxry`,a.`j_sl_ncxss`,a.`j_sl_nmxss`,b.`j_hj_lxf`,b.`j_hj_txf` 
FROM {0}.`j2_1` a,{0}.`j2_3` b,{0}.`jtable_data_state` c 
WHERE a.`dwdm`=b.`dwdm` AND b.`dwdm`=c.`DWDM` AND a.`zxxcfxxlb`=b.`zxxcfxxlb` AND c.`ZXXCFMode`='1' ORDER BY a.`dwdm`",database);
                return SqlHelper.DataBaseHelper.GetDataTable(strSql);
            }
            return null;
        }

        /// <summary>
        /// Lists mapping columns in mapping.Items order, each padded with spaces and joined by
        /// commas, for example " a , b ". With IsContainsReadOnly false only data cells are listed.
        /// With true, ReadWrite, ReadOnly and UNVisiable columns are listed. InsertStrs relies on
        /// this order to line values up by position. An empty result splits into one empty element.
        /// </summary>
        public string SelectColumns(string tableName, ModelJTableMapping mapping, bool IsContainsReadOnly = false)
        {
            var items = mapping.Items;
            List<string> list = new List<string>();
            for (int i = 0; i < items.Count; i++)
            {
                ModelJTableMappingItem mappingItem = items[i];
                if (!IsContainsReadOnly && mappingItem.IsDataCell)
                {
                    list.Add(string.Format(" {0} ", mappingItem.DataColumnName));
                }
                else if (IsContainsReadOnly && (mappingItem.DataOption == ReadWriteOptions.ReadWrite || mappingItem.DataOption == ReadWriteOptions.ReadOnly || mappingItem.DataOption == ReadWriteOptions.UNVisiable))
                {
                    list.Add(string.Format(" {0} ", mappingItem.DataColumnName));
                }
            }
            return string.Join(",", list);
        }

        /// <summary>
        /// 307全日制初中、高中、普通成人-学生数平衡关系
        /// </summary>
        /// <param name="dwdm"></param>
        /// <param name="tableName"></param>
        /// <param name="mapping"></param>
        /// <param name="WanZhong"></param>
        /// <param name="GaojiZhongXue"></param>
        /// <param name="PuTongChuzhong"></param>
        /// <returns></returns>
        public DataTable GetAllColumnsByTableName(string dwdm, string tableName, ModelJTableMapping mapping, string WanZhong, string GaojiZhongXue, string PuTongChuzhong)
        {
            // Self-joins three rows of the same unit whose zxxcfxxlb values are the three codes
            // passed in. For every data cell it returns 1 when a differs from b + c and 0
            // otherwise. The WHERE keeps only units with at least one mismatch. Example: a=100,
            // b=60, c=40 gives 0, while c=30 gives 1 and lists the unit. A blank dwdm checks every
            // unit.
            string strSql = string.Empty;//sql
            string strSql2 = string.Empty;//sql where
            string strSql3 = string.Empty;//返回字段
            //拼接sql
            var array = SelectColumns(tableName, mapping, false).Split(',');
            for (int i = 0; i < array.Length; i++)
            {
                strSql2 += string.Format(" b.{0} + c.{0} != a.{0} ", array[i]);
                strSql3 += string.Format("IF(a.{0}-b.{0}-c.{0}=0,0,1) AS {0}", array[i]);
                if (i != array.Length - 1)
                {
                    strSql2 += "OR  ";
                    strSql3 += " ,";
                }
            }
            strSql =
                string.Format(@"select a.dwdm,{0} from {1} a,{1} b,{1} c WHERE
{2}	a.`dwdm` = b.`dwdm`
AND b.`dwdm` = c.`dwdm`
AND a.`zxxcfxxlb` = '{3}'
AND b.`zxxcfxxlb` = '{4}'
AND c.`zxxcfxxlb` = '{5}'
AND({6})", strSql3, tableName, string.IsNullOrWhiteSpace(dwdm) ? "" : string.Format(" a.dwdm='{0}' AND ", EscapeValue(dwdm)), EscapeValue(WanZhong), EscapeValue(GaojiZhongXue), EscapeValue(PuTongChuzhong), strSql2);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql, null);
        }

        /// <summary>
        /// 307全日制小学-学生数平衡关系
        /// </summary>
        /// <param name="dwdm"></param>
        /// <param name="tableName"></param>
        /// <param name="mapping"></param>
        /// <param name="TwelveYearSystem"></param>
        /// <param name="GaojiZhongXue"></param>
        /// <param name="PuTongChuzhong"></param>
        /// <param name="PuTongXiaoXue"></param>
        /// <returns></returns>
        public DataTable GetAllColumnsByTableName(string dwdm, string tableName, ModelJTableMapping mapping, string TwelveYearSystem, string GaojiZhongXue, string PuTongChuzhong, string PuTongXiaoXue)
        {
            // The four-row version: a must equal b + c + d for every data cell. Example: 120 = 50
            // + 40 + 30 gives 0. Only units with at least one mismatch are returned, and a blank
            // dwdm checks every unit.
            string strSql = string.Empty;//sql
            string strSql2 = string.Empty;//sql where
            string strSql3 = string.Empty;//返回字段
            //拼接sql
            var array = SelectColumns(tableName, mapping, false).Split(',');
            for (int i = 0; i < array.Length; i++)
            {
                strSql2 += string.Format("b.{0} + c.{0} + d.{0}!= a.{0}", array[i]);
                strSql3 += string.Format("IF(a.{0}-b.{0}-c.{0} -d.{0}=0,0,1) AS {0}", array[i]);
                if (i != array.Length - 1)
                {
                    strSql2 += "OR  ";
                    strSql3 += " ,";
                }
            }
            strSql =
                string.Format(@"select a.dwdm,{0} from {1} a,{1} b,{1} c,{1} d WHERE
{2}	a.`dwdm` = b.`dwdm`
AND b.`dwdm` = c.`dwdm`
AND c.`dwdm` = d.`dwdm`
AND a.`zxxcfxxlb` = '{3}'
AND b.`zxxcfxxlb` = '{4}'
AND c.`zxxcfxxlb` = '{5}'
AND d.`zxxcfxxlb` = '{6}'
 AND({7})", strSql3, tableName, string.IsNullOrWhiteSpace(dwdm) ? "" : string.Format(" a.dwdm='{0}' AND ", EscapeValue(dwdm)), EscapeValue(TwelveYearSystem), EscapeValue(GaojiZhongXue), EscapeValue(PuTongChuzhong), EscapeValue(PuTongXiaoXue), strSql2);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql, null);
        }

        /// <summary>
        /// 万中//学生类别(412-411-413-61-415)学生数平衡关系
        /// </summary>
        /// <param name="dwdm"></param>
        /// <param name="tableName"></param>
        /// <param name="mapping"></param>
        /// <returns></returns>
        public DataTable Calculatej2_1WanZhong(string dwdm, string tableName, ModelJTableMapping mapping)
        {
            // Checks one unit's 412 row (a) against its 411 row (b) and its 413 row (c). Data
            // cells at positions 0–6 and 31–49 get the generic check that a equals b + c. Any
            // position from 8 to 29 instead brings in a fixed block: a's total must equal its own
            // gz + cz + xx parts, a's gz part must equal b's total, and a's cz part must equal c's
            // total. Example: 300 = 100 + 150 + 50 with b.j_sl_ncxss 100 gives 0 for both flags.
            // The fixed block is added only when the mapping has more than eight data cells.
            string strSql = string.Empty;//sql
            string strSql2 = string.Empty;//sql where
            string strSql3 = string.Empty;//返回字段
            string strSql2End = string.Empty;
            string strSql3End = string.Empty;
            var array = SelectColumns(tableName, mapping, false).Split(',');
            //拼接sql
            for (int i = 0; i < array.Length; i++)
            {
                if (i < 7)
                {
                    strSql2 += string.Format(" b.{0} + c.{0} != a.{0} ", array[i]);
                    strSql3 += string.Format("IF(a.{0}-b.{0}-c.{0}=0,0,1) AS {0}", array[i]);
                }
                if (i > 7 && i < 30)
                {
                    strSql2End = @"a.j_sl_ncxss != a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx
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
                    strSql3End = @"IF(a.j_sl_ncxss = a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx,0,1) AS j_sl_ncxss,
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
                else if (i > 30 && i < 50)
                {
                    strSql2 += string.Format(" b.{0} + c.{0} != a.{0} ", array[i]);
                    strSql3 += string.Format("IF(a.{0}-b.{0}-c.{0}=0,0,1) AS {0}", array[i]);
                }
                // OR and comma separators are added only after generically checked positions, so
                // the fixed block, when present, follows directly after the last separator.
                if (i != array.Length - 1)
                {
                    if (i < 7 || (i > 30 && i < 50))
                    {
                        strSql2 += "OR  ";
                        strSql3 += " ,";
                    }
                }
            }
            strSql2 += strSql2End;
            strSql3 += strSql3End;
            strSql =
           string.Format(@"select a.dwdm,{0} from {1} a,{1} b,{1} c WHERE
{2} a.dwdm = b.dwdm
AND b.dwdm = c.dwdm
AND a.zxxcfxxlb= '412'
AND b.zxxcfxxlb = '411'
AND c.zxxcfxxlb = '413'
AND({3})", strSql3, tableName, string.IsNullOrWhiteSpace(dwdm) ? "" : string.Format(" a.dwdm='{0}' AND ", EscapeValue(dwdm)), strSql2);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql, null);
        }

        /// <summary>
        /// 九年一贯//学生类别(414-413-61)学生数平衡关系
        /// </summary>
        /// <param name="dwdm"></param>
        /// <param name="tableName"></param>
        /// <param name="mapping"></param>
        /// <returns></returns>
        public DataTable Calculatej2_1NineYearSystem(string dwdm, string tableName, ModelJTableMapping mapping)
        {
            // Checks one unit's 414 row (a) against its 413 row (b) and its 61 row (c). The column
            // layout is the same as the 412 check, but the fixed block compares a's cz part with
            // b's total and a's xx part with c's total. Its flag columns carry the suffix 414, so
            // they do not clash with the generic names. Example: a.j_sl_nccz 80 against
            // b.j_sl_ncxss 80 gives 0.
            string strSql = string.Empty;//sql
            string strSql2 = string.Empty;//sql where
            string strSql3 = string.Empty;//返回字段
            string strSql2End = string.Empty;
            string strSql3End = string.Empty;
            var array = SelectColumns(tableName, mapping, false).Split(',');
            //拼接sql
            for (int i = 0; i < array.Length; i++)
            {
                if (i < 7)
                {
                    strSql2 += string.Format(" b.{0} + c.{0} != a.{0} ", array[i]);
                    strSql3 += string.Format("IF(a.{0}-b.{0}-c.{0}=0,0,1) AS {0}", array[i]);
                }
                if (i > 7 && i < 30)
                {
                    strSql2End = @"a.j_sl_ncxss != a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx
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
                    strSql3End = @"IF(a.j_sl_ncxss = a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx,0,1) AS j_sl_ncxss,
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
                else if (i > 30 && i < 50)
                {
                    strSql2 += string.Format(" b.{0} + c.{0} != a.{0} ", array[i]);
                    strSql3 += string.Format("IF(a.{0}-b.{0}-c.{0}=0,0,1) AS {0}", array[i]);
                }
                if (i != array.Length - 1)
                {
                    if (i < 7 || (i > 30 && i < 50))
                    {
                        strSql2 += "OR  ";
                        strSql3 += " ,";
                    }
                }
            }
            strSql2 += strSql2End;
            strSql3 += strSql3End;
            strSql =
           string.Format(@"select a.dwdm,{0} from {1} a,{1} b,{1} c WHERE
{2} a.dwdm = b.dwdm
AND b.dwdm = c.dwdm
AND a.zxxcfxxlb= '414'
AND b.zxxcfxxlb = '413'
AND c.zxxcfxxlb = '61'
AND({3})", strSql3, tableName, string.IsNullOrWhiteSpace(dwdm) ? "" : string.Format(" a.dwdm='{0}' AND ", EscapeValue(dwdm)), strSql2);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql, null);
        }

        /// <summary>
        /// 12年一贯//学生类别(415-411-413-61)学生数平衡关系
        /// </summary>
        /// <param name="dwdm"></param>
        /// <param name="tableName"></param>
        /// <param name="mapping"></param>
        /// <returns></returns>
        public DataTable Calculatej2_1TwelveYearSystem(string dwdm, string tableName, ModelJTableMapping mapping)
        {
            // Checks one unit's 415 row (a) against its 411, 413 and 61 rows (b, c, d). Generic
            // positions test a = b + c + d. The fixed block tests a's gz, cz and xx parts against
            // b, c and d respectively, with flag columns suffixed 415. Example: parts 100, 90 and
            // 60 must match b, c and d totals of 100, 90 and 60.
            string strSql = string.Empty;//sql
            string strSql2 = string.Empty;//sql where
            string strSql3 = string.Empty;//返回字段

            string strSql2End = string.Empty;
            string strSql3End = string.Empty;

            var array = SelectColumns(tableName, mapping, false).Split(',');
            //拼接sql
            for (int i = 0; i < array.Length; i++)
            {
                if (i < 7)
                {
                    strSql2 += string.Format(" b.{0} + c.{0} + d.{0}!= a.{0} ", array[i]);
                    strSql3 += string.Format("IF(a.{0}-b.{0}-c.{0} -d.{0}=0,0,1) AS {0}", array[i]);
                }
                if (i > 7 && i < 30)
                {
                    strSql2End = @"a.j_sl_ncxss != a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx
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
                    strSql3End = @"IF(a.j_sl_ncxss = a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx,0,1) AS j_sl_ncxss,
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
                else if (i > 30 && i < 50)
                {
                    strSql2 += string.Format(" b.{0} + c.{0} + d.{0}!= a.{0} ", array[i]);
                    strSql3 += string.Format("IF(a.{0}-b.{0}-c.{0} -d.{0}=0,0,1) AS {0}", array[i]);
                }
                if (i != array.Length - 1)
                {
                    if (i < 7 || (i > 30 && i < 50))
                    {
                        strSql2 += "OR  ";
                        strSql3 += " ,";
                    }
                }
            }
            strSql2 += strSql2End;
            strSql3 += strSql3End;
            strSql =
           string.Format(@"select a.dwdm,{0} from {1} a,{1} b,{1} c,{1} d WHERE
{2}	a.`dwdm` = b.`dwdm`
AND b.`dwdm` = c.`dwdm`
AND c.`dwdm` = d.`dwdm`
AND a.`zxxcfxxlb` = '415'
AND b.`zxxcfxxlb` = '411'
AND c.`zxxcfxxlb` = '413'
AND d.`zxxcfxxlb` = '61'
 AND({3})", strSql3, tableName, string.IsNullOrWhiteSpace(dwdm) ? "" : string.Format(" a.dwdm='{0}' AND ", EscapeValue(dwdm)), strSql2);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql, null);
        }

        /// <summary>
        /// 获取总表数据校验正在进行的数据校验
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public bool GetDataState(string dqdm)
        {
            // Counts state rows with State 1, within the region prefix if one is given or
            // everywhere if it is blank. The column is read by the name MySQL gives the unaliased
            // COUNT(*). Convert.ToBoolean turns 0 into false and any other count into true.
            string strSql = string.Format("SELECT COUNT(*) FROM jtable_data_state WHERE State=1{0};", string.IsNullOrWhiteSpace(dqdm) ? "" : " AND DQDM LIKE '" + EscapeValue(dqdm) + "%'");
            return Convert.ToBoolean(SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql, null).Rows[0]["COUNT(*)"]);
        }

        /// <summary>
        /// 修改数据状态
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public int UpdateJtableState(List<string> list)
        {
            StringBuilder strSql = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                // One UPDATE per code, all run as a single batch. Only State is set to 1;
                // DataValid is left as it is. The return value is whatever count ExecuteNonQuery
                // reports for the batch.
                strSql.AppendFormat("UPDATE jtable_data_state SET State=1 WHERE dwdm='{0}';", EscapeValue(list[i]));
            }
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql.ToString());
        }

        /// <summary>
        /// 取得学校
        /// </summary>
        /// <param name="xxdm"></param>
        /// <returns></returns>
        public DataTable GetSchoolToXXDM(string xxdm)
        {
            // The argument is compared with column XXMC, not XXDM, and every matching schoolinfo
            // row is returned.
            string strSql = string.Format("SELECT XXDM,DQDM,LSGXDM,XXLBDM,CXFLDM,XXMC,JGS FROM schoolinfo WHERE XXMC='{0}'", EscapeValue(xxdm));
            return SqlHelper.DataBaseHelper.GetDataTable(strSql);
        }

        /// <summary>
        /// 数据注入
        /// </summary>
        /// <param name="tablenames">十二大类表名称</param>
        /// <param name="lists">单位代码、地区代码、隶属关系代码、学校类别代码、产学分离代码</param>
        public void InsertJSDR(List<string> tablenames, List<string> lists)
        {
            // Creates empty data for one unit. lists holds dwdm, dqdm, lsgxdm, xxlbdm and cxfldm
            // at positions 0 to 4. The state row is replaced by deleting and re-inserting it with
            // State 1 and DataValid 0. Existing data rows are deleted table by table straight
            // away, while the state row and the new inserts are collected into one batch that runs
            // at the end. The two parts do not share a transaction.
            StringBuilder strSql = new StringBuilder();
            //如是中职 则zxxcflb字段为 1
            int ZXXCFMode = 0;
            // 412, 414 and 415 are the same three codes the cf filter selects, and they are the
            // only codes that get several sub-rows below.
            if (lists[3] == "412" || lists[3] == "414" || lists[3] == "415")
            {
                ZXXCFMode = 1;
            }
            else
            {
                ZXXCFMode = 0;
            }
            // DWOption 0 marks the unit as a school row. UpdateTime is the local time formatted
            // yyyy-MM-dd HH:mm:ss, and the other text fields start empty.
            strSql.AppendFormat("delete from jtable_data_state WHERE DWDM='{0}';" +
            "INSERT INTO jtable_data_state " +
                       " (DWDM,DWOption,DQDM,State,DataValid,NullDescription,ZXXCFMode,ZXXCFExtend,TBR,FZR,TEL,UpdateTime,Version) VALUES " +
                       "('{0}', {1}, '{2}', {3}, {4}, '{5}', {6}, '{7}', '{8}', '{9}','{10}','{11}','{12}'); ",
                           EscapeValue(lists[0]), 0, EscapeValue(lists[1]), 1, 0, "", ZXXCFMode, "", "", "", "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "");
            foreach (string item in tablenames)
            {
                #region
                // Existing rows are counted first and deleted only when present, by a statement
                // run immediately rather than added to the batch.
                string sql = string.Format("SELECT COUNT(*) as count FROM {0} WHERE dwdm='{1}';", item, EscapeValue(lists[0]));
                var table = SqlHelper.DataBaseHelper.GetDataTable(sql);
                if (table != null && table.Rows.Count > 0 && Convert.ToInt32(table.Rows[0]["count"]) > 0)
                {
                    string deltesql = string.Format("delete FROM {0} WHERE dwdm='{1}';", item, EscapeValue(lists[0]));
                    SqlHelper.DataBaseHelper.ExecuteNonQuery(deltesql);
                }
                // Gives one inserted row per code, and these code sets match the a/b/c(/d) rows
                // compared by Calculatej2_1WanZhong, Calculatej2_1NineYearSystem and
                // Calculatej2_1TwelveYearSystem. Example: a 415 unit gets four rows per table,
                // with zxxcfxxlb 415, 411, 413 and 61.
                string[] wanzhong = { "412", "411", "413" };    //万中
                string[] zhongzhi = { "414", "413", "61" };     //中职
                string[] jiuyi = { "415", "411", "413", "61" }; //九一
                if (lists[3] == "412")              //万中类型
                {
                    for (int i = 0; i < wanzhong.Length; i++)
                    {
                        var itemtype = wanzhong[i];
                        strSql.Append(InsertStrs(item, itemtype, lists));
                    }
                }
                else if (lists[3] == "414")         //中职类型
                {
                    for (int i = 0; i < zhongzhi.Length; i++)
                    {
                        var itemtype = zhongzhi[i];
                        strSql.Append(InsertStrs(item, itemtype, lists));
                    }
                }
                else if (lists[3] == "415")         //九一类型
                {
                    for (int i = 0; i < jiuyi.Length; i++)
                    {
                        var itemtype = jiuyi[i];
                        strSql.Append(InsertStrs(item, itemtype, lists));

                    }
                }
                else
                {
                    strSql.Append(InsertStrs(item, "0", lists));
                }
                #endregion
            }
            SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql.ToString());
        }

        /// <summary>
        /// 拼接注入sql
        /// </summary>
        /// <param name="item"></param>
        /// <param name="zxxcflb"></param>
        /// <param name="lists"></param>
        /// <returns></returns>
        private string InsertStrs(string item, string zxxcflb, List<string> lists)
        {
            // Builds one INSERT whose values line up by position with the mapping columns listed
            // by SelectColumns(…, true). The mapping is loaded with
            // ReporterConfigratrue.GetMapping for 2017 and the lowercased table name. Positions 0
            // to 13 default to an empty string, and everything after them is 0. The mapping must
            // yield at least 14 columns, because position 13 is written on the first pass.
            StringBuilder strSql = new StringBuilder();
            List<string> strs = new List<string>();
            ModelJTableMapping mapping = ReporterConfigratrue.GetMapping(2017, item.ToLower());
            string colstr = SelectColumns(item, mapping, true);
            string[] str = SelectColumns(item, mapping, true).Split(',');
            string str1 = string.Empty;

            for (int j = 0; j < str.Length; j++)
            {
                if (j <= 13)
                {
                    // Each pass blanks position j and then rewrites the fixed positions, so the
                    // fixed value wins whenever j is one of them. Example: at j=5 the slot is
                    // blanked and then set to the quoted lsgxdm, and that value is added. Position
                    // 3 gets zxxcflb unquoted. The blank is a double-quoted empty string literal.
                    str[j] = " \"\" ";
                    str[0] = string.Format("'{0}'", EscapeValue(lists[0]));
                    str[1] = string.Format("'{0}'", EscapeValue(lists[1]));
                    str[3] = string.Format("{0}", zxxcflb);
                    str[5] = string.Format("'{0}'", EscapeValue(lists[2]));
                    str[6] = string.Format("'{0}'", EscapeValue(lists[3]));
                    str[7] = string.Format("'{0}'", EscapeValue(lists[4]));
                    str[13] = string.Format("'{0}'", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    strs.Add(str[j]);
                }
                else
                {
                    str[j] = "0";
                    strs.Add(str[j]);
                }
            }
            str1 = string.Join(",", strs);
            // Example result: "insert into j1_1( dwdm , dqdm ,…) values('x','y',…,0,0); ". The
            // trailing semicolon lets the caller append several of these into one batch.
            return strSql.AppendFormat("insert into {0}({1}) values({2}); ", item, colstr, str1).ToString();
        }

        /// <summary>
        /// 取出地区内的与lsgx，slb，dwdm相对应的插入dwdm的相对应的xxmc
        /// </summary>
        public DataTable GetAllDWDMBydqdm(string dqdm, string tableName, string[] lsgxdms, string[] xxlbdms, string[] xxdms)
        {
            // Lists a region's units from a data table, with names taken from schoolinfo,
            // lsgxdminfo and xxlbdminfo. The three optional filters are AND-ed, and each one OR-s
            // its values. Each array that is not null is overwritten in place with SQL fragments,
            // so the caller's arrays no longer hold the raw codes afterwards.
            string dwListSql = string.Empty;
            if (xxdms != null)
            {
                for (int i = 0; i < xxdms.Length; i++)
                {
                    xxdms[i] = string.Format(" j.DWDM='{0}' ", EscapeValue(xxdms[i]));
                }
                dwListSql = string.Format(" and ({0}) ", string.Join(" or ", xxdms));
            }
            string dwListSql1 = string.Empty;
            if (xxlbdms != null)
            {
                for (int i = 0; i < xxlbdms.Length; i++)
                {
                    xxlbdms[i] = string.Format(" s.xxlbdm='{0}' ", EscapeValue(xxlbdms[i]));
                }
                dwListSql1 = string.Format(" and ({0}) ", string.Join(" or ", xxlbdms));
            }
            string dwListSql2 = string.Empty;
            if (lsgxdms != null)
            {
                for (int i = 0; i < lsgxdms.Length; i++)
                {
                    lsgxdms[i] = string.Format(" s.lsgxdm='{0}' ", EscapeValue(lsgxdms[i]));
                }
                dwListSql2 = string.Format(" and ({0}) ", string.Join(" or ", lsgxdms));
            }
            // tableName is aliased j, and the escaped dqdm is used as a prefix. A null dqdm prints
            // as empty and matches every region.
            string strSql = string.Format("SELECT j.DQDM,j.DWDM,s.XXMC,s.LSGXDM,s.XXLBDM,j.zxxcfxxlb,l.LSGXMC,x.XXLBMC FROM {1} j JOIN schoolinfo s  ON j.DWDM=s.XXDM JOIN lsgxdminfo l ON j.lsgxdm=l.LSGXDM JOIN xxlbdminfo x ON j.xxlbdm=x.XXLBDM WHERE j.DQDM like '{0}%'", EscapeValue(dqdm), tableName);
            if (!string.IsNullOrEmpty(dwListSql2))
            {
                strSql += dwListSql2;
            }
            if (!string.IsNullOrEmpty(dwListSql))
            {
                strSql += dwListSql;
            }
            if (!string.IsNullOrEmpty(dwListSql1))
            {
                strSql += dwListSql1;
            }
            return SqlHelper.DataBaseHelper.GetDataTable(strSql);
        }

        /// <summary>
        /// For each table, compares a unit's base or own-category row with schoolinfo and returns 0
        /// for equal or 1 for different in the DQDM, JGS, LSGXDM, XXLBDM and CXFLDM columns.
        /// Example: j.lsgxdm 1 against s.LSGXDM 2 gives LSGXDM 1. These are largely the fields that
        /// SyncData copies over. Result tables are renamed by position.
        /// </summary>
        public DataSet GetDifferentSchool(string dwdm, string[] dataTableNames)
        {
            StringBuilder strSql = new StringBuilder();
            foreach (var tableName in dataTableNames)
            {
                strSql.AppendFormat("SELECT IF(j.dqdm=s.DQDM,0,1) AS DQDM,IF(j.j_sl_jgs=s.JGS,0,1) AS JGS,IF(j.lsgxdm=s.LSGXDM,0,1) AS LSGXDM,IF(j.xxlbdm=s.XXLBDM,0,1) AS XXLBDM,IF(j.cxfldm=s.CXFLDM,0,1) AS CXFLDM FROM {0} j,schoolinfo s WHERE j.dwdm=s.XXDM AND j.dwdm='{1}' AND (j.zxxcfxxlb = 0 OR (j.zxxcfxxlb <> 0 AND j.xxlbdm = j.zxxcfxxlb));", tableName, EscapeValue(dwdm));
            }
            var ds = SqlHelper.DataBaseHelper.GetDataSet(strSql.ToString());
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
        /// 获取Dataset 数据源
        /// </summary>
        /// <param name="dqdms"></param>
        /// <param name="xxdms"></param>
        /// <param name="xxlbdms"></param>
        /// <param name="lsgxdms"></param>
        /// <param name="zxxcflb"></param>
        /// <param name="wanzhongleiContains"></param>
        /// <param name="mappings"></param>
        /// <returns></returns>
        public DataSet GetJTableMapping(string[] dqdms, string[] xxdms, short[] xxlbdms, short[] lsgxdms, short zxxcflb, bool wanzhongleiContains, ModelJTableMapping[] mappings)
        {
            // Same filters and batching as GetJTableByMapping, but columns are taken as they are,
            // without sum or max, so every matching data row comes back as its own row. Result
            // tables are renamed by mapping position.
            string tbPrefix = "j.";
            StringBuilder strSql = new StringBuilder();
            foreach (var item in mappings)
            {
                var items = item.Items;
                StringBuilder columns = new StringBuilder();
                for (int i = 0; i < items.Count; i++)
                {
                    ModelJTableMappingItem mappingItem = items[i];
                    if (mappingItem.IsDataCell)
                    {
                        columns.AppendFormat("({1}{0}) as {0},", mappingItem.DataColumnName, tbPrefix);
                    }
                    else
                    {
                        if (mappingItem.DataOption != ReadWriteOptions.Disable && mappingItem.DataOption != ReadWriteOptions.UIReadOnly)
                        {
                            columns.AppendFormat("{1}{0} as {0},", mappingItem.DataColumnName, tbPrefix);
                        }
                    }
                }
                columns.Length -= 1;
                strSql.Append("select ");
                strSql.Append(columns.ToString());
                strSql.AppendFormat(" from {0} {1} ", item.DataTableName, tbPrefix.Trim('.'));
                strSql.Append(" join jtable_data_state s on j.dwdm=s.dwdm ");
                List<string> condition = new List<string>();
                if (dqdms != null && dqdms.Length > 0 && dqdms != null && dqdms.Length > 0 && !dqdms.Contains("00"))
                {
                    List<string> tempDqdm = new List<string>();
                    foreach (var dqdm in dqdms)
                    {
                        tempDqdm.Add(string.Format(" ({1}dqdm like '{0}%') ", EscapeValue(dqdm), tbPrefix));
                    }
                    condition.Add(string.Format(" ({0}) ", string.Join(" or ", tempDqdm)));
                }
                if (xxdms != null && xxdms.Length > 0)
                {
                    List<string> tempxxdm = new List<string>();
                    foreach (var xxdm in xxdms)
                    {
                        tempxxdm.Add(string.Format(" ({1}dwdm = '{0}') ", EscapeValue(xxdm), tbPrefix));
                    }
                    condition.Add(string.Format(" ({0}) ", string.Join(" or ", tempxxdm)));
                }
                if (lsgxdms != null && lsgxdms.Length > 0)
                {
                    condition.Add(string.Format(" {1}lsgxdm in ({0})", string.Join(",", lsgxdms), tbPrefix));
                }
                if (xxlbdms != null && xxlbdms.Length > 0)
                {
                    List<string> tempList = new List<string>();
                    foreach (var xxlbdm in xxlbdms)
                    {
                        switch (xxlbdm)
                        {
                            case 411:
                            case 413:
                            case 61:
                                if (wanzhongleiContains)
                                {
                                    tempList.Add(string.Format(" ({0}xxlbdm={1} or {0}zxxcfxxlb={1} )", tbPrefix, xxlbdm));
                                }
                                else
                                {
                                    tempList.Add(string.Format(" ({0}xxlbdm={1} )", tbPrefix, xxlbdm));
                                }
                                break;
                            case 412:
                            case 414:
                            case 415:
                                // 412, 414 and 415 match on xxlbdm alone, with no zxxcfxxlb limit.
                                // Example: a 412 unit returns its 412, 411 and 413 rows.
                                tempList.Add(string.Format(" ({0}xxlbdm={1} )", tbPrefix, xxlbdm));
                                break;
                            default:
                                //中职RB中只有WZZCZ 和 WZWCZ 是有本部和非本部的
                                //初级中学_非本部(DB) 是 初级中学（RB）
                                //高级中学_非本部(DB) 是 高级中学（RB） 
                                //RB的zxxcfxxlb=0 表示本部，非0表示普通中学
                                tempList.Add(string.Format(" ({0}xxlbdm={1} and (zxxcfxxlb=0 or ( zxxcfxxlb>0 and zxxcfxxlb=xxlbdm)) )", tbPrefix, xxlbdm));
                                break;
                        }
                    }
                    condition.Add(string.Format("({0})", string.Join(" or ", tempList)));
                }
                else
                {
                    // Without a category filter, only base rows and own-category rows are
                    // returned.
                    condition.Add(" (zxxcfxxlb=0 or ( zxxcfxxlb>0 and zxxcfxxlb=xxlbdm)) ");
                }
                if (condition.Count > 0)
                {
                    strSql.AppendFormat(" where {0}", string.Join(" and ", condition));
                }
                strSql.Append(";");//多条SQL查询
            }
            var ds = SqlHelper.DataBaseHelper.GetDataSet(strSql.ToString());
            for (int i = 0; i < ds.Tables.Count; i++)
            {
                ds.Tables[i].TableName = mappings[i].DataTableName;
            }
            return ds;
        }
    }
}
