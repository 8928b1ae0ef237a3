/*
 * Builds the z6 indicator tables for one region from two registration tables. The constructor maps
 * each "name$level" key either to a relation code for direct filling or to a list of other keys
 * whose tables are added together. It does this once for the z6 tables and once for the matching
 * z6…f formula tables. GetZBData_ex loads the registration data through GetJBDJData, then builds
 * each mapped table with CreateDataZ, CreateDataZF or CreateDataByAdd and stores it in DataSave
 * under that key. CreateDataZ and CreateDataZF turn filtered sums into numbered rows and then
 * derive subtotal rows in a fixed order; any failure makes the build return false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Beldevo.Module2015.Indicators
{
    /// <summary>
    /// Z6表数据处理
    /// </summary>
    public class ComprehensiveTable6:ZBBase
    {
        /// <summary>
        /// Logger for this class; GetZBData_ex writes caught exceptions here before returning
        /// false.
        /// </summary>
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(ComprehensiveTable6));
        /// <summary>
        /// Sets IndicatorCode and fills ZbbuildinfoZ and ZbbuildinfoZF; GetZBData_ex reads both
        /// maps and does nothing else with them.
        /// </summary>
        public ComprehensiveTable6(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef)
        {
            IndicatorCode = "z6";
            // Each key is the table name, '$', then the level code, the same form GetZBData_ex
            // uses for its DataSave keys. A repeated key here would make Dictionary.Add throw
            // inside the constructor.
            ZbbuildinfoZ = new Dictionary<string,ZBInfodetial>();
            // Entries built with true are filled directly from the registration tables using the
            // given lsgxdm relation code. Levels "1" and "2" each have their own relation field.
            ZbbuildinfoZ.Add("z6_1_1$1", new ZBInfodetial("z6_1_1", "1", lsgxdm11, true));
            ZbbuildinfoZ.Add("z6_1_1$2", new ZBInfodetial("z6_1_1", "2", lsgxdm21, true));
            ZbbuildinfoZ.Add("z6_1_2$1", new ZBInfodetial("z6_1_2", "1", lsgxdm12, true));
            ZbbuildinfoZ.Add("z6_1_2$2", new ZBInfodetial("z6_1_2", "2", lsgxdm22, true));
            ZbbuildinfoZ.Add("z6_2$1", new ZBInfodetial("z6_2", "1", lsgxdm14, true));
            ZbbuildinfoZ.Add("z6_2$2", new ZBInfodetial("z6_2", "2", lsgxdm24, true));
            // z6_3 exists only at level "2", so no z6_3$1 or z6_3$0 entry is made, and the later
            // sums that include z6_3 are only level-2 sums.
            ZbbuildinfoZ.Add("z6_3$2", new ZBInfodetial("z6_3", "2", lsgxdm25, true));
            // Entries built with false are sums of the keys placed in lszb. The list is cleared
            // after each Add so the next entry starts from an empty list.
            List<string> lszb = new List<string>();
            // Level "0" entries add a table's level "1" and "2" entries; for example z6_1_1$0 sums
            // z6_1_1$1 and z6_1_1$2.
            lszb.Add("z6_1_1$1"); lszb.Add("z6_1_1$2"); ZbbuildinfoZ.Add("z6_1_1$0", new ZBInfodetial("z6_1_1", "0", lszb, false));
            lszb.Clear();
            lszb.Add("z6_1_2$1"); lszb.Add("z6_1_2$2"); ZbbuildinfoZ.Add("z6_1_2$0", new ZBInfodetial("z6_1_2", "0", lszb, false));
            lszb.Clear();
            lszb.Add("z6_2$1"); lszb.Add("z6_2$2"); ZbbuildinfoZ.Add("z6_2$0", new ZBInfodetial("z6_2", "0", lszb, false));
            lszb.Clear();
            // z6_1 at a given level is the sum of its two children, z6_1_1 and z6_1_2, at that
            // same level.
            lszb.Add("z6_1_1$1"); lszb.Add("z6_1_2$1"); ZbbuildinfoZ.Add("z6_1$1", new ZBInfodetial("z6_1", "1", lszb, false));
            lszb.Clear();
            lszb.Add("z6_1_1$2"); lszb.Add("z6_1_2$2"); ZbbuildinfoZ.Add("z6_1$2", new ZBInfodetial("z6_1", "2", lszb, false));
            lszb.Clear();
            // Each summed entry is added only after every key it lists, so the leaves come first,
            // then z6_1, then z6 totals.
            lszb.Add("z6_1$1"); lszb.Add("z6_1$2"); ZbbuildinfoZ.Add("z6_1$0", new ZBInfodetial("z6_1", "0", lszb, false));
            lszb.Clear();
            lszb.Add("z6_1$1"); lszb.Add("z6_2$1");  ZbbuildinfoZ.Add("z6$1", new ZBInfodetial("z6", "1", lszb, false));
            lszb.Clear();
            // The level-2 total z6$2 has three parts because z6_3 contributes only at level 2,
            // while z6$1 has two.
            lszb.Add("z6_1$2"); lszb.Add("z6_2$2"); lszb.Add("z6_3$2");  ZbbuildinfoZ.Add("z6$2", new ZBInfodetial("z6", "2", lszb, false));
            lszb.Clear();
            // The grand total z6$0 combines the two level totals and does not sum the level-0
            // children again.
            lszb.Add("z6$1"); lszb.Add("z6$2"); ZbbuildinfoZ.Add("z6$0", new ZBInfodetial("z6", "0", lszb, false));
            lszb.Clear();

            // The formula map repeats the same tree with an "f" suffix on every name and reuses
            // the same relation codes. Its direct entries are filled by CreateDataZF instead of
            // CreateDataZ.
            ZbbuildinfoZF = new Dictionary<string, ZBInfodetial>();
            ZbbuildinfoZF.Add("z6_1_1f$1", new ZBInfodetial("z6_1_1f", "1", lsgxdm11, true));
            ZbbuildinfoZF.Add("z6_1_1f$2", new ZBInfodetial("z6_1_1f", "2", lsgxdm21, true));
            ZbbuildinfoZF.Add("z6_1_2f$1", new ZBInfodetial("z6_1_2f", "1", lsgxdm12, true));
            ZbbuildinfoZF.Add("z6_1_2f$2", new ZBInfodetial("z6_1_2f", "2", lsgxdm22, true));
            ZbbuildinfoZF.Add("z6_2f$1", new ZBInfodetial("z6_2f", "1", lsgxdm14, true));
            ZbbuildinfoZF.Add("z6_2f$2", new ZBInfodetial("z6_2f", "2", lsgxdm24, true));
            ZbbuildinfoZF.Add("z6_3f$2", new ZBInfodetial("z6_3f", "2", lsgxdm25, true));
            // lszb was cleared after the last z6 entry, so this list holds only the two formula
            // keys.
            lszb.Add("z6_1_1f$1"); lszb.Add("z6_1_1f$2"); ZbbuildinfoZF.Add("z6_1_1f$0", new ZBInfodetial("z6_1_1f", "0", lszb, false));
            lszb.Clear();
            lszb.Add("z6_1_2f$1"); lszb.Add("z6_1_2f$2"); ZbbuildinfoZF.Add("z6_1_2f$0", new ZBInfodetial("z6_1_2f", "0", lszb, false));
            lszb.Clear();
            lszb.Add("z6_2f$1"); lszb.Add("z6_2f$2"); ZbbuildinfoZF.Add("z6_2f$0", new ZBInfodetial("z6_2f", "0", lszb, false));
            lszb.Clear();
            lszb.Add("z6_1_1f$1"); lszb.Add("z6_1_2f$1"); ZbbuildinfoZF.Add("z6_1f$1", new ZBInfodetial("z6_1f", "1", lszb, false));
            lszb.Clear();
            lszb.Add("z6_1_1f$2"); lszb.Add("z6_1_2f$2"); ZbbuildinfoZF.Add("z6_1f$2", new ZBInfodetial("z6_1f", "2", lszb, false));
            lszb.Clear();
            lszb.Add("z6_1f$1"); lszb.Add("z6_1f$2"); ZbbuildinfoZF.Add("z6_1f$0", new ZBInfodetial("z6_1f", "0", lszb, false));
            lszb.Clear();
            lszb.Add("z6_1f$1"); lszb.Add("z6_2f$1"); ZbbuildinfoZF.Add("z6f$1", new ZBInfodetial("z6f", "1", lszb, false));
            lszb.Clear();
            lszb.Add("z6_1f$2"); lszb.Add("z6_2f$2"); lszb.Add("z6_3f$2"); ZbbuildinfoZF.Add("z6f$2", new ZBInfodetial("z6f", "2", lszb, false));
            lszb.Clear();
            lszb.Add("z6f$1"); lszb.Add("z6f$2"); ZbbuildinfoZF.Add("z6f$0", new ZBInfodetial("z6f", "0", lszb, false));
            lszb.Clear();

            lszb = null;
        }
        /// <summary>
        /// Returns true only when every entry of both maps produced a table; the first failure
        /// stops the loop and returns false. DataSave is replaced on each run, so tables built by
        /// an earlier call are dropped.
        /// </summary>
        protected override bool GetZBData_ex()
        {
            try
            {
                // The fill helpers read DJDataTable by key, so the registration data must be
                // loaded before any table is built.
                if (!GetJBDJData())
                {
                    return false;
                }
                DataSave = new Dictionary<string, DataTable>();

                foreach (string zbzdm in ZbbuildinfoZ.Keys)
                {
                    DataTable lsdt = null;
                    // Z tables are created with IndicatorCount columns, and this same count
                    // becomes the length bound for the helper arrays (count + 1 slots).
                    if (!CreateTable(ZbbuildinfoZ[zbzdm].Tablenamedetial, this.IndicatorCount, out lsdt))
                    {
                        return false;
                    }
                    // Buildway picks the fill method: true uses the relation code against the
                    // registration data; false adds together the tables named in Addtablename.
                    if (ZbbuildinfoZ[zbzdm].Buildway)
                    {
                        if (!CreateDataZ(ZbbuildinfoZ[zbzdm].Tablenamedetial, ZbbuildinfoZ[zbzdm].LevelCode, this.IndicatorCount, ZbbuildinfoZ[zbzdm].RelationCode, ref  lsdt))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Summed entries come after their parts in the constructor's insertion
                        // order, so their parts have usually been built and stored already when
                        // this runs.
                        if (!CreateDataByAdd(ZbbuildinfoZ[zbzdm].Tablenamedetial, ZbbuildinfoZ[zbzdm].LevelCode, this.IndicatorCount, ZbbuildinfoZ[zbzdm].Addtablename, ref lsdt))
                        {
                            return false;
                        }
                    }
                    // A fill that reports success but leaves the table null still counts as a
                    // failure.
                    if (lsdt == null)
                    {
                        return false;
                    }
                    // The storage key has the same "name$level" form as the map key, so each entry
                    // is stored once; a duplicate would throw and end in the catch below.
                    DataSave.Add(ZbbuildinfoZ[zbzdm].Tablenamedetial + '$' + ZbbuildinfoZ[zbzdm].LevelCode, lsdt);
                }
                // The formula tables follow the same steps but use IndicatorFormulaCount for width
                // and CreateDataZF for direct fills.
                foreach (string zbzdm in ZbbuildinfoZF.Keys)
                {
                    DataTable lsdt = null;
                    if (!CreateTable(ZbbuildinfoZF[zbzdm].Tablenamedetial, this.IndicatorFormulaCount, out lsdt))
                    {
                        return false;
                    }
                    if (ZbbuildinfoZF[zbzdm].Buildway)
                    {
                        if (!CreateDataZF(ZbbuildinfoZF[zbzdm].Tablenamedetial, ZbbuildinfoZF[zbzdm].LevelCode, this.IndicatorFormulaCount, ZbbuildinfoZF[zbzdm].RelationCode, ref  lsdt))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!CreateDataByAdd(ZbbuildinfoZF[zbzdm].Tablenamedetial, ZbbuildinfoZF[zbzdm].LevelCode, this.IndicatorFormulaCount, ZbbuildinfoZF[zbzdm].Addtablename, ref lsdt))
                        {
                            return false;
                        }
                    }
                    if (lsdt == null)
                    {
                        return false;
                    }
                    DataSave.Add(ZbbuildinfoZF[zbzdm].Tablenamedetial + '$' + ZbbuildinfoZF[zbzdm].LevelCode, lsdt);
                }

                return true;
            }
            catch (Exception ex)
            {
                this.log.Error("获取综6表数据出现错误", ex);
                return false;
            }
        }
        #region 数据操作
        /// <summary>
        /// 获取表数据
        /// </summary>
        /// <returns></returns>
        private bool GetJBDJData()
        {
            //j1_1 j2_1 
            this.j1_1table = ZbDataAccess.SelectDJB(j1_1djname, RegionCode, Conn);
            // Both tables are read for RegionCode over Conn; a null result is stored as is, and
            // the two query helpers then return all-zero rows.
            this.j2_1table = ZbDataAccess.SelectDJB(j2_1djname, RegionCode, Conn);

            // The helpers look tables up by these two names, so a lookup before this point throws
            // KeyNotFoundException.
            this.DJDataTable = new Dictionary<string, DataTable>();
            this.DJDataTable.Add(this.j1_1djname, this.j1_1table);
            this.DJDataTable.Add(this.j2_1djname, this.j2_1table);
            // Always reports success, so failures in SelectDJB surface only as exceptions or null
            // tables.
            return true;
        }
        /// <summary>
        /// 普通本科专业的数据
        /// </summary>
        /// <param name="name"></param>
        /// <param name="lsjbdm"></param>
        /// <param name="number"></param>
        /// <param name="lsgxdm"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        private bool CreateDataZ(string name, string lsjbdm, int number, string lsgxdm, ref System.Data.DataTable dt)
        {
            // Rows 4–7 come from the j1_1 table, and each call passes the query result, the level
            // code and a target row number to Addrow. Row 5 uses xxlbdm112 or xxlbdm113, so row 6
            // (xxlbdm113 alone) is part of row 5.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, xxlbdm111, number), lsjbdm, 4);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, xxlbdm112 + OrOperator + xxlbdm113, number), lsjbdm, 5);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, xxlbdm113, number), lsjbdm, 6);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, xxlbdm12, number), lsjbdm, 7);
            // Rows 9 onward come from the j2_1 table. Row 8 is left to the subtotal step below and
            // is not queried.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm21, string.Empty, number), lsjbdm, 9);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm22, string.Empty, number), lsjbdm, 10);
            // Rows that add cxfldmnot11 narrow the row above to a subset, such as row 11 inside
            // row 10. These subset rows (6, 11, 17, 19, 23, 29) are never added into a subtotal.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm22, cxfldmnot11, number), lsjbdm, 11);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm23, string.Empty, number), lsjbdm, 12);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm24, string.Empty, number), lsjbdm, 13);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm411, string.Empty, number), lsjbdm, 16);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm411, cxfldmnot11, number), lsjbdm, 17);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm413 + OrOperator + xxlbdm416, string.Empty, number), lsjbdm, 18);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm413 + OrOperator + xxlbdm416, cxfldmnot11, number), lsjbdm, 19);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm42, string.Empty, number), lsjbdm, 20);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm61, string.Empty, number), lsjbdm, 22);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm61, cxfldmnot11, number), lsjbdm, 23);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm62, string.Empty, number), lsjbdm, 24);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm71, string.Empty, number), lsjbdm, 26);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm72, string.Empty, number), lsjbdm, 27);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm8, string.Empty, number), lsjbdm, 28);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm8, cxfldmnot11, number), lsjbdm, 29);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm91, string.Empty, number), lsjbdm, 30);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm92, string.Empty, number), lsjbdm, 31);
            // Row 32 gathers five category codes joined with OrOperator into one filter, so it
            // holds one combined sum.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm931 + OrOperator + xxlbdm932 + OrOperator + xxlbdm933 + OrOperator + xxlbdm934 + OrOperator + xxlbdm941, string.Empty, number), lsjbdm, 32);
                                                               //小计求和
            List<int> lsrowa = new List<int>();
            // Subtotals run in dependency order: row 3 (4+5) must exist before row 2 (3+7), and
            // row 15 (16+18) before row 14 (15+20). Swapping them would add rows that are still
            // empty.
            lsrowa.Add(4); lsrowa.Add(5);
            AddByrow(ref dt, 3, lsjbdm, lsrowa);
            lsrowa.Clear();
            lsrowa.Add(16); lsrowa.Add(18);
            AddByrow(ref dt, 15, lsjbdm, lsrowa);
            lsrowa.Clear();
            lsrowa.Add(3); lsrowa.Add(7);
            // Row 2 = row 3 + row 7. For example, with rows 4, 5 and 7 at 10, 6 and 3, row 3 is 16
            // and row 2 is 19.
            AddByrow(ref dt, 2, lsjbdm, lsrowa);
            lsrowa.Clear();
            lsrowa.Add(9); lsrowa.Add(10); lsrowa.Add(12); lsrowa.Add(13);
            // Row 8 adds rows 9, 10, 12 and 13. Row 11 is left out because it is a subset of row
            // 10.
            AddByrow(ref dt, 8, lsjbdm, lsrowa);
            lsrowa.Clear();
            lsrowa.Add(15); lsrowa.Add(20);
            AddByrow(ref dt, 14, lsjbdm, lsrowa);
            lsrowa.Clear();
            lsrowa.Add(22); lsrowa.Add(24);
            AddByrow(ref dt, 21, lsjbdm, lsrowa);
            lsrowa.Clear();
            lsrowa.Add(26); lsrowa.Add(27);
            AddByrow(ref dt, 25, lsjbdm, lsrowa);
            lsrowa.Clear();
            lsrowa.Add(2); lsrowa.Add(8); lsrowa.Add(14); lsrowa.Add(21); lsrowa.Add(25); lsrowa.Add(28); lsrowa.Add(30); lsrowa.Add(31); lsrowa.Add(32);
            // The grand total in row 1 is computed last from the section subtotals and the
            // standalone rows 28, 30, 31 and 32. Every row it reads must already be filled.
            AddByrow(ref dt, 1, lsjbdm, lsrowa);
            lsrowa.Clear();
            lsrowa = null;
            return true;
        }
        /// <summary>
        /// Uses the same two query helpers as CreateDataZ but a different row layout for the
        /// formula tables: j2_1 sections start at row 10, and row 26 merges many category codes
        /// into one filter.
        /// </summary>
        private bool CreateDataZF(string name, string lsjbdm, int number, string lsgxdm, ref System.Data.DataTable dt)
        {
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, xxlbdm111, number), lsjbdm, 4);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, xxlbdm112 + OrOperator + xxlbdm113, number), lsjbdm, 5);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, xxlbdm113, number), lsjbdm, 6);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(lsgxdm, xxlbdm12, number), lsjbdm, 7);
            // Row 9 is not queried here; it is the subtotal of rows 10, 11, 13 and 14, with row 12
            // kept out as the subset of row 11.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm21, string.Empty, number), lsjbdm, 10);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm22, string.Empty, number), lsjbdm, 11);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm22, cxfldmnot11, number), lsjbdm, 12);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm23, string.Empty, number), lsjbdm, 13);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm24, string.Empty, number), lsjbdm, 14);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm411, string.Empty, number), lsjbdm, 15);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm411, cxfldmnot11, number), lsjbdm, 16);
            // Rows 17 and 18 are left empty at this stage and are filled by the subtotal steps
            // below.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm413 + OrOperator + xxlbdm416, string.Empty, number), lsjbdm, 19);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm413 + OrOperator + xxlbdm416, cxfldmnot11, number), lsjbdm, 20);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm61, string.Empty, number), lsjbdm, 21);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm61, cxfldmnot11, number), lsjbdm, 22);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm7, string.Empty, number), lsjbdm, 23);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm8, string.Empty, number), lsjbdm, 24);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm8, cxfldmnot11, number), lsjbdm, 25);
            // Row 26 sums every school matching any of the ten codes joined by OrOperator, giving
            // one combined value instead of separate rows.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(lsgxdm, xxlbdm62 + OrOperator + xxlbdm421 + OrOperator + xxlbdm422 + OrOperator + xxlbdm931 + OrOperator + xxlbdm932 + OrOperator + xxlbdm933 + OrOperator + xxlbdm934 + OrOperator + xxlbdm941 + OrOperator + xxlbdm91 + OrOperator + xxlbdm92, string.Empty, number), lsjbdm, 26);
            //小计求和
            List<int> lsrowa = new List<int>();
            // Order matters: row 3 feeds row 2, and row 9 feeds row 8. Row 8 = row 9 + row 15.
            lsrowa.Add(4); lsrowa.Add(5); AddByrow(ref dt, 3, lsjbdm, lsrowa);
            lsrowa.Clear(); lsrowa.Add(3); lsrowa.Add(7); AddByrow(ref dt, 2, lsjbdm, lsrowa);
            lsrowa.Clear(); lsrowa.Add(10); lsrowa.Add(11); lsrowa.Add(13); lsrowa.Add(14); AddByrow(ref dt, 9, lsjbdm, lsrowa);
            lsrowa.Clear(); lsrowa.Add(9); lsrowa.Add(15); AddByrow(ref dt, 8, lsjbdm, lsrowa);
            // Row 17 adds the unfiltered rows 19, 21 and 23, and row 18 adds their cxfldmnot11
            // subsets 20 and 22, so row 18 follows row 17 in kind but not in sum order.
            lsrowa.Clear(); lsrowa.Add(19); lsrowa.Add(21); lsrowa.Add(23); AddByrow(ref dt, 17, lsjbdm, lsrowa);
            lsrowa.Clear(); lsrowa.Add(20); lsrowa.Add(22); AddByrow(ref dt, 18, lsjbdm, lsrowa);
            // Row 1 is computed last from rows 2, 8, 17, 24 and 26. Rows 6, 12, 16, 18, 20, 22 and
            // 25 do not reach the total directly.
            lsrowa.Clear(); lsrowa.Add(2); lsrowa.Add(8); lsrowa.Add(17); lsrowa.Add(24); lsrowa.Add(26); AddByrow(ref dt, 1, lsjbdm, lsrowa);
            lsrowa.Clear();
            lsrowa = null;
            return true;
        }
        /// <summary>
        /// 普通本科专业的数据
        /// </summary>
        /// <param name="lsgxdm"></param>
        /// <param name="xxlbdm"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        private double[] CreateDataGaoXiaobylsgxdm_xxlbdm(string lsgxdm, string xxlbdm, int number)
        {
            // The filter is the relation condition and the category condition, each wrapped in
            // leftbra/rightbra and joined by and, used as a DataTable.Select expression.
            string where = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra;
            // The array has number + 1 slots with slot 0 reserved for the total column. Slots are
            // written up to 21, so number must be at least 21 or an IndexOutOfRangeException
            // reaches the caller's catch.
            double[] lsdata = new double[number + 1];
            DataRow lsdatarow = null;
            // With no j1_1 table, or no row from SumDataRow, the method returns the all-zero
            // array, so the matching table row gets zeros and no error is raised.
            if (DJDataTable[j1_1djname] != null)
            {
                DataRow[] lsrow = DJDataTable[j1_1djname].Select(where);
                lsdatarow = SumDataRow(lsrow);
            }
            if (lsdatarow == null)
            {
                return lsdata;
            }
            //0 合计栏
            lsdata[0] = 0;
            //1
            lsdata[1] = GetRowData(lsdatarow, var_j1_1_30_1_var);
            //2
            lsdata[2] = GetRowData(lsdatarow, var_j1_1_31_1_var);
            //3
            lsdata[3] = GetRowData(lsdatarow, var_j1_1_32_1_var);
            //4
            lsdata[4] = GetRowData(lsdatarow, var_j1_1_33_1_var);
            //5
            lsdata[5] = GetRowData(lsdatarow, var_j1_1_34_1_var);
            //6
            lsdata[6] = GetRowData(lsdatarow, var_j1_1_35_1_var);
            //7
            lsdata[7] = GetRowData(lsdatarow, var_j1_1_36_1_var);
            //9
            lsdata[9] = GetRowData(lsdatarow, var_j1_1_38_1_var);
            //10
            lsdata[10] = GetRowData(lsdatarow, var_j1_1_39_1_var);
            //11
            lsdata[11] = GetRowData(lsdatarow, var_j1_1_40_1_var);
            //12
            lsdata[12] = GetRowData(lsdatarow, var_j1_1_41_1_var);
            //13
            lsdata[13] = GetRowData(lsdatarow, var_j1_1_42_1_var);
            //14
            lsdata[14] = GetRowData(lsdatarow, var_j1_1_43_1_var);
            //15
            lsdata[15] = GetRowData(lsdatarow, var_j1_1_44_1_var);
            //16
            lsdata[16] = GetRowData(lsdatarow, var_j1_1_45_1_var);
            //17
            lsdata[17] = GetRowData(lsdatarow, var_j1_1_46_1_var);
            //18
            lsdata[18] = GetRowData(lsdatarow, var_j1_1_47_1_var);
            //19
            lsdata[19] = GetRowData(lsdatarow, var_j1_1_48_1_var);
            //20
            lsdata[20] = GetRowData(lsdatarow, var_j1_1_49_1_var);
            //21
            lsdata[21] = GetRowData(lsdatarow, var_j1_1_50_1_var);
            // Slot 8 is derived rather than read: it adds slots 9–14. For example, values 2, 0, 1,
            // 3, 0, 4 give 10. Slots 15–21 are read but are not part of this sum.
            lsdata[8] = lsdata[9] + lsdata[10] + lsdata[11] + lsdata[12] + lsdata[13] + lsdata[14];
            
            return lsdata;
        }
        /// <summary>
        /// 非本科专业的数据
        /// </summary>
        /// <param name="lsgxdm"></param>
        /// <param name="xxlbdm"></param>
        /// <param name="cxfldm"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        private double[] CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(string lsgxdm, string xxlbdm, string cxfldm, int number)
        {
            // An empty cxfldm means no third condition, which is why CreateDataZ and CreateDataZF
            // pass string.Empty for the unfiltered rows.
            string where = string.Empty;
            if (cxfldm != string.Empty)
            {
                where = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra + and + leftbra + cxfldm + rightbra;
            }
            else
            {
                where = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra;
            }
            // Slot 20 is the highest index written, so number must be at least 20; slots 15–19 and
            // any above 20 stay 0.
            double[] lsdata = new double[number + 1];
            DataRow lsdatarow=null;
            // Reads the j2_1 registration table. As with the j1_1 helper, a missing table or no
            // summed row yields an all-zero array.
            if (DJDataTable[j2_1djname] != null)
            {
                DataRow[] lsrow = DJDataTable[j2_1djname].Select(where);
                lsdatarow = SumDataRow(lsrow);
            }
            if (lsdatarow == null)
            {
                return lsdata;
            }
            //0 合计栏
            lsdata[0] = 0;
            //1
            lsdata[1] = GetRowData(lsdatarow, var_j2_1_24_1_var);
            //2
            lsdata[2] = GetRowData(lsdatarow, var_j2_1_25_1_var);
            //3
            lsdata[3] = GetRowData(lsdatarow, var_j2_1_26_1_var);
            //4
            lsdata[4] = GetRowData(lsdatarow, var_j2_1_27_1_var);
            //5
            lsdata[5] = GetRowData(lsdatarow, var_j2_1_28_1_var);
            //6
            lsdata[6] = GetRowData(lsdatarow, var_j2_1_29_1_var);
            //7
            lsdata[7] = GetRowData(lsdatarow, var_j2_1_30_1_var);
            // Source columns 32–37 fill slots 9–14, one column to one slot with no gap. Slot 8 has
            // no source column and is derived below.
            lsdata[9] = GetRowData(lsdatarow, var_j2_1_32_1_var);
            lsdata[10] = GetRowData(lsdatarow, var_j2_1_33_1_var);
            lsdata[11] = GetRowData(lsdatarow, var_j2_1_34_1_var);
            lsdata[12] = GetRowData(lsdatarow, var_j2_1_35_1_var);
            lsdata[13] = GetRowData(lsdatarow, var_j2_1_36_1_var);
            lsdata[14] = GetRowData(lsdatarow, var_j2_1_37_1_var);
            // Column 38 goes to slot 20 and not slot 15, so slots 15–19 stay zero in every row
            // built from j2_1.
            lsdata[20] = GetRowData(lsdatarow, var_j2_1_38_1_var);
            // Slot 8 is the sum of slots 9–14, the same rule as in the j1_1 helper. Slot 20 is not
            // included.
            lsdata[8] = lsdata[9] + lsdata[10] + lsdata[11] + lsdata[12] + lsdata[13] + lsdata[14];
            
            return lsdata;
        }
        #endregion
    }
}
