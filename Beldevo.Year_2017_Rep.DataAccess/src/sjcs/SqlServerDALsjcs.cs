/*
 * Prepares a separate temp database on SQL Server, fills it from XML files, and moves its rows
 * back into the main database named by DBDataName. CreateTempDatabaseOrClearData drops and
 * recreates the temp database, or empties its tables, before RunSqlFile bulk-loads one table per
 * XML file. The Build* methods then produce DELETE-then-INSERT statements per table, each appended
 * to the caller's StringBuilder and also returned as a list. GetInsertSql and GetInsertJ5Sql use
 * GetFieldes, which reads the column list from the temp database, so the temp tables must exist
 * before any insert SQL is built. Other methods return or run status checks and j2_1 corrections,
 * some inside the caller's transaction.
 */
namespace Beldevo.Year_2017_Rep.DataAccess.sjcs
{
    using Beldevo.Year_2017_Rep.Common;
    using IxvoLia.Model;
    using Beldevo.Model.Commen;
    using IxvoLia.Unity;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.IO;
    using System.Text;
    using System.Data.SqlClient;
    using System.Text.RegularExpressions;
    using System.Data.SQLite;

    /// <summary>
    /// 数据处理数据访问类：SqlServerDALsjcs
    /// </summary>
    public class SqlServerDALsjcs : MySqlDALsjcs
    {
        /// <summary>
        /// Matches "Initial Catalog=name" or "Database=name", with or without quotes, last or not. It is used to point the
        /// connection string at the temp database.
        /// </summary>
        private static Regex sqlServerdatabaseRegex = new Regex(@"(?<=^|;)\s*(Initial Catalog|Database)\s*=\s*[\']?[^;']+[\']?\s*(;|$)", RegexOptions.IgnoreCase);

        /// <summary>
        /// Group 1 captures the key name, so replacing with "$1=***" turns "Password=abc" into
        /// "Password=***". Everything up to the next semicolon is hidden.
        /// </summary>
        private static Regex passwordRegex = new Regex(@"(Password|Pwd)\s*=[^;]*", RegexOptions.IgnoreCase);

        /// <summary>
        /// 创建临时数据库表，实际是创建一个数据库，而且这个数据与主库地位相同，将主库copy了一份，方便操作
        /// </summary>
        public override void CreateTempDatabaseOrClearData(int userType)
        {
            // The table list drives both branches below: each listed table is either copied empty
            // from the main database or emptied in the temp database.
            List<string> tableList = GetCreateTableNames(userType);
            StringBuilder sftSql = new StringBuilder();
            //屏蔽所有链接。
            string clearDBSql = string.Format("IF DB_ID('{0}') IS NOT NULL ALTER DATABASE {0} SET SINGLE_USER with ROLLBACK IMMEDIATE IF DB_ID('{0}') IS NOT NULL DROP DATABASE {0}", CommenTableName.TempDb);
            // Setting SINGLE_USER WITH ROLLBACK IMMEDIATE ends other sessions on the temp
            // database, because DROP DATABASE cannot run while it is in use. Both steps are
            // guarded by DB_ID, so nothing happens on a first run.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(clearDBSql);

            clearDBSql = string.Format("SELECT name FROM master.dbo.sysdatabases WHERE name = '{0}'; ",CommenTableName.TempDb);
            // The lookup finds the temp database only if it still exists after the drop. In that
            // case its tables are emptied below instead of being recreated.
            DataTable existTable = SqlHelper.DataBaseHelper.GetDataTable(clearDBSql);
            sftSql.Clear();
            if (existTable.Rows.Count == 0)
            {
                clearDBSql = string.Format(" create DATABASE {0};", CommenTableName.TempDb);

                SqlHelper.DataBaseHelper.ExecuteNonQuery(clearDBSql);

                foreach (string table in tableList)
                {
                    // SELECT INTO with WHERE 1=0 creates the temp table with the main table's
                    // columns but copies no rows.
                    clearDBSql = string.Format("select * into {0}.dbo.{1} from {2}.dbo.{1} WHERE 1=0 ;", CommenTableName.TempDb, table, DBDataName);
                    sftSql.Append(clearDBSql);
                }
            }
            else
            {
                foreach (string table in tableList)
                {
                    clearDBSql = string.Format("delete from  {0}.dbo.{1}  ;", CommenTableName.TempDb, table);
                    sftSql.Append(clearDBSql);
                }
            }
            clearDBSql = sftSql.ToString();
            // All statements built above run as one batch in a single call.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(clearDBSql);
        }

