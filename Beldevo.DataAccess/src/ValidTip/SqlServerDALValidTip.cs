/*
 * Declares an empty subclass that inherits all of MySqlDALValidTip's behaviour unchanged.
 */
namespace Beldevo.DataAccess.ValidTip
{
   public class SqlServerDALValidTip: MySqlDALValidTip
    {
    }
}
