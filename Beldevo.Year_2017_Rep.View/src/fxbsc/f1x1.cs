/*
 * Fills one analysis table of ratio indicators for the area in DQDM. GetFXBData creates an empty
 * table, has GetFXbDataf1x1 fill it and, only on success, stores it in DataSave under Tablename +
 * "$empty". The fill step runs each output row through GetDataFromLastYear. It then chooses a
 * query path from the xzhz flag, DQDM and LevelNumber and calls GetDatalevel, which reads six
 * numbered rows from two source tables and hands them to GetData for the ratio formulas. Each row
 * then goes through GetDataInTable and CompleteRow before it is added. Each data method catches
 * exceptions, logs them and returns false rather than rethrowing.
 */
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.FormulaService;
using System;
using System.Data;
using System.Collections.Generic;

namespace Beldevo.Year_2017_Rep.View.fxbsc
{
    /// <summary>
    /// 分析表，分析版号f1*1
    /// </summary>
    public class f1x1: FXBBase
    {
        /// <summary>
        /// Keeps no state of its own; every argument is handed straight to FXBBase.
        /// </summary>
        public f1x1(string dqdm, string dqmc, int levelnumber, int num, int numlastyear, string tablenamelastyear,
            string tablename,string schooldif, bool fubiao) :
            base(dqdm, dqmc, levelnumber, num, numlastyear, tablenamelastyear, tablename,schooldif, fubiao)
        {

        }
        /// <summary>
        /// Returns true only when the fill succeeds. On a false result or an exception, the table
        /// is not put into DataSave.
        /// </summary>
        public override bool GetFXBData()
        {
            try
            {

                DataTable dt = null;
                // The same key is used to create the table here and to store it below, so the two
                // must stay in step.
                CreateTable(Tablename + "$empty", Num, out dt);
                if (!GetFXbDataf1x1(ref dt))
                {
                    return false;
                }
                DataSave.Add(Tablename + "$empty", dt);
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表1x1的GetFXBData方法出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// On a top-level run for "00" without xzhz, three rows are produced: lsjbdm 2 from remark
        /// 2, lsjbdm 0 from remark 0 and lsjbdm 1 from remark 1.
        /// </summary>
        private bool GetFXbDataf1x1(ref DataTable fxbdt)
        {
            try
            {
                // lsjbdm starts at 3 and stays 3 only when DQDM is not "00"; both "00" branches
                // relabel this row as 2.
                DataRow row = fxbdt.NewRow();
                row["dqdm"] = DQDM;
                row["levelnum"] = LevelNumber;
                row["lsjbdm"] = 3;

                DataRow dr = null, ds = null;
                // dr and ds are only created in the non-xzhz "00" branch. With any other DQDM,
                // LevelNumber -1 without xzhz would add null rows.
                if (this.xzhz && DQDM == "00")
                {
                    row["lsjbdm"] = 2;
                    GetDataFromLastYear(row);
                }
                else
                {
                    // Outside xzhz, "00" also prepares two more rows, lsjbdm 0 and 1. Each goes
                    // through GetDataFromLastYear before any query writes to it.
                    if (DQDM == "00")
                    {
                        row["lsjbdm"] = 2;
                        GetDataFromLastYear(row);
                        dr = fxbdt.NewRow();
                        dr["dqdm"] = DQDM;
                        dr["levelnum"] = LevelNumber;
                        dr["lsjbdm"] = 0;
                        GetDataFromLastYear(dr);
                        ds = fxbdt.NewRow();
                        ds["dqdm"] = DQDM;
                        ds["levelnum"] = LevelNumber;
                        ds["lsjbdm"] = 1;
                        GetDataFromLastYear(ds);
                    }
                    else
                    { 
                        GetDataFromLastYear(row); 
                    }

                }
                // A LevelNumber outside -1 to 2 matches no case, so the row gets no query results
                // and goes straight on to GetDataInTable and CompleteRow.
                switch (LevelNumber)
                {
                    // With xzhz set, GetDatalevel ignores both res and remark and picks its query
                    // from DQDM alone. The remark 3 passed in that branch therefore has no effect
                    // on the result.
                    case -1:
                        {
                            // dr and ds are added to the table before they are filled. They are
                            // references, so later writes still show in the table.
                            if (!this.xzhz)
                            {
                                // Adding dr and ds here leaves the table ordered lsjbdm 0, 1, then
                                // the main row, which is added last. If a later query fails, they
                                // are already in fxbdt, but GetFXBData then drops the whole table.
                                fxbdt.Rows.Add(dr);
                                fxbdt.Rows.Add(ds);
                                //获取省级数据
                                if (!GetDatalevel(row, false,2))
                                {
                                    return false;
                                }
                                //获取直辖县数据
                                if (!GetDatalevel(dr, false,0))
                                {
                                    return false;
                                }
                                //获取直辖区市数据
                                if (!GetDatalevel(ds, false,1))
                                {
                                    return false;
                                }
                                GetDataInTable(dr);
                                CompleteRow(dr, Num);
                                GetDataInTable(ds);
                                CompleteRow(ds, Num);
                            }
                            else
                            {
                                //获取县汇总数据，不包含市州的本级
                                if (!GetDatalevel(row, false,3))
                                {
                                    return false;
                                }
                            }
                            
                            break;
                        }
                    case 0://省级生成
                    case 1://市级生成
                    case 2://县级生成
                        {
                            // Levels 0 to 2 query with selector 2 and read their values without
                            // summing.
                            if (!GetDatalevel(row, true,4))
                            {
                                return false;
                            }
                            break;
                        }
                    
                }
                // The main row is handled after its query, so its f-fields are already written
                // when GetDataInTable and CompleteRow run. It is added on every path that reaches
                // here.
                GetDataInTable(row);
                CompleteRow(row, Num);
                fxbdt.Rows.Add(row);
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表1x1的GetFXbDataf1x1方法出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// 获取某个级别的数据
        /// </summary>
        /// <param name="row">行对象</param>
        /// <param name="res">是否包含直辖县与直辖区</param>
        /// <returns></returns>
        private bool GetDatalevel(DataRow row,bool res,int remark)
        {
            // Chooses how to query the two sources for the six row numbers, then computes through
            // GetData. In each branch, the two SelectDataMulLine calls share the same area
            // argument, trailing selector and summing choice.
            try
            {
                // Each number maps to one output field in GetData: 3 to f02, 8 to f05, 10 to f08,
                // 16 to f11, 18 to f14 and 22 to f17.
                List<string> xuhao = new List<string> { "3", "8", "10", "16", "18", "22" };
                DataTable dt4jc_1 = null, dt5_1 = null;
                //如果是县级汇总
                if (this.xzhz)
                {
                    // Under xzhz, "00" sums each column across every code in DQDM_list; any other
                    // code reads its own rows without summing.
                    if (DQDM == "00")
                    {
                        dt4jc_1 = dalfxb.SelectDataMulLine(var_z4jc_1_var, "xuhao,sum(z02) as z02,sum(z09) as z09", DQDM_list, xuhao);
                        dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z16) as z16 ,sum(z20) as z20,sum(z24) as z24,sum(z25) as z25", DQDM_list, xuhao);
                    }
                    else
                    {
                        dt4jc_1 = dalfxb.SelectDataMulLine(var_z4jc_1_var, "xuhao,z02,z09", DQDM, xuhao);
                        dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,z16 ,z20, z24, z25", DQDM, xuhao);
                    }
                }
                else
                {
                    if (res)
                    {
                        // res takes priority over remark. Values are read unsummed with selector
                        // 2, the same selector as the summed remark-2 path below.
                        dt4jc_1 = dalfxb.SelectDataMulLine(var_z4jc_1_var, "xuhao,z02,z09", DQDM, xuhao, 2);
                        dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,z16 ,z20,z24,z25", DQDM, xuhao, 2);
                    }
                    else
                    {
                        //不包括直辖
                        if (remark == 0)
                        {
                            // remark picks the trailing selector: 0 and 1 pass themselves, and any
                            // other value, including 2 and 3, passes 2. All three paths sum the
                            // columns.
                            dt4jc_1 = dalfxb.SelectDataMulLine(var_z4jc_1_var, "xuhao,sum(z02) as z02,sum(z09) as z09", DQDM, xuhao, 0);
                            dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z16) as z16 ,sum(z20) as z20,sum(z24) as z24,sum(z25) as z25", DQDM, xuhao, 0);
                        }
                        else if (remark == 1)
                        {

                            dt4jc_1 = dalfxb.SelectDataMulLine(var_z4jc_1_var, "xuhao,sum(z02) as z02,sum(z09) as z09", DQDM, xuhao, 1);
                            dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z16) as z16 ,sum(z20) as z20,sum(z24) as z24,sum(z25) as z25", DQDM, xuhao, 1);
                        }
                        else
                        {
                            dt4jc_1 = dalfxb.SelectDataMulLine(var_z4jc_1_var, "xuhao,sum(z02) as z02,sum(z09) as z09", DQDM, xuhao, 2);
                            dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z16) as z16 ,sum(z20) as z20,sum(z24) as z24,sum(z25) as z25", DQDM, xuhao, 2);
                        }
                    }
                }
                return GetData(dt4jc_1, dt5_1, row);
            }
            catch (Exception ex)
            {
                log.Error("分析表1x1的GetDatalevel方法出错！",ex);
                return false;
            }
        }

