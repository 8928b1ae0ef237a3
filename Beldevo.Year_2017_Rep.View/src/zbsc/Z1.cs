/*
 * Builds summary table z1 and its auxiliary table z1f for one region code. It loads source tables
 * through dalzb, sums their rows by relationship code and writes computed report rows into
 * DataSave. GetZBData_ex drives each run: GetJBDJData fills DJDataTable, and GetDjDataRow then
 * turns it into keyed row sums in DJDataRow. CreateDataZ and CreateDataZF ask GetRowData for
 * values by those same keys. Each detail row is derived column by column, written with Addrow, and
 * the subtotal rows are filled at the end by AddDataZRows or AddDataZFRows. The static
 * dictionaries are shared by every instance, while DJDataTable, DJDataRow and DataSave are
 * recreated on each run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using log4net;
using IxvoLia.Configuration;
using IxvoLia.CustomControl;

namespace Beldevo.Year_2017_Rep.View.zbsc
{
    /// <summary>
    /// Summary table z1. The two static dictionaries list the tables and levels to build. They are
    /// shared by all instances and filled once in the static constructor.
    /// </summary>
    public class Z1 : ZBBase
    {
        //存储本级数据
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocal=new Dictionary<string,ZBInfodetial>();
        //存储本级辅助表数据
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZFlocal = new Dictionary<string, ZBInfodetial>();
      
        /// <summary>
        /// One logger per instance, tied to the Z1 type. It is used only in the catch block of
        /// GetZBData_ex, so a failure in any method this class calls during a run is logged there,
        /// with the fixed message and the exception object.
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(Z1));

        /// <summary>
        /// Runs once per type. Add would throw if a key such as "z1$3" appeared twice.
        /// </summary>
        static Z1()
        {
            // Both entries carry the level "3", so one run of GetZBData_ex builds exactly one main
            // table and one auxiliary table. The dictionary key has the same "name$level" shape as
            // the DataSave keys. DataSave keys are rebuilt from the entry's properties, though,
            // not copied from this key.
            ZbbuildinfoZlocal.Add("z1$3", new ZBInfodetial("z1", "3", string.Empty, true));
            // This entry is built by the second loop of GetZBData_ex, which uses Znumf and
            // CreateDataZF in place of the main entry's Znum and CreateDataZ.
            ZbbuildinfoZFlocal.Add("z1f$3", new ZBInfodetial("z1f", "3", string.Empty, true));
        }

        /// <summary>
        /// Every argument is passed to the base constructor unchanged. dwdm is forwarded as null
        /// when the caller leaves it out.
        /// </summary>
        public Z1(string dqdm, string dqmc, int levelnumber,int znum,int znumf, string tablename, string tablenamef, string dwdm = null)
           : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef, dwdm)
        {
            // By the language's rules the base constructor has already finished when this body
            // runs. Anything the base constructor itself reads from ZBBH or from the two
            // dictionary properties therefore sees their values from before these assignments.
            ZBBH = "z1";
            // The base class reads these references, so both dictionaries are shared rather than
            // copied per instance.
            ZbbuildinfoZ = ZbbuildinfoZlocal;
            ZbbuildinfoZF = ZbbuildinfoZFlocal;
        }

        /// <summary>
        /// Loaded by one of the branches in GetZBData_ex and read only in the row-10 block of
        /// CreateDataZ. The finally block clears it and sets it to null after every run. A run in
        /// which no branch loads it therefore sees null, and row 10 then gets no j5 addition.
        /// </summary>
        private DataTable j5DataTable;
        /// <summary>
        /// Loaded by one of three level-dependent SelectJB calls. CreateDataZ reads it for the net
        /// adjustments to columns 5 and 6 of rows 5 and 9, through the rows whose key is "12" and
        /// "22".
        /// </summary>
        private DataTable jbDataTable;
        /// <summary>
        /// Loads the source tables and builds the main and auxiliary result tables into DataSave.
        /// Any failure, thrown or returned, yields false. The finally block runs on every path,
        /// including the early returns.
        /// </summary>
        protected override bool GetZBData_ex()
        {
            // Loading, summing and building all sit inside one try. An exception from a query, a
            // Select filter string, a missing dictionary key or a row lookup therefore ends the
            // run with false instead of propagating to the caller.
            try
            {
                //获取基本单表数据
                if (!GetJBDJData())
                {
                    // GetJBDJData returns false only when GetDjDataRow does. On this exit DataSave
                    // is not rebuilt, and the finally block still clears the loaded tables.
                    return false;
                }

                // Four cases decide where the row-5 j5 table comes from: a school or township
                // filter is set, the code is a top-level region, or the level is "0" or "1". When
                // no case applies, j5DataTable keeps its earlier value.
                if (!string.IsNullOrEmpty(ZBBase.SchoolOrXiangjiGuoLuLevel))
                {
                    // Region codes ending in "000099C" or "0000000" are treated as the region's
                    // own level.
                    if (DQDM.EndsWith("000099C"))
                    { //如果是本级

                        // On this path j5 is loaded only for codes ending in "000099C". Any other
                        // code with the school or township filter set leaves j5DataTable null,
                        // because taking the outer if skips every later else-if.
                        if (IsXZHZ)
                        { //县汇总
                            // In a county summary j5 is loaded only when the county matches the
                            // stored attribute filters. Otherwise the table is not queried.
                            if (dalzb.IsMatchedXian(DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS))
                            {
                                //获取机关进修情况 （行5）
                                j5DataTable = dalzb.SelectJ5(this.DQDM.Substring(0, 2), LsgxdmsXzhz);
                            }
                        }
                        else
                        {
                            //获取机关进修情况 （行5）
                            j5DataTable = dalzb.SelectJ5(this.DQDM.Substring(0, 2));
                        }
                    }
                }
                else if (DQDM.EndsWith("0000000"))
                { //如果要是本级


                  // This is the same county-summary split as in the filter branch. With IsXZHZ
                  // set, the county must pass IsMatchedXian and the query is narrowed by
                  // LsgxdmsXzhz. Without it, only the first two characters of DQDM go to SelectJ5.
                  if (IsXZHZ)
                    { //县汇总
                        // IsMatchedXian receives the same eight attributes that the level-2
                        // SelectJB call later receives, so j5 and jb are gated by the same county
                        // values.
                        if (dalzb.IsMatchedXian(DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS))
                        {
                            //获取机关进修情况 （行5）
                            j5DataTable = dalzb.SelectJ5(this.DQDM.Substring(0, 2), LsgxdmsXzhz);
                        }
                    }
                    else
                    {
                        //获取机关进修情况 （行5）
                        j5DataTable = dalzb.SelectJ5(this.DQDM.Substring(0, 2));
                    }
                }
                else if (ZBBase.GuoLulevel == "0")
                {
                    // The two conditions are kept separate so that a county summary that fails
                    // IsMatchedXian loads nothing. The else-if tests !IsXZHZ, not the failed
                    // match, so it is false for every county summary.
                    if (IsXZHZ && dalzb.IsMatchedXian(DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS))
                    {
                        //获取机关进修情况 （行5）
                        j5DataTable = dalzb.SelectJ5(this.DQDM.Substring(0, 2), LsgxdmsXzhz);
                    }
                    else if (!IsXZHZ)
                    {
                        //获取机关进修情况 （行5）
                        j5DataTable = dalzb.SelectJ5(this.DQDM.Substring(0, 2));
                    }
                }
                else if (ZBBase.GuoLulevel == "0" || ZBBase.GuoLulevel == "1")
                {
                    // At these levels j5 is loaded only for the four listed two-digit codes.
                    if (DQDM == "11" || DQDM == "12" || DQDM == "31" || DQDM == "50")
                    {
                        //获取机关进修情况 （行5）
                        j5DataTable = dalzb.SelectJ5(this.DQDM.Substring(0, 2));
                    }
                }

                // The jb source depends on the level. At level 2 with no school filter it is
                // filtered by the county attributes in a county summary, and unfiltered otherwise.
                if (LevelNumber == 2 && string.IsNullOrEmpty(ZBBase.SchoolOrXiangjiGuoLuLevel))
                {
                    // Level 2 is checked before the GuoLulevel test below. A level-2 run with no
                    // school filter therefore always takes this branch, whatever GuoLulevel holds.
                    if (IsXZHZ)
                    { //县汇总
                        //获取进修机构人次数（行单位）
                        jbDataTable = dalzb.SelectJB(this.DQDM, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS, LsgxdmsXzhz);
                    }
                    else
                    {
                        // Passing null for all eight attributes and for the code list keeps this
                        // call on the same nine-argument overload as the filtered county-summary
                        // call.
                        jbDataTable = dalzb.SelectJB(this.DQDM, null, null, null, null, null, null, null, null);
                    }
                }
                else if (ZBBase.GuoLulevel == "0" || ZBBase.GuoLulevel == "1")
                {
                    //获取进修机构人次数（行单位）
                    jbDataTable = dalzb.SelectJB(this.DQDM);
                }
                else if (DQDM.EndsWith("99A") || (LevelNumber == 2 && !DQDM.EndsWith("0000")))
                {
                    //获取进修机构情况 （行单位）
                    jbDataTable = dalzb.SelectJB(this.DQDM, true);
                }
                // DataSave is rebuilt on every call. Its keys are "table$level", for example
                // "z1$3". A duplicate key would make Add throw.
                DataSave = new Dictionary<string, DataTable>();

                // Declared outside the loop and reset to null at the start of each pass. A table
                // built for one key therefore cannot be added again under the next key.
                DataTable dt;
                //遍历本辖区数据
                foreach (string key in ZbbuildinfoZ.Keys)
                {
                    dt = null;

                    //创建表头
                    if (!CreateTable(ZbbuildinfoZ[key].Tablenamedetial, Znum, out dt))
                    {
                        // DataSave then holds only the tables already finished for earlier keys,
                        // while the method reports false. The finally block still runs before the
                        // return.
                        return false;
                    }
                    // 获取1-2表DJ
                    //创建each区县级别数据[普通表及行政首长表]
                    if (!CreateDataZ(ZbbuildinfoZ[key].Tablenamedetial, ZbbuildinfoZ[key].Lsjbdm, Znum, ref dt))
                    {
                        // CreateDataZ returns true on every path that does not throw. A failure
                        // inside it reaches the catch block rather than this return.
                        return false;
                    }
                    // Checked after both calls. A null left by CreateTable, or set through the ref
                    // parameter by CreateDataZ, is reported as failure instead of being stored.
                    if (dt == null)
                    {
                        return false;
                    }
                    // The key is built from the entry's table name and level, not from its
                    // dictionary key. Two entries with equal name and level would therefore
                    // collide here even if their dictionary keys differ.
                    DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial + "$" + ZbbuildinfoZ[key].Lsjbdm, dt);
                }

                // The auxiliary loop follows the main loop step for step. Only the dictionary, the
                // column count Znumf and the row builder CreateDataZF differ.
                DataTable dtf;
                //遍历本辖区数据（辅助表）
                foreach (string key in ZbbuildinfoZF.Keys)
                {
                    dtf = null;

                    //创建表头
                    if (!CreateTable(ZbbuildinfoZF[key].Tablenamedetial, Znumf, out dtf))
                    {
                        // A false here leaves the main tables already in DataSave and no auxiliary
                        // table.
                        return false;
                    }
                    // 获取1-2表DJ
                    //创建each区县级别数据[普通表及行政首长表]
                    if (!CreateDataZF(ZbbuildinfoZF[key].Tablenamedetial, ZbbuildinfoZF[key].Lsjbdm, Znumf, ref dtf))
                    {
                        // CreateDataZF, like CreateDataZ, returns true on every path that does not
                        // throw, so its failures arrive through the catch block.
                        return false;
                    }
                    if (dtf == null)
                    {
                        return false;
                    }
                    // Main and auxiliary tables share DataSave. An auxiliary entry whose name and
                    // level equal those of a main entry would make this Add throw, and the catch
                    // block would turn that into false.
                    DataSave.Add(ZbbuildinfoZF[key].Tablenamedetial + "$" + ZbbuildinfoZF[key].Lsjbdm, dtf);
                }

                // Reached only after every entry of both dictionaries has produced a non-null
                // table and stored it in DataSave.
                return true;
            }
            catch (Exception ex)
            {
                // The message is fixed and does not include the region code. The exception object
                // is the only detail of which step failed.
                log.Error("获取综1表数据出现错误", ex);
                return false;
            }
            finally
            {
                // The finally block runs after the return value is chosen and cannot change it.
                // ClearJtable is called first on every path, including the early false returns and
                // the catch.
                ClearJtable();
                if (j5DataTable != null)
                {
                    // DataTable.Clear removes the rows from the table object itself, before this
                    // reference is dropped. Any other reference to the same table also sees it
                    // empty afterwards.
                    j5DataTable.Clear();
                    // With the field null, the next run starts with no j5 data unless one of the
                    // branches in GetZBData_ex loads it again.
                    j5DataTable = null;
                }
                if (jb1table != null)
                {
                    jb1table.Clear();
                }
            }
        }

        /// <summary>
        /// 获取基本单表数据
        /// </summary>
        /// <returns></returns>
        private bool GetJBDJData()
        {
            // The school or township filter decides how many of the five source tables are
            // queried. Every query receives the same DQDM, GuoLulevel, Conn and DWDM and differs
            // only in the table name.
            if (!string.IsNullOrEmpty(ZBBase.SchoolOrXiangjiGuoLuLevel))
            {
                // A nine-character code with zeros in positions 2 to 8, or in positions 4 to 8,
                // loads only the two main tables. The school registration tables and the combined
                // table are not queried on this path.
                if (DQDM.Length == 9 && (DQDM.Substring(2, 7) == "0000000" || DQDM.Substring(4, 5) == "00000"))
                {
                    //部属
                    //获取专任教师学历情况（dj） 
                    j1_2table = dalzb.SelectDJB(j1_2dj_z1name, DQDM, ZBBase.GuoLulevel, this.Conn, this.DWDM);
                    //获取外聘教师学历情况（专任的教师兼职学历情况） 
                    j2_2table = dalzb.SelectDJB(j2_2dj_z1name, DQDM, ZBBase.GuoLulevel, this.Conn, this.DWDM);
                }
                else
                {
                    //非部属
                    //获取专任教师学历情况（dj） 
                    j1_2table = dalzb.SelectDJB(j1_2dj_z1name, DQDM, ZBBase.GuoLulevel, this.Conn, this.DWDM);
                    //获取外聘教师学历情况（专任的教师兼职学历情况） 
                    j2_2table = dalzb.SelectDJB(j2_2dj_z1name, DQDM, ZBBase.GuoLulevel, this.Conn, this.DWDM);
                    //获取专任教师学历情况（学校单位注册表dj） 
                    j1_2f2table = dalzb.SelectDJB(j1_2f2dj_z1name, DQDM, ZBBase.GuoLulevel, this.Conn, this.DWDM);
                    //获取外聘教师学历情况（专任的教师兼职学历情况） 
                    j2_2ftable = dalzb.SelectDJB(j2_2fdj_z1name, DQDM, ZBBase.GuoLulevel, this.Conn, this.DWDM);

                    // This combined table is the only one loaded through SelectDJBWithDqdm, whose
                    // argument order differs from SelectDJB. CreateDataZ and CreateDataZF filter
                    // it again by dqdm, so it can hold rows for more than one region code.
                    j1_2f2_all_z1_z2table = dalzb.SelectDJBWithDqdm(j1_2f2_all_z1_z2djname, ZBBase.GuoLulevel, this.Conn, this.DQDM, this.DWDM);
                }

            }
            else
            {
                //获取专任教师学历情况（dj） 
                j1_2table = dalzb.SelectDJB(j1_2dj_z1name, DQDM, ZBBase.GuoLulevel, this.Conn, this.DWDM);
                //获取外聘教师学历情况（专任的教师兼职学历情况） 
                j2_2table = dalzb.SelectDJB(j2_2dj_z1name, DQDM, ZBBase.GuoLulevel, this.Conn, this.DWDM);
                //获取专任教师学历情况（学校单位注册表dj） 
                j1_2f2table = dalzb.SelectDJB(j1_2f2dj_z1name, DQDM, ZBBase.GuoLulevel, this.Conn, this.DWDM);
                //获取外聘教师学历情况（专任的教师兼职学历情况） 
                j2_2ftable = dalzb.SelectDJB(j2_2fdj_z1name, DQDM, ZBBase.GuoLulevel, this.Conn, this.DWDM);

                // Without a school or township filter, all five tables are queried, the same as in
                // the filtered else branch above.
                j1_2f2_all_z1_z2table = dalzb.SelectDJBWithDqdm(j1_2f2_all_z1_z2djname, ZBBase.GuoLulevel, this.Conn, this.DQDM, this.DWDM);
            }
            // A new dictionary is created on each call, so the Add calls below cannot hit keys
            // left from an earlier run.
            DJDataTable = new Dictionary<string, DataTable>();
            // All five names are added on every path. On the two-table path the other three fields
            // are not assigned in this call, so their entries hold whatever those fields already
            // contain. Add throws if two of the name fields hold the same string.
            DJDataTable.Add(j1_2dj_z1name, j1_2table);
            DJDataTable.Add(j2_2dj_z1name, j2_2table);
            DJDataTable.Add(j1_2f2dj_z1name, j1_2f2table);
            DJDataTable.Add(j2_2fdj_z1name, j2_2ftable);

            // This entry feeds only the per-region sums at the top of CreateDataZ and
            // CreateDataZF. GetDjDataRow does not read it.
            DJDataTable.Add(j1_2f2_all_z1_z2djname, j1_2f2_all_z1_z2table);

            //获取每行特殊计算数据（dj）
            if (!GetDjDataRow())
            {
                // GetDjDataRow returns true on every path that does not throw, so in practice a
                // failure there arrives as an exception.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes seventeen detail rows, numbers 5 to 7 and 9 to 22, then has AddDataZRows fill the
        /// totals in rows 1 to 4 and 8. Each detail row follows one cycle: set slots 5, 6, 8, 9 and
        /// 10, derive the remaining slots with AddDataZColumns, and pass the array to Addrow with
        /// the level code and row number.
        /// </summary>
        private bool CreateDataZ(string name, string lsjbdm, int number, ref DataTable dt)
        {
            // Columns are 1-based, so slot 0 is never used and the array needs number + 1 entries.
            // The same array is reused for every row, so each block must set all of slots 5, 6, 8,
            // 9 and 10 before AddDataZColumns. Otherwise a value from the previous row carries
            // over.
            double[] res = new double[number + 1];

            // These five per-region sums are read only in row 15, where each is subtracted from
            // one column: group 11 from column 5, 21 from 6, 14 from 8, 24 from 9 and 25 from 10.
            DataRow row_2_11_dq = null;
            DataRow row_2_21_dq = null;
            DataRow row_2_14_dq = null;
            DataRow row_2_24_dq = null;
            // When the combined table is null, all five stay null and GetRowData is handed a null
            // row in the row-15 subtractions.
            DataRow row_2_25_dq = null;
            // The five source sums stay null when the combined registration table was not loaded.
            if (DJDataTable[j1_2f2_all_z1_z2djname] != null)
            {
                // Level "2" matches the region code exactly. Other levels take every region whose
                // code starts with DQDM through a LIKE prefix, so one call can sum many
                // sub-regions.
                if (ZBBase.GuoLulevel == "2")
                {
                    // The first digit of sourcelsgxdm selects the origin group ('1%' or '2%').
                    // lsgxdm limits the rows to the destination codes counted by the matching row
                    // of the report.
                    string select_2_11_src = string.Format("dqdm='{0}' and (sourcelsgxdm like '1%') and (lsgxdm='11' or lsgxdm='21' or lsgxdm='12' or lsgxdm='22')", DQDM);
                    // DataTable.Select evaluates the filter text against the rows already held in
                    // memory. DQDM is placed between single quotes as it is, so the code must
                    // contain no quote character for the expression to parse.
                    DataRow[] results_src = DJDataTable[j1_2f2_all_z1_z2djname].Select(select_2_11_src);
                    // SumDataRow combines every matching row into one DataRow, so the later
                    // subtraction reads one value per variable instead of looping over rows.
                    row_2_11_dq = SumDataRow(results_src);


                    // The two pieces join with no space, giving "...like '2%')and (lsgxdm...". The
                    // closing parenthesis still separates the tokens, so the expression parses.
                    string select_2_21_src = string.Format("dqdm='{0}' and (sourcelsgxdm like '2%')" +
                                "and (lsgxdm='11' or lsgxdm='21' or lsgxdm='12' or lsgxdm='22')", DQDM);
                    DataRow[] results_src_21 = DJDataTable[j1_2f2_all_z1_z2djname].Select(select_2_21_src);
                    row_2_21_dq = SumDataRow(results_src_21);


                    string select_2_14_src = string.Format("dqdm='{0}' and (sourcelsgxdm like '1%') and (lsgxdm='24')", DQDM);
                    DataRow[] results_src_14 = DJDataTable[j1_2f2_all_z1_z2djname].Select(select_2_14_src);
                    // This sum feeds column 8 of row 15. Only destination 24 is counted, not the
                    // four codes used for groups 11 and 21.
                    row_2_14_dq = SumDataRow(results_src_14);

                    string select_2_24_src = string.Format("dqdm='{0}' and (sourcelsgxdm like '2%') and (lsgxdm='24')", DQDM);
                    DataRow[] results_src_24 = DJDataTable[j1_2f2_all_z1_z2djname].Select(select_2_24_src);
                    // This sum feeds column 9 of row 15.
                    row_2_24_dq = SumDataRow(results_src_24);

                    // Foreign experts (lsgxdm 25) count from either origin group, so both prefixes
                    // are accepted here.
                    string select_2_25_src = string.Format("dqdm='{0}' and (sourcelsgxdm like '1%' or sourcelsgxdm like '2%') and (lsgxdm='25')", DQDM);
                    DataRow[] results_src_25 = DJDataTable[j1_2f2_all_z1_z2djname].Select(select_2_25_src);
                    // This sum feeds column 10 of row 15.
                    row_2_25_dq = SumDataRow(results_src_25);
                }
                else
                {
                    // Here "dqdm like 'X%'" matches DQDM itself and every longer code that begins
                    // with it. Example: DQDM "13" matches "13", "1301" and "130102", and all their
                    // rows enter one sum.
                    string select_2_11_src = string.Format("dqdm like '{0}%' and (sourcelsgxdm like '1%') and (lsgxdm='11' or lsgxdm='21' or lsgxdm='12' or lsgxdm='22')", DQDM);
                    DataRow[] results_src = DJDataTable[j1_2f2_all_z1_z2djname].Select(select_2_11_src);
                    row_2_11_dq = SumDataRow(results_src);


                    string select_2_21_src = string.Format("dqdm like '{0}%' and (sourcelsgxdm like '2%')" +
                                "and (lsgxdm='11' or lsgxdm='21' or lsgxdm='12' or lsgxdm='22')", DQDM);
                    DataRow[] results_src_21 = DJDataTable[j1_2f2_all_z1_z2djname].Select(select_2_21_src);
                    // Same destinations as the group-11 sum, now for origins whose code starts
                    // with 2.
                    row_2_21_dq = SumDataRow(results_src_21);


                    string select_2_14_src = string.Format("dqdm like '{0}%' and (sourcelsgxdm like '1%') and (lsgxdm='24')", DQDM);
                    DataRow[] results_src_14 = DJDataTable[j1_2f2_all_z1_z2djname].Select(select_2_14_src);
                    // Prefix version of the group-1, destination-24 sum. It feeds column 8 of row
                    // 15.
                    row_2_14_dq = SumDataRow(results_src_14);

                    string select_2_24_src = string.Format("dqdm like '{0}%' and (sourcelsgxdm like '2%') and (lsgxdm='24')", DQDM);
                    DataRow[] results_src_24 = DJDataTable[j1_2f2_all_z1_z2djname].Select(select_2_24_src);
                    // Prefix version of the group-2, destination-24 sum. It feeds column 9 of row
                    // 15.
                    row_2_24_dq = SumDataRow(results_src_24);

                    string select_2_25_src = string.Format("dqdm like '{0}%' and (sourcelsgxdm like '1%' or sourcelsgxdm like '2%')" +
                                " and (lsgxdm='25')", DQDM);
                    DataRow[] results_src_25 = DJDataTable[j1_2f2_all_z1_z2djname].Select(select_2_25_src);
                    // Prefix version of the destination-25 sum, covering both origin groups. It
                    // feeds column 10 of row 15.
                    row_2_25_dq = SumDataRow(results_src_25);
                }

            }

            //*************************************
            //1、	进修情况————行1
            //进修人次； 数据来源前三行汇总（单位数据） 
            res[5] = GetRowData(ZBBase.j1_2_11_12, ZBBase.var_j1_2_3_1_var) + GetRowData(ZBBase.j2_2_11_12, ZBBase.var_j2_2_3_1_var)//专业教师管理干部进修人次
                + GetRowData(ZBBase.j1_2f2_11_12, ZBBase.var_j1_2f2_3_1_var) + GetRowData(ZBBase.j2_2f_11_12, ZBBase.var_j2_2f_3_1_var);//学校单位注册表专业教师管理干部进修人次

            // The institution table, when loaded, adds a net figure to the first row. The value of
            // variable 3 minus variable 4 is taken from the rows whose key is "12" and "22". A
            // missing row adds nothing.
            if (jbDataTable != null)
            {
                // GetDataRow picks one row of jbDataTable by key. Key "12" adjusts column 5 and
                // key "22" adjusts column 6, matching the 11/12 and 21/22 groups that those
                // columns sum.
                DataRow drr = GetDataRow(jbDataTable, "12");
                if (drr != null)
                {
                    // Example: 40 in variable 3 and 15 in variable 4 add 25 to column 5.
                    res[5] += ToDouble(drr[ZBBase.GetDataColumnNameByVariable(ZBBase.var_jb1_3_1_var)]) - ToDouble(drr[ZBBase.GetDataColumnNameByVariable(ZBBase.var_jb1_4_1_var)]);
                }
            }

            // Column 6 repeats the four-table sum of column 5 for the 21/22 groups. Each term
            // pairs a source key with that table's own variable 3.
            res[6] = GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_3_1_var) + GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_3_1_var)//外聘教师获（管理人员）得表彰奖励人次
                + GetRowData(ZBBase.j1_2f2_21_22, ZBBase.var_j1_2f2_3_1_var) + GetRowData(ZBBase.j2_2f_21_22, ZBBase.var_j2_2f_3_1_var);//学校单位注册表外聘教师获（管理人员）得表彰奖励人次
            if (jbDataTable != null)
            {
                DataRow drr = GetDataRow(jbDataTable, "22");
                // A missing "22" row leaves column 6 as the plain four-table sum.
                if (drr != null)
                {
                    res[6] += ToDouble(drr[ZBBase.GetDataColumnNameByVariable(ZBBase.var_jb1_3_1_var)]) - ToDouble(drr[ZBBase.GetDataColumnNameByVariable(ZBBase.var_jb1_4_1_var)]);
                }
            }

            // Columns 8, 9 and 10 use the single codes 14, 24 and 25 and get no jb adjustment.
            // Only columns 5 and 6 of this row can differ from a plain sum of the four tables.
            res[8] = GetRowData(ZBBase.j1_2_14, ZBBase.var_j1_2_3_1_var) + GetRowData(ZBBase.j2_2_14, ZBBase.var_j2_2_3_1_var)//港、澳、台专业教师、管理干部进修人次
                + GetRowData(ZBBase.j1_2f2_14, ZBBase.var_j1_2f2_3_1_var) + GetRowData(ZBBase.j2_2f_14, ZBBase.var_j2_2f_3_1_var);//学校单位注册表港、澳、台专业教师、管理干部进修人次
            res[9] = GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_3_1_var) + GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_3_1_var)//港、澳、台外聘教师获（管理人员）得表彰奖励人次
                + GetRowData(ZBBase.j1_2f2_24, ZBBase.var_j1_2f2_3_1_var) + GetRowData(ZBBase.j2_2f_24, ZBBase.var_j2_2f_3_1_var);//学校单位注册表港、澳、台外聘教师获（管理人员）得表彰奖励人次
            // Column 10 draws on the code-25 keys of all four tables, so this row counts code 25
            // apart from groups 11/12 and 21/22.
            res[10] = GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_3_1_var) + GetRowData(ZBBase.j2_2_25, ZBBase.var_j2_2_3_1_var)//外国专家
                + GetRowData(ZBBase.j1_2f2_25, ZBBase.var_j1_2f2_3_1_var) + GetRowData(ZBBase.j2_2f_25, ZBBase.var_j2_2f_3_1_var);//学校单位注册表外国专家
            // AddDataZColumns must run before Addrow. Addrow receives the whole array, and without
            // this call the derived slots 1 to 4 and 7 would still hold the previous row's totals.
            AddDataZColumns(res);
            // The last argument is the report row number. AddDataZRows later reads row 5 by that
            // number when it builds row 4.
            Addrow(ref dt, res, lsjbdm, 5);
            //*************************************
            //2、	进修单位情况————行2
            //进修人次
            res[5] = GetRowData(ZBBase.j1_2_11_12, ZBBase.var_j1_2_4_1_var) + GetRowData(ZBBase.j2_2_11_12, ZBBase.var_j2_2_4_1_var) + GetRowData(ZBBase.j1_2f2_11_12, ZBBase.var_j1_2f2_4_1_var) + GetRowData(ZBBase.j2_2f_11_12, ZBBase.var_j2_2f_4_1_var);
            // Row 6 applies the four-table pattern to variable 4 of each table, with no jb or j5
            // addition in any column.
            res[6] = GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_4_1_var) + GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_4_1_var) + GetRowData(ZBBase.j1_2f2_21_22, ZBBase.var_j1_2f2_4_1_var) + GetRowData(ZBBase.j2_2f_21_22, ZBBase.var_j2_2f_4_1_var);
            res[8] = GetRowData(ZBBase.j1_2_14, ZBBase.var_j1_2_4_1_var) + GetRowData(ZBBase.j2_2_14, ZBBase.var_j2_2_4_1_var) + GetRowData(ZBBase.j1_2f2_14, ZBBase.var_j1_2f2_4_1_var) + GetRowData(ZBBase.j2_2f_14, ZBBase.var_j2_2f_4_1_var);
            res[9] = GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_4_1_var) + GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_4_1_var) + GetRowData(ZBBase.j1_2f2_24, ZBBase.var_j1_2f2_4_1_var) + GetRowData(ZBBase.j2_2f_24, ZBBase.var_j2_2f_4_1_var);
            // Column 10 again uses only the code-25 keys.
            res[10] = GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_4_1_var) + GetRowData(ZBBase.j2_2_25, ZBBase.var_j2_2_4_1_var) + GetRowData(ZBBase.j1_2f2_25, ZBBase.var_j1_2f2_4_1_var) + GetRowData(ZBBase.j2_2f_25, ZBBase.var_j2_2f_4_1_var);

            AddDataZColumns(res);
            Addrow(ref dt, res, lsjbdm, 6);
            //*************************************
            //3、	赴华教师经费支出及进修时间

            // 进修经费开支   万元
            res[5] = GetRowData(ZBBase.j1_2_11_12, ZBBase.var_j1_2_5_1_var) + GetRowData(ZBBase.j2_2_11_12, ZBBase.var_j2_2_5_1_var) + GetRowData(ZBBase.j1_2f2_11_12, ZBBase.var_j1_2f2_5_1_var) + GetRowData(ZBBase.j2_2f_11_12, ZBBase.var_j2_2f_5_1_var);
            res[6] = GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_5_1_var) + GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_5_1_var) + GetRowData(ZBBase.j1_2f2_21_22, ZBBase.var_j1_2f2_5_1_var) + GetRowData(ZBBase.j2_2f_21_22, ZBBase.var_j2_2f_5_1_var);
            // Row 7 repeats the pattern with variable 5 for columns 8, 9 and 10.
            res[8] = GetRowData(ZBBase.j1_2_14, ZBBase.var_j1_2_5_1_var) + GetRowData(ZBBase.j2_2_14, ZBBase.var_j2_2_5_1_var) + GetRowData(ZBBase.j1_2f2_14, ZBBase.var_j1_2f2_5_1_var) + GetRowData(ZBBase.j2_2f_14, ZBBase.var_j2_2f_5_1_var);
            res[9] = GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_5_1_var) + GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_5_1_var) + GetRowData(ZBBase.j1_2f2_24, ZBBase.var_j1_2f2_5_1_var) + GetRowData(ZBBase.j2_2f_24, ZBBase.var_j2_2f_5_1_var);
            res[10] = GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_5_1_var) + GetRowData(ZBBase.j2_2_25, ZBBase.var_j2_2_5_1_var) + GetRowData(ZBBase.j1_2f2_25, ZBBase.var_j1_2f2_5_1_var) + GetRowData(ZBBase.j2_2f_25, ZBBase.var_j2_2f_5_1_var);
            AddDataZColumns(res);
            // Rows 5, 6 and 7 are the three parts that AddDataZRows later sums into row 4.
            Addrow(ref dt, res, lsjbdm, 7);
            //*************************************
            //5、	本省实地考察情况
            //间接赴华
            res[5] = GetRowData(ZBBase.j1_2_11_12, ZBBase.var_j1_2_6_1_var) + GetRowData(ZBBase.j1_2f2_11_12, ZBBase.var_j1_2f2_6_1_var);
            // Row 9 takes the same kind of net adjustment from the institution table, using
            // variables 1 and 2.
            if (jbDataTable != null)
            {
                DataRow drr = GetDataRow(jbDataTable, "12");
                if (drr != null)
                {
                    // Example: 30 in variable 1 and 12 in variable 2 on the "12" row add 18 to
                    // column 5.
                    res[5] += ToDouble(drr[ZBBase.GetDataColumnNameByVariable(ZBBase.var_jb1_1_1_var)]) - ToDouble(drr[ZBBase.GetDataColumnNameByVariable(ZBBase.var_jb1_2_1_var)]);
                }
            }

            // Row 9 has only two sources. The j2 tables contribute no term here, unlike rows 5 to
            // 7.
            res[6] = GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_6_1_var) + GetRowData(ZBBase.j1_2f2_21_22, ZBBase.var_j1_2f2_6_1_var);
            if (jbDataTable != null)
            {
                DataRow drr = GetDataRow(jbDataTable, "22");
                if (drr != null)
                {
                    res[6] += ToDouble(drr[ZBBase.GetDataColumnNameByVariable(ZBBase.var_jb1_1_1_var)]) - ToDouble(drr[ZBBase.GetDataColumnNameByVariable(ZBBase.var_jb1_2_1_var)]);
                }
            }
            // Columns 8, 9 and 10 of row 9 likewise read only the two j1 tables.
            res[8] = GetRowData(ZBBase.j1_2_14, ZBBase.var_j1_2_6_1_var) + GetRowData(ZBBase.j1_2f2_14, ZBBase.var_j1_2f2_6_1_var);
            res[9] = GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_6_1_var) + GetRowData(ZBBase.j1_2f2_24, ZBBase.var_j1_2f2_6_1_var);
            res[10] = GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_6_1_var) + GetRowData(ZBBase.j1_2f2_25, ZBBase.var_j1_2f2_6_1_var);
            AddDataZColumns(res);
            // No Addrow call writes row 8. Rows 9 and 10 are summed into it later by AddDataZRows.
            Addrow(ref dt, res, lsjbdm, 9);

            //*************************************
            //6、	本市地区接受实地考察情况
            res[5] = GetRowData(ZBBase.j1_2_11_12, ZBBase.var_j1_2_7_1_var) + GetRowData(ZBBase.j2_2_11_12, ZBBase.var_j2_2_6_1_var) + GetRowData(ZBBase.j1_2f2_11_12, ZBBase.var_j1_2f2_7_1_var) + GetRowData(ZBBase.j2_2f_11_12, ZBBase.var_j2_2f_6_1_var);
            // From row 10 on, the j1 and j2 tables use different variable numbers in the same row.
            // Here j1 uses variable 7 while j2 uses variable 6.
            res[6] = GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_7_1_var) + GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_6_1_var) + GetRowData(ZBBase.j1_2f2_21_22, ZBBase.var_j1_2f2_7_1_var) + GetRowData(ZBBase.j2_2f_21_22, ZBBase.var_j2_2f_6_1_var);
            // Row 10 adds the first row of the j5 table. A non-null table is assumed to have at
            // least one row. An empty one throws, and the outer catch turns that into a false
            // result.
            if (j5DataTable != null)
            {
                // Only the first row of j5DataTable is read, and any further rows are ignored.
                // Column 5 takes j5 variable 16 and column 6 takes variable 20.
                res[5] += ToDouble(j5DataTable.Rows[0][ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_16_1_var)]);
                res[6] += ToDouble(j5DataTable.Rows[0][ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_20_1_var)]);
            }
            // Columns 8 to 10 get no j5 addition, so j5 changes only columns 5 and 6 and, through
            // them, the derived totals.
            res[8] = GetRowData(ZBBase.j1_2_14, ZBBase.var_j1_2_7_1_var) + GetRowData(ZBBase.j2_2_14, ZBBase.var_j2_2_6_1_var) + GetRowData(ZBBase.j1_2f2_14, ZBBase.var_j1_2f2_7_1_var) + GetRowData(ZBBase.j2_2f_14, ZBBase.var_j2_2f_6_1_var);
            res[9] = GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_7_1_var) + GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_6_1_var) + GetRowData(ZBBase.j1_2f2_24, ZBBase.var_j1_2f2_7_1_var) + GetRowData(ZBBase.j2_2f_24, ZBBase.var_j2_2f_6_1_var);
            res[10] = GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_7_1_var) + GetRowData(ZBBase.j2_2_25, ZBBase.var_j2_2_6_1_var) + GetRowData(ZBBase.j1_2f2_25, ZBBase.var_j1_2f2_7_1_var) + GetRowData(ZBBase.j2_2f_25, ZBBase.var_j2_2f_6_1_var);
            AddDataZColumns(res);
            Addrow(ref dt, res, lsjbdm, 10);

            //7、	其他活动情况
            res[5] = GetRowData(ZBBase.j1_2_11_12, ZBBase.var_j1_2_8_1_var) + GetRowData(ZBBase.j2_2_11_12, ZBBase.var_j2_2_7_1_var) + GetRowData(ZBBase.j1_2f2_11_12, ZBBase.var_j1_2f2_8_1_var) + GetRowData(ZBBase.j2_2f_11_12, ZBBase.var_j2_2f_7_1_var);
            // Row 11 keeps the offset: j1 variable 8 pairs with j2 variable 7.
            res[6] = GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_8_1_var) + GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_7_1_var) + GetRowData(ZBBase.j1_2f2_21_22, ZBBase.var_j1_2f2_8_1_var) + GetRowData(ZBBase.j2_2f_21_22, ZBBase.var_j2_2f_7_1_var);
            res[8] = GetRowData(ZBBase.j1_2_14, ZBBase.var_j1_2_8_1_var) + GetRowData(ZBBase.j2_2_14, ZBBase.var_j2_2_7_1_var) + GetRowData(ZBBase.j1_2f2_14, ZBBase.var_j1_2f2_8_1_var) + GetRowData(ZBBase.j2_2f_14, ZBBase.var_j2_2f_7_1_var);
            res[9] = GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_8_1_var) + GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_7_1_var) + GetRowData(ZBBase.j1_2f2_24, ZBBase.var_j1_2f2_8_1_var) + GetRowData(ZBBase.j2_2f_24, ZBBase.var_j2_2f_7_1_var);
            res[10] = GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_8_1_var) + GetRowData(ZBBase.j2_2_25, ZBBase.var_j2_2_7_1_var) + GetRowData(ZBBase.j1_2f2_25, ZBBase.var_j1_2f2_8_1_var) + GetRowData(ZBBase.j2_2f_25, ZBBase.var_j2_2f_7_1_var);
            AddDataZColumns(res);
            // Row 11 enters row 2 directly in AddDataZRows, not through row 3.
            Addrow(ref dt, res, lsjbdm, 11);
            //*************************************
            //8、	交流教师情况
            res[5] = GetRowData(ZBBase.j1_2_11_12, ZBBase.var_j1_2_9_1_var) + GetRowData(ZBBase.j2_2_11_12, ZBBase.var_j2_2_8_1_var) + GetRowData(ZBBase.j1_2f2_11_12, ZBBase.var_j1_2f2_9_1_var) + GetRowData(ZBBase.j2_2f_11_12, ZBBase.var_j2_2f_8_1_var);
            // Row 12 pairs j1 variable 9 with j2 variable 8. No subtotal row takes row 12.
            res[6] = GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_9_1_var) + GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_8_1_var) + GetRowData(ZBBase.j1_2f2_21_22, ZBBase.var_j1_2f2_9_1_var) + GetRowData(ZBBase.j2_2f_21_22, ZBBase.var_j2_2f_8_1_var);
            res[8] = GetRowData(ZBBase.j1_2_14, ZBBase.var_j1_2_9_1_var) + GetRowData(ZBBase.j2_2_14, ZBBase.var_j2_2_8_1_var) + GetRowData(ZBBase.j1_2f2_14, ZBBase.var_j1_2f2_9_1_var) + GetRowData(ZBBase.j2_2f_14, ZBBase.var_j2_2f_8_1_var);
            res[9] = GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_9_1_var) + GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_8_1_var) + GetRowData(ZBBase.j1_2f2_24, ZBBase.var_j1_2f2_9_1_var) + GetRowData(ZBBase.j2_2f_24, ZBBase.var_j2_2f_8_1_var);
            res[10] = GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_9_1_var) + GetRowData(ZBBase.j2_2_25, ZBBase.var_j2_2_8_1_var) + GetRowData(ZBBase.j1_2f2_25, ZBBase.var_j1_2f2_9_1_var) + GetRowData(ZBBase.j2_2f_25, ZBBase.var_j2_2f_8_1_var);
            AddDataZColumns(res);
            Addrow(ref dt, res, lsjbdm, 12);
            //9、	交流学生情况
            res[5] = GetRowData(ZBBase.j1_2_11_12, ZBBase.var_j1_2_26_1_var) + GetRowData(ZBBase.j2_2_11_12, ZBBase.var_j2_2_21_1_var);
            // Row 13 reads only the j1_2 and j2_2 tables. The j1_2f2 and j2_2f tables add nothing
            // to this row.
            res[6] = GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_26_1_var) + GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_21_1_var);
            res[8] = GetRowData(ZBBase.j1_2_14, ZBBase.var_j1_2_26_1_var) + GetRowData(ZBBase.j2_2_14, ZBBase.var_j2_2_21_1_var);
            res[9] = GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_26_1_var) + GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_21_1_var);
            // Set explicitly so that the value column 10 received for row 12 does not carry into
            // this row.
            res[10] = 0;
            AddDataZColumns(res);
            Addrow(ref dt, res, lsjbdm, 13);
            //*************************************
            //10、	国际交流人员情况
            res[5] = GetRowData(ZBBase.j1_2_11_12, ZBBase.var_j1_2_calculate1_var) + GetRowData(ZBBase.j1_2_11_12, ZBBase.var_j1_2_25_1_var)
                + GetRowData(ZBBase.j2_2_11_12, ZBBase.var_j2_2_calculate1_var) + GetRowData(ZBBase.j2_2_11_12, ZBBase.var_j2_2_20_1_var);
            // Each column adds calculate1 and variable 25 of j1_2 to calculate1 and variable 20 of
            // j2_2, all for the same group key.
            res[6] = GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_calculate1_var) + GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_25_1_var)
                + GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_calculate1_var) + GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_20_1_var);
            res[8] = GetRowData(ZBBase.j1_2_14, ZBBase.var_j1_2_calculate1_var) + GetRowData(ZBBase.j1_2_14, ZBBase.var_j1_2_25_1_var)
                + GetRowData(ZBBase.j2_2_14, ZBBase.var_j2_2_calculate1_var) + GetRowData(ZBBase.j2_2_14, ZBBase.var_j2_2_20_1_var);
            res[9] = GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_calculate1_var) + GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_25_1_var)
                + GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_calculate1_var) + GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_20_1_var);
            // Cleared again because the array still holds row 13's values.
            res[10] = 0;
            AddDataZColumns(res);
            // Rows 13, 14 and 15 each feed row 2 directly in AddDataZRows.
            Addrow(ref dt, res, lsjbdm, 14);
            //*************************************
            //11、	国际交流经费收支情况
            res[5] = GetRowData(ZBBase.j1_2_11_12_21_22, ZBBase.var_j1_2_36_1_var) - GetRowData(row_2_11_dq, ZBBase.var_j1_2f2_6_1_var);
            // Column 6 is the difference between two j1_2 figures, var 35 minus var 36, less the
            // school part for origin group 2.
            res[6] = GetRowData(ZBBase.j1_2_11_12_21_22, ZBBase.var_j1_2_35_1_var) - GetRowData(ZBBase.j1_2_11_12_21_22, ZBBase.var_j1_2_36_1_var) - GetRowData(row_2_21_dq, ZBBase.var_j1_2f2_6_1_var);
            // Column 8 takes variable 36 of the combined 14/24 key and subtracts the school sum
            // for group 1 with destination 24. Example: 50 in variable 36 and 8 in the school's
            // variable 6 give 42.
            res[8] = GetRowData(ZBBase.j1_2_14_24, ZBBase.var_j1_2_36_1_var) - GetRowData(row_2_14_dq, ZBBase.var_j1_2f2_6_1_var);
            // Column 9 mirrors column 6, using the same 14/24 key as column 8. Example: 70 in
            // variable 35, 50 in variable 36 and 5 in the school sum give 15.
            res[9] = GetRowData(ZBBase.j1_2_14_24, ZBBase.var_j1_2_35_1_var) - GetRowData(ZBBase.j1_2_14_24, ZBBase.var_j1_2_36_1_var) - GetRowData(row_2_24_dq, ZBBase.var_j1_2f2_6_1_var);
            // Foreign experts take var 35 directly, without subtracting var 36.
            res[10] = GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_35_1_var) - GetRowData(row_2_25_dq, ZBBase.var_j1_2f2_6_1_var);

            // Nothing limits the subtractions, so a column of row 15 turns negative when the
            // school sum is larger. That negative value flows into the derived totals and into row
            // 2.
            AddDataZColumns(res);
            Addrow(ref dt, res, lsjbdm, 15);
            //*************************************
            //12、	国际合作情况
            res[5] = GetRowData(ZBBase.j1_2_11_12, ZBBase.var_j1_2_26_1_var) + GetRowData(ZBBase.j2_2_11_12, ZBBase.var_j2_2_21_1_var);
            // Columns 5 and 6 use the same terms as row 13. Column 10, which row 13 sets to zero,
            // uses the same variables for code 25.
            res[6] = GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_26_1_var) + GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_21_1_var);
            res[10] = GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_26_1_var) + GetRowData(ZBBase.j2_2_25, ZBBase.var_j2_2_21_1_var);
            // Slots 8 and 9 are not computed for this row. They are zeroed so row 15's values are
            // not summed into the totals.
            res[9] = 0;
            res[8] = 0;
            AddDataZColumns(res);
            // Row 16 feeds row 1 directly.
            Addrow(ref dt, res, lsjbdm, 16);
            //*************************************
            //13、	国际合作机构交往情况
            res[5] = GetRowData(ZBBase.j1_2_11_12, ZBBase.var_j1_2_23_1_var) + GetRowData(ZBBase.j2_2_11_12, ZBBase.var_j2_2_18_1_var);
            // Row 17 pairs j1_2 variable 23 with j2_2 variable 18 in all five columns.
            res[6] = GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_23_1_var) + GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_18_1_var);
            res[8] = GetRowData(ZBBase.j1_2_14, ZBBase.var_j1_2_23_1_var) + GetRowData(ZBBase.j2_2_14, ZBBase.var_j2_2_18_1_var);
            res[9] = GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_23_1_var) + GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_18_1_var);
            res[10] = GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_23_1_var) + GetRowData(ZBBase.j2_2_25, ZBBase.var_j2_2_18_1_var);
            AddDataZColumns(res);
            // Row 17 feeds row 1 directly.
            Addrow(ref dt, res, lsjbdm, 17);
            //*************************************
            //14、	国际合作机构合作情况
            res[5] = GetRowData(ZBBase.j1_2_11_12, ZBBase.var_j1_2_24_1_var) + GetRowData(ZBBase.j2_2_11_12, ZBBase.var_j2_2_19_1_var);
            // Row 18 pairs j1_2 variable 24 with j2_2 variable 19. No subtotal row takes row 18.
            res[6] = GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_24_1_var) + GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_19_1_var);
            res[8] = GetRowData(ZBBase.j1_2_14, ZBBase.var_j1_2_24_1_var) + GetRowData(ZBBase.j2_2_14, ZBBase.var_j2_2_19_1_var);
            res[9] = GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_24_1_var) + GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_19_1_var);
            res[10] = GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_24_1_var) + GetRowData(ZBBase.j2_2_25, ZBBase.var_j2_2_19_1_var);
            AddDataZColumns(res);
            Addrow(ref dt, res, lsjbdm, 18);
            //*************************************
            //15、	国际交流工作开展情况
            res[5] = GetRowData(ZBBase.j1_2_11_12, ZBBase.var_j1_2_10_1_var) + GetRowData(ZBBase.j1_2_11_12, ZBBase.var_j1_2_14_1_var) - GetRowData(ZBBase.j1_2_11_12, ZBBase.var_j1_2_35_1_var) + GetRowData(ZBBase.j2_2_11_12, ZBBase.var_j2_2_9_1_var);
            // For j1_2, variables 10 and 14 are added and variable 35 is subtracted, then j2_2
            // variable 9 is added. Example: 20 + 6 - 4 + 3 gives 25.
            res[6] = GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_10_1_var) + GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_14_1_var) - GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_35_1_var) + GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_9_1_var);
            res[8] = GetRowData(ZBBase.j1_2_14, ZBBase.var_j1_2_10_1_var) + GetRowData(ZBBase.j1_2_14, ZBBase.var_j1_2_14_1_var) - GetRowData(ZBBase.j1_2_14, ZBBase.var_j1_2_35_1_var) + GetRowData(ZBBase.j2_2_14, ZBBase.var_j2_2_9_1_var);
            res[9] = GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_10_1_var) + GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_14_1_var) - GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_35_1_var) + GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_9_1_var);
            res[10] = GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_10_1_var) + GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_14_1_var) - GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_35_1_var) + GetRowData(ZBBase.j2_2_25, ZBBase.var_j2_2_9_1_var);
            AddDataZColumns(res);
            // Row 19 feeds row 1 directly.
            Addrow(ref dt, res, lsjbdm, 19);
            //*************************************
            //16、	遣返出国（境）教师情况
            res[5] = GetRowData(ZBBase.j1_2_11_12, ZBBase.var_j1_2_11_1_var) + GetRowData(ZBBase.j2_2_11_12, ZBBase.var_j2_2_10_1_var);
            // Row 20 pairs j1_2 variable 11 with j2_2 variable 10. No subtotal row takes row 20.
            res[6] = GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_11_1_var) + GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_10_1_var);
            res[8] = GetRowData(ZBBase.j1_2_14, ZBBase.var_j1_2_11_1_var) + GetRowData(ZBBase.j2_2_14, ZBBase.var_j2_2_10_1_var);
            res[9] = GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_11_1_var) + GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_10_1_var);
            res[10] = GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_11_1_var) + GetRowData(ZBBase.j2_2_25, ZBBase.var_j2_2_10_1_var);
            AddDataZColumns(res);
            Addrow(ref dt, res, lsjbdm, 20);
            //*************************************
            //17、 “三个代表”重要思想学习情况
            res[5] = GetRowData(ZBBase.j1_2_11_12, ZBBase.var_j1_2_18_1_var) + GetRowData(ZBBase.j1_2_11_12, ZBBase.var_j1_2_20_1_var)
               - GetRowData(ZBBase.j1_2_11_12, ZBBase.var_j1_2_21_1_var) - GetRowData(ZBBase.j1_2_11_12, ZBBase.var_j1_2_23_1_var) - GetRowData(ZBBase.j1_2_11_12, ZBBase.var_j1_2_25_1_var)
               + GetRowData(ZBBase.j2_2_11_12, ZBBase.var_j2_2_13_1_var) + GetRowData(ZBBase.j2_2_11_12, ZBBase.var_j2_2_15_1_var)
               - GetRowData(ZBBase.j2_2_11_12, ZBBase.var_j2_2_16_1_var) - GetRowData(ZBBase.j2_2_11_12, ZBBase.var_j2_2_18_1_var) - GetRowData(ZBBase.j2_2_11_12, ZBBase.var_j2_2_20_1_var);
            // Same formula as column 5, for groups 21 and 22. For j1_2 it adds 18 and 20 and
            // subtracts 21, 23 and 25, and for j2_2 it adds 13 and 15 and subtracts 16, 18 and 20.
            res[6] = GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_18_1_var) + GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_20_1_var)
                - GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_21_1_var) - GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_23_1_var) - GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_25_1_var)
                + GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_13_1_var) + GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_15_1_var)
               - GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_16_1_var) - GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_18_1_var) - GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_20_1_var);
            res[8] = GetRowData(ZBBase.j1_2_14, ZBBase.var_j1_2_18_1_var) + GetRowData(ZBBase.j1_2_14, ZBBase.var_j1_2_20_1_var)
                - GetRowData(ZBBase.j1_2_14, ZBBase.var_j1_2_21_1_var) - GetRowData(ZBBase.j1_2_14, ZBBase.var_j1_2_23_1_var) - GetRowData(ZBBase.j1_2_14, ZBBase.var_j1_2_25_1_var)
                + GetRowData(ZBBase.j2_2_14, ZBBase.var_j2_2_13_1_var) + GetRowData(ZBBase.j2_2_14, ZBBase.var_j2_2_15_1_var)
               - GetRowData(ZBBase.j2_2_14, ZBBase.var_j2_2_16_1_var) - GetRowData(ZBBase.j2_2_14, ZBBase.var_j2_2_18_1_var) - GetRowData(ZBBase.j2_2_14, ZBBase.var_j2_2_20_1_var);
            res[9] = GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_18_1_var) + GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_20_1_var)
                - GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_21_1_var) - GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_23_1_var) - GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_25_1_var)
                + GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_13_1_var) + GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_15_1_var)
               - GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_16_1_var) - GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_18_1_var) - GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_20_1_var);
            // Column 10 uses a different set of terms from the other columns. It adds calculate1
            // and does not subtract var 25 and var 20.
            res[10] = GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_18_1_var) + GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_calculate1_var) + GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_20_1_var) - GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_21_1_var) - GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_23_1_var)
                + GetRowData(ZBBase.j2_2_25, ZBBase.var_j2_2_13_1_var) + GetRowData(ZBBase.j2_2_25, ZBBase.var_j2_2_calculate1_var) + GetRowData(ZBBase.j2_2_25, ZBBase.var_j2_2_15_1_var) - GetRowData(ZBBase.j2_2_25, ZBBase.var_j2_2_16_1_var) - GetRowData(ZBBase.j2_2_25, ZBBase.var_j2_2_18_1_var);
            AddDataZColumns(res);
            // Row 21 feeds row 1 directly.
            Addrow(ref dt, res, lsjbdm, 21);


            //18、	培训班入境团组人次
            res[5] = GetRowData(ZBBase.j1_2_11_12, ZBBase.var_j1_2_27_1_var) + GetRowData(ZBBase.j2_2_11_12, ZBBase.var_j2_2_22_1_var);
            // Row 22 pairs j1_2 variable 27 with j2_2 variable 22. No subtotal row takes row 22.
            res[6] = GetRowData(ZBBase.j1_2_21_22, ZBBase.var_j1_2_27_1_var) + GetRowData(ZBBase.j2_2_21_22, ZBBase.var_j2_2_22_1_var);
            res[8] = GetRowData(ZBBase.j1_2_14, ZBBase.var_j1_2_27_1_var) + GetRowData(ZBBase.j2_2_14, ZBBase.var_j2_2_22_1_var);
            res[9] = GetRowData(ZBBase.j1_2_24, ZBBase.var_j1_2_27_1_var) + GetRowData(ZBBase.j2_2_24, ZBBase.var_j2_2_22_1_var);
            res[10] = GetRowData(ZBBase.j1_2_25, ZBBase.var_j1_2_27_1_var) + GetRowData(ZBBase.j2_2_25, ZBBase.var_j2_2_22_1_var);
            AddDataZColumns(res);
            Addrow(ref dt, res, lsjbdm, 22);


            // Subtotal rows are filled last, after all detail rows are in the table.
            AddDataZRows(lsjbdm, ref dt);
            // Returns true on every path that does not throw. A failed lookup or a bad filter
            // reaches GetZBData_ex as an exception.
            return true;
        }

        /// <summary>
        /// Builds fifteen auxiliary detail rows, numbers 5 to 7 and 9 to 20. Each row holds a
        /// code-11 value in slot 2 and a code-21 value in slot 3. Row 14 is the exception and reads
        /// the combined 11/21 key for both slots.
        /// </summary>
        private bool CreateDataZF(string name, string lsjbdm, int number, ref DataTable dt)
        {
            // Uses slots 1 to 3 only. Every block sets both slot 2 and slot 3, so nothing carries
            // over between rows.
            double[] res = new double[number + 1];

            // Only two per-region sums are needed here, and row 14 is the only row that reads
            // them.
            DataRow row_2_11_dq = null;
            DataRow row_2_21_dq = null;
            // The test is on the DJDataTable entry, not on the field, so the value stored there by
            // GetJBDJData decides whether the sums are built.
            if (DJDataTable[j1_2f2_all_z1_z2djname] != null)
            {
                if (ZBBase.GuoLulevel == "2")
                {
                    // The auxiliary table lists the origin codes explicitly, not by prefix, and
                    // counts only destinations 11 and 21.
                    string select_2_11_src = string.Format("dqdm='{0}' and (sourcelsgxdm='11' or sourcelsgxdm='12'" +
                                                            " or sourcelsgxdm='14') and (lsgxdm='11' or lsgxdm='21')", DQDM);
                    DataRow[] results_2_11_src = DJDataTable[j1_2f2_all_z1_z2djname].Select(select_2_11_src);
                    row_2_11_dq = SumDataRow(results_2_11_src);

                    // The group-21 origins are 21, 22, 24 and 25, and the group-11 origins are 11,
                    // 12 and 14. Code 25 therefore counts here and code 14 counts in the group-11
                    // sum.
                    string select_2_21_src = string.Format("dqdm='{0}' and (sourcelsgxdm='21' or sourcelsgxdm='22' or sourcelsgxdm='24' or sourcelsgxdm='25')" +
                                "and (lsgxdm='11' or lsgxdm='21')", DQDM);
                    DataRow[] results_2_21_src = DJDataTable[j1_2f2_all_z1_z2djname].Select(select_2_21_src);
                    row_2_21_dq = SumDataRow(results_2_21_src);
                }
                else
                {
                    // For levels other than "2" the match is by prefix, as in CreateDataZ.
                    string select_2_11_src = string.Format("dqdm like '{0}%' and (sourcelsgxdm='11' or sourcelsgxdm='12'" +
                                                            " or sourcelsgxdm='14') and (lsgxdm='11' or lsgxdm='21')", DQDM);
                    DataRow[] results_2_11_src = DJDataTable[j1_2f2_all_z1_z2djname].Select(select_2_11_src);
                    row_2_11_dq = SumDataRow(results_2_11_src);

                    string select_2_21_src = string.Format("dqdm like '{0}%' and (sourcelsgxdm='21' or sourcelsgxdm='22' or sourcelsgxdm='24' or sourcelsgxdm='25')" +
                                "and (lsgxdm='11' or lsgxdm='21')", DQDM);
                    DataRow[] results_2_21_src = DJDataTable[j1_2f2_all_z1_z2djname].Select(select_2_21_src);
                    row_2_21_dq = SumDataRow(results_2_21_src);
                }

            }

            // Row 5 sums variable 3 of all four tables, for code 11 in slot 2. It gets no jb
            // adjustment, unlike the main table's row 5.
            res[2] = GetRowData(ZBBase.j1_2_11, ZBBase.var_j1_2_3_1_var) + GetRowData(ZBBase.j2_2_11, ZBBase.var_j2_2_3_1_var) + GetRowData(ZBBase.j1_2f2_11, ZBBase.var_j1_2f2_3_1_var) + GetRowData(ZBBase.j2_2f_11, ZBBase.var_j2_2f_3_1_var);
            // The same sum for code 21 goes into slot 3.
            res[3] = GetRowData(ZBBase.j1_2_21, ZBBase.var_j1_2_3_1_var) + GetRowData(ZBBase.j2_2_21, ZBBase.var_j2_2_3_1_var) + GetRowData(ZBBase.j1_2f2_21, ZBBase.var_j1_2f2_3_1_var) + GetRowData(ZBBase.j2_2f_21, ZBBase.var_j2_2f_3_1_var);
            // AddDataZFColumns writes only slot 1. Slots beyond 3, when number allows them, stay
            // at the zero the array started with.
            AddDataZFColumns(res);
            Addrow(ref dt, res, lsjbdm, 5);
            //*************************************
            res[2] = GetRowData(ZBBase.j1_2_11, ZBBase.var_j1_2_4_1_var) + GetRowData(ZBBase.j2_2_11, ZBBase.var_j2_2_4_1_var) + GetRowData(ZBBase.j1_2f2_11, ZBBase.var_j1_2f2_4_1_var) + GetRowData(ZBBase.j2_2f_11, ZBBase.var_j2_2f_4_1_var);
            // Rows 6 to 12 use the same variables as main rows 6 to 12, limited to the single
            // codes 11 and 21.
            res[3] = GetRowData(ZBBase.j1_2_21, ZBBase.var_j1_2_4_1_var) + GetRowData(ZBBase.j2_2_21, ZBBase.var_j2_2_4_1_var) + GetRowData(ZBBase.j1_2f2_21, ZBBase.var_j1_2f2_4_1_var) + GetRowData(ZBBase.j2_2f_21, ZBBase.var_j2_2f_4_1_var);
            AddDataZFColumns(res);
            Addrow(ref dt, res, lsjbdm, 6);
            //*************************************
            res[2] = GetRowData(ZBBase.j1_2_11, ZBBase.var_j1_2_5_1_var) + GetRowData(ZBBase.j2_2_11, ZBBase.var_j2_2_5_1_var) + GetRowData(ZBBase.j1_2f2_11, ZBBase.var_j1_2f2_5_1_var) + GetRowData(ZBBase.j2_2f_11, ZBBase.var_j2_2f_5_1_var);
            res[3] = GetRowData(ZBBase.j1_2_21, ZBBase.var_j1_2_5_1_var) + GetRowData(ZBBase.j2_2_21, ZBBase.var_j2_2_5_1_var) + GetRowData(ZBBase.j1_2f2_21, ZBBase.var_j1_2f2_5_1_var) + GetRowData(ZBBase.j2_2f_21, ZBBase.var_j2_2f_5_1_var);
            AddDataZFColumns(res);
            Addrow(ref dt, res, lsjbdm, 7);
            //*************************************
            res[2] = GetRowData(ZBBase.j1_2_11, ZBBase.var_j1_2_6_1_var) + GetRowData(ZBBase.j1_2f2_11, ZBBase.var_j1_2f2_6_1_var);
            // Row 9 reads only the two j1 tables, as in the main table, and has no jb adjustment.
            res[3] = GetRowData(ZBBase.j1_2_21, ZBBase.var_j1_2_6_1_var) + GetRowData(ZBBase.j1_2f2_21, ZBBase.var_j1_2f2_6_1_var);
            AddDataZFColumns(res);
            Addrow(ref dt, res, lsjbdm, 9);
            //*************************************
            res[2] = GetRowData(ZBBase.j1_2_11, ZBBase.var_j1_2_7_1_var) + GetRowData(ZBBase.j2_2_11, ZBBase.var_j2_2_6_1_var) + GetRowData(ZBBase.j1_2f2_11, ZBBase.var_j1_2f2_7_1_var) + GetRowData(ZBBase.j2_2f_11, ZBBase.var_j2_2f_6_1_var);
            // Row 10 gets no j5 addition in the auxiliary table.
            res[3] = GetRowData(ZBBase.j1_2_21, ZBBase.var_j1_2_7_1_var) + GetRowData(ZBBase.j2_2_21, ZBBase.var_j2_2_6_1_var) + GetRowData(ZBBase.j1_2f2_21, ZBBase.var_j1_2f2_7_1_var) + GetRowData(ZBBase.j2_2f_21, ZBBase.var_j2_2f_6_1_var);
            AddDataZFColumns(res);
            Addrow(ref dt, res, lsjbdm, 10);
            //*************************************
            res[2] = GetRowData(ZBBase.j1_2_11, ZBBase.var_j1_2_8_1_var) + GetRowData(ZBBase.j2_2_11, ZBBase.var_j2_2_7_1_var) + GetRowData(ZBBase.j1_2f2_11, ZBBase.var_j1_2f2_8_1_var) + GetRowData(ZBBase.j2_2f_11, ZBBase.var_j2_2f_7_1_var);
            // Row 11 pairs j1 variable 8 with j2 variable 7, as in the main table.
            res[3] = GetRowData(ZBBase.j1_2_21, ZBBase.var_j1_2_8_1_var) + GetRowData(ZBBase.j2_2_21, ZBBase.var_j2_2_7_1_var) + GetRowData(ZBBase.j1_2f2_21, ZBBase.var_j1_2f2_8_1_var) + GetRowData(ZBBase.j2_2f_21, ZBBase.var_j2_2f_7_1_var);
            AddDataZFColumns(res);
            Addrow(ref dt, res, lsjbdm, 11);
            //*************************************
            res[2] = GetRowData(ZBBase.j1_2_11, ZBBase.var_j1_2_9_1_var) + GetRowData(ZBBase.j2_2_11, ZBBase.var_j2_2_8_1_var) + GetRowData(ZBBase.j1_2f2_11, ZBBase.var_j1_2f2_9_1_var) + GetRowData(ZBBase.j2_2f_11, ZBBase.var_j2_2f_8_1_var);
            // Row 12 pairs j1 variable 9 with j2 variable 8.
            res[3] = GetRowData(ZBBase.j1_2_21, ZBBase.var_j1_2_9_1_var) + GetRowData(ZBBase.j2_2_21, ZBBase.var_j2_2_8_1_var) + GetRowData(ZBBase.j1_2f2_21, ZBBase.var_j1_2f2_9_1_var) + GetRowData(ZBBase.j2_2f_21, ZBBase.var_j2_2f_8_1_var);
            AddDataZFColumns(res);
            Addrow(ref dt, res, lsjbdm, 12);
            // Auxiliary row 13 uses the formula of main row 14: calculate1 plus variable 25 of
            // j1_2, and calculate1 plus variable 20 of j2_2.
            res[2] = GetRowData(ZBBase.j1_2_11, ZBBase.var_j1_2_calculate1_var) + GetRowData(ZBBase.j1_2_11, ZBBase.var_j1_2_25_1_var)
               + GetRowData(ZBBase.j2_2_11, ZBBase.var_j2_2_calculate1_var) + GetRowData(ZBBase.j2_2_11, ZBBase.var_j2_2_20_1_var);
            res[3] = GetRowData(ZBBase.j1_2_21, ZBBase.var_j1_2_calculate1_var) + GetRowData(ZBBase.j1_2_21, ZBBase.var_j1_2_25_1_var)
                + GetRowData(ZBBase.j2_2_21, ZBBase.var_j2_2_calculate1_var) + GetRowData(ZBBase.j2_2_21, ZBBase.var_j2_2_20_1_var);
            AddDataZFColumns(res);
            Addrow(ref dt, res, lsjbdm, 13);
            //*************************************
            res[2] = GetRowData(ZBBase.j1_2_11_21, ZBBase.var_j1_2_36_1_var) - GetRowData(row_2_11_dq, ZBBase.var_j1_2f2_6_1_var);
            res[3] = GetRowData(ZBBase.j1_2_11_21, ZBBase.var_j1_2_35_1_var) - GetRowData(ZBBase.j1_2_11_21, ZBBase.var_j1_2_36_1_var) - GetRowData(row_2_21_dq, ZBBase.var_j1_2f2_6_1_var);
            AddDataZFColumns(res);
            Addrow(ref dt, res, lsjbdm, 14);
            //*************************************
            res[2] = GetRowData(ZBBase.j1_2_11, ZBBase.var_j1_2_23_1_var) + GetRowData(ZBBase.j2_2_11, ZBBase.var_j2_2_18_1_var);
            // Row 15 follows main row 17, with variables 23 and 18.
            res[3] = GetRowData(ZBBase.j1_2_21, ZBBase.var_j1_2_23_1_var) + GetRowData(ZBBase.j2_2_21, ZBBase.var_j2_2_18_1_var);
            AddDataZFColumns(res);
            Addrow(ref dt, res, lsjbdm, 15);
            //***************************************
            res[2] = GetRowData(ZBBase.j1_2_11, ZBBase.var_j1_2_24_1_var) + GetRowData(ZBBase.j2_2_11, ZBBase.var_j2_2_19_1_var);
            // Row 16 follows main row 18, with variables 24 and 19.
            res[3] = GetRowData(ZBBase.j1_2_21, ZBBase.var_j1_2_24_1_var) + GetRowData(ZBBase.j2_2_21, ZBBase.var_j2_2_19_1_var);
            AddDataZFColumns(res);
            Addrow(ref dt, res, lsjbdm, 16);
            //**************************************
            res[2] = GetRowData(ZBBase.j1_2_11, ZBBase.var_j1_2_10_1_var) + GetRowData(ZBBase.j1_2_11, ZBBase.var_j1_2_14_1_var) - GetRowData(ZBBase.j1_2_11, ZBBase.var_j1_2_35_1_var) + GetRowData(ZBBase.j2_2_11, ZBBase.var_j2_2_9_1_var);
            // Row 17 follows main row 19: variables 10 and 14 minus 35, plus j2 variable 9.
            res[3] = GetRowData(ZBBase.j1_2_21, ZBBase.var_j1_2_10_1_var) + GetRowData(ZBBase.j1_2_21, ZBBase.var_j1_2_14_1_var) - GetRowData(ZBBase.j1_2_21, ZBBase.var_j1_2_35_1_var) + GetRowData(ZBBase.j2_2_21, ZBBase.var_j2_2_9_1_var);
            AddDataZFColumns(res);
            Addrow(ref dt, res, lsjbdm, 17);
            //****************************************
            res[2] = GetRowData(ZBBase.j1_2_11, ZBBase.var_j1_2_11_1_var) + GetRowData(ZBBase.j2_2_11, ZBBase.var_j2_2_10_1_var);
            // Row 18 follows main row 20, with variables 11 and 10.
            res[3] = GetRowData(ZBBase.j1_2_21, ZBBase.var_j1_2_11_1_var) + GetRowData(ZBBase.j2_2_21, ZBBase.var_j2_2_10_1_var);
            AddDataZFColumns(res);
            Addrow(ref dt, res, lsjbdm, 18);
            //***************************************
            res[2] = GetRowData(ZBBase.j1_2_11, ZBBase.var_j1_2_18_1_var) + GetRowData(ZBBase.j1_2_11, ZBBase.var_j1_2_20_1_var)
                    - GetRowData(ZBBase.j1_2_11, ZBBase.var_j1_2_21_1_var) - GetRowData(ZBBase.j1_2_11, ZBBase.var_j1_2_23_1_var) - GetRowData(ZBBase.j1_2_11, ZBBase.var_j1_2_25_1_var)
               + GetRowData(ZBBase.j2_2_11, ZBBase.var_j2_2_13_1_var) + GetRowData(ZBBase.j2_2_11, ZBBase.var_j2_2_15_1_var)
                   - GetRowData(ZBBase.j2_2_11, ZBBase.var_j2_2_16_1_var) - GetRowData(ZBBase.j2_2_11, ZBBase.var_j2_2_18_1_var) - GetRowData(ZBBase.j2_2_11, ZBBase.var_j2_2_20_1_var);
            // Row 19 follows main row 21 for groups 11 and 21. It has no counterpart to that row's
            // separate column-10 formula.
            res[3] = GetRowData(ZBBase.j1_2_21, ZBBase.var_j1_2_18_1_var) + GetRowData(ZBBase.j1_2_21, ZBBase.var_j1_2_20_1_var)
                - GetRowData(ZBBase.j1_2_21, ZBBase.var_j1_2_21_1_var) - GetRowData(ZBBase.j1_2_21, ZBBase.var_j1_2_23_1_var) - GetRowData(ZBBase.j1_2_21, ZBBase.var_j1_2_25_1_var)
                + GetRowData(ZBBase.j2_2_21, ZBBase.var_j2_2_13_1_var) + GetRowData(ZBBase.j2_2_21, ZBBase.var_j2_2_15_1_var)
                - GetRowData(ZBBase.j2_2_21, ZBBase.var_j2_2_16_1_var) - GetRowData(ZBBase.j2_2_21, ZBBase.var_j2_2_18_1_var) - GetRowData(ZBBase.j2_2_21, ZBBase.var_j2_2_20_1_var);
            AddDataZFColumns(res);
            Addrow(ref dt, res, lsjbdm, 19);
            //****************************************
            res[2] = GetRowData(ZBBase.j1_2_11, ZBBase.var_j1_2_27_1_var) + GetRowData(ZBBase.j2_2_11, ZBBase.var_j2_2_22_1_var);
            // Row 20 follows main row 22, with variables 27 and 22.
            res[3] = GetRowData(ZBBase.j1_2_21, ZBBase.var_j1_2_27_1_var) + GetRowData(ZBBase.j2_2_21, ZBBase.var_j2_2_22_1_var);
            AddDataZFColumns(res);
            Addrow(ref dt, res, lsjbdm, 20);
            // As in the main table, the subtotals are added only after every detail row has been
            // written.
            AddDataZFRows(lsjbdm, ref dt);
            return true;
        }

        /// <summary>
        /// Sums the detail rows of each source table by relationship code and stores them under
        /// fixed keys. For example, all rows with code 11 or 12 are summed into j1_2_11_12. A table
        /// that was not loaded adds no keys.
        /// </summary>
        private Boolean GetDjDataRow()
        {
            // This variable is reused for every sum below. Each result is added to DJDataRow at
            // once, before the next sum replaces it.
            DataRow row;
            // Recreated on every call, so each key is added only once per run.
            DJDataRow = new Dictionary<string, DataRow>();

            // Each filter is an OR of ZBBase relationship-code constants joined with ZBBase.or,
            // and it is rebuilt before every Select.
            string filterExpression = string.Empty; //设置过滤条件和顺序

            DataRow[] foundRows = null;

            //1、	进修情况———————1：进修人次
            if (DJDataTable[j1_2dj_z1name] != null)
            {
                //一、	进修情况
                #region
                //1、	进修人次合计 =【当下无终止年限行政教师】本年参与进修人次合计
                filterExpression = ZBBase.lsgxdm11 + ZBBase.or + ZBBase.lsgxdm12 + ZBBase.or + ZBBase.lsgxdm21 + ZBBase.or + ZBBase.lsgxdm22;
                // Select returns the matching rows of the loaded table, and SumDataRow folds them
                // into the single row stored under the key.
                foundRows = DJDataTable[j1_2dj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                // Main row 15 reads this key for columns 5 and 6.
                DJDataRow.Add(ZBBase.j1_2_11_12_21_22, row);

                //2、	其中：获得表彰奖励人次 =【当下无终止年限行政教师】表彰奖励人次
                filterExpression = ZBBase.lsgxdm11 + ZBBase.or + ZBBase.lsgxdm21;
                foundRows = DJDataTable[j1_2dj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                // Auxiliary row 14 reads this key for both slots.
                DJDataRow.Add(ZBBase.j1_2_11_21, row);

                //3、	其中：港、澳、台专业教师、管理干部进修人次 =【当下无终止年限行政教师】本年参与港澳台进修人次 
                filterExpression = ZBBase.lsgxdm14 + ZBBase.or + ZBBase.lsgxdm24;
                foundRows = DJDataTable[j1_2dj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                // Main row 15 reads this key for columns 8 and 9.
                DJDataRow.Add(ZBBase.j1_2_14_24, row);

                //4、	其中：专业教师、管理干部进修人次 =【当下无终止年限行政教师】参与进修人次
                filterExpression = ZBBase.lsgxdm11 + ZBBase.or + ZBBase.lsgxdm12;
                foundRows = DJDataTable[j1_2dj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                // Most main rows read this key for column 5.
                DJDataRow.Add(ZBBase.j1_2_11_12, row);

                //5、	其中：外聘教师获（管理人员）得表彰奖励人次 =【当下无终止年限行政教师】教师获得表彰奖励人次
                filterExpression = ZBBase.lsgxdm21 + ZBBase.or + ZBBase.lsgxdm22;
                foundRows = DJDataTable[j1_2dj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                DJDataRow.Add(ZBBase.j1_2_21_22, row);

                //6、	港、澳、台专业教师、管理干部进修人次 =【当下无终止年限行政教师】本年参与港澳台进修人次
                filterExpression = ZBBase.lsgxdm14;
                foundRows = DJDataTable[j1_2dj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                DJDataRow.Add(ZBBase.j1_2_14, row);
                //7、	港、澳、台外聘教师获（管理人员）得表彰奖励人次 =【当下无终止年限行政教师】港澳台教师获得表彰奖励人次
                filterExpression = ZBBase.lsgxdm24;
                foundRows = DJDataTable[j1_2dj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                DJDataRow.Add(ZBBase.j1_2_24, row);
                //8、	外国专家 =【当下无终止年限行政教师】外国专家本年度数量
                filterExpression = ZBBase.lsgxdm25;
                foundRows = DJDataTable[j1_2dj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                DJDataRow.Add(ZBBase.j1_2_25, row);
                /////////////////
                filterExpression = ZBBase.lsgxdm11;
                foundRows = DJDataTable[j1_2dj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                // The single-code keys j1_2_11 and j1_2_21 feed slots 2 and 3 of the auxiliary
                // table.
                DJDataRow.Add(ZBBase.j1_2_11, row);
                filterExpression = ZBBase.lsgxdm21;
                foundRows = DJDataTable[j1_2dj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                DJDataRow.Add(ZBBase.j1_2_21, row);
                #endregion
            }
            //学校单位
            if (DJDataTable[j1_2f2dj_z1name] != null)
            {
                //一、	进修情况
                #region
                //1、	进修人次合计 =【当下无终止年限行政教师】本年参与进修人次合计
                filterExpression = ZBBase.lsgxdm11 + ZBBase.or + ZBBase.lsgxdm12 + ZBBase.or + ZBBase.lsgxdm14;
                // The school table first gets two wider groups: 11, 12 and 14 together, and 21,
                // 22, 24 and 25 together.
                foundRows = DJDataTable[j1_2f2dj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                DJDataRow.Add(ZBBase.j1_2f2_11_12_14, row);
                //1、	进修人次合计 =【当下无终止年限行政教师】本年参与进修人次合计
                filterExpression = ZBBase.lsgxdm21 + ZBBase.or + ZBBase.lsgxdm22 + ZBBase.or + ZBBase.lsgxdm24 + ZBBase.or + ZBBase.lsgxdm25;
                foundRows = DJDataTable[j1_2f2dj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                DJDataRow.Add(ZBBase.j1_2f2_21_22_24_25, row);

                //4、	其中：专业教师、管理干部进修人次 =【当下无终止年限行政教师】参与进修人次
                filterExpression = ZBBase.lsgxdm11 + ZBBase.or + ZBBase.lsgxdm12;
                foundRows = DJDataTable[j1_2f2dj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                // The same pair and single-code keys as for j1_2 follow, under j1_2f2 names.
                DJDataRow.Add(ZBBase.j1_2f2_11_12, row);

                //5、	其中：外聘教师获（管理人员）得表彰奖励人次 =【当下无终止年限行政教师】教师获得表彰奖励人次
                filterExpression = ZBBase.lsgxdm21 + ZBBase.or + ZBBase.lsgxdm22;
                foundRows = DJDataTable[j1_2f2dj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                DJDataRow.Add(ZBBase.j1_2f2_21_22, row);

                //6、	港、澳、台专业教师、管理干部进修人次 =【当下无终止年限行政教师】本年参与港澳台进修人次
                filterExpression = ZBBase.lsgxdm14;
                foundRows = DJDataTable[j1_2f2dj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                DJDataRow.Add(ZBBase.j1_2f2_14, row);
                //7、	港、澳、台外聘教师获（管理人员）得表彰奖励人次 =【当下无终止年限行政教师】港澳台教师获得表彰奖励人次
                filterExpression = ZBBase.lsgxdm24;
                foundRows = DJDataTable[j1_2f2dj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                DJDataRow.Add(ZBBase.j1_2f2_24, row);
                //8、	外国专家 =【当下无终止年限行政教师】外国专家本年度数量
                filterExpression = ZBBase.lsgxdm25;
                foundRows = DJDataTable[j1_2f2dj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                DJDataRow.Add(ZBBase.j1_2f2_25, row);
                /////////////////
                filterExpression = ZBBase.lsgxdm11;
                foundRows = DJDataTable[j1_2f2dj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                DJDataRow.Add(ZBBase.j1_2f2_11, row);
                filterExpression = ZBBase.lsgxdm21;
                foundRows = DJDataTable[j1_2f2dj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                DJDataRow.Add(ZBBase.j1_2f2_21, row);
                #endregion
            }
            //2、	进修情况————————————2：进修单位情况；
            if (DJDataTable[j2_2dj_z1name] != null)
            {
                //进修人次合计 = 【外聘教师（管理人员）】本年参与进修人次合计
                //外聘教师获（管理人员）得表彰奖励人次 =【外聘教师（管理人员）】表彰奖励人次
                //港、澳、台专业教师、管理干部进修人次=【外聘教师（管理人员）】本年参与港澳台进修人次
                //港、澳、台外聘教师获（管理人员）得表彰奖励人次 =【外聘教师（管理人员）】港澳台教师获得表彰奖励人次
                //外国专家 =【外聘教师（管理人员）】本年邀请外國教師（管理人員,年度数量	
                #region
                filterExpression = ZBBase.lsgxdm11 + ZBBase.or + ZBBase.lsgxdm12;
                // The j2_2 table gets only pairs and single codes, with no four-code or 14/24 key.
                // Main row 15 therefore reads only j1_2 keys.
                foundRows = DJDataTable[j2_2dj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                DJDataRow.Add(ZBBase.j2_2_11_12, row);

                filterExpression = ZBBase.lsgxdm21 + ZBBase.or + ZBBase.lsgxdm22;
                foundRows = DJDataTable[j2_2dj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                DJDataRow.Add(ZBBase.j2_2_21_22, row);

                filterExpression = ZBBase.lsgxdm14;
                foundRows = DJDataTable[j2_2dj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                DJDataRow.Add(ZBBase.j2_2_14, row);

                filterExpression = ZBBase.lsgxdm24;
                foundRows = DJDataTable[j2_2dj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                DJDataRow.Add(ZBBase.j2_2_24, row);

                filterExpression = ZBBase.lsgxdm25;
                foundRows = DJDataTable[j2_2dj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                DJDataRow.Add(ZBBase.j2_2_25, row);

                filterExpression = ZBBase.lsgxdm11;
                foundRows = DJDataTable[j2_2dj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                DJDataRow.Add(ZBBase.j2_2_11, row);
                filterExpression = ZBBase.lsgxdm21;
                foundRows = DJDataTable[j2_2dj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                DJDataRow.Add(ZBBase.j2_2_21, row);
                #endregion
            }

            //2f
            if (DJDataTable[j2_2fdj_z1name] != null)
            {
                // The same seven keys as for j2_2 follow, under j2_2f names.
                filterExpression = ZBBase.lsgxdm11 + ZBBase.or + ZBBase.lsgxdm12;
                foundRows = DJDataTable[j2_2fdj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                DJDataRow.Add(ZBBase.j2_2f_11_12, row);

                filterExpression = ZBBase.lsgxdm21 + ZBBase.or + ZBBase.lsgxdm22;
                foundRows = DJDataTable[j2_2fdj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                DJDataRow.Add(ZBBase.j2_2f_21_22, row);

                filterExpression = ZBBase.lsgxdm14;
                foundRows = DJDataTable[j2_2fdj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                DJDataRow.Add(ZBBase.j2_2f_14, row);

                filterExpression = ZBBase.lsgxdm24;
                foundRows = DJDataTable[j2_2fdj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                DJDataRow.Add(ZBBase.j2_2f_24, row);

                filterExpression = ZBBase.lsgxdm25;
                foundRows = DJDataTable[j2_2fdj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                DJDataRow.Add(ZBBase.j2_2f_25, row);

                filterExpression = ZBBase.lsgxdm11;
                foundRows = DJDataTable[j2_2fdj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                DJDataRow.Add(ZBBase.j2_2f_11, row);
                filterExpression = ZBBase.lsgxdm21;
                foundRows = DJDataTable[j2_2fdj_z1name].Select(filterExpression);
                row = SumDataRow(foundRows);
                DJDataRow.Add(ZBBase.j2_2f_21, row);
            }
            // Returns true on every path. A failing Select, or a duplicate key when two ZBBase key
            // constants share a value, throws instead, and the exception is caught in
            // GetZBData_ex.
            return true;
        }

        /// <summary>
        /// Fills the subtotal rows 4, 8, 3, 2 and 1 of the main table from rows that Addrow already
        /// wrote. The order is needed: row 3 sums rows 4 and 8, row 2 sums row 3, and row 1 sums
        /// row 2. Each total must exist before a higher one reads it.
        /// </summary>
        public void AddDataZRows(string lsjbdm, ref DataTable dt)
        {
            // One list is reused for every subtotal and cleared after each AddByrow call, so each
            // subtotal starts from an empty list of source rows.
            List<int> c = new List<int>();
            //h1
            c.Add(5); c.Add(6); c.Add(7);
            // Row 4 is never written directly by CreateDataZ. It exists only as the sum of rows 5,
            // 6 and 7.
            AddByrow(ref dt, 4, lsjbdm, c);
            c.Clear();
            //h2
            c.Add(9); c.Add(10);
            // Row 8 has no Addrow call of its own either. It is the sum of rows 9 and 10.
            AddByrow(ref dt, 8, lsjbdm, c);
            c.Clear();
            //vh1
            c.Add(4); c.Add(8);
            // Example: rows 5, 6 and 7 at 2, 3 and 4 give row 4 = 9. Rows 9 and 10 at 1 and 5 give
            // row 8 = 6. Row 3 is then 15.
            AddByrow(ref dt, 3, lsjbdm, c);
            c.Clear();
            //vh2
            c.Add(3); c.Add(11); c.Add(13); c.Add(14); c.Add(15);
            // Row 2 takes in row 3, which already includes rows 4 to 10, so rows 4 to 10 must not
            // be added again here.
            AddByrow(ref dt, 2, lsjbdm, c);
            c.Clear();
            //vh3
            c.Add(2); c.Add(16); c.Add(17); c.Add(19); c.Add(21);
            // Row 1 takes in row 2 plus rows 16, 17, 19 and 21. Rows 12, 18, 20 and 22 stay
            // outside every total.
            AddByrow(ref dt, 1, lsjbdm, c);
            c.Clear();
            // c is a local, so setting it to null only drops this method's own reference.
            c = null;
        }

        /// <summary>
        /// Same layering as the main table, but the auxiliary row numbers are shifted. Rows 13 to
        /// 20 here do not line up with rows 13 to 22 of the main table.
        /// </summary>
        public void AddDataZFRows(string lsjbdm, ref DataTable dt)
        {
            List<int> c = new List<int>();
            //h1
            c.Add(5); c.Add(6); c.Add(7);
            // Rows 4 and 8 are built exactly as in the main table.
            AddByrow(ref dt, 4, lsjbdm, c);
            c.Clear();
            //h2
            c.Add(9); c.Add(10);
            AddByrow(ref dt, 8, lsjbdm, c);
            c.Clear();
            //vh1
            c.Add(4); c.Add(8);
            AddByrow(ref dt, 3, lsjbdm, c);
            c.Clear();
            //vh2
            c.Add(3); c.Add(11); c.Add(13); c.Add(14);
            // Row 2 here takes rows 3, 11, 13 and 14. Auxiliary row 12 stays outside every total.
            AddByrow(ref dt, 2, lsjbdm, c);
            c.Clear();
            //vh3
            c.Add(2); c.Add(15); c.Add(17); c.Add(19);
            // Row 1 takes rows 2, 15, 17 and 19. Rows 16, 18 and 20 stay outside every total.
            AddByrow(ref dt, 1, lsjbdm, c);
            c.Clear();
            c = null;
        }

        /// <summary>
        /// Fills the derived columns of one main-table row from the five detail columns 5, 6, 8, 9
        /// and 10. Any value already in the derived slots is overwritten, so the caller only has to
        /// set the detail slots.
        /// </summary>
        public void AddDataZColumns(double[] res)
        {
            // Column totals are derived in a fixed order, because res[1] reads res[2] and res[3]
            // and so must come after them. Example: res[5]=3, res[6]=4, res[8]=2, res[9]=1 and
            // res[10]=2 give res[2]=5, res[3]=7, res[1]=12, res[4]=7 and res[7]=3.
            res[2] = res[5] + res[8];
            // Slot 3 has a third term, column 10, and slot 2 has none, so code-25 values count
            // only on the slot-3 side of the total.
            res[3] = res[6] + res[9] + res[10];
            res[1] = res[2] + res[3];

            // Slots 4 and 7 regroup four of the five values in pairs. Their sum always equals
            // res[1] minus res[10].
            res[4] = res[5] + res[6];
            res[7] = res[8] + res[9];

        }

        /// <summary>
        /// Derived column for one auxiliary-table row. Only slots 1 to 3 are used.
        /// </summary>
        public void AddDataZFColumns(double[] res)
        {
            // The auxiliary table has only two detail columns. Example: res[2]=4 and res[3]=6 give
            // res[1]=10.
            res[1] = res[2] + res[3];
        }
    }
}
