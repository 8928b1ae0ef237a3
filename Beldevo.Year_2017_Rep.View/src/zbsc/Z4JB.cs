/*
 * Builds the detail tables for the z4jb statistics sheet and its companion "f" sheet and stores
 * each one in DataSave under the key "<table name>$<Lsjbdm>". Four static maps decide which tables
 * exist and how each is filled: entries with Buildway true are computed from database rows, and
 * the others are combined from tables already stored. GetZBData_ex loads the source tables, runs
 * the first-pass maps, and builds every leaf table row by row through CreateDataZ or CreateDataZF.
 * Those two methods take per-row figures from the two GaoXiao and FeiGaoXiao calculators, then
 * fill the subtotal rows from the rows they list. GetZBDataFinal and GetZBProvinceCityDataFinal
 * then add the higher-level totals from the "Final" maps into the same DataSave.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IxvoLia.BusinessRelatedControl;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model;

namespace Beldevo.Year_2017_Rep.View.zbsc
{
    /// <summary>
    /// Keeps its own static build plans and per-call state (jbDataTable, DJDataTable, DataSave) on
    /// top of ZBBase; a single instance goes through the first pass and then one of the Final
    /// methods.
    /// </summary>
    public class Z4JB : ZBBase
    {
        #region 构造
        #region 综4简表（综4基金性学生附表4）
        /// <summary>
        /// First-pass plan for the main sheet, shared by every instance and filled once by the
        /// static constructor; the constructor below points ZbbuildinfoZ at it.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocal;
        /// <summary>
        /// First-pass plan for the "f" sheet; its table names are the main names with an "f"
        /// suffix, and it is run with Znumf instead of Znum.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZFlocal;

        /// <summary>
        /// Second-pass plans, read only by the two Final methods. Every entry is built by combining
        /// tables, and none of their keys appear in the first-pass maps, so adding them to the same
        /// DataSave does not clash.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocalFinal;
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZFlocalFinal;

        /// <summary>
        /// Filled by GetZBData_ex from dalzb.SelectJB and read only by CreateDataQita; it stays
        /// null on a fresh instance when no branch in GetZBData_ex matches.
        /// </summary>
        private DataTable jbDataTable;

        /// <summary>
        /// Every entry is keyed "&lt;table&gt;$&lt;Lsjbdm&gt;", the same format that the loops use
        /// when they store tables in DataSave. Entries whose last argument is true carry an lsgxdm
        /// filter; the others carry a list of keys to combine. Each list only names keys added
        /// before it in the same map, or keys from an earlier pass.
        /// </summary>
        static Z4JB()
        {
            ZbbuildinfoZlocal =
                new Dictionary<string, ZBInfodetial>();
            // Lsjbdm "1" and "2" get separate computed tables, and each uses its own lsgxdm filter
            // value.
            ZbbuildinfoZlocal.Add("z4jb_1_1$1", new ZBInfodetial("z4jb_1_1", "1", lsgxdm11, true));
            ZbbuildinfoZlocal.Add("z4jb_1_1$2", new ZBInfodetial("z4jb_1_1", "2", lsgxdm21, true));
            ZbbuildinfoZlocal.Add("z4jb_1_2$1", new ZBInfodetial("z4jb_1_2", "1", lsgxdm12, true));
            ZbbuildinfoZlocal.Add("z4jb_1_2$2", new ZBInfodetial("z4jb_1_2", "2", lsgxdm22, true));
            ZbbuildinfoZlocal.Add("z4jb_2$1", new ZBInfodetial("z4jb_2", "1", lsgxdm14, true));
            ZbbuildinfoZlocal.Add("z4jb_2$2", new ZBInfodetial("z4jb_2", "2", lsgxdm24, true));
            // z4jb_3 has only an Lsjbdm "2" entry, so it has no "$1" or "$0" table, and the "$1"
            // totals further down leave it out.
            ZbbuildinfoZlocal.Add("z4jb_3$2", new ZBInfodetial("z4jb_3", "2", lsgxdm25, true));

            // dstemp is one list that is filled, passed to an entry and cleared again for every
            // combined entry in all four maps.
            var dstemp = new List<string>();
            dstemp.Add("z4jb_1_1$2");
            dstemp.Add("z4jb_1_1$1");
            // The "$0" table for z4jb_1_1 combines its "$2" and "$1" tables, which are added just
            // above in this same map.
            ZbbuildinfoZlocal.Add("z4jb_1_1$0", new ZBInfodetial("z4jb_1_1", "0", dstemp, false));
            dstemp.Clear();
            dstemp.Add("z4jb_2$2");
            dstemp.Add("z4jb_2$1");
            // z4jb_1_2 gets no "$0" entry here; that entry is in ZbbuildinfoZlocalFinal instead.
            ZbbuildinfoZlocal.Add("z4jb_2$0", new ZBInfodetial("z4jb_2", "0", dstemp, false));
            dstemp.Clear();


            // Mirrors ZbbuildinfoZlocal key for key, with "f" added to every table name and the
            // same lsgxdm values.
            ZbbuildinfoZFlocal =
                new Dictionary<string, ZBInfodetial>();
            ZbbuildinfoZFlocal.Add("z4jb_1_1f$1", new ZBInfodetial("z4jb_1_1f", "1", lsgxdm11, true));
            ZbbuildinfoZFlocal.Add("z4jb_1_1f$2", new ZBInfodetial("z4jb_1_1f", "2", lsgxdm21, true));
            ZbbuildinfoZFlocal.Add("z4jb_1_2f$1", new ZBInfodetial("z4jb_1_2f", "1", lsgxdm12, true));
            ZbbuildinfoZFlocal.Add("z4jb_1_2f$2", new ZBInfodetial("z4jb_1_2f", "2", lsgxdm22, true));
            ZbbuildinfoZFlocal.Add("z4jb_2f$1", new ZBInfodetial("z4jb_2f", "1", lsgxdm14, true));
            ZbbuildinfoZFlocal.Add("z4jb_2f$2", new ZBInfodetial("z4jb_2f", "2", lsgxdm24, true));
            ZbbuildinfoZFlocal.Add("z4jb_3f$2", new ZBInfodetial("z4jb_3f", "2", lsgxdm25, true));

            dstemp.Add("z4jb_1_1f$2");
            dstemp.Add("z4jb_1_1f$1");
            ZbbuildinfoZFlocal.Add("z4jb_1_1f$0", new ZBInfodetial("z4jb_1_1f", "0", dstemp, false));
            dstemp.Clear();
            dstemp.Add("z4jb_2f$2");
            dstemp.Add("z4jb_2f$1");
            ZbbuildinfoZFlocal.Add("z4jb_2f$0", new ZBInfodetial("z4jb_2f", "0", dstemp, false));
            dstemp.Clear();

            // Builds totals upward in insertion order: z4jb_1_2$0 first, then z4jb_1$2 and
            // z4jb_1$1 from the z4jb_1_1/z4jb_1_2 leaves, then z4jb_1$0 from those two, and
            // finally the z4jb totals.
            ZbbuildinfoZlocalFinal =
               new Dictionary<string, ZBInfodetial>();
            dstemp.Add("z4jb_1_2$2");
            dstemp.Add("z4jb_1_2$1");
            ZbbuildinfoZlocalFinal.Add("z4jb_1_2$0", new ZBInfodetial("z4jb_1_2", "0", dstemp, false));
            dstemp.Clear();
            dstemp.Add("z4jb_1_1$2");
            dstemp.Add("z4jb_1_2$2");
            // Combines the "$2" tables of the z4jb_1_1 and z4jb_1_2 children; the "$1" entry below
            // does the same for Lsjbdm "1".
            ZbbuildinfoZlocalFinal.Add("z4jb_1$2", new ZBInfodetial("z4jb_1", "2", dstemp, false));
            dstemp.Clear();
            dstemp.Add("z4jb_1_1$1");
            dstemp.Add("z4jb_1_2$1");
            ZbbuildinfoZlocalFinal.Add("z4jb_1$1", new ZBInfodetial("z4jb_1", "1", dstemp, false));
            dstemp.Clear();
            dstemp.Add("z4jb_1$1");
            dstemp.Add("z4jb_1$2");
            // Refers to z4jb_1$1 and z4jb_1$2, both of which are added earlier in this map, so
            // they are already in DataSave by the time this entry is built.
            ZbbuildinfoZlocalFinal.Add("z4jb_1$0", new ZBInfodetial("z4jb_1", "0", dstemp, false));
            dstemp.Clear();
            dstemp.Add("z4jb_1$2");
            dstemp.Add("z4jb_2$2");
            dstemp.Add("z4jb_3$2");
            // The "$2" total has three parts, including z4jb_3$2.
            ZbbuildinfoZlocalFinal.Add("z4jb$2", new ZBInfodetial("z4jb", "2", dstemp, false));
            dstemp.Clear();
            dstemp.Add("z4jb_1$1");
            dstemp.Add("z4jb_2$1");
            // The "$1" total has only two parts because z4jb_3 has no "$1" table.
            ZbbuildinfoZlocalFinal.Add("z4jb$1", new ZBInfodetial("z4jb", "1", dstemp, false));
            dstemp.Clear();
            dstemp.Add("z4jb$1");
            dstemp.Add("z4jb$2");
            ZbbuildinfoZlocalFinal.Add("z4jb$0", new ZBInfodetial("z4jb", "0", dstemp, false));
            dstemp.Clear();

            // Same structure as ZbbuildinfoZlocalFinal, with "f" table names.
            ZbbuildinfoZFlocalFinal =
               new Dictionary<string, ZBInfodetial>();
            dstemp.Add("z4jb_1_2f$2");
            dstemp.Add("z4jb_1_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z4jb_1_2f$0", new ZBInfodetial("z4jb_1_2f", "0", dstemp, false));
            dstemp.Clear();
            dstemp.Add("z4jb_1_1f$2");
            dstemp.Add("z4jb_1_2f$2");
            ZbbuildinfoZFlocalFinal.Add("z4jb_1f$2", new ZBInfodetial("z4jb_1f", "2", dstemp, false));
            dstemp.Clear();
            dstemp.Add("z4jb_1_1f$1");
            dstemp.Add("z4jb_1_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z4jb_1f$1", new ZBInfodetial("z4jb_1f", "1", dstemp, false));
            dstemp.Clear();
            dstemp.Add("z4jb_1f$1");
            dstemp.Add("z4jb_1f$2");
            ZbbuildinfoZFlocalFinal.Add("z4jb_1f$0", new ZBInfodetial("z4jb_1f", "0", dstemp, false));
            dstemp.Clear();
            dstemp.Add("z4jb_1f$2");
            dstemp.Add("z4jb_2f$2");
            dstemp.Add("z4jb_3f$2");
            ZbbuildinfoZFlocalFinal.Add("z4jbf$2", new ZBInfodetial("z4jbf", "2", dstemp, false));
            dstemp.Clear();
            dstemp.Add("z4jb_1f$1");
            dstemp.Add("z4jb_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z4jbf$1", new ZBInfodetial("z4jbf", "1", dstemp, false));
            dstemp.Clear();
            dstemp.Add("z4jbf$1");
            dstemp.Add("z4jbf$2");
            ZbbuildinfoZFlocalFinal.Add("z4jbf$0", new ZBInfodetial("z4jbf", "0", dstemp, false));
            dstemp.Clear();
        }
        #endregion

        /// <summary>
        /// A separate logger field for each instance; it is used only by the catch block in
        /// GetZBData_ex.
        /// </summary>
        log4net.ILog log = log4net.LogManager.GetLogger(typeof(Z4JB));
        /// <summary>
        /// Passes all arguments straight to ZBBase; Znum and Znumf, which this class later reads,
        /// are assumed to come from znum and znumf.
        /// </summary>
        public Z4JB(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef, string dwdm = null)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef, dwdm)
        {
            ZBBH = "z4jb";
            // Points the instance at the shared first-pass maps. The Final methods later swap
            // these references for the second-pass maps.
            ZbbuildinfoZ = ZbbuildinfoZlocal;
            ZbbuildinfoZF = ZbbuildinfoZFlocal;
        }
        #endregion

        /// <summary>
        /// Order of work: load the source tables, choose the jbDataTable source, make DataSave new,
        /// then build every first-pass entry of the main plan and after that of the "f" plan. The
        /// first failing step returns false and leaves DataSave filled only in part. The finally
        /// block runs on every exit, including exceptions.
        /// </summary>
        protected override bool GetZBData_ex()
        {
            try
            {
                // Loads the source tables into DJDataTable, which the GaoXiao and FeiGaoXiao
                // calculators read while the loops below run.
                if (!GetJBDJData())
                {
                    return false;
                }
                // Branches are checked in order and the first match wins. If none matches,
                // jbDataTable is not assigned here.
                if (LevelNumber == (int)LevelTypeEnum.Dw && string.IsNullOrEmpty(SchoolOrXiangjiGuoLuLevel))
                {
                    if (IsXZHZ)
                    {
                        // With IsXZHZ set, the region and filter fields are passed through to
                        // SelectJB; otherwise the same overload is called with DQDM alone and
                        // every filter argument null.
                        jbDataTable = dalzb.SelectJB(DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS, LsgxdmsXzhz);
                    }
                    else
                    {
                        jbDataTable = dalzb.SelectJB(DQDM, null, null, null, null, null, null, null, null);

                    }
                }
                else if (GuoLulevel == "0" || GuoLulevel == "1")
                {
                    // Reached only when the first condition is false, so a Dw-level call with
                    // SchoolOrXiangjiGuoLuLevel empty never gets here.
                    jbDataTable = dalzb.SelectJB(DQDM);
                }
                else if (DQDM.EndsWith("99A") || (LevelNumber == (int)LevelTypeEnum.Dw && !DQDM.EndsWith("0000")))
                {
                    // Example: a DQDM ending in "99A" takes this branch at any level; at the Dw
                    // level, any code that does not end in "0000" also takes it.
                    jbDataTable = dalzb.SelectJB(DQDM, true);
                }


                // A new dictionary on each call, so entries from an earlier run are dropped; the
                // Final methods add to this instance and do not recreate it.
                DataSave = new Dictionary<string, DataTable>();
                foreach (string j in ZbbuildinfoZ.Keys)
                {
                    DataTable dtbasetemp = null;
                    // Each table is created with Znum for the main plan; the "f" loop below uses
                    // Znumf.
                    if (!CreateTable(ZbbuildinfoZ[j].Tablenamedetial, Znum, out dtbasetemp))
                    {
                        return false;
                    }
                    // Buildway true means the table is computed from source rows with the entry's
                    // lsgxdm filter; false means it is built by CreateDataByAdd from the keys in
                    // Addtablename.
                    if (ZbbuildinfoZ[j].Buildway == true)
                    {
                        if (!CreateDataZ(ZbbuildinfoZ[j].Tablenamedetial, ZbbuildinfoZ[j].Lsjbdm, Znum, ZbbuildinfoZ[j].Lsgxdm, ref dtbasetemp))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!CreateDataByAdd(ZbbuildinfoZ[j].Tablenamedetial, ZbbuildinfoZ[j].Lsjbdm, Znum, ZbbuildinfoZ[j].Addtablename, ref dtbasetemp))
                        {
                            return false;
                        }
                    }
                    if (dtbasetemp == null)
                    {
                        return false;
                    }
                    // Uses the same "<name>$<Lsjbdm>" format as the plan keys. Dictionary.Add
                    // throws on a duplicate, which the catch block turns into a false return.
                    DataSave.Add(ZbbuildinfoZ[j].Tablenamedetial + '$' + ZbbuildinfoZ[j].Lsjbdm, dtbasetemp);
                }
                foreach (string b in ZbbuildinfoZF.Keys)
                {
                    DataTable dtbasetemp = null;
                    // Same steps as the main loop, using Znumf, CreateDataZF and the "f" plan.
                    if (!CreateTable(ZbbuildinfoZF[b].Tablenamedetial, Znumf, out dtbasetemp))
                    {
                        return false;
                    }
                    if (ZbbuildinfoZF[b].Buildway == true)
                    {
                        if (!CreateDataZF(ZbbuildinfoZF[b].Tablenamedetial, ZbbuildinfoZF[b].Lsjbdm, Znumf, ZbbuildinfoZF[b].Lsgxdm, ref dtbasetemp))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!CreateDataByAdd(ZbbuildinfoZF[b].Tablenamedetial, ZbbuildinfoZF[b].Lsjbdm, Znumf, ZbbuildinfoZF[b].Addtablename, ref dtbasetemp))
                        {
                            return false;
                        }
                    }
                    if (dtbasetemp == null)
                    {
                        return false;
                    }
                    DataSave.Add(ZbbuildinfoZF[b].Tablenamedetial + '$' + ZbbuildinfoZF[b].Lsjbdm, dtbasetemp);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception from loading or building is logged and reported as false.
                log.Error("获取综4简B表数据出现错误", ex);
                return false;
            }
            finally
            {
                // Runs after success, failure or an exception, so the temporary source tables are
                // cleared in every case.
                ClearJtable();
                if (jb1table != null) jb1table.Clear();
            }
        }


        /// <summary>
        /// Fills the four source tables that the calculators read and puts them into DJDataTable
        /// under their name fields. It returns true in every path.
        /// </summary>
        private bool GetJBDJData()
        {
            if (!string.IsNullOrEmpty(SchoolOrXiangjiGuoLuLevel))
            {
                // Only a DQDM exactly as long as the template (nine characters) is checked
                // further; any other length loads all four tables.
                if (DQDM.Length == "110102000".Length)
                {
                    // Example: "AB0000000" matches the first test because Substring(2,7) is all
                    // zeros, and "ABCD00000" matches the second because Substring(4,5) is "00000".
                    // "ABCDEF000" matches neither and goes to the else branch.
                    if (DQDM.Substring(2, "0000000".Length) == "0000000" || DQDM.Substring(4, "00000".Length) == "00000")
                    {
                        // In this branch only j1_3table and j2_3table are loaded; j1_3f2table and
                        // j2_3ftable are not assigned here.
                        j1_3table = dalzb.SelectDJB(j1_3djname, DQDM, GuoLulevel, Conn, DWDM);

                        j2_3table = dalzb.SelectDJB(j2_3djname, DQDM, GuoLulevel, Conn, DWDM);
                    }
                    else
                    {
                        j1_3table = dalzb.SelectDJB(j1_3djname, DQDM, GuoLulevel, Conn, DWDM);
                        j1_3f2table = dalzb.SelectDJB(j1_3f2dj_z4name, DQDM, GuoLulevel, Conn, DWDM);
                        j2_3table = dalzb.SelectDJB(j2_3djname, DQDM, GuoLulevel, Conn, DWDM);
                        j2_3ftable = dalzb.SelectDJB(j2_3fdj_z4name, DQDM, GuoLulevel, Conn, DWDM);
                    }
                }
                else
                {
                    j1_3table = dalzb.SelectDJB(j1_3djname, DQDM, GuoLulevel, Conn, DWDM);
                    j1_3f2table = dalzb.SelectDJB(j1_3f2dj_z4name, DQDM, GuoLulevel, Conn, DWDM);
                    j2_3table = dalzb.SelectDJB(j2_3djname, DQDM, GuoLulevel, Conn, DWDM);
                    j2_3ftable = dalzb.SelectDJB(j2_3fdj_z4name, DQDM, GuoLulevel, Conn, DWDM);
                }
            }
            else
            {
                j1_3table = dalzb.SelectDJB(j1_3djname, DQDM, GuoLulevel, Conn, DWDM);
                j1_3f2table = dalzb.SelectDJB(j1_3f2dj_z4name, DQDM, GuoLulevel, Conn, DWDM);
                j2_3table = dalzb.SelectDJB(j2_3djname, DQDM, GuoLulevel, Conn, DWDM);
                j2_3ftable = dalzb.SelectDJB(j2_3fdj_z4name, DQDM, GuoLulevel, Conn, DWDM);
            }
            // A new dictionary on every call, so Add cannot find a key left over from an earlier
            // run.
            DJDataTable = new Dictionary<string, DataTable>();
            DJDataTable.Add(j1_3djname, j1_3table);
            DJDataTable.Add(j1_3f2dj_z4name, j1_3f2table);
            DJDataTable.Add(j2_3djname, j2_3table);
            DJDataTable.Add(j2_3fdj_z4name, j2_3ftable);
            // The two "_all" tables are added as they stand; this method does not load them.
            DJDataTable.Add(j2_3f_all_z4djname, j2_3f_all_z4table);
            DJDataTable.Add(j1_3f2_all_z4djname, j1_3f2_all_z4table);
            return true;
        }




        /// <summary>
        /// Fills the detail rows of one main-sheet table for one Lsjbdm and lsgxdm, then fills the
        /// subtotal rows from the detail rows. Each Addrow call writes one calculated value array
        /// into the row whose number is its last argument.
        /// </summary>
        private bool CreateDataZ(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            // Rows 4 to 7 come from the GaoXiao calculator; rows 9 to 32 come from the FeiGaoXiao
            // calculator.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm111, number), lsjbdm, 4);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm112 + or + xxlbdm113, number), lsjbdm, 5);

            // Row 6 uses xxlbdm113, which row 5 already covers through "112 or 113". Row 6 is
            // therefore a part of row 5 and is left out of the row 3 subtotal below.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm113, number), lsjbdm, 6);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm12, number), lsjbdm, 7);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm21, string.Empty, number), lsjbdm, 9);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, string.Empty, number), lsjbdm, 10);
            // A row with the cxfldmnot11 filter narrows the row above it with the same xxlbdm (11
            // within 10, 17 within 16, 19 within 18, 23 within 22, 29 within 28). These narrower
            // rows appear in no subtotal list.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, cxfldmnot11, number), lsjbdm, 11);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm23, string.Empty, number), lsjbdm, 12);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm24, string.Empty, number), lsjbdm, 13);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, string.Empty, number), lsjbdm, 16);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, cxfldmnot11, number), lsjbdm, 17);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + or + xxlbdm416, string.Empty, number), lsjbdm, 18);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + or + xxlbdm416, cxfldmnot11, number), lsjbdm, 19);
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
            // Only z4jb_1_2 builds row 32 through CreateDataQita, which can add jbDataTable
            // figures to it; every other table uses the plain calculator with the same filter.
            if (name == "z4jb_1_2")
            {
                Addrow(ref dt, CreateDataQita(name, lsgxdm, xxlbdm931 + or + xxlbdm932 + or + xxlbdm933 + or + xxlbdm934 + or + xxlbdm941, lsjbdm, number), lsjbdm, 32);
            }
            else
            {
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm931 + or + xxlbdm932 + or + xxlbdm933 + or + xxlbdm934 + or + xxlbdm941, string.Empty, number), lsjbdm, 32);
            }
            // Subtotal order matters: rows 3 and 15 are filled before rows 2 and 14, which read
            // them, and row 1 is filled last because it reads rows 2, 8, 14, 21 and 25.
            List<int> t = new List<int>();
            t.Add(4);
            t.Add(5);
            AddByrow(ref dt, 3, lsjbdm, t);
            t.Clear();
            t.Add(16);
            t.Add(18);
            AddByrow(ref dt, 15, lsjbdm, t);
            t.Clear();
            t.Add(3);
            t.Add(7);
            AddByrow(ref dt, 2, lsjbdm, t);
            t.Clear();
            t.Add(9);
            t.Add(10);
            t.Add(12);
            t.Add(13);
            AddByrow(ref dt, 8, lsjbdm, t);
            t.Clear();
            t.Add(15);
            t.Add(20);
            AddByrow(ref dt, 14, lsjbdm, t);
            t.Clear();
            t.Add(22);
            t.Add(24);
            AddByrow(ref dt, 21, lsjbdm, t);
            t.Clear();
            t.Add(26);
            t.Add(27);
            AddByrow(ref dt, 25, lsjbdm, t);
            t.Clear();
            // Row 1 is made from the top-level rows 2, 8, 14, 21, 25, 28, 30, 31 and 32; row 29 is
            // left out because it is part of row 28.
            t.Add(2);
            t.Add(8);
            t.Add(14);
            t.Add(21);
            t.Add(25);
            t.Add(28);
            t.Add(30);
            t.Add(31);
            t.Add(32);
            AddByrow(ref dt, 1, lsjbdm, t);
            t.Clear();
            t = null;
            return true;
        }

        /// <summary>
        /// Same method as CreateDataZ, but with the shorter "f" row layout. xxlbdm7 fills a single
        /// row, and row 26 gathers the category codes that CreateDataZ spreads over several rows.
        /// </summary>
        private bool CreateDataZF(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            // Rows 4 to 7 match CreateDataZ; the FeiGaoXiao rows start at 10 here, not at 9.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm111, number), lsjbdm, 4);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm112 + or + xxlbdm113, number), lsjbdm, 5);

            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm113, number), lsjbdm, 6);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm12, number), lsjbdm, 7);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm21, string.Empty, number), lsjbdm, 10);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, string.Empty, number), lsjbdm, 11);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, cxfldmnot11, number), lsjbdm, 12);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm23, string.Empty, number), lsjbdm, 13);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm24, string.Empty, number), lsjbdm, 14);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, string.Empty, number), lsjbdm, 15);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, cxfldmnot11, number), lsjbdm, 16);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + or + xxlbdm416, string.Empty, number), lsjbdm, 19);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + or + xxlbdm416, cxfldmnot11, number), lsjbdm, 20);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, string.Empty, number), lsjbdm, 21);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, cxfldmnot11, number), lsjbdm, 22);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm7, string.Empty, number), lsjbdm, 23);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, string.Empty, number), lsjbdm, 24);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, cxfldmnot11, number), lsjbdm, 25);
            // For z4jb_1_2f, row 26 goes through CreateDataQita so that the jbDataTable adjustment
            // is applied, as it is for z4jb_1_2 in CreateDataZ.
            if (name == "z4jb_1_2f")
            {
                Addrow(ref dt, CreateDataQita(name, lsgxdm, xxlbdm42 + or + xxlbdm62 + or + xxlbdm91 + or + xxlbdm92 + or + xxlbdm931 + or + xxlbdm932 + or + xxlbdm933 + or + xxlbdm934 + or + xxlbdm941, lsjbdm, number), lsjbdm, 26);
            }
            else
            {
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm42 + or + xxlbdm62 + or + xxlbdm91 + or + xxlbdm92 + or + xxlbdm931 + or + xxlbdm932 + or + xxlbdm933 + or + xxlbdm934 + or + xxlbdm941, string.Empty, number), lsjbdm, 26);
            }
            List<int> t = new List<int>();
            t.Add(4);
            t.Add(5);
            AddByrow(ref dt, 3, lsjbdm, t);
            t.Clear();
            t.Add(10);
            t.Add(11);
            t.Add(13);
            t.Add(14);
            // Row 9 collects rows 10, 11, 13 and 14; row 12 is part of row 11 and is left out.
            AddByrow(ref dt, 9, lsjbdm, t);
            t.Clear();
            t.Add(3);
            t.Add(7);
            AddByrow(ref dt, 2, lsjbdm, t);
            t.Clear();
            t.Add(9);
            t.Add(15);
            AddByrow(ref dt, 8, lsjbdm, t);
            t.Clear();
            t.Add(19);
            t.Add(21);
            t.Add(23);
            // Row 17 gathers the main rows 19, 21 and 23, and row 18 gathers their cxfldmnot11
            // parts, rows 20 and 22.
            AddByrow(ref dt, 17, lsjbdm, t);
            t.Clear();
            t.Add(20);
            t.Add(22);
            AddByrow(ref dt, 18, lsjbdm, t);
            t.Clear();
            t.Add(2);
            t.Add(8);
            t.Add(17);
            t.Add(24);
            t.Add(26);
            // Row 1 is filled last; it takes rows 2, 8, 17, 24 and 26, and leaves out rows 18 and
            // 25, which are parts of other rows.
            AddByrow(ref dt, 1, lsjbdm, t);
            t.Clear();
            t = null;
            return true;
        }


        /// <summary>
        /// Returns one row's values, taken from the sums of matching rows in the j1_3 table and the
        /// j1_3f2 table. Index 0 is never written, and index 27 is written, so number must be at
        /// least 27 or an IndexOutOfRangeException is thrown.
        /// </summary>
        private double[] CreateDataGaoXiaobylsgxdm_xxlbdm(string name, string lsgxdm, string xxlbdm, int number)
        {
            // Wraps each condition in leftbra and rightbra and joins them with "and", so that
            // DataTable.Select keeps only rows that match both the lsgxdm and the xxlbdm filters.
            string tempdj = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra;
            double[] td = new double[number + 1];
            DataRow drdj1 = null;
            // A source table that GetJBDJData did not load is null here and is skipped, leaving
            // its row null.
            if (DJDataTable[j1_3djname] != null)
            {
                var drtempdjqhj1 = DJDataTable[j1_3djname].Select(tempdj);
                drdj1 = SumDataRow(drtempdjqhj1);
            }
            DataRow drdj1f2 = null;
            if (DJDataTable[j1_3f2dj_z4name] != null)
            {
                var drtempdjqhj1f2 = DJDataTable[j1_3f2dj_z4name].Select(tempdj);
                drdj1f2 = SumDataRow(drtempdjqhj1f2);
            }
            // When neither table gives a row, every cell stays 0.
            if (drdj1 == null && drdj1f2 == null)
            {
                return td;
            }

            // Each cell adds the j1_3 column (suffix _4) to the matching j1_3f2 column (suffix
            // _3); the column numbers of the two sources are not always the same.
            td[3] = GetRowData(drdj1, var_j1_3_3_4_var) + GetRowData(drdj1f2, var_j1_3f2_3_3_var);
            td[4] = GetRowData(drdj1, var_j1_3_12_4_var) + GetRowData(drdj1f2, var_j1_3f2_12_3_var);

            // Column 64 is subtracted from column 32 in each source. td[21] below subtracts the
            // same column 64 from its own base column.
            td[5] = GetRowData(drdj1, var_j1_3_32_4_var) - GetRowData(drdj1, var_j1_3_64_4_var) + GetRowData(drdj1f2, var_j1_3f2_32_3_var) - GetRowData(drdj1f2, var_j1_3f2_64_3_var);

            td[7] = GetRowData(drdj1, var_j1_3_67_4_var) + GetRowData(drdj1, var_j1_3_68_4_var) + GetRowData(drdj1, var_j1_3_70_4_var) +
                   GetRowData(drdj1, var_j1_3_71_4_var) + GetRowData(drdj1, var_j1_3_72_4_var) + GetRowData(drdj1, var_j1_3_73_4_var) +
                  GetRowData(drdj1f2, var_j1_3f2_67_3_var) + GetRowData(drdj1f2, var_j1_3f2_68_3_var) + GetRowData(drdj1f2, var_j1_3f2_70_3_var) +
                   GetRowData(drdj1f2, var_j1_3f2_71_3_var) + GetRowData(drdj1f2, var_j1_3f2_72_3_var) + GetRowData(drdj1f2, var_j1_3f2_73_3_var);

            td[8] = GetRowData(drdj1, var_j1_3_66_4_var) + GetRowData(drdj1, var_j1_3_69_4_var) + GetRowData(drdj1f2, var_j1_3f2_66_3_var) + GetRowData(drdj1f2, var_j1_3f2_69_3_var);

            // td[9] and td[25] come from the j1_3 row alone and have no j1_3f2 term.
            td[9] = GetRowData(drdj1, var_j1_3_75_4_var);

            // Cells 19 to 25 follow the same layout as cells 3 to 9, but are taken from a second
            // group of columns.
            td[19] = GetRowData(drdj1, var_j1_3_82_4_var) + GetRowData(drdj1f2, var_j1_3f2_79_3_var);
            td[20] = GetRowData(drdj1, var_j1_3_83_4_var) + GetRowData(drdj1f2, var_j1_3f2_80_3_var);


            td[21] = GetRowData(drdj1, var_j1_3_84_4_var) - GetRowData(drdj1, var_j1_3_64_4_var) + GetRowData(drdj1f2, var_j1_3f2_81_3_var) - GetRowData(drdj1f2, var_j1_3f2_64_3_var);
            td[23] = GetRowData(drdj1, var_j1_3_87_4_var) + GetRowData(drdj1, var_j1_3_88_4_var) + GetRowData(drdj1, var_j1_3_90_4_var) +
              GetRowData(drdj1, var_j1_3_91_4_var) + GetRowData(drdj1, var_j1_3_92_4_var) + GetRowData(drdj1, var_j1_3_93_4_var) +
              GetRowData(drdj1f2, var_j1_3f2_84_3_var) + GetRowData(drdj1f2, var_j1_3f2_85_3_var) + GetRowData(drdj1f2, var_j1_3f2_87_3_var) +
              GetRowData(drdj1f2, var_j1_3f2_88_3_var) + GetRowData(drdj1f2, var_j1_3f2_89_3_var) + GetRowData(drdj1f2, var_j1_3f2_90_3_var);

            td[24] = GetRowData(drdj1, var_j1_3_86_4_var) + GetRowData(drdj1, var_j1_3_89_4_var)
                + GetRowData(drdj1f2, var_j1_3f2_83_3_var) + GetRowData(drdj1f2, var_j1_3f2_86_3_var);
            td[25] = GetRowData(drdj1, var_j1_3_95_4_var);

            // td[26] and td[27] take no part in the difference cells; td[26] is added into td[1]
            // at the end.
            td[26] = GetRowData(drdj1, var_j1_3_79_4_var) + GetRowData(drdj1f2, var_j1_3f2_76_3_var);
            td[27] = GetRowData(drdj1, var_j1_3_80_4_var) + GetRowData(drdj1f2, var_j1_3f2_77_3_var);

            td[6] = td[7] + td[8]; //小计

            // Derived cells depend on each other, so the order must hold: the subtotals td[6] and
            // td[22] first, then the totals td[2] and td[18], then the differences, and td[1]
            // last. Moving a line earlier would read cells that are still 0.
            td[22] = td[23] + td[24]; //小计
            //总计
            td[2] = td[3] + td[4] + td[5] + td[6] + td[9];
            td[18] = td[19] + td[20] + td[21] + td[22] + td[25];

            // td[10] to td[17] are each first-group cell minus its second-group cell, index by
            // index. Example: td[2]=12 and td[18]=10 give td[10]=2.
            td[10] = td[2] - td[18];
            td[11] = td[3] - td[19];
            td[12] = td[4] - td[20];
            td[13] = td[5] - td[21];
            td[14] = td[6] - td[22];
            td[15] = td[7] - td[23];
            td[16] = td[8] - td[24];
            td[17] = td[9] - td[25];
            // Example: td[3]=5, td[4]=2, td[5]=1, td[7]=3 and td[8]=1 give td[6]=4; with td[9]=0
            // this makes td[2]=12, and with td[26]=3 it makes td[1]=15.
            td[1] = td[2] + td[26];
            return td;
        }

        /// <summary>
        /// Same cell layout and order of derivation as the GaoXiao calculator, but read from the
        /// j2_3 table and the j2_3f table with their own column numbers.
        /// </summary>
        private double[] CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(string name, string lsgxdm, string xxlbdm, string cxfldm, int number)
        {
            string tempdj = string.Empty;

            // Callers pass either string.Empty, to get the two-part filter, or cxfldmnot11, which
            // adds a third condition.
            if (cxfldm != string.Empty)
            {
                tempdj = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra + and + leftbra + cxfldm + rightbra;
            }
            else
            {
                tempdj = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra;
            }

            double[] td = new double[number + 1];
            DataRow drdj2 = null;
            if (DJDataTable[j2_3djname] != null)
            {
                var drtempdjqhj2 = DJDataTable[j2_3djname].Select(tempdj);
                drdj2 = SumDataRow(drtempdjqhj2);
            }
            DataRow drdj2f = null;
            if (DJDataTable[j2_3fdj_z4name] != null)
            {
                var drtempdjqhj2f = DJDataTable[j2_3fdj_z4name].Select(tempdj);
                drdj2f = SumDataRow(drtempdjqhj2f);
            }
            if (drdj2 == null && drdj2f == null)
            {
                return td;
            }
            // Each cell adds the j2_3 column (suffix _4) to the j2_3f column (suffix _3); td[9]
            // and td[25] again use only the j2_3 row.
            td[3] = GetRowData(drdj2, var_j2_3_3_4_var) + GetRowData(drdj2f, var_j2_3f_3_3_var);
            td[4] = GetRowData(drdj2, var_j2_3_12_4_var) + GetRowData(drdj2f, var_j2_3f_12_3_var);

            // Column 70 is subtracted from column 32 in each source, and is subtracted the same
            // way in td[21].
            td[5] = GetRowData(drdj2, var_j2_3_32_4_var) - GetRowData(drdj2, var_j2_3_70_4_var) + GetRowData(drdj2f, var_j2_3f_32_3_var) - GetRowData(drdj2f, var_j2_3f_70_3_var);

            td[7] = GetRowData(drdj2, var_j2_3_73_4_var) + GetRowData(drdj2, var_j2_3_74_4_var) + GetRowData(drdj2, var_j2_3_76_4_var) +
                   GetRowData(drdj2, var_j2_3_77_4_var) + GetRowData(drdj2, var_j2_3_78_4_var) + GetRowData(drdj2, var_j2_3_79_4_var) +
                GetRowData(drdj2f, var_j2_3f_73_3_var) + GetRowData(drdj2f, var_j2_3f_74_3_var) + GetRowData(drdj2f, var_j2_3f_76_3_var) +
                   GetRowData(drdj2f, var_j2_3f_77_3_var) + GetRowData(drdj2f, var_j2_3f_78_3_var) + GetRowData(drdj2f, var_j2_3f_79_3_var);

            td[8] = GetRowData(drdj2, var_j2_3_72_4_var) + GetRowData(drdj2, var_j2_3_75_4_var) + GetRowData(drdj2f, var_j2_3f_72_3_var) + GetRowData(drdj2f, var_j2_3f_75_3_var);
            td[9] = GetRowData(drdj2, var_j2_3_81_4_var);

            td[19] = GetRowData(drdj2, var_j2_3_88_4_var) + GetRowData(drdj2f, var_j2_3f_85_3_var);
            td[20] = GetRowData(drdj2, var_j2_3_89_4_var) + GetRowData(drdj2f, var_j2_3f_86_3_var);


            td[21] = GetRowData(drdj2, var_j2_3_90_4_var) - GetRowData(drdj2, var_j2_3_70_4_var) + GetRowData(drdj2f, var_j2_3f_87_3_var) - GetRowData(drdj2f, var_j2_3f_70_3_var);
            td[23] = GetRowData(drdj2, var_j2_3_93_4_var) + GetRowData(drdj2, var_j2_3_94_4_var) + GetRowData(drdj2, var_j2_3_96_4_var) +
             GetRowData(drdj2, var_j2_3_97_4_var) + GetRowData(drdj2, var_j2_3_98_4_var) + GetRowData(drdj2, var_j2_3_99_4_var) +
             GetRowData(drdj2f, var_j2_3f_90_3_var) + GetRowData(drdj2f, var_j2_3f_91_3_var) + GetRowData(drdj2f, var_j2_3f_93_3_var) +
                GetRowData(drdj2f, var_j2_3f_94_3_var) + GetRowData(drdj2f, var_j2_3f_95_3_var) + GetRowData(drdj2f, var_j2_3f_96_3_var);

            td[24] = GetRowData(drdj2, var_j2_3_92_4_var) + GetRowData(drdj2, var_j2_3_95_4_var)
                + GetRowData(drdj2f, var_j2_3f_89_3_var) + GetRowData(drdj2f, var_j2_3f_92_3_var);
            td[25] = GetRowData(drdj2, var_j2_3_101_4_var);

            td[26] = GetRowData(drdj2, var_j2_3_85_4_var) + GetRowData(drdj2f, var_j2_3f_82_3_var);
            td[27] = GetRowData(drdj2, var_j2_3_86_4_var) + GetRowData(drdj2f, var_j2_3f_83_3_var);

            // The same order rule as in the GaoXiao calculator applies: subtotals first, then
            // totals, then differences, then td[1].
            td[6] = td[7] + td[8]; //小计

            td[22] = td[23] + td[24]; //小计
            //总计
            td[2] = td[3] + td[4] + td[5] + td[6] + td[9];
            td[18] = td[19] + td[20] + td[21] + td[22] + td[25];

            td[10] = td[2] - td[18];
            td[11] = td[3] - td[19];
            td[12] = td[4] - td[20];
            td[13] = td[5] - td[21];
            td[14] = td[6] - td[22];
            td[15] = td[7] - td[23];
            td[16] = td[8] - td[24];
            td[17] = td[9] - td[25];

            td[1] = td[2] + td[26];

            return td;
        }

        /// <summary>
        /// Computes the row as the FeiGaoXiao calculator does, and for z4jb_1_2 and z4jb_1_2f adds
        /// a figure from jbDataTable into td[5], then recomputes every cell that depends on td[5].
        /// </summary>
        private double[] CreateDataQita(string name, string lsgxdm, string xxlbdm, string lsjbdm, int number)
        {
            double[] td;
            td = CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm, string.Empty, number);
            if (name == "z4jb_1_2" || name == "z4jb_1_2f")
            {
                if (jbDataTable != null)
                {
                    // Lsjbdm "1" reads row "12" and any other value reads row "22"; the "$0"
                    // tables are built by CreateDataByAdd and never reach this line.
                    string jblsjbdm = lsjbdm.Equals("1") ? "12" : "22";//1表示公办 2表示民办

                    DataRow drtempdjqhj2 = GetDataRow(jbDataTable, jblsjbdm);
                    if (drtempdjqhj2 != null)
                    {
                        // Adds the jb1_3 column minus the jb1_4 column to td[5]. Example: td[5]=4
                        // with column values 10 and 3 gives td[5]=11.
                        td[5] += (ToDouble(drtempdjqhj2[GetDataColumnNameByVariable(var_jb1_3_1_var)]) - ToDouble(drtempdjqhj2[GetDataColumnNameByVariable(var_jb1_4_1_var)]));
                    }
                }
                // These four cells are recomputed even when nothing was added. Continuing the
                // example, td[2], td[10], td[13] and td[1] each rise by 7, while td[18] and td[21]
                // keep their values.
                td[2] = td[3] + td[4] + td[5] + td[6] + td[9];
                td[10] = td[2] - td[18];
                td[13] = td[5] - td[21];
                td[1] = td[2] + td[26];
            }
            return td;
        }



        #region 获取省市表数据
        /// <summary>
        /// Adds the second-pass totals to the DataSave that GetZBData_ex filled. It reads the
        /// first-pass tables through the keys listed in each entry, so it has to run after that
        /// pass. The main plan runs before the "f" plan.
        /// </summary>
        protected override bool GetZBDataFinal()
        {
            // The swap stays on the instance, so from here on ZbbuildinfoZ refers to the Final
            // map.
            ZbbuildinfoZ = ZbbuildinfoZlocalFinal;
            foreach (string j in ZbbuildinfoZ.Keys)
            {
                DataTable dtbasetemp = null;
                if (!CreateTable(ZbbuildinfoZ[j].Tablenamedetial, Znum, out dtbasetemp))
                {
                    return false;
                }
                // Every Final entry is a combination, so the Buildway check used in the first pass
                // is not needed here.
                if (!CreateDataByAdd(ZbbuildinfoZ[j].Tablenamedetial, ZbbuildinfoZ[j].Lsjbdm, Znum, ZbbuildinfoZ[j].Addtablename, ref dtbasetemp))
                {
                    return false;
                }

                if (dtbasetemp == null)
                {
                    return false;
                }
                // Final keys such as z4jb_1$0 or z4jb$2 are new to DataSave; a second call on the
                // same instance would hit Dictionary.Add with duplicate keys and throw.
                DataSave.Add(ZbbuildinfoZ[j].Tablenamedetial + '$' + ZbbuildinfoZ[j].Lsjbdm, dtbasetemp);
            }
            // The "f" plan is built with Znumf, the same as in the first pass.
            ZbbuildinfoZF = ZbbuildinfoZFlocalFinal;
            foreach (string b in ZbbuildinfoZF.Keys)
            {
                DataTable dtbasetemp = null;
                if (!CreateTable(ZbbuildinfoZF[b].Tablenamedetial, Znumf, out dtbasetemp))
                {
                    return false;
                }
                if (!CreateDataByAdd(ZbbuildinfoZF[b].Tablenamedetial, ZbbuildinfoZF[b].Lsjbdm, Znumf, ZbbuildinfoZF[b].Addtablename, ref dtbasetemp))
                {
                    return false;
                }

                if (dtbasetemp == null)
                {
                    return false;
                }
                DataSave.Add(ZbbuildinfoZF[b].Tablenamedetial + '$' + ZbbuildinfoZF[b].Lsjbdm, dtbasetemp);
            }


            return true;
        }
        /// <summary>
        /// Does the same steps as GetZBDataFinal in the same order, using the same Final maps and
        /// table widths.
        /// </summary>
        protected override bool GetZBProvinceCityDataFinal()
        {
            ZbbuildinfoZ = ZbbuildinfoZlocalFinal;
            foreach (string j in ZbbuildinfoZ.Keys)
            {
                DataTable dtbasetemp = null;
                if (!CreateTable(ZbbuildinfoZ[j].Tablenamedetial, Znum, out dtbasetemp))
                {
                    return false;
                }
                if (!CreateDataByAdd(ZbbuildinfoZ[j].Tablenamedetial, ZbbuildinfoZ[j].Lsjbdm, Znum, ZbbuildinfoZ[j].Addtablename, ref dtbasetemp))
                {
                    return false;
                }

                if (dtbasetemp == null)
                {
                    return false;
                }
                DataSave.Add(ZbbuildinfoZ[j].Tablenamedetial + '$' + ZbbuildinfoZ[j].Lsjbdm, dtbasetemp);
            }
            ZbbuildinfoZF = ZbbuildinfoZFlocalFinal;
            foreach (string b in ZbbuildinfoZF.Keys)
            {
                DataTable dtbasetemp = null;
                if (!CreateTable(ZbbuildinfoZF[b].Tablenamedetial, Znumf, out dtbasetemp))
                {
                    return false;
                }
                if (!CreateDataByAdd(ZbbuildinfoZF[b].Tablenamedetial, ZbbuildinfoZF[b].Lsjbdm, Znumf, ZbbuildinfoZF[b].Addtablename, ref dtbasetemp))
                {
                    return false;
                }

                if (dtbasetemp == null)
                {
                    return false;
                }
                DataSave.Add(ZbbuildinfoZF[b].Tablenamedetial + '$' + ZbbuildinfoZF[b].Lsjbdm, dtbasetemp);
            }
            return true;
        }

        #endregion

    }
}
