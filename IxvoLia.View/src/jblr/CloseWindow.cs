namespace IxvoLia.View.jblr
{
    /// <summary>
    /// 关闭窗口的委托
    /// </summary>
    public delegate void CloseWindow();
}
