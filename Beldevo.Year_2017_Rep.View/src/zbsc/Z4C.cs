/*
 * Builds the z4c report tables, main tables and their 'f' counterparts, as DataTables stored in
 * DataSave under keys shaped 'table$code'. The static constructor fills four maps. The local maps
 * mark which tables are computed directly from the level collection tables (true, with a
 * relationship code) and which are combined from other entries. The Final maps hold only combined
 * entries that roll the local tables up into z4c_1 and z4c. GetZBData_ex loads the source tables
 * through GetJBDJData and dalzb, then walks the active maps, filling each table with
 * CreateDataZ/CreateDataZF or with CreateDataByAdd. GetZBDataFinal or GetZBProvinceCityDataFinal
 * then switches the instance to the Final maps and appends combined tables to the DataSave that
 * GetZBData_ex created.
 */
using Beldevo.Year_2017_Rep.DataAccess;
using IxvoLia.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Beldevo.Year_2017_Rep.View.zbsc
{
    /// <summary>
    /// 综合4-3表获取数据
    /// </summary>
    public class Z4C : ZBBase
    {
        /// <summary>
        /// 本类对应的表信息
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocal;
        /// <summary>
        /// 本类对应的表信息
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZFlocal;
        /// <summary>
        /// 本类对应的表信息本地跳转到公共和校内跳转时的表信息
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocalFinal;
        /// <summary>
        /// 本类对应的表信息本地跳转到公共和校内跳转时的表信息
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZFlocalFinal;

        /// <summary>
        /// 采集表数据变量
        /// </summary>
        DataTable jbDataTable;

        /// <summary>
        /// log
        /// </summary>
        log4net.ILog log = log4net.LogManager.GetLogger(typeof(Z4C));

        /// <summary>
        /// 过滤使用
        /// </summary>
        static Z4C()
        {
            #region "处室和校内的综合4-3表信息"
            // Local main-table map. Each key repeats the first two constructor arguments joined by
            // '$': the table name, then the '0', '1' or '2' code later read back as Lsjbdm.
            // GetZBData_ex builds DataSave keys in the same shape. Entries built with true carry a
            // relationship code such as lsgxdm11 and are computed by CreateDataZ. z4c_3 has only a
            // '2' entry.
            ZbbuildinfoZlocal = new Dictionary<string, ZBInfodetial>();
            ZbbuildinfoZlocal.Add("z4c_1_1$1", new ZBInfodetial("z4c_1_1", "1", lsgxdm11, true));
            ZbbuildinfoZlocal.Add("z4c_1_1$2", new ZBInfodetial("z4c_1_1", "2", lsgxdm21, true));
            ZbbuildinfoZlocal.Add("z4c_1_2$1", new ZBInfodetial("z4c_1_2", "1", lsgxdm12, true));
            ZbbuildinfoZlocal.Add("z4c_1_2$2", new ZBInfodetial("z4c_1_2", "2", lsgxdm22, true));
            ZbbuildinfoZlocal.Add("z4c_2$1", new ZBInfodetial("z4c_2", "1", lsgxdm14, true));
            ZbbuildinfoZlocal.Add("z4c_2$2", new ZBInfodetial("z4c_2", "2", lsgxdm24, true));
            ZbbuildinfoZlocal.Add("z4c_3$2", new ZBInfodetial("z4c_3", "2", lsgxdm25, true));

            // A single scratch list serves every combined entry in this constructor. It is filled
            // with the keys to combine, passed to the ZBInfodetial constructor, then cleared
            // before the next entry is built.
            List<string> tempstring = new List<string>();
            tempstring.Add("z4c_1_1$2");
            tempstring.Add("z4c_1_1$1");
            // Combined entry built with false: GetZBData_ex sends it to CreateDataByAdd with the
            // listed keys. It is added after both of its parts, z4c_1_1$2 and z4c_1_1$1, in this
            // same map.
            ZbbuildinfoZlocal.Add("z4c_1_1$0", new ZBInfodetial("z4c_1_1", "0", tempstring, false));
            tempstring.Clear();

            tempstring.Add("z4c_2$2");
            tempstring.Add("z4c_2$1");
            // z4c_2$0 lists z4c_2$2 and z4c_2$1 in the same way. z4c_1_2 gets no '$0' entry in
            // this map because z4c_1_2$0 sits in the Final map, and z4c_3 gets none at all.
            ZbbuildinfoZlocal.Add("z4c_2$0", new ZBInfodetial("z4c_2", "0", tempstring, false));
            tempstring.Clear();

            #endregion

            #region "处室和校内的综合4-3附表表信息"
            // Same layout for the 'f' tables, with the same relationship code per table and level
            // as the main map; for example z4c_1_1f$1 uses lsgxdm11 like z4c_1_1$1. These entries
            // go through CreateDataZF and use Znumf columns instead of Znum.
            ZbbuildinfoZFlocal = new Dictionary<string, ZBInfodetial>();
            ZbbuildinfoZFlocal.Add("z4c_1_1f$1", new ZBInfodetial("z4c_1_1f", "1", lsgxdm11, true));
            ZbbuildinfoZFlocal.Add("z4c_1_1f$2", new ZBInfodetial("z4c_1_1f", "2", lsgxdm21, true));
            ZbbuildinfoZFlocal.Add("z4c_1_2f$1", new ZBInfodetial("z4c_1_2f", "1", lsgxdm12, true));
            ZbbuildinfoZFlocal.Add("z4c_1_2f$2", new ZBInfodetial("z4c_1_2f", "2", lsgxdm22, true));
            ZbbuildinfoZFlocal.Add("z4c_2f$1", new ZBInfodetial("z4c_2f", "1", lsgxdm14, true));
            ZbbuildinfoZFlocal.Add("z4c_2f$2", new ZBInfodetial("z4c_2f", "2", lsgxdm24, true));
            ZbbuildinfoZFlocal.Add("z4c_3f$2", new ZBInfodetial("z4c_3f", "2", lsgxdm25, true));

            tempstring.Add("z4c_1_1f$2");
            tempstring.Add("z4c_1_1f$1");
            ZbbuildinfoZFlocal.Add("z4c_1_1f$0", new ZBInfodetial("z4c_1_1f", "0", tempstring, false));
            tempstring.Clear();

            tempstring.Add("z4c_2f$2");
            tempstring.Add("z4c_2f$1");
            ZbbuildinfoZFlocal.Add("z4c_2f$0", new ZBInfodetial("z4c_2f", "0", tempstring, false));
            tempstring.Clear();
            #endregion

            #region "处室和校内的本地跳转到公共和校内跳转时的表信息"
            // Final main map. Every entry is combined (false), and each list names keys built in
            // ZbbuildinfoZlocal or earlier in this map. The parts roll up level by level: z4c_1_1
            // and z4c_1_2 into z4c_1, then z4c_1, z4c_2 and z4c_3 into z4c.
            ZbbuildinfoZlocalFinal = new Dictionary<string, ZBInfodetial>();
            tempstring.Add("z4c_1_2$2");
            tempstring.Add("z4c_1_2$1");
            ZbbuildinfoZlocalFinal.Add("z4c_1_2$0", new ZBInfodetial("z4c_1_2", "0", tempstring, false));
            tempstring.Clear();

            tempstring.Add("z4c_1_1$2");
            tempstring.Add("z4c_1_2$2");
            // z4c_1$2 joins the level-2 entries of both z4c_1 sub-tables; z4c_1$1 below does the
            // same for level 1.
            ZbbuildinfoZlocalFinal.Add("z4c_1$2", new ZBInfodetial("z4c_1", "2", tempstring, false));
            tempstring.Clear();

            tempstring.Add("z4c_1_1$1");
            tempstring.Add("z4c_1_2$1");
            ZbbuildinfoZlocalFinal.Add("z4c_1$1", new ZBInfodetial("z4c_1", "1", tempstring, false));
            tempstring.Clear();

            tempstring.Add("z4c_1$1");
            tempstring.Add("z4c_1$2");
            // z4c_1$0 refers to the two entries added just above, so the insertion order in this
            // map follows the dependency.
            ZbbuildinfoZlocalFinal.Add("z4c_1$0", new ZBInfodetial("z4c_1", "0", tempstring, false));
            tempstring.Clear();

            tempstring.Add("z4c_1$2");
            tempstring.Add("z4c_2$2");
            tempstring.Add("z4c_3$2");
            // z4c$2 takes three parts but z4c$1 below takes only two, because z4c_3 has only a '2'
            // entry in ZbbuildinfoZlocal.
            ZbbuildinfoZlocalFinal.Add("z4c$2", new ZBInfodetial("z4c", "2", tempstring, false));
            tempstring.Clear();

            tempstring.Add("z4c_1$1");
            tempstring.Add("z4c_2$1");
            ZbbuildinfoZlocalFinal.Add("z4c$1", new ZBInfodetial("z4c", "1", tempstring, false));
            tempstring.Clear();

            tempstring.Add("z4c$1");
            tempstring.Add("z4c$2");
            // Top entry: z4c$0 combines z4c$1 and z4c$2, both added just before it.
            ZbbuildinfoZlocalFinal.Add("z4c$0", new ZBInfodetial("z4c", "0", tempstring, false));
            tempstring.Clear();
            #endregion

            #region "处室和校内的本地跳转到公共和校内跳转时的附表表信息"
            // The Final 'f' map mirrors the Final main map key for key, with 'f' added to each
            // table name. It includes the three-part z4cf$2 and the two-part z4cf$1.
            ZbbuildinfoZFlocalFinal = new Dictionary<string, ZBInfodetial>();
            tempstring.Add("z4c_1_2f$2");
            tempstring.Add("z4c_1_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z4c_1_2f$0", new ZBInfodetial("z4c_1_2f", "0", tempstring, false));
            tempstring.Clear();

            tempstring.Add("z4c_1_1f$2");
            tempstring.Add("z4c_1_2f$2");
            ZbbuildinfoZFlocalFinal.Add("z4c_1f$2", new ZBInfodetial("z4c_1f", "2", tempstring, false));
            tempstring.Clear();

            tempstring.Add("z4c_1_1f$1");
            tempstring.Add("z4c_1_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z4c_1f$1", new ZBInfodetial("z4c_1f", "1", tempstring, false));
            tempstring.Clear();

            tempstring.Add("z4c_1f$1");
            tempstring.Add("z4c_1f$2");
            ZbbuildinfoZFlocalFinal.Add("z4c_1f$0", new ZBInfodetial("z4c_1f", "0", tempstring, false));
            tempstring.Clear();

            tempstring.Add("z4c_1f$2");
            tempstring.Add("z4c_2f$2");
            tempstring.Add("z4c_3f$2");
            ZbbuildinfoZFlocalFinal.Add("z4cf$2", new ZBInfodetial("z4cf", "2", tempstring, false));
            tempstring.Clear();

            tempstring.Add("z4c_1f$1");
            tempstring.Add("z4c_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z4cf$1", new ZBInfodetial("z4cf", "1", tempstring, false));
            tempstring.Clear();

            tempstring.Add("z4cf$1");
            tempstring.Add("z4cf$2");
            // This last list is not cleared because the constructor ends here and nothing else
            // uses tempstring.
            ZbbuildinfoZFlocalFinal.Add("z4cf$0", new ZBInfodetial("z4cf", "0", tempstring, false));
            #endregion
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="dqmc">地区名称</param>
        /// <param name="levelnumber">地区级别</param>
        /// <param name="znum">正表数量</param>
        /// <param name="znumf">附表数量</param>
        /// <param name="tablename">正表表名</param>
        /// <param name="tablenamef">附表表名</param>
        /// <param name="dwdm">单位代码</param>
        public Z4C(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef, string dwdm = null)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef, dwdm)
        {
            // ZBBH and the two active maps are set per instance. The maps point at the static
            // local maps, which every Z4C instance shares. GetZBDataFinal and
            // GetZBProvinceCityDataFinal later repoint them at the Final maps.
            ZBBH = "z4c";
            ZbbuildinfoZ = ZbbuildinfoZlocal;
            ZbbuildinfoZF = ZbbuildinfoZFlocal;
        }

        #region "综合4-3数据的生成方式"

        /// <summary>
        /// 获取综合4-3表数据
        /// </summary>
        /// <returns></returns>
        protected override bool GetZBData_ex()
        {
            // Any exception while loading or building is logged and turned into false. The finally
            // block clears the source tables on every exit, including each early return.
            try
            {
                #region "采集表数据读取"

                // GetJBDJData fills DJDataTable, which both per-row calculators read. It returns
                // true whenever it completes, so its failures surface as exceptions caught below.
                if (!GetJBDJData())
                {
                    return false;
                }

                // jbDataTable is read only by CreateDataQita. At level 2 without a school/township
                // transition level, it is read with the region filter fields and LsgxdmsXzhz when
                // IsXZHZ is set. Otherwise it is read with DQDM and null for every filter.
                if (
                    LevelNumber == 2 && string.IsNullOrEmpty(SchoolOrXiangjiGuoLuLevel))
                {
                    if (IsXZHZ)
                    {
                        jbDataTable = dalzb.SelectJB(DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS, this.LsgxdmsXzhz);
                    }
                    else
                    {
                        jbDataTable = dalzb.SelectJB(DQDM, null, null, null, null, null, null, null, null);
                    }
                }
                else
                {
                    // In the other cases, GuoLulevel '0' or '1' reads by DQDM alone. Failing that,
                    // a DQDM ending in '99A', or a level-2 DQDM not ending in '0000', reads with
                    // the true flag. Any other combination leaves jbDataTable as it was, possibly
                    // null, and CreateDataQita then skips its adjustment.
                    if (GuoLulevel == "0" || GuoLulevel == "1")
                    {
                        jbDataTable = dalzb.SelectJB(DQDM);
                    }
                    else if (DQDM.EndsWith("99A") || (LevelNumber == 2 && !DQDM.EndsWith("0000")))
                    {
                        jbDataTable = dalzb.SelectJB(DQDM, true);
                    }
                }

                #endregion

                // DataSave is rebuilt on each call, so a repeated call cannot collide with keys
                // from an earlier one. The Final methods append to this same dictionary.
                DataSave = new Dictionary<string, DataTable>();
                DataTable dt;
                // Entries are processed in map order. For example, the entry built from
                // ("z4c_1_1", "2", lsgxdm21, true) gets a Znum-column table, goes through
                // CreateDataZ and is stored as 'z4c_1_1$2'. Combined entries such as 'z4c_1_1$0'
                // come after their parts in the map.
                foreach (string key in ZbbuildinfoZ.Keys)
                {
                    dt = null;
                    if (!CreateTable(ZbbuildinfoZ[key].Tablenamedetial, Znum, out dt))
                    {
                        return false;
                    }

                    // Buildway true computes the rows from the level collection tables. False
                    // builds the table from the entries named in Addtablename.
                    if (ZbbuildinfoZ[key].Buildway)//生成方式
                    {
                        if (!CreateDataZ(ZbbuildinfoZ[key].Tablenamedetial,//表名称
                            ZbbuildinfoZ[key].Lsjbdm,//历史级别代码
                            Znum,//列数量
                            ZbbuildinfoZ[key].Lsgxdm,//历史关系代码
                            ref dt))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!CreateDataByAdd(
                            ZbbuildinfoZ[key].Tablenamedetial,//表名称
                            ZbbuildinfoZ[key].Lsjbdm,//历史级别代码
                            Znum,//列数量
                            ZbbuildinfoZ[key].Addtablename,//公共校内表名
                            ref dt))
                        {
                            return false;
                        }
                    }

                    // A table still null after building counts as failure, so an incomplete table
                    // is never stored.
                    if (dt == null)
                    {
                        return false;
                    }

                    // Dictionary.Add throws on a repeated key; the catch below logs that exception
                    // and returns false.
                    DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial + "$" + ZbbuildinfoZ[key].Lsjbdm, dt);
                }
                // Same pass for the 'f' tables, using Znumf columns and CreateDataZF for the
                // directly computed entries.
                foreach (string key in ZbbuildinfoZF.Keys)
                {
                    dt = null;
                    if (!CreateTable(ZbbuildinfoZF[key].Tablenamedetial, Znumf, out dt))
                    {
                        return false;
                    }


                    if (ZbbuildinfoZF[key].Buildway)//生成方式
                    {
                        if (!CreateDataZF(ZbbuildinfoZF[key].Tablenamedetial,//表名称
                            ZbbuildinfoZF[key].Lsjbdm,//历史级别代码
                            Znumf,//列数量
                            ZbbuildinfoZF[key].Lsgxdm,//历史关系代码
                            ref dt))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!CreateDataByAdd(
                            ZbbuildinfoZF[key].Tablenamedetial,//表名称
                            ZbbuildinfoZF[key].Lsjbdm,//历史级别代码
                            Znumf,//列数量
                            ZbbuildinfoZF[key].Addtablename,//公共校内表名
                            ref dt))
                        {
                            return false;
                        }
                    }

                    if (dt == null)
                    {
                        return false;
                    }

                    DataSave.Add(ZbbuildinfoZF[key].Tablenamedetial + "$" + ZbbuildinfoZF[key].Lsjbdm, dt);
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("获取综4C表数据出现错误", ex);
                return false;
            }
            finally
            {
                // Runs on success, failure and exception alike: ClearJtable is called and jb1table
                // is emptied when present. jbDataTable is not cleared here.
                ClearJtable();
                if (jb1table != null)
                {
                    jb1table.Clear();
                }
            }
        }

        /// <summary>
        /// 读取级别数据
        /// </summary>
        /// <returns></returns>
        private bool GetJBDJData()
        {
            //如果有校集过渡，获取校集的数据；否则保持原来逻辑不变
            if (!string.IsNullOrEmpty(SchoolOrXiangjiGuoLuLevel))
            {
                // With a transition level set, a 9-character DQDM whose characters 2–8 or 4–8 are
                // all '0' (for example '110000000' or '110100000') loads only the two main level
                // tables. The length test comes first so that Substring cannot run past the end.
                // j1_3f2table and j2_3ftable keep whatever they held before, and a null table is
                // skipped by the calculators.
                if (this.DQDM.Length == 9 && (this.DQDM.Substring(2, 7) == "0000000" || this.DQDM.Substring(4, 5) == "00000"))
                {//行业学校
                    j1_3table = dalzb.SelectDJB(j1_3djname, DQDM, GuoLulevel, this.Conn, DWDM);
                    j2_3table = dalzb.SelectDJB(j2_3djname, DQDM, GuoLulevel, Conn, DWDM);
                }
                else
                {
                    // Any other DQDM with a transition level loads all four tables, the same set
                    // the branch without a transition level loads.
                    j1_3table = dalzb.SelectDJB(j1_3djname, DQDM, GuoLulevel, this.Conn, DWDM);
                    j1_3f2table = dalzb.SelectDJB(j1_3f2dj_z4name, DQDM, GuoLulevel, this.Conn, DWDM);
                    j2_3table = dalzb.SelectDJB(j2_3djname, DQDM, GuoLulevel, this.Conn, DWDM);
                    j2_3ftable = dalzb.SelectDJB(j2_3fdj_z4name, DQDM, GuoLulevel, this.Conn, DWDM);
                }
            }
            else
            {
                // Without a transition level, all four level tables are loaded regardless of DQDM.
                j1_3table = dalzb.SelectDJB(j1_3djname, DQDM, GuoLulevel, this.Conn, DWDM);
                j1_3f2table = dalzb.SelectDJB(j1_3f2dj_z4name, DQDM, GuoLulevel, this.Conn, DWDM);
                j2_3table = dalzb.SelectDJB(j2_3djname, DQDM, GuoLulevel, this.Conn, DWDM);
                j2_3ftable = dalzb.SelectDJB(j2_3fdj_z4name, DQDM, GuoLulevel, this.Conn, DWDM);
            }

            // DJDataTable is recreated on each call, so these six Adds never meet keys from a
            // previous call. The last two tables are registered but not loaded here, and neither
            // calculator in this class reads them by those names.
            DJDataTable = new Dictionary<string, DataTable>();
            DJDataTable.Add(j1_3djname, j1_3table);
            DJDataTable.Add(j1_3f2dj_z4name, j1_3f2table);
            DJDataTable.Add(j2_3djname, j2_3table);
            DJDataTable.Add(j2_3fdj_z4name, j2_3ftable);
            DJDataTable.Add(j2_3f_all_z4djname, j2_3f_all_z4table);
            DJDataTable.Add(j1_3f2_all_z4djname, j1_3f2_all_z4table);

            return true;
        }

        /// <summary>
        /// 获取综合4-3数据正表数据
        /// </summary>
        /// <param name="name">表名称</param>
        /// <param name="lsjbdm">历史级别代码</param>
        /// <param name="number">数据列总数</param>
        /// <param name="lsgxdm">历史关系代码</param>
        /// <param name="dt"></param>
        /// <returns></returns>
        private bool CreateDataZ(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            //学历层次
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm111, number), lsjbdm, 4);
            // Rows 4–7 come from the j1_3 tables through the GaoXiao calculator. Each Addrow call
            // places one result array as the given row of dt for this lsjbdm. Row 5 joins two
            // category codes with or, while row 6 repeats one of them alone, so row 6 is a subset
            // of row 5.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm112 + or + xxlbdm113, number), lsjbdm, 5);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm113, number), lsjbdm, 6);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm12, number), lsjbdm, 7);

            //地方其它
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm21, string.Empty, number), lsjbdm, 9);
            // From row 9 the data comes from the j2_3 tables. An empty cxfldm gives a
            // two-condition filter, and cxfldmnot11 adds a third. So rows 11, 17, 19, 23 and 29
            // narrow rows 10, 16, 18, 22 and 28, and none of them appears in the AddByrow lists
            // below.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, string.Empty, number), lsjbdm, 10);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, cxfldmnot11, number), lsjbdm, 11);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm23, string.Empty, number), lsjbdm, 12);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm24, string.Empty, number), lsjbdm, 13);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, string.Empty, number), lsjbdm, 16);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, cxfldmnot11, number), lsjbdm, 17);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + or + xxlbdm416, string.Empty, number), lsjbdm, 18);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + or + xxlbdm416, cxfldmnot11, number), lsjbdm, 19);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm42, string.Empty, number), lsjbdm, 20);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, string.Empty, number), lsjbdm, 22);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, cxfldmnot11, number), lsjbdm, 23);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm62, string.Empty, number), lsjbdm, 24);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm71, string.Empty, number), lsjbdm, 26);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm72, string.Empty, number), lsjbdm, 27);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, string.Empty, number), lsjbdm, 28);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, cxfldmnot11, number), lsjbdm, 29);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm91, string.Empty, number), lsjbdm, 30);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm92, string.Empty, number), lsjbdm, 31);
            // Row 32 gathers five category codes. Only for z4c_1_2 does it go through
            // CreateDataQita, which adds the jbDataTable item to index 69.
            if (name == "z4c_1_2")
            {
                Addrow(ref dt, CreateDataQita(name, lsgxdm, xxlbdm931 + or + xxlbdm932 + or + xxlbdm933 + or + xxlbdm934 + or + xxlbdm941, lsjbdm, number), lsjbdm, 32);
            }
            else
            {
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm931 + or + xxlbdm932 + or + xxlbdm933 + or + xxlbdm934 + or + xxlbdm941, string.Empty, number), lsjbdm, 32);
            }
            //填充0列
            List<int> listi = new List<int>();
            // The remaining rows are passed to AddByrow as a target row plus a list of source
            // rows, and the call order matters. Row 3 (from 4 and 5) and row 15 (from 16 and 18)
            // are built before row 2 uses 3 and row 14 uses 15. Row 1 comes last because it lists
            // 2, 8, 14, 21 and 25 as well as the directly filled 28, 30, 31 and 32.
            listi.Add(4);
            listi.Add(5);
            AddByrow(ref dt, 3, lsjbdm, listi);
            listi.Clear();
            listi.Add(16);
            listi.Add(18);
            AddByrow(ref dt, 15, lsjbdm, listi);
            listi.Clear();
            listi.Add(3);
            listi.Add(7);
            AddByrow(ref dt, 2, lsjbdm, listi);
            listi.Clear();
            listi.Add(9);
            listi.Add(10);
            listi.Add(12);
            listi.Add(13);
            AddByrow(ref dt, 8, lsjbdm, listi);
            listi.Clear();
            listi.Add(15);
            listi.Add(20);
            AddByrow(ref dt, 14, lsjbdm, listi);
            listi.Clear();
            listi.Add(22);
            listi.Add(24);
            AddByrow(ref dt, 21, lsjbdm, listi);
            listi.Clear();
            listi.Add(26);
            listi.Add(27);
            AddByrow(ref dt, 25, lsjbdm, listi);
            listi.Clear();
            listi.Add(2);
            listi.Add(8);
            listi.Add(14);
            listi.Add(21);
            listi.Add(25);
            listi.Add(28);
            listi.Add(30);
            listi.Add(31);
            listi.Add(32);
            AddByrow(ref dt, 1, lsjbdm, listi);
            listi.Clear();
            listi = null;

            return true;
        }

        /// <summary>
        /// 获取综合4-3数据附表数据
        /// </summary>
        /// <param name="name">表名称</param>
        /// <param name="lsjbdm">历史级别代码</param>
        /// <param name="number">数据列总数</param>
        /// <param name="lsgxdm">历史关系代码</param>
        /// <param name="dt"></param>
        /// <returns></returns>
        private bool CreateDataZF(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            //学历层次
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm111, number), lsjbdm, 4);
            // Rows 4–7 use the same sources as in CreateDataZ. The 'f' layout places the other
            // categories differently: rows 10–16 and 19–26 are filled directly, and rows 9, 17 and
            // 18 are left for AddByrow.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm112 + or + xxlbdm113, number), lsjbdm, 5);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm113, number), lsjbdm, 6);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm12, number), lsjbdm, 7);

            //地方其它
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm21, string.Empty, number), lsjbdm, 10);
            // Row 12 narrows row 11 and row 16 narrows row 15 with cxfldmnot11. Rows 20, 22 and 25
            // narrow 19, 21 and 24 in the same way.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, string.Empty, number), lsjbdm, 11);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, cxfldmnot11, number), lsjbdm, 12);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm23, string.Empty, number), lsjbdm, 13);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm24, string.Empty, number), lsjbdm, 14);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, string.Empty, number), lsjbdm, 15);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, cxfldmnot11, number), lsjbdm, 16);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + or + xxlbdm416, string.Empty, number), lsjbdm, 19);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + or + xxlbdm416, cxfldmnot11, number), lsjbdm, 20);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, string.Empty, number), lsjbdm, 21);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, cxfldmnot11, number), lsjbdm, 22);
            // Row 23 takes two category codes together, where CreateDataZ keeps them as separate
            // rows 26 and 27.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm71 + or + xxlbdm72, string.Empty, number), lsjbdm, 23);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, string.Empty, number), lsjbdm, 24);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, cxfldmnot11, number), lsjbdm, 25);
            // Row 26 collects nine category codes, including two that CreateDataZ gives rows of
            // their own (20 and 24). For the z4c_1_2f table this row goes through CreateDataQita.
            if ("z4c_1_2f" == name)
            {
                Addrow(ref dt, CreateDataQita(name, lsgxdm, xxlbdm42 + or + xxlbdm62 + or + xxlbdm91 + or + xxlbdm92 + or + xxlbdm931 + or + xxlbdm932 + or + xxlbdm933 + or + xxlbdm934 + or + xxlbdm941, lsjbdm, number), lsjbdm, 26);
            }
            else
            {
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm42 + or + xxlbdm62 + or + xxlbdm91 + or + xxlbdm92 + or + xxlbdm931 + or + xxlbdm932 + or + xxlbdm933 + or + xxlbdm934 + or + xxlbdm941, string.Empty, number), lsjbdm, 26);
            }
            //填充0列
            List<int> listi = new List<int>();
            // AddByrow targets here: 3 from 4 and 5; 9 from 10, 11, 13 and 14; 2 from 3 and 7; 8
            // from 9 and 15; 17 from 19, 21 and 23; 18 from the narrowed rows 20 and 22; then 1
            // from 2, 8, 17, 24 and 26. Row 3 precedes row 2 and row 9 precedes row 8 because the
            // later calls list them.
            listi.Add(4);
            listi.Add(5);
            AddByrow(ref dt, 3, lsjbdm, listi);
            listi.Clear();
            listi.Add(10);
            listi.Add(11);
            listi.Add(13);
            listi.Add(14);
            AddByrow(ref dt, 9, lsjbdm, listi);
            listi.Clear();
            listi.Add(3);
            listi.Add(7);
            AddByrow(ref dt, 2, lsjbdm, listi);
            listi.Clear();
            listi.Add(9);
            listi.Add(15);
            AddByrow(ref dt, 8, lsjbdm, listi);
            listi.Clear();
            listi.Add(19);
            listi.Add(21);
            listi.Add(23);
            AddByrow(ref dt, 17, lsjbdm, listi);
            listi.Clear();
            listi.Add(20);
            listi.Add(22);
            AddByrow(ref dt, 18, lsjbdm, listi);
            listi.Clear();

            listi.Add(2);
            listi.Add(8);
            listi.Add(17);
            listi.Add(24);
            listi.Add(26);
            AddByrow(ref dt, 1, lsjbdm, listi);
            listi.Clear();
            listi = null;

            return true;
        }

        /// <summary>
        /// 根据历史关系代码和小学类别代码获取数据
        /// </summary>
        /// <param name="name">表名称</param>
        /// <param name="lsgxdm">历史关系代码</param>
        /// <param name="xxlbdm">小学类别代码</param>
        /// <param name="number">数据列总数</param>
        /// <returns></returns>
        private double[] CreateDataGaoXiaobylsgxdm_xxlbdm(string name, string lsgxdm, string xxlbdm, int number)
        {
            // Builds a DataTable.Select filter of two bracketed conditions joined by and. The
            // first is the relationship code and the second the category code, which may itself be
            // several codes joined by or.
            string strWhere = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra;
            // Indexes 1..number are the output columns and index 0 is never written. number must
            // be at least 86, because index 86 is assigned below and a shorter array would throw
            // on that write.
            double[] doubleArray = new double[number + 1];
            #region "采集表数据"
            DataRow drj1_3 = null;
            // A null source table is skipped. Otherwise all rows matching the filter are collapsed
            // into one row by SumDataRow.
            if (DJDataTable[j1_3djname] != null)
            {
                DataRow[] drsj1_3 = DJDataTable[j1_3djname].Select(strWhere);
                drj1_3 = SumDataRow(drsj1_3);
            }

            DataRow drj1_3getf2 = null;
            if (DJDataTable[j1_3f2dj_z4name] != null)
            {
                DataRow[] drsj1_3getf2 = DJDataTable[j1_3f2dj_z4name].Select(strWhere);
                drj1_3getf2 = SumDataRow(drsj1_3getf2);
            }
            #endregion


            // With neither source present, the all-zero array is returned, so the row is written
            // as zeros.
            if ((drj1_3 == null) && (drj1_3getf2 == null))
                return doubleArray;

            // Each output index adds the same item from j1_3 (the _5 variables) and from j1_3f2
            // (the _4 variables). Up to index 24 the item number equals the index. From index 26
            // the item number falls behind: index 26 reads item 25 and index 34 reads item 33.
            doubleArray[4] = GetRowData(drj1_3, var_j1_3_4_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_4_4_var);
            doubleArray[5] = GetRowData(drj1_3, var_j1_3_5_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_5_4_var);
            doubleArray[6] = GetRowData(drj1_3, var_j1_3_6_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_6_4_var);
            doubleArray[7] = GetRowData(drj1_3, var_j1_3_7_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_7_4_var);
            doubleArray[8] = GetRowData(drj1_3, var_j1_3_8_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_8_4_var);
            doubleArray[9] = GetRowData(drj1_3, var_j1_3_9_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_9_4_var);
            doubleArray[10] = GetRowData(drj1_3, var_j1_3_10_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_10_4_var);
            doubleArray[11] = GetRowData(drj1_3, var_j1_3_11_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_11_4_var); ;
            doubleArray[13] = GetRowData(drj1_3, var_j1_3_13_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_13_4_var);
            doubleArray[14] = GetRowData(drj1_3, var_j1_3_14_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_14_4_var);
            doubleArray[15] = GetRowData(drj1_3, var_j1_3_15_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_15_4_var);
            doubleArray[16] = GetRowData(drj1_3, var_j1_3_16_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_16_4_var);
            doubleArray[17] = GetRowData(drj1_3, var_j1_3_17_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_17_4_var);
            doubleArray[18] = GetRowData(drj1_3, var_j1_3_18_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_18_4_var); ;
            doubleArray[19] = GetRowData(drj1_3, var_j1_3_19_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_19_4_var);
            doubleArray[20] = GetRowData(drj1_3, var_j1_3_20_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_20_4_var);
            doubleArray[21] = GetRowData(drj1_3, var_j1_3_21_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_21_4_var);
            doubleArray[22] = GetRowData(drj1_3, var_j1_3_22_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_22_4_var);
            doubleArray[23] = GetRowData(drj1_3, var_j1_3_23_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_23_4_var);
            doubleArray[24] = GetRowData(drj1_3, var_j1_3_24_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_24_4_var);
            // Index 25 is skipped here and stays 0, so every later index is offset from its item.
            doubleArray[26] = GetRowData(drj1_3, var_j1_3_25_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_25_4_var);
            doubleArray[27] = GetRowData(drj1_3, var_j1_3_26_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_26_4_var);
            doubleArray[28] = GetRowData(drj1_3, var_j1_3_27_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_27_4_var);
            doubleArray[29] = GetRowData(drj1_3, var_j1_3_28_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_28_4_var);
            doubleArray[30] = GetRowData(drj1_3, var_j1_3_29_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_29_4_var);
            doubleArray[31] = GetRowData(drj1_3, var_j1_3_30_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_30_4_var);
            doubleArray[32] = GetRowData(drj1_3, var_j1_3_31_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_31_4_var);
            // Index 33 is not read from a source; it is filled as a sum below.
            doubleArray[34] = GetRowData(drj1_3, var_j1_3_33_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_33_4_var);
            doubleArray[35] = GetRowData(drj1_3, var_j1_3_34_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_34_4_var);
            doubleArray[36] = GetRowData(drj1_3, var_j1_3_35_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_35_4_var);
            doubleArray[37] = GetRowData(drj1_3, var_j1_3_36_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_36_4_var);
            doubleArray[38] = GetRowData(drj1_3, var_j1_3_37_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_37_4_var);
            doubleArray[39] = GetRowData(drj1_3, var_j1_3_38_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_38_4_var);
            doubleArray[40] = GetRowData(drj1_3, var_j1_3_39_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_39_4_var);
            doubleArray[41] = GetRowData(drj1_3, var_j1_3_40_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_40_4_var);
            // Index 43 reads item 41 and index 47 reads item 42, so indexes 42 and 44–46 are never
            // assigned and stay 0.
            doubleArray[43] = GetRowData(drj1_3, var_j1_3_41_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_41_4_var);
            doubleArray[47] = GetRowData(drj1_3, var_j1_3_42_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_42_4_var);
            doubleArray[48] = GetRowData(drj1_3, var_j1_3_43_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_43_4_var);
            doubleArray[49] = GetRowData(drj1_3, var_j1_3_44_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_44_4_var);
            doubleArray[50] = GetRowData(drj1_3, var_j1_3_45_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_45_4_var);
            doubleArray[51] = GetRowData(drj1_3, var_j1_3_46_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_46_4_var);
            doubleArray[52] = GetRowData(drj1_3, var_j1_3_47_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_47_4_var);
            doubleArray[53] = GetRowData(drj1_3, var_j1_3_48_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_48_4_var);
            doubleArray[54] = GetRowData(drj1_3, var_j1_3_49_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_49_4_var);
            doubleArray[55] = GetRowData(drj1_3, var_j1_3_50_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_50_4_var);
            doubleArray[56] = GetRowData(drj1_3, var_j1_3_51_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_51_4_var);
            doubleArray[57] = GetRowData(drj1_3, var_j1_3_52_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_52_4_var);
            // Indexes 58 and 59 are not assigned and stay 0; index 60 continues with item 53.
            doubleArray[60] = GetRowData(drj1_3, var_j1_3_53_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_53_4_var);
            doubleArray[61] = GetRowData(drj1_3, var_j1_3_54_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_54_4_var);
            doubleArray[62] = GetRowData(drj1_3, var_j1_3_55_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_55_4_var);
            doubleArray[63] = GetRowData(drj1_3, var_j1_3_56_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_56_4_var);
            doubleArray[64] = GetRowData(drj1_3, var_j1_3_57_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_57_4_var);
            doubleArray[65] = GetRowData(drj1_3, var_j1_3_58_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_58_4_var);
            doubleArray[66] = GetRowData(drj1_3, var_j1_3_59_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_59_4_var);
            doubleArray[68] = GetRowData(drj1_3, var_j1_3_60_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_60_4_var);
            // Index 69 is a net value: in each source, item 64 is taken off item 61, and the two
            // results are added. For example, 100 − 30 + (20 − 5) = 85.
            doubleArray[69] = GetRowData(drj1_3, var_j1_3_61_5_var) - GetRowData(drj1_3, var_j1_3_64_5_var) + (GetRowData(drj1_3getf2, var_j1_3f2_61_4_var) - GetRowData(drj1_3getf2, var_j1_3f2_64_4_var));
            doubleArray[70] = GetRowData(drj1_3, var_j1_3_62_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_62_4_var);
            doubleArray[71] = GetRowData(drj1_3, var_j1_3_63_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_63_4_var);
            // Indexes 67, 72 and 73 are not read from a source. Indexes 74–80 read items 67, 68
            // and 70–74, while items 66 and 69 go to indexes 82 and 83.
            doubleArray[74] = GetRowData(drj1_3, var_j1_3_67_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_67_4_var);
            doubleArray[75] = GetRowData(drj1_3, var_j1_3_68_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_68_4_var);
            doubleArray[76] = GetRowData(drj1_3, var_j1_3_70_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_70_4_var);
            doubleArray[77] = GetRowData(drj1_3, var_j1_3_71_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_71_4_var);
            doubleArray[78] = GetRowData(drj1_3, var_j1_3_72_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_72_4_var);
            doubleArray[79] = GetRowData(drj1_3, var_j1_3_73_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_73_4_var);
            doubleArray[80] = GetRowData(drj1_3, var_j1_3_74_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_74_4_var);
            doubleArray[82] = GetRowData(drj1_3, var_j1_3_66_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_66_4_var);
            doubleArray[83] = GetRowData(drj1_3, var_j1_3_69_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_69_4_var);
            // Index 84 has no j1_3f2 counterpart and reads j1_3 alone. Indexes 85 and 86 read
            // items 79 and 80 of j1_3 with items 76 and 77 of j1_3f2.
            doubleArray[84] = GetRowData(drj1_3, var_j1_3_75_5_var);
            doubleArray[85] = GetRowData(drj1_3, var_j1_3_79_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_76_4_var);
            doubleArray[86] = GetRowData(drj1_3, var_j1_3_80_5_var) + GetRowData(drj1_3getf2, var_j1_3f2_77_4_var);
            // The sums run after every source index is set, in dependency order. Indexes 3, 12,
            // 33, 73 and 81 come from source indexes; 72 from 73 and 81; 2 from 3, 12, 33, 72 and
            // 84; then 1 from 2 and 85. Moving a sum ahead of its parts would read zeros. Index 11
            // is not part of index 3.
            doubleArray[3] = doubleArray[4] + doubleArray[5] + doubleArray[6] + doubleArray[7] + doubleArray[8] + doubleArray[9] + doubleArray[10];
            // Index 12 adds 13–20 and 26–32; indexes 21–24 are filled but not included.
            doubleArray[12] = doubleArray[13] + doubleArray[14] + doubleArray[15] + doubleArray[16] + doubleArray[17] + doubleArray[18] + doubleArray[19] + doubleArray[20]
                + doubleArray[26] + doubleArray[27] + doubleArray[28] + doubleArray[29] + doubleArray[30] + doubleArray[31] + doubleArray[32];
            // Index 33 leaves out the filled indexes 49, 50 and 55, besides the unassigned 42,
            // 44–46, 58, 59 and 67.
            doubleArray[33] = doubleArray[34] + doubleArray[35] + doubleArray[36] + doubleArray[37] + doubleArray[38] + doubleArray[39] + doubleArray[40] + doubleArray[41]
                + doubleArray[43] + doubleArray[47] + doubleArray[48] + doubleArray[51] + doubleArray[52] + doubleArray[53] + doubleArray[54] + doubleArray[56] + doubleArray[57]
                + doubleArray[60] + doubleArray[61] + doubleArray[62] + doubleArray[63] + doubleArray[64] + doubleArray[65] + doubleArray[66] + doubleArray[68] + doubleArray[69];
            // Index 80 is filled but not part of index 73. Example: indexes 74–79 of 1, 2, 3, 4, 5
            // and 6 give 21. With 82 = 10 and 83 = 5, index 81 is 15 and index 72 is 36.
            doubleArray[73] = doubleArray[74] + doubleArray[75] + doubleArray[76] + doubleArray[77] + doubleArray[78] + doubleArray[79];
            doubleArray[81] = doubleArray[82] + doubleArray[83];
            doubleArray[72] = doubleArray[73] + doubleArray[81];
            doubleArray[2] = doubleArray[3] + doubleArray[12] + doubleArray[33] + doubleArray[72] + doubleArray[84];
            // Index 86 is filled but feeds no total.
            doubleArray[1] = doubleArray[2] + doubleArray[85];
            return doubleArray;
        }

        /// <summary>
        /// 获取非高校数据
        /// </summary>
        /// <param name="name">表名称</param>
        /// <param name="lsgxdm">历史关系代码</param>
        /// <param name="xxlbdm">小学类别代码</param>
        /// <param name="cxfldm">层系分类代码</param>
        /// <param name="number">数据列总数</param>
        /// <returns></returns>
        private double[] CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(string name, string lsgxdm, string xxlbdm, string cxfldm, int number)
        {
            // The filter gets a third condition only when cxfldm is non-empty. An empty string
            // gives the same two-condition filter as the GaoXiao calculator.
            string strWhere = string.Empty;
            if (cxfldm != string.Empty)
            {
                strWhere = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra + and + leftbra + cxfldm + rightbra;
            }
            else
            {
                strWhere = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra;
            }
            // Same layout as the GaoXiao calculator: index 0 unused, and number must be at least
            // 86 for the write to index 86.
            double[] doubleArray = new double[number + 1];

            #region "采集表数据"

            // Reads j2_3 and its 'f' counterpart; each null table is skipped, and matching rows
            // are summed with SumDataRow.
            DataRow drj2_3 = null;
            if (DJDataTable[j2_3djname] != null)
            {
                DataRow[] drsj2_3 = DJDataTable[j2_3djname].Select(strWhere);
                drj2_3 = SumDataRow(drsj2_3);
            }

            DataRow dcdrj2_3get = null;
            if (DJDataTable[j2_3fdj_z4name] != null)
            {
                DataRow[] drsj2_3fgetf = DJDataTable[j2_3fdj_z4name].Select(strWhere);
                dcdrj2_3get = SumDataRow(drsj2_3fgetf);
            }
            #endregion


            // No source table present: the row is all zeros.
            if ((drj2_3 == null) && (dcdrj2_3get == null))
                return doubleArray;

            // Outputs follow the GaoXiao layout, but the j2_3 items here also fill 21–23, 25, 42,
            // 44–46, 58, 59 and 67. Up to index 23 the index equals the item number.
            doubleArray[4] = GetRowData(drj2_3, var_j2_3_4_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_4_4_var);
            doubleArray[5] = GetRowData(drj2_3, var_j2_3_5_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_5_4_var);
            doubleArray[6] = GetRowData(drj2_3, var_j2_3_6_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_6_4_var);
            doubleArray[7] = GetRowData(drj2_3, var_j2_3_7_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_7_4_var);
            doubleArray[8] = GetRowData(drj2_3, var_j2_3_8_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_8_4_var);
            doubleArray[9] = GetRowData(drj2_3, var_j2_3_9_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_9_4_var);
            doubleArray[10] = GetRowData(drj2_3, var_j2_3_10_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_10_4_var);
            doubleArray[11] = GetRowData(drj2_3, var_j2_3_11_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_11_4_var);

            doubleArray[13] = GetRowData(drj2_3, var_j2_3_13_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_13_4_var);
            doubleArray[14] = GetRowData(drj2_3, var_j2_3_14_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_14_4_var);
            doubleArray[15] = GetRowData(drj2_3, var_j2_3_15_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_15_4_var);
            doubleArray[16] = GetRowData(drj2_3, var_j2_3_16_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_16_4_var);
            doubleArray[17] = GetRowData(drj2_3, var_j2_3_17_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_17_4_var);
            doubleArray[18] = GetRowData(drj2_3, var_j2_3_18_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_18_4_var);
            doubleArray[19] = GetRowData(drj2_3, var_j2_3_19_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_19_4_var);
            doubleArray[20] = GetRowData(drj2_3, var_j2_3_20_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_20_4_var);
            doubleArray[21] = GetRowData(drj2_3, var_j2_3_21_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_21_4_var);
            doubleArray[22] = GetRowData(drj2_3, var_j2_3_22_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_22_4_var);
            doubleArray[23] = GetRowData(drj2_3, var_j2_3_23_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_23_4_var);
            // Index 24 is not assigned here and stays 0, and index 25 reads item 24.
            doubleArray[25] = GetRowData(drj2_3, var_j2_3_24_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_24_4_var);

            doubleArray[26] = GetRowData(drj2_3, var_j2_3_25_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_25_4_var);
            doubleArray[27] = GetRowData(drj2_3, var_j2_3_26_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_26_4_var);
            doubleArray[28] = GetRowData(drj2_3, var_j2_3_27_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_27_4_var);
            doubleArray[29] = GetRowData(drj2_3, var_j2_3_28_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_28_4_var);
            doubleArray[30] = GetRowData(drj2_3, var_j2_3_29_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_29_4_var);
            doubleArray[31] = GetRowData(drj2_3, var_j2_3_30_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_30_4_var);
            doubleArray[32] = GetRowData(drj2_3, var_j2_3_31_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_31_4_var);

            doubleArray[34] = GetRowData(drj2_3, var_j2_3_33_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_33_4_var);
            doubleArray[35] = GetRowData(drj2_3, var_j2_3_34_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_34_4_var);
            doubleArray[36] = GetRowData(drj2_3, var_j2_3_35_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_35_4_var);
            doubleArray[37] = GetRowData(drj2_3, var_j2_3_36_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_36_4_var);
            doubleArray[38] = GetRowData(drj2_3, var_j2_3_37_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_37_4_var);
            doubleArray[39] = GetRowData(drj2_3, var_j2_3_38_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_38_4_var);
            doubleArray[40] = GetRowData(drj2_3, var_j2_3_39_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_39_4_var);
            doubleArray[41] = GetRowData(drj2_3, var_j2_3_40_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_40_4_var);

            doubleArray[42] = GetRowData(drj2_3, var_j2_3_41_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_41_4_var);
            doubleArray[43] = GetRowData(drj2_3, var_j2_3_42_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_42_4_var);
            doubleArray[44] = GetRowData(drj2_3, var_j2_3_43_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_43_4_var);
            doubleArray[45] = GetRowData(drj2_3, var_j2_3_44_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_44_4_var);
            doubleArray[46] = GetRowData(drj2_3, var_j2_3_45_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_45_4_var);
            doubleArray[47] = GetRowData(drj2_3, var_j2_3_46_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_46_4_var);
            doubleArray[48] = GetRowData(drj2_3, var_j2_3_47_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_47_4_var);
            doubleArray[49] = GetRowData(drj2_3, var_j2_3_48_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_48_4_var);
            doubleArray[50] = GetRowData(drj2_3, var_j2_3_49_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_49_4_var);
            doubleArray[51] = GetRowData(drj2_3, var_j2_3_50_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_50_4_var);
            doubleArray[52] = GetRowData(drj2_3, var_j2_3_51_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_51_4_var);
            doubleArray[53] = GetRowData(drj2_3, var_j2_3_52_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_52_4_var);
            doubleArray[54] = GetRowData(drj2_3, var_j2_3_53_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_53_4_var);

            // Index 55 is skipped; index 56 reads item 54 and the offset widens from here.
            doubleArray[56] = GetRowData(drj2_3, var_j2_3_54_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_54_4_var);
            doubleArray[57] = GetRowData(drj2_3, var_j2_3_55_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_55_4_var);
            doubleArray[58] = GetRowData(drj2_3, var_j2_3_56_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_56_4_var);
            doubleArray[59] = GetRowData(drj2_3, var_j2_3_57_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_57_4_var);
            doubleArray[60] = GetRowData(drj2_3, var_j2_3_58_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_58_4_var);
            doubleArray[61] = GetRowData(drj2_3, var_j2_3_59_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_59_4_var);
            doubleArray[62] = GetRowData(drj2_3, var_j2_3_60_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_60_4_var);
            doubleArray[63] = GetRowData(drj2_3, var_j2_3_61_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_61_4_var);
            doubleArray[64] = GetRowData(drj2_3, var_j2_3_62_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_62_4_var);
            doubleArray[65] = GetRowData(drj2_3, var_j2_3_63_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_63_4_var);
            doubleArray[66] = GetRowData(drj2_3, var_j2_3_64_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_64_4_var);
            doubleArray[67] = GetRowData(drj2_3, var_j2_3_65_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_65_4_var);
            doubleArray[68] = GetRowData(drj2_3, var_j2_3_66_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_66_4_var);
            // Index 69 takes item 70 off item 67 in each source, as the GaoXiao calculator does
            // with items 61 and 64.
            doubleArray[69] = GetRowData(drj2_3, var_j2_3_67_5_var) - GetRowData(drj2_3, var_j2_3_70_5_var) + (GetRowData(dcdrj2_3get, var_j2_3f_67_4_var) - GetRowData(dcdrj2_3get, var_j2_3f_70_4_var));
            doubleArray[70] = GetRowData(drj2_3, var_j2_3_68_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_68_4_var);
            doubleArray[71] = GetRowData(drj2_3, var_j2_3_69_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_69_4_var);
            // Items 72 and 75 go to indexes 82 and 83, item 71 is not read, and indexes 76–80 read
            // the items of the same number.
            doubleArray[74] = GetRowData(drj2_3, var_j2_3_73_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_73_4_var);
            doubleArray[75] = GetRowData(drj2_3, var_j2_3_74_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_74_4_var);
            doubleArray[76] = GetRowData(drj2_3, var_j2_3_76_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_76_4_var);
            doubleArray[77] = GetRowData(drj2_3, var_j2_3_77_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_77_4_var);
            doubleArray[78] = GetRowData(drj2_3, var_j2_3_78_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_78_4_var);
            doubleArray[79] = GetRowData(drj2_3, var_j2_3_79_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_79_4_var);
            doubleArray[80] = GetRowData(drj2_3, var_j2_3_80_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_80_4_var);
            doubleArray[82] = GetRowData(drj2_3, var_j2_3_72_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_72_4_var);
            doubleArray[83] = GetRowData(drj2_3, var_j2_3_75_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_75_4_var);
            // Index 84 uses j2_3 alone. Indexes 85 and 86 read items 85 and 86 of j2_3 with items
            // 82 and 83 of the 'f' table.
            doubleArray[84] = GetRowData(drj2_3, var_j2_3_81_5_var);
            doubleArray[85] = GetRowData(drj2_3, var_j2_3_85_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_82_4_var);
            doubleArray[86] = GetRowData(drj2_3, var_j2_3_86_5_var) + GetRowData(dcdrj2_3get, var_j2_3f_83_4_var);
            // The totals use the same formulas and order as the GaoXiao calculator. So index 11,
            // indexes 21–25, and 42, 44–46, 49, 50, 58, 59 and 67 are filled here but reach
            // neither index 2 nor index 1.
            doubleArray[3] = doubleArray[4] + doubleArray[5] + doubleArray[6] + doubleArray[7] + doubleArray[8] + doubleArray[9] + doubleArray[10];
            doubleArray[12] = doubleArray[13] + doubleArray[14] + doubleArray[15] + doubleArray[16] + doubleArray[17] + doubleArray[18] + doubleArray[19] + doubleArray[20]
                + doubleArray[26] + doubleArray[27] + doubleArray[28] + doubleArray[29] + doubleArray[30] + doubleArray[31] + doubleArray[32];
            doubleArray[33] = doubleArray[34] + doubleArray[35] + doubleArray[36] + doubleArray[37] + doubleArray[38] + doubleArray[39] + doubleArray[40] + doubleArray[41]
                + doubleArray[43] + doubleArray[47] + doubleArray[48] + doubleArray[51] + doubleArray[52] + doubleArray[53] + doubleArray[54] + doubleArray[56] + doubleArray[57]
                + doubleArray[60] + doubleArray[61] + doubleArray[62] + doubleArray[63] + doubleArray[64] + doubleArray[65] + doubleArray[66] + doubleArray[68] + doubleArray[69];
            doubleArray[73] = doubleArray[74] + doubleArray[75] + doubleArray[76] + doubleArray[77] + doubleArray[78] + doubleArray[79];
            doubleArray[81] = doubleArray[82] + doubleArray[83];
            doubleArray[72] = doubleArray[73] + doubleArray[81];
            doubleArray[2] = doubleArray[3] + doubleArray[12] + doubleArray[33] + doubleArray[72] + doubleArray[84];
            doubleArray[1] = doubleArray[2] + doubleArray[85];
            return doubleArray;
        }

        /// <summary>
        /// 其它中按照3-1-2费用来源、3-6业务活动支出的其它填数
        /// </summary>
        /// <param name="name">表名</param>
        /// <param name="lsgxdm">历史关系代码</param>
        /// <param name="xxlbdm">学校类别代码</param>
        /// <param name="lsjbdm">历史级别代码</param>
        /// <param name="number">数量</param>
        /// <returns>double数组</returns>
        private double[] CreateDataQita(string name, string lsgxdm, string xxlbdm, string lsjbdm, int number)
        {
            // Starts from the non-GaoXiao result with no cxfldm condition. For any other table
            // name the result is returned unchanged.
            double[] doubleArray = CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm, string.Empty, number);
            // CreateDataZ calls this only for 'z4c_1_2' and CreateDataZF only for 'z4c_1_2f', so
            // every call from them takes this branch.
            if ("z4c_1_2" == name || "z4c_1_2f" == name)
            {
                if (jbDataTable != null)
                {
                    // lsjbdm '1' selects row key '12' of jbDataTable; any other value, including
                    // '2', selects '22'.
                    string istar = lsjbdm.Equals("1") ? "12" : "22";//获取本地和省属高校的数据，3-1-2
                    DataRow dr = GetDataRow(jbDataTable, istar);
                    if (dr != null)
                    {
                        // Adds item jb1_3_1 minus item jb1_4_1 of that row to index 69. For
                        // example, 69 = 5 with 30 and 12 becomes 23.
                        doubleArray[69] += ToDouble(dr[GetDataColumnNameByVariable(var_jb1_3_1_var)]) - ToDouble(dr[GetDataColumnNameByVariable(var_jb1_4_1_var)]);
                    }
                }
                // Only index 69 changed, so 33 is summed again, then 2 and then 1. Indexes 12 and
                // 72 do not include 69 and are left alone. In the example, 33, 2 and 1 each grow
                // by 18. With no jbDataTable, these lines reproduce the values already computed.
                doubleArray[33] = doubleArray[34] + doubleArray[35] + doubleArray[36] + doubleArray[37] + doubleArray[38] + doubleArray[39] + doubleArray[40] + doubleArray[41]
     + doubleArray[43] + doubleArray[47] + doubleArray[48] + doubleArray[51] + doubleArray[52] + doubleArray[53] + doubleArray[54] + doubleArray[56] + doubleArray[57]
     + doubleArray[60] + doubleArray[61] + doubleArray[62] + doubleArray[63] + doubleArray[64] + doubleArray[65] + doubleArray[66] + doubleArray[68] + doubleArray[69];
                doubleArray[2] = doubleArray[3] + doubleArray[12] + doubleArray[33] + doubleArray[72] + doubleArray[84];
                doubleArray[1] = doubleArray[2] + doubleArray[85];
            }
            return doubleArray;
        }


        /// <summary>
        /// 获取综合4-3数据
        /// </summary>
        /// <returns></returns>
        protected override bool GetZBDataFinal()
        {
            // Repoints the instance at the Final map. ZbbuildinfoZ stays pointed there after the
            // method returns, so a later GetZBData_ex on this instance would walk the Final
            // entries.
            ZbbuildinfoZ = ZbbuildinfoZlocalFinal;
            DataTable dt;
            // Every Final entry is combined, so each goes straight to CreateDataByAdd. The map
            // order puts each entry after the ones it lists, for example z4c_1$0 after z4c_1$1 and
            // z4c_1$2.
            foreach (string key in ZbbuildinfoZ.Keys)
            {
                dt = null;
                if (!CreateTable(ZbbuildinfoZ[key].Tablenamedetial, Znum, out dt))
                {
                    return false;
                }

                if (!CreateDataByAdd(
                         ZbbuildinfoZ[key].Tablenamedetial,//表名称
                         ZbbuildinfoZ[key].Lsjbdm,//历史级别代码
                         Znum,//列数量
                         ZbbuildinfoZ[key].Addtablename,//公共校内表名
                         ref dt))
                {
                    return false;
                }

                if (dt == null)
                {
                    return false;
                }

                // Appends to the DataSave created by GetZBData_ex. Final keys such as 'z4c_1_2$0'
                // and 'z4c$0' repeat no local key, so these Adds do not clash with the local
                // tables. There is no try block here, so exceptions reach the caller.
                DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial + "$" + ZbbuildinfoZ[key].Lsjbdm, dt);
            }

            // Same pass for the 'f' tables with Znumf columns, leaving ZbbuildinfoZF on the Final
            // 'f' map afterward.
            ZbbuildinfoZF = ZbbuildinfoZFlocalFinal;
            foreach (string key in ZbbuildinfoZF.Keys)
            {
                dt = null;
                if (!CreateTable(ZbbuildinfoZF[key].Tablenamedetial, Znumf, out dt))
                {
                    return false;
                }

                if (!CreateDataByAdd(
                        ZbbuildinfoZF[key].Tablenamedetial,//表名称
                        ZbbuildinfoZF[key].Lsjbdm,//历史级别代码
                        Znumf,//列数量
                        ZbbuildinfoZF[key].Addtablename,//公共校内表名
                        ref dt))
                {
                    return false;
                }


                if (dt == null)
                {
                    return false;
                }

                DataSave.Add(ZbbuildinfoZF[key].Tablenamedetial + "$" + ZbbuildinfoZF[key].Lsjbdm, dt);
            }
            return true;
        }

        /// <summary>
        /// 获取省市综合4-3数据
        /// </summary>
        /// <returns></returns>
        protected override bool GetZBProvinceCityDataFinal()
        {
            // The body matches GetZBDataFinal: the Final main map and then the Final 'f' map, each
            // entry combined by CreateDataByAdd and appended to DataSave.
            ZbbuildinfoZ = ZbbuildinfoZlocalFinal;
            DataTable dt;
            foreach (string key in ZbbuildinfoZ.Keys)
            {
                dt = null;
                if (!CreateTable(ZbbuildinfoZ[key].Tablenamedetial, Znum, out dt))
                {
                    return false;
                }
                if (!CreateDataByAdd(
                         ZbbuildinfoZ[key].Tablenamedetial,//表名称
                         ZbbuildinfoZ[key].Lsjbdm,//历史级别代码
                         Znum,//列数量
                         ZbbuildinfoZ[key].Addtablename,//公共校内表名
                         ref dt))
                {
                    return false;
                }

                if (dt == null)
                {
                    return false;
                }

                // Only one of the two Final methods can run against one DataSave. The second would
                // repeat every key, and Dictionary.Add throws on repeats.
                DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial + "$" + ZbbuildinfoZ[key].Lsjbdm, dt);
            }

            ZbbuildinfoZF = ZbbuildinfoZFlocalFinal;
            foreach (string key in ZbbuildinfoZF.Keys)
            {
                dt = null;
                if (!CreateTable(ZbbuildinfoZF[key].Tablenamedetial, Znumf, out dt))
                {
                    return false;
                }
                if (!CreateDataByAdd(
                        ZbbuildinfoZF[key].Tablenamedetial,//表名称
                        ZbbuildinfoZF[key].Lsjbdm,//历史级别代码
                        Znumf,//列数量
                        ZbbuildinfoZF[key].Addtablename,//公共校内表名
                        ref dt))
                {
                    return false;
                }
                if (dt == null)
                {
                    return false;
                }

                DataSave.Add(ZbbuildinfoZF[key].Tablenamedetial + "$" + ZbbuildinfoZF[key].Lsjbdm, dt);
            }
            return true;
        }


        #endregion

    }

}
