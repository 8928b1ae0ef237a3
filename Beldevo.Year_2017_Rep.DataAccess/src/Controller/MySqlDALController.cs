/*
 * Implements IDALController for MySQL: each method formats one SQL statement from its string
 * arguments and hands it to SqlHelper.DataBaseHelper, which runs it. No state is kept between
 * calls. DatabaseExists reads information_schema, and the other methods issue DDL.
 */
namespace Beldevo.Year_2017_Rep.DataAccess.Controller
{
    public class MySqlDALController: IDALController
    {
        public bool DatabaseExists(string databaseName)
        {
            // Backslashes are doubled and single quotes are doubled so the name fits inside the
            // quoted literal, e.g. a'b becomes 'a''b'.
            string strSql = string.Format(@"SELECT COUNT(*) FROM `information_schema`.`SCHEMATA` WHERE `SCHEMA_NAME`='{0}'", databaseName.Replace("\\", "\\\\").Replace("'", "''"));
            int count= SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            // The count is 0 or 1 for a schema name, so any positive value means the database
            // exists.
            if (count > 0)
                return true;
            else
                return false;
        }

        public void CreateDatabase(string databaseName)
        {
            // IF NOT EXISTS turns a repeat call into a no-op, and utf8 becomes the default
            // character set for tables later created in it.
            string strSql = string.Format(@"CREATE DATABASE IF NOT EXISTS {0}  DEFAULT CHARACTER SET utf8;", databaseName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
        }

        public void DropDatabase(string databaseName)
        {
            // IF EXISTS keeps a missing database from raising an error.
            string strSql = string.Format(@"DROP DATABASE IF EXISTS {0};",databaseName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
        }

        public void TruncateDatatable(string databaseName, string datatableName)
        {
            string strSql =  string.Format(@"TRUNCATE TABLE {0}.{1};",databaseName,datatableName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
        }

        public void DropDatatable(string databaseName, string datatableName)
        {
            SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Format("DROP TABLE IF EXISTS {0}.{1}",databaseName,datatableName));
        }

        public void RenameDatatable(string targetDatabase, string oldName, string newName)
        {
            // Both names are qualified with the same database, so the table can only be renamed
            // within it.
            string strSql = string.Format(@"RENAME TABLE {0}.`{1}` TO {0}.`{2}`", targetDatabase, oldName, newName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
        }
    }
}
