/*
 * Builds SQL Server query text over an exam-data table named by the caller and returns the result
 * through DataBaseHelper.GetDataTable. SelectXueXiao and SelectZXXCF join the exam table (alias j)
 * to schoolinfo and regioninfo. For each non-empty filter array they append one AND group that ORs
 * that array's values. SelectFeiXueXiao joins only regioninfo. All three then call a
 * GetXianAttributeCondition overload, which turns semicolon-separated region-attribute lists into
 * a condition. The eight-argument overload wraps that condition in a subquery of dqdm values used
 * as "j.dqdm in (...)"; the seven-argument overload returns the bare condition. Values placed
 * inside quoted literals pass through EscapeSql.
 */
using System;

namespace Beldevo.Year_2017_Rep.DataAccess.Ksxx
{
    using System.Data;
    using System.Data.Common;
    using static Beldevo.Year_2017_Rep.DataAccess.SqlHelper;


    public class SqlServerDALKsxx : IDALKsxx
    {
        /// <summary>
        /// 查询学校信息表【学校导入】
        /// </summary>
        /// <param name="tableName">学校考试数据表名</param>
        /// <param name="dqdm">地区代码</param>    
        /// <param name="cxfldmArray">承袭分类代码</param>
        /// <param name="lsgxdmArray">隶属关系代码数组</param>
        /// <param name="xxlbdmArray">学校类别代码数组</param>
        /// <param name="dwjwArray">单位结尾数组</param>
        /// <param name="xxdmsArray">学校代码数组</param>
        /// <param name="gxsxArray">高校属性代码数组</param>
        /// <param name="mzxx">民族学校【1是民族学校，2不是，null无含义】</param>
        /// <param name="phx">菩花奖学校【1是菩花奖学校，2不是，null无含义】</param>
        /// <param name="xxbsArray">学校标识数组</param>
        /// <param name="xzqh">县资料包含条件</param>
        /// <param name="sxmz">是县市资料包含条件</param>
        /// <param name="gmlq">工贸类区资料包含条件</param>
        /// <param name="bjsx">编内属性资料包含条件，中小学园</param>
        /// <param name="jjsx">经济特区资料包含条件</param>
        /// <param name="lptk">两票问题地区资料包含条件</param>
        /// <param name="dqbs">地区名标识，如绥芬河【判断生成学校时，buildSchool方法中购买资料发生变化，此方法购买的资料也应想应调整】</param> 
        /// <returns></returns>
        public DataTable SelectXueXiao(
             string tableName,
             string dqdm,
             string[] cxfldmArray,
             string[] lsgxdmArray,
             string[] xxlbdmArray,
             string[] dwjwArray,
             string[] xxdmsArray,
             short[] gxsxArray,
             string mzxx,
             string phx,
             string[] xxbsArray,
             string xzqh,
             string sxmz,
             string gmlq,
             string bjsx,
             string jjsx,
             string lptk,
             string dqbs,
            
             string[] jtableColumns,
            string[] zhlgArray)            
        {
            DataTable dt = null;
            // Null, not an empty table, is returned for a missing table name or column list, so
            // callers must test for null.
            if (string.IsNullOrEmpty(tableName) || jtableColumns==null)
            {
                return null;
            }
            string columns = string.Empty;
            foreach (string col in jtableColumns)
            {
                // Each requested column is prefixed with the exam-table alias. For
                // {"dwdm","dqdm"}, the loop builds " j.dwdm, j.dqdm," and the TrimEnd below drops
                // the final comma.
                columns += string.Format(" j.{0},", col);
            }
            columns = columns.TrimEnd(',');
            // Column 0 is the table name and 1 the column list. The base filter keeps rows whose
            // zxxcfxxlb is 0 or equals the school's own xxlbdm. Rows with a nonzero zxxcfxxlb that
            // differs from the school's xxlbdm are left to SelectZXXCF's default branch.
            string sql = string.Format("select {1},s.xxmc as dwmc,s.lsgxdm as lsgx,s.xxlbdm as xxlb, r.dqmc from {0}  j "
                + "join schoolinfo s  on s.xxdm=j.dwdm "
                + "join regioninfo r on j.dqdm=r.dqdm "
                + "where (j.zxxcfxxlb=0 or s.xxlbdm=j.zxxcfxxlb) ", tableName, columns);

            // "00" or empty means no region restriction. Otherwise the filter is a prefix match,
            // e.g. "0670" adds like '0670%'.
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sql += string.Format(" and j.dqdm like '{0}%'", EscapeSql(dqdm));
            }

