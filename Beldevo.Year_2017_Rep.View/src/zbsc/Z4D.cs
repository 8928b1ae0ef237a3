/*
 * Builds the z4d report tables and their f-suffixed counterparts from four DJ source tables, and
 * stores each finished DataTable in the inherited DataSave dictionary under the key "name$code". A
 * static constructor defines four rule dictionaries. Two of them describe base tables, each filled
 * either straight from filtered source rows or by adding other stored tables. The other two
 * ("Final") describe roll-up tables that are built only by adding stored tables. The constructor
 * points the inherited ZbbuildinfoZ and ZbbuildinfoZF at the base rules, and GetZBData_ex loads
 * the sources through GetJBDJData and builds every base table. GetZBDataFinal and
 * GetZBProvinceCityDataFinal then switch both rule sets to the Final dictionaries and append the
 * roll-up tables.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
namespace Beldevo.Year_2017_Rep.View.zbsc
{

    public class Z4D : ZBBase
    {
        /// <summary>
        /// Base rules for the Z layout (tables built with Znum columns), keyed exactly as
        /// Tablenamedetial + "$" + Lsjbdm, which is also the key each result gets in DataSave.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocal;
        /// <summary>
        /// Base rules for the f layout (tables built with Znumf columns), using the same key form
        /// as the Z rules, with an "f" added to each table name.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZFlocal;
        /// <summary>
        /// Roll-up rules for the Z layout, used only by the two Final methods; every entry is built
        /// by adding tables already stored under the listed keys.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocalFinal;
        /// <summary>
        /// Roll-up rules for the f layout; the entries mirror ZbbuildinfoZlocalFinal with the f
        /// table names.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZFlocalFinal;
        /// <summary>
        /// Receives the SelectJB result chosen by the branches in GetZBData_ex; a branch that does
        /// not match leaves the previous value in place.
        /// </summary>
        private DataTable jbDataTable;


        /// <summary>
        /// Runs once per type, so every instance shares these dictionaries. Each ZBInfodetial takes
        /// a table name, a code ("1", "2" or "0"), either a single lsgxdm value or a list of keys
        /// to add, and a flag that is true for the filtered-query build and false for the build by
        /// adding.
        /// </summary>
        static Z4D()
        {
            ZbbuildinfoZlocal = new Dictionary<string, ZBInfodetial>();
            // Direct entries take an lsgxdm value; codes 1 and 2 use the lsgxdm1x and lsgxdm2x
            // values with the same second digit. For example, z4d_1_1 uses lsgxdm11 and lsgxdm21,
            // and z4d_2 uses lsgxdm14 and lsgxdm24.
            ZbbuildinfoZlocal.Add("z4d_1_1$1", new ZBInfodetial("z4d_1_1", "1", lsgxdm11, true));
            ZbbuildinfoZlocal.Add("z4d_1_1$2", new ZBInfodetial("z4d_1_1", "2", lsgxdm21, true));
            ZbbuildinfoZlocal.Add("z4d_1_2$1", new ZBInfodetial("z4d_1_2", "1", lsgxdm12, true));
            ZbbuildinfoZlocal.Add("z4d_1_2$2", new ZBInfodetial("z4d_1_2", "2", lsgxdm22, true)); ;
            ZbbuildinfoZlocal.Add("z4d_2$1", new ZBInfodetial("z4d_2", "1", lsgxdm14, true));
            ZbbuildinfoZlocal.Add("z4d_2$2", new ZBInfodetial("z4d_2", "2", lsgxdm24, true));
            // z4d_3 has only a code-2 entry, so no code-0 table is built for it, and the roll-up
            // rules use it only in z4d$2.
            ZbbuildinfoZlocal.Add("z4d_3$2", new ZBInfodetial("z4d_3", "2", lsgxdm25, true));
            // One list is reused for every add-rule. It is filled with the keys for the next
            // entry, passed to the constructor, and then cleared before the next group of keys is
            // added.
            List<string> addd = new List<string>();
            addd.Add("z4d_1_1$2");
            addd.Add("z4d_1_1$1");
            // The code-0 table of z4d_1_1 is the sum of its code-2 and code-1 tables. It is
            // inserted after both of them, so its inputs come before it in the dictionary.
            ZbbuildinfoZlocal.Add("z4d_1_1$0", new ZBInfodetial("z4d_1_1", "0", addd, false));
            addd.Clear();
            addd.Add("z4d_2$2");
            addd.Add("z4d_2$1");
            ZbbuildinfoZlocal.Add("z4d_2$0", new ZBInfodetial("z4d_2", "0", addd, false));
            addd.Clear();

            // Same structure as the Z rules, with the same lsgxdm values; only the table names
            // differ.
            ZbbuildinfoZFlocal = new Dictionary<string, ZBInfodetial>();
            ZbbuildinfoZFlocal.Add("z4d_1_1f$1", new ZBInfodetial("z4d_1_1f", "1", lsgxdm11, true));
            ZbbuildinfoZFlocal.Add("z4d_1_1f$2", new ZBInfodetial("z4d_1_1f", "2", lsgxdm21, true));
            ZbbuildinfoZFlocal.Add("z4d_1_2f$1", new ZBInfodetial("z4d_1_2f", "1", lsgxdm12, true));
            ZbbuildinfoZFlocal.Add("z4d_1_2f$2", new ZBInfodetial("z4d_1_2f", "2", lsgxdm22, true)); ;
            ZbbuildinfoZFlocal.Add("z4d_2f$1", new ZBInfodetial("z4d_2f", "1", lsgxdm14, true));
            ZbbuildinfoZFlocal.Add("z4d_2f$2", new ZBInfodetial("z4d_2f", "2", lsgxdm24, true));
            ZbbuildinfoZFlocal.Add("z4d_3f$2", new ZBInfodetial("z4d_3f", "2", lsgxdm25, true));
            // The list was cleared after the last Z entry, so these keys start a new group.
            addd.Add("z4d_1_1f$2");
            addd.Add("z4d_1_1f$1");
            ZbbuildinfoZFlocal.Add("z4d_1_1f$0", new ZBInfodetial("z4d_1_1f", "0", addd, false));
            addd.Clear();
            addd.Add("z4d_2f$2");
            addd.Add("z4d_2f$1");
            ZbbuildinfoZFlocal.Add("z4d_2f$0", new ZBInfodetial("z4d_2f", "0", addd, false));
            addd.Clear();

            // Roll-ups are inserted bottom-up: z4d_1_2$0, then z4d_1$2 and z4d_1$1 (sums of
            // z4d_1_1 and z4d_1_2 per code), then z4d_1$0, then z4d$2, z4d$1 and z4d$0. Each entry
            // therefore follows the entries it adds. None of these keys appears in
            // ZbbuildinfoZlocal.
            ZbbuildinfoZlocalFinal = new Dictionary<string, ZBInfodetial>();
            addd.Add("z4d_1_2$2");
            addd.Add("z4d_1_2$1");
            ZbbuildinfoZlocalFinal.Add("z4d_1_2$0", new ZBInfodetial("z4d_1_2", "0", addd, false));
            addd.Clear();
            addd.Add("z4d_1_1$2");
            addd.Add("z4d_1_2$2");
            // z4d_1 for a code is z4d_1_1 plus z4d_1_2 for the same code; code 0 is then the sum
            // of codes 1 and 2.
            ZbbuildinfoZlocalFinal.Add("z4d_1$2", new ZBInfodetial("z4d_1", "2", addd, false));
            addd.Clear();
            addd.Add("z4d_1_1$1");
            addd.Add("z4d_1_2$1");
            ZbbuildinfoZlocalFinal.Add("z4d_1$1", new ZBInfodetial("z4d_1", "1", addd, false));
            addd.Clear();
            addd.Add("z4d_1$1");
            addd.Add("z4d_1$2");
            ZbbuildinfoZlocalFinal.Add("z4d_1$0", new ZBInfodetial("z4d_1", "0", addd, false));
            addd.Clear();
            addd.Add("z4d_1$2");
            addd.Add("z4d_2$2");
            addd.Add("z4d_3$2");
            // z4d$2 includes z4d_3$2, but z4d$1 below lists only z4d_1$1 and z4d_2$1, because
            // z4d_3 has no code-1 table.
            ZbbuildinfoZlocalFinal.Add("z4d$2", new ZBInfodetial("z4d", "2", addd, false));
            addd.Clear();
            addd.Add("z4d_1$1");
            addd.Add("z4d_2$1");
            ZbbuildinfoZlocalFinal.Add("z4d$1", new ZBInfodetial("z4d", "1", addd, false));
            addd.Clear();
            addd.Add("z4d$1");
            addd.Add("z4d$2");
            // The top-level z4d$0 adds z4d$1 and z4d$2. Following the chain, it covers every base
            // code-1 and code-2 table.
            ZbbuildinfoZlocalFinal.Add("z4d$0", new ZBInfodetial("z4d", "0", addd, false));
            addd.Clear();

            // Mirrors the Z roll-up chain with the f table names, in the same bottom-up order.
            ZbbuildinfoZFlocalFinal = new Dictionary<string, ZBInfodetial>();
            addd.Add("z4d_1_2f$2");
            addd.Add("z4d_1_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z4d_1_2f$0", new ZBInfodetial("z4d_1_2f", "0", addd, false));
            addd.Clear();
            addd.Add("z4d_1_1f$2");
            addd.Add("z4d_1_2f$2");
            ZbbuildinfoZFlocalFinal.Add("z4d_1f$2", new ZBInfodetial("z4d_1f", "2", addd, false));
            addd.Clear();
            addd.Add("z4d_1_1f$1");
            addd.Add("z4d_1_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z4d_1f$1", new ZBInfodetial("z4d_1f", "1", addd, false));
            addd.Clear();
            addd.Add("z4d_1f$1");
            addd.Add("z4d_1f$2");
            ZbbuildinfoZFlocalFinal.Add("z4d_1f$0", new ZBInfodetial("z4d_1f", "0", addd, false));
            addd.Clear();
            addd.Add("z4d_1f$2");
            addd.Add("z4d_2f$2");
            addd.Add("z4d_3f$2");
            ZbbuildinfoZFlocalFinal.Add("z4df$2", new ZBInfodetial("z4df", "2", addd, false));
            addd.Clear();
            addd.Add("z4d_1f$1");
            addd.Add("z4d_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z4df$1", new ZBInfodetial("z4df", "1", addd, false));
            addd.Clear();
            addd.Add("z4df$1");
            addd.Add("z4df$2");
            ZbbuildinfoZFlocalFinal.Add("z4df$0", new ZBInfodetial("z4df", "0", addd, false));
        
        }

        /// <summary>
        /// The logger is used only by the catch block in GetZBData_ex.
        /// </summary>
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(Z4D));

        #region     构造函数

        /// <summary>
        /// All arguments are passed unchanged to the base constructor. This class then sets its
        /// report id and points the instance rule sets at the shared static base dictionaries. It
        /// assigns references, so the instance and the statics use the same dictionary objects.
        /// </summary>
        public Z4D(string dqdm, string dqmc, int levelnumber,int znum,int znumf, string tablename, string tablenamef, string dwdm = null)
            : base(dqdm, dqmc, levelnumber, znum,znumf, tablename, tablenamef,dwdm)
        {
            ZBBH = "z4d";

            // These must be the base rules before GetZBData_ex runs. The Final methods point the
            // same fields at the roll-up dictionaries.
            ZbbuildinfoZ = ZbbuildinfoZlocal;
            ZbbuildinfoZF = ZbbuildinfoZFlocal;
        }

        #endregion
        #region     获取基本基础数据方法
        /// <summary>
        /// Loads the source tables, then builds one DataTable per base rule: first all Z rules with
        /// Znum columns, then all f rules with Znumf columns. Any step that reports failure or
        /// returns a null table makes the method return false at once, leaving DataSave partly
        /// filled. An exception is logged and also returns false.
        /// </summary>
        protected override bool GetZBData_ex()
        {
            try
            {
                // GetJBDJData fills DJDataTable, which both value helpers read; it has to run
                // before any table is built.
                if (!GetJBDJData())
                {
                    return false;
                }

                // The branch is chosen from LevelNumber, SchoolOrXiangjiGuoLuLevel, GuoLulevel and
                // the DQDM suffix, checked in this order. The first match decides which SelectJB
                // overload loads jbDataTable.
                if (LevelNumber == 2 && string.IsNullOrEmpty(SchoolOrXiangjiGuoLuLevel))
                {
                    // With IsXZHZ set, the query receives the filter fields and LsgxdmsXzhz.
                    // Otherwise the same overload is called with only DQDM and nulls for the rest.
                    if (IsXZHZ)
                    {
                        jbDataTable = dalzb.SelectJB(DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS, LsgxdmsXzhz);
                    }
                    else
                    {
                        jbDataTable = dalzb.SelectJB(DQDM, null, null, null, null, null, null, null,null);
                    }
                }
                else if (GuoLulevel == "0" || GuoLulevel == "1")
                {
                    jbDataTable = dalzb.SelectJB(DQDM);
                }
                else if (DQDM.EndsWith("99A") || (LevelNumber == 2 && !DQDM.EndsWith("0000")))  
                {
                    jbDataTable = dalzb.SelectJB(DQDM, true);
                }

                #region 根据对象得到表数据

                // DataSave is replaced with a new dictionary here, so a new run starts empty. The
                // Final methods append to this dictionary rather than replacing it.
                DataSave = new Dictionary<string, DataTable>();

                // For each rule the steps are: create an empty table with Znum columns, fill it by
                // query (Buildway true) or by adding stored tables (Buildway false), and store it.
                // The base dictionaries list each code-0 rule after the tables it adds.
                foreach (string key in ZbbuildinfoZ.Keys)
                {
                    DataTable dt = null;
                    if (!CreateTable(ZbbuildinfoZ[key].Tablenamedetial, Znum, out dt))
                    {
                        return false;
                    }
                    // Buildway true routes to CreateDataZ, which reads the DJ sources with the
                    // rule's lsgxdm filter. False routes to CreateDataByAdd with the rule's
                    // Addtablename keys.
                    if (ZbbuildinfoZ[key].Buildway)
                    {
                        if (!CreateDataZ(ZbbuildinfoZ[key].Tablenamedetial, ZbbuildinfoZ[key].Lsjbdm, Znum,ZbbuildinfoZ[key].Lsgxdm, ref dt))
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
                   
                    // This check catches a helper that reports success but leaves dt null.
                    if (dt == null)
                    {
                        return false;
                    }
                    // The key is rebuilt from the rule's name and code. For these rules it equals
                    // the dictionary key, for example "z4d_2" + '$' + "1" gives "z4d_2$1", so
                    // DataSave.Add never sees a duplicate within one set.
                    DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial+'$'+ZbbuildinfoZ[key].Lsjbdm, dt);
                }


                // Same loop for the f rules, using Znumf columns and CreateDataZF for the direct
                // entries.
                foreach (string key in ZbbuildinfoZF.Keys)
                {
                    DataTable dt = null;
                    if (!CreateTable(ZbbuildinfoZF[key].Tablenamedetial, Znumf, out dt))
                    {
                        return false;
                    }
                    if (ZbbuildinfoZF[key].Buildway)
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
                    // The f keys carry "f" in the table name, so they cannot collide with the Z
                    // keys added above.
                    DataSave.Add(ZbbuildinfoZF[key].Tablenamedetial + '$' + ZbbuildinfoZF[key].Lsjbdm, dt);
                }

                #endregion
                return true;
            }
            catch (System.Exception ex)
            {
                // Any exception, including a duplicate DataSave key or an index past the end of a
                // value array, ends up here and makes the method return false.
                log.Error("获取综4D表数据出现错误", ex);
                return false;
            }
            finally
            {
                // Runs on success, failure and exception alike, so the cached source tables are
                // released after every call.
                ClearJtable();
                if (jb1table != null)
                {
                    jb1table.Clear();
                }
            }


        }

        /// <summary>
        /// Loads the DJ source tables for DQDM and stores them in DJDataTable under their names.
        /// Always returns true.
        /// </summary>
        private   bool GetJBDJData()
        {
            // When SchoolOrXiangjiGuoLuLevel is set and DQDM is a 9-character code ending in seven
            // zeros (e.g. "110000000") or in five zeros (e.g. "110100000"), only j1_3 and j2_3 are
            // queried.
            if (!string.IsNullOrEmpty(SchoolOrXiangjiGuoLuLevel))
            {
                // The length test runs first, so neither Substring call can go past the end.
                // Substring(2, 7) covers characters 2–8 and Substring(4, 5) covers characters 4–8.
                if ((DQDM.Length==9)&&(DQDM.Substring(2, 7) == "0000000"||DQDM.Substring(4,5)=="00000"))
                {
                    // In this branch j1_3f2table and j2_3ftable are not reassigned; DJDataTable
                    // below takes whatever those fields currently reference.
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
                // Without SchoolOrXiangjiGuoLuLevel, all four sources are queried with the same
                // DQDM, GuoLulevel, Conn and DWDM arguments.
                j1_3table = dalzb.SelectDJB(j1_3djname, DQDM, GuoLulevel, Conn, DWDM);
                j1_3f2table = dalzb.SelectDJB(j1_3f2dj_z4name, DQDM, GuoLulevel, Conn, DWDM);
                j2_3table = dalzb.SelectDJB(j2_3djname, DQDM, GuoLulevel, Conn, DWDM);
                j2_3ftable = dalzb.SelectDJB(j2_3fdj_z4name, DQDM, GuoLulevel, Conn, DWDM);
            }
            // A new dictionary is built on every call, so the four Add calls cannot hit an
            // existing key. Null values are allowed; both helpers check for null before they
            // Select.
            DJDataTable = new Dictionary<string, DataTable>();
            DJDataTable.Add(j1_3djname, j1_3table);
            DJDataTable.Add(j1_3f2dj_z4name, j1_3f2table);
            DJDataTable.Add(j2_3djname, j2_3table);
            DJDataTable.Add(j2_3fdj_z4name, j2_3ftable);
            return true;
        }
        #endregion

        #region       构造地方本科数据

        /// <summary>
        /// Fills dt for one Z rule. Each Addrow call stores one value array at the numbered row for
        /// lsjbdm. Rows 4–7 come from the j1_3 pair through CreateDataGaoXiaobylsgxdm_xxlbdm, and
        /// rows 9–32 come from the j2_3 pair through CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm.
        /// The subtotal rows 1, 2, 3, 8, 14, 15, 21 and 25 are filled afterwards by AddByrow.
        /// Always returns true.
        /// </summary>
        private bool CreateDataZ(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm111, number), lsjbdm, 4);

            // Several xxlbdm filters joined with "or" select rows that match any of them. Row 5
            // covers xxlbdm112 or xxlbdm113, and row 6 holds xxlbdm113 alone.
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm112 + or + xxlbdm113, number), lsjbdm, 5);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm113, number), lsjbdm, 6);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm12, number), lsjbdm, 7);
            // Passing string.Empty as cxfldm leaves the extra filter off, so the row covers every
            // cxfldm value.
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm21, string.Empty, number), lsjbdm, 9);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm22, string.Empty, number), lsjbdm, 10);
            // The cxfldmnot11 rows (11, 17, 19, 23, 29) are narrower copies of the row above. Row
            // 6 likewise narrows row 5. None of these rows is named in any AddByrow list below, so
            // their values are not counted twice.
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
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm,xxlbdm8, cxfldmnot11, number), lsjbdm, 29);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm91, string.Empty, number), lsjbdm, 30);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm92, string.Empty, number), lsjbdm, 31);
            // Only the z4d_1_2 rule builds row 32 through CreateDataQita; every other rule uses
            // the plain helper with the same combined filter.
            if (name == "z4d_1_2")
            {
                Addrow(ref dt, CreateDataQita(name, lsgxdm, xxlbdm931 + or + xxlbdm932 + or + xxlbdm933 + or + xxlbdm934 + or + xxlbdm941, lsjbdm, number), lsjbdm, 32);
            }
            else
            {
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm931 + or + xxlbdm932 + or + xxlbdm933 + or + xxlbdm934 + or + xxlbdm941, string.Empty, number), lsjbdm, 32);
            }
        

            #region 分项求和
            // The sums run in dependency order: rows 3 and 15 first, because rows 2 and 14 read
            // them, and row 1 last. Example: rows 4 = 10, 5 = 6, 7 = 3 give row 3 = 16 and then
            // row 2 = 19.
            List<int> zhc = new List<int>();
            zhc.Add(4);
            zhc.Add(5);
            AddByrow(ref dt, 3, lsjbdm, zhc);
            zhc.Clear();
            zhc.Add(16);
            zhc.Add(18);
            AddByrow(ref dt, 15, lsjbdm, zhc);
            zhc.Clear();
            zhc.Add(3);
            zhc.Add(7);
            AddByrow(ref dt, 2, lsjbdm, zhc);
            zhc.Clear();
            zhc.Add(9);
            zhc.Add(10);
            zhc.Add(12);
            zhc.Add(13);
            // Row 8 gathers rows 9, 10, 12 and 13, leaving out the narrowed row 11.
            AddByrow(ref dt, 8, lsjbdm, zhc);
            zhc.Clear();
            zhc.Add(15);
            zhc.Add(20);
            // Row 14 adds row 15, which was summed from rows 16 and 18 just above, to row 20.
            AddByrow(ref dt, 14, lsjbdm, zhc);
            zhc.Clear();
            zhc.Add(22);
            zhc.Add(24);
            AddByrow(ref dt, 21, lsjbdm, zhc);
            zhc.Clear();
            zhc.Add(26);
            zhc.Add(27);
            AddByrow(ref dt, 25, lsjbdm, zhc);
            zhc.Clear();

            // Row 1 adds the group subtotals 2, 8, 14, 21 and 25 to the single rows 28, 30, 31 and
            // 32 that have no subtotal of their own.
            zhc.Add(2);
            zhc.Add(8);
            zhc.Add(14);
            zhc.Add(21);
            zhc.Add(25);

            zhc.Add(28);
            zhc.Add(30);
            zhc.Add(31);
            zhc.Add(32);

            AddByrow(ref dt, 1, lsjbdm, zhc);
            zhc.Clear();
            // The list is cleared after each sum so the next sum starts from its own rows only.
            zhc = null;

            #endregion


            return true;
        }

        /// <summary>
        /// Fills dt for one f rule with a more compact row layout than CreateDataZ. Rows 10–16 and
        /// 19–26 hold categories. Row 23 merges xxlbdm71 and xxlbdm72. Row 26 groups xxlbdm42, 62,
        /// 91, 92, 931–934 and 941, which the Z layout keeps in separate rows. Always returns true.
        /// </summary>
        private bool CreateDataZF(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm111, number), lsjbdm, 4);

            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm112 + or + xxlbdm113, number), lsjbdm, 5);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm113, number), lsjbdm, 6);
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, xxlbdm12, number), lsjbdm, 7);
            // The non-higher-education rows start at 10 here, leaving row 9 for the subtotal of
            // 10, 11, 13 and 14.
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
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm71 + or + xxlbdm72, string.Empty, number), lsjbdm, 23);

            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, string.Empty, number), lsjbdm, 24);
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm8, cxfldmnot11, number), lsjbdm, 25);
            // Only z4d_1_2f takes row 26 from CreateDataQita; the other f rules use the plain
            // helper with the same filter.
            if (name == "z4d_1_2f")
            {
                Addrow(ref dt, CreateDataQita(name, lsgxdm, xxlbdm42 + or + xxlbdm62 + or + xxlbdm91 + or + xxlbdm92 + or + xxlbdm931 + or + xxlbdm932 + or + xxlbdm933 + or + xxlbdm934 + or + xxlbdm941, lsjbdm, number), lsjbdm, 26);
            }
            else 
            {
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm42 + or + xxlbdm62 + or + xxlbdm91 + or + xxlbdm92 + or + xxlbdm931 + or + xxlbdm932 + or + xxlbdm933 + or + xxlbdm934 + or + xxlbdm941, string.Empty, number), lsjbdm, 26);
            }


            #region 分项求和
            // Order matters: row 9 must be summed before row 8 reads it, and row 3 before row 2.
            List<int> zhc = new List<int>();
            zhc.Add(4);
            zhc.Add(5);
            AddByrow(ref dt, 3, lsjbdm, zhc);
            zhc.Clear();
            zhc.Add(10);
            zhc.Add(11);
            zhc.Add(13);
            zhc.Add(14);
            AddByrow(ref dt, 9, lsjbdm, zhc);
            zhc.Clear();
            zhc.Add(3);
            zhc.Add(7);
            AddByrow(ref dt, 2, lsjbdm, zhc);
            zhc.Clear();
            zhc.Add(9);
            zhc.Add(15);
            // Row 8 is row 9 plus row 15 (xxlbdm411). Row 16, the narrowed copy of 15, is left
            // out.
            AddByrow(ref dt, 8, lsjbdm, zhc);
            zhc.Clear();
            zhc.Add(19);
            zhc.Add(21);
            zhc.Add(23);
            // Row 17 sums the full rows 19, 21 and 23.
            AddByrow(ref dt, 17, lsjbdm, zhc);
            zhc.Clear();
            zhc.Add(20);
            zhc.Add(22);
            // Row 18 sums the narrowed rows 20 and 22. It is a separate subtotal and is not part
            // of row 1.
            AddByrow(ref dt, 18, lsjbdm, zhc);
            zhc.Clear();

            zhc.Add(2);
            zhc.Add(8);
            zhc.Add(17);
            zhc.Add(24);
            zhc.Add(26);
            // Row 1 = rows 2 + 8 + 17 + 24 + 26. Rows 6, 12, 16, 18, 20, 22 and 25 stay outside
            // the grand total.
            AddByrow(ref dt, 1, lsjbdm, zhc);
            zhc.Clear();
            zhc = null;

            #endregion


            return true;
        }


        /// <summary>
        /// Builds one value array for a higher-education category. The j1_3 and j1_3f2 sources are
        /// filtered by lsgxdm and xxlbdm, each reduced by SumDataRow to a single row, and their
        /// fields are added per index. Indices up to 86 are written, so number must be at least 86.
        /// Index 0 is never set. name is not read.
        /// </summary>
        private double[] CreateDataGaoXiaobylsgxdm_xxlbdm(string name, string lsgxdm, string xxlbdm, int number)
        {
            // Each filter part is wrapped in leftbra/rightbra and joined with "and", so an "or"
            // list inside xxlbdm stays grouped, e.g. (lsgxdm) and (a or b).
            string strWhere = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra;
            // The array has one extra slot so the indices can follow the 1-based row columns; any
            // index not set below stays 0.
            double[] retD = new double[number + 1];
            DataRow j1_3rows = null;
            // A source that is absent from DJDataTable (null value) contributes nothing; a missing
            // key would throw instead.
            if (DJDataTable[j1_3djname] != null)
            {
                DataRow[] dr = DJDataTable[j1_3djname].Select(strWhere);
                j1_3rows = SumDataRow(dr);
            }
            DataRow j1_3f2z4rows = null;
            if (DJDataTable[j1_3f2dj_z4name] != null)
            {
                DataRow[] dr = DJDataTable[j1_3f2dj_z4name].Select(strWhere);
                j1_3f2z4rows = SumDataRow(dr);
            }
            // If neither source is available, the all-zero array is returned. When only one is
            // null, the additions below still run with that null row passed to GetRowData.
            if (j1_3rows == null&&j1_3f2z4rows==null)
            {
                return retD;
            }
            // Each index adds the j1_3 field (suffix _6) to the j1_3f2 field (suffix _5) with the
            // same number. This holds through index 24; from index 26 on, the field numbers trail
            // the index, e.g. retD[26] reads the _25_ fields.
            retD[4] = GetRowData(j1_3rows, var_j1_3_4_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_4_5_var);
            retD[5] = GetRowData(j1_3rows, var_j1_3_5_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_5_5_var);
            retD[6] = GetRowData(j1_3rows, var_j1_3_6_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_6_5_var);
            retD[7] = GetRowData(j1_3rows, var_j1_3_7_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_7_5_var);
            retD[8] = GetRowData(j1_3rows, var_j1_3_8_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_8_5_var);
            retD[9] = GetRowData(j1_3rows, var_j1_3_9_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_9_5_var);
            retD[10] = GetRowData(j1_3rows, var_j1_3_10_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_10_5_var);
            retD[11] = GetRowData(j1_3rows, var_j1_3_11_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_11_5_var);
            retD[13] = GetRowData(j1_3rows, var_j1_3_13_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_13_5_var);
            retD[14] = GetRowData(j1_3rows, var_j1_3_14_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_14_5_var);
            retD[15] = GetRowData(j1_3rows, var_j1_3_15_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_15_5_var);
            retD[16] = GetRowData(j1_3rows, var_j1_3_16_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_16_5_var);
            retD[17] = GetRowData(j1_3rows, var_j1_3_17_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_17_5_var);
            retD[18] = GetRowData(j1_3rows, var_j1_3_18_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_18_5_var);
            retD[19] = GetRowData(j1_3rows, var_j1_3_19_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_19_5_var);
            retD[20] = GetRowData(j1_3rows, var_j1_3_20_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_20_5_var);
            retD[21] = GetRowData(j1_3rows, var_j1_3_21_6_var)+GetRowData(j1_3f2z4rows,var_j1_3f2_21_5_var);
            retD[22] = GetRowData(j1_3rows, var_j1_3_22_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_22_5_var);
            retD[23] = GetRowData(j1_3rows, var_j1_3_23_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_23_5_var);
            retD[24] = GetRowData(j1_3rows, var_j1_3_24_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_24_5_var);
            // Index 25 is not filled here, and neither are 42, 44–46, 58, 59 and 67, so they stay
            // 0 in this array.
            retD[26] = GetRowData(j1_3rows, var_j1_3_25_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_25_5_var);
            retD[27] = GetRowData(j1_3rows, var_j1_3_26_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_26_5_var);
            retD[28] = GetRowData(j1_3rows, var_j1_3_27_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_27_5_var);
            retD[29] = GetRowData(j1_3rows, var_j1_3_28_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_28_5_var);
            retD[30] = GetRowData(j1_3rows, var_j1_3_29_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_29_5_var);
            retD[31] = GetRowData(j1_3rows, var_j1_3_30_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_30_5_var);
            retD[32] = GetRowData(j1_3rows, var_j1_3_31_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_31_5_var);
            retD[34] = GetRowData(j1_3rows, var_j1_3_33_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_33_5_var);
            retD[35] = GetRowData(j1_3rows, var_j1_3_34_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_34_5_var);
            retD[36] = GetRowData(j1_3rows, var_j1_3_35_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_35_5_var);
            retD[37] = GetRowData(j1_3rows, var_j1_3_36_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_36_5_var);
            retD[38] = GetRowData(j1_3rows, var_j1_3_37_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_37_5_var);
            retD[39] = GetRowData(j1_3rows, var_j1_3_38_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_38_5_var);
            retD[40] = GetRowData(j1_3rows, var_j1_3_39_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_39_5_var);
            retD[41] = GetRowData(j1_3rows, var_j1_3_40_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_40_5_var);
            retD[43] = GetRowData(j1_3rows, var_j1_3_41_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_41_5_var);
            retD[47] = GetRowData(j1_3rows, var_j1_3_42_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_42_5_var);
            retD[48] = GetRowData(j1_3rows, var_j1_3_43_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_43_5_var);
            retD[49] = GetRowData(j1_3rows, var_j1_3_44_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_44_5_var);
            retD[50] = GetRowData(j1_3rows, var_j1_3_45_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_45_5_var);
            retD[51] = GetRowData(j1_3rows, var_j1_3_46_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_46_5_var);
            retD[52] = GetRowData(j1_3rows, var_j1_3_47_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_47_5_var);
            retD[53] = GetRowData(j1_3rows, var_j1_3_48_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_48_5_var);
            retD[54] = GetRowData(j1_3rows, var_j1_3_49_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_49_5_var);
            retD[55] = GetRowData(j1_3rows, var_j1_3_50_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_50_5_var);
            retD[56] = GetRowData(j1_3rows, var_j1_3_51_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_51_5_var);
            retD[57] = GetRowData(j1_3rows, var_j1_3_52_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_52_5_var);
            retD[60] = GetRowData(j1_3rows, var_j1_3_53_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_53_5_var);
            retD[61] = GetRowData(j1_3rows, var_j1_3_54_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_54_5_var);
            retD[62] = GetRowData(j1_3rows, var_j1_3_55_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_55_5_var);
            retD[63] = GetRowData(j1_3rows, var_j1_3_56_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_56_5_var);
            retD[64] = GetRowData(j1_3rows, var_j1_3_57_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_57_5_var);
            retD[65] = GetRowData(j1_3rows, var_j1_3_58_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_58_5_var);
            retD[66] = GetRowData(j1_3rows, var_j1_3_59_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_59_5_var);
            retD[68] = GetRowData(j1_3rows, var_j1_3_60_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_60_5_var);
            // Index 69 is field 61 minus field 64 within each source, and the two differences are
            // then added. Example: j1_3 gives 50 − 8 and j1_3f2 gives 20 − 5, so retD[69] = 42 +
            // 15 = 57.
            retD[69] = GetRowData(j1_3rows, var_j1_3_61_6_var) - GetRowData(j1_3rows, var_j1_3_64_6_var) + (GetRowData(j1_3f2z4rows, var_j1_3f2_61_5_var) - GetRowData(j1_3f2z4rows, var_j1_3f2_64_5_var));
            retD[70] = GetRowData(j1_3rows, var_j1_3_62_6_var) +GetRowData(j1_3f2z4rows,var_j1_3f2_62_5_var) ;
            retD[71] = GetRowData(j1_3rows, var_j1_3_63_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_63_5_var);
            retD[74] = GetRowData(j1_3rows, var_j1_3_67_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_67_5_var);
            retD[75] = GetRowData(j1_3rows, var_j1_3_68_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_68_5_var);
            retD[76] = GetRowData(j1_3rows, var_j1_3_70_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_70_5_var);
            retD[77] = GetRowData(j1_3rows, var_j1_3_71_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_71_5_var);
            retD[78] = GetRowData(j1_3rows, var_j1_3_72_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_72_5_var);
            retD[79] = GetRowData(j1_3rows, var_j1_3_73_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_73_5_var);
            retD[80] = GetRowData(j1_3rows, var_j1_3_74_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_74_5_var);
            // Indices 82 and 83 read fields 66 and 69, which lie outside the run that fills 74–80.
            retD[82] = GetRowData(j1_3rows, var_j1_3_66_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_66_5_var);
            retD[83] = GetRowData(j1_3rows, var_j1_3_69_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_69_5_var);

            // Index 84 is fixed at 0 but still appears in the retD[2] sum, so it adds nothing.
            retD[84] = 0;
            // Index 85 reads field 79 from j1_3 but field 76 from j1_3f2, and index 86 reads
            // fields 80 and 77. Index 85 joins only retD[1]; index 86 joins no total.
            retD[85] = GetRowData(j1_3rows, var_j1_3_79_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_76_5_var);
            retD[86] = GetRowData(j1_3rows, var_j1_3_80_6_var) + GetRowData(j1_3f2z4rows, var_j1_3f2_77_5_var);


          

            //总计

            retD[3] = retD[4] + retD[5] + retD[6] + retD[7] + retD[8] + retD[9] + retD[10];
            // Index 12 sums 13–20 and 26–32. Indices 11 and 21–24 are filled but kept out of this
            // subtotal.
            retD[12] = retD[13] + retD[14] + retD[15] + retD[16] + retD[17] + retD[18] + retD[19] + retD[20] + retD[26] + retD[27] + retD[28] + retD[29] + retD[30] + retD[31] + retD[32];
            // Index 33 leaves out 49, 50, 55, 70 and 71, which are filled above.
            retD[33] = retD[34] + retD[35] + retD[36] + retD[37] + retD[38] + retD[39] + retD[40] + retD[41] + retD[43] + retD[47] + retD[48] + retD[51] + retD[52] + retD[53] + retD[54] + retD[56] + retD[57] + retD[60] + retD[61] + retD[62] + retD[63] + retD[64] + retD[65] + retD[66] + retD[68] + retD[69];
            retD[73] = retD[74] + retD[75] + retD[76] + retD[77] + retD[78] + retD[79];
            retD[81] = retD[82] + retD[83];
            // Index 72 must follow 73 and 81, because it reads both.
            retD[72] = retD[73] + retD[81];

            // Example: retD[3] = 7, retD[12] = 0, retD[33] = 0, retD[72] = 5 (73 = 3, 81 = 2) and
            // retD[84] = 0 give retD[2] = 12; with retD[85] = 4, retD[1] = 16.
            retD[2] = retD[3] + retD[12] + retD[33] + retD[72]+retD[84];
            retD[1] = retD[2] + retD[85];
            return retD;
        }

        /// <summary>
        /// Same scheme as the higher-education helper, but it reads the j2_3 and j2_3f sources and
        /// takes an optional cxfldm filter. It returns an array with the same index layout and the
        /// same totals, so both kinds of row can share one table.
        /// </summary>
        private double[] CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(string name, string lsgxdm, string xxlbdm, string cxfldm, int number)
        {
            string strWhere = string.Empty;
            // Only string.Empty drops the third clause; any other value, including cxfldmnot11, is
            // added as "and (cxfldm)".
            if (cxfldm != string.Empty)
            {
                strWhere = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra + and + leftbra + cxfldm + rightbra; 

            }
            else
            {
                strWhere = leftbra + lsgxdm + rightbra + and + leftbra + xxlbdm + rightbra; 
            }
            double[] retD = new double[number + 1];
            DataRow j2_3rows = null;
            if (DJDataTable[j2_3djname] != null)
            {
                DataRow[] dr = DJDataTable[j2_3djname].Select(strWhere);
                j2_3rows = SumDataRow(dr);
            }
            DataRow j2_3frows = null;
            if (DJDataTable[j2_3fdj_z4name] != null)
            {
                DataRow[] dr = DJDataTable[j2_3fdj_z4name].Select(strWhere);
                j2_3frows = SumDataRow(dr);
            }
            // When both sources are null, the array of zeros is returned before any index or total
            // is computed.
            if (j2_3rows == null && j2_3frows== null)
            {
                return retD;
            }
            // Indices 4–23 read the fields with the same number (index 12 is skipped, index 24 is
            // never set). Index 25 reads field 24, and from there the field number trails the
            // index by one and later by two.
            retD[4] = GetRowData(j2_3rows, var_j2_3_4_6_var) + GetRowData(j2_3frows, var_j2_3f_4_5_var);
            retD[5] = GetRowData(j2_3rows, var_j2_3_5_6_var) + GetRowData(j2_3frows, var_j2_3f_5_5_var);
            retD[6] = GetRowData(j2_3rows, var_j2_3_6_6_var) + GetRowData(j2_3frows, var_j2_3f_6_5_var);
            retD[7] = GetRowData(j2_3rows, var_j2_3_7_6_var) + GetRowData(j2_3frows, var_j2_3f_7_5_var);
            retD[8] = GetRowData(j2_3rows, var_j2_3_8_6_var) + GetRowData(j2_3frows, var_j2_3f_8_5_var);
            retD[9] = GetRowData(j2_3rows, var_j2_3_9_6_var) + GetRowData(j2_3frows, var_j2_3f_9_5_var);
            retD[10] = GetRowData(j2_3rows, var_j2_3_10_6_var) + GetRowData(j2_3frows, var_j2_3f_10_5_var);
            retD[11] = GetRowData(j2_3rows, var_j2_3_11_6_var) + GetRowData(j2_3frows, var_j2_3f_11_5_var);
            retD[13] = GetRowData(j2_3rows, var_j2_3_13_6_var) + GetRowData(j2_3frows, var_j2_3f_13_5_var);
            retD[14] = GetRowData(j2_3rows, var_j2_3_14_6_var) + GetRowData(j2_3frows, var_j2_3f_14_5_var);
            retD[15] = GetRowData(j2_3rows, var_j2_3_15_6_var) + GetRowData(j2_3frows, var_j2_3f_15_5_var);
            retD[16] = GetRowData(j2_3rows, var_j2_3_16_6_var) + GetRowData(j2_3frows, var_j2_3f_16_5_var);
            retD[17] = GetRowData(j2_3rows, var_j2_3_17_6_var) + GetRowData(j2_3frows, var_j2_3f_17_5_var);
            retD[18] = GetRowData(j2_3rows, var_j2_3_18_6_var) + GetRowData(j2_3frows, var_j2_3f_18_5_var);
            retD[19] = GetRowData(j2_3rows, var_j2_3_19_6_var) + GetRowData(j2_3frows, var_j2_3f_19_5_var);
            retD[20] = GetRowData(j2_3rows, var_j2_3_20_6_var) + GetRowData(j2_3frows, var_j2_3f_20_5_var);
            retD[21] = GetRowData(j2_3rows, var_j2_3_21_6_var) + GetRowData(j2_3frows, var_j2_3f_21_5_var);
            retD[22] = GetRowData(j2_3rows, var_j2_3_22_6_var) + GetRowData(j2_3frows, var_j2_3f_22_5_var);
            retD[23] = GetRowData(j2_3rows, var_j2_3_23_6_var) + GetRowData(j2_3frows, var_j2_3f_23_5_var);
            retD[25] = GetRowData(j2_3rows, var_j2_3_24_6_var) + GetRowData(j2_3frows, var_j2_3f_24_5_var);
            retD[26] = GetRowData(j2_3rows, var_j2_3_25_6_var) + GetRowData(j2_3frows, var_j2_3f_25_5_var);
            retD[27] = GetRowData(j2_3rows, var_j2_3_26_6_var) + GetRowData(j2_3frows, var_j2_3f_26_5_var);
            retD[28] = GetRowData(j2_3rows, var_j2_3_27_6_var) + GetRowData(j2_3frows, var_j2_3f_27_5_var);
            retD[29] = GetRowData(j2_3rows, var_j2_3_28_6_var) + GetRowData(j2_3frows, var_j2_3f_28_5_var);
            retD[30] = GetRowData(j2_3rows, var_j2_3_29_6_var) + GetRowData(j2_3frows, var_j2_3f_29_5_var);
            retD[31] = GetRowData(j2_3rows, var_j2_3_30_6_var) + GetRowData(j2_3frows, var_j2_3f_30_5_var);
            retD[32] = GetRowData(j2_3rows, var_j2_3_31_6_var) + GetRowData(j2_3frows, var_j2_3f_31_5_var);
            retD[34] = GetRowData(j2_3rows, var_j2_3_33_6_var) + GetRowData(j2_3frows, var_j2_3f_33_5_var);
            retD[35] = GetRowData(j2_3rows, var_j2_3_34_6_var) + GetRowData(j2_3frows, var_j2_3f_34_5_var);
            retD[36] = GetRowData(j2_3rows, var_j2_3_35_6_var) + GetRowData(j2_3frows, var_j2_3f_35_5_var);
            retD[37] = GetRowData(j2_3rows, var_j2_3_36_6_var) + GetRowData(j2_3frows, var_j2_3f_36_5_var);
            retD[38] = GetRowData(j2_3rows, var_j2_3_37_6_var) + GetRowData(j2_3frows, var_j2_3f_37_5_var);
            retD[39] = GetRowData(j2_3rows, var_j2_3_38_6_var) + GetRowData(j2_3frows, var_j2_3f_38_5_var);
            retD[40] = GetRowData(j2_3rows, var_j2_3_39_6_var) + GetRowData(j2_3frows, var_j2_3f_39_5_var);
            retD[41] = GetRowData(j2_3rows, var_j2_3_40_6_var) + GetRowData(j2_3frows, var_j2_3f_40_5_var);
            // Unlike the higher-education helper, this one fills 42, 44–46, 58, 59 and 67; the
            // retD[33] total below still leaves them out.
            retD[42] = GetRowData(j2_3rows, var_j2_3_41_6_var) + GetRowData(j2_3frows, var_j2_3f_41_5_var);
            retD[43] = GetRowData(j2_3rows, var_j2_3_42_6_var) + GetRowData(j2_3frows, var_j2_3f_42_5_var);
            retD[44] = GetRowData(j2_3rows, var_j2_3_43_6_var) + GetRowData(j2_3frows, var_j2_3f_43_5_var);
            retD[45] = GetRowData(j2_3rows, var_j2_3_44_6_var) + GetRowData(j2_3frows, var_j2_3f_44_5_var);
            retD[46] = GetRowData(j2_3rows, var_j2_3_45_6_var) + GetRowData(j2_3frows, var_j2_3f_45_5_var);
            retD[47] = GetRowData(j2_3rows, var_j2_3_46_6_var) + GetRowData(j2_3frows, var_j2_3f_46_5_var);
            retD[48] = GetRowData(j2_3rows, var_j2_3_47_6_var) + GetRowData(j2_3frows, var_j2_3f_47_5_var);
            retD[49] = GetRowData(j2_3rows, var_j2_3_48_6_var) + GetRowData(j2_3frows, var_j2_3f_48_5_var);
            retD[50] = GetRowData(j2_3rows, var_j2_3_49_6_var) + GetRowData(j2_3frows, var_j2_3f_49_5_var);
            retD[51] = GetRowData(j2_3rows, var_j2_3_50_6_var) + GetRowData(j2_3frows, var_j2_3f_50_5_var);
            retD[52] = GetRowData(j2_3rows, var_j2_3_51_6_var) + GetRowData(j2_3frows, var_j2_3f_51_5_var);
            retD[53] = GetRowData(j2_3rows, var_j2_3_52_6_var) + GetRowData(j2_3frows, var_j2_3f_52_5_var);
            retD[54] = GetRowData(j2_3rows, var_j2_3_53_6_var) + GetRowData(j2_3frows, var_j2_3f_53_5_var);
            retD[56] = GetRowData(j2_3rows, var_j2_3_54_6_var) + GetRowData(j2_3frows, var_j2_3f_54_5_var);
            retD[57] = GetRowData(j2_3rows, var_j2_3_55_6_var) + GetRowData(j2_3frows, var_j2_3f_55_5_var);
            retD[58] = GetRowData(j2_3rows, var_j2_3_56_6_var) + GetRowData(j2_3frows, var_j2_3f_56_5_var);
            retD[59] = GetRowData(j2_3rows, var_j2_3_57_6_var) + GetRowData(j2_3frows, var_j2_3f_57_5_var);
            retD[60] = GetRowData(j2_3rows, var_j2_3_58_6_var) + GetRowData(j2_3frows, var_j2_3f_58_5_var);
            retD[61] = GetRowData(j2_3rows, var_j2_3_59_6_var) + GetRowData(j2_3frows, var_j2_3f_59_5_var);
            retD[62] = GetRowData(j2_3rows, var_j2_3_60_6_var) + GetRowData(j2_3frows, var_j2_3f_60_5_var);
            retD[63] = GetRowData(j2_3rows, var_j2_3_61_6_var) + GetRowData(j2_3frows, var_j2_3f_61_5_var);
            retD[64] = GetRowData(j2_3rows, var_j2_3_62_6_var) + GetRowData(j2_3frows, var_j2_3f_62_5_var);
            retD[65] = GetRowData(j2_3rows, var_j2_3_63_6_var) + GetRowData(j2_3frows, var_j2_3f_63_5_var);
            retD[66] = GetRowData(j2_3rows, var_j2_3_64_6_var) + GetRowData(j2_3frows, var_j2_3f_64_5_var);
            retD[67] = GetRowData(j2_3rows, var_j2_3_65_6_var) + GetRowData(j2_3frows, var_j2_3f_65_5_var);
            retD[68] = GetRowData(j2_3rows, var_j2_3_66_6_var) + GetRowData(j2_3frows, var_j2_3f_66_5_var);
            // Index 69 is field 67 minus field 70 within each source, and the two differences are
            // then added, as in the higher-education helper.
            retD[69] = GetRowData(j2_3rows, var_j2_3_67_6_var) - GetRowData(j2_3rows, var_j2_3_70_6_var) + (GetRowData(j2_3frows, var_j2_3f_67_5_var) - GetRowData(j2_3frows, var_j2_3f_70_5_var));
            retD[70] = GetRowData(j2_3rows, var_j2_3_68_6_var) +GetRowData(j2_3frows,var_j2_3f_68_5_var) ;
            retD[71] = GetRowData(j2_3rows, var_j2_3_69_6_var) + GetRowData(j2_3frows, var_j2_3f_69_5_var);
            retD[74] = GetRowData(j2_3rows, var_j2_3_73_6_var) + GetRowData(j2_3frows, var_j2_3f_73_5_var);
            retD[75] = GetRowData(j2_3rows, var_j2_3_74_6_var) + GetRowData(j2_3frows, var_j2_3f_74_5_var);
            retD[76] = GetRowData(j2_3rows, var_j2_3_76_6_var) + GetRowData(j2_3frows, var_j2_3f_76_5_var);
            retD[77] = GetRowData(j2_3rows, var_j2_3_77_6_var) + GetRowData(j2_3frows, var_j2_3f_77_5_var);
            retD[78] = GetRowData(j2_3rows, var_j2_3_78_6_var) + GetRowData(j2_3frows, var_j2_3f_78_5_var);
            retD[79] = GetRowData(j2_3rows, var_j2_3_79_6_var) + GetRowData(j2_3frows, var_j2_3f_79_5_var);
            retD[80] = GetRowData(j2_3rows, var_j2_3_80_6_var) + GetRowData(j2_3frows, var_j2_3f_80_5_var);


            // Indices 82 and 83 read fields 72 and 75, while index 76 reads field 76.
            retD[82] = GetRowData(j2_3rows, var_j2_3_72_6_var) + GetRowData(j2_3frows, var_j2_3f_72_5_var);
            retD[83] = GetRowData(j2_3rows, var_j2_3_75_6_var) + GetRowData(j2_3frows, var_j2_3f_75_5_var);
            retD[84] = 0;
            // Index 85 reads field 85 from j2_3 but field 82 from j2_3f, and index 86 reads fields
            // 86 and 83.
            retD[85] = GetRowData(j2_3rows, var_j2_3_85_6_var) + GetRowData(j2_3frows, var_j2_3f_82_5_var);
            retD[86] = GetRowData(j2_3rows, var_j2_3_86_6_var) + GetRowData(j2_3frows, var_j2_3f_83_5_var);
            





            //总计

            retD[3] = retD[4] + retD[5] + retD[6] + retD[7] + retD[8] + retD[9] + retD[10];
            // The totals use the same formulas as the higher-education helper, so indices 21–23
            // and 25 stay outside retD[12].
            retD[12] = retD[13] + retD[14] + retD[15] + retD[16] + retD[17] + retD[18] + retD[19] + retD[20] + retD[26] + retD[27] + retD[28] + retD[29] + retD[30] + retD[31] + retD[32];
            retD[33] = retD[34] + retD[35] + retD[36] + retD[37] + retD[38] + retD[39] + retD[40] + retD[41] + retD[43] + retD[47] + retD[48] + retD[51] + retD[52] + retD[53] + retD[54] + retD[56] + retD[57] + retD[60] + retD[61] + retD[62] + retD[63] + retD[64] + retD[65] + retD[66] + retD[68] + retD[69];
            retD[73] = retD[74] + retD[75] + retD[76] + retD[77] + retD[78] + retD[79];
            retD[81] = retD[82] + retD[83];
            retD[72] = retD[73] + retD[81];

            retD[2] = retD[3] + retD[12] + retD[33] + retD[72]+retD[84];
            retD[1] = retD[2] + retD[85];
            return retD;
        }
        
        /// <summary>
        /// Builds the "other" row for the z4d_1_2 and z4d_1_2f rules. It calls the
        /// non-higher-education helper without a cxfldm filter, then, for those two names,
        /// recomputes indices 33, 2 and 1 from the array as returned. Any other name gets the array
        /// unchanged.
        /// </summary>
        private double[] CreateDataQita(string name, string lsgxdm, string xxlbdm,string lsjbdm, int number)
        {
            double[] retD =CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name,lsgxdm,xxlbdm,string.Empty,number);
            if (name == "z4d_1_2" || name == "z4d_1_2f")
            {                
                // Index 33 is summed first, because retD[2] reads it and retD[1] reads retD[2].
                retD[33] = retD[34] + retD[35] + retD[36] + retD[37] + retD[38] + retD[39] + retD[40] + retD[41] + retD[43] + retD[47] + retD[48] + retD[51] + retD[52] + retD[53] + retD[54] + retD[56] + retD[57] + retD[60] + retD[61] + retD[62] + retD[63] + retD[64] + retD[65] + retD[66] + retD[68] + retD[69];
                retD[2] = retD[3] + retD[12] + retD[33] + retD[72]+retD[84];
                retD[1] = retD[2] + retD[85];
            }
            return retD;


        }
        #endregion

        #region  实时库和历史库一致的数据构造

        /// <summary>
        /// Switches both instance rule sets to the Final dictionaries and builds every roll-up
        /// table by adding tables already stored in DataSave. DataSave is not reset, and the keys
        /// are appended to it. There is no try block here, so an exception from Add or the helpers
        /// propagates to the caller. Afterwards ZbbuildinfoZ and ZbbuildinfoZF stay pointed at the
        /// Final dictionaries.
        /// </summary>
        protected override bool GetZBDataFinal()
        {
                 ZbbuildinfoZ =  ZbbuildinfoZlocalFinal;
                  // One variable is reused for each rule and set to null at the top of every pass,
                  // so a failed CreateTable cannot leave the previous table in place.
                  DataTable dt = null;
                  foreach (string key in ZbbuildinfoZ.Keys)
                  {
                      dt = null;
                      if (!CreateTable(ZbbuildinfoZ[key].Tablenamedetial, Znum, out dt))
                      {
                          return false;
                      }
                      // Each rule's Addtablename keys use the same name$code form under which
                      // GetZBData_ex and earlier passes of this loop stored their tables.
                      if (!CreateDataByAdd(ZbbuildinfoZ[key].Tablenamedetial, ZbbuildinfoZ[key].Lsjbdm, Znum, ZbbuildinfoZ[key].Addtablename, ref dt))
                      {
                          return false;
                      }
              
                      if (dt == null)
                      {
                          return false;
                      }
                      // The Final keys, such as "z4d_1$0" and "z4d$2", differ from every key in
                      // ZbbuildinfoZlocal.
                      DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial + '$' + ZbbuildinfoZ[key].Lsjbdm, dt);
                  }
                  // The f roll-ups run after all Z roll-ups, with Znumf columns.
                  ZbbuildinfoZF = ZbbuildinfoZFlocalFinal;
                  DataTable dtf = null;
                  foreach (string key in ZbbuildinfoZF.Keys)
                  {
                      dtf = null;
                      if (!CreateTable(ZbbuildinfoZF[key].Tablenamedetial, Znumf, out dtf))
                      {
                          return false;
                      }
                     if (!CreateDataByAdd(ZbbuildinfoZF[key].Tablenamedetial, ZbbuildinfoZF[key].Lsjbdm, Znumf, ZbbuildinfoZF[key].Addtablename, ref dtf))
                      {
                          return false;
                      }
                     
                      if (dtf == null)
                      {
                          return false;
                      }
                      DataSave.Add(ZbbuildinfoZF[key].Tablenamedetial + '$' + ZbbuildinfoZF[key].Lsjbdm, dtf);
                  }
                  return true;  
        }




        /// <summary>
        /// Performs the same steps as GetZBDataFinal: both rule sets move to the Final
        /// dictionaries, the Z and then the f roll-up tables are created, filled by adding, and
        /// appended to DataSave, with the same false returns and no exception handling.
        /// </summary>
        protected override bool GetZBProvinceCityDataFinal()
        {
            ZbbuildinfoZ = ZbbuildinfoZlocalFinal;
            DataTable dt = null;
            foreach (string key in ZbbuildinfoZ.Keys)
            {
                dt = null;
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
            DataTable dtf = null;
            foreach (string key in ZbbuildinfoZF.Keys)
            {
                dtf = null;
                if (!CreateTable(ZbbuildinfoZF[key].Tablenamedetial, Znumf, out dtf))
                {
                    return false;
                }
                if (!CreateDataByAdd(ZbbuildinfoZF[key].Tablenamedetial, ZbbuildinfoZF[key].Lsjbdm, Znumf, ZbbuildinfoZF[key].Addtablename, ref dtf))
                {
                    return false;
                }

                if (dtf == null)
                {
                    return false;
                }
                DataSave.Add(ZbbuildinfoZF[key].Tablenamedetial + '$' + ZbbuildinfoZF[key].Lsjbdm, dtf);
            }
            return true;
        }

        #endregion
    }
}
