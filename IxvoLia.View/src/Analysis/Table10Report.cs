/*
 * Builds the single-row analysis table for report 10: an empty table is created, one or three rows
 * are filled with ratios, and the table is stored in DataSave under the table name plus "$empty".
 * GetFXBData drives GetFXbDatafbiao. That method creates the rows, pulls last year's values and
 * calls GetDataJYBandlevel once per row to fill the ratio columns from two multi-line queries.
 * Each ratio divides z03 − z07 − z11 by an 8:4 weighted mean of z02 and z08, rounded to two
 * decimals. The Fubiao flag chooses which set of f columns is written and turns off the last-year
 * and in-table lookups. Each method catches exceptions, logs them and returns false rather than
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using IxvoLia.DataAccess;
using IxvoLia.Module;
using IxvoLia.JTableLib;
using IxvoLia.Configuration;
using IxvoLia.Formula;

namespace IxvoLia.View.Analysis
{
    /// <summary>
    /// Holds no fields of its own. It works on base-class state: DQDM, LevelNumber, xzhz,
    /// DQDM_list, dalfxb and the query source names passed to SelectDataMulLine.
    /// </summary>
    public class Table10Report : FXBBase
    {
        #region 构造函数
        /// <summary>
        /// Passes every argument to FXBBase unchanged.
        /// </summary>
        public Table10Report(string dqdm, string dqmc, int levelnumber,
            int num, int numlastyear, string tablenamelastyear,
            string tablename, string schooldif, bool fubiao)
            : base(dqdm, dqmc, levelnumber, num, numlastyear, tablenamelastyear, tablename, schooldif, fubiao)
        { }
        #endregion

        #region 取数与计算－表10
        /// <summary>
        /// Returns true only after the filled table has been stored. On any false return nothing is
        /// added to DataSave.
        /// </summary>
        public override bool GetFXBData()
        {
            try
            {
                DataTable fxbdt = null;
                //创建空表
                CreateTable(this.Tablename + "$empty", this.Num, out fxbdt);

                //取出数据存表
                if (Fubiao)
                {
                    // Both branches pass a flag equal to Fubiao, so isFubiao in the fill method
                    // always mirrors the field.
                    if (!this.GetFXbDatafbiao(ref fxbdt, true)) return false;
                }
                else
                {
                    if (!GetFXbDatafbiao(ref fxbdt, false)) return false;
                }
                // Uses the same key as CreateTable, so later readers find the filled table under
                // the name it was created with.
                this.DataSave.Add(this.Tablename + "$empty", fxbdt);
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions from table creation, filling or storing all end here and produce
                // false.
                log.Error("分析表10的GetFXBData出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// 表10对应副表
        /// </summary>
        /// <param name="fxbdt"></param>
        /// <param name="isFubiao">是否是副表</param>
        private bool GetFXbDatafbiao(ref DataTable fxbdt, bool isFubiao)
        {
            try
            {
                // The main row is always created. Its dqdm and levelnum identify the region and
                // level the values belong to.
                DataRow row = fxbdt.NewRow();
                row["dqdm"] = this.DQDM;
                row["levelnum"] = this.LevelNumber;
                DataRow rowzgw = null;
                DataRow rowjw = null;
                // Region "00" outside xzhz mode gets three rows: the main row with lsjbdm 2 and
                // two split rows with lsjbdm 0 and 1.
                if (DQDM == "00" && !this.xzhz)
                {
                    row["lsjbdm"] = 2;
                    rowzgw = fxbdt.NewRow();
                    rowzgw["dqdm"] = this.DQDM;
                    rowzgw["levelnum"] = this.LevelNumber;
                    rowzgw["lsjbdm"] = 0;
                    rowjw = fxbdt.NewRow();
                    rowjw["dqdm"] = this.DQDM;
                    rowjw["levelnum"] = this.LevelNumber;
                    rowjw["lsjbdm"] = 1;
                }
                else
                {
                    // Every other region, and xzhz mode, uses a single row with lsjbdm 3.
                    row["lsjbdm"] = 3;
                }
                //获取去年值
                if (!isFubiao && !this.xzhz)
                {
                    // Last year's values are loaded only when neither Fubiao nor xzhz is set. For
                    // "00" the split rows exist here because the same xzhz test created them
                    // above.
                    if (DQDM == "00")
                    {
                        GetDataFromLastYear(row);
                        GetDataFromLastYear(rowzgw);
                        GetDataFromLastYear(rowjw);
                    }
                    else
                    {
                        GetDataFromLastYear(row);
                    }
                }

                //根据不同的层级，调用不同的方法
                switch (LevelNumber)
                {
                    // Any level outside -1, 0, 1 and 2 skips the ratio queries. The main row is
                    // still completed and added.
                    case -1:
                        // This is the same condition that created the split rows. At levels 0–2
                        // the split rows may exist but are never added to the table.
                        if (!this.xzhz && DQDM == "00")
                        {
                            // This branch is taken only when rowzgw and rowjw were created above,
                            // so both are non-null here.
                            fxbdt.Rows.Add(rowzgw);
                            // The split rows are added before they are filled. They are
                            // references, so the later writes still reach the table, and the final
                            // row order is lsjbdm 0, 1, then the main row.
                            fxbdt.Rows.Add(rowjw);
                            //汇总的分析表只有主要部门 
                            if (!GetDataJYBandlevel(row, true, 2))
                                return false;
                            // Remarks 0 and 1 select the filters for the two split rows. All three
                            // calls use the summed queries.
                            if (!GetDataJYBandlevel(rowzgw, true, 0))
                                return false;
                            if (!GetDataJYBandlevel(rowjw, true, 1))
                                return false;


                            //取数
                            if (!isFubiao)
                            {
                                // The in-table lookup is skipped in Fubiao mode, as it is for the
                                // main row below.
                                GetDataInTable(rowzgw);
                                GetDataInTable(rowjw);
                            }
                            // Each split row is completed with the base Num before the main row is
                            // handled.
                            CompleteRow(rowzgw, this.Num);
                            CompleteRow(rowjw, this.Num);
                        }
                        else
                        {
                            // Remark 4 is neither 0 nor 1, so the summed query falls through to
                            // filter 2, just like remark 2.
                            if (!GetDataJYBandlevel(row, true, 4))
                                return false;
                        }

                        break;
                    case 0:
                    case 1:
                    // A single unit uses unsummed queries with filter 2. The remark value is
                    // ignored on that path.
                    case 2: //是一个单位
                        if (!GetDataJYBandlevel(row, false, 3))
                            return false;
                        break;
                }

                //取数
                if (!isFubiao)
                {
                    GetDataInTable(row);
                }

                // The main row is completed and added last, after any split rows.
                CompleteRow(row, this.Num);
                fxbdt.Rows.Add(row);
                return true;
            }
            catch (Exception ex)
            {
                // The split rows may already be in fxbdt when this happens. GetFXBData then
                // returns false without storing the table.
                log.Error("分析表10的GetFXbDatafbiao出错", ex);
                return false;
            }
        }

        /// <summary>
        /// 表10对应副表
        /// </summary>
        /// <param name="row"></param>
        /// <param name="isSum">表示本表为按数据判定级数的本级表,需要求和</param>
        /// <param name="remark">0,则为主管层;1,则为监督层;2,则为一般部门</param>
        private bool GetDataJYBandlevel(DataRow row, bool isSum, int remark)
        {
            try
            {
                // These are the xuhao values requested from both queries. Each one has a case in
                // the switch below; any other xuhao in the results makes the method return false.
                List<string> col = new List<string>();
                col.Add("3");
                col.Add("4");
                col.Add("5");
                col.Add("8");
                col.Add("9");
                col.Add("10");
                col.Add("12");
                col.Add("16");
                col.Add("17");
                col.Add("18");
                col.Add("19");
                col.Add("22");
                col.Add("23");
                col.Add("28");
                col.Add("29");
                DataTable itable = null;
                DataTable dt12 = null;

                //汇总的分析
                if (this.xzhz)
                {
                    // In xzhz mode the remark and isSum are ignored. Region "00" sums across every
                    // code in DQDM_list, while other regions read their own unsummed rows with no
                    // filter argument.
                    if (DQDM == "00")
                    {
                        itable = dalfxb.SelectDataMulLine(var_z3_1_var, "xuhao,sum(z03) as z03,sum(z07) as z07,sum(z11) as z11", this.DQDM_list, col);
                        dt12 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z02) as z02,sum(z08) as z08", DQDM_list, col);
                    }
                    else
                    {
                        itable = dalfxb.SelectDataMulLine(var_z3_1_var, "xuhao,z03,z07,z11", this.DQDM, col);
                        dt12 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,z02,z08", DQDM, col);
                    }
                }
                else
                {
                    if (isSum)
                    {
                        // Outside xzhz mode, summed queries pass the remark as the filter for 0
                        // and 1. Every other remark, including 2 and 4, uses filter 2.
                        if (remark == 0)
                        {
                            itable = dalfxb.SelectDataMulLine(var_z3_1_var, "xuhao,sum(z03) as z03,sum(z07) as z07,sum(z11) as z11", this.DQDM, col, 0);
                            dt12 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z02) as z02,sum(z08) as z08", DQDM, col, 0);
                        }
                        else if (remark == 1)
                        {
                            itable = dalfxb.SelectDataMulLine(var_z3_1_var, "xuhao,sum(z03) as z03,sum(z07) as z07,sum(z11) as z11", this.DQDM, col, 1);
                            dt12 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z02) as z02,sum(z08) as z08", DQDM, col, 1);
                        }
                        else
                        {
                            itable = dalfxb.SelectDataMulLine(var_z3_1_var, "xuhao,sum(z03) as z03,sum(z07) as z07,sum(z11) as z11", this.DQDM, col, 2);
                            dt12 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z02) as z02,sum(z08) as z08", DQDM, col, 2);
                        }
                    }
                    else
                    {
                        // An unsummed query always uses filter 2.
                        itable = dalfxb.SelectDataMulLine(var_z3_1_var, "xuhao,z03,z07,z11", this.DQDM, col, 2);
                        dt12 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,z02,z08", DQDM, col, 2);
                    }
                }
                // If either query is null or empty, the row is left untouched and the method still
                // reports success.
                if (itable != null && itable.Rows.Count > 0 && dt12 != null && dt12.Rows.Count > 0)
                {
                    // Rows of the two tables are paired by position, not by xuhao. The queries
                    // must return matching rows in the same order, and dt12 must have at least as
                    // many rows as itable.
                    for (int i = 0; i < itable.Rows.Count; i++)
                    {
                        string xuhao = itable.Rows[i]["xuhao"].ToString();
                        // A blank value, including DBNull, which gives an empty string, counts as
                        // 0. A non-numeric value makes Double.Parse (current culture) throw, which
                        // the catch turns into false.
                        double z03 = itable.Rows[i]["z03"].ToString().Trim() == "" ? (double)0 : Double.Parse(itable.Rows[i]["z03"].ToString().Trim());
                        double z07 = itable.Rows[i]["z07"].ToString().Trim() == "" ? (double)0 : Double.Parse(itable.Rows[i]["z07"].ToString().Trim());
                        double z11 = itable.Rows[i]["z11"].ToString().Trim() == "" ? (double)0 : Double.Parse(itable.Rows[i]["z11"].ToString().Trim());
                        double z02 = dt12.Rows[i]["z02"].ToString().Trim() == "" ? (double)0 : Double.Parse(dt12.Rows[i]["z02"].ToString().Trim());
                        double z08 = dt12.Rows[i]["z08"].ToString().Trim() == "" ? (double)0 : Double.Parse(dt12.Rows[i]["z08"].ToString().Trim());
                        // Example: z03 = 500, z07 = 100 and z11 = 50 give a numerator of 350.
                        double cell = z03 - z07 - z11;
                        // This weighs z02 by 8 and z08 by 4 out of 12. For example, z02 = 120 and
                        // z08 = 60 give (960 + 240) / 12 = 100, so the ratio above is 350 / 100 =
                        // 3.50.
                        double jy = (z02 * 8 + z08 * 4) / 12;
                        switch (xuhao)
                        {
                            // Row "12" writes no column of its own.
                            case "12":
                                break;
                            // Fubiao mode writes consecutive columns f01 to f14. Otherwise the
                            // columns run f02, f05, f08 and so on in steps of 3 up to f41. A zero
                            // denominator writes 0 instead of dividing.
                            case "3":
                                if (Fubiao)
                                {
                                    if (jy != 0)
                                        row["f01"] = System.Math.Round(cell / jy, 2);//保留俩位小数
                                    else
                                        row["f01"] = 0;
                                }
                                else
                                {
                                    if (jy != 0)
                                        row["f02"] = System.Math.Round(cell / jy, 2);//保留俩位小数
                                    else
                                        row["f02"] = 0;
                                }
                                break;
                            case "4":
                                if (Fubiao)
                                {
                                    if (jy != 0)
                                        row["f02"] = System.Math.Round(cell / jy, 2);//保留俩位小数
                                    else
                                        row["f02"] = 0;
                                }
                                else
                                {
                                    if (jy != 0)
                                        row["f05"] = System.Math.Round(cell / jy, 2);//保留俩位小数
                                    else
                                        row["f05"] = 0;
                                }
                                break;
                            case "5":
                                if (Fubiao)
                                {
                                    if (jy != 0)
                                        row["f03"] = System.Math.Round(cell / jy, 2);//保留俩位小数
                                    else
                                        row["f03"] = 0;
                                }
                                else
                                {
                                    if (jy != 0)
                                        row["f08"] = System.Math.Round(cell / jy, 2);//保留俩位小数
                                    else
                                        row["f08"] = 0;
                                }
                                break;
                            case "8":
                                if (Fubiao)
                                {
                                    if (jy != 0)
                                        row["f04"] = System.Math.Round(cell / jy, 2);//保留俩位小数
                                    else
                                        row["f04"] = 0;
                                }
                                else
                                {
                                    if (jy != 0)
                                        row["f11"] = System.Math.Round(cell / jy, 2);//保留俩位小数
                                    else
                                        row["f11"] = 0;
                                }
                                break;
                            case "9":
                                // Row "9" folds the next two result rows into its numerator and
                                // denominator before dividing. Rows i+1 and i+2 must exist; if
                                // they don't, the index throws and the method returns false. Those
                                // two rows are still handled again on their own iterations.
                                double z031 = itable.Rows[i + 1]["z03"].ToString().Trim() == "" ? (double)0 : Double.Parse(itable.Rows[i + 1]["z03"].ToString().Trim());
                                double z071 = itable.Rows[i + 1]["z07"].ToString().Trim() == "" ? (double)0 : Double.Parse(itable.Rows[i + 1]["z07"].ToString().Trim());
                                double z111 = itable.Rows[i + 1]["z11"].ToString().Trim() == "" ? (double)0 : Double.Parse(itable.Rows[i + 1]["z11"].ToString().Trim());
                                double z032 = itable.Rows[i + 2]["z03"].ToString().Trim() == "" ? (double)0 : Double.Parse(itable.Rows[i + 2]["z03"].ToString().Trim());
                                double z072 = itable.Rows[i + 2]["z07"].ToString().Trim() == "" ? (double)0 : Double.Parse(itable.Rows[i + 2]["z07"].ToString().Trim());
                                double z112 = itable.Rows[i + 2]["z11"].ToString().Trim() == "" ? (double)0 : Double.Parse(itable.Rows[i + 2]["z11"].ToString().Trim());


                                // Example: 350 for this row plus 40 and 10 from the next two rows
                                // gives 400.
                                cell = cell + ((z031 - z071 - z111) + (z032 - z072 - z112));
                                double z021 = dt12.Rows[i + 1]["z02"].ToString().Trim() == "" ? (double)0 : Double.Parse(dt12.Rows[i + 1]["z02"].ToString().Trim());
                                double z081 = dt12.Rows[i + 1]["z08"].ToString().Trim() == "" ? (double)0 : Double.Parse(dt12.Rows[i + 1]["z08"].ToString().Trim());

                                double z022 = dt12.Rows[i + 2]["z02"].ToString().Trim() == "" ? (double)0 : Double.Parse(dt12.Rows[i + 2]["z02"].ToString().Trim());
                                double z082 = dt12.Rows[i + 2]["z08"].ToString().Trim() == "" ? (double)0 : Double.Parse(dt12.Rows[i + 2]["z08"].ToString().Trim());

                                // Each following row adds its own 8:4 weighted mean. For example,
                                // 100 + 20 + 5 = 125, so the ratio is 400 / 125 = 3.20.
                                jy = jy + ((z021 * 8 + z081 * 4) / 12) + ((z022 * 8 + z082 * 4) / 12);
                                if (Fubiao)
                                {
                                    if (jy != 0)
                                        row["f05"] = System.Math.Round(cell / jy, 2);//保留俩位小数
                                    else
                                        row["f05"] = 0;
                                }
                                else
                                {
                                    if (jy != 0)
                                        row["f14"] = System.Math.Round(cell / jy, 2);//保留俩位小数
                                    else
                                        row["f14"] = 0;
                                }
                                break;
                            case "10":
                                if (Fubiao)
                                {
                                    if (jy != 0)
                                        row["f06"] = System.Math.Round(cell / jy, 2);//保留俩位小数
                                    else
                                        row["f06"] = 0;
                                }
                                else
                                {
                                    if (jy != 0)
                                        row["f17"] = System.Math.Round(cell / jy, 2);//保留俩位小数
                                    else
                                        row["f17"] = 0;
                                }
                                break;
                            case "16":
                                if (Fubiao)
                                {
                                    if (jy != 0)
                                        row["f07"] = System.Math.Round(cell / jy, 2);//保留俩位小数
                                    else
                                        row["f07"] = 0;
                                }
                                else
                                {
                                    if (jy != 0)
                                        row["f20"] = System.Math.Round(cell / jy, 2);//保留俩位小数
                                    else
                                        row["f20"] = 0;
                                }
                                break;
                            case "17":
                                if (Fubiao)
                                {
                                    if (jy != 0)
                                        row["f08"] = System.Math.Round(cell / jy, 2);//保留俩位小数
                                    else
                                        row["f08"] = 0;
                                }
                                else
                                {
                                    if (jy != 0)
                                        row["f23"] = System.Math.Round(cell / jy, 2);//保留俩位小数
                                    else
                                        row["f23"] = 0;
                                }
                                break;
                            case "18":
                                if (Fubiao)
                                {
                                    if (jy != 0)
                                        row["f09"] = System.Math.Round(cell / jy, 2);//保留俩位小数
                                    else
                                        row["f09"] = 0;
                                }
                                else
                                {
                                    if (jy != 0)
                                        row["f26"] = System.Math.Round(cell / jy, 2);//保留俩位小数
                                    else
                                        row["f26"] = 0;
                                }
                                break;
                            case "19":
                                if (Fubiao)
                                {
                                    if (jy != 0)
                                        row["f10"] = System.Math.Round(cell / jy, 2);//保留俩位小数
                                    else
                                        row["f10"] = 0;
                                }
                                else
                                {
                                    if (jy != 0)
                                        row["f29"] = System.Math.Round(cell / jy, 2);//保留俩位小数
                                    else
                                        row["f29"] = 0;
                                }
                                break;
                            case "22":
                                if (Fubiao)
                                {
                                    if (jy != 0)
                                        row["f11"] = System.Math.Round(cell / jy, 2);//保留俩位小数
                                    else
                                        row["f11"] = 0;
                                }
                                else
                                {
                                    if (jy != 0)
                                        row["f32"] = System.Math.Round(cell / jy, 2);//保留俩位小数
                                    else
                                        row["f32"] = 0;
                                }
                                break;
                            case "23":
                                if (Fubiao)
                                {
                                    if (jy != 0)
                                        row["f12"] = System.Math.Round(cell / jy, 2);//保留俩位小数
                                    else
                                        row["f12"] = 0;
                                }
                                else
                                {
                                    if (jy != 0)
                                        row["f35"] = System.Math.Round(cell / jy, 2);//保留俩位小数
                                    else
                                        row["f35"] = 0;
                                }
                                break;
                            case "28":
                                if (Fubiao)
                                {
                                    if (jy != 0)
                                        row["f13"] = System.Math.Round(cell / jy, 2);//保留俩位小数
                                    else
                                        row["f13"] = 0;
                                }
                                else
                                {
                                    if (jy != 0)
                                        row["f38"] = System.Math.Round(cell / jy, 2);//保留俩位小数
                                    else
                                        row["f38"] = 0;
                                }
                                break;
                            case "29":
                                if (Fubiao)
                                {
                                    if (jy != 0)
                                        row["f14"] = System.Math.Round(cell / jy, 2);//保留俩位小数
                                    else
                                        row["f14"] = 0;
                                }
                                else
                                {
                                    if (jy != 0)
                                        row["f41"] = System.Math.Round(cell / jy, 2);//保留俩位小数
                                    else
                                        row["f41"] = 0;
                                }
                                break;
                            // An unexpected xuhao stops the loop with false. Columns written for
                            // earlier rows stay in the row.
                            default:
                                return false;
                        }
                    }
                    return true;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Parse and index errors end here and make the caller abandon the whole table.
                log.Error("分析表10的GetDataJYBandlevel出错！", ex);
                return false;
            }
        }
        #endregion
    }
}
