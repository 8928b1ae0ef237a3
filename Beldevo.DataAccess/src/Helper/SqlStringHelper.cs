/*
 * Turns a column list plus FROM and WHERE text held in a StringBuilder into a complete query, with
 * optional sorting and paging, for whichever database is configured. It also escapes values so
 * they can go inside quoted SQL literals. BuildPageSql checks the sort column and order first,
 * then picks a builder from ConnectionManager.Instance.DataBaseOption: MySQL and SQLite use LIMIT,
 * SQL Server uses ROW_NUMBER. Each builder rewrites the StringBuilder in place.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Beldevo.DataAccess.Helper
{
    public class SqlStringHelper
    {
        public static void BuildPageSql(int pStartIndex, int pCount, string pSortColumn, string pSortOrder, StringBuilder queryString)
        {
            // Both values are pasted into SQL as text, so if either one fails its check, both are
            // cleared and the query is not sorted at all.
            if (!IsSafeSortColumn(pSortColumn) || !IsSafeSortOrder(pSortOrder))
            {
                pSortColumn = string.Empty;
                pSortOrder = string.Empty;
            }
            // SQLite shares the MySQL form because it also accepts LIMIT offset, count. For any
            // option other than the three tested here, the builder is left as given, without even
            // a SELECT keyword.
            if (ConnectionManager.Instance.DataBaseOption == IxvoLia.Model.Enums.DataBaseOptions.MySql || ConnectionManager.Instance.DataBaseOption == IxvoLia.Model.Enums.DataBaseOptions.Sqlite)
            {
                BuildMySqlPageSql(pStartIndex, pCount, pSortColumn, pSortOrder, queryString);
                return;
            }
            if (ConnectionManager.Instance.DataBaseOption == IxvoLia.Model.Enums.DataBaseOptions.SqlServer)
            {
                BuildSqlServerPageSql(pStartIndex, pCount, pSortColumn, pSortOrder, queryString);
                return;
            }
        }

        /// <summary>
        /// 转义字符串值，用于拼接到sql单引号中
        /// </summary>
        public static string EscapeValue(object pValue)
        {
            // Convert.ToString turns null into an empty string. The text is escaped with the MySQL
            // rules whatever database is configured, and the caller must still write the
            // surrounding quotes.
            return global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(Convert.ToString(pValue));
        }

        private static bool IsSafeSortColumn(string pSortColumn)
        {
            // Only letters, digits, underscores and dots pass, so a qualified name such as ri.DQMC
            // is accepted but spaces, commas, quotes and parentheses are not. An empty value means
            // no sorting.
            return string.IsNullOrEmpty(pSortColumn) || Regex.IsMatch(pSortColumn, @"^[A-Za-z0-9_.]+$");
        }

        private static bool IsSafeSortOrder(string pSortOrder)
        {
            return string.IsNullOrEmpty(pSortOrder)
                || string.Equals(pSortOrder.Trim(), "ASC", StringComparison.OrdinalIgnoreCase)
                || string.Equals(pSortOrder.Trim(), "DESC", StringComparison.OrdinalIgnoreCase);
        }

        private static void BuildMySqlPageSql(int pStartIndex, int pCount, string pSortColumn, string pSortOrder, StringBuilder queryString)
        {
            string queryColumnString = queryString.ToString();
            queryString.Clear();
            // The incoming text must end with a space after its WHERE clause, because ORDER BY and
            // LIMIT are appended without a leading separator.
            queryString.AppendFormat("SELECT {0}", queryColumnString);

            if (!string.IsNullOrEmpty(pSortColumn) && !string.IsNullOrEmpty(pSortOrder))
            {
                // A column with no direction is not sorted here.
                queryString.Append("ORDER BY " + pSortColumn + " " + pSortOrder + " ");
            }

            if (pCount > 0)
            {
                // pStartIndex is a zero-based offset, so start 20 and count 10 give LIMIT 20, 10,
                // which returns rows 21 to 30. A count of zero or less returns every row.
                queryString.Append("LIMIT " + pStartIndex + ", " + pCount);
            }
        }

        /// <summary>
        /// 通过sql构造分页查询
        /// </summary>
        private static void BuildSqlServerPageSql(int pStartIndex, int pCount, string pSortColumn, string pSortOrder, StringBuilder queryString)
        {
            // ROW_NUMBER needs an ORDER BY, so an empty sort column orders by a constant. The start
            // is zero based and pCount a page size, as in MySQL's LIMIT; without paging only the
            // SELECT keyword is added.
            string queryColumnString = queryString.ToString();
            if (pCount > 0)
            {
                 queryString.Clear();
                 // With start 20 and count 10 the filter is Row between 21 and 30. The inner
                 // query's FROM and WHERE come from queryColumnString, after the row-number
                 // column.
                 queryString.AppendFormat("SELECT *  FROM (  SELECT ROW_NUMBER() OVER ( order by {3} {4} )AS Row, {0} ) TT WHERE TT.Row between {1} and {2}", queryColumnString, pStartIndex + 1, pStartIndex + pCount, string.IsNullOrEmpty(pSortColumn) ? "(SELECT NULL)" : pSortColumn, pSortOrder);
            }
            else
            {
                queryString.Clear();
                queryString.AppendFormat("SELECT {0}", queryColumnString);
            }
        }
    }
}
