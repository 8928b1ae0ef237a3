namespace Beldevo.Year_2017_Rep.View
{
    /// <summary>
    /// Positions in a mapping entry's ExcelRange (IxvoLia.SSXML.Config.ExcelOrgDBNameMapping), as every
    /// reader of it in the tree takes them: 4 the row, 2 the column, 5 the row count and 3 the column count
    /// (the order CellRange takes: row, column, rowCount, columnCount).
    /// </summary>
    public enum MappingRange
    {
        Left = 2,
        Right = 3,
        Top = 4,
        Bottom = 5
    }
}
