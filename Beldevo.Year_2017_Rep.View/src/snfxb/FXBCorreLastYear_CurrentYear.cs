using System.Collections.Generic;

namespace Beldevo.Year_2017_Rep.View.snfxb
{
    /// <summary>
    /// Correspondence between last year's and this year's tables for one FXBName, with the
    /// unmatched entries on each side.
    /// </summary>
    public class FXBCorreLastYear_CurrentYear
    {
        /// <summary>
        /// Starts as an empty string, so it is never null on a new instance.
        /// </summary>
        public string FXBName = string.Empty;
        /// <summary>
        /// 对应关系
        /// </summary>
        public Dictionary<int, int> SwitchData;
        /// <summary>
        /// 本年有未对应
        /// </summary>
        public List<int> UnCorreData;
        /// <summary>
        /// 上年有未对应
        /// </summary>
        public List<int> DeleteData;
        /// <summary>
        /// 上年年份
        /// </summary>
        public int ZnumYear;
    }
}
