/*
 * Builds the 2-3 analysis tables: one DataTable per key in SchXuhao, named Tablename$key and
 * stored in DataSave. Each row takes current figures from the z2 source for the key's xuhao values
 * and scales them by 0.001. In the main layout the row also gets last-year figures and a
 * percent-change column for each indicator; when Fubiao is set, the scaled figures go into f01 to
 * f16 with neither. Region "00" produces rows for levels 0, 1 and 2, or a single summed row in
 * summed mode. Any other region produces one row, marked level 3, built from level-2 data.
 */
using System;
using System.Data;
using System.Windows.Documents;
using Beldevo.Year_2017_Rep.Common;
using Beldevo.Year_2017_Rep.DataAccess.Fxbinfor;

namespace Beldevo.Year_2017_Rep.View.fxbsc
{
    public class f2_3 : FXBBase
    {
        /// <summary>
        /// 存放不同的层次的当前统计表内的序号
        /// </summary>
        /// <remarks></remarks>
        protected System.Collections.Generic.Dictionary<string, string[]> SchXuhao;

        public f2_3(string dqdm, string dqmc, int levelnumber, int num, int numlastyear, string tablenamelastyear, string tablename, string schooldif, bool fubiao)
            : base(dqdm, dqmc, levelnumber, num, numlastyear, tablenamelastyear, tablename, schooldif, fubiao)
        {
            // SetSchXuhao is virtual and runs from this constructor. f2_4's override therefore
            // runs before f2_4's own constructor body.
            SetSchXuhao();
        }
        protected virtual void SetSchXuhao()
        {
            // Each key maps to one or more xuhao values. The key becomes Schooldif and the
            // table-name suffix. A key with several values, such as "9", "10", "12", gets one row
            // that sums them.
            SchXuhao = new System.Collections.Generic.Dictionary<string, string[]>();
            SchXuhao.Add("2_3_1", new string[] { "3" });
            SchXuhao.Add("2_3_2", new string[] { "4" });
            SchXuhao.Add("2_3_3", new string[] { "5" });
            SchXuhao.Add("2_3_4", new string[] { "8" });
            SchXuhao.Add("2_3_5", new string[] { "9","10","12" });
            SchXuhao.Add("2_3_6", new string[] { "10" });
            SchXuhao.Add("2_3_7", new string[] { "16" });
            SchXuhao.Add("2_3_8", new string[] { "17" });
            SchXuhao.Add("2_3_9", new string[] { "18" });
            SchXuhao.Add("2_3_10", new string[] { "19" });
            SchXuhao.Add("2_3_11", new string[] { "22" });
            SchXuhao.Add("2_3_12", new string[] { "23" });
            SchXuhao.Add("2_3_13", new string[] { "28" });
            SchXuhao.Add("2_3_14", new string[] { "29" });
            
        }
        public override bool GetFXBData()
        {
            try
            {
                foreach (string key in SchXuhao.Keys)
                {
                    DataTable fxb;
                    // The key is non-blank, so CreateTable adds the schooldif column that
                    // GetFXbDataf writes.
                    Schooldif = key.ToString();
                    fxb = null;
                    CreateTable(Tablename + "$" + Schooldif, Num, out fxb);
                    if (DQDM == "00")
                    {
                        if (xzhz)
                        {
                            // The second value is passed as the data level, but the summed query
                            // in GetZTablData does not use it.
                            GetFXbDataf(ref fxb, 2, -100);
                        }
                        else
                        {
                            GetFXbDataf(ref fxb, 0, 0);
                            GetFXbDataf(ref fxb, 1, 1);
                            GetFXbDataf(ref fxb, 2, 2);
                        }
                    }
                    else
                    {
                        // The row is marked as level 3, but it is filled from level-2 data.
                        GetFXbDataf(ref fxb, 3, 2);
                    }
                    // Calling GetFXBData twice on one instance throws here on the duplicate name.
                    // The catch then returns false.
                    DataSave.Add(Tablename + "$" + Schooldif, fxb);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Tables added before the failure remain in DataSave.
                log.Error("分析表2-3的GetFXBData方法出错！", ex);
                return false;
            }
        }
        private void GetFXbDataf(ref DataTable fxbdt, int fxblsjbdm, int zblsjbdm)
        {
            bool fubiao = Fubiao;
            DataRow row = fxbdt.NewRow();

            row["dqdm"] = DQDM;
            row["levelnum"] = LevelNumber;
            row["schooldif"] = Schooldif;

            row["lsjbdm"] = fxblsjbdm;
            if (!fubiao)
            {
                // The bool result is not checked. Columns it did not fill stay null, and GetDouble
                // then reads them as DEF_DATA.
                GetDataFromLastYear(row);
            }
            // Current figures must be in place before GetDataInTable computes the percent columns
            // from them.
            GetDataRowData(row, zblsjbdm);
            if (!fubiao)
            {
                GetDataInTable(row);
            }

            // This runs last, so markers and computed values are rounded, and empty cells get
            // DEF_DATA.
            CompleteRow(row, Num);
            fxbdt.Rows.Add(row);
        }

        private void GetDataRowData(DataRow row, int lsjbdm)
        {
            DataTable dtz2 = GetZTablData(lsjbdm);
            if (Fubiao)
            {
                row["f01"] = GetValue(dtz2, "z01");//招生人数（合计）                    
                row["f02"] = GetValue(dtz2, "z02");//自主招生人数                   
                row["f03"] = GetValue(dtz2, "z03");//人数小计                    
                row["f04"] = GetValue(dtz2, "z04");//特殊技能                   
                row["f05"] = GetValue(dtz2, "z05");//公费师范生                  
                row["f06"] = GetValue(dtz2, "z07");//一志愿新生人数           
                row["f07"] = GetValue(dtz2, "z11");//一志愿报到比例              
                row["f08"] = GetValue(dtz2, "z12");//第一志愿新生到新生比例               
                row["f09"] = GetValue(dtz2, "z13");//补招人数              
                row["f10"] = GetValue(dtz2, "z14");//补招人数占新生人数比例    
                row["f11"] = GetValue(dtz2, "z15");//从高中直接招收的普通学生人数                   
                row["f12"] = GetValue(dtz2, "z16");//计划内
                row["f13"] = GetValue(dtz2, "z17");//计划外                              
                row["f14"] = GetValue(dtz2, "z19");//其中女生人数               
                row["f15"] = GetValue(dtz2, "z20");//其中少数民族学生人数                  
                row["f16"] = GetValue(dtz2, "z21");//来自农村地区的学生人数       
            }
            else
            {
                // Indicator k goes in triple k: last year in f(3k-2), current value in f(3k-1),
                // percent change in f(3k). For example, z01 goes to f02, with last year in f01 and
                // the change in f03. Columns z06, z08 to z10 and z18 are not used.
                row["f02"] = GetValue(dtz2, "z01");//招生人数（合计）                    
                row["f05"] = GetValue(dtz2, "z02");//自主招生人数                   
                row["f08"] = GetValue(dtz2, "z03");//人数小计                    
                row["f11"] = GetValue(dtz2, "z04");//特殊技能                   
                row["f14"] = GetValue(dtz2, "z05");//公费师范生                  
                row["f17"] = GetValue(dtz2, "z07");//一志愿新生人数           
                row["f20"] = GetValue(dtz2, "z11");//一志愿报到比例              
                row["f23"] = GetValue(dtz2, "z12");//第一志愿新生到新生比例               
                row["f26"] = GetValue(dtz2, "z13");//补招人数              
                row["f29"] = GetValue(dtz2, "z14");//补招人数占新生人数比例    
                row["f32"] = GetValue(dtz2, "z15");//从高中直接招收的普通学生人数                   
                row["f35"] = GetValue(dtz2, "z16");//计划内
                row["f38"] = GetValue(dtz2, "z17");//计划外                              
                row["f41"] = GetValue(dtz2, "z19");//其中女生人数               
                row["f44"] = GetValue(dtz2, "z20");//其中少数民族学生人数                  
                row["f47"] = GetValue(dtz2, "z21");//来自农村地区的学生人数       
            }
        }
        private DataTable GetZTablData(int lsjbdm)
        {
            System.Collections.Generic.List<string> xhlist = new System.Collections.Generic.List<string>();
            // A key missing from SchXuhao throws. GetFXBData always sets Schooldif to a key before
            // this runs.
            string[] strxhs = SchXuhao[Schooldif];
            xhlist.AddRange(strxhs);
            DataTable dtz2 = null;
            //院校合计值的获取
            if (xzhz && DQDM == "00")
            {
                var columns = " sum(z01) as z01 , sum(z02) as z02 , sum(z03) as z03 , sum(z04) as z04 , sum(z05) as z05 , sum(z06) as z06 , sum(z07) as z07 , sum(z08) as z08 , sum(z09) as z09 , sum(z10) as z10 , sum(z11) as z11 , sum(z12) as z12 , sum(z13) as z13 , sum(z14) as z14 , sum(z15) as z15 , sum(z16) as z16 , sum(z17) as z17 , sum(z18) as z18 , sum(z19) as z19 , sum(z20) as z20 , sum(z21) as z21";
                // In summed mode, z01 to z21 are summed over every region in DQDM_list for these
                // xuhao values.
                dtz2 = dalfxb.SelectDataMulLine(var_z2_var, columns, DQDM_list, xhlist);
            }
            else if (DQDM == "00")
            {
                var columns = "xuhao, z01 ,z02 ,z03 ,z04 ,z05 ,z06 ,z07 ,z08 ,z09 ,z10 ,z11 ,z12 ,z13 ,z14 ,z15 ,z16 ,z17 ,z18 ,z19 ,z20 ,z21";
                dtz2 = dalfxb.SelectDataLine(var_z2_var, columns, DQDM, xhlist, lsjbdm);
            }
            else
            {
                var columns = "z01 ,z02 ,z03 ,z04 ,z05 ,z06 ,z07 ,z08 ,z09 ,z10 ,z11 ,z12 ,z13 ,z14 ,z15 ,z16 ,z17 ,z18 ,z19 ,z20 ,z21";
                dtz2 = dalfxb.SelectDataMulLine(var_z2_var, columns, DQDM, xhlist, lsjbdm);
            }
            //z2表查询序列号大于1时，查询结果为多行，需要合并到第一行
            if (strxhs.Length > 1)
            {
                if (dtz2.Rows.Count > 0)
                {
                    AddToRow0(dtz2);
                }
            }
            return dtz2;
        }
        private static void AddToRow0(DataTable dtz2)
        {
            for (int ii = 1; ii <= 21; ii++)
            {
                string colname = string.Format("z{0:00}", ii);
                double value = 0;
                for (int jj = 0; jj < dtz2.Rows.Count; jj++)
                {
                    object v = dtz2.Rows[jj][colname];
                    double vv = Convert.ToDouble(v);
                    value += vv;
                }
                dtz2.Rows[0][colname] = value;
            }
        }

        protected virtual double GetValue(DataTable dtz2, string columnname)
        {
            // The value from row 0 is multiplied by 0.001 and rounded to two places, so 1500 gives
            // 1.5. An empty table gives 0.
            double div = (0.001);
            double getdouble = 0;
            if (dtz2.Rows.Count > 0)
            {
                getdouble = Convert.ToDouble(dtz2.Rows[0][columnname]);
                getdouble = Math.Round(getdouble * div, 2);
            }
            return getdouble;
        }
    }
}
