/*
 * Builds the z10 indicator table by merging per-region j5 source values (z01–z03) with rows 5, 6
 * and 7 of the z1 table (z05–z07), then derives z04 and z08 from them. GetZBData drives the work:
 * for each registered entry it calls the base CreateTable, fills the table through CreateDataZ and
 * stores the result in DataSave. CreateDataZ pairs z1 rows with j5 rows by region code plus seven
 * zeros, and removes each z1 row it uses so a second pass can emit rows for z1 regions that had no
 * j5 row. Query results go into the base fields j5table_nodj and z1table, which each call
 * overwrites.
 */
using IxvoLia.DataAccess;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;

namespace IxvoLia.View.Indicators
{
    public class Table10Builder : ZBBase
    {
        /// <summary>
        /// Shared by all instances; the constructor hands this same dictionary to ZbbuildinfoZ, so
        /// GetZBData iterates exactly these entries.
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocal;
        static Table10Builder()
        {
            ZbbuildinfoZlocal = new Dictionary<string, ZBInfodetial>();
            // Holds a single entry keyed "z10$3", so GetZBData builds one table.
            ZbbuildinfoZlocal.Add(string.Format("{0}${1}", "z10", "3"), new ZBInfodetial("z10", "3", string.Empty, true));
        }
        private ILog log = LogManager.GetLogger(typeof(Table10Builder));

