/*
 * Maintains the analysis tables and their catalogue table fxbinfo in MySQL through
 * SqlHelper.DataBaseHelper. Most methods build SQL text by string formatting. Table names, select
 * lists and condition fragments from callers are spliced in as given, and some string values first
 * pass through EscapeSqlValue. fxbinfo is always qualified with SqlHelper.DBMainName, while the
 * analysis tables named by callers are not. The region code "00" and blank codes mean "all
 * regions" in the methods that test for them. RunAsTransaction takes its own connection from
 * ConnectionManager.Instance and runs the batch through the helper's transaction overload.
 */
namespace Beldevo.DataAccess.Fxbinfor
{
    using Beldevo.Common;
    using LogHelper = Beldevo.Year_2017_Rep.Common.LogHelper;
    using LogType = Beldevo.Year_2017_Rep.Common.LogType;
    using Beldevo.Model;
    using Beldevo.Model._2015;
    using IxvoLia.Model;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Data.Common;
    using System.Linq;

    public class MySqlDalFxb : IDALFxb
    {
        /// <summary>
        /// Backslashes are doubled first, so the backslashes added in front of quotes are not
        /// doubled again. For example, a'b becomes a\'b, and a\b becomes a\\b. Null stays null, and
        /// string.Format then renders it as an empty literal.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"");
        }

        #region 获取去年分析表

        /// <summary>
        /// 获取去年此管理区代码下的分析表
        /// </summary>
        /// <param name="tablename">分析表名称</param>
        /// <param name="dqdm">管理区代码</param>
        /// <returns></returns>
        public DataTable SelectLastYearFxb(string tablename,string dqdm,string schooldif)
        {
            // All columns of the named table are returned for one region code.
            string sql = string.Format("select * from {0} where dqdm='{1}'",tablename,EscapeSqlValue(dqdm));
            // The schooldif filter is added only for a non-blank value. The Trim check already
            // covers the empty string.
            if (schooldif!=null&&schooldif!=string.Empty&&schooldif.Trim().Length!=0)
            {
                sql += string.Format(" and schooldif='{0}'", EscapeSqlValue(schooldif));
            }
            DataTable fxbflag = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            // Zero rows are reported as null rather than as an empty table, so callers test for
            // null.
            if (fxbflag.Rows.Count==0)
            {
                return null;
            }
            return fxbflag;
        }
        #endregion

