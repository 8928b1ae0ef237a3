/*
 * Builds the z4jc indicator tables for one region and stores each in DataSave under a key made of
 * the table name, '$' and its code. Four static maps describe every table: entries flagged true
 * are computed from detail data loaded into DJDataTable, and entries flagged false are formed by
 * adding tables already saved under listed keys. GetZBData_ex runs first; it loads the detail
 * tables, picks the jbDataTable source, and then builds the first-pass main tables (Znum columns)
 * and f tables (Znumf columns). GetZBDataFinal or GetZBProvinceCityDataFinal runs afterwards,
 * switches to the Final maps and adds up the higher-level totals from the saved first-pass tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Beldevo.Year_2017_Rep.Common;
using Beldevo.Year_2017_Rep.DataAccess;
using static Beldevo.Year_2017_Rep.DataAccess.SqlHelper;

namespace Beldevo.Year_2017_Rep.View.zbsc
{
    ///<summary>
    /// <para>功能: 综4简C表的数据库操作类</para>
    /// </summary>
    public class Z4JC : ZBBase
    {
        /// <summary>
        /// First-pass map for the main tables. Each key is the entry's table name, '$' and its
        /// code, which is also the string used as its DataSave key. Codes 1 and 2 are built from
        /// detail data filtered by a per-code lsgxdm. The code 0 entries add the code 2 and code 1
        /// tables of the same name, so those two are listed before them.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocal;
        /// <summary>
        /// First-pass map for the f tables, with the same per-code lsgxdm filters as the main map
        /// and table names ending in f. These tables are sized by Znumf rather than Znum.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZFlocal;
        /// <summary>
        /// Second-pass map for the main tables, holding only sums: z4jc_1_2$0, then z4jc_1 codes 2,
        /// 1 and 0, then z4jc codes 2, 1 and 0. Each entry names keys that were saved by the first
        /// pass or that appear earlier in this map, so the loops rely on keys coming back in the
        /// order they were added.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocalFinal;
        /// <summary>
        /// Second-pass map for the f tables. It matches the main Final map entry for entry, using
        /// the f table names.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZFlocalFinal;
        /// <summary>
        /// Source for the extra amount that CreateDataQita adds for z4jc_1_2 and z4jc_1_2f. If no
        /// branch in GetZBData_ex assigns it, it keeps its earlier value, which is null on a new
        /// instance, and no amount is added.
        /// </summary>
        private DataTable jbDataTable;
        /// <summary>
        /// Fills the four maps once for the type. z4jc_3 has only a code 2 entry, so z4jc$2
        /// includes z4jc_3$2 while z4jc$1 sums only z4jc_1$1 and z4jc_2$1. z4jc_1_2$0 is not built
        /// in the first pass and appears only in the Final map.
        /// </summary>
        static Z4JC()
        {
            ZbbuildinfoZlocal = new Dictionary<string, ZBInfodetial>();
            ZbbuildinfoZlocal.Add("z4jc_1_1$1", new ZBInfodetial("z4jc_1_1", "1", lsgxdm11, true));
            ZbbuildinfoZlocal.Add("z4jc_1_1$2", new ZBInfodetial("z4jc_1_1", "2", lsgxdm21, true));
            ZbbuildinfoZlocal.Add("z4jc_1_2$1", new ZBInfodetial("z4jc_1_2", "1", lsgxdm12, true));
            ZbbuildinfoZlocal.Add("z4jc_1_2$2", new ZBInfodetial("z4jc_1_2", "2", lsgxdm22, true));
            ZbbuildinfoZlocal.Add("z4jc_2$1", new ZBInfodetial("z4jc_2", "1", lsgxdm14, true));
            ZbbuildinfoZlocal.Add("z4jc_2$2", new ZBInfodetial("z4jc_2", "2", lsgxdm24, true));
            ZbbuildinfoZlocal.Add("z4jc_3$2", new ZBInfodetial("z4jc_3", "2", lsgxdm25, true));
            List<string> addname = new List<string>();
            addname.Add("z4jc_1_1$2");
            addname.Add("z4jc_1_1$1");
            // z4jc_1_1$0 is the sum of z4jc_1_1$2 and z4jc_1_1$1. Both entries are added above it,
            // so both tables are already in DataSave when this entry is reached.
            ZbbuildinfoZlocal.Add("z4jc_1_1$0", new ZBInfodetial("z4jc_1_1", "0", addname, false));
            addname.Clear();
            addname.Add("z4jc_2$2");
            addname.Add("z4jc_2$1");
            ZbbuildinfoZlocal.Add("z4jc_2$0", new ZBInfodetial("z4jc_2", "0", addname, false));
            addname.Clear();
            ZbbuildinfoZFlocal = new Dictionary<string, ZBInfodetial>();
            ZbbuildinfoZFlocal.Add("z4jc_1_1f$1", new ZBInfodetial("z4jc_1_1f", "1", lsgxdm11, true));
            ZbbuildinfoZFlocal.Add("z4jc_1_1f$2", new ZBInfodetial("z4jc_1_1f", "2", lsgxdm21, true));
            ZbbuildinfoZFlocal.Add("z4jc_1_2f$1", new ZBInfodetial("z4jc_1_2f", "1", lsgxdm12, true));
            ZbbuildinfoZFlocal.Add("z4jc_1_2f$2", new ZBInfodetial("z4jc_1_2f", "2", lsgxdm22, true));
            ZbbuildinfoZFlocal.Add("z4jc_2f$1", new ZBInfodetial("z4jc_2f", "1", lsgxdm14, true));
            ZbbuildinfoZFlocal.Add("z4jc_2f$2", new ZBInfodetial("z4jc_2f", "2", lsgxdm24, true));
            ZbbuildinfoZFlocal.Add("z4jc_3f$2", new ZBInfodetial("z4jc_3f", "2", lsgxdm25, true));
            addname.Add("z4jc_1_1f$2");
            addname.Add("z4jc_1_1f$1");
            ZbbuildinfoZFlocal.Add("z4jc_1_1f$0", new ZBInfodetial("z4jc_1_1f", "0", addname, false));
            addname.Clear();
            addname.Add("z4jc_2f$2");
            addname.Add("z4jc_2f$1");
            ZbbuildinfoZFlocal.Add("z4jc_2f$0", new ZBInfodetial("z4jc_2f", "0", addname, false));
            addname.Clear();
            ZbbuildinfoZlocalFinal = new Dictionary<string, ZBInfodetial>();
            addname.Add("z4jc_1_2$2");
            addname.Add("z4jc_1_2$1");
            ZbbuildinfoZlocalFinal.Add("z4jc_1_2$0", new ZBInfodetial("z4jc_1_2", "0", addname, false));
            addname.Clear();
            addname.Add("z4jc_1_1$2");
            addname.Add("z4jc_1_2$2");
            // z4jc_1$2 combines the code 2 tables of both sub-parts, z4jc_1_1 and z4jc_1_2, and
            // the first pass produces both of them.
            ZbbuildinfoZlocalFinal.Add("z4jc_1$2", new ZBInfodetial("z4jc_1", "2", addname, false));
            addname.Clear();
            addname.Add("z4jc_1_1$1");
            addname.Add("z4jc_1_2$1");
            ZbbuildinfoZlocalFinal.Add("z4jc_1$1", new ZBInfodetial("z4jc_1", "1", addname, false));
            addname.Clear();
            addname.Add("z4jc_1$1");
            addname.Add("z4jc_1$2");
            // z4jc_1$0 uses the z4jc_1$1 and z4jc_1$2 entries added just before it in this same
            // map, which is why they come first.
            ZbbuildinfoZlocalFinal.Add("z4jc_1$0", new ZBInfodetial("z4jc_1", "0", addname, false));
            addname.Clear();
            addname.Add("z4jc_1$2");
            addname.Add("z4jc_2$2");
            addname.Add("z4jc_3$2");
            // The z4jc code 2 total includes z4jc_3$2, the only z4jc_3 table. The code 1 total
            // below has no z4jc_3 addend.
            ZbbuildinfoZlocalFinal.Add("z4jc$2", new ZBInfodetial("z4jc", "2", addname, false));
            addname.Clear();
            addname.Add("z4jc_1$1");
            addname.Add("z4jc_2$1");
            ZbbuildinfoZlocalFinal.Add("z4jc$1", new ZBInfodetial("z4jc", "1", addname, false));
            addname.Clear();
            addname.Add("z4jc$1");
            addname.Add("z4jc$2");
            // The grand total of the two code totals is added last because it depends on both.
            ZbbuildinfoZlocalFinal.Add("z4jc$0", new ZBInfodetial("z4jc", "0", addname, false));
            addname.Clear();
            ZbbuildinfoZFlocalFinal = new Dictionary<string, ZBInfodetial>();
            addname.Add("z4jc_1_2f$2");
            addname.Add("z4jc_1_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z4jc_1_2f$0", new ZBInfodetial("z4jc_1_2f", "0", addname, false));
            addname.Clear();
            addname.Add("z4jc_1_1f$2");
            addname.Add("z4jc_1_2f$2");
            ZbbuildinfoZFlocalFinal.Add("z4jc_1f$2", new ZBInfodetial("z4jc_1f", "2", addname, false));
            addname.Clear();
            addname.Add("z4jc_1_1f$1");
            addname.Add("z4jc_1_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z4jc_1f$1", new ZBInfodetial("z4jc_1f", "1", addname, false));
            addname.Clear();
            addname.Add("z4jc_1f$1");
            addname.Add("z4jc_1f$2");
            ZbbuildinfoZFlocalFinal.Add("z4jc_1f$0", new ZBInfodetial("z4jc_1f", "0", addname, false));
            addname.Clear();
            addname.Add("z4jc_1f$2");
            addname.Add("z4jc_2f$2");
            addname.Add("z4jc_3f$2");
            ZbbuildinfoZFlocalFinal.Add("z4jcf$2", new ZBInfodetial("z4jcf", "2", addname, false));
            addname.Clear();
            addname.Add("z4jc_1f$1");
            addname.Add("z4jc_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z4jcf$1", new ZBInfodetial("z4jcf", "1", addname, false));
            addname.Clear();
            addname.Add("z4jcf$1");
            addname.Add("z4jcf$2");
            ZbbuildinfoZFlocalFinal.Add("z4jcf$0", new ZBInfodetial("z4jcf", "0", addname, false));
        }
        /// <summary>
        /// Logger for the exception that GetZBData_ex catches and turns into a false result.
        /// </summary>
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(Z4JC));
        /// <summary>
        /// Passes the region code and name, the level, both column counts, both table names and the
        /// optional unit code to ZBBase. It then points the working maps at the first-pass maps.
        /// The Final methods later replace these maps, so GetZBData_ex must run before either Final
        /// method on an instance.
        /// </summary>
        public Z4JC(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef, string dwdm = null)            
            :base(dqdm,dqmc,levelnumber,znum,znumf,tablename,tablenamef,dwdm)
        {
            ZBBH = "z4jc";
            ZbbuildinfoZ = ZbbuildinfoZlocal;
            ZbbuildinfoZF = ZbbuildinfoZFlocal;
        }

        /// <summary>
        /// 获取指标数据
        /// </summary>
        /// <returns></returns>
        protected override bool GetZBData_ex()
        {
            // Any exception from loading or building is logged and turned into false. The finally
            // block runs on every exit, including the early false returns.
            try
            {
                // GetJBDJData fills DJDataTable, which every CreateData helper reads, so it must
                // run before the loops.
                if (!GetJBDJData())
                {
                    return false;
                }
                //综4简C表只根据H表数据生成，不根据院校过录生成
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
                else if (ZBBase.GuoLulevel == "0" || ZBBase.GuoLulevel == "1")
                {
                    // Reached for pass levels "0" and "1" when the first branch did not match; the
                    // query uses the region code alone.
                    jbDataTable = dalzb.SelectJB(DQDM);
                }
                else if (DQDM.EndsWith("99A") || (LevelNumber == 2 && !DQDM.EndsWith("0000")))
                {
                    // Codes ending in "99A", or level 2 codes not ending in "0000", use the
                    // overload with true. If no branch matches, jbDataTable is left unchanged.
                    jbDataTable = dalzb.SelectJB(DQDM, true);
                }
                // A new DataSave is created for each run. The Final methods add to this same
                // dictionary, so they depend on it still holding the first-pass tables.
                DataSave = new Dictionary<string, DataTable>();
                DataTable dexecl;
                // Walks the main map in key order, so each code 0 entry finds its code 1 and code
                // 2 tables already saved. Each table is created with Znum columns, filled from
                // detail data when Buildway is true or by adding saved tables when it is false,
                // and then stored.
                foreach (var item in ZbbuildinfoZ.Keys)
                {
                    // Reset before each table so that a failed CreateTable cannot leave the
                    // previous entry's table in place.
                    dexecl = null;
                    //创建临时excel表格
                    if (!CreateTable(ZbbuildinfoZ[item].Tablenamedetial, Znum, out dexecl))
                    {
                        // Any failed step returns false at once, leaving DataSave only partly
                        // filled.
                        return false;
                    }
                    if (ZbbuildinfoZ[item].Buildway)
                    {
                        if (!CreateDataZ(ZbbuildinfoZ[item].Tablenamedetial, ZbbuildinfoZ[item].Lsjbdm, Znum, ZbbuildinfoZ[item].Lsgxdm, ref dexecl))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!CreateDataByAdd(ZbbuildinfoZ[item].Tablenamedetial, ZbbuildinfoZ[item].Lsjbdm, Znum, ZbbuildinfoZ[item].Addtablename, ref dexecl))
                        {
                            return false;
                        }
                    }
                    // A null table counts as failure even when the build call returned true.
                    if (dexecl == null)
                    {
                        return false;
                    }
                    // The key rebuilt here equals the map key, so it is the same string that other
                    // entries list as an addend.
                    DataSave.Add(ZbbuildinfoZ[item].Tablenamedetial + '$' + ZbbuildinfoZ[item].Lsjbdm, dexecl);
                }

                // Same steps for the f map, with Znumf columns and CreateDataZF for the entries
                // built from detail data.
                foreach (var item in ZbbuildinfoZF.Keys)
                {
                    dexecl = null;
                    //创建临时excel表格
                    if (!CreateTable(ZbbuildinfoZF[item].Tablenamedetial, Znumf, out dexecl))
                    {
                        return false;
                    }
                    if (ZbbuildinfoZF[item].Buildway)
                    {
                        if (!CreateDataZF(ZbbuildinfoZF[item].Tablenamedetial, ZbbuildinfoZF[item].Lsjbdm, Znumf, ZbbuildinfoZF[item].Lsgxdm, ref dexecl))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!CreateDataByAdd(ZbbuildinfoZF[item].Tablenamedetial, ZbbuildinfoZF[item].Lsjbdm, Znumf, ZbbuildinfoZF[item].Addtablename, ref dexecl))
                        {
                            return false;
                        }
                    }
                    if (dexecl == null)
                    {
                        return false;
                    }
                    DataSave.Add(ZbbuildinfoZF[item].Tablenamedetial + '$' + ZbbuildinfoZF[item].Lsjbdm, dexecl);
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("获取综4简C表数据出现错误", ex);
                return false;
            }
            finally
            {
                // Clears the base-class work tables after every run, whether it succeeded or
                // failed.
                ClearJtable();
                if (jb1table != null)
                {
                    jb1table.Clear();
                }
            }
        }

        #region 数据获取（共享独享过录）
        /*************************共享过录 独享过录**************/
        /// <summary>
        /// 获取基本单元数据
        /// </summary>
        private bool GetJBDJData()
        {
            // When a school or township pass level is set and the region code has nine characters
            // with zeros in positions 2-8 or 4-8, only the two base detail tables are read. For
            // example "110000000" and "110100000" match and "110101000" does not. The f-table
            // fields then keep whatever they held before.
            if (!string.IsNullOrEmpty(ZBBase.SchoolOrXiangjiGuoLuLevel))
            {
                if (DQDM.Length == 9 && 
                    (DQDM.Substring(2, 7) == "0000000" || DQDM.Substring(4, 5) == "00000"))
                {
                    j1_3table = dalzb.SelectDJB(j1_3djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                    j2_3table = dalzb.SelectDJB(j2_3djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                }
                else
                {
                    // Otherwise all four detail tables are read for this region, pass level,
                    // connection and unit code.
                    j1_3table = dalzb.SelectDJB(j1_3djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                    j1_3f2table = dalzb.SelectDJB(j1_3f2dj_z4name, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                    j2_3table = dalzb.SelectDJB(j2_3djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                    j2_3ftable = dalzb.SelectDJB(j2_3fdj_z4name, DQDM, ZBBase.GuoLulevel, Conn, DWDM);                    
                }
            }
            else
            {
                // Without a school or township pass level, all four detail tables are read
                // regardless of the region code.
                j1_3table = dalzb.SelectDJB(j1_3djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                j1_3f2table = dalzb.SelectDJB(j1_3f2dj_z4name, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                j2_3table = dalzb.SelectDJB(j2_3djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                j2_3ftable = dalzb.SelectDJB(j2_3fdj_z4name, DQDM, ZBBase.GuoLulevel, Conn, DWDM);                
            }
            // Rebuilt on each call, this maps each detail-table name to its table. The two _all_
            // entries are registered from base-class fields that this method does not load. A null
            // table is allowed, and the CreateData helpers then skip that source.
            DJDataTable = new Dictionary<string, DataTable>();
            DJDataTable.Add(j1_3djname, j1_3table);
            DJDataTable.Add(j1_3f2dj_z4name, j1_3f2table);
            DJDataTable.Add(j2_3djname, j2_3table);
            DJDataTable.Add(j2_3fdj_z4name, j2_3ftable);
            DJDataTable.Add(j2_3f_all_z4djname, j2_3f_all_z4table);
            DJDataTable.Add(j1_3f2_all_z4djname, j1_3f2_all_z4table);
            // Returns true in every case. Load problems show up as null tables or as exceptions
            // caught in GetZBData_ex.
            return true;
        }
        #endregion
        /// <summary>
        /// 根据data创建生成excel所需的指标数据(主体)
        /// </summary>
        /// <param name="name"></param>
        /// <param name="lsjbdm"></param>
        /// <returns></returns>
        private bool CreateDataZ(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            //Sheet表编号4
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm111, number), lsjbdm, 4);
            // Rows 4 to 7 come from college detail data and the remaining rows from other-unit
            // data, and each result array is placed at the given sheet row. Row 5 covers xxlbdm112
            // or xxlbdm113 and row 6 repeats xxlbdm113 alone, so row 6 is a subset of row 5 and is
            // left out of every subtotal.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm112 + ZBBase.or + ZBBase.xxlbdm113, number), lsjbdm, 5);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm113, number), lsjbdm, 6);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm12, number), lsjbdm, 7);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm21, string.Empty, number), lsjbdm, 9);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, string.Empty, number), lsjbdm, 10);
            // Rows 11, 17, 19, 23 and 29 repeat the row above with the extra cxfldmnot11 clause.
            // Each is therefore a subset of that row, and none is added into a subtotal below.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, ZBBase.cxfldmnot11, number), lsjbdm, 11);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm23, string.Empty, number), lsjbdm, 12);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm24, string.Empty, number), lsjbdm, 13);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, string.Empty, number), lsjbdm, 16);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, ZBBase.cxfldmnot11, number), lsjbdm, 17);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.or + ZBBase.xxlbdm416, string.Empty, number), lsjbdm, 18);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.or + ZBBase.xxlbdm416, ZBBase.cxfldmnot11, number), lsjbdm, 19);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm42, string.Empty, number), lsjbdm, 20);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, string.Empty, number), lsjbdm, 22);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, ZBBase.cxfldmnot11, number), lsjbdm, 23);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm62, string.Empty, number), lsjbdm, 24);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm71, string.Empty, number), lsjbdm, 26);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm72, string.Empty, number), lsjbdm, 27);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, string.Empty, number), lsjbdm, 28);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, ZBBase.cxfldmnot11, number), lsjbdm, 29);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm91, string.Empty, number), lsjbdm, 30);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm92, string.Empty, number), lsjbdm, 31);
            // Only z4jc_1_2 takes row 32 through CreateDataQita, which adds the jbDataTable
            // amount. Every other name gets the plain other-unit figures for the same combined
            // categories.
            if(name=="z4jc_1_2")
            {
                //学科评估院校过录全部在z2中进行
                Addrow(ref dt, CreateDataQita(name, lsgxdm, ZBBase.xxlbdm931 + ZBBase.or + ZBBase.xxlbdm932 + ZBBase.or + ZBBase.xxlbdm933 + ZBBase.or + ZBBase.xxlbdm934 + ZBBase.or + ZBBase.xxlbdm941, lsjbdm, number), lsjbdm, 32);
            }
            else
            {
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm931 + ZBBase.or + ZBBase.xxlbdm932 + ZBBase.or + ZBBase.xxlbdm933 + ZBBase.or + ZBBase.xxlbdm934 + ZBBase.or + ZBBase.xxlbdm941, string.Empty, number), lsjbdm, 32);
            }
            #region Sheet表2、3、15、1排序
            // Rows 1, 2, 3, 8, 14, 15, 21 and 25 are not written above and exist only as these
            // subtotals. Order matters because rows 3 and 15 must be filled before rows 2 and 14
            // read them.
            List<int> rows = new List<int>();
            rows.Add(4); rows.Add(5);
            AddByrow(ref dt, 3, lsjbdm, rows);
            rows.Clear();
            rows.Add(16); rows.Add(18);
            // Row 15 is built from rows 16 and 18 and is then itself an input to row 14.
            AddByrow(ref dt, 15, lsjbdm, rows);            
            rows.Clear();
            rows.Add(3); rows.Add(7);
            AddByrow(ref dt, 2, lsjbdm, rows);
            rows.Clear();
            rows.Add(9);rows.Add(10);rows.Add(12);rows.Add(13);
            AddByrow(ref dt, 8, lsjbdm, rows);
            rows.Clear();
            rows.Add(15); rows.Add(20);
            AddByrow(ref dt, 14, lsjbdm, rows);
            rows.Clear();
            rows.Add(22); rows.Add(24);
            AddByrow(ref dt, 21, lsjbdm, rows);
            rows.Clear();
            rows.Add(26);rows.Add(27);
            AddByrow(ref dt, 25, lsjbdm, rows);
            rows.Clear();
            rows.Add(2); rows.Add(8); rows.Add(14); rows.Add(21); rows.Add(25); rows.Add(28); rows.Add(30); rows.Add(31);rows.Add(32);
            // Row 1 comes last because it reads the subtotal rows 2, 8, 14, 21 and 25 together
            // with the directly filled rows 28, 30, 31 and 32.
            AddByrow(ref dt, 1, lsjbdm, rows);
            rows.Clear();
            rows = null;
            #endregion
            return true;
        }
        /// <summary>
        /// 根据data创建生成excel所需的指标数据(主体)
        /// </summary>
        /// <param name="name"></param>
        /// <param name="lsjbdm"></param>
        /// <returns></returns>
        private bool CreateDataZF(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            //Sheet表编号4
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm111, number), lsjbdm, 4);
            // The college rows 4-7 are the same as in CreateDataZ, but the other-unit rows shift
            // to 10-16 and 19-26. Row 23 takes xxlbdm7 whole, and row 26 combines xxlbdm42, 62,
            // 91, 92, 931-934 and 941.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm112 + ZBBase.or + ZBBase.xxlbdm113, number), lsjbdm, 5);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm113, number), lsjbdm, 6);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm12, number), lsjbdm, 7);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm21, string.Empty, number), lsjbdm, 10);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, string.Empty, number), lsjbdm, 11);
            // Rows 12, 16, 20, 22 and 25 add the cxfldmnot11 clause. Rows 12, 16 and 25 stay
            // outside every subtotal, while rows 20 and 22 feed row 18 below.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, ZBBase.cxfldmnot11, number), lsjbdm, 12);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm23, string.Empty, number), lsjbdm, 13);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm24, string.Empty, number), lsjbdm, 14);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, string.Empty, number), lsjbdm, 15);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, ZBBase.cxfldmnot11, number), lsjbdm, 16);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.or + ZBBase.xxlbdm416, string.Empty, number), lsjbdm, 19);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.or + ZBBase.xxlbdm416, ZBBase.cxfldmnot11, number), lsjbdm, 20);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, string.Empty, number), lsjbdm, 21);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, ZBBase.cxfldmnot11, number), lsjbdm, 22);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm7, string.Empty, number), lsjbdm, 23);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, string.Empty, number), lsjbdm, 24);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, ZBBase.cxfldmnot11, number), lsjbdm, 25);
            // As in CreateDataZ, only z4jc_1_2f sends row 26 through CreateDataQita.
            if(name=="z4jc_1_2f")
            {
                //学科评估院校过录全部在z2中进行
                Addrow(ref dt, CreateDataQita(name, lsgxdm, ZBBase.xxlbdm42 + ZBBase.or + ZBBase.xxlbdm62 + ZBBase.or + ZBBase.xxlbdm91 + ZBBase.or + ZBBase.xxlbdm92 + ZBBase.or + ZBBase.xxlbdm931 + ZBBase.or + ZBBase.xxlbdm932 + ZBBase.or + ZBBase.xxlbdm933 + ZBBase.or + ZBBase.xxlbdm934 + ZBBase.or + ZBBase.xxlbdm941, lsjbdm, number), lsjbdm, 26);
            }
            else
            {
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm42 + ZBBase.or + ZBBase.xxlbdm62 + ZBBase.or + ZBBase.xxlbdm91 + ZBBase.or + ZBBase.xxlbdm92 + ZBBase.or + ZBBase.xxlbdm931 + ZBBase.or + ZBBase.xxlbdm932 + ZBBase.or + ZBBase.xxlbdm933 + ZBBase.or + ZBBase.xxlbdm934 + ZBBase.or + ZBBase.xxlbdm941, string.Empty, number), lsjbdm, 26);
            }
            #region Sheet表2、8、17、24、1排序
            // Rows 3 and 9 must be filled before rows 2 and 8, which read them, and row 17 before
            // row 1. Row 18 sums the two cxfldmnot11 rows and, like them, is left out of row 1.
            List<int> rows = new List<int>();
            rows.Add(4); rows.Add(5);
            AddByrow(ref dt, 3, lsjbdm, rows);
            rows.Clear();
            rows.Add(10); rows.Add(11); rows.Add(13); rows.Add(14);
            AddByrow(ref dt, 9, lsjbdm, rows);
            rows.Clear();
            rows.Add(3); rows.Add(7);
            AddByrow(ref dt, 2, lsjbdm, rows);
            rows.Clear();
            rows.Add(9); rows.Add(15);
            AddByrow(ref dt, 8, lsjbdm, rows);
            rows.Clear();
            rows.Add(19); rows.Add(21); rows.Add(23);
            AddByrow(ref dt, 17, lsjbdm, rows);
            rows.Clear();
            rows.Add(20); rows.Add(22);
            AddByrow(ref dt, 18, lsjbdm, rows);
            rows.Clear();
            // Row 1 is the sum of rows 2, 8, 17, 24 and 26 in this layout.
            rows.Add(2); rows.Add(8); rows.Add(17); rows.Add(24); rows.Add(26);
            AddByrow(ref dt, 1, lsjbdm, rows);
            rows.Clear();
            rows = null;
            #endregion
            return true;
        }
        /// <summary>
        /// 高校取数
        /// </summary>
        /// <param name="name">表名</param>
        /// <param name="xxlbdm">学校类别代码</param>
        /// <param name="lsgxdm">隶属关系代码</param>
        /// <returns></returns>
        private double[] CreateDataGaoXiaobylsgxdm_xxlbdm(string name, string lsgxdm, string xxlbdm, int number)
        {
            // Builds a DataTable.Select filter that joins the lsgxdm clause and the category
            // clause with the base-class and string. A category list joined with ZBBase.or is
            // wrapped as a single clause.
            string cond = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra ;
            // Slot 0 is never written and slots 1-27 are, so number must be at least 27. When
            // nothing matches, the all-zero array is returned.
            double[] dresult = new double[number + 1];
            DataRow dj1_3row = null;
            // The matching rows of each detail table are collapsed into one row by SumDataRow. A
            // missing table leaves its row null.
            if (DJDataTable[j1_3djname] != null)
            {
                DataRow[] dj1_3rows = DJDataTable[j1_3djname].Select(cond);
                dj1_3row = SumDataRow(dj1_3rows);
            }
            DataRow dj1_3f2row = null;
            if (DJDataTable[j1_3f2dj_z4name] != null)
            {
                DataRow[] dj1_3f2rows = DJDataTable[j1_3f2dj_z4name].Select(cond);
                dj1_3f2row = SumDataRow(dj1_3f2rows);
            }
            // Past this check either row may still be null, and it is passed to GetRowData as is.
            if (dj1_3row == null && dj1_3f2row == null)
            {
                return dresult;
            }
            #region MyRegion
            // Slots 3-9 form one group and slots 19-25 a parallel group, each filled from the
            // matching items of both tables.
            dresult[3] = GetRowData(dj1_3row, var_j1_3_3_5_var) 
                + GetRowData(dj1_3f2row, var_j1_3f2_3_4_var);
            dresult[4] = GetRowData(dj1_3row, var_j1_3_12_5_var) 
                + GetRowData(dj1_3f2row, var_j1_3f2_12_4_var);
            // Slot 5 subtracts item 64 from item 32 in each table. Slot 21 below subtracts the
            // same item 64 again, from item 84, or from item 81 in the f2 table.
            dresult[5] = GetRowData(dj1_3row, var_j1_3_32_5_var)
                - GetRowData(dj1_3row, var_j1_3_64_5_var)
                + (GetRowData(dj1_3f2row, var_j1_3f2_32_4_var)
                - GetRowData(dj1_3f2row, var_j1_3f2_64_4_var));
            dresult[7] = GetRowData(dj1_3row, var_j1_3_67_5_var) + GetRowData(dj1_3row, var_j1_3_68_5_var) + GetRowData(dj1_3row, var_j1_3_70_5_var) + GetRowData(dj1_3row, var_j1_3_71_5_var) + GetRowData(dj1_3row, var_j1_3_72_5_var) + GetRowData(dj1_3row, var_j1_3_73_5_var)
                + (GetRowData(dj1_3f2row, var_j1_3f2_67_4_var) + GetRowData(dj1_3f2row, var_j1_3f2_68_4_var) + GetRowData(dj1_3f2row, var_j1_3f2_70_4_var) + GetRowData(dj1_3f2row, var_j1_3f2_71_4_var) + GetRowData(dj1_3f2row, var_j1_3f2_72_4_var) + GetRowData(dj1_3f2row, var_j1_3f2_73_4_var));
            dresult[8] = GetRowData(dj1_3row, var_j1_3_66_5_var) + GetRowData(dj1_3row, var_j1_3_69_5_var)
                + (GetRowData(dj1_3f2row, var_j1_3f2_66_4_var) + GetRowData(dj1_3f2row, var_j1_3f2_69_4_var));
            // Slots 9 and 25 read only the j1_3 table and have no f2 counterpart.
            dresult[9] = GetRowData(dj1_3row, var_j1_3_75_5_var);
            dresult[19] = GetRowData(dj1_3row, var_j1_3_82_5_var)
                + GetRowData(dj1_3f2row, var_j1_3f2_79_4_var);
            dresult[20] = GetRowData(dj1_3row, var_j1_3_83_5_var)
                + GetRowData(dj1_3f2row, var_j1_3f2_80_4_var);
            dresult[21] = GetRowData(dj1_3row, var_j1_3_84_5_var)
                - GetRowData(dj1_3row, var_j1_3_64_5_var)
                + (GetRowData(dj1_3f2row, var_j1_3f2_81_4_var)
                - GetRowData(dj1_3f2row, var_j1_3f2_64_4_var));
            dresult[23] = GetRowData(dj1_3row, var_j1_3_87_5_var) + GetRowData(dj1_3row, var_j1_3_88_5_var) + GetRowData(dj1_3row, var_j1_3_90_5_var) + GetRowData(dj1_3row, var_j1_3_91_5_var) + GetRowData(dj1_3row, var_j1_3_92_5_var) + GetRowData(dj1_3row, var_j1_3_93_5_var)
                + (GetRowData(dj1_3f2row, var_j1_3f2_84_4_var) + GetRowData(dj1_3f2row, var_j1_3f2_85_4_var) + GetRowData(dj1_3f2row, var_j1_3f2_87_4_var) + GetRowData(dj1_3f2row, var_j1_3f2_88_4_var) + GetRowData(dj1_3f2row, var_j1_3f2_89_4_var) + GetRowData(dj1_3f2row, var_j1_3f2_90_4_var));
            dresult[24] = GetRowData(dj1_3row, var_j1_3_86_5_var) + GetRowData(dj1_3row, var_j1_3_89_5_var)
                + (GetRowData(dj1_3f2row, var_j1_3f2_83_4_var) + GetRowData(dj1_3f2row, var_j1_3f2_86_4_var));
            dresult[25] = GetRowData(dj1_3row, var_j1_3_95_5_var);
            dresult[26] = GetRowData(dj1_3row, var_j1_3_79_5_var)
                 + GetRowData(dj1_3f2row, var_j1_3f2_76_4_var);
            dresult[27] = GetRowData(dj1_3row, var_j1_3_80_5_var)
                + GetRowData(dj1_3f2row, var_j1_3f2_77_4_var);
            // Derived slots come after all direct ones because they read them: first 6 and 22,
            // then totals 2 and 18, then 10-17, and finally slot 1 as 2 plus 26. Example: slots 3,
            // 4, 5, 7, 8 and 9 set to 10, 5, 3, 4, 2 and 1 give slot 6 = 6 and slot 2 = 25.
            dresult[6] = dresult[7] + dresult[8];
            dresult[22] = dresult[23] + dresult[24];
            dresult[2] = dresult[3] + dresult[4] + dresult[5] + dresult[6] + dresult[9];
            dresult[18] = dresult[19] + dresult[20] + dresult[21] + dresult[22] + dresult[25];
            // Slots 10-17 each subtract the slot sixteen places later from one slot of the first
            // group. Continuing the example, slots 19, 20, 21, 23, 24 and 25 set to 8, 4, 2, 3, 1
            // and 1 give slot 22 = 4, slot 18 = 19 and slot 10 = 6.
            dresult[10] = dresult[2] - dresult[18];
            dresult[11] = dresult[3] - dresult[19];
            dresult[12] = dresult[4] - dresult[20];
            dresult[13] = dresult[5] - dresult[21];
            dresult[14] = dresult[6] - dresult[22];
            dresult[15] = dresult[7] - dresult[23];
            dresult[16] = dresult[8] - dresult[24];
            dresult[17] = dresult[9] - dresult[25];
            // With slot 26 = 7 the example gives slot 1 = 32. Slot 27 is filled directly but
            // enters no derived slot.
            dresult[1] = dresult[2] + dresult[26];
            #endregion
            return dresult;
        }
        /// <summary>
        /// 其他单位取数
        /// </summary>
        /// <param name="name">表名</param>
        /// <param name="xxlbdm">学校类别代码</param>
        /// <param name="cxfldm">产学研分类代码</param>
        /// <param name="lsgxdm">隶属关系代码</param>
        /// <returns></returns>
        private double[] CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(string name, string lsgxdm, string xxlbdm, string cxfldm, int number)
        {
            // string.Empty, which the plain-row callers pass, means no third clause. A cxfldm
            // value narrows the filter with a third clause, which is how the cxfldmnot11 rows
            // become subsets.
            string cond = string.Empty;
            if (cxfldm != string.Empty)
            {
                cond = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra + and + leftbra + cxfldm + rightbra;
            }
            else
            {
                cond = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra;
            }
            double[] dresult = new double[number + 1];
            DataRow dj2_3row = null;
            // Reads the other-unit detail table and its f counterpart, with the same null handling
            // and zero-array return as the college helper.
            if (DJDataTable[j2_3djname] != null)
            {
                DataRow[] dj2_3rows = DJDataTable[j2_3djname].Select(cond);
                dj2_3row = SumDataRow(dj2_3rows);
            }
            DataRow dj2_3frow = null;
            if (DJDataTable[j2_3fdj_z4name] != null)
            {
                DataRow[] dj2_3frows = DJDataTable[j2_3fdj_z4name].Select(cond);
                dj2_3frow = SumDataRow(dj2_3frows);
            }
            if (dj2_3row == null && dj2_3frow == null)
            {
                return dresult;
            }
            #region
            // Uses the same slot layout as the college helper but with other-unit item numbers.
            // Slots 5 and 21 subtract item 70 in each table.
            dresult[3] = GetRowData(dj2_3row, var_j2_3_3_5_var)
                + GetRowData(dj2_3frow, var_j2_3f_3_4_var);
            dresult[4] = GetRowData(dj2_3row, var_j2_3_12_5_var)
                + GetRowData(dj2_3frow, var_j2_3f_12_4_var);
            dresult[5] = GetRowData(dj2_3row, var_j2_3_32_5_var)
                - GetRowData(dj2_3row, var_j2_3_70_5_var) + (
                GetRowData(dj2_3frow, var_j2_3f_32_4_var)
                - GetRowData(dj2_3frow, var_j2_3f_70_4_var));
            dresult[7] = GetRowData(dj2_3row, var_j2_3_73_5_var) + GetRowData(dj2_3row, var_j2_3_74_5_var) + GetRowData(dj2_3row, var_j2_3_76_5_var)
                + GetRowData(dj2_3row, var_j2_3_77_5_var) + GetRowData(dj2_3row, var_j2_3_78_5_var) + GetRowData(dj2_3row, var_j2_3_79_5_var)
                + (GetRowData(dj2_3frow, var_j2_3f_73_4_var) + GetRowData(dj2_3frow, var_j2_3f_74_4_var) + GetRowData(dj2_3frow, var_j2_3f_76_4_var)
                + GetRowData(dj2_3frow, var_j2_3f_77_4_var) + GetRowData(dj2_3frow, var_j2_3f_78_4_var) + GetRowData(dj2_3frow, var_j2_3f_79_4_var));
            dresult[8] = GetRowData(dj2_3row, var_j2_3_72_5_var) + GetRowData(dj2_3row, var_j2_3_75_5_var)
                + (GetRowData(dj2_3frow, var_j2_3f_72_4_var) + GetRowData(dj2_3frow, var_j2_3f_75_4_var));
            // Slots 9 and 25 come only from the j2_3 table.
            dresult[9] = GetRowData(dj2_3row, var_j2_3_81_5_var);
            dresult[19] = GetRowData(dj2_3row, var_j2_3_88_5_var)
                + GetRowData(dj2_3frow, var_j2_3f_85_4_var);
            dresult[20] = GetRowData(dj2_3row, var_j2_3_89_5_var)
                + GetRowData(dj2_3frow, var_j2_3f_86_4_var);
            dresult[21] = GetRowData(dj2_3row, var_j2_3_90_5_var)
                - GetRowData(dj2_3row, var_j2_3_70_5_var) + (
                GetRowData(dj2_3frow, var_j2_3f_87_4_var)
                - GetRowData(dj2_3frow, var_j2_3f_70_4_var));
            dresult[23] = GetRowData(dj2_3row, var_j2_3_93_5_var) + GetRowData(dj2_3row, var_j2_3_94_5_var) + GetRowData(dj2_3row, var_j2_3_96_5_var)
                + GetRowData(dj2_3row, var_j2_3_97_5_var) + GetRowData(dj2_3row, var_j2_3_98_5_var) + GetRowData(dj2_3row, var_j2_3_99_5_var)
                + (GetRowData(dj2_3frow, var_j2_3f_90_4_var) + GetRowData(dj2_3frow, var_j2_3f_91_4_var) + GetRowData(dj2_3frow, var_j2_3f_93_4_var)
                + GetRowData(dj2_3frow, var_j2_3f_94_4_var) + GetRowData(dj2_3frow, var_j2_3f_95_4_var) + GetRowData(dj2_3frow, var_j2_3f_96_4_var));
            dresult[24] = GetRowData(dj2_3row, var_j2_3_92_5_var) + GetRowData(dj2_3row, var_j2_3_95_5_var)
                + (GetRowData(dj2_3frow, var_j2_3f_89_4_var) + GetRowData(dj2_3frow, var_j2_3f_92_4_var));
            dresult[25] = GetRowData(dj2_3row, var_j2_3_101_5_var);
            dresult[26] = GetRowData(dj2_3row, var_j2_3_85_5_var)
                + GetRowData(dj2_3frow, var_j2_3f_82_4_var);
            dresult[27] = GetRowData(dj2_3row, var_j2_3_86_5_var)
                + GetRowData(dj2_3frow, var_j2_3f_83_4_var);


            // Derived slots use the same order and formulas as in the college helper, so both
            // arrays share one layout for Addrow.
            dresult[6] = dresult[7] + dresult[8];
            dresult[22] = dresult[23] + dresult[24];
            dresult[2] = dresult[3] + dresult[4] + dresult[5] + dresult[6] + dresult[9];
            dresult[18] = dresult[19] + dresult[20] + dresult[21] + dresult[22] + dresult[25];
            dresult[10] = dresult[2] - dresult[18];
            dresult[11] = dresult[3] - dresult[19];
            dresult[12] = dresult[4] - dresult[20];
            dresult[13] = dresult[5] - dresult[21];
            dresult[14] = dresult[6] - dresult[22];
            dresult[15] = dresult[7] - dresult[23];
            dresult[16] = dresult[8] - dresult[24];
            dresult[17] = dresult[9] - dresult[25];
            dresult[1] = dresult[2] + dresult[26];
            #endregion
            return dresult;
        }

        /// <summary>
        /// 乱入学科评估单位取数
        /// </summary>
        /// <param name="name"></param>
        /// <param name="lsgxdm"></param>
        /// <param name="xxlbdm"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        private double[] CreateDataQita(string name, string lsgxdm, string xxlbdm, string lsjbdm,int number)
        {
            // Starts from the plain other-unit figures for the combined categories. For the two
            // z4jc_1_2 tables it then adds the base-table amount to slot 5.
            double[] item = CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm, string.Empty, number);
            if (name == "z4jc_1_2" || name == "z4jc_1_2f")
            {
                if (jbDataTable != null)
                {
                    // Code "1" reads base-table row "12", and any other code, here "2", reads row
                    // "22".
                    var row = lsjbdm.Equals("1") ? "12" : "22";
                    var item1 = GetDataRow(jbDataTable, row);
                    if (item1 != null)
                    {
                        // Adds jb1_3_1 minus jb1_4_1 to slot 5. For example, slot 5 = 3 with
                        // values 20 and 5 becomes 18.
                        item[5] += ToDouble(item1[GetDataColumnNameByVariable(var_jb1_3_1_var)])
                        - ToDouble(item1[GetDataColumnNameByVariable(var_jb1_4_1_var)]);
                    }
                }
                // Recomputes only the slots derived from slot 5, which are 2, 10, 13 and 1; each
                // rises by the same amount, 15 in the example. The second group is untouched, so
                // slots 18 and 21 stay valid. This also runs when nothing was added, and the
                // values then stay the same.
                item[2] = item[3] + item[4] + item[5] + item[6] + item[9];
                item[10] = item[2] - item[18];
                item[13] = item[5] - item[21];
                item[1] = item[2] + item[26];
            }            
            return item;
        }
        /// <summary>
        /// 获取指标数据
        /// </summary>
        /// <returns></returns>
        protected override bool GetZBDataFinal()
        {
            // Replaces the instance's working map with the Final one, so later calls on this
            // instance see only sum entries. Every entry is built by CreateDataByAdd from tables
            // already saved.
            ZbbuildinfoZ = ZbbuildinfoZlocalFinal;
            DataTable dexecl;
            foreach (var item in ZbbuildinfoZ.Keys)
            {
                dexecl = null;
                //创建临时excel表格
                if (!CreateTable(ZbbuildinfoZ[item].Tablenamedetial, Znum, out dexecl))
                {
                    return false;
                }
                // Each Final entry depends on tables saved by the first pass or earlier in this
                // loop. If GetZBData_ex did not complete, those addends are absent.
                if (!CreateDataByAdd(ZbbuildinfoZ[item].Tablenamedetial, ZbbuildinfoZ[item].Lsjbdm, Znum, ZbbuildinfoZ[item].Addtablename, ref dexecl))
                {
                    return false;
                }
                if (dexecl == null)
                {
                    return false;
                }
                // Final keys differ from first-pass keys. Dictionary.Add throws on a key already
                // present, and because this method has no try block, that exception reaches the
                // caller.
                DataSave.Add(ZbbuildinfoZ[item].Tablenamedetial + '$' + ZbbuildinfoZ[item].Lsjbdm, dexecl);
            }

            // The f tables follow with Znumf columns, after all main tables are saved.
            ZbbuildinfoZF = ZbbuildinfoZFlocalFinal;
            foreach (var item in ZbbuildinfoZF.Keys)
            {
                dexecl = null;
                //创建临时excel表格
                if (!CreateTable(ZbbuildinfoZF[item].Tablenamedetial, Znumf, out dexecl))
                {
                    return false;
                }
                if (!CreateDataByAdd(ZbbuildinfoZF[item].Tablenamedetial, ZbbuildinfoZF[item].Lsjbdm, Znumf, ZbbuildinfoZF[item].Addtablename, ref dexecl))
                {
                    return false;
                }
                if (dexecl == null)
                {
                    return false;
                }
                DataSave.Add(ZbbuildinfoZF[item].Tablenamedetial + '$' + ZbbuildinfoZF[item].Lsjbdm, dexecl);
            }
            return true;
        }
        /// <summary>
        /// 获取指标数据(省市统计使用)
        /// </summary>
        /// <returns></returns>
        protected override bool GetZBProvinceCityDataFinal()
        {
            // Runs the same steps as GetZBDataFinal, one for one, for the province and city path,
            // including the switch to the Final maps.
            ZbbuildinfoZ = ZbbuildinfoZlocalFinal;
            DataTable dexecl;
            foreach (var item in ZbbuildinfoZ.Keys)
            {
                dexecl = null;
                //创建临时excel表格
                if (!CreateTable(ZbbuildinfoZ[item].Tablenamedetial, Znum, out dexecl))
                {
                    return false;
                }
                if (!CreateDataByAdd(ZbbuildinfoZ[item].Tablenamedetial, ZbbuildinfoZ[item].Lsjbdm, Znum, ZbbuildinfoZ[item].Addtablename, ref dexecl))
                {
                    return false;
                }
                if (dexecl == null)
                {
                    return false;
                }
                DataSave.Add(ZbbuildinfoZ[item].Tablenamedetial + '$' + ZbbuildinfoZ[item].Lsjbdm, dexecl);
            }

            // As above, the f Final map replaces the working f map before its tables are summed.
            ZbbuildinfoZF = ZbbuildinfoZFlocalFinal;
            foreach (var item in ZbbuildinfoZF.Keys)
            {
                dexecl = null;
                //创建临时excel表格
                if (!CreateTable(ZbbuildinfoZF[item].Tablenamedetial, Znumf, out dexecl))
                {
                    return false;
                }
                if (!CreateDataByAdd(ZbbuildinfoZF[item].Tablenamedetial, ZbbuildinfoZF[item].Lsjbdm, Znumf, ZbbuildinfoZF[item].Addtablename, ref dexecl))
                {
                    return false;
                }
                if (dexecl == null)
                {
                    return false;
                }
                DataSave.Add(ZbbuildinfoZF[item].Tablenamedetial + '$' + ZbbuildinfoZF[item].Lsjbdm, dexecl);
            }
            // Returns true only after both Final maps have been fully built and saved.
            return true;
        }
    }
}
