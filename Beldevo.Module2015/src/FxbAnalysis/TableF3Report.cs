/*
 * Builds the single row of analysis table 3, or of its supplement when Fubiao is set, for one
 * region and stores it in DataSave. GetFXBData creates an empty table, GetFXbDataf fills one row,
 * and LevelNumber picks one of four reader methods. Each reader queries var_z1_var for xuhao 1 to
 * 4 and one level-specific table for three values, X, Y and Z. It then hands them to
 * GetDataPublic, which writes each value as a ratio over X, rounded to two places. For the main
 * table, GetDataFromLastYear writes before those ratios and GetDataInTable writes after them. A
 * false or an exception at any step returns false and stores nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Beldevo.DataAccess.Fxbinfor;
using Beldevo.DataAccess;
namespace Beldevo.Module2015.FxbAnalysis
{
    public class TableF3Report : FXBBase
    {

        public TableF3Report(string dqdm, string dqmc, int levelnumber, int num, int numlastyear, string tablenamelastyear, string tablename, string schooldif, bool fubiao)
            : base(dqdm, dqmc, levelnumber, num, numlastyear, tablenamelastyear, tablename, schooldif, fubiao)
        { }
        /// <summary>
        /// Returns true only after the filled one-row table is added to DataSave under Tablename +
        /// "$empty", the same key CreateTable received. When GetFXbDataf returns false or anything
        /// throws, the method returns false and DataSave gets nothing.
        /// </summary>
        public override bool GetFXBData()
        {
            try
            {
                DataTable fxbdt = null;
                CreateTable(Tablename + "$empty", Num, out fxbdt);
                // The two branches differ only in the flag they pass, and that flag is always the
                // current value of Fubiao. So isFubiao in GetFXbDataf and the Fubiao property that
                // GetDataPublic reads agree.
                if (Fubiao)
                {
                    if (!GetFXbDataf(ref fxbdt, true))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!GetFXbDataf(ref fxbdt, false))
                    {
                        return false; 
                    }
                }
                DataSave.Add(Tablename + "$empty", fxbdt);
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表3的GetFXBData出错", ex);
                return false;
            }
        }
        /// <summary>
        /// 分析表3
        /// </summary>
        private bool GetFXbDataf(ref DataTable fxbdt, bool isFubiao)
        {
            try
            {
                // The row joins fxbdt only after every step succeeds, so a false return leaves the
                // table without a row.
                DataRow row = fxbdt.NewRow();
                row["dqdm"] = DQDM;
                row["levelnum"] = LevelNumber;
                // Main table only. Last-year values go in before the level readers, so any ratio
                // they compute for the same column overwrites them. The supplement starts from a
                // row holding only dqdm and levelnum.
                if (!isFubiao)
                {
                    GetDataFromLastYear(row);
                }
                // Levels -1 and 0 both read var_z9_var, level 1 reads var_z8_2_var and level 2
                // reads var_z8_1_var. Any other level computes no ratios. The row then holds only
                // dqdm, levelnum and, for the main table, whatever GetDataFromLastYear and
                // GetDataInTable write before CompleteRow.
                switch (LevelNumber)
                {
                    case -1:
                        if (!GetDataJYB(row))
                        {
                            return false;
                        }
                        break;
                    case 0:
                        if (!GetDatalevel0(row))
                        {
                            return false;
                        }
                        break;
                    case 1:
                        if (!GetDatalevel1(row))
                        {
                            return false;
                        }
                        break;
                    case 2:
                        if (!GetDatalevel2(row))
                        {
                            return false;
                        }
                        break;
                    default:
                        break;
                }
                if (!isFubiao)
                {
                    // Runs after the computed ratios, so any value it writes to the same columns
                    // replaces them.
                    GetDataInTable(row);//添加后的数据
                }
                // CompleteRow runs for the main table and the supplement alike, after every other
                // write to the row.
                CompleteRow(row, Num);
                fxbdt.Rows.Add(row);
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表3的GetFXbDataf出错！", ex);
                return false;
            }
        }
        /// <summary>
        /// Level -1 reads var_z9_var, the same table as level 0. It always uses summed columns,
        /// with DQDM_list for aggregates and DQDM otherwise.
        /// </summary>
        private bool GetDataJYB(DataRow row)
        {
            try
            {
                // These four values must match the cases in GetDataPublic. A returned xuhao
                // outside them makes GetDataPublic return false.
                List<string> xuHaoList = new List<string>();
                xuHaoList.Add("1"); xuHaoList.Add("2"); xuHaoList.Add("3"); xuHaoList.Add("4");
                // When no IDALFxb is resolved, the method returns false before any query, and
                // GetFXbDataf then stops building the row.
                IDALFxb dal = DALResolver.Instance.Resolve<IDALFxb>();
                if (dal == null)
                {
                    return false;
                }
                DataTable dtz1 = null;
                DataTable dtzAnotherBiao = null;
                if (this.IsAggregate)
                {
                    // Aggregate regions pass DQDM_list and others pass the single DQDM. Both
                    // branches use the same summed select lists, so only the region filter
                    // differs.
                    dtz1 = dal.SelectDataMulLine(var_z1_var, "xuhao,sum(z03) as z03", DQDM_list, xuHaoList);
                    dtzAnotherBiao = dal.SelectDataSingleLine(var_z9_var, "xuhao, sum(z01) as z01,sum(z03) as z03,sum(z05) as z05", DQDM_list);
                }
                else
                {
                    dtz1 = dal.SelectDataMulLine(var_z1_var, "xuhao,sum(z03) as z03", DQDM,xuHaoList);
                    dtzAnotherBiao = dal.SelectDataSingleLine(var_z9_var, "xuhao, sum(z01) as z01,sum(z03) as z03,sum(z05) as z05", DQDM);

                }
                // These stay 0 when the single-line query returns nothing. GetDataPublic then
                // writes no column at all.
                double dtzAnotherBiao_X = 0;
                double dtzAnotherBiao_Y = 0;
                double dtzAnotherBiao_Z = 0;
                if (dtzAnotherBiao != null && dtzAnotherBiao.Rows.Count != 0)
                {
                    // Blank cells count as 0. Non-blank text goes through double.Parse with the
                    // current culture, so text it cannot read throws, and the catch returns false.
                    dtzAnotherBiao_X = dtzAnotherBiao.Rows[0]["z01"].ToString().Trim() == "" ? 0 : double.Parse(dtzAnotherBiao.Rows[0]["z01"].ToString().Trim());
                    dtzAnotherBiao_Y = dtzAnotherBiao.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtzAnotherBiao.Rows[0]["z03"].ToString().Trim());
                    dtzAnotherBiao_Z = dtzAnotherBiao.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtzAnotherBiao.Rows[0]["z05"].ToString().Trim());
                }
                // The table is passed along with the parsed values because GetDataPublic tests the
                // table, not the values, to decide whether to write anything.
                return GetDataPublic(dtz1, dtzAnotherBiao, row, dtzAnotherBiao_X, dtzAnotherBiao_Y, dtzAnotherBiao_Z);
                
            }
            catch (Exception ex)
            {
                log.Error("分析表3的GetDataJYB出错！", ex);
                return false;
            }
        }
        /// <summary>
        /// County level reads var_z8_1_var.
        /// </summary>
        private bool GetDatalevel2(DataRow row)
        {
            try
            {
                List<string> xuHaoList = new List<string>();
                xuHaoList.Add("1"); xuHaoList.Add("2"); xuHaoList.Add("3"); xuHaoList.Add("4");
                IDALFxb dal = DALResolver.Instance.Resolve<IDALFxb>();
                if (dal == null)
                {
                    return false;
                }
                DataTable dtz1 = null;
                DataTable dtzAnotherBiao = null;
                // Only aggregate regions use summed columns here. A single region reads the raw
                // z03 values and the raw z01, z03 and z05 values.
                if (this.IsAggregate)
                {
                    dtz1 = dal.SelectDataMulLine(var_z1_var, "xuhao,sum(z03) as z03", DQDM_list, xuHaoList);
                    dtzAnotherBiao = dal.SelectDataSingleLine(var_z8_1_var, "xuhao, sum(z01) as z01,sum(z03) as z03,sum(z05) as z05", DQDM_list);
                }
                else
                {
                    dtz1 = dal.SelectDataMulLine(var_z1_var, "xuhao,z03", DQDM, xuHaoList);
                    dtzAnotherBiao = dal.SelectDataSingleLine(var_z8_1_var, "xuhao,z01,z03,z05", DQDM);
                }
                double dtzAnotherBiao_X = 0;
                double dtzAnotherBiao_Y = 0;
                double dtzAnotherBiao_Z = 0;
                // Only the first row of the single-line result is read, and any further rows are
                // ignored.
                if (dtzAnotherBiao.Rows.Count > 0)
                {
                    dtzAnotherBiao_X = dtzAnotherBiao.Rows[0]["z01"].ToString().Trim() == "" ? 0 : double.Parse(dtzAnotherBiao.Rows[0]["z01"].ToString().Trim());
                    dtzAnotherBiao_Y = dtzAnotherBiao.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtzAnotherBiao.Rows[0]["z03"].ToString().Trim());
                    dtzAnotherBiao_Z = dtzAnotherBiao.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtzAnotherBiao.Rows[0]["z05"].ToString().Trim());
                }
                return GetDataPublic(dtz1, dtzAnotherBiao, row, dtzAnotherBiao_X, dtzAnotherBiao_Y, dtzAnotherBiao_Z);
            }
            catch (Exception ex)
            {
                log.Error("分析3表县级生成出错", ex);
                return false;
            }
        }
        /// <summary>
        /// City level reads var_z8_2_var, and its third value comes from z07 rather than z05.
        /// </summary>
        private bool GetDatalevel1(DataRow row)
        {
            try
            {
                List<string> xuHaoList = new List<string>();
                xuHaoList.Add("1"); xuHaoList.Add("2"); xuHaoList.Add("3"); xuHaoList.Add("4");
                IDALFxb dal = DALResolver.Instance.Resolve<IDALFxb>();
                if (dal == null)
                {
                    return false;
                }
                DataTable dtz1 = null;
                DataTable dtzAnotherBiao = null;

                if (IsAggregate)
                {
                    dtz1 = dal.SelectDataMulLine(var_z1_var, "xuhao,sum(z03) as z03", DQDM_list, xuHaoList);
                    // z07 takes the place of z05 in both the query and the parse below.
                    // GetDataPublic writes it to the same columns that z05 fills at the other
                    // levels.
                    dtzAnotherBiao = dal.SelectDataSingleLine(var_z8_2_var, "xuhao, sum(z01) as z01,sum(z03) as z03,sum(z07) as z07", DQDM_list);
                }
                else
                {
                    dtz1 = dal.SelectDataMulLine(var_z1_var, "xuhao,z03", DQDM, xuHaoList);
                    dtzAnotherBiao = dal.SelectDataSingleLine(var_z8_2_var, "xuhao,z01,z03,z07", DQDM);
                }
                double dtzAnotherBiao_X = 0;
                double dtzAnotherBiao_Y = 0;
                double dtzAnotherBiao_Z = 0;
                if (dtzAnotherBiao != null && dtzAnotherBiao.Rows.Count != 0)
                {
                    dtzAnotherBiao_X = dtzAnotherBiao.Rows[0]["z01"].ToString().Trim() == "" ? 0 : double.Parse(dtzAnotherBiao.Rows[0]["z01"].ToString().Trim());
                    dtzAnotherBiao_Y = dtzAnotherBiao.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtzAnotherBiao.Rows[0]["z03"].ToString().Trim());
                    dtzAnotherBiao_Z = dtzAnotherBiao.Rows[0]["z07"].ToString().Trim() == "" ? 0 : double.Parse(dtzAnotherBiao.Rows[0]["z07"].ToString().Trim());
                }
                return GetDataPublic(dtz1, dtzAnotherBiao, row, dtzAnotherBiao_X, dtzAnotherBiao_Y, dtzAnotherBiao_Z);
            }
            catch (Exception ex)
            {
                log.Error("分析表3市级出错！", ex);
                return false;
            }
        }
        /// <summary>
        /// Provincial level reads var_z9_var with raw columns unless the region is an aggregate.
        /// </summary>
        private bool GetDatalevel0(DataRow row)
        {
            try
            {
                List<string> xuHaoList = new List<string>();
                xuHaoList.Add("1"); xuHaoList.Add("2"); xuHaoList.Add("3"); xuHaoList.Add("4");
                IDALFxb dal = DALResolver.Instance.Resolve<IDALFxb>();
                if (dal == null)
                {
                    return false;
                }
                DataTable dtz1 = null;
                DataTable dtzAnotherBiao = null;
                // The aggregate branch runs the same queries as GetDataJYB. Otherwise the method
                // reads raw columns filtered by DQDM.
                if (IsAggregate)
                {
                    dtz1 = dal.SelectDataMulLine(var_z1_var, "xuhao,sum(z03) as z03", DQDM_list, xuHaoList);
                    dtzAnotherBiao = dal.SelectDataSingleLine(var_z9_var, "xuhao, sum(z01) as z01,sum(z03) as z03,sum(z05) as z05", DQDM_list);
                }
                else
                {
                    dtz1 = dal.SelectDataMulLine(var_z1_var, "xuhao,z03", DQDM, xuHaoList);
                    dtzAnotherBiao = dal.SelectDataSingleLine(var_z9_var, "xuhao,z01,z03, z05", DQDM);
                }
                double dtzAnotherBiao_X = 0;
                double dtzAnotherBiao_Y = 0;
                double dtzAnotherBiao_Z = 0;
                if (dtzAnotherBiao != null && dtzAnotherBiao.Rows.Count != 0)
                {
                    dtzAnotherBiao_X = dtzAnotherBiao.Rows[0]["z01"].ToString().Trim() == "" ? 0 : double.Parse(dtzAnotherBiao.Rows[0]["z01"].ToString().Trim());
                    dtzAnotherBiao_Y = dtzAnotherBiao.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtzAnotherBiao.Rows[0]["z03"].ToString().Trim());
                    dtzAnotherBiao_Z = dtzAnotherBiao.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtzAnotherBiao.Rows[0]["z05"].ToString().Trim());
                }
                return GetDataPublic(dtz1, dtzAnotherBiao, row, dtzAnotherBiao_X, dtzAnotherBiao_Y, dtzAnotherBiao_Z);
            }
            catch (Exception ex)
            {
                log.Error("分析表3省级生成出错", ex);
                return false;
            }
        }
        /// <summary>
        /// Writes every value as a ratio over X, rounded by Math.Round to two places with midpoints
        /// going to the even digit. For example, in the main table X = 200, Y = 50 and Z = 30 give
        /// f02 = 0.25 and f05 = 0.15. A var_z1_var row with xuhao 1 and z03 = 80 then gives f08 =
        /// 0.4. When X is 0, the same columns get 0 instead.
        /// </summary>
        private bool GetDataPublic(DataTable dtz1, DataTable dtzAnotherBiao, DataRow row, double dtzAnotherBiao_X, double dtzAnotherBiao_Y, double dtzAnotherBiao_Z)
        {
            try
            {
                // A null or empty single-line result writes nothing and still returns true. Those
                // columns then hold only what GetDataFromLastYear or the later GetDataInTable call
                // puts there.
                if (dtzAnotherBiao != null && dtzAnotherBiao.Rows.Count != 0)
                {
                    // Testing X first keeps every division below away from a zero divisor.
                    // Dividing doubles by zero gives Infinity or NaN instead of throwing, so the
                    // catch would not stop such a value.
                    if (dtzAnotherBiao_X != 0)
                    {
                        // Y/X goes to f01 in the supplement and to f02 in the main table. Z/X goes
                        // to f02 in the supplement and to f05 in the main table.
                        if (Fubiao)
                        {
                            row["f01"] = Math.Round((dtzAnotherBiao_Y / dtzAnotherBiao_X), 2);
                        }
                        else
                        {
                            row["f02"] = Math.Round((dtzAnotherBiao_Y / dtzAnotherBiao_X), 2);
                        }
                        if (Fubiao)
                        {
                            row["f02"] = Math.Round((dtzAnotherBiao_Z / dtzAnotherBiao_X), 2);
                        }
                        else
                        {
                            row["f05"] = Math.Round((dtzAnotherBiao_Z / dtzAnotherBiao_X), 2);
                        }
                        // Each xuhao from 1 to 4 maps to one column: f03 to f06 in the supplement,
                        // and f08, f11, f14, f17 in the main table. A missing xuhao leaves its
                        // column unwritten.
                        if (dtz1 != null && dtz1.Rows.Count != 0)
                        {
                            // Rows are matched by their xuhao value, not by position, so the order
                            // in which the query returns them does not change the result.
                            for (int i = 0; i < dtz1.Rows.Count; i++)
                            {
                                string xuHao1 = dtz1.Rows[i]["xuhao"].ToString();
                                // A blank z03 counts as 0, so its column gets 0 rather than
                                // staying unwritten. For example, a blank z03 on xuhao 2 sets f11
                                // to 0 in the main table.
                                double z1 = dtz1.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[i]["z03"].ToString().Trim());
                                switch (xuHao1)
                                {
                                    case "1":
                                        if (Fubiao)
                                        {
                                            row["f03"] = Math.Round((z1 / dtzAnotherBiao_X), 2);
                                        }
                                        else
                                        {
                                            row["f08"] = Math.Round((z1 / dtzAnotherBiao_X), 2);
                                        }

                                        break;
                                    case "2":
                                        if (Fubiao)
                                        {
                                            row["f04"] = Math.Round((z1 / dtzAnotherBiao_X), 2);
                                        }
                                        else
                                        {
                                            row["f11"] = Math.Round((z1 / dtzAnotherBiao_X), 2);
                                        }
                                        break;
                                    case "3":
                                        if (Fubiao)
                                        {
                                            row["f05"] = Math.Round((z1 / dtzAnotherBiao_X), 2);
                                        }
                                        else
                                        {
                                            row["f14"] = Math.Round((z1 / dtzAnotherBiao_X), 2);
                                        }
                                        break;
                                    case "4":
                                        if (Fubiao)
                                        {
                                            row["f06"] = Math.Round((z1 / dtzAnotherBiao_X), 2);
                                        }
                                        else
                                        {
                                            row["f17"] = Math.Round((z1 / dtzAnotherBiao_X), 2);
                                        }
                                        break;
                                    // Any other xuhao returns false, and the columns already
                                    // written stay in the row.
                                    default:
                                        return false;
                                }
                            }
                        }
                    }
                    else
                    {
                        // X is 0, so the same two columns get 0 in place of the ratios.
                        if (Fubiao)
                        {
                            row["f01"] = 0;
                        }
                        else
                        {
                            row["f02"] = 0;
                        }
                        if (Fubiao)
                        {
                            row["f02"] = 0;
                        }
                        else
                        {
                            row["f05"] = 0;
                        }
                        // The z03 values are parsed here too, even though only zeros are written.
                        // A non-numeric cell still throws and ends in false.
                        if (dtz1 != null && dtz1.Rows.Count != 0)
                        {
                            for (int i = 0; i < dtz1.Rows.Count; i++)
                            {
                                string xuHao1 = dtz1.Rows[i]["xuhao"].ToString();
                                double z1 = dtz1.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[i]["z03"].ToString().Trim());
                                switch (xuHao1)
                                {
                                    case "1":
                                        if (Fubiao)
                                        {
                                            row["f03"] = 0;
                                        }
                                        else
                                        {
                                            row["f08"] = 0;
                                        }
                                        break;
                                    case "2":
                                        if (Fubiao)
                                        {
                                            row["f04"] = 0;
                                        }
                                        else
                                        {
                                            row["f11"] = 0;
                                        }
                                        break;
                                    case "3":
                                        if (Fubiao)
                                        {
                                            row["f05"] = 0;
                                        }
                                        else
                                        {
                                            row["f14"] = 0;
                                        }
                                        break;
                                    case "4":
                                        if (Fubiao)
                                        {
                                            row["f06"] = 0;
                                        }
                                        else
                                        {
                                            row["f17"] = 0;
                                        }
                                        break;
                                    default:
                                        return false;
                                }
                            }
                        }
                    }
                }
                // Also reached when dtz1 is null or empty. In that case only the two X-based
                // columns were written.
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表3公式计算出错！", ex);
                return false;
            }
        }

    }
}
