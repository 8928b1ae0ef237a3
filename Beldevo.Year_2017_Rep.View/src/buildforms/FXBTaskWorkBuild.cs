/*
 * Builds queues of data-generation tasks with one TaskWork for each pair of region and work-table
 * name. A region at level -1 goes to a separate list from the other levels. Callers set the table
 * names with SetWork, and the region code with SetDQDM for BuildWork, before building, then read
 * the counts and lists. The lists only grow: nothing in this class clears them, so every build
 * call adds to earlier results.
 */
using System;
using System.Collections.Generic;

using System.Data;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Region;

namespace Beldevo.Year_2017_Rep.View.buildforms
{
    public class FXBTaskWorkBuild
    {
        /// <summary>
        /// Tasks for regions at levels 0, 1 and 2.
        /// </summary>
        private List<TaskWork> TaskList;
        /// <summary>
        /// Tasks for regions at level -1, including the national entry added by BuildWork_xzhz.
        /// </summary>
        private List<TaskWork> TaskListJYB;
        private List<string> worktablename;
        /// <summary>
        /// Starts empty, so BuildWork returns false until SetDQDM supplies a non-blank code.
        /// </summary>
        private string dqdm="";
        public FXBTaskWorkBuild()
        {
            TaskList = new List<TaskWork>();
            TaskListJYB = new List<TaskWork>();
            worktablename = new List<string>();
        }

