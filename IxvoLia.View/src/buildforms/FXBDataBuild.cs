/*
 * Regenerates a set of analysis tables for one region code and stores them through one shared
 * saver. BuildData deletes the old table data, runs a preprocessing step, asks a task builder for
 * the work list and hands fxbget to a work manager as the per-task callback. The tasks run in two
 * batches, first those outside the JYB list and then the JYB list, and each batch is closed by
 * finishSave on the same DataSaveFXB instance. For each task, fxbget looks up the table's settings
 * in FXBinforlist, picks the matching FXBBase subclass, reports progress, then fetches and saves
 * the data. The saver, the success list and the progress fields shared across callbacks are
 * written under a lock on this instance.
 */
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Fxbinfor;
using IxvoLia.Model;
using IxvoLia.View.Analysis;
using System;
using System.Collections.Generic;
using System.Windows;

namespace IxvoLia.View.buildforms
{
    /// <summary>
    /// BuildData is the entry point; fxbget is private and is reached only as the callback handed
    /// to the work manager.
    /// </summary>
    public class FXBDataBuild : DataBuild
    {
        /// <summary>
        /// Settings for each table, keyed by lowercase table name. Every case in fxbget's switch
        /// has an entry here, so its lookups succeed, and names outside the switch return false
        /// before any lookup.
        /// </summary>
        protected Dictionary<string, FXBInfor> FXBinforlist;
        /// <summary>
        /// One saver shared by all tasks: fxbget writes into it under the lock, and BuildData calls
        /// finishSave after each batch.
        /// </summary>
        protected DataSaveFXB dtsave;

