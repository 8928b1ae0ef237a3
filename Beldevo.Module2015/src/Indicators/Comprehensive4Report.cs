/*
 * Builds the z4j indicator tables and a parallel set with an f suffix as DataTables, stored in
 * DataSave under keys of the form table$level. The constructor registers one ZBInfodetial per
 * table and level. Entries with Buildway true are filled row by row from four source tables that
 * GetJBDJData loads into DJDataTable. The other entries are combined by CreateDataByAdd from the
 * tables named in their list. Row values come from DataTable.Select filters on a relation code, a
 * school-type code and an optional cxfldm code, and total rows are then built with AddByrow. The
 * two Final overrides swap in higher-level combined entries and add them to the DataSave that
 * GetZBData_ex filled.
 */
using IxvoLia.JTableLibUnity;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using AnnualReport.SSXML.Config;

namespace Beldevo.Module2015.Indicators
{
    /// <summary>
    /// 综合4J表
    /// </summary>
    public class Comprehensive4Report : ZBBase
    {
        /// <summary>
        /// Only the catch block of GetZBData_ex uses this logger, to record the exception before
        /// that method returns false.
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(Comprehensive4Report));

        /// <summary>
        /// All seven arguments go unchanged to the ZBBase constructor; the body only sets the
        /// indicator code and fills the two build-entry dictionaries that GetZBData_ex walks.
        /// </summary>
        public Comprehensive4Report(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef)
        {
            IndicatorCode = "z4j";
            // Each key is a table name, a '$' and a level code, the same form GetZBData_ex uses
            // for DataSave keys. Entries whose last argument is true carry a ZBBase relation code
            // and are computed directly from the source tables.
            ZbbuildinfoZ = new Dictionary<string, ZBInfodetial>();
            // Level 1 entries take an lsgxdm1x code and level 2 entries the matching lsgxdm2x
            // code: 11 and 21 for z4j_1_1, 12 and 22 for z4j_1_2, 14 and 24 for z4j_2.
            ZbbuildinfoZ.Add("z4j_1_1$1", new ZBInfodetial("z4j_1_1", "1", ZBBase.lsgxdm11, true));
            ZbbuildinfoZ.Add("z4j_1_1$2", new ZBInfodetial("z4j_1_1", "2", ZBBase.lsgxdm21, true));
            ZbbuildinfoZ.Add("z4j_1_2$1", new ZBInfodetial("z4j_1_2", "1", ZBBase.lsgxdm12, true));
            ZbbuildinfoZ.Add("z4j_1_2$2", new ZBInfodetial("z4j_1_2", "2", ZBBase.lsgxdm22, true));
            ZbbuildinfoZ.Add("z4j_2$1", new ZBInfodetial("z4j_2", "1", ZBBase.lsgxdm14, true));
            ZbbuildinfoZ.Add("z4j_2$2", new ZBInfodetial("z4j_2", "2", ZBBase.lsgxdm24, true));
            // z4j_3 is registered for level 2 only, with lsgxdm25, so no level 1 or level 0 table
            // of that name is built by GetZBData_ex.
            ZbbuildinfoZ.Add("z4j_3$2", new ZBInfodetial("z4j_3", "2", ZBBase.lsgxdm25, true));

            // Level 0 entries pass false and a list of DataSave-style keys instead of a relation
            // code, which sends them to CreateDataByAdd. Each is inserted after the level 1 and
            // level 2 entries it names.
            List<string> addTableNames = new List<string>();
            addTableNames.Add("z4j_1_1$2");
            addTableNames.Add("z4j_1_1$1");
            // z4j_1_1$0 lists z4j_1_1$2 and z4j_1_1$1. z4j_1_2 gets no level 0 entry here; the
            // Final overrides add z4j_1_2$0.
            ZbbuildinfoZ.Add("z4j_1_1$0", new ZBInfodetial("z4j_1_1", "0", addTableNames, false));
            addTableNames.Clear();

            addTableNames.Add("z4j_2$2");
            addTableNames.Add("z4j_2$1");
            ZbbuildinfoZ.Add("z4j_2$0", new ZBInfodetial("z4j_2", "0", addTableNames, false));
            addTableNames.Clear();

            // The f entries mirror the ones above name for name, with an f suffix and the same
            // relation codes. GetZBData_ex builds them with IndicatorFormulaCount columns and with
            // CreateDataZF instead of CreateDataZ.
            ZbbuildinfoZF = new Dictionary<string, ZBInfodetial>();
            ZbbuildinfoZF.Add("z4j_1_1f$1", new ZBInfodetial("z4j_1_1f", "1", ZBBase.lsgxdm11, true));
            ZbbuildinfoZF.Add("z4j_1_1f$2", new ZBInfodetial("z4j_1_1f", "2", ZBBase.lsgxdm21, true));
            ZbbuildinfoZF.Add("z4j_1_2f$1", new ZBInfodetial("z4j_1_2f", "1", ZBBase.lsgxdm12, true));
            ZbbuildinfoZF.Add("z4j_1_2f$2", new ZBInfodetial("z4j_1_2f", "2", ZBBase.lsgxdm22, true));
            ZbbuildinfoZF.Add("z4j_2f$1", new ZBInfodetial("z4j_2f", "1", ZBBase.lsgxdm14, true));
            ZbbuildinfoZF.Add("z4j_2f$2", new ZBInfodetial("z4j_2f", "2", ZBBase.lsgxdm24, true));
            ZbbuildinfoZF.Add("z4j_3f$2", new ZBInfodetial("z4j_3f", "2", ZBBase.lsgxdm25, true));


            addTableNames.Add("z4j_1_1f$2");
            addTableNames.Add("z4j_1_1f$1");
            // As in the first set, the f level 0 entries are registered only for z4j_1_1f and
            // z4j_2f, each after the level 2 and level 1 entries it lists.
            ZbbuildinfoZF.Add("z4j_1_1f$0", new ZBInfodetial("z4j_1_1f", "0", addTableNames, false));
            addTableNames.Clear();

            addTableNames.Add("z4j_2f$2");
            addTableNames.Add("z4j_2f$1");
            ZbbuildinfoZF.Add("z4j_2f$0", new ZBInfodetial("z4j_2f", "0", addTableNames, false));
            addTableNames.Clear();

            addTableNames = null;

        }

