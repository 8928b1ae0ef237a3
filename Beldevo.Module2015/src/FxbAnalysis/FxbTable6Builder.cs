/*
 * Builds one single-row DataTable for each key in SchXuhao and stores it in DataSave under
 * Tablename plus "$" plus the key. Each row holds ratios, rounded to two decimals, of counts read
 * from six source tables to base values read from the z5 source, filtered by region and a numeric
 * code. GetFXBData drives the loop and sets the shared Schooldif field before GetFXbDatafbiao
 * fills the row, which dispatches on LevelNumber to GetDataJYB or GetDatalevel. These either query
 * the six tables for the key's code and hand them to GetDataPublic, or, for the key mapped to -1,
 * call Get4_5, which pools three codes through Getdata before dividing. Fubiao picks the column
 * layout and decides whether the base class's last-year and in-table steps run, and exceptions are
 * caught and logged at every level.
 */
using Beldevo.DataAccess;
using Beldevo.DataAccess.Fxbinfor;
using System;
using System.Collections.Generic;
using System.Data;

namespace Beldevo.Module2015.FxbAnalysis
{
    /// <summary>
    /// Works on state inherited from FXBBase: Schooldif is overwritten once per output table, while
    /// Fubiao, LevelNumber, IsAggregate, DQDM, DQDM_list and the var_*_var source names are only
    /// read to choose the layout, branch and query scope.
    /// </summary>
    public class FxbTable6Builder : FXBBase
    {
        /// <summary>
        /// Maps each output-table suffix to the single code used as the filter in every query for
        /// that table. The value -1 marks the one suffix whose row is pooled from codes 9, 10 and
        /// 12 by Get4_5, and a value of 0 would skip all queries and leave the row with only its
        /// key columns.
        /// </summary>
        private Dictionary<string, int> SchXuhao;

        /// <summary>
        /// All arguments go straight to the base constructor. The schooldif passed here does not
        /// survive a GetFXBData run, because that method overwrites Schooldif with each dictionary
        /// key in turn.
        /// </summary>
        public FxbTable6Builder(string dqdm, string dqmc, int levelnumber, int num, int numlastyear,
            string tablenamelastyear, string tablename, string schooldif, bool fubiao)
            : base(dqdm, dqmc, levelnumber, num, numlastyear, tablenamelastyear, tablename, schooldif, fubiao)
        {
            SchXuhao = new Dictionary<string, int>();
            // Each value is later turned into a one-element string list, so "6_1" queries the
            // sources filtered by "3" only.
            SchXuhao.Add("6_1", 3);
            SchXuhao.Add("6_2", 4);
            SchXuhao.Add("6_3", 5);
            SchXuhao.Add("6_4", 8);
            // The -1 sentinel sends this key down the Get4_5 path in both GetDataJYB and
            // GetDatalevel instead of the direct query path.
            SchXuhao.Add("6_5", -1);
            SchXuhao.Add("6_6", 10);
            SchXuhao.Add("6_7", 16);
            SchXuhao.Add("6_8", 17);
            SchXuhao.Add("6_9", 18);
            SchXuhao.Add("6_10", 19);
            SchXuhao.Add("6_11", 22);
            SchXuhao.Add("6_12", 23);
            SchXuhao.Add("6_13", 28);
            SchXuhao.Add("6_14", 29);
        }

