/*
 * Builds SQL Server batches that recreate a temporary database holding empty copies of the main
 * database's tables, and that move rows from it back into the main database.
 * CreateTempDatabaseOrClearData drops and recreates TempDb, then copies each table's structure
 * from base.DBDataName. BuildInsertDbFromTempDbSql appends, for each table, a DELETE of the main
 * rows whose dwdm is listed in the temp jtable_data_state, followed by the INSERT built by
 * GetInsertSql. GetInsertSql gets its column list from GetFieldes, which reads syscolumns.
 * RunSqlDbName supplies the "TempDb.dbo." prefix used for the temporary tables.
 */
using Beldevo.Model.Commen;
using static Beldevo.DataAccess.SqlHelper;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
namespace Beldevo.DataAccess.sjcs
{
    public class SqlServerDALsjcs : MySqlDALsjcs
    {
        /// <summary>
        /// 创建空临时数据库或清空所有数据
        /// SQLServer直接复制表
        /// </summary>
        public override void CreateTempDatabaseOrClearData(int userType)
        {
            List<string> tables = GetCreateTableNames(userType);
            StringBuilder sb = new StringBuilder();
            // The drop, the create and every table copy are appended to one batch, which runs in a
            // single ExecuteNonQuery call.
            string sql = string.Format("IF EXISTS (SELECT name FROM master.dbo.sysdatabases WHERE name = '{0}') DROP DATABASE {0}; create DATABASE {0};", CommenTableName.TempDb);
            sb.Append(sql);
            foreach (string tableName in tables)
            {
                // The WHERE 1=0 filter matches no rows, so SELECT INTO copies the columns and
                // their types but no data.
                sql = string.Format("select * into {0}.dbo.{1} from {2}.dbo.{1} WHERE 1=0 ;",
               CommenTableName.TempDb, tableName, base.DBDataName);
                sb.Append(sql);
            }
            sql = sb.ToString();
            DataBaseHelper.ExecuteNonQuery(sql);
        }

        protected override string RunSqlDbName()
        {
            return string.Format("{0}.dbo.",CommenTableName.TempDb);
        }

        /// <summary>
        /// 构造从临时数据库向正式数据库插入数据的语句
        /// </summary>
        /// <param name="tables"></param>
        /// <param name="sb"></param>
        protected override void BuildInsertDbFromTempDbSql(List<string> tables, StringBuilder sb)
        {
            string t;
            foreach (string table in tables)
            {
                // Main rows for the units in the temp batch are deleted first, so the following
                // INSERT replaces them instead of adding duplicates. Each listed table needs a
                // dwdm column.
                sb.AppendFormat(
                    "DELETE FROM {2}.dbo.{1} WHERE {2}.dbo.{1}.dwdm IN (SELECT dwdm FROM {0}.dbo.jtable_data_state);",
                CommenTableName.TempDb, table, base.DBDataName);
                t = GetInsertSql(table);
                sb.Append(t);
            }
        }

        #region private method
        /// <summary>
        /// 获取表字段
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private string GetFieldes(string tableName)
        {
            string fields = "";
            // max(id) picks a single user table when more than one object has this name.
            string sql = string.Format("select name from syscolumns where id=(select max(id) from sysobjects where xtype='u' and name='{0}')", tableName);
            DataTable dt = DataBaseHelper.GetDataTable(sql);
            StringBuilder sb = new StringBuilder();
            int start = 1;
            // The first row returned is left out of the list unless the table is in otherTable.
            if (CommenTableName.otherTable.Contains<string>(tableName))
            {
                start = 0;
            }
            for (int i = start; i < dt.Rows.Count; i++)
            {
                sb.AppendFormat(" {0},", dt.Rows[i][0]);
            }
            // Drops the trailing comma, so " a, b," becomes " a, b".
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
            string fields = GetFieldes(tablename);
            // The same field list is used on both sides, so columns are matched by name, not
            // position.
            sb.AppendFormat("INSERT INTO {2}.dbo.{1}  ({3} )  ( SELECT {3} from {0}.dbo.{1});",
                CommenTableName.TempDb, tablename, base.DBDataName, fields);
            return sb.ToString();
        }
        #endregion
    }
}
