/*
 * Implements IDALZb for MySQL: it reads whole tables or dqdm-filtered rows, sums z columns over
 * child dqdm codes picked by code length, fetches listed columns under dqdm, xuhao or
 * caller-written conditions, truncates tables, runs statement batches in one transaction and keeps
 * a single number in appvar. Methods given a ConnectionBase run on its InnerConnection; the rest
 * use SqlHelper overloads that take no connection, and RunAsTransaction pops its own from
 * ConnectionManager. Table names, column lists and condition fragments are formatted into the SQL
 * text, while dqdm, lsjbdm, xuhao and similar values are bound as MySqlParameter. Many query
 * methods turn an empty result into null, so callers must check for null rather than for zero
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Text;
using log4net;
using Beldevo.Model;
using Beldevo.Model._2015;
using MySql.Data.MySqlClient;

namespace Beldevo.DataAccess.Zbinfor
{
    public class MySqlDALZb : IDALZb
    {
        #region 指针表

        /// <summary>
        /// Shared by the methods below that log an error before rethrowing.
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(MySqlDALZb));

        /// <summary>
        /// 取指针表
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable SelectDJB(string tablename, string dqdm,ConnectionBase conn)
        {
            // Runs select * on the named table with dqdm bound as a parameter, on the caller's
            // connection. An empty result becomes null, and any exception is logged and then
            // rethrown unchanged, so callers still see the failure.
            try
            {
                string safesql;
                safesql = string.Format("select * from {0} where dqdm=@dqdm", tablename);
                DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, safesql, new DbParameter[] { new MySqlParameter("@dqdm", dqdm) });
                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {

                log.Error("error", ex);
                throw;
            }
        }
        public DataTable SelectDJBWithOutDqdm(string tablename, ConnectionBase conn)
        {
            // Same as SelectDJB but with no where clause, so every row of the table comes back;
            // zero rows still becomes null.
            try
            {
                string safesql;
                safesql = string.Format("select * from {0} ", tablename);
                DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, safesql, null);
                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {

                log.Error("error", ex);
                throw;
            }

        }

        #endregion

        #region  求和汇总

        public DataTable SelectSumZB(string dqdm, string[] lsjbdms, int number, string tablename, ConnectionBase conn)
        {
            // The trimmed length of dqdm picks the summing mode: 9 or 6 characters gives 2, 4
            // gives 1, 2 gives 0, "00" gives -1, and any other length keeps 3, which returns null
            // below. For example "3301" has length 4, so sumstyle is 1.
            int dqdmlen = dqdm.Trim().Length;

            int sumstyle = 3;
            if (dqdmlen == 9 || dqdmlen == 6)
            {
                sumstyle = 2;
            }
            else if (dqdmlen == 4)
            {
                sumstyle = 1;
            }
            else if (dqdmlen == 2)
            {
                if (dqdm == "00")
                {
                    sumstyle = -1;
                }
                else
                {
                    sumstyle = 0;
                }
            }

            if (sumstyle == 3)
            {
                //dqdm等于取数据的顺序号，如temp0071
                return null;
            }

            // The select list carries @dqdm itself as the dqdm column, so every summed row is
            // labelled with the requested code rather than with the child codes it was built from.
            StringBuilder SQLResult;
            SQLResult = new StringBuilder();
            SQLResult.Append("select xuhao,@dqdm as dqdm, lsjbdm ");  //地区代码修改为超链接地区

            String MidResult = String.Empty;
            // Column names are zero-padded below 10: number = 12 yields sum(z01) as z01 through
            // sum(z09) as z09, then sum(z10), sum(z11) and sum(z12). With number 0 only xuhao,
            // dqdm and lsjbdm are selected.
            for (int i = 1; i <= number; i++)
            {
                if (i < 10)
                {
                    SQLResult.AppendFormat(",sum(z0{0}) as z0{0}", i);
                }
                else
                {
                    SQLResult.AppendFormat(",sum(z{0}) as z{0}", i);
                }
            }

            //z5特殊处理高级职称
            if (tablename.ToLower().StartsWith("z5"))
            {
                // Tables whose lowercase name starts with "z5" also get zf1 and zf2 summed, after
                // the numbered z columns.
                for (int i = 1; i <= 2; i++)
                {
                    MidResult = "sum(zf" + i + ") as " + "zf" + i;
                    SQLResult.Append(", " + MidResult);
                }
            }

            // @dqdm is always bound because the select list uses it, even in mode -1, whose where
            // clause does not.
            List<DbParameter> parameters = new List<DbParameter>();
            parameters.Add(new MySqlParameter("@dqdm", dqdm));
            StringBuilder lscond = new StringBuilder();
            // Each lsjbdm code gets its own numbered parameter. With codes A and B the text grows
            // to " (  lsjbdm=@lsjbdm0 or lsjbdm=@lsjbdm1 or"; cutting two characters removes the
            // final "or", and " ) " closes the group. A null or empty array becomes " 1=1 ", so
            // lsjbdm is not filtered.
            if (lsjbdms != null && lsjbdms.Length > 0)
            {
                lscond.Append(" ( ");
                int lsIndex = 0;
                foreach (var item in lsjbdms)
                {
                    string paramName = "@lsjbdm" + lsIndex++;
                    lscond.AppendFormat(" lsjbdm={0} or", paramName);
                    parameters.Add(new MySqlParameter(paramName, item));
                }
                lscond.Length -= 2;
                lscond.Append(" ) ");
            }
            else
            {
                lscond.Append(" 1=1 ");
            }

            {

                // Mode -1 adds up every two-character code except "00" itself.
                if (sumstyle == -1)
                {
                    //表示是全国数据，将下级省求和得到全国数据
                    SQLResult.AppendFormat(" from {0}.{1} WHERE {2} and LENGTH(dqdm)=2 and dqdm<>'00'",
                                           SqlHelper.DBDataName, tablename, lscond.ToString());
                }
                else if (sumstyle == 2)
                {
                    // Mode 2 matches every row whose dqdm begins with the full given code; for a
                    // 6-character code "330102" that is the code itself and any longer code with
                    // that prefix.
                    SQLResult.AppendFormat(" from {0}.{1} WHERE {4} and SUBSTR(dqdm,1,{2})=@dqdm", SqlHelper.DBDataName, tablename, dqdmlen, dqdm, lscond.ToString());
                }
                else if (sumstyle == 1)
                {
                    // Mode 1 takes rows under the 4-character prefix that have a 6-character code,
                    // or a 9-character code whose characters 5 to 9 are "00000".
                    SQLResult.AppendFormat(" from {0}.{1} WHERE {4} and SUBSTR(dqdm,1,{2})=@dqdm and (LENGTH(dqdm)=6 or (LENGTH(dqdm)=9 and SUBSTR(dqdm,5,5)='00000'))", SqlHelper.DBDataName, tablename, dqdmlen, dqdm, lscond.ToString());
                }
                else if (sumstyle == 0)
                {
                    // Only dqdm values 11, 12, 31 and 50 set hasmonitor; String.Compare with
                    // ignoreCase true makes the match case-insensitive.
                    bool hasmonitor = false;
                    if (String.Compare(dqdm, "11", true) == 0 ||
                        String.Compare(dqdm, "12", true) == 0 ||
                        String.Compare(dqdm, "31", true) == 0 ||
                        String.Compare(dqdm, "50", true) == 0)
                    {
                        hasmonitor = true;
                    }

                    if (hasmonitor)
                    {
                        //下一级区域有区监及区级的数据，求县时，这些数据不应该统计进来
                        SQLResult.AppendFormat(" from {0}.{1} WHERE {4} and SUBSTR(dqdm,1,{2})=@dqdm and (LENGTH(dqdm)=6 or (LENGTH(dqdm)=9 and SUBSTR(dqdm,5,5)='00000'))", SqlHelper.DBDataName, tablename, dqdmlen, dqdm, lscond.ToString());
                    }
                    else
                    {
                        // Other two-character codes sum rows under the prefix with a 4-character
                        // code, or a 9-character code whose characters 3 to 9 are "0000000".
                        SQLResult.AppendFormat(" from {0}.{1} WHERE {4} and SUBSTR(dqdm,1,{2})=@dqdm and (LENGTH(dqdm)=4 or (LENGTH(dqdm)=9 and SUBSTR(dqdm,3,7)='0000000'))", SqlHelper.DBDataName, tablename, dqdmlen, dqdm, lscond.ToString());
                    }
                }
            }


            // Grouping by lsjbdm and xuhao gives one summed row per pair; zero matching rows
            // becomes null.
            SQLResult.Append(" GROUP BY lsjbdm, xuhao");
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, SQLResult.ToString(), parameters.ToArray());
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            return dt;
        }

        public double SelectJ5(string dqdm, string var, ConnectionBase conn)
        {
            // Reads one column, named by var and written straight into the SQL, from the j5 table
            // for the given dqdm. A null or DBNull scalar gives 0, so a missing row and a zero
            // value look the same to the caller.
            string safesql = string.Empty;
            safesql = string.Format("select {0} from {1}.j5 where dqdm=@dqdm", var, SqlHelper.DBDataName);
            object value = SqlHelper.DataBaseHelper.ExecuteScalar(conn.InnerConnection, CommandType.Text, safesql, new DbParameter[] { new MySqlParameter("@dqdm", dqdm) });
            if (value != null && (value != DBNull.Value))
            {
                return Convert.ToDouble(value);
            }

            return 0;
        }

        public double SelectJB(string dqdm, string var, string lsgxdm, ConnectionBase conn)
        {
            // Like SelectJ5 but on the jb table, also matching its reserved column against lsgxdm;
            // a null or DBNull scalar gives 0.
            string safesql = string.Empty;
            safesql = string.Format("select {0} from {1}.jb where dqdm=@dqdm and reserved=@lsgxdm", var, SqlHelper.DBDataName);
            object value = SqlHelper.DataBaseHelper.ExecuteScalar(conn.InnerConnection, CommandType.Text, safesql, new DbParameter[] { new MySqlParameter("@dqdm", dqdm), new MySqlParameter("@lsgxdm", lsgxdm) });
            if (value != null && (value != DBNull.Value))
            {
                return Convert.ToDouble(value);
            }

            return 0;
        }

        #endregion

        #region 插入法人信息

        /// <summary>
        /// 执行事物
        /// </summary>
        /// <param name="lstSqls"></param>
        /// <returns></returns>
        public bool RunAsTransaction(List<string> lstSqls)
        {
            // Takes a connection from ConnectionManager and opens it only if it is not open; the
            // using blocks dispose the transaction and the connection on every exit path.
            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();

                using (DbTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Statements run in list order inside one transaction, and Commit comes
                        // only after all of them succeed, so the method returns true only when
                        // every statement ran without error.
                        for (int i = 0; i < lstSqls.Count; i++)
                        {
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, lstSqls[i], null);
                        }
                        trans.Commit();
                        return true;
                    }
                    catch (Exception)
                    {
                        // Any exception from a statement or the commit rolls the batch back and
                        // gives false; the exception is not logged or rethrown, so false is the
                        // caller's only sign of failure.
                        trans.Rollback();
                        trans.Dispose();
                        conn.Close();
                        return false;
                    }
                }
            }
        }

        #endregion

        #region 得到三级地区的某些固定值

        /// <summary>
        /// 取相应数据区域的数据及所有下级行政区划的合计数(有地区代码)
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="lsgxdm"></param>
        /// <param name="tablename"></param>
        /// <param name="var"></param>
        /// <returns></returns>
        public DataTable SelectData_nodj(string dqdm, string tablename, List<string> var, ConnectionBase conn, string lsgxdm = null)
        {

            // The var names are joined with ", " into the select list, so ["a", "b"] gives "a, b";
            // these are column names, not parameters.
            string safesql = string.Empty;
            string strclum = string.Empty;
            for (int i = 0; i < var.Count; i++)
            {

                strclum += var[i];
                if (i != var.Count - 1)
                    strclum += ", ";
            }
            // For "00" there is no dqdm filter and all rows of the table come back ordered by
            // dqdm; any other code matches dqdm exactly.
            if (dqdm == "00")
            {
                safesql = string.Format("select dqdm, {0} from {1}.{2} order by dqdm", strclum, SqlHelper.DBDataName, tablename);
                // A non-null lsgxdm adds a prefix match through LIKE CONCAT(@lsgxdm, '%'). Both
                // parameters are always bound, and a null lsgxdm is simply not referenced by the
                // text.
                if (lsgxdm != null)
                {
                    safesql = string.Format("select dqdm, {0} from {1}.{2} where lsgxdm like CONCAT(@lsgxdm, '%') order by dqdm", strclum, SqlHelper.DBDataName, tablename);
                }
            }
            else
            {
                safesql = string.Format("select dqdm, {0} from {1}.{2} where dqdm=@dqdm order by dqdm", strclum, SqlHelper.DBDataName, tablename);
                if (lsgxdm != null)
                {
                    safesql = string.Format("select dqdm, {0} from {1}.{2} where dqdm=@dqdm and lsgxdm like CONCAT(@lsgxdm, '%') order by dqdm", strclum, SqlHelper.DBDataName, tablename);
                }
            }

            // Zero rows become null.
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, safesql, new DbParameter[] { new MySqlParameter("@dqdm", dqdm), new MySqlParameter("@lsgxdm", lsgxdm) });
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            return dt;
        }

        /// <summary>
        /// 取相应数据区域的数据及所有下级行政区划的合计数(有地区代码,按单位代码排序)
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="xxlbdm"></param>
        /// <param name="lsgxdm"></param>
        /// <param name="tablename"></param>
        /// <param name="var"></param>
        /// <returns></returns>
        public DataTable SelectData_bydwdm(string dqdm, string xxlbdm, string lsgxdm, string tablename, List<string> var, ConnectionBase conn)
        {

            // Here lsgxdm and xxlbdm are SQL condition fragments appended as written, not bound
            // values; an empty or null fragment is left out.
            string safesql = string.Empty;
            string strclum = string.Empty;
            for (int i = 0; i < var.Count; i++)
            {

                strclum += var[i];
                if (i != var.Count - 1)
                    strclum += ", ";
            }
            // For "00" the first fragment present opens the where clause and a following one joins
            // with and; for any other code both join the dqdm=@dqdm condition with and.
            if (dqdm == "00")
            {
                safesql = string.Format("select dqdm,dwdm, {0} from {1}.{2} ", strclum, SqlHelper.DBDataName, tablename);
                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    safesql += string.Format(" where {0}", lsgxdm);

                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        safesql += string.Format(" and  {0}", xxlbdm);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        safesql += string.Format(" where  {0}", xxlbdm);
                    }
                }
            }
            else
            {
                safesql = string.Format("select dqdm,dwdm, {0} from {1}.{2} where dqdm=@dqdm ", strclum, SqlHelper.DBDataName, tablename);
                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    safesql += string.Format(" and {0}", lsgxdm);

                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        safesql += string.Format(" and  {0}", xxlbdm);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        safesql += string.Format(" and  {0}", xxlbdm);
                    }
                }
            }

            // Rows always end ordered by dqdm, and zero rows becomes null; only @dqdm is bound.
            safesql += string.Format("  order by dqdm", lsgxdm);

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, safesql, new DbParameter[] { new MySqlParameter("@dqdm", dqdm) });
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            return dt;
        }


        public DataTable SelectZ14Data_bydwdm(string dqdm, string xxlbdm, string lsgxdm,string lsgxdmlike1, string tablename, List<string> var, ConnectionBase conn)
        {

            // Same as SelectData_bydwdm with one extra fragment, lsgxdmlike1, wrapped in
            // parentheses so any or inside it stays grouped.
            string safesql = string.Empty;
            string strclum = string.Empty;
            for (int i = 0; i < var.Count; i++)
            {

                strclum += var[i];
                if (i != var.Count - 1)
                    strclum += ", ";
            }
            if (dqdm == "00")
            {
                safesql = string.Format("select dqdm,dwdm, {0} from {1}.{2} ", strclum, SqlHelper.DBDataName, tablename);
                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    safesql += string.Format(" where {0}", lsgxdm);
                    // lsgxdmlike1 is only added inside the lsgxdm branch; when lsgxdm is null or
                    // empty it is ignored, here and in the else branch below.
                    if (!string.IsNullOrEmpty(lsgxdmlike1))
                    {
                        safesql += string.Format(" and  ({0})", lsgxdmlike1);
                    }
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        safesql += string.Format(" and  {0}", xxlbdm);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        safesql += string.Format(" where  {0}", xxlbdm);
                    }
                }
            }
            else
            {
                safesql = string.Format("select dqdm,dwdm, {0} from {1}.{2} where dqdm=@dqdm ", strclum, SqlHelper.DBDataName, tablename);
                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    safesql += string.Format(" and {0}", lsgxdm);
                    if (!string.IsNullOrEmpty(lsgxdmlike1))
                    {
                        safesql += string.Format(" and  ({0})", lsgxdmlike1);
                    }
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        safesql += string.Format(" and  {0}", xxlbdm);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        safesql += string.Format(" and  {0}", xxlbdm);
                    }
                }
            }

            safesql += string.Format("  order by dqdm", lsgxdm);

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, safesql, new DbParameter[] { new MySqlParameter("@dqdm", dqdm) });
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            return dt;
        }


        /// <summary>
        /// 取相应数据区域的数据及下级各区域的统一序号的数据(注：不包括所有下级行政区划的合计数)
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="tablename"></param>
        /// <param name="xuhao">键的属性序号集合，如键仅为一个xuhao=74时，格式为: list.Add(74); 如果为集合，格式为:list.Add(3);list.Add(5); 则表示主健属性号为3和5</param>
        /// <param name="var">要更新的属性名集合</param>
        /// <returns></returns>
        public DataTable SelectDataByxuhao_nodj(string dqdm, string tablename, List<string> xuhao, List<String> var, int casenum, ConnectionBase conn, string lsgxdmlike2 = null)
        {

            // var becomes a comma-joined column list, as in SelectData_nodj.
            string safesql = string.Empty;
            string strclum = string.Empty;
            for (int i = 0; i < var.Count; i++)
            {

                strclum += var[i];
                if (i != var.Count - 1)
                    strclum += ", ";
            }

            List<DbParameter> parameters = new List<DbParameter>();
            parameters.Add(new MySqlParameter("@dqdm", dqdm));
            // Each xuhao value gets a numbered parameter and the tests are joined with or inside
            // parentheses: ["3", "5"] gives " (xuhao=@xuhao0 or xuhao=@xuhao1 ) ".
            string str = " (";
            for (int i = 0; i < xuhao.Count; i++)
            {
                str += string.Format("xuhao=@xuhao{0} ", i);
                parameters.Add(new MySqlParameter("@xuhao" + i, xuhao[i]));
                if (i != xuhao.Count - 1)
                    str += "or ";
            }
            str += ") ";

            // Only the empty string takes this branch; a null dqdm goes to the dqdm=@dqdm query
            // below.
            if (dqdm == string.Empty)
            {
                // With casenum 0 the query takes rows whose dqdm has "0000000" from character 3
                // on, ignoring the bound @dqdm; lsgxdmlike2, when given, is appended as an extra
                // and condition.
                if (casenum == 0) //填报 如果登录的环境是市级及以下,不需要在根数据库里加数据
                {
                    if (string.IsNullOrEmpty(lsgxdmlike2))
                    {
                        safesql = string.Format("select xuhao,dqdm, {0} from {1}.{2} where SUBSTR(dqdm,3,7)='0000000' and {4} order by dqdm,xuhao", strclum, SqlHelper.DBDataName, tablename, dqdm, str);
                    }
                    else
                    {
                        safesql = string.Format("select xuhao,dqdm, {0} from {1}.{2} where SUBSTR(dqdm,3,7)='0000000' and {4} and {5} order by dqdm,xuhao", strclum, SqlHelper.DBDataName, tablename, dqdm, str, lsgxdmlike2);
                    }

                }
                else //保存不需要
                {
                    // Any other casenum leaves the SQL empty, so no query runs and the method
                    // returns null.
                    safesql = string.Empty;
                }
            }
            else
            {

                // A non-empty dqdm matches exactly; results are ordered by dqdm and then xuhao.
                if (string.IsNullOrEmpty(lsgxdmlike2))
                {
                    safesql = string.Format("select xuhao,dqdm, {0} from {1}.{2} where dqdm=@dqdm and {4} order by dqdm,xuhao", strclum, SqlHelper.DBDataName, tablename, dqdm, str);
                }
                else
                {
                    safesql = string.Format("select xuhao,dqdm, {0} from {1}.{2} where dqdm=@dqdm and {4} and {5} order by dqdm,xuhao", strclum, SqlHelper.DBDataName, tablename, dqdm, str, lsgxdmlike2);
                }
            }

            DataTable resdt = null;

            // A query that ran and returned zero rows also yields null, so callers cannot tell it
            // from the skipped case.
            if (!string.IsNullOrEmpty(safesql))
            {
                resdt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, safesql, parameters.ToArray());
                if (resdt == null || resdt.Rows.Count == 0)
                {
                    return null;
                }
            }

            return resdt;
        }
        #endregion


        #region 清空ZBFlInfo表

        /// <summary>
        /// 得到用于清空的表
        /// </summary>
        /// <returns></returns>
        public DataTable SelectDelete()
        {
            // Lists each distinct ZBBH with its TableName from zbflinfo_detail in the main schema,
            // using SqlHelper's own connection; an empty list becomes null.
            string safesql;
            safesql = string.Format("SELECT DISTINCT(ZBBH),TableName FROM {0}.`zbflinfo_detail`", SqlHelper.DBMainName);
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, safesql, null);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            return dt;

        }

        /// <summary>
        /// 清空表ZBFLInfo
        /// </summary>
        /// <param name="TableName"></param>
        public void DeleteData(string TableName)
        {
            // Truncates the named table in the data schema; TableName is formatted straight into
            // the statement.
            string safesql;
            safesql = string.Format("TRUNCATE  TABLE {0}.{1}", SqlHelper.DBDataName, TableName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, safesql, null);
        }

        #endregion


        #region 通过输入的sql语句查询

        public DataTable selectdatarunsql(string sql)
        {

            // Runs the caller's SQL text unchanged with no parameters; zero rows becomes null.
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            return dt;
        }
        #endregion


        #region  指标信息表

        /// <summary>
        /// 取所有指标
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelZBInfo> Select()
        {
            // Each row of the distinct ZBBH, TableName, biaoti1 query is passed to the ModelZBInfo
            // reader constructor; the reader is closed by the using block once all rows are read.
            ObservableCollection<ModelZBInfo> modelrq = new ObservableCollection<ModelZBInfo>();
            string safeSql = "SELECT DISTINCT(ZBBH),TableName,biaoti1 FROM " + SqlHelper.DBMainName + ".`zbflinfo_detail`";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, safeSql, null))
            {
                while (dr.Read())
                {
                    modelrq.Add(new ModelZBInfo(dr));
                }
            }
            return modelrq;
        }

        /// <summary>
        /// 按指标表和lsjbdm取指标名称
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="Lsjbdm"></param>
        /// <returns></returns>
        public string Selectbiaoti2(string TableName, string Lsjbdm)
        {
            // A null, empty or whitespace TableName returns null without a query; the Lsjbdm
            // filter is added only when Lsjbdm has text.
            string safeSql = "select biaoti2 from " + SqlHelper.DBMainName + ".`zbflinfo_detail`";
            if (TableName != null && TableName != string.Empty && TableName.Trim().Length != 0)
            {
                safeSql += " where TableName=@TableName";
            }
            else
            {
                return null;
            }
            if (Lsjbdm != null && Lsjbdm != string.Empty && Lsjbdm.Trim().Length != 0)
            {
                safeSql += " and Lsjbdm=@Lsjbdm";
            }

            // Both parameters are bound even when the text does not use @Lsjbdm. Only exactly one
            // match yields biaoti2; zero rows or several rows both give null.
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, safeSql, new DbParameter[] { new MySqlParameter("@TableName", TableName), new MySqlParameter("@Lsjbdm", Lsjbdm) });
            if (dt == null || dt.Rows.Count != 1)
            {
                return null;
            }
            return dt.Rows[0]["biaoti2"].ToString();
        }

        /// <summary>
        /// 根据区域代码,获得层级编码
        /// </summary>
        /// <param name="DQDM">区域代码</param>
        /// <returns>层级编码</returns>
        public int GetLevelNum(string DQDM)
        {
            // -2 stands for a blank code and for a code not found in regioninfo, and "00" gives -1
            // without a query.
            if (DQDM == null || DQDM == string.Empty || DQDM.Trim().Length == 0)
            {
                return -2;
            }
            if (DQDM == "00")
            {
                return -1;
            }
            int result = -2;
            string safesql = string.Format("select levelNum from {0}.regioninfo where DQDM=@DQDM", SqlHelper.DBDataName);

            DataTable t = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, safesql, new DbParameter[] { new MySqlParameter("@DQDM", DQDM) });
            if (t != null && t.Rows.Count > 0)
            {
                // Only the first matching row is read; int.Parse throws if levelNum does not hold
                // an integer.
                result = int.Parse(t.Rows[0]["levelNum"].ToString());
            }
            return result;
        }

        /// <summary>
        ///  查询一条记录,判断数据库是否为空
        /// </summary>
        /// <param name="DBName">数据库表名</param>
        /// <returns>判断数据库是否为空</returns>
        public DataTable SelectOne(string DBName, string dqdm)
        {
            // Fetches at most one xuhao for dqdm via limit 0, 1. Unlike most methods here, the
            // table is returned as SqlHelper gives it, so an empty table is not turned into null.
            DataTable values = null;
            string safeSql = string.Format("select xuhao from {0}.{1} where dqdm=@dqdm limit 0, 1", SqlHelper.DBDataName, DBName);
            values = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, safeSql, new DbParameter[] { new MySqlParameter("@dqdm", dqdm) });
            return values;
        }
        #endregion

        #region  判断数据库是否含有分析表

        public Boolean JUDGE()
        {
            DataTable values = null;

            // SHOW TABLES runs against the connection's current database, and in the LIKE pattern
            // each underscore matches any single character; any returned row means true.
            string safeSql = string.Format(@"SHOW TABLES LIKE 'z1_fxb'");
            values = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, safeSql, null);
            if (values == null || values.Rows.Count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion

        #region 清空分析表
        /// <summary>
        /// 得到所有时间在3年及以下的分析表
        /// </summary>
        /// <returns></returns>
        public DataTable GetALLFXBTableForTime()
        {
            // Lists distinct table names in the data schema that start with "z", match '%_fxb' and
            // do not match '%_2015', where each underscore is a single-character wildcard. The
            // table comes back as SqlHelper returns it, possibly empty.
            DataTable values = null;
            string safeSql = string.Format("SELECT DISTINCT(TABLE_NAME)  FROM INFORMATION_SCHEMA.`TABLES` WHERE TABLE_SCHEMA = '{0}' AND SUBSTR(TABLE_NAME,1,1)='z' AND TABLE_NAME LIKE '%_fxb' AND TABLE_NAME NOT LIKE '%_2015'", SqlHelper.DBDataName);
            values = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, safeSql, null);
            return values;
        }



        /// <summary>
        /// 查询大数市表
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelZBInfo> SelectDBSC()
        {
            // Reads ZBBH, TableName and biaoti1 from zbflinfo, not zbflinfo_detail, without
            // DISTINCT, so repeated rows stay repeated.
            ObservableCollection<ModelZBInfo> modelrq = new ObservableCollection<ModelZBInfo>();
            string safeSql = "SELECT ZBBH,TableName,biaoti1 FROM " + SqlHelper.DBMainName + ".zbflinfo";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, safeSql, null))
            {
                while (dr.Read())
                {
                    modelrq.Add(new ModelZBInfo(dr));
                }
            }
            return modelrq;

        }
        /// <summary>
        /// 查询所有表的表名+中文
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelZBInfo> SelectAll()
        {
            // Reads every column of every zbflinfo_detail row into ModelZBInfo objects.
            ObservableCollection<ModelZBInfo> modelrq = new ObservableCollection<ModelZBInfo>();
            string safeSql = "SELECT * FROM " + SqlHelper.DBMainName + ".`zbflinfo_detail`";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, safeSql, null))
            {
                while (dr.Read())
                {
                    modelrq.Add(new ModelZBInfo(dr));
                }
            }
            return modelrq;
        }
        /// <summary>
        /// 导出xml的时候  得到zfbinfo所有表的信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetTableZBInfo()
        {
            // Same query as Select, returned as a DataTable; an empty result stays an empty table
            // instead of null.
            string safeSql = "SELECT DISTINCT(ZBBH),TableName,biaoti1 FROM " + SqlHelper.DBMainName + ".`zbflinfo_detail`";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, safeSql, null);
        }
        /// <summary>
        /// 清空一定时间内的分析表的数据
        /// </summary>
        /// <returns></returns>
        public Boolean TruncatezfxbTables()
        {
            // Builds one TRUNCATE per table name from GetALLFXBTableForTime, with the name left
            // unqualified so it resolves against the connection's current database, and hands the
            // list to SqlHelper's ExecuteTransaction, whose result is returned.
            DataTable dt = GetALLFXBTableForTime();
            List<string> lstsqls = new List<string>();
            string safeSql = "TRUNCATE  TABLE {0}";
            string safeSql1 = string.Empty;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                safeSql1 = string.Format(safeSql, dt.Rows[i]["TABLE_NAME"].ToString());
                lstsqls.Add(safeSql1);
            }
            return SqlHelper.DataBaseHelper.ExecuteTransaction(lstsqls, null);

        }
        #endregion


        #region  作废数据兼容处理机

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="tableDBName">数据表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="lsjbdm">历史级别代码</param>
        /// <returns></returns>
        public DataTable LoadDataTable(string tableDBName, string dqdm, string lsjbdm)
        {
            StringBuilder safeSql = new StringBuilder();
            // The lowercased name is used only for the prefix checks; the SQL keeps tableDBName as
            // given.
            string tablename = tableDBName.ToLower();
            // Names starting with z7 or z14 join schoolinfo on xxdm to add xxmc and are ordered by
            // xxdm. For "00" no dqdm filter applies; any other code matches as a prefix through
            // LIKE CONCAT(@dqdm, '%').
            if (tablename.StartsWith("z7") ||
                          tablename.StartsWith("z14")) //小学数据兼容
            {
                if (dqdm == "00")
                {
                    safeSql.AppendFormat("select j.*,s.xxmc from {0} j join schoolinfo s on j.xxdm=s.xxdm ", tableDBName);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        safeSql.Append(" where j.lsjbdm=@lsjbdm ");
                    }
                }
                else
                {
                    //只显示不同年份间相同的学校数据，不显示新增和减少的数据
                    safeSql.AppendFormat("select j.*,s.xxmc from {0} j join schoolinfo s on j.xxdm=s.xxdm ", tableDBName);
                    safeSql.Append(" WHERE j.dqdm like CONCAT(@dqdm, '%') ");
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        safeSql.Append(" and j.lsjbdm=@lsjbdm");
                    }
                }

                safeSql.AppendFormat(" order by j.xxdm ");
            }
            else if (tablename.StartsWith("z8") ||
                           tablename.StartsWith("z9") ||
                           tablename.StartsWith("z10"))
            {
                // Names starting with z8, z9 or z10 take xxmc from regioninfo.dqmc joined on xxdm
                // = dqdm and are ordered by dqdm, with the same "00" and prefix rules as above.
                if (dqdm == "00")
                {
                    safeSql.AppendFormat("select j.*,r.dqmc as xxmc from {0} j join regioninfo r on j.xxdm=r.dqdm ", tableDBName);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        safeSql.Append(" where j.lsjbdm=@lsjbdm ");
                    }
                }
                else
                {
                    //只显示不同年份间相同的学校数据，不显示新增和减少的数据
                    safeSql.AppendFormat("select j.*,r.dqmc as xxmc from {0} j join regioninfo r on j.xxdm=r.dqdm ", tableDBName);
                    safeSql.Append(" WHERE j.dqdm like CONCAT(@dqdm, '%') ");
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        safeSql.Append(" and j.lsjbdm=@lsjbdm");
                    }
                }
                safeSql.AppendFormat(" order by j.dqdm ");
            }
            else
            {
                // All other tables match dqdm exactly. In every branch lsjbdm filters only when it
                // has non-blank text, and both parameters are always bound.
                safeSql.AppendFormat("select * from {0} ", tableDBName);
                safeSql.Append(" WHERE dqdm=@dqdm");
                if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                {
                    safeSql.Append(" and lsjbdm=@lsjbdm");
                }
            }
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, safeSql.ToString(), new DbParameter[] { new MySqlParameter("@dqdm", dqdm), new MySqlParameter("@lsjbdm", lsjbdm) });
        }
        #endregion


        #region  教育部 录入的数据

        /// <summary>
        /// 保存教育部录入的第33个录入数据
        /// </summary>
        /// <param name="value"></param>
        public void SaveJiaoYuBuLuRuShuJu(double value)
        {
            // Counts appvar rows keyed 'z00' to choose between insert and update, so at most one
            // such row is added by this method.
            string safesql = "select count(*) from appvar where KeyName='z00' ";

            int res = SqlHelper.DataBaseHelper.ExecuteScalar<int>(safesql);
            string safeSql = string.Empty;
            if (res == 0)
            {
                // The double is formatted into the SQL text as a string using the current
                // culture's number format, not bound as a parameter.
                safeSql = string.Format("insert into appvar(KeyName,Value) VALUES( 'z00', '{0}') ", value);
            }
            else
            {
                safeSql = string.Format("update appvar set Value='{0}' where KeyName='z00' ", value);
            }
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, safeSql, null);
        }

        /// <summary>
        /// 读取已保存的第33个数字
        /// </summary>
        /// <returns></returns>
        public double GetZ1JiaoYuBuLuRuShuJu()
        {
            string safeSql = "select value from appvar where keyname='z00' ";

            object value = SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, safeSql, null);
            if (value != null && (value != DBNull.Value))
            {
                return Convert.ToDouble(value);
            }

            return 0;
        }
        #endregion
    }
}
