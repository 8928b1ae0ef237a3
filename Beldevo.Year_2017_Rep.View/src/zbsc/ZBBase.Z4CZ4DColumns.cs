/*
 * Recomputes derived total columns in one summary row of each of four cached tables, then passes
 * each table to a row-appending helper. AddZ4CDataZColumns works on the z4c_1_2 tables and
 * AddZ4DDataZColumns on the z4d_1_2 tables, and both act only when LevelNumber is -1. For each
 * table the code finds the first row whose xuhao is "32" (plain tables) or "26" (the f tables). It
 * shifts that row's z69 by the difference of two SelectJB lookups, then rebuilds Z33, Z02 and Z01
 * from the row's cells. The row's lsjbdm code goes to AddZ3Rows or AddZ3FRows, which runs only
 * after that table's totals are written.
 */
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Zbinfor;
using System.Data;

namespace Beldevo.Year_2017_Rep.View.zbsc
{
    public partial class ZBBase
    {
        /// <summary>
        /// Edits the four z4c_1_2 tables held in DataSave in place, in a fixed order: $1, $2, f$1,
        /// f$2. The $1 tables pass "12" to SelectJB and the $2 tables pass "22". The plain tables
        /// look for xuhao "32" and the f tables for xuhao "26". Each call adds the SelectJB
        /// difference to z69 again, so running it twice on the same cached tables shifts z69, and
        /// every total built from it, twice.
        /// </summary>
        protected void AddZ4CDataZColumns()
        {
            // At any other LevelNumber the method returns at once: no table is touched and neither
            // AddZ3Rows nor AddZ3FRows is called.
            if (this.LevelNumber == -1)
            {
                // The table comes from the shared DataSave cache, so every write below changes the
                // data that other ZBBase members read afterwards.
                DataTable dataTable = this.DataSave["z4c_1_2$1"];
                // xzq is declared once and reused across all four tables. If a table has no
                // matching row, xzq keeps the code found in the previous table, or stays empty for
                // this first one, and that value is still passed to the helper.
                string xzq = string.Empty;
                // Linear scan over all rows; an empty table skips straight to AddZ3Rows with xzq
                // unchanged.
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    // The match compares the cell's text, so a numeric 32 and the string "32" both
                    // match, while "032" or " 32" do not.
                    if (dataTable.Rows[i]["xuhao"].ToString() == "32")
                    {
                        // Keeps this row's lsjbdm for the AddZ3Rows call after the loop.
                        xzq = dataTable.Rows[i]["lsjbdm"].ToString();
                        string Z69 = string.Empty;
                        // The unadjusted z69 text. It must parse as a number under the current
                        // culture, or double.Parse throws FormatException and none of the later
                        // steps run for this table or the three after it.
                        Z69 = dataTable.Rows[i]["z69"].ToString();
                        // z69 becomes its old value plus the SelectJB amount for the column mapped
                        // from var_jb1_3_1_var, minus the amount for var_jb1_4_1_var. Both lookups
                        // use DQDM, "12" and Conn, so each matched row costs two lookups through
                        // the connection. Example: z69 100 with lookups 30 and 10 gives 120.
                        dataTable.Rows[i]["z69"] = double.Parse(Z69) + this.dalzb.SelectJB(this.DQDM, GetDataColumnNameByVariable(ZBBase.var_jb1_3_1_var), "12", this.Conn) - this.dalzb.SelectJB(this.DQDM, GetDataColumnNameByVariable(ZBBase.var_jb1_4_1_var), "12", this.Conn);
                        // Re-read after the write, so the adjusted z69, not the stored one, enters
                        // the Z33 sum below.
                        double Z = double.Parse(dataTable.Rows[i]["z69"].ToString());
                        // The locals are named by position, not by column: Z7 holds Z03, Z8 holds
                        // Z12, Z9 holds Z34 and so on. When editing the sums, check the column
                        // string rather than the variable name. Every cell read here must hold
                        // parseable numeric text, and a DBNull cell yields text that double.Parse
                        // rejects.
                        double Z7 = double.Parse(dataTable.Rows[i]["Z03"].ToString());
                        double Z8 = double.Parse(dataTable.Rows[i]["Z12"].ToString());
                        double Z9 = double.Parse(dataTable.Rows[i]["Z34"].ToString());
                        double Z10 = double.Parse(dataTable.Rows[i]["Z35"].ToString());
                        double Z11 = double.Parse(dataTable.Rows[i]["Z36"].ToString());
                        double Z12 = double.Parse(dataTable.Rows[i]["Z37"].ToString());
                        double Z13 = double.Parse(dataTable.Rows[i]["Z38"].ToString());
                        double Z14 = double.Parse(dataTable.Rows[i]["Z39"].ToString());
                        double Z15 = double.Parse(dataTable.Rows[i]["Z40"].ToString());
                        double Z16 = double.Parse(dataTable.Rows[i]["Z41"].ToString());
                        double Z17 = double.Parse(dataTable.Rows[i]["Z43"].ToString());
                        // Numbering skips here: Z19 and Z20 hold Z47 and Z48, and the following
                        // locals keep drifting from their column names.
                        double Z19 = double.Parse(dataTable.Rows[i]["Z47"].ToString());
                        double Z20 = double.Parse(dataTable.Rows[i]["Z48"].ToString());
                        double Z22 = double.Parse(dataTable.Rows[i]["Z50"].ToString());
                        double Z24 = double.Parse(dataTable.Rows[i]["Z51"].ToString());
                        double Z25 = double.Parse(dataTable.Rows[i]["Z52"].ToString());
                        double Z26 = double.Parse(dataTable.Rows[i]["Z53"].ToString());
                        double Z27 = double.Parse(dataTable.Rows[i]["Z54"].ToString());
                        double Z28 = double.Parse(dataTable.Rows[i]["Z56"].ToString());
                        double Z29 = double.Parse(dataTable.Rows[i]["Z57"].ToString());
                        double Z30 = double.Parse(dataTable.Rows[i]["Z60"].ToString());
                        double Z31 = double.Parse(dataTable.Rows[i]["Z61"].ToString());
                        double Z32 = double.Parse(dataTable.Rows[i]["Z62"].ToString());
                        double Z33 = double.Parse(dataTable.Rows[i]["Z63"].ToString());
                        double Z34 = double.Parse(dataTable.Rows[i]["Z64"].ToString());
                        double Z35 = double.Parse(dataTable.Rows[i]["Z65"].ToString());
                        double Z36 = double.Parse(dataTable.Rows[i]["Z66"].ToString());
                        double Z37 = double.Parse(dataTable.Rows[i]["Z68"].ToString());
                        // Z39 and Z41 hold Z72 and Z84; these two join Z02 directly instead of
                        // going through the Z33 sum.
                        double Z39 = double.Parse(dataTable.Rows[i]["Z72"].ToString());
                        double Z41 = double.Parse(dataTable.Rows[i]["Z84"].ToString());
                        // Z42 holds Z85, which is added only at the last step into Z01.
                        double Z42 = double.Parse(dataTable.Rows[i]["Z85"].ToString());
                        // Z33 is the sum of Z34 through Z41, Z43, Z47, Z48, Z51 through Z54, Z56,
                        // Z57, Z60 through Z66, Z68 and the adjusted z69. Example: if those 25
                        // cells total 200 and z69 is 120, Z33 becomes 320.
                        double num = Z9 + Z10 + Z11 + Z12 + Z13 + Z14 + Z15 + Z16 + Z17 + Z19 + Z20 + Z24 + Z25 + Z26 + Z27 + Z28 + Z29 + Z30 + Z31 + Z32 + Z33 + Z34 + Z35 + Z36 + Z37 + Z;
                        // Overwrites Z33 in the row. The old Z33 is never read, so it does not
                        // feed into its own new value.
                        dataTable.Rows[i]["Z33"] = num;
                        // Z02 is Z03 plus Z12 plus the new Z33 plus Z72 plus Z84, using the local
                        // sum rather than re-reading the cell. Continuing the example with Z03 50,
                        // Z12 20, Z72 5 and Z84 5, Z02 becomes 400.
                        double num2 = Z7 + Z8 + num + Z39 + Z41;
                        dataTable.Rows[i]["Z02"] = num2;
                        // Z01 is Z02 plus Z85, so with Z85 at 15 the example ends at 415. Z01
                        // depends on Z02, which depends on Z33, so the three totals must be
                        // computed in this order.
                        double num3 = num2 + Z42;
                        dataTable.Rows[i]["Z01"] = num3;
                        // Only the first row with this xuhao is updated; any later row with the
                        // same xuhao keeps its stored totals.
                        break;
                    }
                }
                // Called after the totals are written, so the helper sees the recomputed row. The
                // table is passed by ref, so the helper may replace the local reference, but that
                // matters only until the next line reassigns dataTable.
                this.AddZ3Rows(ref dataTable, xzq);
                // Second table: the same rule as above, applied to the $2 table with "22" as the
                // SelectJB argument.
                dataTable = this.DataSave["z4c_1_2$2"];
                for (int j = 0; j < dataTable.Rows.Count; j++)
                {
                    // Same xuhao "32" match as for the $1 table.
                    if (dataTable.Rows[j]["xuhao"].ToString() == "32")
                    {
                        // Overwrites the code taken from the $1 table only when a match is found
                        // here.
                        xzq = dataTable.Rows[j]["lsjbdm"].ToString();
                        string Z = string.Empty;
                        Z = dataTable.Rows[j]["z69"].ToString();
                        // Same shift as for $1, but both SelectJB lookups pass "22", so this table
                        // gets its own pair of amounts from the same DQDM and variables.
                        dataTable.Rows[j]["z69"] = double.Parse(Z) + this.dalzb.SelectJB(this.DQDM, GetDataColumnNameByVariable(ZBBase.var_jb1_3_1_var), "22", this.Conn) - this.dalzb.SelectJB(this.DQDM, GetDataColumnNameByVariable(ZBBase.var_jb1_4_1_var), "22", this.Conn);
                        // The local names shift again here: Z2 is the adjusted z69, Z3 is Z03, Z4
                        // is Z12, and Z5 onward map to Z34 onward.
                        double Z2 = double.Parse(dataTable.Rows[j]["z69"].ToString());
                        double Z3 = double.Parse(dataTable.Rows[j]["Z03"].ToString());
                        double Z4 = double.Parse(dataTable.Rows[j]["Z12"].ToString());
                        double Z5 = double.Parse(dataTable.Rows[j]["Z34"].ToString());
                        double Z6 = double.Parse(dataTable.Rows[j]["Z35"].ToString());
                        double Z7 = double.Parse(dataTable.Rows[j]["Z36"].ToString());
                        double Z8 = double.Parse(dataTable.Rows[j]["Z37"].ToString());
                        double Z9 = double.Parse(dataTable.Rows[j]["Z38"].ToString());
                        double Z10 = double.Parse(dataTable.Rows[j]["Z39"].ToString());
                        double Z11 = double.Parse(dataTable.Rows[j]["Z40"].ToString());
                        double Z12 = double.Parse(dataTable.Rows[j]["Z41"].ToString());
                        double Z13 = double.Parse(dataTable.Rows[j]["Z43"].ToString());
                        double Z15 = double.Parse(dataTable.Rows[j]["Z47"].ToString());
                        double Z16 = double.Parse(dataTable.Rows[j]["Z48"].ToString());
                        double Z18 = double.Parse(dataTable.Rows[j]["Z50"].ToString());
                        double Z20 = double.Parse(dataTable.Rows[j]["Z51"].ToString());
                        double Z21 = double.Parse(dataTable.Rows[j]["Z52"].ToString());
                        double Z22 = double.Parse(dataTable.Rows[j]["Z53"].ToString());
                        double Z23 = double.Parse(dataTable.Rows[j]["Z54"].ToString());
                        double Z24 = double.Parse(dataTable.Rows[j]["Z56"].ToString());
                        double Z25 = double.Parse(dataTable.Rows[j]["Z57"].ToString());
                        double Z26 = double.Parse(dataTable.Rows[j]["Z60"].ToString());
                        double Z27 = double.Parse(dataTable.Rows[j]["Z61"].ToString());
                        double Z28 = double.Parse(dataTable.Rows[j]["Z62"].ToString());
                        double Z29 = double.Parse(dataTable.Rows[j]["Z63"].ToString());
                        double Z30 = double.Parse(dataTable.Rows[j]["Z64"].ToString());
                        double Z31 = double.Parse(dataTable.Rows[j]["Z65"].ToString());
                        double Z32 = double.Parse(dataTable.Rows[j]["Z66"].ToString());
                        double Z33 = double.Parse(dataTable.Rows[j]["Z68"].ToString());
                        // Z35, Z37 and Z38 hold Z72, Z84 and Z85, the three cells used outside the
                        // Z33 sum.
                        double Z35 = double.Parse(dataTable.Rows[j]["Z72"].ToString());
                        double Z37 = double.Parse(dataTable.Rows[j]["Z84"].ToString());
                        double Z38 = double.Parse(dataTable.Rows[j]["Z85"].ToString());
                        // The same 26-term sum as in the $1 table, built from this row's cells.
                        double num4 = Z5 + Z6 + Z7 + Z8 + Z9 + Z10 + Z11 + Z12 + Z13 + Z15 + Z16 + Z20 + Z21 + Z22 + Z23 + Z24 + Z25 + Z26 + Z27 + Z28 + Z29 + Z30 + Z31 + Z32 + Z33 + Z2;
                        dataTable.Rows[j]["Z33"] = num4;
                        // Same Z02 and Z01 chain as above, fed by this row's Z03, Z12, Z72, Z84
                        // and Z85.
                        double num5 = Z3 + Z4 + num4 + Z35 + Z37;
                        dataTable.Rows[j]["Z02"] = num5;
                        double num6 = num5 + Z38;
                        dataTable.Rows[j]["Z01"] = num6;
                        // Stops at the first match, as in the $1 pass.
                        break;
                    }
                }
                // xzq here is the $2 table's lsjbdm, or the $1 table's if no row in $2 matched.
                this.AddZ3Rows(ref dataTable, xzq);
                // The f tables use xuhao "26" for their summary row and go to AddZ3FRows instead
                // of AddZ3Rows. The "12"/"22" split between $1 and $2 stays the same.
                dataTable = this.DataSave["z4c_1_2f$1"];
                for (int k = 0; k < dataTable.Rows.Count; k++)
                {
                    // A row with xuhao "32" in an f table is not touched; only "26" is matched
                    // here.
                    if (dataTable.Rows[k]["xuhao"].ToString() == "26")
                    {
                        xzq = dataTable.Rows[k]["lsjbdm"].ToString();
                        string Z = string.Empty;
                        Z = dataTable.Rows[k]["z69"].ToString();
                        // Same z69 shift, with "12" as for the plain $1 table.
                        dataTable.Rows[k]["z69"] = double.Parse(Z) + this.dalzb.SelectJB(this.DQDM, GetDataColumnNameByVariable(ZBBase.var_jb1_3_1_var), "12", this.Conn) - this.dalzb.SelectJB(this.DQDM, GetDataColumnNameByVariable(ZBBase.var_jb1_4_1_var), "12", this.Conn);
                        double Z2 = double.Parse(dataTable.Rows[k]["z69"].ToString());
                        double Z3 = double.Parse(dataTable.Rows[k]["Z03"].ToString());
                        double Z4 = double.Parse(dataTable.Rows[k]["Z12"].ToString());
                        double Z5 = double.Parse(dataTable.Rows[k]["Z34"].ToString());
                        double Z6 = double.Parse(dataTable.Rows[k]["Z35"].ToString());
                        double Z7 = double.Parse(dataTable.Rows[k]["Z36"].ToString());
                        double Z8 = double.Parse(dataTable.Rows[k]["Z37"].ToString());
                        double Z9 = double.Parse(dataTable.Rows[k]["Z38"].ToString());
                        double Z10 = double.Parse(dataTable.Rows[k]["Z39"].ToString());
                        double Z11 = double.Parse(dataTable.Rows[k]["Z40"].ToString());
                        double Z12 = double.Parse(dataTable.Rows[k]["Z41"].ToString());
                        double Z13 = double.Parse(dataTable.Rows[k]["Z43"].ToString());
                        double Z15 = double.Parse(dataTable.Rows[k]["Z47"].ToString());
                        double Z16 = double.Parse(dataTable.Rows[k]["Z48"].ToString());
                        double Z18 = double.Parse(dataTable.Rows[k]["Z50"].ToString());
                        double Z20 = double.Parse(dataTable.Rows[k]["Z51"].ToString());
                        double Z21 = double.Parse(dataTable.Rows[k]["Z52"].ToString());
                        double Z22 = double.Parse(dataTable.Rows[k]["Z53"].ToString());
                        double Z23 = double.Parse(dataTable.Rows[k]["Z54"].ToString());
                        double Z24 = double.Parse(dataTable.Rows[k]["Z56"].ToString());
                        double Z25 = double.Parse(dataTable.Rows[k]["Z57"].ToString());
                        double Z26 = double.Parse(dataTable.Rows[k]["Z60"].ToString());
                        double Z27 = double.Parse(dataTable.Rows[k]["Z61"].ToString());
                        double Z28 = double.Parse(dataTable.Rows[k]["Z62"].ToString());
                        double Z29 = double.Parse(dataTable.Rows[k]["Z63"].ToString());
                        double Z30 = double.Parse(dataTable.Rows[k]["Z64"].ToString());
                        double Z31 = double.Parse(dataTable.Rows[k]["Z65"].ToString());
                        double Z32 = double.Parse(dataTable.Rows[k]["Z66"].ToString());
                        double Z33 = double.Parse(dataTable.Rows[k]["Z68"].ToString());
                        double Z35 = double.Parse(dataTable.Rows[k]["Z72"].ToString());
                        double Z37 = double.Parse(dataTable.Rows[k]["Z84"].ToString());
                        double Z38 = double.Parse(dataTable.Rows[k]["Z85"].ToString());
                        // The formula matches the plain tables; only the matched row and the
                        // helper called afterwards differ.
                        double num7 = Z5 + Z6 + Z7 + Z8 + Z9 + Z10 + Z11 + Z12 + Z13 + Z15 + Z16 + Z20 + Z21 + Z22 + Z23 + Z24 + Z25 + Z26 + Z27 + Z28 + Z29 + Z30 + Z31 + Z32 + Z33 + Z2;
                        dataTable.Rows[k]["Z33"] = num7;
                        double num8 = Z3 + Z4 + num7 + Z35 + Z37;
                        dataTable.Rows[k]["Z02"] = num8;
                        double num9 = num8 + Z38;
                        dataTable.Rows[k]["Z01"] = num9;
                        // First "26" row only.
                        break;
                    }
                }
                // The f variant of the row helper receives the f table and its lsjbdm, after the
                // totals are in place.
                this.AddZ3FRows(ref dataTable, xzq);
                // Last z4c table: xuhao "26" with "22" lookups.
                dataTable = this.DataSave["z4c_1_2f$2"];
                for (int l = 0; l < dataTable.Rows.Count; l++)
                {
                    if (dataTable.Rows[l]["xuhao"].ToString() == "26")
                    {
                        xzq = dataTable.Rows[l]["lsjbdm"].ToString();
                        string Z = string.Empty;
                        Z = dataTable.Rows[l]["z69"].ToString();
                        // The same two lookups as for the plain $2 table, so f$2 and $2 receive
                        // the same adjustment amount, added to their own z69 values.
                        dataTable.Rows[l]["z69"] = double.Parse(Z) + this.dalzb.SelectJB(this.DQDM, GetDataColumnNameByVariable(ZBBase.var_jb1_3_1_var), "22", this.Conn) - this.dalzb.SelectJB(this.DQDM, GetDataColumnNameByVariable(ZBBase.var_jb1_4_1_var), "22", this.Conn);
                        double Z2 = double.Parse(dataTable.Rows[l]["z69"].ToString());
                        double Z3 = double.Parse(dataTable.Rows[l]["Z03"].ToString());
                        double Z4 = double.Parse(dataTable.Rows[l]["Z12"].ToString());
                        double Z5 = double.Parse(dataTable.Rows[l]["Z34"].ToString());
                        double Z6 = double.Parse(dataTable.Rows[l]["Z35"].ToString());
                        double Z7 = double.Parse(dataTable.Rows[l]["Z36"].ToString());
                        double Z8 = double.Parse(dataTable.Rows[l]["Z37"].ToString());
                        double Z9 = double.Parse(dataTable.Rows[l]["Z38"].ToString());
                        double Z10 = double.Parse(dataTable.Rows[l]["Z39"].ToString());
                        double Z11 = double.Parse(dataTable.Rows[l]["Z40"].ToString());
                        double Z12 = double.Parse(dataTable.Rows[l]["Z41"].ToString());
                        double Z13 = double.Parse(dataTable.Rows[l]["Z43"].ToString());
                        double Z15 = double.Parse(dataTable.Rows[l]["Z47"].ToString());
                        double Z16 = double.Parse(dataTable.Rows[l]["Z48"].ToString());
                        double Z18 = double.Parse(dataTable.Rows[l]["Z50"].ToString());
                        double Z20 = double.Parse(dataTable.Rows[l]["Z51"].ToString());
                        double Z21 = double.Parse(dataTable.Rows[l]["Z52"].ToString());
                        double Z22 = double.Parse(dataTable.Rows[l]["Z53"].ToString());
                        double Z23 = double.Parse(dataTable.Rows[l]["Z54"].ToString());
                        double Z24 = double.Parse(dataTable.Rows[l]["Z56"].ToString());
                        double Z25 = double.Parse(dataTable.Rows[l]["Z57"].ToString());
                        double Z26 = double.Parse(dataTable.Rows[l]["Z60"].ToString());
                        double Z27 = double.Parse(dataTable.Rows[l]["Z61"].ToString());
                        double Z28 = double.Parse(dataTable.Rows[l]["Z62"].ToString());
                        double Z29 = double.Parse(dataTable.Rows[l]["Z63"].ToString());
                        double Z30 = double.Parse(dataTable.Rows[l]["Z64"].ToString());
                        double Z31 = double.Parse(dataTable.Rows[l]["Z65"].ToString());
                        double Z32 = double.Parse(dataTable.Rows[l]["Z66"].ToString());
                        double Z33 = double.Parse(dataTable.Rows[l]["Z68"].ToString());
                        double Z35 = double.Parse(dataTable.Rows[l]["Z72"].ToString());
                        double Z37 = double.Parse(dataTable.Rows[l]["Z84"].ToString());
                        double Z38 = double.Parse(dataTable.Rows[l]["Z85"].ToString());
                        // Same 26-term sum, written to Z33 and carried into Z02 and Z01.
                        double num10 = Z5 + Z6 + Z7 + Z8 + Z9 + Z10 + Z11 + Z12 + Z13 + Z15 + Z16 + Z20 + Z21 + Z22 + Z23 + Z24 + Z25 + Z26 + Z27 + Z28 + Z29 + Z30 + Z31 + Z32 + Z33 + Z2;
                        dataTable.Rows[l]["Z33"] = num10;
                        double num11 = Z3 + Z4 + num10 + Z35 + Z37;
                        dataTable.Rows[l]["Z02"] = num11;
                        double num12 = num11 + Z38;
                        dataTable.Rows[l]["Z01"] = num12;
                        // Leaves the loop after the first "26" row.
                        break;
                    }
                }
                // The final helper call. xzq may still be a code from an earlier table if f$2 had
                // no "26" row.
                this.AddZ3FRows(ref dataTable, xzq);
            }
        }

