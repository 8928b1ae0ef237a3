/*
 * Adds one amount, read from the IDALZb data layer on every call, to fixed columns of the rows
 * whose levelnum is -1 in a DataTable the caller already holds, changing those rows in place
 * without saving them. AddJiaoYuBuLuRu covers the z1 and z2 table families and adds the amount
 * without scaling. GetZongBiaoLuRu covers the f2_1 tables by adding one thousandth of the amount.
 * It also rebuilds the f2_2 percentage columns from sums read out of z1_fxb, with the amount added
 * to both part and total. Every guard returns quietly, so a caller cannot tell a skipped table
 * from an adjusted one.
 */
using System;
using System.Collections.Generic;
using System.Data;

using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Fxbinfor;
using IxvoLia.DataAccess.Zbinfor;
using IxvoLia.Configuration;
using IxvoLia.Model;

namespace IxvoLia.View
{
    /// <summary>
    /// National-level (dqdm "00") adjustments that add the separately entered ministry amount t to
    /// total rows (levelnum -1).
    /// </summary>
    public class JyblrHelper
    {

        /// <summary>
        /// 填写概算结论表和总表中的教育部数据和填写附表二
        /// </summary>
        public static void AddJiaoYuBuLuRu(DataTable table, string tableName, string lsjbdm, string dqdm)
        {
            //只有国家级填写
            if (string.IsNullOrEmpty(dqdm) || dqdm != "00")
            {
                return;
            }
            // A null table or an empty table name also returns at once, before the data layer is
            // touched.
            if (table == null || string.IsNullOrEmpty(tableName))
            {
                return;
            }
            // Only the total rows, those with levelnum -1, are changed; if the table has none, the
            // method ends without reading the amount.
            DataRow[] allRow = table.Select("levelnum=-1");
            if (allRow == null || allRow.Length == 0)
            {
                return;
            }
            // When no IDALZb can be resolved, the table is left as it is.
            IDALZb dalZb = DALResolver.Instance.Resolve<IDALZb>();
            if (dalZb == null)
            {
                return;
            }
            // The amount is read once and the same value goes into every chosen cell of this call;
            // with an amount of 0 every value stays the same.
            double t = dalZb.GetZ1JiaoYuBuLuRuShuJu();

            // Each table updates its own fixed columns and xuhao rows. t is added straight to the
            // value, so running this twice on one table adds it twice.
            switch (tableName.ToLower())
            {
                //z1的数据加上教育部数据
                case "z1":
                    // Rows are matched on the text of xuhao, so only the exact strings 10, 8, 3, 2
                    // and 1 qualify and a value such as "01" is skipped. Each matching row gets
                    // the amount on z05, z02, z04 and z01; for example, a z01 of 500 and an amount
                    // of 20 becomes 520.
                    foreach (DataRow r1 in allRow)
                    {
                        string xuhao = r1["xuhao"].ToString();
                        if (xuhao == "10" || xuhao == "8" || xuhao == "3" || xuhao == "2" || xuhao == "1")
                        {
                            // The cell is parsed from its text, and a DBNull cell gives an empty
                            // string, so double.Parse throws FormatException. The exception is not
                            // caught here, and columns already written on that row keep their new
                            // value.
                            r1["z05"] = double.Parse(r1["z05"].ToString()) + t;
                            r1["z02"] = double.Parse(r1["z02"].ToString()) + t;
                            r1["z04"] = double.Parse(r1["z04"].ToString()) + t;
                            r1["z01"] = double.Parse(r1["z01"].ToString()) + t;
                        }
                    }
                    break;
                // The three z2 tables share one branch; since the name was lowered first, "Z2_1"
                // and "z2_1" both land here.
                case "z2"://总概算
                case "z2_1"://学校
                case "z2_1_2"://专业学校
                    // Only applied when lsjbdm is "0" or "1".
                    if (lsjbdm == "0" || lsjbdm == "1")
                    {
                        // Unlike in GetZongBiaoLuRu, lsjbdm here is the caller's argument and
                        // applies to the whole table rather than being read per row. Only rows
                        // with xuhao 32 or 1 receive the amount, on z10, z08, z03, z02 and z01.
                        foreach (DataRow r1 in allRow)
                        {
                            string xuhao = r1["xuhao"].ToString();
                            if (xuhao == "32" || xuhao == "1")
                            {
                                r1["z10"] = double.Parse(r1["z10"].ToString()) + t;
                                r1["z08"] = double.Parse(r1["z08"].ToString()) + t;
                                r1["z03"] = double.Parse(r1["z03"].ToString()) + t;
                                r1["z02"] = double.Parse(r1["z02"].ToString()) + t;
                                r1["z01"] = double.Parse(r1["z01"].ToString()) + t;
                            }
                        }
                    }
                    break;
                // The f variants change the same five columns as the z2 branch, but on xuhao 26
                // instead of 32, plus xuhao 1; any other lsjbdm argument leaves them untouched.
                case "z2f":
                case "z2_1f":
                case "z2_1_2f":
                    //概算结论表中只有国家级拨款部分加上教育部数据
                    if (lsjbdm == "0" || lsjbdm == "1")
                    {
                        foreach (DataRow r1 in allRow)
                        {
                            string xuhao = r1["xuhao"].ToString();
                            if (xuhao == "26" || xuhao == "1")
                            {
                                r1["z10"] = double.Parse(r1["z10"].ToString()) + t;
                                r1["z08"] = double.Parse(r1["z08"].ToString()) + t;
                                r1["z03"] = double.Parse(r1["z03"].ToString()) + t;
                                r1["z02"] = double.Parse(r1["z02"].ToString()) + t;
                                r1["z01"] = double.Parse(r1["z01"].ToString()) + t;
                            }
                        }
                    }
                    // A table name outside these nine cases matches nothing, so the amount has
                    // been read but no cell changes.
                    break;
            }
        }

