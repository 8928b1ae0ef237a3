/*
 * Copies data between a staging database named by CommenTableName.TempDb and the MySQL database
 * named by DBDataName, building SQL text from the table-name lists in CommenTableName. The usual
 * cycle is as follows. CreateTempDatabaseOrClearData makes empty copies of the tables in the
 * staging database. RunSqlFile loads .sql files into it. InsertDbFromTempDb then replaces rows in
 * the main database for every unit listed in the staging jtable_data_state table, inside one
 * transaction. DBDataName must be set before any method that qualifies names with it. The
 * remaining methods read tables by a condition or unit code, or check completion by counting
 * jtable_data_state rows.
 */
using Beldevo.Model.Commen;
using Beldevo.Model.Enums;
using log4net;
using static Beldevo.DataAccess.SqlHelper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using Beldevo.Common;
using MySql.Data.MySqlClient;
namespace Beldevo.DataAccess.sjcs
{
    /// <summary>
    /// Several members are virtual or protected, so a subclass can change the SQL file prefix, the
    /// table creation step or the per-table copy SQL.
    /// </summary>
    public class MySqlDALsjcs : IDALsjcs
    {
        /// <summary>
        /// Used only for Debug-level output: the full copy SQL, transaction outcome and rethrown
        /// exceptions.
        /// </summary>
        protected ILog Loger = LogManager.GetLogger("MySqlDALsjcs");

       /// <summary>
       /// 临时数据库个体数据库名称
       /// </summary>
        public string DBDataName { get; set; }

        #region private method
        /// <summary>
        /// 获取表字段
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private string GetFieldes(string tableName)
        {
            string fields = "";
            // SHOW FIELDS returns one row per column with the column name in the first field, in
            // table order.
            string sql = string.Format("SHOW FIELDS FROM {1}.{0}", tableName, DBDataName);
            DataTable dt = DataBaseHelper.GetDataTable(sql);
            StringBuilder sb = new StringBuilder();
            // The first column is skipped for every table except those in otherTable. For columns
            // id, dwdm, name the result is " dwdm, name".
            int start = 1;
            if (CommenTableName.otherTable.Contains<string>(tableName))
            {
                start = 0;
            }
            for (int i = start; i < dt.Rows.Count; i++)
            {
                sb.AppendFormat(" {0},", dt.Rows[i][0]);
            }
            // Drops the trailing comma. If nothing was appended, the length would go negative and
            // StringBuilder throws ArgumentOutOfRangeException.
            sb.Length -= 1;
            fields = sb.ToString();
            return fields;
        }

        /// <summary>
        /// 获取插入语句
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        private string GetInsertSql(string tablename)
        {
            StringBuilder sb = new StringBuilder();
            // The column list is read from the DBDataName table, so the staging table must have
            // the same columns; CreateTempDatabaseOrClearData guarantees this with CREATE TABLE
            // LIKE.
            string fields = GetFieldes(tablename);
            // With TempDb "tmp", DBDataName "db" and table "t", this yields INSERT INTO db.t (
            // dwdm, name ) ( SELECT dwdm, name from tmp.t);
            sb.AppendFormat("INSERT INTO {2}.{1}  ({3} )  ( SELECT {3} from {0}.{1});",
                CommenTableName.TempDb, tablename,DBDataName,fields);
            return sb.ToString();
        }
        #endregion