        /// <summary>
        /// Repeats AddZ4CDataZColumns step for step on the z4d_1_2 tables, with the same
        /// LevelNumber guard, xuhao values, "12"/"22" arguments, formulas and helper calls. A
        /// change to the formulas or lookup arguments in one method does not reach the other, so
        /// keeping the two families alike means editing both. Calling it again on the same cached
        /// tables adds the SelectJB difference to z69 once more.
        /// </summary>
        protected void AddZ4DDataZColumns()
        {
            // Any LevelNumber other than -1 leaves the z4d tables as they are.
            if (this.LevelNumber == -1)
            {
                // The z4d_1_2$1 table, edited in place in the shared DataSave cache.
                DataTable dataTable = this.DataSave["z4d_1_2$1"];
                // Shared by all four z4d passes, with the same carry-over rule as in the z4c
                // method.
                string xzq = string.Empty;
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    // Text comparison against "32", as in the z4c method.
                    if (dataTable.Rows[i]["xuhao"].ToString() == "32")
                    {
                        xzq = dataTable.Rows[i]["lsjbdm"].ToString();
                        string Z69 = string.Empty;
                        Z69 = dataTable.Rows[i]["z69"].ToString();
                        // z69 shifted by the var_jb1_3_1_var amount minus the var_jb1_4_1_var
                        // amount for DQDM and "12". Example: 80 with lookups 15 and 5 gives 90.
                        dataTable.Rows[i]["z69"] = double.Parse(Z69) + this.dalzb.SelectJB(this.DQDM, GetDataColumnNameByVariable(ZBBase.var_jb1_3_1_var), "12", this.Conn) - this.dalzb.SelectJB(this.DQDM, GetDataColumnNameByVariable(ZBBase.var_jb1_4_1_var), "12", this.Conn);
                        // Re-read after the write, so the Z33 sum uses the shifted z69.
                        double Z = double.Parse(dataTable.Rows[i]["z69"].ToString());
                        double Z7 = double.Parse(dataTable.Rows[i]["Z03"].ToString());
                        double Z8 = double.Parse(dataTable.Rows[i]["Z12"].ToString());
                        double Z9 = double.Parse(dataTable.Rows[i]["Z34"].ToString());
                        double Z10 = double.Parse(dataTable.Rows[i]["Z35"].ToString());
                        double Z11 = double.Parse(dataTable.Rows[i]["Z36"].ToString());
                        double Z12 = double.Parse(dataTable.Rows[i]["Z37"].ToString());
                        double Z13 = double.Parse(dataTable.Rows[i]["Z38"].ToString());
                        double Z14 = double.Parse(dataTable.Rows[i]["Z39"].ToString());
                        double Z15 = double.Parse(dataTable.Rows[i]["Z40"].ToString());
                        double Z16 = double.Parse(dataTable.Rows[i]["Z41"].ToString());
                        double Z17 = double.Parse(dataTable.Rows[i]["Z43"].ToString());
                        double Z19 = double.Parse(dataTable.Rows[i]["Z47"].ToString());
                        double Z20 = double.Parse(dataTable.Rows[i]["Z48"].ToString());
                        double Z22 = double.Parse(dataTable.Rows[i]["Z50"].ToString());
                        double Z24 = double.Parse(dataTable.Rows[i]["Z51"].ToString());
                        double Z25 = double.Parse(dataTable.Rows[i]["Z52"].ToString());
                        double Z26 = double.Parse(dataTable.Rows[i]["Z53"].ToString());
                        double Z27 = double.Parse(dataTable.Rows[i]["Z54"].ToString());
                        double Z28 = double.Parse(dataTable.Rows[i]["Z56"].ToString());
                        double Z29 = double.Parse(dataTable.Rows[i]["Z57"].ToString());
                        double Z30 = double.Parse(dataTable.Rows[i]["Z60"].ToString());
                        double Z31 = double.Parse(dataTable.Rows[i]["Z61"].ToString());
                        double Z32 = double.Parse(dataTable.Rows[i]["Z62"].ToString());
                        double Z33 = double.Parse(dataTable.Rows[i]["Z63"].ToString());
                        double Z34 = double.Parse(dataTable.Rows[i]["Z64"].ToString());
                        double Z35 = double.Parse(dataTable.Rows[i]["Z65"].ToString());
                        double Z36 = double.Parse(dataTable.Rows[i]["Z66"].ToString());
                        double Z37 = double.Parse(dataTable.Rows[i]["Z68"].ToString());
                        double Z39 = double.Parse(dataTable.Rows[i]["Z72"].ToString());
                        double Z41 = double.Parse(dataTable.Rows[i]["Z84"].ToString());
                        double Z42 = double.Parse(dataTable.Rows[i]["Z85"].ToString());
                        // Same 25 columns plus z69 as the z4c sum. With the example z69 of 90 and
                        // the other cells totalling 110, Z33 is 200.
                        double num = Z9 + Z10 + Z11 + Z12 + Z13 + Z14 + Z15 + Z16 + Z17 + Z19 + Z20 + Z24 + Z25 + Z26 + Z27 + Z28 + Z29 + Z30 + Z31 + Z32 + Z33 + Z34 + Z35 + Z36 + Z37 + Z;
                        dataTable.Rows[i]["Z33"] = num;
                        // Z02 adds Z03, Z12, Z72 and Z84 to the new Z33.
                        double num2 = Z7 + Z8 + num + Z39 + Z41;
                        dataTable.Rows[i]["Z02"] = num2;
                        // Z01 adds Z85 to Z02.
                        double num3 = num2 + Z42;
                        dataTable.Rows[i]["Z01"] = num3;
                        // First "32" row only.
                        break;
                    }
                }
                // Runs only after the row's totals have been rewritten.
                this.AddZ3Rows(ref dataTable, xzq);
                // Second z4d pass, using "22" lookups.
                dataTable = this.DataSave["z4d_1_2$2"];
                for (int j = 0; j < dataTable.Rows.Count; j++)
                {
                    if (dataTable.Rows[j]["xuhao"].ToString() == "32")
                    {
                        xzq = dataTable.Rows[j]["lsjbdm"].ToString();
                        string Z = string.Empty;
                        Z = dataTable.Rows[j]["z69"].ToString();
                        // Same shift with "22" for this table's summary row.
                        dataTable.Rows[j]["z69"] = double.Parse(Z) + this.dalzb.SelectJB(this.DQDM, GetDataColumnNameByVariable(ZBBase.var_jb1_3_1_var), "22", this.Conn) - this.dalzb.SelectJB(this.DQDM, GetDataColumnNameByVariable(ZBBase.var_jb1_4_1_var), "22", this.Conn);
                        double Z2 = double.Parse(dataTable.Rows[j]["z69"].ToString());
                        double Z3 = double.Parse(dataTable.Rows[j]["Z03"].ToString());
                        double Z4 = double.Parse(dataTable.Rows[j]["Z12"].ToString());
                        double Z5 = double.Parse(dataTable.Rows[j]["Z34"].ToString());
                        double Z6 = double.Parse(dataTable.Rows[j]["Z35"].ToString());
                        double Z7 = double.Parse(dataTable.Rows[j]["Z36"].ToString());
                        double Z8 = double.Parse(dataTable.Rows[j]["Z37"].ToString());
                        double Z9 = double.Parse(dataTable.Rows[j]["Z38"].ToString());
                        double Z10 = double.Parse(dataTable.Rows[j]["Z39"].ToString());
                        double Z11 = double.Parse(dataTable.Rows[j]["Z40"].ToString());
                        double Z12 = double.Parse(dataTable.Rows[j]["Z41"].ToString());
                        double Z13 = double.Parse(dataTable.Rows[j]["Z43"].ToString());
                        double Z15 = double.Parse(dataTable.Rows[j]["Z47"].ToString());
                        double Z16 = double.Parse(dataTable.Rows[j]["Z48"].ToString());
                        double Z18 = double.Parse(dataTable.Rows[j]["Z50"].ToString());
                        double Z20 = double.Parse(dataTable.Rows[j]["Z51"].ToString());
                        double Z21 = double.Parse(dataTable.Rows[j]["Z52"].ToString());
                        double Z22 = double.Parse(dataTable.Rows[j]["Z53"].ToString());
                        double Z23 = double.Parse(dataTable.Rows[j]["Z54"].ToString());
                        double Z24 = double.Parse(dataTable.Rows[j]["Z56"].ToString());
                        double Z25 = double.Parse(dataTable.Rows[j]["Z57"].ToString());
                        double Z26 = double.Parse(dataTable.Rows[j]["Z60"].ToString());
                        double Z27 = double.Parse(dataTable.Rows[j]["Z61"].ToString());
                        double Z28 = double.Parse(dataTable.Rows[j]["Z62"].ToString());
                        double Z29 = double.Parse(dataTable.Rows[j]["Z63"].ToString());
                        double Z30 = double.Parse(dataTable.Rows[j]["Z64"].ToString());
                        double Z31 = double.Parse(dataTable.Rows[j]["Z65"].ToString());
                        double Z32 = double.Parse(dataTable.Rows[j]["Z66"].ToString());
                        double Z33 = double.Parse(dataTable.Rows[j]["Z68"].ToString());
                        double Z35 = double.Parse(dataTable.Rows[j]["Z72"].ToString());
                        double Z37 = double.Parse(dataTable.Rows[j]["Z84"].ToString());
                        double Z38 = double.Parse(dataTable.Rows[j]["Z85"].ToString());
                        // The same sum, read from this row's cells.
                        double num4 = Z5 + Z6 + Z7 + Z8 + Z9 + Z10 + Z11 + Z12 + Z13 + Z15 + Z16 + Z20 + Z21 + Z22 + Z23 + Z24 + Z25 + Z26 + Z27 + Z28 + Z29 + Z30 + Z31 + Z32 + Z33 + Z2;
                        dataTable.Rows[j]["Z33"] = num4;
                        double num5 = Z3 + Z4 + num4 + Z35 + Z37;
                        dataTable.Rows[j]["Z02"] = num5;
                        double num6 = num5 + Z38;
                        dataTable.Rows[j]["Z01"] = num6;
                        // Stops at the first "32" row.
                        break;
                    }
                }
                // xzq is this table's lsjbdm, or the earlier one if nothing matched.
                this.AddZ3Rows(ref dataTable, xzq);
                // The f tables match xuhao "26" and use AddZ3FRows.
                dataTable = this.DataSave["z4d_1_2f$1"];
                for (int k = 0; k < dataTable.Rows.Count; k++)
                {
                    if (dataTable.Rows[k]["xuhao"].ToString() == "26")
                    {
                        xzq = dataTable.Rows[k]["lsjbdm"].ToString();
                        string Z = string.Empty;
                        Z = dataTable.Rows[k]["z69"].ToString();
                        // "12" lookups, as for the plain $1 table.
                        dataTable.Rows[k]["z69"] = double.Parse(Z) + this.dalzb.SelectJB(this.DQDM, GetDataColumnNameByVariable(ZBBase.var_jb1_3_1_var), "12", this.Conn) - this.dalzb.SelectJB(this.DQDM, GetDataColumnNameByVariable(ZBBase.var_jb1_4_1_var), "12", this.Conn);
                        double Z2 = double.Parse(dataTable.Rows[k]["z69"].ToString());
                        double Z3 = double.Parse(dataTable.Rows[k]["Z03"].ToString());
                        double Z4 = double.Parse(dataTable.Rows[k]["Z12"].ToString());
                        double Z5 = double.Parse(dataTable.Rows[k]["Z34"].ToString());
                        double Z6 = double.Parse(dataTable.Rows[k]["Z35"].ToString());
                        double Z7 = double.Parse(dataTable.Rows[k]["Z36"].ToString());
                        double Z8 = double.Parse(dataTable.Rows[k]["Z37"].ToString());
                        double Z9 = double.Parse(dataTable.Rows[k]["Z38"].ToString());
                        double Z10 = double.Parse(dataTable.Rows[k]["Z39"].ToString());
                        double Z11 = double.Parse(dataTable.Rows[k]["Z40"].ToString());
                        double Z12 = double.Parse(dataTable.Rows[k]["Z41"].ToString());
                        double Z13 = double.Parse(dataTable.Rows[k]["Z43"].ToString());
                        double Z15 = double.Parse(dataTable.Rows[k]["Z47"].ToString());
                        double Z16 = double.Parse(dataTable.Rows[k]["Z48"].ToString());
                        double Z18 = double.Parse(dataTable.Rows[k]["Z50"].ToString());
                        double Z20 = double.Parse(dataTable.Rows[k]["Z51"].ToString());
                        double Z21 = double.Parse(dataTable.Rows[k]["Z52"].ToString());
                        double Z22 = double.Parse(dataTable.Rows[k]["Z53"].ToString());
                        double Z23 = double.Parse(dataTable.Rows[k]["Z54"].ToString());
                        double Z24 = double.Parse(dataTable.Rows[k]["Z56"].ToString());
                        double Z25 = double.Parse(dataTable.Rows[k]["Z57"].ToString());
                        double Z26 = double.Parse(dataTable.Rows[k]["Z60"].ToString());
                        double Z27 = double.Parse(dataTable.Rows[k]["Z61"].ToString());
                        double Z28 = double.Parse(dataTable.Rows[k]["Z62"].ToString());
                        double Z29 = double.Parse(dataTable.Rows[k]["Z63"].ToString());
                        double Z30 = double.Parse(dataTable.Rows[k]["Z64"].ToString());
                        double Z31 = double.Parse(dataTable.Rows[k]["Z65"].ToString());
                        double Z32 = double.Parse(dataTable.Rows[k]["Z66"].ToString());
                        double Z33 = double.Parse(dataTable.Rows[k]["Z68"].ToString());
                        double Z35 = double.Parse(dataTable.Rows[k]["Z72"].ToString());
                        double Z37 = double.Parse(dataTable.Rows[k]["Z84"].ToString());
                        double Z38 = double.Parse(dataTable.Rows[k]["Z85"].ToString());
                        // The same Z33, Z02 and Z01 chain follows from this sum.
                        double num7 = Z5 + Z6 + Z7 + Z8 + Z9 + Z10 + Z11 + Z12 + Z13 + Z15 + Z16 + Z20 + Z21 + Z22 + Z23 + Z24 + Z25 + Z26 + Z27 + Z28 + Z29 + Z30 + Z31 + Z32 + Z33 + Z2;
                        dataTable.Rows[k]["Z33"] = num7;
                        double num8 = Z3 + Z4 + num7 + Z35 + Z37;
                        dataTable.Rows[k]["Z02"] = num8;
                        double num9 = num8 + Z38;
                        dataTable.Rows[k]["Z01"] = num9;
                        break;
                    }
                }
                // The f helper gets the f$1 table after its totals are rewritten.
                this.AddZ3FRows(ref dataTable, xzq);
                // Last z4d table: "26" row with "22" lookups.
                dataTable = this.DataSave["z4d_1_2f$2"];
                for (int l = 0; l < dataTable.Rows.Count; l++)
                {
                    if (dataTable.Rows[l]["xuhao"].ToString() == "26")
                    {
                        xzq = dataTable.Rows[l]["lsjbdm"].ToString();
                        string Z = string.Empty;
                        Z = dataTable.Rows[l]["z69"].ToString();
                        // Same shift as for the plain $2 table, applied to this table's z69.
                        dataTable.Rows[l]["z69"] = double.Parse(Z) + this.dalzb.SelectJB(this.DQDM, GetDataColumnNameByVariable(ZBBase.var_jb1_3_1_var), "22", this.Conn) - this.dalzb.SelectJB(this.DQDM, GetDataColumnNameByVariable(ZBBase.var_jb1_4_1_var), "22", this.Conn);
                        double Z2 = double.Parse(dataTable.Rows[l]["z69"].ToString());
                        double Z3 = double.Parse(dataTable.Rows[l]["Z03"].ToString());
                        double Z4 = double.Parse(dataTable.Rows[l]["Z12"].ToString());
                        double Z5 = double.Parse(dataTable.Rows[l]["Z34"].ToString());
                        double Z6 = double.Parse(dataTable.Rows[l]["Z35"].ToString());
                        double Z7 = double.Parse(dataTable.Rows[l]["Z36"].ToString());
                        double Z8 = double.Parse(dataTable.Rows[l]["Z37"].ToString());
                        double Z9 = double.Parse(dataTable.Rows[l]["Z38"].ToString());
                        double Z10 = double.Parse(dataTable.Rows[l]["Z39"].ToString());
                        double Z11 = double.Parse(dataTable.Rows[l]["Z40"].ToString());
                        double Z12 = double.Parse(dataTable.Rows[l]["Z41"].ToString());
                        double Z13 = double.Parse(dataTable.Rows[l]["Z43"].ToString());
                        double Z15 = double.Parse(dataTable.Rows[l]["Z47"].ToString());
                        double Z16 = double.Parse(dataTable.Rows[l]["Z48"].ToString());
                        double Z18 = double.Parse(dataTable.Rows[l]["Z50"].ToString());
                        double Z20 = double.Parse(dataTable.Rows[l]["Z51"].ToString());
                        double Z21 = double.Parse(dataTable.Rows[l]["Z52"].ToString());
                        double Z22 = double.Parse(dataTable.Rows[l]["Z53"].ToString());
                        double Z23 = double.Parse(dataTable.Rows[l]["Z54"].ToString());
                        double Z24 = double.Parse(dataTable.Rows[l]["Z56"].ToString());
                        double Z25 = double.Parse(dataTable.Rows[l]["Z57"].ToString());
                        double Z26 = double.Parse(dataTable.Rows[l]["Z60"].ToString());
                        double Z27 = double.Parse(dataTable.Rows[l]["Z61"].ToString());
                        double Z28 = double.Parse(dataTable.Rows[l]["Z62"].ToString());
                        double Z29 = double.Parse(dataTable.Rows[l]["Z63"].ToString());
                        double Z30 = double.Parse(dataTable.Rows[l]["Z64"].ToString());
                        double Z31 = double.Parse(dataTable.Rows[l]["Z65"].ToString());
                        double Z32 = double.Parse(dataTable.Rows[l]["Z66"].ToString());
                        double Z33 = double.Parse(dataTable.Rows[l]["Z68"].ToString());
                        double Z35 = double.Parse(dataTable.Rows[l]["Z72"].ToString());
                        double Z37 = double.Parse(dataTable.Rows[l]["Z84"].ToString());
                        double Z38 = double.Parse(dataTable.Rows[l]["Z85"].ToString());
                        // The same 26-term sum, written into Z33 and then carried into Z02 and
                        // Z01.
                        double num10 = Z5 + Z6 + Z7 + Z8 + Z9 + Z10 + Z11 + Z12 + Z13 + Z15 + Z16 + Z20 + Z21 + Z22 + Z23 + Z24 + Z25 + Z26 + Z27 + Z28 + Z29 + Z30 + Z31 + Z32 + Z33 + Z2;
                        dataTable.Rows[l]["Z33"] = num10;
                        double num11 = Z3 + Z4 + num10 + Z35 + Z37;
                        dataTable.Rows[l]["Z02"] = num11;
                        double num12 = num11 + Z38;
                        dataTable.Rows[l]["Z01"] = num12;
                        break;
                    }
                }
                // The final call in the z4d sequence. Once it returns, all four z4d tables in
                // DataSave hold the rewritten totals.
                this.AddZ3FRows(ref dataTable, xzq);
            }
        }
    }
}
