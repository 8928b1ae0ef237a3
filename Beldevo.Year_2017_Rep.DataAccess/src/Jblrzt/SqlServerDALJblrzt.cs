/*
 * Turns an already built SQL Server query into one page of region rows or school rows. Each
 * override reads the column list and FROM part that is already in the StringBuilder and nests it
 * inside a ROW_NUMBER() subquery. It then writes the paged statement back into that same builder.
 * Both overrides check the sort column and sort order with the two private helpers before putting
 * them into the SQL text.
 */
using System;
using System.Data.Odbc;
using IxvoLia.Model;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;

namespace Beldevo.Year_2017_Rep.DataAccess.Jblrzt
{
    /// <summary>
    /// 基本入藏情况数据分析
    /// 数据操作类
    /// </summary>
    public class SqlServerDALJblrzt : MySqlDALJbluzt
    {
        /// <summary>
        /// Region variant: school-level columns come back as empty strings, so region pages have
        /// the same columns as school pages. When pCount is zero or negative the builder is left
        /// unchanged and no paging is applied.
        /// </summary>
        protected override void BuildRegionPageSql(int pStartIndex, int pCount, string pSortColumn, string pSortOrder, System.Text.StringBuilder queryString)
        {
            string sql = queryString.ToString();
            if (pCount > 0)
            {
                string alias, sortColumnTemp;
                alias = "ri";
                sortColumnTemp = SafeSortColumn(pSortColumn);

                // The region query has no State column, so both SJZT and State sort by temp.SJZT,
                // which is the column the outer select reads as TT.SJZT.
                if (pSortColumn == "SJZT")
                {
                    alias = "temp";
                }
                if (pSortColumn == "State")
                {
                    alias = "temp";
                    sortColumnTemp = "SJZT";
                }

                // The builder is cleared only after its text has been copied into sql, because
                // that text becomes {0} in the new statement.
                queryString.Clear();
                // Row numbers start at 1 and pStartIndex is zero based (the row offset the views
                // pass), so start 0 with count 10 yields rows 1 to 10, and start 10 rows 11 to 20.
                queryString.AppendFormat("SELECT TT.DQDM, TT.DQMC, '' AS XXDM, '' AS XXMC, '' AS XXLBDM, '' AS XXLBMC, TT.XZQH, TT.JJSX, TT.BJSX, TT.SXMZ, TT.GMLQ, TT.LPTK, TT.SJZT, '' AS NullDescription, '' AS SYQK , '' AS LSGXDM , '' AS LSGXMC  " +
                                            " FROM (  SELECT ROW_NUMBER() OVER ( order by {3}.{4} {5} )AS Row, {0} ) TT WHERE TT.Row between {1} and {2}", sql, pStartIndex + 1, pStartIndex + pCount, alias, sortColumnTemp, SafeSortOrder(pSortOrder));
            }
        }
        /// <summary>
        /// School variant of the same wrapping. Here the outer select keeps the State,
        /// NullDescription, SYQK and LSGX columns from the inner query, and pCount of zero or less
        /// leaves the builder unchanged.
        /// </summary>
        protected override void BuildSchoolPageSql(int pStartIndex, int pCount, string pSortColumn, string pSortOrder, System.Text.StringBuilder queryString)
        {
            string sql = queryString.ToString();
            if (pCount > 0)
            {
                string alias = "ri";
                //特殊字段
                switch (pSortColumn)
                {
                    case "DQDM":
                        alias = "ri";
                        break;
                    case "DQMC":
                        alias = "ri";
                        break;
                    case "XXDM":
                        alias = "si";
                        break;
                    case "XXMC":
                        alias = "si";
                        break;
                    case "XXLBDM":
                        alias = "si";
                        break;
                    case "XXLBMC":
                        alias = "xi";
                        break;
                    case "XZQH":
                        alias = "ri";
                        break;
                    case "JJSX":
                        alias = "ri";
                        break;
                    case "BJSX":
                        alias = "ri";
                        break;
                    case "SXMZ":
                        alias = "ri";
                        break;
                    case "GMLQ":
                        alias = "ri";
                        break;
                    case "LPTK":
                        alias = "ri";
                        break;
                    case "State":
                        alias = "s";
                        break;
                    case "NullDescription":
                        alias = "s";
                        break;
                    case "SYQK":
                        alias = "si";
                        break;
                }
                queryString.Clear();

                queryString.AppendFormat("SELECT TT.DQDM, TT.DQMC, TT.XXDM, TT.XXMC, TT.XXLBDM, TT.XXLBMC, TT.XZQH, TT.JJSX, TT.BJSX, TT.SXMZ, TT.GMLQ, TT.LPTK, TT.State, TT.NullDescription, TT.SYQK, TT.LSGXDM,TT.LSGXMC   " +
                    "FROM (  SELECT ROW_NUMBER() OVER ( order by {3}.{4} {5} )AS Row, {0} ) TT WHERE TT.Row between {1} and {2}", sql, pStartIndex + 1, pStartIndex + pCount, alias, SafeSortColumn(pSortColumn), SafeSortOrder(pSortOrder));
            }
        }

        /// <summary>
        /// Returns the name unchanged only if it is made up entirely of word characters (letters,
        /// digits, underscore). Null, empty, or any text with spaces, dots or punctuation returns
        /// DQDM.
        /// </summary>
        private static string SafeSortColumn(string sortColumn)
        {
            if (sortColumn != null && Regex.IsMatch(sortColumn, @"^\w+$"))
            {
                return sortColumn;
            }
            return "DQDM";
        }

        /// <summary>
        /// Null or empty returns an empty string, which leaves the ORDER BY with no direction, and
        /// SQL Server then sorts ascending. " desc " is trimmed and gives DESC, while any other
        /// text, such as "down", gives ASC.
        /// </summary>
        private static string SafeSortOrder(string sortOrder)
        {
            if (string.IsNullOrEmpty(sortOrder))
            {
                return string.Empty;
            }
            return string.Equals(sortOrder.Trim(), "DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
        }
    }
}
