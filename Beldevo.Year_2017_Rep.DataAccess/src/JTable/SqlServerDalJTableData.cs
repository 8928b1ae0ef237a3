/*
 * Reuses every inherited query, including its escaping, without overriding anything.
 */
namespace Beldevo.Year_2017_Rep.DataAccess.JTable
{
    public class SqlServerDalJTableData : MysqlDalJTableData
    {
        
    }
}
