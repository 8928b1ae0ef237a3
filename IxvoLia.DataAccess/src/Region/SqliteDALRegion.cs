using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using IxvoLia.Model;

namespace IxvoLia.DataAccess.Region
{
    /// <summary>
    /// SQLite variant: the MySQL statements run as they are on the one SQLite file (as SqliteDALsjcs does);
    /// Select and Insert, which take MySQL parameters and database prefixes, are the 2015 edition's
    /// SQLite ones.
    /// </summary>
    public class SqliteDALRegion : MySqlDALRegion, IDALRegion
    {
        /// <summary>
        /// The table name goes into the SQL as written; the global and dataset arguments do not change
        /// the query (the one file holds every table).
        /// </summary>
        public new ModelRegionInfo Select(string dqdm, bool global = false, string tablename = "regioninfo", string datasetName = "")
        {
            ModelRegionInfo region = null;
            string sql = string.Format("SELECT * FROM {0} WHERE DQDM=@dqdm", tablename);
            DbParameter[] parameters = new DbParameter[] { new SQLiteParameter("@dqdm", dqdm ?? string.Empty) };
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, parameters))
            {
                if (reader.Read())
                {
                    region = new ModelRegionInfo(reader);
                }
            }
            return region;
        }

        public new bool Insert(DbTransaction trans, ModelRegionInfo model, string datatableName, string datasetName = "")
        {
            if (!string.IsNullOrEmpty(datasetName))
            {
                datasetName += ".";
            }
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("insert into {0}{1} (", datasetName, datatableName);
            sql.Append("LPTK,ZYSQ,SFZDY,levelNum,Ver,Updater,UpdateTime,Tel,DQDM,DQMC,DQMCSZM,XZQH,JJSX,GMLQ,BJSX,SXMZ");
            sql.Append(") values (");
            sql.Append("@LPTK,@ZYSQ,@SFZDY,@levelNum,@Ver,@Updater,@UpdateTime,@Tel,@DQDM,@DQMC,@DQMCSZM,@XZQH,@JJSX,@GMLQ,@BJSX,@SXMZ");
            sql.Append(") ");
            SQLiteParameter[] parameters = new SQLiteParameter[]
            {
                new SQLiteParameter("@LPTK", model.LPTK),
                new SQLiteParameter("@ZYSQ", model.ZYSQ),
                new SQLiteParameter("@SFZDY", model.SFZDY),
                new SQLiteParameter("@levelNum", model.levelNum),
                new SQLiteParameter("@Ver", model.Ver),
                new SQLiteParameter("@Updater", model.Updater),
                new SQLiteParameter("@UpdateTime", model.UpdateTime),
                new SQLiteParameter("@Tel", model.Tel),
                new SQLiteParameter("@DQDM", model.DQDM),
                new SQLiteParameter("@DQMC", model.DQMC),
                new SQLiteParameter("@DQMCSZM", model.DQMCSZM),
                new SQLiteParameter("@XZQH", model.XZQH),
                new SQLiteParameter("@JJSX", model.JJSX),
                new SQLiteParameter("@GMLQ", model.GMLQ),
                new SQLiteParameter("@BJSX", model.BJSX),
                new SQLiteParameter("@SXMZ", model.SXMZ)
            };
            // Without a transaction the insert runs on its own; otherwise it joins the caller's.
            if (trans == null)
            {
                return SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql.ToString(), parameters) > 0;
            }
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sql.ToString(), parameters) > 0;
        }
        /// <summary>
        /// How many times the region's code package was handed out (regionimport), in the data file (which holds
        /// the codes itself, global or not); the package check refuses a package counted 0 times.
        /// </summary>
        public int CountImport(string dqdm, bool global)
        {
            string sql = "select count(1) from regionimport WHERE DQDM = @DQDM";
            return Convert.ToInt32(SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, sql, SqlHelper.DataBaseHelper.CreateParameter("@DQDM", dqdm)));
        }
    }
}
