/*
 * Runs the queued TaskWorkList on ThreadCount thread-pool workers and blocks until they finish.
 * Each worker takes one connection from ConnectionManager, then keeps removing the front task
 * under a lock and passing it to workstart. A worker stops when the list is empty,
 * DataBuild.CanGenerateData turns false or workstart fails. It then signals its own
 * AutoResetEvent, chosen by the index it was queued with, and WaitForWorkers waits for those
 * signals.
 */
using System;
using System.Threading;
using System.Windows;
using System.Data.SqlClient;
using System.Windows.Controls;
using Beldevo.DataTransService;
using Beldevo.DataAccess;
using Beldevo.Configuration;
using Beldevo.Model;

namespace Beldevo.Module2015.buildforms
{
    public class ZBWorkManage : WorkManage
    {
        public ZBWorkManage()
            : base()
        {
        }

        public override bool dowork()
        {
            try
            {
                if (TaskWorkList == null || TaskWorkList.Count == 0)
                {
                    return true;
                }

                if (CompletionEvents == null)
                {
                    // The events are built once from the current ThreadCount and reused on later
                    // calls, so every queued index must stay below that array's length.
                    CompletionEvents = new AutoResetEvent[ThreadCount];

                    for (int i = 0; i < ThreadCount; i++)
                    {
                        AutoResetEvent ev = new AutoResetEvent(false);
                        CompletionEvents[i] = ev;
                    }
                }
                int k;
                for (k = 0; k < ThreadCount; k++)
                {
                    if (!DataBuild.CanGenerateData)
                    {
                        // Returning here skips WaitForWorkers, so workers already queued keep
                        // running after dowork returns false.
                        return false;
                    }
                    ThreadPool.QueueUserWorkItem(new WaitCallback(working), k);
                }
                WaitForWorkers();
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }
        protected override void working(object state)
        {
            int index = Convert.ToInt32(state);
            TaskWork taskWork;
            using (ConnectionBase dst = Beldevo.DataAccess.ConnectionManager.Instance.Pop())
            {
                do
                {
                    taskWork = null;
                    // Checking and removing inside the lock keeps two workers from taking the same
                    // task.
                    lock (TaskWorkList)
                    {
                        if (!DataBuild.CanGenerateData)
                        {
                            break;
                        }
                        if (TaskWorkList.Count == 0)
                        {
                            break;
                        }
                        taskWork = TaskWorkList[0];
                        TaskWorkList.RemoveAt(0);
                    }
                    if (!workstart(taskWork.DQDM, taskWork.DQMC, taskWork.DBName, taskWork.LevelNum,dst))
                    {
                        break;
                    }
                } while (true);
            }

            // The signal comes after the using block, so the connection is already disposed when
            // the waiter wakes.
            CompletionEvents[index].Set();


        }
    }
}
