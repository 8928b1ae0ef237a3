/*
 * Builds MySQL text by string formatting and runs it through SqlHelper.DataBaseHelper to read and
 * maintain indicator tables, returning DataTables, model collections or scalars. Queries fall into
 * a few groups: detail rows by region or unit, sums of child-level rows into a parent region
 * chosen by levelnum, lookups in the j5 and jb base tables, column selections narrowed by region
 * attribute filters that GetXianAttributeCondition turns into one predicate, metadata reads from
 * zbflinfo_detail in the main database, and truncating or zeroing tables. Some statements qualify
 * tables with SqlHelper.DBDataName, DBMainName or a caller's database name; others rely on the
 * connection's current database. The only state shared across calls is a one-entry jb cache
 * guarded by a lock. Many readers return null rather than an empty table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Model;
using System.Collections.ObjectModel;
using System.Diagnostics;
using ModelZBInfo = Beldevo.Model._2015.ModelZBInfo;
namespace Beldevo.Year_2017_Rep.DataAccess.Zbinfor
{
    /// <summary>
    /// 指标口径
    /// </summary>
    public class MySqlDALZb : IDALZb
    {
        /// <summary>
        /// Used only by the two SelectDJB variants, which log a failure and rethrow it.
        /// </summary>
        private readonly static log4net.ILog log = log4net.LogManager.GetLogger(typeof(MySqlDALZb));

        /// <summary>
        /// jb rows for dqdmCache, loaded by the thread in threadIdCache and reused only while both
        /// still match.
        /// </summary>
        private DataTable dqdmJBCache;
        /// <summary>
        /// Region code whose jb rows are cached. It is compared case-insensitively.
        /// </summary>
        private string dqdmCache = string.Empty;
        /// <summary>
        /// Managed thread id of the last loader. A call from any other thread reloads even for the
        /// same region.
        /// </summary>
        private int threadIdCache;
        /// <summary>
        /// Serialises the check-and-reload of the three cache fields so they always describe the
        /// same load.
        /// </summary>
        private readonly object jbCacheLock = new object();

        #region 单表（单级）有多个指标

        /// <summary>
        /// 全部department数据
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="dqdm"></param>
        /// <param name="guoluLevel"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        public DataTable SelectDJB(string tablename, string dqdm,string guoluLevel, ConnectionBase conn, string dwdm = null)
        {
            // Any exception is logged and then rethrown with throw;, which keeps the original
            // stack trace.
            try
            {
                string sqlstr = string.Empty;
                // Only guoluLevel "2" restricts to the exact dqdm. Any other value, null included,
                // uses a prefix match, so sub-regions are included too.
                if (guoluLevel == "2")//学校过录级别为次级，就只从学校的学校过录表过录
                {
                    sqlstr = string.Format("select * from {0} where dqdm= '{1}' ", tablename, dqdm);
                }
                else//学校过录级别为次级，就从学校的学校过录表和区县各自的表过录
                {
                    sqlstr = string.Format("select * from {0} where dqdm like '{1}%' ", tablename, dqdm);
                }
                // Without dwdm, the filter becomes dwdm= ' ' with a single space, so only rows
                // whose dwdm compares equal to a space are returned, not all units.
                if (!string.IsNullOrEmpty(dwdm))
                {
                    sqlstr += string.Format(" and dwdm= '{0}' ",dwdm);
                }
                else
                {
                    sqlstr += string.Format(" and dwdm= '{0}' ",' ');
                }
                // Writes the statement to the Trace listeners before it runs.
                Trace.WriteLine(sqlstr);

                // Runs on the caller's connection. The table name is unqualified, so it resolves
                // in that connection's current database.
                DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sqlstr, null);

                // No rows gives null, so callers must check for null before using the table.
                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }
                else
                {
                    // The table is named after its source so callers can tell results apart.
                    dt.TableName = tablename;
                    return dt;
                }
            }
            catch (Exception ex)
            {
                log.Error("error", ex);
                throw;
            }
        }

        public DataTable SelectDJBWithDqdm(string tablename, string guoluLevel, ConnectionBase conn, string dqdm, string dwdm = null)
        {
            try
            {
                string sqlstr = string.Empty; ;
                // Region 00 returns the whole table. guoluLevel and dwdm are then ignored,
                // including the single-space dwdm filter.
                if (dqdm == "00")
                {
                    sqlstr = string.Format("select * from {0} ", tablename);
                }
                else
                {
                    if (guoluLevel == "2")//学校过录级别为次级，就只从学校的学校过录表过录
                    {
                        // A row matches if either its own dqdm or its sourcedqdm equals the region
                        // code.
                        sqlstr = string.Format("select * from {0} where (dqdm='{1}' or sourcedqdm='{1}') ", tablename, dqdm);
                    }
                    else
                    {
                        // Prefix form of the same test: dqdm 41 matches rows whose dqdm or
                        // sourcedqdm starts with 41.
                        sqlstr = string.Format("select * from {0} where (dqdm like '{1}%' or sourcedqdm like '{1}%') ", tablename, dqdm);
                    }
                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        sqlstr += string.Format(" and dwdm= '{0}' ", dwdm);
                    }
                    else
                    {
                        sqlstr += string.Format(" and dwdm= '{0}' ", ' ');
                    }

                }

                DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sqlstr, null);

                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }
                else
                {
                    dt.TableName = tablename;
                    return dt;
                }
            }
            catch (Exception ex)
            {
                log.Error("error", ex);
                throw;
            }
        }



        /// <summary>
        /// 从当前库查询地区过录数据
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="levalNum">本地区的级别：0、1、2，-1表示全国</param>
        /// <param name="lsjbdm">分部的历史级别代码</param>
        /// <param name="tablename">分部的表名</param>
        public DataTable SelectSumZB(string dqdm, int levalNum, string[] lsjbdms, int number, string tablename, ConnectionBase conn, string schoolGuoluLevel = null)
        {
            // A level of 3 returns null without querying. Nothing is summed upward at that level.
            if (levalNum == 3)
            {//学校的地区就是学校的填报所在地区，不需要从层层累加，只需要在类别层面过录
                return null;
            }
            StringBuilder sb = new StringBuilder();

            // Every summed row is labelled with the requested dqdm, not the child codes it was
            // built from.
            sb.AppendFormat("select xuhao,'{0}' as dqdm, lsjbdm ", dqdm);
            //数据列   

            for (int i = 1; i <= number; i++)
            {
                // Worked case: number 3 emits sum(z01) as z01, sum(z02) as z02 and sum(z03) as
                // z03. Number 0 emits no value columns.
                sb.AppendFormat(",sum(z{0:D2}) as z{0:D2}", i);
            }
            // Tables whose name starts with z5, in any letter case, also sum zf1 and zf2.
            if (tablename.ToLower().StartsWith("z5")) //加上分项
            {
                for (int i = 1; i <= 2; i++)
                {
                    sb.AppendFormat(",sum(zf{0}) as zf{0}", i);
                }
            }
            // The output levelnum is the caller's level, so summed rows are tagged as belonging to
            // that level.
            sb.AppendFormat(",{0} as levelnum", levalNum);
            sb.AppendFormat(",dwdm as dwdm");
            StringBuilder sql = new StringBuilder();
            // Worked case: lsjbdms {"1","2"} gives ( lsjbdm=1 or lsjbdm=2 ), with the values
            // unquoted. Null or empty gives 1=1, which keeps every lsjbdm.
            if (lsjbdms != null && lsjbdms.Length > 0)
            {
                sql.Append(" ( ");
                foreach (string item in lsjbdms)
                {
                    sql.AppendFormat(" lsjbdm={0} or", item);
                }
                // Removes the trailing or left by the loop.
                sql.Length -= 2;
                sql.Append(" ) ");
            }
            else
            {
                sql.Append(" 1=1 ");
            }
            // National level (-1) sums every province-level row (levelnum=0) except the national
            // 00 row. No dqdm prefix is applied.
            if (levalNum == -1) //过录全国
            {
                sb.AppendFormat(" from {0}.{1} WHERE {2} and levelnum=0 and dqdm<>'00'", SqlHelper.DBDataName, tablename, sql.ToString());
            }
            else if (levalNum == 2)//只过录相同地区的学校
            {
                // Level 2 sums school rows (levelnum=3) under the prefix. With schoolGuoluLevel
                // "4", rows under the prefix whose dqdm ends in 99B are also included whatever
                // their levelnum.
                if (schoolGuoluLevel != null && schoolGuoluLevel == "4")//学校过录级别为汇总
                {
                    sb.AppendFormat(" from {0}.{1} WHERE {3} and dqdm like '{2}%' and (levelnum=3 or dqdm like '%99B')", SqlHelper.DBDataName, tablename, dqdm, sql.ToString());//同时查询所在地区和99B，99B是省属或者省直辖校
                }
                else
                {
                    sb.AppendFormat(" from {0}.{1} WHERE {3} and levelnum=3 and dqdm like '{2}%'", SqlHelper.DBDataName, tablename, dqdm, sql.ToString());
                }
            }
            else if (levalNum == 1)//只过录相同地区的区县
            {
                // Level 1 sums levelnum=2 rows under the prefix. With "4", AND binds tighter than
                // OR, so rows exactly equal to dqdm+0099B or dqdm+0099A are also added when
                // characters 5-6 are 00, e.g. 41010099B for dqdm 4101.
                if (schoolGuoluLevel != null && schoolGuoluLevel == "4")//学校过录级别为汇总
                {
                    sb.AppendFormat(" from {0}.{1} WHERE {3}  and (levelnum=2  and dqdm like '{2}%' OR ((dqdm LIKE '{2}0099B'OR dqdm LIKE '{2}0099A') AND SUBSTR(dqdm, 5, 2) = '00'))", SqlHelper.DBDataName, tablename, dqdm, sql.ToString());//同时查询所在地区和99B，99B是省属或者省直辖校
                }
                else
                {
                    sb.AppendFormat(" from {0}.{1} WHERE {3}  and levelnum=2 and dqdm like '{2}%'", SqlHelper.DBDataName, tablename, dqdm, sql.ToString());
                }
            }
            else if (levalNum == 0)//只过录相同地区的省区市，并且是省属或者省直辖校
            {
                //直辖市直接从区县过录
                if (dqdm == "11" || dqdm == "12" || dqdm == "31" || dqdm == "50")
                {
                    if (schoolGuoluLevel != null && schoolGuoluLevel == "4")//学校过录级别为汇总
                    {
                        sb.AppendFormat(" from {0}.{1} WHERE {3} and dqdm like '{2}%' and (levelnum=2 or ((dqdm like '%99B' or dqdm LIKE '%99A' or dqdm LIKE '%99C') and SUBSTR(dqdm,3,4)='0000'))",
                         SqlHelper.DBDataName, tablename, dqdm, sql.ToString());
                    }
                    else
                    {
                        sb.AppendFormat(" from {0}.{1} WHERE {3} and levelnum=2 and dqdm like '{2}%'",
                        SqlHelper.DBDataName, tablename, dqdm, sql.ToString());
                    }
                }
                else
                {
                    if (schoolGuoluLevel != null && schoolGuoluLevel == "4")//学校过录级别为汇总
                    {
                        // Other provinces sum levelnum=1 rows, plus levelnum=2 rows exactly nine
                        // characters long whose characters 3-9 are all zeros. With "4", the
                        // 99A/99B/99C rows whose characters 3-6 are 0000 are also counted.
                        sb.AppendFormat(" from {0}.{1} WHERE {3} and dqdm like '{2}%' and ( levelnum=1 or (levelnum=2 and LENGTH(dqdm)=9 and SUBSTR(dqdm,3,7)='0000000') or ((dqdm like '%99B' or dqdm LIKE '%99A' or dqdm LIKE '%99C') and SUBSTR(dqdm,3,4)='0000'))",
                         SqlHelper.DBDataName, tablename, dqdm, sql.ToString());
                    }
                    else
                    {
                        sb.AppendFormat(" from {0}.{1} WHERE {3} and dqdm like '{2}%' and ( levelnum=1 or (levelnum=2 and LENGTH(dqdm)=9 and SUBSTR(dqdm,3,7)='0000000'))",
                        SqlHelper.DBDataName, tablename, dqdm, sql.ToString());
                    }
                }
            }
            // Each output row is one lsjbdm and xuhao pair with its column sums.
            sb.Append(" GROUP BY lsjbdm, xuhao");

            // The tables are qualified with SqlHelper.DBDataName, so the source database stays
            // fixed even though the statement runs on conn.
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sb.ToString(), null);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
                return dt;
        }

        /// <summary>
        /// 根据地区代码来选择教育基数j5
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <returns></returns>
        public DataTable SelectJ5(string dqdm)
        {
            // Exact region match on the default connection. No rows gives null.
            string sqlstr = string.Format("select * from j5 where dqdm='{0}' ", dqdm);
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlstr, null);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
                return dt;
        }

        /// <summary>
        /// Worked case: lsgxdms {"11","12"} appends and ( lsgxdm='11'  or  lsgxdm='12' ). A null or
        /// empty list adds no lsgxdm filter.
        /// </summary>
        public DataTable SelectJ5(string dqdm, List<string> lsgxdms)
        {
            string lsgxdmChose = string.Empty;
            if (lsgxdms != null && lsgxdms.Count > 0)
            {
                string[] lsgxdmsArray = new string[lsgxdms.Count];
                for (int i = 0; i < lsgxdms.Count; i++)
                {
                    lsgxdmsArray[i] = string.Format(" lsgxdm='{0}' ", lsgxdms[i]);
                }
                lsgxdmChose = string.Format(" and ({0}) ", string.Join(" or ", lsgxdmsArray));
            }
            string sqlstr = string.Format("select * from j5 where dqdm='{0}' {1} ", dqdm, lsgxdmChose);
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlstr, null);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
                return dt;
        }

        /// <summary>
        /// Returns the column named by var from the cached jb row whose reserved equals lsgxdm,
        /// divided by 100. A missing row, DBNull or unparsable text gives 0.
        /// </summary>
        public double SelectJB(string dqdm, string var, string lsgxdm, ConnectionBase conn)
        {
            int currThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            DataTable jbTable;
            lock (jbCacheLock)
            {
                // Reloads when the thread differs or dqdm differs ignoring case, so 41AB and 41ab
                // share a cached load.
                if (currThreadId != threadIdCache || string.Compare(dqdm, dqdmCache, true) != 0)
                {
                    threadIdCache = currThreadId;
                    dqdmCache = dqdm;
                    // Loads every jb row of the exact dqdm from the data database. The statement
                    // goes through the default helper call, not the conn parameter.
                    dqdmJBCache = SqlHelper.DataBaseHelper.GetDataTable(string.Format("select * from {0}.jb where dqdm='{1}'", SqlHelper.DBDataName, dqdm));
                }
                // The table reference is copied while the lock is held, so this call keeps reading
                // the table it saw even if another thread reloads the field afterwards.
                jbTable = dqdmJBCache;
            }
            if (jbTable == null)
            {
                return 0;
            }

            // DataTable.Select filter. Only the first matching row is used, even if several share
            // the same reserved value.
            DataRow[] rows = jbTable.Select(string.Format("reserved='{0}'", lsgxdm));
            // The DataRow indexer throws if var is not a column of jb. A present but DBNull value
            // returns 0.
            if (rows.Length > 0 && rows[0][var] != null && rows[0][var] != DBNull.Value)
            {
                string str = rows[0][var].ToString();
                double d = 0;
                // Parsing uses the current culture. Text that does not parse becomes 0.
                if (!double.TryParse(str, out d))
                {
                    d = 0;
                }

                // Worked case: a stored 12.5 is returned as 0.125.
                return d * 0.01;
            }

            return 0;
        }

        /// <summary>
        /// Joins jb to regioninfo so the attribute filters can test region columns. Filters on the
        /// exact dqdm and, when given, on any of the listed j.lsgxdm values.
        /// </summary>
        public DataTable SelectJB(string dqdm, string xzqh, string sxmz,
            string gmlq, string bjsx, string jjsx, string lptk, string dqbs, List<string> lsgxdms)
        {
            string lsgxdmChose = string.Empty;
            if (lsgxdms != null && lsgxdms.Count > 0)
            {
                string[] lsgxdmsArray = new string[lsgxdms.Count];
                for (int i = 0; i < lsgxdms.Count; i++)
                {
                    lsgxdmsArray[i] = string.Format(" j.lsgxdm='{0}' ", lsgxdms[i]);
                }
                lsgxdmChose = string.Format(" and ({0}) ", string.Join(" or ", lsgxdmsArray));
            }
            string sqlstr = string.Format("select * from jb j join regioninfo r on j.dqdm=r.dqdm where j.dqdm='{0}' {1} ", dqdm, lsgxdmChose);
            // The attribute predicate is appended with and after the lsgxdm group. An empty
            // predicate adds nothing.
            string attributeCondition = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs);
            if (!string.IsNullOrEmpty(attributeCondition))
            {
                sqlstr += string.Format(" and {0} ", attributeCondition);
            }
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlstr, null);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
                return dt;
        }

        public bool RunAsTransaction(List<string> lstSqls)
        {
            // Takes a connection from ConnectionManager and opens it if needed. The statements
            // then run in list order on one transaction.
            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < lstSqls.Count; i++)
                        {
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, lstSqls[i], null);
                        }
                        // Commit happens only after every statement has run. An empty list commits
                        // nothing and still returns true.
                        trans.Commit();
                        return true;
                    }
                    catch
                    {
                        // The first failure rolls back all earlier statements, closes the
                        // connection and returns false. The exception is not rethrown, and a null
                        // list also ends up here.
                        trans.Rollback();
                        trans.Dispose();
                        conn.Close();
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// 从当前库查询数据,不包括对机手计算的10个指标
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="tablename">分部的表名</param>
        /// <param name="var">待查询的变量集合</param>
        public DataTable SelectData_nodj(string dqdm, string tablename, List<string> var, ConnectionBase conn,
            string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, string lsgxdm = null)
        {
            string sqlstr = string.Empty;
            string varArray = string.Empty;
            // Worked case: var {"a","b"} becomes a, b, inserted as plain column names.
            for (int i = 0; i < var.Count; i++)
            {
                varArray += var[i];
                if (i != var.Count - 1)
                {
                    varArray += ", ";
                }
            }

            // The attribute predicate decides whether regioninfo is joined. Without one, the data
            // table is queried alone.
            string attributeCondition = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs);

            // Region 00 reads every row. Otherwise only the exact dqdm is read.
            if (dqdm == "00")
            {
                if (string.IsNullOrEmpty(attributeCondition))
                {
                    sqlstr = string.Format("select dqdm, {0} from {1}.{2} order by dqdm", varArray, SqlHelper.DBDataName, tablename);
                }
                else
                {
                    sqlstr = string.Format("select j.dqdm as dqdm, {0} from {1}.{2} j join regioninfo r on j.dqdm=r.dqdm where {3} order by j.dqdm", varArray, SqlHelper.DBDataName, tablename, attributeCondition);
                }
                // Any non-null lsgxdm replaces the statement chosen above with a prefix filter. An
                // empty string gives like '%', which matches every non-null lsgxdm.
                if (lsgxdm != null)
                {
                    if (string.IsNullOrEmpty(attributeCondition))
                    {
                        sqlstr = string.Format("select dqdm, {0} from {1}.{2} where lsgxdm like '{3}%' order by dqdm", varArray, SqlHelper.DBDataName, tablename, lsgxdm);
                    }
                    else
                    {
                        // With the join, dqdm and lsgxdm are qualified with j. so they refer to
                        // the data table.
                        sqlstr = string.Format("select j.dqdm as dqdm, {0} from {1}.{2} j join regioninfo r on j.dqdm=r.dqdm where (j.lsgxdm like '{3}%') and {4} order by j.dqdm", varArray, SqlHelper.DBDataName, tablename, lsgxdm, attributeCondition);
                    }
                }
            }
            else
            {
                if (string.IsNullOrEmpty(attributeCondition))
                {
                    sqlstr = string.Format("select dqdm, {0} from {1}.{2} where dqdm='{3}' order by dqdm", varArray, SqlHelper.DBDataName, tablename, dqdm);
                }
                else
                {
                    sqlstr = string.Format("select j.dqdm as dqdm, {0} from {1}.{2} j join regioninfo r on j.dqdm=r.dqdm where j.dqdm='{3}' and {4} order by j.dqdm", varArray, SqlHelper.DBDataName, tablename, dqdm, attributeCondition);
                }
                if (lsgxdm != null)
                {
                    if (string.IsNullOrEmpty(attributeCondition))
                    {
                        sqlstr = string.Format("select dqdm, {0} from {1}.{2} where dqdm='{3}' and lsgxdm like '{4}%' order by dqdm", varArray, SqlHelper.DBDataName, tablename, dqdm, lsgxdm);
                    }
                    else
                    {
                        sqlstr = string.Format("select j.dqdm as dqdm, {0} from {1}.{2} j join regioninfo r on j.dqdm=r.dqdm where j.dqdm='{3}' and (j.lsgxdm like '{4}%') and {5} order by j.dqdm", varArray, SqlHelper.DBDataName, tablename, dqdm, lsgxdm, attributeCondition);
                    }
                }
            }
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sqlstr, null);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
                return dt;
        }

        /// <summary>
        /// Here lsgxdm and xxlbdm are whole SQL predicates, such as lsgxdm=11, placed as-is. The
        /// table is not qualified, so it resolves in conn's database.
        /// </summary>
        public DataTable SelectData_bydwdm(string dqdm, string xxlbdm, string lsgxdm,string tablename, List<string> var, ConnectionBase conn, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs)
        {
            string sqlstr = string.Empty;
            string varArray = string.Empty;
            for (int i = 0; i < var.Count; i++)
            {
                varArray += var[i];
                if (i != var.Count - 1)
                {
                    varArray += ", ";
                }
            }
            // For region 00 the base has no WHERE: lsgxdm opens one and xxlbdm is ANDed to it, or
            // xxlbdm alone opens it.
            if (dqdm == "00")
            {
                sqlstr = string.Format("select j.dqdm,dwdm, {0} from {1} j join regioninfo r on j.dqdm=r.dqdm ", varArray, tablename);
                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    sqlstr += string.Format(" where {0}",lsgxdm);
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        sqlstr += string.Format(" and  {0}", xxlbdm);
                    }
                }
                else if(!string.IsNullOrEmpty(xxlbdm))
                {
                    sqlstr += string.Format(" where  {0}", xxlbdm);
                }
            }
            else
            {
                // Other regions match by dqdm prefix, and the optional predicates are ANDed after
                // it.
                sqlstr = string.Format("select j.dqdm,dwdm, {0} from {1} j join regioninfo r on j.dqdm=r.dqdm where j.dqdm like '{2}%' ", varArray, tablename, dqdm);
                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    sqlstr += string.Format(" and {0}", lsgxdm);
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        sqlstr += string.Format(" and  {0}", xxlbdm);
                    }
                }
                else if (!string.IsNullOrEmpty(xxlbdm))
                {
                    sqlstr += string.Format(" and  {0}", xxlbdm);
                }
            }

            string attributeCondition = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs);
            if (!string.IsNullOrEmpty(attributeCondition))
            {
                // Uses and or where depending on whether the lowercase word where already appears
                // in the statement.
                sqlstr += sqlstr.Contains("where") ? string.Format(" and {0} ", attributeCondition) : string.Format(" where {0} ", attributeCondition);
            }
            sqlstr += string.Format("  order by j.dqdm");

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sqlstr, null);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
                return dt;
        }



        /// <summary>
        /// Joins regioninfo and schoolinfo so rows can be filtered by region and school properties.
        /// Each non-empty list becomes one bracketed group whose values are ORed; the groups, the
        /// predicate strings and the attribute filters are all ANDed.
        /// </summary>
        public DataTable SelectData_ByDwdmXzhz(string dqdm, string tablename, List<string> var, ConnectionBase conn, string xxlbdm, string lsgxdm, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs,
            List<string> xxdmList, List<string> xxlbdmList, List<string> lsgxdmList, List<string> gxsxdmList, List<string> xxbsList, List<string> mzxxList, List<string> phxList, List<string> zhlgList)
        {
            string sqlstr = string.Empty;
            string varArray = string.Empty;
            for (int i = 0; i < var.Count; i++)
            {
                varArray += var[i];
                if (i != var.Count - 1)
                {
                    varArray += ", ";
                }
            }
            string xxdmChose = string.Empty;
            if (xxdmList != null && xxdmList.Count > 0)
            {
                string[] xxdmArray = new string[xxdmList.Count];
                for (int i = 0; i < xxdmArray.Length; i++)
                {
                    // Worked case: xxdmList {"a","b"} gives and ( dwdm='a'  or  dwdm='b' ).
                    xxdmArray[i] = string.Format(" dwdm='{0}' ", xxdmList[i]);
                }
                xxdmChose = string.Format(" and ({0}) ", string.Join(" or ", xxdmArray));
            }
            string xxlbdmChose = string.Empty;
            if (xxlbdmList != null && xxlbdmList.Count > 0)
            {
                string[] xxlbdmArray = new string[xxlbdmList.Count];
                for (int i = 0; i < xxlbdmArray.Length; i++)
                {
                    xxlbdmArray[i] = string.Format(" j.xxlbdm='{0}' ", xxlbdmList[i]);
                }
                xxlbdmChose = string.Format(" and ({0}) ", string.Join(" or ", xxlbdmArray));
            }
            if (!string.IsNullOrEmpty(xxlbdm))
            {
                // The caller's xxlbdm predicate is qualified, e.g. xxlbdm=311 becomes
                // j.xxlbdm=311, and ANDed after the list group.
                xxlbdmChose += string.Format(" and ({0}) ", xxlbdm.Replace("xxlbdm", "j.xxlbdm"));
            }
            string lsgxdmChose = string.Empty;
            if (lsgxdmList != null && lsgxdmList.Count > 0)
            {
                string[] lsgxdmArray = new string[lsgxdmList.Count];
                for (int i = 0; i < lsgxdmArray.Length; i++)
                {
                    lsgxdmArray[i] = string.Format(" j.lsgxdm='{0}' ", lsgxdmList[i]);
                }
                lsgxdmChose = string.Format(" and ({0}) ", string.Join(" or ", lsgxdmArray));
            }
            if (!string.IsNullOrEmpty(lsgxdm))
            {
                // The lsgxdm predicate is qualified to j.lsgxdm in the same way and ANDed after
                // its list group.
                lsgxdmChose += string.Format(" and ({0}) ", lsgxdm.Replace("lsgxdm", "j.lsgxdm"));
            }
            string gxsxdmChose = string.Empty;
            if (gxsxdmList != null && gxsxdmList.Count > 0)
            {
                string[] gxsxdmArray = new string[gxsxdmList.Count];
                for (int i = 0; i < gxsxdmArray.Length; i++)
                {
                    // gxsxdm values are not quoted, so they are compared as numbers.
                    gxsxdmArray[i] = string.Format(" s.gxsxdm={0} ", gxsxdmList[i]);
                }
                gxsxdmChose = string.Format(" and ({0}) ", string.Join(" or ", gxsxdmArray));
            }
            string xxbsChose = string.Empty;
            if (xxbsList != null && xxbsList.Count > 0)
            {
                string[] xxbsArray = new string[xxbsList.Count];
                for (int i = 0; i < xxbsArray.Length; i++)
                {
                    // A value matches when any one of the four schoolinfo flag columns equals it.
                    xxbsArray[i] = string.Format(" (s.educ='{0}' or s.prov='{0}' or s.city='{0}' or s.coun='{0}') ", xxbsList[i]);
                }
                xxbsChose = string.Format(" and ({0}) ", string.Join(" or ", xxbsArray));
            }
            string mzxxChose = string.Empty;
            if (mzxxList != null && mzxxList.Count > 0)
            {
                string[] mzxxArray = new string[mzxxList.Count];
                for (int i = 0; i < mzxxArray.Length; i++)
                {
                    mzxxArray[i] = string.Format(" s.mzxx='{0}' ", mzxxList[i]);
                }
                mzxxChose = string.Format(" and ({0}) ", string.Join(" or ", mzxxArray));
            }
            string phxChose = string.Empty;
            if (phxList != null && phxList.Count > 0)
            {
                string[] phxArray = new string[phxList.Count];
                for (int i = 0; i < phxArray.Length; i++)
                {
                    phxArray[i] = string.Format(" s.phx='{0}' ", phxList[i]);
                }
                phxChose = string.Format(" and ({0}) ", string.Join(" or ", phxArray));
            }

            string zhlgChose = string.Empty;
            if (zhlgList != null && zhlgList.Count > 0)
            {
                string[] zhlgArray = new string[zhlgList.Count];
                for (int i = 0; i < zhlgArray.Length; i++)
                {
                    // zhlgList values are compared with schoolinfo's xxjgxzlbmmc column.
                    zhlgArray[i] = string.Format(" s.xxjgxzlbmmc='{0}' ", zhlgList[i]);
                }
                zhlgChose = string.Format(" and ({0}) ", string.Join(" or ", zhlgArray));
            }

            // Region 00 starts without WHERE. Any other region matches the exact j.dqdm.
            if (dqdm == "00")
            {
                sqlstr = string.Format("select j.dqdm,dwdm, {0} from {1}.{2} j join regioninfo r on j.dqdm=r.dqdm join schoolinfo s on j.dwdm=s.xxdm ", varArray, SqlHelper.DBDataName, tablename);
            }
            else
            {
                sqlstr = string.Format("select j.dqdm,dwdm, {0} from {1}.{2} j join regioninfo r on j.dqdm=r.dqdm join schoolinfo s on j.dwdm=s.xxdm where j.dqdm='{3}' ", varArray, SqlHelper.DBDataName, tablename, dqdm);
            }

            string attributeCondition = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs);
            if (!string.IsNullOrEmpty(xxdmChose))
            {
                // Each group starts with and. When no where exists yet, where 1=1 is put in front
                // so that leading and stays valid.
                sqlstr += sqlstr.Contains("where") ? string.Format(" {0} ", xxdmChose) : string.Format(" where 1=1 {0} ", xxdmChose);
            }
            if (!string.IsNullOrEmpty(xxlbdmChose))
            {
                sqlstr += sqlstr.Contains("where") ? string.Format(" {0} ", xxlbdmChose) : string.Format(" where 1=1 {0} ", xxlbdmChose);
            }
            if (!string.IsNullOrEmpty(lsgxdmChose))
            {
                sqlstr += sqlstr.Contains("where") ? string.Format(" {0} ", lsgxdmChose) : string.Format(" where 1=1 {0} ", lsgxdmChose);
            }
            if (!string.IsNullOrEmpty(gxsxdmChose))
            {
                sqlstr += sqlstr.Contains("where") ? string.Format(" {0} ", gxsxdmChose) : string.Format(" where 1=1 {0} ", gxsxdmChose);
            }
            if (!string.IsNullOrEmpty(xxbsChose))
            {
                sqlstr += sqlstr.Contains("where") ? string.Format(" {0} ", xxbsChose) : string.Format(" where 1=1 {0} ", xxbsChose);
            }
            if (!string.IsNullOrEmpty(mzxxChose))
            {
                sqlstr += sqlstr.Contains("where") ? string.Format(" {0} ", mzxxChose) : string.Format(" where 1=1 {0} ", mzxxChose);
            }
            if (!string.IsNullOrEmpty(phxChose))
            {
                sqlstr += sqlstr.Contains("where") ? string.Format(" {0} ", phxChose) : string.Format(" where 1=1 {0} ", phxChose);
            }
            if (!string.IsNullOrEmpty(zhlgChose))
            {
                sqlstr += sqlstr.Contains("where") ? string.Format(" {0} ", zhlgChose) : string.Format(" where 1=1 {0} ", zhlgChose);
            }
            if (!string.IsNullOrEmpty(attributeCondition))
            {
                // Both regioninfo and schoolinfo have educ, prov, city and coun (see the xxbs
                // group), so the attribute predicate's bare names are pointed at regioninfo with
                // r.
                attributeCondition = attributeCondition.Replace("educ", "r.educ").Replace("prov", "r.prov").Replace("city", "r.city").Replace("coun", "r.coun");
                if (sqlstr.Contains("where"))
                {
                    // Adds and only when the statement doesn't already end with one.
                    if (!sqlstr.TrimEnd().EndsWith("and"))
                    {
                        sqlstr += " and ";
                    }
                    sqlstr += attributeCondition;
                }
                else
                {
                    sqlstr += string.Format(" where {0} ", attributeCondition);
                }
            }
            sqlstr += string.Format("  order by j.dqdm");

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sqlstr, null);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
                return dt;
        }

        /// <summary>
        /// Same joins and list groups as SelectData_ByDwdmXzhz, but the table is not qualified. The
        /// lsgxdm, lsgxdmlike1 and xxlbdm predicates go right after the base, and the attribute
        /// predicate comes before the list groups.
        /// </summary>
        public DataTable SelectZ14Data_ByDwdmXzhz(string dqdm, string xxlbdm, string lsgxdm, string lsgxdmlike1, string tablename, List<string> var, ConnectionBase conn, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs,
            List<string> xxdmList, List<string> xxlbdmList, List<string> lsgxdmList, List<string> gxsxdmList, List<string> xxbsList, List<string> mzxxList, List<string> phxList, List<string> zhlgList)
        {
            string sqlstr = string.Empty;
            string varArray = string.Empty;
            for (int i = 0; i < var.Count; i++)
            {
                varArray += var[i];
                if (i != var.Count - 1)
                {
                    varArray += ", ";
                }
            }
            // Null or empty predicates pass through unchanged. Others have the column name
            // qualified with j.
            string lsgxdmCondition = string.IsNullOrEmpty(lsgxdm) ? lsgxdm : lsgxdm.Replace("lsgxdm", "j.lsgxdm");
            string lsgxdmlike1Condition = string.IsNullOrEmpty(lsgxdmlike1) ? lsgxdmlike1 : lsgxdmlike1.Replace("lsgxdm", "j.lsgxdm");
            string xxlbdmCondition = string.IsNullOrEmpty(xxlbdm) ? xxlbdm : xxlbdm.Replace("xxlbdm", "j.xxlbdm");
            if (dqdm == "00")
            {
                sqlstr = string.Format("select j.dqdm,dwdm, {0} from {1} j join regioninfo r on j.dqdm=r.dqdm join schoolinfo s on j.dwdm=s.xxdm ", varArray, tablename);
                // lsgxdmlike1 is applied only together with lsgxdm and is wrapped in brackets.
                // xxlbdm follows, or opens the WHERE on its own when lsgxdm is empty.
                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    sqlstr += string.Format(" where {0}", lsgxdmCondition);
                    if (!string.IsNullOrEmpty(lsgxdmlike1))
                    {
                        sqlstr += string.Format(" and  ({0})", lsgxdmlike1Condition);
                    }
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        sqlstr += string.Format(" and  {0}", xxlbdmCondition);
                    }
                }
                else if (!string.IsNullOrEmpty(xxlbdm))
                {
                    sqlstr += string.Format(" where  {0}", xxlbdmCondition);
                }
            }
            else
            {
                sqlstr = string.Format("select j.dqdm,dwdm, {0} from {1} j join regioninfo r on j.dqdm=r.dqdm join schoolinfo s on j.dwdm=s.xxdm where j.dqdm='{2}' ", varArray, tablename, dqdm);
                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    sqlstr += string.Format(" and {0}", lsgxdmCondition);
                    if (!string.IsNullOrEmpty(lsgxdmlike1))
                    {
                        sqlstr += string.Format(" and  ({0})", lsgxdmlike1Condition);
                    }
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        sqlstr += string.Format(" and  {0}", xxlbdmCondition);
                    }
                }
                else if (!string.IsNullOrEmpty(xxlbdm))
                {
                    sqlstr += string.Format(" and  {0}", xxlbdmCondition);
                }
            }

            string attributeCondition = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs);
            if (!string.IsNullOrEmpty(attributeCondition))
            {
                // Same r. qualification as in SelectData_ByDwdmXzhz, since schoolinfo shares those
                // four column names.
                attributeCondition = attributeCondition.Replace("educ", "r.educ").Replace("prov", "r.prov").Replace("city", "r.city").Replace("coun", "r.coun");
                sqlstr += sqlstr.Contains("where") ? string.Format(" and {0} ", attributeCondition) : string.Format(" where {0} ", attributeCondition);
            }

            string xxdmChose = string.Empty;
            if (xxdmList != null && xxdmList.Count > 0)
            {
                string[] xxdmArray = new string[xxdmList.Count];
                for (int i = 0; i < xxdmArray.Length; i++)
                {
                    xxdmArray[i] = string.Format(" dwdm='{0}' ", xxdmList[i]);
                }
                xxdmChose = string.Format(" and ({0}) ", string.Join(" or ", xxdmArray));
            }
            string xxlbdmChose = string.Empty;
            if (xxlbdmList != null && xxlbdmList.Count > 0)
            {
                string[] xxlbdmArray = new string[xxlbdmList.Count];
                for (int i = 0; i < xxlbdmArray.Length; i++)
                {
                    xxlbdmArray[i] = string.Format(" j.xxlbdm='{0}' ", xxlbdmList[i]);
                }
                xxlbdmChose = string.Format(" and ({0}) ", string.Join(" or ", xxlbdmArray));
            }
            string lsgxdmChose = string.Empty;
            if (lsgxdmList != null && lsgxdmList.Count > 0)
            {
                string[] lsgxdmArray = new string[lsgxdmList.Count];
                for (int i = 0; i < lsgxdmArray.Length; i++)
                {
                    lsgxdmArray[i] = string.Format(" j.lsgxdm='{0}' ", lsgxdmList[i]);
                }
                lsgxdmChose = string.Format(" and ({0}) ", string.Join(" or ", lsgxdmArray));
            }
            string gxsxdmChose = string.Empty;
            if (gxsxdmList != null && gxsxdmList.Count > 0)
            {
                string[] gxsxdmArray = new string[gxsxdmList.Count];
                for (int i = 0; i < gxsxdmArray.Length; i++)
                {
                    gxsxdmArray[i] = string.Format(" s.gxsxdm={0} ", gxsxdmList[i]);
                }
                gxsxdmChose = string.Format(" and ({0}) ", string.Join(" or ", gxsxdmArray));
            }
            string xxbsChose = string.Empty;
            if (xxbsList != null && xxbsList.Count > 0)
            {
                string[] xxbsArray = new string[xxbsList.Count];
                for (int i = 0; i < xxbsArray.Length; i++)
                {
                    xxbsArray[i] = string.Format(" (s.educ='{0}' or s.prov='{0}' or s.city='{0}' or s.coun='{0}') ", xxbsList[i]);
                }
                xxbsChose = string.Format(" and ({0}) ", string.Join(" or ", xxbsArray));
            }
            string mzxxChose = string.Empty;
            if (mzxxList != null && mzxxList.Count > 0)
            {
                string[] mzxxArray = new string[mzxxList.Count];
                for (int i = 0; i < mzxxArray.Length; i++)
                {
                    mzxxArray[i] = string.Format(" s.mzxx='{0}' ", mzxxList[i]);
                }
                mzxxChose = string.Format(" and ({0}) ", string.Join(" or ", mzxxArray));
            }
            string phxChose = string.Empty;
            if (phxList != null && phxList.Count > 0)
            {
                string[] phxArray = new string[phxList.Count];
                for (int i = 0; i < phxArray.Length; i++)
                {
                    phxArray[i] = string.Format(" s.phx='{0}' ", phxList[i]);
                }
                phxChose = string.Format(" and ({0}) ", string.Join(" or ", phxArray));
            }
            string zhlgChose = string.Empty;
            if (zhlgList != null && zhlgList.Count > 0)
            {
                string[] zhlgArray = new string[zhlgList.Count];
                for (int i = 0; i < zhlgArray.Length; i++)
                {
                    zhlgArray[i] = string.Format(" s.xxjgxzlbmmc='{0}' ", zhlgList[i]);
                }
                zhlgChose = string.Format(" and ({0}) ", string.Join(" or ", zhlgArray));
            }

            // Groups are appended in this fixed order. The first one opens where 1=1 when no WHERE
            // exists yet.
            foreach (string chose in new string[] { xxdmChose, xxlbdmChose, lsgxdmChose, gxsxdmChose, xxbsChose, mzxxChose, phxChose, zhlgChose })
            {
                if (!string.IsNullOrEmpty(chose))
                {
                    sqlstr += sqlstr.Contains("where") ? string.Format(" {0} ", chose) : string.Format(" where 1=1 {0} ", chose);
                }
            }
            sqlstr += string.Format("  order by j.dqdm");

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sqlstr, null);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
                return dt;
        }

        /// <summary>
        /// Reads the data table alone, qualified with SqlHelper.DBDataName and not joined to
        /// regioninfo. Any attribute filter columns must therefore exist in that table.
        /// </summary>
        public DataTable SelectZ14Data_bydwdm(string dqdm, string xxlbdm, string lsgxdm, string lsgxdmlike1, string tablename, List<string> var, ConnectionBase conn, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs)
        {
            string sqlstr = string.Empty;
            string varArray = string.Empty;
            for (int i = 0; i < var.Count; i++)
            {
                varArray += var[i];
                if (i != var.Count - 1)
                {
                    varArray += ", ";
                }
            }
            if (dqdm == "00")
            {
                // Region 00 builds its WHERE from the predicates. lsgxdmlike1 counts only when
                // lsgxdm is present, and xxlbdm follows it or stands alone.
                sqlstr = string.Format("select dqdm,dwdm, {0} from {1}.{2} ", varArray, SqlHelper.DBDataName, tablename);
                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    sqlstr += string.Format(" where {0}", lsgxdm);
                    if (!string.IsNullOrEmpty(lsgxdmlike1))
                    {
                        sqlstr += string.Format(" and  ({0})", lsgxdmlike1);
                    }
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        sqlstr += string.Format(" and  {0}", xxlbdm);
                    }
                }
                else if (!string.IsNullOrEmpty(xxlbdm))
                {
                    sqlstr += string.Format(" where  {0}", xxlbdm);
                }
            }
            else
            {
                // Other regions match the exact dqdm, then AND the same predicates in the same
                // order.
                sqlstr = string.Format("select dqdm,dwdm, {0} from {1}.{2} where dqdm='{3}' ", varArray, SqlHelper.DBDataName, tablename, dqdm);
                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    sqlstr += string.Format(" and {0}", lsgxdm);
                    if (!string.IsNullOrEmpty(lsgxdmlike1))
                    {
                        sqlstr += string.Format(" and  ({0})", lsgxdmlike1);
                    }
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        sqlstr += string.Format(" and  {0}", xxlbdm);
                    }
                }
                else if (!string.IsNullOrEmpty(xxlbdm))
                {
                    sqlstr += string.Format(" and  {0}", xxlbdm);
                }
            }

            string attributeCondition = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs);
            if (!string.IsNullOrEmpty(attributeCondition))
            {
                sqlstr += sqlstr.Contains("where") ? string.Format(" and {0} ", attributeCondition) : string.Format(" where {0} ", attributeCondition);
            }
            sqlstr += string.Format("  order by dqdm");

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sqlstr, null);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
                return dt;
        }

        /// <summary>
        /// 按序号查询数据
        /// </summary>
        public DataTable SelectDataByxuhao_nodj(string dqdm, string tablename, List<string> xuhao, List<string> var, int casenum, ConnectionBase conn, string lsgxdmlike2 = null)
        {
            string sqlstr = string.Empty;
            string varArray = string.Empty;
            for (int i = 0; i < var.Count; i++)
            {
                varArray += var[i];
                if (i != var.Count - 1)
                {
                    varArray += ", ";
                }
            }
            // Worked case: xuhao {"1","2"} gives (xuhao=1 or xuhao=2 ), with unquoted values.
            string xuhaoCondition = " (";
            for (int i = 0; i < xuhao.Count; i++)
            {
                xuhaoCondition += string.Format("xuhao={0} ", xuhao[i]);
                if (i != xuhao.Count - 1)
                {
                    xuhaoCondition += "or ";
                }
            }
            xuhaoCondition += ") ";

            // Only an empty string takes this branch. Null is formatted as empty text and falls to
            // the branches below as dqdm=''.
            if (dqdm == string.Empty)
            {
                if (casenum == 0)
                {
                    // casenum 0 reads rows whose characters 3-9 are seven zeros. lsgxdmlike2, when
                    // given, is a predicate ANDed as-is.
                    if (string.IsNullOrEmpty(lsgxdmlike2))
                    {
                        sqlstr = string.Format("select xuhao,dqdm, {0} from {1}.{2} where SUBSTR(dqdm,3,7)='0000000' and {3} order by dqdm,xuhao", varArray, SqlHelper.DBDataName, tablename, xuhaoCondition);
                    }
                    else
                    {
                        sqlstr = string.Format("select xuhao,dqdm, {0} from {1}.{2} where SUBSTR(dqdm,3,7)='0000000' and {3} and {4} order by dqdm,xuhao", varArray, SqlHelper.DBDataName, tablename, xuhaoCondition, lsgxdmlike2);
                    }
                }
                else
                {
                    // Any casenum other than 0 leaves the statement empty, and the method returns
                    // null without a query.
                    sqlstr = string.Empty;
                }
            }
            else if (string.IsNullOrEmpty(lsgxdmlike2))
            {
                // Without lsgxdmlike2, only region rows (dwdm null or empty) are read. With it,
                // that dwdm restriction is dropped.
                sqlstr = string.Format("select xuhao,dqdm, {0} from {1}.{2} where dqdm='{3}' and {4} and (dwdm is null or dwdm='') order by dqdm,xuhao", varArray, SqlHelper.DBDataName, tablename, dqdm, xuhaoCondition);
            }
            else
            {
                sqlstr = string.Format("select xuhao,dqdm, {0} from {1}.{2} where dqdm='{3}' and {4} and {5} order by dqdm,xuhao", varArray, SqlHelper.DBDataName, tablename, dqdm, xuhaoCondition, lsgxdmlike2);
            }

            DataTable dt = null;
            if (!string.IsNullOrEmpty(sqlstr))
            {
                dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sqlstr, null);
                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }
            }
            return dt;
        }

        /// <summary>
        /// Turns up to seven filter strings into one predicate. Each string is split on ASCII ; or
        /// full-width ；, empty parts are dropped, values inside a filter are ORed, and filters are
        /// ANDed. Worked case: xzqh "a;b" and gmlq "c" give ( xzqh='a'  or xzqh='b' ) and( gmlq='c'
        /// ). All filters empty gives an empty string.
        /// </summary>
        private string GetXianAttributeCondition(string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs)
        {
            string attributeCondition = string.Empty;
            string[] seperator = new string[] { ";", "；" };
            if (!string.IsNullOrEmpty(xzqh))
            {
                string[] xzqharray = xzqh.Split(seperator, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < xzqharray.Length; i++)
                {
                    if (i == 0)
                    {
                        attributeCondition += string.Format("( xzqh='{0}' ", xzqharray[i]);
                    }
                    else
                    {
                        attributeCondition += string.Format(" or xzqh='{0}' ", xzqharray[i]);
                    }
                }
                attributeCondition += ")";
            }
            // An and is added after each non-empty filter. The EndsWith checks below stop a
            // skipped filter from producing and and.
            if (!string.IsNullOrEmpty(attributeCondition))
            {
                attributeCondition += " and";
            }
            if (!string.IsNullOrEmpty(sxmz))
            {
                string[] sxmzarray = sxmz.Split(seperator, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < sxmzarray.Length; i++)
                {
                    if (i == 0)
                    {
                        attributeCondition += string.Format("( sxmz='{0}' ", sxmzarray[i]);
                    }
                    else
                    {
                        attributeCondition += string.Format(" or sxmz='{0}' ", sxmzarray[i]);
                    }
                }
                attributeCondition += ")";
            }
            if (!string.IsNullOrEmpty(attributeCondition) && !attributeCondition.EndsWith("and"))
            {
                attributeCondition += " and";
            }
            if (!string.IsNullOrEmpty(gmlq))
            {
                string[] gmlqarray = gmlq.Split(seperator, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < gmlqarray.Length; i++)
                {
                    if (i == 0)
                    {
                        attributeCondition += string.Format("( gmlq='{0}' ", gmlqarray[i]);
                    }
                    else
                    {
                        attributeCondition += string.Format(" or gmlq='{0}' ", gmlqarray[i]);
                    }
                }
                attributeCondition += ")";
            }
            if (!string.IsNullOrEmpty(attributeCondition) && !attributeCondition.EndsWith("and"))
            {
                attributeCondition += " and";
            }
            if (!string.IsNullOrEmpty(bjsx))
            {
                string[] bjsxarray = bjsx.Split(seperator, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < bjsxarray.Length; i++)
                {
                    if (i == 0)
                    {
                        attributeCondition += string.Format("( bjsx='{0}' ", bjsxarray[i]);
                    }
                    else
                    {
                        attributeCondition += string.Format(" or bjsx='{0}' ", bjsxarray[i]);
                    }
                }
                attributeCondition += ")";
            }
            if (!string.IsNullOrEmpty(attributeCondition) && !attributeCondition.EndsWith("and"))
            {
                attributeCondition += " and";
            }
            if (!string.IsNullOrEmpty(jjsx))
            {
                string[] jjsxarray = jjsx.Split(seperator, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < jjsxarray.Length; i++)
                {
                    if (i == 0)
                    {
                        attributeCondition += string.Format("( jjsx='{0}' ", jjsxarray[i]);
                    }
                    else
                    {
                        attributeCondition += string.Format(" or jjsx='{0}' ", jjsxarray[i]);
                    }
                }
                attributeCondition += ")";
            }
            if (!string.IsNullOrEmpty(attributeCondition) && !attributeCondition.EndsWith("and"))
            {
                attributeCondition += " and";
            }
            if (!string.IsNullOrEmpty(lptk))
            {
                string[] lptkarray = lptk.Split(seperator, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < lptkarray.Length; i++)
                {
                    if (i == 0)
                    {
                        attributeCondition += string.Format("( lptk='{0}' ", lptkarray[i]);
                    }
                    else
                    {
                        attributeCondition += string.Format(" or lptk='{0}' ", lptkarray[i]);
                    }
                }
                attributeCondition += ")";
            }
            if (!string.IsNullOrEmpty(attributeCondition) && !attributeCondition.EndsWith("and"))
            {
                attributeCondition += " and";
            }
            if (!string.IsNullOrEmpty(dqbs))
            {
                string[] dqbsarray = dqbs.Split(seperator, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < dqbsarray.Length; i++)
                {
                    if (i == 0)
                    {
                        // dqbs values are tested by substring on four columns, so a value matches
                        // if it appears anywhere in educ, prov, city or coun.
                        // MySqlHelper.EscapeString escapes quotes and backslashes in each value.
                        attributeCondition += string.Format("( (educ like '%{0}%' or prov like '%{0}%' or city like '%{0}%' or coun like '%{0}%') ", MySql.Data.MySqlClient.MySqlHelper.EscapeString(dqbsarray[i]));
                    }
                    else
                    {
                        attributeCondition += string.Format(" or (educ like '%{0}%' or prov like '%{0}%' or city like '%{0}%' or coun like '%{0}%') ", MySql.Data.MySqlClient.MySqlHelper.EscapeString(dqbsarray[i]));
                    }
                }
                attributeCondition += ")";
            }
            // Cuts off the and that the last non-empty filter left at the end. LastIndexOf finds
            // that trailing one because nothing follows it.
            if (!string.IsNullOrEmpty(attributeCondition) && attributeCondition.EndsWith("and"))
            {
                attributeCondition = attributeCondition.Substring(0, attributeCondition.LastIndexOf("and"));
            }
            return attributeCondition;
        }

        #endregion 单表（单级）有多个指标

        #region 表有多个指标，用于计算经费表等
        /// <summary>
        /// 根据地区代码来选择教育基数jb
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <returns></returns>
        public DataTable SelectJB(string dqdm)
        {
            string sqlstr = string.Empty;
            // Sums four funding columns of jb per lsgxdm. dqdm and reserved are returned without
            // aggregation.
            sqlstr = string.Format("select dqdm,lsgxdm,reserved,sum(j_zjs_qsnkjczzc)as j_zjs_qsnkjczzc,sum(j_zjs_qsnbfjy) as j_zjs_qsnbfjy,sum(j_zjs_ggczpxzc) as j_zjs_ggczpxzc,sum(j_zjs_ggczbfjy) as j_zjs_ggczbfjy from jb");
            // Null, empty or 00 applies no region filter. Any other code is a prefix match.
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sqlstr += string.Format(" where dqdm LIKE '{0}%'", dqdm);
            }
            sqlstr += " GROUP BY lsgxdm";

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlstr, null);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
                return dt;
        }
        /// <summary>
        /// 根据地区代码来选择教育基数jb
        /// </summary>
        public DataTable SelectJB(string xjdqdm, bool isXiangji)
        {
            string sqlstr = string.Empty;

            // The code must be at least six characters, or Substring throws. The first two cases
            // produce the same prefix query on the first six characters, e.g. 410100 matches all
            // codes starting 410100. Otherwise only the exact six-character code matches.
            if (xjdqdm.Substring(2, 4) == "0000")
            {
                sqlstr = string.Format("select * from jb j join regioninfo r on j.dqdm=r.dqdm where j.dqdm like '{0}%' ", xjdqdm.Substring(0, 6));
            }
            else if (xjdqdm.Substring(4, 2) == "00")
            {
                sqlstr = string.Format("select * from jb j join regioninfo r on j.dqdm=r.dqdm where j.dqdm like '{0}%' ", xjdqdm.Substring(0, 6));
            }
            else
            {
                sqlstr = string.Format("select * from jb j join regioninfo r on j.dqdm=r.dqdm where j.dqdm='{0}' ", xjdqdm.Substring(0, 6));
            }

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlstr, null);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
                return dt;
        }

        public DataTable SelectData_nodj(string dqdm, string tablename, List<string> var, ConnectionBase conn, string lsgxdm = null)
        {
            string sqlstr = string.Empty;
            string varArray = string.Empty;
            for (int i = 0; i < var.Count; i++)
            {
                // Worked case: var {"a","b"} gives  sum(a) as a,  sum(b) as b. With no GROUP BY,
                // the filtered rows collapse into one result row.
                varArray += string.Format(" sum({0}) as {0}", var[i]);
                if (i != var.Count - 1)
                {
                    varArray += ", ";
                }
            }
            if (dqdm == "00")
            {
                // The output dqdm is the literal requested code, not a stored value. lsgxdm and
                // reserved are returned without aggregation.
                sqlstr = string.Format("select '00' as dqdm,lsgxdm,reserved,{0} from {1}.{2} order by dqdm", varArray, SqlHelper.DBDataName, tablename);
                // Only null skips the lsgxdm filter. An empty string gives like '%', which keeps
                // every non-null lsgxdm.
                if (lsgxdm != null)
                {
                    sqlstr = string.Format("select '00' as dqdm,lsgxdm,reserved,{0} from {1}.{2} where lsgxdm like '{3}%' order by dqdm", varArray, SqlHelper.DBDataName, tablename, lsgxdm);
                }
            }
            else
            {
                // Non-national codes sum every row under the dqdm prefix.
                sqlstr = string.Format("select '{0}' as dqdm,lsgxdm,reserved,{1} from {2}.{3} where dqdm like '{4}%' order by dqdm", dqdm, varArray, SqlHelper.DBDataName, tablename, dqdm);
                if (lsgxdm != null)
                {
                    sqlstr = string.Format("select '{0}' as dqdm,lsgxdm,reserved,{1} from {2}.{3} where dqdm  like '{4}%' and lsgxdm like '{5}%' order by dqdm", dqdm, varArray, SqlHelper.DBDataName, tablename, dqdm, lsgxdm);
                }
            }

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sqlstr, null);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
                return dt;
        }
        /// <summary>
        ///将j2_1表中学校单位的机手计算数据清零
        /// </summary>
        /// <param name="dbname">数据库名称</param>
        public void Updatej2_1xxlb941(string dbname = null)
        {
            //先更新所有机手计算数据为0
            string sqlstr = "UPDATE " + (dbname == null ? "" : dbname) + ".j2_1 set "
                       + "j_sl_nczzjzg=0,"
                       + "j_sl_ncjxry=0,"
                       + "j_sl_nmzzjzg=0,"
                       + "j_sl_nmjxry=0,"
                       + "j_sl_nmbzwry=0,"
                       + "j_sl_nmltxry=0,"
                       + "j_sl_ncxss=0,"
                       + "j_sl_ncgz=0,"
                       + "j_sl_nccz=0,"
                       + "j_sl_ncxx=0,"
                       + "j_sl_ncsbjd=0,"
                       + "j_sl_ncgzsbjd=0,"
                       + "j_sl_ncczsbjd=0,"
                       + "j_sl_ncxxsbjd=0,"
                       + "j_sl_ncjsxs=0,"
                       + "j_sl_ncgzjsxs=0,"
                       + "j_sl_ncczjsxs=0,"
                       + "j_sl_ncxxjsxs=0,"
                       + "j_sl_nmxss=0,"
                       + "j_sl_nmgz=0,"
                       + "j_sl_nmcz=0,"
                       + "j_sl_nmxx=0,"
                       + "j_sl_nmsbjd=0,"
                       + "j_sl_nmgzsbjd=0,"
                       + "j_sl_nmczsbjd=0,"
                       + "j_sl_nmxxsbjd=0,"
                       + "j_sl_nmjsxs=0,"
                       + "j_sl_nmgzjsxs=0,"
                       + "j_sl_nmczjsxs=0,"
                       + "j_sl_nmxxjsxs=0,"
                       + "j_sl_nmcqjzmj=0,"
                       + "j_sl_jxjfzyf=0,"
                       + "j_sl_xzbgyf=0,"
                       + "j_sl_shyf=0,"
                       + "j_sl_nmfcqjzmj=0,"
                       + "j_sl_fcqjxjfzyf=0,"
                       + "j_sl_nmwfmj=0,"
                       + "j_sl_djwfmj=0,"
                       + "j_sl_ts=0,"
                       + "j_sl_nmgdzczz=0,"
                       + "j_sl_fwjzw=0,"
                       + "j_sl_tysb=0,"
                       + "j_sl_zysb=0,"
                       + "j_sl_wwhclp=0,"
                       + "j_sl_tsda=0,"
                       + "j_sl_jjyj=0,"
                       + "j_sl_wxzc=0,"
                       + "j_sl_ffqrzxlxsrs=0,"
                       + "j_sl_fdqpxrs=0,"
                       + "jzg_avg=0,"
                       + "zrjs_avg=0,"
                       + "xss_avg=0,"
                       + "gzxss_avg=0,"
                       + "czxss_avg=0,"
                       + "xxxss_avg=0,"
                       + "sbjd_avg=0,"
                       + "sbjdgz_avg=0,"
                       + "sbjdcz_avg=0,"
                       + "sbjdxx_avg=0,"
                       + "jsxs_avg=0,"
                       + "jsxsgz_avg=0,"
                       + "jsxscz_avg=0,"
                       + "jsxsxx_avg=0 WHERE  SUBSTRING(dwdm,LENGTH(dwdm),1)='X'";
            // Sets every listed column to 0 on j2_1 rows whose dwdm ends with X, which the
            // SUBSTRING of the last character tests. It runs as one statement without a
            // transaction, and its row count is discarded.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlstr);
        }
        #endregion 表有多个指标

        #region Select
        /// <summary>
        /// 从appzb中获取字段“表名”和“指标编号”
        /// </summary>
        /// <returns></returns>
        public DataTable SelectDelete()
        {
            // DISTINCT covers both selected columns, not only ZBBH, so the same ZBBH appears once
            // for each distinct TableName. No rows gives null.
            string mySqlStatements = string.Format("SELECT DISTINCT(ZBBH),TableName FROM {0}.`zbflinfo_detail`", SqlHelper.DBMainName);
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, mySqlStatements, null);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
                return dt;
        }
        #endregion Select

        /// <summary>
        /// 清除数据库自动生成数据
        /// </summary>
        public void DeleteData(string TableName)
        {
            // Empties the whole named table in the data database. TRUNCATE removes all rows
            // regardless of region.
            string mySqlStatements = string.Format("TRUNCATE  TABLE {0}.{1}", SqlHelper.DBDataName, TableName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, mySqlStatements, null);
        }

        /// <summary>
        /// 获取当前数据库所有指标信息
        /// </summary>
        public ObservableCollection<ModelZBInfo> Select()
        {
            ObservableCollection<ModelZBInfo> Infos = new ObservableCollection<ModelZBInfo>();
            // Reads distinct ZBBH, TableName and biaoti1 combinations from the main database into
            // models. No rows gives an empty collection.
            String mySqlStatements = "SELECT DISTINCT(ZBBH),TableName,biaoti1 FROM " + SqlHelper.DBMainName + ".`zbflinfo_detail`";
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, mySqlStatements, null))
            {
                while (reader.Read())
                {
                    Infos.Add(new ModelZBInfo(reader));
                }
            }
            return Infos;
        }
        /// <summary>
        /// 获取指定表和指标的标题2
        /// </summary>
        public string Selectbiaoti2(string TableName, string Lsjbdm)
        {
            string mySqlStatements = "select biaoti2 from " + SqlHelper.DBMainName + ".`zbflinfo_detail`";
            // A null, empty or whitespace table name returns null without a query. Double-quoted
            // values are string literals under MySQL's default mode.
            if (TableName != null && TableName != string.Empty && TableName.Trim().Length != 0)
            {
                mySqlStatements += string.Format(" where TableName=\"{0}\"", TableName);
            }
            else
            {
                return null;
            }
            if (Lsjbdm != null && Lsjbdm != string.Empty && Lsjbdm.Trim().Length != 0)
            {
                mySqlStatements += string.Format(" and Lsjbdm=\"{0}\"", Lsjbdm);
            }
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, mySqlStatements, null);
            // Exactly one match is required. Zero rows or several candidate titles both return
            // null.
            if (dt == null || dt.Rows.Count != 1)
            {
                return null;
            }
            return dt.Rows[0]["biaoti2"].ToString();
        }


        /// <summary>
        /// 获取当前地区的级别
        /// </summary>
        /// <param name="DQDM"></param>
        /// <returns></returns>
        public int GetLevelNum(string DQDM)
        {
            // Returns -2 for blank input, -1 for 00, the stored levelNum for a known region, and
            // -2 for an unknown one. int.Parse throws if the stored value is not integer text.
            if (DQDM == null || DQDM == string.Empty || DQDM.Trim().Length == 0)
            {
                return -2;
            }
            if (DQDM == "00")
            {
                return -1;
            }
            int levelNum = -2;
            string mySqlStatements = string.Format("select levelNum from {0}.regioninfo where DQDM=\"{1}\"", SqlHelper.DBDataName, DQDM);
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, mySqlStatements, null);
            if (dt != null && dt.Rows.Count > 0)
            {
                levelNum = int.Parse(dt.Rows[0]["levelNum"].ToString());
            }
            return levelNum;
        }

        public DataTable SelectOne(string DBName, string dqdm)
        {
            DataTable dt = null;
            // DBName is used as a table name inside SqlHelper.DBDataName. At most one xuhao row
            // comes back, and an empty table is returned as-is rather than null.
            string mySQL = string.Format("select xuhao from {0}.{1} where dqdm=\"{2}\" limit 0, 1",
                SqlHelper.DBDataName, DBName, dqdm);
            dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, mySQL, null);
            return dt;
        }

        //判断数据库导入是否完整
        public bool JUDGE()
        {
            DataTable dt = null;
            // Looks in the default connection's current database. In LIKE the underscore matches
            // any one character, so a table named like z1xfxb would also count.
            string mysqljudge = "SHOW TABLES LIKE 'z1_fxb'";
            dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, mysqljudge, null);
            if (dt == null || dt.Rows.Count == 0)
            {
                return false;
            }
            return true;
        }

        //获取当前库带日期的分析表
        public DataTable GetALLFXBTableForTime()
        {
            DataTable dt = null;
            // Lists tables in the data database whose names start with z and end with any
            // character followed by fxb, such as z1_fxb. The result may be empty and is returned
            // as-is.
            string mySQL = string.Format("SELECT DISTINCT(TABLE_NAME)  FROM INFORMATION_SCHEMA.`TABLES` WHERE TABLE_SCHEMA = '{0}' AND SUBSTR(TABLE_NAME,1,1)='z' AND TABLE_NAME LIKE '%_fxb' AND TABLE_NAME NOT LIKE '%_2015'", SqlHelper.DBDataName);
            dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, mySQL, null);
            return dt;
        }

        /// <summary>
        /// 获取当前数据库所有指标信息
        /// </summary>
        public ObservableCollection<ModelZBInfo> SelectDBSC()
        {
            ObservableCollection<ModelZBInfo> Infos = new ObservableCollection<ModelZBInfo>();
            // Unlike Select, this reads zbflinfo rather than zbflinfo_detail and applies no
            // DISTINCT.
            String mySqlStatements = "SELECT ZBBH,TableName,biaoti1 FROM " + SqlHelper.DBMainName + ".zbflinfo";
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, mySqlStatements, null))
            {
                while (reader.Read())
                {
                    Infos.Add(new ModelZBInfo(reader));
                }
            }
            return Infos;
        }

        /// <summary>
        /// 获取当前数据库所有指标信息和lsjbdm
        /// </summary>
        public ObservableCollection<ModelZBInfo> SelectAll()
        {
            ObservableCollection<ModelZBInfo> Infos = new ObservableCollection<ModelZBInfo>();
            // Reads every column of every zbflinfo_detail row, so duplicates by ZBBH are kept.
            String mySqlStatements = "SELECT * FROM " + SqlHelper.DBMainName + ".`zbflinfo_detail`";
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, mySqlStatements, null))
            {
                while (reader.Read())
                {
                    Infos.Add(new ModelZBInfo(reader));
                }
            }
            return Infos;
        }

        /// <summary>
        ///从指标过录明细表里获取所有表的指标信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetTableZBInfo()
        {
            String mySqlStatements = "SELECT DISTINCT(ZBBH),TableName,biaoti1 FROM " + SqlHelper.DBMainName + ".`zbflinfo_detail`";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, mySqlStatements, null);
        }

        /// <summary>
        /// 清空当前库每个z开头的_fxb分析表
        /// </summary>
        public bool TruncatezfxbTables()
        {
            // Truncates each table found by GetALLFXBTableForTime, using unqualified names that
            // resolve in the current database. MySQL commits TRUNCATE implicitly, so a table
            // emptied before a later failure stays empty.
            DataTable dt = GetALLFXBTableForTime();
            List<string> mySqlStatementList = new List<string>();
            string mySqlStatementStructure = "TRUNCATE  TABLE {0}";
            string mySqlStatement = string.Empty;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                mySqlStatement = string.Format(mySqlStatementStructure, dt.Rows[i]["TABLE_NAME"].ToString());
                mySqlStatementList.Add(mySqlStatement);
            }
            return SqlHelper.DataBaseHelper.ExecuteTransaction(mySqlStatementList, null);
        }

        /// <summary>
        /// 加载表格数据
        /// </summary>
        /// <param name="tableDBName">所加载数据的指标分部表名称</param>
        /// <param name="dqdm">当前地区代码</param>
        /// <param name="lsjbdm">空为所有指标，不为空则为选择的指标</param>
        private void LoadDatable_z7orz14DataBylsgxsm(string tableDBName, string dqdm, StringBuilder sb, string lsjbdm)
        {
            // A blank lsjbdm appends nothing. Otherwise the lsjbdm filter opens WHERE for region
            // 00 and is ANDed for other regions, since those callers have already added WHERE. The
            // table-name tests are exact and case-sensitive.
            if (lsjbdm != null && lsjbdm.Trim().Length > 0)
            {
                if (dqdm == "00")
                {
                    sb.AppendFormat(" where j.lsjbdm={0} ", lsjbdm);
                }
                else
                {
                    sb.AppendFormat(" and j.lsjbdm={0}", lsjbdm);
                }
                if (tableDBName == "z14" && lsjbdm == "1")
                {
                    // Worked case: z14 with lsjbdm 1 adds and j.lsjbdm=1 and then LSGXDM 11, 12 or
                    // 14. The extra argument to AppendFormat has no placeholder and is ignored.
                    sb.AppendFormat("  and (s.LSGXDM=11 or "
                                           + " s.LSGXDM=12 or "
                                           + "s.LSGXDM=14)", "  ");
                }

                if (tableDBName == "z14" && lsjbdm == "2")
                {
                    sb.AppendFormat(" and (s.LSGXDM=21 or "
                                           + " s.LSGXDM=22 or "
                                           + "s.LSGXDM=24)", "  ");
                }

                if (tableDBName == "z14_2" && lsjbdm == "0")    //教师工资查询表--单位（学校）
                    sb.AppendFormat(" and (s.LSGXDM=14 or s.LSGXDM=24)", "  ");

                if (tableDBName == "z14_1" && lsjbdm == "0")    //工资表--部门（学部）--LSGXDM== 11 or 21 or 12 or 22
                    sb.AppendFormat(" and (s.LSGXDM=11 or s.LSGXDM=21 or s.LSGXDM=12 or s.LSGXDM=22)", "  ");

                if (tableDBName == "z14_1" && lsjbdm == "1")    //工资表--部门（学部）--LSGXDM== 11 or 12
                    sb.AppendFormat(" and (s.LSGXDM=11 or s.LSGXDM=12)", "  ");

                if (tableDBName == "z14_1" && lsjbdm == "2")    //工资表--部门（学部）--LSGXDM== 21 or 22
                    sb.AppendFormat(" and (s.LSGXDM=21 or s.LSGXDM=22)", "  ");

                if (tableDBName == "z14_1_1" && lsjbdm == "0")    //离退休工资---部门（学部)--LSGXDM== 11 or 21
                    sb.AppendFormat(" and (s.LSGXDM=11 or s.LSGXDM=21)", "  ");

                if (tableDBName == "z14_1_2" && lsjbdm == "0")    //离退休工资---部门（学部)--LSGXDM== 12 or 22
                    sb.AppendFormat(" and (s.LSGXDM=12 or s.LSGXDM=22)", "  ");
            }
        }

        /// <summary>
        /// 加载初始化时表格数据
        /// </summary>
        /// <param name="tableDBName">所加载数据的指标分部表名称</param>
        /// <param name="dqdm">当前地区代码</param>
        /// <param name="lsjbdm">空为所有指标，不为空则为选择的指标</param>
        /// <param name="dwdm">单位代码，可空，为学校级数据表用来进一步筛选数据</param>
        public DataTable LoadDataTable(string tableDBName, string dqdm, string lsjbdm, string dwdm)
        {
            StringBuilder sb = new StringBuilder();
            string tableDBNameLower = tableDBName.ToLower();
            // Chooses one of three statement shapes by lowercase name prefix. z7 and z14 tables,
            // including z14_1 and similar, join schoolinfo to add the school name as xxmc.
            if (tableDBNameLower.StartsWith("z7") || tableDBNameLower.StartsWith("z14"))
            {
                if (dqdm == "00")
                {
                    sb.AppendFormat("select j.*,s.xxmc from {0} j join  schoolinfo s on j.dwdm=s.xxdm ", tableDBName);
                    LoadDatable_z7orz14DataBylsgxsm(tableDBName, dqdm, sb, lsjbdm);
                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        // A WHERE may already have been added by the lsjbdm helper, so the dwdm
                        // filter opens one or is ANDed depending on that.
                        sb.AppendFormat(sb.ToString().Contains("where") ? " and j.dwdm='{0}'" : " where j.dwdm='{0}'", dwdm);
                    }
                }
                else
                {
                    sb.AppendFormat("select j.*,s.xxmc from {0} j join schoolinfo s on j.dwdm=s.xxdm ", tableDBName);
                    sb.AppendFormat(" WHERE j.dqdm like '{0}%' ", dqdm);
                    LoadDatable_z7orz14DataBylsgxsm(tableDBName, dqdm, sb, lsjbdm);
                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        sb.AppendFormat(" and j.dwdm='{0}'", dwdm);
                    }
                }
                sb.AppendFormat(" order by j.dwdm ", "");
            }
            else if (tableDBNameLower.StartsWith("z8") || tableDBNameLower.StartsWith("z9") || tableDBNameLower.StartsWith("z10"))
            {
                if (dqdm == "00")
                {
                    // z8, z9 and z10 tables join regioninfo on dwdm, so xxmc holds the region name
                    // of the unit's code.
                    sb.AppendFormat("select j.*,r.dqmc as xxmc from {0} j join regioninfo r on j.dwdm=r.dqdm ", tableDBName);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        sb.AppendFormat(" where j.lsjbdm={0} ", lsjbdm);
                    }
                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        sb.AppendFormat(sb.ToString().Contains("where") ? " and j.dwdm='{0}'" : " where j.dwdm='{0}'", dwdm);
                    }
                }
                else
                {
                    sb.AppendFormat("select j.*,r.dqmc as xxmc from {0} j join regioninfo r on j.dwdm=r.dqdm ", tableDBName);
                    sb.AppendFormat(" WHERE j.dqdm like '{0}%' ", dqdm);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        sb.AppendFormat(" and j.lsjbdm={0}", lsjbdm);
                    }
                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        sb.AppendFormat(" and j.dwdm='{0}'", dwdm);
                    }
                }
                sb.AppendFormat(" order by j.dqdm ", "");
            }
            else
            {
                sb.AppendFormat("select * from {0} ", tableDBName);
                // With dwdm, rows come from the dqdm prefix and exact dwdm, ordered by xuhao only
                // when dqdm has nine characters. Without dwdm, only region rows of the exact dqdm
                // are read, always ordered by xuhao.
                if (!string.IsNullOrEmpty(dwdm))
                {
                    sb.AppendFormat(" WHERE dqdm like '{0}%'", dqdm);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        sb.AppendFormat(" and lsjbdm={0}", lsjbdm);
                    }
                    sb.AppendFormat(" and dwdm='{0}'", dwdm);
                    if (dqdm.Length == 9)
                    {
                        sb.AppendFormat(" order by xuhao", "");
                    }
                }
                else
                {
                    sb.AppendFormat(" WHERE dqdm='{0}'", dqdm);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        sb.AppendFormat(" and lsjbdm={0}", lsjbdm);
                    }
                    sb.AppendFormat(" and (dwdm is null or dwdm='')", "");

                    sb.AppendFormat(" order by xuhao", "");
                }
            }
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sb.ToString(), null);
        }

        /// <summary>
        /// 根据数据库名称加载表格数据
        /// </summary>
        public DataTable SelectLastDataTableByDataBaseName(string dataBaseName, string tableDBName, string dqdm, string lsjbdm)
        {
            // Same three shapes as LoadDataTable, but with no dwdm filter or LSGXDM restrictions.
            // Every table, joined ones included, is qualified with dataBaseName.
            StringBuilder sb = new StringBuilder();
            string tableDBNameLower = tableDBName.ToLower();
            if (tableDBNameLower.StartsWith("z7") || tableDBNameLower.StartsWith("z14"))
            {
                if (dqdm == "00")
                {
                    sb.AppendFormat("select j.*,s.xxmc from {1}.{0} j join  {1}.schoolinfo s on j.dwdm=s.xxdm ", tableDBName, dataBaseName);

                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        sb.AppendFormat(" where j.lsjbdm={0} ", lsjbdm);
                    }
                }
                else
                {
                    sb.AppendFormat("select j.*,s.xxmc from {1}.{0} j join {1}.schoolinfo s on j.dwdm=s.xxdm ", tableDBName, dataBaseName);
                    sb.AppendFormat(" WHERE j.dqdm like '{0}%' ", dqdm);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        sb.AppendFormat(" and j.lsjbdm={0}", lsjbdm);
                    }
                }
                sb.AppendFormat(" order by j.dwdm ", "");
            }
            else if (tableDBNameLower.StartsWith("z8") || tableDBNameLower.StartsWith("z9") || tableDBNameLower.StartsWith("z10"))
            {
                if (dqdm == "00")
                {
                    sb.AppendFormat("select j.*,r.dqmc as xxmc from {1}.{0} j join {1}.regioninfo r on j.dwdm=r.dqdm ", tableDBName, dataBaseName);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        sb.AppendFormat(" where j.lsjbdm={0} ", lsjbdm);
                    }
                }
                else
                {
                    sb.AppendFormat("select j.*,r.dqmc as xxmc from {1}.{0} j join {1}.regioninfo r on j.dwdm=r.dqdm ", tableDBName, dataBaseName);
                    sb.AppendFormat(" WHERE j.dqdm like '{0}%' ", dqdm);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        sb.AppendFormat(" and j.lsjbdm={0}", lsjbdm);
                    }
                }
                sb.AppendFormat(" order by j.dqdm ", "");
            }
            else
            {
                sb.AppendFormat("select * from {1}.{0} ", tableDBName, dataBaseName);
                // For other tables only the exact dqdm is used, and unit rows are not excluded.
                sb.AppendFormat(" WHERE dqdm='{0}'", dqdm);
                if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                {
                    sb.AppendFormat(" and lsjbdm={0}", lsjbdm);
                }
            }
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sb.ToString(), null);
        }


        public void SaveJiaoYuBuLuRuShuJu(double value)
        {
            // Inserts the z00 key if the count is zero and updates it otherwise. The check and the
            // write are two separate statements.
            string mySqlStatements = "select count(*) from appvar where KeyName='z00' ";
            int count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(mySqlStatements);
            string mySqlStatementsLocal = string.Empty;
            if (count == 0)
            {
                // string.Format writes the double in the current culture, e.g. 12.5 is stored as
                // the text 12.5.
                mySqlStatementsLocal = string.Format("insert into appvar(KeyName,Value) VALUES( 'z00', '{0}') ", value);
            }
            else
            {
                mySqlStatementsLocal = string.Format("update appvar set Value='{0}' where KeyName='z00' ", value);
            }
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, mySqlStatementsLocal, null);
        }
        public double GetZ1JiaoYuBuLuRuShuJu()
        {
            string mySqlStatements = "select value from appvar where keyname='z00' ";
            object ob = SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, mySqlStatements, null);
            if (ob != null && ob != DBNull.Value)
            {
                return Convert.ToDouble(ob);
            }
            return 0d;
        }

        /// <summary>
        /// 加载汇总表格数据
        /// </summary>
        /// <param name="tableDBName">所加载数据的指标分部表名称</param>
        /// <param name="dqdms">当前地区代码</param>
        /// <param name="lsjbdm">空为所有指标，不为空则为选择的指标</param>
        public DataTable LoadDataTable_XZHZ(string tableDBName, string[] dqdmsArray, string lsjbdm)
        {
            StringBuilder sb = new StringBuilder();

            string tableDBNameLower = tableDBName.ToLower();
            if (tableDBNameLower.StartsWith("z7") || tableDBNameLower.StartsWith("z14"))
            {
                // Region codes are ORed as prefixes, e.g. {"41","42"} gives ( j.dqdm like '41%' or
                // j.dqdm like '42%' ). The Length change removes the trailing or.
                sb.AppendFormat("select j.*,s.xxmc from {0} j join schoolinfo s on j.dwdm=s.xxdm where (", tableDBName);
                foreach (string dqdm in dqdmsArray)
                {
                    sb.AppendFormat(" j.dqdm like '{0}%' or", dqdm);
                }
                sb.Length -= 2;
                sb.Append(" ) ");
                if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                {
                    sb.AppendFormat(" and j.lsjbdm={0}", lsjbdm);
                }
                sb.AppendFormat(" order by j.dwdm ", "");
            }
            else if (tableDBNameLower.StartsWith("z8") || tableDBNameLower.StartsWith("z9") || tableDBNameLower.StartsWith("z10"))
            {
                sb.AppendFormat("select j.*,r.dqmc as xxmc from {0} j join regioninfo r on j.dwdm=r.dqdm where (", tableDBName);
                foreach (string dqdm in dqdmsArray)
                {
                    sb.AppendFormat(" j.dqdm like '{0}%' or", dqdm);
                }
                sb.Length -= 2;
                sb.Append(" ) ");
                if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                {
                    sb.AppendFormat(" and j.lsjbdm={0}", lsjbdm);
                }
                sb.AppendFormat(" order by j.dqdm ", "");
            }
            else
            {
                // Counts z-prefixed columns whose second character is not f, so z01 to z12 plus
                // zf1 and zf2 gives 12. The sums below assume the value columns run consecutively
                // from z01 to zNN.
                string mySqlStatements = string.Format("SELECT COUNT(DISTINCT(COLUMN_NAME)) from information_schema.COLUMNS WHERE TABLE_NAME='{0}' and COLUMN_NAME LIKE 'z%' AND SUBSTR(COLUMN_NAME,2,1)<>'f' and TABLE_SCHEMA='{1}' ", tableDBName, SqlHelper.DBDataName);
                int columnNumber = SqlHelper.DataBaseHelper.ExecuteScalar<int>(mySqlStatements);
                // A given lsjbdm becomes the literal output value. Otherwise the lsjbdm column is
                // returned without aggregation.
                sb.AppendFormat("select xuhao,'00' as dqdm,{0} as lsjbdm ", lsjbdm != null && lsjbdm.Trim().Length > 0 ? lsjbdm : "lsjbdm");
                for (int i = 1; i <= columnNumber; i++)
                {
                    sb.AppendFormat(",sum(z{0:D2}) as z{0:D2}", i);
                }
                sb.AppendFormat(" from {0} where (", tableDBName);
                foreach (string dqdm in dqdmsArray)
                {
                    // Unlike the branches above, each region code here must match exactly.
                    sb.AppendFormat(" dqdm='{0}' or", dqdm);
                }
                sb.Length -= 2;
                sb.Append(" ) ");
                if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                {
                    sb.AppendFormat(" and lsjbdm={0}", lsjbdm);
                }
                // Rows with levelnum 4 are left out, and values are summed per xuhao across all
                // listed regions.
                sb.AppendFormat(" and levelnum<>4 group by xuhao ", "");
            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sb.ToString(), null);
        }

        /// <summary>
        /// 判断该区县是否符合地区属性查询条件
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
        public bool IsMatchedXian(string dqdm, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs)
        {
            string attributeCondition = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs);
            // With no attribute filters, this only tests that dqdm exists in regioninfo.
            attributeCondition = string.IsNullOrEmpty(attributeCondition) ? string.Format(" dqdm='{0}' ", dqdm) : string.Format(" dqdm='{0}' and {1}", dqdm, attributeCondition);

            string mySqlStatements = string.Format("select count(*) from regioninfo where {0}", attributeCondition);
            // True when at least one regioninfo row matches. A zero count, null or DBNull gives
            // false.
            object ob = SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, mySqlStatements, null);
            if (ob != null && ob != DBNull.Value)
            {
                if (Convert.ToInt32(ob) <= 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            return false;
        }
    }
}
