using System.Text;
using System.Collections.Generic;
using System.Data.SQLite;
using Beldevo.Common;
using System.Data.Common;

namespace Beldevo.DataAccess.sjcs
{
    public class SqliteDALsjcs : MySqlDALsjcs
    {
        /// <summary>
        /// 创建临时数据库或者清除临时库表数据
        /// </summary>
        public override void CreateTempDatabaseOrClearData(int userType)
        {
            // The table list depends on userType; every table in it is emptied, but none is
            // created here.
            List<string> talbeNames = MySqlDALsjcs.GetCreateTableNames(userType);

            StringBuilder sbSql = new StringBuilder();

            string delSql = null;
            foreach (var item in talbeNames)
            {
                // Table names go into the statement unquoted, so they must be valid bare
                // identifiers.
                delSql = string.Format(@"DELETE FROM  {0};", item);
                sbSql.Append(delSql);
            }

            delSql = sbSql.ToString();

            // All DELETEs run as one batch with no transaction passed in.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(delSql);
        }

        #region 将临时数据库中的表数据 和 对应审计数据库的审计数据

        /// <summary>
        /// 将临时数据库中的表数据 和 对应审计数据库的审计数据
        /// </summary>
        /// <param name="clearData">执行前是否清除数据</param>
        public override void InsertDbFromTempDb(bool clearData, int userType)
        {
        }
        #endregion
        /// <summary>
        /// 返回临时数据库名称
        /// </summary>
        /// <returns></returns>
        protected override string RunSqlDbName()
        {
            // The SQLite data file holds no second (temporary) database to prefix the tables with: the
            // package's statements run on the data file's own tables, which CreateTempDatabaseOrClearData
            // has emptied.
            return string.Empty;
        }
    }
}
