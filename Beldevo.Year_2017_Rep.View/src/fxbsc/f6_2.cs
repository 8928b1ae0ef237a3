/*
 * Builds the f6_2 analysis table. For each of fifteen xuhao lines, it computes the ratio of an
 * enrolment count (z13 + z14, from the table named by var_z4jc_1_var) to a weighted birth figure
 * (from z16, z17, z20 and z21 in the table named by var_z5_1_var). GetFXBData creates the
 * DataTable, hands it to the appendix builder (Fubiao) or the main builder, and stores it in
 * DataSave only when the builder returns true. Each builder makes rows tagged with dqdm, levelnum
 * and an lsjbdm code. GetDataLevel then picks a query from xzhz, DQDM, a flag and a remark, and
 * passes both result tables to GetData, which writes the ratio columns. Inherited helpers are
 * called around that step, and every method logs exceptions and reports failure by returning
 * false.
 */
using Beldevo.Year_2017_Rep.FormulaService;
using IxvoLia.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Beldevo.Year_2017_Rep.Common;
using System.Windows;
using IxvoLia.Configuration;
namespace Beldevo.Year_2017_Rep.View.fxbsc
{
    /// <summary>
    /// All the inputs the builders read are inherited: DQDM, LevelNumber, xzhz, Fubiao, Num,
    /// DQDM_list, dalfxb and the two table-name variables. The class keeps no state of its own
    /// apart from the suffix constant.
    /// </summary>
    public class f6_2 : FXBBase
    {
        // The key suffix of a table built for no school kind, as the other analysis tables write it (the saver
        // names the file by the part before '$').
        private const string TableName_Expand = "$empty";

        /// <summary>
        /// Passes every setting straight to FXBBase; this class adds no setup of its own.
        /// </summary>
        public f6_2(string dqdm, string dqmc, int levelnumber, int num, int numlastyear, string tablenamelastyear, string tablename, string schooldif, bool fubiao)
            : base(dqdm, dqmc, levelnumber, num, numlastyear, tablenamelastyear, tablename, schooldif, fubiao)
        {

        }

        /// <summary>
        /// The table is created and saved under the same key, Tablename plus the suffix. A false
        /// from either builder returns before DataSave.Add, so a partly filled table is not saved,
        /// and an exception is logged and also returns false.
        /// </summary>
        public override bool GetFXBData()
        {
            try
            {
                //新建分析表DT
                DataTable dt = null;
                CreateTable(this.Tablename + TableName_Expand, this.Num, out dt);
                // Fubiao selects the appendix layout (columns f01 to f14) over the main layout
                // (f02 to f41 in steps of three). GetData makes the same choice again for each
                // column it writes.
                if (Fubiao)
                {
                    if (!GetFXbDataf6_2f(ref dt))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!GetFXbDataf6_2(ref dt))
                    {
                        return false;
                    }
                }
                // Reached only after the chosen builder has added all its rows to dt.
                DataSave.Add(this.Tablename + TableName_Expand, dt);
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表f6_2," + "GetFXBData 方法出错", ex);
                return false;
            }
        }

