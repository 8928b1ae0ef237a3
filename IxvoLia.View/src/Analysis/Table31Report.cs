/*
 * Builds analysis table 3-1 for one region code: it fills a single DataTable with one summary row,
 * plus two extra rows when the region code is "00" and xzhz is false, and stores it in DataSave.
 * GetFXBData creates the empty table and hands it to GetFXbDataf, which creates the rows and tags
 * them with an lsjbdm level sign. Outside Fubiao mode, GetFXbDataf first seeds the rows with
 * last-year values. It then calls GetDataJYBandLevel to write current-year figures from six source
 * tables, each divided by 1000 and rounded to two decimals. Every step reports failure as false
 * after logging, never by throwing to the caller.
 */
using IxvoLia.Common;
using IxvoLia.DataAccess;
using System;
using System.Collections.Generic;
using System.Data;

namespace IxvoLia.View.Analysis
{
    /// <summary>
    /// Report class for table 3-1, built on FXBBase, whose members (DQDM, LevelNumber, Fubiao,
    /// xzhz, dalfxb, DataSave, the var_z*_var table names and the helpers such as CreateTable and
    /// CompleteRow) it reads without redeclaring.
    /// </summary>
    public class Table31Report:FXBBase
    {
        /// <summary>
        /// Passes every argument straight to the FXBBase constructor and adds no setup of its own,
        /// so all report state comes from the base class.
        /// </summary>
        public Table31Report(string dqdm, string dqmc, int levelnumber, int num, int numlastyear, string tablenamelastyear, string tablename, string schooldif, bool fubiao)
            : base(dqdm, dqmc, levelnumber, num, numlastyear, tablenamelastyear, tablename, schooldif, fubiao)
          {            

          }

        /// <summary>
        /// Entry point for the report: builds the empty table, fills it, and on success stores it
        /// in DataSave under Tablename + "$empty". It returns false when filling fails or anything
        /// throws, and in that case nothing is added to DataSave.
        /// </summary>
        public override bool GetFXBData()
        {

            try
            {
                //创建分析表表结构
                DataTable fxbdt;
                // The same key, Tablename + "$empty", is used here to build the table layout and
                // later as the DataSave key, so the two must stay in step.
                CreateTable(Tablename + "$empty", Num, out fxbdt);
                //得到分析表数据
                if (Fubiao)
                {
                    // Both branches pass the current value of Fubiao as isFubiao, so GetFXbDataf
                    // always receives a flag equal to the Fubiao property it also reads
                    // internally.
                    if (!GetFXbDataf(ref fxbdt, true))
                    {
                        return false;
                    }
                }
                else if (!GetFXbDataf(ref fxbdt, false))
                {
                    return false;
                }
                // Reached only when filling succeeded; rows already added to fxbdt before a
                // failure are discarded with the local table, because this line is skipped.
                DataSave.Add(Tablename + "$empty", fxbdt);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from table creation, filling or DataSave.Add is logged here and
                // turned into false, so callers see a failure flag rather than an exception.
                log.Error("分析表3-1的GetFXBData出错！", ex);
                return false;
            }
        }


