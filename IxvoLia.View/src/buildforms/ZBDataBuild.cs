/*
 * Builds the summary tables for one region code and stores them through a DataSaveZB saver.
 * BuildData validates the code, clears earlier results, loads the column mapping, preprocesses the
 * source data and asks ZBTaskWorkBuild for task lists. It then hands those lists to a ZBWorkManage
 * one pass at a time, in the fixed order 4, 3, 2, 1, 0 and neg1, with a first and an end list for
 * each, and calls finishSave after every pass that had tasks. Workers call back into zbGenerator
 * or zbXuexiaoGenerator, which pick a generator class by table name, copy this object's settings
 * onto it, report progress and pass the rows to the shared saver. Any failure clears
 * CanGenerateData and makes BuildData return false.
 */
using System;
using System.Collections.Generic;

using log4net;

using IxvoLia.Configuration;
using IxvoLia.DataAccess.Zbinfor;
using IxvoLia.DataAccess;

using IxvoLia.View.Indicators;
using System.Data;

namespace IxvoLia.View.buildforms
{
    /// <summary>
    /// The settings held in the properties below are read by the generators at the start of each
    /// task, not once per build. They should therefore be set before BuildData is called: a value
    /// changed during a build reaches only the tasks that start after the change.
    /// </summary>
    public class ZBDataBuild : DataBuild
    {
        //综表配置信息
        Dictionary<string, ZBInfor> ZBinforlist;
        //保存综表数据
        protected DataSaveZB dataSaver;

        /// <summary>
        /// Both flags go to the preprocessor and to every generator object. GenerateLevelNum4 also
        /// decides whether the school routine is registered with the work manager at all.
        /// </summary>
        private bool _GenerateLevelNum3, _GenerateLevelNum4;

        /// <summary>
        /// This flag is copied onto each generator as IsTownshipSummary. This class itself never
        /// branches on it.
        /// </summary>
        private bool _IsXZHZ;        //是否生成行政汇总格式
        /// <summary>
        /// The same list instance, not a copy, is handed to every generator object through
        /// LsgxdmsXzhz.
        /// </summary>
        private List<string> _lsgxdmListXzhz;

        /// <summary>
        /// These plain string settings pass through unchanged to each generator. None of them is
        /// checked or given a default here, so an unset one reaches the generators as null.
        /// </summary>
        private string _xzqh, _jjsx, _lptk, _sxmz, _gmlq, _bjsx, _dqbs;

        /// <summary>
        /// There is one static logger for the class. BuildData writes to it, and so do both
        /// generators, which run on the worker threads.
        /// </summary>
        private static ILog log = LogManager.GetLogger(typeof(ZBDataBuild));

        public bool GenerateLevelNum3
        {
            get
            {
                return _GenerateLevelNum3;
            }
            set
            {
                _GenerateLevelNum3 = value;
            }
        }

        public bool GenerateLevelNum4
        {
            get
            {
                return _GenerateLevelNum4;
            }
            set
            {
                _GenerateLevelNum4 = value;
            }
        }

        /// <summary>
        /// 是否生成行政汇总格式
        /// </summary>
        public bool IsRegionSummary
        {
            get
            {
                return _IsXZHZ;
            }
            set
            {
                _IsXZHZ = value;
            }
        }

        /// <summary>
        /// The getter returns the stored list itself, so a caller holding it sees, and can change,
        /// the list the generators receive.
        /// </summary>
        public List<string> RelatedRegionCodes
        {
            get
            {
                return _lsgxdmListXzhz;
            }
            set
            {
                _lsgxdmListXzhz = value;
            }
        }

        public string AdminRegionCode
        {
            get
            {
                return _xzqh;
            }
            set
            {
                _xzqh = value;
            }
        }

        public string EconomicType
        {
            get
            {
                return _jjsx;
            }
            set
            {
                _jjsx = value;
            }
        }

        public string LayoutTemplate
        {
            get
            {
                return _lptk;
            }
            set
            {
                _lptk = value;
            }
        }

        public string ProvinceName
        {
            get
            {
                return _sxmz;
            }
            set
            {
                _sxmz = value;
            }
        }

