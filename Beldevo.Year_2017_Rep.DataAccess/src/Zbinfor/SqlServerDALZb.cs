/*
 * Reads and clears report data held in SQL Server. Each method builds a text query, sends it to
 * SqlHelper.DataBaseHelper, and often returns null in place of an empty DataTable. Some methods
 * run on SqlHelper's own connection and others on a caller's ConnectionBase, so those reads share
 * the caller's session. SqlValue and GetXianAttributeCondition from the other partial files quote
 * literals and supply the regioninfo attribute filter, which is why several queries join
 * regioninfo. The only mutable state is a jb cache, keyed by thread id and region code and guarded
 * by jbCacheLock.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Threading;

using IxvoLia.Model;

using log4net;
using ModelZBInfo = Beldevo.Model._2015.ModelZBInfo;

namespace Beldevo.Year_2017_Rep.DataAccess.Zbinfor
{
    public partial class SqlServerDALZb : IDALZb
    {
        #region 成员变量

        /// <summary>
        /// One logger per instance, used by the dwdm readers to record a failure before rethrowing
        /// it.
        /// </summary>
        private ILog log = log4net.LogManager.GetLogger(typeof(SqlServerDALZb));

        /// <summary>
        /// jb rows for dqdmCache, reused by SelectJB(dqdm, var, lsgxdm, conn) while the same thread
        /// keeps asking for the same region.
        /// </summary>
        private DataTable dqdmJBCache;

        /// <summary>
        /// Managed thread id of the call that loaded dqdmJBCache. A call from any other thread
        /// reloads the cache, even for the same region.
        /// </summary>
        private int threadIdCache = 0;
        /// <summary>
        /// Guards the three cache fields together so that the thread id, region code and table
        /// always describe one load.
        /// </summary>
        private readonly object jbCacheLock = new object();
        /// <summary>
        /// Region code of the cached jb rows. It starts empty, so the first call always loads.
        /// </summary>
        private string dqdmCache = string.Empty;

        public SqlServerDALZb()
        { }

        #endregion

        #region 本地数据处理接口实现
        /// <summary>
        /// 根据数据表名和地区代码完成数据表的读取,进行调用时需要传入事务
        /// </summary>
        /// <param name="tablename">数据表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="conn">数据库连接会话对象（包含数据事务对象和数据库链接对象）</param>
        /// <returns></returns>
        public DataTable SelectDJB(string tablename, string dqdm,string guoluLevel, ConnectionBase conn, string dwdm = null)
        {
            try
            {
                string sql = string.Empty;
                // Level "2" matches the region code exactly; any other level matches every dqdm
                // that starts with it.
                if (guoluLevel == "2")
                {
                    sql = string.Format("select * from {0} where dqdm= '{1}' ", tablename, SqlValue(dqdm));
                }
                else
                {
                    sql = string.Format("select * from {0} where dqdm like '{1}%' ", tablename, SqlValue(dqdm));                
                }
                // A given dwdm pins one unit. Without one, the filter compares dwdm to a single
                // space, and SQL Server ignores trailing spaces in = comparisons, so blank dwdm
                // values also match.
                if (!string.IsNullOrEmpty(dwdm))
                {
                    sql += string.Format(" and dwdm= '{0}' ", SqlValue(dwdm));
                }
                else 
                {
                    sql += string.Format(" and dwdm= '{0}' ",' ');
                }
                // Writes the final SQL to the trace listeners before running it.
                System.Diagnostics.Trace.WriteLine(sql);
                DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sql);

                // No rows yields null rather than an empty table.
                if (dt == null || dt.Rows.Count == 0)
                    return null;
                // The result is renamed after the source table.
                dt.TableName = tablename;
                return dt;
            }
            catch (Exception ex)
            {
                log.Error("error", ex);
                // A bare throw rethrows with the original stack trace after logging.
                throw;
            }
        }

        /// <summary>
        /// 把RunAsTransaction方法更改为支持回滚和原方法一起使用
        /// </summary>
        /// <param name="lstSqls"></param>
        /// <returns></returns>
        public bool RunAsTransaction(List<string> lstSqls)
        {
            // Takes a connection from ConnectionManager.Instance.Pop(), runs every statement in
            // list order inside one transaction, and commits only if all of them succeed. The
            // first failure rolls back everything already run and returns false instead of
            // throwing.
            using (var conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                using (DbTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        for (int i = 0; i < lstSqls.Count; i++)
                        {
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(tran, CommandType.Text, lstSqls[i]);
                        }

                        tran.Commit();
                        return true;
                    }
                    catch
                    {
                        // Rolls back statements that had already succeeded, so the database is
                        // left as it was before the call.
                        tran.Rollback();

                        //临时添加释放资源 20160508
                        tran.Dispose();
                        // The failure path closes the connection itself, and the surrounding using
                        // blocks still dispose it again afterwards.
                        conn.Close();
                        return false;
                    }
                }
            }
        }

        public DataTable SelectData_nodj(string dqdm, string tablename, List<string> var, ConnectionBase conn,string xzqh,string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, string lsgxdm = null)
        {
            string sql = string.Empty;
            string str02 = string.Empty;
            for (int i = 0; i < var.Count; i++)
            {
                // Unlike the other SelectData_nodj overload, columns are listed as they are,
                // without SUM, so each table row comes back as its own result row.
                str02 += var[i];
                if (i != var.Count - 1)
                    str02 += ", ";
            }
            // The attribute fragment decides the query shape: with attributes the table is joined
            // to regioninfo, where those columns live, and dqdm is qualified as j.dqdm. regioninfo
            // is not prefixed with DBDataName, so it is read from the connection's current
            // database.
            string attrWhereStr = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs);
            // "00" applies no region filter.
            if (dqdm == "00")
            {
                if (string.IsNullOrEmpty(attrWhereStr))
                    sql = string.Format("select dqdm, {0} from {1}.dbo.{2} order by dqdm", str02, SqlHelper.DBDataName, tablename);
                else
                    sql = string.Format("select j.dqdm as dqdm, {0} from {1}.dbo.{2} j join regioninfo r on j.dqdm=r.dqdm where {3} order by dqdm", str02, SqlHelper.DBDataName, tablename, attrWhereStr);

                // A non-null lsgxdm replaces the query just built with the same query plus a
                // lsgxdm prefix filter.
                if (lsgxdm != null)
                {
                    if (string.IsNullOrEmpty(attrWhereStr))
                        sql = string.Format("select dqdm, {0} from {1}.dbo.{2} where lsgxdm like '{3}%' order by dqdm", str02, SqlHelper.DBDataName, tablename, SqlValue(lsgxdm));
                    else
                        sql = string.Format("select j.dqdm as dqdm, {0} from {1}.dbo.{2} j join regioninfo r on j.dqdm=r.dqdm where (j.lsgxdm like '{3}%') and {4} order by dqdm", str02, SqlHelper.DBDataName, tablename, SqlValue(lsgxdm), attrWhereStr);
                }
            }
            else
            {
                // For any other code the region is matched exactly, not by prefix.
                if (string.IsNullOrEmpty(attrWhereStr))
                    sql = string.Format("select dqdm, {0} from {1}.dbo.{2} where dqdm='{3}' order by dqdm", str02, SqlHelper.DBDataName, tablename, SqlValue(dqdm));
                else
                    sql = string.Format("select j.dqdm as dqdm, {0} from {1}.dbo.{2} j join regioninfo r on j.dqdm=r.dqdm where j.dqdm='{3}' and {4} order by dqdm", str02, SqlHelper.DBDataName, tablename, SqlValue(dqdm), attrWhereStr);

                if (lsgxdm != null)
                {
                    if (string.IsNullOrEmpty(attrWhereStr))
                        sql = string.Format("select dqdm, {0} from {1}.dbo.{2} where dqdm='{3}' and lsgxdm like '{4}%' order by dqdm", str02, SqlHelper.DBDataName, tablename, SqlValue(dqdm), SqlValue(lsgxdm));
                    else
                        sql = string.Format("select j.dqdm as dqdm, {0} from {1}.dbo.{2} j join regioninfo r on j.dqdm=r.dqdm where j.dqdm='{3}' and (j.lsgxdm like '{4}%') and {5} order by dqdm", str02, SqlHelper.DBDataName, tablename, SqlValue(dqdm), SqlValue(lsgxdm), attrWhereStr);
                }
            }



            // Runs on the caller's connection and returns null when no rows match.
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sql);

            if (dt == null || dt.Rows.Count == 0)
                return null;

            return dt;
        }


        /// <summary>
        /// Zbinfo查询
        /// </summary>
        /// <returns></returns>
        public DataTable SelectDelete()
        {
            // Returns each distinct pair of index number and table name; an index number listed
            // with two table names appears twice.
            string sql = @"SELECT DISTINCT(ZBBH),TableName FROM zbflinfo_detail";

            DataTable dtZBInfos = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            if (dtZBInfos == null || dtZBInfos.Rows.Count == 0)
                return null;
            return dtZBInfos;
        }


        /// <summary>
        /// 删除数据
        /// </summary>
        /// <returns></returns>
        public void DeleteData(string TableName)
        {
            // Empties the named table in DBDataName with TRUNCATE, which removes every row without
            // a WHERE.
            string sql = String.Format(@"TRUNCATE  TABLE {0}.dbo.{1}", SqlHelper.DBDataName, TableName);

            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
        }

        /// <summary>
        /// Zbinfo查询
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelZBInfo> Select()
        {
            ObservableCollection<ModelZBInfo> lstmodelzbinfo = new ObservableCollection<ModelZBInfo>();

            // Keeps one row per ZBBH, the one with the smallest id. A row is skipped when another
            // row with the same ZBBH has a lower id.
            string sql00 = "select * from zbflinfo_detail a where not exists (select 1 from zbflinfo_detail where ZBBH = a.ZBBH and id < a.id)";

            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql00))
            {
                while (dr.Read())
                {
                    // Each reader row is handed to the ModelZBInfo constructor, which reads the
                    // current record.
                    lstmodelzbinfo.Add(new ModelZBInfo(dr));
                }
            }

            return lstmodelzbinfo;
        }


        public string Selectbiaoti2(string TableName, string Lsjbdm)
        {
            string sql = @"select biaoti2 from dbo.zbflinfo_detail";

            // A blank table name returns null without querying.
            if (TableName != null && TableName != string.Empty && TableName.Trim().Length != 0)
            {
                sql += string.Format(" where TableName='{0}' ", SqlValue(TableName));
            }
            else
            {
                return null;
            }

            if (Lsjbdm != null && Lsjbdm != string.Empty && Lsjbdm.Trim().Length != 0)
            {
                // Lsjbdm narrows the match only when it has non-blank text.
                sql += string.Format(" and Lsjbdm='{0}' ", SqlValue(Lsjbdm));
            }

            DataTable dtZBInfos = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            // Null is returned both when nothing matches and when more than one row matches, so
            // callers get a title only for exactly one row.
            if (dtZBInfos == null || dtZBInfos.Rows.Count != 1)
                return null;
            return dtZBInfos.Rows[0]["biaoti2"].ToString();
        }

        /// <summary>
        /// 验证
        /// </summary>
        /// <returns></returns>
        public int GetLevelNum(string DQDM)
        {
            // Blank input returns -2, the same value as an unknown region.
            if (DQDM == null || DQDM == string.Empty || DQDM.Trim().Length == 0)
            {
                return -2;
            }

            // "00" is answered as -1 without a query.
            if (DQDM == "00")
            {
                return -1;
            }

            int LevelNum = -2;

            // Looks the region up in DBDataName.regioninfo by exact code.
            string sql = string.Format(@"select levelNum from {0}.dbo.regioninfo where DQDM='{1}' ", SqlHelper.DBDataName, SqlValue(DQDM));

            DataTable dtlevelnum = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            if (dtlevelnum != null && dtlevelnum.Rows.Count > 0)
            {
                // Only the first matching row is used. A NULL levelNum turns into empty text here,
                // which int.Parse rejects with an exception.
                LevelNum = int.Parse(dtlevelnum.Rows[0]["levelNum"].ToString());
            }
            return LevelNum;
        }

        /// <summary>
        /// 验证
        /// </summary>
        /// <returns></returns>
        public DataTable SelectOne(string DBName, string dqdm)
        {
            DataTable dtzbInfo = null;
            // Returns at most one xuhao for the exact region. The table comes back even when it is
            // empty, so callers must check its row count.
            string sql = string.Format(@"select top 1 xuhao from {0}.dbo.{1} where dqdm='{2}' ", SqlHelper.DBDataName, DBName, SqlValue(dqdm));

            dtzbInfo = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);

            return dtzbInfo;
        }

        public bool JUDGE()
        {
            DataTable dtzbInfo = null;
            // True when z1_fxb exists as a user table in dbo of the connection's current database.
            string sql = @"select * from dbo.sysobjects where id = object_id(N'[dbo].[z1_fxb]') and OBJECTPROPERTY(id, N'IsUserTable') = 1 ";

            dtzbInfo = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            if (dtzbInfo != null && dtzbInfo.Rows.Count != 0)
            {
                return true;
            }
            return false;
        }

        public DataTable GetALLFXBTableForTime()
        {
            DataTable dtzbInfo = null;

            // Lists tables in DBDataName whose name starts with 'z' and ends like '%_fxb',
            // excluding names ending like '%_2015'. In LIKE the underscore matches any single
            // character.
            string sql = string.Format("SELECT DISTINCT(TABLE_NAME)  FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_CATALOG = '{0}' AND SUBSTRING(TABLE_NAME,1,1)='z' AND TABLE_NAME LIKE '%_fxb' AND TABLE_NAME NOT LIKE '%_2015'", SqlHelper.DBDataName);

            dtzbInfo = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);

            return dtzbInfo;
        }

        public ObservableCollection<ModelZBInfo> SelectDBSC()
        {
            ObservableCollection<ModelZBInfo> lstmodelzbinfo = new ObservableCollection<ModelZBInfo>();

            // Reads every row of zbflinfo, not the detail table, and only these three columns
            // reach the ModelZBInfo constructor.
            string sql00 = @"SELECT ZBBH,TableName,biaoti1 FROM zbflinfo";

            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql00))
            {
                while (dr.Read())
                {
                    lstmodelzbinfo.Add(new ModelZBInfo(dr));
                }
            }

            return lstmodelzbinfo;
        }

        /// <summary>
        /// 查询全部指标明细
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelZBInfo> SelectAll()
        {
            ObservableCollection<ModelZBInfo> lstmodelzbinfo = new ObservableCollection<ModelZBInfo>();

            // Unlike Select, this keeps every detail row, including repeated ZBBH values.
            string sql00 = "SELECT * FROM zbflinfo_detail";

            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql00))
            {
                while (dr.Read())
                {
                    lstmodelzbinfo.Add(new ModelZBInfo(dr));
                }
            }

            return lstmodelzbinfo;
        }
        #endregion

        #region 省级地区实现接口
        /// <summary>
        /// 根据数据表名和地区代码完成数据表的读取,进行调用时需要传入事务
        /// </summary>
        /// <param name="tablename">数据表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="conn">数据库连接会话对象（包含数据事务对象和数据库链接对象）</param>
        /// <returns></returns>
        public DataTable SelectDJBWithDqdm(string tablename,string guoluLevel, ConnectionBase conn,string dqdm, string dwdm = null)
        {
            try
            {
                string sql = string.Empty;
                // "00" reads the whole table, with no region or dwdm filter.
                if (dqdm == "00")
                {
                    sql = string.Format("select * from {0} ", tablename);
                }
                else
                {
                    if (guoluLevel == "2")
                    {
                        // A row matches when either its own dqdm or its sourcedqdm equals the
                        // code. Level "2" uses exact matches, and other levels use prefix matches
                        // on both columns.
                        sql = string.Format("select * from {0} where (dqdm='{1}' or sourcedqdm='{1}') ", tablename, SqlValue(dqdm));
                    }
                    else
                    {
                        sql = string.Format("select * from {0} where (dqdm like '{1}%' or sourcedqdm like '{1}%') ", tablename, SqlValue(dqdm));
                    }
                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        sql += string.Format(" and dwdm= '{0}' ", SqlValue(dwdm));
                    }
                    else
                    {
                        // Without dwdm, only rows whose dwdm compares equal to a single space
                        // match, which SQL Server's trailing-space rule extends to empty values.
                        sql += string.Format(" and dwdm= '{0}' ", ' ');
                    }
                }
                DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sql);

                if (dt == null || dt.Rows.Count == 0)
                    return null;
                dt.TableName = tablename;
                return dt;
            }
            catch (Exception ex)
            {
                log.Error("error", ex);
                throw;
            }
        }

        public bool TruncatezfxbTables()
        {
            // Builds one TRUNCATE per table listed by GetALLFXBTableForTime and hands the whole
            // batch to ExecuteTransaction. The result is whatever that call returns.
            DataTable dtFXBNames = GetALLFXBTableForTime();
            List<string> lst00 = new List<string>();

            string sql00 = "TRUNCATE  TABLE {0}";
            string NewSql = string.Empty;
            for (int i = 0; i < dtFXBNames.Rows.Count; i++)
            {
                // Table names are not qualified, so they resolve in the connection's current
                // database.
                NewSql = string.Format(sql00, dtFXBNames.Rows[i]["TABLE_NAME"].ToString());
                lst00.Add(NewSql);
            }

            return SqlHelper.DataBaseHelper.ExecuteTransaction(lst00, null);
        }

        /// <summary>
        /// 获取表名和标题
        /// </summary>
        /// <returns></returns>
        public DataTable GetTableZBInfo()
        {
            // One row per ZBBH, the one with the lowest ID, returned in ID order.
            string sql = "SELECT DISTINCT(ZBBH),TableName,biaoti1,ID FROM zbflinfo_detail WHERE ID in(SELECT MIN(ID) FROM zbflinfo_detail GROUP BY ZBBH) ORDER BY id";

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
        }

        /// <summary>
        ///  根据学校类别和隶属关系，获取相应的数据
        /// </summary>
        /// <param name="tablename">数据表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="conn">数据库连接会话对象（包含数据事务对象和数据库链接对象）</param>
        /// <returns></returns>
        public DataTable SelectDataByxuhao_nodj(string dqdm, string tablename, List<string> xuhao, List<string> var, int casenum, ConnectionBase conn, string lsgxdmlike2 = null)
        {
            string sql = string.Empty;
            string str02 = string.Empty;
            for (int i = 0; i < var.Count; i++)
            {
                str02 += var[i];
                if (i != var.Count - 1)
                    str02 += ", ";
            }
            // Builds an or group over xuhao values written without quotes; ["1","2"] gives "
            // (xuhao=1 or xuhao=2 ) ". The xuhao list must not be empty, or the group would be "()
            // ".
            string temp = " (";
            for (int i = 0; i < xuhao.Count; i++)
            {
                temp += string.Format("xuhao={0} ", xuhao[i]);
                if (i != xuhao.Count - 1)
                    temp += "or ";
            }
            temp += ") ";
            DataTable dtj3_1 = null;
            // An empty dqdm uses casenum to choose the query. Case 0 reads rows whose dqdm holds
            // seven zeros starting at character 3. Every other casenum leaves sql empty, so no
            // query runs and null is returned.
            if (dqdm == string.Empty)
            {
                switch (casenum)
                {
                    case 0:
                        {
                            // lsgxdmlike2 is a complete SQL condition inserted verbatim with
                            // "and".
                            if (string.IsNullOrEmpty(lsgxdmlike2))
                                sql = string.Format("select xuhao,dqdm, {0} from {1}.dbo.{2} where SubString(dqdm,3,7)='0000000' and {4} order by dqdm,xuhao", str02, SqlHelper.DBDataName, tablename, dqdm, temp);

                            else
                                sql = string.Format("select xuhao,dqdm, {0} from {1}.dbo.{2} where SubString(dqdm,3,7)='0000000' and {4} and {5} order by dqdm,xuhao", str02, SqlHelper.DBDataName, tablename, dqdm, temp, lsgxdmlike2);

                        }
                        break;
                    default:
                        //其他
                        sql = string.Empty;
                        break;
                }
            }
            else
            {
                // For a given region the code is matched exactly. Without lsgxdmlike2 the rows are
                // also limited to those with a null or empty dwdm; with it, no dwdm restriction is
                // added.
                if (string.IsNullOrEmpty(lsgxdmlike2))
                    sql = string.Format("select xuhao,dqdm, {0} from {1}.dbo.{2} where dqdm='{3}' and {4} and (dwdm is null or dwdm='') order by dqdm,xuhao", str02, SqlHelper.DBDataName, tablename, SqlValue(dqdm), temp);
                else
                    sql = string.Format("select xuhao,dqdm, {0} from {1}.dbo.{2} where dqdm='{3}' and {4} and {5} order by dqdm,xuhao", str02, SqlHelper.DBDataName, tablename, SqlValue(dqdm), temp, lsgxdmlike2);
            }
            dtj3_1 = null;
            // An empty sql means no query for this case, and the method returns null.
            if (!string.IsNullOrEmpty(sql))
            {
                dtj3_1 = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sql);
                if (dtj3_1 == null || dtj3_1.Rows.Count == 0)
                    return null;
            }

            return dtj3_1;
        }

        /// <summary>
        ///  zx与z14有重复学校，兼职学校等情况，通过dwdm关联获取z14数据，获取相应的数据
        /// </summary>
        /// <param name="tablename">数据表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="conn">数据库连接会话对象（包含数据事务对象和数据库链接对象）</param>
        /// <returns></returns>
        public DataTable SelectZ14Data_bydwdm(string dqdm, string xxlbdm, string lsgxdm, string lsgxdmlike1, string tablename, List<string> var, ConnectionBase conn, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs)
        {
            string sql = string.Empty;
            string str02 = string.Empty;
            for (int i = 0; i < var.Count; i++)
            {
                str02 += var[i];
                if (i != var.Count - 1)
                    str02 += ", ";
            }
            // lsgxdm, lsgxdmlike1 and xxlbdm are complete SQL conditions inserted verbatim.
            // lsgxdmlike1 is applied only when lsgxdm is also given.
            if (dqdm == "00")
            {
                sql = string.Format("select dqdm,dwdm, {0} from {1}.dbo.{2} ", str02, SqlHelper.DBDataName, tablename);
                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    // For "00" the first condition present has to open the WHERE clause.
                    sql += string.Format(" where {0}", lsgxdm);
                    if (!string.IsNullOrEmpty(lsgxdmlike1))
                    {
                        sql += string.Format(" and  ({0})", lsgxdmlike1);
                    }
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        sql += string.Format(" and  {0}", xxlbdm);
                    }
                }
                else if (!string.IsNullOrEmpty(xxlbdm))
                {
                    sql += string.Format(" where  {0}", xxlbdm);
                }
            }
            else
            {
                // Other codes match dqdm exactly, and every later condition is appended with
                // "and".
                sql = string.Format("select dqdm,dwdm, {0} from {1}.dbo.{2} where dqdm='{3}' ", str02, SqlHelper.DBDataName, tablename, SqlValue(dqdm));
                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    sql += string.Format(" and {0}", lsgxdm);
                    if (!string.IsNullOrEmpty(lsgxdmlike1))
                    {
                        sql += string.Format(" and  ({0})", lsgxdmlike1);
                    }
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        sql += string.Format(" and  {0}", xxlbdm);
                    }
                }
                else if (!string.IsNullOrEmpty(xxlbdm))
                {
                    sql += string.Format(" and  {0}", xxlbdm);
                }
            }
            string attrWhereStr = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs);
            if (!string.IsNullOrEmpty(attrWhereStr))
            {
                // Checks the text built so far for a lowercase "where" to choose between "and" and
                // "where". No regioninfo join is made here, so the attribute columns must resolve
                // against tablename itself.
                sql += string.Format(sql.Contains("where") ? " and {0} " : " where {0} ", attrWhereStr);
            }
            // One row per unit, ordered by region code.
            sql += string.Format("  order by dqdm");
            DataTable dtj3_1 = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sql);

            if (dtj3_1 == null || dtj3_1.Rows.Count == 0)
                return null;

            return dtj3_1;
        }

        /// <summary>
        ///  zx与z14有重复学校，兼职学校等情况，通过dwdm关联获取z14数据，获取相应的数据
        /// </summary>
        /// <param name="tablename">数据表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="conn">数据库连接会话对象（包含数据事务对象和数据库链接对象）</param>
        /// <returns></returns>
        public DataTable SelectData_bydwdm(string dqdm, string xxlbdm, string lsgxdm, string tablename, List<string> var, ConnectionBase conn, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs)
        {
            string sql = string.Empty;
            string str02 = string.Empty;
            for (int i = 0; i < var.Count; i++)
            {
                str02 += var[i];
                if (i != var.Count - 1)
                    str02 += ", ";
            }
            if (dqdm == "00")
            {
                // Joins regioninfo so that the attribute columns from GetXianAttributeCondition
                // resolve. dqdm is qualified as j.dqdm because both tables have that column.
                sql = string.Format("select j.dqdm,dwdm, {0} from {1}.dbo.{2} j join regioninfo r on j.dqdm=r.dqdm ", str02, SqlHelper.DBDataName, tablename);
                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    sql += string.Format(" where {0}", lsgxdm);
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        sql += string.Format(" and  {0}", xxlbdm);
                    }
                }
                else if (!string.IsNullOrEmpty(xxlbdm))
                {
                    sql += string.Format(" where  {0}", xxlbdm);
                }
            }
            else
            {
                // Other codes are matched as a prefix, so subregions are included, unlike in
                // SelectZ14Data_bydwdm.
                sql = string.Format("select j.dqdm,dwdm, {0} from {1}.dbo.{2} j join regioninfo r on j.dqdm=r.dqdm where j.dqdm like '{3}%' ", str02, SqlHelper.DBDataName, tablename, SqlValue(dqdm));
                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    sql += string.Format(" and {0}", lsgxdm);
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        sql += string.Format(" and  {0}", xxlbdm);
                    }
                }
                else if (!string.IsNullOrEmpty(xxlbdm))
                {
                    sql += string.Format(" and  {0}", xxlbdm);
                }
            }
            // The attribute fragment is appended last, with "and" or "where" chosen by whether a
            // lowercase "where" already appears.
            string attrWhereStr = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs);
            if (!string.IsNullOrEmpty(attrWhereStr))
            {
                sql += string.Format(sql.Contains("where") ? " and {0} " : " where {0} ", attrWhereStr);
            }
            sql += string.Format("  order by j.dqdm");
            DataTable dtj3_1 = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sql);

            if (dtj3_1 == null || dtj3_1.Rows.Count == 0)
                return null;

            return dtj3_1;
        }


        public DataTable SelectData_ByDwdmXzhz(string dqdm, string tablename, List<string> var, ConnectionBase conn, string xxlbdm, string lsgxdm, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, List<string> xxdmList, List<string> xxlbdmList, List<string> lsgxdmList, List<string> gxsxdmList, List<string> xxbsList, List<string> mzxxList, List<string> phxList, List<string> zhlgList)
        {
            string sql = string.Empty;
            string str02 = string.Empty;
            for (int i = 0; i < var.Count; i++)
            {
                str02 += var[i];
                if (i != var.Count - 1)
                    str02 += ", ";
            }

            #region “三级数据修正”栏目  单位代码／办学类别代码／单位办学层次代码／主管部门代码／办学性质代码／城（镇）乡类型代码／学校类别代码／隶属关系代码

            //（8）学校隶属关系代码（LSGXDM）， lsgxdm
            string lsgxdmList_subsql = string.Empty;
            // Each non-empty list becomes " and (... or ...) ", built the same way every time.
            // Example: lsgxdmList ["A","B"] gives " and ( j.lsgxdm='A'  or  j.lsgxdm='B' ) ". Null
            // or empty lists add nothing.
            if (lsgxdmList != null && lsgxdmList.Count > 0)
            {
                string[] tempWhere4 = new string[lsgxdmList.Count];
                for (int i = 0; i < tempWhere4.Length; i++)
                {
                    tempWhere4[i] = string.Format(" j.lsgxdm='{0}' ", SqlValue(lsgxdmList[i]));
                }
                lsgxdmList_subsql = string.Format(" and ({0}) ", string.Join(" or ", tempWhere4));
            }

            //（7）学校类别代码（XXLBDM）  ，xxlbdm
            string xxlbdmList_subsql = string.Empty;
            if (xxlbdmList != null && xxlbdmList.Count > 0)
            {
                string[] tempWhere3 = new string[xxlbdmList.Count];
                for (int i = 0; i < tempWhere3.Length; i++)
                {
                    tempWhere3[i] = string.Format(" j.xxlbdm='{0}' ", SqlValue(xxlbdmList[i]));
                }
                xxlbdmList_subsql = string.Format(" and ({0}) ", string.Join(" or ", tempWhere3));
            }
            // The raw xxlbdm condition is rewritten so that every "xxlbdm" reads "j.xxlbdm", tying
            // it to the data table once schoolinfo is joined, and is then added to the list group.
            if (!string.IsNullOrEmpty(xxlbdm))
            {
                xxlbdmList_subsql += string.Format(" and ({0}) ", xxlbdm.Replace("xxlbdm", "j.xxlbdm"));
            }


            // The raw lsgxdm condition is rewritten to j.lsgxdm in the same way and joined to the
            // lsgxdmList group.
            if (lsgxdm != null && lsgxdm != "")
                lsgxdmList_subsql += string.Format(" and ({0}) ", lsgxdm.Replace("lsgxdm", "j.lsgxdm"));
            #endregion

            #region “三级数据修正”栏目

            //（1）单位代码（DWDM）  ，dwdm
            string xxdmList_subsql = string.Empty;
            if (xxdmList != null && xxdmList.Count > 0)
            {
                string[] tempWhere = new string[xxdmList.Count];
                for (int i = 0; i < tempWhere.Length; i++)
                {
                    // Unit codes are not qualified, so dwdm must resolve to one column across the
                    // three joined tables.
                    tempWhere[i] = string.Format(" dwdm='{0}' ", SqlValue(xxdmList[i]));
                }
                xxdmList_subsql = string.Format(" and ({0}) ", string.Join(" or ", tempWhere));
            }

            //（8）学校隶属关系代码（LSGXDM）， LSGXDM
            string gxsxdmList_subsql = string.Empty;
            if (gxsxdmList != null && gxsxdmList.Count > 0)
            {
                string[] tempWhere8 = new string[gxsxdmList.Count];
                for (int i = 0; i < tempWhere8.Length; i++)
                {
                    // gxsxdm values are written without quotes and compared as numbers against
                    // schoolinfo.
                    tempWhere8[i] = string.Format(" s.gxsxdm={0} ", gxsxdmList[i]);
                }
                gxsxdmList_subsql = string.Format(" and ({0}) ", string.Join(" or ", tempWhere8));
            }

            //（9）学校办学代码（XXBS），
            string xxbsList_subsql = string.Empty;
            if (xxbsList != null && xxbsList.Count > 0)
            {
                string[] tempWhere9 = new string[xxbsList.Count];
                for (int i = 0; i < tempWhere9.Length; i++)
                {
                    // Each school value must equal one of the four schoolinfo columns exactly. The
                    // dqbs attribute, by contrast, uses substring matches on regioninfo.
                    tempWhere9[i] = string.Format(" (s.educ='{0}' or s.prov='{0}' or s.city='{0}' or s.coun='{0}') ", SqlValue(xxbsList[i]));
                }
                xxbsList_subsql = string.Format(" and ({0}) ", string.Join(" or ", tempWhere9));
            }

            //（10）民族学校（MZXX），mzxx
            string mzxxList_subsql = string.Empty;
            if (mzxxList != null && mzxxList.Count > 0)
            {
                string[] tempWhere10 = new string[mzxxList.Count];
                for (int i = 0; i < tempWhere10.Length; i++)
                {
                    tempWhere10[i] = string.Format(" s.mzxx='{0}' ", SqlValue(mzxxList[i]));
                }
                mzxxList_subsql = string.Format(" and ({0}) ", string.Join(" or ", tempWhere10));
            }

            //（11）片区内学校（PHX）， phx
            string phxList_subsql = string.Empty;
            if (phxList != null && phxList.Count > 0)
            {
                string[] tempWhere11 = new string[phxList.Count];
                for (int i = 0; i < tempWhere11.Length; i++)
                {
                    tempWhere11[i] = string.Format(" s.phx='{0}' ", SqlValue(phxList[i]));
                }
                phxList_subsql = string.Format(" and ({0}) ", string.Join(" or ", tempWhere11));
            }


            //（13）山区、海岛县学校（SQDDXXLBMC），
            string zhlgList_subsql = string.Empty;
            if (zhlgList != null && zhlgList.Count > 0)
            {
                string[] tempWhere13 = new string[zhlgList.Count];
                for (int i = 0; i < tempWhere13.Length; i++)
                {
                    // The zhlgList values are compared with schoolinfo.xxjgxzlbmmc.
                    tempWhere13[i] = string.Format(" s.xxjgxzlbmmc='{0}' ", SqlValue(zhlgList[i]));
                }
                zhlgList_subsql = string.Format(" and ({0}) ", string.Join(" or ", tempWhere13));
            }
            #endregion

            // Both base queries already contain "where", using 1=1 for "00", so each group below
            // is added with its own leading "and".
            if (dqdm == "00")
            {
                // tablename, regioninfo and schoolinfo are not qualified with a database here, so
                // they resolve in the connection's current database.
                sql = string.Format("select j.dqdm,dwdm, {0} from {1} j join regioninfo r on j.dqdm=r.dqdm join schoolinfo s on j.dwdm=s.xxdm where 1=1 ", str02, tablename);
            }
            else
            {
                sql = string.Format("select j.dqdm,dwdm, {0} from {1} j join regioninfo r on j.dqdm=r.dqdm join schoolinfo s on j.dwdm=s.xxdm where j.dqdm='{2}' ", str02, tablename, SqlValue(dqdm));
            }
            string attrWhereStr = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs);
            if (!string.IsNullOrEmpty(xxdmList_subsql))
            {
                sql += sql.Contains("where") ? string.Format(" {0} ", xxdmList_subsql) : string.Format(" where {0} ", xxdmList_subsql);
            }

            if (!string.IsNullOrEmpty(xxlbdmList_subsql))
            {
                sql += sql.Contains("where") ? string.Format(" {0} ", xxlbdmList_subsql) : string.Format(" where {0} ", xxlbdmList_subsql);
            }

            if (!string.IsNullOrEmpty(lsgxdmList_subsql))
            {
                sql += sql.Contains("where") ? string.Format(" {0} ", lsgxdmList_subsql) : string.Format(" where {0} ", lsgxdmList_subsql);
            }

            if (!string.IsNullOrEmpty(gxsxdmList_subsql))
            {
                sql += sql.Contains("where") ? string.Format(" {0} ", gxsxdmList_subsql) : string.Format(" where {0} ", gxsxdmList_subsql);
            }

            if (!string.IsNullOrEmpty(xxbsList_subsql))
            {
                sql += sql.Contains("where") ? string.Format(" {0} ", xxbsList_subsql) : string.Format(" where {0} ", xxbsList_subsql);
            }

            if (!string.IsNullOrEmpty(mzxxList_subsql))
            {
                sql += sql.Contains("where") ? string.Format(" {0} ", mzxxList_subsql) : string.Format(" where {0} ", mzxxList_subsql);
            }

            if (!string.IsNullOrEmpty(phxList_subsql))
            {
                sql += sql.Contains("where") ? string.Format(" {0} ", phxList_subsql) : string.Format(" where {0} ", phxList_subsql);
            }

            if (!string.IsNullOrEmpty(zhlgList_subsql))
            {
                sql += sql.Contains("where") ? string.Format(" {0} ", zhlgList_subsql) : string.Format(" where {0} ", zhlgList_subsql);
            }

            if (!string.IsNullOrEmpty(attrWhereStr))
            {
                // schoolinfo also has educ, prov, city and coun columns, as the s.educ test above
                // shows. Without the r. prefix those names would be ambiguous once both tables are
                // joined. Replace rewrites every occurrence of these substrings in the fragment.
                attrWhereStr = attrWhereStr.Replace("educ", "r.educ").Replace("prov", "r.prov").Replace("city", "r.city").Replace("coun", "r.coun");
                if (sql.Contains("where"))
                {
                    // Adds a connector unless the text already ends in "and".
                    if (!sql.TrimEnd().EndsWith("and"))
                    {
                        sql += " and ";
                    }
                    sql += attrWhereStr;
                }
                else
                {
                    sql += string.Format(" where {0} ", attrWhereStr);
                }
            }

            sql += string.Format("  order by j.dqdm");
            DataTable dtj3_1 = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sql);

            if (dtj3_1 == null || dtj3_1.Rows.Count == 0)
                return null;

            return dtj3_1;
        }



        public DataTable SelectZ14Data_ByDwdmXzhz(string dqdm, string xxlbdm, string lsgxdm, string lsgxdmlike1, string tablename, List<string> var, ConnectionBase conn, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, List<string> xxdmList, List<string> xxlbdmList, List<string> lsgxdmList, List<string> gxsxdmList, List<string> xxbsList, List<string> mzxxList, List<string> phxList, List<string> zhlgList)
        {
            string sql = string.Empty;
            string str02 = string.Empty;
            for (int i = 0; i < var.Count; i++)
            {
                str02 += var[i];
                if (i != var.Count - 1)
                    str02 += ", ";
            }
            // Same joins as SelectData_ByDwdmXzhz. The raw lsgxdm, lsgxdmlike1 and xxlbdm
            // conditions follow SelectZ14Data_bydwdm's rules: lsgxdmlike1 applies only with
            // lsgxdm, and column names are rewritten with the j. prefix.
            if (dqdm == "00")
            {
                sql = string.Format("select j.dqdm,dwdm, {0} from {1} j join regioninfo r on j.dqdm=r.dqdm join schoolinfo s on j.dwdm=s.xxdm where 1=1 ", str02, tablename);
                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    sql += string.Format(" and {0}", lsgxdm.Replace("lsgxdm","j.lsgxdm"));
                    if (!string.IsNullOrEmpty(lsgxdmlike1))
                    {
                        sql += string.Format(" and  ({0})", lsgxdmlike1.Replace("lsgxdm", "j.lsgxdm"));
                    }
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        sql += string.Format(" and  {0}", xxlbdm.Replace("xxlbdm", "j.xxlbdm"));
                    }
                }
                else if (!string.IsNullOrEmpty(xxlbdm))
                {
                    sql += string.Format(" and  {0}", xxlbdm.Replace("xxlbdm", "j.xxlbdm"));
                }
            }
            else
            {
                // Other codes are matched exactly, not by prefix.
                sql = string.Format("select j.dqdm,dwdm, {0} from {1} j join regioninfo r on j.dqdm=r.dqdm join schoolinfo s on j.dwdm=s.xxdm  where j.dqdm='{2}' ", str02, tablename, SqlValue(dqdm));
                if (!string.IsNullOrEmpty(lsgxdm))
                {
                    sql += string.Format(" and {0}", lsgxdm.Replace("lsgxdm", "j.lsgxdm"));
                    if (!string.IsNullOrEmpty(lsgxdmlike1))
                    {
                        sql += string.Format(" and  ({0})", lsgxdmlike1.Replace("lsgxdm", "j.lsgxdm"));
                    }
                    if (!string.IsNullOrEmpty(xxlbdm))
                    {
                        sql += string.Format(" and  {0}", xxlbdm.Replace("xxlbdm", "j.xxlbdm"));
                    }
                }
                else if (!string.IsNullOrEmpty(xxlbdm))
                {
                    sql += string.Format(" and  {0}", xxlbdm.Replace("xxlbdm", "j.xxlbdm"));
                }
            }
            string attrWhereStr = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs);
            if (!string.IsNullOrEmpty(attrWhereStr))
            {
                // Here the attribute fragment is appended before the list groups, and the educ,
                // prov, city and coun names are given the r. prefix for the same ambiguity reason.
                attrWhereStr = attrWhereStr.Replace("educ", "r.educ").Replace("prov", "r.prov").Replace("city", "r.city").Replace("coun", "r.coun");
                sql += string.Format(" and {0} ", attrWhereStr);
            }

            #region “三级数据修正”栏目  单位代码／办学类别代码／单位办学层次代码／主管部门代码／办学性质代码／城（镇）乡类型代码／学校类别代码／隶属关系代码

            //（8）学校隶属关系代码（LSGXDM）， lsgxdm
            string lsgxdmList_subsql = string.Empty;
            if (lsgxdmList != null && lsgxdmList.Count > 0)
            {
                string[] tempWhere4 = new string[lsgxdmList.Count];
                for (int i = 0; i < tempWhere4.Length; i++)
                {
                    tempWhere4[i] = string.Format(" j.lsgxdm='{0}' ", SqlValue(lsgxdmList[i]));
                }
                lsgxdmList_subsql = string.Format(" and ({0}) ", string.Join(" or ", tempWhere4));
            }

            //（7）学校类别代码（XXLBDM）  ，xxlbdm
            string xxlbdmList_subsql = string.Empty;
            if (xxlbdmList != null && xxlbdmList.Count > 0)
            {
                string[] tempWhere3 = new string[xxlbdmList.Count];
                for (int i = 0; i < tempWhere3.Length; i++)
                {
                    tempWhere3[i] = string.Format(" j.xxlbdm='{0}' ", SqlValue(xxlbdmList[i]));
                }
                xxlbdmList_subsql = string.Format(" and ({0}) ", string.Join(" or ", tempWhere3));
            }
            #endregion

            #region “三级数据修正”栏目

            //（1）单位代码（DWDM）  ，dwdm
            string xxdmList_subsql = string.Empty;
            if (xxdmList != null && xxdmList.Count > 0)
            {
                string[] tempWhere = new string[xxdmList.Count];
                for (int i = 0; i < tempWhere.Length; i++)
                {
                    tempWhere[i] = string.Format(" dwdm='{0}' ", SqlValue(xxdmList[i]));
                }
                xxdmList_subsql = string.Format(" and ({0}) ", string.Join(" or ", tempWhere));
            }

            //（8）学校隶属关系代码（LSGXDM）， LSGXDM
            string gxsxdmList_subsql = string.Empty;
            if (gxsxdmList != null && gxsxdmList.Count > 0)
            {
                string[] tempWhere8 = new string[gxsxdmList.Count];
                for (int i = 0; i < tempWhere8.Length; i++)
                {
                    tempWhere8[i] = string.Format(" s.gxsxdm={0} ", gxsxdmList[i]);
                }
                gxsxdmList_subsql = string.Format(" and ({0}) ", string.Join(" or ", tempWhere8));
            }

            //（9）学校办学代码（XXBS），
            string xxbsList_subsql = string.Empty;
            if (xxbsList != null && xxbsList.Count > 0)
            {
                string[] tempWhere9 = new string[xxbsList.Count];
                for (int i = 0; i < tempWhere9.Length; i++)
                {
                    tempWhere9[i] = string.Format(" (s.educ='{0}' or s.prov='{0}' or s.city='{0}' or s.coun='{0}') ", SqlValue(xxbsList[i]));
                }
                xxbsList_subsql = string.Format(" and ({0}) ", string.Join(" or ", tempWhere9));
            }

            //（10）民族学校（MZXX），mzxx
            string mzxxList_subsql = string.Empty;
            if (mzxxList != null && mzxxList.Count > 0)
            {
                string[] tempWhere10 = new string[mzxxList.Count];
                for (int i = 0; i < tempWhere10.Length; i++)
                {
                    tempWhere10[i] = string.Format(" s.mzxx='{0}' ", SqlValue(mzxxList[i]));
                }
                mzxxList_subsql = string.Format(" and ({0}) ", string.Join(" or ", tempWhere10));
            }

            //（11）片区内学校（PHX）， phx
            string phxList_subsql = string.Empty;
            if (phxList != null && phxList.Count > 0)
            {
                string[] tempWhere11 = new string[phxList.Count];
                for (int i = 0; i < tempWhere11.Length; i++)
                {
                    tempWhere11[i] = string.Format(" s.phx='{0}' ", SqlValue(phxList[i]));
                }
                phxList_subsql = string.Format(" and ({0}) ", string.Join(" or ", tempWhere11));
            }

            
            //（13）山区、海岛县学校（SQDDXXLBMC），
            string zhlgList_subsql = string.Empty;
            if (zhlgList != null && zhlgList.Count > 0)
            {
                string[] tempWhere13 = new string[zhlgList.Count];
                for (int i = 0; i < tempWhere13.Length; i++)
                {
                    tempWhere13[i] = string.Format(" s.xxjgxzlbmmc='{0}' ", SqlValue(zhlgList[i]));
                }
                zhlgList_subsql = string.Format(" and ({0}) ", string.Join(" or ", tempWhere13));
            }
            #endregion

            // The base query always contains "where", so every non-empty group is appended with
            // its leading "and".
            if (!string.IsNullOrEmpty(xxdmList_subsql))
            {
                sql += sql.Contains("where") ? string.Format(" {0} ", xxdmList_subsql) : string.Format(" where {0} ", xxdmList_subsql);
            }

            if (!string.IsNullOrEmpty(xxlbdmList_subsql))
            {
                sql += sql.Contains("where") ? string.Format(" {0} ", xxlbdmList_subsql) : string.Format(" where {0} ", xxlbdmList_subsql);
            }

            if (!string.IsNullOrEmpty(lsgxdmList_subsql))
            {
                sql += sql.Contains("where") ? string.Format(" {0} ", lsgxdmList_subsql) : string.Format(" where {0} ", lsgxdmList_subsql);
            }

            if (!string.IsNullOrEmpty(gxsxdmList_subsql))
            {
                sql += sql.Contains("where") ? string.Format(" {0} ", gxsxdmList_subsql) : string.Format(" where {0} ", gxsxdmList_subsql);
            }

            if (!string.IsNullOrEmpty(xxbsList_subsql))
            {
                sql += sql.Contains("where") ? string.Format(" {0} ", xxbsList_subsql) : string.Format(" where {0} ", xxbsList_subsql);
            }

            if (!string.IsNullOrEmpty(mzxxList_subsql))
            {
                sql += sql.Contains("where") ? string.Format(" {0} ", mzxxList_subsql) : string.Format(" where {0} ", mzxxList_subsql);
            }

            if (!string.IsNullOrEmpty(phxList_subsql))
            {
                sql += sql.Contains("where") ? string.Format(" {0} ", phxList_subsql) : string.Format(" where {0} ", phxList_subsql);
            }

            if (!string.IsNullOrEmpty(zhlgList_subsql))
            {
                sql += sql.Contains("where") ? string.Format(" {0} ", zhlgList_subsql) : string.Format(" where {0} ", zhlgList_subsql);
            }

            sql += string.Format("  order by j.dqdm");
            DataTable dtj3_1 = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sql);

            if (dtj3_1 == null || dtj3_1.Rows.Count == 0)
                return null;

            return dtj3_1;
        }

        /// <summary>
        /// 获取基本数据
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="var">学校类别</param>
        /// <param name="conn"></param>
        /// <returns></returns>
        public double SelectJB(string dqdm, string var, string lsgxdm, ConnectionBase conn)
        {
            // The cache is reused only for the same managed thread and the same region code, so a
            // different thread always reloads.
            int threadId = Thread.CurrentThread.ManagedThreadId;
            DataTable jbTable;
            lock (jbCacheLock)
            {
                // Compares region codes case-insensitively. A change of thread or code replaces
                // all three cache fields together while the lock is held.
                if (threadId != threadIdCache || string.Compare(dqdm, dqdmCache, true) != 0)
                {
                    this.threadIdCache = threadId;
                    this.dqdmCache = dqdm;
                    // Loads every jb row for the exact region from DBDataName on SqlHelper's own
                    // connection, not on the conn argument.
                    this.dqdmJBCache = SqlHelper.DataBaseHelper.GetDataTable(String.Format("select * from {0}.dbo.jb where dqdm='{1}'", SqlHelper.DBDataName, SqlValue(dqdm)));
                }
                // Copies the reference under the lock; the filtering below then works on that
                // table outside the lock.
                jbTable = dqdmJBCache;
            }

            // A missing table yields 0.
            if (jbTable == null)
            {
                return 0;
            }

            // Keeps the rows whose reserved column equals lsgxdm. DataTable filter expressions
            // also escape a quote by doubling it, so SqlValue works here too.
            DataRow[] drs = jbTable.Select(string.Format("reserved='{0}'", SqlValue(lsgxdm)));
           
            // Only the first matching row is used. var names a column, and the DataRow indexer
            // throws ArgumentException if the table has no such column.
            if (drs.Length > 0 && drs[0][var] != null && drs[0][var] != DBNull.Value)
            {
                string itemValue = drs[0][var].ToString();
                double dCur = 0;
                if (!double.TryParse(itemValue, out dCur))
                {
                    dCur = 0;
                }

                // The stored figure is treated as a percentage, so "85" returns 0.85. Text that
                // does not parse returns 0.
                return dCur * 0.01;
            }
            return 0;
        }

        /// <summary>
        /// 获取基本数据
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable SelectJB(string dqdm, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, List<string> lsgxdms)
        {
            string lsgxdmSubSql=string.Empty;
           // Each lsgxdm becomes an exact j.lsgxdm test, and the tests are joined with or into one
           // " and (...) " group; a null or empty list adds nothing.
           if(lsgxdms!=null&&lsgxdms.Count>0)
            {
                string[] lsgxArry = new string[lsgxdms.Count];
                for (int i = 0; i < lsgxdms.Count;i++)
                {
                    lsgxArry[i] =string.Format(" j.lsgxdm='{0}' ",SqlValue(lsgxdms[i]));
                }
                lsgxdmSubSql = string.Format(" and ({0}) ", string.Join(" or ", lsgxArry));
            }
            // jb is joined to regioninfo so that the attribute fragment can filter on region
            // attributes. The region itself is matched exactly.
            string sql1 = string.Format("select * from jb j join regioninfo r on j.dqdm=r.dqdm where j.dqdm='{0}' {1} ", SqlValue(dqdm),lsgxdmSubSql);
            string attrwhere = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs);
            if (!string.IsNullOrEmpty(attrwhere))
            {
                sql1 += string.Format(" and {0} ", attrwhere);
            }
            DataTable dtjb = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql1);

            if (dtjb == null || dtjb.Rows.Count == 0)
                return null;
            return dtjb;

        }

        public DataTable SelectJ5(string dqdm)
        {
                // Reads every j5 row for the exact region code and returns null when none exists.
                string sql1 = string.Format("select * from j5 where dqdm='{0}' ", SqlValue(dqdm));
                DataTable j5 = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql1);
                if (j5 == null || j5.Rows.Count == 0)
                    return null;
                return j5;
        }

        public DataTable SelectJ5(string dqdm, List<string> lsgxdms)
        {
            string lsgxdmsSubSql = string.Empty;
            // Adds an or group of exact lsgxdm matches; a null or empty list reads the region's j5
            // rows unfiltered.
            if (lsgxdms != null && lsgxdms.Count > 0)
            {
                string[] lsgxdmArry = new string[lsgxdms.Count];
                for (int i = 0; i < lsgxdms.Count; i++)
                {
                    lsgxdmArry[i] = string.Format(" lsgxdm='{0}' ", SqlValue(lsgxdms[i]));
                }
                lsgxdmsSubSql = string.Format(" and ({0}) ", string.Join(" or ", lsgxdmArry));
            }
            string sql1 = string.Format("select * from j5 where dqdm='{0}' {1} ", SqlValue(dqdm),lsgxdmsSubSql);
                DataTable j5 = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql1);
                if (j5 == null || j5.Rows.Count == 0)
                    return null;
                return j5;
        }

        /// <summary>
        /// 获取下级所有的相应数据的总和
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="levalNum">-1：全国、0：省级、1：市级、2：县级、3：学校</param>
        /// <param name="lsjbdms"></param>
        /// <param name="number"></param>
        /// <param name="tablename"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        public DataTable SelectSumZB(string dqdm, int levalNum, string[] lsjbdms, int number, string tablename, ConnectionBase conn, string schoolGuoluLevel = null)
        {
            // Level 3 has nothing below it to sum, so no query runs.
            if (levalNum == 3)
            {
                return null;
            }


            StringBuilder sb = new StringBuilder();
            //第一部分，查询求和列
            sb.AppendFormat("select xuhao,'{0}' as dqdm, lsjbdm ", SqlValue(dqdm));
            // Sums z01 to zNN, named by the D2 format; number 2 gives ",sum(z01) as z01,sum(z02)
            // as z02". Tables whose name starts with z5 also sum zf1 and zf2.
            for (int i = 1; i <= number; i++)
            {
                sb.AppendFormat(",sum(z{0:D2}) as z{0:D2}", i);
            }
            if (tablename.ToLower().StartsWith("z5"))
            {
                for (int i = 1; i <= 2; i++)
                {
                    sb.AppendFormat(",sum(zf{0}) as zf{0}", i);
                }
            }
            // levalNum is written into every output row as a constant levelnum column.
            sb.AppendFormat(",{0} as levelnum", levalNum);
            sb.AppendFormat(",dwdm as dwdm");
            //第二部分，From和Where部分
            StringBuilder sbwhere = new StringBuilder();

            #region 添加基本层次参数
            // Builds an or group of lsjbdm values without quotes. ["1","2"] gives " (  lsjbdm=1 or
            // lsjbdm=2  ) " after the trailing "or" is cut. A null or empty array becomes "1=1".
            if (lsjbdms != null && lsjbdms.Length > 0)
            {
                sbwhere.Append(" ( ");
                foreach (string lsjbdm in lsjbdms)
                {
                    sbwhere.AppendFormat(" lsjbdm={0} or", lsjbdm);
                }
                sbwhere.Length -= 2;
                sbwhere.Append(" ) ");
            }
            else
            {
                sbwhere.Append(" 1=1 ");
            }
            #endregion


            // Each level sums the rows one level below it. -1 sums the level-0 rows except region
            // "00", 2 sums level-3 rows under the prefix, and 1 sums level-2 rows. No other
            // levalNum value gets a FROM clause.
            if (levalNum == -1)
            {
                sb.AppendFormat(" from {0}.dbo.{1} WHERE {2} and levelnum=0 and dqdm<>'00'", SqlHelper.DBDataName, tablename, sbwhere.ToString());
            }
            else if (levalNum == 2)
            {
                sb.AppendFormat(" from {0}.dbo.{1} WHERE {3} and levelnum=3 and dqdm like '{2}%'", SqlHelper.DBDataName, tablename, SqlValue(dqdm), sbwhere.ToString());
            }
            else if (levalNum == 1)
            {
                if (schoolGuoluLevel != null && schoolGuoluLevel == "4")
                {
                    // With school level "4", level 1 also takes codes made of the prefix, two more
                    // characters and "99B" or "99A", whose characters 5 and 6 are "00".
                    sb.AppendFormat(" from {0}.dbo.{1} WHERE {3}  and (levelnum=2 and dqdm like '{2}%' OR ((dqdm LIKE '{2}__99B'OR dqdm LIKE '{2}__99A')AND SUBSTRING (dqdm, 5, 2) = '00'))", SqlHelper.DBDataName, tablename, SqlValue(dqdm), sbwhere.ToString());
                }
                else
                {
                    sb.AppendFormat(" from {0}.dbo.{1} WHERE {3}  and levelnum=2 and dqdm like '{2}%'", SqlHelper.DBDataName, tablename, SqlValue(dqdm), sbwhere.ToString());
                }
            }
            else if (levalNum == 0)
            {
                bool ismetro = false;
                // The four codes listed are compared case-insensitively. For them level 0 sums
                // level-2 rows directly rather than level-1 rows.
                if (string.Compare(dqdm, "11", true) == 0 || string.Compare(dqdm, "12", true) == 0 || string.Compare(dqdm, "31", true) == 0 || string.Compare(dqdm, "50", true) == 0)
                    ismetro = true;
                if (ismetro)
                {
                    if (schoolGuoluLevel != null && schoolGuoluLevel == "4")
                    {
                        // With school level "4", level 0 also takes codes ending in 99A, 99B or
                        // 99C whose characters 3 to 6 are "0000".
                        sb.AppendFormat(" from {0}.dbo.{1} WHERE {3} and dqdm like '{2}%' and (levelnum=2 or ((dqdm like '%99B' or dqdm LIKE '%99A' or dqdm LIKE '%99C') and SUBSTRING(dqdm,3,4)='0000'))", SqlHelper.DBDataName, tablename, SqlValue(dqdm), sbwhere.ToString());
                    }
                    else
                    {
                        sb.AppendFormat(" from {0}.dbo.{1} WHERE {3} and levelnum=2 and dqdm like '{2}%'", SqlHelper.DBDataName, tablename, SqlValue(dqdm), sbwhere.ToString());
                    }
                }
                else
                {
                    if (schoolGuoluLevel != null && schoolGuoluLevel == "4")
                    {
                        sb.AppendFormat(" from {0}.dbo.{1} WHERE {3} and dqdm like '{2}%' and ( levelnum=1 or (levelnum=2 and LEN(dqdm)=9 and SUBSTRING(dqdm,3,7)='0000000') or ((dqdm like '%99B' or dqdm LIKE '%99A' or dqdm LIKE '%99C') and SUBSTRING(dqdm,3,4)='0000'))", SqlHelper.DBDataName, tablename, SqlValue(dqdm), sbwhere.ToString());
                    }
                    else
                    {
                        // Other level-0 codes sum their level-1 rows, plus level-2 rows whose
                        // nine-character dqdm has seven zeros starting at character 3.
                        sb.AppendFormat(" from {0}.dbo.{1} WHERE {3} and dqdm like '{2}%' and ( levelnum=1 or (levelnum=2 and LEN(dqdm)=9 and SUBSTRING(dqdm,3,7)='0000000'))", SqlHelper.DBDataName, tablename, SqlValue(dqdm), sbwhere.ToString());
                    }
                }
            }
            // Grouping also by dwdm keeps separate totals for each unit code; rows with no unit
            // form one group per lsjbdm and xuhao.
            sb.Append(" GROUP BY lsjbdm, xuhao,dwdm");

            // Runs on the caller's connection and returns null when nothing was summed.
            DataTable dtSumZB = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sb.ToString());

            if (dtSumZB == null || dtSumZB.Rows.Count == 0)
                return null;

            return dtSumZB;
        }
        #endregion

    }
}
