/*
 * Copies yearly statistics tables between a temporary import schema (CommenTableName.TempDb) and
 * the MySQL statistics schema named by DBDataName, and checks whether schools and regions have
 * finished reporting. CreateTempDatabaseOrClearData clones empty copies of the tables into the
 * temporary schema. InsertDbFromTempDb and Insertj3j4j5DbFromTempDb then replace the matching
 * statistics rows inside one transaction, each table by a DELETE followed by an INSERT … SELECT.
 * GetFieldes supplies the column list for every such copy, so both schemas must share column
 * names. SQL is built as text, and most quoted values pass through EscapeSqlValue or ToSqlLiteral.
 * Caller-set DBDataYear and TablesFxbLastyear decide which tables are touched.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Beldevo.Year_2017_Rep.DataAccess.Region;
using IxvoLia.Model;
using Beldevo.Model.Commen;
using IxvoLia.Model.Enums;
using log4net;


namespace Beldevo.Year_2017_Rep.DataAccess.sjcs
{
    /// <summary>
    /// MySqlDAL交易控制访问类    2017年
    /// </summary>
    public class MySqlDALsjcs : IDALsjcs
    {
        /// <summary>
        /// Logger shared by every method here; failed copies are logged at Debug level before the
        /// exception is rethrown.
        /// </summary>
        protected ILog Loger = LogManager.GetLogger("MySqlDALsjcs");//记录log
        /// <summary>
        /// 统计库
        /// </summary>
        public string DBDataName { get; set; }

        /// <summary>
        /// Year of the statistics data; Remove2016Tables drops three tables from a table list when
        /// this is 2016 or lower, e.g. 2016 drops them and 2017 keeps them.
        /// </summary>
        public int DBDataYear { get; set; }

        /// <summary>
        /// 上年分析表名称
        /// </summary>
        public List<string> TablesFxbLastyear { get; set; }


        /// <summary>
        /// 转义SQL字符串值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlValue(string value)
        {
            // Doubles each backslash and each single quote, so O'Ne\il becomes O''Ne\\il; MySQL
            // treats backslash as an escape in string literals by default. Null stays null.
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// 将字段值转为SQL字面量
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string ToSqlLiteral(object value)
        {
            // Both null and DBNull become the bare keyword NULL, so an empty cell sets the column
            // to NULL rather than to an empty string.
            if (value == null || value == DBNull.Value)
            {
                return "NULL";
            }
            // Invariant culture keeps numbers independent of the machine locale, e.g. 1.5 stays
            // 1.5 rather than 1,5; every non-null value is quoted and MySQL converts it to the
            // column type.
            return "'" + EscapeSqlValue(Convert.ToString(value, CultureInfo.InvariantCulture)) + "'";
        }

        /// <summary>
        /// 获取表字段，排出自动增加字段
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private string GetFieldes(string tableName)
        {
            string str = "";
            // SHOW FIELDS returns one row per column in table order with the column name in the
            // first cell; the table is read from the statistics schema, not the temporary one.
            string sql = string.Format("SHOW FIELDS FROM {1}.{0}", tableName, DBDataName);


            DataTable data = SqlHelper.DataBaseHelper.GetDataTable(sql);
            var sb = new StringBuilder();
            int i = 1;

            // Ordinary tables skip their first column, per the summary the auto-increment one, so
            // the target generates its own key; otherTable tables and the changedqdm table copy
            // every column.
            if (CommenTableName.otherTable.Contains(tableName) || tableName==CommenTableName.changedqdm)
            {
                i = 0;
            }

            for (; i < data.Rows.Count; i++)
            {
                // Each name gets a leading space and trailing comma, e.g. columns id, dwdm, dqdm
                // of an ordinary table give " dwdm, dqdm,".
                sb.AppendFormat(" {0},", data.Rows[i][0]);
            }

            // Removes the trailing comma; if no column was appended, Length would be set to -1 and
            // StringBuilder throws ArgumentOutOfRangeException.
            sb.Length = sb.Length - 1;
            str = sb.ToString();

            return str;
        }


        /// <summary>
        /// 获取construnct方法
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        protected virtual string GetInsertSql(string tablename)
        {
            // Produces INSERT INTO stat.t (cols) (SELECT cols from temp.t); which copies every row
            // of temporary table t into the same table in DBDataName, using one column list for
            // both sides.
            var sqlstr = new StringBuilder();
            string fieldes = GetFieldes(tablename);
            sqlstr.AppendFormat("INSERT INTO {2}.{1}  ({3} )  ( SELECT {3} from {0}.{1});",
                CommenTableName.TempDb, tablename, DBDataName, fieldes);

            return sqlstr.ToString();
        }
        /// <summary>
        /// 获取construnct方法
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        protected virtual string GetInsertJ5Sql(string tablename, string dwdm)
        {
            // Same copy as GetInsertSql but limited to the rows of one dwdm;
            // Insertj3j4j5DbFromTempDb uses it when that unit has no j5 row in the statistics j5
            // table yet.
            var sqlstr = new StringBuilder();
            string fieldes = GetFieldes(tablename);
            sqlstr.AppendFormat("INSERT INTO {2}.{1}  ({3} )  ( SELECT {3} from {0}.{1} where {0}.{1}.dwdm='{4}');",
                CommenTableName.TempDb, tablename, DBDataName, fieldes, EscapeSqlValue(dwdm));

            return sqlstr.ToString();
        }
        /// <summary>
        /// 删除所有表内数据
        /// </summary>
        public void DeletAllTableData()
        {
            // Table names are unqualified, so the deletes hit the connection's default schema; all
            // statements are sent as one batch in one call.
            List<string> tableList = new List<string>();
            tableList.AddRange(CommenTableName.allTable);
            StringBuilder sb = new StringBuilder();
            foreach (string item in tableList)
            {
                string sql = string.Format("DELETE FROM {0};", item);
                sb.Append(sql);
            }
            var clearAllData = sb.ToString();
            SqlHelper.DataBaseHelper.ExecuteNonQuery(clearAllData);
        }

        public virtual void RunSqlFile(string filePath)
        {
            // Only .sql files directly inside the folder are run, in the order GetFiles returns
            // them.
            DirectoryInfo dir = new DirectoryInfo(filePath);
            FileInfo[] files = dir.GetFiles("*.sql");//获取sqlFileUrl路径下的所有sql结尾的文件
            string sql = "";
            foreach (FileInfo file in files)
            {
                //依次执行每个创建数据库的sql脚本文件
                try
                {
                    using (var sr = new StreamReader(file.OpenRead()))
                    {
                        //每次执行完整sql后清空一次,避免溢出
                        sql = sr.ReadLine();
                        while (sql != null)
                        {
                            // Lines are joined with no separator, so a statement broken between
                            // two words merges them; a statement ending in a plain ";" keeps
                            // absorbing following lines until one ends in ");".
                            while (!sql.EndsWith(");"))
                            {
                                string line = sr.ReadLine();
                                if (line == null)
                                {
                                    break;
                                }
                                sql += line;
                            }
                            // When a file ends before ");" is reached, the partial text is not
                            // executed and reading that file stops.
                            if (!sql.EndsWith(");"))
                            {
                                break;
                            }
                            // Every "{0}" in a script is replaced by RunSqlDbName, so a derived
                            // class can point the same scripts at another schema.
                            sql = sql.Replace("{0}", RunSqlDbName());
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
                            sql = sr.ReadLine();
                        }
                    }

                }
                catch (Exception e)
                {
                    // Any read or execution error stops the whole run; no transaction is used, so
                    // statements already executed from earlier files or earlier lines remain
                    // applied.
                    Loger.Debug(e);
                    throw e;
                }

            }


        }

        protected virtual string RunSqlDbName()
        {
            // Text substituted for each "{0}" placeholder in script files; virtual so subclasses
            // can redirect scripts.
            return CommenTableName.TempDbWithPoint;
        }



        /// <summary>
        /// 根据地区和是否仅获得J3J4J5调出数据表
        /// </summary>
        /// <param name="dqdm">null表示获取所有数据表；</param>
        /// <param name="OnlyJ3J4J5">仅J3J4J5表的条件</param>
        /// <returns></returns>
        public List<DataTable> GetDataByDQDM(string dqdm, bool OnlyJ3J4J5)
        {
            // dqdm is not a region code here but the complete WHERE condition, inserted as is;
            // each returned DataTable is named after its source table so callers can tell them
            // apart.
            List<DataTable> resultTable = new List<DataTable>();

            var tableNames = new List<string>();
            if (OnlyJ3J4J5)
            {
                // J3J4J5 mode reads the j3/j4/j5 tables plus otherTable, and each query also gets
                // AND DWDM = DQDM, keeping only rows whose unit code equals their region code.
                tableNames.AddRange(CommenTableName.j3j4j5);
                tableNames.AddRange(CommenTableName.otherTable);
            }
            else
            {
                tableNames.AddRange(CommenTableName.allTable);


                // Last-year analysis tables are read only when CommenTableName.HasfxbLastyear is
                // set.
                if (CommenTableName.HasfxbLastyear)
                {
                    tableNames.AddRange(CommenTableName.fxbLastyear);
                }
                 
            }
            for (int i = 0; i < tableNames.Count; i++)
            {
                string sql = string.Format("SELECT * FROM {0} WHERE {1}", tableNames[i], dqdm);
                if (OnlyJ3J4J5)
                {
                    sql = sql + " AND DWDM = DQDM";
                }
                DataTable dtTemp = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
                dtTemp.TableName = tableNames[i];
                resultTable.Add(dtTemp);
            }

            return resultTable;
        }

        /// <summary>
        /// 获取本校数据（只能单校使用）
        /// </summary>
        /// <returns></returns>
        public List<DataTable> GetSchoolData(UserTypeDetailEnum xxtype, string dwdm)
        {
            string[] j1j2 = null;
            // Type 高校 selects table group J1 and any other type J2; otherTable is read in both
            // cases, and every query filters on the single escaped dwdm.
            if (xxtype == UserTypeDetailEnum.高校)
            {
                j1j2 = CommenTableName.J1;
            }
            else
            {
                j1j2 = CommenTableName.J2;
            }

            List<string> tablenames = new List<string>();
            tablenames.AddRange(j1j2);
            tablenames.AddRange(CommenTableName.otherTable);   //其他

            List<DataTable> resultTable = new List<DataTable>();
            for (int i = 0; i < tablenames.Count; i++)
            {
                string sql = string.Format("SELECT * FROM " + tablenames[i] + " WHERE dwdm = '{0}'",
                    EscapeSqlValue(dwdm));

                DataTable dtTemp = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
                dtTemp.TableName = tablenames[i];
                resultTable.Add(dtTemp);
            }

            return resultTable;
        }



        /// <summary>
        /// 清空数据或者生成所有统计表
        /// </summary>
        public virtual void CreateTempDatabaseOrClearData(int userType)
        {
            // Creates the temporary schema if absent, then for every table drops and recreates it
            // with CREATE TABLE … LIKE the statistics table, so each temporary copy has the same
            // structure and no rows; everything runs as one batch.
            var list = GetCreateTableNames(userType);

            StringBuilder sb = new StringBuilder();
            string dropsql =string.Format("CREATE DATABASE IF NOT EXISTS {0};", CommenTableName.TempDb);
            sb.Append(dropsql);
            foreach (string item in list)
            {
                dropsql = string.Format("DROP TABLE if EXISTS {0}.{1}; CREATE TABLE {0}.{1} LIKE {2}.{1} ;", CommenTableName.TempDb, item, DBDataName);
                sb.Append(dropsql);
            }
            var t = sb.ToString();
            SqlHelper.DataBaseHelper.ExecuteNonQuery(t);

        }

        protected List<string> GetCreateTableNames(int userType)
        {
            List<string> list = new List<string>();
            // Administration accounts get allTable, TablesFxbLastyear and fxbjy, and
            // TablesFxbLastyear must be set because List.AddRange throws ArgumentNullException on
            // null; other accounts get J1, J2 and otherTable.
            if (userType == (int)AccountTypeOptions.Administration)//地区库（汇总）
            {
                list.AddRange(CommenTableName.allTable);
                list.AddRange(TablesFxbLastyear);
                list.AddRange(CommenTableName.fxbjy);
            }
            else
            {
                list.AddRange(CommenTableName.J1);
                list.AddRange(CommenTableName.J2);
                list.AddRange(CommenTableName.otherTable);
            }

            // The year filter runs after both branches, so it applies to either table set.
            Remove2016Tables(list);

            return list;
        }



        /// <summary>
        /// 根据DBDataYear去除2016表，用于2016复核时操作
        /// </summary>
        /// <param name="tables"></param>
        private void Remove2016Tables(List<string> tables)
        {
            if (DBDataYear <= 2016)
            {
                // List.Remove deletes only the first matching name and does nothing when the name
                // is absent.
                tables.Remove("jblrdbvalidtip");
                tables.Remove("fxbvalidtip");
                tables.Remove(CommenTableName.changedqdm);
            }
        }


        /// <summary>
        /// 插入3 4 5表到统计库
        /// </summary>
        /// <param name="clearData">是否按范围清除统计库数据</param>
        /// <param name="userType">用户类型</param>
        /// <param name="IsSchoolUser">是学校用户</param>
        /// <param name="DWDM">学校dwdm</param>
        /// <param name="DQDM">地区dqdm</param>
        public virtual void Insertj3j4j5DbFromTempDb(bool clearData, int userType, bool IsSchoolUser, string DWDM, string DQDM)
        {


            // Runs first: deletes temporary jtable_data_state rows whose dwdm is 9 bytes long,
            // which narrows the later "dwdm IN (SELECT dwdm FROM temp.jtable_data_state)" deletes
            // to the remaining codes.
            Clearjtable_data_stateData();
            string j5sql = GetJ5Sql();
            // j5 is handled row by row rather than by the bulk delete-and-insert, so units already
            // in the statistics j5 are updated in place.
            DataTable j5 = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, j5sql, null);

            IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
            dalRegion.Select(DQDM, false, "regioninfo", "");

            List<string> tablesj = new List<string>();
            // j3, j4 and otherTable go through BuildInsertDbFromTempDbSql; the batch text is built
            // before the connection is opened.
            tablesj.Add("j3");
            tablesj.Add("j4");
            tablesj.AddRange(CommenTableName.otherTable);

            StringBuilder sb = new StringBuilder();
            BuildInsertDbFromTempDbSql(tablesj, sb);
            string sql = sb.ToString();

            using (ConnectionBase cntrStr = ConnectionManager.Instance.Pop())
            {

                if (cntrStr.State != ConnectionState.Open)
                {
                    cntrStr.Open();
                }




                using (DbTransaction sqlTrans = cntrStr.BeginTransaction())
                {
                    try
                    {

                        //时报、特殊教育学校单独处理：（1）插入比较去掉重复学校；（2）更新
                        if (j5 != null && j5.Rows.Count > 0)
                        {
                            foreach (DataRow dataRow in j5.Rows)
                            {
                                string dwdm = dataRow["dwdm"].ToString();
                                //反查 dwdm dqdm
                                string countsql = string.Format("select count(*) from j5 where dwdm='{0}'", EscapeSqlValue(dwdm));
                                object countobj = SqlHelper.DataBaseHelper.ExecuteScalar(countsql);
                                int count = 0;

                                if (countobj != null && countobj != DBNull.Value)
                                {
                                    count = Convert.ToInt32(countobj);
                                }
                                // No existing row: copy this dwdm's rows from temporary j5.
                                // Existing row: overwrite the twelve j_sl columns with this
                                // temporary row's values.
                                if (count == 0)
                                {
                                    string sqlInsert = GetInsertJ5Sql("j5", dwdm);
                                    SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, sqlInsert, null);
                                }
                                else
                                {
                                    string sqlUpdate = GetUpdateJ5Sql(dataRow);
                                    SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, sqlUpdate, null);
                                }
                            }

                        }



                        // The j3/j4/otherTable batch runs after the j5 rows in the same
                        // transaction, so a failure in either part rolls back both.
                        SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, sql, null);
                        sqlTrans.Commit();
                        Loger.Debug("临时库内容插入正式库完成");
                    }
                    catch (Exception e)
                    {
                        // Rolls back and rethrows; the enclosing using blocks dispose the
                        // transaction and connection again on the way out.
                        sqlTrans.Rollback();
                        sqlTrans.Dispose();
                        cntrStr.Close();
                        Loger.Debug("临时库内容插入正式库失败");
                        Loger.Debug(e);
                        throw e;
                    }
                }

            }


        }

        private void Clearjtable_data_stateData()
        {
            string txtsql = GetClearjtable_data_stateDataSql();
            SqlHelper.DataBaseHelper.ExecuteNonQuery(txtsql);
        }

        protected virtual string GetClearjtable_data_stateDataSql()
        {
            // MySQL LENGTH counts bytes, which equals characters for ASCII codes; the statement
            // targets the temporary schema's state table.
            string txtsql = string.Format("DELETE FROM {0}.jtable_data_state WHERE LENGTH( dwdm) =9",
                CommenTableName.TempDb);
            return txtsql;
        }

        /// <summary>
        /// 取得更新J5表数据的SQL
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        protected virtual string GetUpdateJ5Sql(DataRow item)
        {
            // Matches on dwdm, so every statistics j5 row with that code receives these values;
            // each value goes through ToSqlLiteral, so an empty cell writes NULL.
            string txtsql = "update j5 set j_sl_zrks=" + ToSqlLiteral(item["j_sl_zrks"]) +
                                         ",j_sl_dqsczz=" + ToSqlLiteral(item["j_sl_dqsczz"]) +
                                         ",j_sl_ggczyssr=" + ToSqlLiteral(item["j_sl_ggczyssr"]) +
                                         ",j_sl_ggczyssrbj=" + ToSqlLiteral(item["j_sl_ggczyssrbj"]) +
                                         ",j_sl_czjcxsr=" + ToSqlLiteral(item["j_sl_czjcxsr"]) +
                                         ",j_sl_czjcxsrbj=" + ToSqlLiteral(item["j_sl_czjcxsrbj"]) +
                                         ",j_sl_ggczyszc=" + ToSqlLiteral(item["j_sl_ggczyszc"]) +
                                         ",j_sl_ggczyszcbj=" + ToSqlLiteral(item["j_sl_ggczyszcbj"]) +
                                         ",j_sl_sjjyzyzf=" + ToSqlLiteral(item["j_sl_sjjyzyzf"]) +
                                         ",j_sl_bzdfgbbkgx=" + ToSqlLiteral(item["j_sl_bzdfgbbkgx"]) +
                                         ",j_sl_sbjcljyzk=" + ToSqlLiteral(item["j_sl_sbjcljyzk"]) +
                                         ",j_sl_sbjbzxjzk=" + ToSqlLiteral(item["j_sl_sbjbzxjzk"]) +
                                         " where dwdm=" + ToSqlLiteral(item["dwdm"]) + ";";
            return txtsql;
        }

        protected virtual string GetJ5Sql()
        {
            // Reads every row of the temporary j5 table; Insertj3j4j5DbFromTempDb loops over the
            // result.
            return string.Format("SELECT * FROM {0}.j5", CommenTableName.TempDb);
        }

        /// <summary>
        /// 插入数据到统计库
        /// </summary>
        /// <param name="clearData">是否按范围清除统计库数据</param>
        /// <param name="userType">用户类型</param>
        /// <param name="IsSchoolUser">是学校用户</param>
        /// <param name="DWDM">学校dwdm</param>
        /// <param name="DQDM">地区dqdm</param>
        public virtual void InsertDbFromTempDb(bool clearData, int userType, bool IsSchoolUser, string DWDM,
            string DQDM)
        {
            // Administration accounts copy J1, J2, j3j4j5 and jb, plus fxbjy and changedqdm when
            // not a school user; other accounts copy J1 and J2; otherTable is added for everyone.
            List<string> tables = new List<string>();
            if (userType == (int)AccountTypeOptions.Administration)//地区库
            {
                tables.AddRange(CommenTableName.J1);//表1
                tables.AddRange(CommenTableName.J2);//表2
                tables.AddRange(CommenTableName.j3j4j5);
                tables.AddRange(CommenTableName.jb);
                if (!IsSchoolUser)
                {
                    tables.AddRange(CommenTableName.fxbjy);
                    tables.Add(CommenTableName.changedqdm);
                }

            }
            else
            {
                tables.AddRange(CommenTableName.J1);//表1
                tables.AddRange(CommenTableName.J2);//表2
            }
            tables.AddRange(CommenTableName.otherTable);   //其他

            Remove2016Tables(tables);

            StringBuilder sb = new StringBuilder();
            var sqls = new List<string>();
            // Each list entry is a delete-by-state plus insert for one table; sb also gathers them
            // as one text, but execution walks the list one statement at a time.
            sqls.AddRange(BuildInsertDbFromTempDbSql(tables, sb));

            if (CommenTableName.HasfxbLastyear)
            {
                sqls.AddRange(BuildInsertDbFromTempDbSqlByTableName(TablesFxbLastyear, sb));
            }

            string sqlTxts = sb.ToString();
            ///删除统计库
            StringBuilder sbDelete = new StringBuilder();
            var sqlDeletes = new List<string>();
            // Deletes scoped by school or region; they run only when clearData is true.
            sqlDeletes.AddRange(BuildDeleteDbFromTempDbSql(tables, sbDelete, IsSchoolUser, DWDM, DQDM));

            if (CommenTableName.HasfxbLastyear)
            {
                sqlDeletes.AddRange(BuildDeleteDbFromTempDbSql(TablesFxbLastyear, sbDelete, IsSchoolUser, DWDM, DQDM));
            }

            string sqlDeleteTxts = sbDelete.ToString();
            using (ConnectionBase cntrStr = ConnectionManager.Instance.Pop())
            {
                if (cntrStr.State != ConnectionState.Open)
                {
                    cntrStr.Open();
                }

                using (DbTransaction sqlTrans = cntrStr.BeginTransaction())
                {

                    try
                    {
                        // Order inside the transaction: scoped deletes, then per-table replace
                        // statements, then updateJGS, then commit; a failure at any step rolls all
                        // of them back.
                        if (clearData)
                        {
                            foreach (var item in sqlDeletes)
                            {
                                Loger.Debug(item);
                                SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, item, null);
                            }
                        }
                        foreach (var sql in sqls)
                        {
                            Loger.Debug(sql);
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, sql, null);
                        }

                        // Runs after the inserts so it corrects j_sl_jgs on the freshly copied
                        // j2_1 rows.
                        updateJGS(sqlTrans);
                        sqlTrans.Commit();
                        Loger.Debug("临时库内容插入正式库完成");
                    }
                    catch (Exception e)
                    {
                       
                            Loger.Debug("临时库内容插入正式库失败");
                            Loger.Debug(e);
                            // If Rollback itself throws, that exception propagates through throw;
                            // with its own stack, and e survives only in the log.
                            try
                            {
                                sqlTrans.Rollback();
                                sqlTrans.Dispose();
                                cntrStr.Close();
                            }
                            catch (Exception er2)
                            {
                                Loger.Debug(er2);
                                throw;
                            }

                        throw e;
                        
                    }
                }

            }






        }

        /// <summary>
        /// 更新教工数
        /// </summary>
        /// <param name="sqlTrans"></param>
        protected virtual void updateJGS(DbTransaction sqlTrans)
        {
            // For j2_1 rows with zxxcfxxlb 0, replaces j_sl_jgs with schoolinfo.JGS of the school
            // whose XXDM equals the row's dwdm, only where the two differ; unqualified tables,
            // caller's transaction.
            string sql =
                "UPDATE j2_1 INNER JOIN schoolinfo ON j2_1.dwdm = schoolinfo.XXDM SET j2_1.j_sl_jgs = schoolinfo.JGS WHERE j2_1.zxxcfxxlb=0 AND j2_1.j_sl_jgs!=schoolinfo.JGS";
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, sql, null);
        }


        /// <summary>
        /// 更新教工数（专校重复）
        /// </summary>
        /// <param name="sqlTrans"></param>
        protected virtual void Updat_j_sl_jgs(DbTransaction sqlTrans)
        {
            Loger.Debug("Updat_j_sl_jgs");
            StringBuilder sb = new StringBuilder();

            // For each dwdm whose rows other than the 412 row sum to a j_sl_jgs different from the
            // 412 row's, copies the 412 value into the 411 row and then zeroes the 413 row. The
            // statements run in order and each recomputes the sums: 412=50, 411=30, 413=40 gives
            // sum 70≠50, so 411 becomes 50; the sum is now 90≠50, so 413 becomes 0 and the sum
            // matches 50.
            sb.Append("UPDATE j2_1  ,(SELECT  j_sl_jgs,dwdm FROM j2_1 WHERE zxxcfxxlb='412' ) b412 SET  j2_1.j_sl_jgs= b412.j_sl_jgs\r\n");
            sb.Append("WHERE j2_1.dwdm=b412.dwdm AND  j2_1.zxxcfxxlb='411' AND   j2_1.dwdm IN (SELECT a.dwdm FROM \r\n");
            sb.Append("(SELECT dwdm, SUM(j_sl_jgs) j_sl_jgs FROM j2_1 WHERE xxlbdm='412' AND zxxcfxxlb<>'412' GROUP BY dwdm) a,\r\n");
            sb.Append("(SELECT dwdm,j_sl_jgs FROM j2_1 WHERE xxlbdm='412' AND zxxcfxxlb='412') b WHERE a.dwdm=b.dwdm AND a.j_sl_jgs<>b.j_sl_jgs) ; ");
            
            //去除重复数
            sb.Append("UPDATE j2_1  SET  j2_1.j_sl_jgs=0\r\n");
            sb.Append("WHERE   j2_1.`zxxcfxxlb`='413' AND   j2_1.dwdm IN (SELECT a.dwdm FROM \r\n");
            sb.Append("(SELECT dwdm, SUM(j_sl_jgs) j_sl_jgs FROM j2_1 WHERE xxlbdm='412' AND zxxcfxxlb<>'412' GROUP BY dwdm) a,\r\n");
            sb.Append("(SELECT dwdm,j_sl_jgs FROM j2_1 WHERE xxlbdm='412' AND zxxcfxxlb='412') b WHERE a.dwdm=b.dwdm AND a.j_sl_jgs<>b.j_sl_jgs) ; ");

            // Same pattern for 415: its value goes into the 411 row, then the 413 and 61 rows are
            // zeroed while the sums still differ.
            sb.Append("UPDATE j2_1  ,(SELECT  j_sl_jgs,dwdm FROM j2_1 WHERE zxxcfxxlb='415' ) b415 SET  j2_1.j_sl_jgs= b415.j_sl_jgs\r\n");
            sb.Append("WHERE j2_1.dwdm=b415.dwdm AND  j2_1.zxxcfxxlb='411' AND   j2_1.dwdm IN (SELECT a.dwdm FROM \r\n");
            sb.Append("(SELECT dwdm, SUM(j_sl_jgs) j_sl_jgs FROM j2_1 WHERE xxlbdm='415' AND zxxcfxxlb<>'415' GROUP BY dwdm) a,\r\n");
            sb.Append("(SELECT dwdm,j_sl_jgs FROM j2_1 WHERE xxlbdm='415' AND zxxcfxxlb='415') b WHERE a.dwdm=b.dwdm AND a.j_sl_jgs<>b.j_sl_jgs) ;\r\n");
            
            //去除重复数
            sb.Append("UPDATE j2_1  SET  j2_1.j_sl_jgs=0\r\n");
            sb.Append("WHERE   j2_1.`zxxcfxxlb`='413' AND   j2_1.dwdm IN (SELECT a.dwdm FROM \r\n");
            sb.Append("(SELECT dwdm, SUM(j_sl_jgs) j_sl_jgs FROM j2_1 WHERE xxlbdm='415' AND zxxcfxxlb<>'415' GROUP BY dwdm) a,\r\n");
            sb.Append("(SELECT dwdm,j_sl_jgs FROM j2_1 WHERE xxlbdm='415' AND zxxcfxxlb='415') b WHERE a.dwdm=b.dwdm AND a.j_sl_jgs<>b.j_sl_jgs) ; ");

              //去除重复数
            sb.Append("UPDATE j2_1  SET  j2_1.j_sl_jgs=0\r\n");
            sb.Append("WHERE  j2_1.`zxxcfxxlb`='61'  AND   j2_1.dwdm IN (SELECT a.dwdm FROM \r\n");
            sb.Append("(SELECT dwdm, SUM(j_sl_jgs) j_sl_jgs FROM j2_1 WHERE xxlbdm='415' AND zxxcfxxlb<>'415' GROUP BY dwdm) a,\r\n");
            sb.Append("(SELECT dwdm,j_sl_jgs FROM j2_1 WHERE xxlbdm='415' AND zxxcfxxlb='415') b WHERE a.dwdm=b.dwdm AND a.j_sl_jgs<>b.j_sl_jgs) ; ");

            // Same pattern for 414: its value goes into the 413 row, then the 61 row is zeroed
            // while the sums still differ.
            sb.Append("UPDATE j2_1  ,(SELECT  j_sl_jgs,dwdm FROM j2_1 WHERE zxxcfxxlb='414' ) b414 SET  j2_1.j_sl_jgs= b414.j_sl_jgs\r\n");
            sb.Append("WHERE j2_1.dwdm=b414.dwdm AND  j2_1.zxxcfxxlb='413' AND   j2_1.dwdm IN (SELECT a.dwdm FROM \r\n");
            sb.Append("(SELECT dwdm, SUM(j_sl_jgs) j_sl_jgs FROM j2_1 WHERE xxlbdm='414' AND zxxcfxxlb<>'414' GROUP BY dwdm) a,\r\n");
            sb.Append("(SELECT dwdm,j_sl_jgs FROM j2_1 WHERE xxlbdm='414' AND zxxcfxxlb='414') b WHERE a.dwdm=b.dwdm AND a.j_sl_jgs<>b.j_sl_jgs) ; ");
            
            //去除重复数
            sb.Append("UPDATE j2_1  SET  j2_1.j_sl_jgs=0\r\n");
            sb.Append("WHERE  j2_1.`zxxcfxxlb`='61' AND   j2_1.dwdm IN (SELECT a.dwdm FROM \r\n");
            sb.Append("(SELECT dwdm, SUM(j_sl_jgs) j_sl_jgs FROM j2_1 WHERE xxlbdm='414' AND zxxcfxxlb<>'414' GROUP BY dwdm) a,\r\n");
            sb.Append("(SELECT dwdm,j_sl_jgs FROM j2_1 WHERE xxlbdm='414' AND zxxcfxxlb='414') b WHERE a.dwdm=b.dwdm AND a.j_sl_jgs<>b.j_sl_jgs); ");


            string sqllater = sb.ToString();
            // The whole batch is one call inside the caller's transaction; the returned count is
            // only logged.
            int result = SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, sqllater, null);
            Loger.Debug(result);


            
        }

        protected virtual List<string> BuildDeleteDbFromTempDbSql(List<string> tables, StringBuilder sb,
            bool IsSchoolUser, string DWDM, string DQDM)
        {
            string where = "";
            // Scope: "00" clears whole tables, a school user clears one exact dwdm, and otherwise
            // dqdm is a prefix, e.g. 4101 gives LIKE '4101%', matching 4101 and 410102.
            if (DQDM == "00")
            {
                where = "";
            }
            else if (IsSchoolUser)
            {
                where = string.Format("WHERE dwdm='{0}' ", EscapeSqlValue(DWDM));
            }
            else
            {
                where = string.Format("WHERE dqdm LIKE '{0}%' ", EscapeSqlValue(DQDM));
            }

            var result = new List<string>();

            foreach (string item in tables)
            {
                // Every statement targets DBDataName and is added both to sb and to the returned
                // list.
                string sql = string.Format("DELETE FROM {2}.{0} {1}; ", item, where, DBDataName);
                sb.Append(sql);
                result.Add(sql);
            }
            return result;
        }

        protected virtual void BuildInsertJ3J4J5DbFromTempDbSql(List<string> tables, StringBuilder sb, string DQDM)
        {
            // "00" means no filter; otherwise rows whose DQDM starts with the code and whose DWDM
            // equals DQDM. The delete uses unqualified names, and the following insert copies all
            // temporary rows whatever the filter.
            string where = "";
            if (DQDM == "00")
            {
                where = "";
            }
            else
            {
                where = string.Format("WHERE DQDM LIKE '{0}%'  AND DWDM = DQDM", EscapeSqlValue(DQDM));
            }


            foreach (string item in tables)
            {
                sb.AppendFormat("DELETE FROM {0} {1}; ", item, where);

                string sql = GetInsertSql(item);
                sb.Append(sql);

            }
        }

        protected virtual List<string> BuildInsertDbFromTempDbSql(List<string> tables, StringBuilder sb)
        {
            var resultSqls = new List<string>();
            foreach (string item in tables)
            {
                string deleteSql = null;
                // fxbvalid tables match on dqdm found in temporary fxbvalidtip; changedqdm gets no
                // delete, since null plus a string in C# leaves just the insert; all others match
                // on dwdm listed in temporary jtable_data_state.
                if (item.ToLower().Contains("fxbvalid"))
                {
                    deleteSql = string.Format(
                        "DELETE FROM {2}.{1} WHERE {2}.{1}.dqdm  IN (SELECT dqdm FROM {0}.fxbvalidtip);",
                        CommenTableName.TempDb, item, DBDataName);
                }
                else
                {
                    if (item != CommenTableName.changedqdm)
                    {
                        deleteSql = string.Format(
                            "DELETE FROM {2}.{1} WHERE {2}.{1}.dwdm IN (SELECT dwdm FROM {0}.jtable_data_state);",
                            CommenTableName.TempDb, item, DBDataName);
                    }
                }


                // The insert copies every temporary row, so a temporary row whose dwdm has no
                // state entry is added without its old statistics rows being deleted first.
                deleteSql += GetInsertSql(item);
                sb.Append(deleteSql);
                resultSqls.Add(deleteSql);
            }
            return resultSqls;
        }

        protected virtual List<string> BuildInsertDbFromTempDbSqlByTableName(List<string> tables, StringBuilder sb)
        {
            var resultSqls = new List<string>();
            foreach (string item in tables)
            {
                // Last-year tables delete whole regions whose dqdm appears in the temporary copy
                // of the same table, then reinsert them from it.
                string deleteSql = string.Format(
                    "DELETE FROM {2}.{1} WHERE {2}.{1}.dqdm IN (SELECT dqdm FROM {0}.{1});",
                    CommenTableName.TempDb, item, DBDataName);
                deleteSql += GetInsertSql(item);
                sb.Append(deleteSql);
                resultSqls.Add(deleteSql);
            }
            return resultSqls;
        }

        /// <summary>
        /// 学校表数据是否齐全
        /// </summary>
        /// <param name="XXDM"></param>
        /// <returns></returns>
        public bool SchoolHasAllData(string XXDM)
        {
            bool isAll = false;
            string sql =
                string.Format(
                    "SELECT COUNT(*) FROM jtable_data_state WHERE State=2 AND DWDM='{0}'",
                    EscapeSqlValue(XXDM));
            // True only when this school has a state row equal to 2; no row or any other state
            // gives false.
            int cou = SqlHelper.DataBaseHelper.ExecuteScalar<int> (sql);
            if (cou > 0)
            {
                isAll = true;
            }
            return isAll;
        }

        /// <summary>
        /// 地区是否下级都填报完成
        /// </summary>
        /// <returns></returns>
        public bool RegionHasAllData(string DQDM)
        {
            bool result = true;
            string sql = RegionHasAllDataSql(DQDM);
            // Any school still counted as unfinished makes the region incomplete.
            int cou = SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
            if (cou > 0)
            {
                return false;
            }
            return result;

        }

        /// <summary>
        /// 3j4j5表是否填报完成
        /// </summary>
        /// <param name="DQDM"></param>
        /// <returns></returns>
        public bool J3j4j5HasAllData(string DQDM)
        {
            bool result = true;
            string sql = J3j4j5HasAllDataSql(DQDM);
            // Reads codes of regions not finished; the first one CheckDQDM does not exempt makes
            // the result false, so exempt codes never block completion.
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    string dqdm = reader[0].ToString();
                    if (CheckDQDM(dqdm))
                    {
                        result = false;
                        break;
                    }

                }
            }
            return result;
        }

        /// <summary>
        /// 往年变动，是否有数据
        /// </summary>
        /// <returns></returns>
        public bool FxbLastyearHasData()
        {
            bool result = false;
            // Tables are unqualified, so counts come from the default schema; the loop stops at
            // the first table with any row.
            foreach (string item in CommenTableName.fxbLastyear)
            {
                string sql = string.Format("SELECT COUNT(*) FROM {0}",
                    item);
                int cou = SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
                if (cou > 0)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        public bool CheckDQDM(string dqdm)
        {

            // False means exempt from the check: "00", codes listed by prefix, codes with "90" at
            // positions 2–3 such as "419000", and 9-character codes ending in five zeros such as
            // "410100000"; "410102" returns true. A null dqdm throws NullReferenceException.
            if (dqdm.StartsWith("23A2") || dqdm.StartsWith("6553") || dqdm.StartsWith("1408A4") || dqdm.StartsWith("460321") || dqdm.StartsWith("640502") ||
                Is3to4is90(dqdm) || IsShibenShengben(dqdm) || dqdm == "00")
            {
                return false;
            }
            return true;
        }

        private bool IsShibenShengben(string dqdm)
        {
            // Exactly nine characters whose last five are all '0'.
            if (dqdm.Length == 9)
            {
                if (dqdm.Substring(4) == "00000")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 是自定义地区
        /// </summary>
        /// <returns></returns>
        private bool IsSelfDefine(string dqdm)
        {
            // Six-character codes with A–Z at index 4, or four-character codes with A–Z at index
            // 2, e.g. "4101B2" is true and "410102" false.
            if (dqdm.Length == 6)
            {
                if (IsCapital(dqdm[4]))
                {
                    return true;
                }
            }
            if (dqdm.Length == 4)
            {
                if (IsCapital(dqdm[2]))
                {
                    return true;
                }
            }
            return false;
        }

        private bool IsCapital(char c)
        {
            // Only ASCII uppercase letters count; lowercase and other characters return false.
            if (c >= 'A' && c <= 'Z')
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 是(3-4)义务教育权益均衡发展
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        private bool Is3to4is90(string dqdm)
        {
            // Codes shorter than four characters never match; only the third and fourth characters
            // are compared.
            if( dqdm.Length >= 4)
            {
                if (dqdm.Substring(2, 2) == "90")
                {
                    return true;
                }
            }
            
            return false;
        }

        protected virtual string RegionHasAllDataSql(string DQDM)
        {
            string sql = null;
            // Counts active schools (SYQK=1, ZXXLB<2) with no state row, which IFNULL turns into
            // 0, or a state below 2. The "00" text has no placeholder, so the argument is ignored
            // and every school is counted.
            if (DQDM == "00")
            {
                //学校基本情况表必须都要填报
                sql = string.Format("SELECT COUNT(*) FROM ( SELECT s.*,IFNULL( d.State,0) AS State FROM schoolinfo s LEFT JOIN jtable_data_state d ON s.XXDM=d.DWDM WHERE s.SYQK=1 AND ZXXLB<2 ) AS t WHERE t.State<2 " +
                    "  "
                    , EscapeSqlValue(DQDM));
            }
            else if (DQDM == "65")
            {
                // Code "65" is a prefix match that also excludes schools whose dqdm begins with
                // 6553; any other code is a plain prefix match.
                sql = string.Format("SELECT COUNT(*) FROM ( SELECT s.*,IFNULL( d.State,0) AS State FROM schoolinfo s LEFT JOIN jtable_data_state d ON s.XXDM=d.DWDM WHERE s.SYQK=1 AND ZXXLB<2 ) AS t WHERE t.State<2 "
                                    + "AND t.dqdm LIKE '{0}%'  AND SUBSTRING(t.dqdm,1,4)!='6553'  "
                    , EscapeSqlValue(DQDM));
            }
            else
            {
                sql = string.Format("SELECT COUNT(*) FROM ( SELECT s.*,IFNULL( d.State,0) AS State FROM schoolinfo s LEFT JOIN jtable_data_state d ON s.XXDM=d.DWDM WHERE s.SYQK=1 AND ZXXLB<2 ) AS t WHERE t.State<2 " +
                                    "AND t.dqdm LIKE '{0}%'  "
                    , EscapeSqlValue(DQDM));
            }
            return sql;
        }


        protected virtual string J3j4j5HasAllDataSql(string DQDM)
        {
            string sql = null;
            if (DQDM == "00")
            {
                // Lists regions whose levelNum is not 3 and whose state row is missing or not 2;
                // the "00" text has no placeholder, so all such regions are listed.
                sql = string.Format("SELECT t.DQDM FROM ( SELECT s.*,IFNULL( d.State,0) AS State FROM regioninfo  s LEFT JOIN jtable_data_state d ON s.DQDM=d.DWDM  WHERE s.levelNum!=3) AS t WHERE t.State!=2 ",
                    EscapeSqlValue(DQDM));
            }
            else
            {
                sql = string.Format("SELECT t.DQDM FROM ( SELECT s.*,IFNULL( d.State,0) AS State FROM regioninfo  s LEFT JOIN jtable_data_state d ON s.DQDM=d.DWDM  WHERE s.levelNum!=3) AS t WHERE t.State!=2 AND t.dqdm LIKE '{0}%' ",
                    EscapeSqlValue(DQDM));
            }
            return sql;
        }

        public virtual void UpdateFxbValidTip()
        {
            // Sets TJZJ=2 on temporary fxbvalidtip rows whose DQDM, FXBDM and FXBZB match a
            // current row with TJZJ 1 or 4 that differs in any listed field; a NULL on either side
            // makes != yield NULL, so such pairs are not marked.
            string sql = "UPDATE importdatatemp.fxbvalidtip t3,( SELECT org.DQDM DQDM,org.FXBDM FXBDM,org.FXBZB FXBZB\r\n" +
                                           "                           FROM fxbvalidtip org JOIN importdatatemp.fxbvalidtip temp ON org.DQDM = temp.DQDM\r\n" +
                                           "                           AND org.FXBDM = temp.FXBDM AND org.FXBZB = temp.FXBZB AND (org.lastNum != temp.lastNum OR org.currentNum != temp.currentNum OR org.ZENGJIAN != temp.ZENGJIAN\r\n\t" +
                                           "                       OR org.changType != temp.changType OR org.changReason != temp.changReason\r\n\t" +
                                           "                       OR org.changExplain != temp.changExplain) AND (org.TJZJ=1 or org.TJZJ=4)) as t4 SET t3.TJZJ=2 WHERE t3.DQDM = t4.DQDM AND t3.FXBDM=t4.FXBDM AND t3.FXBZB=t4.FXBZB;";
            // Runs as a single statement outside any transaction; the temporary schema is named
            // literally as importdatatemp in the text.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql, null);
        }

    }
}
