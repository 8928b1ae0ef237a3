/*
 * Builds the aggregated analysis tables for one region. BuildData first deletes data from each
 * listed table under its name with "_xzhz" appended. FXBTaskWorkBuild then creates tasks for
 * DqdmList and GLlevel, and FXBWorkMange runs them in two batches: the GetTaskListNotJYB tasks
 * first, then the GetTaskListJYB tasks, each batch followed by dtsave.finishSave. For every task
 * the work manager calls fxbget_xzhz, which picks the analysis class for the table name, hands it
 * the aggregation settings, fetches its data and stores it through dtsave. The progress counters,
 * dtsave and buildSuccessTableNames are shared between task calls, and fxbget_xzhz updates them
 * under lock(this).
 */
using Beldevo.DataAccess;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Data;
using Beldevo.DataAccess.Fxbinfor;
using Beldevo.Module2015.FxbAnalysis;
using Beldevo.Module2015.buildforms;

namespace Beldevo.Module2015.buildforms
{
    /// <summary>
    /// 教财减表格生成 西藏
    /// </summary>
    public class FXBDataBuild_xzhz : FXBDataBuild
    {
        /// <summary>
        /// Level handed to each task's SetAggregate; it reads -1 from _xianJiLevel until a caller
        /// sets it.
        /// </summary>
        public int XianJiLevel
        {
            get { return _xianJiLevel; }
            set { _xianJiLevel = value; }
        }
        /// <summary>
        /// 县级以上的地区代码列表 西藏汇聚用
        /// </summary>
        public List<string> DqdmList { get; set; }

