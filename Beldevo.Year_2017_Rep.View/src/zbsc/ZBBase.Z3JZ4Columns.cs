/*
 * Recomputes derived cells in four Z3 tables and four Z4 tables held in DataSave, but only when
 * LevelNumber is -1. For each table it finds the first row whose xuhao is a fixed value: 32 for
 * the plain tables and 26 for the f tables. It adds a net of four SelectJB results to that row's
 * z05 (Z3) or z69 (Z4) cell, then rewrites that row's subtotal and total cells from its other
 * cells. The row's lsjbdm is then passed to AddZ3Rows or AddZ3FRows, which make a fixed run of
 * UpdateByrow calls, each pairing a target number with a list of numbers. The $1 tables pass the
 * code "12" to SelectJB and the $2 tables pass "22", and the Z4 tables reuse the same two row maps
 * as the Z3 tables.
 */
using IxvoLia.SSXML.Config;
using Beldevo.Year_2017_Rep.Common;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Zbinfor;
using System.Collections.Generic;
using System.Data;
using System.Windows;


namespace Beldevo.Year_2017_Rep.View.zbsc
{
    public partial class ZBBase
    {
        /// <summary>
        /// Makes eight UpdateByrow calls on the same table and lsjbdm. Each call gets a target
        /// number and a list of numbers, built in one shared list that is cleared after every call.
        /// Because of the clearing, UpdateByrow must be done with the list's contents by the time
        /// it returns. The calls run in a set order: each target that appears in a later call's
        /// list comes first. So 3 runs before 2 and 15 before 14, and 2, 8, 14, 21 and 25 run
        /// before 1. Keep that ordering when moving or adding calls.
        /// </summary>
        protected void AddZ3Rows(ref DataTable signdatatable, string lsjbdm)
        {
            // One list instance serves all eight calls; the Clear after each call keeps the
            // numbers of one call out of the next call's list.
            List<int> numlist = new List<int>();
            numlist.Add(4);
            numlist.Add(5);
            // Target 3 with numbers 4 and 5. It runs before target 2, whose list below includes 3.
            UpdateByrow(ref signdatatable, 3, lsjbdm, numlist);
            numlist.Clear();
            numlist.Add(16);
            numlist.Add(18);
            // Target 15 runs here, ahead of target 14 further down, because 14's list contains 15.
            UpdateByrow(ref signdatatable, 15, lsjbdm, numlist);
            numlist.Clear();
            numlist.Add(3);
            numlist.Add(7);
            // Target 2 takes 3 and 7; 3 has already had its own call above.
            UpdateByrow(ref signdatatable, 2, lsjbdm, numlist);
            numlist.Clear();
            numlist.Add(9);
            numlist.Add(10);
            numlist.Add(12);
            numlist.Add(13);
            // Target 8 takes four numbers (9, 10, 12, 13), none of which is a target in this
            // method.
            UpdateByrow(ref signdatatable, 8, lsjbdm, numlist);
            numlist.Clear();
            numlist.Add(15);
            numlist.Add(20);
            // Target 14 takes 15, which was handled at the second call, and 20.
            UpdateByrow(ref signdatatable, 14, lsjbdm, numlist);
            numlist.Clear();
            numlist.Add(22);
            numlist.Add(24);
            UpdateByrow(ref signdatatable, 21, lsjbdm, numlist);
            numlist.Clear();
            numlist.Add(26);
            numlist.Add(27);
            UpdateByrow(ref signdatatable, 25, lsjbdm, numlist);
            numlist.Clear();
            numlist.Add(2);
            numlist.Add(8);
            numlist.Add(14);
            numlist.Add(21);
            numlist.Add(25);
            numlist.Add(28);
            numlist.Add(30);
            numlist.Add(31);
            numlist.Add(32);
            // Target 1 comes last because its nine-number list names five earlier targets (2, 8,
            // 14, 21, 25). Its final number, 32, is the same value AddZ3JDataZColumns and
            // AddZ4DataZColumns look for in xuhao before calling this method.
            UpdateByrow(ref signdatatable, 1, lsjbdm, numlist);
            // Leaves the list empty on exit.
            numlist.Clear();
        }

        /// <summary>
        /// Same pattern as AddZ3Rows but with the row map for the f tables: seven UpdateByrow calls
        /// sharing one list that is cleared after each call. Ordering again puts each target before
        /// any call whose list names it. So 3 runs before 2, and 9 before 8, and 2, 8 and 17 run
        /// before 1. Target 18 is not in target 1's list, so its position only matters relative to
        /// 17 and 1.
        /// </summary>
        protected void AddZ3FRows(ref DataTable signdatatable, string lsjbdm)
        {
            List<int> numlist = new List<int>();
            numlist.Add(4);
            numlist.Add(5);
            // Target 3 from 4 and 5, ahead of target 2 whose list holds 3.
            UpdateByrow(ref signdatatable, 3, lsjbdm, numlist);
            numlist.Clear();
            numlist.Add(10);
            numlist.Add(11);
            numlist.Add(13);
            numlist.Add(14);
            // Target 9 runs here because target 8 further down lists 9. In AddZ3Rows, 9 is only a
            // listed number, not a target.
            UpdateByrow(ref signdatatable, 9, lsjbdm, numlist);
            numlist.Clear();
            numlist.Add(3);
            numlist.Add(7);
            UpdateByrow(ref signdatatable, 2, lsjbdm, numlist);
            numlist.Clear();
            numlist.Add(9);
            numlist.Add(15);
            // Target 8 takes 9, already handled above, and 15.
            UpdateByrow(ref signdatatable, 8, lsjbdm, numlist);
            numlist.Clear();
            numlist.Add(19);
            numlist.Add(21);
            numlist.Add(23);
            // Target 17 with three numbers (19, 21, 23). It runs before target 1, whose list
            // contains 17.
            UpdateByrow(ref signdatatable, 17, lsjbdm, numlist);
            numlist.Clear();
            numlist.Add(20);
            numlist.Add(22);
            // Target 18 takes 20 and 22, interleaved with 17's numbers 19, 21 and 23.
            UpdateByrow(ref signdatatable, 18, lsjbdm, numlist);
            numlist.Clear();
            numlist.Add(2);
            numlist.Add(8);
            numlist.Add(17);
            numlist.Add(24);
            numlist.Add(26);
            // Target 1 last; its final number, 26, matches the xuhao value the callers search for
            // in the f tables.
            UpdateByrow(ref signdatatable, 1, lsjbdm, numlist);
            numlist.Clear();
            numlist = null;
        }

