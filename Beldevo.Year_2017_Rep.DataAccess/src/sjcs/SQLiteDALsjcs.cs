/*
 * Sqlite variant of the sjcs data access class. Clearing the temporary database deletes the rows
 * of each table listed for the user type in one batch, while copying from the temp database does
 * nothing and the run database name is empty.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using static Beldevo.Year_2017_Rep.DataAccess.SqlHelper;
namespace Beldevo.Year_2017_Rep.DataAccess.sjcs
{
    public class SqliteDALsjcs : MySqlDALsjcs
    {
		/// <summary>
		/// 创建临时库或者清除临时库的数据
		/// </summary>
		/// <param name="userType"></param>
		public override void CreateTempDatabaseOrClearData( int userType )
        {
            //删除表数据
            List<string> listcreateTableSql = GetCreateTableNames( userType );
            // All DELETE statements are joined into one semicolon-separated string and sent in a
            // single call, which keeps the tables and removes only their rows.
            StringBuilder sb = new StringBuilder();
            string sql = null;
            foreach( string createstr in listcreateTableSql )
            {
                sql = string.Format( "DELETE FROM  {0};", createstr );
                sb.Append( sql );
            }
            sql = sb.ToString();
            DataBaseHelper.ExecuteNonQuery( sql );

        }

        public override void InsertDbFromTempDb( bool clearData, int userType, bool IsSchoolUser, string DWDM, string DQDM )
        {
        }

        protected override string RunSqlDbName()
        {
            return "";
        }
    }
}
