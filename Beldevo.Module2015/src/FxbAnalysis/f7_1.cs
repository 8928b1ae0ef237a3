/*
 * Builds one row of analysis table 7-1 for a single area and level. The row holds per-subject
 * ratios of (z13 + z14) from the z3j_2 data to z19 from the z5_2 data, rounded to two places.
 * GetFXBData creates the table and, depending on Fubiao, calls the main or the supplementary
 * builder. Each builder sets dqdm and levelnum, then GetDataLevel picks a query shape by level,
 * fetches both tables through the resolved IDALFxb and passes them to GetData. GetData pairs rows
 * by xuhao with GetXuHao, writes each subject to a column chosen by layout, and pools xuhao 9, 10
 * and 12 into one combined ratio. A false from GetDataLevel, or an exception caught in a builder,
 * stops the chain, so neither the row nor the table is stored.
 */
using System;
using System.Collections.Generic;
using Beldevo.DataAccess;
using Beldevo.DataAccess.Fxbinfor;
using System.Data;
using IxvoLia.Unity;
using Beldevo.Formula;
using Beldevo.Configuration;
using Beldevo.Common;

namespace Beldevo.Module2015.FxbAnalysis
{
    /// <summary>
    /// Analysis table 7-1 holds subject ratios of the two summed z3j_2 columns to z5_2's z19.
    /// Fubiao selects the supplementary layout, which uses different target columns.
    /// </summary>
    public class f7_1 : FXBBase
    {
        /// <summary>
        ///  构造分析表7-1.
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="dqmc">地区名称</param>
        /// <param name="levelnumber">等级</param>
        /// <param name="num">本年的表数量</param>
        /// <param name="numlastyear">上一年的表数量</param>
        /// <param name="tablenamelastyear">上年表名</param>
        /// <param name="tablename">本年表名</param>
        /// <param name="schooldif">学校类型</param>
        /// <param name="fubiao">是否为附表</param>
        public f7_1(string dqdm, string dqmc, int levelnumber, int num, int numlastyear, string tablenamelastyear, string tablename, string schooldif, bool fubiao)
            : base(dqdm, dqmc, levelnumber, num, numlastyear, tablenamelastyear, tablename, schooldif, fubiao)
        {

        }


        /// <summary>
        ///  得分析表数据.
        /// </summary>
        public override bool GetFXBData()
        {
            // Failures in the builders come back as false rather than as exceptions. Anything
            // thrown here is logged and also turned into false, so callers only ever see the
            // boolean.
            try
            {
                // CreateTable fills this through its out parameter. The table is then passed by
                // ref to one builder, which appends its single row before the table is saved.
                DataTable fxbdt;
                // The table is built under the key Tablename + "$empty", and it is saved under the
                // same key.
                CreateTable(Tablename + "$empty", Num, out fxbdt);
                
                // The supplementary layout skips last-year data and the in-table step, so only the
                // main table gets those columns.
                if (Fubiao)
                {
                    // A false from the supplementary builder leaves the table created but unsaved,
                    // because the DataSave.Add call below is never reached.
                    if(!GetFXbDataf7f(ref fxbdt))
                    {
                        return false;
                    }
                }
                else
                {
                    // Fubiao is read again inside GetData to pick the target columns. The builder
                    // chosen here and the column layout used there therefore come from the same
                    // flag.
                    if (!GetFXbDataf7(ref fxbdt))
                    {
                        return false;
                    }
                }
                // The table is stored only when a row was produced. Any failure returns false
                // before this line.
                DataSave.Add(Tablename + "$empty", fxbdt);

                // True here means a row was built and the table was stored under the $empty key.
                return true;
            }
            catch (Exception e)
            {
                // Nothing is rethrown, so a failure in CreateTable or DataSave.Add also ends as a
                // logged false.
                log.Error("生成分析7_1表出错", e);
                return false;
            }

        }

