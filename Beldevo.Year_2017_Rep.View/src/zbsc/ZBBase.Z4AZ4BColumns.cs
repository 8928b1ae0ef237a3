/*
 * Recomputes summary cells for one marker row in each of eight report tables held in DataSave:
 * four for 4A and four for 4B. Each table is then passed to AddZ3Rows or AddZ3FRows. Both methods
 * act only when LevelNumber is -1, and each handles its tables one after another. For each table
 * the code finds the first row whose xuhao is "32" (plain tables) or "26" (f tables) and adds
 * amounts fetched through dalzb.SelectJB onto that row's z69 cell. It then rebuilds Z33, Z02 and
 * Z01 from the row's own columns, in that order. Keys ending in $1 query with the code "12" and
 * keys ending in $2 with "22"; 4A adjusts z69 with four queried amounts and 4B with two.
 */
using System.Data;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Zbinfor;
namespace Beldevo.Year_2017_Rep.View.zbsc
{
    /// <summary>
    /// 指标上报处理
    /// </summary>
    public partial class ZBBase
    {
        #region 账本代码4A相关计算

        /// <summary>
        /// Updates the four 4A tables in a fixed order: z4a_1_2$1, z4a_1_2$2, z4a_1_2f$1, then
        /// z4a_1_2f$2. Each table is edited in place through the DataTable reference taken from
        /// DataSave, so the changed cells are seen by anything that later reads the same DataSave
        /// entry. The z69 adjustment is added onto the value already stored in the cell. Calling
        /// this method twice on the same loaded tables therefore adds the queried amounts twice.
        /// </summary>
        protected void AddZ4ADataZColumns()
        {
            // For any other LevelNumber the method returns without touching a table or querying
            // the database.
            if (this.LevelNumber == -1)
            {
                // If this lookup yields null, reading Rows in the loop below throws
                // NullReferenceException before any row is examined.
                DataTable dt1_1_2 = DataSave["z4a_1_2$1"];

                // lsjbdm is declared once and shared by all four table passes. It is overwritten
                // only when a matching row is found. If a later table has no matching row, it
                // keeps the previous table's code, or the empty string for the first table.
                string lsjbdm = string.Empty;
                // A linear scan for the marker row. An empty table skips the loop entirely, yet
                // AddZ3Rows is still called with whatever lsjbdm holds.
                for (int i = 0; i < dt1_1_2.Rows.Count; i++)
                {
                    // The match compares the cell's text, so a value stored as "032" or " 32" does
                    // not match. A DBNull cell gives an empty string and is simply passed over.
                    if (dt1_1_2.Rows[i]["xuhao"].ToString() == "32")
                    {
                        // Captured before any edits, so the code handed to AddZ3Rows belongs to
                        // the row that was recalculated.
                        lsjbdm = dt1_1_2.Rows[i]["lsjbdm"].ToString();
                        string z69sr = string.Empty;
                        z69sr = dt1_1_2.Rows[i]["z69"].ToString();
                        // The new z69 is the stored value plus the SelectJB amount for
                        // var_jb1_1_1_var, minus var_jb1_2_1_var, plus var_jb1_3_1_var, minus
                        // var_jb1_4_1_var. Each call uses DQDM, the column name from
                        // GetDataColumnNameByVariable, and "12" for this $1 table. Example: a
                        // stored 100 with amounts 10, 4, 6 and 2 gives 100 + 10 - 4 + 6 - 2 = 110.
                        // An empty or non-numeric cell makes double.Parse throw FormatException,
                        // which ends the whole method.
                        dt1_1_2.Rows[i]["z69"] = double.Parse(z69sr) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", Conn) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);

                        // z69 is read back from the row after the assignment, so Z33 uses the
                        // adjusted value. Each read below goes through ToString and double.Parse
                        // with the current culture, so any DBNull cell throws FormatException.
                        // Name lookup on a DataRow falls back to a case-insensitive match, so
                        // "z69" and "Z03" work alongside upper-case names when no two columns
                        // differ only by case.
                        var z69 = double.Parse(dt1_1_2.Rows[i]["z69"].ToString());
                        var z03 = double.Parse(dt1_1_2.Rows[i]["Z03"].ToString());
                        var Z12 = double.Parse(dt1_1_2.Rows[i]["Z12"].ToString());
                        var Z34 = double.Parse(dt1_1_2.Rows[i]["Z34"].ToString());
                        var Z35 = double.Parse(dt1_1_2.Rows[i]["Z35"].ToString());
                        var Z36 = double.Parse(dt1_1_2.Rows[i]["Z36"].ToString());
                        var Z37 = double.Parse(dt1_1_2.Rows[i]["Z37"].ToString());
                        var Z38 = double.Parse(dt1_1_2.Rows[i]["Z38"].ToString());
                        var Z39 = double.Parse(dt1_1_2.Rows[i]["Z39"].ToString());
                        var Z40 = double.Parse(dt1_1_2.Rows[i]["Z40"].ToString());
                        var Z41 = double.Parse(dt1_1_2.Rows[i]["Z41"].ToString());
                        var Z43 = double.Parse(dt1_1_2.Rows[i]["Z43"].ToString());
                        var Z47 = double.Parse(dt1_1_2.Rows[i]["Z47"].ToString());
                        var Z48 = double.Parse(dt1_1_2.Rows[i]["Z48"].ToString());
                        var Z50 = double.Parse(dt1_1_2.Rows[i]["Z50"].ToString());
                        var Z51 = double.Parse(dt1_1_2.Rows[i]["Z51"].ToString());
                        var Z52 = double.Parse(dt1_1_2.Rows[i]["Z52"].ToString());
                        var Z53 = double.Parse(dt1_1_2.Rows[i]["Z53"].ToString());
                        var Z54 = double.Parse(dt1_1_2.Rows[i]["Z54"].ToString());
                        var Z56 = double.Parse(dt1_1_2.Rows[i]["Z56"].ToString());
                        var Z57 = double.Parse(dt1_1_2.Rows[i]["Z57"].ToString());
                        var Z60 = double.Parse(dt1_1_2.Rows[i]["Z60"].ToString());
                        var Z61 = double.Parse(dt1_1_2.Rows[i]["Z61"].ToString());
                        var Z62 = double.Parse(dt1_1_2.Rows[i]["Z62"].ToString());
                        var Z63 = double.Parse(dt1_1_2.Rows[i]["Z63"].ToString());
                        var Z64 = double.Parse(dt1_1_2.Rows[i]["Z64"].ToString());
                        var Z65 = double.Parse(dt1_1_2.Rows[i]["Z65"].ToString());
                        var Z66 = double.Parse(dt1_1_2.Rows[i]["Z66"].ToString());
                        var Z68 = double.Parse(dt1_1_2.Rows[i]["Z68"].ToString());
                        var Z72 = double.Parse(dt1_1_2.Rows[i]["Z72"].ToString());
                        var Z84 = double.Parse(dt1_1_2.Rows[i]["Z84"].ToString());
                        var Z85 = double.Parse(dt1_1_2.Rows[i]["Z85"].ToString());

                        // Z33 is the sum of 26 values: Z34 to Z41, Z43, Z47, Z48, Z51 to Z54, Z56,
                        // Z57, Z60 to Z66, Z68 and the adjusted z69. Example: if each of the 25
                        // listed columns holds 1 and z69 is 110, Z33 = 25 + 110 = 135.
                        var z33 = Z34 + Z35 + Z36 + Z37 + Z38 + Z39 + Z40 + Z41 + Z43 + Z47 + Z48 + Z51 + Z52 + Z53 + Z54 + Z56 + Z57 + Z60 + Z61 + Z62 + Z63 + Z64 + Z65 + Z66 + Z68 + z69;

                        // Stored before Z02 is derived, so the row's Z33 cell agrees with the
                        // local value that Z02 is built from.
                        dt1_1_2.Rows[i]["Z33"] = z33;

                        // Z02 depends on the new Z33, and Z01 depends on Z02, so these three
                        // results must be produced in this order. Continuing the example with Z03
                        // = 5, Z12 = 5, Z72 = 0 and Z84 = 0: Z02 = 5 + 5 + 135 + 0 + 0 = 145.
                        var z02 = z03 + Z12 + z33 + Z72 + Z84;
                        dt1_1_2.Rows[i]["Z02"] = z02;

                        // Z01 adds Z85 to Z02; with Z85 = 3 the example gives 145 + 3 = 148.
                        var z01 = z02 + Z85;
                        dt1_1_2.Rows[i]["Z01"] = z01;

                        // Only the first row with this xuhao is recalculated; any later row with
                        // the same xuhao keeps its stored values.
                        break;
                    }
                }
                // The table is passed by ref, so AddZ3Rows may replace the reference held in
                // dt1_1_2. The next line reassigns the variable, and this method never stores a
                // replacement back into DataSave.
                AddZ3Rows(ref dt1_1_2, lsjbdm);

                // The second 4A table goes through identical steps, except that every query below
                // uses the code "22" instead of "12".
                dt1_1_2 = DataSave["z4a_1_2$2"];

                for (int i = 0; i < dt1_1_2.Rows.Count; i++)
                {
                    if (dt1_1_2.Rows[i]["xuhao"].ToString() == "32")
                    {
                        lsjbdm = dt1_1_2.Rows[i]["lsjbdm"].ToString();
                        string z69sr = string.Empty;
                        z69sr = dt1_1_2.Rows[i]["z69"].ToString();
                        // Same four-term z69 rebuild and signs as the $1 table, with each SelectJB
                        // call passing "22". Example: stored 50 with amounts 3, 1, 2 and 1 gives
                        // 50 + 3 - 1 + 2 - 1 = 53.
                        dt1_1_2.Rows[i]["z69"] = double.Parse(z69sr) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", Conn) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);

                        var z69 = double.Parse(dt1_1_2.Rows[i]["z69"].ToString());
                        var z03 = double.Parse(dt1_1_2.Rows[i]["Z03"].ToString());
                        var Z12 = double.Parse(dt1_1_2.Rows[i]["Z12"].ToString());
                        var Z34 = double.Parse(dt1_1_2.Rows[i]["Z34"].ToString());
                        var Z35 = double.Parse(dt1_1_2.Rows[i]["Z35"].ToString());
                        var Z36 = double.Parse(dt1_1_2.Rows[i]["Z36"].ToString());
                        var Z37 = double.Parse(dt1_1_2.Rows[i]["Z37"].ToString());
                        var Z38 = double.Parse(dt1_1_2.Rows[i]["Z38"].ToString());
                        var Z39 = double.Parse(dt1_1_2.Rows[i]["Z39"].ToString());
                        var Z40 = double.Parse(dt1_1_2.Rows[i]["Z40"].ToString());
                        var Z41 = double.Parse(dt1_1_2.Rows[i]["Z41"].ToString());
                        var Z43 = double.Parse(dt1_1_2.Rows[i]["Z43"].ToString());
                        var Z47 = double.Parse(dt1_1_2.Rows[i]["Z47"].ToString());
                        var Z48 = double.Parse(dt1_1_2.Rows[i]["Z48"].ToString());
                        var Z50 = double.Parse(dt1_1_2.Rows[i]["Z50"].ToString());
                        var Z51 = double.Parse(dt1_1_2.Rows[i]["Z51"].ToString());
                        var Z52 = double.Parse(dt1_1_2.Rows[i]["Z52"].ToString());
                        var Z53 = double.Parse(dt1_1_2.Rows[i]["Z53"].ToString());
                        var Z54 = double.Parse(dt1_1_2.Rows[i]["Z54"].ToString());
                        var Z56 = double.Parse(dt1_1_2.Rows[i]["Z56"].ToString());
                        var Z57 = double.Parse(dt1_1_2.Rows[i]["Z57"].ToString());
                        var Z60 = double.Parse(dt1_1_2.Rows[i]["Z60"].ToString());
                        var Z61 = double.Parse(dt1_1_2.Rows[i]["Z61"].ToString());
                        var Z62 = double.Parse(dt1_1_2.Rows[i]["Z62"].ToString());
                        var Z63 = double.Parse(dt1_1_2.Rows[i]["Z63"].ToString());
                        var Z64 = double.Parse(dt1_1_2.Rows[i]["Z64"].ToString());
                        var Z65 = double.Parse(dt1_1_2.Rows[i]["Z65"].ToString());
                        var Z66 = double.Parse(dt1_1_2.Rows[i]["Z66"].ToString());
                        var Z68 = double.Parse(dt1_1_2.Rows[i]["Z68"].ToString());
                        var Z72 = double.Parse(dt1_1_2.Rows[i]["Z72"].ToString());
                        var Z84 = double.Parse(dt1_1_2.Rows[i]["Z84"].ToString());
                        var Z85 = double.Parse(dt1_1_2.Rows[i]["Z85"].ToString());

                        var z33 = Z34 + Z35 + Z36 + Z37 + Z38 + Z39 + Z40 + Z41 + Z43 + Z47 + Z48 + Z51 + Z52 + Z53 + Z54 + Z56 + Z57 + Z60 + Z61 + Z62 + Z63 + Z64 + Z65 + Z66 + Z68 + z69;

                        dt1_1_2.Rows[i]["Z33"] = z33;

                        var z02 = z03 + Z12 + z33 + Z72 + Z84;
                        dt1_1_2.Rows[i]["Z02"] = z02;

                        var z01 = z02 + Z85;
                        dt1_1_2.Rows[i]["Z01"] = z01;

                        break;
                    }
                }
                // Plain tables go to AddZ3Rows; the two f tables below go to AddZ3FRows.
                AddZ3Rows(ref dt1_1_2, lsjbdm);

                // The f tables use a different marker row, xuhao "26", and a different follow-up
                // method. The z69 adjustment and the Z33, Z02 and Z01 formulas stay the same as
                // for the plain tables.
                dt1_1_2 = DataSave["z4a_1_2f$1"];

                for (int i = 0; i < dt1_1_2.Rows.Count; i++)
                {
                    // Only the first row with xuhao "26" is recalculated; every other row in this
                    // table, including any "32" row, keeps its values.
                    if (dt1_1_2.Rows[i]["xuhao"].ToString() == "26")
                    {
                        lsjbdm = dt1_1_2.Rows[i]["lsjbdm"].ToString();
                        string z69CB = string.Empty;
                        z69CB = dt1_1_2.Rows[i]["z69"].ToString();
                        // The same four-term adjustment with code "12" as the plain $1 table.
                        // z69CB only holds the cell's text before it is overwritten.
                        dt1_1_2.Rows[i]["z69"] = double.Parse(z69CB) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "12", Conn) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);

                        var z69 = double.Parse(dt1_1_2.Rows[i]["z69"].ToString());
                        var z03 = double.Parse(dt1_1_2.Rows[i]["Z03"].ToString());
                        var Z12 = double.Parse(dt1_1_2.Rows[i]["Z12"].ToString());
                        var Z34 = double.Parse(dt1_1_2.Rows[i]["Z34"].ToString());
                        var Z35 = double.Parse(dt1_1_2.Rows[i]["Z35"].ToString());
                        var Z36 = double.Parse(dt1_1_2.Rows[i]["Z36"].ToString());
                        var Z37 = double.Parse(dt1_1_2.Rows[i]["Z37"].ToString());
                        var Z38 = double.Parse(dt1_1_2.Rows[i]["Z38"].ToString());
                        var Z39 = double.Parse(dt1_1_2.Rows[i]["Z39"].ToString());
                        var Z40 = double.Parse(dt1_1_2.Rows[i]["Z40"].ToString());
                        var Z41 = double.Parse(dt1_1_2.Rows[i]["Z41"].ToString());
                        var Z43 = double.Parse(dt1_1_2.Rows[i]["Z43"].ToString());
                        var Z47 = double.Parse(dt1_1_2.Rows[i]["Z47"].ToString());
                        var Z48 = double.Parse(dt1_1_2.Rows[i]["Z48"].ToString());
                        var Z50 = double.Parse(dt1_1_2.Rows[i]["Z50"].ToString());
                        var Z51 = double.Parse(dt1_1_2.Rows[i]["Z51"].ToString());
                        var Z52 = double.Parse(dt1_1_2.Rows[i]["Z52"].ToString());
                        var Z53 = double.Parse(dt1_1_2.Rows[i]["Z53"].ToString());
                        var Z54 = double.Parse(dt1_1_2.Rows[i]["Z54"].ToString());
                        var Z56 = double.Parse(dt1_1_2.Rows[i]["Z56"].ToString());
                        var Z57 = double.Parse(dt1_1_2.Rows[i]["Z57"].ToString());
                        var Z60 = double.Parse(dt1_1_2.Rows[i]["Z60"].ToString());
                        var Z61 = double.Parse(dt1_1_2.Rows[i]["Z61"].ToString());
                        var Z62 = double.Parse(dt1_1_2.Rows[i]["Z62"].ToString());
                        var Z63 = double.Parse(dt1_1_2.Rows[i]["Z63"].ToString());
                        var Z64 = double.Parse(dt1_1_2.Rows[i]["Z64"].ToString());
                        var Z65 = double.Parse(dt1_1_2.Rows[i]["Z65"].ToString());
                        var Z66 = double.Parse(dt1_1_2.Rows[i]["Z66"].ToString());
                        var Z68 = double.Parse(dt1_1_2.Rows[i]["Z68"].ToString());
                        var Z72 = double.Parse(dt1_1_2.Rows[i]["Z72"].ToString());
                        var Z84 = double.Parse(dt1_1_2.Rows[i]["Z84"].ToString());
                        var Z85 = double.Parse(dt1_1_2.Rows[i]["Z85"].ToString());

                        var z33 = Z34 + Z35 + Z36 + Z37 + Z38 + Z39 + Z40 + Z41 + Z43 + Z47 + Z48 + Z51 + Z52 + Z53 + Z54 + Z56 + Z57 + Z60 + Z61 + Z62 + Z63 + Z64 + Z65 + Z66 + Z68 + z69;

                        dt1_1_2.Rows[i]["Z33"] = z33;

                        var z02 = z03 + Z12 + z33 + Z72 + Z84;
                        dt1_1_2.Rows[i]["Z02"] = z02;

                        var z01 = z02 + Z85;
                        dt1_1_2.Rows[i]["Z01"] = z01;
                        break;
                    }
                }
                // AddZ3FRows receives this table with the lsjbdm of its "26" row, or with the
                // previous table's code if no row matched.
                AddZ3FRows(ref dt1_1_2, lsjbdm);

