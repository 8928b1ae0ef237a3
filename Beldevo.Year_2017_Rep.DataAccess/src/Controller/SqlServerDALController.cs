/*
 * SQL Server counterpart of the MySQL controller: the same database and table operations, each
 * built as T-SQL text and run through SqlHelper.DataBaseHelper. Create and drop first check
 * master.dbo.sysdatabases or the target database's SysObjects. When the object is already present
 * or absent, they therefore do nothing. Table statements use database.dbo.table names, so they act
 * on the dbo schema.
 */
using IxvoLia.Model;
using System.Data.Common;

namespace Beldevo.Year_2017_Rep.DataAccess.Controller
{
    public class SqlServerDALController:IDALController
    {

        #region 数据库操作
        public bool DatabaseExists(string databaseName)
        {
            // Counts catalogue rows with this name; zero gives false.
            string strSql = string.Format(@"SELECT COUNT(*) FROM master.dbo.sysdatabases where name='{0}'",databaseName);
            int count= SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            if (count > 0)
                return true;
            else
                return false;
        }

        public void CreateDatabase(string databaseName)
        {
            // The existence check and the CREATE run as one batch, so a second call leaves the
            // existing database alone.
            string strSql= string.Format(@"IF  NOT EXISTS (SELECT name FROM master.dbo.sysdatabases WHERE name = '{0}') CREATE DATABASE {0} ;", databaseName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery( strSql);
        }

        public void DropDatabase(string databaseName)
        {
            string strSql= string.Format(@"IF EXISTS (SELECT name FROM master.dbo.sysdatabases WHERE name = '{0}') DROP DATABASE {0};",databaseName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
        }

        public void TruncateDatatable(string databaseName, string datatableName)
        {
            string strSql = string.Format(@"TRUNCATE TABLE {0}.dbo.{1};",databaseName,  datatableName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
        }

        public void DropDatatable(string databaseName, string datatableName)
        {
            // type='U' restricts the check to user tables, so a view or other object with the same
            // name does not trigger the DROP.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Format("if exists(select * from {0}.dbo.[SysObjects] where [type]='U' and name='{1}') DROP TABLE {0}.dbo.{1}", databaseName, datatableName));
        }

        public void RenameDatatable(string targetDatabase, string oldName, string newName)
        {
            // sp_rename is called through the target database so the old name resolves there, and
            // the new name is passed as a bare table name.
            string strSql = string.Format(@"EXEC {0}.dbo.sp_rename '{1}','{2}' ", targetDatabase, oldName, newName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
        }
        #endregion
    }

}
