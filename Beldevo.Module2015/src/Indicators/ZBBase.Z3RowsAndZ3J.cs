/*
 * Recomputes derived income columns in four tables held in DataSave, then fills the tables' other
 * numbered rows through UpdateByrow. AddZ3JDataZColumns picks the upper-level source by
 * LevelNumber: 0 adds one SelectJ5 amount to Z05 of a single row, while 2 or -1 adds a signed sum
 * of four SelectJB amounts. Any other level leaves the tables alone. In each table it adjusts only
 * the first row whose xuhao is 32 (the z3j_1_2 tables) or 26 (the z3j_1_2f tables), rebuilds Z02,
 * Z10, Z13 and Z01 of that row, and then hands the table and that row's lsjbdm to AddZ3Rows or
 * AddZ3FRows. Those two helpers issue fixed sequences of UpdateByrow calls, each naming a target
 * number and a list of source numbers.
 */
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;
using Beldevo.DataTransService;
using Beldevo.DataAccess;
using Beldevo.DataAccess.Zbinfor;
using AnnualReport.SSXML.Config;
using Beldevo.JTableLib;

namespace Beldevo.Module2015.Indicators
{
    public partial class ZBBase
    {
        /// <summary>
        /// 向表体信息中增加指标
        /// </summary>
        protected void AddZ3Rows(ref DataTable signdatatable, string lsjbdm)
        {
            // AddZ3Rows is the layout used for the z3j_1_2 tables. It reuses one list for every
            // call, and each call passes the same table by ref and the same lsjbdm. Only the
            // target number and the source numbers change between calls.
            List<int> ldata = new List<int>();
            ldata.Add(4);
            ldata.Add(5);
            // Target 3 takes sources 4 and 5. It is targeted here, before the call for target 2
            // whose list contains 3.
            this.UpdateByrow(ref signdatatable, 3, lsjbdm, ldata);

            // The list is cleared before each refill so that numbers from the previous call are
            // not passed again to the next UpdateByrow.
            ldata.Clear();
            ldata.Add(16);
            ldata.Add(18);
            // Target 15 comes before target 14, because 15 is one of the sources listed for 14
            // further down.
            this.UpdateByrow(ref signdatatable, 15, lsjbdm, ldata);

            ldata.Clear();
            ldata.Add(3);
            ldata.Add(7);
            // Target 2 lists 3, which was targeted above, and 7, which no call in this method
            // targets.
            this.UpdateByrow(ref signdatatable, 2, lsjbdm, ldata);

            ldata.Clear();
            ldata.Add(9);
            ldata.Add(10);
            ldata.Add(12);
            ldata.Add(13);
            // Target 8 takes four sources, and none of them is targeted in this method. Row 8 is
            // itself a source for target 1 at the end.
            this.UpdateByrow(ref signdatatable, 8, lsjbdm, ldata);

            ldata.Clear();
            ldata.Add(15);
            ldata.Add(20);
            // Row 15 was already handled above. Row 14 then feeds target 1.
            this.UpdateByrow(ref signdatatable, 14, lsjbdm, ldata);

            ldata.Clear();
            ldata.Add(22);
            ldata.Add(24);
            // Targets 21 and 25 only list rows this method never targets, so their relative order
            // does not matter. Both must still come before target 1.
            this.UpdateByrow(ref signdatatable, 21, lsjbdm, ldata);

            ldata.Clear();
            ldata.Add(26);
            ldata.Add(27);
            this.UpdateByrow(ref signdatatable, 25, lsjbdm, ldata);

            ldata.Clear();
            // Target 1 comes last because its list holds every earlier target except 3 and 15 (2,
            // 8, 14, 21, 25). It also lists 28, 30, 31 and 32, which are not targeted here. 32 is
            // the xuhao of the row AddZ3JDataZColumns rebuilds before calling this method, so that
            // row's new values are already in the table by now. Moving this call earlier would
            // break the rule that a row is targeted before any list that names it.
            ldata.Add(2);
            ldata.Add(8);
            ldata.Add(14);
            ldata.Add(21);
            ldata.Add(25);

            ldata.Add(28);
            ldata.Add(30);
            ldata.Add(31);
            ldata.Add(32);
            this.UpdateByrow(ref signdatatable, 1, lsjbdm, ldata);

            // Leaves the shared list empty. The list goes out of scope when the method returns.
            ldata.Clear();
        }

