/*
 * Extension helpers that write and read numbers in a DataRow or DataTable whose columns are named
 * "z" plus a zero-padded number. UpdateCurrYearData steps through a list of values and uses
 * GenerateOrder to name each target column. GetPointData finds one row by its "xuhao" value and
 * reads one cell through SumStr, which turns unparsable text into 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Code;
using IxvoLia.Model;
using DevExpress.Xpf.Grid;

namespace Beldevo.Year_2017_Rep.View.fxbsc
{
    public static class CustFXBExtend
    {
        /// <summary>
        /// 更新分类比表单数据
        /// </summary>
        /// <param name="dr">数据行</param>
        /// <param name="start">z列开始列号</param>
        /// <param name="step">z列步长</param>
        /// <param name="values">数组</param>
        public static void UpdateCurrYearData(this DataRow dr, int start, int step, Func<List<double?>> values)
        {
            string colName = "";
            int index = start;
            // The values delegate is called again on every loop test and every element read, so it
            // must return the same list each time. Example: start 3, step 2 and three values write
            // z03, z05 and z07. A null entry writes nothing, but index still advances.
            for (int i = 0; i < values().Count(); i++)
            {
                colName = index.GenerateOrder();
                if (values()[i].HasValue)
                    dr[colName] = values()[i].Value;
                index = index + step;
            }
        }

        public static double GetPointData(this DataTable dt,int x, string y)
        {
            // Rows are matched by comparing text, and only the first match is used. When no row
            // matches, the result is 0.
            var dr = dt.AsEnumerable().Where(t => t["xuhao"].ToString() == x.ToString()).FirstOrDefault();
            if (dr != null)
                return SumStr(new string[] { dr[y].ToString() });
            else
                return 0;
        }

        /// <summary>
        /// 字符串求和
        /// </summary>
        /// <param name="strParams">数组</param>
        /// <returns></returns>
        public static double SumStr(string[] strParams)
        {
            double sum = 0;
            double strD = 0;
            foreach (string str in strParams)
            {
                // Text that does not parse adds nothing, so an empty array or all-bad input sums
                // to 0.
                if (Double.TryParse(str, out strD))
                    sum += strD;
            }


            return sum;
        }

        /// <summary>
        /// 获取业务编码Z列的列名编码
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public static string GenerateOrder(this int d)
        {
            // D2 pads to at least two digits: 5 becomes "z05", 12 becomes "z12" and 123 becomes
            // "z123".
            return string.Format("z{0:D2}", d);
        }
    }
}
