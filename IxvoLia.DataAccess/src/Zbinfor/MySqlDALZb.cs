/*
 * Builds MySQL query text by string formatting and runs it through SqlHelper.DataBaseHelper. It
 * reads the z-numbered report tables, the jb and j5 tables, regioninfo, schoolinfo and the
 * zbflinfo tables. Results come back as DataTables, scalars or ModelZBInfo collections. Most
 * DataTable readers turn an empty result into null, so callers test for null rather than for zero
 * rows. In many readers dqdm "00" stands for all regions; other codes are matched exactly or as a
 * LIKE prefix. A private helper turns county attribute filters into a shared where-fragment, and
 * the double-returning SelectJB keeps a lock-guarded cache of jb rows per thread and region.
 */
using IxvoLia.Model;
using Beldevo.Model._2015;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Collections.ObjectModel;
using log4net;
using System.Data.Common;
using System.Data;
using System.Diagnostics;

namespace IxvoLia.DataAccess.Zbinfor
{
    /// <summary>
    /// MySQL数据库访问
    /// </summary>
    public class MySqlDALZb : IDALZb
    {
        /// <summary>
        /// log4net logger for this class. Only the three SelectDJB-style readers write to it,
        /// logging the exception before rethrowing it.
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(MySqlDALZb));
        /// <summary>
        /// Region code whose jb rows are held in dqdmJBCache. It is compared case-insensitively and
        /// replaced together with threadIdCache while jbCacheLock is held.
        /// </summary>
        private string dqdmCache = string.Empty;

