/*
 * Builds the single data row of analysis table 1x2 for one area and level, and stores it in
 * DataSave under the table name plus "$empty". GetFXBData creates the table and hands it to
 * GetFXbDataf1x2. That method fills one row with the area code, the level, last-year values, the
 * level-specific ratios and the base class's in-table and completion steps. GetDatalevel queries
 * two source tables for six xuhao codes and passes them to GetData, which divides the sum of z05
 * and z06 by z19 into columns f02 to f17. Each method logs and returns false on an exception
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Beldevo.DataAccess;
using Beldevo.Model;
using Beldevo.DataAccess.Fxbinfor;
using Beldevo.Model._2015;

namespace Beldevo.Module2015.FxbAnalysis
{
    public class FxbTable1x2 : FXBBase
    {
        /// <summary>
        /// Passes every argument unchanged to FXBBase; the class adds no fields, so the state it
        /// reads (DQDM, LevelNumber, Num, the var_ table variables) comes from inherited members.
        /// </summary>
        public FxbTable1x2(string dqdm,string dqmc,int levelnumber,int num,int numlastyear,string  tablenamelastyear,string tablename,string schooldif,bool fubiao)
            : base(dqdm, dqmc, levelnumber, num, numlastyear, tablenamelastyear, tablename, schooldif, fubiao) { }

        /// <summary>
        /// Creates an empty table, fills it with one row and registers it in DataSave only if
        /// filling succeeds; on a false return nothing is added, so no table exists under that key.
        /// </summary>
        public override bool  GetFXBData()
        {
 	       try
            {
                DataTable fxbdt = null;
                // The same key, Tablename + "$empty", is used for CreateTable and DataSave.Add, so
                // the two must stay identical.
                CreateTable( this.Tablename + "$empty", Num, out  fxbdt);

                if (!GetFXbDataf1x2(ref fxbdt))
                    return false;

                //详细表数据
                DataSave.Add(this.Tablename + "$empty", fxbdt);

                return true;
            }
            catch (System.Exception ex)
            {
                log.Error("分析表1x2的GetFXBData方法出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// Builds one row detached from the table; returns false only when the level step fails or
        /// an exception occurs.
        /// </summary>
        private bool GetFXbDataf1x2(ref DataTable fxbdt)
        {
            try
            {
                DataRow dr = fxbdt.NewRow();
                dr["dqdm"] = DQDM;
                dr["levelnum"] = LevelNumber;
              
                // Its result is not checked, unlike the level step below.
                GetDataFromLastYear(dr);

                #region 按学历层次获得数据
                // LevelNumber -1 selects the summed query (res false) and 0 to 2 the per-row query
                // (res true); any other value skips the level step, so only last-year, in-table
                // and completion data reach the row.
                switch (this.LevelNumber)
                {
                    //汇总
                    case -1:
                        if (!GetDatalevel(dr, false))
                            return false;
                        break;
                    //小学、初中、高中
                    case 0:
                    case 1:
                    case 2:
                        if (!GetDatalevel(dr, true))
                            return false;
                        break;
                }
                #endregion
                // GetDataInTable and CompleteRow receive the row after the ratios are written into
                // it, and their results are not checked.
                GetDataInTable(dr);       
                 CompleteRow(dr,this.Num);  
                // The row joins fxbdt only here, so an early false return leaves the table without
                // rows.
                fxbdt.Rows.Add(dr);

                return true;
            }
            catch (System.Exception ex)
            {
                log.Error("分析表1x2的GetFXbDataf1x2方法出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// Chooses a column list from IsAggregate and res, runs the same xuhao filter on two source
        /// tables, and lets GetData turn the paired rows into ratios. Returns false when no IDALFxb
        /// is resolved or GetData fails.
        /// </summary>
        private bool GetDatalevel(DataRow row, bool res)
        {
            try
            {
                IDALFxb db = DALResolver.Instance.Resolve<IDALFxb>();
                if (db == null)
                    return false;

                // GetData maps exactly these six codes to columns and returns false for any other,
                // so a code added here needs a matching case there.
                List<string> zList = new List<string>();
                zList.Add("22");
                zList.Add("18");
                zList.Add("16");
                zList.Add("10");
                zList.Add("8");
                zList.Add("3");

                DataTable dt4jc_1 = null;//所属地区等相同的数据
                DataTable dt5_1 = null;

                #region 按学历层次获得数据
                // IsAggregate is checked before res, so when it is set summed columns are
                // requested even for levels 0 to 2. The aggregate and res-false branches both
                // request sums; the res-true branch requests the raw columns.
                if (this.IsAggregate)
                {
                    dt4jc_1 = db.SelectDataMulLine(var_z4jc_1_var, "xuhao,sum(z05) as z05,sum(z06) as z06", DQDM, zList);
                    dt5_1 = db.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z19) as z19 ,sum(z20) as z20", DQDM, zList);
                }
                else if (res)
                {
                    dt4jc_1 = db.SelectDataMulLine(var_z4jc_1_var, "xuhao,z05,z06", DQDM, zList);
                    dt5_1 = db.SelectDataMulLine(var_z5_1_var, "xuhao,z19,z20", DQDM,zList);
                }
                else 
                {
                    dt4jc_1 = db.SelectDataMulLine(var_z4jc_1_var, "xuhao,sum(z05) as z05,sum(z06) as z06", DQDM, zList);
                    dt5_1 = db.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z19) as z19 ,sum(z20) as z20", DQDM, zList);
                }
                #endregion

                // GetData's return value is checked here, so a row-count mismatch or an unknown
                // xuhao makes this level report failure.
                if (!GetData(dt4jc_1, dt5_1, row))
                    return false;

                return true;
            }
            catch (System.Exception ex)
            {
                log.Error("分析表1x2的GetDatalevel方法出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// Pairs rows of the two tables by index, not by xuhao, so both queries must return their
        /// rows in the same order. A null or empty table is not an error: the method returns true
        /// and leaves the row untouched.
        /// </summary>
        private bool GetData(DataTable dt4jc_1, DataTable dt5_1, DataRow row)
        {
            try
            {
                if (dt4jc_1 != null && dt4jc_1.Rows.Count > 0 && dt5_1 != null && dt5_1.Rows.Count > 0)
                {
                    string xuhao = string.Empty;
                    
                    double z05 = 0, z06 = 0;
                    double z19 = 0, z20 = 0;
                    double sum1 = 0, sum2 = 0;
                    // With unequal row counts the pairs cannot line up, so the whole level is
                    // rejected.
                    if (dt4jc_1.Rows.Count != dt5_1.Rows.Count)
                        return false;

                    for (int i = 0; i < dt5_1.Rows.Count; i++)
                    {
                        xuhao = dt5_1.Rows[i]["xuhao"].ToString();
                        // A blank cell counts as 0; any other non-numeric text makes double.Parse
                        // throw, which the catch turns into false.
                        z20 = dt5_1.Rows[i]["z20"].ToString().Trim() == "" ? 0 : double.Parse(dt5_1.Rows[i]["z20"].ToString());
                        z19 = dt5_1.Rows[i]["z19"].ToString().Trim() == "" ? 0 : double.Parse(dt5_1.Rows[i]["z19"].ToString());

                        z05 = dt4jc_1.Rows[i]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dt4jc_1.Rows[i]["z05"].ToString());
                        z06 = dt4jc_1.Rows[i]["z06"].ToString().Trim() == "" ? 0 : double.Parse(dt4jc_1.Rows[i]["z06"].ToString());

                        // Example: z05 = 30 and z06 = 10 give sum1 = 40; with z19 = 8, case "22"
                        // writes Math.Round(40 / 8, 2) = 5 to f02.
                        sum1 = z05 + z06;//专任教师总数
                        switch (xuhao)
                        {
                            // Each case writes only when both sum1 and z19 are positive, so a zero
                            // value leaves the column unchanged instead of dividing by zero.
                            case "22"://生师比：研究生
                                if (sum1 > 0 && z19 > 0)
                                    row["f02"] = Math.Round(sum1 / z19, 2);
                                break;
                            case "18"://生师比：本科
                                if (sum1 > 0 && z19 > 0)
                                    row["f05"] = Math.Round(sum1 / z19, 2);
                                break;
                            case "16"://生师比：专科
                                if (sum1 > 0 && z19 > 0)
                                    row["f08"] = Math.Round(sum1 / z19, 2);
                                break;
                            case "10":
                                if (sum1 > 0 && z19 > 0)
                                    row["f11"] = Math.Round(sum1 / z19, 2);
                                break;
                            case "8":
                                if (sum1 > 0 && z19 > 0)
                                    row["f14"] = Math.Round(sum1 / z19, 2);
                                break;
                            // A positive z20 lowers the divisor by a third of z20. With sum1 = 40,
                            // z19 = 8 and z20 = 6, sum2 = 8 - 2 = 6 and f17 = 6.67. A zero sum2
                            // skips the row through continue.
                            case "3"://生师比：小学
                                if (sum1 > 0 && z19 > 0)
                                {
                                    if (z20 > 0)
                                    {
                                        sum2 = z19 - z20 / 3;
                                        if (sum2 == 0)
                                            continue;
                                        row["f17"] = Math.Round(sum1 / sum2, 2);
                                    }
                                    else
                                        row["f17"] = Math.Round(sum1 / z19, 2);
                                }
                                break;
                            // An xuhao outside the six requested codes fails the level, even if
                            // earlier rows have already written values into the row.
                            default:
                                return false;
                        }
                    }
                }
                return true;
            }
            catch (System.Exception ex)
            {
                log.Error("分析表1x2的GetData方法出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// Differs from GetDatalevel in querying DQDM_list instead of the single DQDM and in always
        /// requesting summed columns, whatever res is.
        /// </summary>
        private bool GetDatalevel_XZHZ(DataRow row, bool res)
        {
            try
            {
                IDALFxb db = DALResolver.Instance.Resolve<IDALFxb>();
                if (db == null)
                    return false;

                List<string> zList = new List<string>();
                zList.Add("22");
                zList.Add("18");
                zList.Add("16");
                zList.Add("10");
                zList.Add("8");
                zList.Add("3");

                DataTable dt4jc_1 = null;//所属地区等相同的数据
                DataTable dt5_1 = null;

                #region 按学历层次获得数据

                dt4jc_1 = db.SelectDataMulLine(var_z4jc_1_var, "xuhao,sum(z05) as z05,sum(z06) as z06", DQDM_list, zList);
                dt5_1 = db.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z19) as z19 ,sum(z20) as z20", DQDM_list, zList);
                

                #endregion

                GetData(dt4jc_1, dt5_1, row);

                return true;
            }
            catch (System.Exception ex)
            {
                log.Error("分析表1x2的GetDatalevel_XZHZ方法出错！", ex);
                return false;
            }
        }
    }
}
