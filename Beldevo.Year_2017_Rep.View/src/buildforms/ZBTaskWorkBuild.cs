/*
 * Turns a region code and a set of report table names into TaskWork lists, one pair per level from
 * -1 to 4, each pair split into a first phase and an end phase. Callers set the region and flags
 * with SetDQDM or SetDWDM, choose tables with SetWork, and then call BuildWork. BuildWork asks the
 * IDALRegion service for the regions under that code and walks levels 3, 2, 1, 0 and -1. Within
 * each level, first-phase tables are scheduled before end-phase ones, and with the school flag
 * each region also fans out into level-4 tasks, one per school. The getters and GetTaskNumber read
 * the results, and nothing here clears the twelve lists between BuildWork calls.
 */
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess.Region;
using IxvoLia.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms; 

namespace Beldevo.Year_2017_Rep.View.buildforms
{
    /// <summary>
    /// 生成 各个级别 工作任务
    /// </summary>
    public class ZBTaskWorkBuild
    {
        private String dqdm = String.Empty;//登陆地区
        private String dwdm = String.Empty;//登陆地区的父级单位

        /// <summary>
        /// 级别
        /// </summary>
        int[] levelNums = new int[] { 3, 2, 1, 0, -1 };

        /// <summary>
        /// 其中是否包含来自职教的指标
        /// </summary>
        private bool generateLevelNum3 = false;

        /// <summary>
        /// 来自高校的
        /// </summary>
        private bool generateLevelNum4 = false;


        /// <summary>
        /// Creates all twelve task lists and the table-name list up front, so the getters and
        /// GetTaskNumber never see null even before BuildWork runs.
        /// </summary>
        public ZBTaskWorkBuild()
        {
            TaskListneg1first = new List<TaskWork>();
            TaskList0first = new List<TaskWork>();
            TaskList1first = new List<TaskWork>();
            TaskList2first = new List<TaskWork>();
            TaskList3first = new List<TaskWork>();
            TaskList4first = new List<TaskWork>();
            TaskListneg1end = new List<TaskWork>();
            TaskList0end = new List<TaskWork>();
            TaskList1end = new List<TaskWork>();
            TaskList2end = new List<TaskWork>();
            TaskList3end = new List<TaskWork>();
            TaskList4end = new List<TaskWork>();
            worktablename = new List<String>();
        }
 

        /// <summary>
        /// 默认登陆地区是省级
        /// </summary>
        /// <param name="dqdm"></param>
        public void SetDQDM(String dqdm,bool generateLevelNum3)
        {
            // Changes only generateLevelNum3, so generateLevelNum4 keeps whatever an earlier
            // SetDWDM call gave it.
            this.dqdm = dqdm;
            this.generateLevelNum3 = generateLevelNum3;
        }

        public void SetDWDM(String dqdm, bool generateLevelNum4)
        {
            // Like SetDQDM, this writes the region code used by BuildWork, and it changes only
            // generateLevelNum4.
            this.dqdm = dqdm;
            this.generateLevelNum4 = generateLevelNum4;
        }