        protected void AddZ3FRows(ref DataTable signdatatable, string lsjbdm)
        {
            // AddZ3FRows is the layout for the z3j_1_2f tables. It follows the same pattern as
            // AddZ3Rows but uses its own numbering, so the two methods cannot be swapped for a
            // given table.
            List<int> ldata = new List<int>();
            ldata.Add(4);
            ldata.Add(5);
            this.UpdateByrow(ref signdatatable, 3, lsjbdm, ldata);

            ldata.Clear();
            ldata.Add(10);
            ldata.Add(11);
            ldata.Add(13);
            ldata.Add(14);
            // Target 9 is handled before target 8, since 9 appears in the list for 8 two calls
            // later.
            this.UpdateByrow(ref signdatatable, 9, lsjbdm, ldata);

            ldata.Clear();
            ldata.Add(3);
            ldata.Add(7);
            // Same pairing as in AddZ3Rows: target 2 is built from 3, which was just targeted, and
            // from 7.
            this.UpdateByrow(ref signdatatable, 2, lsjbdm, ldata);

            ldata.Clear();
            ldata.Add(9);
            ldata.Add(15);
            // Target 8 takes 9 (filled above) and 15. Row 8 then becomes a source for target 1.
            this.UpdateByrow(ref signdatatable, 8, lsjbdm, ldata);

            ldata.Clear();

            // Target 17 feeds target 1 below. Target 18 is handled next, but no later list in this
            // method names 18.
            ldata.Add(19);
            ldata.Add(21);
            ldata.Add(23);
            this.UpdateByrow(ref signdatatable, 17, lsjbdm, ldata);

            ldata.Clear();
            ldata.Add(20);
            ldata.Add(22);
            this.UpdateByrow(ref signdatatable, 18, lsjbdm, ldata);

            ldata.Clear();
            // Target 1 is last and lists 2, 8 and 17, all targeted above, plus 24 and 26. 26 is
            // the xuhao of the row AddZ3JDataZColumns recomputes in the z3j_1_2f tables before
            // calling here.
            ldata.Add(2);
            ldata.Add(8);
            ldata.Add(17);
            ldata.Add(24);
            ldata.Add(26);
            this.UpdateByrow(ref signdatatable, 1, lsjbdm, ldata);

            ldata.Clear();
            // Clearing and nulling the local only drops this method's reference. It does not
            // affect the table passed in.
            ldata = null;
        }