                // The last 4A table: marker "26", query code "22".
                dt1_1_2 = DataSave["z4a_1_2f$2"];

                for (int i = 0; i < dt1_1_2.Rows.Count; i++)
                {
                    if (dt1_1_2.Rows[i]["xuhao"].ToString() == "26")
                    {
                        lsjbdm = dt1_1_2.Rows[i]["lsjbdm"].ToString();
                        string z69CB = string.Empty;
                        z69CB = dt1_1_2.Rows[i]["z69"].ToString();
                        // Four queries with "22", with the same plus, minus, plus, minus signs as
                        // in the other 4A tables.
                        dt1_1_2.Rows[i]["z69"] = double.Parse(z69CB) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_1_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_2_1_var), "22", Conn) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);

                        var z69 = double.Parse(dt1_1_2.Rows[i]["z69"].ToString());
                        var z03 = double.Parse(dt1_1_2.Rows[i]["Z03"].ToString());
                        var Z12 = double.Parse(dt1_1_2.Rows[i]["Z12"].ToString());
                        var Z34 = double.Parse(dt1_1_2.Rows[i]["Z34"].ToString());
                        var Z35 = double.Parse(dt1_1_2.Rows[i]["Z35"].ToString());
                        var Z36 = double.Parse(dt1_1_2.Rows[i]["Z36"].ToString());
                        var Z37 = double.Parse(dt1_1_2.Rows[i]["Z37"].ToString());
                        var Z38 = double.Parse(dt1_1_2.Rows[i]["Z38"].ToString());
                        var Z39 = double.Parse(dt1_1_2.Rows[i]["Z39"].ToString());
                        var Z40 = double.Parse(dt1_1_2.Rows[i]["Z40"].ToString());
                        var Z41 = double.Parse(dt1_1_2.Rows[i]["Z41"].ToString());
                        var Z43 = double.Parse(dt1_1_2.Rows[i]["Z43"].ToString());
                        var Z47 = double.Parse(dt1_1_2.Rows[i]["Z47"].ToString());
                        var Z48 = double.Parse(dt1_1_2.Rows[i]["Z48"].ToString());
                        var Z50 = double.Parse(dt1_1_2.Rows[i]["Z50"].ToString());
                        var Z51 = double.Parse(dt1_1_2.Rows[i]["Z51"].ToString());
                        var Z52 = double.Parse(dt1_1_2.Rows[i]["Z52"].ToString());
                        var Z53 = double.Parse(dt1_1_2.Rows[i]["Z53"].ToString());
                        var Z54 = double.Parse(dt1_1_2.Rows[i]["Z54"].ToString());
                        var Z56 = double.Parse(dt1_1_2.Rows[i]["Z56"].ToString());
                        var Z57 = double.Parse(dt1_1_2.Rows[i]["Z57"].ToString());
                        var Z60 = double.Parse(dt1_1_2.Rows[i]["Z60"].ToString());
                        var Z61 = double.Parse(dt1_1_2.Rows[i]["Z61"].ToString());
                        var Z62 = double.Parse(dt1_1_2.Rows[i]["Z62"].ToString());
                        var Z63 = double.Parse(dt1_1_2.Rows[i]["Z63"].ToString());
                        var Z64 = double.Parse(dt1_1_2.Rows[i]["Z64"].ToString());
                        var Z65 = double.Parse(dt1_1_2.Rows[i]["Z65"].ToString());
                        var Z66 = double.Parse(dt1_1_2.Rows[i]["Z66"].ToString());
                        var Z68 = double.Parse(dt1_1_2.Rows[i]["Z68"].ToString());
                        var Z72 = double.Parse(dt1_1_2.Rows[i]["Z72"].ToString());
                        var Z84 = double.Parse(dt1_1_2.Rows[i]["Z84"].ToString());
                        var Z85 = double.Parse(dt1_1_2.Rows[i]["Z85"].ToString());

