namespace Beldevo.Year_2017_Rep.View.fxbjy.Model
{
    /// <summary>
    /// 分析表信息
    /// </summary>
    class FXBInfoModel
    {
        /// <summary>
        /// 表名
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// 索引号
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        public string Xuhao { get; set; }

        /// <summary>
        /// 指标名
        /// </summary>
        public string ZhibiaoName { get; set; }

        /// <summary>
        /// 实际表名
        /// </summary>
        public string tablenamereal { get; set; }

        /// <summary>
        /// 标题2
        /// </summary>
        public string biaoti2 { get; set; }
    }
}
