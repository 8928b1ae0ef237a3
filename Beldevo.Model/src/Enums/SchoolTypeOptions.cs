namespace Beldevo.Model.Enums
{
    /// <summary>
    /// 学校类型—高等，非高等及分类
    /// </summary>
    public enum SchoolTypeOptions:int
    {
        /// <summary>
        /// Values 7 and 8 are explicit, so stored numbers stay fixed.
        /// </summary>
        GaoXiao = 7,
        FeiGaoXiao = 8,
        /// <summary>
        /// 无
        /// </summary>
        None = -1
    }
}
