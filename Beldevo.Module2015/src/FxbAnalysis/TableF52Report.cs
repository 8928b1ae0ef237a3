/*
 * Builds one row of analysis table f5_2, or of its supplement, for the current region and stores
 * it in DataSave. GetFXBData picks the main or supplement builder, and each builder sends levels
 * -1 to 2 to GetDataLevel. GetDataLevel queries both source tables for the same fifteen xuhao
 * values and passes the results to GetData. GetData pairs the two results row by row, writes one
 * rounded ratio per xuhao, and then writes a combined ratio over xuhao 9, 10 and 12. Only the main
 * builder adds GetDataFromLastYear values before the ratios and GetDataInTable values after them,
 * and any false or exception stops before DataSave is touched.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Beldevo.DataAccess;
using Beldevo.DataAccess.Fxbinfor;
using Beldevo.Configuration;

namespace Beldevo.Module2015.FxbAnalysis
{
    /// <summary>
    /// Fills one row of analysis table f5_2, or of its supplement when Fubiao is set. The row holds
    /// ratios of the z12 and z13 values from the var_z4jc_1_var table over the z19 and z20 values
    /// from the var_z5_1_var table, for the current region.
    /// </summary>
    public class TableF52Report : FXBBase
    {
        public TableF52Report(string dqdm, string dqmc, int levelnumber, int num, int numlastyear, string tablenamelastyear, string tablename, string schooldif, bool fubiao)
            : base(dqdm, dqmc, levelnumber, num, numlastyear, tablenamelastyear, tablename, schooldif, fubiao)
        { }
        /// <summary>
        /// Builds a one-row table and stores it in DataSave under Tablename + "$empty". It returns
        /// false, and stores nothing, when row building fails or throws.
        /// </summary>
        public override bool GetFXBData()
        {
            try
            {
                DataTable fxbdt = null;
                // The same key is used for CreateTable and for DataSave.Add, so the stored table
                // is the one whose schema was just created.
                CreateTable(Tablename + "$empty", Num, out fxbdt);
                // The supplement and the main table write to different column sets, so they need
                // separate builders.
                if (Fubiao)
                {
                    if (!GetFXbDataf5_2f(ref fxbdt))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!GetFXbDataf5_2(ref fxbdt))
                    {
                        return false;
                    }
                }
                DataSave.Add(Tablename + "$empty", fxbdt);
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表f5_2,GetFXBData 方法出错", ex);
                return false;
            }
        }
        /// <summary>
        /// 分析表f5_2
        /// </summary>
        private bool GetFXbDataf5_2(ref DataTable fxbdt)
        {
            try
            {
                // The row is added to fxbdt only once every step has succeeded, so a false return
                // adds no row.
                DataRow row = fxbdt.NewRow();
                row["dqdm"] = DQDM;
                row["levelnum"] = LevelNumber;
                // Runs before the level data so that the ratios computed below take precedence
                // over any last-year value in the same column.
                GetDataFromLastYear(row);
                // Level -1 queries with summed columns. Levels 0, 1 and 2 read raw columns unless
                // the region is an aggregate. Any other level leaves only dqdm and levelnum set
                // before CompleteRow.
                switch (LevelNumber)
                {
                    case -1:
                        if (!GetDataLevel(row, false))
                        {
                            return false;
                        }
                        break;
                    case 0:
                        if (!GetDataLevel(row, true))
                        {
                            return false;
                        }
                        break;
                    case 1:
                        if (!GetDataLevel(row, true))
                        {
                            return false;
                        }
                        break;
                    case 2:
                        if (!GetDataLevel(row, true))
                        {
                            return false;
                        }
                        break;
                    default:
                        break;
                }
                // Runs after the computed ratios, so any value it writes to the same columns
                // replaces them.
                GetDataInTable(row);//数据库表中数据
                // CompleteRow is the last write. It runs after the ratios, the last-year values
                // and the GetDataInTable values are already in the row.
                CompleteRow(row, Num);//填充表中数据
                fxbdt.Rows.Add(row);
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表f5_2,【GetFXBDataf5_2 】方法出错", ex);
                return false;
            }
        }
        /// <summary>
        /// Supplement row. Unlike the main table, it skips last-year data and stored table data, so
        /// only the computed ratios and CompleteRow fill it.
        /// </summary>
        private bool GetFXbDataf5_2f(ref DataTable fxbdt)
        {
            try
            {
                DataRow row = fxbdt.NewRow();
                row["dqdm"] = DQDM;
                row["levelnum"] = LevelNumber;
                // This dispatch repeats the one in GetFXbDataf5_2 case for case, so a change to
                // the level mapping has to be made in both places.
                switch (LevelNumber)
                {
                    case -1:
                        if (!GetDataLevel(row, false))
                        {
                            return false;
                        }
                        break;
                    case 0:
                        if (!GetDataLevel(row, true))
                        {
                            return false;
                        }
                        break;
                    case 1:
                        if (!GetDataLevel(row, true))
                        {
                            return false;
                        }
                        break;
                    case 2:
                        if (!GetDataLevel(row, true))
                        {
                            return false;
                        }
                        break;
                    default:
                        break;
                }
                CompleteRow(row, Num);//填充表中数据
                fxbdt.Rows.Add(row);
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表f5_2,【GetFXBDataf5_2f】方法出错", ex);
                return false;
            }
        }
        /// <summary>
        /// 分析表f5_2生成
        /// </summary>
        private bool GetDataLevel(DataRow row, bool flag)
        {
            try
            {
                // Returns false before any query when no IDALFxb is resolved.
                IDALFxb dal = DALResolver.Instance.Resolve<IDALFxb>();
                if (dal == null)
                {
                    return false;
                }
                // The list must match the cases in GetData. Any xuhao returned outside these cases
                // makes GetData return false.
                List<string> xuHaoList = new List<string>();
                xuHaoList.Add("3"); xuHaoList.Add("4"); xuHaoList.Add("5"); xuHaoList.Add("8"); xuHaoList.Add("9"); xuHaoList.Add("10");
                xuHaoList.Add("12"); xuHaoList.Add("16"); xuHaoList.Add("17"); xuHaoList.Add("18"); xuHaoList.Add("19");
                xuHaoList.Add("22"); xuHaoList.Add("23"); xuHaoList.Add("28"); xuHaoList.Add("29");
                DataTable dt4jc_1 = null;
                DataTable dt5_1 = null;
                // Aggregate regions always use summed columns, whatever the level.
                if (this.IsAggregate)
                {
                    // This branch filters on DQDM, not DQDM_list. It uses the same select lists as
                    // the level -1 branch below, so for an aggregate region the flag has no
                    // effect.
                    dt4jc_1 = dal.SelectDataMulLine(var_z4jc_1_var, "sum(z12) as z12 ,xuhao,sum(z13) as z13 ", DQDM, xuHaoList);
                    dt5_1 = dal.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z19) as z19,xuhao,sum(z20) as z20", DQDM, xuHaoList);
                }
                else if (flag)
                {
                    dt4jc_1 = dal.SelectDataMulLine(var_z4jc_1_var, "xuhao,z12,z13", DQDM, xuHaoList);
                    dt5_1 = dal.SelectDataMulLine(var_z5_1_var, "xuhao,z19,z20", DQDM, xuHaoList);
                }
                else
                {
                    dt4jc_1 = dal.SelectDataMulLine(var_z4jc_1_var, "sum(z12) as z12 ,xuhao,sum(z13) as z13 ", DQDM, xuHaoList);
                    dt5_1 = dal.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z19) as z19,xuhao,sum(z20) as z20", DQDM, xuHaoList);

                }
                // GetData's result is returned unchanged. A false can come after GetData has
                // already written some columns to the row.
                if(GetData(dt4jc_1,dt5_1,row))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                log.Error("分析表f5_2,【GetFXBDataLevel】方法出错", ex);
                return false;
            }

        }
       /// <summary>
        /// 计算结果表中数据
       /// </summary>
        private bool GetData(DataTable dt4jc_1, DataTable dt5_1, DataRow row)
        {
            try
            {
                // Rows 9, 10 and 12 fill these captures. Each zongshu and zhongshu pair holds that
                // row's z12 and z13, while sumZSRS, sumSSSRJB and sumRS4y hold its z19. After the
                // loop, sumFZ totals those z19 values and sumFM totals the z12 + z13 values. All
                // start at 0, so a missing row adds nothing to either sum.
                double zongshu2 = 0, zhongshu2 = 0, zongshu3 = 0, zhongshu3 = 0, zongshu4y = 0, zhongshu4y = 0, sumSSSRJB = 0, sumZSRS = 0, sumRS4y = 0, sumFZ = 0, sumFM = 0;
                // When either table is null or empty, or the two row counts differ, no per-xuhao
                // column is written. The combined ratio is then skipped as well, because both sums
                // stay 0, and the method still returns true.
                if (dt5_1 != null && dt5_1.Rows.Count > 0 && dt4jc_1 != null && dt5_1.Rows.Count > 0)
                {
                    string xuHao = string.Empty;
                    double zhi1 = 0, zhi2 = 0, zhi3 = 0, zhi4 = 0;
                    // Rows are paired by position, so both queries must return the same xuhao set
                    // in the same order.
                    if (dt5_1.Rows.Count == dt4jc_1.Rows.Count)
                    {
                        // The same index j reads both tables. The xuhao comes from dt5_1 and is
                        // checked against the row at the same position in dt4jc_1.
                        for (int j = 0; j < dt4jc_1.Rows.Count; j++)
                        {
                            xuHao = dt5_1.Rows[j]["xuhao"].ToString();
                            // GetXuHao returns -1 only when row j of dt4jc_1 carries the same
                            // xuhao as row j of dt5_1. Any positional mismatch makes this method
                            // return false, with the columns written so far left in the row.
                            int ynum = GetXuHao(j, dt4jc_1, xuHao);
                            // Only ynum == -1 lets the loop go on. Every other result, 0 included,
                            // returns false.
                            if (ynum != -1 || ynum == 0)
                            {
                                return false;
                            }
                            // Blank cells count as 0. Text that is not a number throws, and the
                            // catch below turns that into false.
                            zhi1 = (dt4jc_1.Rows[j]["z12"].ToString().Trim() == "") ? 0 : double.Parse(dt4jc_1.Rows[j]["z12"].ToString());
                            zhi2 = (dt4jc_1.Rows[j]["z13"].ToString().Trim() == "") ? 0 : double.Parse(dt4jc_1.Rows[j]["z13"].ToString());
                            zhi3 = (dt5_1.Rows[j]["z19"].ToString().Trim() == "") ? 0 : double.Parse(dt5_1.Rows[j]["z19"].ToString());
                            zhi4 = (dt5_1.Rows[j]["z20"].ToString().Trim() == "") ? 0 : double.Parse(dt5_1.Rows[j]["z20"].ToString());
                            // Within each mode every column is written by one xuhao only.
                            // Supplement columns run from f01 to f14 one apart, and main columns
                            // run from f02 to f41 three apart. In each mode, f05 (supplement) or
                            // f14 (main) is left to the combined ratio. Every ratio is rounded to
                            // two places, with midpoints going to the even digit.
                            switch (xuHao)
                            {
                                case "3":
                                    // When z12 + z13 is not positive, the column is set to 0
                                    // without computing a divisor. Rows 4 and 5 have no such guard
                                    // and may produce negative or zero ratios.
                                    if (zhi1 + zhi2 > 0)
                                    {
                                        if (Fubiao)
                                        {
                                            // The divisor is z19 minus one third of z20. For
                                            // example, z19 = 120 and z20 = 30 give 120 - 10 = 110.
                                            // With z12 + z13 = 55, the ratio is 55 / 110 = 0.5.
                                            double gongshi1 = zhi3 - zhi4 / 3;
                                            if (gongshi1 != 0)
                                            {
                                                row["f01"] = Math.Round(((zhi1 + zhi2) / gongshi1), 2);
                                            }
                                            else
                                            {
                                                row["f01"] = 0;
                                            }
                                        }
                                        else
                                        {
                                            double gongshi1 = zhi3 - zhi4 / 3;
                                            if (gongshi1 != 0)
                                            {
                                                row["f02"] = Math.Round(((zhi1 + zhi2) / gongshi1), 2);
                                                string strArriveRate = Math.Round(((zhi1 + zhi2) / gongshi1), 2).ToString();
                                            }
                                            else
                                            {
                                                row["f02"] = 0;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (Fubiao)
                                        {
                                            row["f01"] = 0;
                                        }
                                        else
                                        {
                                            row["f02"] = 0;
                                        }
                                    }
                                    break;
                                // Row 4 goes to f02 in the supplement and to f05 in the main
                                // table. The supplement's f05 is filled later from the combined
                                // ratio.
                                case "4":
                                    if (Fubiao)
                                    {
                                        // For example, z19 = 10 and z20 = 30 give 10 - 10 = 0, so
                                        // f02 is set to 0 and no division happens.
                                        double gongshi2 = zhi3 - zhi4 / 3;
                                        if (gongshi2 != 0)
                                        {
                                            row["f02"] = Math.Round(((zhi1 + zhi2) / gongshi2), 2);
                                        }
                                        else
                                        {
                                            row["f02"] = 0;
                                        }
                                    }
                                    else
                                    {
                                        double gongshi2 = zhi3 - zhi4 / 3;
                                        if (gongshi2 != 0)
                                        {
                                            row["f05"] = Math.Round(((zhi1 + zhi2) / gongshi2), 2);
                                        }
                                        else
                                        {
                                            row["f05"] = 0;
                                        }
                                    }

                                    break;
                                case "5":
                                    // Row 5 uses the same z19 - z20 / 3 divisor as rows 3 and 4.
                                    // It writes f03 in the supplement or f08 in the main table,
                                    // and it has no positive-numerator guard.
                                    if (Fubiao)
                                    {
                                        double gongshi3 = zhi3 - zhi4 / 3;
                                        if (gongshi3 != 0)
                                        {
                                            row["f03"] = Math.Round(((zhi1 + zhi2) / gongshi3), 2);
                                        }
                                        else
                                        {
                                            row["f03"] = 0;
                                        }
                                    }
                                    else
                                    {
                                        double gongshi4 = zhi3 - zhi4 / 3;
                                        if (gongshi4 != 0)
                                        {
                                            row["f08"] = Math.Round(((zhi1 + zhi2) / gongshi4), 2);
                                        }
                                        else
                                        {
                                            row["f08"] = 0;
                                        }
                                    }
                                    break;
                                // The supplement divides whenever z19 is nonzero, but the main
                                // table only when z19 is positive. A negative z19 therefore gives
                                // a ratio in f04 but 0 in f11.
                                case "8":
                                    if (Fubiao)
                                    {
                                        row["f04"] = zhi3 == 0 ? 0 : Math.Round(((zhi1 + zhi2) / zhi3), 2);
                                    }
                                    else
                                    {
                                        if (zhi3 > 0)
                                        {
                                            row["f11"] = Math.Round(((zhi1 + zhi2) / zhi3), 2);
                                        }
                                        else
                                        {
                                            row["f11"] = 0;
                                        }
                                    }
                                    break;
                                // Rows 9, 10 and 12 are captured for the combined ratio after the
                                // loop. Only row 10 also writes its own ratio.
                                case "9":
                                    zongshu2 = zhi1;
                                    zhongshu2 = zhi2;
                                    sumZSRS = zhi3;
                                    break;
                                case "10":
                                    zongshu3 = zhi1;
                                    zhongshu3 = zhi2;
                                    sumSSSRJB = zhi3;
                                    // A zero z19 writes 0, and any other value, negative included,
                                    // is divided into z12 + z13. For example, z12 = 6, z13 = 4 and
                                    // z19 = 40 give 0.25 in f06 or f17.
                                    if (zhi3 == 0)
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
                                            row["f06"] = Math.Round(((zhi1 + zhi2) / zhi3), 2);
                                        }
                                        else
                                        {
                                            row["f17"] = Math.Round(((zhi1 + zhi2) / zhi3), 2);
                                        }
                                    }
                                    break;
                                case "12":
                                    zongshu4y = zhi1;
                                    zhongshu4y = zhi2;
                                    sumRS4y = zhi3;
                                    break;
                                // Rows 16, 17, 18, 19, 22, 23, 28 and 29 all follow this pattern:
                                // 0 when z19 is 0, otherwise (z12 + z13) / z19. They write
                                // supplement columns f07 to f14 in that order and main columns f20
                                // to f41 in steps of three. A negative z19 still divides here,
                                // unlike in row 8's main branch.
                                case "16":
                                    if (zhi3 == 0)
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
                                            row["f07"] = Math.Round(((zhi1 + zhi2) / zhi3), 2);
                                        }
                                        else
                                        {
                                            row["f20"] = Math.Round(((zhi1 + zhi2) / zhi3), 2);
                                        }
                                    }
                                    break;
                                case "17":
                                    if (zhi3 == 0)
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
                                            row["f08"] = Math.Round(((zhi1 + zhi2) / zhi3), 2);
                                        }
                                        else
                                        {
                                            row["f23"] = Math.Round(((zhi1 + zhi2) / zhi3), 2);
                                        }
                                    }
                                    break;
                                case "18":
                                    if (zhi3 == 0)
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
                                            row["f09"] = Math.Round(((zhi1 + zhi2) / zhi3), 2);
                                        }
                                        else
                                        {
                                            row["f26"] = Math.Round(((zhi1 + zhi2) / zhi3), 2);
                                        }
                                    }
                                    break;
                                case "19":
                                    if (zhi3 == 0)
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
                                            row["f10"] = Math.Round(((zhi1 + zhi2) / zhi3), 2);
                                        }
                                        else
                                        {
                                            row["f29"] = Math.Round(((zhi1 + zhi2) / zhi3), 2);
                                        }
                                    }
                                    break;
                                case "22":
                                    if (zhi3 == 0)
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
                                            row["f11"] = Math.Round(((zhi1 + zhi2) / zhi3), 2);
                                        }
                                        else
                                        {
                                            row["f32"] = Math.Round(((zhi1 + zhi2) / zhi3), 2);
                                        }
                                    }
                                    break;
                                case "23":
                                    if (zhi3 == 0)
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
                                            row["f12"] = Math.Round(((zhi1 + zhi2) / zhi3), 2);
                                        }
                                        else
                                        {
                                            row["f35"] = Math.Round(((zhi1 + zhi2) / zhi3), 2);
                                        }
                                    }
                                    break;
                                case "28":
                                    if (zhi3 == 0)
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
                                            row["f13"] = Math.Round(((zhi1 + zhi2) / zhi3), 2);
                                        }
                                        else
                                        {
                                            row["f38"] = Math.Round(((zhi1 + zhi2) / zhi3), 2);
                                        }
                                    }
                                    break;
                                case "29":
                                    if (zhi3 == 0)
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
                                            row["f14"] = Math.Round(((zhi1 + zhi2) / zhi3), 2);
                                        }
                                        else
                                        {
                                            row["f41"] = Math.Round(((zhi1 + zhi2) / zhi3), 2);
                                        }
                                    }
                                    break;
                                // An xuhao outside the requested list ends the method with false,
                                // and columns already written stay in the row.
                                default:
                                    return false;
                            }
                        }
                    }

                }
                // Combined ratio over rows 9, 10 and 12: the sum of z12 + z13 divided by the sum
                // of z19. For example, numerators 10, 20 and 30 over z19 values 40, 50 and 60 give
                // 60 / 150 = 0.4.
                sumFZ = sumZSRS + sumSSSRJB + sumRS4y;
                sumFM = zongshu2 + zhongshu2 + zongshu3 + zhongshu3 + zongshu4y + zhongshu4y;
                // When either sum is not positive, f05 (supplement) or f14 (main) is left
                // unwritten here.
                if (sumFZ > 0 && sumFM > 0)
                {
                    if (Fubiao)
                    {
                        row["f05"] = Math.Round((sumFM / sumFZ), 2);
                    }
                    else
                    {
                        row["f14"] = Math.Round((sumFM / sumFZ), 2);
                    }
                }
                // Returns true even when no column was written, for example when either table was
                // empty or their row counts differed.
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表生成公式f5_2中的GetData方法中出错！", ex);
                return false;
            }
        }
        /// <summary>
        /// 获取当前循环变量，为从哪个函数获取数据做判断
        /// </summary>
        private int GetXuHao(int i, DataTable dt, string No)
        {
            // Returns -1 when row i of dt already carries No. Otherwise it returns the index of
            // the first row that does, or 0 when no row does. For example, with xuhao rows 3, 4
            // and 5, i = 0 and No = "4" give 1. GetData treats any value other than -1 as a
            // mismatch.
            string xuhao = dt.Rows[i]["xuhao"].ToString();
            if (xuhao != No)
            {
                int k = 0;
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    string xuhaoY = dt.Rows[j]["xuhao"].ToString();
                    if (xuhaoY == No)
                    {
                        k = j;
                        // Setting j past the end stops the loop at the first match.
                        j = dt.Rows.Count + 1;
                    }
                }
                // A 0 here means either a match at row 0 or no match at all.
                return k;//此处返回dt中序号位置
            }
            else
            {
                return -1;
            }
        }
        /// <summary>
        /// Same queries as the aggregate branch of GetDataLevel, but always summed over DQDM_list.
        /// </summary>
        private bool GetDataLevel_XZHZ(DataRow row)
        {
            try
            {
                IDALFxb dal = DALResolver.Instance.Resolve<IDALFxb>();
                if (dal == null)
                {
                    return false;
                }
                // The list holds the same fifteen xuhao values as GetDataLevel, so it matches the
                // cases in GetData.
                List<string> xuHaoList = new List<string>();
                xuHaoList.Add("3"); xuHaoList.Add("4"); xuHaoList.Add("5"); xuHaoList.Add("8"); xuHaoList.Add("9"); xuHaoList.Add("10");
                xuHaoList.Add("12"); xuHaoList.Add("16"); xuHaoList.Add("17"); xuHaoList.Add("18"); xuHaoList.Add("19");
                xuHaoList.Add("22"); xuHaoList.Add("23"); xuHaoList.Add("28"); xuHaoList.Add("29");
                DataTable dt4jc_1 = null;
                DataTable dt5_1 = null;
                dt4jc_1 = dal.SelectDataMulLine(var_z4jc_1_var, "sum(z12) as z12 ,xuhao,sum(z13) as z13 ", DQDM_list, xuHaoList);
                dt5_1 = dal.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z19) as z19,xuhao,sum(z20) as z20", DQDM_list, xuHaoList);
                // Like GetDataLevel, the method returns GetData's result. Any columns GetData
                // wrote stay in the row even when it returns false.
                if (GetData(dt4jc_1, dt5_1, row))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                log.Error("分析表f5_2,【GetDataLevel_XZHZ】方法出错", ex);
                return false;
            }

        }
    }
}
