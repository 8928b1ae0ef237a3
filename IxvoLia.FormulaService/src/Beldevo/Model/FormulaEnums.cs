namespace Beldevo.Model
{
    // The IxvoLia edition's names for the formula codes its services and views compare
    // (017 has its own: ParamType, RunType, CommentSplit).

    /// <summary>
    /// ModelFormulaItem.RunType as FormulaEditViewModel (031) sets it (FormulaActionFactory reads
    /// the same codes as TJState).
    /// </summary>
    public enum CommentRunFormulaType
    {
        CheckSign = 1,
        SingleTable = 2,
        Special = 3,
    }

    /// <summary>
    /// ModelParamMapColumn.ParamType as the actions read it: 1 a value read from a table cell
    /// (a double parameter of the generated method), 2 a system parameter (dwdm, dqdm, lsgxdm,
    /// xxlbdm, cxfldm or a source-code cell), passed as text.
    /// </summary>
    public enum ModelParamType
    {
        取指标体系值 = 1,
        分表规则参数列 = 2,
    }

    /// <summary>
    /// ModelParamMapColumn.ParamType as FormulaEditViewModel (031) sets it: a cell is 1, a
    /// sourcelsgxdm/sourcedqdm cell and a code parameter are 2, a constant is 3 (not kept,
    /// see FormulaCommenInt.ParamType3).
    /// </summary>
    public enum FormulaParameterType
    {
        NormalCell = 1,
        LocalArgumentCell = 2,
        LocalArgument = 2,
        HardParameter = 3,
    }

    /// <summary>
    /// ModelFormulaItem.SplitState (FormulaCommenInt.SplitState1..3): 1 the formula runs on the
    /// whole data set; 3 it is skipped on the school's own part for categories 412, 414, 415.
    /// </summary>
    public enum SplitStateEnum
    {
        不分表 = 1,
        单表采集 = 3,
    }
}
