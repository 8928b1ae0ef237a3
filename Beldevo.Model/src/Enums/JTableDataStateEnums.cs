namespace Beldevo.Model.Enums
{
    /// <summary>
    /// ModelJTableDataState.ZXXCFMode, how a combined school's data is split into its categories:
    /// 0 no split (only the non-same-level split groups), 1 split by the program (same level),
    /// 2 split by hand (the school fills each category). The IxvoLia view and both table
    /// collections use the same numbers (1 automatic, 2 manual).
    /// </summary>
    public enum ZXXCFMode
    {
        GJCF = 0,
        SameLevel = 1,
        ZhongDeng = 2,
    }

    /// <summary>
    /// The same ZXXCFMode values under the names the state converter shows them by.
    /// </summary>
    public enum ZxxcfMode : sbyte
    {
        AutoSplit = 1,
        ManualSplit = 2,
    }

    /// <summary>
    /// ModelJTableDataState.State: 1 saved as temporary, 2 saved after the checks passed.
    /// </summary>
    public enum JTableDataStateOptions
    {
        NotSaved = 1,
        Saved = 2,
    }

    /// <summary>
    /// ModelJTableDataState.DataValid: 0 not (or not yet) valid, 1 valid.
    /// </summary>
    public enum JTableDataValidOptions
    {
        INVALID = 0,
        VALID = 1,
    }
}
