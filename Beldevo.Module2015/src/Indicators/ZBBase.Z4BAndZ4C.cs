/*
 * Recalculates the summary columns of one row in each of four in-memory DataTables for the 4B and
 * 4C tables, and does so only when LevelNumber is 2 or -1. For each table it finds the first row
 * whose xuhao is "32" (plain tables) or "26" (the "f" tables). It adds to that row's z67 the
 * difference between two values read through ZbDataAccess.SelectJB for the current RegionCode and
 * Conn, then rebuilds Z31, Z02 and Z01 from that row's columns. The row's lsjbdm code and the
 * table are then passed to AddZ3Rows or AddZ3FRows. Tables ending in $1 query with code "12" and
 * tables ending in $2 with "22". The two methods differ only in the Z02/Z01 formulas: 4B puts Z82
 * into Z02 and Z83 into Z01, while 4C leaves Z82 out of Z02 and adds it into Z01 instead.
 */
using System.Data;
using Beldevo.DataAccess.Zbinfor;
using Beldevo.DataAccess;
using System.Windows;
using GrapeCity.Windows.Spread;
using GrapeCity.Windows.SpreadSheet.Data;
using System.Windows.Controls;
using System.Windows.Threading;
using AnnualReport.SSXML.Config;
using GrapeCity.Windows.SpreadSheet;
using GrapeCity.Windows.SpreadSheet.Data.Excel;
using GrapeCity.Windows.SpreadSheet.Methods;
using GrapeCity.Controls;
using System.Security.Policy;
using GrapeCity.Windows.SpreadSheet.Graphics;
using GrapeCity.Windows.SpreadSheet.Data.Formatting;
using GrapeCity.Windows.SpreadSheet.Editing;
using GrapeCity.Windows.SpreadSheet.Commands;
using GrapeCity.Windows.SpreadSheet.Data.Graph;
using GrapeCity.Windows.SpreadSheet.Advanced.Formatting;
using GrapeCity.Windows.SpreadSheet.Data.Validation;
using GrapeCity.Windows.SpreadSheet.Data.CellType;
using GrapeCity.Windows.SpreadSheet.Events;



