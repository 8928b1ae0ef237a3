using System.Collections.Generic;

namespace Beldevo.Module2015.Analysis
{
    /// <summary>
    /// Maps one analysis table's 2014 rows onto 2015 rows; ZnumYear14 holds the 2014 base table row
    /// count. SwitchData, UnCorreData and DeleteData start null and must be assigned before use.
    /// </summary>
    public class FXBCorre14_15
    {
        /// <summary>
        /// 分析表名称
        /// </summary>
        public string FXBName = string.Empty;
        /// <summary>
        /// 需要转移的数据,带上年度与对应的返修报行号
        /// </summary>
        public Dictionary<int, int> SwitchData;
        /// <summary>
        /// 14年数据---表示14年有数据  15年不存在的
        /// </summary>
        public List<int> UnCorreData;
        /// <summary>
        /// 删除的数据
        /// </summary>
        public List<int> DeleteData;
        /// <summary>
        /// 14年基表数据行数
        /// </summary>
        public int ZnumYear14;
    }
}