        /// <summary>
        /// Runs in two passes, first over ZbbuildinfoZ and then over ZbbuildinfoZF, and returns
        /// false at the first step that reports false. Each finished table is stored in DataSave
        /// under the same table$level form that the level 0 entries list.
        /// </summary>
        protected override bool GetZBData_ex()
        {
            try
            {
                // The row builders read DJDataTable, so the source tables have to be loaded before
                // any entry is computed.
                if (!this.GetJBDJData())
                {
                    return false;
                }

                // DataSave is replaced with an empty dictionary on every call, which drops the
                // tables of any earlier run. A duplicate key would make Add throw, and the catch
                // below turns that into false.
                DataSave = new Dictionary<string, DataTable>();
                foreach (var key in ZbbuildinfoZ.Keys)
                {
                    DataTable dtTable = null;
                    // CreateTable gives a fresh table for this entry's name, sized by
                    // IndicatorCount. The same count goes to the fill method, and the row builders
                    // allocate arrays one longer than it.
                    if (!CreateTable(ZbbuildinfoZ[key].Tablenamedetial, IndicatorCount, out dtTable))
                    {
                        return false;
                    }

                    // Buildway true means the entry carries a relation code and is computed from
                    // the source tables. False means it carries a list of table keys to combine.
                    if (ZbbuildinfoZ[key].Buildway)
                    {
                        if (!this.CreateDataZ(ZbbuildinfoZ[key].Tablenamedetial, ZbbuildinfoZ[key].LevelCode, IndicatorCount, ZbbuildinfoZ[key].RelationCode, ref dtTable))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Level 0 entries combine the level tables named in Addtablename, for
                        // example z4j_2$2 and z4j_2$1 for z4j_2$0.
                        if (!this.CreateDataByAdd(ZbbuildinfoZ[key].Tablenamedetial, ZbbuildinfoZ[key].LevelCode, IndicatorCount, ZbbuildinfoZ[key].Addtablename, ref dtTable))
                        {
                            return false;
                        }
                    }

                    // The fill methods receive the table by ref and could replace it, so the
                    // result is checked again after they return.
                    if (dtTable == null)
                    {
                        return false;
                    }

                    // The key rebuilt from Tablenamedetial and LevelCode matches the dictionary
                    // key, for example z4j_2$1; the char '$' is appended as text.
                    DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial + '$' + ZbbuildinfoZ[key].LevelCode, dtTable);
                }


                // The f keys differ from the first pass only by the f suffix, so both sets share
                // DataSave without clashing.
                foreach (var key in ZbbuildinfoZF.Keys)
                {
                    DataTable dtTable = null;
                    // IndicatorFormulaCount sizes both the f table and the arrays that the row
                    // builders return for it.
                    if (!CreateTable(ZbbuildinfoZF[key].Tablenamedetial, IndicatorFormulaCount, out dtTable))
                    {
                        return false;
                    }

                    if (ZbbuildinfoZF[key].Buildway)
                    {
                        if (!this.CreateDataZF(ZbbuildinfoZF[key].Tablenamedetial, ZbbuildinfoZF[key].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[key].RelationCode, ref dtTable))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Level 0 f entries combine the level 2 and level 1 f tables named in
                        // their list.
                        if (!this.CreateDataByAdd(ZbbuildinfoZF[key].Tablenamedetial, ZbbuildinfoZF[key].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[key].Addtablename, ref dtTable))
                        {
                            return false;
                        }
                    }

                    if (dtTable == null)
                    {
                        return false;
                    }

                    DataSave.Add(ZbbuildinfoZF[key].Tablenamedetial + '$' + ZbbuildinfoZF[key].LevelCode, dtTable);
                }


                return true;
            }
            catch (Exception er)
            {
                // Any exception from loading, the row builders or DataSave.Add ends here and is
                // logged instead of thrown. This includes an index past the end of a value array
                // when the column count is too small.
                log.Error("获取综4简表数据出现错误", er);
                return false;
            }

        }



        /// <summary>
        /// 获取基本单据数据
        /// </summary>
        /// <returns></returns>
        private bool GetJBDJData()
        {


            // Each source table is fetched by its ZBBase name for the current RegionCode over
            // Conn. A null result is stored as it is, and every row builder tests its DJDataTable
            // entry for null before selecting from it.
            j1_3table = this.ZbDataAccess.SelectDJB(j1_3djname, RegionCode, Conn);

            j1_3f2table = this.ZbDataAccess.SelectDJB(j1_3f2dj_z4name, RegionCode, Conn);



            j2_3table = this.ZbDataAccess.SelectDJB(j2_3djname, RegionCode, Conn);

            j2_3ftable = this.ZbDataAccess.SelectDJB(j2_3fdj_z4name, RegionCode, Conn);


            // The dictionary is keyed by the same name fields the row builders use to look the
            // tables up, so the four names must differ or Add throws.
            DJDataTable = new Dictionary<string, DataTable>();

            DJDataTable.Add(j1_3djname, j1_3table);
            DJDataTable.Add(j1_3f2dj_z4name, j1_3f2table);

            DJDataTable.Add(j2_3djname, j2_3table);
            DJDataTable.Add(j2_3fdj_z4name, j2_3ftable);


            // Always reports success. The row builders' null checks cover a table that came back
            // null, and an exception here reaches the catch in GetZBData_ex.
            return true;

        }

        /// <summary>
        /// 组装综4简表数据
        /// </summary>
        /// <param name="name">结果表名</param>
        /// <param name="lsjbdm">级别代码</param>
        /// <param name="number">列数</param>
        /// <param name="lsgxdm">隶属关系代码</param>
        /// <param name="dt">结果表</param>
        /// <returns>是否成功</returns>
        private bool CreateDataZ(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {

            //普通高校
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm111, number), lsjbdm, 4);


            // Fills one z4j table for one level. Rows 4 to 7 come from the j1_3 source tables,
            // rows 9 to 32 from the j2_3 ones, and the remaining rows are totals built at the end.
            // Row 5 covers xxlbdm112 or xxlbdm113, so row 6 (xxlbdm113 alone) is part of row 5 and
            // is left out of every total.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm112 + ZBBase.OrOperator + ZBBase.xxlbdm113, number), lsjbdm, 5);


            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm113, number), lsjbdm, 6);

            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm12, number), lsjbdm, 7);


            //非高校
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm21, string.Empty, number), lsjbdm, 9);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, string.Empty, number), lsjbdm, 10);

            // Row 11 repeats row 10's filter with cxfldmnot11 added as a third clause, so it is a
            // subset of row 10. Like rows 17, 19, 23 and 29, it appears in no total list.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, ZBBase.cxfldmnot11, number), lsjbdm, 11);


            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm23, string.Empty, number), lsjbdm, 12);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm24, string.Empty, number), lsjbdm, 13);


            // Rows 1, 2, 3, 8, 14, 15, 21 and 25 get no builder call; they are set from other rows
            // by AddByrow below.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, string.Empty, number), lsjbdm, 16);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, ZBBase.cxfldmnot11, number), lsjbdm, 17);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.OrOperator + ZBBase.xxlbdm416, string.Empty, number), lsjbdm, 18);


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

            // Only z4j_1_2 goes through CreateDataQita for row 32; every other table name uses the
            // plain non-college builder with the same combined filter.
            if (name == "z4j_1_2")
            {
                Addrow(ref dt, CreateDataQita(name, lsgxdm, ZBBase.xxlbdm931 + ZBBase.OrOperator + ZBBase.xxlbdm932 + ZBBase.OrOperator + ZBBase.xxlbdm933 + ZBBase.OrOperator + ZBBase.xxlbdm934 + ZBBase.OrOperator + ZBBase.xxlbdm941, lsjbdm, number), lsjbdm, 32);
            }
            else
            {
                // Five codes are joined by ZBBase.OrOperator into one school-type clause. A unit
                // matching any of them is selected once by DataTable.Select.
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm931 + ZBBase.OrOperator + ZBBase.xxlbdm932 + ZBBase.OrOperator + ZBBase.xxlbdm933 + ZBBase.OrOperator + ZBBase.xxlbdm934 + ZBBase.OrOperator + ZBBase.xxlbdm941, string.Empty, number), lsjbdm, 32);
            }



            //汇总
            List<int> srowarr = new List<int>();
            // Totals are built bottom-up, so the order matters. Row 3 (rows 4 and 5) and row 15
            // (rows 16 and 18) are filled before rows 2 and 14 use them, and row 1 comes last.
            srowarr.Add(4);
            srowarr.Add(5);
            this.AddByrow(ref dt, 3, lsjbdm, srowarr);


            srowarr.Clear();
            srowarr.Add(16);
            srowarr.Add(18);
            this.AddByrow(ref dt, 15, lsjbdm, srowarr);

            srowarr.Clear();
            srowarr.Add(3);
            srowarr.Add(7);
            this.AddByrow(ref dt, 2, lsjbdm, srowarr);


            srowarr.Clear();
            srowarr.Add(9);
            srowarr.Add(10);
            srowarr.Add(12);
            srowarr.Add(13);
            // Row 8 takes rows 9, 10, 12 and 13, leaving out the cxfldmnot11 subset in row 11.
            this.AddByrow(ref dt, 8, lsjbdm, srowarr);


            srowarr.Clear();
            srowarr.Add(15);
            srowarr.Add(20);
            this.AddByrow(ref dt, 14, lsjbdm, srowarr);


            srowarr.Clear();
            srowarr.Add(22);
            srowarr.Add(24);
            this.AddByrow(ref dt, 21, lsjbdm, srowarr);


            srowarr.Clear();
            srowarr.Add(26);
            srowarr.Add(27);
            this.AddByrow(ref dt, 25, lsjbdm, srowarr);


            srowarr.Clear();
            srowarr.Add(2);
            srowarr.Add(8);
            srowarr.Add(14);
            srowarr.Add(21);
            srowarr.Add(25);
            srowarr.Add(28);
            srowarr.Add(30);
            srowarr.Add(31);
            srowarr.Add(32);
            // Row 1 is the sum of rows 2, 8, 14, 21, 25, 28, 30, 31 and 32. Rows 26 and 27 reach
            // it only through row 25, and row 20 only through row 14.
            this.AddByrow(ref dt, 1, lsjbdm, srowarr);

            srowarr.Clear();
            srowarr = null;

            return true;
        }

        /// <summary>
        /// Follows the same scheme as CreateDataZ with the f row layout: college rows 4 to 7,
        /// non-college rows 10 to 16 and 19 to 26, and totals afterwards. Rows 6, 12, 16, 20, 22
        /// and 25 are subsets of other rows. Rows 20 and 22 are gathered only into row 18, which
        /// stays out of row 1.
        /// </summary>
        private bool CreateDataZF(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {

            //普通高校
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm111, number), lsjbdm, 4);


            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm112 + ZBBase.OrOperator + ZBBase.xxlbdm113, number), lsjbdm, 5);


            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm113, number), lsjbdm, 6);

            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm12, number), lsjbdm, 7);


            //非高校
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm21, string.Empty, number), lsjbdm, 10);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, string.Empty, number), lsjbdm, 11);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, ZBBase.cxfldmnot11, number), lsjbdm, 12);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm23, string.Empty, number), lsjbdm, 13);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm24, string.Empty, number), lsjbdm, 14);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, string.Empty, number), lsjbdm, 15);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, ZBBase.cxfldmnot11, number), lsjbdm, 16);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.OrOperator + ZBBase.xxlbdm416, string.Empty, number), lsjbdm, 19);


            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.OrOperator + ZBBase.xxlbdm416, ZBBase.cxfldmnot11, number), lsjbdm, 20);


            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, string.Empty, number), lsjbdm, 21);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, ZBBase.cxfldmnot11, number), lsjbdm, 22);
            // Row 23 filters on xxlbdm7 alone, while CreateDataZ has separate rows for xxlbdm71
            // and xxlbdm72.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm7, string.Empty, number), lsjbdm, 23);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, string.Empty, number), lsjbdm, 24);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, ZBBase.cxfldmnot11, number), lsjbdm, 25);

            // Row 26 merges nine school-type codes into one OR clause; only z4j_1_2f takes the
            // CreateDataQita path.
            if (name == "z4j_1_2f")
            {
                Addrow(ref dt, CreateDataQita(name, lsgxdm, ZBBase.xxlbdm42 + ZBBase.OrOperator + ZBBase.xxlbdm62 + ZBBase.OrOperator + ZBBase.xxlbdm91 + ZBBase.OrOperator + ZBBase.xxlbdm92 + ZBBase.OrOperator + ZBBase.xxlbdm931 + ZBBase.OrOperator + ZBBase.xxlbdm932 + ZBBase.OrOperator + ZBBase.xxlbdm933 + ZBBase.OrOperator + ZBBase.xxlbdm934 + ZBBase.OrOperator + ZBBase.xxlbdm941, string.Empty, number), lsjbdm, 26);
            }
            else
            {
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm42 + ZBBase.OrOperator + ZBBase.xxlbdm62 + ZBBase.OrOperator + ZBBase.xxlbdm91 + ZBBase.OrOperator + ZBBase.xxlbdm92 + ZBBase.OrOperator + ZBBase.xxlbdm931 + ZBBase.OrOperator + ZBBase.xxlbdm932 + ZBBase.OrOperator + ZBBase.xxlbdm933 + ZBBase.OrOperator + ZBBase.xxlbdm934 + ZBBase.OrOperator + ZBBase.xxlbdm941, string.Empty, number), lsjbdm, 26);
            }


            List<int> srowarr = new List<int>();
            srowarr.Add(4);
            srowarr.Add(5);
            this.AddByrow(ref dt, 3, lsjbdm, srowarr);


            srowarr.Clear();
            srowarr.Add(10);
            srowarr.Add(11);
            srowarr.Add(13);
            srowarr.Add(14);
            // Row 9 is the sum of rows 10, 11, 13 and 14, and row 8 is row 9 plus row 15. So row 9
            // must be filled before row 8, just as row 3 is filled before row 2.
            this.AddByrow(ref dt, 9, lsjbdm, srowarr);

            srowarr.Clear();
            srowarr.Add(3);
            srowarr.Add(7);
            this.AddByrow(ref dt, 2, lsjbdm, srowarr);


            srowarr.Clear();
            srowarr.Add(9);
            srowarr.Add(15);
            this.AddByrow(ref dt, 8, lsjbdm, srowarr);


            srowarr.Clear();
            srowarr.Add(19);
            srowarr.Add(21);
            srowarr.Add(23);
            // Row 17 is the sum of rows 19, 21 and 23, and row 18 is the sum of rows 20 and 22.
            // Row 18 collects the cxfldmnot11 subsets and is not listed in row 1.
            this.AddByrow(ref dt, 17, lsjbdm, srowarr);


            srowarr.Clear();
            srowarr.Add(20);
            srowarr.Add(22);
            this.AddByrow(ref dt, 18, lsjbdm, srowarr);


            srowarr.Clear();
            srowarr.Add(2);
            srowarr.Add(8);
            srowarr.Add(17);
            srowarr.Add(24);
            srowarr.Add(26);
            // Row 1 is the sum of rows 2, 8, 17, 24 and 26, so it runs after rows 2, 8 and 17 are
            // filled.
            this.AddByrow(ref dt, 1, lsjbdm, srowarr);

            srowarr.Clear();
            srowarr = null;

            return true;
        }




        /// <summary>
        /// 组装综4简表数据(基本行)
        /// </summary>
        /// <param name="name">结果表名</param>
        /// <param name="lsgxdm">隶属关系代码</param>
        /// <param name="xxlbdm">学校类别代码</param>
        /// <param name="number">列数</param>
        /// <returns>一行数据</returns>
        private double[] CreateDataGaoXiaobylsgxdm_xxlbdm(string name, string lsgxdm, string xxlbdm, int number)
        {

            // Returns a value array of length number+1 for one college row, and index 0 is never
            // written. Past the early return the code writes up to index 27, so number must be at
            // least 27, or an IndexOutOfRangeException reaches the catch in GetZBData_ex. The
            // filter wraps lsgxdm and xxlbdm each in ZBBase.leftbra and rightbra and joins them
            // with ZBBase.and.
            string djtablewherecaluse = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;
            double[] summarry = new double[number + 1];

            DataRow dt_1_3 = null;

            if (DJDataTable[j1_3djname] != null)
            {
                // The same filter is applied to both source tables, and each set of matches is
                // collapsed by SumDataRow into a single DataRow that the values below are read
                // from.
                DataRow[] drs1_3 = DJDataTable[j1_3djname].Select(djtablewherecaluse);
                dt_1_3 = this.SumDataRow(drs1_3);
            }



            DataRow dt_1_3f = null;

            if (DJDataTable[j1_3f2dj_z4name] != null)
            {
                DataRow[] drs1_3f = DJDataTable[j1_3f2dj_z4name].Select(djtablewherecaluse);
                dt_1_3f = this.SumDataRow(drs1_3f);
            }



            // With no row from either table the array of zeros is returned, so an unmatched filter
            // gives a row of zeros instead of a failure.
            if (dt_1_3 == null && dt_1_3f == null)
            {
                return summarry;
            }

            // Each direct value adds a j1_3 column to its j1_3f2 counterpart. For indices 3 to 9
            // the column numbers match. From index 19 on, the j1_3f2 number is three lower (80
            // with 77, 93 with 90), apart from column 62, which is subtracted in index 21.
            summarry[3] = GetRowData(dt_1_3, ZBBase.var_j1_3_3_2_var) + GetRowData(dt_1_3f, ZBBase.var_j1_3f2_3_1_var);

            summarry[4] = GetRowData(dt_1_3, ZBBase.var_j1_3_12_2_var) + GetRowData(dt_1_3f, ZBBase.var_j1_3f2_12_1_var);

            // Index 5 subtracts column 62 in each table, and index 21 subtracts the same column,
            // so it cancels in index 13 = 5 − 21: (a30 − a62 + f30 − f62) − (a82 − a62 + f79 −
            // f62) = a30 + f30 − a82 − f79.
            summarry[5] = GetRowData(dt_1_3, ZBBase.var_j1_3_30_2_var) - GetRowData(dt_1_3, ZBBase.var_j1_3_62_2_var) + (GetRowData(dt_1_3f, ZBBase.var_j1_3f2_30_1_var) - GetRowData(dt_1_3f, ZBBase.var_j1_3f2_62_1_var));

            //教育内
            summarry[7] = GetRowData(dt_1_3, ZBBase.var_j1_3_65_2_var) + GetRowData(dt_1_3, ZBBase.var_j1_3_66_2_var) + GetRowData(dt_1_3, ZBBase.var_j1_3_68_2_var) + GetRowData(dt_1_3, ZBBase.var_j1_3_69_2_var) + GetRowData(dt_1_3, ZBBase.var_j1_3_70_2_var) + GetRowData(dt_1_3, ZBBase.var_j1_3_71_2_var) + (GetRowData(dt_1_3f, ZBBase.var_j1_3f2_65_1_var) + GetRowData(dt_1_3f, ZBBase.var_j1_3f2_66_1_var) + GetRowData(dt_1_3f, ZBBase.var_j1_3f2_68_1_var) + GetRowData(dt_1_3f, ZBBase.var_j1_3f2_69_1_var) + GetRowData(dt_1_3f, ZBBase.var_j1_3f2_70_1_var) + GetRowData(dt_1_3f, ZBBase.var_j1_3f2_71_1_var));

            //教育外
            summarry[8] = GetRowData(dt_1_3, ZBBase.var_j1_3_64_2_var) + GetRowData(dt_1_3, ZBBase.var_j1_3_67_2_var) + (GetRowData(dt_1_3f, ZBBase.var_j1_3f2_64_1_var) + GetRowData(dt_1_3f, ZBBase.var_j1_3f2_67_1_var));

            //上年转入
            summarry[9] = GetRowData(dt_1_3, ZBBase.var_j1_3_73_2_var) + GetRowData(dt_1_3f, ZBBase.var_j1_3f2_73_1_var);

            // Indices 19 to 25 mirror indices 3 to 9 in the same order, which the difference block
            // below relies on.
            summarry[19] = GetRowData(dt_1_3, ZBBase.var_j1_3_80_2_var) + GetRowData(dt_1_3f, ZBBase.var_j1_3f2_77_1_var);


            summarry[20] = GetRowData(dt_1_3, ZBBase.var_j1_3_81_2_var) + GetRowData(dt_1_3f, ZBBase.var_j1_3f2_78_1_var);

            summarry[21] = GetRowData(dt_1_3, ZBBase.var_j1_3_82_2_var) - GetRowData(dt_1_3, ZBBase.var_j1_3_62_2_var) + (GetRowData(dt_1_3f, ZBBase.var_j1_3f2_79_1_var) - GetRowData(dt_1_3f, ZBBase.var_j1_3f2_62_1_var));

            //教育内
            summarry[23] = GetRowData(dt_1_3, ZBBase.var_j1_3_85_2_var) + GetRowData(dt_1_3, ZBBase.var_j1_3_86_2_var) + GetRowData(dt_1_3, ZBBase.var_j1_3_88_2_var) + GetRowData(dt_1_3, ZBBase.var_j1_3_89_2_var) + GetRowData(dt_1_3, ZBBase.var_j1_3_90_2_var) + GetRowData(dt_1_3, ZBBase.var_j1_3_91_2_var) + (GetRowData(dt_1_3f, ZBBase.var_j1_3f2_82_1_var) + GetRowData(dt_1_3f, ZBBase.var_j1_3f2_83_1_var) + GetRowData(dt_1_3f, ZBBase.var_j1_3f2_85_1_var) + GetRowData(dt_1_3f, ZBBase.var_j1_3f2_86_1_var) + GetRowData(dt_1_3f, ZBBase.var_j1_3f2_87_1_var) + GetRowData(dt_1_3f, ZBBase.var_j1_3f2_88_1_var));

            //教育外
            summarry[24] = GetRowData(dt_1_3, ZBBase.var_j1_3_84_2_var) + GetRowData(dt_1_3, ZBBase.var_j1_3_87_2_var) + (GetRowData(dt_1_3f, ZBBase.var_j1_3f2_81_1_var) + GetRowData(dt_1_3f, ZBBase.var_j1_3f2_84_1_var));


            summarry[25] = GetRowData(dt_1_3, ZBBase.var_j1_3_93_2_var) + GetRowData(dt_1_3f, ZBBase.var_j1_3f2_90_1_var);


            // Indices 26 and 27 are read directly. Within this method, 26 is added into index 1,
            // while 27 enters no total.
            summarry[26] = GetRowData(dt_1_3, ZBBase.var_j1_3_77_2_var) + GetRowData(dt_1_3f, ZBBase.var_j1_3f2_74_1_var);

            summarry[27] = GetRowData(dt_1_3, ZBBase.var_j1_3_78_2_var) + GetRowData(dt_1_3f, ZBBase.var_j1_3f2_75_1_var);


            //汇总

            summarry[6] = summarry[7] + summarry[8];


            summarry[22] = summarry[23] + summarry[24];

            // Indices 6 and 22 are set first because indices 2 and 18 include them. For example,
            // with 3=10, 4=5, 5=2, 7=1, 8=1 and 9=4, index 6 is 2 and index 2 is 10+5+2+2+4 = 23.
            summarry[2] = summarry[3] + summarry[4] + summarry[5] + summarry[6] + summarry[9];

            summarry[18] = summarry[19] + summarry[20] + summarry[21] + summarry[22] + summarry[25];

            // Each of indices 10 to 17 is a value minus the one sixteen places later: 2 with 18, 3
            // with 19, and so on up to 9 with 25. If index 18 were 20 in the example above, index
            // 10 would be 3.
            summarry[10] = summarry[2] - summarry[18];
            summarry[11] = summarry[3] - summarry[19];
            summarry[12] = summarry[4] - summarry[20];

            summarry[13] = summarry[5] - summarry[21];

            summarry[14] = summarry[6] - summarry[22];


            summarry[15] = summarry[7] - summarry[23];

            summarry[16] = summarry[8] - summarry[24];

            summarry[17] = summarry[9] - summarry[25];


            // Index 1 adds index 26 to index 2 and is set last; with index 2 = 23 and index 26 = 7
            // it is 30.
            summarry[1] = summarry[2] + summarry[26];



            return summarry;
        }

        /// <summary>
        /// Uses the same index layout and totals as the college builder but reads the j2_3 and
        /// j2_3f tables. When cxfldm is non-empty it is added as a third bracketed clause, so rows
        /// such as row 11 of CreateDataZ match a subset of the row before them.
        /// </summary>
        private double[] CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(string name, string lsgxdm, string xxlbdm, string cxfldm, int number)
        {
            string djtablewherecaluse = string.Empty;
            if (cxfldm != string.Empty)
            {
                djtablewherecaluse = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + cxfldm + ZBBase.rightbra;
            }
            else
            {
                djtablewherecaluse = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;
            }

            // Index 0 is left at zero as in the college builder, and number must again be at least
            // 27 once the early return is passed.
            double[] summarry = new double[number + 1];
            DataRow dt_2_3 = null;

            if (DJDataTable[j2_3djname] != null)
            {
                DataRow[] drs2_3 = DJDataTable[j2_3djname].Select(djtablewherecaluse);
                dt_2_3 = this.SumDataRow(drs2_3);
            }




            DataRow dt_2_3f = null;
            if (DJDataTable[j2_3fdj_z4name] != null)
            {
                DataRow[] drs2_3f = DJDataTable[j2_3fdj_z4name].Select(djtablewherecaluse);
                dt_2_3f = this.SumDataRow(drs2_3f);
            }

            if (dt_2_3 == null && dt_2_3f == null)
            {
                return summarry;
            }

            summarry[3] = GetRowData(dt_2_3, ZBBase.var_j2_3_3_2_var) + GetRowData(dt_2_3f, ZBBase.var_j2_3f_3_1_var);

            summarry[4] = GetRowData(dt_2_3, ZBBase.var_j2_3_12_2_var) + GetRowData(dt_2_3f, ZBBase.var_j2_3f_12_1_var);

            // The subtracted column is 68 in both tables. It appears again in index 21, so, as in
            // the college builder, it cancels out of index 13.
            summarry[5] = GetRowData(dt_2_3, ZBBase.var_j2_3_30_2_var) - GetRowData(dt_2_3, ZBBase.var_j2_3_68_2_var) + (GetRowData(dt_2_3f, ZBBase.var_j2_3f_30_1_var) - GetRowData(dt_2_3f, ZBBase.var_j2_3f_68_1_var));


            summarry[7] = GetRowData(dt_2_3, ZBBase.var_j2_3_71_2_var) + GetRowData(dt_2_3, ZBBase.var_j2_3_72_2_var) + GetRowData(dt_2_3, ZBBase.var_j2_3_74_2_var) + GetRowData(dt_2_3, ZBBase.var_j2_3_75_2_var) + GetRowData(dt_2_3, ZBBase.var_j2_3_76_2_var) + GetRowData(dt_2_3, ZBBase.var_j2_3_77_2_var) + (GetRowData(dt_2_3f, ZBBase.var_j2_3f_71_1_var) + GetRowData(dt_2_3f, ZBBase.var_j2_3f_72_1_var) + GetRowData(dt_2_3f, ZBBase.var_j2_3f_74_1_var) + GetRowData(dt_2_3f, ZBBase.var_j2_3f_75_1_var) + GetRowData(dt_2_3f, ZBBase.var_j2_3f_76_1_var) + GetRowData(dt_2_3f, ZBBase.var_j2_3f_77_1_var));

            summarry[8] = GetRowData(dt_2_3, ZBBase.var_j2_3_70_2_var) + GetRowData(dt_2_3, ZBBase.var_j2_3_73_2_var) + (GetRowData(dt_2_3f, ZBBase.var_j2_3f_70_1_var) + GetRowData(dt_2_3f, ZBBase.var_j2_3f_73_1_var));

            //上年转入
            summarry[9] = GetRowData(dt_2_3, ZBBase.var_j2_3_79_2_var) + GetRowData(dt_2_3f, ZBBase.var_j2_3f_79_1_var);


            // From index 19 on, the j2_3f column numbers run three below the j2_3 ones (86 with
            // 83, 99 with 96). The exception is column 68, subtracted in both; indices 3 to 9 use
            // matching numbers.
            summarry[19] = GetRowData(dt_2_3, ZBBase.var_j2_3_86_2_var) + GetRowData(dt_2_3f, ZBBase.var_j2_3f_83_1_var);

            summarry[20] = GetRowData(dt_2_3, ZBBase.var_j2_3_87_2_var) + GetRowData(dt_2_3f, ZBBase.var_j2_3f_84_1_var);

            summarry[21] = GetRowData(dt_2_3, ZBBase.var_j2_3_88_2_var) - GetRowData(dt_2_3, ZBBase.var_j2_3_68_2_var) + (GetRowData(dt_2_3f, ZBBase.var_j2_3f_85_1_var) - GetRowData(dt_2_3f, ZBBase.var_j2_3f_68_1_var));

            summarry[23] = GetRowData(dt_2_3, ZBBase.var_j2_3_91_2_var) + GetRowData(dt_2_3, ZBBase.var_j2_3_92_2_var) + GetRowData(dt_2_3, ZBBase.var_j2_3_94_2_var) + GetRowData(dt_2_3, ZBBase.var_j2_3_95_2_var) + GetRowData(dt_2_3, ZBBase.var_j2_3_96_2_var) + GetRowData(dt_2_3, ZBBase.var_j2_3_97_2_var) + (GetRowData(dt_2_3f, ZBBase.var_j2_3f_88_1_var) + GetRowData(dt_2_3f, ZBBase.var_j2_3f_89_1_var) + GetRowData(dt_2_3f, ZBBase.var_j2_3f_91_1_var) + GetRowData(dt_2_3f, ZBBase.var_j2_3f_92_1_var) + GetRowData(dt_2_3f, ZBBase.var_j2_3f_93_1_var) + GetRowData(dt_2_3f, ZBBase.var_j2_3f_94_1_var));

            summarry[24] = GetRowData(dt_2_3, ZBBase.var_j2_3_90_2_var) + GetRowData(dt_2_3, ZBBase.var_j2_3_93_2_var) + GetRowData(dt_2_3f, ZBBase.var_j2_3f_87_1_var) + GetRowData(dt_2_3f, ZBBase.var_j2_3f_90_1_var);

            summarry[25] = GetRowData(dt_2_3, ZBBase.var_j2_3_99_2_var) + GetRowData(dt_2_3f, ZBBase.var_j2_3f_96_1_var);


            summarry[26] = GetRowData(dt_2_3, ZBBase.var_j2_3_83_2_var) + GetRowData(dt_2_3f, ZBBase.var_j2_3f_80_1_var);

            summarry[27] = GetRowData(dt_2_3, ZBBase.var_j2_3_84_2_var) + GetRowData(dt_2_3f, ZBBase.var_j2_3f_81_1_var);

            //汇总
            summarry[6] = summarry[7] + summarry[8];

            summarry[22] = summarry[23] + summarry[24];

            summarry[2] = summarry[3] + summarry[4] + summarry[5] + summarry[6] + summarry[9];

            summarry[18] = summarry[19] + summarry[20] + summarry[21] + summarry[22] + summarry[25];

            summarry[10] = summarry[2] - summarry[18];

            summarry[11] = summarry[3] - summarry[19];
            summarry[12] = summarry[4] - summarry[20];
            summarry[13] = summarry[5] - summarry[21];


            summarry[14] = summarry[6] - summarry[22];
            summarry[15] = summarry[7] - summarry[23];
            summarry[16] = summarry[8] - summarry[24];
            summarry[17] = summarry[9] - summarry[25];

            // The total formulas here match the college builder line for line: 6 and 22 first,
            // then 2 and 18, the differences 10 to 17, and index 1 last.
            summarry[1] = summarry[2] + summarry[26];

            return summarry;
        }

        /// <summary>
        /// Starts from the non-college array for the combined filter. For z4j_1_2 or z4j_1_2f it
        /// reads the j2_3 and j2_3f tables again with a two-clause filter to set index 5 again.
        /// Only index 5 is reassigned after the first call, and no total is recomputed here.
        /// </summary>
        private double[] CreateDataQita(string name, string lsgxdm, string xxlbdm, string lsjbdm, int number)
        {
            double[] summarry = CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm, string.Empty, number);


            if (name == "z4j_1_2" || name == "z4j_1_2f")
            {
                string djtablewherecaluse = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;

                DataRow dt_2_3 = null;

                if (DJDataTable[j2_3djname] != null)
                {
                    DataRow[] drs2_3 = DJDataTable[j2_3djname].Select(djtablewherecaluse);
                    dt_2_3 = this.SumDataRow(drs2_3);
                }




                DataRow dt_2_3f = null;
                if (DJDataTable[j2_3fdj_z4name] != null)
                {
                    DataRow[] drs2_3f = DJDataTable[j2_3fdj_z4name].Select(djtablewherecaluse);
                    dt_2_3f = this.SumDataRow(drs2_3f);
                }

                // Any level code other than "1" or "2" leaves index 5 as the first call set it.
                if (lsjbdm == "1")
                {
                    summarry[5] = GetRowData(dt_2_3, ZBBase.var_j2_3_30_2_var) - GetRowData(dt_2_3, ZBBase.var_j2_3_68_2_var) + (GetRowData(dt_2_3f, ZBBase.var_j2_3f_30_1_var) - GetRowData(dt_2_3f, ZBBase.var_j2_3f_68_1_var));
                }
                else if (lsjbdm == "2")
                {
                    summarry[5] = GetRowData(dt_2_3, ZBBase.var_j2_3_30_2_var) - GetRowData(dt_2_3, ZBBase.var_j2_3_68_2_var) + (GetRowData(dt_2_3f, ZBBase.var_j2_3f_30_1_var) - GetRowData(dt_2_3f, ZBBase.var_j2_3f_68_1_var));
                }
            }

            return summarry;

        }





        /*---------------------------------------------省市报表------------------------------------------------*/

        /// <summary>
        /// 获取省市综合简表报表数据
        /// </summary>
        /// <returns>是否成功</returns>
        protected override bool GetZBProvinceCityDataFinal()
        {
            // Replaces the constructor's entries with summed ones only: z4j_1_2$0, then z4j_1 at
            // levels 2, 1 and 0, then z4j at levels 2, 1 and 0. Each is inserted after the entries
            // it names, so z4j_1$1 exists before z4j$1 lists it.
            this.ZbbuildinfoZ.Clear();

            List<string> addTableNames = new List<string>();
            addTableNames.Add("z4j_1_2$2");
            addTableNames.Add("z4j_1_2$1");
            ZbbuildinfoZ.Add("z4j_1_2$0", new ZBInfodetial("z4j_1_2", "0", addTableNames, false));
            addTableNames.Clear();


            addTableNames.Add("z4j_1_1$2");
            addTableNames.Add("z4j_1_2$2");
            // z4j_1 at a level combines z4j_1_1 and z4j_1_2 at that same level.
            ZbbuildinfoZ.Add("z4j_1$2", new ZBInfodetial("z4j_1", "2", addTableNames, false));
            addTableNames.Clear();

            addTableNames.Add("z4j_1_1$1");
            addTableNames.Add("z4j_1_2$1");
            ZbbuildinfoZ.Add("z4j_1$1", new ZBInfodetial("z4j_1", "1", addTableNames, false));
            addTableNames.Clear();


            addTableNames.Add("z4j_1$1");
            addTableNames.Add("z4j_1$2");
            ZbbuildinfoZ.Add("z4j_1$0", new ZBInfodetial("z4j_1", "0", addTableNames, false));
            addTableNames.Clear();


            addTableNames.Add("z4j_1$2");
            addTableNames.Add("z4j_2$2");
            addTableNames.Add("z4j_3$2");
            // z4j$2 includes z4j_3$2, but z4j$1 lists only z4j_1$1 and z4j_2$1, because z4j_3 is
            // built for level 2 alone.
            ZbbuildinfoZ.Add("z4j$2", new ZBInfodetial("z4j", "2", addTableNames, false));
            addTableNames.Clear();


            addTableNames.Add("z4j_1$1");
            addTableNames.Add("z4j_2$1");
            ZbbuildinfoZ.Add("z4j$1", new ZBInfodetial("z4j", "1", addTableNames, false));
            addTableNames.Clear();


            addTableNames.Add("z4j$1");
            addTableNames.Add("z4j$2");
            ZbbuildinfoZ.Add("z4j$0", new ZBInfodetial("z4j", "0", addTableNames, false));
            addTableNames.Clear();


            // Every entry here goes to CreateDataByAdd. Results are added to the existing DataSave
            // without resetting it, so GetZBData_ex must have created and filled it first. A key
            // already present makes Add throw, and this method has no catch.
            foreach (var key in this.ZbbuildinfoZ.Keys)
            {
                DataTable dtTable = null;

                //根据此键值，创建数据源
                if (!this.CreateTable(ZbbuildinfoZ[key].Tablenamedetial, this.IndicatorCount, out dtTable))
                {
                    return false;
                }

                //将结果表数据填充

                if (!this.CreateDataByAdd(ZbbuildinfoZ[key].Tablenamedetial, ZbbuildinfoZ[key].LevelCode, this.IndicatorCount, ZbbuildinfoZ[key].Addtablename, ref dtTable))
                {
                    return false;
                }

                if (dtTable == null)
                {
                    return false;
                }

                this.DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial + '$' + ZbbuildinfoZ[key].LevelCode, dtTable);
            }


            // The f entries mirror the ones above with an f suffix; for example, z4jf$2 lists
            // z4j_1f$2, z4j_2f$2 and z4j_3f$2.
            this.ZbbuildinfoZF.Clear();
            addTableNames.Add("z4j_1_2f$2");
            addTableNames.Add("z4j_1_2f$1");
            ZbbuildinfoZF.Add("z4j_1_2f$0", new ZBInfodetial("z4j_1_2f", "0", addTableNames, false));
            addTableNames.Clear();


            addTableNames.Add("z4j_1_1f$2");
            addTableNames.Add("z4j_1_2f$2");
            ZbbuildinfoZF.Add("z4j_1f$2", new ZBInfodetial("z4j_1f", "2", addTableNames, false));
            addTableNames.Clear();

            addTableNames.Add("z4j_1_1f$1");
            addTableNames.Add("z4j_1_2f$1");
            ZbbuildinfoZF.Add("z4j_1f$1", new ZBInfodetial("z4j_1f", "1", addTableNames, false));
            addTableNames.Clear();


            addTableNames.Add("z4j_1f$1");
            addTableNames.Add("z4j_1f$2");
            ZbbuildinfoZF.Add("z4j_1f$0", new ZBInfodetial("z4j_1f", "0", addTableNames, false));
            addTableNames.Clear();


            addTableNames.Add("z4j_1f$2");
            addTableNames.Add("z4j_2f$2");
            addTableNames.Add("z4j_3f$2");
            ZbbuildinfoZF.Add("z4jf$2", new ZBInfodetial("z4jf", "2", addTableNames, false));
            addTableNames.Clear();


            addTableNames.Add("z4j_1f$1");
            addTableNames.Add("z4j_2f$1");
            ZbbuildinfoZF.Add("z4jf$1", new ZBInfodetial("z4jf", "1", addTableNames, false));
            addTableNames.Clear();


            addTableNames.Add("z4jf$1");
            addTableNames.Add("z4jf$2");
            ZbbuildinfoZF.Add("z4jf$0", new ZBInfodetial("z4jf", "0", addTableNames, false));
            addTableNames.Clear();


            // f tables are sized by IndicatorFormulaCount, as in the second pass of GetZBData_ex.
            foreach (var key in this.ZbbuildinfoZF.Keys)
            {
                DataTable dtTable = null;

                //根据此键值，创建数据源
                if (!this.CreateTable(ZbbuildinfoZF[key].Tablenamedetial, this.IndicatorFormulaCount, out dtTable))
                {
                    return false;
                }

                //将结果表数据填充

                if (!this.CreateDataByAdd(ZbbuildinfoZF[key].Tablenamedetial, ZbbuildinfoZF[key].LevelCode, this.IndicatorFormulaCount, ZbbuildinfoZF[key].Addtablename, ref dtTable))
                {
                    return false;
                }

                if (dtTable == null)
                {
                    return false;
                }

                this.DataSave.Add(ZbbuildinfoZF[key].Tablenamedetial + '$' + ZbbuildinfoZF[key].LevelCode, dtTable);
            }


            return true;
        }





        /*---------------------------------------------总核算的汇总及替换改造------------------------------------------------*/


        /// <summary>
        /// 获取最终报表数据
        /// </summary>
        /// <returns>是否成功</returns>
        protected override bool GetZBDataFinal()
        {
            // Builds the same summed z4j and z4jf entries as GetZBProvinceCityDataFinal, step for
            // step, and adds the results to DataSave in the same order; the two methods have
            // identical bodies.
            this.ZbbuildinfoZ.Clear();


            List<string> addTableNames = new List<string>();
            addTableNames.Add("z4j_1_2$2");
            addTableNames.Add("z4j_1_2$1");
            ZbbuildinfoZ.Add("z4j_1_2$0", new ZBInfodetial("z4j_1_2", "0", addTableNames, false));
            addTableNames.Clear();


            addTableNames.Add("z4j_1_1$2");
            addTableNames.Add("z4j_1_2$2");
            ZbbuildinfoZ.Add("z4j_1$2", new ZBInfodetial("z4j_1", "2", addTableNames, false));
            addTableNames.Clear();

            addTableNames.Add("z4j_1_1$1");
            addTableNames.Add("z4j_1_2$1");
            ZbbuildinfoZ.Add("z4j_1$1", new ZBInfodetial("z4j_1", "1", addTableNames, false));
            addTableNames.Clear();


            addTableNames.Add("z4j_1$1");
            addTableNames.Add("z4j_1$2");
            ZbbuildinfoZ.Add("z4j_1$0", new ZBInfodetial("z4j_1", "0", addTableNames, false));
            addTableNames.Clear();


            addTableNames.Add("z4j_1$2");
            addTableNames.Add("z4j_2$2");
            addTableNames.Add("z4j_3$2");
            ZbbuildinfoZ.Add("z4j$2", new ZBInfodetial("z4j", "2", addTableNames, false));
            addTableNames.Clear();


            addTableNames.Add("z4j_1$1");
            addTableNames.Add("z4j_2$1");
            ZbbuildinfoZ.Add("z4j$1", new ZBInfodetial("z4j", "1", addTableNames, false));
            addTableNames.Clear();


            addTableNames.Add("z4j$1");
            addTableNames.Add("z4j$2");
            ZbbuildinfoZ.Add("z4j$0", new ZBInfodetial("z4j", "0", addTableNames, false));
            addTableNames.Clear();


            // As in the province-city version, the results are appended to the DataSave filled by
            // GetZBData_ex, and a duplicate key throws out of this method.
            foreach (var key in this.ZbbuildinfoZ.Keys)
            {
                DataTable dtTable = null;

                //根据此键值，创建数据源
                if (!this.CreateTable(ZbbuildinfoZ[key].Tablenamedetial, this.IndicatorCount, out dtTable))
                {
                    return false;
                }

                //将结果表数据填充

                if (!this.CreateDataByAdd(ZbbuildinfoZ[key].Tablenamedetial, ZbbuildinfoZ[key].LevelCode, this.IndicatorCount, ZbbuildinfoZ[key].Addtablename, ref dtTable))
                {
                    return false;
                }

                if (dtTable == null)
                {
                    return false;
                }

                this.DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial + '$' + ZbbuildinfoZ[key].LevelCode, dtTable);
            }


            this.ZbbuildinfoZF.Clear();
            addTableNames.Add("z4j_1_2f$2");
            addTableNames.Add("z4j_1_2f$1");
            ZbbuildinfoZF.Add("z4j_1_2f$0", new ZBInfodetial("z4j_1_2f", "0", addTableNames, false));
            addTableNames.Clear();


            addTableNames.Add("z4j_1_1f$2");
            addTableNames.Add("z4j_1_2f$2");
            ZbbuildinfoZF.Add("z4j_1f$2", new ZBInfodetial("z4j_1f", "2", addTableNames, false));
            addTableNames.Clear();

            addTableNames.Add("z4j_1_1f$1");
            addTableNames.Add("z4j_1_2f$1");
            ZbbuildinfoZF.Add("z4j_1f$1", new ZBInfodetial("z4j_1f", "1", addTableNames, false));
            addTableNames.Clear();


            addTableNames.Add("z4j_1f$1");
            addTableNames.Add("z4j_1f$2");
            ZbbuildinfoZF.Add("z4j_1f$0", new ZBInfodetial("z4j_1f", "0", addTableNames, false));
            addTableNames.Clear();


            addTableNames.Add("z4j_1f$2");
            addTableNames.Add("z4j_2f$2");
            addTableNames.Add("z4j_3f$2");
            ZbbuildinfoZF.Add("z4jf$2", new ZBInfodetial("z4jf", "2", addTableNames, false));
            addTableNames.Clear();


            addTableNames.Add("z4j_1f$1");
            addTableNames.Add("z4j_2f$1");
            ZbbuildinfoZF.Add("z4jf$1", new ZBInfodetial("z4jf", "1", addTableNames, false));
            addTableNames.Clear();


            addTableNames.Add("z4jf$1");
            addTableNames.Add("z4jf$2");
            ZbbuildinfoZF.Add("z4jf$0", new ZBInfodetial("z4jf", "0", addTableNames, false));
            addTableNames.Clear();


            // The f pass also adds to the same DataSave, so its keys must not already be there.
            foreach (var key in this.ZbbuildinfoZF.Keys)
            {
                DataTable dtTable = null;

                //根据此键值，创建数据源
                if (!this.CreateTable(ZbbuildinfoZF[key].Tablenamedetial, this.IndicatorFormulaCount, out dtTable))
                {
                    return false;
                }

                //将结果表数据填充

                if (!this.CreateDataByAdd(ZbbuildinfoZF[key].Tablenamedetial, ZbbuildinfoZF[key].LevelCode, this.IndicatorFormulaCount, ZbbuildinfoZF[key].Addtablename, ref dtTable))
                {
                    return false;
                }

                if (dtTable == null)
                {
                    return false;
                }

                this.DataSave.Add(ZbbuildinfoZF[key].Tablenamedetial + '$' + ZbbuildinfoZF[key].LevelCode, dtTable);
            }


            return true;
        }



    }

}
