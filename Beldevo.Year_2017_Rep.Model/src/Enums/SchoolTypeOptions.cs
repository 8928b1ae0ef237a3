namespace Beldevo.Year_2017_Rep.Model.Enums
{
    /// <summary>
    /// 学校类型筛选（学校查询的xxlbdm范围）。
    /// The engine classes name the same three choices differently (MySql, SqlServer, Sqlite and the
    /// IDALSchool defaults, and the Year_2020 classes), so the names that mean the same filter share one
    /// value: a value passed through IDALSchool filters alike on every engine.
    /// </summary>
    public enum SchoolTypeOptions
    {
        /// <summary>
        /// 全部：不按学校类别筛选
        /// </summary>
        Null = -1,
        None = Null,
        QB = Null,
        AllThatAvaliableManage = Null,
        AllSchool = Null,
        AllSchools = Null,
        /// <summary>
        /// 高校：xxlbdm以1开头
        /// </summary>
        XXLBC1 = 7,
        Institute = XXLBC1,
        Middle = XXLBC1,
        PrimarySchool = XXLBC1,
        /// <summary>
        /// 非高校：xxlbdm不以1开头
        /// </summary>
        XXLBNotC1 = 8,
        NotInstitute = XXLBNotC1,
        Primary = XXLBNotC1,
        NoPrimarySchool = XXLBNotC1,
        /// <summary>
        /// 在线学校：the entry tree's school search asks for these; the engines filter by category only, so it
        /// selects like 全部.
        /// </summary>
        OnLine = 9,
    }
}
