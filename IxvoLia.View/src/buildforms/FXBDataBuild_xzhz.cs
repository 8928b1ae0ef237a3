/*
 * Builds the "_xzhz" summary variants of the analysis tables for one region code. BuildData first
 * deletes the old summary data through IDALFxb and preprocesses the region. It then asks
 * FXBTaskWorkBuild for tasks and runs them through a WorkManage in two batches, the non-JYB tasks
 * and then the JYB tasks, calling the saver's finishSave after each. Every task runs fxbget_xzhz,
 * which picks a report class by table key, generates its data, reports progress and passes the
 * result to the saver, whose summary mode adds the "_xzhz" suffix. CanGenerateData is checked
 * between stages, so clearing it ends the build with false at the next check.
 */
using IxvoLia.Common;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Fxbinfor;
using IxvoLia.Formula;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.View.Analysis;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IxvoLia.FtpService;
using System.Windows.Forms;

namespace IxvoLia.View.buildforms
{
    /// <summary>
    /// FXB数据创建类
    /// </summary>
    public class FXBDataBuild_xzhz : FXBDataBuild
    {
        /// <summary>
        /// Level value handed to every report through SetXzhz; it stays -1 unless XianJiLevel is
        /// set.
        /// </summary>
        int _xianJiLevel = -1;
        public int XianJiLevel
        {
            get { return _xianJiLevel; }
            set { _xianJiLevel = value; }
        }


