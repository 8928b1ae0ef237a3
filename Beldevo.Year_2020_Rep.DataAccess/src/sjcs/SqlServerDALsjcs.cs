/*
 * Moves imported data on SQL Server through a staging database, named by CommenTableName.TempDb,
 * into the working database DBDataName. The staging database is rebuilt with empty copies of the
 * target tables and then filled from XML files by bulk copy. Before the transfer, target rows in
 * the user's scope (one school code, a region code prefix, or everything for "00") are deleted
 * inside one transaction. Each transfer statement pairs a delete of the rows being replaced with
 * an INSERT ... SELECT whose column list is read from the target table's catalog. Other members
 * return check queries on region and school state, or correct j_sl_jgs values in j2_1.
 */
using Beldevo.Model.Commen;
using IxvoLia.DataAccess;
using static IxvoLia.DataAccess.SqlHelper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Beldevo.Year_2020_Rep.DataAccess.sjcs
{
    public class SqlServerDALsjcs : MySqlDALsjcs
    {
        /// <summary>
        /// Matches the Initial Catalog or Database key at the start of the string or after a
        /// semicolon, with optional quotes, and takes its trailing semicolon along. When RunSqlFile
        /// replaces it, "Server=s;Database=main;User ID=u" becomes "Server=s;Initial
        /// Catalog='…';User ID=u", with the staging name inside the quotes.
        /// </summary>
        private static Regex sqlServerdatabaseRegex = new Regex(@"(?<=^|;)\s*(Initial Catalog|Database)\s*=\s*[\']?[^;']+[\']?\s*(;|$)", RegexOptions.IgnoreCase);

        //创建临时数据库
        public override void CreateTempDatabaseOrClearData(int userType)
        {
            var tableNames = GetCreateTableNames(userType);
            StringBuilder sb = new StringBuilder();
            // SINGLE_USER WITH ROLLBACK IMMEDIATE disconnects other sessions and rolls back their
            // work, so open connections cannot block the DROP. Each half repeats the DB_ID check,
            // so the batch does nothing when the database is absent.
            string sql = string.Format(@"IF DB_ID('{0}') IS NOT NULL ALTER DATABASE {0} SET SINGLE_USER with ROLLBACK IMMEDIATE IF DB_ID('{0}') IS NOT NULL DROP DATABASE {0}", CommenTableName.TempDb);
            DataBaseHelper.ExecuteNonQuery(sql);
            // The database was just dropped, so this lookup normally returns no row and the create
            // branch runs. The delete branch applies only when the drop left the database in
            // place.
            sql = string.Format(@"SELECT name FROM master.dbo.sysdatabases WHERE name = '{0}'; ",
                                   CommenTableName.TempDb);
            DataTable dt = DataBaseHelper.GetDataTable(sql);
            sb.Clear();
            if (dt.Rows.Count == 0)//不存在，建TempDb数据库
            {
                sql = string.Format(@" create DATABASE {0};", CommenTableName.TempDb);
                DataBaseHelper.ExecuteNonQuery(sql);
                foreach (string name in tableNames)
                {
                    // SELECT INTO with WHERE 1=0 copies each DBDataName table's column layout
                    // without any rows. All statements are collected and run as one batch after
                    // the loop.
                    sql = string.Format(@"select * into {0}.dbo.{1} from {2}.dbo.{1} WHERE 1=0 ;", CommenTableName.TempDb, name, DBDataName);
                    sb.Append(sql);
                }
            }
            else
            {
                foreach (string name in tableNames)
                {
                    // Existing staging tables are emptied rather than recreated, so they keep
                    // their current layout.
                    sql = string.Format(@"delete from  {0}.dbo.{1}  ;", CommenTableName.TempDb, name);
                    sb.Append(sql);
                }
            }
            sql = sb.ToString();
            DataBaseHelper.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Same steps as CreateTempDatabaseOrClearData, but for one table. The whole staging
        /// database is dropped first, so any other staging tables are lost and only this one is
        /// recreated.
        /// </summary>
        public override void CreateTempTable(string tableName)
        {
            StringBuilder sb = new StringBuilder();
            string sql = string.Format(@"IF DB_ID('{0}') IS NOT NULL ALTER DATABASE {0} SET SINGLE_USER with ROLLBACK IMMEDIATE IF DB_ID('{0}') IS NOT NULL DROP DATABASE {0}", CommenTableName.TempDb);
            DataBaseHelper.ExecuteNonQuery(sql);
            sql = string.Format(@"SELECT name FROM master.dbo.sysdatabases WHERE name = '{0}'; ",
                                   CommenTableName.TempDb);
            DataTable dt = DataBaseHelper.GetDataTable(sql);
            sb.Clear();
            if (dt.Rows.Count == 0)//不存在，建TempDb数据库
            {
                sql = string.Format(@" create DATABASE {0};", CommenTableName.TempDb);
                DataBaseHelper.ExecuteNonQuery(sql);

                sql = string.Format(@"select * into {0}.dbo.{1} from {2}.dbo.{1} WHERE 1=0 ;", CommenTableName.TempDb, tableName, DBDataName);
                sb.Append(sql);
            }
            else
            {
                sql = string.Format(@"delete from  {0}.dbo.{1}  ;", CommenTableName.TempDb, tableName);
                sb.Append(sql);
            }
            sql = sb.ToString();
            DataBaseHelper.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Builds one DELETE per table against DBDataName, scoped by the caller. DQDM "00" deletes
        /// every row, a school user deletes rows with its exact dwdm, and any other user deletes
        /// rows whose dqdm starts with DQDM; for example, "4201" gives WHERE dqdm LIKE '4201%'. The
        /// "00" check comes first, so a school user with DQDM "00" still clears whole tables.
        /// </summary>
        protected override List<string> BuildDeleteDbFromTempDbSql(List<string> tables, bool IsSchoolUser, string DWDM, string DQDM)
        {
            string sqlAppend = "";


            if (DQDM == "00")
            {
                sqlAppend = "";
            }
            else if (IsSchoolUser)
            {
                // Single quotes in the code are doubled, so the value stays inside the SQL string
                // literal.
                sqlAppend = string.Format("WHERE dwdm='{0}' ", EscapeSqlLiteral(DWDM));
            }
            else
            {
                sqlAppend = string.Format("WHERE dqdm LIKE '{0}%' ", EscapeSqlLiteral(DQDM));
            }
            var sqlList = new List<string>();

            foreach (var tableName in tables)
            {
                var sql = string.Format("DELETE FROM {2}.dbo.{0} {1}; ", tableName, sqlAppend, DBDataName);
                sqlList.Add(sql);
            }

            return sqlList;
        }

        /// <summary>
        /// Returns one delete-plus-insert batch per table and also appends each batch to sb for the
        /// caller. Rows to replace are keyed from the staging jtable_data_state table: fxbvalid
        /// tables by dqdm, other tables by dwdm.
        /// </summary>
        protected override List<string> BuildInsertDbFromTempDbSql(List<string> tables, StringBuilder sb)
        {
            var sqlList = new List<string>();

            string sql;
            foreach (string name in tables)
            {
                sql = null;
                // The match is case-insensitive, so any table whose name contains fxbvalid takes
                // this branch. After 2018 the fxbvalidtiporiginal copy is cleared too, matching
                // the extra insert that GetInsertSql adds for fxbvalidtip.
                if (name.ToLower().Contains("fxbvalid"))
                {
                    sql = string.Format(@"DELETE FROM {2}.dbo.{1} WHERE {2}.dbo.{1}.dqdm IN (SELECT dqdm FROM {0}.dbo.jtable_data_state);", CommenTableName.TempDb, name, DBDataName);
                    if (DBDataYear > 2018)
                    {
                        sql += string.Format(@"DELETE FROM {2}.dbo.{1} WHERE {2}.dbo.{1}.dqdm IN (SELECT dqdm FROM {0}.dbo.jtable_data_state);", CommenTableName.TempDb, "fxbvalidtiporiginal", DBDataName);
                    }
                }
                else if (name != CommenTableName.changedqdm && name != CommenTableName.transregionalschool)
                {
                    sql = string.Format(@"DELETE FROM {2}.dbo.{1} WHERE {2}.dbo.{1}.dwdm IN (SELECT dwdm FROM {0}.dbo.jtable_data_state);", CommenTableName.TempDb, name, DBDataName);
                }
                // For changedqdm and transregionalschool, sql is still null here. C# concatenation
                // treats null as empty, so those tables get only the insert and keep their
                // existing rows.
                sql += GetInsertSql(name);
                sb.Append(sql);
                sqlList.Add(sql);
            }

            return sqlList;
        }

        /// <summary>
        /// Here the delete key comes from each staging table itself. Rows in DBDataName whose dqdm
        /// appears in the staged copy of the same table are replaced.
        /// </summary>
        protected override List<string> BuildInsertDbFromTempDbSqlByTableName(List<string> tables, StringBuilder sb)
        {
            var sqlList = new List<string>();

            string sql;
            foreach (string name in tables)
            {
                sql = string.Format(@"DELETE FROM {2}.dbo.{1} WHERE {2}.dbo.{1}.dqdm IN (SELECT dqdm FROM {0}.dbo.{1});", CommenTableName.TempDb, name, DBDataName);

                sql += GetInsertSql(name);
                sb.Append(sql);
                sqlList.Add(sql);
            }

            return sqlList;
        }

        /// <summary>
        /// Doubles single quotes for use inside a T-SQL string literal. Null stays null, which
        /// string.Format writes as empty text.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Reads the column names of user table tableName in DBDataName from the catalog views and
        /// joins them with commas, leaving out recordid and id in any letter case. For columns ID,
        /// dwdm and dqdm the result is " dwdm, dqdm". max(id) picks a single object when several
        /// match, and the result is empty if the table is not found.
        /// </summary>
        private string GetFieldes(string tableName)
        {
            var fieldes = "";
            var sql = string.Format(@"select name from {1}.dbo.syscolumns where id=(select max(id) from {1}.dbo.sysobjects where xtype='u' and name='{0}')", tableName, DBDataName);
            DataTable dt = DataBaseHelper.GetDataTable(sql);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var colName = dt.Rows[i][0].ToString().ToLower();
                if (colName == "recordid" || colName == "id")
                {
                    continue;
                }
                sb.AppendFormat(" {0},", dt.Rows[i][0]);
            }
            if (sb.Length < 1)
            {
                return fieldes;
            }
            // Drops the trailing comma left by the last AppendFormat.
            sb.Length -= 1;
            fieldes = sb.ToString();
            return fieldes;
        }

        /// <summary>
        /// Reads every staged j5 row.
        /// </summary>
        protected override string GetJ5Sql()
        {
            return string.Format(@"SELECT * FROM {0}.dbo.j5", CommenTableName.TempDb);
        }

        /// <summary>
        /// The column list comes from the DBDataName table and serves as both the insert list and
        /// the select list. The staged table must therefore have every one of those columns, as the
        /// SELECT INTO copies do.
        /// </summary>
        protected override string GetInsertSql(string tablename)
        {
            StringBuilder sb = new StringBuilder();
            var fieldes = GetFieldes(tablename);

            if (tablename.ToLower() == "fxbvalidtip" && DBDataYear > 2018)
            {
                sb.AppendFormat(@"INSERT INTO {2}.dbo.{1}  ({3} )  ( SELECT {3} from {0}.dbo.fxbvalidtip);", CommenTableName.TempDb, "fxbvalidtiporiginal", DBDataName, fieldes);
            }

            sb.AppendFormat(@"INSERT INTO {2}.dbo.{1}  ({3} )  ( SELECT {3} from {0}.dbo.{1});", CommenTableName.TempDb, tablename, DBDataName, fieldes);
            return sb.ToString();
        }

        /// <summary>
        /// Same copy as GetInsertSql, but limited to the rows of one dwdm.
        /// </summary>
        protected override string GetInsertJ5Sql(string tablename, string dwdm)
        {
            StringBuilder sb = new StringBuilder();
            var fieldes = GetFieldes(tablename);

            sb.AppendFormat(@"INSERT INTO {2}.dbo.{1}  ({3} )  ( SELECT {3} from {0}.dbo.{1} where {0}.dbo.{1}.dwdm='{4}');", CommenTableName.TempDb, tablename, DBDataName, fieldes, EscapeSqlLiteral(dwdm));
            return sb.ToString();
        }

        /// <summary>
        /// filePath names a directory. With no tableName every .xml file in it is loaded; otherwise
        /// only tableName.xml is. All files go through one connection opened on the staging
        /// database.
        /// </summary>
        public override void RunSqlFile(string filePath, string tableName = null)
        {
            var sqlNameInfo = new System.IO.DirectoryInfo(filePath);
            System.IO.FileInfo[] sqlpaths = string.IsNullOrEmpty(tableName) ? sqlNameInfo.GetFiles("*.xml") : sqlNameInfo.GetFiles(tableName + ".xml");

            var connStr = sqlServerdatabaseRegex.Replace(ConnectionManager.Instance.ConnectionString.ToString(), string.Format(@"Initial Catalog='{0}';", CommenTableName.TempDb));

            // Pooling is switched off unless the string already contains the lowercase text
            // "pooling". With pooling off, disposing the connection closes the physical connection
            // to the staging database.
            if (!connStr.Contains("pooling"))
            {
                connStr += ";pooling=false";
            }
            // Only the server and catalog are written to the log, which keeps credentials out of
            // it.
            var logConnStr = new SqlConnectionStringBuilder(connStr);
            Loger.Debug(string.Format("{0};{1}", logConnStr.DataSource, logConnStr.InitialCatalog));
            using (SqlConnection tempConn = new SqlConnection(connStr))
            {
                tempConn.Open();
                string tableName1 = "";
                foreach (System.IO.FileInfo file in sqlpaths)
                {
                    try
                    {
                        tableName1 = file.Name.Replace(".xml", "");
                        tableName1 = "dbo." + tableName1;
                        var ds = new DataSet(tableName1);
                        ds.ReadXml(file.FullName);
                        if (ds.Tables != null && ds.Tables.Count > 0)
                        {
                            // The table name inside the XML replaces the name taken from the file
                            // name as the bulk copy target.
                            tableName1 = "dbo." + ds.Tables[0].TableName;
                            DataBaseHelper.WriteDataBySqlBulkCopy(ds.Tables[0], tableName1, tempConn, false, ",");
                        }
                    }
                    catch (Exception ex)
                    {
                        Loger.Debug(ex);
                        // Any failure ends the loop, so files after the failing one are not
                        // loaded.
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a count of schools in use (SYQK=1, ZXXLB&lt;2) whose state in jtable_data_state
        /// is below 2, with a missing state counting as 0. "00" counts all regions, "65" counts
        /// codes starting with 65 except those starting with 6553, and any other code counts its
        /// own prefix.
        /// </summary>
        protected override string RegionHasAllDataSql(string DQDM)
        {
            string hasalldatasql = null;
            if (DQDM == "00")
            {
                hasalldatasql = string.Format(@"SELECT COUNT(*) FROM ( SELECT s.*,ISNULL( d.State,0) AS State FROM schoolinfo s LEFT JOIN jtable_data_state d ON s.XXDM=d.DWDM WHERE s.SYQK=1 AND ZXXLB<2 ) AS t WHERE t.State<2", DQDM);
            }
            else if (DQDM == "65")
            {
                // DQDM is the fixed value "65" in this branch, so the literal needs no escaping.
                hasalldatasql = string.Format(@"SELECT COUNT(*) FROM ( SELECT s.*,ISNULL( d.State,0) AS State FROM schoolinfo s LEFT JOIN jtable_data_state d ON s.XXDM=d.DWDM WHERE s.SYQK=1 AND ZXXLB<2 ) AS t WHERE t.State<2 AND t.dqdm LIKE '{0}%'  AND SUBSTRING(t.dqdm,1,4)!='6553'  ", DQDM);

            }
            else
            {
                hasalldatasql = string.Format(@"SELECT COUNT(*) FROM ( SELECT s.*,ISNULL( d.State,0) AS State FROM schoolinfo s LEFT JOIN jtable_data_state d ON s.XXDM=d.DWDM WHERE s.SYQK=1 AND ZXXLB<2 ) AS t WHERE t.State<2 AND t.dqdm LIKE '{0}%'  ", EscapeSqlLiteral(DQDM));
            }
            return hasalldatasql;
        }

        /// <summary>
        /// Returns the codes of regions whose levelNum is not 3 and whose state is anything other
        /// than 2, with a missing state counting as 0. "00" covers all regions; any other code
        /// covers its prefix.
        /// </summary>
        protected override string J3j4j5HasAllDataSql(string DQDM)
        {
            string hasalldatasql = null;
            if (DQDM == "00")
            {
                hasalldatasql = string.Format(@"SELECT t.DQDM FROM ( SELECT s.*,ISNULL( d.State,0) AS State FROM regioninfo  s LEFT JOIN jtable_data_state d ON s.DQDM=d.DWDM  WHERE s.levelNum!=3) AS t WHERE t.State!=2 ", DQDM);
            }
            else
            {
                hasalldatasql = string.Format(@"SELECT t.DQDM FROM ( SELECT s.*,ISNULL( d.State,0) AS State FROM regioninfo  s LEFT JOIN jtable_data_state d ON s.DQDM=d.DWDM  WHERE s.levelNum!=3) AS t WHERE t.State!=2 AND t.dqdm LIKE '{0}%' ", EscapeSqlLiteral(DQDM));
            }
            return hasalldatasql;
        }

        protected override string GetClearjtable_data_stateDataSql()
        {
            // Removes staged state rows whose dwdm is nine characters long (LEN ignores trailing
            // spaces).
            return string.Format(@"delete from {0}.dbo.jtable_data_state where len( dwdm) =9", CommenTableName.TempDb);
        }

        /// <summary>
        /// Copies schoolinfo.JGS into j2_1.j_sl_jgs for rows with zxxcfxxlb 0 where the two differ,
        /// inside the caller's transaction. Table names are unqualified, so the connection's
        /// current database is used; UpdateJGS does the same against a named database.
        /// </summary>
        protected override void updateJGS(DbTransaction sqlTrans)
        {
            string strSql = @"UPDATE j2_1 SET j2_1.j_sl_jgs=schoolinfo.JGS FROM j2_1,schoolinfo WHERE j2_1.dwdm=schoolinfo.xxdm and j2_1.zxxcfxxlb=0 AND j2_1.j_sl_jgs!=schoolinfo.JGS";
            DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, strSql);
        }

        /// <summary>
        /// Runs six updates as one batch in the caller's transaction. For each parent category P
        /// (412, 415, 414) it picks the dwdm values whose rows with xxlbdm P, excluding P's own
        /// row, sum to a j_sl_jgs different from P's row. For 412, row 411 takes P's value and row
        /// 413 becomes 0. For 415, row 411 takes P's value and rows 413 and 61 become 0. For 414,
        /// row 413 takes P's value and row 61 becomes 0.
        /// </summary>
        protected override void Updat_j_sl_jgs(DbTransaction sqlTrans)
        {
            Loger.Debug("Updat_j_sl_jgs");
            StringBuilder sb = new StringBuilder();
            // Example: if a dwdm's rows under xxlbdm 412, other than the 412 row itself, sum to 3
            // while its 412 row holds 5, its 411 row is set to 5.
            sb.Append(@"UPDATE aaa SET  aaa.j_sl_jgs= bbb.j_sl_jgs
from j2_1 aaa,j2_1 bbb 
WHERE aaa.dwdm=bbb.dwdm AND  aaa.zxxcfxxlb='411' AND  bbb.zxxcfxxlb='412' AND   aaa.dwdm IN (SELECT a.dwdm FROM 
(SELECT dwdm, SUM(j_sl_jgs) j_sl_jgs FROM j2_1 WHERE xxlbdm='412' AND zxxcfxxlb<>'412' GROUP BY dwdm) a,
(SELECT dwdm,j_sl_jgs FROM j2_1 WHERE xxlbdm='412' AND zxxcfxxlb='412') b WHERE a.dwdm=b.dwdm AND a.j_sl_jgs<>b.j_sl_jgs)  ; ");
            sb.Append(@"UPDATE j2_1  SET  j2_1.j_sl_jgs=0
WHERE   j2_1.zxxcfxxlb='413' AND   j2_1.dwdm IN (SELECT a.dwdm FROM 
(SELECT dwdm, SUM(j_sl_jgs) j_sl_jgs FROM j2_1 WHERE xxlbdm='412' AND zxxcfxxlb<>'412' GROUP BY dwdm) a,
(SELECT dwdm,j_sl_jgs FROM j2_1 WHERE xxlbdm='412' AND zxxcfxxlb='412') b WHERE a.dwdm=b.dwdm AND a.j_sl_jgs<>b.j_sl_jgs) ; ");

            sb.Append(@"UPDATE aaa SET  aaa.j_sl_jgs= bbb.j_sl_jgs
from j2_1 aaa,j2_1 bbb 
WHERE aaa.dwdm=bbb.dwdm AND  aaa.zxxcfxxlb='411' AND  bbb.zxxcfxxlb='415' AND   aaa.dwdm IN(SELECT a.dwdm FROM 
(SELECT dwdm, SUM(j_sl_jgs) j_sl_jgs FROM j2_1 WHERE xxlbdm='415' AND zxxcfxxlb<>'415' GROUP BY dwdm) a,
(SELECT dwdm,j_sl_jgs FROM j2_1 WHERE xxlbdm='415' AND zxxcfxxlb='415') b WHERE a.dwdm=b.dwdm AND a.j_sl_jgs<>b.j_sl_jgs) ;
");
            sb.Append(@"UPDATE j2_1  SET  j2_1.j_sl_jgs=0
WHERE   j2_1.zxxcfxxlb='413' AND   j2_1.dwdm IN (SELECT a.dwdm FROM 
(SELECT dwdm, SUM(j_sl_jgs) j_sl_jgs FROM j2_1 WHERE xxlbdm='415' AND zxxcfxxlb<>'415' GROUP BY dwdm) a,
(SELECT dwdm,j_sl_jgs FROM j2_1 WHERE xxlbdm='415' AND zxxcfxxlb='415') b WHERE a.dwdm=b.dwdm AND a.j_sl_jgs<>b.j_sl_jgs) ; ");

            sb.Append(@"UPDATE j2_1  SET  j2_1.j_sl_jgs=0
WHERE  j2_1.zxxcfxxlb='61'  AND   j2_1.dwdm IN (SELECT a.dwdm FROM 
(SELECT dwdm, SUM(j_sl_jgs) j_sl_jgs FROM j2_1 WHERE xxlbdm='415' AND zxxcfxxlb<>'415' GROUP BY dwdm) a,
(SELECT dwdm,j_sl_jgs FROM j2_1 WHERE xxlbdm='415' AND zxxcfxxlb='415') b WHERE a.dwdm=b.dwdm AND a.j_sl_jgs<>b.j_sl_jgs) ; ");

            // Each statement re-evaluates its subquery against the table as the earlier statements
            // left it. This one runs after the 415 steps, so a 413 row zeroed there can receive
            // the 414 value here.
            sb.Append(@"UPDATE aaa SET  aaa.j_sl_jgs= bbb.j_sl_jgs
from j2_1 aaa,j2_1 bbb 
WHERE aaa.dwdm=bbb.dwdm AND  aaa.zxxcfxxlb='413' AND  bbb.zxxcfxxlb='414' AND   aaa.dwdm IN (SELECT a.dwdm FROM 
(SELECT dwdm, SUM(j_sl_jgs) j_sl_jgs FROM j2_1 WHERE xxlbdm='414' AND zxxcfxxlb<>'414' GROUP BY dwdm) a,
(SELECT dwdm,j_sl_jgs FROM j2_1 WHERE xxlbdm='414' AND zxxcfxxlb='414') b WHERE a.dwdm=b.dwdm AND a.j_sl_jgs<>b.j_sl_jgs) ; ");

            sb.Append(@"UPDATE j2_1  SET  j2_1.j_sl_jgs=0
WHERE  j2_1.zxxcfxxlb='61' AND   j2_1.dwdm IN (SELECT a.dwdm FROM 
(SELECT dwdm, SUM(j_sl_jgs) j_sl_jgs FROM j2_1 WHERE xxlbdm='414' AND zxxcfxxlb<>'414' GROUP BY dwdm) a,
(SELECT dwdm,j_sl_jgs FROM j2_1 WHERE xxlbdm='414' AND zxxcfxxlb='414') b WHERE a.dwdm=b.dwdm AND a.j_sl_jgs<>b.j_sl_jgs); ");

            string strSql = sb.ToString();
            var result = DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, strSql);
            // Logs the affected row count returned for the whole batch.
            Loger.Debug(result);
        }

        /// <summary>
        /// Marks staged fxbvalidtip rows in importdatatemp with tjzj 2 when the current database
        /// has a row with the same DQDM, FXBDM and FXBZB that has TJZJ 1 or 4 and differs in at
        /// least one listed value column. Under !=, a NULL on either side does not count as a
        /// difference.
        /// </summary>
        public override void UpdateFxbValidTip()
        {
            string strSql = @"UPDATE t3 SET t3.tjzj=2 FROM importdatatemp.dbo.fxbvalidtip t3,( SELECT org.DQDM as DQDM,org.FXBDM as FXBDM,org.FXBZB as FXBZB
                           FROM fxbvalidtip  as org JOIN importdatatemp.dbo.fxbvalidtip as temp ON org.DQDM = temp.DQDM
                           AND org.FXBDM = temp.FXBDM AND org.FXBZB = temp.FXBZB
                           AND (org.lastNum != temp.lastNum OR org.currentNum != temp.currentNum
	                       OR org.ZENGJIAN != temp.ZENGJIAN OR org.changType != temp.changType
	                       OR org.changReason != temp.changReason
	                       OR org.changExplain != temp.changExplain
                           ) AND (org.TJZJ=1 or org.TJZJ=4)) as t4 WHERE t3.DQDM = t4.DQDM AND t3.FXBDM=t4.FXBDM AND t3.FXBZB=t4.FXBZB;";
            DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql);
        }

        /// <summary>
        /// 删除跨区校为空的数据 2019-05-29
        /// </summary>
        public override void DeleteTransRegionalSchoolXxdmEmpty(string strDbName, string tableName)
        {
            string strSql = string.Empty;

            if (string.IsNullOrEmpty(strDbName))
            {
                strSql = string.Format(@"DELETE FROM dbo.{0} WHERE LEN(xxdm)=0;", tableName);
            }
            else
            {
                strSql = string.Format(@"DELETE FROM {0}.dbo.{1} WHERE LEN(xxdm)=0;", strDbName, tableName);
            }

            DataBaseHelper
                .ExecuteNonQuery(strSql);

        }

        /// <summary>
        /// With a null transaction the update runs on its own; otherwise it joins the caller's
        /// transaction.
        /// </summary>
        public override void UpdateJGS(DbTransaction sqlTrans, string dataBaseName)
        {
            string strSql = string.Format(@"UPDATE j SET j.j_sl_jgs = s.JGS FROM {0}.dbo.j2_1 j INNER JOIN {0}.dbo.schoolinfo s ON j.dwdm = s.XXDM WHERE j.zxxcfxxlb = 0 AND j.j_sl_jgs <> s.JGS;", dataBaseName);
            if (sqlTrans == null)
            {
                DataBaseHelper.ExecuteNonQuery(CommandType.Text, strSql);
            }
            else
            {
                DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, strSql);
            }
        }

        /// <summary>
        /// Loads every XML file in the directory whose base name is in tableNames into DBDataName,
        /// one task per file, and blocks until all tasks finish. A failure in any task surfaces
        /// from WaitAll as an AggregateException.
        /// </summary>
        public override void ExecuteSqlFile(string filePath, List<string> tableNames)
        {
            var sqlNameInfo = new System.IO.DirectoryInfo(filePath);
            var sqlpaths = sqlNameInfo.GetFiles("*.xml").ToList();

            var tks = new Task[sqlpaths.Count];
            for (int i = 0; i < sqlpaths.Count; i++)
            {
                FileInfo item = sqlpaths[i];
                tks[i] = Task.Factory.StartNew(delegate
                {
                    try
                    {
                        // Strips either a ".xml" suffix or a numbered ".N.xml" suffix, so
                        // "j2_1.xml" and "j2_1.3.xml" both match the name j2_1.
                        if (tableNames.Contains(Regex.Replace(item.Name, @".xml$|\.\d+\.xml$", "")))
                        {
                            var tableName1 = item.Name.Replace(".xml", "");
                            tableName1 = "dbo." + tableName1;
                            var ds = new DataSet(tableName1);
                            ds.ReadXml(item.FullName);
                            if (ds.Tables != null && ds.Tables.Count > 0)
                            {
                                tableName1 = string.Format("{0}.dbo.{1}", DBDataName, ds.Tables[0].TableName);
                                DataBaseHelper.WriteDataBySqlBulkCopy(ds.Tables[0], tableName1, null, true, ",");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Loger.Debug(ex);
                        throw ex;
                    }
                });
            }
            Task.WaitAll(tks);
        }

        /// <summary>
        /// From 2019 on, rebuilds fxbvalidtiporiginal from fxbvalidtip in DBDataName. For "00" the
        /// table is truncated and refilled completely; otherwise only rows whose dqdm starts with
        /// the given code are deleted and copied back.
        /// </summary>
        public override void FillFxbvalidtiporiginal(string dqdm)
        {
            if (DBDataYear < 2019)
            {
                return;
            }
            var sql = dqdm == "00" ? string.Format(@"TRUNCATE TABLE {0}.dbo.fxbvalidtiporiginal;", DBDataName) : string.Format(@"DELETE FROM {1}.dbo.fxbvalidtiporiginal WHERE dqdm LIKE '{0}%';", EscapeSqlLiteral(dqdm), DBDataName);
            DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);

            var fieldes = GetFieldes("fxbvalidtip");

            sql = dqdm == "00" ? string.Format(@"INSERT INTO {1}.dbo.fxbvalidtiporiginal ({0}) (SELECT {0} FROM {1}.dbo.fxbvalidtip);", fieldes, DBDataName) : string.Format(@"INSERT INTO {2}.dbo.fxbvalidtiporiginal ({0}) (SELECT {0} FROM {2}.dbo.fxbvalidtip where dqdm like '{1}%');", fieldes, EscapeSqlLiteral(dqdm), DBDataName);
            DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
        }


        /// <summary>
        /// Collects delete statements for this user's tables and scope, then runs them in one
        /// transaction. With clearData false nothing is executed and the empty transaction is
        /// committed.
        /// </summary>
        public override void ClearBeforeInsert(bool clearData, int userType, bool IsSchoolUser, string DWDM, string DQDM, bool onlyZiChan, bool isJ3J4J5)
        {
            var sqlCmdList = new List<string>();
            var tables = GetInsertTableNames(userType, IsSchoolUser, onlyZiChan, isJ3J4J5);

            if (!IsSchoolUser && isJ3J4J5)
            {
                // j5 is taken out of the list before the J3J4J5 deletes are built, so those
                // deletes do not clear it.
                tables.Remove(CommenTableName.j5);
                sqlCmdList.AddRange(BuildDeleteJ3J4J5Sql(tables, DQDM));
            }
            else
            {
                sqlCmdList.AddRange(BuildDeleteDbFromTempDbSql(tables, IsSchoolUser, DWDM, DQDM));
            }
            if (CommenTableName.HasfxbLastyear)
            {
                // The previous-year fxb tables are cleared with the same school or region scope.
                sqlCmdList.AddRange(BuildDeleteDbFromTempDbSql(TablesFxbLastyear, IsSchoolUser, DWDM, DQDM));
            }
            using (ConnectionBase connection = ConnectionManager.Instance.Pop())
            {
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                using (DbTransaction sqlTrans = connection.BeginTransaction())
                {
                    try
                    {
                        if (clearData)
                        {
                            //清空表
                            foreach (var sql in sqlCmdList)
                            {
                                DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, sql);
                            }
                        }
                        sqlTrans.Commit();
                    }
                    catch (Exception ex)
                    {
                        Loger.Debug(ex);
                        try
                        {
                            // If the rollback itself fails, that error is thrown instead of the
                            // original one.
                            sqlTrans.Rollback();
                            sqlTrans.Dispose();
                            connection.Close();
                        }
                        catch (Exception e)
                        {
                            Loger.Debug(e);
                            throw;
                        }
                        throw ex;
                    }
                }
            }
        }
    }
}