        /// <summary>
        /// 增加衣核报告3表上级数据
        /// </summary>
        protected void AddZ3JDataZColumns()
        {
            //修改增加合并表中利润统计表的上级数据，这两个表不取下级数据，直接由下级数据统计
            if (LevelNumber == 0)
            {
                #region    合并财务报表附注支三级单位上级数据ZJDW="10"合并
                // At level 0 the extra Z05 amount comes from SelectJ5. The same steps run on four
                // tables in turn, reusing the z3j35 and lsjbdm variables.
                DataTable z3j35 = DataSave["z3j_1_2$1"];
                string lsjbdm = string.Empty;

                // Scans from the top and stops at the first row whose xuhao text is exactly "32".
                // If no row matches, the table is left unchanged and lsjbdm stays empty for this
                // first table.
                for (int i = 0; i < z3j35.Rows.Count; i++)
                {
                    if (z3j35.Rows[i]["xuhao"].ToString() == "32")
                    {
                        // lsjbdm is taken from the matched row and later passed unchanged to every
                        // UpdateByrow call made by AddZ3Rows.
                        lsjbdm = z3j35.Rows[i]["lsjbdm"].ToString();
                        string jbvalue = string.Empty;
                        jbvalue = z3j35.Rows[i]["z05"].ToString();
                        // The stored Z05 and the SelectJ5 amount for the column named by
                        // var_j5_16_1_var are added and written back. Cell text goes through
                        // double.Parse, so a DBNull cell, whose ToString is empty, throws
                        // FormatException. Every column read in this block must therefore hold a
                        // number.
                        z3j35.Rows[i]["z05"] = double.Parse(jbvalue) + ZbDataAccess.SelectJ5(RegionCode, GetDataColumnNameByVariable(var_j5_16_1_var), this.Conn); 
                        // Z05 is read back after the write, so every formula below uses the
                        // increased value. Reading "z05" and "Z03" alike works because DataRow
                        // column lookup falls back to a case-insensitive match.
                        double pyz05 = double.Parse(z3j35.Rows[i]["z05"].ToString());
                        double pyz03 = double.Parse(z3j35.Rows[i]["Z03"].ToString());
                        double pyz04 = double.Parse(z3j35.Rows[i]["Z04"].ToString());
                        double pyz06 = double.Parse(z3j35.Rows[i]["Z06"].ToString());
                        double pyz09 = double.Parse(z3j35.Rows[i]["Z09"].ToString());
                        double pyz18 = double.Parse(z3j35.Rows[i]["Z18"].ToString());
                        double pyz26 = double.Parse(z3j35.Rows[i]["Z26"].ToString());
                        double pyz27 = double.Parse(z3j35.Rows[i]["Z27"].ToString());
                        double pyz28 = double.Parse(z3j35.Rows[i]["Z28"].ToString());
                        double pyz29 = double.Parse(z3j35.Rows[i]["Z29"].ToString());
                        double pyz21 = double.Parse(z3j35.Rows[i]["Z21"].ToString());

                        //二、营业总收入= 其中主营业务收入+其中其他业务收入+其中：国债转期利息收入+其中：公债转期利息收入+其中分保费收入
                        double pyz02 = pyz03 + pyz04 + pyz05 + pyz06 + pyz09;
                        // Worked example: Z03 = 100, Z04 = 20, Z05 = 5 after the addition, Z06 = 0
                        // and Z09 = 1 give Z02 = 126.
                        z3j35.Rows[i]["Z02"] = pyz02;

                        //三、营业总成本=二、营业总收入-三十八、企业准备金净提转回
                        double pyz10 = pyz02 - pyz18;
                        // Z10 depends on the freshly computed Z02, not on the cell's old value.
                        // With Z18 = 6 in the example, Z10 = 126 − 6 = 120.
                        z3j35.Rows[i]["Z10"] = pyz10;

                        //十三、企业准备金净提转回= ” 三十五、减：提取保险准备金 1.提取未到期责任准备金 2.提取保险责任准备金
                        double pyz13 = pyz05 - pyz21;
                        // This uses the updated Z05. With Z21 = 2, Z13 = 5 − 2 = 3.
                        z3j35.Rows[i]["Z13"] = pyz13;

                        //五十三、行次50-52 五十三、合并利润表= 其中：归属于母公司所有者的利润+其中：归属少数股东损益+其中：被合并方在合并前实现净利润
                        double pyz01 = pyz02 + pyz26 + pyz27 + pyz28 + pyz29;
                        // Z01 is also built on the new Z02. With Z26..Z29 = 10, 0, 0, 4, Z01 = 126
                        // + 14 = 140.
                        z3j35.Rows[i]["Z01"] = pyz01;


                        // Only the first matching row is recomputed. Any later row with the same
                        // xuhao keeps its values.
                        break;
                    }
                }
                // This runs after the matched row is rewritten, so the layout sees the new Z
                // values when it uses row 32 as a source for target 1. It also runs when no row
                // matched, in which case lsjbdm is empty.
                this.AddZ3Rows(ref z3j35, lsjbdm);

                // Same steps for the second z3j_1_2 table. lsjbdm is not reset, so if no row here
                // has xuhao 32, the value from the previous table is passed to AddZ3Rows.
                z3j35 = DataSave["z3j_1_2$2"];
                for (int i = 0; i < z3j35.Rows.Count; i++)
                {
                    if (z3j35.Rows[i]["xuhao"].ToString() == "32")
                    {
                        lsjbdm = z3j35.Rows[i]["lsjbdm"].ToString();
                        string jbvalue = string.Empty;
                        jbvalue = z3j35.Rows[i]["z05"].ToString();
                        // Unlike the $1 table, the added amount here comes from the column named
                        // by var_j5_20_1_var.
                        z3j35.Rows[i]["z05"] = double.Parse(jbvalue) + ZbDataAccess.SelectJ5(RegionCode, GetDataColumnNameByVariable(var_j5_20_1_var), this.Conn); 
                        double pyz05 = double.Parse(z3j35.Rows[i]["z05"].ToString());
                        double pyz03 = double.Parse(z3j35.Rows[i]["Z03"].ToString());
                        double pyz04 = double.Parse(z3j35.Rows[i]["Z04"].ToString());
                        double pyz06 = double.Parse(z3j35.Rows[i]["Z06"].ToString());
                        double pyz09 = double.Parse(z3j35.Rows[i]["Z09"].ToString());
                        double pyz18 = double.Parse(z3j35.Rows[i]["Z18"].ToString());
                        double pyz26 = double.Parse(z3j35.Rows[i]["Z26"].ToString());
                        double pyz27 = double.Parse(z3j35.Rows[i]["Z27"].ToString());
                        double pyz28 = double.Parse(z3j35.Rows[i]["Z28"].ToString());
                        double pyz29 = double.Parse(z3j35.Rows[i]["Z29"].ToString());
                        double pyz21 = double.Parse(z3j35.Rows[i]["Z21"].ToString());

                        //二、营业总收入= 其中主营业务收入+其中其他业务收入+其中：国债转期利息收入+其中：公债转期利息收入+其中分保费收入
                        double pyz02 = pyz03 + pyz04 + pyz05 + pyz06 + pyz09;
                        z3j35.Rows[i]["Z02"] = pyz02;

                        //三、营业总成本=二、营业总收入-三十八、企业准备金净提转回
                        double pyz10 = pyz02 - pyz18;
                        z3j35.Rows[i]["Z10"] = pyz10;

                        //十三、企业准备金净提转回= ” 三十五、减：提取保险准备金 1.提取未到期责任准备金 2.提取保险责任准备金
                        double pyz13 = pyz05 - pyz21;
                        z3j35.Rows[i]["Z13"] = pyz13;

                        //五十三、行次50-52 五十三、合并利润表= 其中：归属于母公司所有者的利润+其中：归属少数股东损益+其中：被合并方在合并前实现净利润
                        double pyz01 = pyz02 + pyz26 + pyz27 + pyz28 + pyz29;
                        z3j35.Rows[i]["Z01"] = pyz01;

                        break;
                    }
                }
                // The second table uses the same AddZ3Rows layout as the first.
                this.AddZ3Rows(ref z3j35, lsjbdm);

                // The z3j_1_2f tables are keyed on xuhao "26" instead of "32", but the four
                // formulas below are the same.
                z3j35 = DataSave["z3j_1_2f$1"];
                for (int i = 0; i < z3j35.Rows.Count; i++)
                {
                    if (z3j35.Rows[i]["xuhao"].ToString() == "26")
                    {
                        lsjbdm = z3j35.Rows[i]["lsjbdm"].ToString();
                        string jbvalue = string.Empty;
                        jbvalue = z3j35.Rows[i]["z05"].ToString();
                        // This table uses the var_j5_16_1_var column, the same one as z3j_1_2$1.
                        // The trailing extra semicolon is an empty statement.
                        z3j35.Rows[i]["z05"] = double.Parse(jbvalue) + ZbDataAccess.SelectJ5(RegionCode, GetDataColumnNameByVariable(var_j5_16_1_var), this.Conn); ; 
                        double pyz05 = double.Parse(z3j35.Rows[i]["z05"].ToString());
                        double pyz03 = double.Parse(z3j35.Rows[i]["Z03"].ToString());
                        double pyz04 = double.Parse(z3j35.Rows[i]["Z04"].ToString());
                        double pyz06 = double.Parse(z3j35.Rows[i]["Z06"].ToString());
                        double pyz09 = double.Parse(z3j35.Rows[i]["Z09"].ToString());
                        double pyz18 = double.Parse(z3j35.Rows[i]["Z18"].ToString());
                        double pyz26 = double.Parse(z3j35.Rows[i]["Z26"].ToString());
                        double pyz27 = double.Parse(z3j35.Rows[i]["Z27"].ToString());
                        double pyz28 = double.Parse(z3j35.Rows[i]["Z28"].ToString());
                        double pyz29 = double.Parse(z3j35.Rows[i]["Z29"].ToString());
                        double pyz21 = double.Parse(z3j35.Rows[i]["Z21"].ToString());

                        //二、营业总收入= 其中主营业务收入+其中其他业务收入+其中：国债转期利息收入+其中：公债转期利息收入+其中分保费收入
                        double pyz02 = pyz03 + pyz04 + pyz05 + pyz06 + pyz09;
                        z3j35.Rows[i]["Z02"] = pyz02;

                        //三、营业总成本=二、营业总收入-三十八、企业准备金净提转回
                        double pyz10 = pyz02 - pyz18;
                        z3j35.Rows[i]["Z10"] = pyz10;

                        //十三、企业准备金净提转回= ” 三十五、减：提取保险准备金 1.提取未到期责任准备金 2.提取保险责任准备金
                        double pyz13 = pyz05 - pyz21;
                        z3j35.Rows[i]["Z13"] = pyz13;

                        //五十三、行次50-52 五十三、合并利润表= 其中：归属于母公司所有者的利润+其中：归属少数股东损益+其中：被合并方在合并前实现净利润
                        double pyz01 = pyz02 + pyz26 + pyz27 + pyz28 + pyz29;
                        z3j35.Rows[i]["Z01"] = pyz01;


                        break;
                    }
                }
                // The f tables go through AddZ3FRows, whose target 1 lists 26, the row just
                // rewritten.
                this.AddZ3FRows(ref z3j35, lsjbdm);


                // Last table at level 0. It pairs with var_j5_20_1_var, as z3j_1_2$2 does.
                z3j35 = DataSave["z3j_1_2f$2"];
                for (int i = 0; i < z3j35.Rows.Count; i++)
                {
                    if (z3j35.Rows[i]["xuhao"].ToString() == "26")
                    {
                        lsjbdm = z3j35.Rows[i]["lsjbdm"].ToString();
                        string jbvalue = string.Empty;
                        jbvalue = z3j35.Rows[i]["z05"].ToString();
                        // SelectJ5 is queried again over this.Conn. The value fetched for the $2
                        // z3j_1_2 table is not reused.
                        z3j35.Rows[i]["z05"] = double.Parse(jbvalue) + ZbDataAccess.SelectJ5(RegionCode, GetDataColumnNameByVariable(var_j5_20_1_var), this.Conn); ;
                        double pyz05 = double.Parse(z3j35.Rows[i]["z05"].ToString());
                        double pyz03 = double.Parse(z3j35.Rows[i]["Z03"].ToString());
                        double pyz04 = double.Parse(z3j35.Rows[i]["Z04"].ToString());
                        double pyz06 = double.Parse(z3j35.Rows[i]["Z06"].ToString());
                        double pyz09 = double.Parse(z3j35.Rows[i]["Z09"].ToString());
                        double pyz18 = double.Parse(z3j35.Rows[i]["Z18"].ToString());
                        double pyz26 = double.Parse(z3j35.Rows[i]["Z26"].ToString());
                        double pyz27 = double.Parse(z3j35.Rows[i]["Z27"].ToString());
                        double pyz28 = double.Parse(z3j35.Rows[i]["Z28"].ToString());
                        double pyz29 = double.Parse(z3j35.Rows[i]["Z29"].ToString());
                        double pyz21 = double.Parse(z3j35.Rows[i]["Z21"].ToString());

                        //二、营业总收入= 其中主营业务收入+其中其他业务收入+其中：国债转期利息收入+其中：公债转期利息收入+其中分保费收入
                        double pyz02 = pyz03 + pyz04 + pyz05 + pyz06 + pyz09;
                        z3j35.Rows[i]["Z02"] = pyz02;

                        //三、营业总成本=二、营业总收入-三十八、企业准备金净提转回
                        double pyz10 = pyz02 - pyz18;
                        z3j35.Rows[i]["Z10"] = pyz10;

                        //十三、企业准备金净提转回= ” 三十五、减：提取保险准备金 1.提取未到期责任准备金 2.提取保险责任准备金
                        double pyz13 = pyz05 - pyz21;
                        z3j35.Rows[i]["Z13"] = pyz13;

                        //五十三、行次50-52 五十三、合并利润表= 其中：归属于母公司所有者的利润+其中：归属少数股东损益+其中：被合并方在合并前实现净利润
                        double pyz01 = pyz02 + pyz26 + pyz27 + pyz28 + pyz29;
                        z3j35.Rows[i]["Z01"] = pyz01;


                        break;
                    }
                }
                // lsjbdm here is from the z3j_1_2f$2 match, or the previous table's value if none
                // matched.
                this.AddZ3FRows(ref z3j35, lsjbdm);


                #endregion
            }

            //加判断若为单户单位（LevelNumber==-1）时按汇总级别(级别2)取上级数据
            if (LevelNumber == 2 || LevelNumber == -1)
            {
                #region    合并财务报表附注支三级单位上级数据ZJDW="20"汇总
                // Levels 2 and -1 share this branch. It repeats the level-0 steps on the same four
                // tables, but the Z05 addition is built from SelectJB results.
                DataTable z3j35 = DataSave["z3j_1_2$1"];
                string lsjbdm = string.Empty;

                #region
                for (int i = 0; i < z3j35.Rows.Count; i++)
                {
                    if (z3j35.Rows[i]["xuhao"].ToString() == "32")
                    {
                        lsjbdm = z3j35.Rows[i]["lsjbdm"].ToString();
                        string jbvalue = string.Empty;
                        jbvalue = z3j35.Rows[i]["z05"].ToString();
                        // The amount added to Z05 is jb1_1 − jb1_2 + jb1_3 − jb1_4, each fetched
                        // by a separate SelectJB query with code "12". For example, 50 − 10 + 5 −
                        // 5 adds 40 to the stored Z05 before the formulas below run.
                        z3j35.Rows[i]["z05"] = double.Parse(jbvalue) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", this.Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", this.Conn) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", this.Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", this.Conn);
                        double pyz05 = double.Parse(z3j35.Rows[i]["z05"].ToString());
                        double pyz03 = double.Parse(z3j35.Rows[i]["Z03"].ToString());
                        double pyz04 = double.Parse(z3j35.Rows[i]["Z04"].ToString());
                        double pyz06 = double.Parse(z3j35.Rows[i]["Z06"].ToString());
                        double pyz09 = double.Parse(z3j35.Rows[i]["Z09"].ToString());
                        double pyz18 = double.Parse(z3j35.Rows[i]["Z18"].ToString());
                        double pyz26 = double.Parse(z3j35.Rows[i]["Z26"].ToString());
                        double pyz27 = double.Parse(z3j35.Rows[i]["Z27"].ToString());
                        double pyz28 = double.Parse(z3j35.Rows[i]["Z28"].ToString());
                        double pyz29 = double.Parse(z3j35.Rows[i]["Z29"].ToString());
                        double pyz21 = double.Parse(z3j35.Rows[i]["Z21"].ToString());

                        //二、营业总收入= 其中主营业务收入+其中其他业务收入+其中：国债转期利息收入+其中：公债转期利息收入+其中分保费收入
                        double pyz02 = pyz03 + pyz04 + pyz05 + pyz06 + pyz09;
                        z3j35.Rows[i]["Z02"] = pyz02;

                        //三、营业总成本=二、营业总收入-三十八、企业准备金净提转回
                        double pyz10 = pyz02 - pyz18;
                        z3j35.Rows[i]["Z10"] = pyz10;

                        //十三、企业准备金净提转回= ” 三十五、减：提取保险准备金 1.提取未到期责任准备金 2.提取保险责任准备金
                        double pyz13 = pyz05 - pyz21;
                        z3j35.Rows[i]["Z13"] = pyz13;

                        //五十三、行次50-52 五十三、合并利润表= 其中：归属于母公司所有者的利润+其中：归属少数股东损益+其中：被合并方在合并前实现净利润
                        double pyz01 = pyz02 + pyz26 + pyz27 + pyz28 + pyz29;
                        z3j35.Rows[i]["Z01"] = pyz01;


                        break;
                    }
                }
                // Row 32 is final before the layout runs, just as in the level-0 branch.
                this.AddZ3Rows(ref z3j35, lsjbdm);



