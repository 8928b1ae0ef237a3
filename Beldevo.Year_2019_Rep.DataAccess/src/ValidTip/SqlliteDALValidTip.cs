/*
 * Replaces the MySQL base's temp-table steps with no-ops that report success.
 */
using IxvoLia.DataAccess.ValidTip;
using System.Data.Common;
using System.Data.SQLite;
namespace Beldevo.Year_2019_Rep.DataAccess.ValidTip
{
    public class SqlliteDALValidTip : MySqlDALValidTip
    {
        /// <summary>
        /// dqdm and dwdm are ignored; true is returned.
        /// </summary>
        public override bool CopyTipContentToTemp(string dqdm,string dwdm="")
        {
            return true;
           
        }

        public override bool CreateVaildTipTemp()
        {
            return true;
          
        }
    }
}