        #region 单行联合 当管理区代码只有一个的时候
        /// <summary>
        /// 单行联合,当管理区代码只有一个的时候
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="sql"></param>
        /// <param name="dqdm_list"></param>
        /// <returns></returns>
        public DataTable SelectDataSingleLine(string tablename, string sql, List<string> dqdm_list)
        {
            string sqlS = string.Empty;
            // sql is the select list, usually aggregate expressions, because the query is grouped
            // by xuhao.
            sqlS = string.Format("select {0} from {1} ", sql, tablename);
            // The codes are chained with OR. For example, ["11","12"] gives "select X from T
            // where dqdm='11' or dqdm='12' group by xuhao". An empty list adds no WHERE, so all
            // rows are grouped.
            for (int i = 0; i < dqdm_list.Count; i++)
            {
                if (i == 0)
                {
                    sqlS += string.Format(" where dqdm='{0}'", dqdm_list[i]);
                }
                else
                {
                    sqlS += string.Format(" or dqdm='{0}'", dqdm_list[i]);
                }
            }
            // Grouping by xuhao yields one row per xuhao, with the aggregates taken over all the
            // listed regions.
            sqlS += " group by xuhao";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlS, null);
        }
        #endregion

        #region 多行查询

        /// <summary>
        /// 多行查询
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="sql"></param>
        /// <param name="dqdm_list"></param>
        /// <param name="xuhao"></param>
        /// <returns></returns>
        public DataTable SelectDataMulLine(string tablename, string sql, List<string> dqdm_list, List<string> xuhao)
        {
            string sqlS = string.Empty;
            sqlS = string.Format("select {0} from {1} ", sql, tablename);
            // dqdm_list must hold at least one code, because the opening parenthesis is written
            // only with the first code.
            for (int i = 0; i < dqdm_list.Count; i++)
            {
                if (i == 0)
                {
                    sqlS += string.Format(" where ( dqdm='{0}'", dqdm_list[i]);
                }
                else
                {
                    sqlS += string.Format(" or dqdm='{0}'", dqdm_list[i]);
                }
            }
            // The parentheses keep the dqdm ORs apart from the xuhao condition. For example, codes
            // ["11","12"] and xuhao ["3","5"] give "where ( dqdm='11' or dqdm='12' )  and (xuhao=3
            // or xuhao=5 ) group by xuhao order by xuhao".
            sqlS += " ) ";
            // xuhao must be non-empty, because its first item is read without a check. The values
            // are unquoted, so they are compared as numbers.
            sqlS += string.Format(" and (xuhao={0}",xuhao[0]);
            for (int i = 1; i < xuhao.Count; i++)
		    {
                sqlS += string.Format(" or xuhao={0}", xuhao[i]);
		    }
            sqlS += " ) ";
            sqlS += " group by xuhao order by xuhao";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlS, null);
        }
        #endregion

        #region 单行联合查询 当管理区代码为00的时候

        /// <summary>
        /// 单行联合查询  当管理区代码为00的时候
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="sql"></param>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable SelectDataSingleLine(string tablename, string sql,string dqdm)
        {
            string sqlS = string.Empty;
            // "00" drops the region filter, so all regions are aggregated together.
            if (dqdm == "00")
            {
                sqlS = string.Format("select {0} from {1} group by xuhao", sql, tablename);
            }
            else
            {
                sqlS = string.Format("select {0} from {1} where dqdm='{2}' group by xuhao", sql, tablename, dqdm);
            }
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlS, null);
        }
        #endregion
        #region 多行查询  当管理区代码为00的时候

        /// <summary>
        /// 多行查询  当管理区代码为00的时候
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="sql"></param>
        /// <param name="dqdm"></param>
        /// <param name="xuhao"></param>
        /// <returns></returns>
        public DataTable SelectDataMulLine(string tablename, string sql,string dqdm,List<string> xuhao)
        {
            string sqlS = string.Empty;
            // With "00" there is no dqdm condition, so the xuhao list opens the WHERE clause. For
            // example, ["1","2"] gives "select S from T  where (xuhao=1 or xuhao=2) group by xuhao
            // order by xuhao".
            if (dqdm == "00")
            {
                sqlS = string.Format("select {0} from {1} ", sql, tablename);
                sqlS += string.Format(" where (xuhao={0}",xuhao[0]);
                for (int i = 1; i < xuhao.Count; i++)
                {
                    sqlS += string.Format(" or xuhao={0}", xuhao[i]);
                }
            }
            else
            {
                sqlS = string.Format("select {0} from {1} where dqdm='{2}'", sql, tablename, dqdm);
                sqlS += string.Format(" and (xuhao={0}", xuhao[0]);
                for (int i = 1; i < xuhao.Count; i++)
                {
                    sqlS += string.Format(" or xuhao={0}", xuhao[i]);
                }
            }
            // This closes the parenthesis opened before the first xuhao in either branch.
            sqlS += ")";
            sqlS += " group by xuhao order by xuhao";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlS, null);
        }
        #endregion

        #region 事务执行

        /// <summary>
        /// 以事务方式执行多条SQL语句
        /// </summary>
        /// <param name="lstSqls"></param>
        /// <returns></returns>
		public bool RunAsTransaction(List<string> lstSqls)
        {
             // The connection comes straight from ConnectionManager.Instance and is disposed when
             // the using block ends.
             using (ConnectionBase conn = ConnectionManager.Instance.Pop())
             {
                 // BeginTransaction needs an open connection, so it is opened first if necessary.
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
                             // The helper's transaction overload runs each statement on
                             // trans.Connection, so the whole batch shares this connection. The
                             // first failure skips the remaining statements.
                             SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, lstSqls[i]);
                         }
                         // An empty list commits nothing and still returns true.
                         trans.Commit();
                         return true;
                     }
                     catch (Exception ex)
                     {
                         // The error is logged and then swallowed. After the rollback the caller
                         // only receives false.
                         LogHelper.GetLogHelper().Writelog(LogType.Error, "分析表："+"执行MySqlDalFxb的【RunAsTransaction】方法出错！| ex:" + ex.Message);
                         trans.Rollback();
                         trans.Dispose();
                         conn.Close();
                         return false;
                     }
                 }
             }
        }

        #endregion

        public bool JudgePreFxbneedZb()
        {
            // SHOW TABLES LIKE returns one row per table in the current database whose name
            // matches. In LIKE, '_' matches any single character.
            string sql = "SHOW TABLES LIKE 'z1_fxb'";
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            if ((dt!=null)&&(dt.Rows.Count!=0))
            {
                return true;
            }
            return false;
        }




        /// <summary>
        /// 查询数据表
        /// </summary>
        /// <returns></returns>
        public DataTable SelectDelete()
        {
            // DISTINCT collapses catalogue rows that share a TableName. An empty result is
            // reported as null.
            string sql = "SELECT DISTINCT(TableName) FROM " + SqlHelper.DBMainName + ".`fxbinfo`";
            DataTable selectDeletedt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            if (selectDeletedt == null || selectDeletedt.Rows.Count == 0)
            {
                return null;
            }
            return selectDeletedt;
        }



        /// <summary>
        /// 初始化 清空数据
        /// </summary>
        public void DeleteData(string TableName)
        {
            // TableName is spliced in as given. In MySQL, TRUNCATE removes every row and commits
            // implicitly, so a surrounding transaction cannot undo it.
            string sql = string.Format("TRUNCATE  TABLE {0}", TableName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);


        }
        /// <summary>
        /// 查询 +F的表
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelFXBInfo> SelectNoF()
        {
            ObservableCollection<ModelFXBInfo> listfxbinfo = new ObservableCollection<ModelFXBInfo>();
            // SUBSTR(TableName, LENGTH(TableName)) is the last character, so names ending in F are
            // left out. For example, fxb01F is excluded and fxb01 is kept.
            string sqlS = "SELECT * FROM " + SqlHelper.DBMainName + ".fxbinfo WHERE SUBSTR(TableName,LENGTH(TableName))!='F'";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sqlS))
            {
                while (dr.Read())
                {
                    listfxbinfo.Add(new ModelFXBInfo(dr));
                }
            }
            return listfxbinfo;
        }
        /// <summary>
        /// 读取文件
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelFXBInfo> Select()
        {
            ObservableCollection<ModelFXBInfo> listfxbinf = new ObservableCollection<ModelFXBInfo>();
            // This is the same unfiltered query and row mapping as SelectAll().
            string sqlS = "SELECT * FROM " + SqlHelper.DBMainName + ".fxbinfo";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sqlS))
            {
                while (dr.Read())
                {
                    listfxbinf.Add(new ModelFXBInfo(dr));
                }

            }
            return listfxbinf;
        }


        public ObservableCollection<ModelFXBInfo> SelectAll()
        {
            ObservableCollection<ModelFXBInfo> listfxbinfo = new ObservableCollection<ModelFXBInfo>();
            // Every catalogue row is mapped, with no ordering. An empty catalogue yields an empty
            // collection.
            string sqlS = "SELECT * FROM " + SqlHelper.DBMainName + ".fxbinfo";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sqlS))
            {
                while (dr.Read())
                {
                    listfxbinfo.Add(new ModelFXBInfo(dr));
                }

            }
            return listfxbinfo;
        }

        #region 插入 删除 更新分析表数据
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="insql"></param>
        /// <param name="schooldif"></param>
        public void DeleteAll(string DBName, string insql, string schooldif)
        {
            // insql is a caller's condition, wrapped in parentheses so its ORs do not bind with
            // the schooldif test. For example, insql "dqdm='11' or dqdm='12'" with schooldif "1"
            // gives "delete from T where (dqdm='11' or dqdm='12') and schooldif="1"".
            string sql = string.Format("delete from {0} where ({1})", DBName, insql);
            // Null, blank and "-1" all mean no schooldif filter. The double-quoted literal is read
            // as a string by MySQL in its default mode.
            if (schooldif != null && schooldif.Trim().Length > 0 && schooldif != "-1")
            {
                sql = sql + string.Format(" and schooldif=\"{0}\"", schooldif);
            }
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
        }
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="dblist"></param>
        /// <param name="num"></param>
        /// <param name="znum"></param>
        /// <param name="schooldif"></param>
        /// <param name="FXBbegin"></param>
        public void InsertAll(string DBName, List<string> dblist, int num, int znum, string schooldif, int FXBbegin = 0)
        {
            // "-1" selects the variant without a schooldif column. Any other value is written into
            // schooldif on every row.
            if (schooldif == "-1")
            {
                string nsql = string.Format("insert into {0}(dqdm,levelnum", DBName);
                string nsql_znum = string.Empty;
                // The value columns are numbered from FXBBEGIN+1 and zero-padded below 10. For
                // example, FXBbegin 8 and znum 2 give "(dqdm,levelnum, f09, f10) ".
                for (int k = 1; k <= znum; k++)
                {
                    if ((FXBbegin + k) < 10)
                    {
                        nsql_znum = "f0" + (FXBbegin + k);
                    }
                    else
                    {
                        nsql_znum = "f" + (FXBbegin + k);
                    }
                    nsql = nsql + ", " + nsql_znum;


                }
                nsql += ") ";
                string nvalues = "values";
                string nvalues_son = string.Empty;
                int nsqlstart = 0;
                // dblist is a flat run of records of num+znum items, and its Count must be a
                // positive multiple of that size, otherwise an index falls outside the list. For
                // each record, item 1 becomes dqdm, item 2 becomes levelnum, and items num to
                // num+znum-1 fill the f columns unquoted. Item 0 is not read.
                do
                {
                    nvalues_son = "(\"{0}\",{1}";
                    for (int g = 1; g <= znum; g++)
                    {
                        nvalues_son = nvalues_son + ", " + dblist[nsqlstart + num + g - 1];

                    }

                    nvalues_son += ")";
                    // The start index is moved ahead temporarily to see whether another record
                    // follows, which decides whether a separating comma is added. It is then moved
                    // back to read this record's dqdm and levelnum.
                    nsqlstart = nsqlstart + znum + num;
                    if (nsqlstart != dblist.Count)
                    {
                        nvalues_son += ",";
                    }
                    nsqlstart = nsqlstart - znum - num;
                    // Example with num 3 and znum 2: the record [a0,a1,a2,a3,a4] becomes ("a1",a2,
                    // a3, a4).
                    nvalues_son = string.Format(nvalues_son, dblist[nsqlstart + 1], dblist[nsqlstart + 2]);
                    nvalues += nvalues_son;
                    nsqlstart = nsqlstart + znum + num;
                } while (nsqlstart != dblist.Count);



                nsql += nvalues;
                // All records go out as a single multi-row INSERT statement.
                SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, nsql);
            }
            else//插入 备注为 0或1
            {
                string Insertsql = string.Format("insert into {0}(dqdm,schooldif,levelnum", DBName);
                string Insertsql_znum = string.Empty;
                for (int k = 1; k <= znum; k++)
                {
                    if ((FXBbegin + k) < 10)
                    {
                        Insertsql_znum = "f0" + (FXBbegin + k);
                    }
                    else
                    {
                        Insertsql_znum = "f" + (FXBbegin + k);
                    }
                    Insertsql = Insertsql + ", " + Insertsql_znum;


                }
                Insertsql += ") ";
                string insertvalues = "values";
                string insertvalues_son = string.Empty;
                int insertsqlstart = 0;
                do
                {
                    // Here schooldif is the second quoted value of every row. For example, the
                    // record above with schooldif "1" becomes ("a1","1",a2, a3, a4).
                    insertvalues_son = "(\"{0}\",\"{1}\",{2}";
                    for (int g = 1; g <= znum; g++)
                    {
                        insertvalues_son = insertvalues_son + ", " + dblist[insertsqlstart + num + g - 1];

                    }

                    insertvalues_son += ")";
                    insertsqlstart = insertsqlstart + znum + num;
                    if (insertsqlstart != dblist.Count)
                    {
                        insertvalues_son += ",";
                    }
                    insertsqlstart = insertsqlstart - znum - num;
                    insertvalues_son = string.Format(insertvalues_son, dblist[insertsqlstart + 1], schooldif, dblist[insertsqlstart + 2]);
                    insertvalues += insertvalues_son;
                    insertsqlstart = insertsqlstart + znum + num;
                } while (insertsqlstart != dblist.Count);



                Insertsql += insertvalues;
                // As in the branch above, all records form one INSERT statement.
                SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, Insertsql);
            }




        }

        #endregion



        /// <summary>
        /// 统计数据库中有无该管理区代码
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public bool CountDQDM(string DBName, string dqdm)
        {
            // count(1) always returns one row, and a stored count of "0" means the code is absent.
            string sql = string.Format("select count(1) from {0} where dqdm=\"{1}\"", DBName, dqdm);
            DataTable countData = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            // A null table or an unexpected row count is treated as absent.
            if (countData != null && countData.Rows.Count == 1)
            {
                if (countData.Rows[0][0].ToString() == "0")
                {
                    return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// 判断dqdm schooldif
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="dqdm"></param>
        /// <param name="schooldif"></param>
        /// <returns></returns>
        public bool CountDqdmAndSchooldif(string DBName, string dqdm, string schooldif)
        {
            // The row is counted only when both the region code and schooldif match exactly.
            string sql = string.Format("select count(1) from {0} where dqdm=\"{1}\" and schooldif=\"{2}\"", DBName, dqdm, schooldif);
            DataTable countData = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            if (countData != null && countData.Rows.Count == 1)
            {
                if (countData.Rows[0][0].ToString() == "0")
                {
                    return false;
                }
                return true;
            }
            return false;
        }



        /// <summary>
        /// 判断是否含有管理区代码 xxdm
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="dqdm"></param>
        /// <param name="sch"></param>
        /// <returns></returns>
        public DataTable SelectOne(string DBName, string dqdm, string sch = null)
        {
            DataTable slist = null;
            // The count table itself is returned, not a bool, so callers read Rows[0][0].
            string sql = string.Format("select count(*) from {0} where dqdm=\"{1}\"", DBName, dqdm);
            // Only null skips the schooldif filter. An empty string still adds schooldif="".
            if (sch != null)
            {
                sql += string.Format(" and schooldif=\"{0}\"", sch);
            }
            slist = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);

            return slist;
        }

        /// <summary>
        ///  查询分析表的内容表名
        /// </summary>
        /// <returns></returns>
        public DataTable SelectFenXiBiaoTable()
        {
            // Unlike SelectDelete, there is no DISTINCT, so a table listed twice in the catalogue
            // appears twice.
            string sql = "SELECT TableName FROM " + SqlHelper.DBMainName + ".`fxbinfo`";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
        }


        /// <summary>
        /// 删除 分析表 行政区划代码字段的数据
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="dqdm"></param>
        public void DeleteFXB(string DBName, string dqdm, string Schooldif = null)
        {
            string sql = string.Empty;
            // The null test comes before Trim, so a null code short-circuits there instead of
            // throwing. Empty, blank and "00" all delete across every region.
            if (dqdm == string.Empty || dqdm == null || dqdm.Trim().Length == 0 || dqdm == "00")
            {
                sql = string.Format("delete from {0}", DBName);
                if (Schooldif != null && Schooldif != string.Empty && Schooldif.Trim().Length > 0)
                {
                    sql += string.Format(" where schooldif=\"{0}\"", EscapeSqlValue(Schooldif));
                }
            }
            else
            {
                // The LIKE prefix also removes codes that begin with dqdm. For example, "11"
                // deletes 11, 1101 and 110102.
                sql = string.Format("delete from {0} where dqdm like '{1}%'", DBName, EscapeSqlValue(dqdm));
                if (Schooldif != null && Schooldif != string.Empty && Schooldif.Trim().Length > 0)
                {
                    sql += string.Format(" and schooldif=\"{0}\"", EscapeSqlValue(Schooldif));
                }
            }
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
        }


        /// <summary>
        /// 对象为输出相关表信息
        /// </summary>
        /// <param name="tablenames"></param>
        /// <returns></returns>
        public ObservableCollection<ModelFXBInfo> SelectAll(List<string> tablenames)
        {
            ObservableCollection<ModelFXBInfo> listfxbinfo = new ObservableCollection<ModelFXBInfo>();
            // tablenames must be non-empty, because its first item opens the WHERE clause.
            // DISTINCT applies to all four selected columns together, not just FXBBH. For example,
            // ["a","b"] gives "where TableName = "a" OR TableName = "b"".
            string sql = string.Format("SELECT DISTINCT(FXBBH),TableName,biaoti1,biaoti2 FROM " + SqlHelper.DBMainName + ".fxbinfo where TableName = \"{0}\"", tablenames[0]);
            for (int i = 1; i < tablenames.Count; i++)
            {
                sql += string.Format(" OR TableName = \"{0}\"", tablenames[i]);
            }
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (dr.Read())
                {
                    listfxbinfo.Add(new ModelFXBInfo(dr));
                }
            }
            return listfxbinfo;
        }
        /// <summary>
        /// 根据TableName查询对应的FXBBH字段
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        public ModelFXBInfo GetFxbInfo(string tablename)
        {
            // The loop returns on its first row, so only the first matching catalogue row is
            // mapped. The using block still disposes the reader on that return.
            string sqlS = string.Format("SELECT * FROM " + SqlHelper.DBMainName + ".fxbinfo where TableName = \"{0}\"", tablename);
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sqlS))
            {
                while (dr.Read())
                {
                    return new ModelFXBInfo(dr);
                }

            }
            // Null means no catalogue row has this TableName.
            return null;

        }

        /// <summary>
        /// 根据TableNameEX查询分析表的相关指标
        /// </summary>
        /// <param name="tablenameEX"></param>
        /// <returns></returns>
        public ModelFXBInfo GetFxbInfoByTableNameEX(string tablenameEX)
        {
            // This is the same first-match-or-null rule, but the lookup goes through TableNameEX.
            string sqlS = string.Format("SELECT * FROM " + SqlHelper.DBMainName + ".fxbinfo where TableNameEX = '{0}'", tablenameEX);
            using(DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sqlS))
            {
                while (dr.Read())
                {
                    return new ModelFXBInfo(dr);
                }
            }
            return null;
        }
        /// <summary>
        /// 清空对应的字段信息
        /// </summary>
        /// <param name="sql"></param>
        public void Update(string sql)
        {
            // The caller's statement runs as given, with no parameters.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);

        }
        /// <summary>
        /// 查询分析表的内容表名
        /// </summary>
        /// <returns></returns>
        public DataTable SelectTableNameDeTail()
        {
            // One TableNameEX is returned per catalogue row, duplicates included.
            string sql = "SELECT TableNameEX FROM " + SqlHelper.DBMainName + ".`fxbinfo`";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
        }
        /// <summary>
        /// 查询分析表的内容表名
        /// </summary>
        /// <returns></returns>
        public DataTable GetTableFXBInfo()
        {
            // Only the five listed columns are read from every catalogue row.
            string sql = "SELECT FXBBH,TABLENAME,biaoti1,biaoti2,TableNameEx FROM " + SqlHelper.DBMainName + ".fxbinfo";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
        }
    }
}
