/*
 * Builds the one-row analysis table 5 for a region: it creates an empty table, fills one row with
 * ratios and stores the table in DataSave. Each ratio comes from two data sets fetched by sequence
 * number (xuhao). One set supplies z13 and z14 and the other supplies z19, and each ratio is (z13
 * + z14) / z19 rounded to two places. The Fubiao flag picks one of two column layouts and also
 * picks the build path. The main path adds last-year values before the ratio step and table values
 * after it. The supplement path runs only the ratio step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using Beldevo.Common;
using Beldevo.DataAccess.Fxbinfor;

namespace Beldevo.Module2015.FxbAnalysis
{
    /// <summary>
    /// Table 5 generator on top of FXBBase. It reads the region code and name, the level, the table
    /// names and the Fubiao flag from base-class state set by the constructor.
    /// </summary>
    public class FxbTable5Report : FXBBase
    {
        /// <summary>
        /// All arguments are passed unchanged to the base constructor, and nothing else is set up
        /// here.
        /// </summary>
        public FxbTable5Report(string dqdm, string dqmc, int levelnumber, int num, int numlastyear, string tablenamelastyear, string tablename, string schooldif, bool fubiao)
            : base(dqdm, dqmc, levelnumber, num, numlastyear, tablenamelastyear, tablename, schooldif, fubiao)
        {

        }
        /// <summary>
        /// Entry point for building the table. It returns false if either row builder fails or an
        /// exception is thrown, and in that case nothing is added to DataSave.
        /// </summary>
        public override bool GetFXBData()
        {
            try
            {
                DataTable fxbdt = null;
                // CreateTable supplies the empty table through its out parameter, and both row
                // builders below append exactly one row to it.
                CreateTable(Tablename, Num, out fxbdt);
                // The Fubiao flag decides which builder runs, and GetData reads the same flag to
                // choose the column layout. Both choices therefore always match.
                if (Fubiao)
                { if (!GetFXbDataf5f(ref fxbdt)) { return false; } }
                else
                { if (!GetFXbDataf5(ref fxbdt)) { return false; } }
                // The table is stored under the table name plus the "$empty" suffix. A second call
                // with the same Tablename adds the same key again.
                DataSave.Add(Tablename + "$empty", fxbdt);
                return true;
            }
            catch (Exception ex)
            {
                // The error goes to the user in a message box and also to the log before false is
                // returned.
                MessageBox.Show("分析表5中的GetFXBoxData方法出错，错误提示为：" + ex, "警告", MessageBoxButtons.OK);
                log.Error("分析表5中的GetFXBoxData方法出错", ex);
                return false;
            }
        }
        /// <summary>
        /// Builds the main-table row in three ordered steps: last-year values, ratios for the
        /// current level, then data already in the current table.
        /// </summary>
        private bool GetFXbDataf5(ref DataTable fxbdt)
        {
            try
            {
                // The row is created from fxbdt so it has that table's columns, but it only
                // becomes part of the table at the Rows.Add call below.
                DataRow row = fxbdt.NewRow();
                row["dqdm"] = DQDM;
                row["levelnum"] = LevelNumber;
                //取上一年数据
                GetDataFromLastYear(row);
                //分析第一步，根据级计算比列
                switch (LevelNumber)
                {
                    //非中小学
                    case -1:
                        // Non-school level -1 passes flag false, which makes GetDataLevel fetch
                        // summed columns.
                        if (!GetDataLevel(row, false))
                        { return false; }
                        break;
                    //中小学
                    case 0:
                    // Levels 0, 1 and 2 fetch per-line values unless IsAggregate is set. Any other
                    // LevelNumber matches no case, so the row gets no ratios but is still
                    // completed and added.
                    case 1:
                    case 2:
                        if (!GetDataLevel(row, true))
                        { return false; }
                        break;
                }
                //分析第二步，当前表中有数据，则用表中数据
                GetDataInTable(row);
                // Runs after every value source so it works on the fully populated row, before the
                // row is added to fxbdt.
                CompleteRow(row, Num);
                fxbdt.Rows.Add(row);
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表5中的GetFXbDataf5方法出错", ex);
                return false;
            }
        }
        /// <summary>
        /// Builds the supplement row. It uses the same level switch as GetFXbDataf5 but skips the
        /// last-year and in-table steps, so only the computed ratios reach the row.
        /// </summary>
        private bool GetFXbDataf5f(ref DataTable fxbdt)
        {
            try
            {
                // Only dqdm and levelnum are preset here. The ratio cells are written later by
                // GetData, using the supplement column layout.
                DataRow row = fxbdt.NewRow();
                row["dqdm"] = DQDM;
                row["levelnum"] = LevelNumber;
                //分析第一步，根据级计算比列
                switch (LevelNumber)
                {
                    //非中小学
                    case -1:
                        if (!GetDataLevel(row, false))
                        { return false; }
                        break;
                    //中小学
                    case 0:
                    case 1:
                    case 2:
                        if (!GetDataLevel(row, true))
                        { return false; }
                        break;
                }

                CompleteRow(row, Num);
                fxbdt.Rows.Add(row);
                return true;
            }
            catch (Exception ex)
            {
                log.Error("生成分析5_1F表出错", ex);
                return false;
            }
        }
        /// <summary>
        /// Fetches the two source data sets for the fixed list of sequence numbers and hands them
        /// to GetData. The flag only matters when IsAggregate is false.
        /// </summary>
        private bool GetDataLevel(DataRow row, bool flag)
        {
            try
            {
                IDALFxb Dalfxb = DataAccess.DALResolver.Instance.Resolve<IDALFxb>();
                // If no data-access implementation is resolved, the method returns false and the
                // whole table build stops.
                if (Dalfxb == null) return false;
                // These 15 sequence numbers are exactly the cases that GetData handles. A number
                // added here without a matching case makes GetData return false through its
                // default branch.
                List<string> listxuhao = new List<string>();
                listxuhao.Add("3"); listxuhao.Add("4"); listxuhao.Add("5"); listxuhao.Add("8");
                listxuhao.Add("9"); listxuhao.Add("10"); listxuhao.Add("12"); listxuhao.Add("16");
                listxuhao.Add("17"); listxuhao.Add("18"); listxuhao.Add("19"); listxuhao.Add("22");
                listxuhao.Add("23"); listxuhao.Add("28"); listxuhao.Add("29");
                DataTable dt3j_1 = null, dt5_1 = null;
                // In aggregate mode the columns are requested as sums aliased back to z13, z14 and
                // z19, so GetData reads them the same way. The first query is filtered by DQMC and
                // the second by DQDM.
                if (IsAggregate)
                {
                    dt3j_1 = Dalfxb.SelectDataMulLine(var_z3j_1_var, "xuhao,sum(z13) as z13 ,sum(z14) as z14 ,sum(z19) as z19 ", DQMC, listxuhao);
                    dt5_1 = Dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z19) as z19", DQDM, listxuhao);
                }
                else
                {
                    // A flag of true (school levels, not aggregate) reads raw per-line values by
                    // region code in both queries.
                    if (flag)
                    {
                        dt3j_1 = Dalfxb.SelectDataMulLine(var_z3j_1_var, "xuhao,z13,z14,z19", DQDM, listxuhao);
                        dt5_1 = Dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,z19", DQDM, listxuhao);
                    }
                    else
                    {
                        // A flag of false repeats the aggregate-mode queries, so the non-school
                        // level and aggregate mode fetch data identically.
                        dt3j_1 = Dalfxb.SelectDataMulLine(var_z3j_1_var, "xuhao,sum(z13) as z13 ,sum(z14) as z14 ,sum(z19) as z19 ", DQMC, listxuhao);
                        dt5_1 = Dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z19) as z19", DQDM, listxuhao);
                    }
                }
                // The result of GetData is passed straight back to the caller, and any ratios it
                // wrote stay on the row.
                if (GetData(dt3j_1, dt5_1, row))
                { return true; }
                else
                { return false; }

            }
            catch (Exception ex)
            {
                MessageBox.Show("错误提示为：" + ex, "警告", MessageBoxButtons.OK);
                log.Error("生成分析表GetDataLevel出错", ex);
                return false;
            }
        }
        /// <summary>
        /// Walks both tables in step, matching rows by index, and writes one ratio per sequence
        /// number. Nos. 9, 10 and 12 also feed a combined ratio.
        /// </summary>
        private bool GetData(DataTable dt3j_1, DataTable dt5_1, DataRow row)
        {
            try
            {
                // These locals accumulate the parts for the combined ratio. They stay 0 when
                // either table is null or empty, so then no ratio is written and the method
                // returns true.
                double f102 = 0;
                double f108 = 0;
                double f113 = 0;
                double f118 = 0;
                double f120 = 0;
                double f124 = 0;
                double f129 = 0;
                double f134 = 0;
                double f138 = 0;
                double f140 = 0;
                double f139 = 0;
                if (dt5_1 != null && dt5_1.Rows.Count > 0 && dt3j_1 != null && dt3j_1.Rows.Count > 0)
                {
                    string Xuhao = string.Empty;
                    double z13 = 0, z14 = 0, z19 = 0;
                    // The two tables must have the same number of rows, because row i of one table
                    // is paired with row i of the other.
                    if (dt5_1.Rows.Count != dt3j_1.Rows.Count)
                    {
                        return false;
                    }

                    for (int i = 0; i < dt3j_1.Rows.Count; i++)
                    {
                        Xuhao = dt5_1.Rows[i]["xuhao"].ToString();
                        // GetXuHao returns -1 only when row i of dt3j_1 has the same xuhao as row
                        // i of dt5_1.
                        int j = GetXuHao(i, dt3j_1, Xuhao);
                        // The condition is true for every return value except -1, so any order
                        // mismatch between the two tables ends the build with false.
                        if (j != -1 || j == 0)
                        {
                            return false;
                        }

                        // A blank cell counts as 0, and any other text must parse as a double or
                        // the catch block returns false.
                        z13 = dt3j_1.Rows[i]["z13"].ToString().Trim() == "" ? 0 : Double.Parse(dt3j_1.Rows[i]["z13"].ToString());
                        z14 = dt3j_1.Rows[i]["z14"].ToString().Trim() == "" ? 0 : Double.Parse(dt3j_1.Rows[i]["z14"].ToString());
                        z19 = dt5_1.Rows[i]["z19"].ToString().Trim() == "" ? 0 : Double.Parse(dt5_1.Rows[i]["z19"].ToString());

                        // Each sequence number maps to a fixed column in each layout. For example,
                        // No. 4 goes to f02 in the supplement layout and f05 in the main layout.
                        // With z13 = 30, z14 = 10 and z19 = 16, the cell gets 40 / 16 = 2.5.
                        switch (Xuhao)
                        {
                            // Every ratio case writes 0 when z19 is 0 instead of dividing, so no
                            // infinity or NaN ever reaches the row.
                            case "3":
                                if (Fubiao)
                                {
                                    if (z19 != 0)
                                    {
                                        row["f01"] = Math.Round(((z13 + z14) / z19), 2);
                                    }
                                    else
                                    {
                                        row["f01"] = 0;
                                    }
                                }
                                else
                                {
                                    if (z19 != 0)
                                    {
                                        row["f02"] = Math.Round(((z13 + z14) / z19), 2);
                                    }
                                    else
                                    {
                                        row["f02"] = 0;
                                    }
                                }
                                break;
                            case "4":
                                if (z19 != 0)
                                {
                                    if (Fubiao)
                                    {
                                        row["f02"] = Math.Round(((z13 + z14) / z19), 2);
                                    }
                                    else
                                    {
                                        row["f05"] = Math.Round(((z13 + z14) / z19), 2);
                                    }
                                }
                                else
                                {
                                    if (Fubiao)
                                        row["f02"] = 0;
                                    else
                                        row["f05"] = 0;
                                }                              
                                break;
                            case "5":
                                if (z19 != 0)
                                {
                                    if (Fubiao)
                                        row["f03"] = Math.Round(((z13 + z14) / z19), 2);
                                    else
                                        row["f08"] = Math.Round(((z13 + z14) / z19), 2);
                                }
                                else
                                {
                                    if (Fubiao)
                                        row["f03"] = 0;
                                    else
                                        row["f08"] = 0;
                                }
                                break;
                            case "8":
                                if (z19 != 0)
                                {
                                    if (Fubiao)
                                        row["f04"] = Math.Round(((z13 + z14) / z19), 2);
                                    else
                                        row["f11"] = Math.Round(((z13 + z14) / z19), 2);
                                }
                                else
                                {
                                    if (Fubiao)
                                        row["f04"] = 0;
                                    else
                                        row["f11"] = 0;
                                }
                                break;
                            // No. 9 writes no cell of its own. It only stores its z13, z14 and z19
                            // for the combined ratio after the loop.
                            case "9":
                                f108 = z13;
                                f113 = z14;
                                f140 = z19;
                                break;
                            // No. 10 contributes to the combined ratio and also gets its own cell.
                            // That cell is 0 whenever z13 + z14 or z19 is 0.
                            case "10":
                                f118 = z13;
                                f120 = z14;
                                f139 = z19;
                                if (z13 + z14 != 0)
                                {
                                    if (z19 != 0)
                                    {
                                        if (Fubiao)
                                            row["f06"] = Math.Round(((z13 + z14) / z19), 2);
                                        else
                                            row["f17"] = Math.Round(((z13 + z14) / z19), 2);
                                    }
                                    else
                                    {
                                        if (Fubiao)
                                            row["f06"] = 0;
                                        else
                                            row["f17"] = 0;
                                    }
                                }
                                else
                                {
                                    if (Fubiao)
                                        row["f06"] = 0;
                                    else
                                        row["f17"] = 0;
                                }
                                break;
                            // No. 12, like No. 9, only feeds the combined ratio.
                            case "12":
                                f124 = z13;
                                f129 = z14;
                                f138 = z19;
                                break;
                            case "16":
                                if (z19 != 0)
                                {
                                    if (Fubiao)
                                        row["f07"] = Math.Round(((z13 + z14) / z19), 2);
                                    else
                                        row["f20"] = Math.Round(((z13 + z14) / z19), 2);
                                }
                                else
                                {
                                    if (Fubiao)
                                        row["f07"] = 0;
                                    else
                                        row["f20"] = 0;
                                }
                                break;
                            case "17":
                                if (z19 != 0)
                                {
                                    if (Fubiao)
                                        row["f08"] = Math.Round(((z13 + z14) / z19), 2);
                                    else
                                       row["f23"] = Math.Round(((z13 + z14) / z19), 2);
                                }
                                else
                                {
                                    if (Fubiao)
                                        row["f08"] = 0;
                                    else
                                        row["f23"] = 0;
                                }
                                break;
                            case "18":
                                if (z19 != 0)
                                {
                                    if (Fubiao)
                                        row["f09"] = Math.Round(((z13 + z14) / z19), 2);
                                    else
                                        row["f26"] = Math.Round(((z13 + z14) / z19), 2);
                                }
                                else
                                {
                                    if (Fubiao)
                                        row["f09"] = 0;
                                    else
                                        row["f26"] = 0;
                                }
                                break;
                            case "19":
                                if (z19 != 0)
                                {
                                    if (Fubiao)
                                        row["f10"] = Math.Round(((z13 + z14) / z19), 2);
                                    else
                                        row["f29"] = Math.Round(((z13 + z14) / z19), 2);
                                }
                                else
                                {
                                    if (Fubiao)
                                        row["f10"] = 0;
                                    else
                                        row["f29"] = 0;
                                }
                                break;
                            case "22":
                                if (z19 != 0)
                                {
                                    if (Fubiao)
                                        row["f11"] = Math.Round(((z13 + z14) / z19), 2);
                                    else
                                        row["f32"] = Math.Round(((z13 + z14) / z19), 2);
                                }
                                else
                                {
                                    if (Fubiao)
                                        row["f11"] = 0;
                                    else
                                        row["f32"] = 0;
                                }
                                break;
                            case "23":
                                if (z19 != 0)
                                {
                                    if (Fubiao)
                                        row["f12"] = Math.Round(((z13 + z14) / z19), 2);
                                    else
                                        row["f35"] = Math.Round(((z13 + z14) / z19), 2);
                                }
                                else
                                {
                                    if (Fubiao)
                                        row["f12"] = 0;
                                    else
                                        row["f35"] = 0;
                                }
                                break;
                            case "28":
                                if (z19 != 0)
                                {
                                    if (Fubiao)
                                        row["f13"] = Math.Round(((z13 + z14) / z19), 2);
                                    else
                                        row["f38"] = Math.Round(((z13 + z14) / z19), 2);
                                }
                                else
                                {
                                    if (Fubiao)
                                        row["f13"] = 0;
                                    else
                                        row["f38"] = 0;
                                }
                                break;
                            case "29":
                                if (z19 != 0)
                                {
                                    if (Fubiao)
                                        row["f14"] = Math.Round(((z13 + z14) / z19), 2);
                                    else
                                        row["f41"] = Math.Round(((z13 + z14) / z19), 2);
                                }
                                else
                                {
                                    if (Fubiao)
                                        row["f14"] = 0;
                                    else
                                        row["f41"] = 0;
                                }
                                break;
                            // Any sequence number outside the requested list aborts with false.
                            // Cells already written for earlier rows stay on the row.
                            default:
                                return false;
                        }
                    }
                }
                // The combined ratio is the summed z13 + z14 of Nos. 9, 10 and 12 over their
                // summed z19. For example, (10+5) + (4+2) + (6+3) = 30 over 3 + 2 + 1 = 6 gives
                // 5.00.
                f134 = f139 + f138 + f140;
                f102 = f108 + f113 + f118 + f120 + f124 + f129;
                // The combined cell (f05 in the supplement layout, f14 in the main one) is written
                // only when both sums are positive, and is otherwise left untouched.
                if (f134 > 0 && f102 > 0)
                {
                    if (Fubiao)
                        row["f05"] = Math.Round(((f102) / f134), 2);
                    else
                        row["f14"] = Math.Round(((f102) / f134), 2);
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表f5_1生成公式公式出错，方法名：GetData(),行数：937", ex);
                return false;
            }
        }
        /// <summary>
        /// Compares the xuhao of row i of dt with No. It returns -1 on a match. Otherwise it
        /// returns the index of the first row whose xuhao equals No, or 0 if no row does.
        /// </summary>
        private int GetXuHao(int i, DataTable dt, string No)
        {
            string sXuhao = dt.Rows[i]["xuhao"].ToString();
            if (sXuhao != No)
            {
                int j = 0;
                // Setting k past the row count stops the loop at the first match, so later
                // duplicates are ignored.
                for (int k = 0; k < dt.Rows.Count; k++)
                {
                    string s = dt.Rows[k]["xuhao"].ToString();
                    if (s == No)
                    {
                        j = k; k = dt.Rows.Count + 1;
                    }
                }
                // A match at index 0 and no match at all both return 0, so callers cannot tell
                // these two cases apart.
                return j;
            }
            else
            {
                return -1;
            }

        }

    }
}