namespace Beldevo.Module2015.Indicators
{
    /// <summary>
    /// 指标校验的基类
    /// </summary>
    public partial class ZBBase
    {
        /// <summary>
        /// 4B表Z列数据累加一本遥感和无本底变化
        /// </summary>
        protected void AddZ4BDataZColumns()
        {
            //单户则不需要累加
            if (LevelNumber == 2 || LevelNumber == -1)
            {
                // Nothing writes back to DataSave afterwards, so the recalculated values reach
                // other code only through the DataTable object this lookup returns.
                DataTable dt = DataSave["z4b_1_2$1"];
                // bt carries the matched row's lsjbdm into the helper calls and is shared by all
                // four tables. It is never reset, so if a later table has no matching row, the
                // code from the previous table is passed on. For this first table it stays empty.
                string bt = string.Empty;
                // This is a linear scan. The break below means only the first matching row is
                // recalculated, and a table with no matching row is left unchanged.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // xuhao is compared as text, so values such as "32.0" or " 32" do not match. A
                    // DBNull cell converts to "" and never matches.
                    if (dt.Rows[i]["xuhao"].ToString() == "32")
                    {
                        // The lsjbdm of the matched row becomes the code handed to AddZ3Rows after
                        // the loop.
                        bt = dt.Rows[i]["lsjbdm"].ToString();
                        string save = string.Empty;
                        // Column lookup by name falls back to a case-insensitive match, so "z67"
                        // here and "Z03" below find their columns whatever their case, as long as
                        // no two columns differ only by case.
                        save = dt.Rows[i]["z67"].ToString();
                        // The new z67 is the stored z67, plus the var_jb1_3_1_var figure, minus
                        // the var_jb1_4_1_var figure, both fetched for RegionCode with code "12".
                        // For example, stored "100" with lookups of 15 and 5 gives 110. The change
                        // builds on whatever z67 already holds, so each call on the same table
                        // adds the difference again. double.Parse uses the current culture and
                        // throws on empty or non-numeric text, including a DBNull cell.
                        dt.Rows[i]["z67"] = double.Parse(save) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);
                        // z67 is read back after the write so that Z31 uses the adjusted value.
                        // The write above must stay before this line.
                        double z67 = double.Parse(dt.Rows[i]["z67"].ToString());
                        // Every column read here must hold numeric text. One blank cell throws and
                        // ends the method with z67 already changed but Z31, Z02 and Z01 still
                        // stale. DataRow also throws ArgumentException if a named column is
                        // missing.
                        double z03 = double.Parse(dt.Rows[i]["Z03"].ToString());
                        double z12 = double.Parse(dt.Rows[i]["Z12"].ToString());
                        double z32 = double.Parse(dt.Rows[i]["Z32"].ToString());
                        double z33 = double.Parse(dt.Rows[i]["Z33"].ToString());
                        double z34 = double.Parse(dt.Rows[i]["Z34"].ToString());
                        double z35 = double.Parse(dt.Rows[i]["Z35"].ToString());
                        double z36 = double.Parse(dt.Rows[i]["Z36"].ToString());
                        double z37 = double.Parse(dt.Rows[i]["Z37"].ToString());
                        double z38 = double.Parse(dt.Rows[i]["Z38"].ToString());
                        double z39 = double.Parse(dt.Rows[i]["Z39"].ToString());
                        double z41 = double.Parse(dt.Rows[i]["Z41"].ToString());
                        double z45 = double.Parse(dt.Rows[i]["Z45"].ToString());
                        double z46 = double.Parse(dt.Rows[i]["Z46"].ToString());
                        double z49 = double.Parse(dt.Rows[i]["Z49"].ToString());
                        double z50 = double.Parse(dt.Rows[i]["Z50"].ToString());
                        double z51 = double.Parse(dt.Rows[i]["Z51"].ToString());
                        double z52 = double.Parse(dt.Rows[i]["Z52"].ToString());
                        double z54 = double.Parse(dt.Rows[i]["Z54"].ToString());
                        double z55 = double.Parse(dt.Rows[i]["Z55"].ToString());
                        double z58 = double.Parse(dt.Rows[i]["Z58"].ToString());
                        double z59 = double.Parse(dt.Rows[i]["Z59"].ToString());
                        double z60 = double.Parse(dt.Rows[i]["Z60"].ToString());
                        double z61 = double.Parse(dt.Rows[i]["Z61"].ToString());
                        double z62 = double.Parse(dt.Rows[i]["Z62"].ToString());
                        double z63 = double.Parse(dt.Rows[i]["Z63"].ToString());
                        double z64 = double.Parse(dt.Rows[i]["Z64"].ToString());
                        double z66 = double.Parse(dt.Rows[i]["Z66"].ToString());
                        double z70 = double.Parse(dt.Rows[i]["Z70"].ToString());
                        double z82 = double.Parse(dt.Rows[i]["Z82"].ToString());
                        double z83 = double.Parse(dt.Rows[i]["Z83"].ToString());
                        // Z31 is the sum of 26 columns: Z32–Z39, Z41, Z45, Z46, Z49–Z52, Z54, Z55,
                        // Z58–Z64, Z66 and the adjusted z67. Columns in that span such as Z40,
                        // Z42–Z44, Z47, Z48, Z53, Z56, Z57 and Z65 are not read. With every other
                        // summand 0 and z67 = 110, Z31 = 110.
                        double z31 = z32 + z33 + z34 + z35 + z36 + z37 + z38 + z39 + z41 + z45 + z46 + z49 + z50 + z51 + z52 + z54 + z55 + z58 + z59 + z60 + z61 + z62 + z63 + z64 + z66 + z67;
                        dt.Rows[i]["Z31"] = z31;
                        // Z02 depends on the new Z31, so it must come after it. Continuing the
                        // example with Z03 = 20, Z12 = 30, Z70 = 0 and Z82 = 40 gives Z02 = 20 +
                        // 30 + 110 + 0 + 40 = 200.
                        double z02 = z03 + z12 + z31 + z70 + z82;
                        dt.Rows[i]["Z02"] = z02;
                        // With Z83 = 10, Z01 = 200 + 10 = 210. Any change to z67 therefore flows
                        // one-for-one into Z31, Z02 and Z01.
                        double z01 = z02 + z83;
                        dt.Rows[i]["Z01"] = z01;
                        // Later rows with the same xuhao keep their stored totals.
                        break;
                    }
                }

                // dt is passed by ref together with bt. Even if the callee reassigns the variable,
                // the next statement reloads dt from DataSave, so that reassignment does not carry
                // into the next block.
                AddZ3Rows(ref dt, bt);



