/*
 * Builds SQL Server query text by string formatting, passes quoted values through EscapeSql, and
 * runs each batch through SqlHelper.DataBaseHelper. Report rows are keyed by unit code dwdm and
 * zxxcfxxlb; a zxxcfxxlb of 0 marks an unsplit row, and a nonzero value marks a combined school's
 * own row or one of its split rows. jtable_data_state holds the state rows of units and is joined
 * to schoolinfo for school units (DWOption 0) or to regioninfo for region units (DWOption 1).
 * Multi-statement batches come back as one DataSet whose tables are renamed by position, so
 * statement order must match the name array. The only shared state is the static logger and the
 * table-name list.
 */
namespace Beldevo.Year_2017_Rep.DataAccess.JTable
{
    using Beldevo.Year_2017_Rep.Common;
    using IxvoLia.JTableLibUnity;
    using IxvoLia.JTableLibUnity.Model;
    using Beldevo.Model.Commen;
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Has no instance fields, so any instance behaves the same; Delete and Add run inside a
    /// caller's transaction, SyncData opens its own, and every other method runs its statements
    /// with no transaction.
    /// </summary>
    public class SqlServerDALJTable : IDALJTable
    {
        /// <summary>
        /// Written to by SyncData alone: errors at Error level and the summary of changed rows at
        /// Info level.
        /// </summary>
        private static ILog log = LogManager.GetLogger(typeof(SqlServerDALJTable));
        /// <summary>
        /// The fourteen j1 and j2 report tables that SyncData walks; the statements it runs on them
        /// name dwdm, gjcf, zxxcfxxlb, reserved, cxfldm, xxlbdm and lsgxdm, so every listed table
        /// must have those columns.
        /// </summary>
        private static string[] j12TableNames = new string[] { "j1_1", "j1_2", "j1_2f1", "j1_2f2", "j1_3", "j1_3f1", "j1_3f2", "j1_4", "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4" };

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted literal, e.g. a'b becomes
        /// a''b. Null comes back as null, which string.Format writes as empty text, so a null code
        /// yields DWDM=''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma-separated list into a quoted list for IN, e.g. "a, 'b'" becomes 'a','b';
        /// items already wrapped in quotes are unwrapped first so they are not quoted twice. An
        /// empty string yields '' and null returns null.
        /// </summary>
        private static string QuoteSqlList(string list)
        {
            if (list == null)
            {
                return null;
            }
            // An unwrapped item has its doubled quotes turned back into single ones, so EscapeSql
            // can double them again without escaping twice, e.g. 'x''y' becomes x'y and then
            // 'x''y'.
            var items = list.Split(',')
                .Select(s => s.Trim())
                .Select(s => s.Length >= 2 && s.StartsWith("'") && s.EndsWith("'") ? s.Substring(1, s.Length - 2).Replace("''", "'") : s);
            return string.Join(",", items.Select(s => "'" + EscapeSql(s) + "'"));
        }

        /// <summary>
        /// All SELECTs go into one batch, so a single call returns one result table per name; dwdm
        /// is escaped, but each table name is written as given and must name a real table.
        /// </summary>
        public DataSet Select(string[] dataTableNames, string dwdm)
        {
            StringBuilder cmdTxt = new StringBuilder();
            foreach (string sheetName in dataTableNames)
            {
                cmdTxt.AppendFormat("SELECT * FROM {0} where DWDM='{1}' ;", sheetName, EscapeSql(dwdm));
            }
            DataSet ds = SqlHelper.DataBaseHelper.GetDataSet(cmdTxt.ToString());
            if ((ds != null) && (ds.Tables.Count > 0))
            {
                for (int i = 0; i < dataTableNames.Length; i++)
                {
                    // Result tables are renamed by position, so dataTableNames must list the
                    // tables in the same order as the appended SELECTs.
                    ds.Tables[i].TableName = dataTableNames[i];
                }
            }
            return ds;
        }

        /// <summary>
        /// Reads every table keyed in ValidateJTablDataRows for all units in the list, with each
        /// result sorted by DWDM so one unit's rows sit together.
        /// </summary>
        public DataSet SelectJTableDataByDwdmlist(string dwdmlist)
        {
            string[] datatablenames =
                CommenTableName.ValidateJTablDataRows.Keys.ToArray();
            StringBuilder cmdTxt = new StringBuilder();
            foreach (string sheetName in datatablenames)
            {
                // The list passes through QuoteSqlList, so codes may be given bare or already
                // quoted.
                cmdTxt.AppendFormat("SELECT * FROM {0} where DWDM in({1}) ORDER BY DWDM;", sheetName, QuoteSqlList(dwdmlist));
            }
            DataSet ds = SqlHelper.DataBaseHelper.GetDataSet(cmdTxt.ToString());
            if ((ds != null) && (ds.Tables.Count > 0))
            {
                for (int i = 0; i < datatablenames.Length; i++)
                {
                    // Names follow the key order of ValidateJTablDataRows, which is the same order
                    // used to build the SELECTs above.
                    ds.Tables[i].TableName = datatablenames[i];
                }
            }
            return ds;
        }

        /// <summary>
        /// Deletes the unit's rows from every listed table in one batch inside the caller's
        /// transaction, so commit or rollback stays with the caller. Returns true when the reported
        /// affected count is above zero; a unit with no rows in any table gives false even though
        /// nothing failed.
        /// </summary>
        public bool Delete(DbTransaction trans, string[] dataTableNames, string dwdm)
        {
            StringBuilder cmdTxt = new StringBuilder();

            foreach (var sheetName in dataTableNames)
            {
                cmdTxt.AppendFormat("delete FROM {0} where DWDM='{1}' ;", sheetName, EscapeSql(dwdm));
            }
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, cmdTxt.ToString(), null) > 0;
        }

