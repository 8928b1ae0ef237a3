/*
 * Builds analysis table 10 for one area: per school code, z03 minus z07 minus z11, divided by a
 * weighted student count. GetFXBData creates the empty table, has GetFXbDatafbiao fill it and
 * stores it in DataSave under Tablename + "$empty". GetFXbDatafbiao picks which rows to make from
 * DQDM, xzhz and LevelNumber, seeds them with last year's values for the analysis table, and calls
 * GetDataJYBandlevel to query and compute each row's columns. Fubiao chooses between columns
 * f01–f14 and every third column f02–f41. Exceptions are logged and turned into a false return.
 */
using Beldevo.Year_2017_Rep.DataAccess;//数据获取
using IxvoLia.Model;//数据实体
using System;
using System.Collections.Generic;
using System.Data;

namespace Beldevo.Year_2017_Rep.View.fxbsc
{
    /// <summary>
    /// 分析表10的类
    /// </summary>
    public class f10 : FXBBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="dqmc">地区名称</param>
        /// <param name="levelnumber">层级编号</param>
        /// <param name="num">显示百分比的小数位数</param>
        /// <param name="numlastyear">显示上年度数据的小数位数</param>
        /// <param name="tablenamelastyear">上年度的表名，用于获取上年度的数据</param>
        /// <param name="tablename">表名</param>
        /// <param name="schooldif">学区合计的标志，值为“xqhj”</param>
        /// <param name="fubiao">是否是附表1</param>
        public f10(string dqdm, string dqmc, int levelnumber, int num, int numlastyear, string tablenamelastyear,
            string tablename, string schooldif, bool fubiao)
            : base(dqdm, dqmc, levelnumber, num, numlastyear, tablenamelastyear, tablename, schooldif, fubiao)
        {
        }

        /// <summary>
        /// 获得分析表10中的数据
        /// </summary>
        /// <returns>获得成功则返回true，否则返回false</returns>
        public override bool GetFXBData()
        {
            try
            {
                DataTable fxbdt = null;
                // The same Tablename + "$empty" key is reused for DataSave below, and Num, the
                // decimal places, is passed on to the table builder.
                CreateTable(Tablename + "$empty", Num, out fxbdt);

                // Both branches pass the same value as Fubiao, so GetDataJYBandlevel, which reads
                // the Fubiao property directly, sees the same flag as isFubiao.
                if (Fubiao)
                {
                    if (!GetFXbDatafbiao(ref fxbdt, true))//分析表1从附表1获得值
                    {
                        // Returning here skips DataSave.Add, so a table that failed to fill is
                        // never stored.
                        return false;
                    }
                }
                else
                {
                    if (!GetFXbDatafbiao(ref fxbdt, false))//其它分析表从分析表获得值
                    {
                        return false;
                    }
                }

                // Reached only after every row was filled without a false return.
                DataSave.Add(Tablename + "$empty", fxbdt);

                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表10的GetFXBData出错！", ex);
                // Exceptions raised while building or storing the table end here as false, the
                // same result as a failed fill.
                return false;
            }
        }

