/*
 * Builds the z10 indicator table for level 0 by merging two query results. A j5 result gives z01
 * to z03 per region, and the z1 rows picked by "5", "6" and "7" give z05 to z07. GetZBData walks
 * the shared build-info dictionary, gets an empty table from CreateTable, lets CreateDataZ fill it
 * and stores it in DataSave. CreateDataZ first emits one row per j5 region, taking and removing
 * that region's z1 rows, then emits rows for the z1 rows left over. Each row that gets z1 values
 * derives z04 from z05 to z07, and z08 as z04 over z03 in percent.
 */
using System;
using System.Data;
using System.Collections.Generic;
using log4net;
using System.Windows;

namespace Beldevo.Year_2017_Rep.View.zbsc
{
    /// <summary>
    /// 市区级气象部门指标计算类
    /// </summary>
    public class Z10 : ZBBase
    {
        /// <summary>
        /// Logger for this class; GetZBData writes any exception raised while building the table
        /// here before returning false.
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(Z10));
        /// <param name="dqdm">地区代码</param>
        /// <param name="dqmc">地区名称</param>
        /// <param name="znum">主数据库序号</param>
        /// <param name="znumf">辅助数据库序号</param>
        /// <param name="tablename">主数据名</param>
        /// <param name="tablenamef">辅助数据名</param>
        /// <param name="dwdm">单位代码</param>
        public Z10(string dqdm, string dqmc, int levelnumber, int znum, int znumf, string tablename, string tablenamef, string dwdm = null)
            : base(dqdm, dqmc, levelnumber, znum, znumf, tablename, tablenamef, dwdm)
        {
            // The base class's build info is pointed at the shared static dictionary, so every Z10
            // instance reads the same entries.
            ZBBH = "z10";
            ZbbuildinfoZ = ZbbuildinfoZlocal;
        }


        /// <summary>
        /// 指标构建信息
        /// </summary>
        protected static Dictionary<string, ZBInfodetial> ZbbuildinfoZlocal;

        static Z10()
        {
            ZbbuildinfoZlocal = new Dictionary<string, ZBInfodetial>();
            // The single entry is keyed "z10$3"; GetZBData builds its DataSave keys the same way,
            // from Tablenamedetial and Lsjbdm joined by '$'.
            ZbbuildinfoZlocal.Add("z10$3", new ZBInfodetial("z10", "3", string.Empty, true));
        }


