/*
 * SQL Server variant of a temp-database staging flow. It drops and recreates the temp database
 * with empty copies of the main tables, bulk-loads exported XML files into it, and builds
 * DELETE/INSERT batches that move rows from the temp database into the main one (DBDataName).
 * Insert column lists are read from the temp database's catalog, so that database must already
 * hold the tables before any insert SQL is built. Values placed inside quotes are escaped by
 * doubling single quotes. Table names are inserted into the SQL as given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Beldevo.Model;
using Beldevo.Model.Commen;
using System.IO;
using Ninject;
using static IxvoLia.DataAccess.SqlHelper;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace IxvoLia.DataAccess.sjcs
{
   public class SqlServerDALsjcs : MySqlDALsjcs
   {

       /// <summary>
       /// 创建Temp 数据库或者清空数据
       /// </summary>
       public override void CreateTempDatabaseOrClearData(int userType)
       {
           List<string> createTblNames = new List<string>();
           createTblNames.AddRange(CommenTableName.allTable);
           createTblNames.AddRange(TablesFxbLastyear);
           StringBuilder stringBuilder = new StringBuilder();
           // Forcing SINGLE_USER with ROLLBACK IMMEDIATE ends other sessions on the temp database,
           // so the DROP that follows can run.
           string sql = string.Format("IF DB_ID('{0}') IS NOT NULL ALTER DATABASE {0} SET SINGLE_USER with ROLLBACK IMMEDIATE IF DB_ID('{0}') IS NOT NULL DROP DATABASE {0}", CommenTableName.TempDb);
           SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
           // Right after the drop this lookup normally finds no row, so the create branch runs;
           // the clear branch covers a database that is still there.
           sql = string.Format("SELECT name FROM master.dbo.sysdatabases WHERE name = '{0}'; ", CommenTableName.TempDb);
           DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(sql);
           stringBuilder.Clear();
           if (dt.Rows.Count == 0)
           {
               sql = string.Format(" create DATABASE {0};", CommenTableName.TempDb);
               SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
               foreach (string item in createTblNames)
               {
                   // SELECT INTO with WHERE 1=0 copies each table's columns from the main database
                   // but no rows.
                   sql = string.Format("select * into {0}.dbo.{1} from {2}.dbo.{1} WHERE 1=0 ;", CommenTableName.TempDb, item, DBDataName);
                   stringBuilder.Append(sql);
               }
           }
           else
           {
               foreach (string item in createTblNames)
               {
                   sql = string.Format("delete from  {0}.dbo.{1}  ;", CommenTableName.TempDb, item);
                   stringBuilder.Append(sql);
               }
           }
           sql = stringBuilder.ToString();
           
           SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
       }

       protected override List<string> BuildDeleteDbFromTempDbSql(List<string> tables, StringBuilder sb, bool IsSchoolUser, string DWDM, string DQDM)
       {
           //j3删除条件
           string tableJ3Ex;
           // DQDM "00" leaves the condition empty, so every row of each listed table is deleted. A
           // school user matches dwdm exactly; any other user matches dqdm by prefix, for example
           // "3201" gives LIKE '3201%'.
           if (DQDM == "00")
           {
               tableJ3Ex = "";
           }
           else
           {
               if (IsSchoolUser)
               {
                   tableJ3Ex = string.Format("WHERE dwdm='{0}' ", EscapeSqlValue(DWDM));
               }
               else
               {
                   tableJ3Ex = string.Format("WHERE dqdm LIKE '{0}%' ", EscapeSqlValue(DQDM));
               }
           }
           List<string> deleteSqls = new List<string>();
           foreach (string item in tables)
           {
               // Each statement is appended to the caller's builder and also returned, so the
               // caller can run them either as one batch or one at a time.
               string delsql = string.Format("DELETE FROM {2}.dbo.{0} {1}; ", item, tableJ3Ex, DBDataName);
               sb.Append(delsql);
               deleteSqls.Add(delsql);
           }
           return deleteSqls;
       }

       protected override List<string> BuildInsertDbFromTempDbSql(List<string> tables, StringBuilder sb)
       {
           List<string> inserSqls = new List<string>();
           foreach (string item in tables)
           {
               // Rows in the main table whose dwdm appears in the temp jtable_data_state are
               // removed before the temp rows are copied in, so a unit's data is replaced rather
               // than duplicated.
               string insertsql = string.Format("DELETE FROM {2}.dbo.{1} WHERE {2}.dbo.{1}.dwdm IN (SELECT dwdm FROM {0}.dbo.jtable_data_state);", CommenTableName.TempDb, item, DBDataName);
               insertsql += GetInsertSql(item);
               sb.Append(insertsql);
               inserSqls.Add(insertsql);
           }
           return inserSqls;
       }

       protected override List<string> BuildInsertDbFromTempDbSqlByTableName(List<string> tables, StringBuilder sb)
       {
           List<string> inserSqls = new List<string>();
           foreach (string item in tables)
           {
               // This variant keys the replacement on the dqdm values present in the same temp
               // table, not on jtable_data_state.
               string insertsql = string.Format("DELETE FROM {2}.dbo.{1} WHERE {2}.dbo.{1}.dqdm IN (SELECT dqdm FROM {0}.dbo.{1});", CommenTableName.TempDb, item, DBDataName);
               insertsql += GetInsertSql(item);
               sb.Append(insertsql);
               inserSqls.Add(insertsql);
           }
           return inserSqls;
       }

       /// <summary>
       /// Builds a comma-separated column list such as " a, b" for one temp table, skipping
       /// recordid and id in any letter case. If several user tables share the name, max(id) picks
       /// one.
       /// </summary>
       private string GetFieldes(string tableName)
       {
           string sql = string.Format("select name from {1}.dbo.syscolumns where id=(select max(id) from {1}.dbo.sysobjects where xtype='u' and name='{0}')", EscapeSqlValue(tableName), CommenTableName.TempDb);
           DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(sql);
           StringBuilder lezdss = new StringBuilder();
           for (int i = 0; i < dt.Rows.Count; i++)
           {
               string colname = dt.Rows[i][0].ToString().ToLower();
               if (colname == "recordid" || colname == "id")
               {
                   continue;
               }
               lezdss.AppendFormat(" {0},", dt.Rows[i][0]);
           }
           // Drops the trailing comma. At least one column must remain; otherwise Length would
           // become -1 and throw.
           lezdss.Length -= 1;
           return lezdss.ToString();
       }

       protected override string GetJ5Sql()
       {
           return string.Format("SELECT * FROM {0}.dbo.j5", CommenTableName.TempDb);
       }

       protected override string GetInsertSql(string tablename)
       {

           StringBuilder lezdss = new StringBuilder();
           string columnstr = GetFieldes(tablename);
           // For table t with columns a and b this gives INSERT INTO Main.dbo.t ( a, b ) ( SELECT
           // a, b from Temp.dbo.t).
           lezdss.AppendFormat("INSERT INTO {2}.dbo.{1}  ({3} )  ( SELECT {3} from {0}.dbo.{1});", CommenTableName.TempDb, tablename, DBDataName, columnstr);
           return lezdss.ToString();
       }

       protected override string GetInsertJ5Sql(string tablename, string dwdm)
       {
           StringBuilder lezdss = new StringBuilder();
           string columnstr = GetFieldes(tablename);
           // Same as GetInsertSql, limited to the temp rows of one dwdm.
           lezdss.AppendFormat("INSERT INTO {2}.dbo.{1}  ({3} )  ( SELECT {3} from {0}.dbo.{1} where {0}.dbo.{1}.dwdm='{4}');", CommenTableName.TempDb, tablename, DBDataName, columnstr, EscapeSqlValue(dwdm));
           return lezdss.ToString();
       }

       public override void RunSqlFile(string filePath)
       {
           DirectoryInfo d = new DirectoryInfo(filePath);//DirectoryInfo类用于操作文件夹
           FileInfo[] Files = d.GetFiles("*.xml");//GetFiles()返回当前目录的文件列表

           // The regex swaps the catalog entry for the temp database, for example
           // "Server=x;Database=Main;User Id=u" becomes "Server=x;Initial Catalog='Temp';User
           // Id=u".
           string connstr = sqlServerdatabaseRegex.Replace(ConnectionManager.Instance.ConnectionString, string.Format("Initial Catalog='{0}';", CommenTableName.TempDb));
           // The check is case-sensitive, so "Pooling" written with a capital P is not detected
           // and pooling=false is still appended.
           if (!connstr.Contains("pooling"))
           {
               connstr += ";pooling=false";
           }
           Loger.Debug(string.Format("RunSqlFile: {0}", CommenTableName.TempDb));
           using (SqlConnection connection = new SqlConnection(connstr))
           {
               connection.Open();
               foreach (FileInfo file in Files)
                   {
                       try
                       {
                           // The name taken from the file is overwritten below by the first table
                           // name found inside the XML, which is the one used as the bulk-copy
                           // target.
                           string tblname = file.Name.Replace(".xml", "");
                           tblname = "dbo." + tblname;
                           DataSet ds = new DataSet(tblname);
                           ds.ReadXml(file.FullName);
                           if (ds.Tables != null && ds.Tables.Count > 0)
                           {
                               tblname = "dbo." + ds.Tables[0].TableName;
                               // Every file uses the same open connection; only the first table of
                               // each DataSet is written.
                               DataBaseHelper.WriteDataBySqlBulkCopy(ds.Tables[0], tblname, connection, false, ",");
                           }

                       }
                       catch (Exception ex)
                       {
                           // The exception is logged and rethrown, so the first failing file stops
                           // the loop and later files are not loaded.
                           Loger.Debug(ex);
                           throw ex;
                       }
                   }
           }
       }

       //-- 判断市级下的学校是否全部已上报
       protected override string RegionHasAllDataSql(string DQDM)
       {
           string sql = null;
           if (DQDM == "00")
           {
               // Counts active schools (SYQK=1, ZXXLB<2) whose state is below 2. A school with no
               // state row counts as 0 through ISNULL and is included.
               sql = string.Format("SELECT COUNT(*) FROM ( SELECT s.*,ISNULL( d.State,0) AS State FROM schoolinfo s LEFT JOIN jtable_data_state d ON s.XXDM=d.DWDM WHERE s.SYQK=1 AND ZXXLB<2 ) AS t WHERE t.State<2");
           }
           else
           {
               sql = string.Format("SELECT COUNT(*) FROM ( SELECT s.*,ISNULL( d.State,0) AS State FROM schoolinfo s LEFT JOIN jtable_data_state d ON s.XXDM=d.DWDM WHERE s.SYQK=1 AND ZXXLB<2 ) AS t WHERE t.State<2 AND t.dqdm LIKE '{0}%'  ", EscapeSqlValue(DQDM));
           }
           return sql;
       }

       protected override string J3j4j5HasAllDataSql(string DQDM)
       {
           string sql = null;
           if (DQDM == "00")
           {
               // Lists the DQDM of regions with levelNum other than 3 whose state is not 2.
               // Regions with no state row are listed.
               sql = string.Format("SELECT t.DQDM FROM ( SELECT s.*,ISNULL( d.State,0) AS State FROM regioninfo  s LEFT JOIN jtable_data_state d ON s.DQDM=d.DWDM  WHERE s.levelNum!=3) AS t WHERE t.State!=2 ");
           }
           else
           {
               sql = string.Format("SELECT t.DQDM FROM ( SELECT s.*,ISNULL( d.State,0) AS State FROM regioninfo  s LEFT JOIN jtable_data_state d ON s.DQDM=d.DWDM  WHERE s.levelNum!=3) AS t WHERE t.State!=2 AND t.dqdm LIKE '{0}%' ", EscapeSqlValue(DQDM));
           }
           return sql;
       }

       protected override string GetClearjtable_data_stateDataSql()
       {
           // Only state rows whose dwdm is exactly 9 characters long are removed.
           return string.Format("delete from {0}.dbo.jtable_data_state where len( dwdm) =9",CommenTableName.TempDb);
       }

       private static string EscapeSqlValue(string value)
       {
           return value == null ? null : value.Replace("'", "''");
       }

       /// <summary>
       /// Matches an Initial Catalog or Database entry at the start or after a semicolon, including
       /// its own trailing semicolon, which is why the replacement ends with ';'.
       /// </summary>
       private static Regex sqlServerdatabaseRegex = new Regex(@"(?<=^|;)\s*(Initial Catalog|Database)\s*=\s*[\']?[^;']+[\']?\s*(;|$)", RegexOptions.IgnoreCase);
   }
}
