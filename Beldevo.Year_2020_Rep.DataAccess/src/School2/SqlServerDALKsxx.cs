/*
 * Builds and runs SQL Server SELECT statements that read an exam result table named by the caller,
 * joined to school and region tables, and narrowed by many optional filters. Each public method
 * starts from a fixed SELECT and appends an " and ..." clause for every filter that is non-empty,
 * with single quotes doubled by EscapeSqlValue. Region-level filters come from one of two
 * GetXianAttributeCondition overloads: one returns a bare boolean condition, the other wraps the
 * same condition in a subquery over the result table. The finished text goes to
 * SqlHelper.DataBaseHelper.GetDataTable, and its table is returned unchanged.
 */
using System;
using System.Data;
using System.Linq;
using IxvoLia.DataAccess;

namespace Beldevo.Year_2020_Rep.DataAccess.School2
{
    /// <summary>
    /// 资源考试数据库访问类
    /// SqlServer 数据库。
    /// </summary>
    public class SqlServerDALKsxx : IKsxxDataAccess
    {
        #region Implement IKsxxDataAccess Members

        /// <summary>
        /// Returns school rows of tableName with the school's name, lsgxdm, xxlbdm and region name
        /// added, filtered on schoolinfo columns and on region attributes. Every array filter
        /// becomes one parenthesised OR group, and all groups are ANDed onto the base where clause.
        /// A null or empty array, or a null or empty string, adds nothing to the query.
        /// </summary>
        public DataTable SelectXueXiao(string tableName, string dqdm, string[] cxfldmArray, string[] lsgxdmArray,
            string[] xxlbdmArray, string[] dwjwArray, string[] xxdmsArray, short[] gxsxArray, string mzxx, string phx, string[] xxbsArray,
            string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, string[] jtableColumns, string[] zhlgArray,
            string[] xxhbArray, string[] dqhbArray, string sqsz, string sdpkx, short? syldx, string[] qhsxArray)
        {
            DataTable dataTable = null;
            // Without a table name or a column list no SQL is built, and null is returned instead
            // of an empty table.
            if (string.IsNullOrEmpty(tableName) || jtableColumns == null)
            {
                return null;
            }
            string column = string.Empty;
            // Each requested column is prefixed with the result table alias, and the last comma is
            // trimmed; for example {"a","b"} becomes " j.a, j.b", which goes in front of the fixed
            // columns.
            foreach (string str in jtableColumns)
            {
                column += string.Format(" j.{0},", str);
            }
            column = column.TrimEnd(',');
            // The base condition keeps rows whose zxxcfxxlb is 0, or whose zxxcfxxlb equals the
            // school's own category, so the later filters only narrow this set.
            string sqlStr = string.Format(@"select {1},s.xxmc as dwmc,s.lsgxdm as lsgx,s.xxlbdm as xxlb, r.dqmc from {0}  j join schoolinfo s  on s.xxdm=j.dwdm join regioninfo r on j.dqdm=r.dqdm where (j.zxxcfxxlb=0 or s.xxlbdm=j.zxxcfxxlb) ", tableName, column);
            // "00" is handled like an empty code and adds no region filter; any other code is
            // matched as a prefix, so "12" gives "j.dqdm like '12%'".
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sqlStr += string.Format(" and j.dqdm like '{0}%'", EscapeSqlValue(dqdm));
            }
            // The first value opens the group with " and (" and each later value adds " or ...",
            // and the closing bracket is added after the loop; {"1","2"} gives " and (s.cxfldm='1'
            // or s.cxfldm='2')".
            if (cxfldmArray != null && cxfldmArray.Length > 0)
            {
                for (int i = 0; i < cxfldmArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sqlStr += string.Format(" and (s.cxfldm='{0}'", EscapeSqlValue(cxfldmArray[i]));
                    }
                    else
                    {
                        sqlStr += string.Format(" or s.cxfldm='{0}'", EscapeSqlValue(cxfldmArray[i]));
                    }
                }
                sqlStr += ")";
            }
            if (lsgxdmArray != null && lsgxdmArray.Length > 0)
            {
                for (int i = 0; i < lsgxdmArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sqlStr += string.Format(" and (s.lsgxdm='{0}'", EscapeSqlValue(lsgxdmArray[i]));
                    }
                    else
                    {
                        sqlStr += string.Format(" or s.lsgxdm='{0}'", EscapeSqlValue(lsgxdmArray[i]));
                    }
                }
                sqlStr += ")";
            }
            if (xxlbdmArray != null && xxlbdmArray.Length > 0)
            {
                for (int i = 0; i < xxlbdmArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sqlStr += string.Format(" and (s.xxlbdm='{0}'", EscapeSqlValue(xxlbdmArray[i]));
                    }
                    else
                    {
                        sqlStr += string.Format(" or s.xxlbdm='{0}'", EscapeSqlValue(xxlbdmArray[i]));
                    }
                }
                sqlStr += ")";
            }
            // The zhlg values are compared with the school's xxjgxzlbmmc column, not with a column
            // of the same name.
            if (zhlgArray != null && zhlgArray.Length > 0)
            {
                for (int i = 0; i < zhlgArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sqlStr += string.Format(" and (s.xxjgxzlbmmc='{0}'", EscapeSqlValue(zhlgArray[i]));
                    }
                    else
                    {
                        sqlStr += string.Format(" or s.xxjgxzlbmmc='{0}'", EscapeSqlValue(zhlgArray[i]));
                    }
                }
                sqlStr += ")";
            }
            // Each value is matched as a suffix of the school code; the literal value 数字 instead
            // becomes patindex('%[0-9]', s.xxdm)>0, which is true when the code ends in a digit,
            // and it can be mixed with ordinary suffixes in the same OR group.
            if (dwjwArray != null && dwjwArray.Length > 0)
            {
                for (int i = 0; i < dwjwArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sqlStr += dwjwArray[i] == @"数字" ? " and (patindex('%[0-9]', s.xxdm)>0" : string.Format(" and (s.xxdm like '%{0}'", EscapeSqlValue(dwjwArray[i]));
                    }
                    else
                    {
                        sqlStr += dwjwArray[i] == @"数字" ? " or patindex('%[0-9]', s.xxdm)>0" : string.Format(" or s.xxdm like '%{0}'", EscapeSqlValue(dwjwArray[i]));
                    }
                }
                sqlStr += ")";
            }
            if (xxdmsArray != null && xxdmsArray.Length > 0)
            {
                for (int i = 0; i < xxdmsArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sqlStr += string.Format(" and (s.xxdm='{0}'", EscapeSqlValue(xxdmsArray[i]));
                    }
                    else
                    {
                        sqlStr += string.Format(" or s.xxdm='{0}'", EscapeSqlValue(xxdmsArray[i]));
                    }
                }
                sqlStr += ")";
            }
            // The short values are joined without quotes into an IN list, so {1,3} gives " and
            // s.gxsxdm in (1,3) ".
            if (gxsxArray != null && gxsxArray.Length > 0)
            {
                sqlStr += string.Format(" and s.gxsxdm in ({0}) ", string.Join(",", gxsxArray));
            }
            // A null syldx and any value of -1 or below both skip this filter; 2 gives " and
            // s.syldx=2 ".
            if (syldx != null)
            {
                if (syldx > -1)
                {
                    sqlStr += string.Format(" and s.syldx={0} ", syldx);
                }
            }
            if (!string.IsNullOrEmpty(mzxx))
            {
                sqlStr += string.Format(" and s.mzxx='{0}' ", EscapeSqlValue(mzxx));
            }
            if (!string.IsNullOrEmpty(phx))
            {
                sqlStr += string.Format(" and s.phx='{0}' ", EscapeSqlValue(phx));
            }
            // Each value may match any one of the four columns educ, prov, city or coun exactly,
            // and the per-value groups are ORed, so a row passes when any value hits any column.
            if (xxbsArray != null && xxbsArray.Length > 0)
            {
                string[] str = new string[xxbsArray.Length];
                for (int i = 0; i < str.Length; i++)
                {
                    str[i] = string.Format(@" (s.educ='{0}' or s.prov='{0}' or s.city='{0}' or s.coun='{0}') ", EscapeSqlValue(xxbsArray[i]));
                }
                sqlStr += string.Format(" and ({0}) ", string.Join(" or ", str));
            }
            if (xxhbArray != null && xxhbArray.Length > 0)
            {
                for (int i = 0; i < xxhbArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sqlStr += string.Format(" and (s.xxhb='{0}'", EscapeSqlValue(xxhbArray[i]));
                    }
                    else
                    {
                        sqlStr += string.Format(" or s.xxhb='{0}'", EscapeSqlValue(xxhbArray[i]));
                    }
                }
                sqlStr += ")";
            }
            // The overload that takes tableName returns a subquery that selects dqdm values, or
            // null when no region filter is set, so here it is used as an IN list.
            string queryStr = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk , dqbs, dqhbArray, sqsz, sdpkx, qhsxArray,tableName);
            if (!string.IsNullOrEmpty(queryStr))
            {
                sqlStr += string.Format(" and j.dqdm in ({0}) ", queryStr);
            }
            // Rows are sorted by region code, then category, then unit code, so the result is
            // grouped by region.
            sqlStr += " order by j.dqdm asc, j.xxlbdm asc,j.dwdm asc ";
            // The query runs as plain text with no parameters; all values are already part of
            // sqlStr.
            dataTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlStr);
            return dataTable;
        }

        /// <summary>
        /// Returns every column of tableName for rows whose unit code is itself a region code, with
        /// the region name given both as dqmc and as dwmc. It takes only the region code prefix and
        /// the region attribute filters, with no school filters.
        /// </summary>
        public DataTable SelectFeiXueXiao(string tableName, string dqdm, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk
            , string dqbs, string[] dqhbArray, string sqsz, string sdpkx, string[] qhsxArray)
        {
            DataTable dataTable = null;
            // Only the table name is required; every filter may be null or empty.
            if (string.IsNullOrEmpty(tableName))
            {
                return null;
            }
            // The join uses j.dwdm, not j.dqdm, so each row is paired with the region whose code
            // equals its unit code.
            string sqlStr = string.Format("select j.*,r.dqmc,r.dqmc as dwmc from  {0} j join regioninfo r on r.dqdm=j.dwdm  ", tableName);
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                // This is the only place that can open the where clause, so the attribute
                // condition below must check for it.
                sqlStr += string.Format("  where j.dqdm like '{0}%'", EscapeSqlValue(dqdm));
            }
            // The overload without tableName returns a bare condition with unqualified columns,
            // which is added directly to this query instead of being wrapped as a subquery.
            string attrQueryStr = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs, dqhbArray, sqsz, sdpkx, qhsxArray);
            if (!string.IsNullOrEmpty(attrQueryStr))
            {
                // The check looks for the text "where" anywhere in the statement built so far to
                // choose between " and" and " where".
                if (sqlStr.Contains("where"))
                {
                    sqlStr += string.Format(" and {0} ", attrQueryStr);
                }
                else
                {
                    sqlStr += string.Format(" where {0} ", attrQueryStr);
                }
            }
            // Sorted by region code, then unit code.
            sqlStr += " order by j.dqdm asc,j.dwdm asc ";
            dataTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlStr);
            return dataTable;
        }

        /// <summary>
        /// Returns rows of tableName that carry a non-zero zxxcfxxlb, with the school name and
        /// lsgxdm added and zxxcfxxlb returned under the name xxlb. The filters match
        /// SelectXueXiao, but cxfldm, lsgxdm and xxlbdm are tested on the result table's own
        /// columns here, while the remaining filters use schoolinfo.
        /// </summary>
        public DataTable SelectZXXCF(string tableName, string dqdm, string[] cxfldmArray, string[] lsgxdmArray, string[] xxlbdmArray,
            string[] dwjwArray, string[] xxdmArray, short[] gxsxArray,
            string mzxx, string phx, string[] xxbsArray, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk
            , string dqbs, string[] zhlgArray, string[] xxhbArray, string[] dqhbArray, string sqsz, string sdpkx, short? syldx, string[] qhsxArray, bool IsChaiFenQian = false)
        {
            DataTable dataTable = null;
            if (string.IsNullOrEmpty(tableName))
            {
                return null;
            }
            string sqlStr = string.Empty;
            // IsChaiFenQian picks between rows where the table's own xxlbdm equals zxxcfxxlb, and
            // rows where the school's registered category differs from zxxcfxxlb; it defaults to
            // the second.
            if (IsChaiFenQian)
            {
                // The region name comes through s.dqdmall, the school's region code, not through
                // the table's dqdm, which is still what the prefix filter below tests.
                sqlStr = string.Format(@"select j.*,s.xxmc as dwmc,s.lsgxdm as lsgx,j.zxxcfxxlb as xxlb,r.dqmc from  {0} j join schoolinfo s on s.xxdm=j.dwdm join regioninfo r on s.dqdmall=r.dqdm where (j.zxxcfxxlb<>0 and j.xxlbdm=j.zxxcfxxlb) ", tableName);
            }
            else
            {
                sqlStr = string.Format(@"select j.*,s.xxmc as dwmc,s.lsgxdm as lsgx,j.zxxcfxxlb as xxlb,r.dqmc from  {0} j join schoolinfo s on s.xxdm=j.dwdm join regioninfo r on s.dqdmall=r.dqdm where (j.zxxcfxxlb<>0 and s.xxlbdm<>j.zxxcfxxlb) ", tableName);
            }
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sqlStr += string.Format(" and j.dqdm like '{0}%'", EscapeSqlValue(dqdm));
            }
            // These three groups use j.cxfldm, j.lsgxdm and j.xxlbdm, the values stored on each
            // result row, so they can differ from the school's current values in schoolinfo.
            if (cxfldmArray != null && cxfldmArray.Length > 0)
            {
                for (int i = 0; i < cxfldmArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sqlStr += string.Format(" and (j.cxfldm='{0}' ", EscapeSqlValue(cxfldmArray[i]));
                    }
                    else
                    {
                        sqlStr += string.Format(" or j.cxfldm='{0}' ", EscapeSqlValue(cxfldmArray[i]));
                    }
                }
                sqlStr += ")";
            }
            if (lsgxdmArray != null && lsgxdmArray.Length > 0)
            {
                for (int i = 0; i < lsgxdmArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sqlStr += string.Format(" and (j.lsgxdm='{0}' ", EscapeSqlValue(lsgxdmArray[i]));
                    }
                    else
                    {
                        sqlStr += string.Format(" or j.lsgxdm='{0}' ", EscapeSqlValue(lsgxdmArray[i]));
                    }
                }
                sqlStr += ")";
            }
            if (xxlbdmArray != null && xxlbdmArray.Length > 0)
            {
                for (int i = 0; i < xxlbdmArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sqlStr += string.Format(" and (j.xxlbdm='{0}' ", EscapeSqlValue(xxlbdmArray[i]));
                    }
                    else
                    {
                        sqlStr += string.Format(" or j.xxlbdm='{0}' ", EscapeSqlValue(xxlbdmArray[i]));
                    }
                }
                sqlStr += ")";
            }
            // From here on the filters are built the same way as in SelectXueXiao and test
            // schoolinfo columns.
            if (zhlgArray != null && zhlgArray.Length > 0)
            {
                for (int i = 0; i < zhlgArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sqlStr += string.Format(" and (s.xxjgxzlbmmc='{0}'", EscapeSqlValue(zhlgArray[i]));
                    }
                    else
                    {
                        sqlStr += string.Format(" or s.xxjgxzlbmmc='{0}'", EscapeSqlValue(zhlgArray[i]));
                    }
                }
                sqlStr += ")";
            }
            // The value 数字 again means the school code ends in a digit; other values are matched
            // as code suffixes.
            if (dwjwArray != null && dwjwArray.Length > 0)
            {
                for (int i = 0; i < dwjwArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sqlStr += dwjwArray[i] == @"数字" ? " and (patindex('%[0-9]', s.xxdm)>0" : string.Format(" and (s.xxdm like '%{0}'", EscapeSqlValue(dwjwArray[i]));
                    }
                    else
                    {
                        sqlStr += dwjwArray[i] == @"数字" ? " or patindex('%[0-9]', s.xxdm)>0" : string.Format(" or s.xxdm like '%{0}'", EscapeSqlValue(dwjwArray[i]));
                    }
                }
                sqlStr += ")";
            }
            if (xxdmArray != null && xxdmArray.Length > 0)
            {
                for (int i = 0; i < xxdmArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sqlStr += string.Format(" and (s.xxdm='{0}'", EscapeSqlValue(xxdmArray[i]));
                    }
                    else
                    {
                        sqlStr += string.Format(" or s.xxdm='{0}'", EscapeSqlValue(xxdmArray[i]));
                    }
                }
                sqlStr += ")";
            }
            // Numbers go into the IN list unquoted, and a null or empty array adds nothing.
            if (gxsxArray != null && gxsxArray.Length > 0)
            {
                sqlStr += string.Format(" and s.gxsxdm in ({0}) ", string.Join(",", gxsxArray));
            }
            // Only values of zero or above filter; null or a negative value leaves syldx
            // unfiltered.
            if (syldx != null)
            {
                if (syldx > -1)
                {
                    sqlStr += string.Format(" and s.syldx={0} ", syldx);
                }
            }
            if (!string.IsNullOrEmpty(mzxx))
            {
                sqlStr += string.Format(" and s.mzxx='{0}' ", EscapeSqlValue(mzxx));
            }
            if (!string.IsNullOrEmpty(phx))
            {
                sqlStr += string.Format(" and s.phx='{0}' ", EscapeSqlValue(phx));
            }
            if (xxbsArray != null && xxbsArray.Length > 0)
            {
                string[] str = new string[xxbsArray.Length];
                for (int i = 0; i < str.Length; i++)
                {
                    str[i] = string.Format(@" (s.educ='{0}' or s.prov='{0}' or s.city='{0}' or s.coun='{0}') ", EscapeSqlValue(xxbsArray[i]));
                }
                sqlStr += string.Format(" and ({0}) ",string.Join(" or ", str));
            }
            if (xxhbArray != null && xxhbArray.Length > 0)
            {
                for (int i = 0; i < xxhbArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sqlStr += string.Format(" and (s.xxhb='{0}'", EscapeSqlValue(xxhbArray[i]));
                    }
                    else
                    {
                        sqlStr += string.Format(" or s.xxhb='{0}'", EscapeSqlValue(xxhbArray[i]));
                    }
                }
                sqlStr += ")";
            }
            // The same subquery builder as SelectXueXiao; a null result leaves the region filter
            // out.
            string xianAttrQuery = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs, dqhbArray, sqsz, sdpkx, qhsxArray, tableName);
            if (!string.IsNullOrEmpty(xianAttrQuery))
            {
                sqlStr += string.Format(" and j.dqdm in ({0}) ", xianAttrQuery);
            }
            // The ordering here uses the table's lsgxdm before category, unlike SelectXueXiao.
            sqlStr += " order by j.dqdm asc, j.lsgxdm asc,j.xxlbdm asc";
            // Executed as plain text, with every value already inlined.
            dataTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sqlStr);
            return dataTable;
        }

        #endregion

        #region 县特征条件查询

        /// <summary>
        /// 得到县属性查询条件语句
        /// </summary>
        private string GetXianAttributeCondition(string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk
            , string dqbs, string[] dqhbArray, string sqsz, string sdpkx, string[] qhsxArray)
        {
            // Builds a bare condition with unqualified column names for use directly in
            // SelectFeiXueXiao's where clause. Groups are added in a fixed order, and an " and" is
            // appended after each non-empty part so the next part can be added directly; the final
            // trailing "and" is removed at the end.
            string queryStr = string.Empty;
            // Both the ASCII semicolon and the full-width semicolon separate values, and empty
            // pieces are dropped, so "a;；b" yields {"a","b"}.
            String[] splitChars = { ";", "；" };
            // "a;b" produces "( xzqh='a'  or xzqh='b' )"; the values of one attribute are ORed,
            // and the different attributes are ANDed.
            if (!string.IsNullOrEmpty(xzqh))
            {
                string[] xzqhs = xzqh.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < xzqhs.Length; i++)
                {
                    if(i==0){
                        queryStr += string.Format("( xzqh='{0}' ", EscapeSqlValue(xzqhs[i]));
                    }else{
                        queryStr += string.Format(" or xzqh='{0}' ", EscapeSqlValue(xzqhs[i]));
                    }
                }
                queryStr += ")";
            }
            // After the first group the string cannot end in "and", so a plain non-empty check is
            // enough here.
            if(!string.IsNullOrEmpty(queryStr)){
                queryStr += " and";
            }
            if (!string.IsNullOrEmpty(sxmz))
            {
                string[] sxmzs = sxmz.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < sxmzs.Length; i++)
                {
                    if (i == 0)
                    {
                        queryStr += string.Format("( sxmz='{0}' ", EscapeSqlValue(sxmzs[i]));
                    }
                    else
                    {
                        queryStr += string.Format(" or sxmz='{0}' ", EscapeSqlValue(sxmzs[i]));
                    }
                }
                queryStr += ")";
            }
            // A group always ends with ")", so testing for a trailing "and" only stops a second
            // separator from being added when the previous attribute was empty.
            if (!string.IsNullOrEmpty(queryStr) && !queryStr.EndsWith("and"))
            {
                queryStr += " and";
            }
            if (!string.IsNullOrEmpty(gmlq))
            {
                string[] gmlqs = gmlq.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < gmlqs.Length; i++)
                {
                    if (i == 0)
                    {
                        queryStr += string.Format("( gmlq='{0}' ", EscapeSqlValue(gmlqs[i]));
                    }
                    else
                    {
                        queryStr += string.Format(" or gmlq='{0}' ", EscapeSqlValue(gmlqs[i]));
                    }
                }
                queryStr += ")";
            }
            if (!string.IsNullOrEmpty(queryStr) && !queryStr.EndsWith("and"))
            {
                queryStr += " and";
            }
            if (!string.IsNullOrEmpty(bjsx))
            {
                string[] jsxs = bjsx.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < jsxs.Length; i++)
                {
                    if (i == 0)
                    {
                        queryStr += string.Format("( bjsx='{0}' ", EscapeSqlValue(jsxs[i]));
                    }
                    else
                    {
                        queryStr += string.Format(" or bjsx='{0}' ", EscapeSqlValue(jsxs[i]));
                    }
                }
                queryStr += ")";
            }
            if (!string.IsNullOrEmpty(queryStr) && !queryStr.EndsWith("and"))
            {
                queryStr += " and";
            }
            if (!string.IsNullOrEmpty(jjsx))
            {
                string[] jjsxs = jjsx.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < jjsxs.Length; i++)
                {
                    if (i == 0)
                    {
                        queryStr += string.Format("( jjsx='{0}' ", EscapeSqlValue(jjsxs[i]));
                    }
                    else
                    {
                        queryStr += string.Format(" or jjsx='{0}' ", EscapeSqlValue(jjsxs[i]));
                    }
                }
                queryStr += ")";
            }
            if (!string.IsNullOrEmpty(queryStr) && !queryStr.EndsWith("and"))
            {
                queryStr += " and";
            }
            if (!string.IsNullOrEmpty(lptk))
            {
                string[] lptks = lptk.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < lptks.Length; i++)
                {
                    if (i == 0)
                    {
                        queryStr += string.Format("( lptk='{0}' ", EscapeSqlValue(lptks[i]));
                    }
                    else
                    {
                        queryStr += string.Format(" or lptk='{0}' ", EscapeSqlValue(lptks[i]));
                    }
                }
                queryStr += ")";
            }
            if (!string.IsNullOrEmpty(queryStr) && !queryStr.EndsWith("and"))
            {
                queryStr += " and";
            }
            // dqhbArray and qhsxArray arrive as arrays and are used as they are, without the
            // semicolon split used for the string attributes.
            if (dqhbArray != null && dqhbArray.Length > 0)
            {
                for (int i = 0; i < dqhbArray.Length; i++)
                {
                    if (i == 0)
                    {
                        queryStr += string.Format("( dqhb='{0}' ", EscapeSqlValue(dqhbArray[i]));
                    }
                    else
                    {
                        queryStr += string.Format(" or dqhb='{0}' ", EscapeSqlValue(dqhbArray[i]));
                    }
                }
                queryStr += ")";
            }
            if (!string.IsNullOrEmpty(queryStr) && !queryStr.EndsWith("and"))
            {
                queryStr += " and";
            }
            if (qhsxArray != null && qhsxArray.Length > 0)
            {
                for (int i = 0; i < qhsxArray.Length; i++)
                {
                    if (i == 0)
                    {
                        queryStr += string.Format("( qhsx='{0}' ", EscapeSqlValue(qhsxArray[i]));
                    }
                    else
                    {
                        queryStr += string.Format(" or qhsx='{0}' ", EscapeSqlValue(qhsxArray[i]));
                    }
                }
                queryStr += ")";
            }
            if (!string.IsNullOrEmpty(queryStr) && !queryStr.EndsWith("and"))
            {
                queryStr += " and";
            }
            // sqsz is a single value with no split, and it appends its own trailing " and", so the
            // separator check before sdpkx is not needed.
            if (!string.IsNullOrEmpty(sqsz))
            {
                queryStr += string.Format(" (sqsz='{0}') and", EscapeSqlValue(sqsz));
            }
            if (!string.IsNullOrEmpty(sdpkx))
            {
                string[] sdpkxs = sdpkx.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < sdpkxs.Length; i++)
                {
                    if (i == 0)
                    {
                        queryStr += string.Format("( sdpkx='{0}' ", EscapeSqlValue(sdpkxs[i]));
                    }
                    else
                    {
                        queryStr += string.Format(" or sdpkx='{0}' ", EscapeSqlValue(sdpkxs[i]));
                    }
                }
                queryStr += ")";
            }
            if (!string.IsNullOrEmpty(queryStr) && !queryStr.EndsWith("and"))
            {
                queryStr += " and";
            }
            // Unlike the other attributes, dqbs is a substring match: each value may appear
            // anywhere in educ, prov, city or coun, and the per-value groups are ORed.
            if (!string.IsNullOrEmpty(dqbs))
            {
                string[] dqbss = dqbs.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < dqbss.Length; i++)
                {
                    if (i == 0)
                    {
                        // Only single quotes are doubled, so a % or _ inside a value still acts as
                        // a LIKE wildcard.
                        queryStr += string.Format("( (educ like '%{0}%' or prov like '%{0}%' or city like '%{0}%' or coun like '%{0}%') "
                            , EscapeSqlValue(dqbss[i]));
                    }
                    else
                    {
                        queryStr += string.Format(" or (educ like '%{0}%' or prov like '%{0}%' or city like '%{0}%' or coun like '%{0}%') "
                            , EscapeSqlValue(dqbss[i]));
                    }
                }
                queryStr += ")";
            }   
            // Cuts the string at the last "and", which is the separator added after the last
            // group; a space stays before it. With xzqh "a" and gmlq "c", the result is "(
            // xzqh='a' ) and( gmlq='c' ) ".
            if (!string.IsNullOrEmpty(queryStr) && queryStr.EndsWith("and"))
            {
                queryStr = queryStr.Substring(0,queryStr.LastIndexOf("and"));
            }
            // An empty string means no region attribute was given; callers test it with
            // IsNullOrEmpty.
            return queryStr;
        }

        /// <summary>
        /// Builds the same attribute condition with columns qualified by the alias region, and
        /// wraps it in a subquery over tableName that returns the dqdm values whose region row
        /// matches. The callers place that result inside "j.dqdm in (...)".
        /// </summary>
        private string GetXianAttributeCondition(string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk
            , string dqbs, string[] dqhbArray, string sqsz, string sdpkx, string[] qhsxArray, string tableName)
        {
            string queryStr = string.Empty;
            // Values split on ASCII and full-width semicolons, with empty pieces dropped, as in
            // the other overload.
            String[] splitChars = { ";", "；" };
            if (!string.IsNullOrEmpty(xzqh))
            {
                string[] xzqhs = xzqh.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < xzqhs.Length; i++)
                {
                    if (i == 0)
                    {
                        queryStr += string.Format("( region.xzqh='{0}' ", EscapeSqlValue(xzqhs[i]));
                    }
                    else
                    {
                        queryStr += string.Format(" or region.xzqh='{0}' ", EscapeSqlValue(xzqhs[i]));
                    }
                }
                queryStr += ")";
            }
            // The first group cannot end in "and", so only emptiness is tested before adding the
            // separator.
            if (!string.IsNullOrEmpty(queryStr))
            {
                queryStr += " and";
            }
            if (!string.IsNullOrEmpty(sxmz))
            {
                string[] sxmzs = sxmz.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < sxmzs.Length; i++)
                {
                    if (i == 0)
                    {
                        queryStr += string.Format("( region.sxmz='{0}' ", EscapeSqlValue(sxmzs[i]));
                    }
                    else
                    {
                        queryStr += string.Format(" or region.sxmz='{0}' ", EscapeSqlValue(sxmzs[i]));
                    }
                }
                queryStr += ")";
            }
            if (!string.IsNullOrEmpty(queryStr) && !queryStr.EndsWith("and"))
            {
                queryStr += " and";
            }
            if (!string.IsNullOrEmpty(gmlq))
            {
                string[] gmlqs = gmlq.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < gmlqs.Length; i++)
                {  
                  if (i == 0)
                    {
                        queryStr += string.Format("( region.gmlq='{0}' ", EscapeSqlValue(gmlqs[i]));
                    }
                    else
                    {
                        queryStr += string.Format(" or region.gmlq='{0}' ", EscapeSqlValue(gmlqs[i]));
                    }
                }
                queryStr += ")";
            }
            if (!string.IsNullOrEmpty(queryStr) && !queryStr.EndsWith("and"))
            {
                queryStr += " and";
            }
            if (!string.IsNullOrEmpty(bjsx))
            {
                string[] jsxs = bjsx.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < jsxs.Length; i++)
                {
                    if (i == 0)
                    {
                        queryStr += string.Format("( region.bjsx='{0}' ", EscapeSqlValue(jsxs[i]));
                    }
                    else
                    {
                        queryStr += string.Format(" or region.bjsx='{0}' ", EscapeSqlValue(jsxs[i]));
                    }
                }
                queryStr += ")";
            }
            if (!string.IsNullOrEmpty(queryStr) && !queryStr.EndsWith("and"))
            {
                queryStr += " and";
            }
            if (!string.IsNullOrEmpty(jjsx))
            {
                string[] jjsxs = jjsx.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < jjsxs.Length; i++)
                {
                    if (i == 0)
                    {
                        queryStr += string.Format("( region.jjsx='{0}' ", EscapeSqlValue(jjsxs[i]));
                    }
                    else
                    {
                        queryStr += string.Format(" or region.jjsx='{0}' ", EscapeSqlValue(jjsxs[i]));
                    }
                }
                queryStr += ")";
            }
            if (!string.IsNullOrEmpty(queryStr) && !queryStr.EndsWith("and"))
            {
                queryStr += " and";
            }
            if (!string.IsNullOrEmpty(lptk))
            {
                string[] lptks = lptk.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < lptks.Length; i++)
                {
                    if (i == 0)
                    {
                        queryStr += string.Format("( region.lptk='{0}' ", EscapeSqlValue(lptks[i]));
                    }
                    else
                    {
                        queryStr += string.Format(" or region.lptk='{0}' ", EscapeSqlValue(lptks[i]));
                    }
                }
                queryStr += ")";
            }
            if (!string.IsNullOrEmpty(queryStr) && !queryStr.EndsWith("and"))
            {
                queryStr += " and";
            }
            // Array attributes are used as they are, without splitting, and an empty array adds
            // nothing.
            if (dqhbArray != null && dqhbArray.Length > 0)
            {
                for (int i = 0; i < dqhbArray.Length; i++)
                {
                    if (i == 0)
                    {
                        queryStr += string.Format("( region.dqhb='{0}' ", EscapeSqlValue(dqhbArray[i]));
                    }
                    else
                    {
                        queryStr += string.Format(" or region.dqhb='{0}' ", EscapeSqlValue(dqhbArray[i]));
                    }
                }
                queryStr += ")";
            }
            if (!string.IsNullOrEmpty(queryStr) && !queryStr.EndsWith("and"))
            {
                queryStr += " and";
            }
            if (qhsxArray != null && qhsxArray.Length > 0)
            {
                for (int i = 0; i < qhsxArray.Length; i++)
                {
                    if (i == 0)
                    {
                        queryStr += string.Format("( region.qhsx='{0}' ", EscapeSqlValue(qhsxArray[i]));
                    }
                    else
                    {
                        queryStr += string.Format(" or region.qhsx='{0}' ", EscapeSqlValue(qhsxArray[i]));
                    }
                }
                queryStr += ")";
            }
            if (!string.IsNullOrEmpty(queryStr) && !queryStr.EndsWith("and"))
            {
                queryStr += " and";
            }
            // sqsz is appended as one value with its own trailing " and", and it is written
            // without the region alias.
            if (!string.IsNullOrEmpty(sqsz))
            {
                queryStr += string.Format(" (sqsz='{0}') and", EscapeSqlValue(sqsz));
            }
            if (!string.IsNullOrEmpty(sdpkx))
            {
                string[] sdpkxs = sdpkx.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < sdpkxs.Length; i++)
                {
                    if (i == 0)
                    {
                        queryStr += string.Format("( region.sdpkx='{0}' ", EscapeSqlValue(sdpkxs[i]));
                    }
                    else
                    {
                        queryStr += string.Format(" or region.sdpkx='{0}' ", EscapeSqlValue(sdpkxs[i]));
                    }
                }
                queryStr += ")";
            }
            if (!string.IsNullOrEmpty(queryStr) && !queryStr.EndsWith("and"))
            {
                queryStr += " and";
            }
            // Substring match of each value against four region columns; % and _ inside a value
            // are not escaped and act as wildcards.
            if (!string.IsNullOrEmpty(dqbs))
            {
                string[] dqbss = dqbs.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < dqbss.Length; i++)
                {
                    if (i == 0)
                    {
                        queryStr += string.Format("( (region.educ like '%{0}%' or region.prov like '%{0}%' or region.city like '%{0}%' or region.coun like '%{0}%') "
                            , EscapeSqlValue(dqbss[i]));
                    }
                    else
                    {
                        queryStr += string.Format(" or (region.educ like '%{0}%' or region.prov like '%{0}%' or region.city like '%{0}%' or region.coun like '%{0}%') "
                            , EscapeSqlValue(dqbss[i]));
                    }
                }
                queryStr += ")";
            }
            // Removes the separator left after the last group, so the condition does not end in
            // "and".
            if (!string.IsNullOrEmpty(queryStr) && queryStr.EndsWith("and"))
            {
                queryStr = queryStr.Substring(0, queryStr.LastIndexOf("and"));
            }
            // The result table joins to regioninfo on the first six characters of its dqdm, so a
            // code such as "123456789" is checked against region "123456", and the full longer
            // code is returned.
            if (!string.IsNullOrEmpty(queryStr))
            {
                return string.Format("select jj.dqdm from regioninfo region join {0} jj on left(jj.dqdm,6)=region.dqdm where {1}", tableName, queryStr);
            }
            // Null rather than an empty string; the callers check with IsNullOrEmpty, so both mean
            // that no region filter applies.
            return null;
        }

        #endregion

        #region SQL 字符串转义

        /// <summary>
        /// 转义 SQL 字符串常量中的单引号
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal, for
            // example "O'Neil" becomes "O''Neil"; null stays null, and string.Format then writes
            // it as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion
    }
}