            // 学校查询：添加筛选条件】

            #region 承袭分类代码数组
            if (cxfldmArray != null && cxfldmArray.Length > 0)
            {
                // The first value opens " and (", later values add " or ", and the closing
                // parenthesis is appended after the loop. For {"1","2"} this yields " and
                // (s.cxfldm='1' or s.cxfldm='2')". A null or empty array adds nothing. The blocks
                // below follow the same pattern.
                for (int i = 0; i < cxfldmArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sql += string.Format(" and (s.cxfldm='{0}'", EscapeSql(cxfldmArray[i]));
                    }
                    else
                    {
                        sql += string.Format(" or s.cxfldm='{0}'", EscapeSql(cxfldmArray[i]));
                    }
                }
                sql += ")";
            }
            #endregion

            #region 隶属关系代码数组
            // Same OR-group pattern, over the school's lsgxdm column.
            if (lsgxdmArray != null && lsgxdmArray.Length > 0)
            {
                for (int i = 0; i < lsgxdmArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sql += string.Format(" and (s.lsgxdm='{0}'", EscapeSql(lsgxdmArray[i]));
                    }
                    else
                    {
                        sql += string.Format(" or s.lsgxdm='{0}'", EscapeSql(lsgxdmArray[i]));
                    }
                }
                sql += ")";
            }
            #endregion

            #region 学校类别代码数组
            // Same pattern over schoolinfo's xxlbdm. The base WHERE already compares that column
            // with j.zxxcfxxlb.
            if (xxlbdmArray != null && xxlbdmArray.Length > 0)
            {
                for (int i = 0; i < xxlbdmArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sql += string.Format(" and (s.xxlbdm='{0}'", EscapeSql(xxlbdmArray[i]));
                    }
                    else
                    {
                        sql += string.Format(" or s.xxlbdm='{0}'", EscapeSql(xxlbdmArray[i]));
                    }
                }
                sql += ")";
            }
            #endregion

            #region 综合高校中的本办机构数组
            // zhlgArray is the last parameter but is applied here, matched against schoolinfo's
            // xxjgxzlbmmc.
            if (zhlgArray != null && zhlgArray.Length > 0)
            {
                for (int i = 0; i < zhlgArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sql += string.Format(" and (s.xxjgxzlbmmc='{0}'", EscapeSql(zhlgArray[i]));
                    }
                    else
                    {
                        sql += string.Format(" or s.xxjgxzlbmmc='{0}'", EscapeSql(zhlgArray[i]));
                    }
                }
                sql += ")";
            }
            #endregion

            #region 单位结尾数组
            // The value "数字" becomes patindex('%[0-9]', s.xxdm)>0, which is true when xxdm ends in
            // a digit. Any other value is a suffix match, so "A" becomes s.xxdm like '%A'. Both
            // kinds can mix within one OR group.
            if (dwjwArray != null && dwjwArray.Length > 0)
            {
                for (int i = 0; i < dwjwArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sql += dwjwArray[i] == ("数字") ? " and (patindex('%[0-9]', s.xxdm)>0" : string.Format(" and (s.xxdm like '%{0}'", EscapeSql(dwjwArray[i]));
                    }
                    else
                    {
                        sql += dwjwArray[i] == ("数字") ? " or patindex('%[0-9]', s.xxdm)>0" : string.Format(" or s.xxdm like '%{0}'", EscapeSql(dwjwArray[i]));
                    }
                }
                sql += ")";
            }
            #endregion

            #region 学校代码数组
            // Exact match on school code. One listed code is enough for a row to pass this group.
            if (xxdmsArray != null && xxdmsArray.Length > 0)
            {
                for (int i = 0; i < xxdmsArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sql += string.Format(" and (s.xxdm='{0}'", EscapeSql(xxdmsArray[i]));
                    }
                    else
                    {
                        sql += string.Format(" or s.xxdm='{0}'", EscapeSql(xxdmsArray[i])); ;
                    }
                }
                sql += ")";
            }
            #endregion

            // 高校属性
            if (gxsxArray != null && gxsxArray.Length > 0)
            {
                // The short values are joined unquoted as numbers, e.g. {1,3} gives " and s.gxsxdm
                // in (1,3) ".
                sql += string.Format(" and s.gxsxdm in ({0}) ", string.Join(",", gxsxArray));
            }
            // 少数名族
            if (!string.IsNullOrEmpty(mzxx))
            {
                // An exact string comparison on mzxx. Per the parameter docs, "1" and "2" are the
                // meaningful values, and null or empty skips the test.
                sql += string.Format(" and s.mzxx='{0}' ", EscapeSql(mzxx));
            }
            // 菩花
            if (!string.IsNullOrEmpty(phx))
            {
                sql += string.Format(" and s.phx='{0}' ", EscapeSql(phx));
            }
            // 学校标识
            if (xxbsArray != null && xxbsArray.Length > 0)
            {
                // Each identifier is tested against all four name columns (educ, prov, city,
                // coun). The per-identifier groups are then ORed together inside one AND, so a row
                // passes if any identifier matches any column.
                string[] arr = new string[xxbsArray.Length];
                for (int i = 0; i < arr.Length; i++)
                {
                    arr[i] = string.Format(" (s.educ='{0}' or s.prov='{0}' or s.city='{0}' or s.coun='{0}') ", EscapeSql(xxbsArray[i]));
                }
                sql += string.Format(" and ({0}) ", string.Join(" or ", arr));
            }

            // 添加城市级别条件
            string condition = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs, tableName);
            // The eight-argument overload returns either null or a complete SELECT of dqdm values,
            // which is why it is embedded in an IN list rather than ANDed directly.
            if (!string.IsNullOrEmpty(condition))
            {
                sql += string.Format(" and j.dqdm in ({0}) ", condition);
            }

            //排序
            sql += " order by j.dqdm asc, j.xxlbdm asc,j.dwdm asc ";
            // Rows come back ordered by region, then school category, then unit code.
            dt = DataBaseHelper.GetDataTable(CommandType.Text, sql);

            return dt;

        }

        /// <summary>
        /// 查询非学校信息
        /// </summary>
        /// <param name="tableName">学校考试数据表名</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="xzqh">县资料包含条件</param>
        /// <param name="sxmz">是县市资料包含条件</param>
        /// <param name="gmlq">工贸类区资料包含条件</param>
        /// <param name="bjsx">编内属性资料包含条件，中小学园</param>
        /// <param name="jjsx">经济特区资料包含条件</param>
        /// <param name="lptk">两票问题地区资料包含条件</param>
        /// <param name="dqbs">地区名标识，如科左中旗【判断生成学校时，buildSchool方法中购买资料发生变化，此方法购买的资料也应想应调整】</param>
        /// <returns>学校信息表数据集,查询异常时返回空</returns>
        public DataTable SelectFeiXueXiao(
             string tableName,
             string dqdm,
             string xzqh,
             string sxmz,
             string gmlq,
             string bjsx,
             string jjsx,
             string lptk,
             string dqbs)
        {
            DataTable dt = null;
            if (string.IsNullOrEmpty(tableName))
            {
                return null;
            }
            // The join here is on j.dwdm rather than j.dqdm, and r.dqmc is returned twice, the
            // second time as dwmc. There is no schoolinfo join, so no school filters apply.
            string sql = string.Format("select j.*,r.dqmc,r.dqmc as dwmc from  {0} j join regioninfo r on r.dqdm=j.dwdm  ", tableName);

            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                // This is the first clause after the join, so it starts with "where" rather than
                // "and".
                sql += string.Format("  where j.dqdm like '{0}%'", EscapeSql(dqdm));
            }

            // 添加城市级别条件 
            string condition = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs);
            if (!string.IsNullOrEmpty(condition))
            {
                // The base query has no WHERE, so this chooses between AND and WHERE depending on
                // whether the dqdm filter above was appended.
                if (sql.Contains("where"))
                {
                    sql += string.Format(" and {0} ", condition);
                }
                else
                {
                    sql += string.Format(" where {0} ", condition);
                }
            }

            //排序
            sql += " order by j.dqdm asc,j.dwdm asc ";
            // Ordered by region and then unit code. GetDataTable runs the text as a plain command.
            dt = DataBaseHelper.GetDataTable(CommandType.Text, sql);
            return dt;
        }

        /// <summary>
        /// 查询中小学衔接点考试数据（为了解决第2批单位全是中小学衔接点，学校列表为空）
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dqdm"></param>
        /// <param name="cxfldmArray"></param>
        /// <param name="lsgxdmArray"></param>
        /// <param name="xxlbdmArray"></param>
        /// <param name="dwjwArray"></param>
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
        public DataTable SelectZXXCF(
            string tableName,
            string dqdm,
            string[] cxfldmArray,
            string[] lsgxdmArray,
            string[] xxlbdmArray,
            string[] dwjwArray,
            string[] xxdmArray,
            short[] gxsxArray,
            string mzxx,
            string phx,
            string[] xxbsArray,
            string xzqh,
            string sxmz,
            string gmlq,
            string bjsx,
            string jjsx,
            string lptk,
            string dqbs,
            string[] zhlgArray,
            bool IsChaiFenQian = false)
        {
            // Unlike SelectXueXiao, there is no column list parameter: all exam-table columns are
            // returned.
            DataTable dt = null;
            if (string.IsNullOrEmpty(tableName))
            {
                return null;
            }
            string sql = string.Empty;
            // Both branches select j.zxxcfxxlb as xxlb and join regioninfo on the school's
            // dqdmall. True keeps rows where j.xxlbdm equals a nonzero zxxcfxxlb. False keeps rows
            // whose schoolinfo xxlbdm differs from a nonzero zxxcfxxlb, the rows SelectXueXiao's
            // base filter leaves out.
            if (IsChaiFenQian)
            {
                sql = string.Format("select j.*,s.xxmc as dwmc,s.lsgxdm as lsgx,j.zxxcfxxlb as xxlb,r.dqmc from  {0} j "
                 + " join schoolinfo s on s.xxdm=j.dwdm "
                 + " join regioninfo r on s.dqdmall=r.dqdm "
                 + " where (j.zxxcfxxlb<>0 and j.xxlbdm=j.zxxcfxxlb) ", tableName);
            }
            else
            {
                sql = string.Format("select j.*,s.xxmc as dwmc,s.lsgxdm as lsgx,j.zxxcfxxlb as xxlb,r.dqmc from  {0} j "
               + " join schoolinfo s on s.xxdm=j.dwdm "
               + " join regioninfo r on s.dqdmall=r.dqdm "
               + " where (j.zxxcfxxlb<>0 and s.xxlbdm<>j.zxxcfxxlb) ", tableName);
            }

            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                // Same prefix rule as SelectXueXiao: "00" or empty means every region.
                sql += string.Format(" and j.dqdm like '{0}%'", EscapeSql(dqdm));
            }

            #region 承袭分类代码数组
            // Here the cxfldm, lsgxdm and xxlbdm groups test the exam table's columns (j.), while
            // the later groups test schoolinfo (s.).
            if (cxfldmArray != null && cxfldmArray.Length > 0)
            {
                for (int i = 0; i < cxfldmArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sql += string.Format(" and (j.cxfldm='{0}' ", EscapeSql(cxfldmArray[i]));
                    }
                    else
                    {
                        sql += string.Format(" or j.cxfldm='{0}' ", EscapeSql(cxfldmArray[i]));
                    }
                }
                sql += ")";
            }
            #endregion

            #region 隶属关系代码数组
            if (lsgxdmArray != null && lsgxdmArray.Length > 0)
            {
                for (int i = 0; i < lsgxdmArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sql += string.Format(" and (j.lsgxdm='{0}' ", EscapeSql(lsgxdmArray[i]));
                    }
                    else
                    {
                        sql += string.Format(" or j.lsgxdm='{0}' ", EscapeSql(lsgxdmArray[i]));
                    }
                }
                sql += ")";
            }
            #endregion

            #region 学校类别代码数组
            if (xxlbdmArray != null && xxlbdmArray.Length > 0)
            {
                for (int i = 0; i < xxlbdmArray.Length; i++)
                {
                    if (i == 0)
                    {
                        // For the default branch this tests the exam row's own xxlbdm, not the
                        // school's xxlbdm that the base filter compared.
                        sql += string.Format(" and (j.xxlbdm='{0}' ", EscapeSql(xxlbdmArray[i]));
                    }
                    else
                    {
                        sql += string.Format(" or j.xxlbdm='{0}' ", EscapeSql(xxlbdmArray[i]));
                    }
                }
                sql += ")";
            }
            #endregion

            #region 综合高校中的本办机构数组
            if (zhlgArray != null && zhlgArray.Length > 0)
            {
                for (int i = 0; i < zhlgArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sql += string.Format(" and (s.xxjgxzlbmmc='{0}'", EscapeSql(zhlgArray[i]));
                    }
                    else
                    {
                        sql += string.Format(" or s.xxjgxzlbmmc='{0}'", EscapeSql(zhlgArray[i]));
                    }
                }
                sql += ")";
            }
            #endregion

            #region 单位结尾数组
            if (dwjwArray != null && dwjwArray.Length > 0)
            {
                for (int i = 0; i < dwjwArray.Length; i++)
                {
                    if (i == 0)
                    {
                        // Same digit-ending and suffix rules as in SelectXueXiao.
                        sql += dwjwArray[i] == ("数字") ? " and (patindex('%[0-9]', s.xxdm)>0" : string.Format(" and (s.xxdm like '%{0}'", EscapeSql(dwjwArray[i]));
                    }
                    else
                    {
                        sql += dwjwArray[i] == ("数字") ? " or patindex('%[0-9]', s.xxdm)>0" : string.Format(" or s.xxdm like '%{0}'", EscapeSql(dwjwArray[i]));
                    }
                }
                sql += ")";
            }
            #endregion

            #region 学校代码数组
            if (xxdmArray != null && xxdmArray.Length > 0)
            {
                for (int i = 0; i < xxdmArray.Length; i++)
                {
                    if (i == 0)
                    {
                        sql += string.Format(" and (s.xxdm='{0}'", EscapeSql(xxdmArray[i]));
                    }
                    else
                    {
                        sql += string.Format(" or s.xxdm='{0}'", EscapeSql(xxdmArray[i]));
                    }
                }
                sql += ")";
            }
            #endregion

            // 高校属性
            if (gxsxArray != null && gxsxArray.Length > 0)
            {
                sql += string.Format(" and s.gxsxdm in ({0}) ", string.Join(",", gxsxArray));
            }
            // 少数名族
            if (!string.IsNullOrEmpty(mzxx))
            {
                sql += string.Format(" and s.mzxx='{0}' ", EscapeSql(mzxx));
            }
            // 菩花
            if (!string.IsNullOrEmpty(phx))
            {
                sql += string.Format(" and s.phx='{0}' ", EscapeSql(phx));
            }
            // 学校标识
            if (xxbsArray != null && xxbsArray.Length > 0)
            {
                string[] arr = new string[xxbsArray.Length];
                for (int i = 0; i < arr.Length; i++)
                {
                    arr[i] = string.Format(" (s.educ='{0}' or s.prov='{0}' or s.city='{0}' or s.coun='{0}') ", EscapeSql(xxbsArray[i]));
                }
                sql += string.Format(" and ({0}) ", string.Join(" or ", arr));
            }

            // 添加城市级别条件
            string condition = GetXianAttributeCondition(xzqh, sxmz, gmlq, bjsx, jjsx, lptk, dqbs, tableName);
            if (!string.IsNullOrEmpty(condition))
            {
                sql += string.Format(" and j.dqdm in ({0}) ", condition);
            }
            //排序
            sql += " order by j.dqdm asc, j.lsgxdm asc,j.xxlbdm asc";
            // Ordered by region, affiliation and category, which differs from SelectXueXiao's
            // region, category and unit-code order.
            dt = DataBaseHelper.GetDataTable(CommandType.Text, sql);

            return dt;
        }

        private static string EscapeSql(string value)
        {
            // Doubles single quotes, so O'Neil becomes O''Neil, the T-SQL form for a quote inside
            // a literal. Null stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        private string GetXianAttributeCondition(
            string xzqh,
            string sxmz,
            string gmlq,
            string bjsx,
            string jjsx,
            string lptk,
            string dqbs)
        {
            // Builds one parenthesized OR group per non-empty attribute, joins the groups with "
            // and", and trims a trailing "and". Columns are unqualified, so they resolve against
            // whichever joined table has them in the caller's query.
            string condition = string.Empty;
            // Both the ASCII ";" and the fullwidth "；" separate values, and empty pieces are
            // dropped, so "A;;B；" splits to {"A","B"}.
            string[] splits = { ";", "；" };
            if (!string.IsNullOrEmpty(xzqh))
            {
                string[] arr = xzqh.Split(splits, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < arr.Length; i++)
                {
                    if (i == 0)
                    {
                        condition += string.Format("( xzqh='{0}' ", EscapeSql(arr[i]));
                    }
                    else
                    {
                        condition += string.Format(" or xzqh='{0}' ", EscapeSql(arr[i]));
                    }
                }
                condition += ")";
            }
            // " and" is appended only after a non-empty condition. The later checks also skip it
            // when the text already ends in "and", so skipped attributes never produce doubled
            // connectors.
            if (!string.IsNullOrEmpty(condition))
            {
                condition += " and";
            }
            if (!string.IsNullOrEmpty(sxmz))
            {
                string[] arr = sxmz.Split(splits, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < arr.Length; i++)
                {
                    if (i == 0)
                    {
                        condition += string.Format("( sxmz='{0}' ", EscapeSql(arr[i]));
                    }
                    else
                    {
                        condition += string.Format(" or sxmz='{0}' ", EscapeSql(arr[i]));
                    }
                }
                condition += ")";
            }
            // Example: xzqh "1;2" and jjsx "3" build "( xzqh='1'  or xzqh='2' ) and( jjsx='3' )
            // and". The final trim then leaves "( xzqh='1'  or xzqh='2' ) and( jjsx='3' ) ".
            if (!string.IsNullOrEmpty(condition) && !condition.EndsWith("and"))
            {
                condition += " and";
            }
            if (!string.IsNullOrEmpty(gmlq))
            {
                string[] arr = gmlq.Split(splits, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < arr.Length; i++)
                {
                    if (i == 0)
                    {
                        condition += string.Format("( gmlq='{0}' ", EscapeSql(arr[i]));
                    }
                    else
                    {
                        condition += string.Format(" or gmlq='{0}' ", EscapeSql(arr[i]));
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
                string[] arr = bjsx.Split(splits, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < arr.Length; i++)
                {
                    if (i == 0)
                    {
                        condition += string.Format("( bjsx='{0}' ", EscapeSql(arr[i]));
                    }
                    else
                    {
                        condition += string.Format(" or bjsx='{0}' ", EscapeSql(arr[i]));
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
                string[] arr = jjsx.Split(splits, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < arr.Length; i++)
                {
                    if (i == 0)
                    {
                        condition += string.Format("( jjsx='{0}' ", EscapeSql(arr[i]));
                    }
                    else
                    {
                        condition += string.Format(" or jjsx='{0}' ", EscapeSql(arr[i]));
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
                string[] arr = lptk.Split(splits, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < arr.Length; i++)
                {
                    if (i == 0)
                    {
                        condition += string.Format("( lptk='{0}' ", EscapeSql(arr[i]));
                    }
                    else
                    {
                        condition += string.Format(" or lptk='{0}' ", EscapeSql(arr[i]));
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
                string[] arr = dqbs.Split(splits, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < arr.Length; i++)
                {
                    if (i == 0)
                    {
                        // dqbs uses substring matches, so "A" matches any educ, prov, city or coun
                        // value containing A. Each value's four-column test is ORed with the next
                        // value's test.
                        condition += string.Format("( (educ like '%{0}%' or prov like '%{0}%' or city like '%{0}%' or coun like '%{0}%') ", EscapeSql(arr[i]));
                    }
                    else
                    {
                        condition += string.Format(" or (educ like '%{0}%' or prov like '%{0}%' or city like '%{0}%' or coun like '%{0}%') ", EscapeSql(arr[i]));
                    }
                }
                condition += ")";
            }
            // Cuts at the last "and", removing the trailing connector but leaving the space before
            // it.
            if (!string.IsNullOrEmpty(condition) && condition.EndsWith("and"))
            {
                condition = condition.Substring(0, condition.LastIndexOf("and"));
            }
            return condition;
        }

        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="xzqh">县资料包含条件</param>
        /// <param name="sxmz">是县市资料包含条件</param>
        /// <param name="gmlq">工贸类区资料包含条件</param>
        /// <param name="bjsx">编内属性资料包含条件，中小学园</param>
        /// <param name="jjsx">经济特区资料包含条件</param>
        /// <param name="lptk">两票问题地区资料包含条件</param>
        /// <param name="dqbs">地区名标识，如科左中旗【判断生成学校时，buildSchool方法中购买资料发生变化，此方法购买的资料也应想应调整】</param>
        /// <param name="tableName">学校考试数据表名</param>
        /// <returns></returns>
        private string GetXianAttributeCondition(
            string xzqh,
            string sxmz,
            string gmlq,
            string bjsx,
            string jjsx,
            string lptk,
            string dqbs,
            string tableName)
        {
            // Same grouping and connector rules as the seven-argument overload. The columns are
            // qualified with the region alias because the result runs inside a subquery joining
            // regioninfo to the exam table.
            string condition = string.Empty;
            string[] splits = { ";", "；" };
            if (!string.IsNullOrEmpty(xzqh))
            {
                string[] arr = xzqh.Split(splits, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < arr.Length; i++)
                {
                    if (i == 0)
                    {
                        condition += string.Format("( region.xzqh='{0}' ", EscapeSql(arr[i]));
                    }
                    else
                    {
                        condition += string.Format(" or region.xzqh='{0}' ", EscapeSql(arr[i]));
                    }
                }
                condition += ")";
            }
            // Starts the connector chain. After each group, " and" is added only if the text does
            // not already end with it.
            if (!string.IsNullOrEmpty(condition))
            {
                condition += " and";
            }
            if (!string.IsNullOrEmpty(sxmz))
            {
                string[] arr = sxmz.Split(splits, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < arr.Length; i++)
                {
                    if (i == 0)
                    {
                        condition += string.Format("( region.sxmz='{0}' ", EscapeSql(arr[i]));
                    }
                    else
                    {
                        condition += string.Format(" or region.sxmz='{0}' ", EscapeSql(arr[i]));
                    }
                }
                condition += ")";
            }
            if (!string.IsNullOrEmpty(condition) && !condition.EndsWith("and"))
            {
                condition += " and";
            }
            if (!string.IsNullOrEmpty(gmlq))
            {
                string[] arr = gmlq.Split(splits, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < arr.Length; i++)
                {
                    if (i == 0)
                    {
                        condition += string.Format("( region.gmlq='{0}' ", EscapeSql(arr[i]));
                    }
                    else
                    {
                        condition += string.Format(" or region.gmlq='{0}' ", EscapeSql(arr[i]));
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
                string[] arr = bjsx.Split(splits, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < arr.Length; i++)
                {
                    if (i == 0)
                    {
                        condition += string.Format("( region.bjsx='{0}' ", EscapeSql(arr[i]));
                    }
                    else
                    {
                        condition += string.Format(" or region.bjsx='{0}' ", EscapeSql(arr[i]));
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
                string[] arr = jjsx.Split(splits, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < arr.Length; i++)
                {
                    if (i == 0)
                    {
                        condition += string.Format("( region.jjsx='{0}' ", EscapeSql(arr[i]));
                    }
                    else
                    {
                        condition += string.Format(" or region.jjsx='{0}' ", EscapeSql(arr[i]));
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
                string[] arr = lptk.Split(splits, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < arr.Length; i++)
                {
                    if (i == 0)
                    {
                        condition += string.Format("( region.lptk='{0}' ", EscapeSql(arr[i]));
                    }
                    else
                    {
                        condition += string.Format(" or region.lptk='{0}' ", EscapeSql(arr[i]));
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
                string[] arr = dqbs.Split(splits, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < arr.Length; i++)
                {
                    if (i == 0)
                    {
                        // Substring matches on the four region name columns, as in the
                        // seven-argument overload.
                        condition += string.Format("( (region.educ like '%{0}%' or region.prov like '%{0}%' or region.city like '%{0}%' or region.coun like '%{0}%') ", EscapeSql(arr[i]));
                    }
                    else
                    {
                        condition += string.Format(" or (region.educ like '%{0}%' or region.prov like '%{0}%' or region.city like '%{0}%' or region.coun like '%{0}%') ", EscapeSql(arr[i]));
                    }
                }
                condition += ")";
            }
            // and结尾
            if (!string.IsNullOrEmpty(condition) && condition.EndsWith("and"))
            {
                // Drops the trailing connector left after the last non-empty group.
                condition = condition.Substring(0, condition.LastIndexOf("and"));
            }

            if (!string.IsNullOrEmpty(condition))
            {
                // Region rows are matched on the first six characters of the exam row's dqdm, so
                // an exam dqdm "067010001" pairs with region "067010". The outer query then keeps
                // exam rows whose dqdm is among those returned.
                return string.Format("select jj.dqdm from regioninfo region join {0} jj on left(jj.dqdm,6)=region.dqdm where {1}", tableName, condition);
            }
            // Null when no attribute was given, which the callers' IsNullOrEmpty check treats as
            // "no region-attribute filter".
            return null;
        }
    }
}
