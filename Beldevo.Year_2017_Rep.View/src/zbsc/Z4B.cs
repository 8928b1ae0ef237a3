/*
 * Builds the z4b indicator tables for one area or unit and stores each finished DataTable in
 * DataSave under a "name$lsjbdm" key. Four static dictionaries, filled once in the static
 * constructor, say which tables exist and how each is made: entries flagged by Buildway are
 * computed from source tables loaded through SelectDJB, and the rest are passed to CreateDataByAdd
 * with a list of other table keys. GetZBData_ex must run first. It loads the source tables,
 * creates DataSave and builds the first-stage main (Z) and auxiliary (ZF) tables. GetZBDataFinal
 * or GetZBProvinceCityDataFinal then point the base dictionaries at the Final sets and add the
 * higher-level sums, whose keys name tables the first stage already stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.View;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.DataAccess;
using log4net;
using System.Data;
namespace Beldevo.Year_2017_Rep.View.zbsc
{
    /// <summary>
    /// 指标4b:各类高等教育、各类学校的本科生、研究生数和本、专科招生数
    /// </summary>
    public class Z4B : ZBBase
    {
        /// <summary>
        /// First-stage build plan for the main tables, keyed "name$lsjbdm". The field is static, so
        /// every instance shares it, and the instance constructor hands this same dictionary to
        /// ZbbuildinfoZ by reference.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocal;
        /// <summary>
        /// Auxiliary-table counterpart of ZbbuildinfoZlocal. It has the same entries, with an "f"
        /// added to every table name, and is handed to ZbbuildinfoZF.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZFlocal;
        /// <summary>
        /// Second-stage main-table plan used by the Final methods. Every entry has Buildway false,
        /// so each one only sums tables named by key.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocalFinal;
        /// <summary>
        /// Second-stage auxiliary-table plan, the "f" mirror of ZbbuildinfoZlocalFinal.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZFlocalFinal;
        /// <summary>
        /// Runs once per type, before the first use. Each dictionary key is the table name and the
        /// lsjbdm value joined by '$', which is the same form the build methods use for DataSave
        /// keys.
        /// </summary>
        static Z4B()
        {
            ZbbuildinfoZlocal = new Dictionary<string, ZBInfodetial>();
            // Entries with lsjbdm "1" take an lsgxdm1x relation code, and their "2" twins take the
            // matching lsgxdm2x code. The final true sets Buildway, so CreateDataZ or CreateDataZF
            // computes them from source data.
            ZbbuildinfoZlocal.Add("z4b_1_1$1", new ZBInfodetial("z4b_1_1", "1", lsgxdm11, true));
            ZbbuildinfoZlocal.Add("z4b_1_1$2", new ZBInfodetial("z4b_1_1", "2", lsgxdm21, true));
            ZbbuildinfoZlocal.Add("z4b_1_2$1", new ZBInfodetial("z4b_1_2", "1", lsgxdm12, true));
            ZbbuildinfoZlocal.Add("z4b_1_2$2", new ZBInfodetial("z4b_1_2", "2", lsgxdm22, true));
            ZbbuildinfoZlocal.Add("z4b_2$1", new ZBInfodetial("z4b_2", "1", lsgxdm14, true));
            ZbbuildinfoZlocal.Add("z4b_2$2", new ZBInfodetial("z4b_2", "2", lsgxdm24, true));
            // z4b_3 only has an lsjbdm "2" entry. That is why z4b$2 in the Final set lists
            // z4b_3$2, while z4b$1 lists just z4b_1$1 and z4b_2$1.
            ZbbuildinfoZlocal.Add("z4b_3$2", new ZBInfodetial("z4b_3", "2", lsgxdm25, true));
            // One list object is reused for every sum entry. It is filled with the keys to add,
            // passed to the ZBInfodetial constructor, and then cleared before the next entry.
            List<string> list = new List<string>();
            list.Add("z4b_1_1$2");
            list.Add("z4b_1_1$1");
            // The "$0" entry names the "$2" and "$1" keys of the same table, and it is added after
            // both of them. The build loops walk the dictionaries, so the parts come up before
            // their sum.
            ZbbuildinfoZlocal.Add("z4b_1_1$0", new ZBInfodetial("z4b_1_1", "0", list, false));
            list.Clear();
            list.Add("z4b_2$2");
            list.Add("z4b_2$1");
            ZbbuildinfoZlocal.Add("z4b_2$0", new ZBInfodetial("z4b_2", "0", list, false));
            list.Clear();
            // The list is already empty here, after the Clear above, so the auxiliary sums below
            // start from a clean list.
            ZbbuildinfoZFlocal = new Dictionary<string, ZBInfodetial>();
            ZbbuildinfoZFlocal.Add("z4b_1_1f$1", new ZBInfodetial("z4b_1_1f", "1", lsgxdm11, true));
            ZbbuildinfoZFlocal.Add("z4b_1_1f$2", new ZBInfodetial("z4b_1_1f", "2", lsgxdm21, true));
            ZbbuildinfoZFlocal.Add("z4b_1_2f$1", new ZBInfodetial("z4b_1_2f", "1", lsgxdm12, true));
            ZbbuildinfoZFlocal.Add("z4b_1_2f$2", new ZBInfodetial("z4b_1_2f", "2", lsgxdm22, true));
            ZbbuildinfoZFlocal.Add("z4b_2f$1", new ZBInfodetial("z4b_2f", "1", lsgxdm14, true));
            ZbbuildinfoZFlocal.Add("z4b_2f$2", new ZBInfodetial("z4b_2f", "2", lsgxdm24, true));
            ZbbuildinfoZFlocal.Add("z4b_3f$2", new ZBInfodetial("z4b_3f", "2", lsgxdm25, true));

            list.Add("z4b_1_1f$2");
            list.Add("z4b_1_1f$1");
            ZbbuildinfoZFlocal.Add("z4b_1_1f$0", new ZBInfodetial("z4b_1_1f", "0", list, false));
            list.Clear();
            list.Add("z4b_2f$2");
            list.Add("z4b_2f$1");
            ZbbuildinfoZFlocal.Add("z4b_2f$0", new ZBInfodetial("z4b_2f", "0", list, false));
            list.Clear();

            // The Final set only references keys from the first stage or keys added earlier in
            // this same set. For example, z4b_1$2 uses z4b_1_1$2 from the first stage and
            // z4b_1_2$2.
            ZbbuildinfoZlocalFinal = new Dictionary<string, ZBInfodetial>();
            list.Add("z4b_1_2$2");
            list.Add("z4b_1_2$1");
            // z4b_1_2 gets its "$0" sum here in the second stage, not in the first. Unlike
            // z4b_1_1$0 and z4b_2$0, it is therefore built only when a Final method runs.
            ZbbuildinfoZlocalFinal.Add("z4b_1_2$0", new ZBInfodetial("z4b_1_2", "0", list, false));
            list.Clear();

            list.Add("z4b_1_1$2");
            list.Add("z4b_1_2$2");
            // z4b_1 exists only as a sum. Its "$2" and "$1" entries each add the z4b_1_1 and
            // z4b_1_2 tables that share the same lsjbdm.
            ZbbuildinfoZlocalFinal.Add("z4b_1$2", new ZBInfodetial("z4b_1", "2", list, false));
            list.Clear();
            list.Add("z4b_1_1$1");
            list.Add("z4b_1_2$1");
            ZbbuildinfoZlocalFinal.Add("z4b_1$1", new ZBInfodetial("z4b_1", "1", list, false));
            list.Clear();

            list.Add("z4b_1$1");
            list.Add("z4b_1$2");
            ZbbuildinfoZlocalFinal.Add("z4b_1$0", new ZBInfodetial("z4b_1", "0", list, false));
            list.Clear();

            list.Add("z4b_1$2");
            list.Add("z4b_2$2");
            list.Add("z4b_3$2");
            // The top-level z4b$2 adds the "2" tables of z4b_1, z4b_2 and z4b_3. It relies on
            // z4b_1$2 having been added to this dictionary above.
            ZbbuildinfoZlocalFinal.Add("z4b$2", new ZBInfodetial("z4b", "2", list, false));
            list.Clear();
            list.Add("z4b_1$1");
            list.Add("z4b_2$1");
            ZbbuildinfoZlocalFinal.Add("z4b$1", new ZBInfodetial("z4b", "1", list, false));
            list.Clear();

            list.Add("z4b$1");
            list.Add("z4b$2");
            // z4b$0 comes last because it needs both z4b$1 and z4b$2, which are entered just
            // before it.
            ZbbuildinfoZlocalFinal.Add("z4b$0", new ZBInfodetial("z4b", "0", list, false));
            list.Clear();

            // Same layout as ZbbuildinfoZlocalFinal, with "f" names, so both stages are built the
            // same way for the auxiliary tables.
            ZbbuildinfoZFlocalFinal = new Dictionary<string, ZBInfodetial>();
            list.Add("z4b_1_2f$2");
            list.Add("z4b_1_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z4b_1_2f$0", new ZBInfodetial("z4b_1_2f", "0", list, false));
            list.Clear();

            list.Add("z4b_1_1f$2");
            list.Add("z4b_1_2f$2");
            ZbbuildinfoZFlocalFinal.Add("z4b_1f$2", new ZBInfodetial("z4b_1f", "2", list, false));
            list.Clear();
            list.Add("z4b_1_1f$1");
            list.Add("z4b_1_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z4b_1f$1", new ZBInfodetial("z4b_1f", "1", list, false));
            list.Clear();

            list.Add("z4b_1f$1");
            list.Add("z4b_1f$2");
            ZbbuildinfoZFlocalFinal.Add("z4b_1f$0", new ZBInfodetial("z4b_1f", "0", list, false));
            list.Clear();

            list.Add("z4b_1f$2");
            list.Add("z4b_2f$2");
            list.Add("z4b_3f$2");
            ZbbuildinfoZFlocalFinal.Add("z4bf$2", new ZBInfodetial("z4bf", "2", list, false));
            list.Clear();
            list.Add("z4b_1f$1");
            list.Add("z4b_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z4bf$1", new ZBInfodetial("z4bf", "1", list, false));
            list.Clear();

            list.Add("z4bf$1");
            list.Add("z4bf$2");
            ZbbuildinfoZFlocalFinal.Add("z4bf$0", new ZBInfodetial("z4bf", "0", list, false));
        }
        /// <summary>
        /// Per-instance log4net logger. GetZBData_ex writes to it when it catches an exception.
        /// </summary>
        private ILog log = log4net.LogManager.GetLogger(typeof(Z4B));
        /// <summary>
        /// Basic-unit table. Only GetZBData_ex assigns it, in three of its branches, and only
        /// CreateDataQita reads it. When none of those branches match, it is not reassigned.
        /// </summary>
        private DataTable jbDataTable;
        /// <summary>
        /// All parameters are passed on unchanged to ZBBase. This constructor only sets the
        /// indicator code and the first-stage build plans.
        /// </summary>
        public Z4B(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef, string dwdm = null)
            :base(dqdm,dqmc,levelnumber,znum,znumf,tablename,tablenamef,dwdm)
        {
            ZBBH = "z4b";
            // These are reference assignments, so every Z4B instance points at the same static
            // dictionaries until a Final method swaps in the second-stage sets.
            ZbbuildinfoZ = ZbbuildinfoZlocal;
            ZbbuildinfoZF = ZbbuildinfoZFlocal;
        }
        /// <summary>
        /// First-stage build. It loads the source tables, picks the basic-unit table for the
        /// current level, then makes every entry of ZbbuildinfoZ with Znum and every entry of
        /// ZbbuildinfoZF with Znumf. It returns false on the first step that fails. Any exception
        /// is logged and also turned into false.
        /// </summary>
        protected override bool GetZBData_ex()
        {
            try
            {
                //1.获取基本单位数据
                if (!GetJBDJData()) return false;
                //获取基础数据
                if (LevelNumber == 2 && string.IsNullOrEmpty(ZBBase.SchoolOrXiangjiGuoLuLevel))//市级数据
                {
                    // This branch applies when LevelNumber is 2 and SchoolOrXiangjiGuoLuLevel is
                    // empty. IsXZHZ decides whether SelectJB gets the extra filter values or nine
                    // nulls.
                    if (IsXZHZ)
                    {
                        jbDataTable = dalzb.SelectJB(DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS, LsgxdmsXzhz); //行政汇总时，需要的附加参数
                    }
                    else
                    {
                        jbDataTable = dalzb.SelectJB(DQDM, null, null, null, null, null, null, null, null);
                    }
                }
                else if (ZBBase.GuoLulevel == "0" || ZBBase.GuoLulevel == "1")//国家校汇总
                {
                    // GuoLulevel "0" or "1" is only tested when the level-2 branch above did not
                    // apply. It loads by area code alone.
                    jbDataTable = dalzb.SelectJB(DQDM);
                }
                //学校不过滤才会计算[学校代码以999结尾、乡级或县级学校过录]需要，省级学校过滤也需要
                else if (DQDM.EndsWith("99A") || (LevelNumber == 2 && !DQDM.EndsWith("0000")))//学校或者市级直属校
                {
                    // Example: a DQDM ending in "99A", or a level-2 code not ending in "0000",
                    // takes this branch with the filter flag set. Any other case leaves
                    // jbDataTable as it was, and CreateDataQita then skips its correction when the
                    // table is null.
                    jbDataTable = dalzb.SelectJB(DQDM, true); //需要过滤中间表中的单位为国家校的数据
                }
                //2.建表
                DataSave = new Dictionary<string, DataTable>();
                // DataSave was replaced just above, so any tables from an earlier call are dropped
                // rather than merged.
                DataTable table = null;
                // Entries with Buildway false list, in Addtablename, keys in the same
                // "name$lsjbdm" form this loop uses to store tables in DataSave. Each of those
                // entries was added to the dictionary after the entries it names.
                foreach (string s in ZbbuildinfoZ.Keys)
                {
                     table = null;
                    //2.1创建table
                    if (!CreateTable(ZbbuildinfoZ[s].Tablenamedetial, Znum, out table))
                    {
                        return false;
                    }
                    //2.2插入数据
                    if (ZbbuildinfoZ[s].Buildway)//按关系数据创建
                    {
                        // Relation entries pass their lsgxdm code to CreateDataZ, which fills the
                        // numbered rows from the j1_3/j1_3f2 and j2_3/j2_3f source tables.
                        if (!CreateDataZ(ZbbuildinfoZ[s].Tablenamedetial, ZbbuildinfoZ[s].Lsjbdm, Znum, ZbbuildinfoZ[s].Lsgxdm, ref table))
                        {
                            return false;
                        }
                    }
                    else//按已有的数据叠加创建
                    {

                        if (!CreateDataByAdd(ZbbuildinfoZ[s].Tablenamedetial, ZbbuildinfoZ[s].Lsjbdm, Znum, ZbbuildinfoZ[s].Addtablename, ref table))
                        {
                            return false;
                        }
                    }
                    // A null table aborts the whole build with false, and the finally block still
                    // runs.
                    if (table == null)//不需要存表
                    {
                        return false;
                    }
                    // DataSave.Add throws on a repeated key. The catch below then turns that into
                    // false, so each dictionary key must produce a distinct table name and lsjbdm
                    // pair.
                    DataSave.Add(ZbbuildinfoZ[s].Tablenamedetial + '$' + ZbbuildinfoZ[s].Lsjbdm, table);

                }
                DataTable tableF = null;
                // Same steps as the main loop, but the column count comes from Znumf and relation
                // entries go to CreateDataZF, whose row layout differs from CreateDataZ.
                foreach (string s in ZbbuildinfoZF.Keys)
                {
                    tableF = null;
                    //2.1创建table
                    if (!CreateTable(ZbbuildinfoZF[s].Tablenamedetial, Znumf, out tableF))
                    {
                        return false;
                    }
                    //2.2插入数据
                    if (ZbbuildinfoZF[s].Buildway)//按关系数据创建
                    {
                        if (!CreateDataZF(ZbbuildinfoZF[s].Tablenamedetial, ZbbuildinfoZF[s].Lsjbdm, Znumf, ZbbuildinfoZF[s].Lsgxdm, ref tableF))
                        {
                            return false;
                        }
                    }
                    else//按已有的数据叠加创建
                    {

                        if (!CreateDataByAdd(ZbbuildinfoZF[s].Tablenamedetial, ZbbuildinfoZF[s].Lsjbdm, Znumf, ZbbuildinfoZF[s].Addtablename, ref tableF))
                        {
                            return false;
                        }
                    }
                    if (tableF == null)//不需要存表
                    {
                        return false;
                    }
                    DataSave.Add(ZbbuildinfoZF[s].Tablenamedetial + '$' + ZbbuildinfoZF[s].Lsjbdm, tableF);

                }
                
                // Success here means DataSave holds one table for every first-stage key of both
                // dictionaries.
                return true;
            }
            catch (Exception ex)
            {
                // Every exception, including a too-small result array or a missing DJDataTable
                // key, ends up here as a logged error and a false result.
                log.Error("error", ex);
                return false;
            }
            finally
            {
                // Runs on every exit path, including each early return false, so the intermediate
                // tables and jb1table are cleared whether or not the build succeeded.
                ClearJtable();
                if (jb1table != null)
                    jb1table.Clear();
                
            }
        }
        /// <summary>
        /// 获取基本单位数据
        /// </summary>
        private bool GetJBDJData()
        {
            // Fills the four source tables that the Create methods read and registers them in
            // DJDataTable. Only when a school- or village-level filter is set and DQDM passes the
            // 9-character test below are the two "f" tables skipped.
            if (!string.IsNullOrEmpty(ZBBase.SchoolOrXiangjiGuoLuLevel))//校级或乡级汇总
            {
                // Example: "110000000" matches because characters 2–8 are all '0', and "110100000"
                // matches because characters 4–8 are '0'. "110101000" matches neither test and
                // takes the else branch.
                if (DQDM.Length == 9 && (DQDM.Substring(2, 7) == "0000000" || DQDM.Substring(4, 5) == "00000"))//学校不用去找国、省级学校，研究生表名用普通高等学校统计生总表1，2代表
                {
                    //普通高校统计生总表1、2
                    j1_3table = dalzb.SelectDJB(j1_3djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                    // In this branch, j1_3f2table and j2_3ftable are not reloaded. The Create
                    // methods read them from DJDataTable and treat a null table as contributing no
                    // rows.
                    j2_3table = dalzb.SelectDJB(j2_3djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                }
                else
                {
                    //普通高校统计生总表1、2
                    j1_3table = dalzb.SelectDJB(j1_3djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                    //研究生在全国普通高等学校统计生总表(1)研究生（3）
                    j1_3f2table = dalzb.SelectDJB(j1_3f2dj_z4name, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                    //普通高校统计生总表2
                    j2_3table = dalzb.SelectDJB(j2_3djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                    //研究生在全国普通高等学校统计生总表(1)研究生（3）
                    j2_3ftable = dalzb.SelectDJB(j2_3fdj_z4name, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                }
            }
            else
            {
                //普通高校统计生总表1、2
                j1_3table = dalzb.SelectDJB(j1_3djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                //研究生在全国普通高等学校统计生总表(1)研究生（3）
                j1_3f2table = dalzb.SelectDJB(j1_3f2dj_z4name, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                //普通高校统计生总表2
                j2_3table = dalzb.SelectDJB(j2_3djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                //研究生在全国普通高等学校统计生总表(1)研究生（3）
                j2_3ftable = dalzb.SelectDJB(j2_3fdj_z4name, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
            }
            // DJDataTable is rebuilt on every call, and the Create methods index it by these
            // names, so every name they read must be added here. Dictionary.Add throws if any two
            // of the six name fields are equal.
            DJDataTable = new Dictionary<string, DataTable>();
            DJDataTable.Add(j1_3djname, j1_3table);
            DJDataTable.Add(j1_3f2dj_z4name, j1_3f2table);
            DJDataTable.Add(j2_3djname, j2_3table);
            DJDataTable.Add(j2_3fdj_z4name, j2_3ftable);
            // The two "_all" tables are registered here, but this method never assigns them.
            DJDataTable.Add(j2_3f_all_z4djname, j2_3f_all_z4table);
            DJDataTable.Add(j1_3f2_all_z4djname, j1_3f2_all_z4table);

            // The method always reports success. A failing SelectDJB surfaces as an exception,
            // which the try in GetZBData_ex catches.
            return true;
        }
        /// <summary>
        /// 创建正表关系数据
        /// </summary>
        private bool CreateDataZ(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            //博士研究生
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm111, number), lsjbdm, 4);
            //硕士研究生
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, (xxlbdm112 + or + xxlbdm113), number), lsjbdm, 5);
            //普通本科（五年制）
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm113, number), lsjbdm, 6);
            //普通本科（四年制）
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm12, number), lsjbdm, 7);
            //预科生
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm21, string.Empty, number), lsjbdm, 9);
            //成人本科
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, string.Empty, number), lsjbdm, 10);
            //三年制
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, cxfldmnot11, number), lsjbdm, 11);
            //第二学士学位
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm23, string.Empty, number), lsjbdm, 12);
            //留学生
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm24, string.Empty, number), lsjbdm, 13);
            //高职（专科）++
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, string.Empty, number), lsjbdm, 16);
            //高职（专科）++
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, cxfldmnot11, number), lsjbdm, 17);

            //高职（专科）--
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, (xxlbdm413 + or + xxlbdm416), string.Empty, number), lsjbdm, 18);
            // Each Addrow places one computed value array into the numbered row of dt for this
            // lsjbdm. Rows 18 and 19 use the same school codes, but row 19 adds the cxfldmnot11
            // filter, so it counts a subset of row 18.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, (xxlbdm413 + or + xxlbdm416), cxfldmnot11, number), lsjbdm, 19);
            //中专生
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm42, string.Empty, number), lsjbdm, 20);
            //全日制
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, string.Empty, number), lsjbdm, 22);
            // Rows 22/23 follow the same narrowing pattern, as do rows 10/11 and 16/17. Row 6
            // likewise takes only xxlbdm113, one of row 5's two codes.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, cxfldmnot11, number), lsjbdm, 23);
            //非全日制
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm62, string.Empty, number), lsjbdm, 24);
            //普通
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm71, string.Empty, number), lsjbdm, 26);
            //成人
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm72, string.Empty, number), lsjbdm, 27);
            //技术学校
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, string.Empty, number), lsjbdm, 28);
            // Rows 28/29 repeat that pattern. Rows 6, 11, 17, 19, 23 and 29 are all filled, but
            // none is listed as a source of any derived row below, so they do not enter the
            // totals.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, cxfldmnot11, number), lsjbdm, 29);
            //其他中等教育机构
            //普通+
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm91, string.Empty, number), lsjbdm, 30);
            //成人+
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm92, string.Empty, number), lsjbdm, 31);

            //其他+++
            if (name == "z4b_1_2")
            {
                //特殊教育学校  工读学校 盲聋哑学校 技工学校 其他
                Addrow(ref dt, CreateDataQita(name, lsgxdm, (xxlbdm931 + or + xxlbdm932 + or + xxlbdm933 + or + xxlbdm934 + or + xxlbdm941), lsjbdm, number), lsjbdm, 32);
            }
            else
            {
                //特殊教育学校  工读学校 盲聋哑学校 技工学校 其他
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, (xxlbdm931 + or + xxlbdm932 + or + xxlbdm933 + or + xxlbdm934 + or + xxlbdm941), string.Empty, number), lsjbdm, 32);

            }
            //预科校：普通+成人
            List<int> list = new List<int>();
            // AddByrow receives a target row number, the lsjbdm value and a list of source row
            // numbers. One list is reused and cleared between calls. Here row 3 is assembled from
            // rows 4 and 5.
            list.Add(4);
            list.Add(5);
            AddByrow(ref dt, 3, lsjbdm, list);
            //留学生
            list.Clear();
            // Row 15 comes from rows 16 and 18. It has to be assembled before row 14, which lists
            // it as a source.
            list.Add(16);
            list.Add(18);
            AddByrow(ref dt, 15, lsjbdm, list);
            //本科生
            list.Clear();
            // Row 2 lists row 3, which was assembled above, together with data row 7.
            list.Add(3);
            list.Add(7);
            AddByrow(ref dt, 2, lsjbdm, list);
            //高职专科
            list.Clear();
            // Row 8 draws on data rows 9, 10, 12 and 13. It leaves out row 11, the narrowed
            // variant of row 10.
            list.Add(9);
            list.Add(10);
            list.Add(12);
            list.Add(13);
            AddByrow(ref dt, 8, lsjbdm, list);
            //高等学历
            list.Clear();
            // Row 14 combines derived row 15 with data row 20.
            list.Add(15);
            list.Add(20);
            AddByrow(ref dt, 14, lsjbdm, list);
            //全日制
            list.Clear();
            list.Add(22);
            list.Add(24);
            AddByrow(ref dt, 21, lsjbdm, list);
            //普通
            list.Clear();
            list.Add(26);
            list.Add(27);
            AddByrow(ref dt, 25, lsjbdm, list);
            //普通
            list.Clear();
            // Row 1 is assembled last because five of its sources (2, 8, 14, 21 and 25) are
            // themselves derived rows. The rest are data rows 28, 30, 31 and 32.
            list.Add(2);
            list.Add(8);
            list.Add(14);
            list.Add(21);
            list.Add(25);
            list.Add(28);
            list.Add(30);
            list.Add(31);
            list.Add(32);
            AddByrow(ref dt, 1, lsjbdm, list);
            list.Clear();
            list = null; 
            // The method always returns true. Failures inside the helpers propagate as exceptions
            // to GetZBData_ex.
            return true;
        }
        /// <summary>
        /// 创建副表关系数据
        /// </summary>
        private bool CreateDataZF(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            //博士研究生
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm111, number), lsjbdm, 4);
            //硕士研究生
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, (xxlbdm112 + or + xxlbdm113), number), lsjbdm, 5);
            //普通本科（五年制）
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm113, number), lsjbdm, 6);
            //普通本科（四年制）
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm12, number), lsjbdm, 7);
            //预科生
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm21, string.Empty, number), lsjbdm, 10);
            //成人本科
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, string.Empty, number), lsjbdm, 11);
            //三年制
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, cxfldmnot11, number), lsjbdm, 12);
            //第二学士学位
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm23, string.Empty, number), lsjbdm, 13);
            //留学生
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm24, string.Empty, number), lsjbdm, 14);
            //高职（专科）++
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, string.Empty, number), lsjbdm, 15);
            //高职（专科）++
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, cxfldmnot11, number), lsjbdm, 16);

            //高职（专科）--
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, (xxlbdm413 + or + xxlbdm416), string.Empty, number), lsjbdm, 19);
            // The auxiliary layout differs from CreateDataZ. The same school codes land on other
            // row numbers (xxlbdm21 in row 10 instead of 9), xxlbdm71 and xxlbdm72 are combined in
            // row 23, and the final "other" row 26 also takes xxlbdm42, 62, 91 and 92, which have
            // their own rows in the main table.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, (xxlbdm413 + or + xxlbdm416), cxfldmnot11, number), lsjbdm, 20);
            //全日制
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, string.Empty, number), lsjbdm, 21);
            // Rows 21/22 and 19/20 pair a plain filter with its cxfldmnot11 subset. Rows 20 and 22
            // are used only by derived row 18.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, cxfldmnot11, number), lsjbdm, 22);
            //非全日制
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, (xxlbdm71 + or + xxlbdm72), string.Empty, number), lsjbdm, 23);
            //技术学校
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, string.Empty, number), lsjbdm, 24);
            // Row 25 is the narrowed variant of row 24 and is not listed as a source of any
            // derived row.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, cxfldmnot11, number), lsjbdm, 25);
            //其他中等教育机构

            //其他+++
            if (name == "z4b_1_2f")
            {
                //特殊教育学校,工读学校 盲聋哑学校 技工学校 其他
                Addrow(ref dt, CreateDataQita(name, lsgxdm, (xxlbdm42 + or + xxlbdm62 + or + xxlbdm91 + or + xxlbdm92 + or + xxlbdm931 + or + xxlbdm932 + or + xxlbdm933 + or + xxlbdm934 + or + xxlbdm941), lsjbdm, number), lsjbdm, 26);
            }
            else
            {
                //特殊教育学校,工读学校 盲聋哑学校 技工学校 其他
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, (xxlbdm42 + or + xxlbdm62 + or + xxlbdm91 + or + xxlbdm92 + or + xxlbdm931 + or + xxlbdm932 + or + xxlbdm933 + or + xxlbdm934 + or + xxlbdm941), string.Empty, number), lsjbdm, 26);
            }
            //预科校：普通+成人
            List<int> list = new List<int>();
            // Row 3 is assembled from rows 4 and 5, the same as in the main table.
            list.Add(4);
            list.Add(5);
            AddByrow(ref dt, 3, lsjbdm, list);
            //留学生
            list.Clear();
            // Row 9 draws on rows 10, 11, 13 and 14, leaving out row 12, the narrowed variant of
            // row 11. It is assembled before row 8, which lists it as a source.
            list.Add(10);
            list.Add(11);
            list.Add(13);
            list.Add(14);
            AddByrow(ref dt, 9, lsjbdm, list);
            //本科生
            list.Clear();
            list.Add(3);
            list.Add(7);
            AddByrow(ref dt, 2, lsjbdm, list);

            //高职专科
            list.Clear();
            // Row 8 combines derived row 9 with data row 15. Row 16, the narrowed variant of 15,
            // is left out.
            list.Add(9);
            list.Add(15);
            AddByrow(ref dt, 8, lsjbdm, list);
            //高等学历
            list.Clear();
            // Row 17 adds the three unfiltered rows 19, 21 and 23.
            list.Add(19);
            list.Add(21);
            list.Add(23);
            AddByrow(ref dt, 17, lsjbdm, list);
            //非全日制
            list.Clear();
            // Row 18 adds only the cxfldmnot11 rows 20 and 22. Row 18 is not a source of row 1.
            list.Add(20);
            list.Add(22);
            AddByrow(ref dt, 18, lsjbdm, list);
            //普通
            list.Clear();
            // Row 1 adds rows 2, 8, 17, 24 and 26. Rows 18 and 25 are not among its sources.
            list.Add(2);
            list.Add(8);
            list.Add(17);
            list.Add(24);
            list.Add(26);
            AddByrow(ref dt, 1, lsjbdm, list);
            list.Clear();
            list = null; 
            return true;
        }
        /// <summary>
        /// 高校数据
        /// </summary>
        private double[] CreateDataGaoXiaobylsgxdm_xxlbdm(string name, string lsgxdm, string xxlbdm, int number)
        {
            // The filter wraps the relation code and the school-type code in leftbra/rightbra and
            // joins them with and. The result is used as a DataTable.Select expression on both
            // source tables.
            string condition = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra;//筛选条件

            // Slots 1..number are used, and slot 0 is never written. number must be at least 86,
            // or the assignments below throw IndexOutOfRangeException, which GetZBData_ex reports
            // as false.
            double[] list = new double[number + 1];//记录结果列表
            DataRow dr1 = null;
            // DJDataTable must already hold this key, as GetJBDJData guarantees. A null table is
            // skipped, and SumDataRow folds the selected rows into one row.
            if (DJDataTable[j1_3djname] != null)
            {
                DataRow[] drs1 = DJDataTable[j1_3djname].Select(condition);
                dr1 = SumDataRow(drs1);
            }
            DataRow dr2 = null;
            // The second source is summed the same way, so one call merges the matching rows of
            // both tables.
            if (DJDataTable[j1_3f2dj_z4name] != null)
            {
                DataRow[] drs2 = DJDataTable[j1_3f2dj_z4name].Select(condition);
                dr2 = SumDataRow(drs2);
            }
            // If neither table yields a summed row, the all-zero array is returned. If only one is
            // null, the code continues and passes that null row to GetRowData for every field.
            if (dr1 == null && dr2 == null)
            {
                return list;
            }
            // Each slot adds the same-numbered field from the summed j1_3 row and the matching
            // var_j1_3f2 field. Up to slot 24 the slot number equals the field number, except slot
            // 12, which is a total filled at the end; field 12 is not read.
            list[4] = GetRowData(dr1, var_j1_3_4_4_var) + GetRowData(dr2, var_j1_3f2_4_3_var); ;
            list[5] = GetRowData(dr1, var_j1_3_5_4_var) + GetRowData(dr2, var_j1_3f2_5_3_var); ;
            list[6] = GetRowData(dr1, var_j1_3_6_4_var) + GetRowData(dr2, var_j1_3f2_6_3_var); ;
            list[7] = GetRowData(dr1, var_j1_3_7_4_var) + GetRowData(dr2, var_j1_3f2_7_3_var); ;
            list[8] = GetRowData(dr1, var_j1_3_8_4_var) + GetRowData(dr2, var_j1_3f2_8_3_var); ;
            list[9] = GetRowData(dr1, var_j1_3_9_4_var) + GetRowData(dr2, var_j1_3f2_9_3_var); ;
            list[10] = GetRowData(dr1, var_j1_3_10_4_var) + GetRowData(dr2, var_j1_3f2_10_3_var); ;
            list[11] = GetRowData(dr1, var_j1_3_11_4_var) + GetRowData(dr2, var_j1_3f2_11_3_var); ;
            //12
            list[13] = GetRowData(dr1, var_j1_3_13_4_var) + GetRowData(dr2, var_j1_3f2_13_3_var); ;
            // The numbering of fields and slots stays aligned to slot 24. After that, each skipped
            // total slot pushes fields one step further: field 25 goes to slot 26 and field 33 to
            // slot 34, while field 32 is not read.
            list[14] = GetRowData(dr1, var_j1_3_14_4_var) + GetRowData(dr2, var_j1_3f2_14_3_var); ;
            list[15] = GetRowData(dr1, var_j1_3_15_4_var) + GetRowData(dr2, var_j1_3f2_15_3_var); ;
            list[16] = GetRowData(dr1, var_j1_3_16_4_var) + GetRowData(dr2, var_j1_3f2_16_3_var); ;
            list[17] = GetRowData(dr1, var_j1_3_17_4_var) + GetRowData(dr2, var_j1_3f2_17_3_var); ;
            list[18] = GetRowData(dr1, var_j1_3_18_4_var) + GetRowData(dr2, var_j1_3f2_18_3_var); ;
            list[19] = GetRowData(dr1, var_j1_3_19_4_var) + GetRowData(dr2, var_j1_3f2_19_3_var); ;
            list[20] = GetRowData(dr1, var_j1_3_20_4_var) + GetRowData(dr2, var_j1_3f2_20_3_var); ;
            list[21] = GetRowData(dr1, var_j1_3_21_4_var) + GetRowData(dr2, var_j1_3f2_21_3_var); ;
            list[22] = GetRowData(dr1, var_j1_3_22_4_var) + GetRowData(dr2, var_j1_3f2_22_3_var); ;
            list[23] = GetRowData(dr1, var_j1_3_23_4_var) + GetRowData(dr2, var_j1_3f2_23_3_var); ;
            list[24] = GetRowData(dr1, var_j1_3_24_4_var) + GetRowData(dr2, var_j1_3f2_24_3_var); ;
            //25
            list[26] = GetRowData(dr1, var_j1_3_25_4_var) + GetRowData(dr2, var_j1_3f2_25_3_var); ;
            // Field 41 goes to slot 43, then fields 42–52 go to slots 47–57. Slots 42 and 44–46
            // stay zero in this method.
            list[27] = GetRowData(dr1, var_j1_3_26_4_var) + GetRowData(dr2, var_j1_3f2_26_3_var); ;
            list[28] = GetRowData(dr1, var_j1_3_27_4_var) + GetRowData(dr2, var_j1_3f2_27_3_var); ;
            list[29] = GetRowData(dr1, var_j1_3_28_4_var) + GetRowData(dr2, var_j1_3f2_28_3_var); ;
            list[30] = GetRowData(dr1, var_j1_3_29_4_var) + GetRowData(dr2, var_j1_3f2_29_3_var); ;
            list[31] = GetRowData(dr1, var_j1_3_30_4_var) + GetRowData(dr2, var_j1_3f2_30_3_var); ;
            list[32] = GetRowData(dr1, var_j1_3_31_4_var) + GetRowData(dr2, var_j1_3f2_31_3_var); ;
            //33
            list[34] = GetRowData(dr1, var_j1_3_33_4_var) + GetRowData(dr2, var_j1_3f2_33_3_var); ;
            // Fields 53–59 fill slots 60–66, field 60 fills slot 68, and slots 58, 59 and 67 stay
            // zero.
            list[35] = GetRowData(dr1, var_j1_3_34_4_var) + GetRowData(dr2, var_j1_3f2_34_3_var); ;
            list[36] = GetRowData(dr1, var_j1_3_35_4_var) + GetRowData(dr2, var_j1_3f2_35_3_var); ;
            list[37] = GetRowData(dr1, var_j1_3_36_4_var) + GetRowData(dr2, var_j1_3f2_36_3_var); ;
            list[38] = GetRowData(dr1, var_j1_3_37_4_var) + GetRowData(dr2, var_j1_3f2_37_3_var); ;
            list[39] = GetRowData(dr1, var_j1_3_38_4_var) + GetRowData(dr2, var_j1_3f2_38_3_var); ;
            list[40] = GetRowData(dr1, var_j1_3_39_4_var) + GetRowData(dr2, var_j1_3f2_39_3_var); ;
            list[41] = GetRowData(dr1, var_j1_3_40_4_var) + GetRowData(dr2, var_j1_3f2_40_3_var); ;
            //42
            list[43] = GetRowData(dr1, var_j1_3_41_4_var) + GetRowData(dr2, var_j1_3f2_41_3_var); ;
            //46
            list[47] = GetRowData(dr1, var_j1_3_42_4_var) + GetRowData(dr2, var_j1_3f2_42_3_var); ;
            list[48] = GetRowData(dr1, var_j1_3_43_4_var) + GetRowData(dr2, var_j1_3f2_43_3_var); ;
            list[49] = GetRowData(dr1, var_j1_3_44_4_var) + GetRowData(dr2, var_j1_3f2_44_3_var); ;//研究生:其他
            list[50] = GetRowData(dr1, var_j1_3_45_4_var) + GetRowData(dr2, var_j1_3f2_45_3_var); ;
            list[51] = GetRowData(dr1, var_j1_3_46_4_var) + GetRowData(dr2, var_j1_3f2_46_3_var); //年其中女生
            list[52] = GetRowData(dr1, var_j1_3_47_4_var) + GetRowData(dr2, var_j1_3f2_47_3_var); ;
            list[53] = GetRowData(dr1, var_j1_3_48_4_var) + GetRowData(dr2, var_j1_3f2_48_3_var); ;
            list[54] = GetRowData(dr1, var_j1_3_49_4_var) + GetRowData(dr2, var_j1_3f2_49_3_var); ;
            list[55] = GetRowData(dr1, var_j1_3_50_4_var) + GetRowData(dr2, var_j1_3f2_50_3_var); ;
            list[56] = GetRowData(dr1, var_j1_3_51_4_var) + GetRowData(dr2, var_j1_3f2_51_3_var); ;
            list[57] = GetRowData(dr1, var_j1_3_52_4_var) + GetRowData(dr2, var_j1_3f2_52_3_var); ;
            //58,59
            list[60] = GetRowData(dr1, var_j1_3_53_4_var) + GetRowData(dr2, var_j1_3f2_53_3_var); ;
            list[61] = GetRowData(dr1, var_j1_3_54_4_var) + GetRowData(dr2, var_j1_3f2_54_3_var); ;
            list[62] = GetRowData(dr1, var_j1_3_55_4_var) + GetRowData(dr2, var_j1_3f2_55_3_var); ;
            list[63] = GetRowData(dr1, var_j1_3_56_4_var) + GetRowData(dr2, var_j1_3f2_56_3_var); ;
            list[64] = GetRowData(dr1, var_j1_3_57_4_var) + GetRowData(dr2, var_j1_3f2_57_3_var); ;
            list[65] = GetRowData(dr1, var_j1_3_58_4_var) + GetRowData(dr2, var_j1_3f2_58_3_var); ;
            list[66] = GetRowData(dr1, var_j1_3_59_4_var) + GetRowData(dr2, var_j1_3f2_59_3_var); ;
            //67
            list[68] = GetRowData(dr1, var_j1_3_60_4_var) + GetRowData(dr2, var_j1_3f2_60_3_var); ;//合计
            // Slot 69 is field 61 minus field 64 in each source. Example: j1_3 gives 100 and 30,
            // and j1_3f2 gives 20 and 5, so slot 69 = 70 + 15 = 85.
            list[69] = (GetRowData(dr1, var_j1_3_61_4_var) - GetRowData(dr1, var_j1_3_64_4_var)) + (GetRowData(dr2, var_j1_3f2_61_3_var) - GetRowData(dr2, var_j1_3f2_64_3_var));//男生 
            list[70] = GetRowData(dr1, var_j1_3_62_4_var) + GetRowData(dr2, var_j1_3f2_62_3_var); ;
            list[71] = GetRowData(dr1, var_j1_3_63_4_var) + GetRowData(dr2, var_j1_3f2_63_3_var); ;
            //72,73
            list[74] = GetRowData(dr1, var_j1_3_67_4_var) + GetRowData(dr2, var_j1_3f2_67_3_var); ;
            // Fields 67 and 68 go to slots 74 and 75, and fields 70–74 go to slots 76–80. Fields
            // 66 and 69, skipped in that run, fill slots 82 and 83 below.
            list[75] = GetRowData(dr1, var_j1_3_68_4_var) + GetRowData(dr2, var_j1_3f2_68_3_var); ;
            list[76] = GetRowData(dr1, var_j1_3_70_4_var) + GetRowData(dr2, var_j1_3f2_70_3_var); ;
            list[77] = GetRowData(dr1, var_j1_3_71_4_var) + GetRowData(dr2, var_j1_3f2_71_3_var); ;
            list[78] = GetRowData(dr1, var_j1_3_72_4_var) + GetRowData(dr2, var_j1_3f2_72_3_var); ;
            list[79] = GetRowData(dr1, var_j1_3_73_4_var) + GetRowData(dr2, var_j1_3f2_73_3_var); ;
            list[80] = GetRowData(dr1, var_j1_3_74_4_var) + GetRowData(dr2, var_j1_3f2_74_3_var); ;
            //81
            //本专科类型 vara_j1_3_66_4_4 
            //本专科类型 vara_j1_3_69_4_4 
            list[82] = GetRowData(dr1, var_j1_3_66_4_var) + GetRowData(dr2, var_j1_3f2_66_3_var); ;
            // After this line, slot 84 takes field 75 from the j1_3 row only. Slots 85 and 86 take
            // fields 79 and 80 from j1_3, but fields 76 and 77 from j1_3f2.
            list[83] = GetRowData(dr1, var_j1_3_69_4_var) + GetRowData(dr2, var_j1_3f2_69_3_var); ;
            //硕士
            list[84] = GetRowData(dr1, var_j1_3_75_4_var);
            //普通
            list[85] = GetRowData(dr1, var_j1_3_79_4_var) + GetRowData(dr2, var_j1_3f2_76_3_var); ;
            //成人
            list[86] = GetRowData(dr1, var_j1_3_80_4_var) + GetRowData(dr2, var_j1_3f2_77_3_var); ;
            //加上
            list[3] = list[4] + list[5] + list[6] + list[7] + list[8] + list[9] + list[10];
            // The totals are computed only after every data slot is set. Slot 11 is filled but is
            // not part of slot 3 or slot 12.
            list[12] = list[13] + list[14] + list[15] + list[16] + list[17] + list[18] + list[19] + list[20] + list[26] + list[27] + list[28] + list[29] + list[30] + list[31] + list[32];
            // Slot 33 adds only the listed slots. Slots 49, 50 and 55 are filled or available but
            // are not part of this sum.
            list[33] = list[34] + list[35] + list[36] + list[37] + list[38] + list[39] + list[40] + list[41] + list[43] + list[47] + list[48] + list[51] + list[52] + list[53] + list[54] + list[56] + list[57] + list[60] + list[61] + list[62] + list[63] + list[64] + list[65] + list[66] + list[68] + list[69];
            // Slot 73 adds 74 through 79. Slot 80 is filled but is not included.
            list[73] = list[74] + list[75] + list[76] + list[77] + list[78] + list[79];
            list[81] = list[82] + list[83]; //现成普通高中
            // Slots 73 and 81 must be computed before slot 72. Example: slots 74–79 at 1 each give
            // 73 = 6; slots 82 = 2 and 83 = 3 give 81 = 5; so 72 = 11.
            list[72] = list[73] + list[81];

            // Slot 2 needs slots 3, 12, 33 and 72 already summed. Example: 10 + 20 + 30 + 11 +
            // slot 84 of 4 = 75.
            list[2] = list[3] + list[12] + list[33] + list[72] + list[84];
            // Continuing that example, slot 85 = 5 gives slot 1 = 80. Slot 86 is filled but is not
            // added to either total.
            list[1] = list[2] + list[85];
            // The caller hands this array to Addrow as one table row.
            return list;
        
        }
        /// <summary>
        ///  非高校数据
        /// </summary>
        private double[] CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(string name, string lsgxdm, string xxlbdm, string cxfldm, int number)
        {
            // Builds the filter from two parts, or from three when cxfldm is set. An empty cxfldm
            // means no narrowing, which is how the plain rows in CreateDataZ and CreateDataZF call
            // it.
            string condition = string.Empty;
            if (cxfldm != string.Empty)
            {
                condition = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra + and + leftbra + cxfldm + rightbra;//筛选条件
            }
            else
            {
                condition = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra;//筛选条件
            }
            // Same size rule as the higher-education method: number must be at least 86.
            double[] list = new double[number + 1];//记录结果列表
            DataRow dr1 = null;
            // This reads the j2_3 pair instead of the j1_3 pair, with the same null-table skip and
            // SumDataRow folding.
            if (DJDataTable[j2_3djname] != null)
            {
                DataRow[] drs1 = DJDataTable[j2_3djname].Select(condition);
                dr1 = SumDataRow(drs1);
            }
            DataRow dr2 = null;
            if (DJDataTable[j2_3fdj_z4name] != null)
            {
                DataRow[] drs2 = DJDataTable[j2_3fdj_z4name].Select(condition);
                dr2 = SumDataRow(drs2);
            }
            // The all-zero array is returned when no summed row exists. Otherwise a single null
            // row is still passed through GetRowData.
            if (dr1 == null && dr2 == null)
            {
                return list;
            }
            // Here the field number equals the slot number from 4 through 23, except slot 12,
            // which is left for the total. The field sets differ from the higher-education method,
            // so the two mappings are not interchangeable.
            list[4] = GetRowData(dr1, var_j2_3_4_4_var) + GetRowData(dr2, var_j2_3f_4_3_var); ;
            list[5] = GetRowData(dr1, var_j2_3_5_4_var) + GetRowData(dr2, var_j2_3f_5_3_var); ;
            list[6] = GetRowData(dr1, var_j2_3_6_4_var) + GetRowData(dr2, var_j2_3f_6_3_var); ;
            list[7] = GetRowData(dr1, var_j2_3_7_4_var) + GetRowData(dr2, var_j2_3f_7_3_var); ;
            list[8] = GetRowData(dr1, var_j2_3_8_4_var) + GetRowData(dr2, var_j2_3f_8_3_var); ;
            list[9] = GetRowData(dr1, var_j2_3_9_4_var) + GetRowData(dr2, var_j2_3f_9_3_var); ;
            list[10] = GetRowData(dr1, var_j2_3_10_4_var) + GetRowData(dr2, var_j2_3f_10_3_var); ;
            list[11] = GetRowData(dr1, var_j2_3_11_4_var) + GetRowData(dr2, var_j2_3f_11_3_var); ;
            //12
            list[13] = GetRowData(dr1, var_j2_3_13_4_var) + GetRowData(dr2, var_j2_3f_13_3_var); ;
            // Slot 24 stays zero. From field 24 on, field k goes to slot k+1, so field 24 fills
            // slot 25.
            list[14] = GetRowData(dr1, var_j2_3_14_4_var) + GetRowData(dr2, var_j2_3f_14_3_var); ;
            list[15] = GetRowData(dr1, var_j2_3_15_4_var) + GetRowData(dr2, var_j2_3f_15_3_var); ;
            list[16] = GetRowData(dr1, var_j2_3_16_4_var) + GetRowData(dr2, var_j2_3f_16_3_var); ;
            list[17] = GetRowData(dr1, var_j2_3_17_4_var) + GetRowData(dr2, var_j2_3f_17_3_var); ;
            list[18] = GetRowData(dr1, var_j2_3_18_4_var) + GetRowData(dr2, var_j2_3f_18_3_var); ;
            list[19] = GetRowData(dr1, var_j2_3_19_4_var) + GetRowData(dr2, var_j2_3f_19_3_var); ;
            list[20] = GetRowData(dr1, var_j2_3_20_4_var) + GetRowData(dr2, var_j2_3f_20_3_var); ;
            list[21] = GetRowData(dr1, var_j2_3_21_4_var) + GetRowData(dr2, var_j2_3f_21_3_var); ;
            list[22] = GetRowData(dr1, var_j2_3_22_4_var) + GetRowData(dr2, var_j2_3f_22_3_var); ;
            list[23] = GetRowData(dr1, var_j2_3_23_4_var) + GetRowData(dr2, var_j2_3f_23_3_var); ;
            //24 高等教育 备注
            list[25] = GetRowData(dr1, var_j2_3_24_4_var) + GetRowData(dr2, var_j2_3f_24_3_var); ;
            // The shift of one continues through field 31 into slot 32. Field 32 is not read, and
            // fields 33–53 go to slots 34–54.
            list[26] = GetRowData(dr1, var_j2_3_25_4_var) + GetRowData(dr2, var_j2_3f_25_3_var); ;
            list[27] = GetRowData(dr1, var_j2_3_26_4_var) + GetRowData(dr2, var_j2_3f_26_3_var); ;
            list[28] = GetRowData(dr1, var_j2_3_27_4_var) + GetRowData(dr2, var_j2_3f_27_3_var); ;
            list[29] = GetRowData(dr1, var_j2_3_28_4_var) + GetRowData(dr2, var_j2_3f_28_3_var); ;
            list[30] = GetRowData(dr1, var_j2_3_29_4_var) + GetRowData(dr2, var_j2_3f_29_3_var); ;
            list[31] = GetRowData(dr1, var_j2_3_30_4_var) + GetRowData(dr2, var_j2_3f_30_3_var); ;
            list[32] = GetRowData(dr1, var_j2_3_31_4_var) + GetRowData(dr2, var_j2_3f_31_3_var); ;
            //33
            list[34] = GetRowData(dr1, var_j2_3_33_4_var) + GetRowData(dr2, var_j2_3f_33_3_var); ;
            list[35] = GetRowData(dr1, var_j2_3_34_4_var) + GetRowData(dr2, var_j2_3f_34_3_var); ;
            list[36] = GetRowData(dr1, var_j2_3_35_4_var) + GetRowData(dr2, var_j2_3f_35_3_var); ;
            list[37] = GetRowData(dr1, var_j2_3_36_4_var) + GetRowData(dr2, var_j2_3f_36_3_var); ;
            list[38] = GetRowData(dr1, var_j2_3_37_4_var) + GetRowData(dr2, var_j2_3f_37_3_var); ;
            list[39] = GetRowData(dr1, var_j2_3_38_4_var) + GetRowData(dr2, var_j2_3f_38_3_var); ;
            list[40] = GetRowData(dr1, var_j2_3_39_4_var) + GetRowData(dr2, var_j2_3f_39_3_var); ;
            list[41] = GetRowData(dr1, var_j2_3_40_4_var) + GetRowData(dr2, var_j2_3f_40_3_var); ;
            // Unlike the higher-education method, this one fills slots 42 and 44–46. The slot 33
            // total below still leaves out 42, 44–46, 49 and 50.
            list[42] = GetRowData(dr1, var_j2_3_41_4_var) + GetRowData(dr2, var_j2_3f_41_3_var); ;
            list[43] = GetRowData(dr1, var_j2_3_42_4_var) + GetRowData(dr2, var_j2_3f_42_3_var); ;
            list[44] = GetRowData(dr1, var_j2_3_43_4_var) + GetRowData(dr2, var_j2_3f_43_3_var);
            list[45] = GetRowData(dr1, var_j2_3_44_4_var) + GetRowData(dr2, var_j2_3f_44_3_var);//研究生:其他
            list[46] = GetRowData(dr1, var_j2_3_45_4_var) + GetRowData(dr2, var_j2_3f_45_3_var);
            list[47] = GetRowData(dr1, var_j2_3_46_4_var) + GetRowData(dr2, var_j2_3f_46_3_var); //年其中女生
            list[48] = GetRowData(dr1, var_j2_3_47_4_var) + GetRowData(dr2, var_j2_3f_47_3_var);
            list[49] = GetRowData(dr1, var_j2_3_48_4_var) + GetRowData(dr2, var_j2_3f_48_3_var);
            list[50] = GetRowData(dr1, var_j2_3_49_4_var) + GetRowData(dr2, var_j2_3f_49_3_var);
            list[51] = GetRowData(dr1, var_j2_3_50_4_var) + GetRowData(dr2, var_j2_3f_50_3_var);
            list[52] = GetRowData(dr1, var_j2_3_51_4_var) + GetRowData(dr2, var_j2_3f_51_3_var);
            list[53] = GetRowData(dr1, var_j2_3_52_4_var) + GetRowData(dr2, var_j2_3f_52_3_var);
            list[54] = GetRowData(dr1, var_j2_3_53_4_var) + GetRowData(dr2, var_j2_3f_53_3_var);
            //55
            list[56] = GetRowData(dr1, var_j2_3_54_4_var) + GetRowData(dr2, var_j2_3f_54_3_var);
            // Fields 54–66 fill slots 56–68, so slot 55 stays zero.
            list[57] = GetRowData(dr1, var_j2_3_55_4_var) + GetRowData(dr2, var_j2_3f_55_3_var);
            list[58] = GetRowData(dr1, var_j2_3_56_4_var) + GetRowData(dr2, var_j2_3f_56_3_var);
            list[59] = GetRowData(dr1, var_j2_3_57_4_var) + GetRowData(dr2, var_j2_3f_57_3_var);
            list[60] = GetRowData(dr1, var_j2_3_58_4_var) + GetRowData(dr2, var_j2_3f_58_3_var);
            list[61] = GetRowData(dr1, var_j2_3_59_4_var) + GetRowData(dr2, var_j2_3f_59_3_var);
            list[62] = GetRowData(dr1, var_j2_3_60_4_var) + GetRowData(dr2, var_j2_3f_60_3_var);
            list[63] = GetRowData(dr1, var_j2_3_61_4_var) + GetRowData(dr2, var_j2_3f_61_3_var);
            list[64] = GetRowData(dr1, var_j2_3_62_4_var) + GetRowData(dr2, var_j2_3f_62_3_var);
            list[65] = GetRowData(dr1, var_j2_3_63_4_var) + GetRowData(dr2, var_j2_3f_63_3_var);
            list[66] = GetRowData(dr1, var_j2_3_64_4_var) + GetRowData(dr2, var_j2_3f_64_3_var);
            list[67] = GetRowData(dr1, var_j2_3_65_4_var) + GetRowData(dr2, var_j2_3f_65_3_var);
            list[68] = GetRowData(dr1, var_j2_3_66_4_var) + GetRowData(dr2, var_j2_3f_66_3_var);
            // Slot 69 is field 67 minus field 70 in each source. Example: 40 − 10 from j2_3 and 6
            // − 1 from j2_3f give 35.
            list[69] = (GetRowData(dr1, var_j2_3_67_4_var) - GetRowData(dr1, var_j2_3_70_4_var)) + (GetRowData(dr2, var_j2_3f_67_3_var) - GetRowData(dr2, var_j2_3f_70_3_var));//合计
            list[70] = GetRowData(dr1, var_j2_3_68_4_var) + GetRowData(dr2, var_j2_3f_68_3_var);//男生 
            list[71] = GetRowData(dr1, var_j2_3_69_4_var) + GetRowData(dr2, var_j2_3f_69_3_var);
            //72,73
            list[74] = GetRowData(dr1, var_j2_3_73_4_var) + GetRowData(dr2, var_j2_3f_73_3_var);
            // Fields 73 and 74 go to slots 74 and 75, and fields 76–80 keep their own numbers.
            // Slots 72, 73 and 81 are totals.
            list[75] = GetRowData(dr1, var_j2_3_74_4_var) + GetRowData(dr2, var_j2_3f_74_3_var);
            list[76] = GetRowData(dr1, var_j2_3_76_4_var) + GetRowData(dr2, var_j2_3f_76_3_var);
            list[77] = GetRowData(dr1, var_j2_3_77_4_var) + GetRowData(dr2, var_j2_3f_77_3_var);
            list[78] = GetRowData(dr1, var_j2_3_78_4_var) + GetRowData(dr2, var_j2_3f_78_3_var);
            list[79] = GetRowData(dr1, var_j2_3_79_4_var) + GetRowData(dr2, var_j2_3f_79_3_var);
            list[80] = GetRowData(dr1, var_j2_3_80_4_var) + GetRowData(dr2, var_j2_3f_80_3_var);
            //81
            //本专科类型 vara_j2_3_772_4_4 = var_j2_3_72_4_var
            //本专科类型 vara_j2_3_75_4_4 = var_j2_3_75_4_var
            list[82] = GetRowData(dr1, var_j2_3_72_4_var) + GetRowData(dr2, var_j2_3f_72_3_var);
            // Fields 72 and 75 fill slots 82 and 83. Below this, slot 84 takes field 81 from j2_3
            // only, and slots 85 and 86 pair j2_3 fields 85 and 86 with j2_3f fields 82 and 83.
            list[83] = GetRowData(dr1, var_j2_3_75_4_var) + GetRowData(dr2, var_j2_3f_75_3_var);
            //硕士
            list[84] = GetRowData(dr1, var_j2_3_81_4_var);
            //普通
            list[85] = GetRowData(dr1, var_j2_3_85_4_var) + GetRowData(dr2, var_j2_3f_82_3_var);
            //成人
            list[86] = GetRowData(dr1, var_j2_3_86_4_var) + GetRowData(dr2, var_j2_3f_83_3_var);
            //加上
            list[3] = list[4] + list[5] + list[6] + list[7] + list[8] + list[9] + list[10];
            // The totals use exactly the same slot formulas as the higher-education method, so
            // both arrays line up when rows are combined.
            list[12] = list[13] + list[14] + list[15] + list[16] + list[17] + list[18] + list[19] + list[20] + list[26] + list[27] + list[28] + list[29] + list[30] + list[31] + list[32];
            list[33] = list[34] + list[35] + list[36] + list[37] + list[38] + list[39] + list[40] + list[41] + list[43] + list[47] + list[48] + list[51] + list[52] + list[53] + list[54] + list[56] + list[57] + list[60] + list[61] + list[62] + list[63] + list[64] + list[65] + list[66] + list[68] + list[69];
            list[73] = list[74] + list[75] + list[76] + list[77] + list[78] + list[79];
            list[81] = list[82] + list[83]; //现成普通高中
            list[72] = list[73] + list[81];
            // Slots 72, 33, 12 and 3 are all final at this point, so slot 2 and then slot 1 can be
            // summed.
            list[2] = list[3] + list[12] + list[33] + list[72] + list[84];
            list[1] = list[2] + list[85];
            return list;
        }
        /// <summary>
        /// Computes the "other schools" row like any non-higher-education row, then for the z4b_1_2
        /// tables corrects slot 69 from the basic-unit table. CreateDataZ and CreateDataZF call
        /// this only for z4b_1_2 and z4b_1_2f, so the name test holds on every call from them.
        /// </summary>
        private double[] CreateDataQita(string name, string lsgxdm, string xxlbdm, string lsjbdm, int number)
        {
            // cxfldm is passed empty, so only the relation code and the combined school codes
            // filter the rows.
            double[] list = CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm, string.Empty, number);
            //预备小学分在中高职，统计不准，从基本表补全
            if ((name == "z4b_1_2" || name == "z4b_1_2f") )
            {
                // jbDataTable is null when none of the three GetZBData_ex branches loaded it. In
                // that case only the totals are recomputed, and slot 69 is unchanged.
                if (jbDataTable != null)//学校或者汇总数据才进去
                {
                    // lsjbdm "1" selects basic-table row "12". Any other value, such as "2",
                    // selects row "22".
                    string table = lsjbdm.Equals("1") ? "12" : "22";
                    DataRow dr = GetDataRow(jbDataTable, table);
                    if (dr != null)
                    {
                        // Adds the difference of two basic-table columns to slot 69. Example: slot
                        // 69 = 10, with the columns at 50 and 20, gives 40.
                        list[69] += ToDouble(dr[ZBBase.GetDataColumnNameByVariable(ZBBase.var_jb1_3_1_var)]) - ToDouble(dr[ZBBase.GetDataColumnNameByVariable(ZBBase.var_jb1_4_1_var)]);
                    }
                }
                // Only slot 69 changed, and it feeds only slot 33, so recomputing 33, 2 and 1 is
                // enough. In the example, all three rise by 30, and slots 3, 12 and 72 are
                // unaffected.
                list[33] = list[34] + list[35] + list[36] + list[37] + list[38] + list[39] + list[40] + list[41] + list[43] + list[47] + list[48] + list[51] + list[52] + list[53] + list[54] + list[56] + list[57] + list[60] + list[61] + list[62] + list[63] + list[64] + list[65] + list[66] + list[68] + list[69];
                list[2] = list[3] + list[12] + list[33] + list[72] + list[84];
                list[1] = list[2] + list[85];
            }
            
            // For names other than the two z4b_1_2 tables, the array is returned exactly as
            // CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm built it.
            return list;
        }
        #region 省级，市级创建数据
        /// <summary>
        /// Second stage. It requires DataSave and the first-stage tables from GetZBData_ex, and
        /// adds the sum tables of the Final sets to that same DataSave. There is no try/catch here,
        /// so exceptions reach the caller.
        /// </summary>
        protected override bool GetZBDataFinal()
        {
            // This replaces the reference the constructor set. The swap is not undone, so
            // ZbbuildinfoZ keeps pointing at the Final set afterwards.
            ZbbuildinfoZ = ZbbuildinfoZlocalFinal;
            // Every Final entry has Buildway false, so each table is built only with
            // CreateDataByAdd. CreateDataZ is not called in this stage.
            foreach (string s in ZbbuildinfoZ.Keys)
            {
                DataTable table = null;
                //2.1创建table
                if (!CreateTable(ZbbuildinfoZ[s].Tablenamedetial, Znum, out table))
                {
                    return false;
                }
                //2.2插入数据
                if (!CreateDataByAdd(ZbbuildinfoZ[s].Tablenamedetial, ZbbuildinfoZ[s].Lsjbdm, Znum, ZbbuildinfoZ[s].Addtablename, ref table))
                {
                    return false;
                }
                // As in the first stage, a null table aborts with false, leaving the tables
                // already added in DataSave.
                if (table == null)//不需要存表
                {
                    return false;
                }
                // The Final keys differ from every first-stage key, so adding them does not
                // collide with the tables stored by GetZBData_ex.
                DataSave.Add(ZbbuildinfoZ[s].Tablenamedetial + '$' + ZbbuildinfoZ[s].Lsjbdm, table);

            }
            // The auxiliary tables are swapped and summed in the same way, using Znumf columns.
            ZbbuildinfoZF = ZbbuildinfoZFlocalFinal;
            //2.2创建副表table及数据
            foreach (string s in ZbbuildinfoZF.Keys)
            {
                DataTable tableF = null;
                //2.1创建table
                if (!CreateTable(ZbbuildinfoZF[s].Tablenamedetial, Znumf, out tableF))
                {
                    return false;
                }
                //2.2插入数据
                if (!CreateDataByAdd(ZbbuildinfoZF[s].Tablenamedetial, ZbbuildinfoZF[s].Lsjbdm, Znumf, ZbbuildinfoZF[s].Addtablename, ref tableF))
                {
                    return false;
                }
                if (tableF == null)//不需要存表
                {
                    return false;
                }
                DataSave.Add(ZbbuildinfoZF[s].Tablenamedetial + '$' + ZbbuildinfoZF[s].Lsjbdm, tableF);

            }
            // True means every second-stage key of both Final sets was added.
            return true;
        }
        /// <summary>
        ///  创建省级，市级数据
        /// </summary>
        protected override bool GetZBProvinceCityDataFinal()
        {
            // Repeats GetZBDataFinal step for step: the same Final sets, the same CreateDataByAdd
            // calls and the same DataSave keys.
            ZbbuildinfoZ = ZbbuildinfoZlocalFinal;
            foreach (string s in ZbbuildinfoZ.Keys)
            {
                DataTable table = null;
                //2.1创建table
                if (!CreateTable(ZbbuildinfoZ[s].Tablenamedetial, Znum, out table))
                {
                    return false;
                }
                //2.2插入数据
                if (!CreateDataByAdd(ZbbuildinfoZ[s].Tablenamedetial, ZbbuildinfoZ[s].Lsjbdm, Znum, ZbbuildinfoZ[s].Addtablename, ref table))
                {
                    return false;
                }
                if (table == null)//不需要存表
                {
                    return false;
                }
                DataSave.Add(ZbbuildinfoZ[s].Tablenamedetial + '$' + ZbbuildinfoZ[s].Lsjbdm, table);

            }
            // As above, the auxiliary plan switches to the Final set and stays switched after the
            // method returns.
            ZbbuildinfoZF = ZbbuildinfoZFlocalFinal;
            //2.2创建副表table及数据
            foreach (string s in ZbbuildinfoZF.Keys)
            {
                DataTable tableF = null;
                //2.1创建table
                if (!CreateTable(ZbbuildinfoZF[s].Tablenamedetial, Znumf, out tableF))
                {
                    return false;
                }
                //2.2插入数据
                if (!CreateDataByAdd(ZbbuildinfoZF[s].Tablenamedetial, ZbbuildinfoZF[s].Lsjbdm, Znumf, ZbbuildinfoZF[s].Addtablename, ref tableF))
                {
                    return false;
                }
                if (tableF == null)//不需要存表
                {
                    return false;
                }
                DataSave.Add(ZbbuildinfoZF[s].Tablenamedetial + '$' + ZbbuildinfoZF[s].Lsjbdm, tableF);

            }
            return true;
        }
        #endregion
    }
}
