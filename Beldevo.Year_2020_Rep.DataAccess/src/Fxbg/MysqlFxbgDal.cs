/*
 * Reads and writes analysis-report file rows keyed by region code (DQDM). Each method builds SQL
 * text, runs it through SqlHelper.DataBaseHelper and turns each reader row into a ModelfxbgInfo.
 * Strings spliced into literals pass through Escape first, while Add sends typed parameters
 * instead. Exists, Add and Delete name the table through GetFullTableName, so a subclass can
 * change how it is qualified. The read methods name report without a database, so they use the
 * connection's current database.
 */
using System;
using System.Text;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model._2015;
using System.Data;
using System.Data.Common;
using System.Collections.ObjectModel;
using IxvoLia.Configuration;
using MySql.Data.MySqlClient;
using IxvoLia.DataAccess;


namespace Beldevo.Year_2020_Rep.DataAccess.Fxbg
{
    public class MysqlFxbgDal : IFxbgDal
    {
        /// <summary>
        /// Prefix used by GetFullTableName. Set it before Exists, Add or Delete run, since a null
        /// value formats as empty and gives .report.
        /// </summary>
        public string DBDataName { get; set; }
        protected virtual string GetFullTableName()
        {
            return string.Format("{0}.report", DBDataName);
        }
        /// <summary>
        /// Doubles single quotes. Except on SqlServerDalFxbg it also doubles backslashes, because
        /// MySQL treats a backslash in a literal as an escape by default and SQL Server does not.
        /// Example: O'a\b becomes O''a\\b here and O''a\b on SQL Server. Null stays null.
        /// </summary>
        private string Escape(string value)
        {
            if (value == null) return null;
            string escaped = value.Replace("'", "''");
            return this is SqlServerDalFxbg ? escaped : escaped.Replace("\\", "\\\\");
        }
        #region 分析报告
        /// <summary>
        /// Filters reports by region prefix and depth. With no levelNum the depth follows the code:
        /// 00 keeps level 0, a two-character code keeps levels up to 1 plus the region whose code
        /// is that prefix padded to nine characters, and longer codes keep levels up to 2. levelNum
        /// 0, 1 or 2 sets the cutoff; any other value adds no WHERE and returns every joined row.
        /// </summary>
        public ObservableCollection<ModelfxbgInfo> Select(string dqdm, int? levelNum)
        {
            StringBuilder strSql = new StringBuilder();
            ObservableCollection<ModelfxbgInfo> collection = new ObservableCollection<ModelfxbgInfo>();

            dqdm = Escape(dqdm);
            strSql.Append("SELECT a.* FROM report a JOIN regioninfo r ON a.DQDM=r.DQDM");
            if (!levelNum.HasValue)
            {

                // dqdm must not be null here, because the next test reads its Length.
                if (dqdm == "00")
                {
                    strSql.AppendFormat(" WHERE r.levelNum<=0");
                }
                else if (dqdm.Length == 2)//省级
                {
                    // Example: dqdm 11 yields a.DQDM LIKE '11%' AND (r.levelNum<=1 OR r.DQDM LIKE
                    // '110000000').
                    strSql.AppendFormat(" WHERE a.DQDM LIKE '{0}%' AND (r.levelNum<=1 OR r.DQDM LIKE '{0}0000000')", dqdm);
                }
                else
                {
                    strSql.AppendFormat(" WHERE a.DQDM LIKE '{0}%' AND r.levelNum<=2", dqdm);
                }
            }
            else
            {
                if (levelNum == 0)
                {
                    if (dqdm == "00")
                    {
                        strSql.AppendFormat(" WHERE r.levelNum<=0");
                    }
                    else
                    {
                        strSql.AppendFormat(" WHERE a.DQDM LIKE '{0}%' AND (r.levelNum<=0 OR r.DQDM LIKE '{0}0000000')", dqdm);
                    }
                }
                else if (levelNum == 1)
                {
                    if (dqdm == "00")
                    {
                        strSql.AppendFormat(" WHERE (r.levelNum<=1 OR r.DQDM LIKE '{0}00000')", dqdm);
                    }
                    else
                    {
                        // Example: dqdm 1101 is padded with five zeros to 110100000.
                        strSql.AppendFormat(" WHERE a.DQDM LIKE '{0}%' AND (r.levelNum<=1 OR r.DQDM LIKE '{0}00000')", dqdm);
                    }
                }
                else if (levelNum == 2)
                {
                    if (dqdm == "00")
                    {
                        strSql.AppendFormat(" WHERE r.levelNum<=2");
                    }
                    else
                    {
                        strSql.AppendFormat(" WHERE a.DQDM LIKE '{0}%' AND r.levelNum<=2", dqdm);
                    }
                }
            }
            // All rows are copied before the reader is disposed. No match gives an empty
            // collection, not null.
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(strSql.ToString()))
            {
                while (dr.Read())
                {
                    collection.Add(new ModelfxbgInfo(dr));
                }
            }
            return collection;
        }


