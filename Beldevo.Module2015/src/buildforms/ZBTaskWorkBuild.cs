/*
 * Builds a list of generation tasks for a root region and the regions below it. Call SetDQDM and
 * SetWork first: they give the root region code, whether level-3 regions are included, and which
 * tables to produce. BuildWork reads the child regions with their levels. For each region it adds
 * one TaskWork per table to that level's "first" list (z1 and z4 family tables) or "end" list (all
 * others). Callers read the ten lists through the getters, and nothing in this class clears them,
 * so a second BuildWork call adds to the first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Beldevo.DataAccess;
using Beldevo.Formula;
using System.Management;
using System.Data.SqlClient;
using Beldevo.DataAccess.Region;

namespace Beldevo.Module2015.buildforms
{
    public class ZBTaskWorkBuild
    {
        private string dqdm = string.Empty;
        /// <summary>
        /// Ten lists, a first/end pair for each level from -1 to 3. Each pair is filled only from
        /// region rows of that level.
        /// </summary>
        private List<TaskWork> TaskListneg1first;
        private List<TaskWork> TaskList0first;
        private List<TaskWork> TaskList1first;
        private List<TaskWork> TaskList2first;
        private List<TaskWork> TaskList3first;
        private List<TaskWork> TaskListneg1end;
        private List<TaskWork> TaskList0end;
        private List<TaskWork> TaskList1end;
        private List<TaskWork> TaskList2end;
        private List<TaskWork> TaskList3end;
        private bool generateLevelNum3;


        /// <summary>
        /// Table names to produce, in the order they become tasks. Replaced by each SetWork call.
        /// </summary>
        private List<string> worktablename;

        public ZBTaskWorkBuild()
        {
            TaskListneg1first = new List<TaskWork>();
            TaskList0first = new List<TaskWork>();
            TaskList1first = new List<TaskWork>();
            TaskList2first = new List<TaskWork>();
            TaskList3first = new List<TaskWork>();
            TaskListneg1end = new List<TaskWork>();
            TaskList0end = new List<TaskWork>();
            TaskList1end = new List<TaskWork>();
            TaskList2end = new List<TaskWork>();
            TaskList3end = new List<TaskWork>();
            worktablename = new List<string>();
        }
        public void SetDQDM(string dqdm, bool generateLevelNum3)
        {
            this.dqdm = dqdm;
            this.generateLevelNum3 = generateLevelNum3;
        }
        /// <summary>
        /// Replaces the table set. Null selects the default of twenty-five tables; otherwise the
        /// given names are copied in order.
        /// </summary>
        public void SetWork(List<string> work = null)
        {
            worktablename.Clear();
            if (work != null)
            {


                for (int i = 0; i < work.Count; i++)
                {
                    worktablename.Add(work[i]);
                }
                // z10 and z8_2 bring in z1, which is appended at the end. The match is
                // case-sensitive, so "Z10" does not trigger it, although Generatework later
                // accepts it.
                if ((worktablename.Contains("z10") || worktablename.Contains("z8_2")) && (!worktablename.Contains("z1")))
                {
                    worktablename.Add("z1");
                }
            }
            else
            {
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
        }
        /// <summary>
        /// Returns false for an empty or blank region code, when no region data access is resolved,
        /// or on an unknown level. Otherwise it returns true, even when the stop flag ends the loop
        /// early.
        /// </summary>
        public bool BuildWork()
        {
            if ((this.dqdm == null) || (this.dqdm == String.Empty) || (this.dqdm.Trim().Length == 0))
            {
                return false;
            }

            IDALRegion dalRegion = Beldevo.DataAccess.DALResolver.Instance.Resolve<IDALRegion>();
            if (dalRegion == null)
            {
                return false;
            }

            DataTable dt = dalRegion.GetChildFatherDqdmAndLevel(this.dqdm, false);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // The stop flag is checked once per region. Tasks added before the stop stay in
                // the lists.
                if (DataBuild.CanGenerateData == false)
                {

                    break;
                }

                // The level is compared as text, so a value such as "02" falls to the default
                // branch.
                switch (dt.Rows[i]["levelNum"].ToString())
                {
                    case "2":
                        Generatework(TaskList2first, TaskList2end, dt.Rows[i]["DQDM"].ToString(), dt.Rows[i]["DQMC"].ToString(), 2);
                        break;

                    case "1":
                        Generatework(TaskList1first, TaskList1end, dt.Rows[i]["DQDM"].ToString(), dt.Rows[i]["DQMC"].ToString(), 1);
                        break;
                    case "0":
                        Generatework(TaskList0first, TaskList0end, dt.Rows[i]["DQDM"].ToString(), dt.Rows[i]["DQMC"].ToString(), 0);
                        break;
                    case "-1":
                        Generatework(TaskListneg1first, TaskListneg1end, dt.Rows[i]["DQDM"].ToString(), dt.Rows[i]["DQMC"].ToString(), -1);
                        break;
                    case "3":
                        // With level 3 disabled, level-3 rows add no tasks and the loop goes on.
                        if (!generateLevelNum3)
                            break;
                        Generatework(TaskList3first, TaskList3end, dt.Rows[i]["DQDM"].ToString(), dt.Rows[i]["DQMC"].ToString(), 3);
                        break;
                    // Any other level ends the build with false. Tasks from earlier rows remain in
                    // the lists.
                    default:
                        return false;
                }
            }
            return true;
        }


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

        /// <summary>
        /// Sum of all ten lists, first and end, over every level.
        /// </summary>
        public int GetTaskNumber()
        {
            int num = TaskListneg1first.Count + TaskList0first.Count + TaskList1first.Count + TaskList2first.Count + TaskList3first.Count + TaskListneg1end.Count + TaskList0end.Count + TaskList1end.Count + TaskList2end.Count + TaskList3end.Count;

            return num;
        }

        /// <summary>
        /// Adds one task per table in worktablename order and stores the name lowercased. At the
        /// first unknown name it returns false and keeps the tasks already added. Example: for
        /// ["z1","z2","zx","z3"], z1 goes to taskfirst, z2 to tasklast, and then it stops.
        /// </summary>
        private bool Generatework(List<TaskWork> taskfirst, List<TaskWork> tasklast, string dqdm, string dqmc, int level)
        {

            for (int i = 0; i < worktablename.Count(); i++)
            {
                switch (worktablename[i].ToLower())
                {
                    case "zb1":
                    case "z2":
                    case "z3":
                    case "z3j":
                    case "z4b":
                    case "z4jb":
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
                        tasklast.Add(new TaskWork(dqdm, dqmc, worktablename[i].ToLower(), level));
                        break;
                    // These tables go into the "first" list of the level; every other known table
                    // goes into the "end" list.
                    case "z1":
                    case "z4a":
                    case "z4c":
                    case "z4ja":
                    case "z4jc":
                    case "z4":
                    case "z4j":
                        taskfirst.Add(new TaskWork(dqdm, dqmc, worktablename[i].ToLower(), level));
                        break;
                    default:
                        return false;
                }
            }

            return true;
        }
    }
}
