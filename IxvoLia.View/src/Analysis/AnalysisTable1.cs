/*
 * Builds one analysis table as a DataTable under the key Tablename + "$empty" and stores it in
 * DataSave. GetFXBData makes a row for DQDM and fills its last-year columns through
 * GetDataFromLastYear, or the summing GetDataFromLastYear_xzhz. It then picks a current-year
 * method by LevelNumber and derives the remaining columns in GetDataInTable before CompleteRow.
 * Most current-year methods compare an indicator table (var_z1_var, limited to xuhao 2 and 4, or 4
 * alone) with a totals table chosen by level, writing ratios ×100 into f02/f05 and values ×0.001
 * into f08/f11. When xzhz is set, each level delegates to an _xzhz variant that sums over
 * DQDM_list for DQDM "00". Methods with a try block log and return false; the others let
 * exceptions reach GetFXBData's handler.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace IxvoLia.View.Analysis
{
    /// <summary>
    /// Inherits from FXBBase the fields DQDM, DQDM_list, LevelNumber, xzhz, Num, Numlastyear and
    /// Tablename, the data object dalfxb, the table-name fields such as var_z1_var, the logger and
    /// the DataSave collection that the methods below read or fill.
    /// </summary>
    public class AnalysisTable1 : FXBBase
    {
        #region 构造函数
        /// <summary>
        /// 单表构造函数
        /// </summary>
        public AnalysisTable1(string dqdm, string dqmc, int levelnumber, int num, int numlastyear, string tablename, string tablenamelastyear, string schooldif, bool fubiao)
            : base(dqdm, dqmc, levelnumber, num, numlastyear, tablename, tablenamelastyear, schooldif, fubiao)
        {
        }
        #endregion
        /// <summary>
        /// Returns true only after the filled table has been stored in DataSave. It returns false
        /// when any step reports failure or throws, and in that case nothing is stored for this
        /// table name.
        /// </summary>
        public override bool GetFXBData()
        {
            try
            {
                System.Data.DataTable dtEmptyTable;
                // CreateTable builds the empty table with Num columns under this key, and the same
                // key is used when the table is saved at the end.
                CreateTable(Tablename + "$empty", Num, out dtEmptyTable);
                DataRow current = dtEmptyTable.NewRow();
                current["dqdm"] = this.DQDM;
                current["levelnum"] = this.LevelNumber;
                // lsjbdm marks the row kind. An ordinary row gets 3; for DQDM "00" outside xzhz
                // mode the row becomes 2 and two extra rows with 0 and 1 are built beside it.
                current["lsjbdm"] = 3;
                DataRow currentTuCengHeZhi = null;
                DataRow currentPSJYBHeZhi = null;
                // In xzhz mode the "00" row gets last-year values summed over every code in
                // DQDM_list instead of going through GetDataFromLastYear; the bool that method
                // returns is ignored here.
                if (this.xzhz && this.DQDM == "00")
                {
                    GetDataFromLastYear_xzhz(current);
                }
                else
                {
                    if (this.DQDM == "00")
                    {
                        current["lsjbdm"] = 2;
                        GetDataFromLastYear(current);
                        // The two extra rows share the table schema and the same dqdm and
                        // levelnum, and they get their own last-year data. They are added to the
                        // table and given current-year data only in the LevelNumber -1 branch
                        // below.
                        currentTuCengHeZhi = dtEmptyTable.NewRow();
                        currentTuCengHeZhi["dqdm"] = this.DQDM;
                        currentTuCengHeZhi["levelnum"] = this.LevelNumber;
                        currentTuCengHeZhi["lsjbdm"] = 0;
                        GetDataFromLastYear(currentTuCengHeZhi);
                        currentPSJYBHeZhi = dtEmptyTable.NewRow();
                        currentPSJYBHeZhi["dqdm"] = this.DQDM;
                        currentPSJYBHeZhi["levelnum"] = this.LevelNumber;
                        currentPSJYBHeZhi["lsjbdm"] = 1;
                        GetDataFromLastYear(currentPSJYBHeZhi);
                    }
                    else
                    {
                        // Any other code produces a single row with lsjbdm 3, and the two
                        // extra-row variables stay null.
                        GetDataFromLastYear(current);
                    }
                }
               
                // Picks how the current-year columns are filled. -1 uses GetDataJYB, plus the two
                // extra rows outside xzhz; 0 and 1 use their level methods; 2 uses the method
                // chosen from the shape of DQDM. Any other level skips this step, so only the
                // last-year values and the derived columns reach the row.
                switch (this.LevelNumber)
                {
                    case -1:
                        if (!this.xzhz)
                        {
                            // The extra rows are added before current, so in the stored table they
                            // come first: lsjbdm 0, then 1, then the main row added at the end.
                            // They are edited after being added, which a DataTable allows.
                            dtEmptyTable.Rows.Add(currentTuCengHeZhi);
                            dtEmptyTable.Rows.Add(currentPSJYBHeZhi);
                            // Row 0 takes f08 from the summed z01 (remark 0), row 1 takes it from
                            // the summed z02 (remark 1), and current gets the full GetDataJYB set.
                            // The first failure stops the whole table.
                            if (!GetDataQHeZ(currentTuCengHeZhi, 0))
                            {
                                return false;
                            }
                            if (!GetDataJYB(current))
                            {
                                return false;
                            }
                            if (!GetDataQHeZ(currentPSJYBHeZhi, 1))
                            {
                                return false;
                            }
                            // Each extra row gets its derived columns and CompleteRow here, while
                            // current is completed after the switch.
                            GetDataInTable(currentTuCengHeZhi);
                            CompleteRow(currentTuCengHeZhi, Num);
                            GetDataInTable(currentPSJYBHeZhi);
                            CompleteRow(currentPSJYBHeZhi, Num);
                        }
                        else
                        {
                            if (!GetDataJYB(current))
                            {
                                return false;
                            }
                        }
                        break;
                    // Levels 0 and 1 call methods that check xzhz themselves. Those methods return
                    // true whenever they do not throw, so the false branches are reached only if
                    // that changes.
                    case 0:
                        if (!GetDatalevel0(current))
                        {
                            return false;
                        }
                        break;
                    case 1:
                        if (!GetDatalevel1(current))
                        {
                            return false;
                        }
                        break;
                    // Level 2 chooses among three methods inside GetDatalevel2 by looking at the
                    // trailing zeros of DQDM.
                    case 2:
                        if (!GetDatalevel2(current))
                        {
                            return false;
                        }
                        break;
                }
                // GetDataInTable must run after the current-year step, because it combines the
                // f02/f05/f08/f11 values just written with f01/f04/f07/f10. CompleteRow then uses
                // Num, the same column count that CreateTable used.
                GetDataInTable(current);
                CompleteRow(current, Num);
                dtEmptyTable.Rows.Add(current);
                // The table is registered under the same Tablename + "$empty" key that CreateTable
                // received.
                DataSave.Add(Tablename + "$empty", dtEmptyTable);
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions from steps without their own handler, such as the level methods, end
                // here, and the table is not stored.
                log.Error("分析表1的GetFXBData方法出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// Fills f07, f10 and the following columns by summing f03, f04 and the following columns
        /// of f1_lastyear over every code in DQDM_list. Source column f(i) feeds target f(7 + 3·(i
        /// − 3)), so f03 goes to f07 and f04 goes to f10. Returns false only when the query returns
        /// null.
        /// </summary>
        private bool GetDataFromLastYear_xzhz(DataRow row)
        {
            string fname = string.Empty;
            string fcurname = string.Empty;
            // i walks the source columns from f03 up to Numlastyear, and j walks the target
            // columns from f07 in steps of 3.
            int i = 3;
            int j = 7;

            // Columns are read by name in the loop below, so every fNN up to Numlastyear must be
            // among the requested columns; this list holds f03 and f04.
            DataTable dataAfterPlus = dalfxb.SelectDataMulLine("f1_lastyear", "f03,f04", DQDM_list, null);
            if (dataAfterPlus == null)
                return false;

            #region 处理上年本年数据
            while (i <= this.Numlastyear)
            {
                // Pads single-digit numbers to the two-digit column format: 3 becomes f03, while
                // 12 stays f12.
                if (i < 10)
                {
                    fname = "f0" + i;
                }
                else
                {
                    fname = "f" + i;
                }
                double totalLastYear = 0;
                // Adds up the column over every returned row. An empty result leaves the total at
                // 0, and that 0 is still written to the target.
                for (int x = 0; x < dataAfterPlus.Rows.Count; x++)
                {
                    string tempLastYear = dataAfterPlus.Rows[x][fname].ToString();
                    // Empty values, including DBNull (whose ToString is empty), and the marker -1
                    // count as 0. For example, values 5, -1 and empty sum to 5.
                    if (string.IsNullOrEmpty(tempLastYear) || tempLastYear == "-1")
                    {
                        tempLastYear = "0";
                    }
                    totalLastYear += Convert.ToDouble(tempLastYear);
                }
                if (j < 10)
                {
                    fcurname = "f0" + j;
                }
                else
                {
                    fcurname = "f" + j;
                }
                if (dataAfterPlus == null)
                    row[fcurname] = -1;
                else
                    row[fcurname] = totalLastYear.ToString();

                i++;
                // Steps by 3 so each source lands in the middle of the next triple handled by
                // GetDataInTable: f07 for f07–f09, then f10 for f10–f12.
                j = j + 3;
            }
            #endregion
            return true;
        }

        /// <summary>
        /// 计算均衡表数据
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool GetDataJYB(DataRow row)
        {
            try
            {
                // XSYM scales raw values by 1/1000 for f08 and f11. TRANSFORM is 1, so multiplying
                // by it leaves values unchanged.
                double XSYM = 0.001;
                double TRANSFORM = 1;
                System.Data.DataTable dtXXCKTable = null;
                System.Data.DataTable dt = null;
                // Only indicator rows with xuhao 2 or 4 are requested. xuhao 2 feeds f02, and
                // xuhao 4 feeds f05 and f08.
                List<string> lstXuhao = new List<string>
                {
                    "2", "4"
                };
                if (this.xzhz)
                {
                    // The length of the first code in DQDM_list picks the xzhz variant: 2 goes to
                    // level 0, 4 to level 1, 6 to XianJ, and 9 to ShengBJ when it ends in seven
                    // zeros or ShiBJ otherwise. Any other length leaves the switch with both
                    // tables null, so no column is written and true is returned. An empty
                    // DQDM_list throws on [0], and the catch turns that into false.
                    switch(DQDM_list[0].Length)
                    {
                        case 2:
                            return GetDatalevel0_xzhz(row);
                        case 4:
                            return GetDatalevel1_xzhz(row);
                        case 6:
                            return GetDataXianJ_xzhz(row);
                        case 9:
                            if (DQDM_list[0].EndsWith("0000000"))
                            {
                                return GetDataShengBJ_xzhz(row);
                            }
                            else
                            {
                                return GetDataShiBJ_xzhz(row);
                            }
                    }
                }
                else
                {
                    // Outside xzhz mode, the totals come from var_z9_var and the indicators from
                    // var_z1_var, both summed for the single code DQDM.
                    dtXXCKTable = dalfxb.SelectDataSingleLine(var_z9_var, "sum(z02) as z02,sum(z04) as z04,sum(z05) as z05", DQDM);
                    dt = dalfxb.SelectDataMulLine(var_z1_var, "xuhao,sum(z03) as z03,sum(z01) as z01,sum(z02) as z02", DQDM, lstXuhao);
                }
                double totalZongMianJi = 0;
                double zongMianJi = 0;
                // The ratio columns need both tables. If either is null or empty, f02 and f05 are
                // not touched here.
                if (dt != null && dt.Rows.Count != 0 && dtXXCKTable != null && dtXXCKTable.Rows.Count != 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string xuhao = dt.Rows[i]["xuhao"].ToString();
                        string field;
                        // xuhao selects both the denominator and the target. xuhao 2 divides by
                        // the totals' z02 into f02, xuhao 4 divides by z05 into f05, and any other
                        // value is skipped.
                        switch (xuhao)
                        {
                            case "2":
                                string dr_xxc2_tdmj = dtXXCKTable.Rows[0]["z02"].ToString().Trim();
                                totalZongMianJi = dr_xxc2_tdmj == "" ? 0 : double.Parse(dr_xxc2_tdmj);
                                field = "f02";
                                break;
                            case "4":
                                string dr_xxc4_tdmj = dtXXCKTable.Rows[0]["z05"].ToString().Trim();
                                totalZongMianJi = dr_xxc4_tdmj == "" ? 0 : double.Parse(dr_xxc4_tdmj);
                                field = "f05";
                                break;
                            default:
                                continue;
                        }
                        // The numerator is the row's z03. Empty or DBNull reads as 0; non-numeric
                        // text throws and is caught below.
                        zongMianJi = dt.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dt.Rows[i]["z03"].ToString());
                        // Writes a percentage rounded to 2 places: z03 = 45 against a total of 180
                        // gives 45·100/180 = 25. A zero total writes 0 instead of dividing.
                        if (totalZongMianJi != 0)
                        {
                            row[field] = Math.Round((zongMianJi * 100) / totalZongMianJi, 2);
                        }
                        else
                        {
                            row[field] = 0;
                        }
                    }
                }
                // f08 needs only the indicator table. It is xuhao 4's z03 times 0.001, rounded to
                // 2 places, so 4567 gives 4.57; a negative value writes 0.
                if (dt != null && dt.Rows.Count != 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (dt.Rows[i]["xuhao"].ToString() == "4")
                        {
                            zongMianJi = dt.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dt.Rows[i]["z03"].ToString());
                            if (zongMianJi >= 0)
                            {
                                row["f08"] = Math.Round(zongMianJi * XSYM * TRANSFORM, 2);
                            }
                            else
                            {
                                row["f08"] = 0;
                            }
                        }
                    }
                }
                // f11 comes from the totals' z04 alone, scaled the same way, and zero or negative
                // gives 0. When the totals table is missing, f11 is left untouched.
                if (dtXXCKTable != null && dtXXCKTable.Rows.Count != 0)
                {
                    zongMianJi = dtXXCKTable.Rows[0]["z04"].ToString().Trim() == "" ? 0 : double.Parse(dtXXCKTable.Rows[0]["z04"].ToString());
                    if (zongMianJi > 0)
                    {
                        row["f11"] = Math.Round(zongMianJi * XSYM * TRANSFORM, 2);
                    }
                    else
                    {
                        row["f11"] = 0;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表1的GetDataJYB方法出错！", ex);
                return false;
            }
        }


        /// <summary>
        /// The xzhz version of level 0, reading totals from var_z9_var. For DQDM "00" it sums over
        /// all codes in DQDM_list; otherwise it reads DQDM alone. A ratio or scaled value is
        /// written only when its inputs are positive, so a zero or negative input leaves the column
        /// as it was. A missing or empty table resets the columns that depend on it to 0.
        /// </summary>
        private bool GetDatalevel0_xzhz(DataRow row)
        {
            try
            {
                double XSYM = 0.001;
                double TRANSFORM = 1;
                System.Data.DataTable dtXXCKTable = null;
                // Both queries branch on DQDM in the same way, so totals and indicators cover the
                // same set of codes.
                if (DQDM == "00")
                {
                    dtXXCKTable = dalfxb.SelectDataSingleLine(var_z9_var, "sum(z02) as z02, sum(z04) as z04, sum(z05) as z05", DQDM_list);
                }
                else
                {
                    dtXXCKTable = dalfxb.SelectDataSingleLine(var_z9_var, "sum(z02) as z02, sum(z04) as z04, sum(z05) as z05", DQDM);
                }
                List<string> lstXuhaoList = new List<string>
                {
                    "2", "4"
                };
                DataTable dtSQJYBZZB = null;
                if (DQDM == "00")
                {
                    dtSQJYBZZB = dalfxb.SelectDataMulLine(var_z1_var, "xuhao, sum(z03) as z03", DQDM_list, lstXuhaoList);
                }
                else
                {
                    dtSQJYBZZB = dalfxb.SelectDataMulLine(var_z1_var, "xuhao, z03", DQDM, lstXuhaoList);
                }
                double tdmj = 0;
                double dzzb = 0;
                // The ratios need both tables. If either is missing, f02 and f05 are set to 0.
                if (dtSQJYBZZB != null && dtSQJYBZZB.Rows.Count != 0 && dtXXCKTable != null && dtXXCKTable.Rows.Count != 0)
                {
                    for (int i = 0; i < dtSQJYBZZB.Rows.Count; i++)
                    {
                        string xuhao = dtSQJYBZZB.Rows[i]["xuhao"].ToString();
                        string field;
                        switch (xuhao)
                        {
                            case "2":
                                string dtxxck_sjdmj = dtXXCKTable.Rows[0]["z02"].ToString().Trim();
                                tdmj = dtxxck_sjdmj == "" ? 0 : double.Parse(dtxxck_sjdmj);
                                field = "f02";
                                break;
                            case "4":
                                string dtxxck_sjte = dtXXCKTable.Rows[0]["z05"].ToString().Trim();
                                tdmj = dtxxck_sjte == "" ? 0 : double.Parse(dtxxck_sjte);
                                field = "f05";
                                break;
                            default:
                                continue;
                        }
                        dzzb = dtSQJYBZZB.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtSQJYBZZB.Rows[i]["z03"].ToString());
                        // Both total and indicator must be positive. An indicator of 0 leaves the
                        // column unchanged instead of writing 0, while 30 over 120 writes 25.
                        if (tdmj > 0 && dzzb > 0)
                        {
                            row[field] = Math.Round((dzzb * 100) / tdmj, 2);
                        }
                    }
                }
                else
                {
                    row["f02"] = 0;
                    row["f05"] = 0;
                }
                if (dtSQJYBZZB != null && dtSQJYBZZB.Rows.Count != 0)
                {
                    for (int i = 0; i < dtSQJYBZZB.Rows.Count; i++)
                    {
                        if (dtSQJYBZZB.Rows[i]["xuhao"].ToString() == "4")
                        {
                            dzzb = dtSQJYBZZB.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtSQJYBZZB.Rows[i]["z03"].ToString());
                            // Only a positive xuhao-4 z03 is written to f08, so 1200 becomes 1.2.
                            // If no xuhao-4 row exists, f08 keeps its value.
                            if (dzzb > 0)
                            {
                                row["f08"] = Math.Round(dzzb * XSYM * TRANSFORM, 2);
                            }
                        }
                    }
                }
                else
                {
                    row["f08"] = 0;
                }
                // f11 comes from z04 of var_z9_var, and a sum that is not positive leaves f11 as
                // it was.
                if (dtXXCKTable != null && dtXXCKTable.Rows.Count != 0)
                {
                    dzzb = dtXXCKTable.Rows[0]["z04"].ToString().Trim() == "" ? 0 : double.Parse(dtXXCKTable.Rows[0]["z04"].ToString());
                    if (dzzb > 0)
                    {
                        row["f11"] = Math.Round(dzzb * XSYM * TRANSFORM, 2);
                    }
                }
                else
                {
                    row["f11"] = 0;
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表1的GetDatalevel0_xzhz方法出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// The xzhz version of level 1. It behaves like GetDatalevel0_xzhz except that totals come
        /// from var_z8_2_var: xuhao 2 divides by z02 into f02, xuhao 4 divides by z07 into f05, and
        /// f11 comes from z05.
        /// </summary>
        private bool GetDatalevel1_xzhz(DataRow row)
        {
            try
            {
                double XSYM = 0.001;
                double TRANSFORM = 1;
                System.Data.DataTable dtXXCKTable = null;
                if (DQDM == "00")
                {
                    dtXXCKTable = dalfxb.SelectDataSingleLine(var_z8_2_var, "sum(z02) as z02, sum(z05) as z05, sum(z07) as z07", DQDM_list);
                }
                else
                {
                    dtXXCKTable = dalfxb.SelectDataSingleLine(var_z8_2_var, "sum(z02) as z02, sum(z05) as z05, sum(z07) as z07", DQDM);
                }
                List<string> lstXuhaoList = new List<string>
                {
                    "2", "4"
                };
                DataTable dtSQJYBZZB = null;
                if (DQDM == "00")
                {
                    dtSQJYBZZB = dalfxb.SelectDataMulLine(var_z1_var, "xuhao, sum(z03) as z03", DQDM_list, lstXuhaoList);
                }
                else
                {
                    dtSQJYBZZB = dalfxb.SelectDataMulLine(var_z1_var, "xuhao, z03", DQDM, lstXuhaoList);
                }
                double tdmj = 0;
                double dzzb = 0;
                if (dtSQJYBZZB != null && dtSQJYBZZB.Rows.Count != 0 && dtXXCKTable != null && dtXXCKTable.Rows.Count != 0)
                {
                    for (int i = 0; i < dtSQJYBZZB.Rows.Count; i++)
                    {
                        string xuhao = dtSQJYBZZB.Rows[i]["xuhao"].ToString();
                        string field;
                        switch (xuhao)
                        {
                            case "2":
                                string dtxxck_sjdmj = dtXXCKTable.Rows[0]["z02"].ToString().Trim();
                                tdmj = dtxxck_sjdmj == "" ? 0 : double.Parse(dtxxck_sjdmj);
                                field = "f02";
                                break;
                            case "4":
                                // At this level the denominator of f05 is z07, not z05 as at level
                                // 0.
                                string dtxxck_sjte = dtXXCKTable.Rows[0]["z07"].ToString().Trim();
                                tdmj = dtxxck_sjte == "" ? 0 : double.Parse(dtxxck_sjte);
                                field = "f05";
                                break;
                            default:
                                continue;
                        }
                        dzzb = dtSQJYBZZB.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtSQJYBZZB.Rows[i]["z03"].ToString());
                        if (tdmj > 0 && dzzb > 0)
                        {
                            row[field] = Math.Round((dzzb * 100) / tdmj, 2);
                        }
                    }
                }
                else
                {
                    row["f02"] = 0;
                    row["f05"] = 0;
                }
                if (dtSQJYBZZB != null && dtSQJYBZZB.Rows.Count != 0)
                {
                    for (int i = 0; i < dtSQJYBZZB.Rows.Count; i++)
                    {
                        if (dtSQJYBZZB.Rows[i]["xuhao"].ToString() == "4")
                        {
                            dzzb = dtSQJYBZZB.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtSQJYBZZB.Rows[i]["z03"].ToString());
                            if (dzzb > 0)
                            {
                                row["f08"] = Math.Round(dzzb * XSYM * TRANSFORM, 2);
                            }
                        }
                    }
                }
                else
                {
                    row["f08"] = 0;
                }
                if (dtXXCKTable != null && dtXXCKTable.Rows.Count != 0)
                {
                    // Here z05 feeds f11, whereas level 0 uses z04.
                    dzzb = dtXXCKTable.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtXXCKTable.Rows[0]["z05"].ToString());
                    if (dzzb > 0)
                    {
                        row["f11"] = Math.Round(dzzb * XSYM * TRANSFORM, 2);
                    }
                }
                else
                {
                    row["f11"] = 0;
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表1的GetDatalevel1_xzhz方法出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// The xzhz version for a nine-character code ending in seven zeros. Totals come from
        /// var_z10_var, and only xuhao 4 is requested, so f02 is never written. f05 is the
        /// indicator z03 × 100 divided by the totals' z03; f08 and f11 are the indicator z03 and
        /// the totals' z02 scaled by 0.001.
        /// </summary>
        private bool GetDataShengBJ_xzhz(DataRow row)
        {
            try
            {
                double XSYM = 0.001;
                double TRANSFORM = 1;
                System.Data.DataTable dtXXCKTable = null;
                if (DQDM == "00")
                {
                    dtXXCKTable = dalfxb.SelectDataSingleLine(var_z10_var, "sum(z03) as z03, sum(z02) as z02", DQDM_list);
                }
                else
                {
                    dtXXCKTable = dalfxb.SelectDataSingleLine(var_z10_var, "sum(z03) as z03, sum(z02) as z02", DQDM);
                }
                // With only xuhao 4 requested, the first row of the indicator result is read as
                // the xuhao-4 row below.
                List<string> lstXuhaoList = new List<string>
                {
                    "4"
                };
                DataTable dtSQJYBZZB = null;
                if (DQDM == "00")
                {
                    dtSQJYBZZB = dalfxb.SelectDataMulLine(var_z1_var, "xuhao, sum(z03) as z03", DQDM_list, lstXuhaoList);
                }
                else
                {
                    dtSQJYBZZB = dalfxb.SelectDataMulLine(var_z1_var, "xuhao, z03", DQDM, lstXuhaoList);
                }
                double tdmj = 0;
                double dzzb = 0;
                if (dtSQJYBZZB != null && dtSQJYBZZB.Rows.Count != 0 && dtXXCKTable != null && dtXXCKTable.Rows.Count != 0)
                {
                    // Reads row 0 of each table. When both values are positive, for example 30
                    // over 120, f05 becomes 25; otherwise f05 keeps its value.
                    tdmj = dtXXCKTable.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtXXCKTable.Rows[0]["z03"].ToString());
                    dzzb = dtSQJYBZZB.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtSQJYBZZB.Rows[0]["z03"].ToString());
                    if (tdmj > 0 && dzzb > 0)
                    {
                        row["f05"] = Math.Round(((dzzb * 100) / tdmj) * TRANSFORM, 2);
                    }
                }
                else
                {
                    row["f05"] = 0;
                }
                if (dtSQJYBZZB != null && dtSQJYBZZB.Rows.Count != 0)
                {
                    dzzb = dtSQJYBZZB.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtSQJYBZZB.Rows[0]["z03"].ToString());
                    if (dzzb > 0)
                    {
                        row["f08"] = Math.Round(dzzb * XSYM * TRANSFORM, 2);
                    }
                }
                else
                {
                    row["f08"] = 0;
                }
                if (dtXXCKTable != null && dtXXCKTable.Rows.Count != 0)
                {
                    // f11 takes the totals' z02 only when it is positive.
                    double dtxxc_sjdzzb = dtXXCKTable.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtXXCKTable.Rows[0]["z02"].ToString());
                    if (dtxxc_sjdzzb > 0)
                    {
                        row["f11"] = Math.Round(dtxxc_sjdzzb * XSYM * TRANSFORM, 2);
                    }
                }
                else
                {
                    row["f11"] = 0;
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表1的GetDataShengBJ_xzhz方法出错！", ex);
                return false;
            }

        }

        /// <summary>
        /// The xzhz version for other nine-character codes, using var_z8_2_var. f05 is the
        /// indicator z03 × 100 divided by the totals' z08; f08 comes from the indicator z03 and f11
        /// from the totals' z06, each scaled by 0.001. It has no try block, so a parse error
        /// reaches the handler in GetDataJYB or GetFXBData.
        /// </summary>
        private bool GetDataShiBJ_xzhz(DataRow row)
        {
            double XSYM = 0.001;
            double TRANSFORM = 1;
            System.Data.DataTable dtXXCKTable = null;
            if(DQDM == "00")
            {
                dtXXCKTable = dalfxb.SelectDataSingleLine(var_z8_2_var, "sum(z08) as z08, sum(z06) as z06", DQDM_list);
            }
            else
            {
                dtXXCKTable = dalfxb.SelectDataSingleLine(var_z8_2_var, "sum(z08) as z08, sum(z06) as z06", DQDM);
            }
            List<string> lstXuhaoList = new List<string>
            {
                "4"
            };
            DataTable dtSQJYBZZB = null;
            if (DQDM == "00")
            {
                dtSQJYBZZB = dalfxb.SelectDataMulLine(var_z1_var, "xuhao, sum(z03) as z03", DQDM_list, lstXuhaoList);
            }
            else
            {
                dtSQJYBZZB = dalfxb.SelectDataMulLine(var_z1_var, "xuhao, z03", DQDM, lstXuhaoList);
            }
            double tdmj = 0;
            double dzzb = 0;
            if (dtSQJYBZZB != null && dtSQJYBZZB.Rows.Count != 0 && dtXXCKTable != null && dtXXCKTable.Rows.Count != 0)
            {
                // z08 is the denominator here. A z08 or an indicator that is not positive leaves
                // f05 unchanged.
                string dtxxc_sjdcd = dtXXCKTable.Rows[0]["z08"].ToString().Trim();
                tdmj = dtxxc_sjdcd == "" ? 0 : double.Parse(dtxxc_sjdcd);
                dzzb = dtSQJYBZZB.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtSQJYBZZB.Rows[0]["z03"].ToString());
                if (tdmj > 0 && dzzb > 0)
                {
                    row["f05"] = Math.Round((dzzb * 100) / tdmj, 2);
                }
            }
            else
            {
                row["f05"] = 0;
            }
            if (dtSQJYBZZB != null && dtSQJYBZZB.Rows.Count != 0)
            {
                dzzb = dtSQJYBZZB.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtSQJYBZZB.Rows[0]["z03"].ToString());
                if (dzzb > 0)
                {
                    row["f08"] = Math.Round(dzzb * XSYM * TRANSFORM, 2);
                }
            }
            else
            {
                row["f08"] = 0;
            }
            if (dtXXCKTable != null && dtXXCKTable.Rows.Count != 0)
            {
                // The totals' z06 feeds f11 when it is positive, for example 3500 gives 3.5.
                double dtxxc_sjdzlc = dtXXCKTable.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(dtXXCKTable.Rows[0]["z06"].ToString());
                if (dtxxc_sjdzlc > 0)
                {
                    row["f11"] = Math.Round(dtxxc_sjdzlc * XSYM * TRANSFORM, 2);
                }
            }
            else
            {
                row["f11"] = 0;
            }
            return true;
        }

        /// <summary>
        /// The xzhz version reached from GetDataJYB for six-character codes and from GetDataXianJ,
        /// using var_z8_1_var. xuhao 2 divides by z02 into f02, xuhao 4 divides by z05 into f05,
        /// and f11 comes from z04. It has no try block of its own.
        /// </summary>
        private bool GetDataXianJ_xzhz(DataRow row)
        {
            double XSYM = 0.001;
            double TRANSFORM = 1;

            System.Data.DataTable dtXXCKTable = null;
            if (DQDM == "00")
            {
                dtXXCKTable = dalfxb.SelectDataSingleLine(var_z8_1_var, "sum(z02) as z02, sum(z05) as z05, sum(z04) as z04", DQDM_list);
            }
            else
            {
                dtXXCKTable = dalfxb.SelectDataSingleLine(var_z8_1_var, "sum(z02) as z02, sum(z05) as z05, sum(z04) as z04", DQDM);
            }
            List<string> lstXuhaoList = new List<string>
            {
                "2", "4"
            };
            DataTable dtSQJYBZZB = null;
            if (DQDM == "00")
            {
                dtSQJYBZZB = dalfxb.SelectDataMulLine(var_z1_var, "xuhao,sum(z03) as z03", DQDM_list, lstXuhaoList);
            }
            else
            {
                dtSQJYBZZB = dalfxb.SelectDataMulLine(var_z1_var, "xuhao,z03", DQDM, lstXuhaoList);
            }
            double tdmj = 0;
            double dzzb = 0;
            if (dtSQJYBZZB != null && dtSQJYBZZB.Rows.Count != 0 && dtXXCKTable != null && dtXXCKTable.Rows.Count != 0)
            {
                // A row can match at most one of the two xuhao checks, so each row writes at most
                // one ratio.
                for (int i = 0; i < dtSQJYBZZB.Rows.Count; i++)
                {
                    if (dtSQJYBZZB.Rows[i]["xuhao"].ToString() == "2")
                    {
                        string dtxxck_sjdjd = dtXXCKTable.Rows[0]["z02"].ToString().Trim();
                        tdmj = dtxxck_sjdjd == "" ? 0 : double.Parse(dtxxck_sjdjd);
                        dzzb = dtSQJYBZZB.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtSQJYBZZB.Rows[i]["z03"].ToString());
                        if (tdmj > 0 && dzzb > 0)
                        {
                            row["f02"] = Math.Round((dzzb * 100) / tdmj, 2);
                        }
                    }
                    if (dtSQJYBZZB.Rows[i]["xuhao"].ToString() == "4")
                    {
                        string dtxxck_sjdxqzrs = dtXXCKTable.Rows[0]["z05"].ToString().Trim();
                        tdmj = dtxxck_sjdxqzrs == "" ? 0 : double.Parse(dtxxck_sjdxqzrs);
                        dzzb = dtSQJYBZZB.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtSQJYBZZB.Rows[i]["z03"].ToString());
                        if (tdmj > 0 && dzzb > 0)
                        {
                            row["f05"] = Math.Round((dzzb * 100) / tdmj, 2);
                        }
                    }
                }
            }
            else
            {
                row["f02"] = 0;
                row["f05"] = 0;
            }
            if (dtSQJYBZZB != null && dtSQJYBZZB.Rows.Count != 0)
            {
                for (int i = 0; i < dtSQJYBZZB.Rows.Count; i++)
                {
                    if (dtSQJYBZZB.Rows[i]["xuhao"].ToString() == "4")
                    {
                        dzzb = dtSQJYBZZB.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtSQJYBZZB.Rows[i]["z03"].ToString());
                        if (dzzb > 0)
                        {
                            row["f08"] = Math.Round(dzzb * XSYM * TRANSFORM, 2);
                        }
                    }
                }
            }
            else
            {
                row["f08"] = 0;
            }
            if (dtXXCKTable != null && dtXXCKTable.Rows.Count != 0)
            {
                // f11 comes from the totals' z04 and is written only when positive.
                string dtxxc_sjdmj = dtXXCKTable.Rows[0]["z04"].ToString().Trim();
                dzzb = dtxxc_sjdmj == "" ? 0 : double.Parse(dtxxc_sjdmj.Trim());
                if (dzzb > 0)
                {
                    row["f11"] = Math.Round(dzzb * XSYM * TRANSFORM, 2);
                }
            }
            else
            {
                row["f11"] = 0;
            }
            return true;
        }

        /// <summary>
        /// The level-0 fill. In xzhz mode it delegates to GetDatalevel0_xzhz and discards that
        /// result, so it returns true whenever it does not throw. Otherwise it follows GetDataJYB's
        /// non-xzhz path but reads z02, z04 and z05 without sum(), and it writes 0 whenever a ratio
        /// denominator is 0 or a scaled value is not positive.
        /// </summary>
        private bool GetDatalevel0(DataRow row)
        {
            if (this.xzhz)
            {
                this.GetDatalevel0_xzhz(row);
            }
            else
            {
                double XSYM = 0.001;
                double TRANSFORM = 1;
                System.Data.DataTable dtXXCKTable = null;
                // Totals for the single code DQDM come from var_z9_var, the same table level -1
                // uses.
                dtXXCKTable = dalfxb.SelectDataSingleLine(var_z9_var, "z02,z04,z05", DQDM);
                List<string> lstXuhaoList = new List<string>
                {
                    "2", "4"
                };
                DataTable dtSQJYBZZB = null;
                dtSQJYBZZB = dalfxb.SelectDataMulLine(var_z1_var, "xuhao,z03", DQDM, lstXuhaoList);
                double tdmj = 0;
                double dzzb = 0;
                if (dtSQJYBZZB != null && dtSQJYBZZB.Rows.Count != 0 && dtXXCKTable != null && dtXXCKTable.Rows.Count != 0)
                {
                    for (int i = 0; i < dtSQJYBZZB.Rows.Count; i++)
                    {
                        string xuhao = dtSQJYBZZB.Rows[i]["xuhao"].ToString();
                        string field;
                        switch (xuhao)
                        {
                            case "2":
                                string dtxxc_sjdmj = dtXXCKTable.Rows[0]["z02"].ToString().Trim();
                                tdmj = dtxxc_sjdmj == "" ? 0 : double.Parse(dtxxc_sjdmj);
                                field = "f02";
                                break;
                            case "4":
                                string dtxxc_sjte = dtXXCKTable.Rows[0]["z05"].ToString().Trim();
                                tdmj = dtxxc_sjte == "" ? 0 : double.Parse(dtxxc_sjte);
                                field = "f05";
                                break;
                            default:
                                continue;
                        }
                        dzzb = dtSQJYBZZB.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtSQJYBZZB.Rows[i]["z03"].ToString());
                        // Any non-zero total, even a negative one, is used as a divisor, and only
                        // exactly 0 gives 0. For example, 9 over 36 gives 25.
                        if (tdmj != 0)
                        {
                            row[field] = Math.Round((dzzb * 100) / tdmj, 2);
                        }
                        else
                        {
                            row[field] = 0;
                        }
                    }
                }
                else
                {
                    row["f02"] = 0;
                    row["f05"] = 0;
                }
                if (dtSQJYBZZB != null && dtSQJYBZZB.Rows.Count != 0)
                {
                    for (int i = 0; i < dtSQJYBZZB.Rows.Count; i++)
                    {
                        if (dtSQJYBZZB.Rows[i]["xuhao"].ToString() == "4")
                        {
                            dzzb = dtSQJYBZZB.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtSQJYBZZB.Rows[i]["z03"].ToString());
                            // If the table has rows but none has xuhao 4, this loop leaves f08
                            // untouched.
                            if (dzzb > 0)
                            {
                                row["f08"] = Math.Round(dzzb * XSYM * TRANSFORM, 2);
                            }
                            else
                            {
                                row["f08"] = 0;
                            }
                        }
                    }
                }
                else
                {
                    row["f08"] = 0;
                }
                if (dtXXCKTable != null && dtXXCKTable.Rows.Count != 0)
                {
                    // f11 takes z04 when it is positive and 0 otherwise; an empty totals table
                    // also gives 0.
                    dzzb = dtXXCKTable.Rows[0]["z04"].ToString().Trim() == "" ? 0 : double.Parse(dtXXCKTable.Rows[0]["z04"].ToString());
                    if (dzzb > 0)
                    {
                        row["f11"] = Math.Round(dzzb * XSYM * TRANSFORM, 2);
                    }
                    else
                    {
                        row["f11"] = 0;
                    }
                }
                else
                {
                    row["f11"] = 0;
                }
            }
            return true;
        }

        /// <summary>
        /// The level-1 fill. It has the same shape as GetDatalevel0, but totals come from
        /// var_z8_2_var, with z02 under f02, z07 under f05 and z05 for f11. In xzhz mode it
        /// delegates and ignores the result.
        /// </summary>
        private bool GetDatalevel1(DataRow row)
        {
            if (this.xzhz)
            {
                this.GetDatalevel1_xzhz(row);
            }
            else
            {
                double XSYM = 0.001;
                double TRANSFORM = 1;
                System.Data.DataTable dtXXCKTable = null;
                dtXXCKTable = dalfxb.SelectDataSingleLine(var_z8_2_var, "z02,z05,z07", DQDM);
                List<string> lstXuhaoList = new List<string>
                {
                    "2", "4"
                };
                DataTable dtSQJYBZZB = null;
                dtSQJYBZZB = dalfxb.SelectDataMulLine(var_z1_var, "xuhao,z03", DQDM, lstXuhaoList);
                double tdmj = 0;
                double dzzb = 0;
                if (dtSQJYBZZB != null && dtSQJYBZZB.Rows.Count != 0 && dtXXCKTable != null && dtXXCKTable.Rows.Count != 0)
                {
                    for (int i = 0; i < dtSQJYBZZB.Rows.Count; i++)
                    {
                        string xuhao = dtSQJYBZZB.Rows[i]["xuhao"].ToString();
                        string field;
                        switch (xuhao)
                        {
                            case "2":
                                string dtxxc_sjdmj = dtXXCKTable.Rows[0]["z02"].ToString().Trim();
                                tdmj = dtxxc_sjdmj == "" ? 0 : double.Parse(dtxxc_sjdmj);
                                field = "f02";
                                break;
                            case "4":
                                // z07, not z05, is the f05 denominator at this level.
                                string dtxxc_sjte = dtXXCKTable.Rows[0]["z07"].ToString().Trim();
                                tdmj = dtxxc_sjte == "" ? 0 : double.Parse(dtxxc_sjte);
                                field = "f05";
                                break;
                            default:
                                continue;
                        }
                        dzzb = dtSQJYBZZB.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtSQJYBZZB.Rows[i]["z03"].ToString());
                        if (tdmj != 0)
                        {
                            row[field] = Math.Round((dzzb * 100) / tdmj, 2);
                        }
                        else
                        {
                            row[field] = 0;
                        }
                    }
                }
                else
                {
                    row["f02"] = 0;
                    row["f05"] = 0;
                }
                if (dtSQJYBZZB != null && dtSQJYBZZB.Rows.Count != 0)
                {
                    for (int i = 0; i < dtSQJYBZZB.Rows.Count; i++)
                    {
                        if (dtSQJYBZZB.Rows[i]["xuhao"].ToString() == "4")
                        {
                            dzzb = dtSQJYBZZB.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtSQJYBZZB.Rows[i]["z03"].ToString());
                            if (dzzb > 0)
                            {
                                row["f08"] = Math.Round(dzzb * XSYM * TRANSFORM, 2);
                            }
                            else
                            {
                                row["f08"] = 0;
                            }
                        }
                    }
                }
                else
                {
                    row["f08"] = 0;
                }
                if (dtXXCKTable != null && dtXXCKTable.Rows.Count != 0)
                {
                    // z05 feeds f11 at this level, so 8000 gives 8.
                    dzzb = dtXXCKTable.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtXXCKTable.Rows[0]["z05"].ToString());
                    if (dzzb > 0)
                    {
                        row["f11"] = Math.Round(dzzb * XSYM * TRANSFORM, 2);
                    }
                    else
                    {
                        row["f11"] = 0;
                    }
                }
                else
                {
                    row["f11"] = 0;
                }

            }
            return true;
        }

        /// <summary>
        /// Chooses the level-2 method from the shape of DQDM. The seven-zero test must come before
        /// the five-zero test, because a code ending in seven zeros also ends in five. So
        /// "110000000" goes to ShengBJ, "110100000" goes to ShiBJ, and "110101000" or any code that
        /// is not nine characters long goes to XianJ. The length check runs first, so Substring
        /// never sees a short code.
        /// </summary>
        private bool GetDatalevel2(DataRow row)
        {
            if (DQDM.Length == 9 && DQDM.Substring(2, 7) == "0000000")
            {
                return this.GetDataShengBJ(row);
            }
            if (DQDM.Length == 9 && DQDM.Substring(4, 5) == "00000")
            {
                return this.GetDataShiBJ(row);
            }
            return GetDataXianJ(row);
        }

        /// <summary>
        /// The level-2 fill for a nine-character code ending in seven zeros. Totals are looked up
        /// in var_z10_var under the two-character prefix of DQDM, while indicators use the full
        /// code. f05 is the indicator z03 × 100 divided by the totals' z03; f08 comes from the
        /// indicator z03 and f11 from the totals' z02. In xzhz mode it delegates and returns true
        /// regardless.
        /// </summary>
        private bool GetDataShengBJ(DataRow row)
        {
            if (this.xzhz)
            {
                this.GetDataShengBJ_xzhz(row);
            }
            else
            {
                double XSYM = 0.001;
                double TRANSFORM = 1;
                string sjdm = DQDM;
                // Shortens the code to its first two characters for the totals lookup, so
                // "110000000" becomes "11". If the condition fails, the full code is used.
                if (DQDM.Length == 9 && DQDM.Substring(2, 7) == "0000000")
                {
                    sjdm = DQDM.Substring(0, 2);
                }
                System.Data.DataTable dtXXCKTable = null;
                dtXXCKTable = dalfxb.SelectDataSingleLine(var_z10_var, "z03,z02", sjdm);
                List<string> lstXuhaoList = new List<string>
                {
                    "4"
                };
                DataTable dtSQJYBZZB = null;
                // Only xuhao 4 is requested, so row 0 below is read as that row.
                dtSQJYBZZB = dalfxb.SelectDataMulLine(var_z1_var, "xuhao,z03", DQDM, lstXuhaoList);
                double zjs = 0;
                double dzzb = 0;
                if (dtSQJYBZZB != null && dtSQJYBZZB.Rows.Count != 0 && dtXXCKTable != null && dtXXCKTable.Rows.Count != 0)
                {
                    zjs = dtXXCKTable.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtXXCKTable.Rows[0]["z03"].ToString());
                    dzzb = dtSQJYBZZB.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtSQJYBZZB.Rows[0]["z03"].ToString());
                    // A zero total gives 0; otherwise, for example, 30 over 120 gives 25.
                    if (zjs != 0)
                    {
                        row["f05"] = Math.Round((dzzb * 100) / zjs * TRANSFORM, 2);
                    }
                    else
                    {
                        row["f05"] = 0;
                    }
                }
                else
                {
                    row["f05"] = 0;
                }
                if (dtSQJYBZZB != null && dtSQJYBZZB.Rows.Count != 0)
                {
                    dzzb = dtSQJYBZZB.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtSQJYBZZB.Rows[0]["z03"].ToString());
                    if (dzzb > 0)
                    {
                        row["f08"] = Math.Round(dzzb * XSYM * TRANSFORM, 2);
                    }
                    else
                    {
                        row["f08"] = 0;
                    }
                }
                else
                {
                    row["f08"] = 0;
                }
                if (dtXXCKTable != null && dtXXCKTable.Rows.Count != 0)
                {
                    // f11 takes the totals' z02 when it is positive and 0 otherwise.
                    double dtxxc_mesjzs = dtXXCKTable.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtXXCKTable.Rows[0]["z02"].ToString());
                    if (dtxxc_mesjzs > 0)
                    {
                        row["f11"] = Math.Round(dtxxc_mesjzs * XSYM * TRANSFORM, 2);
                    }
                    else
                    {
                        row["f11"] = 0;
                    }
                }
                else
                {
                    row["f11"] = 0;
                }
            }
            return true;
        }

        /// <summary>
        /// The level-2 fill for a nine-character code ending in five zeros; a code ending in seven
        /// zeros is taken by ShengBJ first. Totals come from var_z8_2_var under the four-character
        /// prefix. f05 is the indicator z03 × 100 divided by the totals' z08, and f11 comes from
        /// the totals' z06.
        /// </summary>
        private bool GetDataShiBJ(DataRow row)
        {
            if (this.xzhz)
            {
                this.GetDataShiBJ_xzhz(row);
            }
            else
            {
                double XSYM = 0.001;
                double TRANSFORM = 1;
                string sjdm = DQDM;
                if (DQDM.Length == 9 && DQDM.Substring(4, 5) == "00000")
                {
                    // The lookup key keeps the first four characters, so "110100000" becomes
                    // "1101".
                    sjdm = DQDM.Substring(0, 4);
                }
                System.Data.DataTable dtXXCKTable = null;
                dtXXCKTable = dalfxb.SelectDataSingleLine(var_z8_2_var, "z08,z06", sjdm);
                List<string> lstXuhaoList = new List<string>
                {
                    "4"
                };
                DataTable dtSQJYBZZB = null;
                dtSQJYBZZB = dalfxb.SelectDataMulLine(var_z1_var, "xuhao,z03", DQDM, lstXuhaoList);
                double zjs = 0;
                double dzzb = 0;
                if (dtSQJYBZZB != null && dtSQJYBZZB.Rows.Count != 0 && dtXXCKTable != null && dtXXCKTable.Rows.Count != 0)
                {
                    // z08 is the denominator, and a value of 0 writes 0.
                    zjs = dtXXCKTable.Rows[0]["z08"].ToString().Trim() == "" ? 0 : double.Parse(dtXXCKTable.Rows[0]["z08"].ToString());
                    dzzb = dtSQJYBZZB.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtSQJYBZZB.Rows[0]["z03"].ToString());
                    if (zjs != 0)
                    {
                        row["f05"] = Math.Round((dzzb * 100) / zjs, 2);
                    }
                    else
                    {
                        row["f05"] = 0;
                    }
                }
                else
                {
                    row["f05"] = 0;
                }
                if (dtSQJYBZZB != null && dtSQJYBZZB.Rows.Count != 0)
                {
                    dzzb = dtSQJYBZZB.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtSQJYBZZB.Rows[0]["z03"].ToString());
                    if (dzzb > 0)
                    {
                        row["f08"] = Math.Round(dzzb * XSYM * TRANSFORM, 2);
                    }
                    else
                    {
                        row["f08"] = 0;
                    }
                }
                else
                {
                    row["f08"] = 0;
                }
                if (dtXXCKTable != null && dtXXCKTable.Rows.Count != 0)
                {
                    // z06 feeds f11 at this level, scaled by 0.001.
                    double dtxxc_sjdcd = dtXXCKTable.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(dtXXCKTable.Rows[0]["z06"].ToString());
                    if (dtxxc_sjdcd > 0)
                    {
                        row["f11"] = Math.Round(dtxxc_sjdcd * XSYM * TRANSFORM, 2);
                    }
                    else
                    {
                        row["f11"] = 0;
                    }
                }
                else
                {
                    row["f11"] = 0;
                }
            }
            return true;
        }

        /// <summary>
        /// The level-2 fill for every other code, reading var_z8_1_var for DQDM itself. xuhao 2
        /// divides by z02 into f02, xuhao 4 divides by z05 into f05, and f11 comes from z04. Zero
        /// totals give 0 rather than leaving the column unchanged.
        /// </summary>
        private bool GetDataXianJ(DataRow row)
        {
            if (this.xzhz)
            {
                this.GetDataXianJ_xzhz(row);
            }
            else
            {
                double XSYM = 0.001;
                double TRANSFORM = 1;
                System.Data.DataTable dtXXCKTable = null;
                dtXXCKTable = dalfxb.SelectDataSingleLine(var_z8_1_var, "z02,z05,z04", DQDM);
                List<string> lstXuhaoList = new List<string>
                {
                    "2", "4"
                };
                DataTable dtSQJYBZZB = null;
                dtSQJYBZZB = dalfxb.SelectDataMulLine(var_z1_var, "xuhao,z03", DQDM, lstXuhaoList);
                double zjs = 0;
                double dzzb = 0;
                if (dtSQJYBZZB != null && dtSQJYBZZB.Rows.Count != 0 && dtXXCKTable != null && dtXXCKTable.Rows.Count != 0)
                {
                    // Both xuhao checks run on each row, but a row can match only one, so f02 and
                    // f05 each come from their own row.
                    for (int i = 0; i < dtSQJYBZZB.Rows.Count; i++)
                    {
                        if (dtSQJYBZZB.Rows[i]["xuhao"].ToString() == "2")
                        {
                            zjs = dtXXCKTable.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtXXCKTable.Rows[0]["z02"].ToString());
                            dzzb = dtSQJYBZZB.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtSQJYBZZB.Rows[i]["z03"].ToString());
                            if (zjs != 0)
                            {
                                row["f02"] = Math.Round((dzzb * 100) / zjs, 2);
                            }
                            else
                            {
                                row["f02"] = 0;
                            }
                        }
                        if (dtSQJYBZZB.Rows[i]["xuhao"].ToString() == "4")
                        {
                            zjs = dtXXCKTable.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtXXCKTable.Rows[0]["z05"].ToString());
                            dzzb = dtSQJYBZZB.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtSQJYBZZB.Rows[i]["z03"].ToString());
                            if (zjs != 0)
                            {
                                row["f05"] = Math.Round((dzzb * 100) / zjs, 2);
                            }
                            else
                            {
                                row["f05"] = 0;
                            }
                        }
                    }
                }
                else
                {
                    row["f02"] = 0;
                    row["f05"] = 0;
                }
                if (dtSQJYBZZB != null && dtSQJYBZZB.Rows.Count != 0)
                {
                    for (int i = 0; i < dtSQJYBZZB.Rows.Count; i++)
                    {
                        if (dtSQJYBZZB.Rows[i]["xuhao"].ToString() == "4")
                        {
                            dzzb = dtSQJYBZZB.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtSQJYBZZB.Rows[i]["z03"].ToString());
                            if (dzzb > 0)
                            {
                                row["f08"] = Math.Round(dzzb * XSYM * TRANSFORM, 2);
                            }
                            else
                            {
                                row["f08"] = 0;
                            }
                        }
                    }
                }
                else
                {
                    row["f08"] = 0;
                }
                if (dtXXCKTable != null && dtXXCKTable.Rows.Count != 0)
                {
                    // f11 takes the totals' z04 when positive; zero, negative or empty gives 0.
                    double dtxxc_sjdzzb = dtXXCKTable.Rows[0]["z04"].ToString().Trim() == "" ? 0 : double.Parse(dtXXCKTable.Rows[0]["z04"].ToString().Trim());
                    if (dtxxc_sjdzzb > 0)
                    {
                        row["f11"] = Math.Round(dtxxc_sjdzzb * XSYM * TRANSFORM, 2);
                    }
                    else
                    {
                        row["f11"] = 0;
                    }
                }
                else
                {
                    row["f11"] = 0;
                }
            }
            return true;
        }

        /// <summary>
        /// Derives the remaining columns once the row's inputs are filled. Columns go in triples
        /// (f01–f03, f04–f06, f07–f09, f10–f12), and f13 is built from f09 and f12. The column
        /// passed first in each call (f03, f06, f09, f12, f13) is not written by any current-year
        /// method here.
        /// </summary>
        protected override void GetDataInTable(DataRow row)
        {
            this.GetMinus(row, "f03", "f02", "f01");
            this.GetMinus(row, "f06", "f05", "f04");
            // The f08 and f11 triples use GetMinus_ex instead of GetMinus.
            this.GetMinus_ex(row, "f09", "f08", "f07");
            this.GetMinus_ex(row, "f12", "f11", "f10");
            // Reads f09 and f12, which the two previous calls pass first, so this call has to stay
            // last.
            this.GetMinus(row, "f13", "f09", "f12");
        }

        /// <summary>
        /// Fills only f08 of one of the two extra rows built for DQDM "00". It uses the summed z01
        /// of xuhao 4 scaled by 0.001 when remark is 0 and the summed z02 when remark is 1. Any
        /// other remark, or a negative sum, leaves 0.
        /// </summary>
        private bool GetDataQHeZ(DataRow row, int remark)
        {
            try
            {
                double XSYM = 0.001;
                DataTable dt = null;
                List<string> lstXuhao = new List<string>();
                lstXuhao.Add("2");
                lstXuhao.Add("4");
                // Sums the records of DQDM for xuhao 2 and 4, but only the xuhao-4 row is read
                // below.
                dt = dalfxb.SelectDataMulLine(var_z1_var, "xuhao,sum(z03) as z03,sum(z01) as z01,sum(z02) as z02", DQDM, lstXuhao);
                double tdmj = 0;
                double zzb1 = 0;
                if (dt != null && dt.Rows.Count != 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (dt.Rows[i]["xuhao"].ToString() == "4")
                        {
                            string xxczz = dt.Rows[i]["z01"].ToString().Trim();
                            string jfnzz = dt.Rows[i]["z02"].ToString().Trim();
                            tdmj = string.IsNullOrEmpty(xxczz) ? 0 : double.Parse(xxczz);
                            zzb1 = string.IsNullOrEmpty(jfnzz) ? 0 : double.Parse(jfnzz);
                            // f08 is reset to 0 first, so a negative sum or an unknown remark
                            // leaves 0 rather than an earlier value.
                            row["f08"] = 0;
                            if (remark == 1)
                            {
                                if (zzb1 >= 0)
                                {
                                    row["f08"] = Math.Round(zzb1 * XSYM, 2);
                                }
                            }
                            else if (remark == 0)
                            {
                                // A non-negative z01 is scaled, so 2500 gives 2.5.
                                if (tdmj >= 0)
                                {
                                    row["f08"] = Math.Round(tdmj * XSYM, 2);
                                }
                            }
                        }
                    }
                }
                // Returns true even when no xuhao-4 row was found, in which case f08 keeps its
                // previous value.
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表1的GetDataQHeZ方法出错！", ex);
                return false;
            }
        }

    }
}
