/*
 * Builds MySQL statements as plain text against region tables (RegionInfo, regionimport,
 * regionfeitongji, regionclassificationinfo) and the schoolinfo and jtable_data_state tables, then
 * runs them through SqlHelper.DataBaseHelper. Results come back as counts, DataTables,
 * ModelRegionInfo lists or collections, single models, code/name pairs, or rows copied into
 * another database. String values spliced into literals pass through EscapeSql, table and column
 * names through QuoteName, sort directions through SortOrder and list items through SqlValue. Most
 * queries narrow rows by a DQDM prefix with LIKE, treat "00" as "no prefix", exclude codes ending
 * in 99A, 99B or 99C, and cap levelNum. GetLevelNum's -2/-1/level result decides which SQL
 * SelectDQBS and GetValidDQDM build.
 */
using IxvoLia.Configuration;
using Beldevo.Year_2020_Rep.DataAccess;
using IxvoLia.Model;
using IxvoLia.Unity;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text;
using System.Xml.Linq;
using IxvoLia.DataAccess;

namespace Beldevo.Year_2020_Rep.DataAccess.Region
{
    /// <summary>
    /// 地区表MYSQL数据库操作类
    /// </summary>
    public class MySqlDALRegion : IDALRegion
    {
        #region 地区区划表 RegionInfo

        /// <summary>
        /// Prefix lengths used by SelectRegionNamesStartWith: a code is cut to each length that
        /// fits, and each cut is looked up as a DQDM on its own.
        /// </summary>
        private int[] RegionNamesLength = new int[] { 2, 4, 6, 9 };

        /// <summary>
        /// 转义拼入SQL字符串常量中的值
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Escapes characters that would end or alter a quoted MySQL string literal; null
            // passes through unchanged, so callers splicing it with string.Format get no text in
            // its place.
            return value == null ? null : global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// 以反引号包裹库名、表名或列名
        /// </summary>
        private static string QuoteName(string name)
        {
            // Wraps an identifier in backticks and doubles any backtick inside it, so a`b becomes
            // `a``b`; a null name throws NullReferenceException because Replace is called on it.
            return "`" + name.Replace("`", "``") + "`";
        }

        /// <summary>
        /// 规范排序方向
        /// </summary>
        private static string SortOrder(string order)
        {
            // Reduces any caller-given direction to one of two keywords: " desc " (trimmed, any
            // case) gives DESC, and every other value, including typos, gives ASC. A null order
            // throws, so callers check it first.
            return string.Equals(order.Trim(), "DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
        }

        /// <summary>
        /// 数字按原样拼入，其他值作为字符串常量拼入
        /// </summary>
        private static string SqlValue(string value)
        {
            decimal number;
            // Only plain decimals pass: an optional sign, digits and a point, with surrounding
            // spaces. "12" and "-1.5" go in unquoted (trimmed), while "1,000", "1e3" or "abc" fail
            // the parse under InvariantCulture and are quoted.
            if (value != null && decimal.TryParse(value, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
                return value.Trim();
            // Non-numeric values become a quoted, escaped literal, e.g. abc gives 'abc'; the
            // column comparison then happens as a string comparison in MySQL.
            return "'" + EscapeSql(value) + "'";
        }

        /// <summary>
        /// 地区总数
        /// </summary>
        /// <returns>返回地区总数</returns>
        public int Count(string dqdm, bool global, int levelnum = -1)
        {
            string strSql = string.Empty;

            // With global set, the count reads the RegionInfo table in the database named by
            // SqlHelper.DBCodeName instead of the connection's default one.
            if (global)
                strSql = "select count(1) from  " + SqlHelper.DBCodeName + ".RegionInfo";
            else
                strSql = "select count(1) from  RegionInfo";
            // A null, empty or "00" code counts every row; any other value becomes a prefix match,
            // so "44" counts every DQDM starting with 44.
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                strSql += string.Format(" WHERE DQDM like '{0}%'", EscapeSql(dqdm));
            }
            if (levelnum >= 0)
            {
                // The WHERE test chooses AND or WHERE depending on whether a prefix filter was
                // added. For example, dqdm "44" with levelnum 2 yields WHERE DQDM like '44%' AND
                // levelNum<=2. A negative levelnum adds no level cap.
                strSql += strSql.Contains("WHERE") ? string.Format(" AND levelNum<={0}", levelnum) : string.Format(" WHERE levelNum<={0}", levelnum);
            }
            object obj = SqlHelper.DataBaseHelper.ExecuteScalar(strSql);

            // A null or DBNull scalar gives 0, so a failed or empty count cannot be told apart
            // from a table with no matching rows.
            if (obj != null && obj != DBNull.Value)
                return Convert.ToInt32(obj);
            return 0;
        }

        /// <summary>
        /// 批量引用数据总数
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="global">命令是否添加上全局库名</param>
        /// <returns></returns>
        public int CountImport(string dqdm, bool global)
        {
            string strSql = string.Empty;
            if (global)
                strSql = "select count(1) from  " + SqlHelper.DBCodeName + ".regionimport";
            else
                strSql = "select count(1) from  regionimport";
            // Unlike the RegionInfo counts, this uses exact equality and has no "00" case, so "00"
            // only counts rows whose DQDM is literally 00.
            strSql += string.Format(" WHERE DQDM = '{0}'", EscapeSql(dqdm));
            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(strSql);
        }

        /// <summary>
        /// 地区总数
        /// </summary>
        /// <returns>返回地区总数</returns>
        public int Count(string defaultDQDM, string dqdmOrdqmc, string firstChar, bool global, string tableName = "RegionInfo", int levelnum = -1)
        {
            string strSql = string.Empty;
            if (global)
                strSql = "select count(1) from  " + SqlHelper.DBCodeName + "." + QuoteName(tableName);
            else
                strSql = string.Format("select count(1) from {0}", QuoteName(tableName));

            // This clause always adds a lowercase "where", so the later Contains("where") checks
            // always take their "and" branch.
            strSql += " where DQDM not like '%99A' and DQDM not like '%99B' and DQDM not like '%99C' ";

            // With no search text, defaultDQDM narrows by prefix unless it is "00". A null
            // defaultDQDM is not "00", so it reaches the format, where it adds no text and gives
            // like '%', which matches every non-null DQDM.
            if (string.IsNullOrEmpty(dqdmOrdqmc) && defaultDQDM != "00")
            {
                strSql += string.Format(" and DQDM like '{0}%'", EscapeSql(defaultDQDM));
            }
            else if (!string.IsNullOrEmpty(dqdmOrdqmc))
            {
                // Search text matches either the start of DQDM or anywhere in DQMC, the same test
                // that SelectDQDMOrDQMCOrFirstCharStartWith applies, so this count mirrors its
                // filters without ORDER BY or LIMIT.
                strSql += string.Format(" and (DQDM like '{0}%' OR DQMC like '%{0}%') ", EscapeSql(dqdmOrdqmc));
                if (!string.IsNullOrEmpty(defaultDQDM) && defaultDQDM != "00")
                {
                    int length = defaultDQDM.Length;
                    // Compares the first length characters of DQDM with defaultDQDM, which for
                    // "4403" keeps rows whose DQDM starts with 4403, the same rows as a prefix
                    // LIKE.
                    strSql += string.Format(" and SubString(DQDM,1,{0})='{1}'", length, EscapeSql(defaultDQDM));
                }
            }
            if (!string.IsNullOrEmpty(firstChar))
            {
                // DQMCSZM is matched anywhere in the value, so the first-letter text "gz" also
                // matches a row whose DQMCSZM holds "xgz".
                if (!strSql.Contains("where"))
                {
                    strSql += string.Format(" where DQMCSZM like '%{0}%'", EscapeSql(firstChar));
                }
                else
                {
                    strSql += string.Format(" and DQMCSZM like '%{0}%'", EscapeSql(firstChar));
                }
            }
            if (levelnum > -1)
            {
                if (!strSql.Contains("where"))
                    strSql += string.Format(" where levelNum<={0}", levelnum);
                else
                    strSql += string.Format(" and levelNum<={0}", levelnum);
            }
            // Same null/DBNull-to-0 rule as the other RegionInfo count.
            object obj = SqlHelper.DataBaseHelper.ExecuteScalar(strSql);

            if (obj != null && obj != DBNull.Value)
                return Convert.ToInt32(obj);
            return 0;
        }


        /// <summary>
        /// 获取地区表的数据
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="global"></param>
        /// <returns></returns>
        public DataTable SelectAllDataTable(string dqdm, bool global)
        {
            string strSql = string.Empty;
            // The columns get Chinese aliases, so consumers of the returned DataTable must index
            // it by those alias names, not by the column names in the table.
            if (global)
                strSql = "SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,SQSZ AS 三区三州,SDPKX AS 深度贫困县,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话,QHSX as 气候属性 FROM  " + SqlHelper.DBCodeName + ".RegionInfo";
            else
                strSql = "SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,SQSZ AS 三区三州,SDPKX AS 深度贫困县,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话,QHSX as 气候属性 FROM RegionInfo";

            // "00" or an empty code returns the whole table; otherwise rows are limited to DQDM
            // starting with the given code.
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                strSql += string.Format(" WHERE DQDM like '{0}%'", EscapeSql(dqdm));
            }
            return SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, strSql);
        }

