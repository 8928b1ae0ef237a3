/*
 * Computes one ratio per school category (xuhao) for a single region code and level: z03 minus z07
 * minus z11 from the source named by var_z3_1_var, divided by z08 from the source named by
 * var_z5_1_var, rounded to two places. GetFXBData creates an empty table and hands it to
 * GetFXbDatafbiao. That method builds a single row, gets this year's ratios from
 * GetDataJYBandlevel and adds the row to the table, and GetFXBData then stores the table in
 * DataSave. The inherited Fubiao flag picks one of two column layouts and decides whether
 * last-year and change columns are filled. Each method logs its own exception and reports failure
 * as false, which every caller passes up unchanged.
 */
using Beldevo.DataAccess;
using Beldevo.DataAccess.Fxbinfor;
using Beldevo.Module2015.buildforms;
using System;
using System.Collections.Generic;
using System.Data;

namespace Beldevo.Module2015.FxbAnalysis
{
    /// <summary>
    /// Analysis table 9 built on FXBBase. Every field it reads (DQDM, LevelNumber, Fubiao,
    /// IsAggregate, DQDM_list, Num, Tablename, DataSave, log and the two source names) is
    /// inherited, so this class adds behavior but no state of its own.
    /// </summary>
    public class FxbTable9 : FXBBase
    {
        /// <summary>
        /// Forwards every argument to FXBBase unchanged and in the same order, and does no work of
        /// its own.
        /// </summary>
        public FxbTable9(string dqdm, string dqmc, int levelnumber,
            int num, int numlastyear,
            string tablenamelastyear, string tablename, string schooldif, bool fubiao)
            : base(dqdm, dqmc, levelnumber, num, numlastyear, tablenamelastyear, tablename, schooldif,fubiao)
        {

        }

