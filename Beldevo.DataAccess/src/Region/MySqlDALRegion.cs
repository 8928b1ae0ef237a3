/*
 * Reads and writes rows of administrative-region tables in MySQL, where each region code (DQDM)
 * nests under shorter codes that are its prefixes, and "00" or an empty code stands for the whole
 * table. Almost every query is assembled as SQL text: values go through Escape inside quoted
 * literals, table, schema and sort names through QuoteIdentifier, and sort order through
 * SortDirection. A true global flag puts SqlHelper.DBCodeName in front of the table name, while a
 * non-empty datasetName names a quoted schema instead. Results come back as counts, DataTables or
 * ModelRegionInfo objects built from an open reader. Insert alone binds parameters and runs inside
 * a transaction the caller supplies.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

using MySql.Data.MySqlClient;

using Beldevo.Model;
using Beldevo.Model._2015;
using Beldevo.Model.Enums;
using IxvoLia.Unity;

namespace Beldevo.DataAccess.Region
{
    /// <summary>
    /// Apart from the prefix-length table, an instance keeps no state, so each call builds and runs
    /// its own statement independently.
    /// </summary>
    public class MySqlDALRegion : IDALRegion
    {
        /// <summary>
        /// Cut lengths for SelectRegionNamesStartWith: only the lengths not longer than the input
        /// are used, so "123456789" yields "12", "1234", "123456" and "123456789", while "12345"
        /// yields only "12" and "1234".
        /// </summary>
        private int[] RegionNamesLength = new int[] { 2, 4, 6, 9 };

        private static string Escape(string value)
        {
            // Null stays null, and String.Format renders a null argument as nothing, so a pattern
            // such as LIKE '{0}%' becomes LIKE '%' and matches every non-null code.
            return value == null ? null : MySqlHelper.EscapeString(value);
        }

        private static string QuoteIdentifier(string name)
        {
            // Each backtick inside the name is doubled before wrapping, so a`b becomes `a``b`; a
            // null name throws, so callers must pass a table or column name.
            return "`" + name.Replace("`", "``") + "`";
        }

        private static string SortDirection(string order)
        {
            // The input is trimmed and compared case-insensitively, so " desc " gives DESC and any
            // other text, including "down", gives ASC; a null order throws, which is why the
            // callers test for empty first.
            return String.Equals(order.Trim(), "DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
        }

        #region 数据库—查询
        /// <summary>
        /// 行政区划总记录数--满足某个地区代码下所有子集（包含自己）
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public int Count(string dqdm, bool global, int levelnum = -1)
        {
            // Counts the rows under a code prefix, optionally only those whose level is at most
            // levelnum, and always reads the local RegionInfo unless global is set.
            String sql = String.Empty;
            if (global)
            {
                sql = "select count(1) from  " + SqlHelper.DBCodeName + ".RegionInfo";
            }
            else
            {
                sql = "select count(1) from  RegionInfo";
            }


            if (!String.IsNullOrEmpty(dqdm) && dqdm != "00")
                sql += String.Format(" WHERE DQDM like '{0}%'", Escape(dqdm));

            if (levelnum >= 0)
            {
                // The connector depends on whether a WHERE was already added: dqdm "12" with
                // levelnum 3 gives WHERE DQDM like '12%' AND levelNum<=3, while dqdm "00" with
                // levelnum 3 gives WHERE levelNum<=3.
                sql += sql.Contains("WHERE") ? String.Format(" AND levelNum<={0}", levelnum) : String.Format(" WHERE levelNum<={0}", levelnum);
            }

            object obj = SqlHelper.DataBaseHelper.ExecuteScalar( sql);
            // A null or DBNull scalar is reported as 0 instead of throwing in Convert.ToInt32.
            if (obj != null && obj != DBNull.Value)
                return Convert.ToInt32(obj);
            return 0;

        }

        /// <summary>
        /// 模糊查询行政区划总记录数
        /// </summary>
        /// <param name="dqdmOrdqmc"></param>
        /// <returns></returns>
        public int Count(String defaultDQDM, String dqdmOrdqmc, String firstChar, bool global, String tableName = "RegionInfo", int levelnum = -1)
        {
            // Meant to match SelectDQDMOrDQMCOrFirstCharStartWith for paging, although the two
            // build their filters in different ways.
            String sql = String.Empty;

            if (global)
            {
                sql = "select count(1) from  " + SqlHelper.DBCodeName + "." + QuoteIdentifier(tableName);
            }
            else
            {
                sql = String.Format("select count(1) from {0}", QuoteIdentifier(tableName));
            }

            // With no search text, the count covers the default subtree; a null or empty
            // defaultDQDM here becomes DQDM like '%', which covers all coded rows, while "00" adds
            // no clause at all.
            if (String.IsNullOrEmpty(dqdmOrdqmc) && defaultDQDM != "00")
            {
                sql += String.Format(" where DQDM like '{0}%'", Escape(defaultDQDM));
            }
            else if (!String.IsNullOrEmpty(dqdmOrdqmc))
            {
                // The search text is tried as a code prefix or anywhere inside the name; the
                // default code then narrows the result by its first characters, so default "12"
                // adds SubString(DQDM,1,2)='12'.
                sql += string.Format(" where (DQDM like '{0}%' OR DQMC like '%{0}%') ", Escape(dqdmOrdqmc));

                if (!String.IsNullOrEmpty(defaultDQDM) && defaultDQDM != "00")
                {
                    int defaultLength = defaultDQDM.Length;

                    sql += string.Format(" and SubString(DQDM,1,{0})='{1}'", defaultLength, Escape(defaultDQDM));
                }
            }


            if (!String.IsNullOrEmpty(firstChar))
            {
                // Uses a lowercase "where" check because this method writes its clause in
                // lowercase; if no earlier branch added a clause, the first-letter filter opens
                // one.
                if (!sql.Contains("where"))
                {
                    sql += String.Format(" where DQMCSZM like '%{0}%'", Escape(firstChar));
                }
                else
                {
                    sql += String.Format(" and DQMCSZM like '%{0}%'", Escape(firstChar));
                }
            }

            // Any levelnum of 0 or more caps the level; the default -1 leaves levels unlimited.
            if (levelnum > -1)
            {
                if (!sql.Contains("where"))
                {
                    sql += String.Format(" where levelNum<={0}", levelnum);
                }
                else
                {
                    sql += String.Format(" and levelNum<={0}", levelnum);
                }
            }

            object obj = SqlHelper.DataBaseHelper.ExecuteScalar(sql);

            // As in the other Count overload, a missing scalar becomes 0.
            if (obj != null && obj != DBNull.Value)
                return Convert.ToInt32(obj);

            return 0;
        }

        /// <summary>
        /// 写入到Excel使用
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public System.Data.DataTable SelectAllDataTable(String dqdm, bool global )
        {
            // Columns are renamed to Chinese headers for export; DQMCSZM and levelNum are not
            // selected, and no level filter or ordering is applied.
            DataTable dataTable = null;
            string sql = String.Empty;
            if (global)
            {
                sql = "SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话 FROM  " + SqlHelper.DBCodeName + ".RegionInfo";
            }
            else
            {
                sql = "SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话 FROM RegionInfo";
            }


            if (!String.IsNullOrEmpty(dqdm) && dqdm != "00")
                sql += String.Format(" WHERE DQDM like '{0}%'", Escape(dqdm));

            dataTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            return dataTable;
        }

        /// <summary>
        /// 获取指定行政区划对应的所有行政区划
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public DataTable SelectAllList(string dqdm, int startlevelNumber, int endlevelNumber)
        {
            // Always reads the local RegionInfo table, and both level bounds are inclusive, so
            // start 2 and end 3 return levels 2 and 3 only.
            string sql = "SELECT * FROM RegionInfo";

            // Within a subtree and for "00" or an empty code alike, both level bounds apply.
            if (!String.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                sql += String.Format(" WHERE DQDM like '{0}%' AND levelNum>={1} AND levelNum<={2}", Escape(dqdm), startlevelNumber, endlevelNumber);
            }
            else
            {
                sql += String.Format(" WHERE  levelNum>={0} AND levelNum<={1}", startlevelNumber, endlevelNumber);
            }
           
            DataTable dataTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);

            return dataTable;
        }

        /// <summary>
        /// 根据行政区划代码或者名称或者首字母进行查询
        /// </summary>
        public DataTable SelectDataTableWithDQDMorDQMCOrFirstChar(string strDqdmOrDqmc, string strDqmcFirstChar, bool global)
        {
            // Unlike the paged search, the name here must start with the text, and a non-empty
            // first-letter term is OR-ed on, so it widens the result instead of narrowing it.
            DataTable dataTable = null;
            string sql = String.Empty;

            if (global)
            {
                // An empty search text turns both LIKE patterns into '%', so every row with a code
                // and name is returned.
                sql = string.Format("SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话 FROM  " + SqlHelper.DBCodeName + ".RegionInfo WHERE (DQDM like '{0}%' or DQMC like '{0}%' ) {1}", Escape(strDqdmOrDqmc), string.IsNullOrEmpty(strDqmcFirstChar) ? "" : string.Format("or DQMCSZM like '%{0}%' ", Escape(strDqmcFirstChar)));
            }
            else
            {
                sql = string.Format("SELECT DQDM AS 地区代码,DQMC AS 地区名称,XZQH AS 行政区划,JJSX AS 经济属性,GMLQ AS 革命老区,BJSX AS 边境属性,SXMZ AS 少小民族,LPTK AS 连片特困,ZYSQ AS 在用苏区,SFZDY AS 是否自定义,Ver as 版本,Updater as 更新人,UpdateTime as 更新日期,Tel as 电话 FROM RegionInfo WHERE (DQDM like '{0}%' or DQMC like '{0}%') {1}", Escape(strDqdmOrDqmc), string.IsNullOrEmpty(strDqmcFirstChar) ? "" : string.Format("or DQMCSZM like '%{0}%' ", Escape(strDqmcFirstChar)));
            }
            dataTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);
            return dataTable;
        }

        /// <summary>
        /// 获取指定行政区划对应的所有行政区划
        /// </summary>
        /// <param name="dqdmOrdqmc"></param>
        /// <returns></returns>
        public ObservableCollection<ModelRegionInfo> SelectDQDMOrDQMCOrFirstCharStartWith(String defaultDQDM, string dqdmOrdqmc, string dqmcFirstChar, int index, int length, string sortColumn, string order, bool global, string tableName, int levelnum = -1)
        {
            // Filters are AND-ed in the order text, first letters, default subtree and level cap,
            // then sorting and paging are appended.
            ObservableCollection<ModelRegionInfo> list = new ObservableCollection<ModelRegionInfo>();
            string sql = string.Empty;
            if (global)
            {
                // The code must start with the text but the name may contain it anywhere, so "12"
                // matches codes beginning 12 and names holding 12.
                sql = string.Format("SELECT * FROM  {1}.{2} WHERE (DQDM LIKE '{0}%' or DQMC LIKE '%{0}%') ", Escape(dqdmOrdqmc),SqlHelper.DBCodeName, QuoteIdentifier(tableName));
            }
            else
            {
                sql = string.Format("SELECT * FROM {1} WHERE (DQDM LIKE '{0}%' or DQMC LIKE '%{0}%') ", Escape(dqdmOrdqmc),  QuoteIdentifier(tableName));
            }

            if (!String.IsNullOrEmpty(dqmcFirstChar))
            {
                sql += string.Format(" and DQMCSZM like '%{0}%'", Escape(dqmcFirstChar));
            }

            if (!string.IsNullOrEmpty(defaultDQDM) && defaultDQDM != "00")
            {
                // Restricts the search to the default region's subtree; "00" or an empty default
                // leaves the whole table in scope.
                sql += string.Format(" and DQDM like '{0}%'", Escape(defaultDQDM));
            }
            if (levelnum > -1)
            {
                sql += string.Format(" and levelNum<={0}", levelnum);
            }

            // Sorting needs both a column and an order; the column is quoted as an identifier, so
            // it must name a real column of the table.
            if (!String.IsNullOrEmpty(sortColumn) && !String.IsNullOrEmpty(order))
            {
                sql += String.Format(" ORDER BY {0} {1}", QuoteIdentifier(sortColumn), SortDirection(order));
            }

            // Paging applies only when both values are non-negative: index 20 and length 10 give
            // limit 20,10, rows 21 to 30, while length 0 gives no rows at all.
            if (index >= 0 && length >= 0)
                sql += String.Format(" limit {0},{1}", index, length);


            // Each row is turned into a ModelRegionInfo while the reader is open, and the using
            // block closes the reader even if a constructor throws.
            using (DbDataReader rdr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (rdr.Read())
                {
                    list.Add(new ModelRegionInfo(rdr));
                }
            }

            return list;
        }

        /// <summary>
        /// 获取指定行政区划对应的所有行政区划
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public ObservableCollection<ModelRegionInfo> SelectAll(string dqdm, int index, int length, string sortColumn, string order, bool global, string tableName, int levelnum = -1)
        {
            // Lists a subtree page by page; unlike the search method, paging here depends only on
            // length being greater than zero.
            ObservableCollection<ModelRegionInfo> list = new ObservableCollection<ModelRegionInfo>();
            string strWhere = string.Empty;

            StringBuilder sb = new StringBuilder();

            if (global)
            {
                sb.AppendFormat("SELECT * FROM  {0}.{1}", SqlHelper.DBCodeName, QuoteIdentifier(tableName));
            }
            else
            {
                sb.AppendFormat("SELECT * FROM  {0}", QuoteIdentifier(tableName));
            }

            if (!String.IsNullOrEmpty(dqdm) && dqdm != "00")
            {
                // The row with code '999999999' is always returned alongside the subtree.
                sb.AppendFormat(" WHERE (DQDM like '{0}%'  OR DQDM ='999999999')  ", Escape(dqdm));

            }

            if (levelnum > -1)
            {
                // The check reads the builder's current text so the level cap joins an existing
                // WHERE or starts one; with code "00" only the level cap applies and no extra row
                // is added.
                sb.Append(sb.ToString().Contains("WHERE") ? String.Format(" and levelNum<={0}", levelnum) : String.Format(" WHERE levelNum<={0}", levelnum));
            }


            if (!String.IsNullOrEmpty(sortColumn) && !String.IsNullOrEmpty(order))
            {
                sb.AppendFormat(" ORDER BY {0} {1}", QuoteIdentifier(sortColumn), SortDirection(order));
            }

            // Index is not checked here, so callers must pass a non-negative start whenever length
            // is positive; length 0 returns every matching row.
            if (length > 0)
                sb.AppendFormat(" limit {0},{1}", index, length);

            strWhere = sb.ToString();

            using (DbDataReader rdr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strWhere))
            {
                while (rdr.Read())
                {
                    list.Add(new ModelRegionInfo(rdr));
                }
            }

            return list;
        }

        /// <summary>
        /// Returns the code and name of the input code and each ancestor that exists, as key-value
        /// pairs of DQDM and DQMC.
        /// </summary>
        public List<GenericKV<string, string>> SelectRegionNamesStartWith(String dqdmPex, bool global = false)
        {
            // A null or empty input gives null, while input that is blank once trimmed, or shorter
            // than two characters, gives an empty list.
            if (String.IsNullOrEmpty(dqdmPex))
                return null;


            List<GenericKV<string, string>> regionNames = new List<GenericKV<string, string>>();

            dqdmPex = dqdmPex.Trim();
            // Input "1234567" keeps lengths 2, 4 and 6, so three exact-match SELECTs are joined
            // with UNION ALL; codes missing from the table simply add no row.
            int[] dqdmLengths = Array.FindAll(RegionNamesLength, i => i <= dqdmPex.Length);

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < dqdmLengths.Length; i++)
            {
                if (global)
                {
                    sb.AppendFormat("SELECT DQDM,DQMC FROM " + SqlHelper.DBCodeName + ".regioninfo WHERE dqdm='{0}'  UNION ALL ", Escape(dqdmPex.Substring(0, dqdmLengths[i])));
                }
                else
                {
                    sb.AppendFormat("SELECT DQDM,DQMC FROM regioninfo WHERE dqdm='{0}'  UNION ALL ", Escape(dqdmPex.Substring(0, dqdmLengths[i])));
                
                }
            }

            // This trims the trailing "UNION ALL ", which is exactly 10 characters. When no
            // SELECT was appended, an empty list is returned.
            if (sb.Length == 0)
            {
                return regionNames;
            }

            // Safe only because every loop pass appends a statement ending in "UNION ALL ", so the
            // tail is always present once the builder is non-empty.
            sb.Length -= 10;

            using (DbDataReader rdr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sb.ToString()))
            {
                while (rdr.Read())
                {
                    regionNames.Add(new GenericKV<string, string>(rdr.GetString(0), rdr.GetString(1)));
                }
            }

            return regionNames;
        }

        /// <summary>
        /// Returns the first row whose code equals dqdm, or null when none matches.
        /// </summary>
        public ModelRegionInfo Select(string dqdm, bool global = false, string tablename = "regioninfo", string datasetName = "")
        {
            ModelRegionInfo model = null;
            string strSql = string.Empty;

            // A non-empty datasetName takes priority over global and is quoted as a schema,
            // whereas the global form uses DBCodeName as written.
            if (String.IsNullOrEmpty(datasetName))
            {
                if (global)
                {
                    strSql = string.Format("SELECT * FROM " + SqlHelper.DBCodeName + "."+QuoteIdentifier(tablename)+" WHERE DQDM='{0}' ", Escape(dqdm));
                }
                else
                {
                    strSql = string.Format("SELECT * FROM {1} WHERE DQDM='{0}' ", Escape(dqdm),  QuoteIdentifier(tablename));
                }
            }
            else
            {
                strSql = string.Format("SELECT * FROM {1}.{2} WHERE DQDM='{0}' ", Escape(dqdm),  QuoteIdentifier(datasetName),QuoteIdentifier(tablename));
            }
            using (DbDataReader rdr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, strSql))
            {
                if (rdr.Read())
                    model = new ModelRegionInfo(rdr);
            }
            return model;
        }

        public List<ModelRegionInfo> SelectAll()
        {
            List<ModelRegionInfo> ModelList = new List<ModelRegionInfo>();
            // The row with code '999999999' is left out here, unlike SelectAll with a prefix,
            // which always adds it.
            string strSql = "select * from regioninfo WHERE  DQDM <>'999999999'  ";
            DataTable dt =  SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);
            // A null table or no rows yields an empty list instead of null, so callers can
            // enumerate the result directly.
            if (dt == null || dt.Rows.Count == 0)
                return ModelList;
            ModelList = ModelRegionInfo.DataTableToList(dt);
            return ModelList;
        }

         //非统计地区
        public List<ModelRegionInfo> SelectAllFeiTongJi()
        {
            List<ModelRegionInfo> ModelList = new List<ModelRegionInfo>();
            // Same shape as SelectAll, but read from the regionfeitongji table, again without the
            // '999999999' row.
            string strSql = "select * from regionfeitongji  WHERE  DQDM <>'999999999'  ";
            DataTable dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, strSql);
            if (dt == null || dt.Rows.Count == 0)
                return ModelList;
            ModelList = ModelRegionInfo.DataTableToList(dt);
            return ModelList;
        }

        /// <summary>
        /// 非地面权限模式下，获取地区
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

            // A code that is only whitespace is treated like no code, so the whole table is
            // returned.
            if (dqdm != null && dqdm != string.Empty && dqdm.Trim().Length > 0 &&
                dqdm != "00")
            {
                // MySQL reads the double-quoted pattern as a string literal here, so this behaves
                // like the single-quoted prefix filters elsewhere.
                sql += string.Format(" where DQDM like \"{0}%\"", Escape(dqdm));
            }



            // Ordering by code places each region before its children, since a prefix sorts ahead
            // of any longer code that extends it.
            sql += " order by dqdm";

            dataTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);

            return dataTable;
        }

        public int GetLevelNum(string dqdm, bool global = false)
        {
            // Blank input and "00" are answered without a query; "00" is reported as the province
            // level.
            if (dqdm == null || dqdm == string.Empty || dqdm.Trim().Length == 0)
                return (int)LevelForSearch.地区代码不合法;

            if (dqdm == "00")
                return (int)LevelForSearch.省级;


            int result = (int)LevelForSearch.地区代码不合法;

            string sql = string.Empty;


            if (global)
                sql = string.Format("select levelNum from "+SqlHelper.DBCodeName+".regioninfo where dqdm='{0}'", Escape(dqdm));
            else
                sql = string.Format("select levelNum from regioninfo where dqdm='{0}'", Escape(dqdm));

            DataTable dataTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);

            // Only exactly one matching row gives a level; no row or duplicate rows leave the
            // invalid-code value.
            if (dataTable != null && dataTable.Rows.Count == 1)
                result = int.Parse(dataTable.Rows[0]["levelNum"].ToString());

            return result;
        }

        /// <summary>
        /// 根据地区代码获取地区名称
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>
        public String SelectDQMC(string dqdm)
        {
            string dqmc = string.Empty;
            
            // LIMIT 0,1 keeps at most one name even when the code is duplicated.
            string sql = string.Format("select DQMC from  RegionInfo where DQDM='{0}' LIMIT 0,1", Escape(dqdm));

            DataTable dataTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);

            if (dataTable == null)
                return null;

            // The name is read from the first table of the owning DataSet; if the table has no
            // DataSet, the empty string is returned even when a row was found.
            DataSet dataSet = dataTable.DataSet;

            if (dataSet != null && dataSet.Tables.Count > 0)
            {
                DataTable dt = dataSet.Tables[0];
                if (dt.Rows.Count > 0)
                {
                    dqmc = dt.Rows[0]["DQMC"].ToString();
                }
            }
            return dqmc;
        }


        /// <summary>
        /// 模糊查询省市代码
        /// </summary>
        /// <param name="dqdm"></param>
        /// <returns></returns>

        public Dictionary<string, string> FuzzyQueryDQMC(string dqdm)//截取字符串,查询省市自治区
        {

            // The dictionary is keyed by name with the code as value, despite the variable names
            // s1 and s2.
            Dictionary<string, string> list = new Dictionary<string, string>();
            string s1 = string.Empty;
            string s2 = string.Empty;
            // A null code gives LIKE '%', so every region is loaded.
            string sql = string.Format("select DQMC,DQDM from  RegionInfo where DQDM LIKE '{0}%'", Escape(dqdm));
          
            DataTable dataTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);

            if (dataTable == null)
                return null;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                s2 = dataTable.Rows[i]["DQDM"].ToString();

                s1 = dataTable.Rows[i]["DQMC"].ToString();

                // A row is skipped when its name is already a key, or when its code equals an
                // existing key; for duplicate names the first row in result order wins.
                if (!list.ContainsKey(s2) && !list.ContainsKey(s1))
                {
                    list.Add(s1, s2);
                }

            }
            return list;

        }


        /// <summary>
        /// 根据省市代码获取分局全地区单位代码
        /// </summary>
        /// <param name="ShengOrShiDQDM"></param>
        /// <returns></returns>
        public string SelectDQDMByGroup(string ShengOrShiDQDM, string dqmc)
        {
            string strDQDM = string.Empty;

            // The subquery limits matches to codes under the given prefix with levelNum below 3,
            // so only regions at levels 0 to 2 can be found by name.
            string sql = string.Format("select DQDM from  RegionInfo where DQMC='{0}' and DQDM in(SELECT DQDM from RegionInfo where DQDM LIKE '{1}%' and levelNum<3) ", Escape(dqmc), Escape(ShengOrShiDQDM));

            DataTable dataTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);

            // The first matching code is returned; no match gives the empty string.
            if (dataTable.Rows.Count > 0)
            {
                strDQDM = dataTable.Rows[0]["DQDM"].ToString();
            }

            return strDQDM;
        }



        /// <summary>
        /// Resolves a region name to a code, optionally within the strdqdm subtree; dqmc must not
        /// be null because it is trimmed first.
        /// </summary>
        public string SelectDQDM(string dqmc, string ShiJidqdm, string strdqdm)
        {
            string dqdm = string.Empty;
            dqmc = dqmc.Trim();

            string sql = string.Empty;
            // "00" searches the whole table; any other value, including null, filters by code
            // prefix, and null becomes LIKE '%'.
            if (strdqdm == "00")
            {
                sql = string.Format("select DQDM from RegionInfo where DQMC='{0}'", Escape(dqmc));
            }
            else
            {
                sql = string.Format("select DQDM from RegionInfo where DQMC='{0}' and DQDM LIKE '{1}%'", Escape(dqmc), Escape(strdqdm));
            }

            DataTable dataTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);

            bool bMatch = false;

            if (dataTable != null)
            {
                // A single match is returned as is; several matches need ShiJidqdm to choose one,
                // otherwise the empty string is returned.
                if (dataTable.Rows.Count == 1)
                {
                    dqdm = dataTable.Rows[0]["DQDM"].ToString();
                }
                else if (ShiJidqdm != null && ShiJidqdm != string.Empty && ShiJidqdm.Trim().Length > 0)
                {
                    // The first pass prefers a code under ShiJidqdm itself, so "1302" picks a
                    // match starting with 1302.
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        if (dataTable.Rows[i]["DQDM"].ToString().StartsWith(ShiJidqdm))
                        {
                            bMatch = true;
                            dqdm = dataTable.Rows[i]["DQDM"].ToString();
                            break;
                        }

                    }

                    if (!bMatch)
                    {
                        // The fallback widens to the first two characters, so with "1302" and
                        // matches 1201x and 1301x, 1301x is returned; ShiJidqdm must have at least
                        // two characters when this pass runs.
                        for (int i = 0; i < dataTable.Rows.Count; i++)
                        {
                            if (dataTable.Rows[i]["DQDM"].ToString().StartsWith(ShiJidqdm.Substring(0, 2)))
                            {
                                bMatch = true;
                                dqdm = dataTable.Rows[i]["DQDM"].ToString();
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
            return dqdm;
        }

        /// <summary>
        /// Same selection rules as the three-argument overload, but the name is searched across the
        /// whole RegionInfo table.
        /// </summary>
        public string SelectDQDM(string dqmc, string ShiJidqdm)
        {
            string dqdm = string.Empty;
            dqmc = dqmc.Trim();

            string sql = string.Format("select DQDM from RegionInfo where DQMC='{0}'", Escape(dqmc));

            DataTable dataTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);

            bool bMatch = false;

            if (dataTable != null)
            {
                // One match wins directly; several matches are narrowed by ShiJidqdm, then by its
                // first two characters.
                if (dataTable.Rows.Count == 1)
                {
                    dqdm = dataTable.Rows[0]["DQDM"].ToString();
                }
                else if (ShiJidqdm != null && ShiJidqdm != string.Empty && ShiJidqdm.Trim().Length > 0)
                {
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        if (dataTable.Rows[i]["DQDM"].ToString().StartsWith(ShiJidqdm))
                        {
                            bMatch = true;
                            dqdm = dataTable.Rows[i]["DQDM"].ToString();
                            break;
                        }

                    }

                    if (!bMatch)
                    {
                        for (int i = 0; i < dataTable.Rows.Count; i++)
                        {
                            if (dataTable.Rows[i]["DQDM"].ToString().StartsWith(ShiJidqdm.Substring(0, 2)))
                            {
                                bMatch = true;
                                dqdm = dataTable.Rows[i]["DQDM"].ToString();
                                break;
                            }

                        }
                    }

                }

                else
                {
                    // With several matches and no ShiJidqdm, the name is treated as ambiguous and
                    // the empty string is returned.
                    return string.Empty;
                }
            }
            return dqdm;
        }
        #endregion


        #region 数据库—增删改

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Insert(DbTransaction trans, ModelRegionInfo model, string datatableName, string datasetName = "")
        {
            // A non-empty schema becomes a quoted prefix ending in a dot, so the target reads
            // `schema`.`table`; empty keeps the unqualified table.
            if (!String.IsNullOrEmpty(datasetName))
                datasetName = QuoteIdentifier(datasetName) + ".";

            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("insert into {0}{1} (", datasetName, QuoteIdentifier(datatableName));
            strSql.Append("LPTK,ZYSQ,SFZDY,levelNum,Ver,Updater,UpdateTime,Tel,DQDM,DQMC,DQMCSZM,XZQH,JJSX,GMLQ,BJSX,SXMZ");
            strSql.Append(") values (");
            strSql.Append("?LPTK,?ZYSQ,?SFZDY,?levelNum,?Ver,?Updater,?UpdateTime,?Tel,?DQDM,?DQMC,?DQMCSZM,?XZQH,?JJSX,?GMLQ,?BJSX,?SXMZ");
            strSql.Append(") ");


            // Entry order must match the column list and the value assignments below by index; the
            // sizes follow the column widths the insert expects.
            MySqlParameter[] sqlParameter = new MySqlParameter[]{   
                                                new MySqlParameter("?LPTK", MySqlDbType.VarChar,20),		
                                                new MySqlParameter("?ZYSQ", MySqlDbType.VarChar,20),		
                                                new MySqlParameter("?SFZDY", MySqlDbType.VarChar,1),		
                                                new MySqlParameter("?levelNum", MySqlDbType.Byte,6),		
                                                new MySqlParameter("?Ver", MySqlDbType.Int64,20),		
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
                                                new MySqlParameter("?SXMZ",MySqlDbType.VarChar,20)
                                                };
          
            // Each index fills the parameter at the same position in the array, so reordering
            // either side silently shifts values into wrong columns.
            sqlParameter[0].Value = model.LPTK;
            sqlParameter[1].Value = model.ZYSQ;
            sqlParameter[2].Value = model.SFZDY;
            sqlParameter[3].Value = model.levelNum;
            sqlParameter[4].Value = model.Ver ;
            sqlParameter[5].Value = model.Updater;
            sqlParameter[6].Value = model.UpdateTime;
            sqlParameter[7].Value = model.Tel;
            sqlParameter[8].Value = model.DQDM;
            sqlParameter[9].Value = model.DQMC;
            sqlParameter[10].Value = model.DQMCSZM;
            sqlParameter[11].Value = model.XZQH;
            sqlParameter[12].Value = model.JJSX;
            sqlParameter[13].Value = model.GMLQ;
            sqlParameter[14].Value = model.BJSX;
            sqlParameter[15].Value = model.SXMZ;

            // Runs inside the caller's transaction, so committing or rolling back is left to the
            // caller; true means at least one row was written.
            return SqlHelper.DataBaseHelper.ExecuteNonQuery(trans,CommandType.Text, strSql.ToString(), sqlParameter) > 0;
        }
        /// <summary>
        /// 复制数据
        /// </summary>
        /// <param name="TargetDBName"></param>
        /// <param name="dqdm"></param>
        /// <param name="regionTableName"></param>
        public void CopyInto(string TargetDBName,string dqdm, string regionTableName = "regioninfo")
        {

            string sql = string.Empty;
            string quotedTable = QuoteIdentifier(regionTableName);

            // An empty code, or one starting with "00", copies every row of the source table into
            // the target schema.
            if (String.IsNullOrEmpty(dqdm) || (!String.IsNullOrEmpty(dqdm) && dqdm.StartsWith("00")))
            {
                sql = String.Format("insert into {0}." + quotedTable+" select * from {1}." + quotedTable + "",
                    QuoteIdentifier(TargetDBName), SqlHelper.DBCodeName);
            }
            else if (!String.IsNullOrEmpty(dqdm))
            {
                // Longer codes are cut to their first two characters, so "1234" copies every code
                // starting with "12", plus the '999999999' row.
                if (dqdm.Length > 2)
                {
                    dqdm = dqdm.Substring(0, 2);
                }

                sql = String.Format("insert into {0}." + quotedTable+" select * from {1}." + quotedTable + " where dqdm like '{2}%' or dqdm='999999999'",
                    QuoteIdentifier(TargetDBName), SqlHelper.DBCodeName, Escape(dqdm));
            }

            // Runs outside any transaction and ignores the affected-row count; insert ... select *
            // needs a target table with the same columns in the same order.
            SqlHelper.DataBaseHelper.ExecuteNonQuery(sql);

        }
        #endregion
        
        /// <summary>
        /// 获取指定等级的行政区划
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="levelnum"></param>
        /// <returns></returns>
        public ObservableCollection<ModelRegionInfo> SelectEqual(string dqdm, int levelnum)
        {
            ObservableCollection<ModelRegionInfo> list = new ObservableCollection<ModelRegionInfo>();


            // Only the exact level is kept, ordered by code; a null code gives LIKE '%', so that
            // level is listed for the whole table.
            string sql = string.Format("SELECT * FROM RegionInfo WHERE DQDM LIKE '{0}%' and levelNum={1} order by dqdm", Escape(dqdm), levelnum);

            using (DbDataReader rdr = SqlHelper.DataBaseHelper.ExecuteReader(CommandType.Text, sql))
            {
                while (rdr.Read())
                    list.Add(new ModelRegionInfo(rdr));
            }

            return list;
        }


        /// <summary>
        /// 仅仅获取小于等于用户等级的地区代码
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="levelnum"></param>
        /// <returns></returns>
        public DataTable SelectBydqdmlevel(string dqdm, int levelnum)
        {
            // Like SelectEqual but with levels up to and including levelnum, returned as a
            // DataTable.
            string sql = string.Format("SELECT * FROM RegionInfo WHERE DQDM LIKE '{0}%' and levelNum<={1} order by dqdm", Escape(dqdm), levelnum);

            DataTable dataTable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sql);

            return dataTable;
        }
    }
}