        /// <summary>
        /// Region codes used both to build the summary task list and by each report through
        /// SetXzhz; null until assigned.
        /// </summary>
        List<string> _dqdmList;
        public List<string> RegionCodeList
        {
            get { return _dqdmList; }
            set { _dqdmList = value; }
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        public FXBDataBuild_xzhz() : base()
        { 
               
        }

        /// <summary>
        /// Deletes the summary copy of each table listed by SelectDelete, meaning the row's
        /// TableName plus "_xzhz".
        /// </summary>
        protected override void DeleteData(List<string> TableName = null)
        {
            IDALFxb iFxb = DALResolver.Instance.Resolve<IDALFxb>();
            DataTable dt = iFxb.SelectDelete();
            // A null or empty result deletes nothing.
            if (dt != null && dt.Rows.Count != 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Checked before every delete, so generation can be stopped partway through;
                    // deletes already done stay done.
                    if (!CanGenerateData)
                    {
                        break;
                    }
                    if (TableName == null)
                    {
                        iFxb.DeleteData(dt.Rows[i]["TableName"].ToString() + "_xzhz");
                    }
                    else
                    {
                        // The row name is lowercased before the lookup, so list entries must be
                        // lowercase: row "F3_1" matches "f3_1" and deletes "F3_1_xzhz", but would
                        // not match "F3_1".
                        if (TableName.Contains(dt.Rows[i]["TableName"].ToString().ToLower()))
                            iFxb.DeleteData(dt.Rows[i]["TableName"].ToString() + "_xzhz");
                    }
                }
            }
        }
        /// <summary>
        /// Returns true only when every stage completes. A false stage result, a cleared
        /// CanGenerateData or an exception returns false, and nothing already deleted or saved is
        /// undone here.
        /// </summary>
        public override bool BuildData(string Dqdm, List<string> TableName = null)
        {
            try
            {
                // A null, empty or whitespace-only region code is rejected before anything is
                // deleted.
                if (Dqdm == null || Dqdm == string.Empty || Dqdm.Trim().Length == 0)
                {
                    return false;
                }
                // Old summary data is deleted before new data is generated, so a run that fails
                // later leaves those tables without their previous contents.
                DeleteData( TableName);
                if (!CanGenerateData)
                {
                    return false;
                }

                DQDM = Dqdm;
                // Switches the saver to summary mode so every table it caches gets the "_xzhz"
                // suffix; nothing here switches it back.
                this.dtsave.SetSummary();
               
                // Progress counters and the success list are reset on every call, because
                // fxbget_xzhz updates them once per task.
                buildSuccessTableNames = new List<string>();
                AllTaskNum = 0;
                NowTaskNum = 0;
                FXBDataPreProcess provider = new FXBDataPreProcess();
                if (!provider.DataProcess(DQDM, GLlevel,true))
                {
                    return false;
                }

                if (!CanGenerateData)
                {
                    return false;
                }
                FXBTaskWorkBuild workbuild = new FXBTaskWorkBuild();
                workbuild.SetDQDM(DQDM);
                workbuild.SetWork(TableName);
                // The summary task list depends on RegionCodeList and GLlevel; a false result ends
                // the build.
                if (!workbuild.BuildWork_xzhz(RegionCodeList,GLlevel))
                {
                    return false;
                }
                if (!CanGenerateData)
                {
                    return false;
                }
                // AllTaskNum is the denominator of the progress ratio computed in fxbget_xzhz.
                AllTaskNum = workbuild.GetTaskNumber();
                WorkManage work = new FXBWorkMange();
                // Registers fxbget_xzhz as the per-task callback that dowork runs.
                work.SetWorkstart(fxbget_xzhz);
                // If SetTaskWorkList returns false, this batch is skipped and the build moves on
                // instead of failing.
                if (work.SetTaskWorkList(workbuild.GetTaskListNotJYB()))
                {
                    if (!(work.dowork()))
                    {
                        return false;
                    }
                }
                if (!CanGenerateData)
                {
                    return false;
                }
                // The first finishSave writes everything cached by the non-JYB batch to the
                // database before any JYB task runs.
                if (!dtsave.finishSave())
                {
                    return false;
                }
                // The same WorkManage is reused for the JYB tasks, whose results reach the
                // database through the second finishSave.
                if (work.SetTaskWorkList(workbuild.GetTaskListJYB()))
                {
                    if (!(work.dowork()))
                    {
                        return false;
                    }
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
                log.Error("生成分析表出错", ex);
                return false;
            }
        }

        /// <summary>
        /// Called once per task. Returns false for an unknown table key or when data generation
        /// or saving fails.
        /// </summary>
        private bool fxbget_xzhz(string dqdm, string dqmc, string dbname, int levelnum, ConnectionBase conn)
        {
            // Every report class takes the same arguments: dqdm, dqmc and levelnum from the task,
            // and Znum, Znumlastyear, Tablename, Tablenamelastyear, Schooldif and Fubiao from the
            // FXBinforlist entry of the lowercased key.
            FXBBase fxb;
            try
            {
                fxb = null;
                // Keys are matched in lower case, so "F2_1" and "f2_1" select the same class; the
                // lowercased key is also used for the lookup, the progress title and the success
                // list.
                dbname = dbname.ToLower();
                switch (dbname)
                {
                    case "f1":
                        fxb = new AnalysisTable1(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f1x1":
                        fxb = new Table1x1Report(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f1x2":
                        fxb = new f1x2(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f2_1":
                        fxb = new f2_1(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    // Keys ending in 'f' use the same class as the key without it; only their
                    // FXBinforlist entry, and so the arguments, differ.
                    case "f2_1f":
                        fxb = new f2_1(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f2_2":
                        fxb = new f2_2(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f2_2f":
                        fxb = new f2_2(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f3_1":
                        fxb = new Table31Report(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f3_1f":
                        fxb = new Table31Report(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f3_2":
                        fxb = new AnalysisTable32(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f3_2f":
                        fxb = new AnalysisTable32(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f4":
                        fxb = new Table4Builder(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f4f":
                        fxb = new Table4Builder(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f5":
                        fxb = new Table5Analysis(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f5f":
                        fxb = new Table5Analysis(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f6_1":
                        fxb = new Table6Analysis(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f6_1f":
                        fxb = new Table6Analysis(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f6_2":
                        fxb = new SchoolRatioTable(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f6_2f":
                        fxb = new SchoolRatioTable(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f7":
                        fxb = new AnalysisTable7(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f7f":
                        fxb = new AnalysisTable7(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f8_1":
                        fxb = new AnalysisTable81(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f8_1f":
                        fxb = new AnalysisTable81(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f8_2":
                        fxb = new Table82Report(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f8_2f":
                        fxb = new Table82Report(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f9":
                        fxb = new Table9Report(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f9f":
                        fxb = new Table9Report(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f10":
                        fxb = new Table10Report(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f10f":
                        fxb = new Table10Report(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    // An unknown key fails the task before any data is generated or saved, and
                    // before progress is counted.
                    default:
                        return false;
                }

                if (fxb != null)
                {
                    // Passes the summary settings: GLlevel converted to int, XianJiLevel and
                    // RegionCodeList.
                    fxb.SetXzhz(Convert.ToInt32(GLlevel),XianJiLevel, this.RegionCodeList);
                }
                // Tasks can run at the same time, so the task counter and progress values change
                // only under a lock on this instance.
                lock (this)
                {
                    // Without a registered updatepro, NowTaskNum does not advance, because it is
                    // incremented only inside this check.
                    if (updatepro != null)
                    {
                        NowTaskNum++;
                        // Progress is counted when a task starts, before its data is generated.
                        // The 3rd of 12 tasks gives 3 / 12 = 0.25, and converting to double first
                        // keeps the ratio from being truncated to 0.
                        provalue = Convert.ToDouble(NowTaskNum) / AllTaskNum;
                            // The title drops the leading 'f' of the key, then turns 'f' into 附
                            // and 'x' into 续: "f2_1f" yields 教财分析2_1附表, and "f1x2" yields
                            // 教财分析1续2表.
                            string tablename = "教财分析" + dbname.Substring(1, dbname.Length - 1);
                            tablename = tablename.Replace('f', '附');
                            tablename = tablename.Replace('x', '续');
                            tablename = tablename + "表";
                            procontent = "生成_" + dqmc + "_" + tablename;
                        updatepro(procontent, provalue, NowTaskNum, AllTaskNum);
                    }
                }
                // Generation runs outside any lock, so tasks build their data in parallel, and
                // only counting, saving and recording are serialized.
                if (!fxb.GetFXBData())
                {
                    return false;
                }
                // Only Znum from the entry is passed, so znumf takes its default of 0.
                lock (this)
                {
                    // Saves are serialized on this as well as on the saver's own lock.
                    if (!dtsave.DataTableSave(fxb.GetSaveData(), FXBinforlist[dbname].Znum))
                    {
                        return false;
                    }
                }
                // Checked and added under the lock, as parallel tasks can reach this line at the
                // same time.
                lock (this)
                {
                    // A key already recorded is not added again, so the list holds each successful
                    // key once.
                    if (!buildSuccessTableNames.Contains(dbname))
                    {
                        buildSuccessTableNames.Add(dbname);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("生成分析表出错", ex);
                return false;
            }
        }
    }
}
