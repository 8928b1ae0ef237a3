namespace Beldevo.Model
{
    /// <summary>
    /// The school categories whose data is split into parts (JTableValidate splits 415, 414 and
    /// 412); FormulaAction reads only the set of the three.
    /// </summary>
    public enum CommentCSchool : short
    {
        小学招生学校 = 415,
        小学附属幼儿园 = 414,
        旧制小学 = 412,
    }
}
