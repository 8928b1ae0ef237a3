/*
 * Builds SQL Server query text for the report tables (names starting with z) and for the jb, j5,
 * regioninfo, schoolinfo, zbflinfo_detail and appvar tables, runs it through DataBaseHelper and
 * returns the rows, a scalar or a success flag. Most selectors build a select list from column
 * names, add a dqdm filter (a prefix LIKE, an exact match, or no filter at all when dqdm is "00"),
 * add optional predicate fragments, and turn an empty result into null. GetXianAttributeCondition
 * builds one AND-joined fragment of region attributes that several selectors and IsMatchedXian
 * append. EscapeLiteral and NumberLiteral format the values that are written into the SQL text.
 * Maintenance methods read table names from INFORMATION_SCHEMA or zbflinfo_detail and then
 * truncate or update those tables as a single batch.
 */
using IxvoLia.Model;
using ModelZBInfo = Beldevo.Model._2015.ModelZBInfo;
using IxvoLia.DataAccess;
using static IxvoLia.DataAccess.SqlHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
namespace Beldevo.Year_2020_Rep.DataAccess.Zbinfor
{
    /// <summary>
    /// 综合表Sqlserver数据库访问类
    /// </summary>
    public class SqlServerDALZb : IDALZb
    {
        /// <summary>
        /// Rows of jb for the dqdm held in dqdmCache, loaded by SelectJB(dqdm, var, lsgxdm, conn).
        /// The field is read and replaced only while jbCacheLock is held.
        /// </summary>
        private DataTable dqdmJBCache;
        /// <summary>
        /// Managed thread id of the caller that last loaded dqdmJBCache. If a call comes from a
        /// different thread, the table is loaded again even when dqdm is the same.
        /// </summary>
        private int threadIdCache;
        /// <summary>
        /// Guards dqdmJBCache, dqdmCache and threadIdCache together, so the reload check, the
        /// reload and the read of the cached table happen as one step.
        /// </summary>
        private readonly object jbCacheLock = new object();
        log4net.ILog log = log4net.LogManager.GetLogger(typeof(Beldevo.Year_2020_Rep.DataAccess.Zbinfor.SqlServerDALZb));
        /// <summary>
        /// dqdm whose jb rows sit in dqdmJBCache. SelectJB compares it to the requested dqdm
        /// ignoring case.
        /// </summary>
        private string dqdmCache = string.Empty;

        # region 已经优化
        /// <summary>
        /// 通过区划代码查询单位基本 不进行单位 全部地区都为空
        /// </summary>
        /// <returns></returns>
        public DataTable SelectDJB(string tablename, string dqdm, string guoluLevel, ConnectionBase conn, string dwdm = null)
        {
            // sql is declared outside the try so the catch block can log the statement that
            // failed.
            string sql = string.Empty;
            try
            {
                // With guoluLevel "2", dqdm must match exactly. Any other guoluLevel, null
                // included, treats dqdm as a prefix, so a dqdm of "ab" also returns rows whose
                // dqdm is "ab01" or "ab0102".
                if (guoluLevel == "2")
                {
                    sql = string.Format("select * from {0} where dqdm= @dqdm ", tablename);
                }
                else
                {
                    sql = string.Format("select * from {0} where dqdm like @dqdm + '%' ", tablename);
                }
                // The dwdm condition is always present. A null or empty dwdm is sent as a single
                // space, and SQL Server ignores trailing spaces in = comparisons, so such a call
                // matches rows whose dwdm is empty or blank but not rows where it is NULL.
                sql += " and dwdm= @dwdm ";
                // Both values go in as parameters. A null dqdm is sent as an empty string, and in
                // the prefix branch this becomes LIKE '%', which matches every non-NULL dqdm.
                DbParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@dqdm", (object)dqdm ?? string.Empty),
                    new SqlParameter("@dwdm", string.IsNullOrEmpty(dwdm) ? " " : dwdm)
                };
                // Runs on the caller's open connection (conn.InnerConnection), not a pooled one,
                // so the query shares whatever session state the caller has on that connection.
                DataTable dtdata = DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sql, parameters);
                // No rows and a null table are both reported as null, so callers must test for
                // null rather than for Rows.Count.
                if (dtdata == null || dtdata.Rows.Count == 0)
                {

                    return null;
                }

                // The result is renamed to the queried table so that callers holding several of
                // these tables can tell them apart by TableName.
                dtdata.TableName = tablename;
                return dtdata;
            }

