namespace Beldevo.DataAccess.JTableDataState
{
    /// <summary>
    /// SqlServer 数据库访问类：单位（学校或地区）业务数据统计情况(业务单位状态数据)
    /// </summary>
    public class SqlServerDALJTableDataState : MySqlDALJTableDataState
    {
    }
}
