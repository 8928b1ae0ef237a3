/*
 * Uses every query and write of the MySQL data class unchanged and replaces only the paging of row
 * queries with SQL Server's ROW_NUMBER form. Each override wraps the SELECT-less column list in a
 * numbered subquery. It then selects the 17 columns from it under the alias TT, in the order
 * GetModelJBLUZTinfo reads them, with empty literals where a region has no school data. The sort
 * column is qualified with the alias of the table that holds it.
 */
using System.Text;
using IxvoLia.DataAccess.Helper;

namespace IxvoLia.DataAccess.Jblrzt
{
    public class SqlServerDALJblrzt : MySqlDALJbluzt
    {
        protected override void BuildRegionPageSql(int pStartIndex, int pCount, string pSortColumn, string pSortOrder, StringBuilder queryString)
        {
            string querySql = queryString.ToString();
            if (pCount > 0)
            {
                string sortTableAlias = "ri";
                // Region rows expose their state as temp.SJZT, so sorting by State, the school
                // column in the same position, is redirected to SJZT. All other columns are taken
                // from ri.
                if (pSortColumn == "SJZT")
                {
                    sortTableAlias = "temp";
                }
                if (pSortColumn=="State")
                {
                    sortTableAlias = "temp";
                    pSortColumn = "SJZT";
                }
                queryString.Clear();
                // Row starts at 1 and the start is zero based, so start 0 with count 20 gives
                // rows 1–20, and start 20 gives rows 21–40.
                queryString.AppendFormat(
                    "SELECT TT.DQDM, TT.DQMC, '' AS XXDM, '' AS XXMC, '' AS XXLBDM, '' AS XXLBMC, TT.XZQH, TT.JJSX, TT.BJSX, TT.SXMZ, TT.GMLQ, TT.LPTK, TT.SJZT, '' AS NullDescription, '' AS SYQK , '' AS LSGXDM , '' AS LSGXMC  " + " FROM (  SELECT ROW_NUMBER() OVER ( order by {3}.{4} {5} )AS Row, {0} ) TT WHERE TT.Row between {1} and {2}",
                    querySql, pStartIndex + 1, pStartIndex + pCount, sortTableAlias, pSortColumn, pSortOrder);
            }
        }

        protected override void BuildSchoolPageSql(int pStartIndex, int pCount, string pSortColumn, string pSortOrder, StringBuilder queryString)
        {
            string querySql = queryString.ToString();
            if (pCount > 0)
            {
                string sortTableAlias = "ri";
                // Picks the joined table that owns the sort column; columns not listed keep ri.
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
                        sortTableAlias = "ri";
                        break;
                    case "XXDM":
                    case "XXMC":
                    case "XXLBDM":
                    case "SYQK":
                        sortTableAlias = "si";
                        break;
                    case "XXLBMC":
                        sortTableAlias = "xi";
                        break;
                    case "State":
                    case "NullDescription":
                        sortTableAlias = "s";
                        break;
                    default:
                        break;
                }
                // The row window works as in the region override, with the school's State and
                // NullDescription passed through from the inner query.
                queryString.Clear();
                queryString.AppendFormat(
                    "SELECT TT.DQDM, TT.DQMC, TT.XXDM, TT.XXMC, TT.XXLBDM, TT.XXLBMC, TT.XZQH, TT.JJSX, TT.BJSX, TT.SXMZ, TT.GMLQ, TT.LPTK, TT.State, TT.NullDescription, TT.SYQK, TT.LSGXDM,TT.LSGXMC   " +
                    " FROM (  SELECT ROW_NUMBER() OVER ( order by {3}.{4} {5} )AS Row, {0} ) TT WHERE TT.Row between {1} and {2}",
                    querySql, pStartIndex + 1, pStartIndex + pCount, sortTableAlias, pSortColumn, pSortOrder);
            }
        }
    }
}
