/*
 * Adjusts and re-totals one marked row in each of eight in-memory tables for the second and third
 * report sheets, then passes each table on for row-level roll-ups. Each table is taken from
 * DataSave by name, and its first row whose xuhao text is "32" (plain tables) or "26" (the "f"
 * tables) is located. Query results from dalzb.SelectJB, keyed by DQDM, a column name from
 * GetDataColumnNameByVariable and the code "12" or "22", are folded into one stored column. The
 * row's chain of Z totals is then rebuilt from that column upward. Finally the table and that
 * row's lsjbdm go to AddZ2Rows, AddZ2FRows, AddZ3Rows or AddZ3FRows, which run after the row
 * totals are written.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Data;
using GemBox.Spreadsheet;
using Microsoft.Win32;
using log4net;
namespace Beldevo.Year_2017_Rep.View.zbsc
{
    /// <summary>
    /// 封装了常用的方法
    /// </summary>
    public partial class ZBBase
    {
        /// <summary>
        /// 自定义第二张表中的数据
        /// </summary>
        protected void AddZ2DataZColumns()
        {
            // The whole method is gated on LevelNumber being -1; for any other value none of the
            // four tables is read or changed.
            if (LevelNumber == -1)
            {
                //在表z2_1_2$1中插入数据
                DataTable signdatatable = DataSave["z2_1_2$1"];

                // lsjbdm is shared by all four blocks and is never reset between them, so a later
                // table with no matching row hands its helper the previous table's value; if the
                // first table has no match, its helper gets the empty string.
                string lsjbdm = string.Empty;

                // A linear scan that stops at the first matching row through the break below, so a
                // second row with the same xuhao is never adjusted.
                for (int j = 0; j < signdatatable.Rows.Count; j++)
                {
                    // The match is on the cell's text, so only the exact string "32" qualifies.
                    // The same number 32 is the last entry in the list AddZ2Rows passes for target
                    // 1.
                    if (signdatatable.Rows[j]["xuhao"].ToString() == "32")
                    {
                        // lsjbdm is taken before any column of the row is edited and is later the
                        // second argument of AddZ2Rows.
                        lsjbdm = signdatatable.Rows[j]["lsjbdm"].ToString();

                        //Z.5的值
                        string idd = string.Empty;
                        // DBNull.ToString() yields an empty string and Double.Parse throws
                        // FormatException on it, so a blank z05 stops the method here, leaving
                        // tables handled earlier already changed.
                        idd = signdatatable.Rows[j]["z05"].ToString();
                        // The difference is added on top of whatever z05 already holds, so each
                        // call of this method adds it again. Example: stored 100, the
                        // var_jb1_3_1_var query returns 30 and the var_jb1_4_1_var query returns
                        // 10, giving 120. Code "12" is used for the $1 tables and "22" for the $2
                        // tables.
                        signdatatable.Rows[j]["z05"] = Double.Parse(idd) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);
                        // The adjusted value is read back from the row, so the totals below use
                        // 120 rather than the original 100 still held in idd.
                        Double Z05 = Double.Parse(signdatatable.Rows[j]["z05"].ToString());


                        //Z.9的值

                        idd = signdatatable.Rows[j]["z09"].ToString();
                        // z09 follows the same pattern with the var_jb1_1_1_var and
                        // var_jb1_2_1_var queries. Example: stored 50, plus 20, minus 5, gives 65.
                        signdatatable.Rows[j]["z09"] = Double.Parse(idd) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", Conn);
                        Double Z09 = Double.Parse(signdatatable.Rows[j]["z09"].ToString());
                        // Names are written both as "z09" and "Z06". DataTable falls back to a
                        // case-insensitive column match, so both spellings reach the same column.
                        // Every column parsed here must exist and hold numeric text: a missing
                        // name throws ArgumentException, and a blank cell throws FormatException.
                        Double Z06 = Double.Parse(signdatatable.Rows[j]["Z06"].ToString());
                        Double Z07 = Double.Parse(signdatatable.Rows[j]["Z07"].ToString());
                        Double Z10 = Double.Parse(signdatatable.Rows[j]["Z10"].ToString());
                        Double Z11 = Double.Parse(signdatatable.Rows[j]["Z11"].ToString());
                        Double Z12 = Double.Parse(signdatatable.Rows[j]["Z12"].ToString());
                        Double Z13 = Double.Parse(signdatatable.Rows[j]["Z13"].ToString());
                        Double Z14 = Double.Parse(signdatatable.Rows[j]["Z14"].ToString());

                        Double Z15 = Double.Parse(signdatatable.Rows[j]["Z15"].ToString());
                        Double Z16 = Double.Parse(signdatatable.Rows[j]["Z16"].ToString());
                        Double Z17 = Double.Parse(signdatatable.Rows[j]["Z17"].ToString());
                        Double Z18 = Double.Parse(signdatatable.Rows[j]["Z18"].ToString());
                        Double Z19 = Double.Parse(signdatatable.Rows[j]["Z19"].ToString());
                        Double Z21 = Double.Parse(signdatatable.Rows[j]["Z21"].ToString());
                        Double Z23 = Double.Parse(signdatatable.Rows[j]["Z23"].ToString());


                        //求Z4
                        Double z4 = Z05 + Z06 + Z07;
                        // Z04 is built from the adjusted Z05. Continuing the example: 120 + Z06 5
                        // + Z07 5 = 130.
                        signdatatable.Rows[j]["Z04"] = z4;


                        //求Z8
                        Double z8 = Z10 + Z09;
                        // With Z10 at 15 and the adjusted Z09 at 65, Z08 becomes 80.
                        signdatatable.Rows[j]["Z08"] = z8;


                        //求Z3
                        Double z3 = z4 + z8;
                        // Z03 uses the local z4 and z8 rather than re-reading the row: 130 + 80 =
                        // 210.
                        signdatatable.Rows[j]["Z03"] = z3;


                        //求Z2
                        Double z2 = z3 + Z11 + Z13 + Z14 + Z15;
                        // Z02 adds four read columns to z3. If Z11, Z13, Z14 and Z15 total 40, Z02
                        // becomes 250.
                        signdatatable.Rows[j]["Z02"] = z2;


                        //求Z1
                        Double z1 = z2 + Z16 + Z17 + Z19 + Z21;

                        // Z01 stacks on z2. If Z16, Z17, Z19 and Z21 total 50, Z01 becomes 300,
                        // the top of the chain Z05 → Z04 → Z03 → Z02 → Z01.
                        signdatatable.Rows[j]["Z01"] = z1;
                        // Leaving the loop here confines the adjustment to the first row whose
                        // xuhao is "32".
                        break;
                    }

                }
                // AddZ2Rows is called even when no row matched, with lsjbdm as described at its
                // declaration.
                AddZ2Rows(ref signdatatable, lsjbdm);
                //在表z2_1_2$2中插入数据
                signdatatable = DataSave["z2_1_2$2"];

                // The second plain table repeats the same scan. Only the SelectJB code changes to
                // "22".
                for (int j = 0; j < signdatatable.Rows.Count; j++)
                {
                    // Again only the first row whose xuhao text is exactly "32" is edited.
                    if (signdatatable.Rows[j]["xuhao"].ToString() == "32")
                    {
                        // This overwrites the lsjbdm left by z2_1_2$1 only when a match is found.
                        lsjbdm = signdatatable.Rows[j]["lsjbdm"].ToString();

                        //Z.5的值
                        string idd = string.Empty;
                        // A blank z05 here throws FormatException after z2_1_2$1 has already been
                        // adjusted and rolled up.
                        idd = signdatatable.Rows[j]["z05"].ToString();
                        // Same arithmetic as the first table, but each query uses "22". Example:
                        // stored 80, plus 25, minus 5, gives 100.
                        signdatatable.Rows[j]["z05"] = Double.Parse(idd) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);
                        // Read back so that Z04 below sums the adjusted figure.
                        Double Z05 = Double.Parse(signdatatable.Rows[j]["z05"].ToString());


                        //Z.9的值

                        idd = signdatatable.Rows[j]["z09"].ToString();
                        // z09 is adjusted with the "22" results of the var_jb1_1_1_var and
                        // var_jb1_2_1_var queries, again cumulatively on the stored value.
                        signdatatable.Rows[j]["z09"] = Double.Parse(idd) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", Conn);
                        Double Z09 = Double.Parse(signdatatable.Rows[j]["z09"].ToString());
                        // These reads carry the same requirement as the first table: every named
                        // column must exist and parse as a number.
                        Double Z06 = Double.Parse(signdatatable.Rows[j]["Z06"].ToString());
                        Double Z07 = Double.Parse(signdatatable.Rows[j]["Z07"].ToString());
                        Double Z10 = Double.Parse(signdatatable.Rows[j]["Z10"].ToString());
                        Double Z11 = Double.Parse(signdatatable.Rows[j]["Z11"].ToString());
                        Double Z12 = Double.Parse(signdatatable.Rows[j]["Z12"].ToString());
                        Double Z13 = Double.Parse(signdatatable.Rows[j]["Z13"].ToString());
                        Double Z14 = Double.Parse(signdatatable.Rows[j]["Z14"].ToString());

                        Double Z15 = Double.Parse(signdatatable.Rows[j]["Z15"].ToString());
                        Double Z16 = Double.Parse(signdatatable.Rows[j]["Z16"].ToString());
                        Double Z17 = Double.Parse(signdatatable.Rows[j]["Z17"].ToString());
                        Double Z18 = Double.Parse(signdatatable.Rows[j]["Z18"].ToString());
                        Double Z19 = Double.Parse(signdatatable.Rows[j]["Z19"].ToString());
                        Double Z21 = Double.Parse(signdatatable.Rows[j]["Z21"].ToString());


                        //求Z4
                        Double z4 = Z05 + Z06 + Z07;
                        // The chain of totals is identical to the first table's: Z04, then Z08,
                        // Z03, Z02 and Z01, each from locals already computed.
                        signdatatable.Rows[j]["Z04"] = z4;


                        //求Z8
                        Double z8 = Z10 + Z09;
                        signdatatable.Rows[j]["Z08"] = z8;


                        //求Z3
                        Double z3 = z4 + z8;
                        // z3 is summed from the locals, so a stale Z03 already in the row has no
                        // effect on the result.
                        signdatatable.Rows[j]["Z03"] = z3;


                        //求Z2
                        Double z2 = z3 + Z11 + Z13 + Z14 + Z15;
                        signdatatable.Rows[j]["Z02"] = z2;


                        //求Z1
                        Double z1 = z2 + Z16 + Z17 + Z19 + Z21;

                        // Z01 is written last, after every lower total it depends on has been
                        // stored.
                        signdatatable.Rows[j]["Z01"] = z1;
                        // The break keeps any later duplicate "32" row untouched.
                        break;
                    }

                }
                // Unlike the "f" tables, the plain tables are rolled up by AddZ2Rows.
                AddZ2Rows(ref signdatatable, lsjbdm);

                //集团母公司
                //在表z2_1_2f$1中插入数据
                signdatatable = DataSave["z2_1_2f$1"];

                // This "f" variant looks for xuhao "26" instead of "32". That number is the last
                // entry in the list AddZ2FRows passes for target 1.
                for (int j = 0; j < signdatatable.Rows.Count; j++)
                {
                    // The exact-text match means a cell such as "26.0" would not be found, leaving
                    // the row totals unchanged.
                    if (signdatatable.Rows[j]["xuhao"].ToString() == "26")
                    {
                        // If no "26" row exists, the lsjbdm from z2_1_2$2 is still passed to
                        // AddZ2FRows.
                        lsjbdm = signdatatable.Rows[j]["lsjbdm"].ToString();

                        //Z.5的值
                        string idd = string.Empty;
                        idd = signdatatable.Rows[j]["z05"].ToString();
                        // This table uses code "12", like z2_1_2$1. The net difference is added to
                        // the stored z05, as in the plain tables.
                        signdatatable.Rows[j]["z05"] = Double.Parse(idd) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);
                        Double Z05 = Double.Parse(signdatatable.Rows[j]["z05"].ToString());


                        //Z.9的值

                        idd = signdatatable.Rows[j]["z09"].ToString();
                        // Same z09 adjustment as the plain $1 table, with code "12".
                        signdatatable.Rows[j]["z09"] = Double.Parse(idd) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", Conn);
                        Double Z09 = Double.Parse(signdatatable.Rows[j]["z09"].ToString());
                        // Each parsed column must hold numeric text, or the method throws before
                        // any total in this row is written.
                        Double Z06 = Double.Parse(signdatatable.Rows[j]["Z06"].ToString());
                        Double Z07 = Double.Parse(signdatatable.Rows[j]["Z07"].ToString());
                        Double Z10 = Double.Parse(signdatatable.Rows[j]["Z10"].ToString());
                        Double Z11 = Double.Parse(signdatatable.Rows[j]["Z11"].ToString());
                        Double Z12 = Double.Parse(signdatatable.Rows[j]["Z12"].ToString());
                        Double Z13 = Double.Parse(signdatatable.Rows[j]["Z13"].ToString());
                        Double Z14 = Double.Parse(signdatatable.Rows[j]["Z14"].ToString());

                        Double Z15 = Double.Parse(signdatatable.Rows[j]["Z15"].ToString());
                        Double Z16 = Double.Parse(signdatatable.Rows[j]["Z16"].ToString());
                        Double Z17 = Double.Parse(signdatatable.Rows[j]["Z17"].ToString());
                        Double Z18 = Double.Parse(signdatatable.Rows[j]["Z18"].ToString());
                        Double Z19 = Double.Parse(signdatatable.Rows[j]["Z19"].ToString());
                        Double Z21 = Double.Parse(signdatatable.Rows[j]["Z21"].ToString());


                        //求Z4
                        Double z4 = Z05 + Z06 + Z07;
                        // Same order of totals as the plain tables. Z04 must be stored before Z03
                        // is derived from it.
                        signdatatable.Rows[j]["Z04"] = z4;


                        //求Z8
                        Double z8 = Z10 + Z09;
                        signdatatable.Rows[j]["Z08"] = z8;


                        //求Z3
                        Double z3 = z4 + z8;
                        signdatatable.Rows[j]["Z03"] = z3;


                        //求Z2
                        Double z2 = z3 + Z11 + Z13 + Z14 + Z15;
                        // With example values Z03 210 and Z11 + Z13 + Z14 + Z15 = 40, Z02 becomes
                        // 250, as in the first table.
                        signdatatable.Rows[j]["Z02"] = z2;


                        //求Z1
                        Double z1 = z2 + Z16 + Z17 + Z19 + Z21;

                        // Z01 closes the chain for the "26" row.
                        signdatatable.Rows[j]["Z01"] = z1;
                        // Only the first "26" row is adjusted.
                        break;
                    }

                }
                // AddZ2FRows uses a different target and list layout from AddZ2Rows, matching the
                // "f" tables' row numbering.
                AddZ2FRows(ref signdatatable, lsjbdm);

                // 在表z2_1_2f$2中插入数据-集团
                signdatatable = DataSave["z2_1_2f$2"];

                // The last table on the second sheet pairs xuhao "26" with code "22".
                for (int j = 0; j < signdatatable.Rows.Count; j++)
                {
                    if (signdatatable.Rows[j]["xuhao"].ToString() == "26")
                    {
                        // lsjbdm is updated here only on a match.
                        lsjbdm = signdatatable.Rows[j]["lsjbdm"].ToString();

                        //Z.5的值
                        string idd = string.Empty;
                        idd = signdatatable.Rows[j]["z05"].ToString();
                        // Code "22" matches z2_1_2$2. Example: stored 60, plus 10, minus 4, gives
                        // 66.
                        signdatatable.Rows[j]["z05"] = Double.Parse(idd) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);
                        Double Z05 = Double.Parse(signdatatable.Rows[j]["z05"].ToString());


                        //Z.9的值

                        idd = signdatatable.Rows[j]["z09"].ToString();
                        // z09 is adjusted the same way with code "22".
                        signdatatable.Rows[j]["z09"] = Double.Parse(idd) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", Conn);
                        Double Z09 = Double.Parse(signdatatable.Rows[j]["z09"].ToString());
                        // A blank or missing column here throws after the other three tables have
                        // already been adjusted and rolled up.
                        Double Z06 = Double.Parse(signdatatable.Rows[j]["Z06"].ToString());
                        Double Z07 = Double.Parse(signdatatable.Rows[j]["Z07"].ToString());
                        Double Z10 = Double.Parse(signdatatable.Rows[j]["Z10"].ToString());
                        Double Z11 = Double.Parse(signdatatable.Rows[j]["Z11"].ToString());
                        Double Z12 = Double.Parse(signdatatable.Rows[j]["Z12"].ToString());
                        Double Z13 = Double.Parse(signdatatable.Rows[j]["Z13"].ToString());
                        Double Z14 = Double.Parse(signdatatable.Rows[j]["Z14"].ToString());

                        Double Z15 = Double.Parse(signdatatable.Rows[j]["Z15"].ToString());
                        Double Z16 = Double.Parse(signdatatable.Rows[j]["Z16"].ToString());
                        Double Z17 = Double.Parse(signdatatable.Rows[j]["Z17"].ToString());
                        Double Z18 = Double.Parse(signdatatable.Rows[j]["Z18"].ToString());
                        Double Z19 = Double.Parse(signdatatable.Rows[j]["Z19"].ToString());
                        Double Z21 = Double.Parse(signdatatable.Rows[j]["Z21"].ToString());


                        //求Z4
                        Double z4 = Z05 + Z06 + Z07;
                        // The same five-level chain is rebuilt from the adjusted Z05 and Z09.
                        signdatatable.Rows[j]["Z04"] = z4;


                        //求Z8
                        Double z8 = Z10 + Z09;
                        signdatatable.Rows[j]["Z08"] = z8;


                        //求Z3
                        Double z3 = z4 + z8;
                        signdatatable.Rows[j]["Z03"] = z3;


                        //求Z2
                        Double z2 = z3 + Z11 + Z13 + Z14 + Z15;
                        signdatatable.Rows[j]["Z02"] = z2;


                        //求Z1
                        Double z1 = z2 + Z16 + Z17 + Z19 + Z21;

                        // Z01 is the last value written for this row.
                        signdatatable.Rows[j]["Z01"] = z1;
                        break;
                    }

                }
                // The second "f" table is rolled up by AddZ2FRows as well.
                AddZ2FRows(ref signdatatable, lsjbdm);
            }
        }

        /// <summary>
        /// 第二张表中集团个别自动汇总行的数据
        /// </summary>
        /// <param name="signdatatable"></param>
        /// <param name="lsjbdm"></param>
        protected void AddZ2Rows(ref DataTable signdatatable, string lsjbdm)
        {

            // One list is refilled for every call and cleared after each UpdateByrow returns, so
            // each call is given only its own numbers.
            List<int> liststart = new List<int>();
            liststart.Add(4);
            liststart.Add(5);
            // Target 3 takes 4 and 5. It runs before target 2, whose list includes 3, so target 3
            // is handled first.
            UpdateByrow(ref signdatatable, 3, lsjbdm, liststart);
            liststart.Clear();
            liststart.Add(16);
            liststart.Add(18);
            // Target 15 takes 16 and 18. It precedes target 14, whose list includes 15.
            UpdateByrow(ref signdatatable, 15, lsjbdm, liststart);
            liststart.Clear();
            liststart.Add(3);
            liststart.Add(7);
            // Target 2 lists 3, already passed to UpdateByrow above, together with 7.
            UpdateByrow(ref signdatatable, 2, lsjbdm, liststart);
            liststart.Clear();
            liststart.Add(9);
            liststart.Add(10);
            liststart.Add(12);
            liststart.Add(13);
            // Target 8 takes four entries, 9, 10, 12 and 13; 11 is not among them.
            UpdateByrow(ref signdatatable, 8, lsjbdm, liststart);
            liststart.Clear();
            liststart.Add(15);
            liststart.Add(20);
            // Target 14 lists 15, handled earlier, and 20.
            UpdateByrow(ref signdatatable, 14, lsjbdm, liststart);
            liststart.Clear();
            liststart.Add(22);
            liststart.Add(24);
            // Target 21 takes 22 and 24; 23 is not listed.
            UpdateByrow(ref signdatatable, 21, lsjbdm, liststart);
            liststart.Clear();
            liststart.Add(26);
            liststart.Add(27);
            // Target 25 takes 26 and 27.
            UpdateByrow(ref signdatatable, 25, lsjbdm, liststart);
            liststart.Clear();
            liststart.Add(2);
            liststart.Add(8);
            liststart.Add(14);
            liststart.Add(21);
            liststart.Add(25);
            liststart.Add(28);
            liststart.Add(30);
            liststart.Add(31);
            liststart.Add(32);
            // Target 1 comes last because its list names the earlier targets 2, 8, 14, 21 and 25.
            // It also lists 28, 30, 31 and 32, where 32 is the row whose Z columns
            // AddZ2DataZColumns rebuilt before calling here.
            UpdateByrow(ref signdatatable, 1, lsjbdm, liststart);
            // The list is local to this call, so clearing it at the end affects nothing outside.
            liststart.Clear();
        }

        /// <summary>
        /// 集团母公司
        /// </summary>
        /// <param name="signdatatable"></param>
        /// <param name="lsjbdm"></param>
        protected void AddZ2FRows(ref DataTable signdatatable, string lsjbdm)
        {

            // Same call pattern as AddZ2Rows, with a reused, cleared list, but with numbers for
            // the "f" tables, whose edited row is 26.
            List<int> liststart = new List<int>();
            liststart.Add(4);
            liststart.Add(5);
            // Target 3 takes 4 and 5 and runs before target 2, whose list contains 3.
            UpdateByrow(ref signdatatable, 3, lsjbdm, liststart);
            liststart.Clear();
            liststart.Add(10);
            liststart.Add(11);
            liststart.Add(13);
            liststart.Add(14);
            // Target 9 takes 10, 11, 13 and 14. It runs before target 8, whose list contains 9.
            UpdateByrow(ref signdatatable, 9, lsjbdm, liststart);
            liststart.Clear();
            liststart.Add(3);
            liststart.Add(7);
            // Target 2 lists 3 and 7, as in AddZ2Rows.
            UpdateByrow(ref signdatatable, 2, lsjbdm, liststart);
            liststart.Clear();
            liststart.Add(9);
            liststart.Add(15);
            // Target 8 lists 9, handled above, and 15.
            UpdateByrow(ref signdatatable, 8, lsjbdm, liststart);
            liststart.Clear();
            liststart.Add(19);
            liststart.Add(21);
            liststart.Add(23);
            // Target 17 takes 19, 21 and 23, the odd numbers after 17. It must precede target 1,
            // whose list contains 17.
            UpdateByrow(ref signdatatable, 17, lsjbdm, liststart);
            liststart.Clear();
            liststart.Add(20);
            liststart.Add(22);
            // Target 18 takes the even numbers 20 and 22. 18 does not appear in target 1's list.
            UpdateByrow(ref signdatatable, 18, lsjbdm, liststart);
            liststart.Clear();
            liststart.Add(2);
            liststart.Add(8);
            liststart.Add(17);
            liststart.Add(24);
            liststart.Add(26);
            // Target 1 runs last. It lists the earlier targets 2, 8 and 17, plus 24 and 26, where
            // 26 is the row adjusted by AddZ2DataZColumns.
            UpdateByrow(ref signdatatable, 1, lsjbdm, liststart);
            liststart.Clear();
        }
        /// <summary>
        /// 自定义第三张表中的数据
        /// </summary>
        protected void AddZ3DataZColumns()
        {
            // As with the second sheet, nothing happens unless LevelNumber is -1.
            if (LevelNumber == -1)
            {
                //在表z3_1_2$1中插入数据
                DataTable signdatatable = DataSave["z3_1_2$1"];

                // lsjbdm is again carried across the four blocks without being reset, so an
                // unmatched table reuses the previous value.
                string lsjbdm = string.Empty;
                for (int j = 0; j < signdatatable.Rows.Count; j++)
                {
                    // The plain third-sheet tables also edit the first row whose xuhao text is
                    // exactly "32".
                    if (signdatatable.Rows[j]["xuhao"].ToString() == "32")
                    {
                        // Captured for AddZ3Rows before any column of the row is changed.
                        lsjbdm = signdatatable.Rows[j]["lsjbdm"].ToString();

                        //Z.69的值
                        string idd = string.Empty;
                        // A blank z69 throws FormatException here before anything on this sheet is
                        // changed.
                        idd = signdatatable.Rows[j]["z69"].ToString();
                        // All four query results are folded into z69, and the net amount is added
                        // to the stored value on every call. Example: stored 200, plus 20, minus
                        // 5, plus 30, minus 10, gives 235.
                        signdatatable.Rows[j]["z69"] = Double.Parse(idd) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", Conn) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);
                        // The adjusted z69 is read back so that Z33 below includes it.
                        Double Z69 = Double.Parse(signdatatable.Rows[j]["z69"].ToString());

                        // Z03 and Z12 are taken as stored; this method does not rebuild them.
                        Double Z03 = Double.Parse(signdatatable.Rows[j]["Z03"].ToString());
                        Double Z12 = Double.Parse(signdatatable.Rows[j]["Z12"].ToString());
                        Double Z32 = Double.Parse(signdatatable.Rows[j]["Z32"].ToString());
                        // The stored Z33 must still be numeric text for this parse to succeed,
                        // although the new Z33 below is summed from other columns.
                        Double Z33 = Double.Parse(signdatatable.Rows[j]["Z33"].ToString());
                        Double Z34 = Double.Parse(signdatatable.Rows[j]["Z34"].ToString());
                        Double Z35 = Double.Parse(signdatatable.Rows[j]["Z35"].ToString());
                        Double Z36 = Double.Parse(signdatatable.Rows[j]["Z36"].ToString());
                        Double Z37 = Double.Parse(signdatatable.Rows[j]["Z37"].ToString());
                        Double Z38 = Double.Parse(signdatatable.Rows[j]["Z38"].ToString());
                        Double Z39 = Double.Parse(signdatatable.Rows[j]["Z39"].ToString());
                        Double Z40 = Double.Parse(signdatatable.Rows[j]["Z40"].ToString());
                        Double Z41 = Double.Parse(signdatatable.Rows[j]["Z41"].ToString());
                        Double Z43 = Double.Parse(signdatatable.Rows[j]["Z43"].ToString());
                        Double Z47 = Double.Parse(signdatatable.Rows[j]["Z47"].ToString());
                        Double Z48 = Double.Parse(signdatatable.Rows[j]["Z48"].ToString());
                        Double Z51 = Double.Parse(signdatatable.Rows[j]["Z51"].ToString());
                        Double Z52 = Double.Parse(signdatatable.Rows[j]["Z52"].ToString());
                        Double Z53 = Double.Parse(signdatatable.Rows[j]["Z53"].ToString());
                        Double Z54 = Double.Parse(signdatatable.Rows[j]["Z54"].ToString());
                        // The later reads down to Z88 carry the same rule: each must exist and
                        // parse, or no total in this row is written.
                        Double Z56 = Double.Parse(signdatatable.Rows[j]["Z56"].ToString());
                        Double Z57 = Double.Parse(signdatatable.Rows[j]["Z57"].ToString());

                        Double Z60 = Double.Parse(signdatatable.Rows[j]["Z60"].ToString());
                        Double Z61 = Double.Parse(signdatatable.Rows[j]["Z61"].ToString());
                        Double Z62 = Double.Parse(signdatatable.Rows[j]["Z62"].ToString());
                        Double Z63 = Double.Parse(signdatatable.Rows[j]["Z63"].ToString());
                        Double Z64 = Double.Parse(signdatatable.Rows[j]["Z64"].ToString());
                        Double Z65 = Double.Parse(signdatatable.Rows[j]["Z65"].ToString());
                        Double Z66 = Double.Parse(signdatatable.Rows[j]["Z66"].ToString());
                        Double Z68 = Double.Parse(signdatatable.Rows[j]["Z68"].ToString());
                        Double Z72 = Double.Parse(signdatatable.Rows[j]["Z72"].ToString());
                        Double Z82 = Double.Parse(signdatatable.Rows[j]["Z82"].ToString());
                        Double Z84 = Double.Parse(signdatatable.Rows[j]["Z84"].ToString());
                        Double Z85 = Double.Parse(signdatatable.Rows[j]["Z85"].ToString());
                        Double Z86 = Double.Parse(signdatatable.Rows[j]["Z86"].ToString());
                        Double Z87 = Double.Parse(signdatatable.Rows[j]["Z87"].ToString());
                        Double Z88 = Double.Parse(signdatatable.Rows[j]["Z88"].ToString());

                        //求Z33
                        Double z33 = Z34 + Z35 + Z36 + Z37 + Z38 + Z39 + Z40 + Z41 + Z43 + Z47 + Z48 + Z51 + Z52 + Z53 + Z54 + Z56 + Z57 + Z60 + Z61 + Z62 + Z63 + Z64 + Z65 + Z66 + Z68 + Z69;
                        // Z33 is the sum of 26 columns, Z34 through Z69 with gaps, ending with the
                        // adjusted Z69. Example: if the other 25 total 765 and Z69 is 235, Z33
                        // becomes 1000.
                        signdatatable.Rows[j]["Z33"] = z33;

                        //求Z2
                        Double z2 = Z03 + Z12 + z33 + Z72 + Z84;
                        // Z02 uses the freshly computed z33, not the Z33 read earlier. Example:
                        // Z03 100 + Z12 50 + 1000 + Z72 25 + Z84 25 = 1200.
                        signdatatable.Rows[j]["Z02"] = z2;

                        //求Z1
                        Double z1 = z2 + Z85 + Z86 + Z87 + Z88;

                        // Z01 adds Z85 through Z88 to z2. With each at 25, the example gives 1300.
                        signdatatable.Rows[j]["Z01"] = z1;
                        // Only the first "32" row is recomputed.
                        break;
                    }

                }
                // AddZ3Rows receives the table and lsjbdm after the row totals are stored.
                AddZ3Rows(ref signdatatable, lsjbdm);
                //在表z3_1_2$2中插入数据
                signdatatable = DataSave["z3_1_2$2"];

                // The second plain table on this sheet uses the "22" query code.
                for (int j = 0; j < signdatatable.Rows.Count; j++)
                {
                    if (signdatatable.Rows[j]["xuhao"].ToString() == "32")
                    {
                        // Overwrites lsjbdm only when a "32" row is found.
                        lsjbdm = signdatatable.Rows[j]["lsjbdm"].ToString();

                        //Z.69的值
                        string idd = string.Empty;
                        idd = signdatatable.Rows[j]["z69"].ToString();
                        // Same four-term adjustment as z3_1_2$1, but every SelectJB call uses
                        // "22".
                        signdatatable.Rows[j]["z69"] = Double.Parse(idd) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", Conn) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);
                        // Read back so that Z33 includes the adjusted value.
                        Double Z69 = Double.Parse(signdatatable.Rows[j]["z69"].ToString());

                        // These parses throw on blank cells after z3_1_2$1 has already been
                        // changed and passed to AddZ3Rows.
                        Double Z03 = Double.Parse(signdatatable.Rows[j]["Z03"].ToString());
                        Double Z12 = Double.Parse(signdatatable.Rows[j]["Z12"].ToString());
                        Double Z32 = Double.Parse(signdatatable.Rows[j]["Z32"].ToString());
                        Double Z33 = Double.Parse(signdatatable.Rows[j]["Z33"].ToString());
                        Double Z34 = Double.Parse(signdatatable.Rows[j]["Z34"].ToString());
                        Double Z35 = Double.Parse(signdatatable.Rows[j]["Z35"].ToString());
                        Double Z36 = Double.Parse(signdatatable.Rows[j]["Z36"].ToString());
                        Double Z37 = Double.Parse(signdatatable.Rows[j]["Z37"].ToString());
                        Double Z38 = Double.Parse(signdatatable.Rows[j]["Z38"].ToString());
                        Double Z39 = Double.Parse(signdatatable.Rows[j]["Z39"].ToString());
                        Double Z40 = Double.Parse(signdatatable.Rows[j]["Z40"].ToString());
                        Double Z41 = Double.Parse(signdatatable.Rows[j]["Z41"].ToString());
                        Double Z43 = Double.Parse(signdatatable.Rows[j]["Z43"].ToString());
                        Double Z47 = Double.Parse(signdatatable.Rows[j]["Z47"].ToString());
                        Double Z48 = Double.Parse(signdatatable.Rows[j]["Z48"].ToString());
                        Double Z51 = Double.Parse(signdatatable.Rows[j]["Z51"].ToString());
                        Double Z52 = Double.Parse(signdatatable.Rows[j]["Z52"].ToString());
                        Double Z53 = Double.Parse(signdatatable.Rows[j]["Z53"].ToString());
                        Double Z54 = Double.Parse(signdatatable.Rows[j]["Z54"].ToString());
                        Double Z56 = Double.Parse(signdatatable.Rows[j]["Z56"].ToString());
                        Double Z57 = Double.Parse(signdatatable.Rows[j]["Z57"].ToString());

                        Double Z60 = Double.Parse(signdatatable.Rows[j]["Z60"].ToString());
                        Double Z61 = Double.Parse(signdatatable.Rows[j]["Z61"].ToString());
                        Double Z62 = Double.Parse(signdatatable.Rows[j]["Z62"].ToString());
                        Double Z63 = Double.Parse(signdatatable.Rows[j]["Z63"].ToString());
                        Double Z64 = Double.Parse(signdatatable.Rows[j]["Z64"].ToString());
                        Double Z65 = Double.Parse(signdatatable.Rows[j]["Z65"].ToString());
                        Double Z66 = Double.Parse(signdatatable.Rows[j]["Z66"].ToString());
                        Double Z68 = Double.Parse(signdatatable.Rows[j]["Z68"].ToString());
                        Double Z72 = Double.Parse(signdatatable.Rows[j]["Z72"].ToString());
                        Double Z82 = Double.Parse(signdatatable.Rows[j]["Z82"].ToString());
                        Double Z84 = Double.Parse(signdatatable.Rows[j]["Z84"].ToString());
                        Double Z85 = Double.Parse(signdatatable.Rows[j]["Z85"].ToString());
                        Double Z86 = Double.Parse(signdatatable.Rows[j]["Z86"].ToString());
                        Double Z87 = Double.Parse(signdatatable.Rows[j]["Z87"].ToString());
                        Double Z88 = Double.Parse(signdatatable.Rows[j]["Z88"].ToString());

                        //求Z33
                        Double z33 = Z34 + Z35 + Z36 + Z37 + Z38 + Z39 + Z40 + Z41 + Z43 + Z47 + Z48 + Z51 + Z52 + Z53 + Z54 + Z56 + Z57 + Z60 + Z61 + Z62 + Z63 + Z64 + Z65 + Z66 + Z68 + Z69;
                        // Z33 is recomputed from the same 26 columns as in the first table.
                        signdatatable.Rows[j]["Z33"] = z33;

                        //求Z2
                        Double z2 = Z03 + Z12 + z33 + Z72 + Z84;
                        // Z02 depends on the local z33 just stored.
                        signdatatable.Rows[j]["Z02"] = z2;

                        //求Z1
                        Double z1 = z2 + Z85 + Z86 + Z87 + Z88;

                        // Z01 is written last, on top of Z02.
                        signdatatable.Rows[j]["Z01"] = z1;
                        break;
                    }

                }
                // The plain $2 table is handed to AddZ3Rows like the $1 table.
                AddZ3Rows(ref signdatatable, lsjbdm);

                //集团母公司

                signdatatable = DataSave["z3_1_2f$1"];

                // The "f" tables on the third sheet look for xuhao "26", as on the second sheet.
                for (int j = 0; j < signdatatable.Rows.Count; j++)
                {
                    // Exact-text comparison: only "26" matches.
                    if (signdatatable.Rows[j]["xuhao"].ToString() == "26")
                    {
                        // If no "26" row exists, the lsjbdm from z3_1_2$2 is passed on instead.
                        lsjbdm = signdatatable.Rows[j]["lsjbdm"].ToString();

                        //Z.69的值
                        string idd = string.Empty;
                        idd = signdatatable.Rows[j]["z69"].ToString();
                        // Code "12" is paired with this $1 "f" table. All four results are added
                        // to the stored z69.
                        signdatatable.Rows[j]["z69"] = Double.Parse(idd) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", Conn) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);
                        // The adjusted z69 is used in the Z33 sum below.
                        Double Z69 = Double.Parse(signdatatable.Rows[j]["z69"].ToString());

                        // Every column read here must exist and hold numeric text.
                        Double Z03 = Double.Parse(signdatatable.Rows[j]["Z03"].ToString());
                        Double Z12 = Double.Parse(signdatatable.Rows[j]["Z12"].ToString());
                        Double Z32 = Double.Parse(signdatatable.Rows[j]["Z32"].ToString());
                        Double Z33 = Double.Parse(signdatatable.Rows[j]["Z33"].ToString());
                        Double Z34 = Double.Parse(signdatatable.Rows[j]["Z34"].ToString());
                        Double Z35 = Double.Parse(signdatatable.Rows[j]["Z35"].ToString());
                        Double Z36 = Double.Parse(signdatatable.Rows[j]["Z36"].ToString());
                        Double Z37 = Double.Parse(signdatatable.Rows[j]["Z37"].ToString());
                        Double Z38 = Double.Parse(signdatatable.Rows[j]["Z38"].ToString());
                        Double Z39 = Double.Parse(signdatatable.Rows[j]["Z39"].ToString());
                        Double Z40 = Double.Parse(signdatatable.Rows[j]["Z40"].ToString());
                        Double Z41 = Double.Parse(signdatatable.Rows[j]["Z41"].ToString());
                        Double Z43 = Double.Parse(signdatatable.Rows[j]["Z43"].ToString());
                        Double Z47 = Double.Parse(signdatatable.Rows[j]["Z47"].ToString());
                        Double Z48 = Double.Parse(signdatatable.Rows[j]["Z48"].ToString());
                        Double Z51 = Double.Parse(signdatatable.Rows[j]["Z51"].ToString());
                        Double Z52 = Double.Parse(signdatatable.Rows[j]["Z52"].ToString());
                        Double Z53 = Double.Parse(signdatatable.Rows[j]["Z53"].ToString());
                        Double Z54 = Double.Parse(signdatatable.Rows[j]["Z54"].ToString());
                        Double Z56 = Double.Parse(signdatatable.Rows[j]["Z56"].ToString());
                        Double Z57 = Double.Parse(signdatatable.Rows[j]["Z57"].ToString());

                        Double Z60 = Double.Parse(signdatatable.Rows[j]["Z60"].ToString());
                        Double Z61 = Double.Parse(signdatatable.Rows[j]["Z61"].ToString());
                        Double Z62 = Double.Parse(signdatatable.Rows[j]["Z62"].ToString());
                        Double Z63 = Double.Parse(signdatatable.Rows[j]["Z63"].ToString());
                        Double Z64 = Double.Parse(signdatatable.Rows[j]["Z64"].ToString());
                        Double Z65 = Double.Parse(signdatatable.Rows[j]["Z65"].ToString());
                        Double Z66 = Double.Parse(signdatatable.Rows[j]["Z66"].ToString());
                        Double Z68 = Double.Parse(signdatatable.Rows[j]["Z68"].ToString());
                        Double Z72 = Double.Parse(signdatatable.Rows[j]["Z72"].ToString());
                        Double Z82 = Double.Parse(signdatatable.Rows[j]["Z82"].ToString());
                        Double Z84 = Double.Parse(signdatatable.Rows[j]["Z84"].ToString());
                        Double Z85 = Double.Parse(signdatatable.Rows[j]["Z85"].ToString());
                        Double Z86 = Double.Parse(signdatatable.Rows[j]["Z86"].ToString());
                        Double Z87 = Double.Parse(signdatatable.Rows[j]["Z87"].ToString());
                        Double Z88 = Double.Parse(signdatatable.Rows[j]["Z88"].ToString());

                        //求Z33
                        Double z33 = Z34 + Z35 + Z36 + Z37 + Z38 + Z39 + Z40 + Z41 + Z43 + Z47 + Z48 + Z51 + Z52 + Z53 + Z54 + Z56 + Z57 + Z60 + Z61 + Z62 + Z63 + Z64 + Z65 + Z66 + Z68 + Z69;
                        // Same 26-column Z33 total as the plain tables.
                        signdatatable.Rows[j]["Z33"] = z33;

                        //求Z2
                        Double z2 = Z03 + Z12 + z33 + Z72 + Z84;
                        // Z02 again uses the fresh z33 together with the stored Z03, Z12, Z72 and
                        // Z84.
                        signdatatable.Rows[j]["Z02"] = z2;

                        //求Z1
                        Double z1 = z2 + Z85 + Z86 + Z87 + Z88;

                        // Z01 caps the chain Z69 → Z33 → Z02 → Z01 for this row.
                        signdatatable.Rows[j]["Z01"] = z1;
                        break;
                    }

                }
                // The "f" tables go to AddZ3FRows rather than AddZ3Rows.
                AddZ3FRows(ref signdatatable, lsjbdm);

                //在表z3_1_2f$2中插入数据
                signdatatable = DataSave["z3_1_2f$2"];

                // The last table pairs xuhao "26" with code "22".
                for (int j = 0; j < signdatatable.Rows.Count; j++)
                {
                    if (signdatatable.Rows[j]["xuhao"].ToString() == "26")
                    {
                        // Updated only on a match; otherwise the previous table's lsjbdm is
                        // reused.
                        lsjbdm = signdatatable.Rows[j]["lsjbdm"].ToString();

                        //Z.69的值
                        string idd = string.Empty;
                        idd = signdatatable.Rows[j]["z69"].ToString();
                        // Same cumulative four-term adjustment with code "22". Example: stored 90,
                        // plus 10, minus 2, plus 6, minus 4, gives 100.
                        signdatatable.Rows[j]["z69"] = Double.Parse(idd) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", Conn) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);
                        // Read back so that the Z33 sum includes the adjusted figure.
                        Double Z69 = Double.Parse(signdatatable.Rows[j]["z69"].ToString());

                        // A blank or missing column throws here after the three earlier tables
                        // have already been updated.
                        Double Z03 = Double.Parse(signdatatable.Rows[j]["Z03"].ToString());
                        Double Z12 = Double.Parse(signdatatable.Rows[j]["Z12"].ToString());
                        Double Z32 = Double.Parse(signdatatable.Rows[j]["Z32"].ToString());
                        Double Z33 = Double.Parse(signdatatable.Rows[j]["Z33"].ToString());
                        Double Z34 = Double.Parse(signdatatable.Rows[j]["Z34"].ToString());
                        Double Z35 = Double.Parse(signdatatable.Rows[j]["Z35"].ToString());
                        Double Z36 = Double.Parse(signdatatable.Rows[j]["Z36"].ToString());
                        Double Z37 = Double.Parse(signdatatable.Rows[j]["Z37"].ToString());
                        Double Z38 = Double.Parse(signdatatable.Rows[j]["Z38"].ToString());
                        Double Z39 = Double.Parse(signdatatable.Rows[j]["Z39"].ToString());
                        Double Z40 = Double.Parse(signdatatable.Rows[j]["Z40"].ToString());
                        Double Z41 = Double.Parse(signdatatable.Rows[j]["Z41"].ToString());
                        Double Z43 = Double.Parse(signdatatable.Rows[j]["Z43"].ToString());
                        Double Z47 = Double.Parse(signdatatable.Rows[j]["Z47"].ToString());
                        Double Z48 = Double.Parse(signdatatable.Rows[j]["Z48"].ToString());
                        Double Z51 = Double.Parse(signdatatable.Rows[j]["Z51"].ToString());
                        Double Z52 = Double.Parse(signdatatable.Rows[j]["Z52"].ToString());
                        Double Z53 = Double.Parse(signdatatable.Rows[j]["Z53"].ToString());
                        Double Z54 = Double.Parse(signdatatable.Rows[j]["Z54"].ToString());
                        Double Z56 = Double.Parse(signdatatable.Rows[j]["Z56"].ToString());
                        Double Z57 = Double.Parse(signdatatable.Rows[j]["Z57"].ToString());

                        Double Z60 = Double.Parse(signdatatable.Rows[j]["Z60"].ToString());
                        Double Z61 = Double.Parse(signdatatable.Rows[j]["Z61"].ToString());
                        Double Z62 = Double.Parse(signdatatable.Rows[j]["Z62"].ToString());
                        Double Z63 = Double.Parse(signdatatable.Rows[j]["Z63"].ToString());
                        Double Z64 = Double.Parse(signdatatable.Rows[j]["Z64"].ToString());
                        Double Z65 = Double.Parse(signdatatable.Rows[j]["Z65"].ToString());
                        Double Z66 = Double.Parse(signdatatable.Rows[j]["Z66"].ToString());
                        Double Z68 = Double.Parse(signdatatable.Rows[j]["Z68"].ToString());
                        Double Z72 = Double.Parse(signdatatable.Rows[j]["Z72"].ToString());
                        Double Z82 = Double.Parse(signdatatable.Rows[j]["Z82"].ToString());
                        Double Z84 = Double.Parse(signdatatable.Rows[j]["Z84"].ToString());
                        Double Z85 = Double.Parse(signdatatable.Rows[j]["Z85"].ToString());
                        Double Z86 = Double.Parse(signdatatable.Rows[j]["Z86"].ToString());
                        Double Z87 = Double.Parse(signdatatable.Rows[j]["Z87"].ToString());
                        Double Z88 = Double.Parse(signdatatable.Rows[j]["Z88"].ToString());

                        //求Z33
                        Double z33 = Z34 + Z35 + Z36 + Z37 + Z38 + Z39 + Z40 + Z41 + Z43 + Z47 + Z48 + Z51 + Z52 + Z53 + Z54 + Z56 + Z57 + Z60 + Z61 + Z62 + Z63 + Z64 + Z65 + Z66 + Z68 + Z69;
                        // Z33 is summed from the same 26 columns used in the other three tables.
                        signdatatable.Rows[j]["Z33"] = z33;

                        //求Z2
                        Double z2 = Z03 + Z12 + z33 + Z72 + Z84;
                        // Z02 is built from the new z33 and the stored Z03, Z12, Z72 and Z84.
                        signdatatable.Rows[j]["Z02"] = z2;

                        //求Z1
                        Double z1 = z2 + Z85 + Z86 + Z87 + Z88;

                        // Z01 is the last value written on the third sheet.
                        signdatatable.Rows[j]["Z01"] = z1;
                        // Only the first "26" row is changed.
                        break;
                    }

                }
                // The final table is passed to AddZ3FRows, with lsjbdm as set above.
                AddZ3FRows(ref signdatatable, lsjbdm);

            }

        }
    }
}
