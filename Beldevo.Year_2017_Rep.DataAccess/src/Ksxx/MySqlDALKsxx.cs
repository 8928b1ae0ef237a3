/*
 * Builds parameterized MySQL SELECT statements over a caller-named table and returns the rows as a
 * DataTable from SqlHelper.DataBaseHelper.GetDataTable. Each public method starts from a base
 * query that joins the table (alias j) to regioninfo, and sometimes to schoolinfo. It then appends
 * optional filter groups, in a fixed order, to the SQL text. Every filter value goes through
 * AddParameter into one List<DbParameter> per call, and that same list is later handed to
 * execution. Region-attribute filters come from one of two GetXianAttributeCondition overloads:
 * one returns a bare boolean expression, the other a subquery used with "in". Table and column
 * names are wrapped by QuoteIdentifier rather than bound as parameters.
 */
using Beldevo.Year_2017_Rep.Common;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Data;

namespace Beldevo.Year_2017_Rep.DataAccess.Ksxx
{
    /// <summary>
    /// Has no fields, so nothing is shared between calls. Each query method builds its own SQL
    /// string and parameter list from scratch.
    /// </summary>
    public class MySqlDALKsxx : IDALKsxx
    {
        /// <summary>
        /// 查询幼儿园
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable SelectFeiXueXiao(string tableName, string dqdm, string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs)
       {
            // Stays null when tableName is null or empty, so callers receive null rather than an
            // empty table in that case.
            DataTable dt = null;

            if (string.IsNullOrEmpty(tableName))
            {
                return dt;
            }

            List<DbParameter> parameters = new List<DbParameter>();

            // Joins rows to regioninfo by matching r.dqdm to the table's dwdm column. r.dqmc is
            // returned twice, the second time aliased as dwmc. No WHERE is added yet, so the next
            // steps decide whether one is needed.
            string sql = string.Format("select j.*,r.dqmc,r.dqmc as dwmc from  {0} j join regioninfo r on r.dqdm=j.dwdm  ", QuoteIdentifier(tableName));
            //所有地区
            if(!string.IsNullOrEmpty(dqdm)&& dqdm != "00")
            {
                // Prefix match done in MySQL: dqdm "43" matches every j.dqdm starting with "43". A
                // null/empty dqdm or "00" adds no region restriction at all.
                sql += string.Format("  where j.dqdm like concat({0}, '%')", AddParameter(parameters, dqdm));
            }

            // Shares the same parameter list, so numbering continues: if dqdm took @p0, the first
            // xzqh item becomes @p1.
            string dqattCondition = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs, parameters);
            if(!string.IsNullOrEmpty(dqattCondition))
            {
                // A WHERE exists only if the region prefix clause above was added. This check
                // picks the connective so the attribute condition is never introduced by a bare
                // "and".
                if(!sql.Contains("where"))
                {
                    sql += string.Format(" where {0} ", dqattCondition);
                }
                else
                {
                    sql += string.Format(" and {0} ", dqattCondition);
                }
            }

            // Sorting by j.dqdm then j.dwdm keeps rows grouped by region and ordered by unit code
            // within each region.
            sql += " order by j.dqdm asc,j.dwdm asc ";
            
            // Parameters are converted to an array only here, after every AddParameter call, so
            // every @pN placeholder in sql has a matching entry.
            dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, parameters.ToArray());