        /// <summary>
        /// 获取全部的地区表数据（表）
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="startlevelNumber"></param>
        /// <param name="endlevelNumber"></param>
        /// <returns></returns>
        public DataTable SelectAllList(string dqdm, int startlevelNumber, int endlevelNumber)
        {
            // Always reads the unqualified RegionInfo table of the current connection; there is no
            // global switch on this method.
            string strSql = "SELECT * FROM RegionInfo";
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                // Both level bounds always apply. When a code is given, the 99A/99B/99C codes are
                // excluded; without a code, those codes are kept.
                strSql += string.Format(" WHERE DQDM like '{0}%' AND levelNum>={1} AND levelNum<={2} AND DQDM NOT LIKE '%99A' AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C'", EscapeSql(dqdm), startlevelNumber, endlevelNumber);
            }
            else
            {
                // Without a code, both bounds are inclusive, so levels 1 and 2 return rows with
                // levelNum 1 or 2.
                strSql += string.Format(" WHERE  levelNum>={0} AND levelNum<={1}", startlevelNumber, endlevelNumber);
            }
            return SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, strSql);
        }

        /// <summary>
        /// 模糊查询地区表数据（表）
        /// </summary>
        /// <param name="strDqdmOrDqmc"></param>
        /// <param name="strDqmcFirstChar"></param>
        /// <param name="global"></param>
        /// <returns></returns>
        public DataTable SelectDataTableWithDQDMorDQMCOrFirstChar(string strDqdmOrDqmc, string strDqmcFirstChar, bool global)
        {
            // The code/name test here is a prefix on both DQDM and DQMC, unlike the search methods
            // that match DQMC anywhere in the name.
            string strSql = string.Empty;
            // The first-letter filter is combined with OR, not AND; a null or empty first-letter
            // value adds no initials test.
            if (global)
                strSql = string.Format("SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话,SQSZ as 三区三州,SDPKX as 深度贫困县,QHSX as 气候属性 FROM  " + SqlHelper.DBCodeName + ".RegionInfo WHERE (DQDM like '{0}%' or DQMC like '{0}%' ) {1}", EscapeSql(strDqdmOrDqmc), string.IsNullOrEmpty(strDqmcFirstChar) ? "" : string.Format("or DQMCSZM like '%{0}%' ", EscapeSql(strDqmcFirstChar)));
            else
                strSql = string.Format("SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话,SQSZ as 三区三州,SDPKX as 深度贫困县,QHSX as 气候属性 FROM RegionInfo WHERE (DQDM like '{0}%' or DQMC like '{0}%') {1}", EscapeSql(strDqdmOrDqmc), string.IsNullOrEmpty(strDqmcFirstChar) ? "" : string.Format("or DQMCSZM like '%{0}%' ", EscapeSql(strDqmcFirstChar)));

            // An empty strDqdmOrDqmc gives like '%', which returns every row with a non-null DQDM
            // or DQMC.
            return SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, strSql);
        }

        /// <summary>
        /// 选择地区代码开头的地区名称
        /// </summary>
        /// <param name="dqdmOrdqmc">地区代码开头</param>
        /// <returns></returns>
        public ObservableCollection<ModelRegionInfo> SelectDQDMOrDQMCOrFirstCharStartWith(string defaultDQDM, string dqdmOrdqmc, string dqmcFirstChar, int index, int length, string sortColumn, string order, bool global, string tableName, int levelnum = -1)
        {
            // Builds one page of region rows for a search box: search text on DQDM or DQMC,
            // optional first letters, the 99A/99B/99C exclusion, an optional default prefix and
            // level cap, then sorting and paging.
            ObservableCollection<ModelRegionInfo> data = new ObservableCollection<ModelRegionInfo>();
            string strSql = string.Empty;
            if (global)
                strSql = string.Format("SELECT * FROM  {1}.{2} WHERE (DQDM LIKE '{0}%' or DQMC LIKE '%{0}%') ", EscapeSql(dqdmOrdqmc), SqlHelper.DBCodeName, QuoteName(tableName));
            else
                strSql = string.Format("SELECT * FROM {1} WHERE (DQDM LIKE '{0}%' or DQMC LIKE '%{0}%') ", EscapeSql(dqdmOrdqmc), QuoteName(tableName));
            // The first-letter filter is joined with AND here, whereas
            // SelectDataTableWithDQDMorDQMCOrFirstChar joins it with OR.
            if (!string.IsNullOrEmpty(dqmcFirstChar))
            {
                strSql += string.Format(" AND DQMCSZM LIKE '%{0}%'", EscapeSql(dqmcFirstChar));
            }
            // The 99 exclusion is appended after the first-letter filter, so it applies whether or
            // not first letters were given.
            strSql += " AND DQDM NOT LIKE '%99A' AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C' ";
            if (!string.IsNullOrEmpty(defaultDQDM) && defaultDQDM != "00")
            {
                strSql += string.Format(" and DQDM like '{0}%'", EscapeSql(defaultDQDM));
            }
            if (levelnum > -1)
            {
                strSql += string.Format(" AND levelNum<={0}", levelnum);
            }
            // Sorting needs both a column and a direction; the column is backtick-quoted and the
            // direction reduced to ASC or DESC, so neither can carry extra SQL.
            if (!string.IsNullOrEmpty(sortColumn) && !string.IsNullOrEmpty(order))
            {
                strSql += string.Format(" ORDER BY {0} {1}", QuoteName(sortColumn), SortOrder(order));
            }
            // MySQL reads LIMIT offset,count; index 20 and length 10 skip 20 rows and return up to
            // 10. A length of 0 still appends LIMIT index,0 and yields no rows, while any negative
            // value turns paging off.
            if (index >= 0 && length >= 0)
            {
                strSql += string.Format(" LIMIT {0},{1}", index, length);
            }
            // Each row is mapped by the ModelRegionInfo constructor that takes the open reader, so
            // the column set of SELECT * must match what that constructor reads.
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(System.Data.CommandType.Text, strSql))
            {
                while (dr.Read())
                {
                    data.Add(new ModelRegionInfo(dr));
                }
            }
            return data;
        }


        /// <summary>
        /// 地区代码和第几级
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="index">第几级</param>
        /// <returns></returns>
        public ObservableCollection<ModelRegionInfo> SelectAll(string dqdm, int index, int length, string sortColumn, string order, bool global, string tableName, int levelnum = -1)
        {
            // Same shape as the search method but without search text: prefix, level cap, sorting
            // and paging over the given table.
            ObservableCollection<ModelRegionInfo> data = new ObservableCollection<ModelRegionInfo>();
            string strSql = string.Empty;
            StringBuilder sb = new StringBuilder();
            if (global)
                sb.AppendFormat("SELECT * FROM  {0}.{1}", SqlHelper.DBCodeName, QuoteName(tableName));
            else
                sb.AppendFormat("SELECT * FROM  {0}", QuoteName(tableName));
            // The WHERE is started unconditionally with the 99 exclusion so every later filter can
            // begin with AND.
            sb.Append(" WHERE DQDM NOT LIKE '%99A' AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C' ");
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                // Rows with DQDM 999999999 are kept alongside the prefix match, so a call with
                // dqdm "44" returns 44% rows plus that one row if it exists.
                sb.AppendFormat(" AND (DQDM like '{0}%' OR DQDM = '999999999')  ", EscapeSql(dqdm));
            }
            if (levelnum > -1)
            {
                sb.AppendFormat(" AND levelNum<={0}", levelnum);
            }
            if (!string.IsNullOrEmpty(sortColumn) && !string.IsNullOrEmpty(order))
            {
                sb.AppendFormat(" ORDER BY {0} {1}", QuoteName(sortColumn), SortOrder(order));
            }
            // Here a length of 0 means no paging at all, in contrast to
            // SelectDQDMOrDQMCOrFirstCharStartWith, where length 0 yields an empty page.
            if (length > 0)
            {
                sb.AppendFormat(" LIMIT {0},{1}", index, length);
            }
            strSql = sb.ToString();
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(System.Data.CommandType.Text, strSql))
            {
                while (dr.Read())
                {
                    data.Add(new ModelRegionInfo(dr));
                }
            }
            return data;
        }

        /// <summary>
        /// 获取地区代码各级前缀对应的地区代码和名称
        /// </summary>
        /// <param name="dqdmPex">地区代码</param>
        /// <returns></returns>
        public List<GenericKV<string, string>> SelectRegionNamesStartWith(string dqdmPex, bool global = false)
        {
            // A null or empty prefix returns null rather than an empty list; callers must handle
            // both.
            if (string.IsNullOrEmpty(dqdmPex))
            {
                return null;
            }
            List<GenericKV<string, string>> names = new List<GenericKV<string, string>>();
            dqdmPex = dqdmPex.Trim();
            // Keeps each length from RegionNamesLength that fits the trimmed code. A 6-character
            // code keeps 2, 4 and 6, giving three lookups on its first 2, 4 and 6 characters; a
            // 1-character code keeps none.
            int[] ls = Array.FindAll<int>(RegionNamesLength, i => i <= dqdmPex.Length);
            StringBuilder sb = new StringBuilder();

            // Each prefix becomes one exact-match SELECT; they are chained with UNION ALL so all
            // names come back in a single round trip, one row per prefix that exists in the table.
            for (int m = 0; m < ls.Length; m++)
            {
                if (global)
                    sb.AppendFormat("SELECT DQDM,DQMC FROM " + SqlHelper.DBCodeName + ".regioninfo WHERE dqdm='{0}' AND DQDM NOT LIKE '%99A' AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C'  UNION ALL ", EscapeSql(dqdmPex.Substring(0, ls[m])));
                else
                    sb.AppendFormat("SELECT DQDM,DQMC FROM regioninfo WHERE dqdm='{0}' AND DQDM NOT LIKE '%99A' AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C'  UNION ALL ", EscapeSql(dqdmPex.Substring(0, ls[m])));
            }
            if (sb.Length > 0)
            {
                // Each SELECT ends in "  UNION ALL " and the last 10 characters ("UNION ALL ") are
                // cut, leaving only trailing spaces after the final WHERE. No ORDER BY is added,
                // so row order is whatever MySQL returns.
                sb.Length -= 10;
            }
            else
            {
                // Reached only when no length fits, i.e. the trimmed code is shorter than 2
                // characters; this also returns null.
                return null;
            }
            // GetString is called on both columns, so a row with NULL DQDM or DQMC would make
            // GetString throw.
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sb.ToString()))
            {
                while (dr.Read())
                {
                    names.Add(new GenericKV<string, string>(dr.GetString(0), dr.GetString(1)));
                }
            }
            return names;
        }

        /// <summary>
        /// 选择数据集中地区信息
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="global"></param>
        /// <param name="tablename"></param>
        /// <param name="datasetName"></param>
        /// <returns></returns>
        public ModelRegionInfo Select(string dqdm, bool global = false, string tablename = "regioninfo", string datasetName = "")
        {
            ModelRegionInfo model = null;
            string strSql = string.Empty;
            // Without a dataset name the table may be global or local and 99 codes are excluded;
            // with one, the table is read from that database and no 99 exclusion is applied.
            if (string.IsNullOrEmpty(datasetName))
            {
                if (global)
                    strSql = string.Format("SELECT * FROM " + SqlHelper.DBCodeName + "." + QuoteName(tablename) + " WHERE DQDM='{0}' AND DQDM not like '%99A' and DQDM not like '%99B' and DQDM not like '%99C'", EscapeSql(dqdm));
                else
                    strSql =
                        string.Format("SELECT * FROM {1} WHERE DQDM='{0}' AND DQDM not like '%99A' and DQDM not like '%99B' and DQDM not like '%99C' ", EscapeSql(dqdm), QuoteName(tablename));
            }
            else
            {
                strSql = string.Format("SELECT * FROM {1}.{2} WHERE DQDM='{0}' ", EscapeSql(dqdm), QuoteName(datasetName), QuoteName(tablename));
            }
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(System.Data.CommandType.Text, strSql))
            {
                // Only the first row is mapped; if no row matches, null is returned.
                if (dr.Read())
                {
                    model = new ModelRegionInfo(dr);
                }
            }
            return model;
        }

        /// <summary>
        /// 选择数据集中地区信息
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="global"></param>
        /// <param name="tablename"></param>
        /// <param name="datasetName"></param>
        /// <returns></returns>
        public ModelRegionInfo RegionImportSelect(string dqdm, bool global = false, string tablename = "regionimport", string datasetName = "")
        {
            ModelRegionInfo model = null;
            string strSql = string.Empty;
            // Same structure as Select but for the import table, and no branch excludes 99 codes.
            if (string.IsNullOrEmpty(datasetName))
            {
                if (global)
                    strSql = string.Format("SELECT * FROM " + SqlHelper.DBCodeName + "." + QuoteName(tablename) + " WHERE DQDM='{0}' ", EscapeSql(dqdm));
                else
                    strSql =
                        string.Format("SELECT * FROM {1} WHERE DQDM='{0}' ", EscapeSql(dqdm), QuoteName(tablename));
            }
            else
            {
                strSql = string.Format("SELECT * FROM {1}.{2} WHERE DQDM='{0}' ", EscapeSql(dqdm), QuoteName(datasetName), QuoteName(tablename));
            }
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(System.Data.CommandType.Text, strSql))
            {
                if (dr.Read())
                {
                    model = new ModelRegionInfo(dr);
                }
            }
            return model;
        }

        /// <summary>
        /// 取地区代码为空或存在的全部地区(数据库级地区表)
        /// </summary>
        /// <returns></returns>
        public List<ModelRegionInfo> SelectAllByDQDM(string dqdm)
        {
            // Returns an empty list, never null, when nothing matches; dqdm must not be null
            // because its Length is read.
            List<ModelRegionInfo> regions = new List<ModelRegionInfo>();
            //部分省调地区代码不以亿位为地区分隔，所以将“国家级地区代码”去除，2014-03-17
            string strsql = "select * from regioninfo WHERE  DQDM <>'999999999'  ";

            // "00" and 1-character codes leave the query unfiltered apart from the 999999999
            // exclusion; longer codes become a prefix, so "4403" reads rows starting with 4403.
            if (dqdm != "00" && dqdm.Length > 1)
            {
                strsql = string.Format("{0} AND DQDM LIKE '{1}%'   ", strsql, EscapeSql(dqdm));
            }

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, strsql);

            if (dt == null || dt.Rows.Count == 0) return regions;

            // ModelRegionInfo.DataTableToList does the row-to-model mapping, so the list matches
            // the DataTable row for row as that helper defines it.
            regions = ModelRegionInfo.DataTableToList(dt);

            return regions;
        }

        /// <summary>
        /// 取地区代码为空或存在的全部地区(不考虑统计级、区县级地区变动)
        /// </summary>
        /// <returns></returns>
        public List<ModelRegionInfo> SelectAllFeiTongJiByDQDM(string dqdm)
        {
            List<ModelRegionInfo> regions = new List<ModelRegionInfo>();
            //部分省调地区代码不以亿位为地区分隔，所以将“国家级地区代码”去除，2014-03-17
            string strsql = "select * from regionfeitongji  WHERE  DQDM <>'999999999'  ";

            if (dqdm != "00" && dqdm.Length > 1)
            {
                // Only the first two characters narrow the query, so "440305" and "44" return the
                // same rows from regionfeitongji.
                strsql = string.Format("{0} AND DQDM LIKE '{1}%'   ", strsql, EscapeSql(dqdm.Substring(0, 2)));
            }

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, strsql);

            if (dt == null || dt.Rows.Count == 0) return regions;

            regions = ModelRegionInfo.DataTableToList(dt);

            return regions;
        }



        /// <summary>
        /// 获取下级部门的地区代码、地区名称和层次
        /// </summary>
        /// <returns></returns>
        public DataTable GetChildFatherDqdmAndLevel(string dqdm, bool global = false)
        {
            string strSql = string.Empty;
            if (global)
                strSql = "select DQDM, DQMC, levelNum from " + SqlHelper.DBCodeName + ".regioninfo";
            else
                strSql = "select DQDM, DQMC, levelNum from regioninfo";
            // A whitespace-only code counts as no code, so it returns the whole table like "00"
            // does.
            if (dqdm != null && dqdm != string.Empty && dqdm.Trim().Length > 0 && dqdm != "00")
            {
                // The pattern uses double quotes, which MySQL reads as a string literal in its
                // default SQL mode.
                strSql += string.Format(" where DQDM like \"{0}%\"", EscapeSql(dqdm));
            }
            strSql += " order by dqdm";
            return SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, strSql);
        }

        /// <summary>
        /// 获取下级部门的地区代码、地区名称和层次
        /// </summary>
        /// <returns></returns>
        public DataTable GetDqdmAndLevelByDQDM(string dqdm, string guoluLevel)
        {

            string strSql = string.Empty;
            strSql = "select DQDM, DQMC, levelNum from regioninfo";
            // The guoluLevel choices below apply only inside this prefix branch or the "00"
            // branch; other guoluLevel values leave just the prefix filter.
            if (dqdm != null && dqdm != string.Empty && dqdm.Trim().Length > 0 && dqdm != "00")
            {
                strSql += string.Format(" where DQDM like '{0}%'", EscapeSql(dqdm));
                if (guoluLevel == "1")
                {
                    if (dqdm.Length == 4)
                    {
                        // In SQL, AND binds tighter than OR, so this reads as (prefix AND
                        // levelNum=1) OR DQDM matching the code followed by five zeros. For "4403"
                        // that second test is DQDM LIKE "440300000%".
                        strSql += string.Format(" AND levelNum=1 OR DQDM LIKE \"{0}00000%\" ", EscapeSql(dqdm));
                    }
                    else if (dqdm.Length == 2)
                    {
                        // Each underscore matches one character, so for "44" the extra rows are
                        // any DQDM with 44, two characters, then five zeros, such as 44xx00000.
                        strSql += string.Format(" AND levelNum<=1 OR DQDM LIKE \"{0}__00000%\" ", EscapeSql(dqdm));
                    }

                }
                else if (guoluLevel == "0")
                {
                    // Same precedence: (prefix AND levelNum = 0) OR DQDM starting with the code
                    // and seven zeros.
                    strSql += string.Format(" AND levelNum = 0 OR DQDM like '{0}0000000%'", EscapeSql(dqdm));
                }
            }
            else if (dqdm == "00")
            {

                // For "00" there is no prefix; the OR adds rows whose DQDM has zeros in positions
                // 5 to 9 (level "1") or positions 3 to 9 (level "0").
                if (guoluLevel == "1")
                {
                    strSql += string.Format(" where levelNum <= 1 OR DQDM like '____00000%'");
                }
                else if (guoluLevel == "0")
                {
                    strSql += string.Format(" where levelNum <= 0 OR DQDM like '__0000000%'");
                }
            }
            strSql += " order by DQDM";
            return SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, strSql);
        }

        /// <summary>
        /// 获取地区下学校的地区代码、学校代码、学校名称和分类代码
        /// </summary>
        /// <returns></returns>
        public DataTable GetChildFatherDwdm(string dqdm, List<string> XxdmsXzhz = null,
            List<string> XxlbdmsXzhz = null, List<string> LsgxdmsXZHZ = null, List<string> CxfldmsXZHZ = null)
        {
            // "where 1=1" lets each optional filter start with " and" without tracking whether a
            // WHERE was already written.
            string strSql = "select DQDM,XXDM,XXMC,LSGXDM,XXLBDM,CXFLDM from schoolinfo where 1=1";
            // A school must sit exactly in this region, not in a subtree. Each list below then
            // adds an "and" group.
            if (dqdm != null && dqdm != string.Empty && dqdm.Trim().Length > 0 && dqdm != "00")
            {
                strSql += string.Format(" and DQDM='{0}'", EscapeSql(dqdm));
            }

            // Each list becomes one AND group whose items are OR-ed, e.g. LsgxdmsXZHZ ["1","x"]
            // adds and ( (LSGXDM=1 ) or  (LSGXDM='x' )); empty or null lists add nothing.
            if (LsgxdmsXZHZ != null && LsgxdmsXZHZ.Count > 0)
            {
                List<string> xxs = new List<string>();

                for (int i = 0; i < LsgxdmsXZHZ.Count; i++)
                {
                    // SqlValue leaves numeric codes unquoted and quotes anything else, so mixed
                    // lists compare each item in its own form.
                    xxs.Add(string.Format(" (LSGXDM={0} )", SqlValue(LsgxdmsXZHZ[i])));
                }

                strSql += string.Format("  and ({0})", string.Join(" or ", xxs));

            }

            if (XxlbdmsXzhz != null && XxlbdmsXzhz.Count > 0)
            {
                List<string> xxs = new List<string>();

                for (int i = 0; i < XxlbdmsXzhz.Count; i++)
                {
                    xxs.Add(string.Format(" XXLBDM={0} ", SqlValue(XxlbdmsXzhz[i])));
                }

                strSql += string.Format("  and ({0})", string.Join(" or ", xxs));

            }

            if (XxdmsXzhz != null && XxdmsXzhz.Count > 0)
            {
                List<string> xxs = new List<string>();

                for (int i = 0; i < XxdmsXzhz.Count; i++)
                {
                    // School codes are always quoted, even when they look numeric, unlike the
                    // three category lists.
                    xxs.Add(string.Format(" XXDM='{0}' ", EscapeSql(XxdmsXzhz[i])));
                }

                strSql += string.Format("  and ({0})", string.Join(" or ", xxs));

            }

            if (CxfldmsXZHZ != null && CxfldmsXZHZ.Count > 0)
            {
                List<string> xxs = new List<string>();

                for (int i = 0; i < CxfldmsXZHZ.Count; i++)
                {
                    xxs.Add(string.Format(" (CXFLDM={0} )", SqlValue(CxfldmsXZHZ[i])));
                }

                strSql += string.Format("  and ({0})", string.Join(" or ", xxs));

            }

            // Groups are added in the order LSGXDM, XXLBDM, XXDM, CXFLDM; since all are AND-ed,
            // that order does not change the rows returned.
            strSql += " order by dqdm";
            return SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, strSql);
        }

        /// <summary>
        /// 获取地区的层次
        /// </summary>
        /// <returns></returns>
        public int GetLevelNum(string dqdm, bool global = false)
        {
            // -2 stands for "no level": it is returned for a null, empty or blank code and also
            // when the lookup below finds no unique row.
            if (dqdm == null || dqdm == string.Empty || dqdm.Trim().Length == 0)
            {
                return -2;
            }
            // "00" is answered without a query, and SelectDQBS and GetValidDQDM both treat this -1
            // as their widest scope.
            if (dqdm == "00")
            {
                return -1;
            }
            int result = -2;
            string strSql = string.Empty;
            if (global)
                strSql = string.Format("select levelNum from " + SqlHelper.DBCodeName + ".regioninfo where dqdm='{0}'", EscapeSql(dqdm));
            else
                strSql = string.Format("select levelNum from regioninfo where dqdm='{0}'", EscapeSql(dqdm));
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, strSql);

            // Exactly one matching row is required; zero or several rows leave the -2 result.
            if (dt != null && dt.Rows.Count == 1)
            {
                // Parsing goes through the value's text, so int.Parse throws if the stored
                // levelNum is NULL or not an integer.
                result = int.Parse(dt.Rows[0]["levelNum"].ToString());
            }
            return result;
        }

        /// <summary>
        /// 根据代码取全称
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns>查询有误返回null,否则可获得地区全称</returns>
        public string SelectDQMC(string dqdm, string tableName = "RegionInfo")
        {
            string result = string.Empty;
            // LIMIT 0,1 returns at most one name; the table name is not qualified, so it is read
            // from the connection's current database.
            string strSql = string.Format("select DQMC from  {1} where DQDM='{0}' LIMIT 0,1", EscapeSql(dqdm), QuoteName(tableName));
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, strSql);
            if (dt == null)
            {
                return null;
            }
            // The name is read through the DataSet that owns the returned table. If that table
            // belongs to no DataSet, or it has no rows, the result stays an empty string; null is
            // returned only when GetDataTable itself returns null.
            DataSet ds = dt.DataSet;
            if (ds != null && ds.Tables.Count > 0)
            {
                DataTable dataTable = ds.Tables[0];
                if (dataTable.Rows.Count > 0)
                {
                    result = dataTable.Rows[0]["DQMC"].ToString();
                }
            }
            return result;
        }

        /// <summary>
        /// 根据名称取地区代码
        /// </summary>
        /// <param name="dqmc"></param>
        /// <param name="ShiJidqdm"></param>
        /// <param name="strdqdm"></param>
        /// <returns></returns>
        public string SelectDQDM(string dqmc, string ShiJidqdm, string strdqdm)
        {
            string result = string.Empty;
            // dqmc must not be null because Trim is called on it.
            dqmc = dqmc.Trim();
            string strSql = string.Empty;
            // "00" searches all regions by exact name; any other strdqdm limits the search to DQDM
            // starting with it.
            if (strdqdm == "00")
            {
                strSql = string.Format("select DQDM from RegionInfo where DQMC='{0}'", EscapeSql(dqmc));
            }
            else
            {
                strSql = string.Format("select DQDM from RegionInfo where DQMC='{0}' and DQDM LIKE '{1}%'", EscapeSql(dqmc), EscapeSql(strdqdm));
            }
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, strSql);
            bool isExist = false;
            if (dt != null)
            {
                // A single match is returned directly; ShiJidqdm is only consulted when the name
                // is ambiguous or missing.
                if (dt.Rows.Count == 1)
                {
                    result = dt.Rows[0]["DQDM"].ToString();
                }
                else
                {
                    // Without ShiJidqdm, an ambiguous or missing name returns an empty string.
                    // Zero rows with ShiJidqdm given also end empty, because neither loop finds
                    // anything.
                    if (ShiJidqdm != null && ShiJidqdm != string.Empty && ShiJidqdm.Trim().Length != 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (dt.Rows[i]["DQDM"].ToString().StartsWith(ShiJidqdm))
                            {
                                isExist = true;
                                result = dt.Rows[i]["DQDM"].ToString();
                                break;
                            }
                        }
                        // Fallback on the first two characters: with ShiJidqdm "4403" and rows
                        // 440105 and 450201, the first loop finds nothing and this loop picks
                        // 440105. ShiJidqdm shorter than 2 characters makes Substring throw here.
                        if (!isExist)
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                if (dt.Rows[i]["DQDM"].ToString().StartsWith(ShiJidqdm.Substring(0, 2)))
                                {
                                    isExist = true;
                                    result = dt.Rows[i]["DQDM"].ToString();
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 拷贝『全局库』中的地区表到目标数据库
        /// </summary>
        /// <param name="TargetDBName">目标库</param>
        /// <param name="dqdm"></param>
        public void CopyInto(string TargetDBName, string dqdm, string regionTableName = "regioninfo")
        {
            string strSql = string.Empty;

            // Null, empty or any code starting with "00" copies the whole table from the
            // SqlHelper.DBCodeName database into the target.
            if (string.IsNullOrEmpty(dqdm) || (!string.IsNullOrEmpty(dqdm) && dqdm.StartsWith("00")))
            {
                strSql = string.Format("insert into {0}.{2} select * from {1}.{2}", QuoteName(TargetDBName), SqlHelper.DBCodeName, QuoteName(regionTableName));
            }
            else
            {
                // Only the first two characters are kept, so "440305" copies every row starting
                // with 44, plus the 999999999 row.
                if (dqdm.Length > 2)
                {
                    dqdm = dqdm.Substring(0, 2);
                }
                // INSERT ... SELECT * has no column list, so the target table must have the same
                // columns in the same order as the source.
                strSql = string.Format("insert into {0}.{3} select * from {1}.{3} where dqdm like '{2}%' or dqdm='999999999'", QuoteName(TargetDBName), SqlHelper.DBCodeName, EscapeSql(dqdm), QuoteName(regionTableName));
            }

            SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
        }

        /// <summary>
        /// 拷贝『全局库』中的地区表到目标数据库
        /// </summary>
        /// <param name="TargetDBName">目标库</param>
        /// <param name="dqdm"></param>
        public void CopyInto(string TargetDBName, string dqdm, string regionTableName, int index)
        {
            string strSql = string.Empty;
            string condition = string.Empty;
            // Checks information_schema for a table with this name in the target schema; when none
            // exists, the method does nothing and raises no error.
            string countConditions = string.Format("SELECT * FROM information_schema.TABLES WHERE table_schema='{0}' AND TABLE_NAME='{1}'", EscapeSql(TargetDBName), EscapeSql(regionTableName));
            if (SqlHelper.DataBaseHelper.GetDataTable(countConditions).Rows.Count > 0)
            {
                // Also copies each ancestor row: "00" plus every even-length prefix of the code.
                // For "440305", i runs 0..2 and adds 44, 4403 and 440305; for odd "44030" it adds
                // 44 and 4403. Codes of length 2 or less add none.
                if (dqdm.Length > 2)
                {
                    condition += " OR dqdm='00' ";
                    for (int i = 0; i < dqdm.Length / 2; i++)
                    {
                        condition += string.Format(" OR dqdm='{0}'", EscapeSql(dqdm.Substring(0, (i + 1) * 2)));
                    }
                }
                // Unlike the other CopyInto, the full code is used as the prefix, not its first
                // two characters; a null dqdm throws on its Length.
                strSql = string.Format("insert into {0}.{3} select * from {1}.{3} where dqdm like '{2}%' or dqdm='999999999'", QuoteName(TargetDBName), SqlHelper.DBCodeName, EscapeSql(dqdm), QuoteName(regionTableName));
                strSql += condition;
                SqlHelper.DataBaseHelper.ExecuteNonQuery(strSql);
            }
        }

        #endregion

        #region 四川省新增地区代码

        /// <summary>
        /// 获取地区代码和地区名称(某级别下的所有地区)
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public ObservableCollection<ModelRegionInfo> SelectEqual(string dqdm, int levelnum)
        {
            ObservableCollection<ModelRegionInfo> data = new ObservableCollection<ModelRegionInfo>();
            // Exact level, not a cap: only rows at levelnum under the prefix, ordered by DQDM. The
            // embedded line break is only whitespace inside the SQL.
            string strSql = string.Format("SELECT * FROM RegionInfo WHERE DQDM LIKE '{0}%' AND levelNum={1} AND DQDM NOT LIKE '%99B' \r\n                AND DQDM NOT LIKE '%99C' AND DQDM NOT LIKE '%99A' ORDER BY dqdm",
                          EscapeSql(dqdm), levelnum);
            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(System.Data.CommandType.Text, strSql))
            {
                while (dr.Read())
                {
                    data.Add(new ModelRegionInfo(dr));
                }
            }
            return data;
             
        }

        /// <summary>
        /// 查找地区代码下的所有下级地区
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="levelnum"></param>
        /// <returns></returns>
        public DataTable SelectBydqdmlevel(string dqdm, int levelnum)
        {
            string strSql = null;
            // "00" lists every region at or below levelnum; any other code restricts that list to
            // its prefix.
            if (dqdm == "00")
            {
                strSql = string.Format("SELECT dqdm,levelnum FROM RegionInfo WHERE levelNum<={0} order by dqdm",
                          levelnum);
            }
            else
            {
                strSql = string.Format("SELECT dqdm,levelnum FROM RegionInfo WHERE DQDM LIKE '{0}%' and levelNum<={1} order by dqdm",
                          EscapeSql(dqdm), levelnum);
            }
            return SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, strSql);
        }

        /// <summary>
        /// 根据地区代码查找出地区所对应的四级
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <returns></returns>
        public DataTable SelectDQBS(string dqdm)
        {
            // A null or empty code returns null without querying.
            if (string.IsNullOrEmpty(dqdm))
            {
                return null;
            }
            string strWhere = string.Empty;


            // The level decides how many ancestor codes are added to the lookup of the
            // classification rows.
            int levelNum = GetLevelNum(dqdm, false);
            // The classification rows are always joined with the national row at levelnum -1. A
            // level of -2, meaning an unknown code, or any level above 3, returns null as an
            // empty code does.
            switch (levelNum)
            {
                case -1:
                    strWhere = " levelnum=-1 ";
                    break;
                case 0:
                    strWhere = string.Format(" dqdm='{0}' or levelnum=-1 ", EscapeSql(dqdm));
                    break;
                case 1:
                    // Level 1 adds the code and its first two characters, e.g. "4403" gives
                    // dqdm='4403' or dqdm='44' or levelnum=-1.
                    strWhere = string.Format(" dqdm='{0}' or dqdm='{1}' or levelnum=-1 ", EscapeSql(dqdm), EscapeSql(dqdm.Substring(0, 2)));
                    break;
                case 2:
                case 3:
                    // A code ending in seven zeros keeps only its 2-character ancestor. Otherwise
                    // the 4- and 2-character ancestors are both added, so "440305" looks up
                    // 440305, 4403 and 44; a code shorter than 4 characters makes Substring(0, 4)
                    // throw here.
                    if (dqdm.Trim().EndsWith("0000000"))
                    {
                        strWhere = string.Format(" dqdm='{0}' or dqdm='{1}' or levelnum=-1 ", EscapeSql(dqdm), EscapeSql(dqdm.Substring(0, 2)));

                    }
                    else
                    {
                        strWhere = string.Format(" dqdm='{0}' or dqdm='{1}' or dqdm='{2}' or levelnum=-1 ", EscapeSql(dqdm), EscapeSql(dqdm.Substring(0, 4)), EscapeSql(dqdm.Substring(0, 2)));
                    }
                    break;
                default:
                    return null;
            }
            // Only levelnum and CLASSIFICATION are returned, so callers find each row's tier by
            // its levelnum value.
            string strSql = string.Format("select levelnum,CLASSIFICATION from regionclassificationinfo where {0} ", strWhere);
            return SqlHelper.DataBaseHelper.GetDataTable(strSql);
        }

        /// <summary>
        /// 获取四川小学附属弃读标识数据表结构
        /// </summary>
        /// <returns></returns>
        public XElement SelectAllRegionclassificationinfo()
        {
            string TableName = "regionclassificationinfo";
            // Returns whatever RegionHelper.GetElement produces for the regionclassificationinfo
            // table name; no SQL is built here.
            return RegionHelper.GetElement(TableName);
        }

        /// <summary>
        /// 其他(地区)数据备份
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="levelNum"></param>
        /// <returns></returns>
        public DataTable SelectByDQDM(string dqdm, int levelNum)
        {
            string strSql = "";
            // Exact level with the 99 exclusion, ordered by DQDM; "00" spans every code, any other
            // value is a prefix.
            if (dqdm == "00")
            {
                strSql = string.Format("select DQDM, DQMC, levelNum from regioninfo  Where levelNum={0} AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C' AND DQDM NOT LIKE '%99A' ORDER BY DQDM", levelNum);
            }
            else
            {
                strSql = string.Format(" select DQDM, DQMC, levelNum from regioninfo  Where DQDM LIKE '{0}%' and levelNum ={1} AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C' AND DQDM NOT LIKE '%99A' ORDER BY DQDM", EscapeSql(dqdm), levelNum);
            }
            return SqlHelper.DataBaseHelper.GetDataTable(strSql);
        }

        #endregion

        /// <summary>
        /// 获取下级（包含99A 99B 99C）部门的地区代码、地区名称和层次
        /// </summary>
        /// <returns></returns>
        public DataTable SelectDQDMAnd99A(string dqdm, bool global = false)
        {
            string strSql = string.Empty;
            if (global)
                strSql = "select DQDM, DQMC, levelNum from " + SqlHelper.DBCodeName + ".regioninfo";
            else
                strSql = "select DQDM, DQMC, levelNum from regioninfo";
            if (dqdm != null && dqdm != string.Empty && dqdm.Trim().Length > 0 && dqdm != "00")
            {
                // Besides the prefix, keeps codes made of the first 6 characters of dqdm followed
                // by 99. For "44030512" that is LIKE '44030599%'; a code shorter than 6 is used
                // whole, so "44" also matches '4499%'.
                strSql += string.Format(" where DQDM like \"{0}%\" OR DQDM LIKE concat_ws('',substring('{0}', 1, 6),'99%')", EscapeSql(dqdm));
            }
            strSql += " order by dqdm";
            return SqlHelper.DataBaseHelper.GetDataTable(System.Data.CommandType.Text, strSql);
        }

        #region 投融资地区表数据库操作(RegionInfo)

        public bool Insert(DbTransaction trans, ModelRegionInfo model, string datatableName, string datasetName = "")
        {
            // With a dataset name, the table is written as `db`.`table`; otherwise the
            // connection's default database is used.
            if (!string.IsNullOrEmpty(datasetName))
                datasetName = QuoteName(datasetName) + ".";
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("insert into {0}{1} (", datasetName, QuoteName(datatableName));
            strSql.Append("LPTK,ZYSQ,SFZDY,levelNum,Ver,Updater,UpdateTime,Tel,DQDM,DQMC,DQMCSZM,XZQH,JJSX,GMLQ,BJSX,SXMZ,SQSZ,SDPKX,DQHB,QHSX");
            strSql.Append(") values (");
            strSql.Append("?LPTK,?ZYSQ,?SFZDY,?levelNum,?Ver,?Updater,?UpdateTime,?Tel,?DQDM,?DQMC,?DQMCSZM,?XZQH,?JJSX,?GMLQ,?BJSX,?SXMZ,?SQSZ,?SDPKX,?DQHB,?QHSX");
            strSql.Append(") ");
            // Parameters are set by array position below, so the order here must match the para[i]
            // assignments and the column list above.
            MySqlParameter[] para = new MySqlParameter[]{
                    new MySqlParameter("?LPTK", MySqlDbType.VarChar, 20),			
                    new MySqlParameter("?ZYSQ",MySqlDbType.VarChar, 20),	
                    new MySqlParameter("?SFZDY", MySqlDbType.VarChar, 1),
                             new MySqlParameter("?levelNum", MySqlDbType.Int16, 6),
                    new MySqlParameter("?Ver", MySqlDbType.Int64, 20),
                    new MySqlParameter("?Updater", MySqlDbType.VarChar,20),
                    new MySqlParameter("?UpdateTime", MySqlDbType.DateTime),
                    new MySqlParameter("?Tel", MySqlDbType.VarChar, 13),
                    new MySqlParameter("?DQDM",MySqlDbType.VarChar,9),
                    new MySqlParameter("?DQMC",MySqlDbType.VarChar,100),
                    new MySqlParameter("?DQMCSZM",MySqlDbType.VarChar,50),
                    new MySqlParameter("?XZQH",MySqlDbType.VarChar,20),
                    new MySqlParameter("?JJSX",MySqlDbType.VarChar,20),
                    new MySqlParameter("?GMLQ",MySqlDbType.VarChar,20),
                    new MySqlParameter("?BJSX",MySqlDbType.VarChar,20),
                    new MySqlParameter("?SXMZ",MySqlDbType.VarChar,20),
                    new MySqlParameter("?SQSZ",MySqlDbType.VarChar,20),
                    new MySqlParameter("?SDPKX",MySqlDbType.VarChar,100),
                    new MySqlParameter("?DQHB",MySqlDbType.VarChar,100),
                    new MySqlParameter("?QHSX",MySqlDbType.VarChar,20),
                   };
            para[0].Value = model.LPTK;
            para[1].Value = model.ZYSQ;
            para[2].Value = model.SFZDY;
            para[3].Value = model.levelNum;
            para[4].Value = model.Ver;
            para[5].Value = model.Updater;
            // UpdateTime is sent as a "yyyy-MM-dd" string, so only the date part reaches the
            // DateTime column.
            para[6].Value = model.UpdateTime.ToString("yyyy-MM-dd");
            para[7].Value = model.Tel;
            para[8].Value = model.DQDM;
            para[9].Value = model.DQMC;
            para[10].Value = model.DQMCSZM;
            para[11].Value = model.XZQH;
            para[12].Value = model.JJSX;
            para[13].Value = model.GMLQ;
            para[14].Value = model.BJSX;
            para[15].Value = model.SXMZ;
            para[16].Value = model.SQSZ;
            para[17].Value = model.SDPKX;
            para[18].Value = model.DQHB;
            para[19].Value = model.QHSX;

            // The caller's transaction is passed through, so commit or rollback stays with the
            // caller.
            int rtn = SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, System.Data.CommandType.Text, strSql.ToString(), para);
            // Reports success when at least one row was inserted; a failing insert surfaces as
            // whatever exception ExecuteNonQuery raises.
            return rtn > 0;
        }

        #endregion

        #region 逐级上报，地区和学校在数据库存储优化

        /// <summary>
        /// 得到地区
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="dqmc">地区名称</param>
        /// <returns></returns>
        public ObservableCollection<ModelRegionInfo> SelectAllByDQDMAndDQMC(string dqdm, string dqmc)
        {
            ObservableCollection<ModelRegionInfo> data = new ObservableCollection<ModelRegionInfo>();
            string strSql = string.Empty;
            // "00" becomes an empty prefix so the LIKE matches every code; dqdm must not be null
            // because Equals is called on it.
            if (dqdm.Equals("00"))
                dqdm = "";
            // The name is matched anywhere in DQMC, and only levels below 3 are returned.
            strSql = string.Format("SELECT * FROM regioninfo WHERE (DQDM LIKE '{0}%' and DQMC LIKE '%{1}%' and  levelNum < 3) ", EscapeSql(dqdm), EscapeSql(dqmc));
            strSql += " AND DQDM NOT LIKE '%99A' AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C' ";

            using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(System.Data.CommandType.Text, strSql))
            {
                while (dr.Read())
                {
                    data.Add(new ModelRegionInfo(dr));
                }
            }
            return data;
        }

        /// <summary>
        /// 获取符合指定地区约束的本学科小学最新地区代码
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="jtableType"></param>
        /// <returns></returns>
        public List<ModelRegionInfo> GetValidDQDM(string dqdm, string jtableType)
        {
            List<ModelRegionInfo> result = new List<ModelRegionInfo>();
            string sql = string.Empty;
            // An empty code is treated as "00", which GetLevelNum maps to -1, the widest branch of
            // every case.
            if (string.IsNullOrEmpty(dqdm))
                dqdm = "00";

            // An unknown code gives -2, which satisfies every "levelNum <= n" test, so it takes
            // the prefix branch and usually finds nothing.
            int levelNum = GetLevelNum(dqdm);
            string safeDqdm = EscapeSql(dqdm);

            switch (jtableType)
            {
                case "j1":
                    if (levelNum == -1)
                    {
                        // The derived table t holds DQDM values from jtable_data_state rows joined
                        // to schools whose XXLBDM starts with 1. LEFT(t.DQDM, LENGTH(r.DQDM)) =
                        // r.DQDM keeps a level-2 region when some such DQDM starts with its code,
                        // and DISTINCT folds the duplicates that several matching schools produce.
                        sql = "SELECT DISTINCT r.* FROM regioninfo r"
                        + ",(SELECT js.DQDM FROM jtable_data_state js JOIN schoolinfo s ON js.dwdm=s.xxdm WHERE js.DWOption=0 AND js.State<>3 AND s.XXLBDM LIKE '1%') t "
                        + "WHERE r.levelNum=2 AND LEFT(t.DQDM,LENGTH(r.DQDM))=r.DQDM;";
                    }
                    else if (levelNum <= 2)
                    {
                        // Same as the widest branch but limited to level-2 regions under the given
                        // prefix.
                        sql = string.Format("SELECT DISTINCT r.* FROM regioninfo r"
                        + ",(SELECT js.DQDM FROM jtable_data_state js JOIN schoolinfo s ON js.dwdm=s.xxdm WHERE js.DWOption=0 AND js.State<>3 AND s.XXLBDM LIKE '1%') t "
                        + "WHERE r.levelNum=2 and r.DQDM LIKE '{0}%' " +
                                              "AND LEFT(t.DQDM,LENGTH(r.DQDM))=r.DQDM;", safeDqdm);
                    }
                    else
                    {
                        // Above level 2 no ancestor search is done: the region row is returned
                        // only if a qualifying state row carries exactly the same DQDM.
                        sql = string.Format("SELECT DISTINCT r.* FROM regioninfo r"
                        + ",(SELECT js.DQDM FROM jtable_data_state js JOIN schoolinfo s ON js.dwdm=s.xxdm WHERE js.DWOption=0 AND js.State<>3 AND s.XXLBDM LIKE '1%') t "
                        + "WHERE r.DQDM='{0}' AND t.DQDM='{0}';", safeDqdm);
                    }
                    break;

                case "j2":
                    if (levelNum == -1)
                    {
                        // j2 mirrors j1 but takes schools whose XXLBDM does not start with 1.
                        sql = "SELECT DISTINCT r.* FROM regioninfo r"
                        + ",(SELECT js.DQDM FROM jtable_data_state js JOIN schoolinfo s ON js.dwdm=s.xxdm WHERE js.DWOption=0 AND js.State<>3 AND s.XXLBDM not LIKE '1%') t "
                        + "WHERE r.levelNum=2 AND LEFT(t.DQDM,LENGTH(r.DQDM))=r.DQDM;";
                    }
                    else if (levelNum <= 2)
                    {
                        sql = string.Format("SELECT DISTINCT r.* FROM regioninfo r"
                        + ",(SELECT js.DQDM FROM jtable_data_state js JOIN schoolinfo s ON js.dwdm=s.xxdm WHERE js.DWOption=0 AND js.State<>3 AND s.XXLBDM not LIKE '1%') t "
                        + "WHERE r.levelNum=2 and r.DQDM LIKE '{0}%' " +
                                              "AND LEFT(t.DQDM,LENGTH(r.DQDM))=r.DQDM;", safeDqdm);
                    }
                    else
                    {
                        sql = string.Format("SELECT DISTINCT r.* FROM regioninfo r"
                        + ",(SELECT js.DQDM FROM jtable_data_state js JOIN schoolinfo s ON js.dwdm=s.xxdm WHERE js.DWOption=0 AND js.State<>3 AND s.XXLBDM not LIKE '1%') t "
                        + "WHERE r.DQDM='{0}' AND t.DQDM='{0}';", safeDqdm);
                    }

                    break;

                case "j3":
                    if (levelNum == -1)//若是国家级的账号，则显示所有的区县级地区
                    {
                        // Cases j3 to jb join state rows directly on DQDM with DWOption=1, so only
                        // regions with their own state row appear.
                        sql = "SELECT DISTINCT r.* FROM regioninfo r "
                        + "JOIN jtable_data_state js ON r.DQDM=js.DQDM "
                        + "WHERE js.DWOption=1 AND js.State<>3 AND r.levelNum=2 AND LENGTH(r.DQDM)<=6;";
                    }
                    else if (levelNum <= 2)//省级，则显示本省所有的区县级地区
                    {
                        sql = string.Format("SELECT DISTINCT r.* FROM regioninfo r "
                        + "JOIN jtable_data_state js ON r.DQDM=js.DQDM "
                        + "WHERE js.DWOption=1 AND js.State<>3 AND r.levelNum=2 AND LENGTH(r.DQDM)<=6 and r.DQDM LIKE '{0}%';", safeDqdm);
                    }
                    // For j3, levels above 2 leave sql empty, so the method returns an empty list.
                    break;

                case "j4":
                    if (levelNum == -1)//若是国家级的账号，则显示所有的省级地区
                    {
                        sql = "SELECT DISTINCT r.* FROM regioninfo r "
                        + "JOIN jtable_data_state js ON r.DQDM=js.DQDM "
                        + "WHERE js.DWOption=1 AND js.State<>3 AND r.levelNum=1;";
                    }
                    else if (levelNum <= 1)//省级，则显示本省
                    {
                        sql = string.Format("SELECT DISTINCT r.* FROM regioninfo r "
                        + "JOIN jtable_data_state js ON r.DQDM=js.DQDM "
                        + "WHERE js.DWOption=1 AND js.State<>3 AND r.levelNum=1 AND r.DQDM LIKE '{0}%';", safeDqdm);
                    }
                    break;
                case "j5":
                    if (levelNum == -1)//若是国家级的账号，则显示所有的国家级地区
                    {
                        sql = "SELECT DISTINCT r.* FROM regioninfo r "
                        + "JOIN jtable_data_state js ON r.DQDM=js.DQDM "
                        + "WHERE js.DWOption=1 AND js.State<>3 AND r.levelNum=0;";
                    }
                    else if (levelNum <= 0)//省级，则显示本省
                    {
                        sql = string.Format("SELECT DISTINCT r.* FROM regioninfo r "
                        + "JOIN jtable_data_state js ON r.DQDM=js.DQDM "
                        + "WHERE js.DWOption=1 AND js.State<>3 AND r.levelNum=0 AND r.DQDM like '{0}%';", safeDqdm);
                    }
                    break;
                case "jb":
                    if (levelNum == -1)//若是国家级的账号，则显示所有的国家级地区
                    {
                        sql = "SELECT DISTINCT r.* FROM regioninfo r "
                        + "JOIN jtable_data_state js ON r.DQDM=js.DQDM "
                        + "WHERE js.DWOption=1 AND js.State<>3 and (r.levelNum=2 or r.levelNum=-1);";
                    }
                    else if (levelNum <= 2)//省级，则显示本省
                    {
                        // Like the other branches, the level 2 list here is limited by the prefix.
                        sql = string.Format("SELECT DISTINCT r.* FROM regioninfo r "
                        + "JOIN jtable_data_state js ON r.DQDM=js.DQDM "
                        + "WHERE js.DWOption=1 AND js.State<>3 and r.levelNum=2 AND r.DQDM LIKE '{0}%';", safeDqdm);
                    }
                    break;
            }

            // Any jtableType not listed, or a level outside a case's branches, leaves sql empty;
            // no query runs and an empty list is returned.
            if (sql != null && sql != string.Empty)
            {
                using (DbDataReader dr = SqlHelper.DataBaseHelper.ExecuteReader(System.Data.CommandType.Text, sql))
                {
                    while (dr.Read())
                    {
                        result.Add(new ModelRegionInfo(dr));
                    }
                }
            }
            return result;
        }

        #endregion
    }
}
