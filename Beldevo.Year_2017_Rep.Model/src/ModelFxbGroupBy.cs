/*
 * Makes one group header for check tips from a DataRow. The category chooses which column becomes
 * Header; ID is left for the caller to set.
 */
using System;
using System.Data;

namespace Beldevo.Year_2017_Rep.Model
{
    /// <summary>
    /// 分析表校验提示的分组（按地区、指标或变化原因）
    /// </summary>
    public class ModelFxbGroupBy
    {
        /// <summary>
        /// categoryId 1 按地区（DQMC），2 按指标（FXBZB），3 按变化原因（changReason）
        /// </summary>
        public ModelFxbGroupBy(DataRow row, int categoryId)
        {
            CategoryId = categoryId;
            // Any category other than 1 or 2 falls to changReason, for example 3 or 0. The row
            // must have the chosen column, or the indexer throws; a null value gives an empty
            // Header.
            string column = categoryId == 1 ? "DQMC" : categoryId == 2 ? "FXBZB" : "changReason";
            Header = Convert.ToString(row[column]);
        }

        /// <summary>显示序号（从1起）</summary>
        public int ID { get; set; }
        public int CategoryId { get; set; }
        /// <summary>分组名称</summary>
        public string Header { get; set; }
    }
}
