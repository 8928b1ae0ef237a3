/*
 * Builds the tables of report z4 for one region code (DQDM) and stores each finished DataTable in
 * DataSave under the key "table$lsjbdm". It reads detail tables through dalzb, splits their
 * columns by category filters, and sums the parts. The static constructor sets up four plans of
 * ZBInfodetial entries. The two first-phase plans hold entries that are either read from detail
 * rows or added up from other tables. The two Final plans hold entries that all add up tables
 * already saved. GetZBData_ex must run first: it loads DJDataTable, picks j5DataTable and
 * jbDataTable, and builds the first-phase tables; GetZBDataFinal and GetZBProvinceCityDataFinal
 * then switch the plan fields to the Final dictionaries and add their sum tables to the same
 * DataSave.
 */
using System.Collections.Generic;
using System.Data;
using System;
using System.Linq;
using log4net;

namespace Beldevo.Year_2017_Rep.View.zbsc
{
    /// <summary>
    /// Each instance serves one region code. The plans are the shared static dictionaries below;
    /// the working tables are base fields plus the two DataTable fields declared here.
    /// </summary>
    public class Z4 : ZBBase
    {
        /// <summary>
        /// Per-instance log4net logger; only the catch block in GetZBData_ex writes to it.
        /// </summary>
        private ILog log = log4net.LogManager.GetLogger(typeof(Z4));
        /// <summary>
        /// First-phase plan for the ZbbuildinfoZ side, filled once by the static constructor and
        /// shared by every Z4. Keys are the table name and lsjbdm joined by '$'.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocal;
        /// <summary>
        /// First-phase plan for the ZbbuildinfoZF side: the same entries as ZbbuildinfoZlocal with
        /// an f after each table name, built with Znumf columns instead of Znum.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZFlocal;
        /// <summary>
        /// Second-phase plan for the ZbbuildinfoZ side. Every entry is a sum of tables that the
        /// first phase, or an earlier entry here, has already produced.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocalFinal;
        /// <summary>
        /// Second-phase plan for the ZbbuildinfoZF side, mirroring ZbbuildinfoZlocalFinal with the
        /// f names.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZFlocalFinal;
        /// <summary>
        /// Extra table chosen in GetZBData_ex by region level and mode. When it is not null,
        /// CreateDataQita reads its first row into column 69. On a new instance it stays null if no
        /// branch selects it.
        /// </summary>
        private DataTable j5DataTable;
        /// <summary>
        /// Extra table chosen in GetZBData_ex. CreateDataQita looks up a row in it by "12" or "22"
        /// and folds four of that row's columns into column 69.
        /// </summary>
        private DataTable jbDataTable;

