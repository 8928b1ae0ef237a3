/*
 * Builds the single-row analysis table for report 1x1 in the same way: create an empty table, fill
 * one or three rows, and store it in DataSave under the table name plus "$empty". GetFXbDataf1x1
 * creates the rows and loads last year's values. GetDatalevel chooses the query shape from the
 * mode, the level flag and the remark. GetData turns the two result tables into ratios. Most
 * ratios divide z02 − z09 by an 8:4 weighted mean of z16 and z20, but xuhao "3" uses z16 − z17 and
 * z20 − z21. Values are rounded to two decimals and written only when both parts are positive.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IxvoLia.DataAccess;
using IxvoLia.JTableLib;
using IxvoLia.Formula;

namespace IxvoLia.View.Analysis
{
    /// <summary>
    /// Relies on base-class state (DQDM, LevelNumber, xzhz, DQDM_list, dalfxb) and keeps none of
    /// its own.
    /// </summary>
    public class Table1x1Report : FXBBase
    {
        #region 构造函数
        /// <summary>
        /// Passes every argument to FXBBase unchanged.
        /// </summary>
        public Table1x1Report(string dqdm, string dqmc, int levelnumber,
            int num, int numlastyear, string tablenamelastyear,
            string tablename, string schooldif, bool fubiao)
            : base(dqdm, dqmc, levelnumber, num, numlastyear, tablenamelastyear, tablename, schooldif, fubiao)
        { }
        #endregion

        #region 取数与计算－表1x1
        /// <summary>
        /// The table reaches DataSave only if filling succeeds.
        /// </summary>
        public override bool GetFXBData()
        {
            try
            {
                DataTable fxbdt = null;
                //创建空表
                CreateTable(this.Tablename + "$empty", this.Num, out fxbdt);
                //取出数据存表
                if (!GetFXbDataf1x1(ref fxbdt))
                {
                    return false;
                }
                // The key matches the name given to CreateTable.
                this.DataSave.Add(this.Tablename + "$empty", fxbdt);
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表1x1的GetFXBData方法出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// 取出数据存表
        /// </summary>
        /// <param name="fxbdt"></param>
        /// <returns></returns>
        private bool GetFXbDataf1x1(ref DataTable fxbdt)
        {
            try
            {
                DataRow row = fxbdt.NewRow();
                row["dqdm"] = this.DQDM;
                row["levelnum"] = this.LevelNumber;
                // Defaults to 3 and is changed to 2 only for region "00" outside xzhz mode.
                row["lsjbdm"] = 3;
                DataRow rowzgw = null;
                DataRow rowjw = null;
                // Unlike report 10, last year's values are loaded whenever xzhz is off, with no
                // Fubiao check.
                if (!this.xzhz)
                {
                    if (DQDM == "00")
                    {
                        row["lsjbdm"] = 2;
                        GetDataFromLastYear(row);
                        // The split rows take lsjbdm 0 and 1 and get their own last-year values.
                        rowzgw = fxbdt.NewRow();
                        rowzgw["dqdm"] = DQDM;
                        rowzgw["levelnum"] = LevelNumber;
                        rowzgw["lsjbdm"] = 0;
                        GetDataFromLastYear(rowzgw);
                        rowjw = fxbdt.NewRow();
                        rowjw["dqdm"] = DQDM;
                        rowjw["levelnum"] = LevelNumber;
                        rowjw["lsjbdm"] = 1;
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
                    // At level -1 the split rows are filled with remark 0, 1 and 2 and summed. In
                    // xzhz mode, or for a region other than "00", the single row is filled directly.
                    case -1:
                        if (!this.xzhz && DQDM == "00")
                        {
                            // This branch is taken only when rowzgw and rowjw were created above,
                            // so both are non-null here.
                            fxbdt.Rows.Add(rowzgw);
                            // The split rows are added before filling. Their later writes still
                            // land in the table, and the main row ends up last.
                            fxbdt.Rows.Add(rowjw);
                            //汇总的分析表只有主要部门 
                            if (!GetDatalevel(row, false, 2))
                                return false;
                            // res is false, so each remark selects its own summed filter: 2 for
                            // the main row, 0 and 1 for the split rows.
                            if (!GetDatalevel(rowzgw, false, 0))
                                return false;
                            if (!GetDatalevel(rowjw, false, 1))
                                return false;


                            //取数
                            GetDataInTable(rowzgw);
                            // Each split row gets its in-table values and is completed before the
                            // main row.
                            CompleteRow(rowzgw, this.Num);
                            GetDataInTable(rowjw);
                            CompleteRow(rowjw, this.Num);
                        }
                        else
                        {
                            // Remark 3 matches neither 0 nor 1, so this runs the summed query with
                            // filter 2.
                            if (!GetDatalevel(row, false, 3))
                                return false;
                        }
                        break;
                    case 0:
                    case 1:
                    // res true selects the unsummed query with filter 2; the remark is ignored.
                    case 2: //是一个单位
                        if (!GetDatalevel(row, true, 4))
                            return false;
                        break;
                }

                //取数
                GetDataInTable(row);
                // The main row is always completed and added last.
                CompleteRow(row, this.Num);
                fxbdt.Rows.Add(row);
                return true;
            }
            catch (Exception ex)
            {
                // A failure leaves fxbdt partly filled, but GetFXBData stores nothing.
                log.Error("分析表1x1的GetFXbDataf1x1方法出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// 表1x1对应分析表详细到级数
        /// </summary>
        /// <param name="row"></param>
        /// <param name="res"></param>
        /// <param name="remark">0表示主管部门,1表示监督部门，2表示部门</param>
        private bool GetDatalevel(DataRow row, bool res, int remark)
        {
            try
            {
                // These are the xuhao values both queries return, each handled in GetData. Any
                // other value makes GetData return false.
                List<string> col_print = new List<string>();
                col_print.Add("22");
                col_print.Add("18");
                col_print.Add("16");
                col_print.Add("10");
                col_print.Add("8");
                col_print.Add("3");
                DataTable dt4jc_1 = null;
                DataTable dt5_1 = null;
                if (this.xzhz)
                {
                    if (DQDM == "00")
                    {
                        // In xzhz mode res and remark are ignored. Region "00" sums over
                        // DQDM_list; other regions read unsummed rows for DQDM alone.
                        dt4jc_1 = dalfxb.SelectDataMulLine(var_z4jc_1_var, "xuhao,sum(z02) as z02,sum(z09) as z09", DQDM_list, col_print);
                        dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z16) as z16 ,sum(z20) as z20,sum(z17) as z17,sum(z21) as z21", DQDM_list, col_print);
                    }
                    else
                    {
                        dt4jc_1 = dalfxb.SelectDataMulLine(var_z4jc_1_var, "xuhao,z02,z09", DQDM, col_print);
                        dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,z16 ,z20, z17, z21", DQDM, col_print);
                    }
                }
                else
                {
                    // res takes priority over the remark and gives unsummed rows with filter 2.
                    if (res)
                    {
                        dt4jc_1 = dalfxb.SelectDataMulLine(var_z4jc_1_var, "xuhao,z02,z09", DQDM, col_print, 2);
                        dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,z16 ,z20,z17,z21", DQDM, col_print, 2);
                    }
                    else if (remark == 0)
                    {
                        dt4jc_1 = dalfxb.SelectDataMulLine(var_z4jc_1_var, "xuhao,sum(z02) as z02,sum(z09) as z09", DQDM, col_print, 0);
                        dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z16) as z16 ,sum(z20) as z20,sum(z17) as z17,sum(z21) as z21", DQDM, col_print, 0);
                    }
                    else if (remark == 1)
                    {
                        dt4jc_1 = dalfxb.SelectDataMulLine(var_z4jc_1_var, "xuhao,sum(z02) as z02,sum(z09) as z09", DQDM, col_print, 1);
                        dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z16) as z16 ,sum(z20) as z20,sum(z17) as z17,sum(z21) as z21", DQDM, col_print, 1);
                    }
                    else
                    {
                        // Every remark other than 0 and 1 uses filter 2.
                        dt4jc_1 = dalfxb.SelectDataMulLine(var_z4jc_1_var, "xuhao,sum(z02) as z02,sum(z09) as z09", DQDM, col_print, 2);
                        dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z16) as z16 ,sum(z20) as z20,sum(z17) as z17,sum(z21) as z21", DQDM, col_print, 2);
                    }
                }
                if (GetData(dt4jc_1, dt5_1, row))
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                log.Error("分析表1x1的GetDatalevel方法出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// 计算取数
        /// </summary>
        /// <param name="dt4jc_1"></param>
        /// <param name="dt5_1"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool GetData(DataTable dt4jc_1, DataTable dt5_1, DataRow row)
        {
            try
            {
                // If either table is null or empty, the row is left unchanged and true is
                // returned.
                if (dt4jc_1 != null && dt4jc_1.Rows.Count > 0 && dt5_1 != null && dt5_1.Rows.Count > 0)
                {
                    string xuhao = string.Empty;
                    double z02 = 0;
                    double z09 = 0;
                    double z17 = 0;
                    double z21 = 0;
                    double z20 = 0;
                    // Rows are paired by position, so unequal counts are rejected before any value
                    // is written.
                    if (dt4jc_1.Rows.Count != dt5_1.Rows.Count)
                    {
                        return false;
                    }
                    for (int i = 0; i < dt5_1.Rows.Count; i++)
                    {
                        // The xuhao comes from dt5_1. dt4jc_1 must list the same xuhao values in
                        // the same order.
                        xuhao = dt5_1.Rows[i]["xuhao"].ToString();
                        // A blank value counts as 0. A non-numeric value throws, and the catch
                        // returns false.
                        double z16 = dt5_1.Rows[i]["z16"].ToString().Trim() == "" ? (double)0 : Double.Parse(dt5_1.Rows[i]["z16"].ToString());
                        z17 = dt5_1.Rows[i]["z17"].ToString().Trim() == "" ? (double)0 : Double.Parse(dt5_1.Rows[i]["z17"].ToString());
                        z20 = dt5_1.Rows[i]["z20"].ToString().Trim() == "" ? (double)0 : Double.Parse(dt5_1.Rows[i]["z20"].ToString());
                        z21 = dt5_1.Rows[i]["z21"].ToString().Trim() == "" ? (double)0 : Double.Parse(dt5_1.Rows[i]["z21"].ToString());
                        z02 = dt4jc_1.Rows[i]["z02"].ToString().Trim() == "" ? (double)0 : Double.Parse(dt4jc_1.Rows[i]["z02"].ToString());
                        z09 = dt4jc_1.Rows[i]["z09"].ToString().Trim() == "" ? (double)0 : Double.Parse(dt4jc_1.Rows[i]["z09"].ToString());
                        // Example: z16 = 30 and z20 = 15 give (240 + 60) / 12 = 25. With z02 = 100
                        // and z09 = 50 the ratio is 50 / 25 = 2.00.
                        double jy = (z16 * 8 + z20 * 4) / 12;
                        double cell = z02 - z09;
                        // Example: with the figures above, z17 = 6 and z21 = 3 give (24 × 8 + 12 ×
                        // 4) / 12 = 20. Row "3" then gets 50 / 20 = 2.50.
                        double jkxf = ((z16 - z17) * 8 + (z20 - z21) * 4) / 12;
                        switch (xuhao)
                        {
                            case "22":
                                // When either part is zero or negative, the column is left as it
                                // was rather than being set to 0.
                                if (jy > 0 && cell > 0)
                                {
                                    row["f02"] = System.Math.Round(cell / jy, 2);//显示的是后面俩位有效数字
                                }
                                break;
                            case "18":
                                if (jy > 0 && cell > 0)
                                {
                                    row["f05"] = System.Math.Round(cell / jy, 2);//显示的是后面俩位有效数字
                                }
                                break;
                            case "16":
                                if (jy > 0 && cell > 0)
                                {
                                    row["f08"] = System.Math.Round(cell / jy, 2);//显示的是后面俩位有效数字
                                }
                                break;
                            case "10":
                                if (jy > 0 && cell > 0)
                                {
                                    row["f11"] = System.Math.Round(cell / jy, 2);//显示的是后面俩位有效数字
                                }
                                break;
                            case "8":
                                if (jy > 0 && cell > 0)
                                {
                                    row["f14"] = System.Math.Round(cell / jy, 2);//显示的是后面俩位有效数字
                                }
                                break;
                            // Only row "3" divides by the adjusted mean jkxf instead of jy.
                            case "3":
                                if (jkxf > 0 && cell > 0)
                                {
                                    row["f17"] = System.Math.Round(cell / jkxf, 2);//显示的是后面俩位有效数字
                                }
                                break;
                            default:
                                // An unexpected xuhao returns false. Columns already written stay
                                // in the row.
                                return false;
                        }
                    }
                    return true;
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表1x1的GetData方法出错！", ex);
                return false;

            }
        }

        /// <summary>
        /// 当该单位为汇总地区时，对应的level方法
        /// </summary>
        /// <param name="row"></param>
        /// <param name="res"></param>
        /// <returns></returns>
        private bool GetDatalevel_XZHZ(DataRow row, bool res)
        {
            try
            {
                List<string> col_print = new List<string>();
                col_print.Add("22");
                col_print.Add("18");
                col_print.Add("16");
                col_print.Add("10");
                col_print.Add("8");
                col_print.Add("3");
                DataTable dt4jc_1 = null;
                DataTable dt5_1 = null;
                // Always runs the summed queries across DQDM_list, the same shape as the xzhz "00"
                // branch in GetDatalevel, and fills the row through GetData.
                dt4jc_1 = dalfxb.SelectDataMulLine(var_z4jc_1_var, "xuhao,sum(z02) as z02,sum(z09) as z09", DQDM_list, col_print);
                dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z16) as z16 ,sum(z20) as z20,sum(z17) as z17,sum(z21) as z21", DQDM_list, col_print);
                if (GetData(dt4jc_1, dt5_1, row))
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                log.Error("分析表1x1的GetDatalevel_XZHZ方法出错！", ex);
                return false;
            }
        }
        #endregion
    }
}
