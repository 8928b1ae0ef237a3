/*
 * Moves statistical report data between a staging schema named by CommenTableName.TempDb and the
 * main schema named by DBDataName, and answers read and completeness queries over the main data.
 * CreateTempDatabaseOrClearData and CreateTempTable build empty staging copies of the main tables,
 * and RunSqlFile loads script rows into them. ClearBeforeInsert, InsertDbFromTempDb,
 * Insertj3j4j5DbFromTempDb and Insertj5DbFromTempDb then delete overlapping main rows and copy the
 * staged rows across inside one transaction. The table lists come from CommenTableName and are
 * filtered by DBDataYear, the user type and the school/region flags. DBDataName, DBDataYear and
 * TablesFxbLastyear are shared state, so they must be set before these methods run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxvoLia.Model;
using Beldevo.Model.Commen;
using System.Text;
using System.IO;
using System.Threading.Tasks;
using System.Data;
using System.Data.Common;
using IxvoLia.Unity;
using log4net;
using IxvoLia.Configuration;
using IxvoLia.Model.Enums;
using Beldevo.Year_2020_Rep.DataAccess.Region;
using MySql.Data.MySqlClient;
using IxvoLia.DataAccess;
using static IxvoLia.DataAccess.SqlHelper;


namespace Beldevo.Year_2020_Rep.DataAccess.sjcs
{
    /// <summary>
    /// All SQL here is built as text and run through DataBaseHelper. Table names are formatted in
    /// directly, and the code values that are formatted in pass through EscapeSqlValue first.
    /// </summary>
    public class MySqlDALsjcs : IStatsDal
    {
        /// <summary>
        /// log4net logger. Failures, and every statement InsertDbFromTempDb runs, go out at Debug
        /// level, so they appear only when that level is enabled.
        /// </summary>
        protected ILog Loger = LogManager.GetLogger("MySqlDALsjcs");
        /// <summary>
        /// 数据库名称
        /// </summary>
        public string DBDataName
        {
            // Schema that qualifies main tables in most statements ("{DBDataName}.{table}").
            // ExecuteSqlFile appends a dot to it to build its script prefix.
            get;
            set;
        }

        /// <summary>
        /// 年份
        /// </summary>
        public int DBDataYear
        {
            // Drives the year cutoffs used below: at or before 2016, at or before 2017, at or
            // before 2018 versus 2019 and later, and after 2018.
            get;
            set;
        }

        /// <summary>
        /// 往年负相比表
        /// </summary>
        public List<string> TablesFxbLastyear
        {
            // Read by GetCreateTableNames for userType 1 and by the insert/delete builders when
            // CommenTableName.HasfxbLastyear is set. List.AddRange throws ArgumentNullException on
            // null, so this must be assigned before those paths run.
            get;
            set;
        }

        /// <summary>
        /// 获取表列
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private string GetFieldes(string tableName)
        {
            // Builds the comma-separated column list that the copy statements use on both the
            // INSERT and the SELECT side.
            string s = "";
            // The format puts tableName in {0} and DBDataName in {1}, so the query reads "SHOW
            // FIELDS FROM schema.table". Each result row describes one column, with the column
            // name in the first cell.
            string sql = string.Format("SHOW FIELDS FROM {1}.{0}", tableName, DBDataName);
            DataTable dt = DataBaseHelper.GetDataTable(sql);
            StringBuilder sbResult = new StringBuilder();
            // By default the first listed column is left out, so copies built from this list never
            // write that column. Tables in otherTable and the changedqdm table keep every column.
            int start = 1;
            if (CommenTableName.otherTable.Contains(tableName) || tableName == CommenTableName.changedqdm)
            {
                start = 0;
            }
            for (int i = start; i < dt.Rows.Count; i++)
            {
                sbResult.AppendFormat(" {0},", dt.Rows[i][0]);
            }
            // Drops the trailing comma. Example: columns id, dwdm, dqdm with start 1 give " dwdm,
            // dqdm," and then " dwdm, dqdm". If no column lies past the start index, the builder
            // is empty and setting Length to -1 throws ArgumentOutOfRangeException.
            sbResult.Length -= 1;
            s = sbResult.ToString();
            return s;
        }

        /// <summary>
        /// 转义用于SQL字符串字面量中的值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlValue(string value)
        {
            // Escapes quote and backslash characters but adds no surrounding quotes, so every
            // caller wraps the result in '...'. A null input becomes an empty string, so the
            // condition compares against ''.
            return value == null ? string.Empty : MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// 获取insertSql
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        protected virtual string GetInsertSql(string tablename)
        {
            // Produces a copy from the staging table into the same-named main table, using one
            // shared column list for the target and the source.
            StringBuilder sb = new StringBuilder();
            string fieldesSr = GetFieldes(tablename);
            // After 2018, fxbvalidtip also gets a copy into fxbvalidtiporiginal, placed before the
            // main insert and using fxbvalidtip's column list. BuildInsertDbFromTempDbSql adds the
            // matching delete for that table.
            if (tablename.ToLower() == "fxbvalidtip" && DBDataYear > 2018)
            {
                sb.AppendFormat("INSERT INTO {2}.{1}  ({3} )  ( SELECT {3} from {0}.fxbvalidtip);", CommenTableName.TempDb, "fxbvalidtiporiginal", DBDataName, fieldesSr);
            }
            // Placeholders: {0} is TempDb, {1} is the table, {2} is DBDataName and {3} is the
            // columns. The result is "INSERT INTO main.t (cols) (SELECT cols FROM temp.t);".
            sb.AppendFormat("INSERT INTO {2}.{1}  ({3} )  ( SELECT {3} from {0}.{1});", CommenTableName.TempDb, tablename, DBDataName, fieldesSr);
            
            return sb.ToString();
        }

        /// <summary>
        /// 获取insertSql j5
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        protected virtual string GetInsertJ5Sql(string tablename, string dwdm)
        {
            // Same copy as GetInsertSql, limited to the staged rows of one unit code. It is used
            // when a school has no main j5 row yet.
            StringBuilder sb = new StringBuilder();
            string fieldesSr = GetFieldes(tablename);
            sb.AppendFormat("INSERT INTO {2}.{1}  ({3} )  ( SELECT {3} from {0}.{1} where {0}.{1}.dwdm='{4}');", CommenTableName.TempDb, tablename, DBDataName, fieldesSr, EscapeSqlValue(dwdm));
            return sb.ToString();
        }

        /// <summary>
        /// 删除所有表的内容
        /// </summary>
        public void DeletAllTableData()
        {
            // The table names are not qualified, so the deletes hit the default database of the
            // connection DataBaseHelper uses. All statements go out as one batch.
            List<string> alltables = new List<string>();
            alltables.AddRange(CommenTableName.allTable);
            StringBuilder sbSql = new StringBuilder();
            foreach (string item in alltables)
            {
                string sql = string.Format("DELETE FROM {0};", item);
                sbSql.Append(sql);
            }
            string strSql = sbSql.ToString();
            DataBaseHelper.ExecuteNonQuery(strSql);
        }

        /// <summary>
        /// 运行sql文件文件中的脚本
        /// </summary>
        /// <param name="filePath"></param>
        public virtual void RunSqlFile(string filePath, string tableName = null)
        {
            // Scripts run straight through DataBaseHelper with no transaction around them.
            DirectoryInfo dir = new DirectoryInfo(filePath);
            FileInfo[] files;
            if (string.IsNullOrEmpty(tableName))
            {
                files = dir.GetFiles("*.sql");
            }
            else
            {
                // With a tableName, only the file named exactly "<tableName>.sql" in the folder is
                // run. Without one, every .sql file is run.
                files = dir.GetFiles(string.Format("{0}.sql", tableName));
            }

            string sql = "";
            foreach (FileInfo file in files)
            {
                try
                {
                    using (StreamReader read = new StreamReader(file.OpenRead()))
                    {
                        // Lines are joined with no separator until the text ends with ");" or the
                        // file ends. Example: "INSERT INTO {0}t VALUES (1," followed by "2);"
                        // gives "INSERT INTO {0}t VALUES (1,2);". A blank line or trailing
                        // whitespace after ");" keeps the loop reading, so such text merges into
                        // the next statement.
                        sql = read.ReadLine();
                        while (sql != null)
                        {
                            while (!sql.EndsWith(");") && !read.EndOfStream)
                            {
                                sql += read.ReadLine();
                            }
                            // "{0}" in the script becomes the staging schema name with its dot
                            // (RunSqlDbName), so a script written as "{0}j3" targets the staging
                            // j3. Subclasses can override RunSqlDbName to redirect the scripts.
                            sql = sql.Replace("{0}", RunSqlDbName());
                            if (!string.IsNullOrWhiteSpace(sql))
                                DataBaseHelper.ExecuteNonQuery(sql);
                            sql = read.ReadLine();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Statements that ran before the failure stay applied, and the files after it
                    // are not run. The exception is logged and rethrown.
                    Loger.Debug(ex);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// 运行sql用到的数据库名称
        /// </summary>
        /// <returns></returns>
        protected virtual string RunSqlDbName()
        {
            // Overridable prefix for RunSqlFile. By default it is the staging schema name with its
            // trailing point.
            return CommenTableName.TempDbWithPoint;
        }

        /// <summary>
        /// 获取报送数据
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public List<DataTable> GetDataByDQDM(string dqdm, bool OnlyJ3J4J5, bool OnlyZiChan)
        {
            //初始化需要返回的表 DATATABLE集合中的DataTable 与 fromTable 中的 tbl 索引下标 一一对应
            List<DataTable> tables = new List<DataTable>();

            //初始化FROM 的 表
            List<string> fromTables = new List<string>();

            //添加需要查询的表
            if (OnlyJ3J4J5)
            {
                // The j3/j4/j5 path reads the summary tables plus otherTable only. The last-year
                // fxb tables are added only on the other path.
                fromTables.AddRange(CommenTableName.j3j4j5);
                fromTables.AddRange(CommenTableName.otherTable);
            }
            else
            {
                if (OnlyZiChan)
                {
                    // Enumerable.Except removes the listed tables and also any duplicate names
                    // from allTable.
                    fromTables.AddRange(CommenTableName.allTable.Except(CommenTableName.NotJiBenAndZiChanBiao));
                }
                else
                {
                    fromTables.AddRange(CommenTableName.allTable);
                }

                if (CommenTableName.HasfxbLastyear)
                {
                    fromTables.AddRange(CommenTableName.fxbLastyear);
                }
            }

            //循环拼接内容
            for (int i = 0; i < fromTables.Count(); i++)
            {
                // dqdm is placed verbatim after WHERE, so the caller passes a whole condition such
                // as "dqdm LIKE '12%'", not a bare code. On the j3/j4/j5 path, only rows whose
                // DWDM equals DQDM are kept.
                string sql = "SELECT * FROM " + fromTables[i] + " WHERE " + dqdm;
                if (OnlyJ3J4J5)
                {
                    sql += " AND DWDM = DQDM";
                }
                DataTable table = DataBaseHelper.GetDataTable(CommandType.Text, sql);
                // Each result table is named after its source table, and the list keeps the same
                // order as fromTables.
                table.TableName = fromTables[i];
                tables.Add(table);
            }

            return tables;
        }

        /// <summary>
        /// 获取学校报送数据
        /// </summary>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public List<DataTable> GetSchoolData(UserTypeDetailEnum xxtype, string dwdm, bool OnlyZiChan)
        {
            //初始化需要返回的表 DATATABLE集合中的DataTable 与 fromTable 中的 tbl 索引下标 一一对应
            List<DataTable> tables = new List<DataTable>();

            //初始化FROM 的 表
            List<string> fromTables = new List<string>();

            string[] xxbTables;
            // The 高校 type reads the J1 tables, and every other school type reads J2.
            if (xxtype == UserTypeDetailEnum.高校)
            {
                xxbTables = CommenTableName.J1;
            }
            else
            {
                xxbTables = CommenTableName.J2;
            }

            if (OnlyZiChan)
            {
                fromTables.AddRange(xxbTables.Except(CommenTableName.NotJiBenAndZiChanBiao));
            }
            else
            {
                fromTables.AddRange(xxbTables);
            }
            // otherTable is appended after the school tables even when only asset tables are
            // requested.
            fromTables.AddRange(CommenTableName.otherTable);

            //循环拼接内容
            for (int i = 0; i < fromTables.Count(); i++)
            {
                string sql = "SELECT * FROM " + fromTables[i] + " WHERE dwdm = @dwdm";
                // The unit code goes in as a parameter. A null code becomes an empty string and
                // matches only rows whose dwdm is ''.
                DbParameter[] parameters = new DbParameter[] { new MySqlParameter("@dwdm", dwdm ?? string.Empty) };

                DataTable table = DataBaseHelper.GetDataTable(CommandType.Text, sql, parameters);
                table.TableName = fromTables[i];
                tables.Add(table);
            }

            return tables;
        }

        /// <summary>
        /// 创建或运行存储过程CreateTempDatabase
        /// </summary>
        public virtual void CreateTempDatabaseOrClearData(int userType)
        {
            // The database creation and every table rebuild go out as one batch.
            List<string> tables = GetCreateTableNames(userType);
            StringBuilder sb = new StringBuilder();
            //创建数据库
            string sql = string.Format("CREATE DATABASE IF NOT EXISTS {0};", CommenTableName.TempDb);
            sb.Append(sql);
            foreach (string item in tables)
            {
                //删除已经有的表，创建和实际表一样的表
                sql = string.Format("DROP TABLE if EXISTS {0}.{1}; CREATE TABLE {0}.{1} LIKE {2}.{1} ;", CommenTableName.TempDb, item, DBDataName);
                sb.Append(sql);
            }
            sql = sb.ToString();
            DataBaseHelper.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 创建表
        /// </summary>
        /// <param name="tableName"></param>
        public virtual void CreateTempTable(string tableName)
        {
            StringBuilder sb = new StringBuilder();
            //创建数据库
            string sql = string.Format("CREATE DATABASE IF NOT EXISTS {0};", CommenTableName.TempDb);
            sb.Append(sql);
            //删除已经有的表，创建和实际表一样的表
            sql = string.Format("DROP TABLE if EXISTS {0}.{1}; CREATE TABLE {0}.{1} LIKE {2}.{1} ;", CommenTableName.TempDb, tableName, DBDataName);
            sb.Append(sql);
            DataBaseHelper.ExecuteNonQuery(sb.ToString());
        }

        /// <summary>
        /// 获取创建表名集合
        /// </summary>
        /// <returns></returns>
        protected List<string> GetCreateTableNames(int userType)
        {
            // userType 1 stages every table for the year, plus the last-year fxb tables and fxbjy.
            // Any other value stages only the school tables and otherTable.
            List<string> tables = new List<string>();
            if (userType == 1)
            {
                tables.AddRange(CommenTableName.GetAllTables(DBDataYear));
                //往年负相关表
                tables.AddRange(TablesFxbLastyear);
                tables.AddRange(CommenTableName.fxbjy);
            }
            else
            {
                // At or before 2018 the older J1/J2 sets are used. From 2019 the current ones are
                // used.
                if (DBDataYear <= 2018)
                {
                    tables.AddRange(CommenTableName.J1WangNian);
                    tables.AddRange(CommenTableName.J2WangNian);
                }
                else
                {
                    tables.AddRange(CommenTableName.J1);
                    tables.AddRange(CommenTableName.J2);
                }

                tables.AddRange(CommenTableName.otherTable);
            }
            // The year pruning applies to both branches. Example: for year 2017,
            // transregionalschool is taken out and the three 2016-only removals are not applied.
            RemoveTables(tables, DBDataYear);
            return tables;
        }
        /// <summary>
        /// 根据年份删除表
        /// </summary>
        /// <param name="tables"></param>
        /// <param name="DBDataYear"></param>
        private static void RemoveTables(List<string> tables, int DBDataYear)
        {
            // The thresholds add up. A 2016 year loses four tables, 2017 loses only
            // transregionalschool, and 2018 or later loses none. List.Remove removes only the
            // first occurrence of a duplicated name.
            if (DBDataYear <= 2016)
            {
                tables.Remove("jblrdbvalidtip");
                tables.Remove("fxbvalidtip");
                tables.Remove(CommenTableName.changedqdm);
            }
            if (DBDataYear <= 2017)
            {
                tables.Remove("transregionalschool");
            }
        }

        /// <summary>
        /// 将存放在临时数据库Temp中的j3j4j5报送数据插入到数据库
        /// </summary>
        /// <param name="clearData">是否清空现有数据</param>
        /// <param name="userType">用户类型 主库对应值：1 镜像端对应值：2</param>
        /// <param name="IsSchoolUser">是否是学校账号</param>
        /// <param name="DWDM"></param>
        /// <param name="DQDM"></param>
        public virtual void Insertj3j4j5DbFromTempDb(bool clearData, int userType, bool IsSchoolUser, string DWDM, string DQDM)
        {
            //清除jtable_data_state临时表中关于学校的填报状态信息
            Clearjtable_data_stateData();

            //从j5中获取学校的较上年汇总数据
            string j5Sql = GetJ5Sql();
            // The nine-character dwdm rows were just removed from the staging jtable_data_state,
            // outside the transaction. The batch built below deletes main rows whose dwdm still
            // appears there, so main rows for those codes are not deleted by it.
            DataTable j5 = DataBaseHelper.GetDataTable(CommandType.Text, j5Sql);

            IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
            dalRegion.Select(DQDM, false, "regioninfo", "");
            // j5 is left out of the batch because it is merged row by row below. j3, j4 and
            // otherTable go through the usual delete-then-insert.
            List<string> tables = new List<string>
            {
                "j3",
                "j4"
            };
            tables.AddRange(CommenTableName.otherTable);
            StringBuilder sbInsertDeleteSql = new StringBuilder();
            // Only the StringBuilder output is used here. It collects, for each table, the
            // targeted DELETE followed by the copy INSERT.
            BuildInsertDbFromTempDbSql(tables, sbInsertDeleteSql);

            string strInsertDeleteSql = sbInsertDeleteSql.ToString();

            // The j5 merge and the batch share sqlTrans, so a failure in either undoes both.
            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                using (DbTransaction sqlTrans = conn.BeginTransaction())
                {
                    try
                    {
                        if (j5 != null && j5.Rows.Count > 0)
                        {
                            // For each staged j5 row, the number of main j5 rows for that dwdm
                            // decides between two actions. With zero, the school's staged row is
                            // copied in whole. Otherwise, twelve j_sl_ columns are overwritten
                            // from the staged values.
                            foreach (DataRow row in j5.Rows)
                            {
                                string dwdm = row["dwdm"].ToString();
                                string sqlSeleteCount = string.Format("select count(*) from j5 where dwdm='{0}'", EscapeSqlValue(dwdm));
                                object objCount = DataBaseHelper.ExecuteScalar(sqlSeleteCount);
                                int count = 0;
                                if (objCount != null && objCount != DBNull.Value)
                                    count = Convert.ToInt32(objCount);
                                if (0 == count) //该学校无这一年的历史记录
                                {
                                    string sqlInsert = GetInsertJ5Sql("j5", dwdm);
                                    DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, sqlInsert);
                                }
                                else
                                {
                                    string sqlUpdate = GetUpdateJ5Sql(row);
                                    DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, sqlUpdate);
                                }
                            }
                        }
                        // The j3/j4/otherTable batch runs only after every j5 row has been merged,
                        // and in the same transaction.
                        DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, strInsertDeleteSql);
                        sqlTrans.Commit();
                        Loger.Debug("临时库内容插入正式库完成");
                    }
                    catch (Exception ex)
                    {
                        // On any failure, the transaction is rolled back and the connection is
                        // closed before the original exception is logged and rethrown.
                        sqlTrans.Rollback();
                        sqlTrans.Dispose();
                        conn.Close();
                        Loger.Debug("临时库内容插入正式库失败");
                        Loger.Debug(ex);
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// 将存放在临时数据库Temp中的j5报送数据插入到数据库
        /// </summary>
        /// <param name="clearData">是否清空现有数据</param>
        /// <param name="userType">用户类型 主库对应值：1 镜像端对应值：2</param>
        /// <param name="IsSchoolUser">是否是学校账号</param>
        /// <param name="DWDM"></param>
        /// <param name="DQDM"></param>
        public virtual void Insertj5DbFromTempDb(bool clearData, int userType, bool IsSchoolUser, string DWDM, string DQDM)
        {
            //从j5中获取学校的较上年汇总数据
            string j5Sql = GetJ5Sql();
            // Same j5 merge as in Insertj3j4j5DbFromTempDb, but without the j3/j4 batch and
            // without clearing jtable_data_state.
            DataTable j5 = DataBaseHelper.GetDataTable(CommandType.Text, j5Sql);

            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                using (DbTransaction sqlTrans = conn.BeginTransaction())
                {
                    try
                    {
                        if (j5 != null && j5.Rows.Count > 0)
                        {
                            foreach (DataRow row in j5.Rows)
                            {
                                string dwdm = row["dwdm"].ToString();
                                string sqlSeleteCount = string.Format("select count(*) from j5 where dwdm='{0}'", EscapeSqlValue(dwdm));
                                object objCount = DataBaseHelper.ExecuteScalar(sqlSeleteCount);
                                int count = 0;
                                if (objCount != null && objCount != DBNull.Value)
                                    count = Convert.ToInt32(objCount);
                                if (0 == count) //该学校无这一年的历史记录
                                {
                                    string sqlInsert = GetInsertJ5Sql("j5", dwdm);
                                    DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, sqlInsert);
                                }
                                else
                                {
                                    string sqlUpdate = GetUpdateJ5Sql(row);
                                    DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, sqlUpdate);
                                }
                            }
                        }
                        // When the staging j5 is empty or null, this commits a transaction that
                        // holds no writes.
                        sqlTrans.Commit();
                    }
                    catch (Exception ex)
                    {
                        sqlTrans.Rollback();
                        sqlTrans.Dispose();
                        conn.Close();
                        Loger.Debug(ex);
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// 清除jtable_data_state表中的学校数据
        /// </summary>
        private void Clearjtable_data_stateData()
        {
            // Runs immediately, outside any transaction, so the staged state rows stay deleted
            // even if the later insert fails.
            string sqlDelte = GetClearjtable_data_stateDataSql();
            DataBaseHelper.ExecuteNonQuery(sqlDelte);
        }

        /// <summary>
        /// 获取清除表中的学校数据 sql
        /// </summary>
        /// <returns></returns>
        protected virtual string GetClearjtable_data_stateDataSql()
        {
            // "9" goes in as a format argument. Staged jtable_data_state rows whose dwdm is nine
            // characters long are deleted, and rows of other lengths stay.
            return string.Format("DELETE FROM {0}.jtable_data_state WHERE LENGTH( dwdm) ={1}", CommenTableName.TempDb, "9");
        }

        /// <summary>
        ///  获取更新j5语句
        /// </summary>
        /// <returns></returns>
        protected virtual string GetUpdateJ5Sql(DataRow item)
        {
            // Every value comes from the row's ToString, so a DBNull in the staged row is written
            // as ''. All values are quoted, and MySQL converts them for numeric columns.
            string sql = "";
            string ds_zrks = EscapeSqlValue(item["j_sl_zrks"].ToString());
            string ds_dqsczz = EscapeSqlValue(item["j_sl_dqsczz"].ToString());
            string ds_ybggyssr = EscapeSqlValue(item["j_sl_ybggyssr"].ToString());
            string ds_ybggyssrbj = EscapeSqlValue(item["j_sl_ybggyssrbj"].ToString());
            string ds_czjcxsr = EscapeSqlValue(item["j_sl_czjcxsr"].ToString());
            string ds_czjcxsrbj = EscapeSqlValue(item["j_sl_czjcxsrbj"].ToString());
            string ds_ybggyszc = EscapeSqlValue(item["j_sl_ybggyszc"].ToString());
            string ds_ybggyszcbj = EscapeSqlValue(item["j_sl_ybggyszcbj"].ToString());
            string ds_sjjyzyzf = EscapeSqlValue(item["j_sl_sjjyzyzf"].ToString());


            string ds_zyzcdfgxzj = EscapeSqlValue(item["j_sl_zyzcdfgxzj"].ToString());
            string ds_sbjcljyzk = EscapeSqlValue(item["j_sl_sbjcljyzk"].ToString());
            string ds_sbjbzxjzk = EscapeSqlValue(item["j_sl_sbjbzxjzk"].ToString());


            // j5 is not qualified, so the update targets the default database of the connection,
            // not the staging copy the row came from.
            sql = "update j5 set j_sl_zrks='" + ds_zrks + "',j_sl_dqsczz='" + ds_dqsczz + "',j_sl_ybggyssr='"
                 + ds_ybggyssr + "',j_sl_ybggyssrbj='" + ds_ybggyssrbj + "',j_sl_czjcxsr='" + ds_czjcxsr
                 + "',j_sl_czjcxsrbj='" + ds_czjcxsrbj + "',j_sl_ybggyszc='" + ds_ybggyszc + "',j_sl_ybggyszcbj='" + ds_ybggyszcbj
                 + "',j_sl_sjjyzyzf='" + ds_sjjyzyzf + "',j_sl_zyzcdfgxzj='" + ds_zyzcdfgxzj
                 + "',j_sl_sbjcljyzk='" + ds_sbjcljyzk
                 + "',j_sl_sbjbzxjzk='" + ds_sbjbzxjzk + "' where dwdm='" + EscapeSqlValue(item["dwdm"].ToString()) + "';";

            return sql;
        }

        /// <summary>
        /// 获取获取j5语句
        /// </summary>
        /// <returns></returns>
        protected virtual string GetJ5Sql()
        {
            // Reads the whole staging j5 with no region filter, so every staged school is merged.
            return string.Format("SELECT * FROM {0}.j5", CommenTableName.TempDb);
        }

        /// <summary>
        /// 将存放在临时数据库Temp中的报送数据插入到数据库
        /// </summary>
        /// <param name="clearData">是否清空现有数据</param>
        /// <param name="userType">用户类型 主库对应值：1 镜像端对应值：2</param>
        /// <param name="IsSchoolUser">是否是学校账号</param>
        /// <param name="DWDM"></param>
        /// <param name="DQDM"></param>
        public virtual void InsertDbFromTempDb(bool clearData, int userType, bool IsSchoolUser, string DWDM, string DQDM, bool onlyZiChan)
        {
            //1-获取表名
            List<string> tables = new List<string>();
            // Example: userType 1, year 2020, not a school account gives J1, J2, j3j4j5, jb,
            // fxbjy, changedqdm, transregionalschool and otherTable. The year pruning then removes
            // nothing. Any other userType with year 2018 gives J1WangNian, J2WangNian and
            // otherTable.
            if (userType == 1)
            {
                if (DBDataYear <= 2018)
                {
                    tables.AddRange(CommenTableName.J1WangNian);
                    tables.AddRange(CommenTableName.J2WangNian);
                }
                else
                {
                    tables.AddRange(CommenTableName.J1);
                    tables.AddRange(CommenTableName.J2);
                }

                tables.AddRange(CommenTableName.j3j4j5);
                tables.AddRange(CommenTableName.jb);

                if (!IsSchoolUser)//本级
                {
                    tables.AddRange(CommenTableName.fxbjy);
                    tables.Add(CommenTableName.changedqdm);
                    tables.Add(CommenTableName.transregionalschool);
                }
            }
            else if (DBDataYear <= 2018) // 镜像端
            {
                tables.AddRange(CommenTableName.J1WangNian);
                tables.AddRange(CommenTableName.J2WangNian);
            }
            else
            {
                tables.AddRange(CommenTableName.J1);
                tables.AddRange(CommenTableName.J2);
            }
            tables.AddRange(CommenTableName.otherTable);
            RemoveTables(tables, DBDataYear);

            // From 2019, onlyZiChan drops the NotJiBenAndZiChanBiao tables. Except also drops
            // duplicate names.
            if (DBDataYear >= 2019)
            {
                if (onlyZiChan)
                {
                    tables = tables.Except(CommenTableName.NotJiBenAndZiChanBiao).ToList();
                }
            }

            //2-创建sql
            StringBuilder sb = new StringBuilder();
            List<string> insertSQL = new List<string>();
            // Each insert string already starts with its own targeted DELETE. The last-year fxb
            // tables are added after the regular tables.
            insertSQL.AddRange(BuildInsertDbFromTempDbSql(tables, sb));
            if (CommenTableName.HasfxbLastyear)
            {
                insertSQL.AddRange(BuildInsertDbFromTempDbSqlByTableName(TablesFxbLastyear, sb));
            }
            List<string> deleteSQL = new List<string>();
            // The region or school-wide deletes are built for the same tables, so clearData can
            // empty the whole scope before any copy runs.
            deleteSQL.AddRange(BuildDeleteDbFromTempDbSql(tables, IsSchoolUser, DWDM, DQDM));
            if (CommenTableName.HasfxbLastyear)
            {
                deleteSQL.AddRange(BuildDeleteDbFromTempDbSql(TablesFxbLastyear, IsSchoolUser, DWDM, DQDM));
            }

            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                using (DbTransaction sqlTrans = conn.BeginTransaction())
                {
                    try
                    {
                        //2.1 删除相关数据
                        if (clearData)
                        {
                            // These deletes run only when clearData is true, and all of them
                            // finish before the first insert, so no copied row is removed by them.
                            foreach (string item in deleteSQL)
                            {
                                Loger.Debug(item);
                                DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, item);
                            }
                        }
                        //2.2 插入数据
                        foreach (string item in insertSQL)
                        {
                            // Each statement is logged before it runs, so the log shows the last
                            // statement tried when a failure happens.
                            Loger.Debug(item);
                            DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, item);
                        }

                        //更新机构数
                        updateJGS(sqlTrans);

                        // The commit comes after updateJGS, so the corrected j_sl_jgs values and
                        // the copied rows are saved or undone together.
                        sqlTrans.Commit();
                        Loger.Debug("临时库内容插入正式库完成");
                    }
                    catch (Exception ex)
                    {
                        Loger.Debug("临时库内容插入正式库失败");
                        Loger.Debug(ex);
                        try
                        {
                            // If the rollback, dispose or close fails, the bare throw passes that
                            // failure up, and the original exception is left only in the log.
                            sqlTrans.Rollback();
                            sqlTrans.Dispose();
                            conn.Close();
                        }
                        catch (Exception exSub)
                        {
                            Loger.Debug(exSub);
                            throw;
                        }
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// 更新机构数
        /// </summary>
        protected virtual void updateJGS(DbTransaction sqlTrans)
        {
            // Copies schoolinfo.JGS into j2_1.j_sl_jgs for rows with zxxcfxxlb = 0 where the two
            // differ, joining on dwdm = XXDM. The tables are not qualified, so this runs against
            // the connection's default database.
            string sql = string.Format("UPDATE j2_1 INNER JOIN schoolinfo ON j2_1.dwdm = schoolinfo.XXDM SET j2_1.j_sl_jgs = schoolinfo.JGS WHERE j2_1.zxxcfxxlb=0 AND j2_1.j_sl_jgs!=schoolinfo.JGS");
            DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, sql);
        }

        /// <summary>
        /// 更新j_sl_jgs字段的值
        /// </summary>
        /// <param name="sqlTrans"></param>
        protected virtual void Updat_j_sl_jgs(DbTransaction sqlTrans)
        {
            // Seven UPDATEs are sent as one batch on the caller's transaction. Each targets only
            // the dwdm values where, for one xxlbdm code, the sum of j_sl_jgs over rows whose
            // zxxcfxxlb differs from that code is not equal to the j_sl_jgs of the row whose
            // zxxcfxxlb equals it.
            Loger.Debug("Updat_j_sl_jgs");
            StringBuilder st = new StringBuilder();
            //s1
            st.Append("UPDATE j2_1  ,(SELECT  j_sl_jgs,dwdm FROM j2_1 WHERE zxxcfxxlb='412' ) b412 SET  j2_1.j_sl_jgs= b412.j_sl_jgs\r\n" +
"WHERE j2_1.dwdm=b412.dwdm AND  j2_1.zxxcfxxlb='411' AND   j2_1.dwdm IN (SELECT a.dwdm FROM \r\n" +
"(SELECT dwdm, SUM(j_sl_jgs) j_sl_jgs FROM j2_1 WHERE xxlbdm='412' AND zxxcfxxlb<>'412' GROUP BY dwdm) a,\r\n" +
"(SELECT dwdm,j_sl_jgs FROM j2_1 WHERE xxlbdm='412' AND zxxcfxxlb='412') b WHERE a.dwdm=b.dwdm AND a.j_sl_jgs<>b.j_sl_jgs) ; ");
            //s2
            st.Append("UPDATE j2_1  SET  j2_1.j_sl_jgs=0\r\n"
+ "WHERE   j2_1.`zxxcfxxlb`='413' AND   j2_1.dwdm IN (SELECT a.dwdm FROM \r\n"
+ "(SELECT dwdm, SUM(j_sl_jgs) j_sl_jgs FROM j2_1 WHERE xxlbdm='412' AND zxxcfxxlb<>'412' GROUP BY dwdm) a,\r\n"
+ "(SELECT dwdm,j_sl_jgs FROM j2_1 WHERE xxlbdm='412' AND zxxcfxxlb='412') b WHERE a.dwdm=b.dwdm AND a.j_sl_jgs<>b.j_sl_jgs) ; ");
            //s3
            st.Append("UPDATE j2_1  ,(SELECT  j_sl_jgs,dwdm FROM j2_1 WHERE zxxcfxxlb='415' ) b415 SET  j2_1.j_sl_jgs= b415.j_sl_jgs\r\n" +
"WHERE j2_1.dwdm=b415.dwdm AND  j2_1.zxxcfxxlb='411' AND   j2_1.dwdm IN (SELECT a.dwdm FROM \r\n" +
"(SELECT dwdm, SUM(j_sl_jgs) j_sl_jgs FROM j2_1 WHERE xxlbdm='415' AND zxxcfxxlb<>'415' GROUP BY dwdm) a,\r\n" +
"(SELECT dwdm,j_sl_jgs FROM j2_1 WHERE xxlbdm='415' AND zxxcfxxlb='415') b WHERE a.dwdm=b.dwdm AND a.j_sl_jgs<>b.j_sl_jgs) ;\r\n");
            //s4
            st.Append("UPDATE j2_1  SET  j2_1.j_sl_jgs=0\r\n"
+ "WHERE   j2_1.`zxxcfxxlb`='413' AND   j2_1.dwdm IN (SELECT a.dwdm FROM \r\n"
+ "(SELECT dwdm, SUM(j_sl_jgs) j_sl_jgs FROM j2_1 WHERE xxlbdm='415' AND zxxcfxxlb<>'415' GROUP BY dwdm) a,\r\n"
+ "(SELECT dwdm,j_sl_jgs FROM j2_1 WHERE xxlbdm='415' AND zxxcfxxlb='415') b WHERE a.dwdm=b.dwdm AND a.j_sl_jgs<>b.j_sl_jgs) ; ");
            //s5
            st.Append("UPDATE j2_1  SET  j2_1.j_sl_jgs=0\r\n"
+ "WHERE  j2_1.`zxxcfxxlb`='61'  AND   j2_1.dwdm IN (SELECT a.dwdm FROM \r\n"
+ "(SELECT dwdm, SUM(j_sl_jgs) j_sl_jgs FROM j2_1 WHERE xxlbdm='415' AND zxxcfxxlb<>'415' GROUP BY dwdm) a,\r\n"
+ "(SELECT dwdm,j_sl_jgs FROM j2_1 WHERE xxlbdm='415' AND zxxcfxxlb='415') b WHERE a.dwdm=b.dwdm AND a.j_sl_jgs<>b.j_sl_jgs) ; ");
            //s6
            st.Append("UPDATE j2_1  ,(SELECT  j_sl_jgs,dwdm FROM j2_1 WHERE zxxcfxxlb='414' ) b414 SET  j2_1.j_sl_jgs= b414.j_sl_jgs\r\n" +
"WHERE j2_1.dwdm=b414.dwdm AND  j2_1.zxxcfxxlb='413' AND   j2_1.dwdm IN (SELECT a.dwdm FROM \r\n" +
"(SELECT dwdm, SUM(j_sl_jgs) j_sl_jgs FROM j2_1 WHERE xxlbdm='414' AND zxxcfxxlb<>'414' GROUP BY dwdm) a,\r\n" +
"(SELECT dwdm,j_sl_jgs FROM j2_1 WHERE xxlbdm='414' AND zxxcfxxlb='414') b WHERE a.dwdm=b.dwdm AND a.j_sl_jgs<>b.j_sl_jgs) ; ");
            //s7
            st.Append("UPDATE j2_1  SET  j2_1.j_sl_jgs=0\r\n"
+ "WHERE  j2_1.`zxxcfxxlb`='61' AND   j2_1.dwdm IN (SELECT a.dwdm FROM \r\n"
+ "(SELECT dwdm, SUM(j_sl_jgs) j_sl_jgs FROM j2_1 WHERE xxlbdm='414' AND zxxcfxxlb<>'414' GROUP BY dwdm) a,\r\n"
+ "(SELECT dwdm,j_sl_jgs FROM j2_1 WHERE xxlbdm='414' AND zxxcfxxlb='414') b WHERE a.dwdm=b.dwdm AND a.j_sl_jgs<>b.j_sl_jgs); ");

            // Each statement re-checks that mismatch after the ones before it have run, so
            // reordering s1 through s7 can change which dwdm values match. The affected-row count
            // from ExecuteNonQuery is only logged.
            string sql = st.ToString();
            int iresult = DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, sql);
            Loger.Debug(iresult);

        }

        /// <summary>
        /// 构建要删除表中数据的sql集合
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        protected virtual List<string> BuildDeleteDbFromTempDbSql(List<string> tables, bool IsSchoolUser, string DWDM, string DQDM)
        {
            // The value "00" is checked first, so it deletes the whole table even for a school
            // account. Example: a school with DWDM "123" gives "WHERE dwdm='123'". A region DQDM
            // "12" gives "WHERE dqdm LIKE '12%'".
            string where = "";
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
            List<string> sqlList = new List<string>();
            foreach (string item in tables)
            {
                // Placeholders: {0} is the table, {1} is the condition and {2} is DBDataName. Each
                // table becomes its own statement in the returned list.
                string sql = string.Format("DELETE FROM {2}.{0} {1}; ", item, where, DBDataName);
                
                sqlList.Add(sql);
            }
            return sqlList;
        }

        /// <summary>
        /// j3j4j5构建插入表中数据的sql集合
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        protected virtual void BuildInsertJ3J4J5DbFromTempDbSql(List<string> tables, StringBuilder sb, string DQDM)
        {
            // The region condition keeps only rows whose DWDM equals DQDM under the given prefix.
            // The DELETE names are not qualified, while the inserts target DBDataName.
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
                // For each table, the delete comes before its copy, and both are appended to the
                // caller's builder, not returned.
                sb.AppendFormat("DELETE FROM {0} {1}; ", item, where);
                string sql = GetInsertSql(item);
                sb.Append(sql);
            }
        }

        /// <summary>
        /// 构建插入表中数据的sql集合
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        protected virtual List<string> BuildInsertDbFromTempDbSql(List<string> tables, StringBuilder sb)
        {
            // Each returned string pairs a targeted DELETE with the copy INSERT. The same string
            // is also appended to sb.
            List<string> sqlList = new List<string>();
            foreach (string item in tables)
            {
                string sql = null;
                // Any table whose lower-cased name contains "fxbvalid" is cleared by the dqdm
                // values found in the staging fxbvalidtip, whichever fxbvalid table it is. After
                // 2018, fxbvalidtiporiginal is cleared the same way, matching the extra insert in
                // GetInsertSql.
                if (item.ToLower().Contains(@"fxbvalid"))
                {
                    sql = string.Format("DELETE FROM {2}.{1} WHERE {2}.{1}.dqdm  IN (SELECT dqdm FROM {0}.fxbvalidtip);", CommenTableName.TempDb, item, DBDataName);
                    if (DBDataYear > 2018)
                    {
                        sql += string.Format("DELETE FROM {2}.{1} WHERE {2}.{1}.dqdm  IN (SELECT dqdm FROM {0}.fxbvalidtip);", CommenTableName.TempDb, "fxbvalidtiporiginal", DBDataName);
                    }
                }
                else if (item != CommenTableName.changedqdm && item != CommenTableName.transregionalschool)
                {
                    // Ordinary tables lose the main rows whose dwdm appears in the staging
                    // jtable_data_state. changedqdm and transregionalschool get no delete here.
                    sql = string.Format("DELETE FROM {2}.{1} WHERE {2}.{1}.dwdm IN (SELECT dwdm FROM {0}.jtable_data_state);", CommenTableName.TempDb, item, DBDataName);
                }
                // For changedqdm and transregionalschool, sql is still null at this point. C#
                // treats null as empty in string concatenation, so only the insert remains.
                sql += GetInsertSql(item);
                sb.Append(sql);
                sqlList.Add(sql);
            }
            return sqlList;
        }

        /// <summary>
        /// Clears main rows by the dqdm values present in the staging copy of the same table, then
        /// copies that table across.
        /// </summary>
        protected virtual List<string> BuildInsertDbFromTempDbSqlByTableName(List<string> tables, StringBuilder sb)
        {
            List<string> sqlList = new List<string>();
            foreach (string item in tables)
            {
                string sql = string.Format("DELETE FROM {2}.{1} WHERE {2}.{1}.dqdm IN (SELECT dqdm FROM {0}.{1});",
                    CommenTableName.TempDb, item, DBDataName);
                sql += GetInsertSql(item);
                sb.Append(sql);
                sqlList.Add(sql);
            }
            return sqlList;
        }

        /// <summary>
        /// 判断学校是否已经填报完所有数据 
        /// 根据jtable_data_state表中该是否对应State=2，即审核完成
        /// </summary>
        /// <param name="XXDM"></param>
        /// <returns></returns>
        public bool SchoolHasAllData(string XXDM)
        {
            // Returns true when at least one jtable_data_state row for the code has State 2. Any
            // number of such rows counts the same.
            bool bResult = false;
            string sql = string.Format("SELECT COUNT(*) FROM jtable_data_state WHERE State=2 AND DWDM='{0}'", EscapeSqlValue(XXDM));
            int count = DataBaseHelper.ExecuteScalar<int>(sql);
            if (count > 0)
            {
                bResult = true;
            }
            return bResult;
        }

        /// <summary>
        /// 判断某一级别的学校是否已经上报完毕
        /// 通过判断该级别的学校在表jtable_data_state对应的state是否等于2
        /// </summary>
        /// <param name="DQDM">学校所在县的地域代码</param>
        /// <returns></returns>
        public bool RegionHasAllData(string DQDM)
        {
            // Returns false as soon as the query finds any unfinished school, and true when the
            // count is zero.
            bool bResult = true;
            string sql = RegionHasAllDataSql(DQDM);
            int count = DataBaseHelper.ExecuteScalar<int>(sql);
            if (count > 0)
            {
                return false;
            }

            return bResult;
        }

        /// <summary>
        /// 判断J3J4J5是否已经上报完毕
        /// </summary>
        /// <param name="DQDM">地域代码</param>   
        /// <returns></returns>
        public bool J3j4j5HasAllData(string DQDM)
        {
            // Reads the unfinished region codes and returns false at the first one that CheckDQDM
            // accepts. An empty result, or one where every code is excluded, returns true.
            bool bResult = true;
            string sql = J3j4j5HasAllDataSql(DQDM);
            using (DbDataReader reader = DataBaseHelper.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    string dqdm = reader[@"DQDM"].ToString();
                    if (CheckDQDM(dqdm))
                    {
                        bResult = false;
                        break;
                    }
                }
            }
            return bResult;
        }
        /// <summary>
        /// Checks CommenTableName.fxbLastyear, not the TablesFxbLastyear property. The loop stops
        /// at the first table with any row, and it returns false when the list is empty.
        /// </summary>
        public bool FxbLastyearHasData()
        {
            bool bResult = false;
            foreach (string item in CommenTableName.fxbLastyear)
            {
                string sql = string.Format("SELECT COUNT(*) FROM {0}", item);
                int count = DataBaseHelper.ExecuteScalar<int>(sql);
                if (count > 0)
                {
                    bResult = true;
                    break;
                }
            }
            return bResult;
        }
        /// <summary>
        /// Returns false for codes starting with "23A2" or "6553", codes matching the two helpers
        /// below, and "00" itself. Every other code counts as unfinished. A null code throws before
        /// any check runs.
        /// </summary>
        public bool CheckDQDM(string dqdm)
        {
            if (dqdm.StartsWith("23A2") || dqdm.StartsWith("6553")
                || Is3to4is90(dqdm) || IsShibenShengben(dqdm) || dqdm == "00")
            {
                return false;
            }
            return true;
        }

        private bool IsShibenShengben(string dqdm)
        {
            // Matches only nine-character codes whose last five characters are "00000". Example:
            // "123400000" matches, and "12340000" does not because it has eight characters.
            if (dqdm.Length == 9 && dqdm.Substring(4) == "00000")
            {
                return true;
            }
            return false;
        }

        private bool Is3to4is90(string dqdm)
        {
            // Matches codes of at least four characters whose third and fourth characters are
            // "90". Example: "1290" and "129012" match, and "12" is too short.
            if (dqdm.Length >= 4 && dqdm.Substring(2, 2) == "90")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 判断某一级别的学校是否已经上报完毕对应的Sql
        /// </summary>
        /// <param name="DQDM">学校所在县的地域代码</param>
        /// <returns></returns>
        protected virtual string RegionHasAllDataSql(string DQDM)
        {
            // Counts schools in schoolinfo with SYQK = 1 and ZXXLB < 2 whose state is below 2. The
            // LEFT JOIN with IFNULL gives a school with no jtable_data_state row a state of 0, so
            // it counts as unfinished.
            string sql = null;
            //如果DQDM== '00',则证明要判断的是全省
            if (DQDM == "00")
            {
                // DQDM is passed to string.Format here but not used, so the count covers every
                // school.
                sql = string.Format(@"SELECT COUNT(*) FROM ( SELECT s.*,IFNULL( d.State,0) AS State FROM schoolinfo s LEFT JOIN jtable_data_state d ON s.XXDM=d.DWDM WHERE s.SYQK=1 AND ZXXLB<2 ) AS t WHERE t.State<2   ", DQDM);
            }
            //如果DQDM ='65',则证明需要判断的是新疆
            else if (DQDM == "65")
            {
                // Same count under the prefix, except that dqdm values whose first four characters
                // are "6553" are left out.
                sql = string.Format(@"SELECT COUNT(*) FROM ( SELECT s.*,IFNULL( d.State,0) AS State FROM schoolinfo s LEFT JOIN jtable_data_state d ON s.XXDM=d.DWDM WHERE s.SYQK=1 AND ZXXLB<2 ) AS t WHERE t.State<2 AND t.dqdm LIKE '{0}%'  AND SUBSTRING(t.dqdm,1,4)!='6553'  ", EscapeSqlValue(DQDM));
            }
            else
            {
                sql = string.Format(@"SELECT COUNT(*) FROM ( SELECT s.*,IFNULL( d.State,0) AS State FROM schoolinfo s LEFT JOIN jtable_data_state d ON s.XXDM=d.DWDM WHERE s.SYQK=1 AND ZXXLB<2 ) AS t WHERE t.State<2 AND t.dqdm LIKE '{0}%'  ", EscapeSqlValue(DQDM));
            }
            return sql;
        }

        /// <summary>
        /// 判断J3j4j5HasAllData对应的Sql
        /// </summary>
        /// <param name="DQDM"></param>
        /// <returns></returns>
        protected virtual string J3j4j5HasAllDataSql(string DQDM)
        {
            // Lists regioninfo codes, other than those with levelNum 3, whose state is not 2.
            // Regions with no state row get 0 through IFNULL and so are listed.
            string sql = null;
            if (DQDM == "00")
            {
                // With "00" every region is listed, and otherwise only those whose dqdm starts
                // with the code.
                sql = string.Format(@"SELECT t.DQDM FROM ( SELECT s.*,IFNULL( d.State,0) AS State FROM regioninfo  s LEFT JOIN jtable_data_state d ON s.DQDM=d.DWDM  WHERE s.levelNum!=3) AS t WHERE t.State!=2 ");
            }
            else
                sql = string.Format(@"SELECT t.DQDM FROM ( SELECT s.*,IFNULL( d.State,0) AS State FROM regioninfo  s LEFT JOIN jtable_data_state d ON s.DQDM=d.DWDM  WHERE s.levelNum!=3) AS t WHERE t.State!=2 AND t.dqdm LIKE '{0}%' ", EscapeSqlValue(DQDM));
            return sql;
        }

        /// <summary>
        /// 更新fxbvalidtip相关数值
        /// </summary>
        public virtual void UpdateFxbValidTip()
        {
            // Marks staged fxbvalidtip rows with TJZJ = 2 when the main row with the same DQDM,
            // FXBDM and FXBZB has TJZJ 1 or 4 and any of the six compared fields differ. A !=
            // comparison involving NULL is not true in SQL, so a change to or from NULL does not
            // trigger the mark.
            string sql = @"UPDATE importdatatemp.fxbvalidtip t3,( SELECT org.DQDM DQDM,org.FXBDM FXBDM,org.FXBZB FXBZB
                           FROM fxbvalidtip org JOIN importdatatemp.fxbvalidtip temp ON org.DQDM = temp.DQDM
                           AND org.FXBDM = temp.FXBDM AND org.FXBZB = temp.FXBZB AND (org.lastNum != temp.lastNum OR org.currentNum != temp.currentNum OR org.ZENGJIAN != temp.ZENGJIAN
	                       OR org.changType != temp.changType OR org.changReason != temp.changReason
	                       OR org.changExplain != temp.changExplain) AND (org.TJZJ=1 or org.TJZJ=4)) as t4 SET t3.TJZJ=2 WHERE t3.DQDM = t4.DQDM AND t3.FXBDM=t4.FXBDM AND t3.FXBZB=t4.FXBZB;";
            DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
        }

        /// <summary>
        /// TransRegionalSchool表中XXDM为空的记录 进行删除
        /// </summary>
        public virtual void DeleteTransRegionalSchoolXxdmEmpty(string strDbName, string tableName)
        {
            string sql = string.Empty;
            if (string.IsNullOrEmpty(strDbName))
            {
                // LENGTH(xxdm) = 0 matches only empty strings. Rows with a NULL xxdm give LENGTH
                // NULL and are kept.
                sql = string.Format("DELETE FROM {0} WHERE LENGTH(xxdm)=0;", tableName);
            }
            else
            {
                sql = string.Format("DELETE FROM {0}.{1} WHERE LENGTH(xxdm)=0;", strDbName, tableName);
            }
            DataBaseHelper.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 执行Sql文件并行方式
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="tableNames"></param>
        public virtual void ExecuteSqlFile(string filePath, List<string> tableNames)
        {
            // Each .sql file gets its own task, so statements from different files run at the same
            // time and no file can rely on another having finished.
            DirectoryInfo dir = new DirectoryInfo(filePath);
            FileInfo[] files = dir.GetFiles("*.sql");

            // Unlike RunSqlFile, "{0}" here becomes the main schema name plus a dot, so these
            // scripts write to the main tables.
            string dataBaseName = DBDataName + ".";

            Task[] taskArray = new Task[files.Length];
            for (int i = 0; i < files.Length; i++)
            {
                // fileInfo is declared inside the loop, so each task captures its own file rather
                // than the last one.
                FileInfo fileInfo = files[i];
                taskArray[i] = Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // A file runs only when its name without ".sql" is in tableNames. Files
                        // that are not listed still start a task, which does nothing.
                        if (tableNames.Contains(Path.GetFileNameWithoutExtension(fileInfo.Name)))
                        {
                            using (StreamReader read = new StreamReader(fileInfo.OpenRead()))
                            {
                                string sql = read.ReadLine();

                                while (sql != null)
                                {
                                    while (!sql.EndsWith(");") && !read.EndOfStream)
                                    {
                                        sql += read.ReadLine();
                                    }
                                    sql = sql.Replace("{0}", dataBaseName);
                                    if (!string.IsNullOrWhiteSpace(sql))
                                        DataBaseHelper.ExecuteNonQuery(sql);
                                    sql = read.ReadLine();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Loger.Debug(ex);
                        throw ex;
                    }
                });
            }
            // Waits for every file. If any task threw, Task.WaitAll raises an AggregateException
            // that wraps those failures.
            Task.WaitAll(taskArray);
        }

        /// <summary>
        /// 在导入数据之前先清除数据库中的相关的数据
        /// </summary>
        /// <param name="clearData">是否清空现有数据</param>
        /// <param name="userType">用户类型 主库对应值：1 镜像端对应值：2</param>
        /// <param name="IsSchoolUser">是否是学校账号</param>
        /// <param name="DWDM">用户单位代码</param>
        /// <param name="DQDM">用户地区代码</param>
        /// <param name="onlyZiChan">是否导入资产表</param>
        /// <param name="isJ3J4J5">是否导入j3j4j5汇总表</param>
        public virtual void ClearBeforeInsert(bool clearData, int userType, bool IsSchoolUser, string DWDM, string DQDM, bool onlyZiChan, bool isJ3J4J5)
        {
            // Builds the deletes for the same tables the later copy will fill. They run only when
            // clearData is true, otherwise the transaction commits with no writes.
            List<string> deleteSQL = new List<string>();
            //1-获取需要清除数据的表名
            List<string> tables = GetInsertTableNames(userType, IsSchoolUser, onlyZiChan, isJ3J4J5);
            //2-创建sql
            if (!IsSchoolUser && isJ3J4J5)
            {
                //j5不可删除
                tables.Remove(CommenTableName.j5);
                // A region account importing the summary tables keeps its j5 rows. j3 and j4 are
                // cleared by DQDM prefix, and the other tables lose only rows whose DWDM equals
                // DQDM.
                deleteSQL.AddRange(BuildDeleteJ3J4J5Sql(tables, DQDM));
            }
            else
            {
                //直接构建通用的删除数据SQL
                deleteSQL.AddRange(BuildDeleteDbFromTempDbSql(tables, IsSchoolUser, DWDM, DQDM));
            }

            // The last-year fxb tables named in TablesFxbLastyear are cleared with the same school
            // or region condition.
            if (CommenTableName.HasfxbLastyear)
            {
                deleteSQL.AddRange(BuildDeleteDbFromTempDbSql(TablesFxbLastyear, IsSchoolUser, DWDM, DQDM));
            }

            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                using (DbTransaction sqlTrans = conn.BeginTransaction())
                {
                    try
                    {
                        //3.1 删除相关数据
                        if (clearData)
                        {
                            // The deletes run in list order inside one transaction, so a failure
                            // undoes all of them.
                            foreach (string item in deleteSQL)
                            {
                                DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, item);
                            }
                        }
                        sqlTrans.Commit();
                    }
                    catch (Exception ex)
                    {
                        Loger.Debug(ex);
                        try
                        {
                            sqlTrans.Rollback();
                            sqlTrans.Dispose();
                            conn.Close();
                        }
                        catch (Exception exSub)
                        {
                            Loger.Debug(exSub);
                            throw;
                        }
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        ///  获取需要导入的数据表名
        /// </summary>
        /// <param name="userType">主库对应值：1 镜像端对应值：2</param>
        /// <param name="isSchoolUser">是否是学校账号</param>
        /// <param name="onlyZiChan">是否导入资产表</param>
        /// <param name="isJ3J4J5">是否导入j3j4j5汇总表</param>
        /// <returns></returns>
        public virtual List<string> GetInsertTableNames(int userType, bool isSchoolUser, bool onlyZiChan, bool isJ3J4J5)
        {
            // On the summary path, the year pruning and the onlyZiChan filter are skipped, so
            // j3j4j5 and otherTable are returned whole.
            List<string> tables = new List<string>();
            if (isJ3J4J5)
            {
                tables.AddRange(CommenTableName.j3j4j5);
                tables.AddRange(CommenTableName.otherTable);
            }
            else
            {
                if (userType == 1)
                {
                    if (DBDataYear <= 2018)
                    {
                        tables.AddRange(CommenTableName.J1WangNian);
                        tables.AddRange(CommenTableName.J2WangNian);
                    }
                    else
                    {
                        tables.AddRange(CommenTableName.J1);
                        tables.AddRange(CommenTableName.J2);
                    }
                    tables.AddRange(CommenTableName.j3j4j5);
                    tables.AddRange(CommenTableName.jb);
                    if (!isSchoolUser)
                    {
                        if (DBDataYear >= 2019)
                        {
                            // From 2019, region accounts with userType 1 also get
                            // fxbvalidtiporiginal, which InsertDbFromTempDb instead handles
                            // through the fxbvalidtip statements.
                            tables.Add(CommenTableName.fxbvalidtiporiginal);
                        }
                        tables.AddRange(CommenTableName.fxbjy);
                        tables.Add(CommenTableName.changedqdm);
                        tables.Add(CommenTableName.transregionalschool);
                    }
                }
                else if (DBDataYear <= 2018)
                {
                    tables.AddRange(CommenTableName.J1WangNian);
                    tables.AddRange(CommenTableName.J2WangNian);
                }
                else
                {
                    tables.AddRange(CommenTableName.J1);
                    tables.AddRange(CommenTableName.J2);
                }
                tables.AddRange(CommenTableName.otherTable);
                // Example: a year of 2016 removes jblrdbvalidtip, fxbvalidtip, changedqdm and
                // transregionalschool from whatever was gathered above.
                RemoveTables(tables, DBDataYear);

                if (DBDataYear >= 2019)
                {
                    if (onlyZiChan)
                    {
                        tables = tables.Except(CommenTableName.NotJiBenAndZiChanBiao).ToList();
                    }
                }
            }

            // When that flag is set, the last-year fxb tables are appended on both paths, after
            // any filtering.
            if (CommenTableName.HasfxbLastyear)
            {
                tables.AddRange(CommenTableName.fxbLastyear);
            }
            return tables;
        }

        /// <summary>
        /// 更新机构数
        /// </summary>
        public virtual void UpdateJGS(DbTransaction sqlTrans, string dataBaseName)
        {
            // Same correction as updateJGS, but every table is qualified with dataBaseName so it
            // can target any schema.
            string sql = string.Format("UPDATE {0}.j2_1 INNER JOIN {0}.schoolinfo ON {0}.j2_1.dwdm = {0}.schoolinfo.XXDM SET {0}.j2_1.j_sl_jgs = {0}.schoolinfo.JGS WHERE {0}.j2_1.zxxcfxxlb=0 AND {0}.j2_1.j_sl_jgs<>{0}.schoolinfo.JGS", dataBaseName);
            // A null transaction runs the update on its own, and otherwise it joins the caller's
            // transaction.
            if (sqlTrans == null)
            {
                DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
            }
            else
            {
                DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, sql);
            }
        }

        /// <summary>
        /// 填充fxbvalidtiporiginal原始数据
        /// </summary>
        /// <param name="dqdm"></param>
        public virtual void FillFxbvalidtiporiginal(string dqdm)
        {
            // Years before 2019 have no original table, so the method returns without touching
            // anything.
            if (DBDataYear < 2019)
            {
                return;
            }
            // "00" empties the whole table with TRUNCATE, and any other code deletes only rows
            // whose dqdm starts with it.
            string sql = dqdm == "00" ? string.Format("TRUNCATE TABLE {0}.fxbvalidtiporiginal;", DBDataName) : string.Format("DELETE FROM {1}.fxbvalidtiporiginal WHERE dqdm LIKE '{0}%';", EscapeSqlValue(dqdm), DBDataName);
            DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);

            // The column list comes from fxbvalidtip and drops its first column, as GetFieldes
            // does by default.
            string fieldesSr = GetFieldes("fxbvalidtip");

            // Both tables live in DBDataName, so this snapshots the main fxbvalidtip, limited to
            // the same prefix as the delete above.
            sql = dqdm == "00" ? string.Format("INSERT INTO {0}.fxbvalidtiporiginal ({1}) (SELECT {1} FROM {0}.fxbvalidtip);", DBDataName, fieldesSr)
                : string.Format("INSERT INTO {1}.fxbvalidtiporiginal ({2}) (SELECT {2} FROM {1}.fxbvalidtip where dqdm like '{0}%');", EscapeSqlValue(dqdm), DBDataName, fieldesSr);
            DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
        }

        /// <summary>
        /// 获取j3j4j5   generateJ3J4J5Res的sql
        /// 根据地域代码分区，删除j3,j4及其他相关表内容的sql
        /// </summary>
        /// <param name="tables"></param>
        /// <param name="DQDM"></param>
        /// <returns></returns>
        protected virtual List<string> BuildDeleteJ3J4J5Sql(List<string> tables, string DQDM)
        {
            // Table names are not qualified, so these statements act on the connection's default
            // database.
            List<string> sqlList = new List<string>();
            foreach (string item in tables)
            {
                string sql = string.Empty;
                if (item == "j3" || item == "j4")
                {
                    if (DQDM == "00")
                    {
                        // With "00", j3 and j4 are emptied whole with TRUNCATE, and otherwise only
                        // rows under the DQDM prefix are deleted.
                        sql = string.Format("TRUNCATE TABLE {0};", item);
                    }
                    else
                        sql = string.Format("DELETE FROM {0} WHERE DQDM LIKE '{1}%';", item, EscapeSqlValue(DQDM));
                }
                else
                {
                    if (DQDM == "00")
                    {
                        // The other tables only ever lose rows whose DWDM equals DQDM. Example:
                        // DQDM "12" gives "DELETE FROM t WHERE DWDM=DQDM AND DQDM LIKE '12%';".
                        sql = string.Format("DELETE FROM {0} WHERE DWDM=DQDM;", item);
                    }
                    else
                    {
                        sql = string.Format("DELETE FROM {0} WHERE DWDM=DQDM AND DQDM LIKE '{1}%';", item, EscapeSqlValue(DQDM));
                    }
                }
                sqlList.Add(sql);
            }
            return sqlList;
        }
    }
}