        /// <summary>
        /// 删掉商统完整性表格数据，生成立即删除sql语句并执行
        /// </summary>
        /// <param name="tables">表名</param>
        /// <param name="sb">生成字符串</param>
        /// <param name="IsSchoolUser">是否学校用户</param>
        /// <param name="DWDM">代码字符串</param>
        /// <param name="DQDM">地区地域</param>
        protected override List<string> BuildDeleteDbFromTempDbSql(List<string> tables, System.Text.StringBuilder sb, bool IsSchoolUser, string DWDM, string DQDM)
        {
            // There are three cases. DQDM "00" gives no WHERE, so every row goes. A school user
            // matches one exact dwdm. Anyone else gets a prefix match: DQDM "4101" gives "WHERE
            // dqdm LIKE '4101%'", which matches 410102 and every other code that starts with 4101.
            string whereClause = "";
            if (DQDM == "00")
            {
                //统计年报 删除条件
                whereClause = "";
            }
            else if (IsSchoolUser)
            {
                whereClause = string.Format("WHERE dwdm='{0}' ", EscapeSql(DWDM));
            }
            else
            {
                whereClause = string.Format("WHERE dqdm LIKE '{0}%' ", EscapeSql(DQDM));
            }
            List<string> deleteSqlList = new List<string>();
            string deleteSql;
            foreach (string table in tables)
            {
                // The same WHERE clause is applied to every table in the main database. Each
                // statement goes both into sb and into the returned list.
                deleteSql = string.Format("DELETE FROM {2}.dbo.{0} {1}; ", table, whereClause, DBDataName);
                sb.Append(deleteSql);
                deleteSqlList.Add(deleteSql);
            }
            return deleteSqlList;
        }

        /// <summary>
        /// 生成插入数据库生成sql语句，返回sql语句列表
        /// </summary>
        /// <param name="tables">表名</param>
        /// <param name="sb">生成的字符串</param>
        protected override List<string> BuildInsertDbFromTempDbSql(List<string> tables, StringBuilder sb)
        {
            //根据表格类型生成临时调用语句列表
            List<string> SqlList = new List<string>();
            string DELETE;
            foreach (var table in tables)
            {
                DELETE = null;
                // Tables whose lower-cased name contains "fxbvalid" are cleared by dqdm, and other
                // tables by dwdm. Both use the codes present in the temp jtable_data_state. As a
                // result, the units being imported are replaced rather than duplicated.
                if (table.ToLower().Contains("fxbvalid"))
                {
                    DELETE = string.Format("DELETE FROM {2}.dbo.{1} WHERE {2}.dbo.{1}.dqdm IN (SELECT dqdm FROM {0}.dbo.jtable_data_state);", CommenTableName.TempDb, table, DBDataName);
                }
                else if (table != CommenTableName.changedqdm)
                {
                    DELETE = string.Format("DELETE FROM {2}.dbo.{1} WHERE {2}.dbo.{1}.dwdm IN (SELECT dwdm FROM {0}.dbo.jtable_data_state);", CommenTableName.TempDb, table, DBDataName);
                }

                string insertSql = GetInsertSql(table);
                // For CommenTableName.changedqdm, DELETE stays null. In C#, null += string yields
                // just the insert, so that table gets no prior delete.
                DELETE += insertSql;

                sb.Append(DELETE);
                SqlList.Add(DELETE);
            }
            return SqlList;
        }

        /// <summary>
        /// insert数据库sql语句生成，返回sql语句列表
        /// </summary>
        /// <param name="tables">插入数据表</param>
        /// <param name="sb">执行sql语句的stringbuilder</param>
        protected override List<string> BuildInsertDbFromTempDbSqlByTableName(List<string> tables, StringBuilder sb)
        {
            List<string> SqlList = new List<string>();
            string DELETE;
            foreach (var table in tables)
            {
                //删除数据后进行插入操作
                DELETE = string.Format("DELETE FROM {2}.dbo.{1} WHERE {2}.dbo.{1}.dqdm IN (SELECT dqdm FROM {0}.dbo.{1});", CommenTableName.TempDb, table, DBDataName);
                string insertSql = GetInsertSql(table);
                DELETE += insertSql;

                sb.Append(DELETE);
                SqlList.Add(DELETE);
            }
            return SqlList;
        }

