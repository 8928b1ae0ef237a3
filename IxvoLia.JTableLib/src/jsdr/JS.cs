namespace IxvoLia.JTableLib.jsdr
{
    using GalaSoft.MvvmLight;
    #region JTable

    /// <summary>
    /// 单元格类型
    /// </summary>
    public enum JS_CellType
    {
        /// <summary>
        /// Relative or Absolute addressing of a cell reference.
        /// </summary>
        Relative, Absolute
    }

    /// <summary>
    /// 运算符
    /// </summary>
    public enum Operators
    {
        /// <summary>
        /// The only operators defined are addition and subtraction.
        /// </summary>
        Add, Sub
    }

    #endregion JTable
}
