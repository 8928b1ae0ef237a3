namespace Beldevo.Year_2017_Rep.Model
{
    /// <summary>
    /// 指标表的级别（ZBBase.LevelNumber）：Dw is level 2, the level the other indicator tables (Z3J, Z4A…Z4D, Z4J)
    /// take their unit data at.
    /// </summary>
    public enum LevelTypeEnum
    {
        Dw = 2,
    }
}
