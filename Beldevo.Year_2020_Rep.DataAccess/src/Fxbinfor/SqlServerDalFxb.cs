/*
 * Reads and writes the analysis tables on SQL Server: the fxbinfo catalog in the main database,
 * per-region "_lastyear" tables, and "_fxb" preprocessing copies. Each call goes through
 * SqlHelper.DataBaseHelper. Region code dqdm, schooldif and lsjbdm filters are bound as string
 * parameters through CreateStringParameter. Table names, select lists, SET fragments and xuhao
 * values from callers are spliced into the SQL text. InsertLastyear uses
 * CountDqdmAndSchooldifAndLsjbdm to check whether each row exists, then updates it through
 * UpdateLastyearRow or collects it for batched multi-row inserts in ExecuteInsertRows. Many
 * queries switch to a levelnum, whole-table or aggregate form when dqdm is "00".
 */
using System;
using IxvoLia.JTableLibUnity;
using IxvoLia.Model;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Collections.ObjectModel;
using IxvoLia.DataAccess.Fxbinfor;
using System.Collections.Generic;
using System.Text;
using log4net;
using IxvoLia.DataAccess;

namespace Beldevo.Year_2020_Rep.DataAccess.Fxbinfor
{
    /// <summary>
    /// Holds no state besides the logger, so each method builds and runs its own statement and
    /// instances can be shared.
    /// </summary>
    public class SqlServerDalFxb : IDALFxb
    {
        /// <summary>
        /// Logger keyed by this type; only the catch blocks of RunAsTransaction, UpdateLastyear,
        /// InsertLastyear and UpdateLastyearRow write to it, while the other methods let exceptions
        /// reach the caller.
        /// </summary>
        ILog log = LogManager.GetLogger(typeof(SqlServerDalFxb));
        #region IDALFxb 成员

        /// <summary>
        /// 按照地区代码和学校类别获取分析表中上年数据
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="schooldif"></param>
        /// <returns></returns>
        public DataTable SelectLastYearFxbByLsjbdm(string tablename, string dqdm, string schooldif, string lsjbdm)
        {
            // The table name is spliced into the text; the region code is always bound, so dqdm is
            // the one filter every call applies.
            string sql = $"select * from {tablename} where dqdm=@dqdm";
            List<DbParameter> parameters = new List<DbParameter> { CreateStringParameter("@dqdm", dqdm) };
            // A null, empty or whitespace-only lsjbdm leaves this filter off, so rows for every
            // lsjbdm of the region come back.
            if (!string.IsNullOrEmpty(lsjbdm) && !string.IsNullOrWhiteSpace(lsjbdm))
            {
                sql = sql + " and lsjbdm=@lsjbdm";
                parameters.Add(CreateStringParameter("@lsjbdm", lsjbdm));
            }
            // Same rule for schooldif: a blank value means rows of all school types are returned.
            if (!string.IsNullOrEmpty(schooldif) && !string.IsNullOrWhiteSpace(schooldif))
            {
                sql = sql + " and schooldif=@schooldif";
                parameters.Add(CreateStringParameter("@schooldif", schooldif));
            }
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, parameters.ToArray());
            // An empty result is turned into null, so callers must test for null rather than for
            // zero rows.
            if (dt != null && dt.Rows.Count != 0)
            {
                return dt;
            }
            return null;
        }

