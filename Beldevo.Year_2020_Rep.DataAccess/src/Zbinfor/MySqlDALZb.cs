/*
 * Builds MySQL queries as text over the z-prefixed data tables, jb, j5, regioninfo, schoolinfo,
 * appvar and zbflinfo_detail, runs them through SqlHelper.DataBaseHelper, and returns DataTables,
 * scalars or ModelZBInfo collections; many of the methods turn an empty result into null.
 * GetXianAttributeCondition supplies the region-attribute condition that several queries AND in
 * after joining regioninfo. Maintenance methods list tables from INFORMATION_SCHEMA or
 * zbflinfo_detail, then either truncate them or set levelnum 4 on rows with an 11-character dwdm,
 * sending the statements as one ExecuteTransaction batch. LoadDataTable_XZHZ leaves those levelnum
 * 4 rows out of its sums. The only mutable state is a one-entry jb cache used by the ratio form of
 * SelectJB.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Text;

using IxvoLia.Model;
using ModelZBInfo = Beldevo.Model._2015.ModelZBInfo;
using log4net;
using MySql.Data.MySqlClient;
using IxvoLia.DataAccess;

namespace Beldevo.Year_2020_Rep.DataAccess.Zbinfor
{
    /// <summary>
    /// MySql数据库访问类
    /// </summary>
    public class MySqlDALZb : IDALZb
    {
        /// <summary>
        /// Only SelectDJB and SelectDJBWithDqdm log through this logger, and both rethrow
        /// afterwards; the other methods let exceptions pass without logging, and RunAsTransaction
        /// turns them into false.
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(MySqlDALZb));
        /// <summary>
        /// Region code whose jb rows are held in dqdmJBCache. SelectJB compares it
        /// case-insensitively. It starts empty, so the first lookup for any non-empty code always
        /// loads.
        /// </summary>
        private string dqdmCache = string.Empty;
        /// <summary>
        /// Holds whatever GetDataTable returned for dqdmCache. If that was null, every ratio lookup
        /// returns 0 until the thread or the code changes and a reload happens.
        /// </summary>
        private DataTable dqdmJBCache;
        /// <summary>
        /// Managed thread id of the call that last loaded the cache. A call from another thread
        /// reloads even for the same dqdm, so this is one slot shared by all callers, not one slot
        /// per thread.
        /// </summary>
        private int threadIdCache;
        #region 公有方法
        /// <summary>
        /// 查询地区教表DataTable:按地区代码
        /// </summary>
        /// <param name="tablename">数据表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="guoluLevel">教育部，省平台，市平台的分表权限，3表示汇总表</param>
        /// <param name="conn">连接</param>
        /// <returns>DataTable</returns>
        public DataTable SelectDJB(string tablename, string dqdm, string guoluLevel, ConnectionBase conn, string dwdm = null)
        {
            // Declared outside the try so the catch block can log the exact SQL text that failed
            // before rethrowing.
            string strSql = string.Empty;
            try
            {
                // guoluLevel "2" matches the region code exactly. Any other value, including null,
                // matches every code that starts with dqdm, so dqdm "13" gives dqdm like '13%'.
                if (guoluLevel == "2")  //市平台
                {
                    strSql = string.Format("select * from {0} where dqdm= '{1}' ", tablename, dqdm);
                }
                else
                {
                    strSql = string.Format("select * from {0} where dqdm like '{1}%' ", tablename, dqdm);
                }
                // A dwdm condition is appended on both paths. With a dwdm only that unit's rows
                // return; without one, the char ' ' formats to a one-space literal, which produces
                // and dwdm= ' '.
                if (!string.IsNullOrEmpty(dwdm))
                {
                    strSql += string.Format(" and dwdm= '{0}' ", dwdm);
                }
                else
                {
                    strSql += string.Format(" and dwdm= '{0}' ", ' ');
                }

                // Runs on the caller's InnerConnection, which must already be usable. A null or
                // zero-row result is returned as null, so callers test for null rather than for an
                // empty table.
                DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, strSql);
                if (dt == null || dt.Rows.Count == 0)
                    return null;

                dt.TableName = tablename;
                return dt;
            }
            catch (Exception ex)
            {
                // The log entry carries the SQL text. The bare throw rethrows the same exception
                // and keeps its original stack trace.
                log.Error(string.Format("error:{0}", strSql), ex);
                throw;
            }
        }

        /// <summary>
        /// 查询地区教表DataTable:按地区代码
        /// </summary>
        /// <param name="tablename">数据表名</param>
        /// <param name="guoluLevel">教育部，省平台，市平台的分表权限，3表示汇总表</param>
        /// <param name="conn">连接</param>
        /// <param name="dqdm">地区代码</param>
        /// <returns>DataTable</returns>
        public DataTable SelectDJBWithDqdm(string tablename, string guoluLevel, ConnectionBase conn, string dqdm, string dwdm = null)
        {
            try
            {
                string strSql = string.Empty;

                // dqdm "00" reads the whole table with neither a region filter nor a dwdm filter.
                // Every other code goes through the branch below.
                if (dqdm == "00")
                {
                    strSql = string.Format("select * from {0} ", tablename);
                }
                else
                {
                    // Rows are matched on sourcedqdm as well as dqdm: exactly for guoluLevel "2"
                    // and by prefix otherwise, so "13" gives (dqdm like '13%' or sourcedqdm like
                    // '13%'). The parentheses keep the OR from absorbing the dwdm condition that
                    // follows.
                    if (guoluLevel == "2")  //市平台
                    {
                        strSql = string.Format("select * from {0} where (dqdm='{1}' or sourcedqdm='{1}') ", tablename, dqdm);
                    }
                    else
                    {
                        strSql = string.Format("select * from {0} where (dqdm like '{1}%' or sourcedqdm like '{1}%') ", tablename, dqdm);
                    }
                    // Uses the same dwdm rule as SelectDJB: the given dwdm, or a one-space literal
                    // when dwdm is null or empty.
                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        strSql += string.Format(" and dwdm= '{0}' ", dwdm);
                    }
                    else
                    {
                        strSql += string.Format(" and dwdm= '{0}' ", ' ');
                    }
                }


                DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, strSql);
                if (dt == null || dt.Rows.Count == 0)
                    return null;

                dt.TableName = tablename;
                return dt;
            }
            catch (Exception ex)
            {
                // Only a fixed message is logged here, because strSql is declared inside the try
                // and is not in scope in the catch.
                log.Error("error", ex);
                throw;
            }
        }

        /// <summary>
        /// 查询地区汇总表DataTable
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="levalNum">地区级别：-1-全国（是56地基层的home_lvlidadicao汇总）、2-市本级、1-区县本级、0-学校本级（是xx_ya08d的汇总）、3(资源库的三级学校调入数据情况汇总)</param>
        /// <param name="lsjbdms">层次类型代码：2-专科，1-本科（包含师大），6-研究生（数量14,20,本期调入=z11_wl_qs+z11_wl_zx+z11_yb_zc）</param>
        /// <param name="number"></param>
        /// <param name="tablename"></param>
        /// <param name="conn"></param>
        /// <param name="schoolGuoluLevel">三级学校的调入来源表：数据过滤等级(4是对中专及技校的综合代码进行过滤，教育部无须过滤)</param>
        /// <returns></returns>
        public DataTable SelectSumZB(string dqdm, int levalNum, string[] lsjbdms, int number, string tablename, ConnectionBase conn, string schoolGuoluLevel = null)
        {
            // Level 3 returns null before any SQL is built, so callers see the same result as for
            // an empty sum.
            if (levalNum == 3) { return null; }//LevelNum=3用于资源库的汇总方式，在此表中不参与汇总
            StringBuilder strSql = new StringBuilder();
            // The requested dqdm is written into every output row as a constant, so the summed
            // rows carry the target region code and not the codes of the rows they came from.
            strSql.AppendFormat("select xuhao,'{0}' as dqdm, lsjbdm ", dqdm);
            // Adds one sum per numbered data column. number 3 yields ,sum(z01) as z01,sum(z02) as
            // z02,sum(z03) as z03, and number 0 adds none. The table needs every column up to zNN;
            // D2 pads only to two digits, so 100 would give z100.
            for (int i = 1; i <= number; i++) { strSql.AppendFormat(",sum(z{0:D2}) as z{0:D2}", i); }

            // Tables whose lower-cased name starts with z5 also carry zf1 and zf2, and these two
            // are summed as well.
            if (tablename.ToLower().StartsWith("z5"))
            {
                for (int i = 1; i <= 2; i++) { strSql.AppendFormat(",sum(zf{0}) as zf{0}", i); }
            }

            // levelnum in the output is the constant levalNum, not the level of the source rows.
            strSql.AppendFormat(",{0} as levelnum", levalNum);
            strSql.AppendFormat(",dwdm as dwdm");
            StringBuilder jbdmcondition = new StringBuilder();
            // Builds an OR list of lsjbdm values. {"1","2"} gives ( lsjbdm=1 or lsjbdm=2 ), with
            // Length -= 2 cutting the trailing "or". The values are inserted unquoted. A null or
            // empty array falls back to 1=1, which keeps every lsjbdm.
            if (lsjbdms != null && lsjbdms.Length > 0)
            {
                jbdmcondition.Append(" ( ");
                foreach (string str in lsjbdms)
                {
                    jbdmcondition.AppendFormat(" lsjbdm={0} or", str);
                }
                jbdmcondition.Length -= 2;
                jbdmcondition.Append(" ) ");
            }
            else
            {
                jbdmcondition.Append(" 1=1 ");
            }

            // Source rows chosen per level: -1 sums levelnum 0 rows outside region 00; 2 sums
            // levelnum 3 rows under the dqdm prefix; 1 sums levelnum 2 rows; 0 sums levelnum 1
            // rows, or levelnum 2 rows for the four codes tested below. schoolGuoluLevel "4" adds
            // rows with the listed dqdm suffixes, for levels 2, 1 and 0 only.
            if (levalNum == -1)
            {
                strSql.AppendFormat(" from {0}.{1} WHERE {2} and levelnum=0 and dqdm<>'00'", SqlHelper.DBDataName, tablename, jbdmcondition.ToString());
            }
            else if (levalNum == 2)
            {
                if (schoolGuoluLevel != null && schoolGuoluLevel == "4") //全国中专及技校综合代码介质表导入(三级库)
                {
                    strSql.AppendFormat(" from {0}.{1} WHERE {3} and dqdm like '{2}%' and (levelnum=3 or dqdm like '%99B')", SqlHelper.DBDataName, tablename, dqdm, jbdmcondition.ToString());
                }
                else
                {
                    strSql.AppendFormat(" from {0}.{1} WHERE {3} and levelnum=3 and dqdm like '{2}%'", SqlHelper.DBDataName, tablename, dqdm, jbdmcondition.ToString());
                }
            }
            else if (levalNum == 1)
            {
                if (schoolGuoluLevel != null && schoolGuoluLevel == "4") //全国中专及技校综合代码介质表导入(三级库)
                {
                    // With "4", level 1 also takes rows whose dqdm is the prefix followed by 0099B
                    // or 0099A. Characters 5 and 6 of such a code must be 00, a test counted from
                    // 1 as in MySQL SUBSTR.
                    strSql.AppendFormat(" from {0}.{1} WHERE {3}  and (levelnum=2  and dqdm like '{2}%' OR ((dqdm LIKE '{2}0099B'OR dqdm LIKE '{2}0099A') AND SUBSTR(dqdm, 5, 2) = '00'))", SqlHelper.DBDataName, tablename, dqdm, jbdmcondition.ToString());
                }
                else
                {
                    strSql.AppendFormat(" from {0}.{1} WHERE {3}  and levelnum=2 and dqdm like '{2}%'", SqlHelper.DBDataName, tablename, dqdm, jbdmcondition.ToString());
                }
            }
            else if (levalNum == 0)
            {
                bool isShiBenji = false;
                // Four dqdm values, each compared case-insensitively as a whole string, switch
                // level 0 to summing levelnum 2 rows under the prefix. Any other code takes the
                // branch further down.
                if (string.Compare(dqdm, "11", true) == 0 || string.Compare(dqdm, "12", true) == 0 || string.Compare(dqdm, "31", true) == 0 || string.Compare(dqdm, "50", true) == 0) { isShiBenji = true; }
                if (isShiBenji)
                {
                    if (schoolGuoluLevel != null && schoolGuoluLevel == "4") //全国中专及技校综合代码介质表导入(三级库)
                    {
                        strSql.AppendFormat(" from {0}.{1} WHERE {3} and dqdm like '{2}%' and (levelnum=2 or ((dqdm like '%99B' or dqdm LIKE '%99A' or dqdm LIKE '%99C') and SUBSTR(dqdm,3,4)='0000'))", SqlHelper.DBDataName, tablename, dqdm, jbdmcondition.ToString());
                    }
                    else
                    {
                        strSql.AppendFormat(" from {0}.{1} WHERE {3} and levelnum=2 and dqdm like '{2}%'", SqlHelper.DBDataName, tablename, dqdm, jbdmcondition.ToString());
                    }
                }
                else
                {
                    if (schoolGuoluLevel != null && schoolGuoluLevel == "4") //全国中专及技校综合代码介质表导入(三级库)
                    {
                        strSql.AppendFormat(" from {0}.{1} WHERE {3} and dqdm like '{2}%' and ( levelnum=1 or (levelnum=2 and LENGTH(dqdm)=9 and SUBSTR(dqdm,3,7)='0000000') or ((dqdm like '%99B' or dqdm LIKE '%99A' or dqdm LIKE '%99C') and SUBSTR(dqdm,3,4)='0000'))", SqlHelper.DBDataName, tablename, dqdm, jbdmcondition.ToString());
                    }
                    else
                    {
                        // For a two-character dqdm such as "13", the extra levelnum 2 rows are
                        // exactly those with dqdm '130000000', because LENGTH 9 together with
                        // SUBSTR(dqdm,3,7)='0000000' fixes every character after the prefix.
                        strSql.AppendFormat(" from {0}.{1} WHERE {3} and dqdm like '{2}%' and ( levelnum=1 or (levelnum=2 and LENGTH(dqdm)=9 and SUBSTR(dqdm,3,7)='0000000'))", SqlHelper.DBDataName, tablename, dqdm, jbdmcondition.ToString());
                    }

                }

            }

            // Grouping by lsjbdm and xuhao gives one summed row per row number and lsjbdm. The
            // query runs on the caller's connection, and null comes back when nothing matched.
            strSql.Append(" GROUP BY lsjbdm, xuhao");
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, strSql.ToString());
            if (dt == null || dt.Rows.Count == 0)
                return null;

            return dt;
        }

        /// <summary>
        /// 普通高校教师编制、设备规模表的DataTable
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public System.Data.DataTable SelectJ5(string dqdm)
        {
            // dqdm is sent as a parameter, with null becoming an empty string. The helper overload
            // used here takes no ConnectionBase, unlike SelectDJB and the other connection-based
            // methods.
            string strSql = "select * from j5 where dqdm=@dqdm ";
            MySqlParameter[] dbParams = { new MySqlParameter("@dqdm", dqdm ?? string.Empty) };
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql, dbParams);
            if (dt == null || dt.Rows.Count == 0)
                return null;

            return dt;
        }

        /// <summary>
        /// 普通高校教师编制、设备规模表的DataTable
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="lsgxdms"></param>
        /// <returns></returns>
        public System.Data.DataTable SelectJ5(string dqdm, List<string> lsgxdms)
        {
            string strjk = string.Empty;
            List<MySqlParameter> dbParams = new List<MySqlParameter>();
            dbParams.Add(new MySqlParameter("@dqdm", dqdm ?? string.Empty));
            // Each lsgxdm becomes its own numbered parameter: two codes give and ( lsgxdm=@lsgxdm0
            // or  lsgxdm=@lsgxdm1 ). A null or empty list drops the clause, so all j5 rows for
            // dqdm come back. Null items are sent as empty strings.
            if (lsgxdms != null && lsgxdms.Count > 0)
            {
                string[] sqls = new string[lsgxdms.Count];
                for (int i = 0; i < lsgxdms.Count; i++)
                {
                    sqls[i] = string.Format(" lsgxdm=@lsgxdm{0} ", i);
                    dbParams.Add(new MySqlParameter("@lsgxdm" + i, lsgxdms[i] ?? string.Empty));
                }
                strjk = string.Format(" and ({0}) ", string.Join(" or ", sqls));
            }

            string strSql = string.Format("select * from j5 where dqdm=@dqdm {0} ", strjk);
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql, dbParams.ToArray());
            if (dt == null || dt.Rows.Count == 0)
                return null;

            return dt;
        }

        /// <summary>
        /// 查询教表比例
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="var"></param>
        /// <param name="lsgxdm"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        public double SelectJB(string dqdm, string var, string lsgxdm, ConnectionBase conn)
        {
            // The cached jb rows are reused only while both the calling thread and dqdm (ignoring
            // case) match the last load. Any change replaces the cache, so calls that alternate
            // between two regions or two threads query jb every time.
            int threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            if (threadId != this.threadIdCache || string.Compare(dqdm, dqdmCache, true) != 0)
            {
                this.threadIdCache = threadId;
                this.dqdmCache = dqdm;

                // Loads every jb row of the region from the data schema through the helper
                // overload that takes only SQL text, not through conn.
                this.dqdmJBCache = SqlHelper.DataBaseHelper.GetDataTable(string.Format("select * from {0}.jb where dqdm='{1}'", SqlHelper.DBDataName, dqdm));//缓存某地区的JB方便后续其他教表比例查询
            }

            if (dqdmJBCache == null)
                return 0;

            // Picks rows whose reserved column equals lsgxdm, using DataTable.Select filter
            // syntax. Only the first match is read. var must name a jb column, because DataRow's
            // string indexer throws ArgumentException for an unknown column.
            DataRow[] drs = dqdmJBCache.Select(string.Format("reserved='{0}'", lsgxdm));
            if (drs.Length > 0 && drs[0][var] != null && drs[0][var] != DBNull.Value)
            {
                // The stored value is read as a percentage: "12.5" parses to 12.5 and returns
                // 0.125. Unparsable text, a NULL cell and a missing reserved row all return 0, so
                // a true zero cannot be told apart from absent data.
                string s = drs[0][var].ToString();
                double jbbl = 0;
                if (!double.TryParse(s, out jbbl))
                    jbbl = 0;
                return jbbl * 0.01;
            }

            return 0;
        }

        /// <summary>
        /// 查询教表DataTable
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="xzqh">行政区划</param>
        /// <param name="sxmz">省界名称</param>
        /// <param name="gmlq">国民联区</param>
        /// <param name="bjsx">本级市辖</param>
        /// <param name="jjsx">计经市辖</param>
        /// <param name="lptk">两普条款</param>
        /// <param name="dqbs">地区标识</param>
        /// <returns></returns>
        public DataTable SelectJB(string dqdm, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, List<string> lsgxdms, List<string> dqhbs, string sqsz, string sdpkx, List<string> qhsxList)
        {
            string strjk = string.Empty;
            // lsgxdm codes become an OR list on j.lsgxdm, such as and ( j.lsgxdm='11'  or
            // j.lsgxdm='12' ). A null or empty list leaves lsgxdm unfiltered.
            if (lsgxdms != null && lsgxdms.Count > 0)
            {
                string[] sqls = new string[lsgxdms.Count];
                for (int i = 0; i < lsgxdms.Count; i++)
                {
                    sqls[i] = string.Format(" j.lsgxdm='{0}' ", lsgxdms[i]);
                }
                strjk = string.Format(" and ({0}) ", string.Join(" or ", sqls));
            }



            // The join with regioninfo supplies the columns that the attribute condition tests;
            // IsMatchedXian runs that same condition on regioninfo alone. Only the one exact dqdm
            // is read.
            string strSql = string.Format("select * from jb j join regioninfo r on j.dqdm=r.dqdm where j.dqdm='{0}' {1} ", dqdm, strjk);
            string strAttribute = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs, dqhbs, sqsz, sdpkx, qhsxList);
            if (!string.IsNullOrEmpty(strAttribute))
                strSql += string.Format(" and {0} ", strAttribute);

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);
            if (dt == null || dt.Rows.Count == 0)
                return null;

            return dt;
        }

        /// <summary>
        /// 执行事务
        /// </summary>
        /// <param name="lstSqls"></param>
        /// <returns></returns>
        public bool RunAsTransaction(List<string> lstSqls)
        {
            // Takes a connection from ConnectionManager, and the using block disposes it on every
            // path. All statements run in list order inside one transaction.
            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open) { conn.Open(); }

                using (DbTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        // A failure in any statement rolls back the earlier ones too. lstSqls must
                        // not be null; an empty list commits nothing and returns true.
                        for (int i = 0; i < lstSqls.Count; i++)
                        {
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(tran, CommandType.Text, lstSqls[i]);
                        }
                        tran.Commit();

                        return true;
                    }
                    catch
                    {
                        tran.Rollback();
                        tran.Dispose();
                        conn.Close();
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// 不含地级查询数据
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="tablename"></param>
        /// <param name="var"></param>
        /// <param name="conn"></param>
        /// <param name="lsgxdm"></param>
        /// <returns></returns>
        public DataTable SelectData_nodj(string dqdm, string tablename, List<string> var, ConnectionBase conn, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, List<string> dqhbs, string sqsz, string sdpkx, List<string> qhsxList, string lsgxdm = null)
        {
            string strSql = string.Empty;
            string info = string.Empty;
            // Joins the requested column names with ", ", so ["z01","z02"] gives z01, z02. The
            // names are inserted into the select list unquoted, and var must not be null.
            for (int i = 0; i < var.Count; i++)
            {
                info += var[i];
                if (i != var.Count - 1)
                {
                    info += ", ";
                }
            }
            // Computed once. When it is non-empty, each branch below uses the aliased form joined
            // to regioninfo so those region columns can be tested, and selects j.dqdm because both
            // tables have a dqdm column.
            string strAttribute = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs, dqhbs, sqsz, sdpkx, qhsxList);
            // dqdm "00" covers every region. Any other code must match exactly, not by prefix.
            if (dqdm == "00")
            {
                if (string.IsNullOrEmpty(strAttribute))
                {
                    strSql = string.Format("select dqdm, {0} from {1}.{2} order by dqdm", info, SqlHelper.DBDataName, tablename);
                }
                else
                {
                    strSql = string.Format("select j.dqdm as dqdm, {0} from {1}.{2} j join regioninfo r on j.dqdm=r.dqdm where {3} order by j.dqdm", info, SqlHelper.DBDataName, tablename, strAttribute);
                }

                // A non-null lsgxdm replaces the query built just above with one that keeps only
                // rows whose lsgxdm starts with it. An empty string is non-null and becomes like
                // '%', which drops only rows whose lsgxdm is NULL.
                if (lsgxdm != null)
                {
                    if (string.IsNullOrEmpty(strAttribute))
                    {
                        strSql = string.Format("select dqdm, {0} from {1}.{2} where lsgxdm like '{3}%' order by dqdm", info, SqlHelper.DBDataName, tablename, lsgxdm);
                    }
                    else
                    {
                        strSql = string.Format("select j.dqdm as dqdm, {0} from {1}.{2} j join regioninfo r on j.dqdm=r.dqdm where (j.lsgxdm like '{3}%') and {4} order by j.dqdm", info, SqlHelper.DBDataName, tablename, lsgxdm, strAttribute);
                    }
                }
            }
            else
            {
                if (string.IsNullOrEmpty(strAttribute))
                {
                    strSql = string.Format("select dqdm, {0} from {1}.{2} where dqdm='{3}' order by dqdm", info, SqlHelper.DBDataName, tablename, dqdm);
                }
                else
                {
                    strSql = string.Format("select j.dqdm as dqdm, {0} from {1}.{2} j join regioninfo r on j.dqdm=r.dqdm where j.dqdm='{3}' and {4} order by j.dqdm", info, SqlHelper.DBDataName, tablename, dqdm, strAttribute);
                }

                if (lsgxdm != null)
                {
                    if (string.IsNullOrEmpty(strAttribute))
                    {
                        strSql = string.Format("select dqdm, {0} from {1}.{2} where dqdm='{3}' and lsgxdm like '{4}%' order by dqdm", info, SqlHelper.DBDataName, tablename, dqdm, lsgxdm);
                    }
                    else
                    {
                        strSql = string.Format("select j.dqdm as dqdm, {0} from {1}.{2} j join regioninfo r on j.dqdm=r.dqdm where j.dqdm='{3}' and (j.lsgxdm like '{4}%') and {5} order by j.dqdm", info, SqlHelper.DBDataName, tablename, dqdm, lsgxdm, strAttribute);
                    }
                }
            }

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, strSql);
            if (dt == null || dt.Rows.Count == 0)
                return null;

            return dt;
        }

        /// <summary>
        /// 查询publicdelete数据
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="tablename"></param>
        /// <param name="xxlbdm">单位类型条件</param>
        /// <param name="lsgxdm">隶属关系条件</param>
        /// <param name="var"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        public DataTable SelectData_bydwdm(string dqdm, string xxlbdm, string lsgxdm, string tablename, List<string> var, ConnectionBase conn, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, List<string> dqhbs, string sqsz, string sdpkx, List<string> qhsxList)
        {
            string strSql = string.Empty;
            string info = string.Empty;
            for (int i = 0; i < var.Count; i++)
            {
                info += var[i];
                if (i != var.Count - 1)
                {
                    info += ", ";
                }
            }

            // lsgxdm and xxlbdm are whole SQL conditions, inserted as written. For "00" the first
            // one present opens the WHERE; other regions already have a WHERE and chain both with
            // and. The table name has no schema prefix here.
            if (dqdm == "00")
            {
                strSql = string.Format("select j.dqdm,dwdm, {0} from {1} j join regioninfo r on j.dqdm=r.dqdm ", info, tablename);

                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    strSql += string.Format(" where {0}", lsgxdm);

                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        strSql += string.Format(" and  {0}", xxlbdm);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        strSql += string.Format(" where  {0}", xxlbdm);
                    }
                }
            }
            else
            {
                // Region matching here is by prefix, so dqdm "13" covers every code that starts
                // with 13. SelectData_nodj matches exactly instead.
                strSql = string.Format("select j.dqdm,dwdm, {0} from {1} j join regioninfo r on j.dqdm=r.dqdm where j.dqdm like '{2}%' ", info, tablename, dqdm);

                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    strSql += string.Format(" and {0}", lsgxdm);

                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        strSql += string.Format(" and  {0}", xxlbdm);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        strSql += string.Format(" and  {0}", xxlbdm);
                    }
                }
            }

            string strAttribute = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs, dqhbs, sqsz, sdpkx, qhsxList);
            if (!string.IsNullOrEmpty(strAttribute))
            {
                // Contains("where") decides whether a WHERE already exists. It is a case-sensitive
                // search over the whole statement text, so a lower-case where inside a passed
                // condition also counts.
                strSql += strSql.Contains("where") ? string.Format(" and {0} ", strAttribute) : string.Format(" where {0} ", strAttribute);
            }
            strSql += string.Format("  order by j.dqdm");
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, strSql);
            if (dt == null || dt.Rows.Count == 0)
                return null;

            return dt;
        }


        /// <summary>
        /// 不含地级查询数据:按dwdm、行政区划、行政省一以上条目查询
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="tablename"></param>
        /// <param name="var"></param>
        /// <param name="conn"></param>
        /// <param name="xxlbdm"></param>
        /// <param name="lsgxdm"></param>
        /// <param name="xzqh"></param>
        /// <param name="sxmz"></param>
        /// <param name="gmlq"></param>
        /// <param name="bjsx"></param>
        /// <param name="jjsx"></param>
        /// <param name="lptk"></param>
        /// <param name="dqbs"></param>
        /// <param name="sqsz"></param>
        /// <param name="sdpkx"></param>
        /// <returns></returns>
        public DataTable SelectData_ByDwdmXzhz(string dqdm, string tablename, List<string> var, ConnectionBase conn, string xxlbdm, string lsgxdm, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, List<string> xxdmList, List<string> xxlbdmList, List<string> lsgxdmList, List<string> gxsxdmList, List<string> xxbsList, List<string> mzxxList, List<string> phxList, List<string> zhlgList, List<string> xxhbList, List<string> dqhbList, string sqsz, string sdpkx, List<string> syldxList, List<string> qhsxList)
        {
            string strSql = string.Empty;
            string info = string.Empty;
            for (int i = 0; i < var.Count; i++)
            {
                info += var[i];
                if (i != var.Count - 1)
                {
                    info += ", ";
                }
            }

            #region 构建学校关联条目

            // Each list below becomes one and ( ... or ... ) fragment over a single column, and a
            // null or empty list gives an empty string. xxdmList compares dwdm, the xxlbdm and
            // lsgxdm lists compare the data table's own columns, and the other lists compare
            // schoolinfo columns.
            string xx = string.Empty;
            if (xxdmList != null && xxdmList.Count > 0)
            {
                string[] sqls = new string[xxdmList.Count];
                for (int i = 0; i < sqls.Length; i++)
                {
                    sqls[i] = string.Format(" dwdm='{0}' ", xxdmList[i]);
                }
                xx = string.Format(" and ({0}) ", string.Join(" or ", sqls));
            }

            string lx = string.Empty;
            if (xxlbdmList != null && xxlbdmList.Count > 0)
            {
                string[] sqls = new string[xxlbdmList.Count];
                for (int i = 0; i < sqls.Length; i++)
                {
                    sqls[i] = string.Format(" j.xxlbdm='{0}' ", xxlbdmList[i]);
                }
                lx = string.Format(" and ({0}) ", string.Join(" or ", sqls));
            }
            // The free-form xxlbdm condition is added after the list fragment. Every occurrence of
            // the text xxlbdm is rewritten to j.xxlbdm, so the condition names the data table's
            // column.
            if (!string.IsNullOrEmpty(xxlbdm))
            {
                lx += string.Format(" and ({0}) ", xxlbdm.Replace("xxlbdm", "j.xxlbdm"));
            }

            string gx = string.Empty;
            if (lsgxdmList != null && lsgxdmList.Count > 0)
            {
                string[] sqls = new string[lsgxdmList.Count];
                for (int i = 0; i < sqls.Length; i++)
                {
                    sqls[i] = string.Format(" j.lsgxdm='{0}' ", lsgxdmList[i]);
                }
                gx = string.Format(" and ({0}) ", string.Join(" or ", sqls));
            }
            // lsgxdm receives the same treatment: it is appended after the list fragment, with
            // every occurrence of the text lsgxdm rewritten to j.lsgxdm.
            if (!string.IsNullOrEmpty(lsgxdm))
            {
                gx += string.Format(" and ({0}) ", lsgxdm.Replace("lsgxdm", "j.lsgxdm"));
            }

            string gxsx = string.Empty;
            if (gxsxdmList != null && gxsxdmList.Count > 0)
            {
                string[] sqls = new string[gxsxdmList.Count];
                for (int i = 0; i < sqls.Length; i++)
                {
                    // gxsxdm values, like syldx values further down, are inserted without quotes,
                    // so these list items must be valid numeric literals.
                    sqls[i] = string.Format(" s.gxsxdm={0} ", gxsxdmList[i]);
                }
                gxsx = string.Format(" and ({0}) ", string.Join(" or ", sqls));
            }

            string xxbxzq = string.Empty;
            if (xxbsList != null && xxbsList.Count > 0)
            {
                string[] sqls = new string[xxbsList.Count];
                for (int i = 0; i < sqls.Length; i++)
                {
                    // A value matches when it equals any of the school's educ, prov, city or coun
                    // columns. ["x"] gives and ( (s.educ='x' or s.prov='x' or s.city='x' or
                    // s.coun='x') ).
                    sqls[i] = string.Format(" (s.educ='{0}' or s.prov='{0}' or s.city='{0}' or s.coun='{0}') ", xxbsList[i]);
                }
                xxbxzq = string.Format(" and ({0}) ", string.Join(" or ", sqls));
            }

            string mzxx = string.Empty;
            if (mzxxList != null && mzxxList.Count > 0)
            {
                string[] sqls = new string[mzxxList.Count];
                for (int i = 0; i < sqls.Length; i++)
                {
                    sqls[i] = string.Format(" s.mzxx='{0}' ", mzxxList[i]);
                }
                mzxx = string.Format(" and ({0}) ", string.Join(" or ", sqls));
            }

            string phx = string.Empty;
            if (phxList != null && phxList.Count > 0)
            {
                string[] sqls = new string[phxList.Count];
                for (int i = 0; i < sqls.Length; i++)
                {
                    sqls[i] = string.Format(" s.phx='{0}' ", phxList[i]);
                }
                phx = string.Format(" and ({0}) ", string.Join(" or ", sqls));
            }

            string zhlgbs = string.Empty;
            if (zhlgList != null && zhlgList.Count > 0)
            {
                string[] sqls = new string[zhlgList.Count];
                for (int i = 0; i < sqls.Length; i++)
                {
                    sqls[i] = string.Format(" s.xxjgxzlbmmc='{0}' ", zhlgList[i]);
                }
                zhlgbs = string.Format(" and ({0}) ", string.Join(" or ", sqls));
            }

            string syldxbs = string.Empty;
            if (syldxList != null && syldxList.Count > 0)
            {
                string[] sqls = new string[syldxList.Count];
                for (int i = 0; i < sqls.Length; i++)
                {
                    sqls[i] = string.Format(" s.syldx={0} ", syldxList[i]);
                }
                syldxbs = string.Format(" and ({0}) ", string.Join(" or ", sqls));
            }

            string xxhb = string.Empty;
            if (xxhbList != null && xxhbList.Count > 0)
            {
                string[] sqls = new string[xxhbList.Count];
                for (int i = 0; i < sqls.Length; i++)
                {
                    sqls[i] = string.Format(" s.xxhb='{0}' ", xxhbList[i]);
                }
                xxhb = string.Format(" and ({0}) ", string.Join(" or ", sqls));
            }

            #endregion
            // Joining regioninfo and schoolinfo keeps only rows whose region is in regioninfo and
            // whose dwdm is a schoolinfo xxdm. For "00" the statement has no WHERE yet; other
            // codes match one exact region.
            if (dqdm == "00")
            {
                strSql = string.Format("select j.dqdm,dwdm, {0} from {1}.{2} j join regioninfo r on j.dqdm=r.dqdm join schoolinfo s on j.dwdm=s.xxdm ", info, SqlHelper.DBDataName, tablename);
            }
            else
            {
                strSql = string.Format("select j.dqdm,dwdm, {0} from {1}.{2} j join regioninfo r on j.dqdm=r.dqdm join schoolinfo s on j.dwdm=s.xxdm where j.dqdm='{3}' ", info, SqlHelper.DBDataName, tablename, dqdm);
            }
            // dqhbList is passed through as the dqhbs list of GetXianAttributeCondition.
            string strAttribute = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs, dqhbList, sqsz, sdpkx, qhsxList);


            // Every fragment starts with and. When no WHERE exists yet, the first fragment is
            // prefixed with where 1=1 so that its and is legal; later fragments then find the
            // where and append directly.
            if (!string.IsNullOrEmpty(xx))
            {
                strSql += strSql.Contains("where") ? string.Format(" {0} ", xx) : string.Format(" where 1=1 {0} ", xx);
            }

            if (!string.IsNullOrEmpty(lx))
            {
                strSql += strSql.Contains("where") ? string.Format(" {0} ", lx) : string.Format(" where 1=1 {0} ", lx);
            }

            if (!string.IsNullOrEmpty(gx))
            {
                strSql += strSql.Contains("where") ? string.Format(" {0} ", gx) : string.Format(" where 1=1 {0} ", gx);
            }

            if (!string.IsNullOrEmpty(gxsx))
            {
                strSql += strSql.Contains("where") ? string.Format(" {0} ", gxsx) : string.Format(" where 1=1 {0} ", gxsx);
            }

            if (!string.IsNullOrEmpty(xxbxzq))
            {
                strSql += strSql.Contains("where") ? string.Format(" {0} ", xxbxzq) : string.Format(" where 1=1 {0} ", xxbxzq);
            }

            if (!string.IsNullOrEmpty(mzxx))
            {
                strSql += strSql.Contains("where") ? string.Format(" {0} ", mzxx) : string.Format(" where 1=1 {0} ", mzxx);
            }

            if (!string.IsNullOrEmpty(phx))
            {
                strSql += strSql.Contains("where") ? string.Format(" {0} ", phx) : string.Format(" where 1=1 {0} ", phx);
            }

            if (!string.IsNullOrEmpty(zhlgbs))
            {
                strSql += strSql.Contains("where") ? string.Format(" {0} ", zhlgbs) : string.Format(" where 1=1 {0} ", zhlgbs);
            }

            if (!string.IsNullOrEmpty(xxhb))
            {
                strSql += strSql.Contains("where") ? string.Format(" {0} ", xxhb) : string.Format(" where 1=1 {0} ", xxhb);
            }

            if (!string.IsNullOrEmpty(syldxbs))
            {
                strSql += strSql.Contains("where") ? string.Format(" {0} ", syldxbs) : string.Format(" where 1=1 {0} ", syldxbs);
            }

            if (!string.IsNullOrEmpty(strAttribute))
            {
                // This query joins both regioninfo r and schoolinfo s, and the school filters
                // above use s.educ, s.prov, s.city and s.coun. The attribute condition is
                // therefore rewritten to name the regioninfo columns.
                strAttribute = strAttribute.Replace("educ", "r.educ").Replace("prov", "r.prov").Replace("city", "r.city").Replace("coun", "r.coun");
                // The attribute condition does not start with and, so one is inserted unless the
                // statement text already ends with and.
                if (strSql.Contains("where"))
                {
                    if (!strSql.TrimEnd().EndsWith("and"))
                    {
                        strSql += " and ";
                    }
                    strSql += strAttribute;
                }
                else
                {
                    strSql += string.Format(" where {0} ", strAttribute);
                }
            }

            // Rows are ordered by region code, and an empty result comes back as null.
            strSql += string.Format("  order by j.dqdm");
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, strSql);
            if (dt == null || dt.Rows.Count == 0)
                return null;

            return dt;
        }

        /// <summary>
        /// 不含地级查询数据:按dwdm、行政区划、行政省一以上条目查询
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="tablename"></param>
        /// <param name="var"></param>
        /// <param name="conn"></param>
        /// <param name="xxlbdm"></param>
        /// <param name="lsgxdm"></param>
        /// <param name="xzqh"></param>
        /// <param name="sxmz"></param>
        /// <param name="gmlq"></param>
        /// <param name="bjsx"></param>
        /// <param name="jjsx"></param>
        /// <param name="lptk"></param>
        /// <param name="dqbs"></param>
        /// <param name="sqsz"></param>
        /// <param name="sdpkx"></param>
        /// <returns></returns>
        public DataTable SelectZ14Data_ByDwdmXzhz(string dqdm, string xxlbdm, string lsgxdm, string lsgxdmlike1, string tablename, List<string> var, ConnectionBase conn, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, List<string> xxdmList, List<string> xxlbdmList, List<string> lsgxdmList, List<string> gxsxdmList, List<string> xxbsList, List<string> mzxxList, List<string> phxList, List<string> zhlgList, List<string> xxhbList, List<string> dqhbList, string sqsz, string sdpkx, List<string> syldxList, List<string> qhsxList)
        {
            string strSql = string.Empty;
            string info = string.Empty;
            for (int i = 0; i < var.Count; i++)
            {
                info += var[i];
                if (i != var.Count - 1)
                {
                    info += ", ";
                }
            }
            // lsgxdm, lsgxdmlike1 and xxlbdm are SQL conditions rewritten to name the j columns.
            // lsgxdmlike1 is applied only when lsgxdm is non-empty, and xxlbdm follows both.
            if (dqdm == "00")
            {
                strSql = string.Format("select j.dqdm,dwdm, {0} from {1} j join regioninfo r on j.dqdm=r.dqdm join schoolinfo s on j.dwdm=s.xxdm ", info, tablename);

                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    strSql += string.Format(" where {0}", lsgxdm.Replace("lsgxdm", "j.lsgxdm"));
                    if (!string.IsNullOrEmpty(lsgxdmlike1))
                    {
                        strSql += string.Format(" and  ({0})", lsgxdmlike1.Replace("lsgxdm", "j.lsgxdm"));
                    }
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        strSql += string.Format(" and  {0}", xxlbdm.Replace("xxlbdm", "j.xxlbdm"));
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        strSql += string.Format(" where  {0}", xxlbdm.Replace("xxlbdm", "j.xxlbdm"));
                    }
                }
            }
            else
            {
                // Non-00 regions match dqdm exactly. The table name here has no data schema
                // prefix, unlike in SelectData_ByDwdmXzhz.
                strSql = string.Format("select j.dqdm,dwdm, {0} from {1} j join regioninfo r on j.dqdm=r.dqdm join schoolinfo s on j.dwdm=s.xxdm where j.dqdm='{2}' ", info, tablename, dqdm);

                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    strSql += string.Format(" and {0}", lsgxdm.Replace("lsgxdm", "j.lsgxdm"));

                    if (!string.IsNullOrEmpty(lsgxdmlike1))
                    {
                        strSql += string.Format(" and  ({0})", lsgxdmlike1.Replace("lsgxdm", "j.lsgxdm"));
                    }

                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        strSql += string.Format(" and  {0}", xxlbdm.Replace("xxlbdm", "j.xxlbdm"));
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        strSql += string.Format(" and  {0}", xxlbdm.Replace("xxlbdm", "j.xxlbdm"));
                    }
                }
            }
            // Unlike SelectData_ByDwdmXzhz, the attribute condition goes in before the school-list
            // fragments. The free-form lsgxdm and xxlbdm conditions are already in the base WHERE
            // and do not join the list fragments.
            string strAttribute = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs, dqhbList, sqsz, sdpkx, qhsxList);
            if (!string.IsNullOrEmpty(strAttribute))
            {
                strAttribute = strAttribute.Replace("educ", "r.educ").Replace("prov", "r.prov").Replace("city", "r.city").Replace("coun", "r.coun");
                strSql += strSql.Contains("where") ? string.Format(" and {0} ", strAttribute) : string.Format(" where {0} ", strAttribute);
            }

            #region 构建学校关联条目

            string xx = string.Empty;
            if (xxdmList != null && xxdmList.Count > 0)
            {
                string[] sqls = new string[xxdmList.Count];
                for (int i = 0; i < sqls.Length; i++)
                {
                    sqls[i] = string.Format(" dwdm='{0}' ", xxdmList[i]);
                }
                xx = string.Format(" and ({0}) ", string.Join(" or ", sqls));
            }

            string lx = string.Empty;
            if (xxlbdmList != null && xxlbdmList.Count > 0)
            {
                string[] sqls = new string[xxlbdmList.Count];
                for (int i = 0; i < sqls.Length; i++)
                {
                    sqls[i] = string.Format(" j.xxlbdm='{0}' ", xxlbdmList[i]);
                }
                lx = string.Format(" and ({0}) ", string.Join(" or ", sqls));
            }

            string gx = string.Empty;
            if (lsgxdmList != null && lsgxdmList.Count > 0)
            {
                string[] sqls = new string[lsgxdmList.Count];
                for (int i = 0; i < sqls.Length; i++)
                {
                    sqls[i] = string.Format(" j.lsgxdm='{0}' ", lsgxdmList[i]);
                }
                gx = string.Format(" and ({0}) ", string.Join(" or ", sqls));
            }

            string gxsx = string.Empty;
            if (gxsxdmList != null && gxsxdmList.Count > 0)
            {
                string[] sqls = new string[gxsxdmList.Count];
                for (int i = 0; i < sqls.Length; i++)
                {
                    sqls[i] = string.Format(" s.gxsxdm={0} ", gxsxdmList[i]);
                }
                gxsx = string.Format(" and ({0}) ", string.Join(" or ", sqls));
            }

            string xxbxzq = string.Empty;
            if (xxbsList != null && xxbsList.Count > 0)
            {
                string[] sqls = new string[xxbsList.Count];
                for (int i = 0; i < sqls.Length; i++)
                {
                    sqls[i] = string.Format(" (s.educ='{0}' or s.prov='{0}' or s.city='{0}' or s.coun='{0}') ", xxbsList[i]);
                }
                xxbxzq = string.Format(" and ({0}) ", string.Join(" or ", sqls));
            }

            string mzxx = string.Empty;
            if (mzxxList != null && mzxxList.Count > 0)
            {
                string[] sqls = new string[mzxxList.Count];
                for (int i = 0; i < sqls.Length; i++)
                {
                    sqls[i] = string.Format(" s.mzxx='{0}' ", mzxxList[i]);
                }
                mzxx = string.Format(" and ({0}) ", string.Join(" or ", sqls));
            }

            string phx = string.Empty;
            if (phxList != null && phxList.Count > 0)
            {
                string[] sqls = new string[phxList.Count];
                for (int i = 0; i < sqls.Length; i++)
                {
                    sqls[i] = string.Format(" s.phx='{0}' ", phxList[i]);
                }
                phx = string.Format(" and ({0}) ", string.Join(" or ", sqls));
            }

            string zhlgbs = string.Empty;
            if (zhlgList != null && zhlgList.Count > 0)
            {
                string[] sqls = new string[zhlgList.Count];
                for (int i = 0; i < sqls.Length; i++)
                {
                    sqls[i] = string.Format(" s.xxjgxzlbmmc='{0}' ", zhlgList[i]);
                }
                zhlgbs = string.Format(" and ({0}) ", string.Join(" or ", sqls));
            }

            string xxhb = string.Empty;
            if (xxhbList != null && xxhbList.Count > 0)
            {
                string[] sqls = new string[xxhbList.Count];
                for (int i = 0; i < sqls.Length; i++)
                {
                    sqls[i] = string.Format(" s.xxhb='{0}' ", xxhbList[i]);
                }
                xxhb = string.Format(" and ({0}) ", string.Join(" or ", sqls));
            }

            string syldxbs = string.Empty;
            if (syldxList != null && syldxList.Count > 0)
            {
                string[] sqls = new string[syldxList.Count];
                for (int i = 0; i < sqls.Length; i++)
                {
                    sqls[i] = string.Format(" s.syldx={0} ", syldxList[i]);
                }
                syldxbs = string.Format(" and ({0}) ", string.Join(" or ", sqls));
            }

            #endregion

            // Uses the same where 1=1 chaining as SelectData_ByDwdmXzhz. The order of the
            // fragments changes the SQL text but not which rows match.
            if (!string.IsNullOrEmpty(xx))
            {
                strSql += strSql.Contains("where") ? string.Format(" {0} ", xx) : string.Format(" where 1=1 {0} ", xx);
            }

            if (!string.IsNullOrEmpty(lx))
            {
                strSql += strSql.Contains("where") ? string.Format(" {0} ", lx) : string.Format(" where 1=1 {0} ", lx);
            }

            if (!string.IsNullOrEmpty(gx))
            {
                strSql += strSql.Contains("where") ? string.Format(" {0} ", gx) : string.Format(" where 1=1 {0} ", gx);
            }

            if (!string.IsNullOrEmpty(gxsx))
            {
                strSql += strSql.Contains("where") ? string.Format(" {0} ", gxsx) : string.Format(" where 1=1 {0} ", gxsx);
            }

            if (!string.IsNullOrEmpty(xxbxzq))
            {
                strSql += strSql.Contains("where") ? string.Format(" {0} ", xxbxzq) : string.Format(" where 1=1 {0} ", xxbxzq);
            }

            if (!string.IsNullOrEmpty(mzxx))
            {
                strSql += strSql.Contains("where") ? string.Format(" {0} ", mzxx) : string.Format(" where 1=1 {0} ", mzxx);
            }

            if (!string.IsNullOrEmpty(phx))
            {
                strSql += strSql.Contains("where") ? string.Format(" {0} ", phx) : string.Format(" where 1=1 {0} ", phx);
            }

            if (!string.IsNullOrEmpty(zhlgbs))
            {
                strSql += strSql.Contains("where") ? string.Format(" {0} ", zhlgbs) : string.Format(" where 1=1 {0} ", zhlgbs);
            }

            if (!string.IsNullOrEmpty(xxhb))
            {
                strSql += strSql.Contains("where") ? string.Format(" {0} ", xxhb) : string.Format(" where 1=1 {0} ", xxhb);
            }

            if (!string.IsNullOrEmpty(syldxbs))
            {
                strSql += strSql.Contains("where") ? string.Format(" {0} ", syldxbs) : string.Format(" where 1=1 {0} ", syldxbs);
            }

            strSql += string.Format("  order by j.dqdm");
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, strSql);
            if (dt == null || dt.Rows.Count == 0)
                return null;

            return dt;
        }

        /// <summary>
        /// 不含地级查询数据:按dwdm、行政区划、行政省一以上条目查询
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="tablename"></param>
        /// <param name="var"></param>
        /// <param name="conn"></param>
        /// <param name="xzqh"></param>
        /// <param name="sxmz"></param>
        /// <param name="gmlq"></param>
        /// <param name="bjsx"></param>
        /// <param name="jjsx"></param>
        /// <param name="lptk"></param>
        /// <param name="dqbs"></param>
        /// <returns></returns>
        public DataTable SelectZ14Data_bydwdm(string dqdm, string xxlbdm, string lsgxdm, string lsgxdmlike1, string tablename, List<string> var, ConnectionBase conn, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, List<string> dqhbList, string sqsz, string sdpkx, List<string> qhsxList)
        {
            string strSql = string.Empty;
            string info = string.Empty;
            for (int i = 0; i < var.Count; i++)
            {
                info += var[i];
                if (i != var.Count - 1)
                {
                    info += ", ";
                }
            }

            // Works like SelectZ14Data_ByDwdmXzhz but without joins. The conditions are inserted
            // unrewritten, so they must name columns of the data table itself.
            if (dqdm == "00")
            {
                strSql = string.Format("select dqdm,dwdm, {0} from {1}.{2} ", info, SqlHelper.DBDataName, tablename);

                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    strSql += string.Format(" where {0}", lsgxdm);
                    if (!string.IsNullOrEmpty(lsgxdmlike1))
                    {
                        strSql += string.Format(" and  ({0})", lsgxdmlike1);
                    }
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        strSql += string.Format(" and  {0}", xxlbdm);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        strSql += string.Format(" where  {0}", xxlbdm);
                    }
                }
            }
            else
            {
                strSql = string.Format("select dqdm,dwdm, {0} from {1}.{2} where dqdm='{3}' ", info, SqlHelper.DBDataName, tablename, dqdm);

                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    strSql += string.Format(" and {0}", lsgxdm);

                    if (!string.IsNullOrEmpty(lsgxdmlike1))
                    {
                        strSql += string.Format(" and  ({0})", lsgxdmlike1);
                    }

                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        strSql += string.Format(" and  {0}", xxlbdm);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        strSql += string.Format(" and  {0}", xxlbdm);
                    }
                }
            }
            // The query joins no regioninfo here, so the attribute condition's columns must exist
            // on the data table itself.
            string strAttribute = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs, dqhbList, sqsz, sdpkx, qhsxList);
            if (!string.IsNullOrEmpty(strAttribute))
            {
                strSql += strSql.Contains("where") ? string.Format(" and {0} ", strAttribute) : string.Format(" where {0} ", strAttribute);
            }
            // Ordered by dqdm, with null returned when nothing matches.
            strSql += string.Format("  order by dqdm");
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, strSql);
            if (dt == null || dt.Rows.Count == 0)
                return null;

            return dt;

        }

        /// <summary>
        /// 不含地级按序号查询数据
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="tablename"></param>
        /// <param name="xuhao"></param>
        /// <param name="var"></param>
        /// <param name="casenum"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        public DataTable SelectDataByxuhao_nodj(string dqdm, string tablename, List<string> xuhao, List<string> var, int casenum, ConnectionBase conn, string lsgxdmlike2 = null)
        {
            string strSql = string.Empty;
            string info = string.Empty;
            for (int i = 0; i < var.Count; i++)
            {
                info += var[i];
                if (i != var.Count - 1)
                {
                    info += ", ";
                }
            }
            // Builds the row-number filter: xuhao ["1","3"] gives (xuhao=1 or xuhao=3 ). The
            // values are unquoted.
            string condition = " (";
            for (int i = 0; i < xuhao.Count; i++)
            {
                condition += string.Format("xuhao={0} ", xuhao[i]);
                if (i != xuhao.Count - 1)
                {
                    condition += "or ";
                }
            }
            condition += ") ";
            // Only the exact empty string takes this path; a null dqdm falls to the else branch.
            // casenum 0 reads every row whose dqdm has seven zeros after its first two characters.
            // Any other casenum returns null without querying.
            if (dqdm == string.Empty)
            {
                int flag = casenum;
                switch (flag)
                {
                    case 0:
                        {
                            if (string.IsNullOrEmpty(lsgxdmlike2))
                            {
                                strSql = string.Format("select xuhao,dqdm, {0} from {1}.{2} where SUBSTR(dqdm,3,7)='0000000' and {4} order by dqdm,xuhao", info, SqlHelper.DBDataName, tablename, dqdm, condition);
                            }
                            else
                            {
                                // lsgxdmlike2 is a condition inserted as written, added on top of
                                // the zero-suffix and xuhao tests.
                                strSql = string.Format("select xuhao,dqdm, {0} from {1}.{2} where SUBSTR(dqdm,3,7)='0000000' and {4} and {5} order by dqdm,xuhao", info, SqlHelper.DBDataName, tablename, dqdm, condition, lsgxdmlike2);
                            }
                            break;
                        }
                    default:
                        {
                            strSql = string.Empty;
                            return null;
                        }
                }
            }
            else
            {
                // For a given region, only rows with NULL or empty dwdm are read. When lsgxdmlike2
                // is supplied, that condition takes the place of the dwdm test rather than being
                // added to it.
                if (string.IsNullOrEmpty(lsgxdmlike2))
                {
                    strSql = string.Format("select xuhao,dqdm, {0} from {1}.{2} where dqdm='{3}' and {4} and (dwdm is null or dwdm='') order by dqdm,xuhao", info, SqlHelper.DBDataName, tablename, dqdm, condition);
                }
                else
                {
                    strSql = string.Format("select xuhao,dqdm, {0} from {1}.{2} where dqdm='{3}' and {4} and {5} order by dqdm,xuhao", info, SqlHelper.DBDataName, tablename, dqdm, condition, lsgxdmlike2);
                }
            }

            // dt would stay null only for an empty strSql, a case the switch above already turns
            // into an early return.
            DataTable dt = null;
            if (!string.IsNullOrEmpty(strSql))
            {
                dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, strSql);
                if (dt == null || dt.Rows.Count == 0)
                    return null;
            }

            return dt;
        }

        /// <summary>
        /// 查询需要删除的数据表
        /// </summary>
        /// <returns></returns>
        public DataTable SelectDelete()
        {
            // DISTINCT applies to the whole selected row, not just ZBBH, so each distinct (ZBBH,
            // TableName) pair appears once. The catalogue is read from the main schema, not the
            // data schema.
            string strSql = string.Format("SELECT DISTINCT(ZBBH),TableName FROM {0}.`zbflinfo_detail`", SqlHelper.DBMainName);
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);
            if (dt == null || dt.Rows.Count == 0)
                return null;

            return dt;
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="TableName">表名</param>
        public void DeleteData(string TableName)
        {
            // TRUNCATE empties the named table in the data schema. In MySQL it commits implicitly
            // and cannot be rolled back.
            string strSql = string.Format("TRUNCATE  TABLE {0}.{1}", SqlHelper.DBDataName, TableName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql);
        }

        /// <summary>
        /// 查询综合表基本信息
        /// </summary>
        /// <returns>ModelZBInfo集合</returns>
        public ObservableCollection<ModelZBInfo> Select()
        {
            // Each reader row goes to the ModelZBInfo constructor, and the using block disposes
            // the reader even if that constructor throws. GetTableZBInfo runs the same query and
            // returns a DataTable instead.
            ObservableCollection<ModelZBInfo> lstZBInfo = new ObservableCollection<ModelZBInfo>();
            string strSql = "SELECT DISTINCT(ZBBH),TableName,biaoti1 FROM " + SqlHelper.DBMainName + ".`zbflinfo_detail`";

            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSql))
            {
                while (dr.Read())
                {
                    ModelZBInfo modelZBInfo = new ModelZBInfo(dr);
                    lstZBInfo.Add(modelZBInfo);
                }
            }

            return lstZBInfo;
        }

        /// <summary>
        /// 查询表项标题2
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="Lsjbdm"></param>
        /// <returns></returns>
        public string Selectbiaoti2(string TableName, string Lsjbdm)
        {
            string strSql = "select biaoti2 from " + SqlHelper.DBMainName + ".`zbflinfo_detail`";
            List<MySqlParameter> dbParams = new List<MySqlParameter>();
            // A null, empty or blank TableName returns null without querying. A blank Lsjbdm only
            // leaves that filter out.
            if (TableName != null && TableName != string.Empty && TableName.Trim().Length != 0)
            {
                strSql = strSql + " where TableName=@TableName";
                dbParams.Add(new MySqlParameter("@TableName", TableName));
            }
            else
                return null;
            if (Lsjbdm != null && Lsjbdm != string.Empty && Lsjbdm.Trim().Length != 0)
            {
                strSql = strSql + " and Lsjbdm=@Lsjbdm";
                dbParams.Add(new MySqlParameter("@Lsjbdm", Lsjbdm));
            }

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql, dbParams.ToArray());

            // Zero rows and more than one row both return null. A table with several entries
            // therefore gives no title unless Lsjbdm narrows the match to one row.
            if (dt == null || dt.Rows.Count != 1)
                return null;

            return dt.Rows[0]["biaoti2"].ToString();
        }

        /// <summary>
        /// 得到地区LevelNum
        /// </summary>
        /// <param name="DQDM"></param>
        /// <returns></returns>
        public int GetLevelNum(string DQDM)
        {
            // Returns -2 for a blank code and -1 for "00" without querying. Otherwise it returns
            // regioninfo's levelNum, and still -2 when the code is not found.
            if (DQDM == null || DQDM == string.Empty || DQDM.Trim().Length == 0)
                return -2;
            if (DQDM == "00")
                return -1;
            int LevelNum = -2;
            string strSql = string.Format("select levelNum from {0}.regioninfo where DQDM=@dqdm", SqlHelper.DBDataName);
            MySqlParameter[] dbParams = { new MySqlParameter("@dqdm", DQDM) };
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql, dbParams);
            if (dt != null && dt.Rows.Count > 0)
            {
                // Only the first matching row is read. A NULL levelNum becomes an empty string
                // here, which int.Parse rejects with FormatException.
                LevelNum = int.Parse(dt.Rows[0]["levelNum"].ToString());
            }

            return LevelNum;

        }

        /// <summary>
        /// 查询数据集中指定地区的某一项
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable SelectOne(string DBName, string dqdm)
        {
            DataTable dt = null;
            // DBName is used as a table name inside the data schema. At most one xuhao is fetched,
            // and the DataTable is returned as is, empty when the region has no rows, rather than
            // being mapped to null.
            string strSql = string.Format("select xuhao from {0}.{1} where dqdm=@dqdm limit 0, 1", SqlHelper.DBDataName, DBName);
            MySqlParameter[] dbParams = { new MySqlParameter("@dqdm", dqdm ?? string.Empty) };
            dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql, dbParams);
            return dt;
        }

        /// <summary>
        /// tableFlInfo表中是否有数据
        /// </summary>
        /// <returns></returns>
        public bool JUDGE()
        {
            DataTable Judge = null;
            // SHOW TABLES searches the connection's current database. Any returned row counts as
            // the z1_fxb table being present.
            string strSql = string.Format("SHOW TABLES LIKE 'z1_fxb'");
            Judge = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);
            if (Judge != null && Judge.Rows.Count != 0)
                return true;

            return false;
        }

        /// <summary>
        /// 返回所有分析表表名
        /// </summary>
        /// <returns></returns>
        public DataTable GetALLFXBTableForTime()
        {
            DataTable Judge = null;
            // Lists tables in the data schema whose names start with z and match LIKE '%_fxb' but
            // not '%_2015'. The result is returned without null mapping.
            string strSql = string.Format("SELECT DISTINCT(TABLE_NAME)  FROM INFORMATION_SCHEMA.`TABLES` WHERE TABLE_SCHEMA = '{0}' AND SUBSTR(TABLE_NAME,1,1)='z' AND TABLE_NAME LIKE '%_fxb' AND TABLE_NAME NOT LIKE '%_2015'", SqlHelper.DBDataName);
            Judge = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);
            return Judge;
        }

        /// <summary>
        /// 查询所有的需要删除的数据表信息
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelZBInfo> SelectDBSC()
        {
            ObservableCollection<ModelZBInfo> lstZBInfo = new ObservableCollection<ModelZBInfo>();
            // Reads zbflinfo rather than zbflinfo_detail, and without DISTINCT, so every catalogue
            // row becomes one ModelZBInfo.
            string strSql = "SELECT ZBBH,TableName,biaoti1 FROM " + SqlHelper.DBMainName + ".zbflinfo";

            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSql))
            {
                while (dr.Read())
                {
                    ModelZBInfo modelZBInfo = new ModelZBInfo(dr);
                    lstZBInfo.Add(modelZBInfo);
                }
            }

            return lstZBInfo;
        }

        /// <summary>
        /// 查询所有综合表基本信息
        /// </summary>
        /// <returns>ModelZBInfo集合</returns>
        public ObservableCollection<ModelZBInfo> SelectAll()
        {
            ObservableCollection<ModelZBInfo> lstZBInfo = new ObservableCollection<ModelZBInfo>();
            // Selects every column of zbflinfo_detail, so ModelZBInfo is built from a wider reader
            // than in Select.
            string strSql = "SELECT * FROM " + SqlHelper.DBMainName + ".`zbflinfo_detail`";

            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSql))
            {
                while (dr.Read())
                {
                    ModelZBInfo modelZBInfo = new ModelZBInfo(dr);
                    lstZBInfo.Add(modelZBInfo);
                }
            }

            return lstZBInfo;
        }

        /// <summary>
        /// 查询表所有信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetTableZBInfo()
        {
            // Returns the helper's DataTable directly, without mapping an empty result to null.
            string strSql = "SELECT DISTINCT(ZBBH),TableName,biaoti1 FROM " + SqlHelper.DBMainName + ".`zbflinfo_detail`";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);
        }

        /// <summary>
        /// 截断分析表
        /// </summary>
        /// <returns></returns>
        public bool TruncatezfxbTables()
        {
            //截断分析表
            DataTable dtFx = GetALLFXBTableForTime();
            // Builds one TRUNCATE per table that GetALLFXBTableForTime lists and returns
            // ExecuteTransaction's result. Because TRUNCATE commits implicitly in MySQL, tables
            // already emptied stay empty whatever happens later in the batch.
            List<string> fxList = new List<string>();
            string fxformatSql = "TRUNCATE  TABLE {0}";
            string fxaaa = string.Empty;
            for (int i = 0; i < dtFx.Rows.Count; i++)
            {
                fxaaa = string.Format(fxformatSql, dtFx.Rows[i]["TABLE_NAME"].ToString());
                fxList.Add(fxaaa);
            }

            return SqlHelper.DataBaseHelper.ExecuteTransaction(fxList);
        }

        /// <summary>
        /// 跟据组成段返回所需的相关DataTable
        /// </summary>
        /// <param name="tableDBName"></param>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        private void LoadDatable_z7orz14DataBylsgxsm(string tableDBName, string dqdm, StringBuilder sb, string lsjbdm)
        {
            // Does nothing when lsjbdm is null or blank. Otherwise it appends the lsjbdm filter,
            // opening the WHERE itself only for dqdm "00", because for other regions the caller
            // has already written one.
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

                // Certain table and lsjbdm pairs add a fixed s.LSGXDM list on the joined
                // schoolinfo. tableDBName is compared exactly and case-sensitively, so only these
                // names qualify; z14 with lsjbdm "1" keeps LSGXDM 11, 12 and 14.
                if (tableDBName == "z14" && lsjbdm == "1")
                {
                    //判断隶属关系,0:本科(师大)+普通专;1本科,(师大      教育部),2普通专,(普通专科   教育部),6研究生附带
                    sb.AppendFormat("  and (s.LSGXDM=11 or  s.LSGXDM=12 or s.LSGXDM=14)");
                }
                if (tableDBName == "z14" && lsjbdm == "2")
                {
                    //判断隶属关系,0:本科(师大)+普通专;1本科,(师大      教育部),2普通专,(普通专科   教育部),6研究生附带
                    sb.AppendFormat(" and (s.LSGXDM=21 or  s.LSGXDM=22 or s.LSGXDM=24)");
                }
                if (tableDBName == "z14_2" && lsjbdm == "0")
                {
                    //判断隶属关系,0:本科(师大)+普通专;1本科,(师大      教育部),2普通专,(普通专科   教育部),6研究生附带
                    sb.AppendFormat(" and (s.LSGXDM=14 or s.LSGXDM=24)");
                }
                if (tableDBName == "z14_1" && lsjbdm == "0")
                {
                    //判断隶属关系,0:本科(师大)+普通专;1本科,(师大      教育部),2普通专,(普通专科   教育部),6研究生附带
                    sb.AppendFormat(" and (s.LSGXDM=11 or s.LSGXDM=21 or s.LSGXDM=12 or s.LSGXDM=22)");
                }
                if (tableDBName == "z14_1" && lsjbdm == "1")
                {
                    //判断隶属关系,0:本科(师大)+普通专;1本科,(师大      教育部),2普通专,(普通专科   教育部),6研究生附带
                    sb.AppendFormat(" and (s.LSGXDM=11 or s.LSGXDM=12)");
                }
                if (tableDBName == "z14_1" && lsjbdm == "2")
                {
                    //判断隶属关系,0:本科(师大)+普通专;1本科,(师大      教育部),2普通专,(普通专科   教育部),6研究生附带
                    sb.AppendFormat(" and (s.LSGXDM=21 or s.LSGXDM=22)");
                }
                if (tableDBName == "z14_1_1" && lsjbdm == "0")
                {
                    //判断隶属关系,0:本科(师大)+普通专;1本科,(师大      教育部),2普通专,(普通专科   教育部),6研究生附带
                    sb.AppendFormat(" and (s.LSGXDM=11 or s.LSGXDM=21)");
                }
                if (tableDBName == "z14_1_2" && lsjbdm == "0")
                {
                    //判断隶属关系,0:本科(师大)+普通专;1本科,(师大      教育部),2普通专,(普通专科   教育部),6研究生附带
                    sb.AppendFormat(" and (s.LSGXDM=12 or s.LSGXDM=22)");
                }

            }

        }

        /// <summary>
        /// 跟据组成段返回所需的相关DataTable
        /// </summary>
        /// <param name="tableDBName">数据表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <returns></returns>
        public DataTable LoadDataTable(string tableDBName, string dqdm, string lsjbdm, string dwdm)
        {
            StringBuilder sb = new StringBuilder();
            string tb = tableDBName.ToLower();
            // The branch follows the lower-cased table prefix. z7 and z14, which also covers names
            // such as z14_1, join schoolinfo for xxmc. z8, z9 and z10 join regioninfo on dwdm and
            // take dqmc as xxmc. Anything else is read without a join.
            if (tb.StartsWith("z7") || tb.StartsWith("z14"))
            {
                if (dqdm == "00")
                {
                    sb.AppendFormat("select j.*,s.xxmc from {0} j join  schoolinfo s on j.dwdm=s.xxdm ", tableDBName);

                    LoadDatable_z7orz14DataBylsgxsm(tableDBName, dqdm, sb, lsjbdm);

                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        // After the helper the statement may or may not contain where, so the
                        // keyword for the dwdm test is chosen by checking the text.
                        sb.AppendFormat(sb.ToString().Contains("where") ? " and j.dwdm='{0}'" : " where j.dwdm='{0}'", dwdm);
                    }
                }
                else
                {
                    sb.AppendFormat("select j.*,s.xxmc from {0} j join schoolinfo s on j.dwdm=s.xxdm ", tableDBName);
                    // Non-00 regions match by prefix, so a region code also returns rows for every
                    // code under it.
                    sb.AppendFormat(" WHERE j.dqdm like '{0}%' ", dqdm);
                    LoadDatable_z7orz14DataBylsgxsm(tableDBName, dqdm, sb, lsjbdm);

                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        sb.AppendFormat(" and j.dwdm='{0}'", dwdm);
                    }
                }
                sb.AppendFormat(" order by j.dwdm ");

            }
            else if (tb.StartsWith("z8") || tb.StartsWith("z9") || tb.StartsWith("z10"))
            {
                if (dqdm == "00")
                {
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
                sb.AppendFormat(" order by j.dqdm ");
            }
            else
            {
                // For other tables: with a dwdm, the rows under the dqdm prefix for that unit are
                // returned, ordered by xuhao only when dqdm is nine characters long. Without a
                // dwdm, the region's own rows are returned: exact dqdm, empty or NULL dwdm,
                // ordered by xuhao.
                sb.AppendFormat("select * from {0} ", tableDBName);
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
                        sb.AppendFormat(" order by xuhao");
                    }
                }
                else
                {
                    sb.AppendFormat(" WHERE dqdm='{0}'", dqdm);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        sb.AppendFormat(" and lsjbdm={0}", lsjbdm);
                    }
                    sb.AppendFormat(" and (dwdm is null or dwdm='')");
                    sb.AppendFormat(" order by xuhao");
                }
            }

            // Returns the helper's result without null mapping.
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sb.ToString());
        }

        /// <summary>
        /// 跟据组成段返回所需的相关DataTable
        /// </summary>
        /// <param name="tableDBName"></param>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable SelectLastDataTableByDataBaseName(string dataBaseName, string tableDBName, string dqdm, string lsjbdm)
        {
            // Mirrors LoadDataTable but reads from the schema named by dataBaseName, prefixing
            // both the data table and the joined lookup table with it. This method has no dwdm
            // filter.
            StringBuilder sb = new StringBuilder();
            string tb = tableDBName.ToLower();
            if (tb.StartsWith("z7") || tb.StartsWith("z14"))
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
                sb.AppendFormat(" order by j.dwdm ");
            }
            else if (tb.StartsWith("z8") || tb.StartsWith("z9") || tb.StartsWith("z10"))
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
                sb.AppendFormat(" order by j.dqdm ");
            }
            else
            {
                // For other tables, every row with the exact dqdm is returned whatever its dwdm,
                // whereas LoadDataTable leaves out unit rows.
                sb.AppendFormat("select * from {1}.{0} ", tableDBName, dataBaseName);
                sb.AppendFormat(" WHERE dqdm='{0}'", dqdm);
                if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                {
                    sb.AppendFormat(" and lsjbdm={0}", lsjbdm);
                }
            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sb.ToString());
        }

        /// <summary>
        /// 保存教育部录入数据
        /// </summary>
        /// <param name="value"></param>
        public void SaveJiaoYuBuLuRuShuJu(double value)
        {
            // Writes the appvar entry keyed z00: a row count first decides whether the statement
            // is an insert or an update.
            string strSql = "select count(*) from appvar where KeyName='z00' ";
            int count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            string strSql1 = string.Empty;
            if (count == 0)
            {
                // string.Format turns the double into quoted text, so Value stores the number's
                // string form.
                strSql1 = string.Format("insert into appvar(KeyName,Value) VALUES( 'z00', '{0}') ", value);
            }
            else
            {
                strSql1 = string.Format("update appvar set Value='{0}' where KeyName='z00' ", value);
            }

            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql1);
        }

        /// <summary>
        /// 获取教育部录入数据（博硕士）
        /// </summary>
        /// <returns></returns>
        public double GetJiaoYuBuLuRuShuJu(string dbName)
        {
            string strSql = string.Format("select value from {0}.appvar where keyname='z00' ", dbName);
            object objValue = SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, strSql);
            if (objValue != null && objValue != DBNull.Value)
            {
                return Convert.ToDouble(objValue);
            }

            return 0d;
        }

        /// <summary>
        /// 获取教育部录入数据（博硕士）
        /// </summary>
        /// <returns></returns>
        public double GetJiaoYuBuLuRuShuJu()
        {
            // Same as the overload above, but against the connection's default schema, the one
            // SaveJiaoYuBuLuRuShuJu writes to.
            string strSql = "select value from appvar where keyname='z00' ";
            object objValue = SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, strSql);
            if (objValue != null && objValue != DBNull.Value)
            {
                return Convert.ToDouble(objValue);
            }

            return 0.0d;
        }

        /// <summary>
        /// 跟据组成段返回所需的相关DataTable:按地区代码（几个合计的值）
        /// </summary>
        /// <param name="tableDBName">数据表名</param>
        /// <returns></returns>
        public DataTable LoadDataTable_XZHZ(string tableDBName, string[] dqdmsArray, string lsjbdm)
        {
            StringBuilder sb = new StringBuilder();
            string tb = tableDBName.ToLower();
            if (tb.StartsWith("z7") || tb.StartsWith("z14"))
            {
                sb.AppendFormat("select j.*,s.xxmc from {0} j join schoolinfo s on j.dwdm=s.xxdm where (", tableDBName);
                // Adds one prefix test per region and skips "00": {"11","12"} gives where ( j.dqdm
                // like '11%' or j.dqdm like '12%' ), with Length -= 2 dropping the final "or".
                foreach (string dqdm in dqdmsArray)
                {
                    if (dqdm != "00")
                    {
                        sb.AppendFormat(" j.dqdm like '{0}%' or", dqdm);
                    }
                }
                // If nothing was added, because the array is empty or holds only "00", the
                // dangling where ( is removed and the query spans every region. The lsjbdm filter
                // then opens its own WHERE.
                if (sb.ToString().EndsWith("("))
                {
                    sb.Replace("where (", "");
                }
                else
                {
                    sb.Length -= 2;
                    sb.Append(" ) ");
                }
                if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                {
                    if (sb.ToString().Contains("where"))
                    {
                        sb.AppendFormat(" and j.lsjbdm={0}", lsjbdm);

                    }
                    else
                    {
                        sb.AppendFormat(" where j.lsjbdm={0}", lsjbdm);
                    }
                }
                sb.AppendFormat(" order by j.dwdm ");

            }
            else if (tb.StartsWith("z8") || tb.StartsWith("z9") || tb.StartsWith("z10"))
            {
                sb.AppendFormat("select j.*,r.dqmc as xxmc from {0} j join regioninfo r on j.dwdm=r.dqdm where (", tableDBName);
                foreach (string dqdm in dqdmsArray)
                {
                    if (dqdm != "00")
                    {
                        sb.AppendFormat(" j.dqdm like '{0}%' or", dqdm);
                    }
                }
                if (sb.ToString().EndsWith("("))
                {
                    sb.Replace("where (", "");
                }
                else
                {
                    sb.Length -= 2;
                    sb.Append(" ) ");
                }
                if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                {
                    if (sb.ToString().Contains("where"))
                    {
                        sb.AppendFormat(" and j.lsjbdm={0}", lsjbdm);

                    }
                    else
                    {
                        sb.AppendFormat(" where j.lsjbdm={0}", lsjbdm);
                    }
                }
                sb.AppendFormat(" order by j.dqdm ");
            }
            else
            {
                // For plain tables the data columns are counted in information_schema: names
                // starting with z whose second character is not f, so z01 counts and zf1 does not.
                // The count drives sum(z01)..sum(zNN), so the columns must run contiguously from
                // z01.
                string strSql = string.Format("SELECT COUNT(DISTINCT(COLUMN_NAME)) from information_schema.COLUMNS WHERE TABLE_NAME='{0}' and COLUMN_NAME LIKE 'z%' AND SUBSTR(COLUMN_NAME,2,1)<>'f' and TABLE_SCHEMA='{1}' ", tableDBName, SqlHelper.DBDataName);
                int cnt = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
                // A blank lsjbdm selects the column itself. A given lsjbdm is emitted as a
                // constant and is also filtered on below.
                sb.AppendFormat("select xuhao,'00' as dqdm,{0} as lsjbdm ", lsjbdm != null && lsjbdm.Trim().Length > 0 ? lsjbdm : "lsjbdm");
                for (int i = 1; i <= cnt; i++) { sb.AppendFormat(",sum(z{0:D2}) as z{0:D2}", i); }

                sb.AppendFormat(" from {0} where (", tableDBName);
                // Here "00" is not skipped and codes match exactly: {"11","12"} gives ( dqdm='11'
                // or dqdm='12' ). The array needs at least one code for the Length -= 2 trim to
                // remove a trailing "or".
                foreach (string dqdm in dqdmsArray)
                {
                    sb.AppendFormat(" dqdm='{0}' or", dqdm);
                }
                sb.Length -= 2;
                sb.Append(" ) ");
                if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                {
                    sb.AppendFormat(" and lsjbdm={0}", lsjbdm);
                }
                // Rows that UpdateXueXiaoLevelNum marked with levelnum 4 are left out. Grouping by
                // xuhao adds the chosen regions together into one row per row number, labelled
                // dqdm '00'.
                sb.AppendFormat(" and levelnum<>4 group by xuhao ");
            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sb.ToString());
        }

        /// <summary>
        /// 验证是否符合筛选条件
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="xzqh">行政区划</param>
        /// <param name="sxmz">省界名称</param>
        /// <param name="gmlq">国民联区</param>
        /// <param name="bjsx">本级市辖</param>
        /// <param name="jjsx">计经市辖</param>
        /// <param name="lptk">两普条款</param>
        /// <param name="dqbs">地区标识</param>
        /// <returns></returns>
        public bool IsMatchedXian(string dqdm, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, List<string> dqhbs, string sqsz, string sdpkx, List<string> qhsxList)
        {
            // Checks regioninfo for the code with the attribute condition ANDed in; with no
            // attributes set, it only tests that dqdm exists. A count of one or more gives true,
            // and a null or DBNull scalar gives false.
            string strAttribute = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs, dqhbs, sqsz, sdpkx, qhsxList);
            strAttribute = string.IsNullOrEmpty(strAttribute) ? string.Format(" dqdm='{0}' ", dqdm) : string.Format(" dqdm='{0}' and {1}", dqdm, strAttribute);

            string sqlstr = string.Format("select count(*) from regioninfo where {0}", strAttribute);
            object objCount = SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, sqlstr);
            if (objCount != null && objCount != DBNull.Value)
            {
                int count = Convert.ToInt32(objCount);
                if (count <= 0)
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds a condition on regioninfo columns: each non-empty argument becomes an OR group of
        /// equalities, and the groups are joined with and. String arguments carry several values,
        /// while list arguments give one value per item. xzqh "a;b" plus gmlq "c" gives ( xzqh='a'
        /// or xzqh='b' ) and( gmlq='c' ). An empty result means no filter.
        /// </summary>
        private string GetXianAttributeCondition(string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, List<string> dqhbs, string sqsz, string sdpkx, List<string> qhsxList)
        {
            string s = string.Empty;
            // Both the ASCII ; and the full-width ； separate values, and RemoveEmptyEntries drops
            // empty pieces such as the one after a trailing separator.
            string[] seprator = { ";", "；" };
            if (!string.IsNullOrEmpty(xzqh))
            {
                string[] tmp = xzqh.Split(seprator, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tmp.Length; i++)
                {
                    if (i == 0)
                        s += string.Format("( xzqh='{0}' ", tmp[i]);
                    else
                        s += string.Format(" or xzqh='{0}' ", tmp[i]);
                }
                s += ")";
            }

            // A trailing and is added after each group. The EndsWith checks stop skipped arguments
            // from stacking further ones, and the final trim removes the last.
            if (!string.IsNullOrEmpty(s)) { s += " and"; }
            if (!string.IsNullOrEmpty(sxmz))
            {
                string[] tmp = sxmz.Split(seprator, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tmp.Length; i++)
                {
                    if (i == 0)
                        s += string.Format("( sxmz='{0}' ", tmp[i]);
                    else
                        s += string.Format(" or sxmz='{0}' ", tmp[i]);
                }

                s += ")";
            }

            if (!string.IsNullOrEmpty(s) && !s.EndsWith("and")) { s += " and"; }
            if (!string.IsNullOrEmpty(gmlq))
            {
                string[] tmp = gmlq.Split(seprator, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tmp.Length; i++)
                {
                    if (i == 0)
                        s += string.Format("( gmlq='{0}' ", tmp[i]);
                    else
                        s += string.Format(" or gmlq='{0}' ", tmp[i]);
                }

                s += ")";
            }

            if (!string.IsNullOrEmpty(s) && !s.EndsWith("and")) { s += " and"; }
            if (!string.IsNullOrEmpty(bjsx))
            {
                string[] tmp = bjsx.Split(seprator, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tmp.Length; i++)
                {
                    if (i == 0)
                        s += string.Format("( bjsx='{0}' ", tmp[i]);
                    else
                        s += string.Format(" or bjsx='{0}' ", tmp[i]);
                }

                s += ")";
            }

            if (!string.IsNullOrEmpty(s) && !s.EndsWith("and")) { s += " and"; }
            if (!string.IsNullOrEmpty(jjsx))
            {
                string[] tmp = jjsx.Split(seprator, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tmp.Length; i++)
                {
                    if (i == 0)
                        s += string.Format("( jjsx='{0}' ", tmp[i]);
                    else
                        s += string.Format(" or jjsx='{0}' ", tmp[i]);
                }

                s += ")";
            }

            if (!string.IsNullOrEmpty(s) && !s.EndsWith("and")) { s += " and"; }
            if (!string.IsNullOrEmpty(lptk))
            {
                string[] tmp = lptk.Split(seprator, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tmp.Length; i++)
                {
                    if (i == 0)
                        s += string.Format("( lptk='{0}' ", tmp[i]);
                    else
                        s += string.Format(" or lptk='{0}' ", tmp[i]);
                }

                s += ")";
            }

            if (!string.IsNullOrEmpty(s) && !s.EndsWith("and")) { s += " and"; }
            if (dqhbs != null && dqhbs.Count > 0)
            {
                for (int i = 0; i < dqhbs.Count; i++)
                {
                    if (i == 0)
                        s += string.Format("( dqhb='{0}' ", dqhbs[i]);
                    else
                        s += string.Format(" or dqhb='{0}' ", dqhbs[i]);
                }

                s += ")";
            }

            if (!string.IsNullOrEmpty(s) && !s.EndsWith("and")) { s += " and"; }
            if (qhsxList != null && qhsxList.Count > 0)
            {
                for (int i = 0; i < qhsxList.Count; i++)
                {
                    if (i == 0)
                        s += string.Format("( qhsx='{0}' ", qhsxList[i]);
                    else
                        s += string.Format(" or qhsx='{0}' ", qhsxList[i]);
                }

                s += ")";
            }

            if (!string.IsNullOrEmpty(s) && !s.EndsWith("and")) { s += " and"; }
            // sqsz is one value, not split, and it appends its own trailing and.
            if (!string.IsNullOrEmpty(sqsz))
            {
                s += string.Format(" (sqsz='{0}') and", sqsz);
            }

            if (!string.IsNullOrEmpty(sdpkx))
            {
                string[] tmp = sdpkx.Split(seprator, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tmp.Length; i++)
                {
                    if (i == 0)
                        s += string.Format("( sdpkx='{0}' ", tmp[i]);
                    else
                        s += string.Format(" or sdpkx='{0}' ", tmp[i]);
                }

                s += ")";
            }
            if (!string.IsNullOrEmpty(s) && !s.EndsWith("and")) { s += " and"; }
            if (!string.IsNullOrEmpty(dqbs))
            {
                string[] tmp = dqbs.Split(seprator, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < tmp.Length; i++)
                {
                    // dqbs values match as substrings of any of educ, prov, city or coun, after
                    // MySqlHelper.EscapeString.
                    if (i == 0)
                        s += string.Format("( (educ like '%{0}%' or prov like '%{0}%' or city like '%{0}%' or coun like '%{0}%') ", MySqlHelper.EscapeString(tmp[i]));
                    else
                        s += string.Format(" or (educ like '%{0}%' or prov like '%{0}%' or city like '%{0}%' or coun like '%{0}%') ", MySqlHelper.EscapeString(tmp[i]));
                }

                s += ")";
            }
            // Cuts from the last and to the end, keeping the space before it: ...( gmlq='c' ) and
            // becomes ...( gmlq='c' ) .
            if (!string.IsNullOrEmpty(s) && s.EndsWith("and"))
                s = s.Substring(0, s.LastIndexOf("and"));

            return s;
        }

        /// <summary>
        /// 检索学校教表数据
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable SelectJB(string dqdm)
        {
            string strSql = string.Empty;
            // Totals four j_zjs columns across the selected regions, giving one row per lsgxdm.
            strSql = string.Format("select dqdm,lsgxdm,reserved,sum(j_zjs_qsnkjczzc)as j_zjs_qsnkjczzc,sum(j_zjs_qsnbfjy) as j_zjs_qsnbfjy,sum(j_zjs_ybggyspxzc) as j_zjs_ybggyspxzc,sum(j_zjs_ybggysbfjy) as j_zjs_ybggysbfjy from jb");
            // Null, empty or "00" totals every region; any other code totals by prefix.
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                strSql += string.Format(" where dqdm LIKE '{0}%'", dqdm);
            }
            strSql += " GROUP BY lsgxdm";

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);
            if (dt == null || dt.Rows.Count == 0)
                return null;

            return dt;
        }

        /// <summary>
        /// 查询县情信息教表
        /// </summary>
        /// <param name="xjdqdm">按县市</param>
        /// <param name="isXiangji">按县市</param>
        /// <returns></returns>
        public DataTable SelectJB(string xjdqdm, bool isXiangji)
        {
            string strSql = string.Empty;

            // Only the first six characters of xjdqdm are used, and it must be at least six long.
            // 130000000 gives like '130000%'; 130100000, whose characters 5-6 are 00, gives like
            // '130100%'; 130102000 gives dqdm='130102' exactly.
            if (xjdqdm.Substring(2, 4) == "0000")
            {
                strSql = string.Format("select * from jb j join regioninfo r on j.dqdm=r.dqdm where j.dqdm like '{0}%' ", xjdqdm.Substring(0, 6));
            }
            else
            {
                if (xjdqdm.Substring(4, 2) == "00")
                    strSql = string.Format("select * from jb j join regioninfo r on j.dqdm=r.dqdm where j.dqdm like '{0}%' ", xjdqdm.Substring(0, 6));//市级为“__1000__”,县级为“__0000__”
                else
                    strSql = string.Format("select * from jb j join regioninfo r on j.dqdm=r.dqdm where j.dqdm='{0}' ", xjdqdm.Substring(0, 6));//直辖市
            }

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);
            if (dt == null || dt.Rows.Count == 0)
                return null;

            return dt;
        }


        /// <summary>
        /// 查询地区教表预处理
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="lsgxdm"></param>
        /// <returns></returns>
        public DataTable SelectData_nodj(string dqdm, string tablename, List<string> var, ConnectionBase conn, string lsgxdm = null)
        {
            string strSql = string.Empty;
            string info = string.Empty;
            // Wraps each column in a sum: ["a","b"] gives  sum(a) as a,  sum(b) as b. There is no
            // GROUP BY, so all matching rows collapse into one summed row, labelled with the
            // requested dqdm or with '00'.
            for (int i = 0; i < var.Count; i++)
            {
                info += string.Format(" sum({0}) as {0}", var[i]);
                if (i != var.Count - 1)
                {
                    info += ", ";
                }
            }
            if (dqdm == "00")
            {
                strSql = string.Format("select '00' as dqdm,lsgxdm,reserved,{0} from {1}.{2} order by dqdm", info, SqlHelper.DBDataName, tablename);
                // A non-null lsgxdm narrows the rows to codes starting with it. An empty string is
                // non-null and gives like '%', which leaves out only NULL lsgxdm.
                if (lsgxdm != null)
                {
                    strSql = string.Format("select '00' as dqdm,lsgxdm,reserved,{0} from {1}.{2} where lsgxdm like '{3}%' order by dqdm", info, SqlHelper.DBDataName, tablename, lsgxdm);
                }
            }
            else
            {
                // Other regions sum every code under the dqdm prefix, so "13" totals all rows
                // whose dqdm starts with 13.
                strSql = string.Format("select '{0}' as dqdm,lsgxdm,reserved,{1} from {2}.{3} where dqdm like '{4}%' order by dqdm", dqdm, info, SqlHelper.DBDataName, tablename, dqdm);
                if (lsgxdm != null)
                {
                    strSql = string.Format("select '{0}' as dqdm,lsgxdm,reserved,{1} from {2}.{3} where dqdm  like '{4}%' and lsgxdm like '{5}%' order by dqdm", dqdm, info, SqlHelper.DBDataName, tablename, dqdm, lsgxdm);
                }

            }

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, strSql);
            if (dt == null || dt.Rows.Count == 0)
                return null;

            return dt;
        }

        /// <summary>
        /// 执行上报数据生成
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="dqdm"></param>
        /// <param name="levelnum"></param>
        /// <param name="isGenerateSchool"></param>
        public void ExecuteZbDqListGenerateSql(string sql, string dqdm, int levelnum, int isGenerateSchool)
        {
            // The caller's SQL must refer to exactly these names: @dqdm, a VarChar of size 9, and
            // @levelnum and @generateschool, both Int32.
            MySqlParameter[] dbParams ={
                                              new MySqlParameter("@dqdm",MySqlDbType.VarChar,9),
                                              new MySqlParameter("@levelnum",MySqlDbType.Int32,2),
                                                  new MySqlParameter("@generateschool",MySqlDbType.Int32,2)
                                      };
            dbParams[0].Value = dqdm;
            dbParams[1].Value = levelnum;
            dbParams[2].Value = isGenerateSchool;
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, dbParams);
        }

        /// <summary>
        /// 执行资源库数据生成
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="levelnum">-1：全国 2：市本级 1：区县本级 0：学校本级</param>
        /// <param name="generateschool"></param>
        public void ExecuteZbGenerateSql(string sql, int levelnum, int generateschool)
        {
            // Like ExecuteZbDqListGenerateSql but without @dqdm. CreateParameter builds the
            // parameters, so the SQL must use @levelnum and @generateschool.
            DbParameter[] dbParams = CreateParameter(levelnum, generateschool);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, dbParams);
        }

        /// <summary>
        /// 创建操作Zb使用的参数
        /// </summary>
        /// <param name="levelnum"></param>
        /// <param name="generateschool"></param>
        /// <returns></returns>
        public DbParameter[] CreateParameter(int levelnum, int generateschool)
        {
            // New parameter objects are created on every call, so two commands never share one
            // parameter instance.
            MySqlParameter[] dbParams ={
                                              new MySqlParameter("@levelnum",MySqlDbType.Int32,2),
                                              new MySqlParameter("@generateschool",MySqlDbType.Int32,2)
                                      };
            dbParams[0].Value = levelnum;
            dbParams[1].Value = generateschool;
            return dbParams;
        }

        /// <summary>
        /// Sets levelnum 4 on rows whose dwdm is 11 characters long, the value LoadDataTable_XZHZ
        /// leaves out of its region sums. tableName is used as given, without a schema prefix.
        /// </summary>
        public void UpdateXueXiaoLevelNum(string tableName)
        {
            string strSql = string.Format("update {0} set levelnum=4 where LENGTH(dwdm)=11;", tableName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql);
        }


        /// <summary>
        /// Applies the same levelnum 4 update to every table GetAllZbTables lists for isXZHZ,
        /// batched through ExecuteTransaction; the batch result is not returned.
        /// </summary>
        public void UpdateXueXiaoLevelNum(bool isXZHZ)
        {
            DataTable dt = GetAllZbTables(isXZHZ);
            List<string> list = new List<string>();
            string formatSql = "update {0} set levelnum=4 where LENGTH(dwdm)=11;";
            string aaa = string.Empty;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                aaa = string.Format(formatSql, dt.Rows[i]["TABLE_NAME"].ToString());
                list.Add(aaa);
            }

            SqlHelper.DataBaseHelper.ExecuteTransaction(list);
        }

        /// <summary>
        /// 清理综合表
        /// </summary>
        public bool TruncateZbTables(bool isXZHZ)
        {
            // Truncates every table GetAllZbTables lists in one batch and returns
            // ExecuteTransaction's result. TRUNCATE commits implicitly in MySQL, so tables already
            // emptied are not restored.
            DataTable dt = GetAllZbTables(isXZHZ);
            List<string> list = new List<string>();
            string formatSql = "TRUNCATE  TABLE {0};";
            string aaa = string.Empty;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                aaa = string.Format(formatSql, dt.Rows[i]["TABLE_NAME"].ToString());
                list.Add(aaa);
            }

            return SqlHelper.DataBaseHelper.ExecuteTransaction(list);

        }

        /// <summary>
        /// 得到所有综合表名称
        /// </summary>
        /// <returns></returns>
        private DataTable GetAllZbTables(bool isXZHZ)
        {
            string strSql = string.Empty;
            // True lists data-schema tables that start with z and match '%_xzhz'. False lists the
            // other z tables, leaving out names that start with zbf.
            if (isXZHZ)
            {
                strSql = string.Format("SELECT DISTINCT(TABLE_NAME)  FROM INFORMATION_SCHEMA.`TABLES` WHERE TABLE_SCHEMA = '{0}' AND SUBSTR(TABLE_NAME,1,1)='z' AND TABLE_NAME LIKE '%_xzhz';", SqlHelper.DBDataName);
            }
            else
            {
                strSql = string.Format("SELECT DISTINCT(TABLE_NAME)  FROM INFORMATION_SCHEMA.`TABLES` WHERE TABLE_SCHEMA = '{0}' AND SUBSTR(TABLE_NAME,1,1)='z' AND TABLE_NAME NOT LIKE 'zbf%' AND TABLE_NAME NOT LIKE '%_xzhz';", SqlHelper.DBDataName);
            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);
        }

        /// <summary>
        /// 根据组编号清理综合表
        /// </summary>
        public void TruncateZbTable(List<string> tableNameList, bool isXZHZ)
        {
            string strSql = string.Empty;
            List<string> list = new List<string>();
            string formatSql = "TRUNCATE TABLE {0};";
            for (int i = 0; i < tableNameList.Count; i++)
            {
                // Maps a table name to its group number by lower-casing and text replacement: z7_1
                // becomes 综7 and zb3_2 becomes 综补3. zb is replaced first so that its z is not
                // turned into 综 on its own.
                string groupBH = tableNameList[i].ToLower().Replace("zb", "综补").Replace("_1", "").Replace("_2", "").Replace("z", "综");
                // Every table that zbflinfo_detail lists under that group is truncated, with _xzhz
                // appended to each name when isXZHZ is true.
                DataTable dtZBTable = GetZbTables(groupBH);

                for (int j = 0; j < dtZBTable.Rows.Count; j++)
                {
                    string tableName = isXZHZ ? dtZBTable.Rows[j]["TableName"].ToString() + "_xzhz" : dtZBTable.Rows[j]["TableName"].ToString();

                    strSql = string.Format(formatSql, tableName);
                    list.Add(strSql);
                }
            }

            SqlHelper.DataBaseHelper.ExecuteTransaction(list);
        }

        /// <summary>
        /// 根据组编号获综合表名称
        /// </summary>
        /// <returns></returns>
        private DataTable GetZbTables(string groupBH)
        {
            // Queries zbflinfo_detail in the connection's default schema, with groupBH passed as a
            // parameter.
            string strSql = "SELECT DISTINCT(TableName) FROM zbflinfo_detail WHERE groupbh = @groupbh;";
            MySqlParameter[] dbParams = { new MySqlParameter("@groupbh", groupBH ?? string.Empty) };

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql, dbParams);
        }

        /// <summary>
        /// 根据组编号更新学校层次时的标识代码
        /// </summary>
        /// <returns></returns>
        public void UpdateXueXiaoLevelNum(List<string> tableNameList, bool isXZHZ)
        {
            string strSql = string.Empty;
            List<string> list = new List<string>();
            string formatSql = "update {0} set levelnum=4 where LENGTH(dwdm)=11;";
            for (int i = 0; i < tableNameList.Count; i++)
            {
                // Uses the same group mapping as TruncateZbTable; each table found gets the
                // levelnum 4 update.
                string groupBH = tableNameList[i].ToLower().Replace("zb", "综补").Replace("_1", "").Replace("_2", "").Replace("z", "综");
                DataTable dtZBTable = GetZbTables(groupBH);

                for (int j = 0; j < dtZBTable.Rows.Count; j++)
                {
                    string tableName = isXZHZ ? dtZBTable.Rows[j]["TableName"].ToString() + "_xzhz" : dtZBTable.Rows[j]["TableName"].ToString();

                    strSql = string.Format(formatSql, tableName);
                    list.Add(strSql);
                }
            }

            SqlHelper.DataBaseHelper.ExecuteTransaction(list);
        }

        /// <summary>
        /// 跟据组成段返回所需的相关DataTable（含全部序号）
        /// </summary>
        /// <param name="tableDBName">数据表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <returns></returns>
        public DataTable LoadDataTableAllData(string tableDBName, string dqdm, string lsjbdm, string dwdm)
        {
            StringBuilder sb = new StringBuilder();
            string tb = tableDBName.ToLower();
            // Handles z7/z14 and z8/z9/z10 the same way as LoadDataTable, except that the dwdm
            // condition is appended with and in every case.
            if (tb.StartsWith("z7") || tb.StartsWith("z14"))
            {
                if (dqdm == "00")
                {
                    sb.AppendFormat("select j.*,s.xxmc from {0} j join  schoolinfo s on j.dwdm=s.xxdm ", tableDBName);

                    LoadDatable_z7orz14DataBylsgxsm(tableDBName, dqdm, sb, lsjbdm);

                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        sb.AppendFormat(" and j.dwdm='{0}'", dwdm);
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
                sb.AppendFormat(" order by j.dwdm ");

            }
            else if (tb.StartsWith("z8") || tb.StartsWith("z9") || tb.StartsWith("z10"))
            {
                if (dqdm == "00")
                {
                    sb.AppendFormat("select j.*,r.dqmc as xxmc from {0} j join regioninfo r on j.dwdm=r.dqdm ", tableDBName);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        sb.AppendFormat(" where j.lsjbdm={0} ", lsjbdm);
                    }

                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        sb.AppendFormat(" and j.dwdm='{0}'", dwdm);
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
                sb.AppendFormat(" order by j.dqdm ");
            }
            else if (tb.StartsWith("z17"))
            {
                // z17 tables are padded to six rows. A work table temptable_xuhao holding xuhao 1
                // to 6 is dropped and recreated on each call, then left-joined to the region's own
                // rows, so absent row numbers return NULL data and lsjbdm is fixed at 3.
                sb.AppendFormat("DROP TABLE IF EXISTS temptable_xuhao;\r\nCREATE TABLE temptable_xuhao (xuhao smallint(6) DEFAULT NULL COMMENT '序号') ENGINE=InnoDB DEFAULT CHARSET=utf8;\r\nINSERT INTO temptable_xuhao VALUES (1),(2),(3),(4),(5),(6);\r\nSELECT t.*,3 as lsjbdm,z.* FROM temptable_xuhao t LEFT JOIN (SELECT * FROM {0} WHERE dqdm='{1}' and (dwdm is null or dwdm='')) z ON t.xuhao=z.xuhao;\r\n", tableDBName, dqdm);
            }
            else
            {
                // Other tables take their expected rows from glbflinfo (LSJBDM per table) joined
                // with glbzbinfo (xuhao per table) on the table name, which pairs every LSJBDM
                // with every xuhao. The region's own rows are then left-joined, so each pair
                // appears even when no data row exists.
                sb.AppendFormat(@"SELECT result.xuhao,result.lsjbdm,z.* FROM (SELECT xuhao,lsjbdm FROM (SELECT LSJBDM,TableName FROM glbflinfo WHERE TableName='{0}') gf LEFT JOIN (SELECT xuhao,biaomings FROM glbzbinfo WHERE biaomings='{0}') gz ON gf.TableName=gz.biaomings) result LEFT JOIN (SELECT * FROM {0} WHERE dqdm='{1}' and (dwdm is null or dwdm='')) z ON result.xuhao=z.xuhao AND result.lsjbdm=z.lsjbdm ORDER BY result.xuhao,result.lsjbdm;", tableDBName, dqdm);
            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sb.ToString());
        }
        #endregion
    }
}
