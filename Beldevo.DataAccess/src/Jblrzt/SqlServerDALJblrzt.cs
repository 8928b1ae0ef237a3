/*
 * Rewrites a query held in a StringBuilder into a SQL Server paged query, one builder for regions
 * and one for schools. Each builder reads the caller's text, which must begin at the column list
 * because it is placed right after "ROW_NUMBER() OVER (...) AS Row,". It wraps that text in a
 * numbered subquery TT and keeps rows pStartIndex+1 to pStartIndex+pCount. The sort column gets a
 * table alias chosen from its name and is bracket-quoted, and the direction is reduced to ASC or
 * DESC.
 */
using System;
using System.Text;
using System.Data.Common;
using System.Data.SqlClient;
using Beldevo.Model._2015;
using Beldevo.DataAccess;

namespace Beldevo.DataAccess.Jblrzt
{
    public class SqlServerDALJblrzt : MySqlDALJbluzt
    {
        /// <summary>
        /// Wraps a name in square brackets and doubles any "]" inside, so a]b becomes [a]]b]. A
        /// null name gives [].
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// A value that starts with DESC after trimming, in any case, gives DESC. Null, empty or
        /// anything else gives ASC.
        /// </summary>
        private static string NormalizeSortOrder(string order)
        {
            return order != null && order.Trim().StartsWith("DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
        }

        protected override void BuildRegionPageSql(int pStartIndex, int pCount, string pSortColumn, string pSortOrder, StringBuilder queryString)
        {
            string orginalSql = queryString.ToString();

            // With pCount zero or negative, the builder is left holding the original text,
            // unpaged.
            if (pCount > 0)
            {
                string sortCharaAlias1 = "ri";

                // The inner query must define the aliases ri and temp. SJZT is sorted as
                // temp.[SJZT], and every other column as ri.[column].
                if (pSortColumn == "SJZT")
                {
                    sortCharaAlias1 = "temp";
                }

                queryString.Clear();

                // Row numbers start at 1 and pStartIndex is zero based (the row offset the views
                // pass), so start 0 with count 20 returns rows 1 to 20, and start 20 rows 21 to 40.
                queryString.AppendFormat("SELECT TT.DQDM, TT.DQMC, '' AS XXDM, '' AS XXMC, '' AS XXLBDM, '' AS XXLBMC, TT.XZQH, TT.JJSX, TT.BJSX, TT.SXMZ, TT.GMLQ, TT.LPTK, TT.SJZT, '' AS NullDescription, '' AS SYQK , '' AS LSGXDM , '' AS LSGXMC  FROM (  SELECT ROW_NUMBER() OVER ( order by {3}.{4} {5} )AS Row, {0} ) TT WHERE TT.Row between {1} and {2}",
                    orginalSql, pStartIndex + 1, pStartIndex + pCount, sortCharaAlias1, QuoteIdentifier(pSortColumn), NormalizeSortOrder(pSortOrder));
            }
        }


        protected override void BuildSchoolPageSql(int pStartIndex, int pCount, string pSortColumn, string pSortOrder, StringBuilder queryString)
        {
            string orginalSql = queryString.ToString();

            if (pCount > 0)
            {
                string sortCharaAlias = "ri";
                // A column not listed here keeps the ri alias, so the inner query must define ri,
                // si, xi and s.
                switch (pSortColumn)
                {
                    case "DQDM":
                    case "DQMC":
                    case "XZQH":
                    case "JJSX":
                    case "BJSX":
                    case "SXMZ":
                    case "GMLQ":
                    case "LPTK":
                        sortCharaAlias = "ri";
                        break;
                    case "XXDM":
                    case "XXMC":
                    case "XXLBDM":
                    case "SYQK":
                        sortCharaAlias = "si";
                        break;
                    case "XXLBMC":
                        sortCharaAlias = "xi";
                        break;
                    case "State":
                    case "NullDescription":
                        sortCharaAlias = "s";
                        break;
                }

                queryString.Clear();

                // The outer column list is fixed, so the inner query must return every column
                // named here under these names.
                queryString.AppendFormat("SELECT TT.DQDM, TT.DQMC, TT.XXDM, TT.XXMC, TT.XXLBDM, TT.XXLBMC, TT.XZQH, TT.JJSX, TT.BJSX, TT.SXMZ, TT.GMLQ, TT.LPTK, TT.State, TT.NullDescription, TT.SYQK, TT.LSGXDM,TT.LSGXMC   FROM (  SELECT ROW_NUMBER() OVER ( order by {3}.{4} {5} )AS Row, {0} ) TT WHERE TT.Row between {1} and {2}",
                    orginalSql, pStartIndex + 1, pStartIndex + pCount, sortCharaAlias, QuoteIdentifier(pSortColumn), NormalizeSortOrder(pSortOrder));
            }
        }
    }
}
