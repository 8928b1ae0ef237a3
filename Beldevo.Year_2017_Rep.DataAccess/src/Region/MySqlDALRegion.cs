/*
 * Builds MySQL query text for the region tables and schoolinfo, runs it through
 * SqlHelper.DataBaseHelper, and maps the rows to DataTables, ModelRegionInfo objects or code/name
 * pairs. Before values are spliced into the text, literal values pass through EscapeSql, table and
 * column names through QuoteIdentifier, sort directions through SortDirection, and numeric codes
 * through NumericLiteral; only Insert binds parameters. Most methods share the same rules: "00" or
 * an empty code means no code filter, a real code filters by prefix with LIKE, many list queries
 * drop codes ending in 99A, 99B or 99C, and global=true qualifies the table with
 * SqlHelper.DBCodeName. The only field is a fixed array of prefix lengths, so calls need no
 * particular order.
 */
using System.Text;
using System.Data;
using System.Xml.Linq;
using MySql.Data.MySqlClient;
using IxvoLia.Unity;
using System.Collections.ObjectModel;
using IxvoLia.Model;
using System.Data.Common;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Globalization;
namespace Beldevo.Year_2017_Rep.DataAccess.Region
{
    /// <summary>
    /// 操作地区信息的MySQL数据访问类
    /// </summary>
    public class MySqlDALRegion : IDALRegion
    {
        /// <summary>
        /// Prefix lengths tried by SelectRegionNamesStartWith, shortest first. Only lengths no
        /// longer than the trimmed input are used, so a 7-character code yields prefixes of length
        /// 2, 4 and 6, never 9.
        /// </summary>
        private readonly int[] RegionNamesLength = new[] { 2, 4, 6, 9 };

        /// <summary>
        /// 转义写入SQL字符串字面量的值
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Null comes back unchanged, and string.Format prints a null argument as nothing, so a
            // pattern such as LIKE '{0}%' becomes LIKE '%' and matches every non-null code.
            // Escaping only covers text placed inside quotes.
            return value == null ? null : global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// 以反引号引用库名、表名或列名（支持以点分隔的限定名）
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            // Each dot-separated part is wrapped in backticks, and any backtick inside it is
            // doubled, so "db.region" becomes `db`.`region` and a`b becomes `a``b`. A name that
            // contains a dot of its own cannot be expressed, because every dot splits it.
            return string.Join(".", name.Split('.').Select(p => "`" + p.Replace("`", "``") + "`"));
        }

        /// <summary>
        /// 规范排序方向，只接受 ASC 或 DESC
        /// </summary>
        private static string SortDirection(string order)
        {
            // Surrounding spaces and case are ignored, so " desc " yields DESC. Anything else,
            // including an empty string after trimming, raises ArgumentException, so callers test
            // for null or empty before calling.
            string direction = order.Trim().ToUpperInvariant();
            if (direction != "ASC" && direction != "DESC")
            {
                throw new ArgumentException("Invalid sort direction.", "order");
            }
            return direction;
        }

        /// <summary>
        /// 校验写入SQL的数值字面量
        /// </summary>
        private static string NumericLiteral(string value)
        {
            decimal number;
            // Only an optional sign, digits, one decimal point and surrounding white space pass,
            // so "1e3", "1,000" and "0x1F" are rejected with ArgumentException. Null is rejected
            // before any parsing.
            if (value == null || !decimal.TryParse(value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, CultureInfo.InvariantCulture, out number))
            {
                throw new ArgumentException("Invalid numeric value.", "value");
            }
            // The trimmed original text is returned, not the parsed decimal, so "007" stays "007"
            // in the SQL. The parse only proves that the text is numeric.
            return value.Trim();
        }

        #region Select

        /// <summary>
        /// Counts RegionInfo rows, optionally under a code prefix and up to a maximum level.
        /// Example: dqdm "13" with levelnum 1 gives WHERE DQDM like '13%' AND levelNum&lt;=1, while
        /// dqdm "00" with levelnum -1 counts the whole table.
        /// </summary>
        public int Count(string dqdm, bool global, int levelnum = -1)
        {
            string sql = string.Empty;

            if (global)
            {
                // SqlHelper.DBCodeName is spliced in as given and does not pass through
                // QuoteIdentifier.
                sql = "select count(1) from  " + SqlHelper.DBCodeName + ".RegionInfo";
            }
            else
            {
                sql = "select count(1) from  RegionInfo";
            }

            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sql += string.Format(" WHERE DQDM like '{0}%'", EscapeSql(dqdm));
            }

            if (levelnum >= 0)
            {
                // The level clause joins with AND only when the prefix clause has already opened a
                // WHERE. A negative levelnum adds no level limit.
                sql += sql.Contains("WHERE") ? string.Format(" AND levelNum<={0}", levelnum) : string.Format(" WHERE levelNum<={0}", levelnum);
            }