        /// <summary>
        /// 分析表10的获得数据的方法
        /// </summary>
        /// <param name="fxbdt">要返回的表</param>
        /// <param name="isFubiao">附表1的标志，其值为true时表示是附表1</param>
        /// <returns>成功则返回true，失败则返回false</returns>
        private bool GetFXbDatafbiao(ref DataTable fxbdt, bool isFubiao)
        {
            try
            {
                // newRow is the main row; it is added to the table last, after filling and
                // completion, so when the level rows exist it follows them.
                DataRow newRow = fxbdt.NewRow();
                newRow["dqdm"] = DQDM;
                newRow["levelnum"] = LevelNumber;

                DataRow row_yz = null;//一般市或变动较大市级别代码为0
                DataRow row_rk = null;//一般市或变动较大市级别代码为0
                // Only code "00" without xzhz is split into three rows, marked 2, 0 and 1. In
                // every other case row_yz and row_rk stay null and newRow alone carries the data,
                // marked 3.
                if (DQDM == "00" && !xzhz)
                {
                    newRow["lsjbdm"] = 2;//模拟市页面上的1，学校级别代码为2
                    row_yz = fxbdt.NewRow();
                    row_yz["dqdm"] = DQDM;
                    row_yz["levelnum"] = LevelNumber;
                    row_yz["lsjbdm"] = 0;//一般市页面上的1，学校级别代码为0
                    row_rk = fxbdt.NewRow();
                    row_rk["dqdm"] = DQDM;
                    row_rk["levelnum"] = LevelNumber;
                    row_rk["lsjbdm"] = 1;//一般市页面上的2，学校级别代码为1
                }
                else
                {
                    newRow["lsjbdm"] = 3;//汇总数据，学校级别代码为3，不区分高低级别
                }

                // Last-year values are loaded only for the analysis table, and before any
                // current-year value is computed into the rows.
                if (!isFubiao)
                {
                    if (xzhz && DQDM == "00")
                    {
                        // With xzhz, code "00" still gives a single row, but it is re-marked 2
                        // instead of the 3 set above.
                        newRow["lsjbdm"] = 2;
                        GetDataFromLastYear(newRow);//获得上年度同期的值
                    }
                    else if (DQDM == "00")//一般市及变动较大市
                    {
                        GetDataFromLastYear(newRow);//获得上年度同期的值
                        GetDataFromLastYear(row_yz);
                        GetDataFromLastYear(row_rk);
                    }
                    else
                    {
                        GetDataFromLastYear(newRow);//获得上年度同期的值
                    }
                }

                // LevelNumber values not listed get no current-year figures; the row is still
                // completed and added below.
                switch (LevelNumber)
                {
                    case -1://汇总
                        if (!xzhz)//下属区（县）为一般区（县）或变动较大区（县）或职教中心为null
                        {
                            // The rows are attached before they are filled. A DataRow in a table
                            // is the same object, so values set below still show in fxbdt.
                            fxbdt.Rows.Add(row_yz);
                            fxbdt.Rows.Add(row_rk);
                            // The remark values 2, 0 and 1 become the level argument of the
                            // queries. The three rows therefore get the same columns computed over
                            // different school levels.
                            if (!GetDataJYBandlevel(newRow, true, 2))//填充高级别或学校级别代码为3即不区分级别时的值
                            {
                                return false;
                            }

                            if (!GetDataJYBandlevel(row_yz, true, 0))//填充高级别
                            {
                                return false;
                            }

                            if (!GetDataJYBandlevel(row_rk, true, 1))//填充低级别
                            {
                                return false;
                            }

                            if (!isFubiao)//分析表时填充上年度同年指标数据
                            {
                                // Runs after the current values are in place, for the analysis
                                // table only; CompleteRow is applied to both rows in either case,
                                // using Num.
                                GetDataInTable(row_yz);
                                GetDataInTable(row_rk);
                            }
                            CompleteRow(row_yz, Num);
                            CompleteRow(row_rk, Num);
                        }
                        else//下属学区
                        {
                            // remark 4 only reaches the xzhz branch of GetDataJYBandlevel, which
                            // never reads remark.
                            if (!GetDataJYBandlevel(newRow, true, 4))//填充汇总数据
                            {
                                return false;
                            }
                        }
                        break;
                    case 0://学区，小区，镇
                    case 1://市辖区
                    case 2://县、县级市
                        // With isSum false, remark 3 is not read; the query always uses level 2
                        // and unsummed columns.
                        if (!GetDataJYBandlevel(newRow, false, 3))//填充汇总数据
                        {
                            return false;
                        }
                        break;
                }

                // Mirrors the GetDataInTable calls for row_yz and row_rk, here for the main row in
                // every LevelNumber case, analysis table only.
                if (!isFubiao)//分析表1时填充上年度同年指标数据
                {
                    GetDataInTable(newRow);
                }

                // CompleteRow runs even when GetDataJYBandlevel left columns empty because one of
                // its queries returned no rows.
                CompleteRow(newRow, Num);
                fxbdt.Rows.Add(newRow);
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表10的GetFXbDatafbiao出错", ex);
                return false;
            }
        }
        
