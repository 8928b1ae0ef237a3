/*
 * Builds analysis table 8 as a set of DataTables, one for each key of SchXuhao, and adds one row
 * to each. GetFXBData sets the shared Schooldif to the key, creates the table and passes it to
 * GetFXbDatafbiao. That method fills the identifying columns, then the last-year, level-specific
 * and in-table values, and finishes the row with CompleteRow. GetDataJYBandlevel supplies the
 * level-specific values: for the key's xuhao it reads one z19 base value and six z01 values, and
 * writes each z01/z19 ratio into an f-column. Any false result or exception stops the run with
 * false.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Beldevo.DataAccess.Fxbinfor;

namespace Beldevo.Module2015.FxbAnalysis
{
    public class FxbTable8 : FXBBase
    {
        /// <summary>
        /// Maps each sub-table key to the xuhao used in the z19 query. GetDataJYBandlevel also
        /// derives from it the first of six consecutive z01 xuhao values (3→7, 4→13, 5→19).
        /// </summary>
        private Dictionary<string, int> SchXuhao = new Dictionary<string, int>();

        /// <summary>
        /// The schooldif argument reaches the base class, but GetFXBData overwrites Schooldif with
        /// each SchXuhao key before any data is read.
        /// </summary>
        public FxbTable8(string dqdm, string dqmc, int levelnumber, int num, int numlastyear, string tablenamelastyear, string tablename,string schooldif,bool fubiao)
            : base(dqdm, dqmc, levelnumber, num, numlastyear, tablenamelastyear, tablename,schooldif, fubiao)
        {
            SchXuhao.Add("8_1", 3);
            SchXuhao.Add("8_2", 4);
            SchXuhao.Add("8_3", 5);
        }

        /// <summary>
        /// Returns true only when every sub-table is built and stored. On the first failure it
        /// returns false at once, and tables stored by earlier iterations are not removed from
        /// DataSave.
        /// </summary>
        public override bool GetFXBData()
        {
            try
            {
                foreach (string item in SchXuhao.Keys)
                {
                    // Schooldif is shared state: GetFXbDatafbiao writes it into the row and
                    // GetDataJYBandlevel uses it to look up the xuhao, so it must be set before
                    // those calls.
                    Schooldif = item.ToString();

                    DataTable fxbdt = null;

                    // The table name and its DataSave key are the same string, e.g. Tablename
                    // followed by "$8_2" for the second key.
                    this.CreateTable(Tablename + "$" + Schooldif, Num, out fxbdt);
                    // The two branches differ only in the flag passed. With Fubiao set, the
                    // last-year and in-table steps are skipped.
                    if (Fubiao)
                    {
                        if (!this.GetFXbDatafbiao(ref fxbdt,true))
                        {
                            return false;
                        }

                    }
                    else
                    {
                        if (!this.GetFXbDatafbiao(ref fxbdt,false))
                        {
                            return false;
                        }
                    }

                    // The table is stored only after its row was filled without failure.
                    DataSave.Add(Tablename + "$" + Schooldif, fxbdt);
                }

                return true;
            }

            catch (Exception ex)
            {
                // Exceptions from any step, including DataSave.Add, end here and become a false
                // result.
                log.Error("分析表8的GetFXBData出错", ex);
                return false;
            }
        }

        /// <summary>
        /// 获得附表分析表数据
        /// </summary>
        private bool GetFXbDatafbiao(ref DataTable fxbdt, bool isFubiao)
        {
            try
            {
                // The row is added to fxbdt only at the end, so a false return leaves the table
                // without it.
                DataRow row = fxbdt.NewRow();


                // dqdm, levelnum and schooldif identify the row and are set before any data step
                // runs.
                row["dqdm"] = DQDM;
                row["levelnum"] = LevelNumber;
                row["schooldif"] = Schooldif;
                if (!isFubiao)
                {
                    // Last-year values are filled before the level values, so a column written by
                    // both steps keeps the later value.
                    this.GetDataFromLastYear(row);
                }
                // Level -1 asks for summed values (isSum true), and levels 0, 1 and 2 ask for
                // single values. Levels 3 and 4, and any level not listed, fetch nothing in this
                // switch.
                switch (LevelNumber)
                {
                    case -1://津贴
                        if (!this.GetDataJYBandlevel(row, true))
                        {
                            return false;
                        }
                        break;
                    case 0://学校合计
                        if (!this.GetDataJYBandlevel(row, false))
                        {
                            return false;
                        }
                        break;
                    case 1://省级
                        if (!this.GetDataJYBandlevel(row, false))
                        {
                            return false;
                        }
                        break;
                    case 2://地市级
                        if (!this.GetDataJYBandlevel(row,false))
                        {
                            return false;
                        }
                        break;
                    case 3://县(区)级
                        
                        break;
                    case 4://乡镇级
                        
                        break;
                }
                if (!isFubiao)
                {
                    this.GetDataInTable(row);
                }
                // CompleteRow runs for both main and appended tables, after every data step, with
                // the table's Num.
                this.CompleteRow(row, this.Num);

                fxbdt.Rows.Add(row);
                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表8的GetFXbDatafbiao出错", ex);
                return false;
            }
        }

        /// <summary>
        /// Fills f-columns of row with the ratio z01/z19 for the current Schooldif. Returns false
        /// if the key is unknown, the data-access object can't be resolved, or a z01 row carries an
        /// xuhao outside the expected six. Returns true without writing anything when the z19 query
        /// returns no rows.
        /// </summary>
        private bool GetDataJYBandlevel(DataRow row, bool isSum)
        {
            try
            {
                // The indexer throws for a key not in SchXuhao; the catch below turns that into
                // false.
                int zdhzXuhao = SchXuhao[Schooldif];
                if (zdhzXuhao == 0)
                {
                    return false;
                }

                List<string> zdlist = new List<string>();
                zdlist.Add(zdhzXuhao.ToString());

                IDALFxb dalfxb = DataAccess.DALResolver.Instance.Resolve<IDALFxb>();
                if (dalfxb == null)
                {
                    return false;
                }
                DataTable dtZD1=null;
                DataTable dtZD2=null;
                // In aggregate mode both queries sum over DQDM_list whatever isSum says. Otherwise
                // isSum chooses between a summed value and the raw column for the single DQDM.
                if (this.IsAggregate)
                {
                    dtZD1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z19) as z19", this.DQDM_list, zdlist);
                }
                else
                {
                    if (isSum)
                    {
                        dtZD1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z19) as z19", this.DQDM, zdlist);
                    }
                    else
                    {
                        dtZD1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao, z19", this.DQDM, zdlist);
                    }
                }
                // The list is reused for the second query, so the z19 xuhao must be cleared first.
                zdlist.Clear();

                int j = 0;
                int rows = 6;
                // j is the first of six consecutive z01 xuhao values: xuhao 3 gives 7..12, 4 gives
                // 13..18, and 5 gives 19..24.
                if (zdhzXuhao == 3)
                {
                    j = 7;
                }
                else if (zdhzXuhao == 4)
                {
                    j = 13;
                }
                else if (zdhzXuhao == 5)
                {
                    j = 19;
                }
                else
                {
                    return false;
                }
                
                for (int m = 0; m < rows; m++)
                {
                    zdlist.Add((j + m).ToString());
                }
                if (this.IsAggregate)
                {
                    dtZD2 = dalfxb.SelectDataMulLine(var_z15_1_var, "xuhao,sum(z01) as z01", this.DQDM_list, zdlist);
                }
                else
                {
                    if (isSum)
                    {
                        dtZD2 = dalfxb.SelectDataMulLine(var_z15_1_var, "xuhao,sum(z01) as z01", this.DQDM, zdlist);
                    }
                    else
                    {
                        dtZD2 = dalfxb.SelectDataMulLine(var_z15_1_var, "xuhao,z01", this.DQDM, zdlist);
                    }
                }

                double tmpz01 = 0;
                double tmpz19 = 0;
                string xuhao = string.Empty;
                string fuhao = string.Empty;
                int fnum = 0;
                bool b = false;
                if (dtZD1 != null && dtZD1.Rows.Count > 0)
                {
                    // Only the first row of the z19 result is used. A blank value counts as 0, and
                    // a non-numeric one throws into the catch.
                    tmpz19 = dtZD1.Rows[0]["z19"].ToString().Trim() == "" ? 0 : double.Parse(dtZD1.Rows[0]["z19"].ToString().Trim());
                    // Dividing by a zero base would give Infinity or NaN, so the else branch
                    // writes 0 into each matched column instead of a ratio.
                    if (tmpz19 != 0)
                    {
                        if (dtZD2 != null && dtZD2.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtZD2.Rows.Count; i++)
                            {
                                xuhao = dtZD2.Rows[i]["xuhao"].ToString();
                                tmpz01 = dtZD2.Rows[i]["z01"].ToString().Trim() == "" ? 0 : double.Parse(dtZD2.Rows[i]["z01"].ToString().Trim());

                                b = false;
                                // The position k of the xuhao inside j..j+5 decides which column
                                // is written.
                                for (int k = 0; k < rows; k++)
                                {
                                    if (xuhao == (j + k).ToString())
                                    {
                                        b = true;
                                        if (this.Fubiao)
                                        {
                                            // Appended tables use consecutive columns: k 0..5
                                            // gives f01..f06.
                                            fnum = k + 1;
                                            if (fnum < 10)
                                            {
                                                fuhao = "f0" + fnum;
                                            }
                                            else
                                            {
                                                fuhao = "f" + fnum;
                                            }
                                            // Example: z01 = 30 and z19 = 120 give 0.25.
                                            row[fuhao] = Math.Round((tmpz01 / tmpz19), 2);
                                        }
                                        else
                                        {
                                            // Main tables use every third column starting at f02:
                                            // k 0..5 gives f02, f05, f08, f11, f14 and f17.
                                            fnum = 2 + k * 3;
                                            if (fnum < 10)
                                            {
                                                fuhao = "f0" + fnum;
                                            }
                                            else
                                            {
                                                fuhao = "f" + fnum;
                                            }
                                            row[fuhao] = Math.Round((tmpz01 / tmpz19), 2);
                                        }
                                        break;
                                    }
                                }
                                // An xuhao outside the range ends the method with false. Columns
                                // already written for earlier rows stay in the row.
                                if (!b)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Same column mapping as above, with 0 in place of the ratio.
                        if (dtZD2 != null && dtZD2.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtZD2.Rows.Count; i++)
                            {
                                xuhao = dtZD2.Rows[i]["xuhao"].ToString();

                                tmpz01 = dtZD2.Rows[i]["z01"].ToString().Trim() == "" ? 0 : double.Parse(dtZD2.Rows[i]["z01"].ToString().Trim());

                                b = false;
                                for (int k = 0; k < rows; k++)
                                {
                                    if (xuhao == (j + k).ToString())
                                    {
                                        b = true;
                                        if (this.Fubiao)
                                        {
                                            fnum = k + 1;
                                            if (fnum < 10)
                                            {
                                                fuhao = "f0" + fnum;
                                            }
                                            else
                                            {
                                                fuhao = "f" + fnum;
                                            }
                                            row[fuhao] = 0;
                                        }
                                        else
                                        {
                                            fnum = 2 + k * 3;
                                            if (fnum < 10)
                                            {
                                                fuhao = "f0" + fnum;
                                            }
                                            else
                                            {
                                                fuhao = "f" + fnum;
                                            }
                                            row[fuhao] = 0;
                                        }
                                        break;
                                    }
                                }
                                if (!b)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                log.Error("分析表8的GetDataJYBandlevel出错", ex);
                return false;
            }
        }
    }
}
