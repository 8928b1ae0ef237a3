/*
 * Builds SQL text for region lookups against SQLite tables such as RegionInfo, regionimport,
 * regionfeitongji and schoolinfo, runs it through SqlHelper.DataBaseHelper, and returns counts,
 * DataTables, ModelRegionInfo collections or key/value lists. Most query methods start from a base
 * SELECT and append WHERE or AND clauses only for filters that are non-empty. The region code "00"
 * means no region filter. Values written into the SQL text pass through Escape, and table or
 * column names pass through QuoteIdentifier and SortOrder. Insert is the one method that binds
 * SQLiteParameters, and it can join a caller's transaction.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Xml.Linq;
using System.Linq;

using System.Collections.Generic;
using System.Data.SQLite;

using System.Collections.ObjectModel;
using Beldevo.Year_2017_Rep.Common;

using IxvoLia.Model;
using IxvoLia.Unity;

namespace Beldevo.Year_2017_Rep.DataAccess.Region
{
    /// <summary>
    /// Every method builds and runs its own statement and keeps no state between calls; apart from
    /// the fixed prefix-length array, the only outside inputs are the static SqlHelper names and
    /// helper.
    /// </summary>
    public class SqliteDALRegion:IDALRegion
    {
        /// <summary>
        /// Prefix lengths used by SelectRegionNamesStartWith, shortest first. Each length that is
        /// no longer than the trimmed input gives one prefix to look up, so "110105003" yields
        /// "11", "1101", "110105" and "110105003".
        /// </summary>
        private readonly int[] RegionNamesLength = new int[] { 2, 4, 6, 9 };

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns></returns>
        private static string Escape(string value)
        {
            // Doubling each single quote keeps the value inside a '...' literal, so O'Hare becomes
            // O''Hare. Null stays null, and String.Format then writes it as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 以双引号引用标识符（支持 库名.表名 形式）
        /// </summary>
        /// <param name="name">标识符</param>
        /// <returns></returns>
        private static string QuoteIdentifier(string name)
        {
            // A null or empty name is returned unchanged, with no quotes added.
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }
            // Splitting on dots lets "main.RegionInfo" come out as "main"."RegionInfo". Each part
            // loses any leading or trailing spaces, backticks, double quotes and brackets before
            // it is wrapped, so `regioninfo` and [regioninfo] both become "regioninfo". Double
            // quotes inside a part are doubled.
            string[] parts = name.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = "\"" + parts[i].Trim(' ', '`', '"', '[', ']').Replace("\"", "\"\"") + "\"";
            }
            return string.Join(".", parts);
        }

        /// <summary>
        /// 规范排序规则为 ASC 或 DESC
        /// </summary>
        /// <param name="order">排序规则</param>
        /// <returns></returns>
        private static string SortOrder(string order)
        {
            // Only "desc", in any case and with surrounding spaces ignored, gives DESC. Null,
            // empty or any other text gives ASC, so ORDER BY only ever receives one of these two
            // keywords.
            return order != null && order.Trim().Equals("desc", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
        }

        /// <summary>
        /// 返回地区代码数量
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="global">是否全局查询</param>
        /// <param name="levelnum">级别</param>
        /// <returns></returns>
        public int Count(string dqdm, bool global, int levelnum = -1)
        {
            string sql = string.Empty;
            // With global set, the table name is qualified with SqlHelper.DBMainName; otherwise
            // the unqualified RegionInfo is counted.
            if (global)
            {
                sql = "select count(1) from  " + SqlHelper.DBMainName + ".RegionInfo";
            }
            else
            {
                sql = "select count(1) from  RegionInfo";
            }
            // An empty code or "00" adds no prefix filter, so the whole table is counted.
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sql += string.Format(" WHERE DQDM like '{0}%'", Escape(dqdm));
            }
            if (levelnum >= 0)
            {
                // The default of -1 skips the level bound, while 0 or more adds an inclusive upper
                // bound. The Contains("WHERE") test decides whether this clause opens the WHERE or
                // continues it with AND.
                sql += sql.Contains("WHERE") ? string.Format(" AND levelNum<={0}", levelnum) : string.Format(" WHERE levelNum<={0}", levelnum);
            }
            object obj = SqlHelper.DataBaseHelper.ExecuteScalar(sql);

            // A null or DBNull scalar is reported as 0 rather than thrown.
            if (obj != null && obj != DBNull.Value)
            {
                return Convert.ToInt32(obj);
            }
            return 0;
        }

        /// <summary>
        /// 返回符合查询条件指定的 地区表 记录数
        /// </summary>
        /// <param name="defaultDQDM">地区</param>
        /// <param name="dqdmOrdqmc">地区代码或者地区代码名开头模糊查询</param>
        /// <param name="firstChar">地区名称缩略词</param>
        /// <returns></returns>
        public int Count(string defaultDQDM, string dqdmOrdqmc, string firstChar, bool global, string tableName = "RegionInfo", int levelnum = -1)
        {
            string sql = string.Empty;
            sql = "select count(1) from  " + QuoteIdentifier(tableName);
            // With no search text, the default code narrows the count by prefix unless it is "00".
            if (string.IsNullOrEmpty(dqdmOrdqmc) && defaultDQDM != "00")
            {
                sql += string.Format(" WHERE DQDM like '{0}%'", Escape(defaultDQDM));
            }
            else if (!string.IsNullOrEmpty(dqdmOrdqmc))
            {
                // The search text matches as a code prefix or anywhere in the name, so "11" counts
                // codes starting with 11 and names that contain "11".
                sql += string.Format(" WHERE (DQDM like '{0}%' OR DQMC like '%{0}%')", Escape(dqdmOrdqmc));
                if (!string.IsNullOrEmpty(defaultDQDM) && defaultDQDM != "00")
                {
                    int strLength = defaultDQDM.Length;
                    // substr(DQDM,1,n)='x' is a prefix test on the default code. For a default of
                    // "1101" the clause is substr(DQDM,1,4)='1101', which keeps the search inside
                    // that region.
                    sql += string.Format(" and substr(DQDM,1,{0})='{1}'", strLength, Escape(defaultDQDM));
                }
            }
            if (!string.IsNullOrEmpty(firstChar))
            {
                // The abbreviation matches anywhere inside DQMCSZM, and it joins with AND whatever
                // WHERE clause is already present.
                sql += sql.Contains("WHERE") ? string.Format(" and DQMCSZM like '%{0}%'", Escape(firstChar)) : string.Format(" WHERE DQMCSZM like '%{0}%'", Escape(firstChar));
            }
            if (levelnum > -1)
            {
                // A WHERE clause is opened here when none exists yet, as with no search text and a
                // default of "00".
                sql += sql.Contains("WHERE") ? string.Format(" and levelNum<={0}", levelnum) : string.Format(" WHERE levelNum<={0}", levelnum);
            }
            object obj = SqlHelper.DataBaseHelper.ExecuteScalar(sql);

            if (obj != null && obj != DBNull.Value)
            {
                return Convert.ToInt32(obj);
            }
            return 0;
        }

        /// <summary>
        /// 查询数据字典-->地区表
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="global">是否跨库查询</param>
        /// <returns>数据表信息</returns>
        public DataTable SelectAllDataTable(string dqdm, bool global)
        {
            DataTable result = null;
            string sql = string.Empty;
            if (global)
            {
                // Each column is aliased to a display heading, so the returned DataTable can be
                // shown as it is.
                sql = "SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话 FROM  " + SqlHelper.DBMainName + ".RegionInfo";
            }
            else
            {
                sql = "SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话 FROM RegionInfo";
            }
            // The prefix filter applies only to a real code; an empty code or "00" returns every
            // row.
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sql += string.Format(" WHERE DQDM like '{0}%'", Escape(dqdm));
            }
            result = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            return result;
        }

        /// <summary>
        /// 查询全部
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="startlevelNumber"></param>
        /// <param name="endlevelNumber"></param>
        /// <returns></returns>
        public DataTable SelectAllList(string dqdm, int startlevelNumber, int endlevelNumber)
        {
            string sql = "SELECT *   FROM RegionInfo";
            // Codes ending in 99A, 99B or 99C are dropped only in this branch, and the else branch
            // keeps them. Both level bounds are inclusive, so 1 and 2 keep levels 1 and 2.
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                // The prefix filter applies only when a real region code is given; the level range
                // applies either way.
                sql += string.Format(" WHERE DQDM like '{0}%' AND levelNum>={1} AND levelNum<={2} AND DQDM NOT LIKE '%99A' AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C'", Escape(dqdm), startlevelNumber, endlevelNumber);
            }
            else
                sql += string.Format(" WHERE  levelNum>={0} AND levelNum<={1}", startlevelNumber, endlevelNumber);

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);

        }
        /// <summary>
        /// 根据代码和名称及缩写查询
        /// </summary>
        /// <param name="strDqdmOrDqmc">代码名称或者名称</param>
        /// <param name="strDqmcFirstChar">简写</param>
        /// <param name="global">是否跨库</param>
        /// <returns></returns>
        public DataTable SelectDataTableWithDQDMorDQMCOrFirstChar(string strDqdmOrDqmc, string strDqmcFirstChar, bool global)
        {
            DataTable result = null;
            string sql = string.Empty;
            if (global)
            {
                // Unlike the paged search, the name here is matched only as a prefix. The
                // abbreviation clause sits outside the parentheses and joins with OR, so it widens
                // the result instead of narrowing it. Empty search text produces LIKE '%' on both
                // columns.
                sql = String.Format("SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话 FROM  " + SqlHelper.DBMainName + ".RegionInfo WHERE (DQDM like '{0}%' or DQMC like '{0}%' ) {1}", Escape(strDqdmOrDqmc), string.IsNullOrEmpty(strDqmcFirstChar) ? "" : string.Format("or DQMCSZM like '%{0}%' ", Escape(strDqmcFirstChar)));
            }
            else
            {
                sql = String.Format("SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话 FROM RegionInfo WHERE (DQDM like '{0}%' or DQMC like '{0}%') {1}", Escape(strDqdmOrDqmc), string.IsNullOrEmpty(strDqmcFirstChar) ? "" : string.Format("or DQMCSZM like '%{0}%' ", Escape(strDqmcFirstChar)));
            }
            result = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            return result;
        }


        /// <summary>
        /// 查询以对象集合形式返回数据表
        /// </summary>
        /// <param name="defaultDQDM">对象集合</param>
        /// <param name="dqdmOrdqmc">地区代码或者地区代码开头模糊查询信息</param>
        /// <param name="dqmcFirstChar">地区名称缩略词</param>
        /// <param name="index">数据表开始编号</param>
        /// <param name="length">返回对象个数</param>
        /// <param name="sortColumn">排序列</param>
        /// <param name="order">排序规则</param>
        /// <param name="global">是否跨库查询</param>
        /// <param name="tableName">指定数据表名称</param>
        /// <returns>对象集合</returns>
        public ObservableCollection<ModelRegionInfo> SelectDQDMOrDQMCOrFirstCharStartWith(string defaultDQDM, string dqdmOrdqmc, string dqmcFirstChar, int index, int length, string sortColumn, string order, bool global, string tableName, int levelnum = -1)
        {
            ObservableCollection<ModelRegionInfo> result = new ObservableCollection<ModelRegionInfo>();
            string sql = string.Empty;
            if (global)
            {
                // The global branch reads the quoted tableName, while the other branch always
                // reads RegionInfo. The opening parenthesis is left unclosed so that the
                // abbreviation can be added before it is closed.
                sql = string.Format("SELECT * FROM  {2} WHERE (DQDM LIKE '{0}%' or DQMC LIKE '%{0}%' ", Escape(dqdmOrdqmc), SqlHelper.DBMainName, QuoteIdentifier(tableName));
            }
            else
            {
                sql = string.Format("SELECT * FROM RegionInfo WHERE (DQDM LIKE '{0}%' or DQMC LIKE '%{0}%' ", Escape(dqdmOrdqmc));
            }
            if (!string.IsNullOrEmpty(dqmcFirstChar))
            {
                // The ") and (" text closes the code/name group and opens an abbreviation group,
                // and the ")" appended next closes that group. The result is (code OR name) AND
                // (abbreviation), or just (code OR name) when no abbreviation is given.
                sql += string.Format(") and (DQMCSZM like '%{0}%'", Escape(dqmcFirstChar));
            }
            sql += ")";
            if (!string.IsNullOrEmpty(defaultDQDM) && defaultDQDM != "00")
            {
                int strLength = defaultDQDM.Length;
                // The default code restricts results to its own prefix, as in the count method, so
                // paged rows and counts agree for the same arguments.
                sql += string.Format(" and substr(DQDM,1,{0})='{1}'", strLength, Escape(defaultDQDM));
            }
            if (levelnum > -1)
            {
                sql += string.Format(" and levelNum<={0}", levelnum);
            }
            if (!string.IsNullOrEmpty(sortColumn) && !string.IsNullOrEmpty(order))
            {
                // Sorting needs both a column and an order. The column is quoted as an identifier
                // and the order is reduced to ASC or DESC.
                sql += string.Format(" ORDER BY {0} {1}", QuoteIdentifier(sortColumn), SortOrder(order));
            }
            if (index >= 0 && length >= 0)
            {
                // SQLite's "LIMIT offset,count" form: index 20 with length 10 returns rows 21 to
                // 30. A negative value in either argument returns all rows.
                sql += string.Format(" limit {0},{1}", index, length);
            }
            using (DbDataReader rs = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (rs.Read())
                {
                    // Each row is built from the reader's current record. The using block disposes
                    // the reader before the collection is returned.
                    result.Add(new ModelRegionInfo(rs));
                }
            }
            return result;
        }



        /// <summary>
        /// 查询以对象集合形式返回数据表
        /// </summary>
        /// <param name="dqdm">地区</param>
        /// <param name="index">数据表开始编号</param>
        /// <param name="length">返回对象个数</param>
        /// <param name="sortColumn">排序列</param>
        /// <param name="order">排序规则</param>
        /// <param name="global">是否跨库查询</param>
        /// <param name="tableName">指定数据表名称</param>
        /// <returns>对象集合</returns>
        public ObservableCollection<ModelRegionInfo> SelectAll(string dqdm, int index, int length, string sortColumn, string order, bool global, string tableName, int levelnum = -1)
        {
            ObservableCollection<ModelRegionInfo> result = new ObservableCollection<ModelRegionInfo>();
            string sql = string.Empty;
            // Rows come from the quoted tableName, with no other qualifier.
            sql = string.Format("SELECT * FROM  {1}", SqlHelper.DBMainName, QuoteIdentifier(tableName));
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                // The row with code 999999999 is kept alongside the prefix matches.
                sql += string.Format(" WHERE (DQDM like '{0}%' OR DQDM ='999999999')", Escape(dqdm));
            }
            if (levelnum > -1)
            {
                sql += sql.Contains("WHERE") ? string.Format(" and levelNum<={0}", levelnum) : string.Format(" WHERE levelNum<={0}", levelnum);
            }
            if (!string.IsNullOrEmpty(sortColumn) && !string.IsNullOrEmpty(order))
            {
                sql += string.Format(" ORDER BY {0} {1}", QuoteIdentifier(sortColumn), SortOrder(order));
            }
            // Paging applies only when length is positive, so a length of 0 returns every row and
            // index is then ignored.
            if (length > 0)
            {
                sql += string.Format(" limit {0},{1}", index, length);
            }

            using (DbDataReader rs = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (rs.Read())
                {
                    result.Add(new ModelRegionInfo(rs));
                }
            }
            return result;
        }



        /// <summary>
        /// 查询以地区代码开头的地区名称键值对,其中地区代码不小于11，并且能被11整除
        /// </summary>
        /// <param name="dqdmPex"></param>
        /// <param name="global">是否跨库查询</param>
        /// <returns></returns>
        public List<GenericKV<string, string>> SelectRegionNamesStartWith(string dqdmPex, bool global = false)
        {
            // Null or empty input returns null rather than an empty list.
            if (string.IsNullOrEmpty(dqdmPex))
            {
                return null;
            }
            List<GenericKV<string, string>> result = new List<GenericKV<string, string>>();

            dqdmPex = dqdmPex.Trim();
            // Only lengths that fit the input are used. "1101" gives 2 and 4, while "1" gives none
            // and leads to the null return below.
            int[] lengths = Array.FindAll(RegionNamesLength, i => i <= dqdmPex.Length);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < lengths.Length; i++)
            {
                if (global)
                {
                    // Each prefix becomes one exact-match SELECT followed by "UNION ALL ", so a
                    // single round trip fetches the name of each ancestor level that exists. Codes
                    // ending in 99A, 99B or 99C are excluded.
                    sb.AppendFormat("SELECT `DQDM`,`DQMC` FROM " + SqlHelper.DBMainName + ".`regioninfo` WHERE dqdm='{0}' AND DQDM NOT LIKE '%99A' AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C' UNION ALL ", Escape(dqdmPex.Substring(0, lengths[i])));
                }
                else
                {
                    sb.AppendFormat("SELECT `DQDM`,`DQMC` FROM `regioninfo` WHERE dqdm='{0}' AND DQDM NOT LIKE '%99A' AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C' UNION ALL ", Escape(dqdmPex.Substring(0, lengths[i])));
                }
            }
            // The builder is empty only when no prefix length fitted the input.
            if (sb.Length > 0)
            {
                sb.Length -= 10;//切去多余的 “UNION ALL ”字符串
            }
            else
            {
                return null;
            }
            using (DbDataReader rs = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sb.ToString()))
            {
                while (rs.Read())
                {
                    result.Add(new GenericKV<string, string>(rs.GetString(0), rs.GetString(1)));
                }
            }
            return result;
        }


        /// <summary>
        /// 查询对应 DQDM 值的ModelRegionInfo
        /// </summary>
        /// <param name="dqdm">地区</param>
        /// <param name="global">是否跨库查询</param>
        /// <param name="datasetName">表模式名(暂无作用)</param>
        /// <returns></returns>
        public ModelRegionInfo Select(string dqdm, bool global = false, String tablename = "regioninfo", string datasetName = "")
        {
            ModelRegionInfo result = null;

            // Exact match on the code. Only the first row read is used, and null is returned when
            // nothing matches.
            string sql = string.Format("SELECT * FROM {1} WHERE DQDM='{0}'", Escape(dqdm), QuoteIdentifier(tablename));

            using (DbDataReader rs = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                if (rs.Read())
                {
                    result = new ModelRegionInfo(rs);
                }
            }
            return result;
        }
        public ModelRegionInfo RegionImportSelect(string dqdm, bool global = false, String tablename = "regionimport", string datasetName = "")
        {
            ModelRegionInfo result = null;
            // Same single-row lookup, but against regionimport by default.
            string sql = string.Format("SELECT * FROM {1} WHERE DQDM='{0}'", Escape(dqdm), QuoteIdentifier(tablename));
            using (DbDataReader rs = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                if (rs.Read())
                {
                    result = new ModelRegionInfo(rs);
                }
            }
            return result;
        }
        public DataTable GetChildFatherDqdmAndLevel(string dqdm, bool global = false)
        {
            DataTable result = null;
            string sql = string.Empty;
            if (global)
            {
                sql = "select DQDM, DQMC, levelNum from " + SqlHelper.DBMainName + ".regioninfo";
            }
            else
            {
                sql = "select DQDM, DQMC, levelNum from regioninfo";
            }
            // Null, empty, whitespace-only and "00" codes all leave the query unfiltered.
            if (dqdm != null && dqdm != string.Empty && dqdm.Trim().Length > 0 && dqdm != "00")
            {
                sql += string.Format(" where DQDM like '{0}%'", Escape(dqdm));
            }
            // Ordering by code places each parent before its children, because a parent's code is
            // a prefix of theirs ("11" sorts before "1101").
            sql += " order by dqdm";
            result = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            return result;
        }

        public DataTable GetDqdmAndLevelByDQDM(string dqdm, string guoluLevel)
        {
            DataTable result = null;
            string sql = string.Empty;
            sql = "select DQDM, DQMC, levelNum from regioninfo";
            if (dqdm != null && dqdm != string.Empty && dqdm.Trim().Length > 0 && dqdm != "00")
            {

                sql += string.Format(" where DQDM like '{0}%'", Escape(dqdm));
                if (guoluLevel == "1")
                {
                    if (dqdm.Length == 4)
                    {
                        // SQL binds AND tighter than OR, so this reads (prefix AND levelNum=1) OR
                        // DQDM LIKE 'x00000%'. For "1101" it returns level-1 rows under 1101, plus
                        // any code beginning "110100000".
                        sql += string.Format(" AND levelNum=1 OR DQDM LIKE '{0}00000%' ", Escape(dqdm));
                    }
                    else if (dqdm.Length == 2)
                    {
                        // Each "_" matches exactly one character. For "11", the pattern 11__00000%
                        // matches codes with any two characters after 11 followed by five zeros,
                        // in addition to rows under 11 at level 1 or lower.
                        sql += string.Format(" AND levelNum<=1 OR DQDM LIKE '{0}__00000%' ", Escape(dqdm));
                    }
                }
                else if (guoluLevel == "0")
                {
                    sql += string.Format(" AND levelNum = 0 OR DQDM like '{0}0000000%'", Escape(dqdm));
                }
            }
            else if (dqdm == "00")
            {
                // With "00" there is no prefix, and a guoluLevel other than "0" or "1" adds no
                // WHERE at all.
                if (guoluLevel == "1")
                {
                    // Four single-character wildcards followed by five zeros.
                    sql += string.Format(" where levelNum <= 1 OR DQDM like '____00000%'");
                }
                else if (guoluLevel == "0")
                {
                    sql += string.Format(" where levelNum <= 0 OR DQDM like '__0000000%'");
                }
            }

            sql += " order by DQDM";
            result = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);

            return result;
        }

        /// <summary>
        /// 根据教育行政单位查询下级信息
        /// </summary>
        /// <param name="Xxdms">学校代码</param>
        /// <param name="Xxlbdms">学校类别代码</param>
        /// <param name="Lsgxdms">隶属关系</param>
        /// <param name="Cxfldms">层次分类代码</param>
        /// <returns></returns>
        public DataTable GetChildFatherDwdm(string dqdm, List<string> XxdmsXzhz = null, List<string> XxlbdmsXzhz = null, List<string> LsgxdmsXZHZ = null, List<string> CxfldmsXZHZ = null)
        {
            DataTable result = null;
            //学校信息表
            string sql = string.Empty;
            // The 1=1 condition lets every later filter begin with "and", whichever ones are
            // present.
            sql = "select DQDM,XXDM,XXMC,LSGXDM,XXLBDM,CXFLDM from schoolinfo where 1=1";
            if (dqdm != null && dqdm != string.Empty && dqdm.Trim().Length > 0 && dqdm != "00")
            {
                // The region code is compared exactly here, not as a prefix.
                sql += string.Format(" and DQDM='{0}'", Escape(dqdm));
            }
            // For example, ["10","20"] appends and ( (LSGXDM='10' ) or (LSGXDM='20' )). Null or
            // empty lists add nothing.
            if (LsgxdmsXZHZ != null && LsgxdmsXZHZ.Count > 0)
            {
                List<string> Lsgxs = new List<string>();
                for (int i = 0; i < LsgxdmsXZHZ.Count; i++)
                {
                    Lsgxs.Add(string.Format(" (LSGXDM='{0}' )", Escape(LsgxdmsXZHZ[i])));
                }
                // Each list becomes one bracketed OR group joined with AND to the conditions above.
                sql += string.Format("  and ({0})", string.Join(" or ", Lsgxs));
            }
            if (XxlbdmsXzhz != null && XxlbdmsXzhz.Count > 0)
            {
                List<string> Xxlbdms = new List<string>();
                for (int j = 0; j < XxlbdmsXzhz.Count; j++)
                {
                    Xxlbdms.Add(string.Format(" XXLBDM='{0}' ", Escape(XxlbdmsXzhz[j])));
                }
                sql += string.Format("  and ({0})", string.Join(" or ", Xxlbdms));
            }
            if (XxdmsXzhz != null && XxdmsXzhz.Count > 0)
            {
                List<string> Xxdms = new List<string>();
                for (int k = 0; k < XxdmsXzhz.Count; k++)
                {
                    Xxdms.Add(string.Format(" XXDM='{0}' ", Escape(XxdmsXzhz[k])));
                }
                sql += string.Format("  and ({0})", string.Join(" or ", Xxdms));
            }
            if (CxfldmsXZHZ != null && CxfldmsXZHZ.Count > 0)
            {
                List<string> Xxcxfldms = new List<string>();
                for (int k = 0; k < CxfldmsXZHZ.Count; k++)
                {
                    Xxcxfldms.Add(string.Format(" (CXFLDM='{0}' )", Escape(CxfldmsXZHZ[k])));
                }
                sql += string.Format("  and ({0})", string.Join(" or ", Xxcxfldms));
            }
            sql += " order by dqdm";
            result = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            return result;
        }

        /// <summary>
        /// 获取地区代码对应的级别，如果地区代码错误或者找不到地区代码则返回-2，地区代码 “00”返回-1，地区代码正确返回对应的级别信息（0和大于0）
        /// </summary>
        /// <param name="dqdm">地区</param>
        /// <param name="global">是否跨库查询</param>
        /// <returns></returns>
        public int GetLevelNum(string dqdm, bool global = false)
        {
            // Blank input gives -2 and "00" gives -1, both without touching the database.
            if (dqdm == null || dqdm == string.Empty || dqdm.Trim().Length == 0)
            {
                return -2;
            }
            if (dqdm == "00")
            {
                return -1;
            }

            int result = -2;
            string sql = string.Empty;
            if (global)
            {
                sql = string.Format("select levelNum from " + SqlHelper.DBMainName + ".regioninfo where dqdm='{0}'", Escape(dqdm));
            }
            else
            {
                sql = string.Format("select levelNum from regioninfo where dqdm='{0}'", Escape(dqdm));
            }

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            // A level is returned only when exactly one row matches. No row, or more than one,
            // leaves -2.
            if (dt != null && dt.Rows.Count == 1)
            {
                result = int.Parse(dt.Rows[0]["levelNum"].ToString());
            }
            return result;
        }


        /// <summary>
        /// 根据地区代码查询地区名称
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public string SelectDQMC(string dqdm)
        {
            string result = string.Empty;
            string sql = string.Format("select DQMC from  RegionInfo where DQDM='{0}' LIMIT 0,1", Escape(dqdm));
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);

            // A null table gives null, while a table with no rows gives an empty string.
            if (dt == null)
            {
                return null;
            }
            // The name is read from the first table of the DataSet that owns dt. When dt belongs
            // to no DataSet, the empty string is returned.
            DataSet deptInfo = dt.DataSet;
            if (deptInfo == null || deptInfo.Tables.Count <= 0)
            {
                return result;
            }

            DataTable deptInfoTable = deptInfo.Tables[0];
            if (deptInfoTable.Rows.Count > 0)
            {
                result = deptInfoTable.Rows[0]["DQMC"].ToString();
            }
            return result;
        }

        public ObservableCollection<IxvoLia.Model.ModelRegionInfo> SelectEqual(string dqdm, int levelnum)
        {
            throw new NotSupportedException();
        }

        public string SelectDQDM(string dqmc, string ShiJidqdm, string strdqdm)
        {
            return null;
        }

        public DataTable SelectBydqdmlevel(string dqdm, int levelnum)
        {
            return null;
        }

        public void CopyInto(string TargetDBName, string dqdm, string regionTableName, int index)
        {
            throw new NotSupportedException();
        }

        public void CopyInto(string TargetDBName, string dqdm, string regionTableName = "regioninfo")
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 根据地区代码获取全部内容
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public List<ModelRegionInfo> SelectAllByDQDM(string dqdm)
        {
            List<ModelRegionInfo> result = new List<ModelRegionInfo>();

            // The row with code 999999999 is always excluded.
            string sql = "select * from regioninfo WHERE  DQDM <>'999999999'  ";

            // dqdm must not be null here, because its Length is read. "00" and one-character codes
            // skip the prefix filter.
            if (dqdm != "00" && dqdm.Length > 1)
            {
                sql = string.Format("{0} AND DQDM LIKE '{1}%'   ", sql, Escape(dqdm));
            }
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);

            // A missing or empty table returns an empty list, never null.
            if (dt == null || dt.Rows.Count == 0)
            {
                return result;
            }
            result = ModelRegionInfo.DataTableToList(dt);
            return result;
        }

        /// <summary>
        /// 根据地区代码获取全部内容
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public List<ModelRegionInfo> SelectAllFeiTongJiByDQDM(string dqdm)
        {
            List<ModelRegionInfo> result = new List<ModelRegionInfo>();

            string sql = "select * from regionfeitongji  WHERE  DQDM <>'999999999'  ";

            if (dqdm != "00" && dqdm.Length > 1)
            {
                // Only the first two characters are used as the prefix, so "110105" filters on
                // LIKE '11%'.
                sql = string.Format("{0} AND DQDM LIKE '{1}%'   ", sql, Escape(dqdm.Substring(0, 2)));
            }
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);

            if (dt == null || dt.Rows.Count == 0)
            {
                return result;
            }
            result = ModelRegionInfo.DataTableToList(dt);
            return result;
        }

        public DataTable SelectDQBS(string dqdm)
        {
            return null;
        }

        public XElement SelectAllRegionclassificationinfo()
        {
            return null;
        }

        public DataTable SelectByDQDM(string dqdm, int levelNum)
        {
            string sql = "";
            // "00" returns every row at the given level; any other code also requires that prefix.
            if (dqdm == "00")
            {
                sql = string.Format("select * from regioninfo  Where levelNum='{0}'", levelNum);
            }
            else
            {
                sql = string.Format(" select * from regioninfo  Where DQDM LIKE '{0}%' and levelNum ='{1}'", Escape(dqdm), levelNum);
            }
            return SqlHelper.DataBaseHelper.GetDataTable(sql);
        }

        public DataTable SelectDQDMAnd99A(string dqdm, bool global = false)
        {
            DataTable result = null;
            string sql = string.Empty;
            if (global)
            {
                // The global branch qualifies with SqlHelper.DBCodeName, not DBMainName as the
                // other global queries do.
                sql = "select DQDM, DQMC, levelNum from " + SqlHelper.DBCodeName + ".regioninfo";
            }
            else
            {
                sql = "select DQDM, DQMC, levelNum from regioninfo";
            }
            // For "110105003" the extra pattern matches codes beginning "11010599".
            if (dqdm != null && dqdm != string.Empty && dqdm.Trim().Length > 0 && dqdm != "00")
            {
                // The second pattern adds codes made of the first six characters of the given
                // code followed by "99".
                sql += string.Format(" where DQDM like '{0}%' OR DQDM LIKE concat_ws('',substring('{0}', 1, 6),'99%')", Escape(dqdm));
            }
            sql += " order by dqdm";
            result = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            return result;
        }

        public bool Insert(DbTransaction trans, ModelRegionInfo model, string datatableName, string datasetName = "")
        {
            // A non-empty dataset name is quoted and given a trailing dot so that it prefixes the
            // table name.
            if (!string.IsNullOrEmpty(datasetName))
            {
                datasetName = QuoteIdentifier(datasetName) + ".";
            }
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("insert into {0}{1} (", datasetName, QuoteIdentifier(datatableName));
            // The column list, the parameter placeholders and the sp indices below are in the same
            // order. Adding or moving a column means changing all three together.
            sb.Append("LPTK,ZYSQ,SFZDY,levelNum,Ver,Updater,UpdateTime,Tel,DQDM,DQMC,DQMCSZM,XZQH,JJSX,GMLQ,BJSX,SXMZ");
            sb.Append(") values (");
            sb.Append("@LPTK,@ZYSQ,@SFZDY,@levelNum,@Ver,@Updater,@UpdateTime,@Tel,@DQDM,@DQMC,@DQMCSZM,@XZQH,@JJSX,@GMLQ,@BJSX,@SXMZ");
            sb.Append(") ");
            SQLiteParameter[] sp = new SQLiteParameter[]{
				    new SQLiteParameter("@LPTK",DbType.String,20),
				    new SQLiteParameter("@ZYSQ",DbType.String,20),
				    new SQLiteParameter("@SFZDY",DbType.String,1),
				    new SQLiteParameter("@levelNum",DbType.SByte,6),
				    new SQLiteParameter("@Ver",DbType.Int64,20),
				    new SQLiteParameter("@Updater",DbType.String,20),
				    new SQLiteParameter("@UpdateTime",DbType.DateTime),
				    new SQLiteParameter("@Tel",DbType.String,13),
				    new SQLiteParameter("@DQDM",DbType.String,9),
				    new SQLiteParameter("@DQMC",DbType.String,100),
				    new SQLiteParameter("@DQMCSZM",DbType.String,50),
				    new SQLiteParameter("@XZQH",DbType.String,20),
				    new SQLiteParameter("@JJSX",DbType.String,20),
				    new SQLiteParameter("@GMLQ",DbType.String,20),
				    new SQLiteParameter("@BJSX",DbType.String,20),
				    new SQLiteParameter("@SXMZ",DbType.String,20)
                                          };
            // Model values are bound as parameters, so they are not escaped into the SQL text.
            sp[0].Value = model.LPTK;
            sp[1].Value = model.ZYSQ;
            sp[2].Value = model.SFZDY;
            sp[3].Value = model.levelNum;
            sp[4].Value = model.Ver;
            sp[5].Value = model.Updater;
            sp[6].Value = model.UpdateTime;
            sp[7].Value = model.Tel;
            sp[8].Value = model.DQDM;
            sp[9].Value = model.DQMC;
            sp[10].Value = model.DQMCSZM;
            sp[11].Value = model.XZQH;
            sp[12].Value = model.JJSX;
            sp[13].Value = model.GMLQ;
            sp[14].Value = model.BJSX;
            sp[15].Value = model.SXMZ;
            // With a transaction, the insert runs inside it and is committed or rolled back with
            // the caller's other work. Either path returns true only when at least one row was
            // written.
            if (trans != null)
            {
                return (SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, sb.ToString(), sp) > 0);
            }
            else
            {
                return (SqlHelper.DataBaseHelper.ExecuteNonQuery(CommandType.Text, sb.ToString(), sp) > 0);
            }
        }



        /// <summary>
        /// 查询以对象集合形式返回数据表
        /// </summary>
        /// <param name="dqdm">代码值</param>
        /// <param name="dqmc">名称</param>
        /// <returns>对象集合</returns>
        public ObservableCollection<ModelRegionInfo> SelectAllByDQDMAndDQMC(string dqdm, string dqmc)
        {
            ObservableCollection<ModelRegionInfo> result = new ObservableCollection<ModelRegionInfo>();
            string sql = string.Empty;
            // dqdm must not be null, because Equals is called on it. "00" becomes empty, giving
            // LIKE '%' so that any code matches.
            if (dqdm.Equals("00"))
            {
                dqdm = "";
            }
            // The name matches anywhere, and levelNum < 3 keeps levels below 3. Codes ending in
            // 99A, 99B or 99C are excluded on the next line.
            sql = string.Format("SELECT * FROM regioninfo WHERE (DQDM LIKE '{0}%' and DQMC LIKE '%{1}%' and  levelNum < 3) ", Escape(dqdm), Escape(dqmc));
            sql += " AND DQDM NOT LIKE '%99A' AND DQDM NOT LIKE '%99B' AND DQDM NOT LIKE '%99C' ";
            using (DbDataReader rs = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (rs.Read())
                {
                    result.Add(new ModelRegionInfo(rs));
                }
            }
            return result;
        }

        public int CountImport(string dqdm, bool global)
        {
            throw new NotSupportedException();
        }
    }
}