        /// <summary>
        /// 工作：所有指标
        /// </summary>
        /// <param name="work"></param>
        public void SetWork(List<String> work = null)
        {
            // Clearing first means each call replaces the table set rather than adding to it. An
            // empty but non-null list leaves no tables at all instead of the defaults.
            worktablename.Clear();
            if (work != null)
            {
                for (int i = 0; i < work.Count; i++)
                {
                    worktablename.Add(work[i]);
                }
                // For example, ["z10"] becomes ["z10", "z1"]. z1 is a first-phase table, so
                // BuildWork still schedules it ahead of z10 within each level. This Contains check
                // is case-sensitive, so "Z10" would not pull in z1.
                if((worktablename.Contains("z10")||worktablename.Contains("z8_2"))&& !worktablename.Contains("z1"))//组织机构表
                {
                    worktablename.Add("z1");
                }
                return;
            }

            // With no list given, all 27 known tables are used. Each one appears in exactly one of
            // fristTasks or endTasks, so every default name gets scheduled.
            worktablename.Add("z1");
            worktablename.Add("z4a");
            worktablename.Add("z4c");
            worktablename.Add("z4ja");
            worktablename.Add("z4jc");
            worktablename.Add("zb1");
            worktablename.Add("z2");
            worktablename.Add("z3");
            worktablename.Add("z3j");
            worktablename.Add("z4b");
            worktablename.Add("z4jb");
            worktablename.Add("z4d");
            worktablename.Add("z4jd");
            worktablename.Add("z4");
            worktablename.Add("z4j");
            worktablename.Add("z5");
            worktablename.Add("z6");
            worktablename.Add("z7");
            worktablename.Add("z8_1");
            worktablename.Add("z8_2");
            worktablename.Add("z9");
            worktablename.Add("z10");
            worktablename.Add("z11");
            worktablename.Add("z12");
            worktablename.Add("z13");
            worktablename.Add("z14");
            worktablename.Add("z15");
           
        }

