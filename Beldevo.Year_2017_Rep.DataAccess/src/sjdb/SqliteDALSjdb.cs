/*
 * Reuses the MySQL query building and paging unchanged and adds no members.
 */
using Beldevo.Year_2017_Rep.Model._2015;

namespace Beldevo.Year_2017_Rep.DataAccess.sjdb
{
    public class SqliteDALSjdb : MySqlDALSjdb
    {

      
    }
}
