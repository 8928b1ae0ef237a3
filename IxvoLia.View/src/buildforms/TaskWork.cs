/*
 * Queues area-level generation jobs and runs them on worker threads that share one task list.
 * TaskWork carries an area code, area name, database name, level number and an optional unit code.
 * WorkManage takes the thread count from application settings, a copy of the job list, and two
 * callbacks: one for jobs without a unit code and one for jobs with it. Each working thread takes
 * jobs from the front of the list under a lock until the list is empty, generation is turned off,
 * or a callback returns false, and then it signals its own event slot. wait blocks until every
 * slot has been signalled, and cancle empties the list so that workers stop after the job they are
 * running.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Threading;

using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.DataTransService;
using IxvoLia.Common;


namespace IxvoLia.View.buildforms
{
    /// <summary>
    /// 生成任务数据类
    /// </summary>
    public class TaskWork
    {
        public string DQDM;
        public string DQMC;
        public string DBName;
        public int LevelNum;
        public string DWDM;

        /// <summary>
        /// dwdm defaults to null; in working, a null or empty value sends the job to workstart, and
        /// any other value sends it to workzbstart.
        /// </summary>
        public TaskWork(string dqdm,string dqmc,string dbname,int levelnum,string dwdm = null)
        {
            this.DQDM = dqdm;
            this.DQMC = dqmc;
            this.DBName = dbname;
            this.LevelNum = levelnum;
            this.DWDM = dwdm;
        }
    }

    /// <summary>
    /// 多线程任务管理
    /// </summary>
    public class WorkManage
    {
        /// <summary>
        /// 任务队列
        /// </summary>
        protected List<TaskWork> TaskWorkList;
        /// <summary>
        /// 工作启动线程数目
        /// </summary>
        protected int ThreadCount;
        /// <summary>
        /// 工作启动线程状态
        /// </summary>
        protected AutoResetEvent[] WorkDoneEvents;
        /// <summary>
        /// 省级市级工作启动方法
        /// </summary>
        protected Func<string, string, string, int, ConnectionBase, bool> workstart;
        /// <summary>
        /// 县级学校级工作启动方法
        /// </summary>
        protected Func<string, string, string, int, ConnectionBase, string, bool> workzbstart;

        /// <summary>
        /// 多线程任务管理构造函数
        /// </summary>
        public WorkManage()
        {
            // Defaults are multithreading on and three threads per CPU core, unless the settings
            // override them.
            bool multiThread = true;
            int CPUCoreThreadRate = 3;
            // 存在关闭多线程配置
            if (System.Configuration.ConfigurationManager.AppSettings.AllKeys.Contains("FormCenerateMultiThread"))
            {
                // Only the exact lowercase string "false" turns multithreading off; "False" or any
                // other value leaves it on.
                if (System.Configuration.ConfigurationManager.AppSettings["FormCenerateMultiThread"] == "false")
                {
                    multiThread = false;
                }
            }
            // 存在配置表中配置的比率则使用配置表中配置的比率
            if (System.Configuration.ConfigurationManager.AppSettings.AllKeys.Contains("CPUCoreThreadRate"))
            {
                // TryParse sets the out value to 0 when it fails, so the default has to be
                // restored. A parsed value of zero or less is kept, and the Math.Max below then
                // gives 6 threads.
                if (!int.TryParse(System.Configuration.ConfigurationManager.AppSettings["CPUCoreThreadRate"], out CPUCoreThreadRate))
                {
                    CPUCoreThreadRate = 3;
                }
            }
            // 判断是否开启多线程
            if (multiThread)
            {
                // Example: 4 cores at rate 3 gives 12 threads, while 1 core gives 3, which is
                // raised to 6. If reading the core count throws, 6 is used.
                try
                {
                    // 线程数目为CPU核心数乘以比率，最少为6
                    ThreadCount = Math.Max(6, WindowsInfo.CPUCoreCount * CPUCoreThreadRate);
                }
                catch (Exception)
                {
                    // 有错误的时候为6
                    ThreadCount = 6;
                }
            }
            else
            {
                // 未开启多线程
                ThreadCount = 1;
            }
        }

        /// <summary>
        /// 取消生成任务
        /// </summary>
        public void cancle()
        {
            // The reference is read once, so the lock and the Clear act on the same list even if
            // SetTaskWorkList swaps it at the same moment. Workers then see a count of 0 and leave
            // after their current job.
            List<TaskWork> list = this.TaskWorkList;
            if (list == null)
            {
                return;
            }
            lock (list)
            {
                list.Clear();
            }
        }

        /// <summary>
        /// 设置工作启动方法
        /// </summary>
        /// <param name="start">工作启动方法</param>
        public void SetWorkstart(Func<string,string,string,int,ConnectionBase,bool> start)
        {
            this.workstart = start;
        }

        /// <summary>
        /// 设置学校工作启动方法
        /// </summary>
        /// <param name="start">学校工作启动方法</param>
        public void SetXuexiaoWorkstart(Func<string, string, string, int, ConnectionBase, string,bool> start)
        {
            this.workzbstart = start;
        }

        /// <summary>
        /// 设置任务队列
        /// </summary>
        /// <param name="work">任务队列</param>
        public bool SetTaskWorkList(List<TaskWork> work)
        {
            // A null or empty list is refused, so workers are never started with nothing to do.
            if (work == null || work.Count == 0)
            {
                return false;
            }

            if (TaskWorkList == null)
            {
                // The list is copied, so workers removing jobs never change the caller's list.
                TaskWorkList = new List<TaskWork>(work);
            }
            else
            {
                // A non-empty list means workers are still draining it, so new work is refused
                // rather than merged in.
                if (TaskWorkList.Count > 0)// 任务大于0，表示任务进行中
                {
                    return false;
                }
                else
                {
                    // 设置成新的任务数量
                    TaskWorkList.Clear();
                    TaskWorkList = null;
                    TaskWorkList = new List<TaskWork>(work);
                }
            }

            return true;
        }

        /// <summary>
        /// 执行工作流
        /// </summary>
        public virtual bool dowork()
        {
            return true;
        }

        /// <summary>
        /// 线程工作启动器
        /// </summary>
        /// <param name="state">相应的线程启动状态</param>
        protected virtual void working(Object state)
        {
            // state is the index of this worker's slot in WorkDoneEvents, from 0 to ThreadCount -
            // 1.
            int wcststate = Convert.ToInt32(state);
            // One pooled connection serves all of this worker's jobs and is disposed when the loop
            // ends.
            using (ConnectionBase con = ConnectionManager.Instance.Pop())
            {
                while (true)
                {
                    TaskWork task = null;
                    // The lock makes the check and the removal one step, so two workers never take
                    // the same job.
                    lock (TaskWorkList)
                    {
                        if (TaskWorkList.Count == 0)
                        {
                            break;
                        }

                        // 不可以产生填报数据时退出
                        if (DataBuild.CanGenerateData == false)
                        {
                            break;
                        }

                        #region 获取需要完成的工作数据
                        // Jobs are taken from the front, so they start in list order.
                        task = TaskWorkList[0];

                        TaskWorkList.RemoveAt(0);
                        #endregion
                    }
                    // 是否正常执行完方法调用
                    bool done = false;
                    // 学校级任务是否正常执行完
                    bool done2 = false;
                    #region 处理数据，生成电子表格
                    // The presence of a unit code decides which callback and which argument list
                    // are used.
                    if (string.IsNullOrEmpty(task.DWDM))
                    {
                        done = workstart(task.DQDM,task.DQMC,task.DBName,task.LevelNum,con);
                    }
                    else
                    {
                        done2 = workzbstart(task.DQDM,task.DQMC,task.DBName,task.LevelNum,con,task.DWDM);
                    }
                    #endregion

                    // 非学校版异常退出
                    if (string.IsNullOrEmpty(task.DWDM) && done == false)
                    {
                        // A false result ends only this worker. The other workers keep taking the
                        // remaining jobs, and this worker's event is still set after the loop.
                        break;
                    }
                    if (!string.IsNullOrEmpty(task.DWDM) && done2 == false)
                    {
                        break;
                    }
                }
            }
            (WorkDoneEvents[wcststate]).Set();
        }

        /// <summary>
        /// 工作等待方法
        /// </summary>
        protected void wait()
        {
            // Each event is waited on in turn. Since AutoResetEvent resets when a wait succeeds,
            // every signal is used up.
            for (int i = 0; i < ThreadCount; i++)
            {
                (WorkDoneEvents[i]).WaitOne();
            }
        }
    }
}
