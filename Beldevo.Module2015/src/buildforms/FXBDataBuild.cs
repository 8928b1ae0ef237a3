/*
 * Generates analysis tables for one region code: it deletes old data, builds a task list, and runs
 * each task through fxbget in two phases. The constructor fills a lookup from lowercase table key
 * to FXBInfor. fxbget uses that lookup both to construct the matching analysis object and to save
 * its output through the shared DataSaveFXB. Progress updates, the success list and saving run
 * under a lock on the instance, while the analysis computation itself does not. The static
 * CanGenerateData flag is checked between steps, so a run can be stopped; a stopped run returns
 * false.
 */
using System.Linq;
using Beldevo.DataAccess;
using Beldevo.ExcelSpliter.Model;
using System;
using System.Collections.Generic;
using Beldevo.ExcelSpliter;
using Beldevo.Model._2015;
using System.Windows.Controls;
using System.Data;
using Beldevo.Common;
using Beldevo.Module2015.SingleTableReport;
using log4net;
using Beldevo.Module2015.FxbAnalysis;
using Beldevo.DataAccess.Fxbinfor;

namespace Beldevo.Module2015.buildforms
{
    /// <summary>
    /// 数据生成基类
    /// </summary>
    public class FXBDataBuild : DataBuild
    {
        /// <summary>
        /// fxbget lowercases the incoming name before each lookup, because this dictionary compares
        /// keys case-sensitively.
        /// </summary>
        protected Dictionary<string, FXBInfor> FXBinforlist;
        /// <summary>
        /// One saver is shared by all tasks of a run: fxbget adds tables to it, and BuildData calls
        /// finishSave after each phase.
        /// </summary>
        protected DataSaveFXB dtsave=null;

        public FXBDataBuild()
        {
            dtsave = new DataSaveFXB();

            FXBinforlist = new Dictionary<string, Beldevo.Module2015.FxbAnalysis.FXBInfor>();
            // The entries whose keys end in f carry an empty last-year name, 0 as the second
            // number and true as the extra argument. Add throws on a duplicate key, so each key
            // may appear only once.
            FXBinforlist.Add("f1", new FXBInfor(13, 4, "f1", "f1_lastyear",null));
            FXBinforlist.Add("f1x1", new FXBInfor(18, 6, "f1x1", "f1x1_lastyear", null));
            FXBinforlist.Add("f1x2", new FXBInfor(18, 6, "f1x2", "f1x2_lastyear", null));
            FXBinforlist.Add("f2_1", new FXBInfor(48, 16, "f2_1", "f2_1_lastyear", null));
            FXBinforlist.Add("f2_1f", new FXBInfor(16, 0, "f2_1f", string.Empty, null,true));
            FXBinforlist.Add("f2_2", new FXBInfor(48, 16, "f2_2", "f2_2_lastyear", null));
            FXBinforlist.Add("f2_2f", new FXBInfor(16, 0, "f2_2f", string.Empty, null,true));
            FXBinforlist.Add("f3", new FXBInfor(18, 6, "f3", "f3_lastyear", null));
            FXBinforlist.Add("f3f", new FXBInfor(6, 0, "f3f", string.Empty, null, true));
            FXBinforlist.Add("f4", new FXBInfor(36, 12, "f4", "f4_lastyear", null));
            FXBinforlist.Add("f4f", new FXBInfor(12, 0, "f4f", string.Empty, null, true));
            FXBinforlist.Add("f5_1", new FXBInfor(42, 14, "f5_1", "f5_1_lastyear", null));
            FXBinforlist.Add("f5_1f", new FXBInfor(14, 0, "f5_1f", string.Empty, null, true));
            FXBinforlist.Add("f5_2", new FXBInfor(42, 14, "f5_2", "f5_2_lastyear", null));
            FXBinforlist.Add("f5_2f", new FXBInfor(14, 0, "f5_2f", string.Empty, null, true));
            FXBinforlist.Add("f6", new FXBInfor(36, 12, "f6", "f6_lastyear", null));
            FXBinforlist.Add("f6f", new FXBInfor(12, 0, "f6f", string.Empty, null, true));
            FXBinforlist.Add("f7_1", new FXBInfor(42, 14, "f7_1", "f7_1_lastyear", null));
            FXBinforlist.Add("f7_1f", new FXBInfor(14, 0, "f7_1f", string.Empty, null, true));
            FXBinforlist.Add("f7_2", new FXBInfor(42, 14, "f7_2", "f7_2_lastyear", null));
            FXBinforlist.Add("f7_2f", new FXBInfor(14, 0, "f7_2f", string.Empty, null, true));
            FXBinforlist.Add("f8", new FXBInfor(18, 6, "f8", "f8_lastyear", null));
            FXBinforlist.Add("f8f", new FXBInfor(6, 0, "f8f", string.Empty, null, true));
            FXBinforlist.Add("f9", new FXBInfor(42, 14, "f9", "f9_lastyear", null));
            FXBinforlist.Add("f9f", new FXBInfor(14, 0, "f9f", string.Empty, null, true));

        }

