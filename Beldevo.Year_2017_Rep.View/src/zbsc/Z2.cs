/*
 * Builds the z2 report tables for one region, in-budget ones named z2_* and out-of-budget ones
 * named z2_*f, and stores each in DataSave under "name$code". GetZBData_ex loads detail tables
 * into DJDataTable and, depending on region code and level, the j5 and jb tables. It then walks
 * the first-pass maps, filling each table row by row from filtered detail rows or by adding up
 * tables built before it. Row builders return slot arrays whose low slots hold totals of higher
 * ones. GetZBDataFinal or GetZBProvinceCityDataFinal then add roll-up tables from the Final maps
 * to the same DataSave. The four maps are static and shared by all instances.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Beldevo.Year_2017_Rep.View.zbsc
{
    /// <summary>
    /// Relies on CreateTable, Addrow, AddByrow, CreateDataByAdd, SumDataRow and GetRowData from
    /// ZBBase. Writes the instance fields DataSave and DJDataTable, which the Final methods and the
    /// row builders later read.
    /// </summary>
    public class Z2 : ZBBase
    {
        /// <summary>
        /// Used only by the catch in GetZBData_ex. The Final methods have no catch, so their
        /// exceptions pass to the caller without being logged here.
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(Z2));

        /// <summary>
        /// There are four static maps shared by all instances. The two "local" maps drive the first
        /// pass and the two "Final" maps drive the roll-up pass. Keys have the form table name,
        /// '$', then the affiliation code.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocal;
        /// <summary>
        /// Out-of-budget twin of ZbbuildinfoZlocal. It has the same affiliation codes and lsgxdm
        /// constants, with "f" appended to each table name, and is built with CreateDataZF and
        /// sized by Znumf.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZFlocal;
        /// <summary>
        /// Holds only summed entries (Buildway false). Both Final methods read it to roll the
        /// first-pass tables up into z2_1_2$0, the z2_1 entries and the z2 entries.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocalFinal;
        /// <summary>
        /// Out-of-budget twin of ZbbuildinfoZlocalFinal, with the same parents and children under
        /// "f" table names.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZFlocalFinal;

        /// <summary>
        /// Assigned only by the SelectJ5 branches of GetZBData_ex, and read only for z2_1_2 and
        /// z2_1_2f. The finally block empties its rows but keeps the object. A later pass that
        /// skips SelectJ5 therefore finds a non-null, empty table, which the Rows.Count test in the
        /// builders passes over.
        /// </summary>
        private DataTable j5DataTable;
        /// <summary>
        /// Assigned by at most one of the three SelectJB calls in GetZBData_ex, and otherwise left
        /// as it was. Read only for z2_1_2 and z2_1_2f, through the jb rows "12" and "22".
        /// </summary>
        private DataTable jbDataTable;

        /// <summary>
        /// Runs once, before the first use of Z2, and fills all four maps. Dictionary.Add throws on
        /// a repeated key, and an exception here would make every later use of Z2 fail with a
        /// TypeInitializationException. Each key must therefore be unique within its map.
        /// </summary>
        static Z2()
        {
            // Each key must equal the entry's table name, then '$', then its affiliation.
            // GetZBData_ex stores tables under that rebuilt string, and summed entries find their
            // parts by it.
            ZbbuildinfoZlocal = new System.Collections.Generic.Dictionary<string, ZBInfodetial>();
            // Buildway true means the table is filled from detail rows selected by the given
            // lsgxdm constant. Affiliation "1" goes with lsgxdm11, 12 and 14, and "2" goes with
            // lsgxdm21, 22, 24 and 25.
            ZbbuildinfoZlocal.Add("z2_1_1$1", new ZBInfodetial("z2_1_1", "1", ZBBase.lsgxdm11, true));
            ZbbuildinfoZlocal.Add("z2_1_1$2", new ZBInfodetial("z2_1_1", "2", ZBBase.lsgxdm21, true));
            ZbbuildinfoZlocal.Add("z2_1_2$1", new ZBInfodetial("z2_1_2", "1", ZBBase.lsgxdm12, true));
            ZbbuildinfoZlocal.Add("z2_1_2$2", new ZBInfodetial("z2_1_2", "2", ZBBase.lsgxdm22, true));
            ZbbuildinfoZlocal.Add("z2_2$1", new ZBInfodetial("z2_2", "1", ZBBase.lsgxdm14, true));
            ZbbuildinfoZlocal.Add("z2_2$2", new ZBInfodetial("z2_2", "2", ZBBase.lsgxdm24, true));
            // z2_3 has only an affiliation "2" entry, so neither pass builds z2_3$1 or z2_3$0.
            ZbbuildinfoZlocal.Add("z2_3$2", new ZBInfodetial("z2_3", "2", ZBBase.lsgxdm25, true));

            // A single list is cleared and refilled for each summed entry. Each summed entry is
            // listed after the entries it names.
            List<string> templist = new List<string>();
            templist.Add("z2_1_1$2");
            templist.Add("z2_1_1$1");
            // A "$0" entry is built by adding the "$2" and "$1" tables rather than by reading
            // detail rows (Buildway false).
            ZbbuildinfoZlocal.Add("z2_1_1$0", new ZBInfodetial("z2_1_1", "0", templist, false));
            templist.Clear();
            templist.Add("z2_2$2");
            templist.Add("z2_2$1");
            // z2_1_2 gets no "$0" entry here. Its "$0" is added in the Final pass from z2_1_2$2
            // and z2_1_2$1.
            ZbbuildinfoZlocal.Add("z2_2$0", new ZBInfodetial("z2_2", "0", templist, false));
            templist.Clear();

            ZbbuildinfoZFlocal = new System.Collections.Generic.Dictionary<string, ZBInfodetial>();
            // Mirrors ZbbuildinfoZlocal entry for entry, with "f" on each table name and the same
            // lsgxdm constants. The in-budget and out-of-budget tables therefore use the same
            // affiliation filters.
            ZbbuildinfoZFlocal.Add("z2_1_1f$1", new ZBInfodetial("z2_1_1f", "1", ZBBase.lsgxdm11, true));
            ZbbuildinfoZFlocal.Add("z2_1_1f$2", new ZBInfodetial("z2_1_1f", "2", ZBBase.lsgxdm21, true));
            ZbbuildinfoZFlocal.Add("z2_1_2f$1", new ZBInfodetial("z2_1_2f", "1", ZBBase.lsgxdm12, true));
            ZbbuildinfoZFlocal.Add("z2_1_2f$2", new ZBInfodetial("z2_1_2f", "2", ZBBase.lsgxdm22, true));
            ZbbuildinfoZFlocal.Add("z2_2f$1", new ZBInfodetial("z2_2f", "1", ZBBase.lsgxdm14, true));
            ZbbuildinfoZFlocal.Add("z2_2f$2", new ZBInfodetial("z2_2f", "2", ZBBase.lsgxdm24, true));
            ZbbuildinfoZFlocal.Add("z2_3f$2", new ZBInfodetial("z2_3f", "2", ZBBase.lsgxdm25, true));
            templist.Add("z2_1_1f$2");
            templist.Add("z2_1_1f$1");
            // As in the local map, z2_1_1f$0 and z2_2f$0 are built in the first pass, while
            // z2_1_2f$0 waits for the Final pass.
            ZbbuildinfoZFlocal.Add("z2_1_1f$0", new ZBInfodetial("z2_1_1f", "0", templist, false));
            templist.Clear();
            templist.Add("z2_2f$2");
            templist.Add("z2_2f$1");
            ZbbuildinfoZFlocal.Add("z2_2f$0", new ZBInfodetial("z2_2f", "0", templist, false));
            templist.Clear();

            // No key in this map repeats a first-pass key, which the DataSave.Add calls in the
            // Final methods rely on. Every part named below is built in the first pass or added
            // earlier in this map.
            ZbbuildinfoZlocalFinal = new System.Collections.Generic.Dictionary<string, ZBInfodetial>();
            templist.Add("z2_1_2$2");
            templist.Add("z2_1_2$1");
            // In the Final maps, parents come after children. For example, z2_1$0 sums z2_1$1 and
            // z2_1$2, which are added just above it. z2$0 sums z2$1 and z2$2.
            ZbbuildinfoZlocalFinal.Add("z2_1_2$0", new ZBInfodetial("z2_1_2", "0", templist, false));
            templist.Clear();
            templist.Add("z2_1_1$2");
            templist.Add("z2_1_2$2");
            // z2_1$2 adds the two "$2" children, and z2_1$1 below adds the two "$1" children. All
            // four are built in the first pass.
            ZbbuildinfoZlocalFinal.Add("z2_1$2", new ZBInfodetial("z2_1", "2", templist, false));
            templist.Clear();
            templist.Add("z2_1_1$1");
            templist.Add("z2_1_2$1");
            ZbbuildinfoZlocalFinal.Add("z2_1$1", new ZBInfodetial("z2_1", "1", templist, false));
            templist.Clear();
            templist.Add("z2_1$1");
            templist.Add("z2_1$2");
            ZbbuildinfoZlocalFinal.Add("z2_1$0", new ZBInfodetial("z2_1", "0", templist, false));
            templist.Clear();
            templist.Add("z2_1$2");
            templist.Add("z2_2$2");
            templist.Add("z2_3$2");
            // The "$2" total includes z2_3, but the "$1" total below does not. This matches the
            // local map, which only has a z2_3$2 entry.
            ZbbuildinfoZlocalFinal.Add("z2$2", new ZBInfodetial("z2", "2", templist, false));
            templist.Clear();
            templist.Add("z2_1$1");
            templist.Add("z2_2$1");
            ZbbuildinfoZlocalFinal.Add("z2$1", new ZBInfodetial("z2", "1", templist, false));
            templist.Clear();
            templist.Add("z2$1");
            templist.Add("z2$2");
            ZbbuildinfoZlocalFinal.Add("z2$0", new ZBInfodetial("z2", "0", templist, false));
            templist.Clear();

            // Same shape as ZbbuildinfoZlocalFinal, with "f" table names. Here too z2f$2 includes
            // z2_3f and z2f$1 does not.
            ZbbuildinfoZFlocalFinal = new System.Collections.Generic.Dictionary<string, ZBInfodetial>();
            templist.Add("z2_1_2f$2");
            templist.Add("z2_1_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z2_1_2f$0", new ZBInfodetial("z2_1_2f", "0", templist, false));
            templist.Clear();
            templist.Add("z2_1_1f$2");
            templist.Add("z2_1_2f$2");
            ZbbuildinfoZFlocalFinal.Add("z2_1f$2", new ZBInfodetial("z2_1f", "2", templist, false));
            templist.Clear();
            templist.Add("z2_1_1f$1");
            templist.Add("z2_1_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z2_1f$1", new ZBInfodetial("z2_1f", "1", templist, false));
            templist.Clear();
            templist.Add("z2_1f$1");
            templist.Add("z2_1f$2");
            ZbbuildinfoZFlocalFinal.Add("z2_1f$0", new ZBInfodetial("z2_1f", "0", templist, false));
            templist.Clear();
            templist.Add("z2_1f$2");
            templist.Add("z2_2f$2");
            templist.Add("z2_3f$2");
            ZbbuildinfoZFlocalFinal.Add("z2f$2", new ZBInfodetial("z2f", "2", templist, false));
            templist.Clear();
            templist.Add("z2_1f$1");
            templist.Add("z2_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z2f$1", new ZBInfodetial("z2f", "1", templist, false));
            templist.Clear();
            templist.Add("z2f$1");
            templist.Add("z2f$2");
            ZbbuildinfoZFlocalFinal.Add("z2f$0", new ZBInfodetial("z2f", "0", templist, false));
        }


        //省内
        public Z2(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef, string dwdm = null)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef, dwdm)
        {
            // The constructor points the instance at the first-pass maps. GetZBDataFinal and
            // GetZBProvinceCityDataFinal later switch the instance to the Final maps.
            ZBBH = "z2";
            ZbbuildinfoZ = ZbbuildinfoZlocal;
            ZbbuildinfoZF = ZbbuildinfoZFlocal;
        }

        /// <summary>
        /// This is the first pass. It loads the detail tables, then the supplementary j5 and jb
        /// tables, then builds one DataTable per map entry into a new DataSave. Any false return or
        /// caught exception stops the pass and leaves DataSave only partly filled.
        /// </summary>
        protected override bool GetZBData_ex()
        {
            // Everything that follows runs inside try. Any exception from a data call or a builder
            // is logged and turned into false, and finally still empties the loaded tables.
            try
            {
                // The detail tables must be in DJDataTable before any CreateData call, because
                // every builder indexes DJDataTable by name.
                if (!GetJBDJData())
                {
                    // GetJBDJData has a single return, true. A failing query reaches the catch
                    // below as an exception instead.
                    return false;
                }


                // Only one of these branches runs: a set school or township level is tested first,
                // then a code ending in seven zeros, then GuoLulevel. When none applies, or the
                // chosen branch calls nothing, j5DataTable keeps whatever object it held before.
                if (!string.IsNullOrEmpty(ZBBase.SchoolOrXiangjiGuoLuLevel))// 院校或乡镇
                {
                    //重点特殊地区的教育部所属高校
                    if (DQDM.EndsWith("000099C"))
                    {
                        // For this code suffix, j5 is loaded only when the affiliation list
                        // matches. Otherwise j5DataTable is left as it was.
                        if (IsXZHZ)
                        {
                            if (dalzb.IsMatchedXian(DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS))
                            {

                                // Substring(0, 2) requires DQDM to have at least two characters.
                                j5DataTable = dalzb.SelectJ5(DQDM.Substring(0, 2), LsgxdmsXzhz);
                            }
                        }
                        else
                        {
                            // Without IsXZHZ, this code suffix always gets the unfiltered j5 for
                            // its two-character prefix. For example, a DQDM of "43000099C" passes
                            // "43".
                            j5DataTable = dalzb.SelectJ5(DQDM.Substring(0, 2));
                        }

                    }
                }
                else if (DQDM.EndsWith("0000000")) //省级
                {
                    // Unlike the branch above, a failed match here falls back to the unfiltered
                    // SelectJ5. A code ending in seven zeros therefore always gets j5 loaded.
                    if (IsXZHZ && dalzb.IsMatchedXian(DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS))
                    {
                        j5DataTable = dalzb.SelectJ5(DQDM.Substring(0, 2), LsgxdmsXzhz);
                    }
                    else
                    {
                        j5DataTable = dalzb.SelectJ5(DQDM.Substring(0, 2));
                    }
                }
                else if (ZBBase.GuoLulevel == "0")
                {
                    // Here a failed match with IsXZHZ set loads nothing, because the unfiltered
                    // call is taken only when IsXZHZ is false.
                    if (IsXZHZ && dalzb.IsMatchedXian(DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS))
                    {
                        j5DataTable = dalzb.SelectJ5(DQDM.Substring(0, 2), LsgxdmsXzhz);
                    }
                    else if (!IsXZHZ)
                    {
                        j5DataTable = dalzb.SelectJ5(DQDM.Substring(0, 2));
                    }
                }
                else if (ZBBase.GuoLulevel == "0" || ZBBase.GuoLulevel == "1")
                {
                    // This compares the whole DQDM, not its prefix. It therefore matches only
                    // two-character codes.
                    if (DQDM == "11" || DQDM == "12" || DQDM == "31" || DQDM == "50")
                    {
                        j5DataTable = dalzb.SelectJ5(DQDM.Substring(0, 2));
                    }
                }

                // At level 2 with no school or township level, jb is read with the full filter
                // set. When the extra filters do not apply, all of them are passed as null.
                if (LevelNumber == 2 && string.IsNullOrEmpty(ZBBase.SchoolOrXiangjiGuoLuLevel))//获取的省级地区JB表是查询主管部门ID
                {
                    if (IsXZHZ)
                    {
                        // This is the only SelectJB call that passes the eight region filters and
                        // LsgxdmsXzhz.
                        jbDataTable = dalzb.SelectJB(DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS, LsgxdmsXzhz);
                    }
                    else
                    {
                        jbDataTable = dalzb.SelectJB(DQDM, null, null, null, null, null, null, null, null);
                    }
                }
                else if (ZBBase.GuoLulevel == "0" || ZBBase.GuoLulevel == "1")
                {
                    // Reached only when the level-2 branch above did not apply. It uses the
                    // overload that takes DQDM alone.
                    jbDataTable = dalzb.SelectJB(DQDM);
                }
                else if (DQDM.EndsWith("99A") || (LevelNumber == 2 && !DQDM.EndsWith("0000")))
                {
                    // A level-2 code reaches this test only when a school or township level is
                    // set, because the first branch took every other level-2 case. When no branch
                    // applies, jbDataTable keeps its earlier value.
                    jbDataTable = dalzb.SelectJB(DQDM, true);
                }

                // DataSave is replaced at the start of every first pass, which drops tables from
                // any earlier run on this instance. The Final methods add to this dictionary
                // rather than replacing it.
                DataSave = new Dictionary<string, DataTable>();
                DataTable dt;

                // Tables are built in key enumeration order. "$0" entries are built by adding
                // earlier entries, so they must come after their parts in the map.
                foreach (var item in ZbbuildinfoZ.Keys)
                {
                    dt = null;

                    // CreateTable sizes the table from Znum. The builders below write row indexes
                    // up to 32, and array slots up to 36.
                    if (!CreateTable(ZbbuildinfoZ[item].Tablenamedetial, Znum, out dt))
                    {
                        // An early return here skips the out-of-budget loop entirely, but the
                        // finally block still runs.
                        return false;
                    }

                    // Buildway chooses the source. True reads detail rows through the entry's
                    // lsgxdm. False adds the tables named in Addtablename, which must already be
                    // in DataSave under keys like "z2_1_1$2".
                    if (ZbbuildinfoZ[item].Buildway)
                    {
                        // CreateDataZ ends only in return true, so this branch fails only by
                        // exception, which the catch turns into false.
                        if (!CreateDataZ(ZbbuildinfoZ[item].Tablenamedetial, ZbbuildinfoZ[item].Lsjbdm, Znum, ZbbuildinfoZ[item].Lsgxdm, ref dt))
                        {
                            return false;
                        }
                    }
                    else
                    {

                        if (!CreateDataByAdd(ZbbuildinfoZ[item].Tablenamedetial, ZbbuildinfoZ[item].Lsjbdm, Znum, ZbbuildinfoZ[item].Addtablename, ref dt))
                        {
                            return false;
                        }
                    }
                    // A builder can succeed yet leave no table. That case is treated as a failure,
                    // so a null is never stored in DataSave.
                    if (dt == null)
                    {
                        return false;
                    }
                    // The key rebuilt here matches the map key format, so later "$0" and Final
                    // entries can find this table by the same name.
                    DataSave.Add(ZbbuildinfoZ[item].Tablenamedetial + '$' + ZbbuildinfoZ[item].Lsjbdm, dt);
                }

                DataTable dtf;
                // The out-of-budget loop starts only after every in-budget table has been stored,
                // and it writes into the same DataSave. The "f" in its table names keeps the keys
                // apart.
                foreach (var item in ZbbuildinfoZF.Keys)
                {
                    dtf = null;

                    // Out-of-budget tables use Znumf and a different row layout; see CreateDataZF.
                    if (!CreateTable(ZbbuildinfoZF[item].Tablenamedetial, Znumf, out dtf))
                    {
                        return false;
                    }

                    if (ZbbuildinfoZF[item].Buildway)
                    {
                        // Like CreateDataZ, CreateDataZF ends only in return true.
                        if (!CreateDataZF(ZbbuildinfoZF[item].Tablenamedetial, ZbbuildinfoZF[item].Lsjbdm, Znumf, ZbbuildinfoZF[item].Lsgxdm, ref dtf))
                        {
                            return false;
                        }
                    }
                    else
                    {

                        if (!CreateDataByAdd(ZbbuildinfoZF[item].Tablenamedetial, ZbbuildinfoZF[item].Lsjbdm, Znumf, ZbbuildinfoZF[item].Addtablename, ref dtf))
                        {
                            return false;
                        }
                    }
                    if (dtf == null)
                    {
                        return false;
                    }
                    DataSave.Add(ZbbuildinfoZF[item].Tablenamedetial + '$' + ZbbuildinfoZF[item].Lsjbdm, dtf);
                }
                return true;
            }
            catch (Exception e)
            {
                // The caller sees only false. DataSave stays assigned and holds whatever tables
                // were stored before the failure.
                log.Error("获取综2表数据出现错误", e);
                return false;
            }
            finally
            {
                // The finally block runs on success too. The j tables and j5 rows are emptied
                // after every pass, so they must be reloaded before any later build.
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
        /// This loads the detail tables into DJDataTable under their fixed names. A table that a
        /// call returns as null is still stored, and every reader checks for null before calling
        /// Select.
        /// </summary>
        private bool GetJBDJData()
        {
            // With a school or township level set, the shape of DQDM alone decides between loading
            // two tables and loading six. With no such level, all six are loaded.
            if (!string.IsNullOrEmpty(ZBBase.SchoolOrXiangjiGuoLuLevel))
            {
                // A nine-character code with zeros from position 2, or from position 4, loads only
                // the two in-budget tables. The other four entries take whatever their fields
                // already held.
                if (DQDM.Length == 9 && (DQDM.Substring(2, 7) == "0000000" || DQDM.Substring(4, 5) == "00000"))
                {
                    // Each call passes the detail-table name, DQDM, GuoLulevel, Conn and DWDM, in
                    // that order. Only the all_z1_z2 in-budget query uses SelectDJBWithDqdm, which
                    // takes its arguments in a different order.
                    j1_2table = dalzb.SelectDJB(j1_2djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                    j2_2table = dalzb.SelectDJB(j2_2djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                }
                else
                {
                    j1_2table = dalzb.SelectDJB(j1_2djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                    // The other four tables, including the two all_z1_z2 tables the supplementary
                    // builder reads, are loaded only in this branch and in the final else.
                    j1_2f2table = dalzb.SelectDJB(j1_2f2djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                    j2_2table = dalzb.SelectDJB(j2_2djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                    j2_2ftable = dalzb.SelectDJB(j2_2fdjname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                    // The all_z1_z2 in-budget table is queried with DQDM as a separate argument.
                    // Its rows carry dqdm and sourcedqdm columns, which later filters use.
                    j1_2f2_all_z1_z2table = dalzb.SelectDJBWithDqdm(j1_2f2_all_z1_z2djname, ZBBase.GuoLulevel, Conn, DQDM, DWDM);
                    j2_2f_all_z1_z2table = dalzb.SelectDJB(j2_2f_all_z1_z2djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                }
            }
            else
            {
                j1_2table = dalzb.SelectDJB(j1_2djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                j1_2f2table = dalzb.SelectDJB(j1_2f2djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                j2_2table = dalzb.SelectDJB(j2_2djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                j2_2ftable = dalzb.SelectDJB(j2_2fdjname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                j1_2f2_all_z1_z2table = dalzb.SelectDJBWithDqdm(j1_2f2_all_z1_z2djname, ZBBase.GuoLulevel, Conn, DQDM, DWDM);
                j2_2f_all_z1_z2table = dalzb.SelectDJB(j2_2f_all_z1_z2djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
            }

            // The dictionary is rebuilt on every call, and every builder reads it through the
            // indexer by these six names. All six keys must therefore be added even when a table
            // is null, because a missing key would throw KeyNotFoundException.
            DJDataTable = new Dictionary<string, DataTable>();
            DJDataTable.Add(j1_2djname, j1_2table);
            DJDataTable.Add(j1_2f2djname, j1_2f2table);
            DJDataTable.Add(j2_2djname, j2_2table);
            DJDataTable.Add(j2_2fdjname, j2_2ftable);
            DJDataTable.Add(j1_2f2_all_z1_z2djname, j1_2f2_all_z1_z2table);
            DJDataTable.Add(j2_2f_all_z1_z2djname, j2_2f_all_z1_z2table);
            return true;
        }


        /// <summary>
        /// This builds one in-budget table. Detail results go into their table rows first. Then the
        /// subtotal rows are summed.
        /// </summary>
        private bool CreateDataZ(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            // Each Addrow writes one builder's slot array into one row of dt for this affiliation.
            // Rows 4 to 7 come from the undergraduate builder, rows 9 to 31 from the
            // non-undergraduate builder, row 32 from CreateDataQita and row 0 from the
            // supplementary builder. Rows 1, 2, 3, 8, 14, 15, 21 and 25 are filled by the sums
            // below.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm111, number), lsjbdm, 4);
            // Row 5 covers two codes, and row 6 repeats one of them. Row 3 sums rows 4 and 5 only,
            // so row 6 is not counted twice.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm112 + ZBBase.or + ZBBase.xxlbdm113, number), lsjbdm, 5);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm113, number), lsjbdm, 6);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm12, number), lsjbdm, 7);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm21, string.Empty, number), lsjbdm, 9);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, string.Empty, number), lsjbdm, 10);
            // Rows tagged with cxfldmnot11 are "of which" rows. Rows 11, 17, 19, 23 and 29 stay
            // out of every subtotal.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, ZBBase.cxfldmnot11, number), lsjbdm, 11);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm23, string.Empty, number), lsjbdm, 12);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm24, string.Empty, number), lsjbdm, 13);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, string.Empty, number), lsjbdm, 16);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, ZBBase.cxfldmnot11, number), lsjbdm, 17);
            // An ORed pair such as 413 or 416 becomes one row, because the builder wraps the whole
            // xxlbdm argument in brackets before ANDing it with lsgxdm.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.or + ZBBase.xxlbdm416, string.Empty, number), lsjbdm, 18);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.or + ZBBase.xxlbdm416, ZBBase.cxfldmnot11, number), lsjbdm, 19);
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
            // CreateDataQita returns an all-zero array for any name other than z2_1_2 and z2_2, so
            // row 32 is zero in z2_1_1 and z2_3.
            Addrow(ref dt, CreateDataQita(name, lsgxdm, lsjbdm, number), lsjbdm, 32);
            // Row 0 holds the supplementary data and is not part of any subtotal below.
            Addrow(ref dt, CreateDataBuChongZiliao(name, lsgxdm, lsjbdm, number), lsjbdm, 0);


            // The order of these sums matters. Row 3 (4+5) must be filled before row 2 (3+7). Row
            // 15 (16+18) must be filled before row 14 (15+20). Row 1 must come last, because it
            // adds rows 2, 8, 14, 21 and 25, which are totals themselves.
            List<int> list = new List<int>();
            list.Add(4);
            list.Add(5);
            AddByrow(ref dt, 3, lsjbdm, list);
            list.Clear();
            list.Add(16);
            list.Add(18);
            AddByrow(ref dt, 15, lsjbdm, list);
            list.Clear();
            list.Add(3);
            list.Add(7);
            AddByrow(ref dt, 2, lsjbdm, list);
            list.Clear();
            list.Add(9);
            list.Add(10);
            list.Add(12);
            list.Add(13);
            AddByrow(ref dt, 8, lsjbdm, list);
            list.Clear();
            list.Add(15);
            list.Add(20);
            AddByrow(ref dt, 14, lsjbdm, list);
            list.Clear();
            list.Add(22);
            list.Add(24);
            AddByrow(ref dt, 21, lsjbdm, list);
            list.Clear();
            list.Add(26);
            list.Add(27);
            AddByrow(ref dt, 25, lsjbdm, list);
            list.Clear();
            // Rows 28, 30, 31 and 32 have no subtotal of their own and are added straight into row
            // 1.
            list.Add(2);
            list.Add(8);
            list.Add(14);
            list.Add(21);
            list.Add(25);
            list.Add(28);
            list.Add(30);
            list.Add(31);
            list.Add(32);
            AddByrow(ref dt, 1, lsjbdm, list);
            list.Clear();

            list = null;

            return true;
        }

        /// <summary>
        /// This builds one out-of-budget table. The layout differs from CreateDataZ: the same codes
        /// land on other rows, and codes 71 and 72 share row 23.
        /// </summary>
        private bool CreateDataZF(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            // Rows 4 to 7 match CreateDataZ, but later codes move. Code 21 goes to row 10 here and
            // to row 9 in CreateDataZ, code 411 goes to row 15 instead of 16, and code 8 goes to
            // row 24 instead of 28.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm111, number), lsjbdm, 4);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm112 + ZBBase.or + ZBBase.xxlbdm113, number), lsjbdm, 5);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm113, number), lsjbdm, 6);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm12, number), lsjbdm, 7);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm21, string.Empty, number), lsjbdm, 10);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, string.Empty, number), lsjbdm, 11);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, ZBBase.cxfldmnot11, number), lsjbdm, 12);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm23, string.Empty, number), lsjbdm, 13);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm24, string.Empty, number), lsjbdm, 14);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, string.Empty, number), lsjbdm, 15);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, ZBBase.cxfldmnot11, number), lsjbdm, 16);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.or + ZBBase.xxlbdm416, string.Empty, number), lsjbdm, 19);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.or + ZBBase.xxlbdm416, ZBBase.cxfldmnot11, number), lsjbdm, 20);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, string.Empty, number), lsjbdm, 21);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, ZBBase.cxfldmnot11, number), lsjbdm, 22);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm71 + ZBBase.or + ZBBase.xxlbdm72, string.Empty, number), lsjbdm, 23);

            // Row 24 is added straight into row 1, while its of-which row 25 stays out of every
            // sum.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, string.Empty, number), lsjbdm, 24);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, ZBBase.cxfldmnot11, number), lsjbdm, 25);

            // Row 26 depends on the table name. Each name covers a different set of codes, and
            // only z2_1_2f adds code 941. A name not listed here leaves row 26 empty.
            if (name == "z2_1_1f")
            {
                // z2_1_1f uses the plain non-undergraduate builder, so its row 26 gets neither
                // codes 931 to 934 nor any j5 or jb figures.
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm42 + ZBBase.or + ZBBase.xxlbdm62 + ZBBase.or + ZBBase.xxlbdm91 + ZBBase.or + ZBBase.xxlbdm92, string.Empty, number), lsjbdm, 26);
            }

            if (name == "z2_1_2f")
            {
                // Because it goes through CreateDataQTbylsgxdm_xxlbdm_cxfldm, z2_1_2f is the only
                // table whose row 26 also carries the j5 and jb figures.
                Addrow(ref dt, CreateDataQTbylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm42 + ZBBase.or + ZBBase.xxlbdm62 + ZBBase.or + ZBBase.xxlbdm91 + ZBBase.or + ZBBase.xxlbdm92 + ZBBase.or + ZBBase.xxlbdm931 + ZBBase.or + ZBBase.xxlbdm932 + ZBBase.or + ZBBase.xxlbdm933 + ZBBase.or + ZBBase.xxlbdm934 + ZBBase.or + ZBBase.xxlbdm941, string.Empty, number, lsjbdm), lsjbdm, 26);
            }
            if (name == "z2_2f")
            {
                // z2_2f uses the same builder as z2_1_2f but gets no j5 or jb figures, because
                // that builder adds them only for z2_1_2f.
                Addrow(ref dt, CreateDataQTbylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm42 + ZBBase.or + ZBBase.xxlbdm62 + ZBBase.or + ZBBase.xxlbdm91 + ZBBase.or + ZBBase.xxlbdm92 + ZBBase.or + ZBBase.xxlbdm931 + ZBBase.or + ZBBase.xxlbdm932 + ZBBase.or + ZBBase.xxlbdm933 + ZBBase.or + ZBBase.xxlbdm934, string.Empty, number, lsjbdm), lsjbdm, 26);
            }
            if (name == "z2_3f")
            {
                // The row 26 of z2_3f covers only codes 42 and 62.
                Addrow(ref dt, CreateDataQTbylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm42 + ZBBase.or + ZBBase.xxlbdm62, string.Empty, number, lsjbdm), lsjbdm, 26);
            }

            Addrow(ref dt, CreateDataBuChongZiliao(name, lsgxdm, lsjbdm, number), lsjbdm, 0);

            // Child totals come before parents. Row 9 (10, 11, 13, 14) is filled before row 8
            // (9+15). Rows 17 and 18 are filled before row 1, which sums rows 2, 8, 17, 24 and 26.
            List<int> list = new List<int>();
            list.Add(4);
            list.Add(5);
            AddByrow(ref dt, 3, lsjbdm, list);
            list.Clear();
            list.Add(10);
            list.Add(11);
            list.Add(13);
            list.Add(14);
            AddByrow(ref dt, 9, lsjbdm, list);
            list.Clear();
            list.Add(3);
            list.Add(7);
            AddByrow(ref dt, 2, lsjbdm, list);
            list.Clear();
            list.Add(9);
            list.Add(15);
            AddByrow(ref dt, 8, lsjbdm, list);
            list.Clear();
            // Row 17 groups rows 19, 21 and 23. Row 18 groups their of-which partners 20 and 22
            // and is not part of row 1. Rows 6, 12, 16 and 25 likewise stay out of every total.
            list.Add(19);
            list.Add(21);
            list.Add(23);
            AddByrow(ref dt, 17, lsjbdm, list);
            list.Clear();
            list.Add(20);
            list.Add(22);
            AddByrow(ref dt, 18, lsjbdm, list);
            list.Clear();
            list.Add(2);
            list.Add(8);
            list.Add(17);
            list.Add(24);
            list.Add(26);
            AddByrow(ref dt, 1, lsjbdm, list);
            list.Clear();
            list = null;
            return true;
        }


        //本科（普通、成人）源数据：本科（普通、成人）预算内包含和预算内补充资料
        private double[] CreateDataGaoXiaobylsgxdm_xxlbdm(string name, string lsgxdm, string xxlbdm, int number)
        {
            // The filter ANDs the two bracketed conditions. Each argument may itself be an OR
            // list.
            string datafilter = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;

            // Slot 0 is not written by this builder. It writes up to slot 34, so number must be at
            // least 34.
            double[] data = new double[number + 1];
            DataRow j1_2dr = null;
            DataRow j1_2f2dr = null;
            DataRow j1_2f2_zzzdr = null;

            if (DJDataTable[j1_2djname] != null)
            {
                // SumDataRow folds every row matching the filter into one row per table. The j1_2
                // and j1_2f2 rows are then read side by side for slots 5 to 12, apart from the
                // computed slot 8.
                DataRow[] drs = DJDataTable[j1_2djname].Select(datafilter);
                j1_2dr = SumDataRow(drs);
            }

            if (DJDataTable[j1_2f2djname] != null)
            {
                DataRow[] drs = DJDataTable[j1_2f2djname].Select(datafilter);
                j1_2f2dr = SumDataRow(drs);
            }

            // At level "2" only rows with exactly this dqdm count. At any other level, every dqdm
            // that starts with DQDM counts, which includes sub-regions.
            if (DJDataTable[j1_2f2_all_z1_z2djname] != null)
            {
                // Only this table gets a region condition. Here j1_2 and j1_2f2 are filtered by
                // lsgxdm and xxlbdm alone.
                string datainclude = string.Empty;
                if (ZBBase.GuoLulevel == "2")
                {
                    datainclude = datafilter + ZBBase.and + ZBBase.leftbra + string.Format("dqdm='{0}'", DQDM) + ZBBase.rightbra;
                }
                else
                {
                    // For example, with DQDM "3201", rows with dqdm "3201" and "320105" both match
                    // here, but at level "2" only "3201" matches.
                    datainclude = datafilter + ZBBase.and + ZBBase.leftbra + string.Format("dqdm like '{0}%'", DQDM) + ZBBase.rightbra;
                }
                DataRow[] drs = DJDataTable[j1_2f2_all_z1_z2djname].Select(datainclude);
                // This summed row is used only as the item 6 deduction in slot 15.
                j1_2f2_zzzdr = SumDataRow(drs);
            }

            // If neither table has a match, all slots are zero, even though the supplementary row
            // may have been found.
            if (j1_2dr == null && j1_2f2dr == null) return data;

            //预算内院校教育经费
            data[5] = GetRowData(j1_2dr, ZBBase.var_j1_2_3_1_var) + GetRowData(j1_2f2dr, ZBBase.var_j1_2f2_3_1_var);

            //预算内院校政府性基金预算
            data[6] = GetRowData(j1_2dr, ZBBase.var_j1_2_4_1_var) + GetRowData(j1_2f2dr, ZBBase.var_j1_2f2_4_1_var);

            //预算内院校其他预算资金
            data[7] = GetRowData(j1_2dr, ZBBase.var_j1_2_5_1_var) + GetRowData(j1_2f2dr, ZBBase.var_j1_2f2_5_1_var);

            //预算内院校社会捐赠经费
            data[9] = GetRowData(j1_2dr, ZBBase.var_j1_2_6_1_var) + GetRowData(j1_2f2dr, ZBBase.var_j1_2f2_6_1_var);

            //预算内院校事业收入
            data[10] = GetRowData(j1_2dr, ZBBase.var_j1_2_7_1_var) + GetRowData(j1_2f2dr, ZBBase.var_j1_2f2_7_1_var);

            //预算内院校经营收入
            data[11] = GetRowData(j1_2dr, ZBBase.var_j1_2_8_1_var) + GetRowData(j1_2f2dr, ZBBase.var_j1_2f2_8_1_var);

            //预算内院校其他预算外资金
            data[12] = GetRowData(j1_2dr, ZBBase.var_j1_2_9_1_var) + GetRowData(j1_2f2dr, ZBBase.var_j1_2f2_9_1_var);

            //预算内院校附属单位上缴收入
            if (name == "z2_2" || name == "z2_2f")
            {
                // Only z2_2 and z2_2f put item 26 into slot 13. The z2_3 names put the same item
                // into slot 16, and for other names both slots stay zero.
                data[13] = GetRowData(j1_2dr, ZBBase.var_j1_2_26_1_var);
            }
            else
            {
                data[15] = 0;
            }


            //其他政府办学经费
            if (name == "z2_3" || name == "z2_3f")
            {
                data[14] = 0;
            }
            else
            {
                //一为跨省市定向委托培养经费和单独编报的当年省级任务差额拨款
                data[14] = GetRowData(j1_2dr, ZBBase.var_j1_2_calculate1_var) + GetRowData(j1_2dr, ZBBase.var_j1_2_25_1_var);
            }
            
            //二为跨省市通过特殊方式当年兴办院校的政府举办经费
            data[15] = GetRowData(j1_2dr, ZBBase.var_j1_2_35_1_var) - GetRowData(j1_2f2_zzzdr, ZBBase.var_j1_2f2_6_1_var); 

            //三为省外其他院校（单位）投资经费
            if (name == "z2_3" || name == "z2_3f")
            {
                data[16] = GetRowData(j1_2dr, ZBBase.var_j1_2_26_1_var);
            }
            else
            {
                data[16] = 0;
            }

            //银行存款和库存现金
            data[17] = GetRowData(j1_2dr, ZBBase.var_j1_2_23_1_var);

            //短期投资
            data[18] = GetRowData(j1_2dr, ZBBase.var_j1_2_24_1_var);

            //应收未收经费
            data[19] = GetRowData(j1_2dr, ZBBase.var_j1_2_10_1_var) + GetRowData(j1_2dr, ZBBase.var_j1_2_14_1_var) - GetRowData(j1_2dr, ZBBase.var_j1_2_35_1_var);

            //预付款
            data[20] = GetRowData(j1_2dr, ZBBase.var_j1_2_11_1_var);

            //结余合计
            if (name == "z2_3" || name == "z2_3f")
            {
                // For z2_3 names, calculate1 is added to the balance in slot 21 while slot 14
                // stays zero. For other names, calculate1 and item 25 go into slot 14 and item 25
                // is taken off slot 21. Example: item 25 = 5 adds 5 to slot 14, which reaches slot
                // 1 through slot 2, and takes 5 from slot 21, so it nets to zero in slot 1.
                data[21] = GetRowData(j1_2dr, ZBBase.var_j1_2_18_1_var) + GetRowData(j1_2dr, ZBBase.var_j1_2_20_1_var) - GetRowData(j1_2dr, ZBBase.var_j1_2_21_1_var) - GetRowData(j1_2dr, ZBBase.var_j1_2_23_1_var) + GetRowData(j1_2dr, ZBBase.var_j1_2_calculate1_var);
            }
            else
            {
                data[21] = GetRowData(j1_2dr, ZBBase.var_j1_2_18_1_var) + GetRowData(j1_2dr, ZBBase.var_j1_2_20_1_var) - GetRowData(j1_2dr, ZBBase.var_j1_2_21_1_var) - GetRowData(j1_2dr, ZBBase.var_j1_2_23_1_var) - GetRowData(j1_2dr, ZBBase.var_j1_2_25_1_var);
            }

            //本年汇总国家财政部门经费
            data[22] = GetRowData(j1_2dr, ZBBase.var_j1_2_12_1_var);

            //本年汇总国家非财政部门经费
            data[23] = GetRowData(j1_2dr, ZBBase.var_j1_2_13_1_var);

            //本年小计省级财政部门经费
            data[24] = GetRowData(j1_2dr, ZBBase.var_j1_2_22_1_var);

            //本年支出合计
            data[25] = GetRowData(j1_2dr, ZBBase.var_j1_2_27_1_var);

            //本年支出工资福利支出
            data[26] = GetRowData(j1_2dr, ZBBase.var_j1_2_28_1_var);

            //本年支出商品和服务支出
            data[27] = GetRowData(j1_2dr, ZBBase.var_j1_2_29_1_var);

            //本年支出资本性支出
            data[28] = GetRowData(j1_2dr, ZBBase.var_j1_2_30_1_var);

            //本年支出其他资本性支出
            data[29] = GetRowData(j1_2dr, ZBBase.var_j1_2_31_1_var);

            //本年支出其他政府办学支出
            data[30] = GetRowData(j1_2dr, ZBBase.var_j1_2_32_1_var);

            //省外高校在本地投资办学所支出经费合计
            data[33] = GetRowData(j1_2dr, ZBBase.var_j1_2_33_1_var);

            //省外高校在本地投资办学所支出其中位基本建设支出经费
            data[34] = GetRowData(j1_2dr, ZBBase.var_j1_2_34_1_var);


            // Totals are built from the bottom up; assign the parts before this block. Example:
            // with 5=10, 6=2 and 7=1, slot 4 is 13. With 9=0 and 10=4, slot 8 is 4, so slot 3 is
            // 17. Slots 12, 18 and 20 feed no total.
            data[4] = data[5] + data[6] + data[7];
            data[8] = data[9] + data[10];
            data[3] = data[4] + data[8];
            data[2] = data[3] + data[11] + data[13] + data[14] + data[15];
            // Item 35 is added to slot 15 and taken off slot 19, so it cancels in slot 1, leaving
            // only the regional deduction from slot 15. Example: item 35 = 6 with a deduction of 2
            // gives slot 15 = 4 and lowers slot 19 by 6, a net −2 in slot 1. Slots 22 to 34 are
            // copied as read and feed no total.
            data[1] = data[2] + data[16] + data[17] + data[19] + data[21];

            return data;
        }

        //非本科（普通、成人）源数据：非本科预算内包含和预算内补充资料：如专科（高职）
        private double[] CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(string name, string lsgxdm, string xxlbdm, string cxfldm, int number)
        {
            string datafilter = string.Empty;
            // Of-which rows pass ZBBase.cxfldmnot11 and get a three-part filter. Other rows pass
            // string.Empty and get the same two-part filter as the undergraduate builder.
            if (cxfldm != string.Empty)
            {
                datafilter = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + cxfldm + ZBBase.rightbra;
            }
            else
            {
                datafilter = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;
            }

            // This builder reads only the two j2 tables and, unlike the undergraduate builder,
            // makes no regional deduction.
            double[] data = new double[number + 1];
            DataRow j2_2dr = null;
            DataRow j2_2fdr = null;

            if (DJDataTable[j2_2djname] != null)
            {
                DataRow[] drs = DJDataTable[j2_2djname].Select(datafilter);
                j2_2dr = SumDataRow(drs);
            }

            if (DJDataTable[j2_2fdjname] != null)
            {
                DataRow[] drs = DJDataTable[j2_2fdjname].Select(datafilter);
                j2_2fdr = SumDataRow(drs);
            }

            // If no j2 rows match, a zeroed array is returned and the totals below are not
            // computed.
            if (j2_2dr == null && j2_2fdr == null) return data;

            //预算内院校教育经费
            data[5] = GetRowData(j2_2dr, ZBBase.var_j2_2_3_1_var) + GetRowData(j2_2fdr, ZBBase.var_j2_2f_3_1_var);

            //预算内院校政府性基金预算
            data[6] = GetRowData(j2_2dr, ZBBase.var_j2_2_4_1_var) + GetRowData(j2_2fdr, ZBBase.var_j2_2f_4_1_var);

            //预算内院校其他预算资金
            data[7] = GetRowData(j2_2dr, ZBBase.var_j2_2_5_1_var) + GetRowData(j2_2fdr, ZBBase.var_j2_2f_5_1_var);

            //预算内院校社会捐赠经费
            data[10] = GetRowData(j2_2dr, ZBBase.var_j2_2_6_1_var) + GetRowData(j2_2fdr, ZBBase.var_j2_2f_6_1_var);

            //预算内院校事业收入
            data[11] = GetRowData(j2_2dr, ZBBase.var_j2_2_7_1_var) + GetRowData(j2_2fdr, ZBBase.var_j2_2f_7_1_var);

            //预算内院校经营收入
            data[12] = GetRowData(j2_2dr, ZBBase.var_j2_2_8_1_var) + GetRowData(j2_2fdr, ZBBase.var_j2_2f_8_1_var);

            //预算内院校附属单位上缴收入
            if (name == "z2_2" || name == "z2_2f")
            {
                // Item 21 goes to slot 13 for z2_2 names and to slot 16 for z2_3 names, as item 26
                // does in the undergraduate builder.
                data[13] = GetRowData(j2_2dr, ZBBase.var_j2_2_21_1_var);
            }
            else
            {
                data[15] = 0;
            }

            //其他政府办学经费
            if (name == "z2_3" || name == "z2_3f")
            {
                data[14] = 0;
            }
            else
            {
                data[14] = GetRowData(j2_2dr, ZBBase.var_j2_2_calculate1_var) + GetRowData(j2_2dr, ZBBase.var_j2_2_20_1_var);
            }

            //三为省外其他院校（单位）投资经费
            if (name == "z2_3" || name == "z2_3f")
            {
                data[16] = GetRowData(j2_2dr, ZBBase.var_j2_2_21_1_var);
            }
            else
            {
                data[18] = 0;
            }

            //银行存款和库存现金
            data[17] = GetRowData(j2_2dr, ZBBase.var_j2_2_18_1_var);

            //短期投资
            data[18] = GetRowData(j2_2dr, ZBBase.var_j2_2_19_1_var);

            //应收未收经费
            data[19] = GetRowData(j2_2dr, ZBBase.var_j2_2_9_1_var);

            //预付款
            data[20] = GetRowData(j2_2dr, ZBBase.var_j2_2_10_1_var);

            //结余合计
            if (name == "z2_3" || name == "z2_3f")
            {
                data[21] = GetRowData(j2_2dr, ZBBase.var_j2_2_13_1_var) + GetRowData(j2_2dr, ZBBase.var_j2_2_15_1_var) - GetRowData(j2_2dr, ZBBase.var_j2_2_16_1_var) - GetRowData(j2_2dr, ZBBase.var_j2_2_18_1_var) + GetRowData(j2_2dr, ZBBase.var_j2_2_calculate1_var);
            }
            else
            {
                // For names other than z2_3, item 20 enters slot 14 and is taken off slot 21 here,
                // so it nets to zero in slot 1. For z2_3 names, calculate1 is added here instead
                // while slot 14 stays zero.
                data[21] = GetRowData(j2_2dr, ZBBase.var_j2_2_13_1_var) + GetRowData(j2_2dr, ZBBase.var_j2_2_15_1_var) - GetRowData(j2_2dr, ZBBase.var_j2_2_16_1_var) - GetRowData(j2_2dr, ZBBase.var_j2_2_18_1_var) - GetRowData(j2_2dr, ZBBase.var_j2_2_20_1_var);
            }

            //本年汇总国家财政部门经费
            data[22] = GetRowData(j2_2dr, ZBBase.var_j2_2_11_1_var);

            //本年小计省级财政部门经费
            data[24] = GetRowData(j2_2dr, ZBBase.var_j2_2_17_1_var);

            //本年支出合计
            data[25] = GetRowData(j2_2dr, ZBBase.var_j2_2_22_1_var);

            //本年支出工资福利支出
            data[26] = GetRowData(j2_2dr, ZBBase.var_j2_2_23_1_var);

            //本年支出商品和服务支出
            data[28] = GetRowData(j2_2dr, ZBBase.var_j2_2_24_1_var);

            //本年支出资本性支出
            data[30] = GetRowData(j2_2dr, ZBBase.var_j2_2_25_1_var);

            //本年支出其他资本性支出
            data[31] = GetRowData(j2_2dr, ZBBase.var_j2_2_26_1_var);

            //本年支出其他政府办学支出
            data[32] = GetRowData(j2_2dr, ZBBase.var_j2_2_27_1_var);

            //省外高校在本地投资办学所支出经费合计
            data[33] = GetRowData(j2_2dr, ZBBase.var_j2_2_28_1_var);

            //省外高校在本地投资办学所支出其中位基本建设支出经费
            data[34] = GetRowData(j2_2dr, ZBBase.var_j2_2_29_1_var);
            // Slots 35 and 36 are written only by the j2 builders, so number must be at least 36
            // whenever they run.
            data[35] = GetRowData(j2_2dr, ZBBase.var_j2_2_30_1_var);
            data[36] = GetRowData(j2_2dr, ZBBase.var_j2_2_31_1_var);




            // This uses the same roll-up as the undergraduate builder. Slot 9 is never set here,
            // so slot 8 comes from slot 10 alone.
            data[4] = data[5] + data[6] + data[7];
            data[8] = data[9] + data[10];
            data[3] = data[4] + data[8];
            // Slot 15 never gets a nonzero value here, so slot 2 is slot 3 plus slots 11, 13 and
            // 14. Slot 19 reads item 9 with no deduction, unlike the undergraduate builder.
            data[2] = data[3] + data[11] + data[13] + data[14] + data[15];
            data[1] = data[2] + data[16] + data[17] + data[19] + data[21];

            return data;
        }

        /// <summary>
        /// This works like the non-undergraduate builder, but for z2_1_2f it first adds j5 and jb
        /// figures. That is why slots 5, 9 and 10 use += rather than =.
        /// </summary>
        private double[] CreateDataQTbylsgxdm_xxlbdm_cxfldm(string name, string lsgxdm, string xxlbdm, string cxfldm, int number, string lsjbdm)
        {
            string datafilter = string.Empty;
            if (cxfldm != string.Empty)
            {
                datafilter = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + cxfldm + ZBBase.rightbra;
            }
            else
            {
                datafilter = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;
            }

            double[] data = new double[number + 1];
            DataRow j2_2dr = null;
            DataRow j2_2fdr = null;

            if (DJDataTable[j2_2djname] != null)
            {
                DataRow[] drs = DJDataTable[j2_2djname].Select(datafilter);
                j2_2dr = SumDataRow(drs);
            }

            if (DJDataTable[j2_2fdjname] != null)
            {
                DataRow[] drs = DJDataTable[j2_2fdjname].Select(datafilter);
                j2_2fdr = SumDataRow(drs);
            }

            if (name == "z2_1_2f")
            {
                if (j5DataTable != null && j5DataTable.Rows.Count > 0)
                {
                    // Any lsjbdm other than "1" or "2" leaves slot 10 without a j5 figure.
                    if (lsjbdm == "1")
                    {
                        // This reads only the first j5 row, and is skipped when the table has no
                        // rows.
                        data[10] = ToDouble(j5DataTable.Rows[0][ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_16_1_var)]);
                    }
                    else if (lsjbdm == "2")
                    {
                        data[10] = ToDouble(j5DataTable.Rows[0][ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_20_1_var)]);
                    }
                }

                if (jbDataTable != null)
                {
                    // Affiliation "1" reads jb row "12", and any other affiliation reads row "22".
                    string jbdm = lsjbdm.Equals("1") ? "12" : "22";
                    // When the jb table has no row for this code, dr is null and jb adds nothing.
                    DataRow dr = GetDataRow(jbDataTable, jbdm);
                    if (dr != null)
                    {
                        // Slots 5 and 9 each get a difference between two jb columns, for example
                        // 100 − 30 = 70 added to slot 5.
                        data[5] += ToDouble(dr[ZBBase.GetDataColumnNameByVariable(ZBBase.var_jb1_3_1_var)]) - ToDouble(dr[ZBBase.GetDataColumnNameByVariable(ZBBase.var_jb1_4_1_var)]);
                        // Slot 9 is written only by jb in this builder, so slot 8 can exceed slot
                        // 10 here. Example: jb1_1 = 50 and jb1_2 = 20 add 30 to slot 9, and with
                        // slot 10 = 4, slot 8 becomes 34.
                        data[9] += ToDouble(dr[ZBBase.GetDataColumnNameByVariable(ZBBase.var_jb1_1_1_var)]) - ToDouble(dr[ZBBase.GetDataColumnNameByVariable(ZBBase.var_jb1_2_1_var)]);
                    }
                }
            }

            if (j2_2dr != null || j2_2fdr != null)
            {
                //预算内院校教育经费
                data[5] += GetRowData(j2_2dr, ZBBase.var_j2_2_3_1_var) + GetRowData(j2_2fdr, ZBBase.var_j2_2f_3_1_var);

                //预算内院校政府性基金预算
                data[6] = GetRowData(j2_2dr, ZBBase.var_j2_2_4_1_var) + GetRowData(j2_2fdr, ZBBase.var_j2_2f_4_1_var);

                //预算内院校其他预算资金
                data[7] = GetRowData(j2_2dr, ZBBase.var_j2_2_5_1_var) + GetRowData(j2_2fdr, ZBBase.var_j2_2f_5_1_var);

                //预算内院校社会捐赠经费
                data[10] += GetRowData(j2_2dr, ZBBase.var_j2_2_6_1_var) + GetRowData(j2_2fdr, ZBBase.var_j2_2f_6_1_var);

                //预算内院校事业收入
                data[11] = GetRowData(j2_2dr, ZBBase.var_j2_2_7_1_var) + GetRowData(j2_2fdr, ZBBase.var_j2_2f_7_1_var);

                //预算内院校经营收入
                data[12] = GetRowData(j2_2dr, ZBBase.var_j2_2_8_1_var) + GetRowData(j2_2fdr, ZBBase.var_j2_2f_8_1_var);
                //预算内院校附属单位上缴收入
                if (name == "z2_2" || name == "z2_2f")
                {
                    data[13] = GetRowData(j2_2dr, ZBBase.var_j2_2_21_1_var);
                }
                else
                {
                    data[15] = 0;
                }

                //其他政府办学经费
                if (name == "z2_3" || name == "z2_3f")
                {
                    data[14] = 0;
                }
                else
                {
                    data[14] = GetRowData(j2_2dr, ZBBase.var_j2_2_calculate1_var) + GetRowData(j2_2dr, ZBBase.var_j2_2_20_1_var);
                }

                //三为省外其他院校（单位）投资经费
                if (name == "z2_3" || name == "z2_3f")
                {
                    data[16] = GetRowData(j2_2dr, ZBBase.var_j2_2_21_1_var);
                }
                else
                {
                    data[18] = 0;
                }

                //银行存款和库存现金
                data[17] = GetRowData(j2_2dr, ZBBase.var_j2_2_18_1_var);

                //短期投资
                data[18] = GetRowData(j2_2dr, ZBBase.var_j2_2_19_1_var);

                //应收未收经费
                data[19] = GetRowData(j2_2dr, ZBBase.var_j2_2_9_1_var);

                //预付款
                data[20] = GetRowData(j2_2dr, ZBBase.var_j2_2_10_1_var);

                //结余合计
                if (name == "z2_3" || name == "z2_3f")
                {
                    data[21] = GetRowData(j2_2dr, ZBBase.var_j2_2_13_1_var) + GetRowData(j2_2dr, ZBBase.var_j2_2_15_1_var) - GetRowData(j2_2dr, ZBBase.var_j2_2_16_1_var) - GetRowData(j2_2dr, ZBBase.var_j2_2_18_1_var) + GetRowData(j2_2dr, ZBBase.var_j2_2_calculate1_var);
                }
                else
                {
                    data[21] = GetRowData(j2_2dr, ZBBase.var_j2_2_13_1_var) + GetRowData(j2_2dr, ZBBase.var_j2_2_15_1_var) - GetRowData(j2_2dr, ZBBase.var_j2_2_16_1_var) - GetRowData(j2_2dr, ZBBase.var_j2_2_18_1_var) - GetRowData(j2_2dr, ZBBase.var_j2_2_20_1_var);
                }

                //本年汇总国家财政部门经费
                data[22] = GetRowData(j2_2dr, ZBBase.var_j2_2_11_1_var);

                //本年小计省级财政部门经费
                data[24] = GetRowData(j2_2dr, ZBBase.var_j2_2_17_1_var);

                //本年支出合计
                data[25] = GetRowData(j2_2dr, ZBBase.var_j2_2_22_1_var);

                //本年支出工资福利支出
                data[26] = GetRowData(j2_2dr, ZBBase.var_j2_2_23_1_var);

                //本年支出商品和服务支出
                data[28] = GetRowData(j2_2dr, ZBBase.var_j2_2_24_1_var);

                //本年支出资本性支出
                data[30] = GetRowData(j2_2dr, ZBBase.var_j2_2_25_1_var);

                //本年支出其他资本性支出
                data[31] = GetRowData(j2_2dr, ZBBase.var_j2_2_26_1_var);

                //本年支出其他政府办学支出
                data[32] = GetRowData(j2_2dr, ZBBase.var_j2_2_27_1_var);

                //省外高校在本地投资办学所支出经费合计
                data[33] = GetRowData(j2_2dr, ZBBase.var_j2_2_28_1_var);

                //省外高校在本地投资办学所支出其中位基本建设支出经费
                data[34] = GetRowData(j2_2dr, ZBBase.var_j2_2_29_1_var);
                data[35] = GetRowData(j2_2dr, ZBBase.var_j2_2_30_1_var);
                data[36] = GetRowData(j2_2dr, ZBBase.var_j2_2_31_1_var);
            }

            // The totals run even when no j2 rows matched, so the j5 and jb figures still reach
            // slot 1.
            data[4] = data[5] + data[6] + data[7];
            data[8] = data[9] + data[10];
            data[3] = data[4] + data[8];
            data[2] = data[3] + data[11] + data[13] + data[14] + data[15];
            data[1] = data[2] + data[16] + data[17] + data[19] + data[21];

            return data;
        }

        //其他源数据：补充资料
        private double[] CreateDataBuChongZiliao(string TableName, string lsgxdm, string lsjbdm, int number)
        {
            string datafilter = string.Empty;
            // Affiliation "1" selects sourcelsgxdm21, 22, 24 and 25, and "2" selects
            // sourcelsgxdm11, 12 and 14. Unlike in the other builders, the lsgxdm argument is
            // appended after ZBBase.and without brackets.
            switch (lsjbdm)
            {
                case "1":
                    datafilter = ZBBase.leftbra + ZBBase.sourcelsgxdm21 + ZBBase.or + ZBBase.sourcelsgxdm22 + ZBBase.or + ZBBase.sourcelsgxdm24 + ZBBase.or + ZBBase.sourcelsgxdm25 + ZBBase.rightbra + ZBBase.and + lsgxdm;
                    break;
                case "2":
                    datafilter = ZBBase.leftbra + ZBBase.sourcelsgxdm11 + ZBBase.or + ZBBase.sourcelsgxdm12 + ZBBase.or + ZBBase.sourcelsgxdm14 + ZBBase.rightbra + ZBBase.and + lsgxdm;
                    break;
                // This case is not reached from this class. The supplementary builder runs only
                // for Buildway true entries, and every one of those is "$1" or "$2".
                default:
                    break;
            }

            // Only slots 1 to 9 are ever written, so row 0 carries nothing above slot 9.
            double[] data = new double[number + 1];
            DataRow dr = null;
            if (DJDataTable[j1_2f2_all_z1_z2djname] != null)
            {
                // dr gathers rows whose source region is DQDM. drout gathers rows whose own region
                // is DQDM.
                string currentfilter = datafilter + ZBBase.and + ZBBase.leftbra + string.Format("sourcedqdm='{0}'", DQDM) + ZBBase.rightbra;
                DataRow[] sourcedrs = DJDataTable[j1_2f2_all_z1_z2djname].Select(currentfilter);
                dr = SumDataRow(sourcedrs);
            }

            //预算内其他院校（单位）举办学校投资补充
            DataRow drout = null;
            if (DJDataTable[j1_2f2_all_z1_z2djname] != null)
            {
                // drout is used only for the deductions in slot 9: item 6 for affiliation "1" and
                // item 7 for "2".
                string currentfilter = datafilter + ZBBase.and + ZBBase.leftbra + string.Format("dqdm='{0}'", DQDM) + ZBBase.rightbra;
                DataRow[] sourcedrs = DJDataTable[j1_2f2_all_z1_z2djname].Select(currentfilter);
                drout = SumDataRow(sourcedrs);
            }

            //预算外其他院校（单位）举办学校投资补充
            DataRow dr2out = null;
            // The out-of-budget supplement has no region condition and is filtered by source codes
            // and lsgxdm only.
            if (DJDataTable[j2_2f_all_z1_z2djname] != null)
            {
                DataRow[] sourcedrs = DJDataTable[j2_2f_all_z1_z2djname].Select(datafilter);
                dr2out = SumDataRow(sourcedrs);
            }

            DataRow drselfout = null;
            if (DJDataTable[j1_2djname] != null)
            {
                // drselfout reads j1_2 by lsgxdm alone, without the source codes, to supply items
                // 35 and 36 for slot 9.
                string currentfilter = ZBBase.leftbra + lsgxdm + ZBBase.rightbra;
                DataRow[] drs = DJDataTable[j1_2djname].Select(currentfilter);
                drselfout = SumDataRow(drs);
            }
            // Slot 9 is set before the early return below, so it is filled even when no source
            // rows match.
            switch (lsjbdm)
            {
                case "1":
                    //本年度国家财政部门经费总数：第35行-第36行
                    data[9] = GetRowData(drselfout, ZBBase.var_j1_2_35_1_var) - GetRowData(drselfout, ZBBase.var_j1_2_36_1_var) - GetRowData(drout, ZBBase.var_j1_2f2_6_1_var);
                    break;
                case "2":
                    // Affiliation "2" does not use item 35.
                    data[9] = GetRowData(drselfout, ZBBase.var_j1_2_36_1_var) - GetRowData(drout, ZBBase.var_j1_2f2_7_1_var);
                    break;
                default:
                    break;
            }

            // Slots 1 to 8 stay zero when neither the in-budget nor the out-of-budget supplement
            // matches.
            if (dr == null && dr2out == null)
            {
                return data;
            }

            //预算内年汇总实际拨入经费
            data[1] = GetRowData(dr, ZBBase.var_j1_2f2_3_1_var) + GetRowData(dr, ZBBase.var_j1_2f2_4_1_var) + GetRowData(dr, ZBBase.var_j1_2f2_5_1_var) + GetRowData(dr, ZBBase.var_j1_2f2_6_1_var) + GetRowData(dr, ZBBase.var_j1_2f2_7_1_var) + GetRowData(dr, ZBBase.var_j1_2f2_8_1_var) + GetRowData(dr2out, ZBBase.var_j2_2f_3_1_var) + GetRowData(dr2out, ZBBase.var_j2_2f_4_1_var) + GetRowData(dr2out, ZBBase.var_j2_2f_5_1_var) + GetRowData(dr2out, ZBBase.var_j2_2f_6_1_var) + GetRowData(dr2out, ZBBase.var_j2_2f_7_1_var);

            //预算内年汇总实际拨入经费中：教育事业费拨款
            data[2] = GetRowData(dr, ZBBase.var_j1_2f2_3_1_var) + GetRowData(dr2out, ZBBase.var_j2_2f_3_1_var);

            //预算内年汇总实际拨入经费中：政府性基金预算
            data[3] = GetRowData(dr, ZBBase.var_j1_2f2_4_1_var) + GetRowData(dr2out, ZBBase.var_j2_2f_4_1_var);

            //预算内年汇总实际拨入经费中：其他预算资金
            data[4] = GetRowData(dr, ZBBase.var_j1_2f2_5_1_var) + GetRowData(dr2out, ZBBase.var_j2_2f_5_1_var);

            //预算内年汇总实际拨入经费中：社会捐赠经费
            data[5] = GetRowData(dr, ZBBase.var_j1_2f2_6_1_var);

            //预算内年汇总实际拨入经费中：事业收入
            data[6] = GetRowData(dr, ZBBase.var_j1_2f2_7_1_var) + GetRowData(dr2out, ZBBase.var_j2_2f_6_1_var);

            //预算内年汇总实际拨入经费中：经营收入
            data[7] = GetRowData(dr, ZBBase.var_j1_2f2_8_1_var) + GetRowData(dr2out, ZBBase.var_j2_2f_7_1_var);

            //预算内年汇总实际拨入经费中：其他预算外资金
            data[8] = GetRowData(dr, ZBBase.var_j1_2f2_9_1_var) + GetRowData(dr2out, ZBBase.var_j2_2f_8_1_var);

            // Slot 1 equals the sum of slots 2 to 7, and slot 8 is outside it. Example: slots 2 to
            // 7 of 5, 0, 1, 2, 3 and 0 give slot 1 = 11, whatever slot 8 holds.
            return data;
        }

        /// <summary>
        /// 其他(自定义)
        /// </summary>
        /// <param name="name"></param>
        /// <param name="lsgxdm"></param>
        /// <param name="lsjbdm"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        private double[] CreateDataQita(string name, string lsgxdm, string lsjbdm, int number)
        {
            double[] data = new double[number + 1];
            // Codes 931 to 934, plus 941 when the affiliation is not "1", land in row 32 of z2_1_2
            // and z2_2. In z2_1_2f and z2_2f, these codes are folded into row 26 with other codes
            // instead.
            if (name == "z2_1_2" || name == "z2_2")
            {
                string datafilter = string.Empty;
                // Code 941 is included only when the affiliation is not "1".
                if (lsjbdm == "1")
                {
                    datafilter = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + ZBBase.xxlbdm931 + ZBBase.or + ZBBase.xxlbdm932 + ZBBase.or + ZBBase.xxlbdm933 + ZBBase.or + ZBBase.xxlbdm934 + ZBBase.rightbra;
                }
                else
                {
                    datafilter = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + ZBBase.xxlbdm931 + ZBBase.or + ZBBase.xxlbdm932 + ZBBase.or + ZBBase.xxlbdm933 + ZBBase.or + ZBBase.xxlbdm934 + ZBBase.or + ZBBase.xxlbdm941 + ZBBase.rightbra;
                }

                DataRow j2_2dr = null;
                DataRow j2_2fdr = null;

                if (DJDataTable[j2_2djname] != null)
                {
                    DataRow[] drs = DJDataTable[j2_2djname].Select(datafilter);
                    j2_2dr = SumDataRow(drs);
                }

                if (DJDataTable[j2_2fdjname] != null)
                {
                    DataRow[] drs = DJDataTable[j2_2fdjname].Select(datafilter);
                    j2_2fdr = SumDataRow(drs);
                }

                // The j5 and jb additions apply only to z2_1_2, the in-budget mirror of the
                // z2_1_2f case in CreateDataQTbylsgxdm_xxlbdm_cxfldm.
                if (name == "z2_1_2")
                {
                    if (j5DataTable != null && j5DataTable.Rows.Count > 0)
                    {
                        if (lsjbdm == "1")
                        {
                            data[10] = ToDouble(j5DataTable.Rows[0][ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_16_1_var)]);
                        }
                        else if (lsjbdm == "2")
                        {
                            data[10] = ToDouble(j5DataTable.Rows[0][ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_20_1_var)]);
                        }
                    }

                    if (jbDataTable != null)
                    {
                        string jbdm = lsjbdm.Equals("1") ? "12" : "22";
                        DataRow dr = GetDataRow(jbDataTable, jbdm);
                        if (dr != null)
                        {
                            data[5] += ToDouble(dr[ZBBase.GetDataColumnNameByVariable(ZBBase.var_jb1_3_1_var)]) - ToDouble(dr[ZBBase.GetDataColumnNameByVariable(ZBBase.var_jb1_4_1_var)]);
                            data[9] += ToDouble(dr[ZBBase.GetDataColumnNameByVariable(ZBBase.var_jb1_1_1_var)]) - ToDouble(dr[ZBBase.GetDataColumnNameByVariable(ZBBase.var_jb1_2_1_var)]);
                        }
                    }
                }

                if (j2_2dr != null || j2_2fdr != null)
                {
                    //预算内院校教育经费
                    data[5] += GetRowData(j2_2dr, ZBBase.var_j2_2_3_1_var) + GetRowData(j2_2fdr, ZBBase.var_j2_2f_3_1_var);

                    //预算内院校政府性基金预算
                    data[6] = GetRowData(j2_2dr, ZBBase.var_j2_2_4_1_var) + GetRowData(j2_2fdr, ZBBase.var_j2_2f_4_1_var);

                    //预算内院校其他预算资金
                    data[7] = GetRowData(j2_2dr, ZBBase.var_j2_2_5_1_var) + GetRowData(j2_2fdr, ZBBase.var_j2_2f_5_1_var);

                    //预算内院校社会捐赠经费
                    data[10] += GetRowData(j2_2dr, ZBBase.var_j2_2_6_1_var) + GetRowData(j2_2fdr, ZBBase.var_j2_2f_6_1_var);

                    //预算内院校事业收入
                    data[11] = GetRowData(j2_2dr, ZBBase.var_j2_2_7_1_var) + GetRowData(j2_2fdr, ZBBase.var_j2_2f_7_1_var);

                    //预算内院校经营收入
                    data[12] = GetRowData(j2_2dr, ZBBase.var_j2_2_8_1_var) + GetRowData(j2_2fdr, ZBBase.var_j2_2f_8_1_var);
                    //预算内院校附属单位上缴收入
                    if (name == "z2_2" || name == "z2_2f")
                    {
                        // Because name is z2_1_2 or z2_2 here, slot 13 is set only for z2_2, slot
                        // 14 always takes calculate1 plus item 20, and slot 16 stays zero.
                        data[13] = GetRowData(j2_2dr, ZBBase.var_j2_2_21_1_var);
                    }
                    else
                    {
                        data[15] = 0;
                    }

                    //其他政府办学经费
                    if (name == "z2_3" || name == "z2_3f")
                    {
                        data[14] = 0;
                    }
                    else
                    {
                        data[14] = GetRowData(j2_2dr, ZBBase.var_j2_2_calculate1_var) + GetRowData(j2_2dr, ZBBase.var_j2_2_20_1_var);
                    }

                    //三为省外其他院校（单位）投资经费
                    if (name == "z2_3" || name == "z2_3f")
                    {
                        data[16] = GetRowData(j2_2dr, ZBBase.var_j2_2_21_1_var);
                    }
                    else
                    {
                        data[18] = 0;
                    }

                    //银行存款和库存现金
                    data[17] = GetRowData(j2_2dr, ZBBase.var_j2_2_18_1_var);

                    //短期投资
                    data[18] = GetRowData(j2_2dr, ZBBase.var_j2_2_19_1_var);

                    //应收未收经费
                    data[19] = GetRowData(j2_2dr, ZBBase.var_j2_2_9_1_var);

                    //预付款
                    data[20] = GetRowData(j2_2dr, ZBBase.var_j2_2_10_1_var);

                    //结余合计
                    if (name == "z2_3" || name == "z2_3f")
                    {
                        data[21] = GetRowData(j2_2dr, ZBBase.var_j2_2_13_1_var) + GetRowData(j2_2dr, ZBBase.var_j2_2_15_1_var) - GetRowData(j2_2dr, ZBBase.var_j2_2_16_1_var) - GetRowData(j2_2dr, ZBBase.var_j2_2_18_1_var) + GetRowData(j2_2dr, ZBBase.var_j2_2_calculate1_var);
                    }
                    else
                    {
                        data[21] = GetRowData(j2_2dr, ZBBase.var_j2_2_13_1_var) + GetRowData(j2_2dr, ZBBase.var_j2_2_15_1_var) - GetRowData(j2_2dr, ZBBase.var_j2_2_16_1_var) - GetRowData(j2_2dr, ZBBase.var_j2_2_18_1_var) - GetRowData(j2_2dr, ZBBase.var_j2_2_20_1_var);
                    }

                    //本年汇总国家财政部门经费
                    data[22] = GetRowData(j2_2dr, ZBBase.var_j2_2_11_1_var);

                    //本年小计省级财政部门经费
                    data[24] = GetRowData(j2_2dr, ZBBase.var_j2_2_17_1_var);

                    //本年支出合计
                    data[25] = GetRowData(j2_2dr, ZBBase.var_j2_2_22_1_var);

                    //本年支出工资福利支出
                    data[26] = GetRowData(j2_2dr, ZBBase.var_j2_2_23_1_var);

                    //本年支出商品和服务支出
                    data[28] = GetRowData(j2_2dr, ZBBase.var_j2_2_24_1_var);

                    //本年支出资本性支出
                    data[30] = GetRowData(j2_2dr, ZBBase.var_j2_2_25_1_var);

                    //本年支出其他资本性支出
                    data[31] = GetRowData(j2_2dr, ZBBase.var_j2_2_26_1_var);

                    //本年支出其他政府办学支出
                    data[32] = GetRowData(j2_2dr, ZBBase.var_j2_2_27_1_var);

                    //省外高校在本地投资办学所支出经费合计
                    data[33] = GetRowData(j2_2dr, ZBBase.var_j2_2_28_1_var);

                    //省外高校在本地投资办学所支出其中位基本建设支出经费
                    data[34] = GetRowData(j2_2dr, ZBBase.var_j2_2_29_1_var);
                    data[35] = GetRowData(j2_2dr, ZBBase.var_j2_2_30_1_var);
                    data[36] = GetRowData(j2_2dr, ZBBase.var_j2_2_31_1_var);
                                      
                }

                // The totals are computed whenever the name qualifies, so the j5 and jb figures
                // still reach slot 1 when no j2 rows match.
                data[4] = data[5] + data[6] + data[7];
                data[8] = data[9] + data[10];
                data[3] = data[4] + data[8];
                data[2] = data[3] + data[11] + data[13] + data[14] + data[15];
                data[1] = data[2] + data[16] + data[17] + data[19] + data[21];
            }

            // For any other name, every slot is returned as zero.
            return data;
        }

        //终版数据获取
        protected override bool GetZBDataFinal()
        {
            // This replaces the instance's build maps with the Final maps. Any later run on the
            // same instance walks the Final entries, not the ones set in the constructor.
            ZbbuildinfoZ = ZbbuildinfoZlocalFinal;
            DataTable dt;
            foreach (var item in ZbbuildinfoZ.Keys)
            {
                dt = null;
                // There is no Buildway test here. Every Final entry is added up from tables
                // already in DataSave, including ones added earlier in this same loop, such as
                // z2_1$1 before z2$1.
                if (!CreateTable(ZbbuildinfoZ[item].Tablenamedetial, Znum, out dt))
                {
                    return false;
                }

                // DataSave must already exist. In this class only GetZBData_ex assigns it, so that
                // pass must run first on the same instance.
                if (!CreateDataByAdd(ZbbuildinfoZ[item].Tablenamedetial, ZbbuildinfoZ[item].Lsjbdm, Znum, ZbbuildinfoZ[item].Addtablename, ref dt))
                {
                    return false;
                }
                if (dt == null)
                {
                    return false;
                }
                // DataSave.Add throws on a duplicate key, and this method has no catch. Every key
                // in the Final maps must differ from every key already stored by the first pass.
                DataSave.Add(ZbbuildinfoZ[item].Tablenamedetial + '$' + ZbbuildinfoZ[item].Lsjbdm, dt);
            }

            DataTable dtf;
            // ZbbuildinfoZF is switched only after the in-budget loop ends. An early false
            // therefore leaves the first-pass out-of-budget map in place on this instance.
            ZbbuildinfoZF = ZbbuildinfoZFlocalFinal;
            foreach (var item in ZbbuildinfoZF.Keys)
            {
                dtf = null;
                if (!CreateTable(ZbbuildinfoZF[item].Tablenamedetial, Znumf, out dtf))
                {
                    return false;
                }
                if (!CreateDataByAdd(ZbbuildinfoZF[item].Tablenamedetial, ZbbuildinfoZF[item].Lsjbdm, Znumf, ZbbuildinfoZF[item].Addtablename, ref dtf))
                {
                    return false;
                }
                if (dtf == null)
                {
                    return false;
                }
                DataSave.Add(ZbbuildinfoZF[item].Tablenamedetial + '$' + ZbbuildinfoZF[item].Lsjbdm, dtf);
            }
            return true;
        }

        //省地级终版数据获取
        protected override bool GetZBProvinceCityDataFinal()
        {
            // This uses the same Final maps and the same add-only build as GetZBDataFinal. The
            // same rule applies: DataSave must already hold the first-pass tables.
            ZbbuildinfoZ = ZbbuildinfoZlocalFinal;
            // The loop bodies match those of GetZBDataFinal line for line. A change to one must be
            // copied to the other for the two to keep producing the same tables.
            DataTable dt;
            foreach (var item in ZbbuildinfoZ.Keys)
            {
                dt = null;
                if (!CreateTable(ZbbuildinfoZ[item].Tablenamedetial, Znum, out dt))
                {
                    return false;
                }
                if (!CreateDataByAdd(ZbbuildinfoZ[item].Tablenamedetial, ZbbuildinfoZ[item].Lsjbdm, Znum, ZbbuildinfoZ[item].Addtablename, ref dt))
                {
                    return false;
                }
                if (dt == null)
                {
                    return false;
                }
                // A key clash with an earlier pass throws here rather than returning false.
                DataSave.Add(ZbbuildinfoZ[item].Tablenamedetial + '$' + ZbbuildinfoZ[item].Lsjbdm, dt);
            }

            DataTable dtf;
            // As in GetZBDataFinal, this switch happens only after the in-budget loop succeeds.
            ZbbuildinfoZF = ZbbuildinfoZFlocalFinal;
            foreach (var item in ZbbuildinfoZF.Keys)
            {
                dtf = null;
                if (!CreateTable(ZbbuildinfoZF[item].Tablenamedetial, Znumf, out dtf))
                {
                    return false;
                }
                if (!CreateDataByAdd(ZbbuildinfoZF[item].Tablenamedetial, ZbbuildinfoZF[item].Lsjbdm, Znumf, ZbbuildinfoZF[item].Addtablename, ref dtf))
                {
                    return false;
                }
                if (dtf == null)
                {
                    return false;
                }
                DataSave.Add(ZbbuildinfoZF[item].Tablenamedetial + '$' + ZbbuildinfoZF[item].Lsjbdm, dtf);
            }
            return true;
        }
    }
}
