/*
 * Reads and writes region records in SQL Server and returns them as ModelRegionInfo objects,
 * DataTables or code/name pairs. Each method builds its SQL as text. Caller strings pass through
 * four private helpers first: SqlEscape for quoted values, SqlIdentifier for database, table and
 * column names, SqlSortOrder for asc/desc, and SqlNumber for bare numeric codes. The text then
 * runs through SqlHelper.DataBaseHelper. Region codes nest by prefix, so LIKE 'code%' selects a
 * subtree, "00" usually means no region filter, and many queries leave out codes ending in 99A,
 * 99B or 99C. The methods share no state and need no call order; global switches to tables in the
 * database named by SqlHelper.DBCodeName.
 */
#region

using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using IxvoLia.Model;
using IxvoLia.Unity;
using System.Xml.Linq;
using IxvoLia.DataAccess;

#endregion

namespace Beldevo.Year_2020_Rep.DataAccess.Region
{
    /// <summary>
    /// Implements IDALRegion without holding a connection. Almost every query goes through the
    /// static SqlHelper.DataBaseHelper; the classification tree goes through RegionHelper instead.
    /// </summary>
    public class SqlServerDALRegion : IDALRegion
    {
        /// <summary>
        /// Prefix lengths used by SelectRegionNamesStartWith to cut a code into its ancestor codes,
        /// shortest first. Any code longer than 9 characters is still cut only at these four
        /// points.
        /// </summary>
        private int[] RegionNamesLength = new int[] { 2, 4, 6, 9 };

        /// <summary>
        /// 转义字符串常量中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlEscape(string value)
        {
            // Doubling each single quote keeps the value inside its '...' literal, so "a'b"
            // becomes "a''b". A null value comes back as null, which string.Format writes as empty
            // text. A % or _ in the value is not escaped and still acts as a wildcard inside the
            // LIKE clauses built from it.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 校验数据库、表、列名称只含字母、数字、下划线、点和方括号
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private static string SqlIdentifier(string name)
        {
            // A null or empty name fails at once, so no caller can build a statement with a blank
            // table or column slot.
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Invalid object name.", "name");
            }
            foreach (char c in name)
            {
                // char.IsLetterOrDigit accepts Unicode letters and digits, not just ASCII. Dots
                // and brackets are allowed so that qualified or bracketed names such as db.dbo.t
                // or [t] pass. Spaces, quotes, dashes and semicolons all cause an
                // ArgumentException.
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.' && c != '[' && c != ']')
                {
                    throw new ArgumentException("Invalid object name: " + name, "name");
                }
            }
            // The name comes back unchanged, neither trimmed nor bracketed, so callers can call
            // this inline inside a format argument list.
            return name;
        }

        /// <summary>
        /// 校验排序方向（asc/desc）
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        private static string SqlSortOrder(string order)
        {
            // The comparison ignores case and surrounding spaces, and the trimmed text is what
            // comes back: " DESC " returns "DESC". Null becomes empty and so throws, which is why
            // the paging methods put in "asc" before calling this.
            string value = order == null ? string.Empty : order.Trim();
            if (string.Equals(value, "asc", StringComparison.OrdinalIgnoreCase) || string.Equals(value, "desc", StringComparison.OrdinalIgnoreCase))
            {
                return value;
            }
            throw new ArgumentException("Invalid sort order: " + order, "order");
        }

        /// <summary>
        /// 校验数字代码
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlNumber(string value)
        {
            // Only ASCII 0 to 9 pass. Signs, decimal points, full-width digits and inner spaces
            // all throw. The trimmed text comes back, so " 12 " yields "12", ready to be written
            // unquoted into a numeric comparison.
            string text = value == null ? string.Empty : value.Trim();
            if (text.Length == 0)
            {
                throw new ArgumentException("Invalid numeric code.", "value");
            }
            foreach (char c in text)
            {
                if (c < '0' || c > '9')
                {
                    throw new ArgumentException("Invalid numeric code: " + value, "value");
                }
            }
            return text;
        }

        /// <summary>
        /// Counts regions in RegionInfo, or in DBCodeName..RegionInfo when global. A null, empty or
        /// "00" dqdm means no prefix filter, and a negative levelnum means no level cap. Example:
        /// dqdm "11" and levelnum 2 give ...RegionInfo WHERE DQDM like '11%' AND levelNum&lt;=2.
        /// </summary>
        public int Count(string dqdm, bool global, int levelnum = -1)
        {
            string safeSql = string.Empty;
            if (global)
            {
                safeSql = "select count(1) from  " + SqlHelper.DBCodeName + "..RegionInfo";
            }
            else
            {
                safeSql = "select count(1) from  " + "RegionInfo";
            }
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                safeSql = safeSql + string.Format(" WHERE DQDM like '{0}%'", SqlEscape(dqdm));
            }
            if (levelnum >= 0)
            {
                // The FROM part holds no "WHERE", so this upper-case test only finds the prefix
                // clause added just above, and decides whether the level cap starts the clause or
                // joins it.
                if (safeSql.Contains("WHERE"))
                {
                    safeSql += string.Format(" AND levelNum<={0}", levelnum);
                }
                else
                {
                    safeSql += string.Format(" WHERE levelNum<={0}", levelnum);
                }
            }
            // A null or DBNull scalar gives 0 instead of an exception, so an empty result and an
            // unreadable count look the same to the caller.
            object result = SqlHelper.DataBaseHelper.ExecuteScalar(safeSql);
            if (result != null && result != DBNull.Value)
            {
                return Convert.ToInt32(result);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 获取导入表格数量
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="global"></param>
        /// <returns></returns>
        public int CountImport(string dqdm, bool global)
        {
            string safeSql = string.Empty;
            if (global)
            {
                // Unlike Count, this matches DQDM exactly rather than by prefix and gives "00" no
                // special meaning. A null dqdm is written as empty text, so the test becomes DQDM
                // = ''.
                safeSql = "select count(1) from  " + SqlHelper.DBCodeName + "..regionimport";
            }
            else
            {
                safeSql = "select count(1) from  regionimport";
            }
            safeSql = safeSql + string.Format(" WHERE DQDM = '{0}'", SqlEscape(dqdm));
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(safeSql);
        }
        #region 获取记录的总条数

        /// <summary>
        /// 获取记录的总条数
        /// </summary>
        /// <param name="defaultDQDM">默认的地区代码，查询下属的地区</param>
        /// <param name="dqdmOrdqmc">输入查询的DQDM或DQMC的条件值</param>
        /// <param name="firstChar"></param>
        /// <param name="global"></param>
        /// <param name="tableName"></param>
        /// <param name="levelnum"></param>
        /// <returns></returns>
        public int Count(string defaultDQDM, string dqdmOrdqmc, string firstChar, bool global, string tableName = "RegionInfo", int levelnum = -1)
        {
            string safeSql = string.Empty;
            if (global)
            {
                // tableName must pass SqlIdentifier in both branches. A name with spaces or quotes
                // throws before any SQL is sent.
                safeSql = "select count(1) from  " + SqlHelper.DBCodeName + ".." + SqlIdentifier(tableName) ;
            }
            else
            {
                safeSql = string.Format("select count(1) from {0}", SqlIdentifier(tableName));
            }
            // This clause always starts the WHERE, so every later filter joins with "and". The
            // lower-case "where" tests further down always find it and always take their "and"
            // branch.
            safeSql = safeSql + " where DQDM not like '%99A' and DQDM not like '%99B' and DQDM not like '%99C' ";
            // With no search text, the default region acts as a plain prefix. A null defaultDQDM
            // is not "00", so it reaches this branch and becomes like '%', which matches every
            // non-null code. With search text, the text is tried as a code prefix or as part of
            // the name, and a default other than "00" also fixes the leading characters.
            if (string.IsNullOrEmpty(dqdmOrdqmc) && defaultDQDM != "00")
            {
                safeSql = safeSql + string.Format(" and DQDM like '{0}%'", SqlEscape(defaultDQDM));
            }
            else if (!string.IsNullOrEmpty(dqdmOrdqmc))
            {
                safeSql = safeSql + string.Format(" and (DQDM like '{0}%' OR DQMC like '%{0}%') ", SqlEscape(dqdmOrdqmc));
                if (!string.IsNullOrEmpty(defaultDQDM) && defaultDQDM != "00")
                {
                    var dqdmLength = defaultDQDM.Length;
                    // Example: defaultDQDM "1101" gives SubString(DQDM,1,4)='1101', which keeps
                    // search hits inside that region. The effect is the same as a prefix match but
                    // written as an equality.
                    safeSql = safeSql + string.Format(" and SubString(DQDM,1,{0})='{1}'", dqdmLength, SqlEscape(defaultDQDM));
                }
            }
            if (!string.IsNullOrEmpty(firstChar))
            {
                if (!safeSql.Contains("where"))
                {
                    safeSql = safeSql + string.Format(" where DQMCSZM like '%{0}%'", SqlEscape(firstChar));
                }
                else
                {
                    safeSql = safeSql + string.Format(" and DQMCSZM like '%{0}%'", SqlEscape(firstChar));
                }
            }
            // The default of -1 turns the level cap off. Level 0 is a real cap, keeping only rows
            // with levelNum<=0.
            if (levelnum > -1)
            {
                if (!safeSql.Contains("where"))
                {
                    safeSql = safeSql + string.Format(" where levelNum<={0}", levelnum);
                }
                else
                {
                    safeSql = safeSql + string.Format(" and levelNum<={0}", levelnum);
                }
            }
            // A null or DBNull scalar becomes 0, the same as the other count.
            object result = SqlHelper.DataBaseHelper.ExecuteScalar(safeSql);
            if (result != null && result != DBNull.Value)
            {
                return Convert.ToInt32(result);
            }
            else
            {
                return 0;
            }
        }
        #endregion

        #region 查询语句的返回值集合

        /// <summary>
        /// 查询语句的返回值集合
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="global"></param>
        /// <returns></returns>
        public DataTable SelectAllDataTable(string dqdm, bool global)
        {
            string safeSql = string.Empty;
            if (global)
            {
                // The DataTable's columns carry the Chinese display aliases rather than DQDM-style
                // names, so code reading this table must use the alias names. DQMCSZM and levelNum
                // are not selected.
                safeSql = "SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,"
          + "ZYSQ AS 在用苏区,SFZDY AS 是否自定义,SQSZ AS 三区三州,SDPKX AS 深度贫困县,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话,QHSX as 气候属性 FROM  " + SqlHelper.DBCodeName + "..RegionInfo";
            }
            else
            {
                safeSql = "SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,"
          + "ZYSQ AS 在用苏区,SFZDY AS 是否自定义,SQSZ AS 三区三州,SDPKX AS 深度贫困县,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话,QHSX as 气候属性 FROM RegionInfo";
            }
            // Prefix filter only; this query keeps the 99A, 99B and 99C codes and adds no ORDER
            // BY.
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                safeSql = safeSql + string.Format(" WHERE DQDM like '{0}%'", SqlEscape(dqdm));
            }
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, safeSql);
        }

