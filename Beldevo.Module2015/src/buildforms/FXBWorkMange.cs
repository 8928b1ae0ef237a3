/*
 * Runs the loaded task list on ThreadCount thread-pool workers that all execute WorkManage's
 * working loop, then blocks until each worker has signalled its own completion event.
 */
using System;
using System.Threading;

namespace Beldevo.Module2015.buildforms
{
    /// <summary>
    /// 多线程系统管理类
    /// </summary>
    public class FXBWorkMange:WorkManage
    {
        public FXBWorkMange():base()
        {
        }
        /// <summary>
        /// 线程执行操作
        /// </summary>
        /// <returns>执行是否成功</returns>
        public override bool dowork()
        {
            try
            {
                // When no tasks are set, no workers start.
                if (TaskWorkList == null || TaskWorkList.Count == 0)
                    return false;

                //事件初始化
                if (CompletionEvents == null || Array.IndexOf(CompletionEvents, null) >= 0)
                {
                    // Events are created once complete and reused across every later call, since each
                    // AutoResetEvent resets itself when WaitForWorkers consumes its signal.
                    CompletionEvents = new AutoResetEvent[ThreadCount];

                    for (int i = 0; i < ThreadCount; i++)
                    {
                        if (!DataBuild.CanGenerateData)
                            break;
                        AutoResetEvent ev = new AutoResetEvent(false);
                        CompletionEvents[i] = ev;
                    }
                }

                for (int i = 0; i < ThreadCount; i++)
                {
                    if (!DataBuild.CanGenerateData)
                        break;
                    // The loop index becomes the worker's id, and working uses that id to choose
                    // the event it sets. With ThreadCount 12, ids 0 to 11 map to
                    // CompletionEvents[0] to CompletionEvents[11].
                    ThreadPool.QueueUserWorkItem(new WaitCallback(working), i);
                }

                // Blocks the calling thread until all ThreadCount events have been set.
                WaitForWorkers();

                return true;
            }
            catch (Exception)
            {
                // Exceptions from queuing or waiting are reported as false instead of being
                // thrown.
                return false;
            }
        }
    }
}