        /// <summary>
        /// Returns true only after the row is built and the table is registered. Any false from the
        /// row builder, or any exception, makes it return false, and in that case nothing is added
        /// to DataSave.
        /// </summary>
        public override bool GetFXBData()
        {
            try
            {
                // Starts as null and is assigned through CreateTable's out parameter before
                // anything uses it.
                System.Data.DataTable dtf9 = null;
                // The table is named with a "$empty" suffix, and DataSave uses the same key, so
                // both must change together.
                base.CreateTable(Tablename + "$empty", Num, out dtf9);
                // The two branches differ only in the flag they pass, and that flag equals Fubiao,
                // so the row builder always works with the layout this instance was created with.
                if (Fubiao == true)
                {
                    // The attached table (Fubiao) uses a compact column layout with no last-year
                    // or change columns; the ordinary table uses triples.
                    if (GetFXbDatafbiao(ref dtf9, true) == false)
                    {
                        // Returning here skips DataSave.Add, so the table created above is dropped
                        // along with any partial content.
                        return false;
                    }
                }
                else
                {
                    if (GetFXbDatafbiao(ref dtf9, false) == false)
                    {
                        return false;
                    }
                }


                // Reached only when the row was added, so a failed build adds nothing to DataSave.
                DataSave.Add(Tablename + "$empty", dtf9);
                return true;

            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so callers see only false and must check
                // the return value.
                log.Error("分析表9的GetFXBData出错！", ex);
                return false;
            }
        }
        /// <summary>
        /// Builds one row identified by DQDM and LevelNumber and fills it in a fixed order:
        /// last-year values, this year's ratios, change values, then completion. It then adds the
        /// row to fxbdt. Any false from a step returns before the Rows.Add call, so on failure this
        /// method adds no row to the table.
        /// </summary>
        private bool GetFXbDatafbiao(ref System.Data.DataTable fxbdt, bool isFubiao)
        {
            try
            {
                // NewRow takes the table's schema, so every column name written below (dqdm,
                // levelnum and the fNN columns) must exist in the table CreateTable built.
                // Otherwise the indexer throws, and the method returns false through the catch.
                System.Data.DataRow dr = fxbdt.NewRow();
                dr["dqdm"] = DQDM;
                dr["levelnum"] = LevelNumber;
                //可以获得前一年表的数据
                if (isFubiao == false)
                {
                    // Runs before this year's ratios are written, so at this point the row holds
                    // only dqdm and levelnum.
                    GetDataFromLastYear(dr);
                }
                // Level -1 sums over the schools under the code; levels 0 to 2 read that code's
                // own rows. Any other level leaves the ratios empty, and CompleteRow then writes
                // the default marker.
                switch (LevelNumber)
                {
                    // Passing true makes GetDataJYBandlevel use the summing query, unless
                    // IsAggregate is set, which takes precedence.
                    case -1://归口受非本级的市（部门）教育局/高教局/教卫局领导的学校
                        if (GetDataJYBandlevel(dr, true) == false)
                        {
                            return false;
                        }
                        break;
                    // Levels 0, 1 and 2 share one path and read the code's rows without summing,
                    // unless IsAggregate overrides it.
                    case 0: //本级含高教局
                    case 1://本级不含高教局
                    case 2://县级
                        if (GetDataJYBandlevel(dr, false) == false)
                        {
                            return false;
                        }
                        break;
                    default:
                        break;
                }
                // Change columns are computed only after this year's ratios are written, otherwise
                // they would compare against empty cells.
                if (isFubiao == false)
                {
                    GetDataInTable(dr);
                }
                // Must run last: it replaces anything still empty with the default marker and
                // rounds.
                CompleteRow(dr, Num);
                // The row joins the table only after every step above has run without returning
                // false.
                fxbdt.Rows.Add(dr);
                return true;
            }
            catch (Exception ex)
            {
                // Logged and turned into false. GetFXBData then also returns false without storing
                // the table.
                log.Error("分析表9的GetFXbDatafbiao出错", ex);
                return false;
            }
        }
        /// <summary>
        /// Queries both sources for the fixed category list and writes one two-decimal ratio per
        /// category into row, choosing the column by category and by Fubiao. It returns true even
        /// when either query yields null or no rows, and then row is left untouched. It returns
        /// false when the data layer cannot be resolved, when an unlisted xuhao appears, or when
        /// parsing or row indexing throws.
        /// </summary>
        private bool GetDataJYBandlevel(DataRow row, bool isSum)
        {
            try
            {
                // These line numbers (xuhao) are the school categories read from both source
                // tables. Every value listed needs a case below, or the method returns false.
                List<string> xuhao_list = new List<string>();
                xuhao_list.Add("3");
                xuhao_list.Add("4");
                xuhao_list.Add("5");
                xuhao_list.Add("8");
                xuhao_list.Add("9");
                xuhao_list.Add("10");
                xuhao_list.Add("12");
                xuhao_list.Add("16");
                xuhao_list.Add("17");
                xuhao_list.Add("18");
                xuhao_list.Add("19");
                xuhao_list.Add("22");
                xuhao_list.Add("23");
                xuhao_list.Add("28");
                xuhao_list.Add("29");

                // A null resolver result returns false without logging anything, unlike the
                // exception paths.
                IDALFxb dalFxb = DALResolver.Instance.Resolve<IDALFxb>();
                if (dalFxb == null)
                {
                    return false;
                }
                //获取学校数和专职教师数
                System.Data.DataTable dt_192 = null;
                System.Data.DataTable dt_gb3 = null;
                // Aggregation across DQDM_list takes priority over isSum; both paths sum the
                // columns per xuhao.
                if (IsAggregate == true)
                {
                    // Aggregation passes DQDM_list in place of the single DQDM. The aliases keep
                    // the summed columns named z03, z07, z11 and z08, so the reading code below is
                    // the same for all three query paths.
                    dt_192 = dalFxb.SelectDataMulLine(var_z3_1_var, "xuhao,sum(z03) as z03,sum(z07) as z07,sum(z11) as z11", DQDM_list, xuhao_list);
                    dt_gb3 = dalFxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z08) as z08", DQDM_list, xuhao_list);
                }
                else if (isSum == true)
                {
                    dt_192 = dalFxb.SelectDataMulLine(var_z3_1_var, "xuhao,sum(z03) as z03,sum(z07) as z07,sum(z11) as z11", DQDM, xuhao_list); ;
                    dt_gb3 = dalFxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z08) as z08", DQDM, xuhao_list);
                }
                else
                {
                    // Without sum, each source row is read as it is stored. If a code had several
                    // rows with the same xuhao, the loop below would visit each of them, and the
                    // last one visited would decide the column value.
                    dt_192 = dalFxb.SelectDataMulLine(var_z3_1_var, "xuhao,z03,z07,z11", DQDM, xuhao_list); ;
                    dt_gb3 = dalFxb.SelectDataMulLine(var_z5_1_var, "xuhao,z08", DQDM, xuhao_list);
                }
                // When either table is null or empty, the method skips all writes and still
                // returns true, so the row reaches CompleteRow with its ratio cells unset. The
                // loop counts rows in dt_192 only; if dt_gb3 has fewer rows, indexing it throws
                // and the catch returns false.
                if (dt_192 != null && dt_192.Rows.Count != 0 && dt_gb3 != null && dt_gb3.Rows.Count != 0)
                {
                    // Rows of the two tables are paired by index, so both queries must return the
                    // same xuhao rows in the same order.
                    for (int i = 0; i < dt_192.Rows.Count; i++)
                    {
                        // xuhao is compared as text, so a value such as "03" would not match "3"
                        // and would fall into the default case.
                        string xuhao = dt_192.Rows[i]["xuhao"].ToString();
                        // An empty value counts as 0; any other text that is not a number throws
                        // and the whole method fails.
                        double temp1 = dt_192.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dt_192.Rows[i]["z03"].ToString().Trim());
                        // A database null also reads as 0 here, because DBNull.ToString returns an
                        // empty string. double.Parse follows the current culture's decimal
                        // separator.
                        double temp2 = dt_192.Rows[i]["z07"].ToString().Trim() == "" ? 0 : double.Parse(dt_192.Rows[i]["z07"].ToString().Trim());
                        double temp3 = dt_192.Rows[i]["z11"].ToString().Trim() == "" ? 0 : double.Parse(dt_192.Rows[i]["z11"].ToString().Trim());
                        // The denominator comes from row i of the second table, so it belongs to
                        // this category only if both tables list the same xuhao at index i.
                        double temp4 = dt_gb3.Rows[i]["z08"].ToString().Trim() == "" ? 0 : double.Parse(dt_gb3.Rows[i]["z08"].ToString().Trim());
                        // Numerator is z03 minus z07 minus z11; the denominator temp4 is z08 from
                        // the second table. For example (1200 - 100 - 100) / 50 = 20.
                        double temp1_ = temp1 - temp2 - temp3;
                        switch (xuhao)
                        {
                            // Line 12 is fetched only so that lines 9, 10 and 12 can be combined
                            // in case "9"; it gets no column of its own.
                            case "12":
                                break;
                            // In the ordinary table each category writes the middle (this-year)
                            // column of its triple: f02, f05, f08 and so on. In the attached table
                            // it writes consecutive columns f01, f02, and so on.
                            case "3":
                                if (this.Fubiao == false)
                                {
                                    // The guard is an exact comparison with zero, so any nonzero
                                    // denominator, even a negative one, is divided normally.
                                    if (temp4 != 0)
                                    {
                                        // Math.Round with two digits uses round-half-to-even by
                                        // default, so 20.125 is stored as 20.12, not 20.13.
                                        row["f02"] = Math.Round(temp1_ / temp4, 2);
                                    }
                                    else
                                    {
                                        // A zero teacher count writes 0 instead of dividing, so
                                        // the ratio shows 0, not infinity.
                                        row["f02"] = 0;
                                    }
                                }
                                else
                                {
                                    if (temp4 != 0)
                                    {
                                        row["f01"] = Math.Round(temp1_ / temp4, 2);
                                    }
                                    else
                                    {
                                        row["f01"] = 0;
                                    }
                                }
                                break;
                            // The ordinary column is f(3k − 1) and the attached column is f(k),
                            // where k is the category's position among the fourteen written
                            // categories. "4" is second, so it writes f05 or f02.
                            case "4":
                                if (this.Fubiao == false)
                                {
                                    if (temp4 != 0)
                                    {
                                        row["f05"] = Math.Round(temp1_ / temp4, 2);
                                    }
                                    else
                                    {
                                        row["f05"] = 0;
                                    }
                                }
                                else
                                {
                                    if (temp4 != 0)
                                    {
                                        row["f02"] = Math.Round(temp1_ / temp4, 2);
                                    }
                                    else
                                    {
                                        row["f02"] = 0;
                                    }
                                }
                                break;
                            case "5":
                                if (this.Fubiao == false)
                                {
                                    if (temp4 != 0)
                                    {
                                        row["f08"] = Math.Round(temp1_ / temp4, 2);
                                    }
                                    else
                                    {
                                        row["f08"] = 0;
                                    }
                                }
                                else
                                {
                                    if (temp4 != 0)
                                    {
                                        row["f03"] = Math.Round(temp1_ / temp4, 2);
                                    }
                                    else
                                    {
                                        row["f03"] = 0;
                                    }
                                }
                                break;
                            // "8" is the fourth written category: 3 × 4 − 1 = 11 gives f11 in the
                            // ordinary layout, and f04 in the attached one.
                            case "8":
                                if (this.Fubiao == false)
                                {
                                    if (temp4 != 0)
                                    {
                                        row["f11"] = Math.Round(temp1_ / temp4, 2);
                                    }
                                    else
                                    {
                                        row["f11"] = 0;
                                    }
                                }
                                else
                                {
                                    if (temp4 != 0)
                                    {
                                        row["f04"] = Math.Round(temp1_ / temp4, 2);
                                    }
                                    else
                                    {
                                        row["f04"] = 0;
                                    }
                                }
                                break;
                            case "9":
                                // Line 9 also takes in the next two rows, which must be lines 10
                                // and 12. This relies on ordering by xuhao, and it throws if fewer
                                // than two rows follow.
                                double temp5 = dt_192.Rows[i + 1]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dt_192.Rows[i + 1]["z03"].ToString().Trim());
                                // Rows i + 1 and i + 2 are read by position without checking their
                                // xuhao. If any category were missing from the result, a different
                                // category would be shifted into this total.
                                double temp6 = dt_192.Rows[i + 1]["z07"].ToString().Trim() == "" ? 0 : double.Parse(dt_192.Rows[i + 1]["z07"].ToString().Trim());
                                double temp7 = dt_192.Rows[i + 1]["z11"].ToString().Trim() == "" ? 0 : double.Parse(dt_192.Rows[i + 1]["z11"].ToString().Trim());
                                double temp8 = dt_192.Rows[i + 2]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dt_192.Rows[i + 2]["z03"].ToString().Trim());
                                double temp9 = dt_192.Rows[i + 2]["z07"].ToString().Trim() == "" ? 0 : double.Parse(dt_192.Rows[i + 2]["z07"].ToString().Trim());
                                double temp10 = dt_192.Rows[i + 2]["z11"].ToString().Trim() == "" ? 0 : double.Parse(dt_192.Rows[i + 2]["z11"].ToString().Trim());
                                // Numerators and denominators are summed before dividing, e.g.
                                // (900 + 300 + 300) / (40 + 20 + 15) = 20, which is not the same
                                // as averaging three ratios.
                                temp1_ = temp1_ + (temp5 - temp6 - temp7) + (temp8 - temp9 - temp10);
                                // The matching denominators come from the same positions in the
                                // second table, which keeps each added numerator paired with its
                                // own z08.
                                double temp11 = dt_gb3.Rows[i + 1]["z08"].ToString().Trim() == "" ? 0 : double.Parse(dt_gb3.Rows[i + 1]["z08"].ToString().Trim());
                                double temp12 = dt_gb3.Rows[i + 2]["z08"].ToString().Trim() == "" ? 0 : double.Parse(dt_gb3.Rows[i + 2]["z08"].ToString().Trim());
                                // temp1_ and temp4 are declared inside the loop body, so these
                                // combined totals end with this pass and do not carry into the
                                // line-10 pass that follows.
                                temp4 = temp4 + temp11 + temp12;
                                if (this.Fubiao == false)
                                {
                                    if (temp4 != 0)
                                    {
                                        // Fifth written category: 3 × 5 − 1 = 14 gives f14 in the
                                        // ordinary layout, and f05 in the attached one.
                                        row["f14"] = Math.Round(temp1_ / temp4, 2);
                                    }
                                    else
                                    {
                                        row["f14"] = 0;
                                    }
                                }
                                else
                                {
                                    if (temp4 != 0)
                                    {
                                        row["f05"] = Math.Round(temp1_ / temp4, 2);
                                    }
                                    else
                                    {
                                        row["f05"] = 0;
                                    }
                                }
                                break;
                            // Line 10 still gets its own ratio in f17/f06 even though it was
                            // already added into line 9.
                            case "10":
                                if (this.Fubiao == false)
                                {
                                    if (temp4 != 0)
                                    {
                                        row["f17"] = Math.Round(temp1_ / temp4, 2);
                                    }
                                    else
                                    {
                                        row["f17"] = 0;
                                    }
                                }
                                else
                                {
                                    if (temp4 != 0)
                                    {
                                        row["f06"] = Math.Round(temp1_ / temp4, 2);
                                    }
                                    else
                                    {
                                        row["f06"] = 0;
                                    }
                                }
                                break;
                            // Column positions follow the order of the cases, not the xuhao value,
                            // so the jump from 10 to 16 leaves no gap. "16" is the seventh
                            // category and writes f20 or f07.
                            case "16":
                                if (this.Fubiao == false)
                                {
                                    if (temp4 != 0)
                                    {
                                        row["f20"] = Math.Round(temp1_ / temp4, 2);
                                    }
                                    else
                                    {
                                        row["f20"] = 0;
                                    }
                                }
                                else
                                {
                                    if (temp4 != 0)
                                    {
                                        row["f07"] = Math.Round(temp1_ / temp4, 2);
                                    }
                                    else
                                    {
                                        row["f07"] = 0;
                                    }
                                }
                                break;
                            case "17":
                                if (this.Fubiao == false)
                                {
                                    if (temp4 != 0)
                                    {
                                        row["f23"] = Math.Round(temp1_ / temp4, 2);
                                    }
                                    else
                                    {
                                        row["f23"] = 0;
                                    }
                                }
                                else
                                {
                                    if (temp4 != 0)
                                    {
                                        row["f08"] = Math.Round(temp1_ / temp4, 2);
                                    }
                                    else
                                    {
                                        row["f08"] = 0;
                                    }
                                }
                                break;
                            case "18":
                                if (this.Fubiao == false)
                                {
                                    if (temp4 != 0)
                                    {
                                        row["f26"] = Math.Round(temp1_ / temp4, 2);
                                    }
                                    else
                                    {
                                        row["f26"] = 0;
                                    }
                                }
                                else
                                {
                                    if (temp4 != 0)
                                    {
                                        row["f09"] = Math.Round(temp1_ / temp4, 2);
                                    }
                                    else
                                    {
                                        row["f09"] = 0;
                                    }
                                }
                                break;
                            case "19":
                                if (this.Fubiao == false)
                                {
                                    if (temp4 != 0)
                                    {
                                        row["f29"] = Math.Round(temp1_ / temp4, 2);
                                    }
                                    else
                                    {
                                        row["f29"] = 0;
                                    }

                                }
                                else
                                {
                                    if (temp4 != 0)
                                    {
                                        row["f10"] = Math.Round(temp1_ / temp4, 2);
                                    }
                                    else
                                    {
                                        row["f10"] = 0;
                                    }
                                }
                                break;
                            // "22" is the eleventh written category: 3 × 11 − 1 = 32 gives f32, or
                            // f11 in the attached layout.
                            case "22":
                                if (this.Fubiao == false)
                                {
                                    if (temp4 != 0)
                                    {
                                        row["f32"] = Math.Round(temp1_ / temp4, 2);
                                    }
                                    else
                                    {
                                        row["f32"] = 0;
                                    }
                                }
                                else
                                {
                                    if (temp4 != 0)
                                    {
                                        row["f11"] = Math.Round(temp1_ / temp4, 2);
                                    }
                                    else
                                    {
                                        row["f11"] = 0;
                                    }
                                }
                                break;
                            case "23":
                                if (this.Fubiao == false)
                                {
                                    if (temp4 != 0)
                                    {
                                        row["f35"] = Math.Round(temp1_ / temp4, 2);
                                    }
                                    else
                                    {
                                        row["f35"] = 0;
                                    }
                                }
                                else
                                {
                                    if (temp4 != 0)
                                    {
                                        row["f12"] = Math.Round(temp1_ / temp4, 2);
                                    }
                                    else
                                    {
                                        row["f12"] = 0;
                                    }
                                }
                                break;
                            case "28":
                                if (this.Fubiao == false)
                                {
                                    if (temp4 != 0)
                                    {
                                        row["f38"] = Math.Round(temp1_ / temp4, 2);
                                    }
                                    else
                                    {
                                        row["f38"] = 0;
                                    }
                                }
                                else
                                {
                                    if (temp4 != 0)
                                    {
                                        row["f13"] = Math.Round(temp1_ / temp4, 2);
                                    }
                                    else
                                    {
                                        row["f13"] = 0;
                                    }
                                }
                                break;
                            case "29":
                                if (this.Fubiao == false)
                                {
                                    if (temp4 != 0)
                                    {
                                        row["f41"] = Math.Round(temp1_ / temp4, 2);
                                    }
                                    else
                                    {
                                        row["f41"] = 0;
                                    }

                                }
                                else
                                {
                                    if (temp4 != 0)
                                    {
                                        row["f14"] = Math.Round(temp1_ / temp4, 2);
                                    }
                                    else
                                    {
                                        row["f14"] = 0;
                                    }
                                }
                                break;
                            default:
                                // An unexpected xuhao aborts the whole row build, so every row the
                                // query returns must be listed above.
                                return false;
                        }
                    }
                }
                // Reached both after a full pass and when a query returned nothing, so true does
                // not mean that any ratio was written.
                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed. A parse failure or an out-of-range index
                // on any source row loses every ratio for this row, because the caller then
                // returns false without adding it.
                log.Error("分析表9的GetDataJYBandlevel出错！", ex);
                return false;
            }
        }

    }
}
