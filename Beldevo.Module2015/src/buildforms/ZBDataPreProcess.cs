/*
 * Runs a set of named generation jobs for one region in parallel on the thread pool. DataProcess
 * turns a list of table names into a duplicate-free queue of job names; with no list it uses a
 * fixed default of nineteen tables. GetDJB then queues ThreadCount workers. Each worker takes
 * names from the shared queue under a lock and passes them, with the instance's filter properties,
 * to JTableDJProcess.GetJTableDJData. The calling thread blocks until every worker has set its
 * AutoResetEvent, and exceptions clear JBDone, which DataProcess returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Beldevo.DataAccess;
using Beldevo.Formula;
using System.Threading;
using System.Management;
using System.Configuration;

namespace Beldevo.Module2015.buildforms
{
    public class ZBDataPreProcess
    {
        private string DQDM =string.Empty;
        /// <summary>
        /// Overall success flag. DataProcess resets it to true, and it is set to false from worker
        /// threads when any job or the thread setup throws.
        /// </summary>
        private bool JBDone = true;
        /// <summary>
        /// One event per worker, indexed by the worker number passed as the thread-pool state;
        /// recreated on each GetDJB call.
        /// </summary>
        private AutoResetEvent[] evs;
        /// <summary>
        /// Fixed by the constructor; it gives both the number of queued workers and the length of
        /// evs.
        /// </summary>
        private int ThreadCount;
        private List<string> ZBTableNameList;
        /// <summary>
        /// The work queue of job names, rebuilt on each DataProcess call. Workers and Cancel lock
        /// on this list object before reading or changing it.
        /// </summary>
        private List<string> JBDJNameList;
        /// <summary>
        /// Passed unchanged as the first argument of every GetJTableDJData call.
        /// </summary>
        private bool _GenerateLevelNum3 = true;
        public bool GenerateLevelNum3
        {
            get { return _GenerateLevelNum3; }
            set { _GenerateLevelNum3 = value; }
        }
        /// <summary>
        /// The six string properties and three lists are passed unchanged to every job, so set them
        /// before calling DataProcess.
        /// </summary>
        public string XZQH { get { return _xzqh; } set { _xzqh = value; } }
        public string JJSX { get { return _jjsx; } set { _jjsx = value; } }
        public string LPTK { get { return _lptk; } set { _lptk = value; } }
        public string SXMZ { get { return _sxmz; } set { _sxmz = value; } }
        public string GMLQ { get { return _gmlq; } set { _gmlq = value; } }
        public string BJSX { get { return _bjsx; } set { _bjsx = value; } }

        public List<string> LsgxdmsXZHZ { get { return _lsgxdmListXzhz; } set { _lsgxdmListXzhz = value; } }
        public List<string> XxlbdmsXzhz { get { return _xxlbdmListXzhz; } set { _xxlbdmListXzhz = value; } }
        public List<string> XxdmsXzhz { get { return _xxdmListXzhz; } set { _xxdmListXzhz = value; } }

        private string _xzqh;
        private string _jjsx, _lptk, _sxmz, _gmlq, _bjsx;
        private List<string> _lsgxdmListXzhz, _xxlbdmListXzhz, _xxdmListXzhz;
        
        public ZBDataPreProcess()
        {

            bool IsMuiltThread = true;
            // Multithreading is turned off only when the key exists and its value is exactly
            // "false", compared case-sensitively.
            if (ConfigurationManager.AppSettings.AllKeys.Contains("FormCenerateMultiThread") &&
                (ConfigurationManager.AppSettings["FormCenerateMultiThread"] == "false"))
            {
                IsMuiltThread = false;
            }

            if (IsMuiltThread)
            {
                try
                {
                    ManagementObjectSearcher myProcessor = new ManagementObjectSearcher("select * from Win32_Processor"); // win32_processor for cpu 
                    Int32 CpuCoreTotal = 0;
                    // Adds NumberOfCores over the processor objects. At the first object without
                    // that value the loop stops, and the total counted so far is kept.
                    foreach (ManagementObject mo in myProcessor.Get())
                    {
                        Object CpuCore = mo["NumberOfCores"];
                        if (CpuCore == null)
                        {
                            break;
                        }

                        Int32 iCpuCore;
                        // A value that is not numeric parses as 0 and adds nothing.
                        Int32.TryParse(CpuCore.ToString(), out iCpuCore);
                        CpuCoreTotal += iCpuCore;
                    };

                    // Example: two processors with 4 cores each give 8*3+2 = 26 workers. A single
                    // 2-core processor gives 8, which is raised to the floor of 12.
                    ThreadCount = Math.Max(12, CpuCoreTotal * 3 + 2);
                }
                catch (Exception)
                {

                    // If the WMI query throws, the count falls back to 4 workers.
                    ThreadCount = 4;
                }

            }
            else //测试使用单线程
            {
                ThreadCount = 1;

            }

        }

        /// <summary>
        /// Empties the pending queue. Each worker finishes its current job, then finds the queue
        /// empty and exits, so the wait in GetDJB still ends.
        /// </summary>
        public void Cancel()
        {
            lock (JBDJNameList)
            {
                if (JBDJNameList != null)
                {
                    JBDJNameList.Clear();                    
                }
            }
        }

        /// <summary>
        /// Waits on each event in turn. The order does not matter, because an AutoResetEvent that
        /// is set stays signaled until it is waited on.
        /// </summary>
        private void wait()
        {
            for (int i = 0; i < ThreadCount; i++)
            {
                evs[i].WaitOne();
            }
        }

        /// <summary>
        /// Several table groups share job names, so this check makes each job run once. For
        /// example, z1 and z2 both add j1_2f2_all_dj_z1_z2.
        /// </summary>
        private void JBDJNameListAdd(string DBName)
        {
            if (JBDJNameList.Contains(DBName))
            {
                return;
            }
            else
            {
                JBDJNameList.Add(DBName);
            }
        }

        /// <summary>
        /// Returns true only if no exception was caught during setup or in any job. A null
        /// TableName selects the default table set.
        /// </summary>
        public bool DataProcess(string Dqdm, List<string> TableName = null)
        {
            try
            {
                DQDM = Dqdm;
                JBDone = true;

                JBDJNameList = new List<string>();
                ZBTableNameList = new List<string>();

                if (TableName == null)
                {
                    ZBTableNameList.Add("zb1");
                    ZBTableNameList.Add("z1");
                    ZBTableNameList.Add("z2");
                    ZBTableNameList.Add("z3");
                    ZBTableNameList.Add("z3j");
                    ZBTableNameList.Add("z4");
                    ZBTableNameList.Add("z4a");
                    ZBTableNameList.Add("z4b");
                    ZBTableNameList.Add("z4c");
                    ZBTableNameList.Add("z4j");
                    ZBTableNameList.Add("z4ja");
                    ZBTableNameList.Add("z4jb");
                    ZBTableNameList.Add("z4jc");
                    ZBTableNameList.Add("z5");
                    ZBTableNameList.Add("z6");
                    ZBTableNameList.Add("z11");
                    ZBTableNameList.Add("z12");
                    ZBTableNameList.Add("z13");
                    ZBTableNameList.Add("z15");
                }
                else
                {
                    for (int i = 0; i < TableName.Count; i++)
                    {
                        ZBTableNameList.Add(TableName[i]);
                    }
                }

                // Maps requested tables to job names. The order of the adds is the order in which
                // workers pick up the jobs.
                if (ZBTableNameList.Contains("z1"))
                {
                    JBDJNameListAdd("j1_2_dj_z1");
                    JBDJNameListAdd("j2_2_dj_z1");
                    JBDJNameListAdd("j1_2f2_dj_z1");
                    JBDJNameListAdd("j2_2f_dj_z1");
                    JBDJNameListAdd("j1_2f2_all_dj_z1_z2");
                    JBDJNameListAdd("j2_2f_all_dj_z1_z2");
                }
                if (ZBTableNameList.Contains("z2"))
                {
                    JBDJNameListAdd("j1_2_dj");
                    JBDJNameListAdd("j2_2_dj");
                    JBDJNameListAdd("j1_2f2_dj");
                    JBDJNameListAdd("j2_2f_dj");
                    JBDJNameListAdd("j1_2f2_all_dj_z1_z2");
                    JBDJNameListAdd("j2_2f_all_dj_z1_z2");
                }
                // The z3 group and the z4 group both add j1_3_dj and j2_3_dj, so asking for both
                // groups still queues each of them once.
                if (ZBTableNameList.Contains("z3") || ZBTableNameList.Contains("z3j"))
                {
                    JBDJNameListAdd("j1_3_dj");
                    JBDJNameListAdd("j1_3f2_dj");
                    JBDJNameListAdd("j2_3_dj");
                    JBDJNameListAdd("j2_3f_dj");
                }

                if ((ZBTableNameList.Contains("z4a")) || (ZBTableNameList.Contains("z4b")) || (ZBTableNameList.Contains("z4c")) ||
                    (ZBTableNameList.Contains("z4ja")) || (ZBTableNameList.Contains("z4jb")) || (ZBTableNameList.Contains("z4jc"))
                    || (ZBTableNameList.Contains("z4")) || (ZBTableNameList.Contains("z4j")))
                {
                    JBDJNameListAdd("j1_3_dj");
                    JBDJNameListAdd("j1_3f2_dj_z4");
                    JBDJNameListAdd("j2_3_dj");
                    JBDJNameListAdd("j2_3f_dj_z4");
                    JBDJNameListAdd("j1_3f2_all_dj_z4");
                    JBDJNameListAdd("j2_3f_dj_all_z4");
                }
                if ((ZBTableNameList.Contains("z5")) || (ZBTableNameList.Contains("z6")))
                {
                    JBDJNameListAdd("j1_1_dj");
                    JBDJNameListAdd("j2_1_dj");
                }
                if ((ZBTableNameList.Contains("z11")) || (ZBTableNameList.Contains("z12")))
                {
                    JBDJNameListAdd("j1_4_dj");
                    JBDJNameListAdd("j2_4_dj");
                }
                if (ZBTableNameList.Contains("z13"))
                {
                    JBDJNameListAdd("j1_2f1_dj");
                }
                if (ZBTableNameList.Contains("z15"))
                {
                    JBDJNameListAdd("j1_3f1_dj");
                }
                
                
                // Blocks until all workers have signaled, so JBDone is final when it is read
                // below.
                GetDJB();
                if (JBDone)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                return false;
            }
        }

        private void GetDJB()
        {
            try
            {
                if (!JBDone)
                {
                    return;
                }
                // Each event is created and stored before its worker is queued, so evs[i] exists
                // when worker i sets it.
                evs = new AutoResetEvent[ThreadCount];
                for (int i = 0; i < ThreadCount; i++)
                {
                    AutoResetEvent ev = new AutoResetEvent(false);
                    evs[i] = ev;
                    ThreadPool.QueueUserWorkItem(new WaitCallback(dowork), i);
                }

                //等待所有线程完成
                wait();
            }
            catch (Exception ex)
            {
                JBDone = false;
            }
        }

        private void dowork(object state)
        {
            try
            {
                // The worker number picks which event this worker sets when it finishes.
                int i = Convert.ToInt32(state);
                string lrdm;
                while (true)
                {
                    lrdm = null;
                    lock (JBDJNameList)
                    {
                        if (JBDJNameList.Count == 0)
                        {
                            break;
                        }
                        else
                        {
                            // The global stop flag is checked before each job. When it is false
                            // the worker exits and leaves the remaining names in the queue.
                            if (DataBuild.CanGenerateData==false)
                            {
                                break;
                            }
                            // The name is taken and removed inside the lock, so two workers never
                            // receive the same job.
                            lrdm = JBDJNameList[0];
                            JBDJNameList.RemoveAt(0);
                        }
                    }
                    // The job runs outside the lock, so workers run their jobs at the same time.
                    GenerateJBDJData(lrdm);
                }
                evs[i].Set();
            }
            catch (Exception ex)
            {
                JBDone = false;
            }
        }

        /// <summary>
        /// Exceptions are caught per job. A failing job clears JBDone, but its worker goes on
        /// taking names from the queue.
        /// </summary>
        private void GenerateJBDJData(string JBDJName)
        {
            try
            {
                JTableDJProcess.GetJTableDJData(GenerateLevelNum3,DQDM,JBDJName,
            LsgxdmsXZHZ, XxlbdmsXzhz, XxdmsXzhz, XZQH, JJSX, BJSX, SXMZ, GMLQ, LPTK);
            }
            catch (Exception ex)
            {
                JBDone = false;
            }


        }
    }



    /// <summary>
    /// Plain holder with public fields. The constructor does not create the two lists, so they stay
    /// null until assigned.
    /// </summary>
    public class FXBneedZB
    {
        public List<string> Xuhao;
        public List<string> Zname;
        public string ZBTableName = string.Empty;
        public string lsgxdm = string.Empty;

        public FXBneedZB()
        {

        }

    }
}
