/*
 * Generates data for one region code and its schools in xzhz mode. BuildData checks the static
 * DataBuild.CanGenerateData flag, can clear the _xzhz tables, and copies its region and school
 * filters into ZBDataPreProcess. ZBTaskWorkBuild then turns the chosen z tables and the region
 * rows into TaskWork items, sorted into lists by level and by a first or end table group.
 * ZBWorkManage runs each list on pooled workers that take items from a locked shared list, and
 * BuildData calls finishSave after each list. Every stage reads the shared flag, and most failures
 * clear it to stop the run. FXBTaskWorkBuild builds f-series tasks into a level -1 list and a list
 * for other levels, and FXBWorkMange runs a task list with the inherited worker method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxvoLia.DataAccess.Region;
using IxvoLia.DataAccess.Zbinfor;
using IxvoLia.DataAccess;
using IxvoLia.View.Indicators;
using System.Data;


namespace IxvoLia.View.buildforms
{
    /// <summary>
    /// Holds the xzhz options and runs the build in BuildData. The two code lists and the five
    /// strings are only stored here and copied into ZBDataPreProcess. XxdmsXzhz, XxlbdmsXzhz and
    /// RelatedRegionCodes also go to ZBTaskWorkBuild.BuildWork, where they filter which school
    /// tasks are made.
    /// </summary>
    public class ZBDataBuild_xzhz : ZBDataBuild
    {
        private List<string> _xxlbdmListXzhz = null;//校外办学分校校外教学点涉及的学校类型代码
        private List<string> _xxdmListXzhz = null;//校外办学分校校外教学点涉及的学校代码

        /// <summary>
        /// 校外办学分校校外教学点涉及的学校类型代码
        /// </summary>
        public List<string> XxlbdmsXzhz
        {
            get { return _xxlbdmListXzhz; }
            set { _xxlbdmListXzhz = value; }
        }

  
        /// <summary>
        /// 校外办学分校校外教学点涉及的学校代码
        /// </summary>
        public List<string> XxdmsXzhz
        {
            get { return _xxdmListXzhz; }
            set { _xxdmListXzhz = value; }
        }

        /// <summary>
        /// This class reads these five strings only to copy them into the ZBDataPreProcess
        /// properties of the same names in BuildData. A null, their starting value, is passed on
        /// unchanged.
        /// </summary>
        private string _xxbs = null;
        private string _jsz = null;
        private string _phx = null;
        private string _mzxx = null;
        private string _gxsx = null;

        public string XXBS
        {
            get { return _xxbs; }
            set { _xxbs = value; }
        }
        public string JSZ
        {
            get { return _jsz; }
            set { _jsz = value; }
        }
        public string PHX
        {
            get { return _phx; }
            set { _phx = value; }
        }
        public string MZXX
        {
            get { return _mzxx; }
            set { _mzxx = value; }
        }
        public string GXSX
        {
            get { return _gxsx; }
            set { _gxsx = value; }
        }

        /// <summary>
        /// 是否要清楚数据表中的数据
        /// </summary>
        private bool _CanClearTable = false;

        /// <summary>
        /// 是否要清楚数据表中的数据
        /// </summary>
        public bool CanClearTable
        {
            get { return _CanClearTable; }
            set { _CanClearTable = value; }
        }

        /// <summary>
        /// Leaves every option at its default: both code lists and the five strings null, and
        /// CanClearTable false. BuildData passes any value left unset on as it is.
        /// </summary>
        public ZBDataBuild_xzhz()
        {

        }

        /// <summary>
        /// Clears the _xzhz copy of each table listed by SelectDelete. With no filter, every listed
        /// table is cleared. With a filter, a listed table is cleared when its lowercased name
        /// equals a filter entry or that entry with "f" appended, compared without case, so a
        /// filter such as "z4" matches z4 and z4f only. An empty or null SelectDelete result clears
        /// nothing.
        /// </summary>
        protected override void DeleteData(List<string> TableName = null)
        {
            IDALZb DALZB_info = DALResolver.Instance.Resolve<IDALZb>();
            // Each row's TableName column holds a base name, and the deletes below add _xzhz to
            // it, so z4 becomes z4_xzhz.
            DataTable dt = DALZB_info.SelectDelete();
            if (dt != null && dt.Rows.Count != 0)
            {
                if (TableName == null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {

                        DALZB_info.DeleteData(dt.Rows[i]["TableName"].ToString() + "_xzhz");

                    }
                }
                else
                {
                    // Every filter entry is checked against every row, so overlapping entries
                    // repeat deletes: the filter {"z4","z4f"} clears z4f_xzhz twice, once for each
                    // entry.
                    foreach (string str1 in TableName)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            string str2 = dt.Rows[i]["TableName"].ToString().ToLower();
                            if (str2 == str1.ToLower() || str2 == str1.ToLower() + "f")
                            {
                                // This branch deletes by the lowercased name, while the unfiltered
                                // branch above keeps the case the row gives.
                                DALZB_info.DeleteData(str2 + "_xzhz");
                            }

                        }
                    }
                }
            }
        }


        /// <summary>
        /// Runs one full build for region Dqdm and returns true only when every stage succeeds.
        /// TableName limits the tables, and null means all of them. The stages run in a fixed
        /// order: checks, optional clearing, preprocessing, task building, then twelve task
        /// batches, each saved before the next starts. Any exception is logged and becomes false.
        /// ZBBase.Clear runs on every exit, including the early returns.
        /// </summary>
        public override bool BuildData(string Dqdm, List<string> TableName = null)
        {
            try
            {
                // A null, empty or all-space code ends the run before any table is cleared; for
                // example "  " gives false here.
                if (Dqdm == null || Dqdm == string.Empty || Dqdm.Trim().Length == 0)
                {
                    return false;
                }
                // CanGenerateData is static, so every builder and worker shares it. This method
                // only ever clears it, so once it is false each later BuildData call returns false
                // here until the flag is set true again.
                if (DataBuild.CanGenerateData == false)
                { return false; }
                if (this.CanClearTable)
                {
                    // The flag is read again after clearing, so a stop set while the deletes run
                    // still ends the build before preprocessing.
                    DeleteData(TableName);
                }
                if (DataBuild.CanGenerateData == false)
                { return false; }

                this.dataSaver.Setxzhz();

                // DQDM, the success list and both task counters are reset here, so values from an
                // earlier run on the same object do not carry over. AllTaskNum gets its real value
                // once the tasks are built.
                this.DQDM = Dqdm;
                this.buildSuccessTableNames = new List<string>();
                this.AllTaskNum = 0;
                this.NowTaskNum = 0;


                // If the column mapping cannot be loaded the build returns false but leaves
                // CanGenerateData as it is, unlike the failures in the task batches.
                if (DJBDataColumnMapping.GetDJBDataColumnName() == false)
                { return false; }

                // All options are copied before DataProcess is called, so preprocessing sees this
                // builder's settings. Properties reassigned on this builder afterwards do not
                // reach it.
                ZBDataPreProcess dataPrep = new ZBDataPreProcess();
                dataPrep.GenerateLevelNum3 = this.GenerateLevelNum3;
                dataPrep.GenerateLevelNum4 = this.GenerateLevelNum4;
                dataPrep.GMLQ = this.CountyClassCode;
                dataPrep.XZQH = this.AdminRegionCode;
                dataPrep.SXMZ = this.ProvinceName;
                dataPrep.BJSX = this.ReportCategory;
                dataPrep.LPTK = this.LayoutTemplate;
                dataPrep.JJSX = this.EconomicType;

                // The school code list, the school type list and RelatedRegionCodes also go to
                // taskBuilder.BuildWork below, so preprocessing and task building use the same
                // school filter.
                dataPrep.XxdmsXzhz = this.XxdmsXzhz;
                dataPrep.XxlbdmsXzhz = this.XxlbdmsXzhz;
                dataPrep.LsgxdmsXZHZ = this.RelatedRegionCodes;
                dataPrep.DQBS = this.CurrentRegionFlag;
                dataPrep.XXBS = this.XXBS;
                dataPrep.JSZ = this.JSZ;
                dataPrep.PHX = this.PHX;
                dataPrep.MZXX = this.MZXX;
                dataPrep.GXSX = this.GXSX;

                if (DataBuild.CanGenerateData == false)
                { return false; }
                // A failed DataProcess returns false without clearing CanGenerateData.
                if (dataPrep.DataProcess(DQDM, TableName) == false)
                { return false; }//初始化所有数据/学校词典/地区词典，得到原始数据的所属学段要求 

                // SetDQDM and SetDWDM both store Dqdm. The first brings in the level-3 switch and
                // the second the level-4 switch, so both run before BuildWork.
                ZBTaskWorkBuild taskBuilder = new ZBTaskWorkBuild();
                taskBuilder.SetDQDM(DQDM, GenerateLevelNum3);
                taskBuilder.SetDWDM(DQDM, GenerateLevelNum4);
                // With a TableName list, SetWork keeps the given names and adds z1 when z10 or
                // z8_2 is asked for. With null it selects all 27 z tables.
                taskBuilder.SetWork(TableName);
                if (DataBuild.CanGenerateData == false)
                { return false; }
                // GuoluLevel is null here, so BuildWork reads the region rows with
                // GetChildFatherDqdmAndLevel. A false result also clears CanGenerateData, so every
                // later check anywhere sees the stop.
                if (taskBuilder.BuildWork(null, XxdmsXzhz, XxlbdmsXzhz, RelatedRegionCodes) == false)
                {
                    DataBuild.CanGenerateData = false;
                    return false;
                }


                // Level 4 wins over level 3 when both switches are on. For example,
                // GenerateLevelNum4 and GenerateLevelNum3 both true gives "4", and both false
                // gives an empty string.
                if (GenerateLevelNum4)
                {
                    ZBBase.SchoolOrXiangjiGuoLuLevel = "4";
                }
                else if (GenerateLevelNum3)
                {
                    ZBBase.SchoolOrXiangjiGuoLuLevel = "3";
                }
                else
                {
                    ZBBase.SchoolOrXiangjiGuoLuLevel = string.Empty;
                }


                // AllTaskNum is the sum of all twelve lists, counted before any batch runs.
                this.AllTaskNum = taskBuilder.GetTaskNumber();
                WorkManage manager = new ZBWorkManage();

                // In level-4 mode the manager also gets a starter for school tasks, the items that
                // carry a DWDM. Without level-4 mode only zbGenerator is set, and BuildWork then
                // makes no school tasks.
                if (GenerateLevelNum4)
                {
                    manager.SetXuexiaoWorkstart(zbXuexiaoGenerator);
                    manager.SetWorkstart(zbGenerator);
                }
                else
                {
                    manager.SetWorkstart(zbGenerator);
                }

                #region   build4first
                // Batches run by level from 4 down through 3, 2, 1 and 0 to -1. Within each level
                // the first-group tables (z1, z4, z4a and similar) run before the end group. The
                // same manager is reused, with each batch replacing its task list. When
                // SetTaskWorkList returns false the batch is skipped without error.
                if (manager.SetTaskWorkList(taskBuilder.getTaskList4first()) == true)
                {
                    // A failed dowork or finishSave clears the shared flag and returns at once, so
                    // later batches never run. This method does not undo the batches already
                    // saved.
                    if (manager.dowork() == false)
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                    if (this.dataSaver.finishSave() == false)
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                }
                #endregion
                #region   build4end
                // School tasks for end-group tables. z7 and z14 have none here, because BuildWork
                // makes no school tasks for names starting with those.
                if (manager.SetTaskWorkList(taskBuilder.getTaskList4end()) == true)
                {
                    if (manager.dowork() == false)
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                    if (this.dataSaver.finishSave() == false)
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                }
                #endregion
                #region   build3fisrt
                // The level-3 lists can only hold tasks when GenerateLevelNum3 or
                // GenerateLevelNum4 was on while tasks were built.
                if (manager.SetTaskWorkList(taskBuilder.getTaskList3first()) == true)
                {
                    if (manager.dowork() == false)
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                    if (this.dataSaver.finishSave() == false)
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                }
                #endregion
                #region   build3end
                if (manager.SetTaskWorkList(taskBuilder.getTaskList3end()) == true)
                {
                    if (manager.dowork() == false)
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                    if (this.dataSaver.finishSave() == false)
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                }
                #endregion
                #region   build2first
                // The batches from level 2 down to -1 hold region tasks only, with no DWDM, so
                // ZBWorkManage.working sends each of their items to workstart.
                if (manager.SetTaskWorkList(taskBuilder.getTaskList2first()) == true)
                {
                    if (manager.dowork() == false)
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                    if (this.dataSaver.finishSave() == false)
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                }
                #endregion
                #region   build2end
                if (manager.SetTaskWorkList(taskBuilder.getTaskList2end()) == true)
                {
                    if (manager.dowork() == false)
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                    if (this.dataSaver.finishSave() == false)
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                }
                #endregion
                #region   build1first
                if (manager.SetTaskWorkList(taskBuilder.getTaskList1first()) == true)
                {
                    if (manager.dowork() == false)
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                    if (this.dataSaver.finishSave() == false)
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                }
                #endregion
                #region   build1end
                if (manager.SetTaskWorkList(taskBuilder.getTaskList1end()) == true)
                {
                    if (manager.dowork() == false)
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                    if (this.dataSaver.finishSave() == false)
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                }
                #endregion
                #region   build0first
                if (manager.SetTaskWorkList(taskBuilder.getTaskList0first()) == true)
                {
                    if (manager.dowork() == false)
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                    if (this.dataSaver.finishSave() == false)
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                }
                #endregion
                #region   build0end
                if (manager.SetTaskWorkList(taskBuilder.getTaskList0end()) == true)
                {
                    if (manager.dowork() == false)
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                    if (this.dataSaver.finishSave() == false)
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                }
                #endregion
                #region   buildneg1first
                // Level -1 rows run last, after all other levels and their saves.
                if (manager.SetTaskWorkList(taskBuilder.getTaskListneg1first()) == true)
                {
                    if (manager.dowork() == false)
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                    if (this.dataSaver.finishSave() == false)
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                }
                #endregion
                #region   buildneg1end
                if (manager.SetTaskWorkList(taskBuilder.getTaskListneg1end()) == true)
                {
                    if (manager.dowork() == false)
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                    if (this.dataSaver.finishSave() == false)
                    {
                        DataBuild.CanGenerateData = false;
                        return false;
                    }
                }
                #endregion
                // Reaching here means each batch that SetTaskWorkList accepted ran and was saved.
                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, and CanGenerateData is not changed on
                // this path.
                DataBuild.log.Error("error", ex);
                return false;
            }
            finally
            {
                // Runs after every return above as well as after an exception.
                ZBBase.Clear();
            }
        }
    }

    /// <summary>
    /// Turns a region code and a set of z table names into TaskWork items. BuildWork fills twelve
    /// lists, one for each level (4 for schools, then 3, 2, 1, 0 and -1) and each group (first or
    /// end). The getters return those lists themselves, and GetTaskNumber adds up their sizes.
    /// SetDQDM, SetDWDM and SetWork are called before BuildWork.
    /// </summary>
    public class ZBTaskWorkBuild
    {
        private string dqdm = string.Empty;
        private string dwdm = string.Empty;
        /// <summary>
        /// Region levels read from the region table, in the order BuildWork walks them. Level 4 is
        /// never read from that table and only appears on school tasks.
        /// </summary>
        private int[] levelNums = { 3, 2, 1, 0, -1 };
        private bool generateLevelNum3;
        private bool generateLevelNum4;
        /// <summary>
        /// These lists are created once in the constructor and never cleared, so each BuildWork
        /// call appends to what an earlier call left.
        /// </summary>
        private List<TaskWork> TaskListneg1first = null;
        private List<TaskWork> TaskList0first = null;
        private List<TaskWork> TaskList1first = null;
        private List<TaskWork> TaskList2first = null;
        private List<TaskWork> TaskList3first = null;
        private List<TaskWork> TaskList4first = null;
        private List<TaskWork> TaskListneg1end = null;
        private List<TaskWork> TaskList0end = null;
        private List<TaskWork> TaskList1end = null;
        private List<TaskWork> TaskList2end = null;
        private List<TaskWork> TaskList3end = null;
        private List<TaskWork> TaskList4end = null;

        /// <summary>
        /// Table names to build, filled by SetWork. BuildWork keeps only names found in fristTasks
        /// or endTasks, ignoring case, so any other name gets no task.
        /// </summary>
        private List<string> worktablename = null;

        /// <summary>
        /// First-group tables. Their tasks go to the *first lists, which BuildData runs before the
        /// *end list of the same level.
        /// </summary>
        private string[] fristTasks = { "z1", "z4a", "z4c", "z4ja", "z4jc", "z4", "z4j" };
        /// <summary>
        /// End-group tables. Together with fristTasks these are the same 27 names that SetWork adds
        /// by default.
        /// </summary>
        private string[] endTasks = { "zb1", "z2", "z3", "z3j", "z4b", "z4jb", "z4d", "z4jd", "z5", "z6", "z7", "z8_1", "z8_2", "z9", "z10", "z11", "z12", "z13", "z14", "z15" };

        public ZBTaskWorkBuild()
        {
            this.TaskListneg1first = new List<TaskWork>();
            this.TaskList0first = new List<TaskWork>();
            this.TaskList1first = new List<TaskWork>();
            this.TaskList2first = new List<TaskWork>();
            this.TaskList3first = new List<TaskWork>();
            this.TaskList4first = new List<TaskWork>();
            this.TaskListneg1end = new List<TaskWork>();
            this.TaskList0end = new List<TaskWork>();
            this.TaskList1end = new List<TaskWork>();
            this.TaskList2end = new List<TaskWork>();
            this.TaskList3end = new List<TaskWork>();
            this.TaskList4end = new List<TaskWork>();
            worktablename = new List<string>();
        }
        /// <summary>
        /// Stores the region code and the level-3 switch. SetDWDM stores the same code again, so
        /// whichever of the two runs last sets dqdm.
        /// </summary>
        public void SetDQDM(string dqdm, bool generateLevelNum3)
        {
            this.dqdm = dqdm;
            this.generateLevelNum3 = generateLevelNum3;
        }
        public void SetDWDM(string dqdm, bool generateLevelNum4)
        {
            this.dqdm = dqdm;
            this.generateLevelNum4 = generateLevelNum4;
        }

        /// <summary>
        /// Replaces the table list. A given list is copied as it is, with no case change and no
        /// duplicate removal, and a null list selects all 27 z tables.
        /// </summary>
        public void SetWork(List<string> work = null)
        {
            this.worktablename.Clear();
            if (work != null)
            {
                for (int i = 0; i < work.Count; i++)
                {
                    this.worktablename.Add(work[i]);
                }

                // A request for z10 or z8_2 also adds z1 when it is missing, so {"z10"} becomes
                // {"z10","z1"}. z1 is a first-group table, so at each level its tasks run before
                // z10's. These Contains checks are case-sensitive, so "Z10" does not add z1,
                // although BuildWork still accepts "Z10".
                if ((this.worktablename.Contains("z10") || this.worktablename.Contains("z8_2")) && !this.worktablename.Contains("z1"))
                {
                    this.worktablename.Add("z1");
                }
            }
            else
            {
                #region 数组
                // Default: all 7 first-group and 20 end-group tables, 27 in all.
                this.worktablename.Add("z1");
                this.worktablename.Add("z4a");
                this.worktablename.Add("z4c");
                this.worktablename.Add("z4ja");
                this.worktablename.Add("z4jc");
                this.worktablename.Add("zb1");
                this.worktablename.Add("z2");
                this.worktablename.Add("z3");
                this.worktablename.Add("z3j");
                this.worktablename.Add("z4b");
                this.worktablename.Add("z4jb");
                this.worktablename.Add("z4d");
                this.worktablename.Add("z4jd");
                this.worktablename.Add("z4");
                this.worktablename.Add("z4j");
                this.worktablename.Add("z5");
                this.worktablename.Add("z6");
                this.worktablename.Add("z7");
                this.worktablename.Add("z8_1");
                this.worktablename.Add("z8_2");
                this.worktablename.Add("z9");
                this.worktablename.Add("z10");
                this.worktablename.Add("z11");
                this.worktablename.Add("z12");
                this.worktablename.Add("z13");
                this.worktablename.Add("z14");
                this.worktablename.Add("z15");
                #endregion
            }
        }
        /// <summary>
        /// Fills the lists from the region rows of dqdm. For each level in levelNums, each
        /// first-group table and then each end-group table gets one task per region row at that
        /// level. In level-4 mode each region row also adds one task per school under it, for the
        /// same table. Returns false when dqdm is blank or no region data access resolves. A
        /// cleared CanGenerateData stops the walk early but still returns true.
        /// </summary>
        public bool BuildWork(string GuoluLevel = null, List<string> XxdmsXzhz = null, List<string> XxlbdmsXzhz = null, List<string> LsgxdmsXZHZ = null)
        {
            if (this.dqdm == null || this.dqdm == string.Empty || this.dqdm.Trim().Length == 0)
            {
                return false;
            }
            IDALRegion DALRegion = DALResolver.Instance.Resolve<IDALRegion>();
            if (DALRegion == null)
            {
                return false;
            }

            System.Data.DataTable dt = null;
            // A GuoluLevel of null or "2" reads rows with GetChildFatherDqdmAndLevel, and "1" or
            // "0" reads them with GetDqdmAndLevelByDQDM for that level. BuildData passes null.
            if (GuoluLevel == null || GuoluLevel == "2")
            {
                dt = DALRegion.GetChildFatherDqdmAndLevel(this.dqdm);
            }
            else if (GuoluLevel == "1" || GuoluLevel == "0")
            {
                dt = DALRegion.GetDqdmAndLevelByDQDM(this.dqdm, GuoluLevel);
            }
            //遍历所有的地区或者学校
            foreach (int levelNum in levelNums)
            {
                // The flag is checked once per level, so a stop takes effect between levels, and
                // tasks already added stay in the lists.
                if (DataBuild.CanGenerateData == false)
                { break; }
                // Selects the region rows whose levelNum equals the current level, e.g.
                // "levelNum=2". A level with no rows adds nothing.
                System.Data.DataRow[] drs = dt.Select(string.Format("levelNum={0}", levelNum));
                // Example with level-4 mode off, tables {z1, z2}, one level-1 row A and two
                // level-0 rows B and C. TaskList1first gets z1 for A, TaskList0first gets z1 for B
                // and C, TaskList1end gets z2 for A, and TaskList0end gets z2 for B and C, so
                // GetTaskNumber gives 6. Within a list, tasks follow worktablename order first,
                // then row order.
                foreach (string i in worktablename.FindAll(itor => fristTasks.Contains(itor, StringComparer.OrdinalIgnoreCase)))
                {
                    // Level-4 mode makes one school query per region row and per table, so 3
                    // tables over 10 rows make 30 GetChildFatherDwdm calls.
                    if (generateLevelNum4)
                    {
                        foreach (System.Data.DataRow dr in drs)
                        {
                            // Each school row gives a task with its own DQDM, its XXMC in the name
                            // slot and its XXDM as DWDM. That DWDM is what makes
                            // ZBWorkManage.working send the task to workzbstart.
                            System.Data.DataRow[] xuexiaoDataRows = DALRegion.GetChildFatherDwdm(dr["DQDM"].ToString(), XxdmsXzhz, XxlbdmsXzhz, LsgxdmsXZHZ).Select();
                            string dqdmxuexiao = String.Empty;
                            string dqmcxuexiao = String.Empty;
                            string dwdmxuexiao = String.Empty;
                            List<TaskWork> IDontNeedIt = new List<TaskWork>();
                            foreach (System.Data.DataRow xuetxiaoDr in xuexiaoDataRows)
                            {
                                dqdmxuexiao = xuetxiaoDr["DQDM"].ToString();
                                dqmcxuexiao = xuetxiaoDr["XXMC"].ToString();
                                dwdmxuexiao = xuetxiaoDr["XXDM"].ToString();
                                IDontNeedIt.Add(new TaskWork(dqdmxuexiao, dqmcxuexiao, i, 4, dwdmxuexiao));
                            }
                            this.TaskList4first.AddRange(IDontNeedIt);

                            string dqdm = dr["DQDM"].ToString();
                            string dqmc = dr["DQMC"].ToString();

                            // In level-4 mode a level-3 row always gets its task, whatever
                            // GenerateLevelNum3 says, unlike the branch below.
                            switch (levelNum)
                            {
                                case 2:
                                    this.TaskList2first.Add(new TaskWork(dqdm, dqmc, i, levelNum, null));
                                    break;
                                case 1:
                                    this.TaskList1first.Add(new TaskWork(dqdm, dqmc, i, levelNum, null));
                                    break;
                                case 0:
                                    this.TaskList0first.Add(new TaskWork(dqdm, dqmc, i, levelNum, null));
                                    break;
                                case -1:
                                    this.TaskListneg1first.Add(new TaskWork(dqdm, dqmc, i, levelNum, null));
                                    break;
                                case 3:
                                    this.TaskList3first.Add(new TaskWork(dqdm, dqmc, i, levelNum, null));
                                    break;
                                default:
                                    return false;
                            }
                        }
                    }
                    else
                    {
                        foreach (System.Data.DataRow dr in drs)
                        {
                            string dqdm = dr["DQDM"].ToString();
                            string dqmc = dr["DQMC"].ToString();

                            switch (levelNum)
                            {
                                case 2:
                                    this.TaskList2first.Add(new TaskWork(dqdm, dqmc, i, levelNum, null));
                                    break;
                                case 1:
                                    this.TaskList1first.Add(new TaskWork(dqdm, dqmc, i, levelNum, null));
                                    break;
                                case 0:
                                    this.TaskList0first.Add(new TaskWork(dqdm, dqmc, i, levelNum, null));
                                    break;
                                case -1:
                                    this.TaskListneg1first.Add(new TaskWork(dqdm, dqmc, i, levelNum, null));
                                    break;
                                case 3:
                                    // Without level-4 mode, level-3 rows get tasks only when
                                    // GenerateLevelNum3 is on. The other levels always do.
                                    if (this.generateLevelNum3)
                                    {
                                        this.TaskList3first.Add(new TaskWork(dqdm, dqmc, i, levelNum, null));
                                    }
                                    break;
                                default:
                                    return false;

                            }
                        }
                    }
                }

                // End-group tables get the same treatment after all first-group tables of this
                // level, with the z7 and z14 exception for school tasks noted below.
                foreach (string i in worktablename.FindAll(itor => endTasks.Contains(itor, StringComparer.OrdinalIgnoreCase)))
                {
                    if (generateLevelNum4)
                    {
                        foreach (System.Data.DataRow dr in drs)
                        {
                            //z7、z14不在乎学校维度，不用再把学校明细放在这里了
                            if (!(i.StartsWith("z7") || i.StartsWith("z14")))
                            {
                                System.Data.DataRow[] xuexiaoDataRows = DALRegion.GetChildFatherDwdm(dr["DQDM"].ToString(), XxdmsXzhz, XxlbdmsXzhz, LsgxdmsXZHZ).Select();
                                string dqdmxuexiao = String.Empty;
                                string dqmcxuexiao = String.Empty;
                                string dwdmxuexiao = String.Empty;
                                List<TaskWork> IDontNeedIt = new List<TaskWork>();
                                foreach (System.Data.DataRow xuetxiaoDr in xuexiaoDataRows)
                                {
                                    dqdmxuexiao = xuetxiaoDr["DQDM"].ToString();
                                    dqmcxuexiao = xuetxiaoDr["XXMC"].ToString();
                                    dwdmxuexiao = xuetxiaoDr["XXDM"].ToString();
                                    IDontNeedIt.Add(new TaskWork(dqdmxuexiao, dqmcxuexiao, i, 4, dwdmxuexiao));
                                }

                                this.TaskList4end.AddRange(IDontNeedIt);
                            }
                            string dqdm = dr["DQDM"].ToString();
                            string dqmc = dr["DQMC"].ToString();

                            switch (levelNum)
                            {
                                case 2:
                                    this.TaskList2end.Add(new TaskWork(dqdm, dqmc, i, levelNum, null));
                                    break;
                                case 1:
                                    this.TaskList1end.Add(new TaskWork(dqdm, dqmc, i, levelNum, null));
                                    break;
                                case 0:
                                    this.TaskList0end.Add(new TaskWork(dqdm, dqmc, i, levelNum, null));
                                    break;
                                case -1:
                                    this.TaskListneg1end.Add(new TaskWork(dqdm, dqmc, i, levelNum, null));
                                    break;
                                case 3:
                                    this.TaskList3end.Add(new TaskWork(dqdm, dqmc, i, levelNum, null));
                                    break;
                                default:
                                    return false;
                            }
                        }
                    }
                    else
                    {
                        foreach (System.Data.DataRow dr in drs)
                        {
                            string dqdm = dr["DQDM"].ToString();
                            string dqmc = dr["DQMC"].ToString();

                            switch (levelNum)
                            {
                                case 2:
                                    this.TaskList2end.Add(new TaskWork(dqdm, dqmc, i, levelNum, null));
                                    break;
                                case 1:
                                    this.TaskList1end.Add(new TaskWork(dqdm, dqmc, i, levelNum, null));
                                    break;
                                case 0:
                                    this.TaskList0end.Add(new TaskWork(dqdm, dqmc, i, levelNum, null));
                                    break;
                                case -1:
                                    this.TaskListneg1end.Add(new TaskWork(dqdm, dqmc, i, levelNum, null));
                                    break;
                                case 3:
                                    if (this.generateLevelNum3)
                                    {
                                        this.TaskList3end.Add(new TaskWork(dqdm, dqmc, i, levelNum, null));
                                    }
                                    break;
                                default:
                                    return false;

                            }
                        }
                    }
                }
            }
            // Every row at each listed level has been processed, unless the flag stopped the walk.
            return true;
        }

        /// <summary>
        /// Each getter returns the list itself, not a copy, so a caller that changes it also
        /// changes what GetTaskNumber counts.
        /// </summary>
        public List<TaskWork> getTaskListneg1first()
        {
            return TaskListneg1first;
        }
        public List<TaskWork> getTaskListneg1end()
        {
            return TaskListneg1end;
        }

        public List<TaskWork> getTaskList0first()
        {
            return TaskList0first;
        }
        public List<TaskWork> getTaskList0end()
        {
            return TaskList0end;
        }
        public List<TaskWork> getTaskList1first()
        {
            return TaskList1first;
        }

        public List<TaskWork> getTaskList1end()
        {
            return TaskList1end;
        }
        public List<TaskWork> getTaskList2first()
        {
            return TaskList2first;
        }
        public List<TaskWork> getTaskList2end()
        {
            return TaskList2end;
        }
        public List<TaskWork> getTaskList3first()
        {
            return TaskList3first;
        }
        public List<TaskWork> getTaskList3end()
        {
            return TaskList3end;
        }
        public List<TaskWork> getTaskList4first()
        {
            return TaskList4first;
        }public List<TaskWork> getTaskList4end()
        {
            return TaskList4end;
        }
        /// <summary>
        /// Sum of all twelve list sizes. BuildData reads it once into AllTaskNum right after
        /// BuildWork.
        /// </summary>
        public int GetTaskNumber()
        {
            return TaskListneg1first.Count
                + TaskList0first.Count
                + TaskList1first.Count
                + TaskList2first.Count
                + TaskList3first.Count
                + TaskList4first.Count
                + TaskListneg1end.Count
                + TaskList0end.Count
                + TaskList1end.Count
                + TaskList2end.Count
                + TaskList3end.Count
                + TaskList4end.Count;
        }

        /// <summary>
        /// Sorts every name in worktablename, trimmed and lowercased, into taskfirst or tasklast as
        /// a task for one region, using the same split as fristTasks and endTasks. The first name
        /// in neither group makes it return false and keeps the tasks already added. For example,
        /// {"z1","x"} adds z1 to taskfirst and then returns false.
        /// </summary>
        private bool Generatework(List<TaskWork> taskfirst, List<TaskWork> tasklast, string dqdm, string dqmc, int level)
        {
            for (int i = 0; i < worktablename.Count; i++)
            {
                switch (worktablename[i].ToLower().Trim())
                {
                    case "zb1":
                    case "z2":
                    case "z3":
                    case "z3j":
                    case "z4b":
                    case "z4jb":
                    case "z4d":
                    case "z4jd":
                    case "z5":
                    case "z6":
                    case "z7":
                    case "z8_1":
                    case "z8_2":
                    case "z9":
                    case "z10":
                    case "z11":
                    case "z12":
                    case "z13":
                    case "z14":
                    case "z15":
                        tasklast.Add(new TaskWork(dqdm, dqmc, worktablename[i].ToLower().Trim(), level));
                        break;
                    case "z1":
                    case "z4a":
                    case "z4c":
                    case "z4ja":
                    case "z4jc":
                    case "z4":
                    case "z4j":
                        taskfirst.Add(new TaskWork(dqdm, dqmc, worktablename[i].ToLower().Trim(), level));
                        break;
                    default:
                        return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Builds f-series tasks for a region and its related rows. Rows at level -1 go to TaskListJYB,
    /// rows at levels 2, 1 and 0 go to TaskList, and each row gets one task per table name. Level-3
    /// rows never get tasks. SetDQDM and SetWork come before BuildWork, while BuildWork_xzhz takes
    /// its region codes as an argument.
    /// </summary>
    public class FXBTaskWorkBuild
    {
        private string dqdm = string.Empty;

        /// <summary>
        /// Tasks for rows at levels 2, 1 and 0, read back through GetTaskListNotJYB.
        /// </summary>
        private List<TaskWork> TaskList = null;
        /// <summary>
        /// Tasks for level -1 rows and, in BuildWork_xzhz, for the "00" row.
        /// </summary>
        private List<TaskWork> TaskListJYB = null;

        /// <summary>
        /// Table names used exactly as given: no case change, trimming or filtering happens here,
        /// unlike in ZBTaskWorkBuild.
        /// </summary>
        private List<string> worktablename = null;

        public FXBTaskWorkBuild()
        {
            TaskList = new List<TaskWork>();
            TaskListJYB = new List<TaskWork>();
            worktablename = new List<string>();
        }

        public void SetDQDM(string dqdmin)
        {
            this.dqdm = dqdmin;
        }

        /// <summary>
        /// A given list is copied as it is. Null selects 29 f tables, most of them paired with an
        /// f-suffixed partner such as f4 and f4f. Unlike the z version, nothing is added on its
        /// own.
        /// </summary>
        public void SetWork(List<string> work = null)
        {
            this.worktablename.Clear();

            if (work != null)
            {
                for (int i = 0; i < work.Count; i++)
                {
                    this.worktablename.Add(work[i]);
                }
            }
            else
            {
                this.worktablename.Add("f1");
                this.worktablename.Add("f1x1");
                this.worktablename.Add("f1x2");
                this.worktablename.Add("f2_1");
                this.worktablename.Add("f2_1f");
                this.worktablename.Add("f2_2");
                this.worktablename.Add("f2_2f");
                this.worktablename.Add("f3_1");
                this.worktablename.Add("f3_1f");
                this.worktablename.Add("f3_2");
                this.worktablename.Add("f3_2f");
                this.worktablename.Add("f4");
                this.worktablename.Add("f4f");
                this.worktablename.Add("f5");
                this.worktablename.Add("f5f");
                this.worktablename.Add("f6_1");
                this.worktablename.Add("f6_1f");
                this.worktablename.Add("f6_2");
                this.worktablename.Add("f6_2f");
                this.worktablename.Add("f7");
                this.worktablename.Add("f7f");
                this.worktablename.Add("f8_1");
                this.worktablename.Add("f8_1f");
                this.worktablename.Add("f8_2");
                this.worktablename.Add("f8_2f");
                this.worktablename.Add("f9");
                this.worktablename.Add("f9f");
                this.worktablename.Add("f10");
                this.worktablename.Add("f10f");
            }
        }

        /// <summary>
        /// A row qualifies when its level is at most int.Parse(GLlevel). With GLlevel "1", level-2
        /// rows are skipped except the one matched below, level-1 and level-0 rows go to TaskList,
        /// and level -1 rows go to TaskListJYB. A non-numeric GLlevel throws from int.Parse at the
        /// first row with level 2, 1, 0 or -1.
        /// </summary>
        public bool BuildWork(string GLlevel)
        {
            if (this.dqdm == null || this.dqdm == string.Empty || this.dqdm.Trim().Length == 0)
            {
                return false;
            }
            IDALRegion DALRegion = DALResolver.Instance.Resolve<IDALRegion>();
            if (DALRegion == null)
            {
                return false;
            }

            int levelnum = DALRegion.GetLevelNum(this.dqdm);
            System.Data.DataTable dt = DALRegion.GetChildFatherDqdmAndLevel(dqdm);

            // A stop through CanGenerateData ends the loop between rows and still returns true.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (DataBuild.CanGenerateData == false)
                { break; }
                string fdm = dt.Rows[i]["dqdm"].ToString();
                string lebelnum = dt.Rows[i]["levelNum"].ToString();
                // levelNum is compared as text, so any value other than "3", "2", "1", "0" and
                // "-1" ends the method with false and keeps the tasks already added.
                switch (lebelnum)
                {
                    case "3":
                        break;
                    case "2":
                    case "1":
                    case "0":
                        if (int.Parse(lebelnum) <= int.Parse(GLlevel))
                        {
                            Generatework(TaskList, dt.Rows[i]["DQDM"].ToString(), dt.Rows[i]["DQMC"].ToString(), lebelnum);
                        }
                        // The row whose code is dqdm followed by seven zeros also gets tasks when it
                        // did not pass the level check above, so they are added only once. For
                        // example, dqdm "11" matches the row "110000000".
                        else if (fdm == (this.dqdm + "0000000"))
                        {
                            Generatework(TaskList, dt.Rows[i]["DQDM"].ToString(), dt.Rows[i]["DQMC"].ToString(), lebelnum);
                        }
                        break;
                    case "-1":
                        if (int.Parse(lebelnum) <= int.Parse(GLlevel))
                        {
                            Generatework(TaskListJYB, dt.Rows[i]["DQDM"].ToString(), dt.Rows[i]["DQMC"].ToString(), lebelnum);
                        }
                        break;
                    default:
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Applies the same level rule as BuildWork to each code in dqdmList, with three
        /// differences: no seven-zeros case, no CanGenerateData check, and one extra national set
        /// of tasks at the end. A row returned for more than one list entry gets its tasks once for
        /// each entry. A null or empty list returns false with no tasks added.
        /// </summary>
        public bool BuildWork_xzhz(List<string> dqdmList, string GLlevel)
        {
            if (dqdmList == null || dqdmList.Count == 0)
            {
                return false;
            }
            IDALRegion DALRegion = DALResolver.Instance.Resolve<IDALRegion>();
            if (DALRegion == null)
            {
                return false;
            }

            for (int c = 0; c < dqdmList.Count; c++)
            {
                string _dqdm = dqdmList[c];
                int levelnum = DALRegion.GetLevelNum(_dqdm);
                System.Data.DataTable dt = DALRegion.GetChildFatherDqdmAndLevel(_dqdm);

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string lebelnum = dt.Rows[i]["levelNum"].ToString();
                    switch (lebelnum)
                    {
                        case "3":
                            break;
                        case "2":
                        case "1":
                        case "0":
                            if (int.Parse(lebelnum) <= int.Parse(GLlevel))
                            {
                                Generatework(TaskList, dt.Rows[i]["DQDM"].ToString(), dt.Rows[i]["DQMC"].ToString(), lebelnum);
                            }
                            break;
                        case "-1":
                            if (int.Parse(lebelnum) <= int.Parse(GLlevel))
                            {
                                Generatework(TaskListJYB, dt.Rows[i]["DQDM"].ToString(), dt.Rows[i]["DQMC"].ToString(), lebelnum);
                            }
                            break;

                        default:
                            return false;
                    }
                }
            }

            // Added last and whatever GLlevel is: one level -1 task per table for code "00". With
            // the 29 default tables this adds 29 tasks to TaskListJYB.
            Generatework(TaskListJYB, "00", "全国", "-1");


            return true;
        }


        /// <summary>
        /// Adds one task per table name for one row, in worktablename order, parsing the level from
        /// text ("-1" gives -1). Its only return is true.
        /// </summary>
        private bool Generatework(List<TaskWork> task, string dqdm, string dqmc, string level)
        {

            for (int i = 0; i < worktablename.Count; i++)
            {
                task.Add(new TaskWork(dqdm, dqmc, worktablename[i], int.Parse(level)));
            }
            return true;

        }

        /// <summary>
        /// Total of both lists. Nothing in this class removes tasks, so the total grows with each
        /// BuildWork call.
        /// </summary>
        public int GetTaskNumber()
        {
            return TaskList.Count + TaskListJYB.Count;
        }

        public List<TaskWork> GetTaskListNotJYB()
        {
            return TaskList;
        }
        public List<TaskWork> GetTaskListJYB()
        {
            return TaskListJYB;
        }
    }

    //数据生成工作管理
    public class ZBWorkManage : WorkManage
    {
        /// <summary>
        /// 数据生成工作管理
        /// </summary>
        public ZBWorkManage()
        {
        }

        /// <summary>
        /// Runs the current TaskWorkList on ThreadCount thread-pool workers and returns whether the
        /// run ended without a stop. A null or empty list counts as success and queues nothing.
        /// After all workers are queued it calls wait, and a CanGenerateData cleared by then makes
        /// the result false. An exception also gives false.
        /// </summary>
        public override bool dowork()
        {
            try
            {
                if (TaskWorkList == null) { return true; }
                if (TaskWorkList.Count == 0) { return true; }//没有的话，就不用继续执行后面的代码了
                // The event array is sized from ThreadCount on first use and kept on the object,
                // so later batches on the same manager reuse the same events.
                if (this.WorkDoneEvents == null)
                {
                    this.WorkDoneEvents = new System.Threading.AutoResetEvent[ThreadCount];
                    for (int i = 0; i < ThreadCount; i++)
                    {
                        System.Threading.AutoResetEvent ev = new System.Threading.AutoResetEvent(false);
                        this.WorkDoneEvents[i] = ev;
                    }
                }

                for (int i = 0; i < ThreadCount; i++)
                {
                    if (DataBuild.CanGenerateData == false) { return false; }
                    // Each worker gets its index i as state, and that index picks the event it
                    // sets when done; ThreadCount 4 queues indexes 0 to 3.
                    System.Threading.ThreadPool.QueueUserWorkItem(working, i);
                }

                this.wait();
                // Workers stop taking tasks once the flag is cleared, so false here means some
                // tasks of this batch may not have run.
                if (DataBuild.CanGenerateData == false) { return false; }

                return true;
            }
            catch (Exception)
            {
                // Exceptions thrown while queuing or waiting become false and do not touch the
                // flag.
                return false;
            }
        }

        /// <summary>
        /// Each worker holds one pooled connection for every task it runs. It takes tasks one at a
        /// time from the front of the shared list and stops when the list is empty, the flag is
        /// cleared or a task fails. Then it sets its own event.
        /// </summary>
        protected override void working(object state)
        {
            int num = System.Convert.ToInt32(state);
            using (IxvoLia.DataAccess.ConnectionBase cb = DataAccess.ConnectionManager.Instance.Pop())
            {

                while (true)
                {
                    TaskWork task = null;
                    // The flag check, the count check and the removal all happen under one lock,
                    // which keeps two workers from taking the same task. Tasks start in list
                    // order, but with several workers they can finish in any order.
                    lock (this.TaskWorkList)
                    {
                        if (DataBuild.CanGenerateData == false)
                        { break; }
                        if (this.TaskWorkList.Count == 0)
                        { break; }

                        task = this.TaskWorkList[0];
                        this.TaskWorkList.RemoveAt(0);
                    }

                    bool stats1 = false;
                    bool stats2 = false;

                    // A task with no DWDM is a region task and goes to workstart. A school task
                    // carries the school code in DWDM and goes to workzbstart.
                    if (string.IsNullOrEmpty(task.DWDM))
                    { stats1 = workstart(task.DQDM, task.DQMC, task.DBName, task.LevelNum, cb); }
                    else
                    { stats2 = workzbstart(task.DQDM, task.DQMC, task.DBName, task.LevelNum, cb, task.DWDM); }
                    // A task that reports failure has cleared CanGenerateData, so this and the
                    // other workers take no new task and dowork returns false.
                    if (string.IsNullOrEmpty(task.DWDM) && !stats1) { break; }
                    if (!string.IsNullOrEmpty(task.DWDM) && !stats2) { break; }


                }
            }
            // The event is set after the using block, so the connection is already disposed when
            // this worker reports done.
            WorkDoneEvents[num].Set();
        }


    }

    //数据生成工作管理
    public class FXBWorkMange : WorkManage
    {
        public FXBWorkMange()
        {
        }
        /// <summary>
        /// Runs the same queue-and-wait pass as ZBWorkManage.dowork, using the inherited working
        /// method, but with different edge rules. A null or empty list returns false, and a cleared
        /// CanGenerateData only stops more workers being queued. After wait the result is true
        /// whatever the flag is then.
        /// </summary>
        public override bool dowork()
        {
            try
            {
                // Unlike ZBWorkManage, an empty list counts as failure here.
                if (TaskWorkList == null || TaskWorkList.Count == 0) { return false; }
                if (this.WorkDoneEvents == null)
                {
                    this.WorkDoneEvents = new System.Threading.AutoResetEvent[ThreadCount];
                    for (int i = 0; i < ThreadCount; i++)
                    {
                        if (DataBuild.CanGenerateData == false) { break; }
                        System.Threading.AutoResetEvent ev = new System.Threading.AutoResetEvent(false);
                        this.WorkDoneEvents[i] = ev;
                    }
                }

                for (int i = 0; i < ThreadCount; i++)
                {
                    if (DataBuild.CanGenerateData == false) { break; }

                    System.Threading.ThreadPool.QueueUserWorkItem(working, i);
                }

                this.wait();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
    
}
