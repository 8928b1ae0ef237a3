/*
 * Builds the z4ja indicator tables for one region and stores each one in DataSave under a
 * "name$code" key. GetJBDJData first loads four registration tables into DJDataTable. GetZBData_ex
 * then walks two static build plans, one for the regular family and one for the "f" family. Each
 * entry is either computed from filtered, summed registration rows (CreateDataZ or CreateDataZF,
 * through the array builders) or built by adding tables already stored. GetZBDataFinal and
 * GetZBProvinceCityDataFinal run afterwards and add totals from tables the first pass stored, such
 * as z4ja_1_1$2. They also repoint ZbbuildinfoZ and ZbbuildinfoZF to the Final plans, so
 * GetZBData_ex has to run before them on an instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using log4net;
using System.Data;
using Beldevo.Year_2017_Rep.Common;

namespace Beldevo.Year_2017_Rep.View.zbsc
{
    /// <summary>
    /// 综合指标－4简A总计
    /// </summary>
    public class Z4JA : ZBBase
    {
        /// <summary>
        /// First-pass build plan for the regular family, keyed "table$code", the same string later
        /// used as the DataSave key. Entries with Buildway true are computed from registration data
        /// filtered by an lsgxdm constant. Entries with false add the tables named in their list.
        /// z4ja_3 has only a "$2" entry, so neither z4ja_3$1 nor z4ja_3$0 exists.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocal = new Dictionary<string, ZBInfodetial>();
        /// <summary>
        /// First-pass plan for the "f" family, built through CreateDataZF and sized by Znumf; every
        /// key mirrors one in ZbbuildinfoZlocal with "f" after the table name.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZFlocal = new Dictionary<string, ZBInfodetial>();
        /// <summary>
        /// Totals built only by addition after the first pass: z4ja_1_1 and z4ja_1_2 give z4ja_1,
        /// then z4ja_1, z4ja_2 and z4ja_3 give z4ja, for codes 2, 1 and 0. For example, z4ja$2 adds
        /// z4ja_1$2, z4ja_2$2 and z4ja_3$2, while z4ja$1 adds only z4ja_1$1 and z4ja_2$1 because
        /// z4ja_3 has no code-1 table.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocalFinal = new Dictionary<string, ZBInfodetial>();
        /// <summary>
        /// "f" counterpart of ZbbuildinfoZlocalFinal, with the same structure over z4ja_1_1f,
        /// z4ja_1_2f, z4ja_2f and z4ja_3f.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZFlocalFinal = new Dictionary<string, ZBInfodetial>();

        /// <summary>
        /// Assigned in GetZBData_ex only on some region and level branches. It is read by
        /// CreateDataQita, which skips the j5 addition while this is null. Its rows are emptied in
        /// the finally block of GetZBData_ex.
        /// </summary>
        private DataTable j5DataTable;
        /// <summary>
        /// Chosen in GetZBData_ex by level and region code. CreateDataQita reads one row from it by
        /// a row code and skips that step when this is null or no row is found.
        /// </summary>
        private DataTable jbDataTable;

        /// <summary>
        /// Used by the catch in GetZBData_ex to record failures of the first pass.
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(Z4JA));

        /// <summary>
        /// Runs once for the type, so every instance shares these four plans. Each Buildway-false
        /// entry is created while listTablenames holds the keys to add, and the list is then
        /// cleared for the next entry. Each key an entry adds is inserted earlier, either in the
        /// same dictionary or in a first-pass one.
        /// </summary>
        static Z4JA()
        {
            // The code after '$' becomes Lsjbdm and picks the lsgxdm constant; for example,
            // z4ja_1_1 uses lsgxdm11 for code 1 and lsgxdm21 for code 2.
            ZbbuildinfoZlocal.Add("z4ja_1_1$1", new ZBInfodetial("z4ja_1_1", "1", ZBBase.lsgxdm11, true));
            ZbbuildinfoZlocal.Add("z4ja_1_1$2", new ZBInfodetial("z4ja_1_1", "2", ZBBase.lsgxdm21, true));
            ZbbuildinfoZlocal.Add("z4ja_1_2$1", new ZBInfodetial("z4ja_1_2", "1", ZBBase.lsgxdm12, true));
            ZbbuildinfoZlocal.Add("z4ja_1_2$2", new ZBInfodetial("z4ja_1_2", "2", ZBBase.lsgxdm22, true));
            ZbbuildinfoZlocal.Add("z4ja_2$1", new ZBInfodetial("z4ja_2", "1", ZBBase.lsgxdm14, true));
            ZbbuildinfoZlocal.Add("z4ja_2$2", new ZBInfodetial("z4ja_2", "2", ZBBase.lsgxdm24, true));
            ZbbuildinfoZlocal.Add("z4ja_3$2", new ZBInfodetial("z4ja_3", "2", ZBBase.lsgxdm25, true));

            // Each code-0 entry adds the code-2 and code-1 tables of the same branch: z4ja_1_1$0
            // lists z4ja_1_1$2, then z4ja_1_1$1.
            List<string> listTablenames = new List<string>();
            listTablenames.Add("z4ja_1_1$2");
            listTablenames.Add("z4ja_1_1$1");
            ZbbuildinfoZlocal.Add("z4ja_1_1$0", new ZBInfodetial("z4ja_1_1", "0", listTablenames, false));
            listTablenames.Clear();

            listTablenames.Add("z4ja_2$2");
            listTablenames.Add("z4ja_2$1");
            ZbbuildinfoZlocal.Add("z4ja_2$0", new ZBInfodetial("z4ja_2", "0", listTablenames, false));
            listTablenames.Clear();

            // Same seven computed entries as the regular family, with the same lsgxdm constants
            // per branch and code.
            ZbbuildinfoZFlocal.Add("z4ja_1_1f$1", new ZBInfodetial("z4ja_1_1f", "1", ZBBase.lsgxdm11, true));
            ZbbuildinfoZFlocal.Add("z4ja_1_1f$2", new ZBInfodetial("z4ja_1_1f", "2", ZBBase.lsgxdm21, true));
            ZbbuildinfoZFlocal.Add("z4ja_1_2f$1", new ZBInfodetial("z4ja_1_2f", "1", ZBBase.lsgxdm12, true));
            ZbbuildinfoZFlocal.Add("z4ja_1_2f$2", new ZBInfodetial("z4ja_1_2f", "2", ZBBase.lsgxdm22, true));
            ZbbuildinfoZFlocal.Add("z4ja_2f$1", new ZBInfodetial("z4ja_2f", "1", ZBBase.lsgxdm14, true));
            ZbbuildinfoZFlocal.Add("z4ja_2f$2", new ZBInfodetial("z4ja_2f", "2", ZBBase.lsgxdm24, true));
            ZbbuildinfoZFlocal.Add("z4ja_3f$2", new ZBInfodetial("z4ja_3f", "2", ZBBase.lsgxdm25, true));

            listTablenames.Add("z4ja_1_1f$2");
            listTablenames.Add("z4ja_1_1f$1");
            ZbbuildinfoZFlocal.Add("z4ja_1_1f$0", new ZBInfodetial("z4ja_1_1f", "0", listTablenames, false));
            listTablenames.Clear();

            listTablenames.Add("z4ja_2f$2");
            listTablenames.Add("z4ja_2f$1");
            ZbbuildinfoZFlocal.Add("z4ja_2f$0", new ZBInfodetial("z4ja_2f", "0", listTablenames, false));
            listTablenames.Clear();

            // z4ja_1_2$0 is built in the total pass, unlike z4ja_1_1$0 and z4ja_2$0, which the
            // first pass builds.
            ZbbuildinfoZlocalFinal.Clear();
            listTablenames.Add("z4ja_1_2$2");
            listTablenames.Add("z4ja_1_2$1");
            ZbbuildinfoZlocalFinal.Add("z4ja_1_2$0", new ZBInfodetial("z4ja_1_2", "0", listTablenames, false));
            listTablenames.Clear();

            // z4ja_1 per code adds z4ja_1_1 and z4ja_1_2 of that code; both tables come from the
            // first pass.
            listTablenames.Add("z4ja_1_1$2");
            listTablenames.Add("z4ja_1_2$2");
            ZbbuildinfoZlocalFinal.Add("z4ja_1$2", new ZBInfodetial("z4ja_1", "2", listTablenames, false));
            listTablenames.Clear();

            listTablenames.Add("z4ja_1_1$1");
            listTablenames.Add("z4ja_1_2$1");
            ZbbuildinfoZlocalFinal.Add("z4ja_1$1", new ZBInfodetial("z4ja_1", "1", listTablenames, false));
            listTablenames.Clear();

            // z4ja_1$0 adds z4ja_1$1 and z4ja_1$2, which are inserted just above in this same
            // plan.
            listTablenames.Add("z4ja_1$1");
            listTablenames.Add("z4ja_1$2");
            ZbbuildinfoZlocalFinal.Add("z4ja_1$0", new ZBInfodetial("z4ja_1", "0", listTablenames, false));
            listTablenames.Clear();

            // The top table z4ja adds the three branch tables of each code; the code-1 list has
            // only two members because z4ja_3$1 is never built.
            listTablenames.Add("z4ja_1$2");
            listTablenames.Add("z4ja_2$2");
            listTablenames.Add("z4ja_3$2");
            ZbbuildinfoZlocalFinal.Add("z4ja$2", new ZBInfodetial("z4ja", "2", listTablenames, false));
            listTablenames.Clear();

            listTablenames.Add("z4ja_1$1");
            listTablenames.Add("z4ja_2$1");
            ZbbuildinfoZlocalFinal.Add("z4ja$1", new ZBInfodetial("z4ja", "1", listTablenames, false));
            listTablenames.Clear();

            // z4ja$0 adds z4ja$1 and z4ja$2 from the two entries above.
            listTablenames.Add("z4ja$1");
            listTablenames.Add("z4ja$2");
            ZbbuildinfoZlocalFinal.Add("z4ja$0", new ZBInfodetial("z4ja", "0", listTablenames, false));
            listTablenames.Clear();

            // Mirrors the regular total plan step for step, with the "f" table names.
            ZbbuildinfoZFlocalFinal.Clear();
            listTablenames.Add("z4ja_1_2f$2");
            listTablenames.Add("z4ja_1_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z4ja_1_2f$0", new ZBInfodetial("z4ja_1_2f", "0", listTablenames, false));
            listTablenames.Clear();

            listTablenames.Add("z4ja_1_1f$2");
            listTablenames.Add("z4ja_1_2f$2");
            ZbbuildinfoZFlocalFinal.Add("z4ja_1f$2", new ZBInfodetial("z4ja_1f", "2", listTablenames, false));
            listTablenames.Clear();

            listTablenames.Add("z4ja_1_1f$1");
            listTablenames.Add("z4ja_1_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z4ja_1f$1", new ZBInfodetial("z4ja_1f", "1", listTablenames, false));
            listTablenames.Clear();

            listTablenames.Add("z4ja_1f$1");
            listTablenames.Add("z4ja_1f$2");
            ZbbuildinfoZFlocalFinal.Add("z4ja_1f$0", new ZBInfodetial("z4ja_1f", "0", listTablenames, false));
            listTablenames.Clear();

            listTablenames.Add("z4ja_1f$2");
            listTablenames.Add("z4ja_2f$2");
            listTablenames.Add("z4ja_3f$2");
            ZbbuildinfoZFlocalFinal.Add("z4jaf$2", new ZBInfodetial("z4jaf", "2", listTablenames, false));
            listTablenames.Clear();

            listTablenames.Add("z4ja_1f$1");
            listTablenames.Add("z4ja_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z4jaf$1", new ZBInfodetial("z4jaf", "1", listTablenames, false));
            listTablenames.Clear();

            listTablenames.Add("z4jaf$1");
            listTablenames.Add("z4jaf$2");
            ZbbuildinfoZFlocalFinal.Add("z4jaf$0", new ZBInfodetial("z4jaf", "0", listTablenames, false));
            listTablenames.Clear();

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="dqmc">地区名称</param>
        /// <param name="dwdm">单位代码</param>
        public Z4JA(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef, string dwdm = null)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef, dwdm)
        {
            // A new instance starts on the first-pass plans; GetZBDataFinal later points these two
            // fields at the Final plans and leaves them there.
            ZBBH = "z4ja";
            ZbbuildinfoZ = ZbbuildinfoZlocal;
            ZbbuildinfoZF = ZbbuildinfoZFlocal;
        }
        /// <summary>
        /// 获取指标数据
        /// </summary>
        /// <returns></returns>
        protected override bool GetZBData_ex()
        {
            // Every return inside this try, failures included, still runs the finally block below.
            try
            {

                // Fills DJDataTable, which both array builders index by table name; in this class
                // it always returns true.
                if (!GetJBDJData()) { return false; }

                //j5表的判断
                if (!String.IsNullOrEmpty(ZBBase.SchoolOrXiangjiGuoLuLevel))
                {
                    // With SchoolOrXiangjiGuoLuLevel set, j5 is loaded only for region codes
                    // ending "000099C". For XZHZ, it is loaded only when IsMatchedXian accepts the
                    // region, and then filtered by LsgxdmsXzhz. Otherwise j5DataTable is left
                    // unassigned.
                    if (DQDM.EndsWith("000099C"))
                    {
                        if (IsXZHZ)
                        {
                            if (dalzb.IsMatchedXian(DQDM,XZQH,SXMZ,GMLQ,BJSX,JJSX,LPTK,DQBS))
                            {
                                j5DataTable = dalzb.SelectJ5(DQDM.Substring(0, 2), LsgxdmsXzhz);
                            }

                        }
                        else
                        {
                            // The non-XZHZ case queries j5 by the two-character prefix of DQDM
                            // with no extra filter.
                            j5DataTable = dalzb.SelectJ5(DQDM.Substring(0, 2));
                        }
                    }
                   
                }
                else if (DQDM.EndsWith("0000000"))
                {
                    // The filtered query needs both IsXZHZ and an IsMatchedXian match; any other
                    // case falls to the unfiltered query on the two-character prefix.
                    if (IsXZHZ && dalzb.IsMatchedXian(DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS))
                    {
                        j5DataTable = dalzb.SelectJ5(DQDM.Substring(0, 2), LsgxdmsXzhz);
                    }
                    else
                    {
                        j5DataTable = dalzb.SelectJ5(DQDM.Substring(0, 2));
                    }
                }
                else if(ZBBase.GuoLulevel=="0")
                {
                    // Same choice as the branch above, taken for GuoLulevel "0" when the code
                    // doesn't end in "0000000".
                    if (IsXZHZ && dalzb.IsMatchedXian(DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS))
                    {
                        j5DataTable = dalzb.SelectJ5(DQDM.Substring(0, 2), LsgxdmsXzhz);
                    }
                    else {
                        j5DataTable = dalzb.SelectJ5(DQDM.Substring(0, 2));
                    }
                }
                else if (ZBBase.GuoLulevel == "0" || ZBBase.GuoLulevel == "1")
                {
                    // GuoLulevel "0" is caught by the branch above, so only "1" arrives here. Only
                    // the four listed two-character codes load j5; for them, Substring(0, 2) is
                    // the whole code.
                    if (DQDM.Equals("11") || DQDM.Equals("12") || DQDM.Equals("31")|| DQDM.Equals("50"))
                    {
                        j5DataTable = dalzb.SelectJ5(DQDM.Substring(0, 2));
                    }
                }
                





                // The three branches are tested in order and the first match wins; when none
                // matches, jbDataTable is left unassigned by this call.
                if (LevelNumber == 2 && String.IsNullOrEmpty(ZBBase.SchoolOrXiangjiGuoLuLevel))
                {
                    if (IsXZHZ)
                    {
                        // XZHZ passes the region filters and LsgxdmsXzhz; the non-XZHZ call below
                        // passes null for all eight filter arguments.
                        jbDataTable = dalzb.SelectJB(DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS, LsgxdmsXzhz);
                    }
                    else
                    {
                        jbDataTable = dalzb.SelectJB(DQDM, null, null, null, null, null, null, null, null);
                    }

                }
                else if (ZBBase.GuoLulevel == "0" || ZBBase.GuoLulevel == "1")
                {
                    // Reached when LevelNumber isn't 2 or SchoolOrXiangjiGuoLuLevel is set, and
                    // GuoLulevel is "0" or "1".
                    jbDataTable = dalzb.SelectJB(DQDM);
                }
                else if (DQDM.EndsWith("99A") || (LevelNumber == 2 && !DQDM.EndsWith("0000")))
                {
                    // Catches codes ending "99A" and level-2 codes that don't end "0000"; a
                    // level-2 code ending "010100" qualifies, one ending "0000" does not.
                    jbDataTable = dalzb.SelectJB(DQDM, true);
                }

                // DataSave is replaced on each run; the Final passes add to this same dictionary,
                // which is why they depend on this pass.
                DataSave = new Dictionary<string, DataTable>();

                // For each plan entry, CreateTable makes an empty table sized by Znum, then one
                // builder fills it. A false result or a null table ends the whole pass with false,
                // and later entries are not stored.
                foreach (string key in ZbbuildinfoZ.Keys)
                {
                    DataTable dt = null;
                    if (!CreateTable(ZbbuildinfoZ[key].Tablenamedetial, Znum, out dt))
                    {
                        return false;
                    }
                    if (ZbbuildinfoZ[key].Buildway)//生成方式。通过合并原始表（否是true） 通过加计存在的表（否是false）
                    {
                        if (!CreateDataZ(ZbbuildinfoZ[key].Tablenamedetial, ZbbuildinfoZ[key].Lsjbdm, Znum, ZbbuildinfoZ[key].Lsgxdm, ref dt))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Addtablename holds keys in the same "name$code" form as DataSave keys,
                        // each naming an entry inserted earlier in ZbbuildinfoZlocal.
                        if (!CreateDataByAdd(ZbbuildinfoZ[key].Tablenamedetial, ZbbuildinfoZ[key].Lsjbdm, Znum, ZbbuildinfoZ[key].Addtablename, ref dt))
                        {
                            return false;
                        }
                    }
                    // Guards against a builder that reports success but leaves dt null.
                    if (dt == null)
                    {
                        return false;
                    }

                    // The key is rebuilt from Tablenamedetial and Lsjbdm, so it matches the plan
                    // key. Dictionary.Add throws on a repeated key, and the catch below turns that
                    // into false.
                    DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial + '$' + ZbbuildinfoZ[key].Lsjbdm, dt);


                }

                // Same loop for the "f" family, sized by Znumf and computed through CreateDataZF.
                foreach (string key in ZbbuildinfoZF.Keys)
                {
                    DataTable dt = null;
                    if (!CreateTable(ZbbuildinfoZF[key].Tablenamedetial, Znumf, out dt))
                    {
                        return false;
                    }
                    if (ZbbuildinfoZF[key].Buildway) //生成方式。通过合并原始表（否是true） 通过加计存在的表（否是false）
                    {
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
                    // "f" keys carry the extra "f" before '$', so they never collide with
                    // regular-family keys.
                    DataSave.Add(ZbbuildinfoZF[key].Tablenamedetial + '$' + ZbbuildinfoZF[key].Lsjbdm, dt);

                }



                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported as false rather than rethrown, including a
                // row lookup on an empty table or a repeated DataSave key.
                log.Error(@"获取综4简A表数据出现错误", ex);
                return false;
            }
            finally
            {

                // Runs on success and on failure. ClearJtable is called, and the rows of
                // j5DataTable and jb1table are emptied, while the table references themselves are
                // kept.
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
        #region 数据生成


        /// <summary>
        /// 获取基本项，登记数据
        /// </summary>
        /// <returns></returns>
        private bool GetJBDJData()
        {
            // Loads registration tables into their fields and indexes them in DJDataTable by their
            // name fields. Only one case loads two tables instead of four:
            // SchoolOrXiangjiGuoLuLevel set and a nine-character code whose last five characters
            // are '0'.
            if (!String.IsNullOrEmpty(ZBBase.SchoolOrXiangjiGuoLuLevel))
            {
                if (DQDM.Length == 9)
                {
                    // "0000000" from index 2 implies "00000" from index 4, so the second test
                    // decides. For example, "110100000" loads only j1_3 and j2_3, while
                    // "110101000" loads all four.
                    if (DQDM.Substring(2, 7) == "0000000" || DQDM.Substring(4, 5) == "00000")
                    {
                        // The j1_3f2table and j2_3ftable fields are not assigned here and keep
                        // whatever value they held.
                        j1_3table = dalzb.SelectDJB(j1_3djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                        j2_3table = dalzb.SelectDJB(j2_3djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                    }
                    else
                    {
                        j1_3table = dalzb.SelectDJB(j1_3djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                        j1_3f2table = dalzb.SelectDJB(j1_3f2dj_z4name, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                        j2_3table = dalzb.SelectDJB(j2_3djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                        j2_3ftable = dalzb.SelectDJB(j2_3fdj_z4name, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                    }


                    // All four keys are always added, even for tables not loaded on this path, so
                    // the indexer lookups in the array builders find the key and only need their
                    // null checks.
                    DJDataTable = new Dictionary<string, DataTable>();

                    DJDataTable.Add(j1_3djname, j1_3table);

                    DJDataTable.Add(j1_3f2dj_z4name, j1_3f2table);

                    DJDataTable.Add(j2_3djname, j2_3table);

                    DJDataTable.Add(j2_3fdj_z4name, j2_3ftable);

                }
                else
                {

                    // For codes that aren't nine characters long, all four tables are loaded with
                    // the same arguments.
                    j1_3table = dalzb.SelectDJB(j1_3djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                    j1_3f2table = dalzb.SelectDJB(j1_3f2dj_z4name, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                    j2_3table = dalzb.SelectDJB(j2_3djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                    j2_3ftable = dalzb.SelectDJB(j2_3fdj_z4name, DQDM, ZBBase.GuoLulevel, Conn, DWDM);

                    DJDataTable = new Dictionary<string, DataTable>();

                    DJDataTable.Add(j1_3djname, j1_3table);

                    DJDataTable.Add(j1_3f2dj_z4name, j1_3f2table);

                    DJDataTable.Add(j2_3djname, j2_3table);

                    DJDataTable.Add(j2_3fdj_z4name, j2_3ftable);
                }

            }
            else
            {
                // Without SchoolOrXiangjiGuoLuLevel, all four tables are always loaded, whatever
                // the region code.
                j1_3table = dalzb.SelectDJB(j1_3djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                j1_3f2table = dalzb.SelectDJB(j1_3f2dj_z4name, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                j2_3table = dalzb.SelectDJB(j2_3djname, DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                j2_3ftable = dalzb.SelectDJB(j2_3fdj_z4name, DQDM, ZBBase.GuoLulevel, Conn, DWDM);


                DJDataTable = new Dictionary<string, DataTable>();

                DJDataTable.Add(j1_3djname, j1_3table);

                DJDataTable.Add(j1_3f2dj_z4name, j1_3f2table);

                DJDataTable.Add(j2_3djname, j2_3table);

                DJDataTable.Add(j2_3fdj_z4name, j2_3ftable);

            }
            // No path in this method returns false.
            return true;
        }

        /// <summary>
        /// 初始化数据～正规教育
        /// </summary>
        /// <param name="name"></param>
        /// <param name="lsjbdm"></param>
        /// <param name="number"></param>
        /// <param name="lsgxdm"></param>
        /// <returns></returns>
        private bool CreateDataZ(string name, String lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {

            #region 本科
            //本科-研究生
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm111, number), lsjbdm, 4);
            //本科-博士研究生
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm112 + ZBBase.or + ZBBase.xxlbdm113, number), lsjbdm, 5);
            //本科-硕士研究生
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm113, number), lsjbdm, 6);
            //本科-本科
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm12, number), lsjbdm, 7);

            #endregion

            #region 专科及以下
            //专科及以下－专科＋成人专科
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm21, string.Empty, number), lsjbdm, 9);
            //专科及以下－专科
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, string.Empty, number), lsjbdm, 10);
            //专科及以下－专科－脱产
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, ZBBase.cxfldmnot11, number), lsjbdm, 11);
            //专科及以下－职业高中
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm23, string.Empty, number), lsjbdm, 12);
            //专科及以下－高中
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm24, string.Empty, number), lsjbdm, 13);
            //专科及以下－普通中学＋成人中学
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, string.Empty, number), lsjbdm, 16);
            //专科及以下－普通中学
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, ZBBase.cxfldmnot11, number), lsjbdm, 17);
            //专科及以下－中学（普通中学＋成人中学+职业初中）
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.or + ZBBase.xxlbdm416, string.Empty, number), lsjbdm, 18);
            //专科及以下－中学（普通中学+职业初中）
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.or + ZBBase.xxlbdm416, ZBBase.cxfldmnot11, number), lsjbdm, 19);
            //专科及以下－小学
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm42, string.Empty, number), lsjbdm, 20);
            //专科及以下－特殊教育－学前（除普通学校）
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, string.Empty, number), lsjbdm, 22);
            //专科及以下－特殊教育－学前（除普通学校）-脱产
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, ZBBase.cxfldmnot11, number), lsjbdm, 23);
            //专科及以下－特殊教育－高中
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm62, string.Empty, number), lsjbdm, 24);
            //专科及以下－特殊教育－初中
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm71, string.Empty, number), lsjbdm, 26);
            //专科及以下－特殊教育－小学
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm72, string.Empty, number), lsjbdm, 27);
            //专科及以下－学前教育
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, string.Empty, number), lsjbdm, 28);
            //专科及以下－学前教育－脱产
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, ZBBase.cxfldmnot11, number), lsjbdm, 29);
            //专科及以下－其他教育-技校
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm91, string.Empty, number), lsjbdm, 30);
            //专科及以下－其他教育-技工学校
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm92, string.Empty, number), lsjbdm, 31);
            //专科及以下－其他教育-工作单位
            if (name == "z4ja_1_2")
            {
                // Only z4ja_1_2 fills row 32 through CreateDataQita, which adds j5 and jb figures
                // to the plain registration sum. The other branches use the plain sum over the
                // same five school-type codes.
                Addrow(ref dt, CreateDataQita(name, lsgxdm, ZBBase.xxlbdm931 + ZBBase.or + ZBBase.xxlbdm932 + ZBBase.or + ZBBase.xxlbdm933 + ZBBase.or + ZBBase.xxlbdm934 + ZBBase.or + ZBBase.xxlbdm941, lsjbdm, number), lsjbdm, 32);
            }
            else
            {
                // The five xxlbdm codes are joined with ZBBase.or into one alternative filter for
                // a single row.
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm931 + ZBBase.or + ZBBase.xxlbdm932 + ZBBase.or + ZBBase.xxlbdm933 + ZBBase.or + ZBBase.xxlbdm934 + ZBBase.or + ZBBase.xxlbdm941, string.Empty, number), lsjbdm, 32);

            }


            #endregion

            //小计（1）-专科以下(2)
            List<int> xxlist = new List<int>();
            // Detail rows 4–7 come from the j1 tables; rows 9–13, 16–20, 22–24 and 26–32 come from
            // the j2 tables. Rows 6, 11, 17, 19, 23 and 29 are filled but feed no subtotal. Row 3
            // here draws on rows 4 and 5.
            xxlist.Add(4);
            xxlist.Add(5);
            AddByrow(ref dt, 3, lsjbdm, xxlist);
            //小计（1）-高中
            xxlist.Clear();
            // Row 15 is built before row 14, which draws on it.
            xxlist.Add(16);
            xxlist.Add(18);
            AddByrow(ref dt, 15, lsjbdm, xxlist);
            //小计（1）-专科及以下
            xxlist.Clear();
            // Row 2 uses row 3 from the step before, so it cannot move above that step.
            xxlist.Add(3);//高校
            xxlist.Add(7);//非高校
            AddByrow(ref dt, 2, lsjbdm, xxlist);
            //小计（2）－专科
            xxlist.Clear();
            // Row 8 combines rows 9, 10, 12 and 13; row 11 stays out because it is a
            // cxfldm-filtered part of row 10.
            xxlist.Add(9);
            xxlist.Add(10);
            xxlist.Add(12);
            xxlist.Add(13);
            AddByrow(ref dt, 8, lsjbdm, xxlist);
            //小计（2）－初中
            xxlist.Clear();
            xxlist.Add(15);
            xxlist.Add(20);
            AddByrow(ref dt, 14, lsjbdm, xxlist);
            //小计（2）－特殊教育
            xxlist.Clear();
            // Row 21 combines rows 22 and 24; row 23, the cxfldm-filtered part of row 22, stays
            // out.
            xxlist.Add(22);
            xxlist.Add(24);
            AddByrow(ref dt, 21, lsjbdm, xxlist);
            //小计（2）－小学
            xxlist.Clear();
            xxlist.Add(26);
            xxlist.Add(27);
            AddByrow(ref dt, 25, lsjbdm, xxlist);
            //本科＋专科＋初中＋小学＋特殊教育＋学前教育＋其他教育
            xxlist.Clear();
            // Row 1 runs last because five of its inputs (rows 2, 8, 14, 21 and 25) are subtotals
            // computed above; the other four (28, 30, 31 and 32) are detail rows.
            xxlist.Add(2);
            xxlist.Add(8);
            xxlist.Add(14);
            xxlist.Add(21);
            xxlist.Add(25);
            xxlist.Add(28);
            xxlist.Add(30);
            xxlist.Add(31);
            xxlist.Add(32);
            AddByrow(ref dt, 1, lsjbdm, xxlist);
            xxlist.Clear();
            xxlist = null;
            // Always true; failures in the helpers surface as exceptions caught by GetZBData_ex.
            return true;
        }

        /// <summary>
        /// 初始化数据～非正规教育
        /// </summary>
        /// <param name="name"></param>
        /// <param name="lsjbdm"></param>
        /// <param name="number"></param>
        /// <param name="lsgxdm"></param>
        /// <returns></returns>
        private bool CreateDataZF(string name, String lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            #region 本科
            //本科-研究生
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm111, number), lsjbdm, 4);
            //本科-博士研究生
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm112 + ZBBase.or + ZBBase.xxlbdm113, number), lsjbdm, 5);
            //本科-硕士研究生
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm113, number), lsjbdm, 6);
            //本科-本科
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm12, number), lsjbdm, 7);

            #endregion

            #region 专科及以下
            //专科及以下－专科
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm21, string.Empty, number), lsjbdm, 10);
            //专科及以下－专科－脱产
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, string.Empty, number), lsjbdm, 11);
            //专科及以下－成人专科
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, ZBBase.cxfldmnot11, number), lsjbdm, 12);
            //专科及以下－职业高中
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm23, string.Empty, number), lsjbdm, 13);
            //专科及以下－高中
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm24, string.Empty, number), lsjbdm, 14);
            //专科及以下－<#初中>
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, string.Empty, number), lsjbdm, 15);
            //专科及以下－<#初中>-成人初中
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, ZBBase.cxfldmnot11, number), lsjbdm, 16);
            //专科及以下－中学（普通中学+职业初中）
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.or + ZBBase.xxlbdm416, string.Empty, number), lsjbdm, 19);
            //专科及以下－中学（普通中学+职业初中）－成人
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.or + ZBBase.xxlbdm416, ZBBase.cxfldmnot11, number), lsjbdm, 20);
            //专科及以下－小学
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, string.Empty, number), lsjbdm, 21);
            //专科及以下－小学－成人
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, ZBBase.cxfldmnot11, number), lsjbdm, 22);
            //专科及以下－特殊教育
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm7, string.Empty, number), lsjbdm, 23);
            //专科及以下－学前教育
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, string.Empty, number), lsjbdm, 24);
            //专科及以下－学前教育－脱产
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, ZBBase.cxfldmnot11, number), lsjbdm, 25);
            //专科及以下－其他教育-技校＋技工学校＋工作单位＋培训机构
            if (name == "z4ja_1_2f")
            {
                // Row 26 here groups nine xxlbdm codes, including xxlbdm42 and xxlbdm62, which
                // have rows of their own in CreateDataZ. Only z4ja_1_2f goes through
                // CreateDataQita.
                Addrow(ref dt, CreateDataQita(name, lsgxdm, ZBBase.xxlbdm42 + ZBBase.or + ZBBase.xxlbdm62 + ZBBase.or + ZBBase.xxlbdm91 + ZBBase.or + ZBBase.xxlbdm92 + ZBBase.or + ZBBase.xxlbdm931 + ZBBase.or + ZBBase.xxlbdm932 + ZBBase.or + ZBBase.xxlbdm933 + ZBBase.or + ZBBase.xxlbdm934 + ZBBase.or + ZBBase.xxlbdm941, lsjbdm, number), lsjbdm, 26);
            }
            else
            {
                // The other "f" branches fill row 26 with the plain registration sum over the same
                // nine codes.
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm42 + ZBBase.or + ZBBase.xxlbdm62 + ZBBase.or + ZBBase.xxlbdm91 + ZBBase.or + ZBBase.xxlbdm92 + ZBBase.or + ZBBase.xxlbdm931 + ZBBase.or + ZBBase.xxlbdm932 + ZBBase.or + ZBBase.xxlbdm933 + ZBBase.or + ZBBase.xxlbdm934 + ZBBase.or + ZBBase.xxlbdm941, string.Empty, number), lsjbdm, 26);
            }
            #endregion

            //小计（1）-专科以下(2)
            List<int> xxlist = new List<int>();
            // The layout differs from CreateDataZ: the detail rows are 4–7, 10–16 and 19–26. Rows
            // 6, 12, 16 and 25 are filled but feed no subtotal. Row 3 again draws on rows 4 and 5.
            xxlist.Add(4);
            xxlist.Add(5);
            AddByrow(ref dt, 3, lsjbdm, xxlist);

            //小计（1）-初中
            xxlist.Clear();
            // Row 9 combines rows 10, 11, 13 and 14 and must exist before row 8 draws on it.
            xxlist.Add(10);
            xxlist.Add(11);
            xxlist.Add(13);
            xxlist.Add(14);
            AddByrow(ref dt, 9, lsjbdm, xxlist);
            //小计（1）-专科及以下
            xxlist.Clear();
            xxlist.Add(3);//高校
            xxlist.Add(7);//非高校
            AddByrow(ref dt, 2, lsjbdm, xxlist);

            //小计（3）-专科及以下
            xxlist.Clear();
            // Row 8 combines subtotal row 9 with detail row 15.
            xxlist.Add(9);//小计（1）-初中 
            xxlist.Add(15);//小计（2）-初中
            AddByrow(ref dt, 8, lsjbdm, xxlist);
            //小计（3）-中学
            xxlist.Clear();
            // Row 17 combines rows 19, 21 and 23, and row 18 combines rows 20 and 22; row 18 does
            // not enter row 1.
            xxlist.Add(19);
            xxlist.Add(21);
            xxlist.Add(23);
            AddByrow(ref dt, 17, lsjbdm, xxlist);
            //小计（3）-小学
            xxlist.Clear();
            xxlist.Add(20);
            xxlist.Add(22);
            AddByrow(ref dt, 18, lsjbdm, xxlist);

            //本科＋专科＋中学＋小学＋特殊教育＋学前教育＋其他教育
            xxlist.Clear();
            // Row 1 runs last over rows 2, 8, 17, 24 and 26, three of which are subtotals built
            // above.
            xxlist.Add(2);
            xxlist.Add(8);
            xxlist.Add(17);
            xxlist.Add(24);
            xxlist.Add(26);
            AddByrow(ref dt, 1, lsjbdm, xxlist);
            xxlist.Clear();
            xxlist = null;
            return true;
        }
        #endregion
        #region 数组生成
        /// <summary>
        /// 特殊公式～根据学校隶属关系代码(lsgxdm_xxlbdm)生成数据数组
        /// </summary>
        /// <param name="name">文件名称</param>
        /// <param name="lsgxdm">学校隶属关系代码</param>
        /// <param name="xxlbdm">学校类别代码</param>
        /// <param name="number">基数</param>
        /// <returns>数据数组</returns>
        private double[] CreateDataGaoXiaobylsgxdm_xxlbdm(string name, string lsgxdm, string xxlbdm, int number)
        {

            // Builds a DataTable.Select filter joining the lsgxdm and xxlbdm parts with
            // ZBBase.and. Each part is wrapped in leftbra and rightbra, so a code list joined with
            // ZBBase.or stays one operand.
            string condition = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;
            // Index 0 is unused and indexes 1–27 are written, so number must be at least 27. Cells
            // not assigned below stay 0.
            double[] result = new double[number + 1];
            DataRow dr3_1 = null;
            // Either registration table may be null. Matching rows from each table are summed into
            // one row, and both sums feed the same cells.
            if (DJDataTable[j1_3djname] != null)
            {
                DataRow[] dr3 = DJDataTable[j1_3djname].Select(condition);
                dr3_1 = SumDataRow(dr3);
            }

            DataRow dr3_1_2 = null;
            if (DJDataTable[j1_3f2dj_z4name] != null)
            {
                DataRow[] dr3_2 = DJDataTable[j1_3f2dj_z4name].Select(condition);

                dr3_1_2 = SumDataRow(dr3_2);
            }


            // With neither table loaded, the caller gets the all-zero array.
            if (dr3_1 == null && dr3_1_2 == null)
            {
                return result;
            }

            // Cells 3 and 4 add the same measure from the main table and from the f2 table.
            result[3] = GetRowData(dr3_1, ZBBase.var_j1_3_3_3_var) + GetRowData(dr3_1_2, ZBBase.var_j1_3f2_3_2_var);
            result[4] = GetRowData(dr3_1, ZBBase.var_j1_3_12_3_var) + GetRowData(dr3_1_2, ZBBase.var_j1_3f2_12_2_var);
            // Cell 5 subtracts column 64 from column 32 within each table; cell 21 below subtracts
            // the same column 64.
            result[5] = (GetRowData(dr3_1, ZBBase.var_j1_3_32_3_var) - GetRowData(dr3_1, ZBBase.var_j1_3_64_3_var))
                + (GetRowData(dr3_1_2, ZBBase.var_j1_3f2_32_2_var) - GetRowData(dr3_1_2, ZBBase.var_j1_3f2_64_2_var));

            // Cell 7 sums six measures from each table, and cell 8 sums two more; together they
            // become cell 6.
            result[7] = GetRowData(dr3_1, ZBBase.var_j1_3_67_3_var) + GetRowData(dr3_1, ZBBase.var_j1_3_68_3_var) + GetRowData(dr3_1, ZBBase.var_j1_3_70_3_var) + GetRowData(dr3_1, ZBBase.var_j1_3_71_3_var) + GetRowData(dr3_1, ZBBase.var_j1_3_72_3_var) + GetRowData(dr3_1, ZBBase.var_j1_3_73_3_var)
                + (GetRowData(dr3_1_2, ZBBase.var_j1_3f2_67_2_var) + GetRowData(dr3_1_2, ZBBase.var_j1_3f2_68_2_var) + GetRowData(dr3_1_2, ZBBase.var_j1_3f2_70_2_var) + GetRowData(dr3_1_2, ZBBase.var_j1_3f2_71_2_var) + GetRowData(dr3_1_2, ZBBase.var_j1_3f2_72_2_var) + GetRowData(dr3_1_2, ZBBase.var_j1_3f2_73_2_var));


            result[8] = GetRowData(dr3_1, ZBBase.var_j1_3_66_3_var) + GetRowData(dr3_1, ZBBase.var_j1_3_69_3_var)
                + (GetRowData(dr3_1_2, ZBBase.var_j1_3f2_66_2_var) + GetRowData(dr3_1_2, ZBBase.var_j1_3f2_69_2_var));

            // Cells 9 and 25 come from the main table only.
            result[9] = GetRowData(dr3_1, ZBBase.var_j1_3_75_3_var);

            // Cells 19–25 hold the measures parallel to cells 3–9; the differences below pair them
            // off.
            result[19] = GetRowData(dr3_1, ZBBase.var_j1_3_82_3_var) + GetRowData(dr3_1_2, ZBBase.var_j1_3f2_79_2_var);
            result[20] = GetRowData(dr3_1, ZBBase.var_j1_3_83_3_var) + GetRowData(dr3_1_2, ZBBase.var_j1_3f2_80_2_var);
            result[21] = GetRowData(dr3_1, ZBBase.var_j1_3_84_3_var) - GetRowData(dr3_1, ZBBase.var_j1_3_64_3_var)
                + (GetRowData(dr3_1_2, ZBBase.var_j1_3f2_81_2_var) - GetRowData(dr3_1_2, ZBBase.var_j1_3f2_64_2_var));

            result[23] = GetRowData(dr3_1, ZBBase.var_j1_3_87_3_var) + GetRowData(dr3_1, ZBBase.var_j1_3_88_3_var) + GetRowData(dr3_1, ZBBase.var_j1_3_90_3_var) + GetRowData(dr3_1, ZBBase.var_j1_3_91_3_var) + GetRowData(dr3_1, ZBBase.var_j1_3_92_3_var) + GetRowData(dr3_1, ZBBase.var_j1_3_93_3_var)
                + (GetRowData(dr3_1_2, ZBBase.var_j1_3f2_84_2_var) + GetRowData(dr3_1_2, ZBBase.var_j1_3f2_85_2_var) + GetRowData(dr3_1_2, ZBBase.var_j1_3f2_87_2_var) + GetRowData(dr3_1_2, ZBBase.var_j1_3f2_88_2_var) + GetRowData(dr3_1_2, ZBBase.var_j1_3f2_89_2_var) + GetRowData(dr3_1_2, ZBBase.var_j1_3f2_90_2_var));

            result[24] = GetRowData(dr3_1, ZBBase.var_j1_3_86_3_var) + GetRowData(dr3_1, ZBBase.var_j1_3_89_3_var) + (GetRowData(dr3_1_2, ZBBase.var_j1_3f2_83_2_var) + GetRowData(dr3_1_2, ZBBase.var_j1_3f2_86_2_var));


            result[25] = GetRowData(dr3_1, ZBBase.var_j1_3_95_3_var);

            // Cells 26 and 27 are read directly. Cell 26 feeds cell 1, and cell 27 enters no
            // derived cell.
            result[26] = GetRowData(dr3_1, ZBBase.var_j1_3_79_3_var) + GetRowData(dr3_1_2, ZBBase.var_j1_3f2_76_2_var);
            result[27] = GetRowData(dr3_1, ZBBase.var_j1_3_80_3_var) + GetRowData(dr3_1_2, ZBBase.var_j1_3f2_77_2_var);

            // Cells 6 and 22 must be set before cells 2 and 18, which include them.
            result[6] = result[7] + result[8];

            result[22] = result[23] + result[24];
            // For example, with cells 3=10, 4=2, 5=1, 7=3, 8=4 and 9=0, cell 6 is 7 and cell 2 is
            // 20.
            result[2] = result[3] + result[4] + result[5] + result[6] + result[9];
            result[18] = result[19] + result[20] + result[21] + result[22] + result[25];

            // Cells 10–17 each hold cell k minus cell k+16. For example, cell 2=20 and cell 18=5
            // give cell 10=15.
            result[10] = result[2] - result[18];
            result[11] = result[3] - result[19];
            result[12] = result[4] - result[20];
            result[13] = result[5] - result[21];
            result[14] = result[6] - result[22];
            result[15] = result[7] - result[23];
            result[16] = result[8] - result[24];
            result[17] = result[9] - result[25];

            // Total cell 1 adds cell 26 to cell 2; with cell 2=20 and cell 26=6, it is 26.
            result[1] = result[2] + result[26];
            return result;
        }
        /// <summary>
        /// 特殊公式～非高校
        /// </summary>
        /// <param name="name"></param>
        /// <param name="lsgxdm"></param>
        /// <param name="xxlbdm"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        private double[] CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(string name, string lsgxdm, string xxlbdm, string cxfldm, int number)
        {
            // The cxfldm clause is added only when cxfldm isn't string.Empty; callers pass
            // string.Empty to mean no cxfldm filter.
            string condition = string.Empty;
            if (cxfldm != string.Empty)
            {
                condition = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + cxfldm + ZBBase.rightbra;
            }
            else
            {
                condition = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;
            }

            // Uses the same cell layout as CreateDataGaoXiaobylsgxdm_xxlbdm, but reads the j2_3
            // and j2_3f tables. CreateDataQita depends on these cell positions.
            double[] result = new double[number + 1];
            DataRow dr3_2 = null;
            if (DJDataTable[j2_3djname] != null)
            {
                DataRow[] dr32 = DJDataTable[j2_3djname].Select(condition);
                dr3_2 = SumDataRow(dr32);

            }

            DataRow dr3_2_1 = null;
            if (DJDataTable[j2_3fdj_z4name] != null)
            {
                DataRow[] dr3_2_2 = DJDataTable[j2_3fdj_z4name].Select(condition);

                dr3_2_1 = SumDataRow(dr3_2_2);
            }


            // With neither table loaded, the result is all zeros.
            if (dr3_2 == null && dr3_2_1 == null)
            {
                return result;
            }

            result[3] = GetRowData(dr3_2, ZBBase.var_j2_3_3_3_var) + GetRowData(dr3_2_1, ZBBase.var_j2_3f_3_2_var);
            result[4] = GetRowData(dr3_2, ZBBase.var_j2_3_12_3_var) + GetRowData(dr3_2_1, ZBBase.var_j2_3f_12_2_var);
            // Cell 5 subtracts column 70 from column 32 in each table; cell 21 subtracts the same
            // column 70.
            result[5] = (GetRowData(dr3_2, ZBBase.var_j2_3_32_3_var) - GetRowData(dr3_2, ZBBase.var_j2_3_70_3_var))
                + (GetRowData(dr3_2_1, ZBBase.var_j2_3f_32_2_var) - GetRowData(dr3_2_1, ZBBase.var_j2_3f_70_2_var));

            result[7] = GetRowData(dr3_2, ZBBase.var_j2_3_73_3_var) + GetRowData(dr3_2, ZBBase.var_j2_3_74_3_var) + GetRowData(dr3_2, ZBBase.var_j2_3_76_3_var) + GetRowData(dr3_2, ZBBase.var_j2_3_77_3_var) + GetRowData(dr3_2, ZBBase.var_j2_3_78_3_var) + GetRowData(dr3_2, ZBBase.var_j2_3_79_3_var)
                + (GetRowData(dr3_2_1, ZBBase.var_j2_3f_73_2_var) + GetRowData(dr3_2_1, ZBBase.var_j2_3f_74_2_var) + GetRowData(dr3_2_1, ZBBase.var_j2_3f_76_2_var) + GetRowData(dr3_2_1, ZBBase.var_j2_3f_77_2_var) + GetRowData(dr3_2_1, ZBBase.var_j2_3f_78_2_var) + GetRowData(dr3_2_1, ZBBase.var_j2_3f_79_2_var));




            result[8] = GetRowData(dr3_2, ZBBase.var_j2_3_72_3_var) + GetRowData(dr3_2, ZBBase.var_j2_3_75_3_var) + (GetRowData(dr3_2_1, ZBBase.var_j2_3f_72_2_var) + GetRowData(dr3_2_1, ZBBase.var_j2_3f_75_2_var));
            // Cells 9 and 25 come from the j2_3 table only.
            result[9] = GetRowData(dr3_2, ZBBase.var_j2_3_81_3_var);


            result[19] = GetRowData(dr3_2, ZBBase.var_j2_3_88_3_var) + GetRowData(dr3_2_1, ZBBase.var_j2_3f_85_2_var);
            result[20] = GetRowData(dr3_2, ZBBase.var_j2_3_89_3_var) + GetRowData(dr3_2_1, ZBBase.var_j2_3f_86_2_var);
            result[21] = GetRowData(dr3_2, ZBBase.var_j2_3_90_3_var) - GetRowData(dr3_2, ZBBase.var_j2_3_70_3_var)
                + (GetRowData(dr3_2_1, ZBBase.var_j2_3f_87_2_var) - GetRowData(dr3_2_1, ZBBase.var_j2_3f_70_2_var));

            result[23] = GetRowData(dr3_2, ZBBase.var_j2_3_93_3_var) + GetRowData(dr3_2, ZBBase.var_j2_3_94_3_var) + GetRowData(dr3_2, ZBBase.var_j2_3_96_3_var) + GetRowData(dr3_2, ZBBase.var_j2_3_97_3_var) + GetRowData(dr3_2, ZBBase.var_j2_3_98_3_var) + GetRowData(dr3_2, ZBBase.var_j2_3_99_3_var)
                + (GetRowData(dr3_2_1, ZBBase.var_j2_3f_90_2_var) + GetRowData(dr3_2_1, ZBBase.var_j2_3f_91_2_var) + GetRowData(dr3_2_1, ZBBase.var_j2_3f_93_2_var) + GetRowData(dr3_2_1, ZBBase.var_j2_3f_94_2_var) + GetRowData(dr3_2_1, ZBBase.var_j2_3f_95_2_var) + GetRowData(dr3_2_1, ZBBase.var_j2_3f_96_2_var));

            result[24] = GetRowData(dr3_2, ZBBase.var_j2_3_92_3_var) + GetRowData(dr3_2, ZBBase.var_j2_3_95_3_var) + GetRowData(dr3_2_1, ZBBase.var_j2_3f_89_2_var) + GetRowData(dr3_2_1, ZBBase.var_j2_3f_92_2_var);
            result[25] = GetRowData(dr3_2, ZBBase.var_j2_3_101_3_var);

            // Cell 26 feeds cell 1; cell 27 enters no derived cell.
            result[26] = GetRowData(dr3_2, ZBBase.var_j2_3_85_3_var) + GetRowData(dr3_2_1, ZBBase.var_j2_3f_82_2_var);
            result[27] = GetRowData(dr3_2, ZBBase.var_j2_3_86_3_var) + GetRowData(dr3_2_1, ZBBase.var_j2_3f_83_2_var);

            // The derived cells use the same order and formulas as in the j1 builder: 6 and 22
            // first, then 2 and 18, then the differences, then cell 1.
            result[6] = result[7] + result[8];

            result[22] = result[23] + result[24];
            result[2] = result[3] + result[4] + result[5] + result[6] + result[9];
            result[18] = result[19] + result[20] + result[21] + result[22] + result[25];

            result[10] = result[2] - result[18];
            result[11] = result[3] - result[19];
            result[12] = result[4] - result[20];
            result[13] = result[5] - result[21];
            result[14] = result[6] - result[22];
            result[15] = result[7] - result[23];
            result[16] = result[8] - result[24];
            result[17] = result[9] - result[25];

            result[1] = result[2] + result[26];

            return result;
        }

        /// <summary>
        /// 特殊公式～其他
        /// </summary>
        /// <param name="name"></param>
        /// <param name="lsgxdm"></param>
        /// <param name="xxlbdm"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        private double[] CreateDataQita(string name, string lsgxdm, string xxlbdm, string lsjbdm, int number)
        {
            // Starts from the plain registration sum with no cxfldm filter, then adjusts only cell
            // 5.
            double[] result = CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm, string.Empty, number);



            //z4ja_1_2$1 专科及以下-其他教育-工作单位 语法JBj5中获得。6.3.2：<#jb1_3>小计+jj5.6选项1 。6.6.3：jb2_4.2非同一人次计算人数＋j5.15栏29选项1
            if (name == "z4ja_1_2" || name == "z4ja_1_2f")
            {
                if (j5DataTable != null)
                {
                    // The j5 column depends on the code: "1" reads var_j5_16_1, and "2" reads
                    // var_j5_20_1. Any other code adds nothing from j5. Only the table's first row
                    // is read; an empty table throws here, and GetZBData_ex's catch turns that
                    // into false.
                    if (lsjbdm == "1")
                    {
                        result[5] += ToDouble(j5DataTable.Rows[0][ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_16_1_var)]);
                    }
                    else if (lsjbdm == "2")
                    {
                        result[5] += ToDouble(j5DataTable.Rows[0][ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_20_1_var)]);
                    }
                }

                #region 年底数据>本年情况
                if (jbDataTable != null)
                {
                    // The jb row code is "12" for lsjbdm "1" and "22" for any other code.
                    string yhdm = lsjbdm.Equals("1") ? "12" : "22";
                    DataRow row = GetDataRow(jbDataTable, yhdm);
                    if (row != null)
                    {
                        // Adds (jb1_1 − jb1_2) + (jb1_3 − jb1_4). For example, 10, 4, 5 and 1 add
                        // 10, so cell 5 goes from 3 to 13, or to 15 if j5 also added 2.
                        result[5] += (
                             (ToDouble(row[GetDataColumnNameByVariable(var_jb1_1_1_var)])) - (ToDouble(row[GetDataColumnNameByVariable(var_jb1_2_1_var)])) +
                             (ToDouble(row[GetDataColumnNameByVariable(var_jb1_3_1_var)])) - (ToDouble(row[GetDataColumnNameByVariable(var_jb1_4_1_var)]))

                             );


                    }


                }
                #endregion
                // Recomputes only the cells that depend on cell 5: cells 2, 10 and 1 through cell
                // 2, and cell 13 directly. A rise of 12 in cell 5 raises each of them by 12.
                result[2] = result[3] + result[4] + result[5] + result[6] + result[9];
                result[10] = result[2] - result[18];
                result[13] = result[5] - result[21];
                result[1] = result[2] + result[26];
            }
            return result;
        }
        #endregion

        #region 合计数据
        /// <summary>
        /// 获取指标合计数据
        /// </summary>
        /// <returns></returns>
        protected override bool GetZBDataFinal()
        {
            ZbbuildinfoZ = ZbbuildinfoZlocalFinal;//合计使用的字典的值对象的类型应该是指定的
            // Every Final entry has Buildway false, so only CreateDataByAdd runs. It reads tables
            // stored by GetZBData_ex and by earlier Final entries.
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

                // Final keys don't repeat any first-pass key: the first pass stores z4ja_1_1$0 and
                // z4ja_2$0, while this pass adds z4ja_1_2$0, z4ja_1$* and z4ja$*.
                DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial + '$' + ZbbuildinfoZ[key].Lsjbdm, dt);


            }
            // The "f" plan is swapped in the same way and stays swapped after return.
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
            // Reached only when every entry of both Final plans was built and stored.
            return true;
        }

        /// <summary>
        /// 获取指标合计数据（省市汇总）
        /// </summary>
        /// <returns></returns>
        protected override bool GetZBProvinceCityDataFinal()
        {
            // Same steps and plans as GetZBDataFinal, under the province and city totals entry
            // point; it too leaves both plan fields on the Final dictionaries.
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
            // The "f" totals follow the same add-only loop, sized by Znumf.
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
            // Reached only when every entry of both Final plans was built and stored.
            return true;
        }
        #endregion
    }
}
