namespace IxvoLia.View.jbcx
{
    /// <summary>
    /// 跳转定位窗口使用的委托
    /// </summary>
    public delegate void GoToJTable(int row, int column);
}
