/*
 * Runs SQL Server administration statements by formatting T-SQL text and handing it to the shared
 * SqlHelper.DataBaseHelper. Names appear both as identifiers placed straight into the statement
 * and as quoted literals passed through EscapeSqlLiteral first. CreateDatabase, DropDatabase and
 * DropDatatable check the system catalog first, so repeating them does nothing rather than raising
 * an error.
 */
using System;
using System.Linq;
using Beldevo.Model._2015;
using System.Data.SqlClient;

namespace Beldevo.DataAccess.Controller
{
    public class SqlServerDALController : IDALController
    {
        /// <summary>
        /// 转义SQL字符串字面量中的单引号
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            // Doubling each quote keeps the text inside one literal, e.g. a'b becomes a''b; null
            // stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 指定数据库是否存在 如果存在返回true否则返回false
        /// </summary>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        public bool DatabaseExists(string databaseName)
        {
            string sql = string.Format("SELECT COUNT(*) FROM master.dbo.sysdatabases where name='{0}'", EscapeSqlLiteral(databaseName));
            // The scalar is the COUNT of rows in master's sysdatabases with that name, read as
            // int.
            int count = SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
            if (count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 根据名字创建数据库
        /// </summary>
        /// <param name="databaseName"></param>
        public void CreateDatabase(string databaseName)
        {
            // {0} is the name used as the identifier for CREATE DATABASE, {1} the escaped copy
            // inside the quoted catalog check.
            string sql = string.Format(@"IF  NOT EXISTS (SELECT name FROM master.dbo.sysdatabases WHERE name = '{1}') CREATE DATABASE {0} ;", databaseName, EscapeSqlLiteral(databaseName));
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }


        /// <summary>
        /// 根据名字删除数据库
        /// </summary>
        /// <param name="databaseName"></param>
        public void DropDatabase(string databaseName)
        {
            // Same guard as CreateDatabase, so dropping a database that does not exist does
            // nothing.
            string sql = string.Format(@"IF EXISTS (SELECT name FROM master.dbo.sysdatabases WHERE name = '{1}') DROP DATABASE {0};", databaseName, EscapeSqlLiteral(databaseName));
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }


        /// <summary>
        /// 清空指定数据库中数据表中的数据
        /// </summary>
        /// <param name="databaseName"></param>
        /// <param name="datatableName"></param>
        public void TruncateDatatable(string databaseName, string datatableName)
        {
            // Builds a three-part name, e.g. Shop and Orders give TRUNCATE TABLE Shop.dbo.Orders;
            string sql = string.Format("TRUNCATE TABLE {0}.dbo.{1};", databaseName, datatableName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 删除指定数据库中数据表
        /// </summary>
        /// <param name="databaseName"></param>
        /// <param name="datatableName"></param>
        public void DropDatatable(string databaseName, string datatableName)
        {
            // DROP TABLE runs only when the named database's SysObjects holds a user table (type
            // 'U') with that name, so a missing table is skipped.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Format("if exists(select * from {0}.dbo.[SysObjects] where [type]='U' and name='{2}') DROP TABLE {0}.dbo.{1}", databaseName, datatableName, EscapeSqlLiteral(datatableName)));
        }




        /// <summary>
        /// 重命名数据库中数据表
        /// </summary>
        /// <param name="targetDatabase"></param>
        /// <param name="oldName"></param>
        /// <param name="newName"></param>
        public void RenameDatatable(string targetDatabase, string oldName, string newName)
        {
            // Calling sp_rename through the database's three-part name runs it in that database;
            // both table names travel as escaped quoted literals.
            string sqlStr = string.Format("EXEC {0}.dbo.sp_rename '{1}','{2}' ", targetDatabase, EscapeSqlLiteral(oldName), EscapeSqlLiteral(newName));
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlStr);
        }

    }
}
