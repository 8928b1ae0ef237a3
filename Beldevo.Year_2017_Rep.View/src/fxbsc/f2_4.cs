/*
 * Builds the 2-3 tables a second way, with 2_4 keys so that each table is named Tablename$2_4_n.
 * Each indicator is turned into a percentage of z01 from the same merged row instead of being
 * scaled by 0.001. Everything else is inherited from f2_3.
 */
using System;
using System.Data;
using Beldevo.Year_2017_Rep.Common;
using Beldevo.Year_2017_Rep.DataAccess.Fxbinfor;

namespace Beldevo.Year_2017_Rep.View.fxbsc
{
    public class f2_4 : f2_3
    {
        public f2_4(string dqdm, string dqmc, int levelnumber, int num, int numlastyear, string tablenamelastyear, string tablename, string schooldif, bool fubiao)
            : base(dqdm, dqmc, levelnumber, num, numlastyear, tablenamelastyear, tablename, schooldif, fubiao)
        {
        }
        /// <summary>
        /// The xuhao lists match f2_3; only the key prefix differs.
        /// </summary>
        protected override void SetSchXuhao()
        {
            SchXuhao = new System.Collections.Generic.Dictionary<string, string[]>();
            SchXuhao.Add("2_4_1", new string[] { "3" });
            SchXuhao.Add("2_4_2", new string[] { "4" });
            SchXuhao.Add("2_4_3", new string[] { "5" });
            SchXuhao.Add("2_4_4", new string[] { "8" });
            SchXuhao.Add("2_4_5", new string[] { "9" ,"10","12"});
            SchXuhao.Add("2_4_6", new string[] { "10" });
            SchXuhao.Add("2_4_7", new string[] { "16" });
            SchXuhao.Add("2_4_8", new string[] { "17" });
            SchXuhao.Add("2_4_9", new string[] { "18" });
            SchXuhao.Add("2_4_10", new string[] { "19" });
            SchXuhao.Add("2_4_11", new string[] { "22" });
            SchXuhao.Add("2_4_12", new string[] { "23" });
            SchXuhao.Add("2_4_13", new string[] { "28" });
            SchXuhao.Add("2_4_14", new string[] { "29" });

        }

        /// <summary>
        /// With z01 = 200 and an indicator of 50, the result is 25, and z01 itself gives 100. When
        /// z01 is 0, the raw value is returned unscaled. An empty table gives 0.
        /// </summary>
        protected override double GetValue(DataTable dtz2, string columnname)
        {
            double getdouble = 0;
            double dbz01 = 0;
            if (dtz2.Rows.Count > 0)
            {
                dbz01 = Convert.ToDouble(dtz2.Rows[0]["z01"]);
                getdouble = Convert.ToDouble(dtz2.Rows[0][columnname]);
                if(dbz01 != 0)
                {
                    getdouble = Math.Round((getdouble / dbz01) * 100, 2);
                }
            }
            return getdouble;
        }
              
    }
}
