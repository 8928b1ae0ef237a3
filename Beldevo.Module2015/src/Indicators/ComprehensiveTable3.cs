/*
 * Builds the z4 indicator tables for one region from four base statistics tables. It produces an
 * ordinary set and a parallel set whose table names end in f. The constructor registers one build
 * entry per table name and level code. GetZBData_ex loads the base tables into DJDataTable, then
 * fills each entry either by filtered queries (CreateDataZ or CreateDataZF, through the per-row
 * query methods below) or by summing tables already stored, and puts every result in DataSave
 * under name$level. GetZBDataFinal and GetZBProvinceCityDataFinal then swap in summing-only
 * entries that combine those stored tables into the z4_1 and z4 levels. Any step that returns
 * false stops the build with false.
 */
using System;
using System.Collections.Generic;
using Beldevo.Common;
using System.Data;

namespace Beldevo.Module2015.Indicators
{
    /// <summary>
    /// Each query method returns a double array indexed by column number. Addrow is handed that
    /// array together with a row number, so every fill below names both a row (the Addrow argument)
    /// and a column (the array index).
    /// </summary>
    public class ComprehensiveTable3:ZBBase
    {
        /// <summary>
        /// Logger for this class; only the catch in GetZBData_ex writes to it.
        /// </summary>
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(ComprehensiveTable3));
        /// <summary>
        /// Registers the query-built entries (Buildway true) for level codes 1 and 2, each tied to
        /// its own relation code, then the level 0 entries that sum the two levels. z4_3 is
        /// registered for level 2 only, so no z4_3$1 or z4_3$0 table is built in the first pass.
        /// </summary>
        public ComprehensiveTable3(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablenamez, string tablenamef)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablenamez,tablenamef)
        {
            IndicatorCode = "z4";
            // The key is name$level, the same form the build loops derive from Tablenamedetial and
            // LevelCode for DataSave. The summing entries name their sources in that form.
            ZbbuildinfoZ = new Dictionary<string, ZBInfodetial>();
            // The relation code differs per name and level: z4_1_1 uses lsgxdm11 at level 1 and
            // lsgxdm21 at level 2, z4_1_2 the 12/22 pair, z4_2 the 14/24 pair, and z4_3 only
            // lsgxdm25.
            ZbbuildinfoZ.Add("z4_1_1$1", new ZBInfodetial("z4_1_1", "1", lsgxdm11, true));
            ZbbuildinfoZ.Add("z4_1_1$2", new ZBInfodetial("z4_1_1", "2", lsgxdm21, true));
            ZbbuildinfoZ.Add("z4_1_2$1", new ZBInfodetial("z4_1_2", "1", lsgxdm12, true));
            ZbbuildinfoZ.Add("z4_1_2$2", new ZBInfodetial("z4_1_2", "2", lsgxdm22, true));
            ZbbuildinfoZ.Add("z4_2$1", new ZBInfodetial("z4_2", "1", lsgxdm14, true));
            ZbbuildinfoZ.Add("z4_2$2", new ZBInfodetial("z4_2", "2", lsgxdm24, true));
            ZbbuildinfoZ.Add("z4_3$2", new ZBInfodetial("z4_3", "2", lsgxdm25, true));

            // One list serves every summing entry: it is filled, handed to ZBInfodetial, then
            // cleared for the next entry.
            List<string> tablename = new List<string>();
            tablename.Add("z4_1_1$2");
            tablename.Add("z4_1_1$1");
            // Level 0 for z4_1_1 sums its level 2 and level 1 tables; this entry is registered
            // after both of those entries.
            ZbbuildinfoZ.Add("z4_1_1$0", new ZBInfodetial("z4_1_1", "0", tablename, false));
            tablename.Clear();
            tablename.Add("z4_2$2");
            tablename.Add("z4_2$1");
            ZbbuildinfoZ.Add("z4_2$0", new ZBInfodetial("z4_2", "0", tablename, false));
            tablename.Clear();

            // Same layout for the f tables with the same relation codes. These are filled by
            // CreateDataZF with IndicatorFormulaCount columns, not by CreateDataZ with
            // IndicatorCount.
            ZbbuildinfoZF = new Dictionary<string, ZBInfodetial>();
            ZbbuildinfoZF.Add("z4_1_1f$1", new ZBInfodetial("z4_1_1f", "1", lsgxdm11, true));
            ZbbuildinfoZF.Add("z4_1_1f$2", new ZBInfodetial("z4_1_1f", "2", lsgxdm21, true));
            ZbbuildinfoZF.Add("z4_1_2f$1", new ZBInfodetial("z4_1_2f", "1", lsgxdm12, true));
            ZbbuildinfoZF.Add("z4_1_2f$2", new ZBInfodetial("z4_1_2f", "2", lsgxdm22, true));
            ZbbuildinfoZF.Add("z4_2f$1", new ZBInfodetial("z4_2f", "1", lsgxdm14, true));
            ZbbuildinfoZF.Add("z4_2f$2", new ZBInfodetial("z4_2f", "2", lsgxdm24, true));
            ZbbuildinfoZF.Add("z4_3f$2", new ZBInfodetial("z4_3f", "2", lsgxdm25, true));

            // The shared list is empty here again because the last summing entry above ended with
            // Clear.
            tablename.Add("z4_1_1f$2");
            tablename.Add("z4_1_1f$1");
            ZbbuildinfoZF.Add("z4_1_1f$0", new ZBInfodetial("z4_1_1f", "0", tablename, false));
            tablename.Clear();
            tablename.Add("z4_2f$2");
            tablename.Add("z4_2f$1");
            ZbbuildinfoZF.Add("z4_2f$0", new ZBInfodetial("z4_2f", "0", tablename, false));
            tablename.Clear();
        }

        /// <summary>
        /// First build pass. GetJBDJData runs first because every query method reads DJDataTable.
        /// DataSave is replaced, so anything stored before this call is dropped. Each entry gets a
        /// fresh table from CreateTable and is then filled by the query path or by CreateDataByAdd.
        /// A false result, a null table or a logged exception yields false, possibly leaving
        /// DataSave partly filled.
        /// </summary>
        protected override bool GetZBData_ex()
        {
            try
            {
                if (!GetJBDJData())
                {
                    return false;
                }
                DataSave = new Dictionary<string, DataTable>();
                // Z entries are created with IndicatorCount columns; the f loop below uses
                // IndicatorFormulaCount.
                foreach (string s in ZbbuildinfoZ.Keys)
                {
                    DataTable dt = null;
                    if (!CreateTable(ZbbuildinfoZ[s].Tablenamedetial, IndicatorCount, out dt))
                    {
                        return false;
                    }
                    // Buildway true: rows come from filtered queries on the base tables using this
                    // entry's relation code and level.
                    if (ZbbuildinfoZ[s].Buildway)
                    {
                        if (!CreateDataZ(ZbbuildinfoZ[s].Tablenamedetial, ZbbuildinfoZ[s].LevelCode
                            , IndicatorCount, ZbbuildinfoZ[s].RelationCode, ref dt))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Buildway false: the table is built from the tables named in
                        // Addtablename, which must already be in DataSave under those name$level
                        // keys.
                        if (!CreateDataByAdd(ZbbuildinfoZ[s].Tablenamedetial, ZbbuildinfoZ[s].LevelCode, IndicatorCount, ZbbuildinfoZ[s].Addtablename, ref dt))
                        {
                            return false;
                        }
                    }
                    // Guards against a fill that returns true but leaves the table reference null.
                    if (dt == null)
                    {
                        return false;
                    }
                    
                    // Dictionary.Add throws on a key already present, such as two entries with the
                    // same name and level code; the catch below turns that into false.
                    DataSave.Add(ZbbuildinfoZ[s].Tablenamedetial+'$'+ZbbuildinfoZ[s].LevelCode, dt);
                }
                // Runs only after every Z table is stored; the f summing entries name f tables
                // only.
                foreach (string s in ZbbuildinfoZF.Keys)
                {
                    DataTable dt = null;
                    if (!CreateTable(ZbbuildinfoZF[s].Tablenamedetial, IndicatorFormulaCount, out dt))
                    {
                        return false;
                    }
                    // f tables go through CreateDataZF, whose row numbers and school-type
                    // groupings differ from CreateDataZ.
                    if (ZbbuildinfoZF[s].Buildway)
                    {
                        if (!CreateDataZF(ZbbuildinfoZF[s].Tablenamedetial, ZbbuildinfoZF[s].LevelCode, 
                            IndicatorFormulaCount, ZbbuildinfoZF[s].RelationCode, ref dt))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!CreateDataByAdd(ZbbuildinfoZF[s].Tablenamedetial, ZbbuildinfoZF[s].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[s].Addtablename, ref dt))
                        {
                            return false;
                        }
                    }
                    if (dt == null)
                    {
                        return false;
                    }
                    
                    DataSave.Add(ZbbuildinfoZF[s].Tablenamedetial + '$' + ZbbuildinfoZF[s].LevelCode, dt);
                }
                return true;

            }
            catch (Exception e)
            {
                // This also catches out-of-range column writes in the query methods, for example
                // when the column count is below 84, and reports them as false instead of
                // rethrowing.
                log.Error("获取综3表数据出现错误", e);
                return false;
            }
        }

        /// <summary>
        /// 获取基本单位统计表
        /// </summary>
        /// <returns></returns>
        private bool GetJBDJData()
        {
            // Loads the four base tables for RegionCode over Conn: a main and a supplementary
            // table for the j1_3 source and for the j2_3 source. A null result is stored as is;
            // the query methods check for a null table before selecting from it.
            j1_3table = ZbDataAccess.SelectDJB(j1_3djname, RegionCode, Conn);
            j1_3f2table = ZbDataAccess.SelectDJB(j1_3f2dj_z4name, RegionCode, Conn);
            j2_3table = ZbDataAccess.SelectDJB(j2_3djname, RegionCode, Conn);
            j2_3ftable = ZbDataAccess.SelectDJB(j2_3fdj_z4name, RegionCode, Conn);
            // Keyed by the table-name fields so the query methods can look each table up. Add
            // throws if two of the four names are equal; otherwise the method always returns true.
            DJDataTable = new Dictionary<string, DataTable>();
            DJDataTable.Add(j1_3djname, j1_3table);
            DJDataTable.Add(j1_3f2dj_z4name, j1_3f2table);
            DJDataTable.Add(j2_3djname, j2_3table);
            DJDataTable.Add(j2_3fdj_z4name, j2_3ftable);
            return true;
        }
        /// <summary>
        /// Fills one ordinary z4 table for one relation code and level. Rows 4 to 7 come from the
        /// j1_3 tables and rows 9 to 32 from the j2_3 tables, followed by the subtotal and total
        /// rows. lsjbdm is passed along with each row, and number is the column count. It always
        /// returns true, so failures surface only as exceptions.
        /// </summary>
        private bool CreateDataZ(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            /*1.1 高等学校*/
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm111, number), lsjbdm, 4);
            /*1.2 高等职业技术学校*/
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm112 + OrOperator + xxlbdm113, number), lsjbdm, 5);
            /*1.3 成人高校*/
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm113, number), lsjbdm, 6);
            /*1.4 其他高等教育机构*/
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm12, number), lsjbdm, 7);
            /*2.1 高级中学 */
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm21,string.Empty, number), lsjbdm, 9);
            /*2.2 十二年一贯制学校 */
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, string.Empty, number), lsjbdm, 10);
            // Same school codes as row 10 with the extra cxfldmnot11 condition, so row 11 covers a
            // subset of row 10's records. Rows 17, 19, 23 and 29 follow the same pattern, and none
            // of them is fed into a subtotal below.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, cxfldmnot11, number), lsjbdm, 11);
            /*2.3普通初级中学*/
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm23, string.Empty, number), lsjbdm, 12);
            /*2.4 九年一贯制学校*/
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm24, string.Empty, number), lsjbdm, 13);
            /*4.1.1 小学 */
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, string.Empty, number), lsjbdm, 16);
            // Subset row for row 16's codes, built the same way as row 11.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, cxfldmnot11, number), lsjbdm, 17);
            /*4.1.3 完全小学*/
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + OrOperator + xxlbdm416, string.Empty, number), lsjbdm, 18);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + OrOperator + xxlbdm416, cxfldmnot11, number), lsjbdm, 19);
            /*4.2 教学点*/
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm42, string.Empty, number), lsjbdm, 20);
            /*6.1 特殊教育学校*/
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, string.Empty, number), lsjbdm, 22);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, cxfldmnot11, number), lsjbdm, 23);
            /*6.2 特殊班34*/
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm62, string.Empty, number), lsjbdm, 24);
            /*7.1 幼儿园*/
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm71, string.Empty, number), lsjbdm, 26);
            /*7.2 附属学前班*/
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm72, string.Empty, number), lsjbdm, 27);
            /*8. 工读学校*/
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, string.Empty, number), lsjbdm, 28);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, cxfldmnot11, number), lsjbdm, 29);
            /*9.1 中等职业学校*/
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm91, string.Empty, number), lsjbdm, 30);
            /*9.2 职业高中*/
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm92, string.Empty, number), lsjbdm, 31);
            /*9.3其他机构*/
            if (name == "z4_1_2")
            {
                // Only z4_1_2 takes the other-institutions row through CreateDataQita, which may
                // rewrite column 67 depending on lsjbdm, passed here as its level argument. Every
                // other name takes the same five codes through the plain query.
                Addrow(ref dt, CreateDataQita(name, lsgxdm, xxlbdm931 + OrOperator + xxlbdm932 + OrOperator + xxlbdm933 + OrOperator + xxlbdm934 + OrOperator + xxlbdm941, lsjbdm, number), lsjbdm, 32);
            }
            else
            {
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm931 + OrOperator + xxlbdm932 + OrOperator + xxlbdm933 + OrOperator + xxlbdm934 + OrOperator + xxlbdm941, string.Empty, number), lsjbdm, 32);
            }
            // Subtotals are built after every detail row, in dependency order: row 3 before row 2,
            // row 15 before row 14, and rows 2, 8, 14, 21 and 25 before row 1.
            List<int> source = new List<int>();
            
            source.Add(4);
            source.Add(5);
            // Row 3 is built from rows 4 and 5 only.
            AddByrow(ref dt, 3, lsjbdm, source);
            source.Clear();

            source.Add(16);
            source.Add(18);
            // Row 15 from rows 16 and 18, the two whole-category primary rows; it must exist
            // before row 14 uses it.
            AddByrow(ref dt, 15, lsjbdm, source);
            source.Clear();

            source.Add(3);
            source.Add(7);
            // Row 2 from row 3, which was just built, and row 7.
            AddByrow(ref dt, 2, lsjbdm, source);
            source.Clear();

            source.Add(9);
            source.Add(10);
            source.Add(12);
            source.Add(13);
            // Row 8 from rows 9, 10, 12 and 13, leaving out row 11, the cxfldmnot11 subset of row
            // 10.
            AddByrow(ref dt, 8, lsjbdm, source);
            source.Clear();

            source.Add(15);
            source.Add(20);
            // Row 14 from row 15 (built above) and row 20.
            AddByrow(ref dt, 14, lsjbdm, source);
            source.Clear();

            source.Add(22);
            source.Add(24);
            AddByrow(ref dt, 21, lsjbdm, source);
            source.Clear();

            source.Add(26);
            source.Add(27);
            AddByrow(ref dt, 25, lsjbdm, source);
            source.Clear();

            source.Add(2);
            source.Add(8);
            source.Add(14);
            source.Add(21);
            source.Add(25);
            source.Add(28);
            source.Add(30);
            source.Add(31);
            source.Add(32);
            // Row 1 from the group rows 2, 8, 14, 21 and 25 plus the rows 28, 30, 31 and 32 that
            // belong to no group.
            AddByrow(ref dt, 1, lsjbdm, source);
            source.Clear();
            return true;
        }
        /// <summary>
        /// Fills one f table with a shorter row layout than CreateDataZ. Higher education is in
        /// rows 4 to 7, secondary in 10 to 14, primary in 15, 16, 19 and 20, and special education
        /// in 21 and 22. Both pre-school codes are merged in row 23, xxlbdm8 is in rows 24 and 25,
        /// and the other institutions are in row 26, which here also takes xxlbdm42, xxlbdm62,
        /// xxlbdm91 and xxlbdm92. It always returns true.
        /// </summary>
        private bool CreateDataZF(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            /*1.1 高等学校*/
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm111, number), lsjbdm, 4);
            /*1.2 高等职业技术学校*/
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm112 + OrOperator + xxlbdm113, number), lsjbdm, 5);
            /*1.3 成人高校*/
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm113, number), lsjbdm, 6);
            /*1.4 其他高等教育机构*/
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm12, number), lsjbdm, 7);
            /*2.1 高级中学 */
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm21, string.Empty, number), lsjbdm, 10);
            /*2.2 十二年一贯制学校 */
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, string.Empty, number), lsjbdm, 11);
            // Row 12 is the cxfldmnot11 subset of row 11; rows 16, 20, 22 and 25 are built the
            // same way from the row above them.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, cxfldmnot11, number), lsjbdm, 12);
            /*2.3普通初级中学*/
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm23, string.Empty, number), lsjbdm, 13);
            /*2.4 九年一贯制学校*/
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm24, string.Empty, number), lsjbdm, 14);
            /*4.1.1 小学 */
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, string.Empty, number), lsjbdm, 15);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, cxfldmnot11, number), lsjbdm, 16);
            /*4.1.3 完全小学*/
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + OrOperator + xxlbdm416, string.Empty, number), lsjbdm, 19);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + OrOperator + xxlbdm416, cxfldmnot11, number), lsjbdm, 20);
            /*6.1 特殊教育学校*/
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, string.Empty, number), lsjbdm, 21);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61,cxfldmnot11, number), lsjbdm, 22);
            /*7.1.7.2*/
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm71 + OrOperator + xxlbdm72, string.Empty, number), lsjbdm, 23);
            /*8. 工读学校*/
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, string.Empty, number), lsjbdm, 24);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, cxfldmnot11, number), lsjbdm, 25);
            /*9其他机构*/
            if (name == "z4_1_2f")
            {
                //变动特殊
                Addrow(ref dt, CreateDataQita(name, lsgxdm, xxlbdm42 + OrOperator + xxlbdm62 + OrOperator + xxlbdm91 + OrOperator + xxlbdm92 + OrOperator + xxlbdm931 + OrOperator + xxlbdm932 + OrOperator + xxlbdm933 + OrOperator + xxlbdm934 + OrOperator + xxlbdm941, string.Empty, number), lsjbdm, 26);
            }
            else
            {
                // The z4_1_2f branch above passes string.Empty as CreateDataQita's level argument,
                // so neither of its level branches applies and it returns the plain query result;
                // other names call the query directly.
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm42 + OrOperator + xxlbdm62 + OrOperator + xxlbdm91 + OrOperator + xxlbdm92 + OrOperator + xxlbdm931 + OrOperator + xxlbdm932 + OrOperator + xxlbdm933 + OrOperator + xxlbdm934 + OrOperator + xxlbdm941, string.Empty, number), lsjbdm, 26);
            }
            List<int> source = new List<int>();

            source.Add(4);
            source.Add(5);
            // Subtotals again follow dependency order: rows 3 and 9 come before rows 2 and 8, and
            // rows 2, 8 and 17 come before row 1.
            AddByrow(ref dt, 3, lsjbdm, source);
            source.Clear();

            source.Add(10);
            source.Add(11);
            source.Add(13);
            source.Add(14);
            // Row 9 from rows 10, 11, 13 and 14; row 12, the cxfldmnot11 subset of row 11, is left
            // out.
            AddByrow(ref dt, 9, lsjbdm, source);
            source.Clear();

            source.Add(3);
            source.Add(7);
            AddByrow(ref dt, 2, lsjbdm, source);
            source.Clear();

            source.Add(9);
            source.Add(15);
            // Row 8 from row 9 (built above) and row 15.
            AddByrow(ref dt, 8, lsjbdm, source);
            source.Clear();


            source.Add(19);
            source.Add(21);
            source.Add(23);
            // Row 17 from rows 19, 21 and 23. Row 18 below is built from their cxfldmnot11
            // counterparts 20 and 22 and is not used in row 1.
            AddByrow(ref dt, 17, lsjbdm, source);
            source.Clear();

            source.Add(20);
            source.Add(22);
            AddByrow(ref dt, 18, lsjbdm, source);
            source.Clear();

            source.Add(2);
            source.Add(8);
            source.Add(17);
            source.Add(24);
            source.Add(26);
            // Row 1 from rows 2, 8, 17, 24 and 26.
            AddByrow(ref dt, 1, lsjbdm, source);
            source.Clear();
            
            return true;
        }
        /// <summary>
        /// 通过两个条件查询得到取数结果
        /// </summary>
        /// <param name="name">综合统计表的名字</param>
        /// <param name="lsgxdm">隶属关系代码</param>
        /// <param name="xxlbdm">学校类别代码</param>
        /// <param name="number">取数的地区数</param>
        /// <returns>第一个到最后一个地区的取数结果</returns>
        private double[] CreateDataGaoXiaobylsgxdm_xxlbdm(string name, string lsgxdm, string xxlbdm, int number)
        {
            // Filter for DataTable.Select: each condition is wrapped in leftbra/rightbra and
            // joined with and. xxlbdm may hold several codes joined with OrOperator inside the one
            // bracketed group, as callers pass for row 5 and the other-institutions row.
            string where = leftbra+lsgxdm+rightbra + and + leftbra+xxlbdm+rightbra;
            // Indexed by column number from 1 to number; index 0 stays unused. Writes below reach
            // index 84, so number must be at least 84 or an IndexOutOfRangeException is thrown.
            double[] re = new double[number + 1];
            DataRow dataRow = null;
            // Either base table may be null, leaving its row null; SumDataRow folds all matching
            // records into one row.
            if (DJDataTable[j1_3djname] != null)
            {
                DataRow[] dataRows = DJDataTable[j1_3djname].Select(where);
                dataRow = SumDataRow(dataRows);
            }
            DataRow dataRow2 = null;
            if (DJDataTable[j1_3f2dj_z4name] != null)
            {
                DataRow[] dataRows2 = DJDataTable[j1_3f2dj_z4name].Select(where);
                dataRow2 = SumDataRow(dataRows2);
            }
            // With neither row, every column stays 0 and no index above 0 is written, so an
            // undersized number does not fail on this path.
            if (dataRow == null && dataRow2 == null)
            {
                return re;
            }
            /*2014年快速汇总*/
            re[4] = GetRowData(dataRow, var_j1_3_4_2_var) + GetRowData(dataRow2, var_j1_3f2_4_1_var);
            // For columns 4 to 24 the target index equals the source column, adding main column _2
            // and supplementary column _1. Index 12 is skipped because it holds a total set below.
            re[5] = GetRowData(dataRow, var_j1_3_5_2_var) + GetRowData(dataRow2, var_j1_3f2_5_1_var);
            re[6] = GetRowData(dataRow, var_j1_3_6_2_var) + GetRowData(dataRow2, var_j1_3f2_6_1_var);
            re[7] = GetRowData(dataRow, var_j1_3_7_2_var) + GetRowData(dataRow2, var_j1_3f2_7_1_var);
            re[8] = GetRowData(dataRow, var_j1_3_8_2_var) + GetRowData(dataRow2, var_j1_3f2_8_1_var);
            re[9] = GetRowData(dataRow, var_j1_3_9_2_var) + GetRowData(dataRow2, var_j1_3f2_9_1_var);
            re[10] = GetRowData(dataRow, var_j1_3_10_2_var) + GetRowData(dataRow2, var_j1_3f2_10_1_var);
            re[11] = GetRowData(dataRow, var_j1_3_11_2_var) + GetRowData(dataRow2, var_j1_3f2_11_1_var);
            re[13] = GetRowData(dataRow, var_j1_3_13_2_var) + GetRowData(dataRow2, var_j1_3f2_13_1_var);
            re[14] = GetRowData(dataRow, var_j1_3_14_2_var) + GetRowData(dataRow2, var_j1_3f2_14_1_var);

            re[15] = GetRowData(dataRow, var_j1_3_15_2_var) + GetRowData(dataRow2, var_j1_3f2_15_1_var);
            re[16] = GetRowData(dataRow, var_j1_3_16_2_var) + GetRowData(dataRow2, var_j1_3f2_16_1_var);
            re[17] = GetRowData(dataRow, var_j1_3_17_2_var) + GetRowData(dataRow2, var_j1_3f2_17_1_var);
            re[18] = GetRowData(dataRow, var_j1_3_18_2_var) + GetRowData(dataRow2, var_j1_3f2_18_1_var);
            re[19] = GetRowData(dataRow, var_j1_3_19_2_var) + GetRowData(dataRow2, var_j1_3f2_19_1_var);
            re[20] = GetRowData(dataRow, var_j1_3_20_2_var) + GetRowData(dataRow2, var_j1_3f2_20_1_var);
            re[21] = GetRowData(dataRow, var_j1_3_21_2_var) + GetRowData(dataRow2, var_j1_3f2_21_1_var);
            re[22] = GetRowData(dataRow, var_j1_3_22_2_var) + GetRowData(dataRow2, var_j1_3f2_22_1_var);
            re[23] = GetRowData(dataRow, var_j1_3_23_2_var) + GetRowData(dataRow2, var_j1_3f2_23_1_var);
            re[24] = GetRowData(dataRow, var_j1_3_24_2_var) + GetRowData(dataRow2, var_j1_3f2_24_1_var);
            //re[26]修改校舍面积 re[26]排危后确认的
            re[26] = GetRowData(dataRow, var_j1_3_25_2_var) + GetRowData(dataRow2, var_j1_3f2_25_1_var);

            // From here the target runs ahead of the source column: re[27] reads column 26 and
            // re[32] reads column 31. Indexes 25, 40, 42 to 44, 56, 57 and 65 are not written in
            // this method and stay 0.
            re[27] = GetRowData(dataRow, var_j1_3_26_2_var) + GetRowData(dataRow2, var_j1_3f2_26_1_var);
            re[28] = GetRowData(dataRow, var_j1_3_27_2_var) + GetRowData(dataRow2, var_j1_3f2_27_1_var);
            re[29] = GetRowData(dataRow, var_j1_3_28_2_var) + GetRowData(dataRow2, var_j1_3f2_28_1_var);
            re[30] = GetRowData(dataRow, var_j1_3_29_2_var) + GetRowData(dataRow2, var_j1_3f2_29_1_var);
            re[32] = GetRowData(dataRow, var_j1_3_31_2_var) + GetRowData(dataRow2, var_j1_3f2_31_1_var);

            re[33] = GetRowData(dataRow, var_j1_3_32_2_var) + GetRowData(dataRow2, var_j1_3f2_32_1_var);
            re[34] = GetRowData(dataRow, var_j1_3_33_2_var) + GetRowData(dataRow2, var_j1_3f2_33_1_var);
            re[35] = GetRowData(dataRow, var_j1_3_34_2_var) + GetRowData(dataRow2, var_j1_3f2_34_1_var);
            re[36] = GetRowData(dataRow, var_j1_3_35_2_var) + GetRowData(dataRow2, var_j1_3f2_35_1_var);
            re[37] = GetRowData(dataRow, var_j1_3_36_2_var) + GetRowData(dataRow2, var_j1_3f2_36_1_var);
            re[38] = GetRowData(dataRow, var_j1_3_37_2_var) + GetRowData(dataRow2, var_j1_3f2_37_1_var);
            re[39] = GetRowData(dataRow, var_j1_3_38_2_var) + GetRowData(dataRow2, var_j1_3f2_38_1_var);
            re[41] = GetRowData(dataRow, var_j1_3_39_2_var) + GetRowData(dataRow2, var_j1_3f2_39_1_var);
            re[45] = GetRowData(dataRow, var_j1_3_40_2_var) + GetRowData(dataRow2, var_j1_3f2_40_1_var);
            re[46] = GetRowData(dataRow, var_j1_3_41_2_var) + GetRowData(dataRow2, var_j1_3f2_41_1_var);
            re[47] = GetRowData(dataRow, var_j1_3_42_2_var) + GetRowData(dataRow2, var_j1_3f2_42_1_var);
            re[48] = GetRowData(dataRow, var_j1_3_43_2_var) + GetRowData(dataRow2, var_j1_3f2_43_1_var);
            re[49] = GetRowData(dataRow, var_j1_3_44_2_var) + GetRowData(dataRow2, var_j1_3f2_44_1_var);
            re[50] = GetRowData(dataRow, var_j1_3_45_2_var) + GetRowData(dataRow2, var_j1_3f2_45_1_var);
            re[51] = GetRowData(dataRow, var_j1_3_46_2_var) + GetRowData(dataRow2, var_j1_3f2_46_1_var);
            re[52] = GetRowData(dataRow, var_j1_3_47_2_var) + GetRowData(dataRow2, var_j1_3f2_47_1_var);
            re[53] = GetRowData(dataRow, var_j1_3_48_2_var) + GetRowData(dataRow2, var_j1_3f2_48_1_var);
            re[54] = GetRowData(dataRow, var_j1_3_49_2_var) + GetRowData(dataRow2, var_j1_3f2_49_1_var);
            re[55] = GetRowData(dataRow, var_j1_3_50_2_var) + GetRowData(dataRow2, var_j1_3f2_50_1_var);
            re[58] = GetRowData(dataRow, var_j1_3_51_2_var) + GetRowData(dataRow2, var_j1_3f2_51_1_var);
            re[59] = GetRowData(dataRow, var_j1_3_52_2_var) + GetRowData(dataRow2, var_j1_3f2_52_1_var);
            re[60] = GetRowData(dataRow, var_j1_3_53_2_var) + GetRowData(dataRow2, var_j1_3f2_53_1_var);
            re[61] = GetRowData(dataRow, var_j1_3_54_2_var) + GetRowData(dataRow2, var_j1_3f2_54_1_var);
            re[62] = GetRowData(dataRow, var_j1_3_55_2_var) + GetRowData(dataRow2, var_j1_3f2_55_1_var);
            re[63] = GetRowData(dataRow, var_j1_3_56_2_var) + GetRowData(dataRow2, var_j1_3f2_56_1_var);
            re[64] = GetRowData(dataRow, var_j1_3_57_2_var) + GetRowData(dataRow2, var_j1_3f2_57_1_var);
            re[66] = GetRowData(dataRow, var_j1_3_58_2_var) + GetRowData(dataRow2, var_j1_3f2_58_1_var);
            // Net value: main column 59 minus 62 plus supplementary column 59 minus 62. For
            // example, 100 − 30 and 10 − 5 give re[67] = 75.
            re[67] = ((GetRowData(dataRow, var_j1_3_59_2_var) - GetRowData(dataRow, var_j1_3_62_2_var)) + (GetRowData(dataRow2, var_j1_3f2_59_1_var) - GetRowData(dataRow2, var_j1_3f2_62_1_var)));
            re[68] = GetRowData(dataRow, var_j1_3_60_2_var) + GetRowData(dataRow2, var_j1_3f2_60_1_var);
            re[69] = GetRowData(dataRow, var_j1_3_61_2_var) + GetRowData(dataRow2, var_j1_3f2_61_1_var);
            re[72] = GetRowData(dataRow, var_j1_3_65_2_var) + GetRowData(dataRow2, var_j1_3f2_65_1_var);
            re[73] = GetRowData(dataRow, var_j1_3_66_2_var) + GetRowData(dataRow2, var_j1_3f2_66_1_var);
            re[74] = GetRowData(dataRow, var_j1_3_68_2_var) + GetRowData(dataRow2, var_j1_3f2_68_1_var);
            re[75] = GetRowData(dataRow, var_j1_3_69_2_var) + GetRowData(dataRow2, var_j1_3f2_69_1_var);
            re[76] = GetRowData(dataRow, var_j1_3_70_2_var) + GetRowData(dataRow2, var_j1_3f2_70_1_var);
            re[77] = GetRowData(dataRow, var_j1_3_71_2_var) + GetRowData(dataRow2, var_j1_3f2_71_1_var);
            re[78] = GetRowData(dataRow, var_j1_3_72_2_var) + GetRowData(dataRow2, var_j1_3f2_72_1_var);
            /*校舍面积 9月新增 需要转换*/
            re[80] = GetRowData(dataRow, var_j1_3_64_2_var) + GetRowData(dataRow2, var_j1_3f2_64_1_var);
            re[81] = GetRowData(dataRow, var_j1_3_67_2_var) + GetRowData(dataRow2, var_j1_3f2_67_1_var);
            re[82] = GetRowData(dataRow, var_j1_3_73_2_var) + GetRowData(dataRow2, var_j1_3f2_73_1_var);
            // Source columns diverge between the two tables here: re[83] reads main column 77 but
            // supplementary column 74, and re[84] reads 78 and 75.
            re[83] = GetRowData(dataRow, var_j1_3_77_2_var) + GetRowData(dataRow2, var_j1_3f2_74_1_var);//修改确认
            re[84] = GetRowData(dataRow, var_j1_3_78_2_var) + GetRowData(dataRow2, var_j1_3f2_75_1_var);//修改确认
            

            // Derived totals run after every direct read and in order: re[71] and re[79] before
            // re[70]; re[3], re[12], re[31] and re[70] before re[2]; re[2] before re[1]. re[3]
            // sums columns 4 to 10 and leaves out re[11].
            re[3] = re[4] + re[5] + re[6] + re[7] + re[8] + re[9] + re[10];
            // re[12] sums 13 to 20 and 26 to 30; re[21] to re[25] are outside it.
            re[12] = re[13] + re[14] + re[15] + re[16] + re[17] + re[18] + re[19] + re[20] + re[26] + re[27] + re[28] + re[29] + re[30];
            // re[31] sums only the listed indexes, so values read into re[47], re[48], re[53],
            // re[68] and re[69] are carried in the row but not added into it.
            re[31] = re[32] + re[33] + re[34] + re[35] + re[36] + re[37] + re[38] + re[39] + re[41] + re[45] + re[46]
                + re[49] + re[50] + re[51] + re[52] + re[54] + re[55] +
                re[58] + re[59] + re[60] + re[61] + re[62] + re[63] + re[64] + re[66] + re[67];
            // Worked case: re[72] to re[77] at 1 each give re[71] = 6; re[80] = 2 and re[81] = 3
            // give re[79] = 5; then re[70] = 11.
            re[71] = re[72] + re[73] + re[74] + re[75] + re[76] + re[77];
            re[79] = re[80] + re[81];
            re[70] = re[71] + re[79];
            // re[82] joins the grand subtotal directly; re[78] and re[84] are carried but never
            // summed.
            re[2] = re[3] + re[12] + re[31] + re[70] + re[82];
            // For example, re[2] = 500 and re[83] = 20 give re[1] = 520.
            re[1] = re[2]+re[83];
            return re;
        }
        /// <summary>
        /// 通过两个条件查询得到取数结果
        /// </summary>
        /// <param name="name">综合统计表的名字</param>
        /// <param name="lsgxdm">隶属关系代码</param>
        /// <param name="xxlbdm">学校类别代码</param>
        /// <param name="number">取数的地区数</param>
        /// <returns>第一个到最后一个地区的取数结果</returns>
        private double[] CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(string name, string lsgxdm, string xxlbdm, string cxfldm, int number)
        {
            // Same pattern as the higher-education method, but it reads the j2_3 tables and can
            // add a third condition.
            string where = string.Empty;
            // An empty cxfldm adds no condition. Callers pass string.Empty for whole-category rows
            // and cxfldmnot11 for subset rows.
            if (cxfldm != string.Empty)
            {
                where = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra + and + leftbra + cxfldm + rightbra;
            }
            else
            {
                where = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra;
            }
            // Same sizing rule as above: number must be at least 84 unless the early return below
            // is taken.
            double[] re = new double[number + 1];
            DataRow dataRow = null;
            if (DJDataTable[j2_3djname] != null)
            {
                DataRow[] dataRows = DJDataTable[j2_3djname].Select(where);
                dataRow = SumDataRow(dataRows);
            }
            DataRow dataRow2 = null;
            if (DJDataTable[j2_3fdj_z4name] != null)
            {
                DataRow[] dataRows2 = DJDataTable[j2_3fdj_z4name].Select(where);
                dataRow2 = SumDataRow(dataRows2);
            }
            // No matching data in either table returns an all-zero array.
            if (dataRow == null && dataRow2 == null)
            {
                return re;
            }
            /*2014年快速汇总*/
            re[4] = GetRowData(dataRow, var_j2_3_4_2_var) + GetRowData(dataRow2, var_j2_3f_4_1_var);
            // As in the j1_3 method, columns 4 to 23 map one to one, with index 12 left for its
            // total.
            re[5] = GetRowData(dataRow, var_j2_3_5_2_var) + GetRowData(dataRow2, var_j2_3f_5_1_var);
            re[6] = GetRowData(dataRow, var_j2_3_6_2_var) + GetRowData(dataRow2, var_j2_3f_6_1_var);
            re[7] = GetRowData(dataRow, var_j2_3_7_2_var) + GetRowData(dataRow2, var_j2_3f_7_1_var);
            re[8] = GetRowData(dataRow, var_j2_3_8_2_var) + GetRowData(dataRow2, var_j2_3f_8_1_var);
            re[9] = GetRowData(dataRow, var_j2_3_9_2_var) + GetRowData(dataRow2, var_j2_3f_9_1_var);
            re[10] = GetRowData(dataRow, var_j2_3_10_2_var) + GetRowData(dataRow2, var_j2_3f_10_1_var);
            re[11] = GetRowData(dataRow, var_j2_3_11_2_var) + GetRowData(dataRow2, var_j2_3f_11_1_var);
            re[13] = GetRowData(dataRow, var_j2_3_13_2_var) + GetRowData(dataRow2, var_j2_3f_13_1_var);
            re[14] = GetRowData(dataRow, var_j2_3_14_2_var) + GetRowData(dataRow2, var_j2_3f_14_1_var);

            re[15] = GetRowData(dataRow, var_j2_3_15_2_var) + GetRowData(dataRow2, var_j2_3f_15_1_var);
            re[16] = GetRowData(dataRow, var_j2_3_16_2_var) + GetRowData(dataRow2, var_j2_3f_16_1_var);
            re[17] = GetRowData(dataRow, var_j2_3_17_2_var) + GetRowData(dataRow2, var_j2_3f_17_1_var);
            re[18] = GetRowData(dataRow, var_j2_3_18_2_var) + GetRowData(dataRow2, var_j2_3f_18_1_var);
            re[19] = GetRowData(dataRow, var_j2_3_19_2_var) + GetRowData(dataRow2, var_j2_3f_19_1_var);
            re[20] = GetRowData(dataRow, var_j2_3_20_2_var) + GetRowData(dataRow2, var_j2_3f_20_1_var);
            re[21] = GetRowData(dataRow, var_j2_3_21_2_var) + GetRowData(dataRow2, var_j2_3f_21_1_var);
            re[22] = GetRowData(dataRow, var_j2_3_22_2_var) + GetRowData(dataRow2, var_j2_3f_22_1_var);
            re[23] = GetRowData(dataRow, var_j2_3_23_2_var) + GetRowData(dataRow2, var_j2_3f_23_1_var);
            //re[26]修改校舍面积 re[26]排危后确认的

            re[25] = GetRowData(dataRow, var_j2_3_24_2_var) + GetRowData(dataRow2, var_j2_3f_24_1_var);

            // Unlike the j1_3 method, every index from 25 to 69 is written here except 31, a
            // total, and 53.
            re[26] = GetRowData(dataRow, var_j2_3_25_2_var) + GetRowData(dataRow2, var_j2_3f_25_1_var);
            re[27] = GetRowData(dataRow, var_j2_3_26_2_var) + GetRowData(dataRow2, var_j2_3f_26_1_var);
            re[28] = GetRowData(dataRow, var_j2_3_27_2_var) + GetRowData(dataRow2, var_j2_3f_27_1_var);
            re[29] = GetRowData(dataRow, var_j2_3_28_2_var) + GetRowData(dataRow2, var_j2_3f_28_1_var);
            re[30] = GetRowData(dataRow, var_j2_3_29_2_var) + GetRowData(dataRow2, var_j2_3f_29_1_var);
            re[32] = GetRowData(dataRow, var_j2_3_31_2_var) + GetRowData(dataRow2, var_j2_3f_31_1_var);

            re[33] = GetRowData(dataRow, var_j2_3_32_2_var) + GetRowData(dataRow2, var_j2_3f_32_1_var);
            re[34] = GetRowData(dataRow, var_j2_3_33_2_var) + GetRowData(dataRow2, var_j2_3f_33_1_var);
            re[35] = GetRowData(dataRow, var_j2_3_34_2_var) + GetRowData(dataRow2, var_j2_3f_34_1_var);
            re[36] = GetRowData(dataRow, var_j2_3_35_2_var) + GetRowData(dataRow2, var_j2_3f_35_1_var);
            re[37] = GetRowData(dataRow, var_j2_3_36_2_var) + GetRowData(dataRow2, var_j2_3f_36_1_var);
            re[38] = GetRowData(dataRow, var_j2_3_37_2_var) + GetRowData(dataRow2, var_j2_3f_37_1_var);
            re[39] = GetRowData(dataRow, var_j2_3_38_2_var) + GetRowData(dataRow2, var_j2_3f_38_1_var);
            re[40] = GetRowData(dataRow, var_j2_3_39_2_var) + GetRowData(dataRow2, var_j2_3f_39_1_var);
            re[41] = GetRowData(dataRow, var_j2_3_40_2_var) + GetRowData(dataRow2, var_j2_3f_40_1_var);

            re[42] = GetRowData(dataRow, var_j2_3_41_2_var) + GetRowData(dataRow2, var_j2_3f_41_1_var);
            re[43] = GetRowData(dataRow, var_j2_3_42_2_var) + GetRowData(dataRow2, var_j2_3f_42_1_var);
            re[44] = GetRowData(dataRow, var_j2_3_43_2_var) + GetRowData(dataRow2, var_j2_3f_43_1_var);
            re[45] = GetRowData(dataRow, var_j2_3_44_2_var) + GetRowData(dataRow2, var_j2_3f_44_1_var);
            re[46] = GetRowData(dataRow, var_j2_3_45_2_var) + GetRowData(dataRow2, var_j2_3f_45_1_var);
            re[47] = GetRowData(dataRow, var_j2_3_46_2_var) + GetRowData(dataRow2, var_j2_3f_46_1_var);
            re[48] = GetRowData(dataRow, var_j2_3_47_2_var) + GetRowData(dataRow2, var_j2_3f_47_1_var);
            re[49] = GetRowData(dataRow, var_j2_3_48_2_var) + GetRowData(dataRow2, var_j2_3f_48_1_var);
            re[50] = GetRowData(dataRow, var_j2_3_49_2_var) + GetRowData(dataRow2, var_j2_3f_49_1_var);
            re[51] = GetRowData(dataRow, var_j2_3_50_2_var) + GetRowData(dataRow2, var_j2_3f_50_1_var);
            re[52] = GetRowData(dataRow, var_j2_3_51_2_var) + GetRowData(dataRow2, var_j2_3f_51_1_var);
            re[54] = GetRowData(dataRow, var_j2_3_52_2_var) + GetRowData(dataRow2, var_j2_3f_52_1_var);
            re[55] = GetRowData(dataRow, var_j2_3_53_2_var) + GetRowData(dataRow2, var_j2_3f_53_1_var);
            re[56] = GetRowData(dataRow, var_j2_3_54_2_var) + GetRowData(dataRow2, var_j2_3f_54_1_var);
            re[57] = GetRowData(dataRow, var_j2_3_55_2_var) + GetRowData(dataRow2, var_j2_3f_55_1_var);
            re[58] = GetRowData(dataRow, var_j2_3_56_2_var) + GetRowData(dataRow2, var_j2_3f_56_1_var);
            re[59] = GetRowData(dataRow, var_j2_3_57_2_var) + GetRowData(dataRow2, var_j2_3f_57_1_var);
            re[60] = GetRowData(dataRow, var_j2_3_58_2_var) + GetRowData(dataRow2, var_j2_3f_58_1_var);
            re[61] = GetRowData(dataRow, var_j2_3_59_2_var) + GetRowData(dataRow2, var_j2_3f_59_1_var);
            re[62] = GetRowData(dataRow, var_j2_3_60_2_var) + GetRowData(dataRow2, var_j2_3f_60_1_var);
            re[63] = GetRowData(dataRow, var_j2_3_61_2_var) + GetRowData(dataRow2, var_j2_3f_61_1_var);
            re[64] = GetRowData(dataRow, var_j2_3_62_2_var) + GetRowData(dataRow2, var_j2_3f_62_1_var);
            re[65] = GetRowData(dataRow, var_j2_3_63_2_var) + GetRowData(dataRow2, var_j2_3f_63_1_var);
            re[66] = GetRowData(dataRow, var_j2_3_64_2_var) + GetRowData(dataRow2, var_j2_3f_64_1_var);

            // Main column 65 minus 68 plus supplementary column 65 minus 68; in the j2_3 layout
            // these are six columns ahead of the j1_3 version's 59 and 62.
            re[67] = ((GetRowData(dataRow, var_j2_3_65_2_var) - GetRowData(dataRow, var_j2_3_68_2_var)) + (GetRowData(dataRow2, var_j2_3f_65_1_var) - GetRowData(dataRow2, var_j2_3f_68_1_var)));
            re[68] = GetRowData(dataRow, var_j2_3_66_2_var) + GetRowData(dataRow2, var_j2_3f_66_1_var);
            re[69] = GetRowData(dataRow, var_j2_3_67_2_var) + GetRowData(dataRow2, var_j2_3f_67_1_var);
            re[72] = GetRowData(dataRow, var_j2_3_71_2_var) + GetRowData(dataRow2, var_j2_3f_71_1_var);
            re[73] = GetRowData(dataRow, var_j2_3_72_2_var) + GetRowData(dataRow2, var_j2_3f_72_1_var);
            re[74] = GetRowData(dataRow, var_j2_3_74_2_var) + GetRowData(dataRow2, var_j2_3f_74_1_var);
            re[75] = GetRowData(dataRow, var_j2_3_75_2_var) + GetRowData(dataRow2, var_j2_3f_75_1_var);
            re[76] = GetRowData(dataRow, var_j2_3_76_2_var) + GetRowData(dataRow2, var_j2_3f_76_1_var);
            re[77] = GetRowData(dataRow, var_j2_3_77_2_var) + GetRowData(dataRow2, var_j2_3f_77_1_var);
            re[78] = GetRowData(dataRow, var_j2_3_78_2_var) + GetRowData(dataRow2, var_j2_3f_78_1_var);

            /*校舍面积 9月新增 需要转换name[80]*/
            re[80] = GetRowData(dataRow, var_j2_3_70_2_var) + GetRowData(dataRow2, var_j2_3f_70_1_var);
            re[81] = GetRowData(dataRow, var_j2_3_73_2_var) + GetRowData(dataRow2, var_j2_3f_73_1_var);
            re[82] = GetRowData(dataRow, var_j2_3_79_2_var) + GetRowData(dataRow2, var_j2_3f_79_1_var);
            // re[83] reads main column 83 but supplementary column 80, and re[84] reads 84 and 81.
            re[83] = GetRowData(dataRow, var_j2_3_83_2_var) + GetRowData(dataRow2, var_j2_3f_80_1_var);
            re[84] = GetRowData(dataRow, var_j2_3_84_2_var) + GetRowData(dataRow2, var_j2_3f_81_1_var);


            // Same total formulas and order as the higher-education method. re[25], re[40], re[42]
            // to re[44] and re[65] are filled above but lie outside re[12] and re[31].
            re[3] = re[4] + re[5] + re[6] + re[7] + re[8] + re[9] + re[10];
            re[12] = re[13] + re[14] + re[15] + re[16] + re[17] + re[18] + re[19] + re[20] + re[26] + re[27] + re[28] + re[29] + re[30];
            re[31] = re[32] + re[33] + re[34] + re[35] + re[36] + re[37] + re[38] + re[39] + re[41] + re[45] + re[46]
                + re[49] + re[50] + re[51] + re[52] + re[54] + re[55] + re[58] + re[59] + re[60] + re[61] + re[62] + re[63] + re[64] + re[66] + re[67];
            re[71] = re[72] + re[73] + re[74] + re[75] + re[76] + re[77];
            re[79] = re[80] + re[81];
            re[70] = re[71] + re[79];
            re[2] = re[3] + re[12] + re[31] + re[70] + re[82];
            re[1] = re[2]+re[83];
            return re;
        }
        /// <summary>
        /// 通过两个条件查询得到取数结果
        /// </summary>
        /// <param name="name">综合统计表的名字</param>
        /// <param name="lsgxdm">隶属关系代码</param>
        /// <param name="xxlbdm">学校类别代码</param>
        /// <param name="number">取数的地区数</param>
        /// <returns>第一个到最后一个地区的取数结果</returns>
        private double[] CreateDataQita(string name, string lsgxdm, string xxlbdm, string lsjbdm, int number)
        {
            // Starts from the plain j2_3 query with no cxfldm, so for any other name the result is
            // returned unchanged.
            double[] re = CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm,string.Empty, number);
            // CreateDataZ and CreateDataZF call this method only with these two names.
            if (name == "z4_1_2" || name == "z4_1_2f")
            {
                // Rebuilds the same two-condition filter as the call above to fetch the summed
                // rows again.
                string where = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra;

                DataRow dataRow = null;
                if (DJDataTable[j2_3djname] != null)
                {
                    DataRow[] dataRows = DJDataTable[j2_3djname].Select(where);
                    dataRow = SumDataRow(dataRows);
                }
                DataRow dataRow2 = null;
                if (DJDataTable[j2_3fdj_z4name] != null)
                {
                    DataRow[] dataRows2 = DJDataTable[j2_3fdj_z4name].Select(where);
                    dataRow2 = SumDataRow(dataRows2);
                }

                // re[67] is rewritten only when lsjbdm is "1" or "2"; any other value, including
                // the empty string CreateDataZF passes, keeps the value from the first call.
                if (lsjbdm == "1")
                {
                    re[67] = GetRowData(dataRow, var_j2_3_65_2_var) - GetRowData(dataRow, var_j2_3_68_2_var) + GetRowData(dataRow2, var_j2_3f_65_1_var) - GetRowData(dataRow2, var_j2_3f_68_1_var);
                }
                else if (lsjbdm == "2")
                {
                    re[67] = GetRowData(dataRow, var_j2_3_65_2_var) - GetRowData(dataRow, var_j2_3_68_2_var) + GetRowData(dataRow2, var_j2_3f_65_1_var) - GetRowData(dataRow2, var_j2_3f_68_1_var);
                }
                
            }
            return re;
        }
        /// <summary>
        /// Second pass: discards the constructor entries and registers summing-only entries built
        /// from tables GetZBData_ex stored. It must run after that method has filled DataSave, and
        /// it adds to DataSave rather than replacing it. Nothing here catches exceptions, so a
        /// duplicate DataSave key propagates to the caller.
        /// </summary>
        protected override bool GetZBDataFinal()
        {
            // Clearing the entries does not touch DataSave; the first-pass tables remain available
            // as sources.
            ZbbuildinfoZ.Clear();

            List<string> tablename = new List<string>();

            // Entries are registered in dependency order: z4_1_2$0, then z4_1 at levels 2 and 1,
            // then z4_1$0, then z4 at levels 2, 1 and 0.
            tablename.Add("z4_1_2$2");
            tablename.Add("z4_1_2$1");
            ZbbuildinfoZ.Add("z4_1_2$0", new ZBInfodetial("z4_1_2", "0", tablename, false));
            tablename.Clear();

            tablename.Add("z4_1_1$2");
            tablename.Add("z4_1_2$2");
            // z4_1 level 2 comes from z4_1_1$2 and z4_1_2$2, both stored by the first pass.
            ZbbuildinfoZ.Add("z4_1$2", new ZBInfodetial("z4_1", "2", tablename, false));
            tablename.Clear();

            tablename.Add("z4_1_1$1");
            tablename.Add("z4_1_2$1");
            ZbbuildinfoZ.Add("z4_1$1", new ZBInfodetial("z4_1", "1", tablename, false));
            tablename.Clear();

            tablename.Add("z4_1$1");
            tablename.Add("z4_1$2");
            // z4_1$0 draws on the two z4_1 entries registered just above.
            ZbbuildinfoZ.Add("z4_1$0", new ZBInfodetial("z4_1", "0", tablename, false));
            tablename.Clear();

            tablename.Add("z4_1$2");
            tablename.Add("z4_2$2");
            tablename.Add("z4_3$2");
            // z4 level 2 also takes z4_3$2; level 1 below has no z4_3 source because z4_3 is built
            // for level 2 only.
            ZbbuildinfoZ.Add("z4$2", new ZBInfodetial("z4", "2", tablename, false));
            tablename.Clear();

            tablename.Add("z4_1$1");
            tablename.Add("z4_2$1");
            // The dictionary key is z4, but the DataSave key becomes z4$1 from Tablenamedetial and
            // LevelCode, which is the name z4$0 looks up next.
            ZbbuildinfoZ.Add("z4", new ZBInfodetial("z4", "1", tablename, false));
            tablename.Clear();

            // z4$0 combines the two z4 levels registered just above.
            tablename.Add("z4$1");
            tablename.Add("z4$2");
            ZbbuildinfoZ.Add("z4$0", new ZBInfodetial("z4", "0", tablename, false));
            tablename.Clear();

            // Walks the new entries; each one sums first-pass tables or entries registered earlier
            // in this method.
            foreach (string s in ZbbuildinfoZ.Keys)
            {
                DataTable dt = null;
                if (!CreateTable(ZbbuildinfoZ[s].Tablenamedetial, IndicatorCount, out dt))
                {
                    return false;
                }
                // Every entry here has Buildway false, so only CreateDataByAdd is called.
                if (!CreateDataByAdd(ZbbuildinfoZ[s].Tablenamedetial, ZbbuildinfoZ[s].LevelCode, IndicatorCount, ZbbuildinfoZ[s].Addtablename, ref dt))
                {
                    return false;
                }
                if (dt == null)
                {
                    return false;
                }

                // Throws if the key is already present, for example when this method runs twice on
                // the same DataSave.
                DataSave.Add(ZbbuildinfoZ[s].Tablenamedetial + '$' + ZbbuildinfoZ[s].LevelCode, dt);
            }
            // Same structure for the f tables, with names ending in f.
            ZbbuildinfoZF.Clear();

            tablename.Add("z4_1_2f$2");
            tablename.Add("z4_1_2f$1");
            ZbbuildinfoZF.Add("z4_1_2f$0", new ZBInfodetial("z4_1_2f", "0", tablename, false));
            tablename.Clear();

            tablename.Add("z4_1_1f$2");
            tablename.Add("z4_1_2f$2");
            ZbbuildinfoZF.Add("z4_1f$2", new ZBInfodetial("z4_1f", "2", tablename, false));
            tablename.Clear();

            tablename.Add("z4_1_1f$1");
            tablename.Add("z4_1_2f$1");
            ZbbuildinfoZF.Add("z4_1f$1", new ZBInfodetial("z4_1f", "1", tablename, false));
            tablename.Clear();

            tablename.Add("z4_1f$1");
            tablename.Add("z4_1f$2");
            ZbbuildinfoZF.Add("z4_1f$0", new ZBInfodetial("z4_1f", "0", tablename, false));
            tablename.Clear();

            tablename.Add("z4_1f$2");
            tablename.Add("z4_2f$2");
            tablename.Add("z4_3f$2");
            ZbbuildinfoZF.Add("z4f$2", new ZBInfodetial("z4f", "2", tablename, false));
            tablename.Clear();

            tablename.Add("z4_1f$1");
            tablename.Add("z4_2f$1");
            ZbbuildinfoZF.Add("z4f$1", new ZBInfodetial("z4f", "1", tablename, false));
            tablename.Clear();

            tablename.Add("z4f$1");
            tablename.Add("z4f$2");
            ZbbuildinfoZF.Add("z4f$0", new ZBInfodetial("z4f", "0", tablename, false));
            tablename.Clear();
            tablename = null;
            // Each f entry is created and filled with IndicatorFormulaCount columns.
            foreach (string s in ZbbuildinfoZF.Keys)
            {
                DataTable dt = null;
                if (!CreateTable(ZbbuildinfoZF[s].Tablenamedetial, IndicatorFormulaCount, out dt))
                {
                    return false;
                }
                if (!CreateDataByAdd(ZbbuildinfoZF[s].Tablenamedetial, ZbbuildinfoZF[s].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[s].Addtablename, ref dt))
                {
                    return false;
                }
                if (dt == null)
                {
                    return false;
                }

                DataSave.Add(ZbbuildinfoZF[s].Tablenamedetial + '$' + ZbbuildinfoZF[s].LevelCode, dt);
            }
            return true;
        }
        /// <summary>
        /// 生成省市统计表
        /// </summary>
        /// <returns></returns>
        protected override bool GetZBProvinceCityDataFinal()
        {
            // Builds the same z4_1 and z4 summing entries as GetZBDataFinal into DataSave, then
            // returns whatever the base class's own province/city step returns. Like that method,
            // it needs the first-pass tables in DataSave and catches nothing.
            ZbbuildinfoZ.Clear();

            List<string> tablename = new List<string>();

            tablename.Add("z4_1_2$2");
            tablename.Add("z4_1_2$1");
            ZbbuildinfoZ.Add("z4_1_2$0", new ZBInfodetial("z4_1_2", "0", tablename, false));
            tablename.Clear();

            tablename.Add("z4_1_1$2");
            tablename.Add("z4_1_2$2");
            ZbbuildinfoZ.Add("z4_1$2", new ZBInfodetial("z4_1", "2", tablename, false));
            tablename.Clear();

            tablename.Add("z4_1_1$1");
            tablename.Add("z4_1_2$1");
            ZbbuildinfoZ.Add("z4_1$1", new ZBInfodetial("z4_1", "1", tablename, false));
            tablename.Clear();

            tablename.Add("z4_1$1");
            tablename.Add("z4_1$2");
            ZbbuildinfoZ.Add("z4_1$0", new ZBInfodetial("z4_1", "0", tablename, false));
            tablename.Clear();

            tablename.Add("z4_1$2");
            tablename.Add("z4_2$2");
            tablename.Add("z4_3$2");
            ZbbuildinfoZ.Add("z4$2", new ZBInfodetial("z4", "2", tablename, false));
            tablename.Clear();

            tablename.Add("z4_1$1");
            tablename.Add("z4_2$1");
            ZbbuildinfoZ.Add("z4", new ZBInfodetial("z4", "1", tablename, false));
            tablename.Clear();

            tablename.Add("z4$1");
            tablename.Add("z4$2");
            ZbbuildinfoZ.Add("z4$0", new ZBInfodetial("z4", "0", tablename, false));
            tablename.Clear();

            // Any false from creating or filling a table returns at once, before the f entries and
            // the base step run.
            foreach (string s in ZbbuildinfoZ.Keys)
            {
                DataTable dt = null;
                if (!CreateTable(ZbbuildinfoZ[s].Tablenamedetial, IndicatorCount, out dt))
                {
                    return false;
                }
                if (!CreateDataByAdd(ZbbuildinfoZ[s].Tablenamedetial, ZbbuildinfoZ[s].LevelCode, IndicatorCount, ZbbuildinfoZ[s].Addtablename, ref dt))
                {
                    return false;
                }
                if (dt == null)
                {
                    return false;
                }

                DataSave.Add(ZbbuildinfoZ[s].Tablenamedetial + '$' + ZbbuildinfoZ[s].LevelCode, dt);
            }
            // f entries mirror the Z entries above, including z4f$2 taking z4_3f$2 while z4f$1 has
            // no z4_3f source.
            ZbbuildinfoZF.Clear();

            tablename.Add("z4_1_2f$2");
            tablename.Add("z4_1_2f$1");
            ZbbuildinfoZF.Add("z4_1_2f$0", new ZBInfodetial("z4_1_2f", "0", tablename, false));
            tablename.Clear();

            tablename.Add("z4_1_1f$2");
            tablename.Add("z4_1_2f$2");
            ZbbuildinfoZF.Add("z4_1f$2", new ZBInfodetial("z4_1f", "2", tablename, false));
            tablename.Clear();

            tablename.Add("z4_1_1f$1");
            tablename.Add("z4_1_2f$1");
            ZbbuildinfoZF.Add("z4_1f$1", new ZBInfodetial("z4_1f", "1", tablename, false));
            tablename.Clear();

            tablename.Add("z4_1f$1");
            tablename.Add("z4_1f$2");
            ZbbuildinfoZF.Add("z4_1f$0", new ZBInfodetial("z4_1f", "0", tablename, false));
            tablename.Clear();

            tablename.Add("z4_1f$2");
            tablename.Add("z4_2f$2");
            tablename.Add("z4_3f$2");
            ZbbuildinfoZF.Add("z4f$2", new ZBInfodetial("z4f", "2", tablename, false));
            tablename.Clear();

            tablename.Add("z4_1f$1");
            tablename.Add("z4_2f$1");
            ZbbuildinfoZF.Add("z4f$1", new ZBInfodetial("z4f", "1", tablename, false));
            tablename.Clear();

            tablename.Add("z4f$1");
            tablename.Add("z4f$2");
            ZbbuildinfoZF.Add("z4f$0", new ZBInfodetial("z4f", "0", tablename, false));
            tablename.Clear();
            tablename = null;
            // Filled with IndicatorFormulaCount columns, as in the first pass for f tables.
            foreach (string s in ZbbuildinfoZF.Keys)
            {
                DataTable dt = null;
                if (!CreateTable(ZbbuildinfoZF[s].Tablenamedetial, IndicatorFormulaCount, out dt))
                {
                    return false;
                }
                if (!CreateDataByAdd(ZbbuildinfoZF[s].Tablenamedetial, ZbbuildinfoZF[s].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[s].Addtablename, ref dt))
                {
                    return false;
                }
                if (dt == null)
                {
                    return false;
                }

                DataSave.Add(ZbbuildinfoZF[s].Tablenamedetial + '$' + ZbbuildinfoZF[s].LevelCode, dt);
            }
            // Reached only after every summing entry has succeeded; any earlier false returns
            // without calling the base step.
            return base.GetZBProvinceCityDataFinal();
        }
    }
}
