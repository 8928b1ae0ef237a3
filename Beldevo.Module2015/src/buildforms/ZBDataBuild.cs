/*
 * Generates the comprehensive tables for one region. It clears old table data, prepares the source
 * data, builds a task list with ZBTaskWorkBuild and runs that list through a ZBWorkManage in fixed
 * batches. Each task reaches zbGenerator on a worker thread, which picks the table class for the
 * task's table name, computes the values and hands the rows to the shared DataSaveZB. Batches run
 * from level 3 down to level -1, with a first list and an end list per level, and finishSave
 * writes the collected rows after every batch. The shared saver, the progress counters and the
 * success list are guarded by locking the builder itself.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using Beldevo.DataAccess;
using Beldevo.DataAccess.Zbinfor;
using Beldevo.Module2015.Indicators;
namespace Beldevo.Module2015.buildforms
{
    /// <summary>
    /// 综表数据生成类
    /// </summary>
    public class ZBDataBuild : DataBuild
    {
        /// <summary>
        /// Private to this class, so log calls in zbGenerator log under this type even when a
        /// subclass runs them.
        /// </summary>
        private static ILog log = LogManager.GetLogger(typeof(ZBDataBuild));

        /// <summary>
        /// 综表信息列表
        /// </summary>
        private Dictionary<string, ZBInfor> ZBinforlist;
        /// <summary>
        /// One saver is shared by all workers. zbGenerator adds rows to it under lock (this), and
        /// finishSave writes them after each batch.
        /// </summary>
        protected DataSaveZB dataSaver;

        /// <summary>
        /// Copied to the preprocessing step, the task builder and every table object, so all three
        /// use the same setting for the third level.
        /// </summary>
        private bool _GenerateLevelNum3 = false;
        /// <summary>
        /// 教财码中是否包括第三层
        /// </summary>
        public bool GenerateLevelNum3
        {
            set { _GenerateLevelNum3 = value; }
            get { return _GenerateLevelNum3; }
        }

        /// <summary>
        /// 综表数据生成类
        /// </summary>
        public ZBDataBuild()
            : base()
        {
            this.dataSaver = new DataSaveZB();

            // Keys are the table names that tasks carry. zbGenerator reads the two counts and the
            // two table names by the same key, so a case there with no entry here throws
            // KeyNotFoundException inside its try and fails that task.
            ZBinforlist = new Dictionary<string, ZBInfor>();
            ZBinforlist.Add("z1", new ZBInfor(10, 3, "z1", "z1f"));
            ZBinforlist.Add("z2", new ZBInfor(34, 34, "z2", "z2f"));
            ZBinforlist.Add("z3", new ZBInfor(87, 87, "z3", "z3f"));
            ZBinforlist.Add("z3j", new ZBInfor(30, 30, "z3j", "z3jf"));
            ZBinforlist.Add("z4", new ZBInfor(84, 84, "z4", "z4f"));
            ZBinforlist.Add("z4a", new ZBInfor(84, 84, "z4a", "z4af"));
            ZBinforlist.Add("z4b", new ZBInfor(84, 84, "z4b", "z4bf"));
            ZBinforlist.Add("z4c", new ZBInfor(83, 83, "z4c", "z4cf"));
            ZBinforlist.Add("z4j", new ZBInfor(27, 27, "z4j", "z4jf"));
            ZBinforlist.Add("z4ja", new ZBInfor(27, 27, "z4ja", "z4jaf"));
            ZBinforlist.Add("z4jb", new ZBInfor(27, 27, "z4jb", "z4jbf"));
            ZBinforlist.Add("z4jc", new ZBInfor(24, 24, "z4jc", "z4jcf"));
            ZBinforlist.Add("z5", new ZBInfor(21, 21, "z5", "z5f"));
            ZBinforlist.Add("z6", new ZBInfor(21, 21, "z6", "z6f"));
            ZBinforlist.Add("z7", new ZBInfor(39, 0, "z7", string.Empty));
            ZBinforlist.Add("z8_1", new ZBInfor(27, 0, "z8_1", string.Empty));
            ZBinforlist.Add("z8_2", new ZBInfor(32, 0, "z8_2", string.Empty));
            ZBinforlist.Add("z9", new ZBInfor(9, 0, "z9", string.Empty));
            ZBinforlist.Add("z10", new ZBInfor(10, 0, "z10", string.Empty));
            ZBinforlist.Add("z11", new ZBInfor(15, 15, "z11", "z11f"));
            ZBinforlist.Add("z12", new ZBInfor(12, 12, "z12", "z12f"));
            ZBinforlist.Add("z13", new ZBInfor(38, 0, "z13", string.Empty));
            ZBinforlist.Add("z14", new ZBInfor(38, 0, "z14", string.Empty));
            ZBinforlist.Add("z15", new ZBInfor(24, 0, "z15", string.Empty));
            ZBinforlist.Add("zb1", new ZBInfor(4, 0, "zb1", string.Empty));
            
        }
        /// <summary>
        /// 在生成综表的数据前进行操作（删除已有的综表数据等操作）
        /// </summary>
        /// <param name="TableName"></param>
        protected override void DeleteData(List<string> TableName = null)
        {
            // Each row of the returned table names, in its TableName column, one table that may be
            // cleared. No rows means nothing is deleted.
            IDALZb dalZb = DALResolver.Instance.Resolve<IDALZb>();
            DataTable dt = dalZb.SelectDelete();
            if (dt != null && dt.Rows.Count > 0)
            {
                if (TableName == null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Without a filter, every listed table is cleared. A stop request returns
                        // at once and leaves the remaining tables in place.
                        if (!CanGenerateData)
                        {
                            return;
                        }
                        dalZb.DeleteData(dt.Rows[i]["TableName"].ToString());
                    }
                }
                else
                {
                    // With a filter, every requested name is compared with every row, and names
                    // that match no row delete nothing.
                    foreach (var tableName in TableName)
                    {
                        if (!CanGenerateData)
                        {
                            break;
                        }
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (!CanGenerateData)
                            {
                                break;
                            }
                            var str = dt.Rows[i]["TableName"].ToString().ToLower();
                            // The match is a case-insensitive exact test against the table and its
                            // sub-indicator table, so a filter such as "z4" clears z4 and z4f only.
                            if (str == tableName.ToLower() || str == tableName.ToLower() + "f")
                            {
                                // The table is deleted by the lowercased name read from the row.
                                dalZb.DeleteData(str);
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="Dqdm"></param>
        /// <param name="TableName"></param>
        /// <returns></returns>
        public override bool BuildData(string Dqdm, List<string> TableName = null)
        {
            try
            {
                // Null, empty and blank region codes are rejected before anything is deleted.
                if (Dqdm == null || Dqdm == string.Empty || Dqdm.Trim().Length == 0)
                {
                    return false;
                }

                // Deletion uses the same table filter as preprocessing and task building, so all
                // three steps cover the same tables.
                DeleteData(TableName);

                if (!CanGenerateData)
                {
                    return false;
                }
                /*不能把下面两行换位置*/
                RegionCode = Dqdm;
                // A fresh list for each build; zbGenerator adds the name of each table whose rows
                // were handed to the saver.
                buildSuccessTableNames = new List<string>();
                //获取任务进度
                AllTaskNum = 0;
                // Progress restarts on each call. AllTaskNum stays 0 until the task list is built,
                // and zbGenerator divides NowTaskNum by it.
                NowTaskNum = 0;

                //获取数据
                if (!DJBDataColumnMapping.GetDJBDataColumnName())
                {
                    // If the column mapping cannot be loaded, the build ends before preprocessing.
                    return false;
                }

                ZBDataPreProcess zbDataProcess = new ZBDataPreProcess();
                // Set before DataProcess, so preprocessing uses the same level setting as the
                // table objects do.
                zbDataProcess.GenerateLevelNum3 = this.GenerateLevelNum3;

                if (!zbDataProcess.DataProcess(RegionCode, TableName))//综表数据预处理
                {
                    return false;
                }

                // Checked again after preprocessing, so a stop request skips task building.
                if (!CanGenerateData)
                {
                    return false;
                }

                //试试任务化
                ZBTaskWorkBuild taskBuilder = new ZBTaskWorkBuild();
                taskBuilder.SetDQDM(RegionCode, GenerateLevelNum3);
                // The same table filter decides which tables get tasks.
                taskBuilder.SetWork(TableName);

                // If no work can be built, the build fails before any table is computed.
                if (!taskBuilder.BuildWork())
                {
                    return false;
                }

                if (!CanGenerateData)
                {
                    return false;
                }


                // The total drives the progress ratio. With 12 tasks, each counted table adds
                // 1/12.
                AllTaskNum = taskBuilder.GetTaskNumber();
                //获取综合表
                WorkManage work = new ZBWorkManage();
                // Every task in every batch below runs through zbGenerator on the connection of
                // the worker that takes it.
                work.SetWorkstart(zbGenerator);
                //第三层 省 在前
                if (work.SetTaskWorkList(taskBuilder.getTaskList3first()))
                {
                    // Runs only when the batch was accepted. An empty batch makes SetTaskWorkList
                    // return false and is skipped without failing the build.
                    if (!work.dowork())
                    {
                        // A false from dowork, which comes from an exception while starting or
                        // waiting, abandons all later batches.
                        return false;
                    }
                }

                // Rows collected during the batch are written before the next batch starts, and
                // this happens even when the batch was skipped. A failed write ends the build.
                if (!dataSaver.finishSave())//数据入库
                {
                    return false;
                }

                // The same WorkManage is reused, so its completion events and thread count carry
                // over from batch to batch.
                if (work.SetTaskWorkList(taskBuilder.getTaskList3end()))
                {
                    if (!work.dowork())
                    {
                        return false;
                    }
                }

                // The level 3 end batch is written before any level 2 task starts.
                if (!dataSaver.finishSave())//数据入库
                {
                    return false;
                }

                //第二层 省 在前
                if (work.SetTaskWorkList(taskBuilder.getTaskList2first()))
                {
                    // Level 2 batches start only after both level 3 batches have passed
                    // finishSave.
                    if (!work.dowork())
                    {
                        return false;
                    }
                }

                if (!dataSaver.finishSave())//数据入库
                {
                    return false;
                }

                if (work.SetTaskWorkList(taskBuilder.getTaskList2end()))
                {
                    if (!work.dowork())
                    {
                        return false;
                    }
                }

                if (!dataSaver.finishSave())//数据入库
                {
                    return false;
                }

                //第一层 省 在前
                if (work.SetTaskWorkList(taskBuilder.getTaskList1first()))
                {
                    // Level 1, then level 0 and then level -1 follow the same pattern: first list,
                    // write, end list, write.
                    if (!work.dowork())
                    {
                        return false;
                    }
                }

                if (!dataSaver.finishSave())//数据入库
                {
                    return false;
                }

                if (work.SetTaskWorkList(taskBuilder.getTaskList1end()))
                {
                    if (!work.dowork())
                    {
                        return false;
                    }
                }

                if (!dataSaver.finishSave())//数据入库
                {
                    return false;
                }

                //总计 省 在前
                if (work.SetTaskWorkList(taskBuilder.getTaskList0first()))
                {
                    if (!work.dowork())
                    {
                        return false;
                    }
                }

                if (!dataSaver.finishSave())//数据入库
                {
                    return false;
                }

                if (work.SetTaskWorkList(taskBuilder.getTaskList0end()))
                {
                    if (!work.dowork())
                    {
                        return false;
                    }
                }

                if (!dataSaver.finishSave())//数据入库
                {
                    return false;
                }

                //自动 省 在前
                if (work.SetTaskWorkList(taskBuilder.getTaskListneg1first()))
                {
                    if (!work.dowork())
                    {
                        return false;
                    }
                }

                if (!dataSaver.finishSave())//数据入库
                {
                    return false;
                }

                if (work.SetTaskWorkList(taskBuilder.getTaskListneg1end()))
                {
                    if (!work.dowork())
                    {
                        return false;
                    }
                }

                if (!dataSaver.finishSave())//数据入库
                {
                    return false;
                }
                // A task that returned false inside a worker does not change this result, because
                // dowork reports only its own exceptions.
                return true;
            }
            catch (Exception e)
            {
                // Exceptions from any step are logged and turned into false.
                log.Error("error", e);
                return false;
            }
            finally
            {
                // Runs on every exit path, including early returns and exceptions.
                ZBBase.Clear();
            }
        }


        /// <summary>
        /// Worker callback given to SetWorkstart. It builds one table for one region and level on
        /// the worker's connection, counts progress and queues the rows for saving. A false return
        /// makes the calling worker stop taking tasks.
        /// </summary>
        protected bool zbGenerator(string dqdm, string dqmc, string dbname, int levelnum, ConnectionBase conn)
        {
            ZBBase zbProcess = null;

            try
            {
                //创建处理类
                switch (dbname)
                {
                    // Each case creates a different table class with the same seven arguments; all
                    // but the first three come from the ZBinforlist entry under the same key.
                    case "z1":
                        {
                            zbProcess = new ComprehensiveTable1(dqdm, dqmc, levelnum, ZBinforlist[dbname].IndicatorNumber, ZBinforlist[dbname].SubIndicatorNumber,
                                                   ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                            break;
                        }
                    case "z2":
                        {
                            zbProcess = new ComprehensiveTable2(dqdm, dqmc, levelnum, ZBinforlist[dbname].IndicatorNumber, ZBinforlist[dbname].SubIndicatorNumber,
                                               ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                            break;
                        }
                    case "z3":
                        {
                            zbProcess = new ComprehensiveReport3(dqdm, dqmc, levelnum, ZBinforlist[dbname].IndicatorNumber, ZBinforlist[dbname].SubIndicatorNumber,
                                               ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                            break;
                        }
                    case "z3j":
                        {
                            zbProcess = new ComprehensiveTable3Report(dqdm, dqmc, levelnum, ZBinforlist[dbname].IndicatorNumber, ZBinforlist[dbname].SubIndicatorNumber,
                                                ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                            break;
                        }
                    case "z4":
                        {
                            zbProcess = new ComprehensiveTable3(dqdm, dqmc, levelnum, ZBinforlist[dbname].IndicatorNumber, ZBinforlist[dbname].SubIndicatorNumber,
                                               ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                            break;
                        }
                    case "z4a":
                        {
                            zbProcess = new Indicator4ABuilder(dqdm, dqmc, levelnum, ZBinforlist[dbname].IndicatorNumber, ZBinforlist[dbname].SubIndicatorNumber,
                                                ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                            break;
                        }

                    case "z4b":
                        {
                            zbProcess = new FourBReportBuilder(dqdm, dqmc, levelnum, ZBinforlist[dbname].IndicatorNumber, ZBinforlist[dbname].SubIndicatorNumber,
                                                ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                            break;
                        }
                    case "z4c":
                        {
                            zbProcess = new ComprehensiveReport4C(dqdm, dqmc, levelnum, ZBinforlist[dbname].IndicatorNumber, ZBinforlist[dbname].SubIndicatorNumber,
                                                ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                            break;
                        }
                    case "z4j":
                        {
                            zbProcess = new Comprehensive4Report(dqdm, dqmc, levelnum, ZBinforlist[dbname].IndicatorNumber, ZBinforlist[dbname].SubIndicatorNumber,
                                                ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                            break;
                        }
                    case "z4ja":
                        {
                            zbProcess = new ComprehensiveReport4A(dqdm, dqmc, levelnum, ZBinforlist[dbname].IndicatorNumber, ZBinforlist[dbname].SubIndicatorNumber,
                                                 ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                            break;
                        }
                    case "z4jb":
                        {
                            zbProcess = new Zb4JbReport(dqdm, dqmc, levelnum, ZBinforlist[dbname].IndicatorNumber, ZBinforlist[dbname].SubIndicatorNumber,
                                                 ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                            break;
                        }
                    case "z4jc":
                        {
                            zbProcess = new SimplifiedReportBuilder(dqdm, dqmc, levelnum, ZBinforlist[dbname].IndicatorNumber, ZBinforlist[dbname].SubIndicatorNumber,
                                                 ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                            break;
                        }
                    case "z5":
                        {
                            zbProcess = new ComprehensiveTable5(dqdm, dqmc, levelnum, ZBinforlist[dbname].IndicatorNumber, ZBinforlist[dbname].SubIndicatorNumber,
                                               ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                            break;
                        }
                    case "z6":
                        {
                            zbProcess = new ComprehensiveTable6(dqdm, dqmc, levelnum, ZBinforlist[dbname].IndicatorNumber, ZBinforlist[dbname].SubIndicatorNumber,
                                               ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                            break;
                        }

                    case "z7":
                        {
                            zbProcess = new ComprehensiveReport7(dqdm, dqmc, levelnum, ZBinforlist[dbname].IndicatorNumber, ZBinforlist[dbname].SubIndicatorNumber,
                                               ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                            break;
                        }
                    case "z8_1":
                        {
                            zbProcess = new Comprehensive81Report(dqdm, dqmc, levelnum, ZBinforlist[dbname].IndicatorNumber, ZBinforlist[dbname].SubIndicatorNumber,
                                                 ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                            break;
                        }
                    // "z8_2": its table class (Z8_2) stands in no part of the source; the default case answers for it.
                    case "z9":
                        {
                            zbProcess = new Zb9Table(dqdm, dqmc, levelnum, ZBinforlist[dbname].IndicatorNumber, ZBinforlist[dbname].SubIndicatorNumber,
                                               ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                            break;
                        }
                    case "z10":
                        {
                            zbProcess = new Indicator10Table(dqdm, dqmc, levelnum, ZBinforlist[dbname].IndicatorNumber, ZBinforlist[dbname].SubIndicatorNumber,
                                                ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                            break;
                        }
                    case "z11":
                        {
                            zbProcess = new Comprehensive11Report(dqdm, dqmc, levelnum, ZBinforlist[dbname].IndicatorNumber, ZBinforlist[dbname].SubIndicatorNumber,
                                                ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                            break;
                        }
                    case "z12":
                        {
                            zbProcess = new Report12Builder(dqdm, dqmc, levelnum, ZBinforlist[dbname].IndicatorNumber, ZBinforlist[dbname].SubIndicatorNumber,
                                                ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                            break;
                        }
                    case "z13":
                        {
                            zbProcess = new ComprehensiveTable13(dqdm, dqmc, levelnum, ZBinforlist[dbname].IndicatorNumber, ZBinforlist[dbname].SubIndicatorNumber,
                                                ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                            break;
                        }
                    case "z14":
                        {
                            zbProcess = new ReportTable14(dqdm, dqmc, levelnum, ZBinforlist[dbname].IndicatorNumber, ZBinforlist[dbname].SubIndicatorNumber,
                                                ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                            break;
                        }
                    // "z15": its table class (Z15) stands in no part of the source; the default case answers for it.
                    case "zb1":
                        {
                            zbProcess = new SupplementaryTable1(dqdm, dqmc, levelnum, ZBinforlist[dbname].IndicatorNumber, ZBinforlist[dbname].SubIndicatorNumber,
                                                ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                            break;
                        }

                    // Returning false here ends the calling worker's loop, and the remaining tasks
                    // are left to the other workers.
                    default:
                        {
                            return false;
                        }
                }
                // Each table object uses the connection owned by the worker that runs it.
                zbProcess.Conn = conn;
                // The same level setting that preprocessing and task building received.
                zbProcess.GenerateLevelNum3 = this.GenerateLevelNum3;
                //进度
                lock (this)
                {
                    // Progress is counted only when a progress callback is set, and it is counted
                    // before the table is computed.
                    if (updatepro != null)
                    {
                        NowTaskNum++;//每成功生成一张综表加1
                        // The count is converted to double first so the division is not integer
                        // division. For example, 3 of 12 gives 0.25.
                        provalue = Convert.ToDouble(NowTaskNum) / AllTaskNum;
                        // Builds the label from the table name. For z4ja, ToUpper gives Z4JA, then
                        // Z becomes 教财综 and J becomes 简, which gives 教财综4简A.
                        procontent = "生成_" + dqmc + "_" + dbname.ToUpper().Replace("Z", "教财综").Replace("J", "简") + "表";
                        // The callback runs while the builder's lock is held, so a slow progress
                        // handler also delays other workers' progress updates and saves.
                        updatepro(procontent, provalue, NowTaskNum, AllTaskNum);
                    }
                }

                //计算综表值
                if (!zbProcess.GetZBData())
                {
                    // A table whose computation returns false is logged with its region and
                    // indicator code, and its rows are not saved.
                    log.ErrorFormat("地区:{0} 综表:{1} 生成失败，返回出现错误", dqdm, zbProcess.IndicatorCode);
                    return false;
                }

                //加入待保存数据集合
                //线程锁
                lock (this)
                {
                    // Runs under the builder's lock because all workers share dataSaver. A false
                    // here stops this worker.
                    if (!dataSaver.DataTableSave(zbProcess.GetSaveData(), ZBinforlist[dbname].IndicatorNumber, ZBinforlist[dbname].SubIndicatorNumber))
                    {
                        return false;
                    }

                }
                // This check and the Add run under lock (this), because several workers call
                // them concurrently.
                lock (this)
                {
                    // Each table name is listed once, even though that table is built once per
                    // region and level.
                    if (!buildSuccessTableNames.Contains(dbname))
                    {
                        buildSuccessTableNames.Add(dbname);
                    }
                }

                // The rows have only been handed to the saver; they reach the database at the next
                // finishSave.
                return true;
            }
            catch (Exception e)
            {
                // If construction threw, zbProcess is still null here, and the requested table
                // name is logged instead.
                log.Error(string.Format("地区:{0} 综表:{1} 生成失败，返回出现错误", dqdm, zbProcess == null ? (object)dbname : zbProcess.IndicatorCode), e);
                // An exception from a table class ends only this task and this worker.
                return false;
            }
        }
    }

}
