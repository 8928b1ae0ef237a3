/*
 * Builds and runs SQL Server statements for the analysis tables listed in fxbinfo and for their
 * data tables, all through SqlHelper.DataBaseHelper. Table names, column expressions and condition
 * fragments from callers are spliced into the text with string.Format. Values of dqdm, xuhao,
 * lsjbdm and schooldif mostly travel as string parameters from CreateParameter, and quoted strings
 * built into literal SQL go through EscapeLiteral. Several queries treat dqdm "00" as a special
 * case that reads levelnum=0 rows instead of a single dqdm. InsertLastyear is the main multi-step
 * path: it checks each row with CountDqdmAndSchooldifAndLsjbdm, updates existing rows through
 * UpdateLastyear and batches the rest into multi-row inserts.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using log4net;
using Beldevo.Year_2017_Rep.Common;
using Beldevo.Year_2017_Rep.DataAccess;
using IxvoLia.JTableLibUnity;
using IxvoLia.Model;
using IxvoLia.Unity;

namespace Beldevo.Year_2017_Rep.DataAccess.Fxbinfor
{
    /// <summary>
    /// Sql Server数据库
    /// </summary>
    public class SqlServerDalFxb : IDALFxb
    {
        /// <summary>
        /// Used by RunAsTransaction, UpdateLastyear and InsertLastyear, which log their failures
        /// here and then return false instead of throwing.
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(SqlServerDalFxb));

        /// <summary>
        /// 获取当年地区的上年数据
        /// </summary>
        /// <param name="tablename">分析表的名称</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="schooldif">学校代码</param>
        /// <param name="lsjbdm">历史级别代码</param>
        /// <returns>取到的数据表</returns>
        public DataTable SelectLastYearFxbByLsjbdm(string tablename, string dqdm, string schooldif, string lsjbdm)
        {
            List<DbParameter> parameters = new List<DbParameter>();
            string selectstr = string.Format("select * from {0} where dqdm=@dqdm", tablename);
            parameters.Add(CreateParameter("@dqdm", dqdm));
            // The lsjbdm and schooldif filters are added only when the value has non-whitespace
            // content. A null, empty or blank value leaves that column unfiltered. For example,
            // dqdm "01" with a blank schooldif returns the rows of every schooldif for that dqdm
            // and lsjbdm.
            if (lsjbdm != null && lsjbdm != string.Empty && lsjbdm.Trim().Length != 0)
            {
                selectstr += " and lsjbdm=@lsjbdm";
                parameters.Add(CreateParameter("@lsjbdm", lsjbdm));
            }

            if (schooldif != null && schooldif != string.Empty && schooldif.Trim().Length != 0)
            {
                selectstr += " and schooldif=@schooldif";
                parameters.Add(CreateParameter("@schooldif", schooldif));
            }

            DataTable retDt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, selectstr, parameters.ToArray());
            // An empty result becomes null, so callers must test for null rather than for zero
            // rows.
            if (retDt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                return retDt;
            }
        }

        /// <summary>
        /// 获取单行数据
        /// </summary>
        /// <param name="tablename">表名</param>
        /// <param name="sql">指标语句，如如“[YSR04] - [YSR03] - [YSR06] + [YSR07] + [YSR12] + [YSR13] + [YSZ13]”</param>
        /// <param name="dqdm_list">地区列表</param>
        /// <returns></returns>
        public DataTable SelectDataSingleLine(string tablename, string sql, List<string> dqdm_list)
        {
            List<DbParameter> parameters = new List<DbParameter>();
            string selectstr = string.Format("select {0} from {1} ", sql, tablename);
            // Each dqdm gets its own numbered parameter, and the conditions are joined with OR.
            // For the list "01","02" the text becomes select ... where dqdm=@dqdm0 or dqdm=@dqdm1
            // group by xuhao.
            for (int i = 0; i < dqdm_list.Count; i++)
            {
                string name = "@dqdm" + i;
                if (i == 0)
                {
                    selectstr += string.Format(" where dqdm={0}", name);
                }
                else
                {
                    selectstr += string.Format(" or dqdm={0}", name);
                }

                parameters.Add(CreateParameter(name, dqdm_list[i]));
            }

            // Grouping by xuhao gives one row per xuhao across all listed dqdm values, so the sql
            // expression must aggregate its columns. An empty list adds no where clause, so the
            // grouping then covers the whole table.
            selectstr += " group by xuhao";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, selectstr, parameters.ToArray());
        }

        /// <summary>
        /// 获取多行数据
        /// </summary>
        /// <param name="tablename">表名</param>
        /// <param name="sql">指标语句，如如“[YSR04] - [YSR03] - [YSR06] + [YSR07] + [YSR12] + [YSR13] + [YSZ13]”</param>
        /// <param name="dqdm_list">地区代码列表</param>
        /// <param name="xuhao">序号列表</param>
        /// <returns></returns>
        public DataTable SelectDataMulLine(string tablename, string sql, List<string> dqdm_list, List<string> xuhao)
        {
            List<DbParameter> parameters = new List<DbParameter>();
            string selectstr = string.Format("select {0} from {1} ", sql, tablename);
            for (int i = 0; i < dqdm_list.Count; i++)
            {
                string name = "@dqdm" + i;
                if (i == 0)
                {
                    // The dqdm conditions open a parenthesis so that the later xuhao AND applies
                    // to the whole OR group. With two of each, the result is ( dqdm=@dqdm0 or
                    // dqdm=@dqdm1 ) and (xuhao=@xuhao0 or xuhao=@xuhao1 ).
                    selectstr += string.Format(" where ( dqdm={0}", name);
                }
                else
                {
                    selectstr += string.Format(" or dqdm={0}", name);
                }

                parameters.Add(CreateParameter(name, dqdm_list[i]));
            }

            selectstr += " ) ";
            // A null xuhao list adds no xuhao filter, grouping or ordering, so rows come back
            // ungrouped. A non-null list must hold at least one item, because xuhao[0] is read
            // directly.
            if (xuhao != null)
            {
                selectstr += " and (xuhao=@xuhao0";
                parameters.Add(CreateParameter("@xuhao0", xuhao[0]));
                for (int i = 1; i < xuhao.Count; i++)
                {
                    selectstr += string.Format(" or xuhao=@xuhao{0}", i);
                    parameters.Add(CreateParameter("@xuhao" + i, xuhao[i]));
                }

                selectstr += " ) ";
                selectstr += " group by xuhao order by xuhao";
            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, selectstr, parameters.ToArray());
        }

        /// <summary>
        /// 单行数据
        /// </summary>
        /// <param name="tablename">表名</param>
        /// <param name="sql">执行的语句</param>
        /// <param name="dqdm">地区代码</param>
        /// <returns></returns>
        public DataTable SelectDataSingleLine(string tablename, string sql, string dqdm)
        {
            string selectstr = string.Empty;
            DbParameter[] parameters = null;
            // dqdm "00" switches to the levelnum=0 rows grouped by xuhao, and parameters stays
            // null because the text has no placeholder. Any other dqdm reads only that dqdm's
            // rows, ungrouped.
            if (dqdm == "00")
            {
                selectstr = string.Format("select {0} from {1} where levelnum=0 group by xuhao", sql, tablename);
            }
            else
            {
                selectstr = string.Format("select {0} from {1} where dqdm=@dqdm ", sql, tablename);
                parameters = new DbParameter[] { CreateParameter("@dqdm", dqdm) };
            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, selectstr, parameters);
        }

        /// <summary>
        /// 查询多行数据
        /// </summary>
        /// <param name="tablename">表名</param>
        /// <param name="sql">指标语句</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="xuhao">序号列表</param>
        /// <returns>数据表</returns>
        public DataTable SelectDataMulLine(string tablename, string sql, string dqdm, List<string> xuhao)
        {
            string selectstr = string.Empty;
            List<DbParameter> parameters = new List<DbParameter>();
            // Both branches open the same "(xuhao=@xuhao0 or ..." group, and the shared closing
            // parenthesis below completes it. xuhao needs at least one element.
            if (dqdm == "00")
            {
                selectstr = string.Format("select {0} from {1} ", sql, tablename);
                selectstr += " where levelnum=0 and (xuhao=@xuhao0";
                parameters.Add(CreateParameter("@xuhao0", xuhao[0]));
                for (int i = 1; i < xuhao.Count; i++)
                {
                    selectstr += string.Format(" or xuhao=@xuhao{0}", i);
                    parameters.Add(CreateParameter("@xuhao" + i, xuhao[i]));
                }
            }
            else
            {
                selectstr = string.Format("select {0} from {1} where dqdm=@dqdm", sql, tablename);
                parameters.Add(CreateParameter("@dqdm", dqdm));
                selectstr += " and (xuhao=@xuhao0";
                parameters.Add(CreateParameter("@xuhao0", xuhao[0]));
                for (int i = 1; i < xuhao.Count; i++)
                {
                    selectstr += string.Format(" or xuhao=@xuhao{0}", i);
                    parameters.Add(CreateParameter("@xuhao" + i, xuhao[i]));
                }
            }

            selectstr += ")";
            // Only the "00" branch groups, because it spans many levelnum=0 rows per xuhao; a
            // single dqdm is only sorted. With dqdm "00" and xuhao "1","2", the tail reads where
            // levelnum=0 and (xuhao=@xuhao0 or xuhao=@xuhao1) group by xuhao order by xuhao.
            if (dqdm == "00")
            {
                selectstr += " group by xuhao order by xuhao";
            }
            else
            {
                selectstr += " order by xuhao";
            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, selectstr, parameters.ToArray());
        }

        /// <summary>
        /// 执行多个sql语句,并放入一个事物当中执行，即一起执行成功或失败
        /// </summary>
        /// <param name="lstSqls">多条sql语句</param>
        /// <returns></returns>
        public bool RunAsTransaction(List<string> lstSqls)
        {
            // Takes a pooled connection from ConnectionManager rather than the helper's own, so
            // that every statement shares one DbTransaction. The connection is opened only if it
            // is not already open.
            using (ConnectionBase connection = ConnectionManager.Instance.Pop())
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
                            // Statements run in list order with no parameters. The first failure
                            // jumps to the catch, so later statements never run.
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(
                                transaction,
                                CommandType.Text,
                                lstSqls[i],
                                null);
                        }

                        // The commit happens only after every statement succeeded. An empty list
                        // commits an empty transaction and returns true.
                        transaction.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // On any failure the exception is logged, not rethrown, the work is rolled
                        // back and the method returns false.
                        log.Error("分析表：执行MySqlDalFxb的【RunAsTransaction】方法出错！", ex);
                        transaction.Rollback();           
                        transaction.Dispose();
                        connection.Close();
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// 从分析表中取得数据表名
        /// </summary> 
        /// <returns>数据表名</returns>
        public DataTable SelectDelete()
        {
            // The table is qualified with SqlHelper.DBMainName, so it is read from that database
            // whatever the connection's current database. DISTINCT removes repeated names, and no
            // rows gives null.
            string selectstr = "SELECT DISTINCT(TableName) FROM " + SqlHelper.DBMainName + ".dbo.fxbinfo";
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, selectstr, null);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            return dt;
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="TableName">数据表名</param>
        public void DeleteData(string TableName)
        {
            // TRUNCATE TABLE removes all rows in one step and resets any identity seed. The table
            // name is inserted into the text as given.
            string str_sql = string.Format("TRUNCATE  TABLE {0}", TableName);
            int falg = SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, str_sql, null);
        }

        /// <summary>
        /// 查询除了非空的数据表
        /// </summary>
        /// <returns>数据表</returns>
        public ObservableCollection<ModelFXBInfo> SelectNoF()
        {
            ObservableCollection<ModelFXBInfo> list = new ObservableCollection<ModelFXBInfo>();
            // SUBSTRING(TableName, LEN(TableName), 1) is the last character, so names ending in F
            // are skipped. For example, 'abcF' is left out and 'abc' is kept.
            string sqlStr = "SELECT * FROM " + SqlHelper.DBMainName + "..fxbinfo WHERE SUBSTRING(TableName,LEN(TableName),1)!='F'";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(
                CommandType.Text, sqlStr, null))
            {
                while (dr.Read())
                {
                    list.Add(new ModelFXBInfo(dr));
                }
            }
            return list;
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <returns>数据表</returns>
        public ObservableCollection<ModelFXBInfo> Select()
        {
            // Returns every fxbinfo row. An empty table gives an empty collection, not null.
            ObservableCollection<ModelFXBInfo> list = new ObservableCollection<ModelFXBInfo>();
            string sqlStr = "SELECT * FROM " + SqlHelper.DBMainName + ".dbo.fxbinfo";

            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(
                CommandType.Text, sqlStr, null))
            {
                while (dr.Read())
                {
                    list.Add(new ModelFXBInfo(dr));
                }
            } 
            return list;
        }

        /// <summary>
        /// 删除分析表中的内容
        /// </summary>
        /// <param name="DBName">数据库名</param>
        /// <param name="insql">条件语句</param>
        /// <param name="schooldif">学校代码</param>
        public void DeleteAll(string DBName, string insql, string schooldif)
        {
            // insql is wrapped in parentheses so that the optional schooldif AND applies to the
            // whole condition. For example, insql "dqdm='01' or dqdm='02'" becomes where
            // (dqdm='01' or dqdm='02') and schooldif=@schooldif.
            string sqlstr = string.Format("delete from {0} where ({1})", DBName, insql);
            DbParameter[] parameters = null;
            // A null, blank or "-1" schooldif means no school filter, and parameters then stays
            // null.
            if (schooldif != null && schooldif.Trim().Length > 0 && schooldif != "-1")
            {
                sqlstr += " and schooldif=@schooldif";
                parameters = new DbParameter[] { CreateParameter("@schooldif", schooldif) };
            }

            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sqlstr, parameters);
        }

        /// <summary>
        /// 删除上年表中的内容
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        public void DeleteAll(string dqdm)
        {
            // Finds user tables (XType 'U') whose names start with f and end in lastyear. In LIKE
            // the underscore is itself a one-character wildcard, so any single character may stand
            // before "lastyear".
            string sqlstr = "select name from SysObjects where XType = 'U' and name like 'f%_lastyear';";
            DataTable lastyeartablenamet = SqlHelper.DataBaseHelper.GetDataTable(sqlstr);
            if (lastyeartablenamet == null || lastyeartablenamet.Rows.Count == 0)
            {
                return;
            }

            // All deletes are joined into one batch that shares the single @dqdm parameter, so one
            // call clears every matching table.
            StringBuilder sqlb = new StringBuilder();
            foreach (DataRow row in lastyeartablenamet.Rows)
            {
                // The LIKE @dqdm + '%' prefix match removes the given dqdm and every dqdm that
                // starts with it. For example, "01" also removes "0101".
                sqlb.AppendFormat("delete from {0} where dqdm like @dqdm + '%';", row["name"].ToString());
            }

            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sqlb.ToString(), new DbParameter[] { CreateParameter("@dqdm", dqdm) });
        }

        /// <summary>
        /// 筛选指定的数据记录
        /// </summary>
        /// <param name="DBName">数据库名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="lsjbdm">后勤集团</param>
        /// <returns>记录数</returns>
        public bool CountDQDMAndLsjbdm(string DBName, string dqdm, string lsjbdm)
        {
            // count(1) always yields exactly one row, which is why Rows[0][0] is read without a
            // row check. Any nonzero count gives true.
            string strsql = string.Format("select count(1) from {0} where dqdm=@dqdm and lsjbdm=@lsjbdm", DBName);
            DbParameter[] parameters = new DbParameter[]
            {
                CreateParameter("@dqdm", dqdm),
                CreateParameter("@lsjbdm", lsjbdm)
            };
            DataTable retDt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strsql, parameters);
            long ct = Convert.ToInt64(retDt.Rows[0][0]);
            return ct != 0;
        }

        /// <summary>
        /// 筛选指定的数据记录
        /// </summary>
        /// <param name="DBName">数据库名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="schooldif">学校代码</param>
        /// <param name="lsjbdm">后勤集团</param>
        /// <returns>记录数</returns>
        public bool CountDqdmAndSchooldifAndLsjbdm(string DBName, string dqdm, string schooldif, string lsjbdm)
        {
            // A null or empty schooldif drops the school condition and matches rows of any
            // schooldif. The parameter list is built to match the chosen text, so @schooldif is
            // sent only when the text uses it.
            string strsql = string.IsNullOrEmpty(schooldif)
                              ? string.Format("select count(1) from {0} where dqdm=@dqdm and lsjbdm=@lsjbdm", DBName)
                              : string.Format("select count(1) from {0} where dqdm=@dqdm and schooldif=@schooldif and lsjbdm=@lsjbdm", DBName);
            List<DbParameter> parameters = new List<DbParameter>();
            parameters.Add(CreateParameter("@dqdm", dqdm));
            parameters.Add(CreateParameter("@lsjbdm", lsjbdm));
            if (!string.IsNullOrEmpty(schooldif))
            {
                parameters.Add(CreateParameter("@schooldif", schooldif));
            }

            DataTable retDt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strsql, parameters.ToArray());
            long ct = Convert.ToInt64(retDt.Rows[0][0]);
            return ct != 0;
        }

        /// <summary>
        /// 筛选指定的数据记录
        /// </summary>
        /// <param name="DBName">数据库名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="sch">学校代码</param>
        /// <returns>数据表</returns>
        public DataTable SelectOne(string DBName, string dqdm, string sch = null)
        {
            DataTable dt = null;
            List<DbParameter> parameters = new List<DbParameter>();
            string str_sql = string.Format(
                "select count(*) as count from {0} where dqdm=@dqdm", DBName);
            parameters.Add(CreateParameter("@dqdm", dqdm));
            // Only a null sch skips the school filter; an empty string still filters on
            // schooldif=''. The result is a one-row table holding the count, not the records.
            if (sch != null)
            {
                str_sql += " and schooldif=@schooldif";
                parameters.Add(CreateParameter("@schooldif", sch));
            }

            dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, str_sql, parameters.ToArray());
            return dt;
        }

        /// <summary>
        /// 查询分析表
        /// </summary>
        /// <returns>返回数据表</returns>
        public DataTable SelectFenXiBiaoTable()
        {
            // Unlike SelectDelete, names are not de-duplicated, and an empty result is returned as
            // is rather than as null.
            string str_sql = "SELECT TableName FROM " + SqlHelper.DBMainName + ".dbo.fxbinfo";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, str_sql, null);
        }

        /// <summary>
        /// 根据TableNameEX得到fxbinfo表中的编号
        /// </summary>
        /// <param name="tablenameEX">tablenameEX</param>
        /// <returns></returns>
        public ModelFXBInfo GetFxbInfoByTableNameEX(string tablenameEX)
        {
            string sqlstr = "SELECT * FROM " + SqlHelper.DBMainName + ".dbo.fxbinfo where TableNameEX = @TableNameEX";
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sqlstr, new DbParameter[] { CreateParameter("@TableNameEX", tablenameEX) }))
            {
                // The method returns from inside the loop on the first row, so only the first
                // match is used even if several share a TableNameEX. The using block still
                // disposes the reader on that early return, and no match gives null.
                while (dr.Read())
                {
                    return (new ModelFXBInfo(dr));
                }
            }

            return null;
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="sql">SQL语句</param>
        public void Update(string sql)
        {
            // Runs caller-built SQL as given, with no parameters, and ignores the affected-row
            // count.
            int falg = SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, null);
        }

        /// <summary>
        /// 查询分析表
        /// </summary>
        /// <returns>返回数据表</returns>
        public DataTable SelectTableNameDeTail()
        {
            string str_sql = "SELECT TableNameEX FROM " + SqlHelper.DBMainName + ".dbo.fxbinfo";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, str_sql, null);
        }

        /// <summary>
        /// 多条数据的获取
        /// </summary>
        /// <returns>返回获取到的数据</returns>
        public DataTable GetTableFXBInfo()
        {
            // Reads only five columns, as a DataTable, rather than building full ModelFXBInfo
            // objects as Select does.
            string queryString = "SELECT FXBBH,TABLENAME,biaoti1,biaoti2,TableNameEx FROM " + SqlHelper.DBMainName + ".dbo.fxbinfo";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, queryString, null);
        }

        /// <summary>
        /// 把通过本年公式计算出的上年数据更新到今年数据的对应上年表中
        /// </summary>
        /// <param name="tablename">表的名称</param>
        /// <param name="sql">修改数据的指标语句</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="schooldif">学校代码</param> 
        /// <param name="lsjbdm">历史集团</param>
        /// <returns>修改是否成功</returns>
        public bool UpdateLastyear(string tablename, string sql, string dqdm, string schooldif, string lsjbdm)
        {
            try
            {
                string strsql = string.Empty;
                List<DbParameter> parameters = new List<DbParameter>();
                // sql is a ready-made SET list, such as "f01=3,f02=-999999" from InsertLastyear.
                // dqdm and lsjbdm always restrict the update.
                strsql = "update " + tablename + " set " + sql + " where dqdm=@dqdm and lsjbdm = @lsjbdm";
                parameters.Add(CreateParameter("@dqdm", dqdm));
                parameters.Add(CreateParameter("@lsjbdm", lsjbdm));
                // Only a null schooldif skips the school condition. InsertLastyear passes null for
                // tables that are not among its dictionary values.
                if (schooldif != null)
                {
                    strsql += "" + " and schooldif=@schooldif";
                    parameters.Add(CreateParameter("@schooldif", schooldif));
                }

                bool flag = false;
                int reta = SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strsql, parameters.ToArray());
                // Returns true only when at least one row changed. An exception is logged and
                // returns false.
                if (reta > 0)
                {
                    flag = true;
                }

                return flag;
            }
            catch (Exception e)
            {
                log.Error("将通过本年公式计算出的上年数据更新到今年数据的上年表中出错--UpdateLastyear", e);
                return false;
            }
        }

        /// <summary>
        /// 将去年的数据插入到今年库中的上年表中
        /// </summary>
        /// <param name="lastyearDbName">今年库中的上年表名称</param>
        /// <param name="currentSettingDT">设置的数据转移过程集合</param>
        /// <param name="schooldifDictionary">插入的数据对应学校代码</param>
        /// <returns>【bool】是否成功</returns>
        public bool InsertLastyear(string lastyearDbName, DataTable currentSettingDT, Dictionary<string, string> schooldifDictionary)
        {
            try
            {
                string strsql = string.Empty;
                List<string> columnslist = new List<string>();
                List<string> rowslist = new List<string>();
                StringBuilder strcolumns = new StringBuilder();
                StringBuilder strrows = new StringBuilder();
                bool yesordNo = false;
                string dqdm = string.Empty;
                string lsjbdm = string.Empty;
                bool isupdateFlag = false;
                // The existence check goes through the IDALFxb resolved by DALResolver instead of
                // this instance. If nothing resolves, the method returns false before any work.
                IDALFxb sqlServerDALFxb = DALResolver.Instance.Resolve<IDALFxb>();
                if (sqlServerDALFxb == null)
                {
                    return false;
                }

                // Column names are taken in order from currentSettingDT and become the insert
                // column list, so the value lists built below must keep the same column order.
                for (int i = 0; i < currentSettingDT.Columns.Count; i++)
                {
                    columnslist.Add(currentSettingDT.Columns[i].ColumnName);
                }

                strcolumns.Append(string.Join(",", columnslist));
                for (int i = 0; i < currentSettingDT.Rows.Count; i++)
                {
                    string updatestr = null;
                    int judgeValue = 2;
                    dqdm = currentSettingDT.Rows[i]["dqdm"].ToString();
                    // schooldifDictionary is searched by value. If lastyearDbName is among its
                    // values, that row's schooldif becomes part of the match key, and the update
                    // skips the first three columns instead of two.
                    if (schooldifDictionary.ContainsValue(lastyearDbName))
                    {
                        updatestr = currentSettingDT.Rows[i]["schooldif"].ToString();
                        judgeValue = 3;
                    }

                    lsjbdm = currentSettingDT.Rows[i]["lsjbdm"].ToString();
                    // A row that already exists with the same dqdm, lsjbdm and, when set,
                    // schooldif is updated in place. Any other row is queued for a bulk insert.
                    yesordNo = sqlServerDALFxb.CountDqdmAndSchooldifAndLsjbdm(lastyearDbName, dqdm, updatestr, lsjbdm);
                    if (yesordNo)
                    {
                        strsql = string.Empty;
                        // Builds a SET list from column judgeValue onward. For example, columns
                        // f01 and f02 with values 3 and blank give "f01=3,f02=-999999".
                        for (; judgeValue < currentSettingDT.Columns.Count; judgeValue++)
                        {
                            string strcolumname = currentSettingDT.Columns[judgeValue].ColumnName.ToString();
                            string strupdata = currentSettingDT.Rows[i][judgeValue].ToString();
                            // schooldif is the only column quoted and escaped here. Quoting
                            // happens before the blank check, so an empty schooldif becomes '' and
                            // is kept rather than replaced.
                            if (strcolumname.ToLower() == "schooldif")
                            {
                                strupdata = "'" + EscapeLiteral(strupdata) + "'";
                            }

                            if (string.IsNullOrWhiteSpace(strupdata))
                            {
                                strupdata = (-999999d).ToString();
                            }

                            if (string.IsNullOrEmpty(strsql))
                            {
                                strsql = strcolumname + "=" + strupdata;
                            }
                            else
                            {
                                strsql = strsql + "," + strcolumname + "=" + strupdata;
                            }
                        }

                        // isupdateFlag holds the result of the most recent update, and the insert
                        // step below may later set it to true.
                        isupdateFlag = UpdateLastyear(lastyearDbName, strsql, dqdm, updatestr, lsjbdm);
                    }
                    else
                    {
                        List<string> tempList = new List<string>();
                        StringBuilder tempStr = new StringBuilder();
                        for (int j = 0; j < currentSettingDT.Columns.Count; j++)
                        {
                            // && binds tighter than ||, so this reads j == 0 || (j == 3 &&
                            // updatestr set). Column 0 is always quoted, and column 3 only for
                            // tables that carry schooldif.
                            if (j == 0 || j == 3 && !string.IsNullOrEmpty(updatestr))
                            {
                                tempList.Add(("'" + EscapeLiteral(currentSettingDT.Rows[i][j].ToString()) + "'").ToString());
                            }
                            else
                            {
                                // Blank, unparsable or NaN values become -999999. For example,
                                // "abc" and "" both turn into -999999, while "12.5" stays as
                                // written.
                                if (string.IsNullOrWhiteSpace(currentSettingDT.Rows[i][j].ToString()) || !double.TryParse(currentSettingDT.Rows[i][j].ToString(), out double parsedValue) || double.IsNaN(parsedValue))
                                {
                                    tempList.Add((-999999d).ToString());
                                }
                                else
                                {
                                    tempList.Add(currentSettingDT.Rows[i][j].ToString());
                                }
                            }
                        }

                        // Each queued row becomes a comma-separated value list without its outer
                        // parentheses, which are added when rows are joined below.
                        tempStr.Append(string.Join(",", tempList));
                        rowslist.Add(tempStr.ToString());
                    }
                }

                if (rowslist.Count > 0)
                {
                    int excount = 0;
                    // SQL Server accepts at most 1000 row value expressions in one INSERT ...
                    // VALUES, so larger sets are split into pages of 1000.
                    if (rowslist.Count > 1000)
                    {
                        //每页显示多少行 
                        double NumberPerPage = rowslist.Count / 1000.0;
                        // The loop runs Math.Ceiling(rows / 1000) times. For example, 2500 rows
                        // give 2.5, which rounds up to 3 pages covering rows 0–999, 1000–1999 and
                        // 2000–2499.
                        for (int pageindex = 0; pageindex < Math.Ceiling(NumberPerPage); pageindex++)
                        {
                            List<string> ls = new List<string>();
                            strrows = new StringBuilder();
                            for (int i = pageindex * 1000; i < (1000 + pageindex * 1000); i++)
                            {
                                // Stops the last, shorter page at the end of rowslist.
                                if (i == rowslist.Count)
                                {
                                    break;
                                }

                                if (string.IsNullOrWhiteSpace(rowslist[i].ToString()))
                                {
                                    ls.Add(("'" + (-999999d) + "'").ToString());
                                }
                                else
                                {
                                    ls.Add(rowslist[i].ToString());
                                }
                            }

                            // Joining with "),(" inside the outer "(" and ")" turns the rows "1,2"
                            // and "3,4" into values (1,2),(3,4).
                            strrows.Append(string.Join("),(", ls));
                            strsql = "insert into " + lastyearDbName + " (" + strcolumns + ") values (" + strrows + ")";
                            // excount keeps only the count from the most recent page, and that
                            // count decides isupdateFlag below.
                            excount = SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strsql, null);
                        }
                    }
                    else
                    {
                        strrows.Append(string.Join("),(", rowslist));
                        strsql = "insert into " + lastyearDbName + " (" + strcolumns + ") values (" + strrows + ")";
                        excount = SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strsql, null);
                    }

                    if (excount > 0)
                    {
                        isupdateFlag = true;
                    }
                }

                return isupdateFlag;
            }
            catch (Exception e)
            {
                // Any exception, including one partway through the pages, is logged and returns
                // false. Statements that already ran stay applied, because this method uses no
                // transaction.
                log.Error("将去年的数据插入到今年库中的上年表中出错--InsertLastyear", e);
                return false;
            }
        }

        /// <summary>
        /// 预处理——分析表的创建
        /// </summary>
        /// <param name="FXBneedZB_list">需要的表</param>
        /// <returns>是否成功</returns>
        public bool DataPreProcess_CreateDB(List<FXBneedZB> FXBneedZB_list)
        {
            // For each table X, three statements are queued: drop X_fxb if it exists, recreate it
            // empty with X's columns through SELECT INTO ... WHERE 1=2, and index it on (dqdm,
            // xuhao). For example, ZBTableName "t1" yields t1_fxb.
            string drop_table_sql = "if exists(select*from sysobjects where name ='{0}') drop table {0}";
            string creat_table_sql = "SELECT* INTO {0} FROM {1} WHERE 1=2 ";
            string create_index_sql = "create index  index_dqdm_xuhao on {0}(dqdm,xuhao)";
            List<string> lstSqls = new List<string>();
            for (int i = 0; i < FXBneedZB_list.Count; i++)
            {
                lstSqls.Add(string.Format(drop_table_sql, FXBneedZB_list[i].ZBTableName + "_fxb"));
                lstSqls.Add(string.Format(creat_table_sql, FXBneedZB_list[i].ZBTableName + "_fxb", FXBneedZB_list[i].ZBTableName));
                lstSqls.Add(string.Format(create_index_sql, FXBneedZB_list[i].ZBTableName + "_fxb"));
            }

            // All statements run in one transaction, so a failure rolls back every table's drop
            // and create, and the method returns false.
            return RunAsTransaction(lstSqls);
        }

        /// <summary>
        /// 查询多行数据
        /// </summary>
        /// <param name="tablename">表名</param>
        /// <param name="sql">指标语句</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="xuhao">序号列表</param>
        /// <param name="lsjbdm">历史集团代码</param>
        /// <returns>数据表</returns>
        public DataTable SelectDataMulLine(string tablename, string sql, string dqdm, List<string> xuhao, int lsjbdm)
        {
            List<DbParameter> parameters = new List<DbParameter>();
            // lsjbdm is an int formatted straight into the text, while dqdm and each xuhao are
            // sent as parameters. xuhao needs at least one item.
            string selectstr = string.Format("select {0} from {1} where dqdm=@dqdm and lsjbdm = {2} and (xuhao=@xuhao0 ", sql, tablename, lsjbdm);
            parameters.Add(CreateParameter("@dqdm", dqdm));
            parameters.Add(CreateParameter("@xuhao0", xuhao[0]));
            for (int i = 1; i < xuhao.Count; i++)
            {
                selectstr += string.Format(" or xuhao=@xuhao{0}", i);
                parameters.Add(CreateParameter("@xuhao" + i, xuhao[i]));
            }

            selectstr += ")";

            // Even for "00" the query still filters on dqdm=@dqdm, so grouping only merges that
            // dqdm's rows per xuhao.
            if (dqdm == "00")
            {
                selectstr += " group by xuhao order by xuhao";
            }
            else
            {
                selectstr += " order by xuhao";
            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, selectstr, parameters.ToArray());
        }

        /// <summary>
        /// 查询一行数据入口数据
        /// </summary>
        /// <param name="tablename">表名</param>
        /// <param name="sql">指标语句，如如“[YSR04] - [YSR03] - [YSR06] + [YSR07] + [YSR12] + [YSR13] + [YSZ13]”</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="xuhao">序号列表</param>
        /// <param name="lsjbdm">历史集团代码</param>
        /// <returns>数据表</returns>
        public DataTable SelectDataLine(string tablename, string sql, string dqdm, List<string> xuhao, int lsjbdm)
        {
            List<DbParameter> parameters = new List<DbParameter>();
            // Uses the same filter as the five-argument SelectDataMulLine but adds no grouping or
            // ordering, so rows come back in whatever order the server produces.
            string selectstr = string.Format("select {0} from {1}  where dqdm=@dqdm and lsjbdm ={2} and (xuhao=@xuhao0", sql, tablename, lsjbdm);
            parameters.Add(CreateParameter("@dqdm", dqdm));
            parameters.Add(CreateParameter("@xuhao0", xuhao[0]));
            for (int i = 1; i < xuhao.Count; i++)
            {
                selectstr += string.Format(" or xuhao=@xuhao{0}", i);
                parameters.Add(CreateParameter("@xuhao" + i, xuhao[i]));
            }

            selectstr += ")";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, selectstr, parameters.ToArray());
        }

        /// <summary>
        /// 将另的库中分析表中的数据批量取出来，插入到当前数据库的相应分析表中
        /// </summary>
        /// <param name="DBName">要插入数据的分析表名</param>
        /// <param name="dblist">系统分析表的信息列表</param>
        /// <param name="num">固定列</param>
        /// <param name="znum">自定义列</param>
        /// <param name="schooldif">编号</param>
        /// <param name="FXBbegin">开始编号</param>
        public void InsertAllLastYear(string DBName, List<string> dblist, int num, int znum, string schooldif, int FXBbegin = 0)
        {
            // dblist is a flat list read in records of num + znum items. In each record, the items
            // at offsets 1, 2 and 3 supply dqdm, levelnum and lsjbdm, and the znum items from
            // offset num onward are the fNN values. schooldif "-1" leaves out the schooldif
            // column.
            if (schooldif == "-1")
            {
                string sqlstr = string.Format("insert into {0}(dqdm,levelnum", DBName);
                string indexstr = string.Empty;
                // Column names are f followed by a two-digit number offset by FXBbegin. With
                // FXBbegin 10 and znum 3 they are f11, f12 and f13.
                for (int j = 1; j <= znum; j++)
                {
                    indexstr = string.Format("f{0:D2}", FXBbegin + j);
                    sqlstr += ", " + indexstr;
                }

                sqlstr += ", lsjbdm) ";

                string allstr = "values";
                string detailstr = string.Empty;
                int index = 0;

                // The index jumps one record ahead to decide on a trailing comma, steps back to
                // read the key items, then moves forward again. dblist.Count must be a positive
                // multiple of num + znum. For example, num 4, znum 2 and 12 items give two tuples,
                // and the loop stops at index 12.
                do
                {
                    detailstr = "('{0}',{1}";
                    for (int j = 1; j <= znum; j++)
                    {
                        detailstr = detailstr + ", " + dblist[index + num + j - 1];
                    }

                    detailstr += ", {2})";

                    index = index + znum + num;
                    if (index != dblist.Count)
                    {
                        detailstr += ",";
                    }

                    index = index - (znum + num);
                    detailstr = string.Format(detailstr, EscapeLiteral(dblist[index + 1]), dblist[index + 2], dblist[index + 3]);
                    allstr = allstr + detailstr;
                    index = index + znum + num;
                }
                while (index != dblist.Count);

                sqlstr = sqlstr + allstr;
                // All tuples go out as one INSERT statement with no parameters.
                SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sqlstr, null);
            }
            else
            {
                // Uses the same record layout, with schooldif escaped and quoted as the second
                // value of every tuple, so one call inserts rows for a single schooldif.
                string sqlstr = string.Format("insert into {0}(dqdm,schooldif,levelnum", DBName);
                string indexstr = string.Empty;
                for (int j = 1; j <= znum; j++)
                {
                    indexstr = string.Format("f{0:D2}", FXBbegin + j);
                    sqlstr += ", " + indexstr;
                }

                sqlstr += ", lsjbdm) ";

                string allstr = "values";
                string detailstr = string.Empty;
                int index = 0;

                do
                {
                    detailstr = "('{0}','{1}',{2}";
                    for (int j = 1; j <= znum; j++)
                    {
                        detailstr = detailstr + ", " + dblist[index + num + j - 1];
                    }

                    detailstr += ", {3})";
                    index = index + znum + num;

                    if (index != dblist.Count)
                    {
                        detailstr += ",";
                    }

                    index = index - (znum + num);
                    // Here {2} and {3} take levelnum and lsjbdm, because {1} is already used by
                    // schooldif.
                    detailstr = string.Format(detailstr, EscapeLiteral(dblist[index + 1]), EscapeLiteral(schooldif), dblist[index + 2],
                        dblist[index + 3]);
                    allstr = allstr + detailstr;
                    index = index + znum + num;
                }
                while (index != dblist.Count);

                sqlstr = sqlstr + allstr;
                SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sqlstr, null);
            }
        }

        /// <summary>
        /// 地区代码发生变化后更新至上年表
        /// </summary>
        /// <param name="tableName">分析表名</param>
        /// <param name="dqdm">原地区代码</param>
        /// <param name="newDqdm">新地区代码</param>
        public void UpdateLastyear(string tableName, string dqdm, string newDqdm)
        {
            // Moves every row of the table from dqdm to newDqdm in one statement. Only exact
            // matches change, unlike the prefix match in DeleteAll(dqdm).
            string sqlstr = string.Format("update {0} set dqdm=@newDqdm where dqdm=@dqdm", tableName);
            DbParameter[] parameters = new DbParameter[]
            {
                CreateParameter("@newDqdm", newDqdm),
                CreateParameter("@dqdm", dqdm)
            };
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sqlstr, parameters);
        }

        /// <summary>
        /// 查询是否为主表的表
        /// </summary>
        /// <param name="isZhuBiao">是否为主表</param>
        /// <returns>复合条件的对象</returns>
        public List<ModelFXBInfo> SelectByIsZhuBiao(int isZhuBiao)
        {
            List<ModelFXBInfo> list = new List<ModelFXBInfo>();
            // The int is concatenated into the text, so 1 gives where IsZhuBiao=1. This
            // ExecuteReader overload is called without a parameter array.
            string sqlStr = "SELECT * FROM " + SqlHelper.DBMainName + ".dbo.fxbinfo where IsZhuBiao=" + isZhuBiao;

            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sqlStr))
            {
                while (dr.Read())
                {
                    list.Add(new ModelFXBInfo(dr));
                }
            }

            return list;
        }

        /// <summary>
        /// 查询（分析表、上年数据表）是否存在数据（单行存在即可）
        /// </summary>
        /// <param name="DBName">表名</param> 
        /// <param name="dqdm">地区代码</param>
        /// <returns>是否存在记录</returns>
        public bool ExistRecord(string DBName, string dqdm)
        {
            // dqdm "00" counts the whole table with no parameters, and any other value counts only
            // its own rows. count(*) always returns one row, so true means at least one matching
            // row.
            string sqlStr = dqdm == "00" ?
                string.Format("select count(*) from {0} ", DBName) :
                string.Format("select count(*) from {0} where dqdm=@dqdm ", DBName);

            DbParameter[] parameters = dqdm == "00" ? null : new DbParameter[] { CreateParameter("@dqdm", dqdm) };
            DataTable retDt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlStr, parameters);
            long ct = Convert.ToInt64(retDt.Rows[0][0]);
            return ct != 0;
        }

        /// <summary>
        /// 查询主表的表名
        /// </summary>
        /// <returns>返回数据表</returns>
        public DataTable SelectZhuBiao()
        {
            // Unlike the other fxbinfo queries, this one has no SqlHelper.DBMainName prefix, so
            // fxbinfo is read from the connection's current database. No rows gives null.
            string selectstr = "SELECT DISTINCT(TableName) FROM fxbinfo where IsZhuBiao=1 ";
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, selectstr, null);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            return dt;
        }

        /// <summary>
        /// 创建文本参数，空值按空字符串处理
        /// </summary>
        /// <param name="name">参数名</param>
        /// <param name="value">参数值</param>
        /// <returns>参数</returns>
        private static DbParameter CreateParameter(string name, object value)
        {
            // Every value, numbers included, is sent as an NVarChar string, which SQL Server
            // converts where the column type differs. A null value becomes an empty string, not
            // DBNull.
            return new SqlParameter(name, Convert.ToString(value));
        }

        /// <summary>
        /// 转义字符串常量中的单引号
        /// </summary>
        /// <param name="value">字符串</param>
        /// <returns>转义后的字符串</returns>
        private static string EscapeLiteral(string value)
        {
            // Doubling each single quote keeps the value inside its quotes, so a'b becomes a''b. A
            // null value is returned unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
