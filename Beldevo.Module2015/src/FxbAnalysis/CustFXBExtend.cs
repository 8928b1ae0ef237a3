/*
 * Extension helpers that write a list of values into numbered DataRow columns and read numeric
 * cells back out of a DataTable. GenerateOrder builds the column names, and reads go through
 * SumStr, so text that does not parse counts as zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Beldevo.Module2015.FxbAnalysis
{
    /// <summary>
    /// 合并单位表专属的数据更新功能
    /// </summary>
    public static class CustFXBExtend
    {
        /// <summary>
        /// 更新DataRow的数据
        /// </summary>
        public static void UpdateCurrYearData(this DataRow dr, int start, int step, Func<List<double?>> values)
        {
            string order = "";
            int num = start;
            // The column number moves on by step even when a value is null. For example, start 1,
            // step 2 and three values write to z01, z03 and z05, and a null second value leaves
            // z03 as it was.
            for (int i = 0; i < values().Count(); i++)
            {

                order = num.GenerateOrder();
                if (values()[i] != null)
                {
                    dr[order] = values()[i];
                }
                num = num + step;
            }
        }


        public static double GetPointData(this DataTable dt,int x,string y)
        {
            // A row matches when the text of its xuhao cell equals x's text, and only the first
            // match is used; with no match the result is 0.
            DataRow dr = dt.AsEnumerable().Where(t => t["xuhao"].ToString() == x.ToString()).FirstOrDefault();
            if (dr != null)
            {
                return SumStr(new string[] { dr[y].ToString() });
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 将字符串转换为double并计算值
        /// </summary>
        public static double SumStr(string[] strParams)
        {
            double sum =0;
            double temp = 0;
            foreach (var item in strParams)
            {
                if (double.TryParse(item, out temp))
                {
                    sum += temp;
                }
            }

            return sum;
        }

        /// <summary>
        /// 拼接字段名zxx
        /// </summary>
        public static string GenerateOrder(this int d)
        {
            return d >= 10 ? string.Format("z{0}", d) : string.Format("z0{0}", d);
        }
    }
}