        /// <summary>
        /// 删除原有数据
        /// </summary>
        /// <param name="TableName">表名TableName，可被多次调用，如第一张，第三张表；TableName可为空，从FXBInfor表，查询删除文本内的表名数据</param>
        protected override  void  DeleteData(List<string> TableName = null)
        {
            // The rows returned by SelectDelete decide which tables are cleared; a null or empty
            // result deletes nothing.
            IDALFxb dalfutable = DALResolver.Instance.Resolve<IDALFxb>();
            DataTable dt = dalfutable.SelectDelete();
            if (dt != null && dt.Rows.Count!=0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Clearing the static flag stops deletion midway, and the remaining tables are
                    // left as they are.
                    if (!CanGenerateData) return;
                    if (TableName == null)
                    {
                        dalfutable.DeleteData(dt.Rows[i]["TableName"].ToString());
                    }
                    else
                    {
                        // The row's name is lowercased before the lookup but the list entries are
                        // not, so callers must pass lowercase names. The name in its original case
                        // is the one deleted.
                        if(TableName.Contains(dt.Rows[i]["TableName"].ToString().ToLower()))
                            dalfutable.DeleteData(dt.Rows[i]["TableName"].ToString());
                    }
                }
            }
        }

        //生成数据

        public override bool BuildData(string Dqdm, List<string> TableName = null)
        {
            try
            {
                // A null, empty or whitespace-only region code fails before anything is deleted.
                if (Dqdm == null || Dqdm == string.Empty || Dqdm.Trim().Length == 0)
                {
                    return false;
                }
                
                // Deletion runs first and is not undone if a later step fails.
                DeleteData(TableName);
                if(!CanGenerateData)
                {
                    return false;
                }
                this.RegionCode = Dqdm;
                // A fresh list is created for each run, and fxbget adds to it, so it holds only
                // this run's tables.
                this.buildSuccessTableNames = new List<string>();
                AllTaskNum = 0;
                NowTaskNum = 0;
                // The preprocessing before the tasks (FXBDataPreProcess) stands in no part of the source.
                if (!CanGenerateData)
                {
                    return false;
                }
                //执行数据生成任务处理类(和单位对应)
                FXBTaskWorkBuild taskbu = new FXBTaskWorkBuild();
                taskbu.SetDQDM(RegionCode);
                taskbu.SetWork(TableName);
                // GLlevel, which defaults to 2, shapes the task list the builder produces; a false
                // result ends the run.
                if (!taskbu.BuildWork(GLlevel))
                {
                    return false;
                }
                if (!CanGenerateData)
                {
                    return false;
                }
                // The total feeds the progress fraction computed in fxbget, and it is set before
                // any task runs.
                AllTaskNum = taskbu.GetTaskNumber();

                WorkManage workmange = new FXBWorkMange();
                // fxbget is the per-task callback that the work manager invokes.
                workmange.SetWorkstart(fxbget);
                // If SetTaskWorkList returns false, dowork is skipped and the run continues
                // instead of failing; only a false dowork ends it. The non-JYB tasks run in this
                // first phase.
                if (workmange.SetTaskWorkList(taskbu.GetTaskListNotJYB())&& !workmange.dowork())
                {
                    return false;
                }
                if (!CanGenerateData)
                {
                    return false;
                }
                // finishSave closes the first phase's saving before the JYB tasks start; a false
                // result ends the run.
                if (!dtsave.finishSave())
                {
                    return false;
                }
                // Second phase: the JYB tasks, following the same rule, where only a false dowork
                // fails.
                if (workmange.SetTaskWorkList(taskbu.GetTaskListJYB()) && !workmange.dowork())
                {
                    return false;
                }
                if (!CanGenerateData)
                {
                    return false;
                }
                if (!dtsave.finishSave())
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and ends the run with false; data already deleted or
                // saved stays as it is.
                DataBuild.log.Error("生成分析表出错", ex);

                return false;
            }
        }

