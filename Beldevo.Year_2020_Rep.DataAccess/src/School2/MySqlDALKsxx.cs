/*
 * Builds MySQL SELECT statements as plain text for three statistics queries, runs each through
 * SqlHelper.DataBaseHelper.GetDataTable, and returns the DataTable, or null when a required input
 * is missing. SelectFeiXueXiao joins the given table only to regioninfo. SelectXueXiao and
 * SelectZXXCF also join schoolinfo and filter rows by school attributes, and SelectZXXCF looks
 * only at rows whose split category is non-zero. Each filter array becomes an AND-ed group of
 * OR-ed equality tests. County attributes come from one of two GetXianAttributeCondition
 * overloads: one returns a bare condition, the other a dqdm subquery for an IN clause. Caller
 * string values go through EscapeSqlValue and table or column names through QuoteIdentifier before
 * they are placed in the text.
 */
using System;
using System.Data;
using System.Linq;
using IxvoLia.Model;
using IxvoLia.DataAccess;

namespace Beldevo.Year_2020_Rep.DataAccess.School2
{
    /// <summary>
    /// MySql数据库访问类，调MysqlHelper类
    /// </summary>
    public class MySqlDALKsxx:IKsxxDataAccess
    {
        /// <summary>
        /// 加载基础统计非学校数据
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="dqbs">地区标识</param>
        /// <param name="qhsxArray">行政区划属性</param>
        public DataTable SelectFeiXueXiao(string tableName, string dqdm, string xzqh, string sxmz, string gmlq,
                                     string bjsx, string jjsx, string lptk, string dqbs, string[] dqhbArray, string sqsz, string sdpkx, string[] qhsxArray)
        {
            DataTable dtbl = null;
            // A null or empty table name returns null without touching the database, so callers
            // must handle a null result as well as an empty table.
            if (string.IsNullOrEmpty(tableName))
            {
                return null;
            }

            // The unit code j.dwdm is joined to regioninfo.dqdm, so rows whose unit has no
            // regioninfo entry drop out. dqmc is selected a second time under the name dwmc,
            // giving the result the same dwmc column that the school queries fill from schoolinfo.
            string sql = string.Format("select j.*,r.dqmc,r.dqmc as dwmc from  {0} j join regioninfo r on r.dqdm=j.dwdm  ", QuoteIdentifier(tableName));
            // dqdm is matched as a prefix: "32" adds j.dqdm like '32%' and keeps every code
            // starting with 32. Null, empty or "00" adds no area filter at all.
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sql += string.Format("  where j.dqdm like '{0}%'", EscapeSqlValue(dqdm));
            }
            // This calls the overload without a table name, which returns a bare condition on
            // unqualified column names that MySQL resolves against the joined tables, rather than
            // a subquery.
            string condition = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs, dqhbArray, sqsz, sdpkx, qhsxArray);
            if (!string.IsNullOrEmpty(condition))
            {
                // The where keyword is present only if the area filter was added, so the text is
                // searched for it to decide between opening the clause and extending it with and.
                if (!sql.Contains("where"))
                    sql += string.Format(" where {0} ", condition);
                else
                    sql += string.Format(" and {0} ", condition);
            }
            sql += " order by j.dqdm asc,j.dwdm asc ";
            // No parameters are passed because every value is already written into the statement
            // text. Rows come back sorted by area code, then unit code.
            dtbl = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            return dtbl;
        }

        /// <summary>
        /// 加载对应表数据
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="lsgxdmArray">隶属关系代码</param>
        /// <param name="xxlbdmArray">学校类别代码</param>
        /// <param name="xxdmsArray">学校代码</param>
        /// <param name="gxsxArray">高校属性代码</param>
        /// <param name="mzxx">是否地方民族学校</param>
        /// <param name="dqbs">地区标识</param>
        /// <param name="jtableColumns">jtable的列名</param>
        /// <param name="qhsxArray">行政区划属性</param>
        public DataTable SelectXueXiao(string tableName, string dqdm, string[] cxfldmArray, string[] lsgxdmArray, string[] xxlbdmArray, string[] dwjwArray,
                                   string[] xxdmsArray, short[] gxsxArray, string mzxx, string phx, string[] xxbsArray, string xzqh, string sxmz, string gmlq,
                                     string bjsx, string jjsx, string lptk, string dqbs, string[] jtableColumns, string[] zhlgArray, string[] xxhbArray, string[] dqhbArray, string sqsz, string sdpkx, short? syldx, string[] qhsxArray)
        {
            DataTable dtbl = null;
            // Both the table name and the column array are required; if either is missing, null is
            // returned and no query runs.
            if (string.IsNullOrEmpty(tableName) || jtableColumns == null)
            {
                return null;
            }

            string strColumns = string.Empty;
            // Each requested column gets the j alias and backtick quoting, so {"a","b"} gives "
            // j.`a`, j.`b`," before the trailing comma is trimmed. A null entry would throw inside
            // QuoteIdentifier.
            foreach (string column in jtableColumns)
            {
                strColumns += string.Format(" j.{0},", QuoteIdentifier(column));
            }
            strColumns = strColumns.TrimEnd(',');

            // The fixed where clause keeps rows that were not split (zxxcfxxlb = 0) or whose split
            // category equals the school's schoolinfo category, so every later filter can start
            // with and. Region names join on j.dqdm here, not on the unit code as in
            // SelectFeiXueXiao.
            string sql = string.Format("select {1},s.xxmc as dwmc,s.lsgxdm as lsgx,s.xxlbdm as xxlb, r.dqmc from {0}  j join schoolinfo s  on s.xxdm=j.dwdm join regioninfo r on j.dqdm=r.dqdm where (j.zxxcfxxlb=0 or s.xxlbdm=j.zxxcfxxlb) ", QuoteIdentifier(tableName), strColumns);
            // Same prefix rule as in SelectFeiXueXiao: empty, null or "00" means all areas.
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sql += string.Format(" and j.dqdm like '{0}%'", EscapeSqlValue(dqdm));
            }

            #region 基础条件

            // Each filter array becomes one parenthesised OR group joined with and, so {"1","2"}
            // gives and (s.cxfldm='1' or s.cxfldm='2'). A null or empty array adds nothing and
            // leaves that attribute unrestricted.
            if (cxfldmArray != null && cxfldmArray.Length > 0)
            {
                for (int i = 0; i < cxfldmArray.Length; i++)
                {
                    if (i == 0)
                        sql += string.Format(" and (s.cxfldm='{0}'", EscapeSqlValue(cxfldmArray[i]));
                    else
                        sql += string.Format(" or s.cxfldm='{0}'", EscapeSqlValue(cxfldmArray[i]));
                }
                // The first value opened the parenthesis, so it is closed once after the loop.
                sql += ")";
            }

            // The following groups repeat the pattern for lsgxdm, xxlbdm, xxjgxzlbmmc and, further
            // down, xxhb. Because the groups are ANDed, a school must match one value from every
            // non-empty array.
            if (lsgxdmArray != null && lsgxdmArray.Length > 0)
            {
                for (int i = 0; i < lsgxdmArray.Length; i++)
                {
                    if (i == 0)
                        sql += string.Format(" and (s.lsgxdm='{0}'", EscapeSqlValue(lsgxdmArray[i]));
                    else
                        sql += string.Format(" or s.lsgxdm='{0}'", EscapeSqlValue(lsgxdmArray[i]));
                }
                sql += ")";
            }

            if (xxlbdmArray != null && xxlbdmArray.Length > 0)
            {
                for (int i = 0; i < xxlbdmArray.Length; i++)
                {
                    if (i == 0)
                        sql += string.Format(" and (s.xxlbdm='{0}'", EscapeSqlValue(xxlbdmArray[i]));
                    else
                        sql += string.Format(" or s.xxlbdm='{0}'", EscapeSqlValue(xxlbdmArray[i]));
                }
                sql += ")";
            }

            if (zhlgArray != null && zhlgArray.Length > 0)
            {
                for (int i = 0; i < zhlgArray.Length; i++)
                {
                    if (i == 0)
                        sql += string.Format(" and (s.xxjgxzlbmmc='{0}'", EscapeSqlValue(zhlgArray[i]));
                    else
                        sql += string.Format(" or s.xxjgxzlbmmc='{0}'", EscapeSqlValue(zhlgArray[i]));
                }
                sql += ")";
            }

            // A dwjw entry is matched against the end of the school code. The fixed value 数字
            // selects codes ending in any digit through MySQL REGEXP, and any other value becomes
            // a LIKE suffix test, so "A" gives s.xxdm like '%A'. EscapeSqlValue does not touch %
            // or _, so these act as LIKE wildcards inside a value.
            if (dwjwArray != null && dwjwArray.Length > 0)
            {
                for (int i = 0; i < dwjwArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sql += (dwjwArray[i] == "数字") ? (" and (s.xxdm REGEXP '[0-9]$' ") : (string.Format(" and (s.xxdm like '%{0}'", EscapeSqlValue(dwjwArray[i])));
                    }
                    else
                    {
                        sql += (dwjwArray[i] == "数字") ? (" or s.xxdm REGEXP '[0-9]$' ") : (string.Format(" or s.xxdm like '%{0}'", EscapeSqlValue(dwjwArray[i])));
                    }
                }
                sql += ")";
            }

            // These are exact school code matches, ORed with one another.
            if (xxdmsArray != null && xxdmsArray.Length > 0)
            {
                for (int i = 0; i < xxdmsArray.Length; i++)
                {
                    if (i == 0)
                        sql += string.Format(" and (s.xxdm='{0}'", EscapeSqlValue(xxdmsArray[i]));
                    else
                        sql += string.Format(" or s.xxdm='{0}'", EscapeSqlValue(xxdmsArray[i]));
                }
                sql += ")";
            }

            // gxsx values are shorts, so they are joined into an IN list without quotes, e.g.
            // {1,3} gives s.gxsxdm in (1,3).
            if (gxsxArray != null && gxsxArray.Length > 0)
            {
                sql += string.Format(" and s.gxsxdm in ({0}) ", string.Join(",", gxsxArray));
            }

            // A null or negative syldx adds no filter; 0 and above are compared as a number.
            if (syldx != null && syldx > -1)
            {
                sql += string.Format(" and s.syldx={0} ", syldx);
            }

            // mzxx and phx are single values compared exactly, and null or empty skips them.
            if (!string.IsNullOrEmpty(mzxx))
            {
                sql += string.Format(" and s.mzxx='{0}' ", EscapeSqlValue(mzxx));
            }

            if (!string.IsNullOrEmpty(phx))
            {
                sql += string.Format(" and s.phx='{0}' ", EscapeSqlValue(phx));
            }

            // Each xxbs value may equal any of the four columns educ, prov, city or coun, and the
            // values are ORed. For example, {"X"} gives and ( (s.educ='X' or s.prov='X' or
            // s.city='X' or s.coun='X') ).
            if (xxbsArray != null && xxbsArray.Length > 0)
            {
                string[] subStrArray = new string[xxbsArray.Length];
                for (int i = 0; i < subStrArray.Length; i++)
                {
                    subStrArray[i] = string.Format(" (s.educ='{0}' or s.prov='{0}' or s.city='{0}' or s.coun='{0}') ", EscapeSqlValue(xxbsArray[i]));
                }
                sql += string.Format(" and ({0}) ", string.Join(" or ", subStrArray));
            }

            if (xxhbArray != null && xxhbArray.Length > 0)
            {
                for (int i = 0; i < xxhbArray.Length; i++)
                {
                    if (i == 0)
                        sql += string.Format(" and (s.xxhb='{0}'", EscapeSqlValue(xxhbArray[i]));
                    else
                        sql += string.Format(" or s.xxhb='{0}'", EscapeSqlValue(xxhbArray[i]));
                }
                sql += ")";
            }
            #endregion


            // The table-aware overload returns a subquery of dqdm values from the same table,
            // joined to regioninfo on the first six characters of dqdm. Region attributes
            // therefore restrict j through an IN clause instead of a further join, and a null
            // result leaves the statement as it is.
            string xianAttribute = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs, dqhbArray, sqsz, sdpkx, qhsxArray, tableName);
            if (!string.IsNullOrEmpty(xianAttribute))
            {
                sql += string.Format(" and j.dqdm in ({0}) ", xianAttribute);
            }

            // Rows are grouped by area, then school category, then unit code.
            sql += " order by j.dqdm asc, j.xxlbdm asc,j.dwdm asc ";
            dtbl = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            return dtbl;
        }

        /// <summary>
        /// 查询重新拆分的学校数据
        /// </summary>
        /// <param name="lsgxdmArray">拆分前隶属关系代码</param>
        /// <param name="xxlbdmArray">拆分前学校类别代码</param>
        public DataTable SelectZXXCF(string tableName, string dqdm, string[] cxfldmArray, string[] lsgxdmArray, string[] xxlbdmArray, string[] dwjwArray,
                                    string[] xxdmArray, short[] gxsxArray, string mzxx, string phx, string[] xxbsArray, string xzqh, string sxmz, string gmlq,
                                     string bjsx, string jjsx, string lptk, string dqbs, string[] zhlgArray, string[] xxhbArray, string[] dqhbArray, string sqsz, string sdpkx, short? syldx, string[] qhsxArray,bool IsChaiFenQian=false)
        {
            DataTable dtbl = null;
            // A missing table name returns null and runs no query.
            if (string.IsNullOrEmpty(tableName))
            {
                return null;
            }

            string sql = string.Empty;
            // Both branches keep only split rows (zxxcfxxlb non-zero). True keeps rows whose own
            // xxlbdm equals the split category; false keeps rows whose schoolinfo category differs
            // from it. Both return the split category as xxlb and take the region from
            // schoolinfo.dqdmall, not j.dqdm.
            if (IsChaiFenQian)
            {
                sql = string.Format("select j.*,s.xxmc as dwmc,s.lsgxdm as lsgx,j.zxxcfxxlb as xxlb,r.dqmc from  {0} j join schoolinfo s on s.xxdm=j.dwdm join regioninfo r on s.dqdmall=r.dqdm where (j.zxxcfxxlb<>0 and j.xxlbdm=j.zxxcfxxlb) ", QuoteIdentifier(tableName));
            }
            else
            {
                sql = string.Format("select j.*,s.xxmc as dwmc,s.lsgxdm as lsgx,j.zxxcfxxlb as xxlb,r.dqmc from  {0} j join schoolinfo s on s.xxdm=j.dwdm join regioninfo r on s.dqdmall=r.dqdm where (j.zxxcfxxlb<>0 and s.xxlbdm<>j.zxxcfxxlb) ", QuoteIdentifier(tableName));
            }
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sql += string.Format(" and j.dqdm like '{0}%'", EscapeSqlValue(dqdm));
            }
            #region 基础条件
            // Unlike SelectXueXiao, cxfldm, lsgxdm and xxlbdm are tested on the table's own j
            // columns rather than schoolinfo, so these filters follow the values stored on the
            // split row.
            if (cxfldmArray != null && cxfldmArray.Length > 0)
            {
                for (int i = 0; i < cxfldmArray.Length; i++)
                {
                    if (i == 0)
                        sql += string.Format(" and (j.cxfldm='{0}' ", EscapeSqlValue(cxfldmArray[i]));
                    else
                        sql += string.Format(" or j.cxfldm='{0}' ", EscapeSqlValue(cxfldmArray[i]));
                }
                sql += ")";
            }

            if (lsgxdmArray != null && lsgxdmArray.Length > 0)
            {
                for (int i = 0; i < lsgxdmArray.Length; i++)
                {
                    if (i == 0)
                        sql += string.Format(" and (j.lsgxdm='{0}' ", EscapeSqlValue(lsgxdmArray[i]));
                    else
                        sql += string.Format(" or j.lsgxdm='{0}' ", EscapeSqlValue(lsgxdmArray[i]));
                }
                sql += ")";
            }

            if (xxlbdmArray != null && xxlbdmArray.Length > 0)
            {
                for (int i = 0; i < xxlbdmArray.Length; i++)
                {
                    if (i == 0)
                        sql += string.Format(" and (j.xxlbdm='{0}' ", EscapeSqlValue(xxlbdmArray[i]));
                    else
                        sql += string.Format(" or j.xxlbdm='{0}' ", EscapeSqlValue(xxlbdmArray[i]));
                }
                sql += ")";
            }

            // From here on the filters test schoolinfo columns and follow the same OR-group rules
            // as in SelectXueXiao.
            if (zhlgArray != null && zhlgArray.Length > 0)
            {
                for (int i = 0; i < zhlgArray.Length; i++)
                {
                    if (i == 0)
                        sql += string.Format(" and (s.xxjgxzlbmmc='{0}'", EscapeSqlValue(zhlgArray[i]));
                    else
                        sql += string.Format(" or s.xxjgxzlbmmc='{0}'", EscapeSqlValue(zhlgArray[i]));
                }
                sql += ")";
            }
            if (xxhbArray != null && xxhbArray.Length > 0)
            {
                for (int i = 0; i < xxhbArray.Length; i++)
                {
                    if (i == 0)
                        sql += string.Format(" and (s.xxhb='{0}'", EscapeSqlValue(xxhbArray[i]));
                    else
                        sql += string.Format(" or s.xxhb='{0}'", EscapeSqlValue(xxhbArray[i]));
                }
                sql += ")";
            }
            // Same suffix rule as in SelectXueXiao: 数字 means the code ends in a digit, and
            // anything else is a LIKE suffix.
            if (dwjwArray != null && dwjwArray.Length > 0)
            {
                for (int i = 0; i < dwjwArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sql += (dwjwArray[i] == "数字") ? (" and (s.xxdm REGEXP '[0-9]$' ") : (string.Format(" and (s.xxdm like '%{0}'", EscapeSqlValue(dwjwArray[i])));
                    }
                    else
                    {
                        sql += (dwjwArray[i] == "数字") ? (" or s.xxdm REGEXP '[0-9]$' ") : (string.Format(" or s.xxdm like '%{0}'", EscapeSqlValue(dwjwArray[i])));
                    }
                }
                sql += ")";
            }

            if (xxdmArray != null && xxdmArray.Length > 0)
            {
                for (int i = 0; i < xxdmArray.Length; i++)
                {
                    if (i == 0)
                        sql += string.Format(" and (s.xxdm='{0}'", EscapeSqlValue(xxdmArray[i]));
                    else
                        sql += string.Format(" or s.xxdm='{0}'", EscapeSqlValue(xxdmArray[i]));
                }
                sql += ")";
            }

            if (gxsxArray != null && gxsxArray.Length > 0)
            {
                sql += string.Format(" and s.gxsxdm in ({0}) ", string.Join(",", gxsxArray));
            }

            // As in SelectXueXiao, a null or negative syldx skips this test.
            if (syldx != null && syldx > -1)
            {
                sql += string.Format(" and s.syldx={0} ", syldx);
            }

            if (!string.IsNullOrEmpty(mzxx))
            {
                sql += string.Format(" and s.mzxx='{0}' ", EscapeSqlValue(mzxx));
            }

            if (!string.IsNullOrEmpty(phx))
            {
                sql += string.Format(" and s.phx='{0}' ", EscapeSqlValue(phx));
            }

            // xxbs values are matched exactly here, while the dqbs region test in
            // GetXianAttributeCondition uses substring LIKE matching.
            if (xxbsArray != null && xxbsArray.Length > 0)
            {
                string[] subStrArray = new string[xxbsArray.Length];
                for (int i = 0; i < subStrArray.Length; i++)
                {
                    subStrArray[i] = string.Format(" (s.educ='{0}' or s.prov='{0}' or s.city='{0}' or s.coun='{0}') ", EscapeSqlValue(xxbsArray[i]));
                }
                sql += string.Format(" and ({0}) ", string.Join(" or ", subStrArray));
            }
            #endregion

            // Same subquery form as in SelectXueXiao; a null return adds no region restriction.
            string xianAttribute = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs, dqhbArray, sqsz, sdpkx, qhsxArray, tableName);
            if (!string.IsNullOrEmpty(xianAttribute))
            {
                sql += string.Format(" and j.dqdm in ({0}) ", xianAttribute);
            }

            // The order is area, subordination code, then category, with no unit-code key, so rows
            // that tie on all three have no fixed order.
            sql += " order by j.dqdm asc, j.lsgxdm asc,j.xxlbdm asc";
            dtbl = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            return dtbl;
        }

        /// <summary>
        /// 获取地区表得县属性的Sql条件
        /// </summary>
        private string GetXianAttributeCondition(string xzqh, string sxmz, string gmlq,
                                     string bjsx, string jjsx, string lptk, string dqbs, string[] dqhbArray, string sqsz, string sdpkx, string[] qhsxArray)
        {
            // Groups are joined by and. After each group, and is appended only if the text is
            // non-empty and does not already end in and, so skipped groups leave no doubled
            // connector. The last trailing and is removed before returning.
            string cdition = string.Empty;
            // Multi-value strings accept both the ASCII semicolon and the full-width semicolon as
            // separators, and empty pieces are dropped, so "A;；B" splits into A and B.
            string[] splitChars = new string[] { ";", "；" };
            // For example, xzqh "A;B" and jjsx "C" with everything else empty give ( xzqh='A'  or
            // xzqh='B' ) and( jjsx='C' ) after the final trim. All the other groups are skipped
            // because their inputs are empty.
            if (!string.IsNullOrEmpty(xzqh))
            {
                string[] xzqhs = xzqh.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < xzqhs.Length; i++)
                {
                    if (i == 0)
                        cdition += string.Format("( xzqh='{0}' ", EscapeSqlValue(xzqhs[i]));
                    else
                        cdition += string.Format(" or xzqh='{0}' ", EscapeSqlValue(xzqhs[i]));
                }
                cdition += ")";
            }
            // No EndsWith test is needed here because only the xzqh group can have been added so
            // far.
            if (!string.IsNullOrEmpty(cdition))
            {
                cdition += " and";
            }
            if (!string.IsNullOrEmpty(sxmz))
            {
                string[] sxmzs = sxmz.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < sxmzs.Length; i++)
                {
                    if (i == 0)
                        cdition += string.Format("( sxmz='{0}' ", EscapeSqlValue(sxmzs[i]));
                    else
                        cdition += string.Format(" or sxmz='{0}' ", EscapeSqlValue(sxmzs[i]));
                }
                cdition += ")";
            }
            if (!string.IsNullOrEmpty(cdition) && !cdition.EndsWith("and"))
            {
                cdition += " and";
            }
            if (!string.IsNullOrEmpty(gmlq))
            {
                string[] gmlqs = gmlq.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < gmlqs.Length; i++)
                {
                    if (i == 0)
                        cdition += string.Format("( gmlq='{0}' ", EscapeSqlValue(gmlqs[i]));
                    else
                        cdition += string.Format(" or gmlq='{0}' ", EscapeSqlValue(gmlqs[i]));
                }
                cdition += ")";
            }
            if (!string.IsNullOrEmpty(cdition) && !cdition.EndsWith("and"))
            {
                cdition += " and";
            }
            if (!string.IsNullOrEmpty(bjsx))
            {
                string[] bjsxs = bjsx.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < bjsxs.Length; i++)
                {
                    if (i == 0)
                        cdition += string.Format("( bjsx='{0}' ", EscapeSqlValue(bjsxs[i]));
                    else
                        cdition += string.Format(" or bjsx='{0}' ", EscapeSqlValue(bjsxs[i]));
                }
                cdition += ")";
            }
            if (!string.IsNullOrEmpty(cdition) && !cdition.EndsWith("and"))
            {
                cdition += " and";
            }
            if (!string.IsNullOrEmpty(jjsx))
            {
                string[] jjsxs = jjsx.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < jjsxs.Length; i++)
                {
                    if (i == 0)
                        cdition += string.Format("( jjsx='{0}' ", EscapeSqlValue(jjsxs[i]));
                    else
                        cdition += string.Format(" or jjsx='{0}' ", EscapeSqlValue(jjsxs[i]));
                }
                cdition += ")";
            }
            if (!string.IsNullOrEmpty(cdition) && !cdition.EndsWith("and"))
            {
                cdition += " and";
            }
            if (!string.IsNullOrEmpty(lptk))
            {
                string[] lptks = lptk.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < lptks.Length; i++)
                {
                    if (i == 0)
                        cdition += string.Format("( lptk='{0}' ", EscapeSqlValue(lptks[i]));
                    else
                        cdition += string.Format(" or lptk='{0}' ", EscapeSqlValue(lptks[i]));
                }
                cdition += ")";
            }
            if (!string.IsNullOrEmpty(cdition) && !cdition.EndsWith("and"))
            {
                cdition += " and";
            }
            // dqhb and qhsx arrive as arrays rather than separator strings, so their values are
            // used as given without splitting.
            if (dqhbArray != null && dqhbArray.Length > 0)
            {
                for (int i = 0; i < dqhbArray.Length; i++)
                {
                    if (i == 0)
                        cdition += string.Format("( dqhb='{0}' ", EscapeSqlValue(dqhbArray[i]));
                    else
                        cdition += string.Format(" or dqhb='{0}' ", EscapeSqlValue(dqhbArray[i]));
                }
                cdition += ")";
            }
            if (!string.IsNullOrEmpty(cdition) && !cdition.EndsWith("and"))
            {
                cdition += " and";
            }
            if (qhsxArray != null && qhsxArray.Length > 0)
            {
                for (int i = 0; i < qhsxArray.Length; i++)
                {
                    if (i == 0)
                        cdition += string.Format("( qhsx='{0}' ", EscapeSqlValue(qhsxArray[i]));
                    else
                        cdition += string.Format(" or qhsx='{0}' ", EscapeSqlValue(qhsxArray[i]));
                }
                cdition += ")";
            }
            if (!string.IsNullOrEmpty(cdition) && !cdition.EndsWith("and"))
            {
                cdition += " and";
            }
            // sqsz is a single value that is never split. Its group writes its own trailing and,
            // so the next check does not add another.
            if (!string.IsNullOrEmpty(sqsz))
            {
                cdition += string.Format(" (sqsz='{0}') and", EscapeSqlValue(sqsz));
            }
            if (!string.IsNullOrEmpty(sdpkx))
            {
                string[] sdpkxs = sdpkx.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < sdpkxs.Length; i++)
                {
                    if (i == 0)
                        cdition += string.Format("( sdpkx='{0}' ", EscapeSqlValue(sdpkxs[i]));
                    else
                        cdition += string.Format(" or sdpkx='{0}' ", EscapeSqlValue(sdpkxs[i]));
                }
                cdition += ")";
            }
            if (!string.IsNullOrEmpty(cdition) && !cdition.EndsWith("and"))
            {
                cdition += " and";
            }
            // Each dqbs piece is a substring match against educ, prov, city or coun, so "X"
            // matches a row where any of them contains X anywhere. Pieces are ORed with one
            // another.
            if (!string.IsNullOrEmpty(dqbs))
            {
                string[] dqbss = dqbs.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < dqbss.Length; i++)
                {
                    if (i == 0)
                        cdition += string.Format("( (educ like '%{0}%' or prov like '%{0}%' or city like '%{0}%' or coun like '%{0}%') ", EscapeSqlValue(dqbss[i]));
                    else
                        cdition += string.Format(" or (educ like '%{0}%' or prov like '%{0}%' or city like '%{0}%' or coun like '%{0}%') ", EscapeSqlValue(dqbss[i]));
                }
                cdition += ")";
            }
            // Only a trailing and is cut: LastIndexOf finds the one just appended, and everything
            // from it on is dropped. If no group was added, the result is an empty string, which
            // SelectFeiXueXiao treats as no filter.
            if (!string.IsNullOrEmpty(cdition) && cdition.EndsWith("and"))
            {
                cdition = cdition.Substring(0, cdition.LastIndexOf("and"));
            }
            return cdition;
        }

        /// <summary>
        /// 取得县属性
        /// </summary>
        private string GetXianAttributeCondition(string xzqh, string sxmz, string gmlq,
                                    string bjsx, string jjsx, string lptk, string dqbs, string[] dqhbArray, string sqsz, string sdpkx, string[] qhsxArray, string tableName)
        {
            // Builds the same groups as the overload above, with every column qualified by the
            // region alias so the condition refers to regioninfo inside the subquery built at the
            // end.
            string cdition = string.Empty;
            string[] splitChars = new string[] { ";", "；" };
            if (!string.IsNullOrEmpty(xzqh))
            {
                string[] xzqhs = xzqh.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < xzqhs.Length; i++)
                {
                    if (i == 0)
                        cdition += string.Format("( region.xzqh='{0}' ", EscapeSqlValue(xzqhs[i]));
                    else
                        cdition += string.Format(" or region.xzqh='{0}' ", EscapeSqlValue(xzqhs[i]));
                }
                cdition += ")";
            }
            if (!string.IsNullOrEmpty(cdition))
            {
                cdition += " and";
            }
            if (!string.IsNullOrEmpty(sxmz))
            {
                string[] sxmzs = sxmz.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < sxmzs.Length; i++)
                {
                    if (i == 0)
                        cdition += string.Format("( region.sxmz='{0}' ", EscapeSqlValue(sxmzs[i]));
                    else
                        cdition += string.Format(" or region.sxmz='{0}' ", EscapeSqlValue(sxmzs[i]));
                }
                cdition += ")";
            }
            if (!string.IsNullOrEmpty(cdition) && !cdition.EndsWith("and"))
            {
                cdition += " and";
            }
            if (!string.IsNullOrEmpty(gmlq))
            {
                string[] gmlqs = gmlq.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < gmlqs.Length; i++)
                {
                    if (i == 0)
                        cdition += string.Format("( region.gmlq='{0}' ", EscapeSqlValue(gmlqs[i]));
                    else
                        cdition += string.Format(" or region.gmlq='{0}' ", EscapeSqlValue(gmlqs[i]));
                }
                cdition += ")";
            }
            if (!string.IsNullOrEmpty(cdition) && !cdition.EndsWith("and"))
            {
                cdition += " and";
            }
            if (!string.IsNullOrEmpty(bjsx))
            {
                string[] bjsxs = bjsx.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < bjsxs.Length; i++)
                {
                    if (i == 0)
                        cdition += string.Format("( region.bjsx='{0}' ", EscapeSqlValue(bjsxs[i]));
                    else
                        cdition += string.Format(" or region.bjsx='{0}' ", EscapeSqlValue(bjsxs[i]));
                }
                cdition += ")";
            }
            if (!string.IsNullOrEmpty(cdition) && !cdition.EndsWith("and"))
            {
                cdition += " and";
            }
            if (!string.IsNullOrEmpty(jjsx))
            {
                string[] jjsxs = jjsx.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < jjsxs.Length; i++)
                {
                    if (i == 0)
                        cdition += string.Format("( region.jjsx='{0}' ", EscapeSqlValue(jjsxs[i]));
                    else
                        cdition += string.Format(" or region.jjsx='{0}' ", EscapeSqlValue(jjsxs[i]));
                }
                cdition += ")";
            }
            if (!string.IsNullOrEmpty(cdition) && !cdition.EndsWith("and"))
            {
                cdition += " and";
            }
            if (!string.IsNullOrEmpty(lptk))
            {
                string[] lptks = lptk.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < lptks.Length; i++)
                {
                    if (i == 0)
                        cdition += string.Format("( region.lptk='{0}' ", EscapeSqlValue(lptks[i]));
                    else
                        cdition += string.Format(" or region.lptk='{0}' ", EscapeSqlValue(lptks[i]));
                }
                cdition += ")";
            }
            if (!string.IsNullOrEmpty(cdition) && !cdition.EndsWith("and"))
            {
                cdition += " and";
            }
            if (dqhbArray != null && dqhbArray.Length > 0)
            {
                for (int i = 0; i < dqhbArray.Length; i++)
                {
                    if (i == 0)
                        cdition += string.Format("( region.dqhb='{0}' ", EscapeSqlValue(dqhbArray[i]));
                    else
                        cdition += string.Format(" or region.dqhb='{0}' ", EscapeSqlValue(dqhbArray[i]));
                }
                cdition += ")";
            }
            if (!string.IsNullOrEmpty(cdition) && !cdition.EndsWith("and"))
            {
                cdition += " and";
            }
            if (qhsxArray != null && qhsxArray.Length > 0)
            {
                for (int i = 0; i < qhsxArray.Length; i++)
                {
                    if (i == 0)
                        cdition += string.Format("( region.qhsx='{0}' ", EscapeSqlValue(qhsxArray[i]));
                    else
                        cdition += string.Format(" or region.qhsx='{0}' ", EscapeSqlValue(qhsxArray[i]));
                }
                cdition += ")";
            }
            if (!string.IsNullOrEmpty(cdition) && !cdition.EndsWith("and"))
            {
                cdition += " and";
            }
            // As above, sqsz is not split and carries its own trailing and.
            if (!string.IsNullOrEmpty(sqsz))
            {
                cdition += string.Format(" (region.sqsz='{0}') and", EscapeSqlValue(sqsz));
            }
            if (!string.IsNullOrEmpty(sdpkx))
            {
                string[] sdpkxs = sdpkx.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < sdpkxs.Length; i++)
                {
                    if (i == 0)
                        cdition += string.Format("( region.sdpkx='{0}' ", EscapeSqlValue(sdpkxs[i]));
                    else
                        cdition += string.Format(" or region.sdpkx='{0}' ", EscapeSqlValue(sdpkxs[i]));
                }
                cdition += ")";
            }
            if (!string.IsNullOrEmpty(cdition) && !cdition.EndsWith("and"))
            {
                cdition += " and";
            }
            if (!string.IsNullOrEmpty(dqbs))
            {
                string[] dqbss = dqbs.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < dqbss.Length; i++)
                {
                    if (i == 0)
                        cdition += string.Format("( (region.educ like '%{0}%' or region.prov like '%{0}%' or region.city like '%{0}%' or region.coun like '%{0}%') ", EscapeSqlValue(dqbss[i]));
                    else
                        cdition += string.Format(" or (region.educ like '%{0}%' or region.prov like '%{0}%' or region.city like '%{0}%' or region.coun like '%{0}%') ", EscapeSqlValue(dqbss[i]));
                }
                cdition += ")";
            }
            // Drops the trailing and the same way as the other overload.
            if (!string.IsNullOrEmpty(cdition) && cdition.EndsWith("and"))
            {
                cdition = cdition.Substring(0, cdition.LastIndexOf("and"));
            }
            if (!string.IsNullOrEmpty(cdition))
            {
                // The joined table's dqdm is cut to its first six characters to meet
                // regioninfo.dqdm, so longer codes fall under their six-character region. The
                // caller wraps this text in j.dqdm in (...).
                return string.Format("select jj.dqdm from regioninfo region join {0} jj on left(jj.dqdm,6)=region.dqdm where {1}", QuoteIdentifier(tableName), cdition);
            }
            // No region condition yields null, not an empty string; both callers test the result
            // with IsNullOrEmpty.
            return null;
        }

        /// <summary>
        /// 转义SQL字符串值
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // A null value stays null, and string.Format renders it as nothing, so a null array
            // entry becomes the empty literal ''.
            if (value == null)
                return null;
            // Backslashes are doubled because MySQL treats them as escapes inside string literals
            // by default, and single quotes are doubled so they stay inside the literal. For
            // example, O'B\x becomes O''B\\x.
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// 以反引号引用标识符（表名、列名）
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            // Each dot-separated part is quoted on its own, so a schema.table name stays two
            // identifiers, and any backtick inside a part is doubled: db.t`x becomes `db`.`t``x`.
            // A null name throws, so the select methods check the table name before calling this.
            return string.Join(".", name.Split('.').Select(p => "`" + p.Replace("`", "``") + "`").ToArray());
        }
    }
}
