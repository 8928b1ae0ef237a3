/*
 * Builds the z3j indicator tables for one area code. It reads detail rows for DQDM from four
 * source tables into DJDataTable and, for some area codes and levels, also loads j5 and jb tables.
 * It then fills one DataTable per entry of the Z and Z' build maps and stores each in DataSave
 * under "table$lsjbdm". Entries marked as direct are computed from filtered, summed source rows by
 * CreateDataZ or CreateDataZF. The other entries are added from tables already in DataSave by
 * CreateDataByAdd. GetZBDataFinal and GetZBProvinceCityDataFinal then switch to the Final maps,
 * whose sums read tables that GetZBData_ex put into DataSave, so they have to run after it on the
 * same object.
 */
using Beldevo.Year_2017_Rep.DataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Beldevo.Year_2017_Rep.View.zbsc
{
    /// <summary>
    /// Each instance handles one area code DQDM. The constructor selects the first-stage maps, and
    /// the overridden steps fill DataSave.
    /// </summary>
    public class Z3J : ZBBase
    {
        #region 7个表的Z列，比如z2j_1_1$1
        /// <summary>
        /// Fills the four static build maps once for the type; every instance shares them. Keys are
        /// the table name plus '$' plus the lsjbdm part, the same form later used for DataSave
        /// keys, so the key lists given to summed entries name tables that DataSave will hold.
        /// Entries built with true carry a code such as lsgxdm11 and are computed directly; entries
        /// built with false carry a key list and are added up. Dictionary.Add throws on a repeated
        /// key, so every key here must be new.
        /// </summary>
        static Z3J()
        {
            ZbbuildinfoZlocal = new Dictionary<string, ZBInfodetial>();
            // Parts 1 and 2 of a table use different codes: lsgxdm11 and lsgxdm21 for z3j_1_1,
            // lsgxdm12 and lsgxdm22 for z3j_1_2, and lsgxdm14 and lsgxdm24 for z3j_2.
            ZbbuildinfoZlocal.Add("z3j_1_1$1", new ZBInfodetial("z3j_1_1", "1", lsgxdm11, true));
            ZbbuildinfoZlocal.Add("z3j_1_1$2", new ZBInfodetial("z3j_1_1", "2", lsgxdm21, true));

            ZbbuildinfoZlocal.Add("z3j_1_2$1", new ZBInfodetial("z3j_1_2", "1", lsgxdm12, true));
            ZbbuildinfoZlocal.Add("z3j_1_2$2", new ZBInfodetial("z3j_1_2", "2", lsgxdm22, true));

            ZbbuildinfoZlocal.Add("z3j_2$1", new ZBInfodetial("z3j_2", "1", lsgxdm14, true));
            ZbbuildinfoZlocal.Add("z3j_2$2", new ZBInfodetial("z3j_2", "2", lsgxdm24, true));

            // z3j_3 has only a $2 entry, so no $1 or $0 table exists for it, and the later z3j$1
            // sum leaves it out.
            ZbbuildinfoZlocal.Add("z3j_3$2", new ZBInfodetial("z3j_3", "2", lsgxdm25, true));

            // One list object is filled, handed to a ZBInfodetial and cleared for each summed
            // entry. Each $0 entry names its $2 and $1 parts, and those parts are added to the map
            // above it.
            List<string> list = new List<string>();
            list.Add("z3j_1_1$2");
            list.Add("z3j_1_1$1");
            // z3j_1_1$0 combines z3j_1_1$2 and z3j_1_1$1. z3j_1_2$0 is not built here but in the
            // Final map.
            ZbbuildinfoZlocal.Add("z3j_1_1$0", new ZBInfodetial("z3j_1_1", "0", list, false));
            list.Clear();

            list.Add("z3j_2$2");
            list.Add("z3j_2$1");
            ZbbuildinfoZlocal.Add("z3j_2$0", new ZBInfodetial("z3j_2", "0", list, false));
            list.Clear();

            //以下是Z'列
            ZbbuildinfoZFlocal = new Dictionary<string, ZBInfodetial>();

            // The Z' map mirrors the Z map with an f suffix on every table name and the same code
            // per entry, so z3j_1_1f$1 uses lsgxdm11 just like z3j_1_1$1.
            ZbbuildinfoZFlocal.Add("z3j_1_1f$1", new ZBInfodetial("z3j_1_1f", "1", lsgxdm11, true));
            ZbbuildinfoZFlocal.Add("z3j_1_1f$2", new ZBInfodetial("z3j_1_1f", "2", lsgxdm21, true));

            ZbbuildinfoZFlocal.Add("z3j_1_2f$1", new ZBInfodetial("z3j_1_2f", "1", lsgxdm12, true));
            ZbbuildinfoZFlocal.Add("z3j_1_2f$2", new ZBInfodetial("z3j_1_2f", "2", lsgxdm22, true));

            ZbbuildinfoZFlocal.Add("z3j_2f$1", new ZBInfodetial("z3j_2f", "1", lsgxdm14, true));
            ZbbuildinfoZFlocal.Add("z3j_2f$2", new ZBInfodetial("z3j_2f", "2", lsgxdm24, true));

            ZbbuildinfoZFlocal.Add("z3j_3f$2", new ZBInfodetial("z3j_3f", "2", lsgxdm25, true));

            list.Add("z3j_1_1f$2");
            list.Add("z3j_1_1f$1");
            ZbbuildinfoZFlocal.Add("z3j_1_1f$0", new ZBInfodetial("z3j_1_1f", "0", list, false));
            list.Clear();

            list.Add("z3j_2f$2");
            list.Add("z3j_2f$1");
            ZbbuildinfoZFlocal.Add("z3j_2f$0", new ZBInfodetial("z3j_2f", "0", list, false));
            list.Clear();
            #endregion

            #region 7个表Z列的加

            // The Final maps hold only summed entries. Their key lists name tables from the
            // first-stage maps and from earlier entries of the same map, so later entries build on
            // earlier ones. For example, z3j_1$2 adds z3j_1_1$2 and z3j_1_2$2, and then z3j_1$0
            // adds z3j_1$1 and z3j_1$2.
            ZbbuildinfoZlocalFinal = new Dictionary<string, ZBInfodetial>();

            list.Add("z3j_1_2$2");
            list.Add("z3j_1_2$1");
            ZbbuildinfoZlocalFinal.Add("z3j_1_2$0", new ZBInfodetial("z3j_1_2", "0", list, false));
            list.Clear();

            list.Add("z3j_1_1$2");
            list.Add("z3j_1_2$2");
            ZbbuildinfoZlocalFinal.Add("z3j_1$2", new ZBInfodetial("z3j_1", "2", list, false));
            list.Clear();

            list.Add("z3j_1_1$1");
            list.Add("z3j_1_2$1");
            ZbbuildinfoZlocalFinal.Add("z3j_1$1", new ZBInfodetial("z3j_1", "1", list, false));
            list.Clear();

            list.Add("z3j_1$1");
            list.Add("z3j_1$2");
            ZbbuildinfoZlocalFinal.Add("z3j_1$0", new ZBInfodetial("z3j_1", "0", list, false));
            list.Clear();

            list.Add("z3j_1$2");
            list.Add("z3j_2$2");
            list.Add("z3j_3$2");
            // z3j$2 adds three parts, z3j_1$2, z3j_2$2 and z3j_3$2. z3j$1 below adds only two
            // because z3j_3 has no $1 table.
            ZbbuildinfoZlocalFinal.Add("z3j$2", new ZBInfodetial("z3j", "2", list, false));
            list.Clear();

            list.Add("z3j_1$1");
            list.Add("z3j_2$1");
            ZbbuildinfoZlocalFinal.Add("z3j$1", new ZBInfodetial("z3j", "1", list, false));
            list.Clear();

            list.Add("z3j$1");
            list.Add("z3j$2");
            // The grand total z3j$0 comes last because it reads z3j$1 and z3j$2, which are built
            // just before it.
            ZbbuildinfoZlocalFinal.Add("z3j$0", new ZBInfodetial("z3j", "0", list, false));
            list.Clear();

            #endregion

            #region 7个表Z'列的加

            // Same layering as the Z Final map, with f-suffixed table names throughout.
            ZbbuildinfoZFlocalFinal = new Dictionary<string, ZBInfodetial>();

            list.Add("z3j_1_2f$2");
            list.Add("z3j_1_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z3j_1_2f$0", new ZBInfodetial("z3j_1_2f", "0", list, false));
            list.Clear();

            list.Add("z3j_1_1f$2");
            list.Add("z3j_1_2f$2");
            ZbbuildinfoZFlocalFinal.Add("z3j_1f$2", new ZBInfodetial("z3j_1f", "2", list, false));
            list.Clear();

            list.Add("z3j_1_1f$1");
            list.Add("z3j_1_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z3j_1f$1", new ZBInfodetial("z3j_1f", "1", list, false));
            list.Clear();

            list.Add("z3j_1f$1");
            list.Add("z3j_1f$2");
            ZbbuildinfoZFlocalFinal.Add("z3j_1f$0", new ZBInfodetial("z3j_1f", "0", list, false));
            list.Clear();

            list.Add("z3j_1f$2");
            list.Add("z3j_2f$2");
            list.Add("z3j_3f$2");
            ZbbuildinfoZFlocalFinal.Add("z3jf$2", new ZBInfodetial("z3jf", "2", list, false));
            list.Clear();

            list.Add("z3j_1f$1");
            list.Add("z3j_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z3jf$1", new ZBInfodetial("z3jf", "1", list, false));
            list.Clear();

            list.Add("z3jf$1");
            list.Add("z3jf$2");
            ZbbuildinfoZFlocalFinal.Add("z3jf$0", new ZBInfodetial("z3jf", "0", list, false));
            #endregion
        }

        /// <summary>
        /// First-stage maps from table key to build info, filled by the static constructor and
        /// assigned to ZbbuildinfoZ and ZbbuildinfoZF by the constructor.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocal;
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZFlocal;
        /// <summary>
        /// Final maps used by GetZBDataFinal and GetZBProvinceCityDataFinal. Every entry in them is
        /// a sum of other tables.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocalFinal;
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZFlocalFinal;
        /// <summary>
        /// Set from SelectJ5 in GetZBData_ex and read only in CreateDataQita, which takes its first
        /// row.
        /// </summary>
        private System.Data.DataTable j5DataTable = null;
        /// <summary>
        /// Set from SelectJB in GetZBData_ex and searched in CreateDataQita for the code "12" or
        /// "22".
        /// </summary>
        private System.Data.DataTable jbDataTable = null;

        /// <summary>
        /// Used here only in the catch block of GetZBData_ex.
        /// </summary>
        log4net.ILog log = log4net.LogManager.GetLogger(typeof(Z3J));
        /// <summary>
        /// Passes every argument on to ZBBase, sets the indicator code and points ZbbuildinfoZ and
        /// ZbbuildinfoZF at the shared first-stage maps. GetZBDataFinal later replaces both with
        /// the Final maps on the same object.
        /// </summary>
        public Z3J(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef, string dwdm = null)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef, dwdm)
        {
            ZBBH = "z3j";
            ZbbuildinfoZ = ZbbuildinfoZlocal;
            ZbbuildinfoZF = ZbbuildinfoZFlocal;
        }
        #region GetZBData数据流程
        /// <summary>
        /// Runs the first stage. It loads the source tables, chooses the j5 and jb inputs by area
        /// code and level, then builds one DataTable per map entry into a new DataSave. Any step
        /// that reports failure makes it return false at once, and an exception is logged and also
        /// gives false. Tables built before a failure stay in DataSave.
        /// </summary>
        protected override bool GetZBData_ex()
        {
            try
            {
                // GetJBDJData must run before any Create call, because every row builder reads
                // DJDataTable.
                if (!GetJBDJData())
                {
                    return false;
                }
                //如果是校园国力链接的 则有j5，jb
                if (!string.IsNullOrEmpty(ZBBase.SchoolOrXiangjiGuoLuLevel))
                {
                    // In school-or-village mode, j5 is loaded only for codes ending in 000099C. In
                    // summary mode it is loaded only when IsMatchedXian accepts the area.
                    if (DQDM.EndsWith("000099C"))
                    {
                        if (IsXZHZ)
                        {
                            if (dalzb.IsMatchedXian(DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS))
                            {
                                // Substring(0, 2) keeps the first two characters, so AB0000000
                                // becomes AB. A code shorter than two characters throws, and the
                                // catch below turns that into false.
                                j5DataTable = dalzb.SelectJ5(DQDM.Substring(0, 2), LsgxdmsXzhz);
                            }
                        }
                        else
                        {
                            j5DataTable = dalzb.SelectJ5(DQDM.Substring(0, 2));
                        }
                    }
                }
                else if (DQDM.EndsWith("0000000"))
                {
                    // For codes ending in 0000000, a matched summary area uses the LsgxdmsXzhz
                    // filter, and every other case queries j5 by the two-character prefix alone.
                    if (IsXZHZ && dalzb.IsMatchedXian(DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS))
                    {
                        j5DataTable = dalzb.SelectJ5(DQDM.Substring(0, 2), LsgxdmsXzhz);
                    }
                    else
                    {
                        j5DataTable = dalzb.SelectJ5(DQDM.Substring(0, 2));
                    }
                }
                else if (GuoLulevel == "0")
                {
                    // When GuoLulevel is "0", a summary area that IsMatchedXian rejects gets no j5
                    // table. The branch above instead falls back to the unfiltered query in that
                    // case.
                    if (IsXZHZ && dalzb.IsMatchedXian(DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS))
                    {
                        j5DataTable = dalzb.SelectJ5(DQDM.Substring(0, 2), LsgxdmsXzhz);
                    }
                    else if (!IsXZHZ)
                    {
                        j5DataTable = dalzb.SelectJ5(DQDM.Substring(0, 2));
                    }
                }
                //省中学这种情况
                else if (GuoLulevel == "0" || GuoLulevel == "1")
                {
                    // Only the four listed codes get a j5 table here.
                    if (DQDM == "11" || DQDM == "12" || DQDM == "31" || DQDM == "50")
                    {
                        j5DataTable = dalzb.SelectJ5(DQDM.Substring(0, 2));
                    }
                }


                // jb is loaded for level-2 areas outside school-or-village mode. When IsXZHZ is
                // set it is filtered by the summary fields; otherwise null is passed for every
                // filter.
                if (LevelNumber == 2 && string.IsNullOrEmpty(ZBBase.SchoolOrXiangjiGuoLuLevel))
                {
                    if (IsXZHZ)
                    {
                        jbDataTable = dalzb.SelectJB(DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS, LsgxdmsXzhz);
                    }
                    else
                    {
                        jbDataTable = dalzb.SelectJB(DQDM, null, null, null, null, null, null, null, null);
                    }
                }
                //jb查询只限省级
                else if (GuoLulevel == "0" || GuoLulevel == "1")
                {
                    jbDataTable = dalzb.SelectJB(DQDM);
                }
                //学校查询，由于海南部分院校没有上报校局对应关系，所以学校级别应该包括学院级别，此时用firstfour匹配
                else if (DQDM.EndsWith("99A") || LevelNumber == 2 && !DQDM.EndsWith("0000"))
                {
                    // Codes ending in 99A, and level-2 codes not ending in 0000, use the SelectJB
                    // overload that takes true.
                    jbDataTable = dalzb.SelectJB(DQDM, true);
                }

                // DataSave is created fresh on each run. Summed entries in the loops below read
                // tables added earlier in the same loop, so a $0 entry relies on its parts being
                // enumerated before it.
                DataSave = new Dictionary<string, DataTable>();
                foreach (var item in ZbbuildinfoZ.Keys)
                {
                    System.Data.DataTable tableZ = null;
                    if (!CreateTable(ZbbuildinfoZ[item].Tablenamedetial, Znum, out tableZ))
                    {
                        return false;
                    }

                    // A Buildway of true means computing from source rows with the entry's code.
                    // False means adding up the tables listed in Addtablename.
                    if (ZbbuildinfoZ[item].Buildway)
                    {
                        #region 构建Z列
                        if (!CreateDataZ(ZbbuildinfoZ[item].Tablenamedetial, ZbbuildinfoZ[item].Lsjbdm, Znum, ZbbuildinfoZ[item].Lsgxdm, ref tableZ))
                        {
                            return false;
                        }
                        #endregion
                    }
                    else
                    {
                        #region  加法构建Z列

                        if (!CreateDataByAdd(ZbbuildinfoZ[item].Tablenamedetial, ZbbuildinfoZ[item].Lsjbdm, Znum, ZbbuildinfoZ[item].Addtablename, ref tableZ))
                        {
                            return false;
                        }
                        #endregion
                    }
                    if (tableZ == null)
                    {
                        return false;
                    }
                    // The result is stored under the same table$lsjbdm form as the map key, which
                    // is the key later sums look up.
                    DataSave.Add(ZbbuildinfoZ[item].Tablenamedetial + '$' + ZbbuildinfoZ[item].Lsjbdm, tableZ);
                }

                foreach (var item in ZbbuildinfoZF.Keys)
                {
                    System.Data.DataTable tableZF = null;
                    // Z' tables are sized with Znumf, not Znum.
                    if (!CreateTable(ZbbuildinfoZF[item].Tablenamedetial, Znumf, out tableZF))
                    {
                        return false;
                    }
                    if (ZbbuildinfoZF[item].Buildway)
                    {
                        #region 构建Z'列
                        if (!CreateDataZF(ZbbuildinfoZF[item].Tablenamedetial, ZbbuildinfoZF[item].Lsjbdm, Znumf, ZbbuildinfoZF[item].Lsgxdm, ref tableZF))
                        {
                            return false;
                        }
                        #endregion
                    }
                    else
                    {
                        #region 加法构建Z'列
                        if (!CreateDataByAdd(ZbbuildinfoZF[item].Tablenamedetial, ZbbuildinfoZF[item].Lsjbdm, Znumf, ZbbuildinfoZF[item].Addtablename, ref tableZF))
                        {
                            return false;
                        }
                        #endregion


                    }
                    if (tableZF == null)
                    {
                        return false;
                    }
                    DataSave.Add(ZbbuildinfoZF[item].Tablenamedetial + '$' + ZbbuildinfoZF[item].Lsjbdm, tableZF);
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("获取综3简表数据出现错误", ex);
                return false;
            }
            finally
            {
                // Runs on success, failure and exception alike. DataTable.Clear removes the rows
                // but keeps the object, so afterwards j5DataTable is not null but has no row 0.
                ClearJtable();
                if (j5DataTable != null)
                    j5DataTable.Clear();
                if (jb1table != null)
                {
                    jb1table.Clear();
                }
            }
        }
        #endregion
        /// <summary>
        /// Loads the four detail tables for DQDM through dalzb.SelectDJB and registers them in
        /// DJDataTable under their table names, which the row builders look up. In
        /// school-or-village mode, a 9-character code whose last seven or last five characters are
        /// zeros (for example AB0000000 or ABCD00000) queries only j1_3 and j2_3, and the two f
        /// tables keep whatever values they already held. It always returns true.
        /// </summary>
        private bool GetJBDJData()
        {
            if (!string.IsNullOrEmpty(ZBBase.SchoolOrXiangjiGuoLuLevel))
            {
                #region 海南特殊处理：校园国力监测如果查省级、省级则查簿子表、直接转换表
                // The Length check comes first, so the Substring calls run only on a 9-character
                // code.
                if (DQDM.Length == 9 && (DQDM.Substring(2, 7) == "0000000" || DQDM.Substring(4, 5) == "00000"))
                {
                    j1_3table = dalzb.SelectDJB(j1_3djname, DQDM, GuoLulevel, Conn, DWDM);
                    j2_3table = dalzb.SelectDJB(j2_3djname, DQDM, GuoLulevel, Conn, DWDM);
                }
                else
                {
                    j1_3table = dalzb.SelectDJB(j1_3djname, DQDM, GuoLulevel, Conn, DWDM);
                    j1_3f2table = dalzb.SelectDJB(j1_3f2djname, DQDM, GuoLulevel, Conn, DWDM);

                    j2_3table = dalzb.SelectDJB(j2_3djname, DQDM, GuoLulevel, Conn, DWDM);
                    j2_3ftable = dalzb.SelectDJB(j2_3fdjname, DQDM, GuoLulevel, Conn, DWDM);
                }
                #endregion
            }
            else
            {
                j1_3table = dalzb.SelectDJB(j1_3djname, DQDM, GuoLulevel, Conn, DWDM);
                j1_3f2table = dalzb.SelectDJB(j1_3f2djname, DQDM, GuoLulevel, Conn, DWDM);

                j2_3table = dalzb.SelectDJB(j2_3djname, DQDM, GuoLulevel, Conn, DWDM);
                j2_3ftable = dalzb.SelectDJB(j2_3fdjname, DQDM, GuoLulevel, Conn, DWDM);
            }
            // A new dictionary is built on each call. The row builders skip any entry that is
            // null.
            DJDataTable = new Dictionary<string, System.Data.DataTable>();
            DJDataTable.Add(j1_3djname, j1_3table);
            DJDataTable.Add(j1_3f2djname, j1_3f2table);
            DJDataTable.Add(j2_3djname, j2_3table);
            DJDataTable.Add(j2_3fdjname, j2_3ftable);
            return true;
        }
        #region 每个表的Z列赋值
        /// <summary>
        /// Fills one Z table. Rows 4 to 7 come from the j1_3 tables and rows 9 to 32 from the j2_3
        /// tables, each filtered by the entry's code plus one or more category codes joined with
        /// ZBBase.or. Total rows 1, 2, 3, 8, 14, 15, 21 and 25 are then added from those rows. It
        /// returns true unconditionally; a failing lookup throws instead and is caught in
        /// GetZBData_ex.
        /// </summary>
        private bool CreateDataZ(string name, string lsjbdm, int number, string lsgxdm, ref System.Data.DataTable dt)
        {
            #region 表1_1 Z列
            //青少年体质健康水平检测合格率
            //毕业生数据就业率
            //资助经济困难学生比率
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm111, number), lsjbdm, 4);
            //教职工数
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm112 + ZBBase.or + ZBBase.xxlbdm113, number), lsjbdm, 5);
            //在校生数
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm113, number), lsjbdm, 6);
            //当年支出经费
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm12, number), lsjbdm, 7);

            //接受全体员工信息化教学水平培训人员数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm21, string.Empty, number), lsjbdm, 9);
            //具有研究生学历或副高及以上职称教师数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, string.Empty, number), lsjbdm, 10);
            ////正高
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, ZBBase.cxfldmnot11, number), lsjbdm, 11);
            //签订共享课程建设协议的兄弟院校数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm23, string.Empty, number), lsjbdm, 12);
            //与企业开展科技合作经费
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm24, string.Empty, number), lsjbdm, 13);

            //当年招生计划数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, string.Empty, number), lsjbdm, 16);
            //当年文理科招生计划调剂录取数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, ZBBase.cxfldmnot11, number), lsjbdm, 17);
            //当年入学义务教育学龄残疾儿童少年数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413+ZBBase.or+ZBBase.xxlbdm416, string.Empty, number), lsjbdm, 18);
            //当年招收进城务工人员随迁子女数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.or + ZBBase.xxlbdm416, ZBBase.cxfldmnot11, number), lsjbdm, 19);
            //当年在校生生师比
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm42, string.Empty, number), lsjbdm, 20);
            //科研经费投入
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, string.Empty, number), lsjbdm, 22);
            //合作研究收入
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, ZBBase.cxfldmnot11, number), lsjbdm, 23);
            //科研成果获奖数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm62, string.Empty, number), lsjbdm, 24);
            //网站年访问量
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm71, string.Empty, number), lsjbdm, 26);
            //数字资源总量
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm72, string.Empty, number), lsjbdm, 27);
            //国际学生数合计
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, string.Empty, number), lsjbdm, 28);
            //国际学生数/当年在校生数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, ZBBase.cxfldmnot11, number), lsjbdm, 29);
            //外国留学生数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm91,string.Empty, number), lsjbdm, 30);
            //我国留学生数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm92,string.Empty, number), lsjbdm, 31);
            // Only z3j_1_2 routes row 32 through CreateDataQita, which adds the j5 and jb amounts.
            // Other tables take the plain j2_3 result for the same category codes.
            if (name == "z3j_1_2")
            {
                //教育财标准生均一般公共预算支出
                //普通本科标准生均一般公共预算支出,加上j5表16列1行
                //高职高专标准生均一般公共预算支出,加上j5表20列1行
                Addrow(ref dt, CreateDataQita(name, lsgxdm, ZBBase.xxlbdm931 + ZBBase.or + ZBBase.xxlbdm932 + ZBBase.or + ZBBase.xxlbdm933 + ZBBase.or + ZBBase.xxlbdm934 + ZBBase.or + ZBBase.xxlbdm941, lsjbdm, number), lsjbdm, 32);               
            }
            else
            {
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm931 + ZBBase.or + ZBBase.xxlbdm932 + ZBBase.or + ZBBase.xxlbdm933 + ZBBase.or + ZBBase.xxlbdm934 + ZBBase.or + ZBBase.xxlbdm941, string.Empty, number), lsjbdm, 32);
            }

            #endregion

            #region 数值逻辑关系
            //层次结构合理性
            //层次结构均衡性
            //普通本、专科在校生数
            //兼职教师占比
            //财务总收入
            //财务总支出（5=a+b+c）
            List<int> clist = new List<int>
            {
                4,5
            };
            // Each AddByrow reads rows set earlier, so the order of calls matters. Row 3 (4+5)
            // comes before row 2 (3+7), row 15 (16+18) before row 14 (15+20), and rows 2, 8, 14,
            // 21 and 25 before row 1.
            AddByrow(ref dt, 3, lsjbdm, clist);
            //毕业生数
            //1-3年毕业生数
            clist.Clear();
            // Rows 11, 17, 19, 23 and 29 carry the extra cxfldmnot11 filter. Each is a share of
            // the row above it and is left out of every total.
            clist.Add(16);
            clist.Add(18);
            AddByrow(ref dt, 15, lsjbdm, clist);

            AddByrow(ref dt, 2, lsjbdm, new List<int> { 3, 7 });
            //专任教师数
            clist.Clear();
            clist.Add(9);
            clist.Add(10);
            clist.Add(12);
            clist.Add(13);
            // Row 8 adds rows 9, 10, 12 and 13, skipping the filtered row 11. For example, values
            // 4, 3, 2 and 1 give 10.
            AddByrow(ref dt, 8, lsjbdm, clist);
            //当年国家事权招生数
            //国际学生数
            AddByrow(ref dt, 14, lsjbdm, new List<int> { 15, 20 });
            //纵向科研经费
            //纵向科研课题数
            AddByrow(ref dt, 21, lsjbdm, new List<int> { 22, 24 });
            //网站建设费
            //信息化建设费
            AddByrow(ref dt, 25, lsjbdm, new List<int> { 26, 27 });
            //人数
            AddByrow(ref dt, 1, lsjbdm, new List<int> { 2, 8, 14, 21, 25,28,30,31,32 });


            #endregion
            // Reached on every path that does not throw.
            return true;
        }
        #endregion

        #region 每个表的Z'列赋值
        /// <summary>
        /// Follows the same pattern as CreateDataZ but for the Z' table, with its own row layout.
        /// Rows 4 to 7 come from j1_3, and rows 10 to 16 and 19 to 26 from j2_3. Category codes sit
        /// on different rows: xxlbdm21 feeds row 10 here but row 9 in Z. Totals are at rows 1, 2,
        /// 3, 8, 9, 17 and 18, and row 26 merges many category codes into one OR filter.
        /// </summary>
        private bool CreateDataZF(string name, string lsjbdm, int number, string lsgxdm, ref System.Data.DataTable dt)
        {
            #region 表1_1 Z列
            //青少年体质健康水平检测合格率
            //毕业生数据就业率
            //资助经济困难学生比率
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm111, number), lsjbdm, 4);
            //教职工数
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm112 + ZBBase.or + ZBBase.xxlbdm113, number), lsjbdm, 5);
            //在校生数
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm113, number), lsjbdm, 6);
            //当年支出经费
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm12, number), lsjbdm, 7);


            //具有研究生学历或副高及以上职称教师数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm21, string.Empty, number), lsjbdm, 10);
            ////正高
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, string.Empty, number), lsjbdm, 11);
            //签订共享课程建设协议的兄弟院校数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, ZBBase.cxfldmnot11, number), lsjbdm, 12);
            //与企业开展科技合作经费
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm23, string.Empty, number), lsjbdm, 13);
            //科技服务收入
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm24, string.Empty, number), lsjbdm, 14);

           
            //当年招生计划数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, string.Empty, number), lsjbdm, 15);
            //当年文理科招生计划调剂录取数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, ZBBase.cxfldmnot11, number), lsjbdm, 16);
            //当年入学义务教育学龄残疾儿童少年数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.or + ZBBase.xxlbdm416, string.Empty, number), lsjbdm, 19);
            //当年招收进城务工人员随迁子女数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.or + ZBBase.xxlbdm416, ZBBase.cxfldmnot11, number), lsjbdm, 20);
            //科研经费投入
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, string.Empty, number), lsjbdm, 21);
            //合作研究收入
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, ZBBase.cxfldmnot11, number), lsjbdm, 22);
            //当年选派境外留学人员数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm71 + ZBBase.or + ZBBase.xxlbdm72, string.Empty, number), lsjbdm, 23);
            //国际学生数合计
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, string.Empty, number), lsjbdm, 24);
            //国际学生数/当年在校生数
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, ZBBase.cxfldmnot11, number), lsjbdm, 25);
            // Only z3j_1_2f gets the j5 and jb additions for row 26.
            if (name == "z3j_1_2f")
            {
                //教育财标准生均一般公共预算支出
                //普通本科标准生均一般公共预算支出,加上j5表16列1行
                //高职高专标准生均一般公共预算支出,加上j5表20列1行
                Addrow(ref dt, CreateDataQita(name, lsgxdm, ZBBase.xxlbdm42+ZBBase.or+ ZBBase.xxlbdm62+ ZBBase.or + ZBBase.xxlbdm91 + ZBBase.or + ZBBase.xxlbdm92 
                    + ZBBase.or + ZBBase.xxlbdm931 + ZBBase.or + ZBBase.xxlbdm932 + ZBBase.or + ZBBase.xxlbdm933 + ZBBase.or + ZBBase.xxlbdm934 + ZBBase.or + ZBBase.xxlbdm941, lsjbdm, number), lsjbdm, 26);
            }
            else
            {
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm42+ZBBase.or+ ZBBase.xxlbdm62+ZBBase.or+ZBBase.xxlbdm91+ ZBBase.or + ZBBase.xxlbdm92 
                    + ZBBase.or + ZBBase.xxlbdm931 + ZBBase.or + ZBBase.xxlbdm932 + ZBBase.or + ZBBase.xxlbdm933 + ZBBase.or + ZBBase.xxlbdm934 + ZBBase.or + ZBBase.xxlbdm941, string.Empty, number), lsjbdm, 26);
            }

            #endregion

            #region 数值逻辑关系
            //层次结构合理性
            //层次结构均衡性
            //普通本、专科在校生数
            //兼职教师占比
            //财务总收入
            //财务总支出（5=a+b+c）
            List<int> clist = new List<int>
            {
                4,5
            };
            // Order matters here as well: row 3 comes before row 2, row 9 (10+11+13+14) before row
            // 8 (9+15), and rows 2, 8 and 17 before row 1.
            AddByrow(ref dt, 3, lsjbdm, clist);
            //毕业生数
            //1-3年毕业生数
            clist.Clear();
            clist.Add(10);
            clist.Add(11);
            clist.Add(13);
            clist.Add(14);
            AddByrow(ref dt, 9, lsjbdm, clist);

            AddByrow(ref dt, 2, lsjbdm, new List<int> { 3, 7 });
            //专任教师数
            clist.Clear();
            clist.Add(9);
            clist.Add(15);
            AddByrow(ref dt, 8, lsjbdm, clist);
            //当年国家事权招生数
            //国际学生数
            clist.Clear();
            // Row 17 adds rows 19, 21 and 23. Row 18 adds the filtered rows 20 and 22 and does not
            // feed row 1.
            clist.Add(19);
            clist.Add(21);
            clist.Add(23);
            AddByrow(ref dt, 17, lsjbdm, clist);

            AddByrow(ref dt, 18, lsjbdm, new List<int> { 20, 22 });

            // Row 1 leaves out row 18, row 25 and the filtered rows 12 and 16.
            AddByrow(ref dt, 1, lsjbdm, new List<int> { 2, 8, 17, 24, 26 });

            #endregion
            return true;
        }
        #endregion
        #region 1_1表中3组,引用行不变，第3、7、8、17、23、24、25和26行都算，第2行计算方式特殊
        #region 1_1表省级
        /// <summary>
        /// Builds one value array from the j1_3 detail table minus the j1_3f2 table. Both are
        /// filtered by the same condition, made of the bracketed code and category codes joined by
        /// and, and SumDataRow sums the matching rows of each into one row. The array has number+1
        /// slots, so indices run from 1 to number and slot 0 is unused. Writes reach index 30, so
        /// number must be at least 30.
        /// </summary>
        private double[] CreateDataGaoXiaobylsgxdm_xxlbdm(string name, string lsgxdm, string xxlbdm, int number)
        {
            string condition = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra;
            double[] temp = new double[number + 1];
            #region 1_1djb计算
            System.Data.DataRow dr = null;
            if (DJDataTable[j1_3djname] != null)
            {
                System.Data.DataRow[] drs = DJDataTable[j1_3djname].Select(condition);
                dr = SumDataRow(drs);
            }
            #endregion

            #region 1-3f表计算
            System.Data.DataRow dr_3f = null;
            if (DJDataTable[j1_3f2djname] != null)
            {
                System.Data.DataRow[] drs = DJDataTable[j1_3f2djname].Select(condition);
                dr_3f = SumDataRow(drs);
            }
            #endregion
            // Returns all zeros only when both sums are null. If one of them exists, GetRowData is
            // still called with the other one null.
            if (dr == null && dr_3f == null)
            {
                return temp;
            }
            // Slots 3 to 9 and 19 to 25 form two parallel groups read from different source
            // columns. Most slots take the detail value minus the matching f value.
            temp[3] = GetRowData(dr, var_j1_3_3_1_var) - GetRowData(dr_3f, var_j1_3f2_3_1_var);
            temp[4] = GetRowData(dr, var_j1_3_12_1_var) - GetRowData(dr_3f, var_j1_3f2_12_1_var);
            // Column 64 is subtracted inside slot 5 and again inside slot 21.
            temp[5] = GetRowData(dr, var_j1_3_32_1_var) - GetRowData(dr, var_j1_3_64_1_var) -
                (GetRowData(dr_3f, var_j1_3f2_32_1_var) - GetRowData(dr_3f, var_j1_3f2_64_1_var));

            temp[7] = GetRowData(dr, var_j1_3_67_1_var) + GetRowData(dr, var_j1_3_68_1_var) + GetRowData(dr, var_j1_3_70_1_var) + GetRowData(dr, var_j1_3_71_1_var) + GetRowData(dr, var_j1_3_72_1_var) + GetRowData(dr, var_j1_3_73_1_var)
                - (GetRowData(dr_3f, var_j1_3f2_67_1_var) + GetRowData(dr_3f, var_j1_3f2_68_1_var) + GetRowData(dr_3f, var_j1_3f2_70_1_var) + GetRowData(dr_3f, var_j1_3f2_71_1_var) + GetRowData(dr_3f, var_j1_3f2_72_1_var) + GetRowData(dr_3f, var_j1_3f2_73_1_var));
            temp[8] = GetRowData(dr, var_j1_3_66_1_var) + GetRowData(dr, var_j1_3_69_1_var) - (GetRowData(dr_3f, var_j1_3f2_66_1_var) + GetRowData(dr_3f, var_j1_3f2_69_1_var));
            // Slots 9, 25, 26, 27 and 28 come from the detail table only, with no f subtraction.
            temp[9] = GetRowData(dr, var_j1_3_75_1_var);
            temp[19] = GetRowData(dr, var_j1_3_82_1_var) - GetRowData(dr_3f, var_j1_3f2_79_1_var);
            temp[20] = GetRowData(dr, var_j1_3_83_1_var) - GetRowData(dr_3f, var_j1_3f2_80_1_var);
            temp[21] = GetRowData(dr, var_j1_3_84_1_var) - GetRowData(dr, var_j1_3_64_1_var) - (GetRowData(dr_3f, var_j1_3f2_81_1_var) - GetRowData(dr_3f, var_j1_3f2_64_1_var));

            temp[23] = GetRowData(dr, var_j1_3_87_1_var) + GetRowData(dr, var_j1_3_88_1_var) + GetRowData(dr, var_j1_3_90_1_var) + GetRowData(dr, var_j1_3_91_1_var) + GetRowData(dr, var_j1_3_92_1_var) + GetRowData(dr, var_j1_3_93_1_var)
                - (GetRowData(dr_3f, var_j1_3f2_84_1_var) + GetRowData(dr_3f, var_j1_3f2_85_1_var) + GetRowData(dr_3f, var_j1_3f2_87_1_var) + GetRowData(dr_3f, var_j1_3f2_88_1_var) + GetRowData(dr_3f, var_j1_3f2_89_1_var) + GetRowData(dr_3f, var_j1_3f2_90_1_var));

            temp[24] = GetRowData(dr, var_j1_3_86_1_var) + GetRowData(dr, var_j1_3_89_1_var) - (GetRowData(dr_3f, var_j1_3f2_83_1_var) + GetRowData(dr_3f, var_j1_3f2_86_1_var));
            temp[25] = GetRowData(dr, var_j1_3_95_1_var);
            temp[26] = GetRowData(dr, var_j1_3_76_1_var);
            temp[27] = GetRowData(dr, var_j1_3_77_1_var);

            temp[28] = GetRowData(dr, var_j1_3_78_1_var);
            temp[29] = GetRowData(dr, var_j1_3_79_1_var) - GetRowData(dr_3f, var_j1_3f2_76_1_var);
            temp[30] = GetRowData(dr, var_j1_3_80_1_var) - GetRowData(dr_3f, var_j1_3f2_77_1_var);

            // Derived slots are set last because they read the slots above. For example, with
            // slots 3, 4, 5, 7, 8 and 9 holding 10, 5, 2, 4, 1 and 3, slot 6 is 4+1 = 5 and slot 2
            // is 10+5+2+5+3 = 25. If slot 18 is 15, slot 10 becomes 25−15 = 10.
            temp[6] = temp[7] + temp[8];
            temp[22] = temp[23] + temp[24];
            temp[2] = temp[3] + temp[4] + temp[5] + temp[6] + temp[9];
            temp[18] = temp[19] + temp[20] + temp[21] + temp[22] + temp[25];
            // Slots 10 to 17 are each a first-group slot minus its second-group partner: 2−18,
            // 3−19, and so on up to 9−25.
            temp[10] = temp[2] - temp[18];
            temp[11] = temp[3] - temp[19];
            temp[12] = temp[4] - temp[20];
            temp[13] = temp[5] - temp[21];
            temp[14] = temp[6] - temp[22];
            temp[15] = temp[7] - temp[23];
            temp[16] = temp[8] - temp[24];
            temp[17] = temp[9] - temp[25];
            // Slot 1 is slot 2 plus slots 26 to 29. Slot 30 is filled but not counted in it.
            temp[1] = temp[2] + temp[26] + temp[27] + temp[28] + temp[29];

            return temp;
        }
        #endregion
        #region 1_1表高校
        /// <summary>
        /// Uses the same layout as the j1_3 builder but reads the j2_3 and j2_3f tables through
        /// their own column variables. An empty cxfldm adds no third clause; otherwise the
        /// condition gains another and plus the bracketed cxfldm.
        /// </summary>
        private double[] CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(string name, string lsgxdm, string xxlbdm, string cxfldm, int number)
        {
            string condition = string.Empty;
            if (cxfldm != string.Empty)
            {
                condition = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra
                    + and + leftbra + cxfldm + rightbra;
            }
            else
            {
                condition = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra;
            }
            double[] temp = new double[number + 1];
            #region 2_3djb计算
            System.Data.DataRow dr = null;
            if (DJDataTable[j2_3djname] != null)
            {
                System.Data.DataRow[] drs = DJDataTable[j2_3djname].Select(condition);
                dr = SumDataRow(drs);
            }
            #endregion

            #region 2-3f表计算
            System.Data.DataRow dr_3f = null;
            if (DJDataTable[j2_3fdjname] != null)
            {
                System.Data.DataRow[] drs = DJDataTable[j2_3fdjname].Select(condition);
                dr_3f = SumDataRow(drs);
            }
            #endregion
            if (dr == null && dr_3f == null)
            {
                return temp;
            }
            temp[3] = GetRowData(dr, var_j2_3_3_1_var) - GetRowData(dr_3f, var_j2_3f_3_1_var);
            temp[4] = GetRowData(dr, var_j2_3_12_1_var) - GetRowData(dr_3f, var_j2_3f_12_1_var);
            // Here column 70 is the one subtracted in both slot 5 and slot 21.
            temp[5] = GetRowData(dr, var_j2_3_32_1_var) - GetRowData(dr, var_j2_3_70_1_var) - (GetRowData(dr_3f, var_j2_3f_32_1_var) - GetRowData(dr_3f, var_j2_3f_70_1_var));
            temp[7] = GetRowData(dr, var_j2_3_73_1_var) + GetRowData(dr, var_j2_3_74_1_var) + GetRowData(dr, var_j2_3_76_1_var) + GetRowData(dr, var_j2_3_77_1_var) + GetRowData(dr, var_j2_3_78_1_var) + GetRowData(dr, var_j2_3_79_1_var)
                - (GetRowData(dr_3f, var_j2_3f_73_1_var) + GetRowData(dr_3f, var_j2_3f_74_1_var) + GetRowData(dr_3f, var_j2_3f_76_1_var) + GetRowData(dr_3f, var_j2_3f_77_1_var) + GetRowData(dr_3f, var_j2_3f_78_1_var) + GetRowData(dr_3f, var_j2_3f_79_1_var));
            temp[8] = GetRowData(dr, var_j2_3_72_1_var) + GetRowData(dr, var_j2_3_75_1_var) - (GetRowData(dr_3f, var_j2_3f_72_1_var) + GetRowData(dr_3f, var_j2_3f_75_1_var));
            temp[9] = GetRowData(dr, var_j2_3_81_1_var);

            temp[19] = GetRowData(dr, var_j2_3_88_1_var) - GetRowData(dr_3f, var_j2_3f_85_1_var);
            temp[20] = GetRowData(dr, var_j2_3_89_1_var) - GetRowData(dr_3f, var_j2_3f_86_1_var);
            temp[21] = GetRowData(dr, var_j2_3_90_1_var) - GetRowData(dr, var_j2_3_70_1_var) - (GetRowData(dr_3f, var_j2_3f_87_1_var) - GetRowData(dr_3f, var_j2_3f_70_1_var));

            temp[23] = GetRowData(dr, var_j2_3_93_1_var) + GetRowData(dr, var_j2_3_94_1_var) + GetRowData(dr, var_j2_3_96_1_var) + GetRowData(dr, var_j2_3_97_1_var) + GetRowData(dr, var_j2_3_98_1_var) + GetRowData(dr, var_j2_3_99_1_var)
                - (GetRowData(dr_3f, var_j2_3f_90_1_var) + GetRowData(dr_3f, var_j2_3f_91_1_var) + GetRowData(dr_3f, var_j2_3f_93_1_var) + GetRowData(dr_3f, var_j2_3f_94_1_var) + GetRowData(dr_3f, var_j2_3f_95_1_var) + GetRowData(dr_3f, var_j2_3f_96_1_var));

            temp[24] = GetRowData(dr, var_j2_3_92_1_var) + GetRowData(dr, var_j2_3_95_1_var) - (GetRowData(dr_3f, var_j2_3f_89_1_var) + GetRowData(dr_3f, var_j2_3f_92_1_var));
            temp[25] = GetRowData(dr, var_j2_3_101_1_var);
            temp[26] = GetRowData(dr, var_j2_3_82_1_var);

            temp[27] = GetRowData(dr, var_j2_3_83_1_var);
            temp[28] = GetRowData(dr, var_j2_3_84_1_var);
            temp[29] = GetRowData(dr, var_j2_3_85_1_var) - GetRowData(dr_3f, var_j2_3f_82_1_var);
            temp[30] = GetRowData(dr, var_j2_3_86_1_var) - GetRowData(dr_3f, var_j2_3f_83_1_var);

            // These are the same derivations as in the j1_3 builder, so slots 2, 10, 13 and 1 all
            // depend on slot 5.
            temp[6] = temp[7] + temp[8];
            temp[22] = temp[23] + temp[24];
            temp[2] = temp[3] + temp[4] + temp[5] + temp[6] + temp[9];
            temp[18] = temp[19] + temp[20] + temp[21] + temp[22] + temp[25];
            temp[10] = temp[2] - temp[18];
            temp[11] = temp[3] - temp[19];
            temp[12] = temp[4] - temp[20];
            temp[13] = temp[5] - temp[21];
            temp[14] = temp[6] - temp[22];
            temp[15] = temp[7] - temp[23];
            temp[16] = temp[8] - temp[24];
            temp[17] = temp[9] - temp[25];
            temp[1] = temp[2] + temp[26] + temp[27] + temp[28] + temp[29];

            return temp;
        }
        #endregion
        #endregion
        #region 其他计算
        /// <summary>
        /// Starts from the j2_3 array. For z3j_1_2 or z3j_1_2f it raises slot 5 by the j5 and jb
        /// amounts and then recomputes the slots derived from slot 5. Any other name gets the j2_3
        /// array unchanged.
        /// </summary>
        private double[] CreateDataQita(string name, string lsgxdm, string xxlbdm,string lsjbdm, int number)
        {
            double[] tempz = CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm, string.Empty, number);
            if (name == "z3j_1_2" || name == "z3j_1_2f")
            {
                #region 1_2表的和1_2f表的第5行和第6行
                if (j5DataTable != null)
                {
                    // An lsjbdm of "1" adds the var_j5_16_1_var value from row 0, and "2" adds the
                    // var_j5_20_1_var value; any other value adds nothing from j5. Rows[0] throws
                    // on an empty j5 table, and GetZBData_ex catches that and returns false.
                    if (lsjbdm == "1")
                    {
                        tempz[5] += ToDouble(j5DataTable.Rows[0][GetDataColumnNameByVariable(ZBBase.var_j5_16_1_var)]);
                    }
                    else if (lsjbdm == "2")
                    {
                        tempz[5] += ToDouble(j5DataTable.Rows[0][GetDataColumnNameByVariable(ZBBase.var_j5_20_1_var)]);
                    }
                }
                if (jbDataTable != null)
                {
                    // Any lsjbdm other than "1" selects "22".
                    var gxdmTemp = lsjbdm.Equals("1") ? "12" : "22";///lsjbdm为1，加普通本科，为2，加高职高专
                    var drtemp = GetDataRow(jbDataTable, gxdmTemp);
                    if (drtemp != null)
                    {
                        // Adds jb1_1 minus jb1_2 plus jb1_3 minus jb1_4 from the matched row. When
                        // no row matches, nothing is added.
                        tempz[5] += ToDouble(drtemp[ZBBase.GetDataColumnNameByVariable(ZBBase.var_jb1_1_1_var)])
                            - ToDouble(drtemp[ZBBase.GetDataColumnNameByVariable(ZBBase.var_jb1_2_1_var)])
                            + ToDouble(drtemp[ZBBase.GetDataColumnNameByVariable(ZBBase.var_jb1_3_1_var)])
                            - ToDouble(drtemp[ZBBase.GetDataColumnNameByVariable(ZBBase.var_jb1_4_1_var)]);
                    }
                }
                // Only the slots built from slot 5 are redone. If slot 5 rises by 20, slots 2, 10,
                // 13 and 1 each rise by 20, while slots 18 and 21 keep their values.
                tempz[2] = tempz[3] + tempz[4] + tempz[5] + tempz[6] + tempz[9];
                tempz[10] = tempz[2] - tempz[18];
                tempz[13] = tempz[5] - tempz[21];
                tempz[1] = tempz[2] + tempz[26] + tempz[27] + tempz[28] + tempz[29];
                #endregion
            }
            return tempz;
        }
        #endregion

        /// <summary>
        /// Runs the second stage. It switches ZbbuildinfoZ and ZbbuildinfoZF to the Final maps and
        /// builds every entry with CreateDataByAdd, ignoring Buildway, adding the results to the
        /// DataSave that GetZBData_ex filled. Sums such as z3j$2 read z3j_3$2 from the first stage
        /// and z3j_1$2 from this loop. A key already present in DataSave makes Add throw, and
        /// nothing in this method catches it.
        /// </summary>
        protected override bool GetZBDataFinal()
        {
            // The switch stays in place after the method returns, so ZbbuildinfoZ no longer points
            // at the first-stage map.
            ZbbuildinfoZ = ZbbuildinfoZlocalFinal;
            foreach (var item in ZbbuildinfoZ.Keys)
            {
                System.Data.DataTable tableZ = null;
                if (!CreateTable(ZbbuildinfoZ[item].Tablenamedetial, Znum, out tableZ))
                {
                    return false;
                }
                if (!CreateDataByAdd(ZbbuildinfoZ[item].Tablenamedetial, ZbbuildinfoZ[item].Lsjbdm, Znum, ZbbuildinfoZ[item].Addtablename, ref tableZ))
                {
                    return false;
                }
                if (tableZ == null)
                {
                    return false;
                }
                DataSave.Add(ZbbuildinfoZ[item].Tablenamedetial + '$' + ZbbuildinfoZ[item].Lsjbdm, tableZ);

            }
            ZbbuildinfoZF = ZbbuildinfoZFlocalFinal;
            foreach (var item in ZbbuildinfoZF.Keys)
            {
                System.Data.DataTable tableZF = null;
                if (!CreateTable(ZbbuildinfoZF[item].Tablenamedetial, Znumf, out tableZF))
                {
                    return false;
                }
                if (!CreateDataByAdd(ZbbuildinfoZF[item].Tablenamedetial, ZbbuildinfoZF[item].Lsjbdm, Znumf, ZbbuildinfoZF[item].Addtablename, ref tableZF))
                {
                    return false;
                }
                if (tableZF == null)
                {
                    return false;
                }
                DataSave.Add(ZbbuildinfoZF[item].Tablenamedetial + '$' + ZbbuildinfoZF[item].Lsjbdm, tableZF);
            }
            return true;
        }

        /// <summary>
        /// Builds the same Final tables as GetZBDataFinal, then returns whatever ZBBase's version
        /// of this step returns.
        /// </summary>
        protected override bool GetZBProvinceCityDataFinal()
        {
            ZbbuildinfoZ = ZbbuildinfoZlocalFinal;
            foreach (var item in ZbbuildinfoZ.Keys)
            {
                System.Data.DataTable tableZ = null;
                if (!CreateTable(ZbbuildinfoZ[item].Tablenamedetial, Znum, out tableZ))
                {
                    return false;
                }
                if (!CreateDataByAdd(ZbbuildinfoZ[item].Tablenamedetial, ZbbuildinfoZ[item].Lsjbdm, Znum, ZbbuildinfoZ[item].Addtablename, ref tableZ))
                {
                    return false;
                }
                if (tableZ == null)
                {
                    return false;
                }
                DataSave.Add(ZbbuildinfoZ[item].Tablenamedetial + '$' + ZbbuildinfoZ[item].Lsjbdm, tableZ);
            }
            ZbbuildinfoZF = ZbbuildinfoZFlocalFinal;
            foreach (var item in ZbbuildinfoZF.Keys)
            {
                System.Data.DataTable tableZF = null;
                if (!CreateTable(ZbbuildinfoZF[item].Tablenamedetial, Znumf, out tableZF))
                {
                    return false;
                }
                if (!CreateDataByAdd(ZbbuildinfoZF[item].Tablenamedetial, ZbbuildinfoZF[item].Lsjbdm, Znumf, ZbbuildinfoZF[item].Addtablename, ref tableZF))
                {
                    return false;
                }
                if (tableZF == null)
                {
                    return false;
                }
                DataSave.Add(ZbbuildinfoZF[item].Tablenamedetial + '$' + ZbbuildinfoZF[item].Lsjbdm, tableZF);
            }
            // Reached only when every table was built, so the base step runs with the Final tables
            // already in DataSave.
            return base.GetZBProvinceCityDataFinal();
        }
    }
}
