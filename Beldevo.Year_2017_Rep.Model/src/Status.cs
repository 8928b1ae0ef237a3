namespace Beldevo.Year_2017_Rep.Model
{
    /// <summary>
    /// The DataValid flag a failed check writes with state 1: 0, as the other editions' check helpers write it
    /// (UpdateVaildInfo(dwdm, 1, 0)).
    /// </summary>
    public enum Status
    {
        Commit = 0,
    }
}