        /// <summary>
        /// Runs once before Z4 is first used and fixes the build order. Within each dictionary, a
        /// sum entry is added after the entries it lists. The Final dictionaries list only
        /// first-phase tables or earlier Final entries. So every source is produced before the sum
        /// that names it, and a new entry has to keep that rule.
        /// </summary>
        static Z4()
        {
            ZbbuildinfoZlocal = new Dictionary<string, ZBInfodetial>();
            // Entries flagged true go through CreateDataZ with their lsgxdm filter; entries
            // flagged false go through CreateDataByAdd with their list of table keys. Each detail
            // table gets one entry for lsjbdm "1" and one for "2".
            ZbbuildinfoZlocal.Add("z4_1_1$1", new ZBInfodetial("z4_1_1", "1", lsgxdm11, true));
            ZbbuildinfoZlocal.Add("z4_1_1$2", new ZBInfodetial("z4_1_1", "2", lsgxdm21, true));
            ZbbuildinfoZlocal.Add("z4_1_2$1", new ZBInfodetial("z4_1_2", "1", lsgxdm12, true));
            ZbbuildinfoZlocal.Add("z4_1_2$2", new ZBInfodetial("z4_1_2", "2", lsgxdm22, true));
            ZbbuildinfoZlocal.Add("z4_2$1", new ZBInfodetial("z4_2", "1", lsgxdm14, true));
            ZbbuildinfoZlocal.Add("z4_2$2", new ZBInfodetial("z4_2", "2", lsgxdm24, true));
            // z4_3 has only an lsjbdm "2" entry, so there is no z4_3$1 or z4_3$0. Only z4$2 in the
            // Final plan takes z4_3 in.
            ZbbuildinfoZlocal.Add("z4_3$2", new ZBInfodetial("z4_3", "2", lsgxdm25, true));
            //合计数据
            List<string> six = new List<string>();
            six.Add("z4_1_1$2");
            six.Add("z4_1_1$1");
            // Total for lsjbdm "0", built by CreateDataByAdd from the two z4_1_1 tables listed.
            // z4_1_2 gets its "$0" total only in the Final plan.
            ZbbuildinfoZlocal.Add("z4_1_1$0", new ZBInfodetial("z4_1_1", "0", six, false));
            six.Clear();
            six.Add("z4_2$2");
            six.Add("z4_2$1");
            // Total of z4_2 over its two lsjbdm tables.
            ZbbuildinfoZlocal.Add("z4_2$0", new ZBInfodetial("z4_2", "0", six, false));
            six.Clear();




            // The same seven detail entries and two totals as above, with f appended to every
            // table name. The lsgxdm filters match their counterparts one for one.
            ZbbuildinfoZFlocal = new Dictionary<string, ZBInfodetial>();
            ZbbuildinfoZFlocal.Add("z4_1_1f$1", new ZBInfodetial("z4_1_1f", "1", lsgxdm11, true));
            ZbbuildinfoZFlocal.Add("z4_1_1f$2", new ZBInfodetial("z4_1_1f", "2", lsgxdm21, true));
            ZbbuildinfoZFlocal.Add("z4_1_2f$1", new ZBInfodetial("z4_1_2f", "1", lsgxdm12, true));
            ZbbuildinfoZFlocal.Add("z4_1_2f$2", new ZBInfodetial("z4_1_2f", "2", lsgxdm22, true));
            ZbbuildinfoZFlocal.Add("z4_2f$1", new ZBInfodetial("z4_2f", "1", lsgxdm14, true));
            ZbbuildinfoZFlocal.Add("z4_2f$2", new ZBInfodetial("z4_2f", "2", lsgxdm24, true));
            ZbbuildinfoZFlocal.Add("z4_3f$2", new ZBInfodetial("z4_3f", "2", lsgxdm25, true));
            //合计数据
            six.Add("z4_1_1f$2");
            six.Add("z4_1_1f$1");
            ZbbuildinfoZFlocal.Add("z4_1_1f$0", new ZBInfodetial("z4_1_1f", "0", six, false));
            six.Clear();
            six.Add("z4_2f$2");
            six.Add("z4_2f$1");
            ZbbuildinfoZFlocal.Add("z4_2f$0", new ZBInfodetial("z4_2f", "0", six, false));
            six.Clear();
            //本科合到总表 大专数据合到另一个总表
            ZbbuildinfoZlocalFinal = new Dictionary<string, ZBInfodetial>();
            six.Add("z4_1_2$2");
            six.Add("z4_1_2$1");
            // First Final entry: the z4_1_2 total, placed here rather than in the first phase;
            // z4_1_1 and z4_2 have their totals above.
            ZbbuildinfoZlocalFinal.Add("z4_1_2$0", new ZBInfodetial("z4_1_2", "0", six, false));
            six.Clear();

            six.Add("z4_1_1$2");
            six.Add("z4_1_2$2");
            // z4_1 joins its two parts per lsjbdm: z4_1$2 = z4_1_1$2 + z4_1_2$2, and z4_1$1 below
            // does the same for "1".
            ZbbuildinfoZlocalFinal.Add("z4_1$2", new ZBInfodetial("z4_1", "2", six, false));
            six.Clear();
            six.Add("z4_1_1$1");
            six.Add("z4_1_2$1");
            ZbbuildinfoZlocalFinal.Add("z4_1$1", new ZBInfodetial("z4_1", "1", six, false));
            six.Clear();
            six.Add("z4_1$1");
            six.Add("z4_1$2");
            // z4_1$0 adds the two z4_1 tables built just above, so it must stay after them.
            ZbbuildinfoZlocalFinal.Add("z4_1$0", new ZBInfodetial("z4_1", "0", six, false));
            six.Clear();
            six.Add("z4_1$2");
            six.Add("z4_2$2");
            six.Add("z4_3$2");
            // Total for lsjbdm "2" over z4_1, z4_2 and z4_3.
            ZbbuildinfoZlocalFinal.Add("z4$2", new ZBInfodetial("z4", "2", six, false));
            six.Clear();
            six.Add("z4_1$1");
            six.Add("z4_2$1");
            // Total for lsjbdm "1". z4_3 has no "1" table, so only z4_1 and z4_2 are listed. The
            // dictionary key here is "z4", but DataSave keys come from the entry's table name and
            // lsjbdm, so the table is saved as "z4$1", the name that z4$0 lists.
            ZbbuildinfoZlocalFinal.Add("z4", new ZBInfodetial("z4", "1", six, false));
            six.Clear();
            six.Add("z4$1");
            six.Add("z4$2");
            // Overall total from z4$1 and z4$2, closing the chain z4_1_x to z4_1 to z4.
            ZbbuildinfoZlocalFinal.Add("z4$0", new ZBInfodetial("z4", "0", six, false));
            six.Clear();
            //本科合到总表 大专数据合到另一个总表
            ZbbuildinfoZFlocalFinal = new Dictionary<string, ZBInfodetial>();
            six.Add("z4_1_2f$2");
            six.Add("z4_1_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z4_1_2f$0", new ZBInfodetial("z4_1_2f", "0", six, false));
            six.Clear();
            six.Add("z4_1_1f$2");
            six.Add("z4_1_2f$2");
            ZbbuildinfoZFlocalFinal.Add("z4_1f$2", new ZBInfodetial("z4_1f", "2", six, false));
            six.Clear();
            six.Add("z4_1_1f$1");
            six.Add("z4_1_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z4_1f$1", new ZBInfodetial("z4_1f", "1", six, false));
            six.Clear();
            six.Add("z4_1f$1");
            six.Add("z4_1f$2");
            ZbbuildinfoZFlocalFinal.Add("z4_1f$0", new ZBInfodetial("z4_1f", "0", six, false));
            six.Clear();
            six.Add("z4_1f$2");
            six.Add("z4_2f$2");
            six.Add("z4_3f$2");
            ZbbuildinfoZFlocalFinal.Add("z4f$2", new ZBInfodetial("z4f", "2", six, false));
            six.Clear();
            six.Add("z4_1f$1");
            six.Add("z4_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z4f$1", new ZBInfodetial("z4f", "1", six, false));
            six.Clear();
            six.Add("z4f$1");
            six.Add("z4f$2");
            ZbbuildinfoZFlocalFinal.Add("z4f$0", new ZBInfodetial("z4f", "0", six, false));
        }

        /// <summary>
        /// Passes every argument to ZBBase unchanged; dwdm may be left null.
        /// </summary>
        public Z4(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef, string dwdm = null)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef, dwdm)
        {
            ZBBH = "z4";
            // Points the base plan fields at the first-phase dictionaries. GetZBData_ex iterates
            // these, and the Final methods later overwrite them on this instance.
            ZbbuildinfoZ = ZbbuildinfoZlocal;
            ZbbuildinfoZF = ZbbuildinfoZFlocal;

        }

