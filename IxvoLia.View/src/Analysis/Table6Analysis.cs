/*
 * Builds production analysis table 6 as a DataTable of ratios. For a fixed set of item numbers
 * (xuhao) it reads two source tables through dalfxb, pairs their rows by position, and divides z13
 * + z14 by a weighted mix of z16 and z20. GetFXBData creates the empty table, picks GetFXbDataf6
 * or the Fubiao variant GetFXbDataf6f, and stores the result in DataSave. Each builder makes a
 * main row, plus lsjbdm 0 and 1 rows at level -1 outside xzhz mode, and passes every row to
 * GetDataLevel, which queries and then calls GetData to fill the f-columns. Fubiao also decides
 * which f-column each ratio goes into, and failures end as a logged false rather than an
 * exception.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Data;
using System.Windows.Forms;
namespace IxvoLia.View.Analysis
{
  public  class Table6Analysis:FXBBase
    {
        /// <summary>
        /// f6 ：生产分析表6
        /// </summary>
        /// <param name="dqdm">编码</param>
      public Table6Analysis(string dqdm,
          string dqmc, int levelnumber, int num, int numlastyear,
           string tablenamelastyear, string tablename, string schooldif, bool fubiao)
          : base(dqdm, dqmc, levelnumber, num, numlastyear, tablenamelastyear, tablename, schooldif, fubiao)
        {
        }
      /// <summary>
      /// 获得填报数据
      /// </summary>
      /// <returns>是否获得成功</returns>

      public override bool GetFXBData()
        {
            // Entry point: create the table, fill it with one of the two builders, and publish it
            // only if the builder reports success.
            try
            {
                DataTable fxbdt = null;
                // CreateTable hands the empty table back through its out parameter, and both
                // builders add their rows to this same instance.
                CreateTable(Tablename,Num, out fxbdt);
                // Fubiao selects the layout that writes the ratios into f01..f14 in order. The
                // other layout spreads them over every third column, from f02 to f41.
                if (Fubiao)
                {
                    // A false return means a query, row-count or item-number check failed inside
                    // the builder. The partly filled table is then dropped without being stored.
                    if (GetFXbDataf6f(ref fxbdt) == false)
                    {
                        return false;
                    }
                }
                else
                {
                    if (GetFXbDataf6(ref fxbdt) == false)
                    {
                        return false;
                    }
                }
                // The key is the table name with the "$empty" suffix appended, and nothing is
                // added to DataSave unless a builder returned true.
                DataSave.Add(Tablename + "$empty", fxbdt);
                return true; 
            }
            catch (Exception ex)
            {
                // Unlike the builders and GetData, which only log, this handler also shows the
                // exception text to the user before logging it.
                MessageBox.Show("分析表6_1中的GetFXBoxData方法出错，错误提示为："+ex,"警告",MessageBoxButtons.OK);
                log.Error("分析表6_1中的GetFXBoxData方法出错", ex);
                return false;
            }
        }
        /// <summary>
      /// 生成分析表
      /// </summary>
      /// <param name="fxbdt">分析表dt</param>
      /// <returns></returns>
        private bool GetFXbDataf6(ref DataTable fxbdt)
        {
            try
            {
               // fxbdr0 is the main row for the region. It is filled last and appended after any
               // split rows, so the lsjbdm 0 and 1 rows come before it in the output.
               DataRow fxbdr0 = fxbdt.NewRow();
                 fxbdr0["dqdm"] = DQDM;
                 fxbdr0["levelnum"] = LevelNumber;
                 DataRow fxbdr1 = null;
                 DataRow fxbdr2 = null;

                // Only region "00" outside xzhz mode is split into three rows (lsjbdm 2, 0 and 1).
                // In every other case fxbdr1 and fxbdr2 stay null and the main row gets lsjbdm 3.
                if (DQDM == "00"&&!xzhz )
                {
                    fxbdr0["lsjbdm"] =2;//子项数据
                    fxbdr1 = fxbdt.NewRow();
                    fxbdr1["dqdm"] = DQDM;
                    fxbdr1["levelnum"] = LevelNumber;
                    fxbdr1["lsjbdm"] = 0;//中央属院校数据
                    fxbdr2 = fxbdt.NewRow();
                    fxbdr2["dqdm"] = DQDM;
                    fxbdr2["levelnum"] = LevelNumber;
                    fxbdr2["lsjbdm"] = 1;//地方属院校数据
                  
                }
                else
                {
                    fxbdr0["lsjbdm"] = 3;//子项数据
                }
                // Last-year figures are loaded only outside xzhz mode, and always before any
                // current-year query runs on the row.
                if (!xzhz)
                { 
          
                if (DQDM == "00")
                {
                    
                    // When DQDM is "00" here, xzhz is false, so the condition above has already
                    // created fxbdr1 and fxbdr2.
                    GetDataFromLastYear(fxbdr0);
                    GetDataFromLastYear(fxbdr1);
                    GetDataFromLastYear(fxbdr2);
                  
                }
                else
                {
                    GetDataFromLastYear(fxbdr0);
                 
                    
                }
              }
                // Level -1 uses the summed queries. Levels 0, 1 and 2 use the unsummed query with
                // flag true and remark 3. Any other level runs no query, but the main row is still
                // completed and added below.
                switch (LevelNumber)
                {
                    case -1:
                        if (!xzhz)
                        {
                            // The split rows are added to the table before they are filled. Values
                            // set on a DataRow after Rows.Add still show in the table.
                            fxbdt.Rows.Add(fxbdr1);
                            fxbdt.Rows.Add(fxbdr2);
                            // Each call stops the method on false. Rows already added stay in
                            // fxbdt, but GetFXBData then returns false without storing the table.
                            if (GetDataLevel(fxbdr0, false, 2) == false)
                            {
                                return false;
                            }
                            if (GetDataLevel(fxbdr1, false, 0) == false)
                            {
                                return false;
                            }
                            if (GetDataLevel(fxbdr2, false, 1) == false)
                            {
                                return false;
                            }
                            // Each split row gets GetDataInTable and then CompleteRow after its
                            // ratios are set, and the main row goes through the same two steps
                            // below.
                            GetDataInTable(fxbdr1);
                            CompleteRow(fxbdr1, Num);

                            GetDataInTable(fxbdr2);
                            CompleteRow(fxbdr2, Num);
                        }
                        else
                        {
                            // In xzhz mode remark 4 is passed, but GetDataLevel's xzhz branch
                            // reads neither flag nor remark; it branches only on DQDM.
                            if (GetDataLevel(fxbdr0, false, 4) == false)
                            {
                                return false;
                            }
                        }
                        break;
                    case 0:
                    case 1:
                    case 2:
                        // flag true makes GetDataLevel fetch the plain z-columns without sum(),
                        // whatever remark is passed.
                        if (GetDataLevel(fxbdr0, true, 3) == false)
                        {
                            return false;
                        }
                        break;
                }
                // GetDataInTable and CompleteRow run on the main row only after its ratios and any
                // last-year data are in place, and the row is added last.
                GetDataInTable(fxbdr0);
                CompleteRow(fxbdr0, Num);
                fxbdt.Rows.Add(fxbdr0);
                return true;
            }
            catch (Exception ex)
            {
                // Logged only; the caller turns the false return into its own failure result.
                log.Error("分析表6_1中的GetFXbDataf6方法出错", ex);
                return false;
            }
            
        }

        /// <summary>
        /// Same row structure as GetFXbDataf6, but this variant never loads last-year data and
        /// never calls GetDataInTable. Its rows get only the computed ratios and CompleteRow.
        /// </summary>
        private bool GetFXbDataf6f(ref DataTable fxbdt)
        {
            try
            {
                DataRow fxbdr0 = fxbdt.NewRow();
                fxbdr0["dqdm"] = DQDM;
                fxbdr0["levelnum"] = LevelNumber;
                // The main row starts at lsjbdm 3 and becomes 2 when region "00" is split outside
                // xzhz mode. The level -1 branch below sets 2 again whenever it creates the split
                // rows.
                fxbdr0["lsjbdm"] = 3;//子项数据
                if (DQDM == "00"&&!xzhz)
                {
                    fxbdr0["lsjbdm"] = 2;//子项数据

                }
                switch (LevelNumber)
                {
                    case -1:
                        // Here the lsjbdm 0 and 1 rows are created for level -1 outside xzhz mode
                        // whatever DQDM is. GetFXbDataf6 ties them to DQDM "00".
                        if (!xzhz)
                        { 
                        fxbdr0["lsjbdm"] = 2;//子项数据
                        DataRow fxbdr1 = fxbdt.NewRow();
                        fxbdr1["dqdm"] = DQDM;
                        fxbdr1["levelnum"] = LevelNumber;
                        fxbdr1["lsjbdm"] = 0;//中央属院校数据
                        // As in the other builder, the split rows are added first so that they
                        // come before the main row, which is appended at the end.
                        fxbdt.Rows.Add(fxbdr1);
                        DataRow fxbdr2 = fxbdt.NewRow();
                        fxbdr2["dqdm"] = DQDM;
                        fxbdr2["levelnum"] = LevelNumber;
                        fxbdr2["lsjbdm"] = 1;//地方属院校数据
                        fxbdt.Rows.Add(fxbdr2);
                        if (GetDataLevel(fxbdr0, false, 2) == false)
                        {
                            return false;
                        }
                        if (GetDataLevel(fxbdr1, false, 0) == false)
                        {
                            return false;
                        }
                        if (GetDataLevel(fxbdr2, false, 1) == false)
                        {
                            return false;
                        }
                        // The split rows receive CompleteRow right after their queries. The main
                        // row is completed below after the switch.
                        CompleteRow(fxbdr1, Num);
                        CompleteRow(fxbdr2, Num);
                        }
                        else
                        {
                            // Remark 2 is passed in xzhz mode, but the xzhz branch of GetDataLevel
                            // ignores flag and remark.
                            if (GetDataLevel(fxbdr0,false,2) == false)
                            {
                                return false;
                            }
                        }
                        break;
                    case 0:
                    case 1:
                    case 2:
                        // Levels 0, 1 and 2 read unsummed columns with the trailing argument 2.
                        // Any other level leaves the main row without ratios but still completes
                        // and adds it.
                        if (GetDataLevel(fxbdr0, true, 3) == false)
                        {
                            return false;
                        }
                        break;
                }

                // The main row is completed and appended after all queries succeed. On any earlier
                // false it is never added.
                CompleteRow(fxbdr0, Num);
                
                fxbdt.Rows.Add(fxbdr0);
              
                return true;
            }
            catch (Exception ex)
            {
                 log.Error("生成分析6_1表出错", ex);
                return false;
            }
        }

        /// <summary>
        /// Chooses one of four query shapes, runs the same shape against both source tables, and
        /// passes the two results to GetData to fill row. In xzhz mode it branches only on DQDM;
        /// otherwise flag and remark decide the last argument and whether the columns are summed.
        /// </summary>
        private bool GetDataLevel(DataRow row, bool flag, int remark)
        {
            try
            {
                // The same item list goes to both queries, and GetData relies on this when it
                // pairs rows by index. Every item listed needs a case in GetData's switch, or
                // GetData returns false.
                List<string> lists = new List<string>();
                lists.Add("3");
                lists.Add("4");
                lists.Add("5");
                lists.Add("8");
                lists.Add("9");
                lists.Add("10");
                lists.Add("12");
                lists.Add("16");
                lists.Add("17");
                lists.Add("18");
                lists.Add("19");
                lists.Add("22");
                lists.Add("23");
                lists.Add("28");
                lists.Add("29");
                DataTable dt3j_1 = null;//3基表1
                DataTable dt5_1 = null;//5表1
                // xzhz mode: region "00" sums the columns over every region in DQDM_list, while
                // any other region reads its own raw values.
                if (xzhz)//行政汇总
                {
                    if (DQDM == "00")
                    {
                        // The sum() columns keep the aliases z13, z14, z16 and z20, so GetData
                        // reads the same column names whichever branch ran.
                        dt3j_1 = dalfxb.SelectDataMulLine(var_z3j_1_var, "xuhao,sum(z13) as z13 ,sum(z14) as z14 ,sum(z19) as z19 ", DQDM_list, lists);
                        dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z16) as z16,sum(z20) as z20", DQDM_list, lists);
                    }
                    else
                    {
                        dt3j_1 = dalfxb.SelectDataMulLine(var_z3j_1_var, "xuhao,z13,z14,z19", DQDM, lists);
                        dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,z16,z20", DQDM, lists);

                    }
                }
                else
                {
                    // flag true: unsummed columns with 2 as the last argument. This is the path
                    // for levels 0, 1 and 2.
                    if (flag)
                    {
                        dt3j_1 = dalfxb.SelectDataMulLine(var_z3j_1_var, "xuhao,z13,z14,z19", DQDM, lists, 2);
                        dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,z16,z20", DQDM, lists, 2);
                    }
                    else
                    {
                        // Summed queries: remark 0 and 1 are passed through as the last argument,
                        // and any other remark, including 2 and 4, is sent as 2.
                        if (remark == 0)
                        {
                            dt3j_1 = dalfxb.SelectDataMulLine(var_z3j_1_var, "xuhao,sum(z13) as z13 ,sum(z14) as z14 ,sum(z19) as z19 ", DQDM, lists, 0);
                            dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z16) as z16,sum(z20) as z20", DQDM, lists, 0);
                        }
                        else
                        {
                            if (remark == 1)
                            {
                                dt3j_1 = dalfxb.SelectDataMulLine(var_z3j_1_var, "xuhao,sum(z13) as z13 ,sum(z14) as z14 ,sum(z19) as z19 ", DQDM, lists, 1);
                                dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z16) as z16,sum(z20) as z20", DQDM, lists, 1);
                            }
                            else
                            {
                                dt3j_1 = dalfxb.SelectDataMulLine(var_z3j_1_var, "xuhao,sum(z13) as z13 ,sum(z14) as z14 ,sum(z19) as z19 ", DQDM, lists, 2);
                                dt5_1 = dalfxb.SelectDataMulLine(var_z5_1_var, "xuhao,sum(z16) as z16,sum(z20) as z20", DQDM, lists, 2);
                            }

                        }
                    }
                }
                // The result of GetData becomes this method's result; a false from it aborts the
                // calling builder.
                if (GetData(dt3j_1, dt5_1, row) == true)
                {
                    return true;
                }
                else { return false; }
            }
            catch (Exception ex)
            {
                 // Shows the exception to the user and logs it, so a failed query surfaces here
                 // before the builder's own false handling.
                 MessageBox.Show("错误提示为：" + ex, "警告", MessageBoxButtons.OK);
                log.Error("生成分析表GetDataLevel出错", ex);
                return false;
            }
        
        }

        /// <summary>
        /// 生成数据
        /// </summary>
        /// <param name="dt3j_1">数据表</param>
        /// <param name="row">待填充行</param>
        /// <returns></returns>
        private bool GetData(DataTable dt3j_1,DataTable dt5_1,
            DataRow row)
        {
            
            try
            {
                // These totals collect the z13, z14 and weighted divisor of items 9, 10 and 12
                // only. After the loop they give the combined ratio written to f05 or f14.
                double sum_zhenc = 0;
                double sum_zhenq = 0;
                double sum_tait = 0;
                double sum_ait = 0;
                double sum_jiaoy = 0;
                double sum_jiaow = 0;
                double sum_zongchj = 0;
                double sum_zongzj = 0;
                double sum_zongqj = 0;
                double sum_zongwj = 0;
                double sum_taiq = 0;
                 // If either table is null or empty, the loop is skipped and the sums stay 0. No
                 // f-column is written, and the method still returns true.
                 if (dt5_1 != null && dt5_1.Rows.Count > 0 && dt3j_1 != null && dt3j_1.Rows.Count > 0)
                 {
                     string xuhao = string.Empty;
                     double z13 = 0;
                     double z14 = 0;
                     double z16 = 0;
                     double z20 = 0;
                     double temp5 = 0;
                     // Rows are paired by index, so a different row count in the two results fails
                     // the whole row before anything is written.
                     if (dt5_1.Rows.Count != dt3j_1.Rows.Count)
                     {
                         return false;
                     }
                     for (int i = 0; i < dt3j_1.Rows.Count; i++)
                     {
                         // xuhao comes from dt5_1. GetXuHao returns -1 only when dt3j_1 row i has
                         // the same number, so any other result (a later match, or 0) means the
                         // rows are out of step and the row fails.
                         xuhao = dt5_1.Rows[i]["xuhao"].ToString();
                         int temp = GetXuHao(i, dt3j_1, xuhao);
                         if (temp != -1 || temp == 0)
                         {
                             return false;
                         }
                         // Blank cells count as 0, and this includes DBNull, whose ToString is
                         // empty. Non-numeric text makes double.Parse throw, which the catch turns
                         // into false.
                         z13 = dt3j_1.Rows[i]["z13"].ToString().Trim() == "" ? 0 : double.Parse(dt3j_1.Rows[i]["z13"].ToString());
                         z14 = dt3j_1.Rows[i]["z14"].ToString().Trim() == "" ? 0 : double.Parse(dt3j_1.Rows[i]["z14"].ToString());
                         z16 = dt5_1.Rows[i]["z16"].ToString().Trim() == "" ? 0 : double.Parse(dt5_1.Rows[i]["z16"].ToString());
                         z20 = dt5_1.Rows[i]["z20"].ToString().Trim() == "" ? 0 : double.Parse(dt5_1.Rows[i]["z20"].ToString());

                         // Weighted divisor, e.g. z16 = 120 and z20 = 60 give (960 + 240) / 12 =
                         // 100. With z13 = 50 and z14 = 30 the item's ratio is then 80 / 100 =
                         // 0.8, rounded to two places.
                         temp5 = (8 * z16 + 4 * z20) / 12;
                         // With Fubiao, items 3, 4, 5, 8, 10, 16 ... 29 go to f01, f02, f03, f04,
                         // f06, f07 ... f14. Without Fubiao they go to f02, f05, f08, f11, f17 ...
                         // f41. f05 and f14 hold the combined ratio, and a zero divisor stores 0
                         // instead of dividing.
                         switch (xuhao)
                         {
                             case "3":
                                 if (Fubiao)
                                 {
                                     if (temp5 != 0)
                                     {
                                         row["f01"] = Math.Round((z13 + z14) / temp5, 2);
                                     }
                                     else
                                     {
                                         row["f01"] = 0;
                                     }
                                 }
                                 else
                                 {
                                     if (temp5 != 0)
                                     {
                                         row["f02"] = Math.Round((z13 + z14) / temp5, 2);
                                     }
                                     else
                                     {
                                         row["f02"] = 0;
                                     }
                                 }
                                 break;
                             case "4":
                                 if (temp5 != 0)
                                 {
                                     if (Fubiao)
                                     {
                                         row["f02"] = Math.Round((z13 + z14) / temp5, 2);
                                     }
                                     else
                                     {
                                         row["f05"] = Math.Round((z13 + z14) / temp5, 2);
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
                                 break;
                             case "5":
                                 if (temp5 == 0)
                                 {
                                     if (Fubiao)
                                     {
                                         row["f03"] = 0;
                                     }
                                     else
                                     {
                                         row["f08"] = 0;
                                     }
                                 }
                                 else
                                 {
                                     if (Fubiao)
                                     {
                                         row["f03"] = Math.Round((z13 + z14) / temp5, 2);
                                     }
                                     else
                                     {
                                         row["f08"] = Math.Round((z13 + z14) / temp5, 2);
                                     }
                                 }
                                 break;
                             case "8":
                                 if (temp5 == 0)
                                 {
                                     if (Fubiao)
                                     {
                                         row["f04"] = 0;
                                     }
                                     else
                                     {
                                         row["f11"] = 0;
                                     }
                                 }
                                 else
                                 {
                                     if (Fubiao)
                                     {
                                         row["f04"] = Math.Round((z13 + z14) / temp5, 2);
                                     }
                                     else
                                     {
                                         row["f11"] = Math.Round((z13 + z14) / temp5, 2);
                                     }
                                 }
                                 break;
                             case "9":
                                 // Item 9 writes no column of its own; its values only feed the
                                 // combined ratio after the loop.
                                 sum_zhenc = z13;
                                 sum_zhenq = z14;
                                 sum_zongchj = temp5;
                                 break;
                             case "10":
                                 // Item 10 feeds the combined ratio and also gets its own column
                                 // (f06 or f17). It stores 0 when z13 + z14 is 0, even if the
                                 // divisor is non-zero.
                                 sum_tait = z13;
                                 sum_ait = z14;
                                 sum_zongzj = temp5;
                                 if (z13 + z14 != 0)
                                 {
                                     if (temp5 == 0)
                                     {
                                         if (Fubiao)
                                         {
                                             row["f06"] = 0;
                                         }
                                         else
                                         {
                                             row["f17"] = 0;
                                         }
                                     }
                                     else
                                     {
                                         if (Fubiao)
                                         {
                                             row["f06"] = Math.Round((z13 + z14) / temp5, 2);
                                         }
                                         else
                                         {
                                             row["f17"] = Math.Round((z13 + z14) / temp5, 2);
                                         }
                                     }
                                 }
                                 else
                                 {
                                     if (Fubiao)
                                     {
                                         row["f06"] = 0;
                                     }
                                     else
                                     {
                                         row["f17"] = 0;
                                     }
                                 }
                                 break;
                             case "12":
                                 // Item 12, like item 9, has no column of its own and only
                                 // contributes to the combined ratio.
                                 sum_jiaoy = z13;
                                 sum_jiaow = z14;
                                 sum_zongwj = temp5;
                                 break;
                             case "16":
                                 if (temp5 == 0)
                                 {
                                     if (Fubiao)
                                     {
                                         row["f07"] = 0;
                                     }
                                     else
                                     {
                                         row["f20"] = 0;
                                     }
                                 }
                                 else
                                 {
                                     if (Fubiao)
                                     {
                                         row["f07"] = Math.Round((z13 + z14) / temp5, 2);
                                     }
                                     else
                                     {
                                         row["f20"] = Math.Round((z13 + z14) / temp5, 2);
                                     }
                                 }
                                 break;
                             case "17":
                                 if (temp5 == 0)
                                 {
                                     if (Fubiao)
                                     {
                                         row["f08"] = 0;
                                     }
                                     else
                                     {
                                         row["f23"] = 0;
                                     }
                                 }
                                 else
                                 {
                                     if (Fubiao)
                                     {
                                         row["f08"] = Math.Round((z13 + z14) / temp5, 2);
                                     }
                                     else
                                     {
                                         row["f23"] = Math.Round((z13 + z14) / temp5, 2);
                                     }
                                 }
                                 break;
                             case "18":
                                 if (temp5 == 0)
                                 {
                                     if (Fubiao)
                                     {
                                         row["f09"] = 0;
                                     }
                                     else
                                     {
                                         row["f26"] = 0;
                                     }
                                 }
                                 else
                                 {
                                     if (Fubiao)
                                     {
                                         row["f09"] = Math.Round((z13 + z14) / temp5, 2);
                                     }
                                     else
                                     {
                                         row["f26"] = Math.Round((z13 + z14) / temp5, 2);
                                     }
                                 }
                                 break;
                             case "19":
                                 if (temp5 == 0)
                                 {
                                     if (Fubiao)
                                     {
                                         row["f10"] = 0;
                                     }
                                     else
                                     {
                                         row["f29"] = 0;
                                     }
                                 }
                                 else
                                 {
                                     if (Fubiao)
                                     {
                                         row["f10"] = Math.Round((z13 + z14) / temp5, 2);
                                     }
                                     else
                                     {
                                         row["f29"] = Math.Round((z13 + z14) / temp5, 2);
                                     }
                                 }
                                 break;
                             case "22":
                                 if (temp5 == 0)
                                 {
                                     if (Fubiao)
                                     {
                                         row["f11"] = 0;
                                     }
                                     else
                                     {
                                         row["f32"] = 0;
                                     }
                                 }
                                 else
                                 {
                                     if (Fubiao)
                                     {
                                         row["f11"] = Math.Round((z13 + z14) / temp5, 2);
                                     }
                                     else
                                     {
                                         row["f32"] = Math.Round((z13 + z14) / temp5, 2);
                                     }
                                 }
                                 break;
                             case "23":
                                 if (temp5 == 0)
                                 {
                                     if (Fubiao)
                                     {
                                         row["f12"] = 0;
                                     }
                                     else
                                     {
                                         row["f35"] = 0;
                                     }
                                 }
                                 else
                                 {
                                     if (Fubiao)
                                     {
                                         row["f12"] = Math.Round((z13 + z14) / temp5, 2);
                                     }
                                     else
                                     {
                                         row["f35"] = Math.Round((z13 + z14) / temp5, 2);
                                     }
                                 }
                                 break;
                             case "28":
                                 if (temp5 == 0)
                                 {
                                     if (Fubiao)
                                     {
                                         row["f13"] = 0;
                                     }
                                     else
                                     {
                                         row["f38"] = 0;
                                     }
                                 }
                                 else
                                 {
                                     if (Fubiao)
                                     {
                                         row["f13"] = Math.Round((z13 + z14) / temp5, 2);
                                     }
                                     else
                                     {
                                         row["f38"] = Math.Round((z13 + z14) / temp5, 2);
                                     }
                                 }
                                 break;
                             case "29":
                                 if (temp5 == 0)
                                 {
                                     if (Fubiao)
                                     {
                                         row["f14"] = 0;
                                     }
                                     else
                                     {
                                         row["f41"] = 0;
                                     }
                                 }
                                 else
                                 {
                                     if (Fubiao)
                                     {
                                         row["f14"] = Math.Round((z13 + z14) / temp5, 2);
                                     }
                                     else
                                     {
                                         row["f41"] = Math.Round((z13 + z14) / temp5, 2);
                                     }
                                 }
                                 break;
                             default:
                                 // An item number without a case aborts with false. Columns
                                 // already written for earlier items stay set on the row.
                                 return false;                           
                         }
                     }
                 }
                  // Example: items 9, 10 and 12 with divisors 100, 50 and 50 and z13 + z14 totals
                  // of 40, 30 and 30 give 100 / 200 = 0.5.
                  sum_zongqj = sum_zongchj + sum_zongzj + sum_zongwj;
                 sum_taiq = sum_zhenc + sum_zhenq + sum_tait + sum_ait + sum_jiaoy + sum_jiaow;
                 // Both totals must be positive, otherwise the combined column is left untouched;
                 // it is not set to 0 the way the per-item columns are.
                 if (sum_zongqj > 0 && sum_taiq > 0)
                 {
                     if (Fubiao)
                     {
                         row["f05"] = Math.Round(sum_taiq / sum_zongqj, 2);
                     }
                     else
                     {
                         row["f14"] = Math.Round(sum_taiq / sum_zongqj, 2);
                     }
                 }
                 return true;
            }
            catch (Exception ex)
            {
                // Logged and reported as false; the builder that called GetDataLevel then stops.
                log.Error("分析表f6_1生成公式公式出错，方法名：GetData(),行数：937", ex);
                return false;
            }
        }

        /// <summary>
        /// Returns -1 when row i of dt already has xuhao No. Otherwise it returns the index of the
        /// first row with that number, or 0 when no row has it, so 0 means either a match at row 0
        /// or no match.
        /// </summary>
        private int GetXuHao(int i,DataTable dt,string No)
        {
            if (dt.Rows[i]["xuhao"].ToString() != No)
            {
                int k = 0;
                for (int j = 0; j < dt.Rows.Count; j++)
                { 
                   if (dt.Rows[j]["xuhao"].ToString() == No)
                   {
                       k = j;
                       // Pushing j past the end ends the loop after the first match, so the
                       // earliest matching index is the one returned.
                       j = dt.Rows.Count + 1;
                   }
                }
                return k;
            }
            return -1;
        }
    }
}
