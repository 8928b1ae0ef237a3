/*
 * Builds the single data row of analysis table 4 for one area code (DQDM) and stores the resulting
 * table in DataSave. GetFXBData creates the table, and GetFXbDataf fills one row with identifying
 * fields and optional last-year values. It then dispatches on LevelNumber to one of four query
 * methods. Each query method reads a total row and up to four xuhao-keyed rows, and GetDataPublic
 * turns them into ratios to the z01 total. The Fubiao flag decides both whether last-year and
 * in-table data are merged and which f-columns receive each ratio.
 */
using IxvoLia.Common;
using System;
using System.Collections.Generic;
using System.Data;

namespace IxvoLia.View.Analysis
{
    /// <summary>
    /// Relies on FXBBase for the query handle dalfxb, the table-name fields such as var_z1_var, and
    /// the flags xzhz and Fubiao. It also uses the helpers CreateTable, GetDataFromLastYear,
    /// GetDataInTable and CompleteRow, the DataSave map and the shared logger.
    /// </summary>
    public class Table4Builder : FXBBase
    {
        /// <summary>
        /// Every argument is passed straight to FXBBase; this class adds no state of its own.
        /// </summary>
        public Table4Builder(string dqdm, string dqmc, int levelnumber, int num, int numlastyear, string tablenamelastyear, string tablename, string schooldif, bool fubiao)
            : base(dqdm, dqmc, levelnumber, num, numlastyear, tablenamelastyear, tablename, schooldif, fubiao)
        {
        }

        /// <summary>
        /// Returns false, with nothing added to DataSave, when row building fails or throws.
        /// Otherwise the filled table is registered under Tablename + "$empty".
        /// </summary>
        public override bool GetFXBData()
        {
            try
            {
                DataTable fxbdt = null;
                CreateTable(this.Tablename + "$empty", this.Num, out fxbdt);
                // Both branches pass the current value of Fubiao, so the flag GetFXbDataf receives
                // always matches the Fubiao property that GetDataPublic reads later.
                if (Fubiao)
                {
                    if (!GetFXbDataf(ref fxbdt, true))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!GetFXbDataf(ref fxbdt, false))
                    {
                        return false;
                    }
                }
                // Reached only after GetFXbDataf has added its row, so the stored table holds
                // exactly one row.
                DataSave.Add(this.Tablename + "$empty", fxbdt);
                return true;
            }
            catch (System.Exception ex)
            {
                FXBBase.log.Error("分析表4的GetFXBData出错", ex);
                return false;
            }
        }

