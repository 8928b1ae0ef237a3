/*
 * Builds an analysis table for one region code by combining the previous year's data from the base
 * class with current-year values from two queries. It then stores the table in the base DataSave
 * under Tablename + "$empty". GetFXBData is the entry point: it prepares one or three rows,
 * chooses a fetch method by LevelNumber, and the fetch methods branch again on xzhz and on the
 * shape of DQDM or DQDM_list[0]. Most fetch methods join one single-line aggregate from a var_z*
 * source with var_z1_var rows filtered to xuhao "2" and "4". They write f02 and f05 as percentages
 * and f08 and f11 as values scaled by 0.001, all rounded to two places, with -999999.0 written in
 * the listed empty, zero or negative cases. A false or an exception from any step makes GetFXBData
 * return false before the table is saved.
 */
using System;
using System.Collections.Generic;
using System.Data;
namespace Beldevo.Year_2017_Rep.View.fxbsc
{
    /// <summary>
    /// Subclass of FXBBase. This class supplies the current-year fetch (GetFXBData) and the
    /// derived-field step (GetDataInTable). Table creation, loading last year's data, row
    /// completion, the dalfxb query object and the query source names all come from the base.
    /// </summary>
    public class f1 : FXBBase
    {
        /// <summary>
        /// Every argument goes unchanged to the FXBBase constructor. The class keeps no fields of
        /// its own and reads DQDM, LevelNumber, Num, Tablename, xzhz and DQDM_list from the base.
        /// </summary>
        public f1(string dqdm, string dqmc, int levelnumber, int num, int numlastyear, string tablename, string tablenamelastyear, string schooldif, bool fubiao) : base(dqdm, dqmc, levelnumber, num, numlastyear, tablename, tablenamelastyear, schooldif, fubiao)
        {
        }
        /// <summary>
        /// Returns true only when every fetch step it runs reports success and the table has been
        /// added to DataSave. Any false from a step, or any exception caught below, returns false
        /// and leaves DataSave without this table.
        /// </summary>
        public override bool GetFXBData()
        {
            bool result;
            try
            {
                DataTable ind;
                // CreateTable hands back the new table through the out parameter. The same
                // "$empty" name is used as the DataSave key at the end, so the two must stay the
                // same.
                base.CreateTable(this.Tablename + "$empty", this.Num, out ind);
                // The main row takes the table's columns from ind, but it is only added to ind
                // near the end, after all of its fields are filled.
                DataRow dataRow = ind.NewRow();
                dataRow["dqdm"] = this.DQDM;
                dataRow["levelnum"] = this.LevelNumber;
                // 3 is the default lsjbdm. Only the two "00" branches below change the main row to
                // 2.
                dataRow["lsjbdm"] = 3;
                DataRow dataRow2 = null;
                DataRow dataRow3 = null;
                // Each row gets last year's values before any current-year field is written.
                // Fields that a current-year step skips therefore keep whatever
                // GetDataFromLastYear put there. For "00" with xzhz set, only the main row is
                // prepared.
                if (this.xzhz && this.DQDM == "00")
                {
                    dataRow["lsjbdm"] = 2;
                    base.GetDataFromLastYear(dataRow);
                }
                else if (this.DQDM == "00")
                {
                    // Without xzhz, a "00" code gets two extra rows besides the main row, so level
                    // -1 can fill three rows.
                    dataRow["lsjbdm"] = 2;
                    base.GetDataFromLastYear(dataRow);
                    // The two extra rows differ only in lsjbdm (0 and 1). GetDataQHeZ later fills
                    // them with remark 0 and remark 1.
                    dataRow2 = ind.NewRow();
                    dataRow2["dqdm"] = this.DQDM;
                    dataRow2["levelnum"] = this.LevelNumber;
                    dataRow2["lsjbdm"] = 0;
                    base.GetDataFromLastYear(dataRow2);
                    dataRow3 = ind.NewRow();
                    dataRow3["dqdm"] = this.DQDM;
                    dataRow3["levelnum"] = this.LevelNumber;
                    dataRow3["lsjbdm"] = 1;
                    base.GetDataFromLastYear(dataRow3);
                }
                else
                {
                    // Any other code gets a single row, and its lsjbdm stays 3.
                    base.GetDataFromLastYear(dataRow);
                }
                // LevelNumber selects the fetch path. A value other than -1, 0, 1 or 2 matches no
                // case, so the row goes to GetDataInTable and CompleteRow with last year's data
                // only.
                switch (this.LevelNumber)
                {
                    // Without xzhz, level -1 relies on dataRow2 and dataRow3, which are created
                    // only in the "00" branch above. With xzhz, only the main row is filled,
                    // through GetDataJYB, which then dispatches on the length of DQDM_list[0].
                    case -1:
                        if (!this.xzhz)
                        {
                            // A DataRow's fields can still be set after it is added to a table.
                            // Adding these rows first places them ahead of the main row, so the
                            // table order is lsjbdm 0, lsjbdm 1, then the main row.
                            ind.Rows.Add(dataRow2);
                            ind.Rows.Add(dataRow3);
                            // The calls run in the order dataRow2, main row, dataRow3. The first
                            // one that returns false ends the method before anything reaches
                            // DataSave.
                            if (!this.GetDataQHeZ(dataRow2, 0))
                            {
                                result = false;
                                return result;
                            }
                            // The main row is filled from summed var_z9_var and var_z1_var values
                            // for DQDM.
                            if (!this.GetDataJYB(dataRow))
                            {
                                result = false;
                                return result;
                            }
                            if (!this.GetDataQHeZ(dataRow3, 1))
                            {
                                result = false;
                                return result;
                            }
                            // The extra rows get their derived fields and completion here, because
                            // the shared steps after the switch handle only the main row.
                            this.GetDataInTable(dataRow2);
                            base.CompleteRow(dataRow2, this.Num);
                            this.GetDataInTable(dataRow3);
                            base.CompleteRow(dataRow3, this.Num);
                        }
                        else if (!this.GetDataJYB(dataRow))
                        {
                            result = false;
                            return result;
                        }
                        break;
                    // Levels 0, 1 and 2 each call one dispatcher method. Level 2 chooses again
                    // inside GetDatalevel2 by the trailing zeros in DQDM.
                    case 0:
                        if (!this.GetDatalevel0(dataRow))
                        {
                            result = false;
                            return result;
                        }
                        break;
                    case 1:
                        if (!this.GetDatalevel1(dataRow))
                        {
                            result = false;
                            return result;
                        }
                        break;
                    case 2:
                        if (!this.GetDatalevel2(dataRow))
                        {
                            result = false;
                            return result;
                        }
                        break;
                }
                // Derived fields are computed only after the fetch step has written f02, f05, f08
                // and f11. This is the same order used for the extra rows above.
                this.GetDataInTable(dataRow);
                base.CompleteRow(dataRow, this.Num);
                ind.Rows.Add(dataRow);
                // Reached only when every step succeeded. The key matches the name passed to
                // CreateTable.
                base.DataSave.Add(this.Tablename + "$empty", ind);
                result = true;
            }
            catch (Exception ex)
            {
                // Exceptions that no helper catches land here. These include parse errors from the
                // level methods and from the _xzhz helpers without a try block of their own.
                FXBBase.log.Error("分析表1的GetFXBData方法出错！", ex);
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Used only for level -1. With xzhz set, it hands off entirely to the _xzhz method chosen
        /// by the length of DQDM_list[0] and returns that method's result. Otherwise it reads
        /// summed values for DQDM from var_z9_var and var_z1_var and writes f02, f05, f08 and f11.
        /// </summary>
        private bool GetDataJYB(DataRow row)
        {
            bool result;
            try
            {
                // num is the 0.001 scale applied to f08 and f11. For example, 4567 becomes 4.567,
                // which rounds to 4.57.
                double num = 0.001;
                // num2 is 1.0, so multiplying by it leaves every product unchanged.
                double num2 = 1.0;
                DataTable dataTable = null;
                DataTable dataTable2 = null;
                // The xuhao values requested from var_z1_var. Only rows with xuhao "2" and "4" are
                // read below.
                List<string> list = new List<string>();
                list.Add("2");
                list.Add("4");
                if (this.xzhz)
                {
                    // For example, "11" (length 2) goes to GetDatalevel0_xzhz, "1101" to
                    // GetDatalevel1_xzhz and "110101" to GetDataXianJ_xzhz. Any other length falls
                    // out of the switch with both tables still null. In that case no field is
                    // written and the method still returns true.
                    switch (base.DQDM_list[0].Length)
                    {
                        case 2:
                            return this.GetDatalevel0_xzhz(row);
                        case 4:
                            return this.GetDatalevel1_xzhz(row);
                        case 6:
                            return this.GetDataXianJ_xzhz(row);
                        // A nine-character code ending in seven zeros, such as "110000000", goes
                        // to GetDataShengBJ_xzhz. Any other nine-character code goes to
                        // GetDataShiBJ_xzhz.
                        case 9:
                            if (base.DQDM_list[0].EndsWith("0000000"))
                            {
                                return this.GetDataShengBJ_xzhz(row);
                            }
                            return this.GetDataShiBJ_xzhz(row);
                    }
                }
                else
                {
                    // One aggregate row with the z02, z04 and z05 totals for DQDM. These feed the
                    // two percentage denominators and f11.
                    dataTable = base.dalfxb.SelectDataSingleLine(base.var_z9_var, "sum(z02) as z02,sum(z04) as z04,sum(z05) as z05", this.DQDM);
                    // Per-xuhao sums. z01 and z02 are selected as well, but this method reads only
                    // z03.
                    dataTable2 = base.dalfxb.SelectDataMulLine(base.var_z1_var, "xuhao,sum(z03) as z03,sum(z01) as z01,sum(z02) as z02", this.DQDM, list);
                }
                double num3 = 0.0;
                double num4 = 0.0;
                // f02 and f05 need both tables. When either is null or empty, the two fields are
                // left as they were; the level methods write -999999.0 in that case instead.
                if (dataTable2 != null && dataTable2.Rows.Count != 0 && dataTable != null && dataTable.Rows.Count != 0)
                {
                    for (int i = 0; i < dataTable2.Rows.Count; i++)
                    {
                        // Each var_z1_var row is matched by its xuhao text: "2" sets f02 and "4"
                        // sets f05.
                        string text = dataTable2.Rows[i]["xuhao"].ToString();
                        if (text == "2")
                        {
                            // A DBNull or blank cell converts to an empty string and is taken as
                            // 0. Other text goes to double.Parse with the current culture;
                            // non-numeric text throws and ends up in the catch below.
                            num4 = ((dataTable2.Rows[i]["z03"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable2.Rows[i]["z03"].ToString()));
                            num3 = ((dataTable.Rows[0]["z02"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable.Rows[0]["z02"].ToString().Trim()));
                            // The xuhao "2" z03 as a percentage of the z02 total. For example, 37
                            // over 120 gives 30.83. A zero total writes -999999.0 instead of
                            // dividing.
                            row["f02"] = ((num3 == 0.0) ? -999999.0 : Math.Round(num4 * 100.0 / num3, 2, MidpointRounding.AwayFromZero));
                        }
                        else if (text == "4")
                        {
                            // f05 uses the z05 total as its denominator, with the same rounding
                            // and the same zero rule.
                            num3 = ((dataTable.Rows[0]["z05"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable.Rows[0]["z05"].ToString()));
                            num4 = ((dataTable2.Rows[i]["z03"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable2.Rows[i]["z03"].ToString()));
                            row["f05"] = ((num3 == 0.0) ? -999999.0 : Math.Round(num4 * 100.0 / num3, 2, MidpointRounding.AwayFromZero));
                        }
                    }
                }
                // f08 needs only the var_z1_var table, so it is computed even when the aggregate
                // table is empty.
                if (dataTable2 != null && dataTable2.Rows.Count != 0)
                {
                    for (int j = 0; j < dataTable2.Rows.Count; j++)
                    {
                        if (dataTable2.Rows[j]["xuhao"].ToString() == "4")
                        {
                            num4 = ((dataTable2.Rows[j]["z03"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable2.Rows[j]["z03"].ToString()));
                            // A negative z03 becomes -999999.0. Zero and positive values are
                            // scaled, so 0 stays 0.
                            row["f08"] = ((num4 < 0.0) ? -999999.0 : Math.Round(num4 * num * num2, 2, MidpointRounding.AwayFromZero));
                        }
                    }
                }
                // f11 needs only the aggregate table.
                if (dataTable != null && dataTable.Rows.Count != 0)
                {
                    num4 = ((dataTable.Rows[0]["z04"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable.Rows[0]["z04"].ToString()));
                    // Same rule as f08, applied to the z04 total.
                    row["f11"] = ((num4 < 0.0) ? -999999.0 : Math.Round(num4 * num * num2, 2, MidpointRounding.AwayFromZero));
                }
                result = true;
            }
            catch (Exception ex)
            {
                FXBBase.log.Error("分析表1的GetDataJYB方法出错！", ex);
                result = false;
            }
            return result;
        }
        /// <summary>
        /// The xzhz path for two-character codes. For DQDM "00" it sums over every code in
        /// DQDM_list; otherwise it reads DQDM alone. A field is written only when its inputs are
        /// greater than zero, so non-positive inputs leave the field unchanged. A null or empty
        /// table writes -999999.0 instead.
        /// </summary>
        private bool GetDatalevel0_xzhz(DataRow row)
        {
            bool result;
            try
            {
                double num = 0.001;
                double num2 = 1.0;
                DataTable dataTable = null;
                // The list overload of SelectDataSingleLine is used only for "00". Any other code
                // is queried on its own.
                if (this.DQDM == "00")
                {
                    dataTable = base.dalfxb.SelectDataSingleLine(base.var_z9_var, "sum(z02) as z02, sum(z04) as z04, sum(z05) as z05", base.DQDM_list);
                }
                else
                {
                    dataTable = base.dalfxb.SelectDataSingleLine(base.var_z9_var, "sum(z02) as z02, sum(z04) as z04, sum(z05) as z05", this.DQDM);
                }
                List<string> list = new List<string>();
                list.Add("2");
                list.Add("4");
                DataTable dataTable2 = null;
                if (this.DQDM == "00")
                {
                    dataTable2 = base.dalfxb.SelectDataMulLine(base.var_z1_var, "xuhao, sum(z03) as z03", base.DQDM_list, list);
                }
                else
                {
                    // For a single code, z03 is read as stored, without a sum. For "00" it is
                    // summed per xuhao across the list.
                    dataTable2 = base.dalfxb.SelectDataMulLine(base.var_z1_var, "xuhao, z03", this.DQDM, list);
                }
                double num3 = 0.0;
                double num4 = 0.0;
                // Both tables must have rows before either percentage is attempted.
                if (dataTable2 != null && dataTable2.Rows.Count != 0 && dataTable != null && dataTable.Rows.Count != 0)
                {
                    for (int i = 0; i < dataTable2.Rows.Count; i++)
                    {
                        string text = dataTable2.Rows[i]["xuhao"].ToString();
                        if (text == "2")
                        {
                            num3 = ((dataTable.Rows[0]["z02"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable.Rows[0]["z02"].ToString()));
                            num4 = ((dataTable2.Rows[i]["z03"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable2.Rows[i]["z03"].ToString()));
                            // If either side is zero or negative, f02 is not touched and keeps any
                            // earlier value. For example, 45 over 180 writes 25.
                            if (num3 > 0.0 && num4 > 0.0)
                            {
                                row["f02"] = Math.Round(num4 * 100.0 / num3, 2, MidpointRounding.AwayFromZero);
                            }
                        }
                        else if (text == "4")
                        {
                            num3 = ((dataTable.Rows[0]["z05"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable.Rows[0]["z05"].ToString()));
                            num4 = ((dataTable2.Rows[i]["z03"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable2.Rows[i]["z03"].ToString()));
                            if (num3 > 0.0 && num4 > 0.0)
                            {
                                row["f05"] = Math.Round(num4 * 100.0 / num3, 2, MidpointRounding.AwayFromZero);
                            }
                        }
                    }
                }
                else
                {
                    // Both percentage fields get -999999.0 when either table is null or empty.
                    row["f02"] = -999999.0;
                    row["f05"] = -999999.0;
                }
                // f08 depends only on the var_z1_var rows.
                if (dataTable2 != null && dataTable2.Rows.Count != 0)
                {
                    for (int j = 0; j < dataTable2.Rows.Count; j++)
                    {
                        if (dataTable2.Rows[j]["xuhao"].ToString() == "4")
                        {
                            num4 = ((dataTable2.Rows[j]["z03"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable2.Rows[j]["z03"].ToString()));
                            // Same positive-only rule, scaled by 0.001.
                            if (num4 > 0.0)
                            {
                                row["f08"] = Math.Round(num4 * num * num2, 2, MidpointRounding.AwayFromZero);
                            }
                        }
                    }
                }
                else
                {
                    row["f08"] = -999999.0;
                }
                // f11 depends only on the aggregate table.
                if (dataTable != null && dataTable.Rows.Count != 0)
                {
                    num4 = ((dataTable.Rows[0]["z04"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable.Rows[0]["z04"].ToString()));
                    // The z04 total goes to f11 only when it is positive.
                    if (num4 > 0.0)
                    {
                        row["f11"] = Math.Round(num4 * num * num2, 2, MidpointRounding.AwayFromZero);
                    }
                }
                else
                {
                    row["f11"] = -999999.0;
                }
                result = true;
            }
            catch (Exception ex)
            {
                FXBBase.log.Error("分析表1的GetDatalevel0_xzhz方法出错！", ex);
                result = false;
            }
            return result;
        }
        /// <summary>
        /// The xzhz path for four-character codes. It has the same structure as GetDatalevel0_xzhz
        /// but reads z02, z05 and z07 from var_z8_2_var.
        /// </summary>
        private bool GetDatalevel1_xzhz(DataRow row)
        {
            bool result;
            try
            {
                double num = 0.001;
                double num2 = 1.0;
                DataTable dataTable = null;
                if (this.DQDM == "00")
                {
                    // For "00" the totals are summed over DQDM_list, as in the level-0 helper.
                    dataTable = base.dalfxb.SelectDataSingleLine(base.var_z8_2_var, "sum(z02) as z02, sum(z05) as z05, sum(z07) as z07", base.DQDM_list);
                }
                else
                {
                    dataTable = base.dalfxb.SelectDataSingleLine(base.var_z8_2_var, "sum(z02) as z02, sum(z05) as z05, sum(z07) as z07", this.DQDM);
                }
                List<string> list = new List<string>();
                list.Add("2");
                list.Add("4");
                DataTable dataTable2 = null;
                if (this.DQDM == "00")
                {
                    dataTable2 = base.dalfxb.SelectDataMulLine(base.var_z1_var, "xuhao, sum(z03) as z03", base.DQDM_list, list);
                }
                else
                {
                    dataTable2 = base.dalfxb.SelectDataMulLine(base.var_z1_var, "xuhao, z03", this.DQDM, list);
                }
                double num3 = 0.0;
                double num4 = 0.0;
                if (dataTable2 != null && dataTable2.Rows.Count != 0 && dataTable != null && dataTable.Rows.Count != 0)
                {
                    for (int i = 0; i < dataTable2.Rows.Count; i++)
                    {
                        string text = dataTable2.Rows[i]["xuhao"].ToString();
                        if (text == "2")
                        {
                            num3 = ((dataTable.Rows[0]["z02"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable.Rows[0]["z02"].ToString()));
                            num4 = ((dataTable2.Rows[i]["z03"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable2.Rows[i]["z03"].ToString()));
                            if (num3 > 0.0 && num4 > 0.0)
                            {
                                row["f02"] = Math.Round(num4 * 100.0 / num3, 2, MidpointRounding.AwayFromZero);
                            }
                        }
                        else if (text == "4")
                        {
                            // Here the xuhao "4" percentage divides by z07, not z05.
                            num3 = ((dataTable.Rows[0]["z07"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable.Rows[0]["z07"].ToString()));
                            num4 = ((dataTable2.Rows[i]["z03"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable2.Rows[i]["z03"].ToString()));
                            if (num3 > 0.0 && num4 > 0.0)
                            {
                                row["f05"] = Math.Round(num4 * 100.0 / num3, 2, MidpointRounding.AwayFromZero);
                            }
                        }
                    }
                }
                else
                {
                    row["f02"] = -999999.0;
                    row["f05"] = -999999.0;
                }
                if (dataTable2 != null && dataTable2.Rows.Count != 0)
                {
                    for (int j = 0; j < dataTable2.Rows.Count; j++)
                    {
                        if (dataTable2.Rows[j]["xuhao"].ToString() == "4")
                        {
                            num4 = ((dataTable2.Rows[j]["z03"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable2.Rows[j]["z03"].ToString()));
                            if (num4 > 0.0)
                            {
                                row["f08"] = Math.Round(num4 * num * num2, 2, MidpointRounding.AwayFromZero);
                            }
                        }
                    }
                }
                else
                {
                    row["f08"] = -999999.0;
                }
                if (dataTable != null && dataTable.Rows.Count != 0)
                {
                    // In this source, f11 comes from z05.
                    num4 = ((dataTable.Rows[0]["z05"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable.Rows[0]["z05"].ToString()));
                    if (num4 > 0.0)
                    {
                        row["f11"] = Math.Round(num4 * num * num2, 2, MidpointRounding.AwayFromZero);
                    }
                }
                else
                {
                    row["f11"] = -999999.0;
                }
                result = true;
            }
            catch (Exception ex)
            {
                FXBBase.log.Error("分析表1的GetDatalevel1_xzhz方法出错！", ex);
                result = false;
            }
            return result;
        }
        /// <summary>
        /// The xzhz path for nine-character codes ending in seven zeros. Only xuhao "4" is
        /// requested, so this method writes f05, f08 and f11 and never f02.
        /// </summary>
        private bool GetDataShengBJ_xzhz(DataRow row)
        {
            bool result;
            try
            {
                double num = 0.001;
                double num2 = 1.0;
                DataTable dataTable = null;
                if (this.DQDM == "00")
                {
                    // var_z10_var supplies z03 as the f05 denominator and z02 for f11.
                    dataTable = base.dalfxb.SelectDataSingleLine(base.var_z10_var, "sum(z03) as z03, sum(z02) as z02", base.DQDM_list);
                }
                else
                {
                    dataTable = base.dalfxb.SelectDataSingleLine(base.var_z10_var, "sum(z03) as z03, sum(z02) as z02", this.DQDM);
                }
                List<string> list = new List<string>();
                // A single-entry list, so at most the xuhao "4" rows come back.
                list.Add("4");
                DataTable dataTable2 = null;
                if (this.DQDM == "00")
                {
                    dataTable2 = base.dalfxb.SelectDataMulLine(base.var_z1_var, "xuhao, sum(z03) as z03", base.DQDM_list, list);
                }
                else
                {
                    dataTable2 = base.dalfxb.SelectDataMulLine(base.var_z1_var, "xuhao, z03", this.DQDM, list);
                }
                double num3 = 0.0;
                double num4 = 0.0;
                // Rows[0] of the var_z1_var table is taken as the xuhao "4" row without checking
                // its xuhao, since that is the only value requested.
                if (dataTable2 != null && dataTable2.Rows.Count != 0 && dataTable != null && dataTable.Rows.Count != 0)
                {
                    num3 = ((dataTable.Rows[0]["z03"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable.Rows[0]["z03"].ToString()));
                    num4 = ((dataTable2.Rows[0]["z03"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable2.Rows[0]["z03"].ToString()));
                    if (num3 > 0.0 && num4 > 0.0)
                    {
                        // Multiplying by num2 (1.0) leaves the percentage unchanged.
                        row["f05"] = Math.Round(num4 * 100.0 / num3 * num2, 2, MidpointRounding.AwayFromZero);
                    }
                }
                else
                {
                    row["f05"] = -999999.0;
                }
                if (dataTable2 != null && dataTable2.Rows.Count != 0)
                {
                    num4 = ((dataTable2.Rows[0]["z03"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable2.Rows[0]["z03"].ToString()));
                    // Unlike the other fields here, f08 is written for zero as well, and a
                    // negative value becomes -999999.0.
                    row["f08"] = ((num4 < 0.0) ? -999999.0 : Math.Round(num4 * num * num2, 2, MidpointRounding.AwayFromZero));
                }
                else
                {
                    row["f08"] = -999999.0;
                }
                // f11 is written only for a positive z02 total. A missing table writes -999999.0.
                if (dataTable != null && dataTable.Rows.Count != 0)
                {
                    double num5 = (dataTable.Rows[0]["z02"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable.Rows[0]["z02"].ToString());
                    if (num5 > 0.0)
                    {
                        row["f11"] = Math.Round(num5 * num * num2, 2, MidpointRounding.AwayFromZero);
                    }
                }
                else
                {
                    row["f11"] = -999999.0;
                }
                result = true;
            }
            catch (Exception ex)
            {
                FXBBase.log.Error("分析表1的GetDataShengBJ_xzhz方法出错！", ex);
                result = false;
            }
            return result;
        }
        /// <summary>
        /// The xzhz path for nine-character codes not ending in seven zeros. f05 is the xuhao "4"
        /// z03 over the z08 total from var_z8_2_var, f08 is that z03 scaled, and f11 is z06 scaled.
        /// Each field is written only for positive inputs. The method has no try block, so a parse
        /// error propagates to the caller's handler.
        /// </summary>
        private bool GetDataShiBJ_xzhz(DataRow row)
        {
            double num = 0.001;
            double num2 = 1.0;
            DataTable dataTable = null;
            if (this.DQDM == "00")
            {
                dataTable = base.dalfxb.SelectDataSingleLine(base.var_z8_2_var, "sum(z08) as z08, sum(z06) as z06", base.DQDM_list);
            }
            else
            {
                dataTable = base.dalfxb.SelectDataSingleLine(base.var_z8_2_var, "sum(z08) as z08, sum(z06) as z06", this.DQDM);
            }
            List<string> list = new List<string>();
            list.Add("4");
            DataTable dataTable2 = null;
            if (this.DQDM == "00")
            {
                dataTable2 = base.dalfxb.SelectDataMulLine(base.var_z1_var, "xuhao, sum(z03) as z03", base.DQDM_list, list);
            }
            else
            {
                dataTable2 = base.dalfxb.SelectDataMulLine(base.var_z1_var, "xuhao, z03", this.DQDM, list);
            }
            double num3 = 0.0;
            double num4 = 0.0;
            // As in the province-level helper, Rows[0] of each table is used as the only relevant
            // row.
            if (dataTable2 != null && dataTable2.Rows.Count != 0 && dataTable != null && dataTable.Rows.Count != 0)
            {
                num3 = ((dataTable.Rows[0]["z08"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable.Rows[0]["z08"].ToString()));
                num4 = ((dataTable2.Rows[0]["z03"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable2.Rows[0]["z03"].ToString()));
                if (num3 > 0.0 && num4 > 0.0)
                {
                    row["f05"] = Math.Round(num4 * 100.0 / num3, 2, MidpointRounding.AwayFromZero);
                }
            }
            else
            {
                row["f05"] = -999999.0;
            }
            // A missing var_z1_var result writes -999999.0 to f08.
            if (dataTable2 != null && dataTable2.Rows.Count != 0)
            {
                num4 = ((dataTable2.Rows[0]["z03"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable2.Rows[0]["z03"].ToString()));
                if (num4 > 0.0)
                {
                    row["f08"] = Math.Round(num4 * num * num2, 2, MidpointRounding.AwayFromZero);
                }
            }
            else
            {
                row["f08"] = -999999.0;
            }
            // f11 is written only when the z06 total is positive.
            if (dataTable != null && dataTable.Rows.Count != 0)
            {
                double num5 = (dataTable.Rows[0]["z06"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable.Rows[0]["z06"].ToString());
                if (num5 > 0.0)
                {
                    row["f11"] = Math.Round(num5 * num * num2, 2, MidpointRounding.AwayFromZero);
                }
            }
            else
            {
                row["f11"] = -999999.0;
            }
            return true;
        }
        /// <summary>
        /// The xzhz path for six-character codes, reading z02, z05 and z04 from var_z8_1_var. It
        /// has no try block, so exceptions go to whichever caller catches them.
        /// </summary>
        private bool GetDataXianJ_xzhz(DataRow row)
        {
            double num = 0.001;
            double num2 = 1.0;
            DataTable dataTable = null;
            if (this.DQDM == "00")
            {
                dataTable = base.dalfxb.SelectDataSingleLine(base.var_z8_1_var, "sum(z02) as z02, sum(z05) as z05, sum(z04) as z04", base.DQDM_list);
            }
            else
            {
                dataTable = base.dalfxb.SelectDataSingleLine(base.var_z8_1_var, "sum(z02) as z02, sum(z05) as z05, sum(z04) as z04", this.DQDM);
            }
            List<string> list = new List<string>();
            list.Add("2");
            list.Add("4");
            DataTable dataTable2 = null;
            if (this.DQDM == "00")
            {
                dataTable2 = base.dalfxb.SelectDataMulLine(base.var_z1_var, "xuhao,sum(z03) as z03", base.DQDM_list, list);
            }
            else
            {
                dataTable2 = base.dalfxb.SelectDataMulLine(base.var_z1_var, "xuhao,z03", this.DQDM, list);
            }
            double num3 = 0.0;
            double num4 = 0.0;
            // The two xuhao checks are separate ifs rather than else-if. A row has one xuhao, so
            // at most one matches per iteration.
            if (dataTable2 != null && dataTable2.Rows.Count != 0 && dataTable != null && dataTable.Rows.Count != 0)
            {
                for (int i = 0; i < dataTable2.Rows.Count; i++)
                {
                    if (dataTable2.Rows[i]["xuhao"].ToString() == "2")
                    {
                        num3 = ((dataTable.Rows[0]["z02"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable.Rows[0]["z02"].ToString()));
                        num4 = ((dataTable2.Rows[i]["z03"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable2.Rows[i]["z03"].ToString()));
                        if (num3 > 0.0 && num4 > 0.0)
                        {
                            row["f02"] = Math.Round(num4 * 100.0 / num3, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    // The xuhao "4" row sets f05 against the z05 total.
                    if (dataTable2.Rows[i]["xuhao"].ToString() == "4")
                    {
                        num3 = ((dataTable.Rows[0]["z05"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable.Rows[0]["z05"].ToString()));
                        num4 = ((dataTable2.Rows[i]["z03"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable2.Rows[i]["z03"].ToString()));
                        if (num3 > 0.0 && num4 > 0.0)
                        {
                            row["f05"] = Math.Round(num4 * 100.0 / num3, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                }
            }
            else
            {
                row["f02"] = -999999.0;
                row["f05"] = -999999.0;
            }
            // f08 again comes from the xuhao "4" z03.
            if (dataTable2 != null && dataTable2.Rows.Count != 0)
            {
                for (int j = 0; j < dataTable2.Rows.Count; j++)
                {
                    if (dataTable2.Rows[j]["xuhao"].ToString() == "4")
                    {
                        num4 = ((dataTable2.Rows[j]["z03"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable2.Rows[j]["z03"].ToString()));
                        if (num4 > 0.0)
                        {
                            row["f08"] = Math.Round(num4 * num * num2, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                }
            }
            else
            {
                row["f08"] = -999999.0;
            }
            // f11 comes from z04 and is written only when positive.
            if (dataTable != null && dataTable.Rows.Count != 0)
            {
                double num5 = (dataTable.Rows[0]["z04"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable.Rows[0]["z04"].ToString().Trim());
                if (num5 > 0.0)
                {
                    row["f11"] = Math.Round(num5 * num * num2, 2, MidpointRounding.AwayFromZero);
                }
            }
            else
            {
                row["f11"] = -999999.0;
            }
            return true;
        }
        /// <summary>
        /// Entry point for level 0. With xzhz set it runs GetDatalevel0_xzhz and returns true.
        /// Otherwise it reads unsummed z02, z04 and z05 for DQDM from var_z9_var and z03 per xuhao
        /// from var_z1_var.
        /// </summary>
        private bool GetDatalevel0(DataRow row)
        {
            if (this.xzhz)
            {
                this.GetDatalevel0_xzhz(row);
                return true;
            }
            double num = 0.001;
            double num2 = 1.0;
            // Plain columns rather than sums, because only DQDM itself is queried.
            DataTable dataTable = base.dalfxb.SelectDataSingleLine(base.var_z9_var, "z02,z04,z05", this.DQDM);
            List<string> list = new List<string>();
            list.Add("2");
            list.Add("4");
            DataTable dataTable2 = base.dalfxb.SelectDataMulLine(base.var_z1_var, "xuhao,z03", this.DQDM, list);
            double num3 = 0.0;
            double num4 = 0.0;
            // On this path, a zero denominator gives -999999.0, while a zero or negative numerator
            // still produces a percentage. For example, 0 over 50 gives 0.
            if (dataTable2 != null && dataTable2.Rows.Count != 0 && dataTable != null && dataTable.Rows.Count != 0)
            {
                for (int i = 0; i < dataTable2.Rows.Count; i++)
                {
                    string text = dataTable2.Rows[i]["xuhao"].ToString();
                    if (text == "2")
                    {
                        num3 = ((dataTable.Rows[0]["z02"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable.Rows[0]["z02"].ToString()));
                        num4 = ((dataTable2.Rows[i]["z03"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable2.Rows[i]["z03"].ToString()));
                        // f02 is xuhao "2" z03 over z02, times 100.
                        row["f02"] = ((num3 == 0.0) ? -999999.0 : Math.Round(num4 * 100.0 / num3, 2, MidpointRounding.AwayFromZero));
                    }
                    else if (text == "4")
                    {
                        num3 = ((dataTable.Rows[0]["z05"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable.Rows[0]["z05"].ToString()));
                        num4 = ((dataTable2.Rows[i]["z03"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable2.Rows[i]["z03"].ToString()));
                        row["f05"] = ((num3 == 0.0) ? -999999.0 : Math.Round(num4 * 100.0 / num3, 2, MidpointRounding.AwayFromZero));
                    }
                }
            }
            else
            {
                // When either table is null or empty, both percentage fields get -999999.0.
                row["f02"] = -999999.0;
                row["f05"] = -999999.0;
            }
            if (dataTable2 != null && dataTable2.Rows.Count != 0)
            {
                for (int j = 0; j < dataTable2.Rows.Count; j++)
                {
                    if (dataTable2.Rows[j]["xuhao"].ToString() == "4")
                    {
                        num4 = ((dataTable2.Rows[j]["z03"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable2.Rows[j]["z03"].ToString()));
                        // A negative z03 gives -999999.0. Anything else is scaled by 0.001.
                        row["f08"] = ((num4 < 0.0) ? -999999.0 : Math.Round(num4 * num * num2, 2, MidpointRounding.AwayFromZero));
                    }
                }
            }
            else
            {
                row["f08"] = -999999.0;
            }
            // f11 comes from the z04 value with the same negative rule.
            if (dataTable != null && dataTable.Rows.Count != 0)
            {
                num4 = ((dataTable.Rows[0]["z04"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable.Rows[0]["z04"].ToString()));
                row["f11"] = ((num4 < 0.0) ? -999999.0 : Math.Round(num4 * num * num2, 2, MidpointRounding.AwayFromZero));
            }
            else
            {
                row["f11"] = -999999.0;
            }
            return true;
        }
        /// <summary>
        /// Entry point for level 1. It has the same structure as GetDatalevel0 but reads
        /// var_z8_2_var, using z07 as the xuhao "4" denominator and z05 for f11.
        /// </summary>
        private bool GetDatalevel1(DataRow row)
        {
            if (this.xzhz)
            {
                this.GetDatalevel1_xzhz(row);
                return true;
            }
            double num = 0.001;
            double num2 = 1.0;
            // z02, z05 and z07 for DQDM, read without summing.
            DataTable dataTable = base.dalfxb.SelectDataSingleLine(base.var_z8_2_var, "z02,z05,z07", this.DQDM);
            List<string> list = new List<string>();
            list.Add("2");
            list.Add("4");
            DataTable dataTable2 = base.dalfxb.SelectDataMulLine(base.var_z1_var, "xuhao,z03", this.DQDM, list);
            double num3 = 0.0;
            double num4 = 0.0;
            if (dataTable2 != null && dataTable2.Rows.Count != 0 && dataTable != null && dataTable.Rows.Count != 0)
            {
                for (int i = 0; i < dataTable2.Rows.Count; i++)
                {
                    string text = dataTable2.Rows[i]["xuhao"].ToString();
                    if (text == "2")
                    {
                        num3 = ((dataTable.Rows[0]["z02"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable.Rows[0]["z02"].ToString()));
                        num4 = ((dataTable2.Rows[i]["z03"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable2.Rows[i]["z03"].ToString()));
                        row["f02"] = ((num3 == 0.0) ? -999999.0 : Math.Round(num4 * 100.0 / num3, 2, MidpointRounding.AwayFromZero));
                    }
                    else if (text == "4")
                    {
                        // xuhao "4" divides by z07 here, matching the xzhz variant.
                        num3 = ((dataTable.Rows[0]["z07"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable.Rows[0]["z07"].ToString()));
                        num4 = ((dataTable2.Rows[i]["z03"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable2.Rows[i]["z03"].ToString()));
                        row["f05"] = ((num3 == 0.0) ? -999999.0 : Math.Round(num4 * 100.0 / num3, 2, MidpointRounding.AwayFromZero));
                    }
                }
            }
            else
            {
                row["f02"] = -999999.0;
                row["f05"] = -999999.0;
            }
            if (dataTable2 != null && dataTable2.Rows.Count != 0)
            {
                for (int j = 0; j < dataTable2.Rows.Count; j++)
                {
                    if (dataTable2.Rows[j]["xuhao"].ToString() == "4")
                    {
                        num4 = ((dataTable2.Rows[j]["z03"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable2.Rows[j]["z03"].ToString()));
                        row["f08"] = ((num4 < 0.0) ? -999999.0 : Math.Round(num4 * num * num2, 2, MidpointRounding.AwayFromZero));
                    }
                }
            }
            else
            {
                row["f08"] = -999999.0;
            }
            if (dataTable != null && dataTable.Rows.Count != 0)
            {
                // f11 comes from z05. A negative value becomes -999999.0.
                num4 = ((dataTable.Rows[0]["z05"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable.Rows[0]["z05"].ToString()));
                row["f11"] = ((num4 < 0.0) ? -999999.0 : Math.Round(num4 * num * num2, 2, MidpointRounding.AwayFromZero));
            }
            else
            {
                row["f11"] = -999999.0;
            }
            return true;
        }
        /// <summary>
        /// Level 2 chooses by the trailing zeros of a nine-character DQDM. "110000000" goes to
        /// GetDataShengBJ, "110100000" goes to GetDataShiBJ, and anything else, including codes of
        /// other lengths, goes to GetDataXianJ.
        /// </summary>
        private bool GetDatalevel2(DataRow row)
        {
            bool result;
            // This test must stay first. A code with seven trailing zeros also has five, so it
            // would otherwise go to GetDataShiBJ.
            if (this.DQDM.Length == 9 && this.DQDM.Substring(2, 7) == "0000000")
            {
                result = this.GetDataShengBJ(row);
            }
            else if (this.DQDM.Length == 9 && this.DQDM.Substring(4, 5) == "00000")
            {
                result = this.GetDataShiBJ(row);
            }
            else
            {
                result = this.GetDataXianJ(row);
            }
            return result;
        }
        /// <summary>
        /// With xzhz set, it runs GetDataShengBJ_xzhz and returns true. Otherwise it reads
        /// var_z10_var for the two-character prefix of DQDM, while var_z1_var is still read for the
        /// full DQDM.
        /// </summary>
        private bool GetDataShengBJ(DataRow row)
        {
            if (this.xzhz)
            {
                this.GetDataShengBJ_xzhz(row);
                return true;
            }
            double num = 0.001;
            double num2 = 1.0;
            string dqm = this.DQDM;
            // This repeats the test in GetDatalevel2, so when reached from there, dqm is always
            // the prefix: "11" for "110000000".
            if (this.DQDM.Length == 9 && this.DQDM.Substring(2, 7) == "0000000")
            {
                dqm = this.DQDM.Substring(0, 2);
            }
            DataTable dataTable = base.dalfxb.SelectDataSingleLine(base.var_z10_var, "z03,z02", dqm);
            List<string> list = new List<string>();
            list.Add("4");
            // Only xuhao "4" is requested, so f02 is not written on this path.
            DataTable dataTable2 = base.dalfxb.SelectDataMulLine(base.var_z1_var, "xuhao,z03", this.DQDM, list);
            double num3 = 0.0;
            double num4 = 0.0;
            if (dataTable2 != null && dataTable2.Rows.Count != 0 && dataTable != null && dataTable.Rows.Count != 0)
            {
                num3 = ((dataTable.Rows[0]["z03"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable.Rows[0]["z03"].ToString()));
                num4 = ((dataTable2.Rows[0]["z03"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable2.Rows[0]["z03"].ToString()));
                // A zero z03 total from var_z10_var gives -999999.0. Otherwise the result is the
                // var_z1_var z03 over that total, times 100.
                row["f05"] = ((num3 == 0.0) ? -999999.0 : Math.Round(num4 * 100.0 / num3 * num2, 2, MidpointRounding.AwayFromZero));
            }
            else
            {
                row["f05"] = -999999.0;
            }
            if (dataTable2 != null && dataTable2.Rows.Count != 0)
            {
                num4 = ((dataTable2.Rows[0]["z03"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable2.Rows[0]["z03"].ToString()));
                // f08 is the scaled z03. A negative value becomes -999999.0.
                row["f08"] = ((num4 < 0.0) ? -999999.0 : Math.Round(num4 * num * num2, 2, MidpointRounding.AwayFromZero));
            }
            else
            {
                row["f08"] = -999999.0;
            }
            // f11 comes from z02 of var_z10_var. A negative value becomes -999999.0.
            if (dataTable != null && dataTable.Rows.Count != 0)
            {
                double num5 = (dataTable.Rows[0]["z02"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable.Rows[0]["z02"].ToString());
                row["f11"] = ((num5 < 0.0) ? -999999.0 : Math.Round(num5 * num * num2, 2, MidpointRounding.AwayFromZero));
            }
            else
            {
                row["f11"] = -999999.0;
            }
            return true;
        }
        /// <summary>
        /// Same pattern as GetDataShengBJ, but with a four-character prefix and var_z8_2_var, using
        /// z08 as the denominator and z06 for f11.
        /// </summary>
        private bool GetDataShiBJ(DataRow row)
        {
            if (this.xzhz)
            {
                this.GetDataShiBJ_xzhz(row);
                return true;
            }
            double num = 0.001;
            double num2 = 1.0;
            string dqm = this.DQDM;
            // For example, "110100000" queries var_z8_2_var with "1101".
            if (this.DQDM.Length == 9 && this.DQDM.Substring(4, 5) == "00000")
            {
                dqm = this.DQDM.Substring(0, 4);
            }
            DataTable dataTable = base.dalfxb.SelectDataSingleLine(base.var_z8_2_var, "z08,z06", dqm);
            List<string> list = new List<string>();
            list.Add("4");
            DataTable dataTable2 = base.dalfxb.SelectDataMulLine(base.var_z1_var, "xuhao,z03", this.DQDM, list);
            double num3 = 0.0;
            double num4 = 0.0;
            if (dataTable2 != null && dataTable2.Rows.Count != 0 && dataTable != null && dataTable.Rows.Count != 0)
            {
                num3 = ((dataTable.Rows[0]["z08"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable.Rows[0]["z08"].ToString()));
                num4 = ((dataTable2.Rows[0]["z03"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable2.Rows[0]["z03"].ToString()));
                // A zero z08 value gives -999999.0 instead of dividing.
                row["f05"] = ((num3 == 0.0) ? -999999.0 : Math.Round(num4 * 100.0 / num3, 2, MidpointRounding.AwayFromZero));
            }
            else
            {
                row["f05"] = -999999.0;
            }
            if (dataTable2 != null && dataTable2.Rows.Count != 0)
            {
                num4 = ((dataTable2.Rows[0]["z03"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable2.Rows[0]["z03"].ToString()));
                row["f08"] = ((num4 < 0.0) ? -999999.0 : Math.Round(num4 * num * num2, 2, MidpointRounding.AwayFromZero));
            }
            else
            {
                row["f08"] = -999999.0;
            }
            if (dataTable != null && dataTable.Rows.Count != 0)
            {
                // f11 comes from z06.
                double num5 = (dataTable.Rows[0]["z06"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable.Rows[0]["z06"].ToString());
                row["f11"] = ((num5 < 0.0) ? -999999.0 : Math.Round(num5 * num * num2, 2, MidpointRounding.AwayFromZero));
            }
            else
            {
                row["f11"] = -999999.0;
            }
            return true;
        }
        /// <summary>
        /// The level-2 fallback. It reads z02, z05 and z04 from var_z8_1_var for the full DQDM,
        /// plus both xuhao "2" and "4" rows.
        /// </summary>
        private bool GetDataXianJ(DataRow row)
        {
            if (this.xzhz)
            {
                this.GetDataXianJ_xzhz(row);
                return true;
            }
            double num = 0.001;
            double num2 = 1.0;
            DataTable dataTable = base.dalfxb.SelectDataSingleLine(base.var_z8_1_var, "z02,z05,z04", this.DQDM);
            List<string> list = new List<string>();
            list.Add("2");
            list.Add("4");
            DataTable dataTable2 = base.dalfxb.SelectDataMulLine(base.var_z1_var, "xuhao,z03", this.DQDM, list);
            double num3 = 0.0;
            double num4 = 0.0;
            if (dataTable2 != null && dataTable2.Rows.Count != 0 && dataTable != null && dataTable.Rows.Count != 0)
            {
                // f02 comes from the xuhao "2" row and f05 from the xuhao "4" row. A zero
                // denominator gives -999999.0.
                for (int i = 0; i < dataTable2.Rows.Count; i++)
                {
                    if (dataTable2.Rows[i]["xuhao"].ToString() == "2")
                    {
                        num3 = ((dataTable.Rows[0]["z02"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable.Rows[0]["z02"].ToString()));
                        num4 = ((dataTable2.Rows[i]["z03"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable2.Rows[i]["z03"].ToString()));
                        row["f02"] = ((num3 == 0.0) ? -999999.0 : Math.Round(num4 * 100.0 / num3, 2, MidpointRounding.AwayFromZero));
                    }
                    if (dataTable2.Rows[i]["xuhao"].ToString() == "4")
                    {
                        num3 = ((dataTable.Rows[0]["z05"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable.Rows[0]["z05"].ToString()));
                        num4 = ((dataTable2.Rows[i]["z03"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable2.Rows[i]["z03"].ToString()));
                        row["f05"] = ((num3 == 0.0) ? -999999.0 : Math.Round(num4 * 100.0 / num3, 2, MidpointRounding.AwayFromZero));
                    }
                }
            }
            else
            {
                row["f02"] = -999999.0;
                row["f05"] = -999999.0;
            }
            if (dataTable2 != null && dataTable2.Rows.Count != 0)
            {
                for (int j = 0; j < dataTable2.Rows.Count; j++)
                {
                    if (dataTable2.Rows[j]["xuhao"].ToString() == "4")
                    {
                        num4 = ((dataTable2.Rows[j]["z03"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable2.Rows[j]["z03"].ToString()));
                        row["f08"] = ((num4 < 0.0) ? -999999.0 : Math.Round(num4 * num * num2, 2, MidpointRounding.AwayFromZero));
                    }
                }
            }
            else
            {
                row["f08"] = -999999.0;
            }
            // f11 comes from z04. A negative value becomes -999999.0.
            if (dataTable != null && dataTable.Rows.Count != 0)
            {
                double num5 = (dataTable.Rows[0]["z04"].ToString().Trim() == "") ? 0.0 : double.Parse(dataTable.Rows[0]["z04"].ToString().Trim());
                row["f11"] = ((num5 < 0.0) ? -999999.0 : Math.Round(num5 * num * num2, 2, MidpointRounding.AwayFromZero));
            }
            else
            {
                row["f11"] = -999999.0;
            }
            return true;
        }
        /// <summary>
        /// Called for each filled row, after its fetch step and before CompleteRow.
        /// </summary>
        protected override void GetDataInTable(DataRow row)
        {
            // Each call names three fields of the row. f02, f05, f08 and f11 are the fields the
            // fetch methods above write; f01, f04, f07 and f10 are not written anywhere in this
            // class.
            this.GetMinus(row, "f03", "f02", "f01");
            this.GetMinus(row, "f06", "f05", "f04");
            // The f08 and f11 groups go through GetMinus_ex instead of GetMinus.
            this.GetMinus_ex(row, "f09", "f08", "f07");
            this.GetMinus_ex(row, "f12", "f11", "f10");
            // The final call passes f09 and f12, each the first field of one of the two calls
            // above it, so it must stay after them.
            this.GetMinus(row, "f13", "f09", "f12");
        }
        /// <summary>
        /// Fills f08 of one of the extra "00" rows from summed var_z1_var values for DQDM. remark 0
        /// takes z01 and remark 1 takes z02, both scaled by 0.001.
        /// </summary>
        private bool GetDataQHeZ(DataRow row, int remark)
        {
            bool result;
            try
            {
                double num = 0.001;
                DataTable dataTable = null;
                List<string> list = new List<string>();
                list.Add("2");
                list.Add("4");
                // Both xuhao "2" and "4" are requested, but only the "4" row is read.
                dataTable = base.dalfxb.SelectDataMulLine(base.var_z1_var, "xuhao,sum(z03) as z03,sum(z01) as z01,sum(z02) as z02", this.DQDM, list);
                double num2 = 0.0;
                double num3 = 0.0;
                if (dataTable != null && dataTable.Rows.Count != 0)
                {
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        if (dataTable.Rows[i]["xuhao"].ToString() == "4")
                        {
                            string text = dataTable.Rows[i]["z01"].ToString().Trim();
                            string text2 = dataTable.Rows[i]["z02"].ToString().Trim();
                            // A blank or DBNull cell trims to an empty string and counts as 0.
                            num2 = (string.IsNullOrEmpty(text) ? 0.0 : double.Parse(text));
                            num3 = (string.IsNullOrEmpty(text2) ? 0.0 : double.Parse(text2));
                            // f08 starts at 0, so a remark other than 0 or 1 leaves it at 0 rather
                            // than at last year's value.
                            row["f08"] = 0;
                            if (remark == 1)
                            {
                                // For example, a z02 of 2500 gives 2.5. A negative value gives
                                // -999999.0.
                                row["f08"] = ((num3 < 0.0) ? -999999.0 : Math.Round(num3 * num, 2, MidpointRounding.AwayFromZero));
                            }
                            else if (remark == 0)
                            {
                                row["f08"] = ((num2 < 0.0) ? -999999.0 : Math.Round(num2 * num, 2, MidpointRounding.AwayFromZero));
                            }
                        }
                    }
                }
                // Also returns true when no xuhao "4" row came back; in that case f08 is left as
                // it was.
                result = true;
            }
            catch (Exception ex)
            {
                FXBBase.log.Error("分析表1的GetDataQHeZ方法出错！", ex);
                result = false;
            }
            return result;
        }
    }
}