                // This is the second plain 4B table. The steps are the same, but the SelectJB
                // lookups use code "22" instead of "12".
                dt = DataSave["z4b_1_2$2"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // The same row number "32" as in the $1 table marks the row to rebuild.
                    if (dt.Rows[i]["xuhao"].ToString() == "32")
                    {
                        // bt is replaced here only when a row matches. Otherwise the $1 table's
                        // code is kept.
                        bt = dt.Rows[i]["lsjbdm"].ToString();
                        string save = string.Empty;
                        save = dt.Rows[i]["z67"].ToString();
                        // This applies the same cumulative change with code "22". For example, a
                        // stored z67 of 0 with lookups of 8 and 3 becomes 5.
                        dt.Rows[i]["z67"] = double.Parse(save) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);
                        double z67 = double.Parse(dt.Rows[i]["z67"].ToString());
                        double z03 = double.Parse(dt.Rows[i]["Z03"].ToString());
                        double z12 = double.Parse(dt.Rows[i]["Z12"].ToString());
                        double z32 = double.Parse(dt.Rows[i]["Z32"].ToString());
                        double z33 = double.Parse(dt.Rows[i]["Z33"].ToString());
                        double z34 = double.Parse(dt.Rows[i]["Z34"].ToString());
                        double z35 = double.Parse(dt.Rows[i]["Z35"].ToString());
                        double z36 = double.Parse(dt.Rows[i]["Z36"].ToString());
                        double z37 = double.Parse(dt.Rows[i]["Z37"].ToString());
                        double z38 = double.Parse(dt.Rows[i]["Z38"].ToString());
                        double z39 = double.Parse(dt.Rows[i]["Z39"].ToString());
                        double z41 = double.Parse(dt.Rows[i]["Z41"].ToString());
                        double z45 = double.Parse(dt.Rows[i]["Z45"].ToString());
                        double z46 = double.Parse(dt.Rows[i]["Z46"].ToString());
                        double z49 = double.Parse(dt.Rows[i]["Z49"].ToString());
                        double z50 = double.Parse(dt.Rows[i]["Z50"].ToString());
                        double z51 = double.Parse(dt.Rows[i]["Z51"].ToString());
                        double z52 = double.Parse(dt.Rows[i]["Z52"].ToString());
                        double z54 = double.Parse(dt.Rows[i]["Z54"].ToString());
                        double z55 = double.Parse(dt.Rows[i]["Z55"].ToString());
                        double z58 = double.Parse(dt.Rows[i]["Z58"].ToString());
                        double z59 = double.Parse(dt.Rows[i]["Z59"].ToString());
                        double z60 = double.Parse(dt.Rows[i]["Z60"].ToString());
                        double z61 = double.Parse(dt.Rows[i]["Z61"].ToString());
                        double z62 = double.Parse(dt.Rows[i]["Z62"].ToString());
                        double z63 = double.Parse(dt.Rows[i]["Z63"].ToString());
                        double z64 = double.Parse(dt.Rows[i]["Z64"].ToString());
                        double z66 = double.Parse(dt.Rows[i]["Z66"].ToString());
                        double z70 = double.Parse(dt.Rows[i]["Z70"].ToString());
                        double z82 = double.Parse(dt.Rows[i]["Z82"].ToString());
                        double z83 = double.Parse(dt.Rows[i]["Z83"].ToString());
                        // The same 26-term sum as for the $1 table, now using this table's
                        // adjusted z67.
                        double z31 = z32 + z33 + z34 + z35 + z36 + z37 + z38 + z39 + z41 + z45 + z46 + z49 + z50 + z51 + z52 + z54 + z55 + z58 + z59 + z60 + z61 + z62 + z63 + z64 + z66 + z67;
                        dt.Rows[i]["Z31"] = z31;
                        // In 4B, Z82 is counted inside Z02 and not added again at the top level.
                        double z02 = z03 + z12 + z31 + z70 + z82;
                        dt.Rows[i]["Z02"] = z02;
                        // Z83 sits only in Z01, which keeps it out of Z02.
                        double z01 = z02 + z83;
                        dt.Rows[i]["Z01"] = z01;
                        break;
                    }
                }
                // Hands over the $2 table and its row code, or the $1 code if no row matched here.
                AddZ3Rows(ref dt, bt);