        /// <summary>
        /// 分析表f6_2（非附表）
        /// </summary>
        /// <param name="fxbdt">分析表的DataTable</param>
        /// <returns>成功返回true,失败返回false</returns>
        private bool GetFXbDataf6_2(ref DataTable fxbdt)
        {

            // Builds the main-layout rows. At DQDM "00" without xzhz, it makes three rows: the
            // total with lsjbdm 2 and two more with lsjbdm 0 and 1. Otherwise it makes one row
            // with lsjbdm 3, or 2 when xzhz is set at "00". Each row is then filled in this order:
            // last year's data, the level query, GetDataInTable and CompleteRow.
            try
            {
                DataRow row = fxbdt.NewRow();
                // Every row, extra ones included, carries the area code and LevelNumber so they
                // can be told apart only by lsjbdm.
                row["dqdm"] = DQDM;
                row["levelnum"] = LevelNumber;
                DataRow row_cdjt = null;
                DataRow row_ygjt = null;

                // The lsjbdm codes set here (0, 1, 2) are the same numbers later passed as remark
                // to GetDataLevel for these rows. GetDataLevel then passes them on as the last
                // query argument.
                if (DQDM == "00" && (!xzhz))
                {
                    row["lsjbdm"] = 2;

                    row_cdjt = fxbdt.NewRow();
                    row_cdjt["dqdm"] = DQDM;
                    row_cdjt["levelnum"] = LevelNumber;
                    row_cdjt["lsjbdm"] = 0;


                    row_ygjt = fxbdt.NewRow();
                    row_ygjt["dqdm"] = DQDM;
                    row_ygjt["levelnum"] = LevelNumber;
                    row_ygjt["lsjbdm"] = 1;

                }
                else
                {
                    row["lsjbdm"] = 3;
                }
                // With xzhz at "00", the else branch above gave the row lsjbdm 3, so it is reset
                // to 2 here before the row is filled from last year's data.
                if (xzhz && DQDM == "00")
                {
                    row["lsjbdm"] = 2;
                    GetDataFromLastYear(row);
                }
                else if (DQDM == "00")
                {
                    // Only this branch touches the two extra rows; they exist only when DQDM is
                    // "00" and xzhz is off.
                    GetDataFromLastYear(row);
                    GetDataFromLastYear(row_cdjt);
                    GetDataFromLastYear(row_ygjt);
                }
                else
                {
                    GetDataFromLastYear(row);
                }

                #region 根据分析表的层次(当前/同级/平均),分别给DataRow赋值
                // LevelNumber -1 builds the per-kind rows, while 0, 1 and 2 run one query with
                // flag true. Any other LevelNumber runs no level query, but the row still goes
                // through GetDataInTable and CompleteRow and is added.
                switch (LevelNumber)
                {
                    case -1:
                        if (!xzhz)
                        {
                            // The extra rows are added before the total row, so the table holds
                            // lsjbdm 0, then 1, then 2. Because they are added before they are
                            // filled, a failure below leaves them in the table, but GetFXBData
                            // then does not save it.
                            fxbdt.Rows.Add(row_cdjt);
                            fxbdt.Rows.Add(row_ygjt);

                            // flag false selects the summed query, and remark chooses its last
                            // argument (2 for the total row, 0 and 1 for the extras).
                            if (!GetDataLevel(row, false, 2))
                            {
                                return false;
                            }
                            if (!GetDataLevel(row_cdjt, false, 0))
                            {
                                return false;
                            }
                            if (!GetDataLevel(row_ygjt, false, 1))
                            {
                                return false;
                            }

                            // The extra rows are finished inside this branch because only case -1
                            // adds them to the table. In cases 0 to 2 at "00", they are built and
                            // filled from last year's data but never added.
                            GetDataInTable(row_cdjt);
                            CompleteRow(row_cdjt, Num);
                            GetDataInTable(row_ygjt);
                            CompleteRow(row_ygjt, Num);
                        }
                        else
                        {
                            // With xzhz set, GetDataLevel reads neither flag nor remark, so this
                            // call depends only on DQDM.
                            if (!GetDataLevel(row, false, 2))
                            {
                                return false;
                            }
                        }
                        break;
                    case 0://同级
                    case 1://平均
                    case 2://当前
                        // Without xzhz, flag true fetches unsummed columns with last argument 2,
                        // and remark 3 is not read on that path.
                        if (!GetDataLevel(row, true, 3))
                        {
                            return false;
                        }
                        break;
                }
                #endregion 根据分析表的层次(当前/同级/平均),分别给DataRow赋值
                // The total row is finished and appended after any extra rows, so it is always the
                // last row of the table.
                GetDataInTable(row);

                //调用完GetDataLevel后，已赋值，再计算不计算的值
                CompleteRow(row, Num);
                //将DataRow赋值加入DataTable中
                fxbdt.Rows.Add(row);
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表f6_2," + "【GetFXBDataf6_2 】方法出错", ex);
                return false;
            }
        }
        /// <summary>
        /// 分析表f6_2(附表)
        /// </summary>
        /// <param name="fxbdt">分析表的DataTable</param>
        /// <returns>成功返回true,失败返回false</returns>
        private bool GetFXbDataf6_2f(ref DataTable fxbdt)
        {
            // Builds the appendix-layout rows. Unlike the main builder, it calls neither
            // GetDataFromLastYear nor GetDataInTable, so each row gets only the level query and
            // CompleteRow. The single row starts with lsjbdm 3, or 2 at "00" without xzhz.
            try
            {
                DataRow row = fxbdt.NewRow();
                row["dqdm"] = DQDM;
                row["levelnum"] = LevelNumber;
                row["lsjbdm"] = 3;
                if (DQDM == "00" && (!xzhz))
                {
                    row["lsjbdm"] = 2;
                }

                switch (LevelNumber)
                {
                    case -1:
                        // In case -1 without xzhz, the extra rows are built here whatever DQDM is,
                        // and the total row is set to lsjbdm 2 for every area code.
                        if (!xzhz)
                        {
                            row["lsjbdm"] = 2;
                            DataRow row_cdjt = fxbdt.NewRow();
                            row_cdjt["dqdm"] = DQDM;
                            row_cdjt["levelnum"] = LevelNumber;
                            row_cdjt["lsjbdm"] = 0;
                            // Each extra row is added to the table as soon as it is built, ahead
                            // of the total row, so a later failure leaves it in place.
                            fxbdt.Rows.Add(row_cdjt);

                            DataRow row_ygjt = fxbdt.NewRow();
                            row_ygjt["dqdm"] = DQDM;
                            row_ygjt["levelnum"] = LevelNumber;
                            row_ygjt["lsjbdm"] = 1;
                            fxbdt.Rows.Add(row_ygjt);

                            if (!GetDataLevel(row, false, 2))
                            {
                                return false;
                            }
                            if (!GetDataLevel(row_cdjt, false, 0))
                            {
                                return false;
                            }
                            if (!GetDataLevel(row_ygjt, false, 1))
                            {
                                return false;
                            }
                            CompleteRow(row_cdjt, Num);
                            CompleteRow(row_ygjt, Num);
                        }
                        else
                        {
                            // This branch runs only when xzhz is set, and GetDataLevel's xzhz path
                            // reads neither flag nor remark. The 4 here therefore selects the same
                            // query as the 2 used by the main builder.
                            if (!GetDataLevel(row, false, 4))
                            {
                                return false;
                            }
                        }
                        break;
                    case 0://同级
                    case 1://平均
                    case 2://当前
                        if (!GetDataLevel(row, true, 3))
                        {
                            return false;
                        }
                        break;
                }
                // In every branch, the total row is completed and appended last.
                CompleteRow(row, Num);
                fxbdt.Rows.Add(row);
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表f6_2," + "【GetFXBDataf6_2f】方法出错", ex);
                return false;
            }
        }

