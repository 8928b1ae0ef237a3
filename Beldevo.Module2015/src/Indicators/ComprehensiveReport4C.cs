/*
 * Builds the z4c comprehensive report as a set of DataTables in DataSave, each keyed "name$level",
 * from four registration tables loaded for one region. GetZBData_ex first loads those tables
 * through GetJBDJData. It then walks ZbbuildinfoZ and ZbbuildinfoZF. Buildway-true entries are
 * filled row by row by CreateDataZ or CreateDataZF, which call column builders that filter and sum
 * source rows; Buildway-false entries go to CreateDataByAdd with their key lists. GetZBDataFinal
 * and GetZBProvinceCityDataFinal then replace both dictionaries with higher roll-ups and append
 * those tables to the same DataSave.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using Beldevo.Module2015;
using System.Windows.Controls;

namespace Beldevo.Module2015.Indicators
{
    /// <summary>
    /// 创建综合表4C数据
    /// </summary>
    public class ComprehensiveReport4C : ZBBase
    {
        /// <summary>
        /// Logger for this class; it is written only in GetZBData_ex's catch block.
        /// </summary>
        log4net.ILog log = log4net.LogManager.GetLogger(typeof(ComprehensiveReport4C));
        /// <summary>
        /// All seven arguments pass unchanged to ZBBase; the body defines which tables GetZBData_ex
        /// builds and how each one is made.
        /// </summary>
        public ComprehensiveReport4C(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef)
        {
            IndicatorCode = "z4c";
            // Each key is a table name, a '$' and a level code, and it equals the DataSave key
            // that GetZBData_ex later rebuilds from the entry's Tablenamedetial and LevelCode; for
            // example "z4c_2$1" is table z4c_2 at level 1. Entries ending in true are computed
            // from source rows under the given relation code; entries ending in false combine the
            // keys in their list.
            ZbbuildinfoZ = new Dictionary<string, ZBInfodetial>();
            // Level "1" entries take the lsgxdm1x codes and level "2" entries the lsgxdm2x codes,
            // paired by the second digit; z4c_3 exists only at level 2.
            ZbbuildinfoZ.Add("z4c_1_1$1", new ZBInfodetial("z4c_1_1", "1", lsgxdm11, true));
            ZbbuildinfoZ.Add("z4c_1_1$2", new ZBInfodetial("z4c_1_1", "2", lsgxdm21, true));
            ZbbuildinfoZ.Add("z4c_1_2$1", new ZBInfodetial("z4c_1_2", "1", lsgxdm12, true));
            ZbbuildinfoZ.Add("z4c_1_2$2", new ZBInfodetial("z4c_1_2", "2", lsgxdm22, true));
            ZbbuildinfoZ.Add("z4c_2$1", new ZBInfodetial("z4c_2", "1", lsgxdm14, true));
            ZbbuildinfoZ.Add("z4c_2$2", new ZBInfodetial("z4c_2", "2", lsgxdm24, true));
            ZbbuildinfoZ.Add("z4c_3$2", new ZBInfodetial("z4c_3", "2", lsgxdm25, true));
            // a holds the key list of each summed entry and is refilled between entries.
            List<string> a = new List<string>();
            a.Add("z4c_1_1$2");
            a.Add("z4c_1_1$1");
            // z4c_1_1$0 combines the level 2 and level 1 tables of the same name and is added
            // after both of them; z4c_1_2 gets its level 0 entry only in GetZBDataFinal.
            ZbbuildinfoZ.Add("z4c_1_1$0", new ZBInfodetial("z4c_1_1", "0", a, false));
            a.Clear();
            a.Add("z4c_2$2");
            a.Add("z4c_2$1");
            // Same pattern for z4c_2; z4c_3 has no level 0 entry because only its level 2 table is
            // defined.
            ZbbuildinfoZ.Add("z4c_2$0", new ZBInfodetial("z4c_2", "0", a, false));
            a.Clear();

            //富裕部分
            ZbbuildinfoZF = new Dictionary<string, ZBInfodetial>();
            // The ZF set mirrors the Z set, with an f suffix on every table name and the same
            // relation codes; GetZBData_ex sizes it with IndicatorFormulaCount and lays its rows
            // out through CreateDataZF instead of CreateDataZ.
            ZbbuildinfoZF.Add("z4c_1_1f$1", new ZBInfodetial("z4c_1_1f", "1", lsgxdm11, true));
            ZbbuildinfoZF.Add("z4c_1_1f$2", new ZBInfodetial("z4c_1_1f", "2", lsgxdm21, true));
            ZbbuildinfoZF.Add("z4c_1_2f$1", new ZBInfodetial("z4c_1_2f", "1", lsgxdm12, true));
            ZbbuildinfoZF.Add("z4c_1_2f$2", new ZBInfodetial("z4c_1_2f", "2", lsgxdm22, true));
            ZbbuildinfoZF.Add("z4c_2f$1", new ZBInfodetial("z4c_2f", "1", lsgxdm14, true));
            ZbbuildinfoZF.Add("z4c_2f$2", new ZBInfodetial("z4c_2f", "2", lsgxdm24, true));
            ZbbuildinfoZF.Add("z4c_3f$2", new ZBInfodetial("z4c_3f", "2", lsgxdm25, true));
            a.Add("z4c_1_1f$2");
            a.Add("z4c_1_1f$1");
            ZbbuildinfoZF.Add("z4c_1_1f$0", new ZBInfodetial("z4c_1_1f", "0", a, false));
            a.Clear();
            a.Add("z4c_2f$2");
            a.Add("z4c_2f$1");
            ZbbuildinfoZF.Add("z4c_2f$0", new ZBInfodetial("z4c_2f", "0", a, false));
            a.Clear();
            a = null;
        }


        /// <summary>
        /// Fills a new DataSave with one DataTable per ZbbuildinfoZ entry and then one per
        /// ZbbuildinfoZF entry, and returns false at the first step that fails. Each table is
        /// created empty by CreateTable with the column count of its set. It is then filled from
        /// source rows or from earlier tables and stored under name$level. The constructor adds
        /// each level-0 entry after the entries that its list names.
        /// </summary>
        protected override bool GetZBData_ex()
        {
            // Any exception raised while loading or building is logged and turned into false. This
            // includes the ArgumentException from a repeated DataSave key.
            try
            {
                // The source tables must be registered before any column builder runs, because
                // each builder indexes DJDataTable by table name.
                if (!GetJBDJData())
                {
                    return false;
                }
                // DataSave is replaced on each call, so tables from an earlier run are dropped;
                // the final-stage methods add to this same instance without creating a new one.
                DataSave = new Dictionary<string, DataTable>();
                DataTable dataz;
                foreach (string key in ZbbuildinfoZ.Keys)
                {
                    dataz = null;
                    // CreateTable hands back the empty table through out; every Z table gets
                    // IndicatorCount columns.
                    if (!CreateTable(ZbbuildinfoZ[key].Tablenamedetial, IndicatorCount, out dataz))
                    {
                        return false;
                    }
                    // Buildway true routes to CreateDataZ with the entry's RelationCode; false
                    // routes to CreateDataByAdd with the entry's key list.
                    if (ZbbuildinfoZ[key].Buildway)
                    {
                        // dt is passed by ref, so CreateDataZ writes its rows straight into the
                        // table created above.
                        if (!CreateDataZ(ZbbuildinfoZ[key].Tablenamedetial, ZbbuildinfoZ[key].LevelCode, IndicatorCount, ZbbuildinfoZ[key].RelationCode, ref dataz))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Summed entries get the same level code and column count as the tables
                        // they list.
                        if (!CreateDataByAdd(ZbbuildinfoZ[key].Tablenamedetial, ZbbuildinfoZ[key].LevelCode, IndicatorCount, ZbbuildinfoZ[key].Addtablename, ref dataz))
                        {
                            return false;
                        }
                    }
                    // A builder that reports success but leaves the table null still fails the
                    // whole run here, so DataSave is never given a null table.
                    if (dataz == null)
                    {
                        return false;
                    }
                    // The stored key is rebuilt from the entry's fields and matches its dictionary
                    // key, for example "z4c_1_1$2".
                    DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial + '$' + ZbbuildinfoZ[key].LevelCode, dataz);
                }

                DataTable dataf;
                //富裕部分
                foreach (string key in ZbbuildinfoZF.Keys)
                {
                    dataf = null;
                    // ZF tables are sized by IndicatorFormulaCount, not IndicatorCount, and their
                    // rows follow CreateDataZF's layout.
                    if (!CreateTable(ZbbuildinfoZF[key].Tablenamedetial, IndicatorFormulaCount, out dataf))
                    {
                        return false;
                    }
                    if (ZbbuildinfoZF[key].Buildway)
                    {
                        if (!CreateDataZF(ZbbuildinfoZF[key].Tablenamedetial, ZbbuildinfoZF[key].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[key].RelationCode, ref dataf))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Summed ZF entries also use IndicatorFormulaCount, so they match the ZF
                        // tables they combine.
                        if (!CreateDataByAdd(ZbbuildinfoZF[key].Tablenamedetial, ZbbuildinfoZF[key].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[key].Addtablename, ref dataf))
                        {
                            return false;
                        }
                    }
                    if (dataf == null)
                    {
                        return false;
                    }
                    // Z and ZF names differ by the f suffix, so entries from the two loops cannot
                    // share a DataSave key.
                    DataSave.Add(ZbbuildinfoZF[key].Tablenamedetial + '$' + ZbbuildinfoZF[key].LevelCode, dataf);
                }


                // True only after every entry of both dictionaries has been stored.
                return true;
            }
            catch (Exception err)
            {
                this.log.Error("获取综4C表数据出现错误", err);
                return false;
            }
        }
        /// <summary>
        /// Loads the four registration tables for RegionCode over Conn and registers each under its
        /// own name in DJDataTable, which the column builders index directly. It has no false path,
        /// so the check in GetZBData_ex fails only through an exception. If SelectDJB yields null,
        /// that null is stored, and the builders' null checks skip it.
        /// </summary>
        private bool GetJBDJData()
        {
            j1_3table = ZbDataAccess.SelectDJB(j1_3djname, RegionCode, Conn);
            j1_3f2table = ZbDataAccess.SelectDJB(j1_3f2dj_z4name, RegionCode, Conn);
            j2_3table = ZbDataAccess.SelectDJB(j2_3djname, RegionCode, Conn);
            j2_3ftable = ZbDataAccess.SelectDJB(j2_3fdj_z4name, RegionCode, Conn);
            // A new dictionary is made on each call; Add would throw if two of the four name
            // fields held the same text.
            DJDataTable = new Dictionary<string, DataTable>();
            DJDataTable.Add(j1_3djname, j1_3table);
            DJDataTable.Add(j1_3f2dj_z4name, j1_3f2table);
            DJDataTable.Add(j2_3djname, j2_3table);
            DJDataTable.Add(j2_3fdj_z4name, j2_3ftable);
            return true;
        }



        /// <summary>
        /// Fills one Z table for one name, level code and relation code. Each detail row gets a
        /// column array from a builder with its own category filter, and the total rows are then
        /// filled from the detail rows. Rows 4 to 7 read the higher-education tables and rows 9 to
        /// 32 read the non-college tables; rows 1, 2, 3, 8, 14, 15, 21 and 25 are totals. The
        /// method has no false path, so errors reach GetZBData_ex as exceptions.
        /// </summary>
        private bool CreateDataZ(string name,string  lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            //高校项目
            //行1
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm111, number), lsjbdm, 4);//04行
            // OrOperator joins two category codes, so row 5 covers xxlbdm112 and xxlbdm113
            // together; row 6 repeats xxlbdm113 alone, which makes it a part of row 5. Row 6
            // appears in no total list below.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm112 + OrOperator + xxlbdm113, number), lsjbdm, 5);//05行
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm113, number), lsjbdm, 6);//06行
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm12, number), lsjbdm, 7);//07行
            //行2
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm21, string.Empty, number), lsjbdm, 9);//第9行       
            // Rows 9 to 13 read the j2_3 tables with no cxfldm filter unless one is passed.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, string.Empty, number), lsjbdm, 10);//第10行    
            // Passing cxfldmnot11 adds a third filter condition, so row 11 is the part of row 10
            // that also matches it; string.Empty keeps the filter at two conditions.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, cxfldmnot11, number), lsjbdm, 11);//11行 
            // Rows 12 and 13 are plain category rows and feed the row 8 total below.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm23, string.Empty, number), lsjbdm, 12);//12行   
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm24, string.Empty, number), lsjbdm, 13);//13行

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, string.Empty, number), lsjbdm, 16);//16行
            // Rows 17 and 19 are the cxfldmnot11 parts of rows 16 and 18. Like rows 6, 11, 23 and
            // 29, they appear in no total list.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, cxfldmnot11, number), lsjbdm, 17);//17行
            // Row 18 takes xxlbdm413 and xxlbdm416 together through one OR filter.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + OrOperator + xxlbdm416, string.Empty, number), lsjbdm, 18);//18行
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + OrOperator + xxlbdm416, cxfldmnot11, number), lsjbdm, 19);//19行   
            // Row 20 joins row 15 in the row 14 total.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm42, string.Empty, number), lsjbdm, 20);//20行

            // Rows 22 and 24 feed the row 21 total; row 23 is the cxfldmnot11 part of row 22.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, string.Empty, number), lsjbdm, 22);//22行    
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, cxfldmnot11, number), lsjbdm, 23);//23行 
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm62, string.Empty, number), lsjbdm, 24);//24行   

            // Rows 26 and 27 feed the row 25 total.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm71, string.Empty, number), lsjbdm, 26);//26行    
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm72, string.Empty, number), lsjbdm, 27);//27行  

            // Row 28 counts directly in row 1; row 29 is its cxfldmnot11 part.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, string.Empty, number), lsjbdm, 28);//28行
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, cxfldmnot11, number), lsjbdm, 29);//29行  

            // Rows 30 and 31 also go straight into row 1 without an intermediate total.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm91, string.Empty, number), lsjbdm, 30);//30行    
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm92, string.Empty, number), lsjbdm, 31);//31行  
            // Only the z4c_1_2 table builds row 32 through CreateDataQita, which may set column 67
            // again after the plain non-college build; every other name uses the plain build.
            if (name == "z4c_1_2")
            {
                // lsjbdm goes in as CreateDataQita's fourth argument, which selects its level
                // branch; number is the fifth argument.
                Addrow(ref dt, CreateDataQita(name, lsgxdm, xxlbdm931 + OrOperator + xxlbdm932 + OrOperator + xxlbdm933 + OrOperator + xxlbdm934 + OrOperator + xxlbdm941, lsjbdm, number), lsjbdm, 32);//32行
            }
            else
            {
                // Row 32 gathers five categories in one OR filter.
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm931 + OrOperator + xxlbdm932 + OrOperator + xxlbdm933 + OrOperator + xxlbdm934 + OrOperator + xxlbdm941, string.Empty, number), lsjbdm, 32);//32行
            }
             //高职项目
           //行1
            List<int> lsrowlist = new List<int>();
            // Totals are filled only after all detail rows and in dependency order: row 3 before
            // row 2, row 15 before row 14, and row 1 last, because its list includes rows 2, 8,
            // 14, 21 and 25.
            lsrowlist.Add(4);
            lsrowlist.Add(5);
            // Row 3 is filled from rows 4 and 5, so row 6, which is part of row 5, is not counted
            // twice.
            AddByrow(ref dt, 3, lsjbdm, lsrowlist);//普通本专科学校
            lsrowlist.Clear();
            lsrowlist.Add(16);
            lsrowlist.Add(18);
            // Row 15 lists rows 16 and 18 and must be filled before the row 14 call below lists
            // it.
            AddByrow(ref dt, 15, lsjbdm, lsrowlist);//职业教育
            lsrowlist.Clear();
            lsrowlist.Add(3);
            lsrowlist.Add(7);
            // Row 2 depends on row 3, filled two calls earlier, and on detail row 7.
            AddByrow(ref dt, 2, lsjbdm, lsrowlist);//高校本专科生均预算内教育事业费决算合计
            lsrowlist.Clear();
            //行2
            lsrowlist.Add(9);
            lsrowlist.Add(10);
            lsrowlist.Add(12);
            lsrowlist.Add(13);
            // Row 8 takes rows 9, 10, 12 and 13; the subset row 11 is left out.
            AddByrow(ref dt, 8, lsjbdm, lsrowlist);//高校本专科外合计
            lsrowlist.Clear();
            lsrowlist.Add(15);
            lsrowlist.Add(20);
            // Row 14 combines the total row 15 with row 20.
            AddByrow(ref dt, 14, lsjbdm, lsrowlist);//非高校本专科合计
            lsrowlist.Clear();
            lsrowlist.Add(22);
            lsrowlist.Add(24);
            // Row 21 takes rows 22 and 24 and leaves out the subset row 23.
            AddByrow(ref dt, 21, lsjbdm, lsrowlist);//非高校从业人员学历继续教育
            lsrowlist.Clear();
            lsrowlist.Add(26);
            lsrowlist.Add(27);
            // Row 25 takes rows 26 and 27.
            AddByrow(ref dt, 25, lsjbdm, lsrowlist);//非高校干部教育培训费
            lsrowlist.Clear();
            lsrowlist.Add(2);
            lsrowlist.Add(8);
            lsrowlist.Add(14);
            lsrowlist.Add(21);
            lsrowlist.Add(25);
            lsrowlist.Add(28);
            lsrowlist.Add(30);
            lsrowlist.Add(31);
            lsrowlist.Add(32);
            // Row 1 is filled from the totals 2, 8, 14, 21 and 25 plus the detail rows 28, 30, 31
            // and 32, so any change to an earlier total carries into it.
            AddByrow(ref dt, 1, lsjbdm, lsrowlist);//公共经费教育事业费决算支出合计
            lsrowlist.Clear();
            lsrowlist = null;
            // True here only tells GetZBData_ex to continue.
            return true;
        }

        //富裕
        private bool CreateDataZF(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            //高校项目
            //行1
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm111, number), lsjbdm, 4);//04行
            // CreateDataZF fills a ZF table with the same builders but its own row layout. Rows 4
            // to 7 match CreateDataZ, and the non-college rows start at 10. xxlbdm71 and xxlbdm72
            // share row 23, and the xxlbdm42, xxlbdm62 and xxlbdm9x categories share row 26. Row 5
            // again covers xxlbdm112 or xxlbdm113, with row 6 as its xxlbdm113 part.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm112 + OrOperator + xxlbdm113, number), lsjbdm, 5);//05行
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm113, number), lsjbdm, 6);//06行
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm12, number), lsjbdm, 7);//07行
            //行2
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm21, string.Empty, number), lsjbdm, 10);//10行
            // Rows 10 to 16 here hold the categories that CreateDataZ puts in rows 9 to 13, 16 and
            // 17, so row numbers cannot be copied between the two methods.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, string.Empty, number), lsjbdm, 11);//11行
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, cxfldmnot11, number), lsjbdm, 12);//12行
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm23, string.Empty, number), lsjbdm, 13);//13行
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm24, string.Empty, number), lsjbdm, 14);//14行
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, string.Empty, number), lsjbdm, 15);//15行
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, cxfldmnot11, number), lsjbdm, 16);//16行
            // Rows 17 and 18 are kept for totals, so the xxlbdm413 or xxlbdm416 rows land on 19
            // and 20.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + OrOperator + xxlbdm416, string.Empty, number), lsjbdm, 19);//19行
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + OrOperator + xxlbdm416, cxfldmnot11, number), lsjbdm, 20);//20行
            // Row 21 and its cxfldmnot11 part, row 22, feed the totals at rows 17 and 18.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, string.Empty, number), lsjbdm, 21);//21行
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, cxfldmnot11, number), lsjbdm, 22);//22行
            // One OR filter puts xxlbdm71 and xxlbdm72 into the single row 23; CreateDataZ keeps
            // them as rows 26 and 27.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm71 + OrOperator + xxlbdm72, string.Empty, number), lsjbdm, 23);//23行
            // Rows 24 and 25 are xxlbdm8 and its cxfldmnot11 part; only row 24 is listed in row 1.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, string.Empty, number), lsjbdm, 24);//24行
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, cxfldmnot11, number), lsjbdm, 25);//25行  
            // Row 26 collects the remaining nine categories in one filter; the z4c_1_2f name
            // routes it through CreateDataQita.
            if (name == "z4c_1_2f")
            {
                // The fourth argument here is string.Empty, which CreateDataQita takes as lsjbdm.
                // Neither its "1" nor its "2" branch matches, so column 67 keeps the value from
                // the plain non-college build.
                Addrow(ref dt, CreateDataQita(name, lsgxdm, xxlbdm42 + OrOperator + xxlbdm62 + OrOperator + xxlbdm91 + OrOperator + xxlbdm92 + OrOperator + xxlbdm931 + OrOperator + xxlbdm932 + OrOperator + xxlbdm933 + OrOperator + xxlbdm934 + OrOperator + xxlbdm941, string.Empty, number), lsjbdm, 26);
            }
            else
            {
                // The same combined filter goes through the plain build for every other ZF name.
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm42 + OrOperator + xxlbdm62 + OrOperator + xxlbdm91 + OrOperator + xxlbdm92 + OrOperator + xxlbdm931 + OrOperator + xxlbdm932 + OrOperator + xxlbdm933 + OrOperator + xxlbdm934 + OrOperator + xxlbdm941, string.Empty, number), lsjbdm, 26);
            }

            //高职项目
           
            List<int> lsrowlist = new List<int>();
            //行1
            lsrowlist.Add(4);
            lsrowlist.Add(5);
            // Totals again follow their parts: row 3 from rows 4 and 5, row 9 from rows 10, 11, 13
            // and 14, then row 2 from rows 3 and 7.
            AddByrow(ref dt, 3, lsjbdm, lsrowlist);//普通本专科学校
            lsrowlist.Clear();
            lsrowlist.Add(10);
            lsrowlist.Add(11);
            lsrowlist.Add(13);
            lsrowlist.Add(14);
            // Row 9 leaves out row 12, the cxfldmnot11 part of row 11.
            AddByrow(ref dt, 9, lsjbdm, lsrowlist);
            lsrowlist.Clear();
            lsrowlist.Add(3);
            lsrowlist.Add(7);
            AddByrow(ref dt, 2, lsjbdm, lsrowlist);
            lsrowlist.Clear();
          //行2
            lsrowlist.Add(9);
            lsrowlist.Add(15);
            // Row 8 combines total row 9, filled above, with row 15.
            AddByrow(ref dt, 8, lsjbdm, lsrowlist);
            lsrowlist.Clear();
            lsrowlist.Add(19);
            lsrowlist.Add(21);
            lsrowlist.Add(23);
            // Row 17 takes rows 19, 21 and 23; row 18 below takes the cxfldmnot11 rows 20 and 22,
            // because row 23 has no such part.
            AddByrow(ref dt, 17, lsjbdm, lsrowlist);
            lsrowlist.Clear();
            lsrowlist.Add(20);
            lsrowlist.Add(22);
            // Row 18 is filled but appears in no later list.
            AddByrow(ref dt, 18, lsjbdm, lsrowlist);
            lsrowlist.Clear();
            lsrowlist.Add(2);
            lsrowlist.Add(8);
            lsrowlist.Add(17);
            lsrowlist.Add(24);
            lsrowlist.Add(26);
            // Row 1 sums the totals 2, 8 and 17 with rows 24 and 26; the cxfldmnot11 rows 18 and
            // 25 stay outside it.
            AddByrow(ref dt, 1, lsjbdm, lsrowlist);
            lsrowlist.Clear();
            lsrowlist = null;

            // There is no false path; errors surface as exceptions.
            return true;
        }


        /// <summary>
        /// Returns one row's column values from the higher-education source. Rows of the two j1_3
        /// tables that match the relation code and category filter are each collapsed by
        /// SumDataRow, and each slot adds a field of the first table to a field of the second. The
        /// array has number + 1 slots with index 0 unused, so number must be at least 83 for the
        /// writes below. Subtotals are computed last from the detail slots.
        /// </summary>
        private double[] CreateDataGaoXiaobylsgxdm_xxlbdm(string lsjbname,string lsgxdm, string xxlbdm, int number)
        {
            // The filter is a DataTable.Select expression: the relation-code condition and the
            // category condition, each placed between leftbra and rightbra and joined by and.
            string sql = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra;
            // Slots that no line below assigns stay 0: 0, 25, 40, 42 to 44, 56, 57, 65, and any
            // slot past 83.
            double[] result = new double[number + 1];
            //高校项目
            DataRow drz = null;
            DataRow[] lsdrz;
            // Indexing DJDataTable throws KeyNotFoundException unless GetJBDJData has registered
            // this name; a null table is skipped, which leaves drz null.
            if (DJDataTable[j1_3djname] != null)
            {
                lsdrz = DJDataTable[j1_3djname].Select(sql);
                // All matching rows are combined into one row, so several matches count together
                // in each slot.
                drz = SumDataRow(lsdrz);
            }
            DataRow drf = null;
            if (DJDataTable[j1_3f2dj_z4name] != null)
            {
                // The second table is filtered with the same expression, so both sums describe the
                // same relation code and categories.
                DataRow[] lsdrf = DJDataTable[j1_3f2dj_z4name].Select(sql);
                drf = SumDataRow(lsdrf);
            }
            // The zero array is returned only when neither source produced a row; when only one
            // did, GetRowData is still called with the other, null, row.
            if (drz == null && drf == null)
            {    //如果没有找到合适的行，则认为没有数据，直接返回0
                return result;
            }

            // Each slot adds a j1_3 field (suffix _5_) to a j1_3f2 field (suffix _4_) with the
            // same middle number. Up to slot 24, slot n holds field n; after that the numbers
            // shift, as the lines below show.
            result[4] = GetRowData(drz, var_j1_3_4_5_var) + GetRowData(drf, var_j1_3f2_4_4_var);
            result[5] = GetRowData(drz, var_j1_3_5_5_var) + GetRowData(drf, var_j1_3f2_5_4_var);
            result[6] = GetRowData(drz, var_j1_3_6_5_var) + GetRowData(drf, var_j1_3f2_6_4_var);
            result[7] = GetRowData(drz, var_j1_3_7_5_var) + GetRowData(drf, var_j1_3f2_7_4_var);
            result[8] = GetRowData(drz, var_j1_3_8_5_var) + GetRowData(drf, var_j1_3f2_8_4_var);
            result[9] = GetRowData(drz, var_j1_3_9_5_var) + GetRowData(drf, var_j1_3f2_9_4_var);
            result[10] = GetRowData(drz, var_j1_3_10_5_var) + GetRowData(drf, var_j1_3f2_10_4_var);
            result[11] = GetRowData(drz, var_j1_3_11_5_var) + GetRowData(drf, var_j1_3f2_11_4_var);
            result[13] = GetRowData(drz, var_j1_3_13_5_var) + GetRowData(drf, var_j1_3f2_13_4_var);
            result[14] = GetRowData(drz, var_j1_3_14_5_var) + GetRowData(drf, var_j1_3f2_14_4_var);
            result[15] = GetRowData(drz, var_j1_3_15_5_var) + GetRowData(drf, var_j1_3f2_15_4_var);
            result[16] = GetRowData(drz, var_j1_3_16_5_var) + GetRowData(drf, var_j1_3f2_16_4_var);
            result[17] = GetRowData(drz, var_j1_3_17_5_var) + GetRowData(drf, var_j1_3f2_17_4_var);
            result[18] = GetRowData(drz, var_j1_3_18_5_var) + GetRowData(drf, var_j1_3f2_18_4_var);
            result[19] = GetRowData(drz, var_j1_3_19_5_var) + GetRowData(drf, var_j1_3f2_19_4_var);
            result[20] = GetRowData(drz, var_j1_3_20_5_var) + GetRowData(drf, var_j1_3f2_20_4_var);
            result[21] = GetRowData(drz, var_j1_3_21_5_var) + GetRowData(drf, var_j1_3f2_21_4_var);
            result[22] = GetRowData(drz, var_j1_3_22_5_var) + GetRowData(drf, var_j1_3f2_22_4_var);
            result[23] = GetRowData(drz, var_j1_3_23_5_var) + GetRowData(drf, var_j1_3f2_23_4_var);
            result[24] = GetRowData(drz, var_j1_3_24_5_var) + GetRowData(drf, var_j1_3f2_24_4_var);
            // Field 25 lands in slot 26, and fields 26 to 29 land in slots 27 to 30; slot 25 stays
            // 0.
            result[26] = GetRowData(drz, var_j1_3_25_5_var) + GetRowData(drf, var_j1_3f2_25_4_var);
            result[27] = GetRowData(drz, var_j1_3_26_5_var) + GetRowData(drf, var_j1_3f2_26_4_var);
            result[28] = GetRowData(drz, var_j1_3_27_5_var) + GetRowData(drf, var_j1_3f2_27_4_var);
            result[29] = GetRowData(drz, var_j1_3_28_5_var) + GetRowData(drf, var_j1_3f2_28_4_var);
            result[30] = GetRowData(drz, var_j1_3_29_5_var) + GetRowData(drf, var_j1_3f2_29_4_var);
            // Fields 31 to 38 go to slots 32 to 39, one apart, and slot 31 is left for a subtotal.
            result[32] = GetRowData(drz, var_j1_3_31_5_var) + GetRowData(drf, var_j1_3f2_31_4_var);
            result[33] = GetRowData(drz, var_j1_3_32_5_var) + GetRowData(drf, var_j1_3f2_32_4_var);
            result[34] = GetRowData(drz, var_j1_3_33_5_var) + GetRowData(drf, var_j1_3f2_33_4_var);
            result[35] = GetRowData(drz, var_j1_3_34_5_var) + GetRowData(drf, var_j1_3f2_34_4_var);
            result[36] = GetRowData(drz, var_j1_3_35_5_var) + GetRowData(drf, var_j1_3f2_35_4_var);
            result[37] = GetRowData(drz, var_j1_3_36_5_var) + GetRowData(drf, var_j1_3f2_36_4_var);
            result[38] = GetRowData(drz, var_j1_3_37_5_var) + GetRowData(drf, var_j1_3f2_37_4_var);
            result[39] = GetRowData(drz, var_j1_3_38_5_var) + GetRowData(drf, var_j1_3f2_38_4_var);
            // Field 39 goes to slot 41, and fields 40 to 50 go to slots 45 to 55; slots 40 and 42
            // to 44 are not filled.
            result[41] = GetRowData(drz, var_j1_3_39_5_var) + GetRowData(drf, var_j1_3f2_39_4_var);
            result[45] = GetRowData(drz, var_j1_3_40_5_var) + GetRowData(drf, var_j1_3f2_40_4_var);
            result[46] = GetRowData(drz, var_j1_3_41_5_var) + GetRowData(drf, var_j1_3f2_41_4_var);
            result[47] = GetRowData(drz, var_j1_3_42_5_var) + GetRowData(drf, var_j1_3f2_42_4_var);
            result[48] = GetRowData(drz, var_j1_3_43_5_var) + GetRowData(drf, var_j1_3f2_43_4_var);
            result[49] = GetRowData(drz, var_j1_3_44_5_var) + GetRowData(drf, var_j1_3f2_44_4_var);
            result[50] = GetRowData(drz, var_j1_3_45_5_var) + GetRowData(drf, var_j1_3f2_45_4_var);
            result[51] = GetRowData(drz, var_j1_3_46_5_var) + GetRowData(drf, var_j1_3f2_46_4_var);
            result[52] = GetRowData(drz, var_j1_3_47_5_var) + GetRowData(drf, var_j1_3f2_47_4_var);
            result[53] = GetRowData(drz, var_j1_3_48_5_var) + GetRowData(drf, var_j1_3f2_48_4_var);
            result[54] = GetRowData(drz, var_j1_3_49_5_var) + GetRowData(drf, var_j1_3f2_49_4_var);
            result[55] = GetRowData(drz, var_j1_3_50_5_var) + GetRowData(drf, var_j1_3f2_50_4_var);
            // Fields 51 to 57 move to slots 58 to 64, skipping slots 56 and 57.
            result[58] = GetRowData(drz, var_j1_3_51_5_var) + GetRowData(drf, var_j1_3f2_51_4_var);
            result[59] = GetRowData(drz, var_j1_3_52_5_var) + GetRowData(drf, var_j1_3f2_52_4_var);
            result[60] = GetRowData(drz, var_j1_3_53_5_var) + GetRowData(drf, var_j1_3f2_53_4_var);
            result[61] = GetRowData(drz, var_j1_3_54_5_var) + GetRowData(drf, var_j1_3f2_54_4_var);
            result[62] = GetRowData(drz, var_j1_3_55_5_var) + GetRowData(drf, var_j1_3f2_55_4_var);
            result[63] = GetRowData(drz, var_j1_3_56_5_var) + GetRowData(drf, var_j1_3f2_56_4_var);
            result[64] = GetRowData(drz, var_j1_3_57_5_var) + GetRowData(drf, var_j1_3f2_57_4_var);
            result[66] = GetRowData(drz, var_j1_3_58_5_var) + GetRowData(drf, var_j1_3f2_58_4_var);
            // Slot 67 is a difference: field 59 minus field 62, taken in each table and then
            // added. For example, 100 − 30 from the first table and 20 − 5 from the second give
            // 85.
            result[67] = GetRowData(drz, var_j1_3_59_5_var) - GetRowData(drz, var_j1_3_62_5_var)
                       + (GetRowData(drf, var_j1_3f2_59_4_var) - GetRowData(drf, var_j1_3f2_62_4_var));
            result[68] = GetRowData(drz, var_j1_3_60_5_var) + GetRowData(drf, var_j1_3f2_60_4_var);
            result[69] = GetRowData(drz, var_j1_3_61_5_var) + GetRowData(drf, var_j1_3f2_61_4_var);
            // Fields 65, 66 and 68 to 72 fill slots 72 to 78, while fields 64 and 67 are placed in
            // slots 80 and 81 below.
            result[72] = GetRowData(drz, var_j1_3_65_5_var) + GetRowData(drf, var_j1_3f2_65_4_var);
            result[73] = GetRowData(drz, var_j1_3_66_5_var) + GetRowData(drf, var_j1_3f2_66_4_var);
            result[74] = GetRowData(drz, var_j1_3_68_5_var) + GetRowData(drf, var_j1_3f2_68_4_var);
            result[75] = GetRowData(drz, var_j1_3_69_5_var) + GetRowData(drf, var_j1_3f2_69_4_var);
            result[76] = GetRowData(drz, var_j1_3_70_5_var) + GetRowData(drf, var_j1_3f2_70_4_var);
            result[77] = GetRowData(drz, var_j1_3_71_5_var) + GetRowData(drf, var_j1_3f2_71_4_var);
            result[78] = GetRowData(drz, var_j1_3_72_5_var) + GetRowData(drf, var_j1_3f2_72_4_var);
            // Slots 80 and 81 take the fields that fall between the slot 72–78 run.
            result[80] = GetRowData(drz, var_j1_3_64_5_var) + GetRowData(drf, var_j1_3f2_64_4_var);
            result[81] = GetRowData(drz, var_j1_3_67_5_var) + GetRowData(drf, var_j1_3f2_67_4_var);
            // Slots 82 and 83 pair different field numbers in the two tables: 77 and 78 from j1_3
            // with 74 and 75 from j1_3f2.
            result[82] = GetRowData(drz, var_j1_3_77_5_var) + GetRowData(drf, var_j1_3f2_74_4_var);
            result[83] = GetRowData(drz, var_j1_3_78_5_var) + GetRowData(drf, var_j1_3f2_75_4_var);
            // Subtotals come after every detail slot. Slot 3 sums slots 4 to 10; slot 11 is filled
            // but is not part of it.
            result[3] = result[4] + result[5] + result[6] + result[7] + result[8] + result[9] + result[10];
            // Slot 12 takes slots 13 to 20 and 26 to 30; slots 21 to 24 are filled but sit outside
            // this sum.
            result[12] = result[13] + result[14] + result[15] + result[16] + result[17] + result[18] + result[19] + result[20]
                       + result[26] + result[27] + result[28] + result[29] + result[30];
            // Slot 31 takes a chosen set of slots between 32 and 67; slots 47, 48 and 53 are
            // filled but not in it. Slot 67 enters with its sign, so a negative difference lowers
            // slot 31.
            result[31] = result[32] + result[33] + result[34] + result[35] + result[36] + result[37] + result[38] + result[39]
                       + result[41] + result[45] + result[46] + result[49] + result[50] + result[51] + result[52] + result[54]
                       + result[55] + result[58] + result[59] + result[60] + result[61] + result[62] + result[63] + result[64]
                       + result[66] + result[67];
            // Slot 71 sums slots 72 to 77 and leaves out 78.
            result[71] = result[72] + result[73] + result[74] + result[75] + result[76] + result[77];
            // Slot 79 sums 80 and 81; both it and slot 71 must be computed before slot 70.
            result[79] = result[80] + result[81];
            result[70] = result[71] + result[79];
            // Slot 2 adds the four subtotals 3, 12, 31 and 70. With subtotals of 10, 20, 30 and
            // 40, slot 2 is 100.
            result[2] = result[3] + result[12] + result[31] + result[70];
            // Slot 1 adds slot 82 to slot 2, so in that example a slot 82 of 5 gives 105; slot 83
            // is filled but enters no total.
            result[1] = result[2] + result[82];

            return result;
        }

        /// <summary>
        /// Does the same job as CreateDataGaoXiaobylsgxdm_xxlbdm, but against the two j2_3
        /// non-college tables and with an optional third filter on cxfldm. Its field-to-slot
        /// mapping is its own, while its subtotal formulas match the higher-education builder's
        /// slot for slot.
        /// </summary>
        private double[] CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(string lsjbname,string lsgxdm, string xxlbdm, string cxfldm, int number)
        {
           string sql = string.Empty;
            // With string.Empty the filter keeps two conditions; with a code such as cxfldmnot11
            // it gains a third, which narrows the matches to a part of the two-condition result.
            if (cxfldm != string.Empty)
            {
                // The third condition is also placed between leftbra and rightbra and joined with
                // and.
                sql = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra + and + leftbra + cxfldm + rightbra;
            }
            else
            {
                sql = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra;
            }
            // Slots no line below assigns, such as 0, 24 and 53, stay 0; number must be at least
            // 83.
            double[] result = new double[number + 1];
            //非高校项目
            DataRow drz = null;
            DataRow[] lsdrz;
            // GetJBDJData must have registered j2_3djname and j2_3fdj_z4name first, or this
            // indexer throws.
            if (DJDataTable[j2_3djname] != null)
            {
                lsdrz = DJDataTable[j2_3djname].Select(sql);
                drz = SumDataRow(lsdrz);
            }
            DataRow drf = null;
            if (DJDataTable[j2_3fdj_z4name] != null)
            {
                DataRow[] lsdrf = DJDataTable[j2_3fdj_z4name].Select(sql);
                drf = SumDataRow(lsdrf);
            }
            // The zeros come back only when both sums are null.
            if (drz == null && drf == null)
            {    //如果没有找到合适的行，则认为没有数据，直接返回0
                return result;
            }

            // Each slot pairs a j2_3 field (_5_) with the j2_3f field (_4_) of the same number,
            // and slot n holds field n up to 23.
            result[4] = GetRowData(drz, var_j2_3_4_5_var) + GetRowData(drf, var_j2_3f_4_4_var);
            result[5] = GetRowData(drz, var_j2_3_5_5_var) + GetRowData(drf, var_j2_3f_5_4_var);
            result[6] = GetRowData(drz, var_j2_3_6_5_var) + GetRowData(drf, var_j2_3f_6_4_var);
            result[7] = GetRowData(drz, var_j2_3_7_5_var) + GetRowData(drf, var_j2_3f_7_4_var);
            result[8] = GetRowData(drz, var_j2_3_8_5_var) + GetRowData(drf, var_j2_3f_8_4_var);
            result[9] = GetRowData(drz, var_j2_3_9_5_var) + GetRowData(drf, var_j2_3f_9_4_var);
            result[10] = GetRowData(drz, var_j2_3_10_5_var) + GetRowData(drf, var_j2_3f_10_4_var);
            result[11] = GetRowData(drz, var_j2_3_11_5_var) + GetRowData(drf, var_j2_3f_11_4_var);
            result[13] = GetRowData(drz, var_j2_3_13_5_var) + GetRowData(drf, var_j2_3f_13_4_var);
            result[14] = GetRowData(drz, var_j2_3_14_5_var) + GetRowData(drf, var_j2_3f_14_4_var);
            result[15] = GetRowData(drz, var_j2_3_15_5_var) + GetRowData(drf, var_j2_3f_15_4_var);
            result[16] = GetRowData(drz, var_j2_3_16_5_var) + GetRowData(drf, var_j2_3f_16_4_var);
            result[17] = GetRowData(drz, var_j2_3_17_5_var) + GetRowData(drf, var_j2_3f_17_4_var);
            result[18] = GetRowData(drz, var_j2_3_18_5_var) + GetRowData(drf, var_j2_3f_18_4_var);
            result[19] = GetRowData(drz, var_j2_3_19_5_var) + GetRowData(drf, var_j2_3f_19_4_var);
            result[20] = GetRowData(drz, var_j2_3_20_5_var) + GetRowData(drf, var_j2_3f_20_4_var);
            result[21] = GetRowData(drz, var_j2_3_21_5_var) + GetRowData(drf, var_j2_3f_21_4_var);
            result[22] = GetRowData(drz, var_j2_3_22_5_var) + GetRowData(drf, var_j2_3f_22_4_var);
            result[23] = GetRowData(drz, var_j2_3_23_5_var) + GetRowData(drf, var_j2_3f_23_4_var);
            // Field 24 moves to slot 25, and fields 25 to 29 move to slots 26 to 30, so in this
            // range slot n holds field n − 1.
            result[25] = GetRowData(drz, var_j2_3_24_5_var) + GetRowData(drf, var_j2_3f_24_4_var);
            result[26] = GetRowData(drz, var_j2_3_25_5_var) + GetRowData(drf, var_j2_3f_25_4_var);
            result[27] = GetRowData(drz, var_j2_3_26_5_var) + GetRowData(drf, var_j2_3f_26_4_var);
            result[28] = GetRowData(drz, var_j2_3_27_5_var) + GetRowData(drf, var_j2_3f_27_4_var);
            result[29] = GetRowData(drz, var_j2_3_28_5_var) + GetRowData(drf, var_j2_3f_28_4_var);
            result[30] = GetRowData(drz, var_j2_3_29_5_var) + GetRowData(drf, var_j2_3f_29_4_var);
            // Fields 31 to 38 go to slots 32 to 39, and slot 31 is kept for the subtotal.
            result[32] = GetRowData(drz, var_j2_3_31_5_var) + GetRowData(drf, var_j2_3f_31_4_var);
            result[33] = GetRowData(drz, var_j2_3_32_5_var) + GetRowData(drf, var_j2_3f_32_4_var);
            result[34] = GetRowData(drz, var_j2_3_33_5_var) + GetRowData(drf, var_j2_3f_33_4_var);
            result[35] = GetRowData(drz, var_j2_3_34_5_var) + GetRowData(drf, var_j2_3f_34_4_var);
            result[36] = GetRowData(drz, var_j2_3_35_5_var) + GetRowData(drf, var_j2_3f_35_4_var);
            result[37] = GetRowData(drz, var_j2_3_36_5_var) + GetRowData(drf, var_j2_3f_36_4_var);
            result[38] = GetRowData(drz, var_j2_3_37_5_var) + GetRowData(drf, var_j2_3f_37_4_var);
            result[39] = GetRowData(drz, var_j2_3_38_5_var) + GetRowData(drf, var_j2_3f_38_4_var);
            // Unlike the higher-education builder, this builder fills slots 40 to 44 from fields
            // 39 to 43, and then slots 45 to 52 from fields 44 to 51.
            result[40] = GetRowData(drz, var_j2_3_39_5_var) + GetRowData(drf, var_j2_3f_39_4_var);
            result[41] = GetRowData(drz, var_j2_3_40_5_var) + GetRowData(drf, var_j2_3f_40_4_var);
            result[42] = GetRowData(drz, var_j2_3_41_5_var) + GetRowData(drf, var_j2_3f_41_4_var);
            result[43] = GetRowData(drz, var_j2_3_42_5_var) + GetRowData(drf, var_j2_3f_42_4_var);
            result[44] = GetRowData(drz, var_j2_3_43_5_var) + GetRowData(drf, var_j2_3f_43_4_var);
            result[45] = GetRowData(drz, var_j2_3_44_5_var) + GetRowData(drf, var_j2_3f_44_4_var);
            result[46] = GetRowData(drz, var_j2_3_45_5_var) + GetRowData(drf, var_j2_3f_45_4_var);
            result[47] = GetRowData(drz, var_j2_3_46_5_var) + GetRowData(drf, var_j2_3f_46_4_var);
            result[48] = GetRowData(drz, var_j2_3_47_5_var) + GetRowData(drf, var_j2_3f_47_4_var);
            result[49] = GetRowData(drz, var_j2_3_48_5_var) + GetRowData(drf, var_j2_3f_48_4_var);
            result[50] = GetRowData(drz, var_j2_3_49_5_var) + GetRowData(drf, var_j2_3f_49_4_var);
            result[51] = GetRowData(drz, var_j2_3_50_5_var) + GetRowData(drf, var_j2_3f_50_4_var);
            result[52] = GetRowData(drz, var_j2_3_51_5_var) + GetRowData(drf, var_j2_3f_51_4_var);
            // Slot 53 is skipped; fields 52 to 64 fill slots 54 to 66, two apart.
            result[54] = GetRowData(drz, var_j2_3_52_5_var) + GetRowData(drf, var_j2_3f_52_4_var);
            result[55] = GetRowData(drz, var_j2_3_53_5_var) + GetRowData(drf, var_j2_3f_53_4_var);
            result[56] = GetRowData(drz, var_j2_3_54_5_var) + GetRowData(drf, var_j2_3f_54_4_var);
            result[57] = GetRowData(drz, var_j2_3_55_5_var) + GetRowData(drf, var_j2_3f_55_4_var);
            result[58] = GetRowData(drz, var_j2_3_56_5_var) + GetRowData(drf, var_j2_3f_56_4_var);
            result[59] = GetRowData(drz, var_j2_3_57_5_var) + GetRowData(drf, var_j2_3f_57_4_var);
            result[60] = GetRowData(drz, var_j2_3_58_5_var) + GetRowData(drf, var_j2_3f_58_4_var);
            result[61] = GetRowData(drz, var_j2_3_59_5_var) + GetRowData(drf, var_j2_3f_59_4_var);
            result[62] = GetRowData(drz, var_j2_3_60_5_var) + GetRowData(drf, var_j2_3f_60_4_var);
            result[63] = GetRowData(drz, var_j2_3_61_5_var) + GetRowData(drf, var_j2_3f_61_4_var);
            result[64] = GetRowData(drz, var_j2_3_62_5_var) + GetRowData(drf, var_j2_3f_62_4_var);
            result[65] = GetRowData(drz, var_j2_3_63_5_var) + GetRowData(drf, var_j2_3f_63_4_var);
            result[66] = GetRowData(drz, var_j2_3_64_5_var) + GetRowData(drf, var_j2_3f_64_4_var);
            // Slot 67 is field 65 minus field 68 in each table, summed across both; for example
            // (50 − 10) + (8 − 3) = 45.
            result[67] = GetRowData(drz, var_j2_3_65_5_var) - GetRowData(drz, var_j2_3_68_5_var)
                       + (GetRowData(drf, var_j2_3f_65_4_var) - GetRowData(drf, var_j2_3f_68_4_var));
            result[68] = GetRowData(drz, var_j2_3_66_5_var) + GetRowData(drf, var_j2_3f_66_4_var);
            result[69] = GetRowData(drz, var_j2_3_67_5_var) + GetRowData(drf, var_j2_3f_67_4_var);
            // Fields 71, 72 and 74 to 78 fill slots 72 to 78; fields 70 and 73 go to slots 80 and
            // 81.
            result[72] = GetRowData(drz, var_j2_3_71_5_var) + GetRowData(drf, var_j2_3f_71_4_var);
            result[73] = GetRowData(drz, var_j2_3_72_5_var) + GetRowData(drf, var_j2_3f_72_4_var);
            result[74] = GetRowData(drz, var_j2_3_74_5_var) + GetRowData(drf, var_j2_3f_74_4_var);
            result[75] = GetRowData(drz, var_j2_3_75_5_var) + GetRowData(drf, var_j2_3f_75_4_var);
            result[76] = GetRowData(drz, var_j2_3_76_5_var) + GetRowData(drf, var_j2_3f_76_4_var);
            result[77] = GetRowData(drz, var_j2_3_77_5_var) + GetRowData(drf, var_j2_3f_77_4_var);
            result[78] = GetRowData(drz, var_j2_3_78_5_var) + GetRowData(drf, var_j2_3f_78_4_var);
            result[80] = GetRowData(drz, var_j2_3_70_5_var) + GetRowData(drf, var_j2_3f_70_4_var);
            result[81] = GetRowData(drz, var_j2_3_73_5_var) + GetRowData(drf, var_j2_3f_73_4_var);
            // Slots 82 and 83 take fields 83 and 84 from j2_3 but fields 80 and 81 from j2_3f.
            result[82] = GetRowData(drz, var_j2_3_83_5_var) + GetRowData(drf, var_j2_3f_80_4_var);
            result[83] = GetRowData(drz, var_j2_3_84_5_var) + GetRowData(drf, var_j2_3f_81_4_var);
            // The subtotal lines use exactly the index sets of CreateDataGaoXiaobylsgxdm_xxlbdm;
            // editing a set in one builder and not the other makes the two sources total
            // differently.
            result[3] = result[4] + result[5] + result[6] + result[7] + result[8] + result[9] + result[10];
            result[12] = result[13] + result[14] + result[15] + result[16] + result[17] + result[18] + result[19] + result[20]
                       + result[26] + result[27] + result[28] + result[29] + result[30];
            result[31] = result[32] + result[33] + result[34] + result[35] + result[36] + result[37] + result[38] + result[39]
                       + result[41] + result[45] + result[46] + result[49] + result[50] + result[51] + result[52] + result[54]
                       + result[55] + result[58] + result[59] + result[60] + result[61] + result[62] + result[63] + result[64]
                       + result[66] + result[67];
            // Slots 71 and 79 must come before slot 70, and slot 70 before slot 2.
            result[71] = result[72] + result[73] + result[74] + result[75] + result[76] + result[77];
            result[79] = result[80] + result[81];
            result[70] = result[71] + result[79];
            result[2] = result[3] + result[12] + result[31] + result[70];
            // Slot 1 is slot 2 plus slot 82, as in the higher-education builder.
            result[1] = result[2] + result[82];
            return result;
        }

        /// <summary>
        /// Starts from the plain non-college result with no cxfldm filter. For the z4c_1_2 and
        /// z4c_1_2f tables only, it reselects the same rows and sets slot 67 again when lsjbdm is
        /// "1" or "2". Only slot 67 is written; slots 31, 2 and 1, computed inside the first call,
        /// keep their values.
        /// </summary>
        private double[] CreateDataQita(string lsjbname, string lsgxdm, string xxlbdm, string lsjbdm, int number)
        {
            // For any other lsjbname the method returns this array unchanged.
            double[] result = CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsjbname, lsgxdm, xxlbdm, string.Empty, number);
            //非高校项目
            if (lsjbname == "z4c_1_2" || lsjbname == "z4c_1_2f")
            {
                // This filter matches the one the first call built with an empty cxfldm, so the
                // same source rows are summed again.
                string sql = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra;
                DataRow drz = null;
                DataRow[] lsdrz;
                // Same precondition on DJDataTable as in the other builders; a null table leaves
                // its row null.
                if (DJDataTable[j2_3djname] != null)
                {
                    lsdrz = DJDataTable[j2_3djname].Select(sql);
                    drz = SumDataRow(lsdrz);
                }
                DataRow drf = null;
                if (DJDataTable[j2_3fdj_z4name] != null)
                {
                    DataRow[] lsdrf = DJDataTable[j2_3fdj_z4name].Select(sql);
                    drf = SumDataRow(lsdrf);
                }


                // Any lsjbdm other than "1" or "2", including string.Empty, skips both branches
                // and keeps slot 67 as the first call computed it.
                if (lsjbdm == "1")
                {
                    result[67] = GetRowData(drz, var_j2_3_65_5_var) - GetRowData(drz, var_j2_3_68_5_var)
                                  + GetRowData(drf, var_j2_3f_65_4_var) - GetRowData(drf, var_j2_3f_68_4_var);
                }
                else if (lsjbdm == "2")
                {
                    // The level-2 branch uses the same fields and signs as the level-1 branch.
                    result[67] = GetRowData(drz, var_j2_3_65_5_var) - GetRowData(drz, var_j2_3_68_5_var)
                                + GetRowData(drf, var_j2_3f_65_4_var) - GetRowData(drf, var_j2_3f_68_4_var);
                }
            }
            return result;
        }


        /// <summary>
        /// Second stage: both build dictionaries are cleared and refilled with summed entries only,
        /// and their tables are appended to the DataSave that GetZBData_ex created. The listed keys
        /// are the first-stage tables z4c_1_1, z4c_1_2, z4c_2 and z4c_3, or roll-ups added earlier
        /// in this method. Unlike GetZBData_ex, this method has no try/catch.
        /// </summary>
        protected override bool GetZBDataFinal()
        {
            // Clearing drops the first-stage build entries; their tables stay in DataSave.
            ZbbuildinfoZ.Clear();
            List<string> lstr;
            lstr = new List<string>();
            lstr.Add("z4c_1_2$2");
            lstr.Add("z4c_1_2$1");
            // Entries are added from the bottom of the hierarchy up: z4c_1_2$0, then z4c_1 at
            // levels 2, 1 and 0, then z4c at levels 2, 1 and 0. Each entry lists only first-stage
            // keys or keys added before it.
            ZbbuildinfoZ.Add("z4c_1_2$0", new ZBInfodetial("z4c_1_2", "0", lstr, false));
            lstr.Clear();
            lstr.Add("z4c_1_1$2");
            lstr.Add("z4c_1_2$2");
            // Level-2 z4c_1 joins the level-2 tables of z4c_1_1 and z4c_1_2; the next entry does
            // the same at level 1.
            ZbbuildinfoZ.Add("z4c_1$2", new ZBInfodetial("z4c_1", "2", lstr, false));
            lstr.Clear();
            lstr.Add("z4c_1_1$1");
            lstr.Add("z4c_1_2$1");
            ZbbuildinfoZ.Add("z4c_1$1", new ZBInfodetial("z4c_1", "1", lstr, false));
            lstr.Clear();
            lstr.Add("z4c_1$1");
            lstr.Add("z4c_1$2");
            ZbbuildinfoZ.Add("z4c_1$0", new ZBInfodetial("z4c_1", "0", lstr, false));
            lstr.Clear();
            lstr.Add("z4c_1$2");
            lstr.Add("z4c_2$2");
            lstr.Add("z4c_3$2");
            // z4c$2 includes z4c_3$2, but z4c$1 has no z4c_3 part, because z4c_3 is defined only
            // at level 2.
            ZbbuildinfoZ.Add("z4c$2", new ZBInfodetial("z4c", "2", lstr, false));
            lstr.Clear();
            lstr.Add("z4c_1$1");
            lstr.Add("z4c_2$1");
            ZbbuildinfoZ.Add("z4c$1", new ZBInfodetial("z4c", "1", lstr, false));
            lstr.Clear();
            lstr.Add("z4c$1");
            lstr.Add("z4c$2");
            // z4c$0 is the top entry, built from the two z4c levels above.
            ZbbuildinfoZ.Add("z4c$0", new ZBInfodetial("z4c", "0", lstr, false));
            lstr.Clear();
      
            DataTable dataz;
            // Every entry here goes through CreateDataByAdd; there is no Buildway check.
            foreach (string key in ZbbuildinfoZ.Keys)
            {
                dataz = null;
                if (!CreateTable(ZbbuildinfoZ[key].Tablenamedetial, IndicatorCount, out dataz))
                {
                    return false;
                }
                // Roll-ups use IndicatorCount, the same width as the Z tables they combine.
                if (!CreateDataByAdd(ZbbuildinfoZ[key].Tablenamedetial, ZbbuildinfoZ[key].LevelCode, IndicatorCount, ZbbuildinfoZ[key].Addtablename, ref dataz))
                {
                    return false;
                }
                if (dataz == null)
                {
                    return false;
                }
                // DataSave.Add throws ArgumentException if the key is already present, for example
                // on a second call without a new GetZBData_ex; this method does not catch it.
                DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial + '$' + ZbbuildinfoZ[key].LevelCode, dataz);
            }



            //富裕部分
            ZbbuildinfoZF.Clear();
            // lstr, emptied by the last Clear above, is reused for the ZF roll-ups, which mirror
            // the Z ones with the f suffix.
            lstr.Add("z4c_1_2f$2");
            lstr.Add("z4c_1_2f$1");
            ZbbuildinfoZF.Add("z4c_1_2f$0", new ZBInfodetial("z4c_1_2f", "0", lstr, false));
            lstr.Clear();
            lstr.Add("z4c_1_1f$2");
            lstr.Add("z4c_1_2f$2");
            ZbbuildinfoZF.Add("z4c_1f$2", new ZBInfodetial("z4c_1f", "2", lstr, false));
            lstr.Clear();
            lstr.Add("z4c_1_1f$1");
            lstr.Add("z4c_1_2f$1");
            ZbbuildinfoZF.Add("z4c_1f$1", new ZBInfodetial("z4c_1f", "1", lstr, false));
            lstr.Clear();
            lstr.Add("z4c_1f$1");
            lstr.Add("z4c_1f$2");
            ZbbuildinfoZF.Add("z4c_1f$0", new ZBInfodetial("z4c_1f", "0", lstr, false));
            lstr.Clear();
            lstr.Add("z4c_1f$2");
            lstr.Add("z4c_2f$2");
            lstr.Add("z4c_3f$2");
            // z4cf$2 likewise includes the level-2-only z4c_3f table.
            ZbbuildinfoZF.Add("z4cf$2", new ZBInfodetial("z4cf", "2", lstr, false));
            lstr.Clear();
            lstr.Add("z4c_1f$1");
            lstr.Add("z4c_2f$1");
            ZbbuildinfoZF.Add("z4cf$1", new ZBInfodetial("z4cf", "1", lstr, false));
            lstr.Clear();
            lstr.Add("z4cf$1");
            lstr.Add("z4cf$2");
            ZbbuildinfoZF.Add("z4cf$0", new ZBInfodetial("z4cf", "0", lstr, false));
            lstr.Clear();
            DataTable dataf;
            foreach (string key in ZbbuildinfoZF.Keys)
            {
                dataf = null;
                // ZF roll-ups keep IndicatorFormulaCount columns, matching the ZF tables they
                // combine.
                if (!CreateTable(ZbbuildinfoZF[key].Tablenamedetial, IndicatorFormulaCount, out dataf))
                {
                    return false;
                }
                if (!CreateDataByAdd(ZbbuildinfoZF[key].Tablenamedetial, ZbbuildinfoZF[key].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[key].Addtablename, ref dataf))
                {
                    return false;
                }
                if (dataf == null)
                {
                    return false;
                }
                DataSave.Add(ZbbuildinfoZF[key].Tablenamedetial + '$' + ZbbuildinfoZF[key].LevelCode, dataf);
            }

            // True only after all fourteen roll-up tables have been stored.
            return true;
        }

        /// <summary>
       /// 生成省级或者地市数据
       /// </summary>
       /// <returns></returns>
        protected override bool GetZBProvinceCityDataFinal()
       {
           // Builds the same seven Z and seven ZF roll-up entries as GetZBDataFinal, in the same
           // order and from the same keys, so for one DataSave both methods store identical
           // tables. A change to the hierarchy in one method needs the same change in the other.
           ZbbuildinfoZ.Clear();
           List<string> lstr;
           lstr = new List<string>();
           lstr.Add("z4c_1_2$2");
           lstr.Add("z4c_1_2$1");
           ZbbuildinfoZ.Add("z4c_1_2$0", new ZBInfodetial("z4c_1_2", "0", lstr, false));
           lstr.Clear();
           lstr.Add("z4c_1_1$2");
           lstr.Add("z4c_1_2$2");
           ZbbuildinfoZ.Add("z4c_1$2", new ZBInfodetial("z4c_1", "2", lstr, false));
           lstr.Clear();
           lstr.Add("z4c_1_1$1");
           lstr.Add("z4c_1_2$1");
           ZbbuildinfoZ.Add("z4c_1$1", new ZBInfodetial("z4c_1", "1", lstr, false));
           lstr.Clear();
           lstr.Add("z4c_1$1");
           lstr.Add("z4c_1$2");
           ZbbuildinfoZ.Add("z4c_1$0", new ZBInfodetial("z4c_1", "0", lstr, false));
           lstr.Clear();
           lstr.Add("z4c_1$2");
           lstr.Add("z4c_2$2");
           lstr.Add("z4c_3$2");
           // As in GetZBDataFinal, z4c$2 takes three parts, including z4c_3$2, and z4c$1 takes
           // two.
           ZbbuildinfoZ.Add("z4c$2", new ZBInfodetial("z4c", "2", lstr, false));
           lstr.Clear();
           lstr.Add("z4c_1$1");
           lstr.Add("z4c_2$1");
           ZbbuildinfoZ.Add("z4c$1", new ZBInfodetial("z4c", "1", lstr, false));
           lstr.Clear();
           lstr.Add("z4c$1");
           lstr.Add("z4c$2");
           ZbbuildinfoZ.Add("z4c$0", new ZBInfodetial("z4c", "0", lstr, false));
           lstr.Clear();

           DataTable dataz;
           foreach (string key in ZbbuildinfoZ.Keys)
           {
               dataz = null;
               if (!CreateTable(ZbbuildinfoZ[key].Tablenamedetial, IndicatorCount, out dataz))
               {
                   return false;
               }
               // Each roll-up is built by CreateDataByAdd from the keys in its list.
               if (!CreateDataByAdd(ZbbuildinfoZ[key].Tablenamedetial, ZbbuildinfoZ[key].LevelCode, IndicatorCount, ZbbuildinfoZ[key].Addtablename, ref dataz))
               {
                   return false;
               }
               if (dataz == null)
               {
                   return false;
               }
               // The same duplicate-key rule applies: Add throws if the key exists, and the
               // exception is not caught here.
               DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial + '$' + ZbbuildinfoZ[key].LevelCode, dataz);
           }



           //富裕部分
           ZbbuildinfoZF.Clear();
           // lstr is reused after its last Clear for the ZF roll-ups.
           lstr.Add("z4c_1_2f$2");
           lstr.Add("z4c_1_2f$1");
           ZbbuildinfoZF.Add("z4c_1_2f$0", new ZBInfodetial("z4c_1_2f", "0", lstr, false));
           lstr.Clear();
           lstr.Add("z4c_1_1f$2");
           lstr.Add("z4c_1_2f$2");
           ZbbuildinfoZF.Add("z4c_1f$2", new ZBInfodetial("z4c_1f", "2", lstr, false));
           lstr.Clear();
           lstr.Add("z4c_1_1f$1");
           lstr.Add("z4c_1_2f$1");
           ZbbuildinfoZF.Add("z4c_1f$1", new ZBInfodetial("z4c_1f", "1", lstr, false));
           lstr.Clear();
           lstr.Add("z4c_1f$1");
           lstr.Add("z4c_1f$2");
           ZbbuildinfoZF.Add("z4c_1f$0", new ZBInfodetial("z4c_1f", "0", lstr, false));
           lstr.Clear();
           lstr.Add("z4c_1f$2");
           lstr.Add("z4c_2f$2");
           lstr.Add("z4c_3f$2");
           ZbbuildinfoZF.Add("z4cf$2", new ZBInfodetial("z4cf", "2", lstr, false));
           lstr.Clear();
           lstr.Add("z4c_1f$1");
           lstr.Add("z4c_2f$1");
           ZbbuildinfoZF.Add("z4cf$1", new ZBInfodetial("z4cf", "1", lstr, false));
           lstr.Clear();
           lstr.Add("z4cf$1");
           lstr.Add("z4cf$2");
           ZbbuildinfoZF.Add("z4cf$0", new ZBInfodetial("z4cf", "0", lstr, false));
           lstr.Clear();
           DataTable dataf;
           foreach (string key in ZbbuildinfoZF.Keys)
           {
               dataf = null;
               // IndicatorFormulaCount again sizes the ZF tables.
               if (!CreateTable(ZbbuildinfoZF[key].Tablenamedetial, IndicatorFormulaCount, out dataf))
               {
                   return false;
               }
               if (!CreateDataByAdd(ZbbuildinfoZF[key].Tablenamedetial, ZbbuildinfoZF[key].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[key].Addtablename, ref dataf))
               {
                   return false;
               }
               if (dataf == null)
               {
                   return false;
               }
               DataSave.Add(ZbbuildinfoZF[key].Tablenamedetial + '$' + ZbbuildinfoZF[key].LevelCode, dataf);
           }

           // True once all fourteen tables have been added.
           return true;
       }
    }
}