        /// <summary>
        /// 分析表10的获得具体计算数据的方法
        /// </summary>
        /// <param name="row">DataRow型的行数据</param>
        /// <param name="isSum">区分级别的标志</param>
        /// <param name="remark">学校级别的标志</param>
        /// <returns>成功则返回true，失败则返回false</returns>
        private bool GetDataJYBandlevel(DataRow row, bool isSum, int remark)
        {           
            try
            {
                // The school codes queried. Any returned xuhao without a case in the switch below
                // makes the method return false.
                List<string> findList = new List<string>();
                findList.Add("3");
                findList.Add("4");
                findList.Add("5");
                findList.Add("8");
                findList.Add("9");
                findList.Add("10");
                findList.Add("12");
                findList.Add("16");
                findList.Add("17");
                findList.Add("18");
                findList.Add("19");
                findList.Add("22");
                findList.Add("23");
                findList.Add("28");
                findList.Add("29");

                DataTable dt1 = null;
                DataTable dt2 = null;
                // With xzhz, code "00" sums over every code in DQDM_list, and any other code reads
                // its own rows with no level argument; isSum and remark are not used.
                if (xzhz)
                {
                    if (DQDM == "00")
                    {
                        dt1 = dalfxb.SelectDataMulLine(var_z3_1_var, "xuhao,sum(z03) as z03,sum(z07) as z07,sum(z11) as z11",
                        DQDM_list, findList);
                        dt2 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z02) as z02,sum(z08) as z08",
                        DQDM_list, findList);
                    }
                    else
                    {
                        dt1 = dalfxb.SelectDataMulLine(var_z3_1_var, "xuhao,z03,z07,z11", DQDM, findList);
                        dt2 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,z02,z08", DQDM, findList);
                    }
                }
                else
                {
                    // Without xzhz, remark only matters when isSum is true: 0 and 1 pass through
                    // as the level, any other value becomes 2.
                    if (isSum)
                    {
                        if (remark == 0)
                        {
                            dt1 = dalfxb.SelectDataMulLine(var_z3_1_var, "xuhao,sum(z03) as z03,sum(z07) as z07,sum(z11) as z11",
                                DQDM, findList, 0);
                            dt2 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z02) as z02,sum(z08) as z08",
                            DQDM, findList, 0);
                        }
                        else if (remark == 1)
                        {
                            dt1 = dalfxb.SelectDataMulLine(var_z3_1_var, "xuhao,sum(z03) as z03,sum(z07) as z07,sum(z11) as z11",
                                DQDM, findList, 1);
                            dt2 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z02) as z02,sum(z08) as z08",
                            DQDM, findList, 1);
                        }
                        else
                        {
                            dt1 = dalfxb.SelectDataMulLine(var_z3_1_var, "xuhao,sum(z03) as z03,sum(z07) as z07,sum(z11) as z11",
                                DQDM, findList, 2);
                            dt2 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z02) as z02,sum(z08) as z08",
                            DQDM, findList, 2);
                        }
                    }
                    else
                    {
                        // isSum false reads unsummed columns at level 2 for DQDM.
                        dt1 = dalfxb.SelectDataMulLine(var_z3_1_var, "xuhao,z03,z07,z11", DQDM, findList, 2);
                        dt2 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,z02,z08", DQDM, findList, 2);
                    }
                }
                // Both results must be non-empty. Otherwise the row is left untouched and the
                // method still returns true. dt2 is read at dt1's index, so both must list the
                // codes in the same order, and dt2 needs at least as many rows.
                if (dt1 != null && dt1.Rows.Count != 0 && dt2 != null && dt2.Rows.Count != 0)
                {
                    for (int i = 0; i < dt1.Rows.Count; i++)
                    {
                        // xuhao is taken from dt1 only; dt2's row at the same index is assumed to
                        // belong to the same code.
                        string xuhao = dt1.Rows[i]["xuhao"].ToString();

                        // Blank cells count as 0. Any other text goes through double.Parse, whose
                        // failure is caught below and gives false.
                        double 流动资金期初投资额 = dt1.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dt1.Rows[i]["z03"].ToString().Trim());
                        double 流动资金期内增加额 = dt1.Rows[i]["z07"].ToString().Trim() == "" ? 0 : double.Parse(dt1.Rows[i]["z07"].ToString().Trim());
                        double 流动资金期内减少额 = dt1.Rows[i]["z11"].ToString().Trim() == "" ? 0 : double.Parse(dt1.Rows[i]["z11"].ToString().Trim());
                        double 全部学生数初数 = dt2.Rows[i]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dt2.Rows[i]["z02"].ToString().Trim());
                        double 全部学生数末数 = dt2.Rows[i]["z08"].ToString().Trim() == "" ? 0 : double.Parse(dt2.Rows[i]["z08"].ToString().Trim());

                        // Example: z03 5000, z07 1000 and z11 500 give 3500.
                        double 综合折旧生均流动运转值_分子 = 流动资金期初投资额 - 流动资金期内增加额 - 流动资金期内减少额;
                        // The opening count has weight 8/12 and the closing count 4/12. Example:
                        // z02 120 and z08 60 give (960 + 240) / 12 = 100, so with the numerator
                        // 3500 the stored value is 35.
                        double 综合折旧生均流动运转值_分母 = (8 * 全部学生数初数 + 4 * 全部学生数末数) / 12;
                        switch (xuhao)
                        {
                            case "12"://直属及委托校
                                // This code writes no column of its own and does not trigger the
                                // default false.
                                continue;
                            case "3"://A级
                                if (Fubiao)
                                {
                                    // A zero denominator stores -999999 instead of dividing.
                                    // Otherwise the quotient is rounded to two places with
                                    // midpoints away from zero, e.g. 1.125 becomes 1.13. With
                                    // Fubiao, the codes fill f01 to f14 in order; without it they
                                    // fill f02, f05 and so on up to f41, in steps of three.
                                    row["f01"] = 综合折旧生均流动运转值_分母 == 0 ? -999999 : Math.Round(综合折旧生均流动运转值_分子 / 综合折旧生均流动运转值_分母, 2, MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    row["f02"] = 综合折旧生均流动运转值_分母 == 0 ? -999999 : Math.Round(综合折旧生均流动运转值_分子 / 综合折旧生均流动运转值_分母, 2, MidpointRounding.AwayFromZero);
                                }
                                break;
                            case "4"://B级
                                if (Fubiao)
                                {
                                    row["f02"] = 综合折旧生均流动运转值_分母 == 0 ? -999999 : Math.Round(综合折旧生均流动运转值_分子 / 综合折旧生均流动运转值_分母, 2, MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    row["f05"] = 综合折旧生均流动运转值_分母 == 0 ? -999999 : Math.Round(综合折旧生均流动运转值_分子 / 综合折旧生均流动运转值_分母, 2, MidpointRounding.AwayFromZero);
                                }
                                break;
                            case "5"://乙级
                                if (Fubiao)
                                {
                                    row["f03"] = 综合折旧生均流动运转值_分母 == 0 ? -999999 : Math.Round(综合折旧生均流动运转值_分子 / 综合折旧生均流动运转值_分母, 2, MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    row["f08"] = 综合折旧生均流动运转值_分母 == 0 ? -999999 : Math.Round(综合折旧生均流动运转值_分子 / 综合折旧生均流动运转值_分母, 2, MidpointRounding.AwayFromZero);
                                }
                                break;
                            case "8"://初级中学
                                if (Fubiao)
                                {
                                    row["f04"] = 综合折旧生均流动运转值_分母 == 0 ? -999999 : Math.Round(综合折旧生均流动运转值_分子 / 综合折旧生均流动运转值_分母, 2, MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    row["f11"] = 综合折旧生均流动运转值_分母 == 0 ? -999999 : Math.Round(综合折旧生均流动运转值_分子 / 综合折旧生均流动运转值_分母, 2, MidpointRounding.AwayFromZero);
                                }
                                break;
                            case "9"://九年一贯制学校
                                // This code also takes the next two rows of dt1 and dt2 by index.
                                // If fewer than two rows follow, the lookup throws and the method
                                // returns false. Those rows are still handled on their own in
                                // later iterations.
                                double 九年一贯制学校期初投资额 = dt1.Rows[i + 1]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dt1.Rows[i + 1]["z03"].ToString().Trim());
                                double 九年一贯制学校期内增加额 = dt1.Rows[i + 1]["z07"].ToString().Trim() == "" ? 0 : double.Parse(dt1.Rows[i + 1]["z07"].ToString().Trim());
                                double 九年一贯制学校期内减少额 = dt1.Rows[i + 1]["z11"].ToString().Trim() == "" ? 0 : double.Parse(dt1.Rows[i + 1]["z11"].ToString().Trim());
                                double 九年一贯制学校全部学生数初数 = dt2.Rows[i + 1]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dt2.Rows[i + 1]["z02"].ToString().Trim());
                                double 九年一贯制学校全部学生数末数 = dt2.Rows[i + 1]["z08"].ToString().Trim() == "" ? 0 : double.Parse(dt2.Rows[i + 1]["z08"].ToString().Trim());

                                double 十二学校期初投资额 = dt1.Rows[i + 2]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dt1.Rows[i + 2]["z03"].ToString().Trim());
                                double 十二学校期内增加额 = dt1.Rows[i + 2]["z07"].ToString().Trim() == "" ? 0 : double.Parse(dt1.Rows[i + 2]["z07"].ToString().Trim());
                                double 十二学校期内减少额 = dt1.Rows[i + 2]["z11"].ToString().Trim() == "" ? 0 : double.Parse(dt1.Rows[i + 2]["z11"].ToString().Trim());
                                double 十二学校全部学生数初数 = dt2.Rows[i + 2]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dt2.Rows[i + 2]["z02"].ToString().Trim());
                                double 十二学校全部学生数末数 = dt2.Rows[i + 2]["z08"].ToString().Trim() == "" ? 0 : double.Parse(dt2.Rows[i + 2]["z08"].ToString().Trim());

                                // Numerators and weighted denominators are summed separately, so
                                // the result is the combined ratio of the three rows, not an
                                // average of three ratios.
                                综合折旧生均流动运转值_分子 = 综合折旧生均流动运转值_分子 + (九年一贯制学校期初投资额 - 九年一贯制学校期内增加额 - 九年一贯制学校期内减少额) +
                                    (十二学校期初投资额 - 十二学校期内增加额 - 十二学校期内减少额);
                                综合折旧生均流动运转值_分母 = 综合折旧生均流动运转值_分母 + (8 * 九年一贯制学校全部学生数初数 + 4 * 九年一贯制学校全部学生数末数) / 12 +
                                    (8 * 十二学校全部学生数初数 + 4 * 十二学校全部学生数末数) / 12;
                                if (Fubiao)
                                {
                                    row["f05"] = 综合折旧生均流动运转值_分母 == 0 ? -999999 : Math.Round(综合折旧生均流动运转值_分子 / 综合折旧生均流动运转值_分母, 2, MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    row["f14"] = 综合折旧生均流动运转值_分母 == 0 ? -999999 : Math.Round(综合折旧生均流动运转值_分子 / 综合折旧生均流动运转值_分母, 2, MidpointRounding.AwayFromZero);
                                }
                                break;
                            case "10":
                                if (Fubiao)
                                {
                                    row["f06"] = 综合折旧生均流动运转值_分母 == 0 ? -999999 : Math.Round(综合折旧生均流动运转值_分子 / 综合折旧生均流动运转值_分母, 2, MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    row["f17"] = 综合折旧生均流动运转值_分母 == 0 ? -999999 : Math.Round(综合折旧生均流动运转值_分子 / 综合折旧生均流动运转值_分母, 2, MidpointRounding.AwayFromZero);
                                }
                                break;
                            case "16"://高等学校
                                if (Fubiao)
                                {
                                    row["f07"] = 综合折旧生均流动运转值_分母 == 0 ? -999999 : Math.Round(综合折旧生均流动运转值_分子 / 综合折旧生均流动运转值_分母, 2, MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    row["f20"] = 综合折旧生均流动运转值_分母 == 0 ? -999999 : Math.Round(综合折旧生均流动运转值_分子 / 综合折旧生均流动运转值_分母, 2, MidpointRounding.AwayFromZero);
                                }
                                break;
                            case "17"://普通高等学校
                                if (Fubiao)
                                {
                                    row["f08"] = 综合折旧生均流动运转值_分母 == 0 ? -999999 : Math.Round(综合折旧生均流动运转值_分子 / 综合折旧生均流动运转值_分母, 2, MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    row["f23"] = 综合折旧生均流动运转值_分母 == 0 ? -999999 : Math.Round(综合折旧生均流动运转值_分子 / 综合折旧生均流动运转值_分母, 2, MidpointRounding.AwayFromZero);
                                }
                                break;
                            case "18"://军事高等学校
                                if (Fubiao)
                                {
                                    row["f09"] = 综合折旧生均流动运转值_分母 == 0 ? -999999 : Math.Round(综合折旧生均流动运转值_分子 / 综合折旧生均流动运转值_分母, 2, MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    row["f26"] = 综合折旧生均流动运转值_分母 == 0 ? -999999 : Math.Round(综合折旧生均流动运转值_分子 / 综合折旧生均流动运转值_分母, 2, MidpointRounding.AwayFromZero);
                                }
                                break;
                            case "19"://民办高等学校
                                if (Fubiao)
                                {
                                    row["f10"] = 综合折旧生均流动运转值_分母 == 0 ? -999999 : Math.Round(综合折旧生均流动运转值_分子 / 综合折旧生均流动运转值_分母, 2, MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    row["f29"] = 综合折旧生均流动运转值_分母 == 0 ? -999999 : Math.Round(综合折旧生均流动运转值_分子 / 综合折旧生均流动运转值_分母, 2, MidpointRounding.AwayFromZero);
                                }
                                break;
                            case "22"://成人高等学校
                                if (Fubiao)
                                {
                                    row["f11"] = 综合折旧生均流动运转值_分母 == 0 ? -999999 : Math.Round(综合折旧生均流动运转值_分子 / 综合折旧生均流动运转值_分母, 2, MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    row["f32"] = 综合折旧生均流动运转值_分母 == 0 ? -999999 : Math.Round(综合折旧生均流动运转值_分子 / 综合折旧生均流动运转值_分母, 2, MidpointRounding.AwayFromZero);
                                }
                                break;
                            case "23"://广播电视大学
                                if (Fubiao)
                                {
                                    row["f12"] = 综合折旧生均流动运转值_分母 == 0 ? -999999 : Math.Round(综合折旧生均流动运转值_分子 / 综合折旧生均流动运转值_分母, 2, MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    row["f35"] = 综合折旧生均流动运转值_分母 == 0 ? -999999 : Math.Round(综合折旧生均流动运转值_分子 / 综合折旧生均流动运转值_分母, 2, MidpointRounding.AwayFromZero);
                                }
                                break;
                            case "28"://中等职业(技术)学校
                                if (Fubiao)
                                {
                                    row["f13"] = 综合折旧生均流动运转值_分母 == 0 ? -999999 : Math.Round(综合折旧生均流动运转值_分子 / 综合折旧生均流动运转值_分母, 2, MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    row["f38"] = 综合折旧生均流动运转值_分母 == 0 ? -999999 : Math.Round(综合折旧生均流动运转值_分子 / 综合折旧生均流动运转值_分母, 2, MidpointRounding.AwayFromZero);
                                }
                                break;
                            case "29":
                                if (Fubiao)
                                {
                                    row["f14"] = 综合折旧生均流动运转值_分母 == 0 ? -999999 : Math.Round(综合折旧生均流动运转值_分子 / 综合折旧生均流动运转值_分母, 2, MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    row["f41"] = 综合折旧生均流动运转值_分母 == 0 ? -999999 : Math.Round(综合折旧生均流动运转值_分子 / 综合折旧生均流动运转值_分母, 2, MidpointRounding.AwayFromZero);
                                }
                                break;
                            default:
                                // An unlisted code ends the loop with false. Columns already
                                // written to row stay there, and the caller stops filling.
                                return false;
                        }
                    }
                }
                // Also reached when a query returned no rows, leaving the row's columns unset.
                return true;
            }
            catch(Exception ex)
            {
                log.Error("分析表10的GetDataJYBandlevel出错！", ex);
                return false;
            }
        }
    }
}
