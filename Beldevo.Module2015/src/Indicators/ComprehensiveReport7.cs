/*
 * Builds the seven detail tables z7_1 to z7_7 for the indicator set coded "z7", one DataTable
 * each, filled from two source tables read through ZbDataAccess. The constructor registers each
 * table in ZbbuildinfoZ with a level code and a relation code. GetZBData walks those entries: it
 * asks the base class for an empty table through CreateTable, lets CreateDataZ fill it, and stores
 * the result in DataSave. CreateDataZ queries the j1_2 and j1_3 sources by region, a fixed
 * category code and the entry's relation code. It emits one row per j1_2 row, copies columns from
 * the j1_3 row with the same dwdm, and then derives the subtotal columns. Tables z7_1 to z7_4 and
 * z7_5 to z7_7 use two layouts whose z-columns are shifted by one against each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Beldevo.Module2015.Indicators
{
    /// <summary>
    /// 综7表业务规则
    /// </summary>
    public class ComprehensiveReport7 : ZBBase
    {
        #region 构造函数
        /// <summary>
        /// 综7表构造函数
        /// </summary>
        public ComprehensiveReport7(string dqdm,string dqmc,int levelnumber, int znum, int znumf, string tablename, string tablenamef) 
            : base(dqdm, dqmc,levelnumber,znum, znumf, tablename, tablenamef)
        {
            #region 构建中长期偿债计算本级

            // Sets the code of the whole indicator group; the seven detail tables registered below
            // all carry this code as their name prefix.
            this.IndicatorCode = "z7";
            // The dictionary is rebuilt here, so a ZbbuildinfoZ from the base class is replaced,
            // not extended. Each key joins a table name and its level text with '$', for example
            // "z7_1$1". Dictionary.Add throws on a repeated key, so each name/level pair can be
            // registered only once.
            ZbbuildinfoZ = new Dictionary<string, ZBInfodetial>();
            // The first argument is the detail table name that CreateDataZ later tests to pick a
            // layout. The second is the level text that also appears in the key. The third is the
            // ZBBase relation code, which is used as a query filter for this table. The last
            // argument is true for all seven entries.
            ZbbuildinfoZ.Add( "z7_1$1", new ZBInfodetial("z7_1", "1", ZBBase.lsgxdm11,  true) );
            ZbbuildinfoZ.Add( "z7_2$2", new ZBInfodetial("z7_2", "2", ZBBase.lsgxdm21,  true) );
            // z7_3/z7_4 and z7_5/z7_6 repeat the level "1"/"2" pairing of z7_1/z7_2, each pair
            // with its own relation codes (lsgxdm12/22 and lsgxdm14/24).
            ZbbuildinfoZ.Add( "z7_3$1", new ZBInfodetial("z7_3", "1", ZBBase.lsgxdm12,  true));
            ZbbuildinfoZ.Add( "z7_4$2", new ZBInfodetial("z7_4", "2", ZBBase.lsgxdm22,  true));
            ZbbuildinfoZ.Add( "z7_5$1", new ZBInfodetial("z7_5", "1", ZBBase.lsgxdm14,  true));
            ZbbuildinfoZ.Add( "z7_6$2", new ZBInfodetial("z7_6", "2", ZBBase.lsgxdm24,  true));
            // z7_7 is the only table without a level-"1" partner. It uses lsgxdm25 and is filled
            // by the second layout in CreateDataZ, together with z7_5 and z7_6.
            ZbbuildinfoZ.Add("z7_7$2", new ZBInfodetial("z7_7", "2", ZBBase.lsgxdm25, true));
            #endregion
        }
        #endregion

        #region 校验数据封装到表对应数据集合
        /// <summary>
        /// Fills DataSave with one populated table per ZbbuildinfoZ entry and reports success as a
        /// bool, not by throwing. Every exception raised inside the loop is logged and turned into
        /// false, including those raised by CreateDataZ's queries and row building.
        /// </summary>
        public override bool GetZBData()
        {
            // Stays false unless the loop completes, so a partial run never reports success
            // through the normal exit.
            bool expFlag = false;
            try
            {
                // A new dictionary on every call discards tables from an earlier run instead of
                // merging with them. If two entries produce the same key, Add throws, and the
                // catch below returns false.
                DataSave = new Dictionary<string, DataTable>();
                foreach (string tn in ZbbuildinfoZ.Keys)
                {
                    DataTable detailDt = null;
                    // CreateTable is given the table name and IndicatorCount and supplies detailDt
                    // through the out parameter. When it fails, the method returns false at once,
                    // and DataSave keeps only the tables added before this entry.
                    if (!CreateTable(ZbbuildinfoZ[tn].Tablenamedetial, IndicatorCount, out detailDt))
                        return false;

                    // detailDt is passed by ref and filled in place. The entry's level code
                    // becomes the lsjbdm value of every row, and its relation code filters both
                    // source queries.
                    if (!CreateDataZ(ZbbuildinfoZ[tn].Tablenamedetial, ZbbuildinfoZ[tn].LevelCode, ZbbuildinfoZ[tn].RelationCode, IndicatorCount, ref detailDt))
                        return true;

                    // Guards against a fill that left the table reference null, so DataSave never
                    // holds a null table.
                    if (detailDt == null)
                        return false;

                    // The stored key joins the entry's Tablenamedetial and LevelCode with the '$'
                    // character. Appending a char to a string yields a string, so z7_1 at level
                    // "1" is stored as "z7_1$1".
                    DataSave.Add(ZbbuildinfoZ[tn].Tablenamedetial + '$' + ZbbuildinfoZ[tn].LevelCode, detailDt);
                }

                // Reached only after every entry has been created, filled and stored.
                expFlag = true;
            }
            catch (Exception ex)
            {
                // Logs the exception together with the message text, so the caller sees only false
                // while the cause stays in the log.
                log.Error("获取综7表数据出现错误", ex);
                expFlag = false;
            }
            // True only when the loop ran to its end without an exception.
            return expFlag;
        }
        #endregion

        #region 组成本表对应的数据集合
        /// <summary>
        /// 组本表数据
        /// </summary>
        /// <param name="name">表名</param>
        /// <param name="lsjbdm">历史级别代码</param>
        /// <param name="Lsgxdm">历史关系代码</param>
        /// <param name="number">本表的列数</param>
        /// <param name="dt">数据表</param>
        /// <returns></returns>
        private bool CreateDataZ(string name, string lsjbdm, string Lsgxdm, int number, ref DataTable dt)
        {
            //若当前单位为国家级，则不检查
            if (this.RegionCode == "00") return true;
            // First layout for z7_1 to z7_4. Names outside both branches fall through to the final
            // return with no rows added to dt.
            if ( name == "z7_1" || name == "z7_2" || name == "z7_3" || name == "z7_4")
            {
                // Lists the 28 j1_2 columns to fetch: items 3 to 16, 18 to 24, 26 and 28 to 33.
                // Item 17 and item 27 are not read in this layout.
                List<string> fieldsList1 = new List<string>();
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_3_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_4_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_5_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_6_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_7_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_8_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_9_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_10_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_11_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_12_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_13_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_14_1_var));
                // The names come from GetDataColumnNameByVariable, and the same calls are repeated
                // in the SetRow lines below, so a column added here must also be mapped there to
                // reach the output.
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_15_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_16_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_18_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_19_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_20_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_21_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_22_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_23_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_24_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_26_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_28_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_29_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_30_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_31_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_32_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_33_1_var));

                // Fetches the j1_2 rows for this region under category xxlbdm11 and the entry's
                // relation code, keeping only the listed columns. The result goes into an
                // inherited field, so it replaces whatever an earlier table's fill left there.
                j1_2table_nodj = this.ZbDataAccess.SelectData_bydwdm(this.RegionCode, ZBBase.xxlbdm11, Lsgxdm, j1_2_name, fieldsList1, this.Conn);

                // The column list is not used after the query, so it is cleared once the call
                // returns.
                fieldsList1.Clear();

                // Nine j1_3 columns: item 2, items 30 and 63 (which are later summed into one
                // output column), and items 73 to 78.
                List<string> fieldsList2 = new List<string>();
                fieldsList2.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_2_1_var));
                fieldsList2.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_30_1_var));
                fieldsList2.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_63_1_var));
                fieldsList2.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_73_1_var));
                fieldsList2.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_74_1_var));
                fieldsList2.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_75_1_var));
                fieldsList2.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_76_1_var));
                fieldsList2.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_77_1_var));
                fieldsList2.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_78_1_var));

                // Uses the same region, category and relation filters as the j1_2 query, so both
                // tables describe the same set of units and can be joined on dwdm.
                j1_3table_nodj = this.ZbDataAccess.SelectData_bydwdm(this.RegionCode, ZBBase.xxlbdm11, Lsgxdm, j1_3_name, fieldsList2, this.Conn);

                fieldsList2.Clear();

                // The outer test passes when either source has rows. Rows are only emitted by
                // looping over j1_2, though, so a result where only j1_3 has rows adds nothing to
                // dt.
                if ((j1_2table_nodj != null && j1_2table_nodj.Rows.Count > 0) || (j1_3table_nodj != null && j1_3table_nodj.Rows.Count > 0))
                {
                    // The sequence number starts at 1 on every call, so each detail table numbers
                    // its rows 1, 2, 3 and so on on its own.
                    int xh = 1;

                    if (j1_2table_nodj != null && j1_2table_nodj.Rows.Count > 0)
                    {

                        for (int i = 0; i < j1_2table_nodj.Rows.Count; i++)
                        {
                            // NewRow gives a row with dt's schema that stays detached until it is
                            // added at the end of the loop body. Skipped or thrown iterations
                            // therefore leave no partial row in dt.
                            DataRow newRow = dt.NewRow();
                            newRow["xuhao"] = xh;//序号
                            xh++;
                            // Region and unit codes are copied from the source row. The unit code
                            // in xxdm is also the join key used to find the matching j1_3 row.
                            string dqdm = j1_2table_nodj.Rows[i]["dqdm"].ToString(); //地区代码
                            newRow["dqdm"] = dqdm;
                            // Every row gets the level code of the table being filled, not a value
                            // from the source data.
                            newRow["lsjbdm"] = lsjbdm;
                            newRow["xxdm"] = j1_2table_nodj.Rows[i]["dwdm"];


                            // SetRow copies one source column into one z-column. z03 to z16 take
                            // j1_2 items 3 to 16 in step.
                            SetRow(newRow, "z03", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_3_1_var));
                            SetRow(newRow, "z04", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_4_1_var));
                            SetRow(newRow, "z05", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_5_1_var));
                            SetRow(newRow, "z06", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_6_1_var));
                            SetRow(newRow, "z07", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_7_1_var));
                            SetRow(newRow, "z08", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_8_1_var));
                            SetRow(newRow, "z09", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_9_1_var));
                            SetRow(newRow, "z10", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_10_1_var));
                            SetRow(newRow, "z11", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_11_1_var));
                            SetRow(newRow, "z12", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_12_1_var));
                            SetRow(newRow, "z13", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_13_1_var));
                            SetRow(newRow, "z14", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_14_1_var));
                            SetRow(newRow, "z15", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_15_1_var));
                            SetRow(newRow, "z16", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_16_1_var));
                            // From here on the mapping shifts: z17 to z23 take items 18 to 24,
                            // because item 17 is not read.
                            SetRow(newRow, "z17", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_18_1_var));
                            SetRow(newRow, "z18", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_19_1_var));
                            SetRow(newRow, "z19", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_20_1_var));
                            SetRow(newRow, "z20", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_21_1_var));
                            SetRow(newRow, "z21", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_22_1_var));
                            SetRow(newRow, "z22", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_23_1_var));
                            SetRow(newRow, "z23", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_24_1_var));
                            // z24 takes item 26, and z25 is left for the derived subtotal below.
                            SetRow(newRow, "z24", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_26_1_var));
                            // z34 to z39 take j1_2 items 28 to 33. Columns z26 to z33 in between
                            // are reserved for j1_3 values.
                            SetRow(newRow, "z34", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_28_1_var));
                            SetRow(newRow, "z35", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_29_1_var));
                            SetRow(newRow, "z36", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_30_1_var));
                            SetRow(newRow, "z37", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_31_1_var));
                            SetRow(newRow, "z38", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_32_1_var));
                            SetRow(newRow, "z39", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_33_1_var));

                            // Builds a DataTable.Select filter on dwdm and doubles single quotes
                            // so the value stays one literal. A unit code O'K becomes dwdm='O''K'.
                            string express = string.Format(" dwdm='{0}' ", newRow["xxdm"].ToString().Replace("'", "''"));
                            // Select returns every j1_3 row whose dwdm matches. When j1_3 came
                            // back null, dataRows stays null and the j1_3 columns of this row are
                            // left unset.
                            DataRow[] dataRows = j1_3table_nodj != null ? j1_3table_nodj.Select(express) : null;

                            // Only the first match is used. Extra j1_3 rows with the same dwdm are
                            // ignored, and with no match z26 to z33 stay unset.
                            if (dataRows != null && dataRows.Length > 0)
                            {
                                // z26 takes j1_3 item 2.
                                SetRow(newRow, "z26", dataRows[0], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_2_1_var));

                                // Two detached scratch rows of dt receive items 30 and 63 through
                                // the same SetRow handling as a real z27 cell. They are never
                                // added to dt and exist only to read the two values back as
                                // doubles.
                                DataRow temRow1 = dt.NewRow();
                                SetRow(temRow1, "z27", dataRows[0], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_30_1_var));

                                DataRow temRow2 = dt.NewRow();
                                SetRow(temRow2, "z27", dataRows[0], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_63_1_var));

                                // z27 is the sum of the two scratch values. For example, item 30 =
                                // 3 and item 63 = 4 give z27 = 7.
                                newRow["z27"] = Convert.ToDouble(temRow1["z27"]) + Convert.ToDouble(temRow2["z27"]);

                                // z28 to z33 take j1_3 items 73 to 78 in order.
                                SetRow(newRow, "z28", dataRows[0], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_73_1_var));
                                SetRow(newRow, "z29", dataRows[0], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_74_1_var));
                                SetRow(newRow, "z30", dataRows[0], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_75_1_var));
                                SetRow(newRow, "z31", dataRows[0], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_76_1_var));
                                SetRow(newRow, "z32", dataRows[0], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_77_1_var));
                                SetRow(newRow, "z33", dataRows[0], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_78_1_var));
                            }

                            //z02 =  SUM(z03:z08)
                            {
                                // Only non-null cells among z03 to z08 are collected. With z03 =
                                // 10, z05 = 5 and the others null, the list is [10, 5], and
                                // ColumnsPlusResult gives the total that the heading describes.
                                List<double> datalist = new List<double>();
                                if (!newRow.IsNull("z03"))
                                {
                                    datalist.Add(GetDouble(newRow["z03"]));
                                }
                                if (!newRow.IsNull("z04"))
                                {
                                    datalist.Add(GetDouble(newRow["z04"]));
                                }
                                if (!newRow.IsNull("z05"))
                                {
                                    datalist.Add(GetDouble(newRow["z05"]));
                                }
                                if (!newRow.IsNull("z06"))
                                {
                                    datalist.Add(GetDouble(newRow["z06"]));
                                }
                                if (!newRow.IsNull("z07"))
                                {
                                    datalist.Add(GetDouble(newRow["z07"]));
                                }
                                if (!newRow.IsNull("z08"))
                                {
                                    datalist.Add(GetDouble(newRow["z08"]));
                                }
                                // When all six source cells are null, the list is empty and z02 is
                                // left unset rather than written as zero.
                                if (datalist.Count > 0)
                                {
                                    newRow["z02"] = ColumnsPlusResult(datalist);
                                }
                            }
                            {
                                // Must run after the z02 block, because it reads the z02 just
                                // derived. If z02 was left null, z01 is built from the other
                                // columns alone.
                                List<double> datalist = new List<double>();
                                if (!newRow.IsNull("z02"))
                                {
                                    datalist.Add(GetDouble(newRow["z02"]));
                                }
                                if (!newRow.IsNull("z09"))
                                {
                                    datalist.Add(GetDouble(newRow["z09"]));
                                }
                                // The z01 inputs skip z10, z12 to z14 and z16. Only z02, z09, z11,
                                // z15 and z17 to z20 contribute.
                                if (!newRow.IsNull("z11"))
                                {
                                    datalist.Add(GetDouble(newRow["z11"]));
                                }
                                if (!newRow.IsNull("z15"))
                                {
                                    datalist.Add(GetDouble(newRow["z15"]));
                                }
                                if (!newRow.IsNull("z17"))
                                {
                                    datalist.Add(GetDouble(newRow["z17"]));
                                }
                                if (!newRow.IsNull("z18"))
                                {
                                    datalist.Add(GetDouble(newRow["z18"]));
                                }
                                if (!newRow.IsNull("z19"))
                                {
                                    datalist.Add(GetDouble(newRow["z19"]));
                                }
                                if (!newRow.IsNull("z20"))
                                {
                                    datalist.Add(GetDouble(newRow["z20"]));
                                }

                                // As with z02, z01 is written only when at least one input is
                                // present.
                                if (datalist.Count > 0)
                                {
                                    newRow["z01"] = ColumnsPlusResult(datalist);
                                }
                            }

                            {
                                // z25 combines z26 and z29 to z32. z27, z28 and z33 are left out,
                                // so a row with no j1_3 match and a null z26 leaves z25 unset.
                                List<double> datalist = new List<double>();

                                if (!newRow.IsNull("z26"))
                                {
                                    datalist.Add(GetDouble(newRow["z26"]));
                                }
                                if (!newRow.IsNull("z29"))
                                {
                                    datalist.Add(GetDouble(newRow["z29"]));
                                }
                                if (!newRow.IsNull("z30"))
                                {
                                    datalist.Add(GetDouble(newRow["z30"]));
                                }
                                if (!newRow.IsNull("z31"))
                                {
                                    datalist.Add(GetDouble(newRow["z31"]));
                                }
                                if (!newRow.IsNull("z32"))
                                {
                                    datalist.Add(GetDouble(newRow["z32"]));
                                }
                                if (datalist.Count > 0)
                                {
                                    // z25 is filled here because this layout reads no j1_2 column
                                    // into it.
                                    newRow["z25"] = ColumnsPlusResult(datalist);
                                }
                            }
                            // 补足所有列
                            CompleteRow(newRow, IndicatorCount);
                            // The row joins dt only after all copies and derived cells are in
                            // place.
                            dt.Rows.Add(newRow);
                        }
                    }
                }
            }
            else if (name == "z7_5" || name == "z7_6" || name =="z7_7")
            {

                #region z7_5表获取数据

                // The second layout, for z7_5 to z7_7, also reads 28 j1_2 columns. Compared with
                // the first layout it adds item 27 and drops item 32.
                List<string> fieldsList1 = new List<string>();
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_3_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_4_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_5_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_6_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_7_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_8_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_9_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_10_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_11_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_12_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_13_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_14_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_15_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_16_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_18_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_19_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_20_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_21_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_22_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_23_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_24_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_26_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_27_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_28_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_29_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_30_1_var));
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_31_1_var));
                // Item 32 is skipped, so the last j1_2 column read here is item 33.
                fieldsList1.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_33_1_var));

                // Writes the same inherited field as the first layout, now filtered by this
                // table's relation code.
                j1_2table_nodj = this.ZbDataAccess.SelectData_bydwdm(this.RegionCode, ZBBase.xxlbdm11, Lsgxdm, j1_2_name, fieldsList1, this.Conn);

                fieldsList1.Clear();

                // The j1_3 column set is identical to the first layout's, but each value lands one
                // z-column further right.
                List<string> fieldsList2 = new List<string>();
                fieldsList2.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_2_1_var));
                fieldsList2.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_30_1_var));
                fieldsList2.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_63_1_var));
                fieldsList2.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_73_1_var));
                fieldsList2.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_74_1_var));
                fieldsList2.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_75_1_var));
                fieldsList2.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_76_1_var));
                fieldsList2.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_77_1_var));
                fieldsList2.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_78_1_var));

                // Uses the same filters as the j1_2 query above so both results cover the same
                // units and can be joined on dwdm.
                j1_3table_nodj = this.ZbDataAccess.SelectData_bydwdm(this.RegionCode, ZBBase.xxlbdm11, Lsgxdm, j1_3_name, fieldsList2, this.Conn);

                fieldsList2.Clear();

                // As in the first layout, rows are produced only from j1_2. A j1_3-only result
                // leaves dt empty.
                if ((j1_2table_nodj != null && j1_2table_nodj.Rows.Count > 0) || (j1_3table_nodj != null && j1_3table_nodj.Rows.Count > 0))
                {
                    // Numbering restarts at 1 for this table.
                    int xh = 1;

                    if (j1_2table_nodj != null && j1_2table_nodj.Rows.Count > 0)
                    {

                        for (int i = 0; i < j1_2table_nodj.Rows.Count; i++)
                        {
                            // The row stays detached until it is added at the end of the loop
                            // body.
                            DataRow newRow = dt.NewRow();
                            newRow["xuhao"] = xh;//序号
                            xh++;
                            string dqdm = j1_2table_nodj.Rows[i]["dqdm"].ToString(); //地区代码
                            newRow["dqdm"] = dqdm;
                            newRow["lsjbdm"] = lsjbdm;
                            // The unit code doubles as the key for the j1_3 lookup below.
                            newRow["xxdm"] = j1_2table_nodj.Rows[i]["dwdm"];


                            // z03 to z16 map to items 3 to 16 exactly as in the first layout.
                            SetRow(newRow, "z03", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_3_1_var));
                            SetRow(newRow, "z04", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_4_1_var));
                            SetRow(newRow, "z05", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_5_1_var));
                            SetRow(newRow, "z06", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_6_1_var));
                            SetRow(newRow, "z07", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_7_1_var));
                            SetRow(newRow, "z08", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_8_1_var));
                            SetRow(newRow, "z09", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_9_1_var));
                            SetRow(newRow, "z10", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_10_1_var));
                            SetRow(newRow, "z11", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_11_1_var));
                            SetRow(newRow, "z12", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_12_1_var));
                            SetRow(newRow, "z13", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_13_1_var));
                            SetRow(newRow, "z14", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_14_1_var));
                            SetRow(newRow, "z15", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_15_1_var));
                            SetRow(newRow, "z16", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_16_1_var));
                            // Same shift as the first layout: z17 to z23 take items 18 to 24.
                            SetRow(newRow, "z17", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_18_1_var));
                            SetRow(newRow, "z18", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_19_1_var));
                            SetRow(newRow, "z19", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_20_1_var));
                            SetRow(newRow, "z20", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_21_1_var));
                            SetRow(newRow, "z21", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_22_1_var));
                            SetRow(newRow, "z22", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_23_1_var));
                            SetRow(newRow, "z23", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_24_1_var));
                            SetRow(newRow, "z24", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_26_1_var));
                            // Unlike the first layout, z25 is a copied value here (item 27), and
                            // it feeds z01 below instead of being derived.
                            SetRow(newRow, "z25", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_27_1_var));
                            // z35 to z38 take items 28 to 31 and z39 takes item 33, so z34 is free
                            // for the last j1_3 value.
                            SetRow(newRow, "z35", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_28_1_var));
                            SetRow(newRow, "z36", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_29_1_var));
                            SetRow(newRow, "z37", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_30_1_var));
                            SetRow(newRow, "z38", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_31_1_var));
                            SetRow(newRow, "z39", j1_2table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_2_33_1_var));

                            // Same quoted dwdm filter as the first layout. A code O'K is matched
                            // as 'O''K'.
                            string express = string.Format(" dwdm='{0}' ", newRow["xxdm"].ToString().Replace("'", "''"));
                            DataRow[] dataRows = j1_3table_nodj != null ? j1_3table_nodj.Select(express) : null;

                            // Only the first matching j1_3 row is used. Without a match, z27 to
                            // z34 remain unset.
                            if (dataRows != null && dataRows.Length > 0)
                            {
                                // Item 2 goes to z27 here instead of z26.
                                SetRow(newRow, "z27", dataRows[0], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_2_1_var));

                                // The scratch rows again borrow SetRow's handling for the z28
                                // column and are never added to dt.
                                DataRow temRow1 = dt.NewRow();
                                SetRow(temRow1, "z28", dataRows[0], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_30_1_var));

                                DataRow temRow2 = dt.NewRow();
                                SetRow(temRow2, "z28", dataRows[0], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_63_1_var));

                                // z28 holds item 30 plus item 63. For example, 2.5 and 1.5 give 4.
                                newRow["z28"] = Convert.ToDouble(temRow1["z28"]) + Convert.ToDouble(temRow2["z28"]);

                                // z29 to z34 take j1_3 items 73 to 78.
                                SetRow(newRow, "z29", dataRows[0], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_73_1_var));
                                SetRow(newRow, "z30", dataRows[0], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_74_1_var));
                                SetRow(newRow, "z31", dataRows[0], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_75_1_var));
                                SetRow(newRow, "z32", dataRows[0], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_76_1_var));
                                SetRow(newRow, "z33", dataRows[0], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_77_1_var));
                                SetRow(newRow, "z34", dataRows[0], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j1_3_78_1_var));
                            }

                            //z02 =  SUM(z03:z08)
                            {
                                // Same z02 rule as the first layout: the non-null cells of z03 to
                                // z08 are combined, and z02 is left unset when all six are null.
                                List<double> datalist = new List<double>();
                                if (!newRow.IsNull("z03"))
                                {
                                    datalist.Add(GetDouble(newRow["z03"]));
                                }
                                if (!newRow.IsNull("z04"))
                                {
                                    datalist.Add(GetDouble(newRow["z04"]));
                                }
                                if (!newRow.IsNull("z05"))
                                {
                                    datalist.Add(GetDouble(newRow["z05"]));
                                }
                                if (!newRow.IsNull("z06"))
                                {
                                    datalist.Add(GetDouble(newRow["z06"]));
                                }
                                if (!newRow.IsNull("z07"))
                                {
                                    datalist.Add(GetDouble(newRow["z07"]));
                                }
                                if (!newRow.IsNull("z08"))
                                {
                                    datalist.Add(GetDouble(newRow["z08"]));
                                }
                                if (datalist.Count > 0)
                                {
                                    newRow["z02"] = ColumnsPlusResult(datalist);
                                }
                            }
                            {
                                // Must follow the z02 block. It uses the same inputs as the first
                                // layout's z01, plus z25.
                                List<double> datalist = new List<double>();
                                if (!newRow.IsNull("z02"))
                                {
                                    datalist.Add(GetDouble(newRow["z02"]));
                                }
                                if (!newRow.IsNull("z09"))
                                {
                                    datalist.Add(GetDouble(newRow["z09"]));
                                }
                                if (!newRow.IsNull("z11"))
                                {
                                    datalist.Add(GetDouble(newRow["z11"]));
                                }
                                if (!newRow.IsNull("z15"))
                                {
                                    datalist.Add(GetDouble(newRow["z15"]));
                                }
                                if (!newRow.IsNull("z17"))
                                {
                                    datalist.Add(GetDouble(newRow["z17"]));
                                }
                                if (!newRow.IsNull("z18"))
                                {
                                    datalist.Add(GetDouble(newRow["z18"]));
                                }
                                if (!newRow.IsNull("z19"))
                                {
                                    datalist.Add(GetDouble(newRow["z19"]));
                                }
                                if (!newRow.IsNull("z20"))
                                {
                                    datalist.Add(GetDouble(newRow["z20"]));
                                }
                                // The copied item 27 in z25 is part of z01 only in this layout.
                                if (!newRow.IsNull("z25"))
                                {
                                    datalist.Add(GetDouble(newRow["z25"]));
                                }

                                // z01 is written when at least one of its nine inputs is non-null.
                                if (datalist.Count > 0)
                                {
                                    newRow["z01"] = ColumnsPlusResult(datalist);
                                }
                            }

                            {
                                // z26 collects z27 and z30 to z33, which are the shifted
                                // counterparts of the first layout's z26 and z29 to z32. z28 and
                                // z34 stay outside it.
                                List<double> datalist = new List<double>();
                                if (!newRow.IsNull("z27"))
                                {
                                    datalist.Add(GetDouble(newRow["z27"]));
                                }
                                if (!newRow.IsNull("z30"))
                                {
                                    datalist.Add(GetDouble(newRow["z30"]));
                                }
                                if (!newRow.IsNull("z31"))
                                {
                                    datalist.Add(GetDouble(newRow["z31"]));
                                }
                                if (!newRow.IsNull("z32"))
                                {
                                    datalist.Add(GetDouble(newRow["z32"]));
                                }
                                if (!newRow.IsNull("z33"))
                                {
                                    datalist.Add(GetDouble(newRow["z33"]));
                                }
                                if (datalist.Count > 0)
                                {
                                    // With no j1_3 match, all inputs are null and z26 is left
                                    // unset.
                                    newRow["z26"] = ColumnsPlusResult(datalist);
                                }
                            }
                            // 补足所有列
                            CompleteRow(newRow, IndicatorCount);
                            // Added only after the copies and the z02, z01 and z26 derivations are
                            // complete.
                            dt.Rows.Add(newRow);
                        }
                    }
                }
                #endregion
            }
            // Reached by both layouts and by names that match neither, so dt may come back with no
            // new rows.
            return true;
        }
        #endregion
    }
}
