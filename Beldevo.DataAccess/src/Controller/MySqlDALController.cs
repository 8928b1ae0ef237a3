/*
 * Builds and runs MySQL schema statements (create, drop and existence checks for databases;
 * truncate, drop and rename for tables) through the shared SqlHelper.DataBaseHelper. Each method
 * runs one statement on its own. DatabaseExists is the only method that returns a value from the
 * server.
 */
namespace Beldevo.DataAccess.Controller
{
    /// <summary>
    /// 逻辑控制访问(MySql)
    /// </summary>
    public class MySqlDALController:IDALController
    {
        /// <summary>
        /// 是否存在这个数据库名
        /// </summary>
        /// <param name="databaseName">数据库名</param>
        /// <returns>是否存在</returns>
        public bool DatabaseExists(string databaseName)
        {
            // Backslashes are doubled and single quotes doubled before the name goes inside a
            // MySQL string literal, since MySQL treats a backslash as an escape there by default.
            // For example o'k becomes 'o''k'.
            string sqlExist =string.Format("SELECT COUNT(*) FROM `information_schema`.`SCHEMATA` WHERE `SCHEMA_NAME`='{0}'",databaseName.Replace("\\", "\\\\").Replace("'", "''"));
            int res = SqlHelper.DataBaseHelper.ExecuteScalar<int>(sqlExist);
            // The count of matching schemas is 0 or 1, so any value above 0 means the database
            // exists.
            if (res > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 创建数据库
        /// </summary>
        /// <param name="databaseName">数据库名</param>
        public void CreateDatabase(string databaseName)
        {
            // The name goes into the statement as given, without backticks, so it must already be
            // an identifier MySQL accepts. IF NOT EXISTS makes a repeated call succeed without
            // changing the existing database.
            string sqlCreateDB = string.Format("CREATE DATABASE IF NOT EXISTS {0}  DEFAULT CHARACTER SET utf8;", databaseName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlCreateDB);
        }

        /// <summary>
        /// 删除数据库
        /// </summary>
        /// <param name="databaseName">数据库名</param>
        public void DropDatabase(string databaseName)
        {
            // IF EXISTS lets a missing database pass without an error. As in CreateDatabase, the
            // name is used unquoted.
            string sqlDropDB = string.Format("DROP DATABASE IF EXISTS {0};", databaseName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlDropDB);
        }

        /// <summary>
        /// 清空表数据，保留表结构
        /// </summary>
        /// <param name="databaseName">表所在数据库</param>
        /// <param name="datatableName">表名称</param>
        public void TruncateDatatable(string databaseName, string datatableName)
        {
            // TRUNCATE removes all rows but keeps the table definition, as the summary says. Both
            // names are inserted unquoted as db.table.
            string sql = string.Format("TRUNCATE {0}.{1};", databaseName, datatableName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 删除表数据
        /// </summary>
        /// <param name="databaseName">表所在数据库</param>
        /// <param name="datatableName">表名称</param>
        public void DropDatatable(string databaseName, string datatableName)
        {
            // Unlike TruncateDatatable, this removes the table definition too, and a missing table
            // is not an error.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Format("DROP TABLE IF EXISTS {0}.{1}", databaseName, datatableName));
        }

        /// <summary>
        /// 重命名表
        /// </summary>
        /// <param name="targetDatabase">表所在数据库</param>
        /// <param name="oldName">旧名称</param>
        /// <param name="newName">新名称</param>
        public void RenameDatatable(string targetDatabase, string oldName, string newName)
        {
            //该语句仅用于Mysql
            string sqlUpdateTable = string.Format("RENAME TABLE {0}.`{1}` TO {0}.`{2}`", targetDatabase, oldName, newName);
            // Only the table names are wrapped in backticks, for example db1, a, b gives RENAME
            // TABLE db1.`a` TO db1.`b`.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlUpdateTable);
        }
    }
}
