/*
 * SQLite variant with no separate temp database. Clearing sends one batch of DELETEs for the
 * tables GetCreateTableNames returns for the user type. Copying from temp to main does nothing,
 * and the database name used for scripts is empty.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Beldevo.Model;
using Beldevo.Model.Commen;
using Ninject;

namespace  IxvoLia.DataAccess.sjcs
{
    public class SqliteDALsjcs : MySqlDALsjcs
    {

        /// <summary>
        /// 创建Temp 数据库或者清空数据
        /// </summary>
        public override void CreateTempDatabaseOrClearData(int userType)
        {
            List<string> createTblNames = GetCreateTableNames(userType);
            StringBuilder stringBuilder = new StringBuilder();
            string sql = null;
            foreach (string item in createTblNames)
            {
                // Table names are unqualified, so the DELETEs run against whatever database the
                // helper is connected to.
                sql = string.Format("DELETE FROM  {0};",  item);
                stringBuilder.Append(sql);
            }
            sql = stringBuilder.ToString();
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }

        public override void InsertDbFromTempDb(bool clearData, int userType, bool IsSchoolUser, string DWDM, string DQDM)
        {
            // 不需要实现
        }


        protected override string RunSqlDbName()
        {
            return "";
        }

    }
}