        /// <summary>
        /// Creates the report rows, fills them and adds them to fxbdt. Every row gets dqdm,
        /// levelnum and an lsjbdm level sign. For DQDM "00" with xzhz false there are three rows:
        /// the summary row plus rows tagged ShengCeng0 and ShengCeng1, which are added ahead of the
        /// summary row. Outside Fubiao mode last-year values are written first, then current-year
        /// values, then GetDataInTable and CompleteRow finish each row. Returns false when any
        /// GetDataJYBandLevel call fails or an exception is caught.
        /// </summary>
        private bool GetFXbDataf(ref DataTable fxbdt, bool isFubiao)
        {
            try
            {
                // NewRow only creates a row with the table's schema; the row is not part of fxbdt
                // until the Rows.Add at the end of this method.
                DataRow fxbrow = fxbdt.NewRow();                
                fxbrow["dqdm"] = DQDM;
                fxbrow["levelnum"] = LevelNumber;
                // HejiText is the default sign; it is replaced just below by ShengFanWei when the
                // region is "00" and xzhz is false.
                fxbrow["lsjbdm"] = (int)LevelSignEnum.HejiText;
                DataRow rowCeng0 = null;
                DataRow rowCeng1 = null;
                // rowCeng0 and rowCeng1 stay null unless this condition holds, and every later use
                // of them depends on the same condition being true.
                if (DQDM == "00" && !xzhz)
                {
                    fxbrow["lsjbdm"] = (int)LevelSignEnum.ShengFanWei;
                    rowCeng0 = fxbdt.NewRow();
                    rowCeng0["dqdm"] = DQDM;
                    rowCeng0["levelnum"] = LevelNumber;
                    rowCeng0["lsjbdm"] = (int)LevelSignEnum.ShengCeng0;
                    rowCeng1 = fxbdt.NewRow();
                    rowCeng1["dqdm"] = DQDM;
                    rowCeng1["levelnum"] = LevelNumber;
                    rowCeng1["lsjbdm"] = (int)LevelSignEnum.ShengCeng1;
                }

                // Last-year values are loaded only for the main report; in Fubiao mode the rows
                // start empty apart from dqdm, levelnum and lsjbdm.
                if (!isFubiao)
                {
                    // With xzhz set and region "00", the summary row gets last-year values summed
                    // over every code in DQDM_list instead of the per-region lookup; the two extra
                    // rows do not exist in this case.
                    if (xzhz&&DQDM=="00")
                    {
                        GetDataFromLastYear_xzhz(fxbrow);
                    }
                    else if (DQDM == "00")
                    {
                        // Here xzhz is false and DQDM is "00", so rowCeng0 and rowCeng1 were
                        // created above and each is seeded as well as the summary row.
                        GetDataFromLastYear(fxbrow);
                        GetDataFromLastYear(rowCeng0);
                        GetDataFromLastYear(rowCeng1);
                    }
                    else
                    {
                        // For any other region code only the single summary row exists, so only it
                        // is seeded.
                        GetDataFromLastYear(fxbrow);
                    }
                }
                // Current-year figures depend on the level: -1 uses summed queries, while 0, 1 and
                // 2 use per-region rows. Any other LevelNumber skips this step, so the row still
                // gets last-year values, GetDataInTable and CompleteRow, but no current-year
                // figures.
                switch (LevelNumber)
                {
                    // Level -1 with xzhz false expects DQDM "00", because only then do rowCeng0
                    // and rowCeng1 exist. With another code Rows.Add receives null, throws, and
                    // the catch below returns false.
                    case -1:
                        if (!xzhz)
                        {
                            // The two layer rows are added before the summary row, so the finished
                            // table reads ShengCeng0, ShengCeng1, then the summary row. Values
                            // written after adding still land in the table, because the rows are
                            // edited in place.
                            fxbdt.Rows.Add(rowCeng0);
                            fxbdt.Rows.Add(rowCeng1);
                            // The remark argument chooses the last argument of the summed queries:
                            // 2 for the summary row here, 0 and 1 for the two layer rows below.
                            // Any remark other than 0 or 1 maps to 2.
                            if (!GetDataJYBandLevel(fxbrow, true, 2))
                            {
                                return false;
                            }
                            // The first failing call stops the method. Rows already added stay in
                            // fxbdt, but GetFXBData then skips DataSave.Add, so they are not kept.
                            if (!GetDataJYBandLevel(rowCeng0, true, 0))
                            {
                                return false;
                            }
                            if (!GetDataJYBandLevel(rowCeng1, true, 1))
                            {
                                return false;
                            }
                            // GetDataInTable runs only for the main report, which matches the
                            // earlier rule that last-year seeding is skipped in Fubiao mode.
                            if (!isFubiao)
                            {
                                GetDataInTable(rowCeng0);
                                GetDataInTable(rowCeng1);
                            }
                            // CompleteRow receives Num, the same value used to build the table
                            // layout, and runs after all direct values are written, so it works on
                            // fully loaded layer rows.
                            CompleteRow(rowCeng0, Num);
                            CompleteRow(rowCeng1, Num);
                        }
                        else
                        {
                            // With xzhz set, GetDataJYBandLevel ignores isSum and remark and
                            // always sums over DQDM_list when DQDM is "00", so the value 4 does
                            // not change the queries.
                            if (!GetDataJYBandLevel(fxbrow, true, 4))
                            {
                                return false;
                            }
                        }
                        break;
                    case 0:
                    case 1:
                    case 2:
                        // Levels 0 to 2 read unsummed rows for DQDM. Because isSum is false,
                        // remark 3 is ignored, and the queries pass 2 as their last argument; with
                        // xzhz set the xzhz queries are used instead.
                        if (!GetDataJYBandLevel(fxbrow, false, 3))
                        {
                            return false;
                        }
                        break;
                }
                // The summary row is handled last for every level, after any layer rows are
                // complete.
                if (!isFubiao)
                {
                    GetDataInTable(fxbrow);
                }
                // fxbrow is added to the table only here, after every value is set, so it is the
                // final row of fxbdt.
                CompleteRow(fxbrow, Num);
                fxbdt.Rows.Add(fxbrow);
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表3-1的GetFXbDataf出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// Fills row with last-year totals for the xzhz case. It reads fields f01 to f36 from
        /// "f3_1_lastyear" for all codes in DQDM_list, then walks the comparer table to find which
        /// last-year field feeds which current field of this report. Returns false only when the
        /// query yields null; the caller ignores the result.
        /// </summary>
        private bool GetDataFromLastYear_xzhz(DataRow row)
        {
            string current_xzhz_field = string.Empty;
            string lastyear_xzhz_filed = string.Empty;
            // Selecting by DQDM_list returns one row per code, and the loop below adds these rows
            // together to get a single total per field.
            DataTable dtLastYear = dalfxb.SelectDataMulLine("f3_1_lastyear", "f01,f02,f03,f04,f05,f06,f07,f08,f09,f10,f11,f12,f13,f14,f15,f16,f17,f18,f19,f20,f21,f22,f23,f24,f25,f26,f27,f28,f29,f30,f31,f32,f33,f34,f35,f36", DQDM_list, null);
            if (dtLastYear == null)
            {
                return false;
            }
            
            // Only comparer rows whose table column equals Tablename and whose last-year column is
            // non-blank are used; each one maps one last-year field name to one current-year field
            // name.
            for (int i = 0; i < currentYearLastYearComparerDataTable.Rows.Count; i++)
            {
                if (currentYearLastYearComparerDataTable.Rows[i]["table2016"].ToString() == Tablename
                    && !string.IsNullOrWhiteSpace(currentYearLastYearComparerDataTable.Rows[i]["fxb_lastyear(2015)"].ToString())
                    )
                {
                    // The total restarts at 0 for every mapping, so each target field receives
                    // only the sum of its own source field.
                    double zhiXHZ = 0;
                    current_xzhz_field = currentYearLastYearComparerDataTable.Rows[i]["fxb_2016"].ToString();
                    lastyear_xzhz_filed = currentYearLastYearComparerDataTable.Rows[i]["fxb_lastyear(2015)"].ToString();
                    for (int j = 0; j < dtLastYear.Rows.Count; j++)
                    {
                        string val = dtLastYear.Rows[j][lastyear_xzhz_filed].ToString();
                        // Blank values and the marker "-1" count as 0. For example, the values
                        // "1.5", "-1" and "" give a total of 1.5.
                        if (string.IsNullOrWhiteSpace(val) || val == "-1")
                            val = "0";
                        zhiXHZ += Convert.ToDouble(val);
                    }
                    // The total is stored as a string. If two mappings name the same current
                    // field, the later one overwrites the earlier.
                    if (dtLastYear != null)
                        row[current_xzhz_field] = zhiXHZ.ToString();
                    else
                        row[current_xzhz_field] = -1;
                }
            }

            return true;
        }
        /// <summary>
        /// Writes current-year figures into row from six tables (var_z3_var, var_z4_var and
        /// var_z4a_var through var_z4d_var). Each table fills six columns: z02, z03+z12-z20, z33,
        /// z81+z84, z73 and z20, each divided by 1000 and rounded to 2 decimals. The query form
        /// depends on xzhz, DQDM, isSum and remark; the column layout depends on Fubiao. Returns
        /// false if any exception occurs, including a value that fails Double.Parse.
        /// </summary>
        private bool GetDataJYBandLevel(DataRow row, bool isSum,int remark)
        {
            try
            {
                // listStr1 holds the single value "1" and is passed to every query. The loops
                // below still keep only rows whose xuhao reads "1".
                List<string> listStr1 = new List<string>();
                listStr1.Add("1");
                DataTable dt1 = null;
                DataTable dt2 = null;
                DataTable dt3 = null;
                DataTable dt4 = null;
                DataTable dt5 = null;
                DataTable dt6 = null;
                // When xzhz is set, this branch wins over isSum and remark, so those two arguments
                // have no effect.
                if (xzhz)
                {
                    // For "00" the queries sum every column over all codes in DQDM_list; the
                    // aliases such as "sum(z02) as z02" keep the column names the loops below
                    // read.
                    if (DQDM == "00")
                    {
                        dt1 = dalfxb.SelectDataMulLine(var_z3_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM_list, listStr1);
                        dt2 = dalfxb.SelectDataMulLine(var_z4_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM_list, listStr1);
                        dt3 = dalfxb.SelectDataMulLine(var_z4a_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM_list, listStr1);
                        dt4 = dalfxb.SelectDataMulLine(var_z4b_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM_list, listStr1);
                        dt5 = dalfxb.SelectDataMulLine(var_z4c_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM_list, listStr1);
                        dt6 = dalfxb.SelectDataMulLine(var_z4d_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM_list, listStr1);
                    }
                    else
                    {
                        // For other region codes the columns are read unsummed for DQDM alone,
                        // with no trailing level argument.
                        dt1 = dalfxb.SelectDataMulLine(var_z3_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, listStr1);
                        dt2 = dalfxb.SelectDataMulLine(var_z4_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, listStr1);
                        dt3 = dalfxb.SelectDataMulLine(var_z4a_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, listStr1);
                        dt4 = dalfxb.SelectDataMulLine(var_z4b_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, listStr1);
                        dt5 = dalfxb.SelectDataMulLine(var_z4c_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, listStr1);
                        dt6 = dalfxb.SelectDataMulLine(var_z4d_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, listStr1);
                    }
                }
                else if(isSum)
                {
                    // In summed mode remark picks the trailing argument: 0 passes 0, 1 passes 1,
                    // and any other value falls through to 2. GetFXbDataf passes 2 for the summary
                    // row.
                    if (remark == 0)
                    {
                        dt1 = dalfxb.SelectDataMulLine(var_z3_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, listStr1,0);
                        dt2 = dalfxb.SelectDataMulLine(var_z4_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, listStr1, 0);
                        dt3 = dalfxb.SelectDataMulLine(var_z4a_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, listStr1, 0);
                        dt4 = dalfxb.SelectDataMulLine(var_z4b_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, listStr1, 0);
                        dt5 = dalfxb.SelectDataMulLine(var_z4c_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, listStr1, 0);
                        dt6 = dalfxb.SelectDataMulLine(var_z4d_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, listStr1, 0);
                    }
                    else if (remark == 1)
                    {
                        dt1 = dalfxb.SelectDataMulLine(var_z3_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, listStr1, 1);
                        dt2 = dalfxb.SelectDataMulLine(var_z4_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, listStr1, 1);
                        dt3 = dalfxb.SelectDataMulLine(var_z4a_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, listStr1, 1);
                        dt4 = dalfxb.SelectDataMulLine(var_z4b_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, listStr1, 1);
                        dt5 = dalfxb.SelectDataMulLine(var_z4c_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, listStr1, 1);
                        dt6 = dalfxb.SelectDataMulLine(var_z4d_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, listStr1, 1);
                    }
                    else
                    {
                        // Reached for every remark that is not 0 or 1, including the 2 used for
                        // the summary row at level -1.
                        dt1 = dalfxb.SelectDataMulLine(var_z3_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, listStr1, 2);
                        dt2 = dalfxb.SelectDataMulLine(var_z4_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, listStr1, 2);
                        dt3 = dalfxb.SelectDataMulLine(var_z4a_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, listStr1, 2);
                        dt4 = dalfxb.SelectDataMulLine(var_z4b_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, listStr1, 2);
                        dt5 = dalfxb.SelectDataMulLine(var_z4c_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, listStr1, 2);
                        dt6 = dalfxb.SelectDataMulLine(var_z4d_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, listStr1, 2);
                    }
                }
                else
                {
                    // The unsummed path always passes 2 as the trailing argument, whatever remark
                    // holds.
                    dt1 = dalfxb.SelectDataMulLine(var_z3_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, listStr1,2);
                    dt2 = dalfxb.SelectDataMulLine(var_z4_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, listStr1, 2);
                    dt3 = dalfxb.SelectDataMulLine(var_z4a_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, listStr1, 2);
                    dt4 = dalfxb.SelectDataMulLine(var_z4b_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, listStr1, 2);
                    dt5 = dalfxb.SelectDataMulLine(var_z4c_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, listStr1, 2);
                    dt6 = dalfxb.SelectDataMulLine(var_z4d_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, listStr1, 2);
                }
                // Each figure is multiplied by modul0 * modul1, that is divided by 1000, then
                // rounded. For example, z02 = 12346 gives 12.346, which rounds to 12.35.
                double modul0 = 0.001;
                double modul1 = 1;
                //z3
                if (dt1 != null && dt1.Rows.Count != 0)
                {
                    // Every row with xuhao "1" writes the same six columns, so if the query
                    // returns more than one such row, the last one wins.
                    for (int i = 0; i < dt1.Rows.Count; i++)
                    {
                        // ToString is compared as text, so only the exact string "1" matches; a
                        // value such as "1.0" or " 1" is skipped.
                        if (dt1.Rows[i]["xuhao"].ToString() == "1")
                        {
                            // A null column (DBNull) turns into "" through ToString and is read as
                            // 0. Any other text goes to Double.Parse with the current culture, and
                            // a non-numeric value throws into the catch below.
                            double z02 = dt1.Rows[i]["z02"].ToString().Trim() == "" ? 0 : Double.Parse(dt1.Rows[i]["z02"].ToString().Trim());
                            double z03 = dt1.Rows[i]["z03"].ToString().Trim() == "" ? 0 : Double.Parse(dt1.Rows[i]["z03"].ToString().Trim());
                            double z12 = dt1.Rows[i]["z12"].ToString().Trim() == "" ? 0 : Double.Parse(dt1.Rows[i]["z12"].ToString().Trim());
                            double z20 = dt1.Rows[i]["z20"].ToString().Trim() == "" ? 0 : Double.Parse(dt1.Rows[i]["z20"].ToString().Trim());
                            double z33 = dt1.Rows[i]["z33"].ToString().Trim() == "" ? 0 : Double.Parse(dt1.Rows[i]["z33"].ToString().Trim());
                            double z81 = dt1.Rows[i]["z81"].ToString().Trim() == "" ? 0 : Double.Parse(dt1.Rows[i]["z81"].ToString().Trim());
                            double z84 = dt1.Rows[i]["z84"].ToString().Trim() == "" ? 0 : Double.Parse(dt1.Rows[i]["z84"].ToString().Trim());
                            double z73 = dt1.Rows[i]["z73"].ToString().Trim() == "" ? 0 : Double.Parse(dt1.Rows[i]["z73"].ToString().Trim());
                            // The loop runs j through six values that each match one case, so each
                            // of the six columns is written exactly once per matching source row.
                            for (int j = 1; j <= 6; j++)
                            {
                                switch (j)
                                {
                                    // In Fubiao mode table k (0 for z3 up to 5 for z4d) and
                                    // measure m (0 to 5) write to f(6k+m+1), so the columns are
                                    // consecutive. Otherwise they write to f(18k+3m+2), leaving
                                    // two columns between each pair. Here k=0 and m=0 give f01 or
                                    // f02.
                                    case 1:
                                        if (Fubiao)
                                        {
                                            row["f01"] = Math.Round(z02 * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f02"] = Math.Round(z02 * modul0 * modul1, 2);
                                        }
                                        break;
                                    case 2:
                                        if (Fubiao)
                                        {
                                            // The second measure combines three columns. For
                                            // example, z03 = 5000, z12 = 2000 and z20 = 1000 give
                                            // (5000+2000-1000)/1000 = 6.
                                            row["f02"] = Math.Round((z03 + z12 - z20) * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f05"] = Math.Round((z03 + z12 - z20) * modul0 * modul1, 2);
                                        }
                                        break;
                                    case 3:
                                        if (Fubiao)
                                        {
                                            row["f03"] = Math.Round(z33 * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f08"] = Math.Round(z33 * modul0 * modul1, 2);
                                        }
                                        break;
                                    case 4:
                                        if (Fubiao)
                                        {
                                            // The fourth measure adds z81 and z84 before scaling,
                                            // so only their sum appears in the report.
                                            row["f04"] = Math.Round((z81 + z84) * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f11"] = Math.Round((z81 + z84) * modul0 * modul1, 2);
                                        }
                                        break;
                                    case 5:
                                        if (Fubiao)
                                        {
                                            row["f05"] = Math.Round(z73 * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f14"] = Math.Round(z73 * modul0 * modul1, 2);
                                        }
                                        break;
                                    case 6:
                                        if (Fubiao)
                                        {
                                            // z20 is written here on its own, and it is also
                                            // subtracted in the second measure of the same table.
                                            row["f06"] = Math.Round(z20 * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f17"] = Math.Round(z20 * modul0 * modul1, 2);
                                        }
                                        break;
                                    default:
                                        return false;
                                }
                            }
                        }
                    }
                }
                // The second table, var_z4_var, uses k=1: f07 to f12 in Fubiao mode, otherwise
                // f20, f23, ..., f35 (18+3m+2).
                if (dt2 != null && dt2.Rows.Count != 0)
                {
                    for (int i = 0; i < dt2.Rows.Count; i++)
                    {
                        if (dt2.Rows[i]["xuhao"].ToString() == "1")
                        {
                            double z02 = dt2.Rows[i]["z02"].ToString().Trim() == "" ? 0 : Double.Parse(dt2.Rows[i]["z02"].ToString().Trim());
                            double z03 = dt2.Rows[i]["z03"].ToString().Trim() == "" ? 0 : Double.Parse(dt2.Rows[i]["z03"].ToString().Trim());
                            double z12 = dt2.Rows[i]["z12"].ToString().Trim() == "" ? 0 : Double.Parse(dt2.Rows[i]["z12"].ToString().Trim());
                            double z20 = dt2.Rows[i]["z20"].ToString().Trim() == "" ? 0 : Double.Parse(dt2.Rows[i]["z20"].ToString().Trim());
                            double z33 = dt2.Rows[i]["z33"].ToString().Trim() == "" ? 0 : Double.Parse(dt2.Rows[i]["z33"].ToString().Trim());
                            double z81 = dt2.Rows[i]["z81"].ToString().Trim() == "" ? 0 : Double.Parse(dt2.Rows[i]["z81"].ToString().Trim());
                            double z84 = dt2.Rows[i]["z84"].ToString().Trim() == "" ? 0 : Double.Parse(dt2.Rows[i]["z84"].ToString().Trim());
                            double z73 = dt2.Rows[i]["z73"].ToString().Trim() == "" ? 0 : Double.Parse(dt2.Rows[i]["z73"].ToString().Trim());
                            // j continues from 7 so each case label matches the Fubiao column
                            // number directly.
                            for (int j = 7; j <= 12; j++)
                            {
                                switch (j)
                                {
                                    case 7:
                                        if (Fubiao)
                                        {
                                            row["f07"] = Math.Round(z02 * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f20"] = Math.Round(z02 * modul0 * modul1, 2);
                                        }
                                        break;
                                    case 8:
                                        if (Fubiao)
                                        {
                                            row["f08"] = Math.Round((z03 + z12 - z20) * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f23"] = Math.Round((z03 + z12 - z20) * modul0 * modul1, 2);
                                        }
                                        break;
                                    case 9:
                                        if (Fubiao)
                                        {
                                            row["f09"] = Math.Round(z33 * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f26"] = Math.Round(z33 * modul0 * modul1, 2);
                                        }
                                        break;
                                    case 10:
                                        if (Fubiao)
                                        {
                                            row["f10"] = Math.Round((z81 + z84) * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f29"] = Math.Round((z81 + z84) * modul0 * modul1, 2);
                                        }
                                        break;
                                    case 11:
                                        if (Fubiao)
                                        {
                                            row["f11"] = Math.Round(z73 * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f32"] = Math.Round(z73 * modul0 * modul1, 2);
                                        }
                                        break;
                                    case 12:
                                        if (Fubiao)
                                        {
                                            row["f12"] = Math.Round(z20 * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f35"] = Math.Round(z20 * modul0 * modul1, 2);
                                        }
                                        break;
                                    default:
                                        return false;
                                }
                            }
                        }
                    }
                }
                // The third table, var_z4a_var, uses k=2: f13 to f18, or f38 to f53 in steps of 3.
                if (dt3 != null && dt3.Rows.Count != 0)
                {
                    for (int i = 0; i < dt3.Rows.Count; i++)
                    {
                        if (dt3.Rows[i]["xuhao"].ToString() == "1")
                        {
                            double z02 = dt3.Rows[i]["z02"].ToString().Trim() == "" ? 0 : Double.Parse(dt3.Rows[i]["z02"].ToString().Trim());
                            double z03 = dt3.Rows[i]["z03"].ToString().Trim() == "" ? 0 : Double.Parse(dt3.Rows[i]["z03"].ToString().Trim());
                            double z12 = dt3.Rows[i]["z12"].ToString().Trim() == "" ? 0 : Double.Parse(dt3.Rows[i]["z12"].ToString().Trim());
                            double z20 = dt3.Rows[i]["z20"].ToString().Trim() == "" ? 0 : Double.Parse(dt3.Rows[i]["z20"].ToString().Trim());
                            double z33 = dt3.Rows[i]["z33"].ToString().Trim() == "" ? 0 : Double.Parse(dt3.Rows[i]["z33"].ToString().Trim());
                            double z81 = dt3.Rows[i]["z81"].ToString().Trim() == "" ? 0 : Double.Parse(dt3.Rows[i]["z81"].ToString().Trim());
                            double z84 = dt3.Rows[i]["z84"].ToString().Trim() == "" ? 0 : Double.Parse(dt3.Rows[i]["z84"].ToString().Trim());
                            double z73 = dt3.Rows[i]["z73"].ToString().Trim() == "" ? 0 : Double.Parse(dt3.Rows[i]["z73"].ToString().Trim());
                            // j runs 13 to 18 to match the Fubiao columns f13 to f18.
                            for (int j = 13; j <= 18; j++)
                            {
                                switch (j)
                                {
                                    case 13:
                                        if (Fubiao)
                                        {
                                            row["f13"] = Math.Round(z02 * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f38"] = Math.Round(z02 * modul0 * modul1, 2);
                                        }
                                        break;
                                    case 14:
                                        if (Fubiao)
                                        {
                                            row["f14"] = Math.Round((z03 + z12 - z20) * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f41"] = Math.Round((z03 + z12 - z20) * modul0 * modul1, 2);
                                        }
                                        break;
                                    case 15:
                                        if (Fubiao)
                                        {
                                            row["f15"] = Math.Round(z33 * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f44"] = Math.Round(z33 * modul0 * modul1, 2);
                                        }
                                        break;
                                    case 16:
                                        if (Fubiao)
                                        {
                                            row["f16"] = Math.Round((z81 + z84) * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f47"] = Math.Round((z81 + z84) * modul0 * modul1, 2);
                                        }
                                        break;
                                    case 17:
                                        if (Fubiao)
                                        {
                                            row["f17"] = Math.Round(z73 * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f50"] = Math.Round(z73 * modul0 * modul1, 2);
                                        }
                                        break;
                                    case 18:
                                        if (Fubiao)
                                        {
                                            row["f18"] = Math.Round(z20 * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f53"] = Math.Round(z20 * modul0 * modul1, 2);
                                        }
                                        break;
                                    default:
                                        return false;
                                }
                            }
                        }
                    }
                }
                // The fourth table, var_z4b_var, uses k=3: f19 to f24, or f56 to f71 in steps of
                // 3.
                if (dt4 != null && dt4.Rows.Count != 0)
                {
                    for (int i = 0; i < dt4.Rows.Count; i++)
                    {
                        if (dt4.Rows[i]["xuhao"].ToString() == "1")
                        {
                            double z02 = dt4.Rows[i]["z02"].ToString().Trim() == "" ? 0 : Double.Parse(dt4.Rows[i]["z02"].ToString().Trim());
                            double z03 = dt4.Rows[i]["z03"].ToString().Trim() == "" ? 0 : Double.Parse(dt4.Rows[i]["z03"].ToString().Trim());
                            double z12 = dt4.Rows[i]["z12"].ToString().Trim() == "" ? 0 : Double.Parse(dt4.Rows[i]["z12"].ToString().Trim());
                            double z20 = dt4.Rows[i]["z20"].ToString().Trim() == "" ? 0 : Double.Parse(dt4.Rows[i]["z20"].ToString().Trim());
                            double z33 = dt4.Rows[i]["z33"].ToString().Trim() == "" ? 0 : Double.Parse(dt4.Rows[i]["z33"].ToString().Trim());
                            double z81 = dt4.Rows[i]["z81"].ToString().Trim() == "" ? 0 : Double.Parse(dt4.Rows[i]["z81"].ToString().Trim());
                            double z84 = dt4.Rows[i]["z84"].ToString().Trim() == "" ? 0 : Double.Parse(dt4.Rows[i]["z84"].ToString().Trim());
                            double z73 = dt4.Rows[i]["z73"].ToString().Trim() == "" ? 0 : Double.Parse(dt4.Rows[i]["z73"].ToString().Trim());
                            // j runs 19 to 24 to match the Fubiao columns f19 to f24.
                            for (int j = 19; j <= 24; j++)
                            {
                                switch (j)
                                {
                                    case 19:
                                        if (Fubiao)
                                        {
                                            row["f19"] = Math.Round(z02 * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f56"] = Math.Round(z02 * modul0 * modul1, 2);
                                        }
                                        break;
                                    case 20:
                                        if (Fubiao)
                                        {
                                            row["f20"] = Math.Round((z03 + z12 - z20) * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f59"] = Math.Round((z03 + z12 - z20) * modul0 * modul1, 2);
                                        }
                                        break;
                                    case 21:
                                        if (Fubiao)
                                        {
                                            row["f21"] = Math.Round(z33 * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f62"] = Math.Round(z33 * modul0 * modul1, 2);
                                        }
                                        break;
                                    case 22:
                                        if (Fubiao)
                                        {
                                            row["f22"] = Math.Round((z81 + z84) * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f65"] = Math.Round((z81 + z84) * modul0 * modul1, 2);
                                        }
                                        break;
                                    case 23:
                                        if (Fubiao)
                                        {
                                            row["f23"] = Math.Round(z73 * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f68"] = Math.Round(z73 * modul0 * modul1, 2);
                                        }
                                        break;
                                    case 24:
                                        if (Fubiao)
                                        {
                                            row["f24"] = Math.Round(z20 * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f71"] = Math.Round(z20 * modul0 * modul1, 2);
                                        }
                                        break;
                                    default:
                                        return false;
                                }
                            }
                        }
                    }
                }
                // The fifth table, var_z4c_var, uses k=4: f25 to f30, or f74 to f89 in steps of 3.
                if (dt5 != null && dt5.Rows.Count != 0)
                {
                    for (int i = 0; i < dt5.Rows.Count; i++)
                    {
                        if (dt5.Rows[i]["xuhao"].ToString() == "1")
                        {
                            double z02 = dt5.Rows[i]["z02"].ToString().Trim() == "" ? 0 : Double.Parse(dt5.Rows[i]["z02"].ToString().Trim());
                            double z03 = dt5.Rows[i]["z03"].ToString().Trim() == "" ? 0 : Double.Parse(dt5.Rows[i]["z03"].ToString().Trim());
                            double z12 = dt5.Rows[i]["z12"].ToString().Trim() == "" ? 0 : Double.Parse(dt5.Rows[i]["z12"].ToString().Trim());
                            double z20 = dt5.Rows[i]["z20"].ToString().Trim() == "" ? 0 : Double.Parse(dt5.Rows[i]["z20"].ToString().Trim());
                            double z33 = dt5.Rows[i]["z33"].ToString().Trim() == "" ? 0 : Double.Parse(dt5.Rows[i]["z33"].ToString().Trim());
                            double z81 = dt5.Rows[i]["z81"].ToString().Trim() == "" ? 0 : Double.Parse(dt5.Rows[i]["z81"].ToString().Trim());
                            double z84 = dt5.Rows[i]["z84"].ToString().Trim() == "" ? 0 : Double.Parse(dt5.Rows[i]["z84"].ToString().Trim());
                            double z73 = dt5.Rows[i]["z73"].ToString().Trim() == "" ? 0 : Double.Parse(dt5.Rows[i]["z73"].ToString().Trim());
                            // j runs 25 to 30 to match the Fubiao columns f25 to f30.
                            for (int j = 25; j <= 30; j++)
                            {
                                switch (j)
                                {
                                    case 25:
                                        if (Fubiao)
                                        {
                                            row["f25"] = Math.Round(z02 * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f74"] = Math.Round(z02 * modul0 * modul1, 2);
                                        }
                                        break;
                                    case 26:
                                        if (Fubiao)
                                        {
                                            row["f26"] = Math.Round((z03 + z12 - z20) * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f77"] = Math.Round((z03 + z12 - z20) * modul0 * modul1, 2);
                                        }
                                        break;
                                    case 27:
                                        if (Fubiao)
                                        {
                                            row["f27"] = Math.Round(z33 * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f80"] = Math.Round(z33 * modul0 * modul1, 2);
                                        }
                                        break;
                                    case 28:
                                        if (Fubiao)
                                        {
                                            row["f28"] = Math.Round((z81 + z84) * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f83"] = Math.Round((z81 + z84) * modul0 * modul1, 2);
                                        }
                                        break;
                                    case 29:
                                        if (Fubiao)
                                        {
                                            row["f29"] = Math.Round(z73 * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f86"] = Math.Round(z73 * modul0 * modul1, 2);
                                        }
                                        break;
                                    case 30:
                                        if (Fubiao)
                                        {
                                            row["f30"] = Math.Round(z20 * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f89"] = Math.Round(z20 * modul0 * modul1, 2);
                                        }
                                        break;
                                    default:
                                        return false;
                                }
                            }
                        }
                    }
                }
                // The sixth table, var_z4d_var, uses k=5: f31 to f36, or f92 to f107 in steps of
                // 3. This is where the main layout reaches its highest written column.
                if (dt6 != null && dt6.Rows.Count != 0)
                {
                    for (int i = 0; i < dt6.Rows.Count; i++)
                    {

                        if (dt6.Rows[i]["xuhao"].ToString() == "1")
                        {
                            double z02 = dt6.Rows[i]["z02"].ToString().Trim() == "" ? 0 : Double.Parse(dt6.Rows[i]["z02"].ToString().Trim());
                            double z03 = dt6.Rows[i]["z03"].ToString().Trim() == "" ? 0 : Double.Parse(dt6.Rows[i]["z03"].ToString().Trim());
                            double z12 = dt6.Rows[i]["z12"].ToString().Trim() == "" ? 0 : Double.Parse(dt6.Rows[i]["z12"].ToString().Trim());
                            double z20 = dt6.Rows[i]["z20"].ToString().Trim() == "" ? 0 : Double.Parse(dt6.Rows[i]["z20"].ToString().Trim());
                            double z33 = dt6.Rows[i]["z33"].ToString().Trim() == "" ? 0 : Double.Parse(dt6.Rows[i]["z33"].ToString().Trim());
                            double z81 = dt6.Rows[i]["z81"].ToString().Trim() == "" ? 0 : Double.Parse(dt6.Rows[i]["z81"].ToString().Trim());
                            double z84 = dt6.Rows[i]["z84"].ToString().Trim() == "" ? 0 : Double.Parse(dt6.Rows[i]["z84"].ToString().Trim());
                            double z73 = dt6.Rows[i]["z73"].ToString().Trim() == "" ? 0 : Double.Parse(dt6.Rows[i]["z73"].ToString().Trim());
                            // j runs 31 to 36 to match the Fubiao columns f31 to f36.
                            for (int j = 31; j <= 36; j++)
                            {
                                switch (j)
                                {
                                    case 31:
                                        if (Fubiao)
                                        {
                                            row["f31"] = Math.Round(z02 * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f92"] = Math.Round(z02 * modul0 * modul1, 2);
                                        }
                                        break;
                                    case 32:
                                        if (Fubiao)
                                        {
                                            row["f32"] = Math.Round((z03 + z12 - z20) * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f95"] = Math.Round((z03 + z12 - z20) * modul0 * modul1, 2);
                                        }
                                        break;
                                    case 33:
                                        if (Fubiao)
                                        {
                                            row["f33"] = Math.Round(z33 * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f98"] = Math.Round(z33 * modul0 * modul1, 2);
                                        }
                                        break;
                                    case 34:
                                        if (Fubiao)
                                        {
                                            row["f34"] = Math.Round((z81 + z84) * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            // f101 equals 18*5 + 3*3 + 2, the z81+z84 measure of
                                            // the sixth table in the main layout.
                                            row["f101"] = Math.Round((z81 + z84) * modul0 * modul1, 2);
                                        }
                                        break;
                                    case 35:
                                        if (Fubiao)
                                        {
                                            row["f35"] = Math.Round(z73 * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f104"] = Math.Round(z73 * modul0 * modul1, 2);
                                        }
                                        break;
                                    case 36:
                                        if (Fubiao)
                                        {
                                            row["f36"] = Math.Round(z20 * modul0 * modul1, 2);
                                        }
                                        else
                                        {
                                            row["f107"] = Math.Round(z20 * modul0 * modul1, 2);
                                        }
                                        break;
                                    default:
                                        return false;
                                }
                            }
                        }
                    }
                }
                // Reached even when some or all tables were null or empty; their columns are just
                // left as they were, so a missing source is not reported as a failure.
                return true;
            }
            catch (Exception ex)
            {
                // Parse failures, missing columns or errors from a query end here; the row may
                // already hold values from the tables handled before the error.
                log.Error("分析表3-1的GetDataJYBandLevel出错！", ex);
                return false;
            }
        }
    }
}
