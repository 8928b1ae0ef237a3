/*
 * Generates a set of report tables for one region code and saves them to the database, with one
 * table-generator object per table name. BuildData first deletes the old tables, checks the column
 * mapping and pre-processes the data. It then has ZBTaskWorkBuild plan tasks and hands each batch
 * to a ZBWorkManage, which calls back into zbGenerator or zbXuexiaoGenerator for each table. Each
 * generator call looks up the table's settings in ZBinforlist, copies this object's filter
 * properties onto a ZBBase subclass, fills it and passes the result to the shared DataSaveZB.
 * Progress goes out through updatepro, and the inherited CanGenerateData flag, which DeleteData
 * and BuildData check to stop, is cleared on any failure.
 */
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Zbinfor;
using Beldevo.Year_2017_Rep.View.zbsc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Beldevo.Year_2017_Rep.View.buildforms
{
    /// <summary>
    /// Extends DataBuild with the table registry, the saver and the filter settings each table
    /// object receives. The inherited CanGenerateData, updatepro, NowTaskNum, AllTaskNum, GLlevel
    /// and buildSuccessTableNames serve as shared run state for BuildData and both generators.
    /// </summary>
    public  class ZBDataBuild : DataBuild
    {
        /// <summary>
        /// Keyed by the lower-case table name that arrives as dbname. Each entry supplies two
        /// numbers and two table names, which both generators pass to the table constructor and
        /// again to the saver with the generated data.
        /// </summary>
        private Dictionary<string, ZBInfor> ZBinforlist;
        /// <summary>
        /// One saver is shared by every generator call in a run. BuildData calls finishSave on it
        /// after each task batch.
        /// </summary>
        protected DataSaveZB dataSaver;
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(ZBDataBuild));
        /// <summary>
        /// GenerateLevelNum3 and GenerateLevelNum4 steer BuildData in three ways: either one
        /// selects the BuildWork call with true as its second argument; level 4 also registers the
        /// per-school generator; and the pair decides the static SchoolOrXiangjiGuoLuLevel value,
        /// with level 4 winning when both are set.
        /// </summary>
        private bool _GenerateLevelNum3;

        public bool GenerateLevelNum3
        {
            get { return _GenerateLevelNum3; }
            set { _GenerateLevelNum3 = value; }
        }
        private bool _GenerateLevelNum4;

        public bool GenerateLevelNum4
        {
            get { return _GenerateLevelNum4; }
            set { _GenerateLevelNum4 = value; }
        }
        /// <summary>
        /// Copied as is onto every table object in both generators.
        /// </summary>
        private bool _IsXZHZ;

        public bool IsXZHZ
        {
            get { return _IsXZHZ; }
            set { _IsXZHZ = value; }
        }
        /// <summary>
        /// This and the other list-valued filters are assigned by reference to each table object,
        /// so every table generated in a run shares the same list instances.
        /// </summary>
        private List<string> _lsgxdmListXzhz;

        public List<string> LsgxdmsXZHZ
        {
            get { return _lsgxdmListXzhz; }
            set { _lsgxdmListXzhz = value; }
        }
        private List<string> _cxfldmListXzhz;

        public List<string> CxfldmsXZHZ
        {
            get { return _cxfldmListXzhz; }
            set { _cxfldmListXzhz = value; }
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
        /// <summary>
        /// XXBS, PHX, MZXX, GXSX and ZHLG are held as one delimited string each and split into a
        /// fresh list for every table object. XZQH, JJSX, LPTK, SXMZ, GMLQ, BJSX and DQBS are
        /// copied across unchanged.
        /// </summary>
        private string _xxbs;

        public string XXBS
        {
            get { return _xxbs; }
            set { _xxbs = value; }
        }
        private string _jsz;

        public string JSZ
        {
            get { return _jsz; }
            set { _jsz = value; }
        }

        private string _phx;

        public string PHX
        {
            get { return _phx; }
            set { _phx = value; }
        }

        private string _mzxx;

        public string MZXX
        {
            get { return _mzxx; }
            set { _mzxx = value; }
        }

        private string _gxsx;

        public string GXSX
        {
            get { return _gxsx; }
            set { _gxsx = value; }
        }

        private string _zhlg;

        public string ZHLG
        {
            get { return _zhlg; }
            set { _zhlg = value; }
        }

        private string _xzqh;

        public string XZQH
        {
            get { return _xzqh; }
            set { _xzqh = value; }
        }

        private string _jjsx;

        public string JJSX
        {
            get { return _jjsx; }
            set { _jjsx = value; }
        }

        private string _lptk;

        public string LPTK
        {
            get { return _lptk; }
            set { _lptk = value; }
        }

        private string _sxmz;

        public string SXMZ
        {
            get { return _sxmz; }
            set { _sxmz = value; }
        }

        private string _gmlq;

        public string GMLQ
        {
            get { return _gmlq; }
            set { _gmlq = value; }
        }

        private string _bjsx;

        public string BJSX
        {
            get { return _bjsx; }
            set { _bjsx = value; }
        }

        private string _dqbs;

        public string DQBS
        {
            get { return _dqbs; }
            set { _dqbs = value; }
        }

        /// <summary>
        /// Creates the saver with the current user context's database option, routes its progress
        /// messages into updatepro, and registers the settings of every table name the generators
        /// accept.
        /// </summary>
        public ZBDataBuild():base() {
            dataSaver = new DataSaveZB();
            dataSaver.DBOption = IxvoLia.Configuration.UserContext.Instance.DataBaseOption;
            // The saver reports the name of the table it is writing to. The handler turns that
            // name into a display label and sends it with the current task counters, so the ratio
            // shown is the generators' progress, not save progress.
            dataSaver.UpdateMessageHandler += (msg) =>
            {
                // An empty name falls back to Z, which the replacements below turn into the bare
                // prefix 教财综.
                if (string.IsNullOrEmpty(msg))
                {
                    msg = "Z";
                }
                // Replacement order matters: ZB is replaced before Z so that its Z is not
                // rewritten first, and the Chinese output contains no Latin letters for later
                // steps to hit. For example, z4jf_xzhz becomes Z4JF_XZHZ, then Z4JF, then 教财综4JF,
                // then 教财综4J附 after F, and finally 教财综4简附 after J; z8_1 becomes 教财综8-1.
                msg = string.Format("存储数据到:{0}表", msg.ToUpper().Replace("_XZHZ", "").Replace("_", "-").Replace("ZB", "教财综补").Replace("Z", "教财综").Replace("F", "附").Replace("J", "简"));
                // Progress is reported only when a listener is attached. The casts to double keep
                // the ratio from being integer division.
                if (updatepro!=null)
                {
                    updatepro(msg, ((double)NowTaskNum) / ((double)AllTaskNum), NowTaskNum, AllTaskNum);
                }
            };
            // The key always equals the first table name, and where a second name exists it is the
            // first name plus f, the same suffix DeleteData matches. Entries with 0 and an empty
            // string as second number and name, from z7 on except z11 and z12, carry no second
            // table. The set of keys is exactly the set of names zbGenerator's switch accepts.
            ZBinforlist=new Dictionary<string,ZBInfor>();
            ZBinforlist.Add("z1",new ZBInfor(10,3,"z1","z1f"));
	        ZBinforlist.Add("z2",new ZBInfor(36,36,"z2","z2f"));
	        ZBinforlist.Add("z3",new ZBInfor(89,89,"z3","z3f"));
	        ZBinforlist.Add("z3j", new ZBInfor(30, 30, "z3j", "z3jf"));
	        ZBinforlist.Add("z4",new ZBInfor(86, 86, "z4","z4f"));
            ZBinforlist.Add("z4a",new ZBInfor(86,86,"z4a","z4af"));
	        ZBinforlist.Add("z4b",new ZBInfor(86,86,"z4b","z4bf"));
	        ZBinforlist.Add("z4c",new ZBInfor(86,86,"z4c","z4cf"));
	        ZBinforlist.Add("z4d",new ZBInfor(86,86,"z4d","z4df"));
	        ZBinforlist.Add("z4j",new ZBInfor(27,27,"z4j","z4jf"));
	        ZBinforlist.Add("z4ja",new ZBInfor(27,27,"z4ja","z4jaf"));
	        ZBinforlist.Add("z4jb",new ZBInfor(27,27,"z4jb","z4jbf"));
	        ZBinforlist.Add("z4jc",new ZBInfor(27,27,"z4jc","z4jcf"));
	        ZBinforlist.Add("z4jd",new ZBInfor(27,27,"z4jd","z4jdf"));
	        ZBinforlist.Add("z5",new ZBInfor(25,25,"z5","z5f"));
	        ZBinforlist.Add("z6",new ZBInfor(23,23,"z6","z6f"));
	        ZBinforlist.Add("z7",new ZBInfor(39,0,"z7",string.Empty));
	        ZBinforlist.Add("z8_1",new ZBInfor(25,0,"z8_1",string.Empty));
	        ZBinforlist.Add("z8_2",new ZBInfor(30,0,"z8_2",string.Empty));
	        ZBinforlist.Add("z9",new ZBInfor(9,0,"z9",string.Empty));
	        ZBinforlist.Add("z10",new ZBInfor(8,0,"z10",string.Empty));
	        ZBinforlist.Add("z11",new ZBInfor(15,15,"z11","z11f"));
	        ZBinforlist.Add("z12",new ZBInfor(12,12,"z12","z12f"));
	        ZBinforlist.Add("z13",new ZBInfor(38,0,"z13",string.Empty));
	        ZBinforlist.Add("z14",new ZBInfor(38,0,"z14",string.Empty));
	        ZBinforlist.Add("z15",new ZBInfor(24,0,"z15",string.Empty));
	        ZBinforlist.Add("zb1",new ZBInfor(4,0,"zb1",string.Empty));
        }
        /// <summary>
        /// Deletes the previous output tables that SelectDelete lists. With no list, every listed
        /// table is dropped. With a list, a table matches a requested name when its lower-case name
        /// equals that name, or when the part before its first underscore equals the name or the
        /// name plus f. For example, z4 matches z4, z4f, z4_xzhz and z4f_xzhz but not z4a, while
        /// z8_1 matches only itself because its prefix is z8.
        /// </summary>
        protected override void DeleteData(List<string> TableName = null)
        {
            IDALZb dalZB = DALResolver.Instance.Resolve<IDALZb>();
            DataTable dt = dalZB.SelectDelete();
            // A null or empty result means nothing to delete, so the method returns without
            // touching the flag.
            if (dt != null && dt.Rows.Count != 0)
            {
                int i = 0;
                if (TableName == null)
                {
                    for (i = 0; i < dt.Rows.Count; i++)
                    {
                        // The flag is rechecked before each delete; once it is cleared, the
                        // remaining tables are left in place.
                        if (!CanGenerateData)
                        {
                            return;
                        }
                        dalZB.DeleteData(dt.Rows[i]["TableName"].ToString());
                    }
                }
                else
                {
                    foreach (string table in TableName)
                    {
                        if (!CanGenerateData)
                        {
                            break;
                        }
                        // The inner loop rescans every listed table for each requested name. Its
                        // break leaves only the inner loop, and the outer check then ends the
                        // outer one.
                        for (i = 0; i < dt.Rows.Count; i++)
                        {
                            if (!CanGenerateData)
                            {
                                break;
                            }
                            // Splitting on '_' yields the whole name when there is no underscore,
                            // so plain names such as z4 compare by their full text.
                            string tname = dt.Rows[i]["TableName"].ToString().ToLower();
                            string tname2 = tname.Split('_')[0];
                            if (tname2 == table.ToLower() || tname2 == table.ToLower() + "f" || tname == table.ToLower())
                            {
                                // This branch passes the lower-cased name to DeleteData, while the
                                // no-list branch passes the name as stored.
                                dalZB.DeleteData(tname);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 生成数据
        /// </summary>
        /// <param name="Dqdm">地区代码</param>
        /// <param name="TableName">可以为空表示生成所有表，也可以指定生成表z1-15，附加zb1-15</param>
        /// <returns>生成是否成功</returns>
        public override bool BuildData(string Dqdm, List<string> TableName = null)
        {
            #region gc
            try
            {

                // A null, empty or whitespace-only region code returns false before anything is
                // deleted, and CanGenerateData is left as it was.
                if (Dqdm == null || Dqdm == string.Empty || Dqdm.Trim().Length == 0)
                {
                    return false;
                }
                // Old tables are deleted before the new region code and counters are set. If the
                // flag is false afterwards, the run ends here, with the old tables possibly only
                // partly removed.
                DeleteData(TableName);
                if (!CanGenerateData)
                {
                    return false;
                }
                DQDM = Dqdm;
                // The success list and both counters are reset for each run, because the
                // generators add to them and the progress ratio divides by AllTaskNum.
                buildSuccessTableNames = new List<string>();
                AllTaskNum = 0;
                NowTaskNum = 0;
                // Column mapping and pre-processing must both succeed before any task is planned;
                // each failure clears CanGenerateData.
                if (!DJBDataColumnMapping.GetDJBDataColumnName())
                {
                    CanGenerateData = false;
                    return false;
                }
                // The pre-processor receives the same level flags and the same table list that the
                // task planning below uses.
                if (!new ZBDataPreProcess() { GenerateLevelNum3 = this.GenerateLevelNum3, GenerateLevelNum4 = this.GenerateLevelNum4 }.DataProcess(DQDM, TableName))
                {
                    CanGenerateData = false;
                    return false;
                }
                // The task builder gets the region code twice, once with each level flag, and then
                // the requested tables; a null list is passed through unchanged.
                ZBTaskWorkBuild taskBuild = new ZBTaskWorkBuild();
                taskBuild.SetDQDM(DQDM,GenerateLevelNum3);
                taskBuild.SetDWDM(DQDM, GenerateLevelNum4);
                taskBuild.SetWork(TableName);
                // Either level flag selects the overload with true as its second argument; GLlevel
                // is passed in both cases.
                if (GenerateLevelNum3||GenerateLevelNum4 )
                {
                    if (!taskBuild.BuildWork(this.GLlevel,true))
                    {
                        CanGenerateData = false;
                        return false;
                    }
                }
                else
                {
                    if (!taskBuild.BuildWork(this.GLlevel))
                    {
                        CanGenerateData = false;
                        return false;
                    }
                }

                // These values are static on ZBBase rather than held by this object, and
                // ZBBase.Clear in the finally block runs whatever the outcome.
                ZBBase.GuoLulevel = this.GLlevel;

                // Level 4 takes precedence: with both flags set the value is 4, with only level 3
                // it is 3, and with neither it is empty.
                if (GenerateLevelNum4)
                {
                    ZBBase.SchoolOrXiangjiGuoLuLevel = "4";
                }
                else if (GenerateLevelNum3)
                {
                    ZBBase.SchoolOrXiangjiGuoLuLevel = "3";
                }
                else
                {
                    ZBBase.SchoolOrXiangjiGuoLuLevel = string.Empty;
                }

                // AllTaskNum is set only after planning succeeds, so the generators' progress
                // ratios use the planned total.
                AllTaskNum = taskBuild.GetTaskNumber();
                WorkManage workMgr = new ZBWorkManage();
                // With level 4, the manager gets the per-school generator in addition to the
                // regular one; otherwise only zbGenerator is registered.
                if (GenerateLevelNum4)
                {
                    workMgr.SetXuexiaoWorkstart(zbXuexiaoGenerator);
                    workMgr.SetWorkstart(this.zbGenerator);
                }
                else
                {
                    workMgr.SetWorkstart(this.zbGenerator);
                }
                // Batches run in the order written: the 4 lists first, then 3, 2, 1, 0 and neg1,
                // each as its first list followed by its end list. If SetTaskWorkList returns
                // false, that batch is skipped without running or saving. Otherwise the batch runs
                // and finishSave flushes the saver before the next batch starts. A failure in
                // either step clears CanGenerateData and ends the run.
                if (workMgr.SetTaskWorkList(taskBuild.getTaskList4first()))
                {
                    if (!workMgr.dowork())
                    { CanGenerateData = false; return false; }
                    if (!this.dataSaver.finishSave())
                    {
                        CanGenerateData = false;
                        return false;
                    }
                }
                // Each following block repeats the same run-then-flush pattern with the next list
                // in the sequence.
                if (workMgr.SetTaskWorkList(taskBuild.getTaskList4end()))
                {
                    if (!workMgr.dowork())
                    { CanGenerateData = false; return false; }
                    if (!this.dataSaver.finishSave())
                    {
                        CanGenerateData = false;
                        return false;
                    }
                }
                
                if (workMgr.SetTaskWorkList(taskBuild.getTaskList3first()))
                {
                    if (!workMgr.dowork())
                    { CanGenerateData = false; return false; }
                    if (!this.dataSaver.finishSave())
                    {
                        CanGenerateData = false;
                        return false;
                    }
                }
                if (workMgr.SetTaskWorkList(taskBuild.getTaskList3end()))
                {
                    if (!workMgr.dowork())
                    { CanGenerateData = false; return false; }
                    if (!this.dataSaver.finishSave())
                    {
                        CanGenerateData = false;
                        return false;
                    }
                }
                if (workMgr.SetTaskWorkList(taskBuild.getTaskList2first()))
                {
                    if (!workMgr.dowork())
                    { CanGenerateData = false; return false; }
                    if (!this.dataSaver.finishSave())
                    {
                        CanGenerateData = false;
                        return false;
                    }
                }
                if (workMgr.SetTaskWorkList(taskBuild.getTaskList2end()))
                {
                    if (!workMgr.dowork())
                    { CanGenerateData = false; return false; }
                    if (!this.dataSaver.finishSave())
                    {
                        CanGenerateData = false;
                        return false;
                    }
                }

                if (workMgr.SetTaskWorkList(taskBuild.getTaskList1first()))
                {
                    if (!workMgr.dowork())
                    { CanGenerateData = false; return false; }
                    if (!this.dataSaver.finishSave())
                    {
                        CanGenerateData = false;
                        return false;
                    }
                }
                if (workMgr.SetTaskWorkList(taskBuild.getTaskList1end()))
                {
                    if (!workMgr.dowork())
                    { CanGenerateData = false; return false; }
                    if (!this.dataSaver.finishSave())
                    {
                        CanGenerateData = false;
                        return false;
                    }
                }

                if (workMgr.SetTaskWorkList(taskBuild.getTaskList0first()))
                {
                    if (!workMgr.dowork())
                    { CanGenerateData = false; return false; }
                    if (!this.dataSaver.finishSave())
                    {
                        CanGenerateData = false;
                        return false;
                    }
                }
                if (workMgr.SetTaskWorkList(taskBuild.getTaskList0end()))
                {
                    if (!workMgr.dowork())
                    {
                        CanGenerateData = false; return false;
                    }
                    if (!this.dataSaver.finishSave())
                    {
                        CanGenerateData = false;   
                        return false;
                    }
                }
                // The neg1 lists are the last pair, processed after level 0.
                if (workMgr.SetTaskWorkList(taskBuild.getTaskListneg1first()))
                {
                    if (!workMgr.dowork())
                    {
                        CanGenerateData = false; return false;
                    }
                    if (!this.dataSaver.finishSave())
                    {
                        CanGenerateData = false;
                        return false;
                    }
                }
                if (workMgr.SetTaskWorkList(taskBuild.getTaskListneg1end()))
                {
                    if (!workMgr.dowork())
                    {
                        CanGenerateData = false; return false;
                    }
                    if (!this.dataSaver.finishSave())
                    {
                        CanGenerateData = false;
                        return false;
                    }
                }
                // True means that every batch not skipped both ran and saved.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by a task list getter or the saver, is
                // logged and turned into a false result with the flag cleared.
                log.Error("error", ex);
                CanGenerateData = false;
                return false;
            }
            finally
            {
                // Runs on every exit, including the early return for a bad region code, so
                // ZBBase.Clear is called after each run.
                ZBBase.Clear();
            }
            #endregion
        }
       
       
        /// <summary>
        /// Called by the work manager for one table of one region. It picks the ZBBase subclass by
        /// dbname, configures it from this object's settings, reports progress, fills it, saves it
        /// and records the name. An unknown name, a fill failure, a save failure or an exception
        /// clears CanGenerateData and returns false.
        /// </summary>
        protected bool zbGenerator(string dqdm,string dqmc, string dbname, int levelnum, ConnectionBase conn)
        {
            ZBBase z=null;
            try
            {
                // Every case passes the same six registry-derived arguments plus the region code,
                // name and level; only the class differs.
                switch (dbname)
                {
                    case "z1":
                        z = new Z1(dqdm,dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z2":
                        z = new Z2(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z3":
                        z = new Z3(dqdm,dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z3j":
                        z = new Z3J(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z4":
                        z = new Z4(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z4a":
                       z = new Z4A(dqdm,dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z4b":
                        z = new Z4B(dqdm,dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z4c":
                        z = new Z4C(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z4d":
                        z = new Z4D(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z4j":
                        z = new Z4J(dqdm,dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z4ja":
                        z = new Z4JA(dqdm,dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z4jb":
                        z = new Z4JB(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z4jc":
                        z = new Z4JC(dqdm,dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z4jd":
                       z = new Z4JD(dqdm,dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z5":
                        z = new Z5(dqdm,dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z6":
                        z = new Z6(dqdm,dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z7":
                        z = new Z7(dqdm,dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z8_1":
                        z = new Z8_1(dqdm,dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z8_2":
                        z = new Z8_2(dqdm,dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z9":
                        z = new Z9(dqdm,dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z10":
                        z = new Z10(dqdm,dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z11":
                       z = new Z11(dqdm,dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z12":
                        z = new Z12(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z13":
                        z = new Z13(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z14":
                        z = new Z14(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "z15":
                        z = new Z15(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                        break;
                    case "zb1":
                        z = new Zb1(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef);
                         break;
                    // A name outside the switch returns false before any table object exists, so
                    // nothing is logged for it.
                    default:
                        CanGenerateData = false;
                        return false;
                }
                // The connection comes from the caller; everything else is copied from this
                // object's settings onto the new table object.
                z.Conn = conn;
                z.GenerateLevelNum3 = this.GenerateLevelNum3;
                z.GenerateLevelNum4 = this.GenerateLevelNum4;
                z.IsXZHZ = this.IsXZHZ;
                z.XZQH = this.XZQH;
                z.SXMZ = this.SXMZ;
                z.GMLQ = this.GMLQ;
                z.BJSX = this.BJSX;
                z.JJSX = this.JJSX;
                z.LPTK = this.LPTK;
                z.DQBS = this.DQBS;
                z.XxdmsXzhz = this.XxdmsXzhz;
                z.XxlbdmsXzhz = this.XxlbdmsXzhz;
                z.LsgxdmsXzhz = this.LsgxdmsXZHZ;
                z.CxfldmsXzhz = this.CxfldmsXZHZ;
                // Each delimited filter is trimmed at its ends and split on ASCII or full-width
                // commas and semicolons; null or empty gives null. For example, "11, 12；13"
                // becomes 11, " 12" and 13, keeping the inner space because only the whole string
                // is trimmed.
                z.GxsxdmXzhz = string.IsNullOrEmpty(GXSX) ? null : GXSX.Trim().Split(',', ';', '，', '；').ToList();
                z.XxbsXzhz = string.IsNullOrEmpty(XXBS) ? null : XXBS.Trim().Split(',', ';', '，', '；').ToList();
                z.MzxxXzhz = string.IsNullOrEmpty(MZXX) ? null : MZXX.Trim().Split(',', ';', '，', '；').ToList();
                z.PhxXzhz = string.IsNullOrEmpty(PHX) ? null : PHX.Trim().Split(',', ';', '，', '；').ToList();
                z.ZHLGXzhz = string.IsNullOrEmpty(ZHLG) ? null : ZHLG.Trim().Split(',', ';', '，', '；').ToList();
                // NowTaskNum advances only when a listener is attached, so without one the counter
                // stays at the zero BuildData set.
                if (updatepro != null)
                {
                    NowTaskNum++;
                    provalue = Convert.ToDouble(NowTaskNum) / AllTaskNum;
                    // Builds the display label for the table: z4jd becomes Z4JD, then 教财综4JD, then
                    // 教财综4简D, and zb1 becomes 教财综补1. Unlike the saver's handler, this chain does
                    // not replace F or strip _XZHZ.
                    string dbtemp = dbname.ToUpper().Replace("ZB", "教财综补").Replace("Z", "教财综").Replace("J", "简");
                    procontent = string.Format("生成_{0}_{1}表", dqmc, dbtemp);
                    // The callback is invoked under a lock on this object, the same lock that
                    // guards buildSuccessTableNames.
                    lock (this)
                    {
                        updatepro(procontent, provalue, NowTaskNum, AllTaskNum);
                    }
                }
                // A false result from GetZBData is logged with the table's ZBBH before the flag is
                // cleared.
                if (!z.GetZBData())
                {
                    log.ErrorFormat("地区:{0} 综表:{1} 生成失败，返回出现错误", dqdm, z.ZBBH);
                    CanGenerateData = false;
                    return false;
                }
                // The filled data goes to the shared saver together with this name's two registry
                // numbers.
                if (!dataSaver.DataTableSave(z.GetSaveData(), ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf))
                {
                    CanGenerateData = false;
                    return false;
                }
                // The Contains check keeps each table name in the list once, even when several
                // calls succeed for the same table.
                lock (this)
                {
                    if (!buildSuccessTableNames.Contains(dbname))
                    {
                        buildSuccessTableNames.Add(dbname);
                    }
                }
            }
            catch (Exception ex)
            {
                // The message reads ZBBH from the table object when it was created before the
                // failure, and the requested table name otherwise.
                log.Error(string.Format("地区:{0} 综表:{1} 生成失败，返回出现错误", dqdm, z == null ? (object)dbname : z.ZBBH), ex);
                CanGenerateData = false;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 注意有不存在研究生的学校，travelBywbAbcPerson方法中判断是否是数据表，返回例子数，如果不存在该数据表返回false
        /// 所以调用该方法之前需要先判断是否该学校存在数据表，然后再进行生成xiaob
        /// </summary>
        protected bool zbXuexiaoGenerator(string dqdm, string dqmc, string dbname, int levelnum, ConnectionBase conn,string dwdm=null)
        {
            // Per-school counterpart of zbGenerator, registered only when GenerateLevelNum4 is
            // set. It differs in two ways: the optional dwdm is passed to every table constructor,
            // and the switch accepts fewer names.
            ZBBase z = null;
            try
            {
                switch (dbname)
                {
                    case "z1":
                        z = new Z1(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z2":
                        z = new Z2(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z3":
                        z = new Z3(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z3j":
                        z = new Z3J(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z4":
                        z = new Z4(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z4a":
                        z = new Z4A(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z4b":
                        z = new Z4B(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z4c":
                        z = new Z4C(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z4d":
                        z = new Z4D(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z4j":
                        z = new Z4J(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z4ja":
                        z = new Z4JA(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z4jb":
                        z = new Z4JB(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z4jc":
                        z = new Z4JC(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z4jd":
                        z = new Z4JD(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z5":
                        z = new Z5(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z6":
                        z = new Z6(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z11":
                        z = new Z11(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z12":
                        z = new Z12(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z13":
                        z = new Z13(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "z15":
                        z = new Z15(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    case "zb1":
                        z = new Zb1(dqdm, dqmc, levelnum, ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf, ZBinforlist[dbname].Tablename, ZBinforlist[dbname].Tablenamef, dwdm);
                        break;
                    // z7, z8_1, z8_2, z9, z10 and z14 have no case here, so a request for any of
                    // them lands in this default, clears CanGenerateData and returns false.
                    default:
                        CanGenerateData = false;
                        return false;
                }
                // The same settings as in zbGenerator are copied across, so a new filter has to be
                // added in both methods to reach every table object.
                z.Conn = conn;
                z.GenerateLevelNum3 = this.GenerateLevelNum3;
                z.GenerateLevelNum4 = this.GenerateLevelNum4;
                z.IsXZHZ = this.IsXZHZ;
                z.XZQH = this.XZQH;
                z.SXMZ = this.SXMZ;
                z.GMLQ = this.GMLQ;
                z.BJSX = this.BJSX;
                z.JJSX = this.JJSX;
                z.LPTK = this.LPTK;
                z.DQBS = this.DQBS;
                z.XxdmsXzhz = this.XxdmsXzhz;
                z.XxlbdmsXzhz = this.XxlbdmsXzhz;
                z.LsgxdmsXzhz = this.LsgxdmsXZHZ;
                z.CxfldmsXzhz = this.CxfldmsXZHZ;
                z.GxsxdmXzhz = string.IsNullOrEmpty(GXSX) ? null : GXSX.Trim().Split(',', ';', '，', '；').ToList();
                z.XxbsXzhz = string.IsNullOrEmpty(XXBS) ? null : XXBS.Trim().Split(',', ';', '，', '；').ToList();
                z.MzxxXzhz = string.IsNullOrEmpty(MZXX) ? null : MZXX.Trim().Split(',', ';', '，', '；').ToList();
                z.PhxXzhz = string.IsNullOrEmpty(PHX) ? null : PHX.Trim().Split(',', ';', '，', '；').ToList();
                z.ZHLGXzhz = string.IsNullOrEmpty(ZHLG) ? null : ZHLG.Trim().Split(',', ';', '，', '；').ToList();
                // Shares NowTaskNum with zbGenerator, so both generators advance one common
                // progress count against the same AllTaskNum.
                if (updatepro != null)
                {
                    NowTaskNum++;
                    provalue = Convert.ToDouble(NowTaskNum) / AllTaskNum;
                    string dbtemp = dbname.ToUpper().Replace("ZB", "教财综补").Replace("Z", "教财综").Replace("J", "简");
                    procontent = string.Format("生成_{0}_{1}表", dqmc, dbtemp);
                    lock (this)
                    {
                        updatepro(procontent, provalue, NowTaskNum, AllTaskNum);
                    }
                }
                if (!z.GetZBData())
                {
                    log.ErrorFormat("地区:{0} 综表:{1} 生成失败，返回出现错误", dqdm, z.ZBBH);
                    CanGenerateData = false;
                    return false;
                }
                // Saved through the same DataSaveZB as the regional tables, with the same registry
                // numbers.
                if (!dataSaver.DataTableSave(z.GetSaveData(), ZBinforlist[dbname].Znum, ZBinforlist[dbname].Znumf))
                {
                    CanGenerateData = false;
                    return false;
                }
                // Records dbname, not dwdm, so the success list names tables rather than schools.
                lock (this)
                {
                    if (!buildSuccessTableNames.Contains(dbname))
                    {
                        buildSuccessTableNames.Add(dbname);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("地区:{0} 综表:{1} 生成失败，返回出现错误", dqdm, z == null ? (object)dbname : z.ZBBH), ex);
                CanGenerateData = false;
                return false;
            }
            return true;
        }
    }
}
