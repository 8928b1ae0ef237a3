/*
 * Builds one result table for each key in SchXuhao and stores it in DataSave under Tablename, "$"
 * and the key. GetFXBData sets the shared Schooldif field before building each table, and both row
 * methods read that field, so it must be set before they run. GetFXbDatafbiao creates the rows,
 * calls GetDataFromLastYear and GetDataInTable when not in fubiao mode, and asks
 * GetDataJYBandlevel for the per-student values. GetDataJYBandlevel reads a student-count row from
 * var_z5_1_var and six spending rows from var_z15_1_var, then writes spending divided by a
 * weighted student count into f-columns. Each method logs any exception and returns false.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace IxvoLia.View.Analysis
{/// <summary>
    /// 分析表 9：非寄宿制学校 生均公用经费情况
    /// </summary>
    public class Table9Report : FXBBase
    {
        /// <summary>
        /// Maps each table key to the xuhao code queried in var_z5_1_var; the code 3, 4 or 5 also
        /// picks the block of six xuhao codes read from var_z15_1_var (7–12, 13–18 or 19–24).
        /// </summary>
        private Dictionary<string, int> SchXuhao;
        public Table9Report(string dqdm, string dqmc, int levelnumber,
            int num, int numlastyear,
            string tablenamelastyear, string tablename, string schooldif, bool fubiao)
            : base(dqdm, dqmc, levelnumber, num, numlastyear, tablenamelastyear, tablename, schooldif, fubiao)
        {
            SchXuhao = new Dictionary<string, int>();
            SchXuhao.Add("9_1", 3);
            SchXuhao.Add("9_2", 4);
            SchXuhao.Add("9_3", 5);
        }

        /// <summary>
        /// Builds the tables one key at a time and returns false at the first failure, leaving the
        /// tables for earlier keys already in DataSave.
        /// </summary>
        public override bool GetFXBData()
        {
            try
            {
                foreach (string key in SchXuhao.Keys)
                {
                    // Schooldif is base-class state that GetFXbDatafbiao writes into each row and
                    // GetDataJYBandlevel uses as a SchXuhao key, so it must change before those
                    // calls for this key.
                    Schooldif=key.ToString();
                    System.Data.DataTable dt = null;
                    // A Tablename of T and the key 9_2 give "T$9_2", the same name used as the
                    // DataSave key below.
                    CreateTable(Tablename + "$" + Schooldif, Num, out  dt);
                    // Both branches make the same call and differ only in the flag, which always
                    // equals Fubiao.
                    if (Fubiao)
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
                    DataSave.Add(Tablename + "$" + Schooldif, dt);
                }
                return true;
            }
            catch(Exception ex)
            {
                log.Error("分析表9的GetFXBData出错",ex);
                return false;
            }
        }

        /// <summary>
        /// 分析表9
        /// </summary>
        /// <param name="fxbdt"></param>
        /// <param name="isFubiao"></param>
        private bool GetFXbDatafbiao(ref System.Data.DataTable fxbdt, bool isFubiao)
        {
            try
            {
                // Every successful call appends the main row, filled with dqdm, levelnum and
                // schooldif, as the last row of the table, after any band and level rows.
                System.Data.DataRow row = fxbdt.NewRow();
                row["dqdm"] = DQDM;
                row["levelnum"] = LevelNumber;
                row["schooldif"] = Schooldif;

                System.Data.DataRow rowBand = null;
                System.Data.DataRow rowLevel = null;

                // When DQDM is "00" and xzhz is false, three rows are built and told apart by
                // lsjbdm: 0 for rowBand, 1 for rowLevel and 2 for the main row; otherwise only the
                // main row exists, with lsjbdm 3.
                if (DQDM == "00" && !xzhz)
                {
                    row["lsjbdm"] = 2;

                    rowBand = fxbdt.NewRow();
                    rowBand["dqdm"] = DQDM;
                    rowBand["levelnum"] = LevelNumber;
                    rowBand["lsjbdm"] = 0;
                    rowBand["schooldif"] = Schooldif;

                    rowLevel = fxbdt.NewRow();
                    rowLevel["dqdm"] = DQDM;
                    rowLevel["levelnum"] = LevelNumber;
                    rowLevel["lsjbdm"] = 1;
                    rowLevel["schooldif"] = Schooldif;
                }
                else
                {
                    row["lsjbdm"] = 3;
                }

                //非复表时，取去年数据
                if (!isFubiao && !xzhz)
                {
                    // Inside this branch xzhz is false, so when DQDM is "00" the band and level
                    // rows were created above and are not null.
                    if (DQDM == "00")
                    {
                        GetDataFromLastYear(row);
                        GetDataFromLastYear(rowBand);
                        GetDataFromLastYear(rowLevel);
                    }
                    else
                    {
                        GetDataFromLastYear(row);
                    }
                }

                // Only LevelNumber -1, 0, 1 and 2 fetch per-student values; any other level keeps
                // just the values copied in and completed below.
                switch (LevelNumber)
                {
                    case -1:
                        if (!xzhz)
                        {
                            // The band and level rows are added before they are filled; values set
                            // on a DataRow after Rows.Add still show in the table, and these rows
                            // end up ahead of the main row.
                            fxbdt.Rows.Add(rowBand);
                            fxbdt.Rows.Add(rowLevel);
                            // Remarks 0, 1 and 2 pick the summed query for the band, level and
                            // total rows in GetDataJYBandlevel; a false from any of them aborts
                            // the whole table.
                            if (!GetDataJYBandlevel(rowBand, true, 0))
                            {
                                return false;
                            }
                            if (!GetDataJYBandlevel(rowLevel, true, 1))
                            {
                                return false;
                            }

                            //合计
                            if (!GetDataJYBandlevel(row, true, 2))
                            {
                                return false;
                            }

                            //从本表取数据
                            if (!isFubiao)
                            {
                                // The band and level rows get the same per-row steps here that the
                                // main row gets after the switch, because those later steps only
                                // touch the main row.
                                GetDataInTable(rowBand);
                                GetDataInTable(rowLevel);
                            }
                            //计算未加行总
                            CompleteRow(rowBand, Num);
                            CompleteRow(rowLevel, Num);
                        }
                        else
                        {
                            // With xzhz set, GetDataJYBandlevel ignores isSum and remark, so the 4
                            // here has no effect on the query.
                            if (!GetDataJYBandlevel(row, true, 4))
                            {
                                return false;
                            }
                        }


                        break;
                    case 0:
                    case 1:
                    case 2:
                        // Levels 0 to 2 use the unsummed query with isSum false; the remark 3 is
                        // not read on that path.
                        if (!GetDataJYBandlevel(row, false, 3))
                        {
                            return false;
                        }
                        break;
                }
                //从本表取数据
                if (!isFubiao)
                {
                    GetDataInTable(row);
                }
                //计算未加行总
                CompleteRow(row, Num);
                fxbdt.Rows.Add(row);

                return true;
            }
            catch(Exception ex)
            {
                log.Error("分析表9的GetFXbDatafbiao出错",ex);
                return false;
            }
        }

        /// <summary>
        /// Fills the f-columns of row with spending per student for the current Schooldif. Returns
        /// true without touching row when no student row is found, and false for an unknown key or
        /// a spending xuhao outside the expected six.
        /// </summary>
        private bool GetDataJYBandlevel(System.Data.DataRow row, bool isSum, int remark)
        {
            try
            {
                // A Schooldif that is not in SchXuhao throws KeyNotFoundException, which is caught
                // below and returned as false; the three keys give only 3, 4 or 5, so the i != 0
                // test always passes for them.
                int i = SchXuhao[Schooldif];
                if (i != 0)
                {
                    List<string> codelist = new List<string>();
                    codelist.Add(i.ToString());

                    System.Data.DataTable dt5_1 = null;
                    System.Data.DataTable dt15_1 = null;

                    // In xzhz mode, DQDM "00" sums the rows of every code in DQDM_list, and any
                    // other DQDM reads its own unsummed row.
                    if(xzhz)
                    {
                        if (DQDM == "00")
                        {
                            dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z16) as z16,sum(z20) as z20", DQDM_list, codelist);
                        }
                        else
                        {
                            dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao, z16,z20", DQDM, codelist);
                        }

                    }
                    else
                    {
                        // Remarks 0 and 1 are passed on as they are; any other remark, 2 included,
                        // passes 2, and the unsummed query also passes 2.
                        if (isSum)
                        {
                            if (remark == 0)
                            {
                                dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z16) as z16,sum(z20) as z20", DQDM, codelist, 0);
                            }
                            else if (remark == 1)
                            {
                                dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z16) as z16,sum(z20) as z20", DQDM, codelist, 1);
                            }
                            else
                            {
                                dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z16) as z16,sum(z20) as z20", DQDM, codelist, 2);
                            }
                        }
                        else
                        {
                            dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao, z16,z20", DQDM, codelist, 2);
                        }
                    }
                    

                    // The list is reused for the second query, so it is cleared first; otherwise
                    // code i would stay in it.
                    codelist.Clear();
                    int star = 0;
                    int num = 6;
                    // For example, i = 4 gives star 13 and the codes "13" to "18".
                    if (i == 3)//小学普通
                    {
                        star = 7;
                    }
                    else if (i == 4)//初中
                    {
                        star = 13;
                    }
                    else if (i == 5)//完全中学
                    {
                        star = 19;
                    }
                    else
                    {
                        return false;
                    }
                    for (int j = 0; j < num; j++)
                    {
                        codelist.Add((star + j).ToString());
                    }

                    if(xzhz)
                    {
                        if (DQDM == "00")
                        {
                            dt15_1 = dalfxb.SelectDataMulLine(var_z15_1_var, "xuhao,sum(z01) as z01", DQDM_list, codelist);
                        }
                        else
                        {
                            dt15_1 = dalfxb.SelectDataMulLine(var_z15_1_var, "xuhao,z01", DQDM, codelist);
                        }
                    }
                    else
                    {
                        if (isSum)
                        {
                            if (remark == 0)
                            {
                                dt15_1 = dalfxb.SelectDataMulLine(var_z15_1_var, "xuhao,sum(z01) as z01", DQDM, codelist, 0);
                            }
                            else if (remark == 1)
                            {
                                dt15_1 = dalfxb.SelectDataMulLine(var_z15_1_var, "xuhao,sum(z01) as z01", DQDM, codelist, 1);
                            }
                            else
                            {
                                dt15_1 = dalfxb.SelectDataMulLine(var_z15_1_var, "xuhao,sum(z01) as z01", DQDM, codelist, 2);
                            }
                        }
                        else
                        {
                            dt15_1 = dalfxb.SelectDataMulLine(var_z15_1_var, "xuhao,z01", DQDM, codelist, 2);
                        }
                    }
                    
                    double x01 = 0;//本学年公用经费支出
                    double qmrs = 0;//期末数
                    double z20 = 0;//本期学生数 
                    double xsh = 0;//学生数

                    string xuhao = string.Empty;//序号
                    string colum = string.Empty;//列名
                    int k = 0;
                    bool flag = false;

                    // Only the first student row is read; an empty z16 or z20 counts as 0, while a
                    // non-numeric value makes double.Parse throw and the call ends as false.
                    if (dt5_1 != null && dt5_1.Rows.Count > 0)
                    {
                        qmrs = dt5_1.Rows[0]["z16"].ToString().Trim() == "" ? 0 : double.Parse(dt5_1.Rows[0]["z16"].ToString().Trim());
                        z20 = dt5_1.Rows[0]["z20"].ToString().Trim() == "" ? 0 : double.Parse(dt5_1.Rows[0]["z20"].ToString().Trim());
                        // A weighted mean with weights 8 and 4 out of 12: z16 of 300 and z20 of
                        // 240 give (2400 + 960) / 12 = 280.
                        xsh = (8 * qmrs + 4 * z20) / 12;

                        // A zero student count skips the division, and the else branch writes 0
                        // instead.
                        if (xsh != 0)
                        {
                            if (dt15_1 != null && dt15_1.Rows.Count > 0)
                            {
                                for (int h = 0; h < dt15_1.Rows.Count; h++)
                                {
                                    xuhao = dt15_1.Rows[h]["xuhao"].ToString();
                                    x01 = dt15_1.Rows[h]["z01"].ToString().Trim() == "" ? 0 : double.Parse(dt15_1.Rows[h]["z01"].ToString().Trim());

                                    flag = false;
                                    // Only xuhao codes from star to star+5 are accepted; any other
                                    // code returns false, and the columns already written stay as
                                    // they are.
                                    for (int m = 0; m < num; m++)
                                    {
                                        if (xuhao == (star + m).ToString())
                                        {
                                            flag = true;
                                            // The Fubiao field, not the isFubiao argument, picks
                                            // the layout: either f01 to f06 side by side, or every
                                            // third column from k = 2 + 3m, giving f02, f05, f08,
                                            // f11, f14 and f17.
                                            if (Fubiao)
                                            {
                                                k = m + 1;
                                                // The zero padding makes k 5 give f05 and k 11 give
                                                // f11.
                                                if (k < 10)
                                                {
                                                    colum = "f0" + k;
                                                }
                                                else
                                                {
                                                    colum = "f" + k;
                                                }

                                                // Rounded to two places, so an x01 of 56000 over an
                                                // xsh of 280 gives 200.
                                                row[colum] = Math.Round(x01 / xsh, 2);
                                                break;
                                            }
                                            else
                                            {
                                                k = 2 + m * 3;
                                                if (k < 10)
                                                {
                                                    colum = "f0" + k;
                                                }
                                                else
                                                {
                                                    colum = "f" + k;
                                                }

                                                row[colum] = Math.Round(x01 / xsh, 2);
                                                break;
                                            }
                                        }
                                    }
                                    if (!flag)
                                    {
                                        return false;
                                    }
                                }

                            }
                        }
                        else
                        {
                            // Uses the same column mapping as above, but each matched column gets
                            // 0, so a zero student count is never divided by.
                            if (dt15_1 != null && dt15_1.Rows.Count > 0)
                            {
                                for (int n = 0; n < dt15_1.Rows.Count; n++)
                                {
                                    xuhao = dt15_1.Rows[n]["xuhao"].ToString();
                                    x01 = dt15_1.Rows[n]["z01"].ToString().Trim() == "" ? 0 : double.Parse(dt15_1.Rows[n]["z01"].ToString().Trim());

                                    flag = false;
                                    for (int m = 0; m < num; m++)
                                    {
                                        if (xuhao == (star + m).ToString())
                                        {
                                            flag = true;
                                            if (Fubiao)
                                            {
                                                k = m + 1;
                                                if (k < 10)
                                                {
                                                    colum = "f0" + k;
                                                }
                                                else
                                                {
                                                    colum = "f" + k;
                                                }
                                                row[colum] = 0;
                                                break;
                                            }
                                            else
                                            {
                                                k = 2 + m * 3;
                                                if (k < 10)
                                                {
                                                    colum = "f0" + k;
                                                }
                                                else
                                                {
                                                    colum = "f" + k;
                                                }
                                                row[colum] = 0;
                                                break;
                                            }
                                        }
                                    }
                                    if (!flag)
                                    {
                                        return false;
                                    }
                                }

                            }

                        }

                    }
                    // Also reached when dt5_1 is null or empty; no column is written, yet the call
                    // counts as a success.
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                log.Error("分析表9的GetDataJYBandlevel出错",ex);
                return false;
            }
        }
    }
}
