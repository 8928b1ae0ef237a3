/*
 * Reads and maintains statistical tables in SQL Server by building SQL text with string formatting
 * and running it through SqlHelper.DataBaseHelper. It covers table metadata (zbflinfo,
 * zbflinfo_detail), per-region data tables filtered by dqdm, dwdm, lsjbdm and lsgxdm codes, and
 * grouped sums that roll child regions up into a parent. Values placed inside quoted literals go
 * through EscapeLiteral first. GetXianAttributeCondition turns the seven regioninfo attribute
 * filters into one WHERE fragment, which several queries either join against or use in a subquery.
 * Methods that take a ConnectionBase run on that caller's connection, while the others use the
 * helper's own connection. Many query methods return null rather than an empty table.
 */
#pragma warning disable 1591

namespace IxvoLia.DataAccess.Zbinfor
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Data.Common;
    using System.Diagnostics;
    using System.Text;
    using System.Threading;
    using IxvoLia.Model;
    using Beldevo.Model._2015;

    /// <summary>
    /// Implements IDALZb. Apart from the logger, the only instance state is the single-entry jb
    /// cache used by SelectJB(dqdm, var, lsgxdm, conn), and jbCacheLock guards access to that cache
    /// when one instance is shared across threads.
    /// </summary>
    public class SqlServerDALZb : IDALZb
    {
        /// <summary>
        /// Only the two SelectDJB overloads and SelectDJBWithDqdm write here, and each rethrows
        /// after logging.
        /// </summary>
        log4net.ILog log = log4net.LogManager.GetLogger(typeof(SqlServerDALZb));
        /// <summary>
        /// The dqdm whose jb rows are held in dqdmJBCache. It is compared case-insensitively with
        /// the requested dqdm.
        /// </summary>
        private string dqdmCache = string.Empty;
        /// <summary>
        /// The jb rows for dqdmCache, reloaded on each cache miss. It is null if the helper returns
        /// null, and SelectJB then yields 0.
        /// </summary>
        private DataTable dqdmJBCache;
        /// <summary>
        /// The managed thread id that last filled the cache. A call from any other thread reloads
        /// even for the same dqdm, so the cache only saves work for repeated calls on one thread.
        /// </summary>
        private int threadIdCache;
        /// <summary>
        /// Held while the three cache fields are read and written, so a caller never pairs one
        /// load's key with another load's table.
        /// </summary>
        private readonly object jbCacheLock = new object();

        public SqlServerDALZb()
        {

        }

        /// <summary>
        /// SelectDJB
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="dqdm"></param>
        /// <param name="conn"></param>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public DataTable SelectDJB(string tablename, string dqdm, ConnectionBase conn, string dwdm = null)
        {
            // Matches dqdm exactly. dwdm is matched exactly when given, and otherwise compared
            // with a single space.
            try
            {
                string sql = string.Format("select * from {0} where dqdm='{1}'", tablename, EscapeLiteral(dqdm));
                if (!string.IsNullOrEmpty(dwdm))
                {
                    sql += string.Format(" and dwdm= '{0}' ", EscapeLiteral(dwdm));
                }
                else
                {
                    // Formats the char ' ' into the literal, giving dwdm= ' '. SQL Server's =
                    // comparison ignores trailing spaces, so this matches rows whose dwdm is empty
                    // or all blanks, but not NULL.
                    sql += string.Format(" and dwdm= '{0}' ", ' ');
                }
                // Runs on the caller's connection. tablename is placed in the text without
                // escaping, so it must be an existing table name.
                DataTable dtResult = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sql, null);
                // Both a null table and zero rows become null, so callers must null-check instead
                // of testing Rows.Count.
                if (dtResult == null || dtResult.Rows.Count == 0)
                {
                    return null;
                }
                // Names the result after the queried table.
                dtResult.TableName = tablename;
                return dtResult;
            }
            catch (Exception ex)
            {
                // The bare throw rethrows the same exception, so callers still see its original
                // stack trace after logging.
                log.Error("error", ex);
                throw;
            } 
        }

        /// <summary>
        /// SelectDJB
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="dqdm"></param>
        /// <param name="guoluLevel"></param>
        /// <param name="conn"></param>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public DataTable SelectDJB(string tablename, string dqdm, string guoluLevel, ConnectionBase conn, string dwdm = null)
        {
            try
            {
                string sql = string.Empty;
                // Only guoluLevel "2" matches dqdm exactly. Any other value, including null,
                // switches to a prefix match.
                if (guoluLevel == "2")//国录未删除
                {
                    sql = string.Format("select * from {0} where dqdm= '{1}' ", tablename, EscapeLiteral(dqdm));
                }
                else
                {
                    // Prefix match. For example, dqdm 1301 gives like '1301%', which matches 1301
                    // itself and every longer code that starts with it.
                    sql = string.Format("select * from {0} where dqdm like '{1}%' ", tablename, EscapeLiteral(dqdm));
                }

                if (!string.IsNullOrEmpty(dwdm))
                {
                    sql += string.Format(" and dwdm= '{0}' ", EscapeLiteral(dwdm));
                }
                else
                {
                    // Same blank-dwdm rule as the other SelectDJB: ' ' matches empty or blank dwdm
                    // but not NULL.
                    sql += string.Format(" and dwdm= '{0}' ", ' ');
                }

                // Writes the final SQL text to the configured trace listeners.
                Trace.WriteLine(sql);
                DataTable dtResult = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sql, null);
                if (dtResult == null || dtResult.Rows.Count == 0)
                {
                    return null;
                }
                dtResult.TableName = tablename;
                return dtResult;
            }
            catch (Exception ex)
            {
                log.Error("error", ex);
                throw;
            }            
        }

        /// <summary>
        /// 执行事务
        /// </summary>
        /// <param name="lstSqls"></param>
        /// <returns></returns>
        public bool RunAsTransaction(List<string> lstSqls)
        {
            // Takes a connection from the shared ConnectionManager, opens it if needed, and
            // releases it when the using block ends.
            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                // All statements share one transaction. Either every statement commits, or the
                // first exception rolls back the earlier ones and the method returns false; the
                // exception itself is not logged or rethrown.
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Statements run in list order. An empty list commits an empty transaction
                        // and returns true.
                        for (int i = 0; i < lstSqls.Count; i++)
                        {
                            SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, lstSqls[i], null);
                        }
                        trans.Commit();
                        return true;
                    }
                    catch (Exception)
                    {
                        // Rolls back, then disposes and closes explicitly. The enclosing using
                        // blocks dispose the transaction and connection again on the way out.
                        trans.Rollback();
                        trans.Dispose();
                        conn.Close();
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// 学生数据
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="tablename"></param>
        /// <param name="var"></param>
        /// <param name="conn"></param>
        /// <param name="xzqh"></param>
        /// <param name="sxmz"></param>
        /// <param name="gmlq"></param>
        /// <param name="bjsx"></param>
        /// <param name="jjsx"></param>
        /// <param name="lptk"></param>
        /// <param name="dqbs"></param>
        /// <param name="lsgxdm"></param>
        /// <returns></returns>
        public DataTable SelectData_nodj(string dqdm, string tablename, List<string> var, ConnectionBase conn, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, string lsgxdm = null)
        {
            // EscapeLiteral keeps null as null, so a null lsgxdm still skips the lsgxdm branches
            // below, while an empty string does not.
            dqdm = EscapeLiteral(dqdm);
            lsgxdm = EscapeLiteral(lsgxdm);
            string sql = string.Empty;
            string vars = string.Empty;
            // Joins the column names into a comma list; for example, [a, b, c] gives "a, b, c".
            // The names go into the select list unescaped.
            for (int i = 0; i < var.Count; i++)
            {
                vars += var[i];
                if (i != var.Count - 1)
                {
                    vars += ", ";
                }
            }

            // An empty string here means no attribute filter, which selects the plain single-table
            // queries.
            string filterString = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs);
            // dqdm "00" selects every region; any other value selects exactly one region.
            if (dqdm == "00")
            {
                if (string.IsNullOrEmpty(filterString))
                {                    
                    sql = string.Format("select dqdm, {0} from {1}.dbo.{2} order by dqdm", vars, SqlHelper.DBDataName, tablename);
                }
                else
                {
                    // Joins the data table to regioninfo on dqdm so the attribute columns in
                    // filterString resolve against regioninfo. The j.dqdm alias keeps the output
                    // column named dqdm.
                    sql = string.Format("select j.dqdm as dqdm, {0} from {1}.dbo.{2} j join regioninfo r on j.dqdm=r.dqdm where {3} order by dqdm", vars, SqlHelper.DBDataName, tablename, filterString);                    
                }

                // A non-null lsgxdm replaces the query built above with one that also requires an
                // lsgxdm prefix. An empty lsgxdm gives like '%', which keeps every row whose
                // lsgxdm is not NULL.
                if (lsgxdm != null)
                {
                    if (string.IsNullOrEmpty(filterString))
                    {
                        sql = string.Format("select dqdm, {0} from {1}.dbo.{2} where lsgxdm like '{3}%' order by dqdm", vars, SqlHelper.DBDataName, tablename, lsgxdm);
                    }
                    else
                    {
                        sql = string.Format("select j.dqdm as dqdm, {0} from {1}.dbo.{2} j join regioninfo r on j.dqdm=r.dqdm where (j.lsgxdm like '{3}%') and {4} order by dqdm", vars, SqlHelper.DBDataName, tablename, lsgxdm, filterString);                        
                    }
                }                
            }
            else
            {
                if (string.IsNullOrEmpty(filterString))
                {
                    sql = string.Format("select dqdm, {0} from {1}.dbo.{2} where dqdm='{3}' order by dqdm", vars, SqlHelper.DBDataName, tablename, dqdm);
                }
                else
                {
                    sql = string.Format("select j.dqdm as dqdm, {0} from {1}.dbo.{2} j join regioninfo r on j.dqdm=r.dqdm where j.dqdm='{3}' and {4} order by dqdm", vars, SqlHelper.DBDataName, tablename, dqdm, filterString);
                }

                // Same replacement for the single-region case, adding the lsgxdm prefix test to
                // the exact dqdm match.
                if (lsgxdm != null)
                {
                    if (string.IsNullOrEmpty(filterString))
                    {
                        sql = string.Format("select dqdm, {0} from {1}.dbo.{2} where dqdm='{3}' and lsgxdm like '{4}%' order by dqdm", vars, SqlHelper.DBDataName, tablename, dqdm, lsgxdm);
                    }
                    else
                    {
                        sql = string.Format("select j.dqdm as dqdm, {0} from {1}.dbo.{2} j join regioninfo r on j.dqdm=r.dqdm where j.dqdm='{3}' and (j.lsgxdm like '{4}%') and {5} order by dqdm", vars, SqlHelper.DBDataName, tablename, dqdm, lsgxdm, filterString);
                    }
                }
            }
            // Always runs on the caller's connection, and maps an empty result to null.
            DataTable dtQuery = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sql, null);
            if (dtQuery == null || dtQuery.Rows.Count == 0)
            {
                return null;
            }
            return dtQuery;
        }

        /// <summary>
        /// 表数据备份查询
        /// </summary>
        /// <returns></returns>
        public DataTable SelectDelete()
        {
            // DISTINCT applies to the whole (ZBBH, TableName) pair despite the parentheses, so a
            // ZBBH listed with two table names gives two rows.
            string strSQL = "SELECT DISTINCT(ZBBH),TableName FROM zbflinfo_detail";
            // Uses the helper's own connection, not a caller-supplied one.
            DataTable dtDelete = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSQL, null);
            if (dtDelete == null || dtDelete.Rows.Count == 0)
            {
                return null;
            }
            return dtDelete;
        }

        /// <summary>
        /// 删除表数据
        /// </summary>
        public void DeleteData(string TableName)
        {
            // TRUNCATE removes every row of the table in the DBDataName database. TableName is
            // inserted unescaped and unquoted.
            string strSQL = string.Format("TRUNCATE  TABLE {0}.dbo.{1}", SqlHelper.DBDataName, TableName);
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSQL, null);
        }

        /// <summary>
        /// 执行查询语句
        /// </summary>
        public DataTable selectdatarunsql(string sql)
        {
            // Runs the caller's SQL text exactly as given, and returns null when there are no
            // rows.
            DataTable dtDelete = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            if (dtDelete == null || dtDelete.Rows.Count == 0)
            {
                return null;
            }
            return dtDelete;
        }

        /// <summary>
        /// Select
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelZBInfo> Select()
        {
            ObservableCollection<ModelZBInfo> lstAllZBInfo = new ObservableCollection<ModelZBInfo>();
            //去除zbflinfo_detail中重复项
            string sql = "select * from zbflinfo_detail a where not exists (select 1 from zbflinfo_detail where ZBBH = a.ZBBH and id < a.id)";
            // The NOT EXISTS keeps only the row with the smallest id for each ZBBH. For example,
            // rows with ids 3 and 7 that share a ZBBH leave just id 3.
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                // Each row becomes a ModelZBInfo read from the reader's current row. The using
                // block closes the reader when the loop ends.
                while (reader.Read())
                {
                    lstAllZBInfo.Add(new ModelZBInfo(reader));
                }
            }
            return lstAllZBInfo;
        }

        /// <summary>
        /// Selectbiaoti2
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="Lsjbdm"></param>
        /// <returns></returns>
        public string Selectbiaoti2(string TableName, string Lsjbdm)
        {
            // A null, empty or whitespace-only TableName returns null without querying. Lsjbdm is
            // optional.
            string strSQL = "select biaoti2 from dbo.zbflinfo_detail";
            if (TableName != null && TableName != string.Empty && TableName.Trim().Length != 0)
            {
                strSQL += string.Format(" where TableName='{0}' ", EscapeLiteral(TableName));
            }
            else
            {
                return null;
            }
            if (Lsjbdm != null && Lsjbdm != string.Empty && Lsjbdm.Trim().Length != 0)
            {
                strSQL += string.Format(" and Lsjbdm='{0}' ", EscapeLiteral(Lsjbdm));
            }
            DataTable dtSelect = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSQL, null);
            // Returns a value only when exactly one row matches. Zero or several rows give null,
            // so a TableName listed more than once needs Lsjbdm to narrow the match.
            if (dtSelect == null || dtSelect.Rows.Count != 1)
            {
                return null;
            }
            return dtSelect.Rows[0]["biaoti2"].ToString();
        }

        /// <summary>
        /// GetLevelNum
        /// </summary>
        /// <param name="DQDM"></param>
        /// <returns></returns>
        public int GetLevelNum(string DQDM)
        {
            // Returns -2 for blank input or for a dqdm not found in regioninfo, -1 for "00", and
            // otherwise regioninfo.levelNum.
            if (DQDM == null || DQDM == string.Empty || DQDM.Trim().Length == 0)
            {
                return -2;
            }
            if (DQDM == "00")
            {
                return -1;
            }
            int level = -2;
            string strSQL = string.Format("select levelNum from {0}.dbo.regioninfo where DQDM='{1}' ", SqlHelper.DBDataName, EscapeLiteral(DQDM));
            DataTable dtSelect = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSQL, null);
            if (dtSelect != null && dtSelect.Rows.Count > 0)
            {
                // Reads only the first row. int.Parse throws when levelNum is NULL (DBNull gives
                // "") or not an integer.
                level = int.Parse(dtSelect.Rows[0]["levelNum"].ToString());
            }
            return level;
        }

        /// <summary>
        /// Select
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable SelectOne(string DBName, string dqdm)
        {
            // Returns the helper's table as it is, which can have zero rows, instead of mapping
            // empty to null.
            string strSQL = string.Format("select top 1 xuhao from {0}.dbo.{1} where dqdm='{2}' ", SqlHelper.DBDataName, DBName, EscapeLiteral(dqdm));
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSQL, null);
        }

        /// <summary>
        /// 返回
        /// </summary>
        /// <returns></returns>
        public bool JUDGE()
        {
            DataTable dt = null;
            // object_id resolves the name, and the OBJECTPROPERTY test counts only a user table,
            // so a view or other object named z1_fxb gives false.
            string sql = "select * from dbo.sysobjects where id = object_id(N'[dbo].[z1_fxb]') and OBJECTPROPERTY(id, N'IsUserTable') = 1 ";
            dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            if (dt != null && dt.Rows.Count != 0)
            {
                return true;
            }
            return false;
        }



        /// <summary>
        /// 获取所有fxb表
        /// </summary>
        /// <returns></returns>
        public DataTable GetALLFXBTableForTime()
        {
            // In LIKE, _ matches any one character, so '%_fxb' matches names ending in fxb after
            // at least one character, and NOT LIKE '%_2015' drops names ending in 2015 in the same
            // way. INFORMATION_SCHEMA lists the connection's current database, so rows come back
            // only when that database is DBDataName.
            string strSQL = string.Format("SELECT DISTINCT(TABLE_NAME)  FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_CATALOG = '{0}' AND SUBSTRING(TABLE_NAME,1,1)='z' AND TABLE_NAME LIKE '%_fxb' AND TABLE_NAME NOT LIKE '%_2015'", SqlHelper.DBDataName);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSQL, null);
        }

        /// <summary>
        /// SelectDBSC
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelZBInfo> SelectDBSC()
        {
            ObservableCollection<ModelZBInfo> lstAllZBInfo = new ObservableCollection<ModelZBInfo>();

            // Reads just three columns of zbflinfo, not zbflinfo_detail, into ModelZBInfo objects.
            string sql = "SELECT ZBBH,TableName,biaoti1 FROM zbflinfo";
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (reader.Read())
                {
                    lstAllZBInfo.Add(new ModelZBInfo(reader));
                }
            }
            return lstAllZBInfo;
        }

        /// <summary>
        /// 返回
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelZBInfo> SelectAll()
        {
            ObservableCollection<ModelZBInfo> lstAllZBInfo = new ObservableCollection<ModelZBInfo>();

            // Returns every detail row, including repeated ZBBH values that Select() removes.
            string sql = "SELECT * FROM zbflinfo_detail";
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (reader.Read())
                {
                    lstAllZBInfo.Add(new ModelZBInfo(reader));
                }
            }
            return lstAllZBInfo;
        }

        /// <summary>
        /// 得到上报后缩减后的DataTable
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="guoluLevel"></param>
        /// <param name="conn"></param>
        /// <param name="dqdm"></param>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public DataTable SelectDJBWithDqdm(string tablename, string guoluLevel, ConnectionBase conn, string dqdm, string dwdm = null)
        {
            try
            {
                string sql = string.Empty;
                // dqdm "00" returns the whole table, with no dqdm or dwdm filter at all.
                if (dqdm == "00")
                {
                    sql = string.Format("select * from {0} ", tablename);
                }
                else
                {
                    if (guoluLevel == "2")//国录未删除
                    {
                        // A row matches on its own dqdm or on its sourcedqdm, so rows stored under
                        // another code but sourced from this one are included.
                        sql = string.Format("select * from {0} where (dqdm='{1}' or sourcedqdm='{1}') ", tablename, EscapeLiteral(dqdm));
                    }
                    else
                    {
                        // Prefix form of the same test, applied to both dqdm and sourcedqdm.
                        sql = string.Format("select * from {0} where (dqdm like '{1}%' or sourcedqdm like '{1}%') ", tablename, EscapeLiteral(dqdm));
                    }

                    // dwdm follows the same rule as SelectDJB: the exact value when given,
                    // otherwise ' ', which matches blank dwdm.
                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        sql += string.Format(" and dwdm= '{0}' ", EscapeLiteral(dwdm));
                    }
                    else
                    {
                        sql += string.Format(" and dwdm= '{0}' ", ' ');
                    }
                }

                DataTable dtResult = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sql, null);
                if (dtResult == null || dtResult.Rows.Count == 0)
                {
                    return null;
                }
                dtResult.TableName = tablename;
                return dtResult;
            }
            catch (Exception ex)
            {
                log.Error("error", ex);
                throw;
            }
        }

        /// <summary>
        /// TruncatezfxbTables
        /// </summary>
        /// <returns></returns>
        public bool TruncatezfxbTables()
        {
            // The fxb table names are truncated unqualified, so they resolve in the helper
            // connection's current database.
            DataTable dt = GetALLFXBTableForTime();
            List<string> lstSqls = new List<string>();
            string strBeizhu = "TRUNCATE  TABLE {0}";
            string strResultSql = string.Empty;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                strResultSql = string.Format(strBeizhu, dt.Rows[i]["TABLE_NAME"].ToString());
                lstSqls.Add(strResultSql);
            }
            // All TRUNCATE statements are handed to ExecuteTransaction together, and its result is
            // returned.
            return SqlHelper.DataBaseHelper.ExecuteTransaction(lstSqls, null);
        }

        /// <summary>
        /// GetTableZBInfo
        /// </summary>
        /// <returns></returns>
        public DataTable GetTableZBInfo()
        {
            // DISTINCT covers the (ZBBH, TableName, biaoti1) triple. An empty result is returned
            // as it is, not as null.
            string strSQL = "SELECT DISTINCT(ZBBH),TableName,biaoti1 FROM zbflinfo_detail";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSQL, null);
        }

        /// <summary>
        /// SelectDataByxuhao_nodj
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="tablename"></param>
        /// <param name="xuhao"></param>
        /// <param name="var"></param>
        /// <param name="casenum"></param>
        /// <param name="conn"></param>
        /// <param name="lsgxdmlike2"></param>
        /// <returns></returns>
        public DataTable SelectDataByxuhao_nodj(string dqdm, string tablename, List<string> xuhao, List<string> var, int casenum, ConnectionBase conn, string lsgxdmlike2 = null)
        {
            string sql = string.Empty;
            string vars = string.Empty;
            for (int i = 0; i < var.Count; i++)
            {
                vars += var[i];
                if (i != var.Count - 1)
                {
                    vars += ", ";
                }
            }

            // Joins the xuhao values unquoted into one OR group. For example, [1, 5] gives "
            // (xuhao=1 or xuhao=5 ) ".
            string strWhere = " (";
            for (int i = 0; i < xuhao.Count; i++)
            {
                strWhere += string.Format("xuhao={0} ", xuhao[i]);
                if (i != xuhao.Count - 1)
                {
                    strWhere += "or ";
                }
            }
            strWhere += ") ";
            // Empty dqdm is the top-level case, and only casenum 0 builds a query for it. Any
            // other casenum leaves sql empty, so the method returns null without querying.
            if (dqdm == string.Empty)
            {
                if (casenum == 0)
                {
                    if (string.IsNullOrEmpty(lsgxdmlike2))
                    {
                        // SubString(dqdm,3,7)='0000000' keeps codes whose characters 3 to 9 are
                        // all zeros, such as 130000000. Format argument {3} is not referenced in
                        // this text.
                        sql = string.Format("select xuhao,dqdm, {0} from {1}.dbo.{2} where SubString(dqdm,3,7)='0000000' and {4} order by dqdm,xuhao", vars, SqlHelper.DBDataName, tablename, dqdm, strWhere);                        
                    }
                    else
                    {
                        // lsgxdmlike2 is a complete SQL condition appended verbatim with and, not
                        // a value to match.
                        sql = string.Format("select xuhao,dqdm, {0} from {1}.dbo.{2} where SubString(dqdm,3,7)='0000000' and {4} and {5} order by dqdm,xuhao", vars, SqlHelper.DBDataName, tablename, dqdm, strWhere, lsgxdmlike2);
                    }
                }
                else //DEFAULT
                {
                    sql = string.Empty;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(lsgxdmlike2))
                {
                    // Matches dqdm exactly within the listed xuhao rows, ordered by dqdm and then
                    // xuhao.
                    sql = string.Format("select xuhao,dqdm, {0} from {1}.dbo.{2} where dqdm='{3}' and {4} order by dqdm,xuhao", vars, SqlHelper.DBDataName, tablename, EscapeLiteral(dqdm), strWhere);
                }
                else
                {
                    sql = string.Format("select xuhao,dqdm, {0} from {1}.dbo.{2} where dqdm='{3}' and {4} and {5} order by dqdm,xuhao", vars, SqlHelper.DBDataName, tablename, EscapeLiteral(dqdm), strWhere, lsgxdmlike2);
                }
            }

            DataTable dtQuery = null;
            // The query runs only when sql was built; an empty sql or an empty result both return
            // null.
            if (!string.IsNullOrEmpty(sql))
            {
                dtQuery = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sql, null);
                if (dtQuery == null || dtQuery.Rows.Count == 0)
                {
                    return null;
                }
            }           
            return dtQuery;
        }

        /// <summary>
        /// SelectZ14Data_bydwdm
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="xxlbdm"></param>
        /// <param name="lsgxdm"></param>
        /// <param name="lsgxdmlike1"></param>
        /// <param name="tablename"></param>
        /// <param name="var"></param>
        /// <param name="conn"></param>
        /// <param name="xzqh"></param>
        /// <param name="sxmz"></param>
        /// <param name="gmlq"></param>
        /// <param name="bjsx"></param>
        /// <param name="jjsx"></param>
        /// <param name="lptk"></param>
        /// <param name="dqbs"></param>
        /// <returns></returns>
        public DataTable SelectZ14Data_bydwdm(string dqdm, string xxlbdm, string lsgxdm, string lsgxdmlike1, string tablename, List<string> var, ConnectionBase conn, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs)
        {
            string sql = string.Empty;
            string vars = string.Empty;
            for (int i = 0; i < var.Count; i++)
            {
                vars += var[i];
                if (i != var.Count - 1)
                {
                    vars += ", ";
                }
            }

            // lsgxdm, lsgxdmlike1 and xxlbdm are SQL condition fragments inserted verbatim.
            // lsgxdmlike1 is used only together with lsgxdm, and is wrapped in parentheses so its
            // own ORs stay grouped.
            if (dqdm == "00")
            {
                sql = string.Format("select dqdm,dwdm, {0} from {1}.dbo.{2} ", vars, SqlHelper.DBDataName, tablename);
                // With "00" there is no WHERE yet, so the first fragment present opens it and
                // later ones join with and.
                if (!string.IsNullOrEmpty(lsgxdm))
                {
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
                // The exact dqdm test opens the WHERE here, so every fragment joins with and.
                sql = string.Format("select dqdm,dwdm, {0} from {1}.dbo.{2} where dqdm='{3}' ", vars, SqlHelper.DBDataName, tablename, EscapeLiteral(dqdm));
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

            string filterCondition = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs);
            if (!string.IsNullOrEmpty(filterCondition))
            {
                // The " where " test picks the keyword. Every branch above that opened a WHERE
                // leaves that substring, so only "00" with no fragments starts a new WHERE here.
                // Attribute filters apply through a dqdm IN subquery on regioninfo rather than a
                // join.
                sql += string.Format(sql.Contains(" where ") ? " and dqdm in (select dqdm from regioninfo where {0}) " : " where dqdm in (select dqdm from regioninfo where {0}) ", filterCondition);
            }
            // Format with an empty argument array returns the text unchanged.
            sql += string.Format("  order by dqdm", new object[0]);


            DataTable dtResult = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sql, null);
            if (dtResult == null || dtResult.Rows.Count == 0)
            {
                return null;
            }
            return dtResult;
        }

        /// <summary>
        /// SelectData_bydwdm
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="xxlbdm"></param>
        /// <param name="lsgxdm"></param>
        /// <param name="tablename"></param>
        /// <param name="var"></param>
        /// <param name="conn"></param>
        /// <param name="xzqh"></param>
        /// <param name="sxmz"></param>
        /// <param name="gmlq"></param>
        /// <param name="bjsx"></param>
        /// <param name="jjsx"></param>
        /// <param name="lptk"></param>
        /// <param name="dqbs"></param>
        /// <returns></returns>
        public DataTable SelectData_bydwdm(string dqdm, string xxlbdm, string lsgxdm, string tablename, List<string> var, ConnectionBase conn, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs)
        {
            string sql = string.Empty;
            string vars = string.Empty;
            for (int i = 0; i < var.Count; i++)
            {
                vars += var[i];
                if (i != var.Count - 1)
                {
                    vars += ", ";
                }
            }

            if (dqdm == "00")
            {
                // Unlike SelectZ14Data_bydwdm, the data table is always joined to regioninfo on
                // dqdm, so the attribute filter can name regioninfo columns directly. j.dqdm
                // qualifies the column both tables share.
                sql = string.Format("select j.dqdm,dwdm, {0} from {1}.dbo.{2} j join regioninfo r on j.dqdm=r.dqdm ", vars, SqlHelper.DBDataName, tablename);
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
                sql = string.Format("select j.dqdm,dwdm, {0} from {1}.dbo.{2} j join regioninfo r on j.dqdm=r.dqdm where j.dqdm='{3}' ", vars, SqlHelper.DBDataName, tablename, EscapeLiteral(dqdm));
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

            string filterCondition = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs);
            if (!string.IsNullOrEmpty(filterCondition))
            {
                // Appended with and as one more condition after the WHERE built above.
                sql += string.Format(" and {0} ", filterCondition);
            }
            // Orders by the qualified j.dqdm, because the unqualified name exists in both joined
            // tables.
            sql += string.Format("  order by j.dqdm", new object[0]);


            DataTable dtResult = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sql, null);
            if (dtResult == null || dtResult.Rows.Count == 0)
            {
                return null;
            }
            return dtResult;
        }

        /// <summary>
        /// 教师数据
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="var"></param>
        /// <param name="lsgxdm"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        public double SelectJB(string dqdm, string var, string lsgxdm, ConnectionBase conn)
        {
            // The cache key is the pair of managed thread id and dqdm.
            int currThreadId = Thread.CurrentThread.ManagedThreadId;
            DataTable jbTable;
            lock (jbCacheLock)
            {
                // For example, thread 4 asks for 1301 twice and the table loads once. Thread 9
                // then asks for 1301 and reloads, and thread 4's next call reloads again because
                // the stored id has changed.
                if (currThreadId != this.threadIdCache || string.Compare(dqdm, this.dqdmCache, true) != 0)
                {
                    this.threadIdCache = currThreadId;
                    this.dqdmCache = dqdm;
                    // Loads every jb column for the region through the helper's SQL-only overload
                    // rather than through conn.
                    this.dqdmJBCache = SqlHelper.DataBaseHelper.GetDataTable(string.Format("select * from {0}.dbo.jb where dqdm='{1}'", SqlHelper.DBDataName, EscapeLiteral(dqdm)));
                }
                // Captured under the lock so the rest of the call works on one table even if
                // another thread replaces the cache afterwards.
                jbTable = dqdmJBCache;
            }

            if (jbTable == null)
            {
                return 0;
            }

            // DataTable.Select filters in memory, matching lsgxdm against the reserved column.
            // Doubling quotes also escapes string literals in DataColumn expressions.
            DataRow[] drResults = jbTable.Select(string.Format("reserved='{0}'", EscapeLiteral(lsgxdm)));
            // Reads only the first matching row. var names a column, and the DataRow indexer
            // throws ArgumentException for a name the table lacks.
            if (drResults.Length > 0 && drResults[0][var] != null && drResults[0][var] != DBNull.Value)
            {
                string strValue = drResults[0][var].ToString();
                double dDe = 0;
                // Text that does not parse gives 0, as do a missing row, a DBNull value and a null
                // cache, so callers see 0 in all of these cases.
                if (!double.TryParse(strValue, out dDe))
                {
                    dDe = 0;
                }
                return dDe;
            }
            return 0;
        }

        /// <summary>
        /// 教师数据
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="xzqh"></param>
        /// <param name="sxmz"></param>
        /// <param name="gmlq"></param>
        /// <param name="bjsx"></param>
        /// <param name="jjsx"></param>
        /// <param name="lptk"></param>
        /// <param name="dqbs"></param>
        /// <param name="lsgxdms"></param>
        /// <returns></returns>
        public DataTable SelectJB(string dqdm, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, List<string> lsgxdms)
        {
            // Turns each lsgxdm into an equality and joins them with or inside one and group. For
            // example, [11, 12] gives " and ( j.lsgxdm='11'  or  j.lsgxdm='12' ) ". A null or
            // empty list adds no lsgxdm filter.
            string otherFilter = string.Empty;
            if (lsgxdms != null && lsgxdms.Count > 0)
            {
                string[] arrString = new string[lsgxdms.Count];
                for (int i = 0; i < lsgxdms.Count; i++)
                {
                    arrString[i] = string.Format(" j.lsgxdm='{0}' ", EscapeLiteral(lsgxdms[i]));
                }
                otherFilter = string.Format(" and ({0}) ", string.Join(" or ", arrString));
            }
            
            // jb is joined to regioninfo so the attribute filter can test regioninfo columns. The
            // unqualified jb resolves in the helper connection's current database.
            string sql = string.Format("select * from jb j join regioninfo r on j.dqdm=r.dqdm where j.dqdm='{0}' {1} ", EscapeLiteral(dqdm), otherFilter);

            string filterCondition = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs);
            if (!string.IsNullOrEmpty(filterCondition))
            {
                sql += string.Format(" and {0} ", filterCondition);
            }

            DataTable dtResult = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            if (dtResult == null || dtResult.Rows.Count == 0)
            {
                return null;
            }
            return dtResult;
        }

        /// <summary>
        /// 教育简表SelectJ5
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="var"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        public double SelectJ5(string dqdm, string var, ConnectionBase conn)
        {
            string sql = string.Empty;
            // var is a column name placed in the select list. ExecuteScalar returns the first
            // column of the first row, so only one j5 row is read even when several share the
            // dqdm.
            sql = string.Format("select {0} from {1}.dbo.j5 where dqdm='{2}'", var, SqlHelper.DBDataName, EscapeLiteral(dqdm));
            object o = SqlHelper.DataBaseHelper.ExecuteScalar(conn.InnerConnection, CommandType.Text, sql, null);
            if (o != null && o != DBNull.Value)
            {
                return Convert.ToDouble(o);
            }
            return 0;
        }

        /// <summary>
        /// 教育简表
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable SelectJ5(string dqdm)
        {
            // Returns every j5 column for one exact dqdm, or null when none match.
            string sql = string.Format("select * from j5 where dqdm='{0}' ", EscapeLiteral(dqdm));
            DataTable dtResult = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            if (dtResult == null || dtResult.Rows.Count == 0)
            {
                return null;
            }
            return dtResult;
        }

        /// <summary>
        /// 教育简表
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="lsgxdms"></param>
        /// <returns></returns>
        public DataTable SelectJ5(string dqdm, List<string> lsgxdms)
        {
            // Same OR pattern as SelectJB but on the unqualified lsgxdm column. A null or empty
            // list leaves the dqdm test alone.
            string otherFilter = string.Empty;
            if (lsgxdms != null && lsgxdms.Count > 0)
            {
                string[] arrString = new string[lsgxdms.Count];
                for (int i = 0; i < lsgxdms.Count; i++)
                {
                    arrString[i] = string.Format(" lsgxdm='{0}' ", EscapeLiteral(lsgxdms[i]));
                }
                otherFilter = string.Format(" and ({0}) ", string.Join(" or ", arrString));
            }

            string sql = string.Format("select * from j5 where dqdm='{0}' {1} ", EscapeLiteral(dqdm), otherFilter);
            DataTable dtResult = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            if (dtResult == null || dtResult.Rows.Count == 0)
            {
                return null;
            }
            return dtResult;
        }

        /// <summary>
        /// SelectSumZB
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="levalNum"></param>
        /// <param name="lsjbdms"></param>
        /// <param name="number"></param>
        /// <param name="tablename"></param>
        /// <param name="conn"></param>
        /// <param name="schoolGuoluLevel"></param>
        /// <returns></returns>
        public DataTable SelectSumZB(string dqdm, int levalNum, string[] lsjbdms, int number, string tablename, ConnectionBase conn, string schoolGuoluLevel = null)
        {
            // The levels handled below are -1, 0, 1 and 2; each chooses which child rows are
            // summed into the requested region.
            if (levalNum == 3) //如果是3级的则返回空
            {
                return null;
            }
            // The escaped dqdm serves both as the constant output dqdm and as the LIKE prefix
            // below.
            dqdm = EscapeLiteral(dqdm);
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("select xuhao,'{0}' as dqdm, lsjbdm ", dqdm);
            //求数据总和sum
            for (int i = 1; i <= number; i++)
            {
                // {0:D2} pads the index to two digits, so number 3 gives sum(z01) as z01, sum(z02)
                // as z02, sum(z03) as z03. The table must have columns named this way up to
                // number.
                strSql.AppendFormat(",sum(z{0:D2}) as z{0:D2}", i);
            }

            //求和z5的福数
            if (tablename.ToLower().StartsWith("z5"))
            {
                // Applies when the lowercased table name starts with z5, and adds sums of zf1 and
                // zf2.
                for (int i = 1; i <= 2; i++)
                {
                    strSql.AppendFormat(",sum(zf{0}) as zf{0}", i);
                }
            }
            // levalNum is emitted as a constant levelnum column. dwdm is both selected and
            // grouped, so sums come out per lsjbdm, xuhao and dwdm.
            strSql.AppendFormat(",{0} as levelnum", levalNum);

            strSql.AppendFormat(",dwdm as dwdm");

            StringBuilder lsjbdm = new StringBuilder();
            // lsjbdms become an OR group of unquoted equalities, and Length -= 2 drops the
            // trailing "or". For example, [1, 2] gives " (  lsjbdm=1 or lsjbdm=2  ) ".
            if (lsjbdms != null && lsjbdms.Length != 0)
            {
                lsjbdm.Append(" ( ");
                for (int i = 0; i < lsjbdms.Length; i++)
                {
                    lsjbdm.AppendFormat(" lsjbdm={0} or", lsjbdms[i]);

                }
                lsjbdm.Length -= 2;
                lsjbdm.Append(" ) ");
            }
            else
            {
                // A null or empty array gives 1=1, which keeps every lsjbdm.
                lsjbdm.Append(" 1=1 ");
            }
            //班级填报的数,都可以有
            if (levalNum == -1)
            {
                // Level -1 sums the levelnum 0 rows and skips the row stored under "00" itself.
                strSql.AppendFormat(" from {0}.dbo.{1} WHERE {2} and levelnum=0 and dqdm<>'00'", SqlHelper.DBDataName, tablename, lsjbdm.ToString());
            }
            else if (levalNum == 2)//市里数要判断是全民2字头还是经济民族
            {
                // Level 2 sums the levelnum 3 rows whose dqdm starts with the requested code.
                strSql.AppendFormat(" from {0}.dbo.{1} WHERE {3} and levelnum=3 and dqdm like '{2}%'", SqlHelper.DBDataName, tablename, dqdm, lsjbdm.ToString());
            }
            else if (levalNum == 1)
            {
                if (schoolGuoluLevel != null && schoolGuoluLevel == "4")
                {
                    // With schoolGuoluLevel "4", level 1 also adds rows that are the prefix plus
                    // two characters and then 99A or 99B, with characters 5 and 6 equal to 00. For
                    // example, prefix 1301 matches 13010099A.
                    strSql.AppendFormat(" from {0}.dbo.{1} WHERE {3}  and (levelnum=2 and dqdm like '{2}%' OR ((dqdm LIKE '{2}__99B'OR dqdm LIKE '{2}__99A')AND SUBSTRING (dqdm, 5, 2) = '00'))", SqlHelper.DBDataName, tablename, dqdm, lsjbdm.ToString());
                }
                else
                {
                    strSql.AppendFormat(" from {0}.dbo.{1} WHERE {3}  and levelnum=2 and dqdm like '{2}%'", SqlHelper.DBDataName, tablename, dqdm, lsjbdm.ToString());
                }
            }
            else if (levalNum == 0)//省统计 注意处理的细节
            {
                // The four listed codes take the first branch; for these digit strings the
                // case-insensitive comparison behaves like an exact one.
                bool specialPro = false;//是否为特殊省份
                if (string.Compare(dqdm, "11", true) == 0 || string.Compare(dqdm, "12", true) == 0 || string.Compare(dqdm, "31", true) == 0 || string.Compare(dqdm, "50", true) == 0)
                {
                    specialPro = true;
                }

                if (specialPro)
                {
                    if (schoolGuoluLevel != null && schoolGuoluLevel == "4")
                    {
                        // For the listed codes, level 2 rows under the prefix are summed. With
                        // schoolGuoluLevel "4", rows ending in 99A, 99B or 99C whose characters 3
                        // to 6 are 0000 are added too, such as 11000099A.
                        strSql.AppendFormat(" from {0}.dbo.{1} WHERE {3} and dqdm like '{2}%' and (levelnum=2 or ((dqdm like '%99B' or dqdm LIKE '%99A' or dqdm LIKE '%99C') and SUBSTRING(dqdm,3,4)='0000'))", SqlHelper.DBDataName, tablename, dqdm, lsjbdm.ToString());
                    }
                    else
                    {
                        strSql.AppendFormat(" from {0}.dbo.{1} WHERE {3} and levelnum=2 and dqdm like '{2}%'", SqlHelper.DBDataName, tablename, dqdm, lsjbdm.ToString());
                    }
                }
                else
                {
                    if (schoolGuoluLevel != null && schoolGuoluLevel == "4")
                    {
                        // Other codes sum level 1 rows plus level 2 rows that are nine-character
                        // codes with zeros in positions 3 to 9, such as 130000000.
                        // schoolGuoluLevel "4" again adds the 99A, 99B and 99C rows.
                        strSql.AppendFormat(" from {0}.dbo.{1} WHERE {3} and dqdm like '{2}%' and ( levelnum=1 or (levelnum=2 and LEN(dqdm)=9 and SUBSTRING(dqdm,3,7)='0000000') or ((dqdm like '%99B' or dqdm LIKE '%99A' or dqdm LIKE '%99C') and SUBSTRING(dqdm,3,4)='0000'))", SqlHelper.DBDataName, tablename, dqdm, lsjbdm.ToString());
                    }
                    else
                    {
                        strSql.AppendFormat(" from {0}.dbo.{1} WHERE {3} and dqdm like '{2}%' and ( levelnum=1 or (levelnum=2 and LEN(dqdm)=9 and SUBSTRING(dqdm,3,7)='0000000'))", SqlHelper.DBDataName, tablename, dqdm, lsjbdm.ToString());
                    }
                }
            }
            // The grouping matches the non-aggregated columns: lsjbdm and xuhao come from the
            // rows, and dwdm from the select list above.
            strSql.Append(" GROUP BY lsjbdm, xuhao,dwdm");
            DataTable dtResult = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, strSql.ToString(), null);
            if (dtResult == null || dtResult.Rows.Count == 0)
            {
                return null;
            }
            return dtResult;
        }

        /// <summary>
        /// LoadDatable_z7orz14DataBylsgxs 获取SQL语句
        /// </summary>
        /// <param name="tableDBName">表名</param>
        /// <param name="dqdm"></param>
        /// <param name="sb"></param>
        /// <param name="lsjbdm"></param>
        private void LoadDatable_z7orz14DataBylsgxsm(string tableDBName, string dqdm, StringBuilder sb, string lsjbdm)
        {
            // Appends to the caller's builder. With dqdm "00" the caller has written no WHERE yet,
            // so the lsjbdm test opens it; otherwise it joins with and. A blank lsjbdm appends
            // nothing, not even the LSGXDM conditions below.
            if (lsjbdm != null && lsjbdm.Trim().Length > 0)
            {
                if (dqdm == "00")
                {
                    sb.AppendFormat(" where j.lsjbdm={0} ", lsjbdm);
                }
                else
                {
                    sb.AppendFormat(" and j.lsjbdm={0}", lsjbdm);
                }

                // Table names are compared case-sensitively as passed in, so "Z14" gets the lsjbdm
                // filter but none of these conditions. Each listed (table, lsjbdm) pair adds one
                // OR group on schoolinfo's LSGXDM; pairs not listed add nothing.
                if (tableDBName == "z14" && lsjbdm == "1") //高中
                {
                    sb.AppendFormat("  and (s.LSGXDM=11 or  s.LSGXDM=12 or s.LSGXDM=14)");
                }
                if (tableDBName == "z14" && lsjbdm == "2")//初中
                {
                    sb.AppendFormat(" and (s.LSGXDM=21 or  s.LSGXDM=22 or s.LSGXDM=24)");
                }

                if (tableDBName == "z14_2" && lsjbdm == "0") //初中
                {
                    sb.AppendFormat(" and (s.LSGXDM=14 or s.LSGXDM=24)");
                }

                if (tableDBName == "z14_1" && lsjbdm == "0") //高中
                {
                    sb.AppendFormat(" and (s.LSGXDM=11 or s.LSGXDM=21 or s.LSGXDM=12 or s.LSGXDM=22)");
                }

                if (tableDBName == "z14_1" && lsjbdm == "1") // 普高
                {
                    sb.AppendFormat(" and (s.LSGXDM=11 or s.LSGXDM=12)");
                }
                if (tableDBName == "z14_1" && lsjbdm == "2") //普初
                {
                    sb.AppendFormat(" and (s.LSGXDM=21 or s.LSGXDM=22)");
                }
                if (tableDBName == "z14_1_1" && lsjbdm == "0") //普高
                {
                    sb.AppendFormat(" and (s.LSGXDM=11 or s.LSGXDM=21)");
                }
                if (tableDBName == "z14_1_2" && lsjbdm == "0") // 初中
                {
                    sb.AppendFormat(" and (s.LSGXDM=12 or s.LSGXDM=22)");
                }
            }
        }

        /// <summary>
        /// 院校访问权限
        /// </summary>
        /// <param name="tableDBName"></param>
        /// <param name="dqdm"></param>
        /// <param name="lsjbdm"></param>
        /// <param name="dwdm"></param>
        /// <returns></returns>
        public DataTable LoadDataTable(string tableDBName, string dqdm, string lsjbdm, string dwdm)
        {
            // dqdm and dwdm are escaped for quoted literals. lsjbdm is inserted unquoted, as a
            // number.
            dqdm = EscapeLiteral(dqdm);
            dwdm = EscapeLiteral(dwdm);
            StringBuilder strSql = new StringBuilder();
            // The branch is chosen from the lowercased name, but the SQL text and the helper's
            // name checks use tableDBName as given.
            string tablename = tableDBName.ToLower();

            // z7 and z14 tables join schoolinfo on dwdm = xxdm to add the school name xxmc. Names
            // such as z11 or z1 fall to the last branch.
            if (tablename.StartsWith("z7") || tablename.StartsWith("z14"))
            {
                if (dqdm == "00")
                {
                    strSql.AppendFormat("select j.*,s.xxmc from {0} j join  schoolinfo s on j.dwdm=s.xxdm ", tableDBName);
                    LoadDatable_z7orz14DataBylsgxsm(tableDBName, dqdm, strSql, lsjbdm);
                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        strSql.AppendFormat(" and j.dwdm='{0}'", dwdm);
                    }
                }
                else
                {
                    strSql.AppendFormat("select j.*,s.xxmc from {0} j join schoolinfo s on j.dwdm=s.xxdm ", tableDBName);
                    // Prefix match: a short region code pulls in every code that starts with it.
                    strSql.AppendFormat(" WHERE j.dqdm like '{0}%' ", dqdm);
                    LoadDatable_z7orz14DataBylsgxsm(tableDBName, dqdm, strSql, lsjbdm);
                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        strSql.AppendFormat(" and j.dwdm='{0}'", dwdm);
                    }
                }
                strSql.AppendFormat(" order by j.dwdm ");
            }
            else if (tablename.StartsWith("z8") || tablename.StartsWith("z9") || tablename.StartsWith("z10"))
            {
                if (dqdm == "00")
                {
                    // z8, z9 and z10 rows take the region name dqmc as xxmc, by joining dwdm to
                    // regioninfo.dqdm.
                    strSql.AppendFormat("select j.*,r.dqmc as xxmc from {0} j join regioninfo r on j.dwdm=r.dqdm ", tableDBName);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        strSql.AppendFormat(" where j.lsjbdm={0} ", lsjbdm);
                    }
                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        strSql.AppendFormat(" and j.dwdm='{0}'", dwdm);
                    }
                }
                else
                {
                    strSql.AppendFormat("select j.*,r.dqmc as xxmc from {0} j join regioninfo r on j.dwdm=r.dqdm ", tableDBName);
                    strSql.AppendFormat(" WHERE j.dqdm like '{0}%' ", dqdm);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        strSql.AppendFormat(" and j.lsjbdm={0}", lsjbdm);
                    }
                    if (!string.IsNullOrEmpty(dwdm))
                    {
                        strSql.AppendFormat(" and j.dwdm='{0}'", dwdm);
                    }
                }
                strSql.AppendFormat(" order by j.dqdm ");
            }
            else
            {
                // For other tables, a given dwdm selects that unit's rows under the dqdm prefix.
                // Without dwdm, the query selects rows of exactly dqdm that have no unit.
                strSql.AppendFormat("select * from {0} ", tableDBName);
                if (!string.IsNullOrEmpty(dwdm))
                {
                    strSql.AppendFormat(" WHERE dqdm like '{0}%'", dqdm);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        strSql.AppendFormat(" and lsjbdm={0}", lsjbdm);
                    }
                    strSql.AppendFormat(" and dwdm='{0}'", dwdm);
                    //排序按照xuhao
                    if (dqdm.Length == 9)
                    {
                        // Rows are ordered by xuhao only when dqdm is nine characters; shorter
                        // codes return the prefix match unordered.
                        strSql.AppendFormat(" order by xuhao");
                    }
                }
                else
                {
                    strSql.AppendFormat(" WHERE dqdm='{0}'", dqdm);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        strSql.AppendFormat(" and lsjbdm={0}", lsjbdm);
                    }
                    //没有dwdm的表，dwdm为''或者为null都包含进来
                    strSql.AppendFormat(" and (dwdm is null or dwdm='')");
                    strSql.AppendFormat(" order by xuhao");
                }
            }
            // Returns the helper's table as it is; it may be empty and is not mapped to null.
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql.ToString(), null);
        }

        /// <summary>
        /// 保存教育部填报数
        /// </summary>
        /// <param name="value">填报数</param>
        public void SaveJiaoYuBuLuRuShuJu(double value)
        {
            string strSql = "select count(*) from appvar where KeyName='z00' ";
            // Counts the existing z00 rows to choose between insert and update. ExecuteScalar<int>
            // converts the count.
            int recordNum = SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
            string strSql2 = string.Empty;
            if (recordNum == 0)
            {
                // value is formatted into a quoted string using the current culture, and
                // GetZ1JiaoYuBuLuRuShuJu converts that text back.
                strSql2 = string.Format("insert into appvar(KeyName,Value) VALUES( 'z00', '{0}') ", value);
            }
            else
            {
                // If several z00 rows exist, the update changes all of them.
                strSql2 = string.Format("update appvar set Value='{0}' where KeyName='z00' ", value);
            }
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql2, null);
        }

        /// <summary>
        /// 获取教育部录入数据
        /// </summary>
        /// <returns></returns>
        public double GetZ1JiaoYuBuLuRuShuJu()
        {
            string strSql = "select value from appvar where keyname='z00' ";
            object o = SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, strSql, null);
            if (o != null && o != DBNull.Value)
            {
                return Convert.ToDouble(o);
            }
            return 0;
        }

        /// <summary>
        /// 统计
        /// </summary>
        /// <param name="tableDBName"></param>
        /// <param name="dqdmsArray"></param>
        /// <param name="lsjbdm"></param>
        /// <returns></returns>
        public DataTable LoadDataTable_XZHZ(string tableDBName, string[] dqdmsArray, string lsjbdm)
        {
            StringBuilder strSql = new StringBuilder();
            string tablename = tableDBName.ToLower();
            if (tablename.StartsWith("z7") || tablename.StartsWith("z14"))
            {
                // Each code in dqdmsArray becomes an OR-ed prefix match, and Length -= 2 removes
                // the trailing "or". For example, [11, 12] gives "( j.dqdm like '11%' or j.dqdm
                // like '12%'  )".
                strSql.AppendFormat("select j.*,s.xxmc from {0} j join schoolinfo s on j.dwdm=s.xxdm where (", tableDBName);
                foreach (string dqdm in dqdmsArray)
                {
                    strSql.AppendFormat(" j.dqdm like '{0}%' or", EscapeLiteral(dqdm));
                }
                strSql.Length -= 2;
                strSql.Append(" ) ");
                if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                {
                    strSql.AppendFormat(" and j.lsjbdm={0}", lsjbdm);
                }
                strSql.AppendFormat(" order by j.dwdm ");
            }
            else if (tablename.StartsWith("z8") || tablename.StartsWith("z9") || tablename.StartsWith("z10"))
            {
                // Same OR-ed prefix group as above, with the region name taken from regioninfo as
                // xxmc.
                strSql.AppendFormat("select j.*,r.dqmc as xxmc from {0} j join regioninfo r on j.dwdm=r.dqdm where (", tableDBName);
                foreach (string dqdm in dqdmsArray)
                {
                    strSql.AppendFormat(" j.dqdm like '{0}%' or", EscapeLiteral(dqdm));
                }
                strSql.Length -= 2;
                strSql.Append(" ) ");
                if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                {
                    strSql.AppendFormat(" and j.lsjbdm={0}", lsjbdm);
                }
                strSql.AppendFormat(" order by j.dqdm ");
            }
            else
            {
                // Counts the columns whose names start with z and whose second character is not f,
                // which excludes zf columns. For example, z01, z02 and zf1 give 2.
                string sql = string.Format("select count(name) from syscolumns where id=object_id('{0}') AND name LIKE 'z%' AND SUBSTRING(name,2,1)<>'f' ", EscapeLiteral(tableDBName));
                int countz = SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
                // Every result row is labelled dqdm '00', and lsjbdm is emitted as a constant
                // column.
                strSql.AppendFormat("select xuhao,'00' as dqdm,{0} as lsjbdm ", lsjbdm);
                // Sums z01 through zNN for the counted N, which assumes the z columns are numbered
                // consecutively from z01.
                for (int i = 1; i <= countz; i++)
                {
                    strSql.AppendFormat(",sum(z{0:D2}) as z{0:D2}", i);
                }
                strSql.AppendFormat(" from {0} where (", tableDBName);
                foreach (string dqdm in dqdmsArray)
                {
                    // Here each code matches dqdm exactly, not by prefix.
                    strSql.AppendFormat(" dqdm='{0}' or", EscapeLiteral(dqdm));
                }
                strSql.Length -= 2;
                strSql.Append(" ) ");
                if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                {
                    strSql.AppendFormat(" and lsjbdm={0}", lsjbdm);
                }
                // Drops levelnum 4 rows, then sums across all listed regions for each xuhao.
                strSql.AppendFormat(" and levelnum<>4 group by xuhao ");
            }
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql.ToString(), null);
        }

        /// <summary>
        /// 判断是否是符合筛选条件的县
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="xzqh"></param>
        /// <param name="sxmz"></param>
        /// <param name="gmlq"></param>
        /// <param name="bjsx"></param>
        /// <param name="jjsx"></param>
        /// <param name="lptk"></param>
        /// <param name="dqbs"></param>
        /// <returns></returns>
        public bool IsMatchedXian(string dqdm, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs)
        {
            string filterString = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs);
            // Without attribute filters, this only tests that dqdm exists in regioninfo.
            filterString = string.IsNullOrEmpty(filterString) ? string.Format(" dqdm='{0}' ", EscapeLiteral(dqdm)) : string.Format(" dqdm='{0}' and {1}", EscapeLiteral(dqdm), filterString);

            string sql = string.Format("select count(*) from regioninfo where {0}", filterString);
            object oResult = SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, sql, null);
            if (oResult != null && oResult != DBNull.Value)
            {
                // True when at least one regioninfo row has this dqdm and passes the filters.
                return Convert.ToInt32(oResult) > 0;
            }

            return false;
        }        

        /// <summary>
        /// 根据筛选条件得到Where要过滤的表达式
        /// </summary>
        /// <param name="xzqh"></param>
        /// <param name="sxmz"></param>
        /// <param name="gmlq"></param>
        /// <param name="bjsx"></param>
        /// <param name="jjsx"></param>
        /// <param name="lptk"></param>
        /// <param name="dqbs"></param>
        /// <returns></returns>
        private string GetXianAttributeCondition(string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs)
        {
            // Builds one parenthesized OR group for each non-empty attribute and joins the groups
            // with and. When every input is empty or null, it returns an empty string.
            string where = string.Empty;
            // Values may be separated by ASCII ';' or fullwidth '；'. RemoveEmptyEntries drops the
            // empty pieces that doubled or trailing separators would leave.
            string[] seperators = new string[] { ";", "；" };
            // Quotes are doubled before splitting, so each piece is already escaped.
            xzqh = EscapeLiteral(xzqh);
            sxmz = EscapeLiteral(sxmz);
            gmlq = EscapeLiteral(gmlq);
            bjsx = EscapeLiteral(bjsx);
            jjsx = EscapeLiteral(jjsx);
            lptk = EscapeLiteral(lptk);
            dqbs = EscapeLiteral(dqbs);
            // 院校属性条件

            // xzqh
            if (!string.IsNullOrEmpty(xzqh))
            {
                // For example, xzqh "1;2" gives "( xzqh='1'  or xzqh='2' )". With sxmz "3", the
                // final result is "( xzqh='1'  or xzqh='2' ) and( sxmz='3' ) ".
                string[] stringArray = xzqh.Split(seperators, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < stringArray.Length; i++)
                {
                    if (i == 0)
                    {
                        where += string.Format("( xzqh='{0}' ", stringArray[i]);
                    }
                    else
                    {
                        where += string.Format(" or xzqh='{0}' ", stringArray[i]);
                    }
                }
                where += ")";
            }

            // An and follows each group. The EndsWith checks below stop an attribute that was
            // skipped from adding a second and.
            if (!string.IsNullOrEmpty(where))
            {
                where += " and";
            }

            // sxmz
            if (!string.IsNullOrEmpty(sxmz))
            {
                string[] stringArray = sxmz.Split(seperators, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < stringArray.Length; i++)
                {
                    if (i == 0)
                    {
                        where += string.Format("( sxmz='{0}' ", stringArray[i]);
                    }
                    else
                    {
                        where += string.Format(" or sxmz='{0}' ", stringArray[i]);
                    }
                }
                where += ")";
            }
            if (!string.IsNullOrEmpty(where) && !where.EndsWith("and"))
            {
                where += " and";
            }

            // gmlq
            if (!string.IsNullOrEmpty(gmlq))
            {
                string[] stringArray = gmlq.Split(seperators, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < stringArray.Length; i++)
                {
                    if (i == 0)
                    {
                        where += string.Format("( gmlq='{0}' ", stringArray[i]);
                    }
                    else
                    {
                        where += string.Format(" or gmlq='{0}' ", stringArray[i]);
                    }
                }
                where += ")";
            }
            if (!string.IsNullOrEmpty(where) && !where.EndsWith("and"))
            {
                where += " and";
            }

            // bjsx
            if (!string.IsNullOrEmpty(bjsx))
            {
                string[] stringArray = bjsx.Split(seperators, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < stringArray.Length; i++)
                {
                    if (i == 0)
                    {
                        where += string.Format("( bjsx='{0}' ", stringArray[i]);
                    }
                    else
                    {
                        where += string.Format(" or bjsx='{0}' ", stringArray[i]);
                    }
                }
                where += ")";
            }
            if (!string.IsNullOrEmpty(where) && !where.EndsWith("and"))
            {
                where += " and";
            }

            // jjsx
            if (!string.IsNullOrEmpty(jjsx))
            {
                string[] stringArray = jjsx.Split(seperators, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < stringArray.Length; i++)
                {
                    if (i == 0)
                    {
                        where += string.Format("( jjsx='{0}' ", stringArray[i]);
                    }
                    else
                    {
                        where += string.Format(" or jjsx='{0}' ", stringArray[i]);
                    }
                }
                where += ")";
            }
            if (!string.IsNullOrEmpty(where) && !where.EndsWith("and"))
            {
                where += " and";
            }

            // lptk
            if (!string.IsNullOrEmpty(lptk))
            {
                string[] stringArray = lptk.Split(seperators, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < stringArray.Length; i++)
                {
                    if (i == 0)
                    {
                        where += string.Format("( lptk='{0}' ", stringArray[i]);
                    }
                    else
                    {
                        where += string.Format(" or lptk='{0}' ", stringArray[i]);
                    }
                }
                where += ")";
            }
            if (!string.IsNullOrEmpty(where) && !where.EndsWith("and"))
            {
                where += " and";
            }

            // dqbs
            if (!string.IsNullOrEmpty(dqbs))
            {
                // dqbs values match as substrings of any of educ, prov, city or coun. A % or _
                // inside a value acts as a LIKE wildcard.
                string[] stringArray = dqbs.Split(seperators, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < stringArray.Length; i++)
                {
                    if (i == 0)
                    {
                        where += string.Format("( (educ like '%{0}%' or prov like '%{0}%' or city like '%{0}%' or coun like '%{0}%') ", stringArray[i]);
                    }
                    else
                    {
                        where += string.Format(" or (educ like '%{0}%' or prov like '%{0}%' or city like '%{0}%' or coun like '%{0}%') ", stringArray[i]);
                    }
                }
                where += ")";
            }
            // Strips the trailing and left after the last group. Because the text ends in and,
            // LastIndexOf finds that occurrence.
            if (!string.IsNullOrEmpty(where) && where.EndsWith("and"))
            {
                where = where.Substring(0, where.LastIndexOf("and"));
            }
            return where;
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a '...' SQL literal; for example,
        /// a'b becomes a''b. Null stays null, so callers can still null-test the result. It does
        /// nothing for identifiers or unquoted numbers.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 院校访问权限
        /// </summary>
        /// <param name="dataBaseName"></param>
        /// <param name="tableDBName"></param>
        /// <param name="dqdm"></param>
        /// <param name="lsjbdm"></param>
        /// <returns></returns>
        public DataTable SelectLastDataTableByDataBaseName(string dataBaseName, string tableDBName, string dqdm, string lsjbdm)
        {
            // Uses the same branches as LoadDataTable, but qualifies every object with
            // dataBaseName, joins on j.xxdm instead of j.dwdm, and has no dwdm filter.
            dqdm = EscapeLiteral(dqdm);
            StringBuilder strSql = new StringBuilder();
            string tablename = tableDBName.ToLower();
            if (tablename.StartsWith("z7") || tablename.StartsWith("z14"))
            {
                if (dqdm == "00")
                {
                    strSql.AppendFormat("select j.*,s.xxmc from {1}.dbo.{0} j join  {1}.dbo.schoolinfo s on j.xxdm=s.xxdm ", tableDBName, dataBaseName);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        strSql.AppendFormat(" where j.lsjbdm={0} ", lsjbdm);
                    }
                }
                else
                {
                    strSql.AppendFormat("select j.*,s.xxmc from {1}.dbo.{0} j join {1}.dbo.schoolinfo s on j.xxdm=s.xxdm ", tableDBName, dataBaseName);
                    strSql.AppendFormat(" WHERE j.dqdm like '{0}%' ", dqdm);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        strSql.AppendFormat(" and j.lsjbdm={0}", lsjbdm);
                    }
                }
                strSql.AppendFormat(" order by j.xxdm ");
            }
            else if (tablename.StartsWith("z8") || tablename.StartsWith("z9") || tablename.StartsWith("z10"))
            {
                if (dqdm == "00")
                {
                    strSql.AppendFormat("select j.*,r.dqmc as xxmc from {1}.dbo.{0} j join {1}.dbo.regioninfo r on j.xxdm=r.dqdm ", tableDBName, dataBaseName);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        strSql.AppendFormat(" where j.lsjbdm={0} ", lsjbdm);
                    }
                }
                else
                {
                    strSql.AppendFormat("select j.*,r.dqmc as xxmc from {1}.dbo.{0} j join {1}.dbo.regioninfo r on j.xxdm=r.dqdm ", tableDBName, dataBaseName);
                    strSql.AppendFormat(" WHERE j.dqdm like '{0}%' ", dqdm);
                    if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                    {
                        strSql.AppendFormat(" and j.lsjbdm={0}", lsjbdm);
                    }
                }
                strSql.AppendFormat(" order by j.dqdm ");
            }
            else
            {
                strSql.AppendFormat("select * from {1}.dbo.{0} ", tableDBName, dataBaseName);
                // Other tables match dqdm exactly, with no ordering.
                strSql.AppendFormat(" WHERE dqdm='{0}'", dqdm);
                if (lsjbdm != null && lsjbdm.Trim().Length > 0)
                {
                    strSql.AppendFormat(" and lsjbdm={0}", lsjbdm);
                }
            }
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql.ToString(), null);
        }

        /// <summary>
        /// 教师数据
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable SelectJB(string dqdm)
        {
            string sql = string.Empty;
            // Only a non-empty code other than "00" builds a query. It sums the four jb columns
            // over every code starting with dqdm, grouped by lsgxdm and reserved, and labels each
            // group with dqdm.
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                dqdm = EscapeLiteral(dqdm);
                sql = string.Format("select '{0}' AS dqdm,lsgxdm,reserved,sum(j_zjs_qsnkjczzc)as j_zjs_qsnkjczzc,sum(j_zjs_qsnbfjy) as j_zjs_qsnbfjy,sum(j_zjs_ggczpxzc) as j_zjs_ggczpxzc,sum(j_zjs_ggczbfjy) as j_zjs_ggczbfjy from jb", dqdm);
                sql += string.Format(" where dqdm LIKE '{0}%' GROUP BY lsgxdm,reserved",dqdm);
            }
            
            DataTable dtResult = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            if (dtResult == null || dtResult.Rows.Count == 0)
            {
                return null;
            }
            return dtResult;
        }

        /// <summary>
        /// 得到定点县的学生数据
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="tablename"></param>
        /// <param name="var"></param>
        /// <param name="conn"></param>
        /// <param name="lsgxdm"></param>
        /// <returns></returns>
        public DataTable SelectData_nodj(string dqdm, string tablename, List<string> var, ConnectionBase conn, string lsgxdm = null)
        {
            dqdm = EscapeLiteral(dqdm);
            lsgxdm = EscapeLiteral(lsgxdm);
            string sql = string.Empty;
            string vars = string.Empty;
            for (int i = 0; i < var.Count; i++)
            {
                // Each column becomes sum(col) as col. For example, [a, b] gives " sum(a) as a,
                // sum(b) as b".
                vars += string.Format(" sum({0}) as {0}", var[i]);
                if (i != var.Count - 1)
                {
                    vars += ", ";
                }
            }
            // "00" sums the whole table. Other codes sum every row whose dqdm starts with the
            // code, and label the result with that code.
            if (dqdm == "00")
            {
                sql = string.Format("select '00' as dqdm,lsgxdm,reserved,{0} from {1}.dbo.{2} ", vars, SqlHelper.DBDataName, tablename);
                // A non-null lsgxdm adds a prefix test on lsgxdm; an empty one keeps every row
                // whose lsgxdm is not NULL.
                if (lsgxdm != null)
                {
                    sql = string.Format("select '00' as dqdm,lsgxdm,reserved,{0} from {1}.dbo.{2} where lsgxdm like '{3}%' ", vars, SqlHelper.DBDataName, tablename, lsgxdm);
                }
            }
            else
            {
                sql = string.Format("select '{0}' as dqdm,lsgxdm,reserved,{1} from {2}.dbo.{3} where dqdm like '{4}%' ", dqdm, vars, SqlHelper.DBDataName, tablename, dqdm);
                if (lsgxdm != null)
                {
                    sql = string.Format("select '{0}' as dqdm,lsgxdm,reserved,{1} from {2}.dbo.{3} where dqdm  like '{4}%' and lsgxdm like '{5}%' ", dqdm, vars, SqlHelper.DBDataName, tablename, dqdm, lsgxdm);
                }
            }                
            
            // Each branch above ends in a space before this is appended. The result has one row
            // per (lsgxdm, reserved) pair.
            sql += string.Format("group by lsgxdm,reserved");
            DataTable dtQuery = SqlHelper.DataBaseHelper.GetDataTable(conn.InnerConnection, CommandType.Text, sql, null);
            if (dtQuery == null || dtQuery.Rows.Count == 0)
            {
                return null;
            }
            return dtQuery;
        }

        /// <summary>
        /// 教师数据
        /// </summary>
        /// <param name="xjdqdm"></param>
        /// <param name="isXiangji"></param>
        /// <returns></returns>
        public DataTable SelectJB(string xjdqdm, bool isXiangji)
        {
            string sql = string.Empty;
            // xjdqdm needs at least six characters, or Substring throws
            // ArgumentOutOfRangeException. Codes with 0000 in positions 3 to 6, or 00 in positions
            // 5 and 6, match by their first six characters as a prefix, so 130100 gives like
            // '130100%'.
            if (xjdqdm.Substring(2, 4) == "0000")
            {
                sql = string.Format("select * from jb j join regioninfo r on j.dqdm=r.dqdm where j.dqdm like '{0}%' ", EscapeLiteral(xjdqdm.Substring(0, 6)));
            }
            else if (xjdqdm.Substring(4, 2) == "00")
            {
                // This branch builds the same query as the one above.
                sql = string.Format("select * from jb j join regioninfo r on j.dqdm=r.dqdm where j.dqdm like '{0}%' ", EscapeLiteral(xjdqdm.Substring(0, 6)));
            }
            else
            {
                // Otherwise the first six characters must match exactly; for example, 130102
                // matches only dqdm 130102.
                sql = string.Format("select * from jb j join regioninfo r on j.dqdm=r.dqdm where j.dqdm='{0}' ", EscapeLiteral(xjdqdm.Substring(0, 6)));
            }
            DataTable dtResult = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            if (dtResult == null || dtResult.Rows.Count == 0)
            {
                return null;
            }
            return dtResult;
        }
    }
}
