namespace IxvoLia.Common
{
    /// <summary>
    /// The lsjbdm tag of an analysis-table row, as the analysis tables of 041 write it as numbers
    /// (Table9Report, Table82Report): for the national code "00" the total row is 2 with a band row 0
    /// and a level row 1; every other region's total row is 3.
    /// </summary>
    public enum LevelSignEnum
    {
        ShengCeng0 = 0,
        ShengCeng1 = 1,
        ShengFanWei = 2,
        HejiText = 3
    }

    /// <summary>
    /// The data state (SJZT) of a school in jtable_data_state as the no-data screen sets it: 0 not filled,
    /// 3 no data needed (the 2017 twin, BasicTableEntryViewModel, writes the same numbers).
    /// </summary>
    public enum DataStatusAll : long
    {
        NotFill = 0,
        NotNeed = 3
    }
}
