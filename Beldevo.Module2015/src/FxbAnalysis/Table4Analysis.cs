/*
 * Builds one table for each of the fourteen keys "4_1" to "4_14" and adds one computed row to
 * each. GetFXBData walks the key-to-row-number map, stores the current key in the inherited
 * Schooldif property, creates the table and hands it to GetFXbDataf. GetFXbDataf stamps the
 * identifying columns and, by LevelNumber, asks GetDatalevel for summed or per-row figures before
 * appending the row. GetDatalevel reads six source tables for the mapped xuhao row and writes
 * ratios rounded to two places into f columns, whose positions depend on Fubiao. Key "4_5" has no
 * single source row, so Get4_5 combines rows 9, 10 and 12 through Getdata.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Beldevo.DataAccess.Fxbinfor;
using Beldevo.DataAccess;
using Beldevo.Common;

namespace Beldevo.Module2015.FxbAnalysis
{
    /// <summary>
    /// Single-row analysis tables built from per-region source rows; which columns get filled
    /// depends on the inherited Fubiao flag.
    /// </summary>
    public class Table4Analysis : FXBBase
    {
        /// <summary>
        /// Maps each table key to the xuhao row number used to filter every source query. The value
        /// -1 marks the table built by Get4_5 instead of a direct lookup.
        /// </summary>
        Dictionary<string, int> SchXuhao;/*学校分析表坐标表*/

        public Table4Analysis(string dqdm, string dqmc, int levelnumber, int num, int numlastyear, string tablenamelastyear, string tablename, string schooldif, bool fubiao)
            : base(dqdm, dqmc, levelnumber, num, numlastyear, tablenamelastyear, tablename, schooldif, fubiao)
        {
            // The insertion order here is the order in which GetFXBData builds and saves the
            // tables.
            SchXuhao = new Dictionary<string, int>();
            SchXuhao.Add("4_1", 3);
            SchXuhao.Add("4_2", 4);
            SchXuhao.Add("4_3", 5);
            SchXuhao.Add("4_4", 8);
            // "4_5" gets -1 because its figures are combined from rows 9, 10 and 12, not read from
            // one row.
            SchXuhao.Add("4_5", -1);
            SchXuhao.Add("4_6", 10);
            SchXuhao.Add("4_7", 16);
            SchXuhao.Add("4_8", 17);
            SchXuhao.Add("4_9", 18);
            SchXuhao.Add("4_10", 19);
            SchXuhao.Add("4_11", 22);
            SchXuhao.Add("4_12", 23);
            SchXuhao.Add("4_13", 28);
            SchXuhao.Add("4_14", 29);     
        }
        /// <summary>
        /// 初始化学校分析表数据
        /// </summary>
        public override bool GetFXBData()
        {
            try
            {
                DataTable fxbdt;
                //遍历sch_分析表坐标表，依次建表，并添加数据
                foreach (string key in SchXuhao.Keys)
                {
                    // Schooldif is shared state: GetFXbDataf writes it into the row, and
                    // GetDatalevel uses it to look up SchXuhao. It must therefore be set before
                    // GetFXbDataf runs.
                    Schooldif = key.ToString();
                    fxbdt = null;
                    // The table name joins the base name and the key with "$", e.g. a Tablename of
                    // "T" gives "T$4_3". The same string is used as the save key below.
                    CreateTable(Tablename + "$" + Schooldif, Num, out fxbdt);
                    // Both branches pass the current Fubiao value as isFubiao. A failure on any
                    // key stops the loop at once, so tables saved for earlier keys stay in
                    // DataSave and later keys are never built.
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
                    // The table is saved only after its row has been filled without error.
                    DataSave.Add(Tablename + "$" + Schooldif, fxbdt);//保存本张表
                }
                // True only when every key in SchXuhao produced a table.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from table creation or saving is logged and turned into a false
                // result, the same as a calculation failure.
                log.Error("分析表4的GetFXBData方法出错！", ex);
                return false;
            }
        }
        /// <summary>
        /// 计算分析表的数据
        /// </summary>
        /// <param name="fxbdt">需要保存数据的DataTable</param>
        /// <param name="isFubiao">是否是辅表</param>
        private bool GetFXbDataf(ref DataTable fxbdt, bool isFubiao)
        {
            // Builds exactly one row. If any step throws or reports failure, the row is not added
            // to fxbdt.
            try
            {
                //初始化新的一行
                DataRow row = fxbdt.NewRow();
                // These three columns identify the row, and Schooldif still holds the key set by
                // the loop in GetFXBData.
                row["dqdm"] = DQDM;
                row["levelnum"] = LevelNumber;
                row["schooldif"] = Schooldif;
                if (!isFubiao)
                {
                    // Last-year values are loaded only for non-Fubiao tables, and before the
                    // current figures are computed.
                    GetDataFromLastYear(row);
                }
                //根据层级不同，计算分析表的数据
                switch (LevelNumber)
                {
                    // Level -1 uses summed queries so that all rows for the region collapse into
                    // one total.
                    case -1://合计
                        if (!GetDatalevel(row, true))
                        {
                            return false;
                        }
                        break;
                    // Levels 0 to 2 read values without summing and use only the first row
                    // returned.
                    case 0://省级
                    case 1://市级
                    case 2://县级
                        if (!GetDatalevel(row, false))
                        {
                            return false;
                        }
                        break;
                    // Any other level leaves every computed f column unset in the row.
                    default:
                        break;
                }
                if (!isFubiao)
                {
                    // GetDataInTable runs after the current-year figures are written and, like
                    // GetDataFromLastYear, only for non-Fubiao tables.
                    GetDataInTable(row);
                }
                // CompleteRow gets the row while it is still detached, before it is added to the
                // table.
                CompleteRow(row, Num);
                fxbdt.Rows.Add(row);
                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged here, and the false result makes GetFXBData stop
                // building further tables.
                log.Error("分析表4的GetFXbDataf方法出错！", ex);
                return false;
            }
        }
        /// <summary>
        /// 计算某一行学校分析表的数据
        /// </summary>
        /// <param name="row">需要保存数据的DataRow</param>
        /// <param name="isSum">是否汇总此层面的数据</param>
        private bool GetDatalevel(DataRow row, bool isSum)
        {
            try
            {
                // Throws KeyNotFoundException if Schooldif is not one of the fourteen keys; the
                // catch below turns that into false.
                int Xuhao = SchXuhao[Schooldif];//学校分析表的抽取坐标
                if (Xuhao == -1)//如果是要求4_5的数据
                {
                    // Get4_5's own true or false result is not checked here, so this method still
                    // returns true after it.
                    Get4_5(row, isSum);//4_5 的数据在 Get4_5 方法里面进行组装
                }
                else if (Xuhao != 0 && Xuhao != -1)//不为零的其他情况,其它的都用一个数据 SchXuhao 保存得到坐标
                {
                    //获取当前分析表的坐标数据
                    List<string> XuhaoList = new List<string>();
                    // Each query is filtered by this one xuhao, so at most the first returned row
                    // is read below.
                    XuhaoList.Add(Xuhao.ToString());
                    // If no data access object can be resolved, the whole row fails.
                    IDALFxb Dal = DALResolver.Instance.Resolve<IDALFxb>();
                    if (null == Dal)
                    {
                        return false;
                    }
                    DataTable s1 = null;
                    DataTable schooldata21 = null;
                    DataTable schooldata41 = null;
                    DataTable schooldata42 = null;
                    DataTable schooldata43 = null;
                    DataTable schooldata6 = null;
                    // When IsAggregate is set, the query always sums over every code in DQDM_list
                    // and the isSum flag is ignored. Otherwise the query is limited to the single
                    // DQDM.
                    if (IsAggregate)//关键参数
                    {
                        // The sum(...) as aliases keep the column names equal to the raw ones, so
                        // the reading code below works for every query variant.
                        s1 = Dal.SelectDataMulLine(var_z3j_1_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z04) as z04,sum(z05) as z05,sum(z06) as z06,sum(z09) as z09", DQDM_list, XuhaoList);
                        schooldata21 = Dal.SelectDataMulLine(var_z5_1_var, "xuhao, sum(z16) as z16, sum(z19) as z19, sum(z20) as z20", DQDM_list, XuhaoList);
                        schooldata41 = Dal.SelectDataMulLine(var_z4ja_1_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM_list, XuhaoList);
                        schooldata42 = Dal.SelectDataMulLine(var_z4jb_1_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM_list, XuhaoList);
                        schooldata43 = Dal.SelectDataMulLine(var_z4jc_1_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM_list, XuhaoList);
                        schooldata6 = Dal.SelectDataMulLine(var_z6_1_var, "xuhao,sum(z01) as z01,sum(z08) as z08", DQDM_list, XuhaoList);
                    }
                    else
                    {
                        if (isSum)
                        {
                            // A summed query for one region folds all its matching rows into one
                            // row.
                            s1 = Dal.SelectDataMulLine(var_z3j_1_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z04) as z04,sum(z05) as z05,sum(z06) as z06,sum(z09) as z09", DQDM, XuhaoList);
                            schooldata21 = Dal.SelectDataMulLine(var_z5_1_var, "xuhao, sum(z16) as z16, sum(z19) as z19, sum(z20) as z20", DQDM, XuhaoList);
                            schooldata41 = Dal.SelectDataMulLine(var_z4ja_1_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM, XuhaoList);
                            schooldata42 = Dal.SelectDataMulLine(var_z4jb_1_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM, XuhaoList);
                            schooldata43 = Dal.SelectDataMulLine(var_z4jc_1_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM, XuhaoList);
                            schooldata6 = Dal.SelectDataMulLine(var_z6_1_var, "xuhao,sum(z01) as z01,sum(z08) as z08", DQDM, XuhaoList);
                        }
                        else
                        {
                            // The raw query may return several rows, but only Rows[0] of each
                            // table is used.
                            s1 = Dal.SelectDataMulLine(var_z3j_1_var, "xuhao,z02,z03,z04,z05,z06,z09", DQDM, XuhaoList);
                            schooldata21 = Dal.SelectDataMulLine(var_z5_1_var, "xuhao, z16, z19, z20", DQDM, XuhaoList);
                            schooldata41 = Dal.SelectDataMulLine(var_z4ja_1_var, "xuhao,z02,z05,z06", DQDM, XuhaoList);
                            schooldata42 = Dal.SelectDataMulLine(var_z4jb_1_var, "xuhao,z02,z05,z06", DQDM, XuhaoList);
                            schooldata43 = Dal.SelectDataMulLine(var_z4jc_1_var, "xuhao,z02,z05,z06", DQDM, XuhaoList);
                            schooldata6 = Dal.SelectDataMulLine(var_z6_1_var, "xuhao,z01,z08", DQDM, XuhaoList);
                        }
                    }
                    // z and perim2 are reused as scratch values for each ratio; perim1, lasth and
                    // numtj hold the three divisors taken from schooldata21.
                    double z = 0, perim1, perim2, sum,  numtj, xi, xin, last, lastq, lasth;

                    // The Fubiao layout writes twelve consecutive columns, f01 to f12. The other
                    // layout writes the same twelve ratios into every third column, starting at
                    // f02.
                    if (Fubiao)
                    {
                        // If schooldata21 has no row, no divisor exists and no f column is written
                        // in this layout.
                        if (schooldata21 != null && schooldata21.Rows.Count > 0)
                        {
                            lasth = schooldata21.Rows[0]["z20"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata21.Rows[0]["z20"].ToString().Trim());
                            perim1 = schooldata21.Rows[0]["z19"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata21.Rows[0]["z19"].ToString().Trim());
                            numtj = schooldata21.Rows[0]["z16"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata21.Rows[0]["z16"].ToString().Trim());
                            // The s1 ratios divide by z19. When z19 is 0, their four columns are
                            // forced to 0 instead of dividing.
                            if (perim1 != 0)
                            {
                                if (s1 != null && s1.Rows.Count > 0)
                                {
                                    z = s1.Rows[0]["z02"].ToString().Trim() == "" ? 0 : Convert.ToDouble(s1.Rows[0]["z02"].ToString().Trim());
                                    // Math.Round with two digits uses round-half-to-even, so 1.125
                                    // becomes 1.12.
                                    row["f01"] = Math.Round(z / perim1, 2);
                                    z = s1.Rows[0]["z03"].ToString().Trim() == "" ? 0 : Convert.ToDouble(s1.Rows[0]["z03"].ToString().Trim());
                                    perim2 = s1.Rows[0]["z04"].ToString().Trim() == "" ? 0 : Convert.ToDouble(s1.Rows[0]["z04"].ToString().Trim());
                                    // Pairs of columns are added before dividing, e.g. z03 = 30,
                                    // z04 = 20 and z19 = 40 give (30 + 20) / 40 = 1.25.
                                    row["f02"] = Math.Round((z + perim2) / perim1, 2);

                                    z = s1.Rows[0]["z05"].ToString().Trim() == "" ? 0 : Convert.ToDouble(s1.Rows[0]["z05"].ToString().Trim());
                                    perim2 = s1.Rows[0]["z06"].ToString().Trim() == "" ? 0 : Convert.ToDouble(s1.Rows[0]["z06"].ToString().Trim());
                                    row["f03"] = Math.Round((z + perim2) / perim1, 2);
                                    z = s1.Rows[0]["z09"].ToString().Trim() == "" ? 0 : Convert.ToDouble(s1.Rows[0]["z09"].ToString().Trim());
                                    row["f04"] = Math.Round(z / perim1, 2);
                                }
                            }
                            else
                            {
                                // The zero branch writes all four s1 columns, even when s1 itself
                                // has no row.
                                row["f01"] = 0;
                                row["f02"] = 0;
                                row["f03"] = 0;
                                row["f04"] = 0;
                            }
                            // The second divisor is z19 less a third of z20, e.g. z19 = 120 and
                            // z20 = 30 give 120 - 10 = 110. This divisor is used even when z19 is
                            // 0, because this line sits outside the perim1 check.
                            sum = perim1 - lasth / 3;
                            // When the adjusted divisor is exactly 0, columns f05 to f12 are left
                            // unset, not written as 0.
                            if (sum != 0)
                            {
                                if (schooldata41 != null && schooldata41.Rows.Count > 0)
                                {
                                    z = schooldata41.Rows[0]["z02"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata41.Rows[0]["z02"].ToString().Trim());
                                    // With sum = 110 and z02 = 220 this writes 2.00 to f05.
                                    row["f05"] = Math.Round(z / sum, 2);

                                    last = schooldata41.Rows[0]["z05"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata41.Rows[0]["z05"].ToString().Trim());
                                    lastq = schooldata41.Rows[0]["z06"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata41.Rows[0]["z06"].ToString().Trim());
                                    // last and lastq are only scratch holders here; the ratio is
                                    // (z05 + z06) / sum.
                                    row["f06"] = Math.Round((last + lastq) / sum, 2);
                                }
                                else
                                {
                                    // An empty source table writes zeros for its pair of columns,
                                    // so later columns are still filled.
                                    row["f05"] = 0;
                                    row["f06"] = 0;
                                }
                                if (schooldata42 != null && schooldata42.Rows.Count > 0)
                                {
                                    z = schooldata42.Rows[0]["z02"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata42.Rows[0]["z02"].ToString().Trim());
                                    row["f07"] = Math.Round(z / sum, 2);
                                    z = schooldata42.Rows[0]["z05"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata42.Rows[0]["z05"].ToString().Trim());
                                    perim2 = schooldata42.Rows[0]["z06"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata42.Rows[0]["z06"].ToString().Trim());
                                    row["f08"] = Math.Round((z + perim2) / sum, 2);
                                }
                                else
                                {
                                    row["f07"] = 0;
                                    row["f08"] = 0;
                                }
                                // last and lasth are reused as scratch variables. lasth has
                                // already been used in sum above, so overwriting it here does not
                                // change the divisor.
                                if (schooldata43 != null && schooldata43.Rows.Count > 0)
                                {
                                    last = schooldata43.Rows[0]["z02"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata43.Rows[0]["z02"].ToString().Trim());
                                    row["f09"] = Math.Round(last / sum, 2);
                                    lasth = schooldata43.Rows[0]["z05"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata43.Rows[0]["z05"].ToString().Trim());
                                    lastq = schooldata43.Rows[0]["z06"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata43.Rows[0]["z06"].ToString().Trim());
                                    row["f10"] = Math.Round((lasth + lastq) / sum, 2);
                                }
                                else
                                {
                                    row["f09"] = 0;
                                    row["f10"] = 0;
                                }
                                // The last two ratios divide schooldata6 values by z16, not by the
                                // adjusted sum, and are still nested inside the sum check above.
                                if (numtj != 0)
                                {
                                    if (schooldata6 != null && schooldata6.Rows.Count > 0)
                                    {
                                        z = schooldata6.Rows[0]["z01"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata6.Rows[0]["z01"].ToString().Trim());
                                        row["f11"] = Math.Round(z / numtj, 2);
                                        z = schooldata6.Rows[0]["z08"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata6.Rows[0]["z08"].ToString().Trim());
                                        row["f12"] = Math.Round(z / numtj, 2);
                                    }
                                }
                                else
                                {
                                    // A zero z16 gives zeros for both schooldata6 columns.
                                    row["f11"] = 0;
                                    row["f12"] = 0;
                                }
                            }
                        }
                    }
                    else//平面分析没有列级
                    {
                        // Same calculations as the Fubiao layout, but the results go into f02,
                        // f05, f08 and so on, three columns apart. The columns in between are not
                        // written by this method.
                        if (schooldata21 != null && schooldata21.Rows.Count > 0)
                        {
                            lasth = schooldata21.Rows[0]["z20"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata21.Rows[0]["z20"].ToString().Trim());
                            perim1 = schooldata21.Rows[0]["z19"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata21.Rows[0]["z19"].ToString().Trim());
                            numtj = schooldata21.Rows[0]["z16"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata21.Rows[0]["z16"].ToString().Trim());
                            // A z19 of 0 zeroes the four s1 ratios, written here to f02, f05, f08
                            // and f11.
                            if (perim1 != 0)
                            {
                                if (s1 != null && s1.Rows.Count > 0)
                                {
                                    z = s1.Rows[0]["z02"].ToString().Trim() == "" ? 0 : Convert.ToDouble(s1.Rows[0]["z02"].ToString().Trim());
                                    // The z02 / z19 ratio, e.g. z02 = 80 and z19 = 40 give 2.00 in
                                    // f02.
                                    row["f02"] = Math.Round(z / perim1, 2);
                                    z = s1.Rows[0]["z03"].ToString().Trim() == "" ? 0 : Convert.ToDouble(s1.Rows[0]["z03"].ToString().Trim());
                                    perim2 = s1.Rows[0]["z04"].ToString().Trim() == "" ? 0 : Convert.ToDouble(s1.Rows[0]["z04"].ToString().Trim());
                                    row["f05"] = Math.Round((z + perim2) / perim1, 2);

                                    z = s1.Rows[0]["z05"].ToString().Trim() == "" ? 0 : Convert.ToDouble(s1.Rows[0]["z05"].ToString().Trim());
                                    perim2 = s1.Rows[0]["z06"].ToString().Trim() == "" ? 0 : Convert.ToDouble(s1.Rows[0]["z06"].ToString().Trim());
                                    row["f08"] = Math.Round((z + perim2) / perim1, 2);
                                    z = s1.Rows[0]["z09"].ToString().Trim() == "" ? 0 : Convert.ToDouble(s1.Rows[0]["z09"].ToString().Trim());
                                    row["f11"] = Math.Round(z / perim1, 2);
                                }
                            }
                            else
                            {
                                row["f02"] = 0;
                                row["f05"] = 0;
                                row["f08"] = 0;
                                row["f11"] = 0;
                            }
                            // The same adjusted divisor as in the Fubiao layout: z19 minus one
                            // third of z20.
                            sum = perim1 - lasth / 3;
                            if (sum != 0)
                            {
                                if (schooldata41 != null && schooldata41.Rows.Count > 0)
                                {
                                    z = schooldata41.Rows[0]["z02"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata41.Rows[0]["z02"].ToString().Trim());
                                    // The ratios of the three schooldata4 tables fill f14 to f29
                                    // in steps of three.
                                    row["f14"] = Math.Round(z / sum, 2);
                                    last = schooldata41.Rows[0]["z05"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata41.Rows[0]["z05"].ToString().Trim());
                                    lastq = schooldata41.Rows[0]["z06"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata41.Rows[0]["z06"].ToString().Trim());
                                    row["f17"] = Math.Round((last + lastq) / sum, 2);
                                }
                                else
                                {
                                    row["f14"] = 0;
                                    row["f17"] = 0;
                                }
                                if (schooldata42 != null && schooldata42.Rows.Count > 0)
                                {
                                    z = schooldata42.Rows[0]["z02"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata42.Rows[0]["z02"].ToString().Trim());
                                    row["f20"] = Math.Round(z / sum, 2);
                                    z = schooldata42.Rows[0]["z05"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata42.Rows[0]["z05"].ToString().Trim());
                                    perim2 = schooldata42.Rows[0]["z06"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata42.Rows[0]["z06"].ToString().Trim());
                                    row["f23"] = Math.Round((z + perim2) / sum, 2);
                                }
                                else
                                {
                                    row["f20"] = 0;
                                    row["f23"] = 0;
                                }
                                if (schooldata43 != null && schooldata43.Rows.Count > 0)
                                {
                                    xi = schooldata43.Rows[0]["z02"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata43.Rows[0]["z02"].ToString().Trim());
                                    // xi and xin are scratch values, used only in this block.
                                    row["f26"] = Math.Round(xi / sum, 2);
                                    xin = schooldata43.Rows[0]["z05"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata43.Rows[0]["z05"].ToString().Trim());
                                    last = schooldata43.Rows[0]["z06"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata43.Rows[0]["z06"].ToString().Trim());
                                    row["f29"] = Math.Round((xin + last) / sum, 2);
                                }
                                else
                                {
                                    row["f26"] = 0;
                                    row["f29"] = 0;
                                }
                                // The schooldata6 ratios go to f32 and f35 and divide by z16.
                                if (numtj != 0)
                                {
                                    if (schooldata6 != null && schooldata6.Rows.Count > 0)
                                    {
                                        z = schooldata6.Rows[0]["z01"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata6.Rows[0]["z01"].ToString().Trim());
                                        // z01 / z16, e.g. 45 / 15 gives 3.00 in f32.
                                        row["f32"] = Math.Round(z / numtj, 2);
                                        z = schooldata6.Rows[0]["z08"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata6.Rows[0]["z08"].ToString().Trim());
                                        row["f35"] = Math.Round(z / numtj, 2);
                                    }
                                }
                                else
                                {
                                    row["f32"] = 0;
                                    row["f35"] = 0;
                                }
                            }
                        }
                    }
                }
                // Also reached when the mapped row number is 0. No key maps to 0, so that case
                // leaves the row untouched.
                return true;
            }
            catch (Exception ex)
            {
                // Any read or conversion error for this row ends up here and makes GetFXbDataf
                // fail.
                log.Error("分析表4的GetDatalevel方法出错！", ex);
                return false;
            }
        }        
        /// <summary>
        /// 获取某一张分析表的某一个学校的数据
        /// </summary>
        /// <param name="arg1">层面数据</param>
        /// <param name="arg2">学校数据</param>
        /// <param name="xuhao">分析表坐标</param>
        private void Getdata(List<double> arg1, List<double> arg2, int xuhao, bool isSum)
        {
            try
            {
                List<string> XuhaoList = new List<string>();
                // Getdata returns nothing, so if no data access object is found, both lists stay
                // as they were. Get4_5's count check catches the resulting mismatch only if the
                // lists differ in length.
                IDALFxb Dal = DALResolver.Instance.Resolve<IDALFxb>();
                if (null == Dal)
                {
                    return;
                }
                XuhaoList.Add(xuhao.ToString());
                DataTable s1 = null;
                DataTable schooldata21 = null;
                DataTable schooldata41 = null;
                DataTable schooldata42 = null;
                DataTable schooldata43 = null;
                DataTable schooldata6 = null;
                // The query choice is the same as in GetDatalevel: IsAggregate sums over
                // DQDM_list, isSum sums one region, otherwise raw first rows are used.
                if (IsAggregate)//关键参数
                {
                    s1 = Dal.SelectDataMulLine(var_z3j_1_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z04) as z04,sum(z05) as z05,sum(z06) as z06,sum(z09) as z09", DQDM_list, XuhaoList);
                    schooldata21 = Dal.SelectDataMulLine(var_z5_1_var, "xuhao, sum(z16) as z16, sum(z19) as z19, sum(z20) as z20", DQDM_list, XuhaoList);
                    schooldata41 = Dal.SelectDataMulLine(var_z4ja_1_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM_list, XuhaoList);
                    schooldata42 = Dal.SelectDataMulLine(var_z4jb_1_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM_list, XuhaoList);
                    schooldata43 = Dal.SelectDataMulLine(var_z4jc_1_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM_list, XuhaoList);
                    schooldata6 = Dal.SelectDataMulLine(var_z6_1_var, "xuhao,sum(z01) as z01,sum(z08) as z08", DQDM_list, XuhaoList);
                }
                else
                {
                    if (isSum)//并且是汇总
                    {
                        s1 = Dal.SelectDataMulLine(var_z3j_1_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z04) as z04,sum(z05) as z05,sum(z06) as z06,sum(z09) as z09", DQDM, XuhaoList);
                        schooldata21 = Dal.SelectDataMulLine(var_z5_1_var, "xuhao, sum(z16) as z16, sum(z19) as z19, sum(z20) as z20", DQDM, XuhaoList);
                        schooldata41 = Dal.SelectDataMulLine(var_z4ja_1_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM, XuhaoList);
                        schooldata42 = Dal.SelectDataMulLine(var_z4jb_1_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM, XuhaoList);
                        schooldata43 = Dal.SelectDataMulLine(var_z4jc_1_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM, XuhaoList);
                        schooldata6 = Dal.SelectDataMulLine(var_z6_1_var, "xuhao,sum(z01) as z01,sum(z08) as z08", DQDM, XuhaoList);
                    }
                    else
                    {
                        s1 = Dal.SelectDataMulLine(var_z3j_1_var, "xuhao,z02,z03,z04,z05,z06,z09", DQDM, XuhaoList);
                        schooldata21 = Dal.SelectDataMulLine(var_z5_1_var, "xuhao,z16,z19,z20", DQDM, XuhaoList);
                        schooldata41 = Dal.SelectDataMulLine(var_z4ja_1_var, "xuhao,z02,z05,z06", DQDM, XuhaoList);
                        schooldata42 = Dal.SelectDataMulLine(var_z4jb_1_var, "xuhao,z02,z05,z06", DQDM, XuhaoList);
                        schooldata43 = Dal.SelectDataMulLine(var_z4jc_1_var, "xuhao,z02,z05,z06", DQDM, XuhaoList);
                        schooldata6 = Dal.SelectDataMulLine(var_z6_1_var, "xuhao,z01,z08", DQDM, XuhaoList);
                    }
                }
                // The local names differ from GetDatalevel: here perim1 holds z20, h1 holds z19
                // and h2 holds z16.
                double z = 0, h1 = 0, h2 = 0, perim1 = 0, perim2 = 0, sum;
                // A full run appends exactly twelve numerator/denominator pairs to arg1 and arg2
                // in a fixed order. Get4_5 depends on that order to line up the entries from the
                // three rows.
                if (schooldata21 != null && schooldata21.Rows.Count > 0)
                {
                    perim1 = schooldata21.Rows[0]["z20"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata21.Rows[0]["z20"].ToString().Trim());
                    h1 = schooldata21.Rows[0]["z19"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata21.Rows[0]["z19"].ToString().Trim());
                    h2 = schooldata21.Rows[0]["z16"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata21.Rows[0]["z16"].ToString().Trim());

                    //-----'平均国家资金
                    if (s1 != null && s1.Rows.Count > 0)
                    {
                        // Numerators go to arg1 and the matching divisor to arg2 at the same
                        // index. The first four pairs all use z19 as the divisor.
                        z = s1.Rows[0]["z02"].ToString().Trim() == "" ? 0 : Convert.ToDouble(s1.Rows[0]["z02"].ToString().Trim());
                        arg1.Add(z);
                        arg2.Add(h1);
                        z = s1.Rows[0]["z03"].ToString().Trim() == "" ? 0 : Convert.ToDouble(s1.Rows[0]["z03"].ToString().Trim());
                        perim2 = s1.Rows[0]["z04"].ToString().Trim() == "" ? 0 : Convert.ToDouble(s1.Rows[0]["z04"].ToString().Trim());
                        arg1.Add(z + perim2);
                        arg2.Add(h1);

                        z = s1.Rows[0]["z05"].ToString().Trim() == "" ? 0 : Convert.ToDouble(s1.Rows[0]["z05"].ToString().Trim());
                        perim2 = s1.Rows[0]["z06"].ToString().Trim() == "" ? 0 : Convert.ToDouble(s1.Rows[0]["z06"].ToString().Trim());
                        arg1.Add(z + perim2);
                        arg2.Add(h1);
                        z = s1.Rows[0]["z09"].ToString().Trim() == "" ? 0 : Convert.ToDouble(s1.Rows[0]["z09"].ToString().Trim());
                        arg1.Add(z);
                        arg2.Add(h1);
                    }
                    else
                    {
                        // A missing s1 row still adds four zero pairs, so the later entries keep
                        // their positions.
                        for (int k = 0; k < 4; k++)
                        {
                            arg1.Add(0);
                            arg2.Add(0);
                        }
                    }
                    if (schooldata41 != null && schooldata41.Rows.Count > 0)
                    {
                        z = schooldata41.Rows[0]["z02"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata41.Rows[0]["z02"].ToString().Trim());
                        // The adjusted divisor z19 - z20 / 3, the same value as sum in
                        // GetDatalevel, is paired with each of the six schooldata4 numerators.
                        sum = h1 - perim1 / 3;
                        arg1.Add(z);
                        arg2.Add(sum);

                        z = schooldata41.Rows[0]["z05"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata41.Rows[0]["z05"].ToString().Trim());
                        perim2 = schooldata41.Rows[0]["z06"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata41.Rows[0]["z06"].ToString().Trim());
                        arg1.Add(z + perim2);
                        arg2.Add(sum);
                    }
                    else
                    {
                        // Each missing table adds zero pairs equal to the number of entries it
                        // would have given, here two.
                        for (int k = 0; k < 2; k++)
                        {
                            arg1.Add(0);
                            arg2.Add(0);
                        }
                    }
                    //----'平均固定资产总值
                    if (schooldata42 != null && schooldata42.Rows.Count > 0)
                    {
                        // sum is computed again in each block, because any of the three tables may
                        // be missing.
                        z = schooldata42.Rows[0]["z02"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata42.Rows[0]["z02"].ToString().Trim());
                        sum = h1 - perim1 / 3;
                        arg1.Add(z);
                        arg2.Add(sum);

                        z = schooldata42.Rows[0]["z05"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata42.Rows[0]["z05"].ToString().Trim());
                        perim2 = schooldata42.Rows[0]["z06"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata42.Rows[0]["z06"].ToString().Trim());
                        arg1.Add(z + perim2);
                        arg2.Add(sum);
                    }
                    else
                    {
                        for (int k = 0; k < 2; k++)
                        {
                            arg1.Add(0);
                            arg2.Add(0);
                        }
                    }
                    //'平均占地面积
                    if (schooldata43 != null && schooldata43.Rows.Count > 0)
                    {
                        z = schooldata43.Rows[0]["z02"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata43.Rows[0]["z02"].ToString().Trim());
                        sum = h1 - perim1 / 3;
                        arg1.Add(z);
                        arg2.Add(sum);

                        // h1 is overwritten here, but it is not read again after sum was computed
                        // above, so the remaining divisor h2 is unaffected.
                        h1 = schooldata43.Rows[0]["z05"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata43.Rows[0]["z05"].ToString().Trim());
                        perim2 = schooldata43.Rows[0]["z06"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata43.Rows[0]["z06"].ToString().Trim());
                        arg1.Add(h1 + perim2);
                        arg2.Add(sum);
                    }
                    else
                    {
                        for (int k = 0; k < 2; k++)
                        {
                            arg1.Add(0);
                            arg2.Add(0);
                        }
                    }

                    // The last two pairs use z16 as the divisor.
                    if (schooldata6 != null && schooldata6.Rows.Count > 0)
                    {
                        z = schooldata6.Rows[0]["z01"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata6.Rows[0]["z01"].ToString().Trim());
                        arg1.Add(z);
                        // Both schooldata6 numerators share the divisor h2 (z16).
                        arg2.Add(h2);

                        z = schooldata6.Rows[0]["z08"].ToString().Trim() == "" ? 0 : Convert.ToDouble(schooldata6.Rows[0]["z08"].ToString().Trim());
                        arg1.Add(z);
                        arg2.Add(h2);
                    }
                    else
                    {
                        for (int k = 0; k < 2; k++)
                        {
                            arg1.Add(0);
                            arg2.Add(0);
                        }
                    }
                }
                else
                {
                    // Without a schooldata21 row no divisor is known, so all twelve positions get
                    // zero pairs.
                    for (int k = 0; k < 12; k++)
                    {
                        arg1.Add(0);
                        arg2.Add(0);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception partway through leaves the lists shorter than twelve entries;
                // Get4_5's length check then rejects the result.
                log.Error("分析表4的Getdata方法出错！", ex);
            }
        }        
        /// <summary>
        /// 获取4_5表的数据
        /// </summary>
        /// <param name="row">需要填入结果的DataRow</param>
        /// <param name="isSum">是否汇总</param>
        private bool Get4_5(DataRow row, bool isSum)
        {
            // Each output column is a pooled ratio across rows 9, 10 and 12: the three numerators
            // are added, the three divisors are added, and then one is divided by the other. The
            // ratios are not averaged.
            try
            {
                //初始化层面数据arg1为各种层面的值（包含9,10,12）,arg2为学校的值
                List<double> arg1 = new List<double>(), arg2 = new List<double>(), argJ1 = new List<double>(), argJ2 = new List<double>(), argC1 = new List<double>(), argC2 = new List<double>();
                // The isSum choice is applied the same way to all three rows, so their figures
                // always come from queries of the same kind.
                if (isSum)//如果是需要汇总
                {
                    Getdata(arg1, arg2, 9, true);
                    Getdata(argJ1, argJ2, 10, true);
                    Getdata(argC1, argC2, 12, true);
                }
                else
                {
                    Getdata(arg1, arg2, 9, false);
                    Getdata(argJ1, argJ2, 10, false);
                    Getdata(argC1, argC2, 12, false);
                }
                //保证层面数据的条数个数一样
                int t = arg1.Count;
                // All six lists must have the same length, normally twelve. If any Getdata call
                // stopped early, the row is rejected rather than mixing up positions.
                if (arg2.Count != t || argJ1.Count != t || argJ2.Count != t || argC1.Count != t || argC2.Count != t)
                {
                    return false;
                }
                // pingfang holds the name of the target column for each pair.
                string pingfang = string.Empty;
                // The column index starts at 1 for Fubiao and at 2 otherwise, matching the layouts
                // written by GetDatalevel.
                int index = 1;
                if (!Fubiao)
                {
                    index = 2;
                }
                // t is normally 12, giving f01 to f12 for Fubiao or f02, f05, …, f35 otherwise.
                for (int i = 0; i < t; i++)
                {
                    // last gathers the three numerators and last4 the three divisors for position
                    // i.
                    double last = 0, last4 = 0;
                    //层面数据值与对应学校的数据
                    if (argJ2.Count != 0)
                    {
                        // The Count checks pass whenever t is positive, because every list already
                        // has length t.
                        last4 += argJ2[i];
                    }

                    if (argJ1.Count != 0)
                    {
                        last += argJ1[i];
                    }
                    if (argC1.Count != 0)
                    {
                        last += argC1[i];
                    }
                    if (arg1.Count != 0)
                    {
                        last += arg1[i];
                    }
                    if (arg2.Count != 0)
                    {
                        last4 += arg2[i];
                    }
                    if (argC2.Count != 0)
                    {
                        last4 += argC2[i];
                    }
                  
                    // When the pooled divisor is 0, the column is written as 0 instead of
                    // dividing.
                    if (last4 != 0)
                    {
                        // Indexes below 10 are zero-padded, so 5 becomes "f05" and 14 becomes
                        // "f14".
                        if (index < 10)
                        {
                            pingfang = "f0" + index;
                        }
                        else
                        {
                            pingfang = "f" + index;
                        }
                        // For example, numerators 100, 50 and 30 over divisors 40, 20 and 30 give
                        // 180 / 90 = 2.00.
                        row[pingfang] = Math.Round(last / last4, 2);
                    }
                    else
                    {
                        if (index < 10)
                        {
                            pingfang = "f0" + index;
                        }
                        else
                        {
                            pingfang = "f" + index;
                        }
                        row[pingfang] = 0;
                    }
                    // The step is 3 outside Fubiao, so the ratios land in every third column, as
                    // in GetDatalevel's non-Fubiao layout.
                    if (!Fubiao)
                    {
                        index += 3;
                    }
                    else { index++; }
                }
                // Returns true even when t is 0, in which case no column is written.
                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged and false is returned, but GetDatalevel does not check
                // this result.
                log.Error("分析表4的Get4_5方法出错", ex);
                return false;
            }
        }
    }
}
