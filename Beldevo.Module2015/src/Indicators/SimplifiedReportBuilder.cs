/*
 * Builds the z4jc report tables. For each region it loads four source tables, turns filtered
 * source rows into numbered indicator arrays, and stores one DataTable per table name and level in
 * DataSave under the key "name$level". The constructor registers two entry sets: ZbbuildinfoZ for
 * the plain tables, sized by IndicatorCount, and ZbbuildinfoZF for the "f" tables, sized by
 * IndicatorFormulaCount. Each entry is either computed from source rows by a relation code or
 * added up from the tables named by other keys. GetZBData_ex loads DJDataTable, which every array
 * builder indexes, and creates DataSave. The two Final methods create neither; they replace both
 * entry sets with higher totals built only by addition and add those tables to the same DataSave.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Beldevo.Module2015.Indicators
{
    /// <summary>
    /// 专栏4高校简表业务处理类
    /// </summary>
    public class SimplifiedReportBuilder : ZBBase
    {
        /// <summary>
        /// log4net logger keyed by this type. GetZBData_ex writes its caught exception here and
        /// then returns false instead of rethrowing.
        /// </summary>
        log4net.ILog log = log4net.LogManager.GetLogger(typeof(SimplifiedReportBuilder));

        /// <summary>
        /// Passes the region, level and table arguments unchanged to the base, then fills both
        /// entry dictionaries. Every key is the entry's table name, then '$', then its level code.
        /// GetZBData_ex uses the same form for DataSave keys, so a key listed in a summed entry
        /// names a table stored under that exact key.
        /// </summary>
        public SimplifiedReportBuilder(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef)
        {
            IndicatorCode = "z4jc";//专栏编号

            #region 构建报告数据   高校

            //1
            ZbbuildinfoZ = new Dictionary<string, ZBInfodetial>();
            // Level 1 and level 2 entries each get their own ZBBase relation code and are passed
            // true. GetZBData_ex sends an entry to CreateDataZ or CreateDataZF when its Buildway
            // is true, and to CreateDataByAdd otherwise.
            ZbbuildinfoZ.Add("z4jc_1_1$1", new ZBInfodetial("z4jc_1_1", "1", ZBBase.lsgxdm11, true));
            ZbbuildinfoZ.Add("z4jc_1_1$2", new ZBInfodetial("z4jc_1_1", "2", ZBBase.lsgxdm21, true));
            ZbbuildinfoZ.Add("z4jc_1_2$1", new ZBInfodetial("z4jc_1_2", "1", ZBBase.lsgxdm12, true));
            ZbbuildinfoZ.Add("z4jc_1_2$2", new ZBInfodetial("z4jc_1_2", "2", ZBBase.lsgxdm22, true));
            ZbbuildinfoZ.Add("z4jc_2$1", new ZBInfodetial("z4jc_2", "1", ZBBase.lsgxdm14, true));
            ZbbuildinfoZ.Add("z4jc_2$2", new ZBInfodetial("z4jc_2", "2", ZBBase.lsgxdm24, true));
            // z4jc_3 is registered only at level 2, so it gets no level 0 subtotal here, and the
            // later level 1 grand total leaves it out.
            ZbbuildinfoZ.Add("z4jc_3$2", new ZBInfodetial("z4jc_3", "2", ZBBase.lsgxdm25, true));
            //2 专栏小计
            List<string> lstr = new List<string>();
            // A level 0 subtotal is passed false with the keys it combines. It is added after both
            // of those keys, so the dictionary holds each listed key ahead of the subtotal that
            // names it.
            lstr.Add("z4jc_1_1$2");
            lstr.Add("z4jc_1_1$1");
            ZbbuildinfoZ.Add("z4jc_1_1$0", new ZBInfodetial("z4jc_1_1", "0", lstr, false));
            lstr.Clear();
            lstr.Add("z4jc_2$2");
            lstr.Add("z4jc_2$1");
            ZbbuildinfoZ.Add("z4jc_2$0", new ZBInfodetial("z4jc_2", "0", lstr, false));
            lstr.Clear();


            #endregion

            #region 构建报告数据   非高校

            //1
            ZbbuildinfoZF = new Dictionary<string, ZBInfodetial>();
            // Mirrors the plain set with "f" names and the same relation codes. These entries are
            // built with IndicatorFormulaCount and, when computed, by CreateDataZF.
            ZbbuildinfoZF.Add("z4jc_1_1f$1", new ZBInfodetial("z4jc_1_1f", "1", ZBBase.lsgxdm11, true));
            ZbbuildinfoZF.Add("z4jc_1_1f$2", new ZBInfodetial("z4jc_1_1f", "2", ZBBase.lsgxdm21, true));
            ZbbuildinfoZF.Add("z4jc_1_2f$1", new ZBInfodetial("z4jc_1_2f", "1", ZBBase.lsgxdm12, true));
            ZbbuildinfoZF.Add("z4jc_1_2f$2", new ZBInfodetial("z4jc_1_2f", "2", ZBBase.lsgxdm22, true));
            ZbbuildinfoZF.Add("z4jc_2f$1", new ZBInfodetial("z4jc_2f", "1", ZBBase.lsgxdm14, true));
            ZbbuildinfoZF.Add("z4jc_2f$2", new ZBInfodetial("z4jc_2f", "2", ZBBase.lsgxdm24, true));
            ZbbuildinfoZF.Add("z4jc_3f$2", new ZBInfodetial("z4jc_3f", "2", ZBBase.lsgxdm25, true));
            //2 专栏小计
            lstr.Add("z4jc_1_1f$2");
            lstr.Add("z4jc_1_1f$1");
            // Same subtotals as the plain set: z4jc_1_1f and z4jc_2f get a level 0 entry here,
            // while z4jc_1_2f and z4jc_3f get none.
            ZbbuildinfoZF.Add("z4jc_1_1f$0", new ZBInfodetial("z4jc_1_1f", "0", lstr, false));
            lstr.Clear();
            lstr.Add("z4jc_2f$2");
            lstr.Add("z4jc_2f$1");
            ZbbuildinfoZF.Add("z4jc_2f$0", new ZBInfodetial("z4jc_2f", "0", lstr, false));
            lstr.Clear();



            #endregion
            lstr = null;
        }

        /// <summary>
        /// 获取综合数据
        /// </summary>
        protected override bool GetZBData_ex()
        {
            // Any exception from the loads or builders is caught below, logged and turned into
            // false. A false from a helper also returns at once, leaving DataSave holding only the
            // tables finished so far.
            try
            {
                // Has to run before the loops: it fills DJDataTable, and the array builders index
                // it by table name.
                if (!GetJBDJData())
                    return false;

                // A new dictionary is made on each call, so tables from an earlier run are
                // dropped. Add throws on a repeated key, and the catch below turns that into
                // false.
                DataSave = new Dictionary<string, DataTable>();
                DataTable dt;

                #region 批量处理高校口径数据
                foreach (var key in ZbbuildinfoZ.Keys)
                {
                    dt = null;
                    // CreateTable gets the table name and IndicatorCount and hands the new table
                    // back through out. A false return ends the whole build.
                    if (!CreateTable(ZbbuildinfoZ[key].Tablenamedetial, IndicatorCount, out dt))
                        return false;
                    // Entries with Buildway true are filled row by row from source data through
                    // their RelationCode. The rest are produced by CreateDataByAdd from their
                    // Addtablename key list.
                    if (ZbbuildinfoZ[key].Buildway)
                    {
                        if (!CreateDataZ(ZbbuildinfoZ[key].Tablenamedetial, ZbbuildinfoZ[key].LevelCode, IndicatorCount, ZbbuildinfoZ[key].RelationCode, ref dt))
                            return false;
                    }
                    else
                    {
                        if (!CreateDataByAdd(ZbbuildinfoZ[key].Tablenamedetial, ZbbuildinfoZ[key].LevelCode, IndicatorCount, ZbbuildinfoZ[key].Addtablename, ref dt))
                            return false;
                    }
                    // Checked even after a true return, so a helper that reports success without
                    // giving a table still stops the build.
                    if (dt == null)
                        return false;

                    // Stored under name + '$' + level; for example z4jc_1_1 at level 2 becomes
                    // "z4jc_1_1$2", the same key the level 0 entry for z4jc_1_1 lists.
                    DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial + '$' + ZbbuildinfoZ[key].LevelCode, dt);
                }
                #endregion

                #region 批量处理非高校口径数据
                foreach (var key in ZbbuildinfoZF.Keys)
                {
                    dt = null;
                    // Same loop for the f entries, with IndicatorFormulaCount in place of
                    // IndicatorCount. Computed f entries go to CreateDataZF, whose layout has 26
                    // rows instead of 32.
                    if (!CreateTable(ZbbuildinfoZF[key].Tablenamedetial, IndicatorFormulaCount, out dt))
                        return false;
                    if (ZbbuildinfoZF[key].Buildway)
                    {
                        if (!CreateDataZF(ZbbuildinfoZF[key].Tablenamedetial, ZbbuildinfoZF[key].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[key].RelationCode, ref dt))
                            return false;
                    }
                    else
                    {
                        if (!CreateDataByAdd(ZbbuildinfoZF[key].Tablenamedetial, ZbbuildinfoZF[key].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[key].Addtablename, ref dt))
                            return false;
                    }
                    if (dt == null)
                        return false;

                    DataSave.Add(ZbbuildinfoZF[key].Tablenamedetial + '$' + ZbbuildinfoZF[key].LevelCode, dt);
                }
                #endregion

                return true;
            }
            catch (Exception ex)
            {
                log.Error("获取综4简C表数据出现错误", ex);
                return false;
            }
        }

        /// <summary>
        /// 获取基本单位表不同口径数据
        /// </summary>
        private bool GetJBDJData()
        {
            // Loads the four source tables for RegionCode over Conn. A null result is kept as it
            // is: every builder tests its table for null, and that source then yields no row.
            j1_3table = ZbDataAccess.SelectDJB(j1_3djname, RegionCode, Conn);
            j1_3f2table = ZbDataAccess.SelectDJB(j1_3f2dj_z4name, RegionCode, Conn);
            j2_3table = ZbDataAccess.SelectDJB(j2_3djname, RegionCode, Conn);
            j2_3ftable = ZbDataAccess.SelectDJB(j2_3fdj_z4name, RegionCode, Conn);


            // Keyed by the same name fields used for loading; two equal names would make Add
            // throw, which GetZBData_ex catches. The method returns true whenever it finishes, so
            // a failed load shows up only as a null table.
            DJDataTable = new Dictionary<string, DataTable>();
            DJDataTable.Add(j1_3djname, j1_3table);
            DJDataTable.Add(j1_3f2dj_z4name, j1_3f2table);
            DJDataTable.Add(j2_3djname, j2_3table);
            DJDataTable.Add(j2_3fdj_z4name, j2_3ftable);

            return true;
        }

        /// <summary>
        /// Fills the rows of one plain table at one level. Each Addrow call writes an array built
        /// for a school-type filter into a numbered row: rows 4 to 7 come from the j1_3 tables, and
        /// rows 9 onward from the j2_3 tables. Rows 1, 2, 3, 8, 14, 15, 21 and 25 are left to the
        /// AddByrow calls below, so together the two sets touch each of rows 1 to 32 exactly once.
        /// </summary>
        private bool CreateDataZ(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm111, number), lsjbdm, 4);
            // Row 5 filters on two codes joined by ZBBase.OrOperator, and row 6 repeats the second
            // of those codes on its own.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm112 + ZBBase.OrOperator + ZBBase.xxlbdm113, number), lsjbdm, 5);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm113, number), lsjbdm, 6);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm12, number), lsjbdm, 7);
            // From here the j2_3 builder is used. string.Empty as cxfldm means the filter gets no
            // third term.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm21, string.Empty, number), lsjbdm, 9);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, string.Empty, number), lsjbdm, 10);
            // A row with ZBBase.cxfldmnot11 follows the unfiltered row for the same code and adds
            // that code as a third filter term. The pairs are rows 10 and 11, 16 and 17, 18 and
            // 19, 22 and 23, and 28 and 29.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, ZBBase.cxfldmnot11, number), lsjbdm, 11);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm23, string.Empty, number), lsjbdm, 12);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm24, string.Empty, number), lsjbdm, 13);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, string.Empty, number), lsjbdm, 16);//research中不包含应计提基本折旧的固定资产  
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, ZBBase.cxfldmnot11, number), lsjbdm, 17);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.OrOperator + ZBBase.xxlbdm416, string.Empty, number), lsjbdm, 18);//设备、无形资产
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.OrOperator + ZBBase.xxlbdm416, ZBBase.cxfldmnot11, number), lsjbdm, 19);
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

            //“城市口径”，与“全国口径”、“省部属高校口径”的主要不同之处在于，增加了“其他”这一行，其来源于简表B（高校）
            if (name == "z4jc_1_2")
            {
                // Only z4jc_1_2 takes its row 32 from CreateDataQita, which also receives lsjbdm.
                // The name test is an exact ordinal string comparison.
                Addrow(ref dt, CreateDataQita(name, lsgxdm, ZBBase.xxlbdm931 + ZBBase.OrOperator + ZBBase.xxlbdm932 + ZBBase.OrOperator + ZBBase.xxlbdm933 + ZBBase.OrOperator + ZBBase.xxlbdm934 + ZBBase.OrOperator + ZBBase.xxlbdm941,
                   lsjbdm, number), lsjbdm, 32);
            }
            else
            {
                // Every other table name takes row 32 from the plain j2_3 builder, using the same
                // five codes.
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm931 + ZBBase.OrOperator + ZBBase.xxlbdm932 + ZBBase.OrOperator + ZBBase.xxlbdm933 + ZBBase.OrOperator + ZBBase.xxlbdm934 + ZBBase.OrOperator + ZBBase.xxlbdm941, string.Empty, number), lsjbdm, 32);
            }

            // Each AddByrow call names a target row and its source rows. A target that appears in
            // a later list is built first: row 3 before row 2, row 15 before row 14, and rows 2,
            // 8, 14, 21 and 25 before row 1, whose call comes last.
            List<int> lst = new List<int>();
            lst.Add(4); lst.Add(5);
            AddByrow(ref dt, 3, lsjbdm, lst);

            lst.Clear();
            lst.Add(16); lst.Add(18);
            AddByrow(ref dt, 15, lsjbdm, lst);

            lst.Clear();
            lst.Add(3); lst.Add(7);
            // Row 2 lists row 3, filled just above, and row 7, written by Addrow.
            AddByrow(ref dt, 2, lsjbdm, lst);

            lst.Clear();
            lst.Add(9); lst.Add(10); lst.Add(12); lst.Add(13);
            // Row 8 lists rows 9, 10, 12 and 13 and leaves out row 11, the cxfldmnot11 variant of
            // row 10.
            AddByrow(ref dt, 8, lsjbdm, lst);

            lst.Clear();
            lst.Add(15); lst.Add(20);
            // Row 14 uses row 15, so the call for row 15 must stay above this one.
            AddByrow(ref dt, 14, lsjbdm, lst);

            lst.Clear();
            lst.Add(22); lst.Add(24);
            AddByrow(ref dt, 21, lsjbdm, lst);

            lst.Clear();
            lst.Add(26); lst.Add(27);
            AddByrow(ref dt, 25, lsjbdm, lst);

            lst.Clear();
            // Row 1 lists the targets 2, 8, 14, 21 and 25 plus the Addrow rows 28, 30, 31 and 32.
            // Rows 6, 11, 17, 19, 23 and 29 appear in no list at all.
            lst.Add(2); lst.Add(8); lst.Add(14); lst.Add(21); lst.Add(25); lst.Add(28);
            lst.Add(30); lst.Add(31); lst.Add(32);
            AddByrow(ref dt, 1, lsjbdm, lst);


            lst.Clear();
            lst = null;

            return true;
        }

        /// <summary>
        /// Same pattern for an f table, with its own 26-row layout. Addrow writes rows 4 to 7, 10
        /// to 16 and 19 to 26, and AddByrow fills rows 1, 2, 3, 8, 9, 17 and 18.
        /// </summary>
        private bool CreateDataZF(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm111, number), lsjbdm, 4);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm112 + ZBBase.OrOperator + ZBBase.xxlbdm113, number), lsjbdm, 5);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm113, number), lsjbdm, 6);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm12, number), lsjbdm, 7);
            // From here the rows are shifted against CreateDataZ: the code that feeds row 9 there
            // feeds row 10 here.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm21, string.Empty, number), lsjbdm, 10);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, string.Empty, number), lsjbdm, 11);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, ZBBase.cxfldmnot11, number), lsjbdm, 12);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm23, string.Empty, number), lsjbdm, 13);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm24, string.Empty, number), lsjbdm, 14);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, string.Empty, number), lsjbdm, 15);//research中不包含应计提基本折旧的固定资产   
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, ZBBase.cxfldmnot11, number), lsjbdm, 16);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.OrOperator + ZBBase.xxlbdm416, string.Empty, number), lsjbdm, 19);//设备、无形资产
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.OrOperator + ZBBase.xxlbdm416, ZBBase.cxfldmnot11, number), lsjbdm, 20);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, string.Empty, number), lsjbdm, 21);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, ZBBase.cxfldmnot11, number), lsjbdm, 22);
            // Row 23 filters on xxlbdm7 as a whole, where CreateDataZ splits xxlbdm71 and xxlbdm72
            // into rows 26 and 27.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm7, string.Empty, number), lsjbdm, 23);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, string.Empty, number), lsjbdm, 24);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, ZBBase.cxfldmnot11, number), lsjbdm, 25);

            //“城市口径”，与“全国口径”、“省部属高校口径”的主要不同之处在于，增加了“其他”这一行，其来源于简表B（高校）
            if (name == "z4jc_1_2f")
            {
                // Row 26 joins nine codes. In CreateDataZ, xxlbdm42, xxlbdm62, xxlbdm91 and
                // xxlbdm92 have their own rows 20, 24, 30 and 31. This call passes string.Empty as
                // lsjbdm, so CreateDataQita takes neither of its level branches.
                Addrow(ref dt, CreateDataQita(name, lsgxdm, ZBBase.xxlbdm42 + ZBBase.OrOperator + ZBBase.xxlbdm62 + ZBBase.OrOperator + ZBBase.xxlbdm91 + ZBBase.OrOperator + ZBBase.xxlbdm92 + ZBBase.OrOperator + ZBBase.xxlbdm931 + ZBBase.OrOperator + ZBBase.xxlbdm932 + ZBBase.OrOperator + ZBBase.xxlbdm933 + ZBBase.OrOperator + ZBBase.xxlbdm934 + ZBBase.OrOperator + ZBBase.xxlbdm941,
                    string.Empty, number), lsjbdm, 26);
            }
            else
            {
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm42 + ZBBase.OrOperator + ZBBase.xxlbdm62 + ZBBase.OrOperator + ZBBase.xxlbdm91 + ZBBase.OrOperator + ZBBase.xxlbdm92 + ZBBase.OrOperator + ZBBase.xxlbdm931 + ZBBase.OrOperator + ZBBase.xxlbdm932 + ZBBase.OrOperator + ZBBase.xxlbdm933 + ZBBase.OrOperator + ZBBase.xxlbdm934 + ZBBase.OrOperator + ZBBase.xxlbdm941, string.Empty, number), lsjbdm, 26);
            }

            // Order matters as in CreateDataZ: row 3 is a source of row 2, row 9 a source of row
            // 8, and rows 2, 8 and 17 sources of row 1, so each of those targets is built before
            // the list that uses it.
            List<int> lst = new List<int>();
            lst.Add(4); lst.Add(5);
            AddByrow(ref dt, 3, lsjbdm, lst);

            lst.Clear();
            lst.Add(10); lst.Add(11); lst.Add(13); lst.Add(14);
            AddByrow(ref dt, 9, lsjbdm, lst);

            lst.Clear();
            lst.Add(3); lst.Add(7);
            AddByrow(ref dt, 2, lsjbdm, lst);

            lst.Clear();
            lst.Add(9); lst.Add(15);
            AddByrow(ref dt, 8, lsjbdm, lst);

            lst.Clear();
            lst.Add(19); lst.Add(21); lst.Add(23);
            // Row 17 adds rows 19, 21 and 23, and row 18 adds rows 20 and 22, the cxfldmnot11
            // variants of rows 19 and 21. Row 18 appears in no later list.
            AddByrow(ref dt, 17, lsjbdm, lst);

            lst.Clear();
            lst.Add(20); lst.Add(22);
            AddByrow(ref dt, 18, lsjbdm, lst);

            lst.Clear();
            lst.Add(2); lst.Add(8); lst.Add(17); lst.Add(24);
            lst.Add(26);
            // Row 1 leaves out row 18 and row 25, the cxfldmnot11 variant of row 24.
            AddByrow(ref dt, 1, lsjbdm, lst);


            lst.Clear();
            lst = null;

            return true;
        }

        //同行政隶属关系代码(GJXZLSGX) + 学校类别代码(XXLBDM) => 不同学校人员
        private double[] CreateDataGaoXiaobylsgxdm_xxlbdm(string name, string lsgxdm, string xxlbdm, int number)
        {
            // Builds the DataTable.Select filter from the relation code and the school-type code.
            // Each is wrapped in ZBBase.leftbra and rightbra and the two are joined by ZBBase.and,
            // so a code group joined with OrOperator stays inside one bracket pair.
            string where = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;

            // Index 0 is never set here and the highest index written is 24. So number must be at
            // least 24, or the assignments below throw IndexOutOfRangeException; unset slots stay
            // 0.
            double[] dt = new double[number + 1];
            //理科类 1_3
            DataRow drj1_3 = null;
            // DJDataTable's indexer throws KeyNotFoundException if GetJBDJData has not added this
            // name. A null table leaves this source's row null, and the selected rows otherwise go
            // through SumDataRow.
            if (DJDataTable[j1_3djname] != null)
            {
                DataRow[] drj1_3s = DJDataTable[j1_3djname].Select(where);
                drj1_3 = SumDataRow(drj1_3s);
            }

            //理科类 附2
            DataRow drj1_3f2 = null;
            if (DJDataTable[j1_3f2dj_z4name] != null)
            {
                DataRow[] drj1_3f2s = DJDataTable[j1_3f2dj_z4name].Select(where);
                drj1_3f2 = SumDataRow(drj1_3f2s);
            }

            // With neither row present, the all-zero array is returned. With only one present,
            // GetRowData still receives the null row for the other source.
            if (drj1_3 == null && drj1_3f2 == null)
                return dt;

            // Each slot adds a field of the j1_3 row to a field of the j1_3f2 row. Slots 5 and 19
            // also subtract field 62 of each table.
            dt[3] = GetRowData(drj1_3, var_j1_3_3_5_var) + GetRowData(drj1_3f2, var_j1_3f2_3_4_var);
            dt[4] = GetRowData(drj1_3, var_j1_3_12_5_var) + GetRowData(drj1_3f2, var_j1_3f2_12_4_var);
            dt[5] = GetRowData(drj1_3, var_j1_3_30_5_var) - GetRowData(drj1_3, var_j1_3_62_5_var) +
                (GetRowData(drj1_3f2, var_j1_3f2_30_4_var) - GetRowData(drj1_3f2, var_j1_3f2_62_4_var));
            // Slot 7 adds six fields from each table and slot 8 adds two; their sum becomes slot 6
            // below.
            dt[7] = GetRowData(drj1_3, var_j1_3_65_5_var) + GetRowData(drj1_3, var_j1_3_66_5_var) + GetRowData(drj1_3, var_j1_3_68_5_var)
                + GetRowData(drj1_3, var_j1_3_69_5_var) + GetRowData(drj1_3, var_j1_3_70_5_var) + GetRowData(drj1_3, var_j1_3_71_5_var)
                + (GetRowData(drj1_3f2, var_j1_3f2_65_4_var) + GetRowData(drj1_3f2, var_j1_3f2_66_4_var) + GetRowData(drj1_3f2, var_j1_3f2_68_4_var)
                + GetRowData(drj1_3f2, var_j1_3f2_69_4_var) + GetRowData(drj1_3f2, var_j1_3f2_70_4_var) + GetRowData(drj1_3f2, var_j1_3f2_71_4_var));
            dt[8] = GetRowData(drj1_3, var_j1_3_64_5_var) + GetRowData(drj1_3, var_j1_3_67_5_var)
                + (GetRowData(drj1_3f2, var_j1_3f2_64_4_var) + GetRowData(drj1_3f2, var_j1_3f2_67_4_var));
            // Slots 17 to 24 draw on later fields of the same two rows. Slot 24 gets a value but
            // feeds no total in this method.
            dt[17] = GetRowData(drj1_3, var_j1_3_80_5_var) + GetRowData(drj1_3f2, var_j1_3f2_77_4_var);
            dt[18] = GetRowData(drj1_3, var_j1_3_81_5_var) + GetRowData(drj1_3f2, var_j1_3f2_78_4_var);
            dt[19] = GetRowData(drj1_3, var_j1_3_82_5_var) - GetRowData(drj1_3, var_j1_3_62_5_var) +
                (GetRowData(drj1_3f2, var_j1_3f2_79_4_var) - GetRowData(drj1_3f2, var_j1_3f2_62_4_var));
            dt[21] = GetRowData(drj1_3, var_j1_3_85_5_var) + GetRowData(drj1_3, var_j1_3_86_5_var) + GetRowData(drj1_3, var_j1_3_88_5_var)
                + GetRowData(drj1_3, var_j1_3_89_5_var) + GetRowData(drj1_3, var_j1_3_90_5_var) + GetRowData(drj1_3, var_j1_3_91_5_var)
                + (GetRowData(drj1_3f2, var_j1_3f2_82_4_var) + GetRowData(drj1_3f2, var_j1_3f2_83_4_var) + GetRowData(drj1_3f2, var_j1_3f2_85_4_var)
                + GetRowData(drj1_3f2, var_j1_3f2_86_4_var) + GetRowData(drj1_3f2, var_j1_3f2_87_4_var) + GetRowData(drj1_3f2, var_j1_3f2_88_4_var));
            dt[22] = GetRowData(drj1_3, var_j1_3_84_5_var) + GetRowData(drj1_3, var_j1_3_87_5_var)
                + (GetRowData(drj1_3f2, var_j1_3f2_81_4_var) + GetRowData(drj1_3f2, var_j1_3f2_84_4_var));
            dt[23] = GetRowData(drj1_3, var_j1_3_77_5_var) + GetRowData(drj1_3f2, var_j1_3f2_74_4_var);
            dt[24] = GetRowData(drj1_3, var_j1_3_78_5_var) + GetRowData(drj1_3f2, var_j1_3f2_75_4_var);
            //汇总
            dt[6] = dt[7] + dt[8];
            // Totals depend on earlier slots, so the order matters: slot 6, set just above, and
            // slot 20 must exist before slots 2 and 16, and those before the differences. Example:
            // dt[3]=10, dt[4]=1, dt[5]=4, dt[7]=3 and dt[8]=2 give dt[6]=5 and dt[2]=20. Slots 9
            // to 15 each subtract the slot 14 higher from slots 2 to 8, so dt[3]=10 and dt[17]=4
            // give dt[10]=6. Slot 1 is slot 2 plus slot 23.
            dt[20] = dt[21] + dt[22];
            dt[2] = dt[3] + dt[4] + dt[5] + dt[6];
            dt[16] = dt[17] + dt[18] + dt[19] + dt[20];
            dt[9] = dt[2] - dt[16];
            dt[10] = dt[3] - dt[17];
            dt[11] = dt[4] - dt[18];
            dt[12] = dt[5] - dt[19];
            dt[13] = dt[6] - dt[20];
            dt[14] = dt[7] - dt[21];
            dt[15] = dt[8] - dt[22];
            dt[1] = dt[2] + dt[23];

            return dt;
        }
        //同行政隶属关系代码(GJXZLSGX) + 学校类别代码(XXLBDM) + 产学研结合收入方类代码(CXFLDM) => 不同学校人员
        private double[] CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(string name, string lsgxdm, string xxlbdm, string cxfldm, int number)
        {
            // Same output layout as the j1_3 builder, but read from the j2_3 tables with their own
            // field numbers. An empty cxfldm leaves a two-term filter; any other value adds a
            // third bracketed term after ZBBase.and.
            string where = string.Empty;
            if (cxfldm != string.Empty)
            {
                where = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra
                       + ZBBase.and + ZBBase.leftbra + cxfldm + ZBBase.rightbra;
            }
            else
            {
                where = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;
            }
            // Here too, number must be at least 24, and index 0 stays unset.
            double[] dt = new double[number + 1];
            //教简3
            DataRow drj2_3 = null;
            if (DJDataTable[j2_3djname] != null)
            {
                DataRow[] drj2_3s = DJDataTable[j2_3djname].Select(where);
                drj2_3 = SumDataRow(drj2_3s);
            }

            //教简3 附2
            DataRow drj2_3f = null;
            if (DJDataTable[j2_3fdj_z4name] != null)
            {
                DataRow[] drj2_3fs = DJDataTable[j2_3fdj_z4name].Select(where);
                drj2_3f = SumDataRow(drj2_3fs);
            }

            // Same early return of zeros when neither table yields a row.
            if (drj2_3 == null && drj2_3f == null)
                return dt;

            dt[3] = GetRowData(drj2_3, var_j2_3_3_5_var) + GetRowData(drj2_3f, var_j2_3f_3_4_var);
            dt[4] = GetRowData(drj2_3, var_j2_3_12_5_var) + GetRowData(drj2_3f, var_j2_3f_12_4_var);
            // Slots 5 and 19 subtract field 68 of each j2_3 table, where the j1_3 builder
            // subtracts field 62.
            dt[5] = GetRowData(drj2_3, var_j2_3_30_5_var) - GetRowData(drj2_3, var_j2_3_68_5_var) +
                (GetRowData(drj2_3f, var_j2_3f_30_4_var) - GetRowData(drj2_3f, var_j2_3f_68_4_var));
            dt[7] = GetRowData(drj2_3, var_j2_3_71_5_var) + GetRowData(drj2_3, var_j2_3_72_5_var) + GetRowData(drj2_3, var_j2_3_74_5_var)
                + GetRowData(drj2_3, var_j2_3_75_5_var) + GetRowData(drj2_3, var_j2_3_76_5_var) + GetRowData(drj2_3, var_j2_3_77_5_var)
                + (GetRowData(drj2_3f, var_j2_3f_71_4_var) + GetRowData(drj2_3f, var_j2_3f_72_4_var) + GetRowData(drj2_3f, var_j2_3f_74_4_var)
                + GetRowData(drj2_3f, var_j2_3f_75_4_var) + GetRowData(drj2_3f, var_j2_3f_76_4_var) + GetRowData(drj2_3f, var_j2_3f_77_4_var));
            dt[8] = GetRowData(drj2_3, var_j2_3_70_5_var) + GetRowData(drj2_3, var_j2_3_73_5_var)
                + (GetRowData(drj2_3f, var_j2_3f_70_4_var) + GetRowData(drj2_3f, var_j2_3f_73_4_var));
            dt[17] = GetRowData(drj2_3, var_j2_3_86_5_var) + GetRowData(drj2_3f, var_j2_3f_83_4_var);
            dt[18] = GetRowData(drj2_3, var_j2_3_87_5_var) + GetRowData(drj2_3f, var_j2_3f_84_4_var);
            dt[19] = GetRowData(drj2_3, var_j2_3_88_5_var) - GetRowData(drj2_3, var_j2_3_68_5_var) +
                (GetRowData(drj2_3f, var_j2_3f_85_4_var) - GetRowData(drj2_3f, var_j2_3f_68_4_var));
            dt[21] = GetRowData(drj2_3, var_j2_3_91_5_var) + GetRowData(drj2_3, var_j2_3_92_5_var) + GetRowData(drj2_3, var_j2_3_94_5_var)
                + GetRowData(drj2_3, var_j2_3_95_5_var) + GetRowData(drj2_3, var_j2_3_96_5_var) + GetRowData(drj2_3, var_j2_3_97_5_var)
                + (GetRowData(drj2_3f, var_j2_3f_88_4_var) + GetRowData(drj2_3f, var_j2_3f_89_4_var) + GetRowData(drj2_3f, var_j2_3f_91_4_var)
                + GetRowData(drj2_3f, var_j2_3f_92_4_var) + GetRowData(drj2_3f, var_j2_3f_93_4_var) + GetRowData(drj2_3f, var_j2_3f_94_4_var));
            // Slot 22 adds its four fields without the inner parentheses used elsewhere; for
            // addition the result is the same.
            dt[22] = GetRowData(drj2_3, var_j2_3_90_5_var) + GetRowData(drj2_3, var_j2_3_93_5_var)
                + GetRowData(drj2_3f, var_j2_3f_87_4_var) + GetRowData(drj2_3f, var_j2_3f_90_4_var);
            dt[23] = GetRowData(drj2_3, var_j2_3_83_5_var) + GetRowData(drj2_3f, var_j2_3f_80_4_var);
            dt[24] = GetRowData(drj2_3, var_j2_3_84_5_var) + GetRowData(drj2_3f, var_j2_3f_81_4_var);
            //汇总
            dt[6] = dt[7] + dt[8];
            // Same totals, in the same order, as the j1_3 builder.
            dt[20] = dt[21] + dt[22];
            dt[2] = dt[3] + dt[4] + dt[5] + dt[6];
            dt[16] = dt[17] + dt[18] + dt[19] + dt[20];
            dt[9] = dt[2] - dt[16];
            dt[10] = dt[3] - dt[17];
            dt[11] = dt[4] - dt[18];
            dt[12] = dt[5] - dt[19];
            dt[13] = dt[6] - dt[20];
            dt[14] = dt[7] - dt[21];
            dt[15] = dt[8] - dt[22];
            dt[1] = dt[2] + dt[23];

            return dt;
        }
        //“城市口径”，与“全国口径”、“省部属高校口径”的主要不同之处在于，增加了“其他”这一行，其来源于简表B（高校）
        private double[] CreateDataQita(string name, string lsgxdm, string xxlbdm, string lsjbdm, int number)
        {
            // Starts from the plain j2_3 result with no cxfldm term. For z4jc_1_2 and z4jc_1_2f it
            // then reselects the same two tables with the same two-term filter. Callers in this
            // class reach this method only with those two names.
            double[] ds = CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm, string.Empty, number);
            if (name == "z4jc_1_2" || name == "z4jc_1_2f")
            {
                //教简3
                string where = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;
                DataRow drj2_3 = null;
                if (DJDataTable[j2_3djname] != null)
                {
                    DataRow[] drj2_3s = DJDataTable[j2_3djname].Select(where);
                    drj2_3 = SumDataRow(drj2_3s);
                }

                //教简3 附2
                DataRow drj2_3f = null;
                if (DJDataTable[j2_3fdj_z4name] != null)
                {
                    DataRow[] drj2_3fs = DJDataTable[j2_3fdj_z4name].Select(where);
                    drj2_3f = SumDataRow(drj2_3fs);
                }

                // For level codes "1" and "2", slots 5 and 19 are reassigned with the same
                // formulas the plain builder used. The totals in slots 1, 2, 9, 12 and 16 are not
                // recomputed and keep the values from that builder. Any other lsjbdm, including
                // the empty string CreateDataZF passes, returns ds as built.
                if (lsjbdm == "1")
                {
                    ds[5] = GetRowData(drj2_3, var_j2_3_30_5_var) - GetRowData(drj2_3, var_j2_3_68_5_var) +
                        (GetRowData(drj2_3f, var_j2_3f_30_4_var) - GetRowData(drj2_3f, var_j2_3f_68_4_var));
                    ds[19] = GetRowData(drj2_3, var_j2_3_88_5_var) - GetRowData(drj2_3, var_j2_3_68_5_var) +
                        (GetRowData(drj2_3f, var_j2_3f_85_4_var) - GetRowData(drj2_3f, var_j2_3f_68_4_var));
                }
                else if (lsjbdm == "2")
                {
                    ds[5] = GetRowData(drj2_3, var_j2_3_30_5_var) - GetRowData(drj2_3, var_j2_3_68_5_var) +
                        (GetRowData(drj2_3f, var_j2_3f_30_4_var) - GetRowData(drj2_3f, var_j2_3f_68_4_var));
                    ds[19] = GetRowData(drj2_3, var_j2_3_88_5_var) - GetRowData(drj2_3, var_j2_3_68_5_var) +
                        (GetRowData(drj2_3f, var_j2_3f_85_4_var) - GetRowData(drj2_3f, var_j2_3f_68_4_var));
                }
            }
            return ds;
        }

        #region 市综合处理

        /// <summary>
        /// ///////////////////////////////////////////市
        /// </summary>
        protected override bool GetZBDataFinal()
        {
            #region 批量处理高校口径数据

            // Discards the constructor's plain entries and registers only summed ones, so the loop
            // below builds every table with CreateDataByAdd. Entries are added from the bottom up:
            // z4jc_1_2$0 from its two levels, then z4jc_1 per level from z4jc_1_1 and z4jc_1_2,
            // then z4jc per level. Each key is added after the keys it lists.
            ZbbuildinfoZ.Clear();

            //1 学科小计
            List<string> lstr = new List<string>();
            lstr.Add("z4jc_1_2$2");
            lstr.Add("z4jc_1_2$1");
            ZbbuildinfoZ.Add("z4jc_1_2$0", new ZBInfodetial("z4jc_1_2", "0", lstr, false));
            lstr.Clear();

            //2 合计
            lstr.Add("z4jc_1_1$2");
            lstr.Add("z4jc_1_2$2");
            ZbbuildinfoZ.Add("z4jc_1$2", new ZBInfodetial("z4jc_1", "2", lstr, false));
            lstr.Clear();
            lstr.Add("z4jc_1_1$1");
            lstr.Add("z4jc_1_2$1");
            ZbbuildinfoZ.Add("z4jc_1$1", new ZBInfodetial("z4jc_1", "1", lstr, false));
            lstr.Clear();
            lstr.Add("z4jc_1$1");
            lstr.Add("z4jc_1$2");
            ZbbuildinfoZ.Add("z4jc_1$0", new ZBInfodetial("z4jc_1", "0", lstr, false));
            lstr.Clear();
            lstr.Add("z4jc_1$2");
            lstr.Add("z4jc_2$2");
            lstr.Add("z4jc_3$2");
            // The level 2 total includes z4jc_3$2. Level 1 has no z4jc_3 entry, so only z4jc_1$1
            // and z4jc_2$1 are listed.
            ZbbuildinfoZ.Add("z4jc$2", new ZBInfodetial("z4jc", "2", lstr, false));
            lstr.Clear();
            lstr.Add("z4jc_1$1");
            lstr.Add("z4jc_2$1");
            ZbbuildinfoZ.Add("z4jc$1", new ZBInfodetial("z4jc", "1", lstr, false));
            lstr.Clear();
            // Level 0 of z4jc combines its level 1 and level 2 totals, both registered just above.
            lstr.Add("z4jc$1");
            lstr.Add("z4jc$2");
            ZbbuildinfoZ.Add("z4jc$0", new ZBInfodetial("z4jc", "0", lstr, false));
            lstr.Clear();

            DataTable dt;
            // This method does not create DataSave; it adds to the dictionary GetZBData_ex made,
            // which already holds keys such as z4jc_1_1$2 and z4jc_2$1. A key already present
            // makes Add throw ArgumentException, and nothing in this method catches it.
            foreach (var key in ZbbuildinfoZ.Keys)
            {
                dt = null;
                if (!CreateTable(ZbbuildinfoZ[key].Tablenamedetial, IndicatorCount, out dt))
                    return false;
                if (!CreateDataByAdd(ZbbuildinfoZ[key].Tablenamedetial, ZbbuildinfoZ[key].LevelCode, IndicatorCount, ZbbuildinfoZ[key].Addtablename, ref dt))
                    return false;
                if (dt == null)
                    return false;

                DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial + '$' + ZbbuildinfoZ[key].LevelCode, dt);
            }
            #endregion

            #region 批量处理非高校口径数据

            // The f entries are rebuilt the same way with "f" names. lstr is empty again after the
            // last Clear above.
            ZbbuildinfoZF.Clear();

            //1 学科小计
            lstr.Add("z4jc_1_2f$2");
            lstr.Add("z4jc_1_2f$1");
            ZbbuildinfoZF.Add("z4jc_1_2f$0", new ZBInfodetial("z4jc_1_2f", "0", lstr, false));
            lstr.Clear();

            //2 合计
            lstr.Add("z4jc_1_1f$2");
            lstr.Add("z4jc_1_2f$2");
            ZbbuildinfoZF.Add("z4jc_1f$2", new ZBInfodetial("z4jc_1f", "2", lstr, false));
            lstr.Clear();
            lstr.Add("z4jc_1_1f$1");
            lstr.Add("z4jc_1_2f$1");
            ZbbuildinfoZF.Add("z4jc_1f$1", new ZBInfodetial("z4jc_1f", "1", lstr, false));
            lstr.Clear();
            lstr.Add("z4jc_1f$1");
            lstr.Add("z4jc_1f$2");
            ZbbuildinfoZF.Add("z4jc_1f$0", new ZBInfodetial("z4jc_1f", "0", lstr, false));
            lstr.Clear();
            // As in the plain set, z4jcf$2 includes z4jc_3f$2, while z4jcf$1 has no z4jc_3f term.
            lstr.Add("z4jc_1f$2");
            lstr.Add("z4jc_2f$2");
            lstr.Add("z4jc_3f$2");
            ZbbuildinfoZF.Add("z4jcf$2", new ZBInfodetial("z4jcf", "2", lstr, false));
            lstr.Clear();
            lstr.Add("z4jc_1f$1");
            lstr.Add("z4jc_2f$1");
            ZbbuildinfoZF.Add("z4jcf$1", new ZBInfodetial("z4jcf", "1", lstr, false));
            lstr.Clear();
            lstr.Add("z4jcf$1");
            lstr.Add("z4jcf$2");
            ZbbuildinfoZF.Add("z4jcf$0", new ZBInfodetial("z4jcf", "0", lstr, false));
            lstr.Clear();

            // Same loop as above, with IndicatorFormulaCount in place of IndicatorCount.
            foreach (var key in ZbbuildinfoZF.Keys)
            {
                dt = null;
                if (!CreateTable(ZbbuildinfoZF[key].Tablenamedetial, IndicatorFormulaCount, out dt))
                    return false;
                if (!CreateDataByAdd(ZbbuildinfoZF[key].Tablenamedetial, ZbbuildinfoZF[key].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[key].Addtablename, ref dt))
                    return false;
                if (dt == null)
                    return false;

                DataSave.Add(ZbbuildinfoZF[key].Tablenamedetial + '$' + ZbbuildinfoZF[key].LevelCode, dt);
            }

            #endregion

            return true;
        }

        /// <summary>
        ///  /////////////////////////////////////////////按省分市
        /// </summary>
        protected override bool GetZBProvinceCityDataFinal()
        {
            #region 批量处理高校口径数据

            // Registers the same entries and runs the same loops as GetZBDataFinal; a change to
            // the totals in one has to be made in the other to keep them alike. Both add the same
            // keys, so running both against one DataSave would throw on the first repeated Add.
            ZbbuildinfoZ.Clear();

            //1 学科小计
            List<string> lstr = new List<string>();
            lstr.Add("z4jc_1_2$2");
            lstr.Add("z4jc_1_2$1");
            ZbbuildinfoZ.Add("z4jc_1_2$0", new ZBInfodetial("z4jc_1_2", "0", lstr, false));
            lstr.Clear();

            //2 合计
            lstr.Add("z4jc_1_1$2");
            lstr.Add("z4jc_1_2$2");
            ZbbuildinfoZ.Add("z4jc_1$2", new ZBInfodetial("z4jc_1", "2", lstr, false));
            lstr.Clear();
            lstr.Add("z4jc_1_1$1");
            lstr.Add("z4jc_1_2$1");
            ZbbuildinfoZ.Add("z4jc_1$1", new ZBInfodetial("z4jc_1", "1", lstr, false));
            lstr.Clear();
            lstr.Add("z4jc_1$1");
            lstr.Add("z4jc_1$2");
            ZbbuildinfoZ.Add("z4jc_1$0", new ZBInfodetial("z4jc_1", "0", lstr, false));
            lstr.Clear();
            lstr.Add("z4jc_1$2");
            lstr.Add("z4jc_2$2");
            lstr.Add("z4jc_3$2");
            ZbbuildinfoZ.Add("z4jc$2", new ZBInfodetial("z4jc", "2", lstr, false));
            lstr.Clear();
            lstr.Add("z4jc_1$1");
            lstr.Add("z4jc_2$1");
            ZbbuildinfoZ.Add("z4jc$1", new ZBInfodetial("z4jc", "1", lstr, false));
            lstr.Clear();
            lstr.Add("z4jc$1");
            lstr.Add("z4jc$2");
            ZbbuildinfoZ.Add("z4jc$0", new ZBInfodetial("z4jc", "0", lstr, false));
            lstr.Clear();

            DataTable dt;
            // Every entry here is a summed one, so CreateDataByAdd is called without checking
            // Buildway.
            foreach (var key in ZbbuildinfoZ.Keys)
            {
                dt = null;
                if (!CreateTable(ZbbuildinfoZ[key].Tablenamedetial, IndicatorCount, out dt))
                    return false;
                if (!CreateDataByAdd(ZbbuildinfoZ[key].Tablenamedetial, ZbbuildinfoZ[key].LevelCode, IndicatorCount, ZbbuildinfoZ[key].Addtablename, ref dt))
                    return false;
                if (dt == null)
                    return false;

                DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial + '$' + ZbbuildinfoZ[key].LevelCode, dt);
            }
            #endregion

            #region 批量处理非高校口径数据

            ZbbuildinfoZF.Clear();

            //1 学科小计
            lstr.Add("z4jc_1_2f$2");
            lstr.Add("z4jc_1_2f$1");
            ZbbuildinfoZF.Add("z4jc_1_2f$0", new ZBInfodetial("z4jc_1_2f", "0", lstr, false));
            lstr.Clear();

            //2 合计
            lstr.Add("z4jc_1_1f$2");
            lstr.Add("z4jc_1_2f$2");
            ZbbuildinfoZF.Add("z4jc_1f$2", new ZBInfodetial("z4jc_1f", "2", lstr, false));
            lstr.Clear();
            lstr.Add("z4jc_1_1f$1");
            lstr.Add("z4jc_1_2f$1");
            ZbbuildinfoZF.Add("z4jc_1f$1", new ZBInfodetial("z4jc_1f", "1", lstr, false));
            lstr.Clear();
            lstr.Add("z4jc_1f$1");
            lstr.Add("z4jc_1f$2");
            ZbbuildinfoZF.Add("z4jc_1f$0", new ZBInfodetial("z4jc_1f", "0", lstr, false));
            lstr.Clear();
            lstr.Add("z4jc_1f$2");
            lstr.Add("z4jc_2f$2");
            lstr.Add("z4jc_3f$2");
            ZbbuildinfoZF.Add("z4jcf$2", new ZBInfodetial("z4jcf", "2", lstr, false));
            lstr.Clear();
            lstr.Add("z4jc_1f$1");
            lstr.Add("z4jc_2f$1");
            ZbbuildinfoZF.Add("z4jcf$1", new ZBInfodetial("z4jcf", "1", lstr, false));
            lstr.Clear();
            lstr.Add("z4jcf$1");
            lstr.Add("z4jcf$2");
            ZbbuildinfoZF.Add("z4jcf$0", new ZBInfodetial("z4jcf", "0", lstr, false));
            lstr.Clear();

            // Same summed-only loop for the f tables, with IndicatorFormulaCount; a false or a
            // missing table ends the method with false.
            foreach (var key in ZbbuildinfoZF.Keys)
            {
                dt = null;
                if (!CreateTable(ZbbuildinfoZF[key].Tablenamedetial, IndicatorFormulaCount, out dt))
                    return false;
                if (!CreateDataByAdd(ZbbuildinfoZF[key].Tablenamedetial, ZbbuildinfoZF[key].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[key].Addtablename, ref dt))
                    return false;
                if (dt == null)
                    return false;

                DataSave.Add(ZbbuildinfoZF[key].Tablenamedetial + '$' + ZbbuildinfoZF[key].LevelCode, dt);
            }

            #endregion

            return true;
        }

        #endregion
    }
}
