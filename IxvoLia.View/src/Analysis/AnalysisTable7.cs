/*
 * Builds one single-row table of ratio indicators for each key of SchXuhao and stores each table
 * in DataSave under Tablename, "$" and the key, stopping at the first key that fails. GetFXBData
 * writes each key into the shared Schooldif before building its row, and GetDataJYB or
 * GetDataLevel read it back to pick the xuhao filter, so that assignment must come first.
 * LevelNumber -1 queries summed columns, levels 0 to 2 query stored columns, and other levels skip
 * this computation. For most keys seven source tables are queried for one xuhao and GetDataPublic
 * divides their counts by three denominators derived from the z5 table. The key mapped to -1
 * instead pools xuhao 9, 10 and 12 through Getdata and GetFXBPublic4_5. Fubiao picks the column
 * layout: f01 to f15 in order, or every third column from f02 to f44.
 */
using System;
using System.Data;
using System.Collections.Generic;
using IxvoLia.Common;
using IxvoLia.Model;
using IxvoLia.DataAccess;

namespace IxvoLia.View.Analysis
{
    public class AnalysisTable7 : FXBBase
    {
        #region 构造函数初始化
        /// <summary>
        /// All arguments go unchanged to FXBBase; the only work done here is filling SchXuhao,
        /// which must be ready before GetFXBData iterates its keys.
        /// </summary>
        public AnalysisTable7(string dqdm, string dqmc, int levelnumber, int num, int numlastyear, string tablenamelastyear, string tablename, string schooldif, bool fubiao)
            : base(dqdm, dqmc, levelnumber, num, numlastyear, tablenamelastyear, tablename, schooldif, fubiao)
        {

            SchXuhao = new Dictionary<string, int>();
            SchXuhao.Add("7_1", 3);
            SchXuhao.Add("7_2", 4);
            SchXuhao.Add("7_3", 5);
            SchXuhao.Add("7_4", 8);
            // -1 is the one marker value in the map: GetDataJYB and GetDataLevel send this key
            // down the GetFXBPublic4_5 path, which pools xuhao 9, 10 and 12 instead of querying a
            // single xuhao.
            SchXuhao.Add("7_5", -1);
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
        #endregion
        /// <summary>
        /// Maps each table key to the xuhao used as the only filter in the queries; its keys also
        /// decide how many tables GetFXBData produces and what they are named.
        /// </summary>
        private Dictionary<string, int> SchXuhao;

        /// <summary>
        /// Returns true only when a row was built and saved for every key; a false from the row
        /// builder ends the loop at once, so keys already processed stay in DataSave while later
        /// keys are never built.
        /// </summary>
        public override bool GetFXBData()
        {
            try
            {
                foreach (string sd in SchXuhao.Keys)
                {
                    // Schooldif is shared state: the row builder writes it into the row and
                    // GetDataJYB and GetDataLevel use it to look up the xuhao, so it must be set
                    // before CreateTable and the row build.
                    this.Schooldif = sd.ToString();
                    DataTable dt = null;
                    // The table name built here must match the DataSave key below, since both are
                    // formed from Tablename, "$" and the current key.
                    CreateTable(this. Tablename + "$" + this.Schooldif, this.Num, out dt);
                    // Both branches make the same call and differ only in the flag, which always
                    // equals Fubiao, so the row builder and the ratio methods see the same layout
                    // choice.
                    if (this.Fubiao)
                    {
                        if (!GetFXbDatafbiao(ref dt, true))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!GetFXbDatafbiao(ref dt, false))
                        {
                            return false;
                        }

                    }
                    // The table is saved only after its row has been added, so DataSave never
                    // receives a table for a key whose row build returned false.
                    this.DataSave.Add(this.Tablename + "$" + this.Schooldif, dt);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one from CreateTable or DataSave.Add, is logged and
                // turned into false, which the caller sees the same way as a failed row build.
                log.Error("分析表7的GetFXBData出错", ex);
                return false;
            }
        }


        /// <summary>
        /// Builds exactly one row and appends it to fxbdt. The order is fixed: identity columns,
        /// then last-year values, then the current-year ratios for the level, then GetDataInTable,
        /// then CompleteRow. Returns false when the level method fails; exceptions are logged and
        /// also give false, and in both cases the row is not added.
        /// </summary>
        private bool GetFXbDatafbiao(ref DataTable fxbdt, bool isFubiao)
        {
            try
            {
                DataRow row = fxbdt.NewRow();
                row["dqdm"] = this.DQDM;
                row["levelnum"] = this.LevelNumber;
                row["schooldif"] = this.Schooldif;

                //填写"lsjbdm"层级代码
                if (this.DQDM == "00")
                {
                    // The lsjbdm code is 2 when DQDM is "00" and 3 for any other region code.
                    row["lsjbdm"] = 2;
                }
                else
                {
                    row["lsjbdm"] = 3;
                }
                //去年的数据填充数据
                if (!isFubiao)
                {
                    // Last-year values are filled only for the main table and are skipped when
                    // xzhz is set and DQDM is "00". Because this runs before the level
                    // computation, any column written both here and below ends up holding the
                    // later value.
                    if (!(this.xzhz && this.DQDM == "00"))
                    {
                        this.GetDataFromLastYear(row);
                    }
                }

                // LevelNumber -1 uses GetDataJYB, whose queries sum columns; levels 0, 1 and 2 use
                // GetDataLevel, which reads stored columns; any other level skips both and the row
                // still gets its other steps and is added.
                switch (this.LevelNumber)
                {
                    case -1:
                        if (!GetDataJYB(row))
                        {
                            return false;
                        }
                        break;
                    case 0:
                    case 1:
                    case 2:
                        if (!GetDataLevel(row))
                        {
                            return false;
                        }
                        break;
                    default:
                        break;
                }
                if (!isFubiao)
                {
                    // GetDataInTable runs only for the main table, after the ratios are in place,
                    // so it can see the values just computed.
                    GetDataInTable(row);
                }
                // CompleteRow is the last step before the row is added, so it sees every column
                // written above.
                CompleteRow(row, this.Num);
                fxbdt.Rows.Add(row);
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表7的GetFXbDatafbiao出错！", ex);

                return false;
            }
        }



        /// <summary>
        /// Fills the row for LevelNumber -1 using summed queries. It returns true even when nothing
        /// is written, for example when the xuhao is 0, and it also returns true whatever
        /// GetFXBPublic4_5 reports. It returns false only on an exception, such as a Schooldif that
        /// is not a key of SchXuhao.
        /// </summary>
        private bool GetDataJYB(DataRow row)
        {
            try
            {
                // The indexer throws KeyNotFoundException for an unknown Schooldif; the catch
                // below turns that into false.
                int xuhao = SchXuhao[this.Schooldif];
                bool isSum = true;
                if (xuhao != -1)
                {
                    // A xuhao of 0 skips every query and writes nothing, and the method still
                    // returns true; no key in the map currently holds 0.
                    if (xuhao != 0 && xuhao != -1)
                    {
                        List<string> listxuhao = new List<string>();
                        listxuhao.Add(xuhao.ToString());
                        // With xzhz set, the sums cover every region code in DQDM_list; otherwise
                        // they cover only DQDM. The same seven column lists are used in both
                        // cases, so GetDataPublic reads the same column names either way.
                        if (this.xzhz)
                        {

                            DataTable datatable_z3j_2 = dalfxb.SelectDataMulLine(var_z3j_2_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z04) as z04,sum(z05) as z05,sum(z06) as z06,sum(z09) as z09", this.DQDM_list, listxuhao);
                            DataTable datatable_z5_2 = dalfxb.SelectDataMulLine(var_z5_2_var, "xuhao, sum(z16) as z16, sum(z17) as z17, sum(z20) as z20,sum(z21) as z21", this.DQDM_list, listxuhao);
                            DataTable datatable_z4ja_2 = dalfxb.SelectDataMulLine(var_z4ja_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", this.DQDM_list, listxuhao);
                            DataTable datatable_z4jb_2 = dalfxb.SelectDataMulLine(var_z4jb_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", this.DQDM_list, listxuhao);
                            DataTable datatable_z4jc_2 = dalfxb.SelectDataMulLine(var_z4jc_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", this.DQDM_list, listxuhao);
                            DataTable datatable_z4jd_2 = dalfxb.SelectDataMulLine(var_z4jd_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", this.DQDM_list, listxuhao);
                            DataTable datatable_z6_2 = dalfxb.SelectDataMulLine(var_z6_2_var, "xuhao,sum(z01) as z01,sum(z05) as z05,sum(z10) as z10,sum(z20) as z20", this.DQDM_list, listxuhao);
                            GetDataPublic(datatable_z3j_2, datatable_z5_2, datatable_z4ja_2, datatable_z4jb_2, datatable_z4jc_2, datatable_z4jd_2, datatable_z6_2, row);
                        }
                        else
                        {
                            DataTable datatable_z3j_2 = dalfxb.SelectDataMulLine(var_z3j_2_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z04) as z04,sum(z05) as z05,sum(z06) as z06,sum(z09) as z09", this.DQDM, listxuhao);
                            DataTable datatable_z5_2 = dalfxb.SelectDataMulLine(var_z5_2_var, "xuhao, sum(z16) as z16, sum(z17) as z17, sum(z20) as z20,sum(z21) as z21", this.DQDM, listxuhao);
                            DataTable datatable_z4ja_2 = dalfxb.SelectDataMulLine(var_z4ja_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", this.DQDM, listxuhao);
                            DataTable datatable_z4jb_2 = dalfxb.SelectDataMulLine(var_z4jb_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", this.DQDM, listxuhao);
                            DataTable datatable_z4jc_2 = dalfxb.SelectDataMulLine(var_z4jc_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", this.DQDM, listxuhao);
                            DataTable datatable_z4jd_2 = dalfxb.SelectDataMulLine(var_z4jd_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", this.DQDM, listxuhao);
                            DataTable datatable_z6_2 = dalfxb.SelectDataMulLine(var_z6_2_var, "xuhao,sum(z01) as z01,sum(z05) as z05,sum(z10) as z10,sum(z20) as z20", this.DQDM, listxuhao);
                            GetDataPublic(datatable_z3j_2, datatable_z5_2, datatable_z4ja_2, datatable_z4jb_2, datatable_z4jc_2, datatable_z4jd_2, datatable_z6_2, row);
                        }
                    }
                }
                else
                {
                    // isSum is always true on this path, so GetFXBPublic4_5 asks Getdata for
                    // summed columns unless xzhz overrides the choice there; its bool result is
                    // discarded.
                    GetFXBPublic4_5(row, isSum);
                }

                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表7的GetDataJYB方法出错", ex);
                return false;
            }
        }

        /// <summary>
        /// The level 0 to 2 version of GetDataJYB: same xuhao lookup and same branching, but the
        /// queries read stored columns for DQDM alone, with no sums and no DQDM_list. Returns false
        /// only on an exception.
        /// </summary>
        private bool GetDataLevel(DataRow row)
        {
            try
            {
                int xuhao = SchXuhao[this.Schooldif];
                bool isSum = false;
                if (xuhao != -1)
                {
                    if (xuhao != 0 && xuhao != -1)
                    {
                        List<string> listxuhao = new List<string>();
                        listxuhao.Add(xuhao.ToString());
                        // The selected columns carry the same names as the aliases in the summed
                        // queries, so GetDataPublic can read either shape by column name.
                        DataTable datatable_z3j_2 = dalfxb.SelectDataMulLine(var_z3j_2_var, "xuhao,z02,z03,z04,z05,z06,z09", this.DQDM, listxuhao);
                        DataTable datatable_z5_2 = dalfxb.SelectDataMulLine(var_z5_2_var, "xuhao, z16, z17, z20,z21", this.DQDM, listxuhao);
                        DataTable datatable_z4ja_2 = dalfxb.SelectDataMulLine(var_z4ja_2_var, "xuhao,z02,z05,z06", this.DQDM, listxuhao);
                        DataTable datatable_z4jb_2 = dalfxb.SelectDataMulLine(var_z4jb_2_var, "xuhao,z02,z05,z06", this.DQDM, listxuhao);
                        DataTable datatable_z4jc_2 = dalfxb.SelectDataMulLine(var_z4jc_2_var, "xuhao,z02,z05,z06", this.DQDM, listxuhao);
                        DataTable datatable_z4jd_2 = dalfxb.SelectDataMulLine(var_z4jd_2_var, "xuhao,z02,z05,z06", this.DQDM, listxuhao);
                        DataTable datatable_z6_2 = dalfxb.SelectDataMulLine(var_z6_2_var, "xuhao,z01,z05,z10,z20", this.DQDM, listxuhao);

                        GetDataPublic(datatable_z3j_2, datatable_z5_2, datatable_z4ja_2, datatable_z4jb_2, datatable_z4jc_2, datatable_z4jd_2, datatable_z6_2, row);
                    }
                }
                else
                {
                    GetFXBPublic4_5(row, isSum);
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
        /// Appends exactly 15 numerators to arg1 and 15 matching denominators to arg2 for one
        /// xuhao, in the fixed order GetFXBPublic4_5 maps to f columns. Entry k of arg1 is always
        /// divided by entry k of arg2. An exception is logged and swallowed, which can leave the
        /// lists shorter than 15.
        /// </summary>
        private void Getdata(List<double> arg1, List<double> arg2, int xuhao, bool isSum)
        {
            try
            {
                List<string> listxuhao = new List<string>();
                listxuhao.Add(xuhao.ToString());
                DataTable datatable_z3j_2 = null;
                DataTable datatable_z5_2 = null;
                DataTable datatable_z4ja_2 = null;
                DataTable datatable_z4jb_2 = null;
                DataTable datatable_z4jc_2 = null;
                DataTable datatable_z4jd_2 = null;
                DataTable datatable_z6_2 = null;
                // With xzhz set, DQDM "00" sums over DQDM_list and any other code reads stored
                // columns for DQDM, and isSum is ignored. Without xzhz, isSum alone chooses
                // between summed and stored columns for DQDM.
                if (this.xzhz)
                {
                    if (this.DQDM == "00")
                    {
                        datatable_z3j_2 = dalfxb.SelectDataMulLine(var_z3j_2_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z04) as z04,sum(z05) as z05,sum(z06) as z06,sum(z09) as z09", this.DQDM_list, listxuhao);
                        datatable_z5_2 = dalfxb.SelectDataMulLine(var_z5_2_var, "xuhao, sum(z16) as z16, sum(z17) as z17, sum(z20) as z20,sum(z21) as z21", this.DQDM_list, listxuhao);
                        datatable_z4ja_2 = dalfxb.SelectDataMulLine(var_z4ja_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", this.DQDM_list, listxuhao);
                        datatable_z4jb_2 = dalfxb.SelectDataMulLine(var_z4jb_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", this.DQDM_list, listxuhao);
                        datatable_z4jc_2 = dalfxb.SelectDataMulLine(var_z4jc_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", this.DQDM_list, listxuhao);
                        datatable_z4jd_2 = dalfxb.SelectDataMulLine(var_z4jd_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", this.DQDM_list, listxuhao);
                        datatable_z6_2 = dalfxb.SelectDataMulLine(var_z6_2_var, "xuhao,sum(z01) as z01,sum(z05) as z05,sum(z10) as z10,sum(z20) as z20", this.DQDM_list, listxuhao);
                    }
                    else
                    {
                        datatable_z3j_2 = dalfxb.SelectDataMulLine(var_z3j_2_var, "xuhao,z02,z03,z04,z05,z06,z09", this.DQDM, listxuhao);
                        datatable_z5_2 = dalfxb.SelectDataMulLine(var_z5_2_var, "xuhao,z16, z17, z20,z21", this.DQDM, listxuhao);
                        datatable_z4ja_2 = dalfxb.SelectDataMulLine(var_z4ja_2_var, "xuhao,z02, z05, z06", this.DQDM, listxuhao);
                        datatable_z4jb_2 = dalfxb.SelectDataMulLine(var_z4jb_2_var, "xuhao, z02, z05, z06", this.DQDM, listxuhao);
                        datatable_z4jc_2 = dalfxb.SelectDataMulLine(var_z4jc_2_var, "xuhao,z02,z05,z06", this.DQDM, listxuhao);
                        datatable_z4jd_2 = dalfxb.SelectDataMulLine(var_z4jd_2_var, "xuhao,z02,z05,z06", this.DQDM, listxuhao);
                        datatable_z6_2 = dalfxb.SelectDataMulLine(var_z6_2_var, "xuhao,z01,z05,z10,z20", this.DQDM, listxuhao);
                    }
                }
                else
                {
                    if (isSum)
                    {
                        datatable_z3j_2 = dalfxb.SelectDataMulLine(var_z3j_2_var, "xuhao,sum(z02) as z02,sum(z03) as z03,sum(z04) as z04,sum(z05) as z05,sum(z06) as z06,sum(z09) as z09", this.DQDM, listxuhao);
                        datatable_z5_2 = dalfxb.SelectDataMulLine(var_z5_2_var, "xuhao, sum(z16) as z16, sum(z17) as z17, sum(z20) as z20,sum(z21) as z21", this.DQDM, listxuhao);
                        datatable_z4ja_2 = dalfxb.SelectDataMulLine(var_z4ja_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", this.DQDM, listxuhao);
                        datatable_z4jb_2 = dalfxb.SelectDataMulLine(var_z4jb_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", this.DQDM, listxuhao);
                        datatable_z4jc_2 = dalfxb.SelectDataMulLine(var_z4jc_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", this.DQDM, listxuhao);
                        datatable_z4jd_2 = dalfxb.SelectDataMulLine(var_z4jd_2_var, "xuhao,sum(z02) as z02,sum(z05) as z05,sum(z06) as z06", this.DQDM, listxuhao);
                        datatable_z6_2 = dalfxb.SelectDataMulLine(var_z6_2_var, "xuhao,sum(z01) as z01,sum(z05) as z05,sum(z10) as z10,sum(z20) as z20", this.DQDM, listxuhao);
                    }
                    else
                    {
                        datatable_z3j_2 = dalfxb.SelectDataMulLine(var_z3j_2_var, "xuhao,z02,z03,z04,z05,z06,z09", this.DQDM, listxuhao);
                        datatable_z5_2 = dalfxb.SelectDataMulLine(var_z5_2_var, "xuhao,z16, z17, z20,z21", this.DQDM, listxuhao);
                        datatable_z4ja_2 = dalfxb.SelectDataMulLine(var_z4ja_2_var, "xuhao,z02, z05, z06", this.DQDM, listxuhao);
                        datatable_z4jb_2 = dalfxb.SelectDataMulLine(var_z4jb_2_var, "xuhao, z02, z05, z06", this.DQDM, listxuhao);
                        datatable_z4jc_2 = dalfxb.SelectDataMulLine(var_z4jc_2_var, "xuhao,z02,z05,z06", this.DQDM, listxuhao);
                        datatable_z4jd_2 = dalfxb.SelectDataMulLine(var_z4jd_2_var, "xuhao,z02,z05,z06", this.DQDM, listxuhao);
                        datatable_z6_2 = dalfxb.SelectDataMulLine(var_z6_2_var, "xuhao,z01,z05,z10,z20", this.DQDM, listxuhao);
                    }

                }
                
                
                // All values start at 0 so that a missing table or an empty cell adds 0.
                double db1 = 0;
                double db2 = 0;
                double db3 = 0;
                double db4 = 0;
                double db5 = 0;
                double db6 = 0;
                double db7 = 0;
                double db8 = 0;
                double db9 = 0;
                // Every denominator comes from the z5 row, so without it all 15 pairs are zero
                // (see the last else below).
                if (datatable_z5_2 != null && datatable_z5_2.Rows.Count > 0)
                {
                    // A DBNull cell turns into "" through ToString, so null and blank cells both
                    // count as 0; any other text that is not a number makes double.Parse throw,
                    // which the catch swallows.
                    db6 = datatable_z5_2.Rows[0]["z20"].ToString().Trim() == "" ? 0 : double.Parse(datatable_z5_2.Rows[0]["z20"].ToString().Trim());
                    db7 = datatable_z5_2.Rows[0]["z21"].ToString().Trim() == "" ? 0 : double.Parse(datatable_z5_2.Rows[0]["z21"].ToString().Trim());
                    db5 = datatable_z5_2.Rows[0]["z17"].ToString().Trim() == "" ? 0 : double.Parse(datatable_z5_2.Rows[0]["z17"].ToString().Trim());
                    db4 = datatable_z5_2.Rows[0]["z16"].ToString().Trim() == "" ? 0 : double.Parse(datatable_z5_2.Rows[0]["z16"].ToString().Trim());
                    // Weighted mean of z16 and z20 with weights 8 and 4: z16 = 120 and z20 = 60
                    // give (960 + 240) / 12 = 100. It is the denominator for the four z3j entries.
                    db8 = (8 * db4 + 4 * db6) / 12;
                    // The same weighting applied to z16 − z17 and z20 − z21: with z17 = 30 and z21
                    // = 12 this gives (8·90 + 4·48) / 12 = (720 + 192) / 12 = 76. It is the
                    // denominator for the eight z4j entries.
                    db9 = (8 * (db4 - db5) + 4 * (db6 - db7)) / 12;

                    // Four entries over db8: z02; z03 + z04; z05 + z06; z09. Each numerator is
                    // pushed together with its denominator so that the two lists stay the same
                    // length.
                    if (datatable_z3j_2 != null && datatable_z3j_2.Rows.Count > 0)
                    {
                        db1 = datatable_z3j_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(datatable_z3j_2.Rows[0]["z02"].ToString().Trim());
                        arg1.Add(db1);
                        arg2.Add(db8);

                        db1 = datatable_z3j_2.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(datatable_z3j_2.Rows[0]["z03"].ToString().Trim());
                        db3 = datatable_z3j_2.Rows[0]["z04"].ToString().Trim() == "" ? 0 : double.Parse(datatable_z3j_2.Rows[0]["z04"].ToString().Trim());
                        arg1.Add(db1 + db3);
                        arg2.Add(db8);

                        db1 = datatable_z3j_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(datatable_z3j_2.Rows[0]["z05"].ToString().Trim());
                        db3 = datatable_z3j_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(datatable_z3j_2.Rows[0]["z06"].ToString().Trim());
                        arg1.Add(db1 + db3);
                        arg2.Add(db8);

                        db1 = datatable_z3j_2.Rows[0]["z09"].ToString().Trim() == "" ? 0 : double.Parse(datatable_z3j_2.Rows[0]["z09"].ToString().Trim());
                        arg1.Add(db1);
                        arg2.Add(db8);
                    }
                    else
                    {
                        // Zero pairs hold the positions of a missing table so that later entries
                        // still land on their right columns; a 0 denominator later becomes a 0
                        // ratio.
                        for (int i = 0; i < 4; i++)
                        {
                            arg1.Add(0);
                            arg2.Add(0);
                        }
                    }
                    // Each of the four z4j tables adds two entries over db9, z02 and then z05 +
                    // z06, giving entries 5 to 12.
                    if (datatable_z4ja_2 != null && datatable_z4ja_2.Rows.Count > 0)
                    {
                        db1 = datatable_z4ja_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(datatable_z4ja_2.Rows[0]["z02"].ToString().Trim());
                        arg1.Add(db1);
                        arg2.Add(db9);

                        db3 = datatable_z4ja_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(datatable_z4ja_2.Rows[0]["z05"].ToString().Trim());
                        // Reusing db5 here is harmless because db9 was already derived from the
                        // earlier z17 value.
                        db5 = datatable_z4ja_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(datatable_z4ja_2.Rows[0]["z06"].ToString().Trim());
                        arg1.Add(db3 + db5);
                        arg2.Add(db9);
                    }
                    else
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            arg1.Add(0);
                            arg2.Add(0);
                        }
                    }

                    if (datatable_z4jb_2 != null && datatable_z4jb_2.Rows.Count > 0)
                    {
                        db1 = datatable_z4jb_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(datatable_z4jb_2.Rows[0]["z02"].ToString().Trim());
                        arg1.Add(db1);
                        arg2.Add(db9);

                        db1 = datatable_z4jb_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(datatable_z4jb_2.Rows[0]["z05"].ToString().Trim());
                        db3 = datatable_z4jb_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(datatable_z4jb_2.Rows[0]["z06"].ToString().Trim());
                        arg1.Add(db1 + db3);
                        arg2.Add(db9);
                    }
                    else
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            arg1.Add(0);
                            arg2.Add(0);
                        }
                    }

                    if (datatable_z4jc_2 != null && datatable_z4jc_2.Rows.Count > 0)
                    {
                        db1 = datatable_z4jc_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(datatable_z4jc_2.Rows[0]["z02"].ToString().Trim());
                        arg1.Add(db1);
                        arg2.Add(db9);

                        db1 = datatable_z4jc_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(datatable_z4jc_2.Rows[0]["z05"].ToString().Trim());
                        db3 = datatable_z4jc_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(datatable_z4jc_2.Rows[0]["z06"].ToString().Trim());
                        arg1.Add(db1 + db3);
                        arg2.Add(db9);
                    }
                    else
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            arg1.Add(0);
                            arg2.Add(0);
                        }
                    }

                    if (datatable_z4jd_2 != null && datatable_z4jd_2.Rows.Count > 0)
                    {
                        db1 = datatable_z4jd_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(datatable_z4jd_2.Rows[0]["z02"].ToString().Trim());
                        arg1.Add(db1);
                        arg2.Add(db9);

                        db1 = datatable_z4jd_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(datatable_z4jd_2.Rows[0]["z05"].ToString().Trim());
                        db3 = datatable_z4jd_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(datatable_z4jd_2.Rows[0]["z06"].ToString().Trim());
                        arg1.Add(db1 + db3);
                        arg2.Add(db9);
                    }
                    else
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            arg1.Add(0);
                            arg2.Add(0);
                        }
                    }
                    // The last three entries, 13 to 15, use db6, the raw z20 value, as their
                    // denominator: z01 + z05; z01; z10.
                    if (datatable_z6_2 != null && datatable_z6_2.Rows.Count > 0)
                    {
                        db1 = datatable_z6_2.Rows[0]["z01"].ToString().Trim() == "" ? 0 : double.Parse(datatable_z6_2.Rows[0]["z01"].ToString().Trim());
                        db2 = datatable_z6_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(datatable_z6_2.Rows[0]["z05"].ToString().Trim());
                        arg1.Add(db1 + db2);
                        arg2.Add(db6);

                        db1 = datatable_z6_2.Rows[0]["z01"].ToString().Trim() == "" ? 0 : double.Parse(datatable_z6_2.Rows[0]["z01"].ToString().Trim());
                        arg1.Add(db1);
                        arg2.Add(db6);

                        db1 = datatable_z6_2.Rows[0]["z10"].ToString().Trim() == "" ? 0 : double.Parse(datatable_z6_2.Rows[0]["z10"].ToString().Trim());
                        arg1.Add(db1);
                        arg2.Add(db6);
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
                    // 4 + 2 + 2 + 2 + 2 + 3 = 15 zero pairs, the same count as the filled path, so
                    // lists from different xuhao values stay aligned.
                    for (int i = 0; i < 15; i++)
                    {
                        arg1.Add(0);
                        arg2.Add(0);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is not rethrown; the caller learns of a partial fill only when the
                // list lengths no longer match.
                log.Error("分析表7的Getdata方法出错！", ex);
            }
        }

        /// <summary>
        /// Pools three xuhao values, 9, 10 and 12, into one set of ratios. For each position it
        /// divides the sum of the three numerators by the sum of the three denominators, not by an
        /// average of three ratios. Returns false when the six lists differ in length, and on
        /// exceptions.
        /// </summary>
        private bool GetFXBPublic4_5(DataRow row, bool isSum)
        {
            try
            {
                List<double> al1 = new List<double>();
                List<double> al2 = new List<double>();
                List<double> al3 = new List<double>();
                List<double> al4 = new List<double>();
                List<double> al5 = new List<double>();
                List<double> al6 = new List<double>();
                // Both branches make the same three calls and differ only in the isSum passed on;
                // the order of xuhao values does not matter, since entries are summed by position.
                if (isSum)
                {
                    Getdata(al1, al2, 9, true);
                    Getdata(al3, al4, 10, true);
                    Getdata(al5, al6, 12, true);
                }
                else
                {
                    Getdata(al1, al2, 9, false);
                    Getdata(al3, al4, 10, false);
                    Getdata(al5, al6, 12, false);
                }
                // A Getdata call that stopped early leaves lists of different lengths, and the row
                // is then left unwritten. If all six lists are empty, count is 0, the loop does
                // not run and the method still returns true.
                int count = al1.Count;
                if (al2.Count != count || al3.Count != count || al4.Count != count || al5.Count != count || al6.Count != count)
                {
                    return false;
                }

                string zhibiaos = string.Empty;
                // The start and step values below reproduce GetDataPublic's layout: with Fubiao
                // the 15 entries go to f01 to f15; otherwise they start at f02 and step by 3, so
                // entry 15 lands on 2 + 3·14 = f44.
                int zhibiao = 1;
                if (!Fubiao)
                {
                    zhibiao = 2;
                }
                // Example for one position: numerators 40, 25 and 35 from xuhao 9, 10 and 12 sum
                // to 100, and denominators 100, 60 and 90 sum to 250, so the column gets 100 / 250
                // = 0.4.
                for (int j = 0; j < count; j++)
                {
                    double d1 = 0;
                    double d2 = 0;
                    if (al2.Count != 0)
                    {
                        d2 = d2 + al2[j];
                    }
                    if (al4.Count != 0)
                    {
                        d2 = d2 + al4[j];
                    }
                    if (al6.Count != 0)
                    {
                        d2 = d2 + al6[j];
                    }
                    if (al1.Count != 0)
                    {
                        d1 = d1 + al1[j];
                    }
                    if (al3.Count != 0)
                    {
                        d1 = d1 + al3[j];
                    }
                    if (al5.Count != 0)
                    {
                        d1 = d1 + al5[j];
                    }
                    // A zero pooled denominator writes 0 instead of dividing, so the row never
                    // receives infinity or NaN.
                    if (d2 != 0)
                    {
                        // Column numbers below 10 are zero-padded to two digits: 2 becomes "f02"
                        // and 11 becomes "f11".
                        if (zhibiao < 10)
                        {
                            zhibiaos = "f0" + zhibiao;
                        }
                        else
                        {
                            zhibiaos = "f" + zhibiao;
                        }
                        // Math.Round with two digits rounds a midpoint to the even digit, so 0.125
                        // is stored as 0.12.
                        row[zhibiaos] = Math.Round(d1 / d2, 2);
                    }
                    else
                    {
                        if (zhibiao < 10)
                        {
                            zhibiaos = "f0" + zhibiao;
                        }
                        else
                        {
                            zhibiaos = "f" + zhibiao;
                        }
                        row[zhibiaos] = 0;
                    }
                    // The column number moves on after every entry, including those that received
                    // 0, so each position keeps its own column.
                    if (!Fubiao)
                    {
                        zhibiao = zhibiao + 3;
                    }
                    else
                    {
                        zhibiao++;
                    }

                }

                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表7的Get4_5的方法出错", ex);
                return false;

            }

        }

        /// <summary>
        /// Writes 15 ratios to the row from the first row of each table. z5 supplies three
        /// denominators: d8 for the z3j entries, d9 for the z4j entries and d6 for the z6 entries.
        /// With no z5 row nothing is written. A zero denominator writes zeros to its group; a
        /// nonzero denominator with a missing source table leaves that group's columns as they
        /// were. Exceptions are logged and swallowed, so the row may be partly written.
        /// </summary>
        public void GetDataPublic(DataTable dtz3j_2, DataTable dtz5_2, DataTable dtz4ja_2,
            DataTable dtz4jb_2, DataTable dtz4jc_2, DataTable dtz4jd_2, DataTable dtz6_2, DataRow row)
        {

            try
            {
                double z1 = 0;
                double z2 = 0;
                double z3 = 0;
                double d4 = 0;
                double d5 = 0;
                double d6 = 0;
                double d7 = 0;
                double d8 = 0;
                double d9 = 0;
                // With Fubiao the ratios go to f01 to f15 in entry order; the else branch writes
                // the same entries to every third column from f02 to f44.
                if (Fubiao)
                {
                    if (dtz5_2 != null && dtz5_2.Rows.Count > 0)
                    {
                        d6 = dtz5_2.Rows[0]["z20"].ToString().Trim() == "" ? 0 : double.Parse(dtz5_2.Rows[0]["z20"].ToString().Trim());
                        d7 = dtz5_2.Rows[0]["z21"].ToString().Trim() == "" ? 0 : double.Parse(dtz5_2.Rows[0]["z21"].ToString().Trim());
                        d4 = dtz5_2.Rows[0]["z16"].ToString().Trim() == "" ? 0 : double.Parse(dtz5_2.Rows[0]["z16"].ToString().Trim());
                        d5 = dtz5_2.Rows[0]["z17"].ToString().Trim() == "" ? 0 : double.Parse(dtz5_2.Rows[0]["z17"].ToString().Trim());
                        // Same derivation as in Getdata: z16 = 120, z20 = 60, z17 = 30 and z21 =
                        // 12 give d8 = 100 and d9 = 76, so a z3j z02 of 50 gives f01 = 0.5.
                        d8 = (8 * d4 + 4 * d6) / 12;
                        d9 = (8 * (d4 - d5) + 4 * (d6 - d7)) / 12;
                        // Both this test and the z3j check must pass for f01 to f04 to be written;
                        // when d8 is nonzero but z3j has no row, these columns keep whatever they
                        // held.
                        if (d8 != 0)
                        {
                            if (dtz3j_2 != null && dtz3j_2.Rows.Count > 0)
                            {
                                z1 = dtz3j_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz3j_2.Rows[0]["z02"].ToString().Trim());
                                row["f01"] = Math.Round(z1 / d8, 2);

                                z1 = dtz3j_2.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz3j_2.Rows[0]["z03"].ToString().Trim());
                                z3 = dtz3j_2.Rows[0]["z04"].ToString().Trim() == "" ? 0 : double.Parse(dtz3j_2.Rows[0]["z04"].ToString().Trim());
                                row["f02"] = Math.Round((z1 + z3) / d8, 2);

                                z1 = dtz3j_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz3j_2.Rows[0]["z05"].ToString().Trim());
                                z3 = dtz3j_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(dtz3j_2.Rows[0]["z06"].ToString().Trim());
                                row["f03"] = Math.Round((z1 + z3) / d8, 2);

                                z1 = dtz3j_2.Rows[0]["z09"].ToString().Trim() == "" ? 0 : double.Parse(dtz3j_2.Rows[0]["z09"].ToString().Trim());
                                row["f04"] = Math.Round(z1 / d8, 2);
                            }
                        }
                        else
                        {
                            // A zero d8 writes explicit zeros instead of dividing by zero.
                            row["f01"] = 0;
                            row["f02"] = 0;
                            row["f03"] = 0;
                            row["f04"] = 0;
                        }
                        // Covers the eight z4j entries, f05 to f12, which come in pairs: z02, then
                        // z05 + z06 for each of the four tables in turn.
                        if (d9 != 0)
                        {
                            if (dtz4ja_2 != null && dtz4ja_2.Rows.Count > 0)
                            {
                                z1 = dtz4ja_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz4ja_2.Rows[0]["z02"].ToString().Trim());
                                row["f05"] = Math.Round(z1 / d9, 2);

                                // Overwriting d4 and d5 here does not affect d8 or d9, which were
                                // already computed from them.
                                d4 = dtz4ja_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz4ja_2.Rows[0]["z05"].ToString().Trim());
                                d5 = dtz4ja_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(dtz4ja_2.Rows[0]["z06"].ToString().Trim());
                                row["f06"] = Math.Round((d4 + d5) / d9, 2);
                            }
                            if (dtz4jb_2 != null && dtz4jb_2.Rows.Count > 0)
                            {
                                z1 = dtz4jb_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jb_2.Rows[0]["z02"].ToString().Trim());
                                row["f07"] = Math.Round(z1 / d9, 2);

                                z1 = dtz4jb_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jb_2.Rows[0]["z05"].ToString().Trim());
                                z3 = dtz4jb_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jb_2.Rows[0]["z06"].ToString().Trim());
                                row["f08"] = Math.Round((z1 + z3) / d9, 2);
                            }
                            if (dtz4jc_2 != null && dtz4jc_2.Rows.Count > 0)
                            {
                                double d1 = dtz4jc_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jc_2.Rows[0]["z02"].ToString().Trim());
                                row["f09"] = Math.Round(d1 / d9, 2);

                                double d2 = dtz4jc_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jc_2.Rows[0]["z05"].ToString().Trim());
                                double d3 = dtz4jc_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jc_2.Rows[0]["z06"].ToString().Trim());
                                row["f10"] = Math.Round((d2 + d3) / d9, 2);
                            }
                            if (dtz4jd_2 != null && dtz4jd_2.Rows.Count > 0)
                            {
                                double d1 = dtz4jd_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jd_2.Rows[0]["z02"].ToString().Trim());
                                row["f11"] = Math.Round(d1 / d9, 2);

                                double d2 = dtz4jd_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jd_2.Rows[0]["z05"].ToString().Trim());
                                double d3 = dtz4jd_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jd_2.Rows[0]["z06"].ToString().Trim());
                                row["f12"] = Math.Round((d2 + d3) / d9, 2);
                            }
                        }
                        else
                        {
                            row["f05"] = 0;
                            row["f06"] = 0;
                            row["f07"] = 0;
                            row["f08"] = 0;
                            row["f09"] = 0;
                            row["f10"] = 0;
                            row["f11"] = 0;
                            row["f12"] = 0;
                        }
                        // In this layout the z6 ratios also need a nonzero d9, so d9 = 0 zeroes
                        // f13 to f15 even when d6 is nonzero; the other layout checks d6 alone.
                        if (d6 != 0 && d9 != 0)
                        {
                            if (dtz6_2 != null && dtz6_2.Rows.Count > 0)
                            {
                                z1 = dtz6_2.Rows[0]["z01"].ToString().Trim() == "" ? 0 : double.Parse(dtz6_2.Rows[0]["z01"].ToString().Trim());
                                z2 = dtz6_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz6_2.Rows[0]["z05"].ToString().Trim());
                                row["f13"] = Math.Round((z1 + z2) / d6, 2);

                                z1 = dtz6_2.Rows[0]["z01"].ToString().Trim() == "" ? 0 : double.Parse(dtz6_2.Rows[0]["z01"].ToString().Trim());
                                row["f14"] = Math.Round(z1 / d6, 2);

                                z1 = dtz6_2.Rows[0]["z10"].ToString().Trim() == "" ? 0 : double.Parse(dtz6_2.Rows[0]["z10"].ToString().Trim());
                                row["f15"] = Math.Round(z1 / d6, 2);
                            }
                        }
                        else
                        {
                            row["f13"] = 0;
                            row["f14"] = 0;
                            row["f15"] = 0;
                        }
                    }
                }
                else
                {
                    // The non-Fubiao layout: the same 15 quantities in the same order, placed at
                    // f02, f05, f08 and so on up to f44, three columns apart.
                    if (dtz5_2 != null && dtz5_2.Rows.Count > 0)
                    {
                        d6 = dtz5_2.Rows[0]["z20"].ToString().Trim() == "" ? 0 : double.Parse(dtz5_2.Rows[0]["z20"].ToString().Trim());
                        d7 = dtz5_2.Rows[0]["z21"].ToString().Trim() == "" ? 0 : double.Parse(dtz5_2.Rows[0]["z21"].ToString().Trim());
                        d4 = dtz5_2.Rows[0]["z16"].ToString().Trim() == "" ? 0 : double.Parse(dtz5_2.Rows[0]["z16"].ToString().Trim());
                        d5 = dtz5_2.Rows[0]["z17"].ToString().Trim() == "" ? 0 : double.Parse(dtz5_2.Rows[0]["z17"].ToString().Trim());
                        d8 = (8 * d4 + 4 * d6) / 12;
                        d9 = (8 * (d4 - d5) + 4 * (d6 - d7)) / 12;
                        if (d8 != 0)
                        {
                            if (dtz3j_2 != null && dtz3j_2.Rows.Count > 0)
                            {
                                z1 = dtz3j_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz3j_2.Rows[0]["z02"].ToString().Trim());
                                // The z3j entries go to f02, f05, f08 and f11, each divided by d8.
                                row["f02"] = Math.Round(z1 / d8, 2);

                                z1 = dtz3j_2.Rows[0]["z03"].ToString().Trim() == "" ? 0 : double.Parse(dtz3j_2.Rows[0]["z03"].ToString().Trim());
                                z3 = dtz3j_2.Rows[0]["z04"].ToString().Trim() == "" ? 0 : double.Parse(dtz3j_2.Rows[0]["z04"].ToString().Trim());
                                row["f05"] = Math.Round((z1 + z3) / d8, 2);

                                z1 = dtz3j_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz3j_2.Rows[0]["z05"].ToString().Trim());
                                z3 = dtz3j_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(dtz3j_2.Rows[0]["z06"].ToString().Trim());
                                row["f08"] = Math.Round((z1 + z3) / d8, 2);

                                z1 = dtz3j_2.Rows[0]["z09"].ToString().Trim() == "" ? 0 : double.Parse(dtz3j_2.Rows[0]["z09"].ToString().Trim());
                                row["f11"] = Math.Round(z1 / d8, 2);
                            }
                        }
                        else
                        {
                            row["f02"] = 0;
                            row["f05"] = 0;
                            row["f08"] = 0;
                            row["f11"] = 0;
                        }
                        // The z4j entries go to f14 through f35, three columns apart, each divided
                        // by d9.
                        if (d9 != 0)
                        {
                            if (dtz4ja_2 != null && dtz4ja_2.Rows.Count > 0)
                            {
                                z1 = dtz4ja_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz4ja_2.Rows[0]["z02"].ToString().Trim());
                                row["f14"] = Math.Round(z1 / d9, 2);

                                d4 = dtz4ja_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz4ja_2.Rows[0]["z05"].ToString().Trim());
                                d5 = dtz4ja_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(dtz4ja_2.Rows[0]["z06"].ToString().Trim());
                                row["f17"] = Math.Round((d4 + d5) / d9, 2);
                            }
                            if (dtz4jb_2 != null && dtz4jb_2.Rows.Count > 0)
                            {
                                z1 = dtz4jb_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jb_2.Rows[0]["z02"].ToString().Trim());
                                row["f20"] = Math.Round(z1 / d9, 2);