        /// <summary>
        /// Runs only when LevelNumber is -1 and works on four tables in a fixed sequence:
        /// z3j_1_2$1, z3j_1_2$2, z3j_1_2f$1 and z3j_1_2f$2. In each table the first row with the
        /// matching xuhao gets its z05 adjusted by a net of four SelectJB values. Then Z02, Z10,
        /// Z13 and Z01 of that row are recomputed from the adjusted z05 and other cells of the same
        /// row. The row map for that table is then applied with the row's lsjbdm.
        /// </summary>
        protected void AddZ3JDataZColumns()
        {
            // Any other LevelNumber leaves all four tables untouched; there is no else branch.
            if (LevelNumber == -1)
            {
                // First of the four tables; its SelectJB calls use the code "12", and its key row
                // is the one with xuhao "32".
                DataTable signdatatable = DataSave["z3j_1_2$1"];
                // Shared by all four table passes and never reset between them. If a later table
                // has no matching row, the lsjbdm found in the previous table is passed on. If the
                // first table has no match, an empty string goes to AddZ3Rows.
                string strLsjbdm = string.Empty;
                // Linear scan in row order. Only the first row whose xuhao matches is processed,
                // because of the break at the end of the block.
                for (int i = 0; i < signdatatable.Rows.Count; i++)
                {
                    // Comparison is on the cell's string form and is exact. A cell holding " 32"
                    // or "032" does not match, so that row is skipped.
                    if (signdatatable.Rows[i]["xuhao"].ToString() == "32")
                    {
                        // Captured before the cells are rewritten; it is the only value from this
                        // row that reaches AddZ3Rows.
                        strLsjbdm = signdatatable.Rows[i]["lsjbdm"].ToString();
                        string strz05 = string.Empty;
                        strz05 = signdatatable.Rows[i]["z05"].ToString();
                        // Adds SelectJB(var_jb1_1_1_var) minus SelectJB(var_jb1_2_1_var) plus
                        // SelectJB(var_jb1_3_1_var) minus SelectJB(var_jb1_4_1_var) to the stored
                        // z05, all with DQDM and "12". Example: stored 25 and SelectJB results 10,
                        // 4, 3, 4 give 25 + 10 - 4 + 3 - 4 = 30, written back as a double. Running
                        // the method twice on the same table adds the net again. The lower-case
                        // "z05" reaches the Z05 column because DataTable column lookup falls back
                        // to a case-insensitive match.
                        signdatatable.Rows[i]["z05"] = double.Parse(strz05) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", Conn) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);
                        #region
                        // Reads z05 back after the write, so the adjusted value (30 in the example
                        // above) feeds Z02 and Z13. The double is turned into a string and parsed
                        // again with the current culture.
                        double dR = double.Parse(signdatatable.Rows[i]["z05"].ToString());//第5行
                        // Each of these double.Parse calls throws FormatException on an empty or
                        // DBNull cell, whose ToString is empty. That stops the method before any
                        // later column or table is processed. Cells written before the failure
                        // keep their new values.
                        double tb1R = double.Parse(signdatatable.Rows[i]["Z03"].ToString());//第7行
                        double gfR = double.Parse(signdatatable.Rows[i]["Z04"].ToString());//第8行
                        double qtR = double.Parse(signdatatable.Rows[i]["Z06"].ToString());//第10行
                        double zcy1R = double.Parse(signdatatable.Rows[i]["Z09"].ToString());//第13行
                        double zczfR = double.Parse(signdatatable.Rows[i]["Z18"].ToString());//第22行
                        double qtzcR = double.Parse(signdatatable.Rows[i]["Z26"].ToString());//第31行
                        double qtmzxR = double.Parse(signdatatable.Rows[i]["Z27"].ToString());//第32行
                        double qtmnxorR = double.Parse(signdatatable.Rows[i]["Z28"].ToString());//第33行
                        double wrzcorR = double.Parse(signdatatable.Rows[i]["Z29"].ToString());//第34行
                        double blzcR = double.Parse(signdatatable.Rows[i]["Z21"].ToString());//第25行
                        //经常性活动 Z02=Z3+Z4+Z5+Z6+Z9,第一行=第七行+第八行+第五行+第十行+第十三行
                        double peR = tb1R + gfR + dR + qtR + zcy1R;
                        // Example: Z03 100, Z04 20, adjusted Z05 30, Z06 5 and Z09 10 give Z02 =
                        // 165. The value is stored and also kept in peR for the next two totals.
                        signdatatable.Rows[i]["Z02"] = peR;
                        //8Z10=Z2-Z18,第十四行=第一行—第二十二行
                        double peR1 = (peR - zczfR);
                        // Uses the local peR, not a re-read of Z02, so this is consistent with the
                        // value just written. With Z18 = 40 the example gives Z10 = 165 - 40 =
                        // 125.
                        signdatatable.Rows[i]["Z10"] = peR1;
                        //12L13=L5-L21,第十五行=第五行-第二十五行 , , 
                        double redR = dR - blzcR;
                        // Depends only on the adjusted z05 and Z21. With Z21 = 12 the example
                        // gives Z13 = 30 - 12 = 18.
                        signdatatable.Rows[i]["Z13"] = redR;
                        //二、非经常性活动 Z01=Z2+Z26+Z27+Z28+Z29,第四十行=第一行+第三十一行+第三十二行+第三十三行+第三十四行
                        double gewR = peR + qtzcR + qtmzxR + qtmnxorR + wrzcorR;
                        // Builds on peR, so it must come after Z02 is computed. With Z26 to Z29
                        // equal to 1, 2, 3 and 4 the example gives Z01 = 165 + 10 = 175.
                        signdatatable.Rows[i]["Z01"] = gewR;
                        #endregion
                        // Stops at the first matching row, so a second row with the same xuhao is
                        // neither adjusted nor recomputed.
                        break;
                    }
                }
                // Called whether or not a matching row was found; in the no-match case strLsjbdm
                // still holds its earlier value.
                AddZ3Rows(ref signdatatable, strLsjbdm);


                // Second table: same steps as the first, except that the SelectJB calls use the
                // code "22" instead of "12".
                signdatatable = DataSave["z3j_1_2$2"];
                for (int i = 0; i < signdatatable.Rows.Count; i++)
                {
                    // Same key value "32" as the first table, since both use the AddZ3Rows row
                    // map.
                    if (signdatatable.Rows[i]["xuhao"].ToString() == "32")
                    {
                        // Overwrites the lsjbdm from the first table only when a matching row
                        // exists here.
                        strLsjbdm = signdatatable.Rows[i]["lsjbdm"].ToString();
                        string strz05 = string.Empty;
                        strz05 = signdatatable.Rows[i]["z05"].ToString();
                        // Same four-term net as the first table, but every SelectJB call passes
                        // "22". Example: stored 25 and results 6, 2, 1, 3 give 25 + 6 - 2 + 1 - 3
                        // = 27.
                        signdatatable.Rows[i]["z05"] = double.Parse(strz05) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", Conn) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);
                        #region
                        double dR = double.Parse(signdatatable.Rows[i]["z05"].ToString());//第5行
                        double tb1R = double.Parse(signdatatable.Rows[i]["Z03"].ToString());//第7行
                        double gfR = double.Parse(signdatatable.Rows[i]["Z04"].ToString());//第8行
                        double qtR = double.Parse(signdatatable.Rows[i]["Z06"].ToString());//第10行
                        double zcy1R = double.Parse(signdatatable.Rows[i]["Z09"].ToString());//第13行
                        double zczfR = double.Parse(signdatatable.Rows[i]["Z18"].ToString());//第22行
                        double qtzcR = double.Parse(signdatatable.Rows[i]["Z26"].ToString());//第31行
                        double qtmzxR = double.Parse(signdatatable.Rows[i]["Z27"].ToString());//第32行
                        double qtmnxorR = double.Parse(signdatatable.Rows[i]["Z28"].ToString());//第33行
                        double wrzcorR = double.Parse(signdatatable.Rows[i]["Z29"].ToString());//第34行
                        double blzcR = double.Parse(signdatatable.Rows[i]["Z21"].ToString());//第25行
                        //经常性活动 Z02=Z3+Z4+Z5+Z6+Z9,第一行=第七行+第八行+第五行+第十行+第十三行
                        double peR = tb1R + gfR + dR + qtR + zcy1R;
                        signdatatable.Rows[i]["Z02"] = peR;
                        //8Z10=Z2-Z18,第十四行=第一行—第二十二行
                        double peR1 = (peR - zczfR);
                        signdatatable.Rows[i]["Z10"] = peR1;
                        //12L13=L5-L21,第十五行=第五行-第二十五行 , , 
                        double redR = dR - blzcR;
                        signdatatable.Rows[i]["Z13"] = redR;
                        //二、非经常性活动 Z01=Z2+Z26+Z27+Z28+Z29,第四十行=第一行+第三十一行+第三十二行+第三十三行+第三十四行
                        double gewR = peR + qtzcR + qtmzxR + qtmnxorR + wrzcorR;
                        signdatatable.Rows[i]["Z01"] = gewR;
                        #endregion
                        break;
                    }
                }
                // Same row map as the first table, applied to this table with its own lsjbdm.
                AddZ3Rows(ref signdatatable, strLsjbdm);

                // First f table: key row is xuhao "26" and the SelectJB code is "12". The
                // recomputed columns and formulas are the same as in the plain tables.
                signdatatable = DataSave["z3j_1_2f$1"];
                for (int i = 0; i < signdatatable.Rows.Count; i++)
                {
                    // Uses "26" because the f row map in AddZ3FRows ends target 1's list with 26
                    // rather than 32.
                    if (signdatatable.Rows[i]["xuhao"].ToString() == "26")
                    {
                        strLsjbdm = signdatatable.Rows[i]["lsjbdm"].ToString();
                        string strz05 = string.Empty;
                        strz05 = signdatatable.Rows[i]["z05"].ToString();
                        // Same net adjustment with "12", as in the first plain table.
                        signdatatable.Rows[i]["z05"] = double.Parse(strz05) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", Conn) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);
                        #region
                        double dR = double.Parse(signdatatable.Rows[i]["z05"].ToString());//第5行
                        double tb1R = double.Parse(signdatatable.Rows[i]["Z03"].ToString());//第7行
                        double gfR = double.Parse(signdatatable.Rows[i]["Z04"].ToString());//第8行
                        double qtR = double.Parse(signdatatable.Rows[i]["Z06"].ToString());//第10行
                        double zcy1R = double.Parse(signdatatable.Rows[i]["Z09"].ToString());//第13行
                        double zczfR = double.Parse(signdatatable.Rows[i]["Z18"].ToString());//第22行
                        double qtzcR = double.Parse(signdatatable.Rows[i]["Z26"].ToString());//第31行
                        double qtmzxR = double.Parse(signdatatable.Rows[i]["Z27"].ToString());//第32行
                        double qtmnxorR = double.Parse(signdatatable.Rows[i]["Z28"].ToString());//第33行
                        double wrzcorR = double.Parse(signdatatable.Rows[i]["Z29"].ToString());//第34行
                        double blzcR = double.Parse(signdatatable.Rows[i]["Z21"].ToString());//第25行
                        //经常性活动 Z02=Z3+Z4+Z5+Z6+Z9,第一行=第七行+第八行+第五行+第十行+第十三行
                        double peR = tb1R + gfR + dR + qtR + zcy1R;
                        signdatatable.Rows[i]["Z02"] = peR;
                        //8Z10=Z2-Z18,第十四行=第一行—第二十二行
                        double peR1 = (peR - zczfR);
                        signdatatable.Rows[i]["Z10"] = peR1;
                        //12L13=L5-L21,第十五行=第五行-第二十五行 , , 
                        double redR = dR - blzcR;
                        signdatatable.Rows[i]["Z13"] = redR;
                        //二、非经常性活动 Z01=Z2+Z26+Z27+Z28+Z29,第四十行=第一行+第三十一行+第三十二行+第三十三行+第三十四行
                        double gewR = peR + qtzcR + qtmzxR + qtmnxorR + wrzcorR;
                        signdatatable.Rows[i]["Z01"] = gewR;
                        #endregion
                        break;
                    }
                }
                // The f tables use AddZ3FRows, whose targets and lists differ from AddZ3Rows.
                AddZ3FRows(ref signdatatable, strLsjbdm);

                // Last table: xuhao "26" with the SelectJB code "22".
                signdatatable = DataSave["z3j_1_2f$2"];
                for (int i = 0; i < signdatatable.Rows.Count; i++)
                {
                    if (signdatatable.Rows[i]["xuhao"].ToString() == "26")
                    {
                        strLsjbdm = signdatatable.Rows[i]["lsjbdm"].ToString();
                        string strz05 = string.Empty;
                        strz05 = signdatatable.Rows[i]["z05"].ToString();
                        // Same four-term net with "22" added to z05 before the totals below are
                        // rebuilt.
                        signdatatable.Rows[i]["z05"] = double.Parse(strz05) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", Conn) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);
                        #region
                        double dR = double.Parse(signdatatable.Rows[i]["z05"].ToString());//第5行
                        double tb1R = double.Parse(signdatatable.Rows[i]["Z03"].ToString());//第7行
                        double gfR = double.Parse(signdatatable.Rows[i]["Z04"].ToString());//第8行
                        double qtR = double.Parse(signdatatable.Rows[i]["Z06"].ToString());//第10行
                        double zcy1R = double.Parse(signdatatable.Rows[i]["Z09"].ToString());//第13行
                        double zczfR = double.Parse(signdatatable.Rows[i]["Z18"].ToString());//第22行
                        double qtzcR = double.Parse(signdatatable.Rows[i]["Z26"].ToString());//第31行
                        double qtmzxR = double.Parse(signdatatable.Rows[i]["Z27"].ToString());//第32行
                        double qtmnxorR = double.Parse(signdatatable.Rows[i]["Z28"].ToString());//第33行
                        double wrzcorR = double.Parse(signdatatable.Rows[i]["Z29"].ToString());//第34行
                        double blzcR = double.Parse(signdatatable.Rows[i]["Z21"].ToString());//第25行
                        //经常性活动 Z02=Z3+Z4+Z5+Z6+Z9,第一行=第七行+第八行+第五行+第十行+第十三行
                        double peR = tb1R + gfR + dR + qtR + zcy1R;
                        signdatatable.Rows[i]["Z02"] = peR;
                        //8Z10=Z2-Z18,第十四行=第一行—第二十二行
                        double peR1 = (peR - zczfR);
                        signdatatable.Rows[i]["Z10"] = peR1;
                        //12L13=L5-L21,第十五行=第五行-第二十五行 , , 
                        double redR = dR - blzcR;
                        signdatatable.Rows[i]["Z13"] = redR;
                        //二、非经常性活动 Z01=Z2+Z26+Z27+Z28+Z29,第四十行=第一行+第三十一行+第三十二行+第三十三行+第三十四行
                        double gewR = peR + qtzcR + qtmzxR + qtmnxorR + wrzcorR;
                        signdatatable.Rows[i]["Z01"] = gewR;
                        #endregion
                        break;
                    }
                }
                // Final step: applies the f row map to this table with its lsjbdm, or with the
                // value left from the previous table if no row matched.
                AddZ3FRows(ref signdatatable, strLsjbdm);
            }
        }

