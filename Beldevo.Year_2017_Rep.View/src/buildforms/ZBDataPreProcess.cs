/*
 * Builds the base-table data behind the requested report tables, using a pool of worker threads.
 * The constructor fixes the worker count from configuration and the processor core count.
 * DataProcess turns the table names into a de-duplicated queue of work-item names. GetDJB then
 * queues that many workers and blocks until each one signals. Each worker pulls names from the
 * shared queue and regenerates that item's data through JTableDJProcess, applying the filter
 * properties set beforehand. Any failure clears a shared flag, which DataProcess returns, and
 * Cancel empties the queue so workers stop after their current item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Beldevo.Year_2017_Rep.Common;
using System.Configuration;
using System.Threading;

using System.Management;
using System.Collections.Concurrent;
using Beldevo.Year_2017_Rep.DataAccess;

namespace Beldevo.Year_2017_Rep.View.buildforms
{
    public class ZBDataPreProcess
    {
        /// <summary>
        /// One event per worker, indexed by the int state passed to dowork; recreated on every
        /// GetDJB call.
        /// </summary>
        private AutoResetEvent[] evs;
        //处理数据线程数
        int ThreadCount = 0;

        /// <summary>
        /// Requested table names; only read in DataProcess to decide which work items to queue.
        /// </summary>
        List<string> ZBTableNameList;
        /// <summary>
        /// Shared work queue, also the lock object for dowork and Cancel; DataProcess replaces it
        /// with a new list on every run.
        /// </summary>
        List<string> JBDJNameList;
        private string DQDM = String.Empty;
        private string DWDM = String.Empty;
        /// <summary>
        /// Overall success flag: DataProcess resets it to true and any worker or generation failure
        /// sets it to false.
        /// </summary>
        private bool JBDone = true;

        /// <summary>
        /// Level-3 data is generated by default; level 4 (below) is off until set.
        /// </summary>
        private bool _GenerateLevelNum3 = true;
        public bool GenerateLevelNum3
        {
            get
            {
                return _GenerateLevelNum3;
            }
            set
            {
                _GenerateLevelNum3 = value;
            }
        }

        private bool _GenerateLevelNum4;
        public bool GenerateLevelNum4
        {
            get
            {
                return _GenerateLevelNum4;
            }
            set
            {
                _GenerateLevelNum4 = value;
            }
        }

        private bool _isXzhz;
        public bool IsXzhz
        {
            get
            {
                return _isXzhz;
            }
            set
            {
                _isXzhz = value;
            }
        }

        /// <summary>
        /// These filter strings are not checked here; GenerateJBDJData passes them unchanged to
        /// every JTableDJProcess call.
        /// </summary>
        private string _xzqh;
        public string XZQH
        {
            get
            {
                return _xzqh;
            }
            set
            {
                _xzqh = value;
            }
        }

        private string _jjsx;
        public string JJSX
        {
            get
            {
                return _jjsx;
            }
            set
            {
                _jjsx = value;
            }
        }

        private string _lptk;
        public string LPTK
        {
            get
            {
                return _lptk;
            }
            set
            {
                _lptk = value;
            }
        }

        private string _sxmz;
        public string SXMZ
        {
            get
            {
                return _sxmz;
            }
            set
            {
                _sxmz = value;
            }
        }

        private string _gmlq;
        public string GMLQ
        {
            get
            {
                return _gmlq;
            }
            set
            {
                _gmlq = value;
            }
        }

        private string _bjsx;
        public string BJSX
        {
            get
            {
                return _bjsx;
            }
            set
            {
                _bjsx = value;
            }
        }

        private string _dqbs;
        public string DQBS
        {
            get
            {
                return _dqbs;
            }
            set
            {
                _dqbs = value;
            }
        }

        private string _xxbs;
        public string XXBS
        {
            get
            {
                return _xxbs;
            }
            set
            {
                _xxbs = value;
            }
        }

        private string _jsz;
        public string JSZ
        {
            get
            {
                return _jsz;
            }
            set
            {
                _jsz = value;
            }
        }

        private string _phx;
        public string PHX
        {
            get
            {
                return _phx;
            }
            set
            {
                _phx = value;
            }
        }

        private string _mzxx;
        public string MZXX
        {
            get
            {
                return _mzxx;
            }
            set
            {
                _mzxx = value;
            }
        }

        private string _zhlg;
        public string ZHLG
        {
            get
            {
                return _zhlg;
            }
            set
            {
                _zhlg = value;
            }
        }

        /// <summary>
        /// The filter lists start empty rather than null, but a setter can replace one with null,
        /// which is then passed on unchanged.
        /// </summary>
        private List<string> _lsgxdmListXzhz = new List<string>();
        public List<string> LsgxdmsXZHZ
        {
            get
            {
                return _lsgxdmListXzhz;
            }
            set
            {
                _lsgxdmListXzhz = value;
            }
        }
        private List<string> _cxfldmListXzhz = new List<string>();
        public List<string> CxfldmsXZHZ
        {
            get
            {
                return _cxfldmListXzhz;
            }
            set
            {
                _cxfldmListXzhz = value;
            }
        }
        private List<string> _xxlbdmListXzhz = new List<string>();
        public List<string> XxlbdmsXzhz
        {
            get
            {
                return _xxlbdmListXzhz;
            }
            set
            {
                _xxlbdmListXzhz = value;
            }
        }
        private List<string> _xxdmListXzhz = new List<string>();
        public List<string> XxdmsXzhz
        {
            get
            {
                return _xxdmListXzhz;
            }
            set
            {
                _xxdmListXzhz = value;
            }
        }

        private List<string> _dwdmList = new List<string>();
        public List<string> Dwdms
        {
            get
            {
                return _dwdmList;
            }
            set
            {
                _dwdmList = value;
            }
        }
        /// <summary>
        /// Unlike the other string filters, which start as null, GXSX starts as an empty string.
        /// </summary>
        private string _gxsx = String.Empty;
        public string GXSX
        {
            get
            {
                return _gxsx;
            }
            set
            {
                _gxsx = value;
            }
        }
        /// <summary>
        /// Sets ThreadCount, which fixes how many workers and events GetDJB creates.
        /// </summary>
        public ZBDataPreProcess()
        {
            bool multithreading = true;
            // Only the exact value "false" turns threading off; a missing key or any other value
            // keeps it on.
            if ((ConfigurationManager.AppSettings.AllKeys.Contains("FormCenerateMultiThread")) && 
                (ConfigurationManager.AppSettings["FormCenerateMultiThread"] == "false"))
            {
                multithreading = false;
            }
            if (multithreading == true)
            {
                //线程数根据CPU核心数计算
                try
                {
                    // Sums NumberOfCores over every processor object WMI returns, so a two-socket
                    // machine counts both sockets.
                    ManagementObjectSearcher mos = new ManagementObjectSearcher("select * from Win32_Processor");
                    int NumberOfCores = 0;
                    foreach (ManagementObject mo in mos.Get())
                    {
                        object obj = mo["NumberOfCores"];
                        // A processor without the property ends the loop, keeping only the cores
                        // counted so far.
                        if (obj == null)
                            break;
                        int num;
                        // A value that does not parse adds 0.
                        Int32.TryParse(obj.ToString(), out num);
                        NumberOfCores += num;
                    }
                    // At least 12 workers: 2 cores gives 2*3+2=8, raised to 12, while 8 cores
                    // gives 26.
                    ThreadCount = Math.Max(12, NumberOfCores * 3 + 2);
                }
                catch (Exception ex)
                {
                    // If the WMI query fails, the class falls back to 4 workers.
                    ThreadCount = 4;
                }
            }
            else
            {
                ThreadCount = 1;
            }
        }
        /// <summary>
        /// Empties the queue so each worker finds it empty and exits after the item it is
        /// processing; items already taken still run to the end.
        /// </summary>
        public void Cancel()
        {
            // Needed before the first DataProcess call, since locking on a null reference throws.
            if (JBDJNameList == null)
                return;
            lock (JBDJNameList)
            {
                if (JBDJNameList != null)
                    JBDJNameList.Clear();
            }
        }

        /// <summary>
        /// Blocks until every worker has signalled its event, checking them in index order.
        /// </summary>
        private void wait()
        {
            for (int i = 0; i < ThreadCount; i++)
            {
                evs[i].WaitOne();
            }
        }

        /// <summary>
        /// Keeps each work item queued once when several tables need the same one.
        /// </summary>
        private void JBDJNameListAdd(string DBName)
        {
            if (!JBDJNameList.Contains(DBName))
            {
                JBDJNameList.Add(DBName);
            }
        }

        /// <summary>
        /// Runs one full generation for area code Dqdm and returns false if any step failed; a null
        /// TableName means the default table set.
        /// </summary>
        public bool DataProcess(String Dqdm, List<string> TableName = null)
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
                    ZBTableNameList.Add("z4d");
                    ZBTableNameList.Add("z4j");
                    ZBTableNameList.Add("z4ja");
                    ZBTableNameList.Add("z4jb");
                    ZBTableNameList.Add("z4jc");
                    ZBTableNameList.Add("z4jd");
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

                // Maps each table to the work items it needs; z1 and z2 share the two "all" items,
                // and the z3 and z4 groups share j1_3_dj and j2_3_dj, which are queued once.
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
                if (ZBTableNameList.Contains("z3") || ZBTableNameList.Contains("z3j"))
                {
                    JBDJNameListAdd("j1_3_dj");
                    JBDJNameListAdd("j1_3f2_dj");
                    JBDJNameListAdd("j2_3_dj");
                    JBDJNameListAdd("j2_3f_dj");
                }
                if (ZBTableNameList.Contains("z4a") || ZBTableNameList.Contains("z4b") || ZBTableNameList.Contains("z4c") 
                    || ZBTableNameList.Contains("z4d") || ZBTableNameList.Contains("z4ja") || ZBTableNameList.Contains("z4jb") 
                    || ZBTableNameList.Contains("z4jc") || ZBTableNameList.Contains("z4jd")
                    || ZBTableNameList.Contains("z4") || ZBTableNameList.Contains("z4j"))
                {
                    JBDJNameListAdd("j1_3_dj");
                    JBDJNameListAdd("j1_3f2_dj_z4");
                    JBDJNameListAdd("j2_3_dj");
                    JBDJNameListAdd("j2_3f_dj_z4");
                    JBDJNameListAdd("j1_3f2_all_dj_z4");
                    JBDJNameListAdd("j2_3f_dj_all_z4");
                }
                if (ZBTableNameList.Contains("z5") || ZBTableNameList.Contains("z6"))
                {
                    JBDJNameListAdd("j1_1_dj");
                    JBDJNameListAdd("j2_1_dj");
                }
                if (ZBTableNameList.Contains("z11") || ZBTableNameList.Contains("z12"))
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

                // Blocks until all workers finish; the workers then report back only through
                // JBDone.
                GetDJB();
                if (JBDone) return true;
                else return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// 基表数据生成多线程处理
        /// </summary>
        private void GetDJB()
        {
            try
            {
                // JBDone was just reset by DataProcess, so a normal run always gets past this
                // check.
                if (!JBDone) return;
                // Events start unsignalled, so wait cannot return before each worker calls Set.
                evs = new AutoResetEvent[ThreadCount];
                for (int i = 0; i < ThreadCount; i++)
                {
                    AutoResetEvent ev = new AutoResetEvent(false);
                    evs[i] = ev;
                    // The loop index i is the worker's own slot in evs.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(dowork), i);

                }
                wait();

            }
            catch (Exception ex)
            {
                JBDone = false;
            }
        }
        /// <summary>
        /// Worker loop: takes items from the front of the shared queue until it is empty or
        /// generation is switched off, then signals its event.
        /// </summary>
        private void dowork(object state)
        {
            int threadindex = 0;
            try
            {
                threadindex = Convert.ToInt32(state);
                while (true)
                {
                    string JBDJName = null;
                    lock (JBDJNameList)
                    {
                        // Checking and removing under the same lock means no two workers take the
                        // same item.
                        if (JBDJNameList.Count == 0) break;
                        // When DataBuild.CanGenerateData is false, the worker stops without taking
                        // another item, and the rest stay queued.
                        if (!DataBuild.CanGenerateData) break;
                        JBDJName = JBDJNameList[0];
                        JBDJNameList.RemoveAt(0);
                    }
                    // Generation runs outside the lock so other workers can take items meanwhile.
                    GenerateJBDJData(JBDJName);
                }//end while
                evs[threadindex].Set();
            }
            catch (Exception ex)
            {
                // A failure here ends only this worker and marks the whole run failed.
                JBDone = false;
            }
        }

        /// <summary>
        /// Regenerates one work item: clears its stored data, then writes the optional level-3 and
        /// level-4 data and the national-level data using the current filters.
        /// </summary>
        private void GenerateJBDJData(string JBDJName)
        {
            try
            {
                // Clearing first means a rerun replaces the item's old data instead of adding to
                // it.
                JTableDJProcess.Instance.ClearJTableDJ(JBDJName);
                //levelnum=3
                if (GenerateLevelNum3)
                {
                    JTableDJProcess.Instance.GetJTableDJData(true, IsXzhz, DQDM, JBDJName, LsgxdmsXZHZ, XxlbdmsXzhz, XxdmsXzhz, XZQH, JJSX, BJSX, SXMZ, GMLQ, LPTK, DQBS, XXBS, JSZ, PHX, MZXX, GXSX, ZHLG, CxfldmsXZHZ);
                }

                //levelnum=4
                if (GenerateLevelNum4)
                {
                    // Level-4 data comes from the school-level variant of the call.
                    JTableDJProcess.Instance.GetJTableDJSchoolData(true, IsXzhz, DQDM, JBDJName, LsgxdmsXZHZ, XxlbdmsXzhz, XxdmsXzhz, XZQH, JJSX, BJSX, SXMZ, GMLQ, LPTK, DQBS, XXBS, JSZ, PHX, MZXX, GXSX, ZHLG, CxfldmsXZHZ);
                }
                //全国级
                JTableDJProcess.Instance.GetJTableDJData(false, IsXzhz, DQDM, JBDJName, LsgxdmsXZHZ, XxlbdmsXzhz, XxdmsXzhz, XZQH, JJSX, BJSX, SXMZ, GMLQ, LPTK, DQBS, XXBS, JSZ, PHX, MZXX, GXSX, ZHLG, CxfldmsXZHZ);
            }
            catch (Exception ex)
            {
                // A failure ends this item at the failing call without stopping the worker, which
                // goes on to the next item; the run is still reported as failed.
                JBDone = false;
            }
        }

    }
}
