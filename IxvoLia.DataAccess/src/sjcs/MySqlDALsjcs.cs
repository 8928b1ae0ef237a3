/*
 * Moves education statistics between a temporary MySQL database (CommenTableName.TempDb) and the
 * working database named by DBDataName. CreateTempDatabaseOrClearData builds empty temp tables
 * LIKE the working ones, RunSqlFile loads script rows into them, and InsertDbFromTempDb or
 * Insertj3j4j5DbFromTempDb replace the matching working rows inside one transaction. Which rows
 * are replaced is driven by the dwdm values in the temp jtable_data_state table or, for last-year
 * tables, by the dqdm values present. Other methods read per-region or per-school table sets and
 * report completeness from the State column of jtable_data_state. DBDataName, and
 * TablesFxbLastyear where used, must be set first, because they are put straight into table names
 * and lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using Beldevo.Model.Commen;
using IxvoLia.Model.Enums;
using log4net;
using static IxvoLia.DataAccess.SqlHelper;

namespace IxvoLia.DataAccess.sjcs
{
    public class MySqlDALsjcs : IDALsjcs
    {
        /// <summary>
        /// Receives every generated statement and every failure at Debug level.
        /// </summary>
        protected  ILog Loger = LogManager.GetLogger("MySqlDALsjcs");
        /// <summary>
        /// Schema prefix for working tables in generated SQL, as DBDataName.table.
        /// </summary>
        public string DBDataName { get; set; }

        /// <summary>
        /// Last-year table list used when creating temp tables for userType 1 and when copying with
        /// HasfxbLastyear set. A null list makes List.AddRange throw ArgumentNullException.
        /// </summary>
        public List<string> TablesFxbLastyear { get; set; }

        /// <summary>
        /// Returns the working table's column names as " a, b, c" for use in INSERT ... SELECT.
        /// SHOW FIELDS yields one row per column, with the name in the first cell.
        /// </summary>
        private string GetFieldes(string tableName)
        {
            string sql = string.Format("SHOW FIELDS FROM {1}.{0}", tableName, DBDataName);
            DataTable dt = DataBaseHelper.GetDataTable(sql);
            StringBuilder sb = new StringBuilder();

            int index = 1;
            // For tables outside otherTable, the first listed column is left out of the copy, so a
            // table with columns id, dwdm, x gives " dwdm, x". Tables in otherTable copy all
            // columns.
            if(CommenTableName.otherTable.Contains(tableName))
            {
                index = 0;
            }

            for (int i = index; i < dt.Rows.Count; i++)
            {
                sb.AppendFormat(" {0},", dt.Rows[i][0]);
            }
            // Removes the trailing comma. If no columns were appended, the length would become -1
            // and StringBuilder throws ArgumentOutOfRangeException.
            sb.Length = sb.Length - 1;
            return sb.ToString();
        }

        /// <summary>
        /// Copies every row of TempDb.table into DBDataName.table using the working table's column
        /// list. The temp table must therefore have those same columns, which CREATE TABLE LIKE
        /// provides.
        /// </summary>
        protected virtual string GetInsertSql(string tablename)
        {
            StringBuilder sb = new StringBuilder();
            string filds = GetFieldes(tablename);
            sb.AppendFormat("INSERT INTO {2}.{1}  ({3} )  ( SELECT {3} from {0}.{1});", CommenTableName.TempDb, tablename, DBDataName,filds);
            return sb.ToString();
        }

        /// <summary>
        /// Same copy as GetInsertSql, limited to the rows of one dwdm.
        /// </summary>
        protected virtual string GetInsertJ5Sql(string tablename,String dwdm)
        {
            StringBuilder sb = new StringBuilder();
            string filds = GetFieldes(tablename);
            sb.AppendFormat("INSERT INTO {2}.{1}  ({3} )  ( SELECT {3} from {0}.{1} where {0}.{1}.dwdm='{4}');", CommenTableName.TempDb, tablename, DBDataName, filds, EscapeSqlValue(dwdm));
            return sb.ToString();
        }

        /// <summary>
        /// Empties every table in allTable with one multi-statement batch. The names are
        /// unqualified, so the connection's current database is affected.
        /// </summary>
        public void DeletAllTableData()
        {
            List<string> tables = new List<string>();
            tables.AddRange(CommenTableName.allTable);

            StringBuilder sb=new StringBuilder();
            foreach (string item in tables)
            {
                string sql = string.Format("DELETE FROM {0};", item);
                sb.Append(sql);
            }            
            string deletAll = sb.ToString();
            DataBaseHelper.ExecuteNonQuery(deletAll);
        }

        /// <summary>
        /// Runs each *.sql file in the folder (top level only) one statement at a time against the
        /// database. A statement is collected line by line until a line ends with ");" or the file
        /// ends.
        /// </summary>
        public virtual void RunSqlFile(string filePath)
        {
            DirectoryInfo dir = new DirectoryInfo(filePath);
            FileInfo[] fiArray = dir.GetFiles("*.sql");
            String sqlContent = "";

            foreach (FileInfo item in fiArray)
            {
                try
                {
                    using (StreamReader sr = new StreamReader(item.OpenRead()))
                    {
                        sqlContent = sr.ReadLine();
                        while (sqlContent != null)
                        {
                            // Lines are joined with no separator. For example, "INSERT INTO {0}t
                            // VALUES (1," and "2);" become "INSERT INTO {0}t VALUES (1,2);".
                            while (!sqlContent.EndsWith(");"))
                            {
                                string nextLine = sr.ReadLine();
                                if (nextLine == null)
                                {
                                    break;
                                }
                                sqlContent += nextLine;
                            }
                            // Each {0} becomes the temp database prefix, so scripts write into the
                            // temp schema.
                            sqlContent = sqlContent.Replace("{0}", RunSqlDbName());
                            // Blank lines are read but not executed.
                            if (sqlContent.Trim().Length > 0)
                            {
                                DataBaseHelper.ExecuteNonQuery(sqlContent);
                            }
                            sqlContent = sr.ReadLine();
                        }
                    }
                }
                catch (Exception e)
                {

                    // No transaction wraps the scripts, so statements already run stay applied
                    // when a later one fails. The error is logged and rethrown, and the remaining
                    // files are skipped.
                    Loger.Debug(e);
                    throw e;
                }
            }
        }

        /// <summary>
        /// Overridable prefix substituted for {0} in script text.
        /// </summary>
        protected virtual string RunSqlDbName()
        {
            return CommenTableName.TempDbWithPoint;
        }

        /// <summary>
        /// Reads each table of a set using dqdm as a complete WHERE expression, not a code. The
        /// text is inserted unescaped, so it must already be valid SQL, such as "DQDM LIKE '11%'".
        /// </summary>
        public List<DataTable> GetDataByDQDM(String dqdm, Boolean OnlyJ3J4J5)
        {
            List<DataTable> allTables = new List<DataTable>();

            List<String> tables = new List<string>();
            // The j3j4j5 set plus otherTable, or else every table plus the last-year tables when
            // HasfxbLastyear is set.
            if (OnlyJ3J4J5)
            {
                tables.AddRange(CommenTableName.j3j4j5);
                tables.AddRange(CommenTableName.otherTable);
            }
            else
            {
                tables.AddRange(CommenTableName.allTable);

                if (CommenTableName.HasfxbLastyear)
                {
                    tables.AddRange(CommenTableName.fxbLastyear);                    
                }
            }           

            string sql;
            for (int i = 0; i < tables.Count; i++)
            {
                sql = string.Format("SELECT * FROM {0} WHERE {1}", tables[i], dqdm);
                // The logged text leaves out the DWDM = DQDM clause, which is added afterwards.
                Loger.Debug(sql);
                if (OnlyJ3J4J5)
                {
                    // Keeps only rows whose unit code equals the region code, meaning rows filed
                    // at region level.
                    sql += " AND DWDM = DQDM";//dwdm==dqdm
                }
                DataTable dt = DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
                // Each result is named after its source table so callers can tell the tables
                // apart.
                dt.TableName = tables[i];
                allTables.Add(dt);
            }

            return allTables;
        }

        /// <summary>
        /// Reads one school's rows from the J1 tables when xxtype is 初中, from J2 for any other
        /// type, and from otherTable in both cases, naming each DataTable after its table.
        /// </summary>
        public List<DataTable> GetSchoolData(UserTypeDetailEnum xxtype, string dwdm)
        {
            string[] tabless = null;
            if (xxtype == UserTypeDetailEnum.初中)
            {
                tabless = CommenTableName.J1;
            }
            else
            {
                tabless = CommenTableName.J2;
            }

            List<string> tables = new List<string>();
            tables.AddRange(tabless);
            tables.AddRange(CommenTableName.otherTable);

            List<DataTable> alltable = new List<DataTable>();
            for (int i = 0; i < tables.Count; i++)
            {
                string sql = string.Format("SELECT * FROM " + tables[i] + " WHERE dwdm = '{0}'", EscapeSqlValue(dwdm));
                DataTable dt = DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
                dt.TableName = tables[i];
                alltable.Add(dt);
            }
            return alltable;
        }

        /// <summary>
        /// Creates the temp database if needed, then drops and re-creates each needed table as an
        /// empty copy of the working table's structure. Any earlier temp data is discarded.
        /// Everything runs as a single batch.
        /// </summary>
        public virtual void CreateTempDatabaseOrClearData(int userType)
        {

            List<string> tablesAll = GetCreateTableNames(userType);

            StringBuilder sb = new StringBuilder();
            string sqlTF = string.Format("CREATE DATABASE IF NOT EXISTS {0};", CommenTableName.TempDb);
            sb.Append(sqlTF);
                     
            foreach (string tablename in tablesAll)
            {
                //在系统分析数据库中创建结构
                sqlTF = string.Format("DROP TABLE if EXISTS {0}.{1}; CREATE TABLE {0}.{1} LIKE {2}.{1} ;", CommenTableName.TempDb, tablename, DBDataName);
                sb.Append(sqlTF);
            }

            string sql1 = sb.ToString();

            DataBaseHelper.ExecuteNonQuery(sql1);
        }

        /// <summary>
        /// userType 1 gets every table plus TablesFxbLastyear; any other value gets J1, J2 and
        /// otherTable.
        /// </summary>
        protected List<string> GetCreateTableNames(int userType)
        {
            List<string> tables = new List<string>();            
            if (userType == 1)
            {
                tables.AddRange(CommenTableName.allTable);
                tables.AddRange(TablesFxbLastyear);
            }
            else
            {
                tables.AddRange(CommenTableName.J1);
                tables.AddRange(CommenTableName.J2);
                tables.AddRange(CommenTableName.otherTable);
            }
            
            return tables;
        }

        /// <summary>
        /// Moves j3, j4, j5 and otherTable data from the temp database into the working one. j5 is
        /// merged row by row, and the other tables are replaced per dwdm listed in
        /// jtable_data_state.
        /// </summary>
        public virtual void Insertj3j4j5DbFromTempDb(bool clearData, int userType, bool IsSchoolUser, string DWDM, string DQDM)
        {
            // Runs before the transaction and before sql2 executes. The IN (SELECT dwdm FROM
            // jtable_data_state) subqueries in sql2 read the table at execution time, so they no
            // longer see dwdm values nine characters long.
            Clearjtable_data_stateData();

            string getj5Sql = GetJ5Sql();
            // Temp j5 rows drive the merge below, one row per unit.
            DataTable props = DataBaseHelper.GetDataTable(CommandType.Text, getj5Sql, null);

            //获取地区类型
            DALResolver.Instance.Resolve<Region.IDALRegion>().Select(DQDM, false, "regioninfo", "");

            List<string> tables = new List<string>();
            tables.Add("j3");
            tables.Add("j4");
            tables.AddRange(CommenTableName.otherTable);

            StringBuilder sb = new StringBuilder();
            // The returned command list is not used; the whole batch text built in sb runs as one
            // statement later.
            BuildInsertDbFromTempDbSql(tables, sb);
            string sql2 = sb.ToString();

            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        //执行j5转换

                        if (props != null && props.Rows.Count > 0)
                        {
                            foreach (DataRow item in props.Rows)
                            {
                                string dwdm = item["dwdm"].ToString();
                                // j5 is unqualified here, so the check reads the connection's
                                // current database. It runs on the transaction so it sees earlier
                                // inserts in the same loop.
                                string sql3 = string.Format("select count(*) from j5 where dwdm='{0}'", EscapeSqlValue(dwdm));
                                object co;
                                using (DbCommand countCmd = trans.Connection.CreateCommand())
                                {
                                    countCmd.Transaction = trans;
                                    countCmd.CommandText = sql3;
                                    co = countCmd.ExecuteScalar();
                                }
                                int count = 0;
                                // A null or DBNull scalar counts as zero, which leads to an
                                // insert.
                                if (co != null && co != DBNull.Value)
                                {
                                    count = Convert.ToInt32(co);
                                }
                                // A unit not yet in j5 gets its whole temp row copied; an existing
                                // one has its twelve j_sl_ columns overwritten.
                                if (count == 0)//无数据，则插入
                                {
                                    string sql4 = GetInsertJ5Sql("j5", dwdm);
                                    DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql4, null);
                                }
                                else//存在数据则更新
                                {
                                    string sql5 = GetUpdateJ5Sql(item);
                                    DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql5, null);
                                }                              
                              
                            }                         
                        }
                        // The j3, j4 and otherTable replacement runs after the j5 merge in the
                        // same transaction, so a failure in either rolls back both.
                        DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql2, null);                     
                        trans.Commit();
                        Loger.Debug("临时库内容插入正式库完成");
                    }
                    catch (Exception e)
                    {
                        // The transaction is rolled back and the connection closed before the
                        // original exception is rethrown.
                        trans.Rollback();
                        trans.Dispose();
                        conn.Close();
                        Loger.Debug("临时库内容插入正式库失败");
                        Loger.Debug(e);
                        throw e;
                    }
                }
            }
        }

        private void Clearjtable_data_stateData()
        {
            string str= GetClearjtable_data_stateDataSql();
            DataBaseHelper.ExecuteNonQuery(str);
        }

        /// <summary>
        /// Deletes temp state rows whose dwdm is exactly nine characters long.
        /// </summary>
        protected virtual string GetClearjtable_data_stateDataSql()
        {
            return string.Format("DELETE FROM " + CommenTableName.TempDb + ".jtable_data_state WHERE LENGTH( dwdm) =9");
        }

        /// <summary>
        /// Builds an UPDATE of j5's twelve j_sl_ columns for one dwdm. Every value is written as a
        /// quoted string, and a DBNull cell becomes '' because DBNull.ToString() returns an empty
        /// string.
        /// </summary>
        protected virtual string GetUpdateJ5Sql(System.Data.DataRow item)
        {
            return "update j5 set " + "j_sl_zrks=" + QuoteSqlValue(item["j_sl_zrks"])
                + ",j_sl_dqsczz=" + QuoteSqlValue(item["j_sl_dqsczz"])
                + ",j_sl_ggczyssr=" + QuoteSqlValue(item["j_sl_ggczyssr"])
                + ",j_sl_ggczyssrbj=" + QuoteSqlValue(item["j_sl_ggczyssrbj"])
                + ",j_sl_czjcxsr=" + QuoteSqlValue(item["j_sl_czjcxsr"])
                + ",j_sl_czjcxsrbj=" + QuoteSqlValue(item["j_sl_czjcxsrbj"])
                + ",j_sl_ggczyszc=" + QuoteSqlValue(item["j_sl_ggczyszc"])
                + ",j_sl_ggczyszcbj=" + QuoteSqlValue(item["j_sl_ggczyszcbj"])
                + ",j_sl_sjjyzyzf=" + QuoteSqlValue(item["j_sl_sjjyzyzf"])
                + ",j_sl_bzdfgbbkgx=" + QuoteSqlValue(item["j_sl_bzdfgbbkgx"])
                + ",j_sl_sbjcljyzk=" + QuoteSqlValue(item["j_sl_sbjcljyzk"])
                + ",j_sl_sbjbzxjzk=" + QuoteSqlValue(item["j_sl_sbjbzxjzk"])
                + " where dwdm=" + QuoteSqlValue(item["dwdm"]) + ";";

        }

        /// <summary>
        /// Wraps value.ToString() in single quotes after escaping.
        /// </summary>
        private static string QuoteSqlValue(object value)
        {
            return "'" + EscapeSqlValue(value.ToString()) + "'";
        }

        /// <summary>
        /// Reads all rows of the temp j5 table.
        /// </summary>
        protected virtual string GetJ5Sql()
        {
            return string.Format("SELECT * FROM {0}.j5", CommenTableName.TempDb);
        }

        /// <summary>
        /// Replaces working rows with temp rows for the table set of userType, in one transaction.
        /// userType 1 covers J1, J2, j3j4j5 and jb; any other value covers J1 and J2; both add
        /// otherTable.
        /// </summary>
        public virtual void InsertDbFromTempDb(bool clearData, int userType, bool IsSchoolUser, string DWDM, string DQDM)
        {
            List<string> tables = new List<string>();
            if (userType == 1)
            {
                tables.AddRange(CommenTableName.J1);
                tables.AddRange(CommenTableName.J2);
                tables.AddRange(CommenTableName.j3j4j5);
                tables.AddRange(CommenTableName.jb);
            }
            else
            {
                tables.AddRange(CommenTableName.J1);
                tables.AddRange(CommenTableName.J2);
            }

            tables.AddRange(CommenTableName.otherTable);
            StringBuilder sbInsert = new StringBuilder();
            List<string> insertCommand = new List<string>();
            // Each command deletes the working rows whose dwdm is listed in temp jtable_data_state
            // and then inserts the temp rows. Last-year tables instead delete by the dqdm values
            // present in their temp copy.
            insertCommand.AddRange( BuildInsertDbFromTempDbSql(tables, sbInsert));
            if (CommenTableName.HasfxbLastyear)
            {
                insertCommand.AddRange(BuildInsertDbFromTempDbSqlByTableName(TablesFxbLastyear, sbInsert));
            }
            string sql2 = sbInsert.ToString();

            StringBuilder sbDelete = new StringBuilder();
            List<string> deleteCommand = new List<string>();
            // When clearData is set, these scoped deletes run before the inserts, removing rows
            // for the whole region or school, not only the units being reloaded.
            deleteCommand.AddRange(BuildDeleteDbFromTempDbSql(tables, sbDelete, IsSchoolUser, DWDM, DQDM));
            if (CommenTableName.HasfxbLastyear)
            {
                deleteCommand.AddRange(BuildDeleteDbFromTempDbSql(TablesFxbLastyear, sbDelete, IsSchoolUser, DWDM, DQDM));
            }
            string sqlDelete = sbDelete.ToString();

            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        if (clearData)
                        {
                            foreach (string deleteCmd in deleteCommand)
                            {
                                Loger.Debug(deleteCmd);
                                DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, deleteCmd, null);
                            }
                        }
                        // Commands run one at a time in list order, so a failure can be traced to
                        // the logged command before it.
                        foreach (string cmd in insertCommand)
                        {
                            Loger.Debug(cmd);
                            DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, cmd, null);
                        }
                        trans.Commit();
                        Loger.Debug("临时库内容插入正式库完成");
                    }
                    catch (Exception e)
                    {
                        Loger.Debug("临时库内容插入正式库失败");
                        Loger.Debug(e);
                        // If rollback or close itself fails, that second exception is logged and
                        // propagated instead of the first; otherwise the original exception is
                        // rethrown.
                        try
                        {
                            trans.Rollback();
                            trans.Dispose();
                            conn.Close();
                        }
                        catch (Exception e2)
                        {
                            Loger.Debug(e2);
                            throw;
                        }

                        throw e;
                    }
                }
            }
        }

        /// <summary>
        /// 获取所有的删除相应的表的sql
        /// </summary>
        /// <returns></returns>
        protected virtual List<String> BuildDeleteDbFromTempDbSql(List<string> tables, StringBuilder sb, bool IsSchoolUser, string DWDM, string DQDM)
        {
            // Region "00" means no filter, so every row of each table is deleted.
            string where = "";
            if (DQDM == "00")
            {
                where = "";
            }
            else
            {
                // A school user is limited to its own dwdm. Other users are limited by region
                // prefix, for example DQDM "1101" gives WHERE dqdm LIKE '1101%'.
                if (IsSchoolUser)
                {
                    where = string.Format("WHERE dwdm='{0}' ", EscapeSqlValue(DWDM));
                }
                else
                {
                    where = string.Format("WHERE dqdm LIKE '{0}%' ", EscapeSqlValue(DQDM));
                }
            }

            List<string> commands = new List<string>();
            foreach (string item in tables)
            {
                // Each command is appended to sb and also returned, so callers can run them either
                // as one batch or one by one.
                string deletecmd = string.Format("DELETE FROM {2}.{0} {1}; ", item, where, DBDataName);
                sb.Append(deletecmd);
                commands.Add(deletecmd);
            }
            return commands;
        }

        /// <summary>
        /// Appends to sb, for each table, an unqualified DELETE of region-level rows (DWDM = DQDM)
        /// under the DQDM prefix, or of all rows for "00", followed by a full copy from the temp
        /// table.
        /// </summary>
        protected virtual void BuildInsertJ3J4J5DbFromTempDbSql(List<string> tables, StringBuilder sb, string DQDM)
        {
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
                string inserts = GetInsertSql(item);
                sb.Append(inserts);
            }
        }


        /// <summary>
        /// 获取所有的插入数据库的sql
        /// </summary>
        protected virtual List<string> BuildInsertDbFromTempDbSql(List<string> tables, StringBuilder sb)
        {
            List<string> commands = new List<string>();
            foreach (string item in tables)
            {
                string sbcmd = string.Format("DELETE FROM {2}.{1} WHERE {2}.{1}.dwdm IN (SELECT dwdm FROM {0}.jtable_data_state);", CommenTableName.TempDb, item, DBDataName);
                sbcmd += GetInsertSql(item);
                sb.Append(sbcmd);

                commands.Add(sbcmd);
            }
            return commands;
        }

        /// <summary>
        /// 获取所有的插入数据库的sql
        /// 上年基础资料插入时采用根据地区插入方式
        /// </summary>
        protected virtual List<string> BuildInsertDbFromTempDbSqlByTableName(List<string> tables, StringBuilder sb)
        {
            List<string> commands = new List<string>();
            foreach (string item in tables)
            {
                string sbcmd = string.Format("DELETE FROM {2}.{1} WHERE {2}.{1}.dqdm IN (SELECT dqdm FROM {0}.{1});" +
                    "", CommenTableName.TempDb, item, DBDataName);
                sbcmd += GetInsertSql(item);
                sb.Append(sbcmd);

                commands.Add(sbcmd);
            }
            return commands;
        }

        /// <summary>
        /// True when jtable_data_state has at least one State=2 row for the school code.
        /// </summary>
        public bool SchoolHasAllData(string XXDM)
        {
            bool hasAllData1 = false;
            string sql = string.Format("SELECT COUNT(*) FROM jtable_data_state WHERE State=2 AND DWDM='{0}'", EscapeSqlValue(XXDM));
            if (DataBaseHelper.ExecuteScalar<int>(sql) > 0)
            {
                hasAllData1 = true;
            }
            return hasAllData1;
        }

        /// <summary>
        /// False as soon as the count query finds any in-scope school below State 2; true
        /// otherwise.
        /// </summary>
        public bool RegionHasAllData(string DQDM)
        {
            bool hasAllData = true;
            string sql = RegionHasAllDataSql(DQDM);
            if (DataBaseHelper.ExecuteScalar<int>(sql) > 0)
            {
                return false;
            }
            return hasAllData;
        }

        /// <summary>
        /// Walks regions that are not complete and returns false at the first one CheckDQDM does
        /// not exempt. An empty result returns true.
        /// </summary>
        public bool J3j4j5HasAllData(string DQDM)
        {
            bool hasAllData = true;
            string sql = J3j4j5HasAllDataSql(DQDM);
            using (IDataReader dr = DataBaseHelper.ExecuteReader(sql))
            {
                while (dr.Read())
                {
                    string dqdm = dr[0].ToString();
                    if (CheckDQDM(dqdm))
                    {
                        hasAllData = false;
                        break;
                    }
                }
            }
            return hasAllData;
        }

        /// <summary>
        /// Checks the last-year tables in order and stops at the first one with rows. An empty list
        /// gives false.
        /// </summary>
        public bool FxbLastyearHasData()
        {
            bool has = false;

            foreach (string table in CommenTableName.fxbLastyear)
            {
                string sql = string.Format("SELECT COUNT(*) FROM {0}",table);
                if (DataBaseHelper.ExecuteScalar<int>(sql) > 0)
                {

                    has = true;
                    break;
                }
            }

            return has;
        }

        /// <summary>
        /// Returns false for region codes exempt from the completeness check: codes starting "23A2"
        /// or "6553", codes with "90" in characters 3 and 4, nine-character codes ending in
        /// "00000", and "00". For example, "119000" and "110100000" are both exempt.
        /// </summary>
        private Boolean CheckDQDM(string dqdm)
        {
            if (dqdm.StartsWith("23A2") || dqdm.StartsWith("6553") || Is3to4is90(dqdm) || IsShibenShengben(dqdm) || dqdm == "00")
            {
                return false;
            }

            return true;
        }

        private bool IsShibenShengben(string dqdm)
        {
            if (dqdm.Length == 9 && dqdm.Substring(4) == "00000")
            {
                return true;

            }
            return false;
        }

        private bool IsSelfDefine(string dqdm)
        {
            if (dqdm.Length == 6 && IsCapital(dqdm[4]))
            {
                return true;
            }
            if (dqdm.Length == 4 && IsCapital(dqdm[2]))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only ASCII A through Z count.
        /// </summary>
        private bool IsCapital(char c)
        {
            if (c >= 'A' && c <= 'Z')
            {
                return true;
            }
            return false;
        }

        private bool Is3to4is90(string dqdm)
        {
            // The length guard keeps Substring from throwing on codes shorter than four
            // characters.
            if (dqdm.Length >= 4 && dqdm.Substring(2, 2) == "90")
            {
                return true;

            }
            return false;
        }   

        /// <summary>
        /// Counts in-use schools (SYQK=1) with ZXXLB below 2 whose state is below 2. A school with
        /// no jtable_data_state row counts as state 0 through IFNULL and so as incomplete.
        /// </summary>
        protected virtual string RegionHasAllDataSql(string DQDM)
        {
           

            string sql = null;
            //学校状态为1的
            if (DQDM == "00")
            {
                sql = string.Format("SELECT COUNT(*) FROM ( SELECT s.*,IFNULL( d.State,0) AS State FROM schoolinfo s LEFT JOIN jtable_data_state d ON s.XXDM=d.DWDM " +
                    "WHERE s.SYQK=1 AND ZXXLB<2 ) AS t WHERE t.State<2   ");//在此处去除学前
            }
            else
            {
                sql = string.Format("SELECT COUNT(*) FROM ( SELECT s.*,IFNULL( d.State,0) AS State FROM schoolinfo s " +
                "LEFT JOIN jtable_data_state d ON s.XXDM=d.DWDM WHERE s.SYQK=1 AND ZXXLB<2 ) AS t WHERE t.State<2 AND t.dqdm LIKE '{0}%'  ", EscapeSqlValue(DQDM));//在此处去除学前
            }

            return sql;
        }

        /// <summary>
        /// Lists codes of regions whose levelNum is not 3 and whose state is not 2, again treating
        /// a missing state row as 0. "00" lists every such region.
        /// </summary>
        protected virtual string J3j4j5HasAllDataSql(string DQDM)
        {
            if (DQDM == "00")
            {
                return "SELECT t.DQDM FROM ( SELECT s.*,IFNULL( d.State,0) AS State FROM regioninfo  s LEFT JOIN jtable_data_state d ON s.DQDM=d.DWDM " +
                   " WHERE s.levelNum!=3) AS t WHERE t.State!=2 ";
            }

            return string.Format("SELECT t.DQDM FROM ( SELECT s.*,IFNULL( d.State,0) AS State FROM regioninfo  s LEFT JOIN jtable_data_state d ON s.DQDM=d.DWDM " +
               " WHERE s.levelNum!=3) AS t WHERE t.State!=2 AND t.dqdm LIKE '{0}%' ", EscapeSqlValue(DQDM));//省市区的文字描述不检查
        }

        /// <summary>
        /// Backslashes are doubled as well as quotes, because MySQL string literals treat a
        /// backslash as an escape by default. For example, a\'b becomes a\\''b, so the quote cannot
        /// end the literal.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
        }
    }
}
