namespace Beldevo.Model
{
    /// <summary>
    /// ModelParamMapColumn.ParamType (see FormulaCommenInt.ParamType1..3): 2 is a system parameter
    /// (dwdm, dqdm, lsgxdm, xxlbdm, cxfldm, sourcelsgxdm), passed as text; 3 a string constant,
    /// which ModelFormulaItem.InitialData clears away.
    /// </summary>
    public enum ParamType
    {
        XTCSLY = 2,
        NumStr = 3,
    }
}
