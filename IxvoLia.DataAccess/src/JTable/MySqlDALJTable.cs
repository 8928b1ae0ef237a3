/*
 * Reads, replaces, counts and pages report data in MySQL by building SQL text and running it
 * through SqlHelper.DataBaseHelper. String values are embedded with Escape, and caller-supplied
 * identifiers are wrapped with QuoteIdentifier. Select, Delete and Add move one unit's rows keyed
 * by DWDM. Delete and Add run on a caller-owned transaction, so the caller decides when to commit.
 * GetValidTotalCount and GetValidDW apply the same jtableType filters over jtable_data_state, so a
 * count and its pages describe the same rows. SyncData runs a fixed, ordered batch of cleanup and
 * update statements in one transaction, while GetJTableByMapping and GetDBFTable build their
 * column lists from mapping items.
 */
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace IxvoLia.DataAccess.JTable
{
    public class MySqlDALJTable : IDALJTable
    {
        /// <summary>
        /// Used only by SyncData, to log the exception on rollback and the summary of affected
        /// rows.
        /// </summary>
        static log4net.ILog log = log4net.LogManager.GetLogger(typeof(MySqlDALJTable));
        /// <summary>
        /// The fourteen data tables that SyncData cleans and updates one by one; each must have
        /// dwdm, gjcf, zxxcfxxlb, reserved, cxfldm, xxlbdm and lsgxdm columns for those statements
        /// to run.
        /// </summary>
        static string[] j12TableNames = new string[] { "j1_1", "j1_2", "j1_2f1", "j1_2f2", "j1_3", "j1_3f1", "j1_3f2", "j1_4", "j2_1", "j2_2", "j2_2f", "j2_3", "j2_3f", "j2_4" };

        /// <summary>
        /// Prepares a value for a single-quoted SQL literal by doubling backslashes first and then
        /// single quotes, e.g. O'Brien becomes O''Brien; null and empty pass through unchanged, and
        /// a null then formats as empty text.
        /// </summary>
        private static string Escape(string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Wraps a name in backticks and doubles any backtick inside it, e.g. j1_1 becomes `j1_1`;
        /// null yields the empty identifier ``.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "`" + (name ?? string.Empty).Replace("`", "``") + "`";
        }

        #region 上传
        /// <summary>
        /// Sends one SELECT per table as a single batch and names the i-th result table after the
        /// i-th requested name, which relies on the batch returning one result set per statement,
        /// in order.
        /// </summary>
        public DataSet Select(string[] dataTableNames, string dwdm)
        {
            StringBuilder sbSQL = new StringBuilder();
            foreach (string tableName in dataTableNames)
            {
                sbSQL.AppendFormat("SELECT * FROM {0} where DWDM='{1}' ;", QuoteIdentifier(tableName), Escape(dwdm));
            }
            DataSet ds = SqlHelper.DataBaseHelper.GetDataSet(sbSQL.ToString());
            // A null or empty DataSet is returned without renaming.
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
        /// Deletes the unit's rows from every listed table in one batch inside the caller's
        /// transaction; false only means the reported affected count was zero, not that an error
        /// occurred.
        /// </summary>
        public bool Delete(DbTransaction trans, string[] dataTableNames, string dwdm)
        {
            StringBuilder sbSQL = new StringBuilder();
            foreach (string tableName in dataTableNames)
            {
                sbSQL.AppendFormat("delete FROM {0} where DWDM='{1}' ;", QuoteIdentifier(tableName), Escape(dwdm));
            }
            int ret = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sbSQL.ToString(), null);
            return ret > 0;
        }

        /// <summary>
        /// Inserts every row of every table, using each DataTable's TableName as the target table.
        /// A row reporting zero affected rows makes the result false, but later rows still run and
        /// nothing is rolled back here. An empty DataSet returns false, while tables with no rows
        /// return true.
        /// </summary>
        public bool Add(DbTransaction trans, DataSet ds)
        {
            List<bool> rets = new List<bool>();
            if (ds.Tables.Count == 0) return false;
            for (int i = 0; i < ds.Tables.Count; i++)
            {
                for (int rI = 0; rI < ds.Tables[i].Rows.Count; rI++)
                {
                    string sql = SqlHelper.DataRowToInsertSql(ds.Tables[i].Rows[rI], ds.Tables[i].TableName, null);
                    rets.Add(SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null) > 0);
                }
            }
            return !rets.Exists((item) => { return item == false; });

        }

        /// <summary>
        /// Counts active units (State not 3) under a region prefix for one report type; the
        /// optional database names become prefixes such as codedb. giving codedb.schoolinfo, and
        /// empty names use the connection's current database.
        /// </summary>
        public int GetValidTotalCount(string dqdm, string jtableType,string codeDBName="",string dataDBName="")
        {
            if (!string.IsNullOrEmpty(codeDBName)&&!codeDBName.EndsWith("."))
        {
            codeDBName += ".";
        }
            if (!string.IsNullOrEmpty(dataDBName)&&!dataDBName.EndsWith("."))
        {
            dataDBName += ".";
        }
            // Code 00 stands for every region: it becomes empty, so LIKE '%' matches all, whereas
            // 3201 gives LIKE '3201%'.
            if (dqdm == "00") dqdm = string.Empty;
            dqdm = Escape(dqdm);
            string sql = string.Empty;
            switch (jtableType)
            {
                // Counts directly on jtable_data_state's own DQDM without joining schoolinfo or
                // regioninfo.
                case "all":
                    sql = string.Format("SELECT COUNT(*) FROM {1}jtable_data_state WHERE State!=3 AND  DQDM LIKE '{0}%' ", dqdm, dataDBName);
                    break;
                // j1 and j2 split school units (DWOption=0) by whether the school's XXLBDM starts
                // with 1.
                case "j1":
                    sql = string.Format("SELECT COUNT(*) FROM {1}jtable_data_state ds JOIN {2}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE  ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;
                case "j2":
                    sql = string.Format("SELECT COUNT(*) FROM {1}jtable_data_state ds JOIN {2}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE  ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM NOT LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;
                // j3, j4 and j5 pick region units (DWOption=1) at levelNum 2, 1 and 0 whose code
                // is at most six characters long.
                case "j3":
                    sql = string.Format("SELECT count(*) FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE  ds.DWOption=1 AND ds.State<>3 AND r.DQDM LIKE '{0}%' AND r.levelNum=2 AND LENGTH(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "j4":
                    sql = string.Format("SELECT count(*) FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3  AND r.DQDM LIKE '{0}%' AND r.levelNum=1 AND LENGTH(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "j5":
                    sql = string.Format("SELECT count(*) FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=0 AND LENGTH(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;
                // jb takes the region units left out above: level-2 codes longer than six
                // characters, or levelNum -1.
                case "jb":
                    sql = string.Format("SELECT count(*) FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3  AND r.DQDM LIKE '{0}%' AND ((r.levelNum=2 AND LENGTH(r.DQDM)>6) OR r.levelNum=-1)", dqdm, dataDBName, codeDBName);
                    break;
                // cf takes school units whose XXLBDM is 415, 414 or 412.
                case "cf":
                    sql = string.Format("SELECT COUNT(*) FROM {1}jtable_data_state ds JOIN {2}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE  ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM IN (415,414,412)", dqdm, dataDBName, codeDBName);
                    break;
            }

            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
        }
        /// <summary>
        /// Returns one page of active units for a report type, using the same filters as
        /// GetValidTotalCount. Every branch yields the same eleven columns. School rows get an
        /// empty DQMC, and region rows use the region name for both DWMC and DQMC, with 0 for the
        /// school-only codes.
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
            if (dqdm == "00") dqdm = string.Empty;
            dqdm = Escape(dqdm);
            switch (jtableType)
            {
                case "all":
                    // Both kinds of unit are unioned inside a derived table so that the ORDER BY
                    // and LIMIT appended below apply to the whole union.
                    sql = string.Format(@" SELECT * FROM (
SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.LSGXDM,s.XXLBDM,s.CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%'
UNION ALL
SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM ,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND r.DQDM LIKE '{0}%'
) AS TEMP
", dqdm, dataDBName, codeDBName);
                    break;
                case "j1":
                    sql = string.Format("SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.LSGXDM,s.XXLBDM,s.CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;
                case "j2":
                    sql = string.Format("SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.LSGXDM,s.XXLBDM,s.CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM NOT LIKE '1%'", dqdm, dataDBName, codeDBName);
                    break;
                case "j3":
                    sql = string.Format("SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=2 AND LENGTH(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "j4":
                    sql = string.Format("SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=1 AND LENGTH(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "j5":
                    sql = string.Format("SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND r.levelNum=0 AND LENGTH(r.DQDM)<=6", dqdm, dataDBName, codeDBName);
                    break;
                case "jb":
                    sql = string.Format("SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE '{0}%' AND ((r.levelNum=2 AND LENGTH(r.DQDM)>6) OR r.levelNum=-1)", dqdm, dataDBName, codeDBName);
                    break;
                case "cf":
                    sql = string.Format("SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.LSGXDM,s.XXLBDM,s.CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE '{0}%' AND s.XXLBDM IN (415,414,412)", dqdm, dataDBName, codeDBName);
                    break;
            }

            // index is a row offset, not a page number: index 20 with pagePize 10 returns rows 21
            // to 30 in DWDM order.
            sql += string.Format(" ORDER BY DWDM LIMIT {0},{1}", index, pagePize);
            return SqlHelper.DataBaseHelper.GetDataTable(sql);
        }
        /// <summary>
        /// Looks up one active unit by exact DWDM in both the school branch and the region branch.
        /// The region branch only admits levelNum up to 2 with codes of at most six characters, so
        /// units that would fall under jb are not returned.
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
            dwdm = Escape(dwdm);

            StringBuilder sbSQL = new StringBuilder();
            sbSQL.AppendFormat("SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.LSGXDM,s.XXLBDM,s.CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND ds.DWDM= '{0}' ", dwdm, dataDBName, codeDBName);
            sbSQL.Append(" UNION ALL ");
            sbSQL.AppendFormat("SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {1}jtable_data_state ds JOIN {2}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  ds.DWDM = '{0}' AND r.levelNum<=2 AND LENGTH(r.DQDM)<=6 ", dwdm, dataDBName, codeDBName);
            return SqlHelper.DataBaseHelper.GetDataTable(sbSQL.ToString());
        }
        /// <summary>
        /// Runs strSql exactly as given, so any values in it must already be escaped by the caller.
        /// </summary>
        public DataTable SelectTableInfo(string strSql)
        {
            DataTable dt = new DataTable();
            return SqlHelper.DataBaseHelper.GetDataTable(strSql);
        }

        /// <summary>
        /// Runs all cleanup steps on one pooled connection inside one transaction, in this order:
        /// remove rows for schools missing from schoolinfo, remove rows lacking an active state,
        /// flag duplicates and the ZXXCFMode case as invalid, then copy classification fields and
        /// jgs from schoolinfo. Any exception rolls back every step and returns false.
        /// </summary>
        public bool SyncData()
        {
            StringBuilder msg = new StringBuilder();
            bool ret = false;
            int affectRows = 0;
            using (var cnn = ConnectionManager.Instance.Pop())
            {
                if (cnn.State != ConnectionState.Open)
                {
                    cnn.Open();
                }
                using (System.Data.Common.DbTransaction trans = cnn.BeginTransaction())
                {
                    try
                    {
                        // Only school units are touched (dwoption=0); rows whose dwdm equals dqdm
                        // are kept even when that code is not a school.
                        string sql = "delete FROM `jtable_data_state` WHERE dwoption=0 AND dwdm<>dqdm AND dwdm NOT IN(SELECT xxdm FROM schoolinfo)";
                        affectRows = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null);
                        if (affectRows > 0)
                        {
                            msg.AppendFormat("delete data state has but schoolinfo don't has:{0}条", affectRows);
                        }
                        affectRows = 0;
                        sql = "DELETE FROM `validtip` WHERE dwdm<>dqdm AND dwdm NOT IN(SELECT xxdm FROM schoolinfo);";
                        affectRows = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null);
                        if (affectRows > 0)
                        {
                            msg.AppendFormat("delete validtip has but schoolinfo don't has:{0}条", affectRows);
                        }

                        string[] tableNames = j12TableNames;
                        foreach (string tableName in tableNames)
                        {
                            affectRows = 0;
                            // Names come from the fixed j12TableNames list, so they are quoted
                            // directly instead of through QuoteIdentifier.
                            sql = string.Format("DELETE FROM `{0}` WHERE dwdm NOT IN (SELECT xxdm FROM schoolinfo)", tableName);
                            affectRows = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null);
                            if (affectRows > 0)
                            {
                                msg.AppendFormat("delete {1} has but schoolinfo don't has:{0}条", affectRows, tableName);
                            }
                        }


                        //delete validtip where table has,and data state don't has or state=3
                        affectRows = 0;
                        // This runs after the state rows were cleaned, so validtip also loses rows
                        // whose unit was just removed from jtable_data_state above or has State 3.
                        sql = "DELETE FROM `validtip` WHERE dwdm<>dqdm AND dwdm NOT IN(SELECT dwdm FROM `jtable_data_state` WHERE dwoption=0 and dwdm<>dqdm and State<>3);";
                        affectRows = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null);
                        if (affectRows > 0)
                        {
                            msg.AppendFormat("delete validtip has but data state don't has:{0}条", affectRows);
                        }
                        foreach (string tableName in tableNames)
                        {
                            affectRows = 0;
                            // The subquery keeps only active school units, so any row whose dwdm
                            // belongs to a region unit (dwoption=1) or to a unit with State 3 is
                            // deleted from every listed table as well.
                            sql = string.Format("DELETE FROM `{0}` WHERE dwdm NOT IN (SELECT dwdm FROM `jtable_data_state` WHERE dwoption=0 and dwdm<>dqdm and State<>3)", tableName);
                            affectRows = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null);
                            if (affectRows > 0)
                            {
                                msg.AppendFormat("delete {1} has but data state don't has:{0}条", affectRows, tableName);
                            }
                        }

                        //数据中有重复数据，gjcf,zxxcfxxlb,reserved相同的
                        foreach (string tableName in tableNames)
                        {
                            affectRows = 0;
                            // A unit is flagged with State=1 and DataValid=0 when any table holds
                            // two or more of its rows sharing the same gjcf, zxxcfxxlb and
                            // reserved values; the correlated subquery ties each check to the
                            // state row's DWDM.
                            sql = string.Format(@"UPDATE jtable_data_state SET State=1,DataValid=0 WHERE EXISTS ( SELECT DWDM FROM  {0} j WHERE j.DWDM= jtable_data_state.DWDM GROUP BY dwdm,gjcf,zxxcfxxlb,reserved  HAVING COUNT(*)>1 )", tableName);
                            affectRows = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null);
                            if (affectRows > 0)
                            {
                                msg.AppendFormat("update jtable_data_state where  {1} has repeat record:{0}条", affectRows, tableName);
                            }
                        }

                        affectRows = 0;
                        //存在中专生但其他按本科生录入的学校数为0，则增加提示
                        sql = "UPDATE  `jtable_data_state` jd SET State=1,DataValid=0 WHERE EXISTS(SELECT dwdm FROM j2_1 WHERE xxlbdm IN (415,414,412) AND xxlbdm=zxxcfxxlb AND j_sl_ncxss+j_sl_nmxss=0 AND dwdm=jd.dwdm) AND  `ZXXCFMode`=1 ;";
                        affectRows = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null);
                        if (affectRows > 0)
                        {
                            msg.AppendFormat("update jtable_data_state where j_sl_ncxss+j_sl_nmxss=0 has:{0}条", affectRows);
                        }

                        //同步j表，schoolinfo表，xxlbdm,cxfl,lsgx,jgs
                        foreach (string tableName in tableNames)
                        {
                            affectRows = 0;
                            // Two statements per table. The first refreshes cxfldm, xxlbdm and
                            // lsgxdm from schoolinfo on rows with zxxcfxxlb=0. The second does the
                            // same on rows whose zxxcfxxlb equals xxlbdm, also setting zxxcfxxlb
                            // to the new xxlbdm so the two stay equal. Rows with a nonzero
                            // zxxcfxxlb different from xxlbdm are left alone.
                            sql = string.Format("UPDATE {0} j INNER JOIN schoolinfo s ON j.dwdm = s.xxdm SET j.cxfldm= s.cxfldm,j.xxlbdm=s.xxlbdm,j.lsgxdm=s.lsgxdm WHERE zxxcfxxlb=0 AND (j.cxfldm<>s.cxfldm OR j.xxlbdm<>s.xxlbdm OR j.lsgxdm<>s.lsgxdm);UPDATE {0} j INNER JOIN schoolinfo s ON j.dwdm = s.xxdm SET j.cxfldm= s.cxfldm,j.xxlbdm=s.xxlbdm,j.lsgxdm=s.lsgxdm,zxxcfxxlb=s.xxlbdm WHERE (zxxcfxxlb<>0 AND zxxcfxxlb=j.xxlbdm) AND (j.cxfldm<>s.cxfldm OR j.xxlbdm<>s.xxlbdm OR j.lsgxdm<>s.lsgxdm);", tableName);
                            affectRows = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null);
                            if (affectRows > 0)
                            {
                                msg.AppendFormat("update  {1} with schoolinfo property has record:{0}条", affectRows, tableName);
                            }
                        }
                        affectRows = 0;
                        //jgs,缺失机构数：J1.1表中应学JGS 单位数，单位补录
                        sql = "UPDATE j1_1 j INNER JOIN schoolinfo s ON j.dwdm = s.xxdm SET j.j_sl_jgs= s.jgs WHERE ( zxxcfxxlb=0 OR (zxxcfxxlb<>0 AND zxxcfxxlb=j.xxlbdm)) AND (j.j_sl_jgs<>s.jgs);UPDATE j2_1 j INNER JOIN schoolinfo s ON j.dwdm = s.xxdm SET j.j_sl_jgs= s.jgs WHERE ( zxxcfxxlb=0 OR (zxxcfxxlb<>0 AND zxxcfxxlb=j.xxlbdm)) AND (j.j_sl_jgs<>s.jgs);";
                        affectRows = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null);
                        if (affectRows > 0)
                        {
                            msg.AppendFormat("update with schoolinfo property jgs has record:{0}条", affectRows);
                        }

                        // ret becomes true only after every step has run and the commit has
                        // succeeded.
                        trans.Commit();
                        ret = true;
                    }
                    catch (Exception e) { trans.Rollback(); log.Error(e.Message, e); }
                }
            }
            // The summary is logged even after a rollback, so it can list counts from statements
            // that were undone.
            if (msg.Length > 0)
            {
                log.Info(msg.ToString());
            }
            return ret;
        }
        #endregion


        /// <summary>
        /// Reads one unit's rows from a table in a named database. It returns null when the schema
        /// is not listed in information_schema.SCHEMATA, and otherwise names the result after
        /// tableName; table existence is not checked.
        /// </summary>
        public DataTable SelectTableInfoWhereDWDM(string database, string tableName, string dwdm)
        {
            StringBuilder sbSQL = new StringBuilder();
            sbSQL.AppendFormat("SELECT * FROM {0}.{1} WHERE DWDM='{2}' ;", QuoteIdentifier(database), QuoteIdentifier(tableName), Escape(dwdm));
            if (SqlHelper.DataBaseHelper.GetDataTable(string.Format("SELECT * FROM information_schema.SCHEMATA WHERE SCHEMA_NAME='{0}'", Escape(database))).Rows.Count > 0)
            {
                DataTable table = SqlHelper.DataBaseHelper.GetDataTable(sbSQL.ToString());
                table.TableName = tableName;
                return table;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Builds one aggregate SELECT per mapping and sends them as one batch. Data cells are
        /// summed, and other columns take max unless they are UIReadOnly or Disable. The filters
        /// are ANDed together, and each result table is renamed after its mapping in order.
        /// </summary>
        public DataSet GetJTableByMapping(string[] dqdms,string[] xxdms,short[] xxlbdms,short[] lsgxdms, bool wanzhongleiContains, ModelJTableMapping[] mappings)
        {
            string tableAlis = "j.";
            string sumKeyWord = "sum";
            StringBuilder sbSQL = new StringBuilder();
            foreach (var mapping in mappings)
            {
                List<ModelJTableMappingItem> items = mapping.Items;
                StringBuilder sbColumns = new StringBuilder();
                for (int i = 0; i < items.Count; i++)
                {
                    var item = items[i];
                    if (item.IsDataCell == true)
                    {
                        // Each column is aliased back to its own name, e.g. sum(j.c1) as c1, so
                        // the result keeps the data column names.
                        sbColumns.AppendFormat("{1}({2}{0}) as {0},", item.DataColumnName,sumKeyWord,tableAlis);
                    }
                    else
                    {
                        if (item.DataOption != ReadWriteOptions.UIReadOnly && item.DataOption != ReadWriteOptions.Disable)
                        {
                            sbColumns.AppendFormat("max({1}{0}) as {0},", item.DataColumnName, tableAlis);
                        }
                    }
                }
                // Drops the trailing comma; each mapping must contribute at least one column, or
                // the length would go negative and this throws.
                sbColumns.Length -= 1;
                sbSQL.Append("select ");
                sbSQL.Append(sbColumns.ToString());
                // The alias is j, taken from tableAlis with its dot trimmed.
                sbSQL.AppendFormat(" from {0} {1} ", mapping.DataTableName, tableAlis.Trim('.'));
                // The inner join keeps only data rows that have a jtable_data_state row, with no
                // condition on its State.
                sbSQL.Append(" join jtable_data_state s on j.dwdm=s.dwdm ");
                List<string> conditions = new List<string>();
                if (dqdms != null&&dqdms.Length>0)
                {
                    // Any 00 in the list turns off region filtering; otherwise each code is
                    // matched as a prefix and the codes are ORed, e.g. 32 and 33 give (j.dqdm like
                    // '32%') or (j.dqdm like '33%').
                    if (dqdms != null && dqdms.Length > 0 && !dqdms.Contains("00"))
                    {
                        List<string> list = new List<string>();
                        foreach (string d in dqdms)
                        {
                            list.Add(string.Format(" (j.dqdm like '{0}%') ", Escape(d)));
                        }
                        conditions.Add(string.Format(" ({0}) ", string.Join(" or ", list)));
                    }
                    
                }
                if (xxdms != null && xxdms.Length > 0)
                {
                    List<string> list = new List<string>();
                    foreach (string x in xxdms)
                    {
                        list.Add(string.Format(" (j.dwdm = '{0}') ", Escape(x)));
                    }
                    conditions.Add(string.Format(" ({0}) ", string.Join(" or ", list)));
                }
                if (lsgxdms != null && lsgxdms.Length > 0)
                {
                    // The values are numbers, so they are joined into the IN list without quotes.
                    conditions.Add(string.Format(" j.lsgxdm in ({0})", string.Join(",", lsgxdms)));
                }

                if (xxlbdms != null && xxlbdms.Length > 0)
                {
                    List<string> list = new List<string>();
                    foreach (short x in xxlbdms)
                    {
                        // For 411, 413 and 61, wanzhongleiContains widens the match to rows whose
                        // zxxcfxxlb carries the code. Other codes only match rows that are either
                        // unsplit (zxxcfxxlb=0) or whose zxxcfxxlb equals their own xxlbdm.
                        if (x == 411 || x == 413 || x == 61)
                        {
                            if (wanzhongleiContains)
                            {
                                list.Add(string.Format(" (j.xxlbdm={0} or j.zxxcfxxlb={0} )", x));
                            }
                            else
                            {
                                list.Add(string.Format(" (j.xxlbdm={0} )", x));
                            }
                        }
                        else list.Add(string.Format(" (j.xxlbdm={0} and (zxxcfxxlb=0 or ( zxxcfxxlb>0 and zxxcfxxlb=xxlbdm)) )", x));
                    }
                    conditions.Add(string.Format("({0})", string.Join(" or ", list)));
                }
                else
                {
                    // With no school-type filter, the same unsplit-or-equal row rule still
                    // applies, so the conditions list is never empty and a WHERE is always
                    // written.
                    conditions.Add(string.Format(" (zxxcfxxlb=0 or ( zxxcfxxlb>0 and zxxcfxxlb=xxlbdm)) "));
                }
                if (conditions.Count > 0)
                {
                    sbSQL.AppendFormat(" where {0}", string.Join(" and ", conditions));
                }

                sbSQL.Append(";");//one select
            }
            // Tables are renamed by position, pairing the i-th result set with the i-th mapping.
            DataSet ds = SqlHelper.DataBaseHelper.GetDataSet(sbSQL.ToString());
            for (int i = 0; i < ds.Tables.Count; i++)
            {
                ds.Tables[i].TableName = mappings[i].DataTableName;
            }
            return ds;
        }

        /// <summary>
        /// Builds one export query for a DBF table from a mapping. Items whose DBFDB does not end
        /// in _a to _f are kept for every DBF table, along with items whose DBFDB equals
        /// dbfTableName. dbfTableName also serves as the SQL alias of the data table.
        /// </summary>
        public DataTable GetDBFTable(string dqdm, string dbfTableName, ModelJTableMapping mapping)
        {
            if (dqdm == "00") dqdm = string.Empty;
            dqdm = Escape(dqdm);
            var nodes = mapping.Items.FindAll((node) =>
            {
                return (!node.DBFDB.EndsWith("_a") && !node.DBFDB.EndsWith("_b") && !node.DBFDB.EndsWith("_c") && !node.DBFDB.EndsWith("_d") && !node.DBFDB.EndsWith("_e") && !node.DBFDB.EndsWith("_f")) || node.DBFDB == dbfTableName;
            });
            List<string> columnsText = new List<string>();
            for (int i = 0; i < nodes.Count; i++)
            {
                var node = nodes[i];
                // Visible, read-only and read-write items select their data column under the DBF
                // column name. Disable items export a constant 0, and any other option omits the
                // item.
                switch (node.DataOption)
                {
                    case ReadWriteOptions.UNVisiable:
                    case ReadWriteOptions.ReadOnly:
                    case ReadWriteOptions.ReadWrite:
                        // Columns flagged by FenColumnConfigHelper for this table are divided by
                        // 100.0, so a stored 12345 exports as 123.45.
                        if (FenColumnConfigHelper.IsFenColumn(node.DataColumnName, mapping.DataTableName))
                        {
                            
                            columnsText.Add(string.Format(" {2}.{0}/100.0 as {1} ", node.DataColumnName, node.DBFColumn, dbfTableName));
                        }
                        else
                        {
                            columnsText.Add(string.Format(" {2}.{0} as {1} ", node.DataColumnName, node.DBFColumn, dbfTableName));
                        }
                        break;
                    case ReadWriteOptions.Disable:
                        columnsText.Add(string.Format(" 0 as {1} ", node.DataColumnName, node.DBFColumn));
                        break;
                }
            }
            StringBuilder sbSql = new StringBuilder();
            // Signs starting with j1 or j2 export one row per school named by xxmc; any other sign
            // exports one row per region named by dqmc. Both are filtered by the data table's own
            // dqdm prefix.
            if (mapping.Sign.StartsWith("j1") || mapping.Sign.StartsWith("j2"))
            {
                //行是具体学校
                sbSql.Append("select s.xxmc as dwmc,");
                sbSql.Append(string.Join(",", columnsText));
                sbSql.AppendFormat(" from {0} as {1} join schoolinfo s on {1}.dwdm=s.xxdm where {1}.dqdm like '{2}%' order by s.dqdm asc, s.xxdm asc, s.lsgxdm asc", mapping.DataTableName, dbfTableName, dqdm);
            }
            else
            {
                //行是地区
                sbSql.Append("select s.dqmc as dwmc,");
                sbSql.Append(string.Join(",", columnsText));
                sbSql.AppendFormat(" from {0} as {1} join regioninfo s on {1}.dwdm=s.dqdm where {1}.dqdm like '{2}%' order by s.dqdm asc", mapping.DataTableName, dbfTableName, dqdm);
            }
            string sql = sbSql.ToString();
            return SqlHelper.DataBaseHelper.GetDataTable(sql);
        }
    }





}