        /// <summary>
        /// 处理总表中相关表的f列
        /// </summary>
        public static void GetZongBiaoLuRu(DataTable table, string tableName, string dqdm)
        {
            //只有国家级填写
            if (string.IsNullOrEmpty(dqdm) || dqdm != "00")
            {
                return;
            }
            // The same guards as in AddJiaoYuBuLuRu apply, in the same order, before any
            // data-layer call.
            if (table == null || string.IsNullOrEmpty(tableName))
            {
                return;
            }
            DataRow[] allRow = table.Select("levelnum=-1");
            if (allRow == null || allRow.Length == 0)
            {
                return;
            }
            IDALZb dalZb = DALResolver.Instance.Resolve<IDALZb>();
            if (dalZb == null)
            {
                return;
            }
            // The same amount is read here as in AddJiaoYuBuLuRu. In the f2_1 tables it is divided
            // by 1000 before it is added.
            double t = dalZb.GetZ1JiaoYuBuLuRuShuJu();

            // A second data-layer interface is needed for z1_fxb. If it cannot be resolved, the
            // method returns after the amount has already been read, and nothing is changed.
            IDALFxb dalFxb = DALResolver.Instance.Resolve<IDALFxb>();
            if (dalFxb == null)
            {
                return;
            }
            // temp and allDT serve the f2_2 branches only; allDT stays null for the other table
            // names.
            double temp = 0;
            DataTable allDT = null;
            //处理f列的表名为z1_fxb
            string fxbTableName = "z1_fxb";
            // Only xuhao 1 to 3 are read from z1_fxb; xuhao 1 is the denominator row.
            List<string> xuhaos = new List<string>();
            // The list goes to SelectDataMulLine together with the region code; a result row with
            // any xuhao other than 1 to 3 would get a share computed but written nowhere.
            xuhaos.Add("1");
            xuhaos.Add("2");
            xuhaos.Add("3");

            switch (tableName.ToLower())
            {
                // Here lsjbdm is read from each row, and Convert.ToInt32 throws on a DBNull cell.
                // Rows with lsjbdm 0 or 1 get one thousandth of the amount on f02, f05 and f08, so
                // an amount of 2500 adds 2.5.
                case "f2_1":
                    for (int i = 0; i < allRow.Length; i++)
                    {
                        if (Convert.ToInt32(allRow[i]["lsjbdm"]) == 0 || Convert.ToInt32(allRow[i]["lsjbdm"]) == 1)
                        {
                            allRow[i]["f02"] = double.Parse(allRow[i]["f02"].ToString()) + t / 1000;
                            allRow[i]["f05"] = double.Parse(allRow[i]["f05"].ToString()) + t / 1000;
                            allRow[i]["f08"] = double.Parse(allRow[i]["f08"].ToString()) + t / 1000;
                        }
                    }
                    break;
                // Same rule as f2_1, but the thousandth goes to f01, f02 and f03.
                case "f2_1f":
                    for (int i = 0; i < allRow.Length; i++)
                    {
                        if (Convert.ToInt32(allRow[i]["lsjbdm"]) == 0 || Convert.ToInt32(allRow[i]["lsjbdm"]) == 1)
                        {
                            allRow[i]["f01"] = double.Parse(allRow[i]["f01"].ToString()) + t / 1000;
                            allRow[i]["f02"] = double.Parse(allRow[i]["f02"].ToString()) + t / 1000;
                            allRow[i]["f03"] = double.Parse(allRow[i]["f03"].ToString()) + t / 1000;
                        }
                    }
                    break;
                case "f2_2":
                    // The sums are fetched once and reused for every total row; the requested
                    // columns are aliased back to z01 and z02, which are the names the loop below
                    // reads.
                    allDT = dalFxb.SelectDataMulLine(fxbTableName, "xuhao,sum(z01) as z01,sum(z02) as z02", dqdm, xuhaos);
                    for (int i = 0; i < allRow.Length; i++)
                    {
                        if (Convert.ToInt32(allRow[i]["lsjbdm"]) == 0)
                        {
                            // The xuhao 1 sum row is the denominator for all three shares written
                            // to this total row.
                            DataRow[] mDR = allDT.Select("xuhao = 1");
                            // When the xuhao 1 row is missing or its sum is zero, the f columns
                            // are left unchanged.
                            if (mDR.Length > 0 && double.Parse(mDR[0]["z01"].ToString()) != 0 && allDT.Rows.Count > 0)
                            {
                                // Each sum row writes one column of the total row: xuhao 1 to f02,
                                // 2 to f05 and 3 to f08. Math.Round with two places rounds half to
                                // even, so 53.333 becomes 53.33.
                                for (int j = 0; j < allDT.Rows.Count; j++)
                                {
                                    string key = allDT.Rows[j]["xuhao"].ToString();
                                    // Share in percent, with t added to both the part and the
                                    // total. For example, a part of 30, a total of 100 and t of 50
                                    // give 80*100/150 = 53.33. xuhao 1 always comes out as 100.
                                    temp = (double.Parse(allDT.Rows[j]["z01"].ToString()) + t) * 100 / (double.Parse(mDR[0]["z01"].ToString()) + t);

                                    switch (key)
                                    {
                                        case "1":
                                            allRow[i]["f02"] = Math.Round(temp, 2);
                                            break;
                                        case "2":
                                            allRow[i]["f05"] = Math.Round(temp, 2);
                                            break;
                                        case "3":
                                            allRow[i]["f08"] = Math.Round(temp, 2);
                                            break;
                                    }
                                }

                            }
                        }
                        else if (Convert.ToInt32(allRow[i]["lsjbdm"]) == 1)
                        {
                            // lsjbdm 1 repeats the calculation on the z02 sums; for example, a z02
                            // part of 40, a z02 total of 200 and an amount of 0 give 20.
                            DataRow[] mDR = allDT.Select("xuhao = 1");

                            if (mDR.Length > 0 && double.Parse(mDR[0]["z02"].ToString()) != 0 && allDT.Rows.Count > 0)
                            {
                                for (int j = 0; j < allDT.Rows.Count; j++)
                                {
                                    string key = allDT.Rows[j]["xuhao"].ToString();
                                    temp = (double.Parse(allDT.Rows[j]["z02"].ToString()) + t) * 100 / (double.Parse(mDR[0]["z02"].ToString()) + t);

                                    switch (key)
                                    {
                                        case "1":
                                            allRow[i]["f02"] = Math.Round(temp, 2);
                                            break;
                                        case "2":
                                            allRow[i]["f05"] = Math.Round(temp, 2);
                                            break;
                                        case "3":
                                            allRow[i]["f08"] = Math.Round(temp, 2);
                                            break;
                                    }
                                }

                            }
                        }
                    }

                    break;
                case "f2_2f":
                    // f2_2f uses the same sums and the same choice between z01 and z02 by lsjbdm,
                    // but it writes the shares of xuhao 1, 2 and 3 to f01, f02 and f03.
                    allDT = dalFxb.SelectDataMulLine(fxbTableName, "xuhao,sum(z01) as z01,sum(z02) as z02", dqdm, xuhaos);
                    for (int i = 0; i < allRow.Length; i++)
                    {
                        // lsjbdm 0 takes its shares from the z01 sums and lsjbdm 1 from the z02
                        // sums; other codes are left untouched.
                        if (Convert.ToInt32(allRow[i]["lsjbdm"]) == 0)
                        {
                            DataRow[] mDR = allDT.Select("xuhao = 1");
                            if (mDR.Length > 0 && double.Parse(mDR[0]["z01"].ToString()) != 0 && allDT.Rows.Count > 0)
                            {
                                for (int j = 0; j < allDT.Rows.Count; j++)
                                {
                                    string key = allDT.Rows[j]["xuhao"].ToString();
                                    temp = (double.Parse(allDT.Rows[j]["z01"].ToString()) + t) * 100 / (double.Parse(mDR[0]["z01"].ToString()) + t);

                                    switch (key)
                                    {
                                        case "1":
                                            allRow[i]["f01"] = Math.Round(temp, 2);
                                            break;
                                        case "2":
                                            allRow[i]["f02"] = Math.Round(temp, 2);
                                            break;
                                        case "3":
                                            allRow[i]["f03"] = Math.Round(temp, 2);
                                            break;
                                    }
                                }

                            }
                        }
                        else if (Convert.ToInt32(allRow[i]["lsjbdm"]) == 1)
                        {
                            DataRow[] mDR = allDT.Select("xuhao = 1");

                            if (mDR.Length > 0 && double.Parse(mDR[0]["z02"].ToString()) != 0 && allDT.Rows.Count > 0)
                            {
                                for (int j = 0; j < allDT.Rows.Count; j++)
                                {
                                    string key = allDT.Rows[j]["xuhao"].ToString();
                                    temp = (double.Parse(allDT.Rows[j]["z02"].ToString()) + t) * 100 / (double.Parse(mDR[0]["z02"].ToString()) + t);

                                    switch (key)
                                    {
                                        case "1":
                                            allRow[i]["f01"] = Math.Round(temp, 2);
                                            break;
                                        case "2":
                                            allRow[i]["f02"] = Math.Round(temp, 2);
                                            break;
                                        case "3":
                                            allRow[i]["f03"] = Math.Round(temp, 2);
                                            break;
                                    }
                                }

                            }
                        }
                    }
                    // Other table names fall through without any change, after both data-layer
                    // interfaces have been resolved and the amount has been read.
                    break;
            }
        }
            
    }
}