        /// <summary>
        /// Nothing is initialised here: XianJiLevel starts at -1 and DqdmList at null until set.
        /// </summary>
        public FXBDataBuild_xzhz()
        {

        }
        #region 数据生成过程函数
        /// <summary>
        /// 删除数据库数据
        /// </summary>
        protected override void DeleteData(List<string> TableName = null)
        {
            // Takes the table list from SelectDelete and deletes the "_xzhz" counterpart of each.
            // With TableName null every listed table is cleared. Otherwise only tables whose
            // lowercased name is in TableName are cleared, so entries there must be lowercase,
            // because List.Contains compares exactly.
            IDALFxb idalnew = DataAccess.DALResolver.Instance.Resolve<IDALFxb>();
            DataTable dt = idalnew.SelectDelete();
            // A null or empty result deletes nothing.
            if (dt != null && dt.Rows.Count != 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Checked before each delete, so a stop request leaves the remaining tables
                    // untouched.
                    if (!CanGenerateData) return;
                    if (TableName == null)
                    {
                        // A row with TableName "f1" clears "f1_xzhz".
                        idalnew.DeleteData(dt.Rows[i]["TableName"].ToString()+"_xzhz");//西藏特殊处理（在原表后加上“_XZHZ)
                    }
                    else
                    {
                        if (TableName.Contains(dt.Rows[i]["TableName"].ToString().ToLower()))
                        {
                            idalnew.DeleteData(dt.Rows[i]["TableName"].ToString() + "_xzhz");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Backing field; -1 is the value before any caller sets XianJiLevel.
        /// </summary>
        private int _xianJiLevel = -1;
        /// <summary>
        /// 根据单位代码生成财政减表
        /// </summary>
        /// <param name="Dqdm">地区代码</param>
        /// <param name="TableName">要生成表的列表</param>
        /// <returns></returns>
        public override bool BuildData(string Dqdm, List<string> TableName = null)
        {
            // Any exception is logged and turned into false, so callers only ever see true or
            // false.
            try
            {

                // Null, empty or whitespace-only codes fail before anything is deleted.
                if (Dqdm == null || Dqdm == string.Empty || Dqdm.Trim().Length == 0) return false;
                // Deletion runs before RegionCode is set; a stop request during it makes the next
                // check return false.
                DeleteData(TableName);
                if (!CanGenerateData) return false;
                RegionCode = Dqdm;

                // Puts the saver into summary mode before any task stores data.
                dtsave.SetSummaryMode();
                //分析数据
                buildSuccessTableNames = new List<String>();
                // Progress counters read by fxbget_xzhz. AllTaskNum is set from the task count
                // once the tasks exist, and NowTaskNum counts up from 0.
                AllTaskNum = 0;

                NowTaskNum = 0;

                #region 分析前预处理
                // The preprocessing before the tasks (FXBDataPreProcess) stands in no part of the source.
                #endregion

                #region 生成分析表任务、任务数量

                if (!CanGenerateData) return false;
                // Task list setup runs in order: SetDQDM, then SetWork with the chosen tables
                // (null is passed on as given), then BuildWork_xzhz with the sub-region codes and
                // GLlevel. A false result from BuildWork_xzhz aborts the build.
                FXBTaskWorkBuild fxbworkbuild = new FXBTaskWorkBuild();
                fxbworkbuild.SetDQDM(RegionCode);
                //设置要分析的表格
                fxbworkbuild.SetWork(TableName);

                if (!fxbworkbuild.BuildWork_xzhz(DqdmList, this.GLlevel))
                {
                    return false;
                }

                if (!CanGenerateData) return false;
                //记录总分析任务数量
                 AllTaskNum = fxbworkbuild.GetTaskNumber();
                #endregion

                #region 分析教财减表格数据
                // One work manager runs both batches; each task calls fxbget_xzhz, and dowork
                // returning false aborts the build.
                WorkManage fxbwork = new FXBWorkMange();
                fxbwork.SetWorkstart(fxbget_xzhz);
                // When SetTaskWorkList returns false, the batch is skipped and the build goes
                // straight on to finishSave.
                if (fxbwork.SetTaskWorkList(fxbworkbuild.GetTaskListNotJYB()))
                {
                    if (!fxbwork.dowork())
                    {
                        return false;
                    }
                }

                // finishSave completes the first batch's stored data before the JYB tasks start,
                // and its failure ends the build with false.
                if (!CanGenerateData) return false;
                //dtsave是对非并发的一些操作
                if (!dtsave.finishSave())
                {
                    return false;
                }

                // Second batch: the JYB tasks, run only after the first batch has been saved.
                if (fxbwork.SetTaskWorkList(fxbworkbuild.GetTaskListJYB()))
                {
                    if (!fxbwork.dowork())
                    {
                        return false;
                    }
                }
                if (!CanGenerateData) return false;
                // Final save for the second batch; true is returned only when both batches and
                // both saves succeed.
                if (!dtsave.finishSave())
                {
                    return false;
                }
                #endregion
                return true;
            }
            catch (Exception ex)
            {
                DataBuild.log.Error("生成分析表出错", ex);
                return false;
            }
        }
        #region 西藏县级以上
        /// <summary>
        /// Per-task callback. dbname chooses the table class, and dqdm, dqmc and levelnum describe
        /// the region. It returns false for an unknown name, a failed fetch or a failed save, and
        /// also on any exception, which is logged.
        /// </summary>
        private bool fxbget_xzhz(string dqdm, string dqmc, string dbname, int levelnum,ConnectionBase conn)
        {
            try
            {
                FXBBase fxbtask = null;
                // Lowercased so that "F1" and "f1" take the same case. The same lowercase key is
                // then used for FXBinforlist, the saver and buildSuccessTableNames.
                dbname = dbname.ToLower();
                switch (dbname)
                {
                    case "f1":
                        // Every case passes the same values: region code and name, level, and the
                        // FXBinforlist entry's Znum, Znumlastyear, Tablename, Tablenamelastyear,
                        // Schooldif and Fubiao.
                        fxbtask = new f1(dqdm, dqmc,
                            levelnum,
                            FXBinforlist[dbname].Znum,
                            FXBinforlist[dbname].Znumlastyear,
                            FXBinforlist[dbname].Tablename,
                            FXBinforlist[dbname].Tablenamelastyear,
                            FXBinforlist[dbname].Schooldif,
                            FXBinforlist[dbname].Fubiao);
                        break;
                    // f1x1 and f1x2 each get their own class, unlike the f-suffixed pairs below.
                    case "f1x1":
                        fxbtask = new Table1x1Fxb(dqdm, dqmc,
                            levelnum,
                            FXBinforlist[dbname].Znum,
                            FXBinforlist[dbname].Znumlastyear,
                            FXBinforlist[dbname].Tablename,
                            FXBinforlist[dbname].Tablenamelastyear,
                            FXBinforlist[dbname].Schooldif,
                            FXBinforlist[dbname].Fubiao);
                        break;
                    case "f1x2":
                        fxbtask = new FxbTable1x2(dqdm, dqmc,
                            levelnum,
                            FXBinforlist[dbname].Znum,
                            FXBinforlist[dbname].Znumlastyear,
                            FXBinforlist[dbname].Tablename,
                            FXBinforlist[dbname].Tablenamelastyear,
                            FXBinforlist[dbname].Schooldif,
                            FXBinforlist[dbname].Fubiao);
                        break;
                    // "f2_1", "f2_1f", "f2_2", "f2_2f": their table classes (f2_1, f2_2) stand in no part of the source; the default case answers for them.
                    case "f3":
                        fxbtask = new TableF3Report(dqdm, dqmc,
                            levelnum,
                            FXBinforlist[dbname].Znum,
                            FXBinforlist[dbname].Znumlastyear,
                            FXBinforlist[dbname].Tablename,
                            FXBinforlist[dbname].Tablenamelastyear,
                            FXBinforlist[dbname].Schooldif,
                            FXBinforlist[dbname].Fubiao);
                        break;
                    // A name ending in f builds the same class as the name without it; only the
                    // FXBinforlist entry read for it differs.
                    case "f3f":
                        fxbtask = new TableF3Report(dqdm, dqmc,
                            levelnum,
                            FXBinforlist[dbname].Znum,
                            FXBinforlist[dbname].Znumlastyear,
                            FXBinforlist[dbname].Tablename,
                            FXBinforlist[dbname].Tablenamelastyear,
                            FXBinforlist[dbname].Schooldif,
                            FXBinforlist[dbname].Fubiao);
                        break;
                    case "f4":
                        fxbtask = new Table4Analysis(dqdm, dqmc,
                            levelnum,
                            FXBinforlist[dbname].Znum,
                            FXBinforlist[dbname].Znumlastyear,
                            FXBinforlist[dbname].Tablename,
                            FXBinforlist[dbname].Tablenamelastyear,
                            FXBinforlist[dbname].Schooldif,
                            FXBinforlist[dbname].Fubiao);
                        break;
                    case "f4f":
                        fxbtask = new Table4Analysis(dqdm, dqmc,
                            levelnum,
                            FXBinforlist[dbname].Znum,
                            FXBinforlist[dbname].Znumlastyear,
                            FXBinforlist[dbname].Tablename,
                            FXBinforlist[dbname].Tablenamelastyear,
                            FXBinforlist[dbname].Schooldif,
                            FXBinforlist[dbname].Fubiao);
                        break;
                    case "f5_1":
                        fxbtask = new FxbTable5Report(dqdm, dqmc,
                            levelnum,
                            FXBinforlist[dbname].Znum,
                            FXBinforlist[dbname].Znumlastyear,
                            FXBinforlist[dbname].Tablename,
                            FXBinforlist[dbname].Tablenamelastyear,
                            FXBinforlist[dbname].Schooldif,
                            FXBinforlist[dbname].Fubiao);
                        break;
                    case "f5_1f":
                        fxbtask = new FxbTable5Report(dqdm, dqmc,
                            levelnum,
                            FXBinforlist[dbname].Znum,
                            FXBinforlist[dbname].Znumlastyear,
                            FXBinforlist[dbname].Tablename,
                            FXBinforlist[dbname].Tablenamelastyear,
                            FXBinforlist[dbname].Schooldif,
                            FXBinforlist[dbname].Fubiao);
                        break;
                    case "f5_2":
                        fxbtask = new TableF52Report(dqdm, dqmc,
                            levelnum,
                            FXBinforlist[dbname].Znum,
                            FXBinforlist[dbname].Znumlastyear,
                            FXBinforlist[dbname].Tablename,
                            FXBinforlist[dbname].Tablenamelastyear,
                            FXBinforlist[dbname].Schooldif,
                            FXBinforlist[dbname].Fubiao);
                        break;
                    case "f5_2f":
                        fxbtask = new TableF52Report(dqdm, dqmc,
                            levelnum,
                            FXBinforlist[dbname].Znum,
                            FXBinforlist[dbname].Znumlastyear,
                            FXBinforlist[dbname].Tablename,
                            FXBinforlist[dbname].Tablenamelastyear,
                            FXBinforlist[dbname].Schooldif,
                            FXBinforlist[dbname].Fubiao);
                        break;
                    case "f6":
                        fxbtask = new FxbTable6Builder(dqdm, dqmc,
                            levelnum,
                            FXBinforlist[dbname].Znum,
                            FXBinforlist[dbname].Znumlastyear,
                            FXBinforlist[dbname].Tablename,
                            FXBinforlist[dbname].Tablenamelastyear,
                            FXBinforlist[dbname].Schooldif,
                            FXBinforlist[dbname].Fubiao);
                        break;
                    case "f6f":
                        fxbtask = new FxbTable6Builder(dqdm, dqmc,
                            levelnum,
                            FXBinforlist[dbname].Znum,
                            FXBinforlist[dbname].Znumlastyear,
                            FXBinforlist[dbname].Tablename,
                            FXBinforlist[dbname].Tablenamelastyear,
                            FXBinforlist[dbname].Schooldif,
                            FXBinforlist[dbname].Fubiao);
                        break;
                    case "f7_1":
                        fxbtask = new f7_1(dqdm, dqmc,
                            levelnum,
                            FXBinforlist[dbname].Znum,
                            FXBinforlist[dbname].Znumlastyear,
                            FXBinforlist[dbname].Tablename,
                            FXBinforlist[dbname].Tablenamelastyear,
                            FXBinforlist[dbname].Schooldif,
                            FXBinforlist[dbname].Fubiao);
                        break;
                    case "f7_1f":
                        fxbtask = new f7_1(dqdm, dqmc,
                            levelnum,
                            FXBinforlist[dbname].Znum,
                            FXBinforlist[dbname].Znumlastyear,
                            FXBinforlist[dbname].Tablename,
                            FXBinforlist[dbname].Tablenamelastyear,
                            FXBinforlist[dbname].Schooldif,
                            FXBinforlist[dbname].Fubiao);
                        break;
                    case "f7_2":
                        fxbtask = new Table72Calculator(dqdm, dqmc,
                            levelnum,
                            FXBinforlist[dbname].Znum,
                            FXBinforlist[dbname].Znumlastyear,
                            FXBinforlist[dbname].Tablename,
                            FXBinforlist[dbname].Tablenamelastyear,
                            FXBinforlist[dbname].Schooldif,
                            FXBinforlist[dbname].Fubiao);
                        break;
                    case "f7_2f":
                        fxbtask = new Table72Calculator(dqdm, dqmc,
                            levelnum,
                            FXBinforlist[dbname].Znum,
                            FXBinforlist[dbname].Znumlastyear,
                            FXBinforlist[dbname].Tablename,
                            FXBinforlist[dbname].Tablenamelastyear,
                            FXBinforlist[dbname].Schooldif,
                            FXBinforlist[dbname].Fubiao);
                        break;
                    case "f8":
                        fxbtask = new FxbTable8(dqdm, dqmc,
                            levelnum,
                            FXBinforlist[dbname].Znum,
                            FXBinforlist[dbname].Znumlastyear,
                            FXBinforlist[dbname].Tablename,
                            FXBinforlist[dbname].Tablenamelastyear,
                            FXBinforlist[dbname].Schooldif,
                            FXBinforlist[dbname].Fubiao);
                        break;
                    case "f8f":
                        fxbtask = new FxbTable8(dqdm, dqmc,
                            levelnum,
                            FXBinforlist[dbname].Znum,
                            FXBinforlist[dbname].Znumlastyear,
                            FXBinforlist[dbname].Tablename,
                            FXBinforlist[dbname].Tablenamelastyear,
                            FXBinforlist[dbname].Schooldif,
                            FXBinforlist[dbname].Fubiao);
                        break;
                    case "f9":
                        fxbtask = new FxbTable9(dqdm, dqmc,
                            levelnum,
                            FXBinforlist[dbname].Znum,
                            FXBinforlist[dbname].Znumlastyear,
                            FXBinforlist[dbname].Tablename,
                            FXBinforlist[dbname].Tablenamelastyear,
                            FXBinforlist[dbname].Schooldif,
                            FXBinforlist[dbname].Fubiao);
                        break;
                    case "f9f":
                        fxbtask = new FxbTable9(dqdm, dqmc,
                            levelnum,
                            FXBinforlist[dbname].Znum,
                            FXBinforlist[dbname].Znumlastyear,
                            FXBinforlist[dbname].Tablename,
                            FXBinforlist[dbname].Tablenamelastyear,
                            FXBinforlist[dbname].Schooldif,
                            FXBinforlist[dbname].Fubiao);
                        break;
                    // Any unmatched name returns false before progress is counted or anything is
                    // saved.
                    default: return false;
                }


                if (fxbtask != null)
                {
                    // GLlevel is converted to int here; XianJiLevel and DqdmList are read as each
                    // task is set up.
                    fxbtask.SetAggregate(Convert.ToInt32(this.GLlevel), XianJiLevel, DqdmList);//西藏新增标志
                }

                // Progress is updated before the data fetch, so the count shown includes the task
                // now running.
                lock (this)
                {
                    if (updatepro != null)
                    {
                        //更新显示的百分比
                        NowTaskNum++;
                        // Converted to double to avoid integer division: task 3 of 12 gives 0.25.
                        provalue = Convert.ToDouble(NowTaskNum) / AllTaskNum;
                        //由于数据库存储原因（表没办法含\附），所以只能把表名调转过来
                        string bbname = "教财分析" + dbname.Substring(1, dbname.Length - 1);
                        bbname = bbname.Replace('f', '附');
                        bbname = bbname.Replace('x', '续');
                        bbname = bbname + "表";
                        procontent = "生成_" + dqmc + "_" + bbname;
                        // updatepro receives the text, the ratio and both counts. Without a
                        // handler, NowTaskNum is not advanced at all.
                        updatepro(procontent, provalue, NowTaskNum, AllTaskNum);
                    }
                }

                //调用具体task获取分析数据
                if (!fxbtask.GetFXBData())
                {

                    // A failed fetch ends this task with false before anything is saved.
                    return false;
                }

                //这个读取完数据库进行保存前的过程要进行自己的同步控制
                lock (this)
                {
                    //数据保存增量
                    if (!dtsave.DataTableSave(fxbtask.GetSaveData(), FXBinforlist[dbname].Znum))
                    {
                        // A failed save returns false from inside the lock, and leaving the block
                        // releases it.
                        return false;
                    }

                }

                // A table name is recorded once even when more than one task builds it, so the
                // list holds distinct names.
                lock (this)
                {
                    if (!buildSuccessTableNames.Contains(dbname))
                        buildSuccessTableNames.Add(dbname);
                }
                // Reached only after the data was fetched and handed to the saver.
                return true;

            }
            catch (Exception ex)
            {
                DataBuild.log.Error("生成分析表出错", ex);
                return false;
            }

        }
        #endregion

        #endregion
    }
}