        public override bool GetZBData()
        {
            try
            {
                // Only level 0 is computed; other levels report success without touching DataSave,
                // so it keeps whatever it held before.
                if (LevelNumber != 0)
                    return true;

                // DataSave is replaced on every level-0 call, so tables from an earlier call are
                // dropped.
                DataSave = new Dictionary<string, DataTable>();

                foreach (string key in ZbbuildinfoZ.Keys)
                {
                    DataTable dt = null;

                    // The steps must succeed in order: CreateTable supplies the empty table that
                    // CreateDataZ fills by ref. Any false stops the loop, and DataSave then holds
                    // only the entries already added.
                    if (!CreateTable(ZbbuildinfoZ[key].Tablenamedetial, Znum, out dt))
                        return false;

                    if (!CreateDataZ(ZbbuildinfoZ[key].Tablenamedetial, ZbbuildinfoZ[key].Lsjbdm, Znum, ref dt))
                        return false;

                    if (dt == null)
                        return false;

                    // A duplicate key would make Add throw, which the catch below turns into
                    // false.
                    DataSave.Add(ZbbuildinfoZ[key].Tablenamedetial + '$' + ZbbuildinfoZ[key].Lsjbdm, dt);
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("获取综10表数据出现错误", ex);
                return false;
            }
        }


        /// <summary>
        /// Never returns false itself; failures reach GetZBData as exceptions, and every other path
        /// ends in true.
        /// </summary>
        private bool CreateDataZ(string name, string lsjbdm, int number, ref DataTable dt)
        {
            // Region code "00" gets no rows: the table from CreateTable stays empty and still
            // counts as success.
            if (DQDM == "00")
                return true;

            List<string> columnnames = new List<string>();
            columnnames.Add(GetDataColumnNameByVariable(var_j5_4_1_var));//总营业时间
            columnnames.Add(GetDataColumnNameByVariable(var_j5_6_1_var));//影响业务时间

            columnnames.Add(GetDataColumnNameByVariable(var_j5_8_1_var));//总机时

            // IsXZHZ selects the overload that also passes XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK and
            // DQBS; both branches store into the shared j5table_nodj field.
            if (IsXZHZ)
            {
                j5table_nodj = dalzb.SelectData_nodj(DQDM, j5_name, columnnames, Conn, XZQH, SXMZ, GMLQ, BJSX, JJSX, LPTK, DQBS);
            }
            else
            {
                j5table_nodj = dalzb.SelectData_nodj(DQDM, j5_name, columnnames, Conn);
            }

            // The selectors "5", "6" and "7" are the same ones passed to SelectDataTable below for
            // z05, z06 and z07, and z03 is the column read from each z1 row.
            List<string> columnname_z1 = new List<string>();
            columnname_z1.Add("5");
            columnname_z1.Add("6");
            columnname_z1.Add("7"); ;

            columnnames.Clear();
            columnnames.Add("z03");

            // Unit codes are the region code followed by seven zeros; the same suffix is used
            // below to match j5 regions against z1 rows.
            string dq = DQDM + "0000000";
            if (DQDM == "00")
                dq = string.Empty;

            z1table = dalzb.SelectDataByxuhao_nodj(dq, z1_name, columnname_z1, columnnames, 0, Conn);

            if ((j5table_nodj != null && j5table_nodj.Rows.Count != 0) || (z1table != null && z1table.Rows.Count != 0))
            {
                // num numbers rows from 1 and carries on through both loops, so xuhao has no gaps
                // across j5-based and leftover z1 rows.
                int num = 1;

                if (j5table_nodj != null && j5table_nodj.Rows.Count != 0)
                {
                    for (int i = 0; i < j5table_nodj.Rows.Count; i++)
                    {
                        DataRow newrow = dt.NewRow();

                        newrow["xuhao"] = num;
                        num++;

                        string dqdm = j5table_nodj.Rows[i]["dqdm"].ToString();

                        newrow["dqdm"] = dqdm;
                        newrow["lsjbdm"] = 3;
                        // dwdm is the j5 region code plus seven zeros, the form that z1 rows are
                        // matched on.
                        newrow["dwdm"] = j5table_nodj.Rows[i]["dqdm"] + "0000000";

                        SetRow(newrow, "z01", j5table_nodj.Rows[i], GetDataColumnNameByVariable(var_j5_4_1_var));//总营业时间
                        SetRow(newrow, "z02", j5table_nodj.Rows[i], GetDataColumnNameByVariable(var_j5_6_1_var));//影响业务时间
                        SetRow(newrow, "z03", j5table_nodj.Rows[i], GetDataColumnNameByVariable(var_j5_8_1_var));//总机时

                        // z08    z05    z06    z07    z04
                        int index = i;

                        if (z1table != null && z1table.Rows.Count != 0)
                        {
                            // The z1 row at the same position is tried first. When it is out of
                            // range or has another code, all z1 rows are scanned, and index stays
                            // -1 if none matches. index is only used as a found flag.
                            if (i >= z1table.Rows.Count || z1table.Rows[i]["dqdm"].ToString() != dqdm + "0000000")
                            {
                                index = -1;

                                for (int j = 0; j < z1table.Rows.Count; j++)
                                {
                                    if (z1table.Rows[j]["dqdm"].ToString() == dqdm + "0000000")
                                    {
                                        index = j;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            index = -1;
                        }

                        if (index != -1)
                        {
                            // Each matched z1 row is removed once copied, so the leftover loop
                            // below only sees z1 rows that no j5 region claimed.
                            DataRow dr = SelectDataTable(z1table, "5", dqdm + "0000000");
                            if (dr != null)
                            {
                                SetRow(newrow, "z05", dr, "z03");
                                z1table.Rows.Remove(dr);
                            }

                            dr = SelectDataTable(z1table, "6", dqdm + "0000000");
                            if (dr != null)
                            {
                                SetRow(newrow, "z06", dr, "z03");
                                z1table.Rows.Remove(dr);
                            }

                            dr = SelectDataTable(z1table, "7", dqdm + "0000000");
                            if (dr != null)
                            {
                                SetRow(newrow, "z07", dr, "z03");
                                z1table.Rows.Remove(dr);
                            }

                            List<double> newdoubles = new List<double>();

                            // Only non-null parts are passed to ColumnsPlusResult; when all three
                            // are null, z04 stays unset.
                            if (!newrow.IsNull("z05"))
                                newdoubles.Add(GetDouble(newrow["z05"]));

                            if (!newrow.IsNull("z06"))
                                newdoubles.Add(GetDouble(newrow["z06"]));

                            if (!newrow.IsNull("z07"))
                                newdoubles.Add(GetDouble(newrow["z07"]));

                            if (newdoubles.Count != 0)
                                newrow["z04"] = ColumnsPlusResult(newdoubles);

                            // z08 is z04 as a percentage of z03: z04 12 and z03 480 give 12 / 480
                            // * 100 = 2.5. A null or zero z03, or a null z04, gives 0 instead of
                            // dividing.
                            if (!newrow.IsNull("z03"))
                            {
                                if (GetDouble(newrow["z03"]) == 0)
                                    newrow["z08"] = 0.0;
                                else if (!newrow.IsNull("z04"))
                                    newrow["z08"] = GetDouble(newrow["z04"]) * 1.0 / (GetDouble(newrow["z03"]) * 1.0) * 100;
                                else
                                    newrow["z08"] = 0.0;
                            }
                            else
                                newrow["z08"] = 0.0;

                            CompleteRow(newrow, Znum);
                            dt.Rows.Add(newrow);
                        }
                        else
                        {
                            // A j5 region with no z1 match keeps only z01 to z03; z04 to z08 are
                            // left unfilled.
                            CompleteRow(newrow, Znum);
                            dt.Rows.Add(newrow);
                        }
                    }
                }

                if (z1table != null && z1table.Rows.Count != 0)
                {
                    // Rows are copied to an array because Remove inside the loop changes
                    // z1table.Rows; rows already removed are Detached and skipped.
                    DataRow[] z1rows = new DataRow[z1table.Rows.Count];
                    z1table.Rows.CopyTo(z1rows, 0);

                    for (int i = 0; i < z1rows.Length; i++)
                    {
                        if (z1rows[i].RowState == DataRowState.Detached)
                            continue;

                        DataRow newrow = dt.NewRow();

                        newrow["xuhao"] = num;
                        num++;

                        // The region code is the first two characters of the z1 code. A code
                        // shorter than two characters throws, and GetZBData then reports false.
                        // dwdm keeps the full code.
                        string dqdm = z1rows[i]["dqdm"].ToString().Substring(0, 2);

                        newrow["dqdm"] = dqdm;
                        newrow["lsjbdm"] = 3;
                        newrow["dwdm"] = z1rows[i]["dqdm"];

                        // Leftover rows have no j5 data, so z01 to z03 are zero, which makes z08
                        // always come out as 0 below.
                        newrow["z01"] = 0; newrow["z02"] = 0; newrow["z03"] = 0;
                        //        z08    z05    z06    z07    z04

                        DataRow dr = SelectDataTable(z1table, "5", dqdm + "0000000");
                        // Each z1 row found here is removed, so later iterations meet it as
                        // Detached and skip it.
                        if (dr != null)
                        {
                            SetRow(newrow, "z05", dr, "z03");
                            z1table.Rows.Remove(dr);
                        }

                        dr = SelectDataTable(z1table, "6", dqdm + "0000000");
                        if (dr != null)
                        {
                            SetRow(newrow, "z06", dr, "z03");
                            z1table.Rows.Remove(dr);
                        }

                        dr = SelectDataTable(z1table, "7", dqdm + "0000000");
                        if (dr != null)
                        {
                            SetRow(newrow, "z07", dr, "z03");
                            z1table.Rows.Remove(dr);
                        }

                        List<double> doubles = new List<double>();

                        if (!newrow.IsNull("z05"))
                            doubles.Add(GetDouble(newrow["z05"]));

                        if (!newrow.IsNull("z06"))
                            doubles.Add(GetDouble(newrow["z06"]));

                        if (!newrow.IsNull("z07"))
                            doubles.Add(GetDouble(newrow["z07"]));

                        if (doubles.Count != 0)
                            newrow["z04"] = ColumnsPlusResult(doubles);

                        if (!newrow.IsNull("z03"))
                        {
                            if (GetDouble(newrow["z03"]) == 0)
                                newrow["z08"] = 0.0;
                            else if (!newrow.IsNull("z04"))
                                newrow["z08"] = GetDouble(newrow["z04"]) * 1.0 / (GetDouble(newrow["z03"]) * 1.0) * 100;
                            else
                                newrow["z08"] = 0.0;
                        }
                        else
                            newrow["z08"] = 0.0;

                        CompleteRow(newrow, Znum);
                        dt.Rows.Add(newrow);
                    }
                }
            }
            // Success is returned even when both queries are empty; dt then has no rows.
            return true;
        }
    }
}
