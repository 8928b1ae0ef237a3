namespace Beldevo.Model.Enums
{
    /// <summary>
    /// 账号类型（ModelAccountInfo.Type）：0 学校（数据采集单位），1 教育行政部门。
    /// </summary>
    public enum UserTypeEnum
    {
        DataCollector = 0,
        Department = 1
    }
}