        /// <summary>
        /// 指标分类： 任务调度器表（TaskWork） 按照 级别 orderby 子任务前置的方法生成
        /// </summary>
        /// <param name="GuoluLevel"></param>
        /// <param name="isSchoolLevel"></param>
        /// <returns></returns>
        public bool BuildWork(string GuoluLevel = null, bool isSchoolLevel = false,List<string> XxdmsXzhz = null,List<string> XxlbdmsXzhz=null,List<string> LsgxdmsXZHZ=null,List<string> CxfldmsXZHZ=null)
        {
            // A region code must already be set through SetDQDM or SetDWDM, and a code that is
            // only whitespace is rejected the same as an empty one.
            if (this.dqdm == null || this.dqdm == string.Empty || this.dqdm.Trim().Length == 0)
            {
                return false;
            }
            // Without the region data service there is nothing to schedule, so the method reports
            // failure before touching any list.
            IDALRegion service = Beldevo.Year_2017_Rep.DataAccess.DALResolver.Instance.Resolve<IDALRegion>();
            if (null == service)
                return false;

            DataTable table = null;
            // The query is chosen by mode: school level uses SelectDQDMAnd99A, a level of null or
            // "2" uses GetChildFatherDqdmAndLevel, and "1" or "0" uses GetDqdmAndLevelByDQDM. The
            // rows are read below through their levelNum, DQDM and DQMC columns.
            if(isSchoolLevel)
            {
                table = service.SelectDQDMAnd99A(dqdm,false);
            }
            else
            {
                if (GuoluLevel == null || GuoluLevel == "2")
                {
                    table = service.GetChildFatherDqdmAndLevel(dqdm, false);
                }
                else if (GuoluLevel == "1" || GuoluLevel == "0")
                {
                    table = service.GetDqdmAndLevelByDQDM(dqdm, GuoluLevel);
                }
            }
            //生成每个级别的任务
             foreach (int levelNum in levelNums)
            {
                // The flag is checked once per level, so clearing it stops scheduling before the
                // next level. The method still returns true, with the lists only partly filled.
                if (!DataBuild.CanGenerateData) break;
                
                // For example, at levelNum -1 the filter is "levelNum=-1", which picks only the
                // rows of that level.
                DataRow[] rows = table.Select(String.Format("levelNum={0}", levelNum));       
                //优先执行ZB1、Z4(包括4A、4C)
                List<string> tnames = worktablename.FindAll(itor => { return fristTasks.Contains(itor, StringComparer.OrdinalIgnoreCase); });
                foreach (string tname in tnames)
                {
                    //先调度地市级
                    if (generateLevelNum4)
                    {
                        //如果是4，则按高校来统计
                        foreach (DataRow row in rows)
                        {
                            // Fetches the schools under this region, filtered by the four optional
                            // code lists. Each school becomes a level-4 task carrying its school
                            // name and school code, whatever level the parent row has.
                            DataTable XXTables = service.GetChildFatherDwdm(row["DQDM"].ToString(),XxdmsXzhz, XxlbdmsXzhz, LsgxdmsXZHZ, CxfldmsXZHZ);//根据父级获取子级  
                            DataRow[] childs = XXTables.Select();
                            //dqdm, dqmc, xxdm
                            String dqdm = String.Empty;
                            String dqmc = String.Empty;
                            String xxdm = String.Empty;
                            List<TaskWork> subTask = new List<TaskWork>();
                            foreach (DataRow child in childs)
                            {
                                dqdm = child["DQDM"].ToString();
                                dqmc = child["XXMC"].ToString();
                                xxdm = child["XXDM"].ToString();
                                subTask.Add(new TaskWork(dqdm, dqmc, tname, 4, xxdm));
                            }
                            TaskList4first.AddRange(subTask);

                            // The region itself is also scheduled at its own level. In this school
                            // mode, level-3 rows are added even when generateLevelNum3 is false.
                            String dqdm_a = row["DQDM"].ToString();
                            String dqmc_a = row["DQMC"].ToString();
                             {
                                switch (levelNum)
                                {
                                    case 2: TaskList2first.Add(new TaskWork(dqdm_a, dqmc_a, tname, levelNum)); break;
                                    case 1: TaskList1first.Add(new TaskWork(dqdm_a, dqmc_a, tname, levelNum)); break;
                                    case 0: TaskList0first.Add(new TaskWork(dqdm_a, dqmc_a, tname, levelNum)); break;
                                    case -1: TaskListneg1first.Add(new TaskWork(dqdm_a, dqmc_a, tname, levelNum)); break;
                                    case 3: TaskList3first.Add(new TaskWork(dqdm_a, dqmc_a, tname, levelNum)); break;
                                    // levelNums holds only 3, 2, 1, 0 and -1, so this branch is
                                    // not reached today. Adding a level would need a new case and
                                    // list here and in the three switches below.
                                    default: return false;
                                }
                             }
                        }
                        
                    }
                    else
                    {
                        //否则即按地区统计 
                        foreach (DataRow row in rows)
                        {
                            //dqdm, dqmc, xxdm
                            String dqdm = row["DQDM"].ToString();
                            String dqmc = row["DQMC"].ToString();
                            switch (levelNum)
                            {
                                case 2: TaskList2first.Add(new TaskWork(dqdm, dqmc, tname, levelNum)); break;
                                case 1: TaskList1first.Add(new TaskWork(dqdm, dqmc, tname, levelNum)); break;
                                case 0: TaskList0first.Add(new TaskWork(dqdm, dqmc, tname, levelNum)); break;
                                case -1: TaskListneg1first.Add(new TaskWork(dqdm, dqmc, tname, levelNum)); break;
                                // In region mode, level-3 rows are scheduled only when SetDQDM
                                // turned on generateLevelNum3. Otherwise they are dropped without
                                // any error.
                                case 3: if (generateLevelNum3) { TaskList3first.Add(new TaskWork(dqdm, dqmc, tname, levelNum)); } break;
                                default: return false;
                            }
                        }
                    }
                }

                //然后执行zb
                List<string> tnameen = worktablename.FindAll(itor => { return endTasks.Contains(itor, StringComparer.OrdinalIgnoreCase); });
                // End-phase tables for this level are added only after every first-phase table has
                // been scheduled for it, which keeps first-phase work ahead in each list pair.
                foreach (string tname in tnameen)
                {
                    //先调度地市级
                    if (generateLevelNum4)
                    {
                        //如果是4，则按高校来统计
                        foreach (DataRow row in rows)
                        {
                            // These are prefix checks. For example, z8_1 matches "z8" and gets no
                            // school tasks, while z11 matches neither "z10" nor "z14" and is
                            // expanded to schools.
                            if (!tname.StartsWith("z7") && !tname.StartsWith("z14") && !tname.StartsWith("z8")
                                && !tname.StartsWith("z9") && !tname.StartsWith("z10") )
                            {
                                //省级和市级的指标，只统计到每个地区，不能统计到高校。
                                DataTable XXTables = service.GetChildFatherDwdm(row["DQDM"].ToString(),XxdmsXzhz, XxlbdmsXzhz, LsgxdmsXZHZ, CxfldmsXZHZ);//根据父级获取子级  
                                DataRow[] childs = XXTables.Select();

                                String dqdm = String.Empty;
                                String dqmc = String.Empty;
                                String xxdm = String.Empty;
                                List<TaskWork> subTask = new List<TaskWork>();
                                foreach (DataRow child in childs)
                                {
                                    dqdm = child["DQDM"].ToString();
                                    dqmc = child["XXMC"].ToString();
                                    xxdm = child["XXDM"].ToString();
                                    subTask.Add(new TaskWork(dqdm, dqmc, tname, 4, xxdm));
                                }
                                TaskList4end.AddRange(subTask);
                            }
                            // Every region row gets its own task at its level, whether or not its
                            // schools were expanded above.
                            String dqdm_a = row["DQDM"].ToString();
                            String dqmc_a = row["DQMC"].ToString(); 
                            {
                                switch (levelNum)
                                {
                                    case 2: TaskList2end.Add(new TaskWork(dqdm_a, dqmc_a, tname, levelNum)); break;
                                    case 1: TaskList1end.Add(new TaskWork(dqdm_a, dqmc_a, tname, levelNum)); break;
                                    case 0: TaskList0end.Add(new TaskWork(dqdm_a, dqmc_a, tname, levelNum)); break;
                                    case -1: TaskListneg1end.Add(new TaskWork(dqdm_a, dqmc_a, tname, levelNum)); break;
                                    case 3: TaskList3end.Add(new TaskWork(dqdm_a, dqmc_a, tname, levelNum)); break;
                                    default: return false;
                                }
                            } 
                        }
                    }
                    else
                    {
                        //否则即按地区统计 
                        foreach (DataRow row in rows)
                        {
                            //dqdm, dqmc, xxdm
                            String dqdm = row["DQDM"].ToString();
                            String dqmc = row["DQMC"].ToString();
                            switch (levelNum)
                            {
                                case 2: TaskList2end.Add(new TaskWork(dqdm, dqmc, tname, levelNum)); break;
                                case 1: TaskList1end.Add(new TaskWork(dqdm, dqmc, tname, levelNum)); break;
                                case 0: TaskList0end.Add(new TaskWork(dqdm, dqmc, tname, levelNum)); break;
                                case -1: TaskListneg1end.Add(new TaskWork(dqdm, dqmc, tname, levelNum)); break;
                                // Same level-3 rule as the first phase: rows are kept only when
                                // generateLevelNum3 is set.
                                case 3: if (generateLevelNum3) { TaskList3end.Add(new TaskWork(dqdm, dqmc, tname, levelNum)); } break;
                                default: return false;
                            }
                        }
                    }
                }
            }
            // Reaching here, including after the CanGenerateData stop, counts as success.
            return true;
        }

