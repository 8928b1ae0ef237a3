namespace IxvoLia.DataAccess.Controller
{
    /// <summary>
    /// 逻辑控制访问: databases and tables made, emptied and dropped by the import and summary jobs.
    /// </summary>
    public interface IDALController
    {
        void CreateDatabase(string databaseName);
        void TruncateDatatable(string databaseName, string datatableName);
    }

    /// <summary>
    /// 逻辑控制访问(MySql)
    /// </summary>
    public class MySqlDALController : IDALController
    {
        public void CreateDatabase(string databaseName)
        {
            SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Format("CREATE DATABASE IF NOT EXISTS {0}  DEFAULT CHARACTER SET utf8;", databaseName));
        }

        public void TruncateDatatable(string databaseName, string datatableName)
        {
            SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Format("TRUNCATE {0}.{1};", databaseName, datatableName));
        }
    }

    /// <summary>
    /// 逻辑控制访问(SqlServer)
    /// </summary>
    public class SqlServerDALController : IDALController
    {
        public void CreateDatabase(string databaseName)
        {
            SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Format("IF DB_ID('{0}') IS NULL CREATE DATABASE [{0}];", databaseName));
        }

        public void TruncateDatatable(string databaseName, string datatableName)
        {
            SqlHelper.DataBaseHelper.ExecuteNonQuery(string.Format("TRUNCATE TABLE {0}.dbo.{1};", databaseName, datatableName));
        }
    }
}
