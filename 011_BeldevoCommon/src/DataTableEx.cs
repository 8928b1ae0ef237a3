using System.Data;

namespace Beldevo.Common
{
    /// <summary>
    /// One carry-over table (过录表) as the 2015 views build it: the indicator's data with the table
    /// number and the two title lines it is printed under. No part held it; the members are the ones
    /// the views set and read.
    /// </summary>
    public class DataTableEx
    {
        /// <summary>
        /// 表号 (ModelGLBInfo.ZBBH): picks the sheet template.
        /// </summary>
        public string TableIndex { get; set; }

        /// <summary>
        /// 标题一
        /// </summary>
        public string Theme1 { get; set; }

        /// <summary>
        /// 标题二
        /// </summary>
        public string Theme2 { get; set; }

        /// <summary>
        /// 指标
        /// </summary>
        public string Indicator { get; set; }

        /// <summary>
        /// 指标数据
        /// </summary>
        public DataTable DataTable { get; set; }
    }
}
