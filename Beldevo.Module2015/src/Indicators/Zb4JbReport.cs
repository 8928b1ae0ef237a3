/*
 * Builds the z4jb indicator tables for one region and stores each finished DataTable in DataSave
 * under a "name$level" key. GetZBData_ex loads four base tables into DJDataTable, then builds the
 * leaf tables row by row from filtered, summed base rows, plus a few level-sum tables. The main
 * ("Z") set and the "f" set use the same relation codes but different row layouts and column
 * counts. GetZBDataFinal and GetZBProvinceCityDataFinal then replace both build maps with
 * higher-level sum entries and add those tables to DataSave.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Beldevo.Configuration;
using log4net;

namespace Beldevo.Module2015.Indicators
{
    public class Zb4JbReport : ZBBase
    {
        /// <summary>
        /// Logger for this report type; only GetZBData_ex writes to it, when an exception is
        /// caught.
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(Zb4JbReport));

        /// <summary>
        /// 构造函数
        /// 需要知道地区-对应大行表的名字-小类数字（指该表有几列）
        /// </summary>
        public Zb4JbReport(string dqdm, string dqmc,int levelnumber, int znum, int znumf, string tablename, string tablenamef)
            : base(dqdm, dqmc,levelnumber, znum, znumf, tablename, tablenamef)
	    {
            // Every table name built below starts with this code.
            IndicatorCode = "z4jb";

            // Build map for the main tables. Each key is Tablenamedetial + "$" + LevelCode, which
            // is the same key GetZBData_ex uses when it stores the finished table in DataSave.
            ZbbuildinfoZ = new Dictionary<string, ZBInfodetial>();
            // Leaf entry: Buildway true means the rows are computed from base data filtered by the
            // given relation code. Here level "1" pairs with lsgxdm11 and level "2" with lsgxdm21.
            ZbbuildinfoZ.Add("z4jb_1_1$1", new ZBInfodetial("z4jb_1_1", "1", ZBBase.lsgxdm11, true));
            ZbbuildinfoZ.Add("z4jb_1_1$2", new ZBInfodetial("z4jb_1_1", "2", ZBBase.lsgxdm21, true));
            ZbbuildinfoZ.Add("z4jb_1_2$1", new ZBInfodetial("z4jb_1_2", "1", ZBBase.lsgxdm12, true));
            ZbbuildinfoZ.Add("z4jb_1_2$2", new ZBInfodetial("z4jb_1_2", "2", ZBBase.lsgxdm22, true));
            ZbbuildinfoZ.Add("z4jb_2$1", new ZBInfodetial("z4jb_2", "1", ZBBase.lsgxdm14, true));
            ZbbuildinfoZ.Add("z4jb_2$2", new ZBInfodetial("z4jb_2", "2", ZBBase.lsgxdm24, true));
            // z4jb_3 has only a level "2" entry, so no z4jb_3$1 or z4jb_3$0 table exists; the
            // later z4jb$1 sum leaves it out for that reason.
            ZbbuildinfoZ.Add("z4jb_3$2", new ZBInfodetial("z4jb_3", "2", ZBBase.lsgxdm25, true));
            // One list is refilled for each sum entry and cleared right after that entry's
            // ZBInfodetial is constructed.
            List<string> listtemp = new List<string>();
            listtemp.Add("z4jb_1_1$2");
            listtemp.Add("z4jb_1_1$1");
            // Sum entry: Buildway false, and the list names the "name$level" keys whose tables are
            // added together. It is inserted after both parts, so each of those keys is already in
            // DataSave when the loop reaches it.
            ZbbuildinfoZ.Add("z4jb_1_1$0", new ZBInfodetial("z4jb_1_1", "0", listtemp, false));
            listtemp.Clear();
            listtemp.Add("z4jb_2$2");
            listtemp.Add("z4jb_2$1");
            ZbbuildinfoZ.Add("z4jb_2$0", new ZBInfodetial("z4jb_2", "0", listtemp, false));
            listtemp.Clear();

            // The "f" build map mirrors the main map: the same relation codes and level split,
            // with an "f" suffix on every table name.
            ZbbuildinfoZF = new Dictionary<string, ZBInfodetial>();
            ZbbuildinfoZF.Add("z4jb_1_1f$1", new ZBInfodetial("z4jb_1_1f", "1", ZBBase.lsgxdm11, true));
            ZbbuildinfoZF.Add("z4jb_1_1f$2", new ZBInfodetial("z4jb_1_1f", "2", ZBBase.lsgxdm21, true));
            ZbbuildinfoZF.Add("z4jb_1_2f$1", new ZBInfodetial("z4jb_1_2f", "1", ZBBase.lsgxdm12, true));
            ZbbuildinfoZF.Add("z4jb_1_2f$2", new ZBInfodetial("z4jb_1_2f", "2", ZBBase.lsgxdm22, true));
            ZbbuildinfoZF.Add("z4jb_2f$1", new ZBInfodetial("z4jb_2f", "1", ZBBase.lsgxdm14, true));
            ZbbuildinfoZF.Add("z4jb_2f$2", new ZBInfodetial("z4jb_2f", "2", ZBBase.lsgxdm24, true));
            ZbbuildinfoZF.Add("z4jb_3f$2", new ZBInfodetial("z4jb_3f", "2", ZBBase.lsgxdm25, true));
            listtemp.Add("z4jb_1_1f$2");
            listtemp.Add("z4jb_1_1f$1");
            ZbbuildinfoZF.Add("z4jb_1_1f$0", new ZBInfodetial("z4jb_1_1f", "0", listtemp, false));
            listtemp.Clear();
            listtemp.Add("z4jb_2f$2");
            listtemp.Add("z4jb_2f$1");
            ZbbuildinfoZF.Add("z4jb_2f$0", new ZBInfodetial("z4jb_2f", "0", listtemp, false));
            listtemp.Clear();
            // The list is not used after this point in the constructor.
            listtemp = null;
	    }
        #region 继承
        /// <summary>
        /// 获取数据源，本段重头戏
        /// </summary>
        protected override bool GetZBData_ex()
        {
            // Any exception from loading or building is logged and turned into a false result, so
            // callers only see the bool.
            try
            {
                //获取单体级基本表
                if (!GetJBDJData())
                {
                    return false;
                }
                //获取数据

                DataSave = new Dictionary<string, DataTable>();
                // Main tables are sized by IndicatorCount. The row formulas write array index 27,
                // so that count must be at least 27 or the arrays overflow.
                foreach (string keystr in ZbbuildinfoZ.Keys)
                {
                    DataTable dt = null;

                    //建立第二主表
                    if (!CreateTable(ZbbuildinfoZ[keystr].Tablenamedetial, IndicatorCount, out dt))
                    {
                        return false;
                    }
                    // Leaf entries are computed from base data; the others go through
                    // CreateDataByAdd using the keys listed in Addtablename.
                    if (ZbbuildinfoZ[keystr].Buildway)
                    {
                        //填入数据
                        if (!CreateDataZ(ZbbuildinfoZ[keystr].Tablenamedetial, ZbbuildinfoZ[keystr].LevelCode, IndicatorCount, ZbbuildinfoZ[keystr].RelationCode, ref dt))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        //建立汇总的数据
                        if (!CreateDataByAdd(ZbbuildinfoZ[keystr].Tablenamedetial, ZbbuildinfoZ[keystr].LevelCode, IndicatorCount, ZbbuildinfoZ[keystr].Addtablename, ref dt))
                        {
                            return false;
                        }
                    }
                    // A null table is treated as failure even when the build step returned true.
                    if (dt == null)
                    {
                        return false;
                    }
                    // DataSave.Add throws on a duplicate key. Each map key is unique and has the
                    // same form, so each table is stored once.
                    DataSave.Add(ZbbuildinfoZ[keystr].Tablenamedetial + '$' + ZbbuildinfoZ[keystr].LevelCode, dt);
                }

                //建立分表
                foreach (string keystr in ZbbuildinfoZF.Keys)
                {
                    DataTable dt = null;

                    //建立第二主表
                    if (!CreateTable(ZbbuildinfoZF[keystr].Tablenamedetial, IndicatorFormulaCount, out dt))
                    {
                        return false;
                    }
                    if (ZbbuildinfoZF[keystr].Buildway)
                    {
                        //填入数据
                        if (!CreateDataZF(ZbbuildinfoZF[keystr].Tablenamedetial, ZbbuildinfoZF[keystr].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[keystr].RelationCode, ref dt))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        //建立汇总的数据
                        if (!CreateDataByAdd(ZbbuildinfoZF[keystr].Tablenamedetial, ZbbuildinfoZF[keystr].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[keystr].Addtablename, ref dt))
                        {
                            return false;
                        }
                    }
                    if (dt == null)
                    {
                        return false;
                    }
                    // The "f" suffix in Tablenamedetial keeps these keys apart from the main-table
                    // keys in the same DataSave.
                    DataSave.Add(ZbbuildinfoZF[keystr].Tablenamedetial + '$' + ZbbuildinfoZF[keystr].LevelCode, dt);
                }
                // At this point DataSave holds the leaf tables and the z4jb_1_1, z4jb_2 and their
                // "f" level sums. The higher levels are added later by the Final methods.
                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged with its stack trace, and false is returned instead of
                // rethrowing.
                log.Error("获取综4简B表数据出现错误", ex);
                return false;
            }
        }

        /// <summary>
        /// 获取相关的基本表的数据
        /// </summary>
        private bool GetJBDJData()
        {

            // Loads the two j1_3 tables, which feed CreateDataGaoXiaobylsgxdm_xxlbdm, and the two
            // j2_3 tables, which feed the FeiGaoXiao and Qita formulas. All four are loaded for
            // RegionCode over the shared Conn.
            j1_3table = ZbDataAccess.SelectDJB(j1_3djname,RegionCode, Conn);
            j1_3f2table = ZbDataAccess.SelectDJB(j1_3f2dj_z4name,RegionCode, Conn);

            j2_3table = ZbDataAccess.SelectDJB(j2_3djname,RegionCode, Conn);
            j2_3ftable = ZbDataAccess.SelectDJB(j2_3fdj_z4name,RegionCode, Conn);

            // Rebuilt on every call and keyed by table name. The formula methods check each entry
            // for null before selecting from it, so a missing table simply contributes nothing.
            DJDataTable = new Dictionary<string, DataTable>();
            DJDataTable.Add(j1_3djname, j1_3table);
            DJDataTable.Add(j1_3f2dj_z4name, j1_3f2table);

            DJDataTable.Add(j2_3djname, j2_3table);
            DJDataTable.Add(j2_3fdj_z4name, j2_3ftable);
            // Always returns true, so the failure branch in GetZBData_ex is never taken because of
            // this method.
            return true;
        }


        /// <summary>
        /// 获得主表准备数据，用于后续数据源生成
        /// </summary>
        private bool CreateDataZ(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            #region
            // Each Addrow puts one computed value array into the row number given as the last
            // argument. Rows 4–7 come from the j1_3 base tables, and each row is filtered by one
            // xxlbdm category or by an OR of several.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm111, number), lsjbdm, 4);

            // Row 5 covers categories 112 or 113, joined with OrOperator into one filter.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm112 + ZBBase.OrOperator + ZBBase.xxlbdm113, number), lsjbdm, 5);

            // Row 6 (category 113 only) is a subset of row 5, so it is left out of the row 3 total
            // below to avoid counting it twice.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm113, number), lsjbdm, 6);

            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm12, number), lsjbdm, 7);

            // From here on the rows come from the j2_3 base tables. An empty cxfldm adds no third
            // filter clause.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm21, string.Empty, number), lsjbdm, 9);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, string.Empty, number), lsjbdm, 10);

            // Row 11 adds the cxfldmnot11 filter to row 10's category, making it a narrower
            // subset; that is why the row 8 total skips it.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, ZBBase.cxfldmnot11, number), lsjbdm, 11);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm23, string.Empty, number), lsjbdm, 12);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm24, string.Empty, number), lsjbdm, 13);

            // The pairs 16/17, 18/19, 22/23 and 28/29 follow the same pattern: the odd row repeats
            // the category with cxfldmnot11 and is left out of every total.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, string.Empty, number), lsjbdm, 16);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, ZBBase.cxfldmnot11, number), lsjbdm, 17);

            // Categories 413 or 416 are combined into one row.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.OrOperator + ZBBase.xxlbdm416, string.Empty, number), lsjbdm, 18);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.OrOperator + ZBBase.xxlbdm416, ZBBase.cxfldmnot11, number), lsjbdm, 19);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm42, string.Empty, number), lsjbdm, 20);

            // Rows 22 and 24 are summed into row 21 below; row 23 is the narrower subset of 22.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, string.Empty, number), lsjbdm, 22);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, ZBBase.cxfldmnot11, number), lsjbdm, 23);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm62, string.Empty, number), lsjbdm, 24);

            // Rows 26 and 27 make up row 25.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm71, string.Empty, number), lsjbdm, 26);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm72, string.Empty, number), lsjbdm, 27);

            // Row 28 goes straight into the row 1 grand total; row 29 does not.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, string.Empty, number), lsjbdm, 28);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, ZBBase.cxfldmnot11, number), lsjbdm, 29);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm91, string.Empty, number), lsjbdm, 30);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm92, string.Empty, number), lsjbdm, 31);

            // Only z4jb_1_2 sends row 32 through CreateDataQita, which can overwrite index 5 of
            // the array. Every other main table uses the plain j2_3 formula.
            if (name == "z4jb_1_2")
            {
                // Row 32 covers five categories (931–934 or 941) in one OR filter.
                Addrow(ref dt, CreateDataQita(name, lsgxdm, ZBBase.xxlbdm931 + ZBBase.OrOperator + ZBBase.xxlbdm932 + ZBBase.OrOperator + ZBBase.xxlbdm933 + ZBBase.OrOperator + ZBBase.xxlbdm934 + ZBBase.OrOperator + ZBBase.xxlbdm941, lsjbdm, number), lsjbdm, 32);
            }
            else
            {
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm931 + ZBBase.OrOperator + ZBBase.xxlbdm932 + ZBBase.OrOperator + ZBBase.xxlbdm933 + ZBBase.OrOperator + ZBBase.xxlbdm934 + ZBBase.OrOperator + ZBBase.xxlbdm941, string.Empty, number), lsjbdm, 32);
            }

            // Subtotals are built in dependency order. Rows 3 and 15 are filled before rows 2 and
            // 14 read them, and every subtotal is filled before row 1, which reads rows 2, 8, 14,
            // 21 and 25.
            List<int> tempindexlist = new List<int>();
            tempindexlist.Add(4);
            tempindexlist.Add(5);
            // Row 3 = rows 4 + 5.
            AddByrow(ref dt, 3, lsjbdm, tempindexlist);
            tempindexlist.Clear();
            tempindexlist.Add(16);
            tempindexlist.Add(18);
            // Row 15 = rows 16 + 18; it must exist before row 14 is built from it.
            AddByrow(ref dt, 15, lsjbdm, tempindexlist);
            tempindexlist.Clear();
            tempindexlist.Add(3);
            tempindexlist.Add(7);
            // Row 2 = rows 3 + 7, so it uses the row 3 total just filled.
            AddByrow(ref dt, 2, lsjbdm, tempindexlist);
            tempindexlist.Clear();
            tempindexlist.Add(9);
            tempindexlist.Add(10);
            tempindexlist.Add(12);
            tempindexlist.Add(13);
            // Row 8 = rows 9, 10, 12 and 13. Row 11, the cxfldmnot11 subset of row 10, is skipped.
            AddByrow(ref dt, 8, lsjbdm, tempindexlist);
            tempindexlist.Clear();
            tempindexlist.Add(15);
            tempindexlist.Add(20);
            // Row 14 = row 15 (built above) + row 20.
            AddByrow(ref dt, 14, lsjbdm, tempindexlist);
            tempindexlist.Clear();
            tempindexlist.Add(22);
            tempindexlist.Add(24);
            // Row 21 = rows 22 + 24.
            AddByrow(ref dt, 21, lsjbdm, tempindexlist);
            tempindexlist.Clear();
            tempindexlist.Add(26);
            tempindexlist.Add(27);
            // Row 25 = rows 26 + 27.
            AddByrow(ref dt, 25, lsjbdm, tempindexlist);
            tempindexlist.Clear();
            tempindexlist.Add(2);
            tempindexlist.Add(8);
            tempindexlist.Add(14);
            tempindexlist.Add(21);
            tempindexlist.Add(25);
            tempindexlist.Add(28);
            tempindexlist.Add(30);
            tempindexlist.Add(31);
            tempindexlist.Add(32);
            // Grand total row 1 = the subtotal rows 2, 8, 14, 21 and 25, plus the directly
            // computed rows 28, 30, 31 and 32.
            AddByrow(ref dt, 1, lsjbdm, tempindexlist);
            tempindexlist.Clear();
            tempindexlist = null;
            #endregion
            // Always returns true; failures inside Addrow or AddByrow are not reported here.
            return true;
        }

        /// <summary>
        /// 获得分表准备数据，用于后续数据源生成
        /// </summary>
        private bool CreateDataZF(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            #region
            // The "f" layout matches rows 4–7 of the main layout, but the j2_3 rows start at row
            // 10 and several categories are merged, so it uses fewer rows.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm111, number), lsjbdm, 4);

            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm112 + ZBBase.OrOperator + ZBBase.xxlbdm113, number), lsjbdm, 5);

            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm113, number), lsjbdm, 6);

            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm12, number), lsjbdm, 7);

            // Rows 10–14 hold categories 21, 22, 22 with cxfldmnot11, 23 and 24. Row 12 is the
            // subset row and is left out of the row 9 total.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm21, string.Empty, number), lsjbdm, 10);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, string.Empty, number), lsjbdm, 11);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, ZBBase.cxfldmnot11, number), lsjbdm, 12);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm23, string.Empty, number), lsjbdm, 13);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm24, string.Empty, number), lsjbdm, 14);

            // Category 411 is row 15 here, with its cxfldmnot11 subset in row 16. Row 15 goes into
            // row 8 below, not into a row of its own group.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, string.Empty, number), lsjbdm, 15);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, ZBBase.cxfldmnot11, number), lsjbdm, 16);

            // Rows 19/20 and 21/22 are full/subset pairs. The full rows feed row 17 and the subset
            // rows feed row 18.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.OrOperator + ZBBase.xxlbdm416, string.Empty, number), lsjbdm, 19);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.OrOperator + ZBBase.xxlbdm416, ZBBase.cxfldmnot11, number), lsjbdm, 20);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, string.Empty, number), lsjbdm, 21);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, ZBBase.cxfldmnot11, number), lsjbdm, 22);

            // Category 7 is used as one row here, where the main layout splits it into 71 and 72.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm7, string.Empty, number), lsjbdm, 23);

            // Row 24 goes into grand total row 1; its subset row 25 does not.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, string.Empty, number), lsjbdm, 24);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, ZBBase.cxfldmnot11, number), lsjbdm, 25);

            // Only z4jb_1_2f routes row 26 through CreateDataQita. It passes an empty string as
            // the lsjbdm argument, so the "1"/"2" branches in CreateDataQita do not match for this
            // call.
            if (name == "z4jb_1_2f")
            {
                // Row 26 gathers nine categories (42, 62, 91, 92, 931–934, 941) that have their
                // own rows in the main layout.
                Addrow(ref dt, CreateDataQita(name, lsgxdm, ZBBase.xxlbdm42 + ZBBase.OrOperator + ZBBase.xxlbdm62 + ZBBase.OrOperator + ZBBase.xxlbdm91 + ZBBase.OrOperator + ZBBase.xxlbdm92 + ZBBase.OrOperator + ZBBase.xxlbdm931 + ZBBase.OrOperator + ZBBase.xxlbdm932 + ZBBase.OrOperator + ZBBase.xxlbdm933 + ZBBase.OrOperator + ZBBase.xxlbdm934 + ZBBase.OrOperator + ZBBase.xxlbdm941, string.Empty, number), lsjbdm, 26);
            }
            else
            {
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm42 + ZBBase.OrOperator + ZBBase.xxlbdm62 + ZBBase.OrOperator + ZBBase.xxlbdm91 + ZBBase.OrOperator + ZBBase.xxlbdm92 + ZBBase.OrOperator + ZBBase.xxlbdm931 + ZBBase.OrOperator + ZBBase.xxlbdm932 + ZBBase.OrOperator + ZBBase.xxlbdm933 + ZBBase.OrOperator + ZBBase.xxlbdm934 + ZBBase.OrOperator + ZBBase.xxlbdm941, string.Empty, number), lsjbdm, 26);
            }

            // As in CreateDataZ, the inner subtotals (3, 9) are filled before the totals that read
            // them (2, 8), and row 1 is filled last.
            List<int> tempindexlist = new List<int>();
            tempindexlist.Add(4);
            tempindexlist.Add(5);
            AddByrow(ref dt, 3, lsjbdm, tempindexlist);
            tempindexlist.Clear();
            tempindexlist.Add(10);
            tempindexlist.Add(11);
            tempindexlist.Add(13);
            tempindexlist.Add(14);
            // Row 9 = rows 10, 11, 13 and 14, skipping subset row 12.
            AddByrow(ref dt, 9, lsjbdm, tempindexlist);
            tempindexlist.Clear();
            tempindexlist.Add(3);
            tempindexlist.Add(7);
            AddByrow(ref dt, 2, lsjbdm, tempindexlist);
            tempindexlist.Clear();
            tempindexlist.Add(9);
            tempindexlist.Add(15);
            // Row 8 = row 9 (built just above) + row 15.
            AddByrow(ref dt, 8, lsjbdm, tempindexlist);
            tempindexlist.Clear();
            tempindexlist.Add(19);
            tempindexlist.Add(21);
            tempindexlist.Add(23);
            // Row 17 = full rows 19, 21 and 23.
            AddByrow(ref dt, 17, lsjbdm, tempindexlist);
            tempindexlist.Clear();
            tempindexlist.Add(20);
            tempindexlist.Add(22);
            // Row 18 = subset rows 20 and 22. It is not part of row 1.
            AddByrow(ref dt, 18, lsjbdm, tempindexlist);
            tempindexlist.Clear();
            tempindexlist.Add(2);
            tempindexlist.Add(8);
            tempindexlist.Add(17);
            tempindexlist.Add(24);
            tempindexlist.Add(26);
            // Grand total row 1 = rows 2, 8, 17, 24 and 26. For example, with row 2 = 10, row 8 =
            // 4, row 17 = 3, row 24 = 2 and row 26 = 1, row 1 becomes 20.
            AddByrow(ref dt, 1, lsjbdm, tempindexlist);
            tempindexlist.Clear();
            tempindexlist = null;
            #endregion
            return true;
        }

        /// <summary>
        /// 根据行号上的数据和下标 得到相应的列
        /// 需要看合计行——主要是针对自动填写的数据
        /// 先计算相应的数据
        /// 也是差异性最大的地方，首先生成大部分的数据，然后在用DataRow[]根据行号上数据，来计算相应的数据
        /// </summary>
        private double[] CreateDataGaoXiaobylsgxdm_xxlbdm(string name, string lsgxdm, string xxlbdm, int number)
        {
            // The filter is "(relation) and (category)" built from leftbra, rightbra and and, and
            // passed to DataTable.Select. A category argument that already contains OrOperator
            // stays inside one bracketed clause.
            string cxflsgx = leftbra + lsgxdm + rightbra;
            string cxflsxxlb = leftbra + xxlbdm + rightbra;

            string cxfgx_xxlb = cxflsgx + and + cxflsxxlb;

            // Index 0 is never written. Indexes 1–27 are written, so number must be at least 27;
            // slots past 27 stay 0.
            double[] tempdoublestr = new double[number + 1];

            DataRow dtrow1 = null;

            DataRow[] drarray1;
            // The summed rows come from two base tables: dtrow1 from the j1_3 table and dtrow2
            // from the j1_3f2 table. Each stays null if its table entry is null.
            if (DJDataTable[j1_3djname] != null)
            {
                drarray1 = DJDataTable[j1_3djname].Select(cxfgx_xxlb);
                dtrow1 = SumDataRow(drarray1);
            }

            DataRow dtrow2 = null;
            if (DJDataTable[j1_3f2dj_z4name] != null)
            {
                DataRow[] drarray2 = DJDataTable[j1_3f2dj_z4name].Select(cxfgx_xxlb);
                dtrow2 = SumDataRow(drarray2);
            }

            // When both tables are missing, an all-zero array is returned. With one table present,
            // the formulas below still pass the other, null row to GetRowData.
            if (dtrow1 == null && dtrow2 == null)
            {
                return tempdoublestr;
            }

            // Each leaf index adds one field from the j1_3 row (columns ending _4) to the matching
            // field from the j1_3f2 row (columns ending _3). The field numbers differ between the
            // two tables for the same index.
            tempdoublestr[3] = GetRowData(dtrow1, var_j1_3_3_4_var) + (GetRowData(dtrow2, var_j1_3f2_3_3_var));
            tempdoublestr[4] = GetRowData(dtrow1, var_j1_3_12_4_var) + (GetRowData(dtrow2, var_j1_3f2_12_3_var));
            // Index 5 is field 30 minus field 62 in each table. Index 21 below subtracts the same
            // field 62 from field 82 (field 79 in j1_3f2).
            tempdoublestr[5] = GetRowData(dtrow1, var_j1_3_30_4_var) - GetRowData(dtrow1, var_j1_3_62_4_var) + (GetRowData(dtrow2, var_j1_3f2_30_3_var) - GetRowData(dtrow2, var_j1_3f2_62_3_var));
            // Index 7 adds six fields from each table; index 8 adds the two fields that sit
            // between them.
            tempdoublestr[7] = GetRowData(dtrow1, var_j1_3_65_4_var) + GetRowData(dtrow1, var_j1_3_66_4_var) + GetRowData(dtrow1, var_j1_3_68_4_var) + GetRowData(dtrow1, var_j1_3_69_4_var) + GetRowData(dtrow1, var_j1_3_70_4_var) + GetRowData(dtrow1, var_j1_3_71_4_var) +
               (GetRowData(dtrow2, var_j1_3f2_65_3_var) + GetRowData(dtrow2, var_j1_3f2_66_3_var) + GetRowData(dtrow2, var_j1_3f2_68_3_var) + GetRowData(dtrow2, var_j1_3f2_69_3_var) + GetRowData(dtrow2, var_j1_3f2_70_3_var) + GetRowData(dtrow2, var_j1_3f2_71_3_var));
            tempdoublestr[8] = GetRowData(dtrow1, var_j1_3_64_4_var) + GetRowData(dtrow1, var_j1_3_67_4_var) + (GetRowData(dtrow2, var_j1_3f2_64_3_var) + GetRowData(dtrow2, var_j1_3f2_67_3_var));
            tempdoublestr[9] = GetRowData(dtrow1, var_j1_3_73_4_var) + (GetRowData(dtrow2, var_j1_3f2_73_3_var));

            // Indexes 19–25 are the second group of leaf values and mirror indexes 3–9 with later
            // field numbers.
            tempdoublestr[19] = GetRowData(dtrow1, var_j1_3_80_4_var) + (GetRowData(dtrow2, var_j1_3f2_77_3_var));
            tempdoublestr[20] = GetRowData(dtrow1, var_j1_3_81_4_var) + (GetRowData(dtrow2, var_j1_3f2_78_3_var));
            tempdoublestr[21] = GetRowData(dtrow1, var_j1_3_82_4_var) - GetRowData(dtrow1, var_j1_3_62_4_var) + (GetRowData(dtrow2, var_j1_3f2_79_3_var) - GetRowData(dtrow2, var_j1_3f2_62_3_var));
            tempdoublestr[23] = GetRowData(dtrow1, var_j1_3_85_4_var) + GetRowData(dtrow1, var_j1_3_86_4_var) + GetRowData(dtrow1, var_j1_3_88_4_var) + GetRowData(dtrow1, var_j1_3_89_4_var) + GetRowData(dtrow1, var_j1_3_90_4_var) + GetRowData(dtrow1, var_j1_3_91_4_var) +
               (GetRowData(dtrow2, var_j1_3f2_82_3_var) + GetRowData(dtrow2, var_j1_3f2_83_3_var) + GetRowData(dtrow2, var_j1_3f2_85_3_var) + GetRowData(dtrow2, var_j1_3f2_86_3_var) + GetRowData(dtrow2, var_j1_3f2_87_3_var) + GetRowData(dtrow2, var_j1_3f2_88_3_var));
            tempdoublestr[24] = GetRowData(dtrow1, var_j1_3_84_4_var) + GetRowData(dtrow1, var_j1_3_87_4_var) + (GetRowData(dtrow2, var_j1_3f2_81_3_var) + GetRowData(dtrow2, var_j1_3f2_84_3_var));
            tempdoublestr[25] = GetRowData(dtrow1, var_j1_3_93_4_var) + (GetRowData(dtrow2, var_j1_3f2_90_3_var));

            // Index 26 feeds the index 1 total. Index 27 is filled but is not used in any total
            // inside this method.
            tempdoublestr[26] = GetRowData(dtrow1, var_j1_3_77_4_var) + (GetRowData(dtrow2, var_j1_3f2_74_3_var));
            tempdoublestr[27] = GetRowData(dtrow1, var_j1_3_78_4_var) + (GetRowData(dtrow2, var_j1_3f2_75_3_var));


            // Derived values are computed after the leaves, in order: 6 and 22 first, because 2
            // and 18 include them.
            tempdoublestr[6] = tempdoublestr[7] + tempdoublestr[8];
            tempdoublestr[22] = tempdoublestr[23] + tempdoublestr[24];

            // Index 2 = 3+4+5+6+9 and index 18 = 19+20+21+22+25. For example, 3=10, 4=5, 5=2, 7=1,
            // 8=2, 9=0 gives 6=3 and 2=20.
            tempdoublestr[2] = tempdoublestr[3] + tempdoublestr[4] + tempdoublestr[5] + tempdoublestr[6] + tempdoublestr[9];
            tempdoublestr[18] = tempdoublestr[19] + tempdoublestr[20] + tempdoublestr[21] + tempdoublestr[22] + tempdoublestr[25];
            // Indexes 10–17 are differences between the first group and the second group, shifted
            // by 16: index 10 = 2−18, index 11 = 3−19, and so on to index 17 = 9−25. With 2=20 and
            // 18=12, index 10 = 8.
            tempdoublestr[10] = tempdoublestr[2] - tempdoublestr[18];
            tempdoublestr[11] = tempdoublestr[3] - tempdoublestr[19];
            tempdoublestr[12] = tempdoublestr[4] - tempdoublestr[20];
            tempdoublestr[13] = tempdoublestr[5] - tempdoublestr[21];
            tempdoublestr[14] = tempdoublestr[6] - tempdoublestr[22];
            tempdoublestr[15] = tempdoublestr[7] - tempdoublestr[23];
            tempdoublestr[16] = tempdoublestr[8] - tempdoublestr[24];
            tempdoublestr[17] = tempdoublestr[9] - tempdoublestr[25];

            // Index 1 = index 2 + index 26.
            tempdoublestr[1] = tempdoublestr[2] + tempdoublestr[26];

            return tempdoublestr;
        }

        /// <summary>
        /// 根据行号上的数据和下标 得到相应的列
        /// 需要看合计行——主要是针对自动填写的数据
        /// 先计算相应的数据
        /// 也是差异性最大的地方，首先生成大部分的数据，然后在用DataRow[]根据行号上数据，来计算相应的数据
        /// </summary>
        private double[] CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(string name, string lsgxdm, string xxlbdm, string cxfldm, int number)
        {
            // Same shape as CreateDataGaoXiaobylsgxdm_xxlbdm, but it reads the two j2_3 tables and
            // can add a third filter clause.
            string cxflsgx = leftbra + lsgxdm + rightbra;
            string cxflsxxlb = leftbra + xxlbdm + rightbra;
            string cxflcxfl = string.Empty;

            string cxfgx_xxlb = "";
            // A non-empty cxfldm becomes a third bracketed clause; an empty one leaves the
            // two-clause filter.
            if (cxfldm != string.Empty)
            {
                cxflcxfl = leftbra + cxfldm + rightbra;
                cxfgx_xxlb = cxflsgx + and + cxflsxxlb + and + cxflcxfl;
            }
            else
            {
                cxfgx_xxlb = cxflsgx + and + cxflsxxlb;
            }

            double[] tempdoublestr = new double[number + 1];

            DataRow dtrow1 = null;

            DataRow[] drarray1;
            // dtrow1 comes from the j2_3 table and dtrow2 from the j2_3f table; either stays null
            // when its table entry is null.
            if (DJDataTable[j2_3djname] != null)
            {
                drarray1 = DJDataTable[j2_3djname].Select(cxfgx_xxlb);
                dtrow1 = SumDataRow(drarray1);
            }

            DataRow dtrow2 = null;
            if (DJDataTable[j2_3fdj_z4name] != null)
            {
                DataRow[] drarray2 = DJDataTable[j2_3fdj_z4name].Select(cxfgx_xxlb);
                dtrow2 = SumDataRow(drarray2);
            }

            // Both rows null returns all zeros; otherwise the formulas run even when one row is
            // null.
            if (dtrow1 == null && dtrow2 == null)
            {
                return tempdoublestr;
            }

            // The j2_3 fields end _4 and the j2_3f fields end _3, and their field numbers do not
            // line up past 79. For example, index 19 reads field 86 from j2_3 but field 83 from
            // j2_3f.
            tempdoublestr[3] = GetRowData(dtrow1, var_j2_3_3_4_var) + (GetRowData(dtrow2, var_j2_3f_3_3_var));
            tempdoublestr[4] = GetRowData(dtrow1, var_j2_3_12_4_var) + (GetRowData(dtrow2, var_j2_3f_12_3_var));
            // Index 5 and index 21 both subtract field 68 from each table, in the same way field
            // 62 is subtracted in the j1_3 formulas.
            tempdoublestr[5] = GetRowData(dtrow1, var_j2_3_30_4_var) - GetRowData(dtrow1, var_j2_3_68_4_var) + (GetRowData(dtrow2, var_j2_3f_30_3_var) - GetRowData(dtrow2, var_j2_3f_68_3_var));
            tempdoublestr[7] = GetRowData(dtrow1, var_j2_3_71_4_var) + GetRowData(dtrow1, var_j2_3_72_4_var) + GetRowData(dtrow1, var_j2_3_74_4_var) + GetRowData(dtrow1, var_j2_3_75_4_var) + GetRowData(dtrow1, var_j2_3_76_4_var) + GetRowData(dtrow1, var_j2_3_77_4_var) +
               (GetRowData(dtrow2, var_j2_3f_71_3_var) + GetRowData(dtrow2, var_j2_3f_72_3_var) + GetRowData(dtrow2, var_j2_3f_74_3_var) + GetRowData(dtrow2, var_j2_3f_75_3_var) + GetRowData(dtrow2, var_j2_3f_76_3_var) + GetRowData(dtrow2, var_j2_3f_77_3_var));
            tempdoublestr[8] = GetRowData(dtrow1, var_j2_3_70_4_var) + GetRowData(dtrow1, var_j2_3_73_4_var) + (GetRowData(dtrow2, var_j2_3f_70_3_var) + GetRowData(dtrow2, var_j2_3f_73_3_var));
            tempdoublestr[9] = GetRowData(dtrow1, var_j2_3_79_4_var) + (GetRowData(dtrow2, var_j2_3f_79_3_var));

            tempdoublestr[19] = GetRowData(dtrow1, var_j2_3_86_4_var) + (GetRowData(dtrow2, var_j2_3f_83_3_var));
            tempdoublestr[20] = GetRowData(dtrow1, var_j2_3_87_4_var) + (GetRowData(dtrow2, var_j2_3f_84_3_var));
            tempdoublestr[21] = GetRowData(dtrow1, var_j2_3_88_4_var) - GetRowData(dtrow1, var_j2_3_68_4_var) + (GetRowData(dtrow2, var_j2_3f_85_3_var) - GetRowData(dtrow2, var_j2_3f_68_3_var));
            tempdoublestr[23] = GetRowData(dtrow1, var_j2_3_91_4_var) + GetRowData(dtrow1, var_j2_3_92_4_var) + GetRowData(dtrow1, var_j2_3_94_4_var) + GetRowData(dtrow1, var_j2_3_95_4_var) + GetRowData(dtrow1, var_j2_3_96_4_var) + GetRowData(dtrow1, var_j2_3_97_4_var) +
               (GetRowData(dtrow2, var_j2_3f_88_3_var) + GetRowData(dtrow2, var_j2_3f_89_3_var) + GetRowData(dtrow2, var_j2_3f_91_3_var) + GetRowData(dtrow2, var_j2_3f_92_3_var) + GetRowData(dtrow2, var_j2_3f_93_3_var) + GetRowData(dtrow2, var_j2_3f_94_3_var));
            // Index 24 adds the j2_3f fields directly rather than in a bracketed group; the result
            // is the same sum of four fields.
            tempdoublestr[24] = GetRowData(dtrow1, var_j2_3_90_4_var) + GetRowData(dtrow1, var_j2_3_93_4_var) + GetRowData(dtrow2, var_j2_3f_87_3_var) + GetRowData(dtrow2, var_j2_3f_90_3_var);
            tempdoublestr[25] = GetRowData(dtrow1, var_j2_3_99_4_var) + (GetRowData(dtrow2, var_j2_3f_96_3_var));

            tempdoublestr[26] = GetRowData(dtrow1, var_j2_3_83_4_var) + (GetRowData(dtrow2, var_j2_3f_80_3_var));
            tempdoublestr[27] = GetRowData(dtrow1, var_j2_3_84_4_var) + (GetRowData(dtrow2, var_j2_3f_81_3_var));

            // The derived indexes (6, 22, 2, 18, 10–17, 1) use exactly the same arithmetic as in
            // the j1_3 version.
            tempdoublestr[6] = tempdoublestr[7] + tempdoublestr[8];
            tempdoublestr[22] = tempdoublestr[23] + tempdoublestr[24];

            tempdoublestr[2] = tempdoublestr[3] + tempdoublestr[4] + tempdoublestr[5] + tempdoublestr[6] + tempdoublestr[9];
            tempdoublestr[18] = tempdoublestr[19] + tempdoublestr[20] + tempdoublestr[21] + tempdoublestr[22] + tempdoublestr[25];
            tempdoublestr[10] = tempdoublestr[2] - tempdoublestr[18];
            tempdoublestr[11] = tempdoublestr[3] - tempdoublestr[19];
            tempdoublestr[12] = tempdoublestr[4] - tempdoublestr[20];
            tempdoublestr[13] = tempdoublestr[5] - tempdoublestr[21];
            tempdoublestr[14] = tempdoublestr[6] - tempdoublestr[22];
            tempdoublestr[15] = tempdoublestr[7] - tempdoublestr[23];
            tempdoublestr[16] = tempdoublestr[8] - tempdoublestr[24];
            tempdoublestr[17] = tempdoublestr[9] - tempdoublestr[25];

            tempdoublestr[1] = tempdoublestr[2] + tempdoublestr[26];

            return tempdoublestr;
        }

        /// <summary>
        /// 根据行号上的数据和下标 得到相应的列
        /// 需要看合计行——主要是针对自动填写的数据
        /// 先计算相应的数据
        /// 也是差异性最大的地方，首先生成大部分的数据，然后在用DataRow[]根据行号上数据，来计算相应的数据
        /// </summary>
        private double[] CreateDataQita(string name, string lsgxdm, string xxlbdm, string lsjbdm, int number)
        {
            // Starts from the plain j2_3 result with no cxfldm filter, then adjusts index 5 for
            // the z4jb_1_2 and z4jb_1_2f names only.
            double[] tempdoublestr = CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm, string.Empty, number);

            // The relation and category filter is rebuilt the same way as in
            // CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm without a cxfldm clause, so the same base
            // rows are selected.
            if (name == "z4jb_1_2" || name == "z4jb_1_2f")
            {
                string cxflsgx = leftbra + lsgxdm + rightbra;
                string cxflsxxlb = leftbra + xxlbdm + rightbra;
                string cxfgx_xxlb = cxflsgx + and + cxflsxxlb;
                DataRow dtrow1 = null;

                DataRow[] drarray1;
                if (DJDataTable[j2_3djname] != null)
                {
                    drarray1 = DJDataTable[j2_3djname].Select(cxfgx_xxlb);
                    dtrow1 = SumDataRow(drarray1);
                }
                DataRow dtrow2 = null;

                if (DJDataTable[j2_3fdj_z4name] != null)
                {
                    DataRow[] drarray2 = DJDataTable[j2_3fdj_z4name].Select(cxfgx_xxlb);
                    dtrow2 = SumDataRow(drarray2);
                }
                // Index 5 is rewritten only when lsjbdm is "1" or "2". Any other value, including
                // the empty string sent from CreateDataZF, leaves the array unchanged. The derived
                // indexes 2, 10, 13 and 1 are not recomputed after this assignment.
                if (lsjbdm == "1")
                {
                    tempdoublestr[5] = GetRowData(dtrow1, var_j2_3_30_4_var) - GetRowData(dtrow1, var_j2_3_68_4_var) + (GetRowData(dtrow2, var_j2_3f_30_3_var) - GetRowData(dtrow2, var_j2_3f_68_3_var));
                }
                else if (lsjbdm == "2")
                {
                    tempdoublestr[5] = GetRowData(dtrow1, var_j2_3_30_4_var) - GetRowData(dtrow1, var_j2_3_68_4_var) + (GetRowData(dtrow2, var_j2_3f_30_3_var) - GetRowData(dtrow2, var_j2_3f_68_3_var));
                }
            }
            // The returned array goes to Addrow as row 32 in the main layout or row 26 in the "f"
            // layout.
            return tempdoublestr;
        }
        #endregion

        /// <summary>
        /// 获取数据
        /// </summary>
        protected override bool GetZBDataFinal()
        {
            // Both build maps are cleared and refilled with sum entries only. The leaf tables they
            // named earlier stay in DataSave, and the new tables are added to it without
            // re-creating it.
            ZbbuildinfoZ.Clear();
            // One list is reused for every entry and cleared after each ZBInfodetial is built.
            List<string> listtemp = new List<string>();
            #region
            listtemp.Add("z4jb_1_2$2");
            listtemp.Add("z4jb_1_2$1");
            // z4jb_1_2$0 is first, because z4jb_1_2 had no "$0" table in the constructor's map.
            ZbbuildinfoZ.Add("z4jb_1_2$0", new ZBInfodetial("z4jb_1_2", "0", listtemp, false));
            listtemp.Clear();


            listtemp.Add("z4jb_1_1$2");
            listtemp.Add("z4jb_1_2$2");
            // z4jb_1$2 and z4jb_1$1 combine the z4jb_1_1 and z4jb_1_2 tables of the same level.
            ZbbuildinfoZ.Add("z4jb_1$2", new ZBInfodetial("z4jb_1", "2", listtemp, false));
            listtemp.Clear();


            listtemp.Add("z4jb_1_1$1");
            listtemp.Add("z4jb_1_2$1");
            ZbbuildinfoZ.Add("z4jb_1$1", new ZBInfodetial("z4jb_1", "1", listtemp, false));
            listtemp.Clear();

            // z4jb_1$0 is inserted after both of its parts.
            listtemp.Add("z4jb_1$1");
            listtemp.Add("z4jb_1$2");
            ZbbuildinfoZ.Add("z4jb_1$0", new ZBInfodetial("z4jb_1", "0", listtemp, false));
            listtemp.Clear();

            listtemp.Add("z4jb_1$2");
            listtemp.Add("z4jb_2$2");
            listtemp.Add("z4jb_3$2");
            // The level "2" top total includes z4jb_3$2.
            ZbbuildinfoZ.Add("z4jb$2", new ZBInfodetial("z4jb", "2", listtemp, false));
            listtemp.Clear();

            listtemp.Add("z4jb_1$1");
            listtemp.Add("z4jb_2$1");
            // The level "1" top total has only two parts, because no z4jb_3$1 table is ever built.
            ZbbuildinfoZ.Add("z4jb$1", new ZBInfodetial("z4jb", "1", listtemp, false));
            listtemp.Clear();

            // z4jb$0 is the last main entry and sums the two top-level tables just defined.
            listtemp.Add("z4jb$1");
            listtemp.Add("z4jb$2");
            ZbbuildinfoZ.Add("z4jb$0", new ZBInfodetial("z4jb", "0", listtemp, false));
            listtemp.Clear();
            #endregion

            // Every entry here has Buildway false, so only CreateDataByAdd is used. A DataSave key
            // that already exists makes DataSave.Add throw, and there is no catch in this method,
            // so this must not run twice against the same DataSave.
            foreach (string keystr in ZbbuildinfoZ.Keys)
            {
                DataTable dt = null;

                //建立第二主表
                if (!CreateTable(ZbbuildinfoZ[keystr].Tablenamedetial, IndicatorCount, out dt))
                {
                    return false;
                }

                //建立汇总的数据
                if (!CreateDataByAdd(ZbbuildinfoZ[keystr].Tablenamedetial, ZbbuildinfoZ[keystr].LevelCode, IndicatorCount, ZbbuildinfoZ[keystr].Addtablename, ref dt))
                {
                    return false;
                }



                if (dt == null)
                {
                    return false;
                }
                // The stored keys (z4jb_1_2$0, z4jb_1$2, z4jb_1$1, z4jb_1$0, z4jb$2, z4jb$1,
                // z4jb$0) do not overlap with those stored by GetZBData_ex.
                DataSave.Add(ZbbuildinfoZ[keystr].Tablenamedetial + '$' + ZbbuildinfoZ[keystr].LevelCode, dt);
            }
            // The "f" entries repeat the main structure with "f" names, so z4jbf$0 is the top "f"
            // total.
            ZbbuildinfoZF.Clear();
            #region
            listtemp.Add("z4jb_1_2f$2");
            listtemp.Add("z4jb_1_2f$1");
            ZbbuildinfoZF.Add("z4jb_1_2f$0", new ZBInfodetial("z4jb_1_2f", "0", listtemp, false));
            listtemp.Clear();


            listtemp.Add("z4jb_1_1f$2");
            listtemp.Add("z4jb_1_2f$2");
            ZbbuildinfoZF.Add("z4jb_1f$2", new ZBInfodetial("z4jb_1f", "2", listtemp, false));
            listtemp.Clear();


            listtemp.Add("z4jb_1_1f$1");
            listtemp.Add("z4jb_1_2f$1");
            ZbbuildinfoZF.Add("z4jb_1f$1", new ZBInfodetial("z4jb_1f", "1", listtemp, false));
            listtemp.Clear();

            listtemp.Add("z4jb_1f$1");
            listtemp.Add("z4jb_1f$2");
            ZbbuildinfoZF.Add("z4jb_1f$0", new ZBInfodetial("z4jb_1f", "0", listtemp, false));
            listtemp.Clear();

            listtemp.Add("z4jb_1f$2");
            listtemp.Add("z4jb_2f$2");
            listtemp.Add("z4jb_3f$2");
            ZbbuildinfoZF.Add("z4jbf$2", new ZBInfodetial("z4jbf", "2", listtemp, false));
            listtemp.Clear();

            listtemp.Add("z4jb_1f$1");
            listtemp.Add("z4jb_2f$1");
            ZbbuildinfoZF.Add("z4jbf$1", new ZBInfodetial("z4jbf", "1", listtemp, false));
            listtemp.Clear();

            listtemp.Add("z4jbf$1");
            listtemp.Add("z4jbf$2");
            ZbbuildinfoZF.Add("z4jbf$0", new ZBInfodetial("z4jbf", "0", listtemp, false));
            listtemp.Clear();
            #endregion
            //建立分表
            foreach (string keystr in ZbbuildinfoZF.Keys)
            {
                DataTable dt = null;

                //建立第二主表
                if (!CreateTable(ZbbuildinfoZF[keystr].Tablenamedetial, IndicatorFormulaCount, out dt))
                {
                    return false;
                }

                //建立汇总的数据
                if (!CreateDataByAdd(ZbbuildinfoZF[keystr].Tablenamedetial, ZbbuildinfoZF[keystr].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[keystr].Addtablename, ref dt))
                {
                    return false;
                }
                if (dt == null)
                {
                    return false;
                }
                DataSave.Add(ZbbuildinfoZF[keystr].Tablenamedetial + '$' + ZbbuildinfoZF[keystr].LevelCode, dt);
            }
            // Returns true only if every main and "f" sum table was created and stored.
            return true;
        }

        /// <summary>
        /// 获取省市数据
        /// </summary>
        protected override bool GetZBProvinceCityDataFinal()
        {
            // Builds the same sum entries, in the same order and through the same loops, as
            // GetZBDataFinal, so both methods add the same keys to DataSave.
            ZbbuildinfoZ.Clear();
            List<string> listtemp = new List<string>();
            #region
            listtemp.Add("z4jb_1_2$2");
            listtemp.Add("z4jb_1_2$1");
            ZbbuildinfoZ.Add("z4jb_1_2$0", new ZBInfodetial("z4jb_1_2", "0", listtemp, false));
            listtemp.Clear();


            listtemp.Add("z4jb_1_1$2");
            listtemp.Add("z4jb_1_2$2");
            ZbbuildinfoZ.Add("z4jb_1$2", new ZBInfodetial("z4jb_1", "2", listtemp, false));
            listtemp.Clear();


            listtemp.Add("z4jb_1_1$1");
            listtemp.Add("z4jb_1_2$1");
            ZbbuildinfoZ.Add("z4jb_1$1", new ZBInfodetial("z4jb_1", "1", listtemp, false));
            listtemp.Clear();

            listtemp.Add("z4jb_1$1");
            listtemp.Add("z4jb_1$2");
            ZbbuildinfoZ.Add("z4jb_1$0", new ZBInfodetial("z4jb_1", "0", listtemp, false));
            listtemp.Clear();

            listtemp.Add("z4jb_1$2");
            listtemp.Add("z4jb_2$2");
            listtemp.Add("z4jb_3$2");
            ZbbuildinfoZ.Add("z4jb$2", new ZBInfodetial("z4jb", "2", listtemp, false));
            listtemp.Clear();

            listtemp.Add("z4jb_1$1");
            listtemp.Add("z4jb_2$1");
            ZbbuildinfoZ.Add("z4jb$1", new ZBInfodetial("z4jb", "1", listtemp, false));
            listtemp.Clear();

            listtemp.Add("z4jb$1");
            listtemp.Add("z4jb$2");
            ZbbuildinfoZ.Add("z4jb$0", new ZBInfodetial("z4jb", "0", listtemp, false));
            listtemp.Clear();
            #endregion

            // As in GetZBDataFinal, each table is sized by IndicatorCount and filled only by
            // CreateDataByAdd.
            foreach (string keystr in ZbbuildinfoZ.Keys)
            {
                DataTable dt = null;

                //建立第二主表
                if (!CreateTable(ZbbuildinfoZ[keystr].Tablenamedetial, IndicatorCount, out dt))
                {
                    return false;
                }

                //建立汇总的数据
                if (!CreateDataByAdd(ZbbuildinfoZ[keystr].Tablenamedetial, ZbbuildinfoZ[keystr].LevelCode, IndicatorCount, ZbbuildinfoZ[keystr].Addtablename, ref dt))
                {
                    return false;
                }



                if (dt == null)
                {
                    return false;
                }
                DataSave.Add(ZbbuildinfoZ[keystr].Tablenamedetial + '$' + ZbbuildinfoZ[keystr].LevelCode, dt);
            }
            // The "f" sum entries are again inserted after the entries they name.
            ZbbuildinfoZF.Clear();
            #region
            listtemp.Add("z4jb_1_2f$2");
            listtemp.Add("z4jb_1_2f$1");
            ZbbuildinfoZF.Add("z4jb_1_2f$0", new ZBInfodetial("z4jb_1_2f", "0", listtemp, false));
            listtemp.Clear();


            listtemp.Add("z4jb_1_1f$2");
            listtemp.Add("z4jb_1_2f$2");
            ZbbuildinfoZF.Add("z4jb_1f$2", new ZBInfodetial("z4jb_1f", "2", listtemp, false));
            listtemp.Clear();


            listtemp.Add("z4jb_1_1f$1");
            listtemp.Add("z4jb_1_2f$1");
            ZbbuildinfoZF.Add("z4jb_1f$1", new ZBInfodetial("z4jb_1f", "1", listtemp, false));
            listtemp.Clear();

            listtemp.Add("z4jb_1f$1");
            listtemp.Add("z4jb_1f$2");
            ZbbuildinfoZF.Add("z4jb_1f$0", new ZBInfodetial("z4jb_1f", "0", listtemp, false));
            listtemp.Clear();

            listtemp.Add("z4jb_1f$2");
            listtemp.Add("z4jb_2f$2");
            listtemp.Add("z4jb_3f$2");
            ZbbuildinfoZF.Add("z4jbf$2", new ZBInfodetial("z4jbf", "2", listtemp, false));
            listtemp.Clear();

            listtemp.Add("z4jb_1f$1");
            listtemp.Add("z4jb_2f$1");
            ZbbuildinfoZF.Add("z4jbf$1", new ZBInfodetial("z4jbf", "1", listtemp, false));
            listtemp.Clear();

            listtemp.Add("z4jbf$1");
            listtemp.Add("z4jbf$2");
            ZbbuildinfoZF.Add("z4jbf$0", new ZBInfodetial("z4jbf", "0", listtemp, false));
            listtemp.Clear();
            #endregion
            //建立分表
            foreach (string keystr in ZbbuildinfoZF.Keys)
            {
                DataTable dt = null;

                //建立第二主表
                if (!CreateTable(ZbbuildinfoZF[keystr].Tablenamedetial, IndicatorFormulaCount, out dt))
                {
                    return false;
                }

                //建立汇总的数据
                if (!CreateDataByAdd(ZbbuildinfoZF[keystr].Tablenamedetial, ZbbuildinfoZF[keystr].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[keystr].Addtablename, ref dt))
                {
                    return false;
                }
                if (dt == null)
                {
                    return false;
                }
                // Keys end in "$0", "$1" or "$2" after an "f" table name, matching the names
                // listed in the sum entries.
                DataSave.Add(ZbbuildinfoZF[keystr].Tablenamedetial + '$' + ZbbuildinfoZF[keystr].LevelCode, dt);
            }
            // Any failed step returns false straight away. Tables already added to DataSave in
            // this call are left in place.
            return true;
        }

    }
}