        /// <summary>
        /// Inserts each row of each table with its own statement inside the caller's transaction.
        /// Returns false for a DataSet with no tables, and true when every statement affected a
        /// row; tables that hold no rows therefore give true.
        /// </summary>
        public bool Add(DbTransaction trans, DataSet ds)
        {
            // Each statement's outcome is recorded and the loops go on after a false, so later
            // rows are still inserted and the miss shows only in the final result.
            var TM = new List<bool>();
            if (ds.Tables.Count == 0)
            {
                return false;
            }
            for (int i = 0; i < ds.Tables.Count; i++)
            {
                for (int j = 0; j < ds.Tables[i].Rows.Count; j++)
                {
                    // The INSERT text comes from SqlHelper.DataRowToInsertSql, given the row, the
                    // table's name and recordid as its extra column list, so TableName must name
                    // the target table.
                    string cmdtxt = SqlHelper.DataRowToInsertSql(ds.Tables[i].Rows[j], ds.Tables[i].TableName, new string[] { "recordid" });
                    TM.Add(SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, cmdtxt, null) > 0);
                }
            }
            return !TM.Exists(itor => !itor);
        }

        /// <summary>
        /// For one unit, sets calculate1 in j1_2 from the matching j1_3 row and in j2_2 from j2_3;
        /// rows are matched on dwdm and zxxcfxxlb, so each split row takes its own figures.
        /// </summary>
        public void AddCalculate1(string dwdm)
        {
            // calculate1 is the year's income minus total spending, floored at 0; e.g. 500 income
            // and 620 spending give 0, not -120.
            string sql = string.Format(@"UPDATE j1_2 SET calculate1 = case when (j_bnsr_jysr - j_hj_jyzc) <0 then 0 else (j_bnsr_jysr - j_hj_jyzc) end FROM j1_3 WHERE j1_2.dwdm = j1_3.dwdm AND j1_2.zxxcfxxlb = j1_3.zxxcfxxlb AND j1_2.dwdm='{0}';
UPDATE j2_2 SET calculate1 = case when (j_bnsr_jysr - j_hj_jyzc) <0 then 0 else (j_bnsr_jysr - j_hj_jyzc) end FROM j2_3 WHERE j2_2.dwdm = j2_3.dwdm AND j2_2.zxxcfxxlb = j2_3.zxxcfxxlb AND j2_2.dwdm='{0}';"
                , EscapeSql(dwdm));
            // Runs with no transaction, and the affected count is discarded, so a unit with no
            // rows leaves no trace.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, null);
        }
        /// <summary>
        /// Counts units in jtable_data_state whose State is not 3 under a region prefix, for the
        /// unit group named by jtableType. codeDBName locates schoolinfo and regioninfo and
        /// dataDBName the state table; a set name gets a trailing dot, e.g. Data becomes Data. and
        /// the table reads Data.dbo.jtable_data_state, while an empty name leaves
        /// dbo.jtable_data_state in the current database.
        /// </summary>
        public int GetValidTotalCount(string dqdm, string jtableType, string codeDBName = "", string dataDBName = "")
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
            // "00" means the whole area; an empty prefix makes LIKE '%' match every region code.
            if (dqdm == "00")
            {
                dqdm = string.Empty;
            }
            // Escaping comes after the "00" check so the comparison sees the raw code; a null dqdm
            // stays null, formats as empty and so matches every region.
            dqdm = EscapeSql(dqdm);
            switch (jtableType)
            {
                // Unlike the other cases, "all" has no join and tests the state row's own DQDM,
                // counting school and region units alike.
                case "all":
                    sql = string.Format(@"SELECT COUNT(*) FROM {1}dbo.jtable_data_state WHERE State!=3 AND  DQDM LIKE '{0}%' ", dqdm, dataDBName);
                    break;
                // j1 and j2 divide school units by the first character of XXLBDM: a type starting
                // with 1 is j1 and any other is j2, so together they cover every school unit that
                // has a schoolinfo row.
                case "j1":
                    sql = string.Format(@"SELECT COUNT(*) FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.schoolinfo s  ON ds.DWDM=s.XXDM  WHERE  ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM LIKE '1%'",
                         dqdm, dataDBName, codeDBName);
                    break;
                case "j2":
                    sql = string.Format(@"SELECT COUNT(*) FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.schoolinfo s  ON ds.DWDM=s.XXDM  WHERE  ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM NOT LIKE '1%'",
                         dqdm, dataDBName, codeDBName);
                    break;
                // j3, j4 and j5 differ only in the levelNum they accept: 2, 1 and 0.
                case "j3":
                    sql = string.Format(@"SELECT count(*) FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE  ds.DWOption=1 AND ds.State<>3 AND r.DQDM LIKE '{0}%' AND r.levelNum=2 AND LEN(r.DQDM)<=6",
                        dqdm, dataDBName, codeDBName);
                    break;
                case "j4":
                    sql = string.Format(@"SELECT count(*) FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3  AND r.DQDM LIKE '{0}%' AND r.levelNum=1 AND LEN(r.DQDM)<=6",
                        dqdm, dataDBName, codeDBName);
                    break;
                case "j5":
                    sql = string.Format(@"SELECT count(*) FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=0 AND LEN(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "jb":
                    // Region units here are level-2 codes longer than six characters, or level -1
                    // records; j3 to j5 take only codes of six characters or fewer.
                    sql = string.Format(@"SELECT count(*) FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3  AND r.DQDM LIKE '{0}%' AND ((r.levelNum=2 AND LEN(r.DQDM)>6) OR r.levelNum=-1)", dqdm, dataDBName, codeDBName);
                    break;
                case "cf":
                    // Only combined schools of types 415, 414 and 412 count as cf units.
                    sql = string.Format("SELECT COUNT(*) FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.schoolinfo s  ON ds.DWDM=s.XXDM  WHERE  ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND  s.XXLBDM IN (415,414,412)", dqdm, dataDBName, codeDBName);
                    break;
                default:
                    break;
            }
            // An unknown jtableType leaves sql empty and the scalar call gets an empty command.
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
        }

        /// <summary>
        /// Lists the units of one jtableType, using the same filters as GetValidTotalCount for
        /// every type except "all", so a page count from that method matches these rows. School and
        /// region rows share one column shape, with region rows filling the school-only columns
        /// with 0 or an empty string. The num column from ROW_NUMBER is the paging key.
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
            string sql = string.Empty;
            if (dqdm == "00")
            {
                dqdm = string.Empty;
            }
            dqdm = EscapeSql(dqdm);
            switch (jtableType)
            {
                // For "all", school and region units are stacked with UNION ALL and numbered
                // together by DQDM; each half filters on its joined table's DQDM rather than on
                // the state row's, and each requires a matching schoolinfo or regioninfo row.
                case "all":
                    sql =
                        string.Format(@" SELECT ROW_NUMBER() OVER(ORDER BY TEMP.DQDM) AS num,* FROM (
SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.JGS,s.LSGXDM,s.XXLBDM,s.CXFLDM, s.PHX,s.MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%'
UNION ALL
SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS LSGXDM,0 AS JGS,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX ,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND r.DQDM LIKE '{0}%'
) AS TEMP
", dqdm, dataDBName, codeDBName);
                    break;
                // Each single-type case numbers rows by the state row's dqdm and then dwdm.
                case "j1":
                    sql = String.Format(@"SELECT ROW_NUMBER() OVER(ORDER BY ds.dqdm,ds.dwdm) AS num,ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.JGS,s.LSGXDM,s.XXLBDM,s.CXFLDM, s.PHX,s.MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM LIKE '1%'",
                       dqdm, dataDBName, codeDBName);
                    break;
                case "j2":
                    sql = String.Format(@"SELECT ROW_NUMBER() OVER(ORDER BY ds.dqdm,ds.dwdm) AS num,ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.JGS,s.LSGXDM,s.XXLBDM,s.CXFLDM, s.PHX,s.MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM NOT LIKE '1%'",
                       dqdm, dataDBName, codeDBName);
                    break;
                case "j3":
                    sql =
                        string.Format(@"SELECT ROW_NUMBER() OVER(ORDER BY ds.dqdm,ds.dwdm) AS num,ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS JGS,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=2 AND LEN(r.DQDM)<=6",
                        dqdm, dataDBName, codeDBName);
                    break;
                case "j4":
                    sql =
                        string.Format(@"SELECT ROW_NUMBER() OVER(ORDER BY ds.dqdm,ds.dwdm) AS num,ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS JGS,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=1 AND LEN(r.DQDM)<=6", dqdm,
                            dataDBName, codeDBName);
                    break;
                case "j5":
                    sql =
                        string.Format(@"SELECT ROW_NUMBER() OVER(ORDER BY ds.dqdm,ds.dwdm) AS num,ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS JGS,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=0 AND LEN(r.DQDM)<=6", dqdm,
                            dataDBName, codeDBName);
                    break;
                case "jb":
                    sql =
                        string.Format(@"SELECT ROW_NUMBER() OVER(ORDER BY ds.dqdm,ds.dwdm) AS num,ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS JGS,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND ((r.levelNum=2 AND LEN(r.DQDM)>6) OR r.levelNum=-1)", dqdm, dataDBName, codeDBName);
                    break;
                case "cf":
                    sql =
                        string.Format(@"SELECT ROW_NUMBER() OVER(ORDER BY ds.dqdm,ds.dwdm) AS num,ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.JGS,s.LSGXDM,s.XXLBDM,s.CXFLDM, s.PHX,s.MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}dbo.jtable_data_state ds JOIN {2}dbo.schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM IN (415,414,412)", dqdm,
                            dataDBName, codeDBName);
                    break;
                default:
                    break;
            }
            if (pagePize > 0)
            {
                // index is zero-based: index 20 with pagePize 10 keeps num 21 to 30. A pagePize of
                // 0 or less returns every row without paging.
                sql = string.Format(@"with dt as ({0}) SELECT * FROM dt WHERE dt.num>={1} AND dt.num<{2}  ORDER BY DWDM", sql, index + 1, index + 1 + pagePize);
            }
            // Inside a page, rows are re-sorted by DWDM rather than by num; the unpaged form has
            // no outer ORDER BY.
            return SqlHelper.DataBaseHelper.GetDataTable(sql);
        }

        /// <summary>
        /// Fetches one unit by code, as a school row, a region row or both if the code is found in
        /// both tables, in the same column shape as the paged overload but without num. Region
        /// units match only at levelNum 2 or lower with codes of at most six characters, so longer
        /// region codes return nothing here.
        /// </summary>
        public DataTable GetValidDW(string dwdm, string codeDBName = "", string dataDBName = "")
        {
            // This overload wants a prefix ending in ".dbo.", unlike the other that appends only
            // "."; a name already ending in ".dbo." is kept as is.
            if (!string.IsNullOrEmpty(codeDBName) && !codeDBName.EndsWith(".dbo."))
            {
                codeDBName += ".dbo.";
            }
            if (!string.IsNullOrEmpty(dataDBName) && !dataDBName.EndsWith(".dbo."))
            {
                dataDBName += ".dbo.";
            }
            StringBuilder cmdTxt = new StringBuilder();
            cmdTxt.AppendFormat(
                "SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.JGS,s.LSGXDM,s.XXLBDM,s.CXFLDM, s.PHX,s.MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND ds.DWDM= '{0}' ",
                EscapeSql(dwdm), dataDBName, codeDBName);
            // UNION ALL keeps both halves; a code that is neither a school nor such a region unit
            // gives an empty table.
            cmdTxt.Append(" UNION ALL ");
            cmdTxt.AppendFormat(
                "SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS JGS,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM, '' AS PHX, '' AS MZXX,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  ds.DWDM = '{0}' AND r.levelNum<=2 AND LEN(r.DQDM)<=6 ",
                EscapeSql(dwdm), dataDBName, codeDBName);

            return SqlHelper.DataBaseHelper.GetDataTable(cmdTxt.ToString());
        }

        /// <summary>
        /// Runs the caller's SQL text unchanged and returns the resulting table; no escaping is
        /// applied here.
        /// </summary>
        public DataTable SelectTableInfo(string strSql)
        {
            DataTable dtTableInfo = new DataTable();
            dtTableInfo = SqlHelper.DataBaseHelper.GetDataTable(strSql);
            return dtTableInfo;
        }

        /// <summary>
        /// Cleans report data and realigns it with schoolinfo in a fixed order: orphan rows are
        /// removed against schoolinfo, then against the cleaned state table; next, state rows with
        /// duplicated rows or zero student totals are reset; last, the school fields in the j
        /// tables are copied from schoolinfo. Each step reads what the earlier ones left, so
        /// reordering them changes what later steps delete. Returns true only after the commit.
        /// </summary>
        public bool SyncData()
        {
            StringBuilder sb = new StringBuilder();
            bool flag = false;
            int n = 0;
            // All cleanup steps share one transaction, so either every delete and update is kept
            // or, on any error, all are rolled back and false is returned.
            using (var conn = ConnectionManager.Instance.Pop())
            {
                // The connection from Pop may arrive closed, so it is opened before the
                // transaction starts; the using block disposes of it at the end.
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                // Every statement below passes trans, so each one runs inside this transaction.
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        //删除数据填写状态表中多余数据
                        string cmdTxt =
                            "delete FROM jtable_data_state WHERE dwoption=0 and dwdm<>dqdm AND dwdm NOT IN(SELECT xxdm FROM schoolinfo)";
                        // dwoption=0 limits the delete to school units, and dwdm<>dqdm spares
                        // state rows whose unit code equals their region code.
                        n = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, cmdTxt, null);
                        if (n > 0)
                        {
                            sb.AppendFormat("delete data state has but schoolinfo don't has:{0}条", n);
                        }
                        n = 0;
                        // validtip is cleaned the same way but with no DWOption test, so any of
                        // its rows whose dwdm differs from its dqdm and names no school is
                        // removed.
                        cmdTxt = "DELETE FROM validtip WHERE dwdm<>dqdm AND dwdm NOT IN(SELECT xxdm FROM schoolinfo);";
                        n = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, cmdTxt, null);
                        if (n > 0)
                        {
                            sb.AppendFormat("delete validtip has but schoolinfo don't has:{0}条", n);
                        }
                        // Report rows of schools no longer in schoolinfo are deleted from each
                        // j1/j2 table.
                        foreach (var tablename in j12TableNames)
                        {
                            n = 0;
                            cmdTxt = string.Format("DELETE FROM {0} WHERE dwdm NOT IN (SELECT xxdm FROM schoolinfo)",
                                tablename);
                            n = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, cmdTxt, null);
                            if (n > 0)
                            {
                                sb.AppendFormat("delete {1} has but schoolinfo don't has:{0}条", n, tablename);
                            }
                        }
                        n = 0;

                        // This runs after the state table has been cleaned, so validtip keeps only
                        // schools that still have a live state row (State<>3).
                        cmdTxt =
                          "DELETE FROM validtip WHERE dwdm<>dqdm AND dwdm NOT IN(SELECT dwdm FROM jtable_data_state WHERE dwoption=0 and dwdm<>dqdm and State<>3);";
                        n = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, cmdTxt, null);
                        if (n > 0)
                        {
                            sb.AppendFormat("delete validtip has but data state don't has:{0}条", n);
                        }
                        foreach (var tablename in j12TableNames)
                        {
                            n = 0;
                            // Report rows are dropped for schools whose state row is gone or has
                            // State 3.
                            cmdTxt =
                                string.Format(
                                    "DELETE FROM {0} WHERE dwdm NOT IN (SELECT dwdm FROM jtable_data_state WHERE dwoption=0 and dwdm<>dqdm and State<>3)",
                                    tablename);
                            n = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, cmdTxt, null);
                            if (n > 0)
                            {
                                sb.AppendFormat("delete {1} has but data state don't has:{0}条", n, tablename);
                            }
                        }

                        foreach (var tablename in j12TableNames)
                        {
                            n = 0;
                            // Any duplicate of dwdm, gjcf, zxxcfxxlb and reserved in a table sets
                            // that school back to State 1 with DataValid 0.
                            cmdTxt =
                                string.Format(
                                    "UPDATE jtable_data_state SET State=1,DataValid=0 WHERE EXISTS ( SELECT DWDM FROM  {0} j WHERE j.DWDM= jtable_data_state.DWDM GROUP BY dwdm,gjcf,zxxcfxxlb,reserved  HAVING COUNT(*)>1 )",
                                    tablename);
                            // n counts the state rows reset for this table, so a unit duplicated
                            // in several tables is counted once per table.
                            n = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, cmdTxt, null);
                            if (n > 0)
                            {
                                sb.AppendFormat("update jtable_data_state where  {1} has repeat record:{0}条", n, tablename);
                            }
                        }
                        n = 0;
                        // Resets split-mode units (ZXXCFMode 1) to State 1 with DataValid 0 when
                        // their j2_1 own row of type 415, 414 or 412 has j_sl_ncxss + j_sl_nmxss
                        // equal to 0.
                        cmdTxt =
                            "UPDATE jd SET State=1,DataValid=0 from  jtable_data_state jd  WHERE EXISTS(SELECT dwdm FROM j2_1 WHERE xxlbdm IN (415,414,412) AND xxlbdm=zxxcfxxlb AND j_sl_ncxss+j_sl_nmxss=0 AND dwdm=jd.dwdm) AND  ZXXCFMode=1 ;";
                        n = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, cmdTxt, null);
                        if (n > 0)
                        {
                            sb.AppendFormat("update jtable_data_state where j_sl_ncxss+j_sl_nmxss=0 has:{0}条", n);
                        }
                        foreach (var tablename in j12TableNames)
                        {
                            n = 0;
                            // The first statement copies cxfldm, xxlbdm and lsgxdm onto unsplit
                            // rows; the second does the same on a split school's own row and also
                            // sets zxxcfxxlb to the new xxlbdm, so the row still counts as the own
                            // row after a type change. Other split rows keep their values, and
                            // only rows that differ are touched, so n counts real changes.
                            cmdTxt = string.Format(
"UPDATE j SET j.cxfldm= s.cxfldm,j.xxlbdm=s.xxlbdm,j.lsgxdm=s.lsgxdm from {0} j INNER JOIN schoolinfo s ON j.dwdm = s.xxdm  WHERE zxxcfxxlb=0 AND (j.cxfldm<>s.cxfldm OR j.xxlbdm<>s.xxlbdm OR j.lsgxdm<>s.lsgxdm);" +
"UPDATE  j SET j.cxfldm= s.cxfldm,j.xxlbdm=s.xxlbdm,j.lsgxdm=s.lsgxdm,zxxcfxxlb=s.xxlbdm from {0} j INNER JOIN schoolinfo s ON j.dwdm = s.xxdm WHERE (zxxcfxxlb<>0 AND zxxcfxxlb=j.xxlbdm) AND (j.cxfldm<>s.cxfldm OR j.xxlbdm<>s.xxlbdm OR j.lsgxdm<>s.lsgxdm);"
                                      , tablename);
                            n = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, cmdTxt, null);
                            if (n > 0)
                            {
                                sb.AppendFormat("update  {1} with schoolinfo property has record:{0}条", n, tablename);
                            }
                        }
                        n = 0;
                        // Copies schoolinfo.jgs into j_sl_jgs on the unsplit and own rows of j1_1
                        // and j2_1, touching only rows whose value differs.
                        cmdTxt =
                            "UPDATE  j  SET j.j_sl_jgs= s.jgs from j1_1 j INNER JOIN schoolinfo s ON j.dwdm = s.xxdm WHERE ( zxxcfxxlb=0 OR (zxxcfxxlb<>0 AND zxxcfxxlb=j.xxlbdm)) AND (j.j_sl_jgs<>s.jgs);UPDATE  j  SET j.j_sl_jgs= s.jgs from j2_1 j INNER JOIN schoolinfo s ON j.dwdm = s.xxdm WHERE ( zxxcfxxlb=0 OR (zxxcfxxlb<>0 AND zxxcfxxlb=j.xxlbdm)) AND (j.j_sl_jgs<>s.jgs);";
                        n = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, cmdTxt, null);
                        if (n > 0)
                        {
                            sb.AppendFormat("update with schoolinfo property jgs has record:{0}条", n);
                        }
                        // The commit comes only after every step has succeeded, and flag becomes
                        // true only here.
                        trans.Commit();
                        flag = true;
                    }
                    catch (Exception e)
                    {
                        // Any exception rolls back every step so far and leaves flag false; the
                        // error goes to the log, not to the caller.
                        trans.Rollback();
                        log.Error(e.Message, e);
                    }
                }
            }
            // The log lines count rows changed even when the transaction was later rolled back.
            if (sb.Length > 0)
            {
                log.Info(sb.ToString());
            }

            return flag;
        }

        /// <summary>
        /// Reads one unit's rows from tableName in the named database; both names go into the text
        /// as given, and only dwdm is escaped.
        /// </summary>
        public DataTable SelectTableInfoWhereDWDM(string database, string tableName, string dwdm)
        {
            StringBuilder cmdTxt = new StringBuilder();

            // db_id guards against a missing database; if it is null nothing is returned.
            cmdTxt.AppendFormat("if db_id('{0}') is not null SELECT * FROM {0}.dbo.{1} WHERE DWDM='{2}';", database,
                tableName, EscapeSql(dwdm));

            var dt= SqlHelper.DataBaseHelper.GetDataTable(cmdTxt.ToString());
            // The table is named after tableName so that callers can match it against report table
            // names.
            dt.TableName = tableName;
            return dt;
        }

        /// <summary>
        /// Returns one row per mapping, with each data cell summed across every unit that passes
        /// the filters. Filters of different kinds are joined with AND and codes within one kind
        /// with OR. The inner join to jtable_data_state keeps only report rows whose unit has a
        /// state row.
        /// </summary>
        public DataSet GetJTableByMapping(string[] dqdms, string[] xxdms, short[] xxlbdms, short[] lsgxdms,
            bool wanzhongleiContains,
            ModelJTableMapping[] mappings)
        {
            // The alias "j" is used both as the column prefix and, with the dot trimmed, as the
            // table alias; the join and filters hard-code "j." too.
            string prefix = "j.";
            string sumFunc = "sum";
            StringBuilder cmdTxt = new StringBuilder();
            // One SELECT per mapping goes into a single batch, so the result tables follow the
            // order of mappings.
            foreach (ModelJTableMapping mapping in mappings)
            {
                {
                    //1.根据报表数据生成表头
                    List<ModelJTableMappingItem> items = mapping.Items;
                    StringBuilder selectColumns = new StringBuilder();
                    for (int i = 0; i < items.Count; i++)
                    {
                        ModelJTableMappingItem item = items[i];
                        if (item.IsDataCell)
                        {
                            // Data cells are summed across all matching units; the other writable
                            // columns take max, so one value per column comes back.
                            selectColumns.AppendFormat("{1}({2}{0}) as {0},", item.DataColumnName, sumFunc, prefix);
                        }
                        else
                        {
                            // Disabled and UI-read-only items are left out of the select list
                            // altogether.
                            if (item.DataOption != ReadWriteOptions.Disable
                                && item.DataOption != ReadWriteOptions.UIReadOnly)
                            {
                                selectColumns.AppendFormat("max({1}{0}) as {0},", item.DataColumnName, prefix);
                            }
                        }
                    }
                    // Drops the trailing comma; if no item yields a column, Length is already 0
                    // and this throws, so every mapping needs at least one selected column.
                    selectColumns.Length -= 1;

                    //2.查询表的数据
                    #region

                    cmdTxt.Append("select ");
                    cmdTxt.Append(selectColumns.ToString());
                    // Trimming the dot from the prefix gives the bare alias j.
                    cmdTxt.AppendFormat(" from {0} {1} ", mapping.DataTableName, prefix.Trim('.'));
                    cmdTxt.Append(" join jtable_data_state s on j.dwdm=s.dwdm ");

                    List<string> whereFilters = new List<string>();
                    // Code "00" means the whole area, so no region filter is added; otherwise each
                    // code matches by prefix, e.g. "11" matches "1101" and "110102".
                    if ((dqdms != null && dqdms.Length > 0) && (dqdms != null && dqdms.Length > 0) && (!dqdms.Contains("00")))
                    {
                        List<string> dqdmsWheres = new List<string>();
                        foreach (var dqdm in dqdms)
                        {
                            dqdmsWheres.Add(string.Format(" (j.dqdm like '{0}%') ", EscapeSql(dqdm)));
                        }
                        whereFilters.Add(string.Format(" ({0}) ", string.Join(" or ", dqdmsWheres)));
                    }
                    if (xxdms != null && xxdms.Length > 0)
                    {
                        List<string> xxdmsWheres = new List<string>();
                        foreach (var xxdm in xxdms)
                        {
                            xxdmsWheres.Add(string.Format(" (j.dwdm = '{0}') ", EscapeSql(xxdm)));
                        }
                        whereFilters.Add(string.Format(" ({0}) ", string.Join(" or ", xxdmsWheres)));
                    }
                    if (lsgxdms != null && lsgxdms.Length > 0)
                    {
                        // The lsgxdms values are shorts and are joined unquoted, e.g. {1, 3} gives
                        // j.lsgxdm in (1,3).
                        whereFilters.Add(string.Format(" j.lsgxdm in ({0})", string.Join(",", lsgxdms)));
                    }
                    if (xxlbdms != null && xxlbdms.Length > 0)
                    {
                        var list = new List<string>();
                        foreach (var xxlbdm in xxlbdms)
                        {
                            // For 411, 413 and 61, the wanzhongleiContains flag also pulls in
                            // split rows of a combined school whose zxxcfxxlb equals that type.
                            if (xxlbdm == 411 || xxlbdm == 413 || xxlbdm == 61)
                            {
                                if (wanzhongleiContains)
                                {
                                    list.Add(string.Format(" (j.xxlbdm={0} or j.zxxcfxxlb={0} )", xxlbdm));
                                }
                                else
                                {
                                    list.Add(string.Format(" (j.xxlbdm={0} )", xxlbdm));
                                }
                            }
                            else
                            {
                                // Other types keep only a school's own row: either not split
                                // (zxxcfxxlb=0) or the split row whose zxxcfxxlb equals its own
                                // xxlbdm, so sums are not counted twice.
                                list.Add(string.Format(" (j.xxlbdm={0} and (zxxcfxxlb=0 or ( zxxcfxxlb>0 and zxxcfxxlb=xxlbdm)) )", xxlbdm));
                            }
                        }
                        // All type conditions form one OR group, so a row matching any listed type
                        // passes.
                        whereFilters.Add(string.Format("({0})", string.Join(" or ", list)));
                    }
                    else
                    {
                        // With no school type filter, only own rows are kept, the same rule as
                        // above, so split subtotal rows are never added into the sums.
                        whereFilters.Add(" (zxxcfxxlb=0 or ( zxxcfxxlb>0 and zxxcfxxlb=xxlbdm)) ");
                    }

                    if (whereFilters.Count > 0)
                    {
                        // A where clause is always present here, because the type branch above
                        // adds a filter whether or not any types were given.
                        cmdTxt.AppendFormat(" where {0}", string.Join(" and ", whereFilters));
                    }
                    cmdTxt.Append(";");
                    #endregion
                    
                }
            }
            // With no GROUP BY every column is an aggregate, so each result table holds a single
            // row, with NULL sums when no row matches.
            DataSet ds = SqlHelper.DataBaseHelper.GetDataSet(cmdTxt.ToString());
            //3.重命名每个数据集表的名称
            for (int i = 0; i < ds.Tables.Count; i++)
            {
                ds.Tables[i].TableName = mappings[i].DataTableName;
            }

            return ds;
        }

        /// <summary>
        /// Builds the export query for one DBF table of a mapping: columns are renamed to their DBF
        /// names, fen columns are scaled, and the rows of every unit under the region prefix come
        /// back with the unit's name first as dwmc. It is not part of IDALJTable, and
        /// GetDBFTableAndReader repeats its query building.
        /// </summary>
        public DataTable GetDBFTable(string dqdm, string dbfTableName, ModelJTableMapping mapping)
        {
            if (dqdm == "00")
            {
                dqdm = string.Empty;
            }
            dqdm = EscapeSql(dqdm);

           // Items whose DBFDB ends in _a to _f belong to one split DBF table and are kept only
           // when DBFDB equals dbfTableName; all other items are always kept.
           var  items = mapping.Items.FindAll(e => !e.DBFDB.EndsWith("_a") && !e.DBFDB.EndsWith("_b") && !e.DBFDB.EndsWith("_c") && !e.DBFDB.EndsWith("_d") && !e.DBFDB.EndsWith("_e") && !e.DBFDB.EndsWith("_f") || e.DBFDB == dbfTableName);

            //1.根据报表数据生成表头
            var selectColumns = new List<string>();
            for (int i = 0; i < items.Count; i++)
            {
                ModelJTableMappingItem item = items[i];
                // ReadWrite, UNVisiable and ReadOnly items export their stored value, Disable
                // items export a constant 0, and items with any other option are dropped.
                switch (item.DataOption)
                {
                    case ReadWriteOptions.ReadWrite:
                    case ReadWriteOptions.UNVisiable:
                    case ReadWriteOptions.ReadOnly:
                        if (FenColumnConfigHelper.IsFenColumn(item.DataColumnName, mapping.DataTableName))
                        {
                            // Fen columns are stored in hundredths and shown in whole units, e.g.
                            // 12345 becomes 123.45.
                            selectColumns.Add(string.Format(" {2}.{0}/100.0 as {1} ", item.DataColumnName,
                                item.DBFColumn, dbfTableName));
                        }
                        else if (item.DBFColumn != "tbr" && item.DBFColumn != "fzr" &&
                                 item.DBFColumn != "lxfs" && item.DBFColumn != "tbrq")
                        {
                            // Reached for every non-fen item except tbr, fzr, lxfs and tbrq, which
                            // get no column at all rather than a 0.
                            selectColumns.Add(string.Format(" {2}.{0} as {1} ", item.DataColumnName, item.DBFColumn,
                                dbfTableName));
                        }
                        continue;
                    // Only Disable reaches the constant 0 column below: break leaves the switch
                    // and falls through to that line, while each continue moves on to the next
                    // item.
                    case ReadWriteOptions.Disable:
                        break;
                    default:
                        continue;
                }
                // Read-only items are exported as constant 0 under their DBF column name.
                selectColumns.Add(string.Format(" 0 as {1} ", item.DataColumnName, item.DBFColumn));
            }

            #region

            StringBuilder cmdTxt = new StringBuilder();

            // j1 and j2 mappings are school tables and join schoolinfo; every other sign joins
            // regioninfo.
            if (mapping.Sign.StartsWith("j1") || mapping.Sign.StartsWith("j2"))
            {
                // School mappings take the unit name from schoolinfo.xxmc and sort by region,
                // school code and lsgxdm; the DBF table name doubles as the data table's alias, so
                // every column reference built above uses it.
                cmdTxt.Append("select s.xxmc as dwmc,");
                cmdTxt.Append(string.Join(",", selectColumns));
                cmdTxt.AppendFormat(@" from {0} as {1} join schoolinfo s on {1}.dwdm=s.xxdm where {1}.dqdm like '{2}%' order by s.dqdm asc, s.xxdm asc, s.lsgxdm asc"
                    , mapping.DataTableName, dbfTableName, dqdm);
            }
            else
            {
                // Region mappings take the unit name from regioninfo.dqmc and sort by region code.
                cmdTxt.Append("select s.dqmc as dwmc,");
                cmdTxt.Append(string.Join(",", selectColumns));
                cmdTxt.AppendFormat(@" from {0} as {1} join regioninfo s on {1}.dwdm=s.dqdm where {1}.dqdm like '{2}%' order by s.dqdm asc"
                    , mapping.DataTableName, dbfTableName, dqdm);
            }
            #endregion

            string sql = cmdTxt.ToString();
            return SqlHelper.DataBaseHelper.GetDataTable(sql);
        }

        /// <summary>
        /// Runs three queries built from the same columns and filters as GetDBFTable: a count, a
        /// TOP 10 table for preview and the full query opened as a reader. The count and the reader
        /// reach the caller through the out parameters, and the preview is the return value.
        /// </summary>
        public DataTable GetDBFTableAndReader(string dqdm, string dbfTableName, ModelJTableMapping mapping, out DbDataReader dr,
            out int count)
        {
            if (dqdm == "00")
            {
                dqdm = string.Empty;
            }
            dqdm = EscapeSql(dqdm);

            var items = mapping.Items.FindAll(e => !e.DBFDB.EndsWith("_a") && !e.DBFDB.EndsWith("_b") && !e.DBFDB.EndsWith("_c") && !e.DBFDB.EndsWith("_d") && !e.DBFDB.EndsWith("_e") && !e.DBFDB.EndsWith("_f") || e.DBFDB == dbfTableName);

            //1.根据报表数据生成表头
            var selectColumns = new List<string>();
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
                            selectColumns.Add(string.Format(" {2}.{0}/100.0 as {1} ", item.DataColumnName,
                                item.DBFColumn, dbfTableName));
                        }
                        else if (item.DBFColumn != "tbr" && item.DBFColumn != "fzr" &&
                                 item.DBFColumn != "lxfs" && item.DBFColumn != "tbrq")
                        {
                            selectColumns.Add(string.Format(" {2}.{0} as {1} ", item.DataColumnName, item.DBFColumn,
                                dbfTableName));
                        }
                        continue;
                    case ReadWriteOptions.Disable:
                        break;
                    default:
                        continue;
                }
                selectColumns.Add(string.Format(" 0 as {1} ", item.DataColumnName, item.DBFColumn));
            }

            #region

            StringBuilder cmdTxt = new StringBuilder();
            string countSql;
            if (mapping.Sign.StartsWith("j1") || mapping.Sign.StartsWith("j2"))
            {
                cmdTxt.Append("select s.xxmc as dwmc,");
                cmdTxt.Append(string.Join(",", selectColumns));
                cmdTxt.AppendFormat(
                    @" from {0} as {1} join schoolinfo s on {1}.dwdm=s.xxdm where {1}.dqdm like '{2}%' order by s.dqdm asc, s.xxdm asc, s.lsgxdm asc"
                    , mapping.DataTableName, dbfTableName, dqdm);
                // The count query leaves out the ORDER BY, which an aggregate does not need.
                countSql = string.Format("SELECT count(*) from {0} as {1} join schoolinfo s on {1}.dwdm=s.xxdm where {1}.dqdm like '{2}%' "
                    , mapping.DataTableName, dbfTableName, dqdm);
            }
            else
            {
                cmdTxt.Append("select s.dqmc as dwmc,");
                cmdTxt.Append(string.Join(",", selectColumns));
                cmdTxt.AppendFormat(
                    @" from {0} as {1} join regioninfo s on {1}.dwdm=s.dqdm where {1}.dqdm like '{2}%' order by s.dqdm asc",
                    mapping.DataTableName, dbfTableName, dqdm);
                countSql = string.Format(@"SELECT count(*)  from {0} as {1} join regioninfo s on {1}.dwdm=s.dqdm where {1}.dqdm like '{2}%' "
                    , mapping.DataTableName, dbfTableName, dqdm);
            }
            #endregion
            
            

            // The count uses the same join and filter as the main query, so it matches the number
            // of rows the reader returns.
            count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(countSql);

            StringBuilder cmdTxt2 = new StringBuilder();
            if (mapping.Sign.StartsWith("j1") || mapping.Sign.StartsWith("j2"))
            {
                // Only the first 10 rows are loaded into the table; the full result is handed back
                // through the reader, which the caller must read and close.
                cmdTxt2.Append("select TOP 10 s.xxmc as dwmc,");
                cmdTxt2.Append(string.Join(",", selectColumns));
                cmdTxt2.AppendFormat(@" from {0} as {1} join schoolinfo s on {1}.dwdm=s.xxdm where {1}.dqdm like '{2}%' order by s.dqdm asc, s.xxdm asc, s.lsgxdm asc"
                    , mapping.DataTableName, dbfTableName, dqdm);
            }
            else
            {
                cmdTxt2.Append("select TOP 10 s.dqmc as dwmc,");
                cmdTxt2.Append(string.Join(",", selectColumns));
                cmdTxt2.AppendFormat(@" from {0} as {1} join regioninfo s on {1}.dwdm=s.dqdm where {1}.dqdm like '{2}%' order by s.dqdm asc"
                    , mapping.DataTableName, dbfTableName, dqdm);
            }

            string sql2 = cmdTxt2.ToString();
            string sql = cmdTxt.ToString();
            
            // The preview and the reader are separate queries, so the reader returns every row
            // again, including the ten in the preview.
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(sql2);
            dr = SqlHelper.DataBaseHelper.ExecuteReader(sql);


            return dt;
        }

        /// <summary>
        /// Finds the length of the longest value in one column, e.g. values ab and abcd give 4, and
        /// returns 0 when the table has no rows. Names match case-insensitively: dwmc and dqmc are
        /// measured on schoolinfo.XXMC and regioninfo.dqmc, the same sources the DBF queries use
        /// for their dwmc column, and any other name is read from mappingtableName.
        /// </summary>
        public int GetColumnLength(string mappingtableName, string mappingcolumnName)
        {
            int length = 0;

            var tableName = mappingtableName;
            var columnName = mappingcolumnName;
            string sql;
            if (mappingcolumnName.ToLower() == "dwmc")
            {
                sql =
                    "SELECT top 1 LEN(schoolinfo.XXMC)  , schoolinfo.XXMC from schoolinfo ORDER BY  LEN(schoolinfo.XXMC) DESC";
            }
            else if (mappingcolumnName.ToLower() == "dqmc")
            {
                sql =
                    "SELECT top 1 LEN(regioninfo.dqmc)  , regioninfo.dqmc from regioninfo ORDER BY  LEN(regioninfo.dqmc) DESC";
            }
            else
            {
                // Table and column names are placed in the text as given.
                sql =
                    string.Format("SELECT top 1 LEN({0}.{1})  , {0}.{1} from {0} ORDER BY  LEN({0}.{1}) DESC", tableName,
                        columnName);
            }



            var dt = SqlHelper.DataBaseHelper.GetDataTable(sql);
            // A NULL longest value arrives as DBNull, whose string form is empty, so the result is
            // then 0.
            if (dt != null && dt.Rows.Count > 0 && dt.Rows[0][1] != null)
            {
                // The length is of the longest value read back as a string, not LEN's result, so
                // trailing blanks that LEN drops are counted.
                length = dt.Rows[0][1].ToString().Length;
            }
            return length;
        }

        /// <summary>
        /// For the named database, joins each split-mode unit's j2_1 and j2_3 rows on dwdm and
        /// zxxcfxxlb, sorted by dwdm so a unit's rows sit together. A blank or whitespace name
        /// returns null without running a query.
        /// </summary>
        public DataTable GetAutoSplitTable(string database)
        {
            if (!string.IsNullOrWhiteSpace(database))
            {
                string sql =
                    string.Format(@"SELECT a.dwdm,a.zxxcfxxlb,a.j_sl_nmltxry,a.j_sl_ncxss,a.j_sl_nmxss,b.j_hj_lxf,b.j_hj_txf
FROM {0}.dbo.j2_1 a,{0}.dbo.j2_3 b,{0}.dbo.jtable_data_state c WHERE a.dwdm=b.dwdm AND b.dwdm=c.DWDM 
AND a.zxxcfxxlb=b.zxxcfxxlb AND c.ZXXCFMode='1' ORDER BY a.dwdm", database);
                return SqlHelper.DataBaseHelper.GetDataTable(sql);
            }
            return null;
        }

        #region 数据校验

        #region 数据校验

        #region 读取JTable数据
        /// <summary>
        /// SELECT包含多个表的默认所有列
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="IsContainsReadOnly"></param>
        /// <returns></returns>
        public string SelectColumns(string tableName, ModelJTableMapping mapping, bool IsContainsReadOnly = false)
        {
            // Lists a mapping's columns, each wrapped in single spaces and joined by commas; the
            // checks below split this text on commas and index it by position, so mapping order
            // decides how each column is checked. If no item qualifies the result is an empty
            // string.
            var lists = mapping.Items;
            StringBuilder columns = new StringBuilder();
            var list = new List<string>();
            for (int i = 0; i < lists.Count; i++)
            {
                ModelJTableMappingItem item = lists[i];
                // When IsContainsReadOnly is false only data cells are listed; when true every
                // writable or computed column is listed, in mapping order.
                if (!IsContainsReadOnly)
                {
                    if (item.IsDataCell)
                    {
                        list.Add(string.Format(" {0} ", item.DataColumnName));
                    }
                }
                else
                {
                    if (item.DataOption == ReadWriteOptions.ReadWrite
                        || item.DataOption == ReadWriteOptions.UNVisiable
                        || item.DataOption == ReadWriteOptions.ReadOnly)
                    {
                        list.Add(string.Format(" {0} ", item.DataColumnName));
                    }
                }
            }
            return string.Join(",", list);
        }

        //查询本区年初年末学生数与本区统筹的年初年末学生数是否相等
        public DataTable GetAllColumnsByTableName(string dwdm, string tableName, ModelJTableMapping mapping, string WanZhong, string GaojiZhongXue, string PuTongChuzhong)
        {
            // For each unit, joins tableName to itself three times: a is the row whose zxxcfxxlb
            // is WanZhong, and b and c are the GaojiZhongXue and PuTongChuzhong rows. A unit is
            // returned when any data-cell column breaks a = b + c, with a 0 or 1 flag per column;
            // e.g. a 300, b 120 and c 180 give 0, while c 170 gives 1. A blank dwdm checks every
            // unit.
            string cmdTxt = string.Empty;

            string where = string.Empty;
            string select = string.Empty;
            // The column list is split on commas; each item keeps its spaces, which SQL ignores.
            string[] columnArr = SelectColumns(tableName, mapping).Split(',');
            // where and select grow in step, one term per column, with OR and a comma added after
            // every column but the last.
            for (int i = 0; i < columnArr.Length; i++)
            {
                where += string.Format(" b.{0} + c.{0} != a.{0} ", columnArr[i]);

                select += string.Format("CASE WHEN a.{0}-b.{0}-c.{0}=0 then 0 ELSE 1 END AS {0}", columnArr[i]);

                if (i != columnArr.Length - 1)
                {
                    where += "OR  ";
                    select += " ,";
                }
            }


            // The optional dwdm test ends in AND so it can sit before the join conditions; the
            // type codes are compared as quoted strings.
            cmdTxt = string.Format(@"select a.dwdm,{0} from {1} a,{1} b,{1} c WHERE
{2}	a.dwdm = b.dwdm
AND b.dwdm = c.dwdm
AND a.zxxcfxxlb = '{3}'
AND b.zxxcfxxlb = '{4}'
AND c.zxxcfxxlb = '{5}'
AND({6})", select, tableName, string.IsNullOrWhiteSpace(dwdm) ? "" : (" a.dwdm='" + EscapeSql(dwdm) + "' AND "), EscapeSql(WanZhong), EscapeSql(GaojiZhongXue), EscapeSql(PuTongChuzhong), where);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, cmdTxt, null);
        }

        //查询本区年初年末学生数与本区统筹的年初年末学生数是否相等
        public DataTable GetAllColumnsByTableName(string dwdm, string tableName, ModelJTableMapping mapping, string TwelveYearSystem, string GaojiZhongXue, string PuTongChuzhong, string PuTongXiaoXue)
        {
            // Same check with four rows per unit: the TwelveYearSystem row a must equal b + c + d,
            // the GaojiZhongXue, PuTongChuzhong and PuTongXiaoXue rows, e.g. 400 = 100 + 120 + 180
            // gives 0.
            string cmdTxt = string.Empty;

            string where = string.Empty;
            string select = string.Empty;
            string[] columnArr = SelectColumns(tableName, mapping).Split(',');
            for (int i = 0; i < columnArr.Length; i++)
            {
                where += string.Format("b.{0} + c.{0} + d.{0}!= a.{0}", columnArr[i]);

                select += string.Format("CASE WHEN a.{0}-b.{0}-c.{0} -d.{0}=0 then 0 ELSE 1 END AS {0}", columnArr[i]);

                if (i != columnArr.Length - 1)
                {
                    where += "OR  ";
                    select += " ,";
                }
            }


            cmdTxt = string.Format(@"select a.dwdm,{0} from {1} a,{1} b,{1} c,{1} d WHERE
{2}	a.dwdm = b.dwdm
AND b.dwdm = c.dwdm
AND c.dwdm = d.dwdm
AND a.zxxcfxxlb = '{3}'
AND b.zxxcfxxlb = '{4}'
AND c.zxxcfxxlb = '{5}'
AND d.zxxcfxxlb = '{6}'
 AND({7})", select, tableName, string.IsNullOrWhiteSpace(dwdm) ? "" : (" a.dwdm='" + EscapeSql(dwdm) + "' AND "), EscapeSql(TwelveYearSystem), EscapeSql(GaojiZhongXue), EscapeSql(PuTongChuzhong), EscapeSql(PuTongXiaoXue), where);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, cmdTxt, null);
        }
        #endregion

        #region 定义公式计算验证
        /// <summary>
        /// Checks a 412 unit's own row a against its 411 row b and 413 row c: data columns by the
        /// sum a = b + c, and the student counts by fixed rules where each total in a must equal
        /// its three parts and the gz and cz parts must equal b's and c's totals. Returns one row
        /// per failing unit with a 0 or 1 flag per check; flags of the cross-row rules carry a 412
        /// suffix.
        /// </summary>
        public DataTable Calculatej2_1WanZhong(string dwdm, string tableName, ModelJTableMapping mapping)
        {
            string cmdTxt = string.Empty;
            string where = string.Empty;
            string where1 = string.Empty;
            string select = string.Empty;
            string select2 = string.Empty;
            string[] columnArr = SelectColumns(tableName, mapping).Split(',');
            for (int i = 0; i < columnArr.Length; i++)
            {
                // The first seven columns are checked by sum; columns 8 to 29 are checked by the
                // fixed student-count rules below, and 31 to 49 by sum again. Columns 7, 30 and
                // from 50 on are not checked.
                if (i < 7)
                {
                    where += string.Format(" b.{0} + c.{0} != a.{0} ", columnArr[i]);
                    select += string.Format("CASE WHEN a.{0}-b.{0}-c.{0}=0 then 0 ELSE 1 END AS {0}", columnArr[i]);
                }

                if (i > 7 && i < 30)
                {
                    // Each student count must equal high plus junior plus primary within the 412
                    // row, and each part must match the matching split row, e.g. 300 = 120 + 180 +
                    // 0 with 120 in the 411 row.
                    where1 = @"a.j_sl_ncxss != a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx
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
                    // where1 and select2 receive the same fixed text on each pass through this
                    // range, so the rules appear once, and only when the column list reaches index
                    // 8.
                    select2 = @"CASE WHEN a.j_sl_ncxss = a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx then 0 ELSE 1 END AS j_sl_ncxss,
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
                    where += string.Format(" b.{0} + c.{0} != a.{0} ", columnArr[i]);
                    select += string.Format("CASE WHEN a.{0}-b.{0}-c.{0}=0 then 0 ELSE 1 END AS {0}", columnArr[i]);
                }

                if (i != columnArr.Length - 1)
                {
                    // Commas and ORs are added only after the summed ranges, so the fixed text
                    // below joins without a separator; this relies on the 31 to 49 range ending
                    // with a separator before it.
                    if (i < 7 || (i > 30 && i < 50))
                    {
                        where += "OR  ";
                        select += " ,";
                    }

                }
            }
            where += where1;
            // If the column list stops before index 8, where1 and select2 stay empty and the fixed
            // student-count rules are left out.
            select += select2;
            cmdTxt = string.Format(@"select a.dwdm,{0} from {1} a,{1} b,{1} c WHERE
{2} a.dwdm = b.dwdm
AND b.dwdm = c.dwdm
AND a.zxxcfxxlb= '412'
AND b.zxxcfxxlb = '411'
AND c.zxxcfxxlb = '413'
AND({3})", select, tableName, string.IsNullOrWhiteSpace(dwdm) ? "" : (" a.dwdm='" + EscapeSql(dwdm) + "' AND "), where);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, cmdTxt, null);
        }

        /// <summary>
        /// Same layout as the 412 check, for a 414 unit: a is the 414 row, b the 413 row and c the
        /// 61 row; the cross-row rules compare a's cz parts with b and its xx parts with c, and
        /// their flags end in 414.
        /// </summary>
        public DataTable Calculatej2_1NineYearSystem(string dwdm, string tableName, ModelJTableMapping mapping)
        {
            string cmdTxt = string.Empty;
            string where = string.Empty;
            string where1 = string.Empty;
            string select = string.Empty;
            string select2 = string.Empty;
            string[] columnArr = SelectColumns(tableName, mapping).Split(',');
            for (int i = 0; i < columnArr.Length; i++)
            {
                if (i < 7)
                {
                    where += string.Format(" b.{0} + c.{0} != a.{0} ", columnArr[i]);
                    select += string.Format("CASE WHEN a.{0}-b.{0}-c.{0}=0 then 0 ELSE 1 END AS {0}", columnArr[i]);
                }

                if (i > 7 && i < 30)
                {
                    where1 = @"a.j_sl_ncxss != a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx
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
                    select2 = @"CASE WHEN a.j_sl_ncxss = a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx then 0 ELSE 1 END AS j_sl_ncxss,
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
                    where += string.Format(" b.{0} + c.{0} != a.{0} ", columnArr[i]);
                    select += string.Format("CASE WHEN a.{0}-b.{0}-c.{0}=0 then 0 ELSE 1 END AS {0}", columnArr[i]);
                }

                if (i != columnArr.Length - 1)
                {
                    if (i < 7 || (i > 30 && i < 50))
                    {
                        where += "OR  ";
                        select += " ,";
                    }
                }
            }

            where += where1;
            select += select2;
            cmdTxt = string.Format(@"select a.dwdm,{0} from {1} a,{1} b,{1} c WHERE
{2} a.dwdm = b.dwdm
AND b.dwdm = c.dwdm
AND a.zxxcfxxlb= '414'
AND b.zxxcfxxlb = '413'
AND c.zxxcfxxlb = '61'
AND({3})", select, tableName, string.IsNullOrWhiteSpace(dwdm) ? "" : (" a.dwdm='" + EscapeSql(dwdm) + "' AND "), where);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, cmdTxt, null);
        }

        /// <summary>
        /// Four-row form for a 415 unit: a is the 415 row and b, c and d the 411, 413 and 61 rows;
        /// summed columns must satisfy a = b + c + d, and a's gz, cz and xx parts must match b, c
        /// and d in turn, with flags ending in 415.
        /// </summary>
        public DataTable Calculatej2_1TwelveYearSystem(string dwdm, string tableName, ModelJTableMapping mapping)
        {
            string cmdTxt = string.Empty;
            string where = string.Empty;
            string where1 = string.Empty;
            string select = string.Empty;
            string select2 = string.Empty;
            string[] columnArr = SelectColumns(tableName, mapping).Split(',');
            for (int i = 0; i < columnArr.Length; i++)
            {
                if (i < 7)
                {
                    where += string.Format(" b.{0} + c.{0} + d.{0}!= a.{0} ", columnArr[i]);
                    select += string.Format("CASE WHEN a.{0}-b.{0}-c.{0} -d.{0}=0 then 0 ELSE 1 END AS {0}", columnArr[i]);
                }

                if (i > 7 && i < 30)
                {
                    where1 = @"a.j_sl_ncxss != a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx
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
                    select2 = @"CASE WHEN a.j_sl_ncxss = a.j_sl_ncgz + a.j_sl_nccz + a.j_sl_ncxx THEN 0 ELSE 1 END AS j_sl_ncxss,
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
                    where += string.Format(" b.{0} + c.{0} + d.{0}!= a.{0} ", columnArr[i]);
                    select += string.Format("CASE WHEN a.{0}-b.{0}-c.{0} -d.{0}=0 then 0 ELSE 1 END AS {0}", columnArr[i]);
                }
                if (i != columnArr.Length - 1)
                {
                    if (i < 7 || (i > 30 && i < 50))
                    {
                        where += "OR  ";
                        select += " ,";
                    }

                }
            }
            where += where1;
            select += select2;
            cmdTxt = string.Format(@"select a.dwdm,{0} from {1} a,{1} b,{1} c,{1} d WHERE
{2}	a.dwdm = b.dwdm
AND b.dwdm = c.dwdm
AND c.dwdm = d.dwdm
AND a.zxxcfxxlb = '415'
AND b.zxxcfxxlb = '411'
AND c.zxxcfxxlb = '413'
AND d.zxxcfxxlb = '61'
 AND({3})", select, tableName, string.IsNullOrWhiteSpace(dwdm) ? "" : (" a.dwdm='" + EscapeSql(dwdm) + "' AND "), where);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, cmdTxt, null);
        }
        #endregion

        #endregion

        /// <summary>
        /// A blank or whitespace dqdm drops the region filter, so units in every region are
        /// counted.
        /// </summary>
        public bool GetDataState(string dqdm)
        {
            // dqdm is a region code prefix, so units of its sub-regions are counted too.
            string cmdTxt = string.Format(@"SELECT COUNT(*) as COUNT FROM jtable_data_state WHERE State=1{0};",
                string.IsNullOrWhiteSpace(dqdm) ? "" : " AND DQDM LIKE '" + EscapeSql(dqdm) + "%'");
            // Returns true when at least one state row has State 1.
            return Convert.ToBoolean(SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, cmdTxt, null).Rows[0]["COUNT"]);
        }

        /// <summary>
        /// Sets State 1 for each listed unit code in one batch and returns the affected count that
        /// SqlHelper reports; codes with no state row change nothing.
        /// </summary>
        public int UpdateJtableState(List<string> list)
        {
            StringBuilder cmdTxt = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                cmdTxt.AppendFormat("UPDATE jtable_data_state SET State=1 WHERE dwdm='{0}';", EscapeSql(list[i]));
            }
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(cmdTxt.ToString());
        }

        /// <summary>
        /// Looks up schools whose XXMC equals the given text, so several rows can come back when
        /// names repeat.
        /// </summary>
        public DataTable GetSchoolToXXDM(string xxdm)
        {
            string sql = string.Format(@"SELECT XXDM,DQDM,LSGXDM,XXLBDM,CXFLDM,XXMC,JGS FROM schoolinfo WHERE XXMC='{0}'", EscapeSql(xxdm));
            return SqlHelper.DataBaseHelper.GetDataTable(sql);
        }

        /// <summary>
        /// Creates a school unit's blank report rows: the state row is replaced, old rows in each
        /// listed table are deleted and fresh rows are inserted. lists[0] is the unit code,
        /// lists[1] its region code and lists[3] selects the split rows, while lists[2] and
        /// lists[4] fill fixed columns in InsertStrs, so lists needs at least five items.
        /// </summary>
        public void InsertJSDR(List<string> tablenames, List<string> lists)
        {
            StringBuilder cmdTxt = new StringBuilder();
            int flag = 0;
            // Combined types 412, 414 and 415 start in split mode, ZXXCFMode 1.
            if (lists[3] == "412" || lists[3] == "414" || lists[3] == "415")
            {
                flag = 1;
            }
            else
            {
                flag = 0;
            }
            // The state row is deleted and reinserted with State 1 and DataValid 0, so repeat
            // imports leave one row per unit.
            cmdTxt.AppendFormat("delete from jtable_data_state WHERE DWDM='{0}';INSERT INTO jtable_data_state  (DWDM,DWOption,DQDM,State,DataValid,NullDescription,ZXXCFMode,ZXXCFExtend,TBR,FZR,TEL,UpdateTime,Version) VALUES ('{0}', {1}, '{2}', {3}, {4}, '{5}', {6}, '{7}', '{8}', '{9}','{10}','{11}','{12}'); ",
                    EscapeSql(lists[0]), 0, EscapeSql(lists[1]), 1, 0, "", flag, "", "", "", "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "");
            foreach (string item in tablenames)
            {
                // The count is checked first, so a delete runs only when the table holds rows for
                // this unit.
                string sql = string.Format("SELECT COUNT(*) as count FROM {0} WHERE dwdm='{1}';", item, EscapeSql(lists[0]));
                DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(sql);
                if (dt != null && dt.Rows.Count != 0)
                {
                    if (Convert.ToInt32(dt.Rows[0]["count"]) > 0)
                    {
                        var SqlString = string.Format("delete FROM {0} WHERE dwdm='{1}';", item, EscapeSql(lists[0]));
                        // Old rows are deleted at once, outside the batch built here, so they stay
                        // deleted even if the final insert fails.
                        SqlHelper.DataBaseHelper.ExecuteNonQuery(SqlString);
                    }
                }
                // A combined school gets one row for itself plus one per split type; other schools
                // get one row with zxxcfxxlb 0.
                string[] jtable412 = new string[] { "412", "411", "413" };
                string[] jtable414 = new string[] { "414", "413", "61" };
                string[] jtable415 = new string[] { "415", "411", "413", "61" };
                // For example, a 415 school gets four rows per table with zxxcfxxlb 415, 411, 413
                // and 61, and a 412 school gets 412, 411 and 413.
                if (lists[3] == "412")
                {
                    for (int i = 0; i < jtable412.Length; i++)
                    {
                        var ss = jtable412[i];
                        cmdTxt.Append(InsertStrs(item, ss, lists));
                    }
                }
                else if (lists[3] == "414")
                {
                    for (int i = 0; i < jtable414.Length; i++)
                    {
                        var ss = jtable414[i];
                        cmdTxt.Append(InsertStrs(item, ss, lists));
                    }
                }
                else if (lists[3] == "415")
                {
                    for (int i = 0; i < jtable415.Length; i++)
                    {
                        var ss = jtable415[i];
                        cmdTxt.Append(InsertStrs(item, ss, lists));
                    }
                }
                else
                {
                    cmdTxt.Append(InsertStrs(item, "0", lists));
                }

            }

            // All inserts for all tables run as one batch after the deletes above.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(cmdTxt.ToString());
        }

        /// <summary>
        /// Builds one INSERT for table item, whose column list comes from the 2017 mapping of the
        /// lower-cased table name with read-only columns included. Values follow column position,
        /// so the mapping must list at least 14 columns or the fixed assignments throw.
        /// </summary>
        private string InsertStrs(string item, string zxxcflb, List<string> lists)
        {
            StringBuilder cmdTxts = new StringBuilder();
            List<string> list = new List<string>();
            string cmdTxt = string.Empty;
            ModelJTableMapping mapping = ReporterConfigratrue.GetMapping(2017, item.ToLower());
            string cmdTxts2 = SelectColumns(item, mapping, true);
            // temp supplies only the positions; its column names are overwritten by values.
            string[] temp = SelectColumns(item, mapping, true).Split(',');

            // The first 14 columns take fixed fields from lists and the time; every later column
            // starts at 0. The mapping must list its columns in this order.
            for (int i = 0; i < temp.Length; i++)
            {
                if (i <= 13)
                {
                    // Unset positions among the first 14, such as 2, 4 and 8 to 12, become a
                    // single blank string.
                    temp[i] = " ' ' ";
                    // Blanking temp[i] and then rewriting the fixed slots means a fixed slot keeps
                    // its value when i reaches it; e.g. at i 3 the blank is replaced by zxxcflb,
                    // written unquoted as a number, before it is added.
                    temp[0] = string.Format("'{0}'", EscapeSql(lists[0]));
                    temp[1] = string.Format("'{0}'", EscapeSql(lists[1]));
                    temp[3] = string.Format("{0}", zxxcflb);
                    temp[5] = string.Format("'{0}'", EscapeSql(lists[2]));
                    temp[6] = string.Format("'{0}'", EscapeSql(lists[3]));
                    temp[7] = string.Format("'{0}'", EscapeSql(lists[4]));
                    temp[13] = string.Format("'{0}'", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    list.Add(temp[i]);
                }
                else
                {
                    temp[i] = "0";
                    list.Add(temp[i]);
                }
            }
            cmdTxt = string.Join(",", list);
            return cmdTxts.AppendFormat("insert into {0}({1}) values({2}); ", item, cmdTxts2, cmdTxt).ToString();
        }

        /// <summary>
        /// Lists report rows of tableName under a region prefix with their school, lsgxdm and
        /// xxlbdm names; each of the three optional code lists forms an OR group joined to the rest
        /// with AND. Rows need matching entries in schoolinfo, lsgxdminfo and xxlbdminfo, because
        /// all the joins are inner.
        /// </summary>
        public DataTable GetAllDWDMBydqdm(string dqdm, string tableName, string[] lsgxdms, string[] xxlbdms, string[] xxdms)
        {
            string XXDMs = string.Empty;
            if (xxdms != null)
            {
                for (int i = 0; i < xxdms.Length; i++)
                {
                    // The caller's arrays are changed in place into SQL text.
                    xxdms[i] = " j.DWDM='" + EscapeSql(xxdms[i]) + "' ";
                }
                XXDMs = " and (" + string.Join(" or ", xxdms) + ") ";
            }

            string XXLBDMs = string.Empty;
            if (xxlbdms != null)
            {
                for (int i = 0; i < xxlbdms.Length; i++)
                {
                    xxlbdms[i] = " s.xxlbdm='" + EscapeSql(xxlbdms[i]) + "' ";
                }
                XXLBDMs = " and (" + string.Join(" or ", xxlbdms) + ") ";
            }

            string LSGZDMs = string.Empty;
            if (lsgxdms != null)
            {
                for (int i = 0; i < lsgxdms.Length; i++)
                {
                    lsgxdms[i] = " s.lsgxdm='" + EscapeSql(lsgxdms[i]) + "' ";
                }
                LSGZDMs = " and (" + string.Join(" or ", lsgxdms) + ") ";
            }

            // The region prefix and the codes are escaped, but tableName goes in as given.
            string sql = string.Format(@"SELECT j.DQDM,j.DWDM,s.XXMC,s.LSGXDM,s.XXLBDM,j.zxxcfxxlb,l.LSGXMC,x.XXLBMC FROM {1} j JOIN schoolinfo s  ON j.DWDM=s.XXDM JOIN lsgxdminfo l ON j.lsgxdm=l.LSGXDM JOIN xxlbdminfo x ON j.xxlbdm=x.XXLBDM WHERE j.DQDM like '{0}%'", EscapeSql(dqdm), tableName);
            if (!string.IsNullOrEmpty(LSGZDMs))
            {
                sql += LSGZDMs;
            }
            if (!string.IsNullOrEmpty(XXDMs))
            {
                sql += XXDMs;
            }
            if (!string.IsNullOrEmpty(XXLBDMs))
            {
                sql += XXLBDMs;
            }
            return SqlHelper.DataBaseHelper.GetDataTable(sql);
        }

        /// <summary>
        /// For one unit, sets a 0 or 1 flag per column where each table's row differs from
        /// schoolinfo in region, jgs, lsgxdm, xxlbdm or cxfldm; every listed table must have a
        /// j_sl_jgs column.
        /// </summary>
        public DataSet GetDifferentSchool(string dwdm, string[] dataTableNames)
        {
            StringBuilder cmdTxt = new StringBuilder();
            foreach (string sheetName in dataTableNames)
            {
                // Each column is 0 when it matches schoolinfo and 1 when it differs; only unsplit
                // and own rows are compared.
                cmdTxt.AppendFormat("SELECT j.dwdm,j.zxxcfxxlb,CASE WHEN j.dqdm=s.DQDM THEN 0 ELSE 1 END AS dqdm,CASE WHEN j.j_sl_jgs=s.JGS THEN 0 ELSE 1 END AS JGS,CASE WHEN j.lsgxdm=s.LSGXDM THEN 0 ELSE 1 END AS LSGXDM,CASE WHEN j.xxlbdm=s.XXLBDM THEN 0 ELSE 1 END AS XXLBDM,CASE WHEN j.cxfldm=s.CXFLDM THEN 0 ELSE 1 END AS CXFLDM FROM {0} j JOIN schoolinfo s ON j.dwdm=s.XXDM AND j.dwdm='{1}' AND (j.zxxcfxxlb = 0 OR (j.zxxcfxxlb <> 0 AND j.xxlbdm = j.zxxcfxxlb));", sheetName, EscapeSql(dwdm));
            }
            DataSet ds = SqlHelper.DataBaseHelper.GetDataSet(cmdTxt.ToString());
            if ((ds != null) && (ds.Tables.Count > 0))
            {
                for (int i = 0; i < dataTableNames.Length; i++)
                {
                    // Renamed by position; one SELECT is appended per sheet name, so the result
                    // table count matches dataTableNames.
                    ds.Tables[i].TableName = dataTableNames[i];
                }
            }
            return ds;

        }

        /// <summary>
        /// 获取打开新文件时报表数据
        /// </summary>
        /// <param name="dqdms">地区代码集数</param>
        /// <param name="xxdms"></param>
        /// <param name="xxlbdms"></param>
        /// <param name="lsgxdms"></param>
        /// <param name="zxxcflb">中学形成方式，仅在统筹情况下有效</param>
        /// <param name="wanzhongleiContains"></param>
        /// <param name="mappings">报表对应的数据库表数组</param>
        /// <returns></returns>
        public DataSet GetJTableMapping(string[] dqdms, string[] xxdms, short[] xxlbdms, short[] lsgxdms, short zxxcflb,
            bool wanzhongleiContains, ModelJTableMapping[] mappings)
        {
            // Filters follow GetJTableByMapping, except that types 412, 414 and 415 get no own-row
            // restriction, so their split rows are returned as well.
            string prefix = "j.";
            StringBuilder cmdTxt = new StringBuilder();
            foreach (ModelJTableMapping mapping in mappings)
            {
                {
                    //1.根据报表数据生成表头
                    List<ModelJTableMappingItem> items = mapping.Items;
                    StringBuilder selectColumns = new StringBuilder();
                    for (int i = 0; i < items.Count; i++)
                    {
                        ModelJTableMappingItem item = items[i];
                        if (item.IsDataCell)
                        {
                            // Same columns as the summing query but without aggregation, so one
                            // row per matching record is returned.
                            selectColumns.AppendFormat("({1}{0}) as {0},", item.DataColumnName, prefix);
                        }
                        else
                        {
                            if (item.DataOption != ReadWriteOptions.Disable
                                && item.DataOption != ReadWriteOptions.UIReadOnly)
                            {
                                selectColumns.AppendFormat("{1}{0} as {0},", item.DataColumnName, prefix);
                            }
                        }
                    }
                    // Drops the trailing comma; a mapping with no selectable item leaves Length at
                    // 0 and this line throws.
                    selectColumns.Length -= 1;

                    //2.查询表的数据
                    #region

                    cmdTxt.Append("select ");
                    cmdTxt.Append(selectColumns.ToString());
                    cmdTxt.AppendFormat(" from {0} {1} ", mapping.DataTableName, prefix.Trim('.'));
                    cmdTxt.Append(" join jtable_data_state s on j.dwdm=s.dwdm ");

                    List<string> whereFilters = new List<string>();
                    // "00" anywhere in the list turns the region filter off for the whole query,
                    // even if other codes are given.
                    if ((dqdms != null && dqdms.Length > 0) && (dqdms != null && dqdms.Length > 0) && (!dqdms.Contains("00")))
                    {
                        List<string> dqdmsWheres = new List<string>();
                        foreach (var dqdm in dqdms)
                        {
                            dqdmsWheres.Add(string.Format(" (j.dqdm like '{0}%') ", EscapeSql(dqdm)));
                        }
                        whereFilters.Add(string.Format(" ({0}) ", string.Join(" or ", dqdmsWheres)));
                    }
                    if (xxdms != null && xxdms.Length > 0)
                    {
                        List<string> xxdmsWheres = new List<string>();
                        foreach (var xxdm in xxdms)
                        {
                            xxdmsWheres.Add(string.Format(" (j.dwdm = '{0}') ", EscapeSql(xxdm)));
                        }
                        whereFilters.Add(string.Format(" ({0}) ", string.Join(" or ", xxdmsWheres)));
                    }
                    if (lsgxdms != null && lsgxdms.Length > 0)
                    {
                        whereFilters.Add(string.Format(" j.lsgxdm in ({0})", string.Join(",", lsgxdms)));
                    }
                    if (xxlbdms != null && xxlbdms.Length > 0)
                    {
                        var list = new List<string>();
                        foreach (var xxlbdm in xxlbdms)
                        {
                            if (xxlbdm == 411 || xxlbdm == 413 || xxlbdm == 61)
                            {
                                if (wanzhongleiContains)
                                {
                                    list.Add(string.Format(" (j.xxlbdm={0} or j.zxxcfxxlb={0} )", xxlbdm));
                                }
                                else
                                {
                                    list.Add(string.Format(" (j.xxlbdm={0} )", xxlbdm));
                                }
                            }
                            else if (xxlbdm == 412 || xxlbdm == 414 || xxlbdm == 415)
                            {
                                // Types 412, 414 and 415 match on xxlbdm alone, so a combined
                                // school's own row and all of its split rows come back.
                                list.Add(string.Format(" (j.xxlbdm={0} )", xxlbdm));
                            }
                            else
                            {
                                list.Add(string.Format(" (j.xxlbdm={0} and (zxxcfxxlb=0 or ( zxxcfxxlb>0 and zxxcfxxlb=xxlbdm)) )", xxlbdm));
                            }
                        }
                        whereFilters.Add(string.Format("({0})", string.Join(" or ", list)));
                    }
                    else
                    {
                        // With no school type filter, only unsplit rows and each combined school's
                        // own row are returned.
                        whereFilters.Add(" (zxxcfxxlb=0 or ( zxxcfxxlb>0 and zxxcfxxlb=xxlbdm)) ");
                    }

                    if (whereFilters.Count > 0)
                    {
                        cmdTxt.AppendFormat(" where {0}", string.Join(" and ", whereFilters));
                    }
                    cmdTxt.Append(";");
                    #endregion
                }
            }
            // Each mapping yields one result table, with one row per matching record.
            DataSet ds = SqlHelper.DataBaseHelper.GetDataSet(cmdTxt.ToString());
            //3.重命名每个数据集表的名称
            for (int i = 0; i < ds.Tables.Count; i++)
            {
                // Names are given by position, so the i-th result table takes the name of
                // mappings[i]; reordering statements or skipping a mapping would mislabel every
                // later table.
                ds.Tables[i].TableName = mappings[i].DataTableName;
            }

            return ds;
        }


        #endregion
    }
}
