/*
 * Runs a shared task list on a group of worker threads. Each worker takes tasks one at a time from
 * the front of the list under a lock and passes them to the delegate set by SetWorkstart. The
 * constructor sizes the group from configuration and the processor core count. SetTaskWorkList
 * loads a batch, a subclass's dowork queues working once per thread, and WaitForWorkers blocks on
 * one completion event per worker. cancle empties the list, so workers stop once their current
 * task ends.
 */
using Beldevo.DataAccess;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Management;
using System.Threading;

namespace Beldevo.Module2015.buildforms
{
    /// <summary>
    /// 多线程管理
    /// </summary>
    public class WorkManage
    {
        protected List<TaskWork> TaskWorkList;//任务列表
        protected int ThreadCount;//线程数
        protected AutoResetEvent[] CompletionEvents;//事件数组
        /// <summary>
        /// Called by each worker with the four values of a task and that worker's own connection. A
        /// false return makes the worker stop taking tasks.
        /// </summary>
        protected Func<string, string, string, int, ConnectionBase, bool> workstart;//执行的工作

        public WorkManage()
            : base()
        {
            #region 不允许多线程处理时，设置线程数为1
            bool canMutiThread = true;
            if (ConfigurationManager.AppSettings.AllKeys.Contains("FormCenerateMultiThread"))
            {
                // Only the exact string "false" turns multi-threading off; any other value, or a
                // missing key, leaves it on.
                if (ConfigurationManager.AppSettings["FormCenerateMultiThread"] == "false")//不允许多线程处理
                {
                    canMutiThread = false;
                }
            }
            #endregion

            if (canMutiThread == true)
            {
                try
                {
                    ManagementObjectSearcher mos = new ManagementObjectSearcher("select * from Win32_Processor");
                    int proCount = 0;
                    foreach (ManagementObject mo in mos.Get())
                    {
                        object core = mo["NumberOfCores"];
                        if (core == null)
                            break;
                        int temcc = 0;
                        int.TryParse(core.ToString(), out temcc);
                        proCount += temcc;
                    }
                    // The count is at least eight, otherwise three per core. 4 cores give 12, and
                    // 2 cores give 8 because 6 is below the floor. A first processor that reports
                    // no core count leaves 0 and also gives 8.
                    proCount = Math.Max(8, proCount * 3);
                    ThreadCount = proCount;
                }
                catch (Exception)
                {
                    // When the WMI query fails, a fixed four threads are used.
                    ThreadCount = 4;
                }
            }
            else
            {
                ThreadCount = 1;
            }
        }

        public void cancle()
        {
            if (TaskWorkList == null)
                return;
            // Uses the same lock as working, so no worker removes a task while the list is being
            // cleared.
            lock (TaskWorkList)
            {
                if (TaskWorkList != null)
                {
                    TaskWorkList.Clear();
                }

            }
        }


        /// <summary>
        /// 设置线程执行的任务
        /// </summary>
        /// <returns></returns>
        public void SetWorkstart(Func<string, string, string, int, ConnectionBase, bool> start)
        {
            workstart = start;
        }

        public bool SetTaskWorkList(List<TaskWork> work)
        {
            if (work == null || work.Count == 0)
                return false;

            if (TaskWorkList == null)
            {
                TaskWorkList = new List<TaskWork>(work);
            }
            else
            {
                // A new batch is refused while tasks from the previous batch remain, and BuildData
                // then skips that batch.
                if (TaskWorkList.Count > 0)
                    return false;
                TaskWorkList.Clear();
                TaskWorkList = null;
                // Copies the caller's list, so cancle and the workers' removals leave the caller's
                // list unchanged.
                TaskWorkList = new List<TaskWork>(work);
            }
            return true;
        }
       

        /// <summary>
        /// 线程执行操作
        /// </summary>
        /// <returns>执行是否成功</returns>
        public virtual bool dowork()
        {
            return true;
        }


        protected virtual void working(object state)
        {
            int id = Convert.ToInt32(state);
            // Each worker takes one pooled connection, holds it for all of its tasks and disposes
            // it when its loop ends.
            using (var conn = ConnectionManager.Instance.Pop())
            {
                while (true)
                {
                    TaskWork workTask;
                    //线程锁
                    lock (TaskWorkList)
                    {
                        // Tasks are taken from the head, so they start in list order across all
                        // workers. The loop ends on an empty list or once generation has been
                        // stopped.
                        if (TaskWorkList.Count == 0)
                            break;
                        if (!DataBuild.CanGenerateData)
                            break;
                        workTask = TaskWorkList[0];
                        TaskWorkList.RemoveAt(0);
                    }

                    //执行工作
                    if (!workstart(workTask.DQDM, workTask.DQMC, workTask.DBName, workTask.LevelNum, conn))
                    {
                        // A failed task ends only this worker; the other workers keep draining the
                        // list.
                        break;
                    }
                }
            }

            //修改事件状态
            CompletionEvents[id].Set();
        }

        /// <summary>
        /// 等待
        /// </summary>
        protected void WaitForWorkers()
        {
            for (int i = 0; i < ThreadCount; i++)
            {
                // The events are waited on in index order, but the call returns only after every
                // one of them has been set.
                CompletionEvents[i].WaitOne();
            }
        }
    }
}
