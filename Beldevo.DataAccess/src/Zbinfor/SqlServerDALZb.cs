/*
 * Queries and maintains indicator (指标) data through SqlHelper.DataBaseHelper. It reads metadata
 * tables in the SqlHelper.DBMainName database and data tables in SqlHelper.DBDataName, mostly
 * addressed as database..table. Most DataTable queries turn a null or empty result into null, so
 * callers test for null rather than for zero rows. Methods that take a ConnectionBase run on
 * conn.InnerConnection, so a caller can reuse one connection across calls; the others go through
 * the helper's own connection. Column lists and lsgxdm or xxlbdm fragments are pasted into the SQL
 * as written, while LoadDataTable and the appvar methods pass values as parameters.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using Beldevo.Model._2015;
using System.Data.Common;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Win32;
using Beldevo.Common;
using log4net;
using Ninject;


namespace Beldevo.DataAccess.Zbinfor
{
    public class SqlServerDALZb : IDALZb
    {
        /// <summary>
        /// log4net
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(SqlServerDALZb));

        /// <summary>
        /// 查询定级表
        /// </summary>
        /// <param name="tablename">表名</param>
        /// <param name="dqdm">dqdm</param>
        public DataTable SelectDJB(string tablename, string dqdm, ConnectionBase conn)
        {
            try
            {
                // tablename is used exactly as given, with no database prefix added, and the dqdm
                // argument is compared with the dwdm column, not with dqdm.
                string sql = string.Format(@"select * from {0} where dwdm='{1}'", tablename, dqdm);
                DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sql, null);
                // No matching rows is reported as null, the same as a null result from the helper.
                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                // The failure is logged and then rethrown unchanged, so callers still see the
                // original exception.
                log.Error("error", ex);
                throw;
            }
        }

        /// <summary>
        /// 执行事务
        /// </summary>
        public bool RunAsTransaction(List<string> lstSqls)
        {
            // Takes a connection from ConnectionManager, opens it only when it is not already
            // open, and disposes it when the method ends.
            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }

                // All statements share this one transaction, so either every statement in lstSqls
                // takes effect or, after the first failure, none do.
                using (DbTransaction transaction = conn.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < lstSqls.Count; i++)
                        {
                            // Statements run in list order, so a later statement sees the effect
                            // of an earlier one.
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(transaction, CommandType.Text, lstSqls[i], null);
                        }

                        // Commit happens only after the whole list has run; an empty list commits
                        // nothing and still returns true.
                        transaction.Commit();
                        return true;                        
                    }
                    catch (Exception)
                    {
                        // Any exception rolls back the work done so far and becomes a false
                        // result; the exception itself is neither logged nor rethrown.
                        transaction.Rollback();
                        transaction.Dispose();
                        conn.Close();
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// 查询未定级数据
        /// </summary>
        /// <param name="dqdm">dqdm</param>
        public DataTable SelectData_nodj(string dqdm, String tablename, List<string> var, ConnectionBase conn, string lsgxdm = null)
        {
            //定义变量
            string sql = string.Empty;
            string str = string.Empty;
            // Joins the requested column names with ", "; for example [a, b, c] gives "a, b, c",
            // which follows dqdm in the select list.
            for (int i = 0; i < var.Count; i++)
            {
                str += var[i];
                if (i != var.Count - 1)
                {
                    str += ", ";
                }
            }

            // "00" reads every dqdm in the table; any other code must match dqdm exactly.
            if (dqdm == "00")
            {
                sql = string.Format(@"select dqdm, {0} from {1}..{2} order by dqdm", str, SqlHelper.DBDataName, tablename);
                if (lsgxdm != null)
                {
                    // lsgxdm acts as a prefix: with lsgxdm 12, rows whose lsgxdm is 12, 123 or
                    // 1201 are all kept.
                    sql = string.Format(@"select dqdm, {0} from {1}..{2} where lsgxdm like '{3}%' order by dqdm", str, SqlHelper.DBDataName, tablename, lsgxdm);
                }
            }
            else
            {
                sql = string.Format(@"select dqdm, {0} from {1}..{2} where dqdm='{3}' order by dqdm", str, SqlHelper.DBDataName, tablename, dqdm);
                if (lsgxdm != null)
                {
                    sql = string.Format(@"select dqdm, {0} from {1}..{2} where dqdm='{3}' and lsgxdm like '{4}%' order by dqdm", str, SqlHelper.DBDataName, tablename, dqdm, lsgxdm);
                }
            }

            DataTable dt = null;
            dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection , CommandType.Text, sql, null);
            // null is returned both when the helper gives no table and when no row matched.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            return dt;
        }

        /// <summary>
        /// 查询指标编码和指标框对应关系
        /// </summary>
        public DataTable SelectDelete()
        {
            // DISTINCT applies to the whole pair (ZBBH, TableName), so one code listed under two
            // tables yields two rows.
            string sql = string.Format(@"SELECT DISTINCT(ZBBH),TableName FROM {0}..zbflinfo_detail",SqlHelper.DBMainName);
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            return dt;
        }

        /// <summary>
        /// 清空表
        /// </summary>
        public void DeleteData(string TableName)
        {
            // TRUNCATE removes every row of the named table in the data database in one statement.
            string sql = string.Format("TRUNCATE  TABLE {0}..{1}", SqlHelper.DBDataName, TableName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
        }
        /// <summary>
        /// 合并数据
        /// </summary>
        public DataTable selectdatarunsql(string sql)
        {
            // sql runs exactly as passed in; the method adds only the null-on-empty rule.
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            return dt;
        }

        /// <summary>
        /// 获取所有指标信息
        /// </summary>
        /// <returns>指标集合</returns>
        public ObservableCollection<ModelZBInfo> Select()
        {
            ObservableCollection<ModelZBInfo> lst = new ObservableCollection<ModelZBInfo>();
            // Reads the same distinct (ZBBH, TableName, biaoti1) rows as GetTableZBInfo, but turns
            // each row into a ModelZBInfo.
            string sql = @"SELECT DISTINCT(ZBBH),TableName,biaoti1 FROM " + SqlHelper.DBMainName +"..zbflinfo_detail";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (dr.Read())
                {
                    lst.Add(new ModelZBInfo(dr));
                }
            }
            return lst;
        }
        /// <summary>
        /// 获取指标的标题2
        /// </summary>
        /// <returns>标题2</returns>
        public string Selectbiaoti2(string TableName, string Lsjbdm)
        {
            string sql = @"select biaoti2 from " + SqlHelper.DBMainName + "..zbflinfo_detail";
            // A null, empty or whitespace-only TableName returns null before any query. The Lsjbdm
            // filter is appended with and only when Lsjbdm is non-blank.
            if (TableName != null && TableName != string.Empty && TableName.Trim().Length != 0)
            {
                sql += string.Format(" where TableName=\"{0}\"", TableName);
            }
    
            else
            {
                return null;
            }
            if (Lsjbdm != null && Lsjbdm != string.Empty && Lsjbdm.Trim().Length != 0)
            {
                sql += string.Format(" and Lsjbdm=\"{0}\"", Lsjbdm);
            }
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            // Exactly one matching row is required; zero rows, or several (for example when Lsjbdm
            // was left out), both give null.
            if (dt == null || dt.Rows.Count != 1)
            {
                return null;
            }
            return dt.Rows[0]["biaoti2"].ToString();
        }

        /// <summary>
        /// 查询级别
        /// </summary>
        /// <param name="DQDM">地区代码</param>
        /// <returns>-2 失败, -1 国家级, 0省级, 1市级, 2区县级, 3小学级</returns>
        public int GetLevelNum(string DQDM)
        {
            // A null, empty or whitespace-only code gives -2 without a query.
            if (DQDM == null || DQDM == string.Empty || DQDM.Trim().Length == 0)
            {
                return -2;
            }

            // "00" is answered as -1 without touching the database.
            if (DQDM.Equals("00"))
            {
                return -1;
            }

            // Result stays -2 when no region row matches.
            int Result = -2;
            string sql = string.Format("select levelNum from {0}..regioninfo where DQDM=\"{1}\"", SqlHelper.DBDataName, DQDM);
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            if (dt != null && dt.Rows.Count > 0)
            {
                // Only the first matching row counts, and a levelNum that is not an integer makes
                // int.Parse throw.
                Result = int.Parse(dt.Rows[0]["levelNum"].ToString());
            }

            return Result;
        }

        /// <summary>
        /// 查询数据库
        /// </summary>
        public DataTable SelectOne(string DBName, string dqdm)
        {
            DataTable dt = null;
            string sql = string.Format("select xuhao from {0}..{1} where dqdm=\"{2}\" limit 0, 1", SqlHelper.DBDataName, DBName, dqdm);
            dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            return dt;
        }

        /// <summary>
        /// 判断数据库是否存在
        /// </summary>
        public bool JUDGE()
        {
            DataTable dt = null;
            string sql = "SHOW TABLES LIKE 'z1_fxb'";
            dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            if (dt != null && dt.Rows.Count != 0)
            {
                return true;
            }
            return false;
        }

        public DataTable GetALLFXBTableForTime()
        {
            DataTable dt = null;
            // Keeps table names of the data database that start with z, match the _fxb pattern and
            // do not match the _2015 pattern; TruncatezfxbTables reads the TABLE_NAME column of
            // this result.
            string sql = string.Format("SELECT DISTINCT(TABLE_NAME)  FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_SCHEMA = '{0}' AND SUBSTR(TABLE_NAME,1,1)='z' AND TABLE_NAME LIKE '%_fxb' AND TABLE_NAME NOT LIKE '%_2015'", SqlHelper.DBDataName);
            dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            return dt;
        }

        /// <summary>
        /// 返回所有本省市县指标信息（zbflinfo表）
        /// </summary>
        public ObservableCollection<ModelZBInfo> SelectDBSC()
        {
            ObservableCollection<ModelZBInfo> lst = new ObservableCollection<ModelZBInfo>();
            // Reads zbflinfo rather than zbflinfo_detail and applies no DISTINCT, so each row
            // becomes one ModelZBInfo.
            string sql = @"SELECT ZBBH,TableName,biaoti1 FROM " + SqlHelper.DBMainName + "..zbflinfo";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (dr.Read())
                {
                    lst.Add(new ModelZBInfo(dr));
                }
            }
            return lst;
        }

        /// <summary>
        /// 获取所有信息
        /// </summary>
        /// <returns>zbflinfo_detail集合</returns>
        public ObservableCollection<ModelZBInfo> SelectAll()
        {
            ObservableCollection<ModelZBInfo> lst = new ObservableCollection<ModelZBInfo>();
            // SELECT * hands every column of zbflinfo_detail to ModelZBInfo, whereas Select hands
            // over only three.
            string sql = @"SELECT * FROM " + SqlHelper.DBMainName + "..zbflinfo_detail";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (dr.Read())
                {
                    lst.Add(new ModelZBInfo(dr));
                }
            }
            return lst;
        }

        /// <summary>
        /// 查询定级表
        /// </summary>
        /// <param name="tablename">表名</param>
        public DataTable SelectDJBWithOutDqdm(string tablename, ConnectionBase conn)
        {
            try
            {
                // Same as SelectDJB but with no WHERE clause, so the whole table is returned;
                // errors are likewise logged and rethrown.
                string sql = string.Format(@"select * from {0} ", tablename);
                DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sql, null);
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

        public bool TruncatezfxbTables()
        {
            // Each table name from GetALLFXBTableForTime gets one TRUNCATE statement, and all of
            // them go to ExecuteTransaction together, whose result is returned. With tables z1_fxb
            // and z2_fxb, the list holds "TRUNCATE  TABLE z1_fxb" and "TRUNCATE  TABLE z2_fxb".
            DataTable dt = GetALLFXBTableForTime();
            List<string> sqlList = new List<string>();
            string sql = "TRUNCATE  TABLE {0}";
            string truncatesql = string.Empty;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                truncatesql = string.Format(sql, dt.Rows[i]["TABLE_NAME"].ToString());
                sqlList.Add(truncatesql);
            }
            return SqlHelper.DataBaseHelper.ExecuteTransaction(sqlList, null);
        }

        public DataTable GetTableZBInfo()
        {
            // Returns the raw distinct rows without the null-on-empty rule.
            string sql = "SELECT DISTINCT(ZBBH),TableName,biaoti1 FROM " + SqlHelper.DBMainName + "..zbflinfo_detail";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
        }

        /// <summary>
        /// 查询未定级数据，按照xuhao查询
        /// </summary>
        public DataTable SelectDataByxuhao_nodj(string dqdm, String tablename, List<string> xuhao, List<string> var, int casenum, ConnectionBase conn, string lsgxdmlike2 = null)
        {
            //定义变量
            string sql = string.Empty;
            string str = string.Empty;
            // Column list built the same way as in SelectData_nodj.
            for (int i = 0; i < var.Count; i++)
            {
                str += var[i];
                if (i != var.Count - 1)
                {
                    str += ", ";
                }
            }

            // Builds an OR group over xuhao; with [3, 5] it becomes " (xuhao=3 or xuhao=5 ) ".
            // Values go in unquoted, so they are compared as numbers.
            string xuhaostr = " (";

            for (int i = 0; i < xuhao.Count; i++)
            {
                xuhaostr += string.Format("xuhao={0} ", xuhao[i]);

                if (i != xuhao.Count - 1)
                {
                    xuhaostr += "or ";
                }
            }

            xuhaostr += ") ";
            // An empty dqdm builds a query only when casenum equals the GuoLuJiBie.Sheng value;
            // for any other casenum, sql stays empty.
            if (dqdm == string.Empty)
            {
                int typenum = casenum;
                if (typenum == Convert.ToInt32(IxvoLia.Model.Enums.GuoLuJiBie.Sheng))
                {
                    if (string.IsNullOrEmpty(lsgxdmlike2))
                    {
                        sql = string.Format(@"select xuhao,dqdm, {0} from {1}.{2} where substring(dqdm,3,7)='0000000' and {3} and {4} order by dqdm,xuhao", str, SqlHelper.DBDataName, tablename, dqdm, xuhaostr);
                    }
                    else
                    {
                        sql = string.Format(@"select xuhao,dqdm, {0} from {1}.{2} where substring(dqdm,3,7)='0000000' and {3} and {4} and {5} order by dqdm,xuhao", str, SqlHelper.DBDataName, tablename, dqdm, xuhaostr, lsgxdmlike2);
                    }
                }
                else
                {
                    sql = string.Empty;
                }
            }
            else
            {
                // With a dqdm, rows must match it exactly and fall in the xuhao group. lsgxdmlike2
                // is a ready-made SQL condition, appended with and only when it is non-empty.
                if (string.IsNullOrEmpty(lsgxdmlike2))
                {
                    sql = string.Format(@"select xuhao,dqdm, {0} from {1}.{2} where dqdm='{3}' and {4} order by dqdm,xuhao", str, SqlHelper.DBDataName, tablename, dqdm, xuhaostr);
                }
                else
                {
                    sql = string.Format(@"select xuhao,dqdm, {0} from {1}.{2} where dqdm='{3}' and {4} and {5} order by dqdm,xuhao", str, SqlHelper.DBDataName, tablename, dqdm, xuhaostr, lsgxdmlike2);
                }
            }

            DataTable dt = null;
            // When no query was built, nothing runs and the initial null is returned, the same
            // value as an empty result.
            if (sql != string.Empty)
            {
                dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sql, null);
                if (dt == null || dt.Rows.Count == 0)
                {
                    return null;
                }
            }

            return dt;
        }

        /// <summary>
        /// 查询初中以下的数据
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="lsgxdmlike1">linke</param>
        public DataTable SelectZ14Data_bydwdm(string dqdm, string xxlbdm, string lsgxdm, string lsgxdmlike1, String tablename, List<string> var, ConnectionBase conn)
        {
            //定义变量
            string sql = string.Empty;
            string str = string.Empty;
            // Column list built the same way as in SelectData_nodj.
            for (int i = 0; i < var.Count; i++)
            {
                str += var[i];
                if (i != var.Count - 1)
                {
                    str += ", ";
                }
            }

            // "00" has no region filter, so the first fragment present opens the WHERE clause. For
            // example, lsgxdm "lsgxdm=1" and xxlbdm "xxlbdm=2" give " where lsgxdm=1 and
            // xxlbdm=2".
            if (dqdm == "00")
            {
                sql = string.Format(@"select dqdm,dwdm, {0} from {1}..{2} ", str, SqlHelper.DBDataName, tablename);
                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    sql += string.Format(" where {0}", lsgxdm);
                    // lsgxdmlike1 is used only together with a non-empty lsgxdm and is wrapped in
                    // parentheses, so an OR list inside it stays grouped; without lsgxdm it is
                    // ignored.
                    if (!string.IsNullOrEmpty(lsgxdmlike1))
                    {
                        sql += string.Format(" and  ({0})", lsgxdmlike1);
                    }
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        sql += string.Format(" and  {0}", xxlbdm);
                    }
                }
                else if (!string.IsNullOrEmpty(xxlbdm))
                {

                    // Without lsgxdm, xxlbdm alone opens the WHERE clause.
                    sql += string.Format(" where  {0}", xxlbdm);
                }
            }
            else
            {
                // Any other code starts with an exact dqdm match, so each later fragment is joined
                // with and.
                sql = string.Format(@"select dqdm,dwdm, {0} from {1}..{2} where dqdm='{3}' ", str, SqlHelper.DBDataName, tablename, dqdm);
                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    sql += string.Format(" and {0}", lsgxdm);
                    if (!string.IsNullOrEmpty(lsgxdmlike1))
                    {
                        sql += string.Format(" and  ({0})", lsgxdmlike1);
                    }
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        sql += string.Format(" and  {0}", xxlbdm);
                    }
                }
                else if (!string.IsNullOrEmpty(xxlbdm))
                {

                    sql += string.Format(" and  {0}", xxlbdm);
                }
            }
            // Ordering is appended last, after whichever conditions were added.
            sql += string.Format("  order by dqdm");
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sql, null);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            return dt;
        }

        /// <summary>
        /// Same as SelectZ14Data_bydwdm without the lsgxdmlike1 condition: lsgxdm and xxlbdm are
        /// raw SQL conditions joined with and, and "00" drops the dqdm filter.
        /// </summary>
        public DataTable SelectData_bydwdm(string dqdm, string xxlbdm, string lsgxdm, String tablename, List<string> var, ConnectionBase conn)
        {
            //定义变量
            string sql = string.Empty;
            string str = string.Empty;
            for (int i = 0; i < var.Count; i++)
            {
                str += var[i];
                if (i != var.Count - 1)
                {
                    str += ", ";
                }
            }

            if (dqdm == "00")
            {
                sql = string.Format(@"select dqdm,dwdm, {0} from {1}..{2} ", str, SqlHelper.DBDataName, tablename);
                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    sql += string.Format(" where {0}", lsgxdm);
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        sql += string.Format(" and  {0}", xxlbdm);
                    }
                }
                else if (!string.IsNullOrEmpty(xxlbdm))
                {
                    sql += string.Format(" where  {0}", xxlbdm);
                }
            }
            else
            {
                sql = string.Format(@"select dqdm,dwdm, {0} from {1}..{2} where dqdm='{3}' ", str, SqlHelper.DBDataName, tablename, dqdm);
                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    sql += string.Format(" and {0}", lsgxdm);
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        sql += string.Format(" and  {0}", xxlbdm);
                    }
                }
                else if (!string.IsNullOrEmpty(xxlbdm))
                {
                    sql += string.Format(" and  {0}", xxlbdm);
                }
            }
            sql += string.Format("  order by dqdm");
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sql, null);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            return dt;
        }

        /// <summary>
        /// 查询经费
        /// </summary>
        public double SelectJB(string dqdm, string var, string lsgxdm, ConnectionBase conn)
        {
            // var names the single column to read, and lsgxdm is matched against the reserved
            // column; ExecuteScalar yields the first column of the first row.
            string sql = string.Format(@"select {0} from {1}..jb where dqdm='{2}' and reserved='{3}'", var, SqlHelper.DBDataName, dqdm, lsgxdm);
            object o = SqlHelper.DataBaseHelper.ExecuteScalar(conn.InnerConnection, CommandType.Text, sql, null);
            // No row or a NULL value gives 0.0; otherwise the value is converted to double.
            if (o != null && o != DBNull.Value)
            {
                return Convert.ToDouble(o);
            }
            return 0.0;
        }

        /// <summary>
        /// 查询考勤
        /// </summary>
        public double SelectJ5(string dqdm, string var, ConnectionBase conn)
        {
            string sql = string.Empty;
            // Works like SelectJB but reads table j5 and filters by dqdm only.
            sql = string.Format(@"select {0} from {1}..j5 where dqdm='{2}'", var, SqlHelper.DBDataName, dqdm);
            object o = SqlHelper.DataBaseHelper.ExecuteScalar(conn.InnerConnection, CommandType.Text, sql, null);
            if (o != null && o != DBNull.Value)
            {
                return Convert.ToDouble(o);
            }
            return 0.0;
        }

        /// <summary>
        /// 求和指标
        /// </summary>
        public DataTable SelectSumZB(string dqdm, string[] lsjbdms, int number, String tablename, ConnectionBase conn)
        {
            //定义dqdm类型
            int len = dqdm.Trim().Length;
            // The trimmed length of dqdm picks the level: 9 or 6 gives 2, 4 gives 1, 2 gives 0,
            // and "00" gives -1. Any other length keeps 3 and returns null without a query.
            int type = 3;
            if (len == 9 || len == 6)
            {
                type = 2;
            }
            else if (len == 4)
            {
                type = 1;
            }
            else if (len == 2)
            {
                if (dqdm == "00")
                {
                    type = -1;
                }
                else
                {
                    type = 0;
                }
            }
            if (type == 3)
            {
                return null;
            }

            //组织查询sql
            StringBuilder sbsql = new StringBuilder();
            // dqdm is output as a constant column, so every summed row carries the requested code,
            // not the codes of the rows it summed.
            sbsql.AppendFormat("select xuhao,'{0}' as dqdm, lsjbdm ", dqdm);

            string fieldstr = string.Empty;
            // Sums z01 up to z{number}, zero-padding single digits. With number 12 the columns are
            // z01 to z09, then z10, z11 and z12, each aliased to its source name; number 0 adds
            // none.
            for (int i = 1; i <= number; i++)
            {
                if (i < 10)
                {
                    sbsql.AppendFormat(",sum(z0{0}) as z0{0}", i);
                }
                else
                {
                    sbsql.AppendFormat(",sum(z{0}) as z{0}", i);
                }
            }

            // Tables whose name starts with z5 (in any case) also sum zf1 and zf2.
            if (tablename.ToLower().StartsWith("z5"))
            {
                for (int i = 1; i <= 2; i++)
                {
                    fieldstr = "sum(zf" + i + ") as zf" + i;
                    sbsql.Append(", " + fieldstr);
                }
            }

            //定级对象类型(教育厅、省厅直属，教育局，学校)查询参数
            StringBuilder lsjbdmbd = new StringBuilder();
            // Builds an OR group over lsjbdm; for {1, 2} the text becomes " (  lsjbdm=1 or
            // lsjbdm=2 ) " once Length -= 2 drops the final "or".
            if (lsjbdms != null && lsjbdms.Length > 0)
            {
                lsjbdmbd.Append(" ( ");
                foreach (string item in lsjbdms)
                {
                    lsjbdmbd.AppendFormat(" lsjbdm={0} or", item);
                }
                lsjbdmbd.Length -= 2;
                lsjbdmbd.Append(" ) ");
            }

            // Type -1 ("00") sums over every two-character code except 00 itself.
            if (type == -1)
            {
                sbsql.AppendFormat(" from {0}..{1} WHERE {2} and len(dqdm)=2 and dqdm<>'00'", SqlHelper.DBDataName, tablename, lsjbdmbd.ToString());
            }
            else if (type == 2)
            {
                // Type 2 matches dqdm as a prefix of its own length, so a six-character code also
                // matches nine-character codes that start with it.
                sbsql.AppendFormat(" from {0}..{1} WHERE {4} and substring(dqdm,1,{2})='{3}'", SqlHelper.DBDataName, tablename, len, dqdm, lsjbdmbd.ToString());
            }
            else if (type == 1)
            {
                // Type 1 with, for example, 4301 keeps codes starting with 4301 that are six
                // characters long, or nine characters long with positions 5 to 9 all zeros.
                sbsql.AppendFormat(" from {0}..{1} WHERE {4} and substring(dqdm,1,{2})='{3}' and (len(dqdm)=6 or (len(dqdm)=9 and substring(dqdm,5,5)='00000'))", SqlHelper.DBDataName, tablename, len, dqdm, lsjbdmbd.ToString());
            }
            else if (type == 0)
            {
                // Codes 11, 12, 31 and 50 use the same six/nine-character rule as type 1. Every
                // other two-character code keeps four-character codes, or nine-character codes
                // with seven zeros from position 3.
                bool isbaoli = false;
                if (string.Compare(dqdm, "11", true) == 0 || string.Compare(dqdm, "12", true) == 0
                       || string.Compare(dqdm, "31", true) == 0 || string.Compare(dqdm, "50", true) == 0)
                {
                    isbaoli = true;
                }

                if (isbaoli)
                {
                    sbsql.AppendFormat(" from {0}..{1} WHERE {4} and substring(dqdm,1,{2})='{3}' and (len(dqdm)=6 or (len(dqdm)=9 and substring(dqdm,5,5)='00000'))", SqlHelper.DBDataName, tablename, len, dqdm, lsjbdmbd.ToString());
                }
                else
                {
                    sbsql.AppendFormat(" from {0}..{1} WHERE {4} and substring(dqdm,1,{2})='{3}' and (len(dqdm)=4 or (len(dqdm)=9 and substring(dqdm,3,7)='0000000'))", SqlHelper.DBDataName, tablename, len, dqdm, lsjbdmbd.ToString());
                }
            }
            // Grouping by lsjbdm and xuhao gives one summed row per pair across all matched
            // regions.
            sbsql.Append(" GROUP BY lsjbdm, xuhao");
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sbsql.ToString(), null);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            return dt;
        }

        /// <summary>
        /// 获取数据表 (as MySqlDALZb.LoadDataTable, in SQL Server syntax)
        /// </summary>
        public DataTable LoadDataTable(string tableDBName, string dqdm, string lsjbdm)
        {
            StringBuilder safeSql = new StringBuilder();
            // The lower-cased copy only chooses the query shape; the original tableDBName goes
            // into the SQL, wrapped in brackets.
            string tablename = tableDBName.ToLower();
            bool hasLsjbdm = lsjbdm != null && lsjbdm.Trim().Length > 0;
            // Tables starting with z7, z14, z8, z9 or z10 get a name column xxmc. For z7 and z14
            // it comes from schoolinfo by xxdm; for the others it comes from regioninfo.dqmc,
            // matching xxdm to dqdm.
            if (tablename.StartsWith("z7") || tablename.StartsWith("z14") || tablename.StartsWith("z8") || tablename.StartsWith("z9") || tablename.StartsWith("z10"))
            {
                bool school = tablename.StartsWith("z7") || tablename.StartsWith("z14");
                safeSql.AppendFormat(school ? "select j.*,s.xxmc from [{0}] j join schoolinfo s on j.xxdm=s.xxdm " : "select j.*,r.dqmc as xxmc from [{0}] j join regioninfo r on j.xxdm=r.dqdm ", tableDBName);
                // "00" returns all rows, and 1=1 lets the optional lsjbdm clause start with and.
                // Any other code is a prefix, so 43 matches 4301 and 430102.
                safeSql.Append(dqdm == "00" ? " where 1=1 " : " WHERE j.dqdm like @dqdm + '%' ");
                if (hasLsjbdm)
                {
                    safeSql.Append(" and j.lsjbdm=@lsjbdm ");
                }
                safeSql.Append(school ? " order by j.xxdm " : " order by j.dqdm ");
            }
            else
            {
                // Every other table needs an exact dqdm match.
                safeSql.AppendFormat("select * from [{0}] WHERE dqdm=@dqdm", tableDBName);
                if (hasLsjbdm)
                {
                    safeSql.Append(" and lsjbdm=@lsjbdm");
                }
            }
            // Both parameters are always supplied, with null mapped to DBNull.Value; when the text
            // has no lsjbdm clause, @lsjbdm is unused.
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, safeSql.ToString(), new DbParameter[] { new SqlParameter("@dqdm", (object)dqdm ?? DBNull.Value), new SqlParameter("@lsjbdm", (object)lsjbdm ?? DBNull.Value) });
        }

        /// <summary>
        /// 保存教育部录入的第33个录入数据 (appvar key 'z00')
        /// </summary>
        public void SaveJiaoYuBuLuRuShuJu(double value)
        {
            // Counting the z00 rows chooses the statement: a count of 0 inserts a row, and any
            // other count updates every z00 row.
            int res = Convert.ToInt32(SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, "select count(*) from appvar where KeyName='z00'", null));
            string safeSql = res == 0 ? "insert into appvar(KeyName,Value) VALUES('z00', @value)" : "update appvar set Value=@value where KeyName='z00'";
            // The double is stored as text via value.ToString() under the current culture, and
            // GetZ1JiaoYuBuLuRuShuJu converts it back.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, safeSql, new SqlParameter("@value", value.ToString()));
        }

        /// <summary>
        /// 读取已保存的第33个数字
        /// </summary>
        public double GetZ1JiaoYuBuLuRuShuJu()
        {
            object value = SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, "select value from appvar where keyname='z00'", null);
            if (value != null && (value != DBNull.Value))
            {
                return Convert.ToDouble(value);
            }
            return 0;
        }
    }
}