        /// <summary>
        /// 获取制定表格的所有字段
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <returns></returns>
        private string GetFieldes(string tableName)
        {
            string fields = "";
            // Column names come from the temp database's catalog for the user table (xtype 'u')
            // with this name. max(id) reduces the subquery to one object id.
            string sql = string.Format("select name from {1}.dbo.syscolumns where id=(select max(id) from {1}.dbo.sysobjects where xtype='u' and name='{0}')", tableName, CommenTableName.TempDb);
            DataTable dtFields = SqlHelper.DataBaseHelper.GetDataTable(sql);
            StringBuilder sbFields = new StringBuilder();
            for (int i = 0; i < dtFields.Rows.Count; i++)
            {
                string name = dtFields.Rows[i][0].ToString().ToLower();
                // The comparison is case-insensitive because of ToLower. Leaving recordid and id
                // out of the column list leaves them to the target table when the INSERT runs.
                if (name == "recordid" || name == "id")
                {

                }
                else
                    sbFields.AppendFormat(" {0},", dtFields.Rows[i][0]);
            }

            if (sbFields.Length < 1)
            {
                return fields;
            }
            else
            {
                // Drops the trailing comma. Columns id, dwdm and dqdm give " dwdm, dqdm". If no
                // columns remain, or the table is not found, an empty string is returned.
                sbFields.Length -= 1;
            }
            fields = sbFields.ToString();
            return fields;
        }

        /// <summary>
        /// 获取查询临时库j5表的sql
        /// </summary>
        protected override string GetJ5Sql()
        {

            // The query reads the j5 table from the temp database, not from the main database.
            return string.Format("SELECT * FROM {0}.dbo.j5", CommenTableName.TempDb);
        }

        /// <summary>
        /// 生成insert语句
        /// </summary>
        /// <param name="tablename">表名</param>
        protected override string GetInsertSql(string tablename)
        {
            StringBuilder INSERTSb = new StringBuilder();


            string fields = GetFieldes(tablename);

            // The same column list is used in both the INSERT and the SELECT, so columns are
            // matched by name and not by position in either table.
            INSERTSb.AppendFormat("INSERT INTO {2}.dbo.{1}  ({3} )  ( SELECT {3} from {0}.dbo.{1});", CommenTableName.TempDb, tablename, DBDataName, fields);

            return INSERTSb.ToString();
        }
        /// <summary>
        /// 生成按单位代码插入的insert语句
        /// </summary>
        protected override string GetInsertJ5Sql(string tablename,string dwdm)
        {
             StringBuilder INSERTSb = new StringBuilder();
            

            string fields = GetFieldes(tablename);

            // The statement is built like GetInsertSql, but copies only rows of one unit. The dwdm
            // has its quotes doubled, and a null dwdm formats as '' and matches only empty codes.
            INSERTSb.AppendFormat("INSERT INTO {2}.dbo.{1}  ({3} )  ( SELECT {3} from {0}.dbo.{1} where {0}.dbo.{1}.dwdm='{4}');", CommenTableName.TempDb, tablename, DBDataName, fields, EscapeSql(dwdm));

            return INSERTSb.ToString();
        }




        /// <summary>
        /// Loads every *.xml file in the directory into the temp database over one connection. Each
        /// file's first table is bulk-copied into the dbo table of the same name.
        /// </summary>
        public override void RunSqlFile(string filePath)
        {
            DirectoryInfo fileDirectory = new DirectoryInfo(filePath);
            FileInfo[] fileInfos = fileDirectory.GetFiles("*.xml");

            // The database key in the configured connection string is replaced so the connection
            // opens the temp database. If the regex finds no such key, the string is left
            // unchanged.
            string cons = sqlServerdatabaseRegex.Replace(ConnectionManager.Instance.ConnectionString, string.Format("Initial Catalog='{0}';", CommenTableName.TempDb));
            if(!cons.Contains("pooling"))
        {
            // With pooling off, disposing the connection closes its session instead of leaving a
            // pooled session open on the temp database.
            cons += ";pooling=false";
        }
            // Only the masked form of the connection string is logged.
            Loger.Debug(passwordRegex.Replace(cons, "$1=***"));
            using (SqlConnection oConn = new SqlConnection(cons))
            {
                oConn.Open();
                //一次执行所有的文件
                string tablename = "";
                foreach (FileInfo fileInfo in fileInfos)
                {
                    try
                    {
                        //从XML中读取数据
                        //从文件名中读取表名
                        tablename = fileInfo.Name.Replace(".xml", "");
                        // The name taken from the file is only the DataSet name. The target table
                        // is taken from the XML content on the next lines.
                        tablename = "dbo." + tablename;
                        DataSet ds = new DataSet(tablename);
                        ds.ReadXml(fileInfo.FullName);
                        if (null != ds.Tables && ds.Tables.Count > 0)
                        {
                            //从表中读取表名
                            tablename = "dbo." + ds.Tables[0].TableName;
                            // Only ds.Tables[0] is written; any other tables in the file are
                            // ignored.
                            SqlHelper.DataBaseHelper.WriteDataBySqlBulkCopy(ds.Tables[0], tablename, oConn, false, ",");
                        }
                    }
                    catch(Exception e)
                    {
                        // The first failing file is logged and ends the loop. Files copied before
                        // it stay in the temp database.
                        Loger.Debug(e);
                        throw e;
                    }
                }
            }
        }

