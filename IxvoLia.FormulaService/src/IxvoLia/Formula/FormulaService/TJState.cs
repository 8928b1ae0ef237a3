namespace IxvoLia.Formula.FormulaService
{
    /// <summary>
    /// ModelFormulaItem.RunType, which FormulaActionFactory maps to its action: 1 a plain formula
    /// (FormulaCommenAction), 2 one with an "all" variable, run once per column position
    /// (FormulaManyAction), 3 one with an Extend, a special sum (FormulaSpecialAction).
    /// </summary>
    public enum TJState
    {
        常规判断 = 1,
        多行判断 = 2,
        特殊判断 = 3,
    }
}