        #region 公用sql
        /// <summary>
        /// 删除所有表数据
        /// </summary>
        public  void DeletAllTableData()
        {
            List<string> tables = new List<string>();
            tables.AddRange(CommenTableName.allTable);
            StringBuilder commontsql = new StringBuilder();
            string sql;
            foreach (string tableName in tables)
            {
                 // Table names are not qualified, so the deletes act on the connection's current
                 // default database. All statements go to the server in one batch.
                 sql = string.Format("DELETE FROM {0};", tableName);
                 commontsql.Append(sql);
            }
            sql = commontsql.ToString();
            DataBaseHelper.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 执行文件夹中的.sql文件
        /// </summary>
        /// <param name="filePath"></param>
        public  void RunSqlFile(string filePath)
        {
            DirectoryInfo dirInfo = new DirectoryInfo(filePath);
            FileInfo[] infos = dirInfo.GetFiles("*.sql");
            string str = "";
            foreach (var file in infos)
            {
                try
                {
                    using (StreamReader sr = new StreamReader(file.OpenRead()))
                    {
                        // Each line runs as a separate statement, so every statement in these
                        // files must fit on one line.
                        str = sr.ReadLine();
                        while (str != null)
                        {
                            // The {0} placeholder in a file becomes the database prefix from
                            // RunSqlDbName, which by default points at the staging database.
                            str = str.Replace("{0}", RunSqlDbName());
                            DataBaseHelper.ExecuteNonQuery(str);
                            str = sr.ReadLine();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The file that failed is not retried; the exception is logged and propagates,
                    // stopping the remaining files.
                    Loger.Debug(ex);
                    throw ex;
                }

            }
        }

        protected virtual string RunSqlDbName()
        {
            return CommenTableName.TempDbWithPoint;
        }

        /// <summary>
        /// 按条件获取各表数据
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="OnlyJ3J4J5"></param>
        /// <returns></returns>
        public  List<DataTable> GetDataByDQDM(string dqdm, bool OnlyJ3J4J5)
        {
            List<DataTable> dataTables = new List<DataTable>();
            List<string> types = new List<string>();
            if (OnlyJ3J4J5)
            {
                types.AddRange(CommenTableName.j3j4j5);
                types.AddRange(CommenTableName.otherTable);
            }
            else
            {
                types.AddRange(CommenTableName.allTable);
            }
            for (int i = 0; i < types.Count; i++)
            {
                // dqdm is inserted unchanged as the whole WHERE condition, so the caller supplies
                // a complete SQL expression.
                string sql = string.Format("SELECT * FROM {0} WHERE {1}", types[i], dqdm);
                DataTable dt = DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
                // Each result is named after its source table so callers can tell the tables apart
                // in the returned list.
                dt.TableName = types[i];
                dataTables.Add(dt);
            }
            return dataTables;
        }
       
        #endregion

        #region J1j2
        /// <param name="xxtype"></param>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public List<DataTable> GetSchoolData(UserTypeDetailEnum xxtype, string dwdm)
        {
            string[] xx = null;
            // Only 小学 selects the J1 tables; every other enum value selects J2. The otherTable set
            // is added in both cases.
            if (xxtype == UserTypeDetailEnum.小学)
            {
                xx = CommenTableName.J1;
            }
            else
            {
                xx = CommenTableName.J2;
            }
            List<string> tables = new List<string>();
            tables.AddRange(xx);
            tables.AddRange(CommenTableName.otherTable);           
            List<DataTable> dataTables = new List<DataTable>();
            for (int i = 0; i < tables.Count; i++)
            {
                string sql = string.Format("SELECT * FROM " + tables[i]+ " WHERE dwdm = '{0}'", EscapeSqlValue(dwdm));
                DataTable dt = DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
                dt.TableName = tables[i];
                dataTables.Add(dt);
            }
            return dataTables;
        }
        #endregion

        #region  常规方法
        /// <summary>
        /// 创建空临时数据库或清空所有数据 SQLServer直接复制表
        /// </summary>
        public virtual void CreateTempDatabaseOrClearData(int userType)
        {
            List<string> tables = GetCreateTableNames(userType);
            StringBuilder sb = new StringBuilder();
            string sql = string.Format("CREATE DATABASE IF NOT EXISTS {0};", CommenTableName.TempDb);
            sb.Append(sql);
            foreach (string tableName in tables)
            {
                // Dropping and recreating each table LIKE its DBDataName counterpart leaves it
                // empty with the same structure and indexes.
                sql = string.Format("DROP TABLE if EXISTS {0}.{1}; CREATE TABLE {0}.{1} LIKE {2}.{1} ;",
               CommenTableName.TempDb, tableName, DBDataName);
                sb.Append(sql);
            }
            sql = sb.ToString();
            DataBaseHelper.ExecuteNonQuery(sql);          
            
        }

        protected static List<string> GetCreateTableNames(int userType)
        {
            List<string> tables = new List<string>();
            // userType 1 takes allTable. Any other value takes J1, J2 and otherTable.
            if (userType == 1)
            {
                tables.AddRange(CommenTableName.allTable);
            }
            else
            {
                tables.AddRange(CommenTableName.J1);
                tables.AddRange(CommenTableName.J2);
                tables.AddRange(CommenTableName.otherTable);
            }
            return tables;
        }

        public virtual void InsertDbFromTempDb(bool clearData,int userType)
        {
            // userType 1 copies J1, J2, j3j4j5 and jb tables; other values copy only J1 and J2.
            // The otherTable set is appended in both cases.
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
        
            StringBuilder sb = new StringBuilder();

            BuildInsertDbFromTempDbSql(tables, sb);
         
            string sql = sb.ToString();
            Loger.Debug(sql);

            // The connection comes from the shared ConnectionManager and is opened only if it is
            // not already open.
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
                        // The whole batch of DELETE and INSERT statements runs under one
                        // transaction, so either every table is replaced or none is.
                        DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql, (DbParameter[])null);
                        trans.Commit();
                        Loger.Debug("临时库内容插入正式库完成");
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        trans.Dispose();
                        conn.Close();
                        Loger.Debug("临时库内容插入正式库失败");
                        Loger.Debug(ex);
                        throw ex;
                    }
                }

            }

        }
        #endregion

