/*
 * Turns caller-supplied sort and paging inputs into SQL text for the database chosen in
 * ConnectionManager.Instance.DataBaseOption, and escapes strings for embedding as SQL literals.
 * BuildPageSql first reduces the sort column and order with SafeSortColumn and SafeSortOrder. It
 * then rewrites the builder, which must hold the query body without its leading SELECT, into
 * either a LIMIT form or a ROW_NUMBER subquery form.
 */
using System;
using System.Text;
using IxvoLia.Model.Enums;

namespace IxvoLia.DataAccess.Helper
{
    public class SqlStringHelper
    {

        public static void BuildPageSql(int pStartIndex, int pCount, string pSortColumn, string pSortOrder, StringBuilder queryString)
        {
            pSortColumn = SafeSortColumn(pSortColumn);
            pSortOrder = SafeSortOrder(pSortOrder);
            // MsExcel and SQLite use the MySQL LIMIT form.
            if (ConnectionManager.Instance.DataBaseOption == DataBaseOptions.MySql || ConnectionManager.Instance.DataBaseOption == DataBaseOptions.MsExcel || ConnectionManager.Instance.DataBaseOption == DataBaseOptions.Sqlite)
            {
                BuildMySqlPageSql(pStartIndex, pCount, pSortColumn, pSortOrder, queryString);
            }
            else if (ConnectionManager.Instance.DataBaseOption == DataBaseOptions.SqlServer)
            {
                BuildSqlServerPageSql(pStartIndex, pCount, pSortColumn, pSortOrder, queryString);
            }
        }

        /// <summary>
        /// Doubles each single quote, so O'Neil becomes O''Neil. For MySql and MsExcel, backslashes
        /// are doubled first, so a\b becomes a\\b. Null or empty input is returned as is.
        /// </summary>
        public static string EscapeLiteral(string pValue)
        {
            if (string.IsNullOrEmpty(pValue))
            {
                return pValue;
            }
            string escaped = pValue;
            if (ConnectionManager.Instance.DataBaseOption == DataBaseOptions.MySql || ConnectionManager.Instance.DataBaseOption == DataBaseOptions.MsExcel)
            {
                escaped = escaped.Replace("\\", "\\\\");
            }
            return escaped.Replace("'", "''");
        }

        /// <summary>
        /// Keeps only letters, digits, underscores and dots and drops everything else, so "si.XXMC;
        /// drop" becomes "si.XXMCdrop" and "ri.DQDM desc" becomes "ri.DQDMdesc". Null and empty are
        /// returned unchanged.
        /// </summary>
        public static string SafeSortColumn(string pSortColumn)
        {
            if (string.IsNullOrEmpty(pSortColumn))
            {
                return pSortColumn;
            }
            StringBuilder column = new StringBuilder();
            foreach (char ch in pSortColumn)
            {
                if (char.IsLetterOrDigit(ch) || ch == '_' || ch == '.')
                {
                    column.Append(ch);
                }
            }
            return column.ToString();
        }

        /// <summary>
        /// Accepts only ASC or DESC in any letter case after trimming, so " desc " gives "desc".
        /// Any other text becomes empty, while null stays null.
        /// </summary>
        public static string SafeSortOrder(string pSortOrder)
        {
            if (string.IsNullOrEmpty(pSortOrder))
            {
                return pSortOrder;
            }
            string order = pSortOrder.Trim();
            if (order.Equals("ASC", StringComparison.OrdinalIgnoreCase) || order.Equals("DESC", StringComparison.OrdinalIgnoreCase))
            {
                return order;
            }
            return string.Empty;
        }

        /// <summary>
        /// Prepends SELECT to the body. ORDER BY is added only when both column and order are
        /// non-empty, and LIMIT only when pCount is positive, in MySQL's offset-first form: start
        /// 20 and count 10 give LIMIT 20, 10, which returns rows 21–30.
        /// </summary>
        private static void BuildMySqlPageSql(int pStartIndex, int pCount, string pSortColumn, string pSortOrder, StringBuilder queryString)
        {
            string querySql = queryString.ToString();
            queryString.Clear();
            queryString.AppendFormat("SELECT {0}", querySql);
            if (!string.IsNullOrEmpty(pSortColumn) && !string.IsNullOrEmpty(pSortOrder))
            {
                queryString.Append("ORDER BY " + pSortColumn + " " + pSortOrder + " ");
            }
            if (pCount > 0)
            {
                queryString.Append("LIMIT " + pStartIndex + ", " + pCount);
            }
        }

        /// <summary>
        /// With a positive count, rows are numbered with ROW_NUMBER and those between pStartIndex +
        /// 1 and pStartIndex + pCount are kept, so start 0 and count 20 keep rows 1–20. An empty
        /// sort column is replaced by (SELECT NULL) so that OVER still gets an ORDER BY. Without a
        /// count, SELECT is just prepended.
        /// </summary>
        private static void BuildSqlServerPageSql(int pStartIndex, int pCount, string pSortColumn, string pSortOrder, StringBuilder queryString)
        {
            string querySql = queryString.ToString();
            if (pCount > 0)
            {
                queryString.Clear();
                queryString.AppendFormat("SELECT *  FROM (  SELECT ROW_NUMBER() OVER ( order by {3} {4} )AS Row, {0} ) TT WHERE TT.Row between {1} and {2}",
                    querySql, pStartIndex + 1, pStartIndex + pCount, string.IsNullOrEmpty(pSortColumn) ? "(SELECT NULL)" : pSortColumn, pSortOrder);
            }
            else
            {
                queryString.Clear();
                queryString.AppendFormat("SELECT {0}", querySql);
            }
        }
    }
}
