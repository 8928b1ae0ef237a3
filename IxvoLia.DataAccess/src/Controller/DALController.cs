/*
 * Database and table housekeeping for the import and summary jobs, one class per server. Each
 * method builds SQL text and sends it through the shared SqlHelper.DataBaseHelper, so the
 * statements reach whatever server that helper is connected to. The database and table names are
 * put into the SQL text with string.Format. The exceptions are the existence checks and the SQL
 * Server rename, which pass names as parameters. Every create and drop is written to do nothing
 * when the object already exists or is missing, so a repeated call does not fail.
 */
namespace IxvoLia.DataAccess.Controller
{
    /// <summary>
    /// 逻辑控制访问: databases and tables made, emptied and dropped by the import and summary jobs.
    /// </summary>
    public interface IDALController
    {
        bool DatabaseExists(string databaseName);
        void CreateDatabase(string databaseName);
        void TruncateDatatable(string databaseName, string datatableName);
        void DropDatatable(string databaseName, string datatableName);
        void RenameDatatable(string targetDatabase, string oldName, string newName);
    }

    /// <summary>
    /// 逻辑控制访问(MySql)
    /// </summary>
    public class MySqlDALController : IDALController
    {
        public bool DatabaseExists(string databaseName)
        {
            // The name goes as parameter @name; any count above zero means a schema of that name
            // exists.
            return System.Convert.ToInt32(SqlHelper.DataBaseHelper.ExecuteScalar(System.Data.CommandType.Text, "SELECT COUNT(*) FROM `information_schema`.`SCHEMATA` WHERE `SCHEMA_NAME`=@name", SqlHelper.DataBaseHelper.CreateParameter("@name", databaseName))) > 0;
        }

        public void CreateDatabase(string databaseName)
        {
            // IF NOT EXISTS makes a repeat call do nothing, and a new database gets utf8 as its
            // default character set.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Format("CREATE DATABASE IF NOT EXISTS {0}  DEFAULT CHARACTER SET utf8;", databaseName));
        }

        public void TruncateDatatable(string databaseName, string datatableName)
        {
            // TRUNCATE empties the table but keeps its columns. The name is written as
            // database.table without quotes.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Format("TRUNCATE {0}.{1};", databaseName, datatableName));
        }

        public void DropDatatable(string databaseName, string datatableName)
        {
            SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Format("DROP TABLE IF EXISTS {0}.{1}", databaseName, datatableName));
        }

        public void RenameDatatable(string targetDatabase, string oldName, string newName)
        {
            // Backquotes around the table names let them hold characters a bare name could not.
            // The database name stays bare, and both names refer to tables in targetDatabase.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Format("RENAME TABLE {0}.`{1}` TO {0}.`{2}`", targetDatabase, oldName, newName));
        }
    }

    /// <summary>
    /// 逻辑控制访问(SqlServer)
    /// </summary>
    public class SqlServerDALController : IDALController
    {
        public bool DatabaseExists(string databaseName)
        {
            // master.dbo.sysdatabases holds one row per database on the server, so the count is 0
            // or 1.
            return System.Convert.ToInt32(SqlHelper.DataBaseHelper.ExecuteScalar(System.Data.CommandType.Text, "SELECT COUNT(*) FROM master.dbo.sysdatabases WHERE name=@name", SqlHelper.DataBaseHelper.CreateParameter("@name", databaseName))) > 0;
        }

        public void CreateDatabase(string databaseName)
        {
            // DB_ID returns NULL for an unknown name, so an existing database is left alone; the
            // brackets let the name hold spaces.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Format("IF DB_ID('{0}') IS NULL CREATE DATABASE [{0}];", databaseName));
        }

        public void TruncateDatatable(string databaseName, string datatableName)
        {
            // The table is addressed as database.dbo.table, so it must live in the dbo schema.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Format("TRUNCATE TABLE {0}.dbo.{1};", databaseName, datatableName));
        }

        public void DropDatatable(string databaseName, string datatableName)
        {
            // OBJECT_ID with type 'U' matches only user tables, so an object of that name of
            // another kind is not dropped.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Format("IF OBJECT_ID('{0}.dbo.{1}', 'U') IS NOT NULL DROP TABLE {0}.dbo.{1};", databaseName, datatableName));
        }

        public void RenameDatatable(string targetDatabase, string oldName, string newName)
        {
            // sp_rename runs in targetDatabase through its three-part name. The old and new names
            // go as parameters, so only the database name is written into the text.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(System.Data.CommandType.Text, string.Format("EXEC {0}.dbo.sp_rename @old, @new", targetDatabase),
                SqlHelper.DataBaseHelper.CreateParameter("@old", oldName), SqlHelper.DataBaseHelper.CreateParameter("@new", newName));
        }
    }
}