        /// <summary>
        /// Z4 counterpart of AddZ3JDataZColumns, also gated on LevelNumber being -1, over z4_1_2$1,
        /// z4_1_2$2, z4_1_2f$1 and z4_1_2f$2. Here the SelectJB net goes into z69. The row's Z33,
        /// Z02 and Z01 are rebuilt in that order, because each total feeds the next. The plain
        /// tables reuse AddZ3Rows and the f tables reuse AddZ3FRows, so both table families share
        /// the same row maps.
        /// </summary>
        protected void AddZ4DataZColumns()
        {
            // No work at all for other LevelNumber values.
            if (LevelNumber == -1)
            {
                // Key row is xuhao "32" here, and the SelectJB code is "12".
                DataTable signdatatable = DataSave["z4_1_2$1"];
                // Carried across all four tables without reset, so a table with no matching row
                // reuses the previous table's lsjbdm, or an empty string for the first table.
                string strLsjbdm = string.Empty;
                for (int i = 0; i < signdatatable.Rows.Count; i++)
                {
                    // Exact string match on xuhao; only the first matching row is processed.
                    if (signdatatable.Rows[i]["xuhao"].ToString() == "32")
                    {
                        strLsjbdm = signdatatable.Rows[i]["lsjbdm"].ToString();
                        string strz69 = string.Empty;
                        strz69 = signdatatable.Rows[i]["z69"].ToString();
                        // Same net as in the Z3 method: add SelectJB for variables 1 and 3 and
                        // subtract those for 2 and 4, all with DQDM and "12". Example: stored 40
                        // and results 10, 4, 3, 4 give 45. A second run on the same table adds the
                        // net again.
                        signdatatable.Rows[i]["z69"] = double.Parse(strz69) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", Conn) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);

                        #region
                        // Re-read after the write, so the adjusted z69 is the value summed into
                        // Z33.
                        double lij69 = double.Parse(signdatatable.Rows[i]["z69"].ToString());
                        //  第四十三行
                        double z03 = double.Parse(signdatatable.Rows[i]["Z03"].ToString());
                        // Every double.Parse here throws FormatException on an empty or DBNull
                        // cell. That ends the method with earlier cells and tables already
                        // changed.
                        double z12 = double.Parse(signdatatable.Rows[i]["Z12"].ToString());
                        double z34 = double.Parse(signdatatable.Rows[i]["Z34"].ToString());
                        double z35 = double.Parse(signdatatable.Rows[i]["Z35"].ToString());
                        double z36 = double.Parse(signdatatable.Rows[i]["Z36"].ToString());
                        double z37 = double.Parse(signdatatable.Rows[i]["Z37"].ToString());
                        double z38 = double.Parse(signdatatable.Rows[i]["Z38"].ToString());
                        double z39 = double.Parse(signdatatable.Rows[i]["Z39"].ToString());
                        double z40 = double.Parse(signdatatable.Rows[i]["Z40"].ToString());
                        double z41 = double.Parse(signdatatable.Rows[i]["Z41"].ToString());
                        double z43 = double.Parse(signdatatable.Rows[i]["Z43"].ToString());
                        double z47 = double.Parse(signdatatable.Rows[i]["Z47"].ToString());
                        double z48 = double.Parse(signdatatable.Rows[i]["Z48"].ToString());
                        double z50 = double.Parse(signdatatable.Rows[i]["Z50"].ToString());
                        double z51 = double.Parse(signdatatable.Rows[i]["Z51"].ToString());
                        double z52 = double.Parse(signdatatable.Rows[i]["Z52"].ToString());
                        double z53 = double.Parse(signdatatable.Rows[i]["Z53"].ToString());
                        double z54 = double.Parse(signdatatable.Rows[i]["Z54"].ToString());
                        double z56 = double.Parse(signdatatable.Rows[i]["Z56"].ToString());
                        double z57 = double.Parse(signdatatable.Rows[i]["Z57"].ToString());
                        double z60 = double.Parse(signdatatable.Rows[i]["Z60"].ToString());
                        double z61 = double.Parse(signdatatable.Rows[i]["Z61"].ToString());
                        double z62 = double.Parse(signdatatable.Rows[i]["Z62"].ToString());
                        double z63 = double.Parse(signdatatable.Rows[i]["Z63"].ToString());
                        double z64 = double.Parse(signdatatable.Rows[i]["Z64"].ToString());
                        double z65 = double.Parse(signdatatable.Rows[i]["Z65"].ToString());
                        double z66 = double.Parse(signdatatable.Rows[i]["Z66"].ToString());
                        double z68 = double.Parse(signdatatable.Rows[i]["Z68"].ToString());
                        double z72 = double.Parse(signdatatable.Rows[i]["Z72"].ToString());
                        double z84 = double.Parse(signdatatable.Rows[i]["Z84"].ToString());
                        double z85 = double.Parse(signdatatable.Rows[i]["Z85"].ToString());
                        // 第四十四行: Z33=Z34+Z35+Z36+Z37+Z38+Z39+Z40+Z41+Z43+Z47+Z48+Z51+Z52+Z53+Z54+Z56+Z57+Z60+Z61+Z62+Z63+Z64+Z65+Z66+Z68+Z69
                        double lij44 = z34 + z35 + z36 + z37 + z38 + z39 + z40 + z41 + z43 + z47 + z48 + z51 + z52 + z53 + z54 + z56 + z57 + z60 + z61 + z62 + z63 + z64 + z65 + z66 + z68 + lij69;
                        // Sum of 26 values: 25 parsed cells plus the adjusted z69. Example: if
                        // each of the 25 cells is 1 and z69 is 45, Z33 becomes 25 + 45 = 70.
                        signdatatable.Rows[i]["Z33"] = lij44;

                        //第三十六行：Z02=Z03+Z12+Z33+Z72+Z84
                        double lij36 = z03 + z12 + lij44 + z72 + z84;
                        // Uses the local lij44 rather than re-reading Z33. Example: Z03 100, Z12
                        // 50, Z33 70, Z72 5 and Z84 10 give Z02 = 235.
                        signdatatable.Rows[i]["Z02"] = lij36;
                        //1总计：Z01=Z02+Z85
                        double lij1 = lij36 + z85;
                        // Built on lij36, so it must follow the Z02 step. With Z85 = 30 the
                        // example gives Z01 = 235 + 30 = 265.
                        signdatatable.Rows[i]["Z01"] = lij1;
                        #endregion
                        // Later rows with the same xuhao keep their old values.
                        break;
                    }
                }
                // A Z4 table, but it goes through the Z3 plain row map.
                AddZ3Rows(ref signdatatable, strLsjbdm);

                // Same steps as the first Z4 table, except that the SelectJB code is "22".
                signdatatable = DataSave["z4_1_2$2"];
                for (int i = 0; i < signdatatable.Rows.Count; i++)
                {
                    if (signdatatable.Rows[i]["xuhao"].ToString() == "32")
                    {
                        strLsjbdm = signdatatable.Rows[i]["lsjbdm"].ToString();
                        string strz69 = string.Empty;
                        strz69 = signdatatable.Rows[i]["z69"].ToString();
                        // Net added to z69 with code "22"; the totals below are rebuilt from this
                        // adjusted value.
                        signdatatable.Rows[i]["z69"] = double.Parse(strz69) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", Conn) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);

                        #region
                        double lij69 = double.Parse(signdatatable.Rows[i]["z69"].ToString());
                        //  第四十三行
                        double z03 = double.Parse(signdatatable.Rows[i]["Z03"].ToString());
                        double z12 = double.Parse(signdatatable.Rows[i]["Z12"].ToString());
                        double z34 = double.Parse(signdatatable.Rows[i]["Z34"].ToString());
                        double z35 = double.Parse(signdatatable.Rows[i]["Z35"].ToString());
                        double z36 = double.Parse(signdatatable.Rows[i]["Z36"].ToString());
                        double z37 = double.Parse(signdatatable.Rows[i]["Z37"].ToString());
                        double z38 = double.Parse(signdatatable.Rows[i]["Z38"].ToString());
                        double z39 = double.Parse(signdatatable.Rows[i]["Z39"].ToString());
                        double z40 = double.Parse(signdatatable.Rows[i]["Z40"].ToString());
                        double z41 = double.Parse(signdatatable.Rows[i]["Z41"].ToString());
                        double z43 = double.Parse(signdatatable.Rows[i]["Z43"].ToString());
                        double z47 = double.Parse(signdatatable.Rows[i]["Z47"].ToString());
                        double z48 = double.Parse(signdatatable.Rows[i]["Z48"].ToString());
                        double z50 = double.Parse(signdatatable.Rows[i]["Z50"].ToString());
                        double z51 = double.Parse(signdatatable.Rows[i]["Z51"].ToString());
                        double z52 = double.Parse(signdatatable.Rows[i]["Z52"].ToString());
                        double z53 = double.Parse(signdatatable.Rows[i]["Z53"].ToString());
                        double z54 = double.Parse(signdatatable.Rows[i]["Z54"].ToString());
                        double z56 = double.Parse(signdatatable.Rows[i]["Z56"].ToString());
                        double z57 = double.Parse(signdatatable.Rows[i]["Z57"].ToString());
                        double z60 = double.Parse(signdatatable.Rows[i]["Z60"].ToString());
                        double z61 = double.Parse(signdatatable.Rows[i]["Z61"].ToString());
                        double z62 = double.Parse(signdatatable.Rows[i]["Z62"].ToString());
                        double z63 = double.Parse(signdatatable.Rows[i]["Z63"].ToString());
                        double z64 = double.Parse(signdatatable.Rows[i]["Z64"].ToString());
                        double z65 = double.Parse(signdatatable.Rows[i]["Z65"].ToString());
                        double z66 = double.Parse(signdatatable.Rows[i]["Z66"].ToString());
                        double z68 = double.Parse(signdatatable.Rows[i]["Z68"].ToString());
                        double z72 = double.Parse(signdatatable.Rows[i]["Z72"].ToString());
                        double z84 = double.Parse(signdatatable.Rows[i]["Z84"].ToString());
                        double z85 = double.Parse(signdatatable.Rows[i]["Z85"].ToString());
                        // 第四十四行: Z33=Z34+Z35+Z36+Z37+Z38+Z39+Z40+Z41+Z43+Z47+Z48+Z51+Z52+Z53+Z54+Z56+Z57+Z60+Z61+Z62+Z63+Z64+Z65+Z66+Z68+Z69
                        double lij44 = z34 + z35 + z36 + z37 + z38 + z39 + z40 + z41 + z43 + z47 + z48 + z51 + z52 + z53 + z54 + z56 + z57 + z60 + z61 + z62 + z63 + z64 + z65 + z66 + z68 + lij69;
                        signdatatable.Rows[i]["Z33"] = lij44;

                        //第三十六行：Z02=Z03+Z12+Z33+Z72+Z84
                        double lij36 = z03 + z12 + lij44 + z72 + z84;
                        signdatatable.Rows[i]["Z02"] = lij36;
                        //1总计：Z01=Z02+Z85
                        double lij1 = lij36 + z85;
                        signdatatable.Rows[i]["Z01"] = lij1;
                        #endregion
                        break;
                    }
                }
                // Same AddZ3Rows row map, applied with this table's lsjbdm.
                AddZ3Rows(ref signdatatable, strLsjbdm);

                // First Z4 f table: key xuhao "26" with code "12", matching the f row map used
                // afterwards.
                signdatatable = DataSave["z4_1_2f$1"];
                for (int i = 0; i < signdatatable.Rows.Count; i++)
                {
                    // "26" matches the last number in target 1's list in AddZ3FRows.
                    if (signdatatable.Rows[i]["xuhao"].ToString() == "26")
                    {
                        strLsjbdm = signdatatable.Rows[i]["lsjbdm"].ToString();
                        string strz69 = string.Empty;
                        strz69 = signdatatable.Rows[i]["z69"].ToString();
                        // Same adjustment as the first Z4 table, code "12".
                        signdatatable.Rows[i]["z69"] = double.Parse(strz69) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", Conn) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);

                        #region
                        double lij69 = double.Parse(signdatatable.Rows[i]["z69"].ToString());
                        //  第四十三行
                        double z03 = double.Parse(signdatatable.Rows[i]["Z03"].ToString());
                        double z12 = double.Parse(signdatatable.Rows[i]["Z12"].ToString());
                        double z34 = double.Parse(signdatatable.Rows[i]["Z34"].ToString());
                        double z35 = double.Parse(signdatatable.Rows[i]["Z35"].ToString());
                        double z36 = double.Parse(signdatatable.Rows[i]["Z36"].ToString());
                        double z37 = double.Parse(signdatatable.Rows[i]["Z37"].ToString());
                        double z38 = double.Parse(signdatatable.Rows[i]["Z38"].ToString());
                        double z39 = double.Parse(signdatatable.Rows[i]["Z39"].ToString());
                        double z40 = double.Parse(signdatatable.Rows[i]["Z40"].ToString());
                        double z41 = double.Parse(signdatatable.Rows[i]["Z41"].ToString());
                        double z43 = double.Parse(signdatatable.Rows[i]["Z43"].ToString());
                        double z47 = double.Parse(signdatatable.Rows[i]["Z47"].ToString());
                        double z48 = double.Parse(signdatatable.Rows[i]["Z48"].ToString());
                        double z50 = double.Parse(signdatatable.Rows[i]["Z50"].ToString());
                        double z51 = double.Parse(signdatatable.Rows[i]["Z51"].ToString());
                        double z52 = double.Parse(signdatatable.Rows[i]["Z52"].ToString());
                        double z53 = double.Parse(signdatatable.Rows[i]["Z53"].ToString());
                        double z54 = double.Parse(signdatatable.Rows[i]["Z54"].ToString());
                        double z56 = double.Parse(signdatatable.Rows[i]["Z56"].ToString());
                        double z57 = double.Parse(signdatatable.Rows[i]["Z57"].ToString());
                        double z60 = double.Parse(signdatatable.Rows[i]["Z60"].ToString());
                        double z61 = double.Parse(signdatatable.Rows[i]["Z61"].ToString());
                        double z62 = double.Parse(signdatatable.Rows[i]["Z62"].ToString());
                        double z63 = double.Parse(signdatatable.Rows[i]["Z63"].ToString());
                        double z64 = double.Parse(signdatatable.Rows[i]["Z64"].ToString());
                        double z65 = double.Parse(signdatatable.Rows[i]["Z65"].ToString());
                        double z66 = double.Parse(signdatatable.Rows[i]["Z66"].ToString());
                        double z68 = double.Parse(signdatatable.Rows[i]["Z68"].ToString());
                        double z72 = double.Parse(signdatatable.Rows[i]["Z72"].ToString());
                        double z84 = double.Parse(signdatatable.Rows[i]["Z84"].ToString());
                        double z85 = double.Parse(signdatatable.Rows[i]["Z85"].ToString());
                        // 第四十四行: Z33=Z34+Z35+Z36+Z37+Z38+Z39+Z40+Z41+Z43+Z47+Z48+Z51+Z52+Z53+Z54+Z56+Z57+Z60+Z61+Z62+Z63+Z64+Z65+Z66+Z68+Z69
                        double lij44 = z34 + z35 + z36 + z37 + z38 + z39 + z40 + z41 + z43 + z47 + z48 + z51 + z52 + z53 + z54 + z56 + z57 + z60 + z61 + z62 + z63 + z64 + z65 + z66 + z68 + lij69;
                        signdatatable.Rows[i]["Z33"] = lij44;

                        //第三十六行：Z02=Z03+Z12+Z33+Z72+Z84
                        double lij36 = z03 + z12 + lij44 + z72 + z84;
                        signdatatable.Rows[i]["Z02"] = lij36;
                        //1总计：Z01=Z02+Z85
                        double lij1 = lij36 + z85;
                        signdatatable.Rows[i]["Z01"] = lij1;
                        #endregion
                        break;
                    }
                }
                // The Z4 f tables use the same AddZ3FRows map as the Z3 f tables.
                AddZ3FRows(ref signdatatable, strLsjbdm);

                // Last Z4 table: xuhao "26" and code "22".
                signdatatable = DataSave["z4_1_2f$2"];
                for (int i = 0; i < signdatatable.Rows.Count; i++)
                {
                    if (signdatatable.Rows[i]["xuhao"].ToString() == "26")
                    {
                        strLsjbdm = signdatatable.Rows[i]["lsjbdm"].ToString();
                        string strz69 = string.Empty;
                        strz69 = signdatatable.Rows[i]["z69"].ToString();
                        // Net of the four SelectJB values with "22", added to z69 before Z33, Z02
                        // and Z01 are rebuilt.
                        signdatatable.Rows[i]["z69"] = double.Parse(strz69) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", Conn) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);

                        #region
                        double lij69 = double.Parse(signdatatable.Rows[i]["z69"].ToString());
                        //  第四十三行
                        double z03 = double.Parse(signdatatable.Rows[i]["Z03"].ToString());
                        double z12 = double.Parse(signdatatable.Rows[i]["Z12"].ToString());
                        double z34 = double.Parse(signdatatable.Rows[i]["Z34"].ToString());
                        double z35 = double.Parse(signdatatable.Rows[i]["Z35"].ToString());
                        double z36 = double.Parse(signdatatable.Rows[i]["Z36"].ToString());
                        double z37 = double.Parse(signdatatable.Rows[i]["Z37"].ToString());
                        double z38 = double.Parse(signdatatable.Rows[i]["Z38"].ToString());
                        double z39 = double.Parse(signdatatable.Rows[i]["Z39"].ToString());
                        double z40 = double.Parse(signdatatable.Rows[i]["Z40"].ToString());
                        double z41 = double.Parse(signdatatable.Rows[i]["Z41"].ToString());
                        double z43 = double.Parse(signdatatable.Rows[i]["Z43"].ToString());
                        double z47 = double.Parse(signdatatable.Rows[i]["Z47"].ToString());
                        double z48 = double.Parse(signdatatable.Rows[i]["Z48"].ToString());
                        double z50 = double.Parse(signdatatable.Rows[i]["Z50"].ToString());
                        double z51 = double.Parse(signdatatable.Rows[i]["Z51"].ToString());
                        double z52 = double.Parse(signdatatable.Rows[i]["Z52"].ToString());
                        double z53 = double.Parse(signdatatable.Rows[i]["Z53"].ToString());
                        double z54 = double.Parse(signdatatable.Rows[i]["Z54"].ToString());
                        double z56 = double.Parse(signdatatable.Rows[i]["Z56"].ToString());
                        double z57 = double.Parse(signdatatable.Rows[i]["Z57"].ToString());
                        double z60 = double.Parse(signdatatable.Rows[i]["Z60"].ToString());
                        double z61 = double.Parse(signdatatable.Rows[i]["Z61"].ToString());
                        double z62 = double.Parse(signdatatable.Rows[i]["Z62"].ToString());
                        double z63 = double.Parse(signdatatable.Rows[i]["Z63"].ToString());
                        double z64 = double.Parse(signdatatable.Rows[i]["Z64"].ToString());
                        double z65 = double.Parse(signdatatable.Rows[i]["Z65"].ToString());
                        double z66 = double.Parse(signdatatable.Rows[i]["Z66"].ToString());
                        double z68 = double.Parse(signdatatable.Rows[i]["Z68"].ToString());
                        double z72 = double.Parse(signdatatable.Rows[i]["Z72"].ToString());
                        double z84 = double.Parse(signdatatable.Rows[i]["Z84"].ToString());
                        double z85 = double.Parse(signdatatable.Rows[i]["Z85"].ToString());
                        // 第四十四行: Z33=Z34+Z35+Z36+Z37+Z38+Z39+Z40+Z41+Z43+Z47+Z48+Z51+Z52+Z53+Z54+Z56+Z57+Z60+Z61+Z62+Z63+Z64+Z65+Z66+Z68+Z69
                        double lij44 = z34 + z35 + z36 + z37 + z38 + z39 + z40 + z41 + z43 + z47 + z48 + z51 + z52 + z53 + z54 + z56 + z57 + z60 + z61 + z62 + z63 + z64 + z65 + z66 + z68 + lij69;
                        signdatatable.Rows[i]["Z33"] = lij44;

                        //第三十六行：Z02=Z03+Z12+Z33+Z72+Z84
                        double lij36 = z03 + z12 + lij44 + z72 + z84;
                        signdatatable.Rows[i]["Z02"] = lij36;
                        //1总计：Z01=Z02+Z85
                        double lij1 = lij36 + z85;
                        signdatatable.Rows[i]["Z01"] = lij1;
                        #endregion
                        break;
                    }
                }
                // Applies the f row map; if no row matched above, the lsjbdm from z4_1_2f$1 or
                // earlier is used.
                AddZ3FRows(ref signdatatable, strLsjbdm);
            }
        }
    }
}
