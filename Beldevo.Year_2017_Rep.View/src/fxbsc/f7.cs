/*
 * Builds analysis table 7 as one single-row table per key in SchXuhao, stored in DataSave under
 * Tablename plus "$" plus the key. GetFXBData sets the shared Schooldif field to each key before
 * building its row. GetDataJYB (level -1, summed queries) or GetDatalevel (levels 0 to 2, raw
 * queries) then look that key up to get the source xuhao to query. Key 7_5 maps to -1 and is
 * handled by Get7_5, which pools xuhao 9, 10 and 12 through Getdata before dividing. GetDataPublic
 * and Get7_5 write the same sixteen ratios, into f01 to f16 when Fubiao is set, else into every
 * third column from f02 to f47.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Beldevo.Year_2017_Rep.DataAccess;

namespace Beldevo.Year_2017_Rep.View.fxbsc
{
    /// <summary>
    /// The fields and helpers used here but not declared in this class (DQDM, DQDM_list,
    /// LevelNumber, Num, Fubiao, Schooldif, xzhz, dalfxb, DataSave, log, the var_z*_2_var names,
    /// CreateTable, GetDataFromLastYear, GetDataInTable, CompleteRow) come from FXBBase.
    /// </summary>
    public class f7 : FXBBase
    {
        /// <summary>
        /// Maps each row key of this table to the xuhao value used to select source rows. The key
        /// set also decides which tables GetFXBData builds, and the current key is read back
        /// through Schooldif.
        /// </summary>
        private Dictionary<string, int> SchXuhao;
        public f7(string dqdm, string dqmc, int levelnumber, int num, int numlastyear, string tablenamelastyear, string tablename, string schooldif, bool fubiao)
            : base(dqdm, dqmc, levelnumber, num, numlastyear, tablenamelastyear, tablename, schooldif, fubiao)
        {
            // The map is filled after the base constructor has run. GetFXBData later assigns
            // Schooldif for every key, so the value in effect while a row is built is the current
            // key, not the constructor's schooldif argument. Adding an entry here adds one output
            // table, and a duplicate key would make Add throw.
            SchXuhao = new Dictionary<string, int>();
            SchXuhao.Add("7_1", 3);
            SchXuhao.Add("7_2", 4);
            SchXuhao.Add("7_3", 5);
            SchXuhao.Add("7_4", 8);
            // -1 is not a source row. GetDataJYB and GetDatalevel test for it and hand the row to
            // Get7_5, which pools xuhao 9, 10 and 12. A value of 0 would take neither branch and
            // leave the ratio columns unwritten.
            SchXuhao.Add("7_5", -1);////对应不同的行次
            SchXuhao.Add("7_6", 10);
            SchXuhao.Add("7_7", 16);
            SchXuhao.Add("7_8", 17);
            SchXuhao.Add("7_9", 18);
            SchXuhao.Add("7_10", 19);
            SchXuhao.Add("7_11", 22);
            SchXuhao.Add("7_12", 23);
            SchXuhao.Add("7_13", 28);
            SchXuhao.Add("7_14", 29);
        }

        /// <summary>
        /// 取得本分析表的数据
        /// </summary>
        public override bool GetFXBData()
        {
            // Reset to null on every pass; CreateTable supplies the fresh table through its out
            // parameter.
            DataTable fxbdt;
            try
            {
                // One table per key. The first key whose row fails stops the loop and returns
                // false, and tables already added to DataSave stay there.
                foreach (string item in SchXuhao.Keys)
                {
                    // This must happen before GetFXbDatafbiao. The row copies Schooldif into its
                    // schooldif column, and GetDataJYB and GetDatalevel use it to look up xuhao,
                    // so key 7_4 yields 8 and key 7_5 yields -1.
                    Schooldif = item.ToString();
                    fxbdt = null;
                    // The table name joins Tablename and the key, so a Tablename of T and key 7_3
                    // give T$7_3; Num is passed here and again to CompleteRow.
                    CreateTable(Tablename + "$" + Schooldif, Num, out fxbdt);
                    // The two branches differ only in the isFubiao argument, which therefore
                    // always equals Fubiao. GetDataPublic and Get7_5 read the Fubiao field
                    // directly to choose their column layout.
                    if (Fubiao)
                    {
                        if (!GetFXbDatafbiao(ref fxbdt, true))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!GetFXbDatafbiao(ref fxbdt, false))
                        {
                            return false;
                        }
                    }
                    // Only tables whose row was built successfully are stored, under the same name
                    // given to CreateTable.
                    DataSave.Add(Tablename + "$" + Schooldif, fxbdt);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions not handled inside the helpers land here, are logged, and become a
                // false result.
                log.Error("分析表7的GetFXBData出错", ex);
                return false;
            }
        }

        /// <summary>
        /// 取得分析表7某一行的数据
        /// </summary>
        /// <param name="fxbdt"></param>
        /// <param name="isFubiao"></param>
        /// <returns></returns>
        private bool GetFXbDatafbiao(ref DataTable fxbdt, bool isFubiao)
        {
            try
            {
                // Exactly one row is built per call. fxbdt must already have every column named
                // here (dqdm, levelnum, schooldif, lsjbdm and the f columns written later), or the
                // DataRow indexer throws and the catch returns false.
                System.Data.DataRow row = fxbdt.NewRow();

                row["dqdm"] = DQDM;
                row["levelnum"] = LevelNumber;//学校级别,0,1，2，-1表示学校级别0表省，1表市，2表县3表汇总到地市级，25表汇总到省级，1101表示镇村点，1102表示县直点
                row["schooldif"] = Schooldif;
                // lsjbdm is 2 only when DQDM is exactly "00"; every other code gets 3.
                row["lsjbdm"] = DQDM == "00" ? 2 : 3; //录入级别

                // Last-year data is requested only for the main table and before the ratio step,
                // so anything the ratio methods write to the same column replaces it.
                if (!isFubiao)
                {
                    GetDataFromLastYear(row);
                }
                // Level -1 goes to GetDataJYB, which sums; levels 0, 1 and 2 go to GetDatalevel,
                // which reads raw rows. Any other level, such as 3 or 25, skips the ratio columns
                // but still gets the base fields, CompleteRow and, on the main table, the
                // last-year and in-table steps.
                switch (LevelNumber)
                {
                    case -1:
                        if (!GetDataJYB(row))
                        {
                            return false;
                        }
                        break;
                    //本省,市本级数据,县本级
                    case 0:
                    case 1:
                    case 2:
                        if (!GetDatalevel(row))
                        {
                            return false;
                        }
                        break;
                    default:
                        break;
                }
                // This runs after the ratio step, so a value it writes to a ratio column replaces
                // the computed one.
                if (!isFubiao)
                {
                    GetDataInTable(row);
                }
                // CompleteRow runs last, after every other writer, and before the row joins the
                // table.
                CompleteRow(row, Num);
                // The row is attached only when every earlier step reported success. On a false
                // return the table is left without this row.
                fxbdt.Rows.Add(row);
                return true;
            }
            catch (Exception ex)
            {
                // Failures such as a missing column are logged and reported as false, which stops
                // GetFXBData.
                log.Error("分析表7的GetFXbDatafbiao出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// 取得级别为教育部的数据，取县域数据
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool GetDataJYB(System.Data.DataRow row)
        {
            try
            {
                // A Schooldif that is not a key of SchXuhao throws KeyNotFoundException here, and
                // the catch turns it into false.
                int xuhao = SchXuhao[Schooldif];
                bool isSum = true;
                // isSum true tells Get7_5 to request summed columns from Getdata when xzhz is
                // false.
                if (xuhao == -1)
                {
                    Get7_5(row, isSum);
                }
                else if (xuhao != 0 && xuhao != -1)
                {
                    // SelectDataMulLine takes the row numbers as a list of strings. Here it holds
                    // one element, for example "16" for key 7_7.
                    List<string> xuhaolist = new List<string>();
                    xuhaolist.Add(xuhao.ToString());
                    // With xzhz set, every query sums over the codes in DQDM_list; otherwise it
                    // sums over rows matching DQDM alone. Both paths alias each sum back to its
                    // plain name, so GetDataPublic reads the same column names either way.
                    if (xzhz)
                    {
                        // Seven tables are fetched with fixed column lists. GetDataPublic reads
                        // only row 0 of each and expects exactly these names, so a change to a
                        // list must be matched there.
                        System.Data.DataTable dtz3j_2 = dalfxb.SelectDataMulLine(var_z3j_2_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z04) as z04,sum(z05) as z05,sum(z06) as z06,sum(z09) as z09", DQDM_list, xuhaolist);
                        System.Data.DataTable dtz5_2 = dalfxb.SelectDataMulLine(var_z5_2_var, "xuhao, sum(z16) as z16, sum(z20) as z20,sum(z24) as z24, sum(z25) as z25", DQDM_list, xuhaolist);
                        System.Data.DataTable dtz4ja_2 = dalfxb.SelectDataMulLine(var_z4ja_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM_list, xuhaolist);
                        System.Data.DataTable dtz4jb_2 = dalfxb.SelectDataMulLine(var_z4jb_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM_list, xuhaolist);
                        System.Data.DataTable dtz4jc_2 = dalfxb.SelectDataMulLine(var_z4jc_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06,sum(z09) as z09", DQDM_list, xuhaolist);
                        System.Data.DataTable dtz4jd_2 = dalfxb.SelectDataMulLine(var_z4jd_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM_list, xuhaolist);
                        System.Data.DataTable dtz6_2 = dalfxb.SelectDataMulLine(var_z6_2_var, "xuhao,sum(z01) as z01,sum(z05) as z05,sum(z10) as z10,sum(z20) as z20", DQDM_list, xuhaolist);
                        GetDataPublic(dtz3j_2, dtz5_2, dtz4ja_2, dtz4jb_2, dtz4jc_2, dtz4jd_2, dtz6_2, row);
                    }
                    else
                    {
                        // Same seven queries as above, filtered by the single DQDM code instead of
                        // the list.
                        System.Data.DataTable dtz3j_2 = dalfxb.SelectDataMulLine(var_z3j_2_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z04) as z04,sum(z05) as z05,sum(z06) as z06,sum(z09) as z09", DQDM, xuhaolist);
                        System.Data.DataTable dtz5_2 = dalfxb.SelectDataMulLine(var_z5_2_var, "xuhao, sum(z16) as z16, sum(z20) as z20,sum(z24) as z24, sum(z25) as z25", DQDM, xuhaolist);
                        System.Data.DataTable dtz4ja_2 = dalfxb.SelectDataMulLine(var_z4ja_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM, xuhaolist);
                        System.Data.DataTable dtz4jb_2 = dalfxb.SelectDataMulLine(var_z4jb_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM, xuhaolist);
                        System.Data.DataTable dtz4jc_2 = dalfxb.SelectDataMulLine(var_z4jc_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06,sum(z09) as z09", DQDM, xuhaolist);
                        System.Data.DataTable dtz4jd_2 = dalfxb.SelectDataMulLine(var_z4jd_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM, xuhaolist);
                        System.Data.DataTable dtz6_2 = dalfxb.SelectDataMulLine(var_z6_2_var, "xuhao,sum(z01) as z01,sum(z05) as z05,sum(z10) as z10,sum(z20) as z20", DQDM, xuhaolist);
                        GetDataPublic(dtz3j_2, dtz5_2, dtz4ja_2, dtz4jb_2, dtz4jc_2, dtz4jd_2, dtz6_2, row);
                    }
                }
                // GetDataPublic logs and handles its own exceptions, so a failure inside it still
                // leads to true here.
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表7的GetDataJYB方法出错", ex);
                return false;
            }
        }

        /// <summary>
        /// 取得所属级别数据
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool GetDatalevel(System.Data.DataRow row)
        {
            try
            {
                // Same key lookup as in GetDataJYB. isSum false makes Get7_5 request raw columns
                // unless xzhz is set.
                int xuhao = SchXuhao[Schooldif];
                bool isSum = false;
                if (xuhao == -1)
                {
                    Get7_5(row, isSum);
                }
                else if (xuhao != 0 && xuhao != -1)
                {
                    List<string> xuhaolist = new List<string>();
                    xuhaolist.Add(xuhao.ToString());
                    // No aggregation here: each query returns the area's own rows for this xuhao,
                    // and GetDataPublic uses only the first row returned.
                    System.Data.DataTable dtz3j_2 = dalfxb.SelectDataMulLine(var_z3j_2_var, "xuhao,z02,z03,z04,z05,z06,z09", DQDM, xuhaolist);
                    System.Data.DataTable dtz5_2 = dalfxb.SelectDataMulLine(var_z5_2_var, "xuhao, z16, z20,z24, z25", DQDM, xuhaolist);
                    System.Data.DataTable dtz4ja_2 = dalfxb.SelectDataMulLine(var_z4ja_2_var, "xuhao,z02,z05,z06", DQDM, xuhaolist);
                    System.Data.DataTable dtz4jb_2 = dalfxb.SelectDataMulLine(var_z4jb_2_var, "xuhao,z02,z05,z06", DQDM, xuhaolist);
                    System.Data.DataTable dtz4jc_2 = dalfxb.SelectDataMulLine(var_z4jc_2_var, "xuhao,z02,z05,z06,z09", DQDM, xuhaolist);
                    System.Data.DataTable dtz4jd_2 = dalfxb.SelectDataMulLine(var_z4jd_2_var, "xuhao,z02,z05,z06", DQDM, xuhaolist);
                    System.Data.DataTable dtz6_2 = dalfxb.SelectDataMulLine(var_z6_2_var, "xuhao,z01,z05,z10,z20", DQDM, xuhaolist);
                    // This feeds the same GetDataPublic as the summed path, so the raw column
                    // names must match the aliases used there.
                    GetDataPublic(dtz3j_2, dtz5_2, dtz4ja_2, dtz4jb_2, dtz4jc_2, dtz4jd_2, dtz6_2, row);
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表7的GetDatalevel方法出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// Appends sixteen numerator/denominator pairs for one source row number to arg1 and arg2,
        /// in the order of the table's sixteen ratios: four over fin_k20z7, nine over fin_k20z9 and
        /// three over z20. Get7_5 calls it for xuhao 9, 10 and 12 and adds the lists position by
        /// position. For that reason every path appends the same count, and a table with no row
        /// contributes zero pairs in its slots.
        /// </summary>
        private void Getdata(List<double> arg1, List<double> arg2, int xuhao, bool isSum)
        {
            try
            {
                // Same single-element string list form that SelectDataMulLine takes in GetDataJYB.
                List<string> xuhaolist = new List<string>();
                xuhaolist.Add(xuhao.ToString());

                System.Data.DataTable dtz3j_2 = null;
                System.Data.DataTable dtz5_2 = null;
                System.Data.DataTable dtz4ja_2 = null;
                System.Data.DataTable dtz4jb_2 = null;
                System.Data.DataTable dtz4jc_2 = null;
                System.Data.DataTable dtz4jd_2 = null;
                System.Data.DataTable dtz6_2 = null;
                // With xzhz set, summing across DQDM_list happens only for area code "00"; other
                // codes read their own raw rows, and isSum is ignored. Without xzhz, isSum alone
                // chooses between sum() and raw columns over DQDM.
                if (xzhz)
                {
                    if (DQDM == "00")
                    {
                        dtz3j_2 = dalfxb.SelectDataMulLine(var_z3j_2_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z04) as z04,sum(z05) as z05,sum(z06) as z06,sum(z09) as z09", DQDM_list, xuhaolist);
                        dtz5_2 = dalfxb.SelectDataMulLine(var_z5_2_var, "xuhao, sum(z16) as z16, sum(z20) as z20,sum(z24) as z24, sum(z25) as z25", DQDM_list, xuhaolist);
                        dtz4ja_2 = dalfxb.SelectDataMulLine(var_z4ja_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM_list, xuhaolist);
                        dtz4jb_2 = dalfxb.SelectDataMulLine(var_z4jb_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM_list, xuhaolist);
                        dtz4jc_2 = dalfxb.SelectDataMulLine(var_z4jc_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06,sum(z09) as z09", DQDM_list, xuhaolist);
                        dtz4jd_2 = dalfxb.SelectDataMulLine(var_z4jd_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM_list, xuhaolist);
                        dtz6_2 = dalfxb.SelectDataMulLine(var_z6_2_var, "xuhao,sum(z01) as z01,sum(z05) as z05,sum(z10) as z10,sum(z20) as z20", DQDM_list, xuhaolist);
                    }
                    else
                    {
                        dtz3j_2 = dalfxb.SelectDataMulLine(var_z3j_2_var, "xuhao,z02,z03,z04,z05,z06,z09", DQDM, xuhaolist);
                        dtz5_2 = dalfxb.SelectDataMulLine(var_z5_2_var, "xuhao,z16, z20,z24, z25", DQDM, xuhaolist);
                        dtz4ja_2 = dalfxb.SelectDataMulLine(var_z4ja_2_var, "xuhao,z02, z05, z06", DQDM, xuhaolist);
                        dtz4jb_2 = dalfxb.SelectDataMulLine(var_z4jb_2_var, "xuhao, z02, z05, z06", DQDM, xuhaolist);
                        dtz4jc_2 = dalfxb.SelectDataMulLine(var_z4jc_2_var, "xuhao,z02,z05,z06,z09", DQDM, xuhaolist);
                        dtz4jd_2 = dalfxb.SelectDataMulLine(var_z4jd_2_var, "xuhao,z02,z05,z06", DQDM, xuhaolist);
                        dtz6_2 = dalfxb.SelectDataMulLine(var_z6_2_var, "xuhao,z01,z05,z10,z20", DQDM, xuhaolist);
                    }
                }
                else
                {
                    if (isSum)
                    {
                        dtz3j_2 = dalfxb.SelectDataMulLine(var_z3j_2_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z04) as z04,sum(z05) as z05,sum(z06) as z06,sum(z09) as z09", DQDM, xuhaolist);
                        dtz5_2 = dalfxb.SelectDataMulLine(var_z5_2_var, "xuhao, sum(z16) as z16, sum(z20) as z20,sum(z24) as z24, sum(z25) as z25", DQDM, xuhaolist);
                        dtz4ja_2 = dalfxb.SelectDataMulLine(var_z4ja_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM, xuhaolist);
                        dtz4jb_2 = dalfxb.SelectDataMulLine(var_z4jb_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM, xuhaolist);
                        dtz4jc_2 = dalfxb.SelectDataMulLine(var_z4jc_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06,sum(z09) as z09", DQDM, xuhaolist);
                        dtz4jd_2 = dalfxb.SelectDataMulLine(var_z4jd_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM, xuhaolist);
                        dtz6_2 = dalfxb.SelectDataMulLine(var_z6_2_var, "xuhao,sum(z01) as z01,sum(z05) as z05,sum(z10) as z10,sum(z20) as z20", DQDM, xuhaolist);
                    }
                    else
                    {
                        dtz3j_2 = dalfxb.SelectDataMulLine(var_z3j_2_var, "xuhao,z02,z03,z04,z05,z06,z09", DQDM, xuhaolist);
                        dtz5_2 = dalfxb.SelectDataMulLine(var_z5_2_var, "xuhao,z16, z20,z24, z25", DQDM, xuhaolist);
                        dtz4ja_2 = dalfxb.SelectDataMulLine(var_z4ja_2_var, "xuhao,z02, z05, z06", DQDM, xuhaolist);
                        dtz4jb_2 = dalfxb.SelectDataMulLine(var_z4jb_2_var, "xuhao, z02, z05, z06", DQDM, xuhaolist);
                        dtz4jc_2 = dalfxb.SelectDataMulLine(var_z4jc_2_var, "xuhao,z02,z05,z06,z09", DQDM, xuhaolist);
                        dtz4jd_2 = dalfxb.SelectDataMulLine(var_z4jd_2_var, "xuhao,z02,z05,z06", DQDM, xuhaolist);
                        dtz6_2 = dalfxb.SelectDataMulLine(var_z6_2_var, "xuhao,z01,z05,z10,z20", DQDM, xuhaolist);
                    }
                }

                // These are the same working variables as in GetDataPublic. fin_k20z3 to fin_k20z6
                // hold z16, z20, z24 and z25, and fin_k20z7 and fin_k20z9 hold the two weighted
                // bases.
                double fin_k20z2 = 0;
                double fin_k20z1 = 0;
                double fin_k20z3 = 0;
                double fin_k20z4 = 0;
                double fin_k20z5 = 0;
                double fin_k20z6 = 0;
                double fin_k20z7 = 0;
                double fin_k20z8 = 0;
                double fin_k20z9 = 0;

                // Without a z5 row no base can be formed, so the else branch fills all sixteen
                // slots with zero pairs, and this xuhao adds nothing to the pooled result.
                if (dtz5_2 != null && dtz5_2.Rows.Count > 0)
                {
                    // Each value is read as text. An empty string, which is what DBNull gives,
                    // becomes 0; anything else goes through double.Parse, which throws on
                    // non-numeric text and ends in the catch below.
                    fin_k20z4 = dtz5_2.Rows[0]["z20"].ToString().Trim() == "" ? 0 : double.Parse(dtz5_2.Rows[0]["z20"].ToString().Trim());
                    fin_k20z5 = dtz5_2.Rows[0]["z24"].ToString().Trim() == "" ? 0 : double.Parse(dtz5_2.Rows[0]["z24"].ToString().Trim());
                    fin_k20z6 = dtz5_2.Rows[0]["z25"].ToString().Trim() == "" ? 0 : double.Parse(dtz5_2.Rows[0]["z25"].ToString().Trim());

                    fin_k20z3 = dtz5_2.Rows[0]["z16"].ToString().Trim() == "" ? 0 : double.Parse(dtz5_2.Rows[0]["z16"].ToString().Trim());

                    // A weighted mean that gives z16 eight parts and z20 four. For z16 = 120 and
                    // z20 = 60 it is (960 + 240) / 12 = 100.
                    fin_k20z7 = (8 * fin_k20z3 + 4 * fin_k20z4) / 12.0;
                    // The same weighting after removing a third of z24 from z16 and a third of z25
                    // from z20. With the numbers above and z24 = z25 = 30 it is (8 × 110 + 4 × 50)
                    // / 12 = 1080 / 12 = 90.
                    fin_k20z9 = (8 * (fin_k20z3 - fin_k20z5 / 3) + 4 * (fin_k20z4 - fin_k20z6 / 3)) / 12.0;

                    // Slots 1 to 4 pair z02, z03 + z04, z05 + z06 and z09 of the z3j table with
                    // fin_k20z7, matching f01 to f04 of the supplementary layout.
                    if (dtz3j_2 != null && dtz3j_2.Rows.Count > 0)
                    {
                        fin_k20z1 = dtz3j_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz3j_2.Rows[0]["z02"].ToString().Trim());
                        arg1.Add(fin_k20z1);
                        arg2.Add(fin_k20z7);
                        fin_k20z1 = dtz3j_2.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz3j_2.Rows[0]["z03"].ToString().Trim());
                        fin_k20z2 = dtz3j_2.Rows[0]["z04"].ToString().Trim() == "" ? 0 : double.Parse(dtz3j_2.Rows[0]["z04"].ToString().Trim());
                        arg1.Add(fin_k20z1+fin_k20z2);
                        arg2.Add(fin_k20z7);
                        fin_k20z1 = dtz3j_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz3j_2.Rows[0]["z05"].ToString().Trim());
                        fin_k20z2 = dtz3j_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(dtz3j_2.Rows[0]["z06"].ToString().Trim());
                        arg1.Add(fin_k20z1+fin_k20z2);
                        arg2.Add(fin_k20z7);
                        fin_k20z1 = dtz3j_2.Rows[0]["z09"].ToString().Trim() == "" ? 0 : double.Parse(dtz3j_2.Rows[0]["z09"].ToString().Trim());
                        arg1.Add(fin_k20z1);
                        arg2.Add(fin_k20z7);
                    }
                    else
                    {
                        // Four zero pairs keep later slots aligned, and their zero denominators
                        // add nothing to the pooled base.
                        for (int i = 0; i < 4; i++)
                        {
                            arg1.Add(0);
                            arg2.Add(0);
                        }
                    }
                    // Slots 5 to 13 take fin_k20z9 as denominator for the z4ja, z4jb, z4jc and
                    // z4jd tables, with two, two, three and two entries in that order.
                    if (dtz4ja_2 != null && dtz4ja_2.Rows.Count > 0)
                    {
                        fin_k20z1 = dtz4ja_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz4ja_2.Rows[0]["z02"].ToString().Trim());
                        arg1.Add(fin_k20z1);
                        arg2.Add(fin_k20z9);
                        fin_k20z1 = dtz4ja_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz4ja_2.Rows[0]["z05"].ToString().Trim());
                        fin_k20z2 = dtz4ja_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(dtz4ja_2.Rows[0]["z06"].ToString().Trim());
                        arg1.Add(fin_k20z1 + fin_k20z2);
                        arg2.Add(fin_k20z9);
                    }
                    else
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            arg1.Add(0);
                            arg2.Add(0);
                        }
                    }
                    if (dtz4jb_2 != null && dtz4jb_2.Rows.Count > 0)
                    {
                        fin_k20z1 = dtz4jb_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jb_2.Rows[0]["z02"].ToString().Trim());
                        arg1.Add(fin_k20z1);
                        arg2.Add(fin_k20z9);
                        fin_k20z1 = dtz4jb_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jb_2.Rows[0]["z05"].ToString().Trim());
                        fin_k20z2 = dtz4jb_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jb_2.Rows[0]["z06"].ToString().Trim());
                        arg1.Add(fin_k20z1 + fin_k20z2);
                        arg2.Add(fin_k20z9);
                    }
                    else
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            arg1.Add(0);
                            arg2.Add(0);
                        }
                    }
                    // The z4jc block supplies three entries. When it has no row, three zero pairs
                    // fill the gap so the total stays sixteen.
                    if (dtz4jc_2 != null && dtz4jc_2.Rows.Count > 0)
                    {
                        fin_k20z1 = dtz4jc_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jc_2.Rows[0]["z02"].ToString().Trim());
                        arg1.Add(fin_k20z1);
                        arg2.Add(fin_k20z9);
                        fin_k20z2 = dtz4jc_2.Rows[0]["z09"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jc_2.Rows[0]["z09"].ToString().Trim());
                        // The second z4jc entry is z02 minus z09; fin_k20z1 still holds z02 from
                        // the read above.
                        arg1.Add(fin_k20z1 - fin_k20z2);
                        arg2.Add(fin_k20z9);
                        fin_k20z1 = dtz4jc_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jc_2.Rows[0]["z05"].ToString().Trim());
                        fin_k20z2 = dtz4jc_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jc_2.Rows[0]["z06"].ToString().Trim());
                        arg1.Add(fin_k20z1 + fin_k20z2);
                        arg2.Add(fin_k20z9);
                    }
                    else
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            arg1.Add(0);
                            arg2.Add(0);
                        }
                    }
                    if (dtz4jd_2 != null && dtz4jd_2.Rows.Count > 0)
                    {
                        fin_k20z1 = dtz4jd_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jd_2.Rows[0]["z02"].ToString().Trim());
                        arg1.Add(fin_k20z1);
                        arg2.Add(fin_k20z9);
                        fin_k20z1 = dtz4jd_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jd_2.Rows[0]["z05"].ToString().Trim());
                        fin_k20z2 = dtz4jd_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jd_2.Rows[0]["z06"].ToString().Trim());
                        arg1.Add(fin_k20z1 + fin_k20z2);
                        arg2.Add(fin_k20z9);
                    }
                    else
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            arg1.Add(0);
                            arg2.Add(0);
                        }
                    }
                    // Slots 14 to 16 divide by the raw z20 value, not a weighted base: z01 + z05,
                    // z01 alone, and z10 of the z6 table.
                    if (dtz6_2 != null && dtz6_2.Rows.Count > 0)
                    {
                        fin_k20z1 = dtz6_2.Rows[0]["z01"].ToString().Trim() == "" ? 0 : double.Parse(dtz6_2.Rows[0]["z01"].ToString().Trim());
                        fin_k20z8 = dtz6_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz6_2.Rows[0]["z05"].ToString().Trim());
                        arg1.Add(fin_k20z1 + fin_k20z8);
                        arg2.Add(fin_k20z4);
                        fin_k20z1 = dtz6_2.Rows[0]["z01"].ToString().Trim() == "" ? 0 : double.Parse(dtz6_2.Rows[0]["z01"].ToString().Trim());
                        arg1.Add(fin_k20z1);
                        arg2.Add(fin_k20z4);
                        fin_k20z1 = dtz6_2.Rows[0]["z10"].ToString().Trim() == "" ? 0 : double.Parse(dtz6_2.Rows[0]["z10"].ToString().Trim());
                        arg1.Add(fin_k20z1);
                        arg2.Add(fin_k20z4);
                    }
                    else
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            arg1.Add(0);
                            arg2.Add(0);
                        }
                    }
                }
                else
                {
                    // With no z5 row at all, sixteen zero pairs keep the list length the same as
                    // on the normal path.
                    for (int i = 0; i < 16; i++)
                    {
                        arg1.Add(0);
                        arg2.Add(0);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so a failure partway leaves these lists
                // shorter than sixteen. Get7_5's length comparison catches the case where the
                // three calls end with different lengths.
                log.Error("分析表7的Getdata方法出错！", ex);
            }
        }

        /// <summary>
        /// 取得7_5的数据
        /// </summary>
        /// <param name="row"></param>
        /// <param name="isSum"></param>
        /// <returns></returns>
        private bool Get7_5(System.Data.DataRow row, bool isSum)
        {
            try
            {
                // One numerator list and one denominator list per pooled source row (9, 10 and
                // 12). Each Getdata call fills its pair with sixteen entries when it completes.
                List<double> row9_1 = new List<double>();
                List<double> row9_2 = new List<double>();

                List<double> row10_1 = new List<double>();
                List<double> row10_2 = new List<double>();

                List<double> row12_1 = new List<double>();
                List<double> row12_2 = new List<double>();

                //联级
                if (isSum)
                {
                    // Both branches query the same three xuhao values; only the isSum flag passed
                    // to Getdata differs.
                    Getdata(row9_1, row9_2, 9, true);
                    Getdata(row10_1, row10_2, 10, true);
                    Getdata(row12_1, row12_2, 12, true);
                }
                else
                {
                    Getdata(row9_1, row9_2, 9, false);
                    Getdata(row10_1, row10_2, 10, false);
                    Getdata(row12_1, row12_2, 12, false);
                }

                // All six lists must have the same length, normally sixteen. A mismatch, as after
                // an exception inside one Getdata call, returns false without writing any column.
                int count = row9_1.Count;
                if (row9_2.Count != count || row10_1.Count != count || row10_2.Count != count || row12_1.Count != count || row12_2.Count != count)
                {
                    return false;
                }
                string fd = string.Empty;
                // fxbsum is the target column number. The supplementary layout starts at f01 and
                // steps by one; the main layout starts at f02 and steps by three. Sixteen entries
                // therefore end at f16 or at f47 (2 + 15 × 3).
                int fxbsum = 1;
                if (!Fubiao)
                {
                    fxbsum = 2;
                }
                double fin_k20z1 = 0;
                double fin_k20z2 = 0;
                // Each ratio is pooled: the three numerators are added, the three denominators are
                // added, and only then is one divided by the other. For example, numerators 50, 30
                // and 20 over bases 200, 150 and 150 give 100 / 500 = 0.2, not a mean of three
                // separate ratios.
                for (int i = 0; i < count; i++)
                {
                    fin_k20z1 = 0;
                    fin_k20z2 = 0;

                    // The lengths already match, so each list contributes its i-th entry to the
                    // running sums.
                    if (row9_2.Count != 0)
                    {
                        fin_k20z2 += row9_2[i];
                    }
                    if (row10_2.Count != 0)
                    {
                        fin_k20z2 += row10_2[i];
                    }
                    if (row12_2.Count != 0)
                    {
                        fin_k20z2 += row12_2[i];
                    }
                    if (row9_1.Count != 0)
                    {
                        fin_k20z1 += row9_1[i];
                    }
                    if (row10_1.Count != 0)
                    {
                        fin_k20z1 += row10_1[i];
                    }
                    if (row12_1.Count != 0)
                    {
                        fin_k20z1 += row12_1[i];
                    }
                    // D2 pads to two digits, so 1 gives f01 and 47 gives f47.
                    fd = string.Format("f{0:D2}", fxbsum);
                    // A pooled base of zero yields -999999 and no division takes place. Otherwise
                    // the ratio is rounded to two decimals with halves away from zero, so 0.125
                    // becomes 0.13.
                    row[fd] = fin_k20z2 == 0 ? -999999 : Math.Round(fin_k20z1 / fin_k20z2, 2, MidpointRounding.AwayFromZero);
                    // The step uses the same Fubiao field that chose the starting column, so the
                    // layout stays consistent across all sixteen entries.
                    if (!Fubiao)
                    {
                        fxbsum += 3;
                    }
                    else
                    {
                        fxbsum ++;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported as false; columns already written before it
                // stay in the row.
                log.Error("分析表7的Get7_5的方法出错", ex);
                return false;
            }
        }

        /// <summary>
        /// 计算所有的数据
        /// </summary>
        /// <param name="dtz3j_2"></param>
        /// <param name="dtz5_2"></param>
        /// <param name="dtz4ja_2"></param>
        /// <param name="dtz4jb_2"></param>
        /// <param name="dtz4jc_2"></param>
        /// <param name="dtz4jd_2"></param>
        /// <param name="dtz6_2"></param>
        /// <param name="row"></param>
        private void GetDataPublic(DataTable dtz3j_2, DataTable dtz5_2, DataTable dtz4ja_2, DataTable dtz4jb_2, DataTable dtz4jc_2, DataTable dtz4jd_2, DataTable dtz6_2, DataRow row)
        {
            try
            {
                // Writes the sixteen ratios for a row that is not pooled, always reading row 0 of
                // each table. If the z5 table has no row, nothing is written. Otherwise a zero
                // base writes -999999 to its group, and a table with no row either leaves its
                // columns unwritten or writes -999999, depending on the group.
                double fin_k20z1 = 0;
                double fin_k20z2 = 0;
                double fin_k20z3 = 0;
                double fin_k20z4 = 0;
                double fin_k20z5 = 0;
                double fin_k20z6 = 0;
                double fin_k20z7 = 0;
                double fin_k20z8 = 0;
                double fin_k20z9 = 0;

                // The two branches compute the same ratios and differ mainly in target columns:
                // f01 to f16 one after another here, and every third column from f02 to f47 in the
                // else branch.
                if (Fubiao)
                {
                    if (dtz5_2 != null && dtz5_2.Rows.Count > 0)
                    {
                        fin_k20z4 = dtz5_2.Rows[0]["z20"].ToString().Trim() == "" ? 0 : double.Parse(dtz5_2.Rows[0]["z20"].ToString().Trim());
                        fin_k20z5 = dtz5_2.Rows[0]["z24"].ToString().Trim() == "" ? 0 : double.Parse(dtz5_2.Rows[0]["z24"].ToString().Trim());
                        fin_k20z3 = dtz5_2.Rows[0]["z16"].ToString().Trim() == "" ? 0 : double.Parse(dtz5_2.Rows[0]["z16"].ToString().Trim());
                        fin_k20z6 = dtz5_2.Rows[0]["z25"].ToString().Trim() == "" ? 0 : double.Parse(dtz5_2.Rows[0]["z25"].ToString().Trim());

                        // This is the base for f01 to f04. With z16 = 300 and z20 = 150 it is
                        // (2400 + 600) / 12 = 250.
                        fin_k20z7 = (8 * fin_k20z3 + 4 * fin_k20z4) / 12.0;
                        // Here a third of z24 and a third of z25 are removed before weighting. For
                        // example, with z16 = 300, z20 = 150, z24 = 30 and z25 = 15, the result is
                        // 2900 / 12 ≈ 241.67. This is the base for f05 to f13.
                        fin_k20z9 = (8 * (fin_k20z3 - fin_k20z5 / 3) + 4 * (fin_k20z4 - fin_k20z6 / 3)) / 12.0;

                        // A zero base sets all four to -999999. A non-zero base with no z3j row
                        // leaves f01 to f04 unwritten here.
                        if (fin_k20z7 != 0)
                        {
                            if (dtz3j_2 != null && dtz3j_2.Rows.Count > 0)
                            {
                                fin_k20z1 = dtz3j_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz3j_2.Rows[0]["z02"].ToString().Trim());
                                // With the base of 250 above, a z02 of 100 gives 0.4.
                                row["f01"] = Math.Round(fin_k20z1 / fin_k20z7, 2, MidpointRounding.AwayFromZero);
                                fin_k20z1 = dtz3j_2.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz3j_2.Rows[0]["z03"].ToString().Trim());
                                fin_k20z2 = dtz3j_2.Rows[0]["z04"].ToString().Trim() == "" ? 0 : double.Parse(dtz3j_2.Rows[0]["z04"].ToString().Trim());
                                row["f02"] = Math.Round((fin_k20z1 + fin_k20z2) / fin_k20z7, 2, MidpointRounding.AwayFromZero);
                                fin_k20z1 = dtz3j_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz3j_2.Rows[0]["z05"].ToString().Trim());
                                fin_k20z2 = dtz3j_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(dtz3j_2.Rows[0]["z06"].ToString().Trim());
                                row["f03"] = Math.Round((fin_k20z1 + fin_k20z2) / fin_k20z7, 2, MidpointRounding.AwayFromZero);
                                fin_k20z1 = dtz3j_2.Rows[0]["z09"].ToString().Trim() == "" ? 0 : double.Parse(dtz3j_2.Rows[0]["z09"].ToString().Trim());
                                row["f04"] = Math.Round(fin_k20z1 / fin_k20z7, 2, MidpointRounding.AwayFromZero);
                            }
                        }
                        else
                        {
                            row["f01"] = -999999;
                            row["f02"] = -999999;
                            row["f03"] = -999999;
                            row["f04"] = -999999;
                        }

                        // Each of the four z4 tables is checked separately, so a table with no row
                        // leaves only its own columns unwritten.
                        if (fin_k20z9 != 0)
                        {
                            if (dtz4ja_2 != null && dtz4ja_2.Rows.Count > 0)
                            {
                                fin_k20z1 = dtz4ja_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz4ja_2.Rows[0]["z02"].ToString().Trim());
                                row["f05"] = Math.Round(fin_k20z1 / fin_k20z9, 2, MidpointRounding.AwayFromZero);
                                fin_k20z1 = dtz4ja_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz4ja_2.Rows[0]["z05"].ToString().Trim());
                                fin_k20z2 = dtz4ja_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(dtz4ja_2.Rows[0]["z06"].ToString().Trim());
                                row["f06"] = Math.Round((fin_k20z1 + fin_k20z2) / fin_k20z9, 2, MidpointRounding.AwayFromZero);
                            }
                            if (dtz4jb_2 != null && dtz4jb_2.Rows.Count > 0)
                            {
                                fin_k20z1 = dtz4jb_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jb_2.Rows[0]["z02"].ToString().Trim());
                                row["f07"] = Math.Round(fin_k20z1 / fin_k20z9, 2, MidpointRounding.AwayFromZero);
                                fin_k20z1 = dtz4jb_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jb_2.Rows[0]["z05"].ToString().Trim());
                                fin_k20z2 = dtz4jb_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jb_2.Rows[0]["z06"].ToString().Trim());
                                row["f08"] = Math.Round((fin_k20z1 + fin_k20z2) / fin_k20z9, 2, MidpointRounding.AwayFromZero);
                            }
                            if (dtz4jc_2 != null && dtz4jc_2.Rows.Count > 0)
                            {
                                fin_k20z1 = dtz4jc_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jc_2.Rows[0]["z02"].ToString().Trim());
                                row["f09"] = Math.Round(fin_k20z1 / fin_k20z9, 2, MidpointRounding.AwayFromZero);
                                fin_k20z2 = dtz4jc_2.Rows[0]["z09"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jc_2.Rows[0]["z09"].ToString().Trim());
                                // This is z02 minus z09 of the z4jc table; fin_k20z1 still holds
                                // z02 from the line above.
                                row["f10"] = Math.Round((fin_k20z1 - fin_k20z2) / fin_k20z9, 2, MidpointRounding.AwayFromZero);
                                fin_k20z1 = dtz4jc_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jc_2.Rows[0]["z05"].ToString().Trim());
                                fin_k20z2 = dtz4jc_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jc_2.Rows[0]["z06"].ToString().Trim());
                                row["f11"] = Math.Round((fin_k20z1 + fin_k20z2) / fin_k20z9, 2, MidpointRounding.AwayFromZero);
                            }
                            if (dtz4jd_2 != null && dtz4jd_2.Rows.Count > 0)
                            {
                                fin_k20z1 = dtz4jd_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jd_2.Rows[0]["z02"].ToString().Trim());
                                row["f12"] = Math.Round(fin_k20z1 / fin_k20z9, 2, MidpointRounding.AwayFromZero);
                                fin_k20z1 = dtz4jd_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jd_2.Rows[0]["z05"].ToString().Trim());
                                fin_k20z2 = dtz4jd_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jd_2.Rows[0]["z06"].ToString().Trim());
                                row["f13"] = Math.Round((fin_k20z1 + fin_k20z2) / fin_k20z9, 2, MidpointRounding.AwayFromZero);
                            }
                        }
                        else
                        {
                            // With no usable base, all nine z4 columns get the -999999 marker.
                            row["f05"] = -999999;
                            row["f06"] = -999999;
                            row["f07"] = -999999;
                            row["f08"] = -999999;
                            row["f09"] = -999999;
                            row["f10"] = -999999;
                            row["f11"] = -999999;
                            row["f12"] = -999999;
                            row["f13"] = -999999;
                        }
                        // As on the main sheet, f14, f15 and f16 all divide by z20 alone
                        // (fin_k20z4).
                        if (dtz6_2 != null && dtz6_2.Rows.Count > 0)
                        {
                            fin_k20z1 = dtz6_2.Rows[0]["z01"].ToString().Trim() == "" ? 0 : double.Parse(dtz6_2.Rows[0]["z01"].ToString().Trim());
                            fin_k20z8 = dtz6_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz6_2.Rows[0]["z05"].ToString().Trim());
                            // This is z01 plus z05 of the z6 table, over z20. For
                            // example, 40 + 8 over 150 gives 0.32.
                            row["f14"] = fin_k20z4 == 0 ? -999999 : Math.Round((fin_k20z1 + fin_k20z8) / fin_k20z4, 2, MidpointRounding.AwayFromZero);
                            fin_k20z1 = dtz6_2.Rows[0]["z01"].ToString().Trim() == "" ? 0 : double.Parse(dtz6_2.Rows[0]["z01"].ToString().Trim());
                            row["f15"] = fin_k20z4 == 0 ? -999999 : Math.Round(fin_k20z1 / fin_k20z4, 2, MidpointRounding.AwayFromZero);
                            fin_k20z1 = dtz6_2.Rows[0]["z10"].ToString().Trim() == "" ? 0 : double.Parse(dtz6_2.Rows[0]["z10"].ToString().Trim());
                            row["f16"] = fin_k20z4 == 0 ? -999999 : Math.Round(fin_k20z1 / fin_k20z4, 2, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            // A z6 table with no row writes -999999 to f14 to f16 even when z20 is
                            // non-zero.
                            row["f14"] = -999999;
                            row["f15"] = -999999;
                            row["f16"] = -999999;
                        }
                    }
                }
                else
                {
                    // Same reads as the supplementary branch, with the same formulas for fin_k20z7
                    // and fin_k20z9.
                    if (dtz5_2 != null && dtz5_2.Rows.Count > 0)
                    {
                        fin_k20z4 = dtz5_2.Rows[0]["z20"].ToString().Trim() == "" ? 0 : double.Parse(dtz5_2.Rows[0]["z20"].ToString().Trim());
                        fin_k20z5 = dtz5_2.Rows[0]["z24"].ToString().Trim() == "" ? 0 : double.Parse(dtz5_2.Rows[0]["z24"].ToString().Trim());
                        fin_k20z3 = dtz5_2.Rows[0]["z16"].ToString().Trim() == "" ? 0 : double.Parse(dtz5_2.Rows[0]["z16"].ToString().Trim());
                        fin_k20z6 = dtz5_2.Rows[0]["z25"].ToString().Trim() == "" ? 0 : double.Parse(dtz5_2.Rows[0]["z25"].ToString().Trim());

                        // For example, z16 = 90 and z20 = 30 give (720 + 120) / 12 = 70.
                        fin_k20z7 = (8 * fin_k20z3 + 4 * fin_k20z4) / 12.0;
                        fin_k20z9 = (8 * (fin_k20z3 - fin_k20z5 / 3) + 4 * (fin_k20z4 - fin_k20z6 / 3)) / 12.0;

                        // Unlike the supplementary branch, a missing z3j row and a zero base are
                        // handled alike here: both write -999999 to f02, f05, f08 and f11.
                        if (dtz3j_2 != null && dtz3j_2.Rows.Count > 0 && fin_k20z7 != 0)
                        {
                            fin_k20z1 = dtz3j_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz3j_2.Rows[0]["z02"].ToString().Trim());
                            row["f02"] = Math.Round(fin_k20z1 / fin_k20z7, 2, MidpointRounding.AwayFromZero);
                            fin_k20z1 = dtz3j_2.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz3j_2.Rows[0]["z03"].ToString().Trim());
                            fin_k20z2 = dtz3j_2.Rows[0]["z04"].ToString().Trim() == "" ? 0 : double.Parse(dtz3j_2.Rows[0]["z04"].ToString().Trim());
                            row["f05"] = Math.Round((fin_k20z1 + fin_k20z2) / fin_k20z7, 2, MidpointRounding.AwayFromZero);
                            fin_k20z1 = dtz3j_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz3j_2.Rows[0]["z05"].ToString().Trim());
                            fin_k20z2 = dtz3j_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(dtz3j_2.Rows[0]["z06"].ToString().Trim());
                            row["f08"] = Math.Round((fin_k20z1 + fin_k20z2) / fin_k20z7, 2, MidpointRounding.AwayFromZero);
                            fin_k20z1 = dtz3j_2.Rows[0]["z09"].ToString().Trim() == "" ? 0 : double.Parse(dtz3j_2.Rows[0]["z09"].ToString().Trim());
                            row["f11"] = Math.Round(fin_k20z1 / fin_k20z7, 2, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            row["f02"] = -999999;
                            row["f05"] = -999999;
                            row["f08"] = -999999;
                            row["f11"] = -999999;
                        }
                        // A non-zero base with one of the z4 tables empty leaves only that table's
                        // columns unwritten, as in the supplementary branch.
                        if (fin_k20z9 != 0)
                        {
                            if (dtz4ja_2 != null && dtz4ja_2.Rows.Count > 0)
                            {
                                fin_k20z1 = dtz4ja_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz4ja_2.Rows[0]["z02"].ToString().Trim());
                                // Columns advance by three per ratio, from f14 through f17, f20
                                // and onward to f38, continuing the f02, f05, f08, f11 run above.
                                row["f14"] = Math.Round(fin_k20z1 / fin_k20z9, 2, MidpointRounding.AwayFromZero);
                                fin_k20z1 = dtz4ja_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz4ja_2.Rows[0]["z05"].ToString().Trim());
                                fin_k20z2 = dtz4ja_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(dtz4ja_2.Rows[0]["z06"].ToString().Trim());
                                row["f17"] = Math.Round((fin_k20z1 + fin_k20z2) / fin_k20z9, 2, MidpointRounding.AwayFromZero);
                            }
                            if (dtz4jb_2 != null && dtz4jb_2.Rows.Count > 0)
                            {
                                fin_k20z1 = dtz4jb_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jb_2.Rows[0]["z02"].ToString().Trim());
                                row["f20"] = Math.Round(fin_k20z1 / fin_k20z9, 2, MidpointRounding.AwayFromZero);
                                fin_k20z1 = dtz4jb_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jb_2.Rows[0]["z05"].ToString().Trim());
                                fin_k20z2 = dtz4jb_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jb_2.Rows[0]["z06"].ToString().Trim());
                                row["f23"] = Math.Round((fin_k20z1 + fin_k20z2) / fin_k20z9, 2, MidpointRounding.AwayFromZero);
                            }
                            if (dtz4jc_2 != null && dtz4jc_2.Rows.Count > 0)
                            {
                                fin_k20z1 = dtz4jc_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jc_2.Rows[0]["z02"].ToString().Trim());
                                row["f26"] = Math.Round(fin_k20z1 / fin_k20z9, 2, MidpointRounding.AwayFromZero);
                                fin_k20z2 = dtz4jc_2.Rows[0]["z09"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jc_2.Rows[0]["z09"].ToString().Trim());
                                // This is z02 minus z09 again; fin_k20z1 still holds z02 from the
                                // line above.
                                row["f29"] = Math.Round((fin_k20z1 - fin_k20z2) / fin_k20z9, 2, MidpointRounding.AwayFromZero);
                                fin_k20z1 = dtz4jc_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jc_2.Rows[0]["z05"].ToString().Trim());
                                fin_k20z2 = dtz4jc_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jc_2.Rows[0]["z06"].ToString().Trim());
                                row["f32"] = Math.Round((fin_k20z1 + fin_k20z2) / fin_k20z9, 2, MidpointRounding.AwayFromZero);
                            }
                            if (dtz4jd_2 != null && dtz4jd_2.Rows.Count > 0)
                            {
                                fin_k20z1 = dtz4jd_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jd_2.Rows[0]["z02"].ToString().Trim());
                                row["f35"] = Math.Round(fin_k20z1 / fin_k20z9, 2, MidpointRounding.AwayFromZero);
                                fin_k20z1 = dtz4jd_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jd_2.Rows[0]["z05"].ToString().Trim());
                                fin_k20z2 = dtz4jd_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jd_2.Rows[0]["z06"].ToString().Trim());
                                row["f38"] = Math.Round((fin_k20z1 + fin_k20z2) / fin_k20z9, 2, MidpointRounding.AwayFromZero);
                            }
                        }
                        else
                        {
                            // -999999 fills all nine z4 columns when fin_k20z9 is zero.
                            row["f14"] = -999999;
                            row["f17"] = -999999;
                            row["f20"] = -999999;
                            row["f23"] = -999999;
                            row["f26"] = -999999;
                            row["f29"] = -999999;
                            row["f32"] = -999999;
                            row["f35"] = -999999;
                            row["f38"] = -999999;
                        }

                        // z20 itself is the base here, and its zero test is folded into the
                        // condition, so a z6 table with no row or z20 = 0 both give -999999 in
                        // f41, f44 and f47.
                        if (dtz6_2 != null && dtz6_2.Rows.Count > 0 && fin_k20z4 != 0)
                        {
                            fin_k20z1 = dtz6_2.Rows[0]["z01"].ToString().Trim() == "" ? 0 : double.Parse(dtz6_2.Rows[0]["z01"].ToString().Trim());
                            fin_k20z8 = dtz6_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz6_2.Rows[0]["z05"].ToString().Trim());
                            // For example, z01 = 40, z05 = 8 and z20 = 160 give 48 / 160 = 0.3.
                            row["f41"] = Math.Round((fin_k20z1 + fin_k20z8) / fin_k20z4, 2, MidpointRounding.AwayFromZero);
                            fin_k20z1 = dtz6_2.Rows[0]["z01"].ToString().Trim() == "" ? 0 : double.Parse(dtz6_2.Rows[0]["z01"].ToString().Trim());
                            row["f44"] = Math.Round(fin_k20z1 / fin_k20z4, 2, MidpointRounding.AwayFromZero);
                            fin_k20z1 = dtz6_2.Rows[0]["z10"].ToString().Trim() == "" ? 0 : double.Parse(dtz6_2.Rows[0]["z10"].ToString().Trim());
                            row["f47"] = Math.Round(fin_k20z1 / fin_k20z4, 2, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            row["f41"] = -999999;
                            row["f44"] = -999999;
                            row["f47"] = -999999;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and not rethrown: the caller still returns true, and columns written
                // before the failure stay in the row.
                log.Error("分析表7的GetDataPublic方法出错", ex);
            }
        }
    }
}
