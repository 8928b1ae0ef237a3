namespace Beldevo.Model
{
    /// <summary>
    /// The school category codes (xxlbdm) whose schools may not change category on a code import:
    /// the three codes the IxvoLia edition's importer lists at the same check (412, 414, 415).
    /// </summary>
    public enum EnumSchoolType : short
    {
        Gaozhong = 412,
        XinXing = 414,
        Zhongdeng = 415
    }
}