        protected virtual void BuildInsertDbFromTempDbSql(List<string> tables, StringBuilder sb)
        {
            string t;
            foreach (string table in tables)
            {
                // Deleting before inserting replaces each re-imported unit's rows instead of
                // duplicating them. This relies on every listed table having a dwdm column.
                sb.AppendFormat(
                    "DELETE FROM {2}.{1} WHERE {2}.{1}.dwdm IN (SELECT dwdm FROM {0}.jtable_data_state);",
                CommenTableName.TempDb, table, DBDataName);
                // Builds the INSERT…SELECT for this table; GetFieldes queries the column list once
                // per table while the SQL is being built.
                t = GetInsertSql(table);
                sb.Append(t);
            }
        
        }

        /// <summary>
        /// 指定数据是否导入完整
        /// </summary>
        /// <param name="XXDM"></param>
        /// <returns></returns>
        public  bool SchoolHasAllData(string XXDM)
        {
            bool flag = false;
            // Any State=2 row for the unit makes this true. A unit with no jtable_data_state row
            // gives a count of 0 and false.
            string sql = string.Format("SELECT COUNT(*) FROM jtable_data_state WHERE State=2 AND DWDM='{0}'",EscapeSqlValue(XXDM));
            int dqcount =  DataBaseHelper.ExecuteScalar<int>(sql);
            if (dqcount > 0)
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// 判断用这个地区下所有的J1j2jb数据是否导入完整
        /// </summary>
        /// <param name="DQDM"></param>
        /// <returns></returns>
        public  bool RegionHasAllData(string DQDM)
        {
            bool flag = true;
            string sql = null;
            // "00" means no region filter. Otherwise the code is a prefix, so "3201" matches dqdm
            // "320105".
            if (DQDM == "00")
            {
                // Only schools with SYQK=1 and ZXXLB<2 are checked. A school with no state row
                // gets State 0 through IFNULL and counts as incomplete.
                sql = string.Format(@"SELECT COUNT(*) FROM ( SELECT s.*,IFNULL( d.State,0) AS State FROM schoolinfo s LEFT JOIN jtable_data_state d ON s.XXDM=d.DWDM WHERE s.SYQK=1 AND ZXXLB<2 ) AS t WHERE t.State<2   ",DQDM);               
            }
            else
            {
                sql = string.Format(@"SELECT COUNT(*) FROM ( SELECT s.*,IFNULL( d.State,0) AS State FROM schoolinfo s LEFT JOIN jtable_data_state d ON s.XXDM=d.DWDM WHERE s.SYQK=1 AND ZXXLB<2 ) AS t WHERE t.State<2 AND t.dqdm LIKE '{0}%'  ", EscapeSqlValue(DQDM));
            }
            int dqcount = DataBaseHelper.ExecuteScalar<int>(sql);
            if (dqcount > 0)
            {
                // One school below State 2 in the region is enough to return false.
                return false;
            }
            return flag;
        }

        /// <summary>
        /// 判断J3j4j5地区表是否全部为2（已录入完成）
        /// </summary>
        /// <param name="DQDM">地区代码</param>
        /// <returns></returns>
        public bool J3j4j5HasAllData(string DQDM)
        {

            bool flag = true;
           
            string sql = null;
            if(DQDM=="00")
            {
             // Regions with levelNum 3 are excluded. Unlike RegionHasAllData, any State other than
             // 2, including values above 2, counts as incomplete.
             sql   = string.Format(@"SELECT COUNT(*) FROM ( SELECT s.*,IFNULL( d.State,0) AS State FROM regioninfo  s LEFT JOIN jtable_data_state d ON s.DQDM=d.DWDM  WHERE s.levelNum!=3) AS t WHERE t.State!=2 ");
               
            }
            else
            {
            sql = string.Format(@"SELECT COUNT(*) FROM ( SELECT s.*,IFNULL( d.State,0) AS State FROM regioninfo  s LEFT JOIN jtable_data_state d ON s.DQDM=d.DWDM  WHERE s.levelNum!=3) AS t WHERE t.State!=2 AND t.dqdm LIKE '{0}%' ",EscapeSqlValue(DQDM));
            }
           int dqcount =  DataBaseHelper.ExecuteScalar<int>(sql);
            if (dqcount>0)
            {
                return false;
            }
            return flag;
        }

        private static string EscapeSqlValue(string value)
        {
            // Backslashes are doubled and single quotes doubled, so "O'B\" becomes "O''B\\" inside
            // a quoted literal. Null returns null, which string.Format writes as an empty string.
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
        }
    }
}
