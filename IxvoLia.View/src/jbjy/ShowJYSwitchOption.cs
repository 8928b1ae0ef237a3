namespace IxvoLia.View.jbjy
{
    /// <summary>
    /// 显示校验的开关选项
    /// </summary>
    public enum ShowJYSwitchOption
    {
        /// <summary>
        /// All is value 0, so an unset option shows every cell.
        /// </summary>
        All,//全部
        Formula,//公式单元格
        Unit,//单位单元格
        Commented,//已经批注的单元格
        NonCommented,//未批注的单元格
    }
}
