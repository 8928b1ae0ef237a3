/*
 * Inserts one report file record into the SQL Server report table and takes the rest of its data
 * access from the MySQL class it derives from. GetFullTableName qualifies the table name with
 * DBDataName and the dbo schema. Add builds a parameterised INSERT against that name and runs it
 * through SqlHelper.
 */
using System;
using System.Text;
using Beldevo.Year_2017_Rep.Model._2015;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace Beldevo.Year_2017_Rep.DataAccess.Fxbg
{
    public class SqlServerDalFxbg : MysqlDalFxbg, IDalFxbg
    {
        protected override string GetFullTableName()
        {
            // For example, a DBDataName of Rep gives Rep.dbo.report.
            return string.Format("{0}.dbo.report", DBDataName);
        }
        public bool Add(ModelfxbgInfo model)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("insert into {0}(", GetFullTableName());
            strSql.Append("DQDM,FileName,FileFormat,FileContent,FileSize,InputTime)");
            strSql.Append(" values (");
            strSql.Append("@DQDM,@FileName,@FileFormat,@FileContent,@FileSize,@InputTime)");
            // NVarChar lengths set the size of each parameter sent, and FileContent goes as an
            // Image value, i.e. raw binary.
            SqlParameter[] parameters = {
			new SqlParameter("@DQDM", SqlDbType.NVarChar,9),
			new SqlParameter("@FileName", SqlDbType.NVarChar,100),
			new SqlParameter("@FileFormat", SqlDbType.NVarChar,10),
			new SqlParameter("@FileContent", SqlDbType.Image),
			new SqlParameter("@FileSize", SqlDbType.Int,4),
			new SqlParameter("@InputTime", SqlDbType.DateTime)};
            parameters[0].Value = model.DQDM;
            parameters[1].Value = model.FileName;
            parameters[2].Value = model.FileFormat;
            parameters[3].Value = model.FileContent;
            parameters[4].Value = model.FileSize;
            parameters[5].Value = model.InputTime;
            int rows = SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
            // Returns true only when at least one row was inserted.
            return rows > 0;
        }

    }
}
