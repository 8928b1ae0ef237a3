/*
 * Builds SQL Server query text over region tables keyed by the hierarchical code DQDM, where a
 * code's shorter prefixes are its ancestors and an empty code or "00" usually means no prefix
 * filter. Many methods pick either the current database or the database named by
 * SqlHelper.DBCodeName through the global flag, append WHERE clauses step by step, and pass the
 * text to SqlHelper.DataBaseHelper for a scalar, DataTable, reader or non-query. String values go
 * into the text through EscapeSqlValue or ToSqlLiteral, while table, database, sort and order
 * names are inserted as given. Paged selects number rows with ROW_NUMBER and cut a window in a
 * CTE, and classification rows become XML through RegionHelper.GetElement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.Xml.Linq;

using IxvoLia.Model;
using IxvoLia.Unity;

namespace Beldevo.Year_2017_Rep.DataAccess.Region
{
    /// <summary>
    /// 操作SQL Server数据库中的地域数据
    /// </summary>
    public class SqlServerDALRegion : IDALRegion
    {
        /// <summary>
        /// Code lengths for the four region levels; SelectRegionNamesStartWith keeps the lengths
        /// not longer than the given code and queries one ancestor per kept length.
        /// </summary>
        readonly int[] RegionNamesLength = new[] { 2, 4, 6, 9 };

        /// <summary>
        /// 转义SQL字符串字面量中的单引号
        /// </summary>
        /// <param name="value">要写入SQL字面量的值</param>
        /// <returns></returns>
        private static string EscapeSqlValue(string value)
        {
            // Doubling each single quote keeps the value inside its quoted SQL literal, so O'Neil
            // becomes O''Neil. Null stays null, and string.Format then writes it as an empty
            // string, so a pattern like '{0}%' becomes '%'.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 将代码值写成SQL字面量:整数按数值写出,其他按字符串写出
        /// </summary>
        /// <param name="value">代码值</param>
        /// <returns></returns>
        private static string ToSqlLiteral(string value)
        {
            long number;
            // NumberStyles.Integer allows a leading sign and surrounding white space, so " 007"
            // parses and is written unquoted as 7 in invariant form.
            if (long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }
            // Anything that is not a 64-bit integer, including null or a number past the long
            // range, is quoted and escaped; null becomes ''.
            return "'" + EscapeSqlValue(value) + "'";
        }

        #region 各种Count方法

        #region Count
        /// <summary>
        /// 根据地域代码(县级可列出所有市级)
        /// </summary>
        /// <param name="dqdm">当前地域代码</param>
        /// <param name="global">True时查询全局地域表;False时在用户库查询</param>
        /// <param name="levelnum">地区级次</param>
        /// <returns></returns>
        public int Count(string dqdm, bool global, int levelnum = -1)
        {
            // Counts regions, limited to the code's subtree unless dqdm is empty or "00", and to
            // levels up to levelnum when it is zero or more; ("20", false, 1) counts RegionInfo
            // rows with DQDM like '20%' and levelNum<=1.
            string strSql = string.Empty;
            if (global)//
                strSql = "select count(1) from  " + SqlHelper.DBCodeName + "..RegionInfo";
            else
                strSql = "select count(1) from  RegionInfo";
            //获取子节点地域数
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")// 获取子节点
            {
                strSql += string.Format(" WHERE DQDM like '{0}%'", EscapeSqlValue(dqdm));
            }
            if (levelnum >= 0)
            {
                // AND is chosen when the code filter was already added; the test is case-sensitive
                // and matches the upper-case WHERE written above.
                strSql += (strSql.Contains("WHERE")) ? string.Format(" AND levelNum<={0}", levelnum) : string.Format(" WHERE levelNum<={0}", levelnum);
            }
            object obj = SqlHelper.DataBaseHelper.ExecuteScalar(strSql);
            // A null or DBNull scalar gives 0 instead of a conversion error.
            if (obj != null && obj != DBNull.Value)
            {
                return Convert.ToInt32(obj);
            }
            return 0;
        }
        #endregion



        #region 通过行政区划导入数量
        /// <summary>
        /// 根据地域代码(县级可列出所有市级)
        /// </summary>
        /// <param name="dqdm">当前地域代码</param>
        /// <param name="global">True时查询全局地域表;False时在用户库查询</param>
        /// <returns></returns>
        public int CountImport(string dqdm, bool global)
        {
            // Counts regionimport rows whose code equals dqdm exactly, not by prefix; a null dqdm
            // gives DQDM = ''.
            string strSql = string.Empty;
            if (global)//
                strSql = "select count(1) from  " + SqlHelper.DBCodeName + "..regionimport";
            else
                strSql = "select count(1) from  regionimport";
            //获取子节点地域数
            strSql += string.Format(" WHERE DQDM = '{0}'", EscapeSqlValue(dqdm));
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
        }
        #endregion

        #region 条件Count
        /// <summary>
        /// 根据地域代码和地域名称
        /// </summary>
        /// <param name="defaultDQDM">用户的地域代码</param>
        /// <param name="dqdmOrdqmc">查询条件</param>
        /// <param name="firstChar">首字</param>
        /// <param name="global">True时查询全局地域表;False时在用户库查询</param>
        /// <param name="tableName">全局表名</param>
        /// <param name="levelnum">地区级次</param>
        /// <returns></returns>
        public int Count(string defaultDQDM, string dqdmOrdqmc, string firstChar, bool global, string tableName = "RegionInfo", int levelnum = -1)
        {
            // With global set, tableName is read from the DBCodeName database; otherwise the name
            // is used unqualified in the current one.
            string strSql = string.Empty;
            if (global)//
                strSql = "select count(1) from  " + SqlHelper.DBCodeName + ".." + tableName;
            else
                strSql = string.Format("select count(1) from {0}", tableName);

            // Codes ending in 99A, 99B or 99C are left out of this count; the same three
            // exclusions recur in several selects below.
            strSql += " where DQDM not like '%99A' and DQDM not like '%99B' and DQDM not like '%99C' ";
            //获取子节点地域数

            if (string.IsNullOrEmpty(dqdmOrdqmc) && defaultDQDM != "00")// 获取子节点
            {
                // With no search text the count stays inside the user's subtree; a null or empty
                // defaultDQDM gives the pattern '%' and so no restriction.
                strSql += string.Format(" and DQDM like '{0}%'", EscapeSqlValue(defaultDQDM));
            }
            else if (!string.IsNullOrEmpty(dqdmOrdqmc))// 查询条件
            {
                // Search text matches codes that start with it or names that contain it.
                strSql += string.Format(" and (DQDM like '{0}%' OR DQMC like '%{0}%') ", EscapeSqlValue(dqdmOrdqmc));
                if (!string.IsNullOrEmpty(defaultDQDM) && defaultDQDM != "00")
                {
                    // The match is kept inside the user's subtree by comparing the first N
                    // characters, N being defaultDQDM's length; for 2001 the clause is
                    // SubString(DQDM,1,4)='2001'.
                    int subCharCount = defaultDQDM.Length;
                    strSql += string.Format(" and SubString(DQDM,1,{0})='{1}'", subCharCount, EscapeSqlValue(defaultDQDM));
                }
            }
            //地域选择控件新加入首字查询
            if (!string.IsNullOrEmpty(firstChar))
            {
                // Adds a test that the initial-letter column DQMCSZM contains firstChar, joined
                // with where or and depending on whether the text already holds where.
                if (!strSql.Contains("where"))
                {
                    strSql += string.Format(" where DQMCSZM like '%{0}%'", EscapeSqlValue(firstChar));
                }
                else
                {
                    strSql += string.Format(" and DQMCSZM like '%{0}%'", EscapeSqlValue(firstChar));
                }
            }
            // A levelnum of -1, the default, or lower means no level limit.
            if (levelnum > -1)
            {
                if (!strSql.Contains("where"))
                {
                    strSql += string.Format(" where levelNum<={0}", levelnum);
                }
                else
                {
                    strSql += string.Format(" and levelNum<={0}", levelnum);
                }
            }
            object obj = SqlHelper.DataBaseHelper.ExecuteScalar(strSql);
            if (obj != null && obj != DBNull.Value)
            {
                return Convert.ToInt32(obj);
            }
            return 0;
        }
        #endregion

        #endregion

        #region 查询DataTable,Like(直接导出Excel报表数据)
        /// <summary>
        /// 查询地域DataTable
        /// </summary>
        /// <param name="dqdm">当前地域代码</param>
        /// <param name="global">True时查询全局地域表;False时在用户库查询</param>
        /// <returns>传入无效值则返回null</returns>
        public DataTable SelectAllDataTable(string dqdm, bool global)
        {
            DataTable dt = null;
            string strSql = string.Empty;
            if (global)
                strSql = "SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话 FROM  " + SqlHelper.DBCodeName + "..RegionInfo";
            else
                strSql = "SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话 FROM RegionInfo";

            // The columns above carry display aliases so the table can go straight into a report;
            // the code filter is a prefix match skipped for an empty code or "00".
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                strSql += string.Format(" WHERE DQDM like '{0}%'", EscapeSqlValue(dqdm));
            }
            dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);
            return dt;
        }

        /// <summary>
        /// 获取下级地域的DataTable
        /// </summary>
        /// <param name="dqdm">当前地域代码</param>
        /// <param name="startlevelNumber">起始地域级次</param>
        /// <param name="endlevelNumber">结束地域级次</param>
        /// <returns></returns>
        public DataTable SelectAllList(string dqdm, int startlevelNumber, int endlevelNumber)
        {
            string strSql = "SELECT * FROM RegionInfo";

            // Both level bounds are inclusive. With a code, rows are limited to its subtree and
            // 99A/99B/99C codes are dropped; without one, only the level range applies and those
            // codes stay.
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                strSql += string.Format(" WHERE DQDM like '{0}%' AND levelNum>={1} AND levelNum<={2} AND DQDM NOT LIKE '%99A' AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C'", EscapeSqlValue(dqdm), startlevelNumber, endlevelNumber);
            }
            else
                strSql += string.Format(" WHERE  levelNum>={0} AND levelNum<={1}", startlevelNumber, endlevelNumber);
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);
        }

        /// <summary>
        /// 根据地域代码、地域名称模糊查询地域DataTable(分页)
        /// </summary>
        /// <param name="strDqdmOrDqmc">查询条件</param>
        /// <param name="strDqmcFirstChar">首字</param>
        /// <param name="global">True时查询全局地域表;False时在用户库查询</param>
        /// <returns></returns>
        public DataTable SelectDataTableWithDQDMorDQMCOrFirstChar(string strDqdmOrDqmc, string strDqmcFirstChar, bool global)
        {
            DataTable dt = null;
            string strSql = string.Empty;
            // Matches codes or names that begin with the search text, and an empty text gives '%'
            // and so every row. The initial-letter test is joined with OR, so it widens the result
            // rather than narrowing it.
            if (global)
                strSql = string.Format("SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话 FROM  " + SqlHelper.DBCodeName + "..RegionInfo WHERE (DQDM like '{0}%' or DQMC like '{0}%' ) {1}", EscapeSqlValue(strDqdmOrDqmc), string.IsNullOrEmpty(strDqmcFirstChar) ? "" : string.Format("or DQMCSZM like '%{0}%' ", EscapeSqlValue(strDqmcFirstChar)));
            else
                strSql = string.Format("SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话 FROM RegionInfo WHERE (DQDM like '{0}%' or DQMC like '{0}%') {1}", EscapeSqlValue(strDqdmOrDqmc), string.IsNullOrEmpty(strDqmcFirstChar) ? "" : string.Format("or DQMCSZM like '%{0}%' ", EscapeSqlValue(strDqmcFirstChar)));

            dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);
            return dt;
        }
        #endregion

        #region 查询ModelRegionInfo(StartWith带分页查询)
        /// <summary>
        /// 根据地域代码、地域名称模糊查询地域
        /// </summary>
        /// <param name="defaultDQDM">用户的默认地区代码</param>
        /// <param name="dqdmOrdqmc">地域代码或地域名称的一部分</param>
        /// <param name="dqmcFirstChar">地域名称首字</param>
        /// <param name="index">查询起始位置,从0开始计数</param>
        /// <param name="length">查询条数</param>
        /// <param name="sortColumn">排序属性</param>
        /// <param name="order">升降序</param>
        /// <param name="global">True时查询全局地域表;False时在用户库查询</param>
        /// <param name="tableName">全局表名</param>
        /// <param name="levelnum">地区级次</param>
        /// <returns></returns>
        public ObservableCollection<ModelRegionInfo> SelectDQDMOrDQMCOrFirstCharStartWith(string defaultDQDM, string dqdmOrdqmc, string dqmcFirstChar, int index, int length, string sortColumn, string order, bool global, string tableName, int levelnum = -1)
        {
            ObservableCollection<ModelRegionInfo> ml = new ObservableCollection<ModelRegionInfo>();

            string strSql = string.Empty;
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();
            // An empty sort column or order falls back to dqdm asc, so the OVER clause always gets
            // a column and a direction.
            if (string.IsNullOrEmpty(sortColumn))
            {
                sortColumn = "dqdm";
            }
            if (string.IsNullOrEmpty(order))
            {
                order = "asc";
            }
            //dqdm后的  ASC 不能少
            if (global)
            {
                // Each row gets a 1-based num in the chosen order, which the paging step below
                // filters on; the global branch reads the dbo schema of the DBCodeName database.
                sbSql.AppendFormat("SELECT ROW_NUMBER() OVER(ORDER BY {3} {4}) AS num,* FROM  {1}.dbo.{2} WHERE (DQDM LIKE '{0}%' or DQMC LIKE '%{0}%') ", EscapeSqlValue(dqdmOrdqmc), SqlHelper.DBCodeName, tableName, sortColumn, order);
            }
            else
            {
                sbSql.AppendFormat("SELECT ROW_NUMBER() OVER(ORDER BY {2} {3}) AS num,* FROM {1} WHERE (DQDM LIKE '{0}%' or DQMC LIKE '%{0}%') ", EscapeSqlValue(dqdmOrdqmc), tableName, sortColumn, order);
            }

            if (!string.IsNullOrEmpty(dqmcFirstChar))
            {
                sbSql.AppendFormat(" and DQMCSZM like '%{0}%'", EscapeSqlValue(dqmcFirstChar));
            }


            // All filters are ANDed, so the exclusions apply on top of the search and
            // initial-letter tests.
            sbSql.Append(" AND DQDM NOT LIKE '%99A' AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C' ");

            if (!string.IsNullOrEmpty(defaultDQDM) && defaultDQDM != "00")
            {
                int subCharCount = defaultDQDM.Length;
                sbSql.AppendFormat(" and SubString(DQDM,1,{0})='{1}'", subCharCount, EscapeSqlValue(defaultDQDM));
            }

            if (levelnum > -1)
            {
                sbSql.AppendFormat(" and levelNum<={0}", levelnum);
            }
            strSql = sbSql.ToString();
            // Paging wraps the query in a CTE and keeps num from index+1 up to but not including
            // index+1+length; index 20 with length 10 gives rows 21 to 30. A length of zero or
            // less, or int.MaxValue, returns every matching row.
            if (length > 0 && length != int.MaxValue)
            {
                //此分页查询new版本
                strSql = string.Format("with dt as ({0}) SELECT * FROM dt WHERE dt.num>={1} AND dt.num<{2}", strSql, index + 1, index + 1 + length);
            }
            // Each reader row becomes a ModelRegionInfo built from the reader's current row, and
            // the collection keeps the order in which rows are read.
            using (DbDataReader ddr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSql))
            {
                while (ddr.Read())
                {
                    ml.Add(new ModelRegionInfo(ddr));
                }
            }
            return ml;
        }
        #endregion

        #region SelectAll
        /// <summary>
        /// 根据地域代码查询地域
        /// </summary>
        /// <param name="dqdm">地域代码</param>
        /// <param name="index">查询起始位置,从0开始计数</param>
        /// <param name="length">查询条数</param>
        /// <param name="sortColumn">排序属性</param>
        /// <param name="order">升降序</param>
        /// <param name="global">True时查询全局地域表;False时在用户库查询</param>
        /// <param name="tableName">全局表名</param>
        /// <param name="levelnum">地区级次</param>
        /// <returns></returns>
        public ObservableCollection<ModelRegionInfo> SelectAll(string dqdm, int index, int length, string sortColumn, string order, bool global, string tableName, int levelnum = -1)
        {
            ObservableCollection<ModelRegionInfo> ml = new ObservableCollection<ModelRegionInfo>();
            string strSql = string.Empty;

            if (string.IsNullOrEmpty(sortColumn))
            {
                sortColumn = "dqdm";
            }
            if (string.IsNullOrEmpty(order))
            {
                order = "asc";
            }

            StringBuilder sbSql = new StringBuilder();
            if (global)
            {
                // Same numbering as the search select, but without a text filter, so only the
                // clauses below narrow the rows.
                sbSql.AppendFormat("SELECT ROW_NUMBER() OVER(ORDER BY {2} {3}) AS num,* FROM  {0}.dbo.{1}", SqlHelper.DBCodeName, tableName, sortColumn, order);
            }
            else
            {
                sbSql.AppendFormat("SELECT ROW_NUMBER() OVER(ORDER BY {1} {2}) AS num,* FROM  {0}", tableName, sortColumn, order);
            }

            // The exclusion clause opens the WHERE, so the later filters can all begin with AND.
            sbSql.Append(" WHERE DQDM NOT LIKE '%99A' AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C' ");

            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                // Inside a subtree the row with code 999999999 is kept too, so it is listed
                // alongside the subtree's regions.
                sbSql.AppendFormat(" AND (DQDM like '{0}%'  OR DQDM ='999999999')  ", EscapeSqlValue(dqdm));
            }
            if (levelnum > -1)
            {
                sbSql.AppendFormat(" and levelNum<={0}", levelnum);
            }
            strSql = sbSql.ToString();
            if (length > 0 && length != int.MaxValue)
            {
                strSql = string.Format("with dt as ({0}) SELECT * FROM dt WHERE dt.num>={1} AND dt.num<{2}", strSql, index + 1, index + 1 + length);
            }
            using (DbDataReader ddr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSql))
            {
                while (ddr.Read())
                {
                    ml.Add(new ModelRegionInfo(ddr));
                }
            }
            return ml;
        }
        #endregion

        #region 封装地域名称截取的
        /// <summary>
        /// 地域代码精确查询地域名称
        /// </summary>
        /// <param name="dqdmPex">地域代码(2,4,6,9位:四川省,,省直辖市,20,成都市,2001,锦江区,200101)</param>
        /// <param name="global">True时查询全局地域表;False时在用户库查询</param>
        /// <returns>层级名称列表</returns>
        public List<GenericKV<string, string>> SelectRegionNamesStartWith(string dqdmPex, bool global=false)
        {
            // A null or empty code returns null rather than an empty list.
            if (string.IsNullOrEmpty(dqdmPex))
            {
                return null;
            }
            List<GenericKV<string, string>> nameList = new List<GenericKV<string, string>>();
            dqdmPex = dqdmPex.Trim();
            //获取模拟的长度
            int[] lengthArray = Array.FindAll<int>(RegionNamesLength, i => i <= dqdmPex.Length);
            StringBuilder sbSql = new StringBuilder();
            // One SELECT per prefix, each ending in " UNION ALL "; an ancestor whose code ends in
            // 99A, 99B or 99C yields no row.
            for (int i = 0; i < lengthArray.Length; i++)
            {
                if (global)
                    sbSql.AppendFormat("SELECT DQDM,DQMC FROM " + SqlHelper.DBCodeName + "..regioninfo WHERE dqdm='{0}' AND DQDM NOT LIKE '%99A' AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C' UNION ALL ", EscapeSqlValue(dqdmPex.Substring(0, lengthArray[i])));
                else
                    sbSql.AppendFormat("SELECT DQDM,DQMC FROM regioninfo WHERE dqdm='{0}' AND DQDM NOT LIKE '%99A' AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C' UNION ALL ", EscapeSqlValue(dqdmPex.Substring(0, lengthArray[i])));
            }
            // Cutting the last 10 characters removes "UNION ALL " from the final SELECT and leaves
            // its leading space; with no prefix at all the method returns null.
            if (sbSql.Length > 0)
                sbSql.Length -= 10;
            else
                return null;
            using (DbDataReader dbsqldr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sbSql.ToString()))
            {
                while (dbsqldr.Read())
                {
                    // Both columns are read with GetString, each row giving a code and name pair
                    // in the order the reader returns them.
                    nameList.Add(new GenericKV<string, string>(dbsqldr.GetString(0), dbsqldr.GetString(1)));
                }
            }
            return nameList;
        }
        #endregion

        #region 精确查询ModelRegionInfo
        /// <summary>
        /// 根据地域代码查询地域
        /// </summary>
        /// <param name="dqdm">当前地域代码</param>
        /// <param name="global">True时查询全局地域表;False时在用户库查询</param>
        /// <param name="tablename">要查询的表名</param>
        /// <param name="datasetName">数据库名称</param>
        /// <returns>有异常时返回null</returns>
        public ModelRegionInfo Select(string dqdm, bool global = false, string tablename = "regioninfo", string datasetName = "")
        {
            ModelRegionInfo regioninfo=null;
            string strSql = string.Empty;

            // With no datasetName the lookup uses the DBCodeName database when global is set, else
            // the current one, and skips 99A/99B/99C codes; with a datasetName that database is
            // used and no code is excluded.
            if (string.IsNullOrEmpty(datasetName))
            {
                if (global)
                    strSql = string.Format("SELECT * FROM " + SqlHelper.DBCodeName + ".dbo." + tablename + " WHERE DQDM='{0}' AND DQDM NOT LIKE '%99A' AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C'", EscapeSqlValue(dqdm));
                else
                    strSql = string.Format("SELECT * FROM {1} WHERE DQDM='{0}' AND DQDM NOT LIKE '%99A' AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C'", EscapeSqlValue(dqdm), tablename);
            }
            else
            {
                strSql = string.Format("SELECT * FROM {1}.dbo.{2} WHERE DQDM='{0}' ", EscapeSqlValue(dqdm), datasetName, tablename);
            }

            using (DbDataReader ddr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSql))
            {
                // Only the first row is read; no match returns null.
                if (ddr.Read())
                {
                    regioninfo =  new ModelRegionInfo(ddr);
                }
            }
            return regioninfo;
        }
        #endregion


        /// <summary>
        /// 精确查询地域导入模型
        /// </summary>
        /// <param name="dqdm">当前地域代码</param>
        /// <param name="global">True时查询全局地域表;False时在用户库查询</param>
        /// <param name="tablename">要查询的表名</param>
        /// <param name="datasetName">数据库名称</param>
        /// <returns>有异常时返回null</returns>
        public ModelRegionInfo RegionImportSelect(string dqdm, bool global = false, string tablename = "regionimport", string datasetName = "")
        {
            ModelRegionInfo regionimport = null;
            string strSql = string.Empty;

            // Same lookup as Select but against regionimport by default, and no branch excludes
            // any code.
            if (string.IsNullOrEmpty(datasetName))
            {
                if (global)
                    strSql = string.Format("SELECT * FROM " + SqlHelper.DBCodeName + ".dbo." + tablename + " WHERE DQDM='{0}' ", EscapeSqlValue(dqdm));
                else
                    strSql = string.Format("SELECT * FROM {1} WHERE DQDM='{0}' ", EscapeSqlValue(dqdm), tablename);
            }
            else
            {
                strSql = string.Format("SELECT * FROM {1}.dbo.{2} WHERE DQDM='{0}' ", EscapeSqlValue(dqdm), datasetName, tablename);
            }

            using (DbDataReader ddr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSql))
            {
                if (ddr.Read())
                {
                    regionimport = new ModelRegionInfo(ddr);
                }
            }
            return regionimport;
        }

        /// <summary>
        /// 根据地域代码查询地域
        /// </summary>
        /// <param name="dqdm">当前地域代码</param>
        /// <returns></returns>
        public List<ModelRegionInfo> SelectAllByDQDM(string dqdm)
        {
            List<ModelRegionInfo> regionList = new List<ModelRegionInfo>();
            string strSql = "select * from regioninfo WHERE  DQDM <>'999999999'  ";// 根节点不需要
            // dqdm must not be null, since its Length is read; "00" or a one-character code
            // returns every region except 999999999.
            if (dqdm != "00" && dqdm.Length > 1)
            {
                strSql = string.Format("{0} AND DQDM LIKE '{1}%'   ", strSql, EscapeSqlValue(dqdm));
            }
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);
            // A missing or empty table returns the empty list created above rather than null.
            if (dt == null || dt.Rows.Count == 0)
            {
                return regionList;
            }
            regionList = ModelRegionInfo.DataTableToList(dt);
            return regionList;
        }

        /// <summary>
        /// 根据地域代码查询非统计对象地域
        /// </summary>
        /// <param name="dqdm">当前地域代码</param>
        /// <returns></returns>
        public List<ModelRegionInfo> SelectAllFeiTongJiByDQDM(string dqdm)
        {
            List<ModelRegionInfo> regionList = new List<ModelRegionInfo>();
            string strSql = "select * from regionfeitongji  WHERE  DQDM <>'999999999'  ";// 根节点不需要
            if (dqdm != "00" && dqdm.Length > 1)
            {
                // Only the first two characters form the prefix, so any code filters to its
                // two-character ancestor's group; 200101 matches '20%'.
                strSql = string.Format("{0} AND DQDM LIKE '{1}%'   ", strSql, EscapeSqlValue(dqdm.Substring(0, 2)));
            }
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);
            if (dt == null || dt.Rows.Count == 0)
            {
                return regionList;
            }
            regionList = ModelRegionInfo.DataTableToList(dt);
            return regionList;
        }

        /// <summary>
        /// 根据条件查询地域
        /// </summary>
        /// <param name="dqdm">当前地域代码</param>
        /// <param name="global">True时查询全局地域表;False时在用户库查询</param>
        /// <returns></returns>
        public DataTable GetChildFatherDqdmAndLevel(string dqdm, bool global = false)
        {
            DataTable regionList = null;
            string strSql = string.Empty;
            if (global)
                strSql = "select DQDM, DQMC, levelNum from " + SqlHelper.DBCodeName + "..regioninfo";
            else
                strSql = "select DQDM, DQMC, levelNum from regioninfo";
            // An empty, whitespace-only or "00" code lists every region; ordering by code puts
            // each prefix before the longer codes that extend it.
            if (dqdm != null && dqdm != string.Empty && dqdm.Trim().Length > 0 && dqdm != "00")
            {
                strSql += string.Format(" where DQDM like '{0}%'", EscapeSqlValue(dqdm));
            }
            strSql += " order by dqdm";
            regionList = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);
            return regionList;
        }

        /// <summary>
        /// 根据条件查询地域
        /// </summary>
        /// <param name="dqdm">地域地域代码</param>
        /// <param name="guoluLevel">过录级次:0过录市(州),1过录县（区)</param>
        /// <returns></returns>
        public DataTable GetDqdmAndLevelByDQDM(string dqdm, string guoluLevel)
        {
            DataTable regionList = null;
            string strSql = string.Empty;
            strSql = "select DQDM, DQMC, levelNum from regioninfo";
            if (dqdm != null && dqdm != string.Empty && dqdm.Trim().Length > 0 && dqdm != "00")
            {
                strSql += string.Format(" where DQDM like '{0}%'", EscapeSqlValue(dqdm));
                // AND binds tighter than OR in SQL, so for a four-character code with guoluLevel 1
                // a row matches when it is in the subtree at level 1, or when its code is the code
                // followed by five zeros, e.g. '200100000%' for 2001.
                if (guoluLevel == "1")
                {
                    if (dqdm.Length == 4)
                    {
                        strSql += string.Format(" AND levelNum=1 OR DQDM LIKE '{0}00000%' ", EscapeSqlValue(dqdm));
                    }
                    else if (dqdm.Length == 2)
                    {
                        // For a two-character code: subtree rows at level 0 or 1, or codes made of
                        // the code, any two characters and five zeros. Codes of other lengths keep
                        // only the prefix filter.
                        strSql += string.Format(" AND levelNum<=1 OR DQDM LIKE '{0}__00000%' ", EscapeSqlValue(dqdm));
                    }
                }
                else if (guoluLevel == "0")
                {
                    // guoluLevel 0: subtree rows at level 0, or codes of the code followed by
                    // seven zeros; any other guoluLevel keeps only the prefix.
                    strSql += string.Format(" AND levelNum = 0 OR DQDM like '{0}0000000%'", EscapeSqlValue(dqdm));
                }
            }
            else if (dqdm == "00")
            {
                if (guoluLevel == "1")
                {
                    // For "00": rows at level 1 or below, or codes of any four characters followed
                    // by five zeros.
                    strSql += string.Format(" where levelNum <= 1 OR DQDM like '____00000%'");

                }
                else if (guoluLevel == "0")
                {
                    strSql += string.Format(" where levelNum <= 0 OR DQDM like '__0000000%'");
                }
            }
            // A null, empty or whitespace-only code reaches this point with no filter, so every
            // region is returned.
            strSql += " order by DQDM";
            regionList = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);
            return regionList;
        }

        /// <summary>
        /// 根据条件获得机构
        /// </summary>
        /// <param name="dqdm">当前地域代码</param>
        /// <returns></returns>
        public DataTable GetChildFatherDwdm(string dqdm, List<string> XxdmsXzhz = null, List<string> XxlbdmsXzhz = null, List<string> LsgxdmsXZHZ = null, List<string> CxfldmsXZHZ = null)
        {
            DataTable regionList = null;
            string strSql = string.Empty;
            // 1=1 lets every optional filter begin with and. The code test here is equality on the
            // school's DQDM, not a prefix.
            strSql = "select DQDM,XXDM,XXMC,LSGXDM,XXLBDM,CXFLDM from schoolinfo where 1=1";
            if (dqdm != null && dqdm != string.Empty && dqdm.Trim().Length > 0 && dqdm != "00")
            {
                strSql += string.Format(" and DQDM='{0}'", EscapeSqlValue(dqdm));
            }

            // Each list becomes an OR group and the groups are ANDed; {"1","2"} gives ( (LSGXDM=1
            // ) or  (LSGXDM=2 )). A null or empty list adds nothing.
            if (LsgxdmsXZHZ != null && LsgxdmsXZHZ.Count > 0)
            {
                List<string> str_LsgxdmsXZHZ = new List<string>();
                for (int i = 0; i < LsgxdmsXZHZ.Count; i++)
                {
                    // ToSqlLiteral writes numeric codes unquoted and others quoted, while XXDM
                    // below is always quoted.
                    str_LsgxdmsXZHZ.Add(string.Format(" (LSGXDM={0} )", ToSqlLiteral(LsgxdmsXZHZ[i])));
                }
                strSql += string.Format("  and ({0})", string.Join(" or ", str_LsgxdmsXZHZ));
            }
            if (XxlbdmsXzhz != null && XxlbdmsXzhz.Count > 0)
            {
                List<string> str_XxlbdmsXZHZ = new List<string>();
                for (int i = 0; i < XxlbdmsXzhz.Count; i++)
                {
                    str_XxlbdmsXZHZ.Add(string.Format(" XXLBDM={0} ", ToSqlLiteral(XxlbdmsXzhz[i])));
                }
                strSql += string.Format("  and ({0})", string.Join(" or ", str_XxlbdmsXZHZ));
            }

            if (XxdmsXzhz != null && XxdmsXzhz.Count > 0)
            {
                List<string> str_XxdmsXZHZ = new List<string>();
                for (int i = 0; i < XxdmsXzhz.Count; i++)
                {
                    str_XxdmsXZHZ.Add(string.Format(" XXDM='{0}' ", EscapeSqlValue(XxdmsXzhz[i])));
                }
                strSql += string.Format("  and ({0})", string.Join(" or ", str_XxdmsXZHZ));
            }

            if (CxfldmsXZHZ != null && CxfldmsXZHZ.Count > 0)
            {
                List<string> str_CxfldmsXZHZ = new List<string>();
                for (int i = 0; i < CxfldmsXZHZ.Count; i++)
                {
                    str_CxfldmsXZHZ.Add(string.Format(" (CXFLDM={0} )", ToSqlLiteral(CxfldmsXZHZ[i])));
                }
                strSql += string.Format("  and ({0})", string.Join(" or ", str_CxfldmsXZHZ));
            }

            strSql += " order by dqdm";
            regionList = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);
            return regionList;
        }

        /// <summary>
        /// 根据地域主键查询层次
        /// </summary>
        /// <param name="dqdm">当前地域地域代码</param>
        /// <param name="global">True时查询全局地域表;False时在用户库查询</param>
        /// <returns>-2时查询无结果或地域代码为空;其他为正确层次</returns>
        public int GetLevelNum(string dqdm, bool global = false)
        {
            // -2 stands for an empty or whitespace code and for a lookup that finds no row or more
            // than one; "00" is level -1 without a query.
            if (dqdm == null || dqdm == string.Empty || dqdm.Trim().Length == 0)
            {
                return -2;
            }
            if (dqdm == "00")
            {
                return -1;
            }
            int level = -2;
            string strSql = string.Empty;
            if (global)
                strSql = string.Format("select levelNum from " + SqlHelper.DBCodeName + "..regioninfo where dqdm='{0}'", EscapeSqlValue(dqdm));
            else
                strSql = string.Format("select levelNum from regioninfo where dqdm='{0}'", EscapeSqlValue(dqdm));
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);
            if (dt != null && dt.Rows.Count == 1)
            {
                // The level is parsed from its string form, so a DBNull value would make int.Parse
                // throw.
                level = int.Parse(dt.Rows[0]["levelNum"].ToString());
            }
            return level;
        }

        /// <summary>
        /// 根据地域ID查询地域名称
        /// </summary>
        /// <param name="dqdm">当前地域代码</param>
        /// <returns></returns>
        public string SelectDQMC(string dqdm)
        {
            string DQMC = string.Empty;
            // TOP 1 takes a single name even if the code repeats. A null table returns null, and
            // no row returns an empty string.
            string strSql = string.Format("select TOP 1 DQMC from  RegionInfo where DQDM='{0}' ", EscapeSqlValue(dqdm));
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);
            if (dt == null)
            {
                return null;
            }
            if (dt.Rows.Count > 0)
            {
                DQMC = dt.Rows[0]["DQMC"].ToString();
            }
            return DQMC;
        }

        /// <summary>
        /// 根据地域名称查询地域ID
        /// 先查询退出该方法 20131127
        /// </summary>
        /// <param name="dqmc">当前地域名称</param>
        /// <returns></returns>
        public string SelectDQDM(string dqmc, string ShiJidqdm, string strdqdm)
        {
            string dqdm = string.Empty;
            // dqmc must not be null, since it is trimmed first. strdqdm "00" searches the whole
            // table by exact name; any other value adds a code prefix filter.
            dqmc = dqmc.Trim();
            string strSql = string.Empty;
            if (strdqdm == "00")
            {
                strSql = string.Format("select DQDM from RegionInfo where DQMC='{0}'", EscapeSqlValue(dqmc));
            }
            else
            {
                strSql = string.Format("select DQDM from RegionInfo where DQMC='{0}' and DQDM LIKE '{1}%'", EscapeSqlValue(dqmc), EscapeSqlValue(strdqdm));
            }
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);
            bool isFound = false;
            if (dt != null)
            {
                // A single match is returned directly. Otherwise, with ShiJidqdm given, the first
                // row whose code starts with ShiJidqdm wins, then the first starting with its
                // first two characters; if neither matches, the empty string is returned.
                if (dt.Rows.Count == 1)
                {
                    dqdm = dt.Rows[0]["DQDM"].ToString();
                }
                else if (ShiJidqdm != null && ShiJidqdm != string.Empty && ShiJidqdm.Trim().Length != 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (dt.Rows[i]["DQDM"].ToString().StartsWith(ShiJidqdm))
                        {
                            isFound = true;
                            dqdm = dt.Rows[i]["DQDM"].ToString();
                            break;
                        }
                    }
                    if (!isFound)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (dt.Rows[i]["DQDM"].ToString().StartsWith(ShiJidqdm.Substring(0, 2)))
                            {
                                isFound = true;
                                dqdm = dt.Rows[i]["DQDM"].ToString();
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Without ShiJidqdm, several matches or none return an empty string.
                    return string.Empty;
                }
            }
            return dqdm;
        }
        /// <summary>
        /// 复制导入导出地域表到Table表中,dqdm为要导出的区域
        /// </summary>
        /// <param name="TargetDBName"></param>
        /// <param name="dqdm"></param>
        /// <param name="regionTableName"></param>
        public void CopyInto(string TargetDBName, string dqdm, string regionTableName = "regioninfo")
        {
            string strSql = string.Empty;
            // An empty code or one starting with "00" copies every row of the DBCodeName table
            // into the same-named table in TargetDBName, listing the twenty columns explicitly.
            if (string.IsNullOrEmpty(dqdm) || (!string.IsNullOrEmpty(dqdm) && dqdm.StartsWith("00")))
            {
                strSql = string.Format("insert into {0}.dbo.{2} ([DQDM] ,[DQMC] ,[DQMCSZM] ,[XZQH] ,[JJSX] ,[GMLQ] ,[BJSX] ,[SXMZ] ,[LPTK] ,[ZYSQ] ,[SFZDY] ,[levelNum] ,[Ver] ,[Updater] ,[UpdateTime] ,[Tel],[EDUC],[PROV],[CITY],[COUN]) select [DQDM] ,[DQMC] ,[DQMCSZM] ,[XZQH] ,[JJSX] ,[GMLQ] ,[BJSX] ,[SXMZ] ,[LPTK] ,[ZYSQ] ,[SFZDY] ,[levelNum] ,[Ver] ,[Updater] ,[UpdateTime] ,[Tel],[EDUC],[PROV],[CITY],[COUN] from {1}.dbo.{2}", TargetDBName, SqlHelper.DBCodeName, regionTableName);
            }
            else
            {
                //增加了根目录地域9999
                if (dqdm.Length > 2)
                {
                    // Only the two-character ancestor is used, so 200101 copies every region under
                    // 20 plus the 999999999 row.
                    dqdm = dqdm.Substring(0, 2);
                }
                strSql = string.Format("insert into {0}.dbo.{3} ([DQDM] ,[DQMC] ,[DQMCSZM] ,[XZQH] ,[JJSX] ,[GMLQ] ,[BJSX] ,[SXMZ] ,[LPTK] ,[ZYSQ] ,[SFZDY] ,[levelNum] ,[Ver] ,[Updater] ,[UpdateTime] ,[Tel],[EDUC],[PROV],[CITY],[COUN]) select [DQDM] ,[DQMC] ,[DQMCSZM] ,[XZQH] ,[JJSX] ,[GMLQ] ,[BJSX] ,[SXMZ] ,[LPTK] ,[ZYSQ] ,[SFZDY] ,[levelNum] ,[Ver] ,[Updater] ,[UpdateTime] ,[Tel],[EDUC],[PROV],[CITY],[COUN] from {1}.dbo.{3} where dqdm like '{2}%' or dqdm='999999999'", TargetDBName, SqlHelper.DBCodeName, EscapeSqlValue(dqdm), regionTableName);
            }
           
            SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
        }

        /// <summary>
        /// 复制返回table表中的区域
        /// </summary>
        /// <param name="TargetDBName"></param>
        /// <param name="dqdm"></param>
        /// <param name="regionTableName"></param>
        public void CopyInto(string TargetDBName, string dqdm, string regionTableName,int index)
        {
            string strSql = string.Empty;
            string strSqladd = string.Empty;

            // The table name is looked up in the current database's SysObjects; if it is not a
            // user table, nothing is copied.
            string regionTableSql = string.Format("SELECT * FROM dbo.SysObjects WHERE ID = object_id(N'{0}') AND OBJECTPROPERTY(ID, 'IsTable') = 1", EscapeSqlValue(regionTableName));
            DataTable regionTableDT= SqlHelper.DataBaseHelper.GetDataTable(regionTableSql);
            if (regionTableDT.Rows.Count > 0)//存在
            {
                // For codes longer than two characters, OR clauses add the "00" row and each
                // even-length prefix, so 200101 also copies 00, 20, 2001 and 200101; shorter codes
                // add nothing.
                if (dqdm.Length > 2)
                {
                    strSqladd += " OR dqdm='00' ";
                    for (int i = 0; i < dqdm.Length / 2; i++)
                    {
                        strSqladd += string.Format(" OR dqdm='{0}'", EscapeSqlValue(dqdm.Substring(0, (i + 1) * 2)));
                    }
                }
                // select * needs the target table to have the same columns in the same order as
                // the source.
                strSql = string.Format("insert into {0}.dbo.{3} select * from {1}.dbo.{3} where dqdm like '{2}%' or dqdm='999999999'", TargetDBName, SqlHelper.DBCodeName, EscapeSqlValue(dqdm), regionTableName);
                strSql += strSqladd;//当dqdm="0005"时，加载全国、市级、当前地域信息
                SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
            } 
        }

        /// <summary>
        /// 查询省级地域
        /// </summary>
        /// <param name="dqdm">地域代码前缀</param>
        /// <param name="levelnum">地域级次</param>
        /// <returns></returns>
        public ObservableCollection<ModelRegionInfo> SelectEqual(string dqdm, int levelnum)
        {
            ObservableCollection<ModelRegionInfo> ml = new ObservableCollection<ModelRegionInfo>();
            // Regions in the subtree at exactly levelnum, ordered by code and without 99A/99B/99C
            // codes; a null or empty dqdm gives '%' and so every region at that level.
            string strSql = string.Format(@"SELECT * FROM RegionInfo WHERE DQDM LIKE '{0}%' AND levelNum={1} AND DQDM NOT LIKE '%99B' 
                AND DQDM NOT LIKE '%99C' AND DQDM NOT LIKE '%99A' ORDER BY DQDM", EscapeSqlValue(dqdm), levelnum);
            using (DbDataReader ddr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSql))
            {
                while (ddr.Read())
                {
                    ml.Add(new ModelRegionInfo(ddr));
                }
            }
            return ml;
        }

        /// <summary>
        /// 根据地域ID获取此地域ids
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="levelnum"></param>
        /// <returns></returns>
        public DataTable SelectBydqdmlevel(string dqdm, int levelnum)
        {
            string strSql = null;
            // For "00" every region with a level at most levelnum; otherwise only the subtree. No
            // code is excluded here.
            if (dqdm == "00")
            {
                strSql = string.Format("SELECT * FROM RegionInfo WHERE levelNum<={0} order by dqdm", levelnum);
            }
            else
            {
                strSql = string.Format("SELECT * FROM RegionInfo WHERE DQDM LIKE '{0}%' and levelNum<={1} order by dqdm", EscapeSqlValue(dqdm), levelnum);
            }
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);
        }

        /// <summary>
        /// 根据地域代码获得该地域的等级
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable SelectDQBS(string dqdm)
        {
            DataTable dt = null;
            // A null or empty code returns null without a query.
            if (string.IsNullOrEmpty(dqdm))
            {
                return dt;
            }

            string queryString = string.Empty;
            // The level comes from the current database's regioninfo; -2, meaning not found, falls
            // to the default branch and returns null.
            int levelNum = GetLevelNum(dqdm,false);
            switch (levelNum)
            {
                case -1:
                    // Each branch selects classification rows for the code and its ancestors, plus
                    // the rows with levelnum -1; at level 1, code 2001 gives dqdm='2001' or
                    // dqdm='20'.
                    queryString = " levelnum=-1 ";
                    break;
                case 0:
                    queryString = string.Format(" dqdm='{0}' or levelnum=-1 ", EscapeSqlValue(dqdm));
                    break;
                case 1:
                    queryString = string.Format(" dqdm='{0}' or dqdm='{1}' or levelnum=-1 ", EscapeSqlValue(dqdm), EscapeSqlValue(dqdm.Substring(0, 2)));
                    break;
                case 2:
                case 3:
                    // At levels 2 and 3, a code ending in seven zeros is matched with itself and
                    // its two-character ancestor only; otherwise its four-character ancestor is
                    // added, so 200101001 adds 2001 and 20.
                    if (dqdm.Trim().EndsWith("0000000"))
                    {
                        queryString = string.Format(" dqdm='{0}' or dqdm='{1}' or levelnum=-1 ", EscapeSqlValue(dqdm), EscapeSqlValue(dqdm.Substring(0, 2)));
                    }
                    else
                    {
                        queryString = string.Format(" dqdm='{0}' or dqdm='{1}' or dqdm='{2}' or levelnum=-1 ", EscapeSqlValue(dqdm), EscapeSqlValue(dqdm.Substring(0, 4)), EscapeSqlValue(dqdm.Substring(0, 2)));

                    }
                    break;
                default:
                    return dt;
            }
            string strSql = string.Format("select levelnum,CLASSIFICATION from regionclassificationinfo where {0} ", queryString);
            dt = SqlHelper.DataBaseHelper.GetDataTable(strSql);
            return dt;
        }

        /// <summary>
        /// 返回xml
        /// </summary>
        /// <returns></returns>
        public XElement SelectAllRegionclassificationinfo()
        {
            
                // The table name passes RegionHelper.GetElement's identifier check, and the result
                // is a regions element with one region child per row holding DQDM, DQMC, LEVELNUM
                // and CLASSIFICATION.
                string databaseName = "regionclassificationinfo";
                return RegionHelper.GetElement(databaseName);

        }


        /// <summary>
        /// 根据dqdm查询levelNum,DQMC
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="levelNum"></param>
        /// <returns></returns>
        public DataTable SelectByDQDM(string dqdm, int levelNum)
        {
            string strSql = "";
            // For "00" every region at exactly levelNum; otherwise only the subtree. Both branches
            // drop 99A/99B/99C codes and order by code.
            if (dqdm == "00")
            {
                strSql = string.Format("select DQDM, DQMC, levelNum from regioninfo  Where levelNum={0} AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C' AND DQDM NOT LIKE '%99A' ORDER BY DQDM", levelNum);
            }
            else
            {
                strSql = string.Format(" select DQDM, DQMC, levelNum from regioninfo  Where DQDM LIKE '{0}%' and levelNum ={1} AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C' AND DQDM NOT LIKE '%99A' ORDER BY DQDM", EscapeSqlValue(dqdm), levelNum);
            }
            return SqlHelper.DataBaseHelper.GetDataTable(strSql);
        }

        /// <summary>
        /// 根据条件查询地域
        /// </summary>
        /// <param name="dqdm">当前地域代码</param>
        /// <param name="global">True时查询全局地域表;False时在用户库查询</param>
        /// <returns></returns>
        public DataTable SelectDQDMAnd99A(string dqdm, bool global = false)
        {
            DataTable regionList = null;
            string strSql = string.Empty;
            if (global)
                strSql = "select DQDM, DQMC, levelNum from " + SqlHelper.DBCodeName + "..regioninfo";
            else
                strSql = "select DQDM, DQMC, levelNum from regioninfo";
            // Besides the subtree, codes that start with the first six characters of dqdm followed
            // by 99 are returned; 200101001 adds '20010199%', and 2001 gives '200199%' because
            // SUBSTRING stops at the string's end.
            if (dqdm != null && dqdm != string.Empty && dqdm.Trim().Length > 0 && dqdm != "00")
            {
                strSql += string.Format(" where DQDM like '{0}%' OR DQDM LIKE SUBSTRING('{0}', 1, 6) + '99%'", EscapeSqlValue(dqdm));
            }
            strSql += " order by dqdm";
            regionList = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);
            return regionList;
        }
        /// <summary>
        /// 新增地域代码
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="model"></param>
        /// <param name="datatableName"></param>
        /// <param name="datasetName"></param>
        /// <returns></returns>
        public bool Insert(DbTransaction trans, ModelRegionInfo model, string datatableName, string datasetName = "")
        {
            // A non-empty datasetName gets a trailing dot so the target reads db.dbo.table; an
            // empty one leaves dbo.table.
            if (!string.IsNullOrEmpty(datasetName))
            {
                datasetName += ".";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("insert into {0}dbo.{1} (", datasetName, datatableName);
            strSql.Append("LPTK,ZYSQ,SFZDY,levelNum,Ver,Updater,UpdateTime,Tel,DQDM,DQMC,DQMCSZM,XZQH,JJSX,GMLQ,BJSX,SXMZ");
            strSql.Append(") values (");
            strSql.Append("@LPTK,@ZYSQ,@SFZDY,@levelNum,@Ver,@Updater,@UpdateTime,@Tel,@DQDM,@DQMC,@DQMCSZM,@XZQH,@JJSX,@GMLQ,@BJSX,@SXMZ");
            strSql.Append(") ");

            // Parameter order matches the column list, and the assignments below fill them by
            // index, so a new column needs a parameter and an assignment at the same position.
            SqlParameter[] parameters = {
											new SqlParameter("@LPTK", SqlDbType.VarChar,20),
											new SqlParameter("@ZYSQ", SqlDbType.VarChar,20),
											new SqlParameter("@SFZDY", SqlDbType.VarChar,1),
											new SqlParameter("@levelNum", SqlDbType.TinyInt,6),
											new SqlParameter("@Ver", SqlDbType.BigInt,20),
											new SqlParameter("@Updater", SqlDbType.VarChar,20),
					                        new SqlParameter("@UpdateTime", SqlDbType.DateTime),
											new SqlParameter("@Tel", SqlDbType.VarChar,13),
											new SqlParameter("@DQDM", SqlDbType.VarChar,9),
											new SqlParameter("@DQMC", SqlDbType.VarChar,100),
                                            new SqlParameter("@DQMCSZM", SqlDbType.VarChar,50),
											new SqlParameter("@XZQH", SqlDbType.VarChar,20),
											new SqlParameter("@JJSX", SqlDbType.VarChar,20),
											new SqlParameter("@GMLQ", SqlDbType.VarChar,20),
											new SqlParameter("@BJSX", SqlDbType.VarChar,20),
											new SqlParameter("@SXMZ", SqlDbType.VarChar,20)};
            parameters[0].Value = model.LPTK;
            parameters[1].Value = model.ZYSQ;
            parameters[2].Value = model.SFZDY;
            parameters[3].Value = model.levelNum;
            parameters[4].Value = model.Ver;
            parameters[5].Value = model.Updater;
            // Only the date is sent, as a yyyy-MM-dd string, so the stored UpdateTime carries no
            // time of day.
            parameters[6].Value = model.UpdateTime.ToString("yyyy-MM-dd");
            parameters[7].Value = model.Tel;
            parameters[8].Value = model.DQDM;
            parameters[9].Value = model.DQMC;
            parameters[10].Value = model.DQMCSZM;
            parameters[11].Value = model.XZQH;
            parameters[12].Value = model.JJSX;
            parameters[13].Value = model.GMLQ;
            parameters[14].Value = model.BJSX;
            parameters[15].Value = model.SXMZ;
            // Runs inside the caller's transaction; returns true when at least one row was
            // inserted.
            int rows = DataAccess.SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql.ToString(), parameters);
            return rows > 0;
        }


        /// <summary>
        /// 根据地域代码模糊查询地域
        /// </summary>
        /// <param name="dqdm">地域代码或地域名称的一部分</param>
        /// <returns></returns>
        public ObservableCollection<ModelRegionInfo> SelectAllByDQDMAndDQMC(string dqdm, string dqmc)
        {
            ObservableCollection<ModelRegionInfo> ml = new ObservableCollection<ModelRegionInfo>();
            string strSql = string.Empty;
            // "00" becomes an empty prefix so every code matches; dqdm must not be null, since
            // Equals is called on it.
            if (dqdm.Equals("00"))
            {
                dqdm = "";
            }
            // Code prefix, name containment and a level below 3 are all required, and the
            // 99A/99B/99C codes are then dropped.
            strSql = string.Format("SELECT * FROM regioninfo WHERE (DQDM LIKE '{0}%' and DQMC LIKE '%{1}%' and  levelNum < 3) ", EscapeSqlValue(dqdm), EscapeSqlValue(dqmc));
            strSql += " AND DQDM NOT LIKE '%99A' AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C' ";
            using (DbDataReader ddr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSql))
            {
                while (ddr.Read())
                {
                    ml.Add(new ModelRegionInfo(ddr));
                }
            }
            return ml;
        }
    }
}