        #region 获取所需要执行的 级别指标ORDER表

        private List<TaskWork> TaskListneg1first;
        /// <summary>
        /// Each getter returns the list instance itself, so changes a caller makes to it also show
        /// in GetTaskNumber.
        /// </summary>
        public List<TaskWork> getTaskListneg1first()
        {
            return TaskListneg1first;
        }
        private List<TaskWork> TaskListneg1end;
        public List<TaskWork> getTaskListneg1end()
        {
            return TaskListneg1end;
        }

        private List<TaskWork> TaskList0first;
        public List<TaskWork> getTaskList0first()
        {
            return TaskList0first;
        }
        private List<TaskWork> TaskList0end;
        public List<TaskWork> getTaskList0end()
        {
            return TaskList0end;
        }

        private List<TaskWork> TaskList1first;
        public List<TaskWork> getTaskList1first()
        {
            return TaskList1first;
        }
        private List<TaskWork> TaskList1end;
        public List<TaskWork> getTaskList1end()
        {
            return TaskList1end;
        }

        private List<TaskWork> TaskList2first;
        public List<TaskWork> getTaskList2first()
        {
            return TaskList2first;
        }
        private List<TaskWork> TaskList2end;
        public List<TaskWork> getTaskList2end()
        {
            return TaskList2end;
        }