        public string CountyClassCode
        {
            get
            {
                return _gmlq;
            }
            set
            {
                _gmlq = value;
            }
        }

        public string ReportCategory
        {
            get
            {
                return _bjsx;
            }
            set
            {
                _bjsx = value;
            }
        }

        public string CurrentRegionFlag
        {
            get
            {
                return _dqbs;
            }
            set
            {
                _dqbs = value;
            }
        }

        /// <summary>
        /// Creates the saver and the fixed table catalogue once per instance. Every later BuildData
        /// call on this object reuses them, so the progress handler attached below stays registered
        /// for the object's whole life.
        /// </summary>
        public ZBDataBuild()
        {
            dataSaver = new DataSaveZB();
            // The database option is read from the user context once, when this object is
            // constructed, not again for each build.
            dataSaver.DBOption = UserContext.Instance.DataBaseOption;
            // The saver passes a table name to this handler. The handler rewrites it into a
            // display label, then forwards the label with the current counters to updatepro.
            dataSaver.UpdateMessageHandler += delegate(string msg)
            {
                // An empty table name from the saver is shown as the plain "Z" label rather than
                // an empty name.
                if (string.IsNullOrEmpty(msg))
                    msg = "Z";

                // Strips the "_XZHZ" suffix, then maps "_" to "-" and letter codes to display
                // words. Order matters: "ZB" must be replaced before "Z", or "ZB1" would become
                // "教财综B1" instead of "教财综补1". For example "Z4JF_XZHZ" becomes "教财综4简附".
                msg = string.Format("存储数据到:{0}表", msg.ToUpper().Replace("_XZHZ", "").Replace("_", "-").Replace("ZB", "教财综补").Replace("Z", "教财综").Replace("F", "附").Replace("J", "简"));

                // Without an updatepro handler the label is built and then dropped. If AllTaskNum
                // is still 0 when the saver reports, the ratio is a floating-point division and
                // does not throw.
                if (this.updatepro != null)
                {
                    // This reports the counters as they stand and does not advance NowTaskNum;
                    // only the generators increment it.
                    this.updatepro(msg, (double)NowTaskNum / (double)this.AllTaskNum, (double)this.NowTaskNum, (double)this.AllTaskNum);
                }
            };

            // The keys are the table names that tasks carry in DBName. Both generators look up the
            // same entry, both for the constructor arguments and for the two sizes given to
            // DataTableSave. Every switch case in the generators has a key here, so adding a table
            // needs a catalogue entry and a case in each switch.
            ZBinforlist = new Dictionary<string, ZBInfor>();
            //长度 合计列数 主要表名   表名  
            ZBinforlist.Add("z1", new ZBInfor(10, 3, "z1", "z1f"));
            // Each entry gives the data length, the total-column count, the main table name and
            // the attached "f" table name. Entries with a column count of 0 and an empty "f" name
            // have no attached table.
            ZBinforlist.Add("z2", new ZBInfor(36, 36, "z2", "z2f"));
            // The shorter forms use smaller sizes than their full tables. For example, z3j uses 30
            // and 30, while z3 uses 89 and 89.
            ZBinforlist.Add("z3", new ZBInfor(89, 89, "z3", "z3f"));
            ZBinforlist.Add("z3j", new ZBInfor(30, 30, "z3j", "z3jf"));
            // z4 and its four lettered variants share the same sizes, 86 and 86. The z4j family
            // below shares 27 and 27.
            ZBinforlist.Add("z4", new ZBInfor(86, 86, "z4", "z4f"));
            ZBinforlist.Add("z4a", new ZBInfor(86, 86, "z4a", "z4af"));
            ZBinforlist.Add("z4b", new ZBInfor(86, 86, "z4b", "z4bf"));
            ZBinforlist.Add("z4c", new ZBInfor(86, 86, "z4c", "z4cf"));
            ZBinforlist.Add("z4d", new ZBInfor(86, 86, "z4d", "z4df"));
            ZBinforlist.Add("z4j", new ZBInfor(27, 27, "z4j", "z4jf"));
            ZBinforlist.Add("z4ja", new ZBInfor(27, 27, "z4ja", "z4jaf"));
            ZBinforlist.Add("z4jb", new ZBInfor(27, 27, "z4jb", "z4jbf"));
            ZBinforlist.Add("z4jc", new ZBInfor(27, 27, "z4jc", "z4jcf"));
            ZBinforlist.Add("z4jd", new ZBInfor(27, 27, "z4jd", "z4jdf"));
            ZBinforlist.Add("z5", new ZBInfor(23, 23, "z5", "z5f"));
            ZBinforlist.Add("z6", new ZBInfor(23, 23, "z6", "z6f"));
            // z7, z8_1, z8_2, z9, z10, z13, z14, z15 and zb1 pass 0 and an empty attached name. z1
            // to z6, z11 and z12 keep an attached table.
            ZBinforlist.Add("z7", new ZBInfor(39, 0, "z7", string.Empty));
            ZBinforlist.Add("z8_1", new ZBInfor(25, 0, "z8_1", string.Empty));
            ZBinforlist.Add("z8_2", new ZBInfor(30, 0, "z8_2", string.Empty));
            ZBinforlist.Add("z9", new ZBInfor(9, 0, "z9", string.Empty));
            ZBinforlist.Add("z10", new ZBInfor(8,0, "z10", string.Empty));
            ZBinforlist.Add("z11", new ZBInfor(15, 15, "z11", "z11f"));
            ZBinforlist.Add("z12", new ZBInfor(12, 12, "z12", "z12f"));
            ZBinforlist.Add("z13", new ZBInfor(38, 0, "z13", string.Empty));
            ZBinforlist.Add("z14", new ZBInfor(38, 0, "z14", string.Empty));
            ZBinforlist.Add("z15", new ZBInfor(24, 0, "z15", string.Empty));
            ZBinforlist.Add("zb1", new ZBInfor(4, 0, "zb1", string.Empty));
        }