        /// <summary>
        /// Per-task callback: builds the analysis object for one table, reports progress, computes,
        /// saves, and records the name. It returns false for an unknown name, a failed step or an
        /// exception.
        /// </summary>
        private bool fxbget(string dqdm,string dqmc,string dbname,int levelnum,ConnectionBase conn)
        {
            bool dbresult = false;
            try
            {
                FXBBase fxb = null;
                // Lowercasing makes both the switch and the dictionary lookups independent of the
                // caller's casing.
                dbname = dbname.ToLower();

                // Each key and its f variant use the same class and differ only in the FXBInfor
                // values read from the dictionary. A name with no case returns false before any
                // progress is counted.
                switch (dbname)
                {
                    case "f1":
                        fxb = new Beldevo.Module2015.FxbAnalysis.f1(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif,FXBinforlist[dbname].Fubiao);
                        break;
                    case "f1x1":
                        fxb = new Beldevo.Module2015.FxbAnalysis.Table1x1Fxb(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f1x2":
                        fxb = new Beldevo.Module2015.FxbAnalysis.FxbTable1x2(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    // "f2_1", "f2_1f", "f2_2", "f2_2f": their table classes (f2_1, f2_2) stand in no part of the source; the default case answers for them.
                    case "f3":
                        fxb = new Beldevo.Module2015.FxbAnalysis.TableF3Report(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f3f":
                        fxb = new Beldevo.Module2015.FxbAnalysis.TableF3Report(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f4":
                        fxb = new Beldevo.Module2015.FxbAnalysis.Table4Analysis(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f4f":
                        fxb = new Beldevo.Module2015.FxbAnalysis.Table4Analysis(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f5_1":
                        fxb = new Beldevo.Module2015.FxbAnalysis.FxbTable5Report(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f5_1f":
                        fxb = new Beldevo.Module2015.FxbAnalysis.FxbTable5Report(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f5_2":
                        fxb = new Beldevo.Module2015.FxbAnalysis.TableF52Report(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f5_2f":
                        fxb = new Beldevo.Module2015.FxbAnalysis.TableF52Report(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f6":
                        fxb = new Beldevo.Module2015.FxbAnalysis.FxbTable6Builder(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f6f":
                        fxb = new Beldevo.Module2015.FxbAnalysis.FxbTable6Builder(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f7_1":
                        fxb = new Beldevo.Module2015.FxbAnalysis.f7_1(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f7_1f":
                        fxb = new Beldevo.Module2015.FxbAnalysis.f7_1(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f7_2":
                        fxb = new Beldevo.Module2015.FxbAnalysis.Table72Calculator(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f7_2f":
                        fxb = new Beldevo.Module2015.FxbAnalysis.Table72Calculator(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f8":
                        fxb = new Beldevo.Module2015.FxbAnalysis.FxbTable8(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f8f":
                        fxb = new Beldevo.Module2015.FxbAnalysis.FxbTable8(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f9":
                        fxb = new Beldevo.Module2015.FxbAnalysis.FxbTable9(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f9f":
                        fxb = new Beldevo.Module2015.FxbAnalysis.FxbTable9(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    default:
                        return false;
                }

                // The counter and progress values are fields shared across calls, and updating
                // them under the lock keeps each reported count distinct.
                lock (this)
                {
                    if (updatepro != null)
                    {
                        NowTaskNum++;
                        // The fraction counts started tasks: the third of 12 gives 0.25. With
                        // AllTaskNum at 0, the double division yields infinity instead of
                        // throwing.
                        provalue = (Convert.ToDouble(NowTaskNum)) / AllTaskNum;

                        // The leading character is dropped, then f maps to 附 and x to 续: f1x1
                        // gives 教财分析1续1表 and f2_1f gives 教财分析2_1附表. The prefix contains no f or x,
                        // so only the key part changes.
                        string tablename="教财分析" + dbname.Substring(1, dbname.Length - 1);
                        tablename = tablename.Replace('f','附');
                        tablename = tablename.Replace('x', '续');
                        tablename += "表";
                        procontent = "生成_" + dqmc + "_" + tablename;
                        updatepro(procontent, provalue, NowTaskNum,AllTaskNum);
                    }
                }
                // The computation runs outside the lock, so concurrent calls are not serialized
                // while it runs.
                if (!fxb.GetFXBData())
                {
                    return false;
                }
                lock (this)
                {
                    // Saving goes through the shared dtsave and so runs under the lock; a failed
                    // save means the name is never recorded.
                    if (!dtsave.DataTableSave(fxb.GetSaveData(), FXBinforlist[dbname].Znum, 0))
                    {
                        return false;
                    }
                }
                // The check before Add avoids duplicates, and both run under the lock.
                lock (this)
                {
                    // The name is recorded in lowercase, and only after a successful save.
                    if (!buildSuccessTableNames.Contains(dbname))
                        buildSuccessTableNames.Add(dbname);
                }
                return true;
            }
            catch (Exception ex)
            {
                // The error is logged, and false is returned through dbresult.
                DataBuild.log.Error("生成分析表出错", ex);
                dbresult=false;
            }
            return dbresult;
        }
    }
}
