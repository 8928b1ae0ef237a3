/*
 * Builds the single data row of analysis table 8-1 for one region code and level. GetFXBData gets
 * an empty table from the base class, fills one row through either the main-table path or the
 * appendix (Fubiao) path, and stores the table in DataSave. Both paths set the key columns, choose
 * a query mode from LevelNumber and the xzhz flag, and pass two query results to GetData. GetData
 * pairs their rows by xuhao and writes a rounded ratio (z13 + z14) / N8 into one f column per row
 * number. Every failure is logged and returned as false instead of being thrown.
 */
using IxvoLia.Common;
using IxvoLia.Model;
using System;
using System.Collections.Generic;
using System.Data;

namespace IxvoLia.View.Analysis
{
    /// <summary>
    /// 分析8_1表
    /// </summary>
    public class AnalysisTable81 : FXBBase
    {
        /// <summary>
        /// Passes every argument unchanged to FXBBase; this class keeps no state of its own and
        /// reads everything it needs, such as DQDM, Fubiao, xzhz and dalfxb, from the base.
        /// </summary>
        public AnalysisTable81(String dqdm, string dqmc, int levelnumber, int num, int numlastyear,string tablenamelastyear, string tablename, string schooldif,bool fubiao)
            : base(dqdm, dqmc, levelnumber, num, numlastyear,tablenamelastyear, tablename, schooldif,fubiao)
        {
        }
        /// <summary>
        /// 获取分析8_1表中的数据
        /// </summary>
        /// <returns></returns>
        public override Boolean GetFXBData()
        {
            try
            {
                DataTable fxbdt;
                // The table is created under the same name, Tablename + "$empty", that is used as
                // the DataSave key below, so the two expressions must stay in step.
                CreateTable(Tablename + "$empty", Num, out fxbdt);
                // Fubiao selects both the fill path and, inside GetData, which column layout the
                // ratios are written to.
                if (Fubiao)
                {//是附表
                    if (!GetFXbDataf8f(ref fxbdt)) return false;
                }
                else
                {//主表
                    if (!GetFXbDataf8(ref fxbdt)) return false;
                }
                // The table is stored only after a fill path returns true. On any failure DataSave
                // receives nothing for this table.
                DataSave.Add(Tablename + "$empty", fxbdt);
                return true;
            }
            catch (Exception ex)
            {
                // Also catches exceptions from CreateTable and DataSave.Add, so callers only ever
                // see a false result.
                log.Error("生成分析8_1表出错", ex);
                return false;
            }
        }
        /// <summary>
        /// 生成8_1主表数据
        /// </summary>
        /// <param name="fxbdt"></param>
        /// <returns></returns>
        private Boolean GetFXbDataf8(ref DataTable fxbdt)
        {
            try
            {
                DataRow row = fxbdt.NewRow();
                row["dqdm"] = this.DQDM;
                row["levelnum"] = this.LevelNumber;
                // Region code "00" gets lsjbdm 2 and every other code gets 3. The appendix path
                // repeats the same rule.
                if (this.DQDM == "00") row["lsjbdm"] = 2;
                else  row["lsjbdm"] = 3;

                // Last-year data is loaded in every case except one: xzhz is set and the region is
                // "00".
                if (!xzhz || this.DQDM != "00") GetDataFromLastYear(row);

                // Level -1 asks for summed values and levels 0 to 2 ask for raw values. Any other
                // level skips the ratio calculation, but the row is still completed and added.
                switch (this.LevelNumber)
                {
                    case -1:
                            if (!GetDataLevel(row,false)) return false;
                        break;
                    case 0:
                    case 1:
                    case 2:
                            if (!GetDataLevel(row,true)) return false;
                        break;
                }

                // GetDataInTable and CompleteRow run after GetDataLevel, so they see the ratio
                // columns GetData has already written.
                this.GetDataInTable(row);

                CompleteRow(row, Num);

                fxbdt.Rows.Add(row);

                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表8-1的GetFXbDataf8方法出错！", ex);
                return false;
            }
        }
        /// <summary>
        /// 生成8_1附表数据
        /// </summary>
        /// <param name="fxbdt"></param>
        /// <returns></returns>
        private Boolean GetFXbDataf8f(ref DataTable fxbdt)
        {
            try
            {
                // The appendix row gets the same key columns as the main row. It skips both the
                // last-year load and GetDataInTable and goes straight from the ratios to
                // CompleteRow.
                DataRow row = fxbdt.NewRow();
                row["dqdm"] = this.DQDM;
                row["levelnum"] = this.LevelNumber;
                if (this.DQDM == "00") row["lsjbdm"] = 2;
                else row["lsjbdm"] = 3;
                switch (this.LevelNumber)
                {
                    case -1:
                        if (!GetDataLevel(row, false)) return false;
                        break;
                    case 0:
                    case 1:
                    case 2:
                        if (!GetDataLevel(row, true)) return false;
                        break;
                }
                CompleteRow(row, Num);
                fxbdt.Rows.Add(row);
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表8-1的GetFXbDataf8f方法出错！", ex);
                return false;
            }
        }
        /// <summary>
        /// 计算地市级数据
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private Boolean GetDataLevel(DataRow row,Boolean flag)
        {
            try
            {
                // When xzhz is set, flag is ignored. GetDataLevel_XZHZ decides between summed and
                // raw values from the region code instead.
                if (xzhz)
                {//行政汇总地市级
                    return GetDataLevel_XZHZ(row);
                }
                else
                {
                    // These fifteen xuhao values are the only ones GetData's switch accepts.
                    // Adding a row number here without a matching case makes GetData return false
                    // as soon as that row comes back.
                    List<string> No = new List<string>();
                    No.Add("3");
                    No.Add("4");
                    No.Add("5");
                    No.Add("8");
                    No.Add("9");
                    No.Add("10");
                    No.Add("12");
                    No.Add("16");
                    No.Add("17");
                    No.Add("18");
                    No.Add("19");
                    No.Add("22");
                    No.Add("23");
                    No.Add("28");
                    No.Add("29");
                    DataTable dt3j_2 = null;
                    DataTable dt5_2 = null;
                    // With flag true (levels 0 to 2), the plain columns are requested. With flag
                    // false (level -1), sum expressions aliased back to z13, z14, z16 and z20 are
                    // used, so GetData can read either result by the same column names.
                    if (flag)
                    {
                        dt3j_2 = dalfxb.SelectDataMulLine(var_z3j_2_var, "xuhao,z13,z14", DQDM, No);
                        dt5_2 = dalfxb.SelectDataMulLine(var_z5_2_var, "xuhao,z16,z20", DQDM, No);
                    }
                    else
                    {
                        dt3j_2 = dalfxb.SelectDataMulLine(var_z3j_2_var, "xuhao,sum(z13) as z13 ,sum(z14) as z14 ", DQDM, No);
                        dt5_2 = dalfxb.SelectDataMulLine(var_z5_2_var, "xuhao,sum(z16) as z16,sum(z20) as z20", DQDM, No);
                    }
                    // The success of the whole level calculation is exactly the result of GetData.
                    if (GetData(dt3j_2, dt5_2, row)) return true;else return false;
                    
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表8-1的GetDataLevel方法出错！", ex);
                return false;
            }
        }
        /// <summary>
        /// 生成表8-1的数据
        /// </summary>
        /// <param name="dt3j_2"></param>
        /// <param name="dt5_2"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        private Boolean GetData(DataTable dt3j_2, DataTable dt5_2, DataRow row)
        {
            try
            {
                // These accumulators collect rows 9, 10 and 12 for the combined ratio written
                // after the loop. They stay zero when the loop does not run.
                double z13_9 = 0;
                double z14_9 = 0;
                double z13_10 = 0;
                double z14_10 = 0;
                double z13_12 = 0;
                double z14_12 = 0;
                double f05A = 0;
                double f14A = 0;
                double djA = 0;
                double kjA = 0;
                double bjA = 0;
                // If either table is null or empty, the loop is skipped and no per-row column is
                // written. The combined column is still set to 0, and the method returns true.
                if (dt5_2 != null && dt5_2.Rows.Count > 0 && dt3j_2 != null && dt3j_2.Rows.Count > 0)
                {
                    String num = string.Empty;
                    double z13 = 0;
                    double z14 = 0;
                    double z16 = 0;
                    double z20 = 0;
                    double N8 = 0;
                    // Each dt5_2 row needs exactly one partner in dt3j_2, so differing row counts
                    // abort the calculation with false.
                    if (dt5_2.Rows.Count != dt3j_2.Rows.Count)
                    {
                        return false;
                    }
                    for (int i = 0; i < dt3j_2.Rows.Count; i++)
                    {
                        // The row number is taken from dt5_2, while z13 and z14 come from the
                        // dt3j_2 row with the same xuhao.
                        num = dt5_2.Rows[i]["xuhao"].ToString();
                        // GetXuHao returns -1 when row i of dt3j_2 already carries the same xuhao.
                        // In that case the partner is simply row i.
                        int j = GetXuHao(i, dt3j_2, num);
                        // If no row matches, GetXuHao returns 0. The comparison on the next branch
                        // therefore catches a missing partner as well as a mismatched one.
                        if (j == -1) j = i;
                        else if (dt3j_2.Rows[j]["xuhao"].ToString() != num)
                        {
                            return false;
                        }
                        // A blank cell counts as 0. Non-numeric text makes double.Parse throw, and
                        // the catch below turns that into false.
                        z13 = dt3j_2.Rows[j]["z13"].ToString().Trim() == "" ? 0 : double.Parse(dt3j_2.Rows[j]["z13"].ToString().Trim());
                        z14 = dt3j_2.Rows[j]["z14"].ToString().Trim() == "" ? 0 : double.Parse(dt3j_2.Rows[j]["z14"].ToString().Trim());
                        z16 = dt5_2.Rows[i]["z16"].ToString().Trim() == "" ? 0 : double.Parse(dt5_2.Rows[i]["z16"].ToString().Trim());
                        z20 = dt5_2.Rows[i]["z20"].ToString().Trim() == "" ? 0 : double.Parse(dt5_2.Rows[i]["z20"].ToString().Trim());
                        // N8 weights z16 by 8 and z20 by 4 over 12. For example, z16 = 30 and z20
                        // = 6 give (240 + 24) / 12 = 22.
                        N8 = (8 * z16 + 4 * z20) / 12;
                        // The main table writes to every third column: f02, f05, f08, f11, then
                        // f17 through f41. The appendix writes f01 to f14 in order. f14 (main) and
                        // f05 (appendix) are left for the combined ratio of rows 9, 10 and 12. A
                        // repeated xuhao overwrites the earlier value.
                        switch (num)
                        {
                            case "3":
                                // A zero numerator or a zero N8 gives 0, which avoids division by
                                // zero. For example, z13 = 40, z14 = 15 and N8 = 22 give
                                // Math.Round(55 / 22, 2) = 2.5.
                                if (z13 + z14 != 0)
                                {
                                    if (N8 == 0)
                                    {
                                        if (Fubiao) row["f01"] = 0;
                                        else row["f02"] = 0;
                                    }

                                    else
                                    {
                                        if (Fubiao) row["f01"] = Math.Round((z13 + z14) / N8, 2);
                                        else row["f02"] = Math.Round((z13 + z14) / N8, 2);
                                    }
                                }
                                else
                                {
                                    if (Fubiao) row["f01"] = 0;
                                    else row["f02"] = 0;
                                }
                                break;
                            case "4":
                                if (z13 + z14 != 0)
                                {
                                    if (N8 == 0)
                                    {
                                        if (Fubiao) row["f02"] = 0;
                                        else row["f05"] = 0;
                                    }
                                    else
                                    {
                                        if (Fubiao) row["f02"] = Math.Round((z13 + z14) / N8, 2);
                                        else row["f05"] = Math.Round((z13 + z14) / N8, 2);
                                    }
                                }
                                else
                                {
                                    if (Fubiao) row["f02"] = 0;
                                    else row["f05"] = 0;
                                }
                                break;
                            case "5":
                                if (z13 + z14 != 0)
                                {
                                    if (N8 == 0)
                                    {
                                        if (Fubiao) row["f03"] = 0;
                                        else row["f08"] = 0;
                                    }
                                    else
                                    {
                                        if (Fubiao) row["f03"] = Math.Round((z13 + z14) / N8, 2);
                                        else row["f08"] = Math.Round((z13 + z14) / N8, 2);
                                    }
                                }
                                else
                                {
                                    if (Fubiao) row["f03"] = 0;
                                    else row["f08"] = 0;
                                }
                                break;
                            case "8":
                                if (z13 + z14 != 0)
                                {
                                    if (N8 == 0)
                                    {
                                        if (Fubiao) row["f04"] = 0;
                                        else row["f11"] = 0;
                                    }
                                    else
                                    {
                                        if (Fubiao) row["f04"] = Math.Round((z13 + z14) / N8, 2);
                                        else row["f11"] = Math.Round((z13 + z14) / N8, 2);
                                    }
                                }
                                else
                                {
                                    if (Fubiao) row["f04"] = 0;
                                    else row["f11"] = 0;

                                }
                                break;
                            // Row 9 has no column of its own. Its sums and N8 only feed the
                            // combined ratio.
                            case "9":
                                z13_9 = z13;
                                z14_9 = z14;
                                bjA = N8;
                                break;
                            // Row 10 feeds the combined ratio and also gets its own column, f06 or
                            // f17.
                            case "10":
                                z13_10 = z13;
                                z14_10 = z14;
                                kjA = N8;
                                if (z13 + z14 != 0)
                                {
                                    if (N8 == 0)
                                    {
                                        if (Fubiao) row["f06"] = 0;
                                        else row["f17"] = 0;
                                    }
                                    else
                                    {
                                        if (Fubiao) row["f06"] = Math.Round((z13 + z14) / N8, 2);
                                        else row["f17"] = Math.Round((z13 + z14) / N8, 2);
                                    }
                                }
                                else
                                {
                                    if (Fubiao) row["f06"] = 0;
                                    else row["f17"] = 0;
                                }
                                break;
                            // Like row 9, row 12 only contributes to the combined ratio.
                            case "12":

                                z13_12 = z13;
                                z14_12 = z14;
                                djA = N8;
                                break;

                            case "16":
                                if (z13 + z14 != 0)
                                {
                                    if (N8 == 0)
                                    {
                                        if (Fubiao) row["f07"] = 0;
                                        else row["f20"] = 0;
                                    }
                                    else
                                    {
                                        if (Fubiao) row["f07"] = Math.Round((z13 + z14) / N8, 2);
                                        else row["f20"] = Math.Round((z13 + z14) / N8, 2);
                                    }
                                }
                                else
                                {
                                    if (Fubiao) row["f07"] = 0;
                                    else row["f20"] = 0;
                                }
                                break;
                            case "17":
                                if (z13 + z14 != 0)
                                {
                                    if (N8 == 0)
                                    {
                                        if (Fubiao) row["f08"] = 0;
                                        else row["f23"] = 0;
                                    }
                                    else
                                    {
                                        if (Fubiao) row["f08"] = Math.Round((z13 + z14) / N8, 2);
                                        else row["f23"] = Math.Round((z13 + z14) / N8, 2);
                                    }
                                }
                                else
                                {
                                    if (Fubiao) row["f08"] = 0;
                                    else row["f23"] = 0;
                                }
                                break;
                            case "18":
                                if (z13 + z14 != 0)
                                {
                                    if (N8 == 0)
                                    {
                                        if (Fubiao) row["f09"] = 0;
                                        else row["f26"] = 0;
                                    }

                                    else
                                    {
                                        if (Fubiao) row["f09"] = Math.Round((z13 + z14) / N8, 2);
                                        else row["f26"] = Math.Round((z13 + z14) / N8, 2);
                                    }
                                }
                                else
                                {
                                    if (Fubiao) row["f09"] = 0;
                                    else row["f26"] = 0;
                                }
                                break;
                            case "19":
                                if (z13 + z14 != 0)
                                {
                                    if (N8 == 0)
                                    {
                                        if (Fubiao) row["f10"] = 0;
                                        else row["f29"] = 0;
                                    }
                                    else
                                    {
                                        if (Fubiao) row["f10"] = Math.Round((z13 + z14) / N8, 2);
                                        else row["f29"] = Math.Round((z13 + z14) / N8, 2);
                                    }
                                }
                                else
                                {
                                    if (Fubiao) row["f10"] = 0;
                                    else row["f29"] = 0;
                                }
                                break;
                            // Same rule as the other rows, but here the Fubiao test is outermost,
                            // giving f11 for the appendix and f32 for the main table.
                            case "22":
                                if (Fubiao)
                                {
                                    if (z13 + z14 != 0)
                                    {
                                        if (N8 == 0) row["f11"] = 0;
                                        else row["f11"] = Math.Round((z13 + z14) / N8, 2);
                                    }
                                    else row["f11"] = 0;
                                }
                                else
                                {
                                    if (z13 + z14 != 0)
                                    {
                                        if (N8 == 0) row["f32"] = 0;
                                        else row["f32"] = Math.Round((z13 + z14) / N8, 2);
                                    }
                                    else row["f32"] = 0;
                                }
                                break;
                            case "23":
                                if (z13 + z14 != 0)
                                {
                                    if (N8 == 0)
                                    {
                                        if (Fubiao) row["f12"] = 0;
                                        else row["f35"] = 0;
                                    }
                                    else
                                    {
                                        if (Fubiao) row["f12"] = Math.Round((z13 + z14) / N8, 2);
                                        else row["f35"] = Math.Round((z13 + z14) / N8, 2);
                                    }
                                }
                                else
                                {
                                    if (Fubiao) row["f12"] = 0;
                                    else row["f35"] = 0;
                                }
                                break;
                            case "28":
                                if (z13 + z14 != 0)
                                {
                                    if (N8 == 0)
                                    {
                                        if (Fubiao) row["f13"] = 0;
                                        else row["f38"] = 0;

                                    }
                                    else
                                    {
                                        if (Fubiao) row["f13"] = Math.Round((z13 + z14) / N8, 2);
                                        else row["f38"] = Math.Round((z13 + z14) / N8, 2);
                                    }
                                }
                                else
                                {
                                    if (Fubiao) row["f13"] = 0;
                                    else row["f38"] = 0;
                                }
                                break;
                            case "29":
                                if (z13 + z14 != 0)
                                {
                                    if (N8 == 0)
                                    {
                                        if (Fubiao) row["f14"] = 0;
                                        else row["f41"] = 0;
                                    }
                                    else
                                    {
                                        if (Fubiao) row["f14"] = Math.Round((z13 + z14) / N8, 2);
                                        else row["f41"] = Math.Round((z13 + z14) / N8, 2);
                                    }
                                }
                                else
                                {
                                    if (Fubiao) row["f14"] = 0;
                                    else row["f41"] = 0;
                                }
                                break;
                            // Any other xuhao aborts with false. Columns already written for
                            // earlier rows stay on the row.
                            default:
                                return false;
                        }//结束switch
                    }//结束for
                }
                // Combined ratio example: row 9 gives 10 over N8 = 5, row 10 gives 20 over N8 =
                // 10, and row 12 gives 0 over N8 = 5. The result is (10 + 20 + 0) / (5 + 10 + 5) =
                // 1.5.
                f14A = bjA + kjA + djA;
                f05A = z13_9 + z14_9 + z13_10 + z14_10 + z13_12 + z14_12;
                // When rows 9, 10 and 12 together have N8 = 0, or were never seen, the combined
                // column becomes 0.
                if (f14A != 0)
                {
                    if (Fubiao) row["f05"] = Math.Round(f05A / f14A, 2);
                    else row["f14"] = Math.Round(f05A / f14A, 2);
                }
                else
                {
                    if (Fubiao) row["f05"] = 0;
                    else row["f14"] = 0;
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表生成公式f8_1的GetData方法出错", ex);
                return false;
            }
        }
        /// <summary>
        /// 获取行的行号
        /// </summary>
        /// <param name="i"></param>
        /// <param name="dt"></param>
        /// <param name="No"></param>
        /// <returns></returns>
        private int GetXuHao(int i, DataTable dt, string No)
        {
            try
            {
                // Returns -1 if row i already matches No. Otherwise it returns the index of the
                // first row whose xuhao equals No, or 0 when no row does.
                if (dt.Rows[i]["xuhao"].ToString() != No)
                {
                    int j = 0;
                    for (int k = 0; k < dt.Rows.Count; k++)
                    {
                        if (dt.Rows[k]["xuhao"].ToString() == No)
                        {
                            j = k;
                            // Pushing k past the end stops the loop at the first match.
                            k = dt.Rows.Count + 1;
                        }
                    }
                    // A result of 0 means either "found at row 0" or "not found". GetData tells
                    // these apart by comparing row 0's xuhao again.
                    return j;
                }
                return -1;
            }
            catch (Exception ex)
            {
                log.Error("分析表8-1的GetXuHao方法出错！", ex);
                // The exception is rethrown after logging. GetData's catch then turns it into a
                // false result.
                throw;
            }
        }
        /// <summary>
        /// 行政汇总情况下的数据计算
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private Boolean GetDataLevel_XZHZ(DataRow row)
        {
            try
            {
                List<string> No = new List<string>();
                No.Add("3");
                No.Add("4");
                No.Add("5");
                No.Add("8");
                No.Add("9");
                No.Add("10");
                No.Add("12");
                No.Add("16");
                No.Add("17");
                No.Add("18");
                No.Add("19");
                No.Add("22");
                No.Add("23");
                No.Add("28");
                No.Add("29");
                DataTable dt3j_2 = null;
                DataTable dt5_2 = null;
                // For region "00", the values are summed over every code in DQDM_list. Any other
                // region reads its own raw values. GetData then applies the same ratio rules to
                // both.
                if (DQDM == "00")
                {
                    dt3j_2 = dalfxb.SelectDataMulLine(var_z3j_2_var, "xuhao,sum(z13) as z13 ,sum(z14) as z14 ", DQDM_list, No);
                    dt5_2 = dalfxb.SelectDataMulLine(var_z5_2_var, "xuhao,sum(z16) as z16,sum(z20) as z20", DQDM_list, No);
                }
                else
                {
                    dt3j_2 = dalfxb.SelectDataMulLine(var_z3j_2_var, "xuhao,z13 ,z14 ", DQDM, No);
                    dt5_2 = dalfxb.SelectDataMulLine(var_z5_2_var, "xuhao,z16,z20", DQDM, No);
                }
                if (GetData(dt3j_2, dt5_2, row)) return true;
                else return false;
            }
            catch (Exception ex)
            {
                log.Error("分析表8-1的GetDataLevel_XZHZ方法出错！", ex);
                return false;
            }
        }


    }
}
