/*
 * Builds the tables of the z4j report from source tables loaded for a region code. There are two
 * sets: a domestic set (Z) and a set whose table names end in "f" (ZF). Static dictionaries keyed
 * "table$code" describe each sub-table: entries flagged true are filled row by row from filtered,
 * summed source rows, and entries flagged false are combined from other entries. GetZBData_ex
 * loads the sources, picks the j5 and jb adjustment tables and fills DataSave with first-stage
 * entries. GetZBDataFinal or GetZBProvinceCityDataFinal then switches to the final dictionaries,
 * whose totals name first-stage keys, so it must run afterwards on the same DataSave.
 */
using Beldevo.Year_2017_Rep.DataAccess;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Beldevo.Year_2017_Rep.View.zbsc
{
    /// <summary>
    /// 高等学校教育经费来源情况表
    /// </summary>
    public class Z4J : ZBBase
    {
        /// <summary>
        /// Logger used by the catch block in GetZBData_ex, which records the exception and then
        /// returns false instead of rethrowing.
        /// </summary>
        private ILog log = log4net.LogManager.GetLogger(typeof(Z4J));
        /// <summary>
        /// First-stage domestic entries: seven built from source rows plus two combined entries for
        /// z4j_1_1 and z4j_2. The constructor installs this as ZbbuildinfoZ; being static, it is
        /// shared by every instance.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocal;
        /// <summary>
        /// ZF counterpart of ZbbuildinfoZlocal, with the same codes and an "f" added to each table
        /// name; the constructor installs it as ZbbuildinfoZF.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZFlocal;
        /// <summary>
        /// Final domestic entries, all combined from keys that GetZBData_ex stores first, for
        /// example z4j_1$1 from z4j_1_1$1 and z4j_1_2$1; the final-stage methods switch
        /// ZbbuildinfoZ to this set.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocalFinal;
        /// <summary>
        /// Final ZF entries, mirroring ZbbuildinfoZlocalFinal with "f" table names; the final-stage
        /// methods switch ZbbuildinfoZF to this set.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZFlocalFinal;

        #region 静态初始化
        /// <summary>
        /// Runs once, before the first instance is created or a static member is used, so the four
        /// dictionaries are ready when the constructor assigns two of them. Each key is the table
        /// name, '$' and the code given as the second ZBInfodetial argument. The same string is
        /// rebuilt when results are stored in DataSave, so the two must stay in step. One list,
        /// lsbjb, is reused for every combined entry and cleared between them.
        /// </summary>
        static Z4J()
        {
            #region 国内表本地
            // Entries with true carry a single ZBBase.lsgxdm value and are later filled by
            // CreateDataZ; z4j_3 has only a "$2" entry in this set.
            ZbbuildinfoZlocal = new Dictionary<string, ZBInfodetial>();
            ZbbuildinfoZlocal.Add("z4j_1_1$1", new ZBInfodetial("z4j_1_1", "1", ZBBase.lsgxdm11, true));
            ZbbuildinfoZlocal.Add("z4j_1_1$2", new ZBInfodetial("z4j_1_1", "2", ZBBase.lsgxdm21, true));
            ZbbuildinfoZlocal.Add("z4j_1_2$1", new ZBInfodetial("z4j_1_2", "1", ZBBase.lsgxdm12, true));
            ZbbuildinfoZlocal.Add("z4j_1_2$2", new ZBInfodetial("z4j_1_2", "2", ZBBase.lsgxdm22, true));
            ZbbuildinfoZlocal.Add("z4j_2$1", new ZBInfodetial("z4j_2", "1", ZBBase.lsgxdm14, true));
            ZbbuildinfoZlocal.Add("z4j_2$2", new ZBInfodetial("z4j_2", "2", ZBBase.lsgxdm24, true));
            ZbbuildinfoZlocal.Add("z4j_3$2", new ZBInfodetial("z4j_3", "2", ZBBase.lsgxdm25, true));
            // Combined entries are added after the entries they list; z4j_1_1$0, for instance,
            // names z4j_1_1$2 and z4j_1_1$1, both added above.
            List<string> lsbjb = new List<string>();
            lsbjb.Add("z4j_1_1$2");
            lsbjb.Add("z4j_1_1$1");
            // False makes GetZBData_ex fill this entry with CreateDataByAdd from its Addtablename
            // rather than with a source-row builder.
            ZbbuildinfoZlocal.Add("z4j_1_1$0", new ZBInfodetial("z4j_1_1", "0", lsbjb, false));
            lsbjb.Clear();
            lsbjb.Add("z4j_2$2");
            lsbjb.Add("z4j_2$1");
            ZbbuildinfoZlocal.Add("z4j_2$0", new ZBInfodetial("z4j_2", "0", lsbjb, false));
            lsbjb.Clear();
            #endregion
            #region 本地非国内
            // Same layout as the domestic set; these entries go through CreateDataZF and are
            // created with Znumf instead of Znum.
            ZbbuildinfoZFlocal = new Dictionary<string, ZBInfodetial>();
            ZbbuildinfoZFlocal.Add("z4j_1_1f$1", new ZBInfodetial("z4j_1_1f", "1", ZBBase.lsgxdm11, true));
            ZbbuildinfoZFlocal.Add("z4j_1_1f$2", new ZBInfodetial("z4j_1_1f", "2", ZBBase.lsgxdm21, true));
            ZbbuildinfoZFlocal.Add("z4j_1_2f$1", new ZBInfodetial("z4j_1_2f", "1", ZBBase.lsgxdm12, true));
            ZbbuildinfoZFlocal.Add("z4j_1_2f$2", new ZBInfodetial("z4j_1_2f", "2", ZBBase.lsgxdm22, true));
            ZbbuildinfoZFlocal.Add("z4j_2f$1", new ZBInfodetial("z4j_2f", "1", ZBBase.lsgxdm14, true));
            ZbbuildinfoZFlocal.Add("z4j_2f$2", new ZBInfodetial("z4j_2f", "2", ZBBase.lsgxdm24, true));
            ZbbuildinfoZFlocal.Add("z4j_3f$2", new ZBInfodetial("z4j_3f", "2", ZBBase.lsgxdm25, true));

            // lsbjb was emptied after the last domestic combined entry, so only the two ZF keys
            // are listed for z4j_1_1f$0.
            lsbjb.Add("z4j_1_1f$2");
            lsbjb.Add("z4j_1_1f$1");
            ZbbuildinfoZFlocal.Add("z4j_1_1f$0", new ZBInfodetial("z4j_1_1f", "0", lsbjb, false));
            lsbjb.Clear();
            lsbjb.Add("z4j_2f$2");
            lsbjb.Add("z4j_2f$1");
            ZbbuildinfoZFlocal.Add("z4j_2f$0", new ZBInfodetial("z4j_2f", "0", lsbjb, false));
            lsbjb.Clear();
            #endregion
            #region 国内表最终
            // Every entry in this set is combined and none reads source rows. They are built
            // bottom-up: z4j_1_2$0 and z4j_1$1/$2 from first-stage keys, then z4j_1$0, then
            // z4j$1/$2, and last z4j$0.
            ZbbuildinfoZlocalFinal = new Dictionary<string, ZBInfodetial>();
            lsbjb.Clear();
            lsbjb.Add("z4j_1_2$2");
            lsbjb.Add("z4j_1_2$1");
            ZbbuildinfoZlocalFinal.Add("z4j_1_2$0", new ZBInfodetial("z4j_1_2", "0", lsbjb, false));
            lsbjb.Clear();
            lsbjb.Add("z4j_1_1$2");
            lsbjb.Add("z4j_1_2$2");
            // z4j_1$2 combines the "$2" entries of the two sub-tables z4j_1_1 and z4j_1_2; z4j_1$1
            // below does the same for "$1".
            ZbbuildinfoZlocalFinal.Add("z4j_1$2", new ZBInfodetial("z4j_1", "2", lsbjb, false));
            lsbjb.Clear();
            lsbjb.Add("z4j_1_1$1");
            lsbjb.Add("z4j_1_2$1");
            ZbbuildinfoZlocalFinal.Add("z4j_1$1", new ZBInfodetial("z4j_1", "1", lsbjb, false));
            lsbjb.Clear();
            lsbjb.Add("z4j_1$1");
            lsbjb.Add("z4j_1$2");
            ZbbuildinfoZlocalFinal.Add("z4j_1$0", new ZBInfodetial("z4j_1", "0", lsbjb, false));
            lsbjb.Clear();
            lsbjb.Add("z4j_1$2");
            lsbjb.Add("z4j_2$2");
            lsbjb.Add("z4j_3$2");
            // z4j$2 includes z4j_3$2, but z4j$1 below has no z4j_3 part, because the first stage
            // creates z4j_3 only under code "2".
            ZbbuildinfoZlocalFinal.Add("z4j$2", new ZBInfodetial("z4j", "2", lsbjb, false));
            lsbjb.Clear();
            lsbjb.Add("z4j_1$1");
            lsbjb.Add("z4j_2$1");
            ZbbuildinfoZlocalFinal.Add("z4j$1", new ZBInfodetial("z4j", "1", lsbjb, false));
            lsbjb.Clear();
            lsbjb.Add("z4j$1");
            lsbjb.Add("z4j$2");
            // The top entry z4j$0 combines z4j$1 and z4j$2, both added just above it.
            ZbbuildinfoZlocalFinal.Add("z4j$0", new ZBInfodetial("z4j", "0", lsbjb, false));
            lsbjb.Clear();
            #endregion
            #region 本地除国内外汇总
            // Mirror of the domestic final set with "f" table names, added in the same bottom-up
            // order.
            ZbbuildinfoZFlocalFinal = new Dictionary<string, ZBInfodetial>();
            lsbjb.Clear();
            lsbjb.Add("z4j_1_2f$2");
            lsbjb.Add("z4j_1_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z4j_1_2f$0", new ZBInfodetial("z4j_1_2f", "0", lsbjb, false));
            lsbjb.Clear();
            lsbjb.Add("z4j_1_1f$2");
            lsbjb.Add("z4j_1_2f$2");
            ZbbuildinfoZFlocalFinal.Add("z4j_1f$2", new ZBInfodetial("z4j_1f", "2", lsbjb, false));
            lsbjb.Clear();
            lsbjb.Add("z4j_1_1f$1");
            lsbjb.Add("z4j_1_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z4j_1f$1", new ZBInfodetial("z4j_1f", "1", lsbjb, false));
            lsbjb.Clear();
            lsbjb.Add("z4j_1f$1");
            lsbjb.Add("z4j_1f$2");
            ZbbuildinfoZFlocalFinal.Add("z4j_1f$0", new ZBInfodetial("z4j_1f", "0", lsbjb, false));
            lsbjb.Clear();
            lsbjb.Add("z4j_1f$2");
            lsbjb.Add("z4j_2f$2");
            lsbjb.Add("z4j_3f$2");
            ZbbuildinfoZFlocalFinal.Add("z4jf$2", new ZBInfodetial("z4jf", "2", lsbjb, false));
            lsbjb.Clear();
            lsbjb.Add("z4j_1f$1");
            lsbjb.Add("z4j_2f$1");
            ZbbuildinfoZFlocalFinal.Add("z4jf$1", new ZBInfodetial("z4jf", "1", lsbjb, false));
            lsbjb.Clear();
            lsbjb.Add("z4jf$1");
            lsbjb.Add("z4jf$2");
            ZbbuildinfoZFlocalFinal.Add("z4jf$0", new ZBInfodetial("z4jf", "0", lsbjb, false));
            #endregion
        }
        #endregion

        /// <summary>
        /// Hands the region code, name, level, Z/ZF column counts and table names to ZBBase. dwdm
        /// defaults to null; GetZBData_ex treats an empty DWDM as one condition when choosing the
        /// jb table.
        /// </summary>
        public Z4J(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef, string dwdm = null)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef, dwdm)
        {
            // Report code set for this report type.
            ZBBH = "z4j";
            // Points the instance at the first-stage dictionaries. The final-stage methods
            // reassign these fields and never restore them, so a later GetZBData_ex on the same
            // instance would iterate the final sets.
            ZbbuildinfoZ = ZbbuildinfoZlocal;
            ZbbuildinfoZF = ZbbuildinfoZFlocal;
        }

        /// <summary>
        /// 最底层高校修订汇总的表的一级科目开始
        /// </summary>
        private DataTable j5DataTable = null;
        /// <summary>
        /// 国省辖高等学校经费收支账务平衡检验
        /// </summary>
        private DataTable jbDataTable = null;
        /// <summary>
        /// Loads source tables and chooses j5DataTable and jbDataTable from the region code and
        /// level settings. It then creates and fills one DataTable per first-stage entry, using
        /// Znum columns for the Z set and Znumf for the ZF set, and stores each in a fresh DataSave
        /// under "table$code". A false step, a null table or an exception ends with false, and the
        /// finally block clears row data on every outcome.
        /// </summary>
        protected override bool GetZBData_ex()
        {
            try
            {
                #region 获得校改参数
                // GetJBDJData fills DJDataTable, which both row builders read, so it has to run
                // before any table is filled.
                if (!GetJBDJData())
                {
                    return false;
                }

                // Choose j5DataTable. With SchoolOrXiangjiGuoLuLevel set, only codes ending
                // "000099C" load it; under IsXZHZ the county match must also succeed, and the
                // filtered query passes LsgxdmsXzhz.
                if (!string.IsNullOrEmpty(ZBBase.SchoolOrXiangjiGuoLuLevel))
                {
                    if (this.DQDM.EndsWith("000099C"))
                    {
                        if (IsXZHZ)
                        {
                            // Both j5 queries use the first two characters of DQDM as the region
                            // prefix.
                            if (this.dalzb.IsMatchedXian(this.DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS))
                                j5DataTable = this.dalzb.SelectJ5(this.DQDM.Substring(0, 2), LsgxdmsXzhz);
                        }
                        else
                        {
                            j5DataTable = this.dalzb.SelectJ5(this.DQDM.Substring(0, 2));
                        }
                    }
                }
                //全国汇总
                else if (this.DQDM.EndsWith("0000000"))
                {
                    // Unlike the level "0" branch below, an IsXZHZ region that fails IsMatchedXian
                    // still gets the unfiltered j5 data here.
                    if (IsXZHZ && this.dalzb.IsMatchedXian(this.DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS))
                        j5DataTable = this.dalzb.SelectJ5(this.DQDM.Substring(0, 2), LsgxdmsXzhz);
                    else
                        j5DataTable = this.dalzb.SelectJ5(this.DQDM.Substring(0, 2));
                }
                //省市级本级
                else if (ZBBase.GuoLulevel == "0")
                {
                    // When IsXZHZ is set but the county match fails, neither call runs and
                    // j5DataTable keeps its previous value, which is null on a fresh instance.
                    if (IsXZHZ && this.dalzb.IsMatchedXian(this.DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS))
                        j5DataTable = this.dalzb.SelectJ5(this.DQDM.Substring(0, 2), LsgxdmsXzhz);
                    else if (!IsXZHZ)
                        j5DataTable = this.dalzb.SelectJ5(this.DQDM.Substring(0, 2));
                }
                //国家本级
                else if ((ZBBase.GuoLulevel == "0" || ZBBase.GuoLulevel == "1"))
                {
                    // This branch is reached only when GuoLulevel is "1", because "0" is taken by
                    // the branch above. Only the four listed two-character codes load j5 data
                    // here.
                    if (this.DQDM == "11" || this.DQDM == "12" || this.DQDM == "31" || this.DQDM == "50")
                        j5DataTable = this.dalzb.SelectJ5(this.DQDM.Substring(0, 2));
                }
                #endregion

                #region 国省辖高等学校经费收支账务平衡检验
                //直属高校修改学欠情况表的辖县调出值
                if (LevelNumber == 2 && string.IsNullOrEmpty(DWDM) && string.IsNullOrEmpty(ZBBase.SchoolOrXiangjiGuoLuLevel))
                {
                    // Choose jbDataTable. The first case is a level-2 region with no DWDM and no
                    // SchoolOrXiangjiGuoLuLevel. IsXZHZ passes the county filter values; otherwise
                    // every filter argument is null.
                    if (IsXZHZ)
                        this.jbDataTable = dalzb.SelectJB(DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS, LsgxdmsXzhz);
                    else
                        this.jbDataTable = this.dalzb.SelectJB(this.DQDM, null, null, null, null, null, null, null, null);
                }
                //全国、国家、省级、军队、中央高校、企业学校本级、其它企业学校汇总
                else if (ZBBase.GuoLulevel == "0" || ZBBase.GuoLulevel == "1")
                {
                    // Level "0" or "1" uses the single-argument query with just the region code.
                    this.jbDataTable = this.dalzb.SelectJB(this.DQDM);
                }
                else if (this.DQDM.EndsWith("99A") || (LevelNumber == 2 && (!this.DQDM.EndsWith(ZBBase.dqdm0000))))
                {
                    // Codes ending "99A", or level-2 codes not ending in ZBBase.dqdm0000, use the
                    // overload with true. If no case matches, jbDataTable keeps whatever it held
                    // before.
                    this.jbDataTable = this.dalzb.SelectJB(this.DQDM, true);
                }
                #endregion
                // DataSave is replaced on each call. The final-stage methods only add to it, so
                // they must run after this method on the same instance.
                DataSave = new Dictionary<string, DataTable>();
                DataTable dt;
                //正国表
                foreach (string key in ZbbuildinfoZ.Keys)
                {
                    dt = null;
                    //创表
                    if (!CreateTable(ZbbuildinfoZ[key].Tablenamedetial, Znum, out dt))
                    {
                        return false;
                    }
                    //取值
                    if (ZbbuildinfoZ[key].Buildway)
                    {
                        // True entries read source rows through CreateDataZ with the entry's
                        // Lsgxdm; false entries are combined by CreateDataByAdd from the tables
                        // named in Addtablename.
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
                    // Guards against a builder that reports success without leaving a table in dt.
                    if (dt == null)
                    {
                        return false;
                    }
                    // The stored key rebuilds the static dictionary key, which is how the final
                    // dictionaries name these tables. Dictionary.Add throws on a repeated key; Z
                    // and ZF keys never collide because of the "f" in the ZF names.
                    DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial + '$' + ZbbuildinfoZ[key].Lsjbdm, dt);
                }
                DataTable dtf;
                //正国非(除国内以外的县驻地分)
                foreach (var keyf in ZbbuildinfoZF.Keys)
                {
                    // Same loop as the Z set, but with Znumf columns and CreateDataZF for the
                    // source-row entries.
                    dtf = null;
                    //创表
                    if (!CreateTable(ZbbuildinfoZF[keyf].Tablenamedetial, Znumf, out dtf))
                    {
                        return false;
                    }
                    //取值
                    if (ZbbuildinfoZF[keyf].Buildway)
                    {
                        if (!CreateDataZF(ZbbuildinfoZF[keyf].Tablenamedetial, ZbbuildinfoZF[keyf].Lsjbdm, Znumf, ZbbuildinfoZF[keyf].Lsgxdm, ref dtf))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!CreateDataByAdd(ZbbuildinfoZF[keyf].Tablenamedetial, ZbbuildinfoZF[keyf].Lsjbdm, Znumf, ZbbuildinfoZF[keyf].Addtablename, ref dtf))
                        {
                            return false;
                        }
                    }
                    if (dtf == null)
                    {
                        return false;
                    }
                    // ZF tables go into the same DataSave as the Z tables.
                    DataSave.Add(ZbbuildinfoZF[keyf].Tablenamedetial + '$' + ZbbuildinfoZF[keyf].Lsjbdm, dtf);
                }
                // Reached only after every Z and ZF entry has been built and stored.
                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged and turned into false; the finally block below still
                // runs.
                log.Error("获取综4简表数据出现错误", ex);
                return false;
            }
            finally
            {
                // Runs on success and failure alike. DataTable.Clear removes rows but keeps the
                // table object, so j5DataTable stays non-null afterwards.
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
        /// Loads the source tables and registers six of them in a new DJDataTable keyed by their
        /// name fields. The row builders check each entry for null before selecting from it.
        /// Returns true on every path.
        /// </summary>
        private bool GetJBDJData()
        {
            //修改的时候，导师数据需要全国汇总数据
            if (!string.IsNullOrEmpty(ZBBase.SchoolOrXiangjiGuoLuLevel))
            {
                // With SchoolOrXiangjiGuoLuLevel set, a nine-character code qualifies if its last
                // seven characters equal ZBBase.dqdm0000000 or its last five equal
                // ZBBase.dqdm00000. Such a code loads only j1_3 and j2_3, and the f2 and f tables
                // keep whatever they held. The length test runs first, so shorter codes never
                // reach Substring.
                if (this.DQDM.Length == 9 && (this.DQDM.Substring(2, 7) == ZBBase.dqdm0000000 || this.DQDM.Substring(4, 5) == ZBBase.dqdm00000))
                {
                    j1_3table = this.dalzb.SelectDJB(j1_3djname, this.DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                    j2_3table = this.dalzb.SelectDJB(j2_3djname, this.DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                }
                else
                {
                    j1_3table = this.dalzb.SelectDJB(j1_3djname, this.DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                    j1_3f2table = this.dalzb.SelectDJB(j1_3f2dj_z4name, this.DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                    j2_3table = this.dalzb.SelectDJB(j2_3djname, this.DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                    j2_3ftable = this.dalzb.SelectDJB(j2_3fdj_z4name, this.DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                }
            }
            else
            {
                // Without SchoolOrXiangjiGuoLuLevel, all four tables are queried with the same
                // code, level, connection and DWDM.
                j1_3table = this.dalzb.SelectDJB(j1_3djname, this.DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                j1_3f2table = this.dalzb.SelectDJB(j1_3f2dj_z4name, this.DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                j2_3table = this.dalzb.SelectDJB(j2_3djname, this.DQDM, ZBBase.GuoLulevel, Conn, DWDM);
                j2_3ftable = this.dalzb.SelectDJB(j2_3fdj_z4name, this.DQDM, ZBBase.GuoLulevel, Conn, DWDM);
            }
            // A new dictionary on each call, so entries from an earlier run are dropped; Add would
            // throw if two of the name fields held the same string.
            DJDataTable = new Dictionary<string, DataTable>();
            DJDataTable.Add(j1_3djname, j1_3table);
            DJDataTable.Add(j1_3f2dj_z4name, j1_3f2table);
            DJDataTable.Add(j2_3djname, j2_3table);
            DJDataTable.Add(j2_3fdj_z4name, j2_3ftable);
            // The two _all_z4 tables are not queried here; their current values are registered as
            // they stand, null or not.
            DJDataTable.Add(j2_3f_all_z4djname, j2_3f_all_z4table);
            DJDataTable.Add(j1_3f2_all_z4djname, j1_3f2_all_z4table);
            return true;
        }
        /// <summary>
        /// Fills one Z table. Each Addrow writes a value array of number+1 slots into the row given
        /// by its last argument. Rows 4 to 7 come from CreateDataGaoXiaobylsgxdm_xxlbdm and the
        /// rest from CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm. Rows 11, 17, 19, 23 and 29 narrow
        /// the row above them with ZBBase.cxfldmnot11. Subtotal rows are then derived with
        /// AddByrow, lowest level first. Always returns true.
        /// </summary>
        private bool CreateDataZ(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            //教育部属高校
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm111, number), lsjbdm, 4);
            //省属高校
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm112 + ZBBase.or + ZBBase.xxlbdm113, number), lsjbdm, 5);
            //市属高校
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm113, number), lsjbdm, 6);
            //县属高校
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm12, number), lsjbdm, 7);
            //中央部门所属学校
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm21, String.Empty, number), lsjbdm, 9);
            //中央企业所属学校
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, String.Empty, number), lsjbdm, 10);
            //1.中央企业所属学校—地方企业
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, ZBBase.cxfldmnot11, number), lsjbdm, 11);
            //省属企业所属学校
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm23, String.Empty, number), lsjbdm, 12);
            //市属企业所属学校
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm24, String.Empty, number), lsjbdm, 13);
            //各部门办的非学历教育
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, String.Empty, number), lsjbdm, 16);
            //1.军队办的非学历教育—外军
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, ZBBase.cxfldmnot11, number), lsjbdm, 17);
            //企业办所属学校的非学历教育
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.or + ZBBase.xxlbdm416, String.Empty, number), lsjbdm, 18);
            //1.企业办所属学校-地方企业开办的非学历教育
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.or + ZBBase.xxlbdm416, ZBBase.cxfldmnot11, number), lsjbdm, 19);
            //社会力量办学
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm42, String.Empty, number), lsjbdm, 20);
            //外国及港澳台资金
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, String.Empty, number), lsjbdm, 22);
            //1. 外国及港澳台资金-外国资金
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, ZBBase.cxfldmnot11, number), lsjbdm, 23);
            //财政专项支出
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm62, String.Empty, number), lsjbdm, 24);
            //民政事业收入
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm71, String.Empty, number), lsjbdm, 26);
            //1.见习教育
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm72, String.Empty, number), lsjbdm, 27);
            //国有企业办中小学教育资金
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, String.Empty, number), lsjbdm, 28);
            //1.中央国有企业
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, ZBBase.cxfldmnot11, number), lsjbdm, 29);
            //高校独立办学收入
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm91, String.Empty, number), lsjbdm, 30);
            //高校后勤产业收入
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm92, String.Empty, number), lsjbdm, 31);
            //军费、教育事业费@lb=931@or@lb=932@or@lb=933@or@lb=934
            //其他办学来源
            if (name == ZBBase.table_z4j_1_2)
            {
                // Only table_z4j_1_2 sends row 32 through CreateDataQita, which adds the j5 and jb
                // amounts; other tables use the plain query with the same five school-type codes.
                Addrow(ref dt, CreateDataQita(name, lsgxdm, ZBBase.xxlbdm931 + ZBBase.or + ZBBase.xxlbdm932 + ZBBase.or + ZBBase.xxlbdm933 + ZBBase.or + ZBBase.xxlbdm934 + ZBBase.or + ZBBase.xxlbdm941, lsjbdm, number), lsjbdm, 32);
            }
            else
            {
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm931 + ZBBase.or + ZBBase.xxlbdm932 + ZBBase.or + ZBBase.xxlbdm933 + ZBBase.or + ZBBase.xxlbdm934 + ZBBase.or + ZBBase.xxlbdm941, String.Empty, number), lsjbdm, 32);

            }
            //自定义计算
            List<int> lsaa = new List<int>();
            // Row 3 comes from rows 4 and 5. Row 6 is left out because its code, ZBBase.xxlbdm113,
            // is already part of row 5's filter.
            lsaa.Add(4);
            lsaa.Add(5);
            AddByrow(ref dt, 3, lsjbdm, lsaa);

            lsaa.Clear();
            lsaa.Add(16);
            lsaa.Add(18);
            // Row 15 comes from rows 16 and 18; rows 17 and 19 narrow those same codes by
            // cxfldmnot11 and stay out of the sums.
            AddByrow(ref dt, 15, lsjbdm, lsaa);
            //3、5、6栏汇总
            lsaa.Clear();
            lsaa.Add(3);
            lsaa.Add(7);
            // Row 2 is built from row 3, so row 3 must be computed first; reordering these calls
            // would use an empty or stale row 3.
            AddByrow(ref dt, 2, lsjbdm, lsaa);

            lsaa.Clear();
            lsaa.Add(9);
            lsaa.Add(10);
            lsaa.Add(12);
            lsaa.Add(13);
            // Row 8 comes from rows 9, 10, 12 and 13; row 11 is a narrower subset of row 10 and is
            // excluded.
            AddByrow(ref dt, 8, lsjbdm, lsaa);

            lsaa.Clear();
            lsaa.Add(15);
            lsaa.Add(20);
            // Row 14 uses row 15, built two steps earlier, plus row 20.
            AddByrow(ref dt, 14, lsjbdm, lsaa);

            lsaa.Clear();
            lsaa.Add(22);
            lsaa.Add(24);
            // Row 21 comes from rows 22 and 24; row 23 is a subset of row 22.
            AddByrow(ref dt, 21, lsjbdm, lsaa);

            lsaa.Clear();
            lsaa.Add(26);
            lsaa.Add(27);
            // Row 25 comes from rows 26 and 27.
            AddByrow(ref dt, 25, lsjbdm, lsaa);

            //所有合计

            lsaa.Clear();
            // Row 1 sums the section rows 2, 8, 14, 21 and 25 and the rows without a subtotal: 28,
            // 30, 31 and 32. Row 29, a subset of row 28, is excluded. Example: with row 2 at 10,
            // row 8 at 5 and the rest at 0, row 1 becomes 15.
            lsaa.Add(2);
            lsaa.Add(8);
            lsaa.Add(14);
            lsaa.Add(21);
            lsaa.Add(25);
            lsaa.Add(28);
            lsaa.Add(30);
            lsaa.Add(31);
            lsaa.Add(32);
            AddByrow(ref dt, 1, lsjbdm, lsaa);
            lsaa.Clear();
            lsaa = null;
            return true;
        }

        /// <summary>
        /// Fills one ZF table with a layout that differs from Z after row 7. Rows 10 to 16 and 19
        /// to 26 hold the non-higher-education categories, and row 26 absorbs codes such as
        /// ZBBase.xxlbdm42, 62, 91 and 92 that have their own rows in the Z layout. Subtotals are
        /// again built bottom-up. Always returns true.
        /// </summary>
        private bool CreateDataZF(string name, string lsjbdm, int number, string lsgxdm, ref DataTable dt)
        {
            //教育部属高校
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm111, number), lsjbdm, 4);
            //省属高校
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm112 + ZBBase.or + ZBBase.xxlbdm113, number), lsjbdm, 5);
            //市属高校
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm113, number), lsjbdm, 6);
            //县属高校
            Addrow(ref dt, CreateDataGaoXiaobylsgxdm_xxlbdm(name, lsgxdm, ZBBase.xxlbdm12, number), lsjbdm, 7);
            //中央部门所属学校
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm21, String.Empty, number), lsjbdm, 10);
            //中央企业所属学校
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, String.Empty, number), lsjbdm, 11);
            //1.中央企业所属学校—地方企业
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm22, ZBBase.cxfldmnot11, number), lsjbdm, 12);
            //省属企业所属学校
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm23, String.Empty, number), lsjbdm, 13);
            //市属企业所属学校
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm24, String.Empty, number), lsjbdm, 14);
            //各部门办的非学历教育
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, String.Empty, number), lsjbdm, 15);
            //1.军队办的非学历教育—外军
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm411, ZBBase.cxfldmnot11, number), lsjbdm, 16);
            //企业办所属学校的非学历教育
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.or + ZBBase.xxlbdm416, String.Empty, number), lsjbdm, 19);
            //1.企业办所属学校-地方企业开办的非学历教育
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm413 + ZBBase.or + ZBBase.xxlbdm416, ZBBase.cxfldmnot11, number), lsjbdm, 20);
            //社会力量办学
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, String.Empty, number), lsjbdm, 21);
            //外国及港澳台资金
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm61, ZBBase.cxfldmnot11, number), lsjbdm, 22);
            //财政专项支出
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm7, String.Empty, number), lsjbdm, 23);
            //民政事业收入
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, String.Empty, number), lsjbdm, 24);
            //1.见习教育
            Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm8, ZBBase.cxfldmnot11, number), lsjbdm, 25);

            //军费、教育事业费@lb=931@or@lb=932@or@lb=933@or@lb=934@or@41
            //其他办学来源
            if (name == ZBBase.table_z4j_1_2f)
            {
                // Same routing as row 32 in CreateDataZ, but only for table_z4j_1_2f, and the code
                // list is longer because this layout has no separate rows for the first four
                // codes.
                Addrow(ref dt, CreateDataQita(name, lsgxdm, ZBBase.xxlbdm42 + ZBBase.or + ZBBase.xxlbdm62 + ZBBase.or + ZBBase.xxlbdm91 + ZBBase.or + ZBBase.xxlbdm92 + ZBBase.or + ZBBase.xxlbdm931 + ZBBase.or + ZBBase.xxlbdm932 + ZBBase.or + ZBBase.xxlbdm933 + ZBBase.or + ZBBase.xxlbdm934 + ZBBase.or + ZBBase.xxlbdm941, lsjbdm, number), lsjbdm, 26);
            }
            else
            {
                Addrow(ref dt, CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, ZBBase.xxlbdm42 + ZBBase.or + ZBBase.xxlbdm62 + ZBBase.or + ZBBase.xxlbdm91 + ZBBase.or + ZBBase.xxlbdm92 + ZBBase.or + ZBBase.xxlbdm931 + ZBBase.or + ZBBase.xxlbdm932 + ZBBase.or + ZBBase.xxlbdm933 + ZBBase.or + ZBBase.xxlbdm934 + ZBBase.or + ZBBase.xxlbdm941, String.Empty, number), lsjbdm, 26);

            }
            //自定义计算
            List<int> lsaa = new List<int>();
            // Row 3 comes from rows 4 and 5, as in the Z layout; row 6 again overlaps row 5.
            lsaa.Add(4);
            lsaa.Add(5);
            AddByrow(ref dt, 3, lsjbdm, lsaa);

            lsaa.Clear();
            lsaa.Add(10);
            lsaa.Add(11);
            lsaa.Add(13);
            lsaa.Add(14);
            // Row 9 comes from rows 10, 11, 13 and 14; row 12 is a subset of row 11.
            AddByrow(ref dt, 9, lsjbdm, lsaa);
            //3、5、6栏汇总
            lsaa.Clear();
            lsaa.Add(3);
            lsaa.Add(7);
            // Row 2 comes from rows 3 and 7, after row 3 is ready.
            AddByrow(ref dt, 2, lsjbdm, lsaa);

            lsaa.Clear();
            lsaa.Add(9);
            lsaa.Add(15);
            // Row 8 comes from row 9, computed above, and row 15; row 16 is a subset of row 15.
            AddByrow(ref dt, 8, lsjbdm, lsaa);

            lsaa.Clear();
            lsaa.Add(19);
            lsaa.Add(21);
            lsaa.Add(23);
            // Row 17 comes from rows 19, 21 and 23.
            AddByrow(ref dt, 17, lsjbdm, lsaa);

            lsaa.Clear();
            lsaa.Add(20);
            lsaa.Add(22);
            // Row 18 comes from rows 20 and 22, the cxfldmnot11 subsets of rows 19 and 21, so it
            // is kept out of row 1.
            AddByrow(ref dt, 18, lsjbdm, lsaa);

            //所有合计

            lsaa.Clear();
            // Row 1 sums rows 2, 8, 17, 24 and 26; row 25, a subset of row 24, and row 18 are
            // excluded.
            lsaa.Add(2);
            lsaa.Add(8);
            lsaa.Add(17);
            lsaa.Add(24);
            lsaa.Add(26);
            AddByrow(ref dt, 1, lsjbdm, lsaa);
            lsaa.Clear();
            lsaa = null;
            return true;
        }

        /// <summary>
        /// 汇总
        /// </summary>
        /// <param name="name"></param>
        /// <param name="lsgxdm"></param>
        /// <param name="xxlbdm"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        private double[] CreateDataGaoXiaobylsgxdm_xxlbdm(string name, string lsgxdm, string xxlbdm, int number)
        {
            //lun1：
            string lun1 = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;
            // Builds one row's values from the j1_3 and j1_3f2 tables. In each table, rows
            // matching "(lsgxdm) and (xxlbdm)" are summed, and set columns of the two sums fill
            // slots 3 to 27. The remaining slots are then derived from those. Slot 0 is never
            // written and slot 27 is the highest, so number must be at least 27.
            double[] dataarr = new double[number + 1];
            DataRow sumrow = null;
            //直属
            if (DJDataTable[j1_3djname] != null)
            {
                // DataTable.Select applies the built filter, and SumDataRow reduces the matches to
                // a single row.
                DataRow[] rows = DJDataTable[j1_3djname].Select(lun1);
                sumrow = SumDataRow(rows);
            }
            //直属非全国汇总
            DataRow sumrowf2 = null;
            // The f2 table uses the same filter, with its own column set added into the same
            // slots.
            if (DJDataTable[j1_3f2dj_z4name] != null)
            {
                DataRow[] rowsf2 = DJDataTable[j1_3f2dj_z4name].Select(lun1);
                sumrowf2 = SumDataRow(rowsf2);
            }
            // When both sums are null, all slots stay zero. Otherwise one of sumrow and sumrowf2
            // may still be null, so GetRowData is called with null rows. Slots 9 and 25 read
            // sumrow only.
            if (sumrow == null && sumrowf2 == null)
            {
                return dataarr;
            }
            //今年教育部门属高校财政补助支出合计（万元）
            //国家财政
            dataarr[3] = GetRowData(sumrow, ZBBase.var_j1_3_3_2_var) + GetRowData(sumrowf2, ZBBase.var_j1_3f2_3_1_var);

            //今年地方财政教育补助（万元）
            dataarr[4] = GetRowData(sumrow, ZBBase.var_j1_3_12_2_var) + GetRowData(sumrowf2, ZBBase.var_j1_3f2_12_1_var);

            //今年地方财政补助-发债（万元）
            dataarr[5] = GetRowData(sumrow, ZBBase.var_j1_3_32_2_var) - GetRowData(sumrow, ZBBase.var_j1_3_64_2_var) + (GetRowData(sumrowf2, ZBBase.var_j1_3f2_32_1_var) - GetRowData(sumrowf2, ZBBase.var_j1_3f2_64_1_var));

            //金额合计（万元）(200+1)
            dataarr[7] = GetRowData(sumrow, ZBBase.var_j1_3_67_2_var) + GetRowData(sumrow, ZBBase.var_j1_3_68_2_var) + GetRowData(sumrow, ZBBase.var_j1_3_70_2_var) + GetRowData(sumrow, ZBBase.var_j1_3_71_2_var) + GetRowData(sumrow, ZBBase.var_j1_3_72_2_var) + GetRowData(sumrow, ZBBase.var_j1_3_73_2_var) + (GetRowData(sumrowf2, ZBBase.var_j1_3f2_67_1_var) + GetRowData(sumrowf2, ZBBase.var_j1_3f2_68_1_var) + GetRowData(sumrowf2, ZBBase.var_j1_3f2_70_1_var) + GetRowData(sumrowf2, ZBBase.var_j1_3f2_71_1_var) + GetRowData(sumrowf2, ZBBase.var_j1_3f2_72_1_var) + GetRowData(sumrowf2, ZBBase.var_j1_3f2_73_1_var));

            //其中：发债（万元）（200）
            dataarr[8] = GetRowData(sumrow, ZBBase.var_j1_3_66_2_var) + GetRowData(sumrow, ZBBase.var_j1_3_69_2_var) + (GetRowData(sumrowf2, ZBBase.var_j1_3f2_66_1_var) + GetRowData(sumrowf2, ZBBase.var_j1_3f2_69_1_var));

            //金额合计（万元）非学历(400)
            dataarr[9] = GetRowData(sumrow, ZBBase.var_j1_3_75_2_var);

            //中央部属高校财政补助支出合计（万元）(900)
            //国家财政
            dataarr[19] = GetRowData(sumrow, ZBBase.var_j1_3_82_2_var) + GetRowData(sumrowf2, ZBBase.var_j1_3f2_79_1_var);

            //教育部门管理的中央部门属高校财政补助支出小计（万元）
            //地方财政教育补助
            dataarr[20] = GetRowData(sumrow, ZBBase.var_j1_3_83_2_var) + GetRowData(sumrowf2, ZBBase.var_j1_3f2_80_1_var);

            //其中：中央财政-发债（万元）（1200）
            dataarr[21] = GetRowData(sumrow, ZBBase.var_j1_3_84_2_var) - GetRowData(sumrow, ZBBase.var_j1_3_64_2_var) + (GetRowData(sumrowf2, ZBBase.var_j1_3f2_81_1_var) - GetRowData(sumrowf2, ZBBase.var_j1_3f2_64_1_var));

            //金额合计（万元）（1300）
            dataarr[23] = GetRowData(sumrow, ZBBase.var_j1_3_87_2_var) + GetRowData(sumrow, ZBBase.var_j1_3_88_2_var) + GetRowData(sumrow, ZBBase.var_j1_3_90_2_var) + GetRowData(sumrow, ZBBase.var_j1_3_91_2_var) + GetRowData(sumrow, ZBBase.var_j1_3_92_2_var) + GetRowData(sumrow, ZBBase.var_j1_3_93_2_var) + (GetRowData(sumrowf2, ZBBase.var_j1_3f2_84_1_var) + GetRowData(sumrowf2, ZBBase.var_j1_3f2_85_1_var) + GetRowData(sumrowf2, ZBBase.var_j1_3f2_87_1_var) + GetRowData(sumrowf2, ZBBase.var_j1_3f2_88_1_var) + GetRowData(sumrowf2, ZBBase.var_j1_3f2_89_1_var) + GetRowData(sumrowf2, ZBBase.var_j1_3f2_90_1_var));

            //其中：发债（万元）（1400）
            dataarr[24] = GetRowData(sumrow, ZBBase.var_j1_3_86_2_var) + GetRowData(sumrow, ZBBase.var_j1_3_89_2_var) + (GetRowData(sumrowf2, ZBBase.var_j1_3f2_83_1_var) + GetRowData(sumrowf2, ZBBase.var_j1_3f2_86_1_var));

            //金额合计（万元）非学历
            dataarr[25] = GetRowData(sumrow, ZBBase.var_j1_3_95_2_var);

            //省属地方高校财政补助支出中全部省级财政补助支出合计（万元）
            //今年省级财政补助-发债（万元）
            dataarr[26] = GetRowData(sumrow, ZBBase.var_j1_3_79_2_var) + GetRowData(sumrowf2, ZBBase.var_j1_3f2_76_1_var);

            //省属地方高校财政补助支出中全部地方财政安排的补助支出合计（万元）
            dataarr[27] = GetRowData(sumrow, ZBBase.var_j1_3_80_2_var) + GetRowData(sumrowf2, ZBBase.var_j1_3f2_77_1_var);

            /***************************合计行自动计算值*****************************/
            //当年所有（教育部门属高校，部委属高校，中央部门所属学校，军队所属学校）财政支出合计（万元）
            dataarr[6] = dataarr[7] + dataarr[8];
            //当年所有（教育部门属高校，部委属高校，中央部门所属学校，军队所属学校）财政支出合计（万元）
            dataarr[22] = dataarr[23] + dataarr[24];

            //财政补助总计
            dataarr[2] = dataarr[3] + dataarr[4] + dataarr[5] + dataarr[6] + dataarr[9];

            //财政补助总计
            dataarr[18] = dataarr[19] + dataarr[20] + dataarr[21] + dataarr[22] + dataarr[25];

            //（万元）
            dataarr[10] = dataarr[2] - dataarr[18];
            // Slots 6 and 22 were derived before slots 2 and 18 because those totals include them.
            // Slots 10 to 17 each take a slot minus the slot eight places later. Example: slot 3
            // at 12 and slot 19 at 5 give slot 11 = 7.
            dataarr[11] = dataarr[3] - dataarr[19];
            dataarr[12] = dataarr[4] - dataarr[20];
            dataarr[13] = dataarr[5] - dataarr[21];
            dataarr[14] = dataarr[6] - dataarr[22];
            dataarr[15] = dataarr[7] - dataarr[23];
            dataarr[16] = dataarr[8] - dataarr[24];
            dataarr[17] = dataarr[9] - dataarr[25];
            // Slot 1 is slot 2 plus slot 26; slot 27 is filled but feeds no derived slot.
            dataarr[1] = dataarr[2] + dataarr[26];

            // The array is written into the table row by Addrow in CreateDataZ or CreateDataZF.
            return dataarr;
        }

        /// <summary>
        /// 非汇总
        /// </summary>
        /// <param name="name"></param>
        /// <param name="lsgxdm"></param>
        /// <param name="xxlbdm"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        private double[] CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(string name, string lsgxdm, string xxlbdm, string cxfldm, int number)
        {
            //lun1：
            string lun1 = string.Empty;
            // A third condition is added only when cxfldm is non-empty; callers pass String.Empty
            // for full rows and ZBBase.cxfldmnot11 for subset rows, giving "(lsgxdm) and (xxlbdm)
            // and (cxfldm)".
            if (cxfldm != string.Empty)
            {
                lun1 = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + cxfldm + ZBBase.rightbra;
            }
            else
            {
                lun1 = ZBBase.leftbra + lsgxdm + ZBBase.rightbra + ZBBase.and + ZBBase.leftbra + xxlbdm + ZBBase.rightbra;
            }
            // Same slot layout and derivations as CreateDataGaoXiaobylsgxdm_xxlbdm, but read from
            // j2_3 and j2_3f. Slots 5 and 21 both subtract column 70 of each table.
            double[] dataarr = new double[number + 1];
            DataRow sumrow = null;
            // Skipped if j2_3 was not loaded, leaving sumrow null.
            if (DJDataTable[j2_3djname] != null)
            {
                DataRow[] rows = DJDataTable[j2_3djname].Select(lun1);
                sumrow = SumDataRow(rows);
            }
            DataRow sumrowf = null;
            // j2_3f is looked up under j2_3fdj_z4name, the name GetJBDJData registered it with.
            if (DJDataTable[j2_3fdj_z4name] != null)
            {
                DataRow[] rows = DJDataTable[j2_3fdj_z4name].Select(lun1);
                sumrowf = SumDataRow(rows);

            }
            if (DJDataTable[j2_3f_all_z4djname] != null)
            {
                string lsloc1 = lun1 + ZBBase.and + ZBBase.leftbra + string.Format("dqdm='{0}'", DQDM) + ZBBase.rightbra;
                DataRow[] rows = DJDataTable[j2_3f_all_z4djname].Select(lsloc1);
                DataRow sumrowf_all = SumDataRow(rows);
            }
            // Only j2_3 and j2_3f decide whether anything is computed; with both sums null, all
            // slots stay zero.
            if (sumrow == null && sumrowf == null)
            {
                return dataarr;
            }

            //今年教育部门属高校财政补助支出合计（万元）
            //国家财政
            dataarr[3] = GetRowData(sumrow, ZBBase.var_j2_3_3_2_var) + GetRowData(sumrowf, ZBBase.var_j2_3f_3_1_var);

            //今年地方财政教育补助（万元）
            dataarr[4] = GetRowData(sumrow, ZBBase.var_j2_3_12_2_var) + GetRowData(sumrowf, ZBBase.var_j2_3f_12_1_var);

            //今年地方财政补助-发债（万元）
            dataarr[5] = GetRowData(sumrow, ZBBase.var_j2_3_32_2_var) - GetRowData(sumrow, ZBBase.var_j2_3_70_2_var) + (GetRowData(sumrowf, ZBBase.var_j2_3f_32_1_var) - GetRowData(sumrowf, ZBBase.var_j2_3f_70_1_var));

            //金额合计（万元）(200+1)
            dataarr[7] = GetRowData(sumrow, ZBBase.var_j2_3_73_2_var) + GetRowData(sumrow, ZBBase.var_j2_3_74_2_var) + GetRowData(sumrow, ZBBase.var_j2_3_76_2_var) + GetRowData(sumrow, ZBBase.var_j2_3_77_2_var) + GetRowData(sumrow, ZBBase.var_j2_3_78_2_var) + GetRowData(sumrow, ZBBase.var_j2_3_79_2_var) + (GetRowData(sumrowf, ZBBase.var_j2_3f_73_1_var) + GetRowData(sumrowf, ZBBase.var_j2_3f_74_1_var) + GetRowData(sumrowf, ZBBase.var_j2_3f_76_1_var) + GetRowData(sumrowf, ZBBase.var_j2_3f_77_1_var) + GetRowData(sumrowf, ZBBase.var_j2_3f_78_1_var) + GetRowData(sumrowf, ZBBase.var_j2_3f_79_1_var));

            //其中：发债（万元）（200）
            dataarr[8] = GetRowData(sumrow, ZBBase.var_j2_3_72_2_var) + GetRowData(sumrow, ZBBase.var_j2_3_75_2_var) + (GetRowData(sumrowf, ZBBase.var_j2_3f_72_1_var) + GetRowData(sumrowf, ZBBase.var_j2_3f_75_1_var));

            //金额合计（万元）非学历(400)
            dataarr[9] = GetRowData(sumrow, ZBBase.var_j2_3_81_2_var);

            //中央部属高校财政补助支出合计（万元）(900)
            //国家财政
            dataarr[19] = GetRowData(sumrow, ZBBase.var_j2_3_88_2_var) + GetRowData(sumrowf, ZBBase.var_j2_3f_85_1_var);

            //教育部门管理的中央部门属高校财政补助支出小计（万元）
            //地方财政教育补助
            dataarr[20] = GetRowData(sumrow, ZBBase.var_j2_3_89_2_var) + GetRowData(sumrowf, ZBBase.var_j2_3f_86_1_var);

            //其中：中央财政-发债（万元）（1200）
            dataarr[21] = GetRowData(sumrow, ZBBase.var_j2_3_90_2_var) - GetRowData(sumrow, ZBBase.var_j2_3_70_2_var) + (GetRowData(sumrowf, ZBBase.var_j2_3f_87_1_var) - GetRowData(sumrowf, ZBBase.var_j2_3f_70_1_var));

            //金额合计（万元）（1300）
            dataarr[23] = GetRowData(sumrow, ZBBase.var_j2_3_93_2_var) + GetRowData(sumrow, ZBBase.var_j2_3_94_2_var) + GetRowData(sumrow, ZBBase.var_j2_3_96_2_var) + GetRowData(sumrow, ZBBase.var_j2_3_97_2_var) + GetRowData(sumrow, ZBBase.var_j2_3_98_2_var) + GetRowData(sumrow, ZBBase.var_j2_3_99_2_var) + (GetRowData(sumrowf, ZBBase.var_j2_3f_90_1_var) + GetRowData(sumrowf, ZBBase.var_j2_3f_91_1_var) + GetRowData(sumrowf, ZBBase.var_j2_3f_93_1_var) + GetRowData(sumrowf, ZBBase.var_j2_3f_94_1_var) + GetRowData(sumrowf, ZBBase.var_j2_3f_95_1_var) + GetRowData(sumrowf, ZBBase.var_j2_3f_96_1_var));

            //其中：发债（万元）（1400）
            dataarr[24] = GetRowData(sumrow, ZBBase.var_j2_3_92_2_var) + GetRowData(sumrow, ZBBase.var_j2_3_95_2_var) + GetRowData(sumrowf, ZBBase.var_j2_3f_89_1_var) + GetRowData(sumrowf, ZBBase.var_j2_3f_92_1_var);

            //金额合计（万元）非学历
            dataarr[25] = GetRowData(sumrow, ZBBase.var_j2_3_101_2_var);

            //省属地方高校财政补助支出中全部省级财政补助支出合计（万元）
            //今年省级财政补助-发债（万元）
            dataarr[26] = GetRowData(sumrow, ZBBase.var_j2_3_85_2_var) + GetRowData(sumrowf, ZBBase.var_j2_3f_82_1_var);

            //省属地方高校财政补助支出中全部地方财政安排的补助支出合计（万元）
            dataarr[27] = GetRowData(sumrow, ZBBase.var_j2_3_86_2_var) + GetRowData(sumrowf, ZBBase.var_j2_3f_83_1_var);

            /***************************合计行自动计算值*****************************/
            //当年所有（教育部门属高校，部委属高校，中央部门所属学校，军队所属学校）财政支出合计（万元）
            dataarr[6] = dataarr[7] + dataarr[8];
            //当年所有（教育部门属高校，部委属高校，中央部门所属学校，军队所属学校）财政支出合计（万元）
            dataarr[22] = dataarr[23] + dataarr[24];

            //财政补助总计
            dataarr[2] = dataarr[3] + dataarr[4] + dataarr[5] + dataarr[6] + dataarr[9];

            //财政补助总计
            dataarr[18] = dataarr[19] + dataarr[20] + dataarr[21] + dataarr[22] + dataarr[25];

            //（万元）
            dataarr[10] = dataarr[2] - dataarr[18];
            // Slots 11 to 17 follow the same rule as slot 10: each is a slot minus the one eight
            // places later.
            dataarr[11] = dataarr[3] - dataarr[19];
            dataarr[12] = dataarr[4] - dataarr[20];
            dataarr[13] = dataarr[5] - dataarr[21];
            dataarr[14] = dataarr[6] - dataarr[22];
            dataarr[15] = dataarr[7] - dataarr[23];
            dataarr[16] = dataarr[8] - dataarr[24];
            dataarr[17] = dataarr[9] - dataarr[25];
            // Slot 1 combines the slot 2 total with slot 26.
            dataarr[1] = dataarr[2] + dataarr[26];

            return dataarr;
        }

        /// <summary>
        /// 计算其它的数据
        /// lsgxdm='931'or lsgxdm='932'or lsgxdm='933'or lsgxdm='934'or lsgxdm='941'
        /// </summary>
        /// <param name="lsgxdm"></param>
        /// <param name="lsjbdm"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        private double[] CreateDataQita(string name, string lsgxdm, string xxlbdm, string lsjbdm, int number)
        {
            // Starts from the ordinary non-higher-education result with no cxfldm narrowing. For
            // the two z4j_1_2 tables it then adds the j5 and jb amounts to slot 5. Both callers
            // reach here only with those names, so the adjustment applies on every call they make.
            double[] dataarr = CreateDataFeiGaoXiaobylsgxdm_xxlbdm_cxfldm(name, lsgxdm, xxlbdm, String.Empty, number);
            //全国汇总
            if (name == ZBBase.table_z4j_1_2 || name == ZBBase.table_z4j_1_2f)
            {
                //国家本级
                if (j5DataTable != null)
                {
                    //category:拨款性质:1:基建拨款;2:事业拨款;3:自筹补助
                    if (lsjbdm == ZBBase.lsjbdm1)
                    {
                        // Reads the first row of j5DataTable, so the table must hold at least one
                        // row. Code ZBBase.lsjbdm1 adds one column and ZBBase.lsjbdm2 another; any
                        // other code adds nothing from j5.
                        dataarr[5] += ToDouble(j5DataTable.Rows[0][ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_16_1_var)]);//20基建，整理
                    }
                    else if (lsjbdm == ZBBase.lsjbdm2)
                    {
                        dataarr[5] += ToDouble(j5DataTable.Rows[0][ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_20_1_var)]);//事业拨款-补助生活
                    }
                }
                //衔接问题
                if (jbDataTable != null)
                {
                    // Looks up the jb row under "12" for ZBBase.lsjbdm1 and "22" for every other
                    // code, including codes the j5 step skipped.
                    string loclx = lsjbdm.Equals(ZBBase.lsjbdm1) ? "12" : "22";
                    // When no row matches, xjdr is null and slot 5 gets no jb adjustment.
                    DataRow xjdr = GetDataRow(jbDataTable, loclx);
                    if (xjdr != null)
                    {
                        // Adds the first and third jb1 columns and subtracts the second and
                        // fourth. Example: values 10, 4, 3 and 1 add 8 to slot 5.
                        dataarr[5] += ToDouble(xjdr[ZBBase.GetDataColumnNameByVariable(ZBBase.var_jb1_1_1_var)]) - ToDouble(xjdr[ZBBase.GetDataColumnNameByVariable(ZBBase.var_jb1_2_1_var)]) + ToDouble(xjdr[ZBBase.GetDataColumnNameByVariable(ZBBase.var_jb1_3_1_var)]) - ToDouble(xjdr[ZBBase.GetDataColumnNameByVariable(ZBBase.var_jb1_4_1_var)]);

                    }
                }
                // Only slots that depend on slot 5 are recomputed: slot 2 is its sum, slot 10 is
                // slot 2 minus 18, slot 13 is slot 5 minus 21, and slot 1 is slot 2 plus 26.
                // Raising slot 5 by 8 raises each of these four by 8.
                dataarr[2] = dataarr[3] + dataarr[4] + dataarr[5] + dataarr[6] + dataarr[9];
                dataarr[10] = dataarr[2] - dataarr[18];
                dataarr[13] = dataarr[5] - dataarr[21];
                dataarr[1] = dataarr[2] + dataarr[26];
            }
            return dataarr;
        }

        /// <summary>
        /// Second stage. Switches both dictionaries to the final sets, combines each entry from
        /// tables already in DataSave and adds the results to it. There is no try/catch here, so
        /// exceptions from CreateTable, CreateDataByAdd or a repeated DataSave key reach the
        /// caller.
        /// </summary>
        protected override bool GetZBDataFinal()
        {
            // The switch is left in place, so later calls on this instance see the final sets.
            ZbbuildinfoZ = ZbbuildinfoZlocalFinal;
            #region 国表最终
            DataTable dt;
            foreach (string key in ZbbuildinfoZ.Keys)
            {
                dt = null;
                //创表
                if (!CreateTable(ZbbuildinfoZ[key].Tablenamedetial, Znum, out dt))
                {
                    return false;
                }
                //取值
                if (!CreateDataByAdd(ZbbuildinfoZ[key].Tablenamedetial, ZbbuildinfoZ[key].Lsjbdm, Znum, ZbbuildinfoZ[key].Addtablename, ref dt))
                {
                    return false;
                }
                if (dt == null)
                {
                    return false;
                }
                // Keys such as z4j_1$1 are stored before z4j_1$0 and z4j$1, which list them.
                DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial + '$' + ZbbuildinfoZ[key].Lsjbdm, dt);
            }
            #endregion
            #region 国表非全国分最终
            // The ZF set is switched only after every Z entry has been stored.
            ZbbuildinfoZF = ZbbuildinfoZFlocalFinal;
            DataTable dtf;
            foreach (var keyf in ZbbuildinfoZF.Keys)
            {
                dtf = null;
                //创表
                if (!CreateTable(ZbbuildinfoZF[keyf].Tablenamedetial, Znumf, out dtf))
                {
                    return false;
                }
                //取值
                if (!CreateDataByAdd(ZbbuildinfoZF[keyf].Tablenamedetial, ZbbuildinfoZF[keyf].Lsjbdm, Znumf, ZbbuildinfoZF[keyf].Addtablename, ref dtf))
                {
                    return false;
                }
                if (dtf == null)
                {
                    return false;
                }
                DataSave.Add(ZbbuildinfoZF[keyf].Tablenamedetial + '$' + ZbbuildinfoZF[keyf].Lsjbdm, dtf);
            }
            #endregion
            return true;
        }

        /// <summary>
        /// Same steps as GetZBDataFinal. Running both on the same DataSave would repeat keys, and
        /// Dictionary.Add would throw.
        /// </summary>
        protected override bool GetZBProvinceCityDataFinal()
        {
            ZbbuildinfoZ = ZbbuildinfoZlocalFinal;
            #region 国表最终
            DataTable dt;
            foreach (string key in ZbbuildinfoZ.Keys)
            {
                dt = null;
                //创表
                if (!CreateTable(ZbbuildinfoZ[key].Tablenamedetial, Znum, out dt))
                {
                    return false;
                }
                //取值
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
            #endregion
            #region 国表非全国分最终
            // As in GetZBDataFinal, the ZF switch comes after the Z loop and is not undone.
            ZbbuildinfoZF = ZbbuildinfoZFlocalFinal;
            DataTable dtf;
            foreach (var keyf in ZbbuildinfoZF.Keys)
            {
                dtf = null;
                //创表
                if (!CreateTable(ZbbuildinfoZF[keyf].Tablenamedetial, Znumf, out dtf))
                {
                    return false;
                }
                //取值
                if (!CreateDataByAdd(ZbbuildinfoZF[keyf].Tablenamedetial, ZbbuildinfoZF[keyf].Lsjbdm, Znumf, ZbbuildinfoZF[keyf].Addtablename, ref dtf))
                {
                    return false;
                }
                if (dtf == null)
                {
                    return false;
                }
                DataSave.Add(ZbbuildinfoZF[keyf].Tablenamedetial + '$' + ZbbuildinfoZF[keyf].Lsjbdm, dtf);
            }
            #endregion
            return true;
        }
    }
}
