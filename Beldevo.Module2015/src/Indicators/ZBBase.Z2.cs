/*
 * Adjusts one marked row in each of four DataTables held in DataSave, then hands each table to a
 * fixed run of UpdateByrow calls keyed by xuhao row numbers. AddZ2DataZColumns chooses its branch
 * from LevelNumber. At 0 it adds a SelectJ5 value into column z12. At 2 or -1 it adds SelectJB
 * differences into z05 and z11. The marked row is the one with xuhao 32 in the z2_1_2 tables and
 * 26 in the z2_1_2f tables, and after the adjustment its Z04, Z10, Z03, Z02 and Z01 columns are
 * rebuilt from its other columns. AddZ2Rows then serves the z2_1_2 tables and AddZ2FRows the
 * z2_1_2f tables, each receiving the lsjbdm value read from that table's marked row, with every
 * table finished before the next is fetched.
 */
using Beldevo.Formula;
using System.Data;
using System.Collections.Generic;
using IxvoLia.CustomControl;
using Beldevo.DataAccess.Zbinfor;
using System.Windows;
using Beldevo.DataAccess;
using Beldevo.Configuration;
using Beldevo.Common;
using DevExpress.Xpf.Core;

namespace Beldevo.Module2015.Indicators
{
    public partial class ZBBase
    {
        #region 全省地市辖市等的数据保存

