/*
 * Builds analysis table 4 as a single-row DataTable. Most of its columns are ratios: a numerator
 * divided by the z01 value of a second source, rounded to two decimals. GetFXBData creates the
 * table and GetFXbDataf fills one row. GetFXbDataf picks a reader by LevelNumber, or for level -1
 * with xzhz set, by the length of the first DQDM_list code. Each reader queries dalfxb for a
 * multi-line var_z1_var result and a single-line second result, then hands both to GetDataPublic.
 * Fubiao chooses the output columns and whether last-year and in-table data are added, and the
 * table reaches DataSave only if every step succeeds.
 */
using Beldevo.Year_2017_Rep.FormulaService;
using System;
using System.Data;
using System.Collections.Generic;

namespace Beldevo.Year_2017_Rep.View.fxbsc
{
    /// <summary>
    /// Overrides GetFXBData from FXBBase; the helpers below are private and are reached only
    /// through it.
    /// </summary>
    public class f4 : FXBBase
    {
        /// <summary>
        /// Passes every argument unchanged to FXBBase and adds no state of its own.
        /// </summary>
        public f4(string dqdm, string dqmc, int levelnumber, int num, int numlastyear, string tablenamelastyear,
            string tablename, string schooldif, bool fubiao) :
            base(dqdm, dqmc, levelnumber, num, numlastyear, tablenamelastyear, tablename, schooldif, fubiao)
        {

        }
        /// <summary>
        /// Returns true only after the row has been built and the table stored; on false, or on any
        /// exception, nothing is added to DataSave.
        /// </summary>
        public override bool GetFXBData()
        {
            try
            {
                DataTable dt = null;
                // The same Tablename + "$empty" key is used when the table is created and when it
                // is stored, so the two suffixes must stay equal.
                CreateTable(Tablename + "$empty", Num, out dt);
                // Both branches call the same method, passing a flag equal to Fubiao. GetFXbDataf
                // branches on that parameter while GetDataPublic reads Fubiao itself, and they
                // agree only because the same value is passed here.
                if (Fubiao)
                {
                    if (!GetFXbDataf(ref dt, true))
                    {
                        return false;
                    }
                }
                else 
                {
                    if (!GetFXbDataf(ref dt,false ))
                    {
                        return false;
                    }
                }
                // Reached only after GetFXbDataf has appended its row, so a stored table holds
                // that one row.
                DataSave.Add(Tablename + "$empty", dt);
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表4的GetFXBData出错", ex);
                return false;
            }
        }
        /// <summary>
        /// Builds one row and appends it to fxbdt. The ref parameter is never reassigned, so the
        /// row goes into the caller's table.
        /// </summary>
        private bool GetFXbDataf(ref DataTable fxbdt, bool isFubiao)
        {
            try
            {
                DataRow row = fxbdt.NewRow();
                row["dqdm"] = DQDM;
                row["levelnum"] = LevelNumber;
                // lsjbdm is 2 only for region code "00"; any other code, including an empty one,
                // gets 3.
                if (DQDM == "00")
                {
                    row["lsjbdm"] = 2;
                }
                else
                {
                    row["lsjbdm"] = 3;
                }
                // Last-year values are written before the current-year ratios, so if both write
                // the same column, the ratio set below wins.
                if (!isFubiao)
                {
                    GetDataFromLastYear(row);
                }
                // Only LevelNumber -1 to 2 have a reader. Any other value leaves just the key
                // columns plus whatever the non-fubiao steps add, and the method still returns
                // true.
                switch (LevelNumber)
                {
                    case -1:
                        {
                            if (!GetDataJYB(row))
                            {
                                return false;
                            }
                            break;
                        }
                    case 0:
                        {

                            if (!GetDatalevel0(row))
                            {
                                return false;
                            }
                            break;
                        }
                    case 1:
                        {
                            if (!GetDatalevel1(row))
                            {
                                return false;
                            }
                            break;
                        }
                    case 2:
                        {
                            if (!GetDatalevel2(row))
                            {
                                return false;
                            }
                            break;
                        }
                }
                if (!isFubiao)
                {
                    GetDataInTable(row);
                }
                // CompleteRow runs after every filling step. The row is appended only if no step
                // above returned false or threw.
                CompleteRow(row, Num);
                fxbdt.Rows.Add(row);
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表4的GetFXbDataf出错！", ex);
                return false;
            }
        }

