/*
 * Inherits the MySqlDALValidTip behaviour, but overrides both temp-table steps so that they do
 * nothing and report success.
 */
using Beldevo.Year_2017_Rep.Common;

using System.Data.OleDb;
using System.Data.SQLite;



namespace Beldevo.Year_2017_Rep.DataAccess.ValidTip
{
    public class SqlliteDALValidTip:MySqlDALValidTip
    {
        /// <summary>
        /// Both dqdm and dwdm are ignored, and callers get true without any content being copied.
        /// </summary>
        public override bool CopyTipContentToTemp(string dqdm, string dwdm = "") {


            return true;
            


        }
        /// <summary>
        /// Returns true without creating a temp table.
        /// </summary>
        public override bool CreateVaildTipTemp()
        {
            return true;
        }
    }
}
