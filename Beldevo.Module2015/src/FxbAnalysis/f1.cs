/*
 * Builds one row of analysis table 1 for a single region code. GetFXBData creates an empty table
 * through the base class and seeds a row with the code, the level and prior-year values. It then
 * dispatches on LevelNumber to a filler that writes ratios into f02 and f05 and scaled amounts
 * into f08 and f11. Every filler resolves the same data-access interface and reads expenditure
 * lines xuhao 2 and 4 from var_z1_var, plus one revenue row from a source chosen by level; a ratio
 * is spending times 100 over revenue, rounded to two places. Aggregated runs sum over DQDM_list
 * instead of querying DQDM alone. GetDataInTable then derives the remaining columns, and the table
 * is stored in DataSave under the table name plus "$empty".
 */
using System;
using System.Data;
using log4net;
using System.Collections.Generic;

namespace Beldevo.Module2015.FxbAnalysis
{
    /// <summary>
    /// 基本数据
    /// </summary>
    public class f1 : FXBBase
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="dqmc">地区名称</param>
        /// <param name="levelnumber">级次</param>
        /// <param name="num">年度</param>
        /// <param name="numlastyear">上年年度</param>
        /// <param name="tablename">数据来源表名</param>
        /// <param name="tablenamelastyear">上年统计表名</param> 
        /// <param name="schooldif">九年一贯制的学校标识1</param>
        /// <param name="fubiao">附表标识</param>
        public f1(string dqdm, string dqmc, int levelnumber,
            int num, int numlastyear, string tablename, string tablenamelastyear, string schooldif, bool fubiao)
            : base(dqdm, dqmc, levelnumber, num, numlastyear, tablename, tablenamelastyear, schooldif, fubiao)
        { }
        /// <summary>
        /// 获取分析表1数据
        /// </summary>
        /// <returns></returns>
        public override bool GetFXBData()
        {
            // Any exception thrown by the level 0, 1 and 2 fillers, which have no try block of
            // their own, ends up in this catch and is logged. The method then returns false, so no
            // table is added to DataSave.
            try
            {
                DataTable dt = null;
                // CreateTable hands back the target table through the out parameter. The row is
                // created from that table, so it carries that table's columns, and every later
                // step indexes those columns by name.
                CreateTable(Tablename + "$empty", Num, out dt);
                DataRow row = dt.NewRow();
                row["dqdm"] = DQDM;
                row["levelnum"] = LevelNumber;
                // The prior-year step runs on the row before the level dispatch, so anything a
                // filler writes lands after it.
                GetDataFromLastYear(row);
                // -1 goes to GetDataJYB, which may switch to aggregation. 0 and 1 query DQDM
                // directly from different revenue sources. 2 picks the province, city or county
                // filler from the shape of the code. Any other value leaves the four filler
                // columns untouched, and the row is still completed and saved.
                switch (LevelNumber)
                {
                    case -1:
                        // A false result from any filler abandons the build before the row is
                        // added or the table is saved.
                        if (!GetDataJYB(row)) return false;
                        break;
                    case 0:
                        if (!GetDatalevel0(row)) return false;
                        break;
                    case 1:
                        if (!GetDatalevel1(row)) return false;
                        break;
                    case 2:
                        if (!GetDatalevel2(row)) return false;
                        break;
                    default:
                        break;
                }
                // Derived columns are computed only after the filler has set the current-year
                // values they read.
                GetDataInTable(row);
                CompleteRow(row, Num);
                // The row joins dt only after every column is set. The table is then registered in
                // DataSave under the same name it was created with.
                dt.Rows.Add(row);
                DataSave.Add(Tablename + "$empty", dt);
                return true;
            }
            catch (Exception er)
            {
                log.Error("分析表1的GetFXBData方法出错！", er);
                return false;
            }
        }
        /// <summary>
        /// 学段汇总及以下机构按学段或级次求和
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool GetDataJYB_xzhz(DataRow row)
        {
            // Picks the aggregation filler by LevelAggregate. 0 and 1 sum over DQDM_list from the
            // national and provincial revenue sources. 2 splits again on LevelCountyAggregate.
            // Values outside these ranges fill nothing and still return true.
            try
            {
                if (LevelAggregate == 0)
                { GetDatalevel0_xzhz(row); }
                else if (LevelAggregate == 1)
                { GetDatalevel1_xzhz(row); }
                else if (LevelAggregate == 2)
                {
                    // For LevelAggregate 2 the revenue source depends on LevelCountyAggregate: 0
                    // is province, 1 is city and 2 is county. This matches the three branches
                    // GetDatalevel2 chooses from the code pattern.
                    if (LevelCountyAggregate == 0)
                    {
                        GetDataShengBJ_xzhz(row);
                    }
                    else if (LevelCountyAggregate == 1)
                    {
                        GetDataShiBJ_xzhz(row);
                    }
                    else if (LevelCountyAggregate == 2)
                    {
                        GetDataXianJ_xzhz(row);
                    }
                }

                return true;
            }
            catch (Exception er)
            {
                // Exceptions from GetDataShiBJ_xzhz and GetDataXianJ_xzhz, which have no try
                // block, are logged here under this method's name.
                log.Error("分析表1的GetDataJYB_xzhz方法出错！", er);
                return false;
            }
        }
        /// <summary>
        /// 获取教育部机构分析表数据
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool GetDataJYB(DataRow row)
        {
            // For the single code DQDM, this sums z02, z04 and z05 from var_z9_var and z03 per
            // xuhao from var_z1_var, then writes f02, f05, f08 and f11. Unlike GetDatalevel0, it
            // has no branches that write 0 when a query returns null or no rows. In that case
            // those columns keep whatever the row already held.
            try
            {
                // When the row is aggregated, the xzhz helper fills it and the single-code
                // queries below are skipped.
                if (IsAggregate)
                {
                    // The aggregated filler's result becomes this method's result, and the
                    // single-code queries are not run.
                    return GetDataJYB_xzhz(row);
                }
                // t3 scales amounts by one thousandth and kb is 1, so f08 and f11 are a sum times
                // 0.001 rounded to two places. For example, 56789 gives 56.79.
                double t3 = 0.001;
                double kb = 1;
                // The data-access object is resolved on each call. If none comes back, the method
                // returns false and GetFXBData gives up on the row.
                Beldevo.DataAccess.Fxbinfor.IDALFxb dal = Beldevo.DataAccess.DALResolver.Instance.Resolve<Beldevo.DataAccess.Fxbinfor.IDALFxb>();
                if (dal == null) return false;
                // The sum aggregates make the query return one row for the code. The aliases z02,
                // z04 and z05 in the select-list string are the names the row is read by below.
                DataTable dtz9 = dal.SelectDataSingleLine(var_z9_var, "sum(z02) as z02,sum(z04) as z04,sum(z05) as z05", DQDM);//一般预算收入、教育费附加收入、教育费附加转账
                List<string> listz1 = new List<string>(); listz1.Add("2"); listz1.Add("4");
                DataTable dtz1 = dal.SelectDataMulLine(var_z1_var, "xuhao,sum(z03) as z03", DQDM, listz1);//本年支出
                double num1 = 0, num2 = 0;
                // The ratios need both tables. If either is null or empty, f02 and f05 are not
                // written here at all.
                if (dtz1 != null && dtz1.Rows.Count != 0 && dtz9 != null && dtz9.Rows.Count != 0)
                {
                    for (int i = 0; i < dtz1.Rows.Count; i++)
                    {
                        string xh = dtz1.Rows[i]["xuhao"].ToString();
                        switch (xh)
                        {
                            case "2":
                                // A NULL sum reads back as DBNull, whose ToString is empty, so it
                                // is taken as 0 instead of being parsed.
                                num1 = dtz9.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz9.Rows[0]["z02"].ToString().Trim());//一般预算收入 
                                num2 = dtz1.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[i]["z03"].ToString());//支出
                                // f02 is spending as a percentage of z02: 250 spent over 1000
                                // gives Math.Round(250 * 100 / 1000, 2) = 25. A zero denominator
                                // writes 0 instead of dividing, while a negative one still
                                // divides.
                                if (num1 != 0)
                                    row["f02"] = Math.Round(num2 * 100 / num1, 2);
                                else
                                    row["f02"] = 0;
                                break;
                            case "4":
                                // At this level the f05 denominator is z05 from var_z9_var. Blank
                                // revenue counts as 0, so f05 becomes 0.
                                num1 = dtz9.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz9.Rows[0]["z05"].ToString());//教育费附加转账
                                num2 = dtz1.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[i]["z03"].ToString());//支出
                                if (num1 != 0)
                                    row["f05"] = Math.Round(num2 * 100 / num1, 2);
                                else
                                    row["f05"] = 0;
                                break;
                            default: break;
                        }
                    }
                }
                // f08 needs only the expenditure table: the xuhao 4 total times 0.001, so 4200
                // gives 4.2. A negative total writes 0.
                if (dtz1 != null && dtz1.Rows.Count != 0)
                {
                    for (int i = 0; i < dtz1.Rows.Count; i++)
                    {
                        if (dtz1.Rows[i]["xuhao"].ToString() == "4")
                        {
                            num1 = dtz1.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[i]["z03"].ToString());
                            if (num1 >= 0)
                                row["f08"] = Math.Round(num1 * t3 * kb, 2);
                            else
                                row["f08"] = 0;
                        }
                    }
                }
                // f11 comes from the revenue row alone: z04 times 0.001 when positive, otherwise
                // 0.
                if (dtz9 != null && dtz9.Rows.Count != 0)
                {
                    num1 = dtz9.Rows[0]["z04"].ToString().Trim() == "" ? 0 : double.Parse(dtz9.Rows[0]["z04"].ToString());
                    if (num1 > 0)
                        row["f11"] = Math.Round(num1 * t3 * kb, 2);
                    else
                        row["f11"] = 0;
                }
                return true;
            }
            catch (Exception er)
            {
                log.Error("分析表1的GetDataJYB方法出错！", er);
                return false;
            }
        }
        /// <summary>
        /// 全国学段汇总下属行政汇总
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool GetDatalevel0_xzhz(DataRow row)
        {
            // Sums the national revenue source and the expenditure over every code in DQDM_list,
            // then fills the same four columns as GetDataJYB. A ratio or amount is written only
            // when its inputs are positive. A zero or negative input leaves the column as it was,
            // and only a null or empty query result forces it to 0.
            try
            {
                double t3 = 0.001;
                double kb = 1;
                Beldevo.DataAccess.Fxbinfor.IDALFxb dal = Beldevo.DataAccess.DALResolver.Instance.Resolve<Beldevo.DataAccess.Fxbinfor.IDALFxb>();
                if (dal == null) return false;
                // The list overload sums across all codes in DQDM_list, so the single returned row
                // holds the group totals.
                DataTable dtz9 = dal.SelectDataSingleLine(var_z9_var, "sum(z02) as z02, sum(z04) as z04, sum(z05) as z05", DQDM_list);//一般预算收入、教育费附加收入、教育费附加转账
                List<string> listz1 = new List<string>(); listz1.Add("2"); listz1.Add("4");
                DataTable dtz1 = dal.SelectDataMulLine(var_z1_var, "xuhao, sum(z03) as z03", DQDM_list, listz1);//本年支出
                double num1 = 0, num2 = 0;
                // If either table is missing, both ratio columns are forced to 0. If both exist,
                // each ratio is set only when its xuhao row appears.
                if (dtz1 != null && dtz1.Rows.Count != 0 && dtz9 != null && dtz9.Rows.Count != 0)
                {
                    for (int i = 0; i < dtz1.Rows.Count; i++)
                    {
                        string xh = dtz1.Rows[i]["xuhao"].ToString();
                        switch (xh)
                        {
                            case "2":
                                num1 = dtz9.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz9.Rows[0]["z02"].ToString());//一般预算收入 
                                num2 = dtz1.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[i]["z03"].ToString());//支出
                                // With group totals of 3000 spent and 12000 revenue, f02 becomes
                                // 25. With 0 spent it is not written.
                                if (num1 > 0 && num2 > 0)
                                    row["f02"] = Math.Round(num2 * 100 / num1, 2);
                                break;
                            case "4":
                                num1 = dtz9.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz9.Rows[0]["z05"].ToString());//教育费附加转账
                                num2 = dtz1.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[i]["z03"].ToString());//支出
                                if (num1 > 0 && num2 > 0)
                                    row["f05"] = Math.Round(num2 * 100 / num1, 2);
                                break;
                            default: break;
                        }
                    }
                }
                else
                {
                    row["f02"] = 0; row["f05"] = 0;
                }
                if (dtz1 != null && dtz1.Rows.Count != 0)
                {
                    for (int i = 0; i < dtz1.Rows.Count; i++)
                    {
                        if (dtz1.Rows[i]["xuhao"].ToString() == "4")
                        {
                            num1 = dtz1.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[i]["z03"].ToString());
                            // Only a positive xuhao 4 total sets f08; for example, 56789 gives
                            // 56.79.
                            if (num1 > 0)
                                row["f08"] = Math.Round(num1 * t3 * kb, 2);
                        }
                    }
                }
                else
                {
                    row["f08"] = 0;
                }
                if (dtz9 != null && dtz9.Rows.Count != 0)
                {
                    num1 = dtz9.Rows[0]["z04"].ToString().Trim() == "" ? 0 : double.Parse(dtz9.Rows[0]["z04"].ToString());
                    if (num1 > 0)
                        row["f11"] = Math.Round(num1 * t3 * kb, 2);

                }
                else
                {
                    row["f11"] = 0;
                }
                return true;
            }
            catch (Exception er)
            {
                log.Error("分析表1的GetDatalevel0_xzhz方法出错！", er);
                return false;
            }
        }
        /// <summary>
        /// 省级学段汇总下属行政汇总
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool GetDatalevel1_xzhz(DataRow row)
        {
            // Same flow as GetDatalevel0_xzhz over DQDM_list, but revenue comes from var_z8_2_var.
            // There the f05 denominator is z07 and the f11 amount is z05, instead of z05 and z04.
            try
            {
                double t3 = 0.001;
                double kb = 1;
                Beldevo.DataAccess.Fxbinfor.IDALFxb dal = Beldevo.DataAccess.DALResolver.Instance.Resolve<Beldevo.DataAccess.Fxbinfor.IDALFxb>();
                if (dal == null) return false;
                DataTable dtz9 = dal.SelectDataSingleLine(var_z8_2_var, "sum(z02) as z02, sum(z05) as z05, sum(z07) as z07", DQDM_list);//一般预算收入、教育费附加收入、教育费附加转账
                List<string> listz1 = new List<string>(); listz1.Add("2"); listz1.Add("4");
                DataTable dtz1 = dal.SelectDataMulLine(var_z1_var, "xuhao, sum(z03) as z03", DQDM_list, listz1);//本年支出
                double num1 = 0, num2 = 0;
                if (dtz1 != null && dtz1.Rows.Count != 0 && dtz9 != null && dtz9.Rows.Count != 0)
                {
                    for (int i = 0; i < dtz1.Rows.Count; i++)
                    {
                        string xh = dtz1.Rows[i]["xuhao"].ToString();
                        switch (xh)
                        {
                            case "2":
                                num1 = dtz9.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz9.Rows[0]["z02"].ToString());//一般预算收入 
                                num2 = dtz1.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[i]["z03"].ToString());//支出
                                if (num1 > 0 && num2 > 0)
                                    row["f02"] = Math.Round(num2 * 100 / num1, 2);
                                break;
                            case "4":
                                // At this level the xuhao 4 ratio divides by z07: 800 spent over
                                // 3200 gives f05 = 25.
                                num1 = dtz9.Rows[0]["z07"].ToString().Trim() == "" ? 0 : double.Parse(dtz9.Rows[0]["z07"].ToString());//教育费附加转账
                                num2 = dtz1.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[i]["z03"].ToString());//支出
                                if (num1 > 0 && num2 > 0)
                                    row["f05"] = Math.Round(num2 * 100 / num1, 2);
                                break;
                            default:
                                break;
                        }
                    }
                }
                else
                {
                    row["f02"] = 0; row["f05"] = 0;
                }
                if (dtz1 != null && dtz1.Rows.Count != 0)
                {
                    for (int i = 0; i < dtz1.Rows.Count; i++)
                    {
                        if (dtz1.Rows[i]["xuhao"].ToString() == "4")
                        {
                            num1 = dtz1.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[i]["z03"].ToString());
                            if (num1 > 0)
                                row["f08"] = Math.Round(num1 * t3 * kb, 2);
                        }
                    }
                }
                else
                {
                    row["f08"] = 0;
                }
                if (dtz9 != null && dtz9.Rows.Count != 0)
                {
                    // f11 here scales the z05 total and is written only when that total is
                    // positive.
                    num1 = dtz9.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz9.Rows[0]["z05"].ToString());
                    if (num1 > 0)
                        row["f11"] = Math.Round(num1 * t3 * kb, 2);

                }
                else
                {
                    row["f11"] = 0;
                }
                return true;
            }
            catch (Exception er)
            {
                log.Error("分析表1的GetDatalevel1_xzhz方法出错！", er);
                return false;
            }
        }
        /// <summary>
        /// 省级（学段汇总下属区划汇总）
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool GetDataShengBJ_xzhz(DataRow row)
        {
            // Province-level aggregation. Revenue is summed from var_z10_var by the two-character
            // prefix of each code, while expenditure is summed over the full codes. Only xuhao 4
            // is fetched, so this filler never writes f02.
            try
            {
                double t3 = 0.001;
                double kb = 1;
                Beldevo.DataAccess.Fxbinfor.IDALFxb dal = Beldevo.DataAccess.DALResolver.Instance.Resolve<Beldevo.DataAccess.Fxbinfor.IDALFxb>();
                if (dal == null) return false;
                List<string> listdqdm = new List<string>();
                // Each code is cut to its first two characters, so 110105000 becomes 11. Codes
                // that share a prefix each add it again. A code shorter than two characters
                // throws, and the catch below turns that into false.
                for (int i = 0; i < DQDM_list.Count; i++)
                {
                    listdqdm.Add(DQDM_list[i].Substring(0, 2));
                }
                DataTable dtz10 = dal.SelectDataSingleLine(var_z10_var, "sum(z03) as z03, sum(z02) as z02", listdqdm);//附加收入、教育费附加收入
                List<string> listz1 = new List<string>(); listz1.Add("4");
                DataTable dtz1 = dal.SelectDataMulLine(var_z1_var, "xuhao, sum(z03) as z03", DQDM_list, listz1);//本年支出
                double num1 = 0, num2 = 0;
                // Only xuhao 4 was requested, so the first expenditure row is taken as its total
                // without checking xuhao.
                if (dtz1 != null && dtz1.Rows.Count != 0 && dtz10 != null && dtz10.Rows.Count != 0)
                {
                    num1 = dtz10.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz10.Rows[0]["z03"].ToString());
                    num2 = dtz1.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[0]["z03"].ToString());
                    // f05 is spending over the z03 revenue total times 100, with kb at 1; 500 over
                    // 2000 gives 25.
                    if (num1 > 0 && num2 > 0)
                        row["f05"] = Math.Round(num2 * 100 / num1 * kb, 2);
                }
                else
                {
                    row["f05"] = 0;
                }
                if (dtz1 != null && dtz1.Rows.Count != 0)
                {
                    num2 = dtz1.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[0]["z03"].ToString());
                    if (num2 > 0)
                        row["f08"] = Math.Round(num2 * t3 * kb, 2);
                }
                else
                {
                    row["f08"] = 0;
                }
                if (dtz10 != null && dtz10.Rows.Count != 0)
                {
                    // f11 is the z02 total scaled by 0.001 and is written only when positive.
                    if (double.Parse(dtz10.Rows[0]["z02"].ToString()) > 0)
                        row["f11"] = Math.Round(double.Parse(dtz10.Rows[0]["z02"].ToString()) * t3 * kb, 2);
                }
                else
                {
                    row["f11"] = 0;
                }
                return true;
            }
            catch (Exception er)
            {
                log.Error("分析表1的GetDataShengBJ_xzhz方法出错！", er);
                return false;
            }
        }
        /// <summary>
        /// City-level aggregation, built like GetDataShengBJ_xzhz. Revenue comes from var_z8_2_var
        /// keyed by the first four characters of each code, with z08 as the f05 denominator and z06
        /// as the f11 amount. It has no try block, so an exception propagates to GetDataJYB_xzhz,
        /// which logs it and returns false.
        /// </summary>
        private bool GetDataShiBJ_xzhz(DataRow row)
        {
            double t3 = 0.001;
            double kb = 1;
            Beldevo.DataAccess.Fxbinfor.IDALFxb dal = Beldevo.DataAccess.DALResolver.Instance.Resolve<Beldevo.DataAccess.Fxbinfor.IDALFxb>();
            if (dal == null) return false;
            List<string> listdqdm = new List<string>();
            for (int i = 0; i < DQDM_list.Count; i++)
            {
                // Codes become four-character prefixes, so 110105000 becomes 1101. A code shorter
                // than four characters throws.
                listdqdm.Add(DQDM_list[i].Substring(0, 4));
            }
            DataTable dtz8 = dal.SelectDataSingleLine(var_z8_2_var, "sum(z08) as z08, sum(z06) as z06", listdqdm);//教育费附加收入
            List<string> listz1 = new List<string>(); listz1.Add("4");
            DataTable dtz1 = dal.SelectDataMulLine(var_z1_var, "xuhao, sum(z03) as z03", DQDM_list, listz1);//本年支出
            double num1 = 0, num2 = 0;
            if (dtz1 != null && dtz1.Rows.Count != 0 && dtz8 != null && dtz8.Rows.Count != 0)
            {
                // f05 is set only when both the z08 total and the xuhao 4 spending are positive;
                // 600 over 2400 gives 25.
                num1 = dtz8.Rows[0]["z08"].ToString().Trim() == "" ? 0 : double.Parse(dtz8.Rows[0]["z08"].ToString());
                num2 = dtz1.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[0]["z03"].ToString());
                if (num1 > 0 && num2 > 0)
                    row["f05"] = Math.Round(num2 * 100 / num1, 2);
            }
            else
            {
                row["f05"] = 0;
            }
            if (dtz1 != null && dtz1.Rows.Count != 0)
            {
                num2 = dtz1.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[0]["z03"].ToString());
                if (num2 > 0)
                    row["f08"] = Math.Round(num2 * t3 * kb, 2);
            }
            else
            {
                row["f08"] = 0;
            }
            if (dtz8 != null && dtz8.Rows.Count != 0)
            {
                // A blank z06 counts as 0.
                if ((dtz8.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(dtz8.Rows[0]["z06"].ToString())) > 0)
                    row["f11"] = Math.Round(double.Parse(dtz8.Rows[0]["z06"].ToString()) * t3 * kb, 2);
            }
            else
            {
                row["f11"] = 0;
            }
            return true;
        }
        /// <summary>
        /// County-level aggregation over the full codes. Revenue from var_z8_1_var supplies z02 for
        /// f02, z05 for f05 and z04 for f11, and both expenditure lines are fetched. Like the city
        /// variant, it has no try block and relies on GetDataJYB_xzhz to catch failures.
        /// </summary>
        private bool GetDataXianJ_xzhz(DataRow row)
        {
            double t3 = 0.001;
            double kb = 1;
            Beldevo.DataAccess.Fxbinfor.IDALFxb dal = Beldevo.DataAccess.DALResolver.Instance.Resolve<Beldevo.DataAccess.Fxbinfor.IDALFxb>();
            if (dal == null) return false;
            DataTable dtz8 = dal.SelectDataSingleLine(var_z8_1_var, "sum(z02) as z02, sum(z05) as z05, sum(z04) as z04", DQDM_list);//一般预算收入、教育费附加收入、教育费附加转账
            List<string> listz1 = new List<string>(); listz1.Add("2"); listz1.Add("4");
            DataTable dtz1 = dal.SelectDataMulLine(var_z1_var, "xuhao,sum(z03) as z03", DQDM_list, listz1);//本年支出
            double num1 = 0, num2 = 0;
            if (dtz1 != null && dtz1.Rows.Count != 0 && dtz8 != null && dtz8.Rows.Count != 0)
            {
                // Each expenditure row is matched by xuhao through two separate ifs, so row order
                // does not matter. Rows with any other xuhao are skipped.
                for (int i = 0; i < dtz1.Rows.Count; i++)
                {
                    if (dtz1.Rows[i]["xuhao"].ToString() == "2")
                    {
                        num1 = dtz8.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz8.Rows[0]["z02"].ToString()); //一般预算收入
                        num2 = dtz1.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[i]["z03"].ToString());//支出
                        if (num1 > 0 && num2 > 0)
                            row["f02"] = Math.Round(num2 * 100 / num1, 2);
                    }
                    if (dtz1.Rows[i]["xuhao"].ToString() == "4")
                    {
                        num1 = dtz8.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz8.Rows[0]["z05"].ToString());//教育费附加收入
                        num2 = dtz1.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[i]["z03"].ToString());//支出
                        if (num1 > 0 && num2 > 0)
                            row["f05"] = Math.Round(num2 * 100 / num1, 2);
                    }
                }
            }
            else
            {
                row["f02"] = 0; row["f05"] = 0;
            }
            if (dtz1 != null && dtz1.Rows.Count != 0)
            {
                for (int i = 0; i < dtz1.Rows.Count; i++)
                {
                    if (dtz1.Rows[i]["xuhao"].ToString() == "4")
                    {
                        num2 = dtz1.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[i]["z03"].ToString());
                        if (num2 > 0)
                            row["f08"] = Math.Round(num2 * t3 * kb, 2);
                    }
                }
            }
            else
            {
                row["f08"] = 0;
            }
            if (dtz8 != null && dtz8.Rows.Count != 0)
            {
                // A blank z04 counts as 0.
                if ((dtz8.Rows[0]["z04"].ToString().Trim() == "" ? 0 : double.Parse(dtz8.Rows[0]["z04"].ToString())) > 0)
                    row["f11"] = Math.Round(double.Parse(dtz8.Rows[0]["z04"].ToString()) * t3 * kb, 2);

            }
            else
            {
                row["f11"] = 0;
            }
            return true;
        }
        /// <summary>
        /// 全国省级汇总直属
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool GetDatalevel0(DataRow row)
        {
            // Single-code counterpart of GetDatalevel0_xzhz. Only the first revenue row for DQDM
            // is read. A zero denominator writes 0 instead of leaving the column unset, and each
            // missing-table branch writes 0. It has no try block, so exceptions reach the catch in
            // GetFXBData.
            double t3 = 0.001;
            double kb = 1;
            Beldevo.DataAccess.Fxbinfor.IDALFxb dal = Beldevo.DataAccess.DALResolver.Instance.Resolve<Beldevo.DataAccess.Fxbinfor.IDALFxb>();
            if (dal == null) return false;
            // Columns are selected without sums because only the one code is queried.
            DataTable dtz9 = dal.SelectDataSingleLine(var_z9_var, "z02,z04,z05", DQDM);//一般预算收入、教育费附加收入、教育费附加转账
            List<string> listz1 = new List<string>(); listz1.Add("2"); listz1.Add("4");
            DataTable dtz1 = dal.SelectDataMulLine(var_z1_var, "xuhao,z03", DQDM, listz1);//本年支出
            double num1 = 0, num2 = 0;
            if (dtz1 != null && dtz1.Rows.Count != 0 && dtz9 != null && dtz9.Rows.Count != 0)
            {
                for (int i = 0; i < dtz1.Rows.Count; i++)
                {
                    string xh = dtz1.Rows[i]["xuhao"].ToString();
                    switch (xh)
                    {
                        case "2":
                            num1 = dtz9.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz9.Rows[0]["z02"].ToString().Trim());//一般预算收入 
                            num2 = dtz1.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[i]["z03"].ToString());//支出
                            // The division runs whenever z02 is nonzero, negative values included.
                            // Zero revenue writes f02 = 0.
                            if (num1 != 0)
                                row["f02"] = Math.Round(num2 * 100 / num1, 2);
                            else
                                row["f02"] = 0;
                            break;
                        case "4":
                            num1 = dtz9.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz9.Rows[0]["z05"].ToString());//教育费附加转账
                            num2 = dtz1.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[i]["z03"].ToString());//支出
                            if (num1 != 0)
                                row["f05"] = Math.Round(num2 * 100 / num1, 2);
                            else
                                row["f05"] = 0;
                            break;
                        default: break;
                    }
                }
            }
            else
            {
                row["f02"] = 0; row["f05"] = 0;
            }
            if (dtz1 != null && dtz1.Rows.Count != 0)
            {
                for (int i = 0; i < dtz1.Rows.Count; i++)
                {
                    if (dtz1.Rows[i]["xuhao"].ToString() == "4")
                    {
                        num1 = dtz1.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[i]["z03"].ToString());
                        // Non-positive xuhao 4 spending writes 0 instead of leaving f08 as it was.
                        if (num1 > 0)
                            row["f08"] = Math.Round(num1 * t3 * kb, 2);
                        else
                            row["f08"] = 0;
                    }
                }
            }
            else
            {
                row["f08"] = 0;
            }
            if (dtz9 != null && dtz9.Rows.Count != 0)
            {
                // f11 is z04 scaled by 0.001; zero or negative writes 0.
                num1 = dtz9.Rows[0]["z04"].ToString().Trim() == "" ? 0 : double.Parse(dtz9.Rows[0]["z04"].ToString());
                if (num1 > 0)
                    row["f11"] = Math.Round(num1 * t3 * kb, 2);
                else
                    row["f11"] = 0;
            }
            else
            {
                row["f11"] = 0;
            }
            return true;
        }
        /// <summary>
        /// 省市县机构分析
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool GetDatalevel1(DataRow row)
        {
            // Same as GetDatalevel0, but revenue comes from var_z8_2_var, where z07 is the f05
            // denominator and z05 is the f11 amount. It has no try block, so exceptions reach the
            // catch in GetFXBData.
            double t3 = 0.001;
            double kb = 1;
            Beldevo.DataAccess.Fxbinfor.IDALFxb dal = Beldevo.DataAccess.DALResolver.Instance.Resolve<Beldevo.DataAccess.Fxbinfor.IDALFxb>();
            if (dal == null) return false;
            DataTable dtz9 = dal.SelectDataSingleLine(var_z8_2_var, "z02,z05,z07", DQDM);//一般预算收入、教育费附加收入、教育费附加转账
            List<string> listz1 = new List<string>(); listz1.Add("2"); listz1.Add("4");
            DataTable dtz1 = dal.SelectDataMulLine(var_z1_var, "xuhao,z03", DQDM, listz1);//本年支出
            double num1 = 0, num2 = 0;
            if (dtz1 != null && dtz1.Rows.Count != 0 && dtz9 != null && dtz9.Rows.Count != 0)
            {
                for (int i = 0; i < dtz1.Rows.Count; i++)
                {
                    string xh = dtz1.Rows[i]["xuhao"].ToString();
                    switch (xh)
                    {
                        case "2":
                            num1 = dtz9.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz9.Rows[0]["z02"].ToString().Trim());//一般预算收入 
                            num2 = dtz1.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[i]["z03"].ToString());//支出
                            if (num1 != 0)
                                row["f02"] = Math.Round(num2 * 100 / num1, 2);
                            else
                                row["f02"] = 0;
                            break;
                        case "4":
                            // f05 divides by z07 here. Zero revenue writes 0, and 400 spent over
                            // 1600 gives 25.
                            num1 = dtz9.Rows[0]["z07"].ToString().Trim() == "" ? 0 : double.Parse(dtz9.Rows[0]["z07"].ToString());//教育费附加转账
                            num2 = dtz1.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[i]["z03"].ToString());//支出
                            if (num1 != 0)
                                row["f05"] = Math.Round(num2 * 100 / num1, 2);
                            else
                                row["f05"] = 0;
                            break;
                        default: break;
                    }
                }
            }
            else
            {
                row["f02"] = 0; row["f05"] = 0;
            }
            if (dtz1 != null && dtz1.Rows.Count != 0)
            {
                for (int i = 0; i < dtz1.Rows.Count; i++)
                {
                    if (dtz1.Rows[i]["xuhao"].ToString() == "4")
                    {
                        num1 = dtz1.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[i]["z03"].ToString());
                        if (num1 > 0)
                            row["f08"] = Math.Round(num1 * t3 * kb, 2);
                        else
                            row["f08"] = 0;
                    }
                }
            }
            else
            {
                row["f08"] = 0;
            }
            if (dtz9 != null && dtz9.Rows.Count != 0)
            {
                // At this level f11 scales z05 instead of z04.
                num1 = dtz9.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz9.Rows[0]["z05"].ToString());
                if (num1 > 0)
                    row["f11"] = Math.Round(num1 * t3 * kb, 2);
                else
                    row["f11"] = 0;
            }
            else
            {
                row["f11"] = 0;
            }
            return true;
        }
        /// <summary>
        /// 2级的处理
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool GetDatalevel2(DataRow row)
        {
            // Routes by the nine-character code. Seven zeros after the first two characters select
            // the province filler, as in 110000000. Otherwise five zeros after the first four
            // select the city filler, as in 110100000. Anything else, such as 110105001 or a code
            // of another length, goes to the county filler. The province test must come first
            // because a province code also ends in five zeros.
            if (DQDM.Length == 9 && DQDM.Substring(2, 7) == "0000000")
                return GetDataShengBJ(row);
            else if (DQDM.Length == 9 && DQDM.Substring(4, 5) == "00000")
                return GetDataShiBJ(row);
            else
                return GetDataXianJ(row);
        }
        /// <summary>
        /// 省本级分析表1
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool GetDataShengBJ(DataRow row)
        {
            // Province self-level filler. Revenue comes from var_z10_var for the full DQDM, and
            // only xuhao 4 spending is read, so it writes f05, f08 and f11 but not f02.
            double t3 = 0.001;
            double kb = 1;
            Beldevo.DataAccess.Fxbinfor.IDALFxb dal = Beldevo.DataAccess.DALResolver.Instance.Resolve<Beldevo.DataAccess.Fxbinfor.IDALFxb>();
            if (dal == null) return false;
            string bcdm = DQDM;
            DataTable dtz10 = dal.SelectDataSingleLine(var_z10_var, "z03,z02", bcdm);//附加收入、教育费附加收入
            List<string> listz1 = new List<string>(); listz1.Add("4");
            DataTable dtz1 = dal.SelectDataMulLine(var_z1_var, "xuhao,z03", DQDM, listz1);//本年支出
            double num1 = 0, num2 = 0;
            if (dtz1 != null && dtz1.Rows.Count != 0 && dtz10 != null && dtz10.Rows.Count != 0)
            {
                // The first expenditure row is taken as xuhao 4, the only line requested. Zero z03
                // revenue writes f05 = 0; otherwise 300 over 1500 gives 20.
                num1 = dtz10.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz10.Rows[0]["z03"].ToString());
                num2 = dtz1.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[0]["z03"].ToString());
                if (num1 != 0)
                    row["f05"] = Math.Round(num2 * 100 / num1 * kb, 2);
                else
                    row["f05"] = 0;
            }
            else
            {
                row["f05"] = 0;
            }
            if (dtz1 != null && dtz1.Rows.Count != 0)
            {
                num2 = dtz1.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[0]["z03"].ToString());
                if (num2 > 0)
                    row["f08"] = Math.Round(num2 * t3 * kb, 2);
                else
                    row["f08"] = 0;
            }
            else
            {
                row["f08"] = 0;
            }
            if (dtz10 != null && dtz10.Rows.Count != 0)
            {
                // A blank z02 counts as 0 and writes f11 = 0. Otherwise the value is parsed again
                // and scaled by 0.001.
                if ((dtz10.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz10.Rows[0]["z02"].ToString())) > 0)
                    row["f11"] = Math.Round(double.Parse(dtz10.Rows[0]["z02"].ToString()) * t3 * kb, 2);
                else
                    row["f11"] = 0;
            }
            else
            {
                row["f11"] = 0;
            }
            return true;
        }
        /// <summary>
        /// 市本级分析表1
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool GetDataShiBJ(DataRow row)
        {
            // City self-level filler. z08 and z06 are read from var_z8_2_var for DQDM: z08 divides
            // the xuhao 4 spending for f05, and z06 is scaled for f11. f02 is not written.
            double t3 = 0.001;
            double kb = 1;
            Beldevo.DataAccess.Fxbinfor.IDALFxb dal = Beldevo.DataAccess.DALResolver.Instance.Resolve<Beldevo.DataAccess.Fxbinfor.IDALFxb>();
            if (dal == null) return false;
            string bcdm = DQDM;
            DataTable dtz8 = dal.SelectDataSingleLine(var_z8_2_var, "z08,z06", bcdm);//教育费附加收入
            List<string> listz1 = new List<string>(); listz1.Add("4");
            DataTable dtz1 = dal.SelectDataMulLine(var_z1_var, "xuhao,z03", DQDM, listz1);//本年支出
            double num1 = 0, num2 = 0;
            if (dtz1 != null && dtz1.Rows.Count != 0 && dtz8 != null && dtz8.Rows.Count != 0)
            {
                // Zero z08 gives f05 = 0; 900 spent over 3600 gives 25.
                num1 = dtz8.Rows[0]["z08"].ToString().Trim() == "" ? 0 : double.Parse(dtz8.Rows[0]["z08"].ToString());
                num2 = dtz1.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[0]["z03"].ToString());
                if (num1 != 0)
                    row["f05"] = Math.Round(num2 * 100 / num1, 2);
                else
                    row["f05"] = 0;
            }
            else
            {
                row["f05"] = 0;
            }
            if (dtz1 != null && dtz1.Rows.Count != 0)
            {
                num2 = dtz1.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[0]["z03"].ToString());
                if (num2 > 0)
                    row["f08"] = Math.Round(num2 * t3 * kb, 2);
                else
                    row["f08"] = 0;
            }
            else
            {
                row["f08"] = 0;
            }
            if (dtz8 != null && dtz8.Rows.Count != 0)
            {
                // A blank z06 counts as 0.
                if ((dtz8.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(dtz8.Rows[0]["z06"].ToString())) > 0)
                    row["f11"] = Math.Round(double.Parse(dtz8.Rows[0]["z06"].ToString()) * t3 * kb, 2);
                else
                    row["f11"] = 0;
            }
            else
            {
                row["f11"] = 0;
            }
            return true;
        }
        /// <summary>
        /// 县本级分析表1
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool GetDataXianJ(DataRow row)
        {
            // County self-level filler. z02, z05 and z04 from var_z8_1_var for DQDM feed f02, f05
            // and f11. Both the xuhao 2 and the xuhao 4 spending rows are read and matched by
            // xuhao, not by position.
            double t3 = 0.001;
            double kb = 1;
            Beldevo.DataAccess.Fxbinfor.IDALFxb dal = Beldevo.DataAccess.DALResolver.Instance.Resolve<Beldevo.DataAccess.Fxbinfor.IDALFxb>();
            if (dal == null) return false;
            DataTable dtz8 = dal.SelectDataSingleLine(var_z8_1_var, "z02,z05,z04", DQDM);//一般预算收入、教育费附加收入、教育费附加转账
            List<string> listz1 = new List<string>(); listz1.Add("2"); listz1.Add("4");
            DataTable dtz1 = dal.SelectDataMulLine(var_z1_var, "xuhao,z03", DQDM, listz1);//本年支出
            double num1 = 0, num2 = 0;
            if (dtz1 != null && dtz1.Rows.Count != 0 && dtz8 != null && dtz8.Rows.Count != 0)
            {
                for (int i = 0; i < dtz1.Rows.Count; i++)
                {
                    if (dtz1.Rows[i]["xuhao"].ToString() == "2")
                    {
                        num1 = dtz8.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz8.Rows[0]["z02"].ToString()); //一般预算收入
                        num2 = dtz1.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[i]["z03"].ToString());//支出
                        if (num1 != 0)
                            row["f02"] = Math.Round(num2 * 100 / num1, 2);
                        else
                            row["f02"] = 0;
                    }
                    if (dtz1.Rows[i]["xuhao"].ToString() == "4")
                    {
                        num1 = dtz8.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz8.Rows[0]["z05"].ToString());//教育费附加收入
                        num2 = dtz1.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[i]["z03"].ToString());//支出
                        if (num1 != 0)
                            row["f05"] = Math.Round(num2 * 100 / num1, 2);
                        else
                            row["f05"] = 0;
                    }
                }
            }
            else
            {
                row["f02"] = 0; row["f05"] = 0;
            }
            if (dtz1 != null && dtz1.Rows.Count != 0)
            {
                for (int i = 0; i < dtz1.Rows.Count; i++)
                {
                    if (dtz1.Rows[i]["xuhao"].ToString() == "4")
                    {
                        num2 = dtz1.Rows[i]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz1.Rows[i]["z03"].ToString());
                        // f08 is written for each xuhao 4 row found, and non-positive spending
                        // gives 0.
                        if (num2 > 0)
                            row["f08"] = Math.Round(num2 * t3 * kb, 2);
                        else
                            row["f08"] = 0;
                    }
                }
            }
            else
            {
                row["f08"] = 0;
            }
            if (dtz8 != null && dtz8.Rows.Count != 0)
            {
                // A blank z04 counts as 0.
                if ((dtz8.Rows[0]["z04"].ToString().Trim() == "" ? 0 : double.Parse(dtz8.Rows[0]["z04"].ToString())) > 0)
                    row["f11"] = Math.Round(double.Parse(dtz8.Rows[0]["z04"].ToString()) * t3 * kb, 2);
                else
                    row["f11"] = 0;

            }
            else
            {
                row["f11"] = 0;
            }
            return true;
        }
        /// <summary>
        /// Runs after the level filler in GetFXBData and combines columns through the base-class
        /// helpers GetMinus and GetMinus_ex. In the first four calls, the filler outputs f02, f05,
        /// f08 and f11 appear as the second column name.
        /// </summary>
        protected override void GetDataInTable(DataRow row)
        {
            GetMinus(row, "f03", "f02", "f01");
            GetMinus(row, "f06", "f05", "f04");
            GetMinus_ex(row, "f09", "f08", "f07");
            GetMinus_ex(row, "f12", "f11", "f10");
            // This call reads f09 and f12, which are the first-named columns of the two calls
            // above, so it has to stay after them.
            GetMinus(row, "f13", "f09", "f12");
        }
    }
}