        public FXBDataBuild()
        {
            dtsave = new DataSaveFXB();
            dtsave.DBOption = UserContext.Instance.DataBaseOption;
            // Turns the saver's message into a status line and passes it on with the current
            // counters; nothing is reported if no progress listener is attached.
            dtsave.UpdateMessageHandler += msg =>
            {
                // A null or empty message becomes "F", which the leading-F trim below removes, so
                // the status line gets the prefix and suffix with no table number between them.
                if (string.IsNullOrEmpty(msg))
                {
                    msg = "F";
                }
                // The name is uppercased, leading F characters are dropped, and X, F and J become
                // 续, 附 and 简. For example "f2_1f" becomes "F2_1F", then "2_1F" after the trim,
                // then "2_1附", giving 存储数据到:教财分析2_1附表.
                msg = string.Format("存储数据到:教财分析{0}表", msg.ToUpper().TrimStart(new[] { 'F' }).Replace("X", "续").Replace("F", "附").Replace("J", "简"));
                if (updatepro != null)
                {
                    // The fraction uses floating-point division, so while AllTaskNum is still zero
                    // it yields NaN or infinity rather than throwing.
                    updatepro(msg, (NowTaskNum * 1.0) / AllTaskNum, NowTaskNum * 1.0, AllTaskNum * 1.0);
                }
            };

            // Each key matches the table name passed in its entry. From f2_1 on, each base table
            // is followed by a key ending in f that has an empty last-year name, a true final flag
            // and a first number equal to the base table's second number, as with f2_1 (48, 16)
            // and f2_1f (16, 0).
            FXBinforlist = new Dictionary<string, FXBInfor>();
            FXBinforlist.Add("f1", new FXBInfor(13, 4, "f1", "f1_lastyear", null, false));
            FXBinforlist.Add("f1x1", new FXBInfor(18, 6, "f1x1", "f1x1_lastyear", null, false));
            FXBinforlist.Add("f1x2", new FXBInfor(18, 6, "f1x2", "f1x2_lastyear", null, false));
            FXBinforlist.Add("f2_1", new FXBInfor(48, 16, "f2_1", "f2_1_lastyear", null, false));
            FXBinforlist.Add("f2_1f", new FXBInfor(16, 0, "f2_1f", string.Empty, null, true));
            FXBinforlist.Add("f2_2", new FXBInfor(48, 16, "f2_2", "f2_2_lastyear", null, false));
            FXBinforlist.Add("f2_2f", new FXBInfor(16, 0, "f2_2f", string.Empty, null, true));
            FXBinforlist.Add("f3_1", new FXBInfor(108, 36, "f3_1", "f3_1_lastyear", null, false));
            FXBinforlist.Add("f3_1f", new FXBInfor(36, 0, "f3_1f", string.Empty, null, true));
            FXBinforlist.Add("f3_2", new FXBInfor(108, 36, "f3_2", "f3_2_lastyear", null, false));
            FXBinforlist.Add("f3_2f", new FXBInfor(36, 0, "f3_2f", string.Empty, null, true));
            FXBinforlist.Add("f4", new FXBInfor(18, 6, "f4", "f4_lastyear", null, false));
            FXBinforlist.Add("f4f", new FXBInfor(6, 0, "f4f", string.Empty, null, true));
            FXBinforlist.Add("f5", new FXBInfor(45, 15, "f5", "f5_lastyear", null, false));
            FXBinforlist.Add("f5f", new FXBInfor(15, 0, "f5f", string.Empty, null, true));
            FXBinforlist.Add("f6_1", new FXBInfor(42, 14, "f6_1", "f6_1_lastyear", null, false));
            FXBinforlist.Add("f6_1f", new FXBInfor(14, 0, "f6_1f", string.Empty, null, true));
            FXBinforlist.Add("f6_2", new FXBInfor(42, 14, "f6_2", "f6_2_lastyear", null, false));
            FXBinforlist.Add("f6_2f", new FXBInfor(14, 0, "f6_2f", string.Empty, null, true));
            FXBinforlist.Add("f7", new FXBInfor(45, 15, "f7", "f7_lastyear", null, false));
            FXBinforlist.Add("f7f", new FXBInfor(15, 0, "f7f", string.Empty, null, true));
            FXBinforlist.Add("f8_1", new FXBInfor(42, 14, "f8_1", "f8_1_lastyear", null, false));
            FXBinforlist.Add("f8_1f", new FXBInfor(14, 0, "f8_1f", string.Empty, null, true));
            FXBinforlist.Add("f8_2", new FXBInfor(42, 14, "f8_2", "f8_2_lastyear", null, false));
            FXBinforlist.Add("f8_2f", new FXBInfor(14, 0, "f8_2f", string.Empty, null, true));
            FXBinforlist.Add("f9", new FXBInfor(18, 6, "f9", "f9_lastyear", null, false));
            FXBinforlist.Add("f9f", new FXBInfor(6, 0, "f9f", string.Empty, null, true));
            FXBinforlist.Add("f10", new FXBInfor(42, 14, "f10", "f10_lastyear", null, false));
            FXBinforlist.Add("f10f", new FXBInfor(14, 0, "f10f", string.Empty, null, true));
        }

        /// <summary>
        /// Deletes stored analysis data table by table. With no list, the names come from the
        /// TableName column of what SelectDelete returns. With a list, only those names are
        /// deleted, and an empty list deletes nothing. Both loops stop as soon as CanGenerateData
        /// turns false, which leaves the remaining tables untouched.
        /// </summary>
        protected override void DeleteData(List<string> TableName = null)
        {
            IDALFxb col = DALResolver.Instance.Resolve<IDALFxb>();
            if (TableName == null)
            {
                System.Data.DataTable dt = col.SelectDelete();
                // A null result or one with no rows means there is nothing to delete.
                if (dt != null && dt.Rows.Count != 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (!CanGenerateData)
                        {
                            break;
                        }
                        col.DeleteData(dt.Rows[i]["TableName"].ToString());
                    }
                }
            }
            else
            {
                foreach (string item in TableName)
                {
                    if (!CanGenerateData)
                    {
                        break;
                    }
                    col.DeleteData(item);
                }
            }
        }

