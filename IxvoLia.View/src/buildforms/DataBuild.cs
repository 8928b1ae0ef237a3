/*
 * Holds a base type for data builders and a preprocessor that fills the JBDJ tables in parallel.
 * DataProcess maps the requested table codes to a queue of JBDJ names with no duplicates. GetDJB
 * then starts ThreadCount thread-pool workers. Each worker takes the head of the queue under a
 * lock and passes it to GenerateJBDJData, which calls JTableDJProcess with the filter properties
 * set on the instance. Any failing step sets the shared JBDone flag to false, and DataProcess
 * returns that flag. Set the filter properties before calling DataProcess; Cancel empties the
 * queue so the workers stop after the item they are on.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IxvoLia.Configuration;
using IxvoLia.Formula;
using IxvoLia.JTableLib;
using log4net;

namespace IxvoLia.View.buildforms
{
    /// <summary>
    /// Base for builders: BuildData returns true and DeleteData does nothing unless a subclass
    /// overrides them.
    /// </summary>
    public abstract class DataBuild
    {
        protected static ILog log = LogManager.GetLogger(typeof(DataBuild));
        public static readonly double DEF_DATA = 0;
        protected string DQDM = String.Empty;
        protected string procontent = String.Empty;
        /// <summary>
        /// Defaults to "2"; SetGLLevel replaces it with whatever string it is given, with no check
        /// on the value.
        /// </summary>
        protected string GLlevel = "2";
        public List<string> buildSuccessTableNames;
        /// <summary>
        /// Static, so one value is shared by every builder and by the ZBDataPreProcess workers,
        /// which read it before taking each queued name and stop once it is false.
        /// </summary>
        public static bool CanGenerateData = true;
        protected int AllTaskNum;
        protected int NowTaskNum;
        protected double provalue = 0;
        public Action<string, double, double, double> updatepro;
        public DataBuild()
        {
        }
        public virtual bool BuildData(string Dqdm, List<string> TableName = null)
        {
            return true;
        }

        protected virtual void DeleteData(List<string> TableName = null)
        {

        }

        public void SetGLLevel(string level)
        {
            GLlevel = level;
        }
    }

    public class ZBDataPreProcess
    {

        /// <summary>
        /// One event per worker, indexed by the number passed to dowork as its state; a new array
        /// is made on each GetDJB call.
        /// </summary>
        private AutoResetEvent[] evs;
        /// <summary>
        /// Number of workers that GetDJB starts and that wait() waits for; set once by the
        /// constructor.
        /// </summary>
        private int ThreadCount = 0;
        private List<string> ZBTableNameList;
        /// <summary>
        /// Queue of JBDJ names still to generate, shared by all workers and guarded by locking the
        /// list itself.
        /// </summary>
        private List<string> JBDJNameList;
        private String DQDM = String.Empty;
        private String DWDM = String.Empty;
        /// <summary>
        /// Reset to true by DataProcess and set to false by any failing step in any worker; nothing
        /// sets it back to true during a run.
        /// </summary>
        private bool JBDone = true;

        /// <summary>
        /// 是否生成班级级次数据
        /// </summary>
        private bool _GenerateLevelNum3 = true;
        /// <summary>
        /// When true, GenerateJBDJData makes its extra GetJTableDJData call with true as the first
        /// argument.
        /// </summary>
        public bool GenerateLevelNum3
        {
            get { return _GenerateLevelNum3; }
            set { _GenerateLevelNum3 = value; }
        }
        /// <summary>
        /// 是否生成学校级次数据，默认不生成
        /// </summary>
        private bool _GenerateLevelNum4 = false;
        /// <summary>
        /// When true, GenerateJBDJData also calls GetJTableDJSchoolData for each name.
        /// </summary>
        public bool GenerateLevelNum4
        {
            get { return _GenerateLevelNum4; }
            set { _GenerateLevelNum4 = value; }
        }
        private string _xzqh = String.Empty;
        public string XZQH
        {
            get { return _xzqh; }
            set { _xzqh = value; }
        }
        /// <summary>
        /// 经济属性
        /// </summary>
        private string _jjsx = String.Empty;
        public string JJSX
        {
            get { return _jjsx; }
            set { _jjsx = value; }
        }
        private string _lptk = String.Empty;
        public string LPTK
        {
            get { return _lptk; }
            set { _lptk = value; }
        }
        private string _sxmz = String.Empty;
        public string SXMZ
        {
            get { return _sxmz; }
            set { _sxmz = value; }
        }
        private string _gmlq = String.Empty;
        public string GMLQ
        {
            get { return _gmlq; }
            set { _gmlq = value; }
        }
        private string _bjsx = String.Empty;
        public string BJSX
        {
            get { return _bjsx; }
            set { _bjsx = value; }
        }
        /// <summary>
        /// 地区标识
        /// </summary>
        private string _dqbs = String.Empty;
        public string DQBS
        {
            get { return _dqbs; }
            set { _dqbs = value; }
        }
        /// <summary>
        /// 学校标识
        /// </summary>
        private string _xxbs = String.Empty;
        public string XXBS
        {
            get { return _xxbs; }
            set { _xxbs = value; }
        }
        private string _jsz = String.Empty;
        public string JSZ
        {
            get { return _jsz; }
            set { _jsz = value; }
        }
        private string _phx = String.Empty;
        public string PHX
        {
            get { return _phx; }
            set { _phx = value; }
        }
        private string _mzxx = String.Empty;
        public string MZXX
        {
            get { return _mzxx; }
            set { _mzxx = value; }
        }
        /// <summary>
        /// Has no initializer, so it is null unless set; it is passed unchanged to every
        /// JTableDJProcess call, like the other filter properties.
        /// </summary>
        private List<string> _lsgxdmListXzhz;

        public List<string> LsgxdmsXZHZ
        {
            get { return _lsgxdmListXzhz; }
            set { _lsgxdmListXzhz = value; }
        }
        private List<string> _xxlbdmListXzhz;

        public List<string> XxlbdmsXzhz
        {
            get { return _xxlbdmListXzhz; }
            set { _xxlbdmListXzhz = value; }
        }
        private List<string> _xxdmListXzhz;

        public List<string> XxdmsXzhz
        {
            get { return _xxdmListXzhz; }
            set { _xxdmListXzhz = value; }
        }
        private List<string> _dwdmList = new List<string>(); //单位代码列表（1级/2级）

        public List<string> Dwdms
        {
            get { return _dwdmList; }
            set { _dwdmList = value; }
        }
        private string _gxsx = String.Empty;

        public string GXSX
        {
            get { return _gxsx; }
            set { _gxsx = value; }
        }

        public ZBDataPreProcess()
        {
            bool useSingleThread = true;
            // The setting is optional. When it is absent, or holds anything other than exactly
            // "false", the worker count is taken from the processor cores.
            if (System.Configuration.ConfigurationManager.AppSettings.AllKeys.Contains("FormCenerateMultiThread"))
            {
                if (System.Configuration.ConfigurationManager.AppSettings["FormCenerateMultiThread"] == "false")
                {
                    useSingleThread = false;
                }
            }
            if (useSingleThread)
            {
                try
                {
                    System.Management.ManagementObjectSearcher mos = new System.Management.ManagementObjectSearcher("select * from Win32_Processor");
                    int numCores = 0;
                    foreach (System.Management.ManagementObject mpu in mos.Get())
                    {
                        // A processor with no NumberOfCores value ends the loop, keeping only the
                        // cores counted so far; a value that does not parse adds 0.
                        var coreNumber = mpu["NumberOfCores"];
                        if (coreNumber == null)
                        {
                            break;
                        }
                        int count = 0;
                        int.TryParse(coreNumber.ToString(), out count);
                        numCores = numCores + count;
                    }
                    // Three workers per core plus two, but never fewer than 12: 4 cores give 14,
                    // while 2 cores give 8, which is raised to 12.
                    ThreadCount = Math.Max(12, numCores * 3 + 2);
                }
                catch (Exception)
                {
                    // Any failure of the WMI query falls back to 4 workers.
                    ThreadCount = 4;
                }
            }
            else
            {
                // Reached only when the setting is exactly "false".
                ThreadCount = 1;
            }

        }
        /// <summary>
        /// Empties the queue, so each worker finds it empty on its next pass and exits after the
        /// name it is already generating; does nothing before the first DataProcess call.
        /// </summary>
        public void Cancel()
        {
            if (JBDJNameList == null)
                return;
            lock (JBDJNameList)
            {
                if (JBDJNameList != null)
                    JBDJNameList.Clear();
            }
        }

        /// <summary>
        /// Waits on each event in index order; because an AutoResetEvent stays set until it is
        /// waited on, a worker that finishes early is not missed.
        /// </summary>
        private void wait()
        {
            for (int i = 0; i < ThreadCount; i++)
            {
                evs[i].WaitOne();
            }
        }

        /// <summary>
        /// Keeps the queue free of duplicates, because several table codes map to the same names.
        /// </summary>
        private void JBDJNameListAdd(string DBName)
        {
            if (!JBDJNameList.Contains(DBName))
            {
                JBDJNameList.Add(DBName);
            }
        }

        /// <summary>
        /// A null TableName selects the full default list of codes. Returns true only if no step
        /// recorded a failure; an exception here returns false.
        /// </summary>
        public bool DataProcess(String Dqdm, List<string> TableName = null)
        {
            try
            {
                DQDM = Dqdm;
                JBDone = true;

                // The queue is filled here on the calling thread before any worker starts, so it
                // is built without the lock.
                JBDJNameList = new List<string>();
                ZBTableNameList = new List<string>();
                if (TableName == null)
                {
                    ZBTableNameList.Add("zb1");
                    ZBTableNameList.Add("z1");
                    ZBTableNameList.Add("z2");
                    ZBTableNameList.Add("z3");
                    ZBTableNameList.Add("z3j");
                    //非农专业人数
                    ZBTableNameList.Add("z4");
                    ZBTableNameList.Add("z4a");//各专业基本统计
                    ZBTableNameList.Add("z4b");
                    ZBTableNameList.Add("z4c");
                    ZBTableNameList.Add("z4d");
                    ZBTableNameList.Add("z4j");//小学各类学科基本统计
                    ZBTableNameList.Add("z4ja");//各类学科基本统计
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
                // For example, requesting z1 and z2 queues 10 names rather than 12, because both
                // codes add the same two _all_ names.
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

                if (ZBTableNameList.Contains("z3") ||
                    ZBTableNameList.Contains("z3j"))
                {
                    JBDJNameListAdd("j1_3_dj");
                    JBDJNameListAdd("j1_3f2_dj");
                    JBDJNameListAdd("j2_3_dj");
                    JBDJNameListAdd("j2_3f_dj");
                }

                // This group overlaps with the z3 group: j1_3_dj and j2_3_dj are queued once even
                // when z3 and z4 are both requested.
                if (ZBTableNameList.Contains("z4a") ||
                    ZBTableNameList.Contains("z4b") ||
                    ZBTableNameList.Contains("z4c") ||
                    ZBTableNameList.Contains("z4d") ||
                    ZBTableNameList.Contains("z4ja") ||
                    ZBTableNameList.Contains("z4jb") ||
                    ZBTableNameList.Contains("z4jc") ||
                    ZBTableNameList.Contains("z4jd") ||
                    ZBTableNameList.Contains("z4") ||
                    ZBTableNameList.Contains("z4j"))
                {
                    JBDJNameListAdd("j1_3_dj");
                    JBDJNameListAdd("j1_3f2_dj_z4");
                    JBDJNameListAdd("j2_3_dj");
                    JBDJNameListAdd("j2_3f_dj_z4");
                    JBDJNameListAdd("j1_3f2_all_dj_z4");
                    JBDJNameListAdd("j2_3f_dj_all_z4");
                }
                if (ZBTableNameList.Contains("z5") ||
                    ZBTableNameList.Contains("z6"))
                {
                    JBDJNameListAdd("j1_1_dj");
                    JBDJNameListAdd("j2_1_dj");
                }
                if (ZBTableNameList.Contains("z11") ||
                    ZBTableNameList.Contains("z12"))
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
                // Runs synchronously and returns only after every worker has set its event.
                GetDJB();
                if (JBDone)
                {
                    return true;
                }
                return false;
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
                // Each worker receives its index as state so that it sets its own event.
                evs = new AutoResetEvent[ThreadCount];
                //定义线程
                for (int i = 0; i < ThreadCount; i++)
                {
                    AutoResetEvent ev = new AutoResetEvent(false); //用这个来让线程结束
                    evs[i] = ev;
                    System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(dowork), i);
                }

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
                // Index of the event this worker sets when it finishes.
                int thri = Convert.ToInt32(state);
                while (true)
                {

                    string NowJBDJName = null;
                    lock (JBDJNameList) //需保证同一时间JBDJNameList[0] 为同一个值
                    {
                        if (JBDJNameList.Count == 0)
                        {
                            break;
                        }

                        if (!DataBuild.CanGenerateData)
                        {
                            //数据生成完整性检查无法通过时，不再起新的线程生成数据                            
                            break;
                        }
                        // Reading and removing the head inside one lock gives each name to exactly
                        // one worker.
                        NowJBDJName = JBDJNameList[0];
                        JBDJNameList.RemoveAt(0);


                    }
                    // Generation runs outside the lock, so workers build different names at the
                    // same time.
                    GenerateJBDJData(NowJBDJName);
                }
                // Reached when the queue is empty or CanGenerateData is false.
                evs[thri].Set();
            }
            catch (Exception ex)
            {
                JBDone = false;
            }
        }
        private void GenerateJBDJData(string JBDJName)
        {
            try
            {
                // The target is cleared first and then filled by up to three calls in a fixed
                // order.
                JTableDJProcess.Instance.ClearJTableDJ(JBDJName);

                if (GenerateLevelNum3)
                {
                    JTableDJProcess.Instance.GetJTableDJData(true, DQDM, JBDJName, LsgxdmsXZHZ, XxlbdmsXzhz, XxdmsXzhz, XZQH, JJSX, BJSX, SXMZ, GMLQ, LPTK, DQBS, XXBS, JSZ, PHX, MZXX, GXSX);
                }
                if (GenerateLevelNum4)
                {
                    JTableDJProcess.Instance.GetJTableDJSchoolData(true, DQDM, JBDJName, LsgxdmsXZHZ, XxlbdmsXzhz, XxdmsXzhz, XZQH, JJSX, BJSX, SXMZ, GMLQ, LPTK, DQBS, XXBS, JSZ, PHX, MZXX, GXSX);
                }
                // This call runs for every name, whatever the level flags are.
                JTableDJProcess.Instance.GetJTableDJData(false, DQDM, JBDJName, LsgxdmsXZHZ, XxlbdmsXzhz, XxdmsXzhz, XZQH, JJSX, BJSX, SXMZ, GMLQ, LPTK, DQBS, XXBS, JSZ, PHX, MZXX, GXSX);
            }
            catch (Exception ex)
            {
                // A failure marks the whole run as failed, but the calling worker goes on to the
                // next queued name.
                JBDone = false;
            }
        }
    }
}