        /// <summary>
        /// 检测该地区中学校是否全部都具有非法数据
        /// </summary>
        /// <param name="DQDM">地区代码</param>
        /// <returns>查询未完成学校个数的sql</returns>
        protected override string RegionHasAllDataSql(string DQDM)
        {
            // In the subquery, the LEFT JOIN with ISNULL counts a school that has no
            // jtable_data_state row as State 0. Such schools are counted as not finished, together
            // with those whose State is below 2. A result of 0 means no school in scope is
            // pending.
            string sql = null;
            if (DQDM == "00")
            {
                sql = string.Format("SELECT COUNT(*) FROM ( SELECT s.*,ISNULL( d.State,0) AS State FROM schoolinfo s LEFT JOIN jtable_data_state d ON s.XXDM=d.DWDM WHERE s.SYQK=1 AND ZXXLB<2 ) AS t WHERE t.State<2");
            }
            else if (DQDM == "65")
            {
                // For DQDM "65", the count also leaves out regions whose first four dqdm
                // characters equal the literal in this query.
                sql = string.Format("SELECT COUNT(*) FROM ( SELECT s.*,ISNULL( d.State,0) AS State FROM schoolinfo s LEFT JOIN jtable_data_state d ON s.XXDM=d.DWDM WHERE s.SYQK=1 AND ZXXLB<2 ) AS t WHERE t.State<2 AND t.dqdm LIKE '{0}%'  AND SUBSTRING(t.dqdm,1,4)!='6553'  ", DQDM);
            }
            else
            {
                sql = string.Format("SELECT COUNT(*) FROM ( SELECT s.*,ISNULL( d.State,0) AS State FROM schoolinfo s LEFT JOIN jtable_data_state d ON s.XXDM=d.DWDM WHERE s.SYQK=1 AND ZXXLB<2 ) AS t WHERE t.State<2 AND t.dqdm LIKE '{0}%'  ", EscapeSql(DQDM));
            }
            return sql;
        }

        /// <summary>
        /// 检测该地区是否具备j3 j4数据
        /// </summary>
        /// <param name="DQDM">地区代码</param>
        /// <returns>查询得到地域代码</returns>
        protected override string J3j4j5HasAllDataSql(string DQDM)
        {
            string sql = null;
            if (DQDM == "00")
            {
                // Returns the DQDM of each region with levelNum other than 3 whose State is not 2.
                // A region with no state row counts as 0. An empty result means every such region
                // is complete.
                sql = string.Format("SELECT t.DQDM FROM ( SELECT s.*,ISNULL( d.State,0) AS State FROM regioninfo  s LEFT JOIN jtable_data_state d ON s.DQDM=d.DWDM  WHERE s.levelNum!=3) AS t WHERE t.State!=2 ");
            }
            else
            {
                sql = string.Format("SELECT t.DQDM FROM ( SELECT s.*,ISNULL( d.State,0) AS State FROM regioninfo  s LEFT JOIN jtable_data_state d ON s.DQDM=d.DWDM  WHERE s.levelNum!=3) AS t WHERE t.State!=2 AND t.dqdm LIKE '{0}%' ", EscapeSql(DQDM));
            }
            return sql;
        }

        /// <summary>
        /// 删除不符合条件的学校
        /// </summary>
        protected override string GetClearjtable_data_stateDataSql()
        {
            //指删除大学数据,保留高职,保留分校
            return string.Format("delete from {0}.dbo.jtable_data_state where len( dwdm) =9", CommenTableName.TempDb);
        }


