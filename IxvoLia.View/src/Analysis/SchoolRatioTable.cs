/*
 * Builds analysis table 6.2, which holds ratios of the z14 plus z13 counts from one source table
 * to a weighted value made from z16, z17, z20 and z21 of a second source table, with one ratio per
 * school-type code. GetFXBData creates an empty table. Either the main-table filler or the
 * subsidiary-table filler then adds one or three rows, and GetFXBData stores the result in
 * DataSave. Each filler calls GetDataLevel for each row. GetDataLevel picks a query from the xzhz
 * flag, the region code and the stage, then passes both result tables to GetData, which writes
 * rounded ratios into the row's f-columns. The Fubiao flag decides the column layout throughout,
 * and exceptions are logged and returned as false.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace IxvoLia.View.Analysis
{
    /// <summary>
    /// 【分析表-6.2】
    /// </summary>
    public class SchoolRatioTable : FXBBase
    {
        /// <summary>
        /// Passes every argument unchanged to FXBBase; the class declares no state of its own.
        /// </summary>
        public SchoolRatioTable(string dqdm, string dqmc, int levelnumber, int num, int numlastyear, string tablenamelastyear, string tablename, string schooldif, bool fubiao)
            : base(dqdm, dqmc, levelnumber, num, numlastyear, tablenamelastyear, tablename, schooldif, fubiao) { }

        /// <summary>
        /// 获取分析表中的数据
        /// </summary>
        /// <returns></returns>
        public override bool GetFXBData()
        {
            try
            {
                DataTable fxbdt = null;
                // CreateTable returns the new table through its out parameter; the same Tablename
                // plus "$empty" key is used again when the filled table is saved.
                CreateTable(Tablename + "$empty", Num, out fxbdt);
                // Fubiao picks the subsidiary layout, which writes consecutive columns f01, f02,
                // f03, or the main layout, which steps by three columns: f02, f05, f08. Both
                // fillers report failure by returning false instead of throwing.
                if (Fubiao)//附表
                {
                    if (!GetFXbDataf6_2f(ref fxbdt))
                    {
                        return false;
                    }
                }
                else
                {//主表
                    if (!GetFXbDataf6_2(ref fxbdt))
                    {
                        return false;
                    }
                }
                // The table is saved only after the filler succeeds, so a false return leaves
                // DataSave unchanged by this call.
                DataSave.Add(Tablename + "$empty", fxbdt);
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表f6_2,GetFXBData 方法出错", ex);
                return false;
            }
        }


        /// <summary>
        /// 填写分析表的内容
        /// </summary>
        /// <param name="fxbdt">分析表的数据</param>
        /// <returns></returns>
        private bool GetFXbDataf6_2(ref DataTable fxbdt)
        {
            try
            {
                DataRow thisRow = fxbdt.NewRow();
                // dqdm and levelnum are set on every row, so each row identifies its own region
                // and level.
                thisRow["dqdm"] = DQDM; thisRow["levelnum"] = LevelNumber;

                // barow and sbrow are created only when DQDM is "00" and xzhz is false; the
                // LevelNumber -1 branch below that adds them depends on that having happened.
                DataRow barow = null; DataRow sbrow = null;//小学,	初中

                // With region "00" and no xzhz aggregation, the region is split into three rows
                // with lsjbdm 0, 1 and 2; otherwise one row carries lsjbdm 3.
                if (DQDM == "00" && xzhz == false)
                {
                    thisRow["lsjbdm"] = 2;//高中
                    barow = fxbdt.NewRow();
                    barow["dqdm"] = DQDM;
                    barow["levelnum"] = LevelNumber;
                    barow["lsjbdm"] = 0;//小学
                    sbrow = fxbdt.NewRow();
                    sbrow["dqdm"] = DQDM;
                    sbrow["levelnum"] = LevelNumber;
                    sbrow["lsjbdm"] = 1;//初中
                }
                else
                {
                    thisRow["lsjbdm"] = 3;//全部
                }
                // Last-year values are filled in before this year's ratios, and only when xzhz is
                // false; under xzhz no row gets last-year data.
                if (xzhz == false)
                {
                    if (DQDM == "00") //学校
                    {
                        this.GetDataFromLastYear(thisRow);
                        this.GetDataFromLastYear(barow);
                        this.GetDataFromLastYear(sbrow);
                    }
                    else
                    {
                        this.GetDataFromLastYear(thisRow);
                    }
                }

                // LevelNumber -1 computes stage-specific flow figures for each row (flag false).
                // Levels 0, 1 and 2 compute stock figures (flag true, remark 3). Any other level
                // skips the lookup, but its row is still completed and added below.
                switch (LevelNumber)
                {
                    case -1:
                        if (!xzhz)
                        {
                            // The stage rows are added before they are filled. DataRow is a
                            // reference type, so values set later still appear in the table, and
                            // this order puts them ahead of thisRow.
                            fxbdt.Rows.Add(barow);
                            fxbdt.Rows.Add(sbrow);
                            // Any failed lookup aborts the whole table: the method returns false
                            // and GetFXBData saves nothing.
                            if (!GetDataLevel(thisRow, false, 2))
                                return false;
                            if (!GetDataLevel(barow, false, 0))
                                return false;
                            if (!GetDataLevel(sbrow, false, 1))
                                return false;
                            // The stage rows get GetDataInTable and CompleteRow here because the
                            // shared calls after the switch handle only thisRow.
                            this.GetDataInTable(barow);
                            this.CompleteRow(barow, Num);
                            this.GetDataInTable(sbrow);
                            this.CompleteRow(sbrow, Num);
                        }
                        else
                        {
                            // Under xzhz only one row is filled, and GetDataLevel ignores the
                            // remark in that mode.
                            if (!GetDataLevel(thisRow, false, 2))
                                return false;
                        }
                        break;
                    case 0://乡
                    case 1://镇
                    case 2://县
                        if (!GetDataLevel(thisRow, true, 3))
                            return false;

                        break;
                }
                // These calls run at every level after the ratio columns are written, so they see
                // the values GetData produced.
                this.GetDataInTable(thisRow);
                this.CompleteRow(thisRow, Num);
                fxbdt.Rows.Add(thisRow);

                return true;
            }
            catch (Exception e)
            {
                log.Error("分析表f6_2,【GetFXBDataf6_2 】方法出错", e);
                return false;
            }
        }
        /// <summary>
        /// 填写分析表的内容
        /// </summary>
        /// <param name="fxbdt">分析表的数据</param>
        /// <returns></returns>
        private bool GetFXbDataf6_2f(ref DataTable fxbdt)
        {
            try
            {
                // Unlike the main filler, this one makes no last-year or GetDataInTable calls; its
                // rows get only ratios and CompleteRow.
                DataRow thisRow = fxbdt.NewRow();
                thisRow["dqdm"] = DQDM; thisRow["levelnum"] = LevelNumber;
                // lsjbdm defaults to 3 and becomes 2 for region "00" without xzhz; the -1 branch
                // below sets 2 again whatever DQDM is.
                thisRow["lsjbdm"] = 3;//全部
                if (DQDM == "00" && xzhz == false)
                {
                    thisRow["lsjbdm"] = 2;//高中
                }
                switch (LevelNumber)
                {
                    case -1:
                        // Here the two stage rows are always created, so for LevelNumber -1
                        // without xzhz the subsidiary layout gets rows for lsjbdm 0, 1 and 2 under
                        // any DQDM.
                        if (!xzhz)
                        {
                            thisRow["lsjbdm"] = 2;//高中
                            DataRow barow = fxbdt.NewRow();
                            barow["dqdm"] = DQDM;
                            barow["levelnum"] = LevelNumber;
                            barow["lsjbdm"] = 0;//小学
                            // The stage rows are appended before thisRow, which is added last, so
                            // the table order is 0, 1, 2.
                            fxbdt.Rows.Add(barow);
                            DataRow sbrow = fxbdt.NewRow();
                            sbrow["dqdm"] = DQDM;
                            sbrow["levelnum"] = LevelNumber;
                            sbrow["lsjbdm"] = 1;//初中
                            fxbdt.Rows.Add(sbrow);
                            if (!GetDataLevel(thisRow, false, 2))
                                return false;
                            if (!GetDataLevel(barow, false, 0))
                                return false;
                            if (!GetDataLevel(sbrow, false, 1))
                                return false;

                            this.CompleteRow(barow, Num);
                            this.CompleteRow(sbrow, Num);
                        }
                        else
                        {
                            // Remark 4 is passed, but with xzhz set GetDataLevel takes its xzhz
                            // branch and does not use the remark.
                            if (!GetDataLevel(thisRow, false, 4))
                                return false;
                        }
                        break;
                    case 0://乡
                    case 1://镇
                    case 2://县
                        if (!GetDataLevel(thisRow, true, 3))
                            return false;
                        break;
                }

                // thisRow is completed and appended last, after any stage rows added above.
                this.CompleteRow(thisRow, Num);
                fxbdt.Rows.Add(thisRow);
                return true;
            }
            catch (Exception e)
            {
                log.Error("分析表f6_2,【GetFXBDataf6_2f】方法出错", e);
                return false;
            }
        }
        /// <summary>
        /// remark
        ///不同学段调用时使用的  0 小学、1初中、2高中、3其他
        /// false流向，true存量
        /// </summary>
        /// <param name="row"></param>
        /// <param name="flag"></param>
        /// <param name="remark"></param>
        /// <returns></returns>
        private bool GetDataLevel(DataRow row, bool flag, int remark)
        {
            try
            {
                // These fifteen school-type codes are requested from both source tables. GetData
                // has a case for each code and returns false for any other, so this list and that
                // switch must change together.
                List<string> xuhaolist = new List<string>();
                xuhaolist.Add("3");
                xuhaolist.Add("4");
                xuhaolist.Add("5");
                xuhaolist.Add("8");
                xuhaolist.Add("9");
                xuhaolist.Add("10");
                xuhaolist.Add("12");
                xuhaolist.Add("16");
                xuhaolist.Add("17");
                xuhaolist.Add("18");
                xuhaolist.Add("19");
                xuhaolist.Add("22");
                xuhaolist.Add("23");
                xuhaolist.Add("28");
                xuhaolist.Add("29");
                DataTable dt4jc_1 = null;
                DataTable dt5_1 = null;
                // Branch order matters: xzhz takes precedence over flag, and flag over remark, so
                // remark chooses the query only when both are false.
                if (xzhz)//乡镇汇总时
                {
                    if (DQDM == "00")//学校
                    {
                        // Region "00" under xzhz sums over every code in DQDM_list. The sums are
                        // aliased back to z13, z14, z16 and the rest, so GetData reads the same
                        // column names in every branch.
                        dt4jc_1 = dalfxb.SelectDataMulLine(var_z4jc_1_var, "sum(z13) as z13 ,xuhao,sum(z14) as z14 ", DQDM_list, xuhaolist);
                        dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z16) as z16,sum(z17) as z17,sum(z20) as z20,sum(z21) as z21", DQDM_list, xuhaolist);
                    }
                    else
                    {
                        // A single region under xzhz reads the raw columns without summing.
                        dt4jc_1 = dalfxb.SelectDataMulLine(var_z4jc_1_var, "xuhao,z13,z14", DQDM, xuhaolist);
                        dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,z16,z17,z20,z21", DQDM, xuhaolist);
                    }
                }
                else if (flag)//教育统计表中流向的数据
                {
                    // The stock case, levels 0 to 2, reads raw columns and passes 2 as the last
                    // argument.
                    dt4jc_1 = dalfxb.SelectDataMulLine(var_z4jc_1_var, "xuhao,z13,z14", DQDM, xuhaolist, 2);
                    dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,z16,z17,z20,z21", DQDM, xuhaolist, 2);
                }
                else if (remark == 0)//小学
                {
                    // For stage rows the columns are summed and the last argument carries the
                    // stage: 0 here, 1 in the next branch, and 2 for any other remark.
                    dt4jc_1 = dalfxb.SelectDataMulLine(var_z4jc_1_var, "sum(z13) as z13 ,xuhao,sum(z14) as z14 ", DQDM, xuhaolist, 0);
                    dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z16) as z16,sum(z17) as z17,sum(z20) as z20,sum(z21) as z21", DQDM, xuhaolist, 0);
                }
                else if (remark == 1)//初中
                {
                    dt4jc_1 = dalfxb.SelectDataMulLine(var_z4jc_1_var, "sum(z13) as z13 ,xuhao,sum(z14) as z14 ", DQDM, xuhaolist, 1);
                    dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z16) as z16,sum(z17) as z17,sum(z20) as z20,sum(z21) as z21", DQDM, xuhaolist, 1);
                }
                else//所有【其他表格】
                {
                    // Any remark other than 0 or 1 lands here when flag and xzhz are both false.
                    dt4jc_1 = dalfxb.SelectDataMulLine(var_z4jc_1_var, "sum(z13) as z13 ,xuhao,sum(z14) as z14 ", DQDM, xuhaolist, 2);
                    dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z16) as z16,sum(z17) as z17,sum(z20) as z20,sum(z21) as z21", DQDM, xuhaolist, 2);
                }
                // The result is exactly GetData's, and GetData treats null or empty query results
                // as success.
                if (GetData(dt4jc_1, dt5_1, row))
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {
                log.Error("分析表f6_2,【GetFXBDataLevel】方法出错", e);
                return false;
            }
        }

        private bool GetData(DataTable dt4jc_1, DataTable dt5_1, DataRow row)
        {
            try
            {
                // The g and l pairs and the three divisor variables collect the z14, z13 and
                // weighted values of codes 9, 10 and 12. After the loop these are combined into
                // one joint ratio.
                double g1 = 0;
                double l1 = 0;
                double g2 = 0;
                double l2 = 0;
                double g3 = 0;
                double l3 = 0;
                double sjg = 0;
                double Bssds1 = 0;
                double bssds = 0;
                double Bssds2 = 0;
                double jxd_ssds = 0;
                // When this condition fails, no per-code column is written, the joint ratio is
                // skipped because its totals stay 0, and the method returns true.
                if (dt5_1 != null && dt5_1.Rows.Count > 0 && dt4jc_1 != null && dt5_1.Rows.Count > 0)
                {
                    string xuhao = string.Empty;
                    double gCZ = 0;
                    double gJZ = 0;
                    double bhfssds = 0;

                    // The two tables are paired by row index, so they must hold the same number of
                    // rows. If the counts differ, the loop is skipped, the row stays as it was,
                    // and the result is still true.
                    if (dt5_1.Rows.Count == dt4jc_1.Rows.Count)
                    {

                        for (int i = 0; i < dt4jc_1.Rows.Count; i++)
                        {
                            xuhao = dt5_1.Rows[i]["xuhao"].ToString();//
                            // GetXuHao returns -1 only when row i of dt4jc_1 has the same xuhao as
                            // row i of dt5_1. Any other result ends the method with false, so both
                            // tables must list the codes in the same order.
                            int x = GetXuHao(i, dt4jc_1, xuhao);
                            if (x != -1 || x == 0) { return false; }

                            // Empty cells count as 0, and a DBNull value also gives an empty
                            // string here. Text that double.Parse cannot read throws, and the
                            // catch below turns that into a logged false.
                            gCZ = dt4jc_1.Rows[i]["z14"].ToString().Trim() == "" ? 0 : double.Parse(dt4jc_1.Rows[i]["z14"].ToString());
                            gJZ = dt4jc_1.Rows[i]["z13"].ToString().Trim() == "" ? 0 : double.Parse(dt4jc_1.Rows[i]["z13"].ToString());
                            double gWC8 = dt5_1.Rows[i]["z16"].ToString().Trim() == "" ? 0 : double.Parse(dt5_1.Rows[i]["z16"].ToString());
                            double gWC9 = dt5_1.Rows[i]["z17"].ToString().Trim() == "" ? 0 : double.Parse(dt5_1.Rows[i]["z17"].ToString());
                            double gWC2 = dt5_1.Rows[i]["z20"].ToString().Trim() == "" ? 0 : double.Parse(dt5_1.Rows[i]["z20"].ToString());
                            double gWC3 = dt5_1.Rows[i]["z21"].ToString().Trim() == "" ? 0 : double.Parse(dt5_1.Rows[i]["z21"].ToString());

                            // The divisor weights z16 minus z17 by 8 and z20 minus z21 by 4, then
                            // divides by 12. Example: z16=120, z17=30, z20=60, z21=12 gives (8*90
                            // + 4*48)/12 = 912/12 = 76. With z14=100 and z13=52, the ratio is
                            // 152/76 = 2.00.
                            bhfssds = (8 * (gWC8 - gWC9) + 4 * (gWC2 - gWC3)) / 12;

                            // Each case writes one ratio rounded to two places, or 0 when the
                            // divisor is zero. Math.Round rounds halves to even, so 2.125 becomes
                            // 2.12. Subsidiary f05 and main f14 hold the joint ratio of codes 9,
                            // 10 and 12 instead of a single code.
                            switch (xuhao)
                            {
                                case "3":// 	.	.	六年制小学    
                                    // Only code 3 also checks the numerator: with no z13 or z14
                                    // total the column is 0 even when the divisor is non-zero. A
                                    // negative divisor is not filtered out and yields a negative
                                    // ratio.
                                    if (gCZ + gJZ > 0)
                                    {

                                        if (Fubiao)//附表
                                        {
                                            if (bhfssds != 0)
                                                row["f01"] = Math.Round((gCZ + gJZ) / bhfssds, 2);
                                            else
                                                row["f01"] = 0;
                                        }
                                        else
                                        {
                                            if (bhfssds != 0)
                                            {
                                                row["f02"] = Math.Round((gCZ + gJZ) / bhfssds, 2);
                                            }
                                            else
                                                row["f02"] = 0;
                                        }
                                    }
                                    else
                                    {
                                        if (Fubiao)//附表
                                        {
                                            row["f01"] = 0;
                                        }
                                        else
                                        {
                                            row["f02"] = 0;
                                        }
                                    }
                                    break;
                                case "4":// 	.	.	其中完小
                                    if (Fubiao)//附表
                                    {
                                        if (bhfssds != 0)
                                            row["f02"] = Math.Round((gCZ + gJZ) / bhfssds, 2);
                                        else
                                            row["f02"] = 0;
                                    }
                                    else
                                    {
                                        if (bhfssds != 0)
                                            row["f05"] = Math.Round((gCZ + gJZ) / bhfssds, 2);
                                        else
                                            row["f05"] = 0;
                                    }
                                    break;
                                case "5":// 	.	.	职业初中
                                    if (Fubiao)//附表
                                    {
                                        if (bhfssds != 0)
                                            row["f03"] = Math.Round((gCZ + gJZ) / bhfssds, 2);
                                        else
                                            row["f03"] = 0;
                                    }
                                    else
                                    {
                                        if (bhfssds != 0)
                                            row["f08"] = Math.Round((gCZ + gJZ) / bhfssds, 2);
                                        else
                                            row["f08"] = 0;
                                    }
                                    break;
                                case "8":// 	.	.	职业高中
                                    if (Fubiao)//附表
                                    {
                                        if (bhfssds != 0)
                                            row["f04"] = Math.Round((gCZ + gJZ) / bhfssds, 2);
                                        else
                                            row["f04"] = 0;
                                    }
                                    else
                                    {
                                        // In the main layout code 8 requires a positive divisor,
                                        // so a negative weighted value gives 0 here. The
                                        // subsidiary branch above divides by any non-zero value.
                                        if (bhfssds > 0)
                                            row["f11"] = Math.Round((gCZ + gJZ) / bhfssds, 2);
                                        else
                                            row["f11"] = 0;
                                    }
                                    break;
                                case "9"://（四）职业中专
                                    // Code 9 writes no column of its own; its values only feed the
                                    // joint ratio after the loop.
                                    g1 = gCZ;
                                    l1 = gJZ;
                                    Bssds1 = bhfssds;
                                    break;
                                case "10":// 	.	.	普通初中
                                    // Code 10 writes its own ratio and also contributes to the
                                    // joint ratio.
                                    g2 = gCZ;
                                    l2 = gJZ;
                                    bssds = bhfssds;
                                    if (bhfssds == 0)
                                    {
                                        if (Fubiao)//附表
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
                                        if (Fubiao)//附表
                                        {
                                            row["f06"] = Math.Round((gCZ + gJZ) / bhfssds, 2);
                                        }
                                        else
                                        {
                                            row["f17"] = Math.Round((gCZ + gJZ) / bhfssds, 2);
                                        }
                                    }
                                    break;
                                case "12":// 	.	.	教学点
                                    // Code 12, like code 9, only feeds the joint ratio.
                                    g3 = gCZ;
                                    l3 = gJZ;
                                    Bssds2 = bhfssds;
                                    break;
                                case "16":// 	.	.	九年一贯制学校
                                    if (bhfssds == 0)
                                    {
                                        if (Fubiao)//附表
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
                                        if (Fubiao)//附表
                                        {
                                            row["f07"] = Math.Round((gCZ + gJZ) / bhfssds, 2);
                                        }
                                        else
                                        {
                                            row["f20"] = Math.Round((gCZ + gJZ) / bhfssds, 2);
                                        }
                                    }
                                    break;
                                case "17":// 	.	.	十二年一贯制学校
                                    if (bhfssds == 0)
                                    {
                                        if (Fubiao)//附表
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
                                        if (Fubiao)//附表
                                        {
                                            row["f08"] = Math.Round((gCZ + gJZ) / bhfssds, 2);
                                        }
                                        else
                                        {
                                            row["f23"] = Math.Round((gCZ + gJZ) / bhfssds, 2);
                                        }
                                    }
                                    break;
                                case "18":// 	.	.	工读学校
                                    if (bhfssds == 0)
                                    {
                                        if (Fubiao)//附表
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
                                        if (Fubiao)//附表
                                        {
                                            row["f09"] = Math.Round((gCZ + gJZ) / bhfssds, 2);
                                        }
                                        else
                                        {
                                            row["f26"] = Math.Round((gCZ + gJZ) / bhfssds, 2);
                                        }
                                    }
                                    break;
                                case "19":// 	.	.	聋哑学校
                                    if (bhfssds == 0)
                                    {
                                        if (Fubiao)//附表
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
                                        if (Fubiao)//附表
                                        {
                                            row["f10"] = Math.Round((gCZ + gJZ) / bhfssds, 2);
                                        }
                                        else
                                        {
                                            row["f29"] = Math.Round((gCZ + gJZ) / bhfssds, 2);
                                        }
                                    }
                                    break;
                                case "22":	// 	.	.	特殊教育机构
                                    if (bhfssds == 0)
                                    {
                                        if (Fubiao)//附表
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
                                        if (Fubiao)//附表
                                        {
                                            row["f11"] = Math.Round((gCZ + gJZ) / bhfssds, 2);
                                        }
                                        else
                                        {
                                            row["f32"] = Math.Round((gCZ + gJZ) / bhfssds, 2);
                                        }
                                    }
                                    break;
                                case "23":// 	.	.	幼儿园（班）
                                    if (bhfssds == 0)
                                    {
                                        if (Fubiao)//附表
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
                                        if (Fubiao)//附表
                                        {
                                            row["f12"] = Math.Round((gCZ + gJZ) / bhfssds, 2);
                                        }
                                        else
                                        {
                                            row["f35"] = Math.Round((gCZ + gJZ) / bhfssds, 2);
                                        }
                                    }
                                    break;
                                case "28":// 	.	七、其中少数民族班（中职） 
                                    if (bhfssds == 0)
                                    {
                                        if (Fubiao)//附表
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
                                        if (Fubiao)//附表
                                        {
                                            row["f13"] = Math.Round((gCZ + gJZ) / bhfssds, 2);
                                        }
                                        else
                                        {
                                            row["f38"] = Math.Round((gCZ + gJZ) / bhfssds, 2);
                                        }
                                    }
                                    break;
                                case "29":// 	.	八、其中少数民族班（高中）
                                    if (bhfssds == 0)
                                    {
                                        if (Fubiao)//附表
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
                                        if (Fubiao)//附表
                                        {
                                            row["f14"] = Math.Round((gCZ + gJZ) / bhfssds, 2);
                                        }
                                        else
                                        {
                                            row["f41"] = Math.Round((gCZ + gJZ) / bhfssds, 2);
                                        }
                                    }
                                    break;
                                default:
                                    // A code outside the fifteen handled here ends the method with
                                    // false, possibly after earlier codes have already written
                                    // their columns into the row.
                                    return false;
                            }
                        }
                    }
                }
                // The joint ratio is the sum of all numerators of codes 9, 10 and 12 over the sum
                // of their divisors. Example: totals 40+60+20=120 over divisors 10+30+20=60 give
                // 2.00.
                jxd_ssds = Bssds1 + bssds + Bssds2;
                sjg = g1 + l1 + g2 + l2 + g3 + l3;

                // If either total is not positive, the joint column is not written at all instead
                // of being set to 0, so it keeps whatever the row already held.
                if (jxd_ssds > 0 && sjg > 0)
                {
                    if (Fubiao)//附表
                    {
                        row["f05"] = Math.Round(sjg / jxd_ssds, 2);
                    }
                    else
                    {
                        row["f14"] = Math.Round(sjg / jxd_ssds, 2);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                log.Error("分析表生成公式f6_2中的GetData方法中出错！", e);
                return false;
            }
        }

        /// <summary>
        /// Returns -1 when row i already has code No. Otherwise it returns the index of the first
        /// row with that code, or 0 when no row has it, which looks the same as a match at row 0.
        /// </summary>
        private int GetXuHao(int i, DataTable dt, string No)
        {
            if (dt.Rows[i]["xuhao"].ToString() != No)
            {

                int x1 = 0;
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    if (dt.Rows[j]["xuhao"].ToString() == No)
                    {
                        x1 = j;
                        // Moving j past the end stops the loop at the first match.
                        j = dt.Rows.Count + 1;
                    }
                }
                return x1;
            }
            return -1;
        }
    }
}