                // The second z3j_1_2 table passes "22" instead of "12" to each SelectJB call. The
                // rest of the block is unchanged.
                z3j35 = DataSave["z3j_1_2$2"];
                for (int i = 0; i < z3j35.Rows.Count; i++)
                {
                    if (z3j35.Rows[i]["xuhao"].ToString() == "32")
                    {
                        lsjbdm = z3j35.Rows[i]["lsjbdm"].ToString();
                        string jbvalue = string.Empty;
                        jbvalue = z3j35.Rows[i]["z05"].ToString();
                        // Same sign pattern: plus, minus, plus, minus over the four jb1 columns,
                        // here with code "22".
                        z3j35.Rows[i]["z05"] = double.Parse(jbvalue) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", this.Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", this.Conn) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", this.Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", this.Conn);
                        double pyz05 = double.Parse(z3j35.Rows[i]["z05"].ToString());
                        double pyz03 = double.Parse(z3j35.Rows[i]["Z03"].ToString());
                        double pyz04 = double.Parse(z3j35.Rows[i]["Z04"].ToString());
                        double pyz06 = double.Parse(z3j35.Rows[i]["Z06"].ToString());
                        double pyz09 = double.Parse(z3j35.Rows[i]["Z09"].ToString());
                        double pyz18 = double.Parse(z3j35.Rows[i]["Z18"].ToString());
                        double pyz26 = double.Parse(z3j35.Rows[i]["Z26"].ToString());
                        double pyz27 = double.Parse(z3j35.Rows[i]["Z27"].ToString());
                        double pyz28 = double.Parse(z3j35.Rows[i]["Z28"].ToString());
                        double pyz29 = double.Parse(z3j35.Rows[i]["Z29"].ToString());
                        double pyz21 = double.Parse(z3j35.Rows[i]["Z21"].ToString());