        /// <summary>
        /// Produces all fourteen tables in one pass and returns false on the first row that fails.
        /// Tables added before the failure stay in DataSave, so a false result can leave a partial
        /// set behind.
        /// </summary>
        public override bool GetFXBData()
        {
            DataTable fxbdt;
            try
            {
                // Tables are built and added in the order the dictionary enumerates its keys.
                foreach (string k in SchXuhao.Keys)
                {
                    // The helpers read Schooldif instead of taking a parameter, so it must be set
                    // before GetFXbDatafbiao is called. They also use it to look up the code in
                    // SchXuhao and to fill the schooldif column.
                    Schooldif = k.ToString();
                    fxbdt = null;
                    // CreateTable hands back a fresh table through the out parameter, so the null
                    // assignment above only clears the previous iteration's reference.
                    CreateTable(Tablename + "$" + Schooldif, Num, out fxbdt);
                    // Both branches make the same call and differ only in the flag, which always
                    // equals Fubiao.
                    if (Fubiao)
                    {
                        if (!GetFXbDatafbiao(ref fxbdt, true))
                        {
                            // Stops the whole loop. The table for this key is not added to
                            // DataSave.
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
                    // The key combines Tablename with the suffix, for example Tablename + "$6_3".
                    DataSave.Add(Tablename + "$" + Schooldif, fxbdt);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by DataSave.Add or CreateTable, ends the
                // loop and is turned into a false result.
                log.Error("分析表6的GetFXBData出错", ex);
                return false;
            }
        }

        /// <summary>
        /// Builds and appends exactly one row to fxbdt. A false result from the level-specific
        /// filler aborts before the row is added, so a failed key never leaves a half-filled row in
        /// the table.
        /// </summary>
        private bool GetFXbDatafbiao(ref DataTable fxbdt, bool isFubiao)
        {
            try
            {
                DataRow row1;
                // The row takes its schema from fxbdt, so every column name written later must
                // already exist in the table CreateTable created.
                row1 = fxbdt.NewRow();
                row1["dqdm"] = DQDM;
                row1["levelnum"] = LevelNumber;
                row1["schooldif"] = Schooldif;
                // Last-year values are loaded before the current ratios are written, and only for
                // the main table. The Fubiao variant skips this step and the in-table step below.
                if (!isFubiao)
                {
                    GetDataFromLastYear(row1);
                }
                // Only LevelNumber -1, 0, 1 and 2 fill ratio columns. Any other level leaves the
                // row with its key columns and whatever the remaining base-class steps add.
                switch (LevelNumber)
                {
                    case -1:
                        // GetDataJYB returns false only when the data-access object cannot be
                        // resolved or an exception escapes it. Failures inside GetDataPublic and
                        // Get4_5 are logged there and do not reach this point.
                        if (!GetDataJYB(row1))
                        {
                            return false;
                        }
                        break;
                    case 0:
                    case 1:
                    case 2:
                        // Same contract as GetDataJYB, but with per-region raw columns when
                        // IsAggregate is false.
                        if (!GetDatalevel(row1))
                        {
                            return false;
                        }
                        break;
                }
                if (!isFubiao)
                {
                    // Runs after the ratio columns are set, so whatever it reads from or writes to
                    // the row sees the current-year values.
                    GetDataInTable(row1);
                }
                // Called for both variants as the last step before the row is appended.
                CompleteRow(row1, Num);
                fxbdt.Rows.Add(row1);
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表6的GetFXbDatafbiao出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// Ratio filler for LevelNumber -1. Here every query sums its columns even when IsAggregate
        /// is false, and the composite key is pooled with isSum true.
        /// </summary>
        private bool GetDataJYB(DataRow row)
        {
            try
            {
                // An unknown Schooldif throws KeyNotFoundException, which the catch below turns
                // into false.
                int xuhao = SchXuhao[Schooldif];
                // This flag reaches Getdata through Get4_5 and makes the non-aggregate queries use
                // sum() for this level.
                bool isSum = true;
                if (xuhao == -1)
                {                  
                    // The bool from Get4_5 is ignored. Even when the three pooled lists differ in
                    // length and nothing is written, this method still returns true.
                    Get4_5(row, isSum);                   
                }
                else if (xuhao != 0)
                {
                    List<string> sch = new List<string>();
                    sch.Add(xuhao.ToString());
                    // The data-access implementation is resolved on each call. A null result is
                    // the only failure this method reports without an exception.
                    IDALFxb dal = DALResolver.Instance.Resolve<IDALFxb>();
                    if (dal == null)
                    {
                        return false;
                    }
                    // IsAggregate switches the region filter from the single DQDM to the DQDM_list
                    // collection. Both branches then feed identical column sets to GetDataPublic.
                    if (IsAggregate == true)
                    {
                        // Each source is queried for only the columns GetDataPublic later reads,
                        // aliased back to their plain names so the same column lookups work for
                        // summed and unsummed results.
                        DataTable dtz3j_2 = dal.SelectDataMulLine(this.var_z3j_2_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z04) as z04,sum(z05) as z05,sum(z06) as z06,sum(z09) as z09", DQDM_list, sch);
                        DataTable dtz5_2 = dal.SelectDataMulLine(this.var_z5_2_var, "xuhao, sum(z16) as z16, sum(z19) as z19, sum(z20) as z20", DQDM_list, sch);
                        DataTable dtz4ja_2 = dal.SelectDataMulLine(this.var_z4ja_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM_list, sch);
                        DataTable dtz4jb_2 = dal.SelectDataMulLine(this.var_z4jb_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM_list, sch);
                        DataTable dtz4jc_2 = dal.SelectDataMulLine(this.var_z4jc_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM_list, sch);
                        DataTable dtz6_2 = dal.SelectDataMulLine(this.var_z6_2_var, "xuhao,sum(z01) as z01,sum(z08) as z08", DQDM_list, sch);
                        // GetDataPublic swallows its own exceptions, so a parse error in any
                        // source table shows up only in the log, not in this method's result.
                        GetDataPublic(dtz3j_2, dtz5_2, dtz4ja_2, dtz4jb_2, dtz4jc_2, dtz6_2, row);
                    }
                    else
                    {
                        DataTable dtz3j_2 = dal.SelectDataMulLine(this.var_z3j_2_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z04) as z04,sum(z05) as z05,sum(z06) as z06,sum(z09) as z09", DQDM, sch);
                        DataTable dtz5_2 = dal.SelectDataMulLine(this.var_z5_2_var, "xuhao, sum(z16) as z16, sum(z19) as z19, sum(z20) as z20", DQDM, sch);
                        DataTable dtz4ja_2 = dal.SelectDataMulLine(this.var_z4ja_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM, sch);
                        DataTable dtz4jb_2 = dal.SelectDataMulLine(this.var_z4jb_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM, sch);
                        DataTable dtz4jc_2 = dal.SelectDataMulLine(this.var_z4jc_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM, sch);
                        DataTable dtz6_2 = dal.SelectDataMulLine(this.var_z6_2_var, "xuhao,sum(z01) as z01,sum(z08) as z08", DQDM, sch);
                        GetDataPublic(dtz3j_2, dtz5_2, dtz4ja_2, dtz4jb_2, dtz4jc_2, dtz6_2, row);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表6的GetDataJYB方法出错", ex);
                return false;
            }
        }
        
        /// <summary>
        /// Ratio filler for LevelNumbers 0, 1 and 2. It differs from GetDataJYB only in the
        /// non-aggregate branch, which selects raw columns for the single region, and in passing
        /// isSum false to Get4_5.
        /// </summary>
        private bool GetDatalevel(DataRow row)
        {
            try
            {
                int xuhao = SchXuhao[Schooldif];
                // With IsAggregate false, this flag makes Getdata select unsummed columns for the
                // pooled key as well.
                bool isSum = false;
                if (xuhao == -1)
                {              
                    // The result of Get4_5 is ignored here too, so a length mismatch in the pooled
                    // lists still yields true.
                    Get4_5(row, isSum);                  
                }
                else if (xuhao != 0)
                {
                    IDALFxb dal = DALResolver.Instance.Resolve<IDALFxb>();
                    if (dal == null)
                    {
                        return false;
                    }
                    // The code becomes a one-element list of strings, the same filter shape used
                    // in the aggregate branch.
                    List<string> sch = new List<string>();
                    sch.Add(xuhao.ToString());
                    if (IsAggregate == true)
                    {
                        DataTable dtz3j_2 = dal.SelectDataMulLine(this.var_z3j_2_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z04) as z04,sum(z05) as z05,sum(z06) as z06,sum(z09) as z09", DQDM_list, sch);
                        DataTable dtz5_2 = dal.SelectDataMulLine(this.var_z5_2_var, "xuhao, sum(z16) as z16, sum(z19) as z19, sum(z20) as z20", DQDM_list, sch);
                        DataTable dtz4ja_2 = dal.SelectDataMulLine(this.var_z4ja_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM_list, sch);
                        DataTable dtz4jb_2 = dal.SelectDataMulLine(this.var_z4jb_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM_list, sch);
                        DataTable dtz4jc_2 = dal.SelectDataMulLine(this.var_z4jc_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM_list, sch);
                        DataTable dtz6_2 = dal.SelectDataMulLine(this.var_z6_2_var, "xuhao,sum(z01) as z01,sum(z08) as z08", DQDM_list, sch);
                        GetDataPublic(dtz3j_2, dtz5_2, dtz4ja_2, dtz4jb_2, dtz4jc_2, dtz6_2, row);
                    }
                    else
                    {
                        // Without sum() a source may return several rows, and GetDataPublic reads
                        // only Rows[0] of each table.
                        DataTable dtz3j_2 = dal.SelectDataMulLine(this.var_z3j_2_var, "xuhao,z02,z03,z04,z05,z06,z09", DQDM, sch);
                        DataTable dtz5_2 = dal.SelectDataMulLine(this.var_z5_2_var, "xuhao, z16, z19, z20", DQDM, sch);
                        DataTable dtz4ja_2 = dal.SelectDataMulLine(this.var_z4ja_2_var, "xuhao,z02,z05,z06", DQDM, sch);
                        DataTable dtz4jb_2 = dal.SelectDataMulLine(this.var_z4jb_2_var, "xuhao,z02,z05,z06", DQDM, sch);
                        DataTable dtz4jc_2 = dal.SelectDataMulLine(this.var_z4jc_2_var, "xuhao,z02,z05,z06", DQDM, sch);
                        DataTable dtz6_2 = dal.SelectDataMulLine(this.var_z6_2_var, "xuhao,z01,z08", DQDM, sch);
                        GetDataPublic(dtz3j_2, dtz5_2, dtz4ja_2, dtz4jb_2, dtz4jc_2, dtz6_2, row);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表6的GetDatalevel方法出错！", ex);
                return false;
            }
        }

        /// <summary>
        /// Appends twelve numerator and denominator pairs for one code, to list1 and list2
        /// respectively. The positions follow GetDataPublic's column order: four from the z3j
        /// source over z19, six from the three z4j sources over z19 minus z20/3, and two from the
        /// z6 source over z16. Every early exit except a null data-access object and an exception
        /// still adds exactly twelve entries to each list.
        /// </summary>
        private void Getdata(List<double> list1, List<double> list2, int xuhao, bool isSum)
        {
            try
            {
                List<string> sch = new List<string>();
                sch.Add(xuhao.ToString());
                IDALFxb dal = DALResolver.Instance.Resolve<IDALFxb>();
                if (dal == null)
                {
                    // Returning here leaves both lists empty. Get4_5 then sees a length mismatch
                    // unless all three codes fail the same way.
                    return;
                }
                DataTable dtz3j_2 = null;
                DataTable dtz5_2 = null;
                DataTable dtz4ja_2 = null;
                DataTable dtz4jb_2 = null;
                DataTable dtz4jc_2 = null;
                DataTable dtz6_2 = null;
                // IsAggregate takes precedence over isSum. Summing across DQDM_list ignores isSum,
                // and isSum only matters for the single-region queries.
                if (IsAggregate == true)
                {
                    dtz3j_2 = dal.SelectDataMulLine(this.var_z3j_2_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z04) as z04,sum(z05) as z05,sum(z06) as z06,sum(z09) as z09", DQDM_list, sch);
                    dtz5_2 = dal.SelectDataMulLine(this.var_z5_2_var, "xuhao, sum(z16) as z16, sum(z19) as z19, sum(z20) as z20", DQDM_list, sch);
                    dtz4ja_2 = dal.SelectDataMulLine(this.var_z4ja_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM_list, sch);
                    dtz4jb_2 = dal.SelectDataMulLine(this.var_z4jb_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM_list, sch);
                    dtz4jc_2 = dal.SelectDataMulLine(this.var_z4jc_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM_list, sch);
                    dtz6_2 = dal.SelectDataMulLine(this.var_z6_2_var, "xuhao,sum(z01) as z01,sum(z08) as z08", DQDM_list, sch);
                }
                else if (isSum)
                {
                    dtz3j_2 = dal.SelectDataMulLine(this.var_z3j_2_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z04) as z04,sum(z05) as z05,sum(z06) as z06,sum(z09) as z09", DQDM, sch);
                    dtz5_2 = dal.SelectDataMulLine(this.var_z5_2_var, "xuhao, sum(z16) as z16, sum(z19) as z19, sum(z20) as z20", DQDM, sch);
                    dtz4ja_2 = dal.SelectDataMulLine(this.var_z4ja_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM, sch);
                    dtz4jb_2 = dal.SelectDataMulLine(this.var_z4jb_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM, sch);
                    dtz4jc_2 = dal.SelectDataMulLine(this.var_z4jc_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", DQDM, sch);
                    dtz6_2 = dal.SelectDataMulLine(this.var_z6_2_var, "xuhao,sum(z01) as z01,sum(z08) as z08", DQDM, sch);
                }
                else
                {
                    dtz3j_2 = dal.SelectDataMulLine(this.var_z3j_2_var, "xuhao,z02,z03,z04,z05,z06,z09", DQDM, sch);
                    dtz5_2 = dal.SelectDataMulLine(this.var_z5_2_var, "xuhao,z16, z19, z20", DQDM, sch);
                    dtz4ja_2 = dal.SelectDataMulLine(this.var_z4ja_2_var, "xuhao,z02, z05, z06", DQDM, sch);
                    dtz4jb_2 = dal.SelectDataMulLine(this.var_z4jb_2_var, "xuhao, z02, z05, z06", DQDM, sch);
                    dtz4jc_2 = dal.SelectDataMulLine(this.var_z4jc_2_var, "xuhao,z02,z05,z06", DQDM, sch);
                    dtz6_2 = dal.SelectDataMulLine(this.var_z6_2_var, "xuhao,z01,z08", DQDM, sch);                
                }
                // These locals are reused for successive columns. Each value is reassigned before
                // it is added, so nothing carries over between positions.
                double z02 = 0.0;
                double kcs = 0.0;
                double d1 = 0.0;
                double z16 = 0.0;
                double z20 = 0.0;
                // The z5 source supplies every denominator. Without its first row, all twelve
                // positions fall back to zero pairs in the else branch at the end.
                if (dtz5_2 != null && dtz5_2.Rows.Count > 0)
                {                   
                    // Blank text counts as zero, and a database null also lands here because
                    // DBNull's ToString is empty. Any other non-numeric text throws from
                    // Double.Parse in the current culture and ends in the catch below.
                    z20 = dtz5_2.Rows[0]["z20"].ToString().Trim() == "" ? 0 : Double.Parse(dtz5_2.Rows[0]["z20"].ToString().Trim());
                    // z19 is the denominator for the first four positions and, reduced by z20/3,
                    // for the next six.
                    kcs = dtz5_2.Rows[0]["z19"].ToString().Trim() == "" ? 0 : Double.Parse(dtz5_2.Rows[0]["z19"].ToString().Trim());
                    z16 = dtz5_2.Rows[0]["z16"].ToString().Trim() == "" ? 0 : Double.Parse(dtz5_2.Rows[0]["z16"].ToString().Trim());
                    #region 第一列和第二列数据
                    if (dtz3j_2 != null && dtz3j_2.Rows.Count > 0)
                    {                       
                        z02 = dtz3j_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : Double.Parse(dtz3j_2.Rows[0]["z02"].ToString().Trim());
                        // Position 1 is z02 over z19.
                        list1.Add(z02);
                        list2.Add(kcs);
                        z02 = dtz3j_2.Rows[0]["z03"].ToString().Trim() == "" ? 0 : Double.Parse(dtz3j_2.Rows[0]["z03"].ToString().Trim());
                        d1 = dtz3j_2.Rows[0]["z04"].ToString().Trim() == "" ? 0 : Double.Parse(dtz3j_2.Rows[0]["z04"].ToString().Trim());
                        // Positions 2 and 3 add two source columns before pairing with the same
                        // denominator, for example z03 = 4 and z04 = 6 give a numerator of 10.
                        list1.Add(z02 + d1);
                        list2.Add(kcs);                       
                        z02 = dtz3j_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : Double.Parse(dtz3j_2.Rows[0]["z05"].ToString().Trim());
                        d1 = dtz3j_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : Double.Parse(dtz3j_2.Rows[0]["z06"].ToString().Trim());
                        list1.Add(z02 + d1);
                        list2.Add(kcs);                       
                        z02 = dtz3j_2.Rows[0]["z09"].ToString().Trim() == "" ? 0 : Double.Parse(dtz3j_2.Rows[0]["z09"].ToString().Trim());
                        list1.Add(z02);
                        list2.Add(kcs);
                    }
                    else
                    {
                        // Zero pairs keep the later positions aligned when the source is empty,
                        // and they add nothing to the pooled sums in Get4_5.
                        for (int i = 0; i < 4; i++)
                        {
                            list1.Add(0);
                            list2.Add(0);
                        }
                    }
                    #endregion

                    #region 第三列和第四列数据
                    if (dtz4ja_2 != null && dtz4ja_2.Rows.Count > 0)
                    {
                        z02 = dtz4ja_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : Double.Parse(dtz4ja_2.Rows[0]["z02"].ToString().Trim());
                        // The adjusted base subtracts a third of z20, for example z19 = 120 and
                        // z20 = 30 give 110. The same value is used for all six z4j positions.
                        double ks = kcs - (z20 / 3.0);
                        list1.Add(z02);
                        list2.Add(ks);
                        double d01 = dtz4ja_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : Double.Parse(dtz4ja_2.Rows[0]["z05"].ToString().Trim());
                        double d02 = dtz4ja_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : Double.Parse(dtz4ja_2.Rows[0]["z06"].ToString().Trim());
                        list1.Add(d01 + d02);
                        list2.Add(ks);                      
                    }
                    else
                    {
                        // Keeps the ja positions (5 and 6) occupied so the jb and jc pairs still
                        // land at 7–8 and 9–10.
                        for (int i = 0; i < 2; i++)
                        {
                            list1.Add(0);
                            list2.Add(0);
                        }
                    }

                    // The jb source fills positions 7 and 8 with the same pattern as ja.
                    if (dtz4jb_2 != null && dtz4jb_2.Rows.Count > 0)
                    {
                        z02 = dtz4jb_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : Double.Parse(dtz4jb_2.Rows[0]["z02"].ToString().Trim());
                        double ks = kcs - (z20 / 3.0);
                        list1.Add(z02);
                        list2.Add(ks);
                        z02 = dtz4jb_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : Double.Parse(dtz4jb_2.Rows[0]["z05"].ToString().Trim());
                        d1 = dtz4jb_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : Double.Parse(dtz4jb_2.Rows[0]["z06"].ToString().Trim());
                        list1.Add(z02 + d1);
                        list2.Add(ks);                    
                    }
                    else
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            list1.Add(0);
                            list2.Add(0);
                        }
                    }
                    // The jc source fills positions 9 and 10.
                    if (dtz4jc_2 != null && dtz4jc_2.Rows.Count > 0)
                    {
                        z02 = dtz4jc_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jc_2.Rows[0]["z02"].ToString().Trim());
                        double ks = kcs - (z20 / 3.0);
                        list1.Add(z02);
                        list2.Add(ks);
                        double zz01 = dtz4jc_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jc_2.Rows[0]["z05"].ToString().Trim());
                        double zz02 = dtz4jc_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jc_2.Rows[0]["z06"].ToString().Trim());
                        list1.Add(zz01 + zz02);
                        list2.Add(ks);                       
                    }
                    else
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            list1.Add(0);
                            list2.Add(0);
                        }
                    }
                    #endregion

                    #region 第五列和第六列数据
                    // Positions 11 and 12 divide z01 and z08 by z16 instead of z19.
                    if (dtz6_2 != null && dtz6_2.Rows.Count > 0)
                    {                       
                        double z01 = dtz6_2.Rows[0]["z01"].ToString().Trim() == "" ? 0 : double.Parse(dtz6_2.Rows[0]["z01"].ToString().Trim());
                        double z08 = dtz6_2.Rows[0]["z08"].ToString().Trim() == "" ? 0 : double.Parse(dtz6_2.Rows[0]["z08"].ToString().Trim());
                        list1.Add(z01);
                        list2.Add(z16);
                        list1.Add(z08);
                        list2.Add(z16);
                    }
                    else
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            list1.Add(0);
                            list2.Add(0);
                        }
                    }
                    #endregion
                }
                else
                {
                    // Without a z5 row, all twelve positions become zero pairs, so this code
                    // contributes nothing to either side of the pooled ratio.
                    for (int i = 0; i < 12; i++)
                    {
                        list1.Add(0);
                        list2.Add(0);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception can leave the lists shorter than twelve. Get4_5's length check then
                // rejects the whole pooled row instead of dividing misaligned positions.
                log.Error("分析表6的Getdata方法出错！", ex);
            }
        }
        
        /// <summary>
        /// Fills the row for the -1 key by pooling codes 9, 10 and 12. For each of the twelve
        /// positions it divides the sum of the three numerators by the sum of the three
        /// denominators. Because it divides the summed totals, a code with a large base carries
        /// more weight than a plain average of three ratios would give it.
        /// </summary>
        private bool Get4_5(DataRow row, bool isSum)
        {
            try
            {
                List<double> list1 = new List<double>();
                List<double> list2 = new List<double>();
                List<double> list3 = new List<double>();
                List<double> list4 = new List<double>();
                List<double> list5 = new List<double>();
                List<double> list6 = new List<double>();
                // isSum is forwarded unchanged, so the two calls differ only in this flag.
                if (isSum)
                {
                    // Each code gets its own pair of lists, so list1, list3 and list5 hold
                    // numerators and list2, list4 and list6 hold denominators at matching
                    // positions.
                    Getdata(list1, list2,9, true);
                    Getdata(list3, list4,10, true);
                    Getdata(list5, list6,12, true);
                }
                else
                {
                    Getdata(list1, list2,9, false);
                    Getdata(list3, list4,10, false);
                    Getdata(list5, list6,12, false);
                }
                // Normally all six lists hold twelve entries. A mismatch, for example one code
                // hitting an exception, returns false with no f columns written.
                int length = list1.Count;
                if (list2.Count != length
                    || list3.Count != length
                    || list4.Count != length
                    || list5.Count != length
                    || list6.Count != length)
                {
                    return false;
                }
                string headerText = string.Empty;
                // This counter is the target column number, not a code from SchXuhao. It starts at
                // 1 for the Fubiao layout and 2 for the main layout.
                int xuhao = 1;
                if (!Fubiao)
                {
                    xuhao = 2;
                }
                // Every list has the same count here, so the Count checks below pass whenever the
                // loop body runs.
                for (int i = 0; i < length; i++)
                {
                    double d1 = 0;
                    double d2 = 0;
                    if (list2.Count != 0)
                    {
                        d2 += list2[i];
                    }
                    if (list4.Count != 0)
                    {
                        d2 += list4[i];
                    }
                    if (list6.Count != 0)
                    {
                        d2 += list6[i];
                    }
                    if (list1.Count != 0)
                    {
                        d1 += list1[i];
                    }
                    if (list3.Count != 0)
                    {
                        d1 += list3[i];
                    }
                    if (list5.Count != 0)
                    {
                        d1 += list5[i];
                    }
                    // Ratio of sums, for example numerators 30, 20 and 10 over bases 10, 5 and 5
                    // give 60 / 20 = 3.00, where averaging the three ratios would give 2.67.
                    if (d2 != 0)
                    {
                        // Pads to two digits, so 5 becomes "f05" and 11 becomes "f11", matching
                        // the column names GetDataPublic writes.
                        if (xuhao < 10)
                        {
                            headerText = "f0" + xuhao;
                        }
                        else
                        {
                            headerText = "f" + xuhao;
                        }
                        // Math.Round rounds midpoints to even by default, so 0.125 is stored as
                        // 0.12.
                        row[headerText] = Math.Round(d1 / d2, 2);
                    }
                    else
                    {
                        if (xuhao < 10)
                        {
                            headerText = "f0" + xuhao;
                        }
                        else
                        {
                            headerText = "f" + xuhao;
                        }
                        // A zero pooled base is written as 0 rather than left empty.
                        row[headerText] = 0;
                    }
                    // The main layout steps by three, giving f02, f05, … f35 over twelve positions
                    // (2 + 3 × 11 = 35). The Fubiao layout steps by one, giving f01 through f12.
                    if (!Fubiao)
                    {
                        xuhao = xuhao + 3;
                    }
                    else
                    {
                        xuhao++;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表6的Get4_5的方法出错", ex);
                return false;
            }
        }

        /// <summary>
        /// Writes up to twelve rounded ratios into the row from the first row of each source table,
        /// using f01–f12 when Fubiao is set and every third column from f02 to f35 otherwise. Each
        /// group writes zeros when its base is zero. When the base is nonzero but its numerator
        /// source is empty, the group's columns are left untouched. Exceptions are only logged, so
        /// columns written before a failure stay set.
        /// </summary>
        public void GetDataPublic(DataTable dtz3j_2, DataTable dtz5_2, DataTable dtz4ja_2, DataTable dtz4jb_2, DataTable dtz4jc_2, DataTable dtz6_2, DataRow row)
        {
            try
            {
                double d1 = 0;
                double d2 = 0;
                double d3 = 0;
                double d5 = 0;
                double d4 = 0;
                // The two branches are identical apart from the column names: Fubiao packs the
                // twelve values into consecutive columns.
                if (Fubiao)
                {
                    // If the z5 source is empty, nothing is written at all, not even zeros,
                    // because every base comes from it.
                    if (dtz5_2 != null && dtz5_2.Rows.Count > 0)
                    {                        
                        // d4 holds z20, d2 holds z19 as the base for the first group, and d5 holds
                        // z16 as the base for the last group.
                        d4 = dtz5_2.Rows[0]["z20"].ToString().Trim() == "" ? 0 : Double.Parse(dtz5_2.Rows[0]["z20"].ToString().Trim());
                        d2 = dtz5_2.Rows[0]["z19"].ToString().Trim() == "" ? 0 : Double.Parse(dtz5_2.Rows[0]["z19"].ToString().Trim());
                        d5 = dtz5_2.Rows[0]["z16"].ToString().Trim() == "" ? 0 : Double.Parse(dtz5_2.Rows[0]["z16"].ToString().Trim());
                        // Only an exact zero counts as a missing base. The zero branch writes all
                        // four columns even if the numerator source has rows.
                        if (d2 != 0)
                        {
                            if (dtz3j_2 != null && dtz3j_2.Rows.Count > 0)
                            {                              
                                d1 = dtz3j_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : Double.Parse(dtz3j_2.Rows[0]["z02"].ToString().Trim());
                                // Same layout as Getdata's first position, for example z02 = 250
                                // over z19 = 100 gives 2.50.
                                row["f01"] = Math.Round(d1 / d2, 2);                              
                                d1 = dtz3j_2.Rows[0]["z03"].ToString().Trim() == "" ? 0 : Double.Parse(dtz3j_2.Rows[0]["z03"].ToString().Trim());
                                d3 = dtz3j_2.Rows[0]["z04"].ToString().Trim() == "" ? 0 : Double.Parse(dtz3j_2.Rows[0]["z04"].ToString().Trim());
                                // z03 and z04 are added before dividing, for example (40 + 60) /
                                // 100 = 1.00.
                                row["f02"] = Math.Round((d1 + d3) / d2, 2);                              
                                d1 = dtz3j_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : Double.Parse(dtz3j_2.Rows[0]["z05"].ToString().Trim());                            
                                d3 = dtz3j_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : Double.Parse(dtz3j_2.Rows[0]["z06"].ToString().Trim());
                                row["f03"] = Math.Round((d1 + d3) / d2, 2);
                                d1 = dtz3j_2.Rows[0]["z09"].ToString().Trim() == "" ? 0 : Double.Parse(dtz3j_2.Rows[0]["z09"].ToString().Trim());                             
                                row["f04"] = Math.Round(d1 / d2, 2);
                            }
                        }
                        else
                        {
                            row["f01"] = 0;
                            row["f02"] = 0;
                            row["f03"] = 0;
                            row["f04"] = 0;
                        }

                        // Adjusted base for the three z4j sources, for example z19 = 120 and z20 =
                        // 30 give 120 − 10 = 110, so z02 = 220 becomes 2.00.
                        double d6 = d2 - (d4 / 3.0);
                        if (d6 != 0)
                        {
                            #region 跳转4
                            // Each of ja, jb and jc is checked on its own, so one empty source
                            // leaves only its two columns unwritten.
                            if (dtz4ja_2 != null && dtz4ja_2.Rows.Count > 0)
                            {
                                d1 = dtz4ja_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : Double.Parse(dtz4ja_2.Rows[0]["z02"].ToString().Trim());
                                row["f05"] = Math.Round(d1 / d6, 2);
                                double d01 = dtz4ja_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : Double.Parse(dtz4ja_2.Rows[0]["z05"].ToString().Trim());
                                double d02 = dtz4ja_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : Double.Parse(dtz4ja_2.Rows[0]["z06"].ToString().Trim());
                                row["f06"] = Math.Round((d01 + d02) / d6, 2);
                            }

                            if (dtz4jb_2 != null && dtz4jb_2.Rows.Count > 0)
                            {
                                d1 = dtz4jb_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : Double.Parse(dtz4jb_2.Rows[0]["z02"].ToString().Trim());
                                row["f07"] = Math.Round(d1 / d6, 2);                           
                                d1 = dtz4jb_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : Double.Parse(dtz4jb_2.Rows[0]["z05"].ToString().Trim());                             
                                d3 = dtz4jb_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : Double.Parse(dtz4jb_2.Rows[0]["z06"].ToString().Trim());
                                row["f08"] = Math.Round((d1 + d3) / d6, 2);
                            }

                            if (dtz4jc_2 != null && dtz4jc_2.Rows.Count > 0)
                            {
                                d1 = dtz4jc_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : Double.Parse(dtz4jc_2.Rows[0]["z02"].ToString().Trim());
                              
                                row["f09"] = Math.Round(d1 / d6, 2);                           
                                d1 = dtz4jc_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : Double.Parse(dtz4jc_2.Rows[0]["z05"].ToString().Trim());                               
                                d3 = dtz4jc_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : Double.Parse(dtz4jc_2.Rows[0]["z06"].ToString().Trim());
                                row["f10"] = Math.Round((d1 + d3) / d6, 2);
                            }
                            #endregion
                        }
                        else
                        {
                            // A zero adjusted base zeroes all six z4j columns regardless of which
                            // sources have rows.
                            row["f05"] = 0;
                            row["f06"] = 0;
                            row["f07"] = 0;
                            row["f08"] = 0;
                            row["f09"] = 0;
                            row["f10"] = 0;
                        }

                        // z16 is the base for the two z6 columns only.
                        if (d5 != 0)
                        {
                            if (dtz6_2 != null && dtz6_2.Rows.Count > 0)
                            {
                                d1 = dtz6_2.Rows[0]["z01"].ToString().Trim() == "" ? 0 : Double.Parse(dtz6_2.Rows[0]["z01"].ToString().Trim());
                                // z01 and z08 are each divided separately by z16, with no summing
                                // of columns.
                                row["f11"] = Math.Round(d1 / d5, 2);
                                d1 = dtz6_2.Rows[0]["z08"].ToString().Trim() == "" ? 0 : Double.Parse(dtz6_2.Rows[0]["z08"].ToString().Trim());
                                row["f12"] = Math.Round(d1 / d5, 2);
                            }
                        }
                        else
                        {
                            // Written as zeros only when z16 is zero.
                            row["f11"] = 0;
                            row["f12"] = 0;
                        }
                    }
                }
                else
                {
                    // The main layout spreads the same twelve values across f02, f05, … f35, so
                    // the two columns between each are not written by this method.
                    if (dtz5_2 != null && dtz5_2.Rows.Count > 0)
                    {
                        d4 = dtz5_2.Rows[0]["z20"].ToString().Trim() == "" ? 0 : Double.Parse(dtz5_2.Rows[0]["z20"].ToString().Trim());
                        d2 = dtz5_2.Rows[0]["z19"].ToString().Trim() == "" ? 0 : Double.Parse(dtz5_2.Rows[0]["z19"].ToString().Trim());
                        d5 = dtz5_2.Rows[0]["z16"].ToString().Trim() == "" ? 0 : Double.Parse(dtz5_2.Rows[0]["z16"].ToString().Trim());

                        #region 小学
                        // Same rule as the Fubiao branch: z19 must be nonzero for the z3j ratios.
                        if (d2 != 0)
                        {
                            if (dtz3j_2 != null && dtz3j_2.Rows.Count > 0)
                            {
                                d1 = dtz3j_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : Double.Parse(dtz3j_2.Rows[0]["z02"].ToString().Trim());
                                // Positions 1–4 land in f02, f05, f08 and f11, the same targets
                                // Get4_5 uses for the pooled row.
                                row["f02"] = Math.Round(d1 / d2, 2);
                                d1 = dtz3j_2.Rows[0]["z03"].ToString().Trim() == "" ? 0 : Double.Parse(dtz3j_2.Rows[0]["z03"].ToString().Trim());
                                d3 = dtz3j_2.Rows[0]["z04"].ToString().Trim() == "" ? 0 : Double.Parse(dtz3j_2.Rows[0]["z04"].ToString().Trim());
                                row["f05"] = Math.Round((d1 + d3) / d2, 2);
                                d1 = dtz3j_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : Double.Parse(dtz3j_2.Rows[0]["z05"].ToString().Trim());
                                d3 = dtz3j_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : Double.Parse(dtz3j_2.Rows[0]["z06"].ToString().Trim());
                                row["f08"] = Math.Round((d1 + d3) / d2, 2);
                                d1 = dtz3j_2.Rows[0]["z09"].ToString().Trim() == "" ? 0 : Double.Parse(dtz3j_2.Rows[0]["z09"].ToString().Trim());
                                row["f11"] = Math.Round(d1 / d2, 2);
                            }
                        }
                        else
                        {
                            row["f02"] = 0;
                            row["f05"] = 0;
                            row["f08"] = 0;
                            row["f11"] = 0;
                        }
                        #endregion

                        #region 跳转
                        // The same z19 − z20/3 base as the Fubiao branch, here feeding f14 through
                        // f29.
                        double d6 = d2 - (d4 / 3.0);
                        if (d6 != 0)
                        {
                            if (dtz4ja_2 != null && dtz4ja_2.Rows.Count > 0)
                            {
                                d1 = dtz4ja_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : Double.Parse(dtz4ja_2.Rows[0]["z02"].ToString().Trim());
                                // ja fills f14 and f17, jb fills f20 and f23, and jc fills f26 and
                                // f29.
                                row["f14"] = Math.Round(d1 / d6, 2);
                                double d01 = dtz4ja_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : Double.Parse(dtz4ja_2.Rows[0]["z05"].ToString().Trim());
                                double d02 = dtz4ja_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : Double.Parse(dtz4ja_2.Rows[0]["z06"].ToString().Trim());
                                row["f17"] = Math.Round((d01 + d02) / d6, 2);
                            }

                            if (dtz4jb_2 != null && dtz4jb_2.Rows.Count > 0)
                            {
                                d1 = dtz4jb_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : Double.Parse(dtz4jb_2.Rows[0]["z02"].ToString().Trim());
                                row["f20"] = Math.Round(d1 / d6, 2);
                                d1 = dtz4jb_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : Double.Parse(dtz4jb_2.Rows[0]["z05"].ToString().Trim());
                                d3 = dtz4jb_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : Double.Parse(dtz4jb_2.Rows[0]["z06"].ToString().Trim());
                                row["f23"] = Math.Round((d1 + d3) / d6, 2);
                            }

                            if (dtz4jc_2 != null && dtz4jc_2.Rows.Count > 0)
                            {
                                d1 = dtz4jc_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : Double.Parse(dtz4jc_2.Rows[0]["z02"].ToString().Trim());

                                row["f26"] = Math.Round(d1 / d6, 2);
                                d1 = dtz4jc_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : Double.Parse(dtz4jc_2.Rows[0]["z05"].ToString().Trim());
                                d3 = dtz4jc_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : Double.Parse(dtz4jc_2.Rows[0]["z06"].ToString().Trim());
                                row["f29"] = Math.Round((d1 + d3) / d6, 2);
                            }
                        }
                        else
                        {
                            // All six adjusted-base columns are zeroed together when the adjusted
                            // base is zero.
                            row["f14"] = 0;
                            row["f17"] = 0;
                            row["f20"] = 0;
                            row["f23"] = 0;
                            row["f26"] = 0;
                            row["f29"] = 0;
                        }
                        #endregion

                        #region 中介
                        // z16 again bases the last two positions, here written to f32 and f35.
                        if (d5 != 0)
                        {
                            if (dtz6_2 != null && dtz6_2.Rows.Count > 0)
                            {
                                d1 = dtz6_2.Rows[0]["z01"].ToString().Trim() == "" ? 0 : Double.Parse(dtz6_2.Rows[0]["z01"].ToString().Trim());
                                // For example z01 = 45 over z16 = 15 gives 3.00.
                                row["f32"] = Math.Round(d1 / d5, 2);
                                d1 = dtz6_2.Rows[0]["z08"].ToString().Trim() == "" ? 0 : Double.Parse(dtz6_2.Rows[0]["z08"].ToString().Trim());
                                row["f35"] = Math.Round(d1 / d5, 2);
                            }
                        }
                        else
                        {
                            row["f32"] = 0;
                            row["f35"] = 0;
                        }
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so callers such as GetDataJYB still
                // report success and the row keeps any columns written before the failure.
                log.Error("分析表6的GetDataPublic方法出错", ex);
            }
        }
    }
}
