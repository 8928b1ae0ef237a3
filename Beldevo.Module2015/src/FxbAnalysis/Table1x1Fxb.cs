/*
 * Builds the single data row of analysis table 1x1 for one region code and stores it in the shared
 * DataSave under the table name plus "$empty". GetFXBData creates the table, and GetFXbDataf1x1
 * fills one row with the region code, the level, last-year values, current-year ratios and table
 * values before CompleteRow finishes it. For levels -1 to 2 the ratios come from GetDatalevel,
 * which reads six xuhao rows from two data-access tables and hands them to GetData. GetData writes
 * z02/z19 ratios into f02, f05, f08, f11, f14 and f17. Exceptions are logged and turned into a
 * false result, so callers see only success or failure.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;

using Beldevo.DataAccess.Fxbinfor;
using Beldevo.DataAccess;


namespace Beldevo.Module2015.FxbAnalysis
{
    public class Table1x1Fxb : FXBBase
    {
        /// <summary>
        /// Passes every argument unchanged to FXBBase; this class adds no state of its own.
        /// </summary>
        public Table1x1Fxb(string dqdm, string dqmc, int levelnumber, int num, int numlastyear, string tablenamelastyear, string tablename, string schooldif, bool fubiao)
            : base(dqdm, dqmc, levelnumber, num, numlastyear, tablenamelastyear, tablename, schooldif, fubiao)
        {
        }

        public override bool GetFXBData()
        {

            try
            {
                DataTable fxbdt = null;
                // The key built here is reused when the filled table is stored in DataSave, so
                // both strings must stay identical.
                this.CreateTable(this.Tablename + "$empty", this.Num, out  fxbdt);
                // A false result from the row builder stops here, and nothing is added to
                // DataSave.
                if (!this.GetFXbDataf1x1(ref fxbdt)) return false;
                this.DataSave.Add(this.Tablename + "$empty", fxbdt);
                return true;

            }
            catch (Exception e)
            {
                log.Error("分析表1x1的GetFXBData方法出错！", e);
                return false;
            }
        }

        /// <summary>
        /// Builds exactly one row and adds it to fxbdt only if every step succeeds, so a failure
        /// leaves the table without rows.
        /// </summary>
        private bool GetFXbDataf1x1(ref DataTable fxbdt)
        {

            try
            {
                DataRow row = fxbdt.NewRow();
                row["dqdm"] = this.DQDM;
                row["levelnum"] = this.LevelNumber;
                // Last-year values are written first, so any column that a later step also sets
                // ends up holding the later value.
                this.GetDataFromLastYear(row);
                // Level -1 asks GetDatalevel for summed columns (res false) and levels 0 to 2 for
                // plain columns. Any other level skips the ratio step, but the row still gets
                // table values and is completed.
                switch (this.LevelNumber)
                {
                    case -1: if (!this.GetDatalevel(row, false)) return false;
                        break;
                    case 0:
                    case 1:
                    case 2: if (!this.GetDatalevel(row, true)) return false;
                        break;
                    default: break;
                }


                this.GetDataInTable(row);

                // CompleteRow runs last with Num, after every source has written its columns.
                this.CompleteRow(row, this.Num);
                fxbdt.Rows.Add(row);
                return true;
            }
            catch (Exception err)
            {
                log.Error("分析表1x1的GetFXbDataf1x1方法出错！", err);
                return false;
            }

        }

        /// <summary>
        /// Resolves the data-access object, queries the two source tables for the six xuhao codes
        /// and passes them to GetData. It returns false if the resolver gives null, if GetData
        /// fails or if a query throws.
        /// </summary>
        private bool GetDatalevel(DataRow row, bool res)
        {
            try
            {
                IDALFxb dalfxb = DALResolver.Instance.Resolve<IDALFxb>();
                if (dalfxb == null)
                    return false;
                // These six codes select the rows that GetData maps to ratio columns; a code added
                // here also needs a case in GetData, because its default case returns false.
                List<string> xuhao = new List<string>();
                xuhao.Add("22");
                xuhao.Add("18");
                xuhao.Add("16");
                xuhao.Add("10");
                xuhao.Add("8");
                xuhao.Add("3");
                DataTable dt4jc_1 = null;
                DataTable dt5_1 = null;

                // IsAggregate takes precedence over res and sums over every code in DQDM_list.
                // Otherwise res true reads the raw columns for DQDM alone, and res false sums them
                // for DQDM. The sums are aliased back to z02, z19 and z20, so GetData reads the
                // same column names in all three modes.
                if (this.IsAggregate) {
                    dt4jc_1= dalfxb.SelectDataMulLine(this.var_z4jc_1_var, "xuhao,sum(z02) as z02", this.DQDM_list, xuhao);
                    dt5_1 = dalfxb.SelectDataMulLine(this.var_z5_1_var, "xuhao,sum(z19) as z19 ,sum(z20) as z20", this.DQDM_list, xuhao);

                }
                else if (res)
                {
                    dt4jc_1 = dalfxb.SelectDataMulLine(this.var_z4jc_1_var, "xuhao,z02", this.DQDM, xuhao);
                    dt5_1 = dalfxb.SelectDataMulLine(this.var_z5_1_var, "xuhao,z19,z20", this.DQDM, xuhao);
                }
                else
                {
                    dt4jc_1 = dalfxb.SelectDataMulLine(this.var_z4jc_1_var, "xuhao,sum(z02) as z02", this.DQDM, xuhao);
                    dt5_1 = dalfxb.SelectDataMulLine(this.var_z5_1_var, "xuhao,sum(z19) as z19 ,sum(z20) as z20", this.DQDM, xuhao);
                }
                if (this.GetData(dt4jc_1, dt5_1, row)) return true;
                return false;
            }
            catch (Exception err)
            {
                log.Error("分析表1x1的GetDatalevel方法出错！", err);
                return false;
            }
        }

        /// <summary>
        /// Turns each pair of source rows into one rounded ratio column of the target row.
        /// </summary>
        private bool GetData(DataTable dt4jc_1, DataTable dt5_1, DataRow row)
        {
            try
            {
                // If either table is null or empty, the method returns true and the row keeps
                // whatever ratio columns it already had, so missing data is not treated as an
                // error.
                if (dt4jc_1 != null && dt4jc_1.Rows.Count > 0 && dt5_1 != null && dt5_1.Rows.Count > 0)
                {
                    string xuhao = string.Empty;
                    double z02 = 0, z19 = 0, z20 = 0;

                    // Rows are paired by position: xuhao comes from dt5_1, and z02 from the same
                    // index in dt4jc_1. Both tables must therefore come back in the same row
                    // order, and differing counts fail.
                    if (dt4jc_1.Rows.Count != dt5_1.Rows.Count) return false;
                    for (int i = 0; i < dt5_1.Rows.Count; i++)
                    {
                        xuhao = dt5_1.Rows[i]["xuhao"].ToString();

                        // Blank cells count as 0; any other text goes through double.Parse, whose
                        // exception is caught below and makes the method return false.
                        z20 = dt5_1.Rows[i]["z20"].ToString().Trim() == "" ? 0 : double.Parse(dt5_1.Rows[i]["z20"].ToString());
                        z19 = dt5_1.Rows[i]["z19"].ToString().Trim() == "" ? 0 : double.Parse(dt5_1.Rows[i]["z19"].ToString());
                        z02 = dt4jc_1.Rows[i]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dt4jc_1.Rows[i]["z02"].ToString());
                        switch (xuhao)
                        {
                            // Each ratio is written only when both z02 and z19 are positive,
                            // rounded to two places; for example, z02 = 90 and z19 = 30 give 3.00.
                            // Otherwise the column is left untouched.
                            case "22":
                                if (z02 > 0 && z19 > 0)
                                    row["f02"] = Math.Round(z02 / z19, 2);
                                break;
                            case "18":
                                if (z02 > 0 && z19 > 0)
                                    row["f05"] = Math.Round(z02 / z19, 2);
                                break;
                            case "16":
                                if (z02 > 0 && z19 > 0)
                                    row["f08"] = Math.Round(z02 / z19, 2);
                                break;
                            case "10":
                                if (z02 > 0 && z19 > 0)
                                    row["f11"] = Math.Round(z02 / z19, 2);
                                break;
                            case "8":
                                if (z02 > 0 && z19 > 0)
                                    row["f14"] = Math.Round(z02 / z19, 2);
                                break;
                            case "3":
                                if (z02 > 0 && z19 > 0)
                                {
                                    // For xuhao 3, a positive z20 lowers the divisor by a third of
                                    // z20. For example, z02 = 90, z19 = 30 and z20 = 6 give 30 - 2
                                    // = 28 and f17 = 3.21. A divisor of exactly 0 leaves f17
                                    // unset.
                                    if (z20 > 0)
                                    {
                                        double aaa = z19 - z20 / 3;
                                        if (aaa == 0) break;
                                        row["f17"] = Math.Round(z02 / aaa, 2);
                                    }
                                    else row["f17"] = Math.Round(z02 / z19, 2);
                                }
                                break;
                            // An xuhao outside the six codes fails the whole call, even though
                            // earlier rows have already written their columns.
                            default:
                                return false;
                        }
                    }
                    return true;
                }
                return true;
            }
            catch (Exception err)
            {
                log.Error("分析表1x1的GetData方法出错！", err);
                return false;
            }
        }

        /// <summary>
        /// Runs the same summed queries over DQDM_list as the IsAggregate branch of GetDatalevel,
        /// then the same GetData step.
        /// </summary>
        private bool GetDatalevel_XZHZ(DataRow row, bool res)
        {
            try
            {
                IDALFxb dalfxb = DALResolver.Instance.Resolve<IDALFxb>();
                if (dalfxb == null)
                    return false;
                List<string> xuhao = new List<string>();
                xuhao.Add("22");
                xuhao.Add("18");
                xuhao.Add("16");
                xuhao.Add("10");
                xuhao.Add("8");
                xuhao.Add("3");
                DataTable dt4jc_1 = null;
                DataTable dt5_1 = null;

                dt4jc_1 = dalfxb.SelectDataMulLine(this.var_z4jc_1_var, "xuhao,sum(z02) as z02", this.DQDM_list, xuhao);
                dt5_1 = dalfxb.SelectDataMulLine(this.var_z5_1_var, "xuhao,sum(z19) as z19 ,sum(z20) as z20", this.DQDM_list, xuhao);
                if (this.GetData(dt4jc_1, dt5_1, row)) return true;
                return false;
            }
            catch (Exception err)
            {
                log.Error("分析表1x1的GetDatalevel_XZHZ方法出错！", err);
                return false;
            }
        }
    }
}