        /// <summary>
        /// Runs the full rebuild for one region and returns true only when every stage succeeds.
        /// The stages run in order: delete, preprocess, build the task list, run the first batch,
        /// finish saving, run the JYB batch, finish saving again. CanGenerateData is checked
        /// between stages, so a cancel takes effect at the next boundary.
        /// </summary>
        public override bool BuildData(string Dqdm, List<string> TableName = null)
        {
            try
            {
                // Null, empty and whitespace-only region codes are rejected before anything is
                // deleted.
                if (Dqdm == null || Dqdm == string.Empty || Dqdm.Trim().Length == 0)
                {
                    return false;
                }
                // Deletion comes before the cancel check and before preprocessing, so a failure or
                // cancel at any later stage leaves the deleted tables without new data.
                DeleteData(TableName);
                if (!CanGenerateData)
                {
                    return false;
                }
                // Shared state is reset on every run; fxbget advances the counters and appends to
                // buildSuccessTableNames while the batches run.
                DQDM = Dqdm;
                buildSuccessTableNames = new List<string>();
                AllTaskNum = 0;
                NowTaskNum = 0;

                // Preprocessing runs for this region at the builder's GLlevel, and a false result
                // stops the build.
                FXBDataPreProcess fdpp = new FXBDataPreProcess();
                if (!fdpp.DataProcess(DQDM, GLlevel, false))
                {
                    return false;
                }
                if (!CanGenerateData)
                {
                    return false;
                }
                // The task builder receives the same TableName list that DeleteData used, and it
                // supplies both batches.
                FXBTaskWorkBuild taskb = new FXBTaskWorkBuild();
                taskb.SetDQDM(DQDM);
                taskb.SetWork(TableName);
                if (!taskb.BuildWork(GLlevel))
                {
                    return false;
                }
                if (!CanGenerateData)
                {
                    return false;
                }
                // The total is set only once the task list exists, and the progress fraction
                // divides NowTaskNum by it.
                AllTaskNum = taskb.GetTaskNumber();
                WorkManage w = new FXBWorkMange();
                // The manager calls fxbget for each task with a region code, region name, table
                // name, level and connection.
                w.SetWorkstart(fxbget);
                // Because && short-circuits, a false from SetTaskWorkList skips dowork and the
                // build carries on to finishSave. Only a batch that was set and then failed in
                // dowork makes the build return false here.
                if (w.SetTaskWorkList(taskb.GetTaskListNotJYB()) && !w.dowork())
                {
                    return false;
                }
                if (!CanGenerateData)
                {
                    return false;
                }
                // The first batch's saves are finished before the JYB tasks start on the same
                // manager instance.
                if (!dtsave.finishSave())
                {
                    return false;
                }
                // The same manager and the same fxbget callback run the JYB list in place of the
                // first one.
                if (w.SetTaskWorkList(taskb.GetTaskListJYB()) && !w.dowork())
                {
                    return false;
                }
                if (!CanGenerateData)
                {
                    return false;
                }
                // A second finishSave closes out the JYB batch, and true is returned only after it
                // succeeds.
                if (!dtsave.finishSave())
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // An exception from any stage is logged and reported as false, not rethrown.
                FXBDataBuild.log.Error("生成分析表出错", ex);
                return false;
            }
        }

