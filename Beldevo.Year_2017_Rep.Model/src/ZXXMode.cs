namespace Beldevo.Year_2017_Rep.Model
{
    /// <summary>
    /// 中小学拆分方式（ModelJTableDataState.ZXXCFMode）of the teaching-plan export's in-memory state. Its caller
    /// only casts it; no value is implied, so it is the first value.
    /// </summary>
    public enum ZXXMode
    {
        昼夜都分开 = 0,
    }
}
