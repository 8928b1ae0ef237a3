/*
 * Computes one row of per-student funding rates. For each of a fixed set of xuhao codes, it
 * divides funding (z14 plus z13) by a weighted student count built from two queried tables, and it
 * also writes one pooled total. GetFXBData creates the table, picks the main or supplementary
 * filler by Fubiao, and saves the table in DataSave only after a row has been added. Both fillers
 * call GetDataLevel for levels -1 to 2; it chooses a summed or raw query, or hands off to
 * GetDataLevel_XZHZ when xzhz is set, and then passes both tables to GetData. GetData pairs rows
 * by xuhao through GetXuHao, and each step logs failures and returns false.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace IxvoLia.View.Analysis
{
    /// <summary>
    /// 分析表8-2 生均公用经费
    /// </summary>
    public class Table82Report : FXBBase
    {
        /// <summary>
        /// Passes every argument to the base constructor unchanged and does no work of its own.
        /// </summary>
        public Table82Report(string dqdm, string dqmc, int levelnumber,
            int num, int numlastyear,
            string tablenamelastyear, string tablename, string schooldif, bool fubiao)
            : base(dqdm, dqmc, levelnumber, num, numlastyear, tablenamelastyear, tablename, schooldif, fubiao)
        {

        }

        /// <summary>
        /// Builds a single-row table stored under the key "&lt;Tablename&gt;$empty". Fubiao selects
        /// the supplementary layout, which has no last-year or in-table columns. Any failure
        /// returns false, and nothing is saved for this report.
        /// </summary>
        public override bool GetFXBData()
        {
            // Any exception from creating, filling or saving the table lands in the catch below,
            // so callers only ever see true or false.
            try
            {
                // dt starts null and is assigned through CreateTable's out parameter. The same
                // Tablename-based key is reused for DataSave below, so the created table and the
                // saved key always match.
                System.Data.DataTable dt = null;
                // The table must exist before either filler runs, because both add their row to it
                // through the ref parameter.
                CreateTable(Tablename + "$empty", Num, out  dt);
                // GetData reads Fubiao again to pick its column names, so the filler chosen here
                // and the columns it writes follow the same flag.
                if (Fubiao)
                {
                    if (!GetFXbDataf8f(ref dt))
                    {
                        // Returning here leaves the freshly created table unsaved; it is simply
                        // dropped along with any partial work.
                        return false;
                    }
                }
                else
                {
                    if (!GetFXbDataf8(ref dt))
                    {
                        // Same early exit for the main layout: the table is discarded and nothing
                        // reaches DataSave.
                        return false;
                    }
                }

                // The table is saved only after its row has been filled and added, so a failed
                // fill leaves DataSave without this key.
                DataSave.Add(Tablename + "$empty", dt);
                // True means the filler added its row and the table is now stored under the $empty
                // key.
                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so a caller cannot tell a thrown error
                // from a plain false returned by a filler.
                log.Error("分析表8-2的GetFXBData方法出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// Main-table row. Step order matters. Last year's figures go in first. The level figures
        /// come next. In-table values are read after that, and CompleteRow runs last so it sees
        /// every column already filled.
        /// </summary>
        private bool GetFXbDataf8(ref System.Data.DataTable fxbdt)
        {
            try
            {
                // NewRow only shapes the row to the table's columns. The row is not part of the
                // table until Rows.Add at the end, so every early return leaves the table without
                // it.
                System.Data.DataRow row = fxbdt.NewRow();
                row["dqdm"] = DQDM;
                // LevelNumber is stored in levelnum and also drives the switch below, so the
                // stored level always matches the path used to fetch the figures.
                row["levelnum"] = LevelNumber;
                // lsjbdm is 2 for the national code "00" and 3 for every other region code.
                if (DQDM == "00")
                {
                    row["lsjbdm"] = 2;
                }
                else
                {
                    row["lsjbdm"] = 3;
                }

                //去年数据
                if (!xzhz || DQDM != "00")
                {
                    // Under xzhz, the national row skips last year's figures; all other rows take
                    // them.
                    GetDataFromLastYear(row);
                }

                // Level -1 asks GetDataLevel for summed columns. Levels 0 to 2 ask for raw
                // columns. Any other level adds no spending figures, but the row is still
                // completed and added.
                switch (LevelNumber)
                {
                    case -1:
                        // Passing false makes GetDataLevel query summed columns, but only when
                        // xzhz is off; with xzhz on, the flag is ignored.
                        if (!GetDataLevel(row, false))
                        {
                            // The unfinished row is abandoned here, and GetFXBData then returns
                            // false without saving the table.
                            return false;
                        }
                        break;
                    // Levels 0, 1 and 2 share one path. Nothing in this method tells them apart
                    // beyond the stored levelnum.
                    case 0:
                    case 1:
                    case 2:
                        // Passing true selects the raw, unsummed columns, again only when xzhz is
                        // off.
                        if (!GetDataLevel(row, true))
                        {
                            return false;
                        }
                        break;
                }

                //从本表取数据
                GetDataInTable(row);
                //计算未加行总
                CompleteRow(row, Num);
                // The row is added only after CompleteRow, so the table never holds a half-filled
                // row.
                fxbdt.Rows.Add(row);
                // True tells GetFXBData that the row is in the table and the table can be saved.
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表8-2的GetFXbDataf8方法出错！", ex);
                // Exceptions from GetDataFromLastYear, GetDataInTable or CompleteRow also end
                // here. The row may be partly filled at that point, but it was never added to the
                // table.
                return false;
            }
        }
        /// <summary>
        /// 分析表8-2附表
        /// </summary>
        private bool GetFXbDataf8f(ref System.Data.DataTable fxbdt)
        {
            try
            {
                // Builds the supplementary row. It sets the same identifying columns and runs the
                // same level switch as the main row, but it has no last-year step and no
                // GetDataInTable read, so only the level figures and CompleteRow fill it.
                System.Data.DataRow row = fxbdt.NewRow();
                row["dqdm"] = DQDM;
                row["levelnum"] = LevelNumber;
                if (DQDM == "00")
                {
                    row["lsjbdm"] = 2;
                }
                else
                {
                    row["lsjbdm"] = 3;
                }
                // Levels outside -1 to 2 skip every spending column here too. The row still goes
                // through CompleteRow and is added.
                switch (LevelNumber)
                {
                    case -1:
                        if (!GetDataLevel(row, false))
                        {
                            return false;
                        }
                        break;
                    case 0:
                    case 1:
                    case 2:
                        if (!GetDataLevel(row, true))
                        {
                            return false;
                        }
                        break;
                }

                //计算未加行总
                CompleteRow(row, Num);
                // As in the main row, the row is added only after CompleteRow, so a failure at any
                // earlier step leaves the table without this row.
                fxbdt.Rows.Add(row);
                return true;
            }
            catch (Exception ex)
            {
                // Logged and reported as false; GetFXBData then skips saving the table.
                log.Error("分析表8-2的GetFXbDataf8f方法出错！", ex);
                return false;
            }
        }
        /// <summary>
        /// 计算分析表8-2
        /// </summary>
        /// <param name="row"></param>
        /// <param name="flag"></param>
        private bool GetDataLevel(System.Data.DataRow row, bool flag)
        {
            try
            {
                // With xzhz set, the flag from the caller plays no part: GetDataLevel_XZHZ chooses
                // summed or raw columns by DQDM instead.
                if (xzhz)
                {
                    return GetDataLevel_XZHZ(row);
                }
                else
                {
                    #region 获取数据
                    // These codes must match the case labels in GetData exactly. Any other xuhao
                    // returned makes GetData fail through its default branch.
                    List<string> codelist = new List<string>();
                    // The list holds fifteen codes. Codes 9 and 12 only feed the pooled total in
                    // GetData, code 10 feeds it and also writes a column, and each of the rest
                    // writes exactly one column.
                    codelist.Add("3");
                    codelist.Add("4");
                    codelist.Add("5");
                    codelist.Add("8");
                    codelist.Add("9");
                    codelist.Add("10");
                    codelist.Add("12");
                    codelist.Add("16");
                    codelist.Add("17");
                    codelist.Add("18");
                    codelist.Add("19");
                    codelist.Add("22");
                    codelist.Add("23");
                    codelist.Add("28");
                    codelist.Add("29");

                    // If a query returns null, GetData treats that table as holding no data rather
                    // than failing, and writes only a zero grand total.
                    System.Data.DataTable dt4jc_2 = null;
                    System.Data.DataTable dt5_2 = null;
                    if (flag)
                    {
                        // Both calls use the same code list, so the two tables can be paired row
                        // by row in GetData.
                        dt4jc_2 = dalfxb.SelectDataMulLine(var_z4jc_2_var, "xuhao,z14,z13", DQDM, codelist);
                        // dt5_2 supplies xuhao and the four student-count columns, and dt4jc_2
                        // supplies the two funding columns. GetData requires both to return the
                        // same number of rows.
                        dt5_2 = dalfxb.SelectDataMulLine(var_z5_2_var, "xuhao,z16,z17,z20,z21", DQDM, codelist);
                    }
                    else
                    {
                        // Summed columns keep their original names through the aliases, because
                        // GetData reads them by name.
                        dt4jc_2 = dalfxb.SelectDataMulLine(var_z4jc_2_var, "xuhao,sum(z14) as z14 ,sum(z13) as z13 ", DQDM, codelist);
                        dt5_2 = dalfxb.SelectDataMulLine(var_z5_2_var, "xuhao,sum(z16) as z16,sum(z17) as z17,sum(z20) as z20,sum(z21) as z21", DQDM, codelist);
                    }
                    #endregion
                    // GetData writes straight into row, so on false some columns may already hold
                    // values; the callers then discard the whole row.
                    if (GetData(dt4jc_2, dt5_2, row))
                    {
                        return true;
                    }
                    return false;
                }
                return true;
            }
            catch(Exception ex)
            {
                // Query errors thrown by SelectDataMulLine land here and are reported as false.
                log.Error("分析表8-2的GetDataLevel方法出错",ex);
                return false;
            }
        }
        /// <summary>
        /// 计算公用经费数据
        /// </summary>
        /// <param name="dt4jc_2"></param>
        /// <param name="dt5_2"></param>
        /// <param name="row"></param>
        private bool GetData(System.Data.DataTable dt4jc_2, System.Data.DataTable dt5_2, System.Data.DataRow row)
        {
            // Every write goes into row in place. A false return can leave part of row filled,
            // which is why the callers drop the row whenever this returns false.
            try
            {
                #region 变量
                //小学
                double xx_cst = 0; //财政投入 
                double xx_others = 0; //其他收入
                double xx_base = 0;  // 学生数
                //初中小计
                double czxj_cst = 0; //财政投入 
                double czxj_others = 0; //其他收入
                double czxj_base = 0;  // 学生数
                //初中
                double cz_cst = 0; //财政投入 
                double cz_others = 0; //其他收入
                double cz_base = 0;  // 学生数

                // szhml is the student-count base for the grand total. zje is the funding for the
                // same rows.
                double szhml = 0;//生质量指标的各项总和
                double zje = 0;//投入的各项总和
                #endregion
                // If either table is null or empty, the loop is skipped. No per-code column is
                // written, szhml stays 0, and the grand-total column gets 0 while the method still
                // returns true.
                if (dt5_2 != null && dt5_2.Rows.Count > 0 && dt4jc_2 != null && dt4jc_2.Rows.Count > 0)
                {
                    // These locals are overwritten on every pass. Only the three total groups
                    // carry anything from one xuhao to the next.
                    string xuhao = string.Empty;//序号
                    double z14 = 0;//财政投入
                    double z13 = 0;//其他收入
                    double z16 = 0;////本期期末学生数
                    double z17 = 0;////上期末学生数
                    double z20 = 0;//本期折算期末学生数          
                    double z21 = 0;//上期折算期初学生数
                    double xs = 0;  // 学生数

                    // Rows are paired by xuhao, so the two tables must have the same row count. A
                    // mismatch fails the whole row rather than pairing the wrong rows.
                    if (dt5_2.Rows.Count != dt4jc_2.Rows.Count)
                    {
                        return false;
                    }
                    for (int i = 0; i < dt4jc_2.Rows.Count; i++)
                    {
                        #region 获取数据
                        // The row's xuhao is taken from dt5_2. Funding values are read from the
                        // dt4jc_2 row that carries the same xuhao.
                        xuhao = dt5_2.Rows[i]["xuhao"].ToString();
                        // The funding row is looked up by xuhao instead of being assumed to sit at
                        // index i, so the two tables need not list their codes in the same order.
                        int s = GetXuHao(i, dt4jc_2, xuhao);
                        // A 0 from GetXuHao means either a match at row 0 or no match at all, and
                        // rechecking row 0 separates the two. Example: for xuhao "12" with no
                        // funding row, GetXuHao returns 0; row 0 holds "3", so the whole row
                        // fails.
                        if (s == 0 && dt4jc_2.Rows[0]["xuhao"].ToString() != xuhao)
                        {
                            return false;
                        }
                        // -1 means row i of dt4jc_2 already carries this xuhao, so the same index
                        // is used for both tables.
                        if (s == -1)
                        {
                            s = i;
                        }
                        // Blank cells count as 0. Any other text that is not numeric makes
                        // double.Parse throw, and the catch below turns that into false.
                        z14 = dt4jc_2.Rows[s]["z14"].ToString().Trim() == "" ? 0 : double.Parse(dt4jc_2.Rows[s]["z14"].ToString().Trim());
                        // Only z14 and z13 come from the matched row s. The four student counts
                        // come from row i of dt5_2, whose xuhao also picks the case below.
                        z13 = dt4jc_2.Rows[s]["z13"].ToString().Trim() == "" ? 0 : double.Parse(dt4jc_2.Rows[s]["z13"].ToString().Trim());
                        z16 = dt5_2.Rows[i]["z16"].ToString().Trim() == "" ? 0 : double.Parse(dt5_2.Rows[i]["z16"].ToString().Trim());
                        z17 = dt5_2.Rows[i]["z17"].ToString().Trim() == "" ? 0 : double.Parse(dt5_2.Rows[i]["z17"].ToString().Trim());
                        z20 = dt5_2.Rows[i]["z20"].ToString().Trim() == "" ? 0 : double.Parse(dt5_2.Rows[i]["z20"].ToString().Trim());
                        z21 = dt5_2.Rows[i]["z21"].ToString().Trim() == "" ? 0 : double.Parse(dt5_2.Rows[i]["z21"].ToString().Trim());
                        // The converted student count weights the period-end change by 8/12 and
                        // the converted-count change by 4/12. Example: z16 - z17 = 600 and z20 -
                        // z21 = 300 give (4800 + 1200) / 12 = 500 students. Funding of 1,000,000
                        // then gives 2000.00 per student.
                        xs = (8 * (z16 - z17) + 4 * (z20 - z21)) / 12;
                        #endregion
                        //根据序号，填入结果集
                        switch (xuhao)
                        {
                            // Every case below follows the same pattern. When both funding and the
                            // student base are nonzero, the column gets the rounded quotient; in
                            // every other case it gets 0. The supplementary and main layouts use
                            // different columns for the same xuhao.
                            case "3":
                                #region 小学小计
                                // A zero student base with nonzero funding writes 0 rather than
                                // dividing, because a double division by zero would give Infinity
                                // or NaN.
                                if (z14 + z13 != 0)
                                {
                                    if (xs == 0)
                                    {
                                        // Code 3 writes f01 in the supplementary layout and f02 in
                                        // the main one.
                                        if (Fubiao)
                                        {
                                            row["f01"] = 0;
                                        }
                                        else
                                        {
                                            row["f02"] = 0;
                                        }
                                    }
                                    else
                                    {
                                        if (Fubiao)
                                        {
                                            // Math.Round with two digits uses the default midpoint
                                            // rule, so a value lying exactly halfway rounds to the
                                            // even digit.
                                            row["f01"] = Math.Round((z14 + z13) / xs, 2);
                                        }
                                        else
                                        {
                                            row["f02"] = Math.Round((z14 + z13) / xs, 2);
                                        }
                                    }

                                }
                                else
                                {
                                    // Zero funding writes 0 even when the student base is nonzero,
                                    // so every code that appears always sets its column.
                                    if (Fubiao)
                                    {
                                        row["f01"] = 0;
                                    }
                                    else
                                    {
                                        row["f02"] = 0;
                                    }                                    
                                }
                                #endregion                                
                                break;
                            case "4":
                                #region 小学：普通小学
                                // Code 4 uses f02 in the supplementary layout and f05 in the main
                                // one. Main columns step by three (f02, f05, f08 and so on) and
                                // supplementary columns step by one. Within either layout no two
                                // codes share a column, so the order of rows does not change the
                                // result.
                                if (z14 + z13 != 0)
                                {
                                    if (xs == 0)
                                    {
                                        if (Fubiao)
                                        {
                                            row["f02"] = 0;
                                        }
                                        else
                                        {
                                            row["f05"] = 0;
                                        }
                                    }
                                    else
                                    {
                                        if (Fubiao)
                                        {
                                            row["f02"] = Math.Round((z14 + z13) / xs, 2);
                                        }
                                        else
                                        {
                                            row["f05"] = Math.Round((z14 + z13) / xs, 2);
                                        }
                                    }
                                }
                                else
                                {
                                    if (Fubiao)
                                    {
                                        row["f02"] = 0;
                                    }
                                    else
                                    {
                                        row["f05"] = 0;
                                    }                                    
                                }
                                #endregion                                
                                break;
                            case "5":
                                #region 小学：教学点
                                // Code 5 uses f03 in the supplementary layout and f08 in the main
                                // one.
                                if (z14 + z13 != 0)
                                {
                                    if (xs == 0)
                                    {
                                        if (Fubiao)
                                        {
                                            row["f03"] = 0;
                                        }
                                        else
                                        {
                                            row["f08"] = 0;
                                        }
                                    }
                                    else
                                    {
                                        if (Fubiao)
                                        {
                                            row["f03"] = Math.Round((z14 + z13) / xs, 2);
                                        }
                                        else
                                        {
                                            row["f08"] = Math.Round((z14 + z13) / xs, 2);
                                        }
                                    }
                                }
                                else
                                {
                                    if (Fubiao)
                                    {
                                        row["f03"] = 0;
                                    }
                                    else
                                    {
                                        row["f08"] = 0;
                                    } 
                                }
                                #endregion                                
                                break;
                            case "8":
                                #region 小学：特殊教育学校
                                // Code 8 uses f04 in the supplementary layout and f11 in the main
                                // one.
                                if (z14 + z13 != 0)
                                {
                                    if (xs == 0)
                                    {
                                        if (Fubiao)
                                        {
                                            row["f04"] = 0;
                                        }
                                        else
                                        {
                                            row["f11"] = 0;
                                        }
                                    }
                                    else
                                    {
                                        if (Fubiao)
                                        {
                                            row["f04"] = Math.Round((z14 + z13) / xs, 2);
                                        }
                                        else
                                        {
                                            row["f11"] = Math.Round((z14 + z13) / xs, 2);
                                        }
                                    }
                                }
                                else
                                {
                                    if (Fubiao)
                                    {
                                        row["f04"] = 0;
                                    }
                                    else
                                    {
                                        row["f11"] = 0;
                                    }
                                }
                                #endregion                                
                                break;
                            // Code 9 writes no column of its own. It only feeds the grand total
                            // below.
                            case "9":
                                // Code 9's funding and base are kept for the pooled total. A
                                // second row with code 9 would replace these values, not add to
                                // them, because they are assigned rather than summed.
                                xx_cst = z14;
                                xx_others = z13;
                                xx_base = xs;
                                break;
                            case "10":
                                #region 初中：小计
                                // Code 10 writes its own column and also feeds the grand total.
                                czxj_cst = z14;
                                czxj_others = z13;
                                czxj_base = xs;
                                // Code 10 uses f06 in the supplementary layout and f17 in the main
                                // one. Its values saved above count toward the total even when its
                                // own column is 0.
                                if (z14 + z13 != 0)
                                {
                                    if (xs == 0)
                                    {
                                        if (Fubiao)
                                        {
                                            row["f06"] = 0;
                                        }
                                        else
                                        {
                                            row["f17"] = 0;
                                        }
                                    }
                                    else
                                    {
                                        if (Fubiao)
                                        {
                                            row["f06"] = Math.Round((z14 + z13) / xs, 2);
                                        }
                                        else
                                        {
                                            row["f17"] = Math.Round((z14 + z13) / xs, 2);
                                        }
                                    }
                                }
                                else
                                {
                                    if (Fubiao)
                                    {
                                        row["f06"] = 0;
                                    }
                                    else
                                    {
                                        row["f17"] = 0;
                                    }
                                }
                                #endregion
                                break;
                            case "12":
                                // Code 12 writes no column of its own. It only feeds the grand
                                // total.
                                cz_cst = z14;
                                cz_others = z13;
                                cz_base = xs;
                                break;
                            case "16":
                                #region 初中：普通初中
                                // Code 16 uses f07 in the supplementary layout and f20 in the main
                                // one.
                                if (z14 + z13 != 0)
                                {
                                    if (xs == 0)
                                    {
                                        if (Fubiao)
                                        {
                                            row["f07"] = 0;
                                        }
                                        else
                                        {
                                            row["f20"] = 0;
                                        }
                                    }
                                    else
                                    {
                                        if (Fubiao)
                                        {
                                            row["f07"] = Math.Round((z14 + z13) / xs, 2);
                                        }
                                        else
                                        {
                                            row["f20"] = Math.Round((z14 + z13) / xs, 2);
                                        }
                                    }
                                }
                                else
                                {
                                    if (Fubiao)
                                    {
                                        row["f07"] = 0;
                                    }
                                    else
                                    {
                                        row["f20"] = 0;
                                    }
                                }
                                #endregion
                                break;
                            case "17":
                                #region 初中：职业初中
                                // Code 17 uses f08 in the supplementary layout and f23 in the main
                                // one. Code 5's f08 belongs to the main layout, so the two codes
                                // never write the same cell in one row.
                                if (z14 + z13 != 0)
                                {
                                    if (xs == 0)
                                    {
                                        if (Fubiao)
                                        {
                                            row["f08"] = 0;
                                        }
                                        else
                                        {
                                            row["f23"] = 0;
                                        }
                                    }
                                    else
                                    {
                                        if (Fubiao)
                                        {
                                            row["f08"] = Math.Round((z14 + z13) / xs, 2);
                                        }
                                        else
                                        {
                                            row["f23"] = Math.Round((z14 + z13) / xs, 2);
                                        }
                                    }
                                }
                                else
                                {
                                    if (Fubiao)
                                    {
                                        row["f08"] = 0;
                                    }
                                    else
                                    {
                                        row["f23"] = 0;
                                    }
                                }
                                #endregion
                                break;
                            case "18":
                                #region 初中：初级中学附设职业班（部）
                                // Code 18 uses f09 in the supplementary layout and f26 in the main
                                // one.
                                if (z14 + z13 != 0)
                                {
                                    if (xs == 0)
                                    {
                                        if (Fubiao)
                                        {
                                            row["f09"] = 0;
                                        }
                                        else
                                        {
                                            row["f26"] = 0;
                                        }
                                    }
                                    else
                                    {
                                        if (Fubiao)
                                        {
                                            row["f09"] = Math.Round((z14 + z13) / xs, 2);
                                        }
                                        else
                                        {
                                            row["f26"] = Math.Round((z14 + z13) / xs, 2);
                                        }
                                    }

                                }
                                else
                                {
                                    if (Fubiao)
                                    {
                                        row["f09"] = 0;
                                    }
                                    else
                                    {
                                        row["f26"] = 0;
                                    }
                                }

                                #endregion
                                break;
                            case "19":
                                #region 初中：完全中学中学部
                                // Code 19 uses f10 in the supplementary layout and f29 in the main
                                // one.
                                if (z14 + z13 != 0)
                                {
                                    if (xs == 0)
                                    {
                                        if (Fubiao)
                                        {
                                            row["f10"] = 0;
                                        }
                                        else
                                        {
                                            row["f29"] = 0;
                                        }
                                        
                                    }
                                    else
                                    {
                                        if (Fubiao)
                                        {
                                            row["f10"] = Math.Round((z14 + z13) / xs, 2);
                                        }
                                        else
                                        {
                                            row["f29"] = Math.Round((z14 + z13) / xs, 2);
                                        }
                                    }
                                }
                                else
                                {
                                    if (Fubiao)
                                    {
                                        row["f10"] = 0;
                                    }
                                    else
                                    {
                                        row["f29"] = 0;
                                    }
                                }
                                #endregion
                                break;
                            case "22":
                                #region 初中：民办初中
                                // Code 22 uses f11 in the supplementary layout and f32 in the main
                                // one.
                                if (z14 + z13 != 0)
                                {
                                    if (xs == 0)
                                    {
                                        if (Fubiao)
                                        {
                                            row["f11"] = 0;
                                        }
                                        else
                                        {
                                            row["f32"] = 0;
                                        }
                                    }
                                    else
                                    {
                                        if (Fubiao)
                                        {
                                            row["f11"] = Math.Round((z14 + z13) / xs, 2);
                                        }
                                        else
                                        {
                                            row["f32"] = Math.Round((z14 + z13) / xs, 2);
                                        }
                                    }
                                    
                                }
                                else
                                {
                                    if (Fubiao)
                                    {
                                        row["f11"] = 0;
                                    }
                                    else
                                    {
                                        row["f32"] = 0;
                                    }
                                }
                                #endregion
                                break;
                            case "23":
                                #region 初中：特殊教育学校
                                // Code 23 uses f12 in the supplementary layout and f35 in the main
                                // one.
                                if (z14 + z13 != 0)
                                {
                                    if (xs == 0)
                                    {
                                        if (Fubiao)
                                        {
                                            row["f12"] = 0;
                                        }
                                        else
                                        {
                                            row["f35"] = 0;
                                        }
                                    }
                                    else
                                    {
                                        if (Fubiao)
                                        {
                                            row["f12"] = Math.Round((z14 + z13) / xs, 2);
                                        }
                                        else
                                        {
                                            row["f35"] = Math.Round((z14 + z13) / xs, 2);
                                        }
                                    }
                                }
                                else
                                {
                                    if (Fubiao)
                                    {
                                        row["f12"] = 0;
                                    }
                                    else
                                    {
                                        row["f35"] = 0;
                                    }
                                }
                                #endregion
                                break;
                            case "28":
                                #region 初中：十二年一贯制学校
                                // Code 28 uses f13 in the supplementary layout and f38 in the main
                                // one.
                                if (z14 + z13 != 0)
                                {
                                    if (xs == 0)
                                    {
                                        if (Fubiao)
                                        {
                                            row["f13"] = 0;
                                        }
                                        else
                                        {
                                            row["f38"] = 0;
                                        }
                                    }
                                    else
                                    {
                                        if (Fubiao)
                                        {
                                            row["f13"] = Math.Round((z14 + z13) / xs, 2);
                                        }
                                        else
                                        {
                                            row["f38"] = Math.Round((z14 + z13) / xs, 2);
                                        }
                                    }
                                    
                                }
                                else
                                {
                                    if (Fubiao)
                                    {
                                        row["f13"] = 0;
                                    }
                                    else
                                    {
                                        row["f38"] = 0;
                                    }
                                }
                                #endregion
                                break;
                            case "29":
                                #region 初中：九年一贯制学校七至九年级
                                // Code 29 uses f14 in the supplementary layout and f41 in the main
                                // one. Main f14 holds the grand total, but that belongs to the
                                // other layout, so there is no clash.
                                if (z14 + z13 != 0)
                                {
                                    if (xs == 0)
                                    {
                                        if (Fubiao)
                                        {
                                            row["f14"] = 0;
                                        }
                                        else
                                        {
                                            row["f41"] = 0;
                                        }
                                    }
                                    else
                                    {
                                        if (Fubiao)
                                        {
                                            row["f14"] = Math.Round((z14 + z13) / xs, 2);
                                        }
                                        else
                                        {
                                            row["f41"] = Math.Round((z14 + z13) / xs, 2);
                                        }
                                    }
                                }
                                else
                                {
                                    if (Fubiao)
                                    {
                                        row["f14"] = 0;
                                    }
                                    else
                                    {
                                        row["f41"] = 0;
                                    }
                                }
                                #endregion
                                break;
                            // Any xuhao outside the expected codes aborts the row.
                            default:
                                // This exits before the pooled total is computed, so no total
                                // column is written on this path, while earlier codes' columns
                                // stay set in row.
                                return false;

                        }
                    }
                }

                // The grand total pools codes 9, 10 and 12 before dividing, so it is a weighted
                // rate, not an average of rates. Example: 300,000 over 100 students plus 500,000
                // over 300 students gives 800,000 / 400 = 2000.00.
                szhml = xx_base + czxj_base + cz_base;
                zje = xx_cst + xx_others + czxj_cst + czxj_others + cz_cst + cz_others;

                //中小学总计
                if (szhml != 0)
                {
                    if (Fubiao)
                    {
                        // The supplementary total goes in f05 and the main total in f14, and no
                        // per-code column in the same layout uses those names.
                        row["f05"] = Math.Round(zje / szhml, 2);
                    }
                    else
                    {
                        row["f14"] = Math.Round(zje / szhml, 2);
                    }
                }
                else
                {
                    if (Fubiao)
                    {
                        row["f05"] = 0;
                    }
                    else
                    {
                        row["f14"] = 0;
                    }
                }
                // Reaching here means every row matched a known code and the total has been
                // written.
                return true;
            }
            catch (Exception ex)
            {
                // Parse errors from the value columns and index errors rethrown by GetXuHao are
                // all logged here and turned into false.
                log.Error("分析表生成公式f8_2的GetData方法出错", ex);
                return false;
            }
        }

        /// <summary>
        /// Returns -1 when row i of dt already carries No. Otherwise it returns the index of the
        /// first row carrying No. When no row carries No, the result is 0.
        /// </summary>
        private int GetXuHao(int i, System.Data.DataTable dt, string No)
        {
            try
            {
                // Precondition: i must be a valid row index of dt. GetData meets it because it
                // loops over dt4jc_2 and has already checked that both tables have the same row
                // count.
                if (dt.Rows[i]["xuhao"].ToString() != No)
                {
                    // num starts at 0, so no match and a match at row 0 give the same result.
                    // GetData tells them apart by rechecking row 0.
                    int num = 0;
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        // The comparison is an exact, case-sensitive string match on the xuhao
                        // text, so a padded value such as " 3" would not match "3".
                        if (dt.Rows[j]["xuhao"].ToString() == No)
                        {
                            num = j;
                            // Pushing j past the row count ends the scan, so the first match wins.
                            j = dt.Rows.Count + 1;
                        }
                    }
                    return num;
                }
                // -1 signals the fast path: the row at the caller's own index already matches, so
                // no scan was needed.
                return -1;
            }
            catch(Exception ex)
            {
                log.Error("分析表8-2的GetXuHao方法出错！", ex);
                // The exception is rethrown after logging so the caller's catch decides the
                // result.
                throw;
            }
        }

        /// <summary>
        /// 计算县级汇总的分析表8-2
        /// </summary>
        /// <param name="row"></param>
        private bool GetDataLevel_XZHZ(System.Data.DataRow row)
        {
            // Takes no level flag; the choice between summed and raw columns depends on DQDM
            // alone.
            try
            {
                #region
                List<string> codelist = new List<string>();
                // This list must stay identical to the one in GetDataLevel and to GetData's cases.
                // A code added here without a matching case makes GetData return false.
                codelist.Add("3");
                codelist.Add("4");
                codelist.Add("5");
                codelist.Add("8");
                codelist.Add("9");
                codelist.Add("10");
                codelist.Add("12");
                codelist.Add("16");
                codelist.Add("17");
                codelist.Add("18");
                codelist.Add("19");
                codelist.Add("22");
                codelist.Add("23");
                codelist.Add("28");
                codelist.Add("29");

                System.Data.DataTable dt4jc_2 = null;
                System.Data.DataTable dt5_2 = null;

                // For DQDM "00", both queries use DQDM_list with summed, aliased columns. Any
                // other DQDM is queried alone with raw columns, and both forms keep the column
                // names GetData reads.
                if (DQDM == "00")
                {
                    dt4jc_2 = dalfxb.SelectDataMulLine(var_z4jc_2_var, "xuhao,sum(z14) as z14 ,sum(z13) as z13 ", DQDM_list, codelist);
                    dt5_2 = dalfxb.SelectDataMulLine(var_z5_2_var, "xuhao,sum(z16) as z16,sum(z17) as z17,sum(z20) as z20,sum(z21) as z21", DQDM_list, codelist);
                }
                else
                {
                    // Whichever branch ran, both tables go through the same row-count check and
                    // xuhao pairing in GetData.
                    dt4jc_2 = dalfxb.SelectDataMulLine(var_z4jc_2_var, "xuhao,z14 ,z13 ", DQDM, codelist);
                    dt5_2 = dalfxb.SelectDataMulLine(var_z5_2_var, "xuhao,z16,z17,z20,z21", DQDM, codelist);
                }
                #endregion
                // The result of GetData is returned here.
                if (GetData(dt4jc_2, dt5_2, row))
                {
                    return true;
                }
                return false;
            }
            catch(Exception ex)
            {
                // Failures here, including query errors, are logged and turned into false, just as
                // in GetDataLevel.
                log.Error("分析表8-2的GetDataLevel_XZHZ方法出错！",ex);
                return false;
            }
        }
    }
}
