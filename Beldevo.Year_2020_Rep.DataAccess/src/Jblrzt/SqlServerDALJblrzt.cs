/*
 * Overrides the paging builders for SQL Server. Each builder takes the query text already held in
 * the StringBuilder and wraps it in a ROW_NUMBER subquery ordered by the sort column. That column
 * is qualified with a table alias chosen from the column's name. Only the rows from pStartIndex+1
 * to pStartIndex+pCount are kept. QuoteSortColumn brackets the column name, and NormalizeSortOrder
 * limits the direction to ASC, DESC or nothing.
 */
using System;
using System.Text;
using IxvoLia.DataAccess.Jblrzt;

namespace Beldevo.Year_2020_Rep.DataAccess.Jblrzt
{
    /// <summary>
    /// 中小学计算机配备统计建库数据库访问类
    /// SqlServer 数据库。
    /// </summary>
    public class SqlServerDALJblrzt : MySqlDALJbluzt
    {
        protected override void BuildRegionPageSql(int pStartIndex, int pCount, string pSortColumn, string pSortOrder,
          StringBuilder queryString)
        {
            string sqlText = queryString.ToString();

            // When pCount is zero or negative the builder is left untouched, so the query returns
            // every row.
            if (pCount > 0)
            {
                // The default alias is "ri". Sorting by SJZT or State switches to "temp", and
                // State is renamed to SJZT.
                string selectIndexColumn = "ri";

                if (pSortColumn == "SJZT")
                {
                    selectIndexColumn = "temp";
                }
                if (pSortColumn == "State")
                {
                    selectIndexColumn = "temp";
                    pSortColumn = "SJZT";
                }
                // sqlText was copied before the builder is cleared and reused as the inner query.
                queryString.Clear();

                // With pStartIndex 20 and pCount 10 this keeps Row 21 to 30, because ROW_NUMBER
                // starts at 1. Region rows fill the school columns with empty strings so that both
                // pages return the same column shape.
                queryString.AppendFormat(
                    @"SELECT TT.DQDM, TT.DQMC, '' AS XXDM, '' AS XXMC, '' AS XXLBDM, '' AS XXLBMC, TT.XZQH, TT.JJSX, TT.BJSX, TT.SXMZ, TT.GMLQ, TT.LPTK, TT.SJZT, '' AS NullDescription, '' AS SYQK , '' AS LSGXDM , '' AS LSGXMC  FROM (  SELECT ROW_NUMBER() OVER ( order by {3}.{4} {5} )AS Row, {0} ) TT WHERE TT.Row between {1} and {2}",
                    sqlText, pStartIndex + 1, pStartIndex + pCount, selectIndexColumn, QuoteSortColumn(pSortColumn), NormalizeSortOrder(pSortOrder));
            }
        }

        private static string QuoteSortColumn(string column)
        {
            // For example, DQMC becomes [DQMC], a ] inside the name is doubled, and null gives [].
            return "[" + (column ?? string.Empty).Replace("]", "]]") + "]";
        }

        private static string NormalizeSortOrder(string order)
        {
            // The value is trimmed and compared without regard to case. Any other value, including
            // null, yields an empty string, which leaves SQL Server's default ascending order.
            if (order != null)
            {
                string trimmed = order.Trim();
                if (string.Equals(trimmed, "ASC", StringComparison.OrdinalIgnoreCase))
                {
                    return "ASC";
                }
                if (string.Equals(trimmed, "DESC", StringComparison.OrdinalIgnoreCase))
                {
                    return "DESC";
                }
            }
            return string.Empty;
        }


        protected override void BuildSchoolPageSql(int pStartIndex, int pCount, string pSortColumn, string pSortOrder,
           StringBuilder queryString)
        {
            string sqlText = queryString.ToString();
            if (pCount > 0)
            {
                string selectIndexColumn = "ri";
                // Sort columns not listed here, such as LSGXDM, keep the "ri" alias.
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
                        selectIndexColumn = "ri";
                        break;
                    case "XXDM":
                    case "XXMC":
                    case "XXLBDM":
                    case "SYQK":
                        selectIndexColumn = "si";
                        break;
                    case "XXLBMC":
                        selectIndexColumn = "xi";
                        break;
                    case "State":
                    case "NullDescription":
                        selectIndexColumn = "s";
                        break;
                }

                queryString.Clear();

                // Unlike the region page, State and NullDescription come from the inner query
                // instead of empty literals.
                queryString.AppendFormat(
                    @"SELECT TT.DQDM, TT.DQMC, TT.XXDM, TT.XXMC, TT.XXLBDM, TT.XXLBMC, TT.XZQH, TT.JJSX, TT.BJSX, TT.SXMZ, TT.GMLQ, TT.LPTK, TT.State, TT.NullDescription, TT.SYQK, TT.LSGXDM,TT.LSGXMC   FROM (  SELECT ROW_NUMBER() OVER ( order by {3}.{4} {5} )AS Row, {0} ) TT WHERE TT.Row between {1} and {2}",
                    sqlText, pStartIndex + 1, pStartIndex + pCount, selectIndexColumn, QuoteSortColumn(pSortColumn), NormalizeSortOrder(pSortOrder));
            }
        }
    }
}
