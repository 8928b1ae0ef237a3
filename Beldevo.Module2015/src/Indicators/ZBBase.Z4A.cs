/*
 * Recomputes the totals of one row in each of four tables held in DataSave, after adding values
 * fetched through ZbDataAccess to that row's z67 cell. The tables are z4a_1_2$1, z4a_1_2$2,
 * z4a_1_2f$1 and z4a_1_2f$2, always worked in that order. In each one, the first row whose xuhao
 * text is "32" (the z4a_1_2 tables) or "26" (the f tables) gets its z67 raised. Then Z31, Z02 and
 * Z01 are rebuilt in that sequence, because each total feeds the next. LevelNumber picks the
 * source of the added value: level 0 uses a single SelectJ5 value, while levels 2 and -1 use four
 * SelectJB values with alternating signs. After each table, its lsjbdm code goes to AddZ3Rows or
 * AddZ3FRows, which are called only once that table's totals are written.
 */
namespace Beldevo.Module2015.Indicators
{
	using Beldevo.DataAccess;
	using Beldevo.DataAccess.Zbinfor;
	using System.Data;
    public partial class ZBBase
    {
        /// <summary>
        /// Does nothing unless LevelNumber is 0, 2 or -1. The two branches are separate ifs, but
        /// only one can run per call because LevelNumber holds a single value. z67 is increased in
        /// place, so calling the method twice on the same DataSave adds the fetched values to z67 a
        /// second time and rebuilds the totals from that larger figure.
        /// </summary>
        protected void AddZ4ADataZColumns()
        {
            // Reused for each of the four tables in turn; each one is fetched from DataSave again
            // by key rather than carried over from the previous step.
            DataTable table;
            // Holds the lsjbdm code of the most recently matched row. It is reset to empty only at
            // the start of each branch. If a later table has no matching row, the previous table's
            // code is passed on to the next helper call.
            string z67;
            int i;
            // Level 0 path: each table's z67 gains exactly one SelectJ5 value.
            if (this.LevelNumber == 0)
            {
                // First table of this path; its target row is the one whose xuhao reads "32".
                table = this.DataSave["z4a_1_2$1"];
                z67 = string.Empty;
                // Linear scan over all rows. If no row matches, the table is left unchanged, yet
                // AddZ3Rows is still called afterwards.
                for (i = 0; i < table.Rows.Count; i++)
                {
                    // The cell is compared as text, so values such as "032" or " 32" do not match,
                    // and neither does a DBNull cell, which becomes an empty string.
                    if (table.Rows[i]["xuhao"].ToString() == "32")
                    {
                        // Captured from the matched row so the code can be handed to AddZ3Rows
                        // after the loop ends.
                        z67 = table.Rows[i]["lsjbdm"].ToString();
                        string var_z67 = string.Empty;
                        // The existing z67 text must parse as a number. An empty or DBNull cell
                        // becomes an empty string, which double.Parse rejects with a
                        // FormatException before anything in this row is written.
                        var_z67 = table.Rows[i]["z67"].ToString();
                        // Adds the SelectJ5 result for the column name that
                        // GetDataColumnNameByVariable returns for var_j5_16_1_var, scoped by
                        // RegionCode and run on Conn. The sum overwrites z67 itself; for example,
                        // a stored 40 plus a fetched 15 leaves 55 in the cell. The $1 tables use
                        // var_j5_16_1_var and the $2 tables use var_j5_20_1_var.
                        table.Rows[i]["z67"] = double.Parse(var_z67) + this.ZbDataAccess.SelectJ5(this.RegionCode, GetDataColumnNameByVariable(var_j5_16_1_var), this.Conn);
                        // Reads z67 back from the row, so the sum below uses the value just stored
                        // rather than the original one.
                        double z67num = double.Parse(table.Rows[i]["z67"].ToString());
                        // Every remaining input column is parsed the same way. A single
                        // non-numeric cell among Z03 to Z83 stops the method with a
                        // FormatException after z67 has already been updated but before Z31 is
                        // written.
                        double z03 = double.Parse(table.Rows[i]["Z03"].ToString());
                        double z12 = double.Parse(table.Rows[i]["Z12"].ToString());
                        double z32num = double.Parse(table.Rows[i]["Z32"].ToString());
                        double z33num = double.Parse(table.Rows[i]["Z33"].ToString());
                        double z34num = double.Parse(table.Rows[i]["Z34"].ToString());
                        double z35s = double.Parse(table.Rows[i]["Z35"].ToString());
                        double z36num = double.Parse(table.Rows[i]["Z36"].ToString());
                        double z37num = double.Parse(table.Rows[i]["Z37"].ToString());
                        double z38num = double.Parse(table.Rows[i]["Z38"].ToString());
                        double z39num = double.Parse(table.Rows[i]["Z39"].ToString());
                        double z41num = double.Parse(table.Rows[i]["Z41"].ToString());
                        double z45num = double.Parse(table.Rows[i]["Z45"].ToString());
                        double z46num = double.Parse(table.Rows[i]["Z46"].ToString());
                        double z49num = double.Parse(table.Rows[i]["Z49"].ToString());
                        double z50num = double.Parse(table.Rows[i]["Z50"].ToString());
                        double z51num = double.Parse(table.Rows[i]["Z51"].ToString());
                        double z52num = double.Parse(table.Rows[i]["Z52"].ToString());
                        double z54num = double.Parse(table.Rows[i]["Z54"].ToString());
                        double z55num = double.Parse(table.Rows[i]["Z55"].ToString());
                        double z58num = double.Parse(table.Rows[i]["Z58"].ToString());
                        double z59num = double.Parse(table.Rows[i]["Z59"].ToString());
                        double z60num = double.Parse(table.Rows[i]["Z60"].ToString());
                        double z61num = double.Parse(table.Rows[i]["Z61"].ToString());
                        double z62num = double.Parse(table.Rows[i]["Z62"].ToString());
                        double z63num = double.Parse(table.Rows[i]["Z63"].ToString());
                        double z64num = double.Parse(table.Rows[i]["Z64"].ToString());
                        double z66num = double.Parse(table.Rows[i]["Z66"].ToString());
                        double z70num = double.Parse(table.Rows[i]["Z70"].ToString());
                        double z82num = double.Parse(table.Rows[i]["Z82"].ToString());
                        double z83num = double.Parse(table.Rows[i]["Z83"].ToString());
                        // Z31 is the sum of 26 columns: Z32 to Z39, Z41, Z45, Z46, Z49 to Z52,
                        // Z54, Z55, Z58 to Z64, Z66 and the updated z67. Any other column in the
                        // row does not contribute.
                        double num62 = z32num + z33num + z34num + z35s + z36num + z37num + z38num + z39num + z41num + z45num + z46num + z49num + z50num + z51num + z52num + z54num + z55num + z58num + z59num + z60num + z61num + z62num + z63num + z64num + z66num + z67num;
                        // Z31 must be written before Z02 is derived, since Z02 is built on this
                        // fresh total rather than on the cell's old value.
                        table.Rows[i]["Z31"] = num62;
                        // Z02 = Z03 + Z12 + Z31 + Z70 + Z82. For example, parts summing to 100
                        // with Z03 = 10, Z12 = 5, Z70 = 2 and Z82 = 3 give Z02 = 120.
                        double num63 = z03 + z12 + num62 + z70num + z82num;
                        table.Rows[i]["Z02"] = num63;
                        // Z01 adds Z83 to the new Z02; continuing the example, Z83 = 4 gives Z01 =
                        // 124. Both totals use local values computed above, not the old cells, so
                        // the old Z31, Z02 and Z01 never feed into the result.
                        double num64 = num63 + z83num;
                        table.Rows[i]["Z01"] = num64;
                        // Stops at the first match, so any further row with the same xuhao keeps
                        // its old z67 and totals.
                        break;
                    }
                }
                // Called whether or not a row matched. table is passed by ref, so the helper may
                // replace the reference, but the next line reassigns it from DataSave either way.
                this.AddZ3Rows(ref table, z67);
                // Second table: the same steps as the first, except that z67 gains the value for
                // var_j5_20_1_var. z67 is not cleared here, so it still holds the first table's
                // code until a match replaces it.
                table = this.DataSave["z4a_1_2$2"];
                for (i = 0; i < table.Rows.Count; i++)
                {
                    if (table.Rows[i]["xuhao"].ToString() == "32")
                    {
                        // Overwrites the first table's code only when this table has its own "32"
                        // row.
                        z67 = table.Rows[i]["lsjbdm"].ToString();
                        string var_z67 = string.Empty;
                        var_z67 = table.Rows[i]["z67"].ToString();
                        // The only line that differs from the first table's block: it adds the
                        // SelectJ5 value for var_j5_20_1_var instead of var_j5_16_1_var.
                        table.Rows[i]["z67"] = double.Parse(var_z67) + this.ZbDataAccess.SelectJ5(this.RegionCode, GetDataColumnNameByVariable(var_j5_20_1_var), this.Conn);

                        double z67num2 = double.Parse(table.Rows[i]["z67"].ToString());
                        double z032 = double.Parse(table.Rows[i]["Z03"].ToString());
                        double z122 = double.Parse(table.Rows[i]["Z12"].ToString());
                        double z32num2 = double.Parse(table.Rows[i]["Z32"].ToString());
                        double z33num2 = double.Parse(table.Rows[i]["Z33"].ToString());
                        double z34num2 = double.Parse(table.Rows[i]["Z34"].ToString());
                        double z35s2 = double.Parse(table.Rows[i]["Z35"].ToString());
                        double z36num2 = double.Parse(table.Rows[i]["Z36"].ToString());
                        double z37num2 = double.Parse(table.Rows[i]["Z37"].ToString());
                        double z38num2 = double.Parse(table.Rows[i]["Z38"].ToString());
                        double z39num2 = double.Parse(table.Rows[i]["Z39"].ToString());
                        double z41num2 = double.Parse(table.Rows[i]["Z41"].ToString());
                        double z45num2 = double.Parse(table.Rows[i]["Z45"].ToString());
                        double z46num2 = double.Parse(table.Rows[i]["Z46"].ToString());
                        double z49num2 = double.Parse(table.Rows[i]["Z49"].ToString());
                        double z50num2 = double.Parse(table.Rows[i]["Z50"].ToString());
                        double z51num2 = double.Parse(table.Rows[i]["Z51"].ToString());
                        double z52num2 = double.Parse(table.Rows[i]["Z52"].ToString());
                        double z54num2 = double.Parse(table.Rows[i]["Z54"].ToString());
                        double z55num2 = double.Parse(table.Rows[i]["Z55"].ToString());
                        double z58num2 = double.Parse(table.Rows[i]["Z58"].ToString());
                        double z59num2 = double.Parse(table.Rows[i]["Z59"].ToString());
                        double z60num2 = double.Parse(table.Rows[i]["Z60"].ToString());
                        double z61num2 = double.Parse(table.Rows[i]["Z61"].ToString());
                        double z62num2 = double.Parse(table.Rows[i]["Z62"].ToString());
                        double z63num2 = double.Parse(table.Rows[i]["Z63"].ToString());
                        double z64num2 = double.Parse(table.Rows[i]["Z64"].ToString());
                        double z66num2 = double.Parse(table.Rows[i]["Z66"].ToString());
                        double z70num2 = double.Parse(table.Rows[i]["Z70"].ToString());
                        double z82num2 = double.Parse(table.Rows[i]["Z82"].ToString());
                        double z83num2 = double.Parse(table.Rows[i]["Z83"].ToString());
                        // Same 26-column sum and the same Z31, Z02, Z01 order as in the first
                        // table.
                        double num66 = z32num2 + z33num2 + z34num2 + z35s2 + z36num2 + z37num2 + z38num2 + z39num2 + z41num2 + z45num2 + z46num2 + z49num2 + z50num2 + z51num2 + z52num2 + z54num2 + z55num2 + z58num2 + z59num2 + z60num2 + z61num2 + z62num2 + z63num2 + z64num2 + z66num2 + z67num2;
                        table.Rows[i]["Z31"] = num66;
                        double num67 = z032 + z122 + num66 + z70num2 + z82num2;
                        table.Rows[i]["Z02"] = num67;
                        double num68 = num67 + z83num2;
                        table.Rows[i]["Z01"] = num68;
                        break;
                    }
                }
                // Receives this table's code, or the first table's code if this table had no "32"
                // row.
                this.AddZ3Rows(ref table, z67);
                // Third table: the f tables are keyed on xuhao "26" instead of "32", and their
                // code goes to AddZ3FRows instead of AddZ3Rows.
                table = this.DataSave["z4a_1_2f$1"];
                for (i = 0; i < table.Rows.Count; i++)
                {
                    // "26" is compared as text in the same exact way as "32" above.
                    if (table.Rows[i]["xuhao"].ToString() == "26")
                    {
                        z67 = table.Rows[i]["lsjbdm"].ToString();
                        string var_z67 = string.Empty;
                        var_z67 = table.Rows[i]["z67"].ToString();
                        // Pairs with z4a_1_2$1 by using var_j5_16_1_var, so both $1 tables receive
                        // the same kind of fetched value.
                        table.Rows[i]["z67"] = double.Parse(var_z67) + this.ZbDataAccess.SelectJ5(this.RegionCode, GetDataColumnNameByVariable(var_j5_16_1_var), this.Conn);
                        double z67num3 = double.Parse(table.Rows[i]["z67"].ToString());
                        double z033 = double.Parse(table.Rows[i]["Z03"].ToString());
                        double z123 = double.Parse(table.Rows[i]["Z12"].ToString());
                        double z32num3 = double.Parse(table.Rows[i]["Z32"].ToString());
                        double z33num3 = double.Parse(table.Rows[i]["Z33"].ToString());
                        double z34num3 = double.Parse(table.Rows[i]["Z34"].ToString());
                        double z35s3 = double.Parse(table.Rows[i]["Z35"].ToString());
                        double z36num3 = double.Parse(table.Rows[i]["Z36"].ToString());
                        double z37num3 = double.Parse(table.Rows[i]["Z37"].ToString());
                        double z38num3 = double.Parse(table.Rows[i]["Z38"].ToString());
                        double z39num3 = double.Parse(table.Rows[i]["Z39"].ToString());
                        double z41num3 = double.Parse(table.Rows[i]["Z41"].ToString());
                        double z45num3 = double.Parse(table.Rows[i]["Z45"].ToString());
                        double z46num3 = double.Parse(table.Rows[i]["Z46"].ToString());
                        double z49num3 = double.Parse(table.Rows[i]["Z49"].ToString());
                        double z50num3 = double.Parse(table.Rows[i]["Z50"].ToString());
                        double z51num3 = double.Parse(table.Rows[i]["Z51"].ToString());
                        double z52num3 = double.Parse(table.Rows[i]["Z52"].ToString());
                        double z54num3 = double.Parse(table.Rows[i]["Z54"].ToString());
                        double z55num3 = double.Parse(table.Rows[i]["Z55"].ToString());
                        double z58num3 = double.Parse(table.Rows[i]["Z58"].ToString());
                        double z59num3 = double.Parse(table.Rows[i]["Z59"].ToString());
                        double z60num3 = double.Parse(table.Rows[i]["Z60"].ToString());
                        double z61num3 = double.Parse(table.Rows[i]["Z61"].ToString());
                        double z62num3 = double.Parse(table.Rows[i]["Z62"].ToString());
                        double z63num3 = double.Parse(table.Rows[i]["Z63"].ToString());
                        double z64num3 = double.Parse(table.Rows[i]["Z64"].ToString());
                        double z66num3 = double.Parse(table.Rows[i]["Z66"].ToString());
                        double z70num3 = double.Parse(table.Rows[i]["Z70"].ToString());
                        double z82num3 = double.Parse(table.Rows[i]["Z82"].ToString());
                        double z83num3 = double.Parse(table.Rows[i]["Z83"].ToString());
                        // The totals formula is identical to the one used for the non-f tables;
                        // only the matched row differs.
                        double num70 = z32num3 + z33num3 + z34num3 + z35s3 + z36num3 + z37num3 + z38num3 + z39num3 + z41num3 + z45num3 + z46num3 + z49num3 + z50num3 + z51num3 + z52num3 + z54num3 + z55num3 + z58num3 + z59num3 + z60num3 + z61num3 + z62num3 + z63num3 + z64num3 + z66num3 + z67num3;
                        table.Rows[i]["Z31"] = num70;
                        double num71 = z033 + z123 + num70 + z70num3 + z82num3;
                        table.Rows[i]["Z02"] = num71;
                        double num72 = num71 + z83num3;
                        table.Rows[i]["Z01"] = num72;
                        break;
                    }
                }
                // AddZ3FRows receives this f table together with its code, which falls back to the
                // previous table's code if no "26" row was found.
                this.AddZ3FRows(ref table, z67);
                // Fourth table: same steps as the third, but with var_j5_20_1_var, mirroring the
                // pairing of z4a_1_2$2.
                table = this.DataSave["z4a_1_2f$2"];
                for (i = 0; i < table.Rows.Count; i++)
                {
                    if (table.Rows[i]["xuhao"].ToString() == "26")
                    {
                        z67 = table.Rows[i]["lsjbdm"].ToString();
                        string var_z67 = string.Empty;
                        var_z67 = table.Rows[i]["z67"].ToString();
                        // Second SelectJ5 call on var_j5_20_1_var in this branch, with the same
                        // RegionCode and Conn as the earlier one.
                        table.Rows[i]["z67"] = double.Parse(var_z67) + this.ZbDataAccess.SelectJ5(this.RegionCode, GetDataColumnNameByVariable(var_j5_20_1_var), this.Conn);
                        double z67num4 = double.Parse(table.Rows[i]["z67"].ToString());
                        double z034 = double.Parse(table.Rows[i]["Z03"].ToString());
                        double z124 = double.Parse(table.Rows[i]["Z12"].ToString());
                        double z32num4 = double.Parse(table.Rows[i]["Z32"].ToString());
                        double z33num4 = double.Parse(table.Rows[i]["Z33"].ToString());
                        double z34num4 = double.Parse(table.Rows[i]["Z34"].ToString());
                        double z35s4 = double.Parse(table.Rows[i]["Z35"].ToString());
                        double z36num4 = double.Parse(table.Rows[i]["Z36"].ToString());
                        double z37num4 = double.Parse(table.Rows[i]["Z37"].ToString());
                        double z38num4 = double.Parse(table.Rows[i]["Z38"].ToString());
                        double z39num4 = double.Parse(table.Rows[i]["Z39"].ToString());
                        double z41num4 = double.Parse(table.Rows[i]["Z41"].ToString());
                        double z45num4 = double.Parse(table.Rows[i]["Z45"].ToString());
                        double z46num4 = double.Parse(table.Rows[i]["Z46"].ToString());
                        double z49num4 = double.Parse(table.Rows[i]["Z49"].ToString());
                        double z50num4 = double.Parse(table.Rows[i]["Z50"].ToString());
                        double z51num4 = double.Parse(table.Rows[i]["Z51"].ToString());
                        double z52num4 = double.Parse(table.Rows[i]["Z52"].ToString());
                        double z54num4 = double.Parse(table.Rows[i]["Z54"].ToString());
                        double z55num4 = double.Parse(table.Rows[i]["Z55"].ToString());
                        double z58num4 = double.Parse(table.Rows[i]["Z58"].ToString());
                        double z59num4 = double.Parse(table.Rows[i]["Z59"].ToString());
                        double z60num4 = double.Parse(table.Rows[i]["Z60"].ToString());
                        double z61num4 = double.Parse(table.Rows[i]["Z61"].ToString());
                        double z62num4 = double.Parse(table.Rows[i]["Z62"].ToString());
                        double z63num4 = double.Parse(table.Rows[i]["Z63"].ToString());
                        double z64num4 = double.Parse(table.Rows[i]["Z64"].ToString());
                        double z66num4 = double.Parse(table.Rows[i]["Z66"].ToString());
                        double z70num4 = double.Parse(table.Rows[i]["Z70"].ToString());
                        double z82num4 = double.Parse(table.Rows[i]["Z82"].ToString());
                        double z83num4 = double.Parse(table.Rows[i]["Z83"].ToString());
                        double num74 = z32num4 + z33num4 + z34num4 + z35s4 + z36num4 + z37num4 + z38num4 + z39num4 + z41num4 + z45num4 + z46num4 + z49num4 + z50num4 + z51num4 + z52num4 + z54num4 + z55num4 + z58num4 + z59num4 + z60num4 + z61num4 + z62num4 + z63num4 + z64num4 + z66num4 + z67num4;
                        table.Rows[i]["Z31"] = num74;
                        double num75 = z034 + z124 + num74 + z70num4 + z82num4;
                        table.Rows[i]["Z02"] = num75;
                        double num76 = num75 + z83num4;
                        table.Rows[i]["Z01"] = num76;
                        break;
                    }
                }
                // Last helper call of the level 0 path; by this point each table that had a
                // matching row has had z67, Z31, Z02 and Z01 rewritten.
                this.AddZ3FRows(ref table, z67);
            }
            // Levels 2 and -1 share one path: the same four tables, row keys and totals, but z67
            // is adjusted by four SelectJB values instead of one SelectJ5 value.
            if ((this.LevelNumber == 2) || (this.LevelNumber == -1))
            {
                table = this.DataSave["z4a_1_2$1"];
                // Reset so this branch starts from an empty code. If the first table has no "32"
                // row, AddZ3Rows receives an empty string.
                z67 = string.Empty;
                for (i = 0; i < table.Rows.Count; i++)
                {
                    // Row selection is the same as in level 0: the first row whose xuhao text is
                    // "32".
                    if (table.Rows[i]["xuhao"].ToString() == "32")
                    {
                        z67 = table.Rows[i]["lsjbdm"].ToString();
                        string var_z67 = string.Empty;
                        var_z67 = table.Rows[i]["z67"].ToString();
                        // New z67 = old z67 + JB(var_jb1_1_1_var) − JB(var_jb1_2_1_var) +
                        // JB(var_jb1_3_1_var) − JB(var_jb1_4_1_var), each fetched with "12" as the
                        // third argument. For example, a stored 50 with fetched values 10, 4, 6
                        // and 2 becomes 50 + 10 − 4 + 6 − 2 = 60. The four queries run in that
                        // order on the same Conn.
                        table.Rows[i]["z67"] = (((((double.Parse(var_z67) + this.ZbDataAccess.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", this.Conn)) - this.ZbDataAccess.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", this.Conn)) + this.ZbDataAccess.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", this.Conn)) - this.ZbDataAccess.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", this.Conn)));
                        // Reading the stored sum back keeps z67num equal to what is now in the
                        // cell, as in the level 0 path.
                        double z67num = double.Parse(table.Rows[i]["z67"].ToString());
                        double z03 = double.Parse(table.Rows[i]["Z03"].ToString());
                        double z12 = double.Parse(table.Rows[i]["Z12"].ToString());
                        double z32num = double.Parse(table.Rows[i]["Z32"].ToString());
                        double z33num = double.Parse(table.Rows[i]["Z33"].ToString());
                        double z34num = double.Parse(table.Rows[i]["Z34"].ToString());
                        double z35s = double.Parse(table.Rows[i]["Z35"].ToString());
                        double z36num = double.Parse(table.Rows[i]["Z36"].ToString());
                        double z37num = double.Parse(table.Rows[i]["Z37"].ToString());
                        double z38num = double.Parse(table.Rows[i]["Z38"].ToString());
                        double z39num = double.Parse(table.Rows[i]["Z39"].ToString());
                        double z41num = double.Parse(table.Rows[i]["Z41"].ToString());
                        double z45num = double.Parse(table.Rows[i]["Z45"].ToString());
                        double z46num = double.Parse(table.Rows[i]["Z46"].ToString());
                        double z49num = double.Parse(table.Rows[i]["Z49"].ToString());
                        double z50num = double.Parse(table.Rows[i]["Z50"].ToString());
                        double z51num = double.Parse(table.Rows[i]["Z51"].ToString());
                        double z52num = double.Parse(table.Rows[i]["Z52"].ToString());
                        double z54num = double.Parse(table.Rows[i]["Z54"].ToString());
                        double z55num = double.Parse(table.Rows[i]["Z55"].ToString());
                        double z58num = double.Parse(table.Rows[i]["Z58"].ToString());
                        double z59num = double.Parse(table.Rows[i]["Z59"].ToString());
                        double z60num = double.Parse(table.Rows[i]["Z60"].ToString());
                        double z61num = double.Parse(table.Rows[i]["Z61"].ToString());
                        double z62num = double.Parse(table.Rows[i]["Z62"].ToString());
                        double z63num = double.Parse(table.Rows[i]["Z63"].ToString());
                        double z64num = double.Parse(table.Rows[i]["Z64"].ToString());
                        double z66num = double.Parse(table.Rows[i]["Z66"].ToString());
                        double z70num = double.Parse(table.Rows[i]["Z70"].ToString());
                        double z82num = double.Parse(table.Rows[i]["Z82"].ToString());
                        double z83num = double.Parse(table.Rows[i]["Z83"].ToString());
                        // Same 26-column sum as in level 0; only the way z67 was reached differs.
                        double num78 = z32num + z33num + z34num + z35s + z36num + z37num + z38num + z39num + z41num + z45num + z46num + z49num + z50num + z51num + z52num + z54num + z55num + z58num + z59num + z60num + z61num + z62num + z63num + z64num + z66num + z67num;
                        table.Rows[i]["Z31"] = num78;
                        // Z02 = Z03 + Z12 + Z31 + Z70 + Z82, computed from the fresh Z31.
                        double num79 = z03 + z12 + num78 + z70num + z82num;
                        table.Rows[i]["Z02"] = num79;
                        // Z01 = Z02 + Z83, written last.
                        double num80 = num79 + z83num;
                        table.Rows[i]["Z01"] = num80;
                        break;
                    }
                }
                // Runs after the totals are written, with this table's code or an empty string.
                this.AddZ3Rows(ref table, z67);
                // $2 table of this path: the steps match the $1 table, except that SelectJB
                // receives "22" instead of "12".
                table = this.DataSave["z4a_1_2$2"];
                for (i = 0; i < table.Rows.Count; i++)
                {
                    // z67 is not reset before this loop, so a table without a "32" row reuses the
                    // code from z4a_1_2$1.
                    if (table.Rows[i]["xuhao"].ToString() == "32")
                    {
                        z67 = table.Rows[i]["lsjbdm"].ToString();
                        string var_z67 = string.Empty;
                        var_z67 = table.Rows[i]["z67"].ToString();
                        // Same four variables and alternating signs as the $1 table; only the
                        // third argument changes, to "22".
                        table.Rows[i]["z67"] = (((((double.Parse(var_z67) + this.ZbDataAccess.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", this.Conn)) - this.ZbDataAccess.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", this.Conn)) + this.ZbDataAccess.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", this.Conn)) - this.ZbDataAccess.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", this.Conn)));
                        double z67num2 = double.Parse(table.Rows[i]["z67"].ToString());
                        double z032 = double.Parse(table.Rows[i]["Z03"].ToString());
                        double z122 = double.Parse(table.Rows[i]["Z12"].ToString());
                        double z32num2 = double.Parse(table.Rows[i]["Z32"].ToString());
                        double z33num2 = double.Parse(table.Rows[i]["Z33"].ToString());
                        double z34num2 = double.Parse(table.Rows[i]["Z34"].ToString());
                        double z35s2 = double.Parse(table.Rows[i]["Z35"].ToString());
                        double z36num2 = double.Parse(table.Rows[i]["Z36"].ToString());
                        double z37num2 = double.Parse(table.Rows[i]["Z37"].ToString());
                        double z38num2 = double.Parse(table.Rows[i]["Z38"].ToString());
                        double z39num2 = double.Parse(table.Rows[i]["Z39"].ToString());
                        double z41num2 = double.Parse(table.Rows[i]["Z41"].ToString());
                        double z45num2 = double.Parse(table.Rows[i]["Z45"].ToString());
                        double z46num2 = double.Parse(table.Rows[i]["Z46"].ToString());
                        double z49num2 = double.Parse(table.Rows[i]["Z49"].ToString());
                        double z50num2 = double.Parse(table.Rows[i]["Z50"].ToString());
                        double z51num2 = double.Parse(table.Rows[i]["Z51"].ToString());
                        double z52num2 = double.Parse(table.Rows[i]["Z52"].ToString());
                        double z54num2 = double.Parse(table.Rows[i]["Z54"].ToString());
                        double z55num2 = double.Parse(table.Rows[i]["Z55"].ToString());
                        double z58num2 = double.Parse(table.Rows[i]["Z58"].ToString());
                        double z59num2 = double.Parse(table.Rows[i]["Z59"].ToString());
                        double z60num2 = double.Parse(table.Rows[i]["Z60"].ToString());
                        double z61num2 = double.Parse(table.Rows[i]["Z61"].ToString());
                        double z62num2 = double.Parse(table.Rows[i]["Z62"].ToString());
                        double z63num2 = double.Parse(table.Rows[i]["Z63"].ToString());
                        double z64num2 = double.Parse(table.Rows[i]["Z64"].ToString());
                        double z66num2 = double.Parse(table.Rows[i]["Z66"].ToString());
                        double z70num2 = double.Parse(table.Rows[i]["Z70"].ToString());
                        double z82num2 = double.Parse(table.Rows[i]["Z82"].ToString());
                        double z83num2 = double.Parse(table.Rows[i]["Z83"].ToString());
                        // Totals follow the same three-step order: Z31, then Z02, then Z01.
                        double num82 = z32num2 + z33num2 + z34num2 + z35s2 + z36num2 + z37num2 + z38num2 + z39num2 + z41num2 + z45num2 + z46num2 + z49num2 + z50num2 + z51num2 + z52num2 + z54num2 + z55num2 + z58num2 + z59num2 + z60num2 + z61num2 + z62num2 + z63num2 + z64num2 + z66num2 + z67num2;
                        table.Rows[i]["Z31"] = num82;
                        double num83 = z032 + z122 + num82 + z70num2 + z82num2;
                        table.Rows[i]["Z02"] = num83;
                        double num84 = num83 + z83num2;
                        table.Rows[i]["Z01"] = num84;
                        break;
                    }
                }
                // Receives this table's code, or the carried-over one.
                this.AddZ3Rows(ref table, z67);
                // First f table of this path: keyed on "26", reuses "12" like z4a_1_2$1, and ends
                // with AddZ3FRows.
                table = this.DataSave["z4a_1_2f$1"];
                for (i = 0; i < table.Rows.Count; i++)
                {
                    if (table.Rows[i]["xuhao"].ToString() == "26")
                    {
                        z67 = table.Rows[i]["lsjbdm"].ToString();
                        string var_z67 = string.Empty;
                        var_z67 = table.Rows[i]["z67"].ToString();
                        // Identical adjustment to the z4a_1_2$1 row, so both $1 tables receive the
                        // same four-term correction, assuming the database does not change between
                        // the calls.
                        table.Rows[i]["z67"] = (((((double.Parse(var_z67) + this.ZbDataAccess.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", this.Conn)) - this.ZbDataAccess.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", this.Conn)) + this.ZbDataAccess.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", this.Conn)) - this.ZbDataAccess.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", this.Conn)));
                        double z67num3 = double.Parse(table.Rows[i]["z67"].ToString());
                        double z033 = double.Parse(table.Rows[i]["Z03"].ToString());
                        double z123 = double.Parse(table.Rows[i]["Z12"].ToString());
                        double z32num3 = double.Parse(table.Rows[i]["Z32"].ToString());
                        double z33num3 = double.Parse(table.Rows[i]["Z33"].ToString());
                        double z34num3 = double.Parse(table.Rows[i]["Z34"].ToString());
                        double z35s3 = double.Parse(table.Rows[i]["Z35"].ToString());
                        double z36num3 = double.Parse(table.Rows[i]["Z36"].ToString());
                        double z37num3 = double.Parse(table.Rows[i]["Z37"].ToString());
                        double z38num3 = double.Parse(table.Rows[i]["Z38"].ToString());
                        double z39num3 = double.Parse(table.Rows[i]["Z39"].ToString());
                        double z41num3 = double.Parse(table.Rows[i]["Z41"].ToString());
                        double z45num3 = double.Parse(table.Rows[i]["Z45"].ToString());
                        double z46num3 = double.Parse(table.Rows[i]["Z46"].ToString());
                        double z49num3 = double.Parse(table.Rows[i]["Z49"].ToString());
                        double z50num3 = double.Parse(table.Rows[i]["Z50"].ToString());
                        double z51num3 = double.Parse(table.Rows[i]["Z51"].ToString());
                        double z52num3 = double.Parse(table.Rows[i]["Z52"].ToString());
                        double z54num3 = double.Parse(table.Rows[i]["Z54"].ToString());
                        double z55num3 = double.Parse(table.Rows[i]["Z55"].ToString());
                        double z58num3 = double.Parse(table.Rows[i]["Z58"].ToString());
                        double z59num3 = double.Parse(table.Rows[i]["Z59"].ToString());
                        double z60num3 = double.Parse(table.Rows[i]["Z60"].ToString());
                        double z61num3 = double.Parse(table.Rows[i]["Z61"].ToString());
                        double z62num3 = double.Parse(table.Rows[i]["Z62"].ToString());
                        double z63num3 = double.Parse(table.Rows[i]["Z63"].ToString());
                        double z64num3 = double.Parse(table.Rows[i]["Z64"].ToString());
                        double z66num3 = double.Parse(table.Rows[i]["Z66"].ToString());
                        double z70num3 = double.Parse(table.Rows[i]["Z70"].ToString());
                        double z82num3 = double.Parse(table.Rows[i]["Z82"].ToString());
                        double z83num3 = double.Parse(table.Rows[i]["Z83"].ToString());
                        // Same 26-column sum as every other table in this method.
                        double num86 = z32num3 + z33num3 + z34num3 + z35s3 + z36num3 + z37num3 + z38num3 + z39num3 + z41num3 + z45num3 + z46num3 + z49num3 + z50num3 + z51num3 + z52num3 + z54num3 + z55num3 + z58num3 + z59num3 + z60num3 + z61num3 + z62num3 + z63num3 + z64num3 + z66num3 + z67num3;
                        table.Rows[i]["Z31"] = num86;
                        double num87 = z033 + z123 + num86 + z70num3 + z82num3;
                        table.Rows[i]["Z02"] = num87;
                        double num88 = num87 + z83num3;
                        table.Rows[i]["Z01"] = num88;
                        break;
                    }
                }
                // AddZ3FRows gets the updated f table and its code.
                this.AddZ3FRows(ref table, z67);
                // Last table: "22" as for z4a_1_2$2, with AddZ3FRows as for the other f table.
                table = this.DataSave["z4a_1_2f$2"];
                for (i = 0; i < table.Rows.Count; i++)
                {
                    if (table.Rows[i]["xuhao"].ToString() == "26")
                    {
                        z67 = table.Rows[i]["lsjbdm"].ToString();
                        string var_z67 = string.Empty;
                        var_z67 = table.Rows[i]["z67"].ToString();
                        // Same "22" adjustment as the z4a_1_2$2 row.
                        table.Rows[i]["z67"] = (((((double.Parse(var_z67) + this.ZbDataAccess.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", this.Conn)) - this.ZbDataAccess.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", this.Conn)) + this.ZbDataAccess.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", this.Conn)) - this.ZbDataAccess.SelectJB(this.RegionCode, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", this.Conn)));
                        double z67num4 = double.Parse(table.Rows[i]["z67"].ToString());
                        double z034 = double.Parse(table.Rows[i]["Z03"].ToString());
                        double z124 = double.Parse(table.Rows[i]["Z12"].ToString());
                        double z32num4 = double.Parse(table.Rows[i]["Z32"].ToString());
                        double z33num4 = double.Parse(table.Rows[i]["Z33"].ToString());
                        double z34num4 = double.Parse(table.Rows[i]["Z34"].ToString());
                        double z35s4 = double.Parse(table.Rows[i]["Z35"].ToString());
                        double z36num4 = double.Parse(table.Rows[i]["Z36"].ToString());
                        double z37num4 = double.Parse(table.Rows[i]["Z37"].ToString());
                        double z38num4 = double.Parse(table.Rows[i]["Z38"].ToString());
                        double z39num4 = double.Parse(table.Rows[i]["Z39"].ToString());
                        double z41num4 = double.Parse(table.Rows[i]["Z41"].ToString());
                        double z45num4 = double.Parse(table.Rows[i]["Z45"].ToString());
                        double z46num4 = double.Parse(table.Rows[i]["Z46"].ToString());
                        double z49num4 = double.Parse(table.Rows[i]["Z49"].ToString());
                        double z50num4 = double.Parse(table.Rows[i]["Z50"].ToString());
                        double z51num4 = double.Parse(table.Rows[i]["Z51"].ToString());
                        double z52num4 = double.Parse(table.Rows[i]["Z52"].ToString());
                        double z54num4 = double.Parse(table.Rows[i]["Z54"].ToString());
                        double z55num4 = double.Parse(table.Rows[i]["Z55"].ToString());
                        double z58num4 = double.Parse(table.Rows[i]["Z58"].ToString());
                        double z59num4 = double.Parse(table.Rows[i]["Z59"].ToString());
                        double z60num4 = double.Parse(table.Rows[i]["Z60"].ToString());
                        double z61num4 = double.Parse(table.Rows[i]["Z61"].ToString());
                        double z62num4 = double.Parse(table.Rows[i]["Z62"].ToString());
                        double z63num4 = double.Parse(table.Rows[i]["Z63"].ToString());
                        double z64num4 = double.Parse(table.Rows[i]["Z64"].ToString());
                        double z66num4 = double.Parse(table.Rows[i]["Z66"].ToString());
                        double z70num4 = double.Parse(table.Rows[i]["Z70"].ToString());
                        double z82num4 = double.Parse(table.Rows[i]["Z82"].ToString());
                        double z83num4 = double.Parse(table.Rows[i]["Z83"].ToString());
                        // Final recomputation of Z31, Z02 and Z01 for this call.
                        double num90 = z32num4 + z33num4 + z34num4 + z35s4 + z36num4 + z37num4 + z38num4 + z39num4 + z41num4 + z45num4 + z46num4 + z49num4 + z50num4 + z51num4 + z52num4 + z54num4 + z55num4 + z58num4 + z59num4 + z60num4 + z61num4 + z62num4 + z63num4 + z64num4 + z66num4 + z67num4;
                        table.Rows[i]["Z31"] = num90;
                        double num91 = z034 + z124 + num90 + z70num4 + z82num4;
                        table.Rows[i]["Z02"] = num91;
                        double num92 = num91 + z83num4;
                        table.Rows[i]["Z01"] = num92;
                        break;
                    }
                }
                // Last step of the method; nothing else in DataSave is changed after this helper
                // returns.
                this.AddZ3FRows(ref table, z67);
            }
        }
    }
}
