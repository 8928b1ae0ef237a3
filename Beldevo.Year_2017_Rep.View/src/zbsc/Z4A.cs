/*
 * Produces the z4a family of report tables for one region. It loads detail tables through the
 * data-access object, filters and sums their rows into numeric row arrays, and stores each
 * finished DataTable in DataSave under a "table$level" key. Four static plans drive the work: the
 * first two list tables built directly from detail data (Buildway true) or combined from other
 * entries by CreateDataByAdd, and the two Final plans list only combined totals. GetZBData_ex
 * creates DataSave and must run before GetZBDataFinal or GetZBProvinceCityDataFinal, which add to
 * it. Tables whose names end in "f" follow the same path with Znumf and their own row layout in
 * CreateDataZF.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Beldevo.Year_2017_Rep.Common;
using log4net;
using Beldevo.Year_2017_Rep.DataAccess;
using IxvoLia.Model;
using OleDbType = System.Data.OleDb.OleDbType;
using IxvoLia.Unity;
using Beldevo.Year_2017_Rep.View;
using System.Data.OleDb;
using IxvoLia.Configuration;



namespace Beldevo.Year_2017_Rep.View.zbsc
{
    /// <summary>
    /// Subclass of ZBBase that supplies the z4a build plans and the row and column formulas;
    /// DataSave, ZbbuildinfoZ, ZbbuildinfoZF, CreateTable, Addrow, AddByrow and the detail-table
    /// fields are inherited and used here without being declared.
    /// </summary>
    public class Z4A : ZBBase
    {


        /// <summary>
        /// Static build plans shared by every instance and filled once by the static constructor,
        /// keyed "table$level": levels "1" and "2" are built from detail data, and "0" combines
        /// them.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocal;
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZFlocal;
        /// <summary>
        /// Plans for the second pass: every entry combines tables from the first-pass plans or
        /// earlier entries of the same plan, e.g. z4a$0 from z4a$1 and z4a$2.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocalFinal;
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZFlocalFinal;
        /// <summary>
        /// Populates the four plans. Each ZBInfodetial gets a table name and a level, followed
        /// either by a relationship code with Buildway true or by a list of "table$level" keys with
        /// Buildway false. A single tmp list is refilled and cleared between entries, so at the
        /// moment it is passed it holds exactly the keys added since the previous Clear.
        /// </summary>
        static Z4A()
        {

            ZbbuildinfoZlocal = new Dictionary<string, ZBInfodetial>();
            // z4a_1_1, z4a_1_2 and z4a_2 each get levels 1 and 2, each filtered by its own lsgxdm
            // code; z4a_3 gets level 2 only, so no z4a_3$1 or z4a_3$0 exists in any plan.
            ZbbuildinfoZlocal.Add("z4a_1_1$1", new ZBInfodetial("z4a_1_1", "1", lsgxdm11, true));
            ZbbuildinfoZlocal.Add("z4a_1_1$2", new ZBInfodetial("z4a_1_1", "2", lsgxdm21, true));
            ZbbuildinfoZlocal.Add("z4a_1_2$1", new ZBInfodetial("z4a_1_2", "1", lsgxdm12, true));
            ZbbuildinfoZlocal.Add("z4a_1_2$2", new ZBInfodetial("z4a_1_2", "2", lsgxdm22, true));
            ZbbuildinfoZlocal.Add("z4a_2$1", new ZBInfodetial("z4a_2", "1", lsgxdm14, true));
            ZbbuildinfoZlocal.Add("z4a_2$2", new ZBInfodetial("z4a_2", "2", lsgxdm24, true));
            ZbbuildinfoZlocal.Add("z4a_3$2", new ZBInfodetial("z4a_3", "2", lsgxdm25, true));

            List<string> tmp = new List<string>();
            tmp.Add("z4a_1_1$2");
            tmp.Add("z4a_1_1$1");
            // z4a_1_1$0 combines level 2 and level 1 of the same table and is inserted after both
            // of its parts.
            ZbbuildinfoZlocal.Add("z4a_1_1$0", new ZBInfodetial("z4a_1_1", "0", tmp, false));
            tmp.Clear();
            tmp.Add("z4a_2$2");
            tmp.Add("z4a_2$1");
            ZbbuildinfoZlocal.Add("z4a_2$0", new ZBInfodetial("z4a_2", "0", tmp, false));
            tmp.Clear();

            // Mirror of the plan above for the "f" tables, with the same relationship codes and
            // the same level structure.
            ZbbuildinfoZFlocal = new Dictionary<string, ZBInfodetial>();
            ZbbuildinfoZFlocal.Add("z4a_1_1f$1", new ZBInfodetial("z4a_1_1f", "1", lsgxdm11, true));
            ZbbuildinfoZFlocal.Add("z4a_1_1f$2", new ZBInfodetial("z4a_1_1f", "2", lsgxdm21, true));
            ZbbuildinfoZFlocal.Add("z4a_1_2f$1", new ZBInfodetial("z4a_1_2f", "1", lsgxdm12, true));
            ZbbuildinfoZFlocal.Add("z4a_1_2f$2", new ZBInfodetial("z4a_1_2f", "2", lsgxdm22, true));
            ZbbuildinfoZFlocal.Add("z4a_2f$1", new ZBInfodetial("z4a_2f", "1", lsgxdm14, true));
            ZbbuildinfoZFlocal.Add("z4a_2f$2", new ZBInfodetial("z4a_2f", "2", lsgxdm24, true));
            ZbbuildinfoZFlocal.Add("z4a_3f$2", new ZBInfodetial("z4a_3f", "2", lsgxdm25, true));

            tmp.Add("z4a_1_1f$2");
            tmp.Add("z4a_1_1f$1");
            ZbbuildinfoZFlocal.Add("z4a_1_1f$0", new ZBInfodetial("z4a_1_1f", "0", tmp, false));
            tmp.Clear();
            tmp.Add("z4a_2f$2");
            tmp.Add("z4a_2f$1");
            ZbbuildinfoZFlocal.Add("z4a_2f$0", new ZBInfodetial("z4a_2f", "0", tmp, false));
            tmp.Clear();

            ZbbuildinfoZlocalFinal = new Dictionary<string, ZBInfodetial>();
            tmp.Add("z4a_1_2$2");
            tmp.Add("z4a_1_2$1");
            // z4a_1_2$0 is built only in the Final pass, unlike z4a_1_1$0 and z4a_2$0, which the
            // first pass builds.
            ZbbuildinfoZlocalFinal.Add("z4a_1_2$0", new ZBInfodetial("z4a_1_2", "0", tmp, false));
            tmp.Clear();
            tmp.Add("z4a_1_1$2");
            tmp.Add("z4a_1_2$2");
            // z4a_1 at each level combines the two sub-tables of that level; z4a_1$0 then combines
            // the two level totals, which are inserted just before it.
            ZbbuildinfoZlocalFinal.Add("z4a_1$2", new ZBInfodetial("z4a_1", "2", tmp, false));
            tmp.Clear();
            tmp.Add("z4a_1_1$1");
            tmp.Add("z4a_1_2$1");
            ZbbuildinfoZlocalFinal.Add("z4a_1$1", new ZBInfodetial("z4a_1", "1", tmp, false));
            tmp.Clear();
            tmp.Add("z4a_1$1");
            tmp.Add("z4a_1$2");
            ZbbuildinfoZlocalFinal.Add("z4a_1$0", new ZBInfodetial("z4a_1", "0", tmp, false));
            tmp.Clear();

            tmp.Add("z4a_1$2");
            tmp.Add("z4a_2$2");
            tmp.Add("z4a_3$2");
            // The top-level z4a$2 combines the three level-2 parts, while z4a$1 below has only two
            // parts because z4a_3 has no level 1.
            ZbbuildinfoZlocalFinal.Add("z4a$2", new ZBInfodetial("z4a", "2", tmp, false));
            tmp.Clear();

            tmp.Add("z4a_1$1");
            tmp.Add("z4a_2$1");
            ZbbuildinfoZlocalFinal.Add("z4a$1", new ZBInfodetial("z4a", "1", tmp, false));
            tmp.Clear();

            tmp.Add("z4a$1");
            tmp.Add("z4a$2");
            ZbbuildinfoZlocalFinal.Add("z4a$0", new ZBInfodetial("z4a", "0", tmp, false));
            tmp.Clear();

            // Same hierarchy for the "f" tables: z4a_1_2f$0, then z4a_1f for each level, then
            // z4af.
            ZbbuildinfoZFlocalFinal = new Dictionary<string, ZBInfodetial>();
            tmp.Add("z4a_1_2f$2");
            tmp.Add("z4a_1_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z4a_1_2f$0", new ZBInfodetial("z4a_1_2f", "0", tmp, false));
            tmp.Clear();
            tmp.Add("z4a_1_1f$2");
            tmp.Add("z4a_1_2f$2");
            ZbbuildinfoZFlocalFinal.Add("z4a_1f$2", new ZBInfodetial("z4a_1f", "2", tmp, false));
            tmp.Clear();
            tmp.Add("z4a_1_1f$1");
            tmp.Add("z4a_1_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z4a_1f$1", new ZBInfodetial("z4a_1f", "1", tmp, false));
            tmp.Clear();
            tmp.Add("z4a_1f$1");
            tmp.Add("z4a_1f$2");
            ZbbuildinfoZFlocalFinal.Add("z4a_1f$0", new ZBInfodetial("z4a_1f", "0", tmp, false));
            tmp.Clear();

            tmp.Add("z4a_1f$2");
            tmp.Add("z4a_2f$2");
            tmp.Add("z4a_3f$2");
            ZbbuildinfoZFlocalFinal.Add("z4af$2", new ZBInfodetial("z4af", "2", tmp, false));
            tmp.Clear();

            tmp.Add("z4a_1f$1");
            tmp.Add("z4a_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z4af$1", new ZBInfodetial("z4af", "1", tmp, false));
            tmp.Clear();

            tmp.Add("z4af$1");
            tmp.Add("z4af$2");
            ZbbuildinfoZFlocalFinal.Add("z4af$0", new ZBInfodetial("z4af", "0", tmp, false));
        }

        /// <summary>
        /// Per-instance logger; its only use is the error logged when GetZBData_ex throws.
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(Z4A));

        /// <summary>
        /// Passes all location and sizing arguments to ZBBase, with dwdm defaulting to null. Znum
        /// and Znumf later set the array and table sizes for the main and "f" tables.
        /// </summary>
        public Z4A(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef, string dwdm = null)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef, dwdm)
        {
            this.ZBBH = "z4a";
            // Start with the first-pass plans; GetZBDataFinal and GetZBProvinceCityDataFinal later
            // point these references at the Final plans.
            ZbbuildinfoZ = ZbbuildinfoZlocal;
            ZbbuildinfoZF = ZbbuildinfoZFlocal;
        }

        /// <summary>
        /// First pass. Loads the detail tables, picks the optional J5 and JB extra tables according
        /// to the region code and levels, then builds every first-pass table into a new DataSave. A
        /// false from any helper, or any exception, makes it return false. The finally block runs
        /// ClearJtable and empties the J5 and jb1 tables in every case.
        /// </summary>
        protected override bool GetZBData_ex()
        {
            try
            {
                // GetJBDJData fills DJDataTable, which every CreateData method below reads; an
                // exception inside it goes to the catch block.
                if (!GetJBDJData())
                {
                    return false;

                }

                // When the school or township filter level is set, J5 is loaded only for codes
                // ending in "000099C"; for every other code j5DataTable keeps whatever it held
                // before.
                if (!string.IsNullOrEmpty(SchoolOrXiangjiGuoLuLevel))
                {
                    if (DQDM.EndsWith("000099C"))
                    {
                        // In IsXZHZ mode the J5 query is restricted to LsgxdmsXzhz, and it runs
                        // only when IsMatchedXian accepts the region; an unmatched region loads
                        // nothing.
                        if (IsXZHZ)
                        {
                            if (this.dalzb.IsMatchedXian(DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS))
                            {
                                j5DataTable = this.dalzb.SelectJ5(DQDM.Substring(0, 2), LsgxdmsXzhz);
                            }
                        }
                        else
                        {
                            // Substring(0, 2) keeps the first two characters of the region code,
                            // so DQDM must be at least two characters long here and in every J5
                            // query below.
                            j5DataTable = this.dalzb.SelectJ5(DQDM.Substring(0, 2));
                        }
                    }
                }
                else
                {
                    // Without the filter level, a code ending in "0000000" always loads J5; unlike
                    // the GuoLulevel "0" branch below, an IsXZHZ region that IsMatchedXian rejects
                    // still gets the unrestricted query.
                    if (DQDM.EndsWith("0000000"))
                    {
                        if (IsXZHZ && this.dalzb.IsMatchedXian(DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS))
                        {
                            j5DataTable = this.dalzb.SelectJ5(DQDM.Substring(0, 2), LsgxdmsXzhz);
                        }
                        else
                        {
                            j5DataTable = this.dalzb.SelectJ5(DQDM.Substring(0, 2));
                        }
                    }
                    else if (GuoLulevel == "0")
                    {
                        // For GuoLulevel "0", an IsXZHZ region that does not match loads nothing,
                        // because neither of the two conditions holds.
                        if (IsXZHZ && this.dalzb.IsMatchedXian(DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS))
                        {
                            j5DataTable = this.dalzb.SelectJ5(DQDM.Substring(0, 2), LsgxdmsXzhz);
                        }
                        else if (!IsXZHZ)
                        {
                            j5DataTable = this.dalzb.SelectJ5(DQDM.Substring(0, 2));
                        }
                    }
                    else if (GuoLulevel == "0" || GuoLulevel == "1")
                    {
                        // GuoLulevel "0" is taken by the branch above, so this branch runs for
                        // "1", and then only for the exact two-character codes listed; e.g. DQDM
                        // "11" loads J5 here, while "110000000" ends in "0000000" and was handled
                        // earlier.
                        if (DQDM == "11" || DQDM == "12" || DQDM == "31" || DQDM == "50")
                        {
                            j5DataTable = this.dalzb.SelectJ5(DQDM.Substring(0, 2));
                        }
                    }
                }

                // The first matching case wins: level 2 without the filter level, then GuoLulevel
                // "0" or "1", then codes ending "99A" or level-2 codes not ending "0000". If none
                // matches, jbDataTable keeps its previous contents.
                if (LevelNumber == 2 && string.IsNullOrEmpty(SchoolOrXiangjiGuoLuLevel))
                {
                    if (IsXZHZ)
                    {
                        jbDataTable = this.dalzb.SelectJB(DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS, LsgxdmsXzhz);

                    }
                    else
                    {
                        // Outside IsXZHZ mode all eight filter arguments are passed as null.
                        jbDataTable = this.dalzb.SelectJB(DQDM, null, null, null, null, null, null, null, null);
                    }
                }
                else if (GuoLulevel == "0" || GuoLulevel == "1")
                {
                    jbDataTable = this.dalzb.SelectJB(DQDM);
                }
                else if (DQDM.EndsWith("99A") || (LevelNumber == 2 && (!DQDM.EndsWith("0000"))))
                {
                    // Reached only when the two branches above did not match, so a LevelNumber of
                    // 2 here means SchoolOrXiangjiGuoLuLevel is set. For example, "110100000" with
                    // GuoLulevel neither "0" nor "1" ends in "0000" and skips this load.
                    jbDataTable = this.dalzb.SelectJB(DQDM, true);
                }

                // A new DataSave is created on every call, so tables from an earlier run on this
                // instance are dropped; the Final methods add to this same dictionary afterwards.
                DataSave = new Dictionary<string, DataTable>();
                DataTable tmpTable;
                // Each "$0" entry sits in the plan after the entries it lists, and each table is
                // added to DataSave right after it is built.
                foreach (var tmp in ZbbuildinfoZ.Keys)
                {
                    tmpTable = null;

                    // CreateTable makes the empty table sized by Znum; a false result ends the
                    // whole pass and leaves DataSave partly filled.
                    if (!CreateTable(ZbbuildinfoZ[tmp].Tablenamedetial, this.Znum, out tmpTable)) { return false; }


                    if (ZbbuildinfoZ[tmp].Buildway)
                    {
                        // Tables built from detail data take their rows from CreateDataZ, using
                        // the entry's relationship code and level.
                        if (!CreateDataZ(ZbbuildinfoZ[tmp].Tablenamedetial, ZbbuildinfoZ[tmp].Lsjbdm, this.Znum, ZbbuildinfoZ[tmp].Lsgxdm, ref tmpTable)) { return false; }
                    }
                    else
                    {
                        // Combined tables are built from the "table$level" keys held in
                        // Addtablename.
                        if (!CreateDataByAdd(ZbbuildinfoZ[tmp].Tablenamedetial, ZbbuildinfoZ[tmp].Lsjbdm, this.Znum, ZbbuildinfoZ[tmp].Addtablename, ref tmpTable)) { return false; }
                    }
                    // Catches a helper that reports success but leaves the table null.
                    if (tmpTable == null) { return false; }
                    // The key is rebuilt from the entry's own name and level, e.g. "z4a_2" and "1"
                    // give "z4a_2$1", which matches the plan key. A repeated key would make Add
                    // throw, and the catch would return false.
                    DataSave.Add(ZbbuildinfoZ[tmp].Tablenamedetial + '$' + ZbbuildinfoZ[tmp].Lsjbdm, tmpTable);
                }

                DataTable tmpFTable;
                // Repeats the loop above for the "f" plan, using Znumf and CreateDataZF.
                foreach (var tmp in ZbbuildinfoZF.Keys)
                {
                    tmpFTable = null;
                    if (!CreateTable(ZbbuildinfoZF[tmp].Tablenamedetial, this.Znumf, out tmpFTable)) { return false; }

                    if (ZbbuildinfoZF[tmp].Buildway)
                    {
                        if (!CreateDataZF(ZbbuildinfoZF[tmp].Tablenamedetial, ZbbuildinfoZF[tmp].Lsjbdm, this.Znumf, ZbbuildinfoZF[tmp].Lsgxdm, ref tmpFTable)) { return false; }
                    }
                    else
                    {
                        if (!CreateDataByAdd(ZbbuildinfoZF[tmp].Tablenamedetial, ZbbuildinfoZF[tmp].Lsjbdm, this.Znumf, ZbbuildinfoZF[tmp].Addtablename, ref tmpFTable)) { return false; }
                    }
                    if (tmpFTable == null) { return false; }
                    DataSave.Add(ZbbuildinfoZF[tmp].Tablenamedetial + '$' + ZbbuildinfoZF[tmp].Lsjbdm, tmpFTable);
                }


                // Reached only after every table of both plans has been stored.
                return true;

            }
            catch (Exception ex)
            {
                // Any exception from the queries or the builders is logged and turned into false.
                log.Error("获取综4A表数据出现错误", ex);
                return false;

            }
            finally
            {
                // Runs on success, failure and exception alike. The J5 and jb1 tables are emptied
                // with Clear but their references stay set, and jbDataTable is left unchanged.
                ClearJtable();
                if (j5DataTable != null)
                {
                    j5DataTable.Clear();
                }
                if (jb1table != null)
                {
                    jb1table.Clear();
                }

            }


        }



        /// <summary>
        /// Loads up to four detail tables for DQDM and registers them in DJDataTable under their
        /// table names, which the CreateData methods use as lookup keys. Every path that completes
        /// returns true.
        /// </summary>
        private bool GetJBDJData()
        {


            if (!string.IsNullOrEmpty(SchoolOrXiangjiGuoLuLevel))
            {
                // The length check runs first, so Substring stays within a 9-character code. For
                // example, "110000000" (zeros after two digits) and "110100000" (zeros after four)
                // both take this branch.
                if (DQDM.Length == 9 && (DQDM.Substring(2, 7) == "0000000" || DQDM.Substring(4, 5) == "00000"))
                {
                    // This branch loads only the two main tables. j1_3f2table and j2_3ftable are
                    // not reassigned, so they keep any earlier value and are registered below as
                    // they are.
                    j1_3table = this.dalzb.SelectDJB(j1_3djname, DQDM, GuoLulevel, Conn, DWDM);
                    j2_3table = this.dalzb.SelectDJB(j2_3djname, DQDM, GuoLulevel, Conn, DWDM);
                }
                else
                {
                    j1_3table = this.dalzb.SelectDJB(j1_3djname, DQDM, GuoLulevel, Conn, DWDM);
                    j1_3f2table = this.dalzb.SelectDJB(j1_3f2dj_z4name, DQDM, GuoLulevel, Conn, DWDM);
                    j2_3table = this.dalzb.SelectDJB(j2_3djname, DQDM, GuoLulevel, Conn, DWDM);
                    j2_3ftable = this.dalzb.SelectDJB(j2_3fdj_z4name, DQDM, GuoLulevel, Conn, DWDM);
                }
            }
            else
            {
                j1_3table = this.dalzb.SelectDJB(j1_3djname, DQDM, GuoLulevel, Conn, DWDM);
                j1_3f2table = this.dalzb.SelectDJB(j1_3f2dj_z4name, DQDM, GuoLulevel, Conn, DWDM);
                j2_3table = this.dalzb.SelectDJB(j2_3djname, DQDM, GuoLulevel, Conn, DWDM);
                j2_3ftable = this.dalzb.SelectDJB(j2_3fdj_z4name, DQDM, GuoLulevel, Conn, DWDM);
            }



            // A fresh dictionary on each call; its values may be null, and the CreateData methods
            // check for that before selecting.
            DJDataTable = new Dictionary<string, DataTable>();



            // Add throws if any two of these four name fields are equal.
            DJDataTable.Add(j1_3djname, j1_3table);
            DJDataTable.Add(j1_3f2dj_z4name, j1_3f2table);
            DJDataTable.Add(j2_3djname, j2_3table);
            DJDataTable.Add(j2_3fdj_z4name, j2_3ftable);

            return true;
        }



        /// <summary>
        /// Fills one main table for a given relationship code and level. Each Addrow call places
        /// one computed array at a fixed row, written as the form row plus 2, and AddByrow then
        /// forms the subtotal rows from the listed rows. The rows that add cxfldmnot11, and the row
        /// for xxlbdm113 alone, appear in no subtotal list, because their categories are already
        /// part of a neighbouring row.
        /// </summary>
        private bool CreateDataZ(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {

            // Rows 4 to 7 are computed from the j1_3 tables by CreateDataGaoXiaobylsgxdm_xxlbdm;
            // every later row comes from the j2_3 tables.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm111, number), lsjbdm, 2 + 2);
            // The combined xxlbdm112 + or + xxlbdm113 filter matches either category, so row 5
            // also covers row 6's category.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm112 + or + xxlbdm113, number), lsjbdm, 3 + 2);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm113, number), lsjbdm, 4 + 2);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm12, number), lsjbdm, 5 + 2);
            // string.Empty as cxfldm means the filter has no third condition.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm21, string.Empty, number), lsjbdm, 7 + 2);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, string.Empty, number), lsjbdm, 8 + 2);
            // Same category as row 10 with the cxfldmnot11 condition added, so row 11 is a subset
            // of row 10.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, cxfldmnot11, number), lsjbdm, 9 + 2);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm23, string.Empty, number), lsjbdm, 10 + 2);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm24, string.Empty, number), lsjbdm, 11 + 2);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, string.Empty, number), lsjbdm, 14 + 2);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, cxfldmnot11, number), lsjbdm, 15 + 2);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + or + xxlbdm416, string.Empty, number), lsjbdm, 16 + 2);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + or + xxlbdm416, cxfldmnot11, number), lsjbdm, 17 + 2);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm42, string.Empty, number), lsjbdm, 18 + 2);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, string.Empty, number), lsjbdm, 20 + 2);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, cxfldmnot11, number), lsjbdm, 21 + 2);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm62, string.Empty, number), lsjbdm, 22 + 2);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm71, string.Empty, number), lsjbdm, 24 + 2);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm72, string.Empty, number), lsjbdm, 25 + 2);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, string.Empty, number), lsjbdm, 26 + 2);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, cxfldmnot11, number), lsjbdm, 27 + 2);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm91, string.Empty, number), lsjbdm, 28 + 2);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm92, string.Empty, number), lsjbdm, 29 + 2);

            // Only z4a_1_2 takes its last row from CreateDataQita, which adds the J5 and JB
            // amounts; the other tables use the plain query with the same category list.
            if (name == "z4a_1_2")
            {
                Addrow(ref dt, CreateDataQita(name, lsgxdm, xxlbdm931 + or + xxlbdm932 + or + xxlbdm933 + or + xxlbdm934 + or + xxlbdm941, lsjbdm, number), lsjbdm, 30 + 2);


            }
            else
            {
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm931 + or + xxlbdm932 + or + xxlbdm933 + or + xxlbdm934 + or + xxlbdm941, string.Empty, number), lsjbdm, 30 + 2);
            }

            // Subtotals must be built in this order: row 3 before row 2, row 15 before row 14, and
            // every group before row 1.
            List<int> tmprow = new List<int>();
            tmprow.Add(2 + 2);
            tmprow.Add(3 + 2);
            // Row 3 is formed from rows 4 and 5.
            AddByrow(ref dt, 1 + 2, lsjbdm, tmprow);
            tmprow.Clear();
            tmprow.Add(14 + 2);
            tmprow.Add(16 + 2);
            // Row 15 is formed from rows 16 and 18; row 17 (xxlbdm411 with cxfldmnot11) and row 19
            // are left out.
            AddByrow(ref dt, 13 + 2, lsjbdm, tmprow);
            tmprow.Clear();
            tmprow.Add(1 + 2);
            tmprow.Add(5 + 2);
            // Row 2 is formed from rows 3 and 7, so it depends on row 3 built just above.
            AddByrow(ref dt, 0 + 2, lsjbdm, tmprow);
            tmprow.Clear();
            tmprow.Add(7 + 2);
            tmprow.Add(8 + 2);
            tmprow.Add(10 + 2);
            tmprow.Add(11 + 2);
            // Row 8 is formed from rows 9, 10, 12 and 13, skipping the cxfldmnot11 row 11.
            AddByrow(ref dt, 6 + 2, lsjbdm, tmprow);
            tmprow.Clear();
            tmprow.Add(13 + 2);
            tmprow.Add(18 + 2);
            // Row 14 is formed from row 15 (built above) and row 20.
            AddByrow(ref dt, 12 + 2, lsjbdm, tmprow);
            tmprow.Clear();
            tmprow.Add(20 + 2);
            tmprow.Add(22 + 2);
            // Row 21 is formed from rows 22 and 24; row 25 below is formed from rows 26 and 27.
            AddByrow(ref dt, 19 + 2, lsjbdm, tmprow);
            tmprow.Clear();
            tmprow.Add(24 + 2);
            tmprow.Add(25 + 2);
            AddByrow(ref dt, 23 + 2, lsjbdm, tmprow);

            tmprow.Clear();
            tmprow.Add(0 + 2);
            tmprow.Add(6 + 2);
            tmprow.Add(12 + 2);
            tmprow.Add(19 + 2);
            tmprow.Add(23 + 2);
            tmprow.Add(26 + 2);
            tmprow.Add(28 + 2);
            tmprow.Add(29 + 2);
            tmprow.Add(30 + 2);
            // Row 1 comes last: it combines the group rows 2, 8, 14, 21 and 25 with rows 28, 30,
            // 31 and 32, all filled earlier. Row 29, the cxfldmnot11 part of row 28, is excluded.
            AddByrow(ref dt, -1 + 2, lsjbdm, tmprow);
            tmprow.Clear();
            tmprow = null;

            return true;
        }

        /// <summary>
        /// Row builder for the "f" tables. It uses the same data sources and category codes as
        /// CreateDataZ but a shorter layout: xxlbdm71 and xxlbdm72 share row 23, and xxlbdm42,
        /// xxlbdm62, xxlbdm91 and xxlbdm92 join the last row 26 instead of having rows of their
        /// own.
        /// </summary>
        private bool CreateDataZF(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {

            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm111, number), lsjbdm, 2 + 2);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm112 + or + xxlbdm113, number), lsjbdm, 3 + 2);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm113, number), lsjbdm, 4 + 2);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm12, number), lsjbdm, 5 + 2);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm21, string.Empty, number), lsjbdm, 8 + 2);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, string.Empty, number), lsjbdm, 9 + 2);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, cxfldmnot11, number), lsjbdm, 10 + 2);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm23, string.Empty, number), lsjbdm, 11 + 2);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm24, string.Empty, number), lsjbdm, 12 + 2);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, string.Empty, number), lsjbdm, 13 + 2);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, cxfldmnot11, number), lsjbdm, 14 + 2);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + or + xxlbdm416, string.Empty, number), lsjbdm, 17 + 2);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + or + xxlbdm416, cxfldmnot11, number), lsjbdm, 18 + 2);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, string.Empty, number), lsjbdm, 19 + 2);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, cxfldmnot11, number), lsjbdm, 20 + 2);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm71 + or + xxlbdm72, string.Empty, number), lsjbdm, 21 + 2);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, string.Empty, number), lsjbdm, 22 + 2);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, cxfldmnot11, number), lsjbdm, 23 + 2);

            // Only z4a_1_2f routes its last row through CreateDataQita.
            if (name == "z4a_1_2f")
            {
                Addrow(ref dt, CreateDataQita(name, lsgxdm, xxlbdm42 + or + xxlbdm62 + or + xxlbdm91 + or + xxlbdm92 + or + xxlbdm931 + or + xxlbdm932 + or + xxlbdm933 + or + xxlbdm934 + or + xxlbdm941, lsjbdm, number), lsjbdm, 24 + 2);
            }
            else
            {
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm42 + or + xxlbdm62 + or + xxlbdm91 + or + xxlbdm92 + or + xxlbdm931 + or + xxlbdm932 + or + xxlbdm933 + or + xxlbdm934 + or + xxlbdm941, string.Empty, number), lsjbdm, 24 + 2);
            }

            // Subtotals run in dependency order: row 3 from rows 4 and 5, then row 9 from rows 10,
            // 11, 13 and 14, then row 2 from rows 3 and 7.
            List<int> tmprow = new List<int>();
            tmprow.Add(2 + 2);
            tmprow.Add(3 + 2);
            AddByrow(ref dt, 1 + 2, lsjbdm, tmprow);
            tmprow.Clear();
            tmprow.Add(8 + 2);
            tmprow.Add(9 + 2);
            tmprow.Add(11 + 2);
            tmprow.Add(12 + 2);
            AddByrow(ref dt, 7 + 2, lsjbdm, tmprow);
            tmprow.Clear();
            tmprow.Add(1 + 2);
            tmprow.Add(5 + 2);
            AddByrow(ref dt, 0 + 2, lsjbdm, tmprow);
            tmprow.Clear();
            tmprow.Add(7 + 2);
            tmprow.Add(13 + 2);
            // Row 8 is formed from row 9, built above, and row 15.
            AddByrow(ref dt, 6 + 2, lsjbdm, tmprow);
            tmprow.Clear();
            tmprow.Add(17 + 2);
            tmprow.Add(19 + 2);
            tmprow.Add(21 + 2);
            // Row 17 is formed from rows 19, 21 and 23.
            AddByrow(ref dt, 15 + 2, lsjbdm, tmprow);
            tmprow.Clear();
            tmprow.Add(18 + 2);
            tmprow.Add(20 + 2);
            // Row 18 gathers the cxfldmnot11 rows 20 and 22; row 16, the cxfldmnot11 part of row
            // 15, is in no subtotal.
            AddByrow(ref dt, 16 + 2, lsjbdm, tmprow);
            tmprow.Clear();
            tmprow.Add(0 + 2);
            tmprow.Add(6 + 2);
            tmprow.Add(15 + 2);
            tmprow.Add(22 + 2);
            tmprow.Add(24 + 2);
            // Row 1 combines rows 2, 8, 17, 24 and 26; rows 18 and 25 stay outside it.
            AddByrow(ref dt, -1 + 2, lsjbdm, tmprow);
            tmprow.Clear();
            tmprow = null;

            return true;
        }





        /// <summary>
        /// Computes one row's column values from the j1_3 and j1_3f2 detail tables. Both are
        /// filtered by relationship and category code, the matching rows of each are summed into
        /// one row by SumDataRow, and each output column adds the two sources' corresponding
        /// columns. Index 0 is never set.
        /// </summary>
        private double[] CreateDataGaoXiaobylsgxdm_xxlbdm(string name, string lsgxdm, string xxlbdm, int number)
        {


            // Builds a DataTable.Select filter of two parenthesised conditions joined by the and
            // string. lsgxdm and xxlbdm are inserted as filter fragments, so a code list joined
            // with or becomes a single condition.
            string selectstr = leftbra + lsgxdm + rightbra
                 + and + leftbra + xxlbdm + rightbra;


            // Zero-filled array of number + 1 values. The highest index written is 86, so number
            // must be at least 86, or the assignments below throw IndexOutOfRangeException.
            double[] tmp = new double[number + 1];








            DataRow tmpDataRow1 = null;
            // A null table is skipped and leaves its summed row null.
            if (DJDataTable[j1_3djname] != null)
            {
                DataRow[] tmpDataRowArr = DJDataTable[j1_3djname].Select(selectstr);
                tmpDataRow1 = SumDataRow(tmpDataRowArr);
            }

            DataRow tmpDataRow2 = null;
            if (DJDataTable[j1_3f2dj_z4name] != null)
            {
                DataRow[] tmpDataRowArr = DJDataTable[j1_3f2dj_z4name].Select(selectstr);
                tmpDataRow2 = SumDataRow(tmpDataRowArr);
            }

            // If neither source gives a row, the all-zero array is returned, so the caller still
            // writes a row.
            if (tmpDataRow1 == null && tmpDataRow2 == null)
            {
                return tmp;
            }
            // Either row may still be null here, and it is passed to GetRowData as is.
            tmp[2 + 2] = GetRowData(tmpDataRow1, var_j1_3_4_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_4_2_var);
            tmp[3 + 2] = GetRowData(tmpDataRow1, var_j1_3_5_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_5_2_var);
            tmp[4 + 2] = GetRowData(tmpDataRow1, var_j1_3_6_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_6_2_var);
            tmp[5 + 2] = GetRowData(tmpDataRow1, var_j1_3_7_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_7_2_var);
            tmp[6 + 2] = GetRowData(tmpDataRow1, var_j1_3_8_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_8_2_var);
            tmp[7 + 2] = GetRowData(tmpDataRow1, var_j1_3_9_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_9_2_var);
            tmp[8 + 2] = GetRowData(tmpDataRow1, var_j1_3_10_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_10_2_var);
            tmp[9 + 2] = GetRowData(tmpDataRow1, var_j1_3_11_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_11_2_var);
            tmp[11 + 2] = GetRowData(tmpDataRow1, var_j1_3_13_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_13_2_var);
            tmp[12 + 2] = GetRowData(tmpDataRow1, var_j1_3_14_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_14_2_var);
            tmp[13 + 2] = GetRowData(tmpDataRow1, var_j1_3_15_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_15_2_var);
            tmp[14 + 2] = GetRowData(tmpDataRow1, var_j1_3_16_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_16_2_var);
            tmp[15 + 2] = GetRowData(tmpDataRow1, var_j1_3_17_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_17_2_var);
            tmp[16 + 2] = GetRowData(tmpDataRow1, var_j1_3_18_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_18_2_var);
            tmp[17 + 2] = GetRowData(tmpDataRow1, var_j1_3_19_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_19_2_var);
            tmp[18 + 2] = GetRowData(tmpDataRow1, var_j1_3_20_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_20_2_var);
            tmp[19 + 2] = GetRowData(tmpDataRow1, var_j1_3_21_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_21_2_var);
            tmp[20 + 2] = GetRowData(tmpDataRow1, var_j1_3_22_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_22_2_var);
            tmp[21 + 2] = GetRowData(tmpDataRow1, var_j1_3_23_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_23_2_var);
            tmp[22 + 2] = GetRowData(tmpDataRow1, var_j1_3_24_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_24_2_var);
            tmp[24 + 2] = GetRowData(tmpDataRow1, var_j1_3_25_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_25_2_var);
            tmp[25 + 2] = GetRowData(tmpDataRow1, var_j1_3_26_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_26_2_var);
            tmp[26 + 2] = GetRowData(tmpDataRow1, var_j1_3_27_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_27_2_var);
            tmp[27 + 2] = GetRowData(tmpDataRow1, var_j1_3_28_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_28_2_var);
            tmp[28 + 2] = GetRowData(tmpDataRow1, var_j1_3_29_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_29_2_var);
            tmp[29 + 2] = GetRowData(tmpDataRow1, var_j1_3_30_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_30_2_var);
            tmp[30 + 2] = GetRowData(tmpDataRow1, var_j1_3_31_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_31_2_var);
            tmp[32 + 2] = GetRowData(tmpDataRow1, var_j1_3_33_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_33_2_var);
            tmp[33 + 2] = GetRowData(tmpDataRow1, var_j1_3_34_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_34_2_var);
            tmp[34 + 2] = GetRowData(tmpDataRow1, var_j1_3_35_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_35_2_var);
            tmp[35 + 2] = GetRowData(tmpDataRow1, var_j1_3_36_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_36_2_var);
            tmp[36 + 2] = GetRowData(tmpDataRow1, var_j1_3_37_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_37_2_var);
            tmp[37 + 2] = GetRowData(tmpDataRow1, var_j1_3_38_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_38_2_var);
            tmp[38 + 2] = GetRowData(tmpDataRow1, var_j1_3_39_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_39_2_var);
            tmp[39 + 2] = GetRowData(tmpDataRow1, var_j1_3_40_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_40_2_var);
            tmp[41 + 2] = GetRowData(tmpDataRow1, var_j1_3_41_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_41_2_var);
            // Source columns drift from the output index here: output 47 takes column 42, and
            // outputs 42 and 44 to 46 are never assigned and stay zero.
            tmp[45 + 2] = GetRowData(tmpDataRow1, var_j1_3_42_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_42_2_var);
            tmp[46 + 2] = GetRowData(tmpDataRow1, var_j1_3_43_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_43_2_var);
            tmp[47 + 2] = GetRowData(tmpDataRow1, var_j1_3_44_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_44_2_var);
            tmp[48 + 2] = GetRowData(tmpDataRow1, var_j1_3_45_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_45_2_var);
            tmp[49 + 2] = GetRowData(tmpDataRow1, var_j1_3_46_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_46_2_var);
            tmp[50 + 2] = GetRowData(tmpDataRow1, var_j1_3_47_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_47_2_var);
            tmp[51 + 2] = GetRowData(tmpDataRow1, var_j1_3_48_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_48_2_var);
            tmp[52 + 2] = GetRowData(tmpDataRow1, var_j1_3_49_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_49_2_var);
            tmp[53 + 2] = GetRowData(tmpDataRow1, var_j1_3_50_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_50_2_var);
            tmp[54 + 2] = GetRowData(tmpDataRow1, var_j1_3_51_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_51_2_var);
            tmp[55 + 2] = GetRowData(tmpDataRow1, var_j1_3_52_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_52_2_var);
            tmp[58 + 2] = GetRowData(tmpDataRow1, var_j1_3_53_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_53_2_var);
            tmp[59 + 2] = GetRowData(tmpDataRow1, var_j1_3_54_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_54_2_var);
            tmp[60 + 2] = GetRowData(tmpDataRow1, var_j1_3_55_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_55_2_var);
            tmp[61 + 2] = GetRowData(tmpDataRow1, var_j1_3_56_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_56_2_var);
            tmp[62 + 2] = GetRowData(tmpDataRow1, var_j1_3_57_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_57_2_var);
            tmp[63 + 2] = GetRowData(tmpDataRow1, var_j1_3_58_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_58_2_var);
            tmp[64 + 2] = GetRowData(tmpDataRow1, var_j1_3_59_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_59_2_var);
            tmp[66 + 2] = GetRowData(tmpDataRow1, var_j1_3_60_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_60_2_var);
            // Output 69 is column 61 less column 64 for each source; e.g. 50 − 8 from j1_3 plus 20
            // − 2 from j1_3f2 gives 60.
            tmp[67 + 2] = GetRowData(tmpDataRow1, var_j1_3_61_3_var) - GetRowData(tmpDataRow1, var_j1_3_64_3_var) + (GetRowData(tmpDataRow2, var_j1_3f2_61_2_var) - GetRowData(tmpDataRow2, var_j1_3f2_64_2_var));
            tmp[68 + 2] = GetRowData(tmpDataRow1, var_j1_3_62_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_62_2_var);
            tmp[69 + 2] = GetRowData(tmpDataRow1, var_j1_3_63_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_63_2_var);
            tmp[72 + 2] = GetRowData(tmpDataRow1, var_j1_3_67_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_67_2_var);
            tmp[73 + 2] = GetRowData(tmpDataRow1, var_j1_3_68_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_68_2_var);
            tmp[74 + 2] = GetRowData(tmpDataRow1, var_j1_3_70_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_70_2_var);
            tmp[75 + 2] = GetRowData(tmpDataRow1, var_j1_3_71_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_71_2_var);
            tmp[76 + 2] = GetRowData(tmpDataRow1, var_j1_3_72_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_72_2_var);
            tmp[77 + 2] = GetRowData(tmpDataRow1, var_j1_3_73_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_73_2_var);
            tmp[78 + 2] = GetRowData(tmpDataRow1, var_j1_3_74_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_74_2_var);
            tmp[80 + 2] = GetRowData(tmpDataRow1, var_j1_3_66_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_66_2_var);
            tmp[81 + 2] = GetRowData(tmpDataRow1, var_j1_3_69_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_69_2_var);
            // Output 84 comes from j1_3 only; outputs 85 and 86 pair different column numbers from
            // the two tables (79 with 76, 80 with 77).
            tmp[82 + 2] = GetRowData(tmpDataRow1, var_j1_3_75_3_var);
            tmp[83 + 2] = GetRowData(tmpDataRow1, var_j1_3_79_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_76_2_var);
            tmp[84 + 2] = GetRowData(tmpDataRow1, var_j1_3_80_3_var) + GetRowData(tmpDataRow2, var_j1_3f2_77_2_var);



            // Derived outputs follow, and each must be computed after its inputs. Output 3 adds
            // outputs 4 to 10.
            tmp[(1) + 2] = tmp[(2) + 2] + tmp[(3) + 2]
                + tmp[(4) + 2] + tmp[(5) + 2] + tmp[(6) + 2]
                + tmp[(7) + 2] + tmp[(8) + 2];

            // Output 12 adds outputs 13 to 20 and 26 to 32; outputs 21 to 25 are not included.
            tmp[(10) + 2] = tmp[(11) + 2]
                + tmp[(12) + 2] + tmp[(13) + 2] + tmp[(14) + 2] + tmp[(15) + 2]
                + tmp[(16) + 2] + tmp[(17) + 2] + tmp[(18) + 2]

                + tmp[24 + 2] + tmp[25 + 2] + tmp[26 + 2] + tmp[27 + 2] + tmp[28 + 2]
                + tmp[29 + 2] + tmp[30 + 2];



            // Output 33 adds a fixed selection of outputs between 34 and 69, including output 69,
            // the difference computed above.
            tmp[(31) + 2] = tmp[(32) + 2] + tmp[(33) + 2] + tmp[(34) + 2] + tmp[(35) + 2] + tmp[(36) + 2]
                + tmp[(37) + 2] + tmp[(38) + 2] + tmp[(39) + 2]

                + tmp[(41) + 2] + tmp[(45) + 2] + tmp[(46) + 2]

                + tmp[(49) + 2] + tmp[(50) + 2] + tmp[(51) + 2] + tmp[(52) + 2]
                + tmp[(54) + 2] + tmp[(55) + 2]

                + tmp[(58) + 2] + tmp[59 + 2] + tmp[60 + 2] + tmp[61 + 2] + tmp[62 + 2] + tmp[63 + 2] + tmp[64 + 2]
                + tmp[(66) + 2] + tmp[(67) + 2];


            // Output 73 adds outputs 74 to 79; it has to exist before output 72 is formed.
            tmp[(71) + 2] = tmp[(72) + 2] + tmp[(73) + 2] + tmp[(74) + 2] + tmp[(75) + 2] + tmp[(76) + 2]
                + tmp[(77) + 2];


            // Output 81 adds outputs 82 and 83.
            tmp[(79) + 2] = tmp[(80) + 2] + tmp[(81) + 2];

            // Output 72 combines outputs 73 and 81, both computed just above.
            tmp[70 + 2] = tmp[(71) + 2] + tmp[(79) + 2];

            // Output 2 combines the group totals 3, 12, 33 and 72 with output 84; e.g. 10 + 20 +
            // 30 + 5 + 1 gives 66.
            tmp[2] = tmp[1 + 2] + tmp[(10) + 2] + tmp[(31) + 2] + tmp[(70) + 2]
                + tmp[(82) + 2];
            // Output 1 is output 2 plus output 85, so it must come after output 2.
            tmp[1] = tmp[2] + tmp[(83) + 2];


            return tmp;
        }

        /// <summary>
        /// Same computation as the method above, applied to the j2_3 and j2_3f tables with an
        /// optional third filter condition. Here output 69 is column 67 less column 70 for each
        /// source.
        /// </summary>
        private double[] CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(string name, string lsgxdm, string xxlbdm, string cxfldm, int number)
        {


            string selectstr = string.Empty;
            // A non-empty cxfldm adds a third parenthesised condition; string.Empty leaves the
            // same two-condition filter as the college query.
            if (cxfldm != string.Empty)
            {
                selectstr = leftbra + lsgxdm + rightbra
                 + and + leftbra + xxlbdm + rightbra
                 + and + leftbra + cxfldm + rightbra;
            }
            else
            {
                selectstr = leftbra + lsgxdm + rightbra
                 + and + leftbra + xxlbdm + rightbra;
            }

            // As above, number must be at least 86 for the highest index written.
            double[] tmp = new double[number + 1];




            // A null table is skipped and leaves its summed row null.
            DataRow tmpDataRow1 = null;
            if (DJDataTable[j2_3djname] != null)
            {
                DataRow[] tmpDataRowArr = DJDataTable[j2_3djname].Select(selectstr);
                tmpDataRow1 = SumDataRow(tmpDataRowArr);
            }

            DataRow tmpDataRow2 = null;
            if (DJDataTable[j2_3fdj_z4name] != null)
            {
                DataRow[] tmpDataRowArr = DJDataTable[j2_3fdj_z4name].Select(selectstr);
                tmpDataRow2 = SumDataRow(tmpDataRowArr);
            }

            // If neither source gives a row, the all-zero array is returned unchanged.
            if (tmpDataRow1 == null && tmpDataRow2 == null)
            {
                return tmp;
            }
            // Up to output 23 each output takes the source column with the same number; either row
            // may be null here.
            tmp[2 + 2] = GetRowData(tmpDataRow1, var_j2_3_4_3_var) + GetRowData(tmpDataRow2, var_j2_3f_4_2_var);
            tmp[3 + 2] = GetRowData(tmpDataRow1, var_j2_3_5_3_var) + GetRowData(tmpDataRow2, var_j2_3f_5_2_var);
            tmp[4 + 2] = GetRowData(tmpDataRow1, var_j2_3_6_3_var) + GetRowData(tmpDataRow2, var_j2_3f_6_2_var);
            tmp[5 + 2] = GetRowData(tmpDataRow1, var_j2_3_7_3_var) + GetRowData(tmpDataRow2, var_j2_3f_7_2_var);
            tmp[6 + 2] = GetRowData(tmpDataRow1, var_j2_3_8_3_var) + GetRowData(tmpDataRow2, var_j2_3f_8_2_var);
            tmp[7 + 2] = GetRowData(tmpDataRow1, var_j2_3_9_3_var) + GetRowData(tmpDataRow2, var_j2_3f_9_2_var);
            tmp[8 + 2] = GetRowData(tmpDataRow1, var_j2_3_10_3_var) + GetRowData(tmpDataRow2, var_j2_3f_10_2_var);
            tmp[9 + 2] = GetRowData(tmpDataRow1, var_j2_3_11_3_var) + GetRowData(tmpDataRow2, var_j2_3f_11_2_var);
            tmp[11 + 2] = GetRowData(tmpDataRow1, var_j2_3_13_3_var) + GetRowData(tmpDataRow2, var_j2_3f_13_2_var);
            tmp[12 + 2] = GetRowData(tmpDataRow1, var_j2_3_14_3_var) + GetRowData(tmpDataRow2, var_j2_3f_14_2_var);
            tmp[13 + 2] = GetRowData(tmpDataRow1, var_j2_3_15_3_var) + GetRowData(tmpDataRow2, var_j2_3f_15_2_var);
            tmp[14 + 2] = GetRowData(tmpDataRow1, var_j2_3_16_3_var) + GetRowData(tmpDataRow2, var_j2_3f_16_2_var);
            tmp[15 + 2] = GetRowData(tmpDataRow1, var_j2_3_17_3_var) + GetRowData(tmpDataRow2, var_j2_3f_17_2_var);
            tmp[16 + 2] = GetRowData(tmpDataRow1, var_j2_3_18_3_var) + GetRowData(tmpDataRow2, var_j2_3f_18_2_var);
            tmp[17 + 2] = GetRowData(tmpDataRow1, var_j2_3_19_3_var) + GetRowData(tmpDataRow2, var_j2_3f_19_2_var);
            tmp[18 + 2] = GetRowData(tmpDataRow1, var_j2_3_20_3_var) + GetRowData(tmpDataRow2, var_j2_3f_20_2_var);
            tmp[19 + 2] = GetRowData(tmpDataRow1, var_j2_3_21_3_var) + GetRowData(tmpDataRow2, var_j2_3f_21_2_var);
            tmp[20 + 2] = GetRowData(tmpDataRow1, var_j2_3_22_3_var) + GetRowData(tmpDataRow2, var_j2_3f_22_2_var);
            tmp[21 + 2] = GetRowData(tmpDataRow1, var_j2_3_23_3_var) + GetRowData(tmpDataRow2, var_j2_3f_23_2_var);
            // From here source column k goes to output k + 1: column 24 lands at output 25, and
            // output 24 is never assigned.
            tmp[23 + 2] = GetRowData(tmpDataRow1, var_j2_3_24_3_var) + GetRowData(tmpDataRow2, var_j2_3f_24_2_var);
            tmp[24 + 2] = GetRowData(tmpDataRow1, var_j2_3_25_3_var) + GetRowData(tmpDataRow2, var_j2_3f_25_2_var);
            tmp[25 + 2] = GetRowData(tmpDataRow1, var_j2_3_26_3_var) + GetRowData(tmpDataRow2, var_j2_3f_26_2_var);
            tmp[26 + 2] = GetRowData(tmpDataRow1, var_j2_3_27_3_var) + GetRowData(tmpDataRow2, var_j2_3f_27_2_var);
            tmp[27 + 2] = GetRowData(tmpDataRow1, var_j2_3_28_3_var) + GetRowData(tmpDataRow2, var_j2_3f_28_2_var);
            tmp[28 + 2] = GetRowData(tmpDataRow1, var_j2_3_29_3_var) + GetRowData(tmpDataRow2, var_j2_3f_29_2_var);
            tmp[29 + 2] = GetRowData(tmpDataRow1, var_j2_3_30_3_var) + GetRowData(tmpDataRow2, var_j2_3f_30_2_var);
            tmp[30 + 2] = GetRowData(tmpDataRow1, var_j2_3_31_3_var) + GetRowData(tmpDataRow2, var_j2_3f_31_2_var);
            tmp[32 + 2] = GetRowData(tmpDataRow1, var_j2_3_33_3_var) + GetRowData(tmpDataRow2, var_j2_3f_33_2_var);
            tmp[33 + 2] = GetRowData(tmpDataRow1, var_j2_3_34_3_var) + GetRowData(tmpDataRow2, var_j2_3f_34_2_var);
            tmp[34 + 2] = GetRowData(tmpDataRow1, var_j2_3_35_3_var) + GetRowData(tmpDataRow2, var_j2_3f_35_2_var);
            tmp[35 + 2] = GetRowData(tmpDataRow1, var_j2_3_36_3_var) + GetRowData(tmpDataRow2, var_j2_3f_36_2_var);
            tmp[36 + 2] = GetRowData(tmpDataRow1, var_j2_3_37_3_var) + GetRowData(tmpDataRow2, var_j2_3f_37_2_var);
            tmp[37 + 2] = GetRowData(tmpDataRow1, var_j2_3_38_3_var) + GetRowData(tmpDataRow2, var_j2_3f_38_2_var);
            tmp[38 + 2] = GetRowData(tmpDataRow1, var_j2_3_39_3_var) + GetRowData(tmpDataRow2, var_j2_3f_39_2_var);
            tmp[39 + 2] = GetRowData(tmpDataRow1, var_j2_3_40_3_var) + GetRowData(tmpDataRow2, var_j2_3f_40_2_var);
            tmp[40 + 2] = GetRowData(tmpDataRow1, var_j2_3_41_3_var) + GetRowData(tmpDataRow2, var_j2_3f_41_2_var);
            tmp[41 + 2] = GetRowData(tmpDataRow1, var_j2_3_42_3_var) + GetRowData(tmpDataRow2, var_j2_3f_42_2_var);
            tmp[42 + 2] = GetRowData(tmpDataRow1, var_j2_3_43_3_var) + GetRowData(tmpDataRow2, var_j2_3f_43_2_var);
            tmp[43 + 2] = GetRowData(tmpDataRow1, var_j2_3_44_3_var) + GetRowData(tmpDataRow2, var_j2_3f_44_2_var);
            tmp[44 + 2] = GetRowData(tmpDataRow1, var_j2_3_45_3_var) + GetRowData(tmpDataRow2, var_j2_3f_45_2_var);
            tmp[45 + 2] = GetRowData(tmpDataRow1, var_j2_3_46_3_var) + GetRowData(tmpDataRow2, var_j2_3f_46_2_var);
            tmp[46 + 2] = GetRowData(tmpDataRow1, var_j2_3_47_3_var) + GetRowData(tmpDataRow2, var_j2_3f_47_2_var);
            tmp[47 + 2] = GetRowData(tmpDataRow1, var_j2_3_48_3_var) + GetRowData(tmpDataRow2, var_j2_3f_48_2_var);
            tmp[48 + 2] = GetRowData(tmpDataRow1, var_j2_3_49_3_var) + GetRowData(tmpDataRow2, var_j2_3f_49_2_var);
            tmp[49 + 2] = GetRowData(tmpDataRow1, var_j2_3_50_3_var) + GetRowData(tmpDataRow2, var_j2_3f_50_2_var);
            tmp[50 + 2] = GetRowData(tmpDataRow1, var_j2_3_51_3_var) + GetRowData(tmpDataRow2, var_j2_3f_51_2_var);
            tmp[51 + 2] = GetRowData(tmpDataRow1, var_j2_3_52_3_var) + GetRowData(tmpDataRow2, var_j2_3f_52_2_var);
            tmp[52 + 2] = GetRowData(tmpDataRow1, var_j2_3_53_3_var) + GetRowData(tmpDataRow2, var_j2_3f_53_2_var);
            tmp[54 + 2] = GetRowData(tmpDataRow1, var_j2_3_54_3_var) + GetRowData(tmpDataRow2, var_j2_3f_54_2_var);
            tmp[55 + 2] = GetRowData(tmpDataRow1, var_j2_3_55_3_var) + GetRowData(tmpDataRow2, var_j2_3f_55_2_var);
            tmp[56 + 2] = GetRowData(tmpDataRow1, var_j2_3_56_3_var) + GetRowData(tmpDataRow2, var_j2_3f_56_2_var);
            tmp[57 + 2] = GetRowData(tmpDataRow1, var_j2_3_57_3_var) + GetRowData(tmpDataRow2, var_j2_3f_57_2_var);
            tmp[58 + 2] = GetRowData(tmpDataRow1, var_j2_3_58_3_var) + GetRowData(tmpDataRow2, var_j2_3f_58_2_var);
            tmp[59 + 2] = GetRowData(tmpDataRow1, var_j2_3_59_3_var) + GetRowData(tmpDataRow2, var_j2_3f_59_2_var);
            tmp[60 + 2] = GetRowData(tmpDataRow1, var_j2_3_60_3_var) + GetRowData(tmpDataRow2, var_j2_3f_60_2_var);
            tmp[61 + 2] = GetRowData(tmpDataRow1, var_j2_3_61_3_var) + GetRowData(tmpDataRow2, var_j2_3f_61_2_var);
            tmp[62 + 2] = GetRowData(tmpDataRow1, var_j2_3_62_3_var) + GetRowData(tmpDataRow2, var_j2_3f_62_2_var);
            tmp[63 + 2] = GetRowData(tmpDataRow1, var_j2_3_63_3_var) + GetRowData(tmpDataRow2, var_j2_3f_63_2_var);
            tmp[64 + 2] = GetRowData(tmpDataRow1, var_j2_3_64_3_var) + GetRowData(tmpDataRow2, var_j2_3f_64_2_var);
            tmp[65 + 2] = GetRowData(tmpDataRow1, var_j2_3_65_3_var) + GetRowData(tmpDataRow2, var_j2_3f_65_2_var);
            tmp[66 + 2] = GetRowData(tmpDataRow1, var_j2_3_66_3_var) + GetRowData(tmpDataRow2, var_j2_3f_66_2_var);
            // Output 69 subtracts column 70 from column 67 in each source before adding the two
            // results.
            tmp[67 + 2] = GetRowData(tmpDataRow1, var_j2_3_67_3_var) - GetRowData(tmpDataRow1, var_j2_3_70_3_var) + (GetRowData(tmpDataRow2, var_j2_3f_67_2_var) - GetRowData(tmpDataRow2, var_j2_3f_70_2_var));
            tmp[68 + 2] = GetRowData(tmpDataRow1, var_j2_3_68_3_var) + GetRowData(tmpDataRow2, var_j2_3f_68_2_var);
            tmp[69 + 2] = GetRowData(tmpDataRow1, var_j2_3_69_3_var) + GetRowData(tmpDataRow2, var_j2_3f_69_2_var);
            tmp[72 + 2] = GetRowData(tmpDataRow1, var_j2_3_73_3_var) + GetRowData(tmpDataRow2, var_j2_3f_73_2_var);
            tmp[73 + 2] = GetRowData(tmpDataRow1, var_j2_3_74_3_var) + GetRowData(tmpDataRow2, var_j2_3f_74_2_var);
            tmp[74 + 2] = GetRowData(tmpDataRow1, var_j2_3_76_3_var) + GetRowData(tmpDataRow2, var_j2_3f_76_2_var);
            tmp[75 + 2] = GetRowData(tmpDataRow1, var_j2_3_77_3_var) + GetRowData(tmpDataRow2, var_j2_3f_77_2_var);
            tmp[76 + 2] = GetRowData(tmpDataRow1, var_j2_3_78_3_var) + GetRowData(tmpDataRow2, var_j2_3f_78_2_var);
            tmp[77 + 2] = GetRowData(tmpDataRow1, var_j2_3_79_3_var) + GetRowData(tmpDataRow2, var_j2_3f_79_2_var);
            tmp[78 + 2] = GetRowData(tmpDataRow1, var_j2_3_80_3_var) + GetRowData(tmpDataRow2, var_j2_3f_80_2_var);
            tmp[80 + 2] = GetRowData(tmpDataRow1, var_j2_3_72_3_var) + GetRowData(tmpDataRow2, var_j2_3f_72_2_var);
            tmp[81 + 2] = GetRowData(tmpDataRow1, var_j2_3_75_3_var) + GetRowData(tmpDataRow2, var_j2_3f_75_2_var);


            // Output 84 again comes from the first table only; outputs 85 and 86 pair columns 85
            // and 86 of j2_3 with columns 82 and 83 of j2_3f.
            tmp[82 + 2] = GetRowData(tmpDataRow1, var_j2_3_81_3_var);
            tmp[83 + 2] = GetRowData(tmpDataRow1, var_j2_3_85_3_var) + GetRowData(tmpDataRow2, var_j2_3f_82_2_var);
            tmp[84 + 2] = GetRowData(tmpDataRow1, var_j2_3_86_3_var) + GetRowData(tmpDataRow2, var_j2_3f_83_2_var);

            // The derived outputs use the same formulas and order as in
            // CreateDataGaoXiaobylsgxdm_xxlbdm.
            tmp[(1) + 2] = tmp[(2) + 2] + tmp[(3) + 2]
                + tmp[(4) + 2] + tmp[(5) + 2] + tmp[(6) + 2]
                + tmp[(7) + 2] + tmp[(8) + 2];

            tmp[(10) + 2] = tmp[(11) + 2]
                + tmp[(12) + 2] + tmp[(13) + 2] + tmp[(14) + 2] + tmp[(15) + 2]
                + tmp[(16) + 2] + tmp[(17) + 2] + tmp[(18) + 2]

                + tmp[24 + 2] + tmp[25 + 2] + tmp[26 + 2] + tmp[27 + 2] + tmp[28 + 2]
                + tmp[29 + 2] + tmp[30 + 2];

            tmp[(31) + 2] = tmp[(32) + 2] + tmp[(33) + 2] + tmp[(34) + 2] + tmp[(35) + 2] + tmp[(36) + 2]
                + tmp[(37) + 2] + tmp[(38) + 2] + tmp[(39) + 2]

                + tmp[(41) + 2] + tmp[(45) + 2] + tmp[(46) + 2]

                + tmp[(49) + 2] + tmp[(50) + 2] + tmp[(51) + 2] + tmp[(52) + 2]
                + tmp[(54) + 2] + tmp[(55) + 2]

                + tmp[(58) + 2] + tmp[59 + 2] + tmp[60 + 2] + tmp[61 + 2] + tmp[62 + 2] + tmp[63 + 2] + tmp[64 + 2]
                + tmp[(66) + 2] + tmp[(67) + 2];


            tmp[(71) + 2] = tmp[(72) + 2] + tmp[(73) + 2] + tmp[(74) + 2] + tmp[(75) + 2] + tmp[(76) + 2]
                + tmp[(77) + 2];



            tmp[(79) + 2] = tmp[(80) + 2] + tmp[(81) + 2];
            tmp[70 + 2] = tmp[(71) + 2] + tmp[(79) + 2];


            tmp[2] = tmp[1 + 2] + tmp[(10) + 2] + tmp[(31) + 2] + tmp[(70) + 2]
                + tmp[(82) + 2];

            tmp[1] = tmp[2] + tmp[(83) + 2];

            return tmp;
        }

        /// <summary>
        /// Builds the last row for z4a_1_2 and z4a_1_2f. It starts from the plain j2_3 query
        /// result, adds J5 and JB amounts into output 69 for those two names, and then recomputes
        /// the totals that include output 69. The indexes here are written without the + 2, so
        /// tmp[69] is the same slot as [67 + 2] above.
        /// </summary>
        private double[] CreateDataQita(string name, string lsgxdm, string xxlbdm, string lsjbdm, int number)
        {
            // The base values come from the same query the other tables use for this category
            // list.
            double[] tmp = CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm, string.Empty, number);
            // CreateDataZ and CreateDataZF call this method only with these two names, so the
            // extra amounts are always considered when it is called from them.
            if (name == "z4a_1_2" || name == "z4a_1_2f")
            {
                // From J5's first row, level "1" adds var_j5_16_1_var and level "2" adds
                // var_j5_20_1_var; any other level adds nothing. An empty but non-null table makes
                // Rows[0] throw, and the catch in GetZBData_ex turns that into false.
                if (this.j5DataTable != null)
                {
                    if (lsjbdm == "1")
                    {
                        // The column name for a variable is resolved through
                        // GetDataColumnNameByVariable.
                        tmp[69] += ToDouble(j5DataTable.Rows[0][GetDataColumnNameByVariable(var_j5_16_1_var)]);
                    }
                    else if (lsjbdm == "2")
                    {
                        tmp[69] += ToDouble(j5DataTable.Rows[0][GetDataColumnNameByVariable(var_j5_20_1_var)]);
                    }
                }


                if (this.jbDataTable != null)
                {

                    // Level "1" selects JB row "12"; any other level, including "2", selects "22".
                    string DY_LEVEL = lsjbdm.Equals("1") ? "12" : "22";
                    // If GetDataRow finds no such row, nothing is added.
                    var tmpldr = GetDataRow(jbDataTable, DY_LEVEL);
                    if (tmpldr != null)
                    {
                        // Adds items 1 and 3 and subtracts items 2 and 4; e.g. 10 − 2 + 4 − 1 adds
                        // 11 to output 69.
                        tmp[69] += ToDouble(tmpldr[GetDataColumnNameByVariable(var_jb1_1_1_var)])
                            - ToDouble(tmpldr[GetDataColumnNameByVariable(var_jb1_2_1_var)])
                            + ToDouble(tmpldr[GetDataColumnNameByVariable(var_jb1_3_1_var)])
                            - ToDouble(tmpldr[GetDataColumnNameByVariable(var_jb1_4_1_var)]);
                    }
                }


                // Output 69 has changed, so output 33, which includes it, is recomputed from the
                // same term list as before; outputs 72, 84 and 85 are reused as they are.
                tmp[(33)] = tmp[(34)] + tmp[(35)] + tmp[(36)] + tmp[(37)] + tmp[(38)]
                    + tmp[(39)] + tmp[(40)] + tmp[(41)]

                    + tmp[(43)] + tmp[(47)] + tmp[(48)]

                    + tmp[(51)] + tmp[(52)] + tmp[(53)] + tmp[(54)]
                    + tmp[(56)] + tmp[(57)]

                    + tmp[(60)] + tmp[61] + tmp[62] + tmp[63] + tmp[64] + tmp[65] + tmp[66]
                    + tmp[(68)] + tmp[(69)];



                // Output 2 and then output 1 are recomputed so the change carries upward; e.g.
                // adding 14 to output 69 raises outputs 33, 2 and 1 by 14 each.
                tmp[2] = tmp[(3)] + tmp[(12)] + tmp[(33)] + tmp[(72)]
                    + tmp[(84)];

                tmp[1] = tmp[2] + tmp[(85)];
            }
            return tmp;

        }



        /// <summary>
        /// J5 table chosen in GetZBData_ex and read only by CreateDataQita; it is emptied in
        /// GetZBData_ex's finally block.
        /// </summary>
        private DataTable j5DataTable;
        /// <summary>
        /// JB table chosen in GetZBData_ex and read only by CreateDataQita; GetZBData_ex does not
        /// clear it.
        /// </summary>
        private DataTable jbDataTable;



        /// <summary>
        /// Second pass. It points both plans at the Final dictionaries, builds every entry by
        /// combination and adds it to the existing DataSave, then runs the base implementation.
        /// Keys in the Final plans do not occur in the first-pass plans, so these Adds do not
        /// collide with first-pass tables.
        /// </summary>
        protected override bool GetZBDataFinal()
        {
            // The plan field points at the Final dictionary from here on, and it stays that way
            // after this method returns.
            ZbbuildinfoZ = ZbbuildinfoZlocalFinal;
            DataTable tmpTable;

            foreach (var tmp in ZbbuildinfoZ.Keys)
            {
                tmpTable = null;
                if (!CreateTable(ZbbuildinfoZ[tmp].Tablenamedetial, this.Znum, out tmpTable)) { return false; }


                // Every Final entry is a combination, so only CreateDataByAdd is used here;
                // entries such as z4a$0 come after z4a$1 and z4a$2 in the plan.
                if (!CreateDataByAdd(ZbbuildinfoZ[tmp].Tablenamedetial, ZbbuildinfoZ[tmp].Lsjbdm, this.Znum, ZbbuildinfoZ[tmp].Addtablename, ref tmpTable)) { return false; }
                if (tmpTable == null) { return false; }
                // Key format matches the first pass, e.g. "z4a_1" and "2" give "z4a_1$2".
                DataSave.Add(ZbbuildinfoZ[tmp].Tablenamedetial + '$' + ZbbuildinfoZ[tmp].Lsjbdm, tmpTable);
            }

            // The "f" loop repeats the one above with Znumf and the Final "f" plan.
            ZbbuildinfoZF = ZbbuildinfoZFlocalFinal;

            DataTable tmpFTable;
            foreach (var tmp in ZbbuildinfoZF.Keys)
            {
                tmpFTable = null;
                if (!CreateTable(ZbbuildinfoZF[tmp].Tablenamedetial, this.Znumf, out tmpFTable)) { return false; }


                if (!CreateDataByAdd(ZbbuildinfoZF[tmp].Tablenamedetial, ZbbuildinfoZF[tmp].Lsjbdm, this.Znumf, ZbbuildinfoZF[tmp].Addtablename, ref tmpFTable)) { return false; }
                if (tmpFTable == null) { return false; }
                DataSave.Add(ZbbuildinfoZF[tmp].Tablenamedetial + '$' + ZbbuildinfoZF[tmp].Lsjbdm, tmpFTable);
            }
            // Any false above returns before the base step runs.
            return base.GetZBDataFinal();
        }

        /// <summary>
        /// Runs the same two loops as GetZBDataFinal but returns true itself instead of calling the
        /// base implementation.
        /// </summary>
        protected override bool GetZBProvinceCityDataFinal()
        {
            // Same switch to the Final plan as in GetZBDataFinal, which also persists after the
            // call.
            ZbbuildinfoZ = ZbbuildinfoZlocalFinal;
            DataTable tmpTable;

            foreach (var tmp in ZbbuildinfoZ.Keys)
            {
                tmpTable = null;
                if (!CreateTable(ZbbuildinfoZ[tmp].Tablenamedetial, this.Znum, out tmpTable)) { return false; }
                if (!CreateDataByAdd(ZbbuildinfoZ[tmp].Tablenamedetial, ZbbuildinfoZ[tmp].Lsjbdm, this.Znum, ZbbuildinfoZ[tmp].Addtablename, ref tmpTable)) { return false; }
                if (tmpTable == null) { return false; }
                DataSave.Add(ZbbuildinfoZ[tmp].Tablenamedetial + '$' + ZbbuildinfoZ[tmp].Lsjbdm, tmpTable);
            }


            // The "f" plan is switched only after every main entry has been stored.
            ZbbuildinfoZF = ZbbuildinfoZFlocalFinal;

            DataTable tmpFTable;
            foreach (var tmp in ZbbuildinfoZF.Keys)
            {
                tmpFTable = null;
                if (!CreateTable(ZbbuildinfoZF[tmp].Tablenamedetial, this.Znumf, out tmpFTable)) { return false; }
                if (!CreateDataByAdd(ZbbuildinfoZF[tmp].Tablenamedetial, ZbbuildinfoZF[tmp].Lsjbdm, this.Znumf, ZbbuildinfoZF[tmp].Addtablename, ref tmpFTable)) { return false; }
                if (tmpFTable == null) { return false; }
                DataSave.Add(ZbbuildinfoZF[tmp].Tablenamedetial + '$' + ZbbuildinfoZF[tmp].Lsjbdm, tmpFTable);
            }


            // Reached only when every Final entry of both plans has been stored.
            return true;
        }
    }
}