            catch (Exception ex)
            {

                // Logs the failing SQL text together with the exception. The bare throw then
                // rethrows the original exception with its stack trace.
                log.Error(string.Format("error:{0}", sql), ex);//log4net更改
                throw;
            }
        }

        /// <summary>
        /// Runs every statement in lstSqls, in list order, inside one transaction on a connection
        /// taken from ConnectionManager. Returns true after commit and false after rollback;
        /// exceptions from Pop, Open or BeginTransaction are outside the try and reach the caller.
        /// </summary>
        public bool RunAsTransaction(List<string> lstSqls)
        {
            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                // A pooled connection may come back already open, so it is opened only when its
                // state is not Open.
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }

                using (DbTransaction transaction = conn.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < lstSqls.Count; i++)
                        {
                            // Each statement is run as plain text with no parameters, so every
                            // value must already be written into the SQL string.
                            DataBaseHelper.ExecuteNonQuery(transaction, CommandType.Text, lstSqls[i], null);
                        }

                        transaction.Commit();

                        return true;
                    }
                    catch
                    {
                        // Any failure, including one during Commit, rolls back every statement
                        // executed so far. The exception is swallowed, so the caller sees only
                        // false and no error is logged.
                        transaction.Rollback();
                        transaction.Dispose();
                        conn.Close();
                        return false;
                    }
                }
            }
        }
       
        /// <summary>
        /// Lists the tables in the catalog named by SqlHelper.DBDataName whose names start with z
        /// and match '%_fxb' but not '%_2015'. TruncatezfxbTables uses this list to decide which
        /// tables to empty.
        /// </summary>
        public DataTable GetALLFXBTableForTime()
        {
            DataTable dt = null;
            string sql = string.Format("SELECT DISTINCT(TABLE_NAME)  FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_CATALOG = '{0}' AND SUBSTRING(TABLE_NAME,1,1)='z' AND TABLE_NAME LIKE '%_fxb' AND TABLE_NAME NOT LIKE '%_2015'", SqlHelper.DBDataName);
            // This overload takes no connection, so the query runs on the helper's own connection
            // and not on a caller's conn.
            dt = DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            return dt;
        }

        /// <summary>
        /// Reads ZBBH, TableName and biaoti1 from zbflinfo and builds one ModelZBInfo per row from
        /// the open reader. There is no ORDER BY, so the list follows the server's row order.
        /// </summary>
        public ObservableCollection<ModelZBInfo> SelectDBSC()
        {
            ObservableCollection<ModelZBInfo> list = new ObservableCollection<ModelZBInfo>();
            String sqlString = "SELECT ZBBH,TableName,biaoti1 FROM zbflinfo";
            using (DbDataReader reader = DataBaseHelper.ExecuteReader(CommandType.Text, sqlString, null))
            {
                while (reader.Read())
                {
                    // The ModelZBInfo constructor reads the current reader row. The reader is
                    // disposed by the using block once every row has been read.
                    list.Add(new ModelZBInfo(reader));
                }
            }
            return list;
        }
        /// <summary>
        /// Same reader-to-model loop as SelectDBSC, but over every column of zbflinfo_detail, with
        /// one model per detail row and no de-duplication by ZBBH.
        /// </summary>
        public ObservableCollection<ModelZBInfo> SelectAll()
        {
            ObservableCollection<ModelZBInfo> list = new ObservableCollection<ModelZBInfo>();
            String sqlString = "SELECT * FROM zbflinfo_detail";
            using (DbDataReader reader = DataBaseHelper.ExecuteReader(CommandType.Text, sqlString, null))
            {
                while (reader.Read())
                {
                    list.Add(new ModelZBInfo(reader));
                }
            }
            return list;
        }

        /// <summary>
        /// 根据地区代码 查询单位基本
        /// </summary>
        /// <returns></returns>
        public DataTable SelectDJBWithDqdm(string tablename, string guoluLevel, ConnectionBase conn, string dqdm, string dwdm = null)
        {
            // Unlike SelectDJB, a dqdm of "00" selects the whole table with neither a dqdm nor a
            // dwdm condition. The parameters are still attached even though that SQL does not
            // refer to them.
            try
            {
                string sql = string.Empty;
                if (dqdm == "00")
                {
                    sql = string.Format("select * from {0} ", tablename);

                }
                else
                {
                    if (guoluLevel == "2")
                    {
                        // A row matches on either dqdm or sourcedqdm. With guoluLevel "2" the
                        // match is exact; otherwise both columns are matched by prefix.
                        sql = string.Format("select * from {0} where (dqdm=@dqdm or sourcedqdm=@dqdm) ", tablename);
                    }
                    else
                    {
                        sql = string.Format("select * from {0} where (dqdm like @dqdm + '%' or sourcedqdm like @dqdm + '%') ", tablename);
                    }

                    // The dwdm condition applies only outside the "00" case. Null or empty dwdm
                    // again becomes a single space, which matches empty dwdm but not NULL.
                    sql += " and dwdm= @dwdm ";
                }

                DbParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@dqdm", (object)dqdm ?? string.Empty),
                    new SqlParameter("@dwdm", string.IsNullOrEmpty(dwdm) ? " " : dwdm)
                };
                // Runs on the caller's connection. An empty result gives null, and a non-empty one
                // is renamed to tablename as in SelectDJB.
                DataTable dtdata = DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sql, parameters);
                if (dtdata == null || dtdata.Rows.Count == 0)
                    return null;

                dtdata.TableName = tablename;
                return dtdata;
            }
            catch (Exception e)
            {
                // sql is scoped inside the try, so only the exception is logged here, without the
                // statement text.
                log.Error("error", e);//log4net更改
                throw;
            }

        }
        /// <summary>
        /// 截断所用的中间表
        /// </summary>
        /// <returns></returns>
        public bool TruncatezfxbTables()
        {
            // Builds one TRUNCATE TABLE statement for each name returned by GetALLFXBTableForTime.
            // If that lookup returns no rows, an empty list is handed to ExecuteTransaction.
            DataTable dt = GetALLFXBTableForTime();
            List<string> lstSqlsz5fxb = new List<string>();
            string resultsql1 = "TRUNCATE  TABLE {0}";
            string resultsql = string.Empty;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                resultsql = string.Format(resultsql1, dt.Rows[i]["TABLE_NAME"].ToString());
                lstSqlsz5fxb.Add(resultsql);
            }
            // Every truncate goes to DataBaseHelper.ExecuteTransaction as one batch, and the
            // helper's boolean result is returned unchanged.
            return DataBaseHelper.ExecuteTransaction(lstSqlsz5fxb, null);
        }
        /// <summary>
        /// 得到综合表代码和名称
        /// </summary>
        /// <returns></returns>
        public DataTable GetTableZBInfo()
        {
            // The subquery keeps only the smallest ID for each ZBBH, so exactly one row per ZBBH
            // comes back, ordered by ID. DISTINCT applies to the whole selected row, not just to
            // ZBBH.
            string sqlString = "SELECT DISTINCT(ZBBH),TableName,biaoti1,ID FROM zbflinfo_detail WHERE ID in(SELECT MIN(ID) FROM zbflinfo_detail GROUP BY ZBBH) ORDER BY id";

            return DataBaseHelper.GetDataTable(CommandType.Text, sqlString, null);
        }


        /// <summary>
        /// 通过地区代码和序号  查询数据--省A、市D、县B、乡0不进行单位
        /// </summary>
        /// <returns></returns>
        public DataTable SelectDataByxuhao_nodj(string dqdm, string tablename, List<string> xuhao, List<string> var, int casenum, ConnectionBase conn, string lsgxdmlike2 = null)
        {
            // Builds a query over SqlHelper.DBDataName.dbo.tablename that returns xuhao, dqdm and
            // the columns in var for a chosen set of xuhao values.
            string sqlString = string.Empty;
            string value = string.Empty;

            //sum 求和 去掉第一个—并且加上“,”
            for (int i = 0; i < var.Count; i++)
            {
                // Joins the column names with ", ": var ["z01","z02"] gives "z01, z02". The names
                // are inserted as written, so they may also be expressions.
                value += var[i];
                if (i != var.Count - 1)
                    value += ", ";
            }
            //查询多少序号数据
            string xuhaochaxun = " (";
            for (int j = 0; j < xuhao.Count; j++)
            {
                // Each xuhao goes through NumberLiteral, so numeric text stays unquoted and
                // anything else is quoted. For example, ["1","3"] gives " (xuhao=1 or xuhao=3 ) ".
                xuhaochaxun += string.Format("xuhao={0} ", NumberLiteral(xuhao[j]));
                if (j != xuhao.Count - 1)
                {
                    xuhaochaxun += "or ";
                }
            }
            xuhaochaxun += ") ";
            // Only an empty dqdm (not null) reaches the casenum switch. A null dqdm takes the else
            // branch, where EscapeLiteral turns it into dqdm=''.
            if (dqdm == string.Empty)
            {
                switch (casenum)
                {
                    case 0:
                        if (string.IsNullOrEmpty(lsgxdmlike2))
                        {
                            // Keeps rows whose dqdm has seven '0' characters at positions 3 to 9,
                            // so "ab0000000" matches and "ab0100000" does not. Results are ordered
                            // by dqdm and then xuhao.
                            sqlString = string.Format("select xuhao,dqdm, {0} from {1}.dbo.{2} where SubString(dqdm,3,7)='0000000' and {3} order by dqdm,xuhao", value, SqlHelper.DBDataName, tablename, xuhaochaxun);
                        }
                        else
                        {
                            // lsgxdmlike2 is appended as a complete SQL predicate, so the caller
                            // must pass valid condition text, not a bare value.
                            sqlString = string.Format("select xuhao,dqdm, {0} from {1}.dbo.{2} where SubString(dqdm,3,7)='0000000' and {3} and {4} order by dqdm,xuhao", value, SqlHelper.DBDataName, tablename, xuhaochaxun, lsgxdmlike2);
                        }
                        break;
                    default:
                        // Any casenum other than 0 leaves sqlString empty. The method then skips
                        // the query and returns null, the same result as an empty table.
                        sqlString = string.Empty;
                        break;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(lsgxdmlike2))
                {
                    // With a dqdm, only rows for that exact dqdm whose dwdm is NULL or empty are
                    // returned, which leaves out rows that carry a dwdm value.
                    sqlString = string.Format("select xuhao,dqdm, {0} from {1}.dbo.{2} where dqdm='{3}' and {4} and (dwdm is null or dwdm='') order by dqdm,xuhao", value, SqlHelper.DBDataName, tablename, EscapeLiteral(dqdm), xuhaochaxun);
                }
                else
                {
                    // When lsgxdmlike2 is supplied it replaces the empty-dwdm condition rather
                    // than being added to it, so rows that have a dwdm can come back.
                    sqlString = string.Format("select xuhao,dqdm, {0} from {1}.dbo.{2} where dqdm='{3}' and {4} and {5} order by dqdm,xuhao", value, SqlHelper.DBDataName, tablename, EscapeLiteral(dqdm), xuhaochaxun, lsgxdmlike2);
                }
            }

            DataTable dt = null;

            // dt stays null when no SQL was built, so the method returns null without touching the
            // database.
            if (!string.IsNullOrEmpty(sqlString))
            {
                dt = DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sqlString, null);

                if (dt == null || dt.Rows.Count == 0)
                    return null;
            }
            return dt;
        }

        /// <summary>
        /// 针对z14z16  通过地区代码和学校主管级别代码  查询数据  主管级别 全部地区都为空xxlbdm  不进行单位
        /// </summary>
        /// <returns></returns>
        public DataTable SelectZ14Data_bydwdm(string dqdm, string xxlbdm, string lsgxdm, string lsgxdmlike1, string tablename, List<string> var, ConnectionBase conn, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, List<string> dqhbList, string sqsz, string sdpkx, List<string> qhsxList)
        {
            // Selects dqdm, dwdm and the var columns from tablename without joining regioninfo.
            // The attribute columns produced by GetXianAttributeCondition must therefore exist in
            // tablename itself.
            string sqlString = string.Empty;
            string value = string.Empty;

            //sum 求和 去掉第一个—并且加上“,”
            for (int i = 0; i < var.Count; i++)
            {
                value += var[i];
                if (i != var.Count - 1)
                    value += ", ";
            }
            // For "00" the base SQL has no WHERE clause, so the first fragment present (lsgxdm, or
            // else xxlbdm) opens it.
            if ("00" == dqdm)
            {
                sqlString = string.Format("select dqdm,dwdm, {0} from {1}.dbo.{2} ", value, SqlHelper.DBDataName, tablename);

                // lsgxdm, lsgxdmlike1 and xxlbdm are complete predicate fragments. lsgxdmlike1 is
                // used only when lsgxdm is also given, and is then wrapped in parentheses.
                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    sqlString += string.Format(" where {0}", lsgxdm);
                    if (!string.IsNullOrEmpty(lsgxdmlike1))
                    {
                        sqlString += string.Format(" and  ({0})", lsgxdmlike1);
                    }

                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        sqlString += string.Format(" and  {0}", xxlbdm);
                    }
                }
                else if (!string.IsNullOrEmpty(xxlbdm))
                {
                    // When lsgxdm is empty, xxlbdm alone starts the WHERE clause, and lsgxdmlike1
                    // is ignored.
                    sqlString += string.Format(" where  {0}", xxlbdm);
                }
            }
            else
            {

                // For any other dqdm the match is exact, so the base already has a WHERE and every
                // later fragment is joined with "and".
                sqlString = string.Format("select dqdm,dwdm, {0} from {1}.dbo.{2} where dqdm='{3}' ", value, SqlHelper.DBDataName, tablename, EscapeLiteral(dqdm));
                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    sqlString += string.Format(" and {0}", lsgxdm);
                    if (!string.IsNullOrEmpty(lsgxdmlike1))
                    {
                        sqlString += string.Format(" and  ({0})", lsgxdmlike1);
                    }

                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        sqlString += string.Format(" and  {0}", xxlbdm);
                    }
                }
                else if (!string.IsNullOrEmpty(xxlbdm))
                {
                    sqlString += string.Format(" and  {0}", xxlbdm);
                }
            }
            // The region-attribute fragment is added last. Whether it is joined with "where" or
            // "and" depends on whether the text "where" already appears anywhere in sqlString.
            string xzhzwhereCondition = this.GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs, dqhbList, sqsz, sdpkx, qhsxList);
            if (!string.IsNullOrEmpty(xzhzwhereCondition))
            {
                sqlString += sqlString.Contains("where") ? string.Format(" and {0} ", xzhzwhereCondition) : string.Format(" where {0} ", xzhzwhereCondition);
            }
            // Rows are sorted by dqdm, and an empty result comes back as null.
            sqlString += string.Format("  order by dqdm");

            DataTable dt = DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sqlString, null);

            if (dt == null || dt.Rows.Count == 0)
                return null;

            return dt;
        }


        /// <summary>
        /// 通过地区代码和单位主管级别代码  查询数据 主管级别
        /// </summary>
        /// <returns></returns>
        public DataTable SelectData_bydwdm(string dqdm, string xxlbdm, string lsgxdm, string tablename, List<string> var, ConnectionBase conn, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, List<string> dqhbs, string sqsz, string sdpkx, List<string> qhsxList)
        {
            // Like SelectZ14Data_bydwdm but without lsgxdmlike1. It also joins regioninfo as r, so
            // the attribute columns can be resolved from regioninfo, and dqdm is written as j.dqdm
            // because both tables have that column.
            string sqlString = string.Empty;
            string value = string.Empty;
            // //sum 求和 去掉第一个—并且加上“,”
            for (int i = 0; i < var.Count; i++)
            {
                value += var[i];
                if (i != var.Count - 1)
                    value += ", ";
            }
            if ("00" == dqdm)
            {
                // For "00" there is no region filter. regioninfo is still joined, so only rows
                // whose j.dqdm exists in regioninfo are returned.
                sqlString = string.Format("select j.dqdm,dwdm, {0} from {1} j join regioninfo r on j.dqdm=r.dqdm ", value, tablename);
                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    sqlString += string.Format(" where {0}", lsgxdm);
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        sqlString += string.Format(" and  {0}", xxlbdm);
                    }
                }
                else if (!string.IsNullOrEmpty(xxlbdm))
                {
                    sqlString += string.Format(" where  {0}", xxlbdm);
                }
            }
            else
            {
                // For any other dqdm the match is a prefix, so a higher-level dqdm also returns
                // the rows of every region under it.
                sqlString = string.Format("select j.dqdm,dwdm, {0} from {1} j join regioninfo r on j.dqdm=r.dqdm where j.dqdm like '{2}%' ", value, tablename, EscapeLiteral(dqdm));
                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    sqlString += string.Format(" and {0}", lsgxdm);
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        sqlString += string.Format(" and  {0}", xxlbdm);
                    }
                }
                else if (!string.IsNullOrEmpty(xxlbdm))
                {
                    sqlString += string.Format(" and  {0}", xxlbdm);
                }
            }
            // The attribute fragment is appended unqualified. Its columns must be resolvable from
            // j or r without ambiguity.
            string xzhzwhereCondition = this.GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs, dqhbs, sqsz, sdpkx, qhsxList);
            if (!string.IsNullOrEmpty(xzhzwhereCondition))
            {
                sqlString += sqlString.Contains("where") ? string.Format(" and {0} ", xzhzwhereCondition) : string.Format(" where {0} ", xzhzwhereCondition);
            }
            // Sorted by j.dqdm, and an empty result becomes null.
            sqlString += string.Format("  order by j.dqdm");

            DataTable dt = DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sqlString, null);

            if (dt == null || dt.Rows.Count == 0)
                return null;

            return dt;
        }

        /// <summary>
        /// 通过地区代码和学校分类代码、学校主管级别代码                        以及其他条件查询 多个学校类型代码
        /// </summary>
        /// <returns></returns>
        public DataTable SelectData_ByDwdmXzhz(string dqdm, string tablename, List<string> var, ConnectionBase conn, string xxlbdm, string lsgxdm, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs,
                                                 List<string> xxdmList, List<string> xxlbdmList, List<string> lsgxdmList, List<string> gxsxdmList,
                                                 List<string> xxbsList, List<string> mzxxList, List<string> phxList, List<string> zhlgList, List<string> xxhbList,
                                                 List<string> dqhbList, string sqsz, string sdpkx, List<string> syldxList, List<string> qhsxList)
        {
            // Joins tablename (j) with regioninfo (r) and schoolinfo (s, on j.dwdm = s.xxdm), so
            // only rows whose dwdm is a known school are returned. Each optional list becomes its
            // own " and (a or b) " group.
            string sqlString = string.Empty;

            string value = string.Empty;
            //  //sum 求和 去掉第一个—并且加上“,”
            for (int i = 0; i < var.Count; i++)
            {
                // Same comma join of var as the other selectors; the names are inserted as given.
                value += var[i];
                if (i != var.Count - 1)
                    value += ", ";
            }
            string xxdmCondition = string.Empty;
            if (xxdmList != null && xxdmList.Count > 0)
            {
                string[] xxdms = new string[xxdmList.Count];
                for (int i = 0; i < xxdms.Length; i++)
                {
                    // Each school code becomes an equality test on dwdm. For example, ["A","B"]
                    // gives " and ( dwdm='A'  or  dwdm='B' ) ".
                    xxdms[i] = string.Format(" dwdm='{0}' ", EscapeLiteral(xxdmList[i].ToString()));
                }
                xxdmCondition = string.Format(" and ({0}) ", string.Join(" or ", xxdms));
            }
            string xxlbdmCondition = string.Empty;
            if (xxlbdmList != null && xxlbdmList.Count > 0)
            {
                string[] xxlbdms = new string[xxlbdmList.Count];
                for (int i = 0; i < xxlbdms.Length; i++)
                {
                    // xxlbdm is qualified as j.xxlbdm, so the list filters the report table's own
                    // value and not a schoolinfo column.
                    xxlbdms[i] = string.Format(" j.xxlbdm='{0}' ", EscapeLiteral(xxlbdmList[i].ToString()));
                }
                xxlbdmCondition = string.Format(" and ({0}) ", string.Join(" or ", xxlbdms));
            }
            if (!string.IsNullOrEmpty(xxlbdm))
            {
                // The single xxlbdm fragment is textually rewritten from xxlbdm to j.xxlbdm. Every
                // occurrence of that text in the fragment changes, and the result is added after
                // any list group.
                xxlbdmCondition += string.Format(" and ({0}) ", xxlbdm.Replace("xxlbdm", "j.xxlbdm"));
            }
            string lsgxdmCondition = string.Empty;
            if (lsgxdmList != null && lsgxdmList.Count > 0)
            {
                string[] lsgxdms = new string[lsgxdmList.Count];
                for (int i = 0; i < lsgxdms.Length; i++)
                {
                    lsgxdms[i] = string.Format(" j.lsgxdm='{0}' ", EscapeLiteral(lsgxdmList[i].ToString()));
                }
                lsgxdmCondition = string.Format(" and ({0}) ", string.Join(" or ", lsgxdms));

            }
            if (!string.IsNullOrEmpty(lsgxdm))
            {
                // The same rewrite makes a caller-supplied lsgxdm predicate refer to j.lsgxdm, the
                // report table's column.
                lsgxdmCondition += string.Format(" and ({0}) ", lsgxdm.Replace("lsgxdm", "j.lsgxdm"));
            }
            string gxsxdmCondition = string.Empty;
            if (gxsxdmList != null && gxsxdmList.Count > 0)
            {
                string[] gxsxdms = new string[gxsxdmList.Count];
                for (int i = 0; i < gxsxdms.Length; i++)
                {
                    // gxsxdm values go through NumberLiteral, so numeric codes are compared as
                    // numbers against s.gxsxdm.
                    gxsxdms[i] = string.Format(" s.gxsxdm={0} ", NumberLiteral(gxsxdmList[i].ToString()));
                }
                gxsxdmCondition = string.Format(" and ({0}) ", string.Join(" or ", gxsxdms));

            }
            string xxbsCondition = string.Empty;
            if (xxbsList != null && xxbsList.Count > 0)
            {
                string[] xxbss = new string[xxbsList.Count];
                for (int i = 0; i < xxbss.Length; i++)
                {
                    // An xxbs value matches when any one of the four schoolinfo columns educ,
                    // prov, city or coun equals it exactly.
                    xxbss[i] = string.Format(" (s.educ='{0}' or s.prov='{0}' or s.city='{0}' or s.coun='{0}') ", EscapeLiteral(xxbsList[i].ToString()));
                }
                xxbsCondition = string.Format(" and ({0}) ", string.Join(" or ", xxbss));

            }
            string mzxxCondition = string.Empty;
            if (mzxxList != null && mzxxList.Count > 0)
            {
                string[] mzxxs = new string[mzxxList.Count];
                for (int i = 0; i < mzxxs.Length; i++)
                {
                    // s.mzxx is compared for exact equality with each listed value; the
                    // comparisons are joined with or.
                    mzxxs[i] = string.Format(" s.mzxx='{0}' ", EscapeLiteral(mzxxList[i].ToString()));
                }
                mzxxCondition = string.Format(" and ({0}) ", string.Join(" or ", mzxxs));

            }
            string phxCondition = string.Empty;
            if (phxList != null && phxList.Count > 0)
            {
                string[] phxs = new string[phxList.Count];
                for (int i = 0; i < phxs.Length; i++)
                {
                    // s.phx is compared for exact equality with each listed value.
                    phxs[i] = string.Format(" s.phx='{0}' ", EscapeLiteral(phxList[i].ToString()));
                }
                phxCondition = string.Format(" and ({0}) ", string.Join(" or ", phxs));

            }
            string zhlgCondition = string.Empty;
            if (zhlgList != null && zhlgList.Count > 0)
            {
                string[] zhlgs = new string[zhlgList.Count];
                for (int i = 0; i < zhlgs.Length; i++)
                {
                    // Values from zhlgList are compared with s.xxjgxzlbmmc.
                    zhlgs[i] = string.Format(" s.xxjgxzlbmmc='{0}' ", EscapeLiteral(zhlgList[i].ToString()));
                }
                zhlgCondition = string.Format(" and ({0}) ", string.Join(" or ", zhlgs));

            }
            string xxhbCondition = string.Empty;
            if (xxhbList != null && xxhbList.Count > 0)
            {
                string[] xxhbs = new string[xxhbList.Count];
                for (int i = 0; i < xxhbs.Length; i++)
                {
                    // s.xxhb is compared for exact equality with each listed value.
                    xxhbs[i] = string.Format(" s.xxhb='{0}' ", EscapeLiteral(xxhbList[i].ToString()));
                }
                xxhbCondition = string.Format(" and ({0}) ", string.Join(" or ", xxhbs));

            }
            string syldxCondition = string.Empty;
            if (syldxList != null && syldxList.Count > 0)
            {
                string[] syldxs = new string[syldxList.Count];
                for (int i = 0; i < syldxs.Length; i++)
                {
                    // syldx values go through NumberLiteral, like gxsxdm.
                    syldxs[i] = string.Format(" s.syldx={0} ", NumberLiteral(syldxList[i].ToString()));
                }
                syldxCondition = string.Format(" and ({0}) ", string.Join(" or ", syldxs));
            }
            if ("00" == dqdm)
            {
                //拼接语句

                sqlString = string.Format("select j.dqdm,dwdm, {0} from {1} j join regioninfo r on j.dqdm=r.dqdm join schoolinfo s on j.dwdm=s.xxdm where 1=1 ", value, tablename);
            }
            else
            {
                sqlString = string.Format("select j.dqdm,dwdm, {0} from {1} j join regioninfo r on j.dqdm=r.dqdm join schoolinfo s on j.dwdm=s.xxdm where j.dqdm='{2}' ", value, tablename, EscapeLiteral(dqdm));
            }
            // The attribute fragment is built here but appended after all the list groups.
            string xzhzwhereCondition = this.GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs, dqhbList, sqsz, sdpkx, qhsxList);

            // Groups are appended in a fixed order: dwdm, xxlbdm, lsgxdm, gxsxdm, xxbs, mzxx, phx,
            // zhlg, xxhb, syldx. All of them are ANDed, so the order does not change which rows
            // are returned.
            if (!string.IsNullOrEmpty(xxdmCondition))
            {
                sqlString += sqlString.Contains("where") ? string.Format(" {0} ", xxdmCondition) : string.Format(" where {0} ", xxdmCondition);
            }
            if (!string.IsNullOrEmpty(xxlbdmCondition))
            {
                sqlString += sqlString.Contains("where") ? string.Format(" {0} ", xxlbdmCondition) : string.Format(" where {0} ", xxlbdmCondition);
            }
            if (!string.IsNullOrEmpty(lsgxdmCondition))
            {
                sqlString += sqlString.Contains("where") ? string.Format(" {0} ", lsgxdmCondition) : string.Format(" where {0} ", lsgxdmCondition);
            }
            if (!string.IsNullOrEmpty(gxsxdmCondition))
            {
                sqlString += sqlString.Contains("where") ? string.Format(" {0} ", gxsxdmCondition) : string.Format(" where {0} ", gxsxdmCondition);
            }
            if (!string.IsNullOrEmpty(xxbsCondition))
            {
                sqlString += sqlString.Contains("where") ? string.Format(" {0} ", xxbsCondition) : string.Format(" where {0} ", xxbsCondition);
            }
            if (!string.IsNullOrEmpty(mzxxCondition))
            {
                sqlString += sqlString.Contains("where") ? string.Format(" {0} ", mzxxCondition) : string.Format(" where {0} ", mzxxCondition);
            }
            if (!string.IsNullOrEmpty(phxCondition))
            {
                sqlString += sqlString.Contains("where") ? string.Format(" {0} ", phxCondition) : string.Format(" where {0} ", phxCondition);
            }
            if (!string.IsNullOrEmpty(zhlgCondition))
            {
                sqlString += sqlString.Contains("where") ? string.Format(" {0} ", zhlgCondition) : string.Format(" where {0} ", zhlgCondition);
            }
            if (!string.IsNullOrEmpty(xxhbCondition))
            {
                sqlString += sqlString.Contains("where") ? string.Format(" {0} ", xxhbCondition) : string.Format(" where {0} ", xxhbCondition);
            }
            if (!string.IsNullOrEmpty(syldxCondition))
            {
                sqlString += sqlString.Contains("where") ? string.Format(" {0} ", syldxCondition) : string.Format(" where {0} ", syldxCondition);
            }
            if (!string.IsNullOrEmpty(xzhzwhereCondition))
            {
                //拼接成条件
                xzhzwhereCondition = xzhzwhereCondition.Replace("educ", "r.educ").Replace("prov", "r.prov").Replace("city", "r.city").Replace("coun", "r.coun");
                // The four columns are prefixed with r. because schoolinfo also has educ, prov,
                // city and coun (xxbsCondition reads them as s.*). Without the prefix the names
                // would be ambiguous.
                if (sqlString.Contains("where"))
                {
                    // The groups end with ") ", so an "and" is normally inserted; the check only
                    // avoids writing "and and".
                    if (!sqlString.TrimEnd().EndsWith("and"))
                        sqlString += " and ";
                    sqlString += xzhzwhereCondition;
                }
                else
                    sqlString += string.Format(" where {0} ", xzhzwhereCondition);

            }
            sqlString += string.Format("  order by j.dqdm");

            // Runs on the caller's connection, ordered by j.dqdm; no rows gives null.
            DataTable dt = DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sqlString, null);

            if (dt == null || dt.Rows.Count == 0)
                return null;

            return dt;
        }


        /// <summary>
        /// 针对z14z16 通过地区代码和学校分类代码、学校主管级别代码                        以及其他条件查询 多个学校类型代码
        /// </summary>
        /// <returns></returns>
        public DataTable SelectZ14Data_ByDwdmXzhz(string dqdm, string xxlbdm, string lsgxdm, string lsgxdmlike1, string tablename, List<string> var, ConnectionBase conn, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, List<string> xxdmList, List<string> xxlbdmList, List<string> lsgxdmList,
                                               List<string> gxsxdmList, List<string> xxbsList, List<string> mzxxList, List<string> phxList, List<string> zhlgList,
                                                List<string> xxhbList, List<string> dqhbList, string sqsz, string sdpkx, List<string> syldxList, List<string> qhsxList)
        {
            // Combines the scalar fragments of SelectZ14Data_bydwdm with the list groups of
            // SelectData_ByDwdmXzhz over the same three-table join. Here the attribute fragment is
            // added before the lists.
            string sqlString = string.Empty;

            string value = string.Empty;
            //  //sum 求和 去掉第一个—并且加上“,”
            for (int i = 0; i < var.Count; i++)
            {
                value += var[i];
                if (i != var.Count - 1)
                    value += ", ";
            }
            if ("00" == dqdm)
            {
                // For "00" the base has no WHERE, unlike SelectData_ByDwdmXzhz, so the first
                // scalar fragment or the attribute fragment opens it.
                sqlString = string.Format("select j.dqdm,dwdm, {0} from {1} j join regioninfo r on j.dqdm=r.dqdm join schoolinfo s on j.dwdm=s.xxdm ", value, tablename);

                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    // lsgxdm and lsgxdmlike1 are rewritten to j.lsgxdm because schoolinfo also has
                    // an LSGXDM column, and an unqualified name would be ambiguous.
                    sqlString += string.Format(" where {0}", lsgxdm.Replace("lsgxdm", "j.lsgxdm"));
                    if (!string.IsNullOrEmpty(lsgxdmlike1))
                    {
                        sqlString += string.Format(" and  ({0})", lsgxdmlike1.Replace("lsgxdm", "j.lsgxdm"));
                    }

                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        sqlString += string.Format(" and  {0}", xxlbdm.Replace("xxlbdm", "j.xxlbdm"));
                    }
                }
                else if (!string.IsNullOrEmpty(xxlbdm))
                {
                    sqlString += string.Format(" where  {0}", xxlbdm.Replace("xxlbdm", "j.xxlbdm"));
                }
            }
            else
            {
                // For any other dqdm the match on j.dqdm is exact, not a prefix, unlike
                // SelectData_bydwdm.
                sqlString = string.Format("select j.dqdm,dwdm, {0} from {1} j join regioninfo r on j.dqdm=r.dqdm join schoolinfo s on j.dwdm=s.xxdm  where j.dqdm='{2}' ", value, tablename, EscapeLiteral(dqdm));
                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    sqlString += string.Format(" and {0}", lsgxdm.Replace("lsgxdm", "j.lsgxdm"));
                    if (!string.IsNullOrEmpty(lsgxdmlike1))
                    {
                        sqlString += string.Format(" and  ({0})", lsgxdmlike1.Replace("lsgxdm", "j.lsgxdm"));
                    }

                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        sqlString += string.Format(" and  {0}", xxlbdm.Replace("xxlbdm", "j.xxlbdm"));
                    }
                }
                else if (!string.IsNullOrEmpty(xxlbdm))
                {
                    sqlString += string.Format(" and  {0}", xxlbdm.Replace("xxlbdm", "j.xxlbdm"));
                }
            }
            string xzhzwhereCondition = this.GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs, dqhbList, sqsz, sdpkx, qhsxList);
            if (!string.IsNullOrEmpty(xzhzwhereCondition))
            {
                // The educ, prov, city and coun columns are qualified with r. before appending, as
                // in SelectData_ByDwdmXzhz, because schoolinfo has columns of the same names.
                xzhzwhereCondition = xzhzwhereCondition.Replace("educ", "r.educ").Replace("prov", "r.prov").Replace("city", "r.city").Replace("coun", "r.coun");
                sqlString += sqlString.Contains("where") ? string.Format(" and {0} ", xzhzwhereCondition) : string.Format(" where {0} ", xzhzwhereCondition);
            }
            string xxdmCondition = string.Empty;
            if (xxdmList != null && xxdmList.Count > 0)
            {
                string[] xxdms = new string[xxdmList.Count];
                for (int i = 0; i < xxdms.Length; i++)
                {
                    // From here the list groups are built exactly as in SelectData_ByDwdmXzhz,
                    // except that no scalar xxlbdm or lsgxdm text is merged into them.
                    xxdms[i] = string.Format(" dwdm='{0}' ", EscapeLiteral(xxdmList[i].ToString()));
                }
                xxdmCondition = string.Format(" and ({0}) ", string.Join(" or ", xxdms));
            }
            string xxlbdmCondition = string.Empty;
            if (xxlbdmList != null && xxlbdmList.Count > 0)
            {
                string[] xxlbdms = new string[xxlbdmList.Count];
                for (int i = 0; i < xxlbdms.Length; i++)
                {
                    xxlbdms[i] = string.Format(" j.xxlbdm='{0}' ", EscapeLiteral(xxlbdmList[i].ToString()));
                }
                xxlbdmCondition = string.Format(" and ({0}) ", string.Join(" or ", xxlbdms));
            }
            string lsgxdmCondition = string.Empty;
            if (lsgxdmList != null && lsgxdmList.Count > 0)
            {
                string[] lsgxdms = new string[lsgxdmList.Count];
                for (int i = 0; i < lsgxdms.Length; i++)
                {
                    lsgxdms[i] = string.Format(" j.lsgxdm='{0}' ", EscapeLiteral(lsgxdmList[i].ToString()));
                }
                lsgxdmCondition = string.Format(" and ({0}) ", string.Join(" or ", lsgxdms));

            }
            string gxsxdmCondition = string.Empty;
            if (gxsxdmList != null && gxsxdmList.Count > 0)
            {
                string[] gxsxdms = new string[gxsxdmList.Count];
                for (int i = 0; i < gxsxdms.Length; i++)
                {
                    gxsxdms[i] = string.Format(" s.gxsxdm={0} ", NumberLiteral(gxsxdmList[i].ToString()));
                }
                gxsxdmCondition = string.Format(" and ({0}) ", string.Join(" or ", gxsxdms));

            }
            string xxbsCondition = string.Empty;
            if (xxbsList != null && xxbsList.Count > 0)
            {
                string[] xxbss = new string[xxbsList.Count];
                for (int i = 0; i < xxbss.Length; i++)
                {
                    xxbss[i] = string.Format(" (s.educ='{0}' or s.prov='{0}' or s.city='{0}' or s.coun='{0}') ", EscapeLiteral(xxbsList[i].ToString()));
                }
                xxbsCondition = string.Format(" and ({0}) ", string.Join(" or ", xxbss));

            }
            string mzxxCondition = string.Empty;
            if (mzxxList != null && mzxxList.Count > 0)
            {
                string[] mzxxs = new string[mzxxList.Count];
                for (int i = 0; i < mzxxs.Length; i++)
                {
                    mzxxs[i] = string.Format(" s.mzxx='{0}' ", EscapeLiteral(mzxxList[i].ToString()));
                }
                mzxxCondition = string.Format(" and ({0}) ", string.Join(" or ", mzxxs));

            }
            string phxCondition = string.Empty;
            if (phxList != null && phxList.Count > 0)
            {
                string[] phxs = new string[phxList.Count];
                for (int i = 0; i < phxs.Length; i++)
                {
                    phxs[i] = string.Format(" s.phx='{0}' ", EscapeLiteral(phxList[i].ToString()));
                }
                phxCondition = string.Format(" and ({0}) ", string.Join(" or ", phxs));

            }
            string zhlgCondition = string.Empty;
            if (zhlgList != null && zhlgList.Count > 0)
            {
                string[] zhlgs = new string[zhlgList.Count];
                for (int i = 0; i < zhlgs.Length; i++)
                {
                    zhlgs[i] = string.Format(" s.xxjgxzlbmmc='{0}' ", EscapeLiteral(zhlgList[i].ToString()));
                }
                zhlgCondition = string.Format(" and ({0}) ", string.Join(" or ", zhlgs));

            }
            string xxhbCondition = string.Empty;
            if (xxhbList != null && xxhbList.Count > 0)
            {
                string[] xxhbs = new string[xxhbList.Count];
                for (int i = 0; i < xxhbs.Length; i++)
                {
                    xxhbs[i] = string.Format(" s.xxhb='{0}' ", EscapeLiteral(xxhbList[i].ToString()));
                }
                xxhbCondition = string.Format(" and ({0}) ", string.Join(" or ", xxhbs));

            }
            string syldxCondition = string.Empty;
            if (syldxList != null && syldxList.Count > 0)
            {
                string[] syldxs = new string[syldxList.Count];
                for (int i = 0; i < syldxs.Length; i++)
                {
                    syldxs[i] = string.Format(" s.syldx={0} ", NumberLiteral(syldxList[i].ToString()));
                }
                syldxCondition = string.Format(" and ({0}) ", string.Join(" or ", syldxs));
            }
            // Each group already starts with " and ". The "where" fallback adds a WHERE only when
            // nothing before it has.
            if (!string.IsNullOrEmpty(xxdmCondition))
            {
                sqlString += sqlString.Contains("where") ? string.Format(" {0} ", xxdmCondition) : string.Format(" where {0} ", xxdmCondition);
            }
            if (!string.IsNullOrEmpty(xxlbdmCondition))
            {
                sqlString += sqlString.Contains("where") ? string.Format(" {0} ", xxlbdmCondition) : string.Format(" where {0} ", xxlbdmCondition);
            }
            if (!string.IsNullOrEmpty(lsgxdmCondition))
            {
                sqlString += sqlString.Contains("where") ? string.Format(" {0} ", lsgxdmCondition) : string.Format(" where {0} ", lsgxdmCondition);
            }
            if (!string.IsNullOrEmpty(gxsxdmCondition))
            {
                sqlString += sqlString.Contains("where") ? string.Format(" {0} ", gxsxdmCondition) : string.Format(" where {0} ", gxsxdmCondition);
            }
            if (!string.IsNullOrEmpty(xxbsCondition))
            {
                sqlString += sqlString.Contains("where") ? string.Format(" {0} ", xxbsCondition) : string.Format(" where {0} ", xxbsCondition);
            }
            if (!string.IsNullOrEmpty(mzxxCondition))
            {
                sqlString += sqlString.Contains("where") ? string.Format(" {0} ", mzxxCondition) : string.Format(" where {0} ", mzxxCondition);
            }
            if (!string.IsNullOrEmpty(phxCondition))
            {
                sqlString += sqlString.Contains("where") ? string.Format(" {0} ", phxCondition) : string.Format(" where {0} ", phxCondition);
            }
            if (!string.IsNullOrEmpty(zhlgCondition))
            {
                sqlString += sqlString.Contains("where") ? string.Format(" {0} ", zhlgCondition) : string.Format(" where {0} ", zhlgCondition);
            }
            if (!string.IsNullOrEmpty(xxhbCondition))
            {
                sqlString += sqlString.Contains("where") ? string.Format(" {0} ", xxhbCondition) : string.Format(" where {0} ", xxhbCondition);
            }
            if (!string.IsNullOrEmpty(syldxCondition))
            {
                sqlString += sqlString.Contains("where") ? string.Format(" {0} ", syldxCondition) : string.Format(" where {0} ", syldxCondition);
            }
            sqlString += string.Format("  order by j.dqdm");

            // Runs on the caller's connection and returns null for an empty result.
            DataTable dt = DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sqlString, null);

            if (dt == null || dt.Rows.Count == 0)
                return null;

            return dt;
        }

        /// <summary>
        /// 获取角标数据+经费
        /// 用于求和计算逻辑，同一线程内按地区代码缓存角标表
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="var">列名名称</param>
        /// <param name="lsgxdm">隶属关系代码</param>
        /// <param name="conn">数据库连接对象</param>
        /// <returns>返回值为角标值</returns>
        public double SelectJB(string dqdm, string var, string lsgxdm, ConnectionBase conn)
        {
            // The jb cache is keyed on the calling thread's managed id together with dqdm. A
            // repeated call on the same thread for the same dqdm reuses the table, and any change
            // of thread or dqdm reloads it.
            int threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            DataTable jbTable;
            lock (jbCacheLock)
            {
                // The reload test and the load both run inside the lock. Threads therefore wait
                // for each other, and two threads that call in turn reload on every call.
                if (threadId != threadIdCache || string.Compare(dqdm, dqdmCache, true) != 0)
                {
                    threadIdCache = threadId;
                    dqdmCache = dqdm;
                    // jb is read through the helper's own connection; the conn argument is not
                    // used for this query.
                    string sqlString = string.Format("select * from {0}.dbo.jb where dqdm='{1}'", SqlHelper.DBDataName, EscapeLiteral(dqdm));
                    dqdmJBCache = DataBaseHelper.GetDataTable(sqlString);
                }
                // The table reference is copied while the lock is held, so the lookup below uses a
                // consistent table even if another thread replaces the cache afterwards.
                jbTable = dqdmJBCache;
            }

            if (jbTable == null)
                return 0;

            // DataTable.Select filters the cached rows in memory on reserved = lsgxdm. When
            // several rows match, only the first is used.
            DataRow[] dr = jbTable.Select(string.Format("reserved='{0}'", EscapeLiteral(lsgxdm)));
            // var must name a column of jb, because the DataRow indexer throws for an unknown
            // column. A NULL cell gives 0.
            if (dr.Length > 0 && dr[0][var] != null && dr[0][var] != DBNull.Value)
            {
                // The cell is parsed as a double and scaled to a fraction. For example, 35 gives
                // 0.35, and text that does not parse gives 0.
                string value = dr[0][var].ToString();
                double b = 0.0;
                if (!(double.TryParse(value, out b)))
                {
                    b = 0.0;
                }
                //要除以100，获得角标系数
                return b * 0.01;
            }

            return 0;
        }
        /// <summary>
        /// 通过地区代码、隶属关系  查询角标数据
        /// </summary>
        /// <returns></returns>
        public DataTable SelectJB(string dqdm, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, List<string> lsgxdms, List<string> dqhbs, string sqsz, string sdpkx, List<string> qhsxList)
        {
            // Every lsgxdm in the list becomes j.lsgxdm = value, and the tests are joined with or.
            // A null or empty list adds no lsgxdm filter.
            string lsgxdmSql = string.Empty;
            if (lsgxdms != null && lsgxdms.Count > 0)
            {
                string[] lsgxdmsArr = new string[lsgxdms.Count];
                for (int i = 0; i < lsgxdms.Count; i++)
                {
                    lsgxdmsArr[i] = string.Format(" j.lsgxdm='{0}' ", EscapeLiteral(lsgxdms[i]));
                }
                lsgxdmSql = string.Format(" and ({0}) ", string.Join(" or ", lsgxdmsArr));
            }
            // jb (j) is joined with regioninfo (r) on dqdm, and j.dqdm must match exactly. The
            // base always has a WHERE, so the attribute fragment is joined with " and ".
            string sqlString = string.Format("select * from jb j join regioninfo r on j.dqdm=r.dqdm where j.dqdm='{0}' {1} ", EscapeLiteral(dqdm), lsgxdmSql);
            string xzhzwhereCondition = this.GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs, dqhbs, sqsz, sdpkx, qhsxList);
            if (!string.IsNullOrEmpty(xzhzwhereCondition))
            {
                sqlString += string.Format(" and {0} ", xzhzwhereCondition);
            }
            // Runs on the helper's connection and returns null when no row matches.
            DataTable dtdata = DataBaseHelper.GetDataTable(CommandType.Text, sqlString, null);
            if (dtdata == null || dtdata.Rows.Count == 0)
                return null;
            return dtdata;
        }

        /// <summary>
        /// 通过地区代码 查询角标数据——法人单位库
        /// </summary>
        /// <returns></returns>
        public DataTable SelectJ5(string dqdm)
        {

            // j5 is filtered on an exact, parameterized dqdm. A null dqdm is sent as an empty
            // string.
            string sqlString = "select * from j5 where dqdm=@dqdm ";
            DbParameter[] parameters = new SqlParameter[] { new SqlParameter("@dqdm", (object)dqdm ?? string.Empty) };
            DataTable dt = DataBaseHelper.GetDataTable(CommandType.Text, sqlString, parameters);
            if (dt == null || dt.Rows.Count == 0)
                return null;
            return dt;



        }

        /// <summary>
        /// 通过地区代码 查询角标数据——法人单位库 增加隶属关系
        /// </summary>
        /// <returns></returns>
        public DataTable SelectJ5(string dqdm, List<string> lsgxdms)
        {
            // Each lsgxdm gets its own parameter, @lsgxdm0, @lsgxdm1 and so on, numbered by list
            // index, and the tests are joined with or. For example, two codes give " and (
            // lsgxdm=@lsgxdm0  or  lsgxdm=@lsgxdm1 ) ".
            List<DbParameter> parameters = new List<DbParameter>();
            parameters.Add(new SqlParameter("@dqdm", (object)dqdm ?? string.Empty));
            string lsgxdmSql = string.Empty;
            if (lsgxdms != null && lsgxdms.Count > 0)
            {
                string[] lsgxdmsArr = new string[lsgxdms.Count];
                for (int i = 0; i < lsgxdms.Count; i++)
                {
                    lsgxdmsArr[i] = string.Format(" lsgxdm=@lsgxdm{0} ", i);
                    parameters.Add(new SqlParameter("@lsgxdm" + i, (object)lsgxdms[i] ?? string.Empty));
                }
                lsgxdmSql = string.Format(" and ({0}) ", string.Join(" or ", lsgxdmsArr));
            }
            string sqlString = string.Format("select * from j5 where dqdm=@dqdm {0} ", lsgxdmSql);
            // The parameter list is turned into an array, and the query runs on the helper's
            // connection.
            DataTable dt = DataBaseHelper.GetDataTable(CommandType.Text, sqlString, parameters.ToArray());
            if (dt == null || dt.Rows.Count == 0)
                return null;
            return dt;
        }

        /// <summary>
        /// 通过传入地区代码、层数以及单位字典项，进行求和计算
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="levalNum">层数</param>
        /// <param name="lsjbdms">隶属级别代码</param>
        /// <param name="number">sql列数</param>
        /// <param name="tablename">查询表名称</param>
        /// <param name="conn">数据库连接对象</param>
        /// <param name="schoolGuoluLevel">学校过滤级别</param>
        /// <returns>返回求和后的数据</returns>
        public DataTable SelectSumZB(string dqdm, int levalNum, string[] lsjbdms, int number, string tablename, ConnectionBase conn, string schoolGuoluLevel = null)
        {
            //查看层数
            if (levalNum == 3)
            {
                // A level of 3 returns null at once; no query is built.
                return null;
            }

            StringBuilder sqlString = new StringBuilder();
            // Every output row reports the requested dqdm, not the dqdm of the source rows it
            // sums.
            sqlString.AppendFormat("select xuhao,'{0}' as dqdm, lsjbdm ", EscapeLiteral(dqdm));

            for (int i = 1; i <= number; i++)
            {
                // number gives the summed columns z01 to zNN through the D2 format: number 3 gives
                // sum(z01), sum(z02), sum(z03).
                sqlString.AppendFormat(",sum(z{0:D2}) as z{0:D2}", i);
            }

            //拚装选择zf1、zf2
            if (tablename.ToLower().StartsWith("z5"))
            {
                // Tables whose lowercase name starts with "z5" also sum zf1 and zf2.
                for (int i = 1; i <= 2; i++)
                {
                    sqlString.AppendFormat(",sum(zf{0}) as zf{0}", i);
                }
            }

            // levalNum is returned as a constant column levelnum, and dwdm is both selected and
            // grouped.
            sqlString.AppendFormat(",{0} as levelnum", levalNum);
            sqlString.AppendFormat(",dwdm as dwdm");

            StringBuilder lsjbdmString = new StringBuilder();
            if (lsjbdms != null && lsjbdms.Length > 0)
            {
                // The lsjbdms become an OR list, and cutting two characters removes the trailing
                // "or". ["1","2"] gives " (  lsjbdm=1 or lsjbdm=2  ) ".
                lsjbdmString.Append(" ( ");
                foreach (string item in lsjbdms)
                {
                    lsjbdmString.AppendFormat(" lsjbdm={0} or", NumberLiteral(item));
                }
                lsjbdmString.Length -= 2;
                lsjbdmString.Append(" ) ");
            }
            else
            {
                // With no lsjbdms the filter is the always-true 1=1, which keeps the later "and"
                // conditions valid.
                lsjbdmString.Append(" 1=1 ");
            }


            if (levalNum == -1)
            {
                // Level -1 sums every row whose levelnum is 0, leaving out the row whose dqdm is
                // '00', across the whole table.
                sqlString.AppendFormat(" from {0}.dbo.{1} WHERE {2} and levelnum=0 and dqdm<>'00'", SqlHelper.DBDataName, tablename, lsjbdmString.ToString());
            }
            else if (levalNum == 2)
            {
                // Level 2 sums rows with levelnum 3 whose dqdm starts with the requested dqdm.
                sqlString.AppendFormat(" from {0}.dbo.{1} WHERE {3} and levelnum=3 and dqdm like '{2}%'", SqlHelper.DBDataName, tablename, EscapeLiteral(dqdm), lsjbdmString.ToString());
            }
            else if (levalNum == 1)
            {
                if (schoolGuoluLevel != null && schoolGuoluLevel == "4")
                {
                    // With schoolGuoluLevel "4", level 1 also takes rows whose dqdm is the
                    // requested dqdm followed by any two characters and then "99A" or "99B",
                    // provided characters 5 and 6 are "00".
                    sqlString.AppendFormat(" from {0}.dbo.{1} WHERE {3}  and ((levelnum=2 and dqdm like '{2}%') OR ((dqdm LIKE '{2}__99B'OR dqdm LIKE '{2}__99A')AND SUBSTRING (dqdm, 5, 2) = '00'))", SqlHelper.DBDataName, tablename, EscapeLiteral(dqdm), lsjbdmString.ToString());
                }
                else
                {
                    // Otherwise level 1 sums only rows with levelnum 2 under the dqdm prefix.
                    sqlString.AppendFormat(" from {0}.dbo.{1} WHERE {3}  and levelnum=2 and dqdm like '{2}%'", SqlHelper.DBDataName, tablename, EscapeLiteral(dqdm), lsjbdmString.ToString());
                }
            }
            else if (levalNum == 0)
            {
                bool isZXS = false;
                // These four dqdm values, compared ignoring case, take a separate level-0 branch
                // that sums levelnum-2 rows directly.
                if (string.Compare(dqdm, "11", true) == 0 || string.Compare(dqdm, "12", true) == 0 || string.Compare(dqdm, "31", true) == 0 || string.Compare(dqdm, "50", true) == 0)
                {
                    isZXS = true;
                }
                if (isZXS)
                {
                    if (schoolGuoluLevel != null && schoolGuoluLevel == "4")
                    {
                        // With schoolGuoluLevel "4", this branch also adds rows ending in 99A, 99B
                        // or 99C whose characters 3 to 6 are "0000".
                        sqlString.AppendFormat(" from {0}.dbo.{1} WHERE {3} and dqdm like '{2}%' and (levelnum=2 or ((dqdm like '%99B' or dqdm LIKE '%99A' or dqdm LIKE '%99C') and SUBSTRING(dqdm,3,4)='0000'))", SqlHelper.DBDataName, tablename, EscapeLiteral(dqdm), lsjbdmString.ToString());

                    }
                    else
                    {
                        sqlString.AppendFormat(" from {0}.dbo.{1} WHERE {3} and levelnum=2 and dqdm like '{2}%'", SqlHelper.DBDataName, tablename, EscapeLiteral(dqdm), lsjbdmString.ToString());

                    }
                }
                else
                {
                    if (schoolGuoluLevel != null && schoolGuoluLevel == "4")
                    {
                        // Other level-0 regions sum levelnum-1 rows, plus levelnum-2 rows whose
                        // dqdm is nine characters long with positions 3 to 9 all zero. With
                        // schoolGuoluLevel "4", the rows ending in 99A, 99B or 99C are added as
                        // well.
                        sqlString.AppendFormat(" from {0}.dbo.{1} WHERE {3} and dqdm like '{2}%' and (( levelnum=1 or (levelnum=2 and LEN(dqdm)=9 and SUBSTRING(dqdm,3,7)='0000000')) or ((dqdm like '%99B' or dqdm LIKE '%99A' or dqdm LIKE '%99C') and SUBSTRING(dqdm,3,4)='0000'))", SqlHelper.DBDataName, tablename, EscapeLiteral(dqdm), lsjbdmString.ToString());
                    }
                    else
                    {
                        sqlString.AppendFormat(" from {0}.dbo.{1} WHERE {3} and dqdm like '{2}%' and ( levelnum=1 or (levelnum=2 and LEN(dqdm)=9 and SUBSTRING(dqdm,3,7)='0000000'))", SqlHelper.DBDataName, tablename, EscapeLiteral(dqdm), lsjbdmString.ToString());
                    }
                }
            }

            // Rows are grouped by lsjbdm, xuhao and dwdm, so each output row holds the sums for
            // one such combination within the selected region rows.
            sqlString.Append(" GROUP BY lsjbdm, xuhao,dwdm");

            // Runs on the caller's connection, and an empty result gives null.
            DataTable dt = DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sqlString.ToString(), null);

            if (dt == null || dt.Rows.Count == 0)
                return null;

            return dt;
        }

        /// <summary>
        /// 按隶属级别代码为z7、z14类表追加查询条件
        /// </summary>
        /// <param name="tableDBName">表名称</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="sb">要追加条件的查询语句</param>
        /// <param name="lsjbdm">隶属级别代码</param>
        private void LoadDatable_z7orz14DataBylsgxsm(string tableDBName, string dqdm, StringBuilder sb, string lsjbdm)
        {
            //现在区分lsjbdm的数据
            if (lsjbdm != null && lsjbdm.Trim().Length > 0)
            {
                //若是全国
                if (dqdm == "00")
                {
                    // For "00" the caller's SQL has no WHERE yet, so the lsjbdm test opens one.
                    // For any other dqdm the caller has already added WHERE j.dqdm LIKE, so the
                    // test is joined with "and".
                    sb.AppendFormat(" where j.lsjbdm={0} ", NumberLiteral(lsjbdm));
                }
                else
                {
                    sb.AppendFormat(" and j.lsjbdm={0}", NumberLiteral(lsjbdm));
                }


                // The extra s.LSGXDM restrictions depend on the exact, case-sensitive tableDBName
                // and on lsjbdm. Any combination not listed adds nothing, and no restriction is
                // added when lsjbdm is blank.
                if (tableDBName == "z14" && lsjbdm == "1")
                {
                    sb.AppendFormat(@"  and (s.LSGXDM=11 or  s.LSGXDM=12 or s.LSGXDM=14)");
                }

                if (tableDBName == "z14" && lsjbdm == "2")
                {
                    sb.AppendFormat(@" and (s.LSGXDM=21 or  s.LSGXDM=22 or s.LSGXDM=24)");
                }

                if (tableDBName == "z14_2" && lsjbdm == "0")
                {
                    sb.AppendFormat(@" and (s.LSGXDM=14 or s.LSGXDM=24)");
                }

                if (tableDBName == "z14_1" && lsjbdm == "0")
                {
                    sb.AppendFormat(@" and (s.LSGXDM=11 or s.LSGXDM=21 or s.LSGXDM=12 or s.LSGXDM=22)");
                }

                if (tableDBName == "z14_1" && lsjbdm == "1")
                {
                    sb.AppendFormat(@" and (s.LSGXDM=11 or s.LSGXDM=12)");
                }

                if (tableDBName == "z14_1" && lsjbdm == "2")
                {
                    sb.AppendFormat(@" and (s.LSGXDM=21 or s.LSGXDM=22)");
                }

                if (tableDBName == "z14_1_1" && lsjbdm == "0")
                {
                    sb.AppendFormat(@" and (s.LSGXDM=11 or s.LSGXDM=21)");
                }

                if (tableDBName == "z14_1_2" && lsjbdm == "0")
                {
                    sb.AppendFormat(@" and (s.LSGXDM=12 or s.LSGXDM=22)");
                }
            }
        }




        /// <summary>
        /// Dispatches on the lowercase table-name prefix. z7 and z14 tables join schoolinfo to get
        /// xxmc, z8, z9 and z10 join regioninfo and expose dqmc as xxmc, and every other table is
        /// read directly.
        /// </summary>
        public DataTable LoadDataTable(string tableDBName, string dqdm, string lsjbdm, string dwdm)
        {
            StringBuilder sqlString = new StringBuilder();

            //获得表名
            string tablename = tableDBName.ToLower();

            // "z14" also catches z14_1, z14_2 and similar; LoadDatable_z7orz14DataBylsgxsm then
            // tells these apart by their exact names.
            if (tablename.StartsWith("z7") || tablename.StartsWith("z14"))
            {
                if (dqdm == "00")
                {
                    // The "00" branch has no region filter, so all of the table's rows that join
                    // to schoolinfo are returned, optionally narrowed by lsjbdm and dwdm.
                    sqlString.AppendFormat("select j.*,s.xxmc from {0} j join  schoolinfo s on j.dwdm=s.xxdm ", tableDBName);
                    LoadDatable_z7orz14DataBylsgxsm(tableDBName, dqdm, sqlString, lsjbdm);
                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        sqlString.AppendFormat(" and j.dwdm='{0}'", EscapeLiteral(dwdm));
                    }
                }
                else
                {
                    sqlString.AppendFormat("select j.*,s.xxmc from {0} j join schoolinfo s on j.dwdm=s.xxdm ", tableDBName);
                    // For any other dqdm, a prefix match on j.dqdm returns that region and every
                    // region under it.
                    sqlString.AppendFormat(" WHERE j.dqdm like '{0}%' ", EscapeLiteral(dqdm));
                    LoadDatable_z7orz14DataBylsgxsm(tableDBName, dqdm, sqlString, lsjbdm);
                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        sqlString.AppendFormat(" and j.dwdm='{0}'", EscapeLiteral(dwdm));
                    }
                }
                // School tables are sorted by dwdm, while the region tables below are sorted by
                // dqdm.
                sqlString.AppendFormat(" order by j.dwdm ");
            }
            else if (tablename.StartsWith("z8") || tablename.StartsWith("z9") || tablename.StartsWith("z10"))
            {
                if (dqdm == "00")
                {
                    // In z8, z9 and z10 the dwdm holds a region code, so it is joined to
                    // regioninfo.dqdm to get a display name.
                    sqlString.AppendFormat("select j.*,r.dqmc as xxmc from {0} j join regioninfo r on j.dwdm=r.dqdm ", tableDBName);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        sqlString.AppendFormat(" where j.lsjbdm={0} ", NumberLiteral(lsjbdm));
                    }
                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        sqlString.AppendFormat(" and j.dwdm='{0}'", EscapeLiteral(dwdm));
                    }
                }
                else
                {
                    sqlString.AppendFormat("select j.*,r.dqmc as xxmc from {0} j join regioninfo r on j.dwdm=r.dqdm ", tableDBName);
                    sqlString.AppendFormat(" WHERE j.dqdm like '{0}%' ", EscapeLiteral(dqdm));
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        sqlString.AppendFormat(" and j.lsjbdm={0}", NumberLiteral(lsjbdm));
                    }
                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        sqlString.AppendFormat(" and j.dwdm='{0}'", EscapeLiteral(dwdm));
                    }

                }
                sqlString.AppendFormat(" order by j.dqdm ");
            }
            else
            {
                sqlString.AppendFormat("select * from {0} ", tableDBName);
                if (!string.IsNullOrEmpty(dwdm))
                {

                    // With a dwdm, every row for that unit under the dqdm prefix is returned,
                    // sorted by xuhao only when dqdm is nine characters long.
                    sqlString.AppendFormat(" WHERE dqdm like '{0}%'", EscapeLiteral(dqdm));
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        sqlString.AppendFormat(" and lsjbdm={0}", NumberLiteral(lsjbdm));
                    }
                    sqlString.AppendFormat(" and dwdm='{0}'", EscapeLiteral(dwdm));

                    if (dqdm.Length == 9)
                    {
                        sqlString.AppendFormat(" order by xuhao");
                    }
                }
                else
                {
                    // Without a dwdm, only the region's own rows (exact dqdm, NULL or empty dwdm)
                    // are returned, sorted by xuhao.
                    sqlString.AppendFormat(" WHERE dqdm='{0}'", EscapeLiteral(dqdm));
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        sqlString.AppendFormat(" and lsjbdm={0}", NumberLiteral(lsjbdm));
                    }
                    sqlString.AppendFormat(" and (dwdm is null or dwdm='')");
                    sqlString.AppendFormat(" order by xuhao");
                }
            }
            // Unlike most selectors, this returns the helper's table as it is, so an empty result
            // comes back as an empty table and not null.
            return DataBaseHelper.GetDataTable(CommandType.Text, sqlString.ToString(), null);
        }
        /// <summary>
       /// 保存教育部数据
        /// </summary>
        public void SaveJiaoYuBuLuRuShuJu(double value)
        {
            // Stores value under the appvar key 'z00': a count decides between insert and update,
            // and these are two separate statements.
            String sqlString = "select count(*) from appvar where KeyName='z00' ";
            int count = DataBaseHelper.ExecuteScalar<int>(sqlString);
            string noneSqlString = string.Empty;
            if (count == 0)
            {
                // The double is turned into text with string.Format under the current culture and
                // stored as a quoted string in Value.
                noneSqlString = string.Format("insert into appvar(KeyName,Value) VALUES( 'z00', '{0}') ", value);
            }
            else
            {
                noneSqlString = string.Format("update appvar set Value='{0}' where KeyName='z00' ", value);
            }
            DataBaseHelper.ExecuteNonQuery(CommandType.Text, noneSqlString, null);
        }
        /// <summary>
        /// 查询教育部汇总数据  数据库名称
        /// </summary>
        /// <returns></returns>
        public double GetJiaoYuBuLuRuShuJu(string dbName)
        {
            String sqlString = string.Format("select value from {0}.dbo.appvar where keyname='z00' ", dbName);
            Object obj = DataBaseHelper.ExecuteScalar(CommandType.Text, sqlString, null);
            if (obj != null && obj != DBNull.Value)
            {
                return Convert.ToDouble(obj);
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 查询教育部汇总数据
        /// </summary>
        /// <returns></returns>
        public double GetJiaoYuBuLuRuShuJu()
        {
            // Same as the overload above, but reads appvar in the current database.
            String sqlString = "select value from appvar where keyname='z00' ";
            Object obj = DataBaseHelper.ExecuteScalar(CommandType.Text, sqlString, null);
            if (obj != null && obj != DBNull.Value)
            {
                return Convert.ToDouble(obj);
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 行政汇总功能——合计数据不做单位条件限制
        /// </summary>
        /// <param name="tableDBName">数据库名</param>
        /// <param name="dqdmsArray">查询的地区代码</param>
        /// <param name="lsjbdm">隶属级别代码</param>
        /// <returns>返回一个合计的数据表</returns>
        public DataTable LoadDataTable_XZHZ(string tableDBName, string[] dqdmsArray, string lsjbdm)
        {
            // Returns rows for several regions at once. School and region tables list their rows,
            // and every other table sums z01 to zNN per xuhao across the given dqdm values.
            StringBuilder sqlString = new StringBuilder();
            //获得表名
            string tablename = tableDBName.ToLower();
            if (tablename.StartsWith("z7") || tablename.StartsWith("z14"))
            {
                sqlString.AppendFormat("select j.*,s.xxmc from {0} j join schoolinfo s on j.dwdm=s.xxdm where (", tableDBName);
                //拼接
                foreach (string str in dqdmsArray)
                {
                    // "00" is skipped, so it adds no prefix term. For example, ["ab","00","cd"]
                    // gives "where ( j.dqdm like 'ab%' or j.dqdm like 'cd%' ) ".
                    if (str != "00")
                    {
                        sqlString.AppendFormat(" j.dqdm like '{0}%' or", EscapeLiteral(str));
                    }

                }
                // If every entry was "00", no term was added and the text still ends in "where (".
                // That clause is then removed, which leaves no region filter.
                if (sqlString.ToString().EndsWith("("))
                {
                    sqlString.Replace("where (", "");
                }
                else
                {
                    // Removes the trailing "or" from the last term and closes the parenthesis.
                    sqlString.Length -= 2;
                    sqlString.Append(" ) ");
                }
                //如果没有设置lsjbdm为空，显示所有数据。否则显示用户自定义的数据
                if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                {
                    //注意是AND还是WHERE
                    if (sqlString.ToString().Contains("where"))
                    {
                        sqlString.AppendFormat(" and j.lsjbdm={0}", NumberLiteral(lsjbdm));
                    }
                    else
                    {
                        sqlString.AppendFormat(" where j.lsjbdm={0}", NumberLiteral(lsjbdm));
                    }
                }
                sqlString.AppendFormat(" order by j.dwdm ");
            }
            else if (tablename.StartsWith("z8") || tablename.StartsWith("z9") || tablename.StartsWith("z10"))
            {
                sqlString.AppendFormat("select j.*,r.dqmc as xxmc from {0} j join regioninfo r on j.dwdm=r.dqdm where (", tableDBName);

                //拼接
                foreach (string str in dqdmsArray)
                {
                    if (str != "00")
                    {
                        sqlString.AppendFormat(" j.dqdm like '{0}%' or", EscapeLiteral(str));
                    }
                }
                if (sqlString.ToString().EndsWith("("))
                {
                    sqlString.Replace("where (", "");
                }
                else
                {
                    sqlString.Length -= 2;
                    sqlString.Append(" ) ");
                }
                //如果没有设置lsjbdm为空，显示所有数据。否则显示用户自定义的数据
                if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                {
                    //注意是AND还是WHERE
                    if (sqlString.ToString().Contains("where"))
                    {
                        sqlString.AppendFormat(" and j.lsjbdm={0}", NumberLiteral(lsjbdm));
                    }
                    else
                    {
                        sqlString.AppendFormat(" where j.lsjbdm={0}", NumberLiteral(lsjbdm));
                    }
                }
                sqlString.AppendFormat(" order by j.dqdm ");
            }
            else
            {
                //查询综内所有z类的字段个数
                string elementZsql = string.Format("select count(name) from syscolumns where id=object_id('{0}') AND name LIKE 'z%' AND SUBSTRING(name,2,1)<>'f' ", EscapeLiteral(tableDBName));
                int hElementCount = DataBaseHelper.ExecuteScalar<int>(elementZsql);
                //拼接SQL
                sqlString.AppendFormat("select xuhao,'00' as dqdm,{0} as lsjbdm ", NumberLiteral(lsjbdm));

                for (int i = 1; i <= hElementCount; i++)
                    sqlString.AppendFormat(",sum(z{0:D2}) as z{0:D2}", i);
                sqlString.AppendFormat(" from {0} where (", tableDBName);

                //拼接
                foreach (string str in dqdmsArray)
                {
                    // Here "00" is not skipped, and every dqdm is matched exactly rather than by
                    // prefix.
                    sqlString.AppendFormat(" dqdm='{0}' or", EscapeLiteral(str));
                }
                sqlString.Length -= 2;
                sqlString.Append(" ) ");
                //如果没有设置lsjbdm为空，显示所有数据。否则显示用户自定义的数据
                if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                {
                    sqlString.AppendFormat(" and lsjbdm={0}", NumberLiteral(lsjbdm));
                }
                // Rows with levelnum 4 are left out of the sums, and the result has one row per
                // xuhao.
                sqlString.AppendFormat(" and levelnum<>4 group by xuhao ");
            }
            return DataBaseHelper.GetDataTable(CommandType.Text, sqlString.ToString(), null);
        }
        #endregion

        #region 数据验证公式计算逻辑方法

        /// <summary>
        /// 判断数据是否匹配指定的分地区属性
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="xzqh"></param>
        /// <param name="sxmz"></param>
        /// <param name="gmlq"></param>
        /// <param name="bjsx"></param>
        /// <param name="jjsx"></param>
        /// <param name="lptk"></param>
        /// <param name="dqbs"></param>
        /// <returns></returns>
        public bool IsMatchedXian(string dqdm, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, List<string> dqhbs, string sqsz, string sdpkx, List<string> qhsxList)
        {
            // Returns true when regioninfo has at least one row with exactly this dqdm that also
            // meets every given attribute condition. With no attributes it only checks that dqdm
            // exists.
            string condition = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs, dqhbs, sqsz, sdpkx, qhsxList);
            condition = string.IsNullOrEmpty(condition) ? string.Format(" dqdm='{0}' ", EscapeLiteral(dqdm)) : string.Format(" dqdm='{0}' and {1}", EscapeLiteral(dqdm), condition);
            string sqlString = string.Format("select count(*) from regioninfo where {0}", condition);

            // A NULL or missing scalar is treated as no match.
            object count = DataBaseHelper.ExecuteScalar(CommandType.Text, sqlString, null);
            if (count != null && count != DBNull.Value)
            {
                if (Convert.ToInt32(count) <= 0)
                    return false;

                return true;
            }
            return false;
        }

        /// <summary>
        /// 获得指定分地区属性的条件
        /// </summary>
        /// <param name="xzqh"></param>
        /// <param name="sxmz"></param>
        /// <param name="gmlq"></param>
        /// <param name="bjsx"></param>
        /// <param name="jjsx"></param>
        /// <param name="lptk"></param>
        /// <param name="dqbs"></param>
        /// <returns></returns>
        private string GetXianAttributeCondition(string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, List<string> dqhbList, string sqsz, string sdpkx, List<string> qhsxList)
        {
            // For each attribute, a non-empty value is split on an ASCII or full-width semicolon,
            // with empty pieces dropped, and the pieces are ORed in parentheses. The groups are
            // joined with "and". xzqh "A;B" alone gives "( xzqh='A'  or xzqh='B' ) ".
            string whereCondition = string.Empty;
            string[] splitStrings = new string[] { ";", "；" };
            //拼接语句

            if (!string.IsNullOrEmpty(xzqh))
            {
                string[] count = xzqh.Split(splitStrings, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < count.Length; i++)
                {
                    if (i == 0)
                        whereCondition += string.Format("( xzqh='{0}' ", EscapeLiteral(count[i]));
                    else
                        whereCondition += string.Format(" or xzqh='{0}' ", EscapeLiteral(count[i]));
                }
                whereCondition += ")";

            }
            // Each separator check adds " and" only when the text is non-empty and does not
            // already end in "and". This stops empty attributes from producing "and and".
            if (!string.IsNullOrEmpty(whereCondition))
                whereCondition += " and";
            if (!string.IsNullOrEmpty(sxmz))
            {
                string[] count = sxmz.Split(splitStrings, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < count.Length; i++)
                {
                    if (i == 0)
                        whereCondition += string.Format("( sxmz='{0}' ", EscapeLiteral(count[i]));
                    else
                        whereCondition += string.Format(" or sxmz='{0}' ", EscapeLiteral(count[i]));
                }
                whereCondition += ")";
            }
            if (!string.IsNullOrEmpty(whereCondition) && !whereCondition.EndsWith("and"))
                whereCondition += " and";
            if (!string.IsNullOrEmpty(gmlq))
            {
                string[] count = gmlq.Split(splitStrings, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < count.Length; i++)
                {
                    if (i == 0)
                        whereCondition += string.Format("( gmlq='{0}' ", EscapeLiteral(count[i]));
                    else
                        whereCondition += string.Format(" or gmlq='{0}' ", EscapeLiteral(count[i]));
                }
                whereCondition += ")";
            }
            if (!string.IsNullOrEmpty(whereCondition) && !whereCondition.EndsWith("and"))
                whereCondition += " and";
            if (!string.IsNullOrEmpty(bjsx))
            {
                string[] count = bjsx.Split(splitStrings, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < count.Length; i++)
                {
                    if (i == 0)
                        whereCondition += string.Format("( bjsx='{0}' ", EscapeLiteral(count[i]));
                    else
                        whereCondition += string.Format(" or bjsx='{0}' ", EscapeLiteral(count[i]));
                }
                whereCondition += ")";
            }
            if (!string.IsNullOrEmpty(whereCondition) && !whereCondition.EndsWith("and"))
                whereCondition += " and";
            if (!string.IsNullOrEmpty(jjsx))
            {
                string[] count = jjsx.Split(splitStrings, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < count.Length; i++)
                {
                    if (i == 0)
                        whereCondition += string.Format("( jjsx='{0}' ", EscapeLiteral(count[i]));
                    else
                        whereCondition += string.Format(" or jjsx='{0}' ", EscapeLiteral(count[i]));
                }
                whereCondition += ")";
            }
            if (!string.IsNullOrEmpty(whereCondition) && !whereCondition.EndsWith("and"))
                whereCondition += " and";
            if (!string.IsNullOrEmpty(lptk))
            {
                string[] count = lptk.Split(splitStrings, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < count.Length; i++)
                {
                    if (i == 0)
                        whereCondition += string.Format("( lptk='{0}' ", EscapeLiteral(count[i]));
                    else
                        whereCondition += string.Format(" or lptk='{0}' ", EscapeLiteral(count[i]));
                }
                whereCondition += ")";
            }
            if (!string.IsNullOrEmpty(whereCondition) && !whereCondition.EndsWith("and"))
                whereCondition += " and";
            // dqhbList and qhsxList are used entry by entry without splitting, so a list item that
            // contains a semicolon stays one value.
            if (dqhbList != null && dqhbList.Count > 0)
            {
                for (int i = 0; i < dqhbList.Count; i++)
                {
                    if (i == 0)
                        whereCondition += string.Format("( dqhb='{0}' ", EscapeLiteral(dqhbList[i]));
                    else
                        whereCondition += string.Format(" or dqhb='{0}' ", EscapeLiteral(dqhbList[i]));
                }
                whereCondition += ")";
            }
            if (!string.IsNullOrEmpty(whereCondition) && !whereCondition.EndsWith("and"))
                whereCondition += " and";
            if (qhsxList != null && qhsxList.Count > 0)
            {
                for (int i = 0; i < qhsxList.Count; i++)
                {
                    if (i == 0)
                        whereCondition += string.Format("( qhsx='{0}' ", EscapeLiteral(qhsxList[i]));
                    else
                        whereCondition += string.Format(" or qhsx='{0}' ", EscapeLiteral(qhsxList[i]));
                }
                whereCondition += ")";
            }
            if (!string.IsNullOrEmpty(whereCondition) && !whereCondition.EndsWith("and"))
                whereCondition += " and";
            if (!string.IsNullOrEmpty(sqsz))
            {
                // sqsz is a single value, not split, and it writes its own trailing "and".
                whereCondition += string.Format(@"( sqsz='{0}')  and", EscapeLiteral(sqsz));
            }
            if (!string.IsNullOrEmpty(sdpkx))
            {
                string[] count = sdpkx.Split(splitStrings, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < count.Length; i++)
                {
                    if (i == 0)
                        whereCondition += string.Format("( sdpkx='{0}' ", EscapeLiteral(count[i]));
                    else
                        whereCondition += string.Format(" or sdpkx='{0}' ", EscapeLiteral(count[i]));
                }
                whereCondition += ")";
            }
            if (!string.IsNullOrEmpty(whereCondition) && !whereCondition.EndsWith("and"))
                whereCondition += " and";
            if (!string.IsNullOrEmpty(dqbs))
            {
                string[] count = dqbs.Split(splitStrings, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < count.Length; i++)
                {
                    if (i == 0)
                        whereCondition += string.Format("( (educ like '%{0}%' or prov like '%{0}%' or city like '%{0}%' or coun like '%{0}%') ", EscapeLiteral(count[i]));
                    else
                        whereCondition += string.Format(" or (educ like '%{0}%' or prov like '%{0}%' or city like '%{0}%' or coun like '%{0}%') ", EscapeLiteral(count[i]));
                }
                whereCondition += ")";
            }
            // The last connector is cut at its last "and". With no attributes the result is empty,
            // and callers then skip the fragment.
            if (!string.IsNullOrEmpty(whereCondition) && whereCondition.EndsWith("and"))
                whereCondition = whereCondition.Substring(0, whereCondition.LastIndexOf("and"));
            return whereCondition;
        }

        /// <summary>
        /// 转义字符串常量中的单引号
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            // Doubles every single quote so the value can go inside a '...' literal: it's becomes
            // it''s. Null gives an empty string.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// 数值按原样输出，其他值按字符串常量输出
        /// </summary>
        private static string NumberLiteral(string value)
        {
            decimal number;
            // Only an optional leading sign, digits and a decimal point, under the invariant
            // culture, count as numeric. "12" and "-3.5" come back unchanged and unquoted, while
            // "1,000" and "01A" are quoted through EscapeLiteral.
            if (value != null && decimal.TryParse(value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
            {
                // The original text is returned, not a reformatted number, so "007" stays 007 and
                // is compared numerically.
                return value;
            }
            return "'" + EscapeLiteral(value) + "'";
        }
        /// <summary>
        /// 通过数据库名，地区代码，查询表名，隶属级别代码查询数据
        /// </summary>
        /// <returns></returns>
        public DataTable SelectLastDataTableByDataBaseName(string dataBaseName, string tableDBName, string dqdm, string lsjbdm)
        {
            // Same table families as LoadDataTable, but every table name is prefixed with
            // dataBaseName.dbo. There is no dwdm filter and no extra LSGXDM restriction for z14
            // variants.
            StringBuilder sqlString = new StringBuilder();
            //获得表名
            string tablename = tableDBName.ToLower();
            if (tablename.StartsWith("z7") || tablename.StartsWith("z14"))
            {
                if (dqdm == "00")
                {
                    sqlString.AppendFormat("select j.*,s.xxmc from {1}.dbo.{0} j join  {1}.dbo.schoolinfo s on j.dwdm=s.xxdm ", tableDBName, dataBaseName);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        // For "00" a non-blank lsjbdm opens the WHERE clause. Otherwise the lsjbdm
                        // test follows the dqdm prefix test.
                        sqlString.AppendFormat(" where j.lsjbdm={0} ", NumberLiteral(lsjbdm));
                    }


                }
                else
                {
                    sqlString.AppendFormat("select j.*,s.xxmc from {1}.dbo.{0} j join {1}.dbo.schoolinfo s on j.dwdm=s.xxdm ", tableDBName, dataBaseName);
                    sqlString.AppendFormat(" WHERE j.dqdm like '{0}%' ", EscapeLiteral(dqdm));
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        sqlString.AppendFormat(" and j.lsjbdm={0}", NumberLiteral(lsjbdm));
                    }
                }
                sqlString.AppendFormat(" order by j.dwdm ");
            }
            else if (tablename.StartsWith("z8") || tablename.StartsWith("z9") || tablename.StartsWith("z10"))
            {
                if (dqdm == "00")
                {
                    sqlString.AppendFormat("select j.*,r.dqmc as xxmc from {1}.dbo.{0} j join {1}.dbo.regioninfo r on j.dwdm=r.dqdm ", tableDBName, dataBaseName);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        sqlString.AppendFormat(" where j.lsjbdm={0} ", NumberLiteral(lsjbdm));
                    }
                }
                else
                {
                    sqlString.AppendFormat("select j.*,r.dqmc as xxmc from {1}.dbo.{0} j join {1}.dbo.regioninfo r on j.dwdm=r.dqdm ", tableDBName, dataBaseName);
                    sqlString.AppendFormat(" WHERE j.dqdm like '{0}%' ", EscapeLiteral(dqdm));
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        sqlString.AppendFormat(" and j.lsjbdm={0}", NumberLiteral(lsjbdm));
                    }
                }
                sqlString.AppendFormat(" order by j.dqdm ");
            }
            else
            {
                sqlString.AppendFormat("select * from {1}.dbo.{0} ", tableDBName, dataBaseName);
                // Other tables are matched on an exact dqdm and are not sorted.
                sqlString.AppendFormat(" WHERE dqdm='{0}'", EscapeLiteral(dqdm));
                if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                {
                    sqlString.AppendFormat(" and lsjbdm={0}", NumberLiteral(lsjbdm));
                }
            }
            return DataBaseHelper.GetDataTable(CommandType.Text, sqlString.ToString(), null);
        }
        #endregion


        /// <summary>
        /// 获得基本数据
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable SelectJB(string dqdm)
        {
            string sqlString = string.Empty;
            // For a real region, the four j_zjs_* columns of jb are summed under the dqdm prefix,
            // grouped by lsgxdm and reserved, and each result row reports the requested dqdm.
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sqlString = string.Format("select '{0}' AS dqdm,lsgxdm,reserved,sum(j_zjs_qsnkjczzc)as j_zjs_qsnkjczzc,sum(j_zjs_qsnbfjy) as j_zjs_qsnbfjy,sum(j_zjs_ybggyspxzc) as j_zjs_ybggyspxzc,sum(j_zjs_ybggysbfjy) as j_zjs_ybggysbfjy from jb", EscapeLiteral(dqdm));
                sqlString += string.Format(" where dqdm LIKE '{0}%' GROUP BY lsgxdm,reserved", EscapeLiteral(dqdm));
            }

            // For a null, empty or "00" dqdm, sqlString stays empty and is still passed to the
            // helper.
            DataTable dtdata = DataBaseHelper.GetDataTable(CommandType.Text, sqlString, null);
            if (dtdata == null || dtdata.Rows.Count == 0)
                return null;
            return dtdata;
        }
        /// <summary>
        /// 查询综补z00教育部数据
        /// </summary>
        /// <returns></returns>
        public DataTable SelectData_nodj(string dqdm, string tablename, List<string> var, ConnectionBase conn, string lsgxdm = null)
        {

            // Every var column is summed under its own name. ["a","b"] gives " sum(a) as a,
            // sum(b) as b".
            string sqlString = string.Empty;
            string value = string.Empty;
            //拿到求合的列名称
            for (int i = 0; i < var.Count; i++)
            {
                //加上查询
                value += string.Format(" sum({0}) as {0}", var[i]);
                //去除最后一个
                if (i != var.Count - 1)
                    value += ", ";
            }
            if (dqdm == "00")
            {
                //拼接语句
                sqlString = string.Format("select '00' as dqdm,lsgxdm,reserved,{0} from {1}.dbo.{2} ", value, SqlHelper.DBDataName, tablename);
                // Any non-null lsgxdm, an empty one included, replaces the SQL with a version that
                // adds a prefix LIKE on lsgxdm.
                if (lsgxdm != null)
                {
                    sqlString = string.Format("select '00' as dqdm,lsgxdm,reserved,{0} from {1}.dbo.{2} where lsgxdm like '{3}%' ", value, SqlHelper.DBDataName, tablename, EscapeLiteral(lsgxdm));
                }
            }
            else
            {


                // For a region, every row under the dqdm prefix is summed, and the result reports
                // the requested dqdm.
                sqlString = string.Format("select '{0}' as dqdm,lsgxdm,reserved,{1} from {2}.dbo.{3} where dqdm like '{4}%' ", EscapeLiteral(dqdm), value, SqlHelper.DBDataName, tablename, EscapeLiteral(dqdm));
                if (lsgxdm != null)
                {
                    sqlString = string.Format("select '{0}' as dqdm,lsgxdm,reserved,{1} from {2}.dbo.{3} where dqdm  like '{4}%' and lsgxdm like '{5}%' ", EscapeLiteral(dqdm), value, SqlHelper.DBDataName, tablename, EscapeLiteral(dqdm), EscapeLiteral(lsgxdm));
                }
            }
            // Each base string ends in a space, so "group by" can be appended without a separator.
            // The result has one row per lsgxdm and reserved pair.
            sqlString += string.Format("group by lsgxdm,reserved");

            DataTable dt = DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sqlString, null);

            if (dt == null || dt.Rows.Count == 0)
                return null;

            return dt;
        }

        public DataTable SelectJB(string xjdqdm, bool isXiangji)
        {
            string sqlString = string.Empty;
            // Only the first six characters of xjdqdm are used, so it must be at least six
            // characters long, or Substring throws. The code is checked for "0000" at characters 3
            // to 6, then for "00" at characters 5 and 6.
            if (xjdqdm.Substring(2, 4) == "0000")
            {
                // When characters 3 to 6 are "0000", the six-character prefix, such as "ab0000",
                // matches every jb row that starts with it.
                sqlString = string.Format("select * from jb j join regioninfo r on j.dqdm=r.dqdm where j.dqdm like '{0}%' ", EscapeLiteral(xjdqdm.Substring(0, 6)));
            }
            else if (xjdqdm.Substring(4, 2) == "00")
            {
                // When only characters 5 and 6 are "00", the prefix "abcd00" is matched the same
                // way.
                sqlString = string.Format("select * from jb j join regioninfo r on j.dqdm=r.dqdm where j.dqdm like '{0}%' ", EscapeLiteral(xjdqdm.Substring(0, 6)));
            }
            else
            {
                // Otherwise jb.dqdm must equal the first six characters exactly.
                sqlString = string.Format("select * from jb j join regioninfo r on j.dqdm=r.dqdm where j.dqdm='{0}' ", EscapeLiteral(xjdqdm.Substring(0, 6)));
            }

            DataTable dt = DataBaseHelper.GetDataTable(CommandType.Text, sqlString, null);

            if (dt == null || dt.Rows.Count == 0)
                return null;

            return dt;
        }
        /// <summary>
        /// 执行生成简版表的sql语句--存储过程中包括地区列表和填报情况的判断规则
        /// </summary>
        /// <param name="sql">存储过程的名称</param>
        /// <param name="dqdm">选中的地区代码</param>
        /// <param name="levelnum">行政级别判断</param>
        /// <param name="isGenerateSchool">判断是否生成学校简表</param>
        public void ExecuteZbDqListGenerateSql(string sql, string dqdm, int levelnum, int isGenerateSchool)
        {
            // The sql text runs as CommandType.Text with @dqdm, @levelnum and @generateschool
            // bound, so the text itself must refer to those names, for example when calling a
            // procedure.
            SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@dqdm",SqlDbType.NVarChar,9),
                new SqlParameter("@levelnum",SqlDbType.SmallInt,2),
                new SqlParameter("@generateschool",SqlDbType.SmallInt,2)
            };
            // dqdm is bound to an NVarChar parameter of size 9.
            parameters[0].Value = dqdm;
            parameters[1].Value = levelnum;
            parameters[2].Value = isGenerateSchool;
            DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }
        /// <summary>
        /// 执行生成简版表的sql语句--存储过程中不包括地区列表和填报情况的判断规则
        /// </summary>
        /// <param name="sql">存储过程的名称</param>
        /// <param name="levelnum">行政级别判断</param>
        /// <param name="generateschool">判断是否生成学校简表 levelnum==999表示全国</param>
        public void ExecuteZbGenerateSql(string sql, int levelnum, int generateschool)
        {
            // Like ExecuteZbDqListGenerateSql without @dqdm; the two SmallInt parameters come from
            // CreateParameter.
            DbParameter[] dbparameters = CreateParameter(levelnum, generateschool);
            DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, dbparameters);
        }
        /// <summary>
        /// 创建执行存储过程时使用的参数
        /// </summary>
        /// <param name="levelnum">行政级别判断</param>
        /// <param name="generateschool">判断是否生成学校简表 levelnum==999表示全国</param>
        /// <returns></returns>
        public DbParameter[] CreateParameter(int levelnum, int generateschool)
        {
            // Builds a new array on every call, because a SqlParameter cannot belong to two
            // commands at once.
            SqlParameter[] pra = new SqlParameter[]{
                new SqlParameter("@levelnum",SqlDbType.SmallInt,2),
                new SqlParameter("@generateschool",SqlDbType.SmallInt,2)
            };
            pra[0].Value = levelnum;
            pra[1].Value = generateschool;
            return pra;
        }

        /// <summary>
        /// 更改综补数据中学校的行政级别为学校级
        /// </summary>
        /// <param name="tableName">综补数据表名</param>
        public void UpdateXueXiaoLevelNum(string tableName)
        {
            // Rows whose dwdm is eleven characters long get levelnum 4, the value that
            // LoadDataTable_XZHZ and GetLevelNum callers treat as school level.
            string sql = string.Format("update {0} set levelnum=4 where LEN(dwdm)=11;", tableName);
            DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
        }

        /// <summary>
        /// 更改综补表中学校数据的行政级别为学校
        /// </summary>
        /// <param name="isXZHZ">是否是行政汇总综补表</param>
        public void UpdateXueXiaoLevelNum(bool isXZHZ)
        {
            // Applies the same levelnum update to every table GetAllZbTables returns, as one
            // ExecuteTransaction batch. The helper's result is ignored.
            DataTable dt = GetAllZbTables(isXZHZ);
            List<string> lstSqls = new List<string>();

            String sql1 = "update {0} set levelnum=4 where LEN(dwdm)=11;";
            string sql = string.Empty;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                sql = string.Format(sql1, dt.Rows[i]["TABLE_NAME"].ToString());
                lstSqls.Add(sql);
            }
            DataBaseHelper.ExecuteTransaction(lstSqls, null);
        }
        /// <summary>
        /// 截断所有表
        /// </summary>
        /// <param name="isXZHZ">是否是行政汇总综补表</param>
        /// <returns></returns>
        public bool TruncateZbTables(bool isXZHZ)
        {
            // Truncates every table GetAllZbTables returns, in one batch, and returns the helper's
            // success flag.
            DataTable dt = GetAllZbTables(isXZHZ);
            List<string> lstSqls = new List<string>();
            String sql1 = "TRUNCATE  TABLE {0}";
            string sql = string.Empty;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                sql = string.Format(sql1, dt.Rows[i]["TABLE_NAME"].ToString());
                lstSqls.Add(sql);
            }
            return DataBaseHelper.ExecuteTransaction(lstSqls, null);
        }
        /// <summary>
        /// 查询所有综补数据表名
        /// </summary>
        /// <param name="isXZHZ"></param>
        /// <returns></returns>
        private DataTable GetAllZbTables(bool isXZHZ)
        {
            string sql = string.Empty;
            if (isXZHZ)
            {
                // The xzhz set is every z table whose name matches '%_xzhz'.
                sql = string.Format("SELECT DISTINCT(TABLE_NAME)  FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_CATALOG = '{0}' AND SUBSTRING(TABLE_NAME,1,1)='z' AND TABLE_NAME LIKE '%_xzhz';", SqlHelper.DBDataName);
            }
            else
            {
                // The normal set is every z table except those matching '%_xzhz' and those
                // starting with zbf, which keeps zbflinfo and zbflinfo_detail out of truncates and
                // updates.
                sql = string.Format("SELECT DISTINCT(TABLE_NAME)  FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_CATALOG = '{0}' AND SUBSTRING(TABLE_NAME,1,1)='z' AND TABLE_NAME NOT LIKE '%_xzhz' AND TABLE_NAME NOT LIKE 'zbf%'", SqlHelper.DBDataName);
            }
            return DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
        }
        /// <summary>
        /// 按表名截断综补数据
        /// </summary>
        /// <param name="tableNameList">综补数据表名集合，如z1、z8等</param>
        /// <param name="isXZHZ">是否是行政汇总综补表</param>
        public void TruncateZbTable(List<string> tableNameList, bool isXZHZ)
        {
            string sql = string.Empty;
            List<string> lstSqls = new List<string>();
            string sql1 = "TRUNCATE TABLE {0};";
            for (int j = 0; j < tableNameList.Count; j++)
            {
                // Turns a table name into a groupbh value: lowercase it, change "zb" to 综补, drop
                // "_1" and "_2", then change "z" to 综. "z14_1_2" becomes "z14" and then 综14.
                string groupBH = tableNameList[j].ToLower().Replace("zb", "综补").Replace("_1", "").Replace("_2", "").Replace("z", "综");
                DataTable dt = GetZbTables(groupBH);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Every TableName in the group is truncated. When isXZHZ is set, the _xzhz
                    // copy is truncated instead.
                    string tablename = isXZHZ ? dt.Rows[i]["TableName"].ToString() + "_xzhz" : dt.Rows[i]["TableName"].ToString();
                    sql = string.Format(sql1, tablename);
                    lstSqls.Add(sql);
                }
            }
            // All truncates for all groups run in one ExecuteTransaction call, and the result is
            // not checked.
            DataBaseHelper.ExecuteTransaction(lstSqls, null);
        }

        /// <summary>
        /// 根据模块编号查询该模块对应哪些综补表
        /// </summary>
        /// <param name="groupBH">模块编号</param>
        /// <returns></returns>
        private DataTable GetZbTables(string groupBH)
        {
            // Returns each distinct TableName listed for the groupbh in zbflinfo_detail, with
            // groupbh bound as a parameter.
            string sql = @"SELECT DISTINCT(TableName) FROM zbflinfo_detail WHERE groupbh = @groupbh;";
            DbParameter[] parameters = new SqlParameter[] { new SqlParameter("@groupbh", (object)groupBH ?? string.Empty) };
            return DataBaseHelper.GetDataTable(CommandType.Text, sql, parameters);
        }
        /// <summary>
        /// 按表名更改综补数据中学校的行政级别为学校级
        /// </summary>
        /// <param name="tableNameList">综补数据表名集合，如z1、z8等</param>
        /// <param name="isXZHZ">是否是行政汇总综补表</param>
        public void UpdateXueXiaoLevelNum(List<string> tableNameList, bool isXZHZ)
        {
            string sql = string.Empty;
            List<string> lstSqls = new List<string>();
            String sql1 = "update {0} set levelnum=4 where LEN(dwdm)=11;";

            // Maps names to groups exactly as TruncateZbTable does, then sets levelnum 4 for rows
            // with 11-character dwdm in each table of each group.
            for (int j = 0; j < tableNameList.Count; j++)
            {
                string groupBH = tableNameList[j].ToLower().Replace("zb", "综补").Replace("_1", "").Replace("_2", "").Replace("z", "综");
                DataTable dt = GetZbTables(groupBH);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string tablename = isXZHZ ? dt.Rows[i]["TableName"].ToString() + "_xzhz" : dt.Rows[i]["TableName"].ToString();
                    sql = string.Format(sql1, tablename);
                    lstSqls.Add(sql);
                }
            }
            DataBaseHelper.ExecuteTransaction(lstSqls, null);
        }
        /// <summary>
        /// 查询综补表，全量数据，主要用于地市级修改后跳转到相应数据
        /// </summary>
        /// <param name="tableDBName">综补表明</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="lsjbdm">隶属级别代码</param>
        /// <param name="dwdm">单位代码</param>
        /// <returns></returns>
        public DataTable LoadDataTableAllData(string tableDBName, string dqdm, string lsjbdm, string dwdm)
        {
            // Matches LoadDataTable for the school and region families. For z17 and every other
            // table it returns a complete grid of expected rows for one exact dqdm, filled with
            // data where it exists.
            StringBuilder sqlString = new StringBuilder();
            //获得表名
            string tablename = tableDBName.ToLower();
            if (tablename.StartsWith("z7") || tablename.StartsWith("z14"))
            {
                if (dqdm == "00")
                {
                    sqlString.AppendFormat("select j.*,s.xxmc from {0} j join  schoolinfo s on j.dwdm=s.xxdm ", tableDBName);
                    LoadDatable_z7orz14DataBylsgxsm(tableDBName, dqdm, sqlString, lsjbdm);
                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        sqlString.AppendFormat(" and j.dwdm='{0}'", EscapeLiteral(dwdm));
                    }
                }
                else
                {
                    sqlString.AppendFormat("select j.*,s.xxmc from {0} j join schoolinfo s on j.dwdm=s.xxdm ", tableDBName);
                    sqlString.AppendFormat(" WHERE j.dqdm like '{0}%' ", EscapeLiteral(dqdm));
                    LoadDatable_z7orz14DataBylsgxsm(tableDBName, dqdm, sqlString, lsjbdm);
                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        sqlString.AppendFormat(" and j.dwdm='{0}'", EscapeLiteral(dwdm));
                    }
                }
                sqlString.AppendFormat(" order by j.dwdm ");
            }
            else if (tablename.StartsWith("z8") || tablename.StartsWith("z9") || tablename.StartsWith("z10"))
            {
                if (dqdm == "00")
                {
                    sqlString.AppendFormat("select j.*,r.dqmc as xxmc from {0} j join regioninfo r on j.dwdm=r.dqdm ", tableDBName);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        sqlString.AppendFormat(" where j.lsjbdm={0} ", NumberLiteral(lsjbdm));
                    }
                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        sqlString.AppendFormat(" and j.dwdm='{0}'", EscapeLiteral(dwdm));
                    }
                }
                else
                {
                    sqlString.AppendFormat("select j.*,r.dqmc as xxmc from {0} j join regioninfo r on j.dwdm=r.dqdm ", tableDBName);
                    sqlString.AppendFormat(" WHERE j.dqdm like '{0}%' ", EscapeLiteral(dqdm));
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        sqlString.AppendFormat(" and j.lsjbdm={0}", NumberLiteral(lsjbdm));
                    }
                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        sqlString.AppendFormat(" and j.dwdm='{0}'", EscapeLiteral(dwdm));
                    }

                }
                sqlString.AppendFormat(" order by j.dqdm ");
            }
            else if (tablename.StartsWith("z17"))
            {
                // For z17, a physical table dbo.temptable_xuhao holding xuhao 1 to 6 is dropped
                // and recreated on every call, then left-joined to the region's own rows. Six rows
                // always come back, and lsjbdm is fixed at 3.
                sqlString.AppendFormat(@"IF OBJECT_ID(N'dbo.temptable_xuhao', N'U') IS NOT NULL DROP TABLE dbo.temptable_xuhao;
CREATE TABLE temptable_xuhao(xuhao SMALLINT NULL);
INSERT INTO temptable_xuhao VALUES (1),(2),(3),(4),(5),(6);
SELECT t.*,3 as lsjbdm,z.* FROM temptable_xuhao t LEFT JOIN (SELECT * FROM {0} WHERE dqdm='{1}' and (dwdm is null or dwdm='')) z ON t.xuhao=z.xuhao;
", tableDBName, EscapeLiteral(dqdm));

            }
            else
            {
                // The expected grid pairs each LSJBDM in glbflinfo with each xuhao in glbzbinfo
                // for this table name. A left join then adds the region's rows for exact dqdm with
                // empty dwdm, so missing data shows up as NULL columns, sorted by xuhao and then
                // lsjbdm.
                sqlString.AppendFormat(@"SELECT result.xuhao,result.lsjbdm,z.* FROM (SELECT xuhao,lsjbdm FROM (SELECT LSJBDM,TableName FROM glbflinfo WHERE TableName='{0}') gf LEFT JOIN (SELECT xuhao,biaomings FROM glbzbinfo WHERE biaomings='{0}') gz ON gf.TableName=gz.biaomings) result LEFT JOIN (SELECT * FROM {0} WHERE dqdm='{1}' and (dwdm is null or dwdm='')) z ON result.xuhao=z.xuhao AND result.lsjbdm=z.lsjbdm ORDER BY result.xuhao,result.lsjbdm;", tableDBName, EscapeLiteral(dqdm));
            }
            return DataBaseHelper.GetDataTable(CommandType.Text, sqlString.ToString(), null);
        }

        #region 计算逻辑修改相关
        /// <summary>
        /// 获取地区的行政级别
        /// </summary>
        public int GetLevelNum(string DQDM)
        {
            // Null or blank input gives -2 and "00" gives -1, both without a query. Otherwise
            // levelNum comes from regioninfo, with -2 when no row is found.
            if (DQDM == null || DQDM == string.Empty || DQDM.Trim().Length == 0)
            {
                return -2;
            }

            if (DQDM == "00") { return -1; }
            int num = -2;
            string sqlString = string.Format("select levelNum from {0}.dbo.regioninfo where DQDM=@dqdm ", SqlHelper.DBDataName);
            DbParameter[] parameters = new SqlParameter[] { new SqlParameter("@dqdm", DQDM) };
            DataTable dt = DataBaseHelper.GetDataTable(CommandType.Text, sqlString, parameters);
            if (dt != null && dt.Rows.Count > 0)
            {
                // The first row's levelNum is converted through its text with int.Parse.
                num = int.Parse(dt.Rows[0]["levelNum"].ToString());
            }
            return num;
        }

        /// <summary>
        /// 根据DBName查询，地区代码查询一条记录的序号
        /// </summary>
        /// <param name="DBName">表名</param>
        /// <param name="dqdm">地区代码</param>
        public DataTable SelectOne(string DBName, string dqdm)
        {
            DataTable dt = null;
            // Returns at most one xuhao for the exact dqdm, and the table is returned even when
            // empty.
            string sqlString = string.Format("select top 1 xuhao from {0}.dbo.{1} where dqdm=@dqdm ", SqlHelper.DBDataName, DBName);
            DbParameter[] parameters = new SqlParameter[] { new SqlParameter("@dqdm", (object)dqdm ?? string.Empty) };
            dt = DataBaseHelper.GetDataTable(CommandType.Text, sqlString, parameters);
            return dt;
        }
        #endregion
        #region 验证扩展
        /// <summary>
        /// 判断中间表都还在不在
        /// </summary>
        public bool JUDGE()
        {
            // Returns true when dbo.z1_fxb exists as a user table, so that table alone is taken as
            // the sign that the _fxb tables are present.
            DataTable dt = null;
            //对于无效导入导出的表还是要把这张表留下
            string sqlString = "select * from dbo.sysobjects where id = object_id(N'[dbo].[z1_fxb]') and OBJECTPROPERTY(id, N'IsUserTable') = 1 ";
            dt = DataBaseHelper.GetDataTable(CommandType.Text, sqlString, null);
            if (dt != null && dt.Rows.Count != 0)
            { return true; }
            return false;
        }
        #endregion

        public ObservableCollection<ModelZBInfo> Select()
        {
            ObservableCollection<ModelZBInfo> list = new ObservableCollection<ModelZBInfo>();
            // NOT EXISTS keeps, for each ZBBH, the row with no smaller id, which is the same
            // choice GetTableZBInfo makes, but with every column and no ordering.
            String sqlString = @"select * from zbflinfo_detail a where not exists (select 1 from zbflinfo_detail where ZBBH = a.ZBBH and id < a.id)";
            using (DbDataReader reader = DataBaseHelper.ExecuteReader(CommandType.Text, sqlString, null))
            {
                while (reader.Read())
                {
                    list.Add(new ModelZBInfo(reader));
                }
            }
            return list;
        }
        /// <summary>
        /// 获得综补中biaoti2的具体名字举例：“小学-机关单位”
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="Lsjbdm"></param>
        /// <returns></returns>
        public string Selectbiaoti2(string TableName, string Lsjbdm)
        {
            List<DbParameter> parameters = new List<DbParameter>();
            String sqlString = string.Format("select biaoti2 from dbo.zbflinfo_detail");
            // A blank TableName returns null without querying. Lsjbdm narrows the lookup only when
            // it is non-blank.
            if (TableName != null && TableName != string.Empty && TableName.Trim().Length != 0)
            {
                sqlString += " where TableName=@TableName ";
                parameters.Add(new SqlParameter("@TableName", TableName));
            }
            else
            {
                return null;
            }
            if (Lsjbdm != null && Lsjbdm != string.Empty && Lsjbdm.Trim().Length != 0)
            {
                sqlString += " and Lsjbdm=@Lsjbdm ";
                parameters.Add(new SqlParameter("@Lsjbdm", Lsjbdm));
            }
            DataTable dt = DataBaseHelper.GetDataTable(CommandType.Text, sqlString, parameters.ToArray());
            // A value is returned only when exactly one detail row matches. No row or several rows
            // both give null.
            if (dt == null || dt.Rows.Count != 1)
                return null;
            return dt.Rows[0]["biaoti2"].ToString();
        }
        /// <summary>
        /// 查询数据
        /// </summary>
        /// <returns></returns>
        public DataTable SelectData_nodj(string dqdm, string tablename, List<string> var, ConnectionBase conn, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, List<string> dqhbs, string sqsz, string sdpkx, List<string> qhsxList, string lsgxdm = null)
        {
            // Returns the var columns as they are, without summing. When attribute conditions
            // exist it joins regioninfo and qualifies dqdm and lsgxdm with j., and otherwise it
            // reads tablename alone.
            string sqlString = string.Empty;
            string value = string.Empty;
            for (int i = 0; i < var.Count; i++)
            {
                value += var[i];
                if (i != var.Count - 1)
                    value += ", ";
            }
            string xzhzwhereCondition = this.GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs, dqhbs, sqsz, sdpkx, qhsxList);
            if (dqdm == "00")
            {
                if (string.IsNullOrEmpty(xzhzwhereCondition))
                {
                    sqlString = string.Format("select dqdm, {0} from {1}.dbo.{2} order by dqdm", value, SqlHelper.DBDataName, tablename);
                }
                else
                {
                    sqlString = string.Format("select j.dqdm as dqdm, {0} from {1}.dbo.{2} j join regioninfo r on j.dqdm=r.dqdm where {3} order by dqdm", value, SqlHelper.DBDataName, tablename, xzhzwhereCondition);
                }
                // Any non-null lsgxdm replaces the SQL chosen above with a version that adds a
                // prefix LIKE on lsgxdm; the attribute join is kept when there is one.
                if (lsgxdm != null)
                {
                    if (string.IsNullOrEmpty(xzhzwhereCondition))
                    {
                        sqlString = string.Format("select dqdm, {0} from {1}.dbo.{2} where lsgxdm like '{3}%' order by dqdm", value, SqlHelper.DBDataName, tablename, EscapeLiteral(lsgxdm));
                    }
                    else
                    {
                        sqlString = string.Format("select j.dqdm as dqdm, {0} from {1}.dbo.{2} j join regioninfo r on j.dqdm=r.dqdm where (j.lsgxdm like '{3}%') and {4} order by dqdm", value, SqlHelper.DBDataName, tablename, EscapeLiteral(lsgxdm), xzhzwhereCondition);
                    }
                }
            }
            else
            {
                if (string.IsNullOrEmpty(xzhzwhereCondition))
                {
                    // For a region the dqdm match is exact, and rows are sorted by dqdm in every
                    // form.
                    sqlString = string.Format("select dqdm, {0} from {1}.dbo.{2} where dqdm='{3}' order by dqdm", value, SqlHelper.DBDataName, tablename, EscapeLiteral(dqdm));
                }
                else
                {
                    sqlString = string.Format("select j.dqdm as dqdm, {0} from {1}.dbo.{2} j join regioninfo r on j.dqdm=r.dqdm where j.dqdm='{3}' and {4} order by dqdm", value, SqlHelper.DBDataName, tablename, EscapeLiteral(dqdm), xzhzwhereCondition);
                }
                if (lsgxdm != null)
                {
                    if (string.IsNullOrEmpty(xzhzwhereCondition))
                    {
                        sqlString = string.Format("select dqdm, {0} from {1}.dbo.{2} where dqdm='{3}' and lsgxdm like '{4}%' order by dqdm", value, SqlHelper.DBDataName, tablename, EscapeLiteral(dqdm), EscapeLiteral(lsgxdm));
                    }
                    else
                    {
                        sqlString = string.Format("select j.dqdm as dqdm, {0} from {1}.dbo.{2} j join regioninfo r on j.dqdm=r.dqdm where j.dqdm='{3}' and (j.lsgxdm like '{4}%') and {5} order by dqdm", value, SqlHelper.DBDataName, tablename, EscapeLiteral(dqdm), EscapeLiteral(lsgxdm), xzhzwhereCondition);
                    }
                }
            }
            // Runs on the caller's connection, and an empty result gives null.
            DataTable dt = DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sqlString, null);
            if (dt == null || dt.Rows.Count == 0)
                return null;
            return dt;
        }
        /// <summary>
        ///查询验证关系式表zbflinfo_detail中，表名为非空的整个表
        /// </summary>
        /// <returns></returns>
        public DataTable SelectDelete()
        {
            // Lists each distinct ZBBH and TableName pair from zbflinfo_detail, and returns null
            // when there are none.
            String sqlString = "SELECT DISTINCT(ZBBH),TableName FROM zbflinfo_detail";
            DataTable dt = DataBaseHelper.GetDataTable(CommandType.Text, sqlString, null);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            return dt;
        }
        /// <summary>
        ///删除某一个表的数据
        /// </summary>
        public void DeleteData(string TableName)
        {
            // Truncates one table in the SqlHelper.DBDataName database, with the name inserted as
            // given.
            String sqlString = string.Format(@"TRUNCATE  TABLE {0}.dbo.{1}", SqlHelper.DBDataName, TableName);
            DataBaseHelper.ExecuteNonQuery(CommandType.Text, sqlString, null);
            return;
        }
    }
}
