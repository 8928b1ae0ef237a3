/*
 * Runs a list of TaskWork items on a pool of worker threads. Callers register the two work
 * delegates and load the list with SetTaskWorkList. A derived dowork then runs working on
 * ThreadCount threads, each taking a pooled connection and pulling items until the list empties,
 * generation is stopped, or an item fails. Each worker then sets its event, and wait blocks until
 * all ThreadCount events are set. cancle empties the list so workers stop after their current
 * item.
 */
using Beldevo.Year_2017_Rep.DataAccess;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading;
using WindowsInfo = IxvoLia.Common.WindowsInfo;

namespace Beldevo.Year_2017_Rep.View.buildforms
{
    public class WorkManage
    {
        protected List<TaskWork> TaskWorkList;
        protected int ThreadCount;
        /// <summary>
        /// Holds one event per worker index. wait reads ThreadCount of them, so the array must be
        /// filled before wait runs.
        /// </summary>
        protected AutoResetEvent[] evs;

        /// <summary>
        /// Used for items without a DWDM; a false result stops the worker that called it.
        /// </summary>
        protected Func<string, string, string, int, ConnectionBase, bool> workstart;//地区代码，地区名称，库名，层级
        /// <summary>
        /// Used for items with a DWDM; a false result stops the worker that called it.
        /// </summary>
        protected Func<string, string, string, int, ConnectionBase, string, bool> workzbstart;//地区代码，地区名称，库名，层级

        public WorkManage()
        {
            // Multithreading stays on unless the setting is exactly "false". A missing or
            // unparsable rate falls back to 3.
            bool CanMultiThread = true;
            int cpuThreadRate = 3;
            if (ConfigurationManager.AppSettings.AllKeys.Contains("FormCenerateMultiThread"))
            {
                if (ConfigurationManager.AppSettings["FormCenerateMultiThread"] == "false")
                    CanMultiThread = false;
            }
            if (ConfigurationManager.AppSettings.AllKeys.Contains("CPUCoreThreadRate"))
            {
                if (!int.TryParse(ConfigurationManager.AppSettings["CPUCoreThreadRate"], out cpuThreadRate))
                    cpuThreadRate = 3;
            }
            if (CanMultiThread)
            {
                try
                {
                    // For example, 4 cores at rate 3 give 12 threads, while 1 core gives max(6, 3)
                    // = 6. If reading the core count throws, 6 is used.
                    ThreadCount = Math.Max(6, WindowsInfo.CPUCoreCount * cpuThreadRate);
                }
                catch (System.Exception)
                {
                    ThreadCount = 6;
                }
            }
            else
                ThreadCount = 1;
        }

        public void cancle()
        {
            List<TaskWork> list = TaskWorkList;
            if (list == null)
                return;

            // This locks the same list the workers lock, so clearing cannot interleave with an
            // item being taken.
            lock (list)
            {
                list.Clear();
            }
        }

        /// <summary>
        /// 设置工作方法
        /// </summary>
        /// <param name="start"></param>
        public void SetWorkstart(Func<string, string, string, int, ConnectionBase, bool> start)
        {
            workstart = start;
        }

        public void SetXuexiaoWorkstart(Func<string, string, string, int, ConnectionBase, string, bool> start)
        {
            workzbstart = start;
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
                // A list that still holds items is not replaced, so a new batch is refused while
                // work is pending.
                if (TaskWorkList.Count > 0)
                    return false;

                TaskWorkList.Clear();
                TaskWorkList = null;

                TaskWorkList = new List<TaskWork>(work);
            }

            return true;
        }

        /// <summary>
        /// 执行
        /// </summary>
        /// <returns></returns>
        public virtual bool dowork()
        {
            return true;
        }

        protected virtual void working(object state)
        {
            int index = Convert.ToInt32(state);

            using (ConnectionBase conn = ConnectionManager.Instance.Pop())
            {
                TaskWork model;
                bool reslut;
                bool resultInXueXiao;
                do
                {
                    model = null;
                    // Items are taken from the front, so work starts in list order across all
                    // workers.
                    lock (TaskWorkList)
                    {
                        if (TaskWorkList.Count == 0)
                            break;

                        if (!DataBuild.CanGenerateData)
                            break;

                        model = TaskWorkList[0];
                        TaskWorkList.RemoveAt(0);
                    }
                    reslut = false;
                    resultInXueXiao = false;
                    if (String.IsNullOrEmpty(model.DWDM))
                    {
                        reslut = workstart(model.DQDM, model.DQMC, model.DBName, model.LevelNum, conn);
                    }
                    else
                        resultInXueXiao = workzbstart(model.DQDM, model.DQMC, model.DBName, model.LevelNum, conn, model.DWDM);

                    // A false result from either delegate ends this worker's loop. Other workers
                    // carry on with the remaining items.
                    if (String.IsNullOrEmpty(model.DWDM) && !reslut)
                        break;

                } while (String.IsNullOrEmpty(model.DWDM) || resultInXueXiao);
            }

            // The event is set after the connection is disposed, whether the worker emptied the
            // list or stopped early.
            evs[index].Set();
        }

        protected void wait()
        {
            for (int i = 0; i < ThreadCount; i++)
            {
                evs[i].WaitOne();
            }
        }
    }
}
