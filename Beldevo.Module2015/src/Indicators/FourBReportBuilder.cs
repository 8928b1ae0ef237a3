/*
 * Builds one region's set of statistics tables. It loads four source tables into DJDataTable,
 * filters and combines their rows by relation code and category code into fixed-length value
 * arrays, and stores each finished DataTable in DataSave under "table name$level code". The
 * constructor fills two plans, ZbbuildinfoZ and ZbbuildinfoZF. Their entries either compute a
 * table from a relation code (Buildway true) or combine stored tables they list (Buildway false).
 * GetZBData_ex runs both plans through CreateDataZ and CreateDataZF, which place per-category rows
 * and then add them into subtotal rows. The two Final overrides swap in combined-only plans that
 * merge those level tables into higher-level and level 0 tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Beldevo.Module2015.Indicators
{
    /// <summary>
    /// 研究生在校生情况（按学位）
    /// </summary>
    public class FourBReportBuilder:ZBBase
    {
        /// <summary>
        /// Logger named after this type; GetZBData_ex writes any exception it catches here before
        /// returning false.
        /// </summary>
        log4net.ILog log = log4net.LogManager.GetLogger(typeof(FourBReportBuilder));
        /// <summary>
        /// Passes every argument unchanged to ZBBase, then sets IndicatorCode and fills the two
        /// build plans. Each plan key is the target table name, a '$' and the level code, which is
        /// the same string GetZBData_ex later uses as the DataSave key for the table that entry
        /// produces.
        /// </summary>
        public FourBReportBuilder(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef)
            :base(dqdm,dqmc,levelnumber,znum,znumf,tablename,tablenamef)
        {
            
                IndicatorCode = "z4b";//综合单表表号

                //添加生成综合单表的列表数据
                ZbbuildinfoZ = new Dictionary<string, ZBInfodetial>();
                //情况表
                ZbbuildinfoZ.Add("z4b_1_1$1", new ZBInfodetial("z4b_1_1", "1", lsgxdm11, true));
                // Level "1" entries take an lsgxdm1x code and level "2" entries the matching
                // lsgxdm2x code (11/21, 12/22, 14/24). z4b_3 has only a level "2" entry, with
                // lsgxdm25, so no level "1" or level "0" z4b_3 table is planned anywhere.
                ZbbuildinfoZ.Add("z4b_1_1$2", new ZBInfodetial("z4b_1_1", "2", lsgxdm21, true));
                // z4b_1_2 gets its two level tables here, but its level "0" table is planned only
                // in GetZBDataFinal and GetZBProvinceCityDataFinal.
                ZbbuildinfoZ.Add("z4b_1_2$1", new ZBInfodetial("z4b_1_2", "1", lsgxdm12, true));
                ZbbuildinfoZ.Add("z4b_1_2$2", new ZBInfodetial("z4b_1_2", "2", lsgxdm22, true));
                ZbbuildinfoZ.Add("z4b_2$1", new ZBInfodetial("z4b_2", "1", lsgxdm14, true));
                ZbbuildinfoZ.Add("z4b_2$2", new ZBInfodetial("z4b_2", "2", lsgxdm24, true));
                ZbbuildinfoZ.Add("z4b_3$2", new ZBInfodetial("z4b_3", "2", lsgxdm25, true));
                // One list gathers the source keys for each combined entry and is cleared after
                // each ZBInfodetial is built, so the next entry's list starts empty.
                List<string> tempsource = new List<string>();
                //情况表汇总
                tempsource.Add("z4b_1_1$2");
                tempsource.Add("z4b_1_1$1");
                // Buildway false: z4b_1_1$0 is produced by CreateDataByAdd from the two level keys
                // listed, both of which are inserted earlier in this same plan.
                ZbbuildinfoZ.Add("z4b_1_1$0", new ZBInfodetial("z4b_1_1", "0", tempsource, false));
                tempsource.Clear();
                tempsource.Add("z4b_2$2");
                tempsource.Add("z4b_2$1");
                // z4b_2$0 follows the same pattern, level "2" listed before level "1".
                ZbbuildinfoZ.Add("z4b_2$0", new ZBInfodetial("z4b_2", "0", tempsource, false));
                tempsource.Clear();

                //添加生成综合单表的列表数据
                ZbbuildinfoZF = new Dictionary<string, ZBInfodetial>();
                //情况表
                ZbbuildinfoZF.Add("z4b_1_1f$1", new ZBInfodetial("z4b_1_1f", "1", lsgxdm11, true));
                // The ZF plan repeats the Z plan with an 'f' suffix on every table name and the
                // same relation codes. GetZBData_ex builds these with IndicatorFormulaCount and
                // the CreateDataZF row layout.
                ZbbuildinfoZF.Add("z4b_1_1f$2", new ZBInfodetial("z4b_1_1f", "2", lsgxdm21, true));
                ZbbuildinfoZF.Add("z4b_1_2f$1", new ZBInfodetial("z4b_1_2f", "1", lsgxdm12, true));
                ZbbuildinfoZF.Add("z4b_1_2f$2", new ZBInfodetial("z4b_1_2f", "2", lsgxdm22, true));
                ZbbuildinfoZF.Add("z4b_2f$1", new ZBInfodetial("z4b_2f", "1", lsgxdm14, true));
                ZbbuildinfoZF.Add("z4b_2f$2", new ZBInfodetial("z4b_2f", "2", lsgxdm24, true));
                ZbbuildinfoZF.Add("z4b_3f$2", new ZBInfodetial("z4b_3f", "2", lsgxdm25, true));
                
                //情况表汇总
                tempsource.Add("z4b_1_1f$2");
                tempsource.Add("z4b_1_1f$1");
                // As in the Z plan, the level "0" ZF entries list only keys that were inserted
                // above them.
                ZbbuildinfoZF.Add("z4b_1_1f$0", new ZBInfodetial("z4b_1_1f", "0", tempsource, false));
                tempsource.Clear();
                tempsource.Add("z4b_2f$2");
                tempsource.Add("z4b_2f$1");
                ZbbuildinfoZF.Add("z4b_2f$0", new ZBInfodetial("z4b_2f", "0", tempsource, false));
                tempsource.Clear();
                tempsource = null;
        }

        #region 综合单表

        /// <summary>
        /// Loads the source tables, creates a fresh DataSave, then builds every Z table followed by
        /// every ZF table. The first helper that returns false stops the run with false, leaving
        /// DataSave holding only the tables finished so far. Any exception is logged and also
        /// yields false; this includes the one Dictionary.Add throws for a repeated DataSave key.
        /// </summary>
        protected override bool GetZBData_ex()
        {
            try
            {
                //得到基本数据
                if (!GetJBDJData())
                {
                    return false;
                }
                // DataSave is replaced on each run, discarding tables from an earlier call. The
                // Final overrides add to this same dictionary without recreating it.
                DataSave = new Dictionary<string, System.Data.DataTable>();

                #region 综合单表

                System.Data.DataTable tempdt;
                // Each entry is either computed from its relation code or combined from tables
                // listed in it.
                foreach (string ztbh in ZbbuildinfoZ.Keys)
                {
                    // Reset so a value left from the previous entry cannot be stored if the
                    // helpers below leave the table unset.
                    tempdt = null;

                    //建立表格 
                    if (!CreateTable(ZbbuildinfoZ[ztbh].Tablenamedetial, IndicatorCount, out tempdt))
                    {
                        return false;
                    }
                    // Buildway true means the entry carries a RelationCode to filter the source
                    // tables; false means it carries Addtablename, a list of keys of tables to
                    // combine.
                    if (ZbbuildinfoZ[ztbh].Buildway)
                    {
                        //使用类别生成得到行数据数据
                        if (!CreateDataZ(ZbbuildinfoZ[ztbh].Tablenamedetial, ZbbuildinfoZ[ztbh].LevelCode, IndicatorCount, ZbbuildinfoZ[ztbh].RelationCode, ref tempdt))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        //使用已经生成的表格生成 
                        if (!CreateDataByAdd(ZbbuildinfoZ[ztbh].Tablenamedetial, ZbbuildinfoZ[ztbh].LevelCode, IndicatorCount, ZbbuildinfoZ[ztbh].Addtablename, ref tempdt))
                        {
                            return false;
                        }

                    }
                    // A helper can report success and still leave the table null. That case counts
                    // as failure, so this loop never stores a null table.
                    if (tempdt == null)
                    {
                        return false;
                    }
                    // For example, table "z4b_1_1" at level "0" is stored as "z4b_1_1$0", the same
                    // form combined entries list as their sources.
                    DataSave.Add(ZbbuildinfoZ[ztbh].Tablenamedetial + '$' + ZbbuildinfoZ[ztbh].LevelCode, tempdt);

                }

                #endregion

                #region 分表

                System.Data.DataTable tempfdt;
                //循环建立表格
                foreach (string ztbh in ZbbuildinfoZF.Keys)
                {
                    tempfdt = null;

                    //建立表格 
                    if (!CreateTable(ZbbuildinfoZF[ztbh].Tablenamedetial, IndicatorFormulaCount, out tempfdt))
                    {
                        return false;
                    }
                    // Same split as the Z loop: relation-code entries go to CreateDataZF and
                    // combined entries go to CreateDataByAdd.
                    if (ZbbuildinfoZF[ztbh].Buildway)
                    {
                        //使用类别生成得到行数据数据 
                        if (!CreateDataZF(ZbbuildinfoZF[ztbh].Tablenamedetial, ZbbuildinfoZF[ztbh].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[ztbh].RelationCode, ref tempfdt))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        //使用已经生成的表格生成 
                        if (!CreateDataByAdd(ZbbuildinfoZF[ztbh].Tablenamedetial, ZbbuildinfoZF[ztbh].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[ztbh].Addtablename, ref tempfdt))
                        {
                            return false;
                        }

                    }
                    // Same null guard as the Z loop.
                    if (tempfdt == null)
                    {
                        return false;
                    }
                    // ZF keys carry the 'f' in the table name, e.g. "z4b_2f$1", so they never
                    // collide with Z keys.
                    DataSave.Add(ZbbuildinfoZF[ztbh].Tablenamedetial + '$' + ZbbuildinfoZF[ztbh].LevelCode, tempfdt);

                }
                #endregion


                // Reached only after every Z and ZF entry has been built and stored.
                return true;
            }
            catch (Exception ex)
            {
                // Only failures that throw reach this point; helper results of false returned
                // earlier without logging.
                log.Error("error", ex);
                return false;
            }


        }


        //得到基本数据
        private bool GetJBDJData()
        {
            // Loads the four source tables for RegionCode over Conn. j1_3 and j1_3f2 feed
            // CreateDataGaoXiaobylsgxdm_xxlbdm, while j2_3 and j2_3f feed
            // CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm and CreateDataQita.
            j1_3table = ZbDataAccess.SelectDJB(j1_3djname, RegionCode, Conn);
            j1_3f2table = ZbDataAccess.SelectDJB(j1_3f2dj_z4name, RegionCode, Conn);
            j2_3table = ZbDataAccess.SelectDJB(j2_3djname, RegionCode, Conn);
            j2_3ftable = ZbDataAccess.SelectDJB(j2_3fdj_z4name, RegionCode, Conn);


            // Keys are the same name fields passed to SelectDJB, so readers find each table by the
            // name it was loaded with. A null table is still stored; every reader checks for null
            // and skips that source.
            DJDataTable = new Dictionary<string, System.Data.DataTable>();
            DJDataTable.Add(j1_3djname, j1_3table);
            DJDataTable.Add(j1_3f2dj_z4name, j1_3f2table);
            DJDataTable.Add(j2_3djname, j2_3table);
            DJDataTable.Add(j2_3fdj_z4name, j2_3ftable);
            // Always true. An exception from SelectDJB propagates to the catch in GetZBData_ex.
            return true;

        }

        //向dt中添加数据
        private bool CreateDataZ(string name, string lsjbdm, int number, string lsgxdm,ref System.Data.DataTable dt)
        {
            // Fills one level of a Z table. Rows 4 to 7 come from the j1_3 sources and rows 9 to
            // 32 from the j2_3 sources, each placed by Addrow under lsjbdm. Rows 1, 2, 3, 8, 14,
            // 15, 21 and 25 are never placed by Addrow; AddByrow fills them afterwards from other
            // rows. The method always returns true.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm111, number), lsjbdm, 4);
            // Row 5 matches either of two category codes joined by OrOperator, while row 6 matches
            // only the second. Row 6 is therefore a narrower part of row 5 and is left out of
            // every summary row below.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm112 + OrOperator + xxlbdm113, number), lsjbdm, 5);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm113, number), lsjbdm, 6);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm12, number), lsjbdm, 7);
            // An empty cxfldm drops the third filter condition. Rows that pass cxfldmnot11 (11,
            // 17, 19, 23, 29) narrow the row just before them with the same category and, like row
            // 6, are not added into any summary row.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm21, string.Empty, number), lsjbdm, 9);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, string.Empty, number), lsjbdm, 10);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, cxfldmnot11, number), lsjbdm, 11);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm23, string.Empty, number), lsjbdm, 12);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm24, string.Empty, number), lsjbdm, 13);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, string.Empty, number), lsjbdm, 16);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, cxfldmnot11, number), lsjbdm, 17);
            // Rows 18 and 19 match two category codes joined by OrOperator as one filter.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + OrOperator + xxlbdm416, string.Empty, number), lsjbdm, 18);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + OrOperator + xxlbdm416, cxfldmnot11, number), lsjbdm, 19);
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
            // Only z4b_1_2 routes row 32 through CreateDataQita, passing the current level code.
            // Every other Z table uses the plain helper with the same category filter.
            if (name == "z4b_1_2")
            {
                Addrow(ref dt, CreateDataQita(name, lsgxdm, xxlbdm931 + OrOperator + xxlbdm932 + OrOperator + xxlbdm933 + OrOperator + xxlbdm934 + OrOperator + xxlbdm941, lsjbdm, number), lsjbdm, 32);
            }
            else
            {
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm931 + OrOperator + xxlbdm932 + OrOperator + xxlbdm933 + OrOperator + xxlbdm934 + OrOperator + xxlbdm941, string.Empty, number), lsjbdm, 32);
            }
           
            //计算统计行
            List<int> addlist = new List<int>();
            // Order matters here. Row 3 must be summed before row 2 reads it, and row 15 before
            // row 14; otherwise those totals would add a row that is still unfilled.
            addlist.Add(4);
            addlist.Add(5);
            AddByrow(ref dt, 3, lsjbdm, addlist);
            addlist.Clear();
            addlist.Add(16);
            addlist.Add(18);
            AddByrow(ref dt, 15, lsjbdm, addlist);
            addlist.Clear();
            addlist.Add(3);
            addlist.Add(7);
            // Row 2 = row 3 + row 7. For example, if rows 4, 5 and 7 hold 10, 20 and 5 in a
            // column, row 3 becomes 30 and row 2 becomes 35.
            AddByrow(ref dt, 2, lsjbdm, addlist);
            addlist.Clear();
            addlist.Add(9);
            addlist.Add(10);
            addlist.Add(12);
            addlist.Add(13);
            // Row 8 adds rows 9, 10, 12 and 13 and skips row 11, the narrowed copy of row 10.
            AddByrow(ref dt, 8, lsjbdm, addlist);
            addlist.Clear();
            addlist.Add(15);
            addlist.Add(20);
            // Row 14 is row 15 (itself rows 16 + 18) plus row 20; rows 17 and 19 stay out.
            AddByrow(ref dt, 14, lsjbdm, addlist);
            addlist.Clear();
            addlist.Add(22);
            addlist.Add(24);
            // Row 21 adds rows 22 and 24, skipping the narrowed row 23; row 25 then adds rows 26
            // and 27.
            AddByrow(ref dt, 21, lsjbdm, addlist);
            addlist.Clear();
            addlist.Add(26);
            addlist.Add(27);
            AddByrow(ref dt, 25, lsjbdm, addlist);

            //总计 
            addlist.Clear();
            // The grand total adds subtotal rows 2, 8, 14, 21 and 25 plus rows 28, 30, 31 and 32,
            // which have no subtotal of their own. The narrowed row 29 is excluded.
            addlist.Add(2);
            addlist.Add(8);
            addlist.Add(14);
            addlist.Add(21);
            addlist.Add(25);
            addlist.Add(28);
            addlist.Add(30);
            addlist.Add(31);
            addlist.Add(32);
            AddByrow(ref dt, 1, lsjbdm, addlist);
            addlist.Clear();
            addlist = null;
            return true;
        }

        /// <summary>
        /// Same scheme as CreateDataZ on the ZF row layout. Rows 4 to 7 come from j1_3 sources and
        /// rows 10 to 26 from j2_3 sources, while rows 1, 2, 3, 8, 9, 17 and 18 are filled only by
        /// AddByrow. Unlike the Z layout, categories 71 and 72 share row 23, and categories 42, 62,
        /// 91, 92 and the 93x/941 group share row 26.
        /// </summary>
        private bool CreateDataZF(string name, string lsjbdm, int number, string lsgxdm,ref System.Data.DataTable dt)
        {
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm111, number), lsjbdm, 4);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm112 + OrOperator + xxlbdm113, number), lsjbdm, 5);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm113, number), lsjbdm, 6);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm12, number), lsjbdm, 7);
            // Row 12 repeats row 11's category with cxfldmnot11; the same pairing gives 16 after
            // 15, 20 after 19, 22 after 21 and 25 after 24.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm21, string.Empty, number), lsjbdm, 10);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, string.Empty, number), lsjbdm, 11);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, cxfldmnot11, number), lsjbdm, 12);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm23, string.Empty, number), lsjbdm, 13);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm24, string.Empty, number), lsjbdm, 14);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, string.Empty, number), lsjbdm, 15);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, cxfldmnot11, number), lsjbdm, 16);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + OrOperator + xxlbdm416, string.Empty, number), lsjbdm, 19);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + OrOperator + xxlbdm416, cxfldmnot11, number), lsjbdm, 20);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, string.Empty, number), lsjbdm, 21);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, cxfldmnot11, number), lsjbdm, 22);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm71 + OrOperator + xxlbdm72, string.Empty, number), lsjbdm, 23);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, string.Empty, number), lsjbdm, 24);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, cxfldmnot11, number), lsjbdm, 25);
            // Only z4b_1_2f routes row 26 through CreateDataQita; the other ZF tables use the
            // plain helper with the same merged category filter.
            if (name == "z4b_1_2f")
            {
                Addrow(ref dt, CreateDataQita(name, lsgxdm, xxlbdm42 + OrOperator + xxlbdm62 + OrOperator + xxlbdm91 + OrOperator + xxlbdm92 + OrOperator + xxlbdm931 + OrOperator + xxlbdm932 + OrOperator + xxlbdm933 + OrOperator + xxlbdm934 + OrOperator + xxlbdm941, string.Empty, number), lsjbdm, 26);
            }
            else
            {
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm42 + OrOperator + xxlbdm62 + OrOperator + xxlbdm91 + OrOperator + xxlbdm92 + OrOperator + xxlbdm931 + OrOperator + xxlbdm932 + OrOperator + xxlbdm933 + OrOperator + xxlbdm934 + OrOperator + xxlbdm941, string.Empty, number), lsjbdm, 26);
            }

            //计算统计行
            List<int> addlist = new List<int>();
            addlist.Add(4);
            addlist.Add(5);
            // Row 3 = rows 4 + 5, as in the Z layout; row 6 stays out.
            AddByrow(ref dt, 3, lsjbdm, addlist);
            addlist.Clear();
            addlist.Add(10);
            addlist.Add(11);
            addlist.Add(13);
            addlist.Add(14);
            // Row 9 adds rows 10, 11, 13 and 14 and must be filled before row 8 reads it below.
            // Row 12, the narrowed copy of row 11, is excluded.
            AddByrow(ref dt, 9, lsjbdm, addlist);
            addlist.Clear();
            addlist.Add(3);
            addlist.Add(7);
            AddByrow(ref dt, 2, lsjbdm, addlist);
            addlist.Clear();
            addlist.Add(9);
            addlist.Add(15);
            // Row 8 = row 9 + row 15; row 16, the narrowed copy of row 15, is excluded.
            AddByrow(ref dt, 8, lsjbdm, addlist);
            addlist.Clear();
            addlist.Add(19);
            addlist.Add(21);
            addlist.Add(23);
            // Row 17 adds rows 19, 21 and 23.
            AddByrow(ref dt, 17, lsjbdm, addlist);
            addlist.Clear();
            addlist.Add(20);
            addlist.Add(22);
            // Row 18 adds the narrowed rows 20 and 22. It sits beside row 17 and is not part of
            // the grand total.
            AddByrow(ref dt, 18, lsjbdm, addlist);
            //总计
            addlist.Clear();
            // The grand total adds rows 2, 8, 17, 24 and 26. Rows 18 and 25 are excluded.
            addlist.Add(2);
            addlist.Add(8);
            addlist.Add(17);
            addlist.Add(24);
            addlist.Add(26);
            AddByrow(ref dt, 1, lsjbdm, addlist);
            addlist.Clear();
            addlist = null;
            return true;
        }

        /// <summary>
        /// Returns one row of values for a relation code and category filter by combining the
        /// matching rows of j1_3 and j1_3f2. The array has number + 1 slots and slot 0 is never
        /// written. Slots up to 84 are written, so number must be at least 84 unless the early
        /// return is taken, or an IndexOutOfRangeException is thrown.
        /// </summary>
        private double[] CreateDataGaoXiaobylsgxdm_xxlbdm(string name, string lsgxdm, string xxlbdm, int number)
        {
            // Each condition is wrapped in leftbra and rightbra and the two are joined with and,
            // forming a DataTable.Select filter. An xxlbdm chain built with OrOperator stays
            // inside its own bracket pair.
            string sqlwhere = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra;
            double[] tempvalue = new double[number + 1];
            System.Data.DataRow dr = null;
            // A null source table is skipped, so the values can come from either table alone.
            if (DJDataTable[j1_3djname] != null)
            {
                System.Data.DataRow[] drs = DJDataTable[j1_3djname].Select(sqlwhere);
                dr = SumDataRow(drs);
            }
            System.Data.DataRow dr2 = null;
            if (DJDataTable[j1_3f2dj_z4name] != null)
            {
                System.Data.DataRow[] drs2 = DJDataTable[j1_3f2dj_z4name].Select(sqlwhere);
                dr2 = SumDataRow(drs2);
            }

            // With nothing from either table the all-zero array is returned, so its subtotal slots
            // are zero as well.
            if (dr == null && dr2 == null)
            {
                return tempvalue;
            }

            // Each slot adds the j1_3 field (suffix _4) to the j1_3f2 field (suffix _3). Slot and
            // field number match up to slot 24. From there they drift apart: slot 26 reads field
            // 25, slot 41 reads field 39 and slot 45 reads field 40.
            tempvalue[4] = GetRowData(dr, var_j1_3_4_4_var) + GetRowData(dr2, var_j1_3f2_4_3_var);
            tempvalue[5] = GetRowData(dr, var_j1_3_5_4_var) + GetRowData(dr2, var_j1_3f2_5_3_var);
            tempvalue[6] = GetRowData(dr, var_j1_3_6_4_var) + GetRowData(dr2, var_j1_3f2_6_3_var);
            tempvalue[7] = GetRowData(dr, var_j1_3_7_4_var) + GetRowData(dr2, var_j1_3f2_7_3_var);
            tempvalue[8] = GetRowData(dr, var_j1_3_8_4_var) + GetRowData(dr2, var_j1_3f2_8_3_var);
            tempvalue[9] = GetRowData(dr, var_j1_3_9_4_var) + GetRowData(dr2, var_j1_3f2_9_3_var);
            tempvalue[10] = GetRowData(dr, var_j1_3_10_4_var) + GetRowData(dr2, var_j1_3f2_10_3_var);
            tempvalue[11] = GetRowData(dr, var_j1_3_11_4_var) + GetRowData(dr2, var_j1_3f2_11_3_var);
            tempvalue[13] = GetRowData(dr, var_j1_3_13_4_var) + GetRowData(dr2, var_j1_3f2_13_3_var);
            tempvalue[14] = GetRowData(dr, var_j1_3_14_4_var) + GetRowData(dr2, var_j1_3f2_14_3_var);
            tempvalue[15] = GetRowData(dr, var_j1_3_15_4_var) + GetRowData(dr2, var_j1_3f2_15_3_var);
            tempvalue[16] = GetRowData(dr, var_j1_3_16_4_var) + GetRowData(dr2, var_j1_3f2_16_3_var);
            tempvalue[17] = GetRowData(dr, var_j1_3_17_4_var) + GetRowData(dr2, var_j1_3f2_17_3_var);
            tempvalue[18] = GetRowData(dr, var_j1_3_18_4_var) + GetRowData(dr2, var_j1_3f2_18_3_var);
            tempvalue[19] = GetRowData(dr, var_j1_3_19_4_var) + GetRowData(dr2, var_j1_3f2_19_3_var);
            tempvalue[20] = GetRowData(dr, var_j1_3_20_4_var) + GetRowData(dr2, var_j1_3f2_20_3_var);
            tempvalue[21] = GetRowData(dr, var_j1_3_21_4_var) + GetRowData(dr2, var_j1_3f2_21_3_var);
            tempvalue[22] = GetRowData(dr, var_j1_3_22_4_var) + GetRowData(dr2, var_j1_3f2_22_3_var);
            tempvalue[23] = GetRowData(dr, var_j1_3_23_4_var) + GetRowData(dr2, var_j1_3f2_23_3_var);
            tempvalue[24] = GetRowData(dr, var_j1_3_24_4_var) + GetRowData(dr2, var_j1_3f2_24_3_var);
            tempvalue[26] = GetRowData(dr, var_j1_3_25_4_var) + GetRowData(dr2, var_j1_3f2_25_3_var);
            tempvalue[27] = GetRowData(dr, var_j1_3_26_4_var) + GetRowData(dr2, var_j1_3f2_26_3_var);
            tempvalue[28] = GetRowData(dr, var_j1_3_27_4_var) + GetRowData(dr2, var_j1_3f2_27_3_var);
            tempvalue[29] = GetRowData(dr, var_j1_3_28_4_var) + GetRowData(dr2, var_j1_3f2_28_3_var);
            tempvalue[30] = GetRowData(dr, var_j1_3_29_4_var) + GetRowData(dr2, var_j1_3f2_29_3_var);

            tempvalue[32] = GetRowData(dr, var_j1_3_31_4_var) + GetRowData(dr2, var_j1_3f2_31_3_var);
            tempvalue[33] = GetRowData(dr, var_j1_3_32_4_var) + GetRowData(dr2, var_j1_3f2_32_3_var);
            tempvalue[34] = GetRowData(dr, var_j1_3_33_4_var) + GetRowData(dr2, var_j1_3f2_33_3_var);
            tempvalue[35] = GetRowData(dr, var_j1_3_34_4_var) + GetRowData(dr2, var_j1_3f2_34_3_var);
            tempvalue[36] = GetRowData(dr, var_j1_3_35_4_var) + GetRowData(dr2, var_j1_3f2_35_3_var);
            tempvalue[37] = GetRowData(dr, var_j1_3_36_4_var) + GetRowData(dr2, var_j1_3f2_36_3_var);
            tempvalue[38] = GetRowData(dr, var_j1_3_37_4_var) + GetRowData(dr2, var_j1_3f2_37_3_var);
            tempvalue[39] = GetRowData(dr, var_j1_3_38_4_var) + GetRowData(dr2, var_j1_3f2_38_3_var);
            tempvalue[41] = GetRowData(dr, var_j1_3_39_4_var) + GetRowData(dr2, var_j1_3f2_39_3_var);
            tempvalue[45] = GetRowData(dr, var_j1_3_40_4_var) + GetRowData(dr2, var_j1_3f2_40_3_var);
            tempvalue[46] = GetRowData(dr, var_j1_3_41_4_var) + GetRowData(dr2, var_j1_3f2_41_3_var);
            tempvalue[47] = GetRowData(dr, var_j1_3_42_4_var) + GetRowData(dr2, var_j1_3f2_42_3_var);
            tempvalue[48] = GetRowData(dr, var_j1_3_43_4_var) + GetRowData(dr2, var_j1_3f2_43_3_var);
            tempvalue[49] = GetRowData(dr, var_j1_3_44_4_var) + GetRowData(dr2, var_j1_3f2_44_3_var);
            tempvalue[50] = GetRowData(dr, var_j1_3_45_4_var) + GetRowData(dr2, var_j1_3f2_45_3_var);
            tempvalue[51] = GetRowData(dr, var_j1_3_46_4_var) + GetRowData(dr2, var_j1_3f2_46_3_var);
            tempvalue[52] = GetRowData(dr, var_j1_3_47_4_var) + GetRowData(dr2, var_j1_3f2_47_3_var);
            tempvalue[53] = GetRowData(dr, var_j1_3_48_4_var) + GetRowData(dr2, var_j1_3f2_48_3_var);
            tempvalue[54] = GetRowData(dr, var_j1_3_49_4_var) + GetRowData(dr2, var_j1_3f2_49_3_var);
            tempvalue[55] = GetRowData(dr, var_j1_3_50_4_var) + GetRowData(dr2, var_j1_3f2_50_3_var);
            tempvalue[58] = GetRowData(dr, var_j1_3_51_4_var) + GetRowData(dr2, var_j1_3f2_51_3_var);
            tempvalue[59] = GetRowData(dr, var_j1_3_52_4_var) + GetRowData(dr2, var_j1_3f2_52_3_var);
            tempvalue[60] = GetRowData(dr, var_j1_3_53_4_var) + GetRowData(dr2, var_j1_3f2_53_3_var);
            tempvalue[61] = GetRowData(dr, var_j1_3_54_4_var) + GetRowData(dr2, var_j1_3f2_54_3_var);
            tempvalue[62] = GetRowData(dr, var_j1_3_55_4_var) + GetRowData(dr2, var_j1_3f2_55_3_var);
            tempvalue[63] = GetRowData(dr, var_j1_3_56_4_var) + GetRowData(dr2, var_j1_3f2_56_3_var);
            tempvalue[64] = GetRowData(dr, var_j1_3_57_4_var) + GetRowData(dr2, var_j1_3f2_57_3_var);
            tempvalue[66] = GetRowData(dr, var_j1_3_58_4_var) + GetRowData(dr2, var_j1_3f2_58_3_var);
            // Slot 67 takes field 59 minus field 62 within each table, then adds the two
            // differences. For example, 50 - 8 and 20 - 2 give 60.
            tempvalue[67] = GetRowData(dr, var_j1_3_59_4_var) - GetRowData(dr, var_j1_3_62_4_var) + (GetRowData(dr2, var_j1_3f2_59_3_var) - GetRowData(dr2, var_j1_3f2_62_3_var));
            tempvalue[68] = GetRowData(dr, var_j1_3_60_4_var) + GetRowData(dr2, var_j1_3f2_60_3_var);
            tempvalue[69] = GetRowData(dr, var_j1_3_61_4_var) + GetRowData(dr2, var_j1_3f2_61_3_var);
            tempvalue[72] = GetRowData(dr, var_j1_3_65_4_var) + GetRowData(dr2, var_j1_3f2_65_3_var);
            tempvalue[73] = GetRowData(dr, var_j1_3_66_4_var) + GetRowData(dr2, var_j1_3f2_66_3_var);
            tempvalue[74] = GetRowData(dr, var_j1_3_68_4_var) + GetRowData(dr2, var_j1_3f2_68_3_var);
            tempvalue[75] = GetRowData(dr, var_j1_3_69_4_var) + GetRowData(dr2, var_j1_3f2_69_3_var);
            tempvalue[76] = GetRowData(dr, var_j1_3_70_4_var) + GetRowData(dr2, var_j1_3f2_70_3_var);
            tempvalue[77] = GetRowData(dr, var_j1_3_71_4_var) + GetRowData(dr2, var_j1_3f2_71_3_var);
            tempvalue[78] = GetRowData(dr, var_j1_3_72_4_var) + GetRowData(dr2, var_j1_3f2_72_3_var);

            // Slots 80, 81 and 82 read fields 64, 67 and 73. Slots 83 and 84 read fields 77 and 78
            // from j1_3 but fields 74 and 75 from j1_3f2.
            tempvalue[80] = GetRowData(dr, var_j1_3_64_4_var) + GetRowData(dr2, var_j1_3f2_64_3_var);
            tempvalue[81] = GetRowData(dr, var_j1_3_67_4_var) + GetRowData(dr2, var_j1_3f2_67_3_var);
            tempvalue[82] = GetRowData(dr, var_j1_3_73_4_var) + GetRowData(dr2, var_j1_3f2_73_3_var);
            tempvalue[83] = GetRowData(dr, var_j1_3_77_4_var) + GetRowData(dr2, var_j1_3f2_74_3_var);
            tempvalue[84] = GetRowData(dr, var_j1_3_78_4_var) + GetRowData(dr2, var_j1_3f2_75_3_var);
            // Subtotals are derived only after all reads, in dependency order: 71 and 79 before
            // 70, 70 before 2, and 2 before 1. Slot 11 is filled but not added into slot 3.
            tempvalue[3] = tempvalue[4] + tempvalue[5] + tempvalue[6] + tempvalue[7] + tempvalue[8] + tempvalue[9] + tempvalue[10];
            // Slot 12 adds slots 13 to 20 and 26 to 30. Filled slots 21 to 24 are not part of it.
            tempvalue[12] = tempvalue[13] + tempvalue[14] + tempvalue[15] + tempvalue[16] + tempvalue[17] + tempvalue[18] + tempvalue[19] + tempvalue[20] + tempvalue[26] + tempvalue[27] + tempvalue[28] + tempvalue[29] + tempvalue[30];
            // Slot 31 leaves out filled slots 47, 48, 53, 68 and 69. It also leaves out slots 40,
            // 42 to 44, 56, 57 and 65, which this method never writes.
            tempvalue[31] = tempvalue[32] + tempvalue[33] + tempvalue[34] + tempvalue[35] + tempvalue[36] + tempvalue[37] + tempvalue[38] + tempvalue[39] + tempvalue[41] + tempvalue[45] + tempvalue[46] + tempvalue[49] + tempvalue[50] + tempvalue[51] + tempvalue[52] + tempvalue[54] + tempvalue[55] + tempvalue[58] + tempvalue[59] + tempvalue[60] + tempvalue[61] + tempvalue[62] + tempvalue[63] + tempvalue[64] + tempvalue[66] + tempvalue[67];
            // Slot 71 adds slots 72 to 77; slot 78 is filled but enters no subtotal.
            tempvalue[71] = tempvalue[72] + tempvalue[73] + tempvalue[74] + tempvalue[75] + tempvalue[76] + tempvalue[77];
            tempvalue[79] = tempvalue[80] + tempvalue[81];
            // For example, slots 72 to 77 at 1 each with slot 80 = 2 and slot 81 = 3 give 71 = 6,
            // 79 = 5 and 70 = 11.
            tempvalue[70] = tempvalue[71] + tempvalue[79];
            tempvalue[2] = tempvalue[3] + tempvalue[12] + tempvalue[31] + tempvalue[70] + tempvalue[82];
            // Slot 1 = slot 2 + slot 83. Slot 82 enters through slot 2, and slot 84 enters no sum.
            tempvalue[1] = tempvalue[2] + tempvalue[83];
            return tempvalue;
        }

        /// <summary>
        /// Same shape as CreateDataGaoXiaobylsgxdm_xxlbdm but reads j2_3 and j2_3f and takes an
        /// optional third filter. An empty cxfldm leaves the third condition out; any other value
        /// becomes one more bracketed and-condition.
        /// </summary>
        private double[] CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(string name, string lsgxdm, string xxlbdm, string cxfldm, int number)
        {
            string sqlwhere = string.Empty;
            if (cxfldm != string.Empty)
            {
                // Three conditions, used by the cxfldmnot11 rows, which therefore match a subset
                // of the rows the two-condition filter for the same codes matches.
                sqlwhere = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra + and + leftbra + cxfldm + rightbra;
            }
            else
            {
                sqlwhere = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra;
            }
            // Again number + 1 slots with slot 84 the highest written, so number must be at least
            // 84 unless the early return is taken.
            double[] tempvalue = new double[number + 1];
            System.Data.DataRow dr = null;
            if (DJDataTable[j2_3djname] != null)
            {
                System.Data.DataRow[] drs = DJDataTable[j2_3djname].Select(sqlwhere);
                dr = SumDataRow(drs);
            }
            System.Data.DataRow dr2 = null;
            if (DJDataTable[j2_3fdj_z4name] != null)
            {
                System.Data.DataRow[] drs2 = DJDataTable[j2_3fdj_z4name].Select(sqlwhere);
                dr2 = SumDataRow(drs2);
            }
            // Both sources absent or unmatched: the all-zero array is returned.
            if (dr == null && dr2 == null)
            {
                return tempvalue;
            }

            // Each slot adds the j2_3 field (suffix _4) to the j2_3f field (suffix _3). Slot and
            // field match up to slot 23. Slots 25 to 52 sit one above their field and slots 54 to
            // 66 two above it. Slots 24 and 53 are never written.
            tempvalue[4] = GetRowData(dr, var_j2_3_4_4_var) + GetRowData(dr2, var_j2_3f_4_3_var);
            tempvalue[5] = GetRowData(dr, var_j2_3_5_4_var) + GetRowData(dr2, var_j2_3f_5_3_var);
            tempvalue[6] = GetRowData(dr, var_j2_3_6_4_var) + GetRowData(dr2, var_j2_3f_6_3_var);
            tempvalue[7] = GetRowData(dr, var_j2_3_7_4_var) + GetRowData(dr2, var_j2_3f_7_3_var);
            tempvalue[8] = GetRowData(dr, var_j2_3_8_4_var) + GetRowData(dr2, var_j2_3f_8_3_var);
            tempvalue[9] = GetRowData(dr, var_j2_3_9_4_var) + GetRowData(dr2, var_j2_3f_9_3_var);
            tempvalue[10] = GetRowData(dr, var_j2_3_10_4_var) + GetRowData(dr2, var_j2_3f_10_3_var);
            tempvalue[11] = GetRowData(dr, var_j2_3_11_4_var) + GetRowData(dr2, var_j2_3f_11_3_var);
            tempvalue[13] = GetRowData(dr, var_j2_3_13_4_var) + GetRowData(dr2, var_j2_3f_13_3_var);
            tempvalue[14] = GetRowData(dr, var_j2_3_14_4_var) + GetRowData(dr2, var_j2_3f_14_3_var);
            tempvalue[15] = GetRowData(dr, var_j2_3_15_4_var) + GetRowData(dr2, var_j2_3f_15_3_var);
            tempvalue[16] = GetRowData(dr, var_j2_3_16_4_var) + GetRowData(dr2, var_j2_3f_16_3_var);
            tempvalue[17] = GetRowData(dr, var_j2_3_17_4_var) + GetRowData(dr2, var_j2_3f_17_3_var);
            tempvalue[18] = GetRowData(dr, var_j2_3_18_4_var) + GetRowData(dr2, var_j2_3f_18_3_var);
            tempvalue[19] = GetRowData(dr, var_j2_3_19_4_var) + GetRowData(dr2, var_j2_3f_19_3_var);
            tempvalue[20] = GetRowData(dr, var_j2_3_20_4_var) + GetRowData(dr2, var_j2_3f_20_3_var);
            tempvalue[21] = GetRowData(dr, var_j2_3_21_4_var) + GetRowData(dr2, var_j2_3f_21_3_var);
            tempvalue[22] = GetRowData(dr, var_j2_3_22_4_var) + GetRowData(dr2, var_j2_3f_22_3_var);
            tempvalue[23] = GetRowData(dr, var_j2_3_23_4_var) + GetRowData(dr2, var_j2_3f_23_3_var);
            tempvalue[25] = GetRowData(dr, var_j2_3_24_4_var) + GetRowData(dr2, var_j2_3f_24_3_var);
            tempvalue[26] = GetRowData(dr, var_j2_3_25_4_var) + GetRowData(dr2, var_j2_3f_25_3_var);
            tempvalue[27] = GetRowData(dr, var_j2_3_26_4_var) + GetRowData(dr2, var_j2_3f_26_3_var);
            tempvalue[28] = GetRowData(dr, var_j2_3_27_4_var) + GetRowData(dr2, var_j2_3f_27_3_var);
            tempvalue[29] = GetRowData(dr, var_j2_3_28_4_var) + GetRowData(dr2, var_j2_3f_28_3_var);
            tempvalue[30] = GetRowData(dr, var_j2_3_29_4_var) + GetRowData(dr2, var_j2_3f_29_3_var);

            tempvalue[32] = GetRowData(dr, var_j2_3_31_4_var) + GetRowData(dr2, var_j2_3f_31_3_var);
            tempvalue[33] = GetRowData(dr, var_j2_3_32_4_var) + GetRowData(dr2, var_j2_3f_32_3_var);
            tempvalue[34] = GetRowData(dr, var_j2_3_33_4_var) + GetRowData(dr2, var_j2_3f_33_3_var);
            tempvalue[35] = GetRowData(dr, var_j2_3_34_4_var) + GetRowData(dr2, var_j2_3f_34_3_var);
            tempvalue[36] = GetRowData(dr, var_j2_3_35_4_var) + GetRowData(dr2, var_j2_3f_35_3_var);
            tempvalue[37] = GetRowData(dr, var_j2_3_36_4_var) + GetRowData(dr2, var_j2_3f_36_3_var);
            tempvalue[38] = GetRowData(dr, var_j2_3_37_4_var) + GetRowData(dr2, var_j2_3f_37_3_var);
            tempvalue[39] = GetRowData(dr, var_j2_3_38_4_var) + GetRowData(dr2, var_j2_3f_38_3_var);
            tempvalue[40] = GetRowData(dr, var_j2_3_39_4_var) + GetRowData(dr2, var_j2_3f_39_3_var);
            tempvalue[41] = GetRowData(dr, var_j2_3_40_4_var) + GetRowData(dr2, var_j2_3f_40_3_var);
            tempvalue[42] = GetRowData(dr, var_j2_3_41_4_var) + GetRowData(dr2, var_j2_3f_41_3_var);
            tempvalue[43] = GetRowData(dr, var_j2_3_42_4_var) + GetRowData(dr2, var_j2_3f_42_3_var);
            tempvalue[44] = GetRowData(dr, var_j2_3_43_4_var) + GetRowData(dr2, var_j2_3f_43_3_var);
            tempvalue[45] = GetRowData(dr, var_j2_3_44_4_var) + GetRowData(dr2, var_j2_3f_44_3_var);
            tempvalue[46] = GetRowData(dr, var_j2_3_45_4_var) + GetRowData(dr2, var_j2_3f_45_3_var);
            tempvalue[47] = GetRowData(dr, var_j2_3_46_4_var) + GetRowData(dr2, var_j2_3f_46_3_var);
            tempvalue[48] = GetRowData(dr, var_j2_3_47_4_var) + GetRowData(dr2, var_j2_3f_47_3_var);
            tempvalue[49] = GetRowData(dr, var_j2_3_48_4_var) + GetRowData(dr2, var_j2_3f_48_3_var);
            tempvalue[50] = GetRowData(dr, var_j2_3_49_4_var) + GetRowData(dr2, var_j2_3f_49_3_var);
            tempvalue[51] = GetRowData(dr, var_j2_3_50_4_var) + GetRowData(dr2, var_j2_3f_50_3_var);
            tempvalue[52] = GetRowData(dr, var_j2_3_51_4_var) + GetRowData(dr2, var_j2_3f_51_3_var);
            tempvalue[54] = GetRowData(dr, var_j2_3_52_4_var) + GetRowData(dr2, var_j2_3f_52_3_var);
            tempvalue[55] = GetRowData(dr, var_j2_3_53_4_var) + GetRowData(dr2, var_j2_3f_53_3_var);
            tempvalue[56] = GetRowData(dr, var_j2_3_54_4_var) + GetRowData(dr2, var_j2_3f_54_3_var);
            tempvalue[57] = GetRowData(dr, var_j2_3_55_4_var) + GetRowData(dr2, var_j2_3f_55_3_var);
            tempvalue[58] = GetRowData(dr, var_j2_3_56_4_var) + GetRowData(dr2, var_j2_3f_56_3_var);
            tempvalue[59] = GetRowData(dr, var_j2_3_57_4_var) + GetRowData(dr2, var_j2_3f_57_3_var);
            tempvalue[60] = GetRowData(dr, var_j2_3_58_4_var) + GetRowData(dr2, var_j2_3f_58_3_var);
            tempvalue[61] = GetRowData(dr, var_j2_3_59_4_var) + GetRowData(dr2, var_j2_3f_59_3_var);
            tempvalue[62] = GetRowData(dr, var_j2_3_60_4_var) + GetRowData(dr2, var_j2_3f_60_3_var);
            tempvalue[63] = GetRowData(dr, var_j2_3_61_4_var) + GetRowData(dr2, var_j2_3f_61_3_var);
            tempvalue[64] = GetRowData(dr, var_j2_3_62_4_var) + GetRowData(dr2, var_j2_3f_62_3_var);
            tempvalue[65] = GetRowData(dr, var_j2_3_63_4_var) + GetRowData(dr2, var_j2_3f_63_3_var);
            tempvalue[66] = GetRowData(dr, var_j2_3_64_4_var) + GetRowData(dr2, var_j2_3f_64_3_var);
            // Slot 67 takes field 65 minus field 68 per table and adds the two results. For
            // example, 40 - 5 and 10 - 1 give 44.
            tempvalue[67] = GetRowData(dr, var_j2_3_65_4_var) - GetRowData(dr, var_j2_3_68_4_var) + (GetRowData(dr2, var_j2_3f_65_3_var) - GetRowData(dr2, var_j2_3f_68_3_var));
            tempvalue[68] = GetRowData(dr, var_j2_3_66_4_var) + GetRowData(dr2, var_j2_3f_66_3_var);
            tempvalue[69] = GetRowData(dr, var_j2_3_67_4_var) + GetRowData(dr2, var_j2_3f_67_3_var);
            tempvalue[72] = GetRowData(dr, var_j2_3_71_4_var) + GetRowData(dr2, var_j2_3f_71_3_var);
            tempvalue[73] = GetRowData(dr, var_j2_3_72_4_var) + GetRowData(dr2, var_j2_3f_72_3_var);
            tempvalue[74] = GetRowData(dr, var_j2_3_74_4_var) + GetRowData(dr2, var_j2_3f_74_3_var);
            tempvalue[75] = GetRowData(dr, var_j2_3_75_4_var) + GetRowData(dr2, var_j2_3f_75_3_var);
            tempvalue[76] = GetRowData(dr, var_j2_3_76_4_var) + GetRowData(dr2, var_j2_3f_76_3_var);
            tempvalue[77] = GetRowData(dr, var_j2_3_77_4_var) + GetRowData(dr2, var_j2_3f_77_3_var);
            tempvalue[78] = GetRowData(dr, var_j2_3_78_4_var) + GetRowData(dr2, var_j2_3f_78_3_var);

            // Slots 80, 81 and 82 read fields 70, 73 and 79. Slots 83 and 84 read fields 83 and 84
            // from j2_3 but fields 80 and 81 from j2_3f.
            tempvalue[80] = GetRowData(dr, var_j2_3_70_4_var) + GetRowData(dr2, var_j2_3f_70_3_var);
            tempvalue[81] = GetRowData(dr, var_j2_3_73_4_var) + GetRowData(dr2, var_j2_3f_73_3_var);
            tempvalue[82] = GetRowData(dr, var_j2_3_79_4_var) + GetRowData(dr2, var_j2_3f_79_3_var);
            tempvalue[83] = GetRowData(dr, var_j2_3_83_4_var) + GetRowData(dr2, var_j2_3f_80_3_var);
            tempvalue[84] = GetRowData(dr, var_j2_3_84_4_var) + GetRowData(dr2, var_j2_3f_81_3_var);
            // The subtotal formulas are the same as in the j1_3 helper. Here filled slots 11, 21
            // to 23, 25, 40, 42 to 44, 47, 48, 56, 57, 65, 68, 69, 78 and 84 enter no sum.
            tempvalue[3] = tempvalue[4] + tempvalue[5] + tempvalue[6] + tempvalue[7] + tempvalue[8] + tempvalue[9] + tempvalue[10];
            tempvalue[12] = tempvalue[13] + tempvalue[14] + tempvalue[15] + tempvalue[16] + tempvalue[17] + tempvalue[18] + tempvalue[19] + tempvalue[20] + tempvalue[26] + tempvalue[27] + tempvalue[28] + tempvalue[29] + tempvalue[30];

            tempvalue[31] = tempvalue[32] + tempvalue[33] + tempvalue[34] + tempvalue[35] + tempvalue[36] + tempvalue[37] + tempvalue[38] + tempvalue[39] + tempvalue[41] + tempvalue[45] + tempvalue[46] + tempvalue[49] + tempvalue[50] + tempvalue[51] + tempvalue[52] + tempvalue[54] + tempvalue[55] + tempvalue[58] + tempvalue[59] + tempvalue[60] + tempvalue[61] + tempvalue[62] + tempvalue[63] + tempvalue[64] + tempvalue[66] + tempvalue[67];
            tempvalue[71] = tempvalue[72] + tempvalue[73] + tempvalue[74] + tempvalue[75] + tempvalue[76] + tempvalue[77];
            tempvalue[79] = tempvalue[80] + tempvalue[81];
            // Slot 70 needs slots 71 and 79 first, and slot 2 needs slot 70, so these lines keep
            // their order.
            tempvalue[70] = tempvalue[71] + tempvalue[79];
            tempvalue[2] = tempvalue[3] + tempvalue[12] + tempvalue[31] + tempvalue[70] + tempvalue[82];
            tempvalue[1] = tempvalue[2] + tempvalue[83];
            return tempvalue;
        }

        /// <summary>
        /// Starts from the plain j2_3 helper result. For z4b_1_2 or z4b_1_2f at level "1" or "2"
        /// only, it reads the combined j2_3 and j2_3f rows again and sets slot 67 to field 65 minus
        /// field 68 from each. Any other name or level code returns the plain result unchanged.
        /// </summary>
        private double[] CreateDataQita(string name, string lsgxdm, string xxlbdm, string lsjbdm,int number)
        { 
            double[] tempvalue = CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm, string.Empty,number);
            if (name == "z4b_1_2" || name == "z4b_1_2f")
            {
                if (lsjbdm == "1")
                {
                    // The filter has no third condition, the same string the plain helper builds
                    // when cxfldm is empty.
                    string sqlwhere = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra;
                    System.Data.DataRow dr = null;
                    if (DJDataTable[j2_3djname] != null)
                    {
                        System.Data.DataRow[] drs = DJDataTable[j2_3djname].Select(sqlwhere);
                        dr = SumDataRow(drs);
                    }
                    System.Data.DataRow dr2 = null;
                    if (DJDataTable[j2_3fdj_z4name] != null)
                    {
                        System.Data.DataRow[] drs2 = DJDataTable[j2_3fdj_z4name].Select(sqlwhere);
                       dr2 = SumDataRow(drs2);
                    }
                    // Written as four terms in sequence; it gives the same total as the bracketed
                    // pair of differences in the plain helper.
                    tempvalue[67] = GetRowData(dr, var_j2_3_65_4_var) - GetRowData(dr, var_j2_3_68_4_var) + GetRowData(dr2, var_j2_3f_65_3_var) - GetRowData(dr2, var_j2_3f_68_3_var);
                }
                else if (lsjbdm == "2")
                {
                    // The level "2" branch repeats the level "1" steps exactly.
                    string sqlwhere = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra;
                    System.Data.DataRow dr = null;
                    if (DJDataTable[j2_3djname] != null)
                    {
                        System.Data.DataRow[] drs = DJDataTable[j2_3djname].Select(sqlwhere);
                        dr = SumDataRow(drs);
                    }
                    System.Data.DataRow dr2 = null;
                    if (DJDataTable[j2_3fdj_z4name] != null)
                    {
                        System.Data.DataRow[] drs2 = DJDataTable[j2_3fdj_z4name].Select(sqlwhere);
                       dr2= SumDataRow(drs2);
                    }
                    tempvalue[67] = GetRowData(dr, var_j2_3_65_4_var) - GetRowData(dr, var_j2_3_68_4_var) + GetRowData(dr2, var_j2_3f_65_3_var) - GetRowData(dr2, var_j2_3f_68_3_var);
                }
            }
            // For any other table name the array is the plain helper's result.
            return tempvalue;
        }
        #endregion 综合单表


        #region 综合汇总表
        /// <summary>
        /// 全国使用，得到汇总综合单表的数据
        /// </summary>
        /// <returns></returns>
        protected override bool GetZBDataFinal()
        {
            //添加生成综合单表的列表数据
            ZbbuildinfoZ.Clear();
            // Replaces the Z plan with combined entries only and builds them into the existing
            // DataSave. The entries are z4b_1_2$0 from its two levels, z4b_1 per level from
            // z4b_1_1 and z4b_1_2, z4b_1$0, then z4b per level and z4b$0. Every source not built
            // here is a level table that GetZBData_ex stores. No key here occurs in the
            // constructor plan, and there is no catch, so an exception propagates to the caller.
            List<string> tempsource = new List<string>();
            //情况表
            tempsource.Add("z4b_1_2$2");
            tempsource.Add("z4b_1_2$1");
            ZbbuildinfoZ.Add("z4b_1_2$0", new ZBInfodetial("z4b_1_2", "0", tempsource, false));
            tempsource.Clear();
          
            //情况表汇总
            tempsource.Add("z4b_1_1$2");
            tempsource.Add("z4b_1_2$2");
            // z4b_1 at level "2" adds the level "2" tables of z4b_1_1 and z4b_1_2; the level "1"
            // entry below does the same for level "1".
            ZbbuildinfoZ.Add("z4b_1$2", new ZBInfodetial("z4b_1", "2", tempsource, false));
            tempsource.Clear();
            tempsource.Add("z4b_1_1$1");
            tempsource.Add("z4b_1_2$1");
            ZbbuildinfoZ.Add("z4b_1$1", new ZBInfodetial("z4b_1", "1", tempsource, false));
            tempsource.Clear();
            tempsource.Add("z4b_1$1");
            tempsource.Add("z4b_1$2");
            // z4b_1$0 lists the two entries just added, so it comes after them in the plan.
            ZbbuildinfoZ.Add("z4b_1$0", new ZBInfodetial("z4b_1", "0", tempsource, false));
            tempsource.Clear();
            tempsource.Add("z4b_1$2");
            tempsource.Add("z4b_2$2");
            tempsource.Add("z4b_3$2");
            // z4b$2 adds three level "2" tables.
            ZbbuildinfoZ.Add("z4b$2", new ZBInfodetial("z4b", "2", tempsource, false));
            tempsource.Clear();
            tempsource.Add("z4b_1$1");
            tempsource.Add("z4b_2$1");
            // z4b$1 adds only two tables because z4b_3 has no level "1" table.
            ZbbuildinfoZ.Add("z4b$1", new ZBInfodetial("z4b", "1", tempsource, false));
            tempsource.Clear();
            tempsource.Add("z4b$1");
            tempsource.Add("z4b$2");
            // Level "0" of z4b combines its level "1" and level "2" tables, mirroring z4b_1$0.
            ZbbuildinfoZ.Add("z4b$0", new ZBInfodetial("z4b", "0", tempsource, false));
            tempsource.Clear();
            //循环建立表格
            System.Data.DataTable tempdt;
            // Every entry goes through CreateDataByAdd; the relation-code path is not used here.
            foreach (string ztbh in ZbbuildinfoZ.Keys)
            {
                tempdt = null;

                //建立表格 
                if (!CreateTable(ZbbuildinfoZ[ztbh].Tablenamedetial, IndicatorCount, out tempdt))
                {
                    return false;
                }
                //使用已经生成的表格生成 
                if (!CreateDataByAdd(ZbbuildinfoZ[ztbh].Tablenamedetial, ZbbuildinfoZ[ztbh].LevelCode, IndicatorCount, ZbbuildinfoZ[ztbh].Addtablename, ref tempdt))
                {
                    return false;
                }
                // Same null guard as GetZBData_ex.
                if (tempdt == null)
                {
                    return false;
                }
                // Keys such as "z4b$0" are new, but a second call without a fresh GetZBData_ex run
                // would repeat them, and Dictionary.Add would throw.
                DataSave.Add(ZbbuildinfoZ[ztbh].Tablenamedetial + '$' + ZbbuildinfoZ[ztbh].LevelCode, tempdt);

            }

            //添加生成综合单表的列表数据
            ZbbuildinfoZF.Clear();
            //情况表
            tempsource.Add("z4b_1_2f$2");
            // The ZF plan is rebuilt the same way with 'f' table names. It mirrors the Z entries
            // one for one, including the two-table z4bf$1.
            tempsource.Add("z4b_1_2f$1");
            ZbbuildinfoZF.Add("z4b_1_2f$0", new ZBInfodetial("z4b_1_2f", "0", tempsource, false));
            tempsource.Clear();
            //情况表汇总
            tempsource.Add("z4b_1_1f$2");
            tempsource.Add("z4b_1_2f$2");
            ZbbuildinfoZF.Add("z4b_1f$2", new ZBInfodetial("z4b_1f", "2", tempsource, false));
            tempsource.Clear();
            tempsource.Add("z4b_1_1f$1");
            tempsource.Add("z4b_1_2f$1");
            ZbbuildinfoZF.Add("z4b_1f$1", new ZBInfodetial("z4b_1f", "1", tempsource, false));
            tempsource.Clear();
            tempsource.Add("z4b_1f$1");
            tempsource.Add("z4b_1f$2");
            ZbbuildinfoZF.Add("z4b_1f$0", new ZBInfodetial("z4b_1f", "0", tempsource, false));
            tempsource.Clear();
            tempsource.Add("z4b_1f$2");
            tempsource.Add("z4b_2f$2");
            tempsource.Add("z4b_3f$2");
            // z4bf$2 adds three level "2" ZF tables, like z4b$2.
            ZbbuildinfoZF.Add("z4bf$2", new ZBInfodetial("z4bf", "2", tempsource, false));
            tempsource.Clear();
            tempsource.Add("z4b_1f$1");
            tempsource.Add("z4b_2f$1");
            ZbbuildinfoZF.Add("z4bf$1", new ZBInfodetial("z4bf", "1", tempsource, false));
            tempsource.Clear();
            tempsource.Add("z4bf$1");
            tempsource.Add("z4bf$2");
            ZbbuildinfoZF.Add("z4bf$0", new ZBInfodetial("z4bf", "0", tempsource, false));
            tempsource.Clear();
            
            //循环建立表格
            System.Data.DataTable tempfdt;
            // ZF tables are sized by IndicatorFormulaCount and also combined only through
            // CreateDataByAdd.
            foreach (string ztbh in ZbbuildinfoZF.Keys)
            {
                tempfdt = null;
                //建立表格 
                if (!CreateTable(ZbbuildinfoZF[ztbh].Tablenamedetial, IndicatorFormulaCount, out tempfdt))
                {
                    return false;
                }
                //使用已经生成的表格生成 
                if (!CreateDataByAdd(ZbbuildinfoZF[ztbh].Tablenamedetial, ZbbuildinfoZF[ztbh].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[ztbh].Addtablename, ref tempfdt))
                {
                    return false;
                }

                if (tempfdt == null)
                {
                    return false;
                }
                // Stored under ZF keys such as "z4bf$0".
                DataSave.Add(ZbbuildinfoZF[ztbh].Tablenamedetial + '$' + ZbbuildinfoZF[ztbh].LevelCode, tempfdt);

            }
            // Reached only when every Z and ZF combined table has been stored.
            return true;
        }

         
        /// <summary>
        /// 省级和地市使用，得到汇总综合单表的数据
        /// </summary>
        /// <returns></returns>
        protected override bool GetZBProvinceCityDataFinal()
        {
            //添加生成综合单表的列表数据
            ZbbuildinfoZ.Clear();
            // Builds exactly the same Z and ZF entries as GetZBDataFinal and stores them the same
            // way, with the same requirements. The only difference is which override a caller
            // invokes.
            List<string> tempsource = new List<string>();
            //情况表
            tempsource.Add("z4b_1_2$2");
            tempsource.Add("z4b_1_2$1");
            ZbbuildinfoZ.Add("z4b_1_2$0", new ZBInfodetial("z4b_1_2", "0", tempsource, false));
            tempsource.Clear();
            //情况表汇总
            tempsource.Add("z4b_1_1$2");
            tempsource.Add("z4b_1_2$2");
            ZbbuildinfoZ.Add("z4b_1$2", new ZBInfodetial("z4b_1", "2", tempsource, false));
            tempsource.Clear();
            tempsource.Add("z4b_1_1$1");
            tempsource.Add("z4b_1_2$1");
            ZbbuildinfoZ.Add("z4b_1$1", new ZBInfodetial("z4b_1", "1", tempsource, false));
            tempsource.Clear();
            tempsource.Add("z4b_1$1");
            tempsource.Add("z4b_1$2");
            ZbbuildinfoZ.Add("z4b_1$0", new ZBInfodetial("z4b_1", "0", tempsource, false));
            tempsource.Clear();
            tempsource.Add("z4b_1$2");
            tempsource.Add("z4b_2$2");
            tempsource.Add("z4b_3$2");
            // As in GetZBDataFinal, z4b$2 adds three level "2" tables and z4b$1 adds two.
            ZbbuildinfoZ.Add("z4b$2", new ZBInfodetial("z4b", "2", tempsource, false));
            tempsource.Clear();
            tempsource.Add("z4b_1$1");
            tempsource.Add("z4b_2$1");
            ZbbuildinfoZ.Add("z4b$1", new ZBInfodetial("z4b", "1", tempsource, false));
            tempsource.Clear();
            tempsource.Add("z4b$1");
            tempsource.Add("z4b$2");
            ZbbuildinfoZ.Add("z4b$0", new ZBInfodetial("z4b", "0", tempsource, false));
            tempsource.Clear();
            //循环建立表格
            System.Data.DataTable tempdt;
            // Each entry is created with IndicatorCount and combined by CreateDataByAdd.
            foreach (string ztbh in ZbbuildinfoZ.Keys)
            {
                tempdt = null;

                //建立表格 
                if (!CreateTable(ZbbuildinfoZ[ztbh].Tablenamedetial, IndicatorCount, out tempdt))
                {
                    return false;
                }
                //使用已经生成的表格生成 
                if (!CreateDataByAdd(ZbbuildinfoZ[ztbh].Tablenamedetial, ZbbuildinfoZ[ztbh].LevelCode, IndicatorCount, ZbbuildinfoZ[ztbh].Addtablename, ref tempdt))
                {
                    return false;
                }
                if (tempdt == null)
                {
                    return false;
                }
                // Keys match those GetZBDataFinal stores, so running both overrides on the same
                // DataSave would make Add throw.
                DataSave.Add(ZbbuildinfoZ[ztbh].Tablenamedetial + '$' + ZbbuildinfoZ[ztbh].LevelCode, tempdt);

            }

            //添加生成综合单表的列表数据
            ZbbuildinfoZF.Clear();
            //情况表
            tempsource.Add("z4b_1_2f$2");
            tempsource.Add("z4b_1_2f$1");
            ZbbuildinfoZF.Add("z4b_1_2f$0", new ZBInfodetial("z4b_1_2f", "0", tempsource, false));
            tempsource.Clear();
            //情况表汇总
            tempsource.Add("z4b_1_1f$2");
            tempsource.Add("z4b_1_2f$2");
            ZbbuildinfoZF.Add("z4b_1f$2", new ZBInfodetial("z4b_1f", "2", tempsource, false));
            tempsource.Clear();
            tempsource.Add("z4b_1_1f$1");
            tempsource.Add("z4b_1_2f$1");
            ZbbuildinfoZF.Add("z4b_1f$1", new ZBInfodetial("z4b_1f", "1", tempsource, false));
            tempsource.Clear();
            tempsource.Add("z4b_1f$1");
            tempsource.Add("z4b_1f$2");
            ZbbuildinfoZF.Add("z4b_1f$0", new ZBInfodetial("z4b_1f", "0", tempsource, false));
            tempsource.Clear();
            tempsource.Add("z4b_1f$2");
            tempsource.Add("z4b_2f$2");
            tempsource.Add("z4b_3f$2");
            ZbbuildinfoZF.Add("z4bf$2", new ZBInfodetial("z4bf", "2", tempsource, false));
            tempsource.Clear();
            tempsource.Add("z4b_1f$1");
            tempsource.Add("z4b_2f$1");
            ZbbuildinfoZF.Add("z4bf$1", new ZBInfodetial("z4bf", "1", tempsource, false));
            tempsource.Clear();
            tempsource.Add("z4bf$1");
            tempsource.Add("z4bf$2");
            ZbbuildinfoZF.Add("z4bf$0", new ZBInfodetial("z4bf", "0", tempsource, false));
            tempsource.Clear();

            //循环建立表格
            System.Data.DataTable tempfdt;
            // The ZF loop mirrors the Z loop with IndicatorFormulaCount.
            foreach (string ztbh in ZbbuildinfoZF.Keys)
            {
                tempfdt = null;
                //建立表格 
                if (!CreateTable(ZbbuildinfoZF[ztbh].Tablenamedetial, IndicatorFormulaCount, out tempfdt))
                {
                    return false;
                }
                //使用已经生成的表格生成 
                if (!CreateDataByAdd(ZbbuildinfoZF[ztbh].Tablenamedetial, ZbbuildinfoZF[ztbh].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[ztbh].Addtablename, ref tempfdt))
                {
                    return false;
                }

                if (tempfdt == null)
                {
                    return false;
                }
                DataSave.Add(ZbbuildinfoZF[ztbh].Tablenamedetial + '$' + ZbbuildinfoZF[ztbh].LevelCode, tempfdt);

            }
            // True only after all combined Z and ZF tables are stored.
            return true;
        }
        #endregion
    }
}
