namespace Beldevo.Model
{
    /// <summary>
    /// ModelFormulaItem.RunType as FormulaEditViewModel sets it: 1 a plain formula, 2 one with an
    /// "all" variable (one run per column position), 3 one with an Extend (special sum).
    /// </summary>
    public enum RunType
    {
        Comment = 1,
        SQL = 2,
        Special = 3,
    }
}