        /// <summary>
        /// Builds and saves one table for one region. It returns false on an unknown name, on a
        /// failed fetch or save or on any exception, and records the name only when both fetch and
        /// save succeed.
        /// </summary>
        private bool fxbget(string dqdm, string dqmc, string dbname, int levelnum, ConnectionBase conn)
        {
            try
            {
                FXBBase fb = null;
                // Lowercasing lets mixed-case names match the lowercase cases and dictionary keys;
                // a null name throws here and the catch below turns it into false.
                dbname = dbname.ToLower();
                // Each key picks a builder class, and a key ending in f uses the same class as its
                // base table, so the two differ only in the settings read from FXBinforlist. Every
                // builder gets the region code, region name and level plus the table's six
                // settings, in the same order.
                switch (dbname)
                {
                    case "f1":
                        fb = new AnalysisTable1(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f1x1":
                        fb = new Table1x1Report(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f1x2":
                        fb = new f1x2(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f2_1":
                        fb = new f2_1(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f2_1f":
                        fb = new f2_1(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f2_2":
                        fb = new f2_2(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f2_2f":
                        fb = new f2_2(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f3_1":
                        fb = new Table31Report(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f3_1f":
                        fb = new Table31Report(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f3_2":
                        fb = new AnalysisTable32(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f3_2f":
                        fb = new AnalysisTable32(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f4":
                        fb = new Table4Builder(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f4f":
                        fb = new Table4Builder(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f5":
                        fb = new Table5Analysis(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f5f":
                        fb = new Table5Analysis(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f6_1":
                        fb = new Table6Analysis(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f6_1f":
                        fb = new Table6Analysis(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f6_2":
                        fb = new SchoolRatioTable(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f6_2f":
                        fb = new SchoolRatioTable(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f7":
                        fb = new AnalysisTable7(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f7f":
                        fb = new AnalysisTable7(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f8_1":
                        fb = new AnalysisTable81(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f8_1f":
                        fb = new AnalysisTable81(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f8_2":
                        fb = new Table82Report(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f8_2f":
                        fb = new Table82Report(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f9":
                        fb = new Table9Report(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f9f":
                        fb = new Table9Report(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f10":
                        fb = new Table10Report(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    case "f10f":
                        fb = new Table10Report(dqdm, dqmc, levelnum, FXBinforlist[dbname].Znum, FXBinforlist[dbname].Znumlastyear, FXBinforlist[dbname].Tablename, FXBinforlist[dbname].Tablenamelastyear, FXBinforlist[dbname].Schooldif, FXBinforlist[dbname].Fubiao);
                        break;
                    // Unknown names fail before the progress counter moves or anything is saved.
                    default:
                        return false;
                }
                // Progress is counted when a task starts, before its data is fetched, so the count
                // includes tasks still running and tasks that later fail. NowTaskNum advances only
                // while a progress listener is attached.
                lock (this)
                {
                    if (updatepro != null)
                    {
                        NowTaskNum++;
                        provalue = Convert.ToDouble(NowTaskNum) / AllTaskNum;
                        // Drops the leading character and maps f to 附 and x to 续. For example
                        // "f1x1" gives 教财分析1续1表 and "f3_2f" gives 教财分析3_2附表.
                        string databasename = "教财分析" + dbname.Substring(1, dbname.Length - 1);
                        databasename = databasename.Replace('f', '附');
                        databasename = databasename.Replace('x', '续');
                        databasename = databasename + "表";
                        procontent = "生成_" + dqmc + "_" + databasename;
                        updatepro(procontent, provalue, NowTaskNum, AllTaskNum);
                    }
                }
                // The fetch runs outside any lock, so this class does not serialize fetches for
                // different tasks; a false result skips the save and leaves the name unrecorded.
                if (!fb.GetFXBData())
                {
                    return false;
                }
                lock (this)
                {
                    // The save runs under the lock because dtsave is one object shared by every
                    // task; the data goes in with the table's Znum setting and 0.
                    if (!dtsave.DataTableSave(fb.GetSaveData(), FXBinforlist[dbname].Znum, 0))
                    {
                        return false;
                    }
                }
                lock (this)
                {
                    // The Contains check keeps each name only once, even if the same table
                    // succeeds in more than one task.
                    if (!buildSuccessTableNames.Contains(dbname))
                    {
                        buildSuccessTableNames.Add(dbname);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Errors are logged and returned as false, so an exception does not escape to the
                // work manager.
                FXBDataBuild.log.Error("生成分析表出错", ex);
                return false;
            }
        }
    }
}