        /// <summary>
        /// 对非汇总生成的数据进行公式计算
        /// </summary>
        /// <param name="dt4jc_1">第四表数据</param>
        /// <param name="dt5_1">第五表数据</param>
        /// <param name="row">行对象</param>
        private bool GetData(DataTable dt4jc_1, DataTable dt5_1, DataRow row)
        {
            // Missing data is not treated as a failure. When either table is null or empty, all
            // six fields are set to -999999 and true is returned.
            try
            {
                if (dt4jc_1 != null && dt4jc_1.Rows.Count > 0 && dt5_1 != null && dt5_1.Rows.Count > 0)
                {
                    string xuhao = string.Empty;
                    double z02 = 0;
                    double z09 = 0;
                    double z16 = 0;
                    double z20 = 0;
                    double z24 = 0;
                    double z25 = 0;
                    // The rows of the two tables are paired by position, not by row number, so
                    // both queries must return the same row numbers in the same order. A count
                    // mismatch aborts.
                    if (dt4jc_1.Rows.Count != dt5_1.Rows.Count)
                    {
                        return false;
                    }

                    for (int i = 0; i < dt5_1.Rows.Count; i++)
                    {
                        //序号
                        xuhao = dt5_1.Rows[i]["xuhao"].ToString();
                        // A blank cell counts as 0, and so does a database null, because its
                        // string form is empty. Text that is not a number makes double.Parse
                        // throw, which the catch turns into false.
                        z16 = dt5_1.Rows[i]["z16"].ToString().Trim() == "" ? 0 : double.Parse(dt5_1.Rows[i]["z16"].ToString());
                        z20 = dt5_1.Rows[i]["z20"].ToString().Trim() == "" ? 0 : double.Parse(dt5_1.Rows[i]["z20"].ToString());
                        z24 = dt5_1.Rows[i]["z24"].ToString().Trim() == "" ? 0 : double.Parse(dt5_1.Rows[i]["z24"].ToString());
                        z25 = dt5_1.Rows[i]["z25"].ToString().Trim() == "" ? 0 : double.Parse(dt5_1.Rows[i]["z25"].ToString());

                        z02 = dt4jc_1.Rows[i]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dt4jc_1.Rows[i]["z02"].ToString());
                        z09 = dt4jc_1.Rows[i]["z09"].ToString().Trim() == "" ? 0 : double.Parse(dt4jc_1.Rows[i]["z09"].ToString());

                        //分子
                        double Fenzi = (z16 * 8 + z20 * 4) / 12;
                        //分母
                        double Fenmu = z02 - z09;

                        //计算算术平均值的公式
                        double num3 = ((z16 - (z24 / 3)) * 8 + (z20 - (z25 / 3)) * 4) / 12;
                        // Row "3" divides by num3 and the rest divide by Fenzi. Example: z16 = 12
                        // and z20 = 6 give Fenzi = (96 + 24) / 12 = 10; with z02 = 55 and z09 = 5,
                        // Fenmu is 50, so f05 = 5.00. With z24 = z25 = 3, num3 = (11 * 8 + 5 * 4)
                        // / 12 = 9, and f02 = 50 / 9, rounded to 5.56.
                        switch (xuhao)
                        {
                            case "3":
                                {
                                    // A zero divisor stores -999999. Otherwise (z02 - z09) /
                                    // divisor is rounded to 2 places with midpoints away from
                                    // zero.
                                    row["f02"] = num3 == 0 ? -999999 : Math.Round((Fenmu / num3), 2, MidpointRounding.AwayFromZero);
                                    break;
                                }
                            case "8":
                                {
                                    row["f05"] = Fenzi == 0 ? -999999 : Math.Round((Fenmu / Fenzi), 2, MidpointRounding.AwayFromZero);
                                    break;
                                }
                            case "10":
                                {
                                    row["f08"] = Fenzi == 0 ? -999999 : Math.Round((Fenmu / Fenzi), 2, MidpointRounding.AwayFromZero);
                                    break;
                                }
                            case "16":
                                {
                                    row["f11"] = Fenzi == 0 ? -999999 : Math.Round((Fenmu / Fenzi), 2, MidpointRounding.AwayFromZero);
                                    break;
                                }
                            case "18":
                                {
                                    row["f14"] = Fenzi == 0 ? -999999 : Math.Round((Fenmu / Fenzi), 2, MidpointRounding.AwayFromZero);
                                    break;
                                }
                            case "22":
                                {
                                    row["f17"] = Fenzi == 0 ? -999999 : Math.Round((Fenmu / Fenzi), 2, MidpointRounding.AwayFromZero);
                                    break;
                                }
                            // A row number outside the six stops the loop with false; fields
                            // already written for earlier rows stay in the row.
                            default:
                                {
                                    return false;
                                }
                        }
                    }
                    // A row number that the queries did not return leaves its field as it was
                    // before this call.
                    return true;
                }
                else
                {
                    row["f02"] = -999999;
                    row["f05"] = -999999;
                    row["f08"] = -999999;
                    row["f11"] = -999999;
                    row["f14"] = -999999;
                    row["f17"] = -999999;
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.Error("分析表1x1的GetData方法出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// 县级汇总，只包含县级
        /// </summary>
        /// <param name="row">行对象</param>
        /// <param name="res">是否包含直辖县与直辖区</param>
        /// <returns></returns>
        private bool GetDatalevel_XZHZ(DataRow row, bool res)
        {
            try
            {
                List<string> xuhao = new List<string> { "3", "8", "10", "16", "18", "22" };
                DataTable dt4jc_1 = null, dt5_1 = null;
                // Always sums across DQDM_list, using the same queries as the xzhz "00" path of
                // GetDatalevel, whatever DQDM, xzhz or res hold.
                dt4jc_1 = dalfxb.SelectDataMulLine(var_z4jc_1_var, "xuhao,sum(z02) as z02,sum(z09) as z09", DQDM_list, xuhao);
                dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z16) as z16 ,sum(z20) as z20,sum(z24) as z24,sum(z25) as z25", DQDM_list, xuhao);
                return GetData(dt4jc_1, dt5_1, row);
            }
            catch (Exception ex)
            {
                log.Error("分析表1x1的GetDatalevel_XZHZ方法出错！", ex);
                return false;
            }
        }
    }
}