                // The "f" tables mark the row to rebuild with xuhao "26" instead of "32", and are
                // finished by AddZ3FRows instead of AddZ3Rows.
                dt = DataSave["z4b_1_2f$1"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Only "26" is looked for here. A row numbered "32" in this table is not
                    // touched.
                    if (dt.Rows[i]["xuhao"].ToString() == "26")
                    {
                        bt = dt.Rows[i]["lsjbdm"].ToString();
                        string save = string.Empty;
                        save = dt.Rows[i]["z67"].ToString();
                        // The lookup code follows the $1/$2 suffix, not the "f" variant, so this
                        // $1 table uses "12" like the plain $1 table.
                        dt.Rows[i]["z67"] = double.Parse(save) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);
                        double z67 = double.Parse(dt.Rows[i]["z67"].ToString());
                        double z03 = double.Parse(dt.Rows[i]["Z03"].ToString());
                        double z12 = double.Parse(dt.Rows[i]["Z12"].ToString());
                        double z32 = double.Parse(dt.Rows[i]["Z32"].ToString());
                        double z33 = double.Parse(dt.Rows[i]["Z33"].ToString());
                        double z34 = double.Parse(dt.Rows[i]["Z34"].ToString());
                        double z35 = double.Parse(dt.Rows[i]["Z35"].ToString());
                        double z36 = double.Parse(dt.Rows[i]["Z36"].ToString());
                        double z37 = double.Parse(dt.Rows[i]["Z37"].ToString());
                        double z38 = double.Parse(dt.Rows[i]["Z38"].ToString());
                        double z39 = double.Parse(dt.Rows[i]["Z39"].ToString());
                        double z41 = double.Parse(dt.Rows[i]["Z41"].ToString());
                        double z45 = double.Parse(dt.Rows[i]["Z45"].ToString());
                        double z46 = double.Parse(dt.Rows[i]["Z46"].ToString());
                        double z49 = double.Parse(dt.Rows[i]["Z49"].ToString());
                        double z50 = double.Parse(dt.Rows[i]["Z50"].ToString());
                        double z51 = double.Parse(dt.Rows[i]["Z51"].ToString());
                        double z52 = double.Parse(dt.Rows[i]["Z52"].ToString());
                        double z54 = double.Parse(dt.Rows[i]["Z54"].ToString());
                        double z55 = double.Parse(dt.Rows[i]["Z55"].ToString());
                        double z58 = double.Parse(dt.Rows[i]["Z58"].ToString());
                        double z59 = double.Parse(dt.Rows[i]["Z59"].ToString());
                        double z60 = double.Parse(dt.Rows[i]["Z60"].ToString());
                        double z61 = double.Parse(dt.Rows[i]["Z61"].ToString());
                        double z62 = double.Parse(dt.Rows[i]["Z62"].ToString());
                        double z63 = double.Parse(dt.Rows[i]["Z63"].ToString());
                        double z64 = double.Parse(dt.Rows[i]["Z64"].ToString());
                        double z66 = double.Parse(dt.Rows[i]["Z66"].ToString());
                        double z70 = double.Parse(dt.Rows[i]["Z70"].ToString());
                        double z82 = double.Parse(dt.Rows[i]["Z82"].ToString());
                        double z83 = double.Parse(dt.Rows[i]["Z83"].ToString());
                        // Column names and formula are identical to the plain tables; only the row
                        // selector differs.
                        double z31 = z32 + z33 + z34 + z35 + z36 + z37 + z38 + z39 + z41 + z45 + z46 + z49 + z50 + z51 + z52 + z54 + z55 + z58 + z59 + z60 + z61 + z62 + z63 + z64 + z66 + z67;
                        dt.Rows[i]["Z31"] = z31;
                        double z02 = z03 + z12 + z31 + z70 + z82;
                        dt.Rows[i]["Z02"] = z02;
                        double z01 = z02 + z83;
                        dt.Rows[i]["Z01"] = z01;
                        break;
                    }
                }
                // AddZ3FRows receives the "f" table with the lsjbdm of its "26" row, or the code
                // left over from the previous table if none matched.
                AddZ3FRows(ref dt, bt);


                // This is the last 4B table: an "f" table, so it uses row "26", and a $2 table, so
                // it uses code "22".
                dt = DataSave["z4b_1_2f$2"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["xuhao"].ToString() == "26")
                    {
                        bt = dt.Rows[i]["lsjbdm"].ToString();
                        string save = string.Empty;
                        save = dt.Rows[i]["z67"].ToString();
                        // For example, a stored z67 of 12.5 with lookups of 2.5 and 5 becomes 10.
                        dt.Rows[i]["z67"] = double.Parse(save) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);
                        double z67 = double.Parse(dt.Rows[i]["z67"].ToString());
                        double z03 = double.Parse(dt.Rows[i]["Z03"].ToString());
                        double z12 = double.Parse(dt.Rows[i]["Z12"].ToString());
                        double z32 = double.Parse(dt.Rows[i]["Z32"].ToString());
                        double z33 = double.Parse(dt.Rows[i]["Z33"].ToString());
                        double z34 = double.Parse(dt.Rows[i]["Z34"].ToString());
                        double z35 = double.Parse(dt.Rows[i]["Z35"].ToString());
                        double z36 = double.Parse(dt.Rows[i]["Z36"].ToString());
                        double z37 = double.Parse(dt.Rows[i]["Z37"].ToString());
                        double z38 = double.Parse(dt.Rows[i]["Z38"].ToString());
                        double z39 = double.Parse(dt.Rows[i]["Z39"].ToString());
                        double z41 = double.Parse(dt.Rows[i]["Z41"].ToString());
                        double z45 = double.Parse(dt.Rows[i]["Z45"].ToString());
                        double z46 = double.Parse(dt.Rows[i]["Z46"].ToString());
                        double z49 = double.Parse(dt.Rows[i]["Z49"].ToString());
                        double z50 = double.Parse(dt.Rows[i]["Z50"].ToString());
                        double z51 = double.Parse(dt.Rows[i]["Z51"].ToString());
                        double z52 = double.Parse(dt.Rows[i]["Z52"].ToString());
                        double z54 = double.Parse(dt.Rows[i]["Z54"].ToString());
                        double z55 = double.Parse(dt.Rows[i]["Z55"].ToString());
                        double z58 = double.Parse(dt.Rows[i]["Z58"].ToString());
                        double z59 = double.Parse(dt.Rows[i]["Z59"].ToString());
                        double z60 = double.Parse(dt.Rows[i]["Z60"].ToString());
                        double z61 = double.Parse(dt.Rows[i]["Z61"].ToString());
                        double z62 = double.Parse(dt.Rows[i]["Z62"].ToString());
                        double z63 = double.Parse(dt.Rows[i]["Z63"].ToString());
                        double z64 = double.Parse(dt.Rows[i]["Z64"].ToString());
                        double z66 = double.Parse(dt.Rows[i]["Z66"].ToString());
                        double z70 = double.Parse(dt.Rows[i]["Z70"].ToString());
                        double z82 = double.Parse(dt.Rows[i]["Z82"].ToString());
                        double z83 = double.Parse(dt.Rows[i]["Z83"].ToString());
                        double z31 = z32 + z33 + z34 + z35 + z36 + z37 + z38 + z39 + z41 + z45 + z46 + z49 + z50 + z51 + z52 + z54 + z55 + z58 + z59 + z60 + z61 + z62 + z63 + z64 + z66 + z67;
                        dt.Rows[i]["Z31"] = z31;
                        // The same 4B rule applies: Z02 = Z03 + Z12 + Z31 + Z70 + Z82.
                        double z02 = z03 + z12 + z31 + z70 + z82;
                        dt.Rows[i]["Z02"] = z02;
                        double z01 = z02 + z83;
                        dt.Rows[i]["Z01"] = z01;
                        break;
                    }
                }
                // Nothing is returned. All effects are the edits to the four tables and whatever
                // the helper calls do.
                AddZ3FRows(ref dt, bt);

            }
        }
        /// <summary>
        /// 4C表Z列数据累加一(本年无，上年遥感、无本底）
        /// </summary>
        protected void AddZ4CDataZColumns()
        {
            //单户则不需要累加
            if (LevelNumber == 2 || LevelNumber == -1)
            {
                // This is the 4C counterpart over the z4c tables. Table keys, row selectors,
                // lookup codes and the z67 change follow the 4B method exactly; only the Z02 and
                // Z01 formulas differ.
                DataTable dt = DataSave["z4c_1_2$1"];
                // As in the 4B method, bt is not reset between tables, so a table without a
                // matching row passes on the previous table's code.
                string bt = string.Empty;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["xuhao"].ToString() == "32")
                    {
                        bt = dt.Rows[i]["lsjbdm"].ToString();
                        string save = string.Empty;
                        save = dt.Rows[i]["z67"].ToString();
                        // This is the same cumulative change as in the 4B method. Running both
                        // methods does not share any adjustment, because each works on its own
                        // tables.
                        dt.Rows[i]["z67"] = double.Parse(save) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);
                        double z67 = double.Parse(dt.Rows[i]["z67"].ToString());
                        double z03 = double.Parse(dt.Rows[i]["Z03"].ToString());
                        double z12 = double.Parse(dt.Rows[i]["Z12"].ToString());
                        double z32 = double.Parse(dt.Rows[i]["Z32"].ToString());
                        double z33 = double.Parse(dt.Rows[i]["Z33"].ToString());
                        double z34 = double.Parse(dt.Rows[i]["Z34"].ToString());
                        double z35 = double.Parse(dt.Rows[i]["Z35"].ToString());
                        double z36 = double.Parse(dt.Rows[i]["Z36"].ToString());
                        double z37 = double.Parse(dt.Rows[i]["Z37"].ToString());
                        double z38 = double.Parse(dt.Rows[i]["Z38"].ToString());
                        double z39 = double.Parse(dt.Rows[i]["Z39"].ToString());
                        double z41 = double.Parse(dt.Rows[i]["Z41"].ToString());
                        double z45 = double.Parse(dt.Rows[i]["Z45"].ToString());
                        double z46 = double.Parse(dt.Rows[i]["Z46"].ToString());
                        double z49 = double.Parse(dt.Rows[i]["Z49"].ToString());
                        double z50 = double.Parse(dt.Rows[i]["Z50"].ToString());
                        double z51 = double.Parse(dt.Rows[i]["Z51"].ToString());
                        double z52 = double.Parse(dt.Rows[i]["Z52"].ToString());
                        double z54 = double.Parse(dt.Rows[i]["Z54"].ToString());
                        double z55 = double.Parse(dt.Rows[i]["Z55"].ToString());
                        double z58 = double.Parse(dt.Rows[i]["Z58"].ToString());
                        double z59 = double.Parse(dt.Rows[i]["Z59"].ToString());
                        double z60 = double.Parse(dt.Rows[i]["Z60"].ToString());
                        double z61 = double.Parse(dt.Rows[i]["Z61"].ToString());
                        double z62 = double.Parse(dt.Rows[i]["Z62"].ToString());
                        double z63 = double.Parse(dt.Rows[i]["Z63"].ToString());
                        double z64 = double.Parse(dt.Rows[i]["Z64"].ToString());
                        double z66 = double.Parse(dt.Rows[i]["Z66"].ToString());
                        double z70 = double.Parse(dt.Rows[i]["Z70"].ToString());
                        // Z83 is not read in any 4C block, so these blocks do not depend on a Z83
                        // column.
                        double z82 = double.Parse(dt.Rows[i]["Z82"].ToString());
                        // The Z31 rule is identical to the 4B one: 26 summands ending with the
                        // adjusted z67.
                        double z31 = z32 + z33 + z34 + z35 + z36 + z37 + z38 + z39 + z41 + z45 + z46 + z49 + z50 + z51 + z52 + z54 + z55 + z58 + z59 + z60 + z61 + z62 + z63 + z64 + z66 + z67;
                        dt.Rows[i]["Z31"] = z31;
                        // In 4C, Z82 is left out of Z02. With Z03 = 20, Z12 = 30, Z31 = 110 and
                        // Z70 = 0, Z02 = 160.
                        double z02 = z03 + z12 + z31 + z70 ;
                        dt.Rows[i]["Z02"] = z02;
                        // Z82 is added only at this level: 160 + 40 = 200. The same inputs in 4B
                        // give 210, the difference being Z83.
                        double z01 = z02 + z82;
                        dt.Rows[i]["Z01"] = z01;
                        break;
                    }
                }

                // This runs after the row update, so AddZ3Rows sees the table with the new totals.
                AddZ3Rows(ref dt, bt);



                // This is the second plain 4C table, using code "22" for the lookups.
                dt = DataSave["z4c_1_2$2"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["xuhao"].ToString() == "32")
                    {
                        bt = dt.Rows[i]["lsjbdm"].ToString();
                        string save = string.Empty;
                        save = dt.Rows[i]["z67"].ToString();
                        // For example, a stored z67 of 50 with lookups of 0 and 20 becomes 30. The
                        // result can go below zero, and nothing here bounds it.
                        dt.Rows[i]["z67"] = double.Parse(save) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);
                        double z67 = double.Parse(dt.Rows[i]["z67"].ToString());
                        double z03 = double.Parse(dt.Rows[i]["Z03"].ToString());
                        double z12 = double.Parse(dt.Rows[i]["Z12"].ToString());
                        double z32 = double.Parse(dt.Rows[i]["Z32"].ToString());
                        double z33 = double.Parse(dt.Rows[i]["Z33"].ToString());
                        double z34 = double.Parse(dt.Rows[i]["Z34"].ToString());
                        double z35 = double.Parse(dt.Rows[i]["Z35"].ToString());
                        double z36 = double.Parse(dt.Rows[i]["Z36"].ToString());
                        double z37 = double.Parse(dt.Rows[i]["Z37"].ToString());
                        double z38 = double.Parse(dt.Rows[i]["Z38"].ToString());
                        double z39 = double.Parse(dt.Rows[i]["Z39"].ToString());
                        double z41 = double.Parse(dt.Rows[i]["Z41"].ToString());
                        double z45 = double.Parse(dt.Rows[i]["Z45"].ToString());
                        double z46 = double.Parse(dt.Rows[i]["Z46"].ToString());
                        double z49 = double.Parse(dt.Rows[i]["Z49"].ToString());
                        double z50 = double.Parse(dt.Rows[i]["Z50"].ToString());
                        double z51 = double.Parse(dt.Rows[i]["Z51"].ToString());
                        double z52 = double.Parse(dt.Rows[i]["Z52"].ToString());
                        double z54 = double.Parse(dt.Rows[i]["Z54"].ToString());
                        double z55 = double.Parse(dt.Rows[i]["Z55"].ToString());
                        double z58 = double.Parse(dt.Rows[i]["Z58"].ToString());
                        double z59 = double.Parse(dt.Rows[i]["Z59"].ToString());
                        double z60 = double.Parse(dt.Rows[i]["Z60"].ToString());
                        double z61 = double.Parse(dt.Rows[i]["Z61"].ToString());
                        double z62 = double.Parse(dt.Rows[i]["Z62"].ToString());
                        double z63 = double.Parse(dt.Rows[i]["Z63"].ToString());
                        double z64 = double.Parse(dt.Rows[i]["Z64"].ToString());
                        double z66 = double.Parse(dt.Rows[i]["Z66"].ToString());
                        double z70 = double.Parse(dt.Rows[i]["Z70"].ToString());
                        double z82 = double.Parse(dt.Rows[i]["Z82"].ToString());
                        // Z31 is rebuilt only after z67 has been written and read back.
                        double z31 = z32 + z33 + z34 + z35 + z36 + z37 + z38 + z39 + z41 + z45 + z46 + z49 + z50 + z51 + z52 + z54 + z55 + z58 + z59 + z60 + z61 + z62 + z63 + z64 + z66 + z67;
                        dt.Rows[i]["Z31"] = z31;
                        // The 4C rule again: Z82 is not part of Z02.
                        double z02 = z03 + z12 + z31 + z70 ;
                        dt.Rows[i]["Z02"] = z02;
                        double z01 = z02 + z82;
                        dt.Rows[i]["Z01"] = z01;
                        break;
                    }
                }
                // The plain $2 4C table goes to AddZ3Rows, not AddZ3FRows.
                AddZ3Rows(ref dt, bt);

                // This is the first "f" 4C table: row "26", code "12".
                dt = DataSave["z4c_1_2f$1"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["xuhao"].ToString() == "26")
                    {
                        bt = dt.Rows[i]["lsjbdm"].ToString();
                        string save = string.Empty;
                        save = dt.Rows[i]["z67"].ToString();
                        // The code is "12" because of the $1 suffix, even though this is an "f"
                        // table.
                        dt.Rows[i]["z67"] = double.Parse(save) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);
                        double z67 = double.Parse(dt.Rows[i]["z67"].ToString());
                        double z03 = double.Parse(dt.Rows[i]["Z03"].ToString());
                        double z12 = double.Parse(dt.Rows[i]["Z12"].ToString());
                        double z32 = double.Parse(dt.Rows[i]["Z32"].ToString());
                        double z33 = double.Parse(dt.Rows[i]["Z33"].ToString());
                        double z34 = double.Parse(dt.Rows[i]["Z34"].ToString());
                        double z35 = double.Parse(dt.Rows[i]["Z35"].ToString());
                        double z36 = double.Parse(dt.Rows[i]["Z36"].ToString());
                        double z37 = double.Parse(dt.Rows[i]["Z37"].ToString());
                        double z38 = double.Parse(dt.Rows[i]["Z38"].ToString());
                        double z39 = double.Parse(dt.Rows[i]["Z39"].ToString());
                        double z41 = double.Parse(dt.Rows[i]["Z41"].ToString());
                        double z45 = double.Parse(dt.Rows[i]["Z45"].ToString());
                        double z46 = double.Parse(dt.Rows[i]["Z46"].ToString());
                        double z49 = double.Parse(dt.Rows[i]["Z49"].ToString());
                        double z50 = double.Parse(dt.Rows[i]["Z50"].ToString());
                        double z51 = double.Parse(dt.Rows[i]["Z51"].ToString());
                        double z52 = double.Parse(dt.Rows[i]["Z52"].ToString());
                        double z54 = double.Parse(dt.Rows[i]["Z54"].ToString());
                        double z55 = double.Parse(dt.Rows[i]["Z55"].ToString());
                        double z58 = double.Parse(dt.Rows[i]["Z58"].ToString());
                        double z59 = double.Parse(dt.Rows[i]["Z59"].ToString());
                        double z60 = double.Parse(dt.Rows[i]["Z60"].ToString());
                        double z61 = double.Parse(dt.Rows[i]["Z61"].ToString());
                        double z62 = double.Parse(dt.Rows[i]["Z62"].ToString());
                        double z63 = double.Parse(dt.Rows[i]["Z63"].ToString());
                        double z64 = double.Parse(dt.Rows[i]["Z64"].ToString());
                        double z66 = double.Parse(dt.Rows[i]["Z66"].ToString());
                        double z70 = double.Parse(dt.Rows[i]["Z70"].ToString());
                        double z82 = double.Parse(dt.Rows[i]["Z82"].ToString());
                        double z31 = z32 + z33 + z34 + z35 + z36 + z37 + z38 + z39 + z41 + z45 + z46 + z49 + z50 + z51 + z52 + z54 + z55 + z58 + z59 + z60 + z61 + z62 + z63 + z64 + z66 + z67;
                        dt.Rows[i]["Z31"] = z31;
                        // Z02 = Z03 + Z12 + Z31 + Z70, the 4C form.
                        double z02 = z03 + z12 + z31 + z70 ;
                        dt.Rows[i]["Z02"] = z02;
                        double z01 = z02 + z82;
                        dt.Rows[i]["Z01"] = z01;
                        break;
                    }
                }
                // The "f" 4C table goes to AddZ3FRows with the lsjbdm of its "26" row.
                AddZ3FRows(ref dt, bt);


                // This is the last table, an "f" $2 table: row "26", code "22".
                dt = DataSave["z4c_1_2f$2"];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["xuhao"].ToString() == "26")
                    {
                        bt = dt.Rows[i]["lsjbdm"].ToString();
                        string save = string.Empty;
                        save = dt.Rows[i]["z67"].ToString();
                        // The last cumulative change: stored z67 plus the var_jb1_3_1_var figure
                        // minus the var_jb1_4_1_var figure, both for code "22".
                        dt.Rows[i]["z67"] = double.Parse(save) + ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - ZbDataAccess.SelectJB(RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);
                        double z67 = double.Parse(dt.Rows[i]["z67"].ToString());
                        double z03 = double.Parse(dt.Rows[i]["Z03"].ToString());
                        double z12 = double.Parse(dt.Rows[i]["Z12"].ToString());
                        double z32 = double.Parse(dt.Rows[i]["Z32"].ToString());
                        double z33 = double.Parse(dt.Rows[i]["Z33"].ToString());
                        double z34 = double.Parse(dt.Rows[i]["Z34"].ToString());
                        double z35 = double.Parse(dt.Rows[i]["Z35"].ToString());
                        double z36 = double.Parse(dt.Rows[i]["Z36"].ToString());
                        double z37 = double.Parse(dt.Rows[i]["Z37"].ToString());
                        double z38 = double.Parse(dt.Rows[i]["Z38"].ToString());
                        double z39 = double.Parse(dt.Rows[i]["Z39"].ToString());
                        double z41 = double.Parse(dt.Rows[i]["Z41"].ToString());
                        double z45 = double.Parse(dt.Rows[i]["Z45"].ToString());
                        double z46 = double.Parse(dt.Rows[i]["Z46"].ToString());
                        double z49 = double.Parse(dt.Rows[i]["Z49"].ToString());
                        double z50 = double.Parse(dt.Rows[i]["Z50"].ToString());
                        double z51 = double.Parse(dt.Rows[i]["Z51"].ToString());
                        double z52 = double.Parse(dt.Rows[i]["Z52"].ToString());
                        double z54 = double.Parse(dt.Rows[i]["Z54"].ToString());
                        double z55 = double.Parse(dt.Rows[i]["Z55"].ToString());
                        double z58 = double.Parse(dt.Rows[i]["Z58"].ToString());
                        double z59 = double.Parse(dt.Rows[i]["Z59"].ToString());
                        double z60 = double.Parse(dt.Rows[i]["Z60"].ToString());
                        double z61 = double.Parse(dt.Rows[i]["Z61"].ToString());
                        double z62 = double.Parse(dt.Rows[i]["Z62"].ToString());
                        double z63 = double.Parse(dt.Rows[i]["Z63"].ToString());
                        double z64 = double.Parse(dt.Rows[i]["Z64"].ToString());
                        double z66 = double.Parse(dt.Rows[i]["Z66"].ToString());
                        double z70 = double.Parse(dt.Rows[i]["Z70"].ToString());
                        double z82 = double.Parse(dt.Rows[i]["Z82"].ToString());
                        double z31 = z32 + z33 + z34 + z35 + z36 + z37 + z38 + z39 + z41 + z45 + z46 + z49 + z50 + z51 + z52 + z54 + z55 + z58 + z59 + z60 + z61 + z62 + z63 + z64 + z66 + z67;
                        dt.Rows[i]["Z31"] = z31;
                        // Z02 leaves out Z82 here as in the other 4C blocks, and Z01 below adds
                        // it.
                        double z02 = z03 + z12 + z31 +z70;
                        dt.Rows[i]["Z02"] = z02;
                        double z01 = z02 + z82;
                        dt.Rows[i]["Z01"] = z01;
                        break;
                    }
                }
                // This is the final step of the 4C recalculation. Like the 4B method, it returns
                // nothing and leaves its results only in the tables.
                AddZ3FRows(ref dt, bt);

            }
        }



    }
}