        /// <summary>
        /// Matches the file name exactly and builds a model from the first row only; returns null
        /// when nothing matches.
        /// </summary>
        public ModelfxbgInfo GetFileConent(string fileName)
        {
            ModelfxbgInfo model = null;
            string strSql = string.Format("SELECT * FROM  report WHERE filename='{0}'", Escape(fileName));
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(strSql))
            {
                if (dr.Read())
                {
                    model = new ModelfxbgInfo(dr);
                }
            }
            return model;
        }
        #endregion

        #region 获取地区代码范围内的所有文件
        /// <summary>
        /// A null or empty dqdm lists every report; otherwise it lists codes starting with dqdm.
        /// Only DQDM is selected, so each model is built from a one-column row.
        /// </summary>
        public ObservableCollection<ModelfxbgInfo> SelectDQDM(string dqdm)
        {
            ObservableCollection<ModelfxbgInfo> collection = new ObservableCollection<ModelfxbgInfo>();
            string strSql = "SELECT DQDM FROM report";
            if (!string.IsNullOrEmpty(dqdm))
            {
                strSql += string.Format("  WHERE DQDM LIKE '{0}%'", Escape(dqdm));
            }
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(strSql))
            {
                while (dr.Read())
                {
                    collection.Add(new ModelfxbgInfo(dr));
                }
            }
            return collection;
        }
        #endregion
        #region Exists

        /// <summary>
        /// True when the qualified table holds at least one row with exactly this code.
        /// </summary>
        public bool Exists(string DQDM)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("select count(1) from {0}",GetFullTableName());
            strSql.Append(" where DQDM='" + Escape(DQDM) + "' ");
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql.ToString()) > 0;
        }
        #endregion
        #region Add

        /// <summary>
        /// Values travel as typed parameters rather than spliced text. Declared sizes are 9 for
        /// DQDM, 100 for FileName and 10 for FileFormat, and the content goes as a long blob.
        /// Returns true when a row was inserted.
        /// </summary>
        public bool Add(ModelfxbgInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("insert into {0}(", GetFullTableName());
            strSql.Append("DQDM,FileName,FileFormat,FileContent,FileSize,InputTime)");
            strSql.Append(" values (");
            strSql.Append("@DQDM,@FileName,@FileFormat,@FileContent,@FileSize,@InputTime)");
            MySqlParameter[] parameters = {
			new MySqlParameter("@DQDM", MySqlDbType.VarChar,9),
			new MySqlParameter("@FileName", MySqlDbType.VarChar,100),
			new MySqlParameter("@FileFormat", MySqlDbType.VarChar,10),
			new MySqlParameter("@FileContent",MySqlDbType.LongBlob),
			new MySqlParameter("@FileSize", MySqlDbType.Int32,11),
			new MySqlParameter("@InputTime", MySqlDbType.DateTime)};
            parameters[0].Value = model.DQDM;
            parameters[1].Value = model.FileName;
            parameters[2].Value = model.FileFormat;
            parameters[3].Value = model.FileContent;
            parameters[4].Value = model.FileSize;
            parameters[5].Value = model.InputTime;
            int rows = SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
            return rows > 0;
        }
        #endregion

        #region Delete

        /// <summary>
        /// Deletes every row with this code, not just one; returns false when none matched.
        /// </summary>
        public bool Delete(string DQDM)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("delete from {0}", GetFullTableName());
            strSql.Append(" where DQDM='" + Escape(DQDM) + "' ");
            int rows = SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql.ToString());
            return rows > 0;
        }
        #endregion

        #region  GetModel

        /// <summary>
        /// If several rows share the code, each read overwrites model, so the last row read is
        /// returned; returns null when none match.
        /// </summary>
        public ModelfxbgInfo GetModel(string DQDM)
        {

            ModelfxbgInfo model = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  ");
            strSql.Append(" DQDM,FileName,FileFormat,FileContent,FileSize,InputTime ");
            strSql.Append(" from report ");
            strSql.Append(" where DQDM='" + Escape(DQDM) + "' ");
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(strSql.ToString()))
            {
                while (dr.Read())
                {

                    model = new ModelfxbgInfo(dr);

                }
            }
            return model;
        }
        #endregion

    }
}
