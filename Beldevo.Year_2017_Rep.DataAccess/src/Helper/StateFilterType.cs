namespace Beldevo.Year_2017_Rep.DataAccess.Helper
{
    /// <summary>
    /// 基表录入状态的筛选（IDALJblrzt的pType）：jtable_data_state.State 0/空 无数据，1 暂存，2 已校验，3 忽略。
    /// </summary>
    public enum StateFilterType
    {
        /// <summary>全部</summary>
        ForTotal = 0,
        /// <summary>有数据（State&gt;0）</summary>
        ForData = 1,
        /// <summary>无数据</summary>
        ForNoData = 2,
        /// <summary>暂存（State=1）</summary>
        ForTemp = 3,
        /// <summary>已校验（State=2）</summary>
        ForCheckData = 4,
        /// <summary>已忽略（State=3）</summary>
        ForNoNeed = 5
    }
}