        /// <summary>
        /// With a null TableName, every table returned by SelectDelete is cleared. Otherwise a
        /// table is cleared only if its name matches a requested short name. The match can be
        /// exact, on the part before the first "_", or on that part plus "f". For example "z4"
        /// clears "z4", "z4_xzhz" and "z4f_xzhz", but not "z4a".
        /// </summary>
        protected override void DeleteData(List<string> TableName = null)
        {
            // The data access object is resolved on each call rather than held in a field.
            IDALZb dsZbDelete = DALResolver.Instance.Resolve<IDALZb>();
            // SelectDelete supplies the candidate tables as rows with a TableName column. A null
            // result or an empty table skips all clearing, and the method returns without error.
            DataTable dt = dsZbDelete.SelectDelete();
            if (dt != null && dt.Rows.Count > 0)
            {
                if (TableName != null)
                {
                    // The outer loop walks the requested names and the inner loop walks every
                    // candidate row, so one table can be cleared more than once. For example, with
                    // both "z4" and "z4f" requested, table "z4f" matches each of them.
                    foreach (string bsname in TableName)
                    {
                        // The CanGenerateData checks let a stop request end the clearing early.
                        // BuildData checks the same flag right after DeleteData and then returns
                        // false.
                        if (!CanGenerateData) break;
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (!CanGenerateData) break;
                            // The name is lower-cased for matching, and this lower-cased form is
                            // what DeleteData receives. The unfiltered branch below passes the
                            // name exactly as SelectDelete returned it.
                            string tabname = dt.Rows[i]["TableName"].ToString().ToLower();
                            // Split always returns at least one element, so index 0 is present
                            // even when the name has no "_".
                            string tabnamesplit = tabname.Split('_')[0];
                            // Example: for a requested "z3j", the row "Z3JF_XZHZ" lower-cases to
                            // "z3jf_xzhz", which splits to "z3jf" and matches the "f" form. The
                            // row "z3" matches none of the three tests.
                            if (tabnamesplit == bsname.ToLower() || tabnamesplit == bsname.ToLower() + "f" || tabname == bsname.ToLower())
                            {
                                dsZbDelete.DeleteData(tabname);
                            }
                        }
                    }
                }
                else
                {
                    // With no filter, every returned table is cleared, including the attached f
                    // tables and all suffixed forms.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (!CanGenerateData) break;
                        dsZbDelete.DeleteData(dt.Rows[i]["TableName"].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// 根据dqdm生成区划数据
        /// </summary>
        /// <param name="dqdm">区划代码</param>
        /// <param name="TableName">综表名称,为null生成综表</param>
        /// <returns>是否成功生成</returns>
        public override bool BuildData(string Dqdm, List<string> TableName = null)
        {
            try
            {
                // Null, empty and all-whitespace codes are rejected before anything is deleted, so
                // a bad call leaves earlier results in place.
                if (Dqdm == null || Dqdm == string.Empty || Dqdm.Trim().Length == 0)
                    return false;

                // Clearing runs before DQDM is set and before the column mapping is loaded, so old
                // results are removed even if a later step fails.
                DeleteData(TableName);
                
                // A stop request raised while clearing is honoured here, before DQDM or the
                // counters are touched.
                if (!CanGenerateData)
                    return false;

                // DQDM changes only after validation and clearing, so a call rejected above leaves
                // the previous region code in place.
                DQDM = Dqdm;

                // The success list and both counters are reset on every call, so progress and
                // results never carry over from a previous region.
                buildSuccessTableNames = new List<string>();
                AllTaskNum = 0;
                NowTaskNum = 0;

                // The column mapping must load before preprocessing and task building. Every
                // failure from here on clears CanGenerateData, which also halts any loop that
                // checks it.
                if (!DJBDataColumnMapping.GetDJBDataColumnName())
                {
                    CanGenerateData = false;
                    return false;
                }

                //清理数据源
                ZBDataPreProcess zbPreProcess = new ZBDataPreProcess();
                // The preprocessor receives the same two level flags as the task builder and the
                // generators. It also receives the same TableName filter that drove the clearing.
                zbPreProcess.GenerateLevelNum3 = this.GenerateLevelNum3;
                zbPreProcess.GenerateLevelNum4 = this.GenerateLevelNum4;
                // A false result here stops the build before any task list exists, so nothing is
                // generated or saved for this region.
                if (!zbPreProcess.DataProcess(DQDM, TableName))
                {
                    CanGenerateData = false;
                    return false;
                }

                //生成任务链
                ZBTaskWorkBuild tk = new ZBTaskWorkBuild();
                // Level-3 flags go to the region-code set-up and level-4 flags to the unit-code
                // set-up. Both use the same DQDM.
                tk.SetDQDM(DQDM, GenerateLevelNum3);
                tk.SetDWDM(DQDM, GenerateLevelNum4);
                // The task builder receives the same TableName filter as DeleteData and the
                // preprocessor.
                tk.SetWork(TableName);
                // GLlevel is the same value that is written to ZBBase.GuoLulevel just below, so
                // task building and generation work from one level.
                if (!tk.BuildWork(GLlevel))
                {
                    CanGenerateData = false;
                    return false;
                }

                //生成过滤宏域环境标量
                ZBBase.GuoLulevel = GLlevel;
                // Level 4 takes precedence over level 3 when both flags are set. With neither set,
                // the level is an empty string.
                if (GenerateLevelNum4)
                    ZBBase.SchoolOrXiangjiGuoLuLevel = "4";
                else if (GenerateLevelNum3)
                    ZBBase.SchoolOrXiangjiGuoLuLevel = "3";
                else
                    ZBBase.SchoolOrXiangjiGuoLuLevel = string.Empty;

                //取任务总数
                AllTaskNum = tk.GetTaskNumber();
                // The school-level generator is registered only when level 4 is requested. The
                // region generator is always registered.
                WorkManage wm = new ZBWorkManage();
                // Without level 4, no school routine is registered. In that case the task lists
                // must carry no DWDM, because WorkManage.working hands every task with a DWDM to
                // that routine.
                if (GenerateLevelNum4)
                    wm.SetXuexiaoWorkstart(zbXuexiaoGenerator);
                // Both delegates are bound to this instance. Workers therefore reach the shared
                // saver, the counters, the catalogue and the success list through this object.
                wm.SetWorkstart(zbGenerator);
                
                //第一轮
                if (wm.SetTaskWorkList(tk.getTaskList4first()))
                {
                    // WorkManage's own dowork only returns true. Anything that actually runs the
                    // queue comes from the ZBWorkManage type created above.
                    if (!wm.dowork())
                    {
                        CanGenerateData = false;
                        return false;
                    }

                    //保存数据        
                    if (!dataSaver.finishSave())
                    {
                        // finishSave runs once for each non-empty pass, after dowork has returned.
                        // One pass is therefore saved before the next pass's list is queued.
                        CanGenerateData = false;
                        return false;
                    }
                }

                //第二轮
                if (wm.SetTaskWorkList(tk.getTaskList4end()))
                {
                    // The end list is accepted only if the previous pass left the queue empty. A
                    // null or empty list makes SetTaskWorkList return false, and the pass is
                    // skipped without error.
                    if (!wm.dowork())
                    {
                        CanGenerateData = false;
                        return false;
                    }

                    //保存数据        
                    if (!dataSaver.finishSave())
                    {
                        CanGenerateData = false;
                        return false;
                    }
                }


                //第一轮
                if (wm.SetTaskWorkList(tk.getTaskList3first()))
                {
                    // The level-3 passes start only after both level-4 passes have been worked and
                    // saved.
                    if (!wm.dowork())
                    {
                        CanGenerateData = false;
                        return false;
                    }

                    //保存数据        
                    if (!dataSaver.finishSave())
                    {
                        CanGenerateData = false;
                        return false;
                    }
                }

                                
                //第二轮
                if (wm.SetTaskWorkList(tk.getTaskList3end()))
                {
                    if (!wm.dowork())
                    {
                        CanGenerateData = false;
                        return false;
                    }

                    //保存数据        
                    if (!dataSaver.finishSave())
                    {
                        CanGenerateData = false;
                        return false;
                    }
                }




                //第一轮
                if (wm.SetTaskWorkList(tk.getTaskList2first()))
                {
                    // The same pair of steps, dowork followed by finishSave, repeats for levels 2,
                    // 1, 0 and neg1, each first list ahead of its end list.
                    if (!wm.dowork())
                    {
                        CanGenerateData = false;
                        return false;
                    }

                    //保存数据        
                    if (!dataSaver.finishSave())
                    {
                        CanGenerateData = false;
                        return false;
                    }
                }

                //第二轮
                if (wm.SetTaskWorkList(tk.getTaskList2end()))
                {
                    if (!wm.dowork())
                    {
                        CanGenerateData = false;
                        return false;
                    }

                    //保存数据        
                    if (!dataSaver.finishSave())
                    {
                        CanGenerateData = false;
                        return false;
                    }
                }

                //第一轮
                if (wm.SetTaskWorkList(tk.getTaskList1first()))
                {
                    // A failure in any pass returns at once, so no later level runs and the saver
                    // does not finish that pass.
                    if (!wm.dowork())
                    {
                        CanGenerateData = false;
                        return false;
                    }

                    //保存数据        
                    if (!dataSaver.finishSave())
                    {
                        CanGenerateData = false;
                        return false;
                    }
                }

                //第二轮
                if (wm.SetTaskWorkList(tk.getTaskList1end()))
                {
                    if (!wm.dowork())
                    {
                        CanGenerateData = false;
                        return false;
                    }

                    //保存数据        
                    if (!dataSaver.finishSave())
                    {
                        CanGenerateData = false;
                        return false;
                    }
                }




                //第一轮
                if (wm.SetTaskWorkList(tk.getTaskList0first()))
                {
                    // By the time level 0 runs, every non-empty pass for levels 4 to 1 has already
                    // called finishSave.
                    if (!wm.dowork())
                    {
                        CanGenerateData = false;
                        return false;
                    }

                    //保存数据        
                    if (!dataSaver.finishSave())
                    {
                        CanGenerateData = false;
                        return false;
                    }
                }

                //第二轮
                if (wm.SetTaskWorkList(tk.getTaskList0end()))
                {
                    if (!wm.dowork())
                    {
                        CanGenerateData = false;
                        return false;
                    }

                    //保存数据        
                    if (!dataSaver.finishSave())
                    {
                        CanGenerateData = false;
                        return false;
                    }
                }

                //第一轮
                if (wm.SetTaskWorkList(tk.getTaskListneg1first()))
                {
                    // The neg1 passes run last. If all twelve lists are empty, nothing is
                    // generated and BuildData still returns true.
                    if (!wm.dowork())
                    {
                        CanGenerateData = false;
                        return false;
                    }

                    //保存数据        
                    if (!dataSaver.finishSave())
                    {
                        CanGenerateData = false;
                        return false;
                    }
                }

                //第二轮
                if (wm.SetTaskWorkList(tk.getTaskListneg1end()))
                {
                    if (!wm.dowork())
                    {
                        CanGenerateData = false;
                        return false;
                    }

                    //保存数据        
                    if (!dataSaver.finishSave())
                    {
                        CanGenerateData = false;
                        return false;
                    }
                }

               
                // True is returned only after every non-empty pass has generated and saved without
                // error.
                return true;
            }
            catch (Exception e)
            {
                // An exception is logged and turned into a false return, so callers only ever see
                // a boolean result.
                log.Error("error", e);
                CanGenerateData = false;
                return false;
            }
            finally
            {
                // ZBBase holds static state, set above from GuoLulevel and
                // SchoolOrXiangjiGuoLuLevel. It is cleared on every exit path, including the early
                // returns, so values never leak into the next region's build.
                ZBBase.Clear();
            }
        }

        //所有需要生成的数据在这里加入
        protected bool zbGenerator(string dqdm, string dqmc, string dbname, int levelnum, ConnectionBase conn)
        {
            ZBBase zbBase = null;
            try
            {
                // Table names are matched exactly and case-sensitively, so "Z1" or "z1 " falls
                // through to default.
                switch (dbname)
                {
                    // Each case passes the catalogue entry's length, column count, main name and
                    // attached name, in that order. z9, z10, z13, z14 and zb1 use differently
                    // named classes but the same constructor shape.
                    case "z1":
                        zbBase = new Z1(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z2":
                        zbBase = new Z2(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z3":
                        zbBase = new Z3(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z3j":
                        zbBase = new Z3J(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z4":
                        zbBase = new Z4(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z4a":
                        zbBase = new Z4A(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z4b":
                        zbBase = new Z4B(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z4c":
                        zbBase = new Z4C(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z4d":
                        zbBase = new Z4D(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z4j":
                        zbBase = new Z4J(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z4ja":
                        zbBase = new Z4JA(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z4jb":
                        zbBase = new Z4JB(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z4jc":
                        zbBase = new Z4JC(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z4jd":
                        zbBase = new Z4JD(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z5":
                        zbBase = new Z5(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z6":
                        zbBase = new Z6(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z7":
                        zbBase = new Z7(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z8_1":
                        zbBase = new Z8_1(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z8_2":
                        zbBase = new Z8_2(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z9":
                        zbBase = new Comprehensive9Table(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z10":
                        zbBase = new Table10Builder(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z11":
                        zbBase = new Z11(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z12":
                        zbBase = new Z12(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z13":
                        zbBase = new Table13Report(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z14":
                        zbBase = new Table14Report(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z15":
                        zbBase = new Z15(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "zb1":
                        zbBase = new SupplementTable1(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    default:
                        // An unknown table name ends the whole run, not just this task.
                        CanGenerateData = false;
                        return false;
                }
                // This is the connection the calling worker holds for its whole loop and disposes
                // of afterwards. The generator object therefore uses it only within this call.
                zbBase.Conn = conn;
                // Settings are copied onto a new generator object for every task, so each table
                // sees the values in force when its task starts.
                zbBase.GenerateLevelNum3 = GenerateLevelNum3;
                zbBase.GenerateLevelNum4 = GenerateLevelNum4;
                zbBase.IsTownshipSummary = IsRegionSummary;
                zbBase.AdministrativeDivision = AdminRegionCode;
                zbBase.SXMZ = ProvinceName;
                zbBase.GMLQ = CountyClassCode;
                zbBase.BJSX = ReportCategory;
                zbBase.JJSX = EconomicType;
                zbBase.LPTK = LayoutTemplate;
                zbBase.DQBS = CurrentRegionFlag;
                zbBase.LsgxdmsXzhz = RelatedRegionCodes;
                //设置一下进度  
                if (updatepro != null)
                {
                    // The counter advances only while a progress handler is attached. Without a
                    // handler, NowTaskNum stays at 0.
                    NowTaskNum++;
                    // Example: with AllTaskNum at 40, the tenth counted task reports 10 / 40 =
                    // 0.25.
                    provalue = System.Convert.ToDouble(NowTaskNum) / AllTaskNum;
                    // This label map has no "F" or "_" step, unlike the save message. "ZB" is
                    // still replaced before "Z", so "zb1" shows as "教财综补1".
                    string zbname = dbname.ToUpper().Replace("ZB", "教财综补").Replace("Z", "教财综").Replace("J", "简");
                    // Example: dqmc "甲" and dbname "z4j" give "生成_甲_教财综4简表". "Z4J" first becomes
                    // "教财综4J", then the J becomes "简".
                    procontent = string.Format("生成_{0}_{1}表", dqmc, zbname);
                    // The lock covers only the callback. The increment and the shared provalue and
                    // procontent fields above it are written outside the lock.
                    lock (this)
                    {
                        // These progress calls run under the instance lock, so reports from the
                        // two generators reach the handler one at a time.
                        updatepro(procontent, provalue, NowTaskNum, AllTaskNum);
                    }
                }

                // A false result from GetZBData fails the task and clears CanGenerateData. Nothing
                // from this table is passed to the saver.
                if (!zbBase.GetZBData())
                {
                    // Once the generator object exists, its IndicatorCode is logged rather than
                    // the requested table name.
                    log.ErrorFormat("地区:{0} 综表:{1} 生成失败，返回出现错误", dqdm, zbBase.IndicatorCode);
                    this.CanGenerateData = false;
                    return false;
                }

                //保存数据
                if (!dataSaver.DataTableSave(zbBase.GetSaveData(), ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf))
                {
                    // A save failure returns before the success list is updated, so only tables
                    // that were both generated and saved are recorded.
                    CanGenerateData = false;
                    return false;
                }

                // A table is built once per region and level, so the Contains check keeps each
                // name listed only once.
                lock (this)
                {
                    if (!buildSuccessTableNames.Contains(dbname))
                        buildSuccessTableNames.Add(dbname);
                }

                return true;
            }
            catch (Exception e)
            {
                // zbBase is still null if the error happened in the constructor; the requested
                // table name is logged then.
                log.Error(string.Format("地区:{0} 综表:{1} 生成失败，返回出现错误", dqdm, zbBase == null ? (object)dbname : zbBase.IndicatorCode), e);
                CanGenerateData = false;
                return false;
            }
        }

        /// <summary>
        /// 生成学校一级数据
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="dqmc"></param>
        /// <param name="dbname"></param>
        /// <param name="levelnum"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        protected bool zbXuexiaoGenerator(string dqdm, string dqmc, string dbname, int levelnum, ConnectionBase conn, string dwdm = null)
        {
            // This mirrors zbGenerator but adds dwdm as the last constructor argument of each
            // generator. WorkManage.working calls it only for tasks whose DWDM is not empty.
            ZBBase zbBase = null;
            try
            {
                // z7 and z14 have no case in this switch. A school-level task for either of them
                // reaches default and ends the build.
                switch (dbname)
                {
                    case "z1":
                        // School tasks use the same catalogue entry as region tasks, so their rows
                        // are saved with the same two sizes.
                        zbBase = new Z1(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z2":
                        zbBase = new Z2(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z3":
                        zbBase = new Z3(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z3j":
                        zbBase = new Z3J(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z4":
                        zbBase = new Z4(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z4a":
                        zbBase = new Z4A(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z4b":
                        zbBase = new Z4B(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z4c":
                        zbBase = new Z4C(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z4d":
                        zbBase = new Z4D(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z4j":
                        zbBase = new Z4J(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z4ja":
                        zbBase = new Z4JA(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z4jb":
                        zbBase = new Z4JB(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z4jc":
                        zbBase = new Z4JC(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z4jd":
                        zbBase = new Z4JD(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z5":
                        zbBase = new Z5(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z6":
                        zbBase = new Z6(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z8_1":
                        zbBase = new Z8_1(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z8_2":
                        zbBase = new Z8_2(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z9":
                        zbBase = new Comprehensive9Table(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z10":
                        zbBase = new Table10Builder(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z11":
                        zbBase = new Z11(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z12":
                        zbBase = new Z12(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z13":
                        zbBase = new Table13Report(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z15":
                        zbBase = new Z15(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "zb1":
                        zbBase = new SupplementTable1(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    default:
                        // As in zbGenerator, an unhandled table name clears CanGenerateData and
                        // ends the whole build.
                        CanGenerateData = false;
                        return false;
                }
                // This copies the same settings as zbGenerator. The two blocks stay in step only
                // if they are changed together.
                zbBase.Conn = conn;
                zbBase.GenerateLevelNum3 = GenerateLevelNum3;
                zbBase.GenerateLevelNum4 = GenerateLevelNum4;
                zbBase.IsTownshipSummary = IsRegionSummary;
                zbBase.AdministrativeDivision = AdminRegionCode;
                zbBase.SXMZ = ProvinceName;
                zbBase.GMLQ = CountyClassCode;
                zbBase.BJSX = ReportCategory;
                zbBase.JJSX = EconomicType;
                zbBase.LPTK = LayoutTemplate;
                zbBase.DQBS = CurrentRegionFlag;
                zbBase.LsgxdmsXzhz = RelatedRegionCodes;
                //设置一下进度  
                if (updatepro != null)
                {
                    // Both generators share NowTaskNum, so school-level and region-level tasks
                    // count toward the same AllTaskNum total.
                    NowTaskNum++;
                    // Example: after 39 of 40 tasks, whichever generator runs next reports 40 / 40
                    // = 1.
                    provalue = System.Convert.ToDouble(NowTaskNum) / AllTaskNum;
                    string zbname = dbname.ToUpper().Replace("ZB", "教财综补").Replace("Z", "教财综").Replace("J", "简");
                    procontent = string.Format("生成_{0}_{1}表", dqmc, zbname);
                    lock (this)
                    {
                        updatepro(procontent, provalue, NowTaskNum, AllTaskNum);
                    }
                }

                // Failure handling matches zbGenerator: the error is logged, the flag is cleared
                // and false is returned, which makes the calling worker leave its loop.
                if (!zbBase.GetZBData())
                {
                    log.ErrorFormat("地区:{0} 综表:{1} 生成失败，返回出现错误", dqdm, zbBase.IndicatorCode);
                    this.CanGenerateData = false;
                    return false;
                }

                //保存数据
                if (!dataSaver.DataTableSave(zbBase.GetSaveData(), ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf))
                {
                    // School rows go to the same dataSaver as region rows, so the finishSave call
                    // that ends the pass completes them too.
                    CanGenerateData = false;
                    return false;
                }

                lock (this)
                {
                    // Success is recorded per table name, not per school. Once one school's table
                    // succeeds, the name stays listed even if another school's run of that table
                    // fails later.
                    if (!buildSuccessTableNames.Contains(dbname))
                        buildSuccessTableNames.Add(dbname);
                }

                return true;
            }
            catch (Exception e)
            {
                // If the constructor threw, zbBase is null here as well, the same as in
                // zbGenerator, and the requested table name is logged.
                log.Error(string.Format("地区:{0} 综表:{1} 生成失败，返回出现错误", dqdm, zbBase == null ? (object)dbname : zbBase.IndicatorCode), e);
                CanGenerateData = false;
                return false;
            }
        }
    }
}
