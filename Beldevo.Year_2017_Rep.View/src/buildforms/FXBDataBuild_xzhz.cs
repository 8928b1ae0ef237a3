/*
 * Builds the analysis tables in their "_xzhz" form for one region code, running the stages in a
 * fixed order: clear old rows, clean the source data, build the task list, then compute and save.
 * The task runner calls fxbget_xzhz once per task. That callback maps the lowercased table name to
 * a table class, configures it with the summary level, XianJiLevel and DqdmList, reports progress,
 * computes the data and saves it through the shared dtsave. The counters, the list of finished
 * tables and the saver are shared across tasks and are updated under lock(this). CanGenerateData
 * is checked between stages, so a stop request ends the run with false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Fxbinfor;
using Beldevo.Year_2017_Rep.View.fxbsc;


namespace Beldevo.Year_2017_Rep.View.buildforms
{
   public class FXBDataBuild_xzhz:FXBDataBuild
    {
       /// <summary>
       /// Starts at -1 and is passed unchanged into SetXzhz for every table built.
       /// </summary>
       private int _xianJiLevel = -1;
       public int XianJiLevel
       {
           get { return _xianJiLevel; }
           set { _xianJiLevel = value; }
       }

       /// <summary>
       /// Region codes covered by the summary; BuildWork_xzhz and SetXzhz both read it, so it must
       /// be assigned before BuildData runs.
       /// </summary>
       private List<string> _dqdmList;

       public List<string> DqdmList
       {
           get { return _dqdmList; }
           set { _dqdmList = value; }
       }

       /// <summary>
       /// Reads the list of table names from SelectDelete and clears the "_xzhz" variant of each
       /// one. A null TableName clears all of them; otherwise only rows whose lowercased name
       /// appears in the list are cleared, so entries in the list must be lowercase.
       /// </summary>
       protected override void DeleteData(List<string> TableName= null)
       {
           IDALFxb dalFxb= DALResolver.Instance.Resolve<IDALFxb>();
           DataTable dtTableNames = dalFxb.SelectDelete();
           if (dtTableNames != null && dtTableNames.Rows.Count > 0)
           {
               for (int i = 0; i < dtTableNames.Rows.Count; i++)
               {
                   // A stop request ends the loop early and leaves the remaining tables uncleared;
                   // BuildData then sees the same flag and returns false.
                   if (!CanGenerateData)
                       return;
                   if (TableName == null)
                   dalFxb.DeleteData(dtTableNames.Rows[i]["TableName"] + "_xzhz");
                   else if(TableName.Contains(dtTableNames.Rows[i]["TableName"].ToString().ToLower()))
                   dalFxb.DeleteData(dtTableNames.Rows[i]["TableName"] + "_xzhz");
               }
           }
       }
       /// <summary>
       /// Returns true only when every stage succeeds. A blank code, a stop request, a false from
       /// any stage or an exception makes it return false, and exceptions are logged rather than
       /// rethrown. Old "_xzhz" rows are cleared before any work begins, so a failed run leaves
       /// those tables emptied or partly filled.
       /// </summary>
       public override bool BuildData(string Dqdm, List<string> TableName = null) // “行政汇总”可执行的情况 
       {
           try
           {
               #region 数据库准备
               // Null, empty and whitespace-only codes are all rejected before anything is
               // deleted.
               if (Dqdm == null || Dqdm == string.Empty || Dqdm.Trim().Length == 0)
               {
                   return false;
               }
               DeleteData(TableName);//清空
               if (!CanGenerateData)//“停止生成”结束进程
                   return false;
               this.DQDM = Dqdm;
               dtsave.Setxzhz();
               // Reset on every run because fxbget_xzhz adds to these fields, and the progress
               // fraction depends on NowTaskNum counting up from zero.
               buildSuccessTableNames = new List<string>();//存储已结束生成的表
               AllTaskNum = 0;
               NowTaskNum = 0;
               #endregion
               #region 数据清洗

               FXBDataPreProcess FXBdataprocess = new FXBDataPreProcess();
               if (FXBdataprocess.DataProcess(DQDM, GLlevel,true) == false)//数据清洗
               {
                   return false;
               }
               if (!CanGenerateData)//“停止生成”结束进程
                   return false;
               #endregion

               #region 生成任务列表
               FXBTaskWorkBuild buildwork = new FXBTaskWorkBuild();
               buildwork.SetDQDM(DQDM);
               buildwork.SetWork(TableName);
               if (buildwork.BuildWork_xzhz(DqdmList,GLlevel) == false)//生成工作
               {
                   return false;
               }
               if (!CanGenerateData)//“停止生成”结束进程
                   return false;
               // The task count becomes the divisor of the progress fraction computed in
               // fxbget_xzhz.
               AllTaskNum = buildwork.GetTaskNumber();


               #endregion

               #region 计算
               WorkManage workmanage = new FXBWorkMange();
               // Registers fxbget_xzhz as the callback the work manager runs for each task in the
               // list.
               workmanage.SetWorkstart(fxbget_xzhz);

               //生成
               if (workmanage.SetTaskWorkList(buildwork.GetTaskListNotJYB()))
               {
                   if (workmanage.dowork() == false)
                   {
                       return false;
                   }
               }
               if (!CanGenerateData)//“停止生成”结束进程
                   return false;
               //保存
               if (dtsave.finishSave() == false)
               {
                   return false;
               }

               //生成
               if (workmanage.SetTaskWorkList(buildwork.GetTaskListJYB()))
               {
                   if (workmanage.dowork() == false)
                   {
                       return false;
                   }
               }
               if (!CanGenerateData)//“停止生成”结束进程
                   return false;
               //保存
               if (dtsave.finishSave() == false)
               {
                   return false;
               }
               #endregion
               return true;
           }
           catch (Exception e)
           {
               log.Error("生成分析表出错",e);
               return false;
           }
       }
       /// <summary>
       /// Builds one table for one region. Names ending in "f" share the class of their base name,
       /// but FXBinforlist is indexed by the full lowercased name, so "f2_1f" creates an f2_1 with
       /// the settings stored under "f2_1f". An unknown name returns false before any progress is
       /// reported.
       /// </summary>
       private bool fxbget_xzhz(string dqdm, string dqmc, string dbname, int levelnum, ConnectionBase conn)
       {
           try
           {
               FXBBase cb = null;
               dbname = dbname.ToLower();
               switch (dbname)
               {
                   case "f1":
                       cb = new f1(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum,
                           FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename,
                           FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif,
                           FXBinforlist[dbname].Fubiao
                           );
                       break;
                   case "f1x1":
                       cb = new f1x1(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum,
                           FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename,
                           FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif,
                           FXBinforlist[dbname].Fubiao);
                       break;
                   case "f1x2":
                       cb = new f1x2(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum,
                           FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename,
                           FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif,
                           FXBinforlist[dbname].Fubiao);
                       break;
                   case "f2_1":
                   case "f2_1f":
                       cb = new f2_1(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum,
                           FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename,
                           FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif,
                           FXBinforlist[dbname].Fubiao);
                       break;
                   case "f2_2":
                   case "f2_2f":
                       cb = new f2_2(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum,
                           FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename,
                           FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif,
                           FXBinforlist[dbname].Fubiao);
                       break;
                   case "f2_3":
                   case "f2_3f":
                       cb = new f2_3(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum,
                           FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename,
                           FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif,
                           FXBinforlist[dbname].Fubiao);
                       break;
                   case "f2_4":
                   case "f2_4f":
                       cb = new f2_4(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum,
                           FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename,
                           FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif,
                           FXBinforlist[dbname].Fubiao);
                       break;
                   case "f3_1":
                   case "f3_1f":
                       cb = new f3_1(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum,
                           FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename,
                           FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif,
                           FXBinforlist[dbname].Fubiao);
                       break;
                   case "f3_2":
                   case "f3_2f":
                       cb = new f3_2(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum,
                           FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename,
                           FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif,
                           FXBinforlist[dbname].Fubiao);
                       break;
                   case "f4":
                   case "f4f":
                       cb = new f4(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum,
                           FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename,
                           FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif,
                           FXBinforlist[dbname].Fubiao);
                       break;
                   case "f5":
                   case "f5f":
                       cb = new f5(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum,
                           FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename,
                           FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif,
                           FXBinforlist[dbname].Fubiao);
                       break;
                   case "f6_1":
                   case "f6_1f":

                       cb = new f6_1(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum,
                           FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename,
                           FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif,
                           FXBinforlist[dbname].Fubiao);
                       break;
                   case "f6_2":
                   case "f6_2f":
                       cb = new f6_2(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum,
                           FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename,
                           FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif,
                           FXBinforlist[dbname].Fubiao);
                       break;
                   case "f7":
                   case "f7f":

                       cb = new f7(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum,
                           FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename,
                           FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif,
                           FXBinforlist[dbname].Fubiao);
                       break;
                   case "f8_1":
                   case "f8_1f":

                       cb = new f8_1(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum,
                           FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename,
                           FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif,
                           FXBinforlist[dbname].Fubiao);
                       break;
                   case "f8_2":
                   case "f8_2f":

                       cb = new f8_2(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum,
                           FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename,
                           FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif,
                           FXBinforlist[dbname].Fubiao);
                       break;
                   case "f9":
                   case "f9f":

                       cb = new f9(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum,
                           FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename,
                           FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif,
                           FXBinforlist[dbname].Fubiao);
                       break;
                   case "f10":
                   case "f10f":

                       cb = new f10(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum,
                           FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename,
                           FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif,
                           FXBinforlist[dbname].Fubiao);
                       break;
                   default:
                       return false;
               }
               if (cb != null)
               {
                   // Passes the summary settings to the table object; GLlevel is converted to int
                   // here.
                   cb.SetXzhz(Convert.ToInt32(GLlevel), XianJiLevel, DqdmList);
               }

               // Progress fields are updated under the lock so concurrent task callbacks cannot
               // lose an increment.
               lock (this)
               {
                   if (updatepro != null)
                   {
                       NowTaskNum++;
                       // Example: after the 3rd of 12 tasks, provalue is 3.0 / 12 = 0.25.
                       provalue = Convert.ToDouble(NowTaskNum) / AllTaskNum;
                       // Example: for "f2_1f", dropping the first character gives "2_1f", the
                       // prefix gives "教财分析2_1f", and the 'f' becomes '附'. With "表" appended the
                       // result is "教财分析2_1附表". For "f1x1" the same steps give "教财分析1续1表".
                       string tablename = "教财分析" + dbname.Substring(1, dbname.Length - 1);
                       tablename = tablename.Replace('f', '附');
                       tablename = tablename.Replace('x', '续');
                       tablename += "表";
                       procontent = "生成_" + dqmc + "_" + tablename;
                       updatepro(procontent, provalue, NowTaskNum, AllTaskNum);
                   }
               }


               // The computation runs outside any lock, so tasks can compute in parallel. A
               // failure returns before anything is saved and before the table is recorded as
               // built.
               if (cb.GetFXBData() == false)
                   return false;

               //数据保存
               lock (this)
               {
                   // Saving goes through the single shared dtsave, so it is serialized by the
                   // lock.
                   if (!dtsave.DataTableSave(cb.GetSaveData(), FXBinforlist[dbname].Znum, 0))
                       return false;
               }
               lock (this)
               {
                   // A table name is recorded once even when several tasks build the same table.
                   if (buildSuccessTableNames.Contains(dbname) == false)
                   {
                       buildSuccessTableNames.Add(dbname);
                   }
               }

               return true;
           }
           catch (Exception e)
           {
               log.Error("生成分析表出错",e);
               return false;
           }


       }
    }
}