        /// <summary>
        /// 查询等
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="startlevelNumber">级别区间 开始</param>
        /// <param name="endlevelNumber">级别区间 结束</param>
        /// <returns></returns>
        public DataTable SelectAllList(string dqdm, int startlevelNumber, int endlevelNumber)
        {
            string safeSql;

            safeSql = "SELECT * FROM RegionInfo";

            // With a specific region, this returns its subtree within the level range [start, end]
            // and leaves out the 99A, 99B and 99C codes. Without one, the level range applies
            // to the whole table, and the 99x codes are not excluded.
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                safeSql = safeSql + string.Format(" WHERE DQDM like '{0}%' AND levelNum>={1} AND levelNum<={2} AND DQDM NOT LIKE '%99A' AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C'", SqlEscape(dqdm), startlevelNumber, endlevelNumber);
            }
            else
            {
                safeSql = safeSql + string.Format(" WHERE  levelNum>={0} AND levelNum<={1}", startlevelNumber, endlevelNumber);
            }


            // No ORDER BY is added, so rows come back in whatever order the server returns them.
            // The non-"00" branch also excludes the 99x codes.
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, safeSql);
        }

        /// <summary>
        /// 根据DQDM或DQMC或DQMCSZM查询
        /// </summary>
        /// <param name="strDqdmOrDqmc"></param>
        /// <param name="strDqmcFirstChar"></param>
        /// <param name="global"></param>
        /// <returns></returns>
        public DataTable SelectDataTableWithDQDMorDQMCOrFirstChar(string strDqdmOrDqmc, string strDqmcFirstChar, bool global)
        {
            string safeSql = string.Empty;
            if (global)
            {
                // The name is matched only as a prefix here, while the paged search also matches
                // it inside the name. The first-letter test is ORed; a null or empty
                // strDqmcFirstChar adds no initials test.
                safeSql = string.Format("SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,"
                + "ZYSQ AS 在用苏区,SFZDY AS 是否自定义,SQSZ AS 三区三州,SDPKX AS 深度贫困县,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话,QHSX as 气候属性 FROM  " + SqlHelper.DBCodeName + "..RegionInfo"
                + " WHERE (DQDM like '{0}%' or DQMC like '{0}%' ) {1}", SqlEscape(strDqdmOrDqmc), string.IsNullOrEmpty(strDqmcFirstChar) ? "" : string.Format("or DQMCSZM like '%{0}%' ", SqlEscape(strDqmcFirstChar)));
            }
            else
            {
                // Same text as the global branch but against the unqualified RegionInfo. Neither
                // branch treats "00" specially or excludes 99x codes, and a null or empty search
                // text becomes LIKE '%', which keeps every row with a non-null code or name.
                safeSql = string.Format("SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,"
                + "ZYSQ AS 在用苏区,SFZDY AS 是否自定义,SQSZ AS 三区三州,SDPKX AS 深度贫困县,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话,QHSX as 气候属性 FROM RegionInfo"
                + " WHERE (DQDM like '{0}%' or DQMC like '{0}%') {1}", SqlEscape(strDqdmOrDqmc), string.IsNullOrEmpty(strDqmcFirstChar) ? "" : string.Format("or DQMCSZM like '%{0}%' ", SqlEscape(strDqmcFirstChar)));
            }
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, safeSql);
        }

        /// <summary>
        /// 查询地区代码、行政区划、地区名称、地区名称首字母含strDQDMOrDQMCOrFirstChar的记录信息
        /// </summary>
        /// <param name="defaultDQDM"></param>
        /// <param name="dqdmOrdqmc"></param>
        /// <param name="dqmcFirstChar"></param>
        /// <param name="index"></param>
        /// <param name="length"></param>
        /// <param name="sortColumn"></param>
        /// <param name="order"></param>
        /// <param name="global"></param>
        /// <param name="tableName"></param>
        /// <param name="levelnum"></param>
        /// <returns></returns>
        public ObservableCollection<ModelRegionInfo> SelectDQDMOrDQMCOrFirstCharStartWith(string defaultDQDM, string dqdmOrdqmc, string dqmcFirstChar, int index, int length, string sortColumn, string order, bool global, string tableName, int levelnum = -1)
        {
            // Returns one page of regions whose code starts with, or whose name contains,
            // dqddmOrdqmc. Further filters narrow it: initials, a default-region prefix, a level
            // cap, and the 99x exclusion.
            ObservableCollection<ModelRegionInfo> collection = new ObservableCollection<ModelRegionInfo>();
            string safeSql = string.Empty;
            StringBuilder sqlwhere = new StringBuilder();
            // Defaults go in before validation, so null or empty sort settings never reach the
            // validators. Any other value must pass SqlIdentifier or SqlSortOrder, or an
            // ArgumentException is thrown before a query runs.
            if (string.IsNullOrEmpty(sortColumn))
            {
                sortColumn = "dqdm";
            }
            if (string.IsNullOrEmpty(order))
            {
                order = "asc";
            }

            if (global)
            {
                // ROW_NUMBER numbers the filtered rows 1, 2, 3 and so on in the requested sort
                // order. That num column drives the paging wrapper below and is also present in
                // every row the reader maps. A null search text yields '%' and '%%', which match
                // any non-null code or name.
                sqlwhere.AppendFormat("SELECT ROW_NUMBER() OVER(ORDER BY {3} {4}) AS num,* FROM  {1}.dbo.{2} WHERE (DQDM LIKE '{0}%' or DQMC LIKE '%{0}%') ", SqlEscape(dqdmOrdqmc), SqlHelper.DBCodeName, SqlIdentifier(tableName), SqlIdentifier(sortColumn), SqlSortOrder(order));
            }
            else
            {
                sqlwhere.AppendFormat("SELECT ROW_NUMBER() OVER(ORDER BY {2} {3}) AS num,* FROM {1} WHERE (DQDM LIKE '{0}%' or DQMC LIKE '%{0}%') ", SqlEscape(dqdmOrdqmc), SqlIdentifier(tableName), SqlIdentifier(sortColumn), SqlSortOrder(order));
            }

            // Initials are matched anywhere inside DQMCSZM and joined with "and". That is stricter
            // than SelectDataTableWithDQDMorDQMCOrFirstChar, where the same test is ORed.
            if (!string.IsNullOrEmpty(dqmcFirstChar))
            {
                sqlwhere.AppendFormat(" and DQMCSZM like '%{0}%'", SqlEscape(dqmcFirstChar));
            }

            // This is added after the first WHERE, so it narrows with AND. The filters before and
            // after it all apply together.
            sqlwhere.Append(" AND DQDM NOT LIKE '%99A' AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C' ");

            // Empty or "00" means no region restriction. Otherwise the first N characters must
            // equal the default code; for example "11" gives SubString(DQDM,1,2)='11'.
            if (!string.IsNullOrEmpty(defaultDQDM) && defaultDQDM != "00")
            {
                var dqdmLength = defaultDQDM.Length;
                sqlwhere.AppendFormat(" and SubString(DQDM,1,{0})='{1}'", dqdmLength, SqlEscape(defaultDQDM));
            }

            // The default of -1 disables the cap. levelnum 0 still filters to levelNum<=0.
            if (levelnum > -1)
            {
                sqlwhere.AppendFormat(" and levelNum<={0}", levelnum);
            }

            safeSql = sqlwhere.ToString();

            // The numbered query is wrapped in a CTE and cut to rows index+1 up to, but not
            // including, index+1+length. Example: index 40 and length 20 give num>=41 AND num<61,
            // which is rows 41 to 60. A length of 0 or less, or int.MaxValue, returns every match.
            if (length > 0 && length != int.MaxValue)
            {
                safeSql = string.Format("with dt as ({0}) SELECT * FROM dt WHERE dt.num>={1} AND dt.num<{2}", safeSql, index + 1, index + 1 + length);
            }

            // The using block closes the reader even if a ModelRegionInfo constructor throws. Each
            // row is mapped by that constructor from the reader's current record.
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, safeSql))
            {
                while (reader.Read())
                {

                    collection.Add((new ModelRegionInfo(reader)));

                }
            }

            return collection;
        }


        /// <summary>
        /// The paged listing behaves like the search above, but without text, initials or a
        /// default-region filter. Its region filter also keeps the 999999999 row.
        /// </summary>
        public ObservableCollection<ModelRegionInfo> SelectAll(string dqdm, int index, int length, string sortColumn, string order, bool global, string tableName, int levelnum = -1)
        {
            ObservableCollection<ModelRegionInfo> collection = new ObservableCollection<ModelRegionInfo>();
            string safeSql = string.Empty;
            if (string.IsNullOrEmpty(sortColumn))
            {
                // Defaults are set before SqlIdentifier and SqlSortOrder run, so only non-empty
                // caller values can make them throw.
                sortColumn = "dqdm";
            }
            if (string.IsNullOrEmpty(order))
            {
                order = "asc";
            }
            StringBuilder sqlwhere = new StringBuilder();
            if (global)
            {
                sqlwhere.AppendFormat("SELECT ROW_NUMBER() OVER(ORDER BY {2} {3}) AS num,* FROM  {0}.dbo.{1}", SqlHelper.DBCodeName, SqlIdentifier(tableName), SqlIdentifier(sortColumn), SqlSortOrder(order));
            }
            else
            {
                sqlwhere.AppendFormat("SELECT ROW_NUMBER() OVER(ORDER BY {1} {2}) AS num,* FROM  {0}", SqlIdentifier(tableName), SqlIdentifier(sortColumn), SqlSortOrder(order));
            }

            // This WHERE is always present, so the region and level conditions that follow are
            // joined with AND.
            sqlwhere.Append(" WHERE DQDM NOT LIKE '%99A' AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C' ");
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                // Example: dqdm "11" gives AND (DQDM like '11%' OR DQDM ='999999999'), so that one
                // fixed code stays in every region's listing. Empty or "00" lists the whole table.
                sqlwhere.AppendFormat(" AND (DQDM like '{0}%'  OR DQDM ='999999999')  ", SqlEscape(dqdm));
            }

            if (levelnum > -1)
            {
                sqlwhere.AppendFormat(" and levelNum<={0}", levelnum);
            }

            safeSql = sqlwhere.ToString();

            // Paging works the same way: for index 0 and length 10 the CTE keeps num 1 to 10, and
            // a length of 0 or less, or int.MaxValue, skips paging.
            if (length > 0 && length != int.MaxValue)
            {
                safeSql = string.Format("with dt as ({0}) SELECT * FROM dt WHERE dt.num>={1} AND dt.num<{2}", safeSql, index + 1, index + 1 + length);
            }
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, safeSql))
            {
                while (reader.Read())
                {

                    collection.Add((new ModelRegionInfo(reader)));

                }
            }

            return collection;
        }


        /// <summary>
        /// 获取某一地区代码的所有父地区的名称
        /// </summary>
        /// <returns></returns>
        public List<GenericKV<string, string>> SelectRegionNamesStartWith(string dqdmPex, bool global = false)
        {
            // A null or empty code returns null rather than an empty list, so callers must check
            // for null.
            if (string.IsNullOrEmpty(dqdmPex))
            {
                return null;
            }

            List<GenericKV<string, string>> kvs = new List<GenericKV<string, string>>();

            // Trimming happens before the prefix lengths are chosen, so surrounding spaces neither
            // add a level nor shift the substrings.
            dqdmPex = dqdmPex.Trim();

            //获取固定长度的DQDM [2 , 4 , 6 , 9]

            int[] regionLength = Array.FindAll(RegionNamesLength, i => i <= dqdmPex.Length);

            StringBuilder safeSql = new StringBuilder();

            // One exact-match SELECT per prefix length. Example: "110105001" keeps all four
            // lengths and queries 11, 1101, 110105 and 110105001, while "1101" queries only 11 and
            // 1101. A prefix with no row, or ending in 99A, 99B or 99C, adds nothing to the
            // result.
            for (var i = 0; i < regionLength.Length; i++)
            {
                if (global)
                {
                    safeSql.AppendFormat("SELECT DQDM,DQMC FROM " + SqlHelper.DBCodeName + "..regioninfo WHERE dqdm='{0}' AND DQDM NOT LIKE '%99A' AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C' UNION ALL ", SqlEscape(dqdmPex.Substring(0, regionLength[i])));
                }
                else
                {
                    safeSql.AppendFormat("SELECT DQDM,DQMC FROM regioninfo WHERE dqdm='{0}' AND DQDM NOT LIKE '%99A' AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C' UNION ALL ", SqlEscape(dqdmPex.Substring(0, regionLength[i])));
                }
            }
            // The builder is empty only when the trimmed code is shorter than 2 characters, and
            // that case also returns null. Otherwise 10 characters are cut, the length of the
            // final "UNION ALL " with its trailing space, which leaves the statement ending just
            // after the last condition.
            if (safeSql.Length > 0)
            {
                //去掉尾端的 UNION ALL
                safeSql.Length -= 10;
            }
            else
            {
                return null;
            }

            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, safeSql.ToString()))
            {
                while (reader.Read())
                {
                    // Column 0 is the code and column 1 the name. They become the key and value of
                    // each pair, so the list holds the region's ancestors with their names.
                    kvs.Add(new GenericKV<string, string>(reader.GetString(0), reader.GetString(1)));
                }
            }

            return kvs;
        }


        /// <summary>
        /// 查询地区信息
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="global"></param>
        /// <param name="tablename"></param>
        /// <param name="datasetName"></param>
        /// <returns></returns>
        public ModelRegionInfo Select(string dqdm, bool global = false, string tablename = "regioninfo", string datasetName = "")
        {
            // Returns the first matching row, or null when none matches.
            ModelRegionInfo model = null;

            string safeSql = string.Empty;
            // Three table shapes are possible. With no datasetName, global reads
            // DBCodeName.dbo.tablename and local reads the bare tablename. With a datasetName, the
            // query reads datasetName.dbo.tablename and drops the 99x exclusion, so a 99A code is
            // found only through that form.
            if (string.IsNullOrEmpty(datasetName))
            {
                if (global)
                {
                    safeSql = string.Format("SELECT * FROM " + SqlHelper.DBCodeName + ".dbo." + SqlIdentifier(tablename) + " WHERE DQDM='{0}' AND DQDM NOT LIKE '%99A' AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C'", SqlEscape(dqdm));
                }
                else
                {
                    safeSql = string.Format("SELECT * FROM {1} WHERE DQDM='{0}' AND DQDM NOT LIKE '%99A' AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C'", SqlEscape(dqdm), SqlIdentifier(tablename));
                }
            }
            else
            {
                // Both identifiers go through SqlIdentifier, so a database or table name with
                // spaces throws before the query runs.
                safeSql = string.Format("SELECT * FROM {1}.dbo.{2} WHERE DQDM='{0}' ", SqlEscape(dqdm), SqlIdentifier(datasetName), SqlIdentifier(tablename));
            }
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, safeSql))
            {
                if (reader.Read())
                {
                    model = new ModelRegionInfo(reader);
                }
            }
            return model;
        }

        /// <summary>
        /// 导入表格中查询地区信息
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="global"></param>
        /// <param name="tablename"></param>
        /// <param name="datasetName"></param>
        /// <returns></returns>
        public ModelRegionInfo RegionImportSelect(string dqdm, bool global = false, string tablename = "regionimport", string datasetName = "")
        {
            // Mirrors Select for the import table, but no branch excludes 99x codes, so any stored
            // code can be read back.
            ModelRegionInfo model = null;

            string safeSql = string.Empty;
            if (string.IsNullOrEmpty(datasetName))
            {
                if (global)
                {
                    safeSql = string.Format("SELECT * FROM " + SqlHelper.DBCodeName + ".dbo." + SqlIdentifier(tablename) + " WHERE DQDM='{0}' ", SqlEscape(dqdm));
                }
                else
                {
                    safeSql = string.Format("SELECT * FROM {1} WHERE DQDM='{0}' ", SqlEscape(dqdm), SqlIdentifier(tablename));
                }
            }
            else
            {
                safeSql = string.Format("SELECT * FROM {1}.dbo.{2} WHERE DQDM='{0}' ", SqlEscape(dqdm), SqlIdentifier(datasetName), SqlIdentifier(tablename));
            }
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, safeSql))
            {
                if (reader.Read())
                {
                    model = new ModelRegionInfo(reader);
                }
            }
            return model;
        }
        public List<ModelRegionInfo> SelectAllByDQDM(string dqdm)
        {
            List<ModelRegionInfo> list = new List<ModelRegionInfo>();
            // dqdm must not be null, because its Length is read. "00", or any code of one
            // character, keeps the whole table apart from the 999999999 row.
            string safeSql = "select * from regioninfo WHERE  DQDM <>'999999999'  ";
            if (dqdm != "00" && dqdm.Length > 1)
            {
                safeSql = safeSql + string.Format(" AND DQDM LIKE '{0}%'   ", SqlEscape(dqdm));
            }

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, safeSql);

            // No rows gives an empty list rather than null. Rows are mapped by
            // ModelRegionInfo.DataTableToList instead of the reader constructor.
            if (dt == null || dt.Rows.Count == 0)
            {
                return list;
            }

            list = ModelRegionInfo.DataTableToList(dt);
            return list;
        }

        /// <summary>
        /// 查询飞统计地区的list
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public List<ModelRegionInfo> SelectAllFeiTongJiByDQDM(string dqdm)
        {
            List<ModelRegionInfo> list = new List<ModelRegionInfo>();
            // Same shape as SelectAllByDQDM but over regionfeitongji. The prefix is cut to the
            // first two characters, so "110105" matches every code starting with 11.
            string safeSql = "select * from regionfeitongji  WHERE  DQDM <>'999999999'  ";
            if (dqdm != "00" && dqdm.Length > 1)
            {
                safeSql = safeSql + string.Format(" AND DQDM LIKE '{0}%'   ", SqlEscape(dqdm.Substring(0, 2)));
            }

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, safeSql);

            if (dt == null || dt.Rows.Count == 0)
            {
                return list;
            }

            list = ModelRegionInfo.DataTableToList(dt);
            return list;
        }


        /// <summary>
        ///获取子地区的父地区（包含自身）的代码、名称、所处级别
        /// </summary>
        /// <returns></returns>
        public DataTable GetChildFatherDqdmAndLevel(string dqdm, bool global = false)
        {
            // Despite the summary, this returns the prefix subtree (the code itself and the codes
            // under it), ordered by code. A null, blank, whitespace-only or "00" code returns the
            // whole table, and 99x codes are kept.
            string safeSql = string.Empty;
            if (global)
            {
                safeSql = "select DQDM, DQMC, levelNum from " + SqlHelper.DBCodeName + "..regioninfo";
            }
            else
            {
                safeSql = "select DQDM, DQMC, levelNum from " + "regioninfo";
            }
            if (dqdm != null && dqdm != string.Empty && dqdm.Trim().Length > 0 && dqdm != "00")
            {
                safeSql = safeSql + string.Format(" where DQDM like '{0}%'", SqlEscape(dqdm));
            }

            safeSql = safeSql + " order by dqdm";


            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, safeSql);
        }

        /// <summary>
        /// 查询地区包含了父地区的值
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="guoluLevel"></param>
        /// <returns></returns>
        public DataTable GetDqdmAndLevelByDQDM(string dqdm, string guoluLevel)
        {
            // Without guoluLevel widening, this is the plain prefix subtree ordered by code.
            // guoluLevel "1" or "0" adds an OR on a zero-padded pattern for some code lengths. Any
            // other guoluLevel value, or any other code length, keeps the plain prefix.
            string safeSql = "select DQDM, DQMC, levelNum from " + "regioninfo";
            if (dqdm != null && dqdm != string.Empty && dqdm.Trim().Length > 0 && dqdm != "00")
            {
                safeSql = safeSql + string.Format(" where DQDM like '{0}%'", SqlEscape(dqdm));
                if (guoluLevel == "1")
                {
                    if (dqdm.Length == 4)
                    {
                        // AND binds before OR here, so a row is kept if it is in the prefix with
                        // levelNum=1, or if its code starts with the four characters followed by
                        // 00000. Example: "1101" gives ... '1101%' AND levelNum=1 OR DQDM LIKE
                        // '110100000%'.
                        safeSql = safeSql + string.Format(" AND levelNum=1 OR DQDM LIKE '{0}00000%' ", SqlEscape(dqdm));
                    }
                    else if (dqdm.Length == 2)
                    {
                        // For a two-character code, each _ matches exactly one character. So "11"
                        // adds codes shaped 11??00000, in addition to prefix rows at level 1 or
                        // below.
                        safeSql = safeSql + string.Format(" AND levelNum<=1 OR DQDM LIKE '{0}__00000%' ", SqlEscape(dqdm));
                    }
                }
                else if (guoluLevel == "0")
                {
                    // Applies to any code length. The prefix rows must have levelNum 0, or the
                    // code must be the code followed by seven zeros; for example "11" gives
                    // '110000000%'.
                    safeSql = safeSql + string.Format(" AND levelNum = 0 OR DQDM like '{0}0000000%'", SqlEscape(dqdm));
                }

            }
            else if (dqdm == "00")
            {
                // For "00" there is no prefix. The patterns keep rows at or below the level, plus
                // codes whose characters after the first four, or after the first two, are zeros.
                if (guoluLevel == "1")
                {
                    safeSql = safeSql + string.Format(" where levelNum <= 1 OR DQDM like '____00000%'");
                }
                else if (guoluLevel == "0")
                {
                    safeSql = safeSql + string.Format(" where levelNum <= 0 OR DQDM like '__0000000%'");
                }
            }

            safeSql = safeSql + " order by DQDM";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, safeSql);
        }

        /// <summary>
        /// 获取所有的学校的子父关系
        /// </summary>
        /// <returns></returns>
        public DataTable GetChildFatherDwdm(string dqdm, List<string> XxdmsXzhz = null, List<string> XxlbdmsXzhz = null, List<string> LsgxdmsXZHZ = null, List<string> CxfldmsXZHZ = null)
        {
            // The 1=1 lets every optional filter start with "and". Each list is ORed inside its
            // own parentheses, and the lists are ANDed with each other and with the exact region
            // match.
            string safeSql = "select DQDM,XXDM,XXMC,LSGXDM,XXLBDM,CXFLDM from schoolinfo where 1=1";
            // Filters schools by an exact region code and not by prefix. The lists that follow are
            // appended with "and".
            if (dqdm != null && dqdm != string.Empty && dqdm.Trim().Length > 0 && dqdm != "00")
            {
                safeSql = safeSql + string.Format(" and DQDM='{0}'", SqlEscape(dqdm));
            }

            if (LsgxdmsXZHZ != null && LsgxdmsXZHZ.Count > 0)
            {
                List<string> lsgxofSql = new List<string>();
                for (int i = 0; i < LsgxdmsXZHZ.Count; i++)
                {
                    // Numeric codes go in unquoted after SqlNumber. One blank or non-digit entry
                    // throws ArgumentException before any SQL runs. Example: ["1","2"] gives and (
                    // (LSGXDM=1 ) or  (LSGXDM=2 )).
                    lsgxofSql.Add(string.Format(" (LSGXDM={0} )", SqlNumber(LsgxdmsXZHZ[i])));
                }
                safeSql = safeSql + string.Format("  and ({0})", string.Join(" or ", lsgxofSql));
            }
            if (XxlbdmsXzhz != null && XxlbdmsXzhz.Count > 0)
            {
                List<string> lsgxofSql = new List<string>();
                for (int i = 0; i < XxlbdmsXzhz.Count; i++)
                {
                    lsgxofSql.Add(string.Format(" XXLBDM={0} ", SqlNumber(XxlbdmsXzhz[i])));
                }
                safeSql = safeSql + string.Format("  and ({0})", string.Join(" or ", lsgxofSql));
            }
            if (XxdmsXzhz != null && XxdmsXzhz.Count > 0)
            {
                List<string> lsgxofSql = new List<string>();
                for (int i = 0; i < XxdmsXzhz.Count; i++)
                {
                    // XXDM values are written as quoted strings, unlike the numeric code lists, so
                    // school codes with letters or leading zeros match as text.
                    lsgxofSql.Add(string.Format(" XXDM='{0}' ", SqlEscape(XxdmsXzhz[i])));
                }
                safeSql = safeSql + string.Format("  and ({0})", string.Join(" or ", lsgxofSql));
            }
            if (CxfldmsXZHZ != null && CxfldmsXZHZ.Count > 0)
            {
                List<string> lsgxofSql = new List<string>();
                for (int i = 0; i < CxfldmsXZHZ.Count; i++)
                {
                    lsgxofSql.Add(string.Format(" (CXFLDM={0} )", SqlNumber(CxfldmsXZHZ[i])));
                }
                safeSql = safeSql + string.Format("  and ({0})", string.Join(" or ", lsgxofSql));
            }
            // Ordering by region code groups each region's schools together in the returned table.
            safeSql = safeSql + " order by dqdm";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, safeSql);
        }


        /// <summary>
        /// 获取地区所属级别
        /// </summary>
        /// <returns></returns>
        public int GetLevelNum(string dqdm, bool global = false)
        {
            // The return codes are -2 for a null or blank code, -1 for "00" with no query, and
            // otherwise the stored level. -2 comes back again when the lookup finds no row or more
            // than one row.
            if (dqdm == null || dqdm == string.Empty || dqdm.Trim().Length == 0)
            {
                return -2;
            }
            else if (dqdm == "00")
            {
                return -1;
            }

            int levelnum = -2;

            string safeSql = string.Empty;
            if (global)
            {
                // The code must match exactly, so a parent code and its children never match each
                // other here.
                safeSql = string.Format("select levelNum from " + SqlHelper.DBCodeName + "..regioninfo where dqdm='{0}'", SqlEscape(dqdm));
            }
            else
            {
                safeSql = string.Format("select levelNum from " + "regioninfo where dqdm='{0}'", SqlEscape(dqdm));
            }

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, safeSql);

            if (dt != null && dt.Rows.Count == 1)
            {
                // The value is parsed from its text form, so a stored tinyint such as 3 comes back
                // as 3.
                levelnum = int.Parse(dt.Rows[0]["levelNum"].ToString());
            }

            return levelnum;
        }


        /// <summary>
        /// 获取指定地区代码的地区名称
        /// </summary>
        /// <returns></returns>
        public string SelectDQMC(string dqdm, string tableName = "RegionInfo")
        {
            string name = string.Empty;

            // TOP 1 returns one name even if the code is stored more than once. tableName must
            // pass SqlIdentifier, and there is no global form.
            string safeSql = string.Format("select TOP 1 DQMC from  {1} where DQDM='{0}' ", SqlEscape(dqdm), SqlIdentifier(tableName));
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, safeSql);
            // Three outcomes: null when no table comes back, an empty string when the code has no
            // row, and the name otherwise.
            if (dt == null)
            {
                return null;
            }
            if (dt.Rows.Count > 0)
            {
                name = dt.Rows[0]["DQMC"].ToString();
            }
            return name;
        }
        /// <summary>
        /// 根据汉字（地区名称）获取地区代码 ,如果根据汉字找不到值,采用上级地区查询
        /// </summary>
        /// <param name="dqmc"></param>
        /// <param name="ShiJidqdm"></param>
        /// <param name="strdqdm"></param>
        /// <returns></returns>
        public string SelectDQDM(string dqmc, string ShiJidqdm, string strdqdm)
        {
            string dqdm = string.Empty;

            // dqmc must not be null, because Trim is called on it. Only surrounding spaces are
            // removed before the exact name match.
            dqmc = dqmc.Trim();
            string safeSql = string.Empty;
            if (strdqdm == "00")
            {
                safeSql = string.Format("select DQDM from RegionInfo where DQMC='{0}'", SqlEscape(dqmc));
            }
            else
            {
                // When strdqdm is not "00", only names inside that prefix are searched. A null
                // strdqdm becomes LIKE '%'.
                safeSql = string.Format("select DQDM from RegionInfo where DQMC='{0}' and DQDM LIKE '{1}%'", SqlEscape(dqmc), SqlEscape(strdqdm));
            }
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, safeSql);
            bool bfind = false;
            if (dt != null)
            {
                // A single match is taken directly. Zero matches also fall into the branch below,
                // where no row can match, so the result is an empty string.
                if (dt.Rows.Count == 1)
                {
                    dqdm = dt.Rows[0]["DQDM"].ToString();
                }
                else
                {
                    // Several regions share the name, so the parent code breaks the tie. The first
                    // row whose code starts with ShiJidqdm wins. If none does, the first row
                    // starting with its first two characters wins. Example: two rows 110105 and
                    // 120105 with ShiJidqdm "1101" return 110105.
                    if (ShiJidqdm != null && ShiJidqdm != string.Empty && ShiJidqdm.Trim().Length > 0)
                    {
                        for (int index = 0; index < dt.Rows.Count; index++)
                        {
                            if (dt.Rows[index]["DQDM"].ToString().StartsWith(ShiJidqdm))
                            {
                                bfind = true;
                                dqdm = dt.Rows[index]["DQDM"].ToString();
                                break;
                            }
                        }
                        if (!bfind)
                        {
                            for (int index = 0; index < dt.Rows.Count; index++)
                            {
                                if (dt.Rows[index]["DQDM"].ToString().StartsWith(ShiJidqdm.Substring(0, 2)))
                                {
                                    bfind = true;
                                    dqdm = dt.Rows[index]["DQDM"].ToString();
                                    break;
                                }
                            }
                        }

                    }
                    else
                    {
                        // Without a parent code to break the tie, several matching names give an
                        // empty string instead of an arbitrary code.
                        return string.Empty;
                    }
                }
            }
            return dqdm;
        }

        public void CopyInto(string TargetDBName, string dqdm, string regionTableName = "regioninfo")
        {
            string safeSql = string.Empty;


            // An empty code or one starting with "00" copies the whole table from DBCodeName into
            // the target database. The column list is spelled out in both branches, so the target
            // table must have exactly these named columns.
            if (string.IsNullOrEmpty(dqdm) || (!string.IsNullOrEmpty(dqdm) && dqdm.StartsWith("00")))      //表示复制整个区域的数据
            {
                safeSql = string.Format("insert into {0}.dbo.{2} " +
                                                          "([DQDM] " +
                                                          ",[DQMC] " +
                                                          ",[DQMCSZM] " +
                                                          ",[XZQH] " +
                                                          ",[JJSX] " +
                                                          ",[GMLQ] " +
                                                          ",[BJSX] " +
                                                          ",[SXMZ] " +
                                                          ",[LPTK] " +
                                                          ",[ZYSQ] " +
                                                          ",[SFZDY] " +
                                                          ",[levelNum] " +
                                                          ",[Ver] " +
                                                          ",[Updater] " +
                                                          ",[UpdateTime] " +
                                                          ",[Tel],[EDUC],[PROV],[CITY],[COUN]" +
                                                          " ,[SQSZ] " +
                                                          " ,[SDPKX] " +
                                                          " ,[DQHB]" +
                                                          ",[QHSX]" +
                                                          ")" +
                                                          " select [DQDM] " +
                                                          ",[DQMC] " +
                                                          ",[DQMCSZM] " +
                                                          ",[XZQH] " +
                                                          ",[JJSX] " +
                                                          ",[GMLQ] " +
                                                          ",[BJSX] " +
                                                          ",[SXMZ] " +
                                                          ",[LPTK] " +
                                                          ",[ZYSQ] " +
                                                          ",[SFZDY] " +
                                                          ",[levelNum] " +
                                                          ",[Ver] " +
                                                          ",[Updater] " +
                                                          ",[UpdateTime] " +
                                                          ",[Tel],[EDUC],[PROV],[CITY],[COUN] " +
                                                          " ,[SQSZ] " +
                                                          " ,[SDPKX] " +
                                                          " ,[DQHB]" +
                                                          ",[QHSX]" +
                                                          " from {1}.dbo.{2} ", SqlIdentifier(TargetDBName), SqlHelper.DBCodeName, SqlIdentifier(regionTableName));
            }
            else
            {
                // Only the first two characters are kept, so "110105" copies every code starting
                // with 11 plus the 999999999 row. A code of one character stays as it is.
                if (dqdm.Length > 2)
                {
                    dqdm = dqdm.Substring(0, 2);
                }
                safeSql = string.Format("insert into {0}.dbo.{3} ([DQDM] " +
                                                                   ",[DQMC] " +
                                                                   ",[DQMCSZM] " +
                                                                   ",[XZQH] " +
                                                                   ",[JJSX] " +
                                                                   ",[GMLQ] " +
                                                                   ",[BJSX] " +
                                                                   ",[SXMZ] " +
                                                                   ",[LPTK] " +
                                                                   ",[ZYSQ] " +
                                                                   ",[SFZDY] " +
                                                                   ",[levelNum] " +
                                                                   ",[Ver] " +
                                                                   ",[Updater] " +
                                                                   ",[UpdateTime] " +
                                                                   ",[Tel],[EDUC],[PROV],[CITY],[COUN] " +
                                                                   " ,[SQSZ] " +
                                                                   " ,[SDPKX] " +
                                                                   " ,[DQHB]" +
                                                                 ",[QHSX]" +
                                                          ")" +
                                                                   " select [DQDM] " +
                                                                   ",[DQMC] " +
                                                                   ",[DQMCSZM] " +
                                                                   ",[XZQH] " +
                                                                   ",[JJSX] " +
                                                                   ",[GMLQ] " +
                                                                   ",[BJSX] " +
                                                                   ",[SXMZ] " +
                                                                   ",[LPTK] " +
                                                                   ",[ZYSQ] " +
                                                                   ",[SFZDY] " +
                                                                   ",[levelNum] " +
                                                                   ",[Ver] " +
                                                                   ",[Updater] " +
                                                                   ",[UpdateTime] " +
                                                                   ",[Tel],[EDUC],[PROV],[CITY],[COUN] " +
                                                                   " ,[SQSZ] " +
                                                                   " ,[SDPKX] " +
                                                                   " ,[DQHB]" +
                                                                  ",[QHSX]" +
                                                                   " from {1}.dbo.{3} where dqdm like '{2}%' or dqdm='999999999'", SqlIdentifier(TargetDBName), SqlHelper.DBCodeName, SqlEscape(dqdm), SqlIdentifier(regionTableName));


            }
            // The INSERT adds rows without first deleting anything in the target.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(safeSql);
        }

        public void CopyInto(string TargetDBName, string dqdm, string regionTableName, int index)
        {
            string safeSql = string.Empty;

            string orSql = string.Empty;
            // dqdm must not be null. For codes longer than two characters, every two-character
            // prefix is also copied, along with "00". Example: "110105" adds OR dqdm='00' OR
            // dqdm='11' OR dqdm='1101' OR dqdm='110105'. An odd length such as 7 still stops after
            // three prefixes, because 7/2 is 3.
            if (dqdm.Length > 2)
            {
                orSql += " OR dqdm='00' ";
                for (int i = 0; i < dqdm.Length / 2; i++)
                {
                    orSql += string.Format(" OR dqdm='{0}'", SqlEscape(dqdm.Substring(0, (i + 1) * 2)));
                }
            }
            // SELECT * into an unlisted column set relies on source and target tables having the
            // same columns in the same order.
            safeSql = string.Format("insert into {0}.dbo.{3} select * from {1}.dbo.{3} where dqdm like '{2}%' or dqdm='999999999'",
                SqlIdentifier(TargetDBName), SqlHelper.DBCodeName, SqlEscape(dqdm), SqlIdentifier(regionTableName));

            // The extra ORs come last, so each one stands on its own beside the prefix match and
            // the 999999999 match.
            safeSql += orSql;
            SqlHelper.DataBaseHelper.ExecuteNonQuery(safeSql);
        }



        /// <summary>
        /// 查询指定地区下指定级别的地区
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="levelnum"></param>
        /// <returns></returns>
        public ObservableCollection<ModelRegionInfo> SelectEqual(string dqdm, int levelnum)
        {
            ObservableCollection<ModelRegionInfo> collection = new ObservableCollection<ModelRegionInfo>();
            // "00" gets no special handling here, so it matches only codes that begin with 00. Use
            // SelectByDQDM for a table-wide listing at one level.
            string safeSql = string.Format(@"SELECT * FROM RegionInfo WHERE DQDM LIKE '{0}%' AND levelNum={1} AND DQDM NOT LIKE '%99B' 
                AND DQDM NOT LIKE '%99C' AND DQDM NOT LIKE '%99A' ORDER BY DQDM", SqlEscape(dqdm), levelnum);
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, safeSql))
            {
                while (reader.Read())
                {
                    collection.Add(new ModelRegionInfo(reader));
                }
            }

            return collection;
        }

        /// <summary>
        /// 查询指定地区下不高于指定级别的地区代码和级别
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="levelnum"></param>
        /// <returns></returns>
        public DataTable SelectBydqdmlevel(string dqdm, int levelnum)
        {
            string safeSql = null;
            // "00" drops the prefix filter. Neither branch excludes 99x codes, and only code and
            // level come back.
            if (dqdm == "00")
            {
                safeSql = string.Format("SELECT dqdm,levelnum FROM RegionInfo WHERE levelNum<={0} order by dqdm", levelnum);
            }
            else
            {
                safeSql = string.Format("SELECT dqdm,levelnum FROM RegionInfo WHERE DQDM LIKE '{0}%' and levelNum<={1} order by dqdm", SqlEscape(dqdm), levelnum);
            }
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, safeSql);
        }

        public DataTable SelectDQBS(string dqdm)
        {
            if (string.IsNullOrEmpty(dqdm))
            {
                return null;
            }

            string orSql = string.Empty;

            // GetLevelNum runs an extra query, except for "00", which is answered as -1 without
            // one.
            int levelnum = GetLevelNum(dqdm);

            // A level of -2 (unknown or duplicate code), or any level not listed here, returns null
            // as an empty code does.
            switch (levelnum)
            {
                case -1:
                    orSql = " levelnum=-1 ";
                    break;
                // Every kept case includes rows with levelnum=-1, so the top-level classification
                // always comes back alongside the region's own rows.
                case 0:
                    orSql = string.Format(" dqdm='{0}' or levelnum=-1 ", SqlEscape(dqdm));
                    break;
                // Level 1 adds the two-character parent. Example: "1101" selects rows for 1101 and
                // 11.
                case 1:
                    orSql = string.Format(" dqdm='{0}' or dqdm='{1}' or levelnum=-1 ", SqlEscape(dqdm), SqlEscape(dqdm.Substring(0, 2)));
                    break;
                case 2:
                case 3:
                    // A code ending in seven zeros adds only its two-character parent. Otherwise
                    // the four- and two-character parents are both added; for example "110105"
                    // selects 110105, 1101 and 11. The code must be at least four characters long
                    // for the second form.
                    if (dqdm.Trim().EndsWith("0000000"))
                    {
                        orSql = string.Format(" dqdm='{0}' or dqdm='{1}' or levelnum=-1 ", SqlEscape(dqdm), SqlEscape(dqdm.Substring(0, 2)));
                    }
                    else
                    {
                        orSql = string.Format(" dqdm='{0}' or dqdm='{1}' or dqdm='{2}' or levelnum=-1 ", SqlEscape(dqdm), SqlEscape(dqdm.Substring(0, 4)), SqlEscape(dqdm.Substring(0, 2)));
                    }

                    break;
                default:
                    return null;
            }

            string safeSql = string.Format(@"select levelnum,CLASSIFICATION from regionclassificationinfo where {0} ", orSql);

            // Uses the GetDataTable overload without a CommandType, which the other methods here
            // pass explicitly.
            return SqlHelper.DataBaseHelper.GetDataTable(safeSql);

        }


        /// <summary>
        /// 查询所有节点
        /// </summary>
        /// <returns></returns>
        public XElement SelectAllRegionclassificationinfo()
        {

            // The whole classification table is handed to RegionHelper.GetElement by name. No
            // region or level filter is applied here.
            string tablename = "regionclassificationinfo";

            return RegionHelper.GetElement(tablename);
        }

        /// <summary>
        /// 获取级别一下所有地区  列出有key
        /// </summary>
        /// <returns></returns>
        public DataTable SelectByDQDM(string dqdm, int levelNum)
        {
            string safeSql = "";

            // "00" lists every region at exactly levelNum across the table. Any other code limits
            // the list to its prefix subtree. Both branches leave out 99x codes and sort by code.
            if (dqdm == "00")
            {
                safeSql = string.Format("select DQDM, DQMC, levelNum from regioninfo  Where levelNum={0} AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C' AND DQDM NOT LIKE '%99A' ORDER BY DQDM", levelNum);
            }
            else
            {
                safeSql = string.Format(" select DQDM, DQMC, levelNum from regioninfo  Where DQDM LIKE '{0}%' and levelNum ={1} AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C' AND DQDM NOT LIKE '%99A' ORDER BY DQDM", SqlEscape(dqdm), levelNum);
            }

            return SqlHelper.DataBaseHelper.GetDataTable(safeSql);
        }
        /// <summary>
        ///获取子地区的父地区（包含自身）的代码、名称、所处级别
        /// </summary>
        /// <returns></returns>
        public DataTable SelectDQDMAnd99A(string dqdm, bool global = false)
        {
            string safeSql = string.Empty;
            if (global)
            {
                safeSql = "select DQDM, DQMC, levelNum from " + SqlHelper.DBCodeName + "..regioninfo";
            }
            else
            {
                safeSql = "select DQDM, DQMC, levelNum from " + "regioninfo";
            }
            if (dqdm != null && dqdm != string.Empty && dqdm.Trim().Length > 0 && dqdm != "00")
            {
                // Beyond the prefix subtree, codes made of the first six characters of dqdm
                // followed by 99 are also kept. Example: "110105001" also keeps '11010599%'. For a
                // code shorter than six characters SUBSTRING returns the whole code, so "1101"
                // adds '110199%'.
                safeSql = safeSql + string.Format(" where DQDM like '{0}%' OR DQDM LIKE SUBSTRING('{0}', 1, 6) + '99%'", SqlEscape(dqdm));
            }

            safeSql = safeSql + " order by dqdm";


            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, safeSql);
        }

        /// <summary>
        ///导入地区
        /// </summary>
        /// <returns></returns>
        public bool Insert(DbTransaction trans, ModelRegionInfo model, string datatableName, string datasetName = "")
        {
            // A database name gets its dot here, so the target is either name.dbo.table or plain
            // dbo.table when no database is given.
            if (!string.IsNullOrEmpty(datasetName))
            {
                datasetName = SqlIdentifier(datasetName) + ".";
            }
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("insert into {0}dbo.{1} (", datasetName, SqlIdentifier(datatableName));
            strSql.Append("LPTK,ZYSQ,SFZDY,levelNum,Ver,Updater,UpdateTime,Tel,DQDM,DQMC,DQMCSZM,XZQH,JJSX,GMLQ,BJSX,SXMZ,SQSZ,SDPKX,DQHB,QHSX");
            strSql.Append(") values (");
            strSql.Append("@LPTK,@ZYSQ,@SFZDY,@levelNum,@Ver,@Updater,@UpdateTime,@Tel,@DQDM,@DQMC,@DQMCSZM,@XZQH,@JJSX,@GMLQ,@BJSX,@SXMZ,@SQSZ,@SDPKX,@DQHB,@QHSX");
            strSql.Append(") ");

            // Values are bound as parameters, not escaped text. The array order must match both
            // the column list and the @name list above, because values are set by index below.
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
					new SqlParameter("@SXMZ", SqlDbType.VarChar,20),
					new SqlParameter("@SQSZ", SqlDbType.VarChar,20),
                    new SqlParameter("@SDPKX", SqlDbType.VarChar,100),
                    new SqlParameter("@DQHB", SqlDbType.VarChar,100),
                    new SqlParameter("@QHSX", SqlDbType.VarChar,20)};
            parameters[0].Value = model.LPTK;
            parameters[1].Value = model.ZYSQ;
            parameters[2].Value = model.SFZDY;
            parameters[3].Value = model.levelNum;
            parameters[4].Value = model.Ver;
            parameters[5].Value = model.Updater;
            // UpdateTime is sent as "yyyy-MM-dd" text, so the time of day is dropped and the
            // stored DateTime falls at midnight.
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
            parameters[16].Value = model.SQSZ;
            parameters[17].Value = model.SDPKX;
            parameters[18].Value = model.DQHB;
            parameters[19].Value = model.QHSX;
            // The insert runs inside the caller's transaction, and true means at least one row was
            // written. Committing or rolling back is up to the caller.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// 查询指定地区指定名字的地区
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="dqmc"></param>
        /// <returns></returns>
        public ObservableCollection<ModelRegionInfo> SelectAllByDQDMAndDQMC(string dqdm, string dqmc)
        {
            ObservableCollection<ModelRegionInfo> collection = new ObservableCollection<ModelRegionInfo>();
            string safeSql = string.Empty;
            // dqdm must not be null. "00" becomes an empty prefix, so LIKE '%' matches every code.
            if (dqdm.Equals("00"))
            {
                dqdm = "";
            }
            // The name is matched anywhere in DQMC, and only levels below 3 are kept. An empty
            // dqmc matches every name.
            safeSql = string.Format("SELECT * FROM regioninfo WHERE (DQDM LIKE '{0}%' and DQMC LIKE '%{1}%' and  levelNum < 3) "
                , SqlEscape(dqdm), SqlEscape(dqmc));
            safeSql += " AND DQDM NOT LIKE '%99A' AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C' ";
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, safeSql))
            {
                while (reader.Read())
                {

                    collection.Add((new ModelRegionInfo(reader)));
                }
            }

            return collection;
        }

        public List<ModelRegionInfo> GetValidDQDM(string dqdm, string jtableType)
        {
            List<ModelRegionInfo> list = new List<ModelRegionInfo>();
            string sql = string.Empty;
            // An empty code is treated as "00", which GetLevelNum answers with -1 and which
            // selects the table-wide queries below.
            if (string.IsNullOrEmpty(dqdm))
            {
                dqdm = "00";
            }

            // An unknown code gives -2. For j1 and j2, -2 falls into the prefix branch, and for
            // the other types it also passes their level tests.
            int levelNum = this.GetLevelNum(dqdm);
            switch (jtableType)
            {
                case "j1":
                    if (levelNum == -1)
                    {
                        // Returns level-2 regions that have at least one state row with DWOption
                        // 0, State other than 3 and a school category starting with 1. The state
                        // row's code must begin with the region's code. DISTINCT removes the
                        // repeats that several matching state rows would cause.
                        sql = "SELECT DISTINCT r.* FROM regioninfo r,(SELECT js.DQDM FROM jtable_data_state js JOIN schoolinfo s ON js.dwdm=s.xxdm WHERE js.DWOption=0 AND js.State<>3 AND s.XXLBDM LIKE '1%') t WHERE r.levelNum=2 AND LEFT(t.DQDM,LEN(r.DQDM))=r.DQDM;";
                    }
                    else
                    {
                        if (levelNum > 2)
                        {
                            // Below level 2, only the region itself is returned, and only if such
                            // a state row has exactly its code.
                            sql = string.Format("SELECT DISTINCT r.* FROM regioninfo r,(SELECT js.DQDM FROM jtable_data_state js JOIN schoolinfo s ON js.dwdm=s.xxdm WHERE js.DWOption=0 AND js.State<>3 AND s.XXLBDM LIKE '1%') t WHERE r.DQDM='{0}' AND t.DQDM='{0}';", SqlEscape(dqdm));
                        }
                        else
                        {
                            sql = string.Format("SELECT DISTINCT r.* FROM regioninfo r,(SELECT js.DQDM FROM jtable_data_state js JOIN schoolinfo s ON js.dwdm=s.xxdm WHERE js.DWOption=0 AND js.State<>3 AND s.XXLBDM LIKE '1%') t WHERE r.levelNum=2 and r.DQDM LIKE '{0}%' AND LEFT(t.DQDM,LEN(r.DQDM))=r.DQDM;", SqlEscape(dqdm));
                        }
                    }
                    break;
                case "j2":
                    if (levelNum == -1)
                    {
                        sql = "SELECT DISTINCT r.* FROM regioninfo r,(SELECT js.DQDM FROM jtable_data_state js JOIN schoolinfo s ON js.dwdm=s.xxdm WHERE js.DWOption=0 AND js.State<>3 AND s.XXLBDM not LIKE '1%') t WHERE r.levelNum=2 AND LEFT(t.DQDM,LEN(r.DQDM))=r.DQDM;";
                    }
                    else
                    {
                        if (levelNum > 2)
                        {
                            // j2 uses the same three shapes as j1, but for school categories that
                            // do not start with 1.
                            sql = string.Format("SELECT DISTINCT r.* FROM regioninfo r,(SELECT js.DQDM FROM jtable_data_state js JOIN schoolinfo s ON js.dwdm=s.xxdm WHERE js.DWOption=0 AND js.State<>3 AND s.XXLBDM not LIKE '1%') t WHERE r.DQDM='{0}' AND t.DQDM='{0}';", SqlEscape(dqdm));
                        }
                        else
                        {
                            sql = string.Format("SELECT DISTINCT r.* FROM regioninfo r,(SELECT js.DQDM FROM jtable_data_state js JOIN schoolinfo s ON js.dwdm=s.xxdm WHERE js.DWOption=0 AND js.State<>3 AND s.XXLBDM not LIKE '1%') t WHERE r.levelNum=2 and r.DQDM LIKE '{0}%' AND LEFT(t.DQDM,LEN(r.DQDM))=r.DQDM;", SqlEscape(dqdm));
                        }
                    }
                    break;
                case "j3":
                    if (levelNum == -1)
                    {
                        // These types join on the exact code with DWOption 1, with no school join.
                        // j3 lists level-2 regions whose code is at most six characters long.
                        sql = "SELECT DISTINCT r.* FROM regioninfo r JOIN jtable_data_state js ON r.DQDM=js.DQDM WHERE js.DWOption=1 AND js.State<>3 AND r.levelNum=2 AND LEN(r.DQDM)<=6;";
                    }
                    else
                    {
                        // When the level check fails, sql stays empty and the method returns an
                        // empty list without querying. This happens, for example, for a region
                        // deeper than level 2.
                        if (levelNum <= 2)
                        {
                            sql = string.Format("SELECT DISTINCT r.* FROM regioninfo r JOIN jtable_data_state js ON r.DQDM=js.DQDM WHERE js.DWOption=1 AND js.State<>3 AND r.levelNum=2 AND LEN(r.DQDM)<=6 and r.DQDM LIKE '{0}%';", SqlEscape(dqdm));
                        }
                    }
                    break;
                case "j4":
                    if (levelNum == -1)
                    {
                        // j4 is the same pattern at level 1, and j5 at level 0. Each returns
                        // nothing for regions deeper than its level.
                        sql = "SELECT DISTINCT r.* FROM regioninfo r JOIN jtable_data_state js ON r.DQDM=js.DQDM WHERE js.DWOption=1 AND js.State<>3 AND r.levelNum=1;";
                    }
                    else
                    {
                        if (levelNum <= 1)
                        {
                            sql = string.Format("SELECT DISTINCT r.* FROM regioninfo r JOIN jtable_data_state js ON r.DQDM=js.DQDM WHERE js.DWOption=1 AND js.State<>3 AND r.levelNum=1 AND r.DQDM LIKE '{0}%';", SqlEscape(dqdm));
                        }
                    }
                    break;
                case "j5":
                    if (levelNum == -1)
                    {
                        sql = "SELECT DISTINCT r.* FROM regioninfo r JOIN jtable_data_state js ON r.DQDM=js.DQDM WHERE js.DWOption=1 AND js.State<>3 AND r.levelNum=0;";
                    }
                    else
                    {
                        if (levelNum <= 0)
                        {
                            sql = string.Format("SELECT DISTINCT r.* FROM regioninfo r JOIN jtable_data_state js ON r.DQDM=js.DQDM WHERE js.DWOption=1 AND js.State<>3 AND r.levelNum=0 AND r.DQDM like '{0}%';", SqlEscape(dqdm));
                        }
                    }
                    break;
                case "jb":
                    if (levelNum == -1)
                    {
                        // The table-wide jb query also keeps rows at levelNum -1. The prefix form
                        // keeps only level 2.
                        sql = "SELECT DISTINCT r.* FROM regioninfo r JOIN jtable_data_state js ON r.DQDM=js.DQDM WHERE js.DWOption=1 AND js.State<>3 and (r.levelNum=2 or r.levelNum=-1);";
                    }
                    else
                    {
                        if (levelNum <= 2)
                        {
                            sql = string.Format("SELECT DISTINCT r.* FROM regioninfo r JOIN jtable_data_state js ON r.DQDM=js.DQDM WHERE js.DWOption=1 AND js.State<>3 and r.levelNum=2 AND r.DQDM like '{0}%';", SqlEscape(dqdm));
                        }
                    }
                    break;
                default:
                    break;
            }
            // An unknown jtableType, or a failed level check, leaves sql empty, and the empty list
            // comes back without touching the database.
            if (!string.IsNullOrEmpty(sql))
            {
                using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
                {
                    while (reader.Read())
                    {
                        list.Add((new ModelRegionInfo(reader)));
                    }
                }
            }
            return list;
        }
        #endregion
    }
}