        /// <summary>
        /// 修改J2_1表.jgs
        /// </summary>
        /// <param name="sqlTrans">原子事务</param>
        protected override void updateJGS(DbTransaction sqlTrans)
        {
            // Copies JGS from schoolinfo into j2_1 rows whose zxxcfxxlb is 0, but only where the
            // two values differ. It runs inside the caller's transaction.
            string sql = @"UPDATE j2_1 SET j2_1.j_sl_jgs=schoolinfo.JGS FROM j2_1,schoolinfo WHERE j2_1.dwdm=schoolinfo.xxdm and j2_1.zxxcfxxlb=0 AND j2_1.j_sl_jgs!=schoolinfo.JGS";
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, sql);
        }

        /// <summary>
        /// 修改j2_1.j_sl_jgs值     
        /// </summary>
        /// <param name="sqlTrans">原子事务</param>
        protected override void Updat_j_sl_jgs(DbTransaction sqlTrans)
        {
            Loger.Debug("Updat_j_sl_jgs");
            StringBuilder sb = new StringBuilder();
            // Each statement acts only on units whose j_sl_jgs total over rows with xxlbdm=X and
            // zxxcfxxlb<>X differs from the row where zxxcfxxlb=X. The statements run in sequence,
            // so later conditions see values already changed by earlier ones whenever the updated
            // rows fall inside the summed group.
            sb.Append("UPDATE aaa SET  aaa.j_sl_jgs= bbb.j_sl_jgs\r\nfrom j2_1 aaa,j2_1 bbb \r\nWHERE aaa.dwdm=bbb.dwdm AND  aaa.zxxcfxxlb='411' AND  bbb.zxxcfxxlb='412' AND   aaa.dwdm IN (SELECT a.dwdm FROM \r\n"
                + "(SELECT dwdm, SUM(j_sl_jgs) j_sl_jgs FROM j2_1 WHERE xxlbdm='412' AND zxxcfxxlb<>'412' GROUP BY dwdm) a,\r\n"
                + "(SELECT dwdm,j_sl_jgs FROM j2_1 WHERE xxlbdm='412' AND zxxcfxxlb='412') b WHERE a.dwdm=b.dwdm AND a.j_sl_jgs<>b.j_sl_jgs)  ; ");

            sb.Append("UPDATE j2_1  SET  j2_1.j_sl_jgs=0\r\nWHERE   j2_1.zxxcfxxlb='413' AND   j2_1.dwdm IN (SELECT a.dwdm FROM \r\n"
                + "(SELECT dwdm, SUM(j_sl_jgs) j_sl_jgs FROM j2_1 WHERE xxlbdm='412' AND zxxcfxxlb<>'412' GROUP BY dwdm) a,\r\n"
                + "(SELECT dwdm,j_sl_jgs FROM j2_1 WHERE xxlbdm='412' AND zxxcfxxlb='412') b WHERE a.dwdm=b.dwdm AND a.j_sl_jgs<>b.j_sl_jgs) ; ");

            sb.Append("UPDATE aaa SET  aaa.j_sl_jgs= bbb.j_sl_jgs\r\nfrom j2_1 aaa,j2_1 bbb \r\nWHERE aaa.dwdm=bbb.dwdm AND  aaa.zxxcfxxlb='411' AND  bbb.zxxcfxxlb='415' AND   aaa.dwdm IN(SELECT a.dwdm FROM \r\n"
                + "(SELECT dwdm, SUM(j_sl_jgs) j_sl_jgs FROM j2_1 WHERE xxlbdm='415' AND zxxcfxxlb<>'415' GROUP BY dwdm) a,\r\n"
                + "(SELECT dwdm,j_sl_jgs FROM j2_1 WHERE xxlbdm='415' AND zxxcfxxlb='415') b WHERE a.dwdm=b.dwdm AND a.j_sl_jgs<>b.j_sl_jgs) ;\r\n");
            sb.Append("UPDATE j2_1  SET  j2_1.j_sl_jgs=0\r\nWHERE   j2_1.zxxcfxxlb='413' AND   j2_1.dwdm IN (SELECT a.dwdm FROM \r\n"
                + "(SELECT dwdm, SUM(j_sl_jgs) j_sl_jgs FROM j2_1 WHERE xxlbdm='415' AND zxxcfxxlb<>'415' GROUP BY dwdm) a,\r\n"
                + "(SELECT dwdm,j_sl_jgs FROM j2_1 WHERE xxlbdm='415' AND zxxcfxxlb='415') b WHERE a.dwdm=b.dwdm AND a.j_sl_jgs<>b.j_sl_jgs) ; ");
            sb.Append("UPDATE j2_1  SET  j2_1.j_sl_jgs=0\r\nWHERE  j2_1.zxxcfxxlb='61'  AND   j2_1.dwdm IN (SELECT a.dwdm FROM \r\n"
                + "(SELECT dwdm, SUM(j_sl_jgs) j_sl_jgs FROM j2_1 WHERE xxlbdm='415' AND zxxcfxxlb<>'415' GROUP BY dwdm) a,\r\n"
                + "(SELECT dwdm,j_sl_jgs FROM j2_1 WHERE xxlbdm='415' AND zxxcfxxlb='415') b WHERE a.dwdm=b.dwdm AND a.j_sl_jgs<>b.j_sl_jgs) ; ");
            sb.Append("UPDATE aaa SET  aaa.j_sl_jgs= bbb.j_sl_jgs"
                + "\r\nfrom j2_1 aaa,j2_1 bbb "
                + "\r\nWHERE aaa.dwdm=bbb.dwdm AND  aaa.zxxcfxxlb='413' AND  bbb.zxxcfxxlb='414' AND   aaa.dwdm IN (SELECT a.dwdm FROM "
                + "\r\n(SELECT dwdm, SUM(j_sl_jgs) j_sl_jgs FROM j2_1 WHERE xxlbdm='414' AND zxxcfxxlb<>'414' GROUP BY dwdm) a,"
                + "\r\n(SELECT dwdm,j_sl_jgs FROM j2_1 WHERE xxlbdm='414' AND zxxcfxxlb='414') b WHERE a.dwdm=b.dwdm AND a.j_sl_jgs<>b.j_sl_jgs) ; ");

            sb.Append("UPDATE j2_1  SET  j2_1.j_sl_jgs=0\r\nWHERE  j2_1.zxxcfxxlb='61' AND   j2_1.dwdm IN (SELECT a.dwdm FROM \r\n"
                + "(SELECT dwdm, SUM(j_sl_jgs) j_sl_jgs FROM j2_1 WHERE xxlbdm='414' AND zxxcfxxlb<>'414' GROUP BY dwdm) a,\r\n"
                + "(SELECT dwdm,j_sl_jgs FROM j2_1 WHERE xxlbdm='414' AND zxxcfxxlb='414') b WHERE a.dwdm=b.dwdm AND a.j_sl_jgs<>b.j_sl_jgs); ");

            string sql = sb.ToString();

            // All six statements run as one batch in the caller's transaction. The number the
            // helper returns is only logged.
            int z = SqlHelper.DataBaseHelper.ExecuteNonQuery(sqlTrans, CommandType.Text, sql);
            Loger.Debug(z);
        }

        
        /// <summary>
        /// 更新主库的fxbvalidtip数据
        /// </summary>
        public override void UpdateFxbValidTip()
        {
            //查询到所有指标子项数据变更的数据，
            //dwdm和dqdm相同，且(fxbdm|fxbzb)相同的数据，在主库中已被处理过(TJZJ值等于1或者4)，只需要把临时库中TJZJ的值修改为2.
            string sql = "UPDATE t3 SET t3.tjzj=2 FROM importdatatemp.dbo.fxbvalidtip t3,( SELECT org.DQDM as DQDM,org.FXBDM as FXBDM,org.FXBZB as FXBZB\r\n"
                + "                           FROM fxbvalidtip  as org JOIN importdatatemp.dbo.fxbvalidtip as temp ON org.DQDM = temp.DQDM\r\n"
                + "                           AND org.FXBDM = temp.FXBDM AND org.FXBZB = temp.FXBZB\r\n"
                + "                           AND (org.lastNum != temp.lastNum OR org.currentNum != temp.currentNum\r\n"
                + "\t                       OR org.ZENGJIAN != temp.ZENGJIAN OR org.changType != temp.changType\r\n"
                + "\t                       OR org.changReason != temp.changReason\r\n"
                + "\t                       OR org.changExplain != temp.changExplain\r\n"
                + "                           ) AND (org.TJZJ=1 or org.TJZJ=4)) as t4 WHERE t3.DQDM = t4.DQDM AND t3.FXBDM=t4.FXBDM AND t3.FXBZB=t4.FXBZB;";
            // The join is inner, so temp rows with no matching DQDM, FXBDM and FXBZB in the main
            // table keep their tjzj. Unlike the j2_1 updates, this runs without a transaction.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sql);
        }

        /// <summary>
        /// 转义sql字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubling each single quote keeps a value inside a SQL literal: a'b becomes a''b. A
            // null stays null, and string.Format renders it as empty.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