            // A null or DBNull scalar is reported as 0 instead of raising an error.
            object obj = SqlHelper.DataBaseHelper.ExecuteScalar(sql);
            if (obj != null && obj != DBNull.Value)
            {
                return Convert.ToInt32(obj);
            }
            return 0;
        }

        /// <summary>
        /// 根据大区代码获取当前表避署小区的条数, regionimport
        /// </summary>
        /// <param name="global"></param>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public int CountImport(string dqdm, bool global)
        {
            // Unlike Count, this compares the code for equality, not as a prefix, and "00" gets no
            // special treatment. ExecuteScalar<int> does the conversion.
            string sql = string.Empty;

            if (global)
            {
                sql = "select count(1) from  " + SqlHelper.DBCodeName + ".regionimport";
            }
            else
            {
                sql = "select count(1) from  regionimport";
            }
            sql += string.Format(" WHERE DQDM = '{0}'", EscapeSql(dqdm));

            return SqlHelper.DataBaseHelper.ExecuteScalar<int>(sql);
        }

        /// <summary>
        /// region Count
        /// </summary>
        /// <param name="dqdmOrdqmc"></param>
        /// <returns></returns>
        public int Count(string defaultDQDM, string dqdmOrdqmc, string firstChar, bool global, string tableName = "RegionInfo", int levelnum = -1)
        {
            // Works against any table name passed in, which is quoted by QuoteIdentifier; under
            // global it is qualified by SqlHelper.DBCodeName.
            string sql = string.Empty;

            if (global)
            {
                sql = "select count(1) from  " + SqlHelper.DBCodeName + "." + QuoteIdentifier(tableName);
            }
            else
            {
                sql = string.Format("select count(1) from {0}", QuoteIdentifier(tableName));
            }

            // The 99A/99B/99C exclusion always opens the where clause, so each later filter is
            // appended with and.
            sql += " where DQDM not like '%99A' and DQDM not like '%99B' and DQDM not like '%99C' ";
            // With no search text, defaultDQDM alone limits by prefix. A null defaultDQDM is not
            // "00", so it reaches EscapeSql and yields like '%'.
            if (string.IsNullOrEmpty(dqdmOrdqmc) && defaultDQDM != "00")
            {
                sql += string.Format(" and DQDM like '{0}%'", EscapeSql(defaultDQDM));
            }
            else if (!string.IsNullOrEmpty(dqdmOrdqmc))
            {
                // Search text matches either a code prefix or any part of the name, and the same
                // escaped value fills both places.
                sql += string.Format(" and (DQDM like '{0}%' OR DQMC like '%{0}%') ", EscapeSql(dqdmOrdqmc));
                if (!string.IsNullOrEmpty(defaultDQDM) && defaultDQDM != "00")
                {
                    int defaultDQDMLength = defaultDQDM.Length;

                    // MySQL SubString is 1-based, so defaultDQDM "13" tests that the first two
                    // characters of DQDM equal '13', which is the same restriction as a '13%'
                    // prefix.
                    sql += string.Format(" and SubString(DQDM,1,{0})='{1}'", defaultDQDMLength, EscapeSql(defaultDQDM));
                }
            }

            // First letters are matched anywhere in DQMCSZM, so "BJ" also matches a value that
            // only contains BJ in the middle.
            if (!string.IsNullOrEmpty(firstChar))
            {
                if (!sql.Contains("where"))
                {
                    sql += string.Format(" where DQMCSZM like '%{0}%'", EscapeSql(firstChar));
                }
                else
                {
                    sql += string.Format(" and DQMCSZM like '%{0}%'", EscapeSql(firstChar));
                }
            }

            // The level limit is inclusive, and -1 or below adds no limit.
            if (levelnum > -1)
            {
                if (!sql.Contains("where"))
                {
                    sql += string.Format(" where levelNum<={0}", levelnum);
                }
                else
                {
                    sql += string.Format(" and levelNum<={0}", levelnum);
                }
            }

            // As in the other Count overload, a null or DBNull scalar becomes 0.
            object obj = SqlHelper.DataBaseHelper.ExecuteScalar(sql);
            if (obj != null && obj != DBNull.Value)
            {
                return Convert.ToInt32(obj);
            }
            return 0;
        }

        /// <summary>
        /// 返回所有 DataTable
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable SelectAllDataTable(string dqdm, bool global)
        {
            // Each column is aliased to a Chinese display heading, so callers read the columns by
            // those headings, not by the database names. DQMCSZM and levelNum are not selected.
            DataTable dataTable = null;
            string sql = string.Empty;

            if (global)
            {
                sql = "SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话 FROM  " + SqlHelper.DBCodeName + ".RegionInfo";
            }
            else
            {
                sql = "SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话 FROM RegionInfo";
            }

            // Empty or "00" returns every row. Otherwise only rows whose code starts with dqdm
            // come back, and 99A/99B/99C codes are not excluded.
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sql += string.Format(" WHERE DQDM like '{0}%'", EscapeSql(dqdm));
            }

            dataTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            return dataTable;
        }

        /// <summary>
        /// region 获取 DataTable
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable SelectAllList(string dqdm, int startlevelNumber, int endlevelNumber)
        {
            // Always reads the unqualified RegionInfo of the current connection and returns every
            // column. Both level bounds are inclusive, so start 1 and end 2 keep exactly levels 1
            // and 2.
            string sql = "SELECT * FROM RegionInfo";

            // Both level bounds always apply. With a real prefix, 99A/99B/99C codes are dropped;
            // otherwise those codes are kept.
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sql += string.Format(" WHERE DQDM like '{0}%' AND levelNum>={1} AND levelNum<={2} AND DQDM NOT LIKE '%99A' AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C'", EscapeSql(dqdm), startlevelNumber, endlevelNumber);
            }
            else
            {
                sql += string.Format(" WHERE  levelNum>={0} AND levelNum<={1}", startlevelNumber, endlevelNumber);
            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
        }

        /// <summary>
        ///  region获取 xls
        /// </summary>
        /// <param name="strDqdmOrDqmc">地区代码或地区名称</param>
        /// <param name="strDqmcFirstChar">地区名称首字母</param>
        /// <returns></returns>
        public DataTable SelectDataTableWithDQDMorDQMCOrFirstChar(string strDqdmOrDqmc, string strDqmcFirstChar, bool global)
        {
            DataTable dataTable = null;
            string strSql = string.Empty;

            // Here DQMC is matched as a prefix, not a substring. The initials test is joined with
            // or, so it widens the match instead of narrowing it. The 99A/99B/99C codes are not
            // excluded.
            if (global)
            {
                // Both values go through EscapeSql; an empty first-letter value adds no initials test.
                strSql = string.Format("SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话 FROM  " + SqlHelper.DBCodeName + ".RegionInfo WHERE (DQDM like '{0}%' or DQMC like '{0}%' ) {1}", EscapeSql(strDqdmOrDqmc), string.IsNullOrEmpty(strDqmcFirstChar) ? "" : string.Format("or DQMCSZM like '%{0}%' ", EscapeSql(strDqmcFirstChar)));
            }
            else
            {
                strSql = string.Format("SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话 FROM RegionInfo WHERE (DQDM like '{0}%' or DQMC like '{0}%') {1}", EscapeSql(strDqdmOrDqmc), string.IsNullOrEmpty(strDqmcFirstChar) ? "" : string.Format("or DQMCSZM like '%{0}%' ", EscapeSql(strDqmcFirstChar)));
            }

            dataTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql, null);
            return dataTable;
        }

        /// <summary>
        ///  地区代码、名称或者首字母
        /// </summary>
        /// <param name="dqdmOrdqmc"></param>
        /// <param name="dqmcFirstChar"></param>
        /// <returns></returns>
        public ObservableCollection<ModelRegionInfo> SelectDQDMOrDQMCOrFirstCharStartWith(string defaultDQDM, string dqdmOrdqmc, string dqmcFirstChar, int index, int length, string sortColumn, string order, bool global, string tableName, int levelnum = -1)
        {
            // Paged search: the search text matches a code prefix or a name substring. A null or
            // empty search text becomes '%', which matches every row whose code or name is not
            // null.
            ObservableCollection<ModelRegionInfo> listModelRegion = new ObservableCollection<ModelRegionInfo>();
            string sql = string.Empty;

            if (global)
            {
                sql = string.Format("SELECT * FROM  {1}.{2} WHERE (DQDM LIKE '{0}%' or DQMC LIKE '%{0}%') ", EscapeSql(dqdmOrdqmc), SqlHelper.DBCodeName, QuoteIdentifier(tableName));
            }
            else
            {
                sql = string.Format("SELECT * FROM {1} WHERE (DQDM LIKE '{0}%' or DQMC LIKE '%{0}%') ", EscapeSql(dqdmOrdqmc), QuoteIdentifier(tableName));
            }

            if (!string.IsNullOrEmpty(dqmcFirstChar))
            {
                sql += string.Format(" AND DQMCSZM LIKE '%{0}%'", EscapeSql(dqmcFirstChar));
            }

            // These filters all join the search condition with AND, in this order: initials,
            // 99A/99B/99C exclusion, default prefix, then level.
            sql += " AND DQDM NOT LIKE '%99A' AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C' ";

            if (!string.IsNullOrEmpty(defaultDQDM) && defaultDQDM != "00")
            {
                sql += string.Format(" and DQDM like '{0}%'", EscapeSql(defaultDQDM));
            }
            if (levelnum > -1)
            {
                sql += string.Format(" AND levelNum<={0}", levelnum);
            }


            if (!string.IsNullOrEmpty(sortColumn) && !string.IsNullOrEmpty(order))
            {
                // Sorting happens only when both a column and a direction are given. The column is
                // quoted by QuoteIdentifier, and the direction must be ASC or DESC or
                // ArgumentException is raised.
                sql += string.Format(" ORDER BY {0} {1}", QuoteIdentifier(sortColumn), SortDirection(order));
            }

            // Paging applies only when both values are non-negative. LIMIT index,length skips
            // index rows, so index 20 with length 10 returns rows 21 to 30, and length 0 returns
            // no rows. A negative value in either disables paging.
            if (index >= 0 && length >= 0)
            {
                sql += string.Format(" LIMIT {0},{1}", index, length);
            }

            // Each row becomes a ModelRegionInfo through its reader constructor, and the using
            // block disposes the reader even if mapping throws.
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(System.Data.CommandType.Text, sql, null))
            {
                while (reader.Read())
                {
                    listModelRegion.Add(new ModelRegionInfo(reader));
                }
            }

            return listModelRegion;
        }

        /// <summary>
        /// 分页查询所有地区
        /// </summary>
        /// <param name="index">起始坐标</param>
        /// <param name="length">长度</param>
        /// <returns></returns>
        public ObservableCollection<ModelRegionInfo> SelectAll(string dqdm, int index, int length, string sortColumn, string order, bool global, string tableName, int levelnum = -1)
        {
            ObservableCollection<ModelRegionInfo> listModelRegion = new ObservableCollection<ModelRegionInfo>();
            string sql = string.Empty;
            StringBuilder strbuilder = new StringBuilder();

            if (global)
            {
                strbuilder.AppendFormat("SELECT * FROM  {0}.{1}", SqlHelper.DBCodeName, QuoteIdentifier(tableName));
            }
            else
            {
                strbuilder.AppendFormat("SELECT * FROM  {0}", QuoteIdentifier(tableName));
            }

            // The 99A/99B/99C exclusion always starts the WHERE, so every later filter uses AND.
            strbuilder.Append(" WHERE DQDM NOT LIKE '%99A' AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C' ");

            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                // With a real prefix, the row whose code is 999999999 is kept alongside the prefix
                // matches. With empty or "00", every code passes.
                strbuilder.AppendFormat(" AND (DQDM like '{0}%' OR DQDM = '999999999')  ", EscapeSql(dqdm));
            }

            if (levelnum > -1)
            {
                strbuilder.AppendFormat(" AND levelNum<={0}", levelnum);
            }

            if (!string.IsNullOrEmpty(sortColumn) && !string.IsNullOrEmpty(order))
            {
                strbuilder.AppendFormat(" ORDER BY {0} {1}", QuoteIdentifier(sortColumn), SortDirection(order));
            }

            // Here paging depends on length alone, so a length of 0 or less returns every row.
            // This differs from SelectDQDMOrDQMCOrFirstCharStartWith, where length 0 returns none.
            // index is used as given.
            if (length > 0)
            {
                strbuilder.AppendFormat(" LIMIT {0},{1}", index, length);
            }

            sql = strbuilder.ToString();

            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(System.Data.CommandType.Text, sql, null))
            {
                while (reader.Read())
                {
                    listModelRegion.Add(new ModelRegionInfo(reader));
                }
            }

            return listModelRegion;
        }

        /// <summary>
        /// 根据代码字母开头 获取地区列表
        /// </summary>
        /// <param name="dqdmPex"></param>
        /// <returns></returns>
        public List<GenericKV<string, string>> SelectRegionNamesStartWith(string dqdmPex, bool global = false)
        {
            // Empty input returns null, not an empty list.
            if (string.IsNullOrEmpty(dqdmPex))
                return null;

            List<GenericKV<string, string>> listModelRegion = new List<GenericKV<string, string>>();

            dqdmPex = dqdmPex.Trim();

            //regions lengths
            var indexs = Array.FindAll(RegionNamesLength, i => i <= dqdmPex.Length);

            // Example: "1301024" (7 characters) keeps lengths 2, 4 and 6, so the exact codes "13",
            // "1301" and "130102" are looked up. Input shorter than 2 characters keeps no length
            // and returns null below.
            StringBuilder stringBuilder = new StringBuilder();

            // One exact-match SELECT per prefix length is chained with UNION ALL, so each prefix
            // code that exists contributes one row.
            for (int i = 0; i < indexs.Length; i++)
            {
                if (global)
                {
                    stringBuilder.AppendFormat("SELECT DQDM,DQMC FROM " + SqlHelper.DBCodeName + ".regioninfo WHERE dqdm='{0}' AND DQDM NOT LIKE '%99A' AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C'  UNION ALL ", EscapeSql(dqdmPex.Substring(0, indexs[i])));
                }
                else
                {
                    stringBuilder.AppendFormat("SELECT DQDM,DQMC FROM regioninfo WHERE dqdm='{0}' AND DQDM NOT LIKE '%99A' AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C'  UNION ALL ", EscapeSql(dqdmPex.Substring(0, indexs[i])));
                }
            }

            // Each fragment ends with "UNION ALL " (10 characters, including the trailing space),
            // so cutting 10 characters removes only the last connector and leaves the two spaces
            // before it.
            if (stringBuilder.Length > 0)
            {
                // Remove UNION ALL
                stringBuilder.Length -= 10;
            }
            else
            {
                return null;
            }

            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, stringBuilder.ToString(), null))
            {
                while (reader.Read())
                {
                    // Columns 0 and 1 are DQDM and DQMC in the order selected, which gives
                    // code/name pairs.
                    listModelRegion.Add(new GenericKV<string, string>(reader.GetString(0), reader.GetString(1)));
                }
            }

            return listModelRegion;
        }

        /// <summary>
        /// 根据地区代码获取地区信息表
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public ModelRegionInfo Select(string dqdm, bool global = false, string tablename = "regioninfo", string datasetName = "")
        {
            // With datasetName set, the table is qualified by that quoted schema and the
            // 99A/99B/99C exclusion is skipped. Otherwise global chooses between
            // SqlHelper.DBCodeName and the current schema. Only the first row is mapped, and no
            // match returns null.
            ModelRegionInfo retModelProject = null;
            string sql = string.Empty;

            if (string.IsNullOrEmpty(datasetName))
            {
                if (global)
                {
                    sql = string.Format("SELECT * FROM " + SqlHelper.DBCodeName + "." + QuoteIdentifier(tablename) + " WHERE DQDM='{0}' AND DQDM not like '%99A' and DQDM not like '%99B' and DQDM not like '%99C'", EscapeSql(dqdm));
                }
                else
                {
                    sql = string.Format("SELECT * FROM {1} WHERE DQDM='{0}' AND DQDM not like '%99A' and DQDM not like '%99B' and DQDM not like '%99C' ", EscapeSql(dqdm), QuoteIdentifier(tablename));
                }
            }
            else
            {
                sql = string.Format("SELECT * FROM {1}.{2} WHERE DQDM='{0}' ", EscapeSql(dqdm), QuoteIdentifier(datasetName), QuoteIdentifier(tablename));
            }

            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                if (reader.Read())
                {
                    retModelProject = new ModelRegionInfo(reader);
                }
            }
            return retModelProject;
        }

        public ModelRegionInfo RegionImportSelect(string dqdm, bool global = false, string tablename = "regionimport", string datasetName = "")
        {
            // Same lookup as Select, but defaulting to regionimport and never excluding
            // 99A/99B/99C codes. Returns null when no row matches.
            ModelRegionInfo retModelProject = null;
            string sql = string.Empty;

            if (string.IsNullOrEmpty(datasetName))
            {
                if (global)
                {
                    sql = string.Format("SELECT * FROM " + SqlHelper.DBCodeName + "." + QuoteIdentifier(tablename) + " WHERE DQDM='{0}' ", EscapeSql(dqdm));
                }
                else
                {
                    sql = string.Format("SELECT * FROM {1} WHERE DQDM='{0}' ", EscapeSql(dqdm), QuoteIdentifier(tablename));
                }
            }
            else
            {
                sql = string.Format("SELECT * FROM {1}.{2} WHERE DQDM='{0}' ", EscapeSql(dqdm), QuoteIdentifier(datasetName), QuoteIdentifier(tablename));
            }

            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                if (reader.Read())
                {
                    retModelProject = new ModelRegionInfo(reader);
                }
            }
            return retModelProject;
        }

        /// <summary>
        /// 根据地区代码DQDM查询出该Dqdm下的所有地区信息。
        /// </summary>
        /// <param name="dqdm"></param>
        public List<ModelRegionInfo> SelectAllByDQDM(string dqdm)
        {
            // The 999999999 row is always left out. dqdm must not be null, because its Length is
            // read.
            List<ModelRegionInfo> retModelProject = new List<ModelRegionInfo>();
            string sql = "select * from regioninfo WHERE  DQDM <>'999999999'  ";
            // Only codes of two or more characters filter by prefix, so "00" or a single character
            // returns the whole table.
            if (dqdm != "00" && dqdm.Length > 1)
            {
                sql = string.Format("{0} AND DQDM LIKE '{1}%'   ", sql, EscapeSql(dqdm));
            }

            DataTable tableRet = SqlHelper.DataBaseHelper.GetDataTable(
                CommandType.Text,
                sql,
                null);

            // No rows gives an empty list, never null.
            if (tableRet == null || tableRet.Rows.Count == 0)
            {
                return retModelProject;
            }

            retModelProject = ModelRegionInfo.DataTableToList(tableRet);

            return retModelProject;
        }

        public List<ModelRegionInfo> SelectAllFeiTongJiByDQDM(string dqdm)
        {
            List<ModelRegionInfo> retModelProject = new List<ModelRegionInfo>();
            string sql = "select * from regionfeitongji  WHERE  DQDM <>'999999999'  ";
            if (dqdm != "00" && dqdm.Length > 1)
            {
                // Only the first two characters filter, so "130102" becomes LIKE '13%'.
                // SelectAllByDQDM, by contrast, uses the full code.
                sql = string.Format("{0} AND DQDM LIKE '{1}%'   ", sql, EscapeSql(dqdm.Substring(0, 2)));
            }

            DataTable tableRet = SqlHelper.DataBaseHelper.GetDataTable(
                CommandType.Text,
                sql,
                null);

            if (tableRet == null || tableRet.Rows.Count == 0)
            {
                return retModelProject;
            }

            retModelProject = ModelRegionInfo.DataTableToList(tableRet);

            return retModelProject;
        }

        #region 设置数据批次 需要的方法

        /// <summary>
        /// 获取地区、父地区信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetChildFatherDqdmAndLevel(string dqdm, bool global = false)
        {
            DataTable dataTable = null;
            string sql = string.Empty;

            if (global)
            {
                sql = "select DQDM, DQMC, levelNum from " + SqlHelper.DBCodeName + ".regioninfo";
            }
            else
            {
                sql = "select DQDM, DQMC, levelNum from regioninfo";
            }

            // Null, empty, blank or "00" returns all rows. The pattern sits in double quotes,
            // which MySQL reads as a string literal unless ANSI_QUOTES mode is on.
            if (dqdm != null && dqdm != string.Empty && dqdm.Trim().Length > 0 && dqdm != "00")
            {
                sql += string.Format(" where DQDM like \"{0}%\"", EscapeSql(dqdm));
            }

            // Ordering by code places a code before the longer codes that start with it, for
            // example "13" before "1301".
            sql += " order by dqdm";



            dataTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            return dataTable;
        }

        /// <summary>
        ///获取地区、父地区信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetDqdmAndLevelByDQDM(string dqdm, string guoluLevel)
        {
            DataTable dataTable = null;
            string sql = string.Empty;


            sql = "select DQDM, DQMC, levelNum from regioninfo";

            if (dqdm != null && dqdm != string.Empty && dqdm.Trim().Length > 0 && dqdm != "00")
            {
                sql += string.Format(" where DQDM like '{0}%'", EscapeSql(dqdm));

                // AND binds tighter than OR, so the appended text reads as (prefix AND level) OR
                // pattern. Example: dqdm "1301" with guoluLevel "1" gives where DQDM like '1301%'
                // AND levelNum=1 OR DQDM LIKE "130100000%". In the 2-character case, each _
                // matches any one character, so "13__00000%" accepts any two characters after
                // "13". Codes of other lengths keep only the prefix filter.
                if (guoluLevel == "1")//过录
                {
                    if (dqdm.Length == 4)
                    {
                        sql += string.Format(" AND levelNum=1 OR DQDM LIKE \"{0}00000%\" ", EscapeSql(dqdm));
                    }
                    else if (dqdm.Length == 2)
                    {
                        sql += string.Format(" AND levelNum<=1 OR DQDM LIKE \"{0}__00000%\" ", EscapeSql(dqdm));
                    }

                }
                else if (guoluLevel == "0") // 选送
                {
                    // With guoluLevel "0", level-0 rows under the prefix are kept, or codes made
                    // of dqdm followed by seven zeros. Any other guoluLevel leaves only the prefix
                    // filter.
                    sql += string.Format(" AND levelNum = 0 OR DQDM like '{0}0000000%'", EscapeSql(dqdm));
                }
            }
            else if (dqdm == "00")
            {
                // For "00", guoluLevel "1" keeps levels up to 1 or codes whose characters 5 to 9
                // are zeros, and "0" keeps levels up to 0 or codes whose characters 3 to 9 are
                // zeros. Other values, and a null or empty dqdm, add no WHERE.
                if (guoluLevel == "1")//过录
                {
                    sql += string.Format(" where levelNum <= 1 OR DQDM like '____00000%'");
                }
                else if (guoluLevel == "0") // 选送
                {
                    sql += string.Format(" where levelNum <= 0 OR DQDM like '__0000000%'");
                }
            }

            sql += " order by DQDM";

            dataTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            return dataTable;
        }

        /// <summary>
        /// 获取地区、父地区单位代码信息（筛选学校类别信息用）
        /// </summary>
        /// <returns></returns>
        public DataTable GetChildFatherDwdm(string dqdm,
            List<string> XxdmsXzhz = null, List<string> XxlbdmsXzhz = null, List<string> LsgxdmsXZHZ = null, List<string> CxfldmsXZHZ = null)
        {
            DataTable dataTable = null;
            string sql = string.Empty;

            // Reads schoolinfo, not a region table. A code filters by equality, not by prefix.
            sql = "select DQDM,XXDM,XXMC,LSGXDM,XXLBDM,CXFLDM from schoolinfo";

            if (dqdm != null && dqdm != string.Empty && dqdm.Trim().Length > 0 && dqdm != "00")
            {
                sql += string.Format(" where DQDM='{0}'", EscapeSql(dqdm));
            }

            // Each non-empty list becomes an OR group, joined to earlier filters with AND. The
            // test for " where " decides whether to open the WHERE or extend it. Example: dqdm
            // "130102" with LsgxdmsXZHZ ["1","2"] gives where DQDM='130102' and ( (LSGXDM=1 ) or
            // (LSGXDM=2 )).
            if (LsgxdmsXZHZ != null && LsgxdmsXZHZ.Count > 0)
            {
                List<string> strWheres = new List<string>();
                for (int i = 0; i < LsgxdmsXZHZ.Count; i++)
                {
                    // Numeric codes go through NumericLiteral, so a single non-numeric entry
                    // throws ArgumentException before any query runs.
                    strWheres.Add(string.Format(" (LSGXDM={0} )", NumericLiteral(LsgxdmsXZHZ[i])));

                }

                sql += string.Format(sql.Contains(" where ") ? "  and ({0})" : " where ({0})", string.Join(" or ", strWheres));
            }

            if (XxlbdmsXzhz != null && XxlbdmsXzhz.Count > 0)
            {
                List<string> strWheres = new List<string>();
                for (int i = 0; i < XxlbdmsXzhz.Count; i++)
                {
                    strWheres.Add(string.Format(" XXLBDM={0} ", NumericLiteral(XxlbdmsXzhz[i])));

                }

                sql += string.Format(sql.Contains(" where ") ? "  and ({0})" : " where ({0})", string.Join(" or ", strWheres));
            }

            if (XxdmsXzhz != null && XxdmsXzhz.Count > 0)
            {
                List<string> strWheres = new List<string>();
                for (int i = 0; i < XxdmsXzhz.Count; i++)
                {
                    // School codes are compared as quoted strings, so they are escaped rather than
                    // checked as numbers.
                    strWheres.Add(string.Format(" XXDM='{0}' ", EscapeSql(XxdmsXzhz[i])));

                }

                sql += string.Format(sql.Contains(" where ") ? "  and ({0})" : " where ({0})", string.Join(" or ", strWheres));
            }

            if (CxfldmsXZHZ != null && CxfldmsXZHZ.Count > 0)
            {
                List<string> strWheres = new List<string>();
                for (int i = 0; i < CxfldmsXZHZ.Count; i++)
                {
                    strWheres.Add(string.Format(" (CXFLDM={0} )", NumericLiteral(CxfldmsXZHZ[i])));

                }

                sql += string.Format(sql.Contains(" where ") ? "  and ({0})" : " where ({0})", string.Join(" or ", strWheres));
            }

            sql += " order by dqdm";
            dataTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            return dataTable;
        }
        #endregion

        /// <summary>
        /// 返回地区信息表中目标地区的LevelNum值
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public int GetLevelNum(string dqdm, bool global = false)
        {
            // Return codes: -2 for null, empty or blank input, -1 for "00", and otherwise the
            // stored level.
            if (dqdm == null
                || dqdm == string.Empty
                || dqdm.Trim().Length == 0)
            {
                return -2;
            }

            if (dqdm == "00")
            {
                return -1;
            }

            int levelNum = -2;

            string sql = string.Empty;

            if (global)
            {
                sql = string.Format("select levelNum from " + SqlHelper.DBCodeName + ".regioninfo where dqdm='{0}'", EscapeSql(dqdm));
            }
            else
            {
                sql = string.Format("select levelNum from regioninfo where dqdm='{0}'", EscapeSql(dqdm));
            }

            DataTable dataTable = SqlHelper.DataBaseHelper.GetDataTable(
                CommandType.Text,
                sql,
                null);

            // Only exactly one matching row is accepted; none or several leave -2. Int32.Parse
            // throws if the stored value is not an integer, for example DBNull, which prints as an
            // empty string.
            if (dataTable != null && dataTable.Rows.Count == 1)
            {
                levelNum = Int32.Parse(dataTable.Rows[0]["levelNum"].ToString());
            }

            return levelNum;
        }
        /// <summary>
        /// 通过代码查找名称
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public string SelectDQMC(string dqdm)
        {
            string levelNum = string.Empty;

            // LIMIT 0,1 keeps at most one row, even if the code appears more than once.
            string sql = string.Format("select DQMC from  RegionInfo where DQDM='{0}' LIMIT 0,1", EscapeSql(dqdm));

            DataTable dataTable = SqlHelper.DataBaseHelper.GetDataTable(
                CommandType.Text,
                sql,
                null);
            // Returns null when no table comes back and an empty string when there is no row. The
            // name is read from the first table of the owning DataSet, so a table with no DataSet
            // also yields an empty string.
            if (dataTable == null)
            {
                return null;
            }
            DataSet dataset = dataTable.DataSet;
            if (dataset != null && dataset.Tables.Count > 0)
            {
                DataTable tableDQMC = dataset.Tables[0];
                if (tableDQMC.Rows.Count > 0)
                {
                    levelNum = tableDQMC.Rows[0]["DQMC"].ToString();
                }
            }

            return levelNum;
        }
        /// <summary>
        ///获取帐号所引用地区代码的所属地区编码
        /// </summary>
        /// <param name="dqmc">地区名字</param>
        /// <param name="ShiJidqdm">实际的地区编码</param>
        /// <param name="strdqdm">帐号归属地区代码</param> 
        /// <returns></returns>
        public string SelectDQDM(string dqmc, string ShiJidqdm, string strdqdm)
        {

            string areaCode = string.Empty;
            // dqmc must not be null, because it is trimmed. With strdqdm "00" the name is searched
            // across the whole table; otherwise only under that code prefix.
            dqmc = dqmc.Trim();
            //如果是国家级
            string sql = string.Empty;
            if (strdqdm == "00")
            {
                sql = string.Format("select DQDM from RegionInfo where DQMC='{0}'",
                EscapeSql(dqmc));
            }
            else
            {
                sql = string.Format("select DQDM from RegionInfo where DQMC='{0}' and DQDM LIKE '{1}%'",
               EscapeSql(dqmc), EscapeSql(strdqdm));
            }

            DataTable dataTable = SqlHelper.DataBaseHelper.GetDataTable(
                CommandType.Text,
                sql,
                null);

            bool isFind = false;//是否查找到


            if (dataTable != null)
            {
                // A single name match wins outright. With several or no matches, ShiJidqdm picks
                // the first row starting with it, then the first row starting with its first two
                // characters; that second pass needs ShiJidqdm to have at least two characters.
                // Example: rows "130102" and "140102" with ShiJidqdm "1401" return "140102".
                // Without ShiJidqdm, an ambiguous or missing name returns an empty string.
                if (dataTable.Rows.Count == 1)
                {
                    areaCode = dataTable.Rows[0]["DQDM"].ToString();
                }
                else if (ShiJidqdm != null && ShiJidqdm != string.Empty && ShiJidqdm.Trim().Length != 0)
                {
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        if (dataTable.Rows[i]["DQDM"].ToString().StartsWith(ShiJidqdm))
                        {
                            isFind = true;
                            areaCode = dataTable.Rows[i]["DQDM"].ToString();
                            break;
                        }
                    }
                    if (!isFind)
                    {
                        for (int i = 0; i < dataTable.Rows.Count; i++)
                        {
                            if (dataTable.Rows[i]["DQDM"].ToString().StartsWith(ShiJidqdm.Substring(0, 2)))
                            {
                                isFind = true;
                                areaCode = dataTable.Rows[i]["DQDM"].ToString();
                                break;
                            }
                        }
                    }

                }
                else
                    return string.Empty;
            }
            return areaCode;
        }
        #endregion

        public void CopyInto(string TargetDBName, string dqdm, string regionTableName = "regioninfo")
        {
            string insertSource = string.Empty;

            // An empty dqdm, or any dqdm starting with "00", copies the whole table. Otherwise
            // only the first two characters are kept, so "130102" copies the codes under "13" plus
            // the 999999999 row.
            if (string.IsNullOrEmpty(dqdm) || (!string.IsNullOrEmpty(dqdm) && dqdm.StartsWith("00")))
            {
                // INSERT ... SELECT * needs the target table to have the same column count and
                // order as the source. The target schema and table names are quoted; the source
                // schema SqlHelper.DBCodeName is not.
                insertSource = string.Format("insert into {0}.{2} select * from {1}.{2}", QuoteIdentifier(TargetDBName), SqlHelper.DBCodeName, QuoteIdentifier(regionTableName));
            }
            else
            {
                if (dqdm.Length > 2)
                {
                    dqdm = dqdm.Substring(0, 2);
                }
                insertSource = string.Format("insert into {0}.{3} select * from {1}.{3} where dqdm like '{2}%' or dqdm='999999999'", QuoteIdentifier(TargetDBName), SqlHelper.DBCodeName, EscapeSql(dqdm), QuoteIdentifier(regionTableName));
            }

            SqlHelper.DataBaseHelper.ExecuteNonQuery(insertSource);
        }

        public void CopyInto(string TargetDBName, string dqdm, string regionTableName, int index)
        {
            string insertSource = string.Empty;
            string whereSource = string.Empty;

            // The copy runs only when information_schema shows that the target table exists.
            // Otherwise nothing happens and no error is raised.
            string selectSource = string.Format("SELECT * FROM information_schema.TABLES WHERE table_schema='{0}' AND TABLE_NAME='{1}'", EscapeSql(TargetDBName), EscapeSql(regionTableName));
            if (SqlHelper.DataBaseHelper.GetDataTable(selectSource).Rows.Count > 0)//选送端数据库中地区表才创建地区表
            {
                // For codes longer than two characters, "00" and every even-length prefix are
                // added as extra OR matches. Example: "130102" adds dqdm='00', '13', '1301' and
                // '130102', and a 9-character code adds lengths 2, 4, 6 and 8. Unlike the other
                // overload, dqdm is not shortened, so the LIKE uses the full code; dqdm must not
                // be null.
                if (dqdm.Length > 2)
                {
                    whereSource += " OR dqdm='00' ";
                    for (int n = 0; n < dqdm.Length / 2; n++)
                    {
                        whereSource += string.Format(" OR dqdm='{0}'", EscapeSql(dqdm.Substring(0, (n + 1) * 2)));
                    }
                }
                insertSource = string.Format("insert into {0}.{3} select * from {1}.{3} where dqdm like '{2}%' or dqdm='999999999'", QuoteIdentifier(TargetDBName), SqlHelper.DBCodeName, EscapeSql(dqdm), QuoteIdentifier(regionTableName));

                insertSource += whereSource;
                SqlHelper.DataBaseHelper.ExecuteNonQuery(insertSource);
            }
        }


        /// <summary>
        /// 查找当前区域下的同级地区
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ModelRegionInfo> SelectEqual(string dqdm, int levelnum)
        {

            ObservableCollection<ModelRegionInfo> listModelRegion = new ObservableCollection<ModelRegionInfo>();
            string sql = string.Empty;

            // Selects an exact level under a prefix, excludes 99A/99B/99C codes and orders by
            // code. The embedded line break is only white space in the SQL. "00" is not special
            // here and is used as a literal prefix.
            sql = string.Format("SELECT * FROM RegionInfo WHERE DQDM LIKE '{0}%' AND levelNum={1} AND DQDM NOT LIKE '%99B' \r\n                AND DQDM NOT LIKE '%99C' AND DQDM NOT LIKE '%99A' ORDER BY dqdm", EscapeSql(dqdm),
                levelnum);

            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql, null))
            {
                while (reader.Read())
                {
                    listModelRegion.Add(new ModelRegionInfo(reader));
                }
            }

            return listModelRegion;
        }
        /// <summary>
        /// 查找当前区域下的同级地区
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable SelectBydqdmlevel(string dqdm, int levelnum)
        {

            string sql = null;

            // For "00", every row up to the level is returned; otherwise only rows under the
            // prefix. The level test is inclusive, not exact, and 99A/99B/99C codes are kept.
            if (dqdm == "00")
            {
                sql = string.Format("SELECT * FROM RegionInfo WHERE levelNum<={0} order by dqdm", levelnum);
            }
            else
            {
                sql = string.Format("SELECT * FROM RegionInfo WHERE DQDM LIKE '{0}%' and levelNum<={1} order by dqdm", EscapeSql(dqdm), levelnum);
            }
            DataTable dataTable = SqlHelper.DataBaseHelper.GetDataTable(
               CommandType.Text,
               sql,
               null);

            return dataTable;
        }


        /// <summary>
        /// 获取地区对比
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable SelectDQBS(string dqdm)
        {//levelnum=-1 全国  0 省  1 市县 2 普通3 户口
            // Null or empty input returns null, and so does any code that GetLevelNum cannot
            // resolve to exactly one row.
            if (string.IsNullOrEmpty(dqdm))
            {
                return null;
            }
            string where = string.Empty;
            string sql;


            // The level is read from the local regioninfo (global false). The where clause then
            // collects the code, its shorter prefix codes and the levelnum -1 row.
            int levelNum = GetLevelNum(dqdm, false);
            switch (levelNum)
            {
                case -1:
                    where = " levelnum=-1 ";//全国
                    break;
                case 0://省
                    where = string.Format(" dqdm='{0}' or levelnum=-1 ", EscapeSql(dqdm));
                    break;
                // Level 1 adds the two-character prefix, so "1301" also matches '13'.
                case 1:
                    where = string.Format(" dqdm='{0}' or dqdm='{1}' or levelnum=-1 ", EscapeSql(dqdm), EscapeSql(dqdm.Substring(0, 2)));
                    break;
                case 2:
                case 3:
                    // For levels 2 and 3, a code ending in seven zeros skips the four-character
                    // prefix. Example: "130000000" gives dqdm='130000000' or dqdm='13', while
                    // "130102000" gives '130102000', '1301' and '13', each joined with or
                    // levelnum=-1. The code must have at least four characters for the Substring
                    // calls.
                    if (dqdm.Trim().EndsWith("0000000"))
                        where = string.Format(" dqdm='{0}' or dqdm='{1}' or levelnum=-1 ", EscapeSql(dqdm), EscapeSql(dqdm.Substring(0, 2)));
                    else
                        where = string.Format(" dqdm='{0}' or dqdm='{1}' or dqdm='{2}' or levelnum=-1 ", EscapeSql(dqdm), EscapeSql(dqdm.Substring(0, 4)), EscapeSql(dqdm.Substring(0, 2)));
                    break;
                default:
                    return null;
            }
            sql = string.Format("select levelnum,CLASSIFICATION from regionclassificationinfo where {0} ", where);

            return SqlHelper.DataBaseHelper.GetDataTable(sql);
        }

        /// <summary>
        /// 查询整个表的数据
        /// </summary>
        /// <returns></returns>
        public XElement SelectAllRegionclassificationinfo()
        {
            // Does not query through SqlHelper; the element comes from RegionHelper.GetElement,
            // keyed by this fixed name.
            string fileName = "regionclassificationinfo";
            return RegionHelper.GetElement(fileName);
        }

        /// <summary>
        /// 根据条件 地区信息
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable SelectByDQDM(string dqdm, int levelNum)
        {
            string sql = "";
            // "00" lists every row at the exact level; otherwise only rows under the prefix. In
            // both cases 99A/99B/99C codes are dropped.
            if (dqdm == "00")
            {
                sql = string.Format("select DQDM, DQMC, levelNum from regioninfo  Where levelNum={0} AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C' AND DQDM NOT LIKE '%99A' ORDER BY DQDM", levelNum);
            }
            else
            {
                sql = string.Format(" select DQDM, DQMC, levelNum from regioninfo  Where DQDM LIKE '{0}%' and levelNum ={1} AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C' AND DQDM NOT LIKE '%99A' ORDER BY DQDM", EscapeSql(dqdm), levelNum);
            }
            return SqlHelper.DataBaseHelper.GetDataTable(sql);
        }

        #region SelectDQDMAnd99A


        /// <summary>
        /// 地区代码 与 99A地区
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="global"></param>
        /// <returns></returns>
        public DataTable SelectDQDMAnd99A(string dqdm, bool global = false)
        {
            DataTable dataTable = null;
            string sql = string.Empty;

            if (global)
            {
                sql = "select DQDM, DQMC, levelNum from " + SqlHelper.DBCodeName + ".regioninfo";
            }
            else
            {
                sql = "select DQDM, DQMC, levelNum from regioninfo";
            }

            if (dqdm != null && dqdm != string.Empty && dqdm.Trim().Length > 0 && dqdm != "00")
            {
                // Also keeps codes that start with the first six characters of dqdm followed by
                // 99. Example: "130102001" gives '13010299%', and a shorter code such as "13"
                // gives '1399%' because substring stops at the end. concat_ws with an empty
                // separator simply joins the parts.
                sql += string.Format(" where DQDM like \"{0}%\" OR DQDM LIKE concat_ws('',substring('{0}', 1, 6),'99%')", EscapeSql(dqdm));
            }

            sql += " order by dqdm";
            dataTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            return dataTable;
        }

        #endregion



        #region insert

        /// <summary>
        /// 全部
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="model"></param>
        /// <param name="datatableName"></param>
        /// <param name="datasetName"></param>
        /// <returns></returns>
        public bool Insert(DbTransaction trans, ModelRegionInfo model, string datatableName, string datasetName = "")
        {
            if (!string.IsNullOrEmpty(datasetName))
            {
                // A dataset name becomes a quoted schema prefix with its trailing dot; without
                // one, the table in the current schema is used.
                datasetName = QuoteIdentifier(datasetName) + ".";
            }

            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("insert into {0}{1} (", datasetName, QuoteIdentifier(datatableName));
            strSql.Append("LPTK,ZYSQ,SFZDY,levelNum,Ver,Updater,UpdateTime,Tel,DQDM,DQMC,DQMCSZM,XZQH,JJSX,GMLQ,BJSX,SXMZ");
            strSql.Append(") values (");
            strSql.Append("?LPTK,?ZYSQ,?SFZDY,?levelNum,?Ver,?Updater,?UpdateTime,?Tel,?DQDM,?DQMC,?DQMCSZM,?XZQH,?JJSX,?GMLQ,?BJSX,?SXMZ");
            strSql.Append(") ");

            // Parameters are bound by position, so parameters[i] must stay aligned with both the
            // column list and the ?names above. Adding a column means adding it in all three
            // places, in the same order.
            MySqlParameter[] parameters = new MySqlParameter[] 
            {
                new MySqlParameter("?LPTK", MySqlDbType.VarChar,20),
				new MySqlParameter("?ZYSQ", MySqlDbType.VarChar,20),
				new MySqlParameter("?SFZDY", MySqlDbType.VarChar,1),
				new MySqlParameter("?levelNum", MySqlDbType.Int32,6),
				new MySqlParameter("?Ver", MySqlDbType.Double,20),
				new MySqlParameter("?Updater", MySqlDbType.VarChar,20),
				new MySqlParameter("?UpdateTime", MySqlDbType.DateTime),
				new MySqlParameter("?Tel", MySqlDbType.VarChar,13),
                new MySqlParameter("?DQDM", MySqlDbType.VarChar,9),
				new MySqlParameter("?DQMC", MySqlDbType.VarChar,100),
				new MySqlParameter("?DQMCSZM", MySqlDbType.VarChar,50),
				new MySqlParameter("?XZQH", MySqlDbType.VarChar,20),
				new MySqlParameter("?JJSX", MySqlDbType.VarChar,20),
				new MySqlParameter("?GMLQ", MySqlDbType.VarChar,20),
				new MySqlParameter("?BJSX", MySqlDbType.VarChar,20),
				new MySqlParameter("?SXMZ", MySqlDbType.VarChar,20),};

            parameters[0].Value = model.LPTK;
            parameters[1].Value = model.ZYSQ;
            parameters[2].Value = model.SFZDY;
            parameters[3].Value = model.levelNum;
            parameters[4].Value = model.Ver;
            parameters[5].Value = model.Updater;
            // UpdateTime is sent as a date-only string, so the time of day is not stored.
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

            // Runs inside the transaction passed in. True means at least one row was inserted.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSql.ToString(), parameters) > 0;
        }
        #endregion
        /// <summary>
        /// 不分页查询地区信息
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public ObservableCollection<ModelRegionInfo> SelectAllByDQDMAndDQMC(string dqdm, string dqmc)
        {
            ObservableCollection<ModelRegionInfo> listModelRegion = new ObservableCollection<ModelRegionInfo>();
            string sql = string.Empty;
            // dqdm must not be null. "00" becomes an empty prefix, so LIKE '%' matches every code,
            // and a null or empty dqmc likewise matches every name.
            if (dqdm.Equals("00"))
            {
                dqdm = "";
            }
            // Only levels below 3 are listed, with no paging or sorting.
            sql = string.Format("SELECT * FROM regioninfo WHERE (DQDM LIKE '{0}%' and DQMC LIKE '%{1}%' and  levelNum < 3) ", EscapeSql(dqdm), EscapeSql(dqmc)
                );
            sql += " AND DQDM NOT LIKE '%99A' AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C' ";
            using (DbDataReader reader = SqlHelper.DataBaseHelper.ExecuteReader(System.Data.CommandType.Text, sql, null))
            {
                while (reader.Read())
                {
                    listModelRegion.Add(new ModelRegionInfo(reader));
                }
            }

            return listModelRegion;
        }
    }
}
