/*
 * Reads and writes administrative-region rows in MySQL for IDALRegion. Each public method
 * assembles SQL text, runs it through SqlHelper.DataBaseHelper, and turns the result into a count,
 * a DataTable, a list of ModelRegionInfo or a single string. Where a method takes global, the
 * table name is prefixed with SqlHelper.DBCodeName, so the same query reads that database instead
 * of the connection's default one. In most methods region codes filter as prefixes with LIKE
 * 'code%', and an empty code or "00" drops that filter. String values are inlined through
 * EscapeValue and names through QuoteIdentifier, while Insert and CountImport bind parameters
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using IxvoLia.Model;
using System.Globalization;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using IxvoLia.Unity;
using MySql.Data.MySqlClient;

namespace IxvoLia.DataAccess.Region
{
    public class MySqlDALRegion: IDALRegion
    {
        /// <summary>
        /// 查询总记录数
        /// </summary>
        /// <returns></returns>
        public int Count(string dqdm, bool global, int levelnum = -1)
        {
            // Counts RegionInfo rows, optionally under a code prefix and at or below a level. The
            // number comes from ExecuteScalar, with a fallback of 0.
            string strSQL = string.Empty;
            if (global)
            {
                strSQL = "select count(1) from  " + SqlHelper.DBCodeName + ".RegionInfo";
            }
            else
            {
                strSQL = "select count(1) from  RegionInfo";
            }
            // An empty code or "00" leaves the count unfiltered by code. Example: dqdm "1301"
            // appends WHERE DQDM like '1301%'.
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                strSQL += string.Format(" WHERE DQDM like '{0}%'", EscapeValue(dqdm));

                
            }
            // A negative levelnum, including the default -1, skips the level filter. A value of 0
            // or more keeps levels up to and including it.
            if (levelnum >= 0)
            {
                // The built text is checked for WHERE to choose between AND and WHERE. Example:
                // dqdm "1301" with levelnum 2 gives "... WHERE DQDM like '1301%' AND levelNum<=2",
                // while dqdm "00" with levelnum 2 gives "... WHERE levelNum<=2".
                strSQL += strSQL.Contains("WHERE") ? string.Format(" AND levelNum<={0}", levelnum) : string.Format(" WHERE levelNum<={0}", levelnum);
            }
            Object obj = SqlHelper.DataBaseHelper.ExecuteScalar(strSQL);
            // A null or DBNull scalar returns 0 instead of reaching Convert.ToInt32.
            if (obj != null && obj != DBNull.Value)
            {
                return Convert.ToInt32(obj);
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 根据地区代码或地区名称查询数量（支持模糊）
        /// </summary>
        /// <param name="defaultDQDM">默认地区代码</param>
        /// <param name="dqdmOrdqmc">地区代码或地区名称</param>
        /// <param name="firstChar">地区名称拼音首个字符</param>
        /// <param name="global">false时为本库的regioninfo，true时为dblogin的regioninfo</param>
        /// <param name="tableName"></param>
        /// <param name="levelnum"></param>
        /// <returns></returns>
        public int Count(string defaultDQDM, string dqdmOrdqmc, string firstChar , bool global, string tableName = "RegionInfo", int levelnum=-1)
        {
            // Counts rows of tableName (RegionInfo by default) that match several optional
            // filters: a code-or-name search, the default region, a pinyin-initial fragment and a
            // level cap.
            string strSQL = string.Empty;
            if (global)
            {
                strSQL = "select count(1) from  " + SqlHelper.DBCodeName + "." + QuoteIdentifier(tableName);
            }
            else
            {
                strSQL = string.Format("select count(1) from {0}",QuoteIdentifier(tableName));
            }

            // With no search text, the default code becomes the only prefix filter unless it is
            // "00". A null default also lands here. EscapeValue passes null through and
            // string.Format prints it as empty, so the filter becomes like '%', which matches
            // every non-null code.
            if (string.IsNullOrEmpty(dqdmOrdqmc) && defaultDQDM != "00")
            {
                strSQL += string.Format(" where DQDM like '{0}%'",  EscapeValue(defaultDQDM));
            }

            else if (!string.IsNullOrEmpty(dqdmOrdqmc))
            {
                // The search text matches a code prefix or any part of the name. The parentheses
                // keep this OR from absorbing the AND filters appended after it.
                strSQL += string.Format(" where (DQDM like '{0}%' OR DQMC like '%{0}%') ", EscapeValue(dqdmOrdqmc));

                if (!string.IsNullOrEmpty(defaultDQDM) && defaultDQDM!="00")
                {
                    // Comparing the first Length characters is a prefix test. Example: default
                    // "13" gives SubString(DQDM,1,2)='13', so a name hit outside region 13 is
                    // dropped.
                    int i = defaultDQDM.Length;//截取长度
                    strSQL += string.Format(" and SubString(DQDM,1,{0})='{1}'", i,EscapeValue(defaultDQDM));
                }

            }
            if (!string.IsNullOrEmpty(firstChar))
            {
                // The check looks for lowercase "where", and Contains is case-sensitive. The
                // clauses above are written in lowercase so that this check picks AND once any
                // filter exists.
                if (!strSQL.Contains("where"))
                {
                    strSQL += string.Format(" where DQMCSZM like '%{0}%'", EscapeValue(firstChar));
                }
                else
                {
                    strSQL += string.Format(" and DQMCSZM like '%{0}%'", EscapeValue(firstChar));
                }
            }
            // A levelnum of -1 or lower leaves levels unrestricted.
            if (levelnum > -1)
            {
                if (!strSQL.Contains("where"))
                {
                    strSQL += string.Format(" where levelNum<={0}", levelnum);
                }
                else
                {
                    strSQL += string.Format(" and levelNum<={0}", levelnum);
                }
            }
                // As in the other Count overload, a null or DBNull result counts as 0.
                Object obj = SqlHelper.DataBaseHelper.ExecuteScalar(strSQL);
            if (obj != null && obj != DBNull.Value)
            {
                return Convert.ToInt32(obj);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 查询所有地区集合,返回DataTable（用于SmartExcelPage中使用）
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="global">false时为本库的regioninfo，true时为dblogin的regioninfo</param>
        /// <returns>返回DataTable（用于SmartExcelPage中使用）</returns>
        public DataTable SelectAllDataTable(string dqdm, bool global)
        {
            // Returns the region columns under Chinese display headers, reading the code database
            // when global is set. Callers see the aliases as the DataTable's column names.
            string strSQL = string.Empty;

            if (global)
            {
                strSQL = "SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话 FROM  " + SqlHelper.DBCodeName + ".RegionInfo";
            }
            else
            {
                strSQL = "SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话 FROM RegionInfo";
            }
            // An empty code or "00" returns all regions. Any other code keeps only the codes that
            // start with it.
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                strSQL += string.Format(" WHERE DQDM like '{0}%'", EscapeValue(dqdm));
            }

            // No parameters are passed because every value is already inlined in the text.
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSQL, null);
        }

        /// <summary>
        /// 查询所有地区集合,返回DataTable
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <returns>返回DataTable</returns>
        public DataTable SelectAllList(string dqdm, int startlevelNumber, int endlevelNumber)
        {
            // Both level bounds are inclusive and appear in both branches; only the code prefix is
            // optional. Example: dqdm "13", 1, 2 gives WHERE DQDM like '13%' AND levelNum>=1 AND
            // levelNum<=2.
            string strSQL = "SELECT * FROM RegionInfo";
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                strSQL += string.Format(" WHERE DQDM like '{0}%' AND levelNum>={1} AND levelNum<={2}", EscapeValue(dqdm), startlevelNumber, endlevelNumber);
            }
            else
            {
                strSQL += string.Format(" WHERE  levelNum>={0} AND levelNum<={1}", startlevelNumber, endlevelNumber);
            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSQL, null);
        }

        /// <summary>
        /// 根据地区代码或地区名称查询（支持模糊）,返回DataTable对象
        /// </summary>
        /// <param name="strDqdmOrDqmc">地区代码或地区名称</param>
        /// <param name="strDqmcFirstChar">地区名称第一个汉字拼音第一个字母转换成大写留下的内容</param>
        /// <param name="global">false时为本库的regioninfo，true时为dblogin的regioninfo</param>
        /// <returns>返回DataTable</returns>
        public DataTable SelectDataTableWithDQDMorDQMCOrFirstChar(string strDqdmOrDqmc, string strDqmcFirstChar, bool global)
        {
            // Unlike the paged search below, the name match here is a prefix (DQMC like 'x%'). The
            // pinyin-initial fragment widens the result with OR instead of narrowing it.
            string strSQL = string.Empty;
            if (global)
            {
                // A null search text formats as empty, giving like '%' on both columns, so every
                // row with a non-null code or name comes back. Example: "13" with firstChar "B"
                // matches codes or names starting with 13, or DQMCSZM containing B.
                strSQL = string.Format("SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话 FROM  " + SqlHelper.DBCodeName + ".RegionInfo WHERE (DQDM like '{0}%' or DQMC like '{0}%' ) {1}", EscapeValue(strDqdmOrDqmc), string.IsNullOrEmpty(strDqmcFirstChar) ? "" : string.Format("or DQMCSZM like '%{0}%' ", EscapeValue(strDqmcFirstChar)));
            }
            else
            {
                strSQL = string.Format("SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话 FROM RegionInfo WHERE (DQDM like '{0}%' or DQMC like '{0}%') {1}", EscapeValue(strDqdmOrDqmc), string.IsNullOrEmpty(strDqmcFirstChar) ? "" : string.Format("or DQMCSZM like '%{0}%' ", EscapeValue(strDqmcFirstChar)));
            }
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSQL, null);
        }

        /// <summary>
        /// 根据地区代码或名称或拼音首字母模糊查询地区信息集合ObservableCollection<ModelRegionInfo>
        /// </summary>
        /// <param name="defaultDQDM">默认默认地区代码</param>
        /// <param name="dqdmOrdqmc">地区代码或地区名称</param>
        /// <param name="dqmcFirstChar">地区名称首字母</param>
        /// <param name="index">当前索引</param>
        /// <param name="length">记录数</param>
        /// <param name="sortColumn">排序字段名</param>
        /// <param name="order">升序/降序</param>
        /// <param name="global">dblogin/test</param>
        /// <param name="tableName">表名</param>
        /// <param name="levelnum"></param>
        /// <returns>ObservableCollection<ModelRegionInfo></returns>
        public ObservableCollection<ModelRegionInfo> SelectDQDMOrDQMCOrFirstCharStartWith(string defaultDQDM ,string dqdmOrdqmc, string dqmcFirstChar, int index, int length, string sortColumn, string order, bool global, string tableName, int levelnum=-1)
        {
            // Builds one page of matching regions. The code-or-name search always opens the WHERE,
            // and every other filter is ANDed after it. Sorting and then paging are appended in
            // that order because MySQL expects ORDER BY before LIMIT.
            ObservableCollection<ModelRegionInfo> list = new ObservableCollection<ModelRegionInfo>();


            string strSQL = string.Empty;
            if (global)
            {
                // The search OR sits in parentheses so that the ANDs appended below apply to both
                // halves. The code is matched as a prefix and the name as a substring.
                strSQL = string.Format("SELECT * FROM  {1}.{2} WHERE (DQDM LIKE '{0}%' or DQMC LIKE '%{0}%') ", EscapeValue(dqdmOrdqmc),SqlHelper.DBCodeName,QuoteIdentifier(tableName));
            }
            else
            {
                strSQL = string.Format("SELECT * FROM {1} WHERE (DQDM LIKE '{0}%' or DQMC LIKE '%{0}%') ", EscapeValue(dqdmOrdqmc), QuoteIdentifier(tableName));
            }
            
            if (!string.IsNullOrEmpty(dqmcFirstChar))
            {
                strSQL += string.Format(" and DQMCSZM like '%{0}%'", EscapeValue(dqmcFirstChar));
            }
            // Limits the page to the default region's subtree. A default of "00" or an empty one
            // applies no such limit.
            if (!string.IsNullOrEmpty(defaultDQDM) && defaultDQDM != "00")
            {
                strSQL += string.Format(" and DQDM like '{0}%'", EscapeValue(defaultDQDM));
            }
            if (levelnum > -1)
            {
                strSQL += string.Format(" and levelNum<={0}", levelnum);
            }
            // Sorting needs both a column and a direction. The column is backtick-quoted, and
            // SortDirection reduces the direction to ASC or DESC.
            if (!string.IsNullOrEmpty(sortColumn) && !string.IsNullOrEmpty(order))
            {
                strSQL += string.Format(" ORDER BY {0} {1}", QuoteIdentifier(sortColumn), SortDirection(order));
            }
            // MySQL reads LIMIT as offset,count: index 20 and length 10 return rows 21 to 30 of
            // the sorted result. A negative value in either drops paging. A length of 0 still
            // appends LIMIT and so returns no rows.
            if (index >= 0 && length >= 0)
            {
                strSQL += string.Format(" limit {0},{1}", index, length);
                    
            }
            // The using block disposes the reader after every row has been turned into a
            // ModelRegionInfo built straight from it.
            using (var dbDataReader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSQL))
            {
                while (dbDataReader.Read())
                {
                    list.Add(new ModelRegionInfo(dbDataReader));
                }
            }
            return list;
        }


        /// <summary>
        /// 查询所有地区集合,返回ObservableCollection<ModelRegionInfo>
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <param name="global">false时为本库的regioninfo，true时为dblogin的regioninfo</param>
        /// <returns>返回ObservableCollection<ModelRegionInfo></returns>
        public ObservableCollection<ModelRegionInfo> SelectAll(string dqdm, int index, int length, string sortColumn, string order, bool global, string tableName, int levelnum=-1)
        {
            // Follows the same paging pattern as the search above, but filters only by region
            // prefix and level.
            ObservableCollection<ModelRegionInfo> list = new ObservableCollection<ModelRegionInfo>();

            string strSQL = string.Empty;
            StringBuilder builder = new StringBuilder();
            if (global)
            {
                builder.AppendFormat("SELECT * FROM  {0}.{1}", SqlHelper.DBCodeName, QuoteIdentifier(tableName));
            }
            else
            {
                builder.AppendFormat("SELECT * FROM  {0}", QuoteIdentifier(tableName));
            }
            if (!string.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                // Whenever a prefix filter is applied, the row with code '999999999' is kept
                // alongside the prefix matches.
                builder.AppendFormat(" WHERE (DQDM like '{0}%'  OR DQDM ='999999999')  ", EscapeValue(dqdm));
            }
            if (levelnum > -1)
            {
                // The text built so far is checked for WHERE to choose AND or WHERE. Example: no
                // prefix with levelnum 1 gives SELECT * FROM  `RegionInfo` WHERE levelNum<=1.
                builder.Append( builder.ToString().Contains("WHERE") ? string.Format(" and levelNum<={0}", levelnum) : string.Format(" WHERE levelNum<={0}", levelnum));
            }
            if (!string.IsNullOrEmpty(sortColumn) && !string.IsNullOrEmpty(order))
            {
                builder.AppendFormat(" ORDER BY {0} {1}", QuoteIdentifier(sortColumn), SortDirection(order));
            }
            // Paging is added only for a positive length, so a length of 0 returns the whole
            // filtered set. index is used as given.
            if (length>0)
            {
                builder.AppendFormat(" limit {0},{1}", index, length);
                
            }
            strSQL = builder.ToString();
            using (var dbDataReader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSQL))
            {
                while (dbDataReader.Read())
                {
                    list.Add(new ModelRegionInfo(dbDataReader));
                }
            }
            return list;
        }

        /// <summary>
        /// 查询所有“以字符开头的”地区名称，及代码 返回该字段名称的集合，字典/
        /// </summary>
        /// <returns>返回该字段名称的集合</returns>
        public List<GenericKV<string, string>> SelectRegionNamesStartWith(string dqdmPex, bool global = false)
        {
            // Returns the code and name of each ancestor of a code, plus the code itself, by
            // looking up its leading 2, 4, 6 and 9 characters. Null or empty input returns null,
            // not an empty list.
            if (string.IsNullOrEmpty(dqdmPex))
            {
                return null;
            }

            var list = new List<GenericKV<string, string>>();
            //父地区名称（省、市、）、子地区名称
            dqdmPex = dqdmPex.Trim();
            // Keeps the prefix lengths that the trimmed code is long enough for. Example: "130102"
            // keeps 2, 4 and 6, so rows for "13", "1301" and "130102" are looked up. A
            // one-character code keeps none.
            var regionNamesLength = Array.FindAll<int>(RegionNamesLength, i => (i <= dqdmPex.Length));
            StringBuilder strSQLBuilder = new StringBuilder();
            // Each SELECT matches one exact code, and UNION ALL joins them into a single
            // statement. A prefix with no row contributes nothing to the result.
            for (int i = 0; i < regionNamesLength.Length; i++)
            {
                if (global)
                {
                    strSQLBuilder.AppendFormat("SELECT DQDM,DQMC FROM " + SqlHelper.DBCodeName + ".regioninfo WHERE dqdm='{0}'  UNION ALL ", EscapeValue(dqdmPex.Substring(0, regionNamesLength[i])));
                }
                else
                {
                    strSQLBuilder.AppendFormat("SELECT DQDM,DQMC FROM regioninfo WHERE dqdm='{0}'  UNION ALL ", EscapeValue(dqdmPex.Substring(0, regionNamesLength[i])));
                }
            }
            // The loop appends a trailing " UNION ALL " of exactly 10 characters after each
            // SELECT; cutting 10 removes the last one so the statement ends on a SELECT. When no
            // prefix length matched, an empty list is returned.
            if (strSQLBuilder.Length == 0)
            {
                return list;
            }
            strSQLBuilder.Length -= 10;

            using (var dbDataReader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSQLBuilder.ToString()))
            {
                while (dbDataReader.Read())
                {
                    // Each row becomes a pair of code then name, read by position from the two
                    // selected columns.
                    list.Add(new GenericKV<string, string>(dbDataReader.GetString(0), dbDataReader.GetString(1)));
                }
                return list;
            }
        }

        /// <summary>
        /// 查 dqdm(主键)
        /// </summary>
        /// <returns></returns>
        public ModelRegionInfo Select(string dqdm,bool global=false, string tablename = "regioninfo", string datasetName="")
        {
            // Returns null when no row has this code. Otherwise it returns a model built from the
            // first row read.
            ModelRegionInfo model = null;
            string strSQL = string.Empty;
            // When datasetName is given, it names the database and overrides global. Otherwise
            // global selects SqlHelper.DBCodeName, which is inserted as is, while the table name
            // is backtick-quoted.
            if (string.IsNullOrEmpty(datasetName))
            {
                if (global)
                {
                    strSQL = string.Format("SELECT * FROM " + SqlHelper.DBCodeName+"."+QuoteIdentifier(tablename) + " WHERE DQDM='{0}' ", EscapeValue(dqdm));
                }
                else
                {
                    strSQL = string.Format("SELECT * FROM {1} WHERE DQDM='{0}' ", EscapeValue(dqdm), QuoteIdentifier(tablename));
                }
            }
            else
            {
                strSQL = string.Format("SELECT * FROM {1}.{2} WHERE DQDM='{0}' ", EscapeValue(dqdm), QuoteIdentifier(datasetName),QuoteIdentifier(tablename));
            }
            // DQDM is matched by equality, and only the first row is read.
            using (var dbDataReader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSQL))
            {
                if (dbDataReader.Read())
                {
                    model = new ModelRegionInfo(dbDataReader);
                }
            }
            return model;
        }
        /// <summary>
        /// 查 dqdm(主键)
        /// </summary>
        /// <returns></returns>
        public ModelRegionInfo RegionImportSelect(string dqdm, bool global = false, string tablename = "regionimport", string datasetName = "")
        {
            // Performs the same lookup as Select, but defaults to the regionimport table. It
            // likewise returns null when nothing matches.
            ModelRegionInfo model = null;
            string strSQL = string.Empty;
            if (string.IsNullOrEmpty(datasetName))
            {
                if (global)
                {
                    strSQL = string.Format("SELECT * FROM " + SqlHelper.DBCodeName + "." + QuoteIdentifier(tablename) + " WHERE DQDM='{0}' ", EscapeValue(dqdm));
                }
                else
                {
                    strSQL = string.Format("SELECT * FROM {1} WHERE DQDM='{0}' ", EscapeValue(dqdm), QuoteIdentifier(tablename));
                }
            }
            else
            {
                strSQL = string.Format("SELECT * FROM {1}.{2} WHERE DQDM='{0}' ", EscapeValue(dqdm), QuoteIdentifier(datasetName), QuoteIdentifier(tablename));
            }
            using (var dbDataReader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSQL))
            {
                if (dbDataReader.Read())
                {
                    model = new ModelRegionInfo(dbDataReader);
                }
            }
            return model;
        }
        /// <summary>
        /// 查询某地区代码对应的地区信息
        /// </summary>
        /// <param name="dqdm">地区代码集合,dqdm为“00”取出所有地区</param>
        /// <returns>地区model集合</returns>
        public List<ModelRegionInfo> SelectAllByDQDM(string dqdm)
        {
            // Returns an empty list, not null, when nothing matches. The row with code '999999999'
            // is excluded in every case.
            List<ModelRegionInfo> lists = new List<ModelRegionInfo>();
            string sql = "select * from regioninfo WHERE  DQDM <>'999999999'  ";
            // "00" and single-character codes skip the prefix filter. dqdm is expected to be
            // non-null, because its Length is read whenever it differs from "00".
            if (dqdm!="00"&&dqdm.Length>1)
                sql =string.Format("{0} AND DQDM LIKE '{1}%'   ", sql,EscapeValue(dqdm));
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            if (dt == null || dt.Rows.Count == 0)
            {
                return lists;
            }
            // ModelRegionInfo.DataTableToList maps the whole table to models in one call.
            lists = ModelRegionInfo.DataTableToList(dt);
            return lists;
        }
        /// <summary>
        /// 查询某地区及其以上地区的非统计地区
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public List<ModelRegionInfo> SelectAllFeiTongJiByDQDM(string dqdm)
        {
            // Reads regionfeitongji rather than regioninfo, and again leaves out '999999999'.
            List<ModelRegionInfo> lists = new List<ModelRegionInfo>();
            string sql = "select * from regionfeitongji  WHERE  DQDM <>'999999999'  ";
            if (dqdm != "00" && dqdm.Length > 1)
                sql = string.Format("{0} AND DQDM LIKE '{1}%'   ", sql, EscapeValue(dqdm.Substring(0, 2)));

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            if (dt == null || dt.Rows.Count == 0)
            {
                return lists;
            }
            lists = ModelRegionInfo.DataTableToList(dt);

            return lists;

        }

        /// <summary>
        /// 获取父级相应地区代码
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="global"></param>
        /// <returns></returns>
        public DataTable GetChildFatherDqdmAndLevel(string dqdm, bool global = false)
        {
            // Returns code, name and level for a region subtree. When the code is null, blank or
            // "00", it returns all regions.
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
                // The pattern is in double quotes, which MySQL reads as a string literal in its
                // default SQL mode.
                sql += string.Format(" where DQDM like \"{0}%\"", EscapeValue(dqdm));                  
            }
            // Sorting by code places each prefix before its longer extensions, e.g. "13" before
            // "1301" before "130102", so parents come ahead of their children.
            sql +=" order by dqdm";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);

        }

        /// <summary>
        /// 获取父级相应地区代码
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="guoluLevel"></param>
        /// <returns></returns>
        public DataTable GetDqdmAndLevelByDQDM(string dqdm, string guoluLevel)
        {
            // Picks regions for a level cut given as the string guoluLevel. "1" and "0" add level
            // and code-shape rules, while any other value keeps only the prefix filter.
            string sql = string.Empty;
            sql = "select DQDM, DQMC, levelNum from regioninfo";
            if (dqdm != null && dqdm != string.Empty && dqdm.Trim().Length > 0 && dqdm != "00")
            {
                sql += string.Format(" where DQDM like '{0}%'", EscapeValue(dqdm));
                if (guoluLevel == "1")
                {
                    if (dqdm.Length == 4)//如果是省级地区，则选择它自己，和全国代码
                    {
                        // SQL AND binds tighter than OR, so this reads (DQDM like '1301%' AND
                        // levelNum=1) OR DQDM LIKE "130100000%". The result is level-1 rows under
                        // the code, plus codes made of the code followed by five zeros.
                        sql += string.Format(" AND levelNum=1 OR DQDM LIKE \"{0}00000%\" ", EscapeValue(dqdm));
                    }
                    else if (dqdm.Length == 2)//如果得到的地区级别是全国，则选择所有省级地区
                    {
                        // With a two-character code such as "13", the result is rows under 13 at
                        // levels up to 1, OR codes of 13, then any two characters, then five
                        // zeros. Each _ matches exactly one character.
                        sql += string.Format(" AND levelNum<=1 OR DQDM LIKE \"{0}__00000%\" ", EscapeValue(dqdm));
                    }
                }
                else if (guoluLevel == "0")
                {
                    // For "0", the result is rows under the code at level 0, OR codes made of the
                    // code followed by seven zeros. The OR again sits outside the AND.
                    sql += string.Format(" AND levelNum = 0 OR DQDM like '{0}0000000%'", EscapeValue(dqdm));
                }
            }
            else if (dqdm == "00")
            {
                // With "00" there is no prefix. "1" keeps levels up to 1 or codes whose characters
                // five to nine are zeros. "0" keeps levels up to 0 or codes whose characters three
                // to nine are zeros.
                if (guoluLevel == "1")
                {
                    sql += string.Format(" where levelNum <= 1 OR DQDM like '____00000%'");
                }
                else if (guoluLevel == "0")
                {
                    sql += string.Format(" where levelNum <= 0 OR DQDM like '__0000000%'");
                }
            }
            // Uses the same code order as GetChildFatherDqdmAndLevel, with parents before
            // children.
            sql += " order by DQDM";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);

        }
        

        /// <summary>
        /// 获取父级相应学校代码
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="XxdmsXzhz"></param>
        /// <param name="XxlbdmsXzhz"></param>
        /// <param name="LsgxdmsXZHZ"></param>
        /// <returns></returns>
        public DataTable GetChildFatherDwdm(string dqdm, List<string> XxdmsXzhz = null, List<string> XxlbdmsXzhz = null, List<string> LsgxdmsXZHZ = null)
        {
            // Queries schoolinfo, not regions. The where 1=1 start lets every optional filter be
            // appended with and.
            string sql = string.Empty;
            sql = "select DQDM,XXDM,XXMC,LSGXDM,XXLBDM from schoolinfo where 1=1";
            if (dqdm != null && dqdm != string.Empty && dqdm.Trim().Length > 0 && dqdm != "00")
            {
                // Here the region code is matched exactly, not as a prefix.
                sql += string.Format(" and DQDM='{0}'", EscapeValue(dqdm));
            }
            

            // Each list is ORed inside its own parentheses, and the lists are ANDed together.
            // Example: LSGXDM ["1","2"] with XXDM ["A"] adds and ( (LSGXDM=1 ) or  (LSGXDM=2 ))
            // and then and ( XXDM='A' ).
            if (LsgxdmsXZHZ != null && LsgxdmsXZHZ.Count > 0)
            {
                List<string> ls = new List<string>();
                    
                for (int i = 0; i < LsgxdmsXZHZ.Count; i++)
                {
                    // ValueLiteral leaves numeric text unquoted and quotes everything else. So
                    // "10" is compared as a number and "10a" as a string.
                    ls.Add(string.Format(" (LSGXDM={0} )",ValueLiteral(LsgxdmsXZHZ[i])));
                }
                sql += string.Format("  and ({0})", string.Join(" or ", ls));
            }
            if (XxlbdmsXzhz != null && XxlbdmsXzhz.Count > 0)
            {
                List<string> ls = new List<string>();

                for (int i = 0; i < XxlbdmsXzhz.Count; i++)
                {
                    ls.Add(string.Format(" XXLBDM={0} ",ValueLiteral(XxlbdmsXzhz[i])));
                }
                sql += string.Format("  and ({0})",string.Join(" or ",ls));
            }
            if (XxdmsXzhz != null && XxdmsXzhz.Count > 0)
            {
                List<string> ls = new List<string>();
                for (int i = 0; i < XxdmsXzhz.Count; i++)
                {
                    // School codes are always quoted strings, unlike the values of the two lists
                    // above.
                    ls.Add(string.Format(" XXDM='{0}' ",EscapeValue(XxdmsXzhz[i])));
                }
                sql += string.Format("  and ({0})", string.Join(" or ", ls));
            }
            sql+=" order by dqdm";
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);

        }

        /// <summary>
        /// 获取地区级别
        /// </summary>
        /// <param name="dqdm">当前省市区代码</param>
        /// <returns>0表示是国家</returns> 
        public int GetLevelNum(string dqdm, bool global = false)
        {
            // Returns -2 for a null, empty or blank code and -1 for "00". Otherwise it returns the
            // stored levelNum when exactly one row has the code, and -2 when no row or several
            // rows do.
            if (dqdm == null || dqdm == string.Empty || dqdm.Trim().Length == 0)
            {
                return -2;
            }

            if (dqdm == "00")
            {
                return -1;
            }
            int num = -2;
            string sql =string.Empty;
            if (global)
            {
                sql = string.Format("select levelNum from "+SqlHelper.DBCodeName+".regioninfo where dqdm='{0}'", EscapeValue(dqdm));
            }
            else
            {
                sql = string.Format("select levelNum from regioninfo where dqdm='{0}'", EscapeValue(dqdm));
            }
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            if (dt != null && dt.Rows.Count == 1)
            {
                // The value is parsed through its string form, so its column type does not matter
                // as long as it prints as an integer.
                num = int.Parse(dt.Rows[0]["levelNum"].ToString());
            }
            return num;
        }
        /// <summary>
        /// 根据地区代码，查询地区名称
        /// </summary>
        /// <param name="dqdm">地区代码</param>
        /// <returns>
        /// 地区名称
        /// </returns>
        public string SelectDQMC(string dqdm)
        {
            // Returns null when the query yields no table. Otherwise it returns the first matching
            // name, or an empty string.
            string dqmc = string.Empty;
            string sql = string.Format("select DQMC from  RegionInfo where DQDM='{0}' LIMIT 0,1", EscapeValue(dqdm));
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            if (dt == null)
            {
                return null;
            }
            // Reads the rows through the table's DataSet and that set's first table. A table that
            // belongs to no DataSet leaves the result as the empty string.
            DataSet ds = dt.DataSet;
            if (ds != null && ds.Tables.Count > 0)
            {
                DataTable my = ds.Tables[0];
                if (my.Rows.Count > 0)
                {
                    dqmc = my.Rows[0]["DQMC"].ToString();
                }
            }
            return dqmc;
        }
        /// <summary>
        /// 模糊查询 
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public Dictionary<string, string> FuzzyQueryDQMC(string dqdm)
        {
            // Maps name to code for every region under a code prefix. A null prefix formats as
            // empty and matches all codes.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            string strDQMC = string.Empty;
            string strDQDM = string.Empty;
            string sql = string.Format("select DQMC,DQDM from  RegionInfo where DQDM LIKE '{0}%'", EscapeValue(dqdm));
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            if (dt == null)
            {
                return null;
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                strDQDM = dt.Rows[i]["DQDM"].ToString();
                strDQMC = dt.Rows[i]["DQMC"].ToString();
                // The key is the name, so a repeated name keeps only its first code in row order.
                // Example: rows (1301, X) and (1401, X) give X→1301. The extra check on the code
                // also skips a row whose code already exists as a name key.
                if (!dic.ContainsKey(strDQDM) && !dic.ContainsKey(strDQMC))
                {
                    dic.Add(strDQMC, strDQDM);
                }
            }
            return dic;
        }
        public string SelectDQDMByGroup(string ShengOrShiDQDM, string dqmc)
        {
            string strDQMC = string.Empty;
            // Finds a region by exact name among codes under the given prefix with levelNum below
            // 3. It returns the first matching code, or an empty string. Example: prefix "13" and
            // a name present under both 13 and 14 returns the code under 13.
            string sql = string.Format("select DQDM from  RegionInfo where DQMC='{0}' and DQDM in(SELECT DQDM from RegionInfo where DQDM LIKE '{1}%' and levelNum<3) ", EscapeValue(dqmc), EscapeValue(ShengOrShiDQDM));
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            if (dt.Rows.Count > 0)
            {
                strDQMC = dt.Rows[0]["DQDM"].ToString();
            }
            return strDQMC;
        }
        /// <summary>
        /// 根据户籍名称获取dqdm
        /// </summary>
        /// <param name="dqmc"></param>
        /// <param name="ShiJidqdm"></param>
        /// <param name="strdqdm">用于户籍名称相同的二次筛选(验证地区代码)</param>
        /// <returns></returns>
        public string SelectDQDM(string dqmc, string ShiJidqdm, string strdqdm)
        {
            string strDQDM = string.Empty;
            // dqmc is trimmed first, so it must not be null.
            dqmc = dqmc.Trim();
            string sql = string.Empty;
            // A strdqdm of "00" searches all regions by name. Any other value, including empty, is
            // added as a code prefix.
            if (strdqdm == "00")
            {
                sql = string.Format("select DQDM from RegionInfo where DQMC='{0}'", EscapeValue(dqmc));
            }
            else
            {
                sql = string.Format("select DQDM from RegionInfo where DQMC='{0}' and DQDM LIKE '{1}%'", EscapeValue(dqmc), EscapeValue(strdqdm));
            }

            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            bool isExist = false;
            if (dt != null)
            {
                // A single row is returned directly. With several rows or none, the ShiJidqdm hint
                // decides: first a row starting with the whole hint, then a row starting with its
                // first two characters.
                if (dt.Rows.Count == 1)
                {
                    strDQDM = dt.Rows[0]["DQDM"].ToString();
                }
                else if (ShiJidqdm != null && ShiJidqdm != string.Empty && ShiJidqdm.Trim().Length != 0)
                {
                    // Example: with rows 130102 and 140102, hint "1401" picks 140102. With hint
                    // "1499" this first loop finds nothing, and the second loop matches prefix
                    // "14", again picking 140102.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (dt.Rows[i]["DQDM"].ToString().StartsWith(ShiJidqdm))
                        {
                            isExist = true;
                            strDQDM = dt.Rows[i]["DQDM"].ToString();
                            break;
                        }

                    }
                    if (!isExist)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            
                            // The hint must be at least two characters long for Substring(0,2).
                            // When neither loop matches, the empty initial value is returned.
                            if (dt.Rows[i]["DQDM"].ToString().StartsWith(ShiJidqdm.Substring(0,2)))
                            {
                                isExist = true;
                                strDQDM = dt.Rows[i]["DQDM"].ToString();
                                break;
                            }

                        }
                    }

                }
                else
                {
                    // Without a hint, several rows or none give an empty string instead of picking
                    // one.
                    return string.Empty;
                }
            }
            // When GetDataTable returns null, this still returns the empty initial value.
            return strDQDM;

        }

        public string SelectDQDM(string dqmc, string ShiJidqdm)
        {
            // Resolves the name the same way as the three-argument overload, but searches all
            // regions with no prefix restriction.
            string strDQDM = string.Empty;
            dqmc = dqmc.Trim();
            string sql = string.Format("select DQDM from RegionInfo where DQMC='{0}'", EscapeValue(dqmc));
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            bool isExist = false;
            if (dt != null)
            {
                if (dt.Rows.Count == 1)
                {
                    strDQDM = dt.Rows[0]["DQDM"].ToString();
                }
                else if (ShiJidqdm != null && ShiJidqdm != string.Empty && ShiJidqdm.Trim().Length != 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (dt.Rows[i]["DQDM"].ToString().StartsWith(ShiJidqdm))
                        {
                            isExist = true;
                            strDQDM = dt.Rows[i]["DQDM"].ToString();
                            break;
                        }

                    }
                    if (!isExist)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (dt.Rows[i]["DQDM"].ToString().StartsWith(ShiJidqdm.Substring(0, 2)))
                            {
                                isExist = true;
                                strDQDM = dt.Rows[i]["DQDM"].ToString();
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
            return strDQDM;
        }

        /// <summary>
        /// 插入地区信息
        /// </summary>
        public bool Insert(DbTransaction trans, ModelRegionInfo model, string datatableName, string datasetName = "")
        {
            // When datasetName is given, it becomes a backtick-quoted database prefix ending in a
            // dot. An empty name leaves just the table name.
            if (!string.IsNullOrEmpty(datasetName))
            {
                datasetName = QuoteIdentifier(datasetName) + ".";
            }
            StringBuilder strSQL = new StringBuilder();
            strSQL.AppendFormat("insert into {0}{1} (", datasetName, QuoteIdentifier(datatableName));
            strSQL.Append("LPTK,ZYSQ,SFZDY,levelNum,Ver,Updater,UpdateTime,Tel,DQDM,DQMC,DQMCSZM,XZQH,JJSX,GMLQ,BJSX,SXMZ");
            strSQL.Append(") values (");
            // Values are bound through ?-prefixed MySqlParameter names instead of being inlined.
            // The column list, the placeholders and the parameter array line up by position.
            strSQL.Append("?LPTK,?ZYSQ,?SFZDY,?levelNum,?Ver,?Updater,?UpdateTime,?Tel,?DQDM,?DQMC,?DQMCSZM,?XZQH,?JJSX,?GMLQ,?BJSX,?SXMZ");
            strSQL.Append(") ");
            MySqlParameter[] paras = new MySqlParameter[]{
                          new MySqlParameter("?LPTK",MySqlDbType.VarChar,20),
                          new MySqlParameter("?ZYSQ",MySqlDbType.VarChar,20),
                          new MySqlParameter("?SFZDY",MySqlDbType.VarChar,1),
                          new MySqlParameter("?levelNum",MySqlDbType.Byte,6),
                          new MySqlParameter("?Ver",MySqlDbType.Int64,20),           
                          new MySqlParameter("?Updater",MySqlDbType.VarChar,20),
                          new MySqlParameter("?UpdateTime",MySqlDbType.DateTime),
                          new MySqlParameter("?Tel",MySqlDbType.VarChar,13),
                          new MySqlParameter("?DQDM",MySqlDbType.VarChar,9),
                          new MySqlParameter("?DQMC",MySqlDbType.VarChar,100),
                          new MySqlParameter("?DQMCSZM",MySqlDbType.VarChar,50),
                          new MySqlParameter("?XZQH",MySqlDbType.VarChar,20),
                          new MySqlParameter("?JJSX",MySqlDbType.VarChar,20),
                          new MySqlParameter("?GMLQ",MySqlDbType.VarChar,20),
                          new MySqlParameter("?BJSX",MySqlDbType.VarChar,20),
                           new MySqlParameter("?SXMZ",MySqlDbType.VarChar,20)                   
                          };
            // Each index below must match the parameter at that position in the array. Moving one
            // without the other writes values into the wrong columns.
            paras[0].Value = model.LPTK;
            paras[1].Value = model.ZYSQ;
            paras[2].Value = model.SFZDY;
            paras[3].Value = model.levelNum;
            paras[4].Value = model.Ver;
            paras[5].Value = model.Updater;
            // UpdateTime is sent as a yyyy-MM-dd string, so only the date part is stored and the
            // time of day is dropped.
            paras[6].Value = model.UpdateTime.ToString("yyyy-MM-dd");
            paras[7].Value = model.Tel;
            paras[8].Value = model.DQDM;
            paras[9].Value = model.DQMC;
            paras[10].Value = model.DQMCSZM;
            paras[11].Value = model.XZQH;
            paras[12].Value = model.JJSX;
            paras[13].Value = model.GMLQ;
            paras[14].Value = model.BJSX;

            paras[15].Value = model.SXMZ;
            // Runs inside the caller's transaction and does not commit it here. true means at
            // least one row was inserted.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL.ToString(), paras) > 0;
        }

        public void CopyInto(string TargetDBName, string dqdm, string regionTableName="regioninfo")
        {
            // Copies region rows from the code database into the same-named table of TargetDBName
            // with INSERT ... SELECT *. Both tables therefore need matching column layouts.
            string sql = string.Empty;
            // An empty code, or one starting with "00", copies the whole table.
            if (string.IsNullOrEmpty(dqdm) || !string.IsNullOrEmpty(dqdm) && dqdm.StartsWith("00"))
            {
                sql = string.Format("insert into {0}.{2} select * from {1}.{2}", QuoteIdentifier(TargetDBName), SqlHelper.DBCodeName,QuoteIdentifier(regionTableName));
            }
            else
            {
                // Other codes are cut to their first two characters. Example: "130102" copies
                // everything under "13" plus the '999999999' row.
                if (dqdm.Length > 2)
                    dqdm = dqdm.Substring(0, 2);
                
                sql = string.Format("insert into {0}.{3} select * from {1}.{3} where dqdm like '{2}%' or dqdm='999999999'", QuoteIdentifier(TargetDBName), SqlHelper.DBCodeName, EscapeValue(dqdm),QuoteIdentifier(regionTableName));
            }
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 拷贝地区库信息
        /// </summary>
        /// <param name="TargetDBName"></param>
        /// <param name="dqdm"></param>
        /// <param name="regionTableName"></param>
        public void CopyInto(string TargetDBName, string dqdm, string regionTableName,int index)
        {
            // Copies a subtree plus its ancestor rows, but only when the target table already
            // exists.
            string sql = string.Empty;
            string sql0 = string.Empty;
            // information_schema.TABLES has one row per existing table. Zero rows means the target
            // table is absent, and nothing is copied.
            string strSql = string.Format("SELECT * FROM information_schema.TABLES WHERE table_schema='{0}' AND TABLE_NAME='{1}'", EscapeValue(TargetDBName),EscapeValue(regionTableName));

            DataTable dt01 = SqlHelper.DataBaseHelper.GetDataTable(strSql);
            if (dt01.Rows.Count > 0)
            {
        
                // For codes longer than two characters, ancestors are added by exact code: "00"
                // plus each even-length prefix. Example: "130102" adds '00', '13', '1301' and
                // '130102'. A nine-character code adds its prefixes of 2, 4, 6 and 8 characters.
                if (dqdm.Length > 2)
                {
                    sql0 += " OR dqdm='00' ";

                    for (int i = 0; i < dqdm.Length / 2; i++)
                    {
                        sql0 += string.Format(" OR dqdm='{0}'", EscapeValue(dqdm.Substring(0, (i + 1) * 2)));
                    }
                }


                // Unlike the three-argument overload, the full code is the LIKE prefix here. The
                // OR clauses appended next widen the copy to the ancestors.
                sql = string.Format("insert into {0}.{3} select * from {1}.{3} where dqdm like '{2}%' or dqdm='999999999'", QuoteIdentifier(TargetDBName), SqlHelper.DBCodeName, EscapeValue(dqdm), QuoteIdentifier(regionTableName));
                sql += sql0;
                SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);
            }
            
        }

        /// <summary>
        /// 查询等级相等的地区(用于地区选择控件)
        /// </summary>
        /// <param name="dqdm">父级代码</param>
        /// <param name="levelnum">等级</param>
        /// <returns>等级相等的地区集合</returns>
        public ObservableCollection<ModelRegionInfo> SelectEqual(string dqdm, int levelnum)
        {
            // Returns the regions at exactly levelnum under the prefix, ordered by code. A null
            // prefix formats as empty and matches all codes.
            ObservableCollection<ModelRegionInfo> list = new ObservableCollection<ModelRegionInfo>();

            string strSQL = string.Format("SELECT * FROM RegionInfo WHERE DQDM LIKE '{0}%' and levelNum={1} order by dqdm",EscapeValue(dqdm),levelnum);
            using (var dbDataReader = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSQL))
            {
                while (dbDataReader.Read())
                {
                    list.Add(new ModelRegionInfo(dbDataReader));
                }
            }
            return list;
        }
        public DataTable SelectBydqdmlevel(string dqdm, int levelnum)
        {
            string strSQL=null;
            // "00" drops the prefix and keeps every region with levelNum up to levelnum. Other
            // codes also add the prefix. Both forms are ordered by code.
            if (dqdm == "00")
            {
                strSQL = string.Format("SELECT * FROM RegionInfo WHERE levelNum<={0} order by dqdm",levelnum);
            }
            else
            {
               strSQL = string.Format("SELECT * FROM RegionInfo WHERE DQDM LIKE '{0}%' and levelNum<={1} order by dqdm",EscapeValue(dqdm),levelnum);
            }
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSQL, null);
        }
        /// <summary>
        /// 根据地区获取地区代码
        /// </summary>
        /// <param name="dqdms"></param>
        /// <returns></returns>
        public DataTable SelectDQBS(List<string> dqdms)
        {
            // Null or empty input returns null.
            if (dqdms == null || dqdms.Count == 0)
            {
                return null;
            }
            string strdqdms = string.Empty;
            string strsql;
            for (int i = 0; i < dqdms.Count; i++)
            {
                // Rewrites the caller's list in place: each code is replaced by its dqdm='...'
                // clause. After the call, the list no longer holds plain codes.
                dqdms[i] = string.Format("dqdm='{0}'", EscapeValue(dqdms[i]));
            }
            strdqdms = string.Join(" or ", dqdms);
            // The CASE picks one column per row by level: -1 reads educ, 0 prov, 1 city and 2
            // coun. Any other level, or a null in the picked column, gives null, and the same CASE
            // in the WHERE filters that row out.
            strsql = string.Format("select (case levelnum when -1 then educ when 0 then prov when 1 then city when 2 then coun end) as dqbs from regioninfo where (case levelnum when -1 then educ when 0 then prov when 1 then city when 2 then coun end) is not null and ({0})",strdqdms);
            return SqlHelper.DataBaseHelper.GetDataTable(strsql);
        }
        public DataTable SelectDQBS(string dqdm)
        {
            if (string.IsNullOrEmpty(dqdm))
            {
                return null;
            }
            string strdqdm = string.Empty;
            // The level comes from the connection's own regioninfo, because GetLevelNum runs with
            // global false. For "00" it returns -1.
            int levelNum = GetLevelNum(dqdm);
            switch (levelNum)
            {
                case -1:
                    // Level -1 selects only the level -1 classification rows.
                    strdqdm = " levelnum=-1 ";
                    break;
                case 0:
                    strdqdm = string.Format(" dqdm='{0}' or levelnum=-1 ", EscapeValue(dqdm));
                    break;
                case 1:
                    // Level 1 adds the code itself and its two-character parent. Example: "1301"
                    // gives dqdm='1301' or dqdm='13' or levelnum=-1.
                    strdqdm = string.Format(" dqdm='{0}' or dqdm='{1}' or levelnum=-1 ", EscapeValue(dqdm), EscapeValue(dqdm.Substring(0, 2)));
                    break;
                case 2:
                case 3:
                    // For levels 2 and 3, a code ending in seven zeros gets only itself and its
                    // two-character prefix. Other codes also get their four-character prefix.
                    // Example: "130102" gives '130102', '1301' and '13'.
                    if (dqdm.Trim().EndsWith("0000000"))
                    {
                        strdqdm = string.Format(" dqdm='{0}' or dqdm='{1}' or levelnum=-1 ", EscapeValue(dqdm), EscapeValue(dqdm.Substring(0, 2)));
                    }
                    else
                    {
                        strdqdm = string.Format(" dqdm='{0}' or dqdm='{1}' or dqdm='{2}' or levelnum=-1 ", EscapeValue(dqdm), EscapeValue(dqdm.Substring(0, 4)), EscapeValue(dqdm.Substring(0, 2)));
                    }
                    break;
                // An unknown level such as -2 returns null, as an empty code does.
                default:
                    return null;
            }
            // The OR list built above is the whole WHERE clause for regionclassificationinfo.
            string strsql = string.Format("select levelnum,CLASSIFICATION from regionclassificationinfo where {0} ", strdqdm);
            return SqlHelper.DataBaseHelper.GetDataTable(strsql);
        }

        public System.Xml.Linq.XElement SelectAllRegionclassificationinfo()
        {
            // Runs no SQL here. It returns whatever RegionHelper.GetElement gives for the name
            // regionclassificationinfo.
            return RegionHelper.GetElement("regionclassificationinfo");
        }

        /// <summary>
        /// Prefix lengths at which SelectRegionNamesStartWith cuts a code to find its ancestors.
        /// They are in ascending order, so the lookups run from the shortest prefix to the longest.
        /// </summary>
        private int[] RegionNamesLength = new int[] { 2, 4, 6, 9 };

        public List<ModelRegionInfo> SelectAllByDQMC(string dqmc)
        {
            // Matches the text as a prefix of the name or of the code. Null or whitespace returns
            // every region, and no match returns an empty list.
            List<ModelRegionInfo> lists = new List<ModelRegionInfo>();
            string sql = "select * from regioninfo";
            if (!string.IsNullOrWhiteSpace(dqmc))
            {
                sql =string.Format("{0} Where DQMC LIKE '{1}%' or DQDM LIKE '{1}%'",sql,EscapeValue(dqmc));
            }
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql, null);
            if (dt == null || dt.Rows.Count == 0)
            {
                return lists;
            }
            lists = ModelRegionInfo.DataTableToList(dt);
            return lists;
        }

        /// <summary>
        /// 转义拼接到SQL字符串中的值
        /// </summary>
        private static string EscapeValue(string value)
        {
            // MySqlHelper.EscapeString escapes quote and backslash characters for use inside a
            // quoted literal. Null stays null, which string.Format then prints as an empty string.
            return value == null ? null : global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// 以反引号包裹标识符（支持 库名.表名 形式）
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            // Null passes through unchanged.
            if (name == null)
            {
                return null;
            }
            // Splits on dots, trims each part, doubles any backtick inside it and wraps it in
            // backticks. Example: "db.RegionInfo" becomes `db`.`RegionInfo`, and " RegionInfo "
            // becomes `RegionInfo`.
            return string.Join(".", name.Split('.').Select(p => "`" + p.Trim().Replace("`", "``") + "`").ToArray());
        }

        /// <summary>
        /// 排序方向，仅为 ASC 或 DESC
        /// </summary>
        private static string SortDirection(string order)
        {
            // Any value other than DESC, in any letter case and ignoring surrounding spaces,
            // becomes ASC. order must not be null, which the callers' non-empty checks ensure.
            return string.Equals(order.Trim(), "DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
        }

        /// <summary>
        /// 数值原样输出，其余按字符串转义并加引号
        /// </summary>
        private static string ValueLiteral(string value)
        {
            decimal d;
            // The parse accepts only an optional leading sign and a decimal point, in the
            // invariant culture. "12" and "-3.5" pass and are returned as written. "1e3", "1,000"
            // and " 12" fail and are quoted. The original text is returned, not the parsed
            // decimal.
            if (value != null && decimal.TryParse(value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out d))
            {
                return value;
            }
            return "'" + EscapeValue(value) + "'";
        }
        /// <summary>
        /// How many times the region's code package was handed out (regionimport), in the code database
        /// when global, else in the current one; the package check refuses a package counted 0 times.
        /// </summary>
        public int CountImport(string dqdm, bool global)
        {
            // Unlike most methods here, the code is bound as the parameter @DQDM, and the database
            // name is wrapped in backticks inline.
            string sql = (global ? "select count(1) from `" + SqlHelper.DBCodeName + "`.regionimport" : "select count(1) from regionimport") + " WHERE DQDM = @DQDM";
            // COUNT returns 0 rather than NULL when no row matches, so Convert.ToInt32 receives a
            // number here.
            return Convert.ToInt32(SqlHelper.DataBaseHelper.ExecuteScalar(CommandType.Text, sql, SqlHelper.DataBaseHelper.CreateParameter("@DQDM", dqdm)));
        }
    }
}