                        //二、营业总收入= 其中主营业务收入+其中其他业务收入+其中：国债转期利息收入+其中：公债转期利息收入+其中分保费收入
                        double pyz02 = pyz03 + pyz04 + pyz05 + pyz06 + pyz09;
                        z3j35.Rows[i]["Z02"] = pyz02;

                        //三、营业总成本=二、营业总收入-三十八、企业准备金净提转回
                        double pyz10 = pyz02 - pyz18;
                        z3j35.Rows[i]["Z10"] = pyz10;

                        //十三、企业准备金净提转回= ” 三十五、减：提取保险准备金 1.提取未到期责任准备金 2.提取保险责任准备金
                        double pyz13 = pyz05 - pyz21;
                        z3j35.Rows[i]["Z13"] = pyz13;

                        //五十三、行次50-52 五十三、合并利润表= 其中：归属于母公司所有者的利润+其中：归属少数股东损益+其中：被合并方在合并前实现净利润
                        double pyz01 = pyz02 + pyz26 + pyz27 + pyz28 + pyz29;
                        z3j35.Rows[i]["Z01"] = pyz01;


                        break;
                    }
                }
                // lsjbdm carries over from the previous table if no row 32 is found here.
                this.AddZ3Rows(ref z3j35, lsjbdm);
                #endregion
                #region 
                // The z3j_1_2f$1 table uses code "12", matching z3j_1_2$1, and looks for xuhao
                // "26".
                z3j35 = DataSave["z3j_1_2f$1"];
                for (int i = 0; i < z3j35.Rows.Count; i++)
                {
                    if (z3j35.Rows[i]["xuhao"].ToString() == "26")
                    {
                        lsjbdm = z3j35.Rows[i]["lsjbdm"].ToString();
                        string jbvalue = string.Empty;
                        jbvalue = z3j35.Rows[i]["z05"].ToString();
                        // Four more queries on this.Conn. The SelectJB totals from the z3j_1_2$1
                        // block are fetched again rather than reused.
                        z3j35.Rows[i]["z05"] = double.Parse(jbvalue) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", this.Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", this.Conn) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", this.Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", this.Conn);
                        double pyz05 = double.Parse(z3j35.Rows[i]["z05"].ToString());
                        double pyz03 = double.Parse(z3j35.Rows[i]["Z03"].ToString());
                        double pyz04 = double.Parse(z3j35.Rows[i]["Z04"].ToString());
                        double pyz06 = double.Parse(z3j35.Rows[i]["Z06"].ToString());
                        double pyz09 = double.Parse(z3j35.Rows[i]["Z09"].ToString());
                        double pyz18 = double.Parse(z3j35.Rows[i]["Z18"].ToString());
                        double pyz26 = double.Parse(z3j35.Rows[i]["Z26"].ToString());
                        double pyz27 = double.Parse(z3j35.Rows[i]["Z27"].ToString());
                        double pyz28 = double.Parse(z3j35.Rows[i]["Z28"].ToString());
                        double pyz29 = double.Parse(z3j35.Rows[i]["Z29"].ToString());
                        double pyz21 = double.Parse(z3j35.Rows[i]["Z21"].ToString());

                        //二、营业总收入= 其中主营业务收入+其中其他业务收入+其中：国债转期利息收入+其中：公债转期利息收入+其中分保费收入
                        double pyz02 = pyz03 + pyz04 + pyz05 + pyz06 + pyz09;
                        z3j35.Rows[i]["Z02"] = pyz02;

                        //三、营业总成本=二、营业总收入-三十八、企业准备金净提转回
                        double pyz10 = pyz02 - pyz18;
                        z3j35.Rows[i]["Z10"] = pyz10;

                        //十三、企业准备金净提转回= ” 三十五、减：提取保险准备金 1.提取未到期责任准备金 2.提取保险责任准备金
                        double pyz13 = pyz05 - pyz21;
                        z3j35.Rows[i]["Z13"] = pyz13;

                        //五十三、行次50-52 五十三、合并利润表= 其中：归属于母公司所有者的利润+其中：归属少数股东损益+其中：被合并方在合并前实现净利润
                        double pyz01 = pyz02 + pyz26 + pyz27 + pyz28 + pyz29;
                        z3j35.Rows[i]["Z01"] = pyz01;


                        break;
                    }
                }
                this.AddZ3FRows(ref z3j35, lsjbdm);


                // The final table pairs code "22" with the z3j_1_2f layout.
                z3j35 = DataSave["z3j_1_2f$2"];
                for (int i = 0; i < z3j35.Rows.Count; i++)
                {
                    if (z3j35.Rows[i]["xuhao"].ToString() == "26")
                    {
                        lsjbdm = z3j35.Rows[i]["lsjbdm"].ToString();
                        string jbvalue = string.Empty;
                        jbvalue = z3j35.Rows[i]["z05"].ToString();
                        // This is the same four-term adjustment as the other $2 table, fetched
                        // again with "22".
                        z3j35.Rows[i]["z05"] = double.Parse(jbvalue) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", this.Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", this.Conn) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", this.Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", this.Conn);
                        double pyz05 = double.Parse(z3j35.Rows[i]["z05"].ToString());
                        double pyz03 = double.Parse(z3j35.Rows[i]["Z03"].ToString());
                        double pyz04 = double.Parse(z3j35.Rows[i]["Z04"].ToString());
                        double pyz06 = double.Parse(z3j35.Rows[i]["Z06"].ToString());
                        double pyz09 = double.Parse(z3j35.Rows[i]["Z09"].ToString());
                        double pyz18 = double.Parse(z3j35.Rows[i]["Z18"].ToString());
                        double pyz26 = double.Parse(z3j35.Rows[i]["Z26"].ToString());
                        double pyz27 = double.Parse(z3j35.Rows[i]["Z27"].ToString());
                        double pyz28 = double.Parse(z3j35.Rows[i]["Z28"].ToString());
                        double pyz29 = double.Parse(z3j35.Rows[i]["Z29"].ToString());
                        double pyz21 = double.Parse(z3j35.Rows[i]["Z21"].ToString());

                        //二、营业总收入= 其中主营业务收入+其中其他业务收入+其中：国债转期利息收入+其中：公债转期利息收入+其中分保费收入
                        double pyz02 = pyz03 + pyz04 + pyz05 + pyz06 + pyz09;
                        z3j35.Rows[i]["Z02"] = pyz02;

                        //三、营业总成本=二、营业总收入-三十八、企业准备金净提转回
                        double pyz10 = pyz02 - pyz18;
                        z3j35.Rows[i]["Z10"] = pyz10;

                        //十三、企业准备金净提转回= ” 三十五、减：提取保险准备金 1.提取未到期责任准备金 2.提取保险责任准备金
                        double pyz13 = pyz05 - pyz21;
                        z3j35.Rows[i]["Z13"] = pyz13;

                        //五十三、行次50-52 五十三、合并利润表= 其中：归属于母公司所有者的利润+其中：归属少数股东损益+其中：被合并方在合并前实现净利润
                        double pyz01 = pyz02 + pyz26 + pyz27 + pyz28 + pyz29;
                        z3j35.Rows[i]["Z01"] = pyz01;

                        break;
                    }
                }

                // Completes the last table. Nothing is written back to DataSave here.
                this.AddZ3FRows(ref z3j35, lsjbdm);

                #endregion
                #endregion
            }
        }
    }
}
