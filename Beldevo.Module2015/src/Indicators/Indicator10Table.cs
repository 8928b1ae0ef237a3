/*
 * Produces the rows of the level-0 z10 detail table for the current RegionCode by merging
 * per-region values from the j5 table with category 5 to 9 rows from the z1 table. GetZBData walks
 * the entry that the constructor puts in ZbbuildinfoZ: CreateTable builds an empty table,
 * CreateDataZ fills it, and the result goes into DataSave. CreateDataZ runs two passes that share
 * one serial counter. The first pass makes a row for each j5 region and pulls that region's z1
 * rows, removing each one it uses from z1table. The second pass turns whatever is left in z1table
 * into rows of its own, so it depends on the first pass having run over the same z1table.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using Beldevo.Common;
using Beldevo.Configuration;

namespace Beldevo.Module2015.Indicators
{
    /// <summary>
    /// Builds the z10 indicator table per region from the j5 table (z01-z03) and the z1 table
    /// (categories 5 to 9 summed into z04), with z10 = z04 / z03.
    /// </summary>
    public class Indicator10Table : ZBBase
    {
        /// <summary>
        /// Used only by the catch in GetZBData, which logs the exception before returning false.
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(Indicator10Table));
        /// <summary>
        /// All parameters go straight to the base constructor; the body then sets the indicator
        /// code and the detail entries to build.
        /// </summary>
        public Indicator10Table(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef)
        {
            IndicatorCode = "z10";
            // A new dictionary replaces whatever the base set, so GetZBData builds only the entry
            // added below.
            ZbbuildinfoZ = new Dictionary<string, ZBInfodetial>();
            // The only detail table built, keyed by table name and level code "3".
            ZbbuildinfoZ.Add("z10$3", new ZBInfodetial("z10", "3", "", true));
        }

        /// <summary>
        /// Returns false if table creation or filling fails, or if any exception is thrown inside,
        /// including one raised from CreateDataZ. At levels other than 0, DataSave is left as it
        /// was before the call.
        /// </summary>
        public override bool GetZBData()
        {
            try
            {
                // Data is produced only at level 0; other levels report success with nothing
                // stored.
                if (LevelNumber != 0)
                {
                    return true;
                }

                // Recreated on every level-0 call, so the Add below cannot collide with a key
                // stored by an earlier call.
                DataSave = new Dictionary<string, DataTable>();

                DataTable dt = null;
                foreach (string key in ZbbuildinfoZ.Keys)
                {
                    dt = null;
                    //创建表。
                    if (!CreateTable(ZbbuildinfoZ[key].Tablenamedetial, IndicatorCount, out dt))
                    {
                        return false;
                    }
                    // The table from CreateTable is filled in place. A false result stops the loop
                    // without storing anything in DataSave for this entry.
                    if (!CreateDataZ(ZbbuildinfoZ[key].Tablenamedetial, ZbbuildinfoZ[key].LevelCode, IndicatorCount, ref dt))
                    {
                        return false;
                    }
                    if (dt == null)
                    {
                        return false;
                    }

                    // Stored under "table$level", the same form as the dictionary key, e.g.
                    // "z10$3".
                    DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial + "$" + ZbbuildinfoZ[key].LevelCode, dt);
                }
                return true;
            }
            catch (Exception ex)
            {
                // The exception is swallowed here, and the caller only sees false.
                log.Error("获取综10表数据出现错误", ex);
                return false;
            }
        }

        /// <summary>
        /// Appends rows to dt, which must already have the xuhao, dqdm, lsjbdm, xxdm and z01 to z10
        /// columns written below. With data present, the shown body returns true whether or not any
        /// rows were added; failures surface only as exceptions.
        /// </summary>
        private bool CreateDataZ(string name, string lsjbdm, int number, ref DataTable dt)
        {
            // Region "00" yields an empty table but still counts as success.
            if (RegionCode == "00")
            {
                return true;
            }

            // The three j5 columns are looked up by variable, and the same three names are used
            // again when copying into z01 to z03, so the order here must match.
            List<string> cols = new List<string>();
            cols.Add(GetDataColumnNameByVariable(var_j5_4_1_var));
            cols.Add(GetDataColumnNameByVariable(var_j5_6_1_var));
            cols.Add(GetDataColumnNameByVariable(var_j5_8_1_var));
            j5table_nodj = ZbDataAccess.SelectData_nodj(RegionCode, j5_name, cols, Conn);

            // Category values 5 to 9 map one-to-one onto z05 to z09 further down; z03 is the only
            // z1 column read.
            List<string> values = new List<string>();
            values.Add("5");
            values.Add("6");
            values.Add("7");
            values.Add("8");
            values.Add("9");
            // The list is reused for the z1 query, so it is cleared only after the j5 query has
            // been issued.
            cols.Clear();
            cols.Add("z03");
            // z1 rows are keyed by the region code padded with seven zeros, e.g. "35" becomes
            // "350000000".
            string tempdm = RegionCode + "0000000";
            z1table = ZbDataAccess.SelectDataByxuhao_nodj(tempdm, z1_name, values, cols, 0, Conn);

            // Rows are built if either source has data; regions found only in z1 are added by the
            // second loop.
            if ((j5table_nodj != null && j5table_nodj.Rows.Count != 0) || (z1table != null && z1table.Rows.Count != 0))
            {
                // Serial number runs across both loops, so z1-only regions continue after the j5
                // regions.
                int xuhao = 1;
                if (j5table_nodj != null && j5table_nodj.Rows.Count != 0)
                {
                    for (int i = 0; i < j5table_nodj.Rows.Count; i++)
                    {
                        DataRow newrow = dt.NewRow();

                        // Numbering starts at 1 and gives one number per added row, in the order
                        // rows are added.
                        newrow["xuhao"] = xuhao;
                        xuhao++;

                        string DQDM = j5table_nodj.Rows[i]["dqdm"].ToString();

                        newrow["dqdm"] = DQDM;
                        // Matches the level code "3" of the only entry the constructor registers.
                        newrow["lsjbdm"] = 3;
                        //企咱们地区代码只有2位，这个数据需要2位加上7个0
                        newrow["xxdm"] = j5table_nodj.Rows[i]["dqdm"] + "0000000";
                        // z01 to z03 come from the three j5 columns queried above, in the same
                        // order.
                        SetRow(newrow, "z01", j5table_nodj.Rows[i], GetDataColumnNameByVariable(var_j5_4_1_var));
                        SetRow(newrow, "z02", j5table_nodj.Rows[i], GetDataColumnNameByVariable(var_j5_6_1_var));
                        SetRow(newrow, "z03", j5table_nodj.Rows[i], GetDataColumnNameByVariable(var_j5_8_1_var));

                        // Tries the same position in z1 first and falls back to a linear search by
                        // padded code; -1 means the region has no z1 data.
                        int index = i;
                        if (z1table != null && z1table.Rows.Count != 0)
                        {
                            // The bounds check comes first, so Rows[i] is never read past the end.
                            // For example, with 4 j5 rows and 3 z1 rows, i = 3 always falls
                            // through to the search. Earlier removals shift z1 positions, so this
                            // shortcut often misses and the search does the real matching.
                            if (i >= z1table.Rows.Count || z1table.Rows[i]["dqdm"].ToString() != DQDM + "0000000")
                            {
                                index = -1;
                                for (int ii = 0; ii < z1table.Rows.Count; ii++)
                                {
                                    if (z1table.Rows[ii]["dqdm"].ToString() == DQDM + "0000000")
                                    {
                                        index = ii;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            index = -1;
                        }

                        // index only decides whether the region has z1 data; the rows actually
                        // used are fetched by category and padded code through SelectDataTable.
                        if (index != -1)
                        {
                            DataRow tempdr = SelectDataTable(z1table, "5", DQDM + "0000000");
                            if (tempdr != null)
                            {
                                SetRow(newrow, "z05", tempdr, "z03");
                                // Each matched z1 row is removed so the second loop sees only
                                // regions absent from j5.
                                z1table.Rows.Remove(tempdr);
                            }

                            tempdr = SelectDataTable(z1table, "6", DQDM + "0000000");
                            if (tempdr != null)
                            {
                                SetRow(newrow, "z06", tempdr, "z03");
                                z1table.Rows.Remove(tempdr);
                            }

                            tempdr = SelectDataTable(z1table, "7", DQDM + "0000000");
                            if (tempdr != null)
                            {
                                SetRow(newrow, "z07", tempdr, "z03");
                                z1table.Rows.Remove(tempdr);
                            }

                            tempdr = SelectDataTable(z1table, "8", DQDM + "0000000");
                            if (tempdr != null)
                            {
                                SetRow(newrow, "z08", tempdr, "z03");
                                z1table.Rows.Remove(tempdr);
                            }

                            tempdr = SelectDataTable(z1table, "9", DQDM + "0000000");
                            if (tempdr != null)
                            {
                                SetRow(newrow, "z09", tempdr, "z03");
                                z1table.Rows.Remove(tempdr);
                            }

                            // Only non-null categories are summed; if all five are null, z04 stays
                            // null.
                            List<double> data = new List<double>();

                            // Each present category is converted with GetDouble before summing.
                            if (!newrow.IsNull("z05"))
                            {
                                data.Add(GetDouble(newrow["z05"]));
                            }

                            if (!newrow.IsNull("z06"))
                            {
                                data.Add(GetDouble(newrow["z06"]));
                            }

                            if (!newrow.IsNull("z07"))
                            {
                                data.Add(GetDouble(newrow["z07"]));
                            }

                            if (!newrow.IsNull("z08"))
                            {
                                data.Add(GetDouble(newrow["z08"]));
                            }

                            if (!newrow.IsNull("z09"))
                            {
                                data.Add(GetDouble(newrow["z09"]));
                            }

                            if (data.Count != 0)
                            {
                                newrow["z04"] = ColumnsPlusResult(data);
                            }

                            if (!newrow.IsNull("z03"))
                            {

                                // A zero or missing z03 gives z10 = 0 instead of dividing by zero.
                                // Example: z04 = 30, z03 = 120 gives z10 = 0.25.
                                if (GetDouble(newrow["z03"]) == 0)
                                {
                                    newrow["z10"] = 0d;
                                }
                                else
                                {
                                    // A non-zero z03 with no category data at all also yields z10
                                    // = 0.
                                    if (!newrow.IsNull("z04"))
                                    {
                                        newrow["z10"] = GetDouble(newrow["z04"]) * 1.00 / (GetDouble(newrow["z03"]) * 1.00);
                                    }
                                    else
                                    {
                                        newrow["z10"] = 0d;
                                    }
                                }
                            }
                            else
                            {
                                newrow["z10"] = 0d;
                            }

                            // CompleteRow runs on every row just before it is added, in both
                            // branches of both loops.
                            CompleteRow(newrow, IndicatorCount);

                            dt.Rows.Add(newrow);
                        }
                        else
                        {
                            // A region with no z1 data keeps z05-z10 as CompleteRow leaves them;
                            // z10 is not set to 0 here.
                            CompleteRow(newrow, IndicatorCount);
                            dt.Rows.Add(newrow);
                        }

                    }
                }

                // Second pass: at this point z1table holds only rows for regions that never
                // appeared in j5.
                if (z1table != null && z1table.Rows.Count != 0)
                {
                    // The rows are copied to an array because Remove inside the loop shrinks
                    // z1table.Rows; indexing the live collection would skip the row that moves
                    // into each removed slot.
                    DataRow[] z1rows = new DataRow[z1table.Rows.Count];
                    z1table.Rows.CopyTo(z1rows, 0);

                    for (int i = 0; i < z1rows.Length; i++)
                    {
                        // Rows already removed in an earlier iteration are Detached. For example,
                        // if region "41" has categories 5, 6 and 7 at positions 0 to 2, iteration
                        // 0 consumes and removes all three, and iterations 1 and 2 skip them here.
                        if (z1rows[i].RowState == DataRowState.Detached)
                            continue;

                        DataRow newrow = dt.NewRow();

                        newrow["xuhao"] = xuhao;
                        xuhao++;

                        // Takes the first two characters back as the region code, which needs the
                        // stored key to be at least two characters long.
                        string DQDM = z1rows[i]["dqdm"].ToString().Substring(0, 2);

                        newrow["dqdm"] = DQDM;
                        newrow["lsjbdm"] = 3;
                        // xxdm keeps the stored z1 key as it is rather than rebuilding it from the
                        // two-character code.
                        newrow["xxdm"] = z1rows[i]["dqdm"];
                        newrow["z01"] = 0;
                        newrow["z02"] = 0;
                        // These regions have no j5 values, so z01-z03 are zero and z10 always ends
                        // up 0.
                        newrow["z03"] = 0;

                        // Lookups use the two-character code padded again with seven zeros, the
                        // same form the first pass uses.
                        DataRow tempdr = SelectDataTable(z1table, "5", DQDM + "0000000");
                        if (tempdr != null)
                        {
                            SetRow(newrow, "z05", tempdr, "z03");
                            z1table.Rows.Remove(tempdr);
                        }

                        tempdr = SelectDataTable(z1table, "6", DQDM + "0000000");
                        if (tempdr != null)
                        {
                            SetRow(newrow, "z06", tempdr, "z03");
                            z1table.Rows.Remove(tempdr);
                        }

                        tempdr = SelectDataTable(z1table, "7", DQDM + "0000000");
                        if (tempdr != null)
                        {
                            SetRow(newrow, "z07", tempdr, "z03");
                            z1table.Rows.Remove(tempdr);
                        }

                        tempdr = SelectDataTable(z1table, "8", DQDM + "0000000");
                        if (tempdr != null)
                        {
                            SetRow(newrow, "z08", tempdr, "z03");
                            z1table.Rows.Remove(tempdr);
                        }

                        tempdr = SelectDataTable(z1table, "9", DQDM + "0000000");
                        if (tempdr != null)
                        {
                            SetRow(newrow, "z09", tempdr, "z03");
                            z1table.Rows.Remove(tempdr);
                        }

                        // z04 is still summed, so these rows carry category totals even though
                        // their ratio comes out 0.
                        List<double> data = new List<double>();

                        if (!newrow.IsNull("z05"))
                        {
                            data.Add(GetDouble(newrow["z05"]));
                        }

                        if (!newrow.IsNull("z06"))
                        {
                            data.Add(GetDouble(newrow["z06"]));
                        }

                        if (!newrow.IsNull("z07"))
                        {
                            data.Add(GetDouble(newrow["z07"]));
                        }

                        if (!newrow.IsNull("z08"))
                        {
                            data.Add(GetDouble(newrow["z08"]));
                        }

                        if (!newrow.IsNull("z09"))
                        {
                            data.Add(GetDouble(newrow["z09"]));
                        }

                        if (data.Count != 0)
                        {
                            newrow["z04"] = ColumnsPlusResult(data);
                        }

                        // Same ratio logic as the first pass; with z03 set to 0 above, only the
                        // first branch is reached.
                        if (!newrow.IsNull("z03"))
                        {
                            if (GetDouble(newrow["z03"]) == 0)
                            {
                                newrow["z10"] = 0d;
                            }
                            else
                            {
                                if (!newrow.IsNull("z04"))
                                {
                                    newrow["z10"] = GetDouble(newrow["z04"]) * 1.00 / (GetDouble(newrow["z03"]) * 1.00);
                                }
                                else
                                {
                                    newrow["z10"] = 0d;
                                }
                            }
                        }
                        else
                        {
                            newrow["z10"] = 0d;
                        }

                        CompleteRow(newrow, IndicatorCount);

                        dt.Rows.Add(newrow);
                    }
                }
            }
            // Also reached when neither source returned rows, leaving dt empty.
            return true;
        }
    }
}
