/*
 * Reads and writes MySQL analysis tables, their "_lastyear" copies and the fxbinfo catalogue in
 * the main database for the IDALFxb contract. Most methods format a table name and a
 * caller-supplied column list or condition into SQL text, bind the row values as MySqlParameter
 * objects, and pass the result to DataBaseHelper. Rows are narrowed by dqdm, lsjbdm, schooldif and
 * xuhao, and several methods treat dqdm "00" as the whole-area case instead of filtering on it.
 * InsertLastyear checks each row with CountDqdmAndSchooldifAndLsjbdm, then either updates it
 * through UpdateLastyear or adds it to one batched insert. The Caculate and Reset methods instead
 * compute last-year rows directly from a previous-year database's z tables. The log field is the
 * only instance state, and RunAsTransaction is the only method that opens an explicit transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using IxvoLia.DataAccess.Fxbinfor;
using IxvoLia.DataAccess;
using static IxvoLia.DataAccess.SqlHelper;
using System.Collections.ObjectModel;
using IxvoLia.Model;
using MySql.Data.MySqlClient;
using System.Data.Common;
using System.Data;

namespace Beldevo.Year_2020_Rep.DataAccess.Fxbinfor
{
    public class MySqlDalFxb : IDALFxb
    {
        /// <summary>
        /// Shared by every method of the instance; RunAsTransaction, UpdateLastyear and
        /// InsertLastyear write caught exceptions here and then return false instead of rethrowing.
        /// </summary>
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(MySqlDalFxb));

        /// <summary>
        /// 依本年的lsjbdm查询上年表的数据
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="dqdm"></param>
        /// <param name="schooldif"></param>
        /// <param name="lsjbdm"></param>
        /// <returns></returns>
        public DataTable SelectLastYearFxbByLsjbdm(string tablename, string dqdm, string schooldif, string lsjbdm)
        {
            // The table name goes into the text as it stands, while dqdm and the optional filters
            // below are bound as parameters.
            string sql = string.Format("select * from {0} where dqdm=@dqdm", tablename);
            List<DbParameter> parameters = new List<DbParameter> { new MySqlParameter("@dqdm", dqdm) };
            // The lsjbdm filter is added only when the value has non-whitespace content; null, ""
            // or "   " leave lsjbdm unrestricted, so every lsjbdm row for the dqdm is returned.
            if (lsjbdm != null && lsjbdm != string.Empty && lsjbdm.Trim().Length != 0)
            {
                sql += " and lsjbdm=@lsjbdm";
                parameters.Add(new MySqlParameter("@lsjbdm", lsjbdm));
            }
            // schooldif follows the same rule as lsjbdm: blank or null means no schooldif
            // condition. With both set, the text ends "where dqdm=@dqdm and lsjbdm=@lsjbdm and
            // schooldif=@schooldif".
            if (schooldif != null && schooldif != string.Empty && schooldif.Trim().Length != 0)
            {
                sql += " and schooldif=@schooldif";
                parameters.Add(new MySqlParameter("@schooldif", schooldif));
            }
            DataTable dt = DataBaseHelper.GetDataTable(CommandType.Text, sql, parameters.ToArray());
            // A missing or empty result is returned as null rather than as an empty table, so
            // callers must check for null before reading Rows.
            if (dt != null && dt.Rows.Count != 0)
            {
                return dt;
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// 获取过滤表中单行内容
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="sql"></param>
        /// <param name="dqdm_list"></param>
        /// <returns></returns>
        public DataTable SelectDataSingleLine(string tablename, string sql, List<string> dqdm_list)
        {
            // The sql argument is a select list, not a statement; sql "f01,f02" on table "t" gives
            // "select f01,f02 from t ".
            string selectsql = string.Format("select {0} from {1} ", sql, tablename);
            List<DbParameter> parameters = new List<DbParameter>();
            // Builds an OR chain with one numbered parameter per region. For ["01","02"] the text
            // becomes " where  dqdm=@dqdm0 or dqdm=@dqdm1". An empty list adds no where clause, so
            // the whole table is grouped.
            for (int i = 0; i < dqdm_list.Count; i++)
            {
                if (i == 0)
                {
                    selectsql += string.Format(" where  dqdm=@dqdm{0}", i);
                }
                else
                {
                    selectsql += string.Format(" or dqdm=@dqdm{0}", i);
                }
                parameters.Add(new MySqlParameter("@dqdm" + i, dqdm_list[i]));
            }

            // Groups the matched rows so that each xuhao value yields one result row.
            selectsql += " group by xuhao";
            return DataBaseHelper.GetDataTable(CommandType.Text, selectsql, parameters.ToArray());
        }

        /// <summary>
        /// 获取过滤表中的多行数据
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="sql"></param>
        /// <param name="dqdm_list"></param>
        /// <param name="xuhao"></param>
        /// <returns></returns>
        public DataTable SelectDataMulLine(string tablename, string sql, List<string> dqdm_list, List<string> xuhao)
        {
            // Same select-list convention as the single-line overload; sql is a column list
            // formatted in after "select".
            string selectsql = string.Format("select {0} from {1} ", sql, tablename);
            List<DbParameter> parameters = new List<DbParameter>();
            for (int i = 0; i < dqdm_list.Count; i++)
            {
                if (i == 0)
                {
                    // The dqdm alternatives open a parenthesis that is closed after the loop, so
                    // the later "and (xuhao...)" applies to every region rather than only to the
                    // last OR term.
                    selectsql += string.Format(" where ( dqdm=@dqdm{0}", i);
                }
                else
                {
                    selectsql += string.Format(" or dqdm=@dqdm{0}", i);
                }
                parameters.Add(new MySqlParameter("@dqdm" + i, dqdm_list[i]));
            }
            selectsql += " ) ";
            // With xuhao null, no xuhao filter, grouping or ordering is appended, and every row of
            // the listed regions comes back ungrouped.
            if(xuhao != null)
            {
                selectsql += " and (xuhao=@xuhao0";
                // A non-null xuhao list must hold at least one element because xuhao[0] is read
                // directly. For dqdm ["01","02"] and xuhao ["3","5"] the text ends "where (
                // dqdm=@dqdm0 or dqdm=@dqdm1 )  and (xuhao=@xuhao0 or xuhao=@xuhao1 )  group by
                // xuhao order by xuhao".
                parameters.Add(new MySqlParameter("@xuhao0", xuhao[0]));
                for (int i = 1; i < xuhao.Count; i++)
                {
                    selectsql += string.Format(" or xuhao=@xuhao{0}", i);
                    parameters.Add(new MySqlParameter("@xuhao" + i, xuhao[i]));
                }
                selectsql += " ) ";
                selectsql += " group by xuhao order by xuhao";
            }
            
            return DataBaseHelper.GetDataTable(CommandType.Text, selectsql, parameters.ToArray());
        }


        /// <summary>
        /// 获取表sql中单行dqdm=当前地区内容
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="sql"></param>
        /// <param name="dqdm"></param>

        public DataTable SelectDataSingleLine(string tablename, string sql, string dqdm)
        {
            string selectsql = string.Empty;
            // dqdm "00" drops the region condition entirely, so rows of every region are grouped
            // together by xuhao. Any other code filters on that single dqdm.
            if (dqdm == "00")
            {
                selectsql = string.Format("select {0} from {1}  group by xuhao", sql, tablename);
            }
            else
            {
                selectsql = string.Format("select {0} from {1} where dqdm=@dqdm group by xuhao", sql, tablename);

            }

            DbParameter[] dbParam = new DbParameter[]
                {
                    new MySqlParameter("@dqdm", dqdm)
                };
            return DataBaseHelper.GetDataTable(CommandType.Text, selectsql, dbParam);
        }

        /// <summary>
        /// 获取表sql中多行dqdm=当前地区内容
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="sql"></param>
        /// <param name="dqdm"></param>
        /// <param name="xuhao"></param>
        /// <returns></returns>
        public DataTable SelectDataMulLine(string tablename, string sql, string dqdm, List<string> xuhao)
        {
            string selectsql = string.Empty;
            List<DbParameter> parameters = new List<DbParameter>();

            // For dqdm "00" the rows are limited by levelnum = 0 instead of by region; otherwise
            // the exact dqdm is bound. Both branches leave an open "(xuhao=@xuhao0" that is closed
            // after the loop.
            if (dqdm == "00")
            {
                selectsql = string.Format("select {0} from {1} ", sql, tablename);
                selectsql += " where levelnum = 0  and (xuhao=@xuhao0";
            }
            else
            {
                selectsql = string.Format("select {0} from {1} where dqdm=@dqdm", sql, tablename);
                parameters.Add(new MySqlParameter("@dqdm", dqdm));

                selectsql += " and (xuhao=@xuhao0";
            }
            // xuhao must be non-null and non-empty. For dqdm "05" and xuhao ["1","4"] the final
            // text is "... where dqdm=@dqdm and (xuhao=@xuhao0 or xuhao=@xuhao1) group by xuhao
            // order by xuhao".
            parameters.Add(new MySqlParameter("@xuhao0", xuhao[0]));
            for (int i = 1; i < xuhao.Count; i++)
            {
                selectsql += string.Format(" or xuhao=@xuhao{0}", i);
                parameters.Add(new MySqlParameter("@xuhao" + i, xuhao[i]));
            }

            selectsql += ")";
            selectsql += " group by xuhao order by xuhao";

            return DataBaseHelper.GetDataTable(CommandType.Text, selectsql, parameters.ToArray());
        }

        /// <summary>
        /// 计算前运行点的多行
        /// </summary>
        /// <param name="lstSqls"></param>
        /// <returns></returns>
        public Boolean RunAsTransaction(List<string> lstSqls)
        {
            // Takes a connection from ConnectionManager's pool; the using block disposes it when
            // the method leaves by either return.
            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                // The pooled connection may arrive already open, so it is opened only when its
                // state says otherwise.
                if (conn.State != System.Data.ConnectionState.Open)
                {
                    conn.Open();
                }
                // All statements in the list run through this one transaction object, so they
                // share its connection.
                using (DbTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        // Statements run in list order, and each one can depend on tables or rows
                        // that earlier ones created; the first exception skips all statements
                        // after it.
                        for (int i = 0; i < lstSqls.Count; i++)
                        {

                            DataBaseHelper.ExecuteNonQuery(tran, CommandType.Text, lstSqls[i]);

                        }
                        // Commit is reached only after every statement has run without throwing,
                        // and only then does the method return true.
                        tran.Commit();
                        return true;

                    }
                    catch (Exception ex)
                    {
                        // Failures are logged, the transaction is rolled back and false is
                        // returned, so callers see a bool rather than the exception.
                        log.Error("分析表：执行MySqlDalFxb的【RunAsTransaction】方法出错！", ex);
                        //异常回滚
                        tran.Rollback();
                        tran.Dispose();
                        conn.Close();
                        return false;
                    }

                }
            }

        }


        /// <summary>
        /// select 备用的表名
        /// </summary>
        /// <returns></returns>
        public DataTable SelectDelete()
        {
            // The table is qualified with SqlHelper.DBMainName, so fxbinfo is read from the main
            // database whatever the connection's default schema is. DISTINCT collapses repeated
            // TableName values, and an empty result becomes null.
            string sql = "SELECT DISTINCT(TableName) FROM " + SqlHelper.DBMainName + ".`fxbinfo`";
            DataTable dt = DataBaseHelper.GetDataTable(CommandType.Text, sql);
            if (dt != null && dt.Rows.Count != 0)
            {
                return dt;
            }
            else
            {
                return null;
            }

        }


        /// <summary>
        /// 删除指定的表
        /// </summary>
        /// <param name="TableName"></param>
        public void DeleteData(string TableName)
        {
            //用truncate，这样自增序号也会相应清空
            string sql = string.Format("TRUNCATE  TABLE {0}", TableName);
            // The table name is formatted into the statement unchecked and every row is removed,
            // with no condition.
            DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);

        }



        /// <summary>
        /// select 不是分析表的表名
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelFXBInfo> SelectNoF()
        {


            ObservableCollection<ModelFXBInfo> Ilst = new ObservableCollection<ModelFXBInfo>();
            // Only fxbinfo rows flagged IsZhuBiao=1 are read; SelectByIsZhuBiao performs the same
            // query with the flag bound as a parameter.
            string sql = "SELECT * FROM " + SqlHelper.DBMainName + ".fxbinfo WHERE IsZhuBiao=1 ";

            // Each ModelFXBInfo is built from the reader while it sits on that row. The reader is
            // disposed when the loop ends, so nothing may keep a reference to it.
            using (DbDataReader dr = DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (dr.Read())
                {
                    Ilst.Add(new ModelFXBInfo(dr));
                }
            }

            // An empty fxbinfo match yields an empty collection, not null, unlike SelectDelete.
            return Ilst;
        }


        /// <summary>
        /// select 表 fxbinfo 全部
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelFXBInfo> Select()
        {

            ObservableCollection<ModelFXBInfo> Ilst = new ObservableCollection<ModelFXBInfo>();

            // Reads every fxbinfo row with no filter; an empty table gives an empty collection.
            string sql = "SELECT * FROM " + SqlHelper.DBMainName + ".fxbinfo";
            using (DbDataReader dr = DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (dr.Read())
                {
                    Ilst.Add(new ModelFXBInfo(dr));
                }
            }
            return Ilst;
        }

        /// <summary>
        /// 依dqdm和schooldif 删除表中数据(分析表专用)
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="insql"></param>
        /// <param name="schooldif"></param>
        public void DeleteAll(string DBName, string insql, string schooldif)
        {
            // insql is a raw condition placed in parentheses so that an OR inside it cannot escape
            // the schooldif AND added next. insql "dqdm='01' or dqdm='02'" with schooldif "1"
            // gives "delete from t where (dqdm='01' or dqdm='02') and schooldif=@schooldif".
            string sql = string.Format("delete from {0} where ({1})", DBName, insql);
            List<DbParameter> parameters = new List<DbParameter>();
            // schooldif null, whitespace or "-1" deletes regardless of schooldif; any other value
            // restricts the delete to that value.
            if (schooldif != null && schooldif.Trim().Length > 0 && schooldif != "-1")
            {
                sql += " and schooldif=@schooldif";
                parameters.Add(new MySqlParameter("@schooldif", schooldif));
            }

            DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, parameters.ToArray());
        }

        /// <summary>
        /// 删除上年分析表
        /// </summary>
        /// <param name="dqdm"></param>
        public void DeleteAll(string dqdm)
        {
            // Lists the main schema's tables whose names match the LIKE pattern. In LIKE, %
            // matches any run of characters and _ matches any single character, so f10_lastyear
            // and f11_1_lastyear both match.
            var tableNameInfo = "select table_name from information_schema.tables where table_schema = @schema and table_name like 'f%_lastyear';";
            DbParameter[] schemaParam = new DbParameter[]
                {
                    new MySqlParameter("@schema", SqlHelper.DBMainName)
                };
            var tableNameDataTable = DataBaseHelper.GetDataTable(CommandType.Text, tableNameInfo, schemaParam);
            // With no matching table there is nothing to delete, and the method returns without
            // running any statement.
            if (tableNameDataTable == null || tableNameDataTable.Rows.Count == 0)
            {
                return;
            }

            var sqlBuilder = new StringBuilder();
            foreach (DataRow tableRow in tableNameDataTable.Rows)
            {
                // Adds one delete per table to a single batch. The LIKE CONCAT(@dqdm,'%') test is
                // a prefix match, so dqdm "13" also removes rows whose dqdm is "1301" or "130102".
                sqlBuilder.AppendFormat("delete from {0} where dqdm like CONCAT(@dqdm, '%');",
                    tableRow["table_name"].ToString());
            }
            DbParameter[] dqdmParam = new DbParameter[]
                {
                    new MySqlParameter("@dqdm", dqdm)
                };
            // The whole batch is sent as one command, and the single @dqdm parameter serves every
            // delete in it.
            DataBaseHelper.ExecuteNonQuery(CommandType.Text, sqlBuilder.ToString(), dqdmParam);
        }

        /// <summary>
        /// 批量录入FXB数据
        /// </summary>
        public void InsertAllLastYear(string DBName, List<string> dblist, int num, int znum, string schooldif, int FXBbegin = 0)
        {
            //用"f"来组合区数值(f01,f02,f03,f04,f05...)
            if (schooldif == "-1")
            {
                // dblist is flat, and each record takes num+znum entries starting at j. Entries
                // j+1, j+2 and j+3 give dqdm, levelnum and lsjbdm, and entries j+num to
                // j+num+znum-1 give the values for columns f(FXBbegin+1) to f(FXBbegin+znum).
                string sql1 = string.Format("insert into {0}(dqdm,levelnum", DBName);
                string tempCol = string.Empty;

                // Column names are two-digit and offset by FXBbegin: znum 3 with FXBbegin 10 gives
                // ", f11, f12, f13".
                for (int i = 1; i <= znum; i++)
                {
                    tempCol = string.Format("f{0:D2}", FXBbegin + i);
                    sql1 = sql1 + ", " + tempCol;
                }
                sql1 += ", lsjbdm) ";
                string tempsql = "values";
                string temp2 = string.Empty;

                List<DbParameter> parameters1 = new List<DbParameter>();
                int j = 0;
                // The do-while always processes at least one record and stops only when j lands
                // exactly on dblist.Count. dblist.Count must therefore be a positive multiple of
                // num+znum; otherwise the indexing runs past the end and throws.
                do
                {
                    temp2 = string.Format("(@dqdm{0},@levelnum{0}", j);
                    parameters1.Add(new MySqlParameter("@dqdm" + j, dblist[j + 1]));
                    parameters1.Add(new MySqlParameter("@levelnum" + j, dblist[j + 2]));

                    for (int i = 1; i <= znum; i++)
                    {
                        // Value parameters are named by their absolute dblist index. With num 4
                        // and znum 3, record 0 binds @f4..@f6 from dblist[4..6], j moves to 7, and
                        // record 1 binds @f11..@f13 with dqdm from dblist[8], so names never
                        // collide across records.
                        temp2 = temp2 + ", @f" + (j + num + i - 1);
                        parameters1.Add(new MySqlParameter("@f" + (j + num + i - 1), dblist[j + num + i - 1]));
                    }
                    temp2 += string.Format(", @lsjbdm{0})", j);
                    parameters1.Add(new MySqlParameter("@lsjbdm" + j, dblist[j + 3]));

                    j = j + znum + num;
                    // A comma follows every values tuple except the last, which yields
                    // "values(...),(...)".
                    if (j != dblist.Count)
                    {
                        temp2 += ",";
                    }

                    tempsql = tempsql + temp2;

                } while (j != dblist.Count);

                sql1 += tempsql;
                DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql1, parameters1.ToArray());
                return;
            }

            // Any schooldif other than "-1" adds a schooldif column, and one shared @schooldif
            // placeholder fills it in every tuple; the record layout is the same as in the branch
            // above.
            string sql = string.Format("insert into {0}(dqdm,schooldif,levelnum", DBName);

            string temp = string.Empty;
            for (int i = 1; i <= znum; i++)
            {
                temp = string.Format("f{0:D2}", FXBbegin + i);
                sql = sql + ", " + temp;
            }
            sql += ", lsjbdm) ";
            string tempsql1 = "values";
            string temp1 = string.Empty;

            // A null schooldif is stored as an empty string rather than as NULL.
            List<DbParameter> parameters = new List<DbParameter> { new MySqlParameter("@schooldif", schooldif ?? string.Empty) };
            int k = 0;
            // This loop has the same termination rule as the "-1" branch: dblist.Count must be a
            // positive multiple of num+znum.
            do
            {
                temp1 = string.Format("(@dqdm{0},@schooldif,@levelnum{0}", k);
                parameters.Add(new MySqlParameter("@dqdm" + k, dblist[k + 1]));
                parameters.Add(new MySqlParameter("@levelnum" + k, dblist[k + 2]));

                for (int i = 1; i <= znum; i++)
                {
                    temp1 = temp1 + ", @f" + (k + num + i - 1);
                    parameters.Add(new MySqlParameter("@f" + (k + num + i - 1), dblist[k + num + i - 1]));
                }
                temp1 += string.Format(", @lsjbdm{0})", k);
                parameters.Add(new MySqlParameter("@lsjbdm" + k, dblist[k + 3]));

                k = k + znum + num;
                if (k != dblist.Count)
                {
                    temp1 += ",";
                }

                tempsql1 = tempsql1 + temp1;


            } while (k != dblist.Count);

            sql += tempsql1;

            DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, parameters.ToArray());

        }


        /// <summary>
        /// 依据dqdm和lsjbdm查询(分析表专用)
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="dqdm"></param>
        /// <param name="lsjbdm"></param>
        /// <returns></returns>
        public bool CountDQDMAndLsjbdm(string DBName, string dqdm, string lsjbdm)
        {
            string sql = string.Format("select count(*) from {0} where dqdm=@dqdm and lsjbdm=@lsjbdm", DBName);
            DbParameter[] dbParam = new DbParameter[]
                {
                    new MySqlParameter("@dqdm", dqdm),
                    new MySqlParameter("@lsjbdm", lsjbdm)
                };

            // MySQL returns COUNT(*) as a 64-bit integer, so the boxed scalar is unboxed as long;
            // any count above zero means a matching row exists.
            long row = (long)DataBaseHelper.ExecuteScalar(CommandType.Text, sql, dbParam);
            return row != 0;
        }


        /// <summary>
        /// 依据dqdm和schooldif和lsjbdm在表中查询(分析表专用)
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="dqdm"></param>
        /// <param name="schooldif"></param>
        /// <param name="lsjbdm"></param>
        /// <returns></returns>
        public bool CountDqdmAndSchooldifAndLsjbdm(string DBName, string dqdm, string schooldif, string lsjbdm)
        {
            // A null or empty schooldif leaves the schooldif condition out of the text, so rows
            // match on dqdm and lsjbdm alone.
            string sql = string.IsNullOrEmpty(schooldif)
                ? string.Format("select count(*) from {0} where dqdm=@dqdm  and lsjbdm=@lsjbdm", DBName)
                : string.Format("select count(*) from {0} where dqdm=@dqdm and schooldif=@schooldif and lsjbdm=@lsjbdm", DBName);
            DbParameter[] dbParam = new DbParameter[]
                {
                    new MySqlParameter("@dqdm", dqdm),
                    new MySqlParameter("@schooldif", schooldif),
                    new MySqlParameter("@lsjbdm", lsjbdm)
                };

            long row = (long)DataBaseHelper.ExecuteScalar(CommandType.Text, sql, dbParam);
            return row != 0;
        }

        public DataTable SelectOne(string DBName, string dqdm, string sch = null)
        {
            // The count comes back as a one-row table with a "count" column rather than as a
            // scalar; sch null counts every schooldif for the dqdm.
            string sql = string.Format("select count(*) as count from {0} where dqdm=@dqdm", DBName);
            if (sch != null)
            {
                sql += " and schooldif=@sch";
            }
            DbParameter[] dbParam = new DbParameter[]
                {
                    new MySqlParameter("@dqdm", dqdm),
                    new MySqlParameter("@sch", sch)
                };

            return DataBaseHelper.GetDataTable(CommandType.Text, sql, dbParam);
        }

        /// <summary>
        /// 在分析表中查询(分析表专用)
        /// </summary>
        /// <returns></returns>
        public DataTable SelectFenXiBiaoTable()
        {
            // Unlike SelectDelete, duplicate TableName values are kept and GetDataTable's result
            // is passed back without turning an empty table into null.
            string sql = "SELECT TableName FROM " + SqlHelper.DBMainName + ".`fxbinfo`";
            return DataBaseHelper.GetDataTable(CommandType.Text, sql);

        }

        /// <summary>
        /// 根据TableNameEx查询得到FXB的model列表
        /// </summary>
        /// <param name="tablenameEX"></param>
        /// <returns></returns>
        public ModelFXBInfo GetFxbInfoByTableNameEX(string tablenameEX)
        {
            string sql = "SELECT * FROM " + SqlHelper.DBMainName + ".fxbinfo where TableNameEX = @tablenameEX";
            DbParameter[] dbParam = new DbParameter[]
                {
                    new MySqlParameter("@tablenameEX", tablenameEX)
                };
            // The method returns on the first row read. If several fxbinfo rows share the
            // TableNameEX, only one is used, and the query sets no order to decide which.
            using (DbDataReader dr = DataBaseHelper.ExecuteReader(CommandType.Text, sql, dbParam))
            {
                while (dr.Read())
                {
                    return new ModelFXBInfo(dr);
                }
            }

            // Reached only when no row matches.
            return null;
        }

        /// <summary>
        /// 更改表的列的类型(分析表专用)
        /// </summary>
        /// <param name="sql"></param>
        public void Update(string sql)
        {
            // The statement runs exactly as given, with no parameters and no transaction.
            DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
        }

        /// <summary>
        /// 得到详情的表名
        /// </summary>
        /// <returns></returns>
        public DataTable SelectTableNameDeTail()
        {
            // Returns TableNameEX for every fxbinfo row, duplicates included, with no null
            // conversion.
            string sql = "SELECT TableNameEX FROM " + SqlHelper.DBMainName + ".`fxbinfo`";
            return DataBaseHelper.GetDataTable(CommandType.Text, sql);

        }

        /// <summary>
        /// 查询fxbinfo中的关键字段
        /// </summary>
        /// <returns></returns>
        public DataTable GetTableFXBInfo()
        {
            // Returns five key columns for every fxbinfo row.
            string sql = "SELECT FXBBH,TABLENAME,biaoti1,biaoti2,TableNameEx FROM " + SqlHelper.DBMainName + ".fxbinfo";
            return DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }

        /// <summary>
        /// 更新FXB的各个Table对应的Lastyear表中数据
        /// </summary>
        /// <param name="tablename">表名</param>
        /// <param name="sql">要更新表的列名的赋值部份sql命令
        /// 要求：sql = column_name = new_value</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="schooldif">学校类型（-1为非职高）</param>
        /// <param name="lsjbdm">学校举办隶属关系</param>
        /// <returns></returns>
        public bool UpdateLastyear(string tablename, string sql, string dqdm, string schooldif, string lsjbdm)
        {
            // No SET parameters are supplied, so the sql assignment list must carry literal values
            // rather than placeholders.
            return UpdateLastyear(tablename, sql, dqdm, schooldif, lsjbdm, new List<DbParameter>());
        }

        private bool UpdateLastyear(string tablename, string sql, string dqdm, string schooldif, string lsjbdm, List<DbParameter> setParameters)
        {
            try
            {
                // Copies the caller's SET parameters so that adding the WHERE parameters does not
                // change the list the caller passed in.
                List<DbParameter> parameters = new List<DbParameter>(setParameters);
                string updateSql = string.Empty;
                // sql fills the SET clause, for example "f01=@set2,f02=@set3" as built by
                // InsertLastyear, and the row is picked by dqdm and lsjbdm.
                updateSql = "update " + tablename + " set " + sql + " where dqdm=@dqdm and lsjbdm = @lsjbdm";
                parameters.Add(new MySqlParameter("@dqdm", dqdm));
                parameters.Add(new MySqlParameter("@lsjbdm", lsjbdm));
                // Only null omits the schooldif condition; any other value, including an empty
                // string, is matched.
                if (schooldif != null)
                {
                    updateSql = updateSql + " and schooldif=@schooldif";
                    parameters.Add(new MySqlParameter("@schooldif", schooldif));
                }

                int result = DataBaseHelper.ExecuteNonQuery(CommandType.Text, updateSql, parameters.ToArray());
                // Returns true when ExecuteNonQuery reports more than zero rows and false
                // otherwise; exceptions are also turned into false after logging.
                if (result > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                log.Error("将通过本年公式计算出的上年数据更新到今年数据的上年表中出错--UpdateLastyear", e);
                return false;
            }
        }

        /// <summary>
        /// 拼接Sql并批量插入FXB的各个Table对应的Lastyear表中数据
        /// </summary>
        /// <param name="lastyearDbName">上年数据库名</param>
        /// <param name="currentSettingDT">当年录入系统的FXB中的公式维护的表的所有数据的集合</param>
        /// <param name="schooldifDbDictionary">学校类型（-1为非职高）的历史维护数据集</param>
        /// <returns></returns>
        public bool InsertLastyear(string lastyearDbName, DataTable currentSettingDT, Dictionary<string, string> schooldifDbDictionary)
        {
            try
            {
                string sql = string.Empty;
                List<string> column_list = new List<string>();
                List<string> values_list = new List<string>();
                StringBuilder sb_columns = new StringBuilder();
                StringBuilder sb_value = new StringBuilder();
                bool isExist = false;
                string update_column_and_value = string.Empty;
                string tempCondition = string.Empty;
                string tempLsjbdm = string.Empty;
                bool result = false;
                List<DbParameter> insertParameters = new List<DbParameter>();
                // The existence check goes through the IDALFxb implementation resolved by
                // DALResolver, and false is returned if none is available.
                IDALFxb Idal = DALResolver.Instance.Resolve<IDALFxb>();
                if (Idal == null)
                {
                    return false;
                }

                // The insert column list keeps the DataTable's column order, and each row's
                // placeholders are appended in that same order, so the DataTable's column names
                // must match the target table's.
                for (int column = 0; column < currentSettingDT.Columns.Count; column++)
                {
                    column_list.Add(currentSettingDT.Columns[column].ColumnName);
                }
                sb_columns.Append(String.Join(",", column_list));
                for (int row = 0; row < currentSettingDT.Rows.Count; row++)
                {
                    string schooldif = null;
                    // Columns before index 2 are left out of the UPDATE SET list; in the schooldif
                    // case the start moves to 3.
                    int startColumnIndex = 2;
                    tempCondition = currentSettingDT.Rows[row]["dqdm"].ToString();
                    //添加职高教育分类判断条件
                    if (schooldifDbDictionary != null && schooldifDbDictionary.ContainsValue(lastyearDbName))
                    {
                        // The schooldif condition is used only when lastyearDbName appears among
                        // the dictionary's values; otherwise schooldif stays null and
                        // UpdateLastyear does not filter on it.
                        schooldif = currentSettingDT.Rows[row]["schooldif"].ToString();
                        startColumnIndex = 3;
                    }
                    tempLsjbdm = currentSettingDT.Rows[row]["lsjbdm"].ToString();
                    // Each row is routed by whether a row with the same dqdm, schooldif and lsjbdm
                    // already exists in the last-year table: existing rows are updated at once,
                    // and new rows are queued for the batch insert.
                    isExist = Idal.CountDqdmAndSchooldifAndLsjbdm(lastyearDbName, tempCondition, schooldif, tempLsjbdm);
                    if (isExist)
                    {
                        //执行 update sql 和 CountDqdmAndSchooldifAndLsjbdm
                        update_column_and_value = string.Empty;
                        List<DbParameter> updateParameters = new List<DbParameter>();
                        // The loop stops one short of Columns.Count, so the last column is never
                        // part of the SET list.
                        for (;startColumnIndex < currentSettingDT.Columns.Count-1; startColumnIndex++)
                        {
                            string column_name = currentSettingDT.Columns[startColumnIndex].ColumnName.ToString();
                            object column_value = currentSettingDT.Rows[row][startColumnIndex];
                            // A schooldif column is sent as text. Other blank cells become
                            // -999999, and non-blank cells are passed as they stand, without the
                            // numeric check the insert path applies.
                            if (column_name.ToLower() == "schooldif")
                            {
                                column_value = column_value.ToString();
                            }
                            else if (string.IsNullOrWhiteSpace(column_value.ToString()))
                            {
                                column_value = -999999;
                            }
                            // Parameter names come from the column index, so they are unique
                            // within the statement: columns 2 "f01" and 3 "f02" give
                            // "f01=@set2,f02=@set3".
                            string parameterName = "@set" + startColumnIndex;
                            updateParameters.Add(new MySqlParameter(parameterName, column_value));
                            if (string.IsNullOrEmpty(update_column_and_value)) 
                            {
                                update_column_and_value = column_name + "=" + parameterName;
                            }
                            else
                            {
                                update_column_and_value = update_column_and_value + "," + column_name + "=" + parameterName;
                            }

                        }
                        // result is overwritten by each update, so after the loop it holds the
                        // outcome of the last update.
                        result = UpdateLastyear(lastyearDbName, update_column_and_value, tempCondition, schooldif, tempLsjbdm, updateParameters);
                    }
                    else
                    {
                        // 执行 insert sql 和 CountDqdmAndSchooldifAndLsjbdm
                        List<string> tempVale = new List<string>();
                        StringBuilder sb_tempVale = new StringBuilder();
                        for (int column = 0; column < currentSettingDT.Columns.Count; column++)
                        {
                            // Insert placeholders are named by row and column, for example @r2c5,
                            // because every new row shares one parameter list and one statement.
                            string parameterName = string.Format("@r{0}c{1}", row, column);
                            // && binds tighter than ||, so this branch covers column 0 always and
                            // column 3 only when schooldif is non-empty; those cells are sent as
                            // text unchanged.
                            if (column == 0 || column == 3 && !string.IsNullOrEmpty(schooldif))
                            {
                                insertParameters.Add(new MySqlParameter(parameterName, currentSettingDT.Rows[row][column].ToString()));
                            }
                            else if (string.IsNullOrWhiteSpace(currentSettingDT.Rows[row][column].ToString()) 
                                || !double.TryParse(currentSettingDT.Rows[row][column].ToString(), out double parsedValue) || double.IsNaN(parsedValue) || 
                                string.IsNullOrWhiteSpace(currentSettingDT.Rows[row][column].ToString()))
                            {
                                // A cell that is blank, does not parse as a double, or parses to
                                // NaN is stored as "-999999". For example "abc" gives "-999999",
                                // while "12.5" falls through and keeps the cell's own value.
                                insertParameters.Add(new MySqlParameter(parameterName, (-999999).ToString()));
                            }
                            else
                            {
                                insertParameters.Add(new MySqlParameter(parameterName, currentSettingDT.Rows[row][column]));
                            }
                            tempVale.Add(parameterName);
                        }
                        // Joins one row's placeholders with commas, ready to become a single
                        // tuple.
                        sb_tempVale.Append(String.Join(",", tempVale));
                        values_list.Add(sb_tempVale.ToString());

                    }
                       
                }
                // With no new rows, no insert is sent and result keeps its last value.
                if (values_list.Count > 0)
                {
                    // Joining with "),(" inside outer parentheses produces "values
                    // (@r0c0,@r0c1),(@r2c0,@r2c1)". Row numbers skip the rows that were updated.
                    // The updates have already run before this insert, so an insert failure leaves
                    // them in place while the catch returns false.
                    sb_value.Append(String.Join("),(", values_list));
                    sql = "insert into " + lastyearDbName + " (" + sb_columns + ") values (" + sb_value + ")";
                    int reslutnum = DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, insertParameters.ToArray());
                    if (reslutnum > 0)
                    {
                        result = true;
                    }
                }
                // Returns true if the batch insert affected rows. Otherwise it returns the last
                // UpdateLastyear result, or false when no row took either path, such as for an
                // empty DataTable.
                return result;
            }
            catch (Exception e)
            {
                log.Error("将去年的数据插入到今年库中的上年表中出错--InsertLastyear", e);
                return false;
            }
        }

        /// <summary>
        /// 创建临时的中间表，让一些老的fxb表兼容本年的数据
        /// </summary>
        /// <param name="FXBneedZB_list">保存计算的fxb表包含的z集合</param>
        /// <returns></returns>
        public bool DataPreProcess_CreateDB(List<FXBneedZB> FXBneedZB_list)
        {
            // Each entry yields three statements in order: drop any old copy, recreate it, and
            // index it. A name that appears twice in the list is simply dropped and rebuilt.
            string sqldrop = "DROP TABLE IF EXISTS `{0}`";
            // WHERE 1=2 matches no row, so the new table takes the source table's columns but none
            // of its data.
            string sql = "CREATE TABLE `{0}` SELECT * FROM `{1}` WHERE 1=2";
            // CREATE TABLE ... SELECT does not carry over the source's indexes, so the lookup
            // index on dqdm, lsjbdm and xuhao is added explicitly.
            string sql_add_indexs = "ALTER TABLE `{0}` ADD INDEX index_dqdm_xuhao(dqdm,lsjbdm,xuhao)";
            List<string> lstSql = new List<string>();
            for (int i = 0; i < FXBneedZB_list.Count; i++)
            {
                string tableName = FXBneedZB_list[i].ZBTableName;
                // z5_2 with lsgxdm "2" is built as z5_2_another_fxb, while other entries get only
                // the "_fxb" suffix; z6_1 becomes z6_1_fxb.
                if (tableName == "z5_2" && FXBneedZB_list[i].lsgxdm == "2")
                {
                    tableName += "_another";
                }
                tableName += "_fxb";
                lstSql.Add(string.Format(sqldrop, tableName));
                lstSql.Add(string.Format(sql, tableName, FXBneedZB_list[i].ZBTableName));
                lstSql.Add(string.Format(sql_add_indexs, tableName));
            }
           // MySQL commits DROP, CREATE and ALTER implicitly, so if a statement fails partway, the
           // tables handled before it stay created even though RunAsTransaction rolls back and
           // returns false.
           return RunAsTransaction(lstSql);
        }

        /// <summary>
        /// （分年度）获取过滤表中多行dqdm=当前地区内容
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="sql"></param>
        /// <param name="dqdm"></param>
        /// <param name="xuhao"></param>
        /// <returns></returns>
        public DataTable SelectDataMulLine(string tablename, string sql, string dqdm, List<string> xuhao,int lsjbdm)
        {
            // lsjbdm is an int formatted straight into the text rather than bound; lsjbdm 2 gives
            // "lsjbdm = 2". xuhao must be non-empty because xuhao[0] is read directly.
            string selectsql = string.Format(
                    "select {0} from {1} where dqdm=@dqdm and lsjbdm = {2} and (xuhao=@xuhao0 ",
                    sql, tablename, lsjbdm);
            List<DbParameter> parameters = new List<DbParameter>
                {
                    new MySqlParameter("@dqdm", dqdm),
                    new MySqlParameter("@xuhao0", xuhao[0])
                };

            // Each further xuhao adds an OR term inside the parenthesis that the closing text ends
            // with ") group by xuhao order by xuhao".
            for (int i = 1; i < xuhao.Count; i++)
            {
                selectsql += string.Format(" or xuhao=@xuhao{0}", i);
                parameters.Add(new MySqlParameter("@xuhao" + i, xuhao[i]));
            }

            selectsql += " ) group by xuhao order by xuhao";
            return DataBaseHelper.GetDataTable(CommandType.Text, selectsql, parameters.ToArray());
        }

        /// <summary>
        /// （n）是过滤表取的某一行中对应教育部门表中的序号  以及 过滤表中的某个地区dqdm
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="sql">过滤表的字段</param>
        /// <param name="dqdm">过滤表的地区</param>
        /// <param name="xuhao">教育部门表过滤出来的序号</param>
        /// <returns></returns>
        public DataTable SelectDataLine(string tablename, string sql, string dqdm, List<string> xuhao, int lsjbdm)
        {
            // Same filter as the lsjbdm overload of SelectDataMulLine, with the same non-empty
            // xuhao requirement.
            string selectsql = string.Format(
                    "select {0} from {1}  where dqdm=@dqdm and lsjbdm ={2} and (xuhao=@xuhao0",
                    sql, tablename, lsjbdm);
            List<DbParameter> parameters = new List<DbParameter>
                {
                    new MySqlParameter("@dqdm", dqdm),
                    new MySqlParameter("@xuhao0", xuhao[0])
                };

            for (int i = 1; i < xuhao.Count; i++)
            {
                selectsql += string.Format(" or xuhao=@xuhao{0}", i);
                parameters.Add(new MySqlParameter("@xuhao" + i, xuhao[i]));
            }

            // Without grouping or ordering, every matching row is returned, duplicates of a xuhao
            // included, in no order the query specifies.
            selectsql += ")";
            return DataBaseHelper.GetDataTable(CommandType.Text, selectsql, parameters.ToArray());
        }

        /// <summary>
        /// 如遇到数据库中存在市级或区县级的数据时，将市区级的地区代码替换为00
        /// 如130000jy中存在数据在df中但是代码是3001的数据则将其替换成00
        /// 因为在某些年的前10个中设置了区县级的数据，而在compare数据比对的时候在右侧显示时侯就
        /// 没有用00做判断条件而造成的问题
        /// </summary>
        /// <param name="tableName">数据库的表名称</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="newDqdm">替换后的地区代码</param>
        public void UpdateLastyear(string tableName, string dqdm, string newDqdm)
        {
            // Every row whose dqdm equals dqdm is rewritten, and rows that already carry newDqdm
            // are left as they are, so both sets end up under the same code.
            string updateSql = string.Format("update {0} set dqdm=@newDqdm where dqdm=@dqdm", tableName);
            DbParameter[] dbParam = new DbParameter[]
                {
                    new MySqlParameter("@newDqdm", newDqdm),
                    new MySqlParameter("@dqdm", dqdm)
                };
            DataBaseHelper.ExecuteNonQuery(CommandType.Text, updateSql, dbParam);
        }

        public List<ModelFXBInfo> SelectByIsZhuBiao(int isZhuBiao)
        {
            List<ModelFXBInfo> listFXBInfo = new List<ModelFXBInfo>();
            // Parameterized form of SelectNoF that accepts any IsZhuBiao value and returns a List
            // instead of an ObservableCollection.
            string sql = "SELECT * FROM " + SqlHelper.DBMainName + ".fxbinfo where IsZhuBiao=@IsZhuBiao";

            DbParameter[] dbParam = new DbParameter[]
                {
                    new MySqlParameter("@IsZhuBiao", isZhuBiao)
                };
            using (DbDataReader drTemp = DataBaseHelper.ExecuteReader(CommandType.Text, sql, dbParam))
            {
                while (drTemp.Read())
                {
                    listFXBInfo.Add(new ModelFXBInfo(drTemp));
                }
            }

            return listFXBInfo;
        }

        /// <summary>
        /// 根据DBName和dqdm检测数据库中存不存在记录
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public bool ExistRecord(string DBName, string dqdm)
        {
            // dqdm "00" counts the whole table; any other value counts only that exact dqdm.
            string sql = dqdm == "00"
                ? string.Format("select count(*) from {0} ", DBName)
                : string.Format("select count(*) from {0} where dqdm=@dqdm ", DBName);
            DbParameter[] dbParam = new DbParameter[]
                {
                    new MySqlParameter("@dqdm", dqdm)
                };

            long row = (long)DataBaseHelper.ExecuteScalar(CommandType.Text, sql, dbParam);
            return row != 0;
        }

        /// <summary>
        /// select 分析表的表名
        /// </summary>
        /// <returns></returns>
        public DataTable SelectZhuBiao()
        {
            // This query is not qualified with SqlHelper.DBMainName, so fxbinfo is read from the
            // connection's default database. An empty result becomes null.
            string sql = "SELECT DISTINCT(TableName) FROM fxbinfo where IsZhuBiao=1 ";
            DataTable dt = DataBaseHelper.GetDataTable(CommandType.Text, sql);
            if (dt != null && dt.Rows.Count != 0)
            {
                return dt;
            }
            else
            {
                return null;
            }
        }

        public void Delete(string tableName, List<string> dqdmList)
        {
            // A null or empty list returns before any SQL is built, which also avoids producing
            // "where ()".
            if (dqdmList == null || dqdmList.Count == 0)
            {
                return;
            }
            List<string> condition = new List<string>();
            List<DbParameter> dbParams = new List<DbParameter>();
            for (int i = 0; i < dqdmList.Count; i++)
            {
                condition.Add(string.Format("dqdm=@dqdm{0}", i));
                dbParams.Add(new MySqlParameter("@dqdm" + i, dqdmList[i]));
            }
            // ["01","02"] on table t gives "delete from t where (dqdm=@dqdm0 or dqdm=@dqdm1);".
            string sql = string.Format("delete from {0} where ({1});", tableName, string.Join(" or ", condition));

            DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, dbParams.ToArray());
        }

        public DataTable SelectDataMulLine(string tablename, string sql)
        {
            // Applies no filter, so the whole table is grouped into one row per xuhao, ascending.
            string selectsql = string.Format(
                    "select {0} from {1} group by xuhao order by xuhao ",
                    sql, tablename);
            return DataBaseHelper.GetDataTable(CommandType.Text, selectsql);
        }

        #region lastyear计算所有FXB使用方法

        /// <summary>
        /// 修改result_lastyear表数据
        /// </summary>
        /// <param name="curDqdm">当前登陆地区</param>
        /// <param name="lastyearDBName">上年数据库名</param>
        public void ResetF10_lastyearField15Field16(string curDqdm, string lastyearDBName)
        {
            // Every statement here is a multi-table UPDATE that joins f10_lastyear with z3_1 and
            // z5_1 from the database named lastyearDBName, which is formatted in as a schema
            // qualifier. xuhao 30 feeds f15 and xuhao 31 feeds f16. For city rows f.dqdm must
            // equal the last-year dqdm directly.
            var updateSqlBuilder = new StringBuilder();

            //1. 修改lsjbdm = 2的地市的值
            updateSqlBuilder.Append(string.Format(@"UPDATE f10_lastyear as f,{0}.z3_1 AS lastZ3,{0}.z5_1 as lastZ5 SET f15=IF((lastZ5.z02+lastZ5.z08)=0,-999999,12*(lastZ3.z03-lastZ3.z09-lastZ3.z10-lastZ3.z11-lastZ3.z12-lastZ3.z13-lastZ3.z14-lastZ3.z15-lastZ3.z17)/(lastZ5.z02*8.0+lastZ5.z08*4.0)) WHERE lastZ3.xuhao=30 AND lastZ3.lsjbdm=2 and lastZ5.xuhao=lastZ3.xuhao AND lastZ3.dqdm=lastZ5.dqdm AND lastZ3.lsjbdm= lastZ5.lsjbdm AND f.dqdm=lastZ3.dqdm;",
            lastyearDBName));
            // The IF writes -999999 when z02+z08 is 0 rather than dividing. For example, z03 of
            // 100 minus the listed columns totalling 20 gives 12*80=960, and with z02 10 and z08 0
            // the divisor is 80, so f16 becomes 12.
            updateSqlBuilder.Append(string.Format(@"UPDATE f10_lastyear as f,{0}.z3_1 AS lastZ3,{0}.z5_1 as lastZ5 SET f16=IF((lastZ5.z02+lastZ5.z08)=0,-999999,12*(lastZ3.z03-lastZ3.z09-lastZ3.z10-lastZ3.z11-lastZ3.z12-lastZ3.z13-lastZ3.z14-lastZ3.z15-lastZ3.z17)/(lastZ5.z02*8.0+lastZ5.z08*4.0)) WHERE lastZ3.xuhao=31 AND lastZ3.lsjbdm=2 and lastZ5.xuhao=lastZ3.xuhao AND lastZ3.dqdm=lastZ5.dqdm AND lastZ3.lsjbdm= lastZ5.lsjbdm AND f.dqdm=lastZ3.dqdm;",
            lastyearDBName));

            //2. 修改lsjbdm = 2的区县的值
            updateSqlBuilder.Append(string.Format(
                @"UPDATE f10_lastyear as f,changedqdm AS ch,{0}.z3_1 AS lastZ3,{0}.z5_1 as lastZ5 SET f15=IF((lastZ5.z02+lastZ5.z08)=0,-999999,12*(lastZ3.z03-lastZ3.z09-lastZ3.z10-lastZ3.z11-lastZ3.z12-lastZ3.z13-lastZ3.z14-lastZ3.z15-lastZ3.z17)/(lastZ5.z02*8.0+lastZ5.z08*4.0)) WHERE lastZ3.xuhao=30 AND lastZ3.lsjbdm=2 and lastZ5.xuhao=lastZ3.xuhao AND lastZ3.dqdm=lastZ5.dqdm AND lastZ3.lsjbdm= lastZ5.lsjbdm AND f.dqdm=ch.dqdm AND lastZ3.dqdm=ch.dqdmlastyear;",
                lastyearDBName));
            // For counties the changedqdm table maps last year's code (dqdmlastyear) to this
            // year's (dqdm), so renumbered regions still receive their values.
            updateSqlBuilder.Append(string.Format(
                @"UPDATE f10_lastyear as f,changedqdm AS ch,{0}.z3_1 AS lastZ3,{0}.z5_1 as lastZ5 SET f16=IF((lastZ5.z02+lastZ5.z08)=0,-999999,12*(lastZ3.z03-lastZ3.z09-lastZ3.z10-lastZ3.z11-lastZ3.z12-lastZ3.z13-lastZ3.z14-lastZ3.z15-lastZ3.z17)/(lastZ5.z02*8.0+lastZ5.z08*4.0)) WHERE lastZ3.xuhao=31 AND lastZ3.lsjbdm=2 and lastZ5.xuhao=lastZ3.xuhao AND lastZ3.dqdm=lastZ5.dqdm AND lastZ3.lsjbdm= lastZ5.lsjbdm AND f.dqdm=ch.dqdm AND lastZ3.dqdm=ch.dqdmlastyear;",
                lastyearDBName));

            // Province-wide rows (dqdm '00') are recomputed only when the signed-in area is "00",
            // once for lsjbdm 1 and once for lsjbdm 0, each matched on f.lsjbdm as well.
            if (curDqdm == "00")
            {
                //3. 修改lsjbdm = 1的全省数据的值
                updateSqlBuilder.Append(string.Format(
                    @"UPDATE f10_lastyear as f,{0}.z3_1 AS lastZ3,{0}.z5_1 as lastZ5 SET f15=IF((lastZ5.z02+lastZ5.z08)=0,-999999,12*(lastZ3.z03-lastZ3.z09-lastZ3.z10-lastZ3.z11-lastZ3.z12-lastZ3.z13-lastZ3.z14-lastZ3.z15-lastZ3.z17)/(lastZ5.z02*8.0+lastZ5.z08*4.0)) WHERE lastZ3.xuhao=30 AND lastZ3.lsjbdm=1 and lastZ5.xuhao=lastZ3.xuhao AND lastZ3.dqdm='00' and lastZ5.dqdm='00' AND lastZ3.lsjbdm= lastZ5.lsjbdm AND f.dqdm='00' AND f.lsjbdm=1;",
                    lastyearDBName));
                updateSqlBuilder.Append(string.Format(
                    @"UPDATE f10_lastyear as f,{0}.z3_1 AS lastZ3,{0}.z5_1 as lastZ5 SET f16=IF((lastZ5.z02+lastZ5.z08)=0,-999999,12*(lastZ3.z03-lastZ3.z09-lastZ3.z10-lastZ3.z11-lastZ3.z12-lastZ3.z13-lastZ3.z14-lastZ3.z15-lastZ3.z17)/(lastZ5.z02*8.0+lastZ5.z08*4.0)) WHERE lastZ3.xuhao=31 AND lastZ3.lsjbdm=1 and lastZ5.xuhao=lastZ3.xuhao AND lastZ3.dqdm='00' and lastZ5.dqdm='00' AND lastZ3.lsjbdm= lastZ5.lsjbdm AND f.dqdm='00' AND f.lsjbdm=1;",
                    lastyearDBName));

                //4. 修改lsjbdm = 0的全省数据的值
                updateSqlBuilder.Append(string.Format(
                    @"UPDATE f10_lastyear as f,{0}.z3_1 AS lastZ3,{0}.z5_1 as lastZ5 SET f15=IF((lastZ5.z02+lastZ5.z08)=0,-999999,12*(lastZ3.z03-lastZ3.z09-lastZ3.z10-lastZ3.z11-lastZ3.z12-lastZ3.z13-lastZ3.z14-lastZ3.z15-lastZ3.z17)/(lastZ5.z02*8.0+lastZ5.z08*4.0)) WHERE lastZ3.xuhao=30 AND lastZ3.lsjbdm=0 and lastZ5.xuhao=lastZ3.xuhao AND lastZ3.dqdm='00' and lastZ5.dqdm='00' AND lastZ3.lsjbdm= lastZ5.lsjbdm AND f.dqdm='00' AND f.lsjbdm=0;",
                    lastyearDBName));
                updateSqlBuilder.Append(string.Format(
                    @"UPDATE f10_lastyear as f,{0}.z3_1 AS lastZ3,{0}.z5_1 as lastZ5 SET f16=IF((lastZ5.z02+lastZ5.z08)=0,-999999,12*(lastZ3.z03-lastZ3.z09-lastZ3.z10-lastZ3.z11-lastZ3.z12-lastZ3.z13-lastZ3.z14-lastZ3.z15-lastZ3.z17)/(lastZ5.z02*8.0+lastZ5.z08*4.0)) WHERE lastZ3.xuhao=31 AND lastZ3.lsjbdm=0 and lastZ5.xuhao=lastZ3.xuhao AND lastZ3.dqdm='00' and lastZ5.dqdm='00' AND lastZ3.lsjbdm= lastZ5.lsjbdm AND f.dqdm='00' AND f.lsjbdm=0;",
                    lastyearDBName));
            }

            // All statements go out as one batch without parameters; with curDqdm other than "00"
            // the batch holds four updates, and with "00" it holds eight.
            DataBaseHelper.ExecuteNonQuery(CommandType.Text, updateSqlBuilder.ToString());
        }

        /// <summary>
        /// 计算F11_1_lastyear表数据
        /// </summary>
        /// <param name="curDqdm">当前登陆地区</param>
        /// <param name="lastyearDBName">上年数据库名</param>
        /// <param name="schooldif">职高属性</param>
        /// <param name="xuhaoList">序号列表</param>
        public void CaculateF11_1_lastyear(string curDqdm, string lastyearDBName, string schooldif, string[] xuhaoList)
        {
            // One @schooldif parameter, with null stored as "", is shared by every insert in the
            // batch.
            List<DbParameter> parameters = new List<DbParameter> { new MySqlParameter("@schooldif", schooldif ?? string.Empty) };
            string[] xuhaoSqlArray = new string[xuhaoList.Length];
            // Builds the xuhao OR terms. ["5","6"] gives "lastZ5.xuhao=@xuhao0 or
            // lastZ5.xuhao=@xuhao1", which the statements wrap in parentheses so the OR cannot
            // escape the ANDs that follow.
            for (int i = 0; i < xuhaoList.Length; i++)
            {
                xuhaoSqlArray[i] = string.Format("lastZ5.xuhao=@xuhao{0}", i);
                parameters.Add(new MySqlParameter("@xuhao" + i, xuhaoList[i]));
            }

            // The first insert, for cities, joins z5_1 and z6_1 on dqdm, xuhao and lsjbdm, keeps
            // lsjbdm 2 and writes one row per dqdm with lsjbdm 3. Only f02, f06, f07 and f13 are
            // computed, each as a two-decimal ratio over SUM(z20); for example SUM(z10) 50,
            // SUM(z17) 5 and SUM(z20) 20 give f02 = 2.25. The second insert does the same for
            // counties through changedqdm and takes levelnum from regioninfo.
            var insertSqlBuilder = new StringBuilder();
            //1. 计算地市级单位数据
            insertSqlBuilder.AppendFormat(@"INSERT INTO f11_1_lastyear(dqdm,levelnum,f01,f02,f03,f04,f05,f06,f07,f08,f09,f10,f11,f12,f13,f14,f15,schooldif,lsjbdm) SELECT lastZ5.dqdm,lastZ5.levelnum,-999999,IF(SUM(lastZ5.z20)=0,-999999,ROUND(1.0*(SUM(lastZ6.z10)-SUM(lastZ6.z17))/SUM(lastZ5.z20),2)),-999999,-999999,-999999,IF(SUM(lastZ5.z20)=0,-999999,ROUND(1.0*(SUM(lastZ6.z01)+SUM(lastZ6.z05))/SUM(lastZ5.z20),2)),IF(SUM(lastZ5.z20)=0,-999999,ROUND(1.0*(SUM(lastZ6.z02)+SUM(lastZ6.z06))/SUM(lastZ5.z20),2)),-999999,-999999,-999999,-999999,-999999,IF(SUM(lastZ5.z20)=0,-999999,ROUND(1.0*(SUM(lastZ6.z09))/SUM(lastZ5.z20),2)),-999999,-999999,@schooldif,3 FROM {1}.z5_1 AS lastZ5,{1}.z6_1 AS lastZ6 WHERE ({2}) AND lastZ5.lsjbdm=2 AND lastZ5.dqdm=lastZ6.dqdm AND lastZ5.xuhao=lastZ6.xuhao AND lastZ5.lsjbdm= lastZ6.lsjbdm group by dqdm;",
                schooldif, lastyearDBName, string.Join(" or ", xuhaoSqlArray));
            //2.计算区县级单位数据
            insertSqlBuilder.AppendFormat(@"INSERT INTO f11_1_lastyear(dqdm,levelnum,f01,f02,f03,f04,f05,f06,f07,f08,f09,f10,f11,f12,f13,f14,f15,schooldif,lsjbdm) SELECT ch.dqdm,r.levelnum,-999999,IF(SUM(lastZ5.z20)=0,-999999,ROUND(1.0*(SUM(lastZ6.z10)-SUM(lastZ6.z17))/SUM(lastZ5.z20),2)),-999999,-999999,-999999,IF(SUM(lastZ5.z20)=0,-999999,ROUND(1.0*(SUM(lastZ6.z01)+SUM(lastZ6.z05))/SUM(lastZ5.z20),2)),IF(SUM(lastZ5.z20)=0,-999999,ROUND(1.0*(SUM(lastZ6.z02)+SUM(lastZ6.z06))/SUM(lastZ5.z20),2)),-999999,-999999,-999999,-999999,-999999,IF(SUM(lastZ5.z20)=0,-999999,ROUND(1.0*(SUM(lastZ6.z09))/SUM(lastZ5.z20),2)),-999999,-999999,@schooldif,3 FROM changedqdm AS ch,regioninfo as r,{1}.z5_1 AS lastZ5,{1}.z6_1 AS lastZ6 WHERE ({2}) AND lastZ5.lsjbdm=2 AND lastZ5.dqdm=lastZ6.dqdm AND lastZ5.xuhao=lastZ6.xuhao AND lastZ5.lsjbdm= lastZ6.lsjbdm AND lastZ5.dqdm=ch.dqdmlastyear AND ch.dqdm=r.dqdm group by dqdm;",
                schooldif, lastyearDBName, string.Join(" or ", xuhaoSqlArray));
            //3.计算省级全省数据
            if (curDqdm == "00")
            {
                // Province rows are written with dqdm '00' and levelnum -1; this one takes lsjbdm
                // 0 from the source, and the next takes lsjbdm 1.
                insertSqlBuilder.AppendFormat(@"INSERT INTO f11_1_lastyear(dqdm,levelnum,f01,f02,f03,f04,f05,f06,f07,f08,f09,f10,f11,f12,f13,f14,f15,schooldif,lsjbdm) SELECT '00',-1, -999999,IF(SUM(lastZ5.z20)=0,-999999,ROUND(1.0*(SUM(lastZ6.z10)-SUM(lastZ6.z17))/SUM(lastZ5.z20),2)),-999999,-999999,-999999,IF(SUM(lastZ5.z20)=0,-999999,ROUND(1.0*(SUM(lastZ6.z01)+SUM(lastZ6.z05))/SUM(lastZ5.z20),2)),IF(SUM(lastZ5.z20)=0,-999999,ROUND(1.0*(SUM(lastZ6.z02)+SUM(lastZ6.z06))/SUM(lastZ5.z20),2)),-999999,-999999,-999999,-999999,-999999,IF(SUM(lastZ5.z20)=0,-999999,ROUND(1.0*(SUM(lastZ6.z09))/SUM(lastZ5.z20),2)),-999999,-999999,@schooldif,0 FROM {1}.z5_1 AS lastZ5,{1}.z6_1 AS lastZ6 WHERE ({2}) AND lastZ5.lsjbdm=0 AND lastZ5.dqdm='00' and lastZ6.dqdm='00' AND lastZ5.xuhao=lastZ6.xuhao AND lastZ5.lsjbdm= lastZ6.lsjbdm;",
                    schooldif, lastyearDBName, string.Join(" or ", xuhaoSqlArray));
                insertSqlBuilder.AppendFormat(@"INSERT INTO f11_1_lastyear(dqdm,levelnum,f01,f02,f03,f04,f05,f06,f07,f08,f09,f10,f11,f12,f13,f14,f15,schooldif,lsjbdm) SELECT '00',-1, -999999,IF(SUM(lastZ5.z20)=0,-999999,ROUND(1.0*(SUM(lastZ6.z10)-SUM(lastZ6.z17))/SUM(lastZ5.z20),2)),-999999,-999999,-999999,IF(SUM(lastZ5.z20)=0,-999999,ROUND(1.0*(SUM(lastZ6.z01)+SUM(lastZ6.z05))/SUM(lastZ5.z20),2)),IF(SUM(lastZ5.z20)=0,-999999,ROUND(1.0*(SUM(lastZ6.z02)+SUM(lastZ6.z06))/SUM(lastZ5.z20),2)),-999999,-999999,-999999,-999999,-999999,IF(SUM(lastZ5.z20)=0,-999999,ROUND(1.0*(SUM(lastZ6.z09))/SUM(lastZ5.z20),2)),-999999,-999999,@schooldif,1 FROM {1}.z5_1 AS lastZ5,{1}.z6_1 AS lastZ6 WHERE ({2}) AND lastZ5.lsjbdm=1 AND lastZ5.dqdm='00' and lastZ6.dqdm='00' AND lastZ5.xuhao=lastZ6.xuhao AND lastZ5.lsjbdm= lastZ6.lsjbdm;",
                    schooldif, lastyearDBName, string.Join(" or ", xuhaoSqlArray));

                // This runs after the inserts in the same batch, so any '00' rows they wrote with
                // lsjbdm 3 are relabelled 2.
                insertSqlBuilder.Append("update f11_1_lastyear set lsjbdm=2 where dqdm='00' and lsjbdm=3;");
            }

            // Rows are only appended, with no check for existing ones, so a second run over a
            // table that has not been cleared adds another set.
            DataBaseHelper.ExecuteNonQuery(CommandType.Text, insertSqlBuilder.ToString(), parameters.ToArray());
        }

        /// <summary>
        /// 计算F11_2_lastyear表数据
        /// </summary>
        /// <param name="curDqdm">当前登陆地区</param>
        /// <param name="lastyearDBName">上年数据库名</param>
        /// <param name="schooldif">职高属性</param>
        /// <param name="xuhaoList">序号列表</param>
        public void CaculateF11_2_lastyear(string curDqdm, string lastyearDBName, string schooldif, string[] xuhaoList)
        {
            // Same parameter layout as CaculateF11_1_lastyear, but the xuhao terms test the
            // lastZ5_1 alias.
            List<DbParameter> parameters = new List<DbParameter> { new MySqlParameter("@schooldif", schooldif ?? string.Empty) };
            string[] xuhaoSqlArray = new string[xuhaoList.Length];
            for (int i = 0; i < xuhaoList.Length; i++)
            {
                xuhaoSqlArray[i] = string.Format("lastZ5_1.xuhao=@xuhao{0}", i);
                parameters.Add(new MySqlParameter("@xuhao" + i, xuhaoList[i]));
            }

            var insertSqlBuilder = new StringBuilder();
            // Same pattern as f11_1 except that the two z5 tables and the two z6 tables are joined
            // on dqdm, xuhao and lsjbdm and their sums combined. f02, for example, becomes
            // (z6_1.z10 - z6_1.z17 + z6_2.z10 - z6_2.z17) / (z5_1.z20 + z5_2.z20), and -999999 is
            // written when the divisor is 0.
            insertSqlBuilder.AppendFormat(@"INSERT INTO f11_2_lastyear(dqdm,levelnum,f01,f02,f03,f04,f05,f06,f07,f08,f09,f10,f11,f12,f13,f14,f15,schooldif,lsjbdm) SELECT lastZ5_1.dqdm,lastZ5_1.levelnum,-999999,IF(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)=0,-999999,ROUND(1.0*(SUM(lastZ6_1.z10)-SUM(lastZ6_1.z17)+SUM(lastZ6_2.z10)-SUM(lastZ6_2.z17))/(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)),2)),-999999,-999999,-999999,IF(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)=0,-999999,ROUND(1.0*(SUM(lastZ6_1.z01)+SUM(lastZ6_1.z05)+SUM(lastZ6_2.z01)+SUM(lastZ6_2.z05))/(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)),2)),IF(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)=0,-999999,ROUND(1.0*(SUM(lastZ6_1.z02)+SUM(lastZ6_1.z06)+SUM(lastZ6_2.z02)+SUM(lastZ6_2.z06))/(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)),2)),-999999,-999999,-999999,-999999,-999999,IF(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)=0,-999999,ROUND(1.0*(SUM(lastZ6_1.z09)+SUM(lastZ6_2.z09))/(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)),2)),-999999,-999999,@schooldif,3 FROM {1}.z5_1 AS lastZ5_1,{1}.z5_2 AS lastZ5_2,{1}.z6_1 AS lastZ6_1,{1}.z6_2 AS lastZ6_2 WHERE ({2}) AND lastZ5_1.lsjbdm=2 AND lastZ5_1.dqdm=lastZ5_2.dqdm AND lastZ5_1.dqdm=lastZ6_1.dqdm AND lastZ5_1.dqdm=lastZ6_2.dqdm AND lastZ5_1.xuhao=lastZ5_2.xuhao AND lastZ5_1.xuhao=lastZ6_1.xuhao AND lastZ5_1.xuhao=lastZ6_2.xuhao AND lastZ5_1.lsjbdm= lastZ5_2.lsjbdm AND lastZ5_1.lsjbdm= lastZ6_1.lsjbdm AND lastZ5_1.lsjbdm= lastZ6_2.lsjbdm group by dqdm;",
                schooldif, lastyearDBName, string.Join(" or ", xuhaoSqlArray));
            //2.计算区县级单位数据
            insertSqlBuilder.AppendFormat(@"INSERT INTO f11_2_lastyear(dqdm,levelnum,f01,f02,f03,f04,f05,f06,f07,f08,f09,f10,f11,f12,f13,f14,f15,schooldif,lsjbdm) SELECT ch.dqdm,r.levelnum,-999999,IF(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)=0,-999999,ROUND(1.0*(SUM(lastZ6_1.z10)-SUM(lastZ6_1.z17)+SUM(lastZ6_2.z10)-SUM(lastZ6_2.z17))/(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)),2)),-999999,-999999,-999999,IF(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)=0,-999999,ROUND(1.0*(SUM(lastZ6_1.z01)+SUM(lastZ6_1.z05)+SUM(lastZ6_2.z01)+SUM(lastZ6_2.z05))/(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)),2)),IF(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)=0,-999999,ROUND(1.0*(SUM(lastZ6_1.z02)+SUM(lastZ6_1.z06)+SUM(lastZ6_2.z02)+SUM(lastZ6_2.z06))/(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)),2)),-999999,-999999,-999999,-999999,-999999,IF(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)=0,-999999,ROUND(1.0*(SUM(lastZ6_1.z09)+SUM(lastZ6_2.z09))/(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)),2)),-999999,-999999,@schooldif,3 FROM changedqdm AS ch,regioninfo as r,{1}.z5_1 AS lastZ5_1,{1}.z5_2 AS lastZ5_2,{1}.z6_1 AS lastZ6_1,{1}.z6_2 AS lastZ6_2 WHERE ({2}) AND lastZ5_1.lsjbdm=2 AND lastZ5_1.dqdm=lastZ5_2.dqdm AND lastZ5_1.dqdm=lastZ6_1.dqdm AND lastZ5_1.dqdm=lastZ6_2.dqdm AND lastZ5_1.xuhao=lastZ5_2.xuhao AND lastZ5_1.xuhao=lastZ6_1.xuhao AND lastZ5_1.xuhao=lastZ6_2.xuhao AND lastZ5_1.lsjbdm= lastZ5_2.lsjbdm  AND lastZ5_1.lsjbdm= lastZ6_1.lsjbdm AND lastZ5_1.lsjbdm= lastZ6_2.lsjbdm AND lastZ5_1.dqdm=ch.dqdmlastyear AND ch.dqdm=r.dqdm group by dqdm;",
                schooldif, lastyearDBName, string.Join(" or ", xuhaoSqlArray));
            //3.计算省级全省数据
            if (curDqdm == "00")
            {
                // Province rows for lsjbdm 0 and, in the next statement, lsjbdm 1 require dqdm
                // '00' in all four source tables.
                insertSqlBuilder.AppendFormat(@"INSERT INTO f11_2_lastyear(dqdm,levelnum,f01,f02,f03,f04,f05,f06,f07,f08,f09,f10,f11,f12,f13,f14,f15,schooldif,lsjbdm) SELECT '00',-1, -999999,IF(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)=0,-999999,ROUND(1.0*(SUM(lastZ6_1.z10)-SUM(lastZ6_1.z17)+SUM(lastZ6_2.z10)-SUM(lastZ6_2.z17))/(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)),2)),-999999,-999999,-999999,IF(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)=0,-999999,ROUND(1.0*(SUM(lastZ6_1.z01)+SUM(lastZ6_1.z05)+SUM(lastZ6_2.z01)+SUM(lastZ6_2.z05))/(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)),2)),IF(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)=0,-999999,ROUND(1.0*(SUM(lastZ6_1.z02)+SUM(lastZ6_1.z06)+SUM(lastZ6_2.z02)+SUM(lastZ6_2.z06))/(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)),2)),-999999,-999999,-999999,-999999,-999999,IF(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)=0,-999999,ROUND(1.0*(SUM(lastZ6_1.z09)+SUM(lastZ6_2.z09))/(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)),2)),-999999,-999999,@schooldif,0 FROM {1}.z5_1 AS lastZ5_1,{1}.z5_2 AS lastZ5_2,{1}.z6_1 AS lastZ6_1,{1}.z6_2 AS lastZ6_2 WHERE ({2}) AND lastZ5_1.lsjbdm=0 AND lastZ5_1.dqdm='00' AND lastZ5_2.dqdm='00' and lastZ6_1.dqdm='00' AND lastZ6_2.dqdm='00' AND lastZ5_1.xuhao=lastZ5_2.xuhao AND lastZ5_1.xuhao=lastZ6_1.xuhao AND lastZ5_1.xuhao=lastZ6_2.xuhao AND lastZ5_1.lsjbdm= lastZ5_2.lsjbdm AND lastZ5_1.lsjbdm= lastZ6_1.lsjbdm AND lastZ5_1.lsjbdm= lastZ6_2.lsjbdm;",
                    schooldif, lastyearDBName, string.Join(" or ", xuhaoSqlArray));
                insertSqlBuilder.AppendFormat(@"INSERT INTO f11_2_lastyear(dqdm,levelnum,f01,f02,f03,f04,f05,f06,f07,f08,f09,f10,f11,f12,f13,f14,f15,schooldif,lsjbdm) SELECT '00',-1, -999999,IF(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)=0,-999999,ROUND(1.0*(SUM(lastZ6_1.z10)-SUM(lastZ6_1.z17)+SUM(lastZ6_2.z10)-SUM(lastZ6_2.z17))/(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)),2)),-999999,-999999,-999999,IF(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)=0,-999999,ROUND(1.0*(SUM(lastZ6_1.z01)+SUM(lastZ6_1.z05)+SUM(lastZ6_2.z01)+SUM(lastZ6_2.z05))/(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)),2)),IF(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)=0,-999999,ROUND(1.0*(SUM(lastZ6_1.z02)+SUM(lastZ6_1.z06)+SUM(lastZ6_2.z02)+SUM(lastZ6_2.z06))/(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)),2)),-999999,-999999,-999999,-999999,-999999,IF(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)=0,-999999,ROUND(1.0*(SUM(lastZ6_1.z09)+SUM(lastZ6_2.z09))/(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)),2)),-999999,-999999,@schooldif,1 FROM {1}.z5_1 AS lastZ5_1,{1}.z5_2 AS lastZ5_2,{1}.z6_1 AS lastZ6_1,{1}.z6_2 AS lastZ6_2 WHERE ({2}) AND lastZ5_1.lsjbdm=1 AND lastZ5_1.dqdm='00' AND lastZ5_2.dqdm='00' and lastZ6_1.dqdm='00' AND lastZ6_2.dqdm='00' AND lastZ5_1.xuhao=lastZ5_2.xuhao AND lastZ5_1.xuhao=lastZ6_1.xuhao AND lastZ5_1.xuhao=lastZ6_2.xuhao AND lastZ5_1.lsjbdm= lastZ5_2.lsjbdm AND lastZ5_1.lsjbdm= lastZ6_1.lsjbdm AND lastZ5_1.lsjbdm= lastZ6_2.lsjbdm;",
                    schooldif, lastyearDBName, string.Join(" or ", xuhaoSqlArray));

                // Runs after the inserts, so '00' rows written with lsjbdm 3 become lsjbdm 2, as
                // in f11_1.
                insertSqlBuilder.Append("update f11_2_lastyear set lsjbdm=2 where dqdm='00' and lsjbdm=3;");
            }

            // The batch and all xuhao and schooldif parameters are sent in a single call.
            DataBaseHelper.ExecuteNonQuery(CommandType.Text, insertSqlBuilder.ToString(), parameters.ToArray());
        }

        /// <summary>
        /// 执行已生成的批量插入数据的sql语句
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="accountLevelnum"></param>
        public void ExecuteFxbGenerateSql(string sql, int accountLevelnum)
        {
            // A generated statement may reference @accountlevelnum; for a negative level no
            // parameter array is built and the statement is sent without parameters.
            DbParameter[] dbParams = CreateParameter(accountLevelnum);
            DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, dbParams);
        }

        /// <summary>
        /// 创建sql参数
        /// </summary>
        /// <param name="accountLevelnum"></param>
        /// <returns></returns>
        private DbParameter[] CreateParameter(int accountLevelnum)
        {
            // A negative level returns null instead of an array.
            if (accountLevelnum < 0)
            {
                return null;
            }
            // The parameter is typed as Int32 before its value is set.
            var mySqlParameter = new[]
                {
                    new MySqlParameter("@accountlevelnum", MySqlDbType.Int32, 2),
                };
            mySqlParameter[0].Value = accountLevelnum;

            return mySqlParameter;
        }

        /// <summary>
        /// 执行已生成的批量插入数据lastyear表的sql语句
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="lastYearDBName"></param>
        public void ExecuteFxbLastYearDataGenerateSql(string sql, string lastYearDBName)
        {
            // A null or empty statement or database name makes the method return without executing
            // anything.
            if (string.IsNullOrEmpty(sql) || string.IsNullOrEmpty(lastYearDBName))
            {
                return;
            }

            // String.Replace is ordinal and case-sensitive and replaces every occurrence,
            // including those inside longer words. With lastYearDBName "lastdb", "select * from
            // DBName.z3_1" becomes "select * from lastdb.z3_1".
            sql = sql.Replace("DBName", lastYearDBName);

            // The rewritten text runs as one command with no parameters.
            DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
        }

        #endregion
    }
}