        /// <summary>
        /// 获取相关表的数据
        /// </summary>
        /// <param name="row"></param>
        /// <param name="flag"></param>
        /// <param name="remark"></param>
        /// <returns></returns>
        private bool GetDataLevel(DataRow row, bool flag, int remark)
        {
            // Picks the query for the fifteen xuhao lines by checking xzhz first: for "00" it sums
            // over DQDM_list, and for one area it takes plain columns. Next it checks flag true
            // (plain columns, last argument 2), then remark 0 or 1, and treats every other remark
            // as 2. The summed variants alias each sum back to its column name, so GetData reads
            // z13, z14, z16, z17, z20 and z21 the same way from either kind of result.
            try
            {
                #region 查询数据
                // These fifteen codes are exactly the cases GetData handles. A result row with any
                // other xuhao makes GetData return false, so this list and that switch must change
                // together.
                List<string> xuhaoList = new List<string>();
                xuhaoList.Add("3");
                xuhaoList.Add("4");
                xuhaoList.Add("5");
                xuhaoList.Add("8");
                xuhaoList.Add("9");
                xuhaoList.Add("10");
                xuhaoList.Add("12");
                xuhaoList.Add("16");
                xuhaoList.Add("17");
                xuhaoList.Add("18");
                xuhaoList.Add("19");
                xuhaoList.Add("22");
                xuhaoList.Add("23");
                xuhaoList.Add("28");
                xuhaoList.Add("29");

                DataTable dt4jc_1 = null;
                DataTable dt5_1 = null;
                if (xzhz)
                {
                    if (DQDM == "00")
                    {
                        // DQDM_list is passed instead of DQDM, so each sum runs over a list of
                        // area codes rather than one.
                        dt4jc_1 = dalfxb.SelectDataMulLine(var_z4jc_1_var, "sum(z13) as z13 ,xuhao,sum(z14) as z14 ", DQDM_list, xuhaoList);
                        dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z16) as z16,sum(z17) as z17,sum(z20) as z20,sum(z21) as z21", DQDM_list, xuhaoList);
                    }
                    else
                    {
                        // For a single area under xzhz the columns are not summed, so the query
                        // must already give one row per xuhao for GetData to pair them.
                        dt4jc_1 = dalfxb.SelectDataMulLine(var_z4jc_1_var, "xuhao,z13,z14", DQDM, xuhaoList);
                        dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,z16,z17,z20,z21", DQDM, xuhaoList);
                    }
                }
                else
                {
                    //层次 同级 平均
                    if (flag)
                    {
                        // Uses the same last argument 2 as the remark-2 branch below, but fetches
                        // the columns unsummed.
                        dt4jc_1 = dalfxb.SelectDataMulLine(var_z4jc_1_var, "xuhao,z13,z14", DQDM, xuhaoList, 2);
                        dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,z16,z17,z20,z21", DQDM, xuhaoList, 2);
                    }
                    else
                    {
                        if (remark == 0)
                        {
                            // Remark 0 and remark 1 differ only in the last argument, which
                            // matches the lsjbdm of the extra row being filled.
                            dt4jc_1 = dalfxb.SelectDataMulLine(var_z4jc_1_var, "sum(z13) as z13 ,xuhao,sum(z14) as z14 ", DQDM, xuhaoList, 0);
                            dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z16) as z16,sum(z17) as z17,sum(z20) as z20,sum(z21) as z21", DQDM, xuhaoList, 0);
                        }
                        else if (remark == 1)
                        {
                            dt4jc_1 = dalfxb.SelectDataMulLine(var_z4jc_1_var, "sum(z13) as z13 ,xuhao,sum(z14) as z14 ", DQDM, xuhaoList, 1);
                            dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z16) as z16,sum(z17) as z17,sum(z20) as z20,sum(z21) as z21", DQDM, xuhaoList, 1);
                        }
                        else
                        {
                            // Every remark other than 0 and 1 lands here.
                            dt4jc_1 = dalfxb.SelectDataMulLine(var_z4jc_1_var, "sum(z13) as z13 ,xuhao,sum(z14) as z14 ", DQDM, xuhaoList, 2);
                            dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z16) as z16,sum(z17) as z17,sum(z20) as z20,sum(z21) as z21", DQDM, xuhaoList, 2);
                        }
                    }
                }

                #endregion 查询数据
                //调用GetData()方法将数据放入DataTable
                return GetData(dt4jc_1, dt5_1, row);
            }
            catch (Exception ex)
            {
                log.Error("分析表f6_2," + "【GetFXBDataLevel】方法出错", ex);
                return false;
            }
        }

        /// <summary>
        /// 根据查询出来的结果赋值(非附表与附表合并)
        /// </summary>
        /// <param name="dt4jc_1">在校生数据</param>
        /// <param name="dt5_1">出生人口数据</param>
        /// <param name="row">存放结果的DataRow</param>
        /// <returns></returns>
        private bool GetData(DataTable dt4jc_1, DataTable dt5_1, DataRow row)
        {
            // Walks the two result tables side by side, pairing row i of one with row i of the
            // other. For each xuhao it writes (z13 + z14) divided by the birth figure, rounded to
            // two places away from zero, into a column chosen by xuhao and layout. Xuhao 9, 10 and
            // 12 are also accumulated for one combined ratio written after the loop.
            try
            {
                // These accumulators collect only xuhao 9, 10 and 12: the _1/_3 pairs hold z13 and
                // z14, and f11_3, f17_3 and f20_3 hold the birth figures. Their names do not name
                // the columns that are written.
                double f02_1 = 0.0;
                double f02_3 = 0.0;
                double f05_1 = 0.0;
                double f05_3 = 0.0;
                double f08_1 = 0.0;
                double f08_3 = 0.0;
                double f41_1 = 0.0;
                double f41_3 = 0.0;
                double f11_3 = 0.0;
                double f17_3 = 0.0;
                double f20_3 = 0.0;
                double z14 = 0.0;
                double z13 = 0.0;
                double z16 = 0.0;
                double z17 = 0.0;
                double z20 = 0.0;
                double z21 = 0.0;
                double household_birth = 0.0;
                string xuhaov = string.Empty;

                // Both tables must be non-null and dt5_1 must have rows. Otherwise the loop is
                // skipped, no per-line ratio is written and the method still returns true.
                if (dt5_1 != null && dt5_1.Rows.Count > 0 && dt4jc_1 != null && dt5_1.Rows.Count > 0)
                {
                    #region 保证所有lsjb2中查询出来的人口数值赋到 Z5/1 表中
                    // When the row counts differ, nothing is written and the result is still true.
                    // Only a misaligned or unknown xuhao returns false.
                    if (dt5_1.Rows.Count == dt4jc_1.Rows.Count)
                    {
                        for (int i = 0; i < dt4jc_1.Rows.Count; i++)
                        {
                            xuhaov = dt5_1.Rows[i]["xuhao"].ToString();
                            // GetXuHao returns -1 only when dt4jc_1 row i has the same xuhao as
                            // dt5_1 row i. Any other return, a found index or 0 for no match,
                            // stops the method with false, so both queries must list the lines in
                            // the same order.
                            int index = GetXuHao(i, dt4jc_1, xuhaov);
                            if (index != -1)
                            {
                                return false;
                            }
                            // A blank cell reads as 0. Any other text must parse as a double, or
                            // the exception handler logs it and returns false.
                            z14 = dt4jc_1.Rows[i]["z14"].ToString().Trim() == "" ? 0 : double.Parse(dt4jc_1.Rows[i]["z14"].ToString());
                            z13 = dt4jc_1.Rows[i]["z13"].ToString().Trim() == "" ? 0 : double.Parse(dt4jc_1.Rows[i]["z13"].ToString());
                            z16 = dt5_1.Rows[i]["z16"].ToString().Trim() == "" ? 0 : double.Parse(dt5_1.Rows[i]["z16"].ToString());
                            z17 = dt5_1.Rows[i]["z17"].ToString().Trim() == "" ? 0 : double.Parse(dt5_1.Rows[i]["z17"].ToString());
                            z20 = dt5_1.Rows[i]["z20"].ToString().Trim() == "" ? 0 : double.Parse(dt5_1.Rows[i]["z20"].ToString());
                            z21 = dt5_1.Rows[i]["z21"].ToString().Trim() == "" ? 0 : double.Parse(dt5_1.Rows[i]["z21"].ToString());
                            // Weights the differences z16 - z17 and z20 - z21 by 8 and 4, then
                            // divides by 12. For example, z16 120, z17 30, z20 60 and z21 12 give
                            // (8 × 90 + 4 × 48) / 12 = 912 / 12 = 76, and with z13 + z14 = 152 the
                            // ratio written is 2.00.
                            household_birth = (8 * (z16 - z17) + 4 * (z20 - z21)) / 12;
                            // In the appendix layout, xuhao 3, 4, 5 and 8 write f01 to f04, and
                            // 10, 16, 17, 18, 19, 22, 23, 28 and 29 write f06 to f14, leaving f05
                            // for the combined ratio. In the main layout the same lines write f02,
                            // f05, f08, f11, f17, f20 and on in steps of three to f41, with f14
                            // for the combined ratio.
                            switch (xuhaov)
                            {
                                case "3":
                                    // Only xuhao 3 also checks the enrolment sum. A sum of zero or
                                    // less writes -999999 even when the birth figure is not zero,
                                    // where the other lines would write 0.
                                    if (z13 + z14 > 0)
                                    {
                                        if (this.Fubiao)
                                        {
                                            // A zero birth figure writes -999999 instead of
                                            // dividing, while a negative one still divides and
                                            // gives a negative ratio.
                                            row["f01"] = (household_birth == 0 ? -999999d : Math.Round((z13 + z14) / household_birth, 2, MidpointRounding.AwayFromZero));
                                        }
                                        else
                                        {
                                            row["f02"] = (household_birth == 0 ? -999999d : Math.Round((z13 + z14) / household_birth, 2, MidpointRounding.AwayFromZero));
                                        }
                                    }
                                    else
                                    {
                                        if (this.Fubiao)
                                        {
                                            row["f01"] = -999999d;
                                        }
                                        else
                                        {
                                            row["f02"] = -999999d;
                                        }
                                    }
                                    break;
                                case "4":
                                    if (this.Fubiao)
                                    {
                                        row["f02"] = (household_birth == 0 ? -999999d : Math.Round((z13 + z14) / household_birth, 2, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        row["f05"] = (household_birth == 0 ? -999999d : Math.Round((z13 + z14) / household_birth, 2, MidpointRounding.AwayFromZero));
                                    }
                                    break;
                                case "5":
                                    if (this.Fubiao)
                                    {
                                        row["f03"] = (household_birth == 0 ? -999999d : Math.Round((z13 + z14) / household_birth, 2, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        row["f08"] = (household_birth == 0 ? -999999d : Math.Round((z13 + z14) / household_birth, 2, MidpointRounding.AwayFromZero));
                                    }
                                    break;
                                case "8":
                                    if (this.Fubiao)
                                    {
                                        row["f04"] = (household_birth == 0 ? -999999d : Math.Round((z13 + z14) / household_birth, 2, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        row["f11"] = (household_birth == 0 ? -999999d : Math.Round((z13 + z14) / household_birth, 2, MidpointRounding.AwayFromZero));
                                    }
                                    break;
                                case "9":
                                    // Xuhao 9 writes no column itself; its counts and birth figure
                                    // only feed the combined ratio after the loop.
                                    f02_1 = z13;
                                    f02_3 = z14;
                                    f11_3 = household_birth;
                                    break;
                                case "10":
                                    // Xuhao 10 both feeds the combined ratio and writes its own
                                    // ratio column.
                                    f05_1 = z13;
                                    f05_3 = z14;
                                    f17_3 = household_birth;
                                    if (this.Fubiao)
                                    {
                                        row["f06"] = (household_birth == 0 ? -999999d : Math.Round((z13 + z14) / household_birth, 2, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        row["f17"] = (household_birth == 0 ? -999999d : Math.Round((z13 + z14) / household_birth, 2, MidpointRounding.AwayFromZero));
                                    }
                                    break;
                                case "12":
                                    // Like xuhao 9, xuhao 12 only feeds the combined ratio.
                                    f08_1 = z13;
                                    f08_3 = z14;
                                    f20_3 = household_birth;
                                    break;
                                case "16":
                                    if (this.Fubiao)
                                    {
                                        row["f07"] = (household_birth == 0 ? -999999d : Math.Round((z13 + z14) / household_birth, 2, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        row["f20"] = (household_birth == 0 ? -999999d : Math.Round((z13 + z14) / household_birth, 2, MidpointRounding.AwayFromZero));
                                    }
                                    break;
                                case "17":
                                    if (this.Fubiao)
                                    {
                                        row["f08"] = (household_birth == 0 ? -999999d : Math.Round((z13 + z14) / household_birth, 2, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        row["f23"] = (household_birth == 0 ? -999999d : Math.Round((z13 + z14) / household_birth, 2, MidpointRounding.AwayFromZero));
                                    }
                                    break;
                                case "18":
                                    if (this.Fubiao)
                                    {
                                        row["f09"] = (household_birth == 0 ? -999999d : Math.Round((z13 + z14) / household_birth, 2, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        row["f26"] = (household_birth == 0 ? -999999d : Math.Round((z13 + z14) / household_birth, 2, MidpointRounding.AwayFromZero));
                                    }
                                    break;
                                case "19":
                                    if (this.Fubiao)
                                    {
                                        row["f10"] = (household_birth == 0 ? -999999d : Math.Round((z13 + z14) / household_birth, 2, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        row["f29"] = (household_birth == 0 ? -999999d : Math.Round((z13 + z14) / household_birth, 2, MidpointRounding.AwayFromZero));
                                    }
                                    break;
                                case "22":
                                    if (this.Fubiao)
                                    {
                                        row["f11"] = (household_birth == 0 ? -999999d : Math.Round((z13 + z14) / household_birth, 2, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        row["f32"] = (household_birth == 0 ? -999999d : Math.Round((z13 + z14) / household_birth, 2, MidpointRounding.AwayFromZero));
                                    }
                                    break;
                                case "23":
                                    if (this.Fubiao)
                                    {
                                        row["f12"] = (household_birth == 0 ? -999999d : Math.Round((z13 + z14) / household_birth, 2, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        row["f35"] = (household_birth == 0 ? -999999d : Math.Round((z13 + z14) / household_birth, 2, MidpointRounding.AwayFromZero));
                                    }
                                    break;
                                case "28":
                                    if (this.Fubiao)
                                    {
                                        row["f13"] = (household_birth == 0 ? -999999d : Math.Round((z13 + z14) / household_birth, 2, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        row["f38"] = (household_birth == 0 ? -999999d : Math.Round((z13 + z14) / household_birth, 2, MidpointRounding.AwayFromZero));
                                    }
                                    break;
                                case "29":
                                    if (this.Fubiao)
                                    {
                                        row["f14"] = (household_birth == 0 ? -999999d : Math.Round((z13 + z14) / household_birth, 2, MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        row["f41"] = (household_birth == 0 ? -999999d : Math.Round((z13 + z14) / household_birth, 2, MidpointRounding.AwayFromZero));
                                    }
                                    break;
                                // Any xuhao outside the fifteen requested stops the method with
                                // false. Columns already written for earlier lines stay in the
                                // row.
                                default:
                                    return false;

                            }
                        }
                    }
                    #endregion 保证所有lsjb2中查询出来的人口数值赋到 Z5/1 表中
                }

                #region 半文盲
                // The combined ratio is summed counts over summed birth figures for xuhao 9, 10
                // and 12. For example, counts 50, 50 and 20 with birth figures 25, 25 and 20 give
                // 120 / 70 = 1.714..., which is written as 1.71.
                f41_3 = f11_3 + f17_3 + f20_3;
                f41_1 = f02_1 + f02_3 + f05_1 + f05_3 + f08_1 + f08_3;
                // The combined ratio is written only when both sums are positive. Otherwise the
                // column is left as it was, with no -999999 marker, unlike the per-line ratios.
                if (f41_3 > 0 && f41_1 > 0)
                {
                    if (this.Fubiao)
                    {
                        row["f05"] = Math.Round(((double)f41_1 / (double)f41_3), 2, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        row["f14"] = Math.Round(((double)f41_1 / (double)f41_3), 2, MidpointRounding.AwayFromZero);
                    }
                }
                #endregion

                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表生成公式f6_2中的GetData方法中出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// Returns -1 when row i's xuhao equals No. Otherwise it scans from the top and returns the
        /// first matching index, setting k past the end to stop the loop, or 0 when nothing
        /// matches.
        /// </summary>
        private int GetXuHao(int i, DataTable dt, string No)
        {
            // The comparison is on ToString text, so "3" and "03" count as different codes.
            string s = dt.Rows[i]["xuhao"].ToString();
            if (s != No)
            {
                int j = 0;
                for (int k = 0; k < dt.Rows.Count; k++)
                {
                    string s1 = dt.Rows[k]["xuhao"].ToString();
                    if (s1 == No)
                    {
                        j = k;
                        k = dt.Rows.Count + 1;
                    }
                }
                return j;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// 获取相关表的数据
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool GetDataLevel_XZHZ(DataRow row)
        {
            // Runs the same summed query as GetDataLevel's xzhz branch for "00", summing over
            // DQDM_list for the fifteen lines, and hands the results to GetData. It reads no flag,
            // remark or single DQDM.
            try
            {
                #region 查询数据
                List<string> xuhaoList = new List<string>();
                xuhaoList.Add("3"); xuhaoList.Add("4"); xuhaoList.Add("5"); xuhaoList.Add("8"); xuhaoList.Add("9");
                xuhaoList.Add("10"); xuhaoList.Add("12"); xuhaoList.Add("16"); xuhaoList.Add("17"); xuhaoList.Add("18");
                xuhaoList.Add("19"); xuhaoList.Add("22"); xuhaoList.Add("23"); xuhaoList.Add("28"); xuhaoList.Add("29");

                DataTable dt4jc_1 = null;
                DataTable dt5_1 = null;
                dt4jc_1 = dalfxb.SelectDataMulLine(var_z4jc_1_var, "sum(z13) as z13 ,xuhao,sum(z14) as z14 ", DQDM_list, xuhaoList);
                dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z16) as z16,sum(z17) as z17,xuhao,sum(z20) as z20,sum(z21) as z21", DQDM_list, xuhaoList);
                #endregion 查询数据
                //调用GetData()方法将数据放入DataTable
                return GetData(dt4jc_1, dt5_1, row);
            }
            catch (Exception ex)
            {
                log.Error("分析表f6_2," + "【GetDataLevel_XZHZ】方法出错", ex);
                return false;
            }
        }
    }
}
