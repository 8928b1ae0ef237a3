/*
 * Builds the "z3" indicator tables for one region. It reads four source tables, selects and sums
 * their rows into fixed-position value arrays, and stores each finished DataTable in DataSave
 * under a "name$level" key. The constructor fills ZbbuildinfoZ and ZbbuildinfoZF with build
 * entries. GetZBData_ex walks those entries and sends each one with Buildway true through
 * CreateDataZ or CreateDataZF; every other entry goes through CreateDataByAdd. CreateDataZ and
 * CreateDataZF place one array per data row and then fill header rows with AddByrow.
 * GetZBDataFinal and GetZBProvinceCityDataFinal replace both maps with aggregate entries that name
 * earlier keys, and they add their tables to the DataSave that GetZBData_ex creates, so that
 * method has to run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Beldevo.Module2015.Indicators
{
    /// <summary>
    /// Derives from ZBBase. DataSave, DJDataTable, the lsgxdm and xxlbdm fields, the source table
    /// names, Addrow, AddByrow, CreateTable and CreateDataByAdd all come from there and carry state
    /// between the steps here; this class adds only the logger field.
    /// </summary>
    public class ComprehensiveReport3 : ZBBase
    {
        /// <summary>
        /// Logger keyed by this type. Only the catch in GetZBData_ex uses it, so exceptions in the
        /// two Final methods, which have no try block, pass to their caller without being logged
        /// here.
        /// </summary>
        log4net.ILog log = log4net.LogManager.GetLogger(typeof(ComprehensiveReport3));

        /// <summary>
        /// Passes every argument straight to ZBBase and then registers the build entries; no data
        /// is read until GetZBData_ex runs.
        /// </summary>
        public ComprehensiveReport3(string dqdm, string dqmc, int levelnumber, int znum,int znumf, string tablename, string tablenamef)
            : base(dqdm, dqmc, levelnumber,znum,znumf ,tablename, tablenamef)
		{
            this.IndicatorCode = "z3";

            // Each key is a table name, a '$' and a level code. GetZBData_ex rebuilds the same
            // form from Tablenamedetial and LevelCode when it stores into DataSave, so every key
            // must match its entry: "z3_1_1" and "1" give "z3_1_1$1".
            ZbbuildinfoZ = new Dictionary<string, ZBInfodetial>();
            // Entries whose last argument is true are built from source rows by CreateDataZ, with
            // the given lsgxdm field as RelationCode. Levels "1" and "2" of one table use
            // different fields, here lsgxdm11 and lsgxdm21.
            ZbbuildinfoZ.Add("z3_1_1$1", new ZBInfodetial("z3_1_1", "1", lsgxdm11, true));
            ZbbuildinfoZ.Add("z3_1_1$2", new ZBInfodetial("z3_1_1", "2", lsgxdm21, true));
            ZbbuildinfoZ.Add("z3_1_2$1", new ZBInfodetial("z3_1_2", "1", lsgxdm12, true));
            ZbbuildinfoZ.Add("z3_1_2$2", new ZBInfodetial("z3_1_2", "2", lsgxdm22, true));
            ZbbuildinfoZ.Add("z3_2$1", new ZBInfodetial("z3_2", "1", lsgxdm14, true));
            ZbbuildinfoZ.Add("z3_2$2", new ZBInfodetial("z3_2", "2", lsgxdm24, true));
            // z3_3 has only a level "2" entry, so it gets no "$0" entry, and the later z3$1
            // aggregate lists no z3_3 key.
            ZbbuildinfoZ.Add("z3_3$2", new ZBInfodetial("z3_3", "2", lsgxdm25, true));
            // One key list is reused for every add-built entry and is cleared after each
            // ZBInfodetial is constructed.
            List<string> addtablenames = new List<string>();
            addtablenames.Add("z3_1_1$2");
            addtablenames.Add("z3_1_1$1");
            // Level "0" entries have Buildway false and name the level "2" and "1" keys of the
            // same table, both registered above, so GetZBData_ex passes this key list to
            // CreateDataByAdd.
            ZbbuildinfoZ.Add("z3_1_1$0", new ZBInfodetial("z3_1_1", "0", addtablenames, false));
            addtablenames.Clear();
            addtablenames.Add("z3_2$2");
            addtablenames.Add("z3_2$1");
            ZbbuildinfoZ.Add("z3_2$0", new ZBInfodetial("z3_2", "0", addtablenames, false));
            addtablenames.Clear();

            // Mirrors the map above for the tables with an "f" suffix and uses the same lsgxdm
            // fields. GetZBData_ex builds these entries with IndicatorFormulaCount columns, and it
            // uses CreateDataZF in place of CreateDataZ.
            ZbbuildinfoZF = new Dictionary<string, ZBInfodetial>();
            ZbbuildinfoZF.Add("z3_1_1f$1", new ZBInfodetial("z3_1_1f", "1", lsgxdm11, true));
            ZbbuildinfoZF.Add("z3_1_1f$2", new ZBInfodetial("z3_1_1f", "2", lsgxdm21, true));
            ZbbuildinfoZF.Add("z3_1_2f$1", new ZBInfodetial("z3_1_2f", "1", lsgxdm12, true));
            ZbbuildinfoZF.Add("z3_1_2f$2", new ZBInfodetial("z3_1_2f", "2", lsgxdm22, true));
            ZbbuildinfoZF.Add("z3_2f$1", new ZBInfodetial("z3_2f", "1", lsgxdm14, true));
            ZbbuildinfoZF.Add("z3_2f$2", new ZBInfodetial("z3_2f", "2", lsgxdm24, true));
            ZbbuildinfoZF.Add("z3_3f$2", new ZBInfodetial("z3_3f", "2", lsgxdm25, true));
            addtablenames.Add("z3_1_1f$2");
            addtablenames.Add("z3_1_1f$1");
            ZbbuildinfoZF.Add("z3_1_1f$0", new ZBInfodetial("z3_1_1f", "0", addtablenames, false));
            addtablenames.Clear();
            addtablenames.Add("z3_2f$2");
            addtablenames.Add("z3_2f$1");
            ZbbuildinfoZF.Add("z3_2f$0", new ZBInfodetial("z3_2f", "0", addtablenames, false));
            addtablenames.Clear();
		}
        /// <summary>
        /// Returns false as soon as any table fails to be created or filled, which leaves DataSave
        /// holding only the tables finished so far. An exception is logged and also yields false;
        /// examples are a duplicate DataSave key, or IndicatorCount or IndicatorFormulaCount below
        /// 87, since the array methods write slot 87.
        /// </summary>
        protected override bool GetZBData_ex()
        {
            try
            {
                // The source tables must be loaded before the loops, because every array method
                // looks them up in DJDataTable by name.
                if (!GetJBDJData()) //基本单机表数据
                    return false;
                // A new dictionary replaces any earlier DataSave, so calling this again discards
                // the tables of a previous run. The Final methods later add to this same instance.
                DataSave = new Dictionary<string, DataTable>();

                DataTable dt;
                // Entries are taken in the map's enumeration order. Each add-built "$0" entry was
                // registered after the keys it lists.
                foreach (string key in ZbbuildinfoZ.Keys)
                {
                    dt = null;
                    // CreateTable receives the table name and IndicatorCount. The build ends with
                    // false if it returns false, or if the table is still null after filling.
                    if (!CreateTable(ZbbuildinfoZ[key].Tablenamedetial, IndicatorCount, out dt))
                        return false;
                    // Buildway picks the source: true reads rows through RelationCode, and false
                    // combines the earlier tables named in Addtablename.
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
                    if (dt == null)
                        return false;
                    // The stored key is rebuilt from the entry instead of taken from the loop key;
                    // for the constructor's entries the two strings are equal.
                    DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial + '$' + ZbbuildinfoZ[key].LevelCode, dt);
                }
                DataTable dtf;
                // Same loop for the formula map, with IndicatorFormulaCount columns and
                // CreateDataZF in place of CreateDataZ.
                foreach (string key in ZbbuildinfoZF.Keys)
                {
                    dtf = null;
                    if (!CreateTable(ZbbuildinfoZF[key].Tablenamedetial, IndicatorFormulaCount, out dtf))
                        return false;
                    if (ZbbuildinfoZF[key].Buildway)
                    {
                        if (!CreateDataZF(ZbbuildinfoZF[key].Tablenamedetial, ZbbuildinfoZF[key].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[key].RelationCode, ref dtf))
                            return false;
                    }
                    else
                    {
                        if (!CreateDataByAdd(ZbbuildinfoZF[key].Tablenamedetial, ZbbuildinfoZF[key].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[key].Addtablename, ref dtf))
                            return false;
                    }
                    if (dtf == null)
                        return false;
                    DataSave.Add(ZbbuildinfoZF[key].Tablenamedetial + '$' + ZbbuildinfoZF[key].LevelCode, dtf);
                }
                return true;
            }
            catch (Exception exp)
            {
                // The exception goes to log4net together with the message, and the caller only
                // sees false.
                log.Error("获取综3表数据出现错误", exp);
                return false;
            }
        }
        /// <summary>
        /// Loads the four source tables for RegionCode over Conn and indexes them by their name
        /// fields. It always returns true. The array methods treat a null table as one with no
        /// matching rows, so a missing table does not stop the build.
        /// </summary>
        private bool GetJBDJData()
        {
            j1_3table = ZbDataAccess.SelectDJB(j1_3djname, RegionCode, Conn);
            j1_3f2table = ZbDataAccess.SelectDJB(j1_3f2djname, RegionCode, Conn);
            j2_3table = ZbDataAccess.SelectDJB(j2_3djname, RegionCode, Conn);
            j2_3ftable = ZbDataAccess.SelectDJB(TableJ23FDj, RegionCode, Conn);
            // DJDataTable is rebuilt on each call. Dictionary.Add throws on a duplicate key, so
            // the four name fields must differ, and every later lookup uses one of these four
            // keys.
            DJDataTable = new Dictionary<string, DataTable>();
            DJDataTable.Add(j1_3djname, j1_3table);
            DJDataTable.Add(j1_3f2djname, j1_3f2table);
            DJDataTable.Add(j2_3djname, j2_3table);
            DJDataTable.Add(TableJ23FDj, j2_3ftable);
            return true;
        }

        /// <summary>
        /// Fills one level of a non-formula table. Each Addrow call places an array from a source
        /// method at a fixed row (4 to 32). The AddByrow calls then fill rows 1, 2, 3, 8, 14, 15,
        /// 21 and 25 from lists of other rows. The method always returns true, so any failure
        /// surfaces as an exception caught in GetZBData_ex.
        /// </summary>
        private bool CreateDataZ(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        { 
            // Rows 4 to 7 come from the j1_3 tables through CreateDataGaoXiaobylsgxdm_xxlbdm; rows
            // 9 onward come from the j2_3 tables.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm111, number), lsjbdm, 4);
            // Codes joined with ZBBase.OrOperator travel as one xxlbdm argument, so they end up
            // inside a single bracketed term of the Select filter.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm,ZBBase.xxlbdm112+ZBBase.OrOperator+ZBBase.xxlbdm113,number),lsjbdm,5);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm113, number), lsjbdm, 6);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm12, number), lsjbdm, 7);
            // Passing string.Empty as cxfldm drops the third term from the filter.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm21,string.Empty, number), lsjbdm, 9);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22,string.Empty,number), lsjbdm, 10);
            // Rows 11, 17, 19, 23 and 29 repeat the row just above them with ZBBase.cxfldmnot11 as
            // a third condition.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22,ZBBase.cxfldmnot11,number), lsjbdm, 11);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm23,string.Empty,number), lsjbdm, 12); 
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm24,string.Empty,number), lsjbdm, 13); 
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411,string.Empty,number), lsjbdm, 16);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411,ZBBase.cxfldmnot11,number), lsjbdm, 17);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413+ZBBase.OrOperator+ZBBase.xxlbdm416,string.Empty,number), lsjbdm, 18);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413+ZBBase.OrOperator+ZBBase.xxlbdm416,ZBBase.cxfldmnot11,number), lsjbdm, 19); 
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm42,string.Empty,number), lsjbdm, 20);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61,string.Empty,number), lsjbdm, 22);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61,ZBBase.cxfldmnot11,number), lsjbdm, 23);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm62,string.Empty,number), lsjbdm, 24);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm71,string.Empty,number), lsjbdm, 26); 
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm72,string.Empty,number), lsjbdm, 27);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8,string.Empty,number), lsjbdm, 28);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8,ZBBase.cxfldmnot11,number), lsjbdm, 29);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm91,string.Empty,number), lsjbdm, 30);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm92,string.Empty,number), lsjbdm, 31);
            // Only z3_1_2 sends row 32 through CreateDataQita, and every other table uses the
            // plain j2_3 method with the same five joined codes. The name compared here is the
            // Tablenamedetial passed in from GetZBData_ex.
            if (name == "z3_1_2")
            {
                Addrow(ref dt, CreateDataQita(name, lsgxdm, ZBBase.xxlbdm931+ZBBase.OrOperator+ZBBase.xxlbdm932+ZBBase.OrOperator+ZBBase.xxlbdm933+ZBBase.OrOperator+ZBBase.xxlbdm934+ZBBase.OrOperator+ZBBase.xxlbdm941, string.Empty, number), lsjbdm, 32);
            }
            else
            {
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm931 + ZBBase.OrOperator + ZBBase.xxlbdm932 + ZBBase.OrOperator + ZBBase.xxlbdm933 + ZBBase.OrOperator + ZBBase.xxlbdm934 + ZBBase.OrOperator + ZBBase.xxlbdm941, string.Empty, number), lsjbdm, 32);
            }

            // Header rows are filled bottom-up. Rows 3 and 15 are produced as targets before the
            // calls for rows 2 and 14 list them as inputs, so keep that order when moving or
            // adding AddByrow calls.
            List<int> rows = new List<int>();

            rows.Clear();
            rows.Add(4);
            rows.Add(5);
            // Row 3 gets rows 4 and 5. Rows 6, 11, 17, 19, 23 and 29 are placed above but appear
            // in no list.
            AddByrow(ref dt, 3, lsjbdm, rows);


            rows.Clear();
            rows.Add(16);
            rows.Add(18);
            AddByrow(ref dt, 15, lsjbdm, rows);

            rows.Clear();
            rows.Add(3);
            rows.Add(7);
            // Row 2 combines row 3, filled just above, with row 7.
            AddByrow(ref dt, 2, lsjbdm, rows);

            rows.Clear();
            rows.Add(9);
            rows.Add(10);
            rows.Add(12);
            rows.Add(13);
            // Row 8 takes the j2_3 rows 9, 10, 12 and 13 and skips the cxfldmnot11 row 11.
            AddByrow(ref dt, 8, lsjbdm, rows);

            rows.Clear();
            rows.Add(15);
            rows.Add(20);
            // Row 14 relies on row 15, which the call for rows 16 and 18 filled first.
            AddByrow(ref dt, 14, lsjbdm,rows);

            rows.Clear();
            rows.Add(22);
            rows.Add(24);
            AddByrow(ref dt, 21, lsjbdm, rows);

            rows.Clear();
            rows.Add(26);
            rows.Add(27);
            AddByrow(ref dt, 25, lsjbdm, rows);
           

            rows.Clear();
            rows.Add(2);
            rows.Add(8);
            rows.Add(14);
            rows.Add(21);
            rows.Add(25);
            rows.Add(28);
            rows.Add(30);
            rows.Add(31);
            rows.Add(32);
            // Row 1 comes last because five of its inputs (2, 8, 14, 21 and 25) are themselves
            // filled by the calls above; rows 28, 30, 31 and 32 complete it.
            AddByrow(ref dt, 1, lsjbdm, rows);
            rows.Clear();
            rows = null;
            return true;
        }

        /// <summary>
        /// Follows the pattern of CreateDataZ for the formula tables but has its own row layout:
        /// data rows 4 to 7, 10 to 16 and 19 to 26, and header rows 1, 2, 3, 8, 9, 17 and 18. Row
        /// numbers do not carry over between the two methods; row 9, for instance, is a header here
        /// and a data row in CreateDataZ.
        /// </summary>
        private bool CreateDataZF(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm111, number), lsjbdm, 4);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm112 + ZBBase.OrOperator + ZBBase.xxlbdm113, number), lsjbdm, 5);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm113, number), lsjbdm, 6);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm12, number), lsjbdm, 7);
            // The j2_3 rows start at 10 here. Rows 12, 16, 20, 22 and 25 are the cxfldmnot11
            // variants of the row just above each of them.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm21,string.Empty, number), lsjbdm, 10);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22,string.Empty,number), lsjbdm, 11);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22,ZBBase.cxfldmnot11,number), lsjbdm, 12);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm23,string.Empty,number), lsjbdm, 13); 
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm24,string.Empty,number), lsjbdm, 14);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411,string.Empty,number), lsjbdm, 15);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411,ZBBase.cxfldmnot11,number), lsjbdm, 16); 
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413+ZBBase.OrOperator+ZBBase.xxlbdm416,string.Empty,number), lsjbdm, 19);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413+ZBBase.OrOperator+ZBBase.xxlbdm416,ZBBase.cxfldmnot11,number), lsjbdm, 20); 
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61,string.Empty,number), lsjbdm, 21);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61,ZBBase.cxfldmnot11,number), lsjbdm, 22);
            // xxlbdm71 and xxlbdm72 share one row here, whereas CreateDataZ gives them rows 26 and
            // 27.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm71+ZBBase.OrOperator+ZBBase.xxlbdm72,string.Empty,number), lsjbdm, 23);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8,string.Empty,number), lsjbdm, 24);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8,ZBBase.cxfldmnot11,number), lsjbdm, 25);
            // Row 26 joins nine codes, including xxlbdm42, xxlbdm62, xxlbdm91 and xxlbdm92, which
            // CreateDataZ places in rows of their own; for z3_1_2f this row goes through
            // CreateDataQita.
            if (name == "z3_1_2f")
            {
                Addrow(ref dt, CreateDataQita(name, lsgxdm, ZBBase.xxlbdm42 + ZBBase.OrOperator + ZBBase.xxlbdm62 + ZBBase.OrOperator + ZBBase.xxlbdm91 + ZBBase.OrOperator + ZBBase.xxlbdm92 + ZBBase.OrOperator + ZBBase.xxlbdm931 + ZBBase.OrOperator + ZBBase.xxlbdm932 + ZBBase.OrOperator + ZBBase.xxlbdm933 + ZBBase.OrOperator + ZBBase.xxlbdm934 + ZBBase.OrOperator + ZBBase.xxlbdm941, string.Empty, number), lsjbdm, 26);
            }
            else
            {
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm42 + ZBBase.OrOperator + ZBBase.xxlbdm62 + ZBBase.OrOperator + ZBBase.xxlbdm91 + ZBBase.OrOperator + ZBBase.xxlbdm92 + ZBBase.OrOperator + ZBBase.xxlbdm931 + ZBBase.OrOperator + ZBBase.xxlbdm932 + ZBBase.OrOperator + ZBBase.xxlbdm933 + ZBBase.OrOperator + ZBBase.xxlbdm934 + ZBBase.OrOperator + ZBBase.xxlbdm941, string.Empty, number), lsjbdm, 26);
            }
            // Row 3 is built from rows 4 and 5, and row 9 from rows 10, 11, 13 and 14. Both calls
            // run before the calls for rows 2 and 8, which list these rows as inputs.
            List<int> rows = new List<int>();
            rows.Clear();
            rows.Add(4);
            rows.Add(5);
            AddByrow(ref dt, 3, lsjbdm, rows);

            rows.Clear();
            rows.Add(10);
            rows.Add(11);
            rows.Add(13);
            rows.Add(14);
            AddByrow(ref dt, 9, lsjbdm, rows);


            rows.Clear();
            rows.Add(3);
            rows.Add(7);
            AddByrow(ref dt, 2, lsjbdm, rows);

            rows.Clear();
            rows.Add(9);
            rows.Add(15);
            // Row 8 takes header row 9 and data row 15.
            AddByrow(ref dt, 8, lsjbdm, rows);

            rows.Clear();
            rows.Add(19);
            rows.Add(21);
            rows.Add(23);
            // Row 17 takes rows 19, 21 and 23, which carry no cxfldmnot11 term, and row 18 below
            // takes the cxfldmnot11 rows 20 and 22.
            AddByrow(ref dt, 17, lsjbdm, rows);
                
            rows.Clear();
            rows.Add(20);
            rows.Add(22);
            AddByrow(ref dt, 18, lsjbdm, rows);
              
            rows.Clear();
            rows.Add(2);
            rows.Add(8);
            rows.Add(17);
            rows.Add(24);
            rows.Add(26);
            // Row 1 combines header rows 2, 8 and 17 with rows 24 and 26; row 18 is filled above
            // but is not one of its inputs.
            AddByrow(ref dt, 1, lsjbdm,rows);
          
            rows.Clear(); 
            rows = null;
            return true;
        }
        /// <summary>
        /// Builds one value array from the j1_3 and j1_3f2 tables; it is indexed 1 to number, and
        /// slot 0 is never set. Rows matching the lsgxdm and xxlbdm terms are selected from each
        /// table and passed to SumDataRow. Each detail slot then takes a j1_3 column minus the
        /// matching j1_3f2 column, and the total slots are computed from the detail slots. number
        /// must be at least 87.
        /// </summary>
        private double[] CreateDataGaoXiaobylsgxdm_xxlbdm(string name, string lsgxdm, string xxlbdm, int number)
        {
            // The same filter string goes to DataTable.Select for both tables, so both must have
            // every column it names or Select throws.
            string Index = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;
            // Slots 0, 25, 40, 42 to 44, 56, 57, 65 and any slot above 87 are never assigned here
            // and stay 0.
            double[] Indata = new double[number + 1];

            DataRow drJ1_3 = null;
            if (DJDataTable[j1_3djname] != null)
            {
                DataRow[] drsJ1_3 = DJDataTable[j1_3djname].Select(Index);
                drJ1_3 = SumDataRow(drsJ1_3);
            }

            DataRow drJ1_3F2 = null;
            if (DJDataTable[j1_3f2djname] != null)
            {
                DataRow[] drsJ1_3F2 = DJDataTable[j1_3f2djname].Select(Index);
                drJ1_3F2 = SumDataRow(drsJ1_3F2);
            }
            // The method returns the all-zero array early only when neither table yields a row. If
            // just one of the two rows is null, GetRowData still receives that null row.
            if (drJ1_3 == null && drJ1_3F2 == null)
                return Indata;

            // Each line pairs one j1_3 column with one j1_3f2 column: slot 4 is j1_3 column 4
            // minus j1_3f2 column 4.
            Indata[4] = GetRowData(drJ1_3, ZBBase.var_j1_3_4_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_4_1_var);
            Indata[5] = GetRowData(drJ1_3, ZBBase.var_j1_3_5_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_5_1_var);
            Indata[6] = GetRowData(drJ1_3, ZBBase.var_j1_3_6_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_6_1_var);
            Indata[7] = GetRowData(drJ1_3, ZBBase.var_j1_3_7_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_7_1_var);
            Indata[8] = GetRowData(drJ1_3, ZBBase.var_j1_3_8_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_8_1_var);
            Indata[9] = GetRowData(drJ1_3, ZBBase.var_j1_3_9_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_9_1_var);
            Indata[10] = GetRowData(drJ1_3, ZBBase.var_j1_3_10_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_10_1_var);
            Indata[11] = GetRowData(drJ1_3, ZBBase.var_j1_3_11_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_11_1_var);           
            Indata[13] = GetRowData(drJ1_3, ZBBase.var_j1_3_13_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_13_1_var);
            Indata[14] = GetRowData(drJ1_3, ZBBase.var_j1_3_14_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_14_1_var);
            Indata[15] = GetRowData(drJ1_3, ZBBase.var_j1_3_15_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_15_1_var);
            Indata[16] = GetRowData(drJ1_3, ZBBase.var_j1_3_16_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_16_1_var);
            Indata[17] = GetRowData(drJ1_3, ZBBase.var_j1_3_17_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_17_1_var);
            Indata[18] = GetRowData(drJ1_3, ZBBase.var_j1_3_18_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_18_1_var);
            Indata[19] = GetRowData(drJ1_3, ZBBase.var_j1_3_19_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_19_1_var);
            Indata[20] = GetRowData(drJ1_3, ZBBase.var_j1_3_20_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_20_1_var);
            Indata[21] = GetRowData(drJ1_3, ZBBase.var_j1_3_21_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_21_1_var);
            Indata[22] = GetRowData(drJ1_3, ZBBase.var_j1_3_22_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_22_1_var);
            Indata[23] = GetRowData(drJ1_3, ZBBase.var_j1_3_23_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_23_1_var);
            Indata[24] = GetRowData(drJ1_3, ZBBase.var_j1_3_24_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_24_1_var);
            // From here on the slot number runs ahead of the column number: slot 26 reads column
            // 25, slot 32 column 31, slot 41 column 39 and slot 45 column 40, so check each line
            // when editing.
            Indata[26] = GetRowData(drJ1_3, ZBBase.var_j1_3_25_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_25_1_var);
            Indata[27] = GetRowData(drJ1_3, ZBBase.var_j1_3_26_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_26_1_var);
            Indata[28] = GetRowData(drJ1_3, ZBBase.var_j1_3_27_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_27_1_var);
            Indata[29] = GetRowData(drJ1_3, ZBBase.var_j1_3_28_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_28_1_var);
            Indata[30] = GetRowData(drJ1_3, ZBBase.var_j1_3_29_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_29_1_var);
            Indata[32] = GetRowData(drJ1_3, ZBBase.var_j1_3_31_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_31_1_var);
            Indata[33] = GetRowData(drJ1_3, ZBBase.var_j1_3_32_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_32_1_var);
            Indata[34] = GetRowData(drJ1_3, ZBBase.var_j1_3_33_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_33_1_var);
            Indata[35] = GetRowData(drJ1_3, ZBBase.var_j1_3_34_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_34_1_var);
            Indata[36] = GetRowData(drJ1_3, ZBBase.var_j1_3_35_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_35_1_var);
            Indata[37] = GetRowData(drJ1_3, ZBBase.var_j1_3_36_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_36_1_var);
            Indata[38] = GetRowData(drJ1_3, ZBBase.var_j1_3_37_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_37_1_var);
            Indata[39] = GetRowData(drJ1_3, ZBBase.var_j1_3_38_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_38_1_var);
            Indata[41] = GetRowData(drJ1_3, ZBBase.var_j1_3_39_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_39_1_var);
            Indata[45] = GetRowData(drJ1_3, ZBBase.var_j1_3_40_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_40_1_var);
            Indata[46] = GetRowData(drJ1_3, ZBBase.var_j1_3_41_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_41_1_var);
            Indata[47] = GetRowData(drJ1_3, ZBBase.var_j1_3_42_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_42_1_var);
            Indata[48] = GetRowData(drJ1_3, ZBBase.var_j1_3_43_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_43_1_var);
            Indata[49] = GetRowData(drJ1_3, ZBBase.var_j1_3_44_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_44_1_var);
            Indata[50] = GetRowData(drJ1_3, ZBBase.var_j1_3_45_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_45_1_var);
            Indata[51] = GetRowData(drJ1_3, ZBBase.var_j1_3_46_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_46_1_var);
            Indata[52] = GetRowData(drJ1_3, ZBBase.var_j1_3_47_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_47_1_var);
            Indata[53] = GetRowData(drJ1_3, ZBBase.var_j1_3_48_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_48_1_var);
            Indata[54] = GetRowData(drJ1_3, ZBBase.var_j1_3_49_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_49_1_var);
            Indata[55] = GetRowData(drJ1_3, ZBBase.var_j1_3_50_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_50_1_var);         
            Indata[58] = GetRowData(drJ1_3, ZBBase.var_j1_3_51_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_51_1_var);
            Indata[59] = GetRowData(drJ1_3, ZBBase.var_j1_3_52_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_52_1_var);
            Indata[60] = GetRowData(drJ1_3, ZBBase.var_j1_3_53_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_53_1_var);
            Indata[61] = GetRowData(drJ1_3, ZBBase.var_j1_3_54_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_54_1_var);
            Indata[62] = GetRowData(drJ1_3, ZBBase.var_j1_3_55_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_55_1_var);
            Indata[63] = GetRowData(drJ1_3, ZBBase.var_j1_3_56_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_56_1_var);
            Indata[64] = GetRowData(drJ1_3, ZBBase.var_j1_3_57_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_57_1_var);
            Indata[66] = GetRowData(drJ1_3, ZBBase.var_j1_3_58_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_58_1_var);
            // Slot 67 nets column 62 out of column 59 in each table before taking the difference.
            // With j1_3 values 10 and 3 and j1_3f2 values 4 and 1, the result is (10 − 3) − (4 −
            // 1) = 4.
            Indata[67] = (GetRowData(drJ1_3, ZBBase.var_j1_3_59_1_var) - GetRowData(drJ1_3, ZBBase.var_j1_3_62_1_var)) - (GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_59_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_62_1_var));                                           
            Indata[68] = GetRowData(drJ1_3, ZBBase.var_j1_3_60_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_60_1_var);
            Indata[69] = GetRowData(drJ1_3, ZBBase.var_j1_3_61_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_61_1_var);
            Indata[72] = GetRowData(drJ1_3, ZBBase.var_j1_3_65_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_65_1_var);
            Indata[73] = GetRowData(drJ1_3, ZBBase.var_j1_3_66_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_66_1_var);
            Indata[74] = GetRowData(drJ1_3, ZBBase.var_j1_3_68_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_68_1_var);
            Indata[75] = GetRowData(drJ1_3, ZBBase.var_j1_3_69_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_69_1_var);
            Indata[76] = GetRowData(drJ1_3, ZBBase.var_j1_3_70_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_70_1_var);
            Indata[77] = GetRowData(drJ1_3, ZBBase.var_j1_3_71_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_71_1_var);
            Indata[78] = GetRowData(drJ1_3, ZBBase.var_j1_3_72_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_72_1_var);
            // Slots 80 and 81 read columns 64 and 67, out of sequence with the slots around them.
            Indata[80] = GetRowData(drJ1_3, ZBBase.var_j1_3_64_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_64_1_var);
            Indata[81] = GetRowData(drJ1_3, ZBBase.var_j1_3_67_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_67_1_var);
            Indata[82] = GetRowData(drJ1_3, ZBBase.var_j1_3_73_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_73_1_var);                                       
            // Slots 83 to 85 use j1_3 alone, with no j1_3f2 term. Slots 86 and 87 pair j1_3
            // columns 77 and 78 with j1_3f2 columns 74 and 75.
            Indata[83] = GetRowData(drJ1_3, ZBBase.var_j1_3_74_1_var) ;
            Indata[84] = GetRowData(drJ1_3, ZBBase.var_j1_3_75_1_var);
            Indata[85] = GetRowData(drJ1_3, ZBBase.var_j1_3_76_1_var); 
            Indata[86] = GetRowData(drJ1_3, ZBBase.var_j1_3_77_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_74_1_var);   
            Indata[87] = GetRowData(drJ1_3, ZBBase.var_j1_3_78_1_var) - GetRowData(drJ1_3F2, ZBBase.var_j1_3f2_75_1_var);


            // Totals must come after all detail slots and in this order: slot 70 uses 71 and 79,
            // slot 2 uses 3, 12, 31 and 70, and slot 1 uses 2. If slots 4 to 10 are each 1, slot 3
            // becomes 7.
            Indata[3] = Indata[4] + Indata[5] + Indata[6] + Indata[7] + Indata[8] + Indata[9] + Indata[10];
            // Slot 12 sums slots 13 to 20 and 26 to 30.
            Indata[12] = Indata[13] + Indata[14] + Indata[15] + Indata[16] + Indata[17] + Indata[18] + Indata[19] + Indata[20] + Indata[26] + Indata[27] + Indata[28] + Indata[29] + Indata[30];
            // Slot 31 adds a fixed, non-contiguous list of slots between 32 and 67; edit the list
            // itself rather than assuming a range.
            Indata[31] = Indata[32] + Indata[33] + Indata[34] + Indata[35] + Indata[36] + Indata[37] + Indata[38] + Indata[39] + Indata[41] + Indata[45] + Indata[46] + Indata[49] + Indata[50] + Indata[51] + Indata[52] + Indata[54] + Indata[55] + Indata[58] + Indata[59] + Indata[60] + Indata[61] + Indata[62] + Indata[63] + Indata[64] + Indata[66] + Indata[67];
            Indata[71] = Indata[72] + Indata[73] + Indata[74] + Indata[75] + Indata[76] + Indata[77];
            Indata[79] = Indata[80] + Indata[81];
            Indata[70] = Indata[71] + Indata[79];
            Indata[2] = Indata[3] + Indata[12] + Indata[31] + Indata[70] + Indata[82];
            Indata[1] = Indata[2] + Indata[83] + Indata[84] + Indata[85]+ Indata [86];
            return Indata;
        }

        /// <summary>
        /// Has the same shape as CreateDataGaoXiaobylsgxdm_xxlbdm but reads the j2_3 and
        /// TableJ23FDj tables and can add a third filter term. Its totals use identical formulas,
        /// so both methods put their totals in the same slots.
        /// </summary>
        private double[] CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(string name, string lsgxdm, string xxlbdm, string cxfldm, int number)
        {
            string Index = string.Empty;

            // A non-empty cxfldm adds a third bracketed term, joined by ZBBase.and, and callers
            // pass string.Empty to omit it. A null cxfldm does not equal string.Empty, so it takes
            // this branch, and concatenation inserts nothing between the brackets.
            if (cxfldm != string.Empty)
                Index = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + cxfldm + ZBBase.rightbra;
            else
                Index = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;
            double[] Indata = new double[number + 1];

            DataRow drJ2_3 = null;
            if (DJDataTable[j2_3djname] != null)
            {
                DataRow[] drsJ2_3 = DJDataTable[j2_3djname].Select(Index);
                drJ2_3 = SumDataRow(drsJ2_3);
            }
         
            DataRow drJ2_3F = null;
            if (DJDataTable[TableJ23FDj] != null)
            {
                DataRow[] drsJ2_3 = DJDataTable[TableJ23FDj].Select(Index);
                drJ2_3F = SumDataRow(drsJ2_3);
            }

            // Same early exit as the j1_3 method: the array stays all zero only when both summed
            // rows are null.
            if (drJ2_3 == null && drJ2_3F == null)
                return Indata;
            // Slots 4 to 23 read the column with the same number. This source fills slots 40, 42
            // to 44, 56, 57 and 65, which the j1_3 method leaves at zero, while slots 24 and 53
            // stay zero here.
            Indata[4] = GetRowData(drJ2_3, ZBBase.var_j2_3_4_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_4_1_var);
            Indata[5] = GetRowData(drJ2_3, ZBBase.var_j2_3_5_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_5_1_var);
            Indata[6] = GetRowData(drJ2_3, ZBBase.var_j2_3_6_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_6_1_var);
            Indata[7] = GetRowData(drJ2_3, ZBBase.var_j2_3_7_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_7_1_var);
            Indata[8] = GetRowData(drJ2_3, ZBBase.var_j2_3_8_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_8_1_var);
            Indata[9] = GetRowData(drJ2_3, ZBBase.var_j2_3_9_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_9_1_var);
            Indata[10] = GetRowData(drJ2_3, ZBBase.var_j2_3_10_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_10_1_var);
            Indata[11] = GetRowData(drJ2_3, ZBBase.var_j2_3_11_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_11_1_var);
            Indata[13] = GetRowData(drJ2_3, ZBBase.var_j2_3_13_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_13_1_var);
            Indata[14] = GetRowData(drJ2_3, ZBBase.var_j2_3_14_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_14_1_var);
            Indata[15] = GetRowData(drJ2_3, ZBBase.var_j2_3_15_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_15_1_var);
            Indata[16] = GetRowData(drJ2_3, ZBBase.var_j2_3_16_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_16_1_var);
            Indata[17] = GetRowData(drJ2_3, ZBBase.var_j2_3_17_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_17_1_var);
            Indata[18] = GetRowData(drJ2_3, ZBBase.var_j2_3_18_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_18_1_var);
            Indata[19] = GetRowData(drJ2_3, ZBBase.var_j2_3_19_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_19_1_var);
            Indata[20] = GetRowData(drJ2_3, ZBBase.var_j2_3_20_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_20_1_var);
            Indata[21] = GetRowData(drJ2_3, ZBBase.var_j2_3_21_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_21_1_var);
            Indata[22] = GetRowData(drJ2_3, ZBBase.var_j2_3_22_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_22_1_var);
            Indata[23] = GetRowData(drJ2_3, ZBBase.var_j2_3_23_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_23_1_var);
            // From here on the column number trails the slot: slot 25 reads column 24, slot 54
            // column 52, slot 80 column 70 and slot 82 column 79.
            Indata[25] = GetRowData(drJ2_3, ZBBase.var_j2_3_24_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_24_1_var);
            Indata[26] = GetRowData(drJ2_3, ZBBase.var_j2_3_25_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_25_1_var);
            Indata[27] = GetRowData(drJ2_3, ZBBase.var_j2_3_26_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_26_1_var);
            Indata[28] = GetRowData(drJ2_3, ZBBase.var_j2_3_27_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_27_1_var);
            Indata[29] = GetRowData(drJ2_3, ZBBase.var_j2_3_28_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_28_1_var);
            Indata[30] = GetRowData(drJ2_3, ZBBase.var_j2_3_29_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_29_1_var);
            Indata[32] = GetRowData(drJ2_3, ZBBase.var_j2_3_31_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_31_1_var);
            Indata[33] = GetRowData(drJ2_3, ZBBase.var_j2_3_32_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_32_1_var);
            Indata[34] = GetRowData(drJ2_3, ZBBase.var_j2_3_33_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_33_1_var);
            Indata[35] = GetRowData(drJ2_3, ZBBase.var_j2_3_34_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_34_1_var);
            Indata[36] = GetRowData(drJ2_3, ZBBase.var_j2_3_35_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_35_1_var);
            Indata[37] = GetRowData(drJ2_3, ZBBase.var_j2_3_36_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_36_1_var);
            Indata[38] = GetRowData(drJ2_3, ZBBase.var_j2_3_37_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_37_1_var);
            Indata[39] = GetRowData(drJ2_3, ZBBase.var_j2_3_38_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_38_1_var);
            Indata[40] = GetRowData(drJ2_3, ZBBase.var_j2_3_39_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_39_1_var);
            Indata[41] = GetRowData(drJ2_3, ZBBase.var_j2_3_40_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_40_1_var);
            Indata[42] = GetRowData(drJ2_3, ZBBase.var_j2_3_41_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_41_1_var);
            Indata[43] = GetRowData(drJ2_3, ZBBase.var_j2_3_42_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_42_1_var);
            Indata[44] = GetRowData(drJ2_3, ZBBase.var_j2_3_43_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_43_1_var);
            Indata[45] = GetRowData(drJ2_3, ZBBase.var_j2_3_44_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_44_1_var);
            Indata[46] = GetRowData(drJ2_3, ZBBase.var_j2_3_45_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_45_1_var);
            Indata[47] = GetRowData(drJ2_3, ZBBase.var_j2_3_46_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_46_1_var);
            Indata[48] = GetRowData(drJ2_3, ZBBase.var_j2_3_47_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_47_1_var);
            Indata[49] = GetRowData(drJ2_3, ZBBase.var_j2_3_48_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_48_1_var);
            Indata[50] = GetRowData(drJ2_3, ZBBase.var_j2_3_49_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_49_1_var);
            Indata[51] = GetRowData(drJ2_3, ZBBase.var_j2_3_50_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_50_1_var);
            Indata[52] = GetRowData(drJ2_3, ZBBase.var_j2_3_51_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_51_1_var);
            Indata[54] = GetRowData(drJ2_3, ZBBase.var_j2_3_52_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_52_1_var);
            Indata[55] = GetRowData(drJ2_3, ZBBase.var_j2_3_53_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_53_1_var);
            Indata[56] = GetRowData(drJ2_3, ZBBase.var_j2_3_54_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_54_1_var);
            Indata[57] = GetRowData(drJ2_3, ZBBase.var_j2_3_55_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_55_1_var);
            Indata[58] = GetRowData(drJ2_3, ZBBase.var_j2_3_56_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_56_1_var);
            Indata[59] = GetRowData(drJ2_3, ZBBase.var_j2_3_57_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_57_1_var);
            Indata[60] = GetRowData(drJ2_3, ZBBase.var_j2_3_58_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_58_1_var);
            Indata[61] = GetRowData(drJ2_3, ZBBase.var_j2_3_59_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_59_1_var);
            Indata[62] = GetRowData(drJ2_3, ZBBase.var_j2_3_60_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_60_1_var);
            Indata[63] = GetRowData(drJ2_3, ZBBase.var_j2_3_61_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_61_1_var);
            Indata[64] = GetRowData(drJ2_3, ZBBase.var_j2_3_62_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_62_1_var);
            Indata[65] = GetRowData(drJ2_3, ZBBase.var_j2_3_63_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_63_1_var);
            Indata[66] = GetRowData(drJ2_3, ZBBase.var_j2_3_64_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_64_1_var);
            // Nets the values the same way as slot 67 in the j1_3 method, here with columns 65 and
            // 68 of each table.
            Indata[67] = ((GetRowData(drJ2_3, ZBBase.var_j2_3_65_1_var) - GetRowData(drJ2_3, ZBBase.var_j2_3_68_1_var)) - (GetRowData(drJ2_3F, ZBBase.var_j2_3f_65_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_68_1_var)));
            Indata[68] = GetRowData(drJ2_3, ZBBase.var_j2_3_66_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_66_1_var);
            Indata[69] = GetRowData(drJ2_3, ZBBase.var_j2_3_67_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_67_1_var);
            Indata[72] = GetRowData(drJ2_3, ZBBase.var_j2_3_71_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_71_1_var);
            Indata[73] = GetRowData(drJ2_3, ZBBase.var_j2_3_72_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_72_1_var);
            Indata[74] = GetRowData(drJ2_3, ZBBase.var_j2_3_74_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_74_1_var);
            Indata[75] = GetRowData(drJ2_3, ZBBase.var_j2_3_75_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_75_1_var);
            Indata[76] = GetRowData(drJ2_3, ZBBase.var_j2_3_76_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_76_1_var);
            Indata[77] = GetRowData(drJ2_3, ZBBase.var_j2_3_77_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_77_1_var);
            Indata[78] = GetRowData(drJ2_3, ZBBase.var_j2_3_78_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_78_1_var);
            Indata[80] = GetRowData(drJ2_3, ZBBase.var_j2_3_70_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_70_1_var);
            Indata[81] = GetRowData(drJ2_3, ZBBase.var_j2_3_73_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_73_1_var);
            Indata[82] = GetRowData(drJ2_3, ZBBase.var_j2_3_79_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_79_1_var);
            // Slots 83 to 85 take j2_3 alone. Slots 86 and 87 pair j2_3 columns 83 and 84 with
            // TableJ23FDj columns 80 and 81.
            Indata[83] = GetRowData(drJ2_3, ZBBase.var_j2_3_80_1_var);
            Indata[84] = GetRowData(drJ2_3, ZBBase.var_j2_3_81_1_var);
            Indata[85] = GetRowData(drJ2_3, ZBBase.var_j2_3_82_1_var);
            Indata[86] = GetRowData(drJ2_3, ZBBase.var_j2_3_83_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_80_1_var);
            Indata[87] = GetRowData(drJ2_3, ZBBase.var_j2_3_84_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_81_1_var); 


            // Totals follow the j1_3 method in formula and order. For example, slots 72 to 77 at 2
            // each and slots 80 and 81 at 1 each give slot 71 = 12, slot 79 = 2 and slot 70 = 14.
            Indata[3] = Indata[4] + Indata[5] + Indata[6] + Indata[7] + Indata[8] + Indata[9] + Indata[10];
            Indata[12] = Indata[13] + Indata[14] + Indata[15] + Indata[16] + Indata[17] + Indata[18] + Indata[19] + Indata[20] + Indata[26] + Indata[27] + Indata[28] + Indata[29] + Indata[30];
            Indata[31] = Indata[32] + Indata[33] + Indata[34] + Indata[35] + Indata[36] + Indata[37] + Indata[38] + Indata[39] + Indata[41] + Indata[45] + Indata[46] + Indata[49] + Indata[50] + Indata[51] + Indata[52] + Indata[54] + Indata[55] + Indata[58] + Indata[59] + Indata[60] + Indata[61] + Indata[62] + Indata[63] + Indata[64] + Indata[66] + Indata[67];
            Indata[71] = Indata[72] + Indata[73] + Indata[74] + Indata[75] + Indata[76] + Indata[77];
            Indata[79] = Indata[80] + Indata[81];
            Indata[70] = Indata[71] + Indata[79];
            Indata[2] = Indata[3] + Indata[12] + Indata[31] + Indata[70] + Indata[82];
            Indata[1] = Indata[2] + Indata[83] + Indata[84] + Indata[85] + Indata[86];
            return Indata;
        }

        /// <summary>
        /// Starts from the ordinary j2_3 array for the same codes, with no cxfldm. Only for tables
        /// named z3_1_2 or z3_1_2f does it select the j2_3 and TableJ23FDj rows again to overwrite
        /// slot 67, and only when lsjbdm is "1" or "2". Slots 31, 2 and 1 keep the values that the
        /// first call computed.
        /// </summary>
        private double[] CreateDataQita(string name, string lsgxdm, string xxlbdm,string lsjbdm, int number)
        {
            double[] Indata = CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm, string.Empty, number);

            if (name == "z3_1_2" || name == "z3_1_2f")
            {
                // Builds the same filter that the first call builds for an empty cxfldm.
                string Index = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;

                DataRow drJ2_3 = null;
                if (DJDataTable[j2_3djname] != null)
                {
                    DataRow[] drsJ2_3 = DJDataTable[j2_3djname].Select(Index);
                    drJ2_3 = SumDataRow(drsJ2_3);
                }
            
                DataRow drJ2_3F = null;
                if (DJDataTable[TableJ23FDj] != null)
                {
                    DataRow[] drsJ2_3 = DJDataTable[TableJ23FDj].Select(Index);
                    drJ2_3F = SumDataRow(drsJ2_3);
                }

                // If neither table has matching rows, the array from the first call is returned as
                // it is.
                if (drJ2_3 == null && drJ2_3F == null)
                    return Indata;

                // Any lsjbdm other than "1" or "2" leaves slot 67 as the first call set it.
                if (lsjbdm == "1")
                {
                    Indata[67] = ((GetRowData(drJ2_3, ZBBase.var_j2_3_65_1_var) - GetRowData(drJ2_3, ZBBase.var_j2_3_68_1_var)) - (GetRowData(drJ2_3F, ZBBase.var_j2_3f_65_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_68_1_var)));
                }
                else if (lsjbdm == "2")
                {
                    Indata[67] = ((GetRowData(drJ2_3, ZBBase.var_j2_3_65_1_var) - GetRowData(drJ2_3, ZBBase.var_j2_3_68_1_var)) - (GetRowData(drJ2_3F, ZBBase.var_j2_3f_65_1_var) - GetRowData(drJ2_3F, ZBBase.var_j2_3f_68_1_var)));
                }
            }

            return Indata;
        }

        /// <summary>
        /// Second pass after GetZBData_ex. It discards the first-pass entries and registers only
        /// add-built aggregates. Each aggregate lists keys that come either from the first pass or
        /// from an entry registered earlier here. There is no try block, so an exception, such as a
        /// null DataSave or a key added to DataSave twice, reaches the caller.
        /// </summary>
        protected override bool GetZBDataFinal()
        {
            ZbbuildinfoZ.Clear();

            List<string> addtablenames = new List<string>();

            // z3_1_2 gets its level "0" table here instead of in the constructor, once both of its
            // levels exist from the first pass.
            addtablenames.Add("z3_1_2$2");
            addtablenames.Add("z3_1_2$1");
            ZbbuildinfoZ.Add("z3_1_2$0", new ZBInfodetial("z3_1_2", "0", addtablenames, false));
            addtablenames.Clear();

            // z3_1 level "2" combines z3_1_1 and z3_1_2 at level "2", and the next entry does the
            // same for level "1". z3_1$0 uses both of those results, so it is registered after
            // them.
            addtablenames.Add("z3_1_1$2");
            addtablenames.Add("z3_1_2$2");
            ZbbuildinfoZ.Add("z3_1$2", new ZBInfodetial("z3_1", "2", addtablenames, false));
            addtablenames.Clear();

            addtablenames.Add("z3_1_1$1");
            addtablenames.Add("z3_1_2$1");
            ZbbuildinfoZ.Add("z3_1$1", new ZBInfodetial("z3_1", "1", addtablenames, false));
            addtablenames.Clear();

            addtablenames.Add("z3_1$1");
            addtablenames.Add("z3_1$2");
            ZbbuildinfoZ.Add("z3_1$0", new ZBInfodetial("z3_1", "0", addtablenames, false));
            addtablenames.Clear();

            // z3 level "2" includes z3_3$2, the only level of z3_3. Level "1" lists only z3_1 and
            // z3_2, because z3_3 has no level "1" table.
            addtablenames.Add("z3_1$2");
            addtablenames.Add("z3_2$2");
            addtablenames.Add("z3_3$2");
            ZbbuildinfoZ.Add("z3$2", new ZBInfodetial("z3", "2", addtablenames, false));
            addtablenames.Clear();

            addtablenames.Add("z3_1$1");
            addtablenames.Add("z3_2$1");          
            ZbbuildinfoZ.Add("z3$1", new ZBInfodetial("z3", "1", addtablenames, false));
            addtablenames.Clear();

            addtablenames.Add("z3$1");
            addtablenames.Add("z3$2");
            ZbbuildinfoZ.Add("z3$0", new ZBInfodetial("z3", "0", addtablenames, false));
            addtablenames.Clear();

            DataTable dt;
            // Every entry here goes through CreateDataByAdd with IndicatorCount columns, whatever
            // its Buildway value.
            foreach (string key in ZbbuildinfoZ.Keys)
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


            // The formula map is rebuilt with the same structure under the "f" names and is built
            // with IndicatorFormulaCount columns.
            ZbbuildinfoZF.Clear();
            addtablenames.Add("z3_1_2f$2");
            addtablenames.Add("z3_1_2f$1");
            ZbbuildinfoZF.Add("z3_1_2f$0", new ZBInfodetial("z3_1_2f", "0", addtablenames, false));
            addtablenames.Clear();

            addtablenames.Add("z3_1_1f$2");
            addtablenames.Add("z3_1_2f$2");
            ZbbuildinfoZF.Add("z3_1f$2", new ZBInfodetial("z3_1f", "2", addtablenames, false));
            addtablenames.Clear();

            addtablenames.Add("z3_1_1f$1");
            addtablenames.Add("z3_1_2f$1");
            ZbbuildinfoZF.Add("z3_1f$1", new ZBInfodetial("z3_1f", "1", addtablenames, false));
            addtablenames.Clear();

            addtablenames.Add("z3_1f$1");
            addtablenames.Add("z3_1f$2");
            ZbbuildinfoZF.Add("z3_1f$0", new ZBInfodetial("z3_1f", "0", addtablenames, false));
            addtablenames.Clear();

            addtablenames.Add("z3_1f$2");
            addtablenames.Add("z3_2f$2");
            addtablenames.Add("z3_3f$2");
            ZbbuildinfoZF.Add("z3f$2", new ZBInfodetial("z3f", "2", addtablenames, false));
            addtablenames.Clear();

            addtablenames.Add("z3_1f$1");
            addtablenames.Add("z3_2f$1");
            ZbbuildinfoZF.Add("z3f$1", new ZBInfodetial("z3f", "1", addtablenames, false));
            addtablenames.Clear();

            addtablenames.Add("z3f$1");
            addtablenames.Add("z3f$2");
            ZbbuildinfoZF.Add("z3f$0", new ZBInfodetial("z3f", "0", addtablenames, false));
            addtablenames.Clear();
            addtablenames = null;

            DataTable dtf;
            foreach (string key in ZbbuildinfoZF.Keys)
            {
                dtf = null;
                if (!CreateTable(ZbbuildinfoZF[key].Tablenamedetial, IndicatorFormulaCount, out dtf))
                    return false;
                if (!CreateDataByAdd(ZbbuildinfoZF[key].Tablenamedetial, ZbbuildinfoZF[key].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[key].Addtablename, ref dtf))
                    return false;
                if (dtf == null)
                    return false;
                DataSave.Add(ZbbuildinfoZF[key].Tablenamedetial + '$' + ZbbuildinfoZF[key].LevelCode, dtf);
            }
            return true;
        }


        /// <summary>
        /// Registers and builds the same aggregate entries as GetZBDataFinal and then returns what
        /// ZBBase's version of this method returns. Any change to the aggregates in one of the two
        /// methods has to be repeated in the other to keep both paths alike.
        /// </summary>
        protected override bool GetZBProvinceCityDataFinal()
        {
            ZbbuildinfoZ.Clear();

            List<string> addtablenames = new List<string>();
            addtablenames.Add("z3_1_2$2");
            addtablenames.Add("z3_1_2$1");
            ZbbuildinfoZ.Add("z3_1_2$0", new ZBInfodetial("z3_1_2", "0", addtablenames, false));
            addtablenames.Clear();

            addtablenames.Add("z3_1_1$2");
            addtablenames.Add("z3_1_2$2");
            ZbbuildinfoZ.Add("z3_1$2", new ZBInfodetial("z3_1", "2", addtablenames, false));
            addtablenames.Clear();

            addtablenames.Add("z3_1_1$1");
            addtablenames.Add("z3_1_2$1");
            ZbbuildinfoZ.Add("z3_1$1", new ZBInfodetial("z3_1", "1", addtablenames, false));
            addtablenames.Clear();

            addtablenames.Add("z3_1$1");
            addtablenames.Add("z3_1$2");
            ZbbuildinfoZ.Add("z3_1$0", new ZBInfodetial("z3_1", "0", addtablenames, false));
            addtablenames.Clear();

            addtablenames.Add("z3_1$2");
            addtablenames.Add("z3_2$2");
            addtablenames.Add("z3_3$2");
            ZbbuildinfoZ.Add("z3$2", new ZBInfodetial("z3", "2", addtablenames, false));
            addtablenames.Clear();

            addtablenames.Add("z3_1$1");
            addtablenames.Add("z3_2$1");
            ZbbuildinfoZ.Add("z3$1", new ZBInfodetial("z3", "1", addtablenames, false));
            addtablenames.Clear();

            addtablenames.Add("z3$1");
            addtablenames.Add("z3$2");
            ZbbuildinfoZ.Add("z3$0", new ZBInfodetial("z3", "0", addtablenames, false));
            addtablenames.Clear();

            DataTable dt;
            foreach (string key in ZbbuildinfoZ.Keys)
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


            ZbbuildinfoZF.Clear();
            addtablenames.Add("z3_1_2f$2");
            addtablenames.Add("z3_1_2f$1");
            ZbbuildinfoZF.Add("z3_1_2f$0", new ZBInfodetial("z3_1_2f", "0", addtablenames, false));
            addtablenames.Clear();

            addtablenames.Add("z3_1_1f$2");
            addtablenames.Add("z3_1_2f$2");
            ZbbuildinfoZF.Add("z3_1f$2", new ZBInfodetial("z3_1f", "2", addtablenames, false));
            addtablenames.Clear();

            addtablenames.Add("z3_1_1f$1");
            addtablenames.Add("z3_1_2f$1");
            ZbbuildinfoZF.Add("z3_1f$1", new ZBInfodetial("z3_1f", "1", addtablenames, false));
            addtablenames.Clear();

            addtablenames.Add("z3_1f$1");
            addtablenames.Add("z3_1f$2");
            ZbbuildinfoZF.Add("z3_1f$0", new ZBInfodetial("z3_1f", "0", addtablenames, false));
            addtablenames.Clear();

            addtablenames.Add("z3_1f$2");
            addtablenames.Add("z3_2f$2");
            addtablenames.Add("z3_3f$2");
            ZbbuildinfoZF.Add("z3f$2", new ZBInfodetial("z3f", "2", addtablenames, false));
            addtablenames.Clear();

            addtablenames.Add("z3_1f$1");
            addtablenames.Add("z3_2f$1");
            ZbbuildinfoZF.Add("z3f$1", new ZBInfodetial("z3f", "1", addtablenames, false));
            addtablenames.Clear();

            addtablenames.Add("z3f$1");
            addtablenames.Add("z3f$2");
            ZbbuildinfoZF.Add("z3f$0", new ZBInfodetial("z3f", "0", addtablenames, false));
            addtablenames.Clear();
            addtablenames = null;

            DataTable dtf;
            foreach (string key in ZbbuildinfoZF.Keys)
            {
                dtf = null;
                if (!CreateTable(ZbbuildinfoZF[key].Tablenamedetial, IndicatorFormulaCount, out dtf))
                    return false;
                if (!CreateDataByAdd(ZbbuildinfoZF[key].Tablenamedetial, ZbbuildinfoZF[key].LevelCode, IndicatorFormulaCount, ZbbuildinfoZF[key].Addtablename, ref dtf))
                    return false;
                if (dtf == null)
                    return false;
                DataSave.Add(ZbbuildinfoZF[key].Tablenamedetial + '$' + ZbbuildinfoZF[key].LevelCode, dtf);
            }
            // The base method runs only after all aggregate tables are in DataSave, so any earlier
            // false return skips it.
            return base.GetZBProvinceCityDataFinal();
        }
    }
}
