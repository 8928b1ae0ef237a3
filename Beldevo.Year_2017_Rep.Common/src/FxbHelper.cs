/*
 * Shared values for the analysis tables: a double constant and a static flag read across callers,
 * plus FXBneedZB, which names a total table and the item numbers and names it needs.
 */
using System.Collections.Generic;

namespace Beldevo.Year_2017_Rep.Common
{
    public class FxbHelper
    {
        public const double FXB_DEF = -999999;

        //判断是否为汇总表的分析表用
        public static bool PresentForXZHZ = false;
    }

    /// <summary>
    /// 绝对/变化需要总表填报的情况，所需知道的总表数值类型，指标名
    /// </summary>
    public class FXBneedZB
    {
        public string ZBTableName = string.Empty;    //总表的表名
        /// <summary>
        /// Xuhao and Zname start as null, so callers must assign the lists before adding to them.
        /// </summary>
        public List<string> Xuhao;                  //该分析指标需要的，该总表中指标的序号，如果指标唯一标识号相同则序号相同
        public List<string> Zname;                  //指标名
        public string lsgxdm = string.Empty;
    }

}