        public void SetDQDM(string dqdmin)
        {
            dqdm = dqdmin;
        }
        /// <summary>
        /// Must run before a build, because an empty name list makes Generatework add nothing. A
        /// null argument loads the default set of 33 table names. Any given list is copied item by
        /// item, so later changes to the caller's list have no effect here.
        /// </summary>
        public void SetWork(List<string> work=null)
        {
            worktablename.Clear();
            if (work!=null)
            {
                for (int i=0;i<work.Count ;i++)
                {
                    worktablename.Add(work[i]);
                }
            }
            else
            {
                worktablename.Add("f1");
                worktablename.Add("f1x1");
                worktablename.Add("f1x2");
                worktablename.Add("f2_1");
                worktablename.Add("f2_1f");
                worktablename.Add("f2_2");
                worktablename.Add("f2_2f");
                worktablename.Add("f2_3");
                worktablename.Add("f2_3f");
                worktablename.Add("f2_4");
                worktablename.Add("f2_4f");
                worktablename.Add("f3_1");
                worktablename.Add("f3_1f");
                worktablename.Add("f3_2");
                worktablename.Add("f3_2f");
                worktablename.Add("f4");
                worktablename.Add("f4f");
                worktablename.Add("f5");
                worktablename.Add("f5f");
                worktablename.Add("f6_1");
                worktablename.Add("f6_1f");
                worktablename.Add("f6_2");
                worktablename.Add("f6_2f");
                worktablename.Add("f7");
                worktablename.Add("f7f");
                worktablename.Add("f8_1");
                worktablename.Add("f8_1f");
                worktablename.Add("f8_2");
                worktablename.Add("f8_2f");
                worktablename.Add("f9");
                worktablename.Add("f9f");
                worktablename.Add("f10");
                worktablename.Add("f10f");
            }
        }
        public bool BuildWork(string GLlevel)
        {
            // Null, empty and whitespace-only codes are all rejected before any data access.
            if (dqdm==null||dqdm==string.Empty||dqdm.Trim().Length==0)
            {
                return false;
            }

            IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
            if (dalRegion == null)
            {
                return false;
            }

            //获取所有的地区
            dalRegion.GetLevelNum(dqdm, false);
            DataTable dt = dalRegion.GetChildFatherDqdmAndLevel(dqdm,false);
            // Rows are handled in table order. Tasks already queued stay queued if a later row
            // stops the loop or causes an early return.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                //检查是否终止
                if (DataBuild.CanGenerateData == false)
                    break;

                //---------1、首先按县\地市\省地区批量生成数据
                string tempdqdm = dt.Rows[i]["dqdm"].ToString();
                string templevel = dt.Rows[i]["levelNum"].ToString();
                switch (templevel)
                {
                    case "1":
                    case "2":
                    case "0":
                        // Levels are compared as integers, and int.Parse throws if GLlevel is not
                        // numeric. Example: with GLlevel "1", rows at levels 0 and 1 are queued,
                        // while a level 2 row is queued only if it is the seven-zeros row.
                        if (int.Parse(templevel) <= int.Parse(GLlevel))
                        {
                            Generatework(TaskList, dt.Rows[i]["DQDM"].ToString(), dt.Rows[i]["DQMC"].ToString(), templevel);
                        }
                        // The row whose code is the input code plus seven zeros is always built,
                        // even above the management level. When that row also passes the level
                        // test, its tasks are queued only once.
                        else if (tempdqdm == dqdm + "0000000")
                        {
                            Generatework(TaskList, dt.Rows[i]["DQDM"].ToString(), dt.Rows[i]["DQMC"].ToString(), templevel);
                        }
                        break;
                    case "-1":
                        // Level -1 always passes when GLlevel is zero or higher, and its tasks go
                        // into the separate list.
                        if (int.Parse(templevel) <= int.Parse(GLlevel))
                        {
                            Generatework(TaskListJYB, dt.Rows[i]["DQDM"].ToString(), dt.Rows[i]["DQMC"].ToString(), templevel);
                        }
                        break;
                    case "3":
                        //区直属高校不生成
                        continue;
                    default:
                        // An unknown level string ends the whole build with false, but rows
                        // handled before it have already added their tasks.
                        return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 县级也生成非教育部属院校数据
        /// </summary>
        /// <param name="GLlevel">行政区划管理级次</param>
        /// <returns>结果</returns>
        public bool BuildWork_xzhz(List<string> dqdmList, string GLlevel)
        {
            // Uses the given list of codes and ignores the code set through SetDQDM, because the
            // local dqdm hides that field.
            if (dqdmList == null || dqdmList.Count == 0)
            {
                return false;
            }

            IDALRegion dalRegion = DALResolver.Instance.Resolve<IDALRegion>();
            if (dalRegion == null)
            {
                return false;
            }

            for (int d = 0; d < dqdmList.Count; d++)
            {
                string dqdm = dqdmList[d];
                //获取所有的地区
                dalRegion.GetLevelNum(dqdm, false);
                DataTable dt = dalRegion.GetChildFatherDqdmAndLevel(dqdm, false);
                // Uses the same level rules as BuildWork, without the seven-zeros exception and
                // without the stop-generation check.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    //---------1、首先按县\地市\省批量生成数据
                    string templevel = dt.Rows[i]["levelNum"].ToString();
                    switch (templevel)
                    {
                        case "3":
                            continue;
                        case "1"://省
                        case "2"://市
                        case "0"://县
                            if (int.Parse(templevel) <= int.Parse(GLlevel))
                            {
                                Generatework(TaskList, dt.Rows[i]["DQDM"].ToString(), dt.Rows[i]["DQMC"].ToString(), templevel);
                            }
                            break;
                        case "-1"://00级别统一为 -1
                            if (int.Parse(templevel) <= int.Parse(GLlevel))
                            {
                                Generatework(TaskListJYB, dt.Rows[i]["DQDM"].ToString(), dt.Rows[i]["DQMC"].ToString(), templevel);
                            }
                            break;
                        default:
                            return false;
                    }
                    
                }
            }

            // Added after all listed regions and regardless of GLlevel. It is skipped only when an
            // unknown level returns early. With the default 33 table names, this alone adds 33
            // tasks to the separate list.
            Generatework(TaskListJYB, "00", "全国", "-1");
            
            return true;
        }       
        

        /// <summary>
        /// Appends one task for each table name, in SetWork order, all with the same region and
        /// with its level parsed to an int. The return value is always true.
        /// </summary>
        private bool Generatework(List<TaskWork> task,string dqdm,string dqmc,string level)
        {
            for (int i = 0; i < worktablename.Count; i++)
            {
               task.Add(new TaskWork(dqdm, dqmc, worktablename[i], int.Parse(level), null));
            }
            return true;
        }

        public int  GetTaskNumber()
        {
            // Example: two regions queued in the first list and one in the second, with 33 table
            // names, gives 66 + 33 = 99.
            int i=TaskList.Count + TaskListJYB.Count;
            
            return i;
        }

        public List<TaskWork> GetTaskListNotJYB()
        {
            // Returns the builder's own list rather than a copy, so changes by the caller show up
            // in later counts.
            return TaskList;
        }
        public List<TaskWork> GetTaskListJYB()
        {
            return TaskListJYB;
        }

    }
}
