/*
 * Rewrites the text after SELECT, held in a StringBuilder, into a full paged statement for
 * whichever database ConnectionManager.Instance currently selects. BuildPageSql sends MySQL and
 * SQLite to a LIMIT form and SQL Server to a ROW_NUMBER form, and leaves the builder unchanged for
 * any other option. Each builder reads the caller's text, clears the builder and writes the new
 * statement back in its place. The caller's sort column and order are used only when they pass the
 * regex and keyword checks at the end.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using IxvoLia.Model.Enums;

namespace Beldevo.Year_2017_Rep.DataAccess.Helper
{
    public class SqlStringHelper
    {

        /// <summary>
        /// queryString must already hold the part that follows SELECT, such as "a, b FROM t WHERE
        /// x=1", because both builders prefix SELECT to it.
        /// </summary>
        public static void BuildPageSql(Int32 pStartIndex, Int32 pCount, string pSortColumn, string pSortOrder, StringBuilder queryString)
        {
            if (ConnectionManager.Instance.DataBaseOption == DataBaseOptions.MySql || ConnectionManager.Instance.DataBaseOption == DataBaseOptions.Sqlite)
            {
                BuildMySqlPageSql(pStartIndex, pCount, pSortColumn, pSortOrder, queryString);
            }
            else if (ConnectionManager.Instance.DataBaseOption == DataBaseOptions.SqlServer)
            {
                BuildSqlServerPageSql(pStartIndex, pCount, pSortColumn, pSortOrder, queryString);
            }
        }

        private static void BuildMySqlPageSql(Int32 pStartIndex, Int32 pCount, string pSortColumn, string pSortOrder, StringBuilder queryString)
        {
            string selectColumn = queryString.ToString();

            queryString.Clear();

            queryString.AppendFormat("SELECT {0}", selectColumn);

            if (!String.IsNullOrEmpty(pSortColumn) && !String.IsNullOrEmpty(pSortOrder)
                && IsSafeSortColumn(pSortColumn) && IsSafeSortOrder(pSortOrder))
            {
                queryString.Append("ORDER BY " + pSortColumn + " " + pSortOrder + " ");
            }

            if (pCount > 0)
            {
                // For example, start 20 with count 10 gives LIMIT 20, 10, which skips twenty rows
                // and returns the next ten.
                queryString.Append("LIMIT " + pStartIndex + ", " + pCount);
            }
        }
        private static void BuildSqlServerPageSql(Int32 pStartIndex, Int32 pCount, string pSortColumn, string pSortOrder, StringBuilder queryString)
        {
            string selectColumn = queryString.ToString();

            // With a count of zero or less only the SELECT keyword is added, as on MySQL, so the
            // caller runs its plain select with no paging.
            if (pCount > 0)
            {
                queryString.Clear();

                if (!IsSafeSortColumn(pSortColumn) || !IsSafeSortOrder(pSortOrder))
                {
                    // ROW_NUMBER needs an ORDER BY, so a missing or rejected sort falls back to
                    // ordering by a constant, which leaves the row order to the server.
                    pSortColumn = "(SELECT NULL)";
                    pSortOrder = "";
                }

                // Row numbers start at 1 and the start index is zero based (as MySQL's LIMIT offset),
                // so start 0 with count 10 returns rows 1 to 10, and start 10 rows 11 to 20.
                queryString.AppendFormat("SELECT *  FROM (  SELECT ROW_NUMBER() OVER ( order by {3} {4} )AS Row, {0} ) TT WHERE TT.Row between {1} and {2}",
                    selectColumn, pStartIndex + 1, (pStartIndex + pCount), pSortColumn, pSortOrder);
            }
            else
            {
                queryString.Clear();
                queryString.AppendFormat("SELECT {0}", selectColumn);
            }
        }

        private static bool IsSafeSortColumn(string pSortColumn)
        {
            // Accepts only word characters, dots, square brackets and backticks, so t.[Name]
            // passes while "Name desc" fails on the space.
            return !String.IsNullOrEmpty(pSortColumn) && Regex.IsMatch(pSortColumn, @"^[\w\.\[\]`]+$");
        }

        private static bool IsSafeSortOrder(string pSortOrder)
        {
            // An empty order passes this check, but MySQL paging still skips ORDER BY when it is
            // empty, while SQL Server paging keeps the column with no direction.
            return String.IsNullOrEmpty(pSortOrder)
                || pSortOrder.Trim().Equals("ASC", StringComparison.OrdinalIgnoreCase)
                || pSortOrder.Trim().Equals("DESC", StringComparison.OrdinalIgnoreCase);
        }

    }
}
