using System;

namespace Beldevo.Year_2017_Rep.Common
{
    /// <summary>
    /// 分析表校验的辅助方法
    /// </summary>
    public class FxbjyHelper
    {
        /// <summary>
        /// 分析表校验提示的排序码（fxbvalidtip.sort）：8位表部分（如 f2_1_x_5 为 02010005，f10 为 10000000），
        /// 补足14位。The table part is the one the 2017 view's setSortValue writes; the indicator 序号 that
        /// view appends comes from the table settings, which the data layer does not read, so here that part
        /// stays zeros, as the view leaves it when no setting matches.
        /// </summary>
        public static string GetSortValue(string tableNameEx, string fxbName, string zhibiao)
        {
            string sortvalue = string.Empty;
            if (tableNameEx.ToLower().Equals("f10"))
            {
                sortvalue = "10".PadRight(8, '0');
            }
            else
            {
                string temp = tableNameEx.ToLower().Replace("f", "0").Replace("x", "0");
                if (temp.Contains("_"))
                {
                    foreach (string part in temp.Split('_'))
                    {
                        sortvalue += part.PadLeft(2, '0');
                    }
                }
                else
                {
                    sortvalue = temp;
                }
                sortvalue = sortvalue.PadRight(8, '0');
            }
            return sortvalue.PadRight(14, '0');
        }
    }
}