        /// <summary>
        /// 分析表7分析[9,10,12,36,37,49]
        /// </summary>
        private bool GetFXbDataf7(ref DataTable fxbdt)
        {
            try
            {
                // The row takes fxbdt's schema but only becomes part of the table at Rows.Add. An
                // early return therefore leaves the table with no row at all.
                DataRow row = fxbdt.NewRow();

                // Setting a column name that the schema lacks throws here. The catch below turns
                // that into false.
                row["dqdm"] = DQDM;
                row["levelnum"] = LevelNumber;                
                // Last-year values are written first, and GetDataLevel overwrites only the ratio
                // columns, so the order matters.
                GetDataFromLastYear(row);
                // The switch has no default case. A LevelNumber outside the four listed levels
                // gets no ratio data, but the row still runs through GetDataInTable and
                // CompleteRow and is added.
                switch (LevelNumber)
                {
                    // The province level queries with summed columns (flag false). City, county
                    // and school levels read rows as stored.
                    case (int)FxbLevel.SHENG:
                        if (!GetDataLevel(row, false))
                        {
                            return false;
                        }
                        break;
                    // City and county share one case. School level below makes the same call with
                    // true, so all three non-province levels read the same query shape.
                    case (int)FxbLevel.SHI:
                    case (int)FxbLevel.XIAN:
                        if (!GetDataLevel(row,  true))
                        {
                            return false;
                        }
                        break;
                    case (int)FxbLevel.XIAO:
                        if (!GetDataLevel(row,  true))
                        {
                            return false;
                        }
                        break;
                }
                // These run after the ratios are set, because GetDataInTable and CompleteRow may
                // depend on the ratio columns.
                GetDataInTable(row);
                // Num is the current-year table count given to the constructor. CompleteRow
                // receives it only after all data steps have written to the row.
                CompleteRow(row, Num);
                    // A row is added only when every step above succeeded.
                    fxbdt.Rows.Add(row);
                return true;
            }
            catch (Exception e)
            {
                // Exceptions that reach this catch come from this method's own steps: a missing
                // column name in row[...], GetDataFromLastYear, GetDataInTable, CompleteRow or
                // Rows.Add. GetDataLevel and GetData catch their own exceptions.
                log.Error("分析表7-1的GetFXbDataf7方法出错！", e);
                return false;
            }
        }

        /// <summary>
        /// 分析表7分析[9,10,12,36,37,49]//附表
        /// </summary>
        /// <param name="fxbdt"></param>
        /// <returns></returns>
        private bool GetFXbDataf7f(ref DataTable fxbdt)
        {
            try
            {
                // As in the main builder, the row joins fxbdt only at Rows.Add. An early false
                // leaves the supplementary table empty.
                DataRow row = fxbdt.NewRow();

                row["dqdm"] = DQDM;
                row["levelnum"] = LevelNumber;
                // This has the same level dispatch as the main table, but no last-year or in-table
                // step.
                switch (LevelNumber)
                {
                    // This level-to-flag mapping repeats the one in GetFXbDataf7. Keep the two in
                    // step so both layouts read the same data for a given level.
                    case (int)FxbLevel.SHENG:
                        if (!GetDataLevel(row, false))
                        {
                            return false;
                        }
                        break;
                    case (int)FxbLevel.SHI:
                    case (int)FxbLevel.XIAN:
                        if (!GetDataLevel(row, true))
                        {
                            return false;
                        }
                        break;
                    case (int)FxbLevel.XIAO:
                        if (!GetDataLevel(row, true))
                        {
                            return false;
                        }
                        break;
                }
                // CompleteRow follows the ratio step directly, because this layout has no
                // last-year or in-table values.
                CompleteRow(row, Num);
                fxbdt.Rows.Add(row);
                return true;
            }
            catch (Exception e)
            {
                log.Error("分析表7-1的GetFXbDataf7f方法出错！", e);
                return false;
            }

        }