        #region 表二计算
        /// <summary>
        /// Works through four tables in a fixed order: z2_1_2$1, z2_1_2$2, z2_1_2f$1 and z2_1_2f$2.
        /// For each one it adjusts a single marked row, recomputes that row's totals, and then runs
        /// the row-group pass on the same table. Only LevelNumber 0, 2 and -1 do anything. Any
        /// other value, such as 1, leaves all four tables untouched.
        /// </summary>
        protected void AddZ2DataZColumns()
        {
            // Level 0 branch. The only database value pulled in here goes into column z12, and z05
            // and z11 are used exactly as stored in the table.
            if (LevelNumber == 0)
            {
                #region 说表和报表
                #region 说表
                // The z2_1_2 tables mark their adjusted row with xuhao "32". The match is a string
                // comparison against the cell's ToString(), so a cell holding "032" or " 32" is
                // not found.
                DataTable dt = DataSave["z2_1_2$1"];
                // Starts empty and is only set when a marked row is found. If a table has no xuhao
                // 32 row, AddZ2Rows still runs, receiving an empty string here.
                string lsjbdm = string.Empty;
                // The loop stops at the first row whose xuhao matches, so only one row per table
                // is ever adjusted even if the number repeats.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["xuhao"].ToString() == "32")
                    {
                        lsjbdm = dt.Rows[i]["lsjbdm"].ToString();
                        //j5_16
                        string t = string.Empty;
                        t = dt.Rows[i]["z12"].ToString();
                        // Adds the SelectJ5 result for the j5_16 variable to the stored z12. For
                        // example, a stored 120 and a query result of 30 leave 150 in the cell. An
                        // empty or DBNull cell turns into "" through ToString(), and double.Parse
                        // then throws, which stops the whole method with any earlier tables
                        // already changed.
                        dt.Rows[i]["z12"] = double.Parse(t) + ZbDataAccess.SelectJ5(RegionCode, GetDataColumnNameByVariable(var_j5_16_1_var), Conn);
                        // Reads z12 back from the cell so that the totals below use the value that
                        // now includes the SelectJ5 amount.
                        double z12 = double.Parse(dt.Rows[i]["z12"].ToString());
                        // Lookups mix "z12" and "Z11" spellings. DataTable column lookup by name
                        // falls back to case-insensitive matching, so each spelling reaches the
                        // same column as long as only one column matches it.
                        double z11 = double.Parse(dt.Rows[i]["Z11"].ToString());
                        double z05 = double.Parse(dt.Rows[i]["Z05"].ToString());
                        double z06 = double.Parse(dt.Rows[i]["Z06"].ToString());
                        double z07 = double.Parse(dt.Rows[i]["Z07"].ToString());
                        double z08 = double.Parse(dt.Rows[i]["Z08"].ToString());
                        double z09 = double.Parse(dt.Rows[i]["Z09"].ToString());
                        double z13 = double.Parse(dt.Rows[i]["Z13"].ToString());
                        double z15 = double.Parse(dt.Rows[i]["Z15"].ToString());
                        double z16 = double.Parse(dt.Rows[i]["Z16"].ToString());
                        double z17 = double.Parse(dt.Rows[i]["Z17"].ToString());
                        double z18 = double.Parse(dt.Rows[i]["Z18"].ToString());
                        double z19 = double.Parse(dt.Rows[i]["Z19"].ToString());
                        double z21 = double.Parse(dt.Rows[i]["Z21"].ToString());
                        double z23 = double.Parse(dt.Rows[i]["Z23"].ToString());
                        // Totals are built bottom-up, so each sum can reuse the one before it. Z04
                        // = Z05..Z09, Z10 = Z11 + Z12, Z03 = Z04 + Z10, Z02 = Z03 + Z13 + Z15 +
                        // Z16 + Z17, and Z01 = Z02 + Z18 + Z19 + Z21 + Z23. Example: Z05..Z09 =
                        // 1,2,3,4,5 gives Z04 15. Z11 6 and Z12 7 give Z10 13, so Z03 is 28. Four
                        // ones in Z13..Z17 give Z02 32, and four twos in Z18..Z23 give Z01 40.
                        double z04 = z05 + z06 + z07 + z08 + z09;
                        dt.Rows[i]["Z04"] = z04;
                        double z10 = z12 + z11;
                        dt.Rows[i]["Z10"] = z10;
                        double z03 = z04 + z10;
                        dt.Rows[i]["Z03"] = z03;
                        double z02 = z03 + z13 + z15 + z16 + z17;
                        dt.Rows[i]["Z02"] = z02;
                        // Z14, Z20 and Z22 are read by none of these sums, so values in those
                        // columns do not reach Z02 or Z01.
                        double z01 = z02 + z18 + z19 + z21 + z23;
                        dt.Rows[i]["Z01"] = z01;
                        break;
                    }
                }
                // Runs only after the marked row's totals are written, so the group pass sees the
                // adjusted row 32.
                AddZ2Rows(ref dt, lsjbdm);
                // lsjbdm is not reset here. If this table has no xuhao 32 row, AddZ2Rows receives
                // the code found in the previous table instead.
                dt = DataSave["z2_1_2$2"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["xuhao"].ToString() == "32")
                    {
                        lsjbdm = dt.Rows[i]["lsjbdm"].ToString();
                        //j5_20
                        string t = string.Empty;
                        t = dt.Rows[i]["z12"].ToString();
                        // Same adjustment as for the first table, but this table takes its
                        // SelectJ5 amount from the j5_20 variable, not j5_16.
                        dt.Rows[i]["z12"] = double.Parse(t) + ZbDataAccess.SelectJ5(RegionCode, GetDataColumnNameByVariable(var_j5_20_1_var), Conn);
                        double z12 = double.Parse(dt.Rows[i]["z12"].ToString());
                        double z11 = double.Parse(dt.Rows[i]["Z11"].ToString());
                        double z05 = double.Parse(dt.Rows[i]["Z05"].ToString());
                        double z06 = double.Parse(dt.Rows[i]["Z06"].ToString());
                        double z07 = double.Parse(dt.Rows[i]["Z07"].ToString());
                        double z08 = double.Parse(dt.Rows[i]["Z08"].ToString());
                        double z09 = double.Parse(dt.Rows[i]["Z09"].ToString());
                        double z13 = double.Parse(dt.Rows[i]["Z13"].ToString());
                        double z15 = double.Parse(dt.Rows[i]["Z15"].ToString());
                        double z16 = double.Parse(dt.Rows[i]["Z16"].ToString());
                        double z17 = double.Parse(dt.Rows[i]["Z17"].ToString());
                        double z18 = double.Parse(dt.Rows[i]["Z18"].ToString());
                        double z19 = double.Parse(dt.Rows[i]["Z19"].ToString());
                        double z21 = double.Parse(dt.Rows[i]["Z21"].ToString());
                        double z23 = double.Parse(dt.Rows[i]["Z23"].ToString());
                        double z04 = z05 + z06 + z07 + z08 + z09;
                        dt.Rows[i]["Z04"] = z04;
                        double z10 = z12 + z11;
                        dt.Rows[i]["Z10"] = z10;
                        double z03 = z04 + z10;
                        dt.Rows[i]["Z03"] = z03;
                        double z02 = z03 + z13 + z15 + z16 + z17;
                        dt.Rows[i]["Z02"] = z02;
                        double z01 = z02 + z18 + z19 + z21 + z23;
                        dt.Rows[i]["Z01"] = z01;
                        break;
                    }
                }
                // Group pass for the second z2_1_2 table, run once its marked row is rebuilt.
                AddZ2Rows(ref dt, lsjbdm);
                #endregion
                #region 报表
                // The z2_1_2f tables mark their adjusted row with xuhao "26" instead of "32" and
                // use AddZ2FRows, whose row groups differ from AddZ2Rows.
                dt = DataSave["z2_1_2f$1"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["xuhao"].ToString() == "26")
                    {
                        lsjbdm = dt.Rows[i]["lsjbdm"].ToString();
                        //j5_16
                        string t = dt.Rows[i]["z12"].ToString();
                        // Adds the j5_16 SelectJ5 amount to z12 here too, so the z2_1_2f$1 table
                        // gets the same addition as z2_1_2$1.
                        dt.Rows[i]["z12"] = double.Parse(t) + ZbDataAccess.SelectJ5(RegionCode, GetDataColumnNameByVariable(var_j5_16_1_var), Conn);
                        double z12 = double.Parse(dt.Rows[i]["z12"].ToString());
                        double z11 = double.Parse(dt.Rows[i]["Z11"].ToString());
                        double z05 = double.Parse(dt.Rows[i]["Z05"].ToString());
                        double z06 = double.Parse(dt.Rows[i]["Z06"].ToString());
                        double z07 = double.Parse(dt.Rows[i]["Z07"].ToString());
                        double z08 = double.Parse(dt.Rows[i]["Z08"].ToString());
                        double z09 = double.Parse(dt.Rows[i]["Z09"].ToString());
                        double z13 = double.Parse(dt.Rows[i]["Z13"].ToString());
                        double z15 = double.Parse(dt.Rows[i]["Z15"].ToString());
                        double z16 = double.Parse(dt.Rows[i]["Z16"].ToString());
                        double z17 = double.Parse(dt.Rows[i]["Z17"].ToString());
                        double z18 = double.Parse(dt.Rows[i]["Z18"].ToString());
                        double z19 = double.Parse(dt.Rows[i]["Z19"].ToString());
                        double z21 = double.Parse(dt.Rows[i]["Z21"].ToString());
                        double z23 = double.Parse(dt.Rows[i]["Z23"].ToString());
                        double z04 = z05 + z06 + z07 + z08 + z09;
                        dt.Rows[i]["Z04"] = z04;
                        double z10 = z12 + z11;
                        dt.Rows[i]["Z10"] = z10;
                        double z03 = z04 + z10;
                        dt.Rows[i]["Z03"] = z03;
                        double z02 = z03 + z13 + z15 + z16 + z17;
                        dt.Rows[i]["Z02"] = z02;
                        double z01 = z02 + z18 + z19 + z21 + z23;
                        dt.Rows[i]["Z01"] = z01;
                        break;
                    }
                }
                // Row 26 is included in the last group of AddZ2FRows, so its new totals are
                // already in place when that call runs.
                AddZ2FRows(ref dt, lsjbdm);
                // As with the second z2_1_2 table, lsjbdm carries over from the previous table if
                // no xuhao 26 row is found here.
                dt = DataSave["z2_1_2f$2"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["xuhao"].ToString() == "26")
                    {
                        lsjbdm = dt.Rows[i]["lsjbdm"].ToString();
                        //j5_20
                        string t = dt.Rows[i]["z12"].ToString();
                        // Uses the j5_20 variable, pairing z2_1_2f$2 with z2_1_2$2.
                        dt.Rows[i]["z12"] = double.Parse(t) + ZbDataAccess.SelectJ5(RegionCode, GetDataColumnNameByVariable(var_j5_20_1_var), Conn);
                        double z12 = double.Parse(dt.Rows[i]["z12"].ToString());
                        double z11 = double.Parse(dt.Rows[i]["Z11"].ToString());
                        double z05 = double.Parse(dt.Rows[i]["Z05"].ToString());
                        double z06 = double.Parse(dt.Rows[i]["Z06"].ToString());
                        double z07 = double.Parse(dt.Rows[i]["Z07"].ToString());
                        double z08 = double.Parse(dt.Rows[i]["Z08"].ToString());
                        double z09 = double.Parse(dt.Rows[i]["Z09"].ToString());
                        double z13 = double.Parse(dt.Rows[i]["Z13"].ToString());
                        double z15 = double.Parse(dt.Rows[i]["Z15"].ToString());
                        double z16 = double.Parse(dt.Rows[i]["Z16"].ToString());
                        double z17 = double.Parse(dt.Rows[i]["Z17"].ToString());
                        double z18 = double.Parse(dt.Rows[i]["Z18"].ToString());
                        double z19 = double.Parse(dt.Rows[i]["Z19"].ToString());
                        double z21 = double.Parse(dt.Rows[i]["Z21"].ToString());
                        double z23 = double.Parse(dt.Rows[i]["Z23"].ToString());
                        double z04 = z05 + z06 + z07 + z08 + z09;
                        dt.Rows[i]["Z04"] = z04;
                        double z10 = z12 + z11;
                        dt.Rows[i]["Z10"] = z10;
                        double z03 = z04 + z10;
                        dt.Rows[i]["Z03"] = z03;
                        double z02 = z03 + z13 + z15 + z16 + z17;
                        dt.Rows[i]["Z02"] = z02;
                        double z01 = z02 + z18 + z19 + z21 + z23;
                        dt.Rows[i]["Z01"] = z01;
                        break;
                    }
                }
                // Last table of the level 0 branch. After this call all four tables have been
                // adjusted and passed through their group methods.
                AddZ2FRows(ref dt, lsjbdm);
                #endregion
                #endregion
            }
            // Branch for LevelNumber 2 or -1. It cannot run together with the level 0 branch,
            // since LevelNumber can match only one of them.
            if (( LevelNumber == 2 || LevelNumber == -1))
            {
                #region 说表和报表
                #region 说表
                DataTable dt = DataSave["z2_1_2$1"];
                string lsjbdm = string.Empty;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["xuhao"].ToString() == "32")
                    {
                        lsjbdm = dt.Rows[i]["lsjbdm"].ToString();
                        //jb1_3
                        string t = dt.Rows[i]["z05"].ToString();
                        // Adds the difference of two SelectJB results, jb1_3 minus jb1_4, to the
                        // stored z05. Both calls pass "12" in this $1 table. Example: a stored 10
                        // with results 4 and 1 becomes 13. A negative difference lowers the cell.
                        dt.Rows[i]["z05"] = double.Parse(t) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);
                        double z05 = double.Parse(dt.Rows[i]["z05"].ToString());//跨表计算需要
                        //jb1_1
                        t = dt.Rows[i]["z11"].ToString();
                        // Same pattern for z11: the jb1_1 result minus the jb1_2 result, again
                        // with "12", added to the stored value before the totals are rebuilt.
                        dt.Rows[i]["z11"] = double.Parse(t) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", Conn);
                        double z11 = double.Parse(dt.Rows[i]["z11"].ToString());//跨表计算需要
                        double z06 = double.Parse(dt.Rows[i]["Z06"].ToString());
                        double z07 = double.Parse(dt.Rows[i]["Z07"].ToString());
                        double z08 = double.Parse(dt.Rows[i]["Z08"].ToString());
                        double z09 = double.Parse(dt.Rows[i]["Z09"].ToString());
                        // In this branch z12 is read as stored, with no database amount added,
                        // while z05 and z11 were adjusted above.
                        double z12 = double.Parse(dt.Rows[i]["Z12"].ToString());
                        double z13 = double.Parse(dt.Rows[i]["Z13"].ToString());
                        double z15 = double.Parse(dt.Rows[i]["Z15"].ToString());
                        double z16 = double.Parse(dt.Rows[i]["Z16"].ToString());
                        double z17 = double.Parse(dt.Rows[i]["Z17"].ToString());
                        double z18 = double.Parse(dt.Rows[i]["Z18"].ToString());
                        double z19 = double.Parse(dt.Rows[i]["Z19"].ToString());
                        double z21 = double.Parse(dt.Rows[i]["Z21"].ToString());
                        double z23 = double.Parse(dt.Rows[i]["Z23"].ToString());
                        // Same total chain as the level 0 branch, now fed with the adjusted z05
                        // (through Z04) and the adjusted z11 (through Z10). A change to either one
                        // therefore carries into Z03, Z02 and Z01.
                        double z04 = z05 + z06 + z07 + z08 + z09;
                        dt.Rows[i]["Z04"] = z04;
                        double z10 = z12 + z11;
                        dt.Rows[i]["Z10"] = z10;
                        double z03 = z04 + z10;
                        dt.Rows[i]["Z03"] = z03;
                        double z02 = z03 + z13 + z15 + z16 + z17;
                        dt.Rows[i]["Z02"] = z02;
                        double z01 = z02 + z18 + z19 + z21 + z23;
                        dt.Rows[i]["Z01"] = z01;
                        break;
                    }
                }
                // Group pass for z2_1_2$1, run after row 32 carries the adjusted z05, z11 and
                // totals.
                AddZ2Rows(ref dt, lsjbdm);
                dt = DataSave["z2_1_2$2"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["xuhao"].ToString() == "32")
                    {
                        lsjbdm = dt.Rows[i]["lsjbdm"].ToString();
                        //jb1_3
                        string t = dt.Rows[i]["z05"].ToString();
                        // The $2 tables pass "22" to SelectJB where the $1 tables pass "12". Keep
                        // this pairing if tables are added or reordered.
                        dt.Rows[i]["z05"] = double.Parse(t) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);
                        double z05 = double.Parse(dt.Rows[i]["z05"].ToString());//跨表计算需要
                        //jb1_1
                        t = dt.Rows[i]["z11"].ToString();
                        // z11 for the second table, taking the jb1_1 minus jb1_2 difference with
                        // "22".
                        dt.Rows[i]["z11"] = double.Parse(t) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", Conn);
                        double z11 = double.Parse(dt.Rows[i]["z11"].ToString());//跨表计算需要
                        double z06 = double.Parse(dt.Rows[i]["Z06"].ToString());
                        double z07 = double.Parse(dt.Rows[i]["Z07"].ToString());
                        double z08 = double.Parse(dt.Rows[i]["Z08"].ToString());
                        double z09 = double.Parse(dt.Rows[i]["Z09"].ToString());
                        double z12 = double.Parse(dt.Rows[i]["Z12"].ToString());
                        double z13 = double.Parse(dt.Rows[i]["Z13"].ToString());
                        double z15 = double.Parse(dt.Rows[i]["Z15"].ToString());
                        double z16 = double.Parse(dt.Rows[i]["Z16"].ToString());
                        double z17 = double.Parse(dt.Rows[i]["Z17"].ToString());
                        double z18 = double.Parse(dt.Rows[i]["Z18"].ToString());
                        double z19 = double.Parse(dt.Rows[i]["Z19"].ToString());
                        double z21 = double.Parse(dt.Rows[i]["Z21"].ToString());
                        double z23 = double.Parse(dt.Rows[i]["Z23"].ToString());
                        double z04 = z05 + z06 + z07 + z08 + z09;
                        dt.Rows[i]["Z04"] = z04;
                        double z10 = z12 + z11;
                        dt.Rows[i]["Z10"] = z10;
                        double z03 = z04 + z10;
                        dt.Rows[i]["Z03"] = z03;
                        double z02 = z03 + z13 + z15 + z16 + z17;
                        dt.Rows[i]["Z02"] = z02;
                        double z01 = z02 + z18 + z19 + z21 + z23;
                        dt.Rows[i]["Z01"] = z01;
                        break;
                    }
                }
                // lsjbdm passed here comes from this table's row 32, or from the previous table if
                // none was found.
                AddZ2Rows(ref dt, lsjbdm);
                #endregion
                #region 报表
                // The f table at these levels also uses row 26, and it gets the same z05 and z11
                // adjustments as the z2_1_2 tables with the same "12" argument.
                dt = DataSave["z2_1_2f$1"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["xuhao"].ToString() == "26")
                    {
                        lsjbdm = dt.Rows[i]["lsjbdm"].ToString();
                        //jb1_3
                        string t = dt.Rows[i]["z05"].ToString();
                        // z05 for z2_1_2f$1, adjusted by jb1_3 minus jb1_4 with "12".
                        dt.Rows[i]["z05"] = double.Parse(t) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);
                        double z05 = double.Parse(dt.Rows[i]["z05"].ToString());//跨表计算需要
                        //jb1_1
                        t = dt.Rows[i]["z11"].ToString();
                        // z11 for z2_1_2f$1, adjusted by jb1_1 minus jb1_2 with "12".
                        dt.Rows[i]["z11"] = double.Parse(t) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", Conn);
                        double z11 = double.Parse(dt.Rows[i]["z11"].ToString());//跨表计算需要
                        double z06 = double.Parse(dt.Rows[i]["Z06"].ToString());
                        double z07 = double.Parse(dt.Rows[i]["Z07"].ToString());
                        double z08 = double.Parse(dt.Rows[i]["Z08"].ToString());
                        double z09 = double.Parse(dt.Rows[i]["Z09"].ToString());
                        double z12 = double.Parse(dt.Rows[i]["Z12"].ToString());
                        double z13 = double.Parse(dt.Rows[i]["Z13"].ToString());
                        double z15 = double.Parse(dt.Rows[i]["Z15"].ToString());
                        double z16 = double.Parse(dt.Rows[i]["Z16"].ToString());
                        double z17 = double.Parse(dt.Rows[i]["Z17"].ToString());
                        double z18 = double.Parse(dt.Rows[i]["Z18"].ToString());
                        double z19 = double.Parse(dt.Rows[i]["Z19"].ToString());
                        double z21 = double.Parse(dt.Rows[i]["Z21"].ToString());
                        double z23 = double.Parse(dt.Rows[i]["Z23"].ToString());
                        double z04 = z05 + z06 + z07 + z08 + z09;
                        dt.Rows[i]["Z04"] = z04;
                        double z10 = z12 + z11;
                        dt.Rows[i]["Z10"] = z10;
                        double z03 = z04 + z10;
                        dt.Rows[i]["Z03"] = z03;
                        double z02 = z03 + z13 + z15 + z16 + z17;
                        dt.Rows[i]["Z02"] = z02;
                        double z01 = z02 + z18 + z19 + z21 + z23;
                        dt.Rows[i]["Z01"] = z01;
                        break;
                    }
                }
                // Group pass for z2_1_2f$1 using the AddZ2FRows layout.
                AddZ2FRows(ref dt, lsjbdm);
                // Fourth table of this branch. It mirrors z2_1_2$2 but keys on row 26.
                dt = DataSave["z2_1_2f$2"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["xuhao"].ToString() == "26")
                    {
                        lsjbdm = dt.Rows[i]["lsjbdm"].ToString();
                        //jb1_3
                        string t = dt.Rows[i]["z05"].ToString();
                        // z05 for z2_1_2f$2, using "22" like the other $2 table.
                        dt.Rows[i]["z05"] = double.Parse(t) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);
                        double z05 = double.Parse(dt.Rows[i]["z05"].ToString());//跨表计算需要
                        //jb1_1
                        t = dt.Rows[i]["z11"].ToString();
                        // z11 for z2_1_2f$2, using "22".
                        dt.Rows[i]["z11"] = double.Parse(t) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", Conn);
                        double z11 = double.Parse(dt.Rows[i]["z11"].ToString());//跨表计算需要
                        double z06 = double.Parse(dt.Rows[i]["Z06"].ToString());
                        double z07 = double.Parse(dt.Rows[i]["Z07"].ToString());
                        double z08 = double.Parse(dt.Rows[i]["Z08"].ToString());
                        double z09 = double.Parse(dt.Rows[i]["Z09"].ToString());
                        double z12 = double.Parse(dt.Rows[i]["Z12"].ToString());
                        double z13 = double.Parse(dt.Rows[i]["Z13"].ToString());
                        double z15 = double.Parse(dt.Rows[i]["Z15"].ToString());
                        double z16 = double.Parse(dt.Rows[i]["Z16"].ToString());
                        double z17 = double.Parse(dt.Rows[i]["Z17"].ToString());
                        double z18 = double.Parse(dt.Rows[i]["Z18"].ToString());
                        double z19 = double.Parse(dt.Rows[i]["Z19"].ToString());
                        double z21 = double.Parse(dt.Rows[i]["Z21"].ToString());
                        double z23 = double.Parse(dt.Rows[i]["Z23"].ToString());
                        double z04 = z05 + z06 + z07 + z08 + z09;
                        dt.Rows[i]["Z04"] = z04;
                        double z10 = z12 + z11;
                        dt.Rows[i]["Z10"] = z10;
                        double z03 = z04 + z10;
                        dt.Rows[i]["Z03"] = z03;
                        double z02 = z03 + z13 + z15 + z16 + z17;
                        dt.Rows[i]["Z02"] = z02;
                        double z01 = z02 + z18 + z19 + z21 + z23;
                        dt.Rows[i]["Z01"] = z01;
                        break;
                    }
                }
                // Final call of the method. Each table reaches its group pass exactly once per
                // call.
                AddZ2FRows(ref dt, lsjbdm);
                #endregion
                #endregion
            }
        }

        /// <summary>
        /// 表二 说表和报表
        /// </summary>
        /// <param name="signdatatable">数据源</param>
        /// <param name="lsjbdm">历史级别代码</param>
        protected void AddZ2Rows(ref DataTable signdatatable, string lsjbdm)
        {
            // One list is reused for every group: it is filled, passed to UpdateByrow, then
            // cleared. Each call therefore receives only its own group's row numbers.
            List<int> xuhaolist = new List<int>();
            xuhaolist.Add(4);
            xuhaolist.Add(5);
            // Passes row 3 with rows 4 and 5, along with lsjbdm, to UpdateByrow.
            UpdateByrow(ref signdatatable, 3, lsjbdm, xuhaolist);
            xuhaolist.Clear();
            xuhaolist.Add(16);
            xuhaolist.Add(18);
            // Row 15 with rows 16 and 18. This runs before row 14's group, which lists 15.
            UpdateByrow(ref signdatatable, 15, lsjbdm, xuhaolist);
            xuhaolist.Clear();
            xuhaolist.Add(3);
            xuhaolist.Add(7);
            // Order rule kept throughout: a row number given as the second argument is handled
            // before any later call that lists it. Here row 3, done first, is listed for row 2.
            UpdateByrow(ref signdatatable, 2, lsjbdm, xuhaolist);
            xuhaolist.Clear();
            xuhaolist.Add(9);
            xuhaolist.Add(10);
            xuhaolist.Add(12);
            xuhaolist.Add(13);
            // Row 8 with rows 9, 10, 12 and 13. Row 8 is listed again in the final group.
            UpdateByrow(ref signdatatable, 8, lsjbdm, xuhaolist);
            xuhaolist.Clear();
            xuhaolist.Add(15);
            xuhaolist.Add(20);
            // Row 14 with rows 15 and 20, after row 15's own call above.
            UpdateByrow(ref signdatatable, 14, lsjbdm, xuhaolist);
            xuhaolist.Clear();
            xuhaolist.Add(22);
            xuhaolist.Add(24);
            // Row 21 with rows 22 and 24.
            UpdateByrow(ref signdatatable, 21, lsjbdm, xuhaolist);
            xuhaolist.Clear();
            xuhaolist.Add(26);
            xuhaolist.Add(27);
            // Row 25 with rows 26 and 27. In this layout row 26 is an ordinary listed row, not the
            // marked row.
            UpdateByrow(ref signdatatable, 25, lsjbdm, xuhaolist);
            xuhaolist.Clear();
            xuhaolist.Add(2);
            xuhaolist.Add(8);
            xuhaolist.Add(14);
            xuhaolist.Add(21);
            xuhaolist.Add(25);
            xuhaolist.Add(28);
            xuhaolist.Add(30);
            xuhaolist.Add(31);
            xuhaolist.Add(32);
            // Row 1 comes last because its list includes rows 2, 8, 14, 21 and 25, all handled
            // earlier, plus the marked row 32 adjusted before this method runs.
            UpdateByrow(ref signdatatable, 1, lsjbdm, xuhaolist);
            xuhaolist.Clear();
        }

        /// <summary>
        /// Row-group pass for the z2_1_2f tables. It follows the same list-reuse pattern and
        /// ordering rule as AddZ2Rows, but with its own groups and with row 26 as the marked row.
        /// </summary>
        protected void AddZ2FRows(ref DataTable signdatatable, string lsjbdm)
        {
            List<int> xuhaolist = new List<int>();
            xuhaolist.Add(4);
            xuhaolist.Add(5);
            // Row 3 with rows 4 and 5, the same group as in AddZ2Rows.
            UpdateByrow(ref signdatatable, 3, lsjbdm, xuhaolist);
            xuhaolist.Clear();
            xuhaolist.Add(10);
            xuhaolist.Add(11);
            xuhaolist.Add(13);
            xuhaolist.Add(14);
            // Row 9 with rows 10, 11, 13 and 14. It must precede row 8's group, which lists 9.
            UpdateByrow(ref signdatatable, 9, lsjbdm, xuhaolist);
            xuhaolist.Clear();
            xuhaolist.Add(3);
            xuhaolist.Add(7);
            // Row 2 with rows 3 and 7, after row 3's call.
            UpdateByrow(ref signdatatable, 2, lsjbdm, xuhaolist);
            xuhaolist.Clear();
            xuhaolist.Add(9);
            xuhaolist.Add(15);
            // Row 8 with rows 9 and 15, after row 9's call above.
            UpdateByrow(ref signdatatable, 8, lsjbdm, xuhaolist);
            xuhaolist.Clear();
            xuhaolist.Add(19);
            xuhaolist.Add(21);
            xuhaolist.Add(23);
            // Row 17 with rows 19, 21 and 23. Row 17 is listed again in the final group.
            UpdateByrow(ref signdatatable, 17, lsjbdm, xuhaolist);
            xuhaolist.Clear();
            xuhaolist.Add(20);
            xuhaolist.Add(22);
            // Row 18 with rows 20 and 22. Row 18 appears in no later list, so moving this call
            // does not break the ordering rule.
            UpdateByrow(ref signdatatable, 18, lsjbdm, xuhaolist);
            xuhaolist.Clear();
            xuhaolist.Add(2);
            xuhaolist.Add(8);
            xuhaolist.Add(17);
            xuhaolist.Add(24);
            xuhaolist.Add(26);
            // Row 1 last, listing rows 2, 8 and 17 handled above plus 24 and the marked row 26.
            UpdateByrow(ref signdatatable, 1, lsjbdm, xuhaolist);
            xuhaolist.Clear();
        }
        #endregion
        #endregion
    }
}
