/*
 * Reads and writes analysis-report rows, each a region code (DQDM) plus a stored file with its
 * name, format, size and input time, in a MySQL report table. Queries put caller strings into the
 * SQL text after EscapeSql, while Add binds MySqlParameter values instead. Each row read becomes a
 * ModelfxbgInfo built from the open reader. Exists, Add and Delete address the table through
 * GetFullTableName, so DBDataName must be set before them. Select, GetFileConent, SelectDQDM and
 * GetModel query the unqualified report table of whatever database the connection uses.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using MySql.Data.MySqlClient;
using Beldevo.Year_2017_Rep.Model._2015;
using System.Data.SqlClient;
using static Beldevo.Year_2017_Rep.DataAccess.SqlHelper;
namespace Beldevo.Year_2017_Rep.DataAccess.Fxbg
{
    public class MysqlDalFxbg : IDalFxbg
    {

        /// <summary>
        /// 数据库名称，如data_2010
        /// </summary>
        public string DBDataName { get; set; }

        /// <summary>
        /// 全表名
        /// </summary>
        /// <returns></returns>
        protected virtual string GetFullTableName()
        {
            // With DBDataName "data_2010" this yields "data_2010.report". A null DBDataName
            // formats as an empty string, giving ".report". Being virtual, a derived class can
            // point Exists, Add and Delete at another table.
            return string.Format("{0}.report", DBDataName);
        }

        private static string EscapeSql(string value)
        {
            // MySqlHelper.EscapeString backslash-escapes quote and backslash characters so the
            // value can sit inside a single-quoted literal. A null input stays null, which
            // string.Format then writes as nothing.
            return value == null ? null : MySqlHelper.EscapeString(value);
        }

        #region 生成信息

        /// <summary>
        /// 查询指定地区的分析报告，非省级时包含省市级分析报告，市级时包含省市级和省级分析报告
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="levelNum"></param>
        /// <returns></returns>
        public ObservableCollection<ModelfxbgInfo> Select(string dqdm, int? levelNum)
        {
            StringBuilder str = new StringBuilder();
            ObservableCollection<ModelfxbgInfo> collection = new ObservableCollection<ModelfxbgInfo>();

            // The join lets the filters below test the region's levelNum, so a report whose DQDM
            // has no regioninfo row is never returned.
            str.Append("SELECT a.* FROM report a JOIN regioninfo r ON a.DQDM=r.DQDM");
            // Without levelNum, the scope depends on dqdm. "00" keeps regions with levelNum<=0. A
            // two-character code keeps matching prefixes at levelNum<=1 plus the code padded with
            // seven zeros. Longer codes keep matching prefixes at levelNum<=2. dqdm must not be
            // null on this path, because its Length is read.
            if (!levelNum.HasValue)
            {
                if (dqdm == "00")
                {
                    str.AppendFormat(" WHERE r.levelNum<=0");
                }
                else if (dqdm.Length == 2)
                {
                    // For dqdm "06" this gives DQDM LIKE '06%' and (levelNum<=1 or DQDM LIKE
                    // '060000000').
                    str.AppendFormat(@" WHERE a.DQDM LIKE '{0}%' AND (r.levelNum<=1 OR r.DQDM LIKE '{0}0000000')", EscapeSql(dqdm));
                }
                else
                {
                    str.AppendFormat(" WHERE a.DQDM LIKE '{0}%' AND r.levelNum<=2", EscapeSql(dqdm));
                }
            }
            else if (levelNum == 0 && levelNum != null)
            {
                //只先地级市
                if (dqdm == "00")
                {
                    str.AppendFormat(" WHERE r.levelNum<=0");
                }
                else
                {
                    // As in the unset case, but capped at levelNum<=0. For "06", the only other
                    // rows kept are those whose code is "060000000".
                    str.AppendFormat(@" WHERE a.DQDM LIKE '{0}%' AND (r.levelNum<=0 OR r.DQDM LIKE '{0}0000000')", EscapeSql(dqdm));
                }
            }
            else if (levelNum == 1 && levelNum != null)
            {
                //只选县级市
                if (dqdm == "00")
                {
                    // dqdm is the literal "00" here, so the pattern is '0000000' and no prefix
                    // filter is applied.
                    str.AppendFormat(@" WHERE (r.levelNum<=1 OR r.DQDM LIKE '{0}00000')", dqdm);
                }
                else
                {
                    // The padding here is five zeros. For example, "0670" adds DQDM LIKE
                    // '067000000' to the levelNum<=1 rows under the '0670%' prefix.
                    str.AppendFormat(@" WHERE a.DQDM LIKE '{0}%' AND (r.levelNum<=1 OR r.DQDM LIKE '{0}00000')", EscapeSql(dqdm));
                }
            }
            else if (levelNum == 2 && levelNum != null)
            {
                //县级市以及地级市，不包含省级
                if (dqdm == "00")
                {
                    str.AppendFormat(" WHERE r.levelNum<=2");
                }
                else
                {
                    str.AppendFormat(" WHERE a.DQDM LIKE '{0}%' AND r.levelNum<=2", EscapeSql(dqdm));
                }
            }

            // A levelNum outside 0–2 appends no WHERE clause, so every joined report row is read.
            var reader = DataBaseHelper.ExecuteReader(str.ToString());
            // The reader is disposed in finally, so it is released even when a ModelfxbgInfo
            // constructor throws midway through the loop.
            try
            {
                while (reader.Read())
                {
                    collection.Add(new ModelfxbgInfo(reader));
                }
            }
            finally
            {
                if (reader != null)
                    reader.Dispose();
            }
            return collection;


        }

        /// <summary>
        /// 通过文件名检索对应的文件byte[]数据
        /// </summary>
        /// <param name="fileName">文件名【唯一】</param>
        /// <returns></returns>
        public ModelfxbgInfo GetFileConent(string fileName)
        {
            ModelfxbgInfo model = null;

            // Only the first row is read. If several rows share the file name, which one is
            // returned depends on the database's row order.
            string sql = string.Format("SELECT * FROM  report WHERE filename='{0}'", EscapeSql(fileName));
            using (var reader = DataBaseHelper.ExecuteReader(sql))
            {
                if (reader.Read())
                {
                    model = new ModelfxbgInfo(reader);
                }
            }
            // Null means no row has that file name.
            return model;
        }

        /// <summary>
        /// 查询报告文件名对应的地区代码【适用导入院设置用】
        /// </summary>
        /// <param name="dqdm">地区代码：省级可不填，否则顶级地区查询范围是本身，其他地区查询范围含4部分,如：06701(1)、067010000(1)、067010001(1)、067011014(0)</param>
        /// <returns></returns>
        public ObservableCollection<ModelfxbgInfo> SelectDQDM(string dqdm)
        {
            ObservableCollection<ModelfxbgInfo> collection = new
                 ObservableCollection<ModelfxbgInfo>();

            // Only the DQDM column is fetched, so each ModelfxbgInfo here is built from a
            // one-column reader.
            string sql = "SELECT DQDM FROM report";
            //省市县区地级查询，都是dqdm模糊查询
            if (!string.IsNullOrEmpty(dqdm))
            {
                // A null or empty dqdm leaves the query unfiltered and returns every report's
                // code. Otherwise it is a prefix match, e.g. "067" matches '067%'.
                sql += string.Format("  WHERE DQDM LIKE '{0}%'", EscapeSql(dqdm));
            }
            using (var reader = DataBaseHelper.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    collection.Add(new ModelfxbgInfo(reader));
                }
            }
            return collection;
        }
        #endregion

        #region 公共方法
        public bool Exists(string DQDM)
        {
            StringBuilder strSql = new StringBuilder();
            // count(1) over exact DQDM matches in the database-qualified table. Any count above
            // zero means true.
            strSql.AppendFormat("select count(1) from {0}", GetFullTableName());
            strSql.Append(" where DQDM='" + EscapeSql(DQDM) + "' ");
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql.ToString()) > 0;
        }

        public bool Add(ModelfxbgInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("insert into {0}(", GetFullTableName());
            strSql.Append("DQDM,FileName,FileFormat,FileContent,FileSize,InputTime)");
            strSql.Append(" values (");
            strSql.Append("@DQDM,@FileName,@FileFormat,@FileContent,@FileSize,@InputTime)");
            // The sizes bound the values sent: DQDM up to 9 characters, FileName up to 100 and
            // FileFormat up to 10. FileContent is sent as LongBlob.
            MySqlParameter[] parameters = { 
					new MySqlParameter("@DQDM", MySqlDbType.VarChar,9),
					new MySqlParameter("@FileName", MySqlDbType.VarChar,100),
					new MySqlParameter("@FileFormat", MySqlDbType.VarChar,10),
					new MySqlParameter("@FileContent", MySqlDbType.LongBlob),
					new MySqlParameter("@FileSize",MySqlDbType.Int32,11),
					new MySqlParameter("@InputTime",MySqlDbType.DateTime)};

            // Values are set by array index, so this order must stay aligned with the parameter
            // array above.
            parameters[0].Value = model.DQDM;
            parameters[1].Value = model.FileName;
            parameters[2].Value = model.FileFormat;
            parameters[3].Value = model.FileContent;
            parameters[4].Value = model.FileSize;
            parameters[5].Value = model.InputTime;
            // Returns true when the insert reports at least one affected row.
            int rows = DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);

            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool Delete(string DQDM)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("delete from {0}", GetFullTableName());
            strSql.Append(" where DQDM='" + EscapeSql(DQDM) + "' ");
            // Deletes every row with that exact DQDM, not just one. Returns true when any row was
            // removed.
            int rows = DataBaseHelper.ExecuteNonQuery(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public ModelfxbgInfo GetModel(string DQDM)
        {
            ModelfxbgInfo model = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  ");
            strSql.Append(" DQDM,FileName,FileFormat,FileContent,FileSize,InputTime ");
            // This uses the unqualified report table, unlike Exists, Add and Delete.
            strSql.Append(" from report ");
            strSql.Append(" where DQDM='" + EscapeSql(DQDM) + "' ");

            using (var reader = DataBaseHelper.ExecuteReader(strSql.ToString()))
            {
                // Each row overwrites model, so with several rows for one DQDM the last one read
                // is returned. Null means no match.
                while (reader.Read())
                {
                    model = new ModelfxbgInfo(reader);
                }
            }

            return model;
        }

        #endregion
    }
}
