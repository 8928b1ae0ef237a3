/*
 * Provides the MySQL data access for the analysis tables. Each method builds SQL text from
 * caller-supplied table names, select lists or conditions, binds the variable values as
 * MySqlParameter objects, and runs the command through SqlHelper.DataBaseHelper. Metadata queries
 * read the fxbinfo table, usually qualified with SqlHelper.DBMainName, and map each row with the
 * ModelFXBInfo reader constructor. InsertLastyear decides, row by row, whether to update an
 * existing last-year record through the private UpdateLastyear overload or to queue the row for
 * one batched multi-row insert. DataPreProcess_CreateDB passes its statement list to
 * RunAsTransaction so the statements share one pooled connection and one transaction.
 */
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Model;
using log4net;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Text;

namespace Beldevo.Year_2017_Rep.DataAccess.Fxbinfor
{
    /// <summary>
    /// 分析表模块的数据库通用类
    /// </summary>
    public class MySqlDalFxb : IDALFxb
    {
        /// <summary>
        /// Shared logger used by RunAsTransaction, both parameterized UpdateLastyear overloads and
        /// InsertLastyear to record the exceptions they catch before returning false.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(MySqlDalFxb));
        /// <summary>
        /// 根据地区代码、学校类型和lsjbdm查询上年分析表数据
        /// </summary>
        /// <param name="tablename">表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="schooldif">学校类型</param>
        /// <param name="lsjbdm">lsjbdm</param>
        /// <returns></returns>
        public DataTable SelectLastYearFxbByLsjbdm(string tablename, string dqdm, string schooldif, string lsjbdm)
        {
            List<DbParameter> parameters = new List<DbParameter>();
            // The table name is formatted into the text, and only the filter values are bound.
            // dqdm is always filtered, while the lsjbdm and schooldif conditions are appended only
            // when those values are non-blank.
            string sql = string.Format("select * from {0} where dqdm=@dqdm", tablename);
            parameters.Add(new MySqlParameter("@dqdm", dqdm));
            // A whitespace-only value such as "  " fails the trimmed-length test, so no lsjbdm
            // condition is added and rows with every lsjbdm match.
            if (lsjbdm != null && lsjbdm != string.Empty && lsjbdm.Trim().Length != 0)
            {
                sql += " and lsjbdm=@lsjbdm";
                parameters.Add(new MySqlParameter("@lsjbdm", lsjbdm));
            }
            if (schooldif != null && schooldif != string.Empty && schooldif.Trim().Length != 0)
            {
                sql += " and schooldif=@schooldif";
                parameters.Add(new MySqlParameter("@schooldif", schooldif));
            }
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, parameters.ToArray());

