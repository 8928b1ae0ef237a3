/*
 * Adds a separately fetched figure into the top-level rows (levelnum = -1) of report tables, but
 * only when the region code is "00". AddJiaoYuBuLuRu adds the raw figure into fixed z-columns of
 * chosen total rows. GetZongBiaoLuRu either adds a thousandth of it to f-columns or rebuilds
 * percentage columns from sums read through the analysis-table DAL. Both methods get the figure
 * from IDALZb.GetZ1JiaoYuBuLuRuShuJu via DALResolver and pick a branch by the lower-cased table
 * name. They change the DataRow cells in place, so the caller's DataTable holds the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows;
using GrapeCity.Windows.SpreadSheet.Data;
using Beldevo.Year_2017_Rep.DataAccess.Zbinfor;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Fxbinfor;
using IxvoLia.Formula.Service;

namespace Beldevo.Year_2017_Rep.View
{
    /// <summary>
    /// Both methods are static and keep no state between calls; they work only on the table passed
    /// in. Calling AddJiaoYuBuLuRu twice on the same table therefore adds the figure twice.
    /// </summary>
    public class JyblrHelper
    {
        /// <summary>
        /// Adds the figure to the cells without scaling. Table names are compared after ToLower, so
        /// "Z1" and "z1" take the same branch, and a name that matches no case leaves the table as
        /// it was. Every cell it touches must hold text that double.Parse accepts; otherwise a
        /// FormatException stops the loop partway, with the earlier rows already changed.
        /// </summary>
        public static void AddJiaoYuBuLuRu(DataTable table, string tableName, string lsjbdm, string dqdm)
        {
            // Any region code other than "00", including null, returns before the DAL is asked for
            // anything.
            if (string.IsNullOrEmpty(dqdm)||dqdm!="00")
            {
                return;
            }
            if (table == null || string.IsNullOrEmpty(tableName))
            {
                return;
            }
            // DataTable.Select with this filter keeps only the rows whose levelnum is -1; all
            // other rows are never read or written.
            DataRow[] rows = table.Select("levelnum=-1");
            if (rows == null || rows.Length == 0)
            {
                return;
            }
            IDALZb datajbx = DALResolver.Instance.Resolve<IDALZb>();
            if (datajbx == null)
            {
                return;
            }
            // Fetched once and added to every selected cell. For example, with value 12 a z05 cell
            // holding 300 becomes 312.
            double value = datajbx.GetZ1JiaoYuBuLuRuShuJu();
            switch (tableName.ToLower())
            {
                case "z1"://表1 
                    foreach (DataRow row in rows)
                    {
                        string xuhao = row["xuhao"].ToString();
                        // Only these five xuhao rows of z1 are adjusted; other level -1 rows keep
                        // their values even though they pass the Select filter.
                        if (xuhao == "10" ||//总计
                            xuhao == "8" ||//教职工总计
                            xuhao == "3" ||//普通和继续教育学校合计
                            xuhao == "2" ||//普通学校合计
                            xuhao == "1")//教师总计
                        {
                            row["z05"] = double.Parse(row["z05"].ToString()) + value;//初中教师人数
                            row["z02"] = double.Parse(row["z02"].ToString()) + value;//高中教师人数
                            row["z04"] = double.Parse(row["z04"].ToString()) + value;//小学教师人数
                            row["z01"] = double.Parse(row["z01"].ToString()) + value;//学前教师人数
                        }
                    }
                    break;
                case "z2_1"://表2_1
                case "z2_1_2":////表2_1_2
                case "z2"://表2
                    // Here lsjbdm is the method argument, not a row column. For null or any value
                    // other than "0" or "1", the three z2 names change nothing.
                    if (lsjbdm != null && (lsjbdm == "0" || lsjbdm == "1"))
                    {
                        foreach (DataRow row in rows)
                        {
                            string xuhao = row["xuhao"].ToString();
                            // Rows 32 and 1 each get the figure in z10, z08, z03, z02 and z01.
                            if (xuhao == "32" ||//学校数小计
                                xuhao == "1" )//各种学校小计
                            {
                                row["z10"] = double.Parse(row["z10"].ToString()) + value;
                                row["z08"] = double.Parse(row["z08"].ToString()) + value;
                                row["z03"] = double.Parse(row["z03"].ToString()) + value;
                                row["z02"] = double.Parse(row["z02"].ToString()) + value;
                                row["z01"] = double.Parse(row["z01"].ToString()) + value;
                            }
                        }
                    }
                    break;
                case "z2f":
                case "z2_1f":
                case "z2_1_2f":
                   if (lsjbdm != null && (lsjbdm == "0" || lsjbdm == "1"))
                    {
                        foreach (DataRow row in rows)
                        {
                            string xuhao = row["xuhao"].ToString();
                            // Same lsjbdm gate and the same five columns as the z2 group; the only
                            // difference is that row 26 is taken instead of row 32.
                            if (xuhao == "26" ||//学校数合计
                                xuhao == "1")//各种学校合计
                            {
                                row["z10"] = double.Parse(row["z10"].ToString()) + value;
                                row["z08"] = double.Parse(row["z08"].ToString()) + value;
                                row["z03"] = double.Parse(row["z03"].ToString()) + value;
                                row["z02"] = double.Parse(row["z02"].ToString()) + value;
                                row["z01"] = double.Parse(row["z01"].ToString()) + value;
                            }
                        }
                    }
                    break;
            }

        }

        /// <summary>
        /// Unlike AddJiaoYuBuLuRu, lsjbdm is read per row from the table's own lsjbdm column with
        /// Convert.ToInt32. The f2_2 names replace cells with recomputed percentages instead of
        /// adding to them, and names other than the four handled leave the table unchanged.
        /// </summary>
        public static void GetZongBiaoLuRu(DataTable table, string tableName, string dqdm)
        {
            if (string.IsNullOrEmpty(dqdm) || dqdm != "00")
            {
                return;
            }
            if (table == null || string.IsNullOrEmpty(tableName))
            {
                return;
            }
            DataRow[] rows = table.Select("levelnum=-1");
            if (rows == null || rows.Length == 0)
            {
                return;
            }
            IDALZb datajbx = DALResolver.Instance.Resolve<IDALZb>();
            if (datajbx == null)
            {
                return;
            }
            double value = datajbx.GetZ1JiaoYuBuLuRuShuJu();
            // Resolved before the switch, so a missing IDALFxb makes the method return without
            // changes even for f2_1 and f2_1f, which never use it.
            IDALFxb fxb = DALResolver.Instance.Resolve<IDALFxb>();
            if (fxb == null)
            {
                return;
            }
            // Holds the computed percentage in both the z01-based and the z02-based branches.
            double z01 = 0;
            DataTable tableData = null;//数据表数据
            string fxbTableName = "z1_fxb";//分析表表名称

            #region 设置查询数据的范围
            // The analysis query is limited to xuhao 1, 2 and 3, and the switch cases further down
            // store exactly these three into the f columns.
            var xuhaolist = new List<string>();
            xuhaolist.Add("1");//总计
            xuhaolist.Add("2");//学校总计
            xuhaolist.Add("3");//各级学校总计
            #endregion
            switch (tableName.ToLower())
            {
                case "f2_1":

                    for (int i = 0; i < rows.Length; i++)
                    {
                        if (System.Convert.ToInt32(rows[i]["lsjbdm"]) == 0 || System.Convert.ToInt32(rows[i]["lsjbdm"]) == 1)
                        {
                            // The figure is scaled down by 1000 here; for example, value 2500 adds
                            // 2.5 to each of f02, f05 and f08. Only rows whose lsjbdm is 0 or 1
                            // are touched.
                            rows[i]["f02"] = double.Parse(rows[i]["f02"].ToString()) + value / 1000; 
                            rows[i]["f05"] = double.Parse(rows[i]["f05"].ToString()) + value / 1000;
                            rows[i]["f08"] = double.Parse(rows[i]["f08"].ToString()) + value / 1000;
                        }
                    }
                    break;

                case "f2_1f":
                    for (int i = 0; i < rows.Length; i++)
                    {
                        if (System.Convert.ToInt32(rows[i]["lsjbdm"]) == 0 || System.Convert.ToInt32(rows[i]["lsjbdm"]) == 1)
                        {
                            // Same scaled addition as f2_1, but into f01, f02 and f03.
                            rows[i]["f01"] = double.Parse(rows[i]["f01"].ToString()) + value / 1000;
                            rows[i]["f02"] = double.Parse(rows[i]["f02"].ToString()) + value / 1000;
                            rows[i]["f03"] = double.Parse(rows[i]["f03"].ToString()) + value / 1000;
                        }
                    }
                    break;

                // Fetches the xuhao, z01 and z02 sums for region dqdm from z1_fxb once. Then, for
                // each level -1 row, it computes each xuhao's share of the xuhao 1 total, with the
                // figure added to both numerator and denominator. Rows with lsjbdm 0 use the z01
                // sums, rows with lsjbdm 1 use the z02 sums, and rows with any other lsjbdm are
                // left untouched.
                case "f2_2":
                    //进行计算
                    tableData = fxb.SelectDataMulLine(fxbTableName, "xuhao,sum(z01) as z01,sum(z02) as z02", dqdm, xuhaolist);
                    for (int i = 0; i < rows.Length; i++)
                    {
                        if (Convert.ToInt32(rows[i]["lsjbdm"]) == 0)//普通小学
                        {
                            // The xuhao 1 result row is looked up again for every table row, while
                            // tableData itself is queried only once per call.
                            DataRow[] fxbrows = tableData.Select("xuhao = 1");//序号等于1
                            // When the xuhao 1 total is missing or its base is zero, the row keeps
                            // its old values.
                            if (fxbrows.Length > 0 && double.Parse(fxbrows[0]["z01"].ToString()) != 0 && tableData.Rows.Count > 0)
                            {
                                for (int j = 0; j < tableData.Rows.Count; j++)
                                {
                                    string xuhao = tableData.Rows[j]["xuhao"].ToString();
                                    // Worked example: xuhao 2 sum 200, xuhao 1 sum 450 and value
                                    // 50 give (200+50)*100/(450+50) = 50, which is stored in f05
                                    // rounded to two places. For xuhao 1 itself the numerator and
                                    // denominator are the same sum, so f02 comes out as 100.
                                    z01 = ((double.Parse(tableData.Rows[j]["z01"].ToString()) + value) * 100) / ((double.Parse(fxbrows[0]["z01"].ToString())) + value);
                                    // A result row with an xuhao other than 1, 2 or 3 is computed
                                    // but not stored.
                                    switch (xuhao)
                                    {
                                        case "1":
                                            rows[i]["f02"] = System.Math.Round(z01, 2);
                                            break;
                                        case "2":
                                            rows[i]["f05"] = System.Math.Round(z01, 2);
                                            break;
                                        case "3":
                                            rows[i]["f08"] = System.Math.Round(z01, 2);
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                        else if (Convert.ToInt32(rows[i]["lsjbdm"]) == 1)//普通初中
                        {
                            DataRow[] fxbrows = tableData.Select("xuhao = 1");//序号等于1
                            if (fxbrows.Length > 0 && double.Parse(fxbrows[0]["z02"].ToString()) != 0 && tableData.Rows.Count > 0)
                            {
                                for (int j = 0; j < tableData.Rows.Count; j++)
                                {
                                    string xuhao = tableData.Rows[j]["xuhao"].ToString();
                                    // Same formula as the lsjbdm 0 branch but using the z02 sums;
                                    // for example, 90 over 300 with value 0 gives 30.
                                    z01 = ((double.Parse(tableData.Rows[j]["z02"].ToString()) + value) * 100) / ((double.Parse(fxbrows[0]["z02"].ToString())) + value);
                                    switch (xuhao)
                                    {
                                        case "1":
                                            rows[i]["f02"] = System.Math.Round(z01, 2);
                                            break;
                                        case "2":
                                            rows[i]["f05"] = System.Math.Round(z01, 2);
                                            break;
                                        case "3":
                                            rows[i]["f08"] = System.Math.Round(z01, 2);
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    break;

                // Same computation as f2_2; only the targets move, to f01, f02 and f03 for xuhao
                // 1, 2 and 3.
                case "f2_2f":
                    //进行计算
                    tableData = fxb.SelectDataMulLine(fxbTableName, "xuhao,sum(z01) as z01,sum(z02) as z02", dqdm, xuhaolist);
                    for (int i = 0; i < rows.Length; i++)
                    {
                        if (Convert.ToInt32(rows[i]["lsjbdm"]) == 0)//普通小学
                        {
                            DataRow[] fxbrows = tableData.Select("xuhao = 1");//序号等于1
                            if (fxbrows.Length > 0 && double.Parse(fxbrows[0]["z01"].ToString()) != 0 && tableData.Rows.Count > 0)
                            {
                                for (int j = 0; j < tableData.Rows.Count; j++)
                                {
                                    string xuhao = tableData.Rows[j]["xuhao"].ToString();
                                    z01 = ((double.Parse(tableData.Rows[j]["z01"].ToString()) + value) * 100) / ((double.Parse(fxbrows[0]["z01"].ToString())) + value);
                                    switch (xuhao)
                                    {
                                        case "1":
                                            rows[i]["f01"] = System.Math.Round(z01, 2);
                                            break;
                                        case "2":
                                            rows[i]["f02"] = System.Math.Round(z01, 2);
                                            break;
                                        case "3":
                                            rows[i]["f03"] = System.Math.Round(z01, 2);
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                        else if (Convert.ToInt32(rows[i]["lsjbdm"]) == 1)//普通初中
                        {
                            DataRow[] fxbrows = tableData.Select("xuhao = 1");//序号等于1
                            if (fxbrows.Length > 0 && double.Parse(fxbrows[0]["z02"].ToString()) != 0 && tableData.Rows.Count > 0)
                            {
                                for (int j = 0; j < tableData.Rows.Count; j++)
                                {
                                    string xuhao = tableData.Rows[j]["xuhao"].ToString();
                                    z01 = ((double.Parse(tableData.Rows[j]["z02"].ToString()) + value) * 100) / ((double.Parse(fxbrows[0]["z02"].ToString())) + value);
                                    switch (xuhao)
                                    {
                                        case "1":
                                            rows[i]["f01"] = System.Math.Round(z01, 2);
                                            break;
                                        case "2":
                                            rows[i]["f02"] = System.Math.Round(z01, 2);
                                            break;
                                        case "3":
                                            rows[i]["f03"] = System.Math.Round(z01, 2);
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    break;
            }
        }

    }
}
