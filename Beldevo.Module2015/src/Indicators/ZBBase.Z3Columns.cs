/*
 * Recomputes the totals of one summary row in each of four retail tables held in DataSave, after
 * first adding an amount fetched through ZbDataAccess to that row's z67 column. The path depends
 * on LevelNumber: 0 uses ZbDataAccess.SelectJ5, while 2 and -1 use four ZbDataAccess.SelectJB
 * calls; any other level leaves the tables untouched. In every table the code finds the first row
 * with a given xuhao ("32" in z3_1_2$1 and z3_1_2$2, "26" in z3_1_2f$1 and z3_1_2f$2). It raises
 * z67, then rebuilds Z31, Z02 and Z01 in that order, because each total feeds the next. The table
 * and the lsjbdm value read from the matched row are then passed by ref to AddZ3Rows or
 * AddZ3FRows, and lsjbdm is shared from one table to the next.
 */
using System.Data;

namespace Beldevo.Module2015.Indicators
{
    /// <summary>
    /// 采集数据保存的基类
    /// </summary>
    public partial class ZBBase
    {
        /// <summary>
        /// 处理零售数据变量的数据赋值问题
        /// </summary>
        protected void AddZ3DataZColumns()
        {
            #region 处理零售基层法人
            // Level 0 path: z67 is increased by a single SelectJ5 lookup for RegionCode. The two
            // non-f tables then go to AddZ3Rows and the two f tables to AddZ3FRows, in the order
            // $1, $2, f$1, f$2.
            if (LevelNumber == 0)
            {
                // This is the first of four tables this branch processes. The same local is later
                // pointed at z3_1_2$2, z3_1_2f$1 and z3_1_2f$2.
                System.Data.DataTable dtzb3 = DataSave["z3_1_2$1"];
                // Carries the code handed to AddZ3Rows and AddZ3FRows. If it is never read from a
                // row, it stays empty for the first call.
                string lsjbdm = string.Empty;
                // Scans the rows in order only until the first row whose xuhao matches. If no row
                // matches, no values change, but the Add call below still runs.
                for (int j = 0; j < dtzb3.Rows.Count; j++)
                {
                    // This read happens on every row, before the xuhao test, unlike in the later
                    // loops. If no row matches, lsjbdm ends as the last row's code, or stays empty
                    // when the table has no rows.
                    lsjbdm = dtzb3.Rows[j]["lsjbdm"].ToString();//零售的基层代码
                    // The match is an exact string comparison on the cell's text, so a value such
                    // as " 32" would not be found.
                    if (dtzb3.Rows[j]["xuhao"].ToString() == "32")
                    {
                        string z67zbwzl = string.Empty;
                        // The cell text must parse as a double with the current culture. A null
                        // cell gives an empty string, and double.Parse throws on that before
                        // anything is written.
                        z67zbwzl = dtzb3.Rows[j]["z67"].ToString();
                        // Adds the SelectJ5 result for the column mapped from var_j5_16_1_var. For
                        // example, a stored 10 plus a lookup of 5 leaves 15 in z67.
                        dtzb3.Rows[j]["z67"] = double.Parse(z67zbwzl) + ZbDataAccess.SelectJ5(RegionCode, GetDataColumnNameByVariable(var_j5_16_1_var), Conn);
                        // Reads back the value just written, so Z31 below includes the addition.
                        // DataTable resolves column names case-insensitively when only one column
                        // fits, so "z67" and "Z67" refer to the same cell.
                        double Z67 = double.Parse(dtzb3.Rows[j]["z67"].ToString());
                        // Each of these cells must hold parseable numeric text. If one throws, z67
                        // has already been raised but Z31, Z02 and Z01 keep their old values.
                        double Z03 = double.Parse(dtzb3.Rows[j]["Z03"].ToString());
                        double Z12 = double.Parse(dtzb3.Rows[j]["Z12"].ToString());
                        // Starts at zero only as a placeholder. It is replaced by the sum below,
                        // and its stored value is never read.
                        double Z31 = 0;
                        double Z32 = double.Parse(dtzb3.Rows[j]["Z32"].ToString());
                        double Z33 = double.Parse(dtzb3.Rows[j]["Z33"].ToString());
                        double Z34 = double.Parse(dtzb3.Rows[j]["Z34"].ToString());
                        double Z35 = double.Parse(dtzb3.Rows[j]["Z35"].ToString());
                        double Z36 = double.Parse(dtzb3.Rows[j]["Z36"].ToString());
                        double Z37 = double.Parse(dtzb3.Rows[j]["Z37"].ToString());
                        double Z38 = double.Parse(dtzb3.Rows[j]["Z38"].ToString());
                        double Z39 = double.Parse(dtzb3.Rows[j]["Z39"].ToString());
                        double Z41 = double.Parse(dtzb3.Rows[j]["Z41"].ToString());
                        double Z45 = double.Parse(dtzb3.Rows[j]["Z45"].ToString());
                        double Z46 = double.Parse(dtzb3.Rows[j]["Z46"].ToString());
                        double Z49 = double.Parse(dtzb3.Rows[j]["Z49"].ToString());
                        double Z50 = double.Parse(dtzb3.Rows[j]["Z50"].ToString());
                        double Z51 = double.Parse(dtzb3.Rows[j]["Z51"].ToString());
                        double Z52 = double.Parse(dtzb3.Rows[j]["Z52"].ToString());
                        double Z54 = double.Parse(dtzb3.Rows[j]["Z54"].ToString());
                        double Z55 = double.Parse(dtzb3.Rows[j]["Z55"].ToString());
                        double Z58 = double.Parse(dtzb3.Rows[j]["Z58"].ToString());
                        double Z59 = double.Parse(dtzb3.Rows[j]["Z59"].ToString());
                        double Z60 = double.Parse(dtzb3.Rows[j]["Z60"].ToString());
                        double Z61 = double.Parse(dtzb3.Rows[j]["Z61"].ToString());
                        double Z62 = double.Parse(dtzb3.Rows[j]["Z62"].ToString());
                        double Z63 = double.Parse(dtzb3.Rows[j]["Z63"].ToString());
                        double Z64 = double.Parse(dtzb3.Rows[j]["Z64"].ToString());
                        double Z66 = double.Parse(dtzb3.Rows[j]["Z66"].ToString());
                        double Z70 = double.Parse(dtzb3.Rows[j]["Z70"].ToString());
                        double Z82 = double.Parse(dtzb3.Rows[j]["Z82"].ToString());
                        double Z83 = double.Parse(dtzb3.Rows[j]["Z83"].ToString());
                        double Z84 = double.Parse(dtzb3.Rows[j]["Z84"].ToString());
                        double Z85 = double.Parse(dtzb3.Rows[j]["Z85"].ToString());
                        double Z86 = double.Parse(dtzb3.Rows[j]["Z86"].ToString());

                        // Sums 26 columns, from Z32 through Z67. For example, if the other 25 add
                        // up to 100 and Z67 is 15, Z31 becomes 115. The current Z31 cell plays no
                        // part.
                        Z31 = Z32 + Z33 + Z34 + Z35 + Z36 + Z37 + Z38 + Z39 + Z41 + Z45 + Z46 + Z49 + Z50 + Z51 + Z52 + Z54 + Z55 + Z58 + Z59 + Z60 + Z61 + Z62 + Z63 + Z64 + Z66 + Z67;
                        dtzb3.Rows[j]["Z31"] = Z31;

                        // Uses the freshly computed Z31, not the stored one. With Z03=20, Z12=30,
                        // Z31=115, Z70=5 and Z82=0, Z02 is 170.
                        double Z02 = Z03 + Z12 + Z31 + Z70 + Z82;
                        dtzb3.Rows[j]["Z02"] = Z02;

                        // Builds on the new Z02. With Z83 to Z86 equal to 1, 2, 3 and 4, Z01 is
                        // 170+10=180.
                        double Z01 = Z02 + Z83 + Z84 + Z85 + Z86;
                        dtzb3.Rows[j]["Z01"] = Z01;
                        // Stops after the first match, so any later row with the same xuhao is
                        // neither adjusted nor recomputed.
                        break;
                    }

                }
                // Runs even when no row matched, in which case it receives the last row's code or
                // an empty string. The local is reassigned on the next statement, so whatever the
                // call leaves in it is not used further here.
                AddZ3Rows(ref dtzb3, lsjbdm);

                #region 更新零售基层法人的业务量一栏
                // This is the second table at level 0. It uses the same xuhao "32" and the same
                // totals, but a different lookup variable.
                dtzb3 = DataSave["z3_1_2$2"];
                // Here lsjbdm is only updated inside the match. If nothing matches, the code from
                // the previous table is passed on.
                for (int j = 0; j < dtzb3.Rows.Count; j++)
                {
                    if (dtzb3.Rows[j]["xuhao"].ToString() == "32")
                    {
                        // Takes the code from the matched row itself, so AddZ3Rows gets this
                        // table's value whenever a match exists.
                        lsjbdm = dtzb3.Rows[j]["lsjbdm"].ToString();
                        string z40zbwzl = string.Empty;
                        // The name of this local differs from the first block, but it still holds
                        // the z67 cell text.
                        z40zbwzl = dtzb3.Rows[j]["z67"].ToString();

                        // This differs from z3_1_2$1 only in the variable: var_j5_20_1_var instead
                        // of var_j5_16_1_var. Like there, the lookup runs at most once per table,
                        // only when a row matches.
                        dtzb3.Rows[j]["z67"] = double.Parse(z40zbwzl) + ZbDataAccess.SelectJ5(RegionCode, GetDataColumnNameByVariable(var_j5_20_1_var), Conn);

                        // Read back after the write so the addition reaches Z31. The same parse
                        // rules apply to all the cells that follow.
                        double Z67 = double.Parse(dtzb3.Rows[j]["z67"].ToString());

                        double Z03 = double.Parse(dtzb3.Rows[j]["Z03"].ToString());
                        double Z12 = double.Parse(dtzb3.Rows[j]["Z12"].ToString());
                        double Z31 = 0;
                        double Z32 = double.Parse(dtzb3.Rows[j]["Z32"].ToString());
                        double Z33 = double.Parse(dtzb3.Rows[j]["Z33"].ToString());
                        double Z34 = double.Parse(dtzb3.Rows[j]["Z34"].ToString());
                        double Z35 = double.Parse(dtzb3.Rows[j]["Z35"].ToString());
                        double Z36 = double.Parse(dtzb3.Rows[j]["Z36"].ToString());
                        double Z37 = double.Parse(dtzb3.Rows[j]["Z37"].ToString());
                        double Z38 = double.Parse(dtzb3.Rows[j]["Z38"].ToString());
                        double Z39 = double.Parse(dtzb3.Rows[j]["Z39"].ToString());
                        double Z41 = double.Parse(dtzb3.Rows[j]["Z41"].ToString());
                        double Z45 = double.Parse(dtzb3.Rows[j]["Z45"].ToString());
                        double Z46 = double.Parse(dtzb3.Rows[j]["Z46"].ToString());
                        double Z49 = double.Parse(dtzb3.Rows[j]["Z49"].ToString());
                        double Z50 = double.Parse(dtzb3.Rows[j]["Z50"].ToString());
                        double Z51 = double.Parse(dtzb3.Rows[j]["Z51"].ToString());
                        double Z52 = double.Parse(dtzb3.Rows[j]["Z52"].ToString());
                        double Z54 = double.Parse(dtzb3.Rows[j]["Z54"].ToString());
                        double Z55 = double.Parse(dtzb3.Rows[j]["Z55"].ToString());
                        double Z58 = double.Parse(dtzb3.Rows[j]["Z58"].ToString());
                        double Z59 = double.Parse(dtzb3.Rows[j]["Z59"].ToString());
                        double Z60 = double.Parse(dtzb3.Rows[j]["Z60"].ToString());
                        double Z61 = double.Parse(dtzb3.Rows[j]["Z61"].ToString());
                        double Z62 = double.Parse(dtzb3.Rows[j]["Z62"].ToString());
                        double Z63 = double.Parse(dtzb3.Rows[j]["Z63"].ToString());
                        double Z64 = double.Parse(dtzb3.Rows[j]["Z64"].ToString());
                        double Z66 = double.Parse(dtzb3.Rows[j]["Z66"].ToString());
                        double Z70 = double.Parse(dtzb3.Rows[j]["Z70"].ToString());
                        double Z82 = double.Parse(dtzb3.Rows[j]["Z82"].ToString());
                        double Z83 = double.Parse(dtzb3.Rows[j]["Z83"].ToString());
                        double Z84 = double.Parse(dtzb3.Rows[j]["Z84"].ToString());
                        double Z85 = double.Parse(dtzb3.Rows[j]["Z85"].ToString());
                        double Z86 = double.Parse(dtzb3.Rows[j]["Z86"].ToString());

                        // These are the same 26 terms as in the first table. The totals must be
                        // built in this order because Z02 depends on Z31 and Z01 on Z02.
                        Z31 = Z32 + Z33 + Z34 + Z35 + Z36 + Z37 + Z38 + Z39 + Z41 + Z45 + Z46 + Z49 + Z50 + Z51 + Z52 + Z54 + Z55 + Z58 + Z59 + Z60 + Z61 + Z62 + Z63 + Z64 + Z66 + Z67;
                        dtzb3.Rows[j]["Z31"] = Z31;

                        // Derived from the new Z31, plus Z03, Z12, Z70 and Z82 from the row.
                        double Z02 = Z03 + Z12 + Z31 + Z70 + Z82;
                        dtzb3.Rows[j]["Z02"] = Z02;

                        // Adds Z83 through Z86 on top of the new Z02.
                        double Z01 = Z02 + Z83 + Z84 + Z85 + Z86;
                        dtzb3.Rows[j]["Z01"] = Z01;

                        // Only the first row with xuhao "32" is changed.
                        break;
                    }
                }
                // As in the first table, this call runs whether or not a row matched.
                AddZ3Rows(ref dtzb3,lsjbdm);
                #endregion 


                #region 零售非基层企业
                // The f tables use xuhao "26" rather than "32", but the column set and formulas
                // are the same. Their rows go to AddZ3FRows.
                dtzb3 = DataSave["z3_1_2f$1"];
                for (int j = 0; j < dtzb3.Rows.Count; j++)
                {
                    // Exact text match on "26". If nothing matches, the row values are left alone
                    // and lsjbdm keeps the value from z3_1_2$2.
                    if (dtzb3.Rows[j]["xuhao"].ToString() == "26")
                    {
                        // Replaces the code left over from the previous table, but only when a
                        // match exists.
                        lsjbdm = dtzb3.Rows[j]["lsjbdm"].ToString();
                        string z53zbwzl = string.Empty;
                        z53zbwzl = dtzb3.Rows[j]["z67"].ToString();

                        // The f$1 table uses the same lookup variable as z3_1_2$1,
                        // var_j5_16_1_var.
                        dtzb3.Rows[j]["z67"] = double.Parse(z53zbwzl) + ZbDataAccess.SelectJ5(RegionCode, GetDataColumnNameByVariable(var_j5_16_1_var), Conn);

                        // Reads back the adjusted value so that Z31 includes it.
                        double Z67 = double.Parse(dtzb3.Rows[j]["z67"].ToString());
                        double Z03 = double.Parse(dtzb3.Rows[j]["Z03"].ToString());
                        double Z12 = double.Parse(dtzb3.Rows[j]["Z12"].ToString());
                        double Z31 = 0;
                        double Z32 = double.Parse(dtzb3.Rows[j]["Z32"].ToString());
                        double Z33 = double.Parse(dtzb3.Rows[j]["Z33"].ToString());
                        double Z34 = double.Parse(dtzb3.Rows[j]["Z34"].ToString());
                        double Z35 = double.Parse(dtzb3.Rows[j]["Z35"].ToString());
                        double Z36 = double.Parse(dtzb3.Rows[j]["Z36"].ToString());
                        double Z37 = double.Parse(dtzb3.Rows[j]["Z37"].ToString());
                        double Z38 = double.Parse(dtzb3.Rows[j]["Z38"].ToString());
                        double Z39 = double.Parse(dtzb3.Rows[j]["Z39"].ToString());
                        double Z41 = double.Parse(dtzb3.Rows[j]["Z41"].ToString());
                        double Z45 = double.Parse(dtzb3.Rows[j]["Z45"].ToString());
                        double Z46 = double.Parse(dtzb3.Rows[j]["Z46"].ToString());
                        double Z49 = double.Parse(dtzb3.Rows[j]["Z49"].ToString());
                        double Z50 = double.Parse(dtzb3.Rows[j]["Z50"].ToString());
                        double Z51 = double.Parse(dtzb3.Rows[j]["Z51"].ToString());
                        double Z52 = double.Parse(dtzb3.Rows[j]["Z52"].ToString());
                        double Z54 = double.Parse(dtzb3.Rows[j]["Z54"].ToString());
                        double Z55 = double.Parse(dtzb3.Rows[j]["Z55"].ToString());
                        double Z58 = double.Parse(dtzb3.Rows[j]["Z58"].ToString());
                        double Z59 = double.Parse(dtzb3.Rows[j]["Z59"].ToString());
                        double Z60 = double.Parse(dtzb3.Rows[j]["Z60"].ToString());
                        double Z61 = double.Parse(dtzb3.Rows[j]["Z61"].ToString());
                        double Z62 = double.Parse(dtzb3.Rows[j]["Z62"].ToString());
                        double Z63 = double.Parse(dtzb3.Rows[j]["Z63"].ToString());
                        double Z64 = double.Parse(dtzb3.Rows[j]["Z64"].ToString());
                        double Z66 = double.Parse(dtzb3.Rows[j]["Z66"].ToString());
                        double Z70 = double.Parse(dtzb3.Rows[j]["Z70"].ToString());
                        double Z82 = double.Parse(dtzb3.Rows[j]["Z82"].ToString());
                        double Z83 = double.Parse(dtzb3.Rows[j]["Z83"].ToString());
                        double Z84 = double.Parse(dtzb3.Rows[j]["Z84"].ToString());
                        double Z85 = double.Parse(dtzb3.Rows[j]["Z85"].ToString());
                        double Z86 = double.Parse(dtzb3.Rows[j]["Z86"].ToString());

                        // Rebuilds Z31 from the same 26 columns, with the adjusted Z67 as the last
                        // term.
                        Z31 = Z32 + Z33 + Z34 + Z35 + Z36 + Z37 + Z38 + Z39 + Z41 + Z45 + Z46 + Z49 + Z50 + Z51 + Z52 + Z54 + Z55 + Z58 + Z59 + Z60 + Z61 + Z62 + Z63 + Z64 + Z66 + Z67;
                        dtzb3.Rows[j]["Z31"] = Z31;

                        // Z02 is built on the new Z31, then Z01 on the new Z02.
                        double Z02 = Z03 + Z12 + Z31 + Z70 + Z82;
                        dtzb3.Rows[j]["Z02"] = Z02;

                        double Z01 = Z02 + Z83 + Z84 + Z85 + Z86;
                        dtzb3.Rows[j]["Z01"] = Z01;

                        // Later rows with xuhao "26" are skipped.
                        break;
                    }
                }
                // This is the f variant of the row handler. It receives the table by ref and the
                // code found above, or the carried-over code if there was no match.
                AddZ3FRows(ref dtzb3, lsjbdm);

                // This is the last table at level 0.
                dtzb3 = DataSave["z3_1_2f$2"];
                for (int j = 0; j < dtzb3.Rows.Count; j++)
                {
                    // The same "26" test is applied to the second f table.
                    if (dtzb3.Rows[j]["xuhao"].ToString() == "26")
                    {
                        lsjbdm = dtzb3.Rows[j]["lsjbdm"].ToString();
                        string z26zbwzl = string.Empty;
                        z26zbwzl = dtzb3.Rows[j]["z67"].ToString();

                        // This matches z3_1_2$2 in using var_j5_20_1_var, so the $2 tables share
                        // one lookup variable and the $1 tables share the other.
                        dtzb3.Rows[j]["z67"] = double.Parse(z26zbwzl) + ZbDataAccess.SelectJ5(RegionCode, GetDataColumnNameByVariable(var_j5_20_1_var), Conn);

                        double Z67 = double.Parse(dtzb3.Rows[j]["z67"].ToString());
                        double Z03 = double.Parse(dtzb3.Rows[j]["Z03"].ToString());
                        double Z12 = double.Parse(dtzb3.Rows[j]["Z12"].ToString());
                        double Z31 = 0;
                        double Z32 = double.Parse(dtzb3.Rows[j]["Z32"].ToString());
                        double Z33 = double.Parse(dtzb3.Rows[j]["Z33"].ToString());
                        double Z34 = double.Parse(dtzb3.Rows[j]["Z34"].ToString());
                        double Z35 = double.Parse(dtzb3.Rows[j]["Z35"].ToString());
                        double Z36 = double.Parse(dtzb3.Rows[j]["Z36"].ToString());
                        double Z37 = double.Parse(dtzb3.Rows[j]["Z37"].ToString());
                        double Z38 = double.Parse(dtzb3.Rows[j]["Z38"].ToString());
                        double Z39 = double.Parse(dtzb3.Rows[j]["Z39"].ToString());
                        double Z41 = double.Parse(dtzb3.Rows[j]["Z41"].ToString());
                        double Z45 = double.Parse(dtzb3.Rows[j]["Z45"].ToString());
                        double Z46 = double.Parse(dtzb3.Rows[j]["Z46"].ToString());
                        double Z49 = double.Parse(dtzb3.Rows[j]["Z49"].ToString());
                        double Z50 = double.Parse(dtzb3.Rows[j]["Z50"].ToString());
                        double Z51 = double.Parse(dtzb3.Rows[j]["Z51"].ToString());
                        double Z52 = double.Parse(dtzb3.Rows[j]["Z52"].ToString());
                        double Z54 = double.Parse(dtzb3.Rows[j]["Z54"].ToString());
                        double Z55 = double.Parse(dtzb3.Rows[j]["Z55"].ToString());
                        double Z58 = double.Parse(dtzb3.Rows[j]["Z58"].ToString());
                        double Z59 = double.Parse(dtzb3.Rows[j]["Z59"].ToString());
                        double Z60 = double.Parse(dtzb3.Rows[j]["Z60"].ToString());
                        double Z61 = double.Parse(dtzb3.Rows[j]["Z61"].ToString());
                        double Z62 = double.Parse(dtzb3.Rows[j]["Z62"].ToString());
                        double Z63 = double.Parse(dtzb3.Rows[j]["Z63"].ToString());
                        double Z64 = double.Parse(dtzb3.Rows[j]["Z64"].ToString());
                        double Z66 = double.Parse(dtzb3.Rows[j]["Z66"].ToString());
                        double Z70 = double.Parse(dtzb3.Rows[j]["Z70"].ToString());
                        double Z82 = double.Parse(dtzb3.Rows[j]["Z82"].ToString());
                        double Z83 = double.Parse(dtzb3.Rows[j]["Z83"].ToString());
                        double Z84 = double.Parse(dtzb3.Rows[j]["Z84"].ToString());
                        double Z85 = double.Parse(dtzb3.Rows[j]["Z85"].ToString());
                        double Z86 = double.Parse(dtzb3.Rows[j]["Z86"].ToString());

                        // These are the same 26 terms. Z67 here already includes the
                        // var_j5_20_1_var lookup.
                        Z31 = Z32 + Z33 + Z34 + Z35 + Z36 + Z37 + Z38 + Z39 + Z41 + Z45 + Z46 + Z49 + Z50 + Z51 + Z52 + Z54 + Z55 + Z58 + Z59 + Z60 + Z61 + Z62 + Z63 + Z64 + Z66 + Z67;
                        dtzb3.Rows[j]["Z31"] = Z31;

                        // Z02 and then Z01 follow from the new Z31, as in the other tables.
                        double Z02 = Z03 + Z12 + Z31 + Z70 + Z82;
                        dtzb3.Rows[j]["Z02"] = Z02;

                        double Z01 = Z02 + Z83 + Z84 + Z85 + Z86;
                        dtzb3.Rows[j]["Z01"] = Z01;
                        // Only the first matching row is recomputed.
                        break;
                    }
                }

                // This is the last call of the level 0 branch. Nothing after it in this method
                // reads the table again.
                AddZ3FRows(ref dtzb3, lsjbdm);
                #endregion
            }
            #endregion

            #region 处理零售的民企&&国企
            // Level 2 or -1 path. It walks the same four tables with the same xuhao values and
            // totals, but z67 is raised by a combination of four SelectJB lookups. The third
            // argument is "12" for the $1 tables and "22" for the $2 tables. This branch and the
            // level 0 branch exclude each other, so only one of them runs per call.
            if (LevelNumber == 2 || LevelNumber == -1)
            {
                #region 基层法人单位
                // This is a separate local from the one in the level 0 block, scoped to this
                // branch.
                System.Data.DataTable dtzb3 = DataSave["z3_1_2$1"];
                // Plays the same role as lsjbdm above. It is filled from the lsjbdm column and
                // carried across the four tables when a table has no matching row.
                string jcfrdwdm = string.Empty;

                // Scans until the first row with xuhao "32". If there is none, values stay
                // unchanged and jcfrdwdm stays empty for the first call.
                for (int j = 0; j < dtzb3.Rows.Count; j++)
                {
                    if (dtzb3.Rows[j]["xuhao"].ToString() == "32")
                    {
                        // The code is set only on a match here, unlike the level 0 loop over the
                        // same table.
                        jcfrdwdm = dtzb3.Rows[j]["lsjbdm"].ToString();

                        string z67zbwzl = string.Empty;
                        z67zbwzl = dtzb3.Rows[j]["z67"].ToString();

                        // Adds J1 - J2 + J3 - J4, with each term a SelectJB lookup for
                        // var_jb1_1_1_var to var_jb1_4_1_var and "12". For example, stored 10 + 50
                        // - 20 + 8 - 3 gives 45. Four lookups run per matched table.
                        dtzb3.Rows[j]["z67"] = double.Parse(z67zbwzl) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", Conn) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);

                        // Reads back the combined value so that Z31 uses it.
                        double Z67 = double.Parse(dtzb3.Rows[j]["z67"].ToString());

                        double Z03 = double.Parse(dtzb3.Rows[j]["Z03"].ToString());
                        double Z12 = double.Parse(dtzb3.Rows[j]["Z12"].ToString());
                        double Z31 = 0;
                        double Z32 = double.Parse(dtzb3.Rows[j]["Z32"].ToString());
                        double Z33 = double.Parse(dtzb3.Rows[j]["Z33"].ToString());
                        double Z34 = double.Parse(dtzb3.Rows[j]["Z34"].ToString());
                        double Z35 = double.Parse(dtzb3.Rows[j]["Z35"].ToString());
                        double Z36 = double.Parse(dtzb3.Rows[j]["Z36"].ToString());
                        double Z37 = double.Parse(dtzb3.Rows[j]["Z37"].ToString());
                        double Z38 = double.Parse(dtzb3.Rows[j]["Z38"].ToString());
                        double Z39 = double.Parse(dtzb3.Rows[j]["Z39"].ToString());
                        double Z41 = double.Parse(dtzb3.Rows[j]["Z41"].ToString());
                        double Z45 = double.Parse(dtzb3.Rows[j]["Z45"].ToString());
                        double Z46 = double.Parse(dtzb3.Rows[j]["Z46"].ToString());
                        double Z49 = double.Parse(dtzb3.Rows[j]["Z49"].ToString());
                        double Z50 = double.Parse(dtzb3.Rows[j]["Z50"].ToString());
                        double Z51 = double.Parse(dtzb3.Rows[j]["Z51"].ToString());
                        double Z52 = double.Parse(dtzb3.Rows[j]["Z52"].ToString());
                        double Z54 = double.Parse(dtzb3.Rows[j]["Z54"].ToString());
                        double Z55 = double.Parse(dtzb3.Rows[j]["Z55"].ToString());
                        double Z58 = double.Parse(dtzb3.Rows[j]["Z58"].ToString());
                        double Z59 = double.Parse(dtzb3.Rows[j]["Z59"].ToString());
                        double Z60 = double.Parse(dtzb3.Rows[j]["Z60"].ToString());
                        double Z61 = double.Parse(dtzb3.Rows[j]["Z61"].ToString());
                        double Z62 = double.Parse(dtzb3.Rows[j]["Z62"].ToString());
                        double Z63 = double.Parse(dtzb3.Rows[j]["Z63"].ToString());
                        double Z64 = double.Parse(dtzb3.Rows[j]["Z64"].ToString());
                        double Z66 = double.Parse(dtzb3.Rows[j]["Z66"].ToString());
                        double Z70 = double.Parse(dtzb3.Rows[j]["Z70"].ToString());
                        double Z82 = double.Parse(dtzb3.Rows[j]["Z82"].ToString());
                        double Z83 = double.Parse(dtzb3.Rows[j]["Z83"].ToString());
                        double Z84 = double.Parse(dtzb3.Rows[j]["Z84"].ToString());
                        double Z85 = double.Parse(dtzb3.Rows[j]["Z85"].ToString());
                        double Z86 = double.Parse(dtzb3.Rows[j]["Z86"].ToString());

                        // These are the same 26 columns as on the level 0 path, so the totals stay
                        // consistent with that branch.
                        Z31 = Z32 + Z33 + Z34 + Z35 + Z36 + Z37 + Z38 + Z39 + Z41 + Z45 + Z46 + Z49 + Z50 + Z51 + Z52 + Z54 + Z55 + Z58 + Z59 + Z60 + Z61 + Z62 + Z63 + Z64 + Z66 + Z67;
                        dtzb3.Rows[j]["Z31"] = Z31;

                        // Z02 is built from the new Z31, then Z01 from the new Z02.
                        double Z02 = Z03 + Z12 + Z31 + Z70 + Z82;
                        dtzb3.Rows[j]["Z02"] = Z02;

                        double Z01 = Z02 + Z83 + Z84 + Z85 + Z86;
                        dtzb3.Rows[j]["Z01"] = Z01;
                        // Only the first row with xuhao "32" is adjusted.
                        break;
                    }
                }
                // Called even without a match, with an empty code on this first table.
                AddZ3Rows(ref dtzb3, jcfrdwdm);
                // Second non-f table for this level. The lookups differ only in passing "22"
                // instead of "12".
                dtzb3 = DataSave["z3_1_2$2"];
                for (int j = 0; j < dtzb3.Rows.Count; j++)
                {
                    if (dtzb3.Rows[j]["xuhao"].ToString() == "32")
                    {
                        // If no row matches, the code from z3_1_2$1 is kept and passed on.
                        jcfrdwdm = dtzb3.Rows[j]["lsjbdm"].ToString();

                        string z67zbwzl = string.Empty;
                        z67zbwzl = dtzb3.Rows[j]["z67"].ToString();

                        // This is the same four-term combination as for z3_1_2$1, with "22" as the
                        // third argument of every SelectJB call.
                        dtzb3.Rows[j]["z67"] = double.Parse(z67zbwzl) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", Conn) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);

                        // The cells from here on must all parse as doubles. A failure leaves z67
                        // raised but the totals unchanged.
                        double Z67 = double.Parse(dtzb3.Rows[j]["z67"].ToString());
                        double Z03 = double.Parse(dtzb3.Rows[j]["Z03"].ToString());
                        double Z12 = double.Parse(dtzb3.Rows[j]["Z12"].ToString());
                        double Z31 = 0;
                        double Z32 = double.Parse(dtzb3.Rows[j]["Z32"].ToString());
                        double Z33 = double.Parse(dtzb3.Rows[j]["Z33"].ToString());
                        double Z34 = double.Parse(dtzb3.Rows[j]["Z34"].ToString());
                        double Z35 = double.Parse(dtzb3.Rows[j]["Z35"].ToString());
                        double Z36 = double.Parse(dtzb3.Rows[j]["Z36"].ToString());
                        double Z37 = double.Parse(dtzb3.Rows[j]["Z37"].ToString());
                        double Z38 = double.Parse(dtzb3.Rows[j]["Z38"].ToString());
                        double Z39 = double.Parse(dtzb3.Rows[j]["Z39"].ToString());
                        double Z41 = double.Parse(dtzb3.Rows[j]["Z41"].ToString());
                        double Z45 = double.Parse(dtzb3.Rows[j]["Z45"].ToString());
                        double Z46 = double.Parse(dtzb3.Rows[j]["Z46"].ToString());
                        double Z49 = double.Parse(dtzb3.Rows[j]["Z49"].ToString());
                        double Z50 = double.Parse(dtzb3.Rows[j]["Z50"].ToString());
                        double Z51 = double.Parse(dtzb3.Rows[j]["Z51"].ToString());
                        double Z52 = double.Parse(dtzb3.Rows[j]["Z52"].ToString());
                        double Z54 = double.Parse(dtzb3.Rows[j]["Z54"].ToString());
                        double Z55 = double.Parse(dtzb3.Rows[j]["Z55"].ToString());
                        double Z58 = double.Parse(dtzb3.Rows[j]["Z58"].ToString());
                        double Z59 = double.Parse(dtzb3.Rows[j]["Z59"].ToString());
                        double Z60 = double.Parse(dtzb3.Rows[j]["Z60"].ToString());
                        double Z61 = double.Parse(dtzb3.Rows[j]["Z61"].ToString());
                        double Z62 = double.Parse(dtzb3.Rows[j]["Z62"].ToString());
                        double Z63 = double.Parse(dtzb3.Rows[j]["Z63"].ToString());
                        double Z64 = double.Parse(dtzb3.Rows[j]["Z64"].ToString());
                        double Z66 = double.Parse(dtzb3.Rows[j]["Z66"].ToString());
                        double Z70 = double.Parse(dtzb3.Rows[j]["Z70"].ToString());
                        double Z82 = double.Parse(dtzb3.Rows[j]["Z82"].ToString());
                        double Z83 = double.Parse(dtzb3.Rows[j]["Z83"].ToString());
                        double Z84 = double.Parse(dtzb3.Rows[j]["Z84"].ToString());
                        double Z85 = double.Parse(dtzb3.Rows[j]["Z85"].ToString());
                        double Z86 = double.Parse(dtzb3.Rows[j]["Z86"].ToString());

                        // The 26-term sum is rebuilt with the adjusted Z67.
                        Z31 = Z32 + Z33 + Z34 + Z35 + Z36 + Z37 + Z38 + Z39 + Z41 + Z45 + Z46 + Z49 + Z50 + Z51 + Z52 + Z54 + Z55 + Z58 + Z59 + Z60 + Z61 + Z62 + Z63 + Z64 + Z66 + Z67;
                        dtzb3.Rows[j]["Z31"] = Z31;

                        // Derived totals, in dependency order.
                        double Z02 = Z03 + Z12 + Z31 + Z70 + Z82;
                        dtzb3.Rows[j]["Z02"] = Z02;

                        double Z01 = Z02 + Z83 + Z84 + Z85 + Z86;
                        dtzb3.Rows[j]["Z01"] = Z01;
                        // Later duplicate rows are left untouched.
                        break;
                    }
                }
                // This is the last non-f table for this level.
                AddZ3Rows(ref dtzb3, jcfrdwdm);
                #endregion

                #region 基层非法人单位
                // The f tables for this level match on xuhao "26".
                dtzb3 = DataSave["z3_1_2f$1"];
                for (int j = 0; j < dtzb3.Rows.Count; j++)
                {
                    // If nothing matches here, jcfrdwdm keeps the code from z3_1_2$2.
                    if (dtzb3.Rows[j]["xuhao"].ToString() == "26")
                    {
                        // Taken from the lsjbdm column, as in every other table.
                        jcfrdwdm = dtzb3.Rows[j]["lsjbdm"].ToString();

                        string z67zbwzl = string.Empty;
                        z67zbwzl = dtzb3.Rows[j]["z67"].ToString();

                        // The f$1 table uses "12", like z3_1_2$1, so the suffix $1 or $2 decides
                        // the argument, not the f.
                        dtzb3.Rows[j]["z67"] = double.Parse(z67zbwzl) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", Conn) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);

                        // Read back so that the combined adjustment is included in Z31.
                        double Z67 = double.Parse(dtzb3.Rows[j]["z67"].ToString());
                        double Z03 = double.Parse(dtzb3.Rows[j]["Z03"].ToString());
                        double Z12 = double.Parse(dtzb3.Rows[j]["Z12"].ToString());
                        double Z31 = 0;
                        double Z32 = double.Parse(dtzb3.Rows[j]["Z32"].ToString());
                        double Z33 = double.Parse(dtzb3.Rows[j]["Z33"].ToString());
                        double Z34 = double.Parse(dtzb3.Rows[j]["Z34"].ToString());
                        double Z35 = double.Parse(dtzb3.Rows[j]["Z35"].ToString());
                        double Z36 = double.Parse(dtzb3.Rows[j]["Z36"].ToString());
                        double Z37 = double.Parse(dtzb3.Rows[j]["Z37"].ToString());
                        double Z38 = double.Parse(dtzb3.Rows[j]["Z38"].ToString());
                        double Z39 = double.Parse(dtzb3.Rows[j]["Z39"].ToString());
                        double Z41 = double.Parse(dtzb3.Rows[j]["Z41"].ToString());
                        double Z45 = double.Parse(dtzb3.Rows[j]["Z45"].ToString());
                        double Z46 = double.Parse(dtzb3.Rows[j]["Z46"].ToString());
                        double Z49 = double.Parse(dtzb3.Rows[j]["Z49"].ToString());
                        double Z50 = double.Parse(dtzb3.Rows[j]["Z50"].ToString());
                        double Z51 = double.Parse(dtzb3.Rows[j]["Z51"].ToString());
                        double Z52 = double.Parse(dtzb3.Rows[j]["Z52"].ToString());
                        double Z54 = double.Parse(dtzb3.Rows[j]["Z54"].ToString());
                        double Z55 = double.Parse(dtzb3.Rows[j]["Z55"].ToString());
                        double Z58 = double.Parse(dtzb3.Rows[j]["Z58"].ToString());
                        double Z59 = double.Parse(dtzb3.Rows[j]["Z59"].ToString());
                        double Z60 = double.Parse(dtzb3.Rows[j]["Z60"].ToString());
                        double Z61 = double.Parse(dtzb3.Rows[j]["Z61"].ToString());
                        double Z62 = double.Parse(dtzb3.Rows[j]["Z62"].ToString());
                        double Z63 = double.Parse(dtzb3.Rows[j]["Z63"].ToString());
                        double Z64 = double.Parse(dtzb3.Rows[j]["Z64"].ToString());
                        double Z66 = double.Parse(dtzb3.Rows[j]["Z66"].ToString());
                        double Z70 = double.Parse(dtzb3.Rows[j]["Z70"].ToString());
                        double Z82 = double.Parse(dtzb3.Rows[j]["Z82"].ToString());
                        double Z83 = double.Parse(dtzb3.Rows[j]["Z83"].ToString());
                        double Z84 = double.Parse(dtzb3.Rows[j]["Z84"].ToString());
                        double Z85 = double.Parse(dtzb3.Rows[j]["Z85"].ToString());
                        double Z86 = double.Parse(dtzb3.Rows[j]["Z86"].ToString());

                        // These are the same 26 terms, with the adjusted Z67 last.
                        Z31 = Z32 + Z33 + Z34 + Z35 + Z36 + Z37 + Z38 + Z39 + Z41 + Z45 + Z46 + Z49 + Z50 + Z51 + Z52 + Z54 + Z55 + Z58 + Z59 + Z60 + Z61 + Z62 + Z63 + Z64 + Z66 + Z67;
                        dtzb3.Rows[j]["Z31"] = Z31;

                        // Z02 comes from the new Z31, and Z01 from the new Z02.
                        double Z02 = Z03 + Z12 + Z31 + Z70 + Z82;
                        dtzb3.Rows[j]["Z02"] = Z02;

                        double Z01 = Z02 + Z83 + Z84 + Z85 + Z86;
                        dtzb3.Rows[j]["Z01"] = Z01;
                        // Only the first row with xuhao "26" is changed.
                        break;
                    }
                }

                // The f handler receives this table and the current code.
                AddZ3FRows(ref dtzb3, jcfrdwdm);
                // This is the final table for this level, and it uses the "22" lookups.
                dtzb3 = DataSave["z3_1_2f$2"];
                for (int j = 0; j < dtzb3.Rows.Count; j++)
                {
                    // Same "26" test. Without a match, the code from z3_1_2f$1 carries over.
                    if (dtzb3.Rows[j]["xuhao"].ToString() == "26")
                    {
                        // Updated only on a match.
                        jcfrdwdm = dtzb3.Rows[j]["lsjbdm"].ToString();

                        string z67zbwzl = string.Empty;
                        z67zbwzl = dtzb3.Rows[j]["z67"].ToString();

                        // This is the same combination as z3_1_2$2, with "22" as the third
                        // argument of each SelectJB call.
                        dtzb3.Rows[j]["z67"] = double.Parse(z67zbwzl) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", Conn) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);

                        double Z67 = double.Parse(dtzb3.Rows[j]["z67"].ToString());
                        double Z03 = double.Parse(dtzb3.Rows[j]["Z03"].ToString());
                        double Z12 = double.Parse(dtzb3.Rows[j]["Z12"].ToString());
                        double Z31 = 0;
                        double Z32 = double.Parse(dtzb3.Rows[j]["Z32"].ToString());
                        double Z33 = double.Parse(dtzb3.Rows[j]["Z33"].ToString());
                        double Z34 = double.Parse(dtzb3.Rows[j]["Z34"].ToString());
                        double Z35 = double.Parse(dtzb3.Rows[j]["Z35"].ToString());
                        double Z36 = double.Parse(dtzb3.Rows[j]["Z36"].ToString());
                        double Z37 = double.Parse(dtzb3.Rows[j]["Z37"].ToString());
                        double Z38 = double.Parse(dtzb3.Rows[j]["Z38"].ToString());
                        double Z39 = double.Parse(dtzb3.Rows[j]["Z39"].ToString());
                        double Z41 = double.Parse(dtzb3.Rows[j]["Z41"].ToString());
                        double Z45 = double.Parse(dtzb3.Rows[j]["Z45"].ToString());
                        double Z46 = double.Parse(dtzb3.Rows[j]["Z46"].ToString());
                        double Z49 = double.Parse(dtzb3.Rows[j]["Z49"].ToString());
                        double Z50 = double.Parse(dtzb3.Rows[j]["Z50"].ToString());
                        double Z51 = double.Parse(dtzb3.Rows[j]["Z51"].ToString());
                        double Z52 = double.Parse(dtzb3.Rows[j]["Z52"].ToString());
                        double Z54 = double.Parse(dtzb3.Rows[j]["Z54"].ToString());
                        double Z55 = double.Parse(dtzb3.Rows[j]["Z55"].ToString());
                        double Z58 = double.Parse(dtzb3.Rows[j]["Z58"].ToString());
                        double Z59 = double.Parse(dtzb3.Rows[j]["Z59"].ToString());
                        double Z60 = double.Parse(dtzb3.Rows[j]["Z60"].ToString());
                        double Z61 = double.Parse(dtzb3.Rows[j]["Z61"].ToString());
                        double Z62 = double.Parse(dtzb3.Rows[j]["Z62"].ToString());
                        double Z63 = double.Parse(dtzb3.Rows[j]["Z63"].ToString());
                        double Z64 = double.Parse(dtzb3.Rows[j]["Z64"].ToString());
                        double Z66 = double.Parse(dtzb3.Rows[j]["Z66"].ToString());
                        double Z70 = double.Parse(dtzb3.Rows[j]["Z70"].ToString());
                        double Z82 = double.Parse(dtzb3.Rows[j]["Z82"].ToString());
                        double Z83 = double.Parse(dtzb3.Rows[j]["Z83"].ToString());
                        double Z84 = double.Parse(dtzb3.Rows[j]["Z84"].ToString());
                        double Z85 = double.Parse(dtzb3.Rows[j]["Z85"].ToString());
                        double Z86 = double.Parse(dtzb3.Rows[j]["Z86"].ToString());

                        // The sum is rebuilt once more with the adjusted Z67.
                        Z31 = Z32 + Z33 + Z34 + Z35 + Z36 + Z37 + Z38 + Z39 + Z41 + Z45 + Z46 + Z49 + Z50 + Z51 + Z52 + Z54 + Z55 + Z58 + Z59 + Z60 + Z61 + Z62 + Z63 + Z64 + Z66 + Z67;
                        dtzb3.Rows[j]["Z31"] = Z31;

                        // The dependent totals follow in order.
                        double Z02 = Z03 + Z12 + Z31 + Z70 + Z82;
                        dtzb3.Rows[j]["Z02"] = Z02;

                        double Z01 = Z02 + Z83 + Z84 + Z85 + Z86;
                        dtzb3.Rows[j]["Z01"] = Z01;
                        // Stops after the first row with xuhao "26".
                        break;
                    }
                }
                // This is the last call of the method for levels 2 and -1.
                AddZ3FRows(ref dtzb3, jcfrdwdm);
                #endregion

            }
            #endregion
        }
    }
}
