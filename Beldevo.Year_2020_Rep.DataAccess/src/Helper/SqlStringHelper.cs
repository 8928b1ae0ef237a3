/*
 * Turns a query body held in a StringBuilder, written without its leading SELECT keyword, into a
 * paged statement for the database type set in ConnectionManager. BuildPageSql sends MySQL and
 * Sqlite to a builder that adds ORDER BY and LIMIT, and SQL Server to one that wraps the query in
 * a ROW_NUMBER window. Both builders clean the sort column and sort order first, and both rewrite
 * the caller's builder in place.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using IxvoLia.Model.Enums;
using Beldevo.Year_2020_Rep.DataAccess;
using IxvoLia.DataAccess;

namespace Beldevo.Year_2020_Rep.DataAccess.Helper
{
    public class SqlStringHelper
    {
        #region Public Methods

        /// <summary>
        /// 生成sql语句,根据不同的数据库生成不同的分页方式。
        /// </summary>
        /// <param name="pStartIndex">开始索引,如果获取全部数据，此值为-1，否则开始于0</param>
        /// <param name="pCount">每页记录数</param>
        /// <param name="pSortColumn">排序字段</param>
        /// <param name="pSortOrder">升序 OR 降序</param>
        /// <param name="queryString">sqlServerSql语句</param>
        public static void BuildPageSql(int pStartIndex, int pCount, string pSortColumn, string pSortOrder, StringBuilder queryString)
        {
            // Any other database option leaves queryString untouched, so the SELECT keyword is not
            // added either.
            if (ConnectionManager.Instance.DataBaseOption == DataBaseOptions.MySql || ConnectionManager.Instance.DataBaseOption == DataBaseOptions.Sqlite)
            {
                BuildMySqlPageSql(pStartIndex, pCount, pSortColumn, pSortOrder, queryString);
            }

            else if(ConnectionManager.Instance.DataBaseOption == DataBaseOptions.SqlServer)
            {
                BuildSqlServerPageSql(pStartIndex, pCount, pSortColumn, pSortOrder, queryString);
            }
        }
        #endregion



        #region Private Methods

        /// <summary>
        /// 组织mysql分页语句
        /// </summary>
        private static void BuildMySqlPageSql(int pStartIndex, int pCount, string pSortColumn, string pSortOrder, StringBuilder queryString)
        {
            string initialSql = queryString.ToString();
            queryString.Clear();
            queryString.AppendFormat("SELECT {0}", initialSql);
            pSortColumn = SanitizeSortColumn(pSortColumn);
            pSortOrder = SanitizeSortOrder(pSortOrder);
            if (!string.IsNullOrEmpty(pSortColumn) && !string.IsNullOrEmpty(pSortOrder))
            {
                // Ordering is appended right after the caller's text with no separator added. It
                // is only added when both sort inputs survive cleaning, so an order such as "up"
                // drops sorting entirely.
                queryString.Append("ORDER BY " + pSortColumn + " " + pSortOrder + " ");
            }

            if (pCount > 0)
            {
                // Offset form: a start of 20 and a count of 10 give LIMIT 20, 10, which returns
                // rows 21 to 30.
                queryString.Append("LIMIT " + pStartIndex + ", " + pCount + "");
            }
        }

        /// <summary>
        /// 组织sqlServer分页语句
        /// </summary>
        private static void BuildSqlServerPageSql(int pStartIndex, int pCount, string pSortColumn, string pSortOrder, StringBuilder queryString)
        {
            string sql = queryString.ToString();
            //需要全部数据时不分页
            if (pCount > 0)
            {
                // A count of zero or less only gets the SELECT keyword, as on MySQL.
                queryString.Clear();
                string sortColumn = SanitizeSortColumn(pSortColumn);
                // Row numbers start at 1, so a start of 20 and a count of 10 select rows 21 to 30.
                // With no usable column, (SELECT NULL) lets ROW_NUMBER run without a defined
                // order, and an empty sort order leaves the direction to the server default.
                queryString.AppendFormat("SELECT *  FROM (  SELECT ROW_NUMBER() OVER ( order by {3} {4} )AS Row, {0} ) TT WHERE TT.Row between {1} and {2}", sql, pStartIndex + 1, pStartIndex + pCount, string.IsNullOrEmpty(sortColumn) ? "(SELECT NULL)" : sortColumn, SanitizeSortOrder(pSortOrder));
            }
            else
            {
                queryString.Clear();
                queryString.AppendFormat("SELECT {0}", sql);
            }
        }

        /// <summary>
        /// 排序字段只保留标识符字符
        /// </summary>
        private static string SanitizeSortColumn(string pSortColumn)
        {
            if (string.IsNullOrEmpty(pSortColumn))
            {
                return pSortColumn;
            }
            // Removes every character except word characters, dots, square brackets and backticks,
            // so "t.Name, x" becomes "t.Namex".
            return Regex.Replace(pSortColumn, @"[^\w\.\[\]`]", string.Empty);
        }

        /// <summary>
        /// 排序方向只允许 ASC 或 DESC
        /// </summary>
        private static string SanitizeSortOrder(string pSortOrder)
        {
            if (string.IsNullOrEmpty(pSortOrder))
            {
                return pSortOrder;
            }
            string order = pSortOrder.Trim().ToUpperInvariant();
            // Case and surrounding spaces are ignored, so " desc " yields DESC, while any other
            // word yields an empty string.
            return order == "ASC" || order == "DESC" ? order : string.Empty;
        }
        #endregion
    }
}