        //教育部
        private bool GetDataJYB(DataRow row)
        {
            // With xzhz set, the length of the first DQDM_list code picks a reader: 2 goes to
            // level 0, 4 to level 1, 6 or 9 to level 2, and that reader's result is returned
            // directly. Lengths 3, 5 or any other leave both tables null, so GetDataPublic writes
            // nothing and the method returns true. With xzhz clear, it sums z03 per xuhao from
            // var_z1_var and z01, z03, z05 from var_z9_var for DQDM.
            try
            {
                // These four codes are the only xuhao values GetDataPublic maps to columns; any
                // other xuhao in the first result makes it return false.
                List<string> xuhao = new List<string> { "1", "2", "3", "4" };
                DataTable dt4jc_1 = null, dt8a_9 = null;
                if (this.xzhz)
                {
                    // An empty or null DQDM_list throws here, which the catch below logs and turns
                    // into false.
                    string xzhzfj = DQDM_list[0];
                    switch (xzhzfj.Length)
                    {
                        case 3:
                        case 5:
                            {
                                break;
                            }
                        case 2:
                            {

                                //获取第9表
                                if (!GetDatalevel0(row))
                                {
                                    return false;
                                }
                                return true;
                            }
                        case 4:
                            {
                                if (!GetDatalevel1(row))
                                {
                                    return false;
                                }
                                return true;
                            }
                        case 6:
                        case 9:
                            {
                                if (!GetDatalevel2(row))
                                {
                                    return false;
                                }
                                return true;
                            }
                    }
                   
                }
                else
                {
                    dt4jc_1 = dalfxb.SelectDataMulLine(var_z1_var, "xuhao,sum(z03) as z03", DQDM, xuhao);
                    dt8a_9 = dalfxb.SelectDataSingleLine(var_z9_var, "xuhao, sum(z01) as z01,sum(z03) as z03,sum(z05) as z05", DQDM);
                }
                // Each value stays 0 when the second result is null or empty. A blank cell also
                // parses as 0, while non-numeric text makes double.Parse throw, which is caught
                // and reported as false.
                double sum1_1, dtz3, dtAz501Z03;
                sum1_1 = dtz3 = dtAz501Z03 = 0;
                if (dt8a_9 !=null && dt8a_9.Rows.Count != 0)
                {
                    sum1_1 = dt8a_9.Rows[0]["z01"].ToString().Trim() == "" ? 0 : double.Parse(dt8a_9.Rows[0]["z01"].ToString().Trim());
                    dtz3 = dt8a_9.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dt8a_9.Rows[0]["z03"].ToString().Trim());
                    dtAz501Z03 = dt8a_9.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dt8a_9.Rows[0]["z05"].ToString().Trim());
                }
                // sum1_1 is the divisor for every ratio; dtz3 and dtAz501Z03 are the numerators of
                // the two fixed ratio columns.
                return GetDataPublic(dt4jc_1, dt8a_9, row, sum1_1, dtz3, dtAz501Z03); 
            }
            catch (Exception ex)
            {
                log.Error("分析表4的GetDataJYB出错！", ex);
                return false;
            }
        }

        //县级生成
        private bool GetDatalevel2(DataRow row)
        {
            // Reads var_z8_1_var. With xzhz set and DQDM "00", both queries take DQDM_list, so
            // values are summed across the listed codes. With xzhz set and another code, both use
            // DQDM alone but only the second query sums. With xzhz clear, raw columns are read for
            // DQDM.
            try
            {
                List<string> xuhao = new List<string> { "1", "2", "3", "4" };
                DataTable dt4jc_1 = null, dt8a_1 = null;
                if (this.xzhz)
                {
                    if (DQDM == "00")
                    {
                        dt4jc_1 = dalfxb.SelectDataMulLine(var_z1_var, "xuhao,sum(z03) as z03", DQDM_list, xuhao);
                        dt8a_1 = dalfxb.SelectDataSingleLine(var_z8_1_var, "sum(z01) as z01,sum(z03) as z03,sum(z05) as z05", DQDM_list);
                    }
                    else
                    {
                        dt4jc_1 = dalfxb.SelectDataMulLine(var_z1_var, "xuhao,z03", DQDM, xuhao);
                        dt8a_1 = dalfxb.SelectDataSingleLine(var_z8_1_var, "sum(z01) as z01,sum(z03) as z03,sum(z05) as z05", DQDM);
                    }
                }
                else
                {
                    dt4jc_1 = dalfxb.SelectDataMulLine(var_z1_var, "xuhao,z03", DQDM, xuhao);
                    dt8a_1 = dalfxb.SelectDataSingleLine(var_z8_1_var, "z01,z03,z05", DQDM);
                }
                double z5_1_1, z4_3, zAnotherBiao;
                z5_1_1 = z4_3 = zAnotherBiao = 0;
                // Only the first row of the second result is read; its z01 becomes the divisor in
                // GetDataPublic.
                if (dt8a_1.Rows.Count>0)
                {
                    z5_1_1 = dt8a_1.Rows[0]["z01"].ToString().Trim() == "" ? 0 : double.Parse(dt8a_1.Rows[0]["z01"].ToString().Trim());
                    z4_3 = dt8a_1.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dt8a_1.Rows[0]["z03"].ToString().Trim());
                    zAnotherBiao = dt8a_1.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dt8a_1.Rows[0]["z05"].ToString().Trim());
                }
                return GetDataPublic(dt4jc_1, dt8a_1, row, z5_1_1, z4_3, zAnotherBiao);
            }
            catch (Exception e)
            {
                log.Error("分析4表县级生成出错", e);
                return false;
            }
        }

      
        //市级生成
        private bool GetDatalevel1(DataRow row)
        {
            // Same selection pattern as the county-level reader, but it reads var_z8_2_var and
            // takes its third value from z07 instead of z05.
            try
            {
                List<string> xuhao = new List<string> { "1", "2", "3", "4" };
                DataTable dt4jc_1 = null, dt8a_2 = null;
                if (this.xzhz)
                {
                    if (DQDM == "00")
                    {
                        dt4jc_1 = dalfxb.SelectDataMulLine(var_z1_var, "xuhao,sum(z03) as z03", DQDM_list, xuhao);
                        dt8a_2 = dalfxb.SelectDataSingleLine(var_z8_2_var, "sum(z01) as z01,sum(z03) as z03,sum(z07) as z07", DQDM_list);
                    }
                    else
                    {
                        dt4jc_1 = dalfxb.SelectDataMulLine(var_z1_var, "xuhao,z03", DQDM, xuhao);
                        dt8a_2 = dalfxb.SelectDataSingleLine(var_z8_2_var, "sum(z01) as z01,sum(z03) as z03,sum(z07) as z07", DQDM);
                    }
                }
                else
                {
                    dt4jc_1 = dalfxb.SelectDataMulLine(var_z1_var, "xuhao,z03", DQDM, xuhao);
                    dt8a_2 = dalfxb.SelectDataSingleLine(var_z8_2_var, "z01,z03,z07", DQDM);
                }
                double z5_2_1, z4_3, zAnotherBiao;
                z5_2_1 = z4_3 = zAnotherBiao = 0;
                if (dt8a_2 != null && dt8a_2.Rows.Count != 0)
                {
                    z5_2_1 = dt8a_2.Rows[0]["z01"].ToString().Trim() == "" ? 0 : double.Parse(dt8a_2.Rows[0]["z01"].ToString().Trim());
                    z4_3 = dt8a_2.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dt8a_2.Rows[0]["z03"].ToString().Trim());
                    // z07 fills the slot that z05 fills in the other readers, so it lands in f02
                    // when Fubiao is set and in f05 otherwise.
                    zAnotherBiao = dt8a_2.Rows[0]["z07"].ToString().Trim() == "" ? 0 : double.Parse(dt8a_2.Rows[0]["z07"].ToString().Trim());
                }
                return GetDataPublic(dt4jc_1, dt8a_2, row, z5_2_1, z4_3, zAnotherBiao);
            }
            catch (Exception ex)
            {
                log.Error("分析表4市级出错！", ex);
                return false;
            }
        }

        //省级生成
        private bool GetDatalevel0(DataRow row)
        {
            // Same selection pattern, reading var_z9_var for z01, z03 and z05. This is the second
            // source GetDataJYB queries when xzhz is clear, but here z03 from var_z1_var is summed
            // only in the "00" case.
            try
            {
                List<string> xuhao = new List<string> { "1", "2", "3", "4" };
                DataTable dt4jc_1 =null,dt8a_3 = null;
                if (this.xzhz)
                {
                    if (DQDM == "00")
                    {
                        dt4jc_1 = dalfxb.SelectDataMulLine(var_z1_var, "xuhao,sum(z03) as z03", DQDM_list, xuhao);
                        dt8a_3 = dalfxb.SelectDataSingleLine(var_z9_var, "sum(z01) as z01,sum(z03) as z03,sum(z05) as z05", DQDM_list);
                    }
                    else
                    {
                        dt4jc_1 = dalfxb.SelectDataMulLine(var_z1_var, "xuhao,z03", DQDM, xuhao);
                        dt8a_3 = dalfxb.SelectDataSingleLine(var_z9_var, "sum(z01) as z01,sum(z03) as z03,sum(z05) as z05", DQDM);
                    }
                }
                else
                {
                    dt4jc_1 = dalfxb.SelectDataMulLine(var_z1_var, "xuhao,z03", DQDM, xuhao);
                    dt8a_3 = dalfxb.SelectDataSingleLine(var_z9_var, "z01,z03, z05", DQDM);
                }
                double z9_1_1, z4_3, zAnotherBiao;
                z9_1_1 = z4_3 = zAnotherBiao = 0;
                if (dt8a_3 != null && dt8a_3.Rows.Count != 0)
                {
                    z9_1_1 = dt8a_3.Rows[0]["z01"].ToString().Trim() == "" ? 0 : double.Parse(dt8a_3.Rows[0]["z01"].ToString().Trim());
                    z4_3 = dt8a_3.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dt8a_3.Rows[0]["z03"].ToString().Trim());
                    zAnotherBiao = dt8a_3.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dt8a_3.Rows[0]["z05"].ToString().Trim());
                }
                return GetDataPublic(dt4jc_1, dt8a_3, row, z9_1_1, z4_3, zAnotherBiao);
                
            }
            catch (Exception ex)
            {
                log.Error("分析表4省级生成出错", ex);
                return false;
            }
        }

        //公用
        private bool GetDataPublic(DataTable dtz1, DataTable dtzAnotherBiao, DataRow row, double dtzAnotherBiao_X, double dtzAnotherBiao_Y,double dtzAnotherBiao_Z)
        {
            // dtzAnotherBiao_X is the divisor. Y and Z are divided by it into two fixed columns,
            // then each dtz1 row's z03 is divided by it into the column chosen by that row's
            // xuhao. Fubiao picks the layout: f01–f06, or otherwise f02, f05, f08, f11, f14 and
            // f17. A zero divisor writes -999999 into the same columns instead.
            try
            {
                // A null or empty second table means no ratios and no -999999 markers are written,
                // even if dtz1 has rows; the method still returns true.
                if (dtzAnotherBiao != null && dtzAnotherBiao.Rows.Count != 0)
                {
                    // Example with Fubiao clear: X=200, Y=50, Z=30 gives f02 = 0.25 and f05 =
                    // 0.15. A dtz1 row with xuhao "1" and z03 = 25 gives 0.125, which AwayFromZero
                    // rounds to 0.13 in f08.
                    if (dtzAnotherBiao_X != 0)
                    {
                        if (Fubiao)
                        {
                            row["f01"] = Math.Round((dtzAnotherBiao_Y / dtzAnotherBiao_X), 2, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            row["f02"] = Math.Round((dtzAnotherBiao_Y / dtzAnotherBiao_X), 2, MidpointRounding.AwayFromZero);
                        }
                        if (Fubiao)
                        {
                            row["f02"] = Math.Round((dtzAnotherBiao_Z / dtzAnotherBiao_X), 2, MidpointRounding.AwayFromZero);

                        }
                        else
                        {
                            row["f05"] = Math.Round((dtzAnotherBiao_Z / dtzAnotherBiao_X), 2, MidpointRounding.AwayFromZero);
                        }
                        // A null or empty dtz1 leaves the four per-xuhao columns untouched, while
                        // the two fixed ratios above are already set.
                        if (dtz1 != null && dtz1.Rows.Count != 0)
                        {
                            for (int i = 0; i < dtz1.Rows.Count; i++)
                            {
                                string xuhao = dtz1.Rows[i]["xuhao"].ToString();
                                double z3 = dtz1.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[i]["z03"].ToString().Trim());
                                // xuhao is compared as untrimmed text, so "01" or " 1" matches no
                                // case and falls to default. If two rows share a xuhao, the later
                                // row's value overwrites the earlier one.
                                switch (xuhao)
                                {
                                    case "1":
                                        {
                                            if (Fubiao)
                                            {
                                                row["f03"] = Math.Round((z3 / dtzAnotherBiao_X), 2, MidpointRounding.AwayFromZero);
                                            }
                                            else
                                            {
                                                row["f08"] = Math.Round((z3 / dtzAnotherBiao_X), 2, MidpointRounding.AwayFromZero);
                                            }
                                            break;
                                        }
                                    case "2":
                                        {
                                            if (Fubiao)
                                            {
                                                row["f04"] = Math.Round((z3 / dtzAnotherBiao_X), 2, MidpointRounding.AwayFromZero);
                                            }
                                            else
                                            {
                                                row["f11"] = Math.Round((z3 / dtzAnotherBiao_X), 2, MidpointRounding.AwayFromZero);
                                            }
                                            break;
                                        }
                                    case "3":
                                        {
                                            if (Fubiao)
                                            {
                                                row["f05"] = Math.Round((z3 / dtzAnotherBiao_X), 2, MidpointRounding.AwayFromZero);
                                            }
                                            else
                                            {
                                                row["f14"] = Math.Round((z3 / dtzAnotherBiao_X), 2, MidpointRounding.AwayFromZero);
                                            }
                                            break;
                                        }
                                    case "4":
                                        {
                                            if (Fubiao)
                                            {
                                                row["f06"] = Math.Round((z3 / dtzAnotherBiao_X), 2, MidpointRounding.AwayFromZero);
                                            }
                                            else
                                            {
                                                row["f17"] = Math.Round((z3 / dtzAnotherBiao_X), 2, MidpointRounding.AwayFromZero);
                                            }
                                            break;
                                        }
                                    default:
                                        {
                                            // Leaves the loop at once. Columns written so far stay
                                            // in the row, but GetFXbDataf then returns false and
                                            // the row is never added to the table.
                                            return false;
                                        }
                                }
                            }
                        }
                    }
                    else
                    {
                        // With a zero divisor, each column the ratio branch would have filled gets
                        // -999999 instead of a quotient.
                        if (Fubiao)
                        {
                            row["f01"] = -999999;
                        }
                        else
                        {
                            row["f02"] = -999999;
                        }
                        if (Fubiao)
                        {
                            row["f02"] = -999999;
                        }
                        else
                        {
                            row["f05"] = -999999;
                        }
                        if (dtz1 != null && dtz1.Rows.Count != 0)
                        {
                            for (int i = 0; i < dtz1.Rows.Count; i++)
                            {
                                string xuhao = dtz1.Rows[i]["xuhao"].ToString();
                                // z3 is parsed here though this branch never uses it. A
                                // non-numeric z03 still throws, and the method returns false.
                                double z3 = dtz1.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[i]["z03"].ToString().Trim());
                                switch (xuhao)
                                {
                                    case "1":
                                        {
                                            if (Fubiao)
                                            {
                                                row["f03"] = -999999;
                                            }
                                            else
                                            {
                                                row["f08"] = -999999;
                                            }
                                            break;
                                        }
                                    case "2":
                                        {
                                            if (Fubiao)
                                            {
                                                row["f04"] = -999999;
                                            }
                                            else
                                            {
                                                row["f11"] = -999999;
                                            }
                                            break;
                                        }
                                    case "3":
                                        {
                                            if (Fubiao)
                                            {
                                                row["f05"] =-999999;
                                            }
                                            else
                                            {
                                                row["f14"] = -999999;
                                            }
                                            break;
                                        }
                                    case "4":
                                        {
                                            if (Fubiao)
                                            {
                                                row["f06"] = -999999;
                                            }
                                            else
                                            {
                                                row["f17"] = -999999;
                                            }
                                            break;
                                        }
                                    default:
                                        {
                                            // As in the ratio branch, an unknown xuhao stops the
                                            // loop and the whole table build fails.
                                            return false;
                                        }
                                }
                                
                            }
                        }
                    }
                }
                // Also reached when the second table is null or empty, in which case the row gains
                // no ratio columns at all.
                return true;
            }
            catch (Exception e)
            {
                log.Error("分析表4公式计算出错！", e);
                return false;
            }
        }
    }
}