            // An empty result becomes null rather than an empty table, so callers must test for
            // null instead of testing Rows.Count.
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                return dt;
            }
        }

        /// <summary>
        /// 根据行号查询所有的数据
        /// </summary>
        /// <param name="tablename">表名</param>
        /// <param name="sql">sql</param>
        /// <param name="dqdm_list">地区代码</param>
        /// <returns></returns>
        public DataTable SelectDataSingleLine(string tablename, string sql, List<string> dqdm_list)
        {
            // The sql argument is placed verbatim as the select list. Because the query groups by
            // xuhao across every listed region, the select list is where any per-xuhao aggregation
            // has to be written.
            string sqlstr = string.Format("select {0} from {1} ", sql, tablename);
            List<DbParameter> parameters = new List<DbParameter>();

            // Builds one OR chain with one parameter per code. For the codes ["11","12"] the text
            // becomes " where  dqdm=@dqdm0 or dqdm=@dqdm1". An empty list adds no where clause, so
            // all rows in the table are grouped.
            for (int i = 0; i < dqdm_list.Count; i++)
            {
                if (i == 0)
                {
                    sqlstr += string.Format(" where  dqdm=@dqdm{0}", i);
                }
                else
                {
                    sqlstr += string.Format(" or dqdm=@dqdm{0}", i);
                }
                parameters.Add(new MySqlParameter("@dqdm" + i, dqdm_list[i]));
            }
            //添加xuhao用于数据计算的时候排序
            sqlstr += " group by xuhao";

            // Unlike the multi-line overloads, this one appends no order by clause.
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlstr, parameters.ToArray());
        }
        /// <summary>
        /// Uses the same region OR chain as the list-based single-line overload, but wraps it in
        /// parentheses so that an xuhao OR chain can be ANDed onto it. The result is grouped and
        /// ordered by xuhao only when an xuhao list is given.
        /// </summary>
        public DataTable SelectDataMulLine(string tablename, string sql, List<string> dqdm_list, List<string> xuhao)
        {
            string sqlstr = string.Format("select {0} from {1} ", sql, tablename);
            List<DbParameter> parameters = new List<DbParameter>();
            for (int i = 0; i < dqdm_list.Count; i++)
            {
                if (i == 0)
                {
                    // The opening parenthesis is closed at the " ) " after the loop, so the later
                    // "and (xuhao...)" applies to every region. For example: "where ( dqdm=@dqdm0
                    // or dqdm=@dqdm1 )  and (xuhao=@xuhao0 or xuhao=@xuhao1 )".
                    sqlstr += string.Format(" where ( dqdm=@dqdm{0}", i);
                }
                else
                {
                    sqlstr += string.Format(" or dqdm=@dqdm{0}", i);
                }
                parameters.Add(new MySqlParameter("@dqdm" + i, dqdm_list[i]));
            }
            sqlstr += " ) ";
            // When xuhao is null, the query has no xuhao condition and no group by, so it returns
            // one row per matching record. A non-null list needs at least one item because
            // xuhao[0] is read unconditionally.
            if (xuhao != null)
            {
                sqlstr += " and (xuhao=@xuhao0";
                parameters.Add(new MySqlParameter("@xuhao0", xuhao[0]));
                for (int i = 1; i < xuhao.Count; i++)
                {
                    sqlstr += string.Format(" or xuhao=@xuhao{0}", i);
                    parameters.Add(new MySqlParameter("@xuhao" + i, xuhao[i]));
                }
                sqlstr += " ) ";
                //添加xuhao用于数据计算的时候排序
                sqlstr += " group by xuhao order by xuhao";
            }
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlstr, parameters.ToArray());
        }

        /// <summary>
        /// 如果是单行数据的话
        /// </summary>
        /// <param name="tablename">表名</param>
        /// <param name="sql">sql</param>
        /// <param name="dqdm">地区代码</param>
        /// <returns></returns>
        public DataTable SelectDataSingleLine(string tablename, string sql, string dqdm)
        {
            string sqlstr = string.Empty;
            // A code of "00" drops the region condition, so all rows are grouped by xuhao. The
            // @dqdm parameter is still passed, but that branch's text has no placeholder for it.
            if (dqdm == "00")
            {
                sqlstr = string.Format("select {0} from {1}  group by xuhao", sql, tablename);
            }
            else
            {
                sqlstr = string.Format("select {0} from {1} where dqdm=@dqdm group by xuhao", sql, tablename);
            }
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlstr, new MySqlParameter("@dqdm", dqdm));
        }

        public DataTable SelectDataMulLine(string tablename, string sql, string dqdm, List<string> xuhao)
        {
            string sqlstr = string.Empty;
            List<DbParameter> parameters = new List<DbParameter>();
            if (dqdm == "00") //说明查的是地区级的数据
            {
                sqlstr = string.Format("select {0} from {1} ", sql, tablename);
                sqlstr += " where levelnum = 0  and (xuhao=@xuhao0";
                for (int i = 1; i < xuhao.Count; i++)
                {
                    sqlstr += string.Format(" or xuhao=@xuhao{0}", i);
                }
            }
            else
            {
                sqlstr = string.Format("select {0} from {1} where dqdm=@dqdm", sql, tablename);
                parameters.Add(new MySqlParameter("@dqdm", dqdm));
                sqlstr += " and (xuhao=@xuhao0";
                for (int i = 1; i < xuhao.Count; i++)
                {
                    sqlstr += string.Format(" or xuhao=@xuhao{0}", i);
                }
            }
            // Binds the xuhao values once, after the branch, to match the @xuhao0..@xuhaoN-1
            // placeholders written by either branch. For ["3","7"] the text ends "(xuhao=@xuhao0
            // or xuhao=@xuhao1)" and two parameters are bound.
            for (int i = 0; i < xuhao.Count; i++)
            {
                parameters.Add(new MySqlParameter("@xuhao" + i, xuhao[i]));
            }
            sqlstr += ")";
            //添加xuhao用于数据计算排序的时候
            sqlstr += " group by xuhao order by xuhao";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlstr, parameters.ToArray());
        }

        /// <summary>
        /// 针对有主键的统计表分析表，执行事务
        /// </summary>
        /// <returns></returns>
        public bool RunAsTransaction(List<string> lstSqls)
        {
            // Takes a connection from ConnectionManager's pool and opens it if needed. It then
            // runs every statement in list order inside one transaction. The first statement that
            // throws stops the loop and triggers a rollback, and the method returns false.
            using (ConnectionBase connection = ConnectionManager.Instance.Pop() as ConnectionBase)
            {
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                using (DbTransaction transaction = connection.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < lstSqls.Count; i++)
                        {
                            // The transaction overload runs each statement on this transaction's
                            // connection. MySQL commits implicitly around DDL statements such as
                            // the DROP, CREATE and ALTER built by DataPreProcess_CreateDB, so a
                            // later rollback does not restore tables already dropped or created.
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(transaction, CommandType.Text, lstSqls[i]);
                        }

                        transaction.Commit();
                        return true;
                    }
                    catch (Exception e)
                    {
                        // After logging, the transaction is rolled back and the connection closed
                        // explicitly before returning false. The enclosing using blocks then
                        // dispose both objects again on exit.
                        MySqlDalFxb.log.Error("分析表：执行MySqlDalFxb的【RunAsTransaction】方法出错！", e);
                        transaction.Rollback();
                        transaction.Dispose();
                        connection.Close();
                        return false;
                    }
                }

            }
        }
        #region 分析表管理

        public DataTable SelectDelete()
        {
            // Returns the distinct table names registered in fxbinfo in the main database. Both a
            // null result and an empty result are returned as null.
            string sql = "SELECT DISTINCT(TableName) FROM " + SqlHelper.DBMainName + ".`fxbinfo`";
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                return dt;
            }
        }
        /// <summary>
        /// 删除分析表
        /// </summary>
        /// <param name="TableName">表名</param>
        public void DeleteData(string TableName)
        {
            // TRUNCATE removes every row in the table regardless of region or school type. In
            // MySQL it is DDL, so it cannot be rolled back by a surrounding transaction.
            string sqlstr = string.Format("TRUNCATE  TABLE {0}", TableName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sqlstr);
        }

        public ObservableCollection<ModelFXBInfo> SelectNoF()
        {
            ObservableCollection<ModelFXBInfo> TV_NoF = new ObservableCollection<ModelFXBInfo>();
            // SUBSTR(TableName, LENGTH(TableName)) yields the last character, so names ending in
            // 'F' are left out: "abcF" gives "F" and is excluded, while "abc" gives "c" and is
            // kept. A NULL TableName makes the comparison NULL, so that row is excluded too.
            string sql = "SELECT * FROM " + SqlHelper.DBMainName + ".fxbinfo WHERE SUBSTR(TableName,LENGTH(TableName))!='F'";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (dr.Read())
                {
                    TV_NoF.Add(new ModelFXBInfo(dr));
                }
            }
            return TV_NoF;
        }
        /// <summary>
        /// Same mapping as SelectNoF but without the name filter. With no rows it returns an empty
        /// collection, not null.
        /// </summary>
        public ObservableCollection<ModelFXBInfo> Select()
        {
            ObservableCollection<ModelFXBInfo> TV_NoF = new ObservableCollection<ModelFXBInfo>();
            string sql = "SELECT * FROM " + SqlHelper.DBMainName + ".fxbinfo";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (dr.Read())
                {
                    TV_NoF.Add(new ModelFXBInfo(dr));
                }
            }
            return TV_NoF;
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="insql"></param>
        /// <param name="schooldif"></param>
        public void DeleteAll(string DBName, string insql, string schooldif)
        {
            // The caller's condition is wrapped in parentheses so that its ORs do not absorb the
            // optional schooldif test. For example, "A or B" becomes "delete from T where (A or B)
            // and schooldif=@schooldif".
            string strsql = string.Format("delete from {0} where ({1})", DBName, insql);
            // A value of "-1" means the school types are not split, matching InsertAllLastYear, so
            // no schooldif condition is added. The parameter is passed either way.
            if (schooldif != null && schooldif.Trim().Length > 0 && schooldif != "-1")
            {
                strsql += " and schooldif=@schooldif";
            }
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strsql, new MySqlParameter("@schooldif", schooldif));
        }

        public void DeleteAll(string dqdm)
        {
            // Lists every table in the main schema whose name matches 'f%_lastyear'. In LIKE, the
            // underscore matches any single character, so it does not require a literal "_" before
            // "lastyear".
            var strsql = string.Format("select table_name from information_schema.tables where table_schema = '{0}' and table_name like 'f%_lastyear';", SqlHelper.DBMainName);
            var dt = SqlHelper.DataBaseHelper.GetDataTable(strsql);
            if (dt == null || dt.Rows.Count == 0)
            {
                return;
            }
            StringBuilder strSql = new StringBuilder();
            foreach (DataRow row in dt.Rows)
            {
                // Writes one delete per table, all sharing the single @dqdm parameter. The CONCAT
                // prefix match means dqdm "12" also deletes rows for "1201" and "120105".
                strSql.AppendFormat("delete from {0} where dqdm like CONCAT(@dqdm, '%');", row["table_name"].ToString());
            }
            // All the deletes go out in one ExecuteNonQuery call as one command text, with no
            // transaction around them.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), new MySqlParameter("@dqdm", dqdm));
        }



        /// <summary>
        /// 插入本年数据到另一张表作为上一年的数据
        /// </summary>
        /// <param name="DBName">库名</param>
        /// <param name="dblist">数据集</param>
        public void InsertAllLastYear(string DBName, List<string> dblist, int num, int znum, string schooldif, int FXBbegin = 0)
        {
            // dblist is a flat list in which each record takes num+znum entries. Offsets 1, 2 and
            // 3 hold dqdm, levelnum and lsjbdm, and offsets num..num+znum-1 hold the znum values.
            // With num 4 and znum 3, the first record reads [1],[2],[3] and [4],[5],[6], and the
            // next starts at index 7. dblist.Count must be a positive multiple of num+znum, or the
            // indexing runs past the end.
            if (schooldif == "-1") //没有分初中高中
            {
                string strsql = string.Format("insert into {0}(dqdm,levelnum", DBName);
                string str = string.Empty;
                for (int i = 1; i <= znum; i++)
                {
                    // Column names start after FXBbegin and are padded to two digits. With
                    // FXBbegin 10 and znum 3 the columns are f11, f12 and f13.
                    str = string.Format("f{0:D2}", FXBbegin + i);
                    strsql = strsql + ", " + str;
                }
                strsql += ", lsjbdm) ";
                List<DbParameter> parameters = new List<DbParameter>();
                string valuessql = "values";
                string strvalues = string.Empty;
                int j = 0;
                int row = 0;
                do
                {
                    strvalues = string.Format("(@dqdm{0},@levelnum{0}", row);
                    parameters.Add(new MySqlParameter("@dqdm" + row, dblist[j + 1]));
                    parameters.Add(new MySqlParameter("@levelnum" + row, dblist[j + 2]));
                    for (int k = 1; k <= znum; k++)
                    {
                        // The name combines the record and value positions, so every placeholder
                        // stays unique within the one statement. Record 1, value 2 gives @f1_2.
                        string name = string.Format("@f{0}_{1}", row, k);
                        strvalues = strvalues + ", " + name;
                        parameters.Add(new MySqlParameter(name, dblist[j + num + k - 1]));
                    }
                    strvalues += string.Format(", @lsjbdm{0})", row);
                    parameters.Add(new MySqlParameter("@lsjbdm" + row, dblist[j + 3]));
                    // Moves to the next record. A comma is added only when another record follows,
                    // so two records give "values(@dqdm0,...,@lsjbdm0),(@dqdm1,...,@lsjbdm1)" with
                    // no trailing comma.
                    j = j + znum + num;
                    if (j == dblist.Count)
                    {
                        ;
                    }
                    else
                    {
                        strvalues += ",";
                    }
                    valuessql += strvalues;
                    row++;
                } while (j != dblist.Count);
                strsql += valuessql;
                // All records go into one multi-row insert, which binds znum+3 parameters per
                // record.
                SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strsql, parameters.ToArray());
            }
            else // 分初中高中
            {
                // Same record layout as the unsplit branch, plus a schooldif column. Every value
                // group refers to the single @schooldif placeholder, so all inserted rows get the
                // same school type.
                string strsql = string.Format("insert into {0}(dqdm,schooldif,levelnum", DBName);
                string str = string.Empty;
                for (int i = 1; i <= znum; i++)
                {
                    str = string.Format("f{0:D2}", FXBbegin + i);
                    strsql = strsql + ", " + str;
                }
                strsql += ", lsjbdm) ";
                List<DbParameter> parameters = new List<DbParameter>();
                // Added once, before the loop, because each value group reuses this placeholder.
                parameters.Add(new MySqlParameter("@schooldif", schooldif));
                string valuessql = "values";
                string strvalues = string.Empty;
                int j = 0;
                int row = 0;
                do
                {
                    strvalues = string.Format("(@dqdm{0},@schooldif,@levelnum{0}", row);
                    parameters.Add(new MySqlParameter("@dqdm" + row, dblist[j + 1]));
                    parameters.Add(new MySqlParameter("@levelnum" + row, dblist[j + 2]));
                    for (int k = 1; k <= znum; k++)
                    {
                        string name = string.Format("@f{0}_{1}", row, k);
                        strvalues = strvalues + ", " + name;
                        parameters.Add(new MySqlParameter(name, dblist[j + num + k - 1]));
                    }
                    strvalues += string.Format(", @lsjbdm{0})", row);
                    parameters.Add(new MySqlParameter("@lsjbdm" + row, dblist[j + 3]));
                    j = j + znum + num;
                    if (j == dblist.Count)
                    {
                        ;
                    }
                    else
                    {
                        strvalues += ",";
                    }
                    valuessql += strvalues;
                    row++;
                } while (j != dblist.Count);
                strsql += valuessql;
                SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strsql, parameters.ToArray());
            }
        }
        /// <summary>
        /// Returns true when at least one row matches both dqdm and lsjbdm. The cast to long relies
        /// on MySQL returning COUNT(*) as BIGINT, which MySql.Data reads as Int64.
        /// </summary>
        public bool CountDQDMAndLsjbdm(string DBName, string dqdm, string lsjbdm)
        {
            string sqlstr = string.Format("select count(*) from {0} where dqdm=@dqdm and lsjbdm=@lsjbdm", DBName);
            long i = (long)SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, sqlstr,
                                                                  new MySqlParameter("@dqdm", dqdm),
                                                                  new MySqlParameter("@lsjbdm", lsjbdm));
            if (i == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public bool CountDqdmAndSchooldifAndLsjbdm(string DBName, string dqdm, string schooldif, string lsjbdm)
        {
            string sqlstr;
            if (string.IsNullOrEmpty(schooldif))//没有学校类型
            {
                sqlstr = string.Format("select count(*) from {0} where dqdm=@dqdm  and lsjbdm=@lsjbdm", DBName);
            }
            else
            {
                sqlstr = string.Format("select count(*) from {0} where dqdm=@dqdm and schooldif=@schooldif and lsjbdm=@lsjbdm", DBName);
            }
            long i = (long)SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, sqlstr,
                                                                  new MySqlParameter("@dqdm", dqdm),
                                                                  new MySqlParameter("@schooldif", schooldif),
                                                                  new MySqlParameter("@lsjbdm", lsjbdm)); //该地区的数量
            if (i == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Returns the count as a one-row table with a column named count, not as a boolean. Only a
        /// null sch skips the schooldif condition.
        /// </summary>
        public DataTable SelectOne(string DBName, string dqdm, string sch = null)
        {
            DataTable dt = null;
            string sqlstr = string.Format("select count(*) as count from {0} where dqdm=@dqdm", DBName);
            if (sch != null)
            {
                sqlstr += " and schooldif=@schooldif";
            }
            dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlstr,
                                                       new MySqlParameter("@dqdm", dqdm),
                                                       new MySqlParameter("@schooldif", sch));
            return dt;
        }


        public DataTable SelectFenXiBiaoTable()
        {
            // Unlike SelectDelete, this query keeps duplicate names and returns the table even
            // when it is empty.
            string sql = "SELECT TableName FROM " + SqlHelper.DBMainName + ".`fxbinfo`";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }

        public ModelFXBInfo GetFxbInfoByTableNameEX(string tablenameEX)
        {
            string sql = "SELECT * FROM " + SqlHelper.DBMainName + ".fxbinfo where TableNameEX = @TableNameEX";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql,
                                                                           new MySqlParameter("@TableNameEX", tablenameEX)))
            {
                // Returns a model built from the first matching row and ignores any later matches.
                // Returns null when nothing matches.
                while (dr.Read())
                {
                    return new ModelFXBInfo(dr);
                }
            }
            return null;
        }

        /// <summary>
        /// Runs the caller's complete statement text with no parameters.
        /// </summary>
        public void Update(string sql)
        {
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
        }
        public DataTable SelectTableNameDeTail()
        {
            string sql = "SELECT TableNameEX FROM " + SqlHelper.DBMainName + ".`fxbinfo`";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }
        public DataTable GetTableFXBInfo()
        {
            var sql = "SELECT FXBBH,TABLENAME,biaoti1,biaoti2,TableNameEx FROM " + SqlHelper.DBMainName + ".fxbinfo";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }
        /// <summary>
        /// 根据地区  学校类型  时间  转换用户更新历史分析表
        /// </summary>
        /// <param name="sql">sql:更新语句</param>
        /// <returns></returns>
        public bool UpdateLastyear(string tablename, string sql, string dqdm, string schooldif, string lsjbdm)
        {
            try
            {
                string sqlstr = string.Empty;
                // The sql argument is used as the SET list. All three parameters are always bound,
                // but the schooldif condition is added only when schooldif is not null. A false
                // result covers both zero rows affected and a caught exception.
                sqlstr = "update " + tablename + " set " + sql + " where dqdm=@dqdm and lsjbdm = @lsjbdm";
                if (schooldif != null)
                {
                    sqlstr += " and schooldif=@schooldif";
                }
                bool isSuccess = false;
                int i = SqlHelper.DataBaseHelper.ExecuteNonQuery(System.Data.CommandType.Text, sqlstr,
                                                                 new MySqlParameter("@dqdm", dqdm),
                                                                 new MySqlParameter("@lsjbdm", lsjbdm),
                                                                 new MySqlParameter("@schooldif", schooldif));
                if (i > 0)//表示更新成功
                {
                    isSuccess = true;
                }
                return isSuccess;
            }
            catch (Exception e)
            {
                log.Error("将通过本年公式计算出的上年数据更新到今年数据的上年表中出错--UpdateLastyear", e);
                return false;
            }
        }

        private bool UpdateLastyear(string tablename, string sql, string dqdm, string schooldif, string lsjbdm, List<DbParameter> values)
        {
            try
            {
                string sqlstr = "update " + tablename + " set " + sql + " where dqdm=@dqdm and lsjbdm = @lsjbdm";
                if (schooldif != null)
                {
                    sqlstr += " and schooldif=@schooldif";
                }
                values.Add(new MySqlParameter("@dqdm", dqdm));
                values.Add(new MySqlParameter("@lsjbdm", lsjbdm));
                values.Add(new MySqlParameter("@schooldif", schooldif));
                int i = SqlHelper.DataBaseHelper.ExecuteNonQuery(System.Data.CommandType.Text, sqlstr, values.ToArray());
                return i > 0;
            }
            catch (Exception e)
            {
                log.Error("将通过本年公式计算出的上年数据更新到今年数据的上年表中出错--UpdateLastyear", e);
                return false;
            }
        }

        /// <summary>
        /// 插入去年记录到去年表中
        /// </summary>
        /// <param name="lastyearDbName">去年今年的表名</param>
        /// <param name="currentSettingDT">公式从今年拿到去年的表</param>
        /// <param name="schooldifDbDictionary">不分类型库集合</param>
        /// <returns></returns>
        public bool InsertLastyear(string lastyearDbName, DataTable currentSettingDT, Dictionary<string, string> schooldifDbDictionary)
        {
            // Each source row either updates a matching last-year record at once or is queued as a
            // value group for one insert after the loop. The result is true if that insert
            // affected rows; otherwise it is the last update's result, or false if no update ran.
            // Updates already applied stay in place if a later step fails.
            try
            {
                string sqlstr = string.Empty;
                List<string> g_c_list = new List<string>();
                List<string> g_r_list = new List<string>();
                StringBuilder sb = new StringBuilder();
                StringBuilder sbr = new StringBuilder();
                bool isSuccess = false;
                string wherestr = string.Empty;
                string dqdm_str = string.Empty;
                string lsjbdm_str = string.Empty;

                bool rowsCount = false;
                List<DbParameter> insertParameters = new List<DbParameter>();
                // The existence check goes through the IDALFxb resolved from DALResolver. If
                // nothing resolves, the method returns false before touching any data.
                IDALFxb fxb_dal = DALResolver.Instance.Resolve<IDALFxb>();
                if (fxb_dal == null)
                {
                    return false;
                }

                // The insert column list is every DataTable column, in order, and the parameter
                // index k below follows the same order.
                for (int i = 0; i < currentSettingDT.Columns.Count; i++)
                {
                    g_c_list.Add(currentSettingDT.Columns[i].ColumnName);
                }
                sb.Append(string.Join(",", g_c_list));

                for (int i = 0; i < currentSettingDT.Rows.Count; i++)
                {
                    string schooldif_str = null;
                    int j = 2;
                    dqdm_str = currentSettingDT.Rows[i]["dqdm"].ToString();

                    // When the target table appears among the dictionary's values, the row's
                    // schooldif is read and used in both the match and the update. The update then
                    // starts after three leading columns instead of two.
                    if (schooldifDbDictionary.ContainsValue(lastyearDbName))//校数据类型  初中+高中  不分类型
                    {
                        schooldif_str = currentSettingDT.Rows[i]["schooldif"].ToString();
                        j = 3;
                    }
                    lsjbdm_str = currentSettingDT.Rows[i]["lsjbdm"].ToString();
                    rowsCount = fxb_dal.CountDqdmAndSchooldifAndLsjbdm(lastyearDbName, dqdm_str, schooldif_str, lsjbdm_str);
                    if (rowsCount)
                    {
                        wherestr = string.Empty;
                        List<DbParameter> updateParameters = new List<DbParameter>();
                        // Updates columns j through Count-2, so the last column is never written.
                        // With 10 columns and no schooldif, columns 2..8 become @c2..@c8.
                        for (; j < currentSettingDT.Columns.Count - 1; j++)
                        {
                            var columnsName = currentSettingDT.Columns[j].ColumnName.ToString();
                            object vulues = currentSettingDT.Rows[i][j];
                            string paramName = "@c" + j;

                            // A schooldif value is bound as text. Any other blank value is bound
                            // as -999999, and non-blank values are bound unchanged.
                            if ((columnsName.ToLower()) == "schooldif")
                            {
                                vulues = vulues.ToString();
                            }
                            else if (string.IsNullOrWhiteSpace(vulues.ToString()))
                            {
                                vulues = -999999;
                            }
                            updateParameters.Add(new MySqlParameter(paramName, vulues));
                            // Builds the SET list as comma-separated pairs, for example
                            // "A=@c2,B=@c3".
                            if (string.IsNullOrEmpty(wherestr))
                            {
                                wherestr = columnsName + "=" + paramName;
                            }
                            else
                            {
                                wherestr = wherestr + "," + columnsName + "=" + paramName;
                            }
                        }
                        isSuccess = UpdateLastyear(lastyearDbName, wherestr, dqdm_str, schooldif_str, lsjbdm_str, updateParameters);
                    }
                    else
                    {
                        List<string> g_list = new List<string>();
                        StringBuilder sbd = new StringBuilder();
                        for (int k = 0; k < currentSettingDT.Columns.Count; k++)
                        {
                            // The name carries the row and column index so that names stay unique
                            // across the shared insert parameter list. Row 2, column 5 gives
                            // @v2_5.
                            string paramName = string.Format("@v{0}_{1}", i, k);
                            g_list.Add(paramName);
                            // Column 0, and column 3 when schooldif_str is non-empty, are bound as
                            // text unchanged. Any other cell that is blank, fails double.TryParse,
                            // or parses as NaN is bound as "-999999". Numeric cells keep their
                            // original object.
                            if (k == 0 || (k == 3 && !string.IsNullOrEmpty(schooldif_str)))
                            {
                                insertParameters.Add(new MySqlParameter(paramName, currentSettingDT.Rows[i][k].ToString()));
                            }
                            else if (string.IsNullOrWhiteSpace(currentSettingDT.Rows[i][k].ToString()) || !double.TryParse(currentSettingDT.Rows[i][k].ToString(), out double parsedValue) || double.IsNaN(parsedValue) || String.IsNullOrWhiteSpace(currentSettingDT.Rows[i][k].ToString()))
                            {
                                // For example, "abc" or "NaN" become "-999999", while "12.5" is
                                // bound as the original cell.
                                insertParameters.Add(new MySqlParameter(paramName, (-999999).ToString()));
                            }
                            else
                            {
                                insertParameters.Add(new MySqlParameter(paramName, currentSettingDT.Rows[i][k]));
                            }
                        }
                        sbd.Append(string.Join(",", g_list));
                        g_r_list.Add(sbd.ToString());
                    }
                }
                if (g_r_list.Count > 0)
                {
                    // Groups are joined with "),(" and wrapped in the outer parentheses, so two
                    // queued rows give "values (@v0_0,@v0_1,...),(@v1_0,@v1_1,...)". Rows that
                    // were updated add no group, so the row numbers in the names can skip.
                    sbr.Append(string.Join("),(", g_r_list));
                    sqlstr = "insert into " + lastyearDbName + " (" + sb + ") values (" + sbr + ")";
                    int i = SqlHelper.DataBaseHelper.ExecuteNonQuery(System.Data.CommandType.Text, sqlstr, insertParameters.ToArray());
                    if (i > 0)//表示插入成功
                    {
                        isSuccess = true;
                    }
                }
                return isSuccess;
            }
            catch (Exception e)
            {
                // Updates already written before the exception are not undone, because nothing
                // here wraps them in a transaction.
                log.Error("将去年的数据插入到今年库中的上年表中出错--InsertLastyear", e);
                return false;
            }
        }

        /// <summary>
        /// 【系统设置】-【数据清理】-创建分析表
        /// </summary>
        /// <returns></returns>
        public bool DataPreProcess_CreateDB(List<FXBneedZB> FXBneedZB_list)
        {
            //删除已存在的分析表
            string SQL_DROP = "DROP TABLE IF EXISTS `{0}`";
            //按源表结构创建分析表
            string SQL_CREATE_FXB = "CREATE TABLE `{0}` SELECT * FROM `{1}` WHERE 1=2";
            //为分析表创建索引
            string SQL_CREATE_INDEX = "ALTER TABLE `{0}` ADD INDEX index_dqdm_xuhao(dqdm,xuhao)";

            // Writes three statements per entry, in this order: drop "{ZBTableName}_fxb", recreate
            // it empty from the source's columns, then add the (dqdm, xuhao) index. CREATE TABLE
            // ... SELECT does not copy indexes, hence the ALTER step. An empty list commits
            // nothing and returns true.
            List<string> SQL_LIST = new List<string>();
            for (var i = 0; i < FXBneedZB_list.Count; i++)
            {
                SQL_LIST.Add(string.Format(SQL_DROP, FXBneedZB_list[i].ZBTableName + "_fxb"));
                SQL_LIST.Add(string.Format(SQL_CREATE_FXB, FXBneedZB_list[i].ZBTableName + "_fxb", FXBneedZB_list[i].ZBTableName));
                SQL_LIST.Add(string.Format(SQL_CREATE_INDEX, FXBneedZB_list[i].ZBTableName + "_fxb"));
            }

            bool RESULT = true;
            //执行SQL语句
            RESULT = RunAsTransaction(SQL_LIST);
            return RESULT;
        }

        /// <summary>
        /// SQL语句执行
        /// </summary>
        /// <param name="sql">sql</param>
        /// <returns></returns>
        public DataTable SelectDataMulLine(string tablename, string sql, string dqdm, List<string> xuhao, int lsjbdm)
        {
            // The xuhao list needs at least one item because xuhao[0] is bound unconditionally.
            // Results are grouped and ordered by xuhao within one region and one lsjbdm.
            List<DbParameter> parameters = new List<DbParameter>();
            parameters.Add(new MySqlParameter("@dqdm", dqdm));
            parameters.Add(new MySqlParameter("@lsjbdm", lsjbdm));
            string sqlstr = string.Format("select {0} from {1} where dqdm=@dqdm and lsjbdm = @lsjbdm and (xuhao=@xuhao0 ", sql, tablename);
            parameters.Add(new MySqlParameter("@xuhao0", xuhao[0]));
            for (int i = 1; i < xuhao.Count; i++)
            {
                sqlstr += string.Format(" or xuhao=@xuhao{0}", i);
                parameters.Add(new MySqlParameter("@xuhao" + i, xuhao[i]));
            }
            sqlstr += " ) group by xuhao order by xuhao";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlstr, parameters.ToArray());
        }
        /// <summary>
        /// 分析表右键添加行数据查询
        /// </summary>
        /// <returns></returns>
        public DataTable SelectDataLine(string tablename, string sql, string dqdm, List<string> xuhao, int lsjbdm)
        {
            // Same filters as the lsjbdm overload of SelectDataMulLine, but with no group by or
            // order by, so each matching record comes back as its own row.
            List<DbParameter> parameters = new List<DbParameter>();
            parameters.Add(new MySqlParameter("@dqdm", dqdm));
            parameters.Add(new MySqlParameter("@lsjbdm", lsjbdm));
            string sqlstr = string.Format("select {0} from {1}  where dqdm=@dqdm and lsjbdm =@lsjbdm and (xuhao=@xuhao0", sql, tablename);
            parameters.Add(new MySqlParameter("@xuhao0", xuhao[0]));
            for (int i = 1; i < xuhao.Count; i++)
            {
                sqlstr += string.Format(" or xuhao=@xuhao{0}", i);
                parameters.Add(new MySqlParameter("@xuhao" + i, xuhao[i]));
            }
            sqlstr += ")";
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlstr, parameters.ToArray());//它就是一个  查询语句  也就是select语句
            return dt;
        }

        /// <summary>
        /// 修改去年表中的00的地区代码
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dqdm"></param>
        public void UpdateLastyear(string tableName, string dqdm, string newDqdm)
        {
            // Rewrites dqdm in every row that has the old code, with no lsjbdm or schooldif
            // restriction.
            string sql = string.Format("update {0} set dqdm=@newDqdm where dqdm=@dqdm", tableName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql,
                                                     new MySqlParameter("@newDqdm", newDqdm),
                                                     new MySqlParameter("@dqdm", dqdm));
        }
        #endregion
        #region 表类竖分析表管理
        /// <summary>
        /// 查询表类竖表
        /// </summary>
        /// <returns></returns>
        public List<ModelFXBInfo> SelectByIsZhuBiao(int isZhuBiao)
        {
            // Same mapping as Select, but it returns a List filtered on the IsZhuBiao value.
            List<ModelFXBInfo> TV_NoF = new List<ModelFXBInfo>();
            string sql = "SELECT * FROM " + SqlHelper.DBMainName + @".fxbinfo where IsZhuBiao=@IsZhuBiao";

            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql,
                                                                    new MySqlParameter("@IsZhuBiao", isZhuBiao)))
            {
                while (dr.Read())
                {
                    TV_NoF.Add(new ModelFXBInfo(dr));
                }
            }
            return TV_NoF;
        }
        #endregion

        #region 本地_一张表存储所有地区的数据
        /// <summary>
        /// 判断库中是否存在该地区的记录
        /// </summary>
        /// <param name="DBName">库名</param>
        /// <param name="dqdm">地区代码</param>
        /// <returns></returns>
        public bool ExistRecord(string DBName, string dqdm)
        {
            string sqlstr = "";
            // "00" counts the whole table; any other code counts only that region. @dqdm is passed
            // in both cases.
            if (dqdm == "00")
            {
                sqlstr = string.Format("select count(*) from {0} ", DBName);
            }
            else
            {
                sqlstr = string.Format("select count(*) from {0} where dqdm=@dqdm ", DBName);
            }
            ;
            long count = (Int64)SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, sqlstr, new MySqlParameter("@dqdm", dqdm));
            if (count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 获取分析表管理界面以TableName产生新的TableName归并到一起的分析表数据
        /// </summary>
        /// <returns></returns>
        public DataTable SelectZhuBiao()
        {
            // Unlike the other fxbinfo queries, this one does not qualify the table with
            // DBMainName, so it resolves against the connection's default database.
            string sql = "SELECT DISTINCT(TableName) FROM fxbinfo where IsZhuBiao=1 ";
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                return dt;
            }
        }
        #endregion

    }

}
