namespace Beldevo.Model
{
    /// <summary>
    /// Split modes. The split passed to JTableValidate is ZXXCFMode + 1, so it is
    /// SplitCommentInt.SplitNo (1, no split: the school's own XXLBDM is the xxlbdm parameter),
    /// SplitAuto (2) or SplitManual (3); ModelFormulaItem.SplitState is FormulaCommenInt.SplitState1
    /// (1, always run), 2 or 3.
    /// </summary>
    public enum CommentSplit
    {
        SplitState = 1,
        XXLBDM = 1,
        CFXXLBDM = 2,
        ZXXCFXXLB = 3,
    }
}