            return dt;
        }

        /// <summary>
        /// Returns the requested jtableColumns of tableName with school name, lsgxdm and xxlbdm
        /// from schoolinfo and dqmc from regioninfo. Rows are narrowed by each non-empty filter
        /// argument, ANDed together, and ordered by region, xxlbdm and unit code.
        /// </summary>
        public DataTable SelectXueXiao(string tableName
            ,string dqdm
            , string[] cxfldmArray
            , string[] lsgxdmArray
            , string[] xxlbdmArray
            , string[] dwjwArray
            , string[] xxdmsArray
            , short[] gxsxArray
            , string mzxx
            , string phx
            , string[] xxbsArray
            , string xzqh
            , string sxmz
            , string gmlq
            , string bjsx
            , string jjsx
            , string lptk
            , string dqbs
            , string[] jtableColumns
            ,string[] zhlgArray)

        {
            // Null is returned without querying when tableName is null/empty or jtableColumns is
            // null.
            DataTable dt = null;

            if(string.IsNullOrEmpty(tableName) || jtableColumns == null)
            {
                return dt;
            }

            List<DbParameter> parameters = new List<DbParameter>();

            string columnSql=string.Empty;
            // Each name is backtick-quoted and prefixed with the alias: ["a","b"] builds " j.`a`,
            // j.`b`," and the TrimEnd below removes the last comma.
            foreach(string column in jtableColumns)
            {
                columnSql += string.Format(" j.{0},",QuoteIdentifier(column));
            }

            columnSql = columnSql.TrimEnd(',');

            string sql = null;
           
                 // Placeholder {1} is the column list and {0} the quoted table. The base WHERE
                 // keeps rows whose zxxcfxxlb is 0 or equals the school's xxlbdm, so every later
                 // filter is appended with " and".
                 sql = string.Format(@"select {1},s.xxmc as dwmc,s.lsgxdm as lsgx,s.xxlbdm as xxlb, r.dqmc from {0}  j join schoolinfo s  on s.xxdm=j.dwdm join regioninfo r on j.dqdm=r.dqdm where (j.zxxcfxxlb=0 or s.xxlbdm=j.zxxcfxxlb) ", QuoteIdentifier(tableName), columnSql);

            // Same prefix rule as the region filter in SelectFeiXueXiao; "00" or empty means no
            // region restriction.
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sql += string.Format(" and j.dqdm like concat({0}, '%')", AddParameter(parameters, dqdm));
            }

            //如果表中的字段与要查询的字段不一致,需要在下面添加
            #region 字段查询
            //办学形式
            if(cxfldmArray!=null && cxfldmArray.Length>0)
            {
                // The first element opens "and (", later elements add "or", and the paren closes
                // after the loop. For ["1","2"] this yields " and (s.cxfldm=@p0 or s.cxfldm=@p1)"
                // when no earlier parameters exist. The Length>0 guard keeps a lone ")" out of the
                // SQL.
                for(int i = 0; i < cxfldmArray.Length; i++)
                {
                    if(i==0)
                    {
                        sql += string.Format(" and (s.cxfldm={0}", AddParameter(parameters, cxfldmArray[i]));
                    }
                    else
                    {
                        sql += string.Format(" or s.cxfldm={0}", AddParameter(parameters, cxfldmArray[i]));
                    }
                }

                sql += ")";
            }

            //隶属关系
            if(lsgxdmArray!=null && lsgxdmArray.Length>0)
            {
                // Same open-or-close grouping as above, applied to s.lsgxdm. The values stay OR'ed
                // within the group and AND'ed with the other filters.
                for(int i = 0; i < lsgxdmArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sql += string.Format(" and (s.lsgxdm={0}", AddParameter(parameters, lsgxdmArray[i]));
                    }
                    else
                    {
                        sql += string.Format(" or s.lsgxdm={0}", AddParameter(parameters, lsgxdmArray[i]));
                    }
                }
                sql += ")";
            }

            //学校类别
            if(xxlbdmArray!=null && xxlbdmArray.Length>0)
            {
                // Same grouping on the school's category s.xxlbdm. This is independent of the base
                // clause comparing s.xxlbdm with j.zxxcfxxlb.
                for(int i = 0; i < xxlbdmArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sql += string.Format(" and (s.xxlbdm={0}", AddParameter(parameters, xxlbdmArray[i]));
                    }
                    else
                    {
                        sql += string.Format(" or s.xxlbdm={0}", AddParameter(parameters, xxlbdmArray[i]));
                    }
                }

                sql += ")";
            }

            //中小学校点
            if (zhlgArray != null && zhlgArray.Length > 0)
            {
                // Same grouping, matching s.xxjgxzlbmmc exactly against each element.
                for (int i = 0; i < zhlgArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sql += string.Format(" and (s.xxjgxzlbmmc={0}", AddParameter(parameters, zhlgArray[i]));
                    }
                    else
                    {
                        sql += string.Format(" or s.xxjgxzlbmmc={0}", AddParameter(parameters, zhlgArray[i]));
                    }
                }

                sql += ")";
            }

            //单位机位
            if (dwjwArray!=null && dwjwArray.Length > 0)
            {
                // An element equal to "数字" adds a REGEXP test for codes whose last character is a
                // digit and binds no parameter. Any other element adds a suffix LIKE. ["数字","5"]
                // gives " and (s.xxdm REGEXP '[0-9]$'  or s.xxdm like concat('%', @pN))".
                for (int i = 0; i < dwjwArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sql += dwjwArray[i] == "数字" ? " and (s.xxdm REGEXP '[0-9]$' " : string.Format(" and (s.xxdm like concat('%', {0})", AddParameter(parameters, dwjwArray[i]));
                    }
                    else
                    {
                        sql += dwjwArray[i] == "数字" ? " or s.xxdm REGEXP '[0-9]$' " : string.Format(" or s.xxdm like concat('%', {0})", AddParameter(parameters, dwjwArray[i]));
                    }
                }

                sql += ")";
            }

            //单位代码
            if(xxdmsArray != null && xxdmsArray.Length > 0)
            {
                // Exact school-code match, OR'ed across all supplied codes.
                for(int i = 0; i < xxdmsArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sql += string.Format(" and (s.xxdm={0}", AddParameter(parameters, xxdmsArray[i]));
                    }
                    else
                    {
                        sql += string.Format(" or s.xxdm={0}", AddParameter(parameters, xxdmsArray[i]));
                    }
                }

                sql += ")";
            }

            //高校属性
            if(gxsxArray!=null && gxsxArray.Length>0)
            {
                // The short values are written straight into the SQL rather than bound, so no @pN
                // is used. {1,3} produces " and s.gxsxdm in (1,3) ".
                sql += string.Format(" and s.gxsxdm in ({0}) ", string.Join(",", gxsxArray));
            }

            //民族性质
            if(!string.IsNullOrEmpty(mzxx))
            {
                // A single equality. It is skipped entirely for null or empty input, so an empty
                // string cannot be used to match blank mzxx values.
                sql += string.Format(" and s.mzxx={0} ", AddParameter(parameters, mzxx));
            }

            //普获县
            if(!string.IsNullOrEmpty(phx))
            {
                // Same single-equality rule for s.phx.
                sql += string.Format(" and s.phx={0} ", AddParameter(parameters, phx));
            }

            if(xxbsArray!=null && xxbsArray.Length > 0)
            {
                // Each item becomes one parenthesized group that reuses a single parameter name
                // four times across educ, prov, city and coun. ["x","y"] yields " and (
                // (s.educ=@p5 or …) or (s.educ=@p6 or …) ) ".
                string[] sqls = new string[xxbsArray.Length];
                for (int i = 0; i < sqls.Length; i++)
                {
                    sqls[i] = string.Format(" (s.educ={0} or s.prov={0} or s.city={0} or s.coun={0}) ", AddParameter(parameters, xxbsArray[i]));
                }

                sql += string.Format(" and ({0}) ", string.Join(" or ", sqls));
     
            }

            #endregion

            // This overload returns a subquery over regioninfo joined to the same table, or null
            // when no attribute filter was given. Its parameters continue the numbering from
            // everything appended above.
            string dqattCondition = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs, tableName, parameters);
            if (!string.IsNullOrEmpty(dqattCondition))
            {
               
                // Keeps only rows whose j.dqdm appears in the subquery result. The subquery
                // matches on the first six characters of dqdm, so rows are matched by region
                // prefix.
                sql += string.Format(" and j.dqdm in ({0}) ", dqattCondition);
            }
            // The extra j.xxlbdm key groups rows by category inside each region before ordering by
            // unit code.
            sql += " order by j.dqdm asc, j.xxlbdm asc,j.dwdm asc ";

            // Execution happens only after all clauses and parameters are final. The parameter
            // order in the array matches the @pN suffixes because names come from the list's
            // count.
            dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, parameters.ToArray());

            return dt;
        }
     /// <summary>
     /// 查询中小学初分
     /// </summary>
     /// <param name="tableName"></param>
     /// <param name="dqdm"></param>
     /// <param name="cxfldmArray"></param>
     /// <param name="lsgxdmArray"></param>
     /// <param name="xxlbdmArray"></param>
     /// <param name="dwjwArray"></param>
     /// <param name="xxdmArray"></param>
     /// <param name="gxsxArray"></param>
     /// <param name="mzxx"></param>
     /// <param name="phx"></param>
     /// <param name="xxbsArray"></param>
     /// <param name="xzqh"></param>
     /// <param name="sxmz"></param>
     /// <param name="gmlq"></param>
     /// <param name="bjsx"></param>
     /// <param name="jjsx"></param>
     /// <param name="lptk"></param>
     /// <param name="dqbs"></param>
     /// <param name="zhlgArray"></param>
     /// <param name="IsChaiFenQian"></param>
     /// <returns></returns>
        public DataTable SelectZXXCF(string tableName
            , string dqdm
            , string[] cxfldmArray
            , string[] lsgxdmArray
            , string[] xxlbdmArray
            , string[] dwjwArray
            , string[] xxdmArray
            , short[] gxsxArray
            , string mzxx
            , string phx
            , string[] xxbsArray
            , string xzqh
            , string sxmz
            , string gmlq
            , string bjsx
            , string jjsx
            , string lptk
            , string dqbs
            ,string[] zhlgArray
            ,bool IsChaiFenQian=false)
        {
            // Null is returned, and no query is run, when tableName is missing. Unlike
            // SelectXueXiao, all of j.* is selected, so no column list is needed.
            DataTable dt = null;

            if (string.IsNullOrEmpty(tableName))
            {
                return dt;
            }

            List<DbParameter> parameters = new List<DbParameter>();

            string sql =string.Empty;

            // Both branches keep only rows with a non-zero zxxcfxxlb. IsChaiFenQian=true keeps
            // rows where the table's own xxlbdm equals it. The default keeps rows where the
            // school's xxlbdm differs from it. regioninfo is joined through s.dqdmall here, not
            // j.dqdm, and xxlb is taken from j.zxxcfxxlb.
            if(IsChaiFenQian)
            {
                sql= string.Format(@"select j.*,s.xxmc as dwmc,s.lsgxdm as lsgx,j.zxxcfxxlb as xxlb,r.dqmc from  {0} j join schoolinfo s on s.xxdm=j.dwdm join regioninfo r on s.dqdmall=r.dqdm where (j.zxxcfxxlb<>0 and j.xxlbdm=j.zxxcfxxlb) ", QuoteIdentifier(tableName));

            }
            else
            {
                sql = string.Format(@"select j.*,s.xxmc as dwmc,s.lsgxdm as lsgx,j.zxxcfxxlb as xxlb,r.dqmc from  {0} j join schoolinfo s on s.xxdm=j.dwdm join regioninfo r on s.dqdmall=r.dqdm where (j.zxxcfxxlb<>0 and s.xxlbdm<>j.zxxcfxxlb) ", QuoteIdentifier(tableName));

            }
            //地区查询
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                // Prefix match on the table's region code, skipped for empty input or "00".
                sql += string.Format(" and j.dqdm like concat({0}, '%')", AddParameter(parameters, dqdm));
            }

            //如果表中的字段与要查询的字段不一致,需要在下面添加
            #region 字段查询
            //办学形式
            if (cxfldmArray != null && cxfldmArray.Length > 0)
            {
                // Filters on the table's own cxfldm rather than the school's, as in SelectXueXiao.
                // The same first-opens, rest-or, then-close grouping is used.
                for (int i = 0; i < cxfldmArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sql += string.Format(" and (j.cxfldm={0} ", AddParameter(parameters, cxfldmArray[i]));
                    }
                    else
                    {
                        sql += string.Format(" or j.cxfldm={0} ", AddParameter(parameters, cxfldmArray[i]));
                    }
                }

                sql += ")";
            }

            //隶属关系
            if (lsgxdmArray != null && lsgxdmArray.Length > 0)
            {
                // Grouped OR filter on j.lsgxdm. The output column lsgx still comes from
                // schoolinfo, so the filtered and displayed values can come from different tables.
                for (int i = 0; i < lsgxdmArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sql += string.Format(" and (j.lsgxdm={0} ", AddParameter(parameters, lsgxdmArray[i]));
                    }
                    else
                    {
                        sql += string.Format(" or j.lsgxdm={0} ", AddParameter(parameters, lsgxdmArray[i]));
                    }
                }
                sql += ")";
            }

            //学校类别
            if (xxlbdmArray != null && xxlbdmArray.Length > 0)
            {
                // Grouped OR filter on the table's j.xxlbdm. With IsChaiFenQian=true this is the
                // same column the base clause compares to zxxcfxxlb.
                for (int i = 0; i < xxlbdmArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sql += string.Format(" and (j.xxlbdm={0} ", AddParameter(parameters, xxlbdmArray[i]));
                    }
                    else
                    {
                        sql += string.Format(" or j.xxlbdm={0} ", AddParameter(parameters, xxlbdmArray[i]));
                    }
                }

                sql += ")";
            }
            //中小学校点
            if (zhlgArray != null && zhlgArray.Length > 0)
            {
                // Same exact-match grouping on s.xxjgxzlbmmc as in SelectXueXiao.
                for (int i = 0; i < zhlgArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sql += string.Format(" and (s.xxjgxzlbmmc={0}", AddParameter(parameters, zhlgArray[i]));
                    }
                    else
                    {
                        sql += string.Format(" or s.xxjgxzlbmmc={0}", AddParameter(parameters, zhlgArray[i]));
                    }
                }

                sql += ")";
            }
            //单位机位
            if (dwjwArray != null && dwjwArray.Length > 0)
            {
                // Same "数字"/suffix rule as in SelectXueXiao. The "数字" branch adds no parameter, so
                // later numbering is not shifted by it.
                for (int i = 0; i < dwjwArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sql += dwjwArray[i] == "数字" ? " and (s.xxdm REGEXP '[0-9]$' " : string.Format(" and (s.xxdm like concat('%', {0})", AddParameter(parameters, dwjwArray[i]));
                    }
                    else
                    {
                        sql += dwjwArray[i] == "数字" ? " or s.xxdm REGEXP '[0-9]$' " : string.Format(" or s.xxdm like concat('%', {0})", AddParameter(parameters, dwjwArray[i]));
                    }
                }

                sql += ")";
            }

            //单位代码
            if (xxdmArray != null && xxdmArray.Length > 0)
            {
                // Exact school-code match, OR'ed over the array.
                for (int i = 0; i < xxdmArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sql += string.Format(" and (s.xxdm={0}", AddParameter(parameters, xxdmArray[i]));
                    }
                    else
                    {
                        sql += string.Format(" or s.xxdm={0}", AddParameter(parameters, xxdmArray[i]));
                    }
                }

                sql += ")";
            }

            //高校属性
            if (gxsxArray != null && gxsxArray.Length > 0)
            {
                // Values are inlined as numbers, producing for example " and s.gxsxdm in (2,4) ".
                sql += string.Format(" and s.gxsxdm in ({0}) ", string.Join(",", gxsxArray));
            }

            //民族性质
            if (!string.IsNullOrEmpty(mzxx))
            {
                // Single equality, skipped for null or empty input.
                sql += string.Format(" and s.mzxx={0} ", AddParameter(parameters, mzxx));
            }

            //普获县
            if (!string.IsNullOrEmpty(phx))
            {
                // Single equality, skipped for null or empty input.
                sql += string.Format(" and s.phx={0} ", AddParameter(parameters, phx));
            }
            //------------------------------
            //根据 教学点所属学校(省市县乡)
            //------------------------------
            if (xxbsArray != null && xxbsArray.Length > 0)
            {
                // One four-column group per item, each reusing its own single parameter, all
                // wrapped in an outer OR group.
                string[] sqls = new string[xxbsArray.Length];
                for (int i = 0; i < sqls.Length; i++)
                {
                    sqls[i] = string.Format(" (s.educ={0} or s.prov={0} or s.city={0} or s.coun={0}) ", AddParameter(parameters, xxbsArray[i]));
                }

                sql += string.Format(" and ({0}) ", string.Join(" or ", sqls));

            }

            #endregion
            #region 附件查询
            // Uses the subquery-returning overload, so the result is applied with "in" rather than
            // appended as a bare condition.
            string dqattCondition = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs, tableName, parameters);
            if (!string.IsNullOrEmpty(dqattCondition))
            {

                // Restricts j.dqdm to region codes selected by the attribute subquery.
                sql += string.Format(" and j.dqdm in ({0}) ", dqattCondition);
            }
            #endregion
            // Sorted by region, then lsgxdm, then category. Unlike the other queries, there is no
            // unit-code key, so the order within equal keys is left to MySQL.
            sql += " order by j.dqdm asc, j.lsgxdm asc,j.xxlbdm asc";

            // Runs the finished statement with the parameters in @pN order.
            dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, parameters.ToArray());

            return dt;
        }

        /// <summary>
        /// 以反引号引用标识符(支持 库名.表名 形式)
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            // Splitting on '.' lets a "db.table" name become "`db`.`table`". Each part has
            // embedded backticks doubled, so "t`x" becomes "`t``x`". A null name throws from
            // Split, so callers check the name before calling.
            string[] parts = name.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = "`" + parts[i].Replace("`", "``") + "`";
            }
            return string.Join(".", parts);
        }

        /// <summary>
        /// 添加查询参数,返回参数名
        /// </summary>
        private static string AddParameter(List<DbParameter> parameters, object value)
        {
            // The name comes from the current count: an empty list yields "@p0", then "@p1", and
            // so on. Parameters must therefore only be appended, never removed, and the returned
            // name must be placed in the SQL in the same call.
            string name = "@p" + parameters.Count;
            // A null value is bound as an empty string instead of a null parameter.
            parameters.Add(new MySqlParameter(name, value ?? string.Empty));
            return name;
        }

        /// <summary>
        /// 获得行政区划属性条件
        /// </summary>
        /// <returns></returns>
        private string GetXianAttributeCondition(string xzqh, string sxmz, string gmlq, string bjsx, string jjsx, string lptk, string dqbs, List<DbParameter> parameters)
        {
            // Builds a bare boolean expression on unqualified columns, for use directly in a
            // WHERE. Each non-empty input becomes an OR group, and groups are joined by "and". A
            // dangling "and" is appended after each group and then trimmed at the end. When every
            // input is empty, the result is an empty string.
            string condition = string.Empty;

            // Items may be separated by the ASCII semicolon or the full-width "；".
            string[] spliter = new string[] { ";", "；" };

            if (!string.IsNullOrEmpty(xzqh))
            {
                // RemoveEmptyEntries drops blanks, so "a;;b" yields two items. For "a;b" this
                // block builds "( xzqh=@p0  or xzqh=@p1 )".
                string[] items = xzqh.Split(spliter, StringSplitOptions.RemoveEmptyEntries);

                for (int i = 0; i < items.Length; i++)
                {
                    if (i == 0)
                    {
                        condition += string.Format("( xzqh={0} ", AddParameter(parameters, items[i]));
                    }
                    else
                    {
                        condition += string.Format(" or xzqh={0} ", AddParameter(parameters, items[i]));
                    }
                }

                condition += ")";
            }
            // At this point only the xzqh group can be present, so no EndsWith check is needed
            // yet.
            if (!string.IsNullOrEmpty(condition))
            {
                condition += " and";
            }

            if (!string.IsNullOrEmpty(sxmz))
            {
                string[] items = sxmz.Split(spliter, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < items.Length; i++)
                {
                    if (i == 0)
                    {
                        condition += string.Format("( sxmz={0} ", AddParameter(parameters, items[i]));
                    }
                    else
                    {
                        condition += string.Format(" or sxmz={0} ", AddParameter(parameters, items[i]));
                    }
                }

                condition += ")";
            }
            // The EndsWith test stops a second " and" from being appended when the group just
            // above was skipped. With xzqh set and sxmz empty, the string still ends in a single
            // "and".
            if (!string.IsNullOrEmpty(condition) && !condition.EndsWith("and"))
            {
                condition += " and";
            }

            if (!string.IsNullOrEmpty(gmlq))
            {
                string[] items = gmlq.Split(spliter, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < items.Length; i++)
                {
                    if (i == 0)
                    {
                        condition += string.Format("( gmlq={0} ", AddParameter(parameters, items[i]));
                    }
                    else
                    {
                        condition += string.Format(" or gmlq={0} ", AddParameter(parameters, items[i]));
                    }
                }

                condition += ")";
            }
            // Same connector rule before the gmlq group.
            if (!string.IsNullOrEmpty(condition) && !condition.EndsWith("and"))
            {
                condition += " and";
            }

            if (!string.IsNullOrEmpty(bjsx))
            {
                string[] items = bjsx.Split(spliter, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < items.Length; i++)
                {
                    if (i == 0)
                    {
                        condition += string.Format("( bjsx={0} ", AddParameter(parameters, items[i]));
                    }
                    else
                    {
                        condition += string.Format(" or bjsx={0} ", AddParameter(parameters, items[i]));
                    }
                }

                condition += ")";
            }
            // Same connector rule before the bjsx group.
            if (!string.IsNullOrEmpty(condition) && !condition.EndsWith("and"))
            {
                condition += " and";
            }

            if (!string.IsNullOrEmpty(jjsx))
            {
                string[] items = jjsx.Split(spliter, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < items.Length; i++)
                {
                    if (i == 0)
                    {
                        condition += string.Format("( jjsx={0} ", AddParameter(parameters, items[i]));
                    }
                    else
                    {
                        condition += string.Format(" or jjsx={0} ", AddParameter(parameters, items[i]));
                    }
                }

                condition += ")";
            }
            // Same connector rule before the jjsx group.
            if (!string.IsNullOrEmpty(condition) && !condition.EndsWith("and"))
            {
                condition += " and";
            }

            if (!string.IsNullOrEmpty(lptk))
            {
                string[] items = lptk.Split(spliter, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < items.Length; i++)
                {
                    if (i == 0)
                    {
                        condition += string.Format("( lptk={0} ", AddParameter(parameters, items[i]));
                    }
                    else
                    {
                        condition += string.Format(" or lptk={0} ", AddParameter(parameters, items[i]));
                    }
                }

                condition += ")";
            }
            // Same connector rule before the lptk group. dqbs is last, so no connector follows it.
            if (!string.IsNullOrEmpty(condition) && !condition.EndsWith("and"))
            {
                condition += " and";
            }

            if (!string.IsNullOrEmpty(dqbs))
            {
                string[] items = dqbs.Split(spliter, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < items.Length; i++)
                {
                    if (i == 0)
                    {
                        // Each dqbs item is a substring match against any of educ, prov, city or
                        // coun. The same parameter name appears four times, so only one value is
                        // bound per item.
                        condition += string.Format("( (educ like concat('%', {0}, '%') or prov like concat('%', {0}, '%') or city like concat('%', {0}, '%') or coun like concat('%', {0}, '%')) ", AddParameter(parameters, items[i]));
                    }
                    else
                    {
                        condition += string.Format(" or (educ like concat('%', {0}, '%') or prov like concat('%', {0}, '%') or city like concat('%', {0}, '%') or coun like concat('%', {0}, '%')) ", AddParameter(parameters, items[i]));
                    }
                }

                condition += ")";
            }

            // This removes the trailing "and" left by the last non-empty group. For xzqh="a"
            // alone, "( xzqh=@p0 ) and" is cut at the last "and", leaving "( xzqh=@p0 ) ".
            if (!string.IsNullOrEmpty(condition) && condition.EndsWith("and"))
            {
                condition = condition.Substring(0, condition.LastIndexOf("and"));
            }

            return condition;
        }


        /// <summary>
        /// 获得行政区划属性条件
        /// </summary>
        /// <returns></returns>
        private string GetXianAttributeCondition(string xzqh,string sxmz,string gmlq,string bjsx,string jjsx,string lptk,string dqbs,string tableName, List<DbParameter> parameters)
        {
            // Same group-building rules as the overload above, but columns are qualified with the
            // region alias. The result is wrapped into a subquery naming the target table.
            string condition = string.Empty;

            // The ASCII and full-width semicolons both split items here too.
            string[] spliter = new string[] {";", "；" };

            if(!string.IsNullOrEmpty(xzqh))
            {
               string[] items=xzqh.Split(spliter,StringSplitOptions.RemoveEmptyEntries);

               for(int i=0;i<items.Length;i++)
               {
                   if(i==0)
                   {
                       condition += string.Format("( region.xzqh={0} ", AddParameter(parameters, items[i]));
                   }     
                   else
                   {
                       condition += string.Format(" or region.xzqh={0} ", AddParameter(parameters, items[i]));
                   }
               }

               condition += ")";
            }

            // Only the xzqh group can exist at this point, so a non-empty string means a connector
            // is needed.
            if (!string.IsNullOrEmpty(condition))
            {
                condition += " and";
            }

            if(!string.IsNullOrEmpty(sxmz))
            {
                string[] items = sxmz.Split(spliter,StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < items.Length;i++)
                {
                    if (i == 0)
                    {
                        condition += string.Format("( region.sxmz={0} ", AddParameter(parameters, items[i]));
                    }
                    else
                    {
                        condition += string.Format(" or region.sxmz={0} ", AddParameter(parameters, items[i]));
                    }
                }

                condition += ")";
            }
            // Adds a connector only if one is not already trailing, so skipped groups never double
            // the "and".
            if (!string.IsNullOrEmpty(condition) && !condition.EndsWith("and"))
            {
                condition += " and";
            }

            if (!string.IsNullOrEmpty(gmlq))
            {
                string[] items = gmlq.Split(spliter,StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < items.Length; i++)
                {
                    if (i == 0)
                    {
                        condition += string.Format("( region.gmlq={0} ", AddParameter(parameters, items[i]));
                    }
                    else
                    {
                        condition += string.Format(" or region.gmlq={0} ", AddParameter(parameters, items[i]));
                    }
                }

                condition += ")";
            }
            if (!string.IsNullOrEmpty(condition) && !condition.EndsWith("and"))
            {
                condition += " and";
            }

            if (!string.IsNullOrEmpty(bjsx))
            {
                string[] items = bjsx.Split(spliter,StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < items.Length; i++)
                {
                    if (i == 0)
                    {
                        condition += string.Format("( region.bjsx={0} ", AddParameter(parameters, items[i]));
                    }
                    else
                    {
                        condition += string.Format(" or region.bjsx={0} ", AddParameter(parameters, items[i]));
                    }
                }

                condition += ")";
            }
            if (!string.IsNullOrEmpty(condition) && !condition.EndsWith("and"))
            {
                condition += " and";
            }


            if (!string.IsNullOrEmpty(jjsx))
            {
                string[] items = jjsx.Split(spliter,StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < items.Length; i++)
                {
                    if (i == 0)
                    {
                        condition += string.Format("( region.jjsx={0} ", AddParameter(parameters, items[i]));
                    }
                    else
                    {
                        condition += string.Format(" or region.jjsx={0} ", AddParameter(parameters, items[i]));
                    }
                }

                condition += ")";
            }
            if (!string.IsNullOrEmpty(condition) && !condition.EndsWith("and"))
            {
                condition += " and";
            }

            if (!string.IsNullOrEmpty(lptk))
            {
                string[] items = lptk.Split(spliter, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < items.Length; i++)
                {
                    if (i == 0)
                    {
                        condition += string.Format("( region.lptk={0} ", AddParameter(parameters, items[i]));
                    }
                    else
                    {
                        condition += string.Format(" or region.lptk={0} ", AddParameter(parameters, items[i]));
                    }
                }

                condition += ")";
            }
            if (!string.IsNullOrEmpty(condition) && !condition.EndsWith("and"))
            {
                condition += " and";
            }


            if (!string.IsNullOrEmpty(dqbs))
            {
                string[] items = dqbs.Split(spliter, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < items.Length; i++)
                {
                    if (i == 0)
                    {
                        condition += string.Format("( (region.educ like concat('%', {0}, '%') or region.prov like concat('%', {0}, '%') or region.city like concat('%', {0}, '%') or region.coun like concat('%', {0}, '%')) ", AddParameter(parameters, items[i]));
                    }
                    else
                    {
                        condition += string.Format(" or (region.educ like concat('%', {0}, '%') or region.prov like concat('%', {0}, '%') or region.city like concat('%', {0}, '%') or region.coun like concat('%', {0}, '%')) ", AddParameter(parameters, items[i]));
                    }
                }

                condition += ")";
            }  

            if (!string.IsNullOrEmpty(condition) && condition.EndsWith("and"))
            {
                condition = condition.Substring(0, condition.LastIndexOf("and"));
            }

            if (!string.IsNullOrEmpty(condition))
            {
                // The subquery returns the table's dqdm values whose first six characters equal a
                // regioninfo dqdm meeting the condition. Callers embed it in "j.dqdm in (…)".
                return string.Format("select jj.dqdm from regioninfo region join {0} jj on left(jj.dqdm,6)=region.dqdm where {1}", QuoteIdentifier(tableName), condition);
            }

            // Returns null rather than an empty string when no attribute was supplied. Callers
            // test with IsNullOrEmpty, so both outcomes add no filter.
            return null;
        }

       

       
    }
}
