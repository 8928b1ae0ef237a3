/*
 * f9 builds analysis table 9 as one DataTable for each key in SchXuhao and stores each table in
 * DataSave. For each key, GetFXBData first sets the shared Schooldif field and then calls
 * GetFXbDatafbiao. That method fills a main row and, for code "00" outside xzhz, two extra rows
 * with lsjbdm 0 and 1. GetDataJYBandlevel reads one denominator row and six numerator rows through
 * dalfxb, then writes each numerator divided by a weighted denominator into the row's f columns.
 * Any step that fails returns false, and the remaining keys are not processed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using IxvoLia.JTableLibUnity;

namespace Beldevo.Year_2017_Rep.View.fxbsc
{
    public class f9:FXBBase
    {
        /// <summary>
        /// This maps each schooldif key to the xuhao used in queries. Its keys drive the loop in
        /// GetFXBData, and GetDataJYBandlevel turns xuhao 3, 4 and 5 into start rows 7, 13 and 19.
        /// </summary>
        Dictionary<string, int> SchXuhao;
        public f9(string dqdm, string dqmc, int levelnumber, int num, int numlastyear, string tablenamelastyear, string tablename, string schooldif, bool fubiao)
            : base(dqdm, dqmc, levelnumber, num, numlastyear, tablenamelastyear, tablename, schooldif, fubiao)
        {
            SchXuhao = new Dictionary<string, int>();
            SchXuhao.Add("9_1", 3);
            SchXuhao.Add("9_2", 4);
            SchXuhao.Add("9_3", 5);
        }
        public override bool GetFXBData()
        {
            try
            {
                DataTable fxbdt;
                foreach (string schooldif in SchXuhao.Keys)
                {
                    // Schooldif is shared state that both GetFXbDatafbiao and GetDataJYBandlevel
                    // read, so it must be set before the table for this key is built.
                    Schooldif = schooldif.ToString();
                    fxbdt = null;
                    // The table name joins Tablename, "$" and the key, so Tablename "T" with key
                    // "9_2" gives "T$9_2".
                    CreateTable(Tablename + "$" + Schooldif, Num, out fxbdt);
                    if (Fubiao)
                    {
                        if (!GetFXbDatafbiao(ref fxbdt, true))
                            return false;
                    }
                    else
                    {
                        if (!GetFXbDatafbiao(ref fxbdt, false))
                            return false;
                    }
                    // This line is reached only after the rows are built. On an earlier false
                    // return, tables for earlier keys stay in DataSave and later keys are skipped.
                    // A key that is already present makes Add throw, which the catch turns into
                    // false.
                    DataSave.Add(Tablename + "$" + Schooldif, fxbdt);
                }
                return true;
            }
            catch (Exception e)
            {
                log.Error("分析表9的GetFXBData出错", e);
                return false;
            }
        }
        private bool GetFXbDatafbiao(ref DataTable fxbdt, bool isFubiao)
        {
            try
            {

                #region 办学基本概况
                DataRow fxbrow = fxbdt.NewRow();
                fxbrow["dqdm"] = this.DQDM;
                fxbrow["levelnum"] = this.LevelNumber;
                fxbrow["schooldif"] = Schooldif;
                DataRow NewrowZK = null, fxbrowSumZK = null;
                // For code "00" outside xzhz, three rows are built: extra rows with lsjbdm 0 and
                // 1, and the main row with lsjbdm 2. Every other case gives the main row lsjbdm 3.
                if (DQDM == "00" && !xzhz)//全国的情况
                {
                    fxbrow["lsjbdm"] = 2;
                    NewrowZK = fxbdt.NewRow();
                    NewrowZK["dqdm"] = this.DQDM;
                    NewrowZK["levelnum"] = this.LevelNumber;
                    NewrowZK["lsjbdm"] = 0;
                    NewrowZK["schooldif"] = Schooldif;
                    fxbrowSumZK = fxbdt.NewRow();
                    fxbrowSumZK["dqdm"] = this.DQDM;
                    fxbrowSumZK["levelnum"] = this.LevelNumber;
                    fxbrowSumZK["lsjbdm"] = 1;
                    fxbrowSumZK["schooldif"] = Schooldif;
                }
                else
                {
                    fxbrow["lsjbdm"] = 3;
                }
                if (!isFubiao)//是否为副表  不是副表时 才导出1年的数据  副表1年的数据从主表取到，否则会重复导出
                {
                    // Under xzhz with code "00", the main row's lsjbdm is set to 2, replacing the
                    // 3 set above, and only that row gets last-year data.
                    if (xzhz && DQDM == "00")
                    {
                        fxbrow["lsjbdm"] = 2;
                        GetDataFromLastYear(fxbrow);
                    }
                    else if (DQDM == "00")
                    {
                        GetDataFromLastYear(fxbrow);
                        GetDataFromLastYear(NewrowZK);
                        GetDataFromLastYear(fxbrowSumZK);
                    }
                    else
                    {
                        GetDataFromLastYear(fxbrow);
                    }
                }
                // Level -1 queries with summing and passes remark 0, 1 and 2, matching each row's
                // lsjbdm. Levels 0 to 2 fetch plain values with remark 3. Any other level writes
                // no ratios.
                switch (this.LevelNumber)
                {
                    case -1:
                        if (!xzhz)//非新增地区
                        {
                            // The extra rows are added to the table before they are filled.
                            // Because a DataRow is a reference, later writes still reach the
                            // table. The main row is added only at the end of the method.
                            fxbdt.Rows.Add(NewrowZK);
                            fxbdt.Rows.Add(fxbrowSumZK);
                            if (!GetDataJYBandlevel(NewrowZK, true, 0))
                                return false;
                            if (!GetDataJYBandlevel(fxbrowSumZK, true, 1))
                                return false;
                            if (!GetDataJYBandlevel(fxbrow, true, 2))
                                return false;
                            if (!isFubiao)
                            {
                                GetDataInTable(NewrowZK);
                                GetDataInTable(fxbrowSumZK);
                            }
                            CompleteRow(NewrowZK, Num);
                            CompleteRow(fxbrowSumZK, Num);
                        }
                        else
                        {
                            if (!GetDataJYBandlevel(fxbrow, true, 4))//新增数据不区分
                                return false;
                        }
                        break;
                    case 0:
                    case 1:
                    case 2:
                        if (!GetDataJYBandlevel(fxbrow, false, 3))
                            return false;
                        break;
                }
                #endregion

                if (!isFubiao)
                {
                    GetDataInTable(fxbrow);
                }
                // CompleteRow runs after all the data has been written and before the main row is
                // added to the table.
                CompleteRow(fxbrow, Num);
                fxbdt.Rows.Add(fxbrow);
                return true;
            }
            catch (Exception e)
            {
                log.Error("分析表9的GetFXbDatafbiao出错", e);
                return false;
            }
        }
        private bool GetDataJYBandlevel(DataRow row, bool isSum, int remark)
        {
            try
            {
                // A Schooldif that is not a key in SchXuhao throws KeyNotFoundException, and the
                // catch below turns that into false.
                int xuhao = SchXuhao[Schooldif];
                if (xuhao == 0)
                    return false;
                List<string> valuelist = new List<string>();
                valuelist.Add(xuhao.ToString());
                DataTable dt = null;
                DataTable dt1 = null;
                if (xzhz)
                {
                    if (DQDM == "00")
                    {
                        // Under xzhz with code "00", values are summed over DQDM_list. Every other
                        // query uses the single code DQDM.
                        dt = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z16) as z16,sum(z20) as z20", DQDM_list, valuelist);
                    }
                    else
                    {
                        dt = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao, z16,z20", DQDM, valuelist);

                    }
                }
                else
                {
                    if (isSum)
                    {
                        // Remarks 0, 1 and 2 run the same summed query and differ only in the last
                        // argument passed through. Any other remark in this branch uses 2.
                        if (remark == 0)
                        {
                            dt = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z16) as z16,sum(z20) as z20", DQDM, valuelist,0);
                        }
                        else if (remark == 1)
                        {
                            dt = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z16) as z16,sum(z20) as z20", DQDM, valuelist,1);
                        }
                        else
                        {
                            dt = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z16) as z16,sum(z20) as z20", DQDM, valuelist,2);
                        }
                    }
                    else
                    {
                        dt = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao, z16,z20", DQDM, valuelist, 2);

                    }
                }
               
                //获取分子
                valuelist.Clear();
                //需要加总的子表配置
                int startRow = 0, count = 6;
                // Each xuhao selects six consecutive numerator rows. For example, xuhao 4 gives
                // startRow 13, so rows 13 through 18 are requested. An unknown xuhao returns
                // false.
                if (xuhao == 3)
                    startRow = 7;
                else if (xuhao == 4)
                    startRow = 13;
                else if (xuhao == 5)
                    startRow = 19;
                else
                    return false;
                for (int i = 0; i < count; i++)
                {
                    valuelist.Add((startRow + i).ToString());
                }
                if (xzhz)
                {
                    if (DQDM == "00")
                    {
                        dt1 = dalfxb.SelectDataMulLine(var_z15_1_var, "xuhao,sum(z01) as z01", DQDM_list, valuelist);

                    }
                    else
                    {
                        dt1 = dalfxb.SelectDataMulLine(var_z15_1_var, "xuhao,z01", DQDM, valuelist);

                    }
                }
                else
                {
                    if (isSum)
                    {
                        if (remark == 0)
                        {
                            dt1 = dalfxb.SelectDataMulLine(var_z15_1_var, "xuhao,sum(z01) as z01", DQDM, valuelist,0);
                        }
                        else if (remark == 1)
                        {
                            dt1 = dalfxb.SelectDataMulLine(var_z15_1_var, "xuhao,sum(z01) as z01", DQDM, valuelist,1);
                        }
                        else
                        {
                            dt1 = dalfxb.SelectDataMulLine(var_z15_1_var, "xuhao,sum(z01) as z01", DQDM, valuelist,2);
                        }
                    }
                    else
                    {
                        dt1 = dalfxb.SelectDataMulLine(var_z15_1_var, "xuhao,z01", DQDM, valuelist, 2);

                    }
                }
              

                double fz = 0, FTZ = 0, FMZ = 0, FMD = 0;
                string xuhao1 = string.Empty, fzStr = string.Empty;
                int addindex = 0;
                bool isExit = false;
                // If the denominator query returns no rows, no cell is written and the method
                // still returns true.
                if (dt != null && dt.Rows.Count > 0)
                {
                    // An empty value counts as 0. Text that is not a number makes double.Parse
                    // throw, which the catch turns into false.
                    FMZ = dt.Rows[0]["z16"].ToString().Trim() == "" ? 0 : double.Parse(dt.Rows[0]["z16"].ToString().Trim());
                    FTZ = dt.Rows[0]["z20"].ToString().Trim() == "" ? 0 : double.Parse(dt.Rows[0]["z20"].ToString().Trim());
                    // FMD weights z16 by 8 and z20 by 4 over 12. For example, z16 = 60 and z20 =
                    // 30 give (480 + 120) / 12 = 50.
                    FMD = (8 * FMZ + 4 * FTZ) / 12;

                    if (dt1 != null && dt1.Rows.Count > 0)
                    {
                        for (int j = 0; j < dt1.Rows.Count; j++)
                        {
                            xuhao1 = dt1.Rows[j]["xuhao"].ToString();
                            fz = dt1.Rows[j]["z01"].ToString().Trim() == "" ? 0 : double.Parse(dt1.Rows[j]["z01"].ToString().Trim());
                            isExit = false;
                            // This finds the position i of the returned xuhao among the six
                            // requested rows. A returned xuhao outside that range makes the whole
                            // method return false.
                            for (int i = 0; i < count; i++)
                            {
                                if (xuhao1 == (startRow + i).ToString())
                                {
                                    isExit = true;
                                    // With Fubiao set, the values go to f01 through f06 in order.
                                    // Otherwise they go to every third column starting at f02, so
                                    // i = 0 gives f02 and i = 5 gives f17.
                                    if (Fubiao)
                                    {
                                        addindex = i + 1;
                                        fzStr = string.Format("f{0:D2}", addindex);
                                        // When FMD is zero the cell gets -999999 instead of a
                                        // quotient. Otherwise the ratio is rounded to two places
                                        // with halves rounded away from zero. For example, fz =
                                        // 12.5 with FMD = 50 gives 0.25.
                                        row[fzStr] = FMD == 0 ? -999999 : Math.Round(fz / FMD, 2, MidpointRounding.AwayFromZero);
                                    }
                                    else
                                    {
                                        addindex = 2 + i * 3;
                                        fzStr = string.Format("f{0:D2}", addindex);
                                        row[fzStr] = FMD == 0 ? -999999 : Math.Round(fz / FMD, 2, MidpointRounding.AwayFromZero);
                                    }

                                    break;
                                }
                            }
                            // A row whose xuhao matched none of the six requested rows stops
                            // processing and returns false, even if earlier columns were already
                            // written.
                            if (!isExit)
                                return false;
                        }
                    }
                }

                
                return true;
            }
            catch (Exception e)
            {
                log.Error("分析表9的GetDataJYBandlevel出错", e);
                return false;
            }
        }

    }
}