                                z1 = dtz4jb_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jb_2.Rows[0]["z05"].ToString().Trim());
                                z3 = dtz4jb_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jb_2.Rows[0]["z06"].ToString().Trim());
                                row["f23"] = Math.Round((z1 + z3) / d9, 2);
                            }
                            if (dtz4jc_2 != null && dtz4jc_2.Rows.Count > 0)
                            {
                                double d1 = dtz4jc_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jc_2.Rows[0]["z02"].ToString().Trim());
                                row["f26"] = Math.Round(d1 / d9, 2);

                                double d2 = dtz4jc_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jc_2.Rows[0]["z05"].ToString().Trim());
                                double d3 = dtz4jc_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jc_2.Rows[0]["z06"].ToString().Trim());
                                row["f29"] = Math.Round((d2 + d3) / d9, 2);
                            }
                            if (dtz4jd_2 != null && dtz4jd_2.Rows.Count > 0)
                            {
                                double d1 = dtz4jd_2.Rows[0]["z02"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jd_2.Rows[0]["z02"].ToString().Trim());
                                row["f32"] = Math.Round(d1 / d9, 2);

                                double d2 = dtz4jd_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jd_2.Rows[0]["z05"].ToString().Trim());
                                double d3 = dtz4jd_2.Rows[0]["z06"].ToString().Trim() == "" ? 0 : double.Parse(dtz4jd_2.Rows[0]["z06"].ToString().Trim());
                                row["f35"] = Math.Round((d2 + d3) / d9, 2);
                            }
                        }
                        else
                        {
                            row["f14"] = 0;
                            row["f17"] = 0;
                            row["f20"] = 0;
                            row["f23"] = 0;
                            row["f26"] = 0;
                            row["f29"] = 0;
                            row["f32"] = 0;
                            row["f35"] = 0;
                        }
                        // Only d6 is checked here; a nonzero d6 with no z6 row leaves f38, f41 and
                        // f44 unchanged.
                        if (d6 != 0)
                        {
                            if (dtz6_2 != null && dtz6_2.Rows.Count > 0)
                            {
                                z1 = dtz6_2.Rows[0]["z01"].ToString().Trim() == "" ? 0 : double.Parse(dtz6_2.Rows[0]["z01"].ToString().Trim());
                                z2 = dtz6_2.Rows[0]["z05"].ToString().Trim() == "" ? 0 : double.Parse(dtz6_2.Rows[0]["z05"].ToString().Trim());
                                row["f38"] = Math.Round((z1 + z2) / d6, 2);

                                z1 = dtz6_2.Rows[0]["z01"].ToString().Trim() == "" ? 0 : double.Parse(dtz6_2.Rows[0]["z01"].ToString().Trim());
                                row["f41"] = Math.Round(z1 / d6, 2);
                                z1 = dtz6_2.Rows[0]["z10"].ToString().Trim() == "" ? 0 : double.Parse(dtz6_2.Rows[0]["z10"].ToString().Trim());
                                row["f44"] = Math.Round(z1 / d6, 2);
                            }
                        }
                        else
                        {
                            row["f38"] = 0;
                            row["f41"] = 0;
                            row["f44"] = 0;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Swallowed so that the callers still return true; a parse failure partway through
                // leaves the columns before it written and the rest unchanged.
                log.Error("分析表7的GetDataPublic方法出错", ex);
            }
        }
    }
}