        /// <summary>
        /// Builds one row and adds it to fxbdt only if every step succeeds. On a false return or an
        /// exception, the half-filled row is dropped.
        /// </summary>
        private bool GetFXbDataf(ref DataTable fxbdt, bool isFubiao)
        {
            try
            {
                DataRow newRow = fxbdt.NewRow();
                newRow["dqdm"] = this.DQDM;
                newRow["levelnum"] = this.LevelNumber;
                // Code "00" gets lsjbdm 2 and every other code gets 3; the same "00" test also
                // decides below whether last-year data is pulled.
                if (DQDM == "00")
                {
                    newRow["lsjbdm"] = 2;
                }
                else
                {
                    newRow["lsjbdm"] = 3;
                }
                // Last-year values are written before the level-specific figures. Any column
                // written by both ends up with the figure computed for this year.
                if (!isFubiao)
                {
                    //不是新表与上年相同数据
                    if (!(xzhz && DQDM == "00"))
                    {
                        GetDataFromLastYear(newRow);
                    }
                }
                // A LevelNumber outside -1..2 matches no case. Such a row gets only the
                // identifying columns, plus last-year and in-table data for a non-Fubiao row.
                switch (LevelNumber)
                {
                    case -1:
                        if (!GetDataJYB(newRow))
                        {
                            return false;
                        }
                        break;
                    case 0:
                        if (!GetDatalevel0(newRow))
                        {
                            return false;
                        }
                        break;
                    case 1:
                        if (!GetDatalevel1(newRow))
                        {
                            return false;
                        }
                        break;
                    case 2:
                        if (!GetDatalevel2(newRow))
                        {
                            return false;
                        }
                        break;
                }
                // In-table data is merged only for a non-Fubiao row, after the computed ratios,
                // and so it can overwrite them.
                if (!isFubiao)
                {
                    GetDataInTable(newRow);
                }
                // CompleteRow runs last, with the table's column count Num, so it sees every value
                // set above.
                CompleteRow(newRow, Num);
                fxbdt.Rows.Add(newRow);
                return true;
            }
            catch (System.Exception ex)
            {
                FXBBase.log.Error("分析表4的GetFXbDataf出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// Handles LevelNumber -1. With xzhz set, it defers to a level method chosen by the length
        /// of the first code in DQDM_list. Otherwise it reads summed figures for this DQDM from
        /// var_z1_var and var_z9_var.
        /// </summary>
        private bool GetDataJYB(DataRow row)
        {
            try
            {
                // The xuhao values 1 to 4 select the four detail rows; GetDataPublic maps exactly
                // these four to output columns.
                List<string> c = new List<string>();
                c.Add("1");
                c.Add("2");
                c.Add("3");
                c.Add("4");
                DataTable dtz = null;
                DataTable dtzAnotherBiao = null;
                if (this.xzhz)
                {
                    // Only the first entry of DQDM_list is checked. For example, a first code of
                    // length 4 routes to GetDatalevel1, and lengths 6 and 9 both route to
                    // GetDatalevel2.
                    switch (DQDM_list[0].Length)
                    {
                        case 3:
                        case 5:
                        // Lengths 3 and 5, and any other length, fall through with both tables
                        // still null. GetDataPublic then returns true without writing any ratio.
                        default:
                            break;
                        case 2:
                            return GetDatalevel0(row);
                        case 4:
                            return GetDatalevel1(row);
                        case 6:
                            return GetDatalevel2(row);
                        case 9:
                            return GetDatalevel2(row);
                    }
                }
                else
                {
                    // Sums z03 per xuhao across the records for this DQDM, so each xuhao yields at
                    // most one row if the query groups by xuhao.
                    dtz = dalfxb.SelectDataMulLine(var_z1_var, "xuhao,sum(z03) as z03", DQDM, c);
                    // The z01, z03 and z05 sums become the X, Y and Z figures; X is the
                    // denominator of every ratio.
                    dtzAnotherBiao = dalfxb.SelectDataSingleLine(var_z9_var, "xuhao, sum(z01) as z01,sum(z03) as z03,sum(z05) as z05", DQDM);
                }
                double dtzAnotherBiao_X = 0;
                double dtzAnotherBiao_Y = 0;
                double dtzAnotherBiao_Z = 0;
                // A missing or empty total leaves X, Y and Z at 0; GetDataPublic then writes
                // nothing because it checks the same table.
                if (dtzAnotherBiao != null && dtzAnotherBiao.Rows.Count != 0)
                {
                    // A blank cell counts as 0, while a non-numeric value makes double.Parse throw
                    // and the method return false.
                    dtzAnotherBiao_X = (dtzAnotherBiao.Rows[0]["z01"].ToString().Trim() == "") ? 0 : double.Parse(dtzAnotherBiao.Rows[0]["z01"].ToString().Trim());
                    dtzAnotherBiao_Y = (dtzAnotherBiao.Rows[0]["z03"].ToString().Trim() == "") ? 0 : double.Parse(dtzAnotherBiao.Rows[0]["z03"].ToString().Trim());
                    dtzAnotherBiao_Z = (dtzAnotherBiao.Rows[0]["z05"].ToString().Trim() == "") ? 0 : double.Parse(dtzAnotherBiao.Rows[0]["z05"].ToString().Trim());
                }
                // The table itself is passed along with its parsed values, so GetDataPublic can
                // tell "no total row" apart from "total row whose z01 is 0".
                return GetDataPublic(dtz, dtzAnotherBiao, row, dtzAnotherBiao_X, dtzAnotherBiao_Y, dtzAnotherBiao_Z);
            }
            catch (System.Exception ex)
            {
                FXBBase.log.Error("分析表4的GetDataJYB出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// Builds the figures from var_z8_1_var, using z01, z03 and z05 as X, Y and Z. With xzhz
        /// and code "00", it sums across every code in DQDM_list. With xzhz and any other code, it
        /// sums for DQDM alone. Without xzhz, it reads the raw columns for DQDM.
        /// </summary>
        private bool GetDatalevel2(DataRow row)
        {
            try
            {
                List<string> cs = new List<string>();
                cs.Add("1");
                cs.Add("2");
                cs.Add("3");
                cs.Add("4");
                DataTable dt1 = null;
                DataTable dt2 = null;
                if (this.xzhz)
                {
                    // With code "00" under xzhz, the sums span every code in DQDM_list instead of
                    // the single DQDM.
                    if (DQDM == "00")
                    {
                        dt1 = dalfxb.SelectDataMulLine(var_z1_var, "xuhao,sum(z03) as z03", DQDM_list, cs);
                        dt2 = dalfxb.SelectDataSingleLine(var_z8_1_var, "sum(z01) as z01,sum(z03) as z03,sum(z05) as z05", DQDM_list);
                    }
                    else
                    {
                        // The detail query reads z03 without summing here. If several records
                        // share a xuhao, each one is visited in turn, and the last one visited
                        // sets that xuhao's column.
                        dt1 = dalfxb.SelectDataMulLine(var_z1_var, "xuhao,z03", DQDM, cs);
                        dt2 = dalfxb.SelectDataSingleLine(var_z8_1_var, "sum(z01) as z01,sum(z03) as z03,sum(z05) as z05", DQDM);
                    }
                }
                else
                {
                    // Without xzhz, the single-line query reads z01, z03 and z05 as stored. Only
                    // the first returned row is parsed.
                    dt1 = dalfxb.SelectDataMulLine(var_z1_var, "xuhao,z03", DQDM, cs);
                    dt2 = dalfxb.SelectDataSingleLine(var_z8_1_var, "z01,z03,z05", DQDM);
                }
                double dtzAnotherBiao_X = 0;
                double dtzAnotherBiao_Y = 0;
                double dtzAnotherBiao_Z = 0;
                // Unlike the other level methods, this check reads Rows.Count without first
                // testing dt2 for null.
                if (dt2.Rows.Count > 0)
                {
                    dtzAnotherBiao_X = (dt2.Rows[0]["z01"].ToString().Trim() == "") ? 0 : double.Parse(dt2.Rows[0]["z01"].ToString().Trim());
                    dtzAnotherBiao_Y = (dt2.Rows[0]["z03"].ToString().Trim() == "") ? 0 : double.Parse(dt2.Rows[0]["z03"].ToString().Trim());
                    dtzAnotherBiao_Z = (dt2.Rows[0]["z05"].ToString().Trim() == "") ? 0 : double.Parse(dt2.Rows[0]["z05"].ToString().Trim());
                }
                return GetDataPublic(dt1, dt2, row, dtzAnotherBiao_X, dtzAnotherBiao_Y, dtzAnotherBiao_Z);
            }
            catch (System.Exception ex)
            {
                FXBBase.log.Error("分析4表县级生成出错", ex);
                return false;
            }
        }

        /// <summary>
        /// Same pattern as GetDatalevel2, but reads var_z8_2_var and takes Z from z07 instead of
        /// z05. GetDataPublic still writes Z/X into the same column either way.
        /// </summary>
        private bool GetDatalevel1(DataRow row)
        {
            try
            {
                List<string> cs = new List<string>();
                cs.Add("1");
                cs.Add("2");
                cs.Add("3");
                cs.Add("4");
                DataTable dt1 = null;
                DataTable dt2 = null;
                if (this.xzhz)
                {
                    if (DQDM == "00")
                    {
                        dt1 = dalfxb.SelectDataMulLine(var_z1_var, "xuhao,sum(z03) as z03", DQDM_list, cs);
                        // The column is named z07 here, so the parsing below must look up "z07"
                        // and not "z05".
                        dt2 = dalfxb.SelectDataSingleLine(var_z8_2_var, "sum(z01) as z01,sum(z03) as z03,sum(z07) as z07", DQDM_list);
                    }
                    else
                    {
                        dt1 = dalfxb.SelectDataMulLine(var_z1_var, "xuhao,z03", DQDM, cs);
                        dt2 = dalfxb.SelectDataSingleLine(var_z8_2_var, "sum(z01) as z01,sum(z03) as z03,sum(z07) as z07", DQDM);
                    }
                }
                else
                {
                    dt1 = dalfxb.SelectDataMulLine(var_z1_var, "xuhao,z03", DQDM, cs);
                    dt2 = dalfxb.SelectDataSingleLine(var_z8_2_var, "z01,z03,z07", DQDM);
                }
                double dtzAnotherBiao_X = 0;
                double dtzAnotherBiao_Y = 0;
                double dtzAnotherBiao_Z = 0;
                if (dt2 != null && dt2.Rows.Count != 0)
                {
                    dtzAnotherBiao_X = (dt2.Rows[0]["z01"].ToString().Trim() == "") ? 0 : double.Parse(dt2.Rows[0]["z01"].ToString().Trim());
                    dtzAnotherBiao_Y = (dt2.Rows[0]["z03"].ToString().Trim() == "") ? 0 : double.Parse(dt2.Rows[0]["z03"].ToString().Trim());
                    // For example, z01 = 400 and z07 = 100 give Z = 100, which GetDataPublic turns
                    // into 100 / 400 = 0.25.
                    dtzAnotherBiao_Z = (dt2.Rows[0]["z07"].ToString().Trim() == "") ? 0 : double.Parse(dt2.Rows[0]["z07"].ToString().Trim());
                }
                return GetDataPublic(dt1, dt2, row, dtzAnotherBiao_X, dtzAnotherBiao_Y, dtzAnotherBiao_Z);
            }
            catch (System.Exception ex)
            {
                FXBBase.log.Error("分析表4市级出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// Same pattern as GetDatalevel2, reading the total from var_z9_var, the table GetDataJYB
        /// also uses outside xzhz.
        /// </summary>
        private bool GetDatalevel0(DataRow row)
        {
            try
            {
                List<string> cs = new List<string>();
                cs.Add("1");
                cs.Add("2");
                cs.Add("3");
                cs.Add("4");
                DataTable dt1 = null;
                DataTable dt2 = null;
                if (this.xzhz)
                {
                    if (DQDM == "00")
                    {
                        dt1 = dalfxb.SelectDataMulLine(var_z1_var, "xuhao,sum(z03) as z03", DQDM_list, cs);
                        // Under code "00" the sums cover all of DQDM_list, so the ratios describe
                        // the combined area and not one code.
                        dt2 = dalfxb.SelectDataSingleLine(var_z9_var, "sum(z01) as z01,sum(z03) as z03,sum(z05) as z05", DQDM_list);
                    }
                    else
                    {
                        dt1 = dalfxb.SelectDataMulLine(var_z1_var, "xuhao,z03", DQDM, cs);
                        dt2 = dalfxb.SelectDataSingleLine(var_z9_var, "sum(z01) as z01,sum(z03) as z03,sum(z05) as z05", DQDM);
                    }
                }
                else
                {
                    dt1 = dalfxb.SelectDataMulLine(var_z1_var, "xuhao,z03", DQDM, cs);
                    // Reads the stored z01, z03 and z05 of the first returned row without summing.
                    dt2 = dalfxb.SelectDataSingleLine(var_z9_var, "z01,z03, z05", DQDM);
                }
                double dtzAnotherBiao_X = 0;
                double dtzAnotherBiao_Y = 0;
                double dtzAnotherBiao_Z = 0;
                if (dt2 != null && dt2.Rows.Count != 0)
                {
                    dtzAnotherBiao_X = (dt2.Rows[0]["z01"].ToString().Trim() == "") ? 0 : double.Parse(dt2.Rows[0]["z01"].ToString().Trim());
                    dtzAnotherBiao_Y = (dt2.Rows[0]["z03"].ToString().Trim() == "") ? 0 : double.Parse(dt2.Rows[0]["z03"].ToString().Trim());
                    dtzAnotherBiao_Z = (dt2.Rows[0]["z05"].ToString().Trim() == "") ? 0 : double.Parse(dt2.Rows[0]["z05"].ToString().Trim());
                }
                return GetDataPublic(dt1, dt2, row, dtzAnotherBiao_X, dtzAnotherBiao_Y, dtzAnotherBiao_Z);
            }
            catch (System.Exception ex)
            {
                FXBBase.log.Error("分析表4省级生成出错", ex);
                return false;
            }
        }

        /// <summary>
        /// Writes Y/X and Z/X, then each xuhao row's z03/X, all rounded to two decimals. For
        /// example, X = 400 and Y = 50 give 0.125, which Math.Round's default round-half-to-even
        /// turns into 0.12. Fubiao rows use f01 to f06, and other rows use f02, f05, f08, f11, f14
        /// and f17.
        /// </summary>
        private bool GetDataPublic(DataTable dtz1, DataTable dtzAnotherBiao, DataRow row, double dtzAnotherBiao_X, double dtzAnotherBiao_Y, double dtzAnotherBiao_Z)
        {
            try{
                // With no total row, nothing is written and the method still returns true.
                if (dtzAnotherBiao != null && dtzAnotherBiao.Rows.Count != 0)
                {
                    //公式计算
                    if (dtzAnotherBiao_X != 0)
                    {
                        // The Fubiao column order differs: Y/X goes to f01 and Z/X to f02, whereas
                        // a main-table row stores them in f02 and f05.
                        if (Fubiao)
                        {
                            row["f01"] = Math.Round(dtzAnotherBiao_Y / dtzAnotherBiao_X, 2);
                        }
                        else
                        {
                            row["f02"] = Math.Round(dtzAnotherBiao_Y / dtzAnotherBiao_X, 2);
                        }
                        if (Fubiao)
                        {
                            row["f02"] = Math.Round(dtzAnotherBiao_Z / dtzAnotherBiao_X, 2);
                        }
                        else
                        {
                            row["f05"] = Math.Round(dtzAnotherBiao_Z / dtzAnotherBiao_X, 2);
                        }
                        // Detail rows are handled only when the divisor is nonzero. A xuhao absent
                        // from dtz1 leaves its column untouched, for example still holding
                        // last-year data.
                        if (dtz1 != null && dtz1.Rows.Count != 0)
                        {
                            for (int j = 0; j < dtz1.Rows.Count; j++)
                            {
                                // The xuhao is matched as text, so it must convert to exactly "1"
                                // to "4" with no padding.
                                string xuhao = dtz1.Rows[j]["xuhao"].ToString();
                                double XH_Num = (dtz1.Rows[j]["z03"].ToString().Trim() == "") ? 0 : double.Parse(dtz1.Rows[j]["z03"].ToString().Trim());
                                // xuhao 1 to 4 map to f03 to f06 for Fubiao and to f08, f11, f14
                                // and f17 otherwise, stepping by three.
                                switch (xuhao)
                                {
                                    case "1":
                                        if (Fubiao)
                                        {
                                            row["f03"] = Math.Round(XH_Num / dtzAnotherBiao_X, 2);
                                        }
                                        else
                                        {
                                            row["f08"] = Math.Round(XH_Num / dtzAnotherBiao_X, 2);
                                        }
                                        break;
                                    case "2":
                                        if (Fubiao)
                                        {
                                            row["f04"] = Math.Round(XH_Num / dtzAnotherBiao_X, 2);
                                        }
                                        else
                                        {
                                            row["f11"] = Math.Round(XH_Num / dtzAnotherBiao_X, 2);
                                        }
                                        break;
                                    case "3":
                                        if (Fubiao)
                                        {
                                            row["f05"] = Math.Round(XH_Num / dtzAnotherBiao_X, 2);
                                        }
                                        else
                                        {
                                            row["f14"] = Math.Round(XH_Num / dtzAnotherBiao_X, 2);
                                        }
                                        break;
                                    case "4":
                                        if (Fubiao)
                                        {
                                            row["f06"] = Math.Round(XH_Num / dtzAnotherBiao_X, 2);
                                        }
                                        else
                                        {
                                            row["f17"] = Math.Round(XH_Num / dtzAnotherBiao_X, 2);
                                        }
                                        break;
                                    default:
                                        // Any other xuhao aborts with false. Columns already
                                        // written stay in the row, but the caller then discards
                                        // the whole row.
                                        return false;
                                }
                            }
                        }
                    }
                    else
                    {  //同理如上
                        // A zero total writes 0 into the same columns the ratios would use,
                        // avoiding division by zero.
                        if (Fubiao)
                        {
                            row["f01"] = 0;
                        }
                        else
                        {
                            row["f02"] = 0;
                        }
                        if (Fubiao)
                        {
                            row["f02"] = 0;
                        }
                        else
                        {
                            row["f05"] = 0;
                        }
                        if (dtz1 != null && dtz1.Rows.Count != 0)
                        {
                            for (int j = 0; j < dtz1.Rows.Count; j++)
                            {
                                string xuhao = dtz1.Rows[j]["xuhao"].ToString();
                                // XH_Num is parsed but not used in this branch. A non-numeric z03
                                // still throws here and makes the method return false.
                                double XH_Num = (dtz1.Rows[j]["z03"].ToString().Trim() == "") ? 0 : double.Parse(dtz1.Rows[j]["z03"].ToString().Trim());
                                switch (xuhao)
                                {
                                    case "1":
                                        if (Fubiao)
                                        {
                                            row["f03"] = 0;
                                        }
                                        else
                                        {
                                            row["f08"] = 0;
                                        }
                                        break;
                                    case "2":
                                        if (Fubiao)
                                        {
                                            row["f04"] = 0;
                                        }
                                        else
                                        {
                                            row["f11"] = 0;
                                        }
                                        break;
                                    case "3":
                                        if (Fubiao)
                                        {
                                            row["f05"] = 0;
                                        }
                                        else
                                        {
                                            row["f14"] = 0;
                                        }
                                        break;
                                    case "4":
                                        if (Fubiao)
                                        {
                                            row["f06"] = 0;
                                        }
                                        else
                                        {
                                            row["f17"] = 0;
                                        }
                                        break;
                                    default:
                                        // Even when every value is zeroed, an unexpected xuhao
                                        // still fails the whole build.
                                        return false;
                                }
                            }
                        }
                    }
                }
                // Reached after all detail rows are processed, or when there is no total row.
                return true;
            }
            catch (System.Exception ex) {
                FXBBase.log.Error("分析表4公式计算出错！", ex);
                return false;
            }
        }
    }
}
