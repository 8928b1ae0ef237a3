/*
 * Reads and writes a unit's report tables on MySQL, and lists the units in jtable_data_state whose
 * State is not 3. Select, Delete and Add each run over several tables keyed by DWDM; Delete and
 * Add can share a caller's transaction, so a unit's rows can be deleted and re-added as one unit
 * of work. GetValidTotalCount and GetValidDW switch on the same seven type names with mostly
 * matching filters, one giving the total and the other an ordered page, so a filter changed in one
 * belongs in the other too. A non-empty database name prefixes the table names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using MySql.Data.MySqlClient;

namespace Beldevo.DataAccess.JTable
{
    /// <summary>
    /// MySql数据库访问类：a unit's report tables, and the lists and counts of units whose reports
    /// are not in state 3. Written from the IxvoLia edition's class, with the members of this
    /// edition's IDALJTable.
    /// </summary>
    public class MySqlDALJTable : IDALJTable
    {
        /// <summary>
        /// Wraps a name in backticks and doubles any backtick inside it, so MySQL reads it as one
        /// identifier: a`b becomes `a``b`, and null becomes ``. A name that holds a dot stays one
        /// quoted identifier, so Select and Delete take bare table names.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "`" + (name ?? string.Empty).Replace("`", "``") + "`";
        }

        /// <summary>
        /// A non-empty database name is put before a table name with its dot.
        /// </summary>
        private static string WithPoint(string dbName)
        {
            // Examples: "code" gives "code.", "code." is kept as it is, and null or "" are
            // returned unchanged; string.Format writes either as nothing, which leaves the table
            // name without a prefix.
            return !string.IsNullOrEmpty(dbName) && !dbName.EndsWith(".") ? dbName + "." : dbName;
        }

        /// <summary>
        /// One result table per requested name, renamed to that name, in the same order.
        /// </summary>
        public DataSet Select(string[] dataTableNames, string dwdm)
        {
            StringBuilder sbSQL = new StringBuilder();
            foreach (string tableName in dataTableNames)
            {
                // Each name adds one statement to a single batch, and every statement uses the one
                // @DWDM parameter.
                sbSQL.AppendFormat("SELECT * FROM {0} where DWDM=@DWDM ;", QuoteIdentifier(tableName));
            }
            DataSet ds = SqlHelper.DataBaseHelper.GetDataSet(CommandType.Text, sbSQL.ToString(), new MySqlParameter("@DWDM", dwdm));
            if (ds != null && ds.Tables.Count > 0)
            {
                // Result tables come back in statement order, so table i is the result for name i;
                // the loop expects one table per name.
                for (int i = 0; i < dataTableNames.Length; i++)
                {
                    ds.Tables[i].TableName = dataTableNames[i];
                }
            }
            return ds;
        }

        /// <summary>
        /// True when any row was deleted; runs on the caller's transaction when one is given.
        /// </summary>
        public bool Delete(DbTransaction trans, string[] dataTableNames, string dwdm)
        {
            StringBuilder sbSQL = new StringBuilder();
            foreach (string tableName in dataTableNames)
            {
                // As in Select, there is one DELETE per table in one batch, each filtered by the
                // same DWDM.
                sbSQL.AppendFormat("delete FROM {0} where DWDM=@DWDM ;", QuoteIdentifier(tableName));
            }
            // With a transaction, the deletes join the caller's work and are committed or rolled
            // back together with it, for example with the inserts of Add.
            if (trans == null)
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sbSQL.ToString(), new MySqlParameter("@DWDM", dwdm)) > 0;
            }
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sbSQL.ToString(), new MySqlParameter("@DWDM", dwdm)) > 0;
        }

        /// <summary>
        /// Each row becomes one INSERT on the caller's transaction; true only when every insert
        /// wrote its row, false for a DataSet without tables.
        /// </summary>
        public bool Add(DbTransaction trans, DataSet ds)
        {
            List<bool> rets = new List<bool>();
            // A DataSet that has tables but no rows leaves rets empty, so the method returns true.
            if (ds.Tables.Count == 0) return false;
            for (int i = 0; i < ds.Tables.Count; i++)
            {
                for (int rI = 0; rI < ds.Tables[i].Rows.Count; rI++)
                {
                    // The INSERT text is built from the row and its table's name, so each
                    // DataTable must be named after its database table, as Select names them.
                    string sql = SqlHelper.DataRowToInsertSql(ds.Tables[i].Rows[rI], ds.Tables[i].TableName);
                    // Every row is tried even after an insert fails; the result only reports the
                    // failure, and undoing the rows already written is left to the caller's
                    // transaction.
                    rets.Add(SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, null) > 0);
                }
            }
            return !rets.Exists(item => !item);
        }

        /// <summary>
        /// "all" counts every unit by its state row's DQDM; j1/j2 schools whose category code does
        /// or does not start with 1; j3/j4/j5 regions of level 2/1/0 with codes of at most six
        /// characters; jb the other region units. "00" stands for every region.
        /// </summary>
        public int GetValidTotalCount(string dqdm, string jtableType, string codeDBName = "", string dataDBName = "")
        {
            codeDBName = WithPoint(codeDBName);
            dataDBName = WithPoint(dataDBName);
            // With dqdm empty, LIKE CONCAT('', '%') matches every code; otherwise dqdm works as a
            // prefix, so "1101" matches "110101".
            if (dqdm == "00") dqdm = string.Empty;
            string sql = string.Empty;
            switch (jtableType)
            {
                case "all":
                    // Counts state rows only, with no join and no DWOption filter, so schools and
                    // regions are both counted by the DQDM stored on the state row.
                    sql = string.Format("SELECT COUNT(*) FROM {0}jtable_data_state WHERE State!=3 AND  DQDM LIKE CONCAT(@dqdm,'%') ", dataDBName);
                    break;
                case "j1":
                    // School types join the DWOption 0 rows to schoolinfo on XXDM and filter by
                    // the school's DQDM; j2 counts every such school that j1 leaves out.
                    sql = string.Format("SELECT COUNT(*) FROM {0}jtable_data_state ds JOIN {1}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE  ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE CONCAT(@dqdm,'%') AND s.XXLBDM LIKE '1%'", dataDBName, codeDBName);
                    break;
                case "j2":
                    sql = string.Format("SELECT COUNT(*) FROM {0}jtable_data_state ds JOIN {1}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE  ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE CONCAT(@dqdm,'%') AND s.XXLBDM NOT LIKE '1%'", dataDBName, codeDBName);
                    break;
                case "j3":
                    // Region types join the DWOption 1 rows to regioninfo. Because of the
                    // six-character limit, a level-2 code "110101" counts under j3, while
                    // "11010101" counts under jb.
                    sql = string.Format("SELECT count(*) FROM {0}jtable_data_state ds JOIN {1}regioninfo r  ON ds.DWDM=r.DQDM WHERE  ds.DWOption=1 AND ds.State<>3 AND r.DQDM LIKE CONCAT(@dqdm,'%') AND r.levelNum=2 AND LENGTH(r.DQDM)<=6", dataDBName, codeDBName);
                    break;
                case "j4":
                    sql = string.Format("SELECT count(*) FROM {0}jtable_data_state ds JOIN {1}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3  AND r.DQDM LIKE CONCAT(@dqdm,'%') AND r.levelNum=1 AND LENGTH(r.DQDM)<=6", dataDBName, codeDBName);
                    break;
                case "j5":
                    sql = string.Format("SELECT count(*) FROM {0}jtable_data_state ds JOIN {1}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  r.DQDM LIKE CONCAT(@dqdm,'%') AND r.levelNum=0 AND LENGTH(r.DQDM)<=6", dataDBName, codeDBName);
                    break;
                case "jb":
                    sql = string.Format("SELECT count(*) FROM {0}jtable_data_state ds JOIN {1}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3  AND r.DQDM LIKE CONCAT(@dqdm,'%') AND ((r.levelNum=2 AND LENGTH(r.DQDM)>6) OR r.levelNum=-1)", dataDBName, codeDBName);
                    break;
            }
            object count = SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, sql, new MySqlParameter("@dqdm", dqdm));
            // A null or DBNull result from the helper counts as 0.
            return count == null || count == DBNull.Value ? 0 : Convert.ToInt32(count);
        }

        /// <summary>
        /// The units that GetValidTotalCount counts, one page: index is the zero-based row offset.
        /// </summary>
        public DataTable GetValidDW(string dqdm, string jtableType, int index, int pagePize, string codeDBName = "", string dataDBName = "")
        {
            codeDBName = WithPoint(codeDBName);
            dataDBName = WithPoint(dataDBName);
            if (dqdm == "00") dqdm = string.Empty;
            // Both templates return the same eleven columns in the same order so UNION ALL can
            // combine them: regions write 0 for LSGXDM, XXLBDM and CXFLDM, and schools write ''
            // for DQMC. {0} and {1} are filled in only after a type's filter has been appended.
            const string school = "SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.LSGXDM,s.XXLBDM,s.CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {0}jtable_data_state ds JOIN {1}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND s.DQDM LIKE CONCAT(@dqdm,'%')";
            const string region = "SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {0}jtable_data_state ds JOIN {1}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND r.DQDM LIKE CONCAT(@dqdm,'%')";
            string sql = string.Empty;
            switch (jtableType)
            {
                case "all":
                    // Wrapping the union as TEMP lets the ORDER BY and LIMIT added below apply to
                    // the combined rows.
                    sql = "SELECT * FROM (" + school + " UNION ALL " + region + ") AS TEMP";
                    break;
                case "j1":
                    // Each type appends its filter to the WHERE clause of one template, using the
                    // conditions of the same type in GetValidTotalCount.
                    sql = school + " AND s.XXLBDM LIKE '1%'";
                    break;
                case "j2":
                    sql = school + " AND s.XXLBDM NOT LIKE '1%'";
                    break;
                case "j3":
                    sql = region + " AND r.levelNum=2 AND LENGTH(r.DQDM)<=6";
                    break;
                case "j4":
                    sql = region + " AND r.levelNum=1 AND LENGTH(r.DQDM)<=6";
                    break;
                case "j5":
                    sql = region + " AND r.levelNum=0 AND LENGTH(r.DQDM)<=6";
                    break;
                case "jb":
                    sql = region + " AND ((r.levelNum=2 AND LENGTH(r.DQDM)>6) OR r.levelNum=-1)";
                    break;
            }
            // LIMIT takes an offset and a count: index 20 with pageSize 10 returns rows 21 to 30
            // in DWDM order.
            sql = string.Format(sql, dataDBName, codeDBName) + " ORDER BY DWDM LIMIT @index,@pageSize";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql,
                new MySqlParameter("@dqdm", dqdm), new MySqlParameter("@index", index), new MySqlParameter("@pageSize", pagePize));
        }

        /// <summary>
        /// The one unit dwdm, as a school or as a region of level 2 or lower.
        /// </summary>
        public DataTable GetValidDW(string dwdm, string codeDBName = "", string dataDBName = "")
        {
            codeDBName = WithPoint(codeDBName);
            dataDBName = WithPoint(dataDBName);
            StringBuilder sbSQL = new StringBuilder();
            // School half: a DWOption 0 state row whose DWDM is the school code.
            sbSQL.AppendFormat("SELECT ds.DWDM,s.XXMC AS DWMC,s.DQDM,'' AS DQMC,s.LSGXDM,s.XXLBDM,s.CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {0}jtable_data_state ds JOIN {1}schoolinfo s  ON ds.DWDM=s.XXDM  WHERE ds.DWOption=0 AND ds.State<>3 AND ds.DWDM= @dwdm ", dataDBName, codeDBName);
            sbSQL.Append(" UNION ALL ");
            // Region half: levelNum<=2 also admits levels 1, 0 and -1 when the code has six
            // characters or fewer, so a longer level-2 code that jb counts is not found here.
            sbSQL.AppendFormat("SELECT ds.DWDM,r.DQMC AS DWMC,r.DQDM,r.DQMC AS DQMC,0 AS LSGXDM,0 AS XXLBDM,0 AS CXFLDM,ds.State,ds.DataValid, ds.ZXXCFMode,ds.DWOption FROM {0}jtable_data_state ds JOIN {1}regioninfo r  ON ds.DWDM=r.DQDM WHERE ds.DWOption=1 AND ds.State<>3 AND  ds.DWDM = @dwdm AND r.levelNum<=2 AND LENGTH(r.DQDM)<=6 ", dataDBName, codeDBName);
            // This method does no paging or ordering; the one @dwdm value serves both halves.
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sbSQL.ToString(), new MySqlParameter("@dwdm", dwdm));
        }

        public DataTable SelectTableInfo(string strSql)
        {
            // Passes strSql on as given, with no parameters, through the helper's overload that
            // takes only the text.
            return SqlHelper.DataBaseHelper.GetDataTable(strSql);
        }
    }
}