                        var z33 = Z34 + Z35 + Z36 + Z37 + Z38 + Z39 + Z40 + Z41 + Z43 + Z47 + Z48 + Z51 + Z52 + Z53 + Z54 + Z56 + Z57 + Z60 + Z61 + Z62 + Z63 + Z64 + Z65 + Z66 + Z68 + z69;

                        dt1_1_2.Rows[i]["Z33"] = z33;

                        var z02 = z03 + Z12 + z33 + Z72 + Z84;
                        dt1_1_2.Rows[i]["Z02"] = z02;

                        var z01 = z02 + Z85;
                        dt1_1_2.Rows[i]["Z01"] = z01;
                        break;
                    }
                }
                // This is the final hand-off for 4A; the method makes no change to any 4B entry in
                // DataSave.
                AddZ3FRows(ref dt1_1_2, lsjbdm);
            }
        }

        #endregion

        #region 账本代码4B相关计算

        /// <summary>
        /// Updates the four 4B tables in the same order and with the same Z33, Z02 and Z01 formulas
        /// as the 4A method. The only difference is the z69 adjustment. It adds the amount for
        /// var_jb1_3_1_var and subtracts the one for var_jb1_4_1_var; the jb1_1_1 and jb1_2_1 terms
        /// are not used. As with 4A, each call adds the queried amounts onto the stored z69 again.
        /// </summary>
        protected void AddZ4BDataZColumns()
        {
            // This is the same gate as in the 4A method. The shown code reads no 4A table here, so
            // the 4B results do not depend on whether AddZ4ADataZColumns ran first.
            if (this.LevelNumber == -1)
            {
                // Keys here start with z4b. The suffixes $1, $2, f$1 and f$2 choose the query code
                // and marker row exactly as in the 4A method.
                DataTable dt1_1_2 = DataSave["z4b_1_2$1"];

                string lsjbdm = string.Empty;
                for (int i = 0; i < dt1_1_2.Rows.Count; i++)
                {
                    if (dt1_1_2.Rows[i]["xuhao"].ToString() == "32")
                    {
                        lsjbdm = dt1_1_2.Rows[i]["lsjbdm"].ToString();
                        string z69sr = string.Empty;
                        z69sr = dt1_1_2.Rows[i]["z69"].ToString();
                        // Two-term adjustment: the stored z69, plus SelectJB for var_jb1_3_1_var,
                        // minus SelectJB for var_jb1_4_1_var, both with "12". Example: a stored
                        // 100 with amounts 6 and 2 gives 104. With the other values from the 4A
                        // example, Z33 becomes 129, Z02 139 and Z01 142.
                        dt1_1_2.Rows[i]["z69"] = double.Parse(z69sr) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);

                        var z69 = double.Parse(dt1_1_2.Rows[i]["z69"].ToString());
                        var z03 = double.Parse(dt1_1_2.Rows[i]["Z03"].ToString());
                        var Z12 = double.Parse(dt1_1_2.Rows[i]["Z12"].ToString());
                        var Z34 = double.Parse(dt1_1_2.Rows[i]["Z34"].ToString());
                        var Z35 = double.Parse(dt1_1_2.Rows[i]["Z35"].ToString());
                        var Z36 = double.Parse(dt1_1_2.Rows[i]["Z36"].ToString());
                        var Z37 = double.Parse(dt1_1_2.Rows[i]["Z37"].ToString());
                        var Z38 = double.Parse(dt1_1_2.Rows[i]["Z38"].ToString());
                        var Z39 = double.Parse(dt1_1_2.Rows[i]["Z39"].ToString());
                        var Z40 = double.Parse(dt1_1_2.Rows[i]["Z40"].ToString());
                        var Z41 = double.Parse(dt1_1_2.Rows[i]["Z41"].ToString());
                        var Z43 = double.Parse(dt1_1_2.Rows[i]["Z43"].ToString());
                        var Z47 = double.Parse(dt1_1_2.Rows[i]["Z47"].ToString());
                        var Z48 = double.Parse(dt1_1_2.Rows[i]["Z48"].ToString());
                        var Z50 = double.Parse(dt1_1_2.Rows[i]["Z50"].ToString());
                        var Z51 = double.Parse(dt1_1_2.Rows[i]["Z51"].ToString());
                        var Z52 = double.Parse(dt1_1_2.Rows[i]["Z52"].ToString());
                        var Z53 = double.Parse(dt1_1_2.Rows[i]["Z53"].ToString());
                        var Z54 = double.Parse(dt1_1_2.Rows[i]["Z54"].ToString());
                        var Z56 = double.Parse(dt1_1_2.Rows[i]["Z56"].ToString());
                        var Z57 = double.Parse(dt1_1_2.Rows[i]["Z57"].ToString());
                        var Z60 = double.Parse(dt1_1_2.Rows[i]["Z60"].ToString());
                        var Z61 = double.Parse(dt1_1_2.Rows[i]["Z61"].ToString());
                        var Z62 = double.Parse(dt1_1_2.Rows[i]["Z62"].ToString());
                        var Z63 = double.Parse(dt1_1_2.Rows[i]["Z63"].ToString());
                        var Z64 = double.Parse(dt1_1_2.Rows[i]["Z64"].ToString());
                        var Z65 = double.Parse(dt1_1_2.Rows[i]["Z65"].ToString());
                        var Z66 = double.Parse(dt1_1_2.Rows[i]["Z66"].ToString());
                        var Z68 = double.Parse(dt1_1_2.Rows[i]["Z68"].ToString());
                        var Z72 = double.Parse(dt1_1_2.Rows[i]["Z72"].ToString());
                        var Z84 = double.Parse(dt1_1_2.Rows[i]["Z84"].ToString());
                        var Z85 = double.Parse(dt1_1_2.Rows[i]["Z85"].ToString());

                        // This is the same 26-term sum used in all eight table passes. A change to
                        // the column list has to be repeated in every copy to keep the eight
                        // tables computed alike.
                        var z33 = Z34 + Z35 + Z36 + Z37 + Z38 + Z39 + Z40 + Z41 + Z43 + Z47 + Z48 + Z51 + Z52 + Z53 + Z54 + Z56 + Z57 + Z60 + Z61 + Z62 + Z63 + Z64 + Z65 + Z66 + Z68 + z69;

                        dt1_1_2.Rows[i]["Z33"] = z33;

                        var z02 = z03 + Z12 + z33 + Z72 + Z84;
                        dt1_1_2.Rows[i]["Z02"] = z02;

                        var z01 = z02 + Z85;
                        dt1_1_2.Rows[i]["Z01"] = z01;

                        break;
                    }
                }
                // lsjbdm starts empty in this method. So if the first 4B table has no "32" row,
                // AddZ3Rows receives the empty string rather than a 4A code.
                AddZ3Rows(ref dt1_1_2, lsjbdm);

                // The second plain 4B table, queried with "22".
                dt1_1_2 = DataSave["z4b_1_2$2"];

                for (int i = 0; i < dt1_1_2.Rows.Count; i++)
                {
                    if (dt1_1_2.Rows[i]["xuhao"].ToString() == "32")
                    {
                        lsjbdm = dt1_1_2.Rows[i]["lsjbdm"].ToString();
                        string z69sr = string.Empty;
                        z69sr = dt1_1_2.Rows[i]["z69"].ToString();
                        // The same two-term z69 adjustment as the $1 table, with "22" in both
                        // SelectJB calls.
                        dt1_1_2.Rows[i]["z69"] = double.Parse(z69sr) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);

                        var z69 = double.Parse(dt1_1_2.Rows[i]["z69"].ToString());
                        var z03 = double.Parse(dt1_1_2.Rows[i]["Z03"].ToString());
                        var Z12 = double.Parse(dt1_1_2.Rows[i]["Z12"].ToString());
                        var Z34 = double.Parse(dt1_1_2.Rows[i]["Z34"].ToString());
                        var Z35 = double.Parse(dt1_1_2.Rows[i]["Z35"].ToString());
                        var Z36 = double.Parse(dt1_1_2.Rows[i]["Z36"].ToString());
                        var Z37 = double.Parse(dt1_1_2.Rows[i]["Z37"].ToString());
                        var Z38 = double.Parse(dt1_1_2.Rows[i]["Z38"].ToString());
                        var Z39 = double.Parse(dt1_1_2.Rows[i]["Z39"].ToString());
                        var Z40 = double.Parse(dt1_1_2.Rows[i]["Z40"].ToString());
                        var Z41 = double.Parse(dt1_1_2.Rows[i]["Z41"].ToString());
                        var Z43 = double.Parse(dt1_1_2.Rows[i]["Z43"].ToString());
                        var Z47 = double.Parse(dt1_1_2.Rows[i]["Z47"].ToString());
                        var Z48 = double.Parse(dt1_1_2.Rows[i]["Z48"].ToString());
                        var Z50 = double.Parse(dt1_1_2.Rows[i]["Z50"].ToString());
                        var Z51 = double.Parse(dt1_1_2.Rows[i]["Z51"].ToString());
                        var Z52 = double.Parse(dt1_1_2.Rows[i]["Z52"].ToString());
                        var Z53 = double.Parse(dt1_1_2.Rows[i]["Z53"].ToString());
                        var Z54 = double.Parse(dt1_1_2.Rows[i]["Z54"].ToString());
                        var Z56 = double.Parse(dt1_1_2.Rows[i]["Z56"].ToString());
                        var Z57 = double.Parse(dt1_1_2.Rows[i]["Z57"].ToString());
                        var Z60 = double.Parse(dt1_1_2.Rows[i]["Z60"].ToString());
                        var Z61 = double.Parse(dt1_1_2.Rows[i]["Z61"].ToString());
                        var Z62 = double.Parse(dt1_1_2.Rows[i]["Z62"].ToString());
                        var Z63 = double.Parse(dt1_1_2.Rows[i]["Z63"].ToString());
                        var Z64 = double.Parse(dt1_1_2.Rows[i]["Z64"].ToString());
                        var Z65 = double.Parse(dt1_1_2.Rows[i]["Z65"].ToString());
                        var Z66 = double.Parse(dt1_1_2.Rows[i]["Z66"].ToString());
                        var Z68 = double.Parse(dt1_1_2.Rows[i]["Z68"].ToString());
                        var Z72 = double.Parse(dt1_1_2.Rows[i]["Z72"].ToString());
                        var Z84 = double.Parse(dt1_1_2.Rows[i]["Z84"].ToString());
                        var Z85 = double.Parse(dt1_1_2.Rows[i]["Z85"].ToString());

                        var z33 = Z34 + Z35 + Z36 + Z37 + Z38 + Z39 + Z40 + Z41 + Z43 + Z47 + Z48 + Z51 + Z52 + Z53 + Z54 + Z56 + Z57 + Z60 + Z61 + Z62 + Z63 + Z64 + Z65 + Z66 + Z68 + z69;

                        dt1_1_2.Rows[i]["Z33"] = z33;

                        var z02 = z03 + Z12 + z33 + Z72 + Z84;
                        dt1_1_2.Rows[i]["Z02"] = z02;

                        var z01 = z02 + Z85;
                        dt1_1_2.Rows[i]["Z01"] = z01;

                        break;
                    }
                }
                AddZ3Rows(ref dt1_1_2, lsjbdm);

                // The first 4B f table: marker "26", query code "12".
                dt1_1_2 = DataSave["z4b_1_2f$1"];

                for (int i = 0; i < dt1_1_2.Rows.Count; i++)
                {
                    if (dt1_1_2.Rows[i]["xuhao"].ToString() == "26")
                    {
                        lsjbdm = dt1_1_2.Rows[i]["lsjbdm"].ToString();
                        string z69CB = string.Empty;
                        z69CB = dt1_1_2.Rows[i]["z69"].ToString();
                        // Two queries with "12". Their result replaces the stored z69 before it is
                        // read back for the sums.
                        dt1_1_2.Rows[i]["z69"] = double.Parse(z69CB) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "12", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "12", Conn);

                        var z69 = double.Parse(dt1_1_2.Rows[i]["z69"].ToString());
                        var z03 = double.Parse(dt1_1_2.Rows[i]["Z03"].ToString());
                        var Z12 = double.Parse(dt1_1_2.Rows[i]["Z12"].ToString());
                        var Z34 = double.Parse(dt1_1_2.Rows[i]["Z34"].ToString());
                        var Z35 = double.Parse(dt1_1_2.Rows[i]["Z35"].ToString());
                        var Z36 = double.Parse(dt1_1_2.Rows[i]["Z36"].ToString());
                        var Z37 = double.Parse(dt1_1_2.Rows[i]["Z37"].ToString());
                        var Z38 = double.Parse(dt1_1_2.Rows[i]["Z38"].ToString());
                        var Z39 = double.Parse(dt1_1_2.Rows[i]["Z39"].ToString());
                        var Z40 = double.Parse(dt1_1_2.Rows[i]["Z40"].ToString());
                        var Z41 = double.Parse(dt1_1_2.Rows[i]["Z41"].ToString());
                        var Z43 = double.Parse(dt1_1_2.Rows[i]["Z43"].ToString());
                        var Z47 = double.Parse(dt1_1_2.Rows[i]["Z47"].ToString());
                        var Z48 = double.Parse(dt1_1_2.Rows[i]["Z48"].ToString());
                        var Z50 = double.Parse(dt1_1_2.Rows[i]["Z50"].ToString());
                        var Z51 = double.Parse(dt1_1_2.Rows[i]["Z51"].ToString());
                        var Z52 = double.Parse(dt1_1_2.Rows[i]["Z52"].ToString());
                        var Z53 = double.Parse(dt1_1_2.Rows[i]["Z53"].ToString());
                        var Z54 = double.Parse(dt1_1_2.Rows[i]["Z54"].ToString());
                        var Z56 = double.Parse(dt1_1_2.Rows[i]["Z56"].ToString());
                        var Z57 = double.Parse(dt1_1_2.Rows[i]["Z57"].ToString());
                        var Z60 = double.Parse(dt1_1_2.Rows[i]["Z60"].ToString());
                        var Z61 = double.Parse(dt1_1_2.Rows[i]["Z61"].ToString());
                        var Z62 = double.Parse(dt1_1_2.Rows[i]["Z62"].ToString());
                        var Z63 = double.Parse(dt1_1_2.Rows[i]["Z63"].ToString());
                        var Z64 = double.Parse(dt1_1_2.Rows[i]["Z64"].ToString());
                        var Z65 = double.Parse(dt1_1_2.Rows[i]["Z65"].ToString());
                        var Z66 = double.Parse(dt1_1_2.Rows[i]["Z66"].ToString());
                        var Z68 = double.Parse(dt1_1_2.Rows[i]["Z68"].ToString());
                        var Z72 = double.Parse(dt1_1_2.Rows[i]["Z72"].ToString());
                        var Z84 = double.Parse(dt1_1_2.Rows[i]["Z84"].ToString());
                        var Z85 = double.Parse(dt1_1_2.Rows[i]["Z85"].ToString());

                        var z33 = Z34 + Z35 + Z36 + Z37 + Z38 + Z39 + Z40 + Z41 + Z43 + Z47 + Z48 + Z51 + Z52 + Z53 + Z54 + Z56 + Z57 + Z60 + Z61 + Z62 + Z63 + Z64 + Z65 + Z66 + Z68 + z69;

                        dt1_1_2.Rows[i]["Z33"] = z33;

                        var z02 = z03 + Z12 + z33 + Z72 + Z84;
                        dt1_1_2.Rows[i]["Z02"] = z02;

                        var z01 = z02 + Z85;
                        dt1_1_2.Rows[i]["Z01"] = z01;
                        break;
                    }
                }
                // Handed to AddZ3FRows, matching the f in the table's key.
                AddZ3FRows(ref dt1_1_2, lsjbdm);

                // The last table of the pass: marker "26", query code "22".
                dt1_1_2 = DataSave["z4b_1_2f$2"];

                for (int i = 0; i < dt1_1_2.Rows.Count; i++)
                {
                    if (dt1_1_2.Rows[i]["xuhao"].ToString() == "26")
                    {
                        lsjbdm = dt1_1_2.Rows[i]["lsjbdm"].ToString();
                        string z69CB = string.Empty;
                        z69CB = dt1_1_2.Rows[i]["z69"].ToString();
                        // Two queries with "22", with the same plus and minus signs as in the
                        // other 4B tables.
                        dt1_1_2.Rows[i]["z69"] = double.Parse(z69CB) + dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_3_1_var), "22", Conn) - dalzb.SelectJB(DQDM, GetDataColumnNameByVariable(var_jb1_4_1_var), "22", Conn);

                        var z69 = double.Parse(dt1_1_2.Rows[i]["z69"].ToString());
                        var z03 = double.Parse(dt1_1_2.Rows[i]["Z03"].ToString());
                        var Z12 = double.Parse(dt1_1_2.Rows[i]["Z12"].ToString());
                        var Z34 = double.Parse(dt1_1_2.Rows[i]["Z34"].ToString());
                        var Z35 = double.Parse(dt1_1_2.Rows[i]["Z35"].ToString());
                        var Z36 = double.Parse(dt1_1_2.Rows[i]["Z36"].ToString());
                        var Z37 = double.Parse(dt1_1_2.Rows[i]["Z37"].ToString());
                        var Z38 = double.Parse(dt1_1_2.Rows[i]["Z38"].ToString());
                        var Z39 = double.Parse(dt1_1_2.Rows[i]["Z39"].ToString());
                        var Z40 = double.Parse(dt1_1_2.Rows[i]["Z40"].ToString());
                        var Z41 = double.Parse(dt1_1_2.Rows[i]["Z41"].ToString());
                        var Z43 = double.Parse(dt1_1_2.Rows[i]["Z43"].ToString());
                        var Z47 = double.Parse(dt1_1_2.Rows[i]["Z47"].ToString());
                        var Z48 = double.Parse(dt1_1_2.Rows[i]["Z48"].ToString());
                        var Z50 = double.Parse(dt1_1_2.Rows[i]["Z50"].ToString());
                        var Z51 = double.Parse(dt1_1_2.Rows[i]["Z51"].ToString());
                        var Z52 = double.Parse(dt1_1_2.Rows[i]["Z52"].ToString());
                        var Z53 = double.Parse(dt1_1_2.Rows[i]["Z53"].ToString());
                        var Z54 = double.Parse(dt1_1_2.Rows[i]["Z54"].ToString());
                        var Z56 = double.Parse(dt1_1_2.Rows[i]["Z56"].ToString());
                        var Z57 = double.Parse(dt1_1_2.Rows[i]["Z57"].ToString());
                        var Z60 = double.Parse(dt1_1_2.Rows[i]["Z60"].ToString());
                        var Z61 = double.Parse(dt1_1_2.Rows[i]["Z61"].ToString());
                        var Z62 = double.Parse(dt1_1_2.Rows[i]["Z62"].ToString());
                        var Z63 = double.Parse(dt1_1_2.Rows[i]["Z63"].ToString());
                        var Z64 = double.Parse(dt1_1_2.Rows[i]["Z64"].ToString());
                        var Z65 = double.Parse(dt1_1_2.Rows[i]["Z65"].ToString());
                        var Z66 = double.Parse(dt1_1_2.Rows[i]["Z66"].ToString());
                        var Z68 = double.Parse(dt1_1_2.Rows[i]["Z68"].ToString());
                        var Z72 = double.Parse(dt1_1_2.Rows[i]["Z72"].ToString());
                        var Z84 = double.Parse(dt1_1_2.Rows[i]["Z84"].ToString());
                        var Z85 = double.Parse(dt1_1_2.Rows[i]["Z85"].ToString());

                        var z33 = Z34 + Z35 + Z36 + Z37 + Z38 + Z39 + Z40 + Z41 + Z43 + Z47 + Z48 + Z51 + Z52 + Z53 + Z54 + Z56 + Z57 + Z60 + Z61 + Z62 + Z63 + Z64 + Z65 + Z66 + Z68 + z69;

                        dt1_1_2.Rows[i]["Z33"] = z33;

                        var z02 = z03 + Z12 + z33 + Z72 + Z84;
                        dt1_1_2.Rows[i]["Z02"] = z02;

                        var z01 = z02 + Z85;
                        dt1_1_2.Rows[i]["Z01"] = z01;
                        break;
                    }
                }
                // Nothing is returned. The method's effects are the cell edits on the DataSave
                // tables, the database reads, and whatever AddZ3Rows and AddZ3FRows do with the
                // tables they receive.
                AddZ3FRows(ref dt1_1_2, lsjbdm);
            }
        }

        #endregion
    }
}