        /// <summary>
        /// 按级别取数并合并
        /// </summary>
        private bool GetDataLevel(DataRow row, bool flag)
        {
            try
            {
                // The data layer is resolved again on every call. A null resolution returns false
                // without writing a log entry.
                IDALFxb dalFxb = DALResolver.Instance.Resolve<IDALFxb>();
                if (dalFxb == null)
                {
                    return false;
                }

                // These xuhao values are the subject rows GetData knows about. A row with any
                // other xuhao makes GetData fail, so this list and the branches in GetData must
                // change together.
                List<string> xuhaoList = new List<string>();
                // The same fifteen xuhao values appear in GetDataLevel_XZHZ. Both lists feed the
                // same GetData branches, so a change to one list belongs in the other too.
                xuhaoList.Add("3");
                xuhaoList.Add("4");
                xuhaoList.Add("5");
                xuhaoList.Add("8");
                xuhaoList.Add("9");
                xuhaoList.Add("10");
                xuhaoList.Add("12");
                xuhaoList.Add("16");
                xuhaoList.Add("17");
                xuhaoList.Add("18");
                xuhaoList.Add("19");
                xuhaoList.Add("22");
                xuhaoList.Add("23");
                xuhaoList.Add("28");
                xuhaoList.Add("29");

                DataTable dt3j_2 = null;
                DataTable dt5_2 = null;

                // With flag true, rows are fetched as stored for DQDM. Otherwise z13, z14 and z19
                // are summed per xuhao, with z3j_2 keyed by DQMC and z5_2 by DQDM.
                if (flag)
                {
                    // GetData reads z13 and z14 from this table by name, and xuhao is needed to
                    // pair each row with its dt5_2 counterpart.
                    dt3j_2 = dalFxb.SelectDataMulLine(var_z3j_2_var, "xuhao,z13,z14", DQDM, xuhaoList);
                    dt5_2 = dalFxb.SelectDataMulLine(var_z5_2_var, "xuhao,z19", DQDM, xuhaoList);
                }
                else
                {
                    // The aliases "as z13" and "as z14" keep the summed columns under the names
                    // GetData reads. Without them, row["z13"] would throw inside GetData, and
                    // GetData would return false.
                    dt3j_2 = dalFxb.SelectDataMulLine(var_z3j_2_var, "xuhao,sum(z13) as z13 ,sum(z14) as z14 ", DQMC, xuhaoList);
                    dt5_2 = dalFxb.SelectDataMulLine(var_z5_2_var, "xuhao,sum(z19) as z19", DQDM, xuhaoList);
                }

                // A null or empty result from either query is not an error. GetData still succeeds
                // and only sets the combined column to 0.
                if (GetData(dt3j_2, dt5_2, row))
                {
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                log.Error("分析表7-1的GetDataLevel方法出错！", e);
                return false;
            }
        }


        /// <summary>
        /// 分析表7最终合并到[9,10,12,36,37,49]
        /// </summary>
        /// <param name="dt3j_2"></param>
        /// <param name="dt5_2"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool GetData(DataTable dt3j_2, DataTable dt5_2, DataRow row)
        {
            try
            {
                // Accumulators for xuhao 9, 10 and 12. If any of those rows is absent, its
                // accumulators stay 0 and do not add to the combined ratio.
                double zs10 = 0;
                double Nzs10 = 0;
                double zs15 = 0;
                double Nzs15 = 0;
                double zs18 = 0;
                double Nzs18 = 0;
                // sum becomes the pooled divisor, which is the z19 of xuhao 9, 10 and 12 added
                // together after the loop.
                double sum = 0;
                // cw* hold z13, Nzs* hold z14 and lcw* hold z19 for xuhao 9, 10 and 12 in that
                // order. The zs* totals are only formed after the loop ends.
                double cw10 = 0;
                double cw15 = 0;
                double cw18 = 0;
                double lcw10 = 0;
                double lcw15 = 0;
                double lcw18 = 0;
                // If either table is null or empty, the per-subject columns are not written, and
                // only the combined column is set to 0.
                if (dt5_2 != null && dt5_2.Rows.Count > 0 && dt3j_2 != null && dt3j_2.Rows.Count > 0)
                {
                    // No carries the current xuhao from dt5_2 and is compared as a string. A
                    // stored value such as " 3" or "03" matches no branch and fails the whole row.
                    string No = string.Empty;
                    // sf5 and sf6 take z13 and z14 from dt3j_2, and qj5 takes z19 from dt5_2. All
                    // three are overwritten on every pass, so nothing carries over between
                    // subjects except the pooled accumulators.
                    double sf5 = 0, sf6 = 0, qj5 = 0; ;
                    int j;
                    // Both tables must return the same number of rows; each dt5_2 row is paired
                    // with the dt3j_2 row of the same xuhao.
                    if (dt5_2.Rows.Count != dt3j_2.Rows.Count)
                    {
                        return false;
                    }
                    // The loop bound uses dt3j_2's count, which equals dt5_2's after the check
                    // above, so index i is valid in both tables.
                    for (int i = 0; i < dt3j_2.Rows.Count; i++)
                    {
                        // The xuhao is taken from dt5_2, and z13 and z14 are taken from the
                        // dt3j_2 row with the same xuhao.
                        No = dt5_2.Rows[i]["xuhao"].ToString();
                        // Example: dt5_2 row 2 has xuhao 8, but dt3j_2 row 2 has xuhao 9. GetXuHao
                        // scans dt3j_2 and returns the index that holds 8, so tables in different
                        // orders still pair up.
                        j = GetXuHao(i, dt3j_2, No);
                        // A return of -1 means dt3j_2 already has the same xuhao at index i, so i
                        // itself is used.
                        j = j == -1 ? i : j;
                        // This recheck catches the case where GetXuHao found no match and returned
                        // 0: row 0 then holds another xuhao, and the row fails. With duplicate
                        // xuhao values in dt3j_2, the pairing uses the row at index i if it
                        // matches, otherwise the first match.
                        if (dt3j_2.Rows[j]["xuhao"].ToString() != No)
                        {
                            return false;
                        }


                        // A blank cell counts as 0. A non-numeric value throws, and the catch
                        // below turns that into a false return.
                        sf5 = dt3j_2.Rows[j]["z13"].ToString().Trim() == "" ? 0 : double.Parse(dt3j_2.Rows[j]["z13"].ToString().Trim());
                        // double.Parse uses the current culture, so the decimal separator it
                        // expects depends on the running thread's settings.
                        sf6 = dt3j_2.Rows[j]["z14"].ToString().Trim() == "" ? 0 : double.Parse(dt3j_2.Rows[j]["z14"].ToString().Trim());
                        // z19 comes from dt5_2 at index i, not j, because row i of dt5_2 is the
                        // one whose xuhao defined No.
                        qj5 = dt5_2.Rows[i]["z19"].ToString().Trim() == "" ? 0 : double.Parse(dt5_2.Rows[i]["z19"].ToString().Trim());
                        // Each subject's ratio is (z13 + z14) / z19, rounded to 2 places. For
                        // example, 30 + 12 over 20 gives 2.1. If the numerator or the divisor is
                        // 0, the result is 0.
                        if (No == "3")
                        {
                            // Worked example for xuhao 3 in the main layout: z13 of 18 and z14 of
                            // 6 over z19 of 16 gives 24/16 = 1.5, stored in f02.
                            if (sf5 + sf6 != 0)
                            {
                                if (qj5 != 0)
                                {
                                    // Fubiao is the same flag that chose the builder in
                                    // GetFXBData, so within one run every branch writes to one
                                    // layout only.
                                    if (!Fubiao)
                                    {
                                        // Main layout writes to f02. Supplementary layout writes
                                        // to f01.
                                        row["f02"] = Math.Round((sf5 + sf6) / qj5, 2);
                                    }
                                    else
                                    {
                                        row["f01"] = Math.Round((sf5 + sf6) / qj5, 2);
                                    }
                                }
                                else
                                {
                                    if (!Fubiao)
                                    {
                                        row["f02"] = 0;
                                    }
                                    else
                                    {
                                        row["f01"] = 0;
                                    }
                                }
                            }
                            else
                            {
                                if (!Fubiao)
                                {
                                    row["f02"] = 0;
                                }
                                else
                                {
                                    row["f01"] = 0;
                                }
                            }
                        }
                        else if (No == "4")
                        {
                            // The zero-divisor branch below tests Fubiao instead of !Fubiao. It
                            // still sends 0 to f02 in the supplementary layout and to f05 in the
                            // main layout, matching its other branches.
                            if (sf5 + sf6 != 0)
                            {
                                if (qj5 != 0)
                                {
                                    if (!Fubiao)
                                    {
                                        // Main layout writes to f05. Supplementary layout writes
                                        // to f02.
                                        row["f05"] = Math.Round((sf5 + sf6) / qj5, 2);
                                    }
                                    else
                                    {
                                        row["f02"] = Math.Round((sf5 + sf6) / qj5, 2);
                                    }
                                }
                                else
                                {
                                    if (Fubiao)
                                    {
                                        row["f02"] = 0;
                                    }
                                    else
                                    {
                                        row["f05"] = 0;
                                    }
                                }
                            }
                            else
                            {
                                if (!Fubiao)
                                {
                                    row["f05"] = 0;
                                }
                                else
                                {
                                    row["f02"] = 0;
                                }
                            }
                        }
                        else if (No == "5")
                        {
                            // Math.Round with two digits uses the default midpoint rule, which
                            // rounds halves to the even digit. For example, z13 of 7 and z14 of 0
                            // over z19 of 3 gives 2.333..., stored as 2.33.
                            if (sf5 + sf6 != 0)
                            {
                                if (qj5 != 0)
                                {
                                    if (!Fubiao)
                                    {
                                        // Main layout writes to f08. Supplementary layout writes
                                        // to f03.
                                        row["f08"] = Math.Round((sf5 + sf6) / qj5, 2);
                                    }
                                    else
                                    {
                                        row["f03"] = Math.Round((sf5 + sf6) / qj5, 2);
                                    }
                                }
                                else
                                {
                                    if (!Fubiao)
                                    {
                                        row["f08"] = 0;
                                    }
                                    else
                                    {
                                        row["f03"] = 0;
                                    }
                                }
                            }
                            else
                            {
                                if (!Fubiao)
                                {
                                    row["f08"] = 0;
                                }
                                else
                                {
                                    row["f03"] = 0;
                                }
                            }
                        }
                        else if (No == "8")
                        {
                            // Xuhao 8 writes f11 in the main layout, and xuhao 22 writes f11 only
                            // in the supplementary layout. Since Fubiao is fixed for the run, the
                            // two never target the same column.
                            if (sf5 + sf6 != 0)
                            {
                                if (qj5 != 0)
                                {
                                    if(!Fubiao)
                                    {
                                        // Main layout writes to f11. Supplementary layout writes
                                        // to f04.
                                        row["f11"] = Math.Round((sf5 + sf6) / qj5, 2);
                                    }
                                    else
                                    {
                                        row["f04"] = Math.Round((sf5 + sf6) / qj5, 2);
                                    }
                                }
                                else
                                {
                                    if (!Fubiao)
                                    {
                                        row["f11"] = 0;
                                    }
                                    else
                                    {
                                        row["f04"] = 0;
                                    }
                                }
                            }
                            else
                            {
                                if (!Fubiao)
                                {
                                    row["f11"] = 0;
                                }
                                else
                                {
                                    row["f04"] = 0;
                                }
                            }
                        }
                        else if (No == "9")
                        {
                            // Xuhao 9 gets no column of its own. It only adds to the combined
                            // ratio, so the loop moves straight to the next row.
                            cw10 = sf5;
                            Nzs10 = sf6;
                            lcw10 = qj5;
                            // Because of continue, anything later placed after the if-chain inside
                            // the loop would be skipped for xuhao 9 alone. Today the chain is the
                            // last statement, so the effect is the same as for the other branches.
                            continue;
                        }
                        else if (No == "10")
                        {
                            // Xuhao 10 adds to the combined ratio and also gets its own column:
                            // f17 in the main layout, f06 in the supplementary layout.
                            cw15 = sf5;
                            Nzs15 = sf6;
                            lcw15 = qj5;

                            // The f17/f06 ratio uses the same values just copied into the
                            // accumulators, so xuhao 10 counts both on its own and inside the
                            // pooled ratio.
                            if (sf5 + sf6 != 0)
                            {
                                if (qj5 != 0)
                                {
                                    if (!Fubiao)
                                    {
                                        row["f17"] = Math.Round((sf5 + sf6) / qj5, 2);
                                    }
                                    else
                                    {
                                        row["f06"] = Math.Round((sf5 + sf6) / qj5, 2);
                                    }
                                }
                                else
                                {
                                    if (!Fubiao)
                                    {
                                        row["f17"] = 0;
                                    }
                                    else
                                    {
                                        row["f06"] = 0;
                                    }
                                }
                            }
                            else
                            {
                                if (!Fubiao)
                                {
                                    row["f17"] = 0;
                                }
                                else
                                {
                                    row["f06"] = 0;
                                }
                            }
                        }
                        else if (No == "12")
                        {
                            // Xuhao 12 only adds to the combined ratio. It writes no column of its
                            // own.
                            cw18 = sf5;
                            Nzs18 = sf6;
                            // If xuhao 12 appears twice, the later row replaces these accumulators
                            // instead of adding to them. The same holds for xuhao 9 and 10.
                            lcw18 = qj5;
                        }
                        else if (No == "16")
                        {
                            // Main-layout columns run in steps of three: f02, f05, f08, f11,
                            // pooled f14, f17, then f20 up to f41 from here on. Supplementary
                            // columns run consecutively from f01 to f14, with the pooled ratio at
                            // f05.
                            if (sf5 + sf6 != 0)
                            {
                                if (qj5 != 0)
                                {
                                    if(!Fubiao)
                                    {
                                        // Main layout writes to f20. Supplementary layout writes
                                        // to f07.
                                        row["f20"] = Math.Round((sf5 + sf6) / qj5, 2);
                                    }
                                    else
                                    {
                                        row["f07"] = Math.Round((sf5 + sf6) / qj5, 2);
                                    }
                                }
                                else
                                {
                                    if (!Fubiao)
                                    {
                                        row["f20"] = 0;
                                    }
                                    else
                                    {
                                        row["f07"] = 0;
                                    }
                                }
                            }
                            else
                            {
                                if (!Fubiao)
                                {
                                    row["f20"] = 0;
                                }
                                else
                                {
                                    row["f07"] = 0;
                                }
                            }
                        }
                        else if (No == "17")
                        {
                            // Example for xuhao 17: z13 of 5 and z14 of 5 over z19 of 4 gives 2.5,
                            // stored in f23 or f08.
                            if (sf5 + sf6 != 0)
                            {
                                if (qj5 != 0)
                                {
                                    if (!Fubiao)
                                    {
                                        // Main layout writes to f23. Supplementary layout writes
                                        // to f08.
                                        row["f23"] = Math.Round((sf5 + sf6) / qj5, 2);
                                    }
                                    else
                                    {
                                        row["f08"] = Math.Round((sf5 + sf6) / qj5, 2);
                                    }
                                }
                                else
                                {
                                    if (!Fubiao)
                                    {
                                        row["f23"] = 0;
                                    }
                                    else
                                    {
                                        row["f08"] = 0;
                                    }
                                }
                            }
                            else
                            {
                                if (!Fubiao)
                                {
                                    row["f23"] = 0;
                                }
                                else
                                {
                                    row["f08"] = 0;
                                }
                            }
                        }
                        else if (No == "18")
                        {
                            if (sf5 + sf6 != 0)
                            {
                                if (qj5 != 0)
                                {
                                    if (!Fubiao)
                                    {
                                        // Main layout writes to f26. Supplementary layout writes
                                        // to f09.
                                        row["f26"] = Math.Round((sf5 + sf6) / qj5, 2);
                                    }
                                    else
                                    {
                                        row["f09"] = Math.Round((sf5 + sf6) / qj5, 2);
                                    }
                                }
                                else
                                {
                                    if (!Fubiao)
                                    {
                                        row["f26"] = 0;
                                    }
                                    else
                                    {
                                        row["f09"] = 0;
                                    }
                                }
                            }
                            else
                            {
                                if (!Fubiao)
                                {
                                    row["f26"] = 0;
                                }
                                else
                                {
                                    row["f09"] = 0;
                                }
                            }

                        }
                        else if (No == "19")
                        {
                            // GetData never writes the main-layout columns that fall between the
                            // steps of three, such as f03 and f04.
                            if (sf5 + sf6 != 0)
                            {
                                if (qj5 != 0)
                                {
                                    if (!Fubiao)
                                    {
                                        // Main layout writes to f29. Supplementary layout writes
                                        // to f10.
                                        row["f29"] = Math.Round((sf5 + sf6) / qj5, 2);
                                    }
                                    else
                                    {
                                        row["f10"] = Math.Round((sf5 + sf6) / qj5, 2);
                                    }
                                }
                                else
                                {
                                    if (!Fubiao)
                                    {
                                        row["f29"] = 0;
                                    }
                                    else
                                    {
                                        row["f10"] = 0;
                                    }
                                }
                            }
                            else
                            {
                                if (!Fubiao)
                                {
                                    row["f29"] = 0;
                                }
                                else
                                {
                                    row["f10"] = 0;
                                }
                            }


                        }
                        else if (No == "22")
                        {
                            // Example for xuhao 22: z13 of 0 and z14 of 9 over z19 of 4 gives
                            // 2.25, stored in f32 or f11.
                            if (sf5 + sf6 != 0)
                            {
                                if (qj5 != 0)
                                {
                                    if (!Fubiao)
                                    {
                                        // Main layout writes to f32. Supplementary layout writes
                                        // to f11.
                                        row["f32"] = Math.Round((sf5 + sf6) / qj5, 2);
                                    }
                                    else
                                    {
                                        row["f11"] = Math.Round((sf5 + sf6) / qj5, 2);
                                    }
                                }
                                else
                                {
                                    if (!Fubiao)
                                    {
                                        row["f32"] = 0;
                                    }
                                    else
                                    {
                                        row["f11"] = 0;
                                    }
                                }
                            }
                            else
                            {
                                if (!Fubiao)
                                {
                                    row["f32"] = 0;
                                }
                                else
                                {
                                    row["f11"] = 0;
                                }
                            }
                        }
                        else if (No == "23")
                        {
                            // A negative pair such as z13 of 5 and z14 of -5 sums to 0 and is
                            // stored as 0, because only the total is tested.
                            if (sf5 + sf6 != 0)
                            {
                                if (qj5 != 0)
                                {
                                    if (!Fubiao)
                                    {
                                        // Main layout writes to f35. Supplementary layout writes
                                        // to f12.
                                        row["f35"] = Math.Round((sf5 + sf6) / qj5, 2);
                                    }
                                    else
                                    {
                                        row["f12"] = Math.Round((sf5 + sf6) / qj5, 2);
                                    }
                                }
                                else
                                {
                                    if (!Fubiao)
                                    {
                                        row["f35"] = 0;
                                    }
                                    else
                                    {
                                        row["f12"] = 0;
                                    }
                                }
                            }
                            else
                            {
                                if (!Fubiao)
                                {
                                    row["f35"] = 0;
                                }
                                else
                                {
                                    row["f12"] = 0;
                                }
                            }
                        }
                        else if (No == "28")
                        {
                            if (sf5 + sf6 != 0)
                            {
                                if (qj5 != 0)
                                {
                                    if (!Fubiao)
                                    {
                                        // Main layout writes to f38. Supplementary layout writes
                                        // to f13.
                                        row["f38"] = Math.Round((sf5 + sf6) / qj5, 2);
                                    }
                                    else
                                    {
                                        row["f13"] = Math.Round((sf5 + sf6) / qj5, 2);
                                    }
                                }
                                else
                                {
                                    if (!Fubiao)
                                    {
                                        row["f38"] = 0;
                                    }
                                    else
                                    {
                                        row["f13"] = 0;
                                    }
                                }
                            }
                            else
                            {
                                if (!Fubiao)
                                {
                                    row["f38"] = 0;
                                }
                                else
                                {
                                    row["f13"] = 0;
                                }
                            }
                         }
                        else if (No == "29")
                        {
                            // Each xuhao branch writes one column, except 9 and 12, which write
                            // none. The pooled step after the loop then finishes the ratio
                            // columns.
                            if (sf5 + sf6 != 0)
                            {
                                if (qj5 != 0)
                                {
                                    if (!Fubiao)
                                    {
                                        // Main layout writes to f41. Supplementary layout writes
                                        // to f14.
                                        row["f41"] = Math.Round((sf5 + sf6) / qj5, 2);
                                    }
                                    else
                                    {
                                        row["f14"] = Math.Round((sf5 + sf6) / qj5, 2);
                                    }
                                }
                                else
                                {
                                    if (!Fubiao)
                                    {
                                        row["f41"] = 0;
                                    }
                                    else
                                    {
                                        row["f14"] = 0;
                                    }
                                }
                            }
                            else
                            {
                                if (!Fubiao)
                                {
                                    row["f41"] = 0;
                                }
                                else
                                {
                                    row["f14"] = 0;
                                }
                            }
                        }
                        else
                        {
                            // An xuhao outside the known set fails the whole row, and nothing is
                            // added to the table.
                            return false;
                        }
                    }
                    
                }
                // The combined ratio is summed before dividing, not averaged per subject. For
                // example, (10+2) + (6+0) + (4+2) over 8 + 5 + 3 gives 24/16 = 1.5. This goes to
                // f14 in the main layout and f05 in the supplementary layout.
                sum = lcw10 + lcw15 + lcw18;

                // zs10, zs15 and zs18 are the numerators for xuhao 9, 10 and 12. A missing subject
                // leaves its pair at 0. For example, if only xuhao 10 is present with 6 + 3 over
                // 4, the result is 9/4 = 2.25.
                zs10 = cw10 + Nzs10;
                zs15 = cw15 + Nzs15;
                zs18 = cw18 + Nzs18;
                // Unlike the per-subject branches, this test checks only the divisor. A zero
                // numerator over a nonzero divisor still stores 0 through the division itself.
                if (sum != 0)
                {
                    if (Fubiao)
                    {
                        row["f05"] = Math.Round((zs10 + zs15 + zs18) / sum, 2);
                    }
                    else
                    {
                        row["f14"] = Math.Round((zs10 + zs15 + zs18) / sum, 2);
                    }
                }
                else
                {
                    if (Fubiao)
                    {
                        row["f05"] = 0;
                    }
                    else
                    {
                        row["f14"] = 0;
                    }
                }
                // True even when both tables were empty. Only a row-count mismatch, an unpaired or
                // unknown xuhao, or an exception returns false.
                return true;
            }
            catch (Exception e)
            {
                // This catch handles parse failures, missing column names and the exception
                // GetXuHao rethrows after logging, so that last case is logged twice.
                log.Error("分析表生成公式f7_1的GetData方法出错",e);
                return false;
            }
        }

        /// <summary>
        /// 找出符合题要的序号
        /// </summary>
        /// <param name="i"></param>
        /// <param name="dt"></param>
        /// <param name="No"></param>
        /// <returns></returns>
        private int GetXuHao(int i, DataTable dt, string No)
        {
            try
            {
                string j;
                // Returns -1 when row i already has the wanted xuhao. Otherwise it returns the
                // index of the first row that matches, or 0 when no row matches.
                j = dt.Rows[i]["xuhao"].ToString();
                // The fast path avoids a scan when both tables list xuhao in the same order.
                if (j != No)
                {
                    int a = 0;
                    // The scan stops at the first match, so a later duplicate of the same xuhao is
                    // never returned.
                    for (int k = 0; k < dt.Rows.Count; k++)
                    {
                        string m = dt.Rows[k]["xuhao"].ToString();
                        if (m == No)
                        {
                            a = k;
                            k = dt.Rows.Count + 1;
                            break;
                        }
                    }
                    // a stays 0 when nothing matches, which looks the same as a match at row 0.
                    // GetData's recheck at the pairing step tells the two apart.
                    return a;
                }
                else
                    return -1;
            }
            catch(Exception ex)
            {
                log.Error("分析表7-1的GetXuHao方法出错！", ex);
                // The exception is rethrown after logging, so the caller's catch decides the
                // result.
                throw;
            }
        }


        /// <summary>
        /// 小学数据(和，加权)
        /// </summary>
        private bool GetDataLevel_XZHZ(DataRow row)
        {
            try
            {
                // Same resolution and null check as GetDataLevel. A null data layer returns false
                // without logging.
                IDALFxb dalFxb = DALResolver.Instance.Resolve<IDALFxb>();
                if (dalFxb == null)
                {
                    return false;
                }

                // This list matches GetDataLevel's, so every row the queries return with these
                // xuhao values has a branch in GetData.
                List<string> xuhaoList = new List<string>();
                xuhaoList.Add("3");
                xuhaoList.Add("4");
                xuhaoList.Add("5");
                xuhaoList.Add("8");
                xuhaoList.Add("9");
                xuhaoList.Add("10");
                xuhaoList.Add("12");
                xuhaoList.Add("16");
                xuhaoList.Add("17");
                xuhaoList.Add("18");
                xuhaoList.Add("19");
                xuhaoList.Add("22");
                xuhaoList.Add("23");
                xuhaoList.Add("28");
                xuhaoList.Add("29");

                DataTable dt3j_2 = null;
                DataTable dt5_2 = null;

                // The filter is the whole DQDM_list, with columns summed per xuhao, so several
                // areas merge into one row. This is then scored by the same GetData rules.
                dt3j_2 = dalFxb.SelectDataMulLine(var_z3j_2_var, "xuhao,sum(z13) as z13 ,sum(z14) as z14 ", DQDM_list, xuhaoList);
                // The z5_2 query uses the same DQDM_list filter. By contrast, the province query
                // in GetDataLevel selects the two tables by different keys.
                dt5_2 = dalFxb.SelectDataMulLine(var_z5_2_var, "xuhao,sum(z19) as z19", DQDM_list, xuhaoList);
                // GetData writes into the caller's row, so running this after another level method
                // would replace any column both of them set.
                if (GetData(dt3j_2, dt5_2, row))
                {
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                // Exceptions are logged and turned into false here. GetData's own failures arrive
                // as false rather than as exceptions.
                log.Error("分析表7-1的GetDataLevel_XZHZ方法出错！", e);
                return false;
            }
        }


    }
}
