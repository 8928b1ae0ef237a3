/*
 * Uses the MySQL query class unchanged for SQLite, adding no members.
 */
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model;

namespace Beldevo.Year_2017_Rep.DataAccess
{
    public class SqlLiteDALjblrdbvalidtip : MySqlDALjblrdbvalidtip
    {
    }
}