        /// <summary>
        /// Builds all first-phase tables. It loads the four detail tables and chooses j5DataTable
        /// and jbDataTable, which only CreateDataQita uses. It then creates and fills every
        /// ZbbuildinfoZ table with Znum columns and every ZbbuildinfoZF table with Znumf columns,
        /// adding each to a fresh DataSave. A false step, a null table or an exception ends the
        /// method with false, and DataSave keeps only the tables made up to that point.
        /// </summary>
        protected override bool GetZBData_ex()
        {
            try
            {
                //j_1_3 j_2_3 j_jb
                if (!GetJBDJData())
                {
                    // GetJBDJData ends with return true, so problems there surface as exceptions
                    // and land in the catch below.
                    return false;
                }

                // When a school or xiangji filter level is set, j5 is considered only for region
                // codes ending in "000099C". The level-based branches below are then skipped
                // entirely.
                if(!string.IsNullOrEmpty(ZBBase.SchoolOrXiangjiGuoLuLevel))
                {
                    // County-summary mode (IsXZHZ) also requires IsMatchedXian to accept the
                    // region; otherwise j5DataTable is left as it is.
                    if (DQDM.EndsWith("000099C"))
                    {
                        if (IsXZHZ)
                        {
                            if (dalzb.IsMatchedXian(DQDM, XZQH, SXMZ, GMLQ,BJSX, JJSX, LPTK, DQBS))
                            {
                                // SelectJ5 takes the first two characters of DQDM; county-summary
                                // mode narrows it further by LsgxdmsXzhz.
                                j5DataTable = dalzb.SelectJ5(DQDM.Substring(0, 2), LsgxdmsXzhz);
                            }
                        }
                        else
                        {
                            // Plain mode reads j5 for the whole two-character prefix.
                            j5DataTable = dalzb.SelectJ5(DQDM.Substring(0, 2));
                        }
                    }
                }
                //j5表
                else if (DQDM.EndsWith("0000000"))//是省或者直辖市
                {
                    // Codes ending in seven zeros count as province or municipality level.
                    // County-summary mode with a matching region uses the narrowed j5, and
                    // anything else uses the plain one.
                    if (IsXZHZ && dalzb.IsMatchedXian(DQDM, XZQH, SXMZ, GMLQ,BJSX, JJSX, LPTK, DQBS))//县中汇总
                    {
                        j5DataTable = dalzb.SelectJ5(DQDM.Substring(0, 2), LsgxdmsXzhz);
                    }
                    else//省
                    {
                        j5DataTable = dalzb.SelectJ5(DQDM.Substring(0, 2));
                    }
                }
                else if (ZBBase.GuoLulevel == "0")//直辖市
                {
                    // Level "0": county-summary mode with a matching region uses the narrowed j5,
                    // and plain mode uses the full prefix. County-summary mode without a match
                    // leaves j5DataTable unset.
                    if (IsXZHZ && dalzb.IsMatchedXian(DQDM, XZQH, SXMZ, GMLQ,BJSX, JJSX, LPTK, DQBS))//县中汇总
                    {
                        j5DataTable = dalzb.SelectJ5(DQDM.Substring(0, 2), LsgxdmsXzhz);
                    }
                    else if (!IsXZHZ)//直辖市
                    {
                        j5DataTable = dalzb.SelectJ5(DQDM.Substring(0, 2));
                    }
                }
                else if (ZBBase.GuoLulevel == "0" || ZBBase.GuoLulevel == "1")//直辖市
                {
                    // Here j5 is loaded only when DQDM is exactly one of these four two-character
                    // codes; any other code leaves j5DataTable unset.
                    if (DQDM == "11" || DQDM == "12" || DQDM == "31" || DQDM == "50")
                    {
                        j5DataTable = dalzb.SelectJ5(DQDM.Substring(0, 2));
                    }
                }
                // jb is chosen independently of j5. This branch serves level 2 without a school or
                // xiangji filter level: county-summary mode passes the county criteria and
                // LsgxdmsXzhz.
                if (LevelNumber == 2 && string.IsNullOrEmpty(ZBBase.SchoolOrXiangjiGuoLuLevel))//区县级或者县中汇总
                {
                    if (IsXZHZ)
                    {
                        jbDataTable = dalzb.SelectJB(DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS, LsgxdmsXzhz);
                    }
                    else
                    {
                        // Plain mode passes DQDM with every filter null.
                        jbDataTable = dalzb.SelectJB(DQDM, null, null, null, null,null,null,null, null);
                    }
                }
                else if (ZBBase.GuoLulevel == "0" || ZBBase.GuoLulevel == "1")//直辖市
                {
                    // Levels "0" and "1" read jb for DQDM alone.
                    jbDataTable = dalzb.SelectJB(DQDM);
                }
                else if (DQDM.EndsWith("99A") || (LevelNumber == 2 && !DQDM.EndsWith("0000")))//T4 教研室 或者 区县级
                {
                    // Codes ending in "99A", and level-2 codes not ending in "0000", use the
                    // flagged SelectJB overload. When no branch matches, jbDataTable keeps
                    // whatever value it already had.
                    jbDataTable = dalzb.SelectJB(DQDM, true);
                }
                // A new DataSave is created on each run. DataSave.Add throws on a repeated key,
                // which the catch turns into false. So keys built from table name and lsjbdm must
                // be unique across both first-phase plans and the Final plans added later.
                DataSave = new Dictionary<string, DataTable>();
                foreach (string key in ZbbuildinfoZ.Keys)
                {
                    DataTable dt = null;
                    // CreateTable makes an empty table with Znum columns for this name; a false
                    // result stops the whole build.
                    if (!CreateTable(ZbbuildinfoZ[key].Tablenamedetial, Znum, out dt))
                    {
                        return false;
                    }
                    // Buildway true fills the table from detail rows through CreateDataZ using the
                    // entry's lsgxdm. False adds up the already saved tables named in
                    // Addtablename.
                    if (ZbbuildinfoZ[key].Buildway)
                    {
                        if (!CreateDataZ(ZbbuildinfoZ[key].Tablenamedetial, ZbbuildinfoZ[key].Lsjbdm, Znum, ZbbuildinfoZ[key].Lsgxdm, ref dt))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!CreateDataByAdd(ZbbuildinfoZ[key].Tablenamedetial, ZbbuildinfoZ[key].Lsjbdm, Znum, ZbbuildinfoZ[key].Addtablename, ref dt))
                        {
                            return false;
                        }
                    }
                    // Catches a helper that returned true without producing a table.
                    if (dt == null)
                    {
                        return false;
                    }
                    // Saved as name$lsjbdm, e.g. "z4_1_1$2", which is the same form the sum
                    // entries use to name their sources.
                    DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial + '$' + ZbbuildinfoZ[key].Lsjbdm, dt);
                }
                // Same loop for the ZbbuildinfoZF plan, with Znumf columns.
                foreach (string key in ZbbuildinfoZF.Keys)
                {
                    DataTable dt = null;
                    if (!CreateTable(ZbbuildinfoZF[key].Tablenamedetial, Znumf, out dt))
                    {
                        return false;
                    }
                    if (ZbbuildinfoZF[key].Buildway)
                    {
                        // CreateDataZF applies the shorter row layout of the f tables.
                        if (!CreateDataZF(ZbbuildinfoZF[key].Tablenamedetial, ZbbuildinfoZF[key].Lsjbdm, Znumf, ZbbuildinfoZF[key].Lsgxdm, ref dt))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!CreateDataByAdd(ZbbuildinfoZF[key].Tablenamedetial, ZbbuildinfoZF[key].Lsjbdm, Znumf, ZbbuildinfoZF[key].Addtablename, ref dt))
                        {
                            return false;
                        }
                    }
                    if (dt == null)
                    {
                        return false;
                    }
                    DataSave.Add(ZbbuildinfoZF[key].Tablenamedetial + '$' + ZbbuildinfoZF[key].Lsjbdm, dt);
                }
                return true;
            }
            catch (Exception e3)
            {
                // Any exception is logged and reported as false. This includes indexing the first
                // row of an empty j5DataTable and a duplicate DataSave key.
                log.Error("获取综4表数据出现错误", e3);
                return false;
            }
            finally
            {
                // Runs on every exit, success or not. ClearJtable resets the base working tables,
                // and the rows of j5DataTable and jb1table are cleared. DataSave is left in place
                // for the Final methods.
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
        /// Loads the detail tables for DQDM and registers them in DJDataTable under their name
        /// fields. The CreateData helpers index DJDataTable by these four keys, so this must run
        /// before them.
        /// </summary>
        private bool GetJBDJData()
        {

            //j_1_3 j_2_3 j_jb
            if (!string.IsNullOrEmpty(ZBBase.SchoolOrXiangjiGuoLuLevel))//学校表 或向量表
            {
                // A nine-character code whose last seven, or last five, characters are zeros
                // (shaped like "xx0000000" or "xxxx00000") reads only j1_3 and j2_3. j1_3f2table
                // and j2_3ftable are not reassigned here. Length is tested first, so the Substring
                // calls cannot run past the end.
                if (DQDM.Length == 9 && (DQDM.Substring(2, 7) == "0000000" || DQDM.Substring(4, 5) == "00000"))
                {
                    j1_3table = dalzb.SelectDJB(j1_3djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                    j2_3table = dalzb.SelectDJB(j2_3djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                }
                else
                {
                    // Any other code under a school or xiangji filter level reads all four tables.
                    j1_3table = dalzb.SelectDJB(j1_3djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                    j1_3f2table = dalzb.SelectDJB(j1_3f2dj_z4name, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                    j2_3table = dalzb.SelectDJB(j2_3djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                    j2_3ftable = dalzb.SelectDJB(j2_3fdj_z4name, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                }
            }
            else//非学校表
            {
                // Without a school or xiangji filter level, all four tables are read.
                j1_3table = dalzb.SelectDJB(j1_3djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM); ;
                j1_3f2table = dalzb.SelectDJB(j1_3f2dj_z4name, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                j2_3table = dalzb.SelectDJB(j2_3djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                j2_3ftable = dalzb.SelectDJB(j2_3fdj_z4name, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
            }
            // Rebuilt on each call. A null table is stored as null, and the CreateData helpers
            // skip null entries. Add would throw if two of the name fields were equal.
            DJDataTable = new Dictionary<string, DataTable>();
            DJDataTable.Add(j1_3djname, j1_3table);
            DJDataTable.Add(j1_3f2dj_z4name, j1_3f2table);
            DJDataTable.Add(j2_3djname, j2_3table);
            DJDataTable.Add(j2_3fdj_z4name, j2_3ftable);
            return true;
        }
        /// <summary>
        /// Fills one ZbbuildinfoZ table for one lsjbdm and lsgxdm. Each Addrow writes a computed
        /// column array into a numbered row: rows 4 to 7 come from j1_3 detail, and rows 9 to 32
        /// from j2_3 detail, some narrowed by cxfldmnot11. Subtotal rows are then filled from those
        /// rows by AddByrow. The method always returns true.
        /// </summary>
        private bool CreateDataZ(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {

            // The rows skipped by Addrow here (1, 2, 3, 8, 14, 15, 21 and 25) are exactly the
            // subtotal rows filled at the end.
            Addrow(ref dt, this.CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm111, number), lsjbdm, 4);

            // Two codes joined through the or fragment form one filter, so row 5 covers xxlbdm112
            // and xxlbdm113, and row 6 repeats the xxlbdm113 part alone.
            Addrow(ref dt, this.CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm112 + or + xxlbdm113, number), lsjbdm, 5);

            Addrow(ref dt, this.CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm113, number), lsjbdm, 6);

            Addrow(ref dt, this.CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm12, number), lsjbdm, 7);

            // Passing string.Empty as cxfldm means no third filter clause is added.
            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm21, string.Empty, number), lsjbdm, 9);

            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, string.Empty, number), lsjbdm, 10);

            // Row 11 is row 10 narrowed by cxfldmnot11. Rows 17, 19, 23 and 29 below are narrowed
            // the same way from the row just before each.
            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, cxfldmnot11, number), lsjbdm, 11);

            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm23, string.Empty, number), lsjbdm, 12);

            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm24, string.Empty, number), lsjbdm, 13);

            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, string.Empty, number), lsjbdm, 16);

            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, cxfldmnot11, number), lsjbdm, 17);

            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + or + xxlbdm416, string.Empty, number), lsjbdm, 18);

            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + or + xxlbdm416, cxfldmnot11, number), lsjbdm, 19);

            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm42, string.Empty, number), lsjbdm, 20);

            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, string.Empty, number), lsjbdm, 22);

            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, cxfldmnot11, number), lsjbdm, 23);

            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm62, string.Empty, number), lsjbdm, 24);

            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm71, string.Empty, number), lsjbdm, 26);

            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm72, string.Empty, number), lsjbdm, 27);

            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, string.Empty, number), lsjbdm, 28);

            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, cxfldmnot11, number), lsjbdm, 29);

            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm91, string.Empty, number), lsjbdm, 30);

            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm92, string.Empty, number), lsjbdm, 31);

            // Only z4_1_2 builds row 32 through CreateDataQita, which adds the j5 and jb amounts
            // into column 69. Every other detail table uses the plain j2_3 lookup.
            if (name == "z4_1_2")
            {
                Addrow(ref dt, this.CreateDataQita(name, lsgxdm, xxlbdm931 + or + xxlbdm932 + or + xxlbdm933 + or + xxlbdm934 + or + xxlbdm941, lsjbdm, number), lsjbdm, 32);
            }
            else
            {
                Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm931 + or + xxlbdm932 + or + xxlbdm933 + or + xxlbdm934 + or + xxlbdm941, string.Empty, number), lsjbdm, 32);
            }


            // Subtotals, run in dependency order: row 3 before row 2, row 15 before row 14, and
            // all of them before row 1. The narrowed rows 6, 11, 17, 19, 23 and 29 are left out of
            // every sum, since each lies within the row above it.
            List<int> srcrow = new List<int>();
            srcrow.Add(4);
            srcrow.Add(5);
            // Row 3 = row 4 + row 5.
            AddByrow(ref dt, 3, lsjbdm, srcrow);
            srcrow.Clear();
            srcrow.Add(16);
            srcrow.Add(18);
            // Row 15 = row 16 + row 18, which has to exist before row 14 uses it.
            AddByrow(ref dt, 15, lsjbdm, srcrow);
            srcrow.Clear();
            srcrow.Add(3);
            srcrow.Add(7);
            // Row 2 = row 3 + row 7, so row 3 must already be summed.
            AddByrow(ref dt, 2, lsjbdm, srcrow);
            srcrow.Clear();
            srcrow.Add(9);
            srcrow.Add(10);
            srcrow.Add(12);
            srcrow.Add(13);
            // Row 8 = rows 9, 10, 12 and 13.
            AddByrow(ref dt, 8, lsjbdm, srcrow);
            srcrow.Clear();
            srcrow.Add(15);
            srcrow.Add(20);
            // Row 14 = row 15 + row 20.
            AddByrow(ref dt, 14, lsjbdm, srcrow);
            srcrow.Clear();
            srcrow.Add(22);
            srcrow.Add(24);
            // Row 21 = row 22 + row 24; row 25 below is rows 26 + 27.
            AddByrow(ref dt, 21, lsjbdm, srcrow);
            srcrow.Clear();
            srcrow.Add(26);
            srcrow.Add(27);
            AddByrow(ref dt, 25, lsjbdm, srcrow);
            srcrow.Clear();
            srcrow.Add(2);
            srcrow.Add(8);
            srcrow.Add(14);
            srcrow.Add(21);
            srcrow.Add(25);
            srcrow.Add(28);
            srcrow.Add(30);
            srcrow.Add(31);
            srcrow.Add(32);
            // Row 1 is the grand total: subtotals 2, 8, 14, 21 and 25 plus the unsplit rows 28,
            // 30, 31 and 32. If each of those nine rows holds 1 in a column, row 1 holds 9 there.
            AddByrow(ref dt, 1, lsjbdm, srcrow);
            srcrow.Clear();
            srcrow = null;
            return true;
        }

        /// <summary>
        /// ZbbuildinfoZF counterpart of CreateDataZ with a shorter row layout. Rows 4 to 7 come
        /// from j1_3 detail and rows 10 to 26 from j2_3 detail, with several categories merged into
        /// single rows, followed by subtotals. Always returns true.
        /// </summary>
        private bool CreateDataZF(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {

            // The rows skipped here (1, 2, 3, 8, 9, 17 and 18) are the subtotal rows filled at the
            // end.
            Addrow(ref dt, this.CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm111, number), lsjbdm, 4);

            Addrow(ref dt, this.CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm112 + or + xxlbdm113, number), lsjbdm, 5);

            Addrow(ref dt, this.CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm113, number), lsjbdm, 6);

            Addrow(ref dt, this.CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm12, number), lsjbdm, 7);

            // The j2_3 part starts at row 10 rather than 9, because row 9 is a subtotal in this
            // layout.
            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm21, string.Empty, number), lsjbdm, 10);

            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, string.Empty, number), lsjbdm, 11);

            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, cxfldmnot11, number), lsjbdm, 12);

            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm23, string.Empty, number), lsjbdm, 13);

            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm24, string.Empty, number), lsjbdm, 14);

            // Rows 15 and 16 hold the xxlbdm411 pair that CreateDataZ puts in rows 16 and 17.
            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, string.Empty, number), lsjbdm, 15);

            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm411, cxfldmnot11, number), lsjbdm, 16);

            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + or + xxlbdm416, string.Empty, number), lsjbdm, 19);

            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm413 + or + xxlbdm416, cxfldmnot11, number), lsjbdm, 20);

            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, string.Empty, number), lsjbdm, 21);

            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm61, cxfldmnot11, number), lsjbdm, 22);

            // xxlbdm71 and xxlbdm72, which are separate rows in CreateDataZ, share row 23 here.
            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm71 + or + xxlbdm72, string.Empty, number), lsjbdm, 23);

            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, string.Empty, number), lsjbdm, 24);

            Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, cxfldmnot11, number), lsjbdm, 25);

            // Row 26 gathers every remaining category, including xxlbdm42 and xxlbdm62, into one
            // row. For z4_1_2f it goes through CreateDataQita so the j5 and jb amounts reach
            // column 69.
            if (name == "z4_1_2f")
            {
                Addrow(ref dt, this.CreateDataQita(name, lsgxdm, xxlbdm42 + or + xxlbdm62 + or + xxlbdm91 + or + xxlbdm92 + or + xxlbdm931 + or + xxlbdm932 + or + xxlbdm933 + or + xxlbdm934 + or + xxlbdm941, lsjbdm, number), lsjbdm, 26);
            }
            else
            {
                Addrow(ref dt, this.CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm42 + or + xxlbdm62 + or + xxlbdm91 + or + xxlbdm92 + or + xxlbdm931 + or + xxlbdm932 + or + xxlbdm933 + or + xxlbdm934 + or + xxlbdm941, string.Empty, number), lsjbdm, 26);
            }



            // Subtotals in dependency order: 3 before 2, 9 before 8, and 17 before the grand
            // total.
            List<int> srcrow = new List<int>();
            srcrow.Add(4);
            srcrow.Add(5);
            AddByrow(ref dt, 3, lsjbdm, srcrow);


            srcrow.Clear();
            srcrow.Add(10);
            srcrow.Add(11);
            srcrow.Add(13);
            srcrow.Add(14);
            // Row 9 = rows 10, 11, 13 and 14; row 12, the narrowed copy of row 11, is left out.
            AddByrow(ref dt, 9, lsjbdm, srcrow);


            srcrow.Clear();
            srcrow.Add(3);
            srcrow.Add(7);
            AddByrow(ref dt, 2, lsjbdm, srcrow);


            srcrow.Clear();
            srcrow.Add(9);
            srcrow.Add(15);
            // Row 8 = row 9 + row 15, so row 9 must already be summed; row 16, the narrowed copy
            // of 15, is left out.
            AddByrow(ref dt, 8, lsjbdm, srcrow);


            srcrow.Clear();
            srcrow.Add(19);
            srcrow.Add(21);
            srcrow.Add(23);
            // Row 17 = rows 19, 21 and 23.
            AddByrow(ref dt, 17, lsjbdm, srcrow);

            srcrow.Clear();
            srcrow.Add(20);
            srcrow.Add(22);
            // Row 18 adds the two narrowed rows 20 and 22 and does not feed row 1.
            AddByrow(ref dt, 18, lsjbdm, srcrow);

            srcrow.Clear();
            srcrow.Add(2);
            srcrow.Add(8);
            srcrow.Add(17);
            srcrow.Add(24);
            srcrow.Add(26);

            // Row 1 = rows 2, 8, 17, 24 and 26; rows 6, 12, 16, 18 and 25 stay outside it.
            AddByrow(ref dt, 1, lsjbdm, srcrow);
            srcrow.Clear();
            srcrow = null;

            return true;
        }

        /// <summary>
        /// Computes one output row from the j1_3 and j1_3f2 detail tables for one lsgxdm and xxlbdm
        /// filter. Matching rows in each table are selected and merged through SumDataRow. Each
        /// output column is a j1_3 source column with suffix _2 plus the paired j1_3f2 column with
        /// suffix _1. Total columns are derived at the end from the filled ones, and index 0 is
        /// never written.
        /// </summary>
        private double[] CreateDataGaoXiaobylsgxdm_xxlbdm(string name, string lsgxdm, string xxlbdm, int number)
        {
            // DataTable.Select filter: the lsgxdm and xxlbdm conditions, each wrapped in leftbra
            // and rightbra and joined by and.
            string find = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;

            // Sized number + 1 so that column numbers 1 to number serve directly as indexes; any
            // column this method does not set stays 0.
            double[] result = new double[number + 1];


            DataRow rowj1_3 = null,
                rowj1_3f2 = null;
            // A table that GetJBDJData did not load is null here and is skipped, so only the other
            // table contributes.
            if (DJDataTable[j1_3djname] != null)
            {
                DataRow[] rowsj1_3 = DJDataTable[j1_3djname].Select(find);
                rowj1_3 = SumDataRow(rowsj1_3);
            }
            if (DJDataTable[j1_3f2dj_z4name] != null)
            {
                DataRow[] rowsj1_3f2 = DJDataTable[j1_3f2dj_z4name].Select(find);
                rowj1_3f2 = SumDataRow(rowsj1_3f2);
            }
            // No row from either table: returns the all-zero array, still at full length.
            if (rowj1_3 == null && rowj1_3f2 == null)
            {
                return result;
            }

            // Result columns do not track source numbers. result[4] to result[24] match their
            // sources, but result[26] reads source 25, result[34] reads 33 and result[47] reads
            // 42. Columns 3, 12, 33, 72, 73 and 81 are written by the totals at the end. Columns
            // 25, 42, 44 to 46, 58, 59 and 67 stay 0 here.
            result[4] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_4_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_4_1_var);
            result[5] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_5_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_5_1_var);
            result[6] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_6_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_6_1_var);
            result[7] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_7_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_7_1_var);
            result[8] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_8_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_8_1_var);
            result[9] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_9_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_9_1_var);
            result[10] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_10_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_10_1_var);
            result[11] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_11_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_11_1_var);

            result[13] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_13_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_13_1_var);
            result[14] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_14_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_14_1_var);
            result[15] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_15_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_15_1_var);
            result[16] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_16_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_16_1_var);
            result[17] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_17_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_17_1_var);
            result[18] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_18_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_18_1_var);
            result[19] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_19_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_19_1_var);
            result[20] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_20_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_20_1_var);
            result[21] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_21_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_21_1_var);
            result[22] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_22_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_22_1_var);
            result[23] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_23_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_23_1_var);
            result[24] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_24_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_24_1_var);

            result[26] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_25_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_25_1_var);
            result[27] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_26_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_26_1_var);
            result[28] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_27_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_27_1_var);
            result[29] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_28_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_28_1_var);
            result[30] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_29_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_29_1_var);
            result[31] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_30_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_30_1_var);
            result[32] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_31_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_31_1_var);

            result[34] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_33_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_33_1_var);
            result[35] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_34_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_34_1_var);
            result[36] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_35_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_35_1_var);
            result[37] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_36_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_36_1_var);
            result[38] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_37_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_37_1_var);
            result[39] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_38_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_38_1_var);
            result[40] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_39_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_39_1_var);
            result[41] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_40_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_40_1_var);
            result[43] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_41_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_41_1_var);

            result[47] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_42_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_42_1_var);
            result[48] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_43_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_43_1_var);
            result[49] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_44_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_44_1_var);
            result[50] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_45_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_45_1_var);
            result[51] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_46_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_46_1_var);
            result[52] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_47_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_47_1_var);
            result[53] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_48_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_48_1_var);
            result[54] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_49_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_49_1_var);
            result[55] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_50_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_50_1_var);
            result[56] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_51_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_51_1_var);
            result[57] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_52_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_52_1_var);

            result[60] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_53_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_53_1_var);
            result[61] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_54_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_54_1_var);
            result[62] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_55_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_55_1_var);
            result[63] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_56_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_56_1_var);
            result[64] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_57_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_57_1_var);
            result[65] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_58_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_58_1_var);
            result[66] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_59_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_59_1_var);

            result[68] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_60_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_60_1_var);
            // Column 69 takes source 61 minus source 64 within each table, then adds the two
            // differences. For example, j1_3 giving 10 − 3 and j1_3f2 giving 4 − 1 yields 7 + 3 =
            // 10.
            result[69] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_61_2_var) - this.GetRowData(rowj1_3, ZBBase.var_j1_3_64_2_var) + (this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_61_1_var) - this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_64_1_var));
            result[70] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_62_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_62_1_var);
            result[71] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_63_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_63_1_var);

            result[74] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_67_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_67_1_var);
            result[75] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_68_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_68_1_var);
            result[76] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_70_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_70_1_var);
            result[77] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_71_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_71_1_var);
            result[78] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_72_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_72_1_var);
            result[79] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_73_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_73_1_var);
            result[80] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_74_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_74_1_var);

            // Columns 82 and 83 read sources 66 and 69, out of sequence with their neighbours.
            result[82] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_66_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_66_1_var);
            result[83] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_69_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_69_1_var);

            // Column 84 comes from j1_3 alone; j1_3f2 adds nothing to it.
            result[84] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_75_2_var);

            // Columns 85 and 86 pair j1_3 sources 79 and 80 with j1_3f2 sources 76 and 77.
            result[85] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_79_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_76_1_var);
            result[86] = this.GetRowData(rowj1_3, ZBBase.var_j1_3_80_2_var) + this.GetRowData(rowj1_3f2, ZBBase.var_j1_3f2_77_1_var);

            // Totals are built bottom-up and must keep this order: 3, 12 and 33 from detail
            // columns, 73 and 81 before 72, 72 before 2, and 2 before 1. Column 3 sums columns 4
            // to 10 but not 11.
            result[3] = result[4] + result[5] + result[6] + result[7] + result[8] + result[9] + result[10];
            result[12] = result[13] + result[14] + result[15] + result[16] + result[17] + result[18] + result[19] + result[20] + result[26] + result[27] + result[28] + result[29] + result[30] + result[31] + result[32];
            // Column 33 sums a fixed list, and filled columns 49, 50 and 55 are not in it. Column
            // 69 is its last term, which is why CreateDataQita recomputes 33 after changing 69.
            result[33] = result[34] + result[35] + result[36] + result[37] + result[38] + result[39] + result[40] + result[41] + result[43] + result[47] + result[48] + result[51] + result[52] + result[53] + result[54] + result[56] + result[57] + result[60] + result[61] + result[62] + result[63] + result[64] + result[65] + result[66] + result[68] + result[69];
            result[73] = result[74] + result[75] + result[76] + result[77] + result[78] + result[79];
            result[81] = result[82] + result[83];
            result[72] = result[73] + result[81];
            // Worked example: 3 = 10, 12 = 20, 33 = 30, 72 = 5 and 84 = 1 give column 2 = 66, and
            // with 85 = 4, column 1 = 70. Column 86 feeds neither.
            result[2] = result[3] + result[12] + result[33] + result[72] + result[84];
            result[1] = result[2] + result[85];
            return result;
        }

        /// <summary>
        /// Same computation as CreateDataGaoXiaobylsgxdm_xxlbdm, but from the j2_3 and j2_3f detail
        /// tables, with an optional third filter on cxfldm. It fills more columns and reads
        /// different source numbers. The totals use the same column lists, so rows from both
        /// helpers line up in one table.
        /// </summary>
        private double[] CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(string name, string lsgxdm, string xxlbdm, string cxfldm, int number)
        {
            string find = string.Empty;
            // An empty cxfldm drops the third clause entirely. Callers pass string.Empty for plain
            // rows and cxfldmnot11 for narrowed ones.
            if (cxfldm != string.Empty)
            {
                find = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + cxfldm + ZBBase.rightbra;
            }
            else
            {
                find = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;
            }

            // Length number + 1, zero by default; returned unchanged when neither table yields a
            // row.
            double[] result = new double[number + 1];


            DataRow rowj2_3 = null,
                rowj2_3f = null;
            if (DJDataTable[j2_3djname] != null)
            {
                DataRow[] rowsj2_3 = DJDataTable[j2_3djname].Select(find);
                rowj2_3 = SumDataRow(rowsj2_3);
            }
            if (DJDataTable[j2_3fdj_z4name] != null)
            {
                DataRow[] rowsj2_3f = DJDataTable[j2_3fdj_z4name].Select(find);
                rowj2_3f = SumDataRow(rowsj2_3f);
            }
            if (rowj2_3 == null && rowj2_3f == null)
            {
                return result;
            }
            // Each column adds the j2_3 source with suffix _2 to the j2_3f source with suffix _1.
            // From column 25 the result runs ahead of the source number: result[25] reads 24 and
            // result[56] reads 54. Check each line before moving a column.
            result[4] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_4_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_4_1_var);
            result[5] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_5_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_5_1_var);
            result[6] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_6_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_6_1_var);
            result[7] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_7_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_7_1_var);
            result[8] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_8_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_8_1_var);
            result[9] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_9_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_9_1_var);
            result[10] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_10_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_10_1_var);
            result[11] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_11_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_11_1_var);

            result[13] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_13_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_13_1_var);
            result[14] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_14_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_14_1_var);
            result[15] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_15_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_15_1_var);
            result[16] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_16_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_16_1_var);
            result[17] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_17_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_17_1_var);
            result[18] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_18_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_18_1_var);
            result[19] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_19_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_19_1_var);
            result[20] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_20_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_20_1_var);
            result[21] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_21_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_21_1_var);
            result[22] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_22_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_22_1_var);
            result[23] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_23_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_23_1_var);

            result[25] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_24_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_24_1_var);
            result[26] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_25_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_25_1_var);
            result[27] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_26_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_26_1_var);
            result[28] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_27_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_27_1_var);
            result[29] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_28_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_28_1_var);
            result[30] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_29_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_29_1_var);
            result[31] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_30_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_30_1_var);
            result[32] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_31_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_31_1_var);

            result[34] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_33_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_33_1_var);
            result[35] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_34_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_34_1_var);
            result[36] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_35_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_35_1_var);
            result[37] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_36_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_36_1_var);
            result[38] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_37_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_37_1_var);
            result[39] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_38_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_38_1_var);
            result[40] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_39_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_39_1_var);
            result[41] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_40_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_40_1_var);
            result[42] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_41_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_41_1_var);
            result[43] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_42_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_42_1_var);

            result[44] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_43_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_43_1_var);
            result[45] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_44_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_44_1_var);
            result[46] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_45_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_45_1_var);
            result[47] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_46_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_46_1_var);
            result[48] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_47_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_47_1_var);
            result[49] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_48_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_48_1_var);
            result[50] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_49_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_49_1_var);
            result[51] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_50_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_50_1_var);
            result[52] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_51_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_51_1_var);
            result[53] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_52_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_52_1_var);
            result[54] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_53_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_53_1_var);

            result[56] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_54_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_54_1_var);
            result[57] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_55_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_55_1_var);
            result[58] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_56_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_56_1_var);
            result[59] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_57_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_57_1_var);
            result[60] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_58_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_58_1_var);
            result[61] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_59_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_59_1_var);
            result[62] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_60_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_60_1_var);
            result[63] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_61_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_61_1_var);
            result[64] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_62_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_62_1_var);
            result[65] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_63_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_63_1_var);
            result[66] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_64_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_64_1_var);
            result[67] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_65_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_65_1_var);
            result[68] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_66_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_66_1_var);
            // Column 69 is source 67 minus source 70 within each table, then added, like the 61 −
            // 64 pair in the j1_3 helper.
            result[69] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_67_2_var) - this.GetRowData(rowj2_3, ZBBase.var_j2_3_70_2_var) + (this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_67_1_var) - this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_70_1_var));
            result[70] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_68_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_68_1_var);
            result[71] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_69_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_69_1_var);

            result[74] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_73_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_73_1_var);
            result[75] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_74_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_74_1_var);
            result[76] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_76_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_76_1_var);
            result[77] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_77_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_77_1_var);
            result[78] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_78_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_78_1_var);
            result[79] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_79_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_79_1_var);
            result[80] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_80_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_80_1_var);

            // Columns 82 and 83 read sources 72 and 75.
            result[82] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_72_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_72_1_var);
            result[83] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_75_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_75_1_var);

            // Column 84 comes from j2_3 only.
            result[84] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_81_2_var);

            // Columns 85 and 86 pair j2_3 sources 85 and 86 with j2_3f sources 82 and 83.
            result[85] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_85_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_82_1_var);
            result[86] = this.GetRowData(rowj2_3, ZBBase.var_j2_3_86_2_var) + this.GetRowData(rowj2_3f, ZBBase.var_j2_3f_83_1_var);

            // Same total formulas and order as the j1_3 helper. Of the columns this helper fills,
            // 42, 44 to 46, 49, 50, 55, 58, 59 and 67 are not part of column 33.
            result[3] = result[4] + result[5] + result[6] + result[7] + result[8] + result[9] + result[10];
            result[12] = result[13] + result[14] + result[15] + result[16] + result[17] + result[18] + result[19] + result[20] + result[26] + result[27] + result[28] + result[29] + result[30] + result[31] + result[32];
            result[33] = result[34] + result[35] + result[36] + result[37] + result[38] + result[39] + result[40] + result[41] + result[43] + result[47] + result[48] + result[51] + result[52] + result[53] + result[54] + result[56] + result[57] + result[60] + result[61] + result[62] + result[63] + result[64] + result[65] + result[66] + result[68] + result[69];
            result[73] = result[74] + result[75] + result[76] + result[77] + result[78] + result[79];
            result[81] = result[82] + result[83];
            result[72] = result[73] + result[81];
            result[2] = result[3] + result[12] + result[33] + result[72] + result[84];
            result[1] = result[2] + result[85];
            return result;
        }


        /// <summary>
        /// Builds the catch-all row for z4_1_2 and z4_1_2f. It starts from the plain j2_3 result
        /// without a cxfldm filter, adds extra amounts from j5DataTable and jbDataTable into column
        /// 69, and then recomputes the totals that include 69. For any other name, the plain result
        /// is returned as is.
        /// </summary>
        private double[] CreateDataQita(string name, string lsgxdm, string xxlbdm, string lsjbdm, int number)
        {
            double[] result = CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm, string.Empty, number);
            if (name == "z4_1_2" || name == "z4_1_2f")
            {
                // j5 contributes only when GetZBData_ex selected it. Its first row is read, so an
                // empty j5 table throws and makes GetZBData_ex return false.
                if (j5DataTable != null)
                {
                    if (lsjbdm == "1")
                    {
                        // lsjbdm "1" reads j5 variable 16 and "2" reads variable 20; any other
                        // lsjbdm adds nothing from j5.
                        result[69] += this.ToDouble(j5DataTable.Rows[0][ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_16_1_var)]);
                    }
                    else if (lsjbdm == "2")
                    {
                        result[69] += this.ToDouble(j5DataTable.Rows[0][ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_20_1_var)]);
                    }
                }
                if (jbDataTable != null)
                {
                    // The jb row is looked up by "12" for lsjbdm "1" and by "22" for every other
                    // lsjbdm.
                    string find = lsjbdm.Equals("1") ? "12" : "22";
                    DataRow row = this.GetDataRow(jbDataTable, find);
                    // No matching jb row leaves column 69 as it is.
                    if (row != null)
                    {

                        // Adds jb1_1 − jb1_2 + jb1_3 − jb1_4 from the matched row, e.g. 10 − 4 + 2
                        // − 1 = 7.
                        result[69] += this.ToDouble(row[ZBBase.GetDataColumnNameByVariable(ZBBase.var_jb1_1_1_var)]) - this.ToDouble(row[ZBBase.GetDataColumnNameByVariable(ZBBase.var_jb1_2_1_var)]) + this.ToDouble(row[ZBBase.GetDataColumnNameByVariable(ZBBase.var_jb1_3_1_var)]) - this.ToDouble(row[ZBBase.GetDataColumnNameByVariable(ZBBase.var_jb1_4_1_var)]);
                    }
                }
                // Column 69 has changed, so 33 and then 2 and 1 are recomputed with the same
                // formulas. Columns 3, 12, 72 and 84 do not depend on 69 and keep their values.
                // For example, 69 going from 5 to 15 raises 33, 2 and 1 by 10 each.
                result[33] = result[34] + result[35] + result[36] + result[37] + result[38] + result[39] + result[40] + result[41] + result[43] + result[47] + result[48] + result[51] + result[52] + result[53] + result[54] + result[56] + result[57] + result[60] + result[61] + result[62] + result[63] + result[64] + result[65] + result[66] + result[68] + result[69];
                result[2] = result[3] + result[12] + result[33] + result[72] + result[84];
                result[1] = result[2] + result[85];

            }
            return result;
        }


        /// <summary>
        /// Second phase: switches this instance's plan fields to the Final dictionaries and builds
        /// each sum table from tables already in DataSave. Every Final entry is a sum, so Buildway
        /// is not checked. DataSave must already hold the first-phase tables. There is no catch
        /// here, so an exception such as a duplicate key reaches the caller.
        /// </summary>
        protected override bool GetZBDataFinal()
        {
            // The plan field stays pointed at the Final dictionary after this call.
            ZbbuildinfoZ = ZbbuildinfoZlocalFinal;
            foreach (string key in ZbbuildinfoZ.Keys)
            {
                DataTable dt = null;
                if (!CreateTable(ZbbuildinfoZ[key].Tablenamedetial, Znum, out dt))
                {
                    return false;
                }
                // Sources come from Addtablename; for example, z4_1$0 adds z4_1$1 and z4_1$2,
                // which this loop saved earlier.
                if (!CreateDataByAdd(ZbbuildinfoZ[key].Tablenamedetial, ZbbuildinfoZ[key].Lsjbdm, Znum, ZbbuildinfoZ[key].Addtablename, ref dt))
                {
                    return false;
                }
                if (dt == null)
                {
                    return false;
                }
                // Final keys such as z4_1_2$0, z4_1$0 and z4$0 differ from every first-phase key,
                // so they share DataSave without colliding.
                DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial + '$' + ZbbuildinfoZ[key].Lsjbdm, dt);

            }
            // Same steps for the f side with Znumf columns.
            ZbbuildinfoZF = ZbbuildinfoZFlocalFinal;
            foreach (string key in ZbbuildinfoZF.Keys)
            {
                DataTable dt = null;
                if (!CreateTable(ZbbuildinfoZF[key].Tablenamedetial, Znumf, out dt))
                {
                    return false;
                }
                if (!CreateDataByAdd(ZbbuildinfoZF[key].Tablenamedetial, ZbbuildinfoZF[key].Lsjbdm, Znumf, ZbbuildinfoZF[key].Addtablename, ref dt))
                {
                    return false;
                }
                if (dt == null)
                {
                    return false;
                }
                DataSave.Add(ZbbuildinfoZF[key].Tablenamedetial + '$' + ZbbuildinfoZF[key].Lsjbdm, dt);
            }

            return true;

        }
        /// <summary>
        /// Repeats the two Final loops of GetZBDataFinal and then hands over to the base
        /// GetZBProvinceCityDataFinal. A false from any table returns before the base step runs.
        /// </summary>
        protected override bool GetZBProvinceCityDataFinal()
        {
            ZbbuildinfoZ = ZbbuildinfoZlocalFinal;
            foreach (string key in ZbbuildinfoZ.Keys)
            {
                DataTable dt = null;
                if (!CreateTable(ZbbuildinfoZ[key].Tablenamedetial, Znum, out dt))
                {
                    return false;
                }
                if (!CreateDataByAdd(ZbbuildinfoZ[key].Tablenamedetial, ZbbuildinfoZ[key].Lsjbdm, Znum, ZbbuildinfoZ[key].Addtablename, ref dt))
                {
                    return false;
                }
                if (dt == null)
                {
                    return false;
                }
                DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial + '$' + ZbbuildinfoZ[key].Lsjbdm, dt);

            }
            ZbbuildinfoZF = ZbbuildinfoZFlocalFinal;
            foreach (string key in ZbbuildinfoZF.Keys)
            {
                DataTable dt = null;
                if (!CreateTable(ZbbuildinfoZF[key].Tablenamedetial, Znumf, out dt))
                {
                    return false;
                }
                if (!CreateDataByAdd(ZbbuildinfoZF[key].Tablenamedetial, ZbbuildinfoZF[key].Lsjbdm, Znumf, ZbbuildinfoZF[key].Addtablename, ref dt))
                {
                    return false;
                }
                if (dt == null)
                {
                    return false;
                }
                DataSave.Add(ZbbuildinfoZF[key].Tablenamedetial + '$' + ZbbuildinfoZF[key].Lsjbdm, dt);
            }
            // Reached only after every Final table is saved; the base result becomes this method's
            // result.
            return base.GetZBProvinceCityDataFinal();
        }

    }
}
