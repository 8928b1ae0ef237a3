/*
 * Builds the one-row data table for analysis table 8-2. GetFXBData creates an empty table, fills
 * one row through GetFXbDataf8 or, when Fubiao is set, through GetFXbDataf8f, and then stores the
 * table in DataSave. Both fillers go through GetDataLevel, which either hands off to
 * GetDataLevel_XZHZ when xzhz is set or reads two source tables itself. GetData then pairs the
 * rows of those tables by xuhao and writes rounded ratios into f-columns. Fubiao chooses both the
 * filler and the column layout, and failures are logged and returned as false rather than thrown.
 */
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Beldevo.Year_2017_Rep.View.fxbsc
{
    /// <summary>
    /// 分析表8-2
    /// </summary>
    public class f8_2 : FXBBase
    {   
        /// <summary>
        /// 构造函数
        /// </summary>
        public f8_2(string dqdm, string dqmc, int levelnumber, int num, int numlastyear,
           string tablenamelastyear, string tablename, string schooldif, bool fubiao)
            : base( dqdm, dqmc, levelnumber, num, numlastyear, tablenamelastyear, tablename, schooldif, fubiao)
        {
           
        }     

        /// <summary>
        /// 获取分析表数据的方法
        /// </summary>
        /// <returns></returns>
        public override bool GetFXBData()
        {
           
            // Any exception from table creation or from the fillers ends up in the catch below, so
            // callers only ever see true or false.
            try
            {
                DataTable fxbdt = null;
                // The same name, Tablename plus "$empty", is the key used for DataSave below, so
                // the stored table can be found under the name it was created with.
                CreateTable(Tablename + "$empty", Num, out  fxbdt);
                // The Fubiao path skips the last-year and in-table steps and uses a different set
                // of f-columns in GetData.
                if (Fubiao)
                {
                    if (!GetFXbDataf8f(ref fxbdt))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!GetFXbDataf8(ref fxbdt))
                    {
                       
                        return false;
                    }
                }

                // The table is stored only when the chosen filler succeeded, because every failure
                // path returns before this line.
                DataSave.Add(Tablename + "$empty", fxbdt); 
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表8-2的GetFXBData方法出错！", ex);
                return false;
            }

        }

        /// <summary>
        /// 分析表8(地市用）
        /// </summary>
        /// <param name="fxbdt">分析表plsql</param>
        /// <returns></returns>
        private bool GetFXbDataf8(ref DataTable fxbdt)
        {
            // Fills one row in a fixed order: identity columns, then last-year data, then the
            // level ratios, then in-table data, then CompleteRow. The row is added to fxbdt only
            // if every step before it succeeded.
            try
            {
                DataRow row = fxbdt.NewRow();
                row["dqdm"] = DQDM;
                row["levelnum"] = this.LevelNumber;                
                // The code "00" gets 2 and every other region code gets 3.
                row["lsjbdm"] = DQDM == "00" ? 2 : 3;

                GetDataFromLastYear(row); //上年

                // Only the four ClassEnum levels listed here trigger GetDataLevel. Any other
                // LevelNumber skips the ratio columns, but the row is still completed and added.
                switch (this.LevelNumber)
                {
                    // The national level passes false, so GetDataLevel reads summed columns
                    // instead of raw per-row values.
                    case (int)ClassEnum.全国:
                        if (!GetDataLevel(row, false))
                        {
                            return false;
                        }
                        break;
                    case (int)ClassEnum.省级:
                    case (int)ClassEnum.地级:
                    case (int)ClassEnum.县级:
                        if (!GetDataLevel(row, true))
                        {
                            return false;
                        }
                        break;
                }

                // Runs after GetDataLevel, so it sees the ratio columns already written to the
                // row.
                GetDataInTable(row); //表中数据
                CompleteRow(row, Num);
                fxbdt.Rows.Add(row);
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表8-2的GetFXbDataf8方法出错！", ex);
                return false;
            }

        }
        /// <summary>
        /// 分析表8(复杂）
        /// </summary>
        /// <param name="fxbdt">分析表plsql</param>
        /// <returns></returns>
        private bool GetFXbDataf8f(ref DataTable fxbdt)
        {
            // Same flow as GetFXbDataf8, but without GetDataFromLastYear and GetDataInTable. Here
            // the row holds only the identity columns, the level ratios and whatever CompleteRow
            // adds.
            try
            {
                DataRow row = fxbdt.NewRow();
                row["dqdm"] = DQDM;
                row["levelnum"] = this.LevelNumber;
                row["lsjbdm"] = DQDM == "00" ? 2 : 3;

                switch (this.LevelNumber)
                {
                    case (int)ClassEnum.全国:
                        if (!GetDataLevel(row, false))
                        {
                            return false;
                        }
                        break;
                    case (int)ClassEnum.省级:
                    case (int)ClassEnum.地级:
                    case (int)ClassEnum.县级:
                        if (!GetDataLevel(row, true))
                        {
                            return false;
                        }
                        break;
                }
                CompleteRow(row, Num);
                fxbdt.Rows.Add(row);
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表8-2的GetFXbDataf8f方法出错！", ex);
                return false;
            }

        }

        /// <summary>
        /// Chooses how the two source tables are read and then passes them to GetData. A true flag
        /// reads the raw z-columns for DQDM, and a false flag reads sum(...) expressions aliased
        /// back to the same names, so GetData can read z14, z13, z16, z17, z20 and z21 in either
        /// case.
        /// </summary>
        private bool GetDataLevel(DataRow row, bool flag)
        {
            try
            {
                //如果行政汇总 
                if (xzhz)
                {
                    return GetDataLevel_XZHZ(row);
                }
                else
                {
                    // These 15 xuhao codes are exactly the cases GetData handles. Any other code
                    // reaching GetData hits its default branch and makes it return false.
                    List<string> entryList = new List<string>();
                    entryList.Add("3");
                    entryList.Add("4");
                    entryList.Add("5");
                    entryList.Add("8");
                    entryList.Add("9");
                    entryList.Add("10");
                    entryList.Add("12");
                    entryList.Add("16");
                    entryList.Add("17");
                    entryList.Add("18");
                    entryList.Add("19");
                    entryList.Add("22");
                    entryList.Add("23");
                    entryList.Add("28");
                    entryList.Add("29");
                    DataTable dt4jc_2 = null;
                    DataTable dt5_2 = null;
                    // Both tables must be read with the same grouping so that their rows match
                    // by xuhao in GetData.
                    if(flag)
                    {
                        dt4jc_2 = dalfxb.SelectDataMulLine(var_z4jc_2_var, "xuhao,z14,z13", DQDM, entryList);
                        dt5_2 = dalfxb.SelectDataMulLine(var_z5_2_var, "xuhao,z16,z17,z20,z21", DQDM, entryList);
                    }
                    else
                    {
                        dt4jc_2 = dalfxb.SelectDataMulLine(var_z4jc_2_var, "xuhao,sum(z14) as z14 ,sum(z13) as z13 ", DQDM, entryList);
                        dt5_2 = dalfxb.SelectDataMulLine(var_z5_2_var, "xuhao,sum(z16) as z16,sum(z17) as z17,sum(z20) as z20,sum(z21) as z21", DQDM, entryList);
                    }                    
                    // The result of GetData is returned directly, so the line after the else block
                    // is never reached.
                    return GetData( dt4jc_2,  dt5_2, row);
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表8-2的GetDataLevel方法出错", ex);
                return false;
            }

        }


        /// <summary>
        /// Walks dt5_2 row by row, finds the matching dt4jc_2 row by xuhao, and works out a ratio
        /// for each category. Most categories write that ratio straight into an f-column. Codes 9,
        /// 10 and 12 also feed a combined ratio that is written after the loop. If either table is
        /// null or empty, the loop is skipped, all totals stay 0 and the combined column gets
        /// -999999.
        /// </summary>
        private bool GetData( DataTable dt4jc_2, DataTable dt5_2, DataRow row)
        {
            try
            {
                // These totals keep their zero values for any code among 9, 10 and 12 that is
                // absent from the data, so an absent code simply adds nothing to the combined
                // ratio.
                double total_z14 = 0, total_z13 = 0, total_lsl56 = 0, total_z15 = 0;
                double total_z14_1 = 0, total_z13_1 = 0, total_lsl56_1 = 0;
                double total_z14_2 = 0, total_z13_2 = 0, total_lsl56_2 = 0;

                if (dt5_2 != null && dt5_2.Rows.Count > 0 && dt4jc_2 != null && dt4jc_2.Rows.Count > 0)
                {
                    string xuhao = string.Empty;
                    double dt4jc_z14 = 0, dt4jc_z13 = 0, dt52_z16 = 0, dt52_z17 = 0, dt52_z20 = 0, dt52_z21 = 0, lsling56 = 0;

                    // Rows of the two tables are paired by xuhao. A different
                    // row count means the pairing cannot hold, so nothing is computed.
                    if (dt5_2.Rows.Count != dt4jc_2.Rows.Count)
                    {
                        return false;
                    }
                    int i, xuhaoIndex1;
                    for (i = 0; i < dt4jc_2.Rows.Count; i++)
                    {
                        // The category is read from the dt5_2 row. The dt4jc_2 figures come from
                        // the row that carries the same xuhao.
                        xuhao = dt5_2.Rows[i]["xuhao"].ToString();

                        // GetXuHao returns -1 when row i already carries this xuhao. Otherwise it
                        // returns the index of the first match, or 0 when nothing matches. A
                        // return of 0 is therefore ambiguous, and the check below resolves it by
                        // testing row 0 directly.
                        xuhaoIndex1 = GetXuHao(i, dt4jc_2, xuhao);
                        if (xuhaoIndex1 == 0 && dt4jc_2.Rows[0]["xuhao"].ToString() != xuhao)
                        {
                            return false;
                        }
                        if (xuhaoIndex1 == -1)
                        {
                            xuhaoIndex1 = i;
                        }
                        // An empty or blank cell counts as 0. Text that is not numeric makes
                        // double.Parse throw, and the catch then turns that into false.
                        dt4jc_z14 = (dt4jc_2.Rows[xuhaoIndex1]["z14"].ToString().Trim() == "") ? 0 : double.Parse(dt4jc_2.Rows[xuhaoIndex1]["z14"].ToString().Trim());
                        dt4jc_z13 = (dt4jc_2.Rows[xuhaoIndex1]["z13"].ToString().Trim() == "") ? 0 : double.Parse(dt4jc_2.Rows[xuhaoIndex1]["z13"].ToString().Trim());
                        dt52_z16 = (dt5_2.Rows[i]["z16"].ToString().Trim() == "") ? 0 : double.Parse(dt5_2.Rows[i]["z16"].ToString().Trim());
                        dt52_z17 = (dt5_2.Rows[i]["z17"].ToString().Trim() == "") ? 0 : double.Parse(dt5_2.Rows[i]["z17"].ToString().Trim());
                        dt52_z20 = (dt5_2.Rows[i]["z20"].ToString().Trim() == "") ? 0 : double.Parse(dt5_2.Rows[i]["z20"].ToString().Trim());
                        dt52_z21 = (dt5_2.Rows[i]["z21"].ToString().Trim() == "") ? 0 : double.Parse(dt5_2.Rows[i]["z21"].ToString().Trim());
                        // A weighted mean of two differences with weights 8 and 4 over 12. For
                        // example, z16=100, z17=10, z20=50 and z21=5 give (8·90 + 4·45)/12 =
                        // 900/12 = 75. With z14+z13=150, the written ratio is 150/75 = 2.00.
                        lsling56 = (8 * (dt52_z16 - dt52_z17) + 4 * (dt52_z20 - dt52_z21)) / 12 ;
                        // Every handled case uses the same ratio, (z14+z13)/lsling56, rounded to 2
                        // places away from zero. When the divisor is 0, the sentinel -999999 is
                        // written instead of dividing.
                        switch (xuhao)
                        {
                            case "3"://高:总计
                                if (Fubiao)
                                {
                                    row["f01"] = lsling56 == 0 ? -999999 : Math.Round((dt4jc_z14 + dt4jc_z13) / lsling56, 2, MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    row["f02"] = lsling56 == 0 ? -999999 : Math.Round((dt4jc_z14 + dt4jc_z13) / lsling56, 2, MidpointRounding.AwayFromZero);
                                }                                
                                break;
                            case "4": //高：语言组
                                if (Fubiao)
                                {
                                    row["f02"]= lsling56 == 0 ? -999999 : Math.Round((dt4jc_z14 + dt4jc_z13) / lsling56, 2, MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    row["f05"] = lsling56 == 0 ? -999999 : Math.Round((dt4jc_z14 + dt4jc_z13) / lsling56, 2, MidpointRounding.AwayFromZero);

                                }
                                break;
                            case "5"://高：数理组
                                if (Fubiao)
                                {
                                    row["f03"]= lsling56 == 0 ? -999999 : Math.Round((dt4jc_z14 + dt4jc_z13) / lsling56, 2, MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    row["f08"] = lsling56 == 0 ? -999999 : Math.Round((dt4jc_z14 + dt4jc_z13) / lsling56, 2, MidpointRounding.AwayFromZero);
                                }
                                break;
                            case "8"://高：综合组
                                if (Fubiao)
                                {
                                    row["f04"]  = lsling56 == 0 ? -999999 : Math.Round((dt4jc_z14 + dt4jc_z13) / lsling56, 2, MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    row["f11"] = lsling56 == 0 ? -999999 : Math.Round((dt4jc_z14 + dt4jc_z13) / lsling56, 2, MidpointRounding.AwayFromZero);
                                }
                                break;
                            // Code 9 writes no column of its own. Its values are only kept for the
                            // combined ratio after the loop.
                            case "9"://高：综合组合计
                                total_z14_1 = dt4jc_z14;
                                total_z13_1 = dt4jc_z13;
                                total_lsl56_1 = lsling56; 
                                break;
                            // Code 10 both writes its own column and is kept for the combined
                            // ratio.
                            case "10": //高：薄弱校语言+数理
                                total_z14_2 = dt4jc_z14;
                                total_z13_2 = dt4jc_z13;
                                total_lsl56_2 = lsling56;  
                                if (Fubiao)
                                {
                                    row["f06"] = lsling56 == 0 ? -999999 : Math.Round((dt4jc_z14 + dt4jc_z13) / lsling56, 2, MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    row["f17"] = lsling56 == 0 ? -999999 : Math.Round((dt4jc_z14 + dt4jc_z13) / lsling56, 2, MidpointRounding.AwayFromZero);

                                }
                                break;

                            // Like code 9, code 12 only feeds the combined ratio.
                            case "12"://现镇高：总计
                                total_z14 = dt4jc_z14;
                                total_z13 = dt4jc_z13;
                                total_lsl56 = lsling56; 
                                break;
                            case "16"://现镇高：语言                              
                                if (Fubiao)
                                {
                                    row["f07"] = lsling56 == 0 ? -999999 : Math.Round((dt4jc_z14 + dt4jc_z13) / lsling56, 2, MidpointRounding.AwayFromZero);

                                }
                                else
                                {
                                    row["f20"] = lsling56 == 0 ? -999999 : Math.Round((dt4jc_z14 + dt4jc_z13) / lsling56, 2, MidpointRounding.AwayFromZero);
                                
                                }
                                break;
                            case "17"://现镇高：数理
                                if (Fubiao)
                                {
                                    row["f08"] = lsling56 == 0 ? -999999 : Math.Round((dt4jc_z14 + dt4jc_z13) / lsling56, 2, MidpointRounding.AwayFromZero);

                                }
                                else
                                {
                                    row["f23"] = lsling56 == 0 ? -999999 : Math.Round((dt4jc_z14 + dt4jc_z13) / lsling56, 2, MidpointRounding.AwayFromZero);
                                
                                }
                                break;
                            case "18"://现镇高：综合
                                if (Fubiao)
                                {
                                    row["f09"] = lsling56 == 0 ? -999999 : Math.Round((dt4jc_z14 + dt4jc_z13) / lsling56, 2, MidpointRounding.AwayFromZero);

                                }
                                else
                                {
                                    row["f26"] = lsling56 == 0 ? -999999 : Math.Round((dt4jc_z14 + dt4jc_z13) / lsling56, 2, MidpointRounding.AwayFromZero);
                                
                                }
                                break;
                            case "19"://现镇高：综合组合计
                                if (Fubiao)
                                {
                                    row["f10"]= lsling56 == 0 ? -999999 : Math.Round((dt4jc_z14 + dt4jc_z13) / lsling56, 2, MidpointRounding.AwayFromZero);

                                }
                                else
                                {
                                    row["f29"] = lsling56 == 0 ? -999999 : Math.Round((dt4jc_z14 + dt4jc_z13) / lsling56, 2, MidpointRounding.AwayFromZero);
                                
                                }
                                break;
                            case "22"://现镇高：薄弱语言
                                if (Fubiao)
                                {
                                    row["f11"] = lsling56 == 0 ? -999999 : Math.Round((dt4jc_z14 + dt4jc_z13) / lsling56, 2, MidpointRounding.AwayFromZero);

                                }
                                else
                                {
                                    row["f32"] = lsling56 == 0 ? -999999 : Math.Round((dt4jc_z14 + dt4jc_z13) / lsling56, 2, MidpointRounding.AwayFromZero);
                                
                                }
                                break;
                            case "23"://现镇高：薄弱语言、数理
                                if (Fubiao)
                                {
                                    row["f12"]= lsling56 == 0 ? -999999 : Math.Round((dt4jc_z14 + dt4jc_z13) / lsling56, 2, MidpointRounding.AwayFromZero);

                                }
                                else
                                {
                                    row["f35"] = lsling56 == 0 ? -999999 : Math.Round((dt4jc_z14 + dt4jc_z13) / lsling56, 2, MidpointRounding.AwayFromZero);
                                
                                }
                                break;
                            case "28"://近似县办镇高：总计
                                if (Fubiao)
                                {
                                    row["f13"]= lsling56 == 0 ? -999999 : Math.Round((dt4jc_z14 + dt4jc_z13) / lsling56, 2, MidpointRounding.AwayFromZero);

                                }
                                else
                                {
                                    row["f38"] = lsling56 == 0 ? -999999 : Math.Round((dt4jc_z14 + dt4jc_z13) / lsling56, 2, MidpointRounding.AwayFromZero);
                                
                                }
                                break;
                            case "29"://近似县办镇高：薄弱总计
                                if (Fubiao)
                                {
                                    row["f14"] = lsling56 == 0 ? -999999 : Math.Round((dt4jc_z14 + dt4jc_z13) / lsling56, 2, MidpointRounding.AwayFromZero);

                                }
                                else
                                {
                                    row["f41"] = lsling56 == 0 ? -999999 : Math.Round((dt4jc_z14 + dt4jc_z13) / lsling56, 2, MidpointRounding.AwayFromZero);
                                
                                }
                                break;
                            // An unexpected xuhao stops the whole calculation. Columns already
                            // written for earlier rows stay in the row.
                            default:
                                return false;
                        }
                    }
                }

                // The combined ratio is not an average of ratios. It sums the numerators and the
                // divisors of codes 9, 10 and 12 separately. For example, sums of 100+50+150 over
                // divisors of 40+20+60 give 300/120 = 2.50.
                total_lsl56 = total_lsl56_1 + total_lsl56_2 + total_lsl56;
                total_z15 = total_z14_1 + total_z13_1 + total_z14_2 + total_z13_2 + total_z14 + total_z13;
                // With Fubiao set, f05 receives the combined ratio, because in that layout code 4
                // writes f02. Without Fubiao, code 4 uses f05 and the total goes to f14.
                if (Fubiao)
                {
                    row["f05"] = total_lsl56 == 0 ? -999999 : Math.Round(total_z15 / total_lsl56, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    row["f14"] = total_lsl56 == 0 ? -999999 : Math.Round(total_z15 / total_lsl56, 2, MidpointRounding.AwayFromZero);
                }

                return true;


            }
            catch (Exception ex)
            {
                log.Error("分析表生成公式f8_2的GetData方法出错", ex);
                return false;
            }
        }


        /// <summary>
        /// 得到遍历的行序
        /// </summary>
        /// <param name="i">行数</param>
        /// <param name="dt">数据集</param>
        /// <param name="No">编号</param>
        /// <returns></returns>
        private int GetXuHao(int i, DataTable dt, string No)
        {
            // Returns -1 when row i already holds No. Otherwise it returns the index of the first
            // row whose xuhao equals No, or 0 when no row does. Callers must check row 0 to tell a
            // real match at index 0 from a failed search.
            try
            {
                // Row i must exist. GetData keeps i below the row count of a table with the same
                // count, so the index is in range.
                string xuhao = dt.Rows[i]["xuhao"].ToString();
                if (xuhao != No) //不相同进行其他比对
                {
                    int ii = 0;
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        string xuhao1 = dt.Rows[j]["xuhao"].ToString();
                        if (xuhao1 == No)
                        {
                            ii = j;
                            // Setting j past the row count ends the loop at the first match, so a
                            // duplicated xuhao resolves to its earliest row.
                            j = dt.Rows.Count + 1;
                        }
                    }
                    return ii;
                }
                return -1;
            }
            catch (Exception ex)
            {

                log.Error("分析表8-2的GetXuHao方法出错！", ex);
                // The exception is rethrown after logging, so the catch in GetData reports the
                // failure as false.
                throw;
            }
        }

        /// <summary>
        /// 行政汇总数据
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool GetDataLevel_XZHZ(DataRow row)
        {
            try
            {
                // This is the same 15-code list as in GetDataLevel. It has to keep matching the
                // cases in GetData, or the default branch will reject the data.
                List<string> entryList = new List<string>();
                entryList.Add("3");
                entryList.Add("4");
                entryList.Add("5");
                entryList.Add("8");
                entryList.Add("9");
                entryList.Add("10");
                entryList.Add("12");
                entryList.Add("16");
                entryList.Add("17");
                entryList.Add("18");
                entryList.Add("19");
                entryList.Add("22");
                entryList.Add("23");
                entryList.Add("28");
                entryList.Add("29");
                DataTable dt4jc_2 = null;
                DataTable dt5_2 = null;
                // For the code "00", the summed columns are read across DQDM_list instead of for a
                // single region. Any other region reads its own raw rows.
                if (DQDM == "00")
                {
                    dt4jc_2 = dalfxb.SelectDataMulLine(var_z4jc_2_var, "xuhao,sum(z14) as z14 ,sum(z13) as z13 ", DQDM_list, entryList);
                    dt5_2 = dalfxb.SelectDataMulLine(var_z5_2_var, "xuhao,sum(z16) as z16,sum(z17) as z17,sum(z20) as z20,sum(z21) as z21", DQDM_list, entryList);
                }
                else
                {
                    dt4jc_2 = dalfxb.SelectDataMulLine(var_z4jc_2_var, "xuhao,z14 ,z13 ", DQDM, entryList);
                    dt5_2 = dalfxb.SelectDataMulLine(var_z5_2_var, "xuhao,z16,z17,z20,z21", DQDM, entryList);
                }
                // Both branches produce the same column names, so one GetData call covers the
                // summed and the raw layouts.
                return GetData( dt4jc_2,  dt5_2, row);

            }
            catch (Exception ex)
            {
                log.Error("分析表8-2的GetDataLevel_XZHZ方法出错！", ex);
               return false;
            }

        }
    }
}