        /// <summary>
        /// 根据数据表名称、地区代码、单位代码，取得代表机构数据
        /// 
        /// 数据应保持按序号升序排列的顺序
        /// 当数据库是MySQL时，开发人员需编写这个程序
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="dqdm"></param>
        /// <param name="conn"></param>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public DataTable SelectDJB(string tablename, string dqdm, ConnectionBase conn, string dwdm = null)
        {
            // Any failure is logged and then rethrown with throw;, so callers still see the
            // original exception and its stack.
            try
            {
                // Exact match on the region code. tablename and dqdm are formatted straight into
                // the SQL text, and the table is not qualified with a database name.
                string szSql = string.Format("select * from {0} where dqdm = '{1}' ", tablename, dqdm);
                // The dwdm condition is never dropped. Without a unit code, the else branch
                // formats the char ' ', so the query asks for rows whose dwdm is a single space,
                // not for every unit.
                if (!string.IsNullOrEmpty(dwdm))
                {
                    szSql += string.Format(" and dwdm= '{0}' ", dwdm);
                }
                else
                {
                    szSql += string.Format(" and dwdm= '{0}' ", ' ');
                }
                // Writes the final SQL to the System.Diagnostics trace listeners.
                Trace.WriteLine(szSql);
                DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, szSql);
                // An empty result is reported as null rather than as a zero-row table, so callers
                // must null-check.
                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }
                // The returned table is named after the queried table.
                dt.TableName = tablename;
                return dt;
            }
            catch (System.Exception e)
            {
                log.Error("error", e);
                throw;
            }
        }


        /// <summary>
        /// 根据数据表名称、地区代码、滚录级别，取得地区数据
        /// 
        /// 数据应保持按序号升序排列的顺序
        /// 当数据库是MySQL时，开发人员需编写这个程序
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="dqdm"></param>
        /// <param name="guoluLevel"></param>
        /// <param name="conn"></param>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public DataTable SelectDJB(string tablename, string dqdm,string guoluLevel, ConnectionBase conn, string dwdm=null)
        {
            try
            {
                
                string szSql = string.Empty;
                // guoluLevel "2" asks for the exact region. Any other value, null included,
                // matches every code starting with dqdm; for example "11" matches "110000000" and
                // "110101000".
                if (guoluLevel == "2")
                {
                    szSql = string.Format("select * from {0} where dqdm= '{1}' ", tablename, dqdm);
                }
                else
                {
                    szSql = string.Format("select * from {0} where dqdm like '{1}%' ", tablename, dqdm);
                }
                if (!string.IsNullOrEmpty(dwdm))
                {
                    szSql += string.Format(" and dwdm= '{0}' ", dwdm);
                }
                else
                {
                    szSql += string.Format(" and dwdm= '{0}' ", ' ');
                }
                Trace.WriteLine(szSql);
                // The dwdm rule is the same as in the first overload: a given unit code is matched
                // exactly, otherwise dwdm must be a single space.
                DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, szSql);
                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }
                dt.TableName = tablename;
                return dt;
            }
            catch (System.Exception e)
            {
                log.Error("error", e);
                throw;
            }
        }

        /// <summary>
        /// 根据数据表名称、地区代码、滚录级别，取得(地区代码，学校代码)数据
        /// 
        /// 数据应保持按序号升序排列的顺序
        /// 当数据库是MySQL时，开发人员需编写这个程序
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="guoluLevel"></param>
        /// <param name="conn"></param>
        /// <param name="dqdm"></param>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public DataTable SelectDJBWithDqdm(string tablename, string guoluLevel, ConnectionBase conn, string dqdm, string dwdm = null)
        {
            try
            {

                string szSql = string.Empty;
                // "00" returns the whole table. In that branch no dwdm condition is added, so the
                // dwdm argument is ignored.
                if (dqdm == "00")
                {
                    szSql = string.Format("select * from {0} ", tablename);
                }
                else
                {
                    // A row matches when either dqdm or sourcedqdm fits: exactly for guoluLevel
                    // "2", as a prefix otherwise. The OR is parenthesised so the dwdm condition
                    // that follows applies to both alternatives.
                    if (guoluLevel == "2")
                    {
                        szSql = string.Format("select * from {0} where (dqdm='{1}' or sourcedqdm='{1}') ", tablename, dqdm);
                    }
                    else 
                    {
                        szSql = string.Format("select * from {0} where (dqdm like '{1}%' or sourcedqdm like '{1}%') ", tablename, dqdm);
                    }
                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        szSql += string.Format(" and dwdm= '{0}' ", dwdm);
                    }
                    else
                    {
                        szSql += string.Format(" and dwdm= '{0}' ", ' ');
                    }
                }
                
                
                // Unlike the two SelectDJB overloads, this one does not write its SQL to the
                // trace.
                DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, szSql);
                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }
                dt.TableName = tablename;
                return dt;
            }
            catch (System.Exception e)
            {
                log.Error("error", e);
                throw;
            }
        }

        #region sum union

        /// <summary>
        /// Rows of DBDataName.jb for dqdmCache, loaded by the double-returning SelectJB. They are
        /// replaced whenever the calling thread or the requested region changes.
        /// </summary>
        private DataTable dqdmJBCache;
        /// <summary>
        /// ManagedThreadId of the thread that last loaded dqdmJBCache.
        /// </summary>
        private int threadIdCache;
        /// <summary>
        /// Guards the three cache fields, so a reload and the read of the table reference happen as
        /// one step.
        /// </summary>
        private readonly object jbCacheLock = new object();

        /// <summary>
        /// 根据数据表名称、地区代码、隶属级别代码，取得地区代表机构汇总数据
        /// 
        /// 数据应保持按序号升序排列的顺序
        /// 当数据库是MySQL时，开发人员需编写这个程序
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="levalNum">地区级别以下的地区级别</param>
        /// <param name="lsjbdms"></param>
        /// <param name="number"></param>
        /// <param name="tablename"></param>
        /// <param name="conn"></param>
        /// <param name="schoolGuoluLevel"></param>
        /// <returns></returns>
        public DataTable SelectSumZB(string dqdm, int levalNum, string[] lsjbdms, int number, string tablename, ConnectionBase conn,string schoolGuoluLevel=null)
        {
            // Level 3 returns null at once, without querying.
            if (levalNum == 3)
            {
                return null;
            }
            StringBuilder paramList = new StringBuilder();
            // dqdm and levalNum are written into the SELECT as literals. Every result row
            // therefore carries the requested region and level, not those of the summed source
            // rows.
            paramList.AppendFormat("select xuhao,'{0}' as dqdm, lsjbdm ", dqdm);

            // One sum per numbered column, padded to two digits. For number = 3 this gives
            // sum(z01) as z01, sum(z02) as z02, sum(z03) as z03.
            for (int i = 1; i <= number; i++)
            {
                paramList.AppendFormat(",sum(z{0:D2}) as z{0:D2}", i);
            }
            // Tables whose name starts with z5, in any letter case, also have zf1 and zf2 summed.
            if (tablename.ToLower().StartsWith("z5"))
            {
                for (int i = 1; i <= 2; i++)
                {
                    paramList.AppendFormat(",sum(zf{0}) as zf{0}", i);
                }
            }

            paramList.AppendFormat(",{0} as levelnum", levalNum);
            paramList.AppendFormat(",dwdm as dwdm");
            StringBuilder LSJBDMList = new StringBuilder();
            // Builds an OR list of lsjbdm values written unquoted, so they must be numeric. For
            // {"1","2"} the loop gives " (  lsjbdm=1 or lsjbdm=2 or"; cutting two characters drops
            // the final "or", and " ) " closes the list. A null or empty array yields 1=1, which
            // keeps every value.
            if (lsjbdms != null && lsjbdms.Length > 0)
            {
                LSJBDMList.Append(" ( ");
                foreach (var itemLsjbdm in lsjbdms)
                {
                    LSJBDMList.AppendFormat(" lsjbdm={0} or", itemLsjbdm);
                }
                LSJBDMList.Length -= 2;
                LSJBDMList.Append(" ) ");
            }
            else
            {
                LSJBDMList.Append(" 1=1 ");
            }
            // levalNum -1 sums every levelnum 0 row except region "00", across all regions.
            if (levalNum == -1)
            {
                paramList.AppendFormat(" from {0}.{1} WHERE {2} and levelnum=0 and dqdm<>'00'", SqlHelper.DBDataName, tablename, LSJBDMList.ToString());
            }
            else if (levalNum == 2)
            {
                //查询全部省份3级地市代表机构数据的汇总数据
                if (schoolGuoluLevel != null && schoolGuoluLevel == "4")
                {
                    // With schoolGuoluLevel "4", rows under the prefix are taken when they are
                    // level 3 or their code ends in 99B. Otherwise only level-3 rows under the
                    // prefix are summed.
                    paramList.AppendFormat(" from {0}.{1} WHERE {3} and dqdm like '{2}%' and (levelnum=3 or dqdm like '%99B')", SqlHelper.DBDataName, tablename, dqdm, LSJBDMList.ToString());
                }
                else
                {
                    paramList.AppendFormat(" from {0}.{1} WHERE {3} and levelnum=3 and dqdm like '{2}%'", SqlHelper.DBDataName, tablename, dqdm, LSJBDMList.ToString());
                }
            }
            else if (levalNum == 1)
            {
                if (schoolGuoluLevel != null && schoolGuoluLevel == "4")
                {
                    // Level 1 sums level-2 rows under the prefix. With schoolGuoluLevel "4" it
                    // also takes codes dqdm+"0099B" or dqdm+"0099A" whose fifth and sixth
                    // characters are 00 (SUBSTR is 1-based). AND binds tighter than OR, so the
                    // whole alternative sits inside the outer parentheses.
                    paramList.AppendFormat(" from {0}.{1} WHERE {3}  and (levelnum=2  and dqdm like '{2}%' OR ((dqdm LIKE '{2}0099B'OR dqdm LIKE '{2}0099A') AND SUBSTR(dqdm, 5, 2) = '00'))", SqlHelper.DBDataName, tablename, dqdm, LSJBDMList.ToString());
                }
                else
                {
                    paramList.AppendFormat(" from {0}.{1} WHERE {3}  and levelnum=2 and dqdm like '{2}%'", SqlHelper.DBDataName, tablename, dqdm, LSJBDMList.ToString());
                }
            }
            else if (levalNum == 0)
            {
                // Codes 11, 12, 31 and 50 take the branch marked 直辖市. The test uses string.Compare
                // with ignoreCase true.
                bool isZXS = false;
                //查询全部省份,直辖市2级代表机构数据的汇总数据
                if (string.Compare(dqdm, "11", true) == 0 || string.Compare(dqdm, "12", true) == 0 || string.Compare(dqdm, "31", true) == 0 || string.Compare(dqdm, "50", true) == 0)
                {
                    isZXS = true;
                }


                if (isZXS)
                {
                    if (schoolGuoluLevel != null && schoolGuoluLevel == "4")
                    {
                       // For those codes, level-2 rows under the prefix are summed. With
                       // schoolGuoluLevel "4", rows whose code ends in 99A, 99B or 99C and has
                       // 0000 in positions 3 to 6 are added.
                       paramList.AppendFormat(" from {0}.{1} WHERE {3} and dqdm like '{2}%' and (levelnum=2 or ((dqdm like '%99B' or dqdm LIKE '%99A' or dqdm LIKE '%99C') and SUBSTR(dqdm,3,4)='0000'))", SqlHelper.DBDataName, tablename, dqdm, LSJBDMList.ToString());//直辖市
                    }
                    else
                    {
                        paramList.AppendFormat(" from {0}.{1} WHERE {3} and levelnum=2 and dqdm like '{2}%'", SqlHelper.DBDataName, tablename, dqdm, LSJBDMList.ToString());//直辖市
                    }                    
                }
                else
                {
                    if (schoolGuoluLevel != null && schoolGuoluLevel == "4")
                    {
                        // For other codes the sum takes level-1 rows plus level-2 rows whose
                        // 9-character code has seven zeros after its first two characters, such as
                        // "130000000". schoolGuoluLevel "4" adds the 99A/99B/99C rows as in the
                        // branch above.
                        paramList.AppendFormat(" from {0}.{1} WHERE {3} and dqdm like '{2}%' and ( levelnum=1 or (levelnum=2 and LENGTH(dqdm)=9 and SUBSTR(dqdm,3,7)='0000000') or ((dqdm like '%99B' or dqdm LIKE '%99A' or dqdm LIKE '%99C') and SUBSTR(dqdm,3,4)='0000'))", SqlHelper.DBDataName, tablename, dqdm, LSJBDMList.ToString());//非直辖市
                    }
                    else
                    {
                        paramList.AppendFormat(" from {0}.{1} WHERE {3} and dqdm like '{2}%' and ( levelnum=1 or (levelnum=2 and LENGTH(dqdm)=9 and SUBSTR(dqdm,3,7)='0000000'))", SqlHelper.DBDataName, tablename, dqdm, LSJBDMList.ToString());//非直辖市
                    }                    
                }

            }
            // Grouping by lsjbdm and xuhao gives one summed row per classification and row number.
            // When no source rows match, the result is empty and the method returns null.
            paramList.Append(" GROUP BY lsjbdm, xuhao");
            DataTable ret = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, paramList.ToString());
            if (ret == null || ret.Rows.Count == 0)
            {
                return null;
            }
            return ret;
        }

        #endregion
        /// <summary>
        /// 根据地区代码从j5表中取得指定字段的值
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="var">字段名</param>
        /// <param name="conn"></param>
        /// <returns></returns>
        public double SelectJ5(string dqdm, string var, ConnectionBase conn)
        {
            string szSql = string.Empty;
            // var is a column name placed into the SELECT, and j5 is qualified with DBDataName.
            // ExecuteScalar returns that column from the first matching row.
            szSql = string.Format("select {0} from {1}.j5 where dqdm='{2}'", var, SqlHelper.DBDataName, dqdm);
            object res = SqlHelper.DataBaseHelper.ExecuteScalar(conn.InnerConnection, CommandType.Text, szSql);
            // A missing row and a NULL value both come back as 0, so a real 0 cannot be told apart
            // from absent data.
            if (res != null && res != DBNull.Value)
            {
                return Convert.ToDouble(res);
            }

            return 0;
        }


        /// <summary>
        /// 根据地区代码获取j5中记录
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable SelectJ5(string dqdm)
        {
            // Queries the unqualified j5 table through the helper overload that takes no
            // connection, unlike the double-returning overload, which uses conn.
            string szSql = string.Format("select * from j5 where dqdm='{0}' ", dqdm);

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, szSql);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            return dt;
        }

        /// <summary>
        /// 根据地区代码及隶属关系代码获取j5中记录
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="lsgxdms"></param>
        /// <returns></returns>
        public DataTable SelectJ5(string dqdm, List<string> lsgxdms)
        {
            string strConditionLsgxsm = string.Empty;
            // Each code becomes a quoted equality; for ["11","12"] the fragment is " and (
            // lsgxdm='11'  or  lsgxdm='12' ) ". A null or empty list adds no filter.
            if (lsgxdms != null && lsgxdms.Count > 0)
            {
                string[] strWhereLsgxsms = new string[lsgxdms.Count];
                for (int i = 0; i < lsgxdms.Count; i++)
                {
                    strWhereLsgxsms[i] = string.Format(" lsgxdm='{0}' ", lsgxdms[i]);
                }
                strConditionLsgxsm = string.Format(" and ({0}) ", string.Join(" or ", strWhereLsgxsms));
            }
            string szSql = string.Format("select * from j5 where dqdm='{0}' {1} ", dqdm, strConditionLsgxsm);

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, szSql);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            return dt;
        }

        /// <summary>
        /// 直接从jb表的滚动数据中获取数据
        /// </summary>
        public double SelectJB(string dqdm, string var, string lsgxdm, ConnectionBase conn)
        {
            // The cache is reused only while the same thread asks for the same region, compared
            // case-insensitively. Any change reloads the jb rows for dqdm, so alternating regions
            // or threads query again each time.
            int threadId = Thread.CurrentThread.ManagedThreadId;
            DataTable jbTable;
            lock (jbCacheLock)
            {
                if (threadId != threadIdCache || string.Compare(dqdm, dqdmCache, true) != 0)
                {
                    threadIdCache = threadId;
                    dqdmCache = dqdm;
                    // The query runs while jbCacheLock is held, so other threads entering this
                    // method wait for it to finish.
                    dqdmJBCache = SqlHelper.DataBaseHelper.GetDataTable(string.Format("select * from {0}.jb where dqdm='{1}'", SqlHelper.DBDataName, dqdm));
                }
                // The local copy lets the row lookup below run outside the lock even if another
                // thread replaces the field meanwhile.
                jbTable = dqdmJBCache;
            }
            if (jbTable == null)
            {
                return 0;
            }
            // DataTable.Select filters the cached rows on the reserved column, compared with
            // lsgxdm. Only the first match is read.
            DataRow[] rows = jbTable.Select(string.Format("reserved='{0}'", lsgxdm));
            if (rows.Length == 0 || rows[0][var] == null || rows[0][var] == DBNull.Value)
            {
                return 0;
            }
            // The cell goes through its string form and double.TryParse. Non-numeric text
            // therefore yields 0, just as a missing row or DBNull does.
            string value = rows[0][var].ToString();
            double ret = 0;
            if (!double.TryParse(value, out ret))
            {
                ret = 0;
            }
            return ret;
        }



        /// <summary>
        /// 根据dqdm地区代码获取某县jb表信息
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable SelectJB(string dqdm, 
            string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, List<string> lsgxdms)
        {
            string szSql = string.Empty;
            string strConditionLsgxsm = string.Empty;
            // The lsgxdm values are compared on the jb alias j, because regioninfo is joined into
            // this query.
            if (lsgxdms != null && lsgxdms.Count > 0)
            {
                string[] strWhereLsgxsms = new string[lsgxdms.Count];
                for (int i = 0; i < lsgxdms.Count; i++)
                {
                    strWhereLsgxsms[i] = string.Format(" j.lsgxdm='{0}' ", lsgxdms[i]);
                }
                strConditionLsgxsm = string.Format(" and ({0}) ", string.Join(" or ", strWhereLsgxsms));
            }
            // Exact region match on j.dqdm. The attribute fragment is appended with "and" only
            // when at least one attribute filter was given.
            szSql = string.Format("select * from jb j join regioninfo r on j.dqdm=r.dqdm where j.dqdm='{0}' {1} ", dqdm, strConditionLsgxsm);
            string strAttrCondition = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs);
            if (!string.IsNullOrEmpty(strAttrCondition))
            {
                szSql += string.Format(" and {0} ", strAttrCondition);
            }
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, szSql);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            return dt;
        }

        /// <summary>
        /// 执行多条SQL语句，实现数据库事务
        /// </summary>
        /// <param name="lstSqls">SQL语句集合</param>
        /// <returns></returns>
        public Boolean RunAsTransaction(List<string> lstSqls)
        {
            // Uses its own pooled connection from ConnectionManager rather than a caller's; using
            // disposes it when the method ends.
            using (ConnectionBase myConn = ConnectionManager.Instance.Pop())
            {
                if (myConn.State != System.Data.ConnectionState.Open)
                {
                    myConn.Open();
                }

                using (DbTransaction myTran = myConn.BeginTransaction())
                {
                    try
                    {
                        // Statements run in list order inside one transaction. An empty list
                        // commits nothing and still returns true.
                        for (int i = 0; i < lstSqls.Count; i++)
                        {
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(myTran, System.Data.CommandType.Text, lstSqls[i]);
                        }
                        // true is returned only after Commit has succeeded.
                        myTran.Commit();
                        return true;
                    }
                    catch (Exception)
                    {
                        // An exception from any statement or from Commit is caught. The
                        // transaction is rolled back and false is returned, so callers learn of
                        // the failure only through the return value.
                        myTran.Rollback();
                        myTran.Dispose();
                        myConn.Close();
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// 整理jb表的滚动数据
        /// </summary>
        public DataTable SelectData_nodj(string dqdm, string tablename, List<string> var, ConnectionBase conn,
            string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs,
            string lsgxdm = null)
        {
            var szSql = string.Empty;
            string szVar = string.Empty;
            // Joins the column names with ", ", so ["z01","z02"] gives "z01, z02". The names are
            // inserted as given.
            for (int i = 0; i < var.Count; i++)
            {
                szVar += var[i];
                if (i != var.Count - 1)
                {
                    szVar += ", ";
                }
            }

            // An empty attribute fragment means no county filter. The plain query without the
            // regioninfo join is then used.
            string strAttrCondition = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs);

            // "00" reads every region. If lsgxdm is given, the branch below replaces the query
            // just built, keeping the same join choice and adding a prefix match on lsgxdm.
            if (dqdm == "00")
            {
                if (string.IsNullOrEmpty(strAttrCondition))
                {
                    szSql = string.Format("select dqdm, {0} from {1}.{2} order by dqdm", szVar, SqlHelper.DBDataName, tablename);
                }
                else
                {
                    szSql = string.Format("select j.dqdm as dqdm, {0} from {1}.{2} j join regioninfo r on j.dqdm=r.dqdm where {3} order by j.dqdm", szVar, SqlHelper.DBDataName, tablename, strAttrCondition);
                }
                // A non-null lsgxdm switches to the LIKE prefix form; for example "1" matches 11,
                // 12 and 14.
                if (lsgxdm != null)
                {
                    if (string.IsNullOrEmpty(strAttrCondition))
                    {
                        szSql = string.Format("select dqdm, {0} from {1}.{2} where lsgxdm like '{3}%' order by dqdm", szVar, SqlHelper.DBDataName, tablename, lsgxdm);
                    }
                    else
                    {
                        szSql = string.Format("select j.dqdm as dqdm, {0} from {1}.{2} j join regioninfo r on j.dqdm=r.dqdm where (j.lsgxdm like '{3}%') and {4} order by j.dqdm", szVar, SqlHelper.DBDataName, tablename, lsgxdm, strAttrCondition);
                    }
                }
            }
            else
            {
                if (string.IsNullOrEmpty(strAttrCondition))
                {
                    // Other codes are matched exactly, not as a prefix, so only that region's own
                    // rows are returned, ordered by dqdm.
                    szSql = string.Format("select dqdm, {0} from {1}.{2} where dqdm='{3}' order by dqdm", szVar, SqlHelper.DBDataName, tablename, dqdm);
                }
                else
                {
                    szSql = string.Format("select j.dqdm as dqdm, {0} from {1}.{2} j join regioninfo r on j.dqdm=r.dqdm where j.dqdm='{3}' and {4} order by j.dqdm", szVar, SqlHelper.DBDataName, tablename, dqdm, strAttrCondition);
                }
                if (lsgxdm != null)
                {
                    if (string.IsNullOrEmpty(strAttrCondition))
                    {
                        szSql = string.Format("select dqdm, {0} from {1}.{2} where dqdm='{3}' and lsgxdm like '{4}%' order by dqdm", szVar, SqlHelper.DBDataName, tablename, dqdm, lsgxdm);
                    }
                    else
                    {
                        szSql = string.Format("select j.dqdm as dqdm, {0} from {1}.{2} j join regioninfo r on j.dqdm=r.dqdm where j.dqdm='{3}' and (j.lsgxdm like '{4}%') and {5} order by j.dqdm", szVar, SqlHelper.DBDataName, tablename, dqdm, lsgxdm, strAttrCondition);
                    }
                }
            }

            // Like the other readers that take conn, the query runs on conn.InnerConnection rather
            // than the helper's default connection.
            DataTable ret = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, szSql);
            if (ret == null || ret.Rows.Count == 0)
            {
                return null;
            }

            return ret;
        }

        /// <summary>
        /// 根据学校类别代码,隶属关系代码整理jb表的滚动数据
        /// </summary>
        public DataTable SelectData_bydwdm(string dqdm, string xxlbdm, string lsgxdm,string tablename, List<string> var, ConnectionBase conn,
            string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs)
        {
            var szSql = string.Empty;
            string szVar = string.Empty;
            for (int i = 0; i < var.Count; i++)
            {
                szVar += var[i];
                if (i != var.Count - 1)
                {
                    szVar += ", ";
                }
            }

            // Here lsgxdm and xxlbdm are complete SQL conditions inserted as they are, not values.
            // After the base query, the first of them is opened with "where" when dqdm is "00" and
            // with "and" otherwise.
            if (dqdm == "00")
            {

                // regioninfo is joined in both branches of this method, so the region code is read
                // as j.dqdm from the jb-side alias.
                szSql = string.Format("select j.dqdm,dwdm, {0} from {1}.{2} j join regioninfo r on j.dqdm=r.dqdm ", szVar, SqlHelper.DBDataName, tablename);
                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    szSql += string.Format(" where {0}",  lsgxdm);
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        szSql += string.Format(" and  {0}",  xxlbdm);
                    }
                }
                else if (!string.IsNullOrEmpty(xxlbdm))
                {
                    szSql += string.Format(" where  {0}",  xxlbdm);
                }
            }
            else
            {
                szSql = string.Format("select j.dqdm,dwdm, {0} from {1}.{2} j join regioninfo r on j.dqdm=r.dqdm where j.dqdm='{3}' ", szVar, SqlHelper.DBDataName, tablename, dqdm);
                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    szSql += string.Format(" and {0}",  lsgxdm);
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        szSql += string.Format(" and  {0}",  xxlbdm);
                    }
                }
                else if (!string.IsNullOrEmpty(xxlbdm))
                {
                    szSql += string.Format(" and  {0}",  xxlbdm);
                }
            }

            string strAttrCondition = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs);
            if (!string.IsNullOrEmpty(strAttrCondition))
            {
                // The keyword is chosen by searching the SQL for lowercase "where". With dqdm "00"
                // and neither fragment given, the attribute filter opens the WHERE clause;
                // otherwise it is joined with "and".
                szSql += szSql.Contains("where") ? string.Format(" and {0} ", strAttrCondition) : string.Format(" where {0} ", strAttrCondition);
            }
            // Rows come back ordered by region code.
            szSql += string.Format("  order by j.dqdm");

            DataTable ret = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, szSql);
            if (ret == null || ret.Rows.Count == 0)
            {
                return null;
            }

            return ret;
        }


        /// <summary>
        /// Assembled like SelectData_bydwdm, but reads tablename without joining regioninfo and
        /// adds lsgxdmlike1 as a parenthesised condition. That condition is applied only when
        /// lsgxdm is also non-empty.
        /// </summary>
        public DataTable SelectZ14Data_bydwdm(string dqdm, string xxlbdm, string lsgxdm,string lsgxdmlike1,string tablename, List<string> var, ConnectionBase conn,
            string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs)
        {
            var szSql = string.Empty;
            string szVar = string.Empty;
            for (int i = 0; i < var.Count; i++)
            {
                szVar += var[i];
                if (i != var.Count - 1)
                {
                    szVar += ", ";
                }
            }

            if (dqdm == "00")
            {

                // Without the join, dqdm, dwdm and any attribute columns named by
                // GetXianAttributeCondition are all read from tablename itself.
                szSql = string.Format("select dqdm,dwdm, {0} from {1}.{2} ", szVar, SqlHelper.DBDataName, tablename);
                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    szSql += string.Format(" where {0}", lsgxdm);
                    // lsgxdmlike1 is wrapped in parentheses, so an OR inside it stays grouped
                    // ahead of the following "and".
                    if (!string.IsNullOrEmpty(lsgxdmlike1))
                    {
                        szSql += string.Format(" and  ({0})", lsgxdmlike1);
                    }
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        szSql += string.Format(" and  {0}", xxlbdm);
                    }
                }
                else if (!string.IsNullOrEmpty(xxlbdm))
                {
                    szSql += string.Format(" where  {0}", xxlbdm);
                }


            }
            else
            {
                szSql = string.Format("select dqdm,dwdm, {0} from {1}.{2} where dqdm='{3}' ", szVar, SqlHelper.DBDataName, tablename, dqdm);
                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    szSql += string.Format(" and {0}", lsgxdm);
                    if (!string.IsNullOrEmpty(lsgxdmlike1))
                    {
                        szSql += string.Format(" and  ({0})", lsgxdmlike1);
                    }
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        szSql += string.Format(" and  {0}", xxlbdm);
                    }
                }
                else if (!string.IsNullOrEmpty(xxlbdm))
                {
                    szSql += string.Format(" and  {0}", xxlbdm);
                }
            }

            string strAttrCondition = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs);
            if (!string.IsNullOrEmpty(strAttrCondition))
            {
                // Same where/and choice as in SelectData_bydwdm, by searching for lowercase
                // "where".
                szSql += szSql.Contains("where") ? string.Format(" and {0} ", strAttrCondition) : string.Format(" where {0} ", strAttrCondition);
            }
            szSql += string.Format("  order by dqdm");

            DataTable ret = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, szSql);
            if (ret == null || ret.Rows.Count == 0)
            {
                return null;
            }

            return ret;
        }


        /// <summary>
        /// 整理滚动数据
        /// </summary>
        public DataTable SelectDataByxuhao_nodj(string dqdm, string tablename, List<string> xuhao, 
            List<string> var, int casenum, ConnectionBase conn, string lsgxdmlike2 = null)
        {
            var szSql = string.Empty;
            string szVar = string.Empty;
            for (int i = 0; i < var.Count; i++)
            {
                szVar += var[i];
                if (i != var.Count - 1)
                {
                    szVar += ", ";
                }
            }

            // Builds an OR list of row numbers written unquoted; ["3","5"] gives " (xuhao=3 or
            // xuhao=5 ) ". xuhao must hold at least one entry for the parentheses to contain a
            // condition.
            string szconditions = " (";
            for (int i = 0; i < xuhao.Count; i++)
            {
                szconditions += string.Format("xuhao={0} ", xuhao[i]);
                if (i != xuhao.Count - 1)
                {
                    szconditions += "or ";
                }
            }
            szconditions += ") ";

            // An empty dqdm reads every region whose code has seven zeros after its first two
            // characters, such as "110000000". This holds only for casenum 0; any other casenum
            // leaves the SQL empty, and null is returned without a query.
            if (dqdm == string.Empty)
            {
                //根据xuhao取得横向汇总表的数据
                if (casenum == 0)
                {
                    if (string.IsNullOrEmpty(lsgxdmlike2))
                    {
                        szSql = string.Format("select xuhao,dqdm, {0} from {1}.{2} where SUBSTR(dqdm,3,7)='0000000' and {4} order by dqdm,xuhao", szVar, SqlHelper.DBDataName, tablename, dqdm, szconditions);
                    }
                    else
                    {
                        szSql = string.Format("select xuhao,dqdm, {0} from {1}.{2} where SUBSTR(dqdm,3,7)='0000000' and {4} and {5} order by dqdm,xuhao", szVar, SqlHelper.DBDataName, tablename, dqdm, szconditions, lsgxdmlike2);
                    }
                }
                else
                {
                    szSql = string.Empty;
                }
            }
            else
            {
                // A non-empty dqdm is matched exactly. lsgxdmlike2 is a raw condition, appended
                // with "and" when given.
                if (string.IsNullOrEmpty(lsgxdmlike2))
                {
                    szSql = string.Format("select xuhao,dqdm, {0} from {1}.{2} where dqdm='{3}' and {4} order by dqdm,xuhao", szVar, SqlHelper.DBDataName, tablename, dqdm, szconditions);
                }
                else
                {
                    szSql = string.Format("select xuhao,dqdm, {0} from {1}.{2} where dqdm='{3}' and {4} and {5} order by dqdm,xuhao", szVar, SqlHelper.DBDataName, tablename, dqdm, szconditions, lsgxdmlike2);
                }
            }

            // ret stays null when no SQL was built, the same result as an empty query.
            DataTable ret = null;
            if (!string.IsNullOrEmpty(szSql))
            {
                ret = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, szSql);
                if (ret == null || ret.Rows.Count == 0)
                {
                    return null;
                }
            }

            return ret;
        }

        /// <summary>
        /// 获取需要删除的数据
        /// </summary>
        public DataTable SelectDelete()
        {
            // DISTINCT applies to the whole selected row, so a ZBBH appears once for each distinct
            // TableName paired with it.
            string sql = string.Format("SELECT DISTINCT(ZBBH),TableName FROM {0}.`zbflinfo_detail`", SqlHelper.DBMainName);
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            return dt;
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <returns></returns>
        public void DeleteData(string TableName)
        {
            // TRUNCATE removes every row of DBDataName.TableName. The table name is inserted as
            // given.
            string sql = string.Format("TRUNCATE  TABLE {0}.{1}", SqlHelper.DBDataName,TableName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
        }

        /// <summary>
        /// 根据SQL语句筛选出DataTable
        /// </summary>
        /// <param name="sql">SQl语句</param>
        public DataTable selectdatarunsql(string sql)
        {
            // Runs the caller's SQL on the helper's default connection and maps an empty result to
            // null.
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            return dt;
        }

        /// <summary>
        /// 按各类代表机构批次录入界面的查询条件查询
        /// </summary>
        public ObservableCollection<ModelZBInfo> Select()
        {
            ObservableCollection<ModelZBInfo> szZbInfos = new ObservableCollection<ModelZBInfo>();
            // Same DISTINCT rule as SelectDelete, with biaoti1 added to the row.
            string szSql = "SELECT DISTINCT(ZBBH),TableName,biaoti1 FROM " + SqlHelper.DBMainName + ".`zbflinfo_detail`";

            // Each row is turned into a ModelZBInfo by its reader constructor. The reader is
            // disposed when the loop ends or throws.
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, szSql))
            {
                while (reader.Read())
                {
                    szZbInfos.Add(new ModelZBInfo(reader));
                }
            }
            return szZbInfos;
        }





        /// <summary>
        /// 根据表名和学历代码查询标题和学历
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="Lsjbdm"></param>
        /// <returns></returns>
        public string Selectbiaoti2(string TableName,  string Lsjbdm)
        {
            string szSql = "select biaoti2 from " + SqlHelper.DBMainName + ".`zbflinfo_detail`";
            // A null, empty or whitespace table name returns null without querying. The filters
            // use double-quoted string literals, which MySQL reads as strings in its default SQL
            // mode.
            if (TableName != null && TableName != string.Empty && TableName.Trim().Length != 0)
            {
                szSql += string.Format(" where TableName=\"{0}\"", TableName);
            }
            else
            {
                return null;
            }
            // Lsjbdm narrows the match only when it is non-blank.
            if (Lsjbdm != null && Lsjbdm != string.Empty && Lsjbdm.Trim().Length != 0)
            {
                szSql += string.Format(" and Lsjbdm=\"{0}\"", Lsjbdm);
            }

            DataTable dtResult = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, szSql);
            // Exactly one row is required; no row and several rows both give null.
            if (dtResult == null || dtResult.Rows.Count != 1)
            {
                return null;
            }

            return dtResult.Rows[0]["biaoti2"].ToString();
        }

        /// <summary>
        /// 根据DQDM查询层次，会出现没有层次的情况，此时层次的值为-2；  
        /// DQDM为“00”的层次就是-1
        /// </summary>
        /// <param name="DQDM"></param>
        /// <returns></returns>
        public int GetLevelNum(string DQDM)
        {
            // Blank input gives -2 and "00" gives -1 without a query. A code absent from
            // regioninfo also stays at -2.
            if (DQDM == null || DQDM == string.Empty || DQDM.Trim().Length == 0)
            {
                return -2;
            }
            if (DQDM == "00")
            {
                return -1;
            }
            int LevelNum = -2;
            string szSql = string.Format("select levelNum from {0}.regioninfo where DQDM=\"{1}\"", SqlHelper.DBDataName, DQDM);
            DataTable dtResult = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, szSql);
            if (dtResult != null && dtResult.Rows.Count > 0)
            {
                // Only the first row is read, and its value is parsed from text with int.Parse.
                LevelNum = int.Parse(dtResult.Rows[0]["levelNum"].ToString());
            }
            return LevelNum;
        }


        /// <summary>
        /// 查询某张代理机构表是否有数据存在
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable SelectOne(string DBName, string dqdm)
        {
            // DBName is used as a table name inside DBDataName, and limit 0, 1 fetches at most one
            // xuhao. The table is returned as the helper gives it, so callers check its row count,
            // not null.
            string szSql = string.Format("select xuhao from {0}.{1} where dqdm=\"{2}\" limit 0, 1", SqlHelper.DBDataName,DBName, dqdm);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, szSql);
        }

        /// <summary>
        /// 判断数据库中是否有已经建立了由历史教育部版数据转换的数据
        /// </summary>
        /// <returns></returns>
        public Boolean JUDGE()
        {
            DataTable dtResult = null;
            // The answer depends only on whether SHOW TABLES lists a table matching z1_fxb in the
            // connection's current database.
            string szSql = "SHOW TABLES LIKE 'z1_fxb'";
            dtResult = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, szSql);
            if (dtResult != null && dtResult.Rows.Count != 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获得数据库中已经有可用的分项表的数据表，带时间戳的
        /// </summary>
        /// <returns></returns>
        public DataTable GetALLFXBTableForTime()
        {
            // Lists tables of DBDataName whose names start with z, end in _fxb and do not end in
            // _2015. In LIKE, the underscore matches any single character.
            string szSql = string.Format("SELECT DISTINCT(TABLE_NAME) "
                        + " FROM INFORMATION_SCHEMA.`TABLES` WHERE TABLE_SCHEMA = '{0}'"
                        + " AND SUBSTR(TABLE_NAME,1,1)='z'"
                        + " AND TABLE_NAME LIKE '%_fxb'"
                        + " AND TABLE_NAME NOT LIKE '%_2015'", SqlHelper.DBDataName);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, szSql);
        }

        /// <summary>
        /// 按各类代表机构数据市查询条件查询
        /// </summary>
        public ObservableCollection<ModelZBInfo> SelectDBSC()
        {
            ObservableCollection<ModelZBInfo> szZbInfos = new ObservableCollection<ModelZBInfo>();
            // Reads zbflinfo rather than zbflinfo_detail, without DISTINCT, so every row becomes
            // one ModelZBInfo.
            string szSql = "SELECT ZBBH,TableName,biaoti1 FROM " + SqlHelper.DBMainName + ".zbflinfo";

            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, szSql))
            {
                while (reader.Read())
                {
                    szZbInfos.Add(new ModelZBInfo(reader));
                }
            }
            return szZbInfos;
        }

        /// <summary>
        /// 查询zbflinfo_detail所有的数据
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelZBInfo> SelectAll()
        {
            ObservableCollection<ModelZBInfo> szZbInfos = new ObservableCollection<ModelZBInfo>();
            // Every column of every zbflinfo_detail row is handed to ModelZBInfo's reader
            // constructor.
            string szSql = "SELECT * FROM " + SqlHelper.DBMainName + ".`zbflinfo_detail`";

            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, szSql))
            {
                while (reader.Read())
                {
                    szZbInfos.Add(new ModelZBInfo(reader));
                }
            }
            return szZbInfos;
        }

        /// <summary>
        /// 获取zbflinfo_detail 不重复的数据表 zbbh,tablename,biaoti1
        /// </summary>
        /// <returns></returns>
        public DataTable GetTableZBInfo()
        {
            // Same query as Select, returned as a DataTable; an empty result is not mapped to
            // null.
            string szSql = "SELECT DISTINCT(ZBBH),TableName,biaoti1 FROM " + SqlHelper.DBMainName + ".`zbflinfo_detail`";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, szSql);
        }

        /// <summary>
        /// 清楚所有的带年份的分项数据表数据
        /// </summary>
        /// <returns></returns>
        public Boolean TruncatezfxbTables()
        {
            // Each table found by GetALLFXBTableForTime gets a TRUNCATE statement using its bare
            // name, so the statements act on the default database of the connection
            // ExecuteTransaction uses. The list then runs through ExecuteTransaction, whose result
            // is returned.
            DataTable dtAllFxb = GetALLFXBTableForTime();
            List<string> listDeleteSql = new List<string>();
            string sql = "TRUNCATE  TABLE {0}";
            string deleteSql = string.Empty;
            for (int i = 0; i < dtAllFxb.Rows.Count; i++)
            {
                deleteSql = string.Format(sql, dtAllFxb.Rows[i]["TABLE_NAME"].ToString());
                listDeleteSql.Add(deleteSql);
            }
            return SqlHelper.DataBaseHelper.ExecuteTransaction(listDeleteSql);
        }

        /// <summary>
        /// 按地区、代表机构或按滚动数据查询数据表数据
        /// </summary>
        /// <param name="tableDBName"></param>
        /// <param name="dqdm"></param>
        /// <param name="lsjbdm"></param>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public DataTable LoadDataTable(string tableDBName, string dqdm, string lsjbdm, string dwdm)
        {
            StringBuilder builder = new StringBuilder();
            // The table family is chosen from the lowercased name prefix. The table name itself is
            // used unqualified.
            string tableDBName_lower = tableDBName.ToLower();
            // z7 and z14 tables (z14_1, z14_2 and the like also start with z14) join schoolinfo on
            // dwdm = xxdm to add the school name xxmc. Because it is an inner join, only rows with
            // a matching school are returned.
            if (tableDBName_lower.StartsWith("z7") || tableDBName_lower.StartsWith("z14"))   //z14是汇总数据表
            {
                if (dqdm == "00")
                {

                    builder.AppendFormat("select j.*,s.xxmc from {0} j join  schoolinfo s on j.dwdm=s.xxdm ", tableDBName);
                    // With dqdm "00" there is no WHERE yet, so the helper opens it with "where"
                    // when lsjbdm is set. The dwdm test then picks "where" or "and" by searching
                    // for lowercase "where".
                    LoadDatable_z7orz14DataBylsgxsm(tableDBName, dqdm, builder, lsjbdm);

                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        builder.AppendFormat(builder.ToString().Contains("where") ? " and j.dwdm='{0}'" : " where j.dwdm='{0}'", dwdm);
                    }
                }
                else
                {
                    builder.AppendFormat("select j.*,s.xxmc from {0} j join schoolinfo s on j.dwdm=s.xxdm ", tableDBName);
                    // Other codes use a prefix match, so the helper's conditions and the dwdm
                    // filter are all joined with "and".
                    builder.AppendFormat(" WHERE j.dqdm like '{0}%' ", dqdm);
                    LoadDatable_z7orz14DataBylsgxsm(tableDBName, dqdm, builder, lsjbdm);
                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        builder.AppendFormat(" and j.dwdm='{0}'", dwdm);
                    }
                }
                builder.AppendFormat(" order by j.dwdm ");
            }
            else if (tableDBName_lower.StartsWith("z8") || tableDBName_lower.StartsWith("z9") || tableDBName_lower.StartsWith("z10"))
            {
                if (dqdm == "00")
                {

                    // z8, z9 and z10 tables join regioninfo on dwdm = dqdm. dwdm therefore holds a
                    // region code here, and the region name dqmc is returned under the column name
                    // xxmc.
                    builder.AppendFormat("select j.*,r.dqmc as xxmc from {0} j join regioninfo r on j.dwdm=r.dqdm ", tableDBName);
                    // lsjbdm is inserted unquoted, and only when it is non-blank.
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        builder.AppendFormat(" where j.lsjbdm={0} ", lsjbdm);
                    }
                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        builder.AppendFormat(builder.ToString().Contains("where") ? " and j.dwdm='{0}'" : " where j.dwdm='{0}'", dwdm);
                    }
                }
                else
                {
                    builder.AppendFormat("select j.*,r.dqmc as xxmc from {0} j join regioninfo r on j.dwdm=r.dqdm ", tableDBName);
                    builder.AppendFormat(" WHERE j.dqdm like '{0}%' ", dqdm);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        builder.AppendFormat(" and j.lsjbdm={0}", lsjbdm);
                    }
                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        builder.AppendFormat(" and j.dwdm='{0}'", dwdm);
                    }
                }
                builder.AppendFormat(" order by j.dqdm ");
            }
            else
            {
                builder.AppendFormat("select * from {0} ", tableDBName);
                // For other tables, a given dwdm selects that unit's rows under the region prefix,
                // ordered by xuhao only when dqdm has 9 characters. Without dwdm, the exact region
                // is read, keeping only rows whose dwdm is NULL or empty, ordered by xuhao.
                if (!string.IsNullOrEmpty(dwdm))
                {
                    builder.AppendFormat(" WHERE dqdm like '{0}%'", dqdm);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        builder.AppendFormat(" and lsjbdm={0}", lsjbdm);
                    }
                    builder.AppendFormat(" and dwdm='{0}'", dwdm);
                    if (dqdm.Length == 9)
                    {
                        builder.AppendFormat(" order by xuhao");
                    }
                }
                else
                {
                    builder.AppendFormat(" WHERE dqdm='{0}'", dqdm);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        builder.AppendFormat(" and lsjbdm={0}", lsjbdm);
                    }
                    builder.AppendFormat(" and (dwdm is null or dwdm='')");
                    builder.AppendFormat(" order by xuhao");
                }

            }

            // The result is returned without null mapping, so it may be an empty table.
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, builder.ToString());
        }

        /// <summary>
        /// Appends the lsjbdm filter for the z7/z14 query: "where" for dqdm "00", "and" otherwise.
        /// For some z14 tables it then adds a list of schoolinfo LSGXDM codes. Table names are
        /// compared exactly and case-sensitively, and nothing is appended when lsjbdm is blank.
        /// </summary>
        private void LoadDatable_z7orz14DataBylsgxsm(string tableDBName, string dqdm, StringBuilder sb,string lsjbdm)
        {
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
                // Each table/lsjbdm pair maps to fixed LSGXDM codes. For example, z14 with lsjbdm
                // "1" keeps schools with LSGXDM 11, 12 or 14, and z14_1 with "0" keeps 11, 12, 21
                // and 22. Pairs not listed add no restriction.
                if (tableDBName == "z14" && lsjbdm == "1")
                {
                    sb.AppendFormat("  and (s.LSGXDM=11 or  s.LSGXDM=12 or s.LSGXDM=14)");
                }
                if (tableDBName == "z14" && lsjbdm == "2")
                {
                    sb.AppendFormat(" and (s.LSGXDM=21 or  s.LSGXDM=22 or s.LSGXDM=24)");
                }
                if (tableDBName == "z14_2" && lsjbdm == "0")
                {
                    sb.AppendFormat(" and (s.LSGXDM=14 or s.LSGXDM=24)");
                }
                if (tableDBName == "z14_1" && lsjbdm == "0")
                {
                    sb.AppendFormat(" and (s.LSGXDM=11 or s.LSGXDM=21 or s.LSGXDM=12 or s.LSGXDM=22)");
                }
                if (tableDBName == "z14_1" && lsjbdm == "1")
                {
                    sb.AppendFormat(" and (s.LSGXDM=11 or s.LSGXDM=12)");
                }
                if (tableDBName == "z14_1" && lsjbdm == "2")
                {
                    sb.AppendFormat(" and (s.LSGXDM=21 or s.LSGXDM=22)");
                }
                if (tableDBName == "z14_1_1" && lsjbdm == "0")
                {
                    sb.AppendFormat(" and (s.LSGXDM=11 or s.LSGXDM=21)");
                }
                if (tableDBName == "z14_1_2" && lsjbdm == "0")
                {
                    sb.AppendFormat(" and (s.LSGXDM=12 or s.LSGXDM=22)");
                }
            }
        }

        /// <summary>
        /// 查询带有年份的历史数据，用于教育部数据查询中
        /// 
        /// 按地区、代表机构或按滚动数据查询数据表数据
        /// </summary>
        /// <param name="dataBaseName"></param>
        /// <param name="tableDBName"></param>
        /// <param name="dqdm"></param>
        /// <param name="lsjbdm"></param>
        /// <returns></returns>
        public DataTable SelectLastDataTableByDataBaseName(string dataBaseName, string tableDBName, string dqdm, string lsjbdm)
        {
            // Follows LoadDataTable, but every table is qualified with dataBaseName and joins use
            // j.xxdm instead of j.dwdm. There is no dwdm filter and no extra LSGXDM list.
            StringBuilder builder = new StringBuilder();

            string tableDBName_lower = tableDBName.ToLower();
            if (tableDBName_lower.StartsWith("z7") || tableDBName_lower.StartsWith("z14"))   //z14是汇总数据表
            {
                if (dqdm == "00")
                {

                    // The format arguments are swapped: {1} is the database and {0} the table,
                    // giving dataBaseName.tableDBName.
                    builder.AppendFormat("select j.*,s.xxmc from {1}.{0} j join  {1}.schoolinfo s on j.xxdm=s.xxdm ", tableDBName, dataBaseName);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        builder.AppendFormat(" where j.lsjbdm={0} ", lsjbdm);
                    }

                }
                else
                {
                    builder.AppendFormat("select j.*,s.xxmc from {1}.{0} j join {1}.schoolinfo s on j.xxdm=s.xxdm ", tableDBName, dataBaseName);
                    builder.AppendFormat(" WHERE j.dqdm like '{0}%' ", dqdm);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        builder.AppendFormat(" and j.lsjbdm={0}", lsjbdm);
                    }

                }
                builder.AppendFormat(" order by j.xxdm ");
            }
            else if (tableDBName_lower.StartsWith("z8") || tableDBName_lower.StartsWith("z9") || tableDBName_lower.StartsWith("z10"))
            {
                if (dqdm == "00")
                {

                    builder.AppendFormat("select j.*,r.dqmc as xxmc from {1}.{0} j join {1}.regioninfo r on j.xxdm=r.dqdm ", tableDBName, dataBaseName);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        builder.AppendFormat(" where j.lsjbdm={0} ", lsjbdm);
                    }

                }
                else
                {
                    builder.AppendFormat("select j.*,r.dqmc as xxmc from {1}.{0} j join {1}.regioninfo r on j.xxdm=r.dqdm ", tableDBName, dataBaseName);
                    builder.AppendFormat(" WHERE j.dqdm like '{0}%' ", dqdm);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        builder.AppendFormat(" and j.lsjbdm={0}", lsjbdm);
                    }

                }
                builder.AppendFormat(" order by j.dqdm ");
            }
            else
            {
                builder.AppendFormat("select * from {1}.{0} ", tableDBName, dataBaseName);
                // The remaining tables are matched on the exact dqdm, with no ordering.
                builder.AppendFormat(" WHERE dqdm='{0}'", dqdm);
                if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                {
                    builder.AppendFormat(" and lsjbdm={0}", lsjbdm);
                }

            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, builder.ToString());
        }

        /// <summary>
        /// 保存教育部录入数据，如果已有数据更新，没有数据插入
        /// </summary>
        /// <param name="value"></param>
        public void SaveJiaoYuBuLuRuShuJu(double value)
        {
            // Counts the rows for key z00 first, then inserts when there are none and updates
            // otherwise. The two statements run separately.
            string countSql = "select count(*) from appvar where KeyName='z00' ";
            int count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(countSql);
            string szSql = string.Empty;
            if (count == 0)
            {
                szSql = string.Format("insert into appvar(KeyName,Value) VALUES( 'z00', '{0}') ", value);
            }
            else
            {
                szSql = string.Format("update appvar set Value='{0}' where KeyName='z00' ", value);
            }

            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, szSql);
        }

        /// <summary>
        /// 查询教育部数据录入的值
        /// </summary>
        public double GetZ1JiaoYuBuLuRuShuJu()
        {
            string szSql = "select value from appvar where keyname='z00' ";
            object res = SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, szSql);
            // A missing key or a NULL value reads as 0.
            if (res != null && res != DBNull.Value)
            {
                return Convert.ToDouble(res);
            }

            return 0;
        }

        #region 县区汇总

        /// <summary>
        /// 查询县区汇总数据，所有县区汇总都查询，根据hasDemission判断该县区是否有提交
        /// </summary>
        public DataTable LoadDataTable_XZHZ(string tableDBName, string[] dqdmsArray, string lsjbdm)
        {
            StringBuilder builder = new StringBuilder();
            string tableDBName_lower = tableDBName.ToLower();
            // z7/z14 and z8/z9/z10 tables use the same joins as LoadDataTable, here with one dqdm
            // prefix LIKE per entry of dqdmsArray, combined with OR.
            if (tableDBName_lower.StartsWith("z7") || tableDBName_lower.StartsWith("z14"))   //z14是汇总数据表
            {
                builder.AppendFormat("select j.*,s.xxmc from {0} j join schoolinfo s on j.dwdm=s.xxdm where (", tableDBName);
                foreach (var dqdmItem in dqdmsArray)
                {
                    builder.AppendFormat(" j.dqdm like '{0}%' or", dqdmItem);
                }
                // Removing two characters drops the last "or". For ["1101","1102"] the clause
                // becomes "( j.dqdm like '1101%' or j.dqdm like '1102%'  ) ".
                builder.Length -= 2;
                builder.Append(" ) ");
                if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                {
                    builder.AppendFormat(" and j.lsjbdm={0}", lsjbdm);
                }
                builder.AppendFormat(" order by j.dwdm ");
            }
            else if (tableDBName_lower.StartsWith("z8") || tableDBName_lower.StartsWith("z9") || tableDBName_lower.StartsWith("z10"))
            {
                builder.AppendFormat("select j.*,r.dqmc as xxmc from {0} j join regioninfo r on j.dwdm=r.dqdm where (", tableDBName);
                foreach (var dqdmItem in dqdmsArray)
                {
                    builder.AppendFormat(" j.dqdm like '{0}%' or", dqdmItem);
                }
                builder.Length -= 2;
                builder.Append(" ) ");
                if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                {
                    builder.AppendFormat(" and j.lsjbdm={0}", lsjbdm);
                }
                builder.AppendFormat(" order by j.dqdm ");
            }
            else
            {

                // For other tables, information_schema counts the z columns, leaving out names
                // whose second letter is f, such as zf1. That count N drives sum(z01) through
                // sum(zN), so those generated names must exist in the table.
                string szSqlCountAllVars = string.Format("SELECT COUNT(DISTINCT(COLUMN_NAME)) from information_schema.COLUMNS WHERE TABLE_NAME='{0}' and COLUMN_NAME LIKE 'z%' AND SUBSTR(COLUMN_NAME,2,1)<>'f' ", tableDBName);
                int allvarsCount = SqlHelper.DataBaseHelper.ExecuteScalar<int>(szSqlCountAllVars);
                // A given lsjbdm is written both as a constant and as a filter; without one, the
                // lsjbdm column itself is selected. dqdm is reported as '00' for the combined
                // regions.
                builder.AppendFormat("select xuhao,'00' as dqdm,{0} as lsjbdm ", lsjbdm != null && lsjbdm.Trim().Length > 0 ? lsjbdm : "lsjbdm");
                for (int i = 1; i <= allvarsCount; i++)
                {
                    builder.AppendFormat(",sum(z{0:D2}) as z{0:D2}", i);
                }
                builder.AppendFormat(" from {0} where (", tableDBName);
                foreach (var dqdmItem in dqdmsArray)
                {
                    // Here region codes are matched exactly, not as prefixes.
                    builder.AppendFormat(" dqdm='{0}' or", dqdmItem);
                }
                builder.Length -= 2;
                builder.Append(" ) ");
                if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                {
                    builder.AppendFormat(" and lsjbdm={0}", lsjbdm);
                }
                // Rows with levelnum 4 are left out. Grouping by xuhao adds the listed regions
                // together into one row per row number.
                builder.AppendFormat(" and levelnum<>4 group by xuhao ");
            }


            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, builder.ToString());
        }
        #endregion

        #region 多填报系统相关

        /// <summary>
        /// 判断所在地区代码是否在需要填报的县中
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
        public Boolean IsMatchedXian(string dqdm, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs)
        {
            // Counts regioninfo rows with the exact dqdm that also pass any attribute filters. A
            // positive count means the region matches.
            string szCondition = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs);
            szCondition = string.IsNullOrEmpty(szCondition) ? string.Format(" dqdm='{0}' ", dqdm) : string.Format(" dqdm='{0}' and {1}", dqdm, szCondition);
            string szSql = string.Format("select count(*) from regioninfo where {0}", szCondition);
            object res = SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, szSql);
            // A NULL or missing scalar is treated as no match.
            if (res != null && res != DBNull.Value)
            {
                int count = Convert.ToInt32(res);
                if (count <= 0)
                {
                    return false;
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// 获取行政区划、市姓、国民经济或特殊类型的查询条件
        /// </summary>
        /// <returns></returns>
        private String GetXianAttributeCondition(string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs)
        {
            string szCondition = string.Empty;


            // Each attribute accepts several values separated by an ASCII ";" or a full-width "；".
            // RemoveEmptyEntries drops empty pieces.
            string[] sign = new string[] { ";", "；" };
            // Values of one attribute are ORed inside parentheses, and the groups are joined with
            // "and". For xzqh "1;2" and gmlq "3" the result is "( xzqh='1'  or xzqh='2' ) and(
            // gmlq='3' ) ". When every argument is empty, the result is empty, and callers test
            // for that to skip the filter.
            if (!string.IsNullOrEmpty(xzqh))
            {
                string[] arrayXzqh = xzqh.Split(sign, StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < arrayXzqh.Length; j++)
                {
                    if (j == 0)
                    {
                        szCondition += string.Format("( xzqh='{0}' ", arrayXzqh[j]);
                    }
                    else
                    {
                        szCondition += string.Format(" or xzqh='{0}' ", arrayXzqh[j]);
                    }
                }
                szCondition += ")";
            }
            if (!string.IsNullOrEmpty(szCondition))
            {
                szCondition += " and";
            }

            if (!string.IsNullOrEmpty(sxmz))
            {
                string[] arraySxmz = sxmz.Split(sign, StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < arraySxmz.Length; j++)
                {
                    if (j == 0)
                    {
                        szCondition += string.Format("( sxmz='{0}' ", arraySxmz[j]);
                    }
                    else
                    {
                        szCondition += string.Format(" or sxmz='{0}' ", arraySxmz[j]);
                    }
                }
                szCondition += ")";
            }
            // A separator is added only when text precedes it and does not already end in "and",
            // so skipped attributes never produce "and and".
            if (!string.IsNullOrEmpty(szCondition) && !szCondition.EndsWith("and"))
            {
                szCondition += " and";
            }

            if (!string.IsNullOrEmpty(gmlq))
            {
                string[] arrayGmlq = gmlq.Split(sign, StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < arrayGmlq.Length; j++)
                {
                    if (j == 0)
                    {
                        szCondition += string.Format("( gmlq='{0}' ", arrayGmlq[j]);
                    }
                    else
                    {
                        szCondition += string.Format(" or gmlq='{0}' ", arrayGmlq[j]);
                    }
                }
                szCondition += ")";
            }
            if (!string.IsNullOrEmpty(szCondition) && !szCondition.EndsWith("and"))
            {
                szCondition += " and";
            }

            if (!string.IsNullOrEmpty(bjsx))
            {
                string[] arrayBjsx = bjsx.Split(sign, StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < arrayBjsx.Length; j++)
                {
                    if (j == 0)
                    {
                        szCondition += string.Format("( bjsx='{0}' ", arrayBjsx[j]);
                    }
                    else
                    {
                        szCondition += string.Format(" or bjsx='{0}' ", arrayBjsx[j]);
                    }
                }
                szCondition += ")";
            }
            if (!string.IsNullOrEmpty(szCondition) && !szCondition.EndsWith("and"))
            {
                szCondition += " and";
            }

            if (!string.IsNullOrEmpty(jjsx))
            {
                string[] arrayJjsx = jjsx.Split(sign, StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < arrayJjsx.Length; j++)
                {
                    if (j == 0)
                    {
                        szCondition += string.Format("( jjsx='{0}' ", arrayJjsx[j]);
                    }
                    else
                    {
                        szCondition += string.Format(" or jjsx='{0}' ", arrayJjsx[j]);
                    }
                }
                szCondition += ")";
            }
            if (!string.IsNullOrEmpty(szCondition) && !szCondition.EndsWith("and"))
            {
                szCondition += " and";
            }

            if (!string.IsNullOrEmpty(lptk))
            {
                string[] arrayLptk = lptk.Split(sign, StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < arrayLptk.Length; j++)
                {
                    if (j == 0)
                    {
                        szCondition += string.Format("( lptk='{0}' ", arrayLptk[j]);
                    }
                    else
                    {
                        szCondition += string.Format(" or lptk='{0}' ", arrayLptk[j]);
                    }
                }
                szCondition += ")";
            }
            if (!string.IsNullOrEmpty(szCondition) && !szCondition.EndsWith("and"))
            {
                szCondition += " and";
            }

            if (!string.IsNullOrEmpty(dqbs))
            {
                string[] arrayDqbs = dqbs.Split(sign, StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < arrayDqbs.Length; j++)
                {
                    if (j == 0)
                    {
                        // dqbs values are searched as substrings of educ, prov, city and coun,
                        // escaped with MySqlHelper.EscapeString. The other attributes are matched
                        // by equality.
                        szCondition += string.Format("( (educ like '%{0}%' or prov like '%{0}%' or city like '%{0}%' or coun like '%{0}%') ", MySqlHelper.EscapeString(arrayDqbs[j]));
                    }
                    else
                    {
                        szCondition += string.Format(" or (educ like '%{0}%' or prov like '%{0}%' or city like '%{0}%' or coun like '%{0}%') ", MySqlHelper.EscapeString(arrayDqbs[j]));
                    }
                }
                szCondition += ")";
            }
            // The "and" left after the last non-empty group is cut off at its last occurrence.
            if (!string.IsNullOrEmpty(szCondition) && szCondition.EndsWith("and"))
            {
                szCondition = szCondition.Substring(0, szCondition.LastIndexOf("and"));
            }
            return szCondition;
        }

        /// <summary>
        /// 根据dqdm地区代码获取jb表信息
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable SelectJB(string dqdm)
        {
            string szSql = string.Empty;
            // Sums four jb columns, giving one row per lsgxdm.
            szSql = "select dqdm,lsgxdm,reserved,sum(j_zjs_qsnkjczzc)as j_zjs_qsnkjczzc,sum(j_zjs_qsnbfjy) as j_zjs_qsnbfjy,sum(j_zjs_ggczpxzc) as j_zjs_ggczpxzc,sum(j_zjs_ggczbfjy) as j_zjs_ggczbfjy from jb";
            // A blank dqdm or "00" covers all regions; other codes are matched as a prefix.
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                szSql += string.Format(" where dqdm LIKE '{0}%'", dqdm);
            }
            szSql += " GROUP BY lsgxdm";
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, szSql);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            return dt;
        }
        /// <summary>
        /// 根据dqdm地区代码获取某县jb表信息
        /// </summary>
        /// <param name="xjdqdm"></param>
        /// <param name="isXiangji"></param>
        /// <returns></returns>
        public DataTable SelectJB(string xjdqdm, bool isXiangji)
        {
            string szSql = string.Empty;

            // xjdqdm needs at least six characters for the Substring calls. "110000000" (positions
            // 3-6 zero) and "110100000" (positions 5-6 zero) are read by prefix on "110000" and
            // "110100". "110101000" is matched exactly on "110101".
            if (xjdqdm.Substring(2, 4) == "0000")
            {
                szSql = string.Format("select * from jb j join regioninfo r on j.dqdm=r.dqdm where j.dqdm like '{0}%' ", xjdqdm.Substring(0, 6));
            }
            else if (xjdqdm.Substring(4, 2) == "00")
            {
                szSql = string.Format("select * from jb j join regioninfo r on j.dqdm=r.dqdm where j.dqdm like '{0}%' ", xjdqdm.Substring(0, 6));
            }
            else
            {
                szSql = string.Format("select * from jb j join regioninfo r on j.dqdm=r.dqdm where j.dqdm='{0}' ", xjdqdm.Substring(0, 6));
            }
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, szSql);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            return dt;
        }

        /// <summary>
        /// 整理滚动数据（全部数据，没有维度的概念，只根据lsgxdm获得所有的数据）
        /// </summary>
        public DataTable SelectData_nodj(string dqdm, string tablename, List<string> var, ConnectionBase conn, string lsgxdm = null)
        {
            var szSql = string.Empty;
            string szVar = string.Empty;
            for (int i = 0; i < var.Count; i++)
            {
                // Each column is wrapped in sum(), so ["z01","z02"] gives " sum(z01) as z01,
                // sum(z02) as z02".
                szVar += string.Format(" sum({0}) as {0}", var[i]);
                if (i != var.Count - 1)
                {
                    szVar += ", ";
                }
            }
            // There is no GROUP BY, so the sums collapse every matched row into one row carrying
            // the literal dqdm. As an aggregate query it still returns one row when nothing
            // matches, with NULL sums. "00" covers all regions; other codes are matched as a
            // prefix.
            if (dqdm == "00")
            {
                szSql = string.Format("select '00' as dqdm,lsgxdm,reserved,{0} from {1}.{2} order by dqdm", szVar, SqlHelper.DBDataName, tablename);
                // A non-null lsgxdm adds a prefix match on lsgxdm to either form.
                if (lsgxdm != null)
                {
                    szSql = string.Format("select '00' as dqdm,lsgxdm,reserved,{0} from {1}.{2} where lsgxdm like '{3}%' order by dqdm", szVar, SqlHelper.DBDataName, tablename, lsgxdm);
                }
            }
            else
            {
                szSql = string.Format("select '{0}' as dqdm,lsgxdm,reserved,{1} from {2}.{3} where dqdm like '{4}%' order by dqdm", dqdm, szVar, SqlHelper.DBDataName, tablename, dqdm);
                if (lsgxdm != null)
                {
                    szSql = string.Format("select '{0}' as dqdm,lsgxdm,reserved,{1} from {2}.{3} where dqdm  like '{4}%' and lsgxdm like '{5}%' order by dqdm", dqdm, szVar, SqlHelper.DBDataName, tablename, dqdm, lsgxdm);
                }
            }

            DataTable ret = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, szSql);
            if (ret == null || ret.Rows.Count == 0)
            {
                return null;
            }

            return ret;
        }
        #endregion
    }
}
