namespace Beldevo.Year_2017_Rep.Model
{
    /// <summary>
    /// 基表数据状态（datastate.State）as the batch check writes it: 1 while a unit's data is not (yet) checked —
    /// the state a new data state starts in and the one a failed check writes, as the other editions' check
    /// processors do (UpdateVaildInfo(dwdm, 1, 0)) —, 2 once the check passed (the table view saves State 2
    /// with DataValid 1 then).
    /// </summary>
    public enum DataJTableStateConst
    {
        VaildAfterImport_正在数据校验 = 1,
        NomalFatherState_原始父状态 = 1,
        VaildCompleted_校验完成 = 2,
    }
}