        private List<TaskWork> TaskList3first;
        public List<TaskWork> getTaskList3first()
        {
            return TaskList3first;
        }
        private List<TaskWork> TaskList3end;
        public List<TaskWork> getTaskList3end()
        {
            return TaskList3end;
        }

        private List<TaskWork> TaskList4first;
        public List<TaskWork> getTaskList4first()
        {
            return TaskList4first;
        }
        private List<TaskWork> TaskList4end;
        public List<TaskWork> getTaskList4end()
        {
            return TaskList4end;
        }

        /// <summary>
        /// These are the first-phase tables. BuildWork compares against them ignoring case, and
        /// each level schedules them before any table in endTasks.
        /// </summary>
        private string[] fristTasks = new string[] { "z1", "z4a", "z4c", "z4ja", "z4jc", "z4", "z4j" };
        /// <summary>
        /// These are the end-phase tables, scheduled within each level only after every fristTasks
        /// entry.
        /// </summary>
        private string[] endTasks = new string[] { "zb1", "z2", "z3", "z3j", "z4b", "z4jb", "z4d", "z4jd", "z5", "z6", "z7", "z8_1", "z8_2", "z9", "z10","z11","z12","z13","z14","z15"};
        #endregion

        private List<String> worktablename;

        /// <summary>
        /// Adds up all twelve lists. For example, 3 regions at level 1 with tables z1 and z2 in
        /// region mode give 3 first and 3 end tasks, for a total of 6.
        /// </summary>
        public int GetTaskNumber()
        {
            int number = TaskListneg1first.Count + TaskList0first.Count + TaskList1first.Count + TaskList2first.Count + TaskList3first.Count + TaskList4first.Count +
                      TaskListneg1end.Count + TaskList0end.Count + TaskList1end.Count + TaskList2end.Count + TaskList3end.Count + TaskList4end.Count;
            return number;
        }

        /// <summary>
        /// 生成工作TaskWork工作列表
        /// </summary>
        /// <param name="taskfirst">优先输出的指标</param>
        /// <param name="tasklast">其次输出的指标</param>
        /// <param name="dqdm"></param>
        /// <param name="dqmc"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        private bool Generatework(List<TaskWork> taskfirst, List<TaskWork> tasklast, string dqdm,string dqmc, int level)
        {
            // Each name is lowercased and trimmed, then sorted into the first or last list for the
            // one region and level given. The loop stops with false at the first unknown name, and
            // tasks already added stay in the lists.
            for(int i=0;i<worktablename.Count;i++)
            {
                switch(worktablename[i].ToLower().Trim())
                {
                    case "zb1"://杂志基本信息
                    case "z2"://学校师资基本情况

                    case "z3"://专任教师教学及工作量情况
                    case "z3j":
                    case "z4b":
                    case "z4jb":
                    case "z4d":
                    case "z4jd":
                    case "z5"://重点专业教师教学及工作量情况
                    case "z6"://课程建设情况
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
                    case "z1"://组织机构表
                    case "z4a"://生均教学资源情况表
                    case "z4c":
                    case "z4ja":
                    case "z4jc":
                    case "z4":
                    case "z4j":
                        taskfirst.Add(new TaskWork(dqdm, dqmc, worktablename[i].ToLower().Trim(), level));
                        break;
                    default: return false;
                } 
            } 
            return true;
        }


         
    }
}