        public Table10Builder(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef, string dwdm = null)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef, dwdm)
        {
            IndicatorCode = "z10";
            // Assigns the shared static dictionary itself, so every builder sees the same entries.
            ZbbuildinfoZ = ZbbuildinfoZlocal;
        }
        public override bool GetZBData()
        {
            try
            {
                // Only level zero builds data; other levels report success with DataSave left as
                // it was.
                if (LevelNumber != 0) return true;
                // A fresh dictionary per call keeps tables from an earlier call out of the result.
                DataSave = new Dictionary<string, DataTable>();
                foreach (string item in ZbbuildinfoZ.Keys)
                {
                    DataTable dtzb = null;
                    if (!CreateTable(ZbbuildinfoZ[item].Tablenamedetial, this.ZColumnCount, out dtzb))
                        return false;
                    if (!CreateDataZ(ZbbuildinfoZ[item].Tablenamedetial, ZbbuildinfoZ[item].Lsjbdm, this.ZColumnCount, ref dtzb))
                        return false;
                    if (dtzb == null)
                        return false;
                    // Stores the table under its detail table name and lsjbdm joined by "$".
                    DataSave.Add(ZbbuildinfoZ[item].Tablenamedetial + "$" + ZbbuildinfoZ[item].Lsjbdm, dtzb);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the queries or the row filling ends up here and is logged;
                // the caller gets false.
                log.Error("获取综10表数据出现错误", ex);
                return false;
            }
        }
        private bool CreateDataZ(string name, string lsjbdm, int number, ref DataTable dt)
        {
            // Region "00" returns success with the table left empty.
            if (this.RegionCode == "00")
                return true;
            List<string> cznames = new List<string>();
            // These three j5 columns feed z01, z02 and z03 below, in this order.
            cznames.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_4_1_var));
            cznames.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_6_1_var));
            cznames.Add(ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_8_1_var));
            //查询库表
            if (this.IsTownshipSummary)
            {
                // Township summaries pass the extra division and filter arguments to the query.
                j5table_nodj = ZBBase.IndicatorDal.SelectData_nodj(this.RegionCode, ZBBase.j5_name, cznames, Conn, AdministrativeDivision, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS);
            }
            else
            {
                j5table_nodj = ZBBase.IndicatorDal.SelectData_nodj(this.RegionCode, ZBBase.j5_name, cznames, Conn);
            }
            List<string> znull = new List<string>();
            znull.Add("5"); znull.Add("6"); znull.Add("7");
            cznames.Clear(); cznames.Add("z03");
            string dwdm = this.RegionCode + "0000000";
            // Fetches the z03 column of z1 rows 5, 6 and 7 for the unit code formed from the
            // region code plus seven zeros.
            z1table = ZBBase.IndicatorDal.SelectDataByxuhao_nodj(dwdm, z1_name, znull, cznames, 0, Conn);//综1 5 6 7
            // When both queries return nothing, dt stays empty and the method still returns true.
            if ((j5table_nodj != null && j5table_nodj.Rows.Count != 0) || (z1table != null && z1table.Rows.Count != 0))
            {
                // The serial number runs on across both loops, so rows added from leftover z1 rows
                // continue the j5 numbering.
                int xuhao = 1;
                if (j5table_nodj != null && j5table_nodj.Rows.Count != 0)
                {
                    for (int i = 0; i < j5table_nodj.Rows.Count; i++)
                    {
                        DataRow dtzr = dt.NewRow();
                        dtzr["xuhao"] = xuhao;
                        xuhao++;
                        string dqdmrow = j5table_nodj.Rows[i]["dqdm"].ToString();
                        dtzr["dqdm"] = dqdmrow;
                        dtzr["lsjbdm"] = 3;
                        // Unit code is the region code plus seven zeros, e.g. "11" becomes
                        // "110000000"; the z1 rows are matched against the same form.
                        dtzr["dwdm"] = j5table_nodj.Rows[i]["dqdm"] + "0000000";
                        SetRow(dtzr, "z01", j5table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_4_1_var));
                        SetRow(dtzr, "z02", j5table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_6_1_var));
                        SetRow(dtzr, "z03", j5table_nodj.Rows[i], ZBBase.GetDataColumnNameByVariable(ZBBase.var_j5_8_1_var));
                        // First guesses that the z1 row at the same index belongs to this region,
                        // and searches only when that guess fails.
                        int mtkrow = i;

                        if (z1table != null && z1table.Rows.Count != 0)
                        {
                            if (i >= z1table.Rows.Count || z1table.Rows[i]["dqdm"].ToString() != dqdmrow + "0000000")
                            {
                                mtkrow = -1;
                                for (int j = 0; j < z1table.Rows.Count; j++)
                                {
                                    if (z1table.Rows[j]["dqdm"].ToString() == dqdmrow + "0000000")
                                    {
                                        mtkrow = j;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            mtkrow = -1;
                        }
                        // mtkrow serves only as a found flag; the values are fetched separately
                        // for rows 5, 6 and 7 through SelectDataTable.
                        if (mtkrow != -1)
                        {
                            DataRow dr1 = SelectDataTable(z1table, "5", dqdmrow + "0000000");
                            if (dr1 != null)
                            {
                                SetRow(dtzr, "z05", dr1, "z03");
                                // Removing the used z1 row stops the second loop from emitting
                                // this region again.
                                z1table.Rows.Remove(dr1);
                            }
                            dr1 = SelectDataTable(z1table, "6", dqdmrow + "0000000");
                            if (dr1 != null)
                            {
                                SetRow(dtzr, "z06", dr1, "z03");
                                z1table.Rows.Remove(dr1);
                            }
                            dr1 = SelectDataTable(z1table, "7", dqdmrow + "0000000");
                            if (dr1 != null)
                            {
                                SetRow(dtzr, "z07", dr1, "z03");
                                z1table.Rows.Remove(dr1);
                            }
                            //z04行
                            List<double> dbzr = new List<double>();
                            if (!dtzr.IsNull("z05"))
                                dbzr.Add(GetDouble(dtzr["z05"]));
                            if (!dtzr.IsNull("z06"))
                                dbzr.Add(GetDouble(dtzr["z06"]));
                            if (!dtzr.IsNull("z07"))
                                dbzr.Add(GetDouble(dtzr["z07"]));
                            // z04 is set only when at least one of z05–z07 is present; otherwise
                            // it stays null.
                            if (dbzr.Count != 0)
                                dtzr["z04"] = ColumnsPlusResult(dbzr);
                            //z08  
                            if (!dtzr.IsNull("z03"))
                            {
                                // z08 is z04 divided by z03, e.g. z04 = 30 and z03 = 120 give
                                // 0.25; a zero or null z03, or a null z04, gives 0.
                                if (GetDouble(dtzr["z03"]) == 0)
                                    dtzr["z08"] = 0d;
                                else
                                {
                                    if (!dtzr.IsNull("z04"))
                                        dtzr["z08"] = GetDouble(dtzr["z04"]) * 1.0 / (GetDouble(dtzr["z03"]) * 1.0);
                                    else
                                        dtzr["z08"] = 0d;
                                }
                            }
                            else
                                dtzr["z08"] = 0d;
                            CompleteRow(dtzr, this.ZColumnCount);
                            dt.Rows.Add(dtzr);
                        }
                        else
                        {
                            // With no matching z1 row, only z01–z03 come from data and CompleteRow
                            // handles the rest.
                            CompleteRow(dtzr, this.ZColumnCount);
                            dt.Rows.Add(dtzr);
                        }
                    }
                }
                // Whatever remains in z1table belongs to regions with no j5 row.
                if (z1table != null && z1table.Rows.Count != 0)
                {
                    DataRow[] z1rows = new DataRow[z1table.Rows.Count];
                    // Works from a snapshot array because the Remove calls below change
                    // z1table.Rows while the loop runs.
                    z1table.Rows.CopyTo(z1rows, 0);

                    for (int i = 0; i < z1rows.Length; i++)
                    {
                        // Rows removed earlier in this loop are detached from the table and
                        // skipped here.
                        if (z1rows[i].RowState == DataRowState.Detached)
                            continue;

                        DataRow dtzr = dt.NewRow();
                        dtzr["xuhao"] = xuhao;
                        xuhao++;
                        // Takes the first two characters as the region code; a shorter code makes
                        // Substring throw, which GetZBData catches and turns into false.
                        string dqdm = z1rows[i]["dqdm"].ToString().Substring(0, 2);
                        dtzr["dqdm"] = dqdm;
                        dtzr["lsjbdm"] = 3;
                        dtzr["dwdm"] = z1rows[i]["dqdm"];
                        // These regions have no j5 values, so z01–z03 are written as 0.
                        dtzr["z01"] = 0;
                        dtzr["z02"] = 0;
                        dtzr["z03"] = 0;
                        // The lookup uses the two-character code plus zeros, so this row and its
                        // sibling rows for 5, 6 and 7 are consumed together.
                        DataRow dr1 = SelectDataTable(z1table, "5", dqdm + "0000000");
                        if (dr1 != null)
                        {
                            SetRow(dtzr, "z05", dr1, "z03");
                            z1table.Rows.Remove(dr1);
                        }
                        dr1 = SelectDataTable(z1table, "6", dqdm + "0000000");
                        if (dr1 != null)
                        {
                            SetRow(dtzr, "z06", dr1, "z03");
                            z1table.Rows.Remove(dr1);
                        }
                        dr1 = SelectDataTable(z1table, "7", dqdm + "0000000");
                        if (dr1 != null)
                        {
                            SetRow(dtzr, "z07", dr1, "z03");
                            z1table.Rows.Remove(dr1);
                        }
                        //z04行
                        List<double> dbzr = new List<double>();
                        if (!dtzr.IsNull("z05"))
                            dbzr.Add(GetDouble(dtzr["z05"]));
                        if (!dtzr.IsNull("z06"))
                            dbzr.Add(GetDouble(dtzr["z06"]));
                        if (!dtzr.IsNull("z07"))
                            dbzr.Add(GetDouble(dtzr["z07"]));
                        if (dbzr.Count != 0)
                            dtzr["z04"] = ColumnsPlusResult(dbzr);
                        //z08  
                        if (!dtzr.IsNull("z03"))
                        {
                            if (GetDouble(dtzr["z03"]) == 0)
                                dtzr["z08"] = 0d;
                            else
                            {
                                if (!dtzr.IsNull("z04"))
                                    dtzr["z08"] = GetDouble(dtzr["z04"]) * 1.0 / (GetDouble(dtzr["z03"]) * 1.0);
                                else
                                    dtzr["z08"] = 0d;
                            }
                        }
                        else
                            dtzr["z08"] = 0d;
                        // Same z04 and z08 derivation as the first loop; the finished row is
                        // appended after the j5 rows.
                        CompleteRow(dtzr, this.ZColumnCount);
                        dt.Rows.Add(dtzr);
                    }
                }
            }
            // Success doesn't mean any rows were added.
            return true;
        }
    }
}
