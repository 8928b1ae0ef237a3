/*
 * Same validtip access for SQLite, except that Escape doubles only single quotes.
 */
using System;
namespace Beldevo.DataAccess.ValidTip
{
    public class SqlliteDALValidTip : MySqlDALValidTip
    {
        protected override string Escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
