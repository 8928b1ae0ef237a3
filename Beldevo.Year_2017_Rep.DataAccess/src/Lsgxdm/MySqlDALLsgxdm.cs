namespace Beldevo.Year_2017_Rep.DataAccess.Lsgxdm
{
    /// <summary>
    /// 隶属关系代码（MySql）：SqlServerDALLsgxdm's statements (plain SELECTs on lsgxdminfo in the
    /// current database) run unchanged on MySQL.
    /// </summary>
    public class MySqlDALLsgxdm : SqlServerDALLsgxdm
    {
    }
}
