/*
 * Builds and fills MySQL report tables by sending lists of SQL text to IDALZb.RunAsTransaction.
 * buildjb drops and recreates every table in the jtable/2015 mapping config. builddjsql drops and
 * recreates fourteen *_dj tables whose data columns are copied from their source tables.
 * buildjbdata empties twelve tables and inserts rows for each qualifying region and each school.
 * Every data-column list comes from information_schema through buildsql(tablename, n), so the
 * generated statements follow whatever columns the source tables have at run time.
 */
using Beldevo.DataAccess;
using Beldevo.DataAccess.Zbinfor;
using Beldevo.DataAccess.School;
using System;
using System.Collections.Generic;
using System.Data;
using IxvoLia.JTableLibUnity;
using Beldevo.DataAccess.Region;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Beldevo.Module2015.buildforms
{
    public class BuildData
    {
       
       /// <summary>
       /// Drops run in one transaction and creates in a second, so if creation fails the tables
       /// stay dropped. Each mapping's Sign is the table name, and its create statement comes from
       /// CreateDataTableSql.
       /// </summary>
       public void buildjb()
       {
           //清空
           List<string> listsql = new List<string>();
           string rdfilepath = "jtable/2015";
           List<IxvoLia.JTableLibUnity.Model.ModelJTableMapping> maplist = IxvoLia.JTableLibUnity.ReporterConfigratrue.ReadAllMapping(rdfilepath);
           for (int i = 0; i < maplist.Count; i++)
           {
               listsql.Add(string.Format("DROP  TABLE  IF EXISTS `{0}`", maplist[i].Sign));
           }

           IDALZb dalzb;
           dalzb = DALResolver.Instance.Resolve<IDALZb>();
           dalzb.RunAsTransaction(listsql);
           listsql.Clear();

           //创建
           for (int i = 0; i < maplist.Count; i++)
           {
               listsql.Add(IxvoLia.JTableLibUnity.ReporterConfigratrue.CreateDataTableSql(maplist[i], false));
           }
           dalzb = DALResolver.Instance.Resolve<IDALZb>();
           dalzb.RunAsTransaction(listsql);
           listsql.Clear();
       }
       /// <summary>
       /// Each *_dj table holds a source table's data columns, all as bigint, behind fixed key
       /// columns. The j1_2, j2_2, j1_2f2 and j2_2f sources also get a *_dj_z1 table keyed by dqdm
       /// and lsgxdm only; the rest get just the four-key *_dj table. The creates read column lists
       /// from the live schema, so every source table must exist before this runs.
       /// </summary>
       public void builddjsql()
       {           
            List<string> listsql = new List<string>();
            List<string> listtable = new List<string>();

            listtable.Add("j1_2_dj");
            listtable.Add("j1_2_dj_z1");          
            listtable.Add("j1_2f2_dj");
            listtable.Add("j1_2f2_dj_z1");  
            listtable.Add("j2_2_dj");
            listtable.Add("j2_2_dj_z1");
            listtable.Add("j2_2f_dj");
            listtable.Add("j2_2f_dj_z1");
            listtable.Add("j1_1_dj");
            listtable.Add("j2_1_dj");
            listtable.Add("j1_4_dj");
            listtable.Add("j2_4_dj");
            listtable.Add("j1_2f1_dj");
            listtable.Add("j1_3f1_dj");
            for (int i = 0; i < listtable.Count; i++)
            {
                listsql.Add(string.Format("DROP  TABLE  IF EXISTS `{0}`", listtable[i]));
            }
            IDALZb dalzb;
            dalzb = DALResolver.Instance.Resolve<IDALZb>();
            dalzb.RunAsTransaction(listsql);
            listsql.Clear();

            List<string> singlesqllist = null;
            // The 17 is how many leading columns of the source table are left out of the copied
            // list; j1_1 further down uses 15.
            singlesqllist = buildsql("j1_2",17);
            listsql.Add(buildsql1("j1_2_dj_z1", singlesqllist));
            listsql.Add(buildsql2("j1_2_dj", singlesqllist));
            singlesqllist.Clear();
            singlesqllist = null;

            singlesqllist = buildsql("j2_2", 17);
            listsql.Add(buildsql1("j2_2_dj_z1", singlesqllist));
            listsql.Add(buildsql2("j2_2_dj", singlesqllist));
            singlesqllist.Clear();
            singlesqllist = null;

            singlesqllist = buildsql("j1_2f2", 17);
            listsql.Add(buildsql1("j1_2f2_dj_z1", singlesqllist));
            listsql.Add(buildsql2("j1_2f2_dj", singlesqllist));
            singlesqllist.Clear();
            singlesqllist = null;

            singlesqllist = buildsql("j2_2f", 17);
            listsql.Add(buildsql1("j2_2f_dj_z1", singlesqllist));
            listsql.Add(buildsql2("j2_2f_dj", singlesqllist));
            singlesqllist.Clear();
            singlesqllist = null;


            singlesqllist = buildsql("j1_1", 15);
            listsql.Add(buildsql2("j1_1_dj", singlesqllist));
            singlesqllist.Clear();
            singlesqllist = null;

            singlesqllist = buildsql("j2_1", 17);
            listsql.Add(buildsql2("j2_1_dj", singlesqllist));
            singlesqllist.Clear();
            singlesqllist = null;

            singlesqllist = buildsql("j1_4", 17);
            listsql.Add(buildsql2("j1_4_dj", singlesqllist));
            singlesqllist.Clear();
            singlesqllist = null;

            singlesqllist = buildsql("j2_4", 17);
            listsql.Add(buildsql2("j2_4_dj", singlesqllist));
            singlesqllist.Clear();
            singlesqllist = null;

            singlesqllist = buildsql("j1_2f1", 17);
            listsql.Add(buildsql2("j1_2f1_dj", singlesqllist));
            singlesqllist.Clear();
            singlesqllist = null;

            singlesqllist = buildsql("j1_3f1", 17);
            listsql.Add(buildsql2("j1_3f1_dj", singlesqllist));
            singlesqllist.Clear();
            singlesqllist = null;
            // Reuses the instance resolved for the drops, and sends all create statements together
            // in one transaction.
            dalzb.RunAsTransaction(listsql);
            listsql.Clear();
        }
       //table序号从0开始
       private List<string> buildsql(string tablename,int n)
       {
           List<string> list = new List<string>();
           IDALZb dal = DALResolver.Instance.Resolve<IDALZb>();    
           string cmdText = "SELECT column_name FROM `information_schema`.`COLUMNS` WHERE `TABLE_SCHEMA`='{0}' AND `TABLE_NAME`='{1}'";
           string sql = string.Format(cmdText, EscapeSqlValue(SqlHelper.DBDataName), EscapeSqlValue(tablename));
           DataTable tb = dal.selectdatarunsql(sql);
           for (int i = n; i < tb.Rows.Count; i++)
           {
               list.Add(tb.Rows[i]["column_name"].ToString());
           }
           return list;
       }
       /// <summary>
       /// Builds CREATE TABLE IF NOT EXISTS with an auto-increment RecordID, dqdm and lsgxdm, then
       /// one NOT NULL bigint column per name in sqlsingle, indexed on (dqdm, lsgxdm). With an
       /// empty list the table gets only the three fixed columns.
       /// </summary>
       private string buildsql1(string tablename, List<string> sqlsingle)
       {
                string sql = string.Format("create table if not exists `{0}` ( ", tablename);
                sql = sql + "`RecordID` int(11) NOT NULL AUTO_INCREMENT, `dqdm` char(11) NOT NULL, `lsgxdm` char(11) NOT NULL, ";
                for (int i = 0; i < sqlsingle.Count; i++)
                {
                    sql = sql + string.Format("`{0}` bigint(20) NOT NULL, ", sqlsingle[i]);
                }               
                sql = sql + "PRIMARY KEY (`RecordID`), KEY `index_dqdm_lsgxdm` (`dqdm`,`lsgxdm`) ) ENGINE=InnoDB DEFAULT CHARSET=utf8;";
                return sql;
        }
       /// <summary>
       /// Same as buildsql1, but adds xxlbdm and cxfldm as fixed char(11) columns and indexes all
       /// four keys together.
       /// </summary>
       private string buildsql2(string tablename, List<string> sqlsingle)
       {
           string sql = string.Format("create table if not exists `{0}` ( ", tablename);
           sql = sql + "`RecordID` int(11) NOT NULL AUTO_INCREMENT, `dqdm` char(11) NOT NULL, `lsgxdm` char(11) NOT NULL, `xxlbdm` char(11) NOT NULL, `cxfldm` char(11) NOT NULL, ";
           for (int i = 0; i < sqlsingle.Count; i++)
           {
               sql = sql + string.Format("`{0}` bigint(20) NOT NULL, ", sqlsingle[i]);
           }
           sql = sql + "PRIMARY KEY (`RecordID`), KEY `index_dqdm_lsgxdm_xxlbdm_cxfldm` (`dqdm`,`lsgxdm`,`xxlbdm`,`cxfldm`) ) ENGINE=InnoDB DEFAULT CHARSET=utf8;";
           return sql;
       }

       /// <summary>
       /// Loads schools with SelectSchool(dqdm) and region rows with GetChildFatherDqdmAndLevel
       /// before truncating, then inserts the region rows, then the school rows. Statements build
       /// up in listdelsql and are flushed whenever the count passes 500, with a final flush after
       /// each phase, so a failure partway leaves earlier batches committed.
       /// </summary>
       public void buildjbdata(string dqdm)
       {         
            IDALSchool dalschool=DALResolver.Instance.Resolve<IDALSchool>();
            System.Data.DataTable tb = dalschool.SelectSchool(dqdm);

            IDALRegion dalregion = DALResolver.Instance.Resolve<IDALRegion>();
            DataTable dt = dalregion.GetChildFatherDqdmAndLevel(dqdm, false);
            List<string> listdelsql = new List<string>();
            List<string> listdel = new List<string>();
            listdel.Add("j1_2");
            listdel.Add("j1_2f2");
            listdel.Add("j2_2");
            listdel.Add("j2_2f");
            listdel.Add("j1_1");
            listdel.Add("j2_1");
            listdel.Add("j1_4");
            listdel.Add("j2_4");
            listdel.Add("j1_2f1");
            listdel.Add("j1_3f1");
            listdel.Add("jb");
            listdel.Add("j5");
            for (int j = 0; j < listdel.Count; j++)
            {
                listdelsql.Add(string.Format("TRUNCATE  TABLE  `{0}`", listdel[j]));
            }
            IDALZb dalzb;
            dalzb=DALResolver.Instance.Resolve<IDALZb>();
            // In MySQL, TRUNCATE commits implicitly, so running these inside a transaction does
            // not let the emptying be rolled back.
            dalzb.RunAsTransaction(listdelsql);
            listdelsql.Clear();


            List<string> list = new List<string>();
            for (int k = 0; k < dt.Rows.Count; k++)
            {
                // Only rows whose levelNum is "2" or "0" get a row inserted; all other levels are
                // passed over.
                if (dt.Rows[k]["levelNum"].ToString() == "2" || dt.Rows[k]["levelNum"].ToString() == "0")
                {
                    list.Add(dt.Rows[k]["DQDM"].ToString());

                }
            }
           for (int m = 0; m < list.Count; m++)
           {
               List<string> listqh = build3(list[m]);
               for (int n = 0; n < listqh.Count; n++)
               {
                   listdelsql.Add(listqh[n]);
              }
               listqh.Clear();
               listqh = null;
               // build3 returns exactly one statement per region, so batches in this loop flush at
               // 501 statements.
               if (listdelsql.Count > 500)
               {
                   IDALZb dalzb2;
                   dalzb2 = DALResolver.Instance.Resolve<IDALZb>();
                   dalzb2.RunAsTransaction(listdelsql);
                   listdelsql.Clear();
               }
           }
           // Flushes whatever the last batch left, which may be nothing.
           dalzb.RunAsTransaction(listdelsql);
           listdelsql.Clear();



           
            for (int i = 0; i < tb.Rows.Count; i++)
            {
               // Schools whose category code starts with "1" go to the j1_* tables through build1,
               // which makes six inserts. All others go to the j2_* tables through build2, which
               // makes four. Both receive the same five school fields.
               if (tb.Rows[i]["XXLBDM"].ToString().StartsWith("1"))
               {
                   List<string> list1 = build1(tb.Rows[i]["xxdm"].ToString(), tb.Rows[i]["dqdm"].ToString(), tb.Rows[i]["lsgxdm"].ToString(), tb.Rows[i]["xxlbdm"].ToString(), tb.Rows[i]["cxfldm"].ToString());
                   for (int k = 0; k < list1.Count; k++)
                   {
                       listdelsql.Add(list1[k]);
                   }
                   list1.Clear();
                   list1 = null;
               }
               else
               {
                   List<string> list1 = build2(tb.Rows[i]["xxdm"].ToString(), tb.Rows[i]["dqdm"].ToString(), tb.Rows[i]["lsgxdm"].ToString(), tb.Rows[i]["xxlbdm"].ToString(), tb.Rows[i]["cxfldm"].ToString());
                   for (int k = 0; k < list1.Count; k++)
                   {
                       listdelsql.Add(list1[k]);
                   }
                   list1.Clear();
                   list1 = null;
               }
               // With six or four statements added per school, a batch flushes somewhere between
               // 501 and 506 statements.
               if (listdelsql.Count > 500)
               {
                   IDALZb dalzb1;
                   dalzb1 = DALResolver.Instance.Resolve<IDALZb>();
                   dalzb1.RunAsTransaction(listdelsql);
                   listdelsql.Clear();
               }
            }
            dalzb.RunAsTransaction(listdelsql);
            listdelsql.Clear();           
       }
       /// <summary>
       /// Returns one insert per j1 table for a single school. Each call re-reads all six column
       /// lists from information_schema, so a run makes six schema queries per school. Each list is
       /// joined into a backtick-quoted, comma-separated field list; for example, [a, b] becomes
       /// `a`,`b`, and an empty list gives an empty string.
       /// </summary>
       private List<string> build1(string xxdm, string dqdm, string lsgxdm, string xxlbdm, string cxfldm)
       {
           List<string> listdelsql = new List<string>();
           List<string> singlesqllist;
           string strfield;

           singlesqllist = buildsql("j1_2", 17);
           strfield = string.Empty;
           for (int l = 0; l < singlesqllist.Count; l++)
           {
               strfield = strfield + "`" + singlesqllist[l] + "`";
               if (l != singlesqllist.Count - 1)
               {
                   strfield += ",";
               }
           }
           singlesqllist.Clear();
           singlesqllist = null;

           singlesqllist = buildsql("j1_2f2", 17);
           string strfield2 = string.Empty;
           for (int l = 0; l < singlesqllist.Count; l++)
           {
               strfield2 = strfield2 + "`" + singlesqllist[l] + "`";
               if (l != singlesqllist.Count - 1)
               {
                   strfield2 += ",";
               }
           }
           singlesqllist.Clear();
           singlesqllist = null;

           
           // j1_1 leaves out 15 leading columns instead of 17, and buildsql gives it a shorter
           // fixed column list.
           singlesqllist = buildsql("j1_1", 15);
           string strfield3 = string.Empty;
           for (int l = 0; l < singlesqllist.Count; l++)
           {
               strfield3 = strfield3 + "`" + singlesqllist[l] + "`";
               if (l != singlesqllist.Count - 1)
               {
                   strfield3 += ",";
               }
           }
           singlesqllist.Clear();
           singlesqllist = null;

           singlesqllist = buildsql("j1_4", 17);
           string strfield4 = string.Empty;
           for (int l = 0; l < singlesqllist.Count; l++)
           {
               strfield4 = strfield4 + "`" + singlesqllist[l] + "`";
               if (l != singlesqllist.Count - 1)
               {
                   strfield4 += ",";
               }
           }
           singlesqllist.Clear();
           singlesqllist = null;

           singlesqllist = buildsql("j1_2f1", 17);
           string strfield6 = string.Empty;
           for (int l = 0; l < singlesqllist.Count; l++)
           {
               strfield6 = strfield6 + "`" + singlesqllist[l] + "`";
               if (l != singlesqllist.Count - 1)
               {
                   strfield6 += ",";
               }
           }
           singlesqllist.Clear();
           singlesqllist = null;

           singlesqllist = buildsql("j1_3f1", 17);
           string strfield7 = string.Empty;
           for (int l = 0; l < singlesqllist.Count; l++)
           {
               strfield7 = strfield7 + "`" + singlesqllist[l] + "`";
               if (l != singlesqllist.Count - 1)
               {
                   strfield7 += ",";
               }
           }
           singlesqllist.Clear();
           singlesqllist = null;
           // Each field list must be paired with its own table, because buildsql counts the commas
           // in the field list to emit one value per data column.
           listdelsql.Add(buildsql(xxdm,  dqdm,  lsgxdm,  xxlbdm,  cxfldm, strfield, "j1_2"));
           listdelsql.Add(buildsql(xxdm, dqdm, lsgxdm, xxlbdm, cxfldm, strfield2, "j1_2f2"));
           listdelsql.Add(buildsql(xxdm, dqdm, lsgxdm, xxlbdm, cxfldm, strfield3, "j1_1"));
           listdelsql.Add(buildsql(xxdm, dqdm, lsgxdm, xxlbdm, cxfldm, strfield4, "j1_4"));
           listdelsql.Add(buildsql(xxdm, dqdm, lsgxdm, xxlbdm, cxfldm, strfield6, "j1_2f1"));
           listdelsql.Add(buildsql(xxdm, dqdm, lsgxdm, xxlbdm, cxfldm, strfield7, "j1_3f1"));

           return listdelsql;
       }
       /// <summary>
       /// Same pattern as build1, for the four j2 tables. Here j2_1 leaves out 17 columns, unlike
       /// j1_1.
       /// </summary>
       private List<string> build2(string xxdm, string dqdm, string lsgxdm, string xxlbdm, string cxfldm)
       {
           List<string> listdelsql = new List<string>();
           List<string> singlesqllist;
           string strfield;

           singlesqllist = buildsql("j2_2", 17);
           strfield = string.Empty;
           for (int l = 0; l < singlesqllist.Count; l++)
           {
               strfield = strfield + "`" + singlesqllist[l] + "`";
               if (l != singlesqllist.Count - 1)
               {
                   strfield += ",";
               }
           }
           singlesqllist.Clear();
           singlesqllist = null;

           singlesqllist = buildsql("j2_2f", 17);
           string strfield2 = string.Empty;
           for (int l = 0; l < singlesqllist.Count; l++)
           {
               strfield2 = strfield2 + "`" + singlesqllist[l] + "`";
               if (l != singlesqllist.Count - 1)
               {
                   strfield2 += ",";
               }
           }
           singlesqllist.Clear();
           singlesqllist = null;

           singlesqllist = buildsql("j2_1", 17);
           string strfield3 = string.Empty;
           for (int l = 0; l < singlesqllist.Count; l++)
           {
               strfield3 = strfield3 + "`" + singlesqllist[l] + "`";
               if (l != singlesqllist.Count - 1)
               {
                   strfield3 += ",";
               }
           }
           singlesqllist.Clear();
           singlesqllist = null;

           singlesqllist = buildsql("j2_4", 17);
           string strfield4 = string.Empty;
           for (int l = 0; l < singlesqllist.Count; l++)
           {
               strfield4 = strfield4 + "`" + singlesqllist[l] + "`";
               if (l != singlesqllist.Count - 1)
               {
                   strfield4 += ",";
               }
           }
           singlesqllist.Clear();
           singlesqllist = null;


           listdelsql.Add(buildsql(xxdm, dqdm, lsgxdm, xxlbdm, cxfldm, strfield, "j2_2"));
           listdelsql.Add(buildsql(xxdm, dqdm, lsgxdm, xxlbdm, cxfldm, strfield2, "j2_2f"));
           listdelsql.Add(buildsql(xxdm, dqdm, lsgxdm, xxlbdm, cxfldm, strfield3, "j2_1"));
           listdelsql.Add(buildsql(xxdm, dqdm, lsgxdm, xxlbdm, cxfldm, strfield4, "j2_4"));

           return listdelsql;
       }
       /// <summary>
       /// Returns exactly one insert for a region. A two-character code goes to j5 and any other
       /// length goes to jb, each with its own column list read from the schema.
       /// </summary>
       private List<string> build3(string dqdm)
       {
           List<string> listdelsql = new List<string>();
           List<string> singlesqllist;
           string strfield;
           if (dqdm.Length != 2)
           {
               singlesqllist = buildsql("jb", 17);
               strfield = string.Empty;
               for (int l = 0; l < singlesqllist.Count; l++)
               {
                   strfield = strfield + "`" + singlesqllist[l] + "`";
                   if (l != singlesqllist.Count - 1)
                   {
                       strfield += ",";
                   }
               }
               singlesqllist.Clear();
               singlesqllist = null;
               listdelsql.Add(buildsql_ex(dqdm, strfield, "jb"));
           }
          if (dqdm.Length == 2)
           {
               singlesqllist = buildsql("j5", 17);
               strfield = string.Empty;
              for (int l = 0; l < singlesqllist.Count; l++)
              {
                  strfield = strfield + "`" + singlesqllist[l] + "`";
                  if (l != singlesqllist.Count - 1)
                  {
                      strfield += ",";
                  }
              }
              singlesqllist.Clear();
              singlesqllist = null;
              listdelsql.Add(buildsql_ex(dqdm, strfield, "j5"));
           }

           return listdelsql;
       }
       /// <summary>
       /// Assembles one school's INSERT: the quoted school and region codes fill the leading
       /// columns, the other fixed columns get 0, and each data column in sqlold gets 1. The nine
       /// tables in the first branch name 16 fixed columns, filled by 7 quoted values and 9 zeros;
       /// j1_1 names 14, filled by 7 and 7.
       /// </summary>
       private string buildsql(string xxdm, string dqdm, string lsgxdm, string xxlbdm, string cxfldm, string sqlold, string tablename)
       {
          string sql = string.Empty;
          if (tablename == "j1_2" || tablename == "j1_2f2"  || tablename == "j2_2" || tablename == "j2_2f" || tablename == "j1_4" || tablename == "j2_4" || tablename == "j2_1" || tablename == "j1_2f1" || tablename == "j1_3f1")
          {
              // {4} fills sourcedqdm and {5} fills sourcelsgxdm, as in the j1_1
              // branch below. Values go in by position, so changing the column list means changing
              // this value list too.
              sql = string.Format("insert into {0}.{1} (`dwdm`,`dqdm`,`sourcedqdm`,`lsgxdm`,`xxlbdm`,`cxfldm`,`sourcelsgxdm`,`gjcf`,`zxxcfxxlb`,`reserved`,`zxxcfmode`,`zxxcfextend`,`tbr`,`fzr`,`lxfs`,`tbrq`,{2} ) values( '{3}','{4}','{4}','{5}','{6}','{7}','{5}',0,0,0,0,0,0,0,0,0", SqlHelper.DBDataName, tablename, sqlold, EscapeSqlValue(xxdm), EscapeSqlValue(dqdm), EscapeSqlValue(lsgxdm), EscapeSqlValue(xxlbdm), EscapeSqlValue(cxfldm));
          }
          if (tablename == "j1_1")
          {
            // j1_1's statement names no zxxcfmode or zxxcfextend (left at their defaults), so it gives two fewer leading values.
            sql = string.Format("insert into {0}.{1} (`dwdm`,`dqdm`,`sourcedqdm`,`lsgxdm`,`xxlbdm`,`cxfldm`,`sourcelsgxdm`,`gjcf`,`zxxcfxxlb`,`reserved`,`tbr`,`fzr`,`lxfs`,`tbrq`,{2} ) values( '{3}','{4}','{4}','{5}','{6}','{7}','{5}',0,0,0,0,0,0,0", SqlHelper.DBDataName, tablename, sqlold, EscapeSqlValue(xxdm), EscapeSqlValue(dqdm), EscapeSqlValue(lsgxdm), EscapeSqlValue(xxlbdm), EscapeSqlValue(cxfldm));
          }
          // Splitting on commas counts the data columns: n names joined by n-1 commas give n
          // parts, one ",1" each. For example, "`a`,`b`" appends ",1,1" before the closing
          // parenthesis.
          string[] arr = sqlold.Split(',');
          string sqlstatus = string.Empty;
          for (int i = 0; i < arr.Length; i++)
          {
              sqlstatus += ",1";
          }
          sql = sql + sqlstatus + ")";
          return sql;
       }
       //表
       private string buildsql_ex(string dqdm, string sqlold, string tablename)
       {
           string sql = string.Empty;
           sql = string.Format("insert into {0}.{1} (`dwdm`,`dqdm`,`sourcedqdm`,`lsgxdm`,`xxlbdm`,`cxfldm`,`sourcelsgxdm`,`gjcf`,`zxxcfxxlb`,`reserved`,`zxxcfmode`,`zxxcfextend`,`tbr`,`fzr`,`lxfs`,`tbrq`,{2} ) values( '{3}','{3}','{3}','12','0','0','12',0,0,12,0,0,0,0,0,0", SqlHelper.DBDataName, tablename, sqlold, EscapeSqlValue(dqdm));
           string[] arr = sqlold.Split(',');
           string sqlstatus = string.Empty;
           for (int i = 0; i < arr.Length; i++)
           {
               sqlstatus += ",2";
           }
           sql = sql + sqlstatus + ")";
           return sql;
       }
       /// <summary>
       /// Prepares a value for a single-quoted literal by doubling backslashes and then single
       /// quotes; for example, a'b\c becomes a''b\\c. Null comes back as null, and string.Format
       /// renders it as an empty string.
       /// </summary>
       private static string EscapeSqlValue(string value)
       {
           if (value == null)
           {
               return value;
           }
           return value.Replace("\\", "\\\\").Replace("'", "''");
       }
    }
}
