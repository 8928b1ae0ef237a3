using IxvoLia.Model;

namespace Beldevo.Year_2017_Rep.DataAccess
{
    public class SqlLiteDALjblrdbvalidtip : MySqlDALjblrdbvalidtip
    {
    }
}