        #region 自动计算
        /// <summary>
        /// 单行
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="sql"></param>
        /// <param name="dqdm_list"></param>
        /// <returns></returns>
        public DataTable SelectDataSingleLine(string tablename, string sql, List<string> dqdm_list)
        {
            // The sql argument is a column or aggregate list placed verbatim after select; because
            // the query ends with group by xuhao, every selected item must be xuhao or an
            // aggregate.
            string sqlString = string.Format("select {0} from {1} ", sql, tablename);
            List<DbParameter> parameters = new List<DbParameter>();
            // Each region gets its own numbered parameter joined by OR; for ["11","12"] the text
            // becomes " where dqdm=@dqdm0 or dqdm=@dqdm1". An empty list adds no where clause, so
            // the whole table is grouped.
            for (int i = 0; i < dqdm_list.Count; i++)
            {
                if (i == 0)
                {
                    sqlString += string.Format(" where dqdm=@dqdm{0}", i);
                }
                else
                {
                    sqlString += string.Format(" or dqdm=@dqdm{0}", i);
                }
                parameters.Add(CreateStringParameter("@dqdm" + i, dqdm_list[i]));
            }
            // Grouping merges all listed regions into one row per xuhao.
            sqlString += " group by xuhao";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlString, parameters.ToArray());
        }

        public DataTable SelectDataMulLine(string tablename, string sql, List<string> dqdm_list, List<string> xuhao)
        {
            // Multi-line variant: optionally limits the result to the given xuhao rows and groups
            // and orders them.
            string sqlString = string.Format("select {0} from {1} ", sql, tablename);
            List<DbParameter> parameters = new List<DbParameter>();
            for (int i = 0; i < dqdm_list.Count; i++)
            {
                // The opening parenthesis keeps the OR chain of regions together, so the later AND
                // on xuhao applies to all of them.
                if (i == 0) { sqlString += string.Format(" where ( dqdm=@dqdm{0}", i); }
                else { sqlString += string.Format(" or dqdm=@dqdm{0}", i); }
                parameters.Add(CreateStringParameter("@dqdm" + i, dqdm_list[i]));
            }
            // Closes the region group opened with the first region.
            sqlString += " ) ";
            // With xuhao null, no xuhao filter, grouping or ordering is added. Otherwise xuhao[0]
            // is read, so a non-null empty list throws. The values are inserted as literal text,
            // so they must be numeric strings.
            if (xuhao != null)
            {
                // Example: xuhao ["3","7"] appends " and (xuhao=3 or xuhao=7 ) ".
                sqlString += string.Format(" and (xuhao={0}", xuhao[0]);
                for (int i = 1; i < xuhao.Count; i++)
                {
                    sqlString += string.Format(" or xuhao={0}", xuhao[i]);
                }
                sqlString += " ) ";
                // Grouping and ordering are only added in this branch, so the no-xuhao form
                // returns ungrouped rows.
                sqlString += " group by xuhao order by xuhao";
            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlString, parameters.ToArray());
        }

        public DataTable SelectDataSingleLine(string tablename, string sql, string dqdm)
        {
            string sqlString = string.Empty;
            // For "00" the region filter is replaced by levelnum=0 and rows are grouped by xuhao.
            // Any other code filters on dqdm and returns rows ungrouped, so the select list must
            // suit the branch taken.
            if (dqdm == "00")
            {
                sqlString = string.Format("select {0} from {1} where levelnum=0 group by xuhao", sql, tablename);
            }
            else
            {
                sqlString = string.Format("select {0} from {1} where dqdm=@dqdm ", sql, tablename);
            }
            // The @dqdm parameter is passed in both branches even though the "00" text does not
            // reference it.
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlString, new DbParameter[] { CreateStringParameter("@dqdm", dqdm) });
        }

        public DataTable SelectDataMulLine(string tablename, string sql, string dqdm, List<string> xuhao)
        {
            string sqlString = string.Empty;
            // Same split as the single-line overload. Both branches open a parenthesised OR chain
            // of xuhao literals, and xuhao[0] must exist.
            if (dqdm == "00")
            {
                sqlString = string.Format("select {0} from {1} ", sql, tablename);
                sqlString += string.Format(" where levelnum=0 and (xuhao={0}", xuhao[0]);
                for (int i = 1; i < xuhao.Count; i++)
                {
                    sqlString += string.Format(" or xuhao={0}", xuhao[i]);
                }
            }
            else
            {
                // Example: dqdm "11", xuhao ["3","5"] ends as "select X from T where dqdm=@dqdm
                // and (xuhao=3 or xuhao=5) order by xuhao".
                sqlString = string.Format("select {0} from {1} where dqdm=@dqdm", sql, tablename);
                sqlString += string.Format(" and (xuhao={0}", xuhao[0]);
                for (int i = 1; i < xuhao.Count; i++)
                {
                    sqlString += string.Format(" or xuhao={0}", xuhao[i]);
                }
            }
            // Closes the xuhao group opened in whichever branch ran.
            sqlString += ")";
            // Only the "00" form aggregates by xuhao; region queries are just ordered, so they may
            // return several rows per xuhao.
            if (dqdm == "00")
            {
                sqlString += " group by xuhao order by xuhao";
            }
            else
            {
                sqlString += " order by xuhao";
            }
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlString, new DbParameter[] { CreateStringParameter("@dqdm", dqdm) });
        }
        #endregion

        #region 事务
        /// <summary>
        /// Runs the statements in list order inside one transaction. It returns true only after
        /// commit; on the first exception it logs, rolls back everything already executed and
        /// returns false. An empty list commits an empty transaction and returns true.
        /// </summary>
        public bool RunAsTransaction(List<string> lstSqls)
        {
            // The connection comes from ConnectionManager and is opened only if it is not already
            // open; the using block disposes it on every return path.
            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                using (var trans1 = conn.BeginTransaction())
                {
                    try
                    {
                        // Order matters: later statements may depend on objects created by earlier
                        // ones, as in DataPreProcess_CreateDB, which drops, creates and indexes
                        // each table in sequence.
                        for (int i = 0; i < lstSqls.Count; i++)
                        {
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(trans1, CommandType.Text, lstSqls[i]);
                        }
                        trans1.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        log.Error("分析表：执行MySqlDalFxb的【RunAsTransaction】方法出错！", ex);
                        // Rollback discards every statement of this batch that already succeeded,
                        // so the database never keeps part of the list.
                        trans1.Rollback();
                        trans1.Dispose();
                        conn.Close();
                        return false;
                    }
                }
            }
        }
        #endregion

        #region 删除
        public DataTable SelectDelete()
        {
            // DISTINCT returns each table name once even when fxbinfo lists it several times; the
            // table is read from the main database named by SqlHelper.DBMainName.
            string sql = "SELECT DISTINCT(TableName) FROM " + SqlHelper.DBMainName + ".dbo.fxbinfo";
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            // An empty result maps to null, matching SelectLastYearFxbByLsjbdm.
            if (dt != null && dt.Rows.Count != 0)
            {
                return dt;
            }
            return null;
        }

        public void DeleteData(string TableName)
        {
            // TRUNCATE empties the whole named table with no filter.
            string sql = string.Format("TRUNCATE  TABLE {0}", TableName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
        }
        public ObservableCollection<ModelFXBInfo> SelectNoF()
        {
            ObservableCollection<ModelFXBInfo> list = new ObservableCollection<ModelFXBInfo>();
            // Only catalog rows with IsZhuBiao=1. The "db..table" form resolves fxbinfo in the
            // default schema of that database.
            string sql = "SELECT * FROM " + SqlHelper.DBMainName + "..fxbinfo WHERE IsZhuBiao=1 ";
            using (System.Data.Common.DbDataReader r = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (r.Read())
                {
                    // Each row is mapped by ModelFXBInfo's reader constructor. There is no ORDER
                    // BY, so the list keeps the server's row order.
                    list.Add(new ModelFXBInfo(r));
                }
            }
            return list;
        }
        #endregion

        #region 插入

        public ObservableCollection<ModelFXBInfo> Select()
        {
            ObservableCollection<ModelFXBInfo> list = new ObservableCollection<ModelFXBInfo>();
            // Unfiltered: one entry per fxbinfo row.
            string sql = "SELECT * FROM " + SqlHelper.DBMainName + ".dbo.fxbinfo";
            using (System.Data.Common.DbDataReader r = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (r.Read())
                {
                    list.Add(new ModelFXBInfo(r));
                }
            }
            return list;
        }
        #endregion

        #region 清空当前地区、当前数据类型数据
        public void DeleteAll(string DBName, string insql, string schooldif)
        {
            // insql is a caller-built condition wrapped in parentheses, so an OR inside it cannot
            // absorb the schooldif filter. Example: "dqdm='11' or dqdm='12'" gives "delete from T
            // where (dqdm='11' or dqdm='12') and schooldif=@schooldif".
            string sql = string.Format("delete from {0} where ({1})", DBName, insql);
            // A blank schooldif or "-1" leaves the school filter off, so rows of every school type
            // matching insql are deleted.
            if (!string.IsNullOrWhiteSpace(schooldif) && schooldif != "-1")
            {
                sql += " and schooldif=@schooldif";
            }
            // The parameter is always sent; when the filter is off the text simply does not use
            // it.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, new DbParameter[] { CreateStringParameter("@schooldif", schooldif) });
        }

        /// <summary>
        /// Removes a region's rows from every last-year table found in the current database.
        /// </summary>
        public void DeleteAll(string dqdm)
        {
            // XType 'U' limits the lookup to user tables whose names start with f and end in
            // "lastyear" per the LIKE pattern.
            string sqlSelect = "select name from SysObjects where XType = 'U' and name like 'f%_lastyear';";
            DataTable dtAllTables = SqlHelper.DataBaseHelper.GetDataTable(sqlSelect);
            // No matching tables means nothing to delete, so no statement is sent.
            if (dtAllTables == null || dtAllTables.Rows.Count == 0)
            {
                return;
            }
            StringBuilder strBuilder = new StringBuilder();
            foreach (DataRow item in dtAllTables.Rows)
            {
                // One delete per table goes into a single batch that shares @dqdm. The prefix
                // match removes the region and every code that starts with it, e.g. "11" also
                // removes "1101".
                strBuilder.AppendFormat("delete from {0} where dqdm like @dqdm + '%';", item["name"].ToString());
            }
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strBuilder.ToString(), new DbParameter[] { CreateStringParameter("@dqdm", dqdm) });
        }

        #endregion



        #region 导入
        public bool CountDQDMAndLsjbdm(string DBName, string dqdm, string lsjbdm)
        {
            // Returns whether at least one row has both the region and the lsjbdm; count(1) comes
            // back as a scalar converted to long.
            string sql = string.Format("select count(1) from {0} where dqdm=@dqdm and lsjbdm=@lsjbdm", DBName);
            object result = SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, sql, new DbParameter[] { CreateStringParameter("@dqdm", dqdm), CreateStringParameter("@lsjbdm", lsjbdm) });
            long num = Convert.ToInt64(result);
            return (num != 0);
        }
        public bool CountDqdmAndSchooldifAndLsjbdm(string DBName, string dqdm, string schooldif, string lsjbdm)
        {
            string sql;
            // Only a null or empty schooldif drops the school filter; whitespace is still matched
            // literally. InsertLastyear passes null here when rows are not keyed by school type.
            sql = string.IsNullOrEmpty(schooldif) ? string.Format("select count(1) from {0} where dqdm=@dqdm and lsjbdm=@lsjbdm", DBName) :
                string.Format("select count(1) from {0} where dqdm=@dqdm and schooldif=@schooldif and lsjbdm=@lsjbdm", DBName);
            // @schooldif is bound even when unused; a null value becomes an empty string through
            // CreateStringParameter.
            object result = SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, sql, new DbParameter[] { CreateStringParameter("@dqdm", dqdm), CreateStringParameter("@schooldif", schooldif), CreateStringParameter("@lsjbdm", lsjbdm) });
            long num = Convert.ToInt64(result);
            return (num != 0);
        }
        /// <summary>
        /// 数量
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="dqdm"></param>
        /// <param name="sch"> </param>
        /// <returns></returns>
        public DataTable SelectOne(string DBName, string dqdm, string sch = null)
        {
            // Returns a one-row table whose single column is named "count". A null sch omits the
            // school filter, but an empty string keeps it and matches only empty schooldif values.
            string sql = string.Format("select count(*) as count from {0} where dqdm=@dqdm", DBName);
            if (sch != null)
            {
                sql += " and schooldif=@schooldif";
            }
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, new DbParameter[] { CreateStringParameter("@dqdm", dqdm), CreateStringParameter("@schooldif", sch) });
        }

        /// <summary>
        /// 查询所有分析表表名
        /// </summary>
        /// <returns></returns>
        public DataTable SelectFenXiBiaoTable()
        {
            // Not DISTINCT, unlike SelectDelete, so a table name listed twice in fxbinfo appears
            // twice.
            string sql = "SELECT TableName FROM " + SqlHelper.DBMainName + ".dbo.fxbinfo";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }

        /// <summary>
        /// 根据TableNameEX查询目标分析表记录
        /// </summary>
        /// <param name="tablenameEX"></param>
        /// <returns></returns>
        public ModelFXBInfo GetFxbInfoByTableNameEX(string tablenameEX)
        {
            ObservableCollection<ModelFXBInfo> list = new ObservableCollection<ModelFXBInfo>();
            // Looks up catalog rows by their extended table name, bound as a parameter.
            string sql = "SELECT * FROM " + SqlHelper.DBMainName + ".dbo.fxbinfo where TableNameEX = @tableNameEX";
            using (System.Data.Common.DbDataReader r = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, new DbParameter[] { CreateStringParameter("@tableNameEX", tablenameEX) }))
            {
                while (r.Read())
                {
                    // Returns the first matching row; the using block still disposes the reader
                    // when returning from inside the loop. No match yields null.
                    return new ModelFXBInfo(r);
                }
            }
            return null;
        }
        #endregion



        /// <summary>
        /// Runs the caller's statement text exactly as given and discards the affected-row count.
        /// </summary>
        public void Update(string sql)
        {
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
        }
        /// <summary>
        /// 查询FXBINFO中表名字段，
        /// </summary>
        /// <returns></returns>
        public DataTable SelectTableNameDeTail()
        {
            string sql = "SELECT TableNameEX FROM " + SqlHelper.DBMainName + ".dbo.fxbinfo";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }
        public DataTable GetTableFXBInfo()
        {
            // Returns only the number, name, two title columns and extended name of each catalog
            // row.
            string sql = "SELECT FXBBH,TABLENAME,biaoti1,biaoti2,TableNameEx FROM " + SqlHelper.DBMainName + ".dbo.fxbinfo";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }

        #region lastyear
        /// <summary>
        /// sql is a ready-made SET fragment such as "f01=1,f02=2". The update targets rows matching
        /// the region and lsjbdm, plus schooldif when it is not null. It returns true if at least
        /// one row changed; exceptions are logged and reported as false.
        /// </summary>
        public bool UpdateLastyear(string tablename, string sql, string dqdm, string schooldif, string lsjbdm)
        {
            try
            {
                string updateSql = string.Empty;
                updateSql = "update " + tablename + " set " + sql + " where dqdm=@dqdm and lsjbdm = @lsjbdm";
                // Only null skips the school filter; an empty string keeps it and matches rows
                // with an empty schooldif.
                if (schooldif != null)
                {
                    updateSql = updateSql + " and schooldif=@schooldif";
                }
                int result = SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, updateSql, new DbParameter[] { CreateStringParameter("@dqdm", dqdm), CreateStringParameter("@lsjbdm", lsjbdm), CreateStringParameter("@schooldif", schooldif) });
                return result > 0;
            }
            catch (Exception ex)
            {
                log.Error("将通过本年公式计算出的上年数据更新到今年数据的上年表中出错--UpdateLastyear", ex);
                return false;
            }

        }
        /// <summary>
        /// Copies a computed DataTable into a last-year table. Rows that already exist are updated
        /// one by one; new rows are collected and inserted in batches. The table must have dqdm,
        /// lsjbdm and, when schooldif is matched, schooldif columns.
        /// </summary>
        public bool InsertLastyear(string lastyearDbName, DataTable currentSettingDT, Dictionary<string, string> schooldifDictionary)
        {
            try
            {
                //表对象库.上年数据更新操作
                List<string> list_colName = new List<string>();
                List<object[]> list_colValue = new List<object[]>();//某行的值'130000', '1', '100', '0', '200',
                //更新还是插入
                StringBuilder updateColumn = new StringBuilder();//配对某行的列名 dqdm,schooldif,f01,f02,
                bool isUpdate = false;//新地区代码，默认情况下就新增
                string updateSql = string.Empty;
                string queryDqdm = string.Empty;
                string querySchool = string.Empty;
                string ld_lsjbdm = string.Empty;
                bool isInitLastyeartable = false;//上年表格 是否初始化成功
                // The existence check goes through the resolved IDALFxb rather than this instance;
                // if none is registered, nothing is written and false is returned.
                IDALFxb iDALFxb = DALResolver.Instance.Resolve<IDALFxb>();
                if (iDALFxb == null)
                {
                    return false;
                }
                //获取列名
                for (int i = 0; i < currentSettingDT.Columns.Count; i++)
                {
                    list_colName.Add(currentSettingDT.Columns[i].ColumnName);
                }
                // The insert column list is every DataTable column in order, so each collected
                // value array must keep that same column order.
                updateColumn.Append(string.Join(",", list_colName));
                //获取行记录,行记录不能是dataTable，因为前台的如果没有设置的公式，它返回的dataTable只有两列
                for (int i = 0; i < currentSettingDT.Rows.Count; i++)
                {
                    // The SET list starts at column 2, or at column 3 when schooldif is matched,
                    // so the leading key columns are left out of it.
                    int index = 2;
                    // Reset for each row so one row's school type cannot carry over to the next.
                    querySchool = null;
                    //首先查找是否有当前地区的记录
                    queryDqdm = currentSettingDT.Rows[i]["dqdm"].ToString();
                    //对有些地区来说，分析表的学校类型不是学校类型down，但是为了与分析局公式系统保持一致
                    if (schooldifDictionary != null && schooldifDictionary.ContainsValue(lastyearDbName))
                    {
                        querySchool = currentSettingDT.Rows[i]["schooldif"].ToString();
                        index = 3;
                    }
                    ld_lsjbdm = currentSettingDT.Rows[i]["lsjbdm"].ToString();
                    // True means a matching row exists and is updated; false sends the row to the
                    // batch insert. When querySchool is null, the check ignores schooldif.
                    isUpdate = iDALFxb.CountDqdmAndSchooldifAndLsjbdm(lastyearDbName, queryDqdm, querySchool, ld_lsjbdm);
                    if (isUpdate) //更新
                    {
                        updateSql = string.Empty;
                        List<DbParameter> updateParameters = new List<DbParameter>();
                        for (; index < currentSettingDT.Columns.Count; index++)
                        {
                            string columnName = currentSettingDT.Columns[index].ColumnName.ToString();//列名
                            object columnValue = currentSettingDT.Rows[i][index];//值
                            // The schooldif column keeps its text even when blank, while other
                            // blank cells become -999999. Non-blank values go through unchanged
                            // here, without the numeric check the insert branch applies.
                            if (columnName.ToLower() == "schooldif")
                            {
                                columnValue = columnValue.ToString();
                            }
                            //更新的时候，如果值为空，将值设置为无效值-999999
                            else if (string.IsNullOrWhiteSpace(columnValue.ToString()))
                            {
                                columnValue = -999999;
                            }
                            // Parameter names follow the column index, e.g. @v2, @v3, so they stay
                            // unique within one row's statement and never clash with @dqdm,
                            // @lsjbdm or @schooldif.
                            string parameterName = "@v" + index;
                            updateParameters.Add(new SqlParameter(parameterName, columnValue));

                            if (string.IsNullOrEmpty(updateSql))//首次给updateSql赋值--判断条件
                            {
                                // Builds the list as "f01=@v2,f02=@v3,…", adding a comma only
                                // after the first pair.
                                updateSql = columnName + "=" + parameterName;
                            }
                            else
                            {
                                updateSql = updateSql + "," + columnName + "=" + parameterName;
                            }
                        }
                        //执行更新
                        isInitLastyeartable = UpdateLastyearRow(lastyearDbName, updateSql, updateParameters, queryDqdm, querySchool, ld_lsjbdm);
                    }
                    else//插入
                    {
                        // Inserted rows carry every column, including the key columns skipped in
                        // updates.
                        object[] row = new object[currentSettingDT.Columns.Count];
                        for (int j = 0; j < currentSettingDT.Columns.Count; j++)
                        {
                            // Column 0, and column 3 when schooldif is matched, are copied as
                            // text. Every other cell must parse as a double.
                            if (j == 0 || (j == 3 && !string.IsNullOrEmpty(querySchool)))
                            {
                                row[j] = currentSettingDT.Rows[i][j].ToString();
                            }
                            else
                            {
                                //要做处理，当结果为空，或者结果不是数值时设置成-999999
                                double parsedValue;
                                // Blank text, text that does not parse, and "NaN" (which TryParse
                                // accepts) all become -999999. For example "" and "abc" become
                                // -999999, while "12.5" keeps the original cell object.
                                if (string.IsNullOrWhiteSpace(currentSettingDT.Rows[i][j].ToString()) || !double.TryParse(currentSettingDT.Rows[i][j].ToString(), out parsedValue) || double.IsNaN(parsedValue))
                                {
                                    row[j] = -999999;
                                }
                                else
                                {
                                    row[j] = currentSettingDT.Rows[i][j];
                                }
                            }
                        }
                        list_colValue.Add(row);
                    }
                }
                //批量插入
                if (list_colValue.Count > 0)
                {
                    // All new rows are inserted after the loop, and a positive count from
                    // ExecuteInsertRows marks the call as successful.
                    int result = ExecuteInsertRows("insert into " + lastyearDbName + " (" + updateColumn + ")", list_colValue);

                    if (result > 0)
                    {
                        isInitLastyeartable = true;
                    }
                }
                return isInitLastyeartable;
            }
            catch (Exception ex)
            {
                log.Error("将去年的数据插入到今年库中的上年表中出错--InsertLastyear", ex);
                return false;
            }
        }

        /// <summary>
        /// Same WHERE shape as the public UpdateLastyear, but the SET values arrive as parameters.
        /// The caller's list is copied before the key parameters are added, so it is not modified.
        /// </summary>
        private bool UpdateLastyearRow(string tablename, string setClause, List<DbParameter> setParameters, string dqdm, string schooldif, string lsjbdm)
        {
            try
            {
                string updateSql = "update " + tablename + " set " + setClause + " where dqdm=@dqdm and lsjbdm = @lsjbdm";
                // A null schooldif drops the school filter, matching the null passed by
                // InsertLastyear for rows not keyed by school type.
                if (schooldif != null)
                {
                    updateSql = updateSql + " and schooldif=@schooldif";
                }
                List<DbParameter> parameters = new List<DbParameter>(setParameters);
                parameters.Add(CreateStringParameter("@dqdm", dqdm));
                parameters.Add(CreateStringParameter("@lsjbdm", lsjbdm));
                parameters.Add(CreateStringParameter("@schooldif", schooldif));
                int result = SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, updateSql, parameters.ToArray());
                return result > 0;
            }
            catch (Exception ex)
            {
                log.Error("将通过本年公式计算出的上年数据更新到今年数据的上年表中出错--UpdateLastyear", ex);
                return false;
            }
        }

        /// <summary>
        /// Inserts rows as multi-row VALUES statements. Every row must have the same length as
        /// rows[0], because that length sets the batch size. It returns the affected count of the
        /// last batch only, not the total; an empty list returns 0 without touching the database.
        /// </summary>
        private int ExecuteInsertRows(string insertHead, List<object[]> rows)
        {
            int result = 0;
            if (rows.Count == 0)
            {
                return result;
            }
            // Caps each statement at 1000 rows and about 2000 parameters, within SQL Server's
            // limits of 1000 VALUES rows and 2100 parameters. With 19 columns, 2000/19=105 rows
            // (1995 parameters) per batch; with more than 2000 columns the minimum of 1 row
            // applies.
            int batchSize = Math.Max(1, Math.Min(1000, 2000 / Math.Max(1, rows[0].Length)));
            for (int start = 0; start < rows.Count; start += batchSize)
            {
                StringBuilder values = new StringBuilder();
                List<DbParameter> parameters = new List<DbParameter>();
                int end = Math.Min(rows.Count, start + batchSize);
                for (int r = start; r < end; r++)
                {
                    // Rows are written as "(…),(…)": a comma precedes each row after the first in
                    // the batch.
                    values.Append(r == start ? "(" : ",(");
                    for (int c = 0; c < rows[r].Length; c++)
                    {
                        // Names like @p0_0, @p0_1, @p1_0 restart at each batch because they use r
                        // - start.
                        string name = "@p" + (r - start) + "_" + c;
                        if (c > 0)
                        {
                            values.Append(",");
                        }
                        values.Append(name);
                        // Null cells are sent as DBNull.Value; a parameter whose Value is null
                        // would not send SQL NULL.
                        parameters.Add(new SqlParameter(name, rows[r][c] ?? DBNull.Value));
                    }
                    values.Append(")");
                }
                // Each batch is its own statement and no transaction is used, so batches that
                // already ran stay in place if a later one throws.
                result = SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, insertHead + " values " + values, parameters.ToArray());
            }
            return result;
        }
        #endregion
        #region 数据预处理
        /// <summary>
        /// 储存需要使用数据预处理的分析表对应准备用到的ZB表，一个ZB表对应一个预处理后的_fxb表，
        /// 然后删除所有在这些FXB表格中的数据记录
        /// </summary>
        /// <param name="FXBneedZB_list"></param>
        /// <returns></returns>
        public bool DataPreProcess_CreateDB(List<FXBneedZB> FXBneedZB_list)
        {
            // For each entry, queues three statements: drop the _fxb table if sysobjects has that
            // name, recreate it empty from the source table (WHERE 1=2 copies the columns but no
            // rows), then index it on dqdm, lsjbdm and xuhao. The whole list runs in one
            // transaction, so any failure leaves every table unchanged.
            string deltableSql = "if exists(select*from sysobjects where name ='{0}') drop table {0}";
            string createtableSql = "SELECT* INTO {0} FROM {1} WHERE 1=2 ";
            string indexSql = "create index  index_dqdm_xuhao on {0}(dqdm,lsjbdm,xuhao)";
            List<string> lstSqls = new List<string>();
            for (int i = 0; i < FXBneedZB_list.Count; i++)
            {
                string tableName = FXBneedZB_list[i].ZBTableName;
                //特殊处理
                if (tableName == "z5_2" && FXBneedZB_list[i].lsgxdm == "2")
                {
                    tableName = tableName + "_another";
                }
                // Example: ZBTableName "z3_1" becomes "z3_1_fxb".
                tableName = tableName + "_fxb";
                lstSqls.Add(string.Format(deltableSql, tableName));
                // The structure is copied from the original ZBTableName, not from the renamed
                // target.
                lstSqls.Add(string.Format(createtableSql, tableName, FXBneedZB_list[i].ZBTableName));
                lstSqls.Add(string.Format(indexSql, tableName));
            }
            return RunAsTransaction(lstSqls);
        }

        #endregion

        /// <summary>
        /// lsjbdm and the xuhao values are spliced as literals and xuhao[0] must exist. For "00"
        /// the region filter stays and rows are also grouped by xuhao, so the select list must then
        /// be aggregates.
        /// </summary>
        public DataTable SelectDataMulLine(string tablename, string sql, string dqdm, List<string> xuhao, int lsjbdm)
        {
            string sqlString = string.Format("select {0} from {1} where dqdm=@dqdm and lsjbdm = {2} and (xuhao={3} ", sql, tablename, lsjbdm, xuhao[0]);
            for (int i = 1; i < xuhao.Count; i++)
            {
                sqlString += string.Format(" or xuhao={0}", xuhao[i]);
            }
            sqlString += ")";
            sqlString += (dqdm == "00") ? " group by xuhao order by xuhao" : " order by xuhao";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlString, new DbParameter[] { CreateStringParameter("@dqdm", dqdm) });
        }

        public DataTable SelectDataLine(string tablename, string sql, string dqdm, List<string> xuhao, int lsjbdm)
        {
            // Same filter as the previous overload but with no grouping or ordering, so rows come
            // back in the server's order.
            string sqlString = string.Format("select {0} from {1}  where dqdm=@dqdm and lsjbdm ={2} and (xuhao={3}", sql, tablename, lsjbdm, xuhao[0]);
            for (int i = 1; i < xuhao.Count; i++)
            {
                sqlString += string.Format(" or xuhao={0}", xuhao[i]);
            }
            sqlString += ")";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlString, new DbParameter[] { CreateStringParameter("@dqdm", dqdm) });
        }

        /// <summary>
        /// dblist is a flat list in which each record spans num+znum entries. From a record's start
        /// j it reads dqdm at j+1, levelnum at j+2, lsjbdm at j+3, and the znum values from j+num
        /// onward. Each record must be complete, because indexes up to j+num+znum-1 are read.
        /// </summary>
        public void InsertAllLastYear(string DBName, List<string> dblist, int num, int znum, string schooldif, int FXBbegin = 0)
        {
            // "-1" means no schooldif column; any other value is written as the same schooldif for
            // every row.
            if (schooldif == "-1")
            {
                string sql = string.Format("insert into {0}(dqdm,levelnum", DBName);
                string yearItem = string.Empty;
                for (int i = 1; i <= znum; i++)
                {
                    // Value columns are named from FXBbegin+1 with two-digit padding: FXBbegin 8
                    // and znum 3 give f09, f10, f11.
                    yearItem = string.Format("f{0:D2}", FXBbegin + i);
                    sql += ", " + yearItem;
                }
                sql += ", lsjbdm) ";
                List<object[]> rows = new List<object[]>();
                // The loop steps by one record; e.g. num 4 and znum 3 give a stride of 7, with
                // values at j+4..j+6.
                for (int j = 0; j < dblist.Count; j = j + znum + num)
                {
                    //("340300",1, 210, 20, 200)
                    object[] row = new object[znum + 3];
                    row[0] = dblist[j + 1];
                    row[1] = dblist[j + 2];
                    for (int i = 1; i <= znum; i++)
                    {
                        // Value i goes to slot i+1 because slots 0 and 1 hold dqdm and levelnum.
                        row[i + 1] = dblist[j + num + i - 1];
                    }
                    row[znum + 2] = dblist[j + 3];
                    rows.Add(row);
                }
                ExecuteInsertRows(sql, rows);
            }
            else
            {
                string sql = string.Format("insert into {0}(dqdm,schooldif,levelnum", DBName);
                string yearItem = string.Empty;
                for (int i = 1; i <= znum; i++)
                {
                    yearItem = string.Format("f{0:D2}", FXBbegin + i);
                    sql += ", " + yearItem;
                }
                sql += ", lsjbdm) ";
                List<object[]> rows = new List<object[]>();
                for (int j = 0; j < dblist.Count; j = j + znum + num)
                {
                    // One extra slot holds the schooldif constant, so the layout is [dqdm,
                    // schooldif, levelnum, values…, lsjbdm].
                    object[] row = new object[znum + 4];
                    row[0] = dblist[j + 1];
                    row[1] = schooldif;
                    row[2] = dblist[j + 2];
                    for (int i = 1; i <= znum; i++)
                    {
                        // Values shift to slot i+2 because schooldif occupies slot 1.
                        row[i + 2] = dblist[j + num + i - 1];
                    }
                    row[znum + 3] = dblist[j + 3];
                    rows.Add(row);
                }
                ExecuteInsertRows(sql, rows);
            }
        }

        /// <summary>
        /// 更新上年数据表中的地区代码
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="newDqdm"></param>
        public void UpdateLastyear(string tableName, string dqdm, string newDqdm)
        {
            // Renames a region code on every row of the table; when no row has the old code
            // nothing changes.
            string sql = $"update {tableName} set dqdm=@newDqdm where dqdm=@dqdm";
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, new DbParameter[] { CreateStringParameter("@newDqdm", newDqdm), CreateStringParameter("@dqdm", dqdm) });
        }

        /// <summary>
        /// 获取分析表信息
        /// </summary>
        /// <param name="isZhuBiao">1、代表主表分析表；0、代表子表分析表</param>
        /// <returns></returns>
        public List<ModelFXBInfo> SelectByIsZhuBiao(int isZhuBiao)
        {
            List<ModelFXBInfo> list = new List<ModelFXBInfo>();
            // The flag is concatenated as a number. Unlike Select, this returns a List rather than
            // an ObservableCollection.
            string sql = "SELECT * FROM " + SqlHelper.DBMainName + ".dbo.fxbinfo where IsZhuBiao=" + isZhuBiao;
            using (System.Data.Common.DbDataReader r = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (r.Read())
                {
                    list.Add(new ModelFXBInfo(r));
                }
            }
            return list;
        }
        /// <summary>
        /// 查询数量-是否存在记录
        /// </summary>
        /// <param name="dqdm"></param>
        public bool ExistRecord(string DBName, string dqdm)
        {
            string sql;
            // "00" counts the whole table, so any row at all makes the result true.
            if (dqdm == "00")
            {
                sql = string.Format("select count(*) from {0} ", DBName);
            }
            else
            {
                sql = string.Format("select count(*) from {0} where dqdm=@dqdm ", DBName);
            }
            var value = SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, sql, new DbParameter[] { CreateStringParameter("@dqdm", dqdm) });
            long count = Convert.ToInt64(value);
            return count > 0;
        }
        /// <summary>
        /// 获取主表分析表的表名
        /// </summary>
        public DataTable SelectZhuBiao()
        {
            // No database prefix, so fxbinfo is resolved in the connection's current database,
            // unlike the other catalog queries that go through DBMainName.
            string sql = "SELECT DISTINCT(TableName) FROM fxbinfo where IsZhuBiao=1 ";
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            if (dt != null && dt.Rows.Count != 0)
            {
                return dt;
            }
            return null;
        }
        /// <summary>
        /// 依据地区代码删除表中的数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dqdmList"></param>
        public void Delete(string tableName, List<string> dqdmList)
        {
            // A null or empty list returns early; otherwise the statement would end in an empty
            // "where ()".
            if (dqdmList == null || dqdmList.Count == 0)
            {
                return;
            }
            List<string> dqdmWhere = new List<string>();
            List<DbParameter> parameters = new List<DbParameter>();
            int index;
            for (index = 0; index < dqdmList.Count; index++)
            {
                dqdmWhere.Add(string.Format("dqdm=@dqdm{0}", index));
                parameters.Add(CreateStringParameter("@dqdm" + index, dqdmList[index]));
            }
            // Example: two codes give "delete from dbo.T where (dqdm=@dqdm0 or dqdm=@dqdm1);".
            string sql = string.Format("delete from dbo.{0} where ({1});", tableName, string.Join(" or ", dqdmWhere));
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, parameters.ToArray());
        }

        /// <summary>
        /// 多行
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable SelectDataMulLine(string tablename, string sql)
        {
            // Reads the whole table ordered by xuhao, with no region filter.
            string sqlString = string.Format("select {0} from {1} order by xuhao;", sql, tablename);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlString);
        }

        /// <summary>
        /// Recomputes f15 (from xuhao 30) and f16 (from xuhao 31) of f10_lastyear using the
        /// last-year database's z3_1 and z5_1. Each value is 12*(z03 minus z09..z15 and
        /// z17)/(z02*8.0+z08*4.0), with -999999 when z02+z08 is 0. Example: z03=100, subtracted
        /// total 20, z02=5, z08=0 gives 12*80/40=24. The .0 literals make the division decimal.
        /// </summary>
        public void ResetF10_lastyearField15Field16(string curDqdm, string lastyearDBName)
        {
            //计算f10_lastyear表的f15、f16字段
            StringBuilder sbUpdate = new StringBuilder();
            // This pair joins on matching dqdm with lsjbdm=2 from the last-year z3_1 and z5_1
            // rows.
            sbUpdate.Append(string.Format("UPDATE f10_lastyear SET f15=case when (lastZ5.z02+lastZ5.z08)=0 then -999999 else 12*(lastZ3.z03-lastZ3.z09-lastZ3.z10-lastZ3.z11-lastZ3.z12-lastZ3.z13-lastZ3.z14-lastZ3.z15-lastZ3.z17)/(lastZ5.z02*8.0+lastZ5.z08*4.0) end  FROM {0}.z3_1 AS lastZ3,{0}.z5_1 as lastZ5  WHERE lastZ3.xuhao=30 AND lastZ3.lsjbdm=2 and lastZ5.xuhao=lastZ3.xuhao AND lastZ3.dqdm=lastZ5.dqdm AND lastZ3.lsjbdm= lastZ5.lsjbdm AND f10_lastyear.dqdm=lastZ3.dqdm;",
                lastyearDBName));
            sbUpdate.Append(string.Format("UPDATE f10_lastyear SET f16=case when (lastZ5.z02+lastZ5.z08)=0 then -999999 else 12*(lastZ3.z03-lastZ3.z09-lastZ3.z10-lastZ3.z11-lastZ3.z12-lastZ3.z13-lastZ3.z14-lastZ3.z15-lastZ3.z17)/(lastZ5.z02*8.0+lastZ5.z08*4.0) end  FROM {0}.z3_1 AS lastZ3,{0}.z5_1 as lastZ5  WHERE lastZ3.xuhao=31 AND lastZ3.lsjbdm=2 and lastZ5.xuhao=lastZ3.xuhao AND lastZ3.dqdm=lastZ5.dqdm AND lastZ3.lsjbdm= lastZ5.lsjbdm AND f10_lastyear.dqdm=lastZ3.dqdm;",
                lastyearDBName));
            // This pair maps codes through changedqdm: the current row ch.dqdm takes values from
            // last year's ch.dqdmlastyear. It runs after the direct pair in the same batch, so its
            // values win for mapped codes.
            sbUpdate.Append(string.Format("UPDATE f10_lastyear SET f15=case when (lastZ5.z02+lastZ5.z08)=0 then -999999 else 12*(lastZ3.z03-lastZ3.z09-lastZ3.z10-lastZ3.z11-lastZ3.z12-lastZ3.z13-lastZ3.z14-lastZ3.z15-lastZ3.z17)/(lastZ5.z02*8.0+lastZ5.z08*4.0) end FROM changedqdm AS ch,{0}.z3_1 AS lastZ3,{0}.z5_1 as lastZ5  WHERE lastZ3.xuhao=30 AND lastZ3.lsjbdm=2 and lastZ5.xuhao=lastZ3.xuhao AND lastZ3.dqdm=lastZ5.dqdm AND lastZ3.lsjbdm= lastZ5.lsjbdm AND f10_lastyear.dqdm=ch.dqdm AND lastZ3.dqdm=ch.dqdmlastyear;",
                lastyearDBName));
            sbUpdate.Append(string.Format("UPDATE f10_lastyear SET f16=case when (lastZ5.z02+lastZ5.z08)=0 then -999999 else 12*(lastZ3.z03-lastZ3.z09-lastZ3.z10-lastZ3.z11-lastZ3.z12-lastZ3.z13-lastZ3.z14-lastZ3.z15-lastZ3.z17)/(lastZ5.z02*8.0+lastZ5.z08*4.0) end FROM changedqdm AS ch,{0}.z3_1 AS lastZ3,{0}.z5_1 as lastZ5  WHERE lastZ3.xuhao=31 AND lastZ3.lsjbdm=2 and lastZ5.xuhao=lastZ3.xuhao AND lastZ3.dqdm=lastZ5.dqdm AND lastZ3.lsjbdm= lastZ5.lsjbdm AND f10_lastyear.dqdm=ch.dqdm AND lastZ3.dqdm=ch.dqdmlastyear;",
                lastyearDBName));
            // For "00", the lsjbdm 1 and 0 rows of region '00' are also filled from last year's
            // '00' rows with the same lsjbdm.
            if (curDqdm == "00")
            {
                sbUpdate.Append(string.Format("UPDATE f10_lastyear SET f15=case when (lastZ5.z02+lastZ5.z08)=0 then -999999 else 12*(lastZ3.z03-lastZ3.z09-lastZ3.z10-lastZ3.z11-lastZ3.z12-lastZ3.z13-lastZ3.z14-lastZ3.z15-lastZ3.z17)/(lastZ5.z02*8.0+lastZ5.z08*4.0) end FROM {0}.z3_1 AS lastZ3,{0}.z5_1 as lastZ5  WHERE lastZ3.xuhao=30 AND lastZ3.lsjbdm=1 and lastZ5.xuhao=lastZ3.xuhao AND lastZ3.dqdm='00' and lastZ5.dqdm='00' AND lastZ3.lsjbdm= lastZ5.lsjbdm AND f10_lastyear.dqdm='00' AND f10_lastyear.lsjbdm=1;",
                lastyearDBName));
                sbUpdate.Append(string.Format("UPDATE f10_lastyear SET f16=case when (lastZ5.z02+lastZ5.z08)=0 then -999999 else 12*(lastZ3.z03-lastZ3.z09-lastZ3.z10-lastZ3.z11-lastZ3.z12-lastZ3.z13-lastZ3.z14-lastZ3.z15-lastZ3.z17)/(lastZ5.z02*8.0+lastZ5.z08*4.0) end FROM {0}.z3_1 AS lastZ3,{0}.z5_1 as lastZ5  WHERE lastZ3.xuhao=31 AND lastZ3.lsjbdm=1 and lastZ5.xuhao=lastZ3.xuhao AND lastZ3.dqdm='00' and lastZ5.dqdm='00' AND lastZ3.lsjbdm= lastZ5.lsjbdm AND f10_lastyear.dqdm='00' AND f10_lastyear.lsjbdm=1;",
                lastyearDBName));
                sbUpdate.Append(string.Format("UPDATE f10_lastyear SET f15=case when (lastZ5.z02+lastZ5.z08)=0 then -999999 else 12*(lastZ3.z03-lastZ3.z09-lastZ3.z10-lastZ3.z11-lastZ3.z12-lastZ3.z13-lastZ3.z14-lastZ3.z15-lastZ3.z17)/(lastZ5.z02*8.0+lastZ5.z08*4.0) end FROM {0}.z3_1 AS lastZ3,{0}.z5_1 as lastZ5  WHERE lastZ3.xuhao=30 AND lastZ3.lsjbdm=0 and lastZ5.xuhao=lastZ3.xuhao AND lastZ3.dqdm='00' and lastZ5.dqdm='00' AND lastZ3.lsjbdm= lastZ5.lsjbdm AND f10_lastyear.dqdm='00' AND f10_lastyear.lsjbdm=0;",
                lastyearDBName));
                sbUpdate.Append(string.Format("UPDATE f10_lastyear SET f16=case when (lastZ5.z02+lastZ5.z08)=0 then -999999 else 12*(lastZ3.z03-lastZ3.z09-lastZ3.z10-lastZ3.z11-lastZ3.z12-lastZ3.z13-lastZ3.z14-lastZ3.z15-lastZ3.z17)/(lastZ5.z02*8.0+lastZ5.z08*4.0) end FROM {0}.z3_1 AS lastZ3,{0}.z5_1 as lastZ5  WHERE lastZ3.xuhao=31 AND lastZ3.lsjbdm=0 and lastZ5.xuhao=lastZ3.xuhao AND lastZ3.dqdm='00' and lastZ5.dqdm='00' AND lastZ3.lsjbdm= lastZ5.lsjbdm AND f10_lastyear.dqdm='00' AND f10_lastyear.lsjbdm=0;",
                lastyearDBName));
            }
            // All updates go to the server as one batch, in the order appended.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sbUpdate.ToString());
        }

        /// <summary>
        /// 计算上年的表生均公用经费支出、生均公用经费支出中的人员经费
        /// </summary>
        /// <param name="curDqdm">当前地区代码</param>
        /// <param name="lastyearDBName">上年数据库库名</param>
        public void CaculateF11_1_lastyear(string curDqdm, string lastyearDBName, string schooldif, string[] xuhaoList)
        {
            // Builds one "lastZ5.xuhao=N" condition per entry; they are OR-joined and spliced into
            // every statement below.
            string[] whereArray = new string[xuhaoList.Length];
            for (int i = 0; i < xuhaoList.Length; i++)
            {
                whereArray[i] = string.Format("lastZ5.xuhao={0}", xuhaoList[i]);
            }
            StringBuilder strBuilder = new StringBuilder();
            //非city收集f11系列表的数据
            strBuilder.AppendFormat("INSERT INTO f11_1_lastyear(dqdm,levelnum,f01,f02,f03,f04,f05,f06,f07,f08,f09,f10,f11,f12,f13,f14,f15,schooldif,lsjbdm) SELECT lastZ5.dqdm,lastZ5.levelnum,-999999,case when SUM(lastZ5.z20)=0 then -999999 else ROUND(1.0*(SUM(lastZ6.z10)-SUM(lastZ6.z17))/SUM(lastZ5.z20),2) end,-999999,-999999,-999999,case when SUM(lastZ5.z20)=0 then -999999 else ROUND(1.0*(SUM(lastZ6.z01)+SUM(lastZ6.z05))/SUM(lastZ5.z20),2) end,case when SUM(lastZ5.z20)=0 then -999999 else ROUND(1.0*(SUM(lastZ6.z02)+SUM(lastZ6.z06))/SUM(lastZ5.z20),2) end,-999999,-999999,-999999,-999999,-999999,case when SUM(lastZ5.z20)=0 then -999999 else ROUND(1.0*(SUM(lastZ6.z09))/SUM(lastZ5.z20),2) end,-999999,-999999,'{0}',3 FROM {1}.z5_1 AS lastZ5,{1}.z6_1 AS lastZ6 WHERE ({2}) AND lastZ5.lsjbdm=2 AND lastZ5.dqdm=lastZ6.dqdm AND lastZ5.xuhao=lastZ6.xuhao AND lastZ5.lsjbdm= lastZ6.lsjbdm group by lastZ5.dqdm,lastZ5.levelnum;"
                , schooldif, lastyearDBName, string.Join(" or ", whereArray));
            // Same figures for renamed regions: last-year rows are matched on ch.dqdmlastyear,
            // written under the current ch.dqdm, and take levelnum from regioninfo for that
            // current code.
            strBuilder.AppendFormat("INSERT INTO f11_1_lastyear(dqdm,levelnum,f01,f02,f03,f04,f05,f06,f07,f08,f09,f10,f11,f12,f13,f14,f15,schooldif,lsjbdm) SELECT ch.dqdm,r.levelnum, -999999,case when SUM(lastZ5.z20)=0 then -999999 else ROUND(1.0*(SUM(lastZ6.z10)-SUM(lastZ6.z17))/SUM(lastZ5.z20),2) end,-999999,-999999,-999999,case when SUM(lastZ5.z20)=0 then -999999 else ROUND(1.0*(SUM(lastZ6.z01)+SUM(lastZ6.z05))/SUM(lastZ5.z20),2) end,case when SUM(lastZ5.z20)=0 then -999999 else ROUND(1.0*(SUM(lastZ6.z02)+SUM(lastZ6.z06))/SUM(lastZ5.z20),2) end,-999999,-999999,-999999,-999999,-999999,case when SUM(lastZ5.z20)=0 then -999999 else ROUND(1.0*(SUM(lastZ6.z09))/SUM(lastZ5.z20),2) end,-999999,-999999,'{0}',3 FROM changedqdm AS ch,regioninfo as r,{1}.z5_1 AS lastZ5,{1}.z6_1 AS lastZ6 WHERE ({2}) AND lastZ5.lsjbdm=2 AND lastZ5.dqdm=lastZ6.dqdm AND lastZ5.xuhao=lastZ6.xuhao AND lastZ5.lsjbdm= lastZ6.lsjbdm AND lastZ5.dqdm=ch.dqdmlastyear AND ch.dqdm=r.dqdm group by ch.dqdm,r.levelnum;"
                , schooldif, lastyearDBName, string.Join(" or ", whereArray));
            if (curDqdm == "00")
            {
                // For "00", two extra '00' rows with levelnum -1 are built from last year's '00'
                // data: this one with lsjbdm 0, the next with lsjbdm 1.
                strBuilder.AppendFormat("INSERT INTO f11_1_lastyear(dqdm,levelnum,f01,f02,f03,f04,f05,f06,f07,f08,f09,f10,f11,f12,f13,f14,f15,schooldif,lsjbdm) SELECT '00',-1, -999999,case when SUM(lastZ5.z20)=0 then -999999 else ROUND(1.0*(SUM(lastZ6.z10)-SUM(lastZ6.z17))/SUM(lastZ5.z20),2) end,-999999,-999999,-999999,case when SUM(lastZ5.z20)=0 then -999999 else ROUND(1.0*(SUM(lastZ6.z01)+SUM(lastZ6.z05))/SUM(lastZ5.z20),2) end,case when SUM(lastZ5.z20)=0 then -999999 else ROUND(1.0*(SUM(lastZ6.z02)+SUM(lastZ6.z06))/SUM(lastZ5.z20),2) end,-999999,-999999,-999999,-999999,-999999,case when SUM(lastZ5.z20)=0 then -999999 else ROUND(1.0*(SUM(lastZ6.z09))/SUM(lastZ5.z20),2) end,-999999,-999999,'{0}',0 FROM {1}.z5_1 AS lastZ5,{1}.z6_1 AS lastZ6 WHERE ({2}) AND lastZ5.lsjbdm=0 AND lastZ5.dqdm='00' and lastZ6.dqdm='00' AND lastZ5.xuhao=lastZ6.xuhao AND lastZ5.lsjbdm= lastZ6.lsjbdm;"
                , schooldif, lastyearDBName, string.Join(" or ", whereArray));
                strBuilder.AppendFormat("INSERT INTO f11_1_lastyear(dqdm,levelnum,f01,f02,f03,f04,f05,f06,f07,f08,f09,f10,f11,f12,f13,f14,f15,schooldif,lsjbdm) SELECT '00',-1, -999999,case when SUM(lastZ5.z20)=0 then -999999 else ROUND(1.0*(SUM(lastZ6.z10)-SUM(lastZ6.z17))/SUM(lastZ5.z20),2) end,-999999,-999999,-999999,case when SUM(lastZ5.z20)=0 then -999999 else ROUND(1.0*(SUM(lastZ6.z01)+SUM(lastZ6.z05))/SUM(lastZ5.z20),2) end,case when SUM(lastZ5.z20)=0 then -999999 else ROUND(1.0*(SUM(lastZ6.z02)+SUM(lastZ6.z06))/SUM(lastZ5.z20),2) end,-999999,-999999,-999999,-999999,-999999,case when SUM(lastZ5.z20)=0 then -999999 else ROUND(1.0*(SUM(lastZ6.z09))/SUM(lastZ5.z20),2) end,-999999,-999999,'{0}',1 FROM {1}.z5_1 AS lastZ5,{1}.z6_1 AS lastZ6 WHERE ({2}) AND lastZ5.lsjbdm=1 AND lastZ5.dqdm='00' and lastZ6.dqdm='00' AND lastZ5.xuhao=lastZ6.xuhao AND lastZ5.lsjbdm= lastZ6.lsjbdm;"
                , schooldif, lastyearDBName, string.Join(" or ", whereArray));
                // Runs after the inserts in the same batch and changes only '00' rows inserted
                // with lsjbdm 3 to 2; other regions keep 3.
                strBuilder.Append("update f11_1_lastyear set lsjbdm=2 where dqdm='00' and lsjbdm=3;");
            }
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strBuilder.ToString());
        }
        /// <summary>
        /// 计算上年的表生均公用经费支出、生均公用经费支出中的人员经费
        /// </summary>
        /// <param name="curDqdm">当前地区代码</param>
        /// <param name="lastyearDBName">上年数据库库名</param>
        public void CaculateF11_2_lastyear(string curDqdm, string lastyearDBName, string schooldif, string[] xuhaoList)
        {
            // Same as the f11_1 calculation, but each figure combines two source pairs: numerators
            // add z6_1 and z6_2 sums, and the denominator is SUM(z5_1.z20)+SUM(z5_2.z20), with
            // -999999 when that total is 0.
            string[] whereArray = new string[xuhaoList.Length];
            for (int i = 0; i < xuhaoList.Length; i++)
            {
                // Conditions apply to the lastZ5_1 alias; the other three tables follow through
                // the xuhao equality joins.
                whereArray[i] = string.Format("lastZ5_1.xuhao={0}", xuhaoList[i]);
            }
            StringBuilder strBuilder = new StringBuilder();
            //非city收集f11_2系列表的数据
            strBuilder.AppendFormat("INSERT INTO f11_2_lastyear(dqdm,levelnum,f01,f02,f03,f04,f05,f06,f07,f08,f09,f10,f11,f12,f13,f14,f15,schooldif,lsjbdm) SELECT lastZ5_1.dqdm,lastZ5_1.levelnum,-999999,case when SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)=0 then -999999 else ROUND(1.0*(SUM(lastZ6_1.z10)-SUM(lastZ6_1.z17)+SUM(lastZ6_2.z10)-SUM(lastZ6_2.z17))/(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)),2) end,-999999,-999999,-999999,case when SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)=0 then -999999 else ROUND(1.0*(SUM(lastZ6_1.z01)+SUM(lastZ6_1.z05)+SUM(lastZ6_2.z01)+SUM(lastZ6_2.z05))/(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)),2) end,case when SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)=0 then -999999 else ROUND(1.0*(SUM(lastZ6_1.z02)+SUM(lastZ6_1.z06)+SUM(lastZ6_2.z02)+SUM(lastZ6_2.z06))/(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)),2) end,-999999,-999999,-999999,-999999,-999999,case when SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)=0 then -999999 else ROUND(1.0*(SUM(lastZ6_1.z09)+SUM(lastZ6_2.z09))/(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)),2) end,-999999,-999999,'{0}',3 FROM {1}.z5_1 AS lastZ5_1,{1}.z5_2 AS lastZ5_2,{1}.z6_1 AS lastZ6_1,{1}.z6_2 AS lastZ6_2 WHERE ({2}) AND lastZ5_1.lsjbdm=2 AND lastZ5_1.dqdm=lastZ5_2.dqdm AND lastZ5_1.dqdm=lastZ6_1.dqdm AND lastZ5_1.dqdm=lastZ6_2.dqdm AND lastZ5_1.xuhao=lastZ5_2.xuhao AND lastZ5_1.xuhao=lastZ6_1.xuhao AND lastZ5_1.xuhao=lastZ6_2.xuhao AND lastZ5_1.lsjbdm= lastZ5_2.lsjbdm AND lastZ5_1.lsjbdm= lastZ6_1.lsjbdm AND lastZ5_1.lsjbdm= lastZ6_2.lsjbdm group by lastZ5_1.dqdm,lastZ5_1.levelnum;"
                , schooldif, lastyearDBName, string.Join(" or ", whereArray));
            // Renamed regions are handled through changedqdm and regioninfo, as in the f11_1
            // version.
            strBuilder.AppendFormat("INSERT INTO f11_2_lastyear(dqdm,levelnum,f01,f02,f03,f04,f05,f06,f07,f08,f09,f10,f11,f12,f13,f14,f15,schooldif,lsjbdm) SELECT ch.dqdm,r.levelnum,-999999,case when SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)=0 then -999999 else ROUND(1.0*(SUM(lastZ6_1.z10)-SUM(lastZ6_1.z17)+SUM(lastZ6_2.z10)-SUM(lastZ6_2.z17))/(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)),2) end,-999999,-999999,-999999,case when SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)=0 then -999999 else ROUND(1.0*(SUM(lastZ6_1.z01)+SUM(lastZ6_1.z05)+SUM(lastZ6_2.z01)+SUM(lastZ6_2.z05))/(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)),2) end,case when SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)=0 then -999999 else ROUND(1.0*(SUM(lastZ6_1.z02)+SUM(lastZ6_1.z06)+SUM(lastZ6_2.z02)+SUM(lastZ6_2.z06))/(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)),2) end,-999999,-999999,-999999,-999999,-999999,case when SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)=0 then -999999 else ROUND(1.0*(SUM(lastZ6_1.z09)+SUM(lastZ6_2.z09))/(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)),2) end,-999999,-999999,'{0}',3 FROM changedqdm AS ch,regioninfo as r,{1}.z5_1 AS lastZ5_1,{1}.z5_2 AS lastZ5_2,{1}.z6_1 AS lastZ6_1,{1}.z6_2 AS lastZ6_2 WHERE ({2}) AND lastZ5_1.lsjbdm=2 AND lastZ5_1.dqdm=lastZ5_2.dqdm AND lastZ5_1.dqdm=lastZ6_1.dqdm AND lastZ5_1.dqdm=lastZ6_2.dqdm AND lastZ5_1.xuhao=lastZ5_2.xuhao AND lastZ5_1.xuhao=lastZ6_1.xuhao AND lastZ5_1.xuhao=lastZ6_2.xuhao AND lastZ5_1.lsjbdm= lastZ5_2.lsjbdm  AND lastZ5_1.lsjbdm= lastZ6_1.lsjbdm AND lastZ5_1.lsjbdm= lastZ6_2.lsjbdm AND lastZ5_1.dqdm=ch.dqdmlastyear AND ch.dqdm=r.dqdm group by ch.dqdm,r.levelnum;"
                , schooldif, lastyearDBName, string.Join(" or ", whereArray));
            if (curDqdm == "00")
            {
                // For "00", '00' rows with levelnum -1 and lsjbdm 0, then 1, require '00' data in
                // all four source tables.
                strBuilder.AppendFormat("INSERT INTO f11_2_lastyear(dqdm,levelnum,f01,f02,f03,f04,f05,f06,f07,f08,f09,f10,f11,f12,f13,f14,f15,schooldif,lsjbdm) SELECT '00',-1, -999999,case when SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)=0 then -999999 else ROUND(1.0*(SUM(lastZ6_1.z10)-SUM(lastZ6_1.z17)+SUM(lastZ6_2.z10)-SUM(lastZ6_2.z17))/(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)),2) end,-999999,-999999,-999999,case when SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)=0 then -999999 else ROUND(1.0*(SUM(lastZ6_1.z01)+SUM(lastZ6_1.z05)+SUM(lastZ6_2.z01)+SUM(lastZ6_2.z05))/(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)),2) end,case when SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)=0 then -999999 else ROUND(1.0*(SUM(lastZ6_1.z02)+SUM(lastZ6_1.z06)+SUM(lastZ6_2.z02)+SUM(lastZ6_2.z06))/(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)),2) end,-999999,-999999,-999999,-999999,-999999,case when SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)=0 then -999999 else ROUND(1.0*(SUM(lastZ6_1.z09)+SUM(lastZ6_2.z09))/(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)),2) end,-999999,-999999,'{0}',0 FROM {1}.z5_1 AS lastZ5_1,{1}.z5_2 AS lastZ5_2,{1}.z6_1 AS lastZ6_1,{1}.z6_2 AS lastZ6_2 WHERE ({2}) AND lastZ5_1.lsjbdm=0 AND lastZ5_1.dqdm='00' AND lastZ5_2.dqdm='00' and lastZ6_1.dqdm='00' AND lastZ6_2.dqdm='00' AND lastZ5_1.xuhao=lastZ5_2.xuhao AND lastZ5_1.xuhao=lastZ6_1.xuhao AND lastZ5_1.xuhao=lastZ6_2.xuhao AND lastZ5_1.lsjbdm= lastZ5_2.lsjbdm AND lastZ5_1.lsjbdm= lastZ6_1.lsjbdm AND lastZ5_1.lsjbdm= lastZ6_2.lsjbdm;"
                , schooldif, lastyearDBName, string.Join(" or ", whereArray));
                strBuilder.AppendFormat("INSERT INTO f11_2_lastyear(dqdm,levelnum,f01,f02,f03,f04,f05,f06,f07,f08,f09,f10,f11,f12,f13,f14,f15,schooldif,lsjbdm) SELECT '00',-1, -999999,case when SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)=0 then -999999 else ROUND(1.0*(SUM(lastZ6_1.z10)-SUM(lastZ6_1.z17)+SUM(lastZ6_2.z10)-SUM(lastZ6_2.z17))/(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)),2) end,-999999,-999999,-999999,case when SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)=0 then -999999 else ROUND(1.0*(SUM(lastZ6_1.z01)+SUM(lastZ6_1.z05)+SUM(lastZ6_2.z01)+SUM(lastZ6_2.z05))/(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)),2) end,case when SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)=0 then -999999 else ROUND(1.0*(SUM(lastZ6_1.z02)+SUM(lastZ6_1.z06)+SUM(lastZ6_2.z02)+SUM(lastZ6_2.z06))/(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)),2) end,-999999,-999999,-999999,-999999,-999999,case when SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)=0 then -999999 else ROUND(1.0*(SUM(lastZ6_1.z09)+SUM(lastZ6_2.z09))/(SUM(lastZ5_1.z20)+SUM(lastZ5_2.z20)),2) end,-999999,-999999,'{0}',1 FROM {1}.z5_1 AS lastZ5_1,{1}.z5_2 AS lastZ5_2,{1}.z6_1 AS lastZ6_1,{1}.z6_2 AS lastZ6_2 WHERE ({2}) AND lastZ5_1.lsjbdm=1 AND lastZ5_1.dqdm='00' AND lastZ5_2.dqdm='00' and lastZ6_1.dqdm='00' AND lastZ6_2.dqdm='00' AND lastZ5_1.xuhao=lastZ5_2.xuhao AND lastZ5_1.xuhao=lastZ6_1.xuhao AND lastZ5_1.xuhao=lastZ6_2.xuhao AND lastZ5_1.lsjbdm= lastZ5_2.lsjbdm AND lastZ5_1.lsjbdm= lastZ6_1.lsjbdm AND lastZ5_1.lsjbdm= lastZ6_2.lsjbdm;"
                , schooldif, lastyearDBName, string.Join(" or ", whereArray));
                // Converts the '00' rows inserted with lsjbdm 3 to 2, after the inserts in the
                // same batch.
                strBuilder.Append("update f11_2_lastyear set lsjbdm=2 where dqdm='00' and lsjbdm=3;");
            }
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strBuilder.ToString());
        }

        /// <summary>
        /// 执行分析表生成语句
        /// </summary>
        /// <param name="sql">生成语句</param>
        /// <param name="accountLevelnum">账户表层级</param>
        public void ExecuteFxbGenerateSql(string sql, int accountLevelnum)
        {
            // The statement text must refer to @accountlevelnum, the only parameter supplied.
            DbParameter[] parameters = CreateParameter(accountLevelnum);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, parameters);
        }

        /// <summary>
        ///创建参数
        /// </summary>
        /// <param name="accountLevelnum">账户表层级</param>
        /// <returns></returns>
        private DbParameter[] CreateParameter(int accountLevelnum)
        {
            // Declared as smallint of size 2 and given its value afterwards.
            SqlParameter[] parameters = new SqlParameter[]{
                                                    new SqlParameter("@accountlevelnum", SqlDbType.SmallInt, 2)
                                                    };
            parameters[0].Value = accountLevelnum;
            return parameters;
        }

        private static DbParameter CreateStringParameter(string name, string value)
        {
            // Every string parameter in this class goes through here, so a null filter value
            // compares against an empty string rather than SQL NULL.
            return new SqlParameter(name, value ?? string.Empty);
        }

        public void ExecuteFxbLastYearDataGenerateSql(string sql, string lastYearDBName)
        {
            // A null or empty statement or database name makes the call a no-op.
            if (string.IsNullOrEmpty(sql) || string.IsNullOrEmpty(lastYearDBName))
            {
                return;
            }
            // Replace is case-sensitive and changes every occurrence of "DBName", e.g. "select *
            // from DBName.z5_1" with "lastdb" becomes "select * from lastdb.z5_1"; the text
            // "DBName" anywhere else in the statement is replaced as well.
            sql = sql.Replace("DBName", lastYearDBName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
        }
        #endregion
    }
}
