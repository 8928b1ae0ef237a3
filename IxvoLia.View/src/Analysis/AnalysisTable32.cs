/*
 * Builds analysis table 3-2 for one region: six category source tables are queried, each
 * category's counts become percentages of its base count z02, and the rows go into a DataTable
 * stored in DataSave under Tablename plus "$empty". GetFXBData creates the table and passes it to
 * GetFXbDataf, which builds a total row and, for region "00" outside summary mode, a 市民 row and a
 * 农村 row. Rows are filled in this order: last year's figures, current percentages from
 * GetDataJYBandLevel, filled-in data, then CompleteRow. Base-class state steers it: xzhz selects
 * summary mode, Fubiao the appended 36-column layout, LevelNumber the query branch.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace IxvoLia.View.Analysis
{
    /// <summary>
    /// 分析表3-2
    /// </summary>
    public class AnalysisTable32 : FXBBase
    {
        /// <summary>
        /// Passes every argument to the FXBBase constructor unchanged. This class declares no
        /// fields, so all the state its methods read, such as DQDM, LevelNumber, Num, Tablename,
        /// Fubiao, xzhz and DQDM_list, comes from the base class.
        /// </summary>
        public AnalysisTable32(string dqdm, string dqmc, int levelnumber, int num , int numlastyear,string tablenamelastyear, string tablename, string schooldif,bool fubiao)
            : base(dqdm, dqmc, levelnumber, num, numlastyear, tablenamelastyear, tablename, schooldif,fubiao)
        {
        }

        /// <summary>
        /// 取得填报数据
        /// </summary>
        /// <returns></returns>
        public override bool GetFXBData()
        {
            // The catch covers table creation, row building and the DataSave call, so an exception
            // from any of them becomes a logged false instead of reaching the caller.
            try
            {
                // Filled by CreateTable through its out parameter. GetFXbDataf receives the same
                // instance by ref and only adds rows to it, so the table stored below is the one
                // created here.
                DataTable fxbdt = null;

                // The same key is used for creating the table and for storing it in DataSave. Keep
                // the two in step.
                CreateTable(Tablename + "$empty", Num, out fxbdt);

                // Fubiao selects the appended-table layout. The same flag decides the column
                // mapping inside GetDataJYBandLevel, so the two must agree.
                if (Fubiao)
                {
                    // In the appended layout GetFXbDataf skips both last year's figures and the
                    // filled-in survey data, so these rows hold the computed percentages plus
                    // whatever CompleteRow sets.
                    if (!GetFXbDataf(ref fxbdt, true))
                    {
                        // Returning here skips DataSave.Add, so no entry is stored for this key
                        // and the rows already built are dropped with the local table.
                        return false;
                    }
                }
                else
                {
                    // Main layout: last year's figures and the filled-in data are merged into the
                    // rows along with the percentages.
                    if (!GetFXbDataf(ref fxbdt, false))
                    {
                        return false;
                    }
                }

                // The table is stored only after every row has been built.
                DataSave.Add(Tablename + "$empty", fxbdt);

                // Reached only after the built table was handed to DataSave.
                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged with a fixed message naming this table and method, then
                // swallowed, so the caller sees only false.
                log.Error("分析表3-2的GetFXBData出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// 取得分析表3-2数据
        /// </summary>
        /// <param name="fxbdt"></param>
        /// <param name="isFubiao"></param>
        /// <returns></returns>
        private bool GetFXbDataf(ref DataTable fxbdt,bool isFubiao)
        {
            // Rows reach fxbdt at two points: the split rows early and the total row last. An
            // exception or false return between those points leaves a partial table, which
            // GetFXBData then does not store.
            try
            {
                // NewRow returns a row with fxbdt's columns that is not yet part of the table. The
                // indexers below throw if CreateTable did not define dqdm, levelnum and lsjbdm,
                // and that lands in the catch at the end.
                DataRow drAll = fxbdt.NewRow();
                // Region code and level are written into every row this method builds, so each
                // output row carries them whichever branch fills its figures.
                drAll["dqdm"] = DQDM;
                drAll["levelnum"] = LevelNumber;
                // lsjbdm 3 marks a single total row. The split case below changes it.
                drAll["lsjbdm"] = 3; // 一级科目

                // Left null outside the city-level split. The last-year lookups below touch it
                // only under the same DQDM and xzhz conditions that create it.
                DataRow drshimin = null;
                // Created and used under the same conditions as drshimin.
                DataRow droutrural = null;

                // 如果是地市平台，则合计行需要按照1，2级分开(11.99加)
                if (DQDM == "00" && !xzhz)
                {
                    // In the city-level split, the total row is marked 2, and the 市民 row (0) and
                    // the 农村 row (1) are added beside it. Outside the split the total row keeps 3.
                    drAll["lsjbdm"] = 2;  // 这两个合起来就是全部
                    // Each split row gets the same dqdm and levelnum as the total row, so lsjbdm
                    // alone tells the three rows apart.
                    drshimin = fxbdt.NewRow();
                    drshimin["dqdm"] = DQDM;
                    drshimin["levelnum"] = LevelNumber;
                    drshimin["lsjbdm"] = 0;  // 市民

                    // Same setup as drshimin, with lsjbdm 1.
                    droutrural = fxbdt.NewRow();
                    droutrural["dqdm"] = DQDM;
                    droutrural["levelnum"] = LevelNumber;
                    droutrural["lsjbdm"] = 1;   // 农村

                }

                // 上年数
                if (!isFubiao)//不是附表
                {
                    // In summary mode, last year's value is summed over DQDM_list into the total
                    // row. For the region "00" outside summary mode, each of the three split rows
                    // is looked up separately.
                    if (xzhz && DQDM == "00")
                    {
                        // Only drAll is looked up, because summary mode creates no split rows. The
                        // bool result is not checked: if the last-year query returns null, drAll's
                        // last-year columns stay unset and the build goes on, while a non-numeric
                        // value in that data throws and ends the build through the catch below.
                        GetDataFromLastYear_xzhz(drAll);
                    }
                    else if (DQDM == "00")
                    {
                        // GetDataFromLastYear comes from the base class; any result it returns is
                        // not used here.
                        GetDataFromLastYear(drAll);
                        // drshimin and droutrural are non-null here: this branch requires DQDM
                        // "00" with xzhz false, the exact condition under which both were created
                        // above.
                        GetDataFromLastYear(drshimin);
                        GetDataFromLastYear(droutrural);
                    }
                    else
                    {
                        // Regions other than "00" have a single total row, so one lookup is
                        // enough.
                        GetDataFromLastYear(drAll);
                    }
                }

                // Any LevelNumber other than -1, 0, 1 or 2 runs no query, so the total row carries
                // only last year's figures, the filled-in data and CompleteRow's values.
                switch (LevelNumber)
                {
                    // This branch uses drshimin and droutrural when xzhz is false, so it relies on
                    // them having been created above, which happens only for the region "00".
                    case -1: // -1 全部地区空，为二级科目空，不用 全部地区市民空和全部地区农村空两个科目

                        // With xzhz false the three rows are built from identity-filtered sums;
                        // with xzhz true only drAll is built, so level -1 yields three rows or
                        // one.
                        if (!xzhz)
                        {
                            // The two split rows are added to the table before they are filled. A
                            // DataRow is a reference, so the later writes still show in the table.
                            // This also fixes the output order: 市民, 农村, then the total row added
                            // at the end.
                            fxbdt.Rows.Add(drshimin);
                            fxbdt.Rows.Add(droutrural);


                            // The total row uses the combined filter 2, and the split rows use
                            // filters 0 and 1, so the three rows come from the same tables
                            // filtered differently.
                            if (!GetDataJYBandLevel(drAll, true, 2))// 全部
                            {
                                // Returning false here leaves drshimin and droutrural already in
                                // fxbdt but without percentages; GetFXBData then discards the
                                // table, so these partial rows are never stored.
                                return false;
                            }

                            // If the 市民 query fails, drAll already has its percentages but is
                            // never added, because the method returns before the final Rows.Add.
                            if (!GetDataJYBandLevel(drshimin, true, 0))// 市民
                            {
                                return false;
                            }
                            // Filter 1 fills droutrural with the same column layout the other two
                            // rows use.
                            if (!GetDataJYBandLevel(droutrural, true, 1)) // 农村
                            {
                                return false;
                            }

                            // Filled-in survey values are merged only into the main table. The
                            // appended table carries the computed percentages alone.
                            if (!isFubiao)  // 如果是附表，那么填报数据不要
                            {
                                // 填报数据--各城市可自由设置，一般跟省级统计口径一致:全部，市民，农村
                                GetDataInTable(drshimin);
                                // Runs after GetDataJYBandLevel, so if the filled-in data and the
                                // computed percentages share a column, the filled-in value is the
                                // one kept.
                                GetDataInTable(droutrural);
                            }

                            // The split rows are completed here because they are not passed to the
                            // CompleteRow call at the end, which handles only drAll.
                            CompleteRow(drshimin, Num);
                            // CompleteRow runs after the percentages and the filled-in values, so
                            // it sees every column already set; it gets the same Num that
                            // CreateTable used for the table.
                            CompleteRow(droutrural, Num);
                        }
                        else // 汇总
                        {
                            // In summary mode, one summed total row is produced and no 市民 or 农村
                            // rows are made.
                            if (!GetDataJYBandLevel(drAll, true, 3))// 汇总
                            {
                                // On failure drAll is never added, and GetFXBData stores nothing.
                                return false;
                            }
                        }
                        // Both -1 paths fall through to the filled-in data and CompleteRow steps
                        // after the switch, which every level shares.
                        break;
                    // isSum is false on this path, so GetDataJYBandLevel uses its raw-column
                    // branch with filter 2 outside summary mode, and its summary branch when xzhz
                    // is true.
                    case 0:
                    case 1:
                    case 2:
                        // For levels 0 to 2 the raw, unsummed columns are read for this region
                        // alone, and only the single total row is produced.
                        if (!GetDataJYBandLevel(drAll, false, 4)) // 城市
                        {
                            // No row has been added to fxbdt on this path yet, so a false return
                            // leaves the table empty.
                            return false;
                        }
                        break;

                }
                // 如果是附表，那么填报数据不要
                if (!isFubiao)
                {
                    // 填报数据--各城市可自由设置 
                    GetDataInTable(drAll); 
                }
                
                // The total row is completed and added last, so it follows the split rows in the
                // table.
                CompleteRow(drAll, Num);
                // Every successful run ends by adding drAll, so the table holds one row, or three
                // when the LevelNumber -1 split ran with xzhz false.
                fxbdt.Rows.Add(drAll);

                // True means fxbdt now holds all its rows; GetFXBData stores it next.
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表3-1的GetFXbDataf出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// 上年填报数据(省级汇总)
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool GetDataFromLastYear_xzhz(DataRow row)
        {
            // These hold the last-year and current column names of the mapping row being
            // processed; both are reassigned for each matching row.
            string queryColumn = string.Empty;
            string queryColumn2 = string.Empty;
            // One row comes back per region in DQDM_list, and only f01 to f36 are selected. A
            // mapped last-year column outside that range is not in dt, and reading it throws.
            DataTable dt = dalfxb.SelectDataMulLine("f3_2_lastyear", "f01,f02,f03,f04,f05,f06,f07,f08,f09,f10,f11,f12,f13,f14,f15,f16,f17,f18,f19,f20,f21,f22,f23,f24,f25,f26,f27,f28,f29,f30,f31,f32,f33,f34,f35,f36", DQDM_list, null);
            // A null result returns false before the row is touched. GetFXbDataf ignores this
            // result, so drAll then carries no last-year values.
            if (dt == null)
                return false;
            // Mappings are applied in table order. If two of them target the same fxb_2016 column,
            // the later one overwrites the earlier.
            for (int i = 0; i < currentYearLastYearComparerDataTable.Rows.Count; i++)
            {
                // A mapping row counts only if its table column equals Tablename and its last-year
                // column name is not blank; other mapping rows leave their target columns
                // untouched.
                if (currentYearLastYearComparerDataTable.Rows[i]["table2016"].ToString() == Tablename && !string.IsNullOrWhiteSpace(currentYearLastYearComparerDataTable.Rows[i]["fxb_lastyear(2015)"].ToString()))
                {
                    // The total restarts at 0 for each mapping row, so every target column gets
                    // the sum of its own source column alone.
                    double a = 0;
                    queryColumn2 = currentYearLastYearComparerDataTable.Rows[i]["fxb_2016"].ToString();
                    queryColumn = currentYearLastYearComparerDataTable.Rows[i]["fxb_lastyear(2015)"].ToString();
                    // Adds the source column across every row of dt, one row per region in
                    // DQDM_list. Example: three regions holding blank, 4 and 6 give 10.
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        // DBNull.ToString returns an empty string, so a null cell takes the blank
                        // branch below and counts as 0.
                        string str = dt.Rows[j][queryColumn].ToString();
                        // A stored -1 is counted as 0, so it adds nothing to the sum. Example:
                        // values 5, -1 and 7 give 12.
                        if (string.IsNullOrWhiteSpace(str) || str == "-1")
                            str = "0";
                        a += Convert.ToDouble(str);
                    }
                    if (dt != null)
                    {
                        // The sum is written as its string form, so the column's type decides how
                        // it is stored. With no regions, the result is 0.
                        row[queryColumn2] = a.ToString();
                    }
                    else
                    {
                        row[queryColumn2] = -1;
                    }
                }               
            }

            // True also when no mapping row matched Tablename; the row is then unchanged.
            return true;
        }

        /// <summary>
        /// 本年填报数据：教育层次结构所占比例（市，镇和乡）
        /// </summary>
        /// <param name="row"></param>
        /// <param name="isSum"></param>
        /// <param name="remark"></param>
        /// <returns></returns>
        private bool GetDataJYBandLevel(DataRow row, bool isSum, int remark)
        {
            // Works in two stages: six queries, one per category, then six blocks that turn each
            // result into percentages in that category's columns. A failing query or parse in any
            // block stops the later blocks and returns false from the catch.
            try
            { 
                // Every query is restricted to school type "1". The six categories come from the
                // six different source tables, not from this list.
                List<string> schooltype = new List<string>();
                schooltype.Add("1");

                // zdata and zdataa hold the first two categories and the four dtz tables the other
                // four; each is read by its own block below, in the order 幼儿园, 普通小学, 初中, 普通高中,
                // 普通中专, 初等职业教育.
                DataTable zdata = null;
                DataTable zdataa = null;

                // A null result from its query skips the matching block below, leaving that
                // category's columns as they were.
                DataTable dtzsumnative = null;
                DataTable dtzsumofParent = null;
                DataTable dtzsumvolunteer = null;
                DataTable dtzsumenterprise = null;

                // Order of the branches matters. xzhz is checked before isSum, so in summary mode
                // the remark and isSum arguments are ignored entirely.
                if (xzhz)//汇总
                {
                    // For the region "00" in summary mode, the figures are summed over every code
                    // in DQDM_list. For any other region, the single region's raw columns are
                    // read.
                    if (DQDM == "00")
                    {
                        // The sum() columns are aliased back to their raw names, so the blocks
                        // below read z02, z03 and the rest the same way whichever branch ran.
                        // DQDM_list replaces DQDM, so the totals cover every listed region.
                        zdata = dalfxb.SelectDataMulLine(var_z3_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM_list, schooltype);
                        zdataa = dalfxb.SelectDataMulLine(var_z4_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM_list, schooltype);
                        dtzsumnative = dalfxb.SelectDataMulLine(var_z4a_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM_list, schooltype);
                        dtzsumofParent = dalfxb.SelectDataMulLine(var_z4b_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM_list, schooltype);
                        dtzsumvolunteer = dalfxb.SelectDataMulLine(var_z4c_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM_list, schooltype);
                        dtzsumenterprise = dalfxb.SelectDataMulLine(var_z4d_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM_list, schooltype);
                   
                    }
                    else
                    {
                        // No identity filter argument is passed here, unlike in the sum branches
                        // below.
                        zdata = dalfxb.SelectDataMulLine(var_z3_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, schooltype);                        
                        zdataa = dalfxb.SelectDataMulLine(var_z4_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, schooltype);
                        dtzsumnative = dalfxb.SelectDataMulLine(var_z4a_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, schooltype);
                        dtzsumofParent = dalfxb.SelectDataMulLine(var_z4b_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, schooltype);
                        dtzsumvolunteer = dalfxb.SelectDataMulLine(var_z4c_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, schooltype);
                        dtzsumenterprise = dalfxb.SelectDataMulLine(var_z4d_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, schooltype);
                    }
                }
                else if (isSum)//是否需要身份
                {
                    // remark chooses the identity filter passed to the query: 0 for 市民, 1 for 农村.
                    // Any other value, including 2 and 3, falls to the combined filter 2.
                    if (remark == 0) // 市民
                    {
                        // The trailing 0 is the identity filter; GetFXbDataf passes remark 0 only
                        // for drshimin.
                        zdata = dalfxb.SelectDataMulLine(var_z3_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, schooltype, 0);
                        zdataa = dalfxb.SelectDataMulLine(var_z4_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, schooltype, 0);
                        dtzsumnative = dalfxb.SelectDataMulLine(var_z4a_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, schooltype, 0);
                        dtzsumofParent = dalfxb.SelectDataMulLine(var_z4b_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, schooltype, 0);
                        dtzsumvolunteer = dalfxb.SelectDataMulLine(var_z4c_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, schooltype, 0);
                        dtzsumenterprise = dalfxb.SelectDataMulLine(var_z4d_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, schooltype, 0);
                    }
                    else if (remark == 1) // 农村
                    {
                        // Filter 1 for droutrural; otherwise the six calls match the 市民 branch.
                        zdata = dalfxb.SelectDataMulLine(var_z3_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, schooltype, 1);
                        zdataa = dalfxb.SelectDataMulLine(var_z4_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, schooltype, 1);
                        dtzsumnative = dalfxb.SelectDataMulLine(var_z4a_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, schooltype, 1);
                        dtzsumofParent = dalfxb.SelectDataMulLine(var_z4b_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, schooltype, 1);
                        dtzsumvolunteer = dalfxb.SelectDataMulLine(var_z4c_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, schooltype, 1);
                        dtzsumenterprise = dalfxb.SelectDataMulLine(var_z4d_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, schooltype, 1);
                    }
                    else // 汇总
                    {
                        // Among this class's calls, only remark 2 from the split's total row
                        // reaches here; the call with 3 is made only when xzhz is true and so
                        // takes the summary branch above.
                        zdata = dalfxb.SelectDataMulLine(var_z3_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, schooltype, 2);
                        zdataa = dalfxb.SelectDataMulLine(var_z4_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, schooltype, 2);
                        dtzsumnative = dalfxb.SelectDataMulLine(var_z4a_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, schooltype, 2);
                        dtzsumofParent = dalfxb.SelectDataMulLine(var_z4b_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, schooltype, 2);
                        dtzsumvolunteer = dalfxb.SelectDataMulLine(var_z4c_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, schooltype, 2);
                        dtzsumenterprise = dalfxb.SelectDataMulLine(var_z4d_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z12) as z12,sum(z20) as z20,sum(z33) as z33,sum(z81) as z81,sum(z84) as z84,sum(z73) as z73", DQDM, schooltype, 2);
                    }
                }
                else//所有的情况
                {
                    // Outside summary and sum modes, the filter is always 2, so the remark value
                    // passed in (4 from the level branch) has no effect here.
                    zdata = dalfxb.SelectDataMulLine(var_z3_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, schooltype, 2);
                    zdataa = dalfxb.SelectDataMulLine(var_z4_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, schooltype, 2);
                    dtzsumnative = dalfxb.SelectDataMulLine(var_z4a_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, schooltype, 2);
                    dtzsumofParent = dalfxb.SelectDataMulLine(var_z4b_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, schooltype, 2);
                    dtzsumvolunteer = dalfxb.SelectDataMulLine(var_z4c_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, schooltype, 2);
                    dtzsumenterprise = dalfxb.SelectDataMulLine(var_z4d_var, "xuhao,z02,z03,z12,z20,z33,z81,z84,z73", DQDM, schooltype, 2);
                }
                // A null or empty result leaves this category's columns untouched, so they keep
                // whatever CompleteRow or earlier steps put there.
                if (zdata != null && zdata.Rows.Count != 0)
                {
                    // 幼儿园(19)
                    for (int rowNum = 0; rowNum < zdata.Rows.Count; rowNum++)
                    {
                        // Only the row whose xuhao is "1" feeds the percentages. If several rows
                        // carry xuhao "1", each one overwrites the same columns and the last one
                        // wins.
                        if (zdata.Rows[rowNum]["xuhao"].ToString() == "1")
                        {
                            // A blank cell is read as 0. DBNull also renders as "" through
                            // ToString, so a missing sum counts as zero. Any other non-numeric
                            // text makes double.Parse throw, and the catch at the bottom then
                            // fails the whole call. double.Parse follows the current culture's
                            // decimal separator.
                            double z02 = zdata.Rows[rowNum]["z02"].ToString().Trim() == "" ? 0 : double.Parse(zdata.Rows[rowNum]["z02"].ToString().Trim());
                            // Skipping a zero base keeps the divisions below from running; with
                            // doubles, dividing by zero would store NaN or Infinity rather than
                            // throw. The category's columns then keep their earlier values.
                            if (z02 == 0) continue;
                            // z03 and z12 are added together in the second indicator before z20 is
                            // subtracted.
                            double z03 = zdata.Rows[rowNum]["z03"].ToString().Trim() == "" ? 0 : double.Parse(zdata.Rows[rowNum]["z03"].ToString().Trim());
                            double z12 = zdata.Rows[rowNum]["z12"].ToString().Trim() == "" ? 0 : double.Parse(zdata.Rows[rowNum]["z12"].ToString().Trim());
                            // z20 is used twice: subtracted in the second indicator and on its own
                            // in the sixth.
                            double dzsumplenum = zdata.Rows[rowNum]["z20"].ToString().Trim() == "" ? 0 : double.Parse(zdata.Rows[rowNum]["z20"].ToString().Trim());
                            double dzblkclanum = zdata.Rows[rowNum]["z33"].ToString().Trim() == "" ? 0 : double.Parse(zdata.Rows[rowNum]["z33"].ToString().Trim());
                            // z81 and z84 are only used together, as one sum in the fourth
                            // indicator.
                            double dzsumhotnum = zdata.Rows[rowNum]["z81"].ToString().Trim() == "" ? 0 : double.Parse(zdata.Rows[rowNum]["z81"].ToString().Trim());
                            double dzmkidnum = zdata.Rows[rowNum]["z84"].ToString().Trim() == "" ? 0 : double.Parse(zdata.Rows[rowNum]["z84"].ToString().Trim());
                            // z73 feeds the fifth indicator alone.
                            double dzpartynum = zdata.Rows[rowNum]["z73"].ToString().Trim() == "" ? 0 : double.Parse(zdata.Rows[rowNum]["z73"].ToString().Trim());

                            // Column layout for every category: in the appended table (Fubiao),
                            // indicator i (0 to 5) of category k (0 to 5) goes to f(1 + 6k + i),
                            // so the 36 columns are packed. Otherwise it goes to f(2 + 18k + 3i),
                            // leaving two columns between indicators for the other figures of the
                            // main table. Example: 普通高中 is k = 3, and 用地不达标 is i = 3, giving f22
                            // when appended and f65 in the main table.
                            for (int j = 1; j <= 6; j++)
                            {
                                // The loop and switch write the six indicators one per pass in a
                                // fixed order; the result is the same as six assignments in a row,
                                // and j only picks which one runs.
                                switch (j)
                                {
                                    case 1:// 幼儿园开放班这行为全部，取列f1
                                        if (Fubiao)
                                        {
                                            // The first indicator is each category's own base
                                            // count over itself, so it is always 100 whenever z02
                                            // is not zero. It marks the category's full share.
                                            row["f01"] = Math.Round(z02 * 100 / z02, 2);
                                        }
                                        else
                                        {
                                            // The main layout starts this category at f02, so this
                                            // method never writes f01 in the main layout.
                                            row["f02"] = Math.Round(z02 * 100 / z02, 2);
                                        }
                                        break;
                                    case 2:// 这行为学前教育专任教师，取列f5
                                        if (Fubiao)
                                        {
                                            // (z03 + z12 - z20) * 100 / z02. Example: z02 = 200,
                                            // z03 = 120, z12 = 30, z20 = 50 gives 100 * 100 / 200
                                            // = 50.00. Because z20 is subtracted, the value can be
                                            // negative if z20 exceeds z03 + z12.
                                            row["f02"] = Math.Round(((z03 + z12 - dzsumplenum) * 100) / z02, 2);
                                        }
                                        else
                                        {
                                            // Math.Round with two digits rounds half to even by
                                            // default, so an exact 0.125 is stored as 0.12, not
                                            // 0.13. Example: z03 + z12 - z20 = 1 with z02 = 800
                                            // gives 0.125.
                                            row["f05"] = Math.Round(((z03 + z12 - dzsumplenum) * 100) / z02, 2);
                                        }
                                        break;
                                    case 3:// 建设规划用地，取列f8
                                        if (Fubiao)
                                        {
                                            // z33 over the base count. Example: z33 = 30, z02 =
                                            // 120 gives 25.00.
                                            row["f03"] = Math.Round((dzblkclanum * 100) / z02, 2);
                                        }
                                        else
                                        {
                                            // Main-layout column for the third indicator, three
                                            // columns after f05.
                                            row["f08"] = Math.Round((dzblkclanum * 100) / z02, 2);
                                        }
                                        break;
                                    case 4:// 用地不达标的，取列f11
                                        if (Fubiao)
                                        {
                                            // Two source columns are added before dividing.
                                            // Example: z81 = 12, z84 = 8, z02 = 160 gives 20 * 100
                                            // / 160 = 12.50.
                                            row["f04"] = Math.Round(((dzsumhotnum + dzmkidnum) * 100) / z02, 2);
                                        }
                                        else
                                        {
                                            // The two counts are summed before scaling, so z81 =
                                            // 12, z84 = 8, z02 = 160 gives the same 12.50 here as
                                            // in f04.
                                            row["f11"] = Math.Round(((dzsumhotnum + dzmkidnum) * 100) / z02, 2);
                                        }
                                        break;
                                    case 5:// 中共清缴，取列f14
                                        if (Fubiao)
                                        {
                                            // Example: z73 = 5, z02 = 40 gives 500 / 40 = 12.50.
                                            row["f05"] = Math.Round((dzpartynum * 100) / z02, 2);
                                        }
                                        else
                                        {
                                            // In the appended layout f05 holds this fifth
                                            // indicator, while in the main layout f05 holds the
                                            // second one, so the same column name means different
                                            // figures in the two layouts.
                                            row["f14"] = Math.Round((dzpartynum * 100) / z02, 2);
                                        }
                                        break;
                                    case 6:// 专任独立设置的，取列F17
                                        if (Fubiao)
                                        {
                                            // z20 over the base count. It is the same z20 that is
                                            // subtracted in the second indicator, so the two
                                            // results plus the third term add up to (z03 + z12) *
                                            // 100 / z02.
                                            row["f06"] = Math.Round((dzsumplenum * 100) / z02, 2);
                                        }
                                        else
                                        {
                                            // Last kindergarten column in the main layout; the
                                            // next category starts at f20, 18 columns after f02.
                                            row["f17"] = Math.Round((dzsumplenum * 100) / z02, 2);
                                        }
                                        break;
                                    default:
                                        // j only runs over the values the cases cover, so every
                                        // pass hits exactly one case.
                                        return false;
                                }
                            }
                        }
                    }
                }

                // Each block repeats the same null, empty, xuhao and zero-base checks, so an empty
                // 普通小学 result leaves only its own columns untouched.
                if (zdataa != null && zdataa.Rows.Count != 0)
                {
                    // 普通小学(20)
                    for (int rowNum = 0; rowNum < zdataa.Rows.Count; rowNum++)
                    {
                        // xuhao is compared as text, so a stored value such as "01" or " 1" would
                        // not match and its row would be ignored.
                        if (zdataa.Rows[rowNum]["xuhao"].ToString() == "1")
                        {
                            double z02 = zdataa.Rows[rowNum]["z02"].ToString().Trim() == "" ? 0 : double.Parse(zdataa.Rows[rowNum]["z02"].ToString().Trim());
                            if (z02 == 0) continue;
                            double z03 = zdataa.Rows[rowNum]["z03"].ToString().Trim() == "" ? 0 : double.Parse(zdataa.Rows[rowNum]["z03"].ToString().Trim());
                            double z12 = zdataa.Rows[rowNum]["z12"].ToString().Trim() == "" ? 0 : double.Parse(zdataa.Rows[rowNum]["z12"].ToString().Trim());
                            // sumplenum holds z20 here, the column dzsumplenum held in the first
                            // block.
                            double sumplenum = zdataa.Rows[rowNum]["z20"].ToString().Trim() == "" ? 0 : double.Parse(zdataa.Rows[rowNum]["z20"].ToString().Trim());
                            double blkclanum = zdataa.Rows[rowNum]["z33"].ToString().Trim() == "" ? 0 : double.Parse(zdataa.Rows[rowNum]["z33"].ToString().Trim());
                            double sumhotnum = zdataa.Rows[rowNum]["z81"].ToString().Trim() == "" ? 0 : double.Parse(zdataa.Rows[rowNum]["z81"].ToString().Trim());
                            double mkidnum = zdataa.Rows[rowNum]["z84"].ToString().Trim() == "" ? 0 : double.Parse(zdataa.Rows[rowNum]["z84"].ToString().Trim());
                            double partynum = zdataa.Rows[rowNum]["z73"].ToString().Trim() == "" ? 0 : double.Parse(zdataa.Rows[rowNum]["z73"].ToString().Trim());

                            // Same indicator formulas as the kindergarten block, moved to the
                            // second category's columns: f07 to f12 when appended, f20 to f35 in
                            // the main table.
                            for (int j = 7; j <= 12; j++)
                            {
                                // j runs 7 to 12 here, so the case labels differ from the first
                                // block while the indicators are the same.
                                switch (j)
                                {
                                    case 7:// 这行为全部，取列f7
                                        if (Fubiao)
                                        {
                                            row["f07"] = Math.Round(z02 * 100 / z02, 2);
                                        }
                                        else
                                        {
                                            row["f20"] = Math.Round(z02 * 100 / z02, 2);
                                        }
                                        break;
                                    case 8:// 这行为学前教育专任教师，取列f8
                                        if (Fubiao)
                                        {
                                            // Example: z02 = 400, z03 = 250, z12 = 70, z20 = 20
                                            // gives 300 * 100 / 400 = 75.00.
                                            row["f08"] = Math.Round(((z03 + z12 - sumplenum) * 100) / z02, 2);
                                        }
                                        else
                                        {
                                            row["f23"] = Math.Round(((z03 + z12 - sumplenum) * 100) / z02, 2);
                                        }
                                        break;
                                    case 9:// 建设规划用地，取列f9
                                        if (Fubiao)
                                        {
                                            // Example: z33 = 9, z02 = 400 gives 900 / 400 = 2.25.
                                            row["f09"] = Math.Round((blkclanum * 100) / z02, 2);
                                        }
                                        else
                                        {
                                            row["f26"] = Math.Round((blkclanum * 100) / z02, 2);
                                        }
                                        break;
                                    case 10:// 用地不达标的，取列f10
                                        if (Fubiao)
                                        {
                                            // Example: z81 = 3, z84 = 5, z02 = 400 gives 800 / 400
                                            // = 2.00.
                                            row["f10"] = Math.Round(((sumhotnum + mkidnum) * 100) / z02, 2);
                                        }
                                        else
                                        {
                                            row["f29"] = Math.Round(((sumhotnum + mkidnum) * 100) / z02, 2);
                                        }

                                        break;
                                    case 11:// 中共清缴，取列f11
                                        if (Fubiao)
                                        {
                                            // Example: z73 = 1, z02 = 3 gives 33.333..., rounded
                                            // to 33.33.
                                            row["f11"] = Math.Round((partynum * 100) / z02, 2);
                                        }
                                        else
                                        {
                                            row["f32"] = Math.Round((partynum * 100) / z02, 2);
                                        }

                                        break;
                                    case 12:// 专任独立设置的，取列f12
                                        if (Fubiao)
                                        {
                                            // With the numbers of the second-indicator example,
                                            // z20 = 20 gives 5.00 here, and 75.00 + 5.00 equals
                                            // (250 + 70) * 100 / 400 = 80.00.
                                            row["f12"] = Math.Round((sumplenum * 100) / z02, 2);
                                        }
                                        else
                                        {
                                            row["f35"] = Math.Round((sumplenum * 100) / z02, 2);
                                        }

                                        break;
                                    default:
                                        return false;
                                }
                            }
                        }
                    }
                }


                // Blocks run in a fixed order, so if one category throws, the categories after it
                // are not written while those before it already are.
                if (dtzsumnative != null && dtzsumnative.Rows.Count != 0)
                {
                    // 初中(21)
                    for (int rowNum = 0; rowNum < dtzsumnative.Rows.Count; rowNum++)
                    {
                        if (dtzsumnative.Rows[rowNum]["xuhao"].ToString() == "1")
                        {
                            double z02 = dtzsumnative.Rows[rowNum]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtzsumnative.Rows[rowNum]["z02"].ToString().Trim());
                            if (z02 == 0) continue;
                            double z03 = dtzsumnative.Rows[rowNum]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtzsumnative.Rows[rowNum]["z03"].ToString().Trim());
                            double z12 = dtzsumnative.Rows[rowNum]["z12"].ToString().Trim() == "" ? 0 : double.Parse(dtzsumnative.Rows[rowNum]["z12"].ToString().Trim());
                            // sumplenum again holds z20, as in the 普通小学 block.
                            double sumplenum = dtzsumnative.Rows[rowNum]["z20"].ToString().Trim() == "" ? 0 : double.Parse(dtzsumnative.Rows[rowNum]["z20"].ToString().Trim());
                            double blkclanum = dtzsumnative.Rows[rowNum]["z33"].ToString().Trim() == "" ? 0 : double.Parse(dtzsumnative.Rows[rowNum]["z33"].ToString().Trim());
                            double sumhotnum = dtzsumnative.Rows[rowNum]["z81"].ToString().Trim() == "" ? 0 : double.Parse(dtzsumnative.Rows[rowNum]["z81"].ToString().Trim());
                            double mkidnum = dtzsumnative.Rows[rowNum]["z84"].ToString().Trim() == "" ? 0 : double.Parse(dtzsumnative.Rows[rowNum]["z84"].ToString().Trim());
                            double partynum = dtzsumnative.Rows[rowNum]["z73"].ToString().Trim() == "" ? 0 : double.Parse(dtzsumnative.Rows[rowNum]["z73"].ToString().Trim());

                            // Third category: f13 to f18 when appended, f38 to f53 in the main
                            // table.
                            for (int j = 13; j <= 18; j++)
                            {
                                switch (j)
                                {
                                    case 13:// 这行为全部，取列f13
                                        if (Fubiao)
                                        {
                                            row["f13"] = Math.Round(z02 * 100 / z02, 2);
                                        }
                                        else
                                        {
                                            row["f38"] = Math.Round(z02 * 100 / z02, 2);
                                        }
                                        break;
                                    case 14:// 这行为学前教育专任教师，取列f14
                                        if (Fubiao)
                                        {
                                            // Example: z02 = 80, z03 = 60, z12 = 0, z20 = 70 gives
                                            // -10 * 100 / 80 = -12.50.
                                            row["f14"] = Math.Round(((z03 + z12 - sumplenum) * 100) / z02, 2);
                                        }
                                        else
                                        {
                                            row["f41"] = Math.Round(((z03 + z12 - sumplenum) * 100) / z02, 2);
                                        }
                                        break;
                                    case 15:// 建设规划用地，取列f15
                                        if (Fubiao)
                                        {
                                            // A zero count still gives 0.00 here as long as z02 is
                                            // not zero.
                                            row["f15"] = Math.Round((blkclanum * 100) / z02, 2);
                                        }
                                        else
                                        {
                                            row["f44"] = Math.Round((blkclanum * 100) / z02, 2);
                                        }
                                        break;
                                    case 16:// 用地不达标的，取列f16
                                        if (Fubiao)
                                        {
                                            // Example: z81 = 1, z84 = 2, z02 = 6 gives 300 / 6 =
                                            // 50.00.
                                            row["f16"] = Math.Round(((sumhotnum + mkidnum) * 100) / z02, 2);
                                        }
                                        else
                                        {
                                            row["f47"] = Math.Round(((sumhotnum + mkidnum) * 100) / z02, 2);
                                        }
                                        break;
                                    case 17:// 中共清缴，取列f17
                                        if (Fubiao)
                                        {
                                            // Example: z73 = 2, z02 = 3 gives 66.666..., rounded
                                            // to 66.67.
                                            row["f17"] = Math.Round((partynum * 100) / z02, 2);
                                        }
                                        else
                                        {
                                            row["f50"] = Math.Round((partynum * 100) / z02, 2);
                                        }
                                        break;
                                    case 18:// 专任独立设置的，取列f18
                                        if (Fubiao)
                                        {
                                            // This reuses the z20 value subtracted in f14, so f14
                                            // plus f18 gives (z03 + z12) * 100 / z02, up to the
                                            // rounding of each part.
                                            row["f18"] = Math.Round((sumplenum * 100) / z02, 2);
                                        }
                                        else
                                        {
                                            // f53 is the last main-layout column of this category;
                                            // the fourth category starts at f56.
                                            row["f53"] = Math.Round((sumplenum * 100) / z02, 2);
                                        }
                                        break;
                                    default:
                                        return false;
                                }
                            }
                        }
                    }
                }

                if (dtzsumofParent != null && dtzsumofParent.Rows.Count != 0)
                {
                    // 普通高中(22)
                    for (int rowNum = 0; rowNum < dtzsumofParent.Rows.Count; rowNum++)
                    {
                        if (dtzsumofParent.Rows[rowNum]["xuhao"].ToString() == "1")
                        {
                            double z02 = dtzsumofParent.Rows[rowNum]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtzsumofParent.Rows[rowNum]["z02"].ToString().Trim());
                            if (z02 == 0) continue;
                            double z03 = dtzsumofParent.Rows[rowNum]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtzsumofParent.Rows[rowNum]["z03"].ToString().Trim());
                            double z12 = dtzsumofParent.Rows[rowNum]["z12"].ToString().Trim() == "" ? 0 : double.Parse(dtzsumofParent.Rows[rowNum]["z12"].ToString().Trim());
                            // In this block z20 is read into startnum and z33 into studnum; the
                            // formulas use them where earlier blocks used sumplenum and blkclanum.
                            double startnum = dtzsumofParent.Rows[rowNum]["z20"].ToString().Trim() == "" ? 0 : double.Parse(dtzsumofParent.Rows[rowNum]["z20"].ToString().Trim());
                            double studnum = dtzsumofParent.Rows[rowNum]["z33"].ToString().Trim() == "" ? 0 : double.Parse(dtzsumofParent.Rows[rowNum]["z33"].ToString().Trim());
                            double papernum = dtzsumofParent.Rows[rowNum]["z81"].ToString().Trim() == "" ? 0 : double.Parse(dtzsumofParent.Rows[rowNum]["z81"].ToString().Trim());
                            double heatnum = dtzsumofParent.Rows[rowNum]["z84"].ToString().Trim() == "" ? 0 : double.Parse(dtzsumofParent.Rows[rowNum]["z84"].ToString().Trim());
                            double partnum = dtzsumofParent.Rows[rowNum]["z73"].ToString().Trim() == "" ? 0 : double.Parse(dtzsumofParent.Rows[rowNum]["z73"].ToString().Trim());

                            // Fourth category: f19 to f24 when appended, f56 to f71 in the main
                            // table.
                            for (int j = 19; j <= 24; j++)
                            {
                                switch (j)
                                {
                                    case 19:// 这行为全部，取列f19
                                        if (Fubiao)
                                        {
                                            row["f19"] = Math.Round(z02 * 100 / z02, 2);
                                        }
                                        else
                                        {
                                            row["f56"] = Math.Round(z02 * 100 / z02, 2);
                                        }
                                        break;
                                    case 20:// 这行为学前教育专任教师，取列f20
                                        if (Fubiao)
                                        {
                                            // Example: z02 = 500, z03 = 300, z12 = 100, z20 = 50
                                            // gives 350 * 100 / 500 = 70.00.
                                            row["f20"] = Math.Round(((z03 + z12 - startnum) * 100) / z02, 2);
                                        }
                                        else
                                        {
                                            row["f59"] = Math.Round(((z03 + z12 - startnum) * 100) / z02, 2);
                                        }
                                        break;
                                    case 21:// 建设规划用地，取列f21
                                        if (Fubiao)
                                        {
                                            // Example: z33 = 125, z02 = 500 gives 25.00.
                                            row["f21"] = Math.Round((studnum * 100) / z02, 2);
                                        }
                                        else
                                        {
                                            row["f62"] = Math.Round((studnum * 100) / z02, 2);
                                        }
                                        break;
                                    case 22:// 用地不达标的，取列f22
                                        if (Fubiao)
                                        {
                                            // Here z81 and z84 are held in papernum and heatnum
                                            // and summed before scaling; this is the f22 and f65
                                            // pair from the layout example.
                                            row["f22"] = Math.Round(((papernum + heatnum) * 100) / z02, 2);
                                        }
                                        else
                                        {
                                            row["f65"] = Math.Round(((papernum + heatnum) * 100) / z02, 2);
                                        }
                                        break;
                                    case 23:// 中共清缴，取列f23
                                        if (Fubiao)
                                        {
                                            // Example: z73 = 7, z02 = 500 gives 1.40.
                                            row["f23"] = Math.Round((partnum * 100) / z02, 2);
                                        }
                                        else
                                        {
                                            row["f68"] = Math.Round((partnum * 100) / z02, 2);
                                        }
                                        break;
                                    case 24:// 专任独立设置的，取列f24
                                        if (Fubiao)
                                        {
                                            // With the f20 example, z20 = 50 gives 10.00, and
                                            // 70.00 + 10.00 matches (300 + 100) * 100 / 500 =
                                            // 80.00.
                                            row["f24"] = Math.Round((startnum * 100) / z02, 2);
                                        }
                                        else
                                        {
                                            row["f71"] = Math.Round((startnum * 100) / z02, 2);
                                        }
                                        break;
                                    default:
                                        return false;
                                }
                            }
                        }
                    }
                }

                // The fifth block reuses the fourth block's local names, each read from the same z
                // column.
                if (dtzsumvolunteer != null && dtzsumvolunteer.Rows.Count != 0)
                {
                    // 普通中专(23)
                    for (int rowNum = 0; rowNum < dtzsumvolunteer.Rows.Count; rowNum++)
                    {
                        if (dtzsumvolunteer.Rows[rowNum]["xuhao"].ToString() == "1")
                        {
                            double z02 = dtzsumvolunteer.Rows[rowNum]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtzsumvolunteer.Rows[rowNum]["z02"].ToString().Trim());
                            if (z02 == 0) continue;
                            double z03 = dtzsumvolunteer.Rows[rowNum]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtzsumvolunteer.Rows[rowNum]["z03"].ToString().Trim());
                            double z12 = dtzsumvolunteer.Rows[rowNum]["z12"].ToString().Trim() == "" ? 0 : double.Parse(dtzsumvolunteer.Rows[rowNum]["z12"].ToString().Trim());
                            double startnum = dtzsumvolunteer.Rows[rowNum]["z20"].ToString().Trim() == "" ? 0 : double.Parse(dtzsumvolunteer.Rows[rowNum]["z20"].ToString().Trim());
                            double studnum = dtzsumvolunteer.Rows[rowNum]["z33"].ToString().Trim() == "" ? 0 : double.Parse(dtzsumvolunteer.Rows[rowNum]["z33"].ToString().Trim());
                            double papernum = dtzsumvolunteer.Rows[rowNum]["z81"].ToString().Trim() == "" ? 0 : double.Parse(dtzsumvolunteer.Rows[rowNum]["z81"].ToString().Trim());
                            double heatnum = dtzsumvolunteer.Rows[rowNum]["z84"].ToString().Trim() == "" ? 0 : double.Parse(dtzsumvolunteer.Rows[rowNum]["z84"].ToString().Trim());
                            double partnum = dtzsumvolunteer.Rows[rowNum]["z73"].ToString().Trim() == "" ? 0 : double.Parse(dtzsumvolunteer.Rows[rowNum]["z73"].ToString().Trim());

                            // Fifth category: f25 to f30 when appended, f74 to f89 in the main
                            // table.
                            for (int j = 25; j <= 30; j++)
                            {
                                switch (j)
                                {
                                    case 25:// 这行为全部，取列f25
                                        if (Fubiao)
                                        {
                                            row["f25"] = Math.Round(z02 * 100 / z02, 2);
                                        }
                                        else
                                        {
                                            row["f74"] = Math.Round(z02 * 100 / z02, 2);
                                        }
                                        break;
                                    case 26:// 这行为学前教育专任教师，取列f26
                                        if (Fubiao)
                                        {
                                            // Example: z02 = 50, z03 = 20, z12 = 5, z20 = 0 gives
                                            // 25 * 100 / 50 = 50.00.
                                            row["f26"] = Math.Round(((z03 + z12 - startnum) * 100) / z02, 2);
                                        }
                                        else
                                        {
                                            row["f77"] = Math.Round(((z03 + z12 - startnum) * 100) / z02, 2);
                                        }
                                        break;
                                    case 27:// 建设规划用地，取列f27
                                        if (Fubiao)
                                        {
                                            // Example: z33 = 1, z02 = 50 gives 2.00.
                                            row["f27"] = Math.Round((studnum * 100) / z02, 2);
                                        }
                                        else
                                        {
                                            row["f80"] = Math.Round((studnum * 100) / z02, 2);
                                        }
                                        break;
                                    case 28:// 用地不达标的，取列f28
                                        if (Fubiao)
                                        {
                                            // Example: z81 = 0, z84 = 0 gives 0.00, a written zero
                                            // share rather than an untouched cell.
                                            row["f28"] = Math.Round(((papernum + heatnum) * 100) / z02, 2);
                                        }
                                        else
                                        {
                                            row["f83"] = Math.Round(((papernum + heatnum) * 100) / z02, 2);
                                        }
                                        break;
                                    case 29:// 中共清缴，取列f29
                                        if (Fubiao)
                                        {
                                            // Example: z73 = 1, z02 = 7 gives 14.2857..., rounded
                                            // to 14.29.
                                            row["f29"] = Math.Round((partnum * 100) / z02, 2);
                                        }
                                        else
                                        {
                                            row["f86"] = Math.Round((partnum * 100) / z02, 2);
                                        }
                                        break;
                                    case 30:// 专任独立设置的，取列f30
                                        if (Fubiao)
                                        {
                                            // In the f26 example z20 = 0, so this is 0.00 and f26
                                            // alone equals (z03 + z12) * 100 / z02.
                                            row["f30"] = Math.Round((startnum * 100) / z02, 2);
                                        }
                                        else
                                        {
                                            row["f89"] = Math.Round((startnum * 100) / z02, 2);
                                        }
                                        break;
                                    default:
                                        return false;
                                }
                            }
                        }
                    }
                }

                // Sixth and last block; whatever it writes is the state of the row when
                // GetFXbDataf continues with its remaining steps.
                if (dtzsumenterprise != null && dtzsumenterprise.Rows.Count != 0)
                {
                    // 初等职业教育(24)
                    for (int rowNum = 0; rowNum < dtzsumenterprise.Rows.Count; rowNum++)
                    {
                        if (dtzsumenterprise.Rows[rowNum]["xuhao"].ToString() == "1")
                        {
                            // A zero base here skips this category only; the five earlier blocks
                            // have already written their columns.
                            double z02 = dtzsumenterprise.Rows[rowNum]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtzsumenterprise.Rows[rowNum]["z02"].ToString().Trim());
                            if (z02 == 0) continue;
                            double z03 = dtzsumenterprise.Rows[rowNum]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtzsumenterprise.Rows[rowNum]["z03"].ToString().Trim());
                            double z12 = dtzsumenterprise.Rows[rowNum]["z12"].ToString().Trim() == "" ? 0 : double.Parse(dtzsumenterprise.Rows[rowNum]["z12"].ToString().Trim());
                            double startnum = dtzsumenterprise.Rows[rowNum]["z20"].ToString().Trim() == "" ? 0 : double.Parse(dtzsumenterprise.Rows[rowNum]["z20"].ToString().Trim());
                            double studnum = dtzsumenterprise.Rows[rowNum]["z33"].ToString().Trim() == "" ? 0 : double.Parse(dtzsumenterprise.Rows[rowNum]["z33"].ToString().Trim());
                            double papernum = dtzsumenterprise.Rows[rowNum]["z81"].ToString().Trim() == "" ? 0 : double.Parse(dtzsumenterprise.Rows[rowNum]["z81"].ToString().Trim());
                            double heatnum = dtzsumenterprise.Rows[rowNum]["z84"].ToString().Trim() == "" ? 0 : double.Parse(dtzsumenterprise.Rows[rowNum]["z84"].ToString().Trim());
                            double partnum = dtzsumenterprise.Rows[rowNum]["z73"].ToString().Trim() == "" ? 0 : double.Parse(dtzsumenterprise.Rows[rowNum]["z73"].ToString().Trim());

                            // Sixth category: f31 to f36 when appended, f92 to f107 in the main
                            // table. f107 is the highest column this class writes.
                            for (int j = 31; j <= 36; j++)
                            {
                                switch (j)
                                {
                                    case 31:// 这行为全部，取列f31
                                        if (Fubiao)
                                        {
                                            row["f31"] = Math.Round(z02 * 100 / z02, 2);
                                        }
                                        else
                                        {
                                            row["f92"] = Math.Round(z02 * 100 / z02, 2);
                                        }
                                        break;
                                    case 32:// 这行为学前教育专任教师，取列f32
                                        if (Fubiao)
                                        {
                                            // Example: z02 = 10, z03 = 4, z12 = 4, z20 = 2 gives 6
                                            // * 100 / 10 = 60.00.
                                            row["f32"] = Math.Round(((z03 + z12 - startnum) * 100) / z02, 2);
                                        }
                                        else
                                        {
                                            row["f95"] = Math.Round(((z03 + z12 - startnum) * 100) / z02, 2);
                                        }
                                        break;
                                    case 33:// 建设规划用地，取列f33
                                        if (Fubiao)
                                        {
                                            // Example: z33 = 3, z02 = 10 gives 30.00.
                                            row["f33"] = Math.Round((studnum * 100) / z02, 2);
                                        }
                                        else
                                        {
                                            row["f98"] = Math.Round((studnum * 100) / z02, 2);
                                        }
                                        break;
                                    case 34:// 用地不达标的，取列f34
                                        if (Fubiao)
                                        {
                                            // Example: z81 = 1, z84 = 1, z02 = 10 gives 20.00.
                                            row["f34"] = Math.Round(((papernum + heatnum) * 100) / z02, 2);
                                        }
                                        else
                                        {
                                            row["f101"] = Math.Round(((papernum + heatnum) * 100) / z02, 2);
                                        }
                                        break;
                                    case 35:// 中共清缴，取列f35
                                        if (Fubiao)
                                        {
                                            // Example: z73 = 10, z02 = 10 gives 100.00.
                                            row["f35"] = Math.Round((partnum * 100) / z02, 2);
                                        }
                                        else
                                        {
                                            row["f104"] = Math.Round((partnum * 100) / z02, 2);
                                        }
                                        break;
                                    case 36:// 专任独立设置的，取列f36
                                        if (Fubiao)
                                        {
                                            // With the f32 example, z20 = 2 gives 20.00, and 60.00
                                            // + 20.00 equals (4 + 4) * 100 / 10 = 80.00.
                                            row["f36"] = Math.Round((startnum * 100) / z02, 2);
                                        }
                                        else
                                        {
                                            // f107 is the last column written in the main layout,
                                            // 18 × 5 + 3 × 5 = 105 columns after f02.
                                            row["f107"] = Math.Round((startnum * 100) / z02, 2);
                                        }
                                        break;
                                    default:
                                        return false;
                                }
                            }
                        }
                    }
                }

                // True even when every query came back empty or every base was zero; the
                // percentage columns are then left as they were before the call.
                return true;
            }
            catch (Exception ex)
            {
                // Any parse or column error in any category fails the whole row build. Percentages
                // already written stay in the row, but the caller stops and returns false.
                log.Error("分析表3-2的GetDataJYBandLevel出错！", ex);
                return false;
            }
        }
    }
}
